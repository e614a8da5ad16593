/*
 * Drives the running program through its 1099, Reports, ELNEBEX Light and General bookkeeping
 * windows and checks what they show, save or write for one carrier. Each test logs in, seeds the
 * database through the Sql helper, which always adds that carrier's number as @mc, opens a window
 * from the main menu, sets fields and calls handlers on the UI thread through app.OnUi, and then
 * polls with ProgramFixture.Until for the grid, PDF or table row that results. All the tests share
 * the fixture of the "program" collection, so they use driver and load numbers of their own and
 * clear or guard their rows before inserting them again.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Form 1099 for a driver with the year's settled pay, two reports of the Reports window and a
    /// load looked up and changed, and new loads saved, in ELNEBEX Light, for a carrier of these tests.
    /// </summary>
    [Collection("program")]
    public class ReportsTests
    {
        /// <summary>
        /// The fixture shared by the "program" collection: it gives the running program's main
        /// window and its forms, reads their private fields by name and runs work on the UI thread.
        /// </summary>
        readonly ProgramFixture app;
        public ReportsTests(ProgramFixture app) { this.app = app; }

        const string MC = "703300";

        static void Sql(string sql, params (string, object)[] values) => ProgramFixture.Sql(sql, values.Concat(new[] { ("@mc", (object)MC) }).ToArray());

        /// <summary>
        /// Gives one array per grid row, holding the values of the named columns in the order they
        /// were asked for; the values keep their own types (decimal, double, long, DateTime), so
        /// later Assert.Equal calls also check those types.
        /// </summary>
        static object[][] Cells(DataGridView grid, params string[] columns) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => r.Cells[c].Value).ToArray()).ToArray();

        // waits for the driver's 1099 to be listed as completed and gives the text of its PDF
        string Completed1099Text(Form form, string driver, int year)
        {
            // The grid of completed 1099s sits inside the form's sfDataGrid4; its TableControl is
            // read as a plain DataGridView.
            var done = app.Field<SfDataGrid>(form, "sfDataGrid4").TableControl;
            // Reads the rows on the UI thread, again and again, until a row's Driver cell equals
            // the driver or the limit of 60 given to Until runs out.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => done.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["Driver"].Value, driver))), 60), "the 1099 is not listed as completed");
            // The file name carries the last two digits of the year (year % 100); Single throws if
            // no PDF, or more than one, matches, so an earlier run's file for the same driver and
            // year also fails the test.
            string pdf = Directory.GetFiles(Path.Combine(Helper.doc_Destination, "1018", "1099"), $"1099_NEC_1001_{year % 100}_{driver}_Complete*.pdf").Single();
            // Joins the text of all pages with newlines, so the assertions can search the whole
            // form at once.
            using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf)) return string.Join("\n", doc.GetPages().Select(p => p.Text));
        }

        [Fact]
        public void Form_1099_of_a_driver_states_the_years_settled_pay_under_his_name_and_masked_ssn()
        {
            // The 1099s are made for last year, so settlements dated in that year count toward the
            // pay.
            app.LogIn(MC);
            int year = DateTime.Today.Year - 1;
            // The driver is deleted first, so a rerun inserts one row only and keeps the SSN and
            // name these assertions expect.
            Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'T3D59'");
            Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, SSN, AddressSingleLine, EmailAddress) VALUES (@mc, 'T3D59', 'Nora Contractor', '123-45-6789', '12 Elm St, Waco, TX 76701', 'nora@t3haul.test')");
            // two finalized settlements of last year, filed as settlement statements
            foreach (var (statement, pay, month) in new[] { ("T3D59 Mar Settlement Statement.pdf", 1800.40, 3), ("T3D59 Sep Settlement Statement.pdf", 2250.00, 9) })
            {
                // Dept 1007 holds the settlement statement documents; the DocKey joins the carrier
                // number with the statement name.
                Sql("INSERT INTO tblTestDocs (Doc_MC, Doc_Dept, Doc_Name, Doc_Title, DocKey) VALUES (@mc, '1007', @d, 'Settlement Statement', CONCAT(@mc, @d))", ("@d", statement));
                // Each settlement adds its pay as both YTDAmount and YTDNetPayable under Dept
                // 1001, dated the 15th of its month; the two rows give 1800.40 + 2250.00 =
                // 4050.40.
                Sql("INSERT INTO tblYTD (MC_Number, StaffID, Dept, Category, YTDAmount, YTDNetPayable, dateAdjusted, SettleDocName) VALUES (@mc, 'T3D59', '1001', 'Driver Pay', @a, @a, @t, @d)",
                    ("@a", pay), ("@t", new DateTime(year, month, 15)), ("@d", statement));
            }
            // Reloads the program's cached driver and truck lists, so the new driver is known
            // before the 1099 window opens.
            Helper.get_driver_and_truck_lists();
            // the blank form the 1099s are printed on, in the carrier's forms folder
            string template = Path.Combine(Helper.doc_Destination, "1029", "1099-NEC Template.pdf");
            // A PDF with the text "Form 1099-NEC" is written as the template, so that text on the
            // finished form shows the template was used.
            ProgramFixture.Pdf(template, "Form 1099-NEC");

            app.Click(app.Main, "form1099ToolStripMenuItem");
            var form = app.Window("frm1099");
            // The start panel hides once the year's pay has been worked out; the driver grid is
            // read only after that.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !app.Field<Control>(form, "panelStart").Visible), 60), "the year's pay was not worked out");
            var drivers = app.Field<SfDataGrid>(form, "sfDataGrid2").TableControl;
            // the driver's row is clicked, the terms accepted and the 1099 created
            app.OnUi(() =>
            {
                // First throws when no row has a cell equal to T3D59, which fails the test with
                // the driver missing from the list.
                var row = drivers.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, "T3D59")));
                drivers.CurrentCell = row.Cells[0];
                // Calls the grid's OnCellClick handler with column 0 and the row's index, as a
                // mouse click on that row would.
                ProgramFixture.Handler(drivers, "OnCellClick", new DataGridViewCellEventArgs(0, row.Index));
                app.Field<CheckBox>(form, "checkBoxAcceptTerms").Checked = true;
                return 0;
            });
            // The label shows the exact sum with cents, 1800.40 + 2250.00 = 4,050.40, while the
            // PDF checked below carries 4,050.00.
            Assert.Contains("1099 Amount: $ 4,050.40", app.OnUi(() => app.Field<Control>(form, "gradientLabel2").Text));
            app.Click(form, "buttonCreate1099");

            // Waits for T3D59 in the completed list and reads the text of the 1099 PDF.
            string text = Completed1099Text(form, "T3D59", year);
            Assert.Contains("Form 1099-NEC", text);
            Assert.Contains("Nora Contractor", text);
            Assert.Contains("***-**-6789", text);
            // The full SSN must appear nowhere; only the last four digits, 6789, stay after the
            // mask.
            Assert.DoesNotContain("123-45-6789", text);
            // the year's pay in whole dollars
            Assert.Contains("4,050.00", text);
            // Closes the windows so the next test starts from the main window alone.
            app.CloseForms();
        }

        [Fact]
        public void Reports_give_a_drivers_pay_and_expenses_of_the_period_and_the_pick_ups_of_a_day()
        {
            app.LogIn(MC);
            // A day 37 days back, so both reports are run from the day before it and take in the
            // seeded loads and expenses.
            var day = DateTime.Today.AddDays(-37);
            // Inserts the driver only when no row for him exists, so a rerun adds no second copy.
            Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) SELECT @mc, 'T3D61', 'Rita Report' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'T3D61')");
            // Two loads on the same day, invoiced 1500 and 900, with a 100 lumper on the first and
            // a 0.25 dispatch percent on both, each settled on that day in the same statement.
            foreach (var (load, invoiced, lumper) in new[] { ("T3R61A", 1500.0, 100.0), ("T3R61B", 900.0, 0.0) })
                Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1, LoadAmount, LoadInvoiceAmount, LoadLumper, LoadDispatchPercent, LoadDriver1SettleAddress, LoadDriver1SettleDate) " +
                    "VALUES (@mc, @n, @d, 'T3D61', @i, @i, @l, 0.25, 'T3D61 Settlement Statement.pdf', @d)", ("@n", load), ("@d", day), ("@i", invoiced), ("@l", lumper));
            // Two truck fuel expenses of 300 and 120, none refundable, settled on the same
            // statement; together they make 420.
            foreach (var (key, amount) in new[] { ("t3exp61a", 300.0), ("t3exp61b", 120.0) })
                Sql("INSERT INTO tblExpenseForm (MC_Number, DriverID, dExpenseDate, dSelectExpenseType, dExpenseAmount, dExpenseAmountRefundable, SettleDocNameString, SettleDate, dOther9, expKey) " +
                    "VALUES (@mc, 'T3D61', @d, 'Fuel - Truck', @a, 0, 'T3D61 Settlement Statement.pdf', @d, @k, @k)", ("@d", day), ("@a", amount), ("@k", key));

            app.Click(app.Main, "reportsToolStripMenuItem1");
            var form = app.Window("frmReports");
            // The report window puts the result of every report in this one grid.
            var grid = app.Field<DataGridView>(form, "dgvReport");
            // Selects the report by its index in cmbReportName, sets the start one day before the
            // seeded day and clicks Run; the grid is read in a second UI call after the click's
            // handler has returned.
            object[][] Run(int report, params string[] columns)
            {
                app.OnUi(() =>
                {
                    app.Field<ComboBox>(form, "cmbReportName").SelectedIndex = report;
                    app.Field<DateTimePicker>(form, "dtpReportStart").Value = day.AddDays(-1);
                    app.Field<Button>(form, "btnRunReport").PerformClick();
                    return 0;
                });
                return app.OnUi(() => Cells(grid, columns));
            }

            // Driver Year To Date Pay And Expenses: the month's revenue less lumpers and the dispatch share, and the expenses
            var pay = Run(0, "DriverID", "Driver_Name", "Expense", "Amount", "Refund").Where(r => Equals(r[0], "T3D61")).ToArray();
            // Revenue is 1500 + 900 = 2400, less the 100 lumper gives 2300; 0.25 of 2300 is 575,
            // shown in the Refund column as a double, while the amounts are decimals, so the
            // element types must match too.
            Assert.Equal(new[] {
                new object[] { "T3D61", "Rita Report", $"01 GROSS REVENUE ({day:MMMM})", 2300.00m, 575.0 },
                new object[] { "T3D61", "Rita Report", "Fuel - Truck", 420.00m, 0.0 } }, pay);
            // Pick Ups By Date: the day's loads and their amount
            var pickUps = Run(4, "LoadDate", "LoadCount", "LoadAmt").Where(r => Equals(r[0], day)).ToArray();
            // Both loads fall on the day: a count of 2 as a long and 1500 + 900 = 2400 as a
            // decimal; rows of other days are filtered out.
            Assert.Equal(new[] { new object[] { day, 2L, 2400.00m } }, pickUps);
            // After running Pick Ups By Date the summary label starts with that report's name.
            Assert.StartsWith("Pick Ups By Date: ", app.OnUi(() => app.Field<Label>(form, "lblReportSummary").Text));
            app.CloseForms();
        }

        [Fact]
        public void ELNEBEX_Light_looks_a_load_up_and_saves_its_new_amount_with_the_miles_of_its_stops()
        {
            app.LogIn(MC);
            // Removes the load left by an earlier run, so the look-up finds this insert with
            // amount 1200.
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'T3L65'");
            // LoadInvoiceAmount 0 and UNASSIGNED driver, dispatcher, truck and trailer; Stop1 at
            // 08:00 and Stop2 at 17:00 of the same day.
            Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadTime, LoadDriver1, LoadDispatcher, LoadTruck, LoadTrailer, LoadBroker, LoadBrokerInvoiceAddress, LoadAmount, LoadInvoiceAmount, " +
                "Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time) VALUES (@mc, 'T3L65', CURDATE(), '08:00:00', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', 'T3 BROKERAGE LLC', " +
                "'*, CHICAGO, IL 60601, USA', 1200, 0, '*, DALLAS, TX 75201, USA', CURDATE(), '08:00:00', '*, OKLAHOMA CITY, OK 73102, USA', CURDATE(), '17:00:00')");

            app.Click(app.Main, "elneBexMiniToolStripMenuItem");
            var form = app.Window("frmELNEBEXMini");
            // the load number is typed and left, which looks the load up (the window ignores a look-up within 1.5 s of its start)
            System.Threading.Thread.Sleep(1600);
            // The MC and load number are set first, then GetLoad_Leave runs as if the load box had
            // lost focus; its return value goes back to the test thread.
            app.OnUi(() =>
            {
                app.Field<TextBox>(form, "textBoxMC").Text = MC;
                app.Field<TextBox>(form, "textBoxLoad").Text = "T3L65";
                return ProgramFixture.Handler(form, "GetLoad_Leave", form, EventArgs.Empty);
            });
            var amount = app.Field<TextBox>(form, "textBoxAmount");
            // The amount box shows 1200 in the program's currency format once the load has been
            // found.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => amount.Text) == "$ 1,200.00", 30), "the load was not looked up");
            Assert.Equal("T3 BROKERAGE LLC", app.OnUi(() => app.Field<TextBox>(form, "textBoxBroker").Text));
            // The save button's text shows that an existing load is open rather than a new one.
            Assert.Equal("Save Load Changes", app.OnUi(() => app.Field<Control>(form, "buttonSaveLoad").Text));

            // The new amount is typed in the same "$ n,nnn.nn" format the box shows.
            app.OnUi(() => amount.Text = "$ 1,450.00");
            app.Click(form, "buttonSaveLoad");
            DataRow load = null;
            // Polls the row until LoadAmount equals the decimal 1450.00; the assignment inside the
            // lambda leaves the last row read in load, which the miles and stop checks use next.
            Assert.True(ProgramFixture.Until(() => (load = ProgramFixture.Rows("SELECT LoadAmount, LoadMappedMileage, Stop2 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'T3L65'", ("@mc", MC)).Rows[0])["LoadAmount"].Equals(1450.00m), 60), "the change was not saved");
            // Dallas 75201 to Oklahoma City 73102 along the great circle, as the mileage service counts
            Assert.InRange(Convert.ToDouble(load["LoadMappedMileage"]), 189.5, 190.1);
            // The stop is stored with the city in mixed case, while the insert gave it in
            // capitals.
            Assert.Contains("Oklahoma City", load["Stop2"].ToString());

            // a new load read from its rate con and saved with no BOL shown, then one typed over it with no document shown at all
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber IN ('T3L65N', 'T3L65M')");
            // Adds the two cities and their ZIP codes only when the ZIP is missing, so the rate
            // con's stops can be matched on a rerun.
            foreach (var (city, st, state, zip) in new[] { ("Dallas", "TX", "Texas", "75201"), ("Oklahoma City", "OK", "Oklahoma", "73102") })
                Sql("INSERT INTO tblZipCodeAndCities (City, State, State_Full, Zip_Code) SELECT @c, @s, @f, @z FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblZipCodeAndCities WHERE Zip_Code = @z)", ("@c", city), ("@s", st), ("@f", state), ("@z", zip));
            // Reloads the program's cached ZIP data, so the rows just added are seen.
            Helper.get_zip_code_data_all();
            app.Click(form, "buttonGetRateCon");
            // Writes a rate con PDF with the load number, carrier pay, shipper and consignee with
            // their times, two and three days ahead, and picks it in the file dialog the button
            // opened.
            app.PickFile(ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "T3L65N.pdf"),
                "T3 BROKERAGE LLC - RATE CONFIRMATION\nLoad # T3L65N   Carrier Pay: $900.00\nShipper: 1500 Commerce St, Dallas, TX 75201 at 08:00 on " + DateTime.Today.AddDays(2).ToString("MM/dd/yyyy") +
                "\nConsignee: 100 N Broadway Ave, Oklahoma City, OK 73102 at 14:00 on " + DateTime.Today.AddDays(3).ToString("MM/dd/yyyy")));
            // The load box shows the number read from the PDF once the rate con has been parsed.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(form, "textBoxLoad").Text) == "T3L65N", 60), "the rate con was not read");
            // each save is clicked as a user would, its own throw reaching this test
            foreach (var number in new[] { "T3L65N", "T3L65M" })
                app.OnUi(() => { app.Field<TextBox>(form, "textBoxLoad").Text = number; ProgramFixture.Handler(form, "GetLoad_Leave", form, EventArgs.Empty); app.Field<Button>(form, "buttonSaveLoad").PerformClick(); return 0; });
            // Sorting by LoadNumber puts T3L65M before T3L65N, which the two checks below rely on.
            var saved = ProgramFixture.Rows("SELECT LoadNumber, RateConfirmation, BOL FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber IN ('T3L65N', 'T3L65M') ORDER BY LoadNumber", ("@mc", MC)).Rows;
            // T3L65M, typed over the read load, is saved with neither a rate confirmation nor a
            // BOL.
            Assert.Equal(new object[] { "T3L65M", DBNull.Value, DBNull.Value }, saved[0].ItemArray);
            // T3L65N keeps the rate con it was read from, stored as "Confirmation", and no BOL.
            Assert.Equal(new object[] { "T3L65N", "Confirmation", DBNull.Value }, saved[1].ItemArray);
            app.CloseForms();
        }

        /// <summary>
        /// ELNEBEX Light looks up a load of this carrier from Dallas at 08:00 to stop2 at 08:00 the next day and saves it
        /// with a new amount.
        /// </summary>
        Form SaveLightLoad(string number, string stop2)
        {
            // Logs in and replaces any earlier load of this number, so the look-up below finds
            // amount 1200.
            app.LogIn(MC);
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@n", number));
            // Stop1 in Dallas at 08:00 today and the given stop2 at 08:00 tomorrow, so both stops
            // share the same time of day.
            Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadTime, LoadDriver1, LoadDispatcher, LoadTruck, LoadTrailer, LoadBroker, LoadBrokerInvoiceAddress, LoadAmount, LoadInvoiceAmount, " +
                "Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time) VALUES (@mc, @n, CURDATE(), '08:00:00', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', 'T3 BROKERAGE LLC', " +
                "'*, CHICAGO, IL 60601, USA', 1200, 0, '*, DALLAS, TX 75201, USA', CURDATE(), '08:00:00', @s, DATE_ADD(CURDATE(), INTERVAL 1 DAY), '08:00:00')", ("@n", number), ("@s", stop2));
            app.Click(app.Main, "elneBexMiniToolStripMenuItem");
            var form = app.Window("frmELNEBEXMini");
            // Waits 1.6 s, past the 1.5 s after the window starts during which a look-up is
            // ignored.
            System.Threading.Thread.Sleep(1600);
            app.OnUi(() =>
            {
                app.Field<TextBox>(form, "textBoxMC").Text = MC;
                app.Field<TextBox>(form, "textBoxLoad").Text = number;
                return ProgramFixture.Handler(form, "GetLoad_Leave", form, EventArgs.Empty);
            });
            var amount = app.Field<TextBox>(form, "textBoxAmount");
            // Fails when the amount box never shows the stored 1200.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => amount.Text) == "$ 1,200.00", 30), "the load was not looked up");
            app.OnUi(() => amount.Text = "$ 1,450.00");
            // Returns right after the click without waiting for the save; each caller checks the
            // database or the dialog that follows.
            app.Click(form, "buttonSaveLoad");
            return form;
        }

        /// <summary>
        /// Reads LoadAmount of the first row for the load number; Rows[0] throws when the load is
        /// not stored.
        /// </summary>
        static object Amount(string number) =>
            ProgramFixture.Rows("SELECT LoadAmount FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", number)).Rows[0]["LoadAmount"];

        [Fact]
        public void ELNEBEX_Light_saves_a_load_whose_two_stops_are_at_the_same_time_of_day()
        {
            // Stop2 at the same 08:00 as Stop1, one day later.
            SaveLightLoad("T3L66", "*, OKLAHOMA CITY, OK 73102, USA");
            // The save is done once the stored amount becomes the decimal 1450.00.
            Assert.True(ProgramFixture.Until(() => Amount("T3L66").Equals(1450.00m), 60), "the change was not saved");
            app.CloseForms();
        }

        [Fact]
        public void Form_1099_of_a_driver_chosen_by_keyboard_after_another_was_clicked_carries_only_his_own_statements_and_expenses()
        {
            app.LogIn(MC);
            int year = DateTime.Today.Year - 1;
            // Both drivers are deleted and inserted again, so each has one row with the SSN and
            // address given here.
            Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber IN ('T3D62', 'T3D63')");
            Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, SSN, AddressSingleLine) VALUES (@mc, 'T3D62', 'Kim Clicked', '111-22-3333', '1 Oak St, Waco, TX 76701'), (@mc, 'T3D63', 'Lee Keyed', '444-55-6666', '2 Oak St, Waco, TX 76701')");
            // Each driver gets one June settlement of 1000 and a statement PDF whose text names
            // him, so the 1099 shows whose statements it carries.
            foreach (var d in new[] { "T3D62", "T3D63" })
            {
                string statement = d + " Jun Settlement Statement.pdf";
                Sql("INSERT INTO tblTestDocs (Doc_MC, Doc_Dept, Doc_Name, Doc_Title, DocKey) VALUES (@mc, '1007', @d, 'Settlement Statement', CONCAT(@mc, @d))", ("@d", statement));
                Sql("INSERT INTO tblYTD (MC_Number, StaffID, Dept, Category, YTDAmount, YTDNetPayable, dateAdjusted, SettleDocName) VALUES (@mc, @s, '1001', 'Driver Pay', 1000, 1000, @t, @d)", ("@s", d), ("@t", new DateTime(year, 6, 15)), ("@d", statement));
                ProgramFixture.Pdf(Path.Combine(Helper.doc_Destination, "1007", statement), "Statement of " + d);
            }
            // The one expense, 300 of truck fuel on account 401, belongs to T3D62 only.
            Sql("INSERT INTO tblExpenseForm (MC_Number, DriverID, dExpenseDate, dSelectExpenseType, dExpenseAmount, dExpenseAmountRefundable, SettleDocNameString, SettleDate, ChartOfAccNumber, expKey) " +
                "VALUES (@mc, 'T3D62', @t, 'Fuel - Truck', 300, 0, 'T3D62 Jun Settlement Statement.pdf', @t, '401', 't3exp62')", ("@t", new DateTime(year, 6, 15)));
            // Reloads the cached driver lists and writes the template the 1099 is printed on.
            Helper.get_driver_and_truck_lists();
            ProgramFixture.Pdf(Path.Combine(Helper.doc_Destination, "1029", "1099-NEC Template.pdf"), "Form 1099-NEC");

            app.Click(app.Main, "form1099ToolStripMenuItem");
            var form = app.Window("frm1099");
            // Waits, besides the start panel, for master_Expenses1099 to hold at least one item,
            // so the expenses have been loaded before the drivers are picked.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !app.Field<Control>(form, "panelStart").Visible && app.Field<System.Collections.IList>(form, "master_Expenses1099").Count > 0), 60), "the year's pay was not worked out");
            var drivers = app.Field<SfDataGrid>(form, "sfDataGrid2").TableControl;
            // T3D62's row is clicked, then the arrow key moves to T3D63's row, and his 1099 is created with statements and expenses
            app.OnUi(() =>
            {
                // Finds the first row with any cell equal to the driver number; First throws when
                // he is not listed.
                DataGridViewRow Row(string d) => drivers.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, d)));
                // T3D62's row is made current and its click handler run, then the current cell
                // moves to T3D63's row with no click handler, as an arrow key would.
                drivers.CurrentCell = Row("T3D62").Cells[0];
                ProgramFixture.Handler(drivers, "OnCellClick", new DataGridViewCellEventArgs(0, Row("T3D62").Index));
                drivers.CurrentCell = Row("T3D63").Cells[0];
                // Accepts the terms and asks for the settlement statements and the expenses to be
                // added to the 1099.
                foreach (var box in new[] { "checkBoxAcceptTerms", "checkBoxIncludeSettlements", "checkBoxIncludeExpenses" }) app.Field<CheckBox>(form, box).Checked = true;
                return 0;
            });
            app.Click(form, "buttonCreate1099");

            // The PDF searched is the one made for T3D63, the driver of the current row, not the
            // one last clicked.
            string text = Completed1099Text(form, "T3D63", year);
            Assert.Contains("Lee Keyed", text);
            Assert.Contains("Statement of T3D63", text);
            Assert.DoesNotContain("Statement of T3D62", text);
            // The only expense is T3D62's 300, so its amount must not appear on T3D63's form.
            Assert.DoesNotContain("$ 300.00", text);
            app.CloseForms();
        }

        [Fact]
        public void ELNEBEX_Light_reads_a_rate_con_with_the_broker_address_and_email_of_the_domain_of_most_past_loads()
        {
            app.LogIn(MC);
            // past loads: one of the first domain in the rate con, two of the second; neither address is in its text
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber LIKE 'T3R7%'");
            // One past load names the first domain of the rate con (t3small.test) and two name the
            // second (t3big.test); each has an address and an ap@ invoice email of its domain.
            foreach (var (n, broker, address, domain) in new[] { ("T3R71", "T3 SMALL BROKER", "*, TULSA, OK 74103, USA", "t3small.test"), ("T3R72", "T3 BIG BROKER", "*, CHICAGO, IL 60601, USA", "t3big.test"), ("T3R73", "T3 BIG BROKER", "*, CHICAGO, IL 60601, USA", "t3big.test") })
                Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadBroker, LoadAmount, LoadInvoiceAmount, LoadBrokerInvoiceAddress, LoadBrokerInvoiceEmail, broker_emails_phones_from_rate_con) " +
                    "VALUES (@mc, @n, CURDATE(), @b, 500, 0, @a, CONCAT('ap@', @d), CONCAT('ops@', @d))", ("@n", n), ("@b", broker), ("@a", address), ("@d", domain));
            app.Click(app.Main, "elneBexMiniToolStripMenuItem");
            var form = app.Window("frmELNEBEXMini");
            // Waits past the window's 1.5 s start before the rate con is asked for.
            System.Threading.Thread.Sleep(1600);
            app.Click(form, "buttonGetRateCon");
            // The rate con names no broker in its text and lists ops@ emails of both domains.
            app.PickFile(ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "T3R74.pdf"),
                "RATE CONFIRMATION\nLoad # T3R74   Carrier Pay: $900.00\nShipper: 1500 Commerce St, Dallas, TX 75201 at 08:00 on " + DateTime.Today.AddDays(2).ToString("MM/dd/yyyy") +
                "\nConsignee: 100 N Broadway Ave, Oklahoma City, OK 73102 at 14:00 on " + DateTime.Today.AddDays(3).ToString("MM/dd/yyyy") + "\nQuestions: ops@t3small.test or ops@t3big.test"));
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(form, "textBoxLoad").Text) == "T3R74", 60), "the rate con was not read");
            // Two past loads against one make the second domain win, so its broker, address and
            // ap@ email fill the three boxes.
            Assert.Equal(new[] { "T3 BIG BROKER", "*, CHICAGO, IL 60601, USA", "ap@t3big.test" },
                app.OnUi(() => new[] { app.Field<TextBox>(form, "textBoxBroker").Text, app.Field<TextBox>(form, "textBoxBrokerAddress").Text, app.Field<ComboBox>(form, "comboBox2").Text }));
            app.CloseForms();
        }

        [Fact]
        public void ELNEBEX_Light_tells_that_no_miles_were_found_for_a_stop_the_routing_service_does_not_know()
        {
            // The stop lies in a place the routing service does not know, so no miles can be found
            // for the load.
            SaveLightLoad("T3L67", "*, NOWHEREVILLE, ZZ 00000, USA");
            // Press answers the dialog with OK and gives its text, which must report that no miles
            // were found.
            Assert.Contains("MILES NOT FOUND", app.Press("OK"));
            // The amount stays at the stored 1200 rather than the typed 1450.
            Assert.Equal(1200.00m, Amount("T3L67"));
            app.CloseForms();
        }

        [Fact]
        public void ELNEBEX_Light_saves_both_stops_of_a_new_load_read_from_a_rate_con_with_its_stops_at_the_same_time_of_day()
        {
            app.LogIn(MC);
            // Removes the load of an earlier run, so the save below is a new load.
            Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'T3L68N'");
            // Adds the cities and ZIP codes only where they are missing, then reloads the
            // program's ZIP data.
            foreach (var (city, st, state, zip) in new[] { ("Dallas", "TX", "Texas", "75201"), ("Oklahoma City", "OK", "Oklahoma", "73102") })
                Sql("INSERT INTO tblZipCodeAndCities (City, State, State_Full, Zip_Code) SELECT @c, @s, @f, @z FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblZipCodeAndCities WHERE Zip_Code = @z)", ("@c", city), ("@s", st), ("@f", state), ("@z", zip));
            Helper.get_zip_code_data_all();
            app.Click(app.Main, "elneBexMiniToolStripMenuItem");
            var form = app.Window("frmELNEBEXMini");
            // Unlike the tests above, no wait of 1.6 s is taken before the rate con is asked for.
            app.Click(form, "buttonGetRateCon");
            // Shipper and consignee are both at 08:00, on days two and three ahead.
            app.PickFile(ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "T3L68N.pdf"),
                "T3 BROKERAGE LLC - RATE CONFIRMATION\nLoad # T3L68N   Carrier Pay: $900.00\nShipper: 1500 Commerce St, Dallas, TX 75201 at 08:00 on " + DateTime.Today.AddDays(2).ToString("MM/dd/yyyy") +
                "\nConsignee: 100 N Broadway Ave, Oklahoma City, OK 73102 at 08:00 on " + DateTime.Today.AddDays(3).ToString("MM/dd/yyyy")));
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(form, "textBoxLoad").Text) == "T3L68N", 60), "the rate con was not read");
            // The click runs inside OnUi, so the save's handler has returned before the row is
            // read below with no polling.
            app.OnUi(() => { app.Field<Button>(form, "buttonSaveLoad").PerformClick(); return 0; });
            var load = ProgramFixture.Rows("SELECT Stop2, LoadLastDelivery FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'T3L68N'", ("@mc", MC)).Rows[0];
            Assert.Contains("Oklahoma City", load["Stop2"].ToString());
            // The last delivery of the load is also set to the second stop.
            Assert.Contains("Oklahoma City", load["LoadLastDelivery"].ToString());
            app.CloseForms();
        }

        [Fact]
        public void Form_1099_of_a_driver_whose_ssn_was_typed_without_dashes_shows_it_masked()
        {
            app.LogIn(MC);
            int year = DateTime.Today.Year - 1;
            Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'T3D64'");
            // The SSN has no dashes, so the 1099 must still mask it into the dashed form.
            Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, SSN, AddressSingleLine) VALUES (@mc, 'T3D64', 'Omar Plain', '987654321', '3 Elm St, Waco, TX 76701')");
            // The DocKey is the carrier number joined with "T3D64 May".
            Sql("INSERT INTO tblTestDocs (Doc_MC, Doc_Dept, Doc_Name, Doc_Title, DocKey) VALUES (@mc, '1007', 'T3D64 May Settlement Statement.pdf', 'Settlement Statement', CONCAT(@mc, 'T3D64 May'))");
            // One May settlement of 900 for last year, filed under Dept 1001.
            Sql("INSERT INTO tblYTD (MC_Number, StaffID, Dept, Category, YTDAmount, YTDNetPayable, dateAdjusted, SettleDocName) VALUES (@mc, 'T3D64', '1001', 'Driver Pay', 900, 900, @t, 'T3D64 May Settlement Statement.pdf')", ("@t", new DateTime(year, 5, 15)));
            Helper.get_driver_and_truck_lists();
            ProgramFixture.Pdf(Path.Combine(Helper.doc_Destination, "1029", "1099-NEC Template.pdf"), "Form 1099-NEC");

            app.Click(app.Main, "form1099ToolStripMenuItem");
            var form = app.Window("frm1099");
            // Waits for the pay to be worked out, then clicks the driver's row and accepts the
            // terms.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !app.Field<Control>(form, "panelStart").Visible), 60), "the year's pay was not worked out");
            var drivers = app.Field<SfDataGrid>(form, "sfDataGrid2").TableControl;
            app.OnUi(() =>
            {
                var row = drivers.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.Value, "T3D64")));
                drivers.CurrentCell = row.Cells[0];
                ProgramFixture.Handler(drivers, "OnCellClick", new DataGridViewCellEventArgs(0, row.Index));
                app.Field<CheckBox>(form, "checkBoxAcceptTerms").Checked = true;
                return 0;
            });
            app.Click(form, "buttonCreate1099");

            // The nine digits are shown as ***-**- and the last four, 4321; the full number must
            // appear nowhere.
            string text = Completed1099Text(form, "T3D64", year);
            Assert.Contains("***-**-4321", text);
            Assert.DoesNotContain("987654321", text);
            app.CloseForms();
        }

        [Fact]
        public void General_bookkeeping_offers_the_drivers_of_the_years_settlements_and_shows_the_ledger_of_the_one_picked()
        {
            app.LogIn(MC);
            // The expense is dated today, so its month is the ledger column named below.
            var day = DateTime.Today;
            Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) SELECT @mc, 'T3D81', 'Ann Ledger' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'T3D81')");
            // Only this test's expense is removed by its key, so a rerun holds one expense of 300.
            Sql("DELETE FROM tblExpenseForm WHERE MC_Number = @mc AND expKey = 't3exp81'");
            Sql("INSERT INTO tblExpenseForm (MC_Number, DriverID, dExpenseDate, dSelectExpenseType, dExpenseAmount, dExpenseAmountRefundable, SettleDocNameString, SettleDate, ChartOfAccNumber, expKey) " +
                "VALUES (@mc, 'T3D81', @d, 'Fuel - Truck', 300, 0, 'T3D81 Settlement Statement.pdf', @d, '401', 't3exp81')", ("@d", day));

            app.Click(app.Main, "generalToolStripMenuItem");
            var form = app.Window("frmAccounting");
            // The driver picker holds the drivers of the year's settlements; T3D81 is there
            // through the expense settled today.
            var drivers = app.Field<ComboBox>(form, "comboBox1");
            Assert.Contains("T3D81", app.OnUi(() => drivers.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            // the driver is picked, then the settlement-date view, and his month holds the expense
            var ledger = app.OnUi(() =>
            {
                // The driver is chosen first, then the ledger view by settlement date.
                drivers.SelectedItem = "T3D81";
                app.Field<ComboBox>(form, "comboBoxExpenseSelect").SelectedItem = "BySettlementDate";
                // Reads the Title column and the column named by today's year and month in yyyyMM
                // form.
                return Cells(app.Field<DataGridView>(form, "dataGridView2"), "Title", day.ToString("yyyyMM"));
            });
            // Total and pay rows, which are left out of the check.
            var totals = new[] { "300 - Driver Pay", "901 - Monthly YTD Net Paid", "902 - Monthly Check/ACH Paid" };
            // Only rows with a string title that is not a total are kept; their month values must
            // be the single 300.0 expense.
            Assert.Equal(new object[] { 300.0 }, ledger.Where(r => r[0] is string t && !totals.Contains(t)).Select(r => r[1]).ToArray());
            app.CloseForms();
        }
    }
}
