// Stand-in for Microsoft.Office.Interop.Outlook (COM automation of Outlook; there is no Outlook here).
// A local mail folder, named by the OutlookMailFolder setting in App.config, plays the part of Outlook's profile:
// each of its sub-folders is a mail store (and its account), named by its e-mail address, with one folder of .eml
// messages per Outlook folder (Inbox, Sent Items, Outbox, Drafts). Send() saves the message with its attachments
// into the account's Outbox; Display() saves it into Drafts, as there is no window to show it in. The folders the
// code reads list the messages saved there. Nothing is delivered or fetched.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MimeKit;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem }
    public enum OlMailRecipientType { olTo = 1, olCC = 2, olBCC = 3 }
    public enum OlDefaultFolders { olFolderInbox, olFolderSentMail }

    public class Application
    {
        internal readonly string Root;

        public Application()
        {
            string root = ConfigurationManager.AppSettings["OutlookMailFolder"];
            if (!string.IsNullOrWhiteSpace(root)) Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
        }

        public _NameSpace Session => new _NameSpace(this);

        public _NameSpace GetNamespace(string type) => Session;

        public MailItem CreateItem(OlItemType itemType) => new MailItem(this);

        /// <summary>The store folders, one per e-mail address.</summary>
        internal IEnumerable<string> StoreNames =>
            Root != null && Directory.Exists(Root) ? Directory.GetDirectories(Root).Select(Path.GetFileName).OrderBy(n => n) : Enumerable.Empty<string>();
    }

    public class _NameSpace
    {
        private readonly Application app;
        internal _NameSpace(Application app) { this.app = app; }

        public Stores Stores => new Stores(app.StoreNames.Select(n => new Store(Path.Combine(app.Root, n))));

        public Accounts Accounts => new Accounts(app.StoreNames.Select(n => new Account { DisplayName = n }));

        /// <summary>There is no server to send to or receive from; the folders already hold what there is.</summary>
        public void SendAndReceive(bool showProgressDialog) { }
    }

    public class Stores : List<Store> { internal Stores(IEnumerable<Store> s) : base(s) { } }

    public class Accounts : List<Account> { internal Accounts(IEnumerable<Account> a) : base(a) { } }

    public class Account
    {
        public string DisplayName { get; internal set; }
    }

    public class Store
    {
        private readonly string dir;
        internal Store(string dir) { this.dir = dir; }

        public string DisplayName => Path.GetFileName(dir);

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder) =>
            new MAPIFolder(Path.Combine(dir, folder == OlDefaultFolders.olFolderInbox ? "Inbox" : "Sent Items"));
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string dir) { Items = new Items(dir); }
        public Items Items { get; }
    }

    /// <summary>The folder's .eml messages, oldest first, numbered from 1 as in Outlook.</summary>
    public class Items
    {
        private readonly string[] files;
        private readonly Dictionary<int, MailItem> loaded = new Dictionary<int, MailItem>();

        internal Items(string dir)
        {
            files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml").OrderBy(File.GetLastWriteTime).ToArray() : new string[0];
        }

        public int Count => files.Length;

        public MailItem this[int index]
        {
            get
            {
                if (index < 1 || index > files.Length) throw new IndexOutOfRangeException("Array index out of bounds.");
                if (!loaded.TryGetValue(index, out var item)) loaded[index] = item = new MailItem(MimeMessage.Load(files[index - 1]));
                return item;
            }
        }
    }

    public class MailItem
    {
        private readonly Application app;
        private string body;

        internal MailItem(Application app) { this.app = app; }

        internal MailItem(MimeMessage m)
        {
            Subject = m.Subject ?? "";
            body = m.TextBody;
            HTMLBody = m.HtmlBody ?? "";
            var from = m.From.Mailboxes.FirstOrDefault();
            SenderEmailAddress = from?.Address ?? "";
            SenderName = from?.Name ?? SenderEmailAddress;
            To = string.Join("; ", m.To.Mailboxes.Select(a => a.Address));
            ReceivedTime = SentOn = m.Date.LocalDateTime;
            foreach (var part in m.Attachments.OfType<MimePart>()) Attachments.Add(part);
        }

        public string Subject { get; set; } = "";
        public string HTMLBody { get; set; } = "";
        /// <summary>Outlook keeps a plain-text form of an HTML body; so does this.</summary>
        public string Body { get => body ?? HtmlText(HTMLBody); set => body = value; }
        /// <summary>No rich-text form is kept.</summary>
        public byte[] RTFBody => new byte[0];
        public string SenderEmailAddress { get; } = "";
        public string SenderName { get; } = "";
        public string To { get; } = "";
        public DateTime ReceivedTime { get; }
        public DateTime SentOn { get; }
        public Attachments Attachments { get; } = new Attachments();
        public Recipients Recipients { get; } = new Recipients();
        public Account SendUsingAccount { get; set; }

        public void Send() => Save("Outbox");

        public void Display(object modal = null) => Save("Drafts");

        /// <summary>Writes the message as .eml into the sending account's folder (the first account when none is set).</summary>
        private void Save(string folder)
        {
            string account = SendUsingAccount?.DisplayName ?? app?.StoreNames.FirstOrDefault();
            if (account == null) throw new InvalidOperationException("Outlook has no mail account: no store folder under the OutlookMailFolder setting.");
            var m = new MimeMessage { Subject = Subject, Date = DateTimeOffset.Now };
            m.From.Add(MailboxAddress.Parse(account));
            foreach (var r in Recipients)
            {
                var list = r.Type == (int)OlMailRecipientType.olCC ? m.Cc : r.Type == (int)OlMailRecipientType.olBCC ? m.Bcc : m.To;
                list.AddRange(InternetAddressList.Parse(r.Name.Replace(';', ',')));
            }
            var builder = new BodyBuilder { TextBody = Body };
            if (!string.IsNullOrEmpty(HTMLBody)) builder.HtmlBody = HTMLBody;
            foreach (var a in Attachments) builder.Attachments.Add(a.FileName, a.Bytes());
            m.Body = builder.ToMessageBody();
            string dir = Path.Combine(app.Root, account, folder);
            Directory.CreateDirectory(dir);
            m.WriteTo(Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml"));
        }

        private static string HtmlText(string html)
        {
            string s = Regex.Replace(html ?? "", @"<(script|style)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</p\s*>|</div\s*>|</tr\s*>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
        }
    }

    /// <summary>Attachments, numbered from 1 as in Outlook.</summary>
    public class Attachments : IEnumerable<Attachment>
    {
        private readonly List<Attachment> list = new List<Attachment>();

        public int Count => list.Count;

        public Attachment this[int index] => list[index - 1];

        public Attachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            string path = source.ToString();
            if (!File.Exists(path)) throw new FileNotFoundException("Cannot find this file. Verify the path and file name are correct.", path);
            var a = new Attachment { FileName = Path.GetFileName(path), path = path };
            list.Add(a);
            return a;
        }

        internal void Add(MimePart part) => list.Add(new Attachment { FileName = part.FileName, part = part });

        public IEnumerator<Attachment> GetEnumerator() => list.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class Attachment
    {
        internal string path;
        internal MimePart part;

        public string FileName { get; internal set; }

        internal byte[] Bytes()
        {
            if (path != null) return File.ReadAllBytes(path);
            using (var ms = new MemoryStream()) { part.Content.DecodeTo(ms); return ms.ToArray(); }
        }

        public void SaveAsFile(string path) => File.WriteAllBytes(path, Bytes());
    }

    public class Recipients : List<Recipient>
    {
        public Recipient Add(string name)
        {
            var r = new Recipient { Name = name };
            base.Add(r);
            return r;
        }
    }

    public class Recipient
    {
        public string Name { get; internal set; }
        public int Type { get; set; } = (int)OlMailRecipientType.olTo;

        /// <summary>True when the name reads as one or more e-mail addresses.</summary>
        public bool Resolve() => InternetAddressList.TryParse(Name.Replace(';', ','), out var list) && list.Mailboxes.Any();
    }
}
