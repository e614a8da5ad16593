/*
 * Seeds one carrier, its driver and broker, and a few loads straight into the database, then
 * drives the main window through the ProgramFixture helpers and asserts on what the grids, labels
 * and panels show. Load and LogIn only write rows; Refreshed, Open and the Until polls wait for
 * the program to react before anything is read. Each test logs in first, then seeds its loads,
 * then waits for the screen to catch up. Every control is read or changed through app.OnUi or
 * app.Post rather than from the test thread.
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
    /// Loads on the main screen: the Missing BOLs and Missing Driver lists, opening a load and the broker update panel that a
    /// double-click on a load's Status cell opens.
    /// </summary>
    [Collection("program")]
    public class LoadsTests
    {
        readonly ProgramFixture app;
        public LoadsTests(ProgramFixture app) { this.app = app; }

        public const string MC = "724000";

        /// <summary>A load of driver LDD1 from Dallas to a dock named after the load, delivered at the given time.</summary>
        public static void Load(string number, DateTime delivered, string bol = null, string invoice = null, object amounts = null)
        {
            // Removing the row first means a rerun, or a second call with the same number,
            // replaces the load instead of adding a duplicate.
            ProgramFixture.Sql("DELETE FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = @n", ("@mc", MC), ("@n", number));
            // The pickup (Stop1) is at 08:00 the day before delivery, and Stop2 is named after the
            // load number, so LDB1 gets "LDB1 DOCK RD, ...". One @amt fills all four money
            // columns, so with no amounts they are all NULL. For example, a delivery at yesterday
            // 23:59 gives a pickup dated the day before yesterday, and a Stop2 and last stop dated
            // yesterday at "23:59".
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadTime, LoadAmount, LoadDriver1, LoadBroker, LoadBrokerEmail, "
                + "Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time, LoadLastStopDate, LoadLastStopTime, BOL, LoadInvoiceNumber, "
                + "LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredAmountReceipt, LoadBrokerAmountReceipt) VALUES (@mc, @n, @pick, '08:00', 1500, 'LDD1', "
                + "'LDX LOGISTICS', 'ops@ldx.test', '100 MAIN ST, DALLAS, TX 75201, US', @pick, '08:00', @stop2, @date, @time, @date, @time, @bol, @inv, "
                + "@amt, @amt, @amt, @amt)",
                ("@mc", MC), ("@n", number), ("@pick", delivered.AddDays(-1).Date), ("@stop2", number + " DOCK RD, HOUSTON, TX 77001, US"),
                ("@date", delivered.Date), ("@time", delivered.ToString("HH:mm")), ("@bol", (object)bol ?? DBNull.Value),
                ("@inv", (object)invoice ?? DBNull.Value), ("@amt", amounts ?? DBNull.Value));
        }

        /// <summary>The carrier with its driver LDD1 and its broker, logged in.</summary>
        public static void LogIn(ProgramFixture app)
        {
            // Forms left open by an earlier test are closed before the data under them changes.
            app.CloseForms();
            // The NOT EXISTS guard adds the driver only once per carrier, so tests can call LogIn
            // repeatedly against the same database.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, CellPhone) SELECT @mc, 'LDD1', 'Dana Wheeler', '214-555-0177' FROM DUAL "
                + "WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'LDD1')", ("@mc", MC));
            // The broker is looked up by the same name that Load writes into LoadBroker.
            ProgramFixture.Sql("INSERT INTO tblBrokers (BrokerNumber, BrName, BrEmailAddress) SELECT 'LDX', 'LDX LOGISTICS', 'ops@ldx.test' FROM DUAL "
                + "WHERE NOT EXISTS (SELECT 1 FROM tblBrokers WHERE BrName = 'LDX LOGISTICS')");
            // Login comes after seeding, so the driver and broker already exist when the carrier's
            // data is read.
            app.LogIn(MC);
        }

        /// <summary>Raises a control's event as the user's action does (OnLeave, OnDragDrop, OnCellDoubleClick ...).</summary>
        public static void Raise(ProgramFixture app, Control c, string on, EventArgs e) => app.Post(() => ProgramFixture.Handler(c, on, e));

        /// <summary>Types a load number into the load box and leaves it, then waits until the load is on screen.</summary>
        public static void Open(ProgramFixture app, string number)
        {
            var box = app.Field<TextBox>("txtLoadInfoLoadNumber");
            // The text is set on the UI thread, and the Leave handler is posted after it, so the
            // handler sees the new number.
            app.OnUi(() => box.Text = number);
            Raise(app, box, "OnLeave", EventArgs.Empty);
            // The ?. chain keeps the poll from throwing while no load is current yet. The poll
            // also needs the main window's Opacity back at 1 before the screen is treated as
            // ready.
            Assert.True(ProgramFixture.Until(() => Form1.currentLoad?.Load?.LoadNumber == number && app.OnUi(() => app.Main.Opacity) == 1, 30), "load " + number + " is not opened");
        }

        /// <summary>Waits until a refresh of all loads that the timer was asked for has bound its table (its label is cleared then).</summary>
        static void Refreshed(ProgramFixture app)
        {
            var notice = app.Field<Label>("lblUpdateNotice_Regular");
            // Both conditions are read in one UI-thread call, so they describe the same moment.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => Helper.updateLoadsNow != "Yes" && notice.Text != "Refreshing data..."), 30), "the loads are not refreshed");
        }

        /// <summary>
        /// Reads the load numbers from the bound DataTable rather than from visible rows, and
        /// throws if the grid is bound to anything other than a DataTable.
        /// </summary>
        static string[] Shown(DataGridView grid) => ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => r["LoadNumber"].ToString()).ToArray();

        [Fact]
        public void Missing_BOLs_lists_a_load_delivered_yesterday_late_in_the_day_without_a_BOL()
        {
            LogIn(app);
            // 23:59 yesterday is the latest delivery that still counts as yesterday.
            Load("LDM1", DateTime.Today.AddDays(-1).AddHours(23).AddMinutes(59));
            // Delivered tomorrow, so not yet due for a BOL.
            Load("LDM2", DateTime.Today.AddDays(1).AddHours(8));
            // Delivered yesterday, but it has a BOL.
            Load("LDM3", DateTime.Today.AddDays(-1).AddHours(10), bol: "BOL");
            Refreshed(app);

            var grid = app.Field<DataGridView>("dgvLoadsAll");
            // The current source is kept so the poll below waits for a new binding; the all-loads
            // table already contains LDM1 and would pass at once.
            var all = app.OnUi(() => grid.DataSource);
            app.Click(app.Main, "missingBOLsToolStripMenuItem");

            string[] shown = null;
            // shown is assigned inside the poll, so the DoesNotContain checks use the same
            // snapshot that contained LDM1.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.DataSource != all) && (shown = app.OnUi(() => Shown(grid))).Contains("LDM1"), 30), "the late delivery is not listed");
            Assert.DoesNotContain("LDM2", shown);
            Assert.DoesNotContain("LDM3", shown);
        }

        [Fact]
        public void Missing_Driver_lists_a_load_given_a_truck_and_dispatcher_but_no_driver_yet()
        {
            LogIn(app);
            Load("LDN1", DateTime.Today.AddDays(2).AddHours(8));
            Load("LDN2", DateTime.Today.AddDays(2).AddHours(9));
            // Only LDN1 loses its driver and gains a truck and dispatcher; LDN2 keeps LDD1.
            ProgramFixture.Sql("UPDATE tblLoads1 SET LoadDriver1 = NULL, LoadTruck = 'LDT1', LoadDispatcher = 'LDS1' WHERE LoadThisCo = @mc AND LoadNumber = 'LDN1'", ("@mc", MC));
            Refreshed(app);

            var grid = app.Field<DataGridView>("dgvLoadsAll");
            // Same reason as in the BOL test: the wait must see the filtered table, not the old
            // one.
            var all = app.OnUi(() => grid.DataSource);
            var category = app.Field<ComboBox>("cmbShowFilteredLoadsCategory");
            app.OnUi(() => category.Text = "Missing Driver");
            app.Click(app.Main, "btnShowFilteredLoadsGetData");

            string[] shown = null;
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.DataSource != all) && (shown = app.OnUi(() => Shown(grid))).Contains("LDN1"), 30), "the load without a driver is not listed");
            Assert.DoesNotContain("LDN2", shown);
        }

        [Fact]
        public void A_load_with_no_invoice_or_payment_amounts_opens_in_place_of_the_previous_load()
        {
            LogIn(app);
            // LDO1 is opened first with a BOL, an invoice number, amounts of 1500 and one
            // document, so opening LDO2 afterwards shows whether any of these carry over.
            Load("LDO1", DateTime.Today.AddDays(-3), bol: "BOL", invoice: "INV-LDO1", amounts: 1500);
            Load("LDO2", DateTime.Today.AddDays(-2));
            // Clears documents from earlier runs, so LDO1 has exactly the one inserted below and
            // LDO2 has none.
            ProgramFixture.Sql("DELETE FROM tblTestDocs WHERE Doc_MC = @mc AND LoadNumber IN ('LDO1', 'LDO2')", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblTestDocs (Doc_Name, Doc_Date, LoadNumber, Doc_Dept, Doc_MC, Doc_Title, dateSubmitted) VALUES ('1-LDO1-BOL.pdf', CURDATE(), 'LDO1', '1001', @mc, 'BOL', NOW())", ("@mc", MC));
            Open(app, "LDO1");

            Open(app, "LDO2");

            // Row 0 of the more-info table describes the load that is now open.
            var more = app.OnUi(() => ((DataTable)app.Field<DataGridView>("dgvLoadMoreInfo").DataSource).Rows[0]);
            Assert.Equal("", more["Invoice Number"].ToString());
            // The invoice amount is NULL in the database but is expected to read as 0.
            Assert.Equal(0.0, Convert.ToDouble(more["Invoice Amount"]));
            Assert.Equal(0, app.OnUi(() => app.Field<DataGridView>("dgvLoadDocuments").Rows.Count));
            Assert.Equal("Not Invoiced", app.OnUi(() => app.Field<Label>("lblLoadInfoLoadStatus").Text));

            // a load saved without stops opens too
            Load("LDO3", DateTime.Today.AddDays(-2));
            // With both stops NULL, the Open call's own assertion is the whole check that such a
            // load still opens.
            ProgramFixture.Sql("UPDATE tblLoads1 SET Stop1 = NULL, Stop2 = NULL WHERE LoadThisCo = @mc AND LoadNumber = 'LDO3'", ("@mc", MC));
            Open(app, "LDO3");
        }

        [Fact]
        public void Double_clicking_a_loads_Status_cell_shows_that_loads_stops_and_driver_for_the_broker_update()
        {
            LogIn(app);
            Load("LDB1", DateTime.Today.AddDays(1));
            Load("LDB2", DateTime.Today.AddDays(2));
            // LDB2 is the open load, so the panel must show LDB1's stops and driver rather than
            // the current load's.
            Open(app, "LDB2");
            app.Click(app.Main, "btnShowFilteredLoadsClearFilter");
            var grid = app.Field<Syncfusion.WinForms.DataGrid.SfDataGrid>("sfDataGridLoadsAll");
            int row = -1, status = -1;
            // Rows of the table control are cast to DataGridViewRow and matched on the bound
            // LoadNumber. DefaultIfEmpty(-1) keeps the poll going until LDB1 is listed.
            Assert.True(ProgramFixture.Until(() => (row = app.OnUi(() => grid.TableControl.Rows.Cast<DataGridViewRow>()
                .Where(r => (r.DataBoundItem as DataRowView)?["LoadNumber"].ToString() == "LDB1").Select(r => r.Index).DefaultIfEmpty(-1).First())) > -1, 30), "the landing grid does not show the load");
            // The Status column is found by its MappingName, so the index does not depend on the
            // column order.
            app.OnUi(() => status = grid.Columns.ToList().FindIndex(c => c.MappingName == "Status"));

            // The row and column indexes found above become the event arguments of the
            // double-click.
            Raise(app, grid.TableControl, "OnCellDoubleClick", new DataGridViewCellEventArgs(status, row));

            var panel = app.Field<Control>("gradientPanelExtLocationUpdates");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => panel.Visible), 30), "the broker update panel is not shown");
            // The stop items are read through their stAddress property by reflection, without
            // referencing their type.
            var stops = app.OnUi(() => app.Field<ComboBox>("comboBoxSelectStop").Items.Cast<object>().Select(o => o.GetType().GetProperty("stAddress").GetValue(o).ToString()).ToList());
            // The pickup is listed before the delivery dock.
            Assert.Equal(new[] { "100 MAIN ST, DALLAS, TX 75201, US", "LDB1 DOCK RD, HOUSTON, TX 77001, US" }, stops);
            Assert.Equal("214-555-0177 Dana Wheeler", app.OnUi(() => app.Field<Control>("gradientLabel6").Text));
            Assert.Equal("Load# LDB1 Broker Update", app.OnUi(() => app.Field<Control>("gradientLabel3").Text));
            // Hiding the panel keeps it from being open when later tests start.
            app.OnUi(() => panel.Visible = false);
        }
    }
}
