/*
 * Checks the program's mail and text features end to end against local servers: an IMAP/SMTP
 * mailbox and a text service that stores each request it receives as a JSON file. Each test uses
 * its own carrier and a subject or body with a random suffix, so results are matched to the
 * current run only. Messages go into the mailbox over SMTP and are found again over IMAP by
 * InMailbox. GmailAccount has to run before the sync and send tests, because it saves the account
 * and reloads the carrier. Text and call results are read back from the stub's files on disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.emails;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// The company mailboxes (IMAP and SMTP on this machine, servers.sh: account elnebex/elnebex) and text messages
    /// (the Twilio replacement, stubs/twilio-server).
    /// </summary>
    [Collection("program")]
    public class MailTests
    {
        readonly ProgramFixture app;
        public MailTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// The account given to the carrier; the first test's message is addressed to it and the
        /// second test's message is sent from it.
        /// </summary>
        const string Gmail = "elnebex@gmail.com";
        /// <summary>A carrier of these tests' own, so that its mail and texts reach no other test's screens.</summary>
        const string Mc = "700640";

        /// <summary>The carrier's Gmail account as the Email Setup screen saves it, and the carrier read again as it then does.</summary>
        void GmailAccount()
        {
            app.LogIn(Mc);
            // Inserts the account once per carrier. Its credential matches the local mailbox
            // login, and its ports are 993 for incoming and 587 for outgoing mail.
            ProgramFixture.Sql("INSERT INTO tblThisCoEmail (MC_Number, email, emailDomain, emailCredentials, emailIncomingSMTP, emailOutgoingSMTP, emailIncomingPort, emailOutgoingPort) SELECT @mc, @e, 'gmail.com', 'elnebex', 'imap.gmail.com', 'smtp.gmail.com', '993', '587' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblThisCoEmail WHERE MC_Number = @mc AND email = @e)",
                ("@mc", Mc), ("@e", Gmail));
            // The carrier is read again so the account saved above is part of the loaded carrier;
            // the 0 is a throwaway result.
            app.OnUi(() => { Helper.get_carrier(Mc); return 0; });
        }

        /// <summary>The message with this subject in the mailbox, once it is there.</summary>
        static MimeMessage InMailbox(string subject)
        {
            MimeMessage found = null;
            ProgramFixture.Until(() =>
            {
                // A fresh connection on every poll sees messages that arrived since the previous
                // attempt.
                using (var imap = new ImapClient())
                {
                    imap.Connect("localhost", 993, true);
                    imap.Authenticate("elnebex", "elnebex");
                    // Opening read-only leaves the message's flags as they are.
                    imap.Inbox.Open(FolderAccess.ReadOnly);
                    var ids = imap.Inbox.Search(SearchQuery.SubjectContains(subject));
                    // Takes the first match; the random subject suffix makes more than one
                    // unlikely. If nothing arrives within the limit the result stays null, and the
                    // callers assert on that.
                    found = ids.Count > 0 ? imap.Inbox.GetMessage(ids[0]) : null;
                }
                return found != null;
            }, 30);
            return found;
        }

        [Fact]
        public void A_message_with_a_PDF_in_the_mailbox_is_synced_into_the_email_tables_by_the_hourly_sync()
        {
            app.CloseForms();
            GmailAccount();
            // The eight-hex-digit suffix keeps messages from earlier runs from matching.
            string subject = "ML64 rate con " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var message = new MimeMessage();
            message.From.Add(MailboxAddress.Parse("dispatch@ml64.example"));
            message.To.Add(MailboxAddress.Parse(Gmail));
            message.Subject = subject;
            var body = new BodyBuilder { TextBody = "Rate confirmation attached." };
            // The attachment is only a PDF header and end marker, just enough for the StartsWith
            // check on the stored file.
            body.Attachments.Add("ML64 load.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n"), new ContentType("application", "pdf"));
            message.Body = body.ToMessageBody();
            using (var smtp = new MailKit.Net.Smtp.SmtpClient())
            {
                // Port 25 is upgraded with STARTTLS before sending.
                smtp.Connect("localhost", 25, MailKit.Security.SecureSocketOptions.StartTls);
                smtp.Send(message);
            }
            // Confirming delivery first means a later failure points at the sync, not at the mail
            // server.
            Assert.NotNull(InMailbox(subject));

            // The sync runs on its own task without being awaited; the poll below waits up to 90
            // for its rows to appear.
            System.Threading.Tasks.Task.Factory.StartNew(() => EmailData.UpdateAllEmails());

            // One parameter tuple is shared by the queries that follow.
            var mc = ("@mc", (object)Mc);
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblEmailAttachment WHERE MC_Number = @mc AND EmailSubject = @s", mc, ("@s", subject)).Rows.Count > 0, 90), "not synced");
            var email = ProgramFixture.Rows("SELECT Sender, Receivers, Attachment_ FROM tblEmail WHERE MC_Number = @mc AND Subject = @s", mc, ("@s", subject)).Rows[0];
            Assert.Equal("dispatch@ml64.example", email["Sender"]);
            Assert.Contains(Gmail, email["Receivers"].ToString());
            Assert.Equal("ML64 load.pdf", email["Attachment_"]);
            var attachment = ProgramFixture.Rows("SELECT EmailFrom, EmailFilename, EmailAttachPath FROM tblEmailAttachment WHERE MC_Number = @mc AND EmailSubject = @s", mc, ("@s", subject)).Rows[0];
            Assert.Equal("dispatch@ml64.example", attachment["EmailFrom"]);
            Assert.Equal("ML64 load.pdf", attachment["EmailFilename"]);
            // The stored path is read from disk, so the sync must have written the attachment's
            // bytes there.
            Assert.StartsWith("%PDF", File.ReadAllText(attachment["EmailAttachPath"].ToString()));
        }

        [Fact]
        public void A_message_sent_from_the_Gmail_account_reaches_the_mailbox_with_its_recipients_and_subject()
        {
            app.CloseForms();
            GmailAccount();
            // A plain insert, unlike the guarded inserts elsewhere.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, CellPhone) VALUES (@mc, 'ML62', 'Al Ray', '972-555-0162')", ("@mc", Mc));
            // Drivers are reloaded so ML62 appears in the form's recipient list.
            app.OnUi(() => { Helper.get_drivers(); return 0; });
            string subject = "ML62 load update " + Guid.NewGuid().ToString("N").Substring(0, 8);
            app.Click(app.Main, "sendEmailToolStripMenuItem");
            var form = app.Window("frmEmail");
            var tabs = app.Field<TabControl>(form, "tabControl3");

            // the Send Text tab stays chosen while the focus rests on the tab strip, as after a click on its header
            app.OnUi(() => { tabs.SelectedTab = app.Field<TabPage>(form, "tpgSendText"); return tabs.Focus(); });
            System.Threading.Thread.Sleep(500);
            Assert.Equal("tpgSendText", app.OnUi(() => tabs.SelectedTab.Name));

            // the driver's text gateway, set up on the Send Text tab from the shipped providers
            app.OnUi(() =>
            {
                tabs.SelectedTab = app.Field<TabPage>(form, "tpgSendText");
                var to = app.Field<ComboBox>(form, "cmbSendTextTo");
                to.Focus();
                // Single needs exactly one item containing the driver number with two spaces on
                // each side, and throws on none or more than one.
                to.SelectedItem = to.Items.Cast<string>().Single(i => i.Contains("  ML62  "));
                app.Field<ComboBox>(form, "cmbSendTextSelectProvider").SelectedItem = "Verizon";
                return 0;
            });
            app.Click(form, "btnSendTextSaveProvider");
            Func<object> provider = () => ProgramFixture.Rows("SELECT CellPhoneProvider FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'ML62'", ("@mc", Mc)).Rows[0][0];
            // The column reads as DBNull until the provider is saved, and DBNull is not a string,
            // so this waits for the save.
            ProgramFixture.Until(() => provider() is string, 30);
            // The gateway is the cell number without its dashes, 972-555-0162 becoming 9725550162,
            // followed by the chosen provider's domain.
            Assert.Equal("9725550162@vtext.com", provider());

            app.OnUi(() =>
            {
                tabs.SelectedTab = app.Field<TabPage>(form, "tpgSendEmail");
                app.Field<ComboBox>(form, "cmbSendEmailFrom").Text = Gmail;
                // Two comma-separated recipients must arrive as two To addresses, in this order.
                app.Field<RichTextBox>(form, "rtxtSendEmailTo").Text = "broker62@example.test,dispatch62@example.org";
                app.Field<RichTextBox>(form, "rtxtSendEmailSubject").Text = subject;
                app.Field<RichTextBox>(form, "rtxtSendEmailMessage").Text = "The truck is loaded.";
                return 0;
            });
            app.Click(form, "btnSendEmailSendEmail");

            var sent = InMailbox(subject);
            Assert.NotNull(sent);
            Assert.Equal(Gmail, sent.From.Mailboxes.Single().Address);
            Assert.Equal(new[] { "broker62@example.test", "dispatch62@example.org" }, sent.To.Mailboxes.Select(m => m.Address));
            // The message text is looked for in the HTML body.
            Assert.Contains("The truck is loaded.", sent.HtmlBody);
            // after a Gmail send the form says so and closes itself
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => form.IsDisposed || !form.Visible), 30), "the form stays open");
        }

        [Fact]
        public void A_text_to_a_driver_is_kept_by_the_text_service_with_the_drivers_number_and_the_body()
        {
            app.CloseForms();
            app.LogIn(Mc);
            // Sets the carrier's sending number, which must come back as the From of the text.
            ProgramFixture.Sql("UPDATE tblAuthorizedMC SET twilio_phones = '214-555-0199' WHERE MC_Number = @mc", ("@mc", Mc));
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, CellPhone) VALUES (@mc, 'ML63', 'Mo Lane', '972-555-0163')", ("@mc", Mc));
            // The carrier and master tables are reloaded so the new number and the driver ML63 are
            // in memory before the form opens.
            app.OnUi(() => { Helper.get_carrier(Mc); Helper.get_all_master_tables_updated(); return 0; });
            string body = "ML63 please call dispatch " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // as the factoring screen's Send Text Message opens it
            app.OnUi(() => { UI.frmTextMessages.textMsg = new emailsSent { subject = "Load Number: ML63" }; new UI.frmTextMessages().Show(); return 0; });
            var form = app.Window("frmTextMessages");
            app.OnUi(() =>
            {
                var to = app.Field<ComboBox>(form, "cmbTextMessagesTo");
                // The recipient is chosen by setting Text to the matching item's string, not
                // through SelectedItem.
                to.Text = to.Items.Cast<object>().Single(i => i.ToString().Contains("ML63")).ToString();
                app.Field<RichTextBox>(form, "richTextBoxTextMessagesMessage").Text = body;
                return 0;
            });
            app.Click(form, "btnTextMessagesSend");

            // Without ELNEBEX_SERVER_DATA, the stub's default data folder is used.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("ELNEBEX_SERVER_DATA") ?? "/var/tmp/elnebex-servers", "twilio", "Messages");
            JObject kept = null;
            // Every stored request is parsed, and the one whose Body contains this run's text is
            // kept. The ?? "" handles requests with no Body.
            Assert.True(ProgramFixture.Until(() => Directory.Exists(folder) && (kept = Directory.GetFiles(folder).Select(f => JObject.Parse(File.ReadAllText(f)))
                .FirstOrDefault(j => ((string)j["request"]["Body"] ?? "").Contains(body))) != null, 30), "no text kept");
            // Numbers are sent with +1 and without dashes, 972-555-0163 becoming +19725550163.
            Assert.Equal("+19725550163", (string)kept["request"]["To"]);
            Assert.Equal("+12145550199", (string)kept["request"]["From"]);
            // The subject, three spaces and then the typed message.
            Assert.StartsWith("Load Number: ML63   " + body, (string)kept["request"]["Body"]);

            // a voice call to the same driver: "Message Sent." shows for three seconds while the window goes on working
            var notice = app.Field<Label>(form, "lblTextMessagesNotice");
            // Waiting for the text's notice to clear and Send to be enabled again ensures the next
            // "Message Sent." comes from the call.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => notice.Text == "" && app.Field<Button>(form, "btnTextMessagesSend").Enabled), 30), "the text's notice stays");
            app.Click(form, "btnTextMessagesCall");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => notice.Text == "Message Sent."), 10), "the call's notice is not shown");
            // Calls are stored in a Calls folder next to Messages.
            string calls = Path.Combine(Path.GetDirectoryName(folder), "Calls");
            Assert.True(ProgramFixture.Until(() => Directory.Exists(calls) && Directory.GetFiles(calls).Any(f => File.ReadAllText(f).Contains("+19725550163")), 30), "no call kept");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => notice.Text == ""), 10), "the call's notice stays");
            // Closes the text window so it is not left open for the next test.
            app.CloseForms();
        }
    }
}
