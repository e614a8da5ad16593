using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Jobs that look a company up on FMCSA's SAFER site, here its local replacement (stubs/public-sites, records from
    /// its data/carriers.json): adding a broker and the Directory's MCS-150 figures.
    /// </summary>
    [Collection("program")]
    public class FmcsaTests
    {
        readonly ProgramFixture app;
        public FmcsaTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void A_broker_found_by_name_is_saved_with_its_FMCSA_numbers_name_and_addresses()
        {
            app.LogIn();
            ProgramFixture.Sql("DELETE FROM tblBrokers WHERE BrName LIKE 'PRAIRIE LINK%'");
            app.Click(app.Main, "brokerToolStripMenuItem");
            var form = app.Window("frmSetupBrokers");
            app.OnUi(() => app.Field<TextBox>(form, "textBoxAgilitySearchName").Text = "prairie link");
            app.Click(form, "buttonSearchGet");
            var results = app.Field<DataGridView>(form, "dataGridViewSearchResults");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => results.Rows.Count == 1), 30), "no single match for the name");
            Assert.Equal("3377210", app.OnUi(() => results["carrierDOT", 0].Value?.ToString()));

            app.OnUi(() => { ProgramFixture.Handler(results, "OnCellContentClick", new DataGridViewCellEventArgs(0, 0)); return 0; });
            Assert.Contains("PRAIRIE LINK LOGISTICS LLC", app.OnUi(() => app.Field<Label>(form, "labelCarrierInfo2").Text));
            app.Click(form, "buttonBrokerSearchedSave");

            Assert.True(ProgramFixture.Until(() => app.OnUi(() => form.IsDisposed || !form.Visible), 30), "the broker setup stays open");
            var row = ProgramFixture.Rows("SELECT BrokerNumber, BrName, BrDBA_Name, BrokerLineAddress, BrokerLineAddressInvoice, myBrokerOther1 FROM tblBrokers WHERE BrName LIKE 'PRAIRIE LINK%'").Rows.Cast<DataRow>().Single();
            Assert.Equal("3377210_884602", row["BrokerNumber"]);
            Assert.Equal("PRAIRIE LINK LOGISTICS LLC", row["BrName"]);
            Assert.Equal("", row["BrDBA_Name"]);
            Assert.Equal("1650 FARNAM ST STE 410 , OMAHA, NE 68102", row["BrokerLineAddress"]);
            Assert.Equal("PO BOX 24190 , OMAHA, NE 68124", row["BrokerLineAddressInvoice"]);
            Assert.Equal("884602", row["myBrokerOther1"]);
        }

        [Fact]
        public void A_directory_edit_is_saved_once_and_the_FMCSA_figures_are_shown()
        {
            const string mc = "884377";
            ProgramFixture.Carrier(mc, "LONE MESA TRANSPORT INC", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc", ("@mc", mc));
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, StartDate) VALUES (@mc, 'FM101', 'Dana Fields', '2025-01-06'), (@mc, 'FM102', 'Eli Brooks', '2025-03-03')", ("@mc", mc));
            app.LogIn(mc);
            app.Click(app.Main, "btnDirectory");
            var figures = app.Field<Label>("labelSearchMCS150Count");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => figures.Text) == "MCS-150 Drivers: 7", 30), "figures shown: " + app.OnUi(() => figures.Text));

            var grid = app.Field<DataGridView>("dgvDirectory");
            var queue = app.Field<RichTextBox>("richTextBoxDirectoryUpdateQRY");
            var save = app.Field<Button>("btnSaveUpdatesFromDirectory");
            void EndDate(string driver, string date) => app.OnUi(() =>
            {
                var cell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value?.ToString() == driver).Cells[5];
                grid.CurrentCell = cell;
                grid.BeginEdit(true);
                grid.EditingControl.Text = date;
                return grid.EndEdit();
            });
            EndDate("FM101", "11/30/2026");
            Assert.True(app.OnUi(() => save.Visible));
            app.Click(app.Main, "btnSaveUpdatesFromDirectory");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => queue.Text == "" && !save.Visible), 30), "the edit stays queued");
            Assert.Equal("MCS-150 Drivers: 7", app.OnUi(() => figures.Text));

            EndDate("FM102", "12/01/2026");
            app.Click(app.Main, "btnSaveUpdatesFromDirectory");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => queue.Text == ""), 30));
            var drivers = ProgramFixture.Rows("SELECT DriverNumber, DATE_FORMAT(EndDate, '%Y-%m-%d') AS EndDate, EndDateEnteredOn FROM tblDrivers WHERE MC_Number = @mc ORDER BY DriverNumber", ("@mc", mc))
                .Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "2026-11-30", "2026-12-01" }, drivers.Select(r => r["EndDate"].ToString()));
            // the first edit ran once: a repeat would have added a second time to its entry times
            Assert.DoesNotContain(",", drivers[0]["EndDateEnteredOn"].ToString());
            app.Click(app.Main, "btnDirectoryExit");
        }

        [Fact]
        public void A_directory_date_edited_while_the_search_box_names_no_department_queues_nothing()
        {
            const string mc = "884378";
            ProgramFixture.Sql("DELETE FROM tblDrivers WHERE MC_Number = @mc", ("@mc", mc));
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, StartDate) VALUES (@mc, 'FM201', 'Gail Hart', '2025-02-03')", ("@mc", mc));
            app.LogIn(mc);
            app.Click(app.Main, "btnDirectory");
            var grid = app.Field<DataGridView>("dgvDirectory");
            var search = app.Field<ComboBox>("comboBoxDirectorySearch");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.Rows.Count == 1 && grid[0, 0].Value?.ToString() == "FM201"), 30), "the directory shows no drivers");
            app.OnUi(() =>
            {
                search.Text = "Driver";
                grid.CurrentCell = grid[5, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "11/30/2026";
                return grid.EndEdit();
            });
            Assert.Equal("", app.OnUi(() => app.Field<RichTextBox>("richTextBoxDirectoryUpdateQRY").Text));
            Assert.False(app.OnUi(() => app.Field<Button>("btnSaveUpdatesFromDirectory").Visible));
            app.Click(app.Main, "btnDirectoryExit");
        }

        [Fact]
        public void Switching_to_a_carrier_with_no_trucks_sets_up_the_tractors_and_trailers_of_its_inspections_each_in_its_own_table()
        {
            const string mc = "884210";
            ProgramFixture.Carrier(mc, "RIVERBEND HAULING LLC", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("DELETE FROM tblTrucks WHERE TrMC = @mc", ("@mc", mc));
            ProgramFixture.Sql("DELETE FROM tblTrailers WHERE TrailMC = @mc", ("@mc", mc));
            app.LogIn("884209");
            var combo = app.Field<ComboBox>("carrierMC");
            app.OnUi(() => { combo.SelectedValue = mc; return 0; });
            app.Post(() => ProgramFixture.Handler(app.Main, "carrierMC_Leave", combo, EventArgs.Empty));
            var confirm = ProgramFixture.WaitFor(() => app.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Switching Carriers")), 30);
            app.OnUi(() => { confirm.AcceptButton.PerformClick(); return 0; });
            string[] Vins(string sql) => ProgramFixture.Rows(sql, ("@mc", mc)).Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(v => v).ToArray();
            Assert.True(ProgramFixture.Until(() => Vins("SELECT TrVIN FROM tblTrucks WHERE TrMC = @mc").Contains("1ZTC4RD23NK104517"), 120), "no trucks were set up");
            Assert.Equal(new[] { "1ZTC4RD23NK104517", "1ZTC4RD25PK118342" }, Vins("SELECT TrVIN FROM tblTrucks WHERE TrMC = @mc"));
            Assert.Equal(new[] { "1ZHR4TL20NA118870", "1ZHV5TL23MA221906" }, Vins("SELECT TrailVIN FROM tblTrailers WHERE TrailMC = @mc"));
        }
    }
}
