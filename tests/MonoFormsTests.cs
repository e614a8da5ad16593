/*
 * Walks the program through several jobs: renaming a load, saving trucks and drivers in setup, the
 * time clock and pay stubs, a CSV trip import and direct-bill invoicing. Each job is driven by
 * setting control text, calling handlers and clicking buttons through the fixture. The test then
 * checks the rows the job writes. Answer fills the two-box confirmation prompt, SaveInSetup opens
 * the setup window from a menu and saves it, and OpenClock and Clock drive the time clock. Each
 * test logs in first and seeds its own rows with numbers starting with MN.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>Jobs that stopped on Windows Forms behaviour that differs under Mono.</summary>
    [Collection("program")]
    public class MonoFormsTests
    {
        readonly ProgramFixture app;
        public MonoFormsTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// Counts the rows a parameterized query returns; the tests compare it with exact numbers
        /// to show a row exists once, or not at all.
        /// </summary>
        static int Count(string sql, params (string, object)[] values) => ProgramFixture.Rows(sql, values).Rows.Count;

        /// <summary>Answers the two-box prompt (frmInputCommands) as a user types into it.</summary>
        void Answer(string word, string newValue)
        {
            // Waits for the prompt the previous click opened, which makes this usable only after
            // an action that asks for confirmation.
            var prompt = app.Window("frmInputCommands");
            app.OnUi(() =>
            {
                // The first box takes the confirmation word (CHANGE, PAYSTUB) and the second the
                // new value, which may be empty.
                app.Field<TextBox>(prompt, "textBox3").Text = word;
                app.Field<TextBox>(prompt, "txtConfirmActionInput2Value").Text = newValue;
                // The dummy 0 gives the block a result for OnUi.
                return 0;
            });
            app.Click(prompt, "btnOK");
        }

        [Fact]
        public void Change_load_number_renames_the_load_and_its_notes_and_refuses_an_existing_number()
        {
            app.LogIn();
            // Two loads are created so that the second rename can target a number already in use.
            foreach (var n in new[] { "MN1701", "MN1702" })
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1) VALUES (@mc, @n, CURDATE(), 'UNASSIGNED')", ("@mc", ProgramFixture.MC), ("@n", n));
            ProgramFixture.Sql("INSERT INTO tblNotes (MC_Number, LoadNumber, NoteText) VALUES (@mc, 'MN1701', 'call before pickup')", ("@mc", ProgramFixture.MC));

            app.OnUi(() => app.Field<TextBox>("txtLoadInfoLoadNumber").Text = "MN1701");
            app.Click(app.Main, "changeLoadNumberToolStripMenuItem");
            // Renames MN1701 to the unused MN1703; the note inserted above must follow the load to
            // its new number.
            Answer("CHANGE", "MN1703");

            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN1703'", ("@mc", ProgramFixture.MC)) == 1, 30), "the load was not renamed");
            Assert.Equal(0, Count("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN1701'", ("@mc", ProgramFixture.MC)));
            Assert.Equal(1, Count("SELECT 1 FROM tblNotes WHERE MC_Number = @mc AND LoadNumber = 'MN1703'", ("@mc", ProgramFixture.MC)));

            app.OnUi(() => app.Field<TextBox>("txtLoadInfoLoadNumber").Text = "MN1703");
            app.Click(app.Main, "changeLoadNumberToolStripMenuItem");
            // MN1702 already exists, so this rename must be refused.
            Answer("CHANGE", "MN1702");

            // Press returns the message text; the refusal names a duplicate load number, and both
            // rows keep their numbers afterward.
            Assert.Contains("Duplicate Load Number", app.Press("OK"));
            Assert.Equal(1, Count("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN1703'", ("@mc", ProgramFixture.MC)));
            Assert.Equal(1, Count("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN1702'", ("@mc", ProgramFixture.MC)));
            app.CloseForms();
        }

        /// <summary>Opens frmSetupDepts through the Add menu, fills these boxes and presses Save.</summary>
        Form SaveInSetup(string menuItem, string saveButton, params (string box, string text)[] boxes)
        {
            // Closes earlier windows first, so app.Window finds the setup window this menu opens
            // and not an old one.
            app.CloseForms();
            app.Click(app.Main, menuItem);
            var setup = app.Window("frmSetupDepts");
            app.OnUi(() =>
            {
                // Setting Text through Control works for both text boxes and combo boxes, such as
                // the pay-plan box.
                foreach (var (box, text) in boxes) app.Field<Control>(setup, box).Text = text;
                return 0;
            });
            app.Click(setup, saveButton);
            return setup;
        }

        [Fact]
        public void A_truck_with_no_end_date_and_a_driver_are_saved_and_the_form_is_cleared()
        {
            app.LogIn();
            // No year box is filled, yet the row must carry 2020; in the standard VIN layout the
            // tenth character, here L, is the model-year code for 2020.
            var setup = SaveInSetup("truckToolStripMenuItem", "btnTruckSaveData", ("txtTruckVIN", "1XKYD49X8LJ152001"), ("txtTruckMake", "KENWORTH"),
                ("txtTruckModel", "T680"), ("txtTruckPlate", "MN52TX"), ("txtTruckState", "TX"), ("txtTruckNumber", "MN521"));
            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblTrucks WHERE TrMC = @mc AND TrNumber = 'MN521' AND TrYear = '2020' AND TrEndDate IS NULL", ("@mc", ProgramFixture.MC)) == 1, 30), "no truck row");
            // The masked last-date box still shows its slashes and spaces when empty, so these are
            // trimmed before checking that it was cleared.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(setup, "txtTruckNumber").Text == "" && app.Field<MaskedTextBox>(setup, "mtxtTruckLast").Text.Trim(' ', '/') == ""), 10));

            // The loaded rate is typed as "$ 0.60", the way the form displays it, and must be
            // stored as 0.6.
            setup = SaveInSetup("driverToolStripMenuItem", "btnDriverSaveData", ("txtDriverFirstName", "Mona"), ("txtDriverLastName", "Road"),
                ("txtDriverAddress", "5 Elm St"), ("txtDriverCity", "Tyler"), ("txtDriverState", "TX"), ("txtDriverZip", "75701"),
                ("txtDriverCellPhone1", "9035550152"), ("txtDriverEmail1", "mona.road@example.test"), ("txtDriverNumber", "MN522"), ("cmbDriverPayPlan", "Percent"), ("txtDriverLoadedRate", "$ 0.60"));
            // the loaded rate as the form shows it once a box is left
            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MN522' AND FullName = 'MONA ROAD' AND AppPassword IS NULL AND HiredMileageRate = 0.6", ("@mc", ProgramFixture.MC)) == 1, 30), "no driver row with its loaded rate");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(setup, "txtDriverNumber").Text == ""), 40), "the driver form is not cleared");
            app.CloseForms();
        }

        /// <summary>Opens the time clock and enters the staff number as a user leaves its box.</summary>
        Form OpenClock(string staffNumber)
        {
            app.Click(app.Main, "btnClockInAndOut");
            var clock = app.Window("Clock_In_Form");
            app.OnUi(() =>
            {
                app.Field<TextBox>(clock, "txtEmployNum").Text = staffNumber;
                // The Leave handler is called with a null sender, as the code reads the staff
                // number from the box itself.
                ProgramFixture.Handler(clock, "TxtEmployNum_Leave", null, EventArgs.Empty);
                return 0;
            });
            return clock;
        }

        /// <summary>Opens the time clock for the staff number and presses the clock button.</summary>
        string Clock(string staffNumber)
        {
            var clock = OpenClock(staffNumber);
            var button = app.Field<Button>(clock, "btnClockInClockInOrOut");
            // Reads the button's caption before the click, and only while it is visible and
            // enabled, so the caption tells whether this visit clocks in or out; null means the
            // button was not offered.
            string text = app.OnUi(() => button.Visible && button.Enabled ? button.Text : null);
            app.Click(clock, "btnClockInClockInOrOut");
            // Every clock action is confirmed by a message whose text contains "Confirmation".
            Assert.Contains("Confirmation", app.Press("OK"));
            // the time clock closes itself once the confirmation is answered
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => clock.IsDisposed), 10), "the time clock stays open");
            return text;
        }

        [Fact]
        public void The_time_clock_opens_and_clocks_a_staff_member_in_and_out()
        {
            app.LogIn();
            ProgramFixture.Sql("INSERT INTO tblStaff (MC_Number, sStaffNumber, sFirstName, sLastName) VALUES (@mc, 'MN661', 'Nia', 'Clerk')", ("@mc", ProgramFixture.MC));

            Assert.Equal("Clock In", Clock("MN661"));
            // The second visit must offer Clock Out, which shows the first one was recorded.
            Assert.Equal("Clock Out", Clock("MN661"));

            var rows = ProgramFixture.Rows("SELECT ClockInOut FROM tblTimeClock WHERE MC_Number = @mc AND StaffID = 'MN661' ORDER BY TimeClockID", ("@mc", ProgramFixture.MC));
            // Rows are ordered by their ids, so the in and out entries must appear in that order.
            Assert.Equal(new[] { "ClockIn", "ClockOut" }, rows.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // ten hours two days ago, at 100.00 an hour a taxed bracket (Married, 3 exemptions, BiWeekly: over 3 x 161.50 + 454)
            ProgramFixture.Sql("INSERT INTO tblTimeClock (StaffID, ClockInOut, ClockDateTime, MC_Number) VALUES ('MN661', 'ClockIn', @in, @mc), ('MN661', 'ClockOut', @out, @mc)",
                ("@mc", ProgramFixture.MC), ("@in", DateTime.Today.AddDays(-2).AddHours(8)), ("@out", DateTime.Today.AddDays(-2).AddHours(18)));

            // the admin prints two pay stubs of this year for her (the second sums the first one's year-to-date columns)
            for (int stub = 1; stub <= 2; stub++)
            {
                var clock = OpenClock("MN661");
                // Double-clicking this label shows the pay-stub editor.
                app.OnUi(() => ProgramFixture.Handler(clock, "labelShowEditor_DoubleClick", null, EventArgs.Empty));
                // The first press shows the rate box, and the second, after 100.00 is typed, works
                // out the stub.
                app.Click(clock, "btnGetPayStub");
                app.OnUi(() => app.Field<TextBox>(clock, "textBox1").Text = "100.00");
                app.Click(clock, "btnGetPayStub");
                app.Click(clock, "btnPrintPayStub");
                // Printing asks for the confirmation word PAYSTUB, with the second box left empty.
                Answer("PAYSTUB", "");
                // The count must equal the stub's index, so each pass adds exactly one row for
                // this year.
                Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblPayRoll WHERE MC_Number = @mc AND payeeID = 'MN661' AND YEAR(payDate) = YEAR(CURDATE())", ("@mc", ProgramFixture.MC)) == stub, 30), "pay stub " + stub + " was not saved");
                app.CloseForms();
            }

            // the first stub's taxes: federal from the 2019 tables, SSN 6.2 % and Medicare 1.45 % of the gross, net the gross less the three
            var pay = ProgramFixture.Rows("SELECT payeeTotalEarningsYTD, payeeFedTaxYTD, payeeSSNTaxYTD, payeeMedicareTaxYTD, payeeNetYTD FROM tblPayRoll WHERE MC_Number = @mc AND payeeID = 'MN661' ORDER BY payrollID LIMIT 1",
                ("@mc", ProgramFixture.MC)).Rows[0].ItemArray.Select(Convert.ToDecimal).ToArray();
            Assert.True(pay[1] > 0, "no federal tax on a gross of " + pay[0]);
            // With a gross of 1,000.00, social security is 62.00 and Medicare 14.50, each rounded
            // to cents.
            Assert.Equal(Math.Round(pay[0] * 0.062m, 2), pay[2]);
            Assert.Equal(Math.Round(pay[0] * 0.0145m, 2), pay[3]);
            // The net must be exact to the cent, with no rounding of its own.
            Assert.Equal(pay[0] - pay[1] - pay[2] - pay[3], pay[4]);
        }

        [Fact]
        public void Amazon_loads_are_read_from_a_csv_file_into_loads()
        {
            app.LogIn();
            // Each stop code in the CSV is resolved through these broker-code rows to a city and
            // zip.
            foreach (var (code, city, zip) in new[] { ("MNDFW6", "DALLAS", "75241"), ("MNHOU2", "HOUSTON", "77032") })
                ProgramFixture.Sql("INSERT INTO tblBrokerCodes (BrokerName, Code, City, State, Zip, MC_Number) VALUES ('AMAZON', @c, @city, 'TX', @zip, @mc)",
                    ("@c", code), ("@city", city), ("@zip", zip), ("@mc", ProgramFixture.MC));
            string day1 = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy"), day2 = DateTime.Today.AddDays(2).ToString("MM/dd/yyyy");
            // A folder with a new GUID in its name keeps the file apart from earlier runs.
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mn-amazon-" + Guid.NewGuid().ToString("N"))).FullName;
            string file = System.IO.Path.Combine(folder, "trips.csv");
            // One header and one trip: two stops given by their codes, and the trip's estimated
            // cost of 850.50.
            System.IO.File.WriteAllLines(file, new[] {
                "Block ID,Trip ID,Load ID,Driver Name,Tractor Vehicle ID,Trailer ID,Trip Stage,Load Execution Status,Estimate Distance,Estimated Cost," +
                "Stop 1,Stop 1 Planned Arrival Date,Stop 1 Planned Arrival Time,Stop 1 Planned Departure Date,Stop 1 Planned Departure Time,Stop 1 UTC Offset," +
                "Stop 2,Stop 2 Planned Arrival Date,Stop 2 Planned Arrival Time,Stop 2 Planned Departure Date,Stop 2 Planned Departure Time,Stop 2 UTC Offset",
                $"B-MN120,MN12TRIP1,MN12LOAD1,Ada Wheel,MN12TX,MN12TR,Upcoming,Not Started,240,850.50,MNDFW6,{day1},07:00,{day1},08:00,-6,MNHOU2,{day2},13:00,{day2},14:00,-6" });

            app.Click(app.Main, "newLoadsAmazonToolStripMenuItem");
            // Chooses the CSV in the file dialog the menu item opens.
            app.PickFile(file);

            // The load is keyed by the Trip ID, MN12TRIP1, and not by the Load ID column.
            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN12TRIP1'", ("@mc", ProgramFixture.MC)) == 1, 60), "the trip was not entered as a load");
            var load = ProgramFixture.Rows("SELECT LoadBroker, LoadAmount, Stop1, Stop2, doNotFactor FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MN12TRIP1'", ("@mc", ProgramFixture.MC)).Rows[0];
            Assert.Equal("AMAZON", load["LoadBroker"]);
            // The Estimated Cost column becomes the load's amount.
            Assert.Equal(850.50, Convert.ToDouble(load["LoadAmount"]));
            Assert.Contains("DALLAS", load["Stop1"].ToString());
            Assert.Contains("HOUSTON", load["Stop2"].ToString());
            app.CloseForms();
            // The temporary folder is removed only when every assert above has passed.
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void Direct_bill_lists_the_invoiced_do_not_factor_loads_and_selects_a_brokers_loads()
        {
            app.LogIn();
            // All three loads are invoiced, but only the first two are marked do-not-factor, and
            // the third shares a broker with the second.
            foreach (var (n, broker, doNotFactor) in new[] { ("MN3201", "ZETA LOGISTICS", "Yes"), ("MN3202", "ACME BROKERS", "Yes"), ("MN3203", "ACME BROKERS", null) })
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1, LoadBroker, LoadAmount, LoadInvoiceNumber, LoadInvoiceDate, LoadInvoiceAmount, " +
                    "LoadFactoredAmount, LoadBrokerAmountReceipt, doNotFactor, RateConfirmation, BOL) VALUES (@mc, @n, CURDATE(), 'UNASSIGNED', @b, 1500, @n, CURDATE(), 1500, 0, 0, @dnf, 'Confirmation', 'BOL')",
                    ("@mc", ProgramFixture.MC), ("@n", n), ("@b", broker), ("@dnf", doNotFactor));

            app.Click(app.Main, "directBillInvoicesToolStripMenuItem");
            // A notice about the factoring-company setup comes first and must be answered before
            // the invoices window appears.
            Assert.Contains("FACTORING COMPANY SETUP", app.Press("OK"));
            var invoices = app.Window("frmInvoices");
            var grid = app.Field<DataGridView>(invoices, "dgvProcessInvoices");
            // Only the two do-not-factor loads are listed.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Count == 2), 30), "the do-not-factor loads are not listed");

            app.OnUi(() => app.Field<ComboBox>(invoices, "cmbSelectBroker").Text = "ACME BROKERS");
            app.Click(invoices, "buttonGetDirectBillBrokerData");
            // Getting the chosen broker's data selects its one listed load and sums it in the
            // label.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Label>(invoices, "labelDirectBillingData").Text.Contains("1 selected ($ 1,500.00)")), 10));
            var selected = app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells["LoadNumber"].Value.ToString(), r => r.Cells["Select"].Value));
            // Only MN3202, the chosen broker's do-not-factor load, is ticked; the other broker's
            // load stays unticked.
            Assert.Equal(true, selected["MN3202"]);
            Assert.Equal(false, selected["MN3201"]);
            app.CloseForms();
        }

        [Fact]
        public void A_driver_looked_up_by_number_and_edited_in_setup_is_updated_in_place()
        {
            app.LogIn();
            var setup = SaveInSetup("driverToolStripMenuItem", "btnDriverSaveData", ("txtDriverFirstName", "Ed"), ("txtDriverLastName", "Edit"),
                ("txtDriverAddress", "7 Oak St"), ("txtDriverCity", "Tyler"), ("txtDriverState", "TX"), ("txtDriverZip", "75701"),
                ("txtDriverCellPhone1", "9035550154"), ("txtDriverEmail1", "ed.edit@example.test"), ("txtDriverNumber", "MN541"), ("cmbDriverPayPlan", "Percent"));
            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MN541'", ("@mc", ProgramFixture.MC)) == 1, 30), "no driver row");
            // The form must be cleared before the number is typed again, or the lookup below would
            // meet the old entries.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<TextBox>(setup, "txtDriverNumber").Text == ""), 40), "the driver form is not cleared");

            // the driver's number typed into its box and left shows him; a new city is typed and saved
            var number = app.Field<TextBox>(setup, "txtDriverNumber");
            // Leaving the number box looks up the stored driver and fills the form; the stored
            // name comes back in upper case.
            app.OnUi(() => { number.Text = "MN541"; return ProgramFixture.Handler(setup, "Driver_Leave", number, EventArgs.Empty); });
            Assert.Equal("ED", app.OnUi(() => app.Field<TextBox>(setup, "txtDriverFirstName").Text));
            app.OnUi(() => app.Field<TextBox>(setup, "txtDriverCity").Text = "LONGVIEW");
            app.Click(setup, "btnDriverSaveData");
            // Saving a driver who already exists asks for confirmation before it updates the row.
            Assert.Contains("UPDATING DRIVER DATA", app.Press("Yes"));
            Assert.True(ProgramFixture.Until(() => Count("SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MN541' AND City = 'LONGVIEW'", ("@mc", ProgramFixture.MC)) == 1, 30), "the driver is not updated");
            // Still one row for the number, so the save updated the row and did not add a second.
            Assert.Equal(1, Count("SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MN541'", ("@mc", ProgramFixture.MC)));
            app.CloseForms();
        }
    }
}
