using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>Create invoices: the run goes on past opening its report for the user.</summary>
    [Collection("program")]
    public class CreateInvoicesTests
    {
        readonly ProgramFixture app;
        public CreateInvoicesTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void Create_invoices_writes_both_invoices_and_marks_the_loads_invoiced()
        {
            app.CloseForms();
            ProgramFixture.Carrier("701703", "Invoice Run Co", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("INSERT INTO tblFactoringCompany (MC, FNumber, FName, FEmail) VALUES ('701703', '0001', 'No Factoring', 'office@example.test')");
            ProgramFixture.Sql("INSERT INTO tblBrokers (BrName, BrokerLineAddressInvoice) VALUES ('Acme Logistics 29', '5 Broker Way, Chicago, IL 60601')");
            foreach (var (load, amount) in new[] { ("PI2901", 1500), ("PI2902", 2200) })
            {
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadBroker, LoadDriver1, LoadDispatcher, LoadTruck, RateConfirmation, BOL, ReadyToInvoice, LoadAmount, LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredAmountReceipt, LoadBrokerAmountReceipt, Stop1, Stop2, LoadLastStopDate) " +
                    "VALUES ('701703', @n, CURDATE() - INTERVAL 3 DAY, 'Acme Logistics 29', 'D29', 'S29', 'T29', 'Confirmation', 'BOL', 'Yes', @amount, 0, 0, 0, 0, '1 Dock Rd, Dallas, TX, 75201', '2 Yard Rd, Austin, TX, 78701', CURDATE() - INTERVAL 1 DAY)", ("@n", load), ("@amount", amount));
                ProgramFixture.Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Size, Doc_Date, LoadNumber, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES (@d, 9, NOW(), @n, '1001', '701703', 'BOL', NOW())", ("@d", "1-" + load + "-BOL.pdf"), ("@n", load));
            }
            app.LogIn("701703");
            foreach (var load in new[] { "PI2901", "PI2902" })
                ProgramFixture.Pdf(Helper.doc_Destination + "/1001/1-" + load + "-BOL.pdf", "Bill of lading " + load);

            app.Click(app.Main, "invoicesToolStripMenuItem");
            var form = app.Window("frmInvoices");
            var opened = DateTime.Now;
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Control>(form, "integerTextBox1").Text) == "1001", 30));
            // the window first flashes its instructions for about 6 s in a message loop of its own
            ProgramFixture.Until(() => DateTime.Now > opened.AddSeconds(8), 10);
            // an invoice number of too few digits is refused, and the window can still be closed
            app.OnUi(() => app.Field<Control>(form, "integerTextBox1").Text = "12");
            app.Click(form, "btnCreateInvoices");
            Assert.Contains("INVOICE NUMBER REQUIRED", app.Press("OK"));
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Control>(form, "integerTextBox1").Text == "1001" && app.Field<Button>(form, "btnCloseInvoicing").Enabled), 10), "the window cannot be closed");
            app.Click(form, "btnCreateInvoices");

            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Control>(form, "integerTextBox1").Text) == "1003", 60), "the next invoice number did not advance");
            var loads = ProgramFixture.Rows("SELECT LoadNumber, LoadAmount, LoadInvoiceNumber, LoadInvoiceDate, LoadInvoiceAmount, LoadInvoiceAddress FROM tblLoads1 WHERE LoadThisCo = '701703' ORDER BY LoadInvoiceNumber");
            Assert.Equal(new[] { "1001", "1002" }, loads.Rows.Cast<System.Data.DataRow>().Select(r => r["LoadInvoiceNumber"].ToString()));
            foreach (System.Data.DataRow load in loads.Rows)
            {
                Assert.Equal(DateTime.Today, (DateTime)load["LoadInvoiceDate"]);
                Assert.Equal((decimal)load["LoadAmount"], (decimal)load["LoadInvoiceAmount"]);
                string pdf = Helper.doc_Destination + "/1001/" + load["LoadInvoiceAddress"];
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTestDocs WHERE Doc_MC = '701703' AND Doc_Title = 'Invoice'").Rows.Count == 2, 30));
            app.CloseForms();
        }
    }
}
