/*
 * Drives the running program through its screens and database to check that loads get mapped miles
 * and per-state lines. Each test first calls Seed, then logs in through the shared fixture. It
 * then enters loads by opening a stored row, by dropping rate-con PDFs on the main screen, or by
 * editing stops in the batch window. Load and StateLines poll the tables until the save has
 * written its rows. Expected miles come from Miles, a haversine over fixed coordinates, and are
 * compared to one decimal or within Near's 0.3 band. Each test uses its own load numbers, so the
 * shared fixture's rows from other tests never match its queries.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELNEBEX.UI;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Loads that get their miles, stops and state lines from the mileage service (the local replacement on 8089):
    /// a load saved on the main screen (with a lumper the driver paid), a new load from a rate con and a batch of rate cons.
    /// </summary>
    [Collection("program")]
    public class MileageTests
    {
        /// <summary>
        /// The single program instance shared by every test in the "program" collection; its
        /// UI-thread helpers (OnUi, Post, Window, Click, Press) are how each test touches the
        /// forms.
        /// </summary>
        readonly ProgramFixture app;
        public MileageTests(ProgramFixture app) { this.app = app; }

        const string Broker = "ALKTEST LOGISTICS LLC";
        /// <summary>
        /// Coordinates of the stops' cities, which the haversine in Miles turns into the distances
        /// the mileage service is expected to report.
        /// </summary>
        static readonly (double lat, double lon) Dallas = (32.7904, -96.8044), Tulsa = (36.1539, -95.9954), Chicago = (41.8868, -87.6386), OklahomaCity = (35.4726, -97.5199);

        /// <summary>Miles along the great circle, as the mileage service counts them.</summary>
        static double Miles((double lat, double lon) a, (double lat, double lon) b)
        {
            double r(double d) => d * Math.PI / 180;
            // Haversine term: the squared sine of half the latitude difference, plus the cosines
            // of both latitudes times the squared sine of half the longitude difference.
            double h = Math.Pow(Math.Sin(r(b.lat - a.lat) / 2), 2) + Math.Cos(r(a.lat)) * Math.Cos(r(b.lat)) * Math.Pow(Math.Sin(r(b.lon - a.lon) / 2), 2);
            // Central angle times the Earth's mean radius in miles, rounded to one decimal. For
            // example, Dallas to Tulsa (3.36° of latitude, 0.81° of longitude apart) comes to
            // about 237 miles.
            return Math.Round(2 * 3958.8 * Math.Asin(Math.Sqrt(h)), 1);
        }

        /// <summary>
        /// The broker and the zip codes of the stops, as the carrier's setup and the zip list hold them, and the program's
        /// lists of them reloaded, as the broker setup does after a save. Seeded before the login, whose own reload of the
        /// lists runs on after it returns.
        /// </summary>
        static void Seed(params string[] loadNumbers)
        {
            // Deleting any earlier rows for these numbers lets a rerun start clean, since Load
            // would otherwise find a stale row before the program has saved.
            foreach (var n in loadNumbers)
            {
                ProgramFixture.Sql("DELETE FROM tblLoads1 WHERE LoadNumber = @n", ("@n", n));
                ProgramFixture.Sql("DELETE FROM tblIFTA WHERE LoadNumber = @n", ("@n", n));
            }
            // The insert runs only when no broker of this name exists, so repeated seeding leaves
            // a single row; the FROM DUAL ... WHERE NOT EXISTS form is the MySQL way to make the
            // insert conditional.
            ProgramFixture.Sql("INSERT INTO tblBrokers (BrName, BrNameAlphaNumeric, BrokerLineAddressInvoice, BrInvoiceEmailAddress, BrTelephone) SELECT @b, 'ALKTESTLOGISTICSLLC', '*, CHICAGO, IL 60601, USA', 'ap@alktest.test', '312-555-0147' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblBrokers WHERE BrName = @b)", ("@b", Broker));
            // Prairie Point's 75999 is seeded like the others, so the program accepts it; only the
            // batch test relies on the mileage service not placing it.
            foreach (var (city, st, state, zip) in new[] { ("Dallas", "TX", "Texas", "75201"), ("Chicago", "IL", "Illinois", "60606"), ("Oklahoma City", "OK", "Oklahoma", "73102"), ("Prairie Point", "TX", "Texas", "75999") })
                ProgramFixture.Sql("INSERT INTO tblZipCodeAndCities (City, State, State_Full, Zip_Code) SELECT @c, @s, @f, @z FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblZipCodeAndCities WHERE Zip_Code = @z)", ("@c", city), ("@s", st), ("@f", state), ("@z", zip));
            // Reloads the zip and broker lists the program keeps in memory, so rows inserted just
            // above are seen by the screens opened next.
            Helper.get_zip_code_data_all();
            Helper.get_brokers();
        }

        /// <summary>A one-page text PDF, as brokers send rate confirmations.</summary>
        static string Pdf(string name, params string[] lines) => ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), name), string.Join("\n", lines));

        /// <summary>
        /// Builds the PDF text: a header with the broker name, the load number and pay, the shipper
        /// at 08:00 on today plus day, and the consignee at 14:00 one day later. With day 2, pickup
        /// is the day after tomorrow and delivery the day after that.
        /// </summary>
        static string RateCon(string loadNumber, string amount, string shipper, string consignee, int day) => Pdf(loadNumber + ".pdf",
            Broker + " - RATE CONFIRMATION", $"Load # {loadNumber}   Carrier Pay: {amount}",
            $"Shipper: {shipper} at 08:00 on {DateTime.Today.AddDays(day):MM/dd/yyyy}",
            $"Consignee: {consignee} at 14:00 on {DateTime.Today.AddDays(day + 1):MM/dd/yyyy}",
            "Questions: dispatch@alktest.test 312-555-0147");

        /// <summary>Drops files on the main screen's "New Load? Rate Confirmation" button.</summary>
        void Drop(params string[] files)
        {
            // Wraps the file paths in a FileDrop data object, the format the drop handler reads
            // the dropped files from.
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // The handler is posted rather than run with OnUi; every caller then waits for the
            // window the drop opens with app.Window.
            app.Post(() => ProgramFixture.Handler(app.Main, "btnLoadInfoNewRateCon_DragDrop", app.Main, drop));
        }

        /// <summary>Runs a window's event handler, as the event it is wired to does.</summary>
        void Call(object form, string handler, EventArgs e = null) =>
            app.OnUi(() => ProgramFixture.Handler(form, handler, form, e ?? EventArgs.Empty));

        /// <summary>
        /// Summed state lines are each rounded, so their total can drift from the single rounded
        /// distance. An expected 236.9 accepts anything from 236.6 to 237.2.
        /// </summary>
        static void Near(double expected, double actual) => Assert.InRange(actual, expected - 0.3, expected + 0.3);

        /// <summary>
        /// The where text is pasted into the SQL. The default holds off until LoadMappedMileage is
        /// filled, so a row saved before its miles arrive is not returned yet.
        /// </summary>
        static DataRow Load(string loadNumber, string where = "LoadMappedMileage IS NOT NULL")
        {
            DataTable t = null;
            // Re-queries until a row matches or Until's limit of 60 runs out. The Assert below
            // then reports the load number if none came.
            ProgramFixture.Until(() => (t = ProgramFixture.Rows($"SELECT * FROM tblLoads1 WHERE LoadNumber = @n AND {where}", ("@n", loadNumber))).Rows.Count > 0, 60);
            Assert.True(t.Rows.Count > 0, "load " + loadNumber + " not saved with its miles");
            return t.Rows[0];
        }

        /// <summary>The load's loaded state lines, once written: the miles reset to 0 and the states' rows are separate statements.</summary>
        static (string state, double miles)[] StateLines(string loadNumber)
        {
            (string state, double miles)[] lines = null, before = null;
            // written once the miles are in and two reads in a row agree
            ProgramFixture.Until(() =>
            {
                // Keeps the previous read, so the loop can tell when two reads in a row agree.
                before = lines;
                // Leaves out the empty-mile rows, whose keys end in Empty. Ordering by state makes
                // two reads of the same rows compare equal element by element.
                lines = ProgramFixture.Rows("SELECT State, Miles_Total FROM tblIFTA WHERE LoadNumber = @n AND ifta_Key NOT LIKE '%_Empty' ORDER BY State", ("@n", loadNumber))
                    .Rows.Cast<DataRow>().Select(r => (r["State"].ToString(), Convert.ToDouble(r["Miles_Total"]))).ToArray();
                // Needs miles above zero, because the totals are first reset to 0. It also needs
                // an earlier read, so at least two reads are made, and an unchanged result,
                // because each state's row is written by a separate statement.
                return lines.Sum(l => l.miles) > 0 && before != null && lines.SequenceEqual(before);
            }, 30);
            return lines;
        }

        [Fact]
        public void A_load_saved_on_the_main_screen_gets_its_miles_and_state_lines()
        {
            // Seed runs before LogIn so that the lists it loads are in place before the login's
            // own reload.
            Seed("ALK9T1");
            app.LogIn();
            // Stores the load directly with stops Dallas to Oklahoma City; the test then opens it
            // through the load-number box and changes the second stop.
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadTime, LoadDriver1, LoadDispatcher, LoadTruck, LoadTrailer, LoadBroker, LoadAmount, LoadInvoiceAmount, LoadFactoredAmount, LoadFactoredAmountReceipt, DirectBillingAmount, LoadBrokerAmountReceipt, Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time, LoadBrokerInvoiceAddress) " +
                "VALUES (@mc, 'ALK9T1', CURDATE(), '08:00:00', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', 'UNASSIGNED', @b, 1500, 0, 0, 0, 0, 0, '*, DALLAS, TX 75201, USA', CURDATE(), '08:00:00', '*, OKLAHOMA CITY, OK 73102, USA', CURDATE(), '17:00:00', '*, CHICAGO, IL 60601, USA')",
                ("@mc", ProgramFixture.MC), ("@b", Broker));
            var number = app.Field<TextBox>("txtLoadInfoLoadNumber");
            app.OnUi(() => number.Text = "ALK9T1");
            // Leaving the number box is what loads the stored row into the main screen; the Save
            // button showing is taken as the sign the load has opened.
            Call(app.Main, "txtLoadInfoLoadNumber_Leave");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Button>("btnLoadInfoSaveLoad").Visible), 30), "the load did not open");

            // the second stop is typed as a city, state and zip, and found by the address service
            var stops = app.Field<DataGridView>("dgvLoadStops");
            // Sets row 1 of the stops grid (the second stop) to a free-form city, state and zip,
            // which the cell-edit handler sends to the address lookup.
            app.OnUi(() => stops["Stop_Address", 1].Value = "Tulsa OK 74103");
            Call(app.Main, "dgvLoadStops_CellEndEdit", new DataGridViewCellEventArgs(app.OnUi(() => stops.Columns["Stop_Address"].Index), 1));
            // The lookup replaces the typed text with its normalized form ending in US, which
            // differs from the USA ending of the stored stops.
            Assert.Equal("*, TULSA, OK 74103, US", app.OnUi(() => stops["Stop_Address", 1].Value));

            // a lumper of 75.00 typed into the Lumper cell opens the lumper window, where the driver is refunded it
            var amounts = app.Field<DataGridView>("dgvLoadAmounts");
            app.OnUi(() => amounts["Lumper", 0].Value = 75.0);
            // Posted rather than run with OnUi, because the lumper window it opens is awaited
            // separately with app.Window.
            app.Post(() => ProgramFixture.Handler(app.Main, "dgvLoadAmounts_CellEndEdit", amounts, new DataGridViewCellEventArgs(amounts.Columns["Lumper"].Index, 0)));
            var lumper = app.Window<frmLumper>();
            // Marking the lumper as paid by the driver with a 75 refund is what later produces the
            // LoadDriverPaidLumper value and the expense row checked below.
            app.OnUi(() => { app.Field<RadioButton>(lumper, "radioButtonDriverPaid").Checked = true; return app.Field<TextBox>(lumper, "txtLumperRefund").Text = "75"; });
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Button>(lumper, "btnSaveLumper").Visible), 10), "no lumper Save");
            app.Click(lumper, "btnSaveLumper");
            // The lumper window must be gone before the load is saved, so that its amounts are
            // part of the save.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !lumper.Visible), 30), "the lumper window stays");
            app.Click(app.Main, "btnLoadInfoSaveLoad");

            // Filters on Tulsa so the row inserted above, still carrying Oklahoma City, is not
            // taken as the saved result.
            var load = Load("ALK9T1", "LoadLastDelivery LIKE '%TULSA%'");
            Assert.Equal(Miles(Dallas, Tulsa), Convert.ToDouble(load["LoadMappedMileage"]), 1);
            // The deadhead start is the first stop, Dallas, unchanged by the edit of the second
            // stop.
            Assert.Equal("*, DALLAS, TX 75201, USA", load["deadHeadStartStop"]);
            var lines = StateLines("ALK9T1");
            // Dallas to Tulsa crosses only Texas and Oklahoma, so exactly these two loaded states
            // are expected.
            Assert.Equal(new[] { "OK", "TX" }, lines.Select(l => l.state).OrderBy(s => s));
            Near(Miles(Dallas, Tulsa), lines.Sum(l => l.miles));
            Assert.Equal((75.0, 75.0), (Convert.ToDouble(load["LoadLumper"]), Convert.ToDouble(load["LoadDriverPaidLumper"])));
            // The refund is found by its expense type, which carries the load number; columns are
            // read by position: driver, date, refundable amount.
            var refund = ProgramFixture.Rows("SELECT DriverID, dExpenseDate, dExpenseAmountRefundable FROM tblExpenseForm WHERE MC_Number = @mc AND dSelectExpenseType = 'Lumper Refund Load ALK9T1'", ("@mc", ProgramFixture.MC)).Rows;
            // Expects the refund dated the day before today for the UNASSIGNED driver, at 75 as a
            // decimal.
            Assert.Equal(("UNASSIGNED", DateTime.Today.AddDays(-1), 75m), ((string)refund[0][0], (DateTime)refund[0][1], (decimal)refund[0][2]));
        }

        [Fact]
        public void A_new_load_read_from_a_rate_con_is_saved_with_its_stops_and_miles()
        {
            Seed("ALK10T1");
            app.LogIn();
            // an active driver of the carrier, whose month the save records
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName) SELECT @mc, 'ALKD1', 'Lee Hauler' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'ALKD1')", ("@mc", ProgramFixture.MC));
            // Clears the driver's recorded months, so the FIND_IN_SET check below can pass only
            // through this save.
            ProgramFixture.Sql("UPDATE tblDrivers SET MonthsActive = NULL WHERE MC_Number = @mc AND DriverNumber = 'ALKD1'", ("@mc", ProgramFixture.MC));
            // Day 2 puts pickup and delivery two and three days ahead.
            Drop(RateCon("ALK10T1", "$1850.00", "1500 Commerce St, Dallas, TX 75201", "233 S Wacker Dr, Chicago, IL 60606", 2));
            var form = app.Window<frmRateConReadMessage>(60);
            Assert.Equal("ALK10T1", app.OnUi(() => app.Field<TextBox>(form, "txtNewLoadLoadNumber").Text));
            // the window opens with the miles of the rate con's stops
            Near(Miles(Dallas, Chicago), double.Parse(app.OnUi(() => app.Field<Label>(form, "lblNewLoadEntryLoadMiles").Text).Replace("Load Total Miles: ", "")));

            // the dispatcher leaves the stops and the amount, which works out the miles and checks the load
            Call(form, "dgvNewLoadStops_Leave");
            // Leaving the stops grid and then the amount box works out the miles and runs the
            // checks that set the ready label.
            Call(form, "txtNewLoadLoadAmount_Leave");
            // a fee under 1% keeps its value when its box is left a second time
            var fee = app.Field<TextBox>(form, "txtNewLoadDispatchFee");
            // 0.005 is half a percent, below the 1% the fee rule tells apart.
            app.OnUi(() => fee.Text = "0.005");
            Call(form, "txtNewLoadDispatchFee_Leave");
            // The second leave re-reads the already formatted percent text; the assert shows it
            // keeps the value rather than scaling it again.
            Call(form, "txtNewLoadDispatchFee_Leave");
            // P2 formats with the current culture, so the expected text follows the same culture
            // as the form.
            Assert.Equal(0.005.ToString("P2"), app.OnUi(() => fee.Text));
            Assert.Equal("Ready!!!", app.OnUi(() => app.Field<Label>(form, "labelLoadReady").Text));
            // Posted so the save runs while the test goes on to poll the database for its results.
            app.Post(() => ProgramFixture.Handler(form, "btnNewLoadSave_Click", form, EventArgs.Empty));

            var load = Load("ALK10T1");
            Assert.Equal(1850.0, Convert.ToDouble(load["LoadAmount"]));
            Assert.Equal(Broker, load["LoadBroker"]);
            // Stops keep the rate con's mixed-case city names, unlike the upper-case stops of the
            // main-screen test.
            Assert.Equal("*, Dallas, TX 75201, USA", load["Stop1"]);
            Assert.Equal("*, Chicago, IL 60606, USA", load["Stop2"]);
            // Dallas is in the Central zone, so the first stop's time zone is stored as CST.
            Assert.Equal("CST", load["Stop1_TimeZone"]);
            Assert.Equal(Miles(Dallas, Chicago), Convert.ToDouble(load["LoadMappedMileage"]), 1);
            Near(Miles(Dallas, Chicago), StateLines("ALK10T1").Sum(l => l.miles));
            // The dropped PDF must also be filed as the load's Confirmation document.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTestDocs WHERE LoadNumber = 'ALK10T1' AND Doc_Title = 'Confirmation'").Rows.Count > 0, 30), "rate con not filed");
            // MonthsActive is a comma-separated list; FIND_IN_SET looks for the current year and
            // month as yyyyMM.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'ALKD1' AND FIND_IN_SET(@ym, MonthsActive) > 0", ("@mc", ProgramFixture.MC), ("@ym", DateTime.Today.ToString("yyyyMM"))).Rows.Count > 0, 30), "the driver's month is not recorded");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => !form.Visible), 30), "the new load window stays");
            app.CloseForms();
        }

        [Fact]
        public void Save_Rate_Cons_saves_each_load_of_the_batch_with_its_miles()
        {
            // Seeds and clears four numbers, but only ALK11T1 and ALK11T2 are expected to be
            // saved.
            Seed("ALK11T1", "ALK11T2", "ALK11T3", "ALK11T4");
            app.LogIn();
            // Prairie Point's zip is on the zip list but not yet known to the mileage service: ALK11T3, first in the batch,
            // has no stop that the service places, and ALK11T4 one of its two
            Drop(RateCon("ALK11T3", "$900.00", "100 Main St, Prairie Point, TX 75999", "200 Elm St, Prairie Point, TX 75999", 1),
                RateCon("ALK11T1", "$1850.00", "1500 Commerce St, Dallas, TX 75201", "233 S Wacker Dr, Chicago, IL 60606", 2),
                RateCon("ALK11T2", "$2400.00", "233 S Wacker Dr, Chicago, IL 60606", "100 N Broadway Ave, Oklahoma City, OK 73102", 4),
                RateCon("ALK11T4", "$1000.00", "1500 Commerce St, Dallas, TX 75201", "200 Elm St, Prairie Point, TX 75999", 6));
            var form = app.Window<frmRateConsNew>(60);
            // The grid is read as object and through reflection, so the test does not bind to the
            // grid control's own type.
            var grid = app.Field<object>(form, "sfDataGridLoadDocuments");
            // Reading is done once the grid's DataSource is a list of four entries, one per
            // dropped file.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.GetType().GetProperty("DataSource").GetValue(grid) is IList l && l.Count == 4), 90), "rate cons not read");
            app.Click(form, "buttonSaveDocuments");

            // ALK11T1 and ALK11T2 are saved even though ALK11T3, which cannot be mapped, comes
            // first in the batch.
            var first = Load("ALK11T1");
            var second = Load("ALK11T2");
            Assert.Equal(Miles(Dallas, Chicago), Convert.ToDouble(first["LoadMappedMileage"]), 1);
            Assert.Equal(Miles(Chicago, OklahomaCity), Convert.ToDouble(second["LoadMappedMileage"]), 1);
            Assert.Equal(2400.0, Convert.ToDouble(second["LoadAmount"]));
            // The Chicago to Oklahoma City load starts in Illinois, so IL must be one of its state
            // lines.
            Assert.Contains("IL", StateLines("ALK11T2").Select(l => l.state));
            Near(Miles(Chicago, OklahomaCity), StateLines("ALK11T2").Sum(l => l.miles));
            // the two others are not saved, and the user is told
            var box = app.Window<frmMyMessageBox>(60);
            var told = app.OnUi(() => app.Field<TextBox>(box, "txtMessage").Text);
            app.Press("OK");
            Assert.Contains("ALK11T3", told);
            Assert.Contains("ALK11T4", told);
            // Neither unmappable load may leave a row behind.
            Assert.Equal(0, ProgramFixture.Rows("SELECT 1 FROM tblLoads1 WHERE LoadNumber IN (@a, @b)", ("@a", "ALK11T3"), ("@b", "ALK11T4")).Rows.Count);
            app.CloseForms();
        }

        [Fact]
        public void Save_Loads_leaves_out_a_blank_stop_between_filled_ones()
        {
            Seed("ALK12T1", "ALK12T2");
            app.LogIn();
            Drop(RateCon("ALK12T1", "$1850.00", "1500 Commerce St, Dallas, TX 75201", "233 S Wacker Dr, Chicago, IL 60606", 2),
                RateCon("ALK12T2", "$2400.00", "233 S Wacker Dr, Chicago, IL 60606", "100 N Broadway Ave, Oklahoma City, OK 73102", 4));
            var form = app.Window<frmRateConsNew>(60);
            var loads = app.Field<DataGridView>(form, "dgvLoadsData2");
            // The loads grid gets one row per dropped rate con once both are read.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => loads.Rows.Count == 2), 90), "rate cons not read");
            // Clicks the first cell of row 0, which opens the first load, ALK12T1, in the stop and
            // detail grids.
            Call(form, "dgvLoadsData2_CellContentClick", new DataGridViewCellEventArgs(0, 0));

            // the dispatcher adds two stops after the consignee and fills in only the second
            Call(form, "lblAddLastStop_Click");
            // After two added rows, rows 0 and 1 hold the shipper and consignee, row 2 stays blank
            // and row 3 is filled below.
            Call(form, "lblAddLastStop_Click");
            var stops = app.Field<DataGridView>(form, "dgvLoadStops2");
            var day = DateTime.Today.AddDays(4);
            // The lambda returns the last assigned value, which gives the block a result for OnUi.
            app.OnUi(() => { stops["Address", 3].Value = "*, OKLAHOMA CITY, OK 73102, USA"; stops["Date", 3].Value = day.ToString("MM/dd/yyyy"); return stops["Time", 3].Value = "10:00"; });
            app.Post(() => ProgramFixture.Handler(form, "btnSaveLoadData_Click", form, EventArgs.Empty));

            var load = Load("ALK12T1");
            // The filled fourth row becomes the last delivery with its date, which shows the blank
            // third row was skipped rather than taken as the end of the stops.
            Assert.Equal(("*, OKLAHOMA CITY, OK 73102, USA", day.ToString("yyyy-MM-dd")), ((string)load["LoadLastDelivery"], Convert.ToDateTime(load["LoadLastStopDate"]).ToString("yyyy-MM-dd")));
            // Two rounded legs are summed, so the check uses Near's 0.3 band instead of a
            // one-decimal equality.
            Near(Miles(Dallas, Chicago) + Miles(Chicago, OklahomaCity), Convert.ToDouble(load["LoadMappedMileage"]));
            app.CloseForms();
        }

        [Fact]
        public void Save_Rate_Cons_tells_of_a_load_whose_number_was_saved_since_it_was_read()
        {
            Seed("ALK13T1", "ALK13T2");
            app.LogIn();
            Drop(RateCon("ALK13T1", "$1850.00", "1500 Commerce St, Dallas, TX 75201", "233 S Wacker Dr, Chicago, IL 60606", 2),
                RateCon("ALK13T2", "$2400.00", "233 S Wacker Dr, Chicago, IL 60606", "100 N Broadway Ave, Oklahoma City, OK 73102", 4));
            var form = app.Window<frmRateConsNew>(60);
            var grid = app.Field<object>(form, "sfDataGridLoadDocuments");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => grid.GetType().GetProperty("DataSource").GetValue(grid) is IList l && l.Count == 2), 90), "rate cons not read");
            // another dispatcher saves ALK13T1 meanwhile
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, loadKey, LoadAmount) VALUES (@mc, 'ALK13T1', CONCAT(@mc, '_ALK13T1'), 1850)", ("@mc", ProgramFixture.MC));
            // The row inserted just before the save takes ALK13T1's number after the batch has
            // read it, so saving that load finds the number already used.
            app.Click(form, "buttonSaveDocuments");

            // ALK13T2 must still be saved; waiting for it also gives the batch time to finish
            // before its message is read.
            Load("ALK13T2");
            var box = app.Window<frmMyMessageBox>(60);
            var told = app.OnUi(() => app.Field<TextBox>(box, "txtMessage").Text);
            app.Press("OK");
            Assert.Contains("ALK13T1", told);
            app.CloseForms();
        }
    }
}
