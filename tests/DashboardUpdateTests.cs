/*
 * Covers two features: the dashboard pivot, and the update check. The pivot test seeds two days of
 * loads and fuel charges, then reads the pivot table behind the dashboard grid by activity and
 * date column. The update test talks to the setup FTP server through Ftp, one command per call,
 * and through CheckForUpdates, which clicks the menu, reads the message and dismisses it. Any
 * existing /Setup folder is renamed aside, the check is run once with no packages and once with
 * two, and the finally block removes everything and renames the folder back.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>The management dashboard and the software update check.</summary>
    [Collection("program")]
    public class DashboardUpdateTests
    {
        readonly ProgramFixture app;
        public DashboardUpdateTests(ProgramFixture app) { this.app = app; }

        [Fact]
        public void The_dashboard_pivots_two_days_of_loads_and_fuel_charges_by_date()
        {
            const string mc = "700600";
            app.LogIn(mc, "admin6");
            DateTime today = DateTime.Today, yesterday = today.AddDays(-1);
            // Loads total 1500 over two loads today and 800 yesterday; the fuel charges go into
            // OtherExp3 as 300.25 today and 120 yesterday.
            foreach (var (n, day, amount) in new[] { ("MN6001", today, 1000.0), ("MN6002", today, 500.0), ("MN6003", yesterday, 800.0) })
                ProgramFixture.Sql("INSERT INTO tblLoads1 (LoadThisCo, LoadNumber, LoadDate, LoadAmount, LoadDriver1) VALUES (@mc, @n, @d, @a, 'UNASSIGNED')", ("@mc", mc), ("@n", n), ("@d", day), ("@a", amount));
            foreach (var (day, amount) in new[] { (today, 300.25), (yesterday, 120.0) })
                ProgramFixture.Sql("INSERT INTO tblExpensesMain (MC_Number, Date, OtherExp3) VALUES (@mc, @d, @a)", ("@mc", mc), ("@d", day), ("@a", amount));

            app.Click(app.Main, "dashboardToolStripMenuItem");
            var dashboard = app.Window("frmDashBoard");
            // The DataTable behind the grid is read on the UI thread. Its columns are named by
            // date ("yyyy-MM-dd"), with a "<date>Count" column beside each.
            var pivot = app.OnUi(() => app.Field<DataGridView>(dashboard, "dataGridView13").DataSource as DataTable);
            // Single fails the test if an activity row is missing or repeated.
            DataRow Row(string activity) => pivot.Rows.Cast<DataRow>().Single(r => r["Activity"].ToString() == activity);
            string t = today.ToString("yyyy-MM-dd"), y = yesterday.ToString("yyyy-MM-dd");

            Assert.Equal(1500.0, Row("Pick Ups")[t]);
            // The two loads of today sum to 1500 in the date column and count 2 in its Count
            // column.
            Assert.Equal(2, Row("Pick Ups")[t + "Count"]);
            Assert.Equal(800.0, Row("Pick Ups")[y]);
            Assert.Equal(300.25, Row("Fuel Card Charges")[t]);
            Assert.Equal(120.0, Row("Fuel Card Charges")[y]);
            app.CloseForms();
        }

        /// <summary>One FTP command against the setup server (ftpServerForDocsNew); the listing it answers, or null on an FTP error.</summary>
        static string Ftp(string path, string method, string renameTo = null, byte[] upload = null)
        {
            // The URL is connectPath followed by the given path, so callers pass paths starting
            // with "/".
            var request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create("ftp://" + DataAccess.elnebex_update.connectPath + path);
            request.Method = method;
            request.Credentials = new System.Net.NetworkCredential(DataAccess.elnebex_update.connectUser, DataAccess.elnebex_update.connectPass);
            if (renameTo != null) request.RenameTo = renameTo;
            try
            {
                // The upload body is written before GetResponse, which sends the request and waits
                // for the server's reply.
                if (upload != null) using (var s = request.GetRequestStream()) s.Write(upload, 0, upload.Length);
                using (var response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
            }
            catch (System.Net.WebException) { return null; }
        }

        string CheckForUpdates()
        {
            app.Click(app.Main, "checkForUpdatesToolStripMenuItem");
            // The message box gets a 120 limit, as the check must reach the server first; its text
            // is read before OK closes it.
            var box = app.Window("frmMyMessageBox", 120);
            string said = app.OnUi(() => app.Field<TextBox>(box, "txtMessage").Text);
            app.Press("OK");
            return said;
        }

        [Fact]
        public void Check_for_updates_tells_of_no_update_without_a_package_and_offers_the_newest_package_on_the_setup_server()
        {
            app.LogIn();
            var setupServer = new BusinessLogic.Files.Files.FileServer { server_name = DataAccess.elnebex_update.connectPath, server_sub_directories = "/Setup" };
            // 2.2.19 sorts over 2.3.1 as digit strings; neither holds a "0", which the running build's version (0.0.0.0 here) would match as current
            string[] release = { "ELNEBEX-2.2.19-full.nupkg", "ELNEBEX-2.3.1-full.nupkg", "RELEASES", "Setup.exe" };
            string newest = System.IO.Path.Combine(System.IO.Path.GetTempPath(), release[1]);
            // Listing /Setup/ succeeds only when the folder exists.
            bool hadSetup = Ftp("/Setup/", System.Net.WebRequestMethods.Ftp.ListDirectory) != null;
            // The existing folder is moved aside so the first check sees no packages; the finally
            // block renames it back only when it was moved.
            if (hadSetup) Assert.NotNull(Ftp("/Setup", System.Net.WebRequestMethods.Ftp.Rename, "Setup-mn-saved"));
            try
            {
                Assert.Contains("No ELNEBEX update was found", CheckForUpdates());

                // Each release file gets the same four bytes. The newest package is also sent
                // through the program's own uploadFile into the same /Setup folder, which must
                // return true.
                Assert.NotNull(Ftp("/Setup", System.Net.WebRequestMethods.Ftp.MakeDirectory));
                foreach (var name in release) Assert.NotNull(Ftp("/Setup/" + name, System.Net.WebRequestMethods.Ftp.UploadFile, upload: new byte[] { 80, 75, 3, 4 }));
                System.IO.File.WriteAllBytes(newest, new byte[] { 80, 75, 3, 4 });
                Assert.True(BusinessLogic.Files.Files.uploadFile(new BusinessLogic.Files.Files.file_info { full_path_source = newest }, setupServer));

                Assert.Contains("A new and updated version of ELNEBEX is ready", CheckForUpdates());
                // Offering the update is expected to have downloaded the newest package into
                // updates_folder.
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(DataAccess.elnebex_update.updates_folder, release[1])));
            }
            finally
            {
                // The finally block runs even after a failed assertion. The files are deleted
                // before the folder is removed, and each step's failure is ignored because Ftp
                // returns null.
                foreach (var name in release) Ftp("/Setup/" + name, System.Net.WebRequestMethods.Ftp.DeleteFile);
                Ftp("/Setup", System.Net.WebRequestMethods.Ftp.RemoveDirectory);
                if (hadSetup) Ftp("/Setup-mn-saved", System.Net.WebRequestMethods.Ftp.Rename, "Setup");
                BusinessLogic.Files.Files.deleteFile(new BusinessLogic.Files.Files.file_info { doc_Name = release[1] }, setupServer);
                System.IO.File.Delete(newest);
                System.IO.File.Delete(System.IO.Path.Combine(DataAccess.elnebex_update.updates_folder, release[1]));
                app.CloseForms();
            }
        }
    }
}
