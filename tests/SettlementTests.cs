/*
 * UI tests of the settlement screens, mostly for carrier 725000, with a few carriers of their own
 * for the every-driver cases. Helpers seed drivers, trucks, owners, loads and expenses straight
 * into the database; Settle logs in and opens a driver's settlement the way a user does. Each fact
 * then clicks through finalizing, deposits, loans or deductions and checks the rows written. Type
 * and Confirm copy keyboard entry and typed confirmations, PayByACH and Emailed carry a finalize
 * to its end, and Figure reads one line of the summary grid. Each test uses its own driver
 * numbers, so the rows it reads are its own in the shared database, and most close all forms first
 * and last so no leftover screen catches a click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Settlements, loans, deposits, recurring deductions and expenses, each started from the
    /// Settlements screen of a driver as a user does: the driver's number typed into its box, then Get.
    /// </summary>
    [Collection("program")]
    public class SettlementTests
    {
        readonly ProgramFixture app;
        public SettlementTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// The carrier of every driver, truck, owner and load these helpers seed.
        /// </summary>
        const string MC = "725000";
        /// <summary>
        /// A date as yyyy-MM-dd, daysAgo days before today; Day(10) is the date every seeded load
        /// carries.
        /// </summary>
        static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd");

        /// <summary>A driver paid by percent (10 % carrier fee) on his truck (number + T) of its owner (number + O), as Setup saves them.</summary>
        static void Driver(string number, double payPercent = 1)
        {
            // payPercent is the driver's share, 1 by default; 0.75 leaves 25 % to the owner in the
            // summary tests. The carrier fee is fixed at 0.10 of gross.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, EmailAddress, CellPhone, DispatchPercent, DriverPayPercent, CurrentPayPlan, DBAName) VALUES (@mc, @n, 'Sam', @n, CONCAT('Sam ', @n), 'sam@drivers.test', '214-555-0101', 0.10, @p, 'Percent', '')",
                ("@mc", MC), ("@n", number), ("@p", payPercent));
            // The truck is the driver number plus T, owned by the driver number plus O; its key is
            // the MC followed by the truck number.
            ProgramFixture.Sql("INSERT INTO tblTrucks (TrMC, TrNumber, OwnerID, TrKey) VALUES (@mc, @t, @o, CONCAT(@mc, @t))", ("@mc", MC), ("@t", number + "T"), ("@o", number + "O"));
            // The owner's unique field is the MC followed by the owner number.
            ProgramFixture.Sql("INSERT INTO tblOwners (MC_Number, sStaffNumber, sFirstName, sLastName, sEmailAddress, unik_Field_Added) VALUES (@mc, @o, 'Olive', 'Owner', 'olive@owners.test', CONCAT(@mc, @o))", ("@mc", MC), ("@o", number + "O"));
        }

        /// <summary>A delivered load (rate con and BOL in) ten days ago.</summary>
        static void Load(string number, string driver, double amount) =>
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadLastStopDate, LoadBroker, LoadAmount, LoadDispatchPercent, LoadDispatchFee, LoadDriver1, LoadTruck, LoadTrailer, LoadDispatcher, BOL, RateConfirmation, Stop1, Stop2) VALUES (@mc, @n, @d, @d, 'Acme Brokers', @a, 0.10, 0.05, @dr, CONCAT(@dr, 'T'), 'TR1', CONCAT(@dr, 'D'), 'BOL', 'Confirmation', 'Dallas, TX', 'Tulsa, OK')",
                ("@mc", MC), ("@n", number), ("@d", Day(10)), ("@a", amount), ("@dr", driver));

        /// <summary>
        /// Dated nine days ago on the driver's truck. In the first settlement test, Fuel with 401
        /// lands under less Fuel, Tolls with 420 under less Other and Driver Advance with 310 under
        /// less Driver Advances.
        /// </summary>
        static void Expense(string driver, string type, double amount, string chart) =>
            ProgramFixture.Sql("INSERT INTO tblExpenseForm (MC_Number, DriverID, dExpenseDate, TruckNumber, dSelectExpenseType, dExpenseFor, dExpenseAmount, dExpenseAmountRefundable, dExpenseLocation, ChartOfAccNumber) VALUES (@mc, @dr, @d, CONCAT(@dr, 'T'), @t, 'VENDOR', @a, 0, 'Dallas, TX', @c)",
                ("@mc", MC), ("@dr", driver), ("@d", Day(9)), ("@t", type), ("@a", amount), ("@c", chart));

        /// <summary>Settlements-All, the driver's number typed into the driver box, Get.</summary>
        frmSettlementsNew Settle(string driver)
        {
            // Makes this carrier the logged-in one before the menu is used.
            app.LogIn(MC);
            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            var f = (frmSettlementsNew)app.Window("frmSettlementsNew");
            var box = app.Field<TextBox>(f, "txtSettleDriver2");
            // The box gets the focus before its text is set, as a user's typing would.
            app.OnUi(() => { f.Activate(); box.Focus(); box.Text = driver; return 0; });
            // Moving the focus to Get leaves the driver box, so its leave handling runs before the
            // click, as when a user tabs away.
            app.OnUi(() => app.Field<Button>(f, "btnGetSettlementDriver").Focus());
            app.Click(f, "btnGetSettlementDriver");
            // The settlement counts as shown once the driver label names this driver and the
            // summary table has more than 20 lines, within 30 seconds.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Label>(f, "lblDriverNumberSettle2").Text == driver
                && app.Field<DataGridView>(f, "dgvDriverSettleSummary").DataSource is DataTable t && t.Rows.Count > 20), 30), "the driver's settlement is not shown");
            return f;
        }

        /// <summary>Types into a box that has the focus, then leaves it as Tab does.</summary>
        void Type(Form f, string box, string text)
        {
            var c = app.Field<Control>(f, box);
            // SelectNextControl moves forward through tab stops, nested controls included, with
            // wrap-around, so the box's leave and validation handlers run as on Tab.
            app.OnUi(() => { f.Activate(); c.Focus(); c.Text = text; f.SelectNextControl(c, true, true, true, true); return 0; });
        }

        /// <summary>Answers the typed confirmation prompt.</summary>
        void Confirm(string word)
        {
            // The prompt is found by its type name; textBox3 is where the word is typed.
            var prompt = app.Window("frmInputCommands");
            app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = word);
            app.Click(prompt, "btnOK");
        }

        /// <summary>The payment of a finalized statement made by ACH (no check to print).</summary>
        void PayByACH(string payee)
        {
            // The payment window is found by its title, PAYMENT: followed by the payee's full
            // name.
            var payment = app.Window("PAYMENT: " + payee);
            // The first combo box sets the method; with ACH, OK finishes the payment.
            app.OnUi(() => payment.Controls.OfType<ComboBox>().First().Text = "ACH");
            app.Press("OK");
        }

        /// <summary>The end of a finalize: the statement offered for e-mail (once the notice that Outlook is not set up is read).</summary>
        /// <summary>Drivers PREFIX1 and PREFIX2 of the carrier; the expense screen filled in for the first (more adds to
        /// it), set for every driver as its confirmation asks, and saved.</summary>
        void ExpenseForEveryDriver(string mc, string prefix, string description, string amount, string vendor, Action<Form> more = null)
        {
            // Drivers with a start date and no pay plan, enough for the expense screen's driver
            // list.
            foreach (var d in new[] { prefix + "1", prefix + "2" })
                ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, StartDate) VALUES (@mc, @d, 'Sam', @d, CONCAT('Sam ', @d), '2024-01-01')", ("@mc", mc), ("@d", d));
            app.LogIn(mc);
            // Waits until the second driver is in Helper.master_Drivers, the list the program
            // loads after login.
            Assert.True(ProgramFixture.Until(() => Helper.master_Drivers.Select("DriverNumber = '" + prefix + "2'").Length > 0, 30), "the drivers are not loaded");
            app.Click(app.Main, "driverExpenseToolStripMenuItem");
            var expense = app.Window<frmAddExpenseNew>();
            // The every-driver box becoming enabled is the sign the form has loaded.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<ComboBox>(expense, "cmbExpExpenseIsForEveryDriver").Enabled), 30), "the form is not loaded");
            app.OnUi(() =>
            {
                app.Field<ComboBox>(expense, "cmbExpenseIDNumber").Text = prefix + "1";
                app.Field<Control>(expense, "txtExpExpenseDescription").Text = description;
                app.Field<Control>(expense, "txtExpExpenseAccountingCode").Text = "5100";
                app.Field<Control>(expense, "txtExpExpenseAmount").Text = amount;
                app.Field<Control>(expense, "txtExpExpenseRefundableAmount").Text = "0.00";
                app.Field<Control>(expense, "txtExpExpenseVendorName").Text = vendor;
                app.Field<Control>(expense, "txtExpExpenseVendorAddress").Text = "DALLAS, TX 75201";
                // more runs inside the same UI call after the common fields, so it can set dates
                // and recurrence before the every-driver choice.
                more?.Invoke(expense);
                return 0;
            });
            // Post does not wait for the change handler, which opens the confirmation prompt
            // answered next.
            app.Post(() => app.Field<ComboBox>(expense, "cmbExpExpenseIsForEveryDriver").Text = "Yes");
            var confirm = app.Window<frmInputCommands>();
            var typed = app.Field<TextBox>(confirm, "textBox3");
            // The prompt is taken as ready once textBox3 holds text; only then is it replaced with
            // ALL DRIVERS.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => typed.Text) != "", 30));
            app.OnUi(() => typed.Text = "ALL DRIVERS");
            app.Click(confirm, "btnOK");
            // Save is pressed only after the prompt has closed.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !confirm.Visible), 30));
            app.Click(expense, "btnExpExpenseSave");
        }

        /// <summary>
        /// Polls up to 60 seconds. Each pass closes the notices whose title matches, so they do not
        /// stand in front, and it passes once a mail form is visible.
        /// </summary>
        void Emailed(string who) =>
            Assert.True(ProgramFixture.Until(() => app.OnUi(() =>
            {
                // ToList copies the matching forms first, because closing one changes
                // Application.OpenForms while it is being walked.
                foreach (var notice in Application.OpenForms.OfType<frmMyMessageBox>().Where(m => m.Text.Contains("OUTLOOK")).ToList()) notice.Close();
                return Application.OpenForms.OfType<frmEmail>().Any(e => e.Visible);
            }), 60), who + ": no e-mail of the statement");

        /// <summary>
        /// Takes the first summary row whose header starts with the text; a value that is not a
        /// double counts as 0. The result is rounded to cents away from zero, so 846.125 becomes
        /// 846.13.
        /// </summary>
        static double Figure(DataTable summary, string header) =>
            Math.Round(summary.Rows.Cast<DataRow>().First(r => r["Headers"].ToString().StartsWith(header))["ValuesSelected"] is double d ? d : 0, 2, MidpointRounding.AwayFromZero);

        [Fact]
        public void A_driver_settlement_finalized_pays_the_driver_his_share_and_marks_his_loads_and_expenses_settled()
        {
            app.CloseForms();
            // The driver keeps 75 %, leaving the owner 25 %.
            Driver("ST37", 0.75);
            Load("ST37-1", "ST37", 2500);
            Load("ST37-2", "ST37", 1800);
            Expense("ST37", "Fuel", 450, "401");
            Expense("ST37", "Tolls", 35.50, "420");
            Expense("ST37", "Driver Advance", 200, "310");
            var f = Settle("ST37");

            var summary = app.OnUi(() => (DataTable)app.Field<DataGridView>(f, "dgvDriverSettleSummary").DataSource);
            // 2,500 + 1,800 = 4,300 gross; the 10 % carrier fee is 430, leaving 3,870 payable.
            Assert.Equal(4300, Figure(summary, "Gross Amount"));
            Assert.Equal(430, Figure(summary, "Carrier Fee"));
            Assert.Equal(3870, Figure(summary, "GROSS PAYABLE"));
            // Fuel comes off by itself, while the 35.50 of tolls shows as other.
            Assert.Equal(450, Figure(summary, "less Fuel"));
            Assert.Equal(35.50, Figure(summary, "less Other"));
            // 25 % of 3,870 − 450 − 35.50 = 3,384.50 is 846.125, rounded to 846.13.
            Assert.Equal(846.13, Figure(summary, "Owner's Share (25.00 %)"));
            Assert.Equal(200, Figure(summary, "less Driver Advances"));
            // Matches the driver's 75 % of 3,384.50 (2,538.375) less the 200 advance: 2,338.375,
            // rounded to cents.
            Assert.Equal(2338.38, Figure(summary, "DRIVER NET SETTLEMENT"));

            // Finalize opens the payment window and then the statement mail, both handled next.
            app.Click(f, "btnDriverSettlementFinalize");
            PayByACH("Sam ST37");
            Emailed("driver");

            // The YTD row is polled for up to 60 seconds before it is read.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblYTD WHERE MC_Number = @mc AND StaffID = 'ST37'", ("@mc", MC)).Rows.Count > 0, 60), "no YTD row");
            var ytd = ProgramFixture.Rows("SELECT * FROM tblYTD WHERE MC_Number = @mc AND StaffID = 'ST37'", ("@mc", MC)).Rows[0];
            string statement = ytd["SettleDocName"].ToString();
            // The statement file name ends with the driver number and a fixed suffix; the loads,
            // expenses and documents below must carry this same name.
            Assert.EndsWith("-ST37-Settlement Statement.pdf", statement);
            // The same department code is expected on the stored document below.
            Assert.Equal("1007", ytd["Dept"].ToString());
            // 2,902.50 is 0.75 of the 3,870.00 gross payable; the net payable equals the summary's
            // driver net.
            Assert.Equal((2902.50m, 2338.38m), ((decimal)ytd["YTDAmount"], (decimal)ytd["YTDNetPayable"]));
            var loads = ProgramFixture.Rows("SELECT LoadDriver1SettleAddress, LoadDriver1SettleDate FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadDriver1 = 'ST37'", ("@mc", MC));
            // Every load of the driver points to this statement and has a settle date.
            Assert.All(loads.Rows.Cast<DataRow>(), r => { Assert.Equal(statement, r[0].ToString()); Assert.NotEqual(DBNull.Value, r[1]); });
            // All three expenses seeded for the driver are tied to the statement.
            Assert.Equal(3, ProgramFixture.Rows("SELECT 1 FROM tblExpenseForm WHERE MC_Number = @mc AND DriverID = 'ST37' AND SettleDocNameString = @s", ("@mc", MC), ("@s", statement)).Rows.Count);
            // The statement is filed once among the driver's documents.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept = '1007' AND OtherIDNumber = 'ST37' AND Doc_Name = @s", ("@mc", MC), ("@s", statement)).Rows.Count == 1, 60),
                "the statement is not among the driver's documents");
            app.CloseForms();
        }

        [Fact]
        public void The_owner_and_the_dispatcher_are_settled_after_the_driver_with_their_shares()
        {
            app.CloseForms();
            Driver("ST36", 0.75);
            Load("ST36-1", "ST36", 2000);
            // The dispatcher is inserted only when absent, so a rerun does not add a second row.
            ProgramFixture.Sql("INSERT INTO tblStaff (MC_Number, sStaffNumber, sFirstName, sLastName, sEmailAddress, unik_Field_Added) SELECT @mc, 'ST-DSP', 'Dana', 'Dispatch', 'dana@staff.test', 'ST-DSP' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblStaff WHERE unik_Field_Added = 'ST-DSP')", ("@mc", MC));
            // The dispatcher and a 3.5 % fee are set after Load seeds the load with its defaults.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadDispatcher = 'ST-DSP', LoadDispatchFee = 0.035 WHERE LoadThisCo = @mc AND LoadNumber = 'ST36-1'", ("@mc", MC));
            // The driver is settled and paid first; the owner and dispatcher follow in the loop.
            var f = Settle("ST36");
            app.Click(f, "btnDriverSettlementFinalize");
            PayByACH("Sam ST36");
            Emailed("driver");
            app.CloseForms();

            // The two rounds differ only in the tab, box and grid names built from who, the number
            // typed and the payable expected.
            foreach (var (who, number, grid, payable) in new[] { ("Owner", "ST36O", "dataGridView2", "$ 450.00"), ("Dispatcher", "ST-DSP", "dataGridView1", "$ 70.00") })
            {
                app.Click(app.Main, "settlementsAllToolStripMenuItem");
                f = (frmSettlementsNew)app.Window("frmSettlementsNew");
                // Each round opens a fresh settlement window and switches to the tab named after
                // who.
                app.OnUi(() => app.Field<TabControl>(f, "tabControlSettlementsNew").SelectedTab = app.Field<TabPage>(f, "tabPage" + who + "Settlement"));
                var box = app.Field<TextBox>(f, "txtSettle" + who);
                app.OnUi(() => { f.Activate(); box.Focus(); box.Text = number; return 0; });
                // Typing the number fills the search grid, whose first row names the person before
                // Get is pressed.
                Assert.StartsWith(number + " - " + (who == "Owner" ? "Olive Owner" : "Dana Dispatch"), app.OnUi(() => app.Field<DataGridView>(f, grid).Rows[0].Cells[0].Value.ToString()));
                // Focus moves to Get first, so the number box is left before the click.
                app.OnUi(() => app.Field<Button>(f, "btnGetSettlement" + who).Focus());
                app.Click(f, "btnGetSettlement" + who);
                // the owner's 25 % of the driver's 1,800.00 payable (the search list filled as the number was typed); the
                // dispatcher's 3.5 % of the 2,000.00 load
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Label>(f, "lbl" + who + "Payable").Text) == "Payable (Selected): " + payable, 30), who + " payable");
                app.Click(f, "btn" + who + "SettlementFinalize");
                PayByACH(who == "Owner" ? "Olive Owner" : "Dana Dispatch");
                Emailed(who);
                app.CloseForms();
            }
            // The owner's row is tied to the driver's statement, dated as paid, and paid 450.
            Assert.Equal(1, ProgramFixture.Rows("SELECT 1 FROM tblDispatcherAndOwnerSettle WHERE MC_Number = @mc AND IDNumber = 'ST36O' AND SettleStatementAddress LIKE '%-ST36-%' AND DatePaid IS NOT NULL AND Paid = 450", ("@mc", MC)).Rows.Count);
            // The dispatcher's row is per load: 70 paid for this load.
            Assert.Equal(1, ProgramFixture.Rows("SELECT 1 FROM tblDispatcherAndOwnerSettle WHERE MC_Number = @mc AND IDNumber = 'ST-DSP' AND LoadNumber = 'ST36-1' AND Paid = 70", ("@mc", MC)).Rows.Count);
        }

        [Fact]
        public void A_truck_whose_second_owner_is_its_first_books_the_owner_share_once()
        {
            app.CloseForms();
            Driver("ST44", 0.75);
            // The truck's second owner is the same owner as its first.
            ProgramFixture.Sql("UPDATE tblTrucks SET OwnerID2 = OwnerID WHERE TrMC = @mc AND TrNumber = 'ST44T'", ("@mc", MC));
            Load("ST44-1", "ST44", 2000);
            var f = Settle("ST44");
            app.Click(f, "btnDriverSettlementFinalize");
            PayByACH("Sam ST44");
            Emailed("driver");
            // One department 1009 row of 450 (25 % of the 1,800 payable on a 2,000 load) means the
            // share is booked once, not once per owner field.
            var booked = ProgramFixture.Rows("SELECT Payable FROM tblDispatcherAndOwnerSettle WHERE MC_Number = @mc AND IDNumber = 'ST44O' AND Department = '1009'", ("@mc", MC));
            Assert.Equal(new[] { 450m }, booked.Rows.Cast<DataRow>().Select(r => (decimal)r[0]));
            app.CloseForms();
        }

        [Fact]
        public void A_percentage_change_for_selected_loads_only_with_no_load_ticked_changes_no_load()
        {
            app.CloseForms();
            Driver("ST45");
            Load("ST45-1", "ST45", 1500);
            Load("ST45-2", "ST45", 1200);
            var f = Settle("ST45");
            app.Click(f, "btnEditDriverPercentage");
            var panel = app.Field<GroupBox>(f, "groupBoxEditDriverPercentage");
            app.OnUi(() =>
            {
                // Every load's Select box is cleared, so none is ticked while the change is
                // limited to selected loads.
                foreach (DataGridViewRow r in app.Field<DataGridView>(f, "driverSettleLoads").Rows) if (!r.IsNewRow) r.Cells["Select"].Value = false;
                app.Field<CheckBox>(f, "checkBoxUpdateSelectedLoadsOnly").Checked = true;
                return 0;
            });
            app.Click(f, "btnUpdatePercentages");
            bool Asked() => Application.OpenForms.OfType<frmInputCommands>().Any(p => p.Visible);
            // The program may ask for a typed confirmation or end the change at once; either
            // counts, and CHANGE is typed only when asked.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => Asked() || !panel.Visible), 30), "the change is neither asked nor ended");
            if (app.OnUi(() => Asked())) Confirm("CHANGE");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !panel.Visible), 30), "the change does not end");
            // Both loads keep the 0.10 dispatch percent they were seeded with.
            Assert.Equal(new[] { 0.10, 0.10 }, ProgramFixture.Rows("SELECT LoadDispatchPercent FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadDriver1 = 'ST45'", ("@mc", MC)).Rows.Cast<DataRow>().Select(r => (double)r[0]));
            app.CloseForms();
        }

        [Fact]
        public void All_loads_and_expenses_marks_a_load_settled_and_back_and_saves_the_loads_as_Excel()
        {
            app.CloseForms();
            Driver("ST38");
            Load("ST38-1", "ST38", 1500);
            Load("ST38-2", "ST38", 0);
            // Load always passes a number, so the second load's amount is set to NULL afterwards.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadAmount = NULL WHERE LoadThisCo = @mc AND LoadNumber = 'ST38-2'", ("@mc", MC));
            var f = Settle("ST38");
            // Each action reopens the window in Load mode with only ST38-1 selected, so the
            // buttons act on that one load.
            Form Open()
            {
                app.Click(f, "btnViewAllLoadsAndExpenses");
                var all = app.Window("frmAllLoadsAllExpenses");
                var grid = app.Field<DataGridView>(all, "dgvDriverExpenseAllLoads");
                app.OnUi(() =>
                {
                    app.Field<ComboBox>(all, "cmbSelectLoadsOrExpenses").Text = "Load";
                    grid.ClearSelection();
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["LoadNumber"].Value.ToString() == "ST38-1").Selected = true;
                    return 0;
                });
                return all;
            }
            // The settle address of ST38-1, empty when the load is not settled.
            string Settled() => ProgramFixture.Rows("SELECT LoadDriver1SettleAddress FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'ST38-1'", ("@mc", MC)).Rows[0][0].ToString();

            var window = Open();
            // a load without an amount counts as 0 in the driver's total
            Assert.Equal("$ 1,500.00", app.OnUi(() => app.Field<ListView>(window, "listView1").Items[0].SubItems[1].Text));
            // Marking settled, confirmed with REMOVE, writes an address starting NOT RECORDED by
            // instead of a statement name.
            app.Click(window, "btnDriverExpenseMarkAsSettled");
            Confirm("REMOVE");
            Assert.True(ProgramFixture.Until(() => Settled().StartsWith("NOT RECORDED by "), 30), "the load is not marked settled");

            window = Open();
            // Marking not settled, confirmed with REVERSE, empties the address again.
            app.Click(window, "btnDriverExpenseMarkAsNotSettled");
            Confirm("REVERSE");
            Assert.True(ProgramFixture.Until(() => Settled() == "", 30), "the load is not marked back");

            window = Open();
            app.Click(window, "buttonSaveAsExcel");
            // The saved file's path is read through reflection from a private static field of
            // ManageDocuments.
            var saved = typeof(Helper).Assembly.GetType("ELNEBEX.BusinessLogic.formats.ManageDocuments").GetField("savedExcelOrPDFDocument", BindingFlags.Static | BindingFlags.NonPublic);
            // Passes once the path names this driver's loads report and the file exists and is not
            // empty.
            Assert.True(ProgramFixture.Until(() => saved.GetValue(null) is string p && p.Contains("ST38_DriverLoads_Report_") && File.Exists(p) && new FileInfo(p).Length > 0, 30), "no Excel file");
            app.CloseForms();
        }

        [Fact]
        public void A_deposit_collected_from_a_driver_is_booked_and_deducted_in_his_settlement()
        {
            app.CloseForms();
            Driver("ST39");
            Load("ST39-1", "ST39", 1500);
            var f = Settle("ST39");
            app.Click(f, "btnViewDepositBalance2");
            var deposit = app.Window("frmDriverTruckDeposit");
            // Each box is filled and left as with Tab, so its own handler runs.
            Type(deposit, "cmbDepositAccountTruckList", "ST39T");
            // The date box takes MM/dd/yyyy.
            Type(deposit, "mtxtDepositAccountDate", DateTime.Today.ToString("MM/dd/yyyy"));
            Type(deposit, "txtDepositAccountAmount", "500");
            // Collect has the deposit taken from the driver, which shows as a deduction.
            app.OnUi(() => app.Field<CheckBox>(deposit, "cbxDepositAccountCollect").Checked = true);
            app.Click(deposit, "btnDepositAccountSave");

            // The deduction is polled for up to 30 seconds after save.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblExpenseForm WHERE MC_Number = @mc AND DriverID = 'ST39'", ("@mc", MC)).Rows.Count > 0, 30), "no deduction");
            var booked = ProgramFixture.Rows("SELECT * FROM tblDepositLoanAccounts WHERE MC_Number = @mc AND StaffNumber = 'ST39'", ("@mc", MC)).Rows.Cast<DataRow>().Single();
            // One Collect row in department 1002 for the truck, 500 debited, dated today.
            Assert.Equal(("Collect", "1002", "ST39T", 500.00m, DateTime.Today), (booked["Activity"].ToString(), booked["Dept"].ToString(), booked["TruckNumber"].ToString(), (decimal)booked["Debit"], (DateTime)booked["Date"]));
            var deduction = ProgramFixture.Rows("SELECT * FROM tblExpenseForm WHERE MC_Number = @mc AND DriverID = 'ST39'", ("@mc", MC)).Rows.Cast<DataRow>().Single();
            // The deduction names the truck and links back through dOther1, DepositsTable followed
            // by the deposit row's id.
            Assert.Equal(("Security Deposit Truck ST39T", 500.00m, "DepositsTable" + booked["DepositLoanAccountsID"]), (deduction["dSelectExpenseType"].ToString(), (decimal)deduction["dExpenseAmount"], deduction["dOther1"].ToString()));
            // The form shows the 500 as still pending.
            Assert.Equal("Pending Amount\n$ 500.00", app.OnUi(() => app.Field<Label>(deposit, "lblDepositAccountNotYetCollected").Text));
            app.CloseForms();
        }

        [Fact]
        public void A_twelve_month_loan_gets_twelve_monthly_payments_and_is_saved_with_its_start_date()
        {
            app.CloseForms();
            Driver("ST40");
            var f = Settle("ST40");
            app.Click(f, "btnCalculateLoanPayments");
            var loan = app.Window("frmInstalmentLoans");
            Type(loan, "cmbCalculateLoanDriverNumber", "ST40");
            Type(loan, "cmbCalculateAccountNumber", "ST40-L1");
            Type(loan, "cmbCalculateLoanPurpose", "Tires");
            Type(loan, "txtLoanCalcPrincipal", "6000");
            Type(loan, "txtLoanCalcInterest", "12");
            // passing through the rate again keeps it as shown
            string rate = app.OnUi(() => app.Field<TextBox>(loan, "txtLoanCalcInterest").Text);
            Type(loan, "txtLoanCalcInterest", rate);
            Assert.Equal(rate, app.OnUi(() => app.Field<TextBox>(loan, "txtLoanCalcInterest").Text));
            Type(loan, "txtLoanCalcMonths", "12");
            app.Click(loan, "btnCalculateAmort");
            // One grid row per month, 12 in all.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<DataGridView>(loan, "dgvLoanCalcView").Rows.Count) == 12, 10), "not 12 payments");
            // 12 % a year on 6,000 over 12 months amortizes to 533.09 a month; the last payment of
            // 533.12 carries the cents left over.
            Assert.StartsWith("11 X $ 533.09 every month", app.OnUi(() => app.Field<Label>(loan, "lblLoanCalcResult1").Text));
            Assert.StartsWith("  1 X $ 533.12 final pmt", app.OnUi(() => app.Field<Label>(loan, "lblLoanCalcResult2").Text));

            // Schedules already on disk are noted first, so only a file written by this save is
            // counted.
            var schedules = Directory.GetFiles(Helper.ifta_path, "*_" + MC + "_ST40_ST40-L1_LoanSchedule.pdf");
            app.Click(loan, "btnCalculateSaveAndEnterLoan");
            Confirm("YES");
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblLoans WHERE MC_Number = @mc AND Person_ID = 'ST40'", ("@mc", MC)).Rows.Count > 0, 30), "the loan is not saved");
            var saved = ProgramFixture.Rows("SELECT * FROM tblLoans WHERE MC_Number = @mc AND Person_ID = 'ST40'", ("@mc", MC)).Rows[0];
            // Saved with today as start, a 12-month term, 6,000 principal, the first and last
            // payments above and the last payment due 12 months from today.
            Assert.Equal((DateTime.Today, "ST40-L1", "12", 6000m, 533.09m, 533.12m, DateTime.Today.AddMonths(12)),
                ((DateTime)saved["Loan_Start_Date"], saved["Loan_Number"].ToString(), saved["Payment_Term_Months"].ToString(), (decimal)saved["Initial_Principal"], (decimal)saved["First_Payment_Amount"], (decimal)saved["Last_Payment_Amount"], (DateTime)saved["Last_Payment_Date"]));
            Assert.Single(Directory.GetFiles(Helper.ifta_path, "*_" + MC + "_ST40_ST40-L1_LoanSchedule.pdf").Except(schedules));
            app.CloseForms();
        }

        [Fact]
        public void A_weekly_recurring_deduction_that_has_come_due_is_posted_into_the_next_settlement()
        {
            app.CloseForms();
            Driver("ST41");
            Load("ST41-1", "ST41", 1500);
            // the template the expense screen saves for a weekly deduction started last week (due day 1, its default)
            ProgramFixture.Sql("INSERT INTO tblRecurringExpenses (DriverID, dExpenseDate, dSelectExpenseType, dExpenseAmount, dExpenseAmountRefundable, dExpenseFor, dExpenseLocation, MC_Number, submittedDateTime, submittedBy, ChartOfAccNumber, DueDate, StartDate, EndDate, ExpenseFrequency, ExpenseWeekDay, LastPostingUpdate, NextPostingDate) " +
                "VALUES ('ST41', @start, 'Trailer Rent', 65, 0, 'THIS COMPANY', 'DALLAS, TX', @mc, NOW(), 'admin1', '420', 1, @start, @end, 'Weekly', @day, @start, @due)",
                ("@mc", MC), ("@start", Day(9)), ("@due", Day(2)), ("@end", DateTime.Today.AddMonths(6).ToString("yyyy-MM-dd")), ("@day", DateTime.Today.AddDays(-2).DayOfWeek.ToString()));

            var f = Settle("ST41");
            // The posted row carries the due date two days ago, the 65 amount and a type starting
            // with the template's name and a week label.
            DataTable Posted() => ProgramFixture.Rows("SELECT dSelectExpenseType FROM tblExpenseForm WHERE MC_Number = @mc AND DriverID = 'ST41' AND dExpenseDate = @d AND dExpenseAmount = 65 AND dSelectExpenseType LIKE 'Trailer Rent ( For Week %'", ("@mc", MC), ("@d", Day(2)));
            // The deduction is polled for after the settlement opens.
            Assert.True(ProgramFixture.Until(() => Posted().Rows.Count == 1, 30), "the deduction is not posted");
            string posted = Posted().Rows[0][0].ToString();
            // The next posting moves a week on: two days ago plus seven is five days from today.
            Assert.Equal(DateTime.Today.AddDays(5), (DateTime)ProgramFixture.Rows("SELECT NextPostingDate FROM tblRecurringExpenses WHERE MC_Number = @mc AND DriverID = 'ST41'", ("@mc", MC)).Rows[0][0]);
            app.CloseForms();
            // A second Settle lists the posted row among the settlement's expenses.
            f = Settle("ST41");
            Assert.Contains(app.OnUi(() => app.Field<DataGridView>(f, "driverSettleExpenses").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Expense"].Value.ToString()).ToList()), e => e == posted);
            // Its 65 is counted under less Other.
            Assert.Equal(65, Figure(app.OnUi(() => (DataTable)app.Field<DataGridView>(f, "dgvDriverSettleSummary").DataSource), "less Other"));
            app.CloseForms();
        }

        [Fact]
        public void An_expense_is_saved_for_the_driver_and_one_without_a_description_is_refused()
        {
            app.CloseForms();
            Driver("ST43");
            var f = Settle("ST43");
            app.Click(f, "btnAddNewExpense");
            var expense = app.Window("frmAddExpenseNew");
            // Opened from the driver's settlement, the form preselects that driver within 30
            // seconds.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<ComboBox>(expense, "cmbExpenseIDNumber").SelectedValue?.ToString()) == "ST43", 30), "the driver is not chosen");
            Type(expense, "txtExpExpenseAccountingCode", "401");
            Type(expense, "txtExpExpenseAmount", "75");
            Type(expense, "txtExpExpenseRefundableAmount", "0");
            Type(expense, "txtExpExpenseVendorName", "Dock Services");
            Type(expense, "txtExpExpenseVendorAddress", "Tulsa, OK");
            // All the driver's expense rows flattened to one string, empty when there are none.
            string Rows() => string.Join("|", ProgramFixture.Rows("SELECT dSelectExpenseType, dExpenseAmount, ChartOfAccNumber, dExpenseFor, dExpenseDate FROM tblExpenseForm WHERE MC_Number = @mc AND DriverID = 'ST43'", ("@mc", MC))
                .Rows.Cast<DataRow>().Select(r => $"{r[0]},{r[1]},{r[2]},{r[3]},{(DateTime)r[4]:yyyy-MM-dd}"));

            app.Click(expense, "btnExpExpenseSave");
            // Saving without a description shows a message naming the missing field and writes
            // nothing.
            Assert.Contains("Expense Title or Description", app.Press("OK"));
            Assert.Equal("", Rows());

            Type(expense, "txtExpExpenseDescription", "Lumper Fee");
            app.Click(expense, "btnExpExpenseSave");
            // The vendor is stored in capitals and the expense is dated today.
            Assert.True(ProgramFixture.Until(() => Rows() == $"Lumper Fee,75.00,401,DOCK SERVICES,{DateTime.Today:yyyy-MM-dd}", 30), "saved: " + Rows());
            app.CloseForms();
        }

        [Fact]
        public void A_weekly_deduction_set_for_every_driver_on_the_expense_screen_shows_on_a_drivers_settlement()
        {
            const string mc = "716001";
            ExpenseForEveryDriver(mc, "SC", "TRAILER RENT", "75.00", "YARD RENTALS", expense =>
            {
                // Dated a week back and recurring weekly on Wednesday for three months.
                app.Field<DateTimePicker>(expense, "dtpExpExpenseDate").Value = DateTime.Today.AddDays(-7);
                app.Field<CheckBox>(expense, "checkBoxRecurringExpenses").Checked = true;
                app.Field<DateTimePicker>(expense, "dtpExpExpenseRecurringUntilDate").Value = DateTime.Today.AddMonths(3);
                app.Field<ComboBox>(expense, "cmbExpExpensePaymentFrequency").Text = "Weekly";
                app.Field<ComboBox>(expense, "cmbExpExpensePaymentWeeklyWeekDay").Text = "Wednesday";
            });
            // One template row flagged for all drivers is saved, not one per driver.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT DueDate FROM tblRecurringExpenses WHERE MC_Number = @mc AND AllDrivers = 'Yes' AND ExpenseFrequency = 'Weekly'", ("@mc", mc)).Rows.Count == 1, 30));

            app.CloseForms();
            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            var settle = app.Window<frmSettlementsNew>();
            app.OnUi(() =>
            {
                app.Field<TextBox>(settle, "txtSettleDriver2").Text = "SC2";
                // Setting Text in code raises no Leave, so the box's Leave handler is called
                // directly, as tabbing out would.
                ProgramFixture.Handler(settle, "txtSettleDriver2_Leave", settle, EventArgs.Empty);
                return 0;
            });
            app.Click(settle, "btnGetSettlementDriver");

            var info = app.Field<Label>(settle, "lblDriverAdditionalInfoSettle");
            // The additional-info label naming the driver is the sign the settlement loaded.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => info.Text).Contains("Sam SC2"), 30), "the driver's settlement is empty");
            var recurring = app.OnUi(() => app.Field<DataGridView>(settle, "driverSettleRecurringExpenses").DataSource as List<newSettleDriver.recurringExpense>);
            // The all-drivers deduction is the single recurring expense listed for the second
            // driver.
            Assert.Equal("TRAILER RENT", Assert.Single(recurring).dSelectExpenseType);
            app.CloseForms();
        }

        [Fact]
        public void A_one_time_expense_set_for_every_driver_is_saved_for_each_driver()
        {
            const string mc = "716002";
            ExpenseForEveryDriver(mc, "SD", "SAFETY VEST", "20.00", "YARD SUPPLY");
            // The one-time expense is written once for each driver, two rows in all.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT DriverID FROM tblExpenseForm WHERE MC_Number = @mc AND dSelectExpenseType = 'SAFETY VEST'", ("@mc", mc)).Rows.Count == 2, 30), "not saved for each driver");
            app.CloseForms();
        }

        [Fact]
        public void A_recurring_deduction_keeps_its_amount_when_a_negative_one_is_typed_and_Delete_ends_every_row_of_its_line()
        {
            const string mc = "716003";
            // one deduction saved for two drivers at once: the Recurring Expenses screen shows it as one line
            foreach (var d in new[] { "SR1", "SR2" })
                ProgramFixture.Sql("INSERT INTO tblRecurringExpenses (DriverID, dExpenseDate, dSelectExpenseType, dExpenseAmount, dExpenseAmountRefundable, dExpenseFor, dExpenseLocation, MC_Number, submittedDateTime, submittedBy, ChartOfAccNumber, DueDate, StartDate, EndDate, ExpenseFrequency, ExpenseWeekDay, LastPostingUpdate, NextPostingDate) " +
                    "VALUES (@d, @start, 'Trailer Rent', 65, 0, 'YARD RENTALS', 'DALLAS, TX', @mc, '2026-01-05 09:00:00', 'admin1', '420', 1, @start, @end, 'Weekly', 'Monday', @start, @start)",
                    ("@d", d), ("@mc", mc), ("@start", Day(9)), ("@end", DateTime.Today.AddMonths(6).ToString("yyyy-MM-dd")));
            app.LogIn(mc);
            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            app.Click(app.Window<frmSettlementsNew>(), "recurringExpensesToolStripMenuItem");
            var grid = app.Field<Syncfusion.WinForms.DataGrid.SfDataGrid>(app.Window<frmRecurringExpensesNew>(), "sfDataGridRecurringExpenses");
            // The two rows differ only in driver and are listed as a single grid line.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.TableControl.Rows.Count) == 1, 30), "the deduction is not listed as one line");
            int Column(string name) => app.OnUi(() => grid.Columns.IndexOf(grid.Columns[name]));
            int amount = Column("dExpenseAmount"), delete = Column("Delete");

            // Post is used because the edit raises a modal message that would block a waiting UI
            // call; Press answers it below.
            app.Post(() =>
            {
                var t = grid.TableControl;
                t.CurrentCell = t[amount, 0];
                t.BeginEdit(true);
                t.EditingControl.Text = "-5";
                t.EndEdit();
            });
            Assert.Contains("Expense Amount must be a positive number", app.Press("OK"));
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !grid.TableControl.IsCurrentCellInEditMode), 10));
            // The line's data still holds 65.
            Assert.Equal(65, app.OnUi(() => ((List<newSettleDriver.recurringExpense>)grid.DataSource)[0].dExpenseAmount));

            // Delete is clicked by raising the grid's own cell-click handler for that column and
            // row.
            app.Post(() => ProgramFixture.Handler(grid.TableControl, "OnCellClick", new DataGridViewCellEventArgs(delete, 0)));
            // Every row of the line is ended: none keeps an end date after today.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblRecurringExpenses WHERE MC_Number = @mc AND EndDate > CURDATE()", ("@mc", mc)).Rows.Count == 0, 30), "a row of the deleted line stays active");
            app.CloseForms();
        }

        [Fact]
        public void Refresh_on_a_fuel_card_of_the_driver_assigns_the_cards_expenses_to_him_again()
        {
            app.CloseForms();
            Driver("ST49");
            Load("ST49-1", "ST49", 1000);
            // The card is assigned to the driver; its key joins card number, MC and Card_By.
            ProgramFixture.Sql("INSERT INTO tblFuelCardsAssigned (Card_Number, Card_By, DriverNumber, MC_Number, DateAdded, Card_Key) VALUES ('4901', 'COMDATA', 'ST49', @mc, NOW(), CONCAT('4901', @mc, 'COMDATA'))", ("@mc", MC));
            // An expense on that card with no driver number yet.
            ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, UniqueID, Card_Number, Card_By, Date, OtherExp1, OtherExp3) VALUES (@mc, 'ST49-FUEL1', '4901', 'COMDATA', @d, 'Fuel', 300)", ("@mc", MC), ("@d", Day(8)));
            var f = Settle("ST49");
            var cards = app.Field<DataGridView>(f, "driverSettleFuelCards");
            // Waits for the card row and its Refresh column.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => cards.Rows.Count > 0 && cards.Columns.Contains("Refresh")), 30), "the card is not listed");
            // The Refresh click is made by calling the form's cell-content-click handler for that
            // cell.
            app.Post(() => ProgramFixture.Handler(f, "driverSettleFuelCards_CellContentClick", cards, new DataGridViewCellEventArgs(cards.Columns["Refresh"].Index, 0)));
            // Refresh writes the driver number onto the card's expense.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblExpensesMain WHERE MC_Number = @mc AND UniqueID = 'ST49-FUEL1' AND Driver_Number = 'ST49'", ("@mc", MC)).Rows.Count == 1, 30), "the card's expense is not assigned to the driver");
            // The card stays assigned to the driver afterwards.
            Assert.Equal(new[] { "4901 COMDATA" }, ProgramFixture.Rows("SELECT CONCAT(Card_Number, ' ', Card_By) FROM tblFuelCardsAssigned WHERE MC_Number = @mc AND DriverNumber = 'ST49' AND DateRemoved IS NULL", ("@mc", MC)).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            app.CloseForms();
        }
    }
}
