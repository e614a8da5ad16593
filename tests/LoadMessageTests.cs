/*
 * Tests load jobs that resolve stop codes or send mail, checking what they write to the database
 * and to the local mail folder. LogIn clears the company's Outbox folder, adds the driver-app base
 * link if it is missing, and then reuses LoadEditTests.LogIn. Outlook builds the folder paths from
 * the OutlookMailFolder setting and the company address. Sent polls the Outbox for the .eml file
 * with a given subject and parses it with MimeKit, and Send turns off the preview and sends the
 * message. Attachments are compared byte for byte, through Bytes, with the PDFs written
 * beforehand.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.UI;
using MimeKit;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Load jobs that look up or send something for a load, started from the main window's menu: Amazon stop codes resolved
    /// through the mileage service, a BOL asked of the driver, the load as the driver's web app shows it
    /// and the broker packet. E-mail goes through Outlook, here the stand-in's local mail folder (OutlookMailFolder).
    /// </summary>
    [Collection("program")]
    public class LoadMessageTests
    {
        /// <summary>
        /// The fixture shared by the "program" collection.
        /// </summary>
        readonly ProgramFixture app;
        public LoadMessageTests(ProgramFixture app) { this.app = app; }

        const string Mc = LoadEditTests.Mc;
        /// <summary>
        /// The base link: every stored loadURL must be this value followed by the row's webKey.
        /// </summary>
        const string DriverApp = "https://www.fleet-portal.example/webapp/autologin/elnebex_driver_login.php?WebKey=";

        static bool Until(Func<bool> condition) => ProgramFixture.Until(condition, 30);

        /// <summary>
        /// The carrier's Outlook account (a store folder of the mail folder, which stays beside the tests from run to run: its
        /// sent messages are cleared), the driver app's address, and the login.
        /// </summary>
        void LogIn()
        {
            // Deleting the Outbox leaves Sent with only the messages this test sends.
            if (Directory.Exists(Outlook("Outbox"))) Directory.Delete(Outlook("Outbox"), true);
            Directory.CreateDirectory(Outlook());
            // Guarded by NOT EXISTS, so at most one 'Auto' row for WebApp-Driver is ever added.
            ProgramFixture.Sql("INSERT INTO tblListItems (Category, Description, ListItem) SELECT 'WebApp-Driver', 'Auto', @u FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblListItems WHERE Category = 'WebApp-Driver' AND Description = 'Auto')", ("@u", DriverApp));
            LoadEditTests.LogIn(app);
        }

        /// <summary>
        /// The folder is the base directory, then the OutlookMailFolder setting, then the company
        /// address, then the subfolder.
        /// </summary>
        static string Outlook(string folder = "") =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["OutlookMailFolder"], LoadEditTests.CompanyEmail, folder);

        /// <summary>The message with this subject that Outlook sent, once it is there.</summary>
        static MimeMessage Sent(string subject)
        {
            MimeMessage sent = null;
            // Each poll parses every .eml file in the Outbox and takes the first one whose subject
            // matches exactly.
            Until(() => (sent = Directory.Exists(Outlook("Outbox")) ? Directory.GetFiles(Outlook("Outbox"), "*.eml").Select(f => MimeMessage.Load(f)).FirstOrDefault(m => m.Subject == subject) : null) != null);
            // Until's result is ignored, so a message that never arrives fails here as a null.
            Assert.NotNull(sent);
            return sent;
        }

        /// <summary>Sends the e-mail the job prepared, straight from Outlook (not shown first).</summary>
        void Send(Form email)
        {
            // Unchecking the preview box makes the send go straight out, without another window to
            // wait for.
            app.OnUi(() => app.Field<CheckBox>(email, "cbxSendEmailViewMessageBefore").Checked = false);
            app.Click(email, "btnSendEmailSendEmail");
        }

        /// <summary>
        /// Writes a PDF containing the text at the path and returns its bytes, which the test later
        /// compares with an attachment.
        /// </summary>
        static byte[] Pdf(string path, string text) => File.ReadAllBytes(ProgramFixture.Pdf(path, text));

        static byte[] Bytes(MimePart part)
        {
            // DecodeTo removes the transfer encoding, so the result is the raw file content,
            // comparable with the bytes written to disk.
            using (var ms = new MemoryStream()) { part.Content.DecodeTo(ms); return ms.ToArray(); }
        }

        [Fact]
        public void A_zip_entered_for_an_unknown_Amazon_stop_code_saves_the_code_and_rewrites_the_loads_stop()
        {
            LogIn();
            // Deletes the code, so the job treats it as unknown and lists it.
            ProgramFixture.Sql("DELETE FROM tblBrokerCodes WHERE Code = 'T2DFW13'");
            LoadEditTests.Load("T2Z13", "AMAZON");
            // Puts the bare code in place of the load's first stop.
            ProgramFixture.Sql("UPDATE tblLoads1 SET Stop1 = 'T2DFW13' WHERE LoadNumber = 'T2Z13'");
            app.Click(app.Main, "updateAmazonLoadStopCodesToolStripMenuItem");
            var form = app.Window<frmAmazonCodes>();
            var grid = app.Field<DataGridView>(form, "dataGridView14");
            // Returns null when the grid has no DataTable source or does not list the code.
            DataRow Code() => (grid.DataSource as DataTable)?.Rows.Cast<DataRow>().FirstOrDefault(r => r["Code"].ToString() == "T2DFW13");
            Assert.True(Until(() => app.OnUi(() => Code() != null)), "the code is not listed");
            Assert.Equal("T2Z13", app.OnUi(() => Code()["LoadNumber"]));

            // The zip is typed into the listed row before the update is started.
            app.OnUi(() => Code()["AddressOrZip"] = "75201");
            app.Click(form, "btnUpdateAmazonCodesNow");

            DataTable code = null;
            Assert.True(Until(() => (code = ProgramFixture.Rows("SELECT BrokerName, City, State, Zip FROM tblBrokerCodes WHERE Code = 'T2DFW13'")).Rows.Count > 0), "the code is not saved");
            // ItemArray follows the SELECT order, so the saved code carries the load's broker and
            // the city, state and zip that 75201 resolved to.
            Assert.Equal(new object[] { "AMAZON", "DALLAS", "TX", "75201" }, code.Rows[0].ItemArray);
            // Stop1 is rewritten into the same address format as the template's Stop2, which stays
            // unchanged.
            Assert.True(Until(() => LoadEditTests.Row("T2Z13")["Stop1"].ToString() == "*, DALLAS, TX 75201, USA"), "the stop is not rewritten");
            Assert.Equal("*, CHICAGO, IL 60606, USA", LoadEditTests.Row("T2Z13")["Stop2"]);
            // Once resolved, the code drops out of the grid.
            Assert.True(Until(() => app.OnUi(() => Code() == null)), "the resolved code is still listed");
            app.CloseForms();
        }

        [Fact]
        public void Request_BOL_e_mails_the_driver_the_rate_con_and_a_link_of_the_driver_app_for_the_load()
        {
            LogIn();
            LoadEditTests.Load("T2B23");
            // Clears earlier links and documents for T2B23, so exactly one link row and one
            // attachment can be expected.
            ProgramFixture.Sql("DELETE FROM tblEmailAppDataLink WHERE load_number = 'T2B23'");
            ProgramFixture.Sql("DELETE FROM tblTestDocs WHERE LoadNumber = 'T2B23'");
            // The rate confirmation is written under doc_Destination in folder 1001, and its bytes
            // are kept for the attachment check.
            byte[] rateCon = Pdf(Helper.doc_Destination + "/1001/T2B23 RateCon.pdf", "Rate confirmation T2B23");
            ProgramFixture.Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Date, LoadNumber, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES ('T2B23 RateCon.pdf', CURDATE(), 'T2B23', '1001', @mc, 'Confirmation', NOW())", ("@mc", Mc));
            Helper.get_loads();
            LoadEditTests.Open(app, "T2B23");
            app.Click(app.Main, "requestBOLFromDriverToolStripMenuItem");
            Send(app.Window<frmEmail>());

            var sent = Sent("Load# T2B23 BOL");
            var link = ProgramFixture.Rows("SELECT * FROM tblEmailAppDataLink WHERE mc_number = @mc AND load_number = 'T2B23'", ("@mc", Mc));
            // Requesting a BOL stores exactly one link row for the load, made for its driver T2D1.
            Assert.Equal(1, link.Rows.Count);
            Assert.Equal("T2D1", link.Rows[0]["driverNumber"]);
            // The webKey starts with "elnebex", and loadURL is the base link plus that key.
            Assert.StartsWith("elnebex", link.Rows[0]["webKey"].ToString());
            Assert.Equal(DriverApp + link.Rows[0]["webKey"], link.Rows[0]["loadURL"]);
            Assert.Equal(new[] { "t2d1@t2freight.test" }, sent.To.Mailboxes.Select(m => m.Address));
            Assert.Equal(LoadEditTests.CompanyEmail, sent.From.Mailboxes.Single().Address);
            // The HTML body links to the stored loadURL inside a single-quoted href.
            Assert.Contains("href='" + link.Rows[0]["loadURL"] + "'", sent.HtmlBody);
            // The rate confirmation must be the only attachment, with the same name and bytes.
            var attachment = sent.Attachments.OfType<MimePart>().Single();
            Assert.Equal("T2B23 RateCon.pdf", attachment.FileName);
            Assert.Equal(rateCon, Bytes(attachment));
            app.CloseForms();
        }

        [Fact]
        public void View_load_on_driver_app_keeps_the_loads_link_and_offers_it_to_the_driver()
        {
            LogIn();
            LoadEditTests.Load("T2V24");
            ProgramFixture.Sql("DELETE FROM tblEmailAppDataLink WHERE load_number = 'T2V24'");
            Helper.get_loads();
            LoadEditTests.Open(app, "T2V24");
            app.Click(app.Main, "viewLoadOnDriverAppToolStripMenuItem");
            var email = app.Window<frmEmail>();

            // The link row already exists once the e-mail form is open, before anything is sent.
            var link = ProgramFixture.Rows("SELECT * FROM tblEmailAppDataLink WHERE mc_number = @mc AND load_number = 'T2V24'", ("@mc", Mc));
            Assert.Equal(1, link.Rows.Count);
            Assert.Equal("t2d1@t2freight.test", link.Rows[0]["driverEmail"]);
            Assert.Equal(DriverApp + link.Rows[0]["webKey"], link.Rows[0]["loadURL"]);
            Assert.Equal("t2d1@t2freight.test", app.OnUi(() => app.Field<RichTextBox>(email, "rtxtSendEmailTo").Text));
            // The subject is today's date in MM/dd/yyyy format, the broker, the load number and
            // both stops without their leading "*, ".
            Assert.Equal($"{DateTime.Today:MM/dd/yyyy} {LoadEditTests.Broker} Load Number T2V24 from DALLAS, TX 75201, USA to CHICAGO, IL 60606, USA",
                app.OnUi(() => app.Field<RichTextBox>(email, "rtxtSendEmailSubject").Text));
            Assert.Contains(link.Rows[0]["loadURL"].ToString(), app.OnUi(() => app.Field<RichTextBox>(email, "rtxtSendEmailMessage").Text));
            app.CloseForms();
        }

        [Fact]
        public void The_broker_packet_is_e_mailed_with_the_authority_letter_W9_and_insurance_certificate()
        {
            LogIn();
            // Removes the carrier's documents in dept 1018, so only the three inserted below make
            // up the packet.
            ProgramFixture.Sql("DELETE FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept = '1018'", ("@mc", Mc));
            // named as the packet's upload names them: <ticks>-<Title_With_Underscores>.pdf
            var docs = new[] { ("Authority Letter", "T2-Authority_Letter.pdf"), ("Form W-9", "T2-Form_W-9.pdf"), ("Insurance Certificate", "T2-Insurance_Certificate.pdf") }
                .ToDictionary(d => d.Item2, d =>
                {
                    ProgramFixture.Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Date, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES (@n, CURDATE(), '1018', @mc, @t, NOW())", ("@n", d.Item2), ("@mc", Mc), ("@t", d.Item1));
                    // Writes each PDF under doc_Destination/1018, so the dictionary maps each
                    // stored file name to its expected bytes.
                    return Pdf(Helper.doc_Destination + "/1018/" + d.Item2, d.Item1);
                });
            app.Click(app.Main, "sendBrokerPacketDocumentsToolStripMenuItem");
            var email = app.Window<frmEmail>();
            // The recipient is typed in, and the assert below expects it as the only To address.
            app.OnUi(() => app.Field<RichTextBox>(email, "rtxtSendEmailTo").Text = "setup@newbroker.test");
            Send(email);

            var sent = Sent("T2 Freight Co - Broker Packet - MC# " + Mc);
            Assert.Equal(new[] { "setup@newbroker.test" }, sent.To.Mailboxes.Select(m => m.Address));
            var attached = sent.Attachments.OfType<MimePart>().ToDictionary(a => a.FileName, Bytes);
            // The attachment names must be exactly the three file names, compared in sorted order.
            Assert.Equal(docs.Keys.OrderBy(k => k), attached.Keys.OrderBy(k => k));
            // Each attachment's content must equal the bytes written for that name.
            Assert.All(docs, d => Assert.Equal(d.Value, attached[d.Key]));
            app.CloseForms();
        }
    }
}
