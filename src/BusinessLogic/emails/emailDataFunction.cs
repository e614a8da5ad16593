/*
 * Sends outgoing emails through Outlook interop, a Gmail SMTP helper, or the frmEmail compose
 * dialog. The constructors act at once: the first fills frmEmail's static fields and opens it
 * modally, and the second routes by a provider name and copies back the sender's status.
 * sendLoadToDriver looks up a load for the current carrier, records a web-link row in
 * tblEmailAppDataLink the first time, then emails the driver through Gmail or Outlook.
 * sendEmailsWithDocumentSizeConsideration splits files into size-limited batches and stores them
 * in the static thisEmail_List. emailerFunction then sends each entry through Outlook, so
 * thisEmail_List must be filled before emailerFunction is called.
 */
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ELNEBEX.BusinessLogic;
using System.Windows.Forms;
using System.Net.Mail;
using System.Security.Authentication;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit.Net.Pop3;
using MailKit;
using MySql.Data.MySqlClient;

namespace ELNEBEX.BusinessLogic.emails
{
    internal class emailDataFunction
    {
        /// <summary>
        /// Set only by the routing constructor, from the Gmail or Outlook sender's _Status and
        /// email_Not_Sent. They stay null on the "other" path, on an early return, or when the
        /// Outlook sender throws.
        /// </summary>
        private string email_status;
        private string email_not_sent;
        public string Email_Status => email_status;
        public string email_Not_Sent => email_not_sent;

        public string email_FromAcc { get; set; }

        public string email_To { get; set; }
        public string email_CC { get; set; }
        public string email_BCC { get; set; }
        public string email_Subject { get; set; }
        public string email_BodyText { get; set; }
        public string[] email_docsToAttach { get; set; }
        public string preview_Or_Finalized { get; set; }
        /// <summary>
        /// emailerFunction sends only when this is "send" in any case and displays the draft
        /// otherwise. The objects built by this file's static methods leave it null, so those
        /// drafts are displayed.
        /// </summary>
        public string display_or_send { get; set; }
        /// <summary>
        /// emailerFunction always writes the body through HTMLBody, whatever this flag holds.
        /// </summary>
        public bool isHTML_Body { get; set; }

        /// <summary>
        /// Copies the arguments into frmEmail's static fields and builds a three-line caption from
        /// the carrier name, MC number and phone. It then blocks until the modal dialog is closed.
        /// </summary>
        public emailDataFunction(
            string eml_From,
            List<string> eml_To,
            List<string> eml_CC,
            List<string> eml_BCC,
            string eml_Subject,
            string eml_BodyText,
            bool eml_isHTML_Body,
            List<string> eml_Attach)
        {
            frmEmail.emailTo = eml_To;
            frmEmail.emailFrom = eml_From;
            frmEmail.emailCC = eml_CC;
            frmEmail.emailBCC = eml_BCC;
            frmEmail.emailSubject = eml_Subject;
            frmEmail.emailAttachments = eml_Attach;
            frmEmail.emailMessage = eml_BodyText;
            frmEmail.emailCompanyCaption = Helper.carrier.carrEx.compThisName + "\nMC# " + Helper.carrier.MC + "\nTel: " + Helper.carrier.carrEx.compPhone;

            frmEmail create = new frmEmail();
            create.ShowDialog();

        }



        /// <summary>
        /// Compares the provider name case-insensitively. "gmail" needs a non-blank password, or it
        /// sets frmEmail.isEmailSenderSetup to false and returns without sending. "other" only
        /// records whether a password was given. Any other value, including the default "Outlook",
        /// goes to emailThru_Outlook. For example, ("GMAIL", "") leaves Email_Status null and
        /// isEmailSenderSetup false.
        /// </summary>
        public emailDataFunction(
            string eml_From,
            List<string> eml_To,
            List<string> eml_CC,
            List<string> eml_BCC,
            string eml_Subject,
            string eml_BodyText,
            bool eml_isHTML_Body,
            List<string> eml_Attach,
            string eml_display_or_send,
            string emailVia_Gmail_Outlook_Other = "Outlook",
            string eml_pass_word = "")
        {
            if (emailVia_Gmail_Outlook_Other.ToLower() == "gmail")
            {
                if (String.IsNullOrWhiteSpace(eml_pass_word))
                {
                    frmEmail.isEmailSenderSetup = false;
                    return;
                }
                else
                {
                    frmEmail.isEmailSenderSetup = true;
                }

                emailThru_Gmail emailSender = new emailThru_Gmail(eml_From, eml_To, eml_CC, eml_BCC, eml_Subject, eml_BodyText, eml_isHTML_Body, eml_Attach, eml_pass_word);
                
                email_status = emailSender._Status;
                email_not_sent = emailSender.email_Not_Sent;

            }
            else if (emailVia_Gmail_Outlook_Other.ToLower() == "other")
            {
                if (String.IsNullOrWhiteSpace(eml_pass_word))
                {
                    frmEmail.isEmailSenderSetup = false;
                    return;
                }
                else
                {
                    frmEmail.isEmailSenderSetup = true;
                }

            }
            else
            {
                // If the Outlook sender throws, the exception is swallowed and email_status and
                // email_not_sent stay null.
                try
                {
                    emailThru_Outlook emailSender = new emailThru_Outlook(eml_From, eml_To, eml_CC, eml_BCC, eml_Subject, eml_BodyText, eml_isHTML_Body, eml_Attach, eml_pass_word, eml_display_or_send);

                    email_status = emailSender._Status;
                    email_not_sent = emailSender.email_Not_Sent;

                }
                catch
                {
                }
            }
        }

        public emailDataFunction()
        {

        }

        /// <summary>
        /// Turns null into "" through Convert.ToString, then escapes the text with
        /// MySqlHelper.EscapeString so it can sit inside a single-quoted MySQL literal. Every value
        /// spliced into the SQL strings in this file goes through this helper.
        /// </summary>
        private static string sqlEsc(object value)
        {
            string text = Convert.ToString(value);
            return String.IsNullOrEmpty(text) ? "" : MySqlHelper.EscapeString(text);
        }

        /// <summary>
        /// Returns "Done" in every case, including when no load is found. The load is read for the
        /// current carrier's MC, and the driver table comes from the cached Helper.master_Drivers.
        /// </summary>
        public static string sendLoadToDriver(string loadNumber, string emailFrom, string useOutlookOrGmailOrOther = "", string gmailPword = "")
        {
            DataTable master_Loads = getData.get_dt("SELECT * FROM tblLoads1 WHERE LoadThisCo = '" + sqlEsc(Helper.carrier.MC) + "' AND LoadNumber = '" + sqlEsc(loadNumber) + "'");
            DataTable master_Drivers = Helper.master_Drivers;

            // A DataTable.Select filter doubles single quotes instead of using sqlEsc, e.g. O'Neil
            // becomes 'O''Neil'.
            DataRow[] dtr_search = master_Loads.Select("LoadNumber = '" + (loadNumber ?? "").Replace("'", "''") + "'");

            if (dtr_search.Count() > 0)
            {

                // The rows are ordered newest first, so Rows[0] below is the most recent link
                // stored for this load.
                DataTable sentLinks = getData.get_dt("SELECT * FROM tblEmailAppDataLink WHERE mc_number = '" + sqlEsc(Helper.carrier.MC) + "' AND load_number = '" + sqlEsc(loadNumber) + "' ORDER BY EmailAppDataLinkID DESC");

                sendLoadInfo loadInfo = new sendLoadInfo(dtr_search[0], master_Drivers, emailFrom);
                // In auto-sender mode missing info does not stop the send; otherwise the user is
                // alerted and nothing is recorded or sent.
                if (!String.IsNullOrWhiteSpace(loadInfo.Error_Reporting) && !Helper.rateConAutoSender)
                {
                    showAlert.msg_Info(loadInfo.Error_Reporting, "REQUIRED INFO IS MISSING");
                }
                else
                {
                    // The first time, a link row is inserted, and INSERT IGNORE skips a row that
                    // collides with a unique key. thisEmail_List is replaced with a one-item list,
                    // but this method does not call emailerFunction.
                    if (sentLinks.Rows.Count < 1)   //never sent load-carrier-access-link to driver email before
                    {
                        string insertQRY = "INSERT IGNORE INTO tblEmailAppDataLink (EmailAppDataLinkID,webKey,driverNumber,driverEmail,mc_number,companyEmail,load_number,emailSubject,loadURL,loadsLoadID) VALUES(NULL,'" + sqlEsc(loadInfo.Send_This_Message.load_web_key) + "','" + sqlEsc(loadInfo.Send_This_Message.driver_number) + "','" + sqlEsc(loadInfo.Send_This_Message.emailAddress) + "','" + sqlEsc(Helper.carrier.MC) + "','" + sqlEsc(loadInfo.Send_This_Message.emailFromCompanyEmail) + "','" + sqlEsc(loadInfo.Send_This_Message.load_number) + "','" + sqlEsc(loadInfo.Send_This_Message.emailSubject) + "','" + sqlEsc(loadInfo.Send_This_Message.email_URL_Link) + "','" + sqlEsc(loadInfo.Send_This_Message.load_ID) + "')";
                        
                        updateData.updateQRY(insertQRY);

                        emailDataFunction email = new emailDataFunction();
                        email.email_FromAcc = emailFrom;
                        email.email_To = loadInfo.Send_This_Message.emailAddress;
                        email.email_Subject = loadInfo.Send_This_Message.emailSubject;
                        email.email_BodyText = loadInfo.Send_This_Message.emailBody;
                        email.email_docsToAttach = new List<string>().ToArray();
                        email.isHTML_Body = true;

                        thisEmail_List = new List<emailDataFunction>() { email };
                    }
                    else
                    {
                        // The stored key from the newest row overwrites the key that sendLoadInfo
                        // produced.
                        loadInfo.Send_This_Message.load_web_key = sentLinks.Rows[0]["webKey"].ToString();
                    }

                    // Gmail is used only when the provider contains "gmail" in any case and a
                    // password is given; otherwise Outlook is used. For example, ("Gmail", "")
                    // goes to Outlook.
                    if (useOutlookOrGmailOrOther.ToLower().Contains("gmail") && !String.IsNullOrWhiteSpace(gmailPword))
                    {
                        emailThru_Gmail sendByGmail = new emailThru_Gmail(loadInfo.Send_This_Message.emailFromCompanyEmail, new List<string> { loadInfo.Send_This_Message.emailAddress },
                        new List<string>(), new List<string>(), loadInfo.Send_This_Message.emailSubject, loadInfo.Send_This_Message.emailBody, true, new List<string>(), gmailPword);
                    }
                    else
                    {
                        // In auto-sender mode the mail is sent directly; otherwise it is shown to
                        // the user as a draft.
                        String dispOrSend = Helper.rateConAutoSender ? "Send" : "Display";

                        emailThru_Outlook sendByOutlook = new emailThru_Outlook(loadInfo.Send_This_Message.emailFromCompanyEmail, new List<string> { loadInfo.Send_This_Message.emailAddress },
                        new List<string>(), new List<string>(), loadInfo.Send_This_Message.emailSubject, loadInfo.Send_This_Message.emailBody, true, new List<string>(), null, dispOrSend);

                    }

                }

                // The link is shown in support mode whenever the load was found, even if the
                // missing-info alert stopped the send.
                if (Helper._support_)
                {
                    showAlert.msg_Info(loadInfo.Send_This_Message.email_URL_Link, "EMAIL LINK");
                }

            }
            return "Done";
        }

        /// <summary>
        /// Does the same link bookkeeping as sendLoadToDriver, but reads the load from the cached
        /// Helper.master_Loads and passes an empty sender to sendLoadInfo. It makes no send call of
        /// its own and returns "Done".
        /// </summary>
        public static string sendTextLoadToDriver(string loadNumber, string emailFrom)
        {
            DataTable master_Loads = Helper.master_Loads; ;
            DataTable master_Drivers = Helper.master_Drivers;

            DataRow[] dtr_search = master_Loads.Select("LoadNumber = '" + (loadNumber ?? "").Replace("'", "''") + "'");

            if (dtr_search.Count() > 0)
            {
                DataTable sentLinks = getData.get_dt("SELECT * FROM tblEmailAppDataLink WHERE mc_number = '" + sqlEsc(Helper.carrier.MC) + "' AND load_number = '" + sqlEsc(loadNumber) + "' ORDER BY EmailAppDataLinkID DESC");


                sendLoadInfo loadInfo = new sendLoadInfo(dtr_search[0], master_Drivers, "");
                // A load that reports missing info is left untouched.
                if (!String.IsNullOrWhiteSpace(loadInfo.Error_Reporting))
                {
                }
                else
                {


                      if (sentLinks.Rows.Count < 1)   //never sent load-carrier-access-link to driver email before
                      {

                          string insertQRY = "INSERT IGNORE INTO tblEmailAppDataLink (EmailAppDataLinkID,webKey,driverNumber,driverEmail,mc_number,companyEmail,load_number,emailSubject,loadURL,loadsLoadID) VALUES(NULL,'" + sqlEsc(loadInfo.Send_This_Message.load_web_key) + "','" + sqlEsc(loadInfo.Send_This_Message.driver_number) + "','" + sqlEsc(loadInfo.Send_This_Message.emailAddress) + "','" + sqlEsc(Helper.carrier.MC) + "','" + sqlEsc(loadInfo.Send_This_Message.emailFromCompanyEmail) + "','" + sqlEsc(loadInfo.Send_This_Message.load_number) + "','" + sqlEsc(loadInfo.Send_This_Message.emailSubject) + "','" + sqlEsc(loadInfo.Send_This_Message.email_URL_Link) + "','" + sqlEsc(loadInfo.Send_This_Message.load_ID) + "')";
                          
                          
                        updateData.updateQRY(insertQRY);

                          emailDataFunction email = new emailDataFunction();
                          email.email_FromAcc = emailFrom;
                          email.email_To = loadInfo.Send_This_Message.emailAddress;
                          email.email_Subject = loadInfo.Send_This_Message.emailSubject;
                          email.email_BodyText = loadInfo.Send_This_Message.emailBody;
                          email.email_docsToAttach = new List<string>().ToArray();
                          email.isHTML_Body = true;

                          thisEmail_List = new List<emailDataFunction>() { email };
                      }
                      else
                      {
                          loadInfo.Send_This_Message.load_web_key = sentLinks.Rows[0]["webKey"].ToString();
                      }

                }

            }
            return "Done";
        }

        /// <summary>
        /// Groups the files into several "Factoring Statement" emails so that each stays under the
        /// size limit, then sends them all through Outlook. The limit is 10485760 bytes (10 MB).
        /// </summary>
        public static string sendEmailsWithDocumentSizeConsideration(List<string> emailPackageFinal, string emailFrom, string email_To, string email_Body)
        {
            // Nothing assigns this again, so the method returns "".
            string emailError = "";

            long totalFileSize = 0;
            long tenMegaBytes = 10485760; // Have to keep trimming down the size of the emails to send because of Server error 

            List<string> attachment_List = new List<string>();
            int fileCount = 0;

            // Holds a label for each file at or above the limit, in the form "File Size: N MB -
            // name".
            List<string> big_File_List = new List<string>();

            string thisCoName = Helper.carrier.carrEx.compThisName;
            // One entry per outgoing email, in order; this list becomes thisEmail_List.
            List<emailDataFunction> emailData = new List<emailDataFunction>();

            List<emailThru> Email_List = new List<emailThru>();

            // One "Factoring Statement" email with the files gathered so far.
            emailDataFunction factoringStatement() => new emailDataFunction
            {
                email_FromAcc = emailFrom,
                email_To = email_To,
                email_CC = "",
                email_Subject = "Factoring Statement",
                email_BodyText = email_Body + "\n\nThank you\n" + thisCoName,
                email_docsToAttach = attachment_List.ToArray()
            };

            foreach (string checkFile in emailPackageFinal)
            {
                // Clears the running total once it has gone over the limit. That happens when a
                // new batch is started with a single file larger than the limit.
                if (totalFileSize > tenMegaBytes)
                {
                    totalFileSize = 0;
                }

                fileCount++;

                FileInfo file_info = new FileInfo(checkFile);
                long thisPDFdoc_Size = file_info.Length;
                // IndexOf finds the first occurrence, so for a repeated path this reads the file
                // after the first copy. The last file gets 0.
                long nextPDFdoc_Size = emailPackageFinal.IndexOf(checkFile) < (emailPackageFinal.Count - 1) ? new FileInfo(emailPackageFinal[emailPackageFinal.IndexOf(checkFile) + 1]).Length : 0;

                if (thisPDFdoc_Size >= tenMegaBytes)
                {
                    // Keeps the last two space-separated words of the name without its extension,
                    // e.g. "Invoice for Load 1234.pdf" becomes "Load 1234". A one-word name
                    // throws, the exception is caught, and the full name is kept.
                    string file_Name = new FileInfo(checkFile).Name.Replace(new FileInfo(checkFile).Extension, "");
                    string[] spl_Name = file_Name.Split(' ');
                    try
                    {
                        file_Name = spl_Name[spl_Name.Length - 2] + " " + spl_Name[spl_Name.Length - 1];
                    }
                    catch { }

                    // The MB value uses long division, so it is a whole number, e.g. 15,000,000
                    // bytes gives 14.
                    big_File_List.Add(String.Format("File Size: {0} MB -  {1}", Math.Round(Double.Parse((thisPDFdoc_Size / 1024 / 1024).ToString()), 2), file_Name));
                }

                // fileCount counts files from 1, so the last file always falls to one of the two
                // branches below, which also emit the final email.
                if (totalFileSize + thisPDFdoc_Size < tenMegaBytes && fileCount < emailPackageFinal.Count)
                {
                    // The file fits and is not the last one, so it joins the current batch.
                    attachment_List.Add(checkFile);
                    totalFileSize += thisPDFdoc_Size;

                }
                else if (fileCount < emailPackageFinal.Count)
                {
                    // The file does not fit and is not the last one. The current batch goes out as
                    // one email, and this file starts a new batch. factoringStatement copies
                    // attachment_List with ToArray, so replacing or adding to the list later does
                    // not change emails already queued.
                    emailData.Add(factoringStatement());

                    totalFileSize = thisPDFdoc_Size;

                    attachment_List = new List<string>() { checkFile };
                }
                else if(totalFileSize != thisPDFdoc_Size && totalFileSize + thisPDFdoc_Size < tenMegaBytes)
                {
                    // The last file fits, so it joins the batch and the final email is queued.
                    attachment_List.Add(checkFile);

                    emailData.Add(factoringStatement());

                    totalFileSize += thisPDFdoc_Size;

                }
                else
                {
                    // The last file does not fit. Any pending batch is queued first, then the last
                    // file goes alone. For example, files of 4,000,000, 5,000,000 and 3,000,000
                    // bytes give one email with the first two (9,000,000) and a second email with
                    // the third, because 12,000,000 exceeds 10,485,760.
                    if (attachment_List.Count > 0)
                    {
                        emailData.Add(factoringStatement());
                    }

                    attachment_List = new List<string>() { checkFile };

                    emailData.Add(factoringStatement());

                    totalFileSize += thisPDFdoc_Size;

                }
                 

            }

            // With an empty file list nothing is queued, and emailerFunction returns "No emails to
            // send".
            thisEmail_List = emailData;
            emailerFunction();

            return emailError;

        }

        /// <summary>
        /// Shared static state: it is replaced wholesale by the methods above and read by
        /// emailerFunction, which does not clear it. Calling emailerFunction twice therefore sends
        /// the same list twice.
        /// </summary>
        public static List<emailDataFunction> thisEmail_List = new List<emailDataFunction>();

        public static List<emailThru> Email_List = new List<emailThru>();

        /// <summary>
        /// Plain holder for the values a single send takes: sender, recipient lists, subject, body,
        /// attachments, password, delay and HTML flag.
        /// </summary>
        public class emailThru
        {
            public string emailSender { get; set; }
            public List<string> emailReceiver { get; set; }
            public List<string> emailCC { get; set; }
            public List<string> emailBCC { get; set; }
            public string emailSubject { get; set; }
            public string emailBody { get; set; }
            public List<string> emailAttachments { get; set; }
            public string emailPWord { get; set; }
            public string emailDelaySending { get; set; }
            public bool isHTML_Body { get; set; }
        }


        /// <summary>
        /// Builds a fresh Outlook Application and MailItem for each queued entry. A failure in one
        /// entry is shown and recorded, and the loop goes on. It returns "No emails to send",
        /// "Email(s) Sent", or "Some emails sent" when any entry failed, even if all of them
        /// failed.
        /// </summary>
        public static string emailerFunction()
        {
            if (thisEmail_List.Count < 1)
            {
                return "No emails to send";
            }

            List<emailDataFunction> emailsList = thisEmail_List;

            List<string> emailNotSentList = new List<string>();
            int email_No = 0;

            string emailNumberSuffix = "";
            try
            {
                var usedEmailToSend = emailsList[0].email_FromAcc;
            }
            catch
            {

            }

            foreach (emailDataFunction emailData in emailsList)
            {
                email_No++;
                emailNumberSuffix = "";
                // Numbers only Factoring Statement emails, and only when more than one is queued,
                // e.g. the second of three gets " - Email 2 of 3".
                if (emailsList.Count > 1 && emailData.email_Subject.Contains("Factoring Statement"))
                {
                    emailNumberSuffix = $" - Email {email_No} of {emailsList.Count}";
                }

                string emailSender = emailData.email_FromAcc;
                string emailReceiver = emailData.email_To;
                string emailCC = emailData.email_CC;
                string emailBCC = emailData.email_BCC;
                string emailSubject = emailData.email_Subject + emailNumberSuffix;
                string emailBody = emailData.email_BodyText;
                string[] emailAttachments = emailData.email_docsToAttach;
                string dispOrSend = emailData.display_or_send;//display or send


                try
                {
                    Microsoft.Office.Interop.Outlook.Application OutApp = new Microsoft.Office.Interop.Outlook.Application();
                    Microsoft.Office.Interop.Outlook.MailItem mi = OutApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);

                    // The body always goes in as HTML, so newlines become <br/>, and one fixed
                    // instruction line is made bold.
                    emailBody = emailBody.Replace("\n", "<br/>");
                    emailBody = emailBody.Replace("Submit POD/BOL for this Load via Clicking the following link", "<b>Submit POD/BOL for this Load via Clicking the following link</b>");

                    mi.HTMLBody = $"{emailBody}";

                    int bodyLength = mi.Body.Length;

                    if (emailAttachments != null)
                    {
                        foreach (string file in emailAttachments)
                        {
                            try
                            {
                                // A file that fails to attach raises an alert, but the mail still
                                // goes out without it.
                                mi.Attachments.Add(file, Type.Missing, Type.Missing, Type.Missing);
                            }
                            catch (Exception ex)
                            {
                                showAlert.msg_Info(ex.Message, "Attach Doc");
                            }

                        }
                    }

                    mi.Subject = emailSubject;

                    Microsoft.Office.Interop.Outlook.Recipients mailrecipients = mi.Recipients;

                    Microsoft.Office.Interop.Outlook.Recipient mailRecipient = mailrecipients.Add(emailReceiver);
                    mailRecipient.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo;

                    // CC and BCC are added only when not blank. mailRecipient ends up pointing at
                    // the last one added, and only that recipient is resolved below.
                    if (!String.IsNullOrWhiteSpace(emailCC))
                    {
                        mailRecipient = mailrecipients.Add(emailCC);
                        mailRecipient.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC;
                    }

                    if (!String.IsNullOrWhiteSpace(emailBCC))
                    {
                        mailRecipient = mailrecipients.Add(emailBCC);
                        mailRecipient.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC;
                    }

                    Microsoft.Office.Interop.Outlook.Accounts accounts = OutApp.Session.Accounts;

                    try
                    {
                        // Picks the account whose display name equals the sender, ignoring case;
                        // the last match wins. Without a match, Outlook's default account sends.
                        // Errors while listing accounts are ignored.
                        foreach (Microsoft.Office.Interop.Outlook.Account acc in accounts)
                        {
                            if (acc.DisplayName.ToLower() == emailSender.ToLower())
                            {
                                mi.SendUsingAccount = acc;
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    mailRecipient.Resolve();

                    // Only "send", in any case, sends the mail; anything else, or blank, opens it
                    // for the user to review.
                    if (!String.IsNullOrWhiteSpace(dispOrSend))
                    {

                        if (dispOrSend.ToLower() == "send")
                        {
                            mi.Send();
                        }
                        else
                        {
                            mi.Display();
                        }
                    }
                    else
                    {
                        mi.Display();
                    }

                    // release the objects
                    mailRecipient = null;
                    mailrecipients = null;
                    mi = null;
                    OutApp = null;
                }
                catch (Exception ex)
                {
                    // A failure here records the recipient and the numbered subject for the
                    // summary alert below.
                    MessageBox.Show(ex.Message, "Emailer Function");
                    emailNotSentList.Add("Email: " + emailData.email_To + ", Subject: " + emailData.email_Subject + emailNumberSuffix);
                }

            }

            string output = "Email(s) Sent";
            emailsList = null;

            // Any unsent entry changes the result and lists every failed recipient and subject in
            // one alert.
            if (emailNotSentList.Count > 0)
            {
                output = "Some emails sent";
                showAlert.msg_Info("Below is the list of unsent emails:\n\n" + string.Join("\n", emailNotSentList.ToArray()), "EMAIL(S) NOT SENT");
            }

            return output;
        }

    }
}
