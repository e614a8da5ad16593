/*
 * Checks that documents the program makes or receives land under Helper.doc_Destination and are
 * recorded and opened from there. The check test writes a check through the Write Checks window,
 * then follows it into tblChecksWritten, onto disk and into the viewer path. The BOL test drops a
 * PDF on the main screen's BOL button and follows it into tblTestDocs and its local copy. It then
 * opens the load and views the document from the Documents grid. Each test uses a carrier of its
 * own and closes forms before and after.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>Documents the program writes to its local folders and finds there again.</summary>
    [Collection("program")]
    public class LocalDocumentTests
    {
        readonly ProgramFixture app;
        public LocalDocumentTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void A_check_written_for_a_driver_is_saved_as_a_pdf_recorded_and_shown()
        {
            app.CloseForms();
            // The check window needs a carrier with a default bank account and a driver, so that
            // it has a payee to offer.
            ProgramFixture.Carrier("701701", "Check Writer Co", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("INSERT INTO tblBankSettings (BankAccountNumber, BankName, BankRoutingNumber, MC_Number, isDefaultAccount) VALUES ('55501', 'First Bank', '111000025', '701701', 1)");
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, AddressSingleLine) VALUES ('701701', 'PC17D', 'Casey Check', '9 Elm St, Tyler, TX 75701')");
            app.LogIn("701701");

            app.Click(app.Main, "writeChecksToolStripMenuItem");
            var form = app.Window("frmWriteChecks");
            app.OnUi(() =>
            {
                var payee = app.Field<ComboBox>(form, "cmbCheckPayee");
                // The payee is picked by the driver number in its item text rather than by
                // position.
                payee.SelectedIndex = payee.Items.Cast<object>().ToList().FindIndex(o => o.ToString().Contains("PC17D"));
                app.Field<TextBox>(form, "txtCheckAmount").Text = "1234.50";
                app.Field<TextBox>(form, "txtCheckNumber").Text = "7101";
                // OnUi needs a value back, so the block returns 0.
                return 0;
            });
            app.Click(form, "btnWriteCheck");
            // Waiting for the documents window makes sure the check was written and shown before
            // the database is read.
            app.Window("displayDocuments");

            var check = ProgramFixture.Rows("SELECT CheckNumber, CheckAmount, Payee, Driver_Number, CheckDocName FROM tblChecksWritten WHERE MC_Number = '701701'");
            // The carrier is fresh, so exactly one check row must exist for it.
            Assert.Equal(1, check.Rows.Count);
            Assert.Equal("7101", check.Rows[0]["CheckNumber"].ToString());
            Assert.Equal(1234.50m, (decimal)check.Rows[0]["CheckAmount"]);
            Assert.Equal("Casey Check", check.Rows[0]["Payee"].ToString());
            Assert.Equal("PC17D", check.Rows[0]["Driver_Number"].ToString());
            // The PDF is expected in the 1021 subfolder of the document destination, under the
            // name the check row records.
            string pdf = Helper.doc_Destination + "/1021/" + check.Rows[0]["CheckDocName"];
            Assert.True(File.Exists(pdf), pdf);
            // A PDF file begins with %PDF, so this proves the saved file's contents are a PDF and
            // not just its name.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            // Comparing full paths ignores differences in slash style or relative segments.
            Assert.Equal(Path.GetFullPath(pdf), Path.GetFullPath(Helper.viewDocPath));
            app.CloseForms();
        }

        [Fact]
        public void A_bol_dropped_on_the_bol_button_is_attached_to_its_load_and_viewed_from_the_local_copy()
        {
            app.CloseForms();
            ProgramFixture.Carrier("701702", "Bol Freight Co", ProgramFixture.User, "Admin");
            // The load is inserted directly, with just the columns the drop and the Documents grid
            // use.
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1, RateConfirmation, LoadAmount, LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredAmountReceipt, LoadBrokerAmountReceipt, Stop1, Stop2) " +
                "VALUES ('701702', 'PB1701', CURDATE(), 'UNASSIGNED', 'Confirmation', 1000, 0, 0, 0, 0, '1 Dock Rd, Dallas, TX, 75201', '2 Yard Rd, Austin, TX, 78701')");
            app.LogIn("701702");
            // A unique temporary folder keeps the dropped file's name from clashing with files
            // left by earlier runs.
            string folder = Path.Combine(Path.GetTempPath(), "pb1701-" + Guid.NewGuid().ToString("N"));
            // The bytes are kept so the local copy can later be shown to be identical.
            byte[] bol = File.ReadAllBytes(ProgramFixture.Pdf(Path.Combine(folder, "PB1701 BOL.pdf"), "Bill of lading PB1701"));

            // The drag data carries one file path in FileDrop format, as a file drag does.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, "PB1701 BOL.pdf") }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            // The drop handler is posted, which leaves the test thread free to poll the database
            // while the handler runs.
            app.Post(() => ProgramFixture.Handler(app.Main, "buttonAddBOLSorPODS_DragDrop", app.Field<Button>("buttonAddBOLSorPODS"), drop));
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTestDocs WHERE Doc_MC = '701702' AND LoadNumber = 'PB1701'").Rows.Count > 0, 30));
            var doc = ProgramFixture.Rows("SELECT Doc_Name, Doc_Dept, Doc_Title FROM tblTestDocs WHERE Doc_MC = '701702' AND LoadNumber = 'PB1701'").Rows[0];
            Assert.Equal("1001", doc["Doc_Dept"].ToString());
            Assert.Equal("BOL", doc["Doc_Title"].ToString());
            // The local copy is read from the 1001 subfolder, matching the Doc_Dept that the row
            // records.
            string local = Helper.doc_Destination + "/1001/" + doc["Doc_Name"];
            Assert.Equal(bol, File.ReadAllBytes(local));

            app.OnUi(() => app.Field<TextBox>("txtLoadInfoLoadNumber").Text = "PB1701");
            app.Post(() => ProgramFixture.Handler(app.Main, "txtLoadInfoLoadNumber_Leave", app.Field<TextBox>("txtLoadInfoLoadNumber"), EventArgs.Empty));
            var docs = app.Field<DataGridView>("dgvLoadDocuments");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => docs.Rows.Cast<DataGridViewRow>().Any(r => (r.Cells["Doc_Name"].Value ?? "").ToString() == doc["Doc_Name"].ToString())), 30));
            int row = app.OnUi(() => docs.Rows.Cast<DataGridViewRow>().First(r => (r.Cells["Doc_Name"].Value ?? "").ToString() == doc["Doc_Name"].ToString()).Index);
            // A click on the row's Doc_Name cell is what opens the viewer.
            app.Post(() => ProgramFixture.Handler(app.Main, "dgvLoadDocuments_CellContentClick", docs, new DataGridViewCellEventArgs(docs.Columns["Doc_Name"].Index, row)));
            var viewer = app.Window("viewDocs");

            // Helper.viewDocsStr must hold only the local path, so the document was opened from
            // the local copy.
            Assert.Equal(new[] { local }, Helper.viewDocsStr.Keys.ToArray());
            Assert.True(app.OnUi(() => app.Field<Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl>(viewer, "pdfViewerControlViewer").IsDocumentLoaded));
            // The file is compared again to show that viewing it neither changed nor replaced the
            // local copy.
            Assert.Equal(bol, File.ReadAllBytes(local));
            app.CloseForms();
        }
    }
}
