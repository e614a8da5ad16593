using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Fuel and IFTA: fuel-card transactions uploaded from a spreadsheet, a fuel card assigned to a driver
    /// and a quarter's IFTA tax and IRP shares, for a carrier of these tests.
    /// </summary>
    [Collection("program")]
    public class FuelIftaTests
    {
        readonly ProgramFixture app;
        public FuelIftaTests(ProgramFixture app) { this.app = app; }

        const string MC = "703300";

        static DataTable Rows(string sql, params (string, object)[] values) => ProgramFixture.Rows(sql, values.Concat(new[] { ("@mc", (object)MC) }).ToArray());

        [Fact]
        public void Fuel_card_transactions_of_a_spreadsheet_are_saved_as_expenses_under_their_fuel_ledger()
        {
            app.LogIn(MC);
            // the carrier's ledger for diesel, as the fuel-card setup keeps it
            ProgramFixture.Sql("INSERT INTO tblFuelCardParameters (ExpenseCode, ExpenseLedger, ChartOfAccountCode) SELECT 'ULSD', 'Fuel - Truck', '401' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblFuelCardParameters WHERE ExpenseCode = 'ULSD')");
            DateTime day1 = DateTime.Today.AddDays(-10), day2 = DateTime.Today.AddDays(-9);
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "t3-fuel-" + Guid.NewGuid().ToString("N"))).FullName, "transactions.xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Transactions");
                object[][] rows = {
                    new object[] { "Transaction Date", "Transaction Time", "Card Number", "Driver ID", "Location Name", "City", "State", "Item", "Gallons", "Amount" },
                    new object[] { day1.ToString("MM/dd/yyyy"), "08:30", "7083051234544101", "T3D44", "PILOT 123", "DALLAS", "TX", "ULSD", 100.5, 402.00 },
                    new object[] { day2.ToString("MM/dd/yyyy"), "14:10", "7083051234544101", "T3D44", "LOVES 456", "OKLAHOMA CITY", "OK", "ULSD", 80, 300.00 } };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) sheet.Cell(r + 1, c + 1).Value = XLCellValue.FromObject(rows[r][c]);
                book.SaveAs(file);
            }

            app.Click(app.Main, "fuelTransactionsToolStripMenuItem");
            var form = app.Window("frmUploadSpreadsheetNew");
            app.OnUi(() => app.Field<ComboBox>(form, "comboBoxSelectFuelCardProvider").Text = "T3 FUEL CARD");
            var getFile = app.Field<Button>(form, "buttonGetFile");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => getFile.Visible), 10), "no Get File button for the provider");
            app.Click(form, "buttonGetFile");
            app.PickFile(file);

            // no saved layout knows these columns: the universal reader matches them and the user goes on
            Assert.Contains("SPREADSHEET COLUMNS NOT SETUP", app.Press("OK", 60));
            Assert.Contains("Complete Fuel Spreadsheet Mapping", app.Press("Continue Import"));
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => form.Text) == "SAVED!!!", 60), "the upload did not finish");

            var saved = Rows("SELECT Date, Time, Card_Number, Driver_Number, Vendor_Name, Vendor_State, Truck_Diesel_Galons, Truck_Diesel_Dollars, OtherExp1, ChartOfAcc FROM tblExpensesMain WHERE MC_Number = @mc AND Card_By = 'T3 FUEL CARD' AND Card_Number = '44101' ORDER BY Date").Rows;
            Assert.Equal(2, saved.Count);
            Assert.Equal(new object[] { day1, "08:30:00", "44101", "T3D44", "PILOT 123", "TX", 100.5, 402.00m, "Fuel - Truck", "401" }, saved[0].ItemArray);
            Assert.Equal(new object[] { day2, "14:10:00", "44101", "T3D44", "LOVES 456", "OK", 80.0, 300.00m, "Fuel - Truck", "401" }, saved[1].ItemArray);
            Assert.Equal(702.00m, Rows("SELECT SUM(dExpenseAmount) FROM tblExpenseForm WHERE MC_Number = @mc AND TruckNumber = '44101' AND DriverID = 'T3D44'").Rows[0][0]);
            Assert.Contains("2 fuel transactions read, 2 new saved", app.OnUi(() => app.Field<Label>(form, "labelDeptHeader").Text));
            app.CloseForms();
        }

        [Fact]
        public void A_fuel_card_assigned_to_a_driver_gives_him_the_card_and_its_unsettled_transactions()
        {
            app.LogIn(MC);
            ProgramFixture.Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber IN ('T3D45', 'T3D46')", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) VALUES (@mc, 'T3D45', 'Cory Card'), (@mc, 'T3D46', 'Dana Deck')", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, Card_By, Card_Number, Date, Time, UniqueID, expKey, Vendor_Name, OtherExp1, OtherExp2, OtherExp3, Truck_Diesel_Dollars) " +
                "VALUES (@mc, 'T3 FUEL CARD', '45001', CURDATE(), '10:00:00', 't3card45', 't3card45', 'PILOT 77', 'Fuel - Truck', 'DALLAS, TX', 250.00, 250.00)", ("@mc", MC));

            app.Click(app.Main, "fuelCardsToolStripMenuItem");
            var form = app.Window("frmAssignFuelCards");
            var grid = app.Field<DataGridView>(form, "dgvAssignFuelCards");
            int row = app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Card_Number"].Value == "45001").Index);
            // the user picks the driver in the card's row, which marks it for saving, and saves
            app.OnUi(() =>
            {
                var drivers = (List<string>)((DataGridViewComboBoxColumn)grid.Columns["Driver_Number"]).DataSource;
                grid["Driver_Number", row].Value = drivers.First(d => d.StartsWith("T3D45 - Cory Card"));
                ProgramFixture.Handler(form, "dgvAssignFuelCards_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Driver_Number"].Index, row));
                return 0;
            });
            app.Click(form, "btnSaveAssignments");

            Assert.True(ProgramFixture.Until(() => Rows("SELECT 1 FROM tblFuelCardsAssigned WHERE MC_Number = @mc AND Card_Number = '45001' AND DriverNumber = 'T3D45' AND Card_By = 'T3 FUEL CARD' AND DateRemoved IS NULL").Rows.Count == 1, 30), "the card was not assigned");
            Assert.Equal(new object[] { "45001", "T3 FUEL CARD" }, Rows("SELECT FuelCard, FuelCard_By FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'T3D45'").Rows[0].ItemArray);
            Assert.Equal("T3D45", Rows("SELECT Driver_Number FROM tblExpensesMain WHERE MC_Number = @mc AND UniqueID = 't3card45'").Rows[0][0]);
            Assert.Equal("T3D45", Rows("SELECT DriverID FROM tblExpenseForm WHERE MC_Number = @mc AND dOther9 = 't3card45'").Rows[0][0]);
            // the reloaded list shows the card with its driver and the driver's unsettled amount
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["Card_Number"].Value == "45001"
                && r.Cells["Driver_Name"].Value?.ToString().StartsWith("T3D45") == true && (string)r.Cells["Card_NotSettled"].Value == "$ 250.00")), 10));

            // the card goes over to a second driver: the user picks him in its row, types TRANSFER to confirm and saves
            row = app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Card_Number"].Value == "45001").Index);
            app.Post(() =>
            {
                grid["Driver_Number", row].Value = ((List<string>)((DataGridViewComboBoxColumn)grid.Columns["Driver_Number"]).DataSource).First(d => d.StartsWith("T3D46 - Dana Deck"));
                ProgramFixture.Handler(form, "dgvAssignFuelCards_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Driver_Number"].Index, row));
            });
            var prompt = app.Window("frmInputCommands");
            app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = "TRANSFER");
            app.Click(prompt, "btnOK");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows[row].DefaultCellStyle.BackColor == app.Field<System.Drawing.Color>(form, "cardAssignmentBackColor")), 10), "the transfer was not marked for saving");
            app.Click(form, "btnSaveAssignments");

            Assert.True(ProgramFixture.Until(() => Rows("SELECT 1 FROM tblFuelCardsAssigned WHERE MC_Number = @mc AND Card_Number = '45001' AND DriverNumber = 'T3D46' AND DateRemoved IS NULL").Rows.Count == 1, 30), "the receiver has no open row for the card");
            Assert.Equal(1, Rows("SELECT 1 FROM tblFuelCardsAssigned WHERE MC_Number = @mc AND Card_Number = '45001' AND DriverNumber = 'T3D45' AND DateRemoved IS NOT NULL").Rows.Count);
            Assert.Equal("T3D46", Rows("SELECT Driver_Number FROM tblExpensesMain WHERE MC_Number = @mc AND UniqueID = 't3card45'").Rows[0][0]);
            app.CloseForms();
        }

        [Fact]
        public void IFTA_of_a_quarter_taxes_each_state_by_its_miles_and_fuel_and_gives_the_IRP_shares()
        {
            app.LogIn(MC);
            app.Click(app.Main, "iFTAIRPToolStripMenuItem");
            var form = app.Window("tblIFTA");
            // a quarter a year back, with its loads' state miles, its fuel and its tax rates
            string quarter = app.OnUi(() => app.Field<ComboBox>(form, "cmbIftaQuarter").Items[4].ToString());
            var day = new DateTime(int.Parse(quarter.Substring(3)), (quarter[1] - '1') * 3 + 2, 10);
            foreach (var (load, state, miles, gallons, dollars, rate) in new[] { ("T3IF1", "TX", 1000, 150, 600, 0.20), ("T3IF2", "OK", 700, 50, 200, 0.19) })
            {
                var v = new[] { ("@mc", (object)MC), ("@n", load), ("@s", state), ("@d", day), ("@m", miles), ("@g", gallons), ("@u", dollars), ("@r", rate), ("@q", quarter) };
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1, LoadAmount) VALUES (@mc, @n, @d, 'T3D47', 1500)", v);
                ProgramFixture.Sql("INSERT INTO tblIFTA (MC_Number, LoadNumber, State, Miles_Total, ifta_Key) VALUES (@mc, @n, @s, @m, CONCAT(@mc, '_', @n, '_', @s))", v);
                ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, Date, Vendor_State, Truck_Diesel_Galons, Truck_Diesel_Dollars, OtherExp1, UniqueID) VALUES (@mc, @d, @s, @g, @u, 'Fuel - Truck', CONCAT('t3ifta', @n))", v);
                ProgramFixture.Sql("DELETE FROM tblIFTA_Table WHERE IFTA_Quarter = @q AND IFTA_State = @s", v);
                ProgramFixture.Sql("INSERT INTO tblIFTA_Table (IFTA_State, IFTA_Rate, IFTA_Quarter) VALUES (@s, @r, @q)", v);
            }

            app.OnUi(() => app.Field<ComboBox>(form, "cmbIftaQuarter").Text = quarter);
            app.Click(form, "btnCalculateIfta");
            var grid = app.Field<DataGridView>(form, "dgvIFTA");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Count == 2), 30), "no IFTA lines");
            var tax = app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["State"].Value,
                r => ((double)r.Cells["Taxable_Galons"].Value, (double)r.Cells["Net_Taxable_Galons"].Value, (double)r.Cells["TaxOrCredit"].Value)));
            // 1,700 miles on 200 gallons is 8.5 mpg: Texas's 1,000 miles burn 118 gallons, 32 fewer than bought there
            Assert.Equal((118.0, -32.0, -6.40), tax["TX"]);
            Assert.Equal((82.0, 32.0, 6.08), tax["OK"]);
            var irp = app.OnUi(() => app.Field<DataGridView>(form, "dgvIRP").Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["State"].Value, r => (double)r.Cells["Percent_Of_Miles"].Value));
            Assert.Equal(58.82, irp["TX"]);
            Assert.Equal(41.18, irp["OK"]);
            Assert.Contains("Tax Due Or (Credit): ($ 0.32)", app.OnUi(() => app.Field<Label>(form, "lblIftaTotals").Text));
            app.CloseForms();
        }

        [Fact]
        public void Deleting_an_upload_whose_transactions_are_all_settled_keeps_them()
        {
            app.LogIn(MC);
            ProgramFixture.Sql("DELETE FROM tblExpensesMain WHERE MC_Number = @mc AND Card_By = 'T3 DEL CARD'", ("@mc", MC));
            ProgramFixture.Sql("DELETE FROM tblExpenseForm WHERE MC_Number = @mc AND dOther9 = 't3del1'", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, Card_By, Card_Number, Date, Time, UniqueID, expKey, Vendor_Name, OtherExp1, OtherExp3, submittedDateTime, submittedBy) " +
                "VALUES (@mc, 'T3 DEL CARD', '48001', CURDATE(), '09:00:00', 't3del1', 't3del1', 'PILOT 88', 'Fuel - Truck', 300.00, '2024-03-05 10:11:12', 'tester')", ("@mc", MC));
            // the transaction is already paid out on a driver's settlement
            ProgramFixture.Sql("INSERT INTO tblExpenseForm (MC_Number, DriverID, dOther9, dExpenseAmount, SettleDate, SettleDocNameString) VALUES (@mc, 'T3D48', 't3del1', 300.00, CURDATE(), 'Settlement_T3D48_0305.pdf')", ("@mc", MC));

            app.Click(app.Main, "fuelTransactionsToolStripMenuItem");
            var form = app.Window("frmUploadSpreadsheetNew");
            app.Click(form, "btnDisplayTransactionDeleter");
            var grid = app.Field<DataGridView>(form, "dgvFuelUploads");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["Card_By"].Value == "T3 DEL CARD")), 20), "the upload is not listed");
            app.OnUi(() => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Card_By"].Value == "T3 DEL CARD").Cells["Card_By"]);
            var delete = app.Field<Button>(form, "btnFuelUploadDelete");
            var back = app.OnUi(() => delete.BackColor);
            app.Click(form, "btnFuelUploadDelete");
            var prompt = app.Window("frmInputCommands");
            app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = "DELETE");
            app.Click(prompt, "btnOK");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => delete.BackColor == back), 30), "the delete did not finish");

            Assert.Equal(1, Rows("SELECT 1 FROM tblExpensesMain WHERE MC_Number = @mc AND expKey = 't3del1'").Rows.Count);
            Assert.Equal(1, Rows("SELECT 1 FROM tblExpenseForm WHERE MC_Number = @mc AND dOther9 = 't3del1'").Rows.Count);
            app.CloseForms();
        }

        [Fact]
        public void IFTA_miles_import_passes_over_a_load_without_dated_stops_and_saves_the_next()
        {
            app.LogIn(MC);
            string day = DateTime.Today.AddDays(-3).ToString("MM/dd/yyyy");
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "t3-ifta-" + Guid.NewGuid().ToString("N"))).FullName, "loads.xlsx");
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Loads");
                string[][] rows = {
                    new[] { "MCNumber", "LoadNumber", "TruckNumber", "Stop1_Date", "Stop1_Address", "Stop2_Date", "Stop2_Address" },
                    new[] { MC, "T3IFTA1", "T3T1", "", "*, DALLAS, TX 75201, USA", "", "*, OKLAHOMA CITY, OK 73102, USA" },
                    new[] { MC, "T3IFTA2", "T3T1", day, "*, DALLAS, TX 75201, USA", day, "*, OKLAHOMA CITY, OK 73102, USA" } };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) sheet.Cell(r + 1, c + 1).Value = rows[r][c];
                book.SaveAs(file);
            }

            app.Post(() => new ELNEBEX.UI.frmIFTAMilesOnly().Show());
            var form = app.Window<ELNEBEX.UI.frmIFTAMilesOnly>();
            app.Click(form, "buttonGetLoadsFromExcel");
            app.PickFile(file);
            var counter = app.Field<Label>(form, "lblLoadCounter");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => counter.Text).Contains("Finished"), 30), "the import did not finish");

            var saved = ELNEBEX.UI.frmIFTAMilesOnly.iftaStopsAll().Where(s => s.MCNumber == MC && s.LoadNumber.StartsWith("T3IFTA")).ToList();
            Assert.Equal(new[] { "T3IFTA2 *, DALLAS, TX 75201, USA", "T3IFTA2 *, OKLAHOMA CITY, OK 73102, USA" }, saved.Select(s => s.LoadNumber + " " + s.Stop_Address));
            app.CloseForms();
        }

        [Fact]
        public void IFTA_miles_import_from_a_text_file_saves_a_load_with_fewer_stops_than_the_header()
        {
            app.LogIn(MC);
            string day = DateTime.Today.AddDays(-3).ToString("MM/dd/yyyy");
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "t3-ifta-" + Guid.NewGuid().ToString("N"))).FullName, "loads.txt");
            File.WriteAllLines(file, new[] { "MCNumber|LoadNumber|TruckNumber|Stop1_Date|Stop1_Address|Stop2_Date|Stop2_Address|Stop3_Date|Stop3_Address",
                $"{MC}|T3IFTA3|T3T1|{day}|*, DALLAS, TX 75201, USA|{day}|*, OKLAHOMA CITY, OK 73102, USA||" });

            app.Post(() => new ELNEBEX.UI.frmIFTAMilesOnly().Show());
            var form = app.Window<ELNEBEX.UI.frmIFTAMilesOnly>();
            app.Click(form, "buttonGetLoadsFromExcel");
            // no spreadsheet picked: a text file is asked for next
            Assert.NotNull(app.Press("Cancel"));
            app.PickFile(file);
            var counter = app.Field<Label>(form, "lblLoadCounter");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => counter.Text).Contains("Finished"), 30), "the import did not finish");

            var saved = ELNEBEX.UI.frmIFTAMilesOnly.iftaStopsAll().Where(s => s.MCNumber == MC && s.LoadNumber == "T3IFTA3").ToList();
            Assert.Equal(new[] { "*, DALLAS, TX 75201, USA", "*, OKLAHOMA CITY, OK 73102, USA" }, saved.Select(s => s.Stop_Address));
            app.CloseForms();
        }
    }
}
