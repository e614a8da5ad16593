/*
 * Sends or displays mail through the locally installed Outlook client by COM interop. The static
 * isOutLookSetup compares the requested addresses with Outlook's store display names and returns a
 * status per store plus a readiness flag, alerting the user when no store matches. The constructor
 * first runs that check for the sender and records the result in UI.frmEmail.isEmailSenderSetup.
 * It then builds a MailItem with body, attachments, subject and To/CC/BCC recipients, picks the
 * Outlook account whose name matches the sender, and either sends it or opens it for editing.
 * Failures are reported through message boxes and email_not_sent.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.messages;

namespace ELNEBEX.BusinessLogic.emails
{
    /// <summary>
    /// Takes in information to send an email through pre-set domain.
    /// </summary>

    public class emailThru_Outlook
    {
        public string email_Not_Sent { get { return email_not_sent; } }
        public string _Status { get { return _status; } }
        private string email_not_sent;
        private string _status;
        private void msg_Info(string information, string title)
        {
            MessageBox.Show(information, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Returns one outlookStatus for every Outlook store visited, and a flag that is true when
        /// at least one store matched a requested address.
        /// </summary>
        public static (List<readEmailFromOutlook.outlookStatus>, bool) isOutLookSetup(List<string> outlookEmailAddresses)
        {
            List<string> emailsNoSetup = new List<string>();
            List<string> emailsSetup = new List<string>();
            List<readEmailFromOutlook.outlookStatus> checkEmailSetup = new List<readEmailFromOutlook.outlookStatus> { };
            string message = "";
            bool isReady;
            try
            {
                Microsoft.Office.Interop.Outlook.Application outlookObj = new Microsoft.Office.Interop.Outlook.Application();
                foreach (Microsoft.Office.Interop.Outlook.Store mailbox in outlookObj.GetNamespace("MAPI").Stores)
                {
                    // Only the store name is lowercased, so entries in outlookEmailAddresses must
                    // already be lowercase to match.
                    if (outlookEmailAddresses.Contains(mailbox.DisplayName.ToLower()))
                    {
                        int inboxCountSetup = mailbox.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox).Items.Count;
                        // A matched store with an empty inbox still gets isSetup true in the
                        // status list. Because it is left out of emailsSetup, it is listed under
                        // "EMAILS NOT SETUP" in the message.
                        if (inboxCountSetup > 0)
                        {
                            emailsSetup.Add(mailbox.DisplayName.ToLower());
                            checkEmailSetup.Add(new readEmailFromOutlook.outlookStatus { emailAddress = mailbox.DisplayName.ToLower(), isSetup = true, emailCount = inboxCountSetup });
                        }
                        else
                        {
                            checkEmailSetup.Add(new readEmailFromOutlook.outlookStatus { emailAddress = mailbox.DisplayName.ToLower(), isSetup = true, emailCount = inboxCountSetup });
                        }
                    }
                    else
                    {
                        // Stores that weren't requested are still listed, with isSetup false and
                        // no count.
                        checkEmailSetup.Add(new readEmailFromOutlook.outlookStatus { emailAddress = mailbox.DisplayName.ToLower(), isSetup = false });
                    }
                }
                foreach (string emailAddress in outlookEmailAddresses)
                {
                    if (!emailsSetup.Contains(emailAddress)) { emailsNoSetup.Add(emailAddress); }
                }
                message = String.Format("OutLook Setup\n\nEMAILS SETUP: \n{0}\n\nEMAILS NOT SETUP: \n{1}", String.Join("\n", emailsSetup), String.Join("\n", emailsNoSetup));
                string emailsNotSetup = String.Join("\n", emailsNoSetup);
                string emailsSetupList = String.Join("\n", emailsSetup);
                List<string> checkEmailSetups = new List<string> { emailsSetupList, emailsNotSetup, message };
                foreach (readEmailFromOutlook.outlookStatus checkEmail in checkEmailSetup)
                {
                    // Every status entry carries the same summary text.
                    checkEmail.emailSetupMessage = message;
                }
            }
            catch (Exception) { }
            isReady = (checkEmailSetup.Where(s => s.isSetup == true).Select(s => s).FirstOrDefault()) != null;
            // The alert is shown only when no store matched. It displays the summary, or a blank
            // text if the summary was never built.
            if (!isReady) { showAlert.msg_Info(message == null ? "" : message, "MICROSOFT OUTLOOK EMAIL SETUP IS REQUIRED"); }
            return (checkEmailSetup, isReady);
        }
        public emailThru_Outlook(string emailSender, List<string> emailReceiver, List<string> emailCC, List<string> emailBCC, string emailSubject, string emailBody, bool isHTML_Body = false, List<string> emailAttachments = null, string emailPWord = "", string display_or_send = "")
        {
            // When the sender has no matching store, the constructor returns before any mail item
            // exists, and email_not_sent is left unset.
            var isSetuped = isOutLookSetup(new List<string> { emailSender?.ToLower() }).Item2;
            if (!isSetuped) { UI.frmEmail.isEmailSenderSetup = false; return; }
            else { UI.frmEmail.isEmailSenderSetup = true; }
            string emailCC1 = "";
            string emailBCC1 = "";
            string emailSender1 = emailSender;
            string emailReceiver1 = String.Join(",", emailReceiver.ToArray());
            if (emailCC != null) { emailCC1 = String.Join(",", emailCC.ToArray()); }
            if (emailBCC != null) { emailBCC1 = String.Join(",", emailBCC.ToArray()); }
            string emailBody1 = emailBody;
            List<string> emailAttachments1 = emailAttachments;
            string display_or_send1 = display_or_send;
            // A blank or whitespace-only body is replaced by a single space before it is set on
            // the item.
            if (string.IsNullOrWhiteSpace(emailBody1))
            {
                emailBody1 = " ";
            }
            try
            {
                //Create the Outlook session.
                Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
                //Create a New Mail Item
                Microsoft.Office.Interop.Outlook.MailItem outlookMsg = outlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                if (!isHTML_Body)
                {
                    outlookMsg.Body = emailBody1;
                }
                else
                {
                    emailBody1 = emailBody1.Replace("\n", "<br>");
                    outlookMsg.HTMLBody = emailBody1;
                }
                // The body is read back from Outlook. If it comes back empty, the constructor
                // returns without sending or displaying anything and without setting
                // email_not_sent.
                string bodyStatus = outlookMsg.Body;
                if (bodyStatus.Length < 1) { return; }
                int totalLength = bodyStatus.Length;

                if (emailAttachments1 != null)
                {
                    foreach (string attachment in emailAttachments1)
                    {
                        // An attachment that fails is reported in its own message box, and the
                        // remaining attachments are still added.
                        try
                        { outlookMsg.Attachments.Add(attachment, Type.Missing, Type.Missing, Type.Missing); }
                        catch (Exception ex)
                        { msg_Info(ex.Message, "Attach Doc"); }
                    }
                }
                outlookMsg.Subject = emailSubject;

                //Adding the Recipient(s) to the Mail Item.
                Microsoft.Office.Interop.Outlook.Recipients recipients = outlookMsg.Recipients;
                // Each list is joined with commas and added as a single recipient entry.
                Microsoft.Office.Interop.Outlook.Recipient To = recipients.Add(emailReceiver1);
                To.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo;
                if (!string.IsNullOrWhiteSpace(emailCC1))
                {
                    // To is reused, so after these blocks it refers to the last recipient added,
                    // and only that one is resolved below.
                    To = recipients.Add(emailCC1);
                    To.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC;
                }
                if (!string.IsNullOrWhiteSpace(emailBCC1))
                {
                    To = recipients.Add(emailBCC1);
                    To.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC;
                }
                //Check all the Accounts in Microsoft Outlook
                Microsoft.Office.Interop.Outlook.Accounts accounts = outlookApp.Session.Accounts;
                try
                {
                    // The item uses the account whose display name matches the sender, ignoring
                    // case. If several match, the last one wins; if none match, Outlook's default
                    // account stays in place. Enumeration errors are ignored.
                    foreach (Microsoft.Office.Interop.Outlook.Account account in accounts)
                    {
                        if (account != null)
                        {
                            if (account.DisplayName.ToLower() == emailSender1?.ToLower())
                            {
                                outlookMsg.SendUsingAccount = account;
                            }
                        }
                    }
                }
                catch (Exception) { }
                To.Resolve();

                // Only "send", in any case, sends immediately. Any other value, including an empty
                // one, opens the message window for the user.
                if (!string.IsNullOrWhiteSpace(display_or_send1))
                {
                    if (display_or_send1.ToLower() == "send")
                    {
                        outlookMsg.Send();
                    }
                    else
                    {
                        outlookMsg.Display(Type.Missing);
                    }
                }
                else
                {
                    outlookMsg.Display(Type.Missing);
                }
                // Clearing these references releases the constructor's hold on the COM objects.
                To = null;
                recipients = null;
                outlookMsg = null;
                outlookApp = null;
                email_not_sent = "";
            }
            catch (Exception)
            {
                // On failure the receivers and subject are recorded, and the user is asked to open
                // Outlook manually.
                email_not_sent = "Email: " + emailReceiver1 + ", Subject: " + emailSubject;
                showAlert.msg_Info("Was not able to open or use Outlook for the email.\nPlease check and manually open Outlook before you proceed.", "OUTLOOK ERROR");
                return;
            }
        }
    }
}
