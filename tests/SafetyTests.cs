/*
 * Checks the Safety window of the running program: it writes the audit lists to workbooks, sends a
 * violation notice only once its fields are filled in, saves a driver's document under a title
 * typed for it, keeps a stored truck on a vehicle sheet import, lists and opens the FMCSA links,
 * and stores a trailer under a new number. Each test seeds its own carrier through
 * ProgramFixture.Carrier and Sql, logs in, opens Safety on a tab through OpenSafety, and drives
 * buttons, grids and dialogs on the UI thread. Results are read back from files, the database,
 * dialog texts or the addresses an Opener collects.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ELNEBEX.UI;
using Syncfusion.WinForms.DataGrid;
using Xunit;

namespace ELNEBEX.Tests
{
    /// <summary>The Safety window: the audit lists, a violation notice and the FMCSA links; and a driver's document added there.</summary>
    [Collection("program")]
    public class SafetyTests
    {
        /// <summary>
        /// The fixture shared by the "program" collection, which gives the main window, the forms
        /// and the UI thread.
        /// </summary>
        readonly ProgramFixture app;
        public SafetyTests(ProgramFixture app) { this.app = app; }

        /// <summary>Opens Safety from the menu bar on the given tab.</summary>
        Form OpenSafety(string tab)
        {
            // Forms left by an earlier test are closed first, so the Safety window found below is
            // the one this click opens.
            app.CloseForms();
            app.Click(app.Main, "safetyToolStripMenuItem");
            // Waits, with a limit of 60, for a window of type frmSafety.
            var safety = app.Window<frmSafety>(60);
            // The tab page is looked up by its field name on the form and selected on the UI
            // thread.
            app.OnUi(() => { app.Field<TabControl>(safety, "tabControlAdv1").SelectedTab = app.Field<TabPage>(safety, tab); return 0; });
            return safety;
        }

        /// <summary>
        /// Yields each descendant of c, each control before its own children, at any depth.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k)));

        /// <summary>
        /// Opens the workbook, reads each used cell of its first sheet as a string and disposes it
        /// before returning.
        /// </summary>
        static string[] Cells(string workbook)
        {
            using (var wb = new XLWorkbook(workbook))
                return wb.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToArray();
        }

        [Fact]
        public void Get_Audit_Lists_writes_the_carriers_current_drivers_and_vehicles_to_workbooks()
        {
            // A carrier number of its own, so its drivers and trucks are the only ones in the
            // lists.
            const string mc = "727148";
            ProgramFixture.Carrier(mc, "Audit Ready Co", ProgramFixture.User, "Admin");
            // T1D481 has no end date and is current; T1D482 ended two years ago, so the lists must
            // leave him out.
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, FirstName, LastName, DOB, DriverLicense, DriverLicenseState, CellPhone, StartDate, EndDate) VALUES " +
                "(@mc, 'T1D481', 'Ana Keel', 'Ana', 'Keel', '1981-04-05', 'T1LIC481', 'TX', '214-555-0148', '2024-01-02', NULL), " +
                "(@mc, 'T1D482', 'Old Hand', 'Old', 'Hand', '1960-01-01', 'T1LIC482', 'TX', '214-555-0149', '2019-01-02', CURDATE() - INTERVAL 2 YEAR)", ("@mc", mc));
            ProgramFixture.Sql("INSERT INTO tblTrucks (TrMC, TrNumber, TrYear, TrMake, TrModel, TrVIN, TrRegistration, TrStateReg) VALUES (@mc, 'T1T481', '2021', 'Volvo', 'VNL', '4V4NC9EH1MN000481', 'TX481', 'TX')", ("@mc", mc));
            app.LogIn(mc);
            var safety = OpenSafety("tabPageAdvSafetyAuditDocuments");
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Only files written after this moment count; the 2-second margin takes in a file
            // stamped just before it.
            var since = DateTime.Now.AddSeconds(-2);

            app.Click(safety, "btnGetAuditLists");
            // Searches the desktop and its subfolders for "<list>Report_*.xlsx" files written
            // since then, and gives none when there is no desktop folder.
            string[] Written(string list) => Directory.Exists(desktop) ? Directory.GetFiles(desktop, list + "Report_*.xlsx", SearchOption.AllDirectories).Where(f => File.GetLastWriteTime(f) > since).ToArray() : new string[0];
            // Exactly one new workbook of each list must be found.
            Assert.True(ProgramFixture.Until(() => Written("Drivers List").Length == 1 && Written("Vehicle List").Length == 1, 60), "the audit lists were not written");
            app.OnUi(() => 0); // the click has returned: both workbooks are written and closed
            // Reads the cells of the drivers workbook; the title, a header and the current
            // driver's license must be among them.
            var drivers = Cells(Written("Drivers List")[0]);
            Assert.Contains("Drivers List Report", drivers);
            Assert.Contains("License_Number", drivers);
            Assert.Contains("T1LIC481", drivers);
            Assert.DoesNotContain("T1LIC482", drivers); // left more than a year ago
            // The vehicle workbook carries the truck's number and VIN.
            var vehicles = Cells(Written("Vehicle List")[0]);
            Assert.Contains("T1T481", vehicles);
            Assert.Contains("4V4NC9EH1MN000481", vehicles);
            app.CloseForms();
        }

        [Fact]
        public void A_violation_warning_letter_needs_the_safety_contact_and_the_violation_and_is_logged_when_sent()
        {
            const string mc = "727149";
            ProgramFixture.Carrier(mc, "Notice Lines", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, FirstName, LastName, EmailAddress, StartDate) VALUES (@mc, 'T1D491', 'Rita Lane', 'Rita', 'Lane', 'rita@example.test', '2024-01-02')", ("@mc", mc));
            app.LogIn(mc);
            var safety = OpenSafety("tabPageAdvViolationsAndDriverNotices");
            // The file in which sent safety emails are logged.
            string log = Helper.doc_Destination + "/1030/safetyEmails.txt";
            app.Click(safety, "btnSafetySendDocumentsDocuSign");
            // The send button opens the violation warning panel on the tab.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => app.Field<Panel>(safety, "panelSafetyViolationWarning").Visible), 30));
            // Sets a control's text on the UI thread by its field name.
            void Set(string box, string text) => app.OnUi(() => app.Field<Control>(safety, box).Text = text);

            // With no safety contact, the send is refused with a message.
            Set("cmbSafetyViolationWarningSafetyDeptPerson", "");
            app.Click(safety, "btnSafetyViolationWarningSendLetter");
            Assert.Contains("SAFETY DEPT INFO REQUIRED", app.Press("OK"));

            // Contact, template and driver are filled in, but the violation and the action are
            // still empty.
            Set("cmbSafetyViolationWarningSafetyDeptPerson", "Sam Safety");
            Set("cmbSafetyViolationWarningSafetyDeptEmail", "safety@example.test");
            Set("cmbSafetyViolationWarningDocumentTemplate", "Violation Warning Letter");
            Set("cmbSafetyViolationWarningDriverNumber", "T1D491");
            app.Click(safety, "btnSafetyViolationWarningSendLetter");
            // The confirm dialog counts one driver and is answered Yes, after which the missing
            // violation and action are reported.
            Assert.Contains("Confirm that you are sending the Violation Warning Letter to 1 driver?", app.Press("Yes"));
            Assert.Contains("VIOLATION & DISCIPLINARY ACTION INFO REQUIRED", app.Press("OK"));
            // Nothing has been logged, since no notice was sent.
            Assert.False(File.Exists(log));

            Set("rtxtSafetyViolationWarningViolationInfo", "Speeding 15 over");
            Set("rtxtSafetyViolationWarningActionInfo", "Written warning");
            // While the Opener lives, its Opened list gives the addresses collected, which the
            // signing form check reads.
            using (var opener = new Opener())
            {
                app.Click(safety, "btnSafetyViolationWarningSendLetter");
                app.Press("Yes");
                // Waits until the log has more than one line; its second line reports one email of
                // one sent.
                Assert.True(ProgramFixture.Until(() => File.Exists(log) && File.ReadAllLines(log).Length > 1, 30), "the notice was not logged");
                Assert.Equal("1 of 1 emails sent", File.ReadAllLines(log)[1]);
                // the signing form for the notice, filled in for the driver
                Assert.True(ProgramFixture.Until(() => opener.Opened.Any(a => a.Contains("docusign")), 10), "the notice's signing form was not opened");
                string form = opener.Opened.First(a => a.Contains("docusign"));
                // The form address carries the driver's email and the typed violation and action,
                // with each space encoded as %20.
                Assert.Contains("Driver_Email=rita@example.test", form);
                Assert.Contains("DriverViolation=Speeding%2015%20over", form);
                Assert.Contains("DriverDisciplinaryAction=Written%20warning", form);
            }
            app.CloseForms();
        }

        [Fact]
        public void A_driver_document_added_under_Other_is_saved_with_the_title_typed_for_it()
        {
            const string mc = "727150";
            ProgramFixture.Carrier(mc, "Paper Trail Co", ProgramFixture.User, "Admin");
            ProgramFixture.Sql("INSERT INTO tblDrivers (MC_Number, DriverNumber, FullName, FirstName, LastName, StartDate) VALUES (@mc, 'T1D501', 'Dee Docs', 'Dee', 'Docs', '2024-01-02')", ("@mc", mc));
            app.LogIn(mc);
            var safety = OpenSafety("tabPageAdvDriversAndTrucks");
            // The Get button is enabled once the tab has loaded, and only then is the Drivers list
            // chosen.
            var get = app.Field<Button>(safety, "buttonDriverTruckTrailerGet");
            var grid = app.Field<SfDataGrid>(safety, "sfDataGridDriverTruck");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => get.Enabled), 60));
            app.OnUi(() => app.Field<ComboBox>(safety, "comboBoxDriverTruckTrailerGetDept").SelectedItem = "Drivers");
            // Waits for the grid to show DriverNumber and one row, this carrier's only driver.
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => get.Enabled && grid.Columns.Any(c => c.MappingName == "DriverNumber") && grid.TableControl.Rows.Count == 1), 60), "the drivers are not listed");
            // Clicks the first row so the document is added for that driver.
            app.Post(() => ProgramFixture.Handler(grid.TableControl, "OnCellClick", new DataGridViewCellEventArgs(0, 0)));

            app.Click(safety, "btnSetupAddNewDocument");
            // The PDF goes into a folder with a new Guid in its name, so every run picks a fresh
            // file.
            app.PickFile(ProgramFixture.Pdf(Path.Combine(Path.GetTempPath(), "t1d501-" + Guid.NewGuid().ToString("N"), "id.pdf"), "State ID"));
            var display = app.Window("displayDocuments");
            // The document is filed under Other, which then asks for a title.
            app.OnUi(() => app.Field<ComboBox>(display, "cmbDisplaySaveDocument").Text = "Other");
            app.Click(display, "btnDisplaySaveDocument");
            // The first prompt takes the title and the second the word SAVE; each must close
            // before the next is read.
            foreach (var typed in new[] { "State ID", "SAVE" })
            {
                var prompt = app.Window<frmInputCommands>();
                app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = typed);
                app.Click(prompt, "btnOK");
                Assert.True(ProgramFixture.Until(() => app.OnUi(() => !prompt.Visible), 30));
            }

            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTestDocs WHERE Doc_MC = @mc", ("@mc", mc)).Rows.Count > 0, 30), "the document is not saved");
            var doc = ProgramFixture.Rows("SELECT Doc_Title, Doc_Dept, OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @mc", ("@mc", mc)).Rows[0];
            // The document keeps the typed title, is filed under Dept 1002 and carries the
            // driver's number as OtherIDNumber.
            Assert.Equal(("State ID", "1002", "T1D501"), ((string)doc["Doc_Title"], (string)doc["Doc_Dept"], (string)doc["OtherIDNumber"]));
            app.CloseForms();
        }

        [Fact]
        public void Trucks_imported_from_the_Motive_sheet_leave_a_stored_truck_with_the_same_number_as_it_was()
        {
            const string mc = "727151";
            ProgramFixture.Carrier(mc, "Fleet Import Co", ProgramFixture.User, "Admin");
            // The stored truck T1T511 with its VIN and three dates, which the import must leave
            // unchanged.
            ProgramFixture.Sql("INSERT INTO tblTrucks (TrMC, TrKey, TrNumber, TrVIN, TrExpDate, TrInsuredThru, TrInspectionDate) VALUES (@mc, CONCAT(@mc, '_T1T511'), 'T1T511', '1FUJHHDR0MLM00511', '2031-05-05', '2031-05-05', '2025-05-05')", ("@mc", mc));
            string sheet = Path.Combine(Path.GetTempPath(), "t1t511-" + Guid.NewGuid().ToString("N"), "vehicles.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(sheet));
            // The sheet lists the same truck number with another VIN, year and make.
            File.WriteAllText(sheet, "Vehicle,VIN,Year,Make,Model,Fuel,License Number,License State,Group,Vehicle Gateway SN,WIFI Password,Current Driver Name,Current Driver ID,Dashcam,Last Drive Time,Odometer (mi),Engine Hours,Last Location\n" +
                "T1T511,3AKJHHDR5NSNE0512,2022,FREIGHTLINER,CASCADIA,Diesel,TX511,TX,,GW511,,,,,,,,\n");
            app.LogIn(mc);
            var safety = OpenSafety("tabPageAdvDriversAndTrucks");
            // The import button is found by its text among the tab's buttons; Single throws if not
            // exactly one matches.
            var import = app.OnUi(() => app.Field<TabPage>(safety, "tabPageAdvDriversAndTrucks").Controls.OfType<Button>().Single(b => b.Text == "Get Drivers And Trucks From Motive Spreadsheets"));

            app.Post(() => import.PerformClick());
            // The first file dialog, for the driver sheet, is cancelled.
            Assert.NotNull(app.Press("Cancel")); // no driver sheet, and the vehicle sheet below
            var open = app.Window("Select Vehicle Detail File");
            // The first drop-down combo box of the vehicle dialog holds the file name, which is
            // set to the sheet's path.
            app.OnUi(() => Controls(open).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sheet);
            Assert.NotNull(app.Press("Open"));
            Assert.NotNull(app.Press("Close"));
            // Leaving out the driver sheet is reported, then the import goes on to the UPDATE
            // STATUS window.
            Assert.Contains("No 'Drivers Detail' spreadsheet was found", app.Press("OK"));
            app.Window("UPDATE STATUS", 60);
            var truck = ProgramFixture.Rows("SELECT TrVIN, TrExpDate, TrInsuredThru, TrInspectionDate FROM tblTrucks WHERE TrMC = @mc", ("@mc", mc)).Rows;
            // No second truck was added, and the VIN and dates are those stored before the import.
            Assert.Equal(1, truck.Count);
            Assert.Equal(("1FUJHHDR0MLM00511", new DateTime(2031, 5, 5), new DateTime(2031, 5, 5), new DateTime(2025, 5, 5)),
                ((string)truck[0]["TrVIN"], (DateTime)truck[0]["TrExpDate"], (DateTime)truck[0]["TrInsuredThru"], (DateTime)truck[0]["TrInspectionDate"]));
            app.CloseForms();
        }

        [Fact]
        public void The_FMCSA_links_are_listed_by_name_and_a_click_opens_the_link()
        {
            app.LogIn();
            var safety = OpenSafety("tabPageAdvViolations");
            // The links grid is the one on the tab with a LinkUrl column; Single throws if not
            // exactly one has it.
            var grid = app.OnUi(() => app.Field<TabPage>(safety, "tabPageAdvViolations").Controls.OfType<SfDataGrid>().Single(g => g.Columns.Any(c => c.MappingName == "LinkUrl")));
            // Reads LinkName and LinkUrl by reflection from each item of the grid's data source,
            // in the grid's order.
            var links = app.OnUi(() => ((IList)grid.DataSource).Cast<object>().Select(l => (name: (string)l.GetType().GetProperty("LinkName").GetValue(l), url: (string)l.GetType().GetProperty("LinkUrl").GetValue(l))).ToList());
            Assert.Equal(11, app.OnUi(() => grid.TableControl.Rows.Count));
            // The names must already be in the order OrderBy gives with the default string
            // comparer.
            Assert.Equal(links.Select(l => l.name).OrderBy(n => n), links.Select(l => l.name));
            // FindIndex gives -1 when no link has that name, and indexing with it then throws.
            int snapshot = links.FindIndex(l => l.name == "Snap Shot");
            Assert.Equal("https://safer.fmcsa.dot.gov/CompanySnapshot.aspx", links[snapshot].url);

            using (var opener = new Opener())
            {
                // Clicks the Snap Shot row, whose index in the data source is used as the grid
                // row.
                app.Post(() => ProgramFixture.Handler(grid.TableControl, "OnCellClick", new DataGridViewCellEventArgs(0, snapshot)));
                Assert.True(ProgramFixture.Until(() => opener.Opened.Length > 0, 10), "the link was not opened");
                // Exactly that one address must have been opened.
                Assert.Equal(new[] { "https://safer.fmcsa.dot.gov/CompanySnapshot.aspx" }, opener.Opened);
            }
            app.CloseForms();
        }

        [Fact]
        public void A_trailer_renumbered_in_the_grid_is_stored_under_its_new_number()
        {
            const string mc = "727152";
            ProgramFixture.Carrier(mc, "Trailer Yard Co", ProgramFixture.User, "Admin");
            // The trailer is stored with key "<mc>_T1R521" and number T1R521.
            ProgramFixture.Sql("INSERT INTO tblTrailers (TrailMC, TrailKey, TrailNumber, TrailVIN) VALUES (@mc, CONCAT(@mc, '_T1R521'), 'T1R521', '1ZHV5TL23MA000521')", ("@mc", mc));
            app.LogIn(mc);
            var safety = OpenSafety("tabPageAdvDriversAndTrucks");
            var get = app.Field<Button>(safety, "buttonDriverTruckTrailerGet");
            var grid = app.Field<SfDataGrid>(safety, "sfDataGridDriverTruck");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => get.Enabled), 60));
            // Lists the trailers and waits for a TrailNumber column with the one trailer.
            app.OnUi(() => app.Field<ComboBox>(safety, "comboBoxDriverTruckTrailerGetDept").SelectedItem = "Trailers");
            Assert.True(ProgramFixture.Until(() => app.OnUi(() => get.Enabled && grid.Columns.Any(c => c.MappingName == "TrailNumber") && grid.TableControl.Rows.Count == 1), 60), "the trailers are not listed");

            app.Post(() =>
            {
                var t = grid.TableControl;
                // Makes the TrailNumber cell of the first row current, then edits its text and
                // ends the edit, as typing would.
                t.CurrentCell = t[grid.Columns.IndexOf(grid.Columns["TrailNumber"]), 0];
                t.BeginEdit(true);
                t.EditingControl.Text = "T1R522";
                t.EndEdit();
            });
            var prompt = app.Window<frmInputCommands>();
            // The change prompt is answered with CHANGE and OK.
            app.OnUi(() => app.Field<TextBox>(prompt, "textBox3").Text = "CHANGE");
            app.Click(prompt, "btnOK");
            // Polls until one trailer of this carrier carries the new number.
            Assert.True(ProgramFixture.Until(() => ProgramFixture.Rows("SELECT 1 FROM tblTrailers WHERE TrailMC = @mc AND TrailNumber = 'T1R522'", ("@mc", mc)).Rows.Count == 1, 30), "the trailer keeps its old number");
            app.CloseForms();
        }
    }
}
