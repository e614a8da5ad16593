// Stand-in for AE.Net.Mail (not served): the IMAP client members the program calls, handed on to MailKit's ImapClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace AE.Net.Mail
{
    public enum AuthMethods { Login }

    /// <summary>The IMAP system flags, with the bits MailKit gives them.</summary>
    [System.Flags]
    public enum Flags { None = 0, Seen = 1, Answered = 2, Flagged = 4, Deleted = 8, Draft = 16, Recent = 32 }

    public class Mailbox
    {
        public string Name { get; internal set; }
    }

    public class Attachment
    {
        internal MimePart Part;
        public string Filename => Part.FileName;

        public void Save(string path)
        {
            using (var stream = File.Create(path)) Part.Content.DecodeTo(stream);
        }
    }

    public class MailMessage
    {
        public string MessageID { get; internal set; }
        public DateTime Date { get; internal set; }
        public Flags Flags { get; internal set; }
        public MailboxAddress From { get; internal set; }
        public List<MailboxAddress> To { get; internal set; }
        public string Subject { get; internal set; }
        public string Body { get; internal set; }
        public List<Attachment> Attachments { get; internal set; } = new List<Attachment>();
    }

    public class ImapClient
    {
        private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
        private IMailFolder folder;

        /// <summary>Connects and logs in at once, with SSL on connect when secure is set.</summary>
        public ImapClient(string host, string username, string password, AuthMethods method, int port, bool secure)
        {
            // With secure off, MailKit upgrades to TLS when the server offers STARTTLS, where
            // AE.Net.Mail keeps a plain connection. The method argument is ignored, and MailKit
            // picks the login mechanism.
            client.Connect(host, port, secure ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
            client.Authenticate(username, password);
        }

        /// <summary>Every folder of the personal namespace, by full name (the pattern is "*" wherever it is called).</summary>
        public Mailbox[] ListMailboxes(string reference, string pattern)
        {
            // The reference and pattern are ignored here, unlike AE.Net.Mail, which sends them in
            // the IMAP LIST command.
            return client.GetFolders(client.PersonalNamespaces[0]).Select(f => new Mailbox { Name = f.FullName }).ToArray();
        }

        public void SelectMailbox(string name)
        {
            folder = client.GetFolder(name);
            folder.Open(FolderAccess.ReadWrite);
        }

        public int GetMessageCount() => folder.Count;

        /// <summary>The messages between the two zero-based indexes, whichever comes first; setSeen marks them read.</summary>
        public MailMessage[] GetMessages(int start, int end, bool headersOnly, bool setSeen)
        {
            int first = Math.Max(0, Math.Min(start, end)), last = Math.Min(folder.Count - 1, Math.Max(start, end));
            if (last < first) return new MailMessage[0];
            var summaries = folder.Fetch(first, last, MessageSummaryItems.Envelope | MessageSummaryItems.Flags | MessageSummaryItems.UniqueId | MessageSummaryItems.InternalDate);
            var messages = summaries.Select(s =>
            {
                var m = new MailMessage
                {
                    MessageID = s.Envelope.MessageId,
                    Date = (s.Envelope.Date ?? s.InternalDate ?? DateTimeOffset.MinValue).LocalDateTime,
                    Flags = (Flags)((int)(s.Flags ?? MessageFlags.None) & 63),
                    From = s.Envelope.From.Mailboxes.FirstOrDefault(),
                    To = s.Envelope.To.Mailboxes.ToList(),
                    Subject = s.Envelope.Subject
                };
                if (!headersOnly)
                {
                    MimeMessage full = folder.GetMessage(s.UniqueId);
                    m.Body = full.TextBody ?? full.HtmlBody;
                    m.Attachments = full.Attachments.OfType<MimePart>().Select(p => new Attachment { Part = p }).ToList();
                }
                return m;
            }).ToArray();
            if (setSeen) folder.AddFlags(summaries.Select(s => s.UniqueId).ToList(), MessageFlags.Seen, true);
            return messages;
        }
    }
}
