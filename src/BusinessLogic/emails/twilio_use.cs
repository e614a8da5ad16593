using System.Collections.Generic;
using System.Configuration;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.TwiML;
using Twilio.Types;

namespace ELNEBEX.BusinessLogic.emails
{
    public class twilio_use
    {
        public static string senderPhone = "+15555550100";
        private string messageResponse;
        private static string accountSid { get { return ConfigurationManager.ConnectionStrings["twilio_password"].ConnectionString; } }
        private static string authToken { get { return ConfigurationManager.ConnectionStrings["twilio_token"].ConnectionString; } }
        public static void start_twilio()
        {
            TwilioClient.Init(accountSid, authToken);
        }

        public string MessageResponse { get { return this.messageResponse; } }

        public twilio_use(string phoneFrom, string phoneTo, string messageBody)
        {
            TwilioClient.Init(accountSid, authToken);
            if (string.IsNullOrWhiteSpace(phoneFrom))
            {
                phoneFrom = senderPhone;
            }

            var message = MessageResource.Create(
                    body: messageBody ?? "",
                    from: new Twilio.Types.PhoneNumber(phoneFrom ?? ""),
                    to: new Twilio.Types.PhoneNumber(phoneTo ?? "")
                );

            messageResponse = message.Sid;
        }

        public twilio_use(string phoneFrom, string phoneTo, string messageBody, List<System.Uri> url_image)
        {
            //https://www.twilio.com/blog/get-mms-images-c-sharp-twilio
            if (string.IsNullOrWhiteSpace(phoneFrom))
            {
                phoneFrom = senderPhone;
            }

            TwilioClient.Init(accountSid, authToken);

            var message = MessageResource.Create(
                    body: messageBody ?? "",
                    from: new Twilio.Types.PhoneNumber(phoneFrom ?? ""),
                    to: new Twilio.Types.PhoneNumber(phoneTo ?? ""),
                    mediaUrl: url_image
                );

            messageResponse = message.Sid;
        }

        public twilio_use()
        {
            var messagingResponse = new MessagingResponse();
            messagingResponse.Message("Thank you for your message. We will respond within the next 2 hours");
        }
    }
}
