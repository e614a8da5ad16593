/*
 * Drives the running Windows Forms program through the shared ProgramFixture to check invoicing,
 * factoring, direct billing and payment uploads for carrier 728001. Each test first closes open
 * forms and logs in, then seeds rows with parameterized MySQL statements through the static
 * helpers (Seed, Load, Documents, AmazonPayment). It then acts through menu items, buttons and
 * dialogs, touching controls only inside app.OnUi. It checks the results in tblLoads1,
 * tblBrokerFactoringPmtsMain and tblTestDocs, in the PDFs written under
 * Helper.pre_doc_Destination, and in e-mail drafts. All tests in the "program" collection share
 * one program instance and one database, so every helper deletes the rows it is about to insert,
 * and a test can run again.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Invoicing, factoring and receipts of carrier 728001, whose factoring company was entered through
    /// Setup (no tblConfiguredFactoringCo row), with delivered loads of broker IV BROKER LLC.
    /// </summary>
    [Collection("program")]
    public class InvoiceTests
    {
        /// <summary>
        /// One fixture for the whole "program" collection, injected by xUnit through the
        /// constructor. Windows left open by one test stay open for the next, which is why each
        /// test starts with app.CloseForms().
        /// </summary>
        readonly ProgramFixture app;
        public InvoiceTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// Every seeded load, payment and document is keyed by MC. Broker must match the tblBrokers
        /// row that Seed inserts, because Load writes it into LoadBroker.
        /// </summary>
        const string MC = "728001", Broker = "IV BROKER LLC";

        static void Sql(string sql, params (string, object)[] v) => ProgramFixture.Sql(sql, v);
        /// <summary>
        /// The result is materialized as an array so callers can index it ([0]), take Length, or
        /// call Single.
        /// </summary>
        static DataRow[] Rows(string sql, params (string, object)[] v) => ProgramFixture.Rows(sql, v).Rows.Cast<DataRow>().ToArray();

        /// <summary>The carrier's factoring company as Setup saves it, and the broker of the loads.</summary>
        static void Seed(string mc = MC, string factor = "IV FACTOR CO")
        {
            // Removing the carrier's row first leaves exactly one factoring company per MC, even
            // when tests seed different factor names for the same MC.
            Sql("DELETE FROM tblFactoringCompany WHERE MC = @mc", ("@mc", mc));
            // The schedules e-mail given here is the recipient the factoring test later expects in
            // frmEmail.emailTo. The FactorRate and FactorReserve given here are nulled by the
            // setup-login test for its own MC.
            Sql("INSERT INTO tblFactoringCompany (MC, FName, FNumber, FAddress, FCity, FState, FZip, FEmail, FContactEmail, FactorRate, FactorReserve, IncludeCarrierEmail, IncludeRepEmail, useIntergrationToSubmit) " +
                "VALUES (@mc, @f, '9281', '9 Money St', 'Austin', 'TX', '73301', 'schedules@ivfactor.test', 'rep@ivfactor.test', 0.03, 0, 'No', 'No', 'No')", ("@mc", mc), ("@f", factor));
            // INSERT … SELECT FROM DUAL WHERE NOT EXISTS adds the broker only when no row of that
            // name exists. The row is never deleted, so if one already exists, its own values are
            // kept.
            Sql("INSERT INTO tblBrokers (BrName, BrAddress, BrCity, BrState, BrZip, BrInvoiceEmailAddress, BrokerLineAddress, BrokerLineAddressInvoice) SELECT @b, '1 Freight Way', 'Chicago', 'IL', '60601', 'ap@ivbroker.test', " +
                "'1 Freight Way, Chicago, IL 60601', '1 Freight Way, Chicago, IL 60601' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblBrokers WHERE BrName = @b)", ("@b", Broker));
        }

        /// <summary>A delivered load with its rate confirmation and BOL; invoiced when an invoice number is given, factored on the schedule when one is given.</summary>
        static void Load(string number, double amount, string invoice = null, string schedule = null, string doNotFactor = null)
        {
            // Clearing the load first keeps the INSERT from adding a second row with the same
            // LoadNumber.
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", number));
            // Optional arguments decide the invoiced and factored state. Load("IV3401", 1200,
            // "34001", "IV-SCHEDULE-1.pdf") gives an invoice dated yesterday for 1200, factored
            // today for 1200 on that schedule. Load("IV3001", 700) leaves the invoice number, both
            // dates and the schedule NULL, with both amounts 0. LoadDate is always three days
            // back, and LoadBrokerAmountReceipt always starts at 0.
            Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadBroker, LoadAmount, LoadDriver1, LoadTruck, LoadDispatcher, RateConfirmation, BOL, Stop1, Stop2, " +
                "LoadInvoiceNumber, LoadInvoiceDate, LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredDate, LoadFactoringStatementAddress, LoadBrokerAmountReceipt, doNotFactor) " +
                "VALUES (@mc, @n, CURDATE() - INTERVAL 3 DAY, @b, @a, 'IVD1', 'IVT1', 'IVS1', 'Confirmation', 'BOL', 'Dallas, TX', 'Tulsa, OK', @inv, IF(@inv IS NULL, NULL, CURDATE() - INTERVAL 1 DAY), " +
                "IF(@inv IS NULL, 0, @a), IF(@s IS NULL, 0, @a), IF(@s IS NULL, NULL, CURDATE()), @s, 0, @dnf)",
                ("@mc", MC), ("@n", number), ("@b", Broker), ("@a", amount), ("@inv", invoice), ("@s", schedule), ("@dnf", doNotFactor));
        }

        /// <summary>
        /// Builds a one-sheet workbook at path, overwriting any file there, and returns the path so
        /// calls can be nested in an assignment.
        /// </summary>
        static string Xlsx(string path, string[] head, params object[][] rows)
        {
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                // The sheet is always named "Payments". AmazonPayment renames it afterwards,
                // because its upload expects another name.
                var ws = wb.AddWorksheet("Payments");
                // The heading row is row 1. ClosedXML cells are 1-based, so column index c goes to
                // cell c + 1.
                for (int c = 0; c < head.Length; c++) ws.Cell(1, c + 1).Value = head[c];
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) ws.Cell(r + 2, c + 1).Value = ClosedXML.Excel.XLCellValue.FromObject(rows[r][c]);
                wb.SaveAs(path);
            }
            return path;
        }

        /// <summary>Picks a file in the open-file dialog (Mono's own) as a user types its name and presses Open.</summary>
        void PickFile(string path)
        {
            // Waits up to 30 s for a visible form whose runtime type name is DialogForm. The type
            // is matched by name rather than by a typed reference.
            var dialog = ProgramFixture.WaitFor(() => app.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm")), 30);
            app.OnUi(() =>
            {
                // Flattens the dialog's control tree once, so both searches below see nested
                // controls.
                var all = Controls(dialog).ToList();
                // The file-name box is the editable combo box: exact type ComboBox (subclasses
                // excluded) with DropDown style. The full path typed into it stands in for
                // browsing.
                all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // The ampersand of the keyboard mnemonic is stripped before comparing with "Open".
                // The click is posted instead of run inline, so whatever it starts, including
                // further modal windows, runs after this OnUi delegate has returned.
                app.Post(() => all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick());
                return 0;
            });
        }

        /// <summary>
        /// Depth-first, pre-order walk: each child comes first, then all of its descendants, then
        /// the next child.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k)));

        /// <summary>The load's BOL and invoice PDFs, filed as the program files them (tblTestDocs, department 1001).</summary>
        static void Documents(string load, string invoice)
        {
            // Drops earlier document rows for this load so each title is filed once.
            Sql("DELETE FROM tblTestDocs WHERE Doc_MC = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load));
            foreach (var title in new[] { "BOL", "Invoice" })
            {
                // Names come out as "BOL-IV3002.pdf" and "Invoice-IV3002.pdf". The re-invoice test
                // points LoadInvoiceAddress at the second, and the size test overwrites the first
                // with a larger scan.
                string name = title + "-" + load + ".pdf";
                // OtherIDNumber carries the invoice number. Doc_Size is a fixed small value, not
                // the real file size.
                Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Size, Doc_Date, LoadNumber, OtherIDNumber, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES (@d, 9, NOW(), @n, @i, '1001', @mc, @t, NOW())",
                    ("@d", name), ("@n", load), ("@i", invoice), ("@mc", MC), ("@t", title));
                // Writes the actual PDF where the program looks for department 1001 documents,
                // with a short text such as "BOL IV3002".
                ProgramFixture.Pdf(Helper.pre_doc_Destination + MC + "/1001/" + name, title + " " + load);
            }
        }

        /// <summary>Asserts that the PDF's text holds each part (spacing aside: the text extraction may drop it).</summary>
        static void InPdf(string path, params string[] parts)
        {
            string text;
            // The text of all pages is joined into one string, in page order.
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(path)) text = string.Concat(pdf.GetPages().Select(p => p.Text));
            // All whitespace is removed from both sides before the substring check. So "Revised
            // Inv# 30002" also matches "RevisedInv#30002".
            foreach (var part in parts) Assert.Contains(Regex.Replace(part, @"\s", ""), Regex.Replace(text, @"\s", ""));
        }

        /// <summary>Answers the program's typed confirmation (e.g. REVISED) and presses OK.</summary>
        void Confirm(string word)
        {
            // Blocks until the prompt titled Event Confirmation is open. Two calls in a row
            // therefore answer two prompts in order.
            var box = app.Window("Event Confirmation");
            app.OnUi(() =>
            {
                Controls(box).First(c => c.Name == "txtConfirmActionInputValue").Text = word;
                // The OK click is posted so this delegate returns before the program reacts to the
                // confirmed word.
                app.Post(((Button)Controls(box).First(c => c.Name == "btnOK")).PerformClick);
                return 0;
            });
        }

        /// <summary>
        /// Reads the load fresh from the database on every call. It throws if the row is missing,
        /// because [0] is taken unchecked.
        /// </summary>
        static DataRow Loaded(string load) => Rows("SELECT * FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load))[0];

        // An AMAZON load invoiced at `invoiced` with its rate-con data, then a payment file of one
        // paid row (block, trip and load ID, gross pay) uploaded through the Amazon receipts menu.
        void AmazonPayment(string load, string invoice, decimal invoiced, string rawData, params object[] payment)
        {
            // The broker row is added only if absent, with the one-line invoice address the
            // re-invoice writes on the PDF.
            Sql("INSERT INTO tblBrokers (BrName, BrokerLineAddressInvoice) SELECT 'AMAZON', 'PO Box 80683, Seattle, WA 98108, USA' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblBrokers WHERE BrName = 'AMAZON')");
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load));
            // The load is invoiced four days back at invoiced, for both LoadAmount and
            // LoadInvoiceAmount, marked doNotFactor 'Yes', and starts with no receipts. Its stops
            // carry the facility codes that also appear in rawData.
            Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadBroker, LoadAmount, LoadDriver1, LoadTruck, LoadDispatcher, RateConfirmation, BOL, Stop1, Stop2, LoadInvoiceNumber, LoadInvoiceDate, LoadInvoiceAmount, LoadFactoredAmount, LoadBrokerAmountReceipt, doNotFactor) " +
                "VALUES (@mc, @n, CURDATE() - INTERVAL 5 DAY, 'AMAZON', @amt, 'IVD1', 'IVT1', 'IVS1', 'Confirmation', 'BOL', 'DFW7, Dallas, TX, 75261', 'OKC1, Oklahoma City, OK, 73179', @inv, CURDATE() - INTERVAL 4 DAY, @amt, 0, 0, 'Yes')", ("@mc", MC), ("@n", load), ("@amt", invoiced), ("@inv", invoice));
            Sql("DELETE FROM tblRateConData WHERE LoadMC = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load));
            // The rate confirmation's raw data holds the block and trip IDs that the upload
            // matches payment rows against, pipe-separated. The trip-ID test relies on this row.
            Sql("INSERT INTO tblRateConData (LoadBroker, LoadMC, LoadNumber, RawData, dateTimeSubmitted) VALUES ('AMAZON', @mc, @n, @raw, NOW())", ("@mc", MC), ("@n", load), ("@raw", rawData));
            // Clearing earlier payments for this load lets the callers' Single() find exactly the
            // one this upload saves.
            Sql("DELETE FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", load));
            // The payment row gets an empty Status cell appended. A second row carries only the
            // status "Paid " plus yesterday's date. For ("B-IV3601", "T-IV3601", "L-IV3601",
            // 1512.5), row 2 holds those four values and row 3 the paid line, which is why the
            // saved payment is dated yesterday.
            var file = Xlsx("/tmp/" + load.ToLower() + ".xlsx", new[] { "Block ID", "Trip ID", "Load ID", "Gross Pay", "Status" },
                payment.Concat(new object[] { "" }).ToArray(), new object[] { "", "", "", "", "Paid " + DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy") });
            // Reopens the saved workbook to rename its only sheet to "Payment Details", the name
            // this upload reads. Xlsx always names it Payments.
            using (var wb = new ClosedXML.Excel.XLWorkbook(file)) { wb.Worksheet(1).Name = "Payment Details"; wb.Save(); }

            // This menu item goes straight to the open-file dialog, with no upload form in
            // between, so PickFile follows at once.
            app.Click(app.Main, "uploadAmazonReceiptsToolStripMenuItem");
            PickFile(file);
        }

        /// <summary>Opens the upload form from its menu item, uploads the file and returns what the form says of it.</summary>
        string Upload(string menuItem, string file)
        {
            // Opens the upload form for the department the menu item stands for (factoring or
            // broker receipts).
            app.Click(app.Main, menuItem);
            var form = app.Window<frmUploadSpreadsheetNew>();
            var header = app.Field<Label>(form, "labelDeptHeader");
            // Clears the result label first, so the wait below only sees text written by this
            // upload.
            app.OnUi(() => header.Text = "");
            app.Click(form, "buttonGetFile");
            PickFile(file);
            // The upload counts as finished once the label reports rows "saved" or "No Valid"
            // rows, within 60 s. On timeout, the label text goes into the failure message.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => header.Text.Contains("saved") || header.Text.Contains("No Valid")), 60), "upload gave: " + app.OnUi(() => header.Text));
            string said = app.OnUi(() => header.Text);
            // Closing the form after every upload lets the next Upload open a fresh one.
            app.OnUi(() => { form.Close(); return 0; });
            return said;
        }

        /// <summary>
        /// Uploads one factoring spreadsheet twice. The second upload must find both rows already
        /// saved and change neither the payments nor the loads' receipts.
        /// </summary>
        [Fact]
        public void Factor_payments_are_saved_once_and_a_second_upload_of_the_file_saves_none()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3401", 1200, "34001", "IV-SCHEDULE-1.pdf");
            Load("IV3402", 800, "34002", "IV-SCHEDULE-1.pdf");
            Sql("DELETE FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber LIKE 'IV34%'", ("@mc", MC));
            Sql("DELETE FROM tblSpreadsheetKnownFields WHERE Template = 'Factor_IV34'");
            // Maps each field the program knows to a column heading of this sheet, under template
            // 'Factor_IV34' in department Factor. The headings are deliberately unusual, so only
            // this template can read them.
            foreach (var (field, column) in new[] { ("LoadNumber", "IV Load"), ("InvoiceNumber", "IV Invoice"), ("Broker", "IV Debtor"), ("DatePaid", "IV Funded On"), ("FeeAmount", "IV Fee"), ("NetAmountPaid", "IV Net Funded"), ("FactoredAmount", "IV Purchased") })
                Sql("INSERT INTO tblSpreadsheetKnownFields (Template, TemplateField, SourceField, Dept, submissionTime) VALUES ('Factor_IV34', @f, @c, 'Factor', NOW())", ("@f", field), ("@c", column));
            // a short path: the program reads it in place while it uploads a copy to the document store
            string paid = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy");
            // Fee and net follow from the purchased amount at 3%: 1200 gives a fee of 36 and a net
            // of 1164, and 800 gives 24 and 776.
            var file = Xlsx("/tmp/iv34.xlsx", new[] { "IV Load", "IV Invoice", "IV Debtor", "IV Funded On", "IV Fee", "IV Net Funded", "IV Purchased" },
                new object[] { "IV3401", "34001", Broker, paid, 36, 1164, 1200 }, new object[] { "IV3402", "34002", Broker, paid, 24, 776, 800 });

            Assert.Equal("2 factor payments read, 2 new saved", Upload("uploadFactoringReceiptsToolStripMenuItem", file));
            var pmts = Rows("SELECT LoadNumber, Payer, pmtAmount, FactoringFeeAmount, FactoringNetAmount, Date FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber LIKE 'IV34%' ORDER BY LoadNumber", ("@mc", MC));
            Assert.Equal(new[] { "IV3401|Factor|1200.00|36.00|1164.00", "IV3402|Factor|800.00|24.00|776.00" },
                pmts.Select(r => string.Join("|", r["LoadNumber"], r["Payer"], r["pmtAmount"], r["FactoringFeeAmount"], r["FactoringNetAmount"])));
            Assert.All(pmts, r => Assert.Equal(DateTime.Today.AddDays(-1), Convert.ToDateTime(r["Date"])));
            var loads = Rows("SELECT LoadFactoredAmountReceipt, LoadFactoredAmountFee, LoadFactoredAmountReceiptDate FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber LIKE 'IV34%' ORDER BY LoadNumber", ("@mc", MC));
            // Each load's factoring receipt takes the net funded amount, and its fee takes the fee
            // amount.
            Assert.Equal(new[] { "1164.00|36.00", "776.00|24.00" }, loads.Select(r => r["LoadFactoredAmountReceipt"] + "|" + r["LoadFactoredAmountFee"]));

            // The same file again: both rows are read, none is saved, the payment count stays 2,
            // and IV3401's receipt is still 1164.00.
            Assert.Equal("2 factor payments read, 0 new saved", Upload("uploadFactoringReceiptsToolStripMenuItem", file));
            Assert.Equal(2, Rows("SELECT 1 FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber LIKE 'IV34%'", ("@mc", MC)).Length);
            Assert.Equal("1164.00", Rows("SELECT LoadFactoredAmountReceipt FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'IV3401'", ("@mc", MC))[0][0].ToString());
        }

        /// <summary>
        /// Broker checks are saved against their loads with the amount actually paid. A competing
        /// template that knows fewer of the sheet's columns must not be chosen.
        /// </summary>
        [Fact]
        public void Broker_payments_are_saved_to_their_loads()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            // doNotFactor 'Yes' and no schedule: these loads are invoiced for broker payment only.
            Load("IV3501", 1500, "35001", doNotFactor: "Yes");
            Load("IV3502", 900, "35002", doNotFactor: "Yes");
            Sql("DELETE FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber LIKE 'IV35%'", ("@mc", MC));
            Sql("DELETE FROM tblSpreadsheetKnownFields WHERE Template IN ('Broker_IV35', 'Broker_IV35_Short')");
            foreach (var (field, column) in new[] { ("LoadNumber", "IV Reference"), ("Broker", "IV Customer"), ("DatePaid", "IV Check Date"), ("AmountPaid", "IV Check Amount"), ("ReferenceNumber", "IV Check No") })
                Sql("INSERT INTO tblSpreadsheetKnownFields (Template, TemplateField, SourceField, Dept, submissionTime) VALUES ('Broker_IV35', @f, @c, 'Broker', NOW())", ("@f", field), ("@c", column));
            // a second saved layout knows only three of the sheet's columns: the one that knows all five is used
            foreach (var (field, column) in new[] { ("LoadNumber", "IV Reference"), ("Broker", "IV Customer"), ("DatePaid", "IV Check Date") })
                Sql("INSERT INTO tblSpreadsheetKnownFields (Template, TemplateField, SourceField, Dept, submissionTime) VALUES ('Broker_IV35_Short', @f, @c, 'Broker', NOW())", ("@f", field), ("@c", column));
            string paid = DateTime.Today.AddDays(-2).ToString("MM/dd/yyyy");
            // IV3502 is paid 600 against its 900 invoice, so the assertions below show the receipt
            // comes from the file, not from the invoice.
            var file = Xlsx("/tmp/iv35.xlsx", new[] { "IV Reference", "IV Customer", "IV Check Date", "IV Check Amount", "IV Check No" },
                new object[] { "IV3501", Broker, paid, 1500, "CK-771" }, new object[] { "IV3502", Broker, paid, 600, "CK-772" });

            Assert.Equal("2 broker payments read, 2 new saved", Upload("uploadBrokerReceiptsToolStripMenuItem", file));
            var pmts = Rows("SELECT LoadNumber, Payer, pmtAmount, pmtRefNumber, InvoiceNumber FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber LIKE 'IV35%' ORDER BY LoadNumber", ("@mc", MC));
            // InvoiceNumber is not in the sheet. It comes from the matched load (35001, 35002),
            // and pmtRefNumber comes from the check number column.
            Assert.Equal(new[] { "IV3501|Broker|1500.00|CK-771|35001", "IV3502|Broker|600.00|CK-772|35002" },
                pmts.Select(r => string.Join("|", r["LoadNumber"], r["Payer"], r["pmtAmount"], r["pmtRefNumber"], r["InvoiceNumber"])));
            var loads = Rows("SELECT LoadBrokerAmountReceipt, LoadBrokerAmountReceiptDate FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber LIKE 'IV35%' ORDER BY LoadNumber", ("@mc", MC));
            Assert.Equal(new[] { "1500.00", "600.00" }, loads.Select(r => r["LoadBrokerAmountReceipt"].ToString()));
            Assert.All(loads, r => Assert.Equal(DateTime.Today.AddDays(-2), Convert.ToDateTime(r["LoadBrokerAmountReceiptDate"])));
        }

        /// <summary>
        /// Picks a schedule on the factoring screen and checks the loads it lists and the summary
        /// row computed from their amounts.
        /// </summary>
        [Fact]
        public void The_factoring_screen_shows_the_last_schedule_with_its_receipts_and_balances()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3301", 1000, "33001", "IV-SCHEDULE-33.pdf");
            Load("IV3302", 500, "33002", "IV-SCHEDULE-33.pdf");
            // Only IV3301 is settled: 970 received from the factor after a fee of 30, and 1000
            // received from the broker. IV3302 has no receipts.
            Sql("UPDATE tblLoads1 SET LoadFactoredAmountFee = 30, LoadFactoredAmountReceipt = 970, LoadFactoredAmountReceiptDate = CURDATE(), LoadBrokerAmountReceipt = 1000 WHERE LoadThisCo = @mc AND LoadNumber = 'IV3301'", ("@mc", MC));

            app.Click(app.Main, "factoringScreenToolStripMenuItem");
            var form = app.Window<frmFactorAndBroker>(60);
            var dates = app.Field<DataGridView>(form, "dgvFactorDates");
            // Finds the schedule's row by document name, since other tests' schedules may also be
            // listed.
            int row = app.OnUi(() => dates.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["DocName"].Value.ToString() == "IV-SCHEDULE-33.pdf").Index);
            // Calls the grid's click handler directly, as a click in column 0 of that row.
            app.OnUi(() => ProgramFixture.Handler(form, "dgvFactorDates_CellContentClick", dates, new DataGridViewCellEventArgs(0, row)));
            var shown = app.OnUi(() => ((DataTable)app.Field<DataGridView>(form, "dgvFactorAndBrokerPmtsFactoredInvoices").DataSource).Rows.Cast<DataRow>().Select(r => r["LoadNumber"].ToString()).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "IV3301", "IV3302" }, shown);
            var sum = app.OnUi(() => ((DataTable)app.Field<DataGridView>(form, "dgvFactoringSummary").DataSource).Rows[0]);
            Assert.Equal(2, sum["Count"]);
            // The figures follow from the two loads. Factored is 1000 + 500 = 1500, and received
            // is IV3301's 970. The factoring receivable is IV3302's unpaid 500, and the broker
            // receivable is 1500 minus the broker's 1000.
            Assert.Equal(1500d, sum["Factored"]);
            Assert.Equal(970d, sum["Received From Factoring"]);
            Assert.Equal(500d, sum["Factoring Receivable"]);
            Assert.Equal(500d, sum["Broker Receivable"]);
            app.CloseForms();
        }

        /// <summary>
        /// A factoring company with no configured row and NULL rate and reserve must still be
        /// loaded into Helper.factoring_company when the carrier logs in.
        /// </summary>
        [Fact]
        public void A_factoring_company_entered_through_setup_is_loaded_at_login()
        {
            app.CloseForms();
            // Uses its own MC and factor name, so success cannot come from 728001's company.
            Seed("728002", "IV SETUP FACTOR");
            Sql("UPDATE tblFactoringCompany SET FactorRate = NULL, FactorReserve = NULL WHERE MC = '728002'");
            app.LogIn("728002", "ivsetup");
            // Helper.factoring_company is static and set during login, so the test polls it for up
            // to 30 s.
            Assert.True(ProgramFixture.Until(() => Helper.factoring_company?.factorCompName == "IV SETUP FACTOR", 30), "factoring company at login: " + Helper.factoring_company?.factorCompName);
            // With no configured limit, the invoice maximum comes out as 0.
            Assert.Equal(0, Helper.factoring_company.maxNoOfInvoices);
        }

        /// <summary>Opens frmInvoices from a main-window menu item and lists the loads with these numbers through its search.</summary>
        frmInvoices Invoices(string menuItem, params string[] loads)
        {
            app.Click(app.Main, menuItem);
            var form = app.Window<frmInvoices>(60);
            // Marks the opening time for the wait below.
            var opened = DateTime.Now;
            // the window first flashes its instructions for about 6 s in a message loop of its own
            ProgramFixture.Until(() => DateTime.Now > opened.AddSeconds(8), 10);
            app.OnUi(() =>
            {
                // Searches by load numbers given as one comma-separated list, for example
                // "IV3111,IV3112".
                app.Field<ComboBox>(form, "cmbSearchDepartment").Text = "Load Number(s)";
                app.Field<RichTextBox>(form, "richTextBoxSearchText").Text = string.Join(",", loads);
                app.Field<Button>(form, "btnSearchNow").PerformClick();
                return 0;
            });
            return form;
        }

        /// <summary>
        /// Re-invoices a load twice: first from the invoices window, then from the load on the main
        /// screen. Both times the invoice keeps its number and amount, is dated today, and is filed
        /// again.
        /// </summary>
        [Fact]
        public void Re_invoicing_writes_a_revised_invoice_dated_today_under_the_same_number()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3002", 1400, "30002");
            Documents("IV3002", "30002");
            // The invoice address and the 10-day-old date give the two values the re-invoice must
            // replace, so a change is detectable.
            Sql("UPDATE tblLoads1 SET LoadInvoiceAddress = 'Invoice-IV3002.pdf', LoadInvoiceDate = CURDATE() - INTERVAL 10 DAY WHERE LoadThisCo = @mc AND LoadNumber = 'IV3002'", ("@mc", MC));
            var form = Invoices("reInvoiceToolStripMenuItem", "IV3002");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvProcessInvoices").Rows.Count == 1), 30));
            app.Click(form, "btnReInvoice");
            // The program asks two typed confirmations in turn: REVISED, then DATE.
            Confirm("REVISED");
            Confirm("DATE");

            // A new LoadInvoiceAddress is the sign that the new invoice PDF has been written.
            Assert.True(ProgramFixture.Until(() => Loaded("IV3002")["LoadInvoiceAddress"].ToString() != "Invoice-IV3002.pdf", 60), "no new invoice");
            var load = Loaded("IV3002");
            Assert.Equal("30002", load["LoadInvoiceNumber"]);
            Assert.Equal(DateTime.Today, (DateTime)load["LoadInvoiceDate"]);
            Assert.Equal(1400m, (decimal)load["LoadInvoiceAmount"]);
            InPdf(Helper.pre_doc_Destination + MC + "/1001/" + load["LoadInvoiceAddress"], "Revised Inv# 30002");
            // The new PDF must also be filed once in tblTestDocs under the title Invoice.
            Assert.True(ProgramFixture.Until(() => Rows("SELECT 1 FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Name = @d AND Doc_Title = 'Invoice'", ("@mc", MC), ("@d", load["LoadInvoiceAddress"])).Length == 1, 30));

            // again from the main screen: the load opened, "Re-Invoice This Load" picked in the RE list and its button pressed
            Sql("UPDATE tblLoads1 SET LoadBrokerInvoiceAddress = '1 Freight Way, Chicago, IL 60601' WHERE LoadThisCo = @mc AND LoadNumber = 'IV3002'", ("@mc", MC));
            // A rate confirmation document row for the load. Only the row is inserted; no file is
            // written for it.
            Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Date, LoadNumber, Doc_Dept, Doc_MC, Doc_Title) VALUES ('Confirmation-IV3002.pdf', NOW(), 'IV3002', '1001', @mc, 'Confirmation')", ("@mc", MC));
            LoadsTests.Open(app, "IV3002");
            var re = app.Field<ComboBox>("comboBoxRe");
            // Picks the entry by its display text and checks the action value bound behind it.
            app.OnUi(() => re.SelectedIndex = re.FindStringExact("Re-Invoice This Load"));
            Assert.Equal("ReCreate Invoice", app.OnUi(() => re.SelectedValue));
            // The first invoice's filing time, to prove that the second one is filed later.
            var first = (DateTime)Rows("SELECT dateSubmitted FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Name = @d", ("@mc", MC), ("@d", load["LoadInvoiceAddress"]))[0][0];
            ProgramFixture.Until(() => DateTime.Now >= first.AddSeconds(1), 5); // a second on, so that the two invoices' timestamps differ
            app.Click(app.Main, "sfButtonRe");
            app.Press("No", 10); // an out-of-sequence invoice number, when offered
            // Press returns the text of the message it answered, which must report that invoicing
            // completed.
            Assert.Contains("Invoicing completed", app.Press("OK"));
            load = Loaded("IV3002");
            Assert.Equal(DateTime.Today, (DateTime)load["LoadInvoiceDate"]);
            // The invoice now on the load must carry a later dateSubmitted than the first one.
            Assert.True((DateTime)Rows("SELECT dateSubmitted FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Name = @d", ("@mc", MC), ("@d", load["LoadInvoiceAddress"]))[0][0] > first, "the invoice is not timestamped now");
            // The date is printed in "MMM d, yyyy" form, with the same invoice number.
            InPdf(Helper.pre_doc_Destination + MC + "/1001/" + load["LoadInvoiceAddress"], "Date: " + DateTime.Today.ToString("MMM d, yyyy"), "Inv# " + load["LoadInvoiceNumber"]);
            app.CloseForms();
        }

        /// <summary>
        /// Factors two invoiced loads. Both must be marked factored to the carrier's factor on one
        /// shared schedule, and the package must be offered for e-mail.
        /// </summary>
        [Fact]
        public void Factoring_two_invoices_writes_their_schedule_of_accounts_and_marks_the_loads_factored()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3111", 1250, "31011");
            Load("IV3112", 750, "31012");
            Documents("IV3111", "31011");
            Documents("IV3112", "31012");
            var form = Invoices("factorInvoicesToolStripMenuItem", "IV3111", "IV3112");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvProcessInvoices").Rows.Count == 2), 30));
            // The same button serves both factoring and, in the direct-bill window, direct
            // billing.
            app.Click(form, "btnFactorInvoices");

            // Waits until both loads show a factored amount, for up to 60 s.
            Assert.True(ProgramFixture.Until(() => Rows("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber LIKE 'IV311%' AND LoadFactoredAmount > 0", ("@mc", MC)).Length == 2, 60), "the loads are not factored");
            var loads = new[] { Loaded("IV3111"), Loaded("IV3112") };
            Assert.Equal(new[] { 1250m, 750m }, loads.Select(r => (decimal)r["LoadFactoredAmount"]));
            Assert.All(loads, r => Assert.Equal(DateTime.Today, (DateTime)r["LoadFactoredDate"]));
            Assert.All(loads, r => Assert.Equal("IV FACTOR CO", r["LoadFactoringCompany"]));
            // Both loads must point to the same schedule file.
            string schedule = loads[0]["LoadFactoringStatementAddress"].ToString();
            Assert.Equal(schedule, loads[1]["LoadFactoringStatementAddress"]);
            // The schedule is written under department 1022 and lists each invoice, load and
            // amount (formatted "C2" in the current culture), with a total of 1250 + 750 = 2000.
            InPdf(Helper.pre_doc_Destination + MC + "/1022/" + schedule, "SCHEDULE OF ACCOUNTS", "TO: IV FACTOR CO", "31011", "IV3111", 1250m.ToString("C2"),
                "31012", "IV3112", 750m.ToString("C2"), "2 INVOICES - THIS SCHEDULE:", 2000m.ToString("C2"));
            // the package goes to the factor by e-mail, for the user to send
            var email = app.Window<frmEmail>(30);
            // frmEmail keeps its recipients and attachments in static fields, so they can be read
            // without reaching into the window.
            Assert.Equal(new[] { "schedules@ivfactor.test" }, frmEmail.emailTo);
            Assert.Contains(frmEmail.emailAttachments, a => a.EndsWith("31011.pdf"));
            app.CloseForms();
        }

        /// <summary>
        /// Calls the e-mail splitter directly on two large files and checks that its drafts, taken
        /// together, attach each file exactly once.
        /// </summary>
        [Fact]
        public void A_factoring_package_past_the_size_limit_is_e_mailed_in_parts_that_hold_every_file()
        {
            app.CloseForms();
            app.LogIn(MC);
            const string from = "package@ivcarrier.test";
            // Drafts are written as .eml files under the configured OutlookMailFolder, per sender.
            // The folder is emptied first, so only this call's drafts are counted.
            string drafts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["OutlookMailFolder"], from, "Drafts");
            if (Directory.Exists(drafts)) Directory.Delete(drafts, true);
            Directory.CreateDirectory(drafts);
            // A unique temp folder keeps the files apart from other runs.
            string folder = Path.Combine(Path.GetTempPath(), "ivpack-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // two scans of 6 and 5 MB, more than one e-mail of 10 MB holds
            var files = new[] { "31501.pdf", "31502.pdf" }.Select(f => Path.Combine(folder, f)).ToList();
            // 6 << 20 is 6,291,456 bytes and 5 << 20 is 5,242,880, 11 MB in all.
            File.WriteAllBytes(files[0], new byte[6 << 20]);
            File.WriteAllBytes(files[1], new byte[5 << 20]);

            // The method is found by type and method name through reflection and invoked as static
            // (null target). Its arguments are the files, the sender, the recipient and the
            // message body.
            typeof(Helper).Assembly.GetType("ELNEBEX.BusinessLogic.emails.emailDataFunction").GetMethod("sendEmailsWithDocumentSizeConsideration")
                .Invoke(null, new object[] { files, from, "schedules@ivfactor.test", "Our schedule is attached." });
            // Collects attachment file names across every draft.
            var attached = Directory.GetFiles(drafts, "*.eml").SelectMany(f => MimeKit.MimeMessage.Load(f).Attachments.Select(a => a.ContentDisposition.FileName));
            // Sorted, the names must be exactly the two files: none lost, none sent twice.
            Assert.Equal(new[] { "31501.pdf", "31502.pdf" }, attached.OrderBy(n => n));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Direct-bills two loads not to be factored. It must set their direct-billing fields and
        /// write a schedule, while leaving factoring untouched.
        /// </summary>
        [Fact]
        public void Direct_billing_writes_its_schedule_and_marks_the_loads_direct_billed()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3201", 1300, "32001", doNotFactor: "Yes");
            Load("IV3202", 700, "32002", doNotFactor: "Yes");
            Documents("IV3201", "32001");
            Documents("IV3202", "32002");
            var form = Invoices("directBillInvoicesToolStripMenuItem", "IV3201", "IV3202");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvProcessInvoices").Rows.Count == 2), 30));
            app.Click(form, "btnFactorInvoices");
            // Chooses the direct-bill action in the choice the program offers.
            app.Press("Process Direct Bill");

            Assert.True(ProgramFixture.Until(() => Rows("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber LIKE 'IV320%' AND DirectBillingAmount > 0", ("@mc", MC)).Length == 2, 60), "the loads are not direct billed");
            var loads = new[] { Loaded("IV3201"), Loaded("IV3202") };
            Assert.Equal(new[] { 1300m, 700m }, loads.Select(r => (decimal)r["DirectBillingAmount"]));
            Assert.All(loads, r => Assert.Equal(DateTime.Today, (DateTime)r["DirectBillingDate"]));
            // LoadFactoredAmount stays 0: direct billing writes only its own columns.
            Assert.All(loads, r => Assert.Equal(0m, (decimal)r["LoadFactoredAmount"]));
            string schedule = loads[0]["DirectBillingStatementAddress"].ToString();
            // The schedule file name ends in DirectBillingStatement.pdf and lives, like the
            // factoring schedule, under department 1022.
            Assert.EndsWith("DirectBillingStatement.pdf", schedule);
            InPdf(Helper.pre_doc_Destination + MC + "/1022/" + schedule, "32001", "IV3201", "32002", "IV3202", "2 INVOICES - THIS SCHEDULE:");
            app.CloseForms();
        }

        /// <summary>
        /// A payment file paying more than the invoice (1512.5 against 1450) must save the payment
        /// and re-invoice the load at the paid amount, dated today.
        /// </summary>
        [Fact]
        public void An_Amazon_payment_file_saves_the_payment_and_re_invoices_the_load_at_the_paid_amount()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            // The block and trip IDs in the raw data match those of the payment row, so the match
            // is direct.
            AmazonPayment("IV3601", "36001", 1450, "B-IV3601|T-IV3601|DFW7|OKC1", "B-IV3601", "T-IV3601", "L-IV3601", 1512.5);

            // The re-invoice is complete once LoadInvoiceAmount reaches the paid 1512.5.
            Assert.True(ProgramFixture.Until(() => (decimal)Loaded("IV3601")["LoadInvoiceAmount"] == 1512.5m, 60), "the load is not re-invoiced");
            var pmt = Rows("SELECT pmtAmount, Payer, Date FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber = 'IV3601'", ("@mc", MC)).Single();
            Assert.Equal("1512.50|Broker", pmt["pmtAmount"] + "|" + pmt["Payer"]);
            // The payment date comes from the file's "Paid" status line, yesterday.
            Assert.Equal(DateTime.Today.AddDays(-1), (DateTime)pmt["Date"]);
            var load = Loaded("IV3601");
            // LoadAmount and LoadBrokerAmountReceipt both take the paid amount, and the invoice
            // number stays 36001.
            Assert.Equal(1512.5m, (decimal)load["LoadAmount"]);
            Assert.Equal(1512.5m, (decimal)load["LoadBrokerAmountReceipt"]);
            Assert.Equal("36001", load["LoadInvoiceNumber"]);
            Assert.Equal(DateTime.Today, (DateTime)load["LoadInvoiceDate"]);
            // The new invoice PDF shows the amount as "$ 1,512.50".
            InPdf(Helper.pre_doc_Destination + MC + "/1001/" + load["LoadInvoiceAddress"], 1512.5.ToString("$ #,##0.00"));
            // A note recording the broker payment is written once for the load.
            Assert.Single(Rows("SELECT 1 FROM tblNotes WHERE MC_Number = @mc AND LoadNumber = 'IV3601' AND NoteText LIKE 'Broker paid $ 1,512.50%'", ("@mc", MC)));
            app.CloseForms();
        }

        /// <summary>
        /// Re-invoicing a load that has no invoice shows a NO ACTION TAKEN message and writes
        /// nothing.
        /// </summary>
        [Fact]
        public void Re_invoicing_a_load_not_yet_invoiced_is_refused_and_says_so()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            // No invoice number is given, so the load has a NULL invoice number and an amount of
            // 0.
            Load("IV3001", 700);
            var form = Invoices("reInvoiceToolStripMenuItem", "IV3001");
            var reInvoice = app.Field<Button>(form, "btnReInvoice");
            // Waits until the button is enabled, that is, until the window is ready to act.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => reInvoice.Enabled), 10));
            app.Click(form, "btnReInvoice");

            var box = app.Window("frmMyMessageBox");
            Assert.Equal("NO ACTION TAKEN", app.OnUi(() => box.Text));
            Assert.Contains("not been previously Invoiced", app.OnUi(() => app.Field<TextBox>(box, "txtMessage").Text));
            app.Press("OK");
            var load = Rows("SELECT LoadInvoiceNumber, LoadInvoiceAmount FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'IV3001'", ("@mc", MC))[0];
            // The load is unchanged: still no invoice number, and an amount of 0.00.
            Assert.Equal(DBNull.Value, load["LoadInvoiceNumber"]);
            Assert.Equal("0.00", load["LoadInvoiceAmount"].ToString());
            app.CloseForms();
        }

        /// <summary>
        /// Reversing factoring clears the listed load only, even though another load shares its
        /// schedule.
        /// </summary>
        [Fact]
        public void Reversing_factoring_clears_the_factored_fields_of_the_selected_loads()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            Load("IV3101", 1100, "31001", "IV-SCHEDULE-1.pdf");
            Load("IV3102", 400, "31002", "IV-SCHEDULE-1.pdf");
            // Only IV3101 is searched, so it is the only row the reversal applies to.
            var form = Invoices("factorInvoicesToolStripMenuItem", "IV3101");
            var grid = app.Field<DataGridView>(form, "dgvProcessInvoices");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Count == 1), 30));
            app.Click(form, "deleteOrReverseFactoringToolStripMenuItem");

            // Waits for the factored amount to drop to 0.00.
            Assert.True(ProgramFixture.Until(() => Rows("SELECT LoadFactoredAmount FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'IV3101'", ("@mc", MC))[0][0].ToString() == "0.00", 20));
            var loads = Rows("SELECT LoadNumber, LoadFactoredAmount, LoadFactoredDate, LoadFactoringStatementAddress FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber IN ('IV3101','IV3102') ORDER BY LoadNumber", ("@mc", MC));
            Assert.Equal(DBNull.Value, loads[0]["LoadFactoredDate"]);
            Assert.Equal(DBNull.Value, loads[0]["LoadFactoringStatementAddress"]);
            // IV3102, on the same schedule but not listed, keeps its 400.00.
            Assert.Equal("400.00", loads[1]["LoadFactoredAmount"].ToString());
            app.CloseForms();
        }

        /// <summary>
        /// A line of a factor's PDF funding report is matched by invoice number (36001) to a load
        /// invoiced yesterday, even though the load was picked up 100 days ago.
        /// </summary>
        [Fact]
        public void A_funding_pdf_line_is_matched_to_the_load_invoiced_days_before_though_picked_up_months_before()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed(MC, "PHOENIX CAPITAL GROUP, LLC");
            // the factor's configured report words, under a number of its own so the other tests keep theirs unconfigured
            Sql("UPDATE tblFactoringCompany SET FNumber = '9282' WHERE MC = @mc", ("@mc", MC));
            Sql("DELETE FROM tblConfiguredFactoringCo WHERE FNumber = '9282'");
            // Ties the configured report words of the PDF upload to FNumber 9282, the number this
            // carrier's factor now has.
            Sql("INSERT INTO tblConfiguredFactoringCo (FName, FNumber, PdfPurchasesReport) VALUES ('PHOENIX CAPITAL GROUP, LLC', '9282', 'NAMEphoenix capital|NAMEschedule of purchases')");
            Load("IV3601", 1000, "36001");
            // Moves only the load date back 100 days. The invoice date stays yesterday.
            Sql("UPDATE tblLoads1 SET LoadDate = CURDATE() - INTERVAL 100 DAY WHERE LoadThisCo = @mc AND LoadNumber = 'IV3601'", ("@mc", MC));
            string report = Helper.doc_Destination + "/PDF_FUNDING_DATA.txt";
            // Deleting the report first means its presence afterwards proves this upload wrote it.
            File.Delete(report);
            // The PDF text holds the two heading lines, then one purchase line: invoice 36001, a
            // debtor name, PO-36, today's date and the amounts.
            var file = ProgramFixture.Pdf("/tmp/iv36.pdf", "Phoenix Capital Group\nSchedule of Purchases\n36001 IVBROKER PO-36 " + DateTime.Today.ToString("MM/dd/yyyy") + " 1000.00 0.00");

            app.Click(app.Main, "uploadFactoringReceiptsToolStripMenuItem");
            var form = app.Window<frmUploadSpreadsheetNew>();
            var header = app.Field<Label>(form, "labelDeptHeader");
            app.Click(form, "buttonGetFile");
            var box = app.Window("frmInputCommands");
            // Answers the input prompt with "PDF", choosing the PDF path of the upload instead of
            // a spreadsheet.
            app.OnUi(() => { app.Field<TextBox>(box, "textBox3").Text = "PDF"; app.Post(app.Field<Button>(box, "btnOK").PerformClick); return 0; });
            PickFile(file);
            // Finished when the label says the PDF upload was processed or could not be.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => header.Text == "PDF Upload Processed" || header.Text.Contains("could not")), 60), "upload gave: " + app.OnUi(() => header.Text));
            // the funding report pairs the line with the invoice of the load
            Assert.True(File.Exists(report), "no funding report: " + app.OnUi(() => header.Text));
            // The report pairs the invoice number and its PO on one tab-separated line.
            Assert.Contains("36001\tPO-36", File.ReadAllText(report));
            app.CloseForms();
        }

        /// <summary>
        /// With the attachment limit set to 1 MB, three invoices with large BOL scans must be split
        /// across several e-mail folders, and no folder may exceed the limit.
        /// </summary>
        [Fact]
        public void A_factoring_package_is_split_into_e_mails_that_each_keep_to_the_size_limit()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            var loads = new[] { "IV3701", "IV3702", "IV3703" };
            for (int i = 0; i < loads.Length; i++)
            {
                // Invoice numbers 37001 to 37003 match loads IV3701 to IV3703.
                Load(loads[i], 1000, "3700" + (i + 1));
                Documents(loads[i], "3700" + (i + 1));
                // a BOL scan of about 0.6 MB, so two invoices are more than one e-mail of 1 MB holds
                var pixels = new byte[448 * 448 * 3];
                // Random bytes, seeded by i so each run is the same, compress poorly, so each PDF
                // stays near its raw 448 × 448 × 3 = 602,112 bytes.
                new Random(i).NextBytes(pixels);
                // Overwrites the small BOL file that Documents just wrote.
                using (var fs = new FileStream(Helper.pre_doc_Destination + MC + "/1001/BOL-" + loads[i] + ".pdf", FileMode.Create))
                {
                    var doc = new iTextSharp.text.Document();
                    iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                    doc.Open();
                    // A raw image of 448 × 448 pixels with 3 colour components of 8 bits each.
                    doc.Add(iTextSharp.text.Image.GetInstance(448, 448, 3, 8, pixels));
                    doc.Close();
                }
            }
            var form = Invoices("factorInvoicesToolStripMenuItem", loads);
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvProcessInvoices").Rows.Count == 3), 30));
            // The limit box is in MB, so "1" means the 1 << 20 byte check below.
            app.OnUi(() => app.Field<TextBox>(form, "txtMaxFileAttachmentSize").Text = "1");
            app.Click(form, "btnFactorInvoices");

            // The e-mail window appears once the package is built, within 90 s.
            app.Window<frmEmail>(90);
            // each e-mail attaches every file of one For_Email_Number folder of the package
            var package = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/TalneVik/MC_" + MC).GetDirectories("*FactoringPackage").OrderBy(d => d.CreationTime).Last();
            // One file list per For_Email_Number_ folder, one folder per e-mail.
            var emails = package.GetDirectories("For_Email_Number_*").Select(d => d.GetFiles()).ToList();
            // Each invoice PDF appears once across all e-mails.
            Assert.Equal(new[] { "37001.pdf", "37002.pdf", "37003.pdf" }, emails.SelectMany(e => e).Select(f => f.Name).Where(n => n.StartsWith("3700")).OrderBy(n => n));
            // Each e-mail's files total at most 1 << 20 = 1,048,576 bytes.
            Assert.All(emails, e => Assert.True(e.Sum(f => f.Length) <= 1 << 20, string.Join(", ", e.Select(f => f.Name)) + " are past 1 MB"));
            app.CloseForms();
        }

        /// <summary>
        /// When the payment's block ID is on no load, the trip ID alone must tie the payment to the
        /// load.
        /// </summary>
        [Fact]
        public void An_Amazon_payment_whose_block_id_is_not_on_file_is_matched_to_its_load_by_trip_id()
        {
            app.CloseForms();
            app.LogIn(MC);
            Seed();
            // the payment's block ID is on no load; its trip ID is on this one
            AmazonPayment("IV3801", "38001", 900, "B-IV3800|T-IV3801|DFW7|OKC1", "B-IV3899", "T-IV3801", "L-IV3801", 980);

            // The match is proved by the re-invoice from 900 to the paid 980.
            Assert.True(ProgramFixture.Until(() => (decimal)Loaded("IV3801")["LoadInvoiceAmount"] == 980m, 60), "the payment is not matched to the load");
            // Exactly one payment of 980.00 is saved for the load.
            Assert.Equal("980.00", Rows("SELECT pmtAmount FROM tblBrokerFactoringPmtsMain WHERE MC_Number = @mc AND LoadNumber = 'IV3801'", ("@mc", MC)).Single()["pmtAmount"].ToString());
            app.CloseForms();
        }
    }
}
