/*
 * Charges cards and sets up or cancels monthly recurring billing through the Authorize.Net API,
 * using one shared static cardToCharge, _card, as both the input record and the place where
 * results are written. Callers fill _card's card, address and price fields first. ChargeCreditCard
 * and CreateSubscription then write status, IDs and errors back into _card. setUpSubscriptionNow
 * runs CreateSubscription on _card, records the outcome as a row in tblSubscriptionIDHolder and
 * writes a text notice for the user. Each Run sets the static RunEnvironment and
 * MerchantAuthentication on ApiOperationBase, so these are process-wide and hold whatever the most
 * recent Run set.
 */
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using System;
using System.Configuration;
using System.Windows.Forms;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.formats;
using System.Data;

namespace ELNEBEX.BusinessLogic.income
{
    /// <summary>
    /// Holds only static members and nested classes; its state lives in the static _card, which all
    /// callers share.
    /// </summary>
    class collections
    {
     
        /// <summary>
        /// Creates a monthly subscription for the card already loaded into _card, logs the outcome
        /// to the database and to a text file, and returns the SQL it ran. ProdOrTest equal to
        /// "Test" selects the sandbox credentials and environment; any other value selects
        /// production.
        /// </summary>
        public static string setUpSubscriptionNow(string ProdOrTest)
        {
            string qry_inner = "";
            // The API login ID and transaction key are read from entries in the connectionStrings
            // config section, with separate entries for test and production. The interval length
            // of 1 makes the subscription bill every month.
            CreateSubscription.Run(_card, ProdOrTest == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetINTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetIN"].ConnectionString,
                                               ProdOrTest == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetKeyTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetKey"].ConnectionString,
                                               1, ProdOrTest);

            // Taken when subscription_ID_error is null or whitespace and subscription_ID is not
            // the empty string. The double negation reduces to IsNullOrWhiteSpace(error) being
            // true.
            if (!string.IsNullOrWhiteSpace(collections._card.subscription_ID_error) == false && collections._card.subscription_ID != "")
            {
                // INSERT IGNORE makes MySQL downgrade errors such as duplicate keys to warnings,
                // so a conflicting row is skipped instead of throwing.
                qry_inner = "INSERT IGNORE INTO tblSubscriptionIDHolder (SubscriptionIDHolderID,SubscriptionID,AccountNumber,SubscriptionAmount,SubscriptionDate,SubscriptionSubmittedBy,MC_Number )";
                // Values are spliced into quoted literals, so the ID and account number go through
                // escapeSql first. total_Price is formatted with the current culture's decimal
                // format.
                qry_inner += string.Format(" VALUES(NULL,'{0}','{1}','{2}','{3}','{4}','{5}')",
                                           escapeSql(collections._card.subscription_ID),
                                           escapeSql(collections._card.acc_Number),
                                           collections._card.total_Price,
                                           System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                           BusinessLogic.time_settings.time.getUserName(),
                                           Helper.carrier.Item1);
                updateData.updateQRY(qry_inner);

                // The start date text is the 6th of next month by the local clock, formatted as
                // MM/06/yyyy where "06" is literal. Run in March, it shows April's 6th.
                // CreateSubscription computes the real start from the database clock, so near a
                // month boundary the two can differ.
                Helper.dataToNotePad(Helper.doc_Destination + "/subscriptionSetup.txt", "Subscription Setup Successful\nDue Date: 6th\nStart Date: " + System.DateTime.Now.AddMonths(1).ToString("MM/06/yyyy")+"\n\nThank you for your business.", true);
            }
            else
            {
                // The failure row stores the error text in SubscriptionError and leaves
                // SubscriptionID out.
                qry_inner = "INSERT IGNORE INTO tblSubscriptionIDHolder (SubscriptionIDHolderID,AccountNumber,SubscriptionAmount,SubscriptionDate,SubscriptionSubmittedBy,SubscriptionError,MC_Number )";
                qry_inner += string.Format(" VALUES(NULL,'{0}','{1}','{2}','{3}','{4}','{5}')",
                                           escapeSql(collections._card.acc_Number),
                                           collections._card.total_Price,
                                           System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                           BusinessLogic.time_settings.time.getUserName(),
                                           escapeSql(collections._card.subscription_ID_error),
                                           Helper.carrier.Item1);
                updateData.updateQRY(qry_inner);

                Helper.dataToNotePad(Helper.doc_Destination + "/subscriptionSetup.txt", "Subscription Setup Not Successful\n\nPlease try again.\nThank you", true);
            }

            // Returns the SQL text of whichever branch ran, not a subscription ID.
            return qry_inner;
        }

        /// <summary>
        /// Passes null through unchanged; otherwise MySqlHelper.EscapeString escapes quotes and
        /// backslashes so the value can sit inside a single-quoted SQL literal.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Shared, static and long-lived. Values from an earlier charge or subscription, including
        /// error fields, remain until overwritten.
        /// </summary>
        public static cardToCharge _card = new cardToCharge();
        /// <summary>
        /// Carries one customer's card, billing address and order, plus the result fields that the
        /// Run methods fill in.
        /// </summary>
        public class cardToCharge
        {
            public string customer_id_account_number { get; set; }
            public string customer_email { get; set; }

            public string card_Num { get; set; }
            /// <summary>
            /// Returns card_Num passed through format.getNumericOnly; ChargeCreditCard sends this
            /// rather than the raw card_Num.
            /// </summary>
            public string card_Num_To_Use
            {
                get
                {
                    string _card_num = card_Num;
                    _card_num = BusinessLogic.formats.format.getNumericOnly(_card_num);

                    return _card_num;
                }
            }
            public string card_Exp { get; set; }
            /// <summary>
            /// Normalizes the expiry with getNumericOnly, then pads it to at least four digits when
            /// it parses as an int. For example, "327" parses to 327 and "0###" formats it as
            /// "0327". "1225" stays "1225". If card_Exp is blank or the digits don't parse, the
            /// unpadded digit string is returned.
            /// </summary>
            public string card_Exp_To_Use
            {
                get
                {
                    string _card_exp = card_Exp;

                    _card_exp = format.getNumericOnly(_card_exp);

                    int _card_exp_int;
                    if (!string.IsNullOrWhiteSpace(card_Exp) &&
                        int.TryParse(_card_exp, out _card_exp_int))
                    {
                        _card_exp = _card_exp_int.ToString("0###");
                    }

                    return _card_exp;
                }
            }
            public string card_Code { get; set; }
            /// <summary>
            /// Same digit filtering as the card number, applied to the security code.
            /// </summary>
            public string card_Code_To_Use
            {
                get
                {
                    string _card_code = card_Code;
                    _card_code = BusinessLogic.formats.format.getNumericOnly(_card_code);

                    return _card_code;
                }
            }

            public string first_Name { get; set; }
            public string last_Name { get; set; }
            public string str_Address { get; set; }
            public string str_City { get; set; }
            public string str_State { get; set; }
            public string str_Zip { get; set; }

            /// <summary>
            /// Used as the line-item ID and customer ID for one-off charges and stored as
            /// AccountNumber in tblSubscriptionIDHolder.
            /// </summary>
            public string acc_Number { get; set; }
            public decimal unit_Price { get; set; }
            public int unit_quantity { get; set; }

            /// <summary>
            /// The amount actually billed by both the one-off charge and each subscription payment.
            /// For example, unit_Price 49.95 with unit_quantity 2 gives 99.90. A quantity of 0
            /// gives 0.
            /// </summary>
            public decimal total_Price
            {
                get
                {
                    return unit_Price * unit_quantity;
                }
            }

            public string itemDescription { get; set; }

            /// <summary>
            /// The fields from here down are outputs: ChargeCreditCard writes the transaction
            /// fields and CreateSubscription writes the subscription fields.
            /// </summary>
            public string authorizationCode { get; set; }
            public string transactionNumber { get; set; }
            public string transactionMessage { get; set; }
            public string processingStatus { get; set; }
            public string errorCode { get; set; }
            public string errorMessage { get; set; }

            //subscription_ID
            public string subscription_ID { get; set; }
            public string subscription_ID_error { get; set; }
        }
        /// <summary>
        /// Performs a single immediate charge. Its results go to collections._card, not to the
        /// chargeThisCard argument.
        /// </summary>
        public class ChargeCreditCard
        {
            /// <summary>
            /// The charged amount comes from chargeThisCard.total_Price.
            /// </summary>
            public static ANetApiResponse Run(cardToCharge chargeThisCard, string ApiLoginID, string ApiTransactionKey, decimal amount, string ProdOrTest)
            {
                // The normalized _To_Use values are what get sent, so formatting characters in the
                // stored card data don't reach the gateway.
                string _card_Num = chargeThisCard.card_Num_To_Use;
                string _card_Exp = chargeThisCard.card_Exp_To_Use;
                string _card_Code = chargeThisCard.card_Code_To_Use;

                string _first_Name = chargeThisCard.first_Name;
                string _last_Name = chargeThisCard.last_Name;
                string _str_Address = chargeThisCard.str_Address;
                string _str_City = chargeThisCard.str_City;
                string _str_State = chargeThisCard.str_State;
                string _str_Zip = chargeThisCard.str_Zip;

                string _acc_Number = chargeThisCard.acc_Number;
                decimal _unit_Price = chargeThisCard.unit_Price;
                int _unit_quantity = chargeThisCard.unit_quantity;
                string _itemDescription = chargeThisCard.itemDescription;

                /* Select the environment and set the merchant authentication */
                if (ProdOrTest == "Test")
                {
                    // RunEnvironment is static, so it also changes the environment for any later
                    // API call in the process.
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
                }
                else
                {
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
                }

                // The transactionKey choice tells the SDK that Item holds a transaction key rather
                // than another credential kind.
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
                {
                    name = ApiLoginID,
                    ItemElementName = ItemChoiceType.transactionKey,
                    Item = ApiTransactionKey,
                };

                // Populate the payment data
                creditCardType creditCard = new creditCardType { cardNumber = _card_Num, expirationDate = _card_Exp, cardCode = _card_Code };

                customerAddressType custAddress = new customerAddressType()
                {
                    firstName = _first_Name,
                    lastName = _last_Name,
                    address = _str_Address,
                    city = _str_City,
                    state = _str_State,
                    zip = _str_Zip
                };

                //Receipt Customer Info to bill
                var customerData = new customerDataType
                {
                    id = chargeThisCard.acc_Number,
                    email = chargeThisCard.customer_email,
                };

                //Payment Object
                var paymentType = new paymentType { Item = creditCard };

                //Order Object
                lineItemType[] lineItems =
                {
                    new lineItemType()
                    {
                        // The account number doubles as the line item's ID, and the item
                        // description serves as both its name and description.
                        itemId = _acc_Number,
                        description = _itemDescription,
                        quantity = _unit_quantity,
                        unitPrice = _unit_Price,
                        name = _itemDescription
                    }
                };

                //Create transaction request object to charge credit card
                var transactionRequest = new transactionRequestType()
                {
                    transactionType = transactionTypeEnum.authCaptureTransaction.ToString(),
                    amount = chargeThisCard.total_Price,
                    payment = paymentType,
                    billTo = custAddress,
                    lineItems = lineItems,
                    customer = customerData
                };

                //Create Request Object Including Transaction Request
                var request = new createTransactionRequest { transactionRequest = transactionRequest };

                //Charge the card
                var controller = new createTransactionController(request);
                // Execute sends the request synchronously; GetApiResponse then returns the parsed
                // reply, or null if none was obtained.
                controller.Execute();

                createTransactionResponse response = controller.GetApiResponse();

                // A null response records only "Null Response" and leaves the earlier error and
                // transaction fields on _card as they were.
                if (response != null)
                {
                    //Check response
                    if (response.messages.resultCode == messageTypeEnum.Ok)
                    {
                        // An Ok result with transaction messages counts as success; the first
                        // message, the transaction ID and the auth code are kept.
                        if (response.transactionResponse.messages != null)
                        {
                            collections._card.transactionMessage = response.transactionResponse.messages[0].description;
                            collections._card.transactionNumber = response.transactionResponse.transId;
                            collections._card.authorizationCode = response.transactionResponse.authCode;

                            collections._card.processingStatus = "Successful Transaction";
                        }
                        else
                        {
                            // An Ok envelope with no transaction messages is still recorded as a
                            // failure, using the first transaction-level error when one is
                            // present.
                            collections._card.processingStatus = "Failed Transaction";

                            if (response.transactionResponse.errors != null)
                            {
                                collections._card.errorCode = "Error Code: " + response.transactionResponse.errors[0].errorCode;
                                collections._card.errorMessage = "Error message: " + response.transactionResponse.errors[0].errorText;

                            }
                        }
                    }
                    else
                    {
                        // When the envelope is not Ok, transaction-level errors are preferred;
                        // otherwise the first top-level message supplies the code and text.
                        collections._card.processingStatus = "Failed Transaction";

                        if (response.transactionResponse != null && response.transactionResponse.errors != null)
                        {
                            collections._card.errorCode = "Error Code: " + response.transactionResponse.errors[0].errorCode;
                            collections._card.errorMessage = "Error message: " + response.transactionResponse.errors[0].errorText;
                        }
                        else
                        {
                            collections._card.errorCode = "Error Code: " + response.messages.message[0].code;
                            collections._card.errorMessage = "Error message: " + response.messages.message[0].text;
                        }
                    }
                }
                else
                {
                    collections._card.processingStatus = "Null Response";
                }

                // The raw response is returned so callers can inspect more than the fields copied
                // into _card.
                return response;
            }
        }

        public class CreateSubscription
        {
            /// <summary>
            /// intervalLength is in months. setUpSubscriptionNow passes 1.
            /// </summary>
            public static ANetApiResponse Run(cardToCharge chargeThisCard, string ApiLoginID, string ApiTransactionKey, short intervalLength, string ProdOrTest)
            {
                // The start date comes from the database server's clock. tblThisCo needs at least
                // one row, or Rows[0] throws.
                DataTable _dt_tblThisCo = getData.get_dt("SELECT CURRENT_TIMESTAMP() FROM tblThisCo LIMIT 1");
                DateTime _DateTime_CurrentTimeStamp;
                // If the value doesn't parse, the DateTime keeps its default, DateTime.MinValue.
                DateTime.TryParse(_dt_tblThisCo.Rows[0][0].ToString(), out _DateTime_CurrentTimeStamp);
                // Adds one month to the database time.
                DateTime _DateTime_CurrentTimeStamp_Plus6 = _DateTime_CurrentTimeStamp.AddMonths(1);
                // Pins the first billing to day 6 of that month, which exists in every month. A
                // timestamp on the 20th of January gives a start on the 6th of February.
                DateTime _DateTime_CurrentTimeStamp_Plus6_due = new DateTime(_DateTime_CurrentTimeStamp_Plus6.Year, _DateTime_CurrentTimeStamp_Plus6.Month, 6); 

                /* Select the environment and set the merchant authentication */
                if (ProdOrTest == "Test")
                {
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
                }
                else
                {
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
                }
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
                {
                    name =ApiLoginID,
                    ItemElementName = ItemChoiceType.transactionKey,
                    Item = ApiTransactionKey,
                };

                // Populate the payment schedule
                var paymentScheduleTypeInterval = new paymentScheduleTypeInterval();

                // The length and unit together set the spacing between payments, here
                // intervalLength months.
                paymentScheduleTypeInterval.length = intervalLength;
                paymentScheduleTypeInterval.unit = ARBSubscriptionUnitEnum.months; /* passing in values for the intervals */

                // A totalOccurrences of 9999 is the value the ARB API treats as an ongoing
                // subscription with no fixed end. With no trial occurrences and a zero trial
                // amount, every payment is the full amount.
                var paymentScheduleType = new paymentScheduleType()
                {
                    interval = paymentScheduleTypeInterval,
                    startDate = _DateTime_CurrentTimeStamp_Plus6_due,
                    totalOccurrences = 9999,
                    trialOccurrences = 0
                };

                // Populate the payment data
                creditCardType term_cc = new creditCardType {
                    cardNumber = chargeThisCard.card_Num,
                    expirationDate = chargeThisCard.card_Exp
                };
                paymentType paymentType = new paymentType { Item = term_cc };

                // The subscription's customer ID is customer_id_account_number, while the database
                // row written by setUpSubscriptionNow uses acc_Number.
                customerType customer = new customerType
                {
                    id = chargeThisCard.customer_id_account_number,
                    email = chargeThisCard.customer_email,
                };

                var billingInfo = new nameAndAddressType()
                {
                    firstName = chargeThisCard.first_Name,
                    lastName = chargeThisCard.last_Name,
                    address = chargeThisCard.str_Address,
                    city = chargeThisCard.str_City,
                    state = chargeThisCard.str_State,
                    zip = chargeThisCard.str_Zip
                };
                
                // total_Price is charged on every occurrence.
                var ARBSubscriptionType = new ARBSubscriptionType()
                {
                    amount = chargeThisCard.total_Price,
                    trialAmount = 00.00M,
                    paymentSchedule = paymentScheduleType,
                    billTo = billingInfo,
                    payment = paymentType,
                    customer = customer
                };
                
                var request = new ARBCreateSubscriptionRequest();
                request.subscription = ARBSubscriptionType;

                // Instantiate the Controller class
                var controller = new ARBCreateSubscriptionController(request);

                // Submit the Request
                controller.Execute();

                ARBCreateSubscriptionResponse ARBCreateSubscriptionResponse = controller.GetApiResponse();

                // validate response
                if (ARBCreateSubscriptionResponse != null && ARBCreateSubscriptionResponse.messages.resultCode == messageTypeEnum.Ok)
                {
                    // The subscription ID is written to both the passed card and the shared _card.
                    // When setUpSubscriptionNow is the caller, these are the same object.
                    if (ARBCreateSubscriptionResponse != null && ARBCreateSubscriptionResponse.messages.message != null)
                    {
                        chargeThisCard.subscription_ID = ARBCreateSubscriptionResponse.subscriptionId.ToString();

                        collections._card.subscription_ID = ARBCreateSubscriptionResponse.subscriptionId.ToString();
                    }
                }
                else
                {
                    // On failure, the first message's code and text form the error string. A null
                    // response sets neither the ID nor the error.
                    if (ARBCreateSubscriptionResponse != null)
                    {

                        chargeThisCard.subscription_ID_error = "Error: " + ARBCreateSubscriptionResponse.messages.message[0].code + "  " + ARBCreateSubscriptionResponse.messages.message[0].text;
                        collections._card.subscription_ID_error = "Error: " + ARBCreateSubscriptionResponse.messages.message[0].code + "  " + ARBCreateSubscriptionResponse.messages.message[0].text;
                    }
                }

                // Returns the raw response; callers such as setUpSubscriptionNow rely on the
                // fields written above instead.
                return ARBCreateSubscriptionResponse;
            }
        }

        public class CancelSubscription
        {
            /// <summary>
            /// Cancels an existing subscription by ID, setting the same static environment and
            /// authentication as the other Run methods.
            /// </summary>
            public static ANetApiResponse Run(string ApiLoginID, string ApiTransactionKey, string subscriptionId, string ProdOrTest)
            {
                /* Select the environment and set the merchant authentication */
                if (ProdOrTest == "Test")
                {
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
                }
                else
                {
                    ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
                }
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
                {
                    name = ApiLoginID,
                    ItemElementName = ItemChoiceType.transactionKey,
                    Item = ApiTransactionKey,
                };

                // Instantiate the controller that will call the service
                var controller = new ARBCancelSubscriptionController(new ARBCancelSubscriptionRequest { subscriptionId = subscriptionId });
                // The response is returned without being examined, so callers must check
                // messages.resultCode themselves to learn whether the cancel succeeded.
                controller.Execute();

                // Get the response
                ARBCancelSubscriptionResponse response = controller.GetApiResponse();

                return response;
            }
        }
    }
}
