/*
 * Drives the login panel and the carrier and user switches of the main window. The refused login
 * uses a user whose MC appears only in the password table, with no carrier row, and expects the
 * not-authorized message. The other tests set up carriers with ProgramFixture.Carrier and log in
 * through the fixture. They then check Helper's carrier and master tables, the loads grid, and
 * which menus the user level makes available. Each test leaves the window usable for the next: the
 * refused test hides its message again, and the dispatch test logs back in as the default user.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    [Collection("program")]
    public class LoginTests
    {
        readonly ProgramFixture app;
        public LoginTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void A_user_of_a_carrier_that_is_not_authorized_is_refused()
        {
            app.CloseForms();
            // Change User is used to show the login panel only when an earlier test left a user
            // logged in.
            if (app.OnUi(() => !app.Field<Panel>("panelLogin").Visible))
                app.OnUi(() => { app.Field<ToolStripMenuItem>("changeUserToolStripMenuItem").PerformClick(); return 0; });
            // Only the user row is inserted and no carrier row exists for its MC, which is the
            // case the login must refuse.
            ProgramFixture.Sql("INSERT INTO tblPwaosrsd (MC, UserName, Password, UserLevel) VALUES (@mc, @user, @pw, 'Admin')",
                ("@mc", "777001"), ("@user", "dispatch1"), ("@pw", "secret-1"));
            app.OnUi(() =>
            {
                app.Field<TextBox>("txtLoginMCNumber").Text = "777001";
                app.Field<TextBox>("txtLoginUserName").Text = "dispatch1";
                app.Field<TextBox>("txtLoginPassword").Text = "secret-1";
                app.Field<CheckBox>("checkBoxTermsOfUsePolicies").Checked = true;
                app.Field<Button>("btnLogin").PerformClick();
                return 0;
            });
            var refused = app.Field<Label>("labelNotAuthorizedMessage");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => refused.Visible), 60));
            Assert.Equal("Carrier Is Not Authorized for ELNEBEX", app.OnUi(() => refused.Text));
            Assert.True(app.OnUi(() => app.Field<Button>("btnClickForUpdateELNEBEX").Visible));
            Assert.True(app.OnUi(() => app.Field<Panel>("panelLogin").Visible));
            // The message and update button are hidden again so later tests start from a plain
            // login panel.
            app.OnUi(() => { refused.Visible = false; app.Field<Button>("btnClickForUpdateELNEBEX").Visible = false; return 0; });
        }

        /// <summary>
        /// Inserts a bare load with only its key columns, for tests that just look for its number
        /// in the grid.
        /// </summary>
        static void Load(string mc, string number) =>
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1) VALUES (@mc, @n, CURDATE(), 'UNASSIGNED')", ("@mc", mc), ("@n", number));

        /// <summary>
        /// Returns false while no DataTable is bound, so a wait built on it keeps polling.
        /// </summary>
        static bool Shows(DataGridView grid, string loadNumber) =>
            grid.DataSource is DataTable t && t.Rows.Cast<DataRow>().Any(r => r["LoadNumber"].ToString() == loadNumber);

        [Fact]
        public void A_correct_login_shows_the_loads_screen_with_the_carriers_loads_and_master_tables()
        {
            ProgramFixture.Carrier("700200", "Login Carrier LLC", "owner2", "Admin");
            Load("700200", "LG2001");
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) VALUES ('700200', 'D2001', 'Lee Driver')");

            app.LogIn("700200", "owner2");

            // Item7 of the Helper.carrier tuple must hold the name that was given to Carrier.
            Assert.Equal("Login Carrier LLC", Helper.carrier.Item7);
            Assert.NotNull(Helper.carrier.Item4);
            var grid = app.Field<DataGridView>("dgvLoadsAll");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => Shows(grid, "LG2001")), 30));
            // Helper.master_Drivers is polled instead of read once, just as the grid is.
            Assert.True(ProgramFixture.Until(() => Helper.master_Drivers.Rows.Cast<DataRow>().Any(r => r["DriverNumber"].ToString() == "D2001"), 30));
            Assert.True(app.OnUi(() => app.Field<TabControl>("tabControlELNEBEX").Visible));
        }

        [Fact]
        public void Switching_carrier_shows_the_other_carriers_loads_and_name()
        {
            ProgramFixture.Carrier("700301", "First Switch Co", ProgramFixture.User, "Admin");
            ProgramFixture.Carrier("700302", "Second Switch Co", ProgramFixture.User, "Admin");
            Load("700301", "SW3011");
            Load("700302", "SW3021");
            app.LogIn("700301", ProgramFixture.User);

            var combo = app.Field<ComboBox>("carrierMC");
            // Choosing the other carrier and then raising Leave asks for confirmation in a window
            // titled Switching Carriers. Its accept button is clicked below.
            app.OnUi(() => { combo.SelectedValue = "700302"; return 0; });
            app.Post(() => ProgramFixture.Handler(app.Main, "carrierMC_Leave", combo, EventArgs.Empty));
            var confirm = ProgramFixture.WaitFor(() => app.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Switching Carriers")), 30);
            app.OnUi(() => { confirm.AcceptButton.PerformClick(); return 0; });

            var grid = app.Field<DataGridView>("dgvLoadsAll");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => Shows(grid, "SW3021")), 60), "the other carrier's loads are not shown");
            // The first carrier's load must be gone, and not merely joined by the second carrier's
            // loads.
            Assert.False(app.OnUi(() => Shows(grid, "SW3011")));
            Assert.Equal("700302", Helper.carrier.Item1);
            Assert.Contains("Second Switch Co", app.OnUi(() => app.Main.Text));
        }

        [Fact]
        public void A_dispatch_user_after_an_admin_gets_the_dispatch_menus()
        {
            // The default login is an admin, who has the Invoices menu; this sets up the contrast
            // for the dispatch login.
            app.LogIn();
            Assert.True(app.OnUi(() => app.Field<ToolStripMenuItem>("invoicesToolStripMenuItem").Available));

            // Logging in again as a Dispatch user of the same carrier must remove menus and
            // buttons the admin had.
            app.LogIn(ProgramFixture.MC, "dispatch7", "Dispatch");

            Assert.Equal("Dispatch", Helper.user_Level);
            Assert.True(app.OnUi(() => app.Field<ToolStripMenuItem>("loadsToolStripMenuItem").Available));
            Assert.False(app.OnUi(() => app.Field<ToolStripMenuItem>("invoicesToolStripMenuItem").Available));
            Assert.False(app.OnUi(() => app.Field<ToolStripMenuItem>("setupToolStripMenuItem").Available));
            Assert.False(app.OnUi(() => app.Field<Button>("buttonCreateInvoices").Visible));
            // Restores the default admin login for the tests that follow.
            app.LogIn();
        }
    }
}
