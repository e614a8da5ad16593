/*
 * Connects to an IMAP server over SSL on port 993, using the host from the "gmailImapServer"
 * connection string. It opens the inbox, finds messages sent since a given date (optionally only
 * those from a given sender) and turns each one into a flat Emails record. GetEmails runs the
 * whole flow in one call: it checks the address, connects, authenticates, searches, fetches each
 * message and disconnects. A message that cannot be read is left out of the result instead of
 * stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;

namespace ELNEBEX.BusinessLogic.emails
{
    public class Emails
    {
        /// <summary>
        /// UniqueId.Id of the message in the inbox, as returned by the search in GetEmails.
        /// </summary>
        public long LongUID { get; set; }
        public string MessageID { get; set; }
        public string MessageID_Resent { get; set; }
        /// <summary>
        /// GetEmails fills DateOffset from the message's Date header; it leaves Date, Attachments
        /// and Seen at their defaults.
        /// </summary>
        public Nullable<DateTimeOffset> DateOffset { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// GetEmails fills From, To, CC and Bcc as ";"-joined entries, each in the form "Name  |
        /// address-as-text".
        /// </summary>
        public string From { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string Bcc { get; set; }
        public string Subject { get; set; }
        public string BodyText { get; set; }
        public string BodyHtml { get; set; }
        public int AttachmentCount { get; set; }
        public List<string> Attachments { get; set; }
        public bool Seen { get; set; }

        public class EmailInfoFromEmails
        {
            public string Name { get; set; }
            public string Email { get; set; }

            public string EmailKey { get { return (Name?.ToLower().Trim() ?? "") + "_" + Email.ToLower().Trim(); } }

        }


        /// <summary>
        /// Returns an empty list when the address fails IsValidEmail; otherwise it returns one
        /// record per message that could be fetched. EmailSender narrows the search only when it is
        /// not blank.
        /// </summary>
        public static IEnumerable<Emails> GetEmails(string email, string password, DateTime emailsSince, string EmailSender = "")
        {
            bool IsValidEmail(string emailToTest)
            {
                try
                {
                    var addr = new System.Net.Mail.MailAddress(emailToTest);
                    return addr.Address == emailToTest.Trim();
                }
                catch
                {
                    return false;
                }
            }


            List<Emails> output = new List<Emails>();

            if (IsValidEmail(email))
            {


                using (var client = new ImapClient())
                {
                    client.Connect(System.Configuration.ConfigurationManager.ConnectionStrings["gmailImapServer"].ConnectionString, 993, true);
                    client.Authenticate(email, password);

                    // The inbox is opened read-only, so this method changes nothing in the folder.
                    client.Inbox.Open(FolderAccess.ReadOnly);

                    IList<UniqueId> uids;
                    if (!String.IsNullOrWhiteSpace(EmailSender))
                    {
                        // SentSince matches on the message's Date header by day, and FromContains
                        // is a substring match on the From header, so both conditions must hold.
                        uids = client.Inbox.Search(SearchQuery.SentSince(emailsSince).And(SearchQuery.FromContains(EmailSender)));
                    }
                    else
                    {
                        uids = client.Inbox.Search(SearchQuery.SentSince(emailsSince));
                    }

                    foreach (UniqueId item in uids)
                    {
                        // Each message has its own handler, so a failure drops that message and
                        // the loop goes on to the next one.
                        try
                        {
                            MimeMessage message;
                            try
                            {
                                message = client.Inbox.GetMessage(item);
                            }
                            catch
                            {
                                // On a failed fetch it reconnects, re-authenticates, reopens the
                                // inbox and tries the same message once more. If that also throws,
                                // the outer catch drops the message.
                                client.Connect(System.Configuration.ConfigurationManager.ConnectionStrings["gmailImapServer"].ConnectionString, 993, true);
                                client.Authenticate(email, password);

                                client.Inbox.Open(FolderAccess.ReadOnly);
                                message = client.Inbox.GetMessage(item);
                            }

                            Console.WriteLine("Subject: " + message.Subject);

                            // When the message has no plain-text part, BodyText falls back to the
                            // string form of the top-level body entity.
                            output.Add(new Emails
                            {
                                LongUID = item.Id,
                                MessageID = message.MessageId,
                                MessageID_Resent = message.ResentMessageId,
                                DateOffset = message.Date,
                                From = string.Join(";", message.From.ToList().Select(a => a.Name + "  |  " + a.ToString())),
                                To = string.Join(";", message.To.ToList().Select(a => a.Name + "  |  " + a.ToString())),
                                CC = string.Join(";", message.Cc.ToList().Select(a => a.Name + "  |  " + a.ToString())),
                                Bcc = string.Join(";", message.Bcc.ToList().Select(a => a.Name + "  |  " + a.ToString())),
                                Subject = message.Subject,
                                BodyHtml = message.HtmlBody,
                                BodyText = message.TextBody != null ? message.TextBody : message.Body.ToString(),
                                AttachmentCount = message.Attachments.Count()
                            });
                        }
                        catch
                        {

                        }
                    }


                    // Passing true logs out cleanly before the connection closes.
                    client.Disconnect(true);
                }
            }

            return output;
        }
    
    }
}
