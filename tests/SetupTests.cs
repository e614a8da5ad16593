/*
 * Drives the program's Windows Forms screens through the shared ProgramFixture and checks what
 * they store in the database. Each of the three tests logs in as one carrier, seeds or clears its
 * rows with SQL, and opens windows from the main menu. It then fills controls on the UI thread,
 * clicks buttons, and answers message boxes by pressing OK and checking the returned text. Finally
 * it reads the carrier's rows back, waiting with Until wherever the save finishes after the click
 * returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Company setup (the company's details and its factoring company on the Setup screen) and the company's
    /// e-mail accounts (frmEmailSetup, reached from the e-mail window), for a carrier of these tests.
    /// </summary>
    [Collection("program")]
    public class SetupTests
    {
        /// <summary>
        /// Injected by xUnit; the "program" collection keeps these tests from running in parallel
        /// with other classes that share the running program.
        /// </summary>
        readonly ProgramFixture app;
        public SetupTests(ProgramFixture app) { this.app = app; }

        const string MC = "703300";

        static DataRow Row(string sql) => ProgramFixture.Rows(sql, ("@mc", MC)).Rows.Cast<DataRow>().FirstOrDefault();

        /// <summary>Types into text boxes of a window.</summary>
        void Type(Form form, params (string box, string text)[] boxes) =>
            app.OnUi(() => { foreach (var (box, text) in boxes) app.Field<Control>(form, box).Text = text; return 0; });

        [Fact]
        public void Company_setup_saves_the_company_details_and_a_factoring_company_picked_from_the_list()
        {
            app.LogIn(MC);
            // Adds the factor to the list the user picks from, only when FNumber 7351 is absent,
            // so reruns do not create duplicates.
            ProgramFixture.Sql("INSERT INTO tblConfiguredFactoringCo (FName, FNumber) SELECT 'T3 CAPITAL LLC', '7351' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblConfiguredFactoringCo WHERE FNumber = '7351')");
            app.Click(app.Main, "setupToolStripMenuItem");
            var setup = app.Window("frmQuickSetup");
            app.Click(setup, "btnGetFullSetupScreen");
            var tabs = app.Field<TabControl>(setup, "tabControlFullSetup");
            // The full screen is not visible at once after the click, so the test polls with a
            // limit of 10 before using its tabs.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => tabs.Visible), 10), "no full setup screen");

            app.OnUi(() => tabs.SelectedTab = app.Field<TabPage>(setup, "tabPageCompany"));
            // Before any edit the company tab shows the fixture carrier's name, "Test Carrier
            // 703300".
            Assert.Equal("Test Carrier " + MC, app.OnUi(() => app.Field<TextBox>(setup, "txtCompanyName").Text));
            Type(setup, ("txtCompanyName", "T3 HAULING LLC"), ("txtCompanyAddress1", "400 THROCKMORTON ST"), ("txtCompanyCity1", "FORT WORTH"), ("txtCompanyState1", "TX"),
                ("txtCompanyZip1", "76102"), ("txtCompanyPhone1", "817-555-0133"), ("txtCompanyEmail1", "office@t3haul.test"), ("mtxtCompanyEIN", "12-3456789"),
                ("txtCompanyDOT", "3703300"), ("txtCompanyContactName", "TESS OWNER"), ("txtCompanyContactTitle", "PRESIDENT"),
                ("txtCompanyContactPhone", "817-555-0134"), ("txtCompanyContactEmail", "tess@t3haul.test"));
            app.Click(setup, "btnCompanySaveData");
            Assert.Contains("SAVED", app.Press("OK"));
            var co = Row("SELECT CoName, CoAddress, CoCity, CoState, CoZip, CoEIN, CoDOT, CoContactName, CoContactTitle FROM tblThisCo WHERE MC_Number = @mc");
            // Values are compared in the SELECT's column order; the typed phones and e-mails are
            // not read back.
            Assert.Equal(new object[] { "T3 HAULING LLC", "400 THROCKMORTON ST", "FORT WORTH", "TX", "76102", "12-3456789", "3703300", "TESS OWNER", "PRESIDENT" }, co.ItemArray);

            // the factoring company is picked from the list of configured factors, its rates typed in percent
            app.OnUi(() => tabs.SelectedTab = app.Field<TabPage>(setup, "tabPageFactoringCompany"));
            app.Click(setup, "btnViewFactoringCompanyList");
            var factors = app.Field<DataGridView>(setup, "dgvPartnerFactoringCompany");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => factors.Rows.Count > 0), 10), "no factoring companies listed");
            // Finds the grid row by its FName cell, so the test does not depend on the list's
            // order.
            int row = app.OnUi(() => factors.Rows.Cast<DataGridViewRow>().First(r => r.Cells["FName"].Value.ToString() == "T3 CAPITAL LLC").Index);
            // The handler is queued with Post rather than run through OnUi, leaving the test
            // thread free to answer the message box it raises on the next line.
            app.Post(() => ProgramFixture.Handler(factors, "OnCellContentClick", new DataGridViewCellEventArgs(factors.Columns["FName"].Index, row)));
            Assert.Contains("FACTORING COMPANY SELECTED", app.Press("OK"));
            Type(setup, ("txtFactoringCompanyCity", "AUSTIN"), ("txtFactoringCompanyState", "TX"), ("txtFactoringCompanyFactoringRate", "2.5"), ("txtFactoringCompanyReserveRate", "10"));
            app.Click(setup, "btnFactoringCompanySaveData");
            Assert.Contains("SAVED", app.Press("OK"));
            var factor = Row("SELECT FName, FNumber, FCity, FState, FactorRate, FactorReserve FROM tblFactoringCompany WHERE MC = @mc");
            // Rates typed in percent are stored as fractions: 2.5 becomes 0.025 and 10 becomes
            // 0.1.
            Assert.Equal(new object[] { "T3 CAPITAL LLC", "7351", "AUSTIN", "TX", 0.025, 0.1 }, factor.ItemArray);
            app.CloseForms();
        }

        [Fact]
        public void An_email_account_not_set_up_for_sending_gets_its_credentials_and_servers_saved_from_the_email_window()
        {
            app.LogIn(MC);
            // an address the company has, with no credentials yet (as "Add New Email" leaves it), and the company's list reloaded as that does
            ProgramFixture.Sql("DELETE FROM tblThisCoEmail WHERE MC_Number = @mc AND email = 'dispatch@t3haul.test'", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblThisCoEmail (email, MC_Number) VALUES ('dispatch@t3haul.test', @mc)", ("@mc", MC));
            // Reloads the carrier's cached data so the company's e-mail list includes the new
            // address.
            Helper.get_carrier(MC);

            app.Click(app.Main, "sendEmailToolStripMenuItem");
            var email = app.Window("frmEmail");
            // An address without credentials, chosen with Gmail, is what makes sending demand
            // setup first.
            app.OnUi(() => { app.Field<ComboBox>(email, "cmbSendEmailFrom").Text = "dispatch@t3haul.test"; app.Field<RadioButton>(email, "rbtnUseGmail").Checked = true; return 0; });
            app.Click(email, "btnSendEmailSendEmail");
            Assert.Contains("GMAIL EMAIL SETUP IS REQUIRED", app.Press("OK"));
            var prompt = app.Window("frmInputCommands");
            // Answering YES in the prompt opens frmEmailSetup for the chosen address.
            app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = "YES");
            app.Click(prompt, "btnOK");

            var setup = app.Window("frmEmailSetup");
            Assert.Equal("dispatch@t3haul.test", app.OnUi(() => app.Field<ComboBox>(setup, "cmbEmailAddress").Text));
            Type(setup, ("txtEmailPassword", "app-pass-55"), ("txtEmailSMTP_Incoming", "mail.t3haul.test"), ("txtEmailPortIncoming", "993"),
                ("txtEmailSMTP_Outgoing", "smtp.t3haul.test"), ("txtEmailPortOutgoing", "587"));
            app.Click(setup, "btnEmailSave");

            // The save completes after the click returns, so the test waits up to 30 for
            // credentials to appear.
            Assert.True(ProgramFixture.Until(() => Row("SELECT 1 FROM tblThisCoEmail WHERE MC_Number = @mc AND email = 'dispatch@t3haul.test' AND emailCredentials IS NOT NULL") != null, 30), "the account was not saved");
            // the window shows "Saved" for three seconds, then takes the next input
            var save = app.Field<Button>(setup, "btnEmailSave");
            // The save button is re-enabled and the label returns to "Email Settings" only after
            // the save finishes, so this waits for the whole save.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => save.Enabled && app.Field<Label>(setup, "label7").Text == "Email Settings"), 30), "the save did not finish");
            var account = Row("SELECT emailDomain, emailCredentials, emailIncomingSMTP, emailIncomingPort, emailOutgoingSMTP, emailOutgoingPort FROM tblThisCoEmail WHERE MC_Number = @mc AND email = 'dispatch@t3haul.test'");
            // emailDomain is the part after "@", and the ports come back as the strings typed.
            Assert.Equal(new object[] { "t3haul.test", "app-pass-55", "mail.t3haul.test", "993", "smtp.t3haul.test", "587" }, account.ItemArray);
            // One row means the save updated the existing address instead of adding a second one.
            Assert.Equal(1, ProgramFixture.Rows("SELECT 1 FROM tblThisCoEmail WHERE MC_Number = @mc AND email = 'dispatch@t3haul.test'", ("@mc", MC)).Rows.Count);
            // the company's accounts are reloaded: the address now has what sending needs
            Assert.True(ProgramFixture.Until(() => Helper.carrier.Item4.companyEmailList.Any(a => a.email == "dispatch@t3haul.test" && a.emailCredentials == "app-pass-55" && a.emailOutgoingSMTP == "smtp.t3haul.test"), 10));
            app.CloseForms();
        }

        [Fact]
        public void A_dispatcher_changed_for_one_driver_leaves_the_other_drivers_of_that_dispatcher_as_they_were()
        {
            app.LogIn(MC);
            // two drivers share one dispatcher, the second assigned later
            var v = new[] { ("@mc", (object)MC) };
            // Each delete comes before its insert so reruns start from the same staff, drivers and
            // assignments.
            ProgramFixture.Sql("DELETE FROM tblStaff WHERE MC_Number = @mc AND sStaffNumber IN ('T3S61', 'T3S62')", v);
            ProgramFixture.Sql("INSERT INTO tblStaff (MC_Number, sStaffNumber, sFirstName, sLastName) VALUES (@mc, 'T3S61', 'Sam', 'Send'), (@mc, 'T3S62', 'Rae', 'Route')", v);
            ProgramFixture.Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber IN ('T3D61', 'T3D62')", v);
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) VALUES (@mc, 'T3D61', 'Ada Axle'), (@mc, 'T3D62', 'Ben Brake')", v);
            ProgramFixture.Sql("DELETE FROM tblAssignDispatchersDrivers WHERE MC_Number = @mc AND Driver IN ('T3D61', 'T3D62')", v);
            // Both drivers start under T3S61, with assignment dates 10 and 5 days back.
            ProgramFixture.Sql("INSERT INTO tblAssignDispatchersDrivers (MC_Number, Driver, Dispatcher, AssignDateFrom) VALUES (@mc, 'T3D61', 'T3S61', CURDATE() - INTERVAL 10 DAY), (@mc, 'T3D62', 'T3S61', CURDATE() - INTERVAL 5 DAY)", v);

            app.Click(app.Main, "setupToolStripMenuItem");
            var setup = app.Window("frmQuickSetup");
            app.Click(setup, "btnGetFullSetupScreen");
            var tabs = app.Field<TabControl>(setup, "tabControlFullSetup");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => tabs.Visible), 10), "no full setup screen");
            app.OnUi(() => tabs.SelectedTab = app.Field<TabPage>(setup, "tabPageDispatchers"));
            app.Click(setup, "btnAssignDispatcherToDriver");
            var form = app.Window("frmAssignDriverDispatchTruckNew");
            var grid = app.Field<DataGridView>(form, "dgvAssignDispatcherAndOrTruck");
            // the user gives the first driver the other dispatcher and saves
            app.OnUi(() =>
            {
                // Matches "T3D61 " with a trailing space, so the cell holds the number followed by
                // more text and another number that starts with T3D61 cannot match.
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["DriverNumberOne"].Value.ToString().StartsWith("T3D61 ")).Index;
                grid["Dispatcher_To_Assign", row].Value = "T3S62";
                // Setting a cell's Value in code does not end an edit, so the CellEndEdit handler
                // is called directly to register the change.
                ProgramFixture.Handler(form, "dgvAssignDispatcherAndOrTruck_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Dispatcher_To_Assign"].Index, row));
                return 0;
            });
            // The grid change made above is written to the table only by this save.
            app.Click(form, "btnSaveAssignments");

            // Ordering by driver and dispatcher makes the joined string stable, for example
            // "T3D61:T3S62 T3D62:T3S61".
            string Assigned() => string.Join(" ", ProgramFixture.Rows("SELECT CONCAT(Driver, ':', Dispatcher) FROM tblAssignDispatchersDrivers WHERE MC_Number = @mc AND Driver IN ('T3D61', 'T3D62') ORDER BY Driver, Dispatcher", v).Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.True(ProgramFixture.Until(() => Assigned().Contains("T3D61:T3S62"), 30), "the new dispatcher was not saved");
            // Exact equality also proves that T3D61 kept no row with T3S61 and that T3D62 still
            // has its own.
            Assert.Equal("T3D61:T3S62 T3D62:T3S61", Assigned());
            // Closes the test's windows so the next test starts from the main window.
            app.CloseForms();
        }
    }
}
