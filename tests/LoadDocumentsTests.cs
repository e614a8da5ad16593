/*
 * Tests a load's documents by driving the running program through the shared ProgramFixture. Each
 * test logs in through LoadsTests and sets up loads, along with PDFs in fresh temp folders. It
 * then raises drag-drop events or clicks controls and polls for the outcome: document rows in
 * tblTestDocs, entries in the carrier's blob listing, or files on disk. Pdf and Doc build the
 * inputs, and Blobs and Docs read the stored results back, all keyed on the one carrier number MC
 * and department 1001.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.Files;
using iTextSharp.text.pdf;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// A load's documents: attaching PDFs, viewing, e-mailing and deleting them, and the split/combine
    /// panel.
    /// </summary>
    [Collection("program")]
    public class LoadDocumentsTests
    {
        /// <summary>
        /// Program fixture shared by every class in the "program" collection and injected by xUnit;
        /// tests in one collection do not run in parallel, so they take turns driving the same
        /// program.
        /// </summary>
        readonly ProgramFixture app;
        public LoadDocumentsTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// Carrier number shared with LoadsTests; every query, upload and blob filter in this class
        /// is keyed on it.
        /// </summary>
        const string MC = LoadsTests.MC;

        /// <summary>
        /// Each PDF goes into its own new GUID-named temp folder, so two calls with the same name
        /// never collide; page i carries the text "&lt;name&gt; page &lt;i&gt;", e.g.
        /// Pdf("two.pdf", 2) writes pages "two.pdf page 1" and "two.pdf page 2".
        /// </summary>
        static string Pdf(string name, int pages) => ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N"), name),
            Enumerable.Range(1, pages).Select(i => name + " page " + i).ToArray());

        /// <summary>
        /// Blobs passes a null name here just to get the carrier's listing; the other callers name
        /// one stored file.
        /// </summary>
        static Files.file_info Doc(string name) => new Files.file_info { doc_Name = name, doc_Dept = "1001", doc_MC = MC };

        /// <summary>The carrier's document blobs stored for a load.</summary>
        static string[] Blobs(string load) =>
            Files.ListFiles(Doc(null), Files.carrierFileServer).Where(f => f.Contains(MC + "-1001-") && f.Contains("-" + load + "-")).ToArray();

        /// <summary>
        /// Document rows of one load for the test carrier, with the stored name and the title the
        /// tests compare.
        /// </summary>
        static DataTable Docs(string load) =>
            ProgramFixture.Rows("SELECT Doc_Name, Doc_Title FROM tblTestDocs WHERE Doc_MC = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load));

        [Fact]
        public void Dropped_BOLs_are_attached_once_each_to_the_load_their_name_or_the_user_gives()
        {
            LoadsTests.LogIn(app);
            // The blob store is shared by all test runs on this machine, each with a database of its own: the loads are
            // numbered for this run, so that the blobs of another run's loads are not counted here.
            string run = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            string[] loads = { "LDA" + run + "1", "LDA" + run + "2", "LDA" + run + "3" };
            foreach (var n in loads) LoadsTests.Load(n, DateTime.Today.AddDays(-1));
            // One name starts with the first load's number and says TONU, one carries no load
            // number at all, and one has the third load's number inside other text; the asserts
            // below expect TONU, a user-given BOL and BOL respectively.
            string named = Pdf(loads[0] + " TONU.pdf", 1), scan = Pdf("scan 0001.pdf", 1), mailed = Pdf("DriLDD1veR-" + loads[2] + " BOL.pdf", 1);

            // A FileDrop data object raised through OnDragDrop stands in for dropping the three
            // files on the add button; the multiple-documents dialog is then awaited.
            LoadsTests.Raise(app, app.Field<Button>("buttonAddBOLSorPODS"), "OnDragDrop",
                new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { named, scan, mailed }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            var dialog = app.Window("frmAddMultipleDocuments", 60);
            // The grid's table is read on the UI thread, since the grid belongs to the dialog on
            // that thread.
            var rows = app.OnUi(() => ((DataTable)app.Field<DataGridView>(dialog, "dgvDocuments").DataSource).Rows.Cast<DataRow>().ToList());
            // The first file's row must already carry its load number and be flagged as matched,
            // from its name alone.
            var namedRow = rows.Single(r => r["file_name"].ToString() == named);
            Assert.Equal(loads[0], namedRow["load_number"]);
            Assert.True((bool)namedRow["doc_match"]);
            // The scan's row gets its load and title set in the grid's table, as a user filling
            // the grid would; OnUi takes a function, hence the return 0.
            app.OnUi(() => { var r = rows.Single(x => x["file_name"].ToString() == scan); r["load_number"] = loads[1]; r["doc_title"] = "BOL"; return 0; });
            app.Click(dialog, "btnSave");

            // Each attached file is expected to be renamed with an _ELNEBEX_Done suffix, e.g.
            // "scan 0001.pdf" becomes "scan 0001_ELNEBEX_Done.pdf".
            Assert.True(ProgramFixture.Until(() => File.Exists(scan.Replace(".pdf", "_ELNEBEX_Done.pdf")), 60), "the attached files are not marked done");
            Assert.True(ProgramFixture.Until(() => loads.All(n => Blobs(n).Length > 0), 60), "the documents are not stored");
            // Waits a while after the first blobs appear, so that a second copy stored late would
            // still be caught by the single-row and single-blob checks below.
            Thread.Sleep(3000);
            foreach (var (load, title) in new[] { (loads[0], "TONU"), (loads[1], "BOL"), (loads[2], "BOL") })
            {
                var docs = Docs(load);
                Assert.Single(docs.Rows);
                Assert.Equal(title, docs.Rows[0]["Doc_Title"]);
                // The last tab-separated field of a listing line is the stored name, which must be
                // the carrier and department prefix plus the row's Doc_Name.
                Assert.Equal(MC + "-1001-" + docs.Rows[0]["Doc_Name"], Assert.Single(Blobs(load)).Split('\t').Last());
            }
        }

        [Fact]
        public void A_loads_document_is_emailed_under_the_load_number_and_deleted_with_its_stored_file()
        {
            LoadsTests.LogIn(app);
            LoadsTests.Load("LDV1", DateTime.Today.AddDays(-1), bol: "BOL");
            // Clears the load's rows first so the viewer lists only the two documents added below.
            ProgramFixture.Sql("DELETE FROM tblTestDocs WHERE Doc_MC = @mc AND LoadNumber = 'LDV1'", ("@mc", MC));
            // Tick-prefixed names keep each run's blobs apart in the shared store.
            string bol = DateTime.Now.Ticks + "-LDV1-BOL.pdf", lumper = DateTime.Now.Ticks + "-LDV1-Lumper.pdf";
            foreach (var (name, title) in new[] { (bol, "BOL"), (lumper, "Lumper") })
            {
                // Each document is uploaded and given a row directly, not through the attach
                // dialog, so the test starts from a known pair of stored files.
                Assert.True(Files.uploadFile(new Files.file_info { full_path_source = Pdf(title + ".pdf", 1), doc_Name = name, doc_Dept = "1001", doc_MC = MC }, Files.carrierFileServer));
                ProgramFixture.Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Date, LoadNumber, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES (@name, CURDATE(), 'LDV1', '1001', @mc, @title, NOW())", ("@name", name), ("@mc", MC), ("@title", title));
            }
            LoadsTests.Open(app, "LDV1");
            var docs = app.Field<DataGridView>("dgvLoadDocuments");
            // A content click on the first row's title cell is what opens the document viewer.
            LoadsTests.Raise(app, docs, "OnCellContentClick", new DataGridViewCellEventArgs(app.OnUi(() => docs.Columns["Doc_Title"].Index), 0));
            var viewer = app.Window("viewDocs", 60);
            var selector = app.Field<ComboBox>(viewer, "cmbDocSelector");
            // Picks the viewer entry whose text ends with "LDV1 - Lumper", so the delete below
            // removes the lumper and not the BOL.
            app.OnUi(() => selector.SelectedIndex = selector.Items.Cast<object>().ToList().FindIndex(d => selector.GetItemText(d).EndsWith("LDV1 - Lumper")));

            app.Click(viewer, "btnEmailDocuments");
            var email = app.Window("frmEmail");
            Assert.Equal("Load Number LDV1 Documents", app.OnUi(() => app.Field<RichTextBox>(email, "rtxtSendEmailSubject").Text));
            // The e-mail form is closed without sending; only its subject is checked.
            app.OnUi(() => { email.Close(); return 0; });

            app.Click(viewer, "btnDeleteSelectedDocument");
            var confirm = app.Window("frmInputCommands");
            // Typing DELETE into the confirmation box and pressing its accept button confirms the
            // removal.
            app.OnUi(() => { app.Field<TextBox>(confirm, "textBox3").Text = "DELETE"; confirm.AcceptButton.PerformClick(); return 0; });

            // Only the row and the stored file of the lumper must go; the BOL's must stay.
            Assert.True(ProgramFixture.Until(() => Docs("LDV1").Rows.Count == 1, 30), "the lumper's row stays");
            Assert.Equal(bol, Docs("LDV1").Rows[0]["Doc_Name"]);
            Assert.False(Files.CheckIfFileExistsOnServer_Light(Doc(lumper), Files.carrierFileServer), "the lumper's stored file stays");
            Assert.True(Files.CheckIfFileExistsOnServer_Light(Doc(bol), Files.carrierFileServer));
            app.CloseForms();
        }

        [Fact]
        public void A_rate_con_whose_name_ends_in_upper_case_PDF_is_signed_into_a_stamped_copy_and_left_as_it_was()
        {
            LoadsTests.LogIn(app);
            // Adds driver LDS1 only if the carrier does not have it yet, so reruns do not
            // duplicate it.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, FullName, CellPhone) SELECT @mc, 'LDS1', 'Sam', 'Sam Signer', '214-555-0178' FROM DUAL "
                + "WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'LDS1')", ("@mc", MC));
            // Reloads the master tables so the program knows the driver just inserted.
            app.OnUi(() => { Helper.get_all_master_tables_updated(); return 0; });
            // The rate con's name ends in upper-case .PDF on purpose, the case this test covers.
            string rateCon = ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N"), "LDS1-Confirmation.PDF"), "LDS1 rate confirmation");
            byte[] original = File.ReadAllBytes(rateCon);

            // as the document viewer's Sign Rate Con does for the rate con it shows
            UI.frmSignatureStamp.loadNumberForSignature = "LDS1";
            // The test does not wait on this call; it polls Helper.theRateCon until it names the
            // accepted copy.
            app.Post(() => BusinessLogic.read_documents.readRateCon.signRateConfirmation(rateCon, "LDS1", "LT1", "LTR1"));

            string accepted = Helper.doc_Destination + "/SignedRateCon/MC_" + MC + "_Load_LDS1_Accepted_RateCon.pdf";
            Assert.True(ProgramFixture.Until(() => Helper.theRateCon == accepted, 30), "not signed: " + Helper.theRateCon);
            // The accepted copy must equal the "-Signed.pdf" file written beside the source, whose
            // name is the source's with its extension dropped: "LDS1-Confirmation.PDF" gives
            // "LDS1-Confirmation-Signed.pdf".
            Assert.Equal(File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(rateCon), "LDS1-Confirmation-Signed.pdf")), File.ReadAllBytes(accepted));
            // The source file itself must be left byte for byte as it was.
            Assert.Equal(original, File.ReadAllBytes(rateCon));
            // A longer page-1 content stream than the source's is taken as the sign that a stamp
            // was drawn.
            Assert.True(new PdfReader(accepted).GetPageContent(1).Length > new PdfReader(rateCon).GetPageContent(1).Length, "no stamp on the page");
            app.CloseForms();
        }

        [Fact]
        public void The_split_and_combine_panel_combines_two_PDFs_into_one_on_every_use()
        {
            LoadsTests.LogIn(app);
            string two = Pdf("two.pdf", 2), three = Pdf("three.pdf", 3);
            // Two passes show that the panel still combines on a second use after being closed.
            for (int use = 1; use <= 2; use++)
            {
                app.Click(app.Main, "splitOrCombineDocumentsToolStripMenuItem");
                var list = app.Field<ListBox>("lbxCombineFiles");
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Panel>("panelSplitCombineDocs").Visible), 30));
                LoadsTests.Raise(app, list, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { two, three }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => list.Items.Count) == 2, 30));

                app.Click(app.Main, "btnCombineFiles");

                // Two plus three pages gives the 5 in the message.
                Assert.Contains("5 Pages Combined", app.Press("OK"));
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => list.Items.Count) == 0, 30));
                // The output path is read from the main form's targetPDF field.
                string combined = app.Field<string>("targetPDF");
                using (var reader = new PdfReader(combined)) Assert.Equal(5, reader.NumberOfPages);
                // Exiting closes the panel, so the next pass opens it from the menu again.
                app.Click(app.Main, "btnSplitCombineDocsExit");
            }
        }
    }
}
