/*
 * Tests edits made to existing loads, each started from the main window the way a user starts it.
 * LogIn seeds the carrier, a broker, two drivers, two trucks and two trailers with
 * insert-if-absent statements, so reruns add nothing, and then logs in. Load recreates one load
 * row, Open brings a load onto the main screen, and Row reads a load back. A typical test calls
 * LogIn, then Load, then Open, drives a menu item or form, and polls tblLoads1 or a related table
 * with Until until the change shows. Other test classes may call LogIn, Load, Open and Row, since
 * they are internal.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Loads changed after they are entered, each started from the main window as a user starts it: the full editor,
    /// cancel/restore and do-not-factor, adjustments, notes, quick edits and Assign Loads.
    /// </summary>
    [Collection("program")]
    public class LoadEditTests
    {
        /// <summary>
        /// Fixture shared by the "program" collection; xUnit does not run tests of one collection
        /// in parallel, so the shared program and database are used by one test at a time.
        /// </summary>
        readonly ProgramFixture app;
        public LoadEditTests(ProgramFixture app) { this.app = app; }

        /// <summary>A carrier of these tests' own, with its broker, two drivers, trucks and trailers.</summary>
        internal const string Mc = "702700", Broker = "T2 FREIGHT BROKER LLC", CompanyEmail = "dispatch@t2freight.test";

        /// <summary>The carrier's setup, then the login (its master tables are read at the login).</summary>
        internal static void LogIn(ProgramFixture app)
        {
            // Closes forms an earlier test left open before the data is seeded and the login is
            // redone.
            app.CloseForms();
            // The carrier parameter, reused by every statement below.
            var mc = ("@mc", (object)Mc);
            ProgramFixture.Carrier(Mc, "T2 Freight Co", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("UPDATE tblThisCo SET CoEmail = @e WHERE MC_Number = @mc", mc, ("@e", CompanyEmail));
            // Adds the company e-mail only when the carrier has no e-mail row at all, whatever
            // that row holds.
            ProgramFixture.Sql("INSERT INTO tblThisCoEmail (MC_Number, email) SELECT @mc, @e FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblThisCoEmail WHERE MC_Number = @mc)", mc, ("@e", CompanyEmail));
            // The broker is looked up by name alone, not by carrier.
            ProgramFixture.Sql("INSERT INTO tblBrokers (BrName, BrNameAlphaNumeric, BrokerLineAddressInvoice, BrInvoiceEmailAddress, BrTelephone) SELECT @b, 'T2FREIGHTBROKERLLC', '*, CHICAGO, IL 60601, USA', 'ap@t2broker.test', '312-555-0127' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblBrokers WHERE BrName = @b)", ("@b", Broker));
            // Each driver's e-mail is its lowercased number at the test domain, e.g. T2D1 gives
            // t2d1@ that domain.
            foreach (var (d, name) in new[] { ("T2D1", "Ann Tee"), ("T2D2", "Bo Tee") })
                ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, EmailAddress, CellPhone, AppPassword) SELECT @mc, @d, @f, CONCAT(LOWER(@d), '@t2freight.test'), '214-555-0127', 'app-pw' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = @d)", mc, ("@d", d), ("@f", name));
            foreach (var n in new[] { "1", "2" })
            {
                // Truck and trailer VINs are "VIN" plus the number, e.g. VINT2TK1.
                ProgramFixture.Sql("INSERT INTO tblTrucks (TrMC, TrNumber, TrYear, TrMake, TrVIN) SELECT @mc, @t, 2020, 'Volvo', CONCAT('VIN', @t) FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblTrucks WHERE TrMC = @mc AND TrNumber = @t)", mc, ("@t", "T2TK" + n));
                ProgramFixture.Sql("INSERT INTO tblTrailers (TrailMC, TrailNumber, TrailYear, TrailMake, TrailVIN) SELECT @mc, @t, 2019, 'Utility', CONCAT('VIN', @t) FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblTrailers WHERE TrailMC = @mc AND TrailNumber = @t)", mc, ("@t", "T2TL" + n));
            }
            // The broker list is reloaded before the login, so the broker just inserted is
            // included.
            Helper.get_brokers();
            app.LogIn(Mc);
        }

        /// <summary>A load from Dallas to Chicago with driver T2D1, truck T2TK1 and trailer T2TL1.</summary>
        internal static void Load(string number, string broker = Broker)
        {
            // Deleting the load first makes Load repeatable; the delete matches the number across
            // every carrier.
            ProgramFixture.Sql("DELETE FROM tblLoads1 WHERE LoadNumber = @n", ("@n", number));
            // The load is 1500 with every other amount zero, the pickup in Dallas today at 08:00
            // and the delivery in Chicago tomorrow at 17:00, and the dispatcher UNASSIGNED.
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadTime, LoadDriver1, LoadDispatcher, LoadTruck, LoadTrailer, LoadBroker, LoadAmount, LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredAmountReceipt, DirectBillingAmount, LoadBrokerAmountReceipt, LoadLumper, LoadDetention, LoadTONU, RateConfirmation, Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time) " +
                "VALUES (@mc, @n, CURDATE(), '08:00:00', 'T2D1', 'UNASSIGNED', 'T2TK1', 'T2TL1', @b, 1500, 0, 0, 0, 0, 0, 0, 0, 0, 'Confirmation', '*, DALLAS, TX 75201, USA', CURDATE(), '08:00:00', '*, CHICAGO, IL 60606, USA', DATE_ADD(CURDATE(), INTERVAL 1 DAY), '17:00:00')",
                ("@mc", Mc), ("@n", number), ("@b", broker));
        }

        /// <summary>Opens the load on the main screen, as typing its number does.</summary>
        internal static void Open(ProgramFixture app, string number)
        {
            var box = app.Field<TextBox>("txtLoadInfoLoadNumber");
            app.OnUi(() => box.Text = number);
            // The box's Leave handler is what opening a load by typing its number runs; here it is
            // called directly with the box as sender.
            app.Post(() => ProgramFixture.Handler(app.Main, "txtLoadInfoLoadNumber_Leave", box, EventArgs.Empty));
            // The null-conditional checks keep the wait going while no load is open yet.
            Assert.True(ProgramFixture.Until(() => Form1.currentLoad?.Load?.LoadNumber == number, 30), "load " + number + " not opened");
        }

        /// <summary>
        /// Rows[0] throws if the carrier has no load of that number.
        /// </summary>
        internal static DataRow Row(string number) =>
            ProgramFixture.Rows("SELECT * FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", Mc), ("@n", number)).Rows[0];

        /// <summary>
        /// The limit of 30 is the one most waits in this class use.
        /// </summary>
        static bool Until(Func<bool> condition) => ProgramFixture.Until(condition, 30);

        [Fact]
        public void A_load_saved_in_the_full_editor_gets_its_new_amount_detention_driver_and_truck()
        {
            LogIn(app);
            Load("T2E16");
            Open(app, "T2E16");
            app.Click(app.Main, "editLoadToolStripMenuItem");
            var form = app.Window("frmEditLoad");
            var amounts = app.Field<DataGridView>(form, "dgvFactorAmounts");
            // Waits until the amounts grid has more than three rows and shows 1500 in its first,
            // meaning the load is loaded into the editor.
            Assert.True(Until(() => app.OnUi(() => amounts.Rows.Count > 3 && Convert.ToDouble(amounts["Amount", 0].Value) == 1500)), "the load is not shown");

            app.OnUi(() =>
            {
                // Row 0 of the amounts grid is the load amount and row 2 the detention, people row
                // 1 the driver and vehicles row 0 the truck, as the asserts after the save show.
                amounts["Amount", 0].Value = 2100.0;
                amounts["Amount", 2].Value = 75.0;
                app.Field<DataGridView>(form, "dgvFactorPeople")["Number", 1].Value = "T2D2";
                app.Field<DataGridView>(form, "dgvFactorVehicles")["Vehicle_Number", 0].Value = "T2TK2";
                return 0;
            });
            app.Click(form, "btnEditSaveLoadChanges");

            Assert.True(Until(() => Convert.ToDouble(Row("T2E16")["LoadAmount"]) == 2100), "not saved");
            var load = Row("T2E16");
            Assert.Equal(75.0, Convert.ToDouble(load["LoadDetention"]));
            Assert.Equal("T2D2", load["LoadDriver1"]);
            Assert.Equal("T2TK2", load["LoadTruck"]);
            // Fields left alone in the editor, the trailer and the delivery stop, must come back
            // unchanged.
            Assert.Equal("T2TL1", load["LoadTrailer"]);
            Assert.Equal("*, CHICAGO, IL 60606, USA", load["Stop2"]);
            app.CloseForms();
        }

        [Fact]
        public void An_invoiced_load_with_no_amount_saved_on_the_main_screen_is_told_its_invoice_differs()
        {
            LogIn(app);
            Load("T2V31");
            // No amount, but an invoice number and a 1400 invoice amount, make the invoice differ
            // from the load.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadAmount = NULL, LoadInvoiceNumber = 'T2I31', LoadInvoiceAmount = 1400, LoadBrokerInvoiceAddress = '*, CHICAGO, IL 60601, USA' WHERE LoadNumber = 'T2V31'");
            Open(app, "T2V31");
            Assert.True(Until(() => app.OnUi(() => app.Field<Button>("btnLoadInfoSaveLoad").Visible)), "the load did not open");
            app.Click(app.Main, "btnLoadInfoSaveLoad");
            // Pressing OK returns the message text, which must start with the load's
            // additional-information notice.
            Assert.StartsWith("LOAD T2V31 ADDITIONAL INFORMATION", app.Press("OK"));
            app.CloseForms();
        }

        [Fact]
        public void Cancel_and_restore_and_do_not_factor_and_its_reverse_mark_the_open_load()
        {
            LogIn(app);
            Load("T2C18");
            // A factored date and amount are set first so that do-not-factor's clearing of them
            // can be seen.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadFactoredDate = CURDATE(), LoadFactoredAmount = 1500 WHERE LoadNumber = 'T2C18'");
            Open(app, "T2C18");
            // Clicks a menu item, waits for the column to reach the expected value, and returns
            // what is stored; the wait's result is ignored so that a failing assert reports the
            // actual value.
            string Mark(string item, string column, string expected)
            {
                app.Click(app.Main, item);
                Until(() => Row("T2C18")[column].ToString() == expected);
                return Row("T2C18")[column].ToString();
            }

            Assert.Equal("Yes", Mark("cancelLoadToolStripMenuItem", "Cancelled", "Yes"));
            Assert.Equal("Restore This Load", app.OnUi(() => app.Field<Button>("btnCancelThisLoad").Text));
            // DBNull.ToString() also gives an empty string, so this passes whether restore stores
            // NULL or an empty value.
            Assert.Equal("", Mark("restoreLoadToolStripMenuItem", "Cancelled", ""));
            Assert.Equal("Yes", Mark("doNotFactorLoadToolStripMenuItem", "doNotFactor", "Yes"));
            // Marking do-not-factor must zero the factored amount and null the factored date.
            Assert.Equal(0.0, Convert.ToDouble(Row("T2C18")["LoadFactoredAmount"]));
            Assert.Equal(DBNull.Value, Row("T2C18")["LoadFactoredDate"]);
            Assert.Equal("", Mark("doNotFactorLoadReverseToolStripMenuItem", "doNotFactor", ""));
            // The load must still be restored after do-not-factor is reversed.
            Assert.Equal("", Row("T2C18")["Cancelled"].ToString());
        }

        [Fact]
        public void A_load_number_typed_with_a_quote_is_changed_to_the_new_number()
        {
            LogIn(app);
            // The quote in the load number is the case covered here.
            Load("T2O'Q22");
            // Only the box's text is set and no Leave is fired; the change is started from the
            // menu.
            app.OnUi(() => app.Field<TextBox>("txtLoadInfoLoadNumber").Text = "T2O'Q22");
            app.Click(app.Main, "changeLoadNumberToolStripMenuItem");
            var prompt = app.Window("frmInputCommands");
            // CHANGE in the first box confirms the action and the second box carries the new
            // number without the quote.
            app.OnUi(() => { app.Field<TextBox>(prompt, "textBox3").Text = "CHANGE"; app.Field<TextBox>(prompt, "txtConfirmActionInput2Value").Text = "T2OQ22"; return 0; });
            app.Click(prompt, "btnOK");

            Assert.True(Until(() => ProgramFixture.Rows("SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'T2OQ22'", ("@mc", Mc)).Rows.Count == 1), "not renamed");
            app.CloseForms();
        }

        [Fact]
        public void An_adjustment_of_the_open_load_is_saved_as_a_charge_to_its_driver()
        {
            LogIn(app);
            Load("T2J19");
            // Clears the load's adjustments so the save below is the only row.
            ProgramFixture.Sql("DELETE FROM tblIncomeAdjustments WHERE LoadNumber = 'T2J19'");
            // Makes sure the ledger list offers Fuel Advance, which the form's ledger box selects.
            ProgramFixture.Sql("INSERT INTO tblListItems (Category, ListItem) SELECT 'Load_Adjustments', 'Fuel Advance' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblListItems WHERE Category = 'Load_Adjustments' AND ListItem = 'Fuel Advance')");
            Open(app, "T2J19");
            app.Click(app.Main, "adjustLoadToolStripMenuItem");
            var form = app.Window<frmAdjustmentsNew>();
            // The form must come prefilled with the open load and its driver.
            Assert.Equal("T2J19", app.OnUi(() => app.Field<TextBox>(form, "txtAdjustLoadNumber").Text));
            Assert.Equal("T2D1", app.OnUi(() => app.Field<TextBox>(form, "txtDriver").Text));
            app.OnUi(() =>
            {
                var ledger = app.Field<ComboBox>(form, "cmbLedger");
                ledger.SelectedItem = "Fuel Advance";
                app.Field<ComboBox>(form, "cmbIncomeOrCharge").Text = "Charge";
                app.Field<TextBox>(form, "txtAmount").Text = "125.50";
                app.Field<TextBox>(form, "txtOtherNumber").Text = "CK1901";
                // The returned text only satisfies OnUi's need for a result.
                return ledger.Text;
            });
            app.Click(form, "btnSaveAdjustment");

            DataTable rows = null;
            // The query's result is kept from the last poll so the row can be checked after the
            // wait.
            Assert.True(Until(() => (rows = ProgramFixture.Rows("SELECT * FROM tblIncomeAdjustments WHERE LoadNumber = 'T2J19'")).Rows.Count > 0), "not saved");
            var adj = rows.Rows[0];
            Assert.Equal(Mc, adj["MC_Number"]);
            Assert.Equal("T2D1", adj["StaffID"]);
            Assert.Equal("Driver", adj["Staff_Dept"]);
            Assert.Equal("Fuel Advance", adj["LedgerAcc"]);
            Assert.Equal("Charge", adj["IncomeOrCharge"]);
            // A charge is stored negative: 125.50 typed is saved as -125.50.
            Assert.Equal(-125.50m, (decimal)adj["Amount"]);
            Assert.Equal("CK1901", adj["OtherNumber"]);
            Assert.Equal(DateTime.Today, (DateTime)adj["Date"]);
            Assert.True(Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvAdjustments").Rows.Count == 1)), "the saved adjustment is not listed");
            app.CloseForms();
        }

        [Fact]
        public void A_note_added_to_the_open_load_is_saved_and_shown()
        {
            LogIn(app);
            Load("T2N20");
            // Clears the load's notes so the first saved row is the one added here.
            ProgramFixture.Sql("DELETE FROM tblNotes WHERE LoadNumber = 'T2N20'");
            Open(app, "T2N20");
            app.Click(app.Main, "addViewLoadNotesToolStripMenuItem");
            var form = app.Window<frmNotes>();
            app.OnUi(() => app.Field<RichTextBox>(form, "richTextNotesNew").Text = "T2N20 receiver closed until 9, driver waiting");
            app.Click(form, "btnNotesSaveNote");

            DataTable notes = null;
            Assert.True(Until(() => (notes = ProgramFixture.Rows("SELECT NoteText, MC_Number FROM tblNotes WHERE LoadNumber = 'T2N20'")).Rows.Count > 0), "not saved");
            Assert.Equal("T2N20 receiver closed until 9, driver waiting", notes.Rows[0]["NoteText"]);
            Assert.Equal(Mc, notes.Rows[0]["MC_Number"]);
            Assert.True(Until(() => app.OnUi(() => app.Field<RichTextBox>(form, "richTextNotes").Text.Contains("receiver closed until 9"))), "the note is not shown");
            app.CloseForms();
        }

        [Fact]
        public void Quick_edits_give_the_two_selected_loads_the_chosen_truck()
        {
            LogIn(app);
            foreach (var n in new[] { "T2Q21A", "T2Q21B", "T2Q21C" }) Load(n);
            // The flag makes the program read the loads grid again, which lists the loads just
            // inserted.
            Helper.updateLoadsNow = "Yes"; // as the jobs that enter loads ask for the loads grid to be read again
            var grid = app.Field<DataGridView>("dgvLoadsAll");
            // Finds the grid rows of the two loads to edit; a null cell value is read as an empty
            // string.
            DataGridViewRow[] Rows() => grid.Rows.Cast<DataGridViewRow>().Where(r => new[] { "T2Q21A", "T2Q21B" }.Contains((r.Cells["LoadNumber"].Value ?? "").ToString())).ToArray();
            Assert.True(Until(() => app.OnUi(() => Rows().Length == 2)), "the loads are not listed");
            // Selecting a cell in the LoadNumber column of each row selects the two loads, leaving
            // T2Q21C out.
            app.OnUi(() => { grid.ClearSelection(); foreach (var r in Rows()) r.Cells["LoadNumber"].Selected = true; return 0; });
            app.Click(app.Main, "quickEditsToolStripMenuItem");
            var form = app.Window<frmQuickEdits>();
            Assert.Equal("2 Loads are currently selected", app.OnUi(() => app.Field<Label>(form, "labelChangeSelectedLoadCount").Text));
            app.OnUi(() =>
            {
                app.Field<RadioButton>(form, "radioButtonChangeTruckNumber").Checked = true;
                // The assignment's value is returned only to satisfy OnUi.
                return app.Field<ComboBox>(form, "comboBoxChangeTruckNumber").SelectedValue = "T2TK2";
            });
            app.Click(form, "buttonChangeNumberSave");

            Assert.True(Until(() => Row("T2Q21A")["LoadTruck"].ToString() == "T2TK2"), "not changed");
            Assert.Equal("T2TK2", Row("T2Q21B")["LoadTruck"]);
            // The unselected third load must keep its truck.
            Assert.Equal("T2TK1", Row("T2Q21C")["LoadTruck"]);
            app.CloseForms();
        }

        [Fact]
        public void Assign_Loads_saves_the_driver_truck_and_trailer_picked_for_each_of_two_loads()
        {
            LogIn(app);
            foreach (var n in new[] { "T2A27A", "T2A27B" }) Load(n);
            // Both loads start with no driver, truck or trailer, so each saved value comes from
            // the form.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadDriver1 = 'UNASSIGNED', LoadTruck = 'UNASSIGNED', LoadTrailer = 'UNASSIGNED' WHERE LoadNumber LIKE 'T2A27%'");
            app.Click(app.Main, "assignLoadsToolStripMenuItem");
            var form = app.Window<frmAssignLoads>();
            var grid = app.Field<DataGridView>(form, "dgvAssignLoads");
            Assert.True(Until(() => app.OnUi(() => grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["LoadNumber"].Value.ToString().StartsWith("T2A27")) == 2)), "the loads are not listed");

            // For each load, the load is picked in comboBox2 first, then its driver by value and
            // its truck and trailer by item.
            foreach (var (load, driver, truck, trailer) in new[] { ("T2A27A", "T2D2", "T2TK2", "T2TL2"), ("T2A27B", "T2D1", "T2TK1", "T2TL1") })
                app.OnUi(() =>
                {
                    app.Field<ComboBox>(form, "comboBox2").SelectedValue = load;
                    app.Field<ComboBox>(form, "cmbAssignDriver").SelectedValue = driver;
                    app.Field<ComboBox>(form, "cmbAssignTruck").SelectedItem = truck;
                    return app.Field<ComboBox>(form, "cmbAssignTrailer").SelectedItem = trailer;
                });
            app.Click(form, "btnAssignSave");

            Assert.True(Until(() => Row("T2A27A")["LoadDriver1"].ToString() == "T2D2"), "not assigned");
            // The three columns of each load are compared in the order driver, truck, trailer.
            Assert.Equal(new object[] { "T2D2", "T2TK2", "T2TL2" }, new[] { "LoadDriver1", "LoadTruck", "LoadTrailer" }.Select(c => Row("T2A27A")[c]));
            Assert.Equal(new object[] { "T2D1", "T2TK1", "T2TL1" }, new[] { "LoadDriver1", "LoadTruck", "LoadTrailer" }.Select(c => Row("T2A27B")[c]));
            app.CloseForms();
        }

        [Fact]
        public void The_full_editor_shows_the_load_again_after_saving_it_from_its_own_load_number_box()
        {
            LogIn(app);
            Load("T2E24");
            Open(app, "T2E24");
            app.Click(app.Main, "editLoadToolStripMenuItem");
            var form = app.Window("frmEditLoad");
            var people = app.Field<DataGridView>(form, "dgvFactorPeople");
            // Row 1 of the people grid shows the driver's name, Ann Tee for T2D1, once the load is
            // loaded into the editor.
            Assert.True(Until(() => app.OnUi(() => people.Rows.Count > 1 && Equals(people["Name", 1].Value, "Ann Tee"))), "the load is not shown");
            // the load number is typed in the editor's own box and left, then the driver changed and saved
            var box = app.Field<ComboBox>(form, "cmbEditLoadNumber");
            // Runs the editor box's Leave handler directly after typing the number, then sets
            // driver T2D2 before saving.
            app.OnUi(() => { box.Text = "T2E24"; ProgramFixture.Handler(form, "cmbEditLoadNumber_Leave", box, EventArgs.Empty); return people["Number", 1].Value = "T2D2"; });
            app.Click(form, "btnEditSaveLoadChanges");

            Assert.True(Until(() => Row("T2E24")["LoadDriver1"].ToString() == "T2D2"), "not saved");
            // After the save the grid must show Bo Tee, the name of T2D2.
            Assert.True(Until(() => app.OnUi(() => Equals(people["Name", 1].Value, "Bo Tee"))), "the saved driver is not shown");
            app.CloseForms();
        }

        [Fact]
        public void An_adjustment_without_a_percent_of_a_load_without_one_is_listed_on_the_adjustment_screen()
        {
            LogIn(app);
            Load("T3J49");
            ProgramFixture.Sql("DELETE FROM tblIncomeAdjustments WHERE LoadNumber = 'T3J49'");
            // The adjustment is inserted directly with no percent given, -80 as a Fuel Advance
            // charge to driver T2D1.
            ProgramFixture.Sql("INSERT INTO tblIncomeAdjustments (Date, StaffID, LedgerAcc, LoadNumber, Amount, AmountPaid, MC_Number, Staff_Dept, IncomeOrCharge) VALUES (CURDATE(), 'T2D1', 'Fuel Advance', 'T3J49', -80, 0, @mc, 'Driver', 'Charge')", ("@mc", Mc));
            Open(app, "T3J49");
            app.Click(app.Main, "adjustLoadToolStripMenuItem");
            var form = app.Window<frmAdjustmentsNew>();
            Assert.True(Until(() => app.OnUi(() => app.Field<DataGridView>(form, "dgvAdjustments").Rows.Count == 1)), "the adjustment is not listed");
            app.CloseForms();
        }
    }
}
