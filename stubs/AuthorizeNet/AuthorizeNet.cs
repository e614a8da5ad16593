// Stand-in for the AuthorizeNet SDK (billing; not served): the request and response types and controllers the
// program calls. It never reaches the network and charges nothing: every charge and subscription is answered as
// declined, in the response shape the callers read. Only a test's own call may answer otherwise, through
// ApiOperationBase<TQ, TS>.TestResponse.
using System;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers.Bases;

namespace AuthorizeNet
{
    public sealed class Environment
    {
        private Environment() { }
        /// <summary>
        /// Neither value carries a gateway address here, unlike the SDK's values, which select the
        /// sandbox or production endpoint.
        /// </summary>
        public static readonly Environment SANDBOX = new Environment();
        public static readonly Environment PRODUCTION = new Environment();
    }
}

namespace AuthorizeNet.Api.Contracts.V1
{
    public enum messageTypeEnum { Ok, Error }
    public enum ItemChoiceType { transactionKey }
    public enum transactionTypeEnum { authCaptureTransaction }
    public enum ARBSubscriptionUnitEnum { months }

    public class ANetApiRequest { }

    public class ANetApiResponse
    {
        public string refId { get; set; }
        public messagesType messages { get; set; }
    }

    public class messagesType
    {
        public messageTypeEnum resultCode { get; set; }
        public messagesTypeMessage[] message { get; set; }
    }

    public class messagesTypeMessage
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class merchantAuthenticationType
    {
        public string name { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
        public object Item { get; set; }
    }

    public class creditCardType
    {
        public string cardNumber { get; set; }
        public string expirationDate { get; set; }
        public string cardCode { get; set; }
    }

    public class paymentType
    {
        public object Item { get; set; }
    }

    public class nameAndAddressType
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
    }

    public class customerAddressType : nameAndAddressType { }

    public class customerType
    {
        public string id { get; set; }
        public string email { get; set; }
    }

    public class customerDataType
    {
        public string id { get; set; }
        public string email { get; set; }
    }

    public class lineItemType
    {
        public string itemId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public decimal quantity { get; set; }
        public decimal unitPrice { get; set; }
    }

    public class transactionRequestType
    {
        public string transactionType { get; set; }
        public decimal amount { get; set; }
        public paymentType payment { get; set; }
        public customerAddressType billTo { get; set; }
        public lineItemType[] lineItems { get; set; }
        public customerDataType customer { get; set; }
    }

    public class createTransactionRequest : ANetApiRequest
    {
        public transactionRequestType transactionRequest { get; set; }
    }

    public class transactionResponse
    {
        public string responseCode { get; set; }
        public string authCode { get; set; }
        public string transId { get; set; }
        public transactionResponseMessage[] messages { get; set; }
        public transactionResponseError[] errors { get; set; }
    }

    public class transactionResponseMessage
    {
        public string code { get; set; }
        public string description { get; set; }
    }

    public class transactionResponseError
    {
        public string errorCode { get; set; }
        public string errorText { get; set; }
    }

    public class createTransactionResponse : ANetApiResponse
    {
        public transactionResponse transactionResponse { get; set; }
    }

    public class paymentScheduleTypeInterval
    {
        public short length { get; set; }
        public ARBSubscriptionUnitEnum unit { get; set; }
    }

    public class paymentScheduleType
    {
        public paymentScheduleTypeInterval interval { get; set; }
        public DateTime startDate { get; set; }
        public short totalOccurrences { get; set; }
        public short trialOccurrences { get; set; }
    }

    public class ARBSubscriptionType
    {
        public decimal amount { get; set; }
        public decimal trialAmount { get; set; }
        public paymentScheduleType paymentSchedule { get; set; }
        public nameAndAddressType billTo { get; set; }
        public paymentType payment { get; set; }
        public customerType customer { get; set; }
    }

    public class ARBCreateSubscriptionRequest : ANetApiRequest
    {
        public ARBSubscriptionType subscription { get; set; }
    }

    public class ARBCreateSubscriptionResponse : ANetApiResponse
    {
        public string subscriptionId { get; set; }
    }

    public class ARBCancelSubscriptionRequest : ANetApiRequest
    {
        public string subscriptionId { get; set; }
    }

    public class ARBCancelSubscriptionResponse : ANetApiResponse { }
}

namespace AuthorizeNet.Api.Controllers.Bases
{
    public abstract class ApiOperationBase<TQ, TS> where TQ : ANetApiRequest where TS : ANetApiResponse, new()
    {
        /// <summary>
        /// These are stored but never read in this stub, while the SDK uses them to choose the
        /// endpoint and authenticate each request.
        /// </summary>
        public static AuthorizeNet.Environment RunEnvironment { get; set; }
        public static merchantAuthenticationType MerchantAuthentication { get; set; }

        /// <summary>Test hook: a test's own answer to each request. While it is null, every request is declined.</summary>
        public static Func<TQ, TS> TestResponse { get; set; }

        private readonly TQ request;
        private TS response;

        protected ApiOperationBase(TQ request) { this.request = request; }

        public void Execute() => response = TestResponse != null ? TestResponse(request) : Declined();

        public TS GetApiResponse() => response;

        internal const string DeclinedText = "Declined: no payment gateway is connected to this installation.";

        protected virtual TS Declined() => new TS
        {
            messages = new messagesType { resultCode = messageTypeEnum.Error, message = new[] { new messagesTypeMessage { code = "declined", text = DeclinedText } } }
        };
    }
}

namespace AuthorizeNet.Api.Controllers
{
    public class createTransactionController : ApiOperationBase<createTransactionRequest, createTransactionResponse>
    {
        public createTransactionController(createTransactionRequest request) : base(request) { }

        /// <summary>A declined charge: no transaction messages, one error.</summary>
        protected override createTransactionResponse Declined()
        {
            var r = base.Declined();
            // Response code 2 is the gateway's code for a declined transaction.
            r.transactionResponse = new transactionResponse { responseCode = "2", errors = new[] { new transactionResponseError { errorCode = "2", errorText = DeclinedText } } };
            return r;
        }
    }

    public class ARBCreateSubscriptionController : ApiOperationBase<ARBCreateSubscriptionRequest, ARBCreateSubscriptionResponse>
    {
        public ARBCreateSubscriptionController(ARBCreateSubscriptionRequest request) : base(request) { }
    }

    public class ARBCancelSubscriptionController : ApiOperationBase<ARBCancelSubscriptionRequest, ARBCancelSubscriptionResponse>
    {
        public ARBCancelSubscriptionController(ARBCancelSubscriptionRequest request) : base(request) { }
    }
}
