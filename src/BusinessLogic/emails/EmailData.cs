/*
 * Fetches one carrier's mail from an IMAP server, stores new messages and their PDF attachments in
 * local tables and files, and returns the stored rows. collectedEmailsNew first reads the stored
 * messages and connects. It then reads the newest messages of the chosen folder and keeps only
 * those whose message ID is not yet stored. It saves their PDF attachments to disk, inserts both
 * lists and reads the tables back. The UpdateEmails overloads and UpdateAllEmails pick account
 * credentials from Helper.carrier and call collectedEmailsNew on a background worker, directly, or
 * as one task per account. The IMAP client field is per thread, so fetches on different threads do
 * not share a connection.
 */
using AE.Net.Mail;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.emails
{
    public class EmailData
    {
        /// <summary>
        /// Table for fetched messages; SystemTime is filled by its default when a row is inserted.
        /// </summary>
        public static string CREATETABLE =
                    ("CREATE TABLE tblEmail ("  +
                    "EmailID integer NOT NULL PRIMARY KEY AUTOINCREMENT," +
                    "MsgID varchar(255)," +
                    "Sent DateTime," +
                    "_Seen varchar(255)," +
                    "Sender varchar(255),"+
                    "Receivers varchar(255),"+
                    "Subject varchar(255),"+
                    "Body longtext,"+
                    "Attachment_ varchar(255),"+
                    "MC_Number varchar(255)," +
                    "SystemTime DateTime DEFAULT CURRENT_TIMESTAMP)");

        /// <summary>
        /// Passes NULL for EmailID so the database assigns the next autoincrement value. Each @
        /// parameter is bound from the EmailData property of the same name.
        /// </summary>
        public static string INSERT =
                    "INSERT INTO tblEmail (" +
                    "EmailID," + //1
                    "MsgID," + //2
                    "Sent," + //3
                    "_Seen," + //4
                    "Sender," + //5
                    "Receivers," + //6
                    "Subject," + //7
                    "Body," + //8
                    "Attachment_," + //9
                    "MC_Number)" + //10
                    $" VALUES(NULL," +
                    $"@MsgID,"+ //2
                    $"@Sent,"+ //3
                    $"@_Seen,"+ //4
                    $"@Sender," + //5
                    $"@Receivers," + //6
                    $"@Subject," + //7
                    $"@Body," + //8
                    $"@Attachment_," + //9
                    $"@MC_Number)"; //10

        /// <summary>
        /// MsgID is not in the SET list, so an update keeps the stored message ID; EmailID is set
        /// to its own value and also selects the row.
        /// </summary>
        public static string UPDATE =
                    "UPDATE tblEmail SET EmailID = @EmailID," +
                    "Sent = @Sent," +
                    "_Seen = @_Seen," +
                    "Sender = @Sender," +
                    "Receivers = @Receivers," +
                    "Subject = @Subject," +
                    "Body = @Body," +
                    "Attachment_ = @Attachment_," +
                    "MC_Number = @MC_Number" +
                    " WHERE EmailID = @EmailID";

        /// <summary>
        /// One row per saved PDF attachment, linked to its message through MsgID and pointing at
        /// the file through EmailAttachPath.
        /// </summary>
        public static string CREATETABLEATTACHMENTS =
                    ("CREATE TABLE tblEmailAttachment (" +
                        "EmailAttachmentID integer NOT NULL PRIMARY KEY AUTOINCREMENT," +
                        "MsgID varchar(255)," +
                        "EmailFrom varchar(255)," +
                        "EmailTo varchar(255)," +
                        "EmailSubject varchar(255)," +
                        "EmailDate DateTime," +
                        "EmailFilename varchar(255)," +
                        "EmailAttachPath varchar(255)," +
                        "MC_Number varchar(255)," +
                        "SystemTime DateTime DEFAULT CURRENT_TIMESTAMP)");

        /// <summary>
        /// Binds its parameters from EmailAttachments properties; EmailAttachmentID is left to the
        /// database.
        /// </summary>
        public static string INSERTTABLEATTACHMENTS =
                "INSERT INTO tblEmailAttachment (" +
                        "EmailAttachmentID," +
                        "MsgID," +
                        "EmailFrom," +
                        "EmailTo," +
                        "EmailSubject," +
                        "EmailDate," +
                        "EmailFilename," +
                        "EmailAttachPath," +
                        "MC_Number)" +
                $" VALUES(" +
                $"NULL," +
                $"@MsgID," +
                $"@EmailFrom," +
                $"@EmailTo," +
                $"@EmailSubject," +
                $"@EmailDate," +
                $"@EmailFilename," +
                $"@EmailAttachPath," +
                $"@MC_Number)";

        public static string UPDATETABLEATTACHMENTS =
                    "UPDATE tblEmailAttachment SET EmailAttachmentID = @EmailAttachmentID," +
                    "EmailFrom = @EmailFrom," +
                    "EmailTo = @EmailTo," +
                    "EmailSubject = @EmailSubject," +
                    "EmailDate = @EmailDate," +
                    "EmailFilename = @EmailFilename," +
                    "EmailAttachPath = @EmailAttachPath," +
                    "MC_Number = @MC_Number" +
                    " WHERE EmailAttachmentID = @EmailAttachmentID";


        /// <summary>
        /// Each thread has its own client. collectedEmailsNew assigns it and uses it for the rest
        /// of the same call.
        /// </summary>
        [ThreadStatic]
        static AE.Net.Mail.ImapClient imapClient;

        public int EmailID { get; set; }
        public string MsgID { get; set; }
        public DateTime Sent { get; set; }
        public string _Seen { get; set; }
        public string Sender { get; set; }
        public string Receivers { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Attachment_ { get; set; }
        public string EmailOpened { get; set; }
        public string MC_Number { get; set; }
        /// <summary>
        /// Returns an empty string because no field is checked.
        /// </summary>
        public string isMissing
        {
            get
            {
                List<string> missingFields = new List<string>();

                return string.Join("\n", missingFields);
            }
        }

        /// <summary>
        /// Reads or writes a property by name through reflection. A name that matches no public
        /// property gives a null PropertyInfo, and the access throws NullReferenceException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        public class EmailAttachments
        {
            public long EmailAttachmentID { get; set; }
            public string MsgID { get; set; }
            public bool Select { get; set; } = false;
            public DateTime EmailDate { get; set; }
            public string EmailFrom { get; set; }
            public string EmailTo { get; set; }
            public string EmailSubject { get; set; }
            public string EmailFilename { get; set; }
            public string EmailAttachPath { get; set; }
            public string EmailOpened { get; set; }
            public string MC_Number { get; set; }
            public string isMissing
            {
                get
                {
                    List<string> missingFields = new List<string>();

                    return string.Join("\n", missingFields);
                }
            }

            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// Fetch result: folder names plus the carrier's stored messages and attachments. Error is
        /// set only by the credential-based UpdateEmails.
        /// </summary>
        public class EMAIL_RESULTS
        {
            public List<string> EmailFolderNames { get; set; }
            public List<EmailData> Emails { get; set; }
            public List<EmailData.EmailAttachments> Attachments { get; set; }
            public string Error { get; set; }
        }

        /// <summary>
        /// Opens and logs in an IMAP client for the given host, account and port using login
        /// authentication.
        /// </summary>
        static AE.Net.Mail.ImapClient GetEmailNew(string incomingImap, string _email, string _passwrd, int _port, bool authSecurity = true)
        {
            return new AE.Net.Mail.ImapClient(incomingImap, _email, _passwrd, AuthMethods.Login, _port, authSecurity);
        }

        /// <summary>
        /// Returns the messages and attachments stored for mc_number after adding any new ones from
        /// the server. If connecting fails, it returns the stored rows unchanged with the default
        /// folder list. docDestination must end with a path separator, because file paths are built
        /// by appending the file name to it directly.
        /// </summary>
        public static EMAIL_RESULTS collectedEmailsNew(string gmailEmail, string gmailPassword, string gmailFolder, int maxEmailCount, string mc_number, string docDestination, bool GetAllEmails = false)
        {

            string timingIssues = DateTime.Now.ToString();

            if (!Directory.Exists(docDestination))
            {
                Directory.CreateDirectory(docDestination);
            }

            EMAIL_RESULTS result_ = new EMAIL_RESULTS();

            // Stored rows are read first; their message IDs later filter out messages that are
            // already saved.
            List<EmailData> emails_ = DapperAccess.DAccess.getDataSimple<EmailData, dynamic>("SELECT * FROM tblEmail WHERE MC_Number = @MC_Number ORDER BY Sent DESC", new { MC_Number = mc_number }, "");
            List<EmailAttachments> emailAttachments = DapperAccess.DAccess.getDataSimple<EmailAttachments, dynamic>("SELECT * FROM tblEmailAttachment WHERE MC_Number = @MC_Number ORDER BY EmailDate DESC", new { MC_Number = mc_number }, "");

            // No stored messages is taken to mean the tables may not exist yet, so both create
            // statements are issued.
            if (emails_ == null || emails_.Count < 1)
            {
                DapperAccess.create_base_tables(new List<string>
                {
                    CREATETABLE,
                    CREATETABLEATTACHMENTS
                });
            }

            List<string> emailIDs = emails_.Select(a => a.MsgID).ToList();
            List<string> folders = new List<string>() { "All Mail", "Sent", "Inbox"};

            try
            {
                // The server name comes from the gmailImapServer connection string, and the client
                // connects on port 993 with security on.
                if ((imapClient = GetEmailNew(System.Configuration.ConfigurationManager.ConnectionStrings["gmailImapServer"].ConnectionString, gmailEmail, gmailPassword, 993, true)) == null)
                {
                    result_.Attachments = emailAttachments;
                    result_.Emails = emails_;
                    result_.EmailFolderNames = folders;
                    return result_;
                }
            }
            catch
            {
                result_.Attachments = emailAttachments;
                result_.Emails = emails_;
                result_.EmailFolderNames = folders;
                return result_;
            }

            var mailFolders = imapClient.ListMailboxes("", "*");
            // Picks the first server folder whose name contains gmailFolder, ignoring case; "All
            // Mail" matches a folder named "[Gmail]/All Mail".
            string folderName = mailFolders.Where(a => a.Name.ToLower().Contains(gmailFolder.ToLower())).FirstOrDefault().Name;
            imapClient.SelectMailbox(folderName);
            int imapFolderCount = imapClient.GetMessageCount();


            // With GetAllEmails set, the whole folder is read.
            if (GetAllEmails)
            {
                maxEmailCount = imapFolderCount;
            }

            timingIssues += "\nStart Get Messages: " + DateTime.Now.ToString();

            // Reads from the newest message index back by maxEmailCount. With 1500 messages and a
            // limit of 1000, the range runs from index 1499 down to 500. A folder smaller than the
            // limit is read down to index 1.
            AE.Net.Mail.MailMessage[] messages = imapClient.GetMessages(imapFolderCount - 1 , imapFolderCount >= maxEmailCount ? imapFolderCount - maxEmailCount : 1, false, false);

            // Keeps only messages not already stored, newest first, and maps each one to a row.
            // Attachment_ holds the comma-joined file names, or "None".
            List<EmailData> emails = messages.Where(a => !emailIDs.Contains(a.MessageID)).OrderByDescending(a => a.Date).Select(mg =>
            {
                return new EmailData
                {
                    MsgID = mg.MessageID,
                    Sent = mg.Date,
                    _Seen = mg.Flags.ToString(),
                    Sender = mg.From?.Address,
                    Receivers = string.Join(",", mg.To),
                    Subject = mg.Subject,
                    Body = mg.Body,
                    Attachment_ = mg.Attachments.Count > 0 ? string.Join(",", mg.Attachments.Select( a=> a.Filename).ToArray()) : "None",
                    MC_Number = mc_number
                };
            }).ToList();

            List<EmailData.EmailAttachments> emailAtts = new List<EmailData.EmailAttachments>();

            timingIssues += "\nStart Get Attachments: " + DateTime.Now.ToString();
            if (emails.Count > 0)
            {
                try
                {
                    // Iterates all fetched messages, but the message ID test below skips those
                    // already stored. Only attachments ending in .pdf, in any case, are handled.
                    foreach (var mg in messages)
                    {
                        var attachments = mg.Attachments;
                        if (attachments != null && attachments.Count > 0)
                        {
                            foreach (AE.Net.Mail.Attachment a in attachments)
                            {
                                if (a.Filename?.ToLower().EndsWith(".pdf") == true)
                                {
                                    try
                                    {
                                        if(!emailIDs.Contains(mg.MessageID))
                                        {
                                            string fileName = a.Filename;
                                            // Backslashes, slashes, commas, colons, line breaks
                                            // and tabs become spaces so the name can be used as
                                            // part of a file path.
                                            fileName = fileName.Replace("\\", " ").Replace(",", " ").Replace("/", " ").Replace(":", " ");
                                            fileName = fileName.Replace("\r\n", " ").Replace("\t\n", " ").Replace("\n\r", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
                                            // Each pass replaces a run of spaces of decreasing
                                            // length, from the full length of fullChars down to
                                            // two, with a single space. Repeated spaces therefore
                                            // collapse to one.
                                            string fullChars = "                     ";
                                            for (int ch = 0; ch < fullChars.Length - 1; ch++)
                                            {
                                                string remChar = fullChars.Substring(ch);
                                                fileName = fileName.Replace(remChar, " ");
                                            }
                                            fileName = fileName.Trim();

                                            // The message's send time in yyyyMMddHHmmss form
                                            // prefixes the name, which separates same-named files
                                            // from different messages.
                                            string destFilename = $"{docDestination}{mg.Date:yyyyMMddHHmmss}_{fileName}";

                                            emailAtts.Add(new EmailData.EmailAttachments
                                            {
                                                MsgID = mg.MessageID,
                                                EmailFrom = mg.From?.Address,
                                                EmailTo = string.Join(";", mg.To),
                                                EmailSubject = mg.Subject,
                                                EmailDate = mg.Date,
                                                EmailFilename = a.Filename,
                                                EmailAttachPath = destFilename,
                                                MC_Number = mc_number
                                            });

                                            // An existing file is kept rather than rewritten,
                                            // while its row is still added to the list.
                                            if (!File.Exists(destFilename))
                                            {
                                                a.Save(destFilename);
                                            }

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // If saving throws, the row added above stays in the list
                                        // and the loop moves on to the next attachment.
                                        ex.Message.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }




                // Both lists are written, then both tables are read back so the result holds
                // earlier rows as well as the new ones.
                ELNEBEX.DataAccess.DapperAccess.DAccess.updateDataWithParams<List<EmailData>>(INSERT, emails);
                ELNEBEX.DataAccess.DapperAccess.DAccess.updateDataWithParams<List<EmailAttachments>>(INSERTTABLEATTACHMENTS, emailAtts);

                emails_ = DapperAccess.DAccess.getDataSimple<EmailData, dynamic>("SELECT * FROM tblEmail WHERE MC_Number = @MC_Number ORDER BY Sent DESC", new { MC_Number = mc_number }, nameof(emails));
                emailAttachments = DapperAccess.DAccess.getDataSimple<EmailAttachments, dynamic>("SELECT * FROM tblEmailAttachment WHERE MC_Number = @MC_Number ORDER BY EmailDate DESC", new { MC_Number = mc_number }, nameof(emails));
            }

            // With a live connection, the folder list is replaced by the server's folder names.
            folders = mailFolders.Select(a => a.Name.ToString()).ToList();

            result_.Attachments = emailAttachments;
            result_.Emails = emails_;
            result_.EmailFolderNames = folders;

            timingIssues += "\nEnd Get Attachments: " + DateTime.Now.ToString();

            return result_;
        }


        /// <summary>
        /// Fetches for the first company Gmail account that has credentials, running the work on a
        /// BackgroundWorker. Meanwhile this thread pumps Windows Forms messages with DoEvents until
        /// the worker finishes, so the interface keeps responding although the call blocks. The
        /// result stays in a local variable, and exceptions inside the worker are caught, so
        /// nothing reaches the caller.
        /// </summary>
        public static void UpdateEmails(bool GetAllEmails = false, int maxEmailCount = 1000)
        {
            EMAIL_RESULTS _RESULTS = new EMAIL_RESULTS();
            emailClass emailClass = Helper.carrier.Item4.companyEmailList.Where(a => !string.IsNullOrWhiteSpace(a.emailCredentials) && a.email.ToLower().Contains("@gmail.com")).FirstOrDefault();

            if (emailClass == null)
            {
                return;
            }

            string emailPasword = emailClass.emailCredentials;
            string emailAddress = emailClass.email;
            string mc_number = Helper.carrier.Item1;

            // Documents go to the local data path with its "Database/" part removed.
            string docDestination = DapperAccess.LocalDataPath.Replace("Database/", "");


            string emailFolderSought = "All Mail";

            BackgroundWorker processEmails = new BackgroundWorker();

            processEmails.DoWork += (s, ee) =>
            {
                try
                {
                    _RESULTS = collectedEmailsNew(emailAddress, emailPasword, emailFolderSought, maxEmailCount, mc_number, docDestination, false);
                }
                catch
                {

                }

                return;
            };
            processEmails.RunWorkerCompleted += (s, ee) =>
            {
                return;
            };

            processEmails.RunWorkerAsync();
            while (processEmails.IsBusy)
            {

                System.Windows.Forms.Application.DoEvents();
            }

            return;
        }


        /// <summary>
        /// Fetches for the given account. It awaits nothing, so it runs to completion on the
        /// calling thread before the task is returned. A null account, or any exception including
        /// one rethrown from the inner block, is reported through Error rather than thrown.
        /// </summary>
        public static async Task<EMAIL_RESULTS> UpdateEmails(emailClass EML_CREDS, bool GetAllEmails = false, int maxEmailCount = 1000, string emailFolderSought = "All Mail", string docDestination = "")
        {

            EMAIL_RESULTS _RESULTS = new EMAIL_RESULTS();
            if(EML_CREDS == null) {
                _RESULTS.Error = "No Or Invalid Email Credentials";
                return _RESULTS;
            }

            try
            {
                string emailPasword = EML_CREDS.emailCredentials;
                string emailAddress = EML_CREDS.email;
                string mc_number = Helper.carrier.Item1;

                if (string.IsNullOrWhiteSpace(docDestination))
                {
                    docDestination = DapperAccess.LocalDataPath.Replace("Database/", "");
                }

                if (!Directory.Exists(docDestination))
                {
                    Directory.CreateDirectory(docDestination);
                }

                try
                {
                    _RESULTS = collectedEmailsNew(emailAddress, emailPasword, emailFolderSought, maxEmailCount, mc_number, docDestination, false);
                }
                catch
                {
                    throw;
                }
            }
            catch(Exception ex)
            {
                _RESULTS.Error = "Invalid Email Credentials\n" + ex.Message;
            }
            return _RESULTS;
        }

        /// <summary>
        /// Starts one task per company account that has credentials, each reading up to 250
        /// messages, and returns without waiting for them. The results and errors of those tasks
        /// are not collected.
        /// </summary>
        public static async Task UpdateAllEmails()
        {
            foreach (emailClass emlCred in Helper.carrier.Item4.companyEmailList.Where(a => !string.IsNullOrWhiteSpace(a.emailCredentials)).ToList())
            {
                Task.Factory.StartNew(() =>
                {
                    UpdateEmails(emlCred, false, 250);
                });
            }
        }

    }
}
