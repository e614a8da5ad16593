/*
 * Sends SMS and MMS through the Twilio REST API, reading the account SID, auth token and API host
 * from the twilio_password, twilio_token and twilio_api connection strings. start_twilio installs
 * a REST client whose HTTP handler redirects every request to the configured host. The sending
 * constructors initialise TwilioClient with the same credentials, create the message synchronously
 * and keep its Sid in MessageResponse. The parameterless constructor builds a TwiML reply with
 * fixed text.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Twilio;
using Twilio.Clients;
using Twilio.Rest.Api.V2010.Account;
using Twilio.TwiML;
using Twilio.Types;

namespace ELNEBEX.BusinessLogic.emails
{
    public class twilio_use
    {
        /// <summary>
        /// Used as the sender whenever a constructor receives a blank phoneFrom.
        /// </summary>
        public static string senderPhone = "+15555550100";
        private string messageResponse;
        /// <summary>
        /// Read from configuration on every access; a missing entry makes .ConnectionString throw
        /// NullReferenceException.
        /// </summary>
        private static string accountSid { get { return ConfigurationManager.ConnectionStrings["twilio_password"].ConnectionString; } }
        private static string authToken { get { return ConfigurationManager.ConnectionStrings["twilio_token"].ConnectionString; } }
        private static string apiHost { get { return ConfigurationManager.ConnectionStrings["twilio_api"].ConnectionString; } }
        public static void start_twilio()
        {
            TwilioClient.Init(accountSid, authToken);
            TwilioClient.SetRestClient(new TwilioRestClient(accountSid, authToken, httpClient: new Twilio.Http.SystemNetHttpClient(new HttpClient(new ApiHost()))));
        }

        /// <summary>Hands the client's requests to the Twilio host named by the twilio_api setting.</summary>
        class ApiHost : DelegatingHandler
        {
            public ApiHost() : base(new HttpClientHandler()) { }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Keeps the request's path and query but takes the scheme, host and port from
                // apiHost, so any path inside apiHost itself is replaced.
                request.RequestUri = new System.Uri(new System.Uri(apiHost), request.RequestUri.PathAndQuery);
                return base.SendAsync(request, cancellationToken);
            }
        }

        public string MessageResponse { get { return this.messageResponse; } }

        public twilio_use(string phoneFrom, string phoneTo, string messageBody)
        {
            TwilioClient.Init(accountSid, authToken);
            if (string.IsNullOrWhiteSpace(phoneFrom))
            {
                phoneFrom = senderPhone;
            }

            // Null body or numbers are passed as empty strings.
            var message = MessageResource.Create(
                    body: messageBody ?? "",
                    from: new Twilio.Types.PhoneNumber(phoneFrom ?? ""),
                    to: new Twilio.Types.PhoneNumber(phoneTo ?? "")
                );

            // The Sid of the created message is the only result kept, and MessageResponse returns
            // it.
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

            // mediaUrl attaches the listed images, which makes this an MMS; the rest matches the
            // text-only constructor.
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
            // The reply text is fixed and doesn't depend on any incoming message.
            var messagingResponse = new MessagingResponse();
            messagingResponse.Message("Thank you for your message. We will respond within the next 2 hours");
        }
    }
}
