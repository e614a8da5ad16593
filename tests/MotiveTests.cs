/*
 * Drives the running program through four ELD scenarios. Each test closes leftover windows, seeds
 * one carrier's provider key, drivers, truck and load, and logs in. It then writes JSON records
 * into the ELD server's data folder and fires a menu, timer or message handler. All tests share
 * one ProgramFixture through the program collection, so database rows and data files carry over
 * from test to test. Results are read back from window controls, the main page's HTML or
 * Form1.MessagesToScroll, with polling waits because the handlers run on the program's own UI
 * thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>
    /// Jobs that read the Motive (KeepTruckin) ELD service, here the stand-in of stubs/motive-server, whose records the
    /// tests write into its data folder.
    /// </summary>
    [Collection("program")]
    public class MotiveTests
    {
        /// <summary>
        /// xUnit injects the same fixture instance into every class in the program collection, so
        /// the main window and login state are shared.
        /// </summary>
        readonly ProgramFixture app;
        public MotiveTests(ProgramFixture app) { this.app = app; }

        /// <summary>
        /// Every seeded row and the login use this carrier number, and the key goes into tblAPI
        /// with provider KT.
        /// </summary>
        const string MC = "721000", Key = "mo-test-key-721000";

        /// <summary>The stand-in's data folder, as servers.sh gives it (MOTIVE_DATA, else the servers' data folder).</summary>
        static readonly string Data = Environment.GetEnvironmentVariable("MOTIVE_DATA")
            ?? Path.Combine(Environment.GetEnvironmentVariable("ELNEBEX_SERVER_DATA") ?? "/var/tmp/elnebex-servers", "motive");

        /// <summary>
        /// Stores one endpoint's records as endpoint.json, making the folder if needed and
        /// overwriting an earlier file of that name. Single quotes become double quotes so the JSON
        /// can be written inline, which means no value may itself contain an apostrophe.
        /// </summary>
        static void Write(string endpoint, string json)
        {
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, endpoint + ".json"), json.Replace('\'', '"'));
        }

        /// <summary>
        /// Gives the local date daysAgo days back as yyyy-MM-dd. A negative argument gives a future
        /// date: Day(-1) is tomorrow, which the load's end assertion uses.
        /// </summary>
        static string Day(int daysAgo) => DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd");

        /// <summary>The carrier with its Motive key (tblAPI, provider KT), two drivers and a truck with their ELD ids, and the first driver's load from yesterday to tomorrow.</summary>
        void LogInWithMotive()
        {
            // Each insert is guarded by NOT EXISTS, so running this in every test adds the rows
            // once and leaves existing rows unchanged.
            ProgramFixture.Sql("INSERT INTO tblAPI (MC_Number, API, Provider) SELECT @mc, @key, 'KT' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblAPI WHERE MC_Number = @mc)", ("@mc", MC), ("@key", Key));
            // ELD_DriverID_Number values 5001 and 5002 are the driver ids the JSON records carry
            // for MO1 and MO2.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, EmailAddress, CellPhone, ELD_DriverID_Number) SELECT @mc, 'MO1', 'Mia', 'Road', 'Mia Road', 'mo1@drivers.test', '2145550111', '5001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MO1')", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, EmailAddress, CellPhone, ELD_DriverID_Number) SELECT @mc, 'MO2', 'Sam', 'Lane', 'Sam Lane', 'mo2@drivers.test', '2145550112', '5002' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MO2')", ("@mc", MC));
            ProgramFixture.Sql("INSERT INTO tblTrucks (TrMC, TrNumber, TrVIN, ELD_TruckID_Number) SELECT @mc, 'MOT1', '4V4NC9EH0LN000001', '7001' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblTrucks WHERE TrMC = @mc AND TrNumber = 'MOT1')", ("@mc", MC));
            // The load spans yesterday to tomorrow by the database's CURDATE, so on the test's day
            // it is the driver's current load.
            ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadDriver1, LoadTruck, Stop1, Stop1_Date, Stop1_Time, Stop2, Stop2_Date, Stop2_Time) SELECT @mc, 'MOL1', CURDATE(), 'MO1', 'MOT1', 'Dallas, TX', CURDATE() - INTERVAL 1 DAY, '08:00', 'Houston, TX', CURDATE() + INTERVAL 1 DAY, '08:00' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadNumber = 'MOL1')", ("@mc", MC));
            app.LogIn(MC);
            // LogIn returns at once when this carrier is already logged in, so this wait checks
            // that MO1 is in the drivers table in either case.
            Assert.True(ProgramFixture.Until(() => Helper.master_Drivers.Select("DriverNumber = 'MO1'").Length > 0, 30), "the drivers are not loaded");
        }

        /// <summary>
        /// Builds one daily log with fixed origin, destination and vehicle 7001, one driving event
        /// and one HOS violation. Durations are in seconds: onDuty 54000 is 15 h and driving 41000
        /// is about 11.4 h, both above the 14 and 11 hours the first test's assertions name. The
        /// event id is the log id with a 1 appended, e.g. 90011.
        /// </summary>
        static string Log(int id, int driver, string first, string last, string number, int daysAgo, string miles, int onDuty, int driving, string violation) =>
            "{'log':{'id':" + id + ",'date':'" + Day(daysAgo) + "','total_miles':'" + miles + "','driver_signed_at':'" + Day(daysAgo) + "T23:00:00Z','driver_first_name':'" + first + "','driver_last_name':'" + last + "','driver_company_id':'" + number + "','origin':'Dallas, TX','destination':'Houston, TX','shipping_docs':'BOL" + id + "','trailer_numbers':'TR" + id + "'," +
            "'off_duty_duration':36000,'on_duty_duration':" + onDuty + ",'sleeper_duration':0,'driving_duration':" + driving + ",'waiting_duration':0," +
            "'driver':{'id':" + driver + ",'first_name':'" + first + "','last_name':'" + last + "','driver_company_id':'" + number + "','status':'active','role':'driver'}," +
            "'vehicles':[{'vehicle':{'id':7001,'number':'MOT1','vin':'4V4NC9EH0LN000001'}}],'co_drivers':[],'remarks':[],'cycle_restarts':[],'form_and_manner_errors':[],'inspection_reports':[]," +
            "'hos_violations':[{'hos_violation':{'id':" + id + ",'type':'shift','name':'" + violation + "','start_time':'" + Day(daysAgo) + "T20:00:00Z','end_time':'" + Day(daysAgo) + "T21:00:00Z'}}]," +
            "'events':[{'event':{'id':" + id + "1,'type':'driving','notes':'','location':'Dallas, TX','start_time':'" + Day(daysAgo) + "T06:20:00Z','end_time':'" + Day(daysAgo) + "T18:00:00Z'}}]}}";

        [Fact]
        public void The_log_book_analysis_of_a_settlement_period_shows_the_drivers_hours_and_violations_from_the_ELD()
        {
            app.CloseForms();
            LogInWithMotive();
            // two drivers' daily logs in the period, and one of the first driver's before it
            Write("logs", "[" + Log(9001, 5001, "Mia", "Road", "MO1", 2, "620.5", 54000, 41000, "14 Hour Shift Limit") + ","
                + Log(9002, 5002, "Sam", "Lane", "MO2", 3, "300", 30000, 20000, "11 Hour Driving Limit") + ","
                + Log(9003, 5001, "Mia", "Road", "MO1", 40, "710", 30000, 20000, "30 Minute Break") + "]");
            // The current UTC time, written with a literal Z, used as located_at for every
            // location below.
            string now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            Write("driver_locations", "[{'user':{'id':5002,'first_name':'Sam','last_name':'Lane','status':'active','current_location':{'lat':'29.76','lon':'-95.37','located_at':'" + now + "','description':'Houston, TX'}}},"
                + "{'user':{'id':5001,'first_name':'Mia','last_name':'Road','status':'active','current_location':{'lat':'32.78','lon':'-96.80','located_at':'" + now + "','description':'2 mi N of Dallas, TX'},'current_vehicle':{'id':'7001','number':'MOT1'}}}]");
            Write("vehicle_locations", "[{'vehicle':{'id':7001,'number':'MOT1','current_location':{'lat':'32.78','lon':'-96.80','description':'Dallas, TX','located_at':'" + now + "','speed':'55','odometer':'150000'}}}]");
            // Durations are in seconds. The first driver's drive of 15000 s is 4 h 10 min, the
            // Available Driving text asserted below. That driver is listed second, so a correct
            // result depends on matching by id, not by position.
            Write("available_time", "[{'user':{'id':5002,'duty_status':'off_duty','available_time':{'cycle':200000,'shift':50400,'drive':39600,'break':28800}}},"
                + "{'user':{'id':5001,'duty_status':'driving','available_time':{'cycle':180000,'shift':20000,'drive':15000,'break':10000}}}]");
            // Empty arrays replace any files an earlier test left for these endpoints.
            Write("fault_codes", "[]");
            Write("hos_violations", "[]");
            Write("hours_of_service", "[]");
            Write("driving_periods", "[]");

            // the program's setup folder, which the installation makes; the analysis leaves its findings there
            Directory.CreateDirectory("C:/ManageTrucksRight/Setup");

            // Click posts the click and returns at once, so the settlements window is awaited by
            // its type name.
            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            var settlements = app.Window("frmSettlementsNew");
            app.OnUi(() =>
            {
                app.Field<TextBox>(settlements, "txtSettleDriver2").Text = "MO1";
                // Setting Text raises no Leave event, so the Leave handler is called directly to
                // pick the driver, as tabbing out would.
                ProgramFixture.Handler(settlements, "txtSettleDriver2_Leave", null, EventArgs.Empty);
                return 0;
            });
            app.Click(settlements, "logBookAnalysisToolStripMenuItem");
            // The analysis window gets up to 90 seconds to appear and finish its Load.
            var analysis = app.Window("frmLogBook_Analysis", 90);

            // richTextBox1 is read for the current hours, location and load, and richTextBox2 for
            // the per-day findings.
            string hours = app.OnUi(() => app.Field<RichTextBox>(analysis, "richTextBox1").Text);
            string log = app.OnUi(() => app.Field<RichTextBox>(analysis, "richTextBox2").Text);
            Assert.Contains("Driver Located At: 2 mi N of Dallas, TX", hours);
            Assert.Contains("Duty Status: driving", hours);
            Assert.Contains("Available Driving: 4 hrs 10 mins 00 secs", hours);
            // a stop without a time zone is taken as CST, whose hours the TimeZones list gives
            Assert.Contains("Active Load : " + Day(1) + " 08:00 AM TO " + Day(-1) + " 08:00 AM : Dallas, TX TO Houston, TX", hours);
            // Each finding line for the log two days back starts with this title. The double space
            // after Driver is part of the expected text.
            string title = "Date " + Day(2) + " : Driver  : Mia Road : ";
            Assert.Contains(title + " 620.5 miles driven today.", log);
            Assert.Contains(title + "More than 14 hrs on_duty", log);
            Assert.Contains(title + "More than 11 hrs driving", log);
            Assert.Contains(title + "HOS Violation - shift  14 Hour Shift Limit", log);
            // The second driver's log and the first driver's 40-day-old log must both be left out
            // of the findings.
            Assert.DoesNotContain("Sam Lane", log);
            Assert.DoesNotContain("30 Minute Break", log);
            app.CloseForms();
        }

        [Fact]
        public void The_live_map_shows_the_active_trucks_where_the_ELD_places_them()
        {
            app.CloseForms();
            LogInWithMotive();
            // Three vehicles with a deactivated one between two active ones. The expected points
            // keep only the active two, in file order.
            Write("vehicle_locations", "[{'vehicle':{'id':7001,'number':'MOT1','status':'active','current_location':{'lat':'32.7767','lon':'-96.7970'},'current_driver':{'id':5001,'driver_company_id':'MO1'}}},"
                + "{'vehicle':{'id':7003,'number':'MOT3','status':'deactivated','current_location':{'lat':'30.2672','lon':'-97.7431'}}},"
                + "{'vehicle':{'id':7002,'number':'MOT2','status':'active','current_location':{'lat':'29.7604','lon':'-95.3698'},'current_driver':{'id':5002,'driver_company_id':'MO2'}}}]");

            // what the clock timer does every 30 seconds after login
            app.Post(() => ProgramFixture.Handler(app.Main, "timerForClock_Tick", null, EventArgs.Empty));

            // The exact script text the map page must contain: lon before lat, each name being the
            // truck number plus Driver and the driver company id. The tick was posted, so the HTML
            // is re-read for up to 30 seconds.
            const string points = "const coordinates = [{\"lon\":\"-96.7970\",\"lat\":\"32.7767\",\"name\":\"MOT1 Driver: MO1\"},{\"lon\":\"-95.3698\",\"lat\":\"29.7604\",\"name\":\"MOT2 Driver: MO2\"}];";
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Main.webView2LogBooks.Html ?? "").Contains(points), 30),
                "the map page has no such points: " + app.OnUi(() => app.Main.webView2LogBooks.Html));
        }

        [Fact]
        public void The_log_book_checks_after_login_count_a_break_still_under_way_as_no_time_yet()
        {
            app.CloseForms();
            LogInWithMotive();
            // Gives the UTC time the given minutes back. The first break runs from 120 to 90
            // minutes ago, exactly 30 minutes, and the second starts 10 minutes ago with no
            // end_time.
            string ago(int minutes) => DateTime.UtcNow.AddMinutes(-minutes).ToString("yyyy-MM-ddTHH:mm:ssZ");
            // today's log: over 8 hours driving, a finished 30-minute break and a second break under way, with no end time yet
            Write("logs", "[{'log':{'id':9101,'date':'" + Day(0) + "','total_miles':'450','driver_first_name':'Mia','driver_last_name':'Road','driving_duration':30000,'driver':{'id':5001,'first_name':'Mia','last_name':'Road'},'vehicles':[],'co_drivers':[],"
                + "'events':[{'event':{'id':91011,'type':'on_duty','notes':'30 min break','start_time':'" + ago(120) + "','end_time':'" + ago(90) + "'}},{'event':{'id':91012,'type':'off_duty','notes':'break','start_time':'" + ago(10) + "'}}]}}]");
            Write("users", "[{'user':{'id':5001,'first_name':'Mia','last_name':'Road','role':'driver','status':'active'}}]");
            Write("vehicles", "[{'vehicle':{'id':7001,'number':'MOT1','status':'active'}}]");

            // what the login gathers for the messages panel
            var gathering = app.OnUi(() => (Task)ProgramFixture.Handler(app.Main, "GetNewMessages"));
            // The Task comes from the UI thread but is polled for completion from the test thread
            // rather than waited on.
            Assert.True(ProgramFixture.Until(() => gathering.IsCompleted, 60), "the messages are not gathered");
            // MessagesToScroll is static, so it is read directly once the gathering has finished.
            var messages = Form1.MessagesToScroll.Select(m => m.Message).ToList();
            Assert.Contains(messages, m => m.StartsWith("MIA ROAD: Pre-Trip Inspection note is required"));
            // The unfinished break has no end time, so it must not produce the break-too-short
            // message.
            Assert.DoesNotContain(messages, m => m.StartsWith("MIA ROAD: Break should be at least 30 minutes"));
        }

        [Fact]
        public void The_log_book_analysis_of_a_driver_with_no_ELD_id_opens_no_analysis_window()
        {
            app.CloseForms();
            LogInWithMotive();
            // A third driver with no ELD_DriverID_Number. get_drivers reloads the master drivers
            // so the settlements form can find MO3.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FirstName, LastName, FullName, EmailAddress, CellPhone) SELECT @mc, 'MO3', 'Zoe', 'Park', 'Zoe Park', 'mo3@drivers.test', '2145550113' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblDrivers WHERE MC_Number = @mc AND DriverNumber = 'MO3')", ("@mc", MC));
            Helper.get_drivers();

            app.Click(app.Main, "settlementsAllToolStripMenuItem");
            var settlements = app.Window("frmSettlementsNew");
            // the menu's click returns once the analysis is shown or given up
            app.OnUi(() =>
            {
                app.Field<TextBox>(settlements, "txtSettleDriver2").Text = "MO3";
                ProgramFixture.Handler(settlements, "txtSettleDriver2_Leave", null, EventArgs.Empty);
                // The click handler is called directly here rather than through Click, which would
                // post the click and return at once.
                ProgramFixture.Handler(settlements, "logBookAnalysisToolStripMenuItem_Click", null, EventArgs.Empty);
                return 0;
            });
            // Open forms are checked by type, shown or not.
            Assert.Empty(app.OnUi(() => Application.OpenForms.OfType<UI.frmLogBook_Analysis>().ToList()));
            app.CloseForms();
        }
    }
}
