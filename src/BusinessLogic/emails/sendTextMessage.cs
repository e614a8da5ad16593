/*
 * Sends one text or email to a driver, dispatcher or owner, entirely inside its constructor. The
 * recipient's department, number and phone come from the parameters or from a "phone dept id"
 * string. The master tables supply the carrier gateway, cell number and email. The message goes
 * through Outlook or Gmail on a BackgroundWorker while the constructor pumps UI messages until the
 * worker ends. On success it can show a notice and appends a line to a text log. In bulk mode the
 * parameter object also serves as output and reports a missing provider setup.
 */
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.emails
{
    public class sendTextMessage
    {
        /// <summary>
        /// Static path fixed when the type first initializes, from the value of
        /// Helper.doc_Destination at that moment.
        /// </summary>
        public static string textMessageSentFile = $@"{Helper.doc_Destination}/textMessages.txt";
        public sendTextMessage (sendTextMessageParameters textParameters)
        {
            string dept = textParameters.dept;
            string id_number = textParameters.id_number;
            string provider = "";
            string phone = "";
            string email = "";
            string emailSendFrom = textParameters.textFrom;
            string emailPassword = "";
            string textTo = textParameters.textTo;
            // Comma lists become recipient lists; blank input yields null rather than an empty
            // list.
            List<string> emailCC = string.IsNullOrWhiteSpace(textParameters.textCC) ? null : textParameters.textCC.Split(',').ToList();
            List<string> emailBCC = string.IsNullOrWhiteSpace(textParameters.textBCC) ? null : textParameters.textBCC.Split(',').ToList();
            string emailSubject = textParameters.textSubject;
            string emailMessage = textParameters.textMessage;

            DataTable tblDrivers = Helper.master_Drivers;
            DataTable tblDispatchers = Helper.master_Dispatchers;
            DataTable tblOwners = Helper.master_Owners; 

            // A non-blank textTo overrides dept and id: for "12-34 Driver 7" dept is Driver, id is
            // 7 and phone is 1234. The assignments run in this order, so a two-word value sets
            // only dept before the index error is swallowed. Doubled spaces are collapsed in one
            // pass only, so three spaces still leave two.
            if (! string.IsNullOrWhiteSpace(textTo))
            {
                try
                {
                    dept = textTo.Replace("  ", " ").Split(' ')[1];
                    id_number = textTo.Replace("  ", " ").Split(' ')[2];
                    phone = textTo.Replace("  ", " ").Split(' ')[0].Replace("-", "");
                }
                catch { }
            }

            // finds the phonenumber and provider based on the id_number
            if (dept == "Dispatcher")
            {
                // If no row matches, provider stays blank but execution continues below. There no
                // gateway address can be built, so nothing is addressed and the worker sends
                // nothing.
                var filteredDispatcherRows = tblDispatchers.Select($"sStaffNumber = '{id_number?.Replace("'", "''")}'");
                if (filteredDispatcherRows.Count() > 0)
                {
                    try
                    {
                        provider = filteredDispatcherRows[0]["cellPhoneProvider"].ToString();
                    }
                    catch { }

                    try
                    {
                        phone = filteredDispatcherRows[0]["sPhone"].ToString();
                        // Non-digits are stripped so the number can prefix the gateway domain.
                        phone = formatMy.numericOnly.Invoke(phone);
                    }
                    catch { }

                    try
                    {
                        email = filteredDispatcherRows[0]["sEmailAddress"].ToString();
                    }
                    catch { }

                    // Without a provider the method stops here whatever the mode. Bulk callers
                    // also get textSetupIsMissing set and textTo rewritten to the formatted phone,
                    // so they can report the contact.
                    if (string.IsNullOrWhiteSpace(provider))
                    {
                        if (textParameters.bulkSendingInProgress)
                        {
                            textParameters.textSetupIsMissing = true;
                            textParameters.textTo = formatMy.phoneFormat.Invoke(phone);
                        }
                        return;
                    }
                }
            }
            else if (dept == "Driver")
            {
                // Same lookup as for dispatchers, but against the drivers table and its column
                // names.
                var filteredDriverRows = tblDrivers.Select($"DriverNumber = '{id_number?.Replace("'", "''")}'");
                if (filteredDriverRows.Count() > 0)
                {
                    try
                    {
                        provider = filteredDriverRows[0]["CellPhoneProvider"].ToString();
                    }
                    catch { }

                    try
                    {
                        phone = filteredDriverRows[0]["CellPhone"].ToString();
                        phone = formatMy.numericOnly.Invoke(phone);
                    }
                    catch { }

                    try
                    {
                        email = filteredDriverRows[0]["EmailAddress"].ToString();
                    }
                    catch { }

                    if (string.IsNullOrWhiteSpace(provider))
                    {
                        if (textParameters.bulkSendingInProgress)
                        {
                            textParameters.textSetupIsMissing = true;
                            textParameters.textTo = formatMy.phoneFormat.Invoke(phone);
                        }
                        return;
                    }
                }
            }
            else if (dept == "Owner")
            {
                // Owners use the dispatcher column names but the owners table.
                var filteredOwnerRows = tblOwners.Select($"sStaffNumber = '{id_number?.Replace("'", "''")}'");
                if (filteredOwnerRows.Count() > 0)
                {
                    try
                    {
                        provider = filteredOwnerRows[0]["cellPhoneProvider"].ToString();
                    }
                    catch { }

                    try
                    {
                        phone = filteredOwnerRows[0]["sPhone"].ToString();
                        phone = formatMy.numericOnly.Invoke(phone);
                    }
                    catch { }

                    try
                    {
                        email = filteredOwnerRows[0]["sEmailAddress"].ToString();
                    }
                    catch { }

                    if (string.IsNullOrWhiteSpace(provider))
                    {
                        if (textParameters.bulkSendingInProgress)
                        {
                            textParameters.textSetupIsMissing = true;
                            textParameters.textTo = formatMy.phoneFormat.Invoke(phone);
                        }
                        return;
                    }
                }
            }
           
            try
            {
                // get the phone number with the provider and true for email
                string smsGatewayAddress = "";
                // Only the part from @ onward is kept, so a provider of x@gw and phone 1234 give
                // 1234@gw. A provider without @ leaves the address blank, as does an unrecognised
                // dept, which skips every lookup.
                if (provider.Contains("@"))
                {
                     smsGatewayAddress = $@"{phone}{provider.Substring(provider.IndexOf("@"))}";
                }

                #region email send functions
                // viewMessageBeforeSending defaults to true, so Display mode is passed unless the
                // caller turns it off.
                var displayOrSend = (textParameters.viewMessageBeforeSending ? "Display" : "Send");
                var sendVia = "Outlook";

                List<string> selectedReciepients = new List<string>();
                if (!string.IsNullOrWhiteSpace(smsGatewayAddress))
                {
                    selectedReciepients = smsGatewayAddress.Split(',').ToList();
                }

                // When isEmail is set and the contact has an email, the email replaces the gateway
                // address rather than adding to it.
                if (textParameters.isEmail && !string.IsNullOrWhiteSpace(email))
                {
                    selectedReciepients = email.Split(',').ToList();
                }

                // Credentials come only from a company entry whose address equals the sender,
                // contains gmail.com and has non-blank credentials; the first such entry is used.
                var senderCredentials = Helper.carrier.Item4.companyEmailList
                    .Where(a => a.email == emailSendFrom && a.email.ToLower().Contains("gmail.com") && !string.IsNullOrWhiteSpace(a.emailCredentials))
                    .Select(a => a.emailCredentials).ToList();

                if (senderCredentials.Count > 0)
                {
                    emailPassword = senderCredentials[0].Trim();
                }

                // Gmail is chosen only when Outlook is not requested and a password was found;
                // otherwise Outlook is used even if sendViaOutlook is false.
                if (!textParameters.sendViaOutlook && !string.IsNullOrWhiteSpace(emailPassword))
                {
                    sendVia = "Gmail";
                }

                try
                {
                    if (textParameters.thisEmailText != null)
                    {
                        // Records the recipients on the tracking record before the send, whether
                        // or not the send later succeeds.
                        textParameters.thisEmailText.sentTo = string.Join(",", selectedReciepients.ToArray());
                    }
                }
                catch { }

                // send the email
                BackgroundWorker bgWorkerText = new BackgroundWorker();
                bgWorkerText.DoWork += (s, ee) =>
                {
                    // If any of these checks fails, Result stays null and the completed handler
                    // treats the message as not sent.
                    if (selectedReciepients.Count > 0 && textParameters.sendingIsApproved && !string.IsNullOrWhiteSpace(emailMessage))
                    {
                        try
                        {
                            emailDataFunction sent = new emailDataFunction(emailSendFrom, selectedReciepients, emailCC, emailBCC, emailSubject, emailMessage, true, new List<string>(), displayOrSend ?? "", sendVia ?? "", emailPassword ?? "");
                            // Outlook and Gmail keep their errors and leave a note of the mail not
                            // sent (Gmail also a "Failed" status); only a blank note means sent.
                            ee.Result = sent.email_Not_Sent == "" && sent.Email_Status != "Failed";
                        }
                        catch { }
                    }
                };
                bgWorkerText.RunWorkerCompleted += (s, ee) =>
                {
                    // Only a true bool result continues; errors, null results and false all end
                    // quietly.
                    if (ee.Error != null || !(ee.Result is bool && (bool)ee.Result))
                    {
                        return;
                    }

                    if (textParameters.showMessageSentNotice)
                    {
                        showAlert.msg_Warning("Message sent!!", "MESSAGE STATUS");
                    }

                    try
                    {
                        using (StreamWriter sw = File.AppendText(textMessageSentFile))
                        {
                            // The log line holds a timestamp, the gateway address (even when the
                            // mail went to an email address), the subject and the message. Bold
                            // tags are dropped from the message and <br> becomes a newline.
                            sw.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy hh:mm tt")} {smsGatewayAddress} Msg:  {emailSubject + "  " + emailMessage.Replace("<b>", "").Replace("</b>", "").Replace("<br>", "\n")}");
                        }

                        // Opening the log after each message is skipped during bulk runs.
                        if (!textParameters.bulkSendingInProgress)
                            Helper.openItem(textMessageSentFile);
                    }
                    catch { }
                };
                bgWorkerText.RunWorkerAsync();

                // Blocks the caller until the worker is done while Application.DoEvents keeps the
                // window processing messages.
                while (bgWorkerText.IsBusy)
                {
                    Application.DoEvents();
                }
                #endregion

            }
            catch { }
        }

        /// <summary>
        /// Inputs for one send. In bulk mode textTo and textSetupIsMissing are also written back
        /// when a contact lacks a provider.
        /// </summary>
        public class sendTextMessageParameters
        {
            public string textFrom { get; set; }
            public string textTo { get; set; }
            public string textCC { get; set; }
            public string textBCC { get; set; }
            public string textSubject { get; set; }
            public string textMessage { get; set; }
            public bool sendViaOutlook { get; set; }
            public bool showMessageSentNotice { get; set; }
            /// <summary>
            /// Owner is also recognised; any other value skips the contact lookup.
            /// </summary>
            public string dept { get; set; } = "Driver"; //or Dispatcher
            public string id_number { get; set; }
            public bool isEmail { get; set; }
            /// <summary>
            /// Defaults to true. With false the whole path still runs, including recording sentTo,
            /// but nothing is sent.
            /// </summary>
            public bool sendingIsApproved { get; set; } = true;
            public bool textSetupIsMissing { get; set; }
            public bool viewMessageBeforeSending { get; set; } = true;
            public bool bulkSendingInProgress { get; set; } = false;
            public List<emailsSent> sentEmailsPreviously { get; set; }
            public emailsSent thisEmailText { get; set; }
        }
    }
}
