/*
 * Runs the main form's periodic work and the start-up greeting. Each clock tick syncs the grid
 * columns once the user is logged in, and starts a background update download during daytime hours
 * at a trigger minute. On other ticks it compares a downloaded package's version with the running
 * one to open or close an update notice. The tick also refreshes the clock label, refreshes the
 * account balance at minute 1 and may open the payment dialog. GreetingMessage builds a
 * bottom-left notifier form that the two flash timers fade in and out, and speaks a greeting. Two
 * static helpers write a list to an XML file and fill an HTML map template with coordinates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Microsoft.Win32;

using Syncfusion.Licensing;
using Syncfusion.Windows.Forms;
using System.Threading.Tasks;
using System.Xml.Serialization;
using HtmlAgilityPack;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        #region TIMER & TIMER NOTIFIER FORM
        private void timerClock_Tick(object sender, EventArgs e)
        {
            // For one specific carrier code, each tick writes a running counter and the current
            // stack frame depth to the console.
            if (Helper.carrier.Item1 == "010104")
            {
                Console.WriteLine($"Count = {countLoops++}");
                Console.WriteLine($"Stack = {new StackTrace().FrameCount}");
            }

            // The panel position doubles as a done-flag: after login the panel is moved to (690,
            // 6) first, so the column sync runs again only if the panel is moved away. Header text
            // and visibility are copied by column name, and columns the Syncfusion grid lacks are
            // skipped.
            if (isLoggedIn && panelSfDataGrid.Location != new Point(690, 6))
            {
                try
                {
                    panelSfDataGrid.Location = new Point(690, 6);
                    foreach (DataGridViewColumn dc in dgvLoadsAll.Columns)
                    {
                        if (sfDataGridLoadsAll.Columns[dc.Name] != null)
                        {
                            sfDataGridLoadsAll.Columns[dc.Name].HeaderText = dc.HeaderText;
                            sfDataGridLoadsAll.Columns[dc.Name].Visible = dc.Visible;
                        }
                    }
                }
                catch (ArgumentOutOfRangeException) { }
            }

            DateTime dateNow = DateTime.Now;

            // UPDATING SOFTWARE
            int atMinSec = 3;
            // The download window is hours 7 through 18 (Hour > 6 and < 19), at minute 3 of the
            // hour, and only while checkForSoftwareUpdate is armed.
            if (dateNow.Hour > 6 && dateNow.Hour < 19 && dateNow.Minute == atMinSec && checkForSoftwareUpdate == true)
            {
                // Disarming before the task starts sends every later tick in minute 3 to the else
                // branch, where the flag cannot be re-armed until the minute changes.
                checkForSoftwareUpdate = false;
                // The download runs off the UI thread. updateNoticeStarted is set when the check
                // starts and again once the download returns.
                updateNoticeStarted = dateNow;
                Task.Factory.StartNew(() => 
                {
                    DataAccess.elnebex_update.CheckForUpdates_Downloads();
                    updateNoticeStarted = DateTime.Now;
                });
            }
            else
            {
                // The check is re-armed only when the clock is off the trigger minute. This keeps a
                // single trigger minute from launching several downloads.
                if(dateNow.Minute != atMinSec) { checkForSoftwareUpdate = true; }

                // IF WE DOWNLOADED THE FILES WE NEED TO GET THE VERSION FROM THE FILE RATHER THAN HELPER
                DataAccess.elnebex_update.updates_folder = @"C:/TalneVik/Carrier/Setup/Updates/Updates";
                // The folder is created when absent so that Directory.GetFiles below does not
                // throw DirectoryNotFoundException.
                if(!Directory.Exists(DataAccess.elnebex_update.updates_folder)) { Directory.CreateDirectory(DataAccess.elnebex_update.updates_folder); }


                // Only the first matching package in the order the file system returns is
                // examined.
                string fileVersionFile = Directory.GetFiles(DataAccess.elnebex_update.updates_folder, "ELNEBEX*.nupkg").FirstOrDefault();
                if (fileVersionFile != null && File.Exists(fileVersionFile))
                {
                    // The regex below cuts the version from the package name: a file named
                    // ELNEBEX-1.2.3-full.nupkg yields 1.2.3, because the digit-and-dot run stops
                    // at the next hyphen. The notice is considered only when the running version
                    // string does not contain that text.
                    string release_VER_number = Helper.version_;

                    // APPLY MULTIPLE REGEX FOR EACH FILE WE HAVE DOWNLOADED.  WE CAN GET A LIST OF FILE(S), 
                    // BUT WE WANT THE VERSION # WHICH SHOULD BE ON EACH FILE
                    string fileVersion = Regex.Matches(new FileInfo(fileVersionFile).Name, @"(ELNEBEX-)+(?<version>[0-9\.]{3,})+")
                        .Cast<Match>().Select(verMatch => new { verMatch, ver = verMatch.Groups["version"].Value })
                        .Select(a => a.ver).FirstOrDefault();

                    // HELPER HAS THE VERSION.  WE CHECK HERE TO MAKE SURE THAT WE ARE COMPARING WITH THE CACHED UPDATES vs THIS PC VERSION
                    if (!release_VER_number.Contains(fileVersion))
                    {
                        // A non-zero handle means a notice is already open, so no second one is
                        // made. A new notice is only opened during the trigger minute, and its
                        // handle is kept for the close call below.
                        if (NoticeHandle != IntPtr.Zero) { }  // DO ABSOLUTELY NOTHING
                        else if (dateNow.Minute == atMinSec)
                        {
                            updateNoticeStarted = dateNow;
                            NoticeHandle = SoftwareUpdateNotice(new Form(), "A newer version " + fileVersion + ".0 \nis available, please restart ELNEBEX to apply", NoticeHandle, false).Result;
                        }
                    }

                    // Thirty seconds after the notice opened (or after the background update
                    // download finished, if later), the notice is closed and its handle cleared,
                    // so a later tick can show it again.
                    if (dateNow > updateNoticeStarted.AddSeconds(30))
                    {
                        SoftwareUpdateNotice(null, "", NoticeHandle, true);
                        NoticeHandle = IntPtr.Zero;  // RESET
                    }

                }
            }
            try
            {
                // The label is rewritten only when the minute changes, so most ticks skip the
                // formatting; any exception from the update is swallowed.
                if (lastUpdatedTimeClock.Minute != dateNow.Minute)
                {
                    lastUpdatedTimeClock = dateNow;
                    this.lblCurrentTime.Text = dateNow.ToString("dddd, MMMM d, yyyy \nh:mm tt");
                }
            }
            catch
            {

            }


            //MESSAGE BOXES OR OTHER FORMS TO CLOSE BEFORE OTHERS
            appCloseDialog();
            appShowOrHideMoreStartUpControls(false);

            // On each tick during minute 1 of the hour, the balance is reloaded. The first row's
            // RunningBalance becomes CurrentBalance, and the row charged to "1001 - Fee Charged"
            // sets lastAccountCharge. A null or empty result sets the balance to 0 and leaves
            // lastAccountCharge unchanged.
            if (dateNow.Minute == 1)
            {
                var T = ELNEBEX.BusinessLogic.income.CustomerTransactions.last_running_balance("", Helper.carrier.Item1);
                if (T != null && T.Count > 0)
                {
                    var first = T.FirstOrDefault();
                    var dr = first != null ? first.RunningBalance : 0;

                    var charge = T.Where(a => a.ChartOfAccount == "1001 - Fee Charged").FirstOrDefault();
                    ELNEBEX.BusinessLogic.income.CustomerTransactions.lastAccountCharge = charge != null ? charge.Amount : 0;
                    ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance = dr;
                }
                else { ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance = 0; }

                var dates = ELNEBEX.BusinessLogic.time_settings.time.todaysDateFromUTC();
            }


            // The database date string is fetched only when empty; once set, later ticks reuse the
            // cached text instead of asking again.
            if (String.IsNullOrWhiteSpace(Helper._now_CST_fromDB))
            {
                Helper._now_CST_fromDB = ELNEBEX.BusinessLogic.time_settings.time.todaysDateFromUTC();
            }

            // DateTime.Parse uses the current culture and throws FormatException if the cached
            // text does not parse; .Date drops the time, so the day comparisons below work on
            // whole days.
            var rightNow = DateTime.Parse(Helper._now_CST_fromDB).Date;

            bool show30DayNotice = false;
            //  CARRIERS WITHOUT A PMT SCHEDULE
            List<string> noSchedPmt = new List<string>();
            // With a positive balance, carriers not in noSchedPmt are flagged from the 8th of the
            // month onward. They are flagged on any day when the last fee is positive but smaller
            // than the balance; for example, balance 150 and last fee 100 flags even on the 3rd.
            if (ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance > 0)
            {
                if (rightNow > new DateTime(rightNow.Year, rightNow.Month, 7) || (ELNEBEX.BusinessLogic.income.CustomerTransactions.lastAccountCharge > 0 && ELNEBEX.BusinessLogic.income.CustomerTransactions.lastAccountCharge < ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance))
                {
                    if (!noSchedPmt.Contains(Helper.carrier.Item1)) { show30DayNotice = true; }
                }
            }

            // Carriers in noSchedPmt follow the same rule but with the day threshold moved to the
            // 14th, so they are flagged from the 15th.
            if (ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance > 0)
            {
                if (rightNow > new DateTime(rightNow.Year, rightNow.Month, 14) || (ELNEBEX.BusinessLogic.income.CustomerTransactions.lastAccountCharge > 0 && ELNEBEX.BusinessLogic.income.CustomerTransactions.lastAccountCharge < ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance))
                {
                    if (noSchedPmt.Contains(Helper.carrier.Item1)) { show30DayNotice = true; }
                }
            }

            // Support sessions never see the payment notice.
            if (Helper._support_) { show30DayNotice = false; }

            if (show30DayNotice)
            {
                // The notice is suppressed while the payment block date is today or later; only a
                // block date strictly before today lets it through.
                if (Helper.carrier.Item4.Authorizations.Pmt_Block_Date.Date < DateTime.Parse(Helper._now_CST_fromDB).Date)
                {
                    ELNEBEX.UI.frmPayELNEBEX.incomingPaymentAmt = ELNEBEX.BusinessLogic.income.CustomerTransactions.CurrentBalance;

                    // COULD OPEN SEVERAL AT ONCE
                    List<IntPtr> handles = new List<IntPtr>();
                    // Reading Handle can throw for a form being torn down, so such forms are
                    // skipped rather than breaking the tick.
                    foreach (var b in Application.OpenForms.OfType<Form>())
                    { if (b.Name == "frmPayELNEBEX") { try { handles.Add(b.Handle); } catch { } } }


                    // When no payment form is open, the dialog is shown modally and the tick
                    // returns, so nothing after this point runs until the dialog closes. An
                    // already open form with that name stops a second one from being created.
                    if (handles.Count < 1)
                    {
                        ELNEBEX.UI.frmPayELNEBEX.displayPaymentNotice = true;
                        var frmPay = new UI.frmPayELNEBEX();
                        frmPay.StartPosition = FormStartPosition.CenterParent;
                        frmPay.ShowDialog();
                        return;
                    }

                    if (handles.Count > 0)
                    {
                        foreach (var h in handles)
                        {
                            // Control.FromHandle yields null for a handle not owned by a Windows
                            // Forms control in this process, and such handles are skipped.
                            Form frm_ = h == IntPtr.Zero ? null : Control.FromHandle(h) as Form;
                            if (frm_ != null)
                            {
                                frm_.BringToFront();
                                frm_.StartPosition = FormStartPosition.CenterParent;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Resizes to the form's MaximumSize or MinimumSize and pins it to the screen's top-left
        /// corner instead of changing WindowState.
        /// </summary>
        void maximizeOrMinimize(bool maxx = true)
        {
            if(maxx) { this.Size = MaximumSize; }
            else { this.Size = MinimumSize; }

            this.Location = new Point(0, 0);
        }


        /// <summary>
        /// Once a second (interval set in GreetingMessage), the fade direction flips at the bounds.
        /// Form.Opacity clamps to 0..1, so the fader's repeated 0.05 steps land exactly on 1 or 0
        /// and these equality tests can match.
        /// </summary>
        void timerNotifierFlash_Tick(object sender, EventArgs e)
        {
            if (formNotifier.Opacity == 1) { downWardsNotifier = true; }
            else if (formNotifier.Opacity == 0) { downWardsNotifier = false; }
        }

        /// <summary>
        /// Every 100 ms opacity moves by 0.05, so a full fade from 0 to 1 takes 20 steps, about 2
        /// seconds. Because direction only flips on the one-second tick, the form can rest at a
        /// bound for up to a second.
        /// </summary>
        void timerNotifierFlashFader_Tick(object sender, EventArgs e)
        {
            if(formNotifier != null)
            {
                if(formNotifier.Visible)
                {
                    if (!downWardsNotifier) { formNotifier.Opacity += 0.05; }
                    else { formNotifier.Opacity -= 0.05; }
                }
            }

            // Fifteen seconds after StartDisplayTime the notifier is hidden; both timers keep
            // ticking, but the fade step does nothing while it is hidden.
            if (DateTime.Now.Subtract(StartDisplayTime).TotalSeconds > 15)
            {
                if (formNotifier.Visible) { formNotifier.Hide(); }
            }
        }
        #endregion TIMER & TIMER NOTIFIER FORM

        #region GREETING
        void GreetingMessage(bool changeCarrier = false)
        {
            Helper.get_driver_and_truck_lists();

            // Single quotes are doubled so the carrier code can sit inside the SQL string literal.
            // The query counts and sums this carrier's loads that are not cancelled, have no BOL,
            // and are dated from nine months ago up to three days ago.
            string carrierCode = (Helper.carrier.Item1 ?? "").Replace("'", "''");
            DataTable openLoads = ELNEBEX.DataAccess.getData.get_dt(string.Format(
                "SELECT COUNT(LoadID),SUM(LoadAmount) FROM tblLoads1 WHERE LoadThisCo = '{0}' AND Cancelled IS NULL AND BOL IS NULL AND LoadDate BETWEEN '{1:yyyy-MM-dd}' AND '{2:yyyy-MM-dd}'",
                carrierCode, DateTime.Today.AddMonths(-9), DateTime.Today.AddDays(-3)));

            // The null-conditional leaves these null when a master list is missing, which the
            // fleet text below treats as no record.
            var activeDrivers = Helper.master_DriverList?.Where(a => a.isActive).ToList();
            var activeTrucks = Helper.master_TruckList?.Where(a => a.isActive).ToList();

            string safetyNotices = ELNEBEX.BusinessLogic.Safety.Safety.GET_SAFETY_NOTICES(Helper.carrier.Item1);
            string notice = "";

            // NOTIFIER FORM AT THE BOTTOM LEFT OF THE SCREEN
            formNotifier = new Form();
            formNotifier.FormBorderStyle = FormBorderStyle.None;
            formNotifier.StartPosition = FormStartPosition.Manual;
            formNotifier.ShowInTaskbar = false;
            formNotifier.TopMost = true;
            formNotifier.BackColor = Color.LightYellow;
            formNotifier.Opacity = 0;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            formNotifier.Size = new Size(600, 300);
            // The location subtracts the 300-pixel height from the working area's bottom, so the
            // form sits flush in the bottom-left corner above the taskbar.
            formNotifier.Location = new Point(workingArea.Left, workingArea.Bottom - formNotifier.Height);

            Label lblNotice = new Label();
            lblNotice.Text = notice;
            lblNotice.Font = new Font("Arial", 9f, FontStyle.Bold);
            lblNotice.ForeColor = Color.Black;
            lblNotice.TextAlign = ContentAlignment.MiddleCenter;
            lblNotice.Dock = DockStyle.Fill;
            formNotifier.Controls.Add(lblNotice);

            // The form is shown and both flash timers are wired and started only when there is
            // notice text to display.
            if (!string.IsNullOrWhiteSpace(notice))
            {
                formNotifier.Show();
                notice += "\nPlease take time to update these on the Setup or Safety pages.";
                StartDisplayTime = DateTime.Now;
                timerNotifierFlash.Interval = 1000;
                timerNotifierFlash.Tick += timerNotifierFlash_Tick;
                timerNotifierFlash.Start();
                timerNotifierFlashFader.Interval = 100;
                timerNotifierFlashFader.Tick += timerNotifierFlashFader_Tick;
                timerNotifierFlashFader.Start();
            }

            // Hours 0 to 11 give morning, 12 to 17 afternoon and 18 onward evening.
            string partOfDay = DateTime.Now.Hour < 12 ? "morning" : DateTime.Now.Hour < 18 ? "afternoon" : "evening";

            string driversText = "";
            string trucksText = "";
            if (activeDrivers != null) { driversText = $"{activeDrivers.Count} active driver{(activeDrivers.Count == 1 ? "" : "s")}"; }
            if (activeTrucks != null) { trucksText = $"{activeTrucks.Count} active truck{(activeTrucks.Count == 1 ? "" : "s")}"; }

            // For example, one driver and two trucks give " You currently have 1 active driver and
            // 2 active trucks"; with neither list the fallback sentence is used.
            string fleetText = driversText != "" && trucksText != "" ? " You currently have " + driversText + " and " + trucksText
                : driversText != "" ? " You currently have " + driversText
                : trucksText != "" ? " You currently have " + trucksText
                : "We could not find records of your Drivers and Trucks";

            // The count column decides whether there are open loads. A null sum column is then
            // read as zero.
            bool noOpenLoads = openLoads == null || openLoads.Rows.Count <= 0 || double.Parse(openLoads.Rows[0][0].ToString() ?? "0") == 0;

            // Switching carrier skips the welcome and the version remark and speaks only the load,
            // fleet and notice text.
            if (changeCarrier)
            {
                // The format string "$ #,##0.00" renders a sum of 1234.5 as "$ 1,234.50"; a DBNull
                // sum is spoken as 0.
                string podText = noOpenLoads ? ""
                    : string.Format("We notice that you have {0} loads totalling {1:$ #,##0.00}, and older than 3 days that still do not have a P O D.",
                        openLoads.Rows[0][0].ToString(), openLoads.Rows[0][1] == DBNull.Value ? 0 : double.Parse(openLoads.Rows[0][1].ToString()));

                new ELNEBEX.BusinessLogic.speech.textToSpeech(" " + podText + " " + fleetText + ". " + notice + "  -  Thank you, and have a good day.");
            }
            else
            {
                string podText = noOpenLoads ? ""
                    : string.Format("We notice that you have {0} loads totalling {1:$ #,##0.00} and older than 3 days that still do not have a P O D.",
                        openLoads.Rows[0][0].ToString(), openLoads.Rows[0][1] == DBNull.Value ? 0 : double.Parse(openLoads.Rows[0][1].ToString()));

                // The outdated-version sentence is added only when IsELNEBEX_Current is false.
                new ELNEBEX.BusinessLogic.speech.textToSpeech(
                    "Good " + partOfDay + ". Welcome to TalneVik software (ELNEBEX). At ELNEBEX, we appreciate your business. Please wait while the software system starts up.  "
                    + (ELNEBEX.DataAccess.elnebex_update.IsELNEBEX_Current ? "" : "By the way, we notice that you are not using the latest available version!")
                    + " " + podText + " " + fleetText + ". " + notice + " - " + "  -  Thank you, and have a good day.");
            }

            // The scroll list holds three fixed messages followed by one highlighted entry per
            // safety notice line.
            List<ScrollMessages> scrollMessages = new List<ScrollMessages>()
            {
                new ScrollMessages() { Message = "HAPPY NEW YEAR - 2025", Back_Color = appColors.lightNavy2, Fore_Color = appColors.lightLightGrayText },
                new ScrollMessages() { Message = "We appreciate your business!!!", Back_Color = appColors.lightNavy2, Fore_Color = appColors.lightLightGrayText },
                new ScrollMessages() { Message = fleetText, Back_Color = appColors.msg_BackColor, Fore_Color = appColors.lightLightGrayText }
            };

            // Safety notices are split on newlines with empty lines dropped, and each is trimmed
            // and prefixed with "Missing: ".
            List<string> missingItems = safetyNotices.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            for (int x = 0; x < missingItems.Count; x++)
            {
                scrollMessages.Add(new ScrollMessages() { Message = "Missing: " + missingItems[x].Trim(), Back_Color = appColors.CancelledBackColor, Fore_Color = appColors.lightNavy2 });
            }
        }
        #endregion GREETING

        #region XML & LOG BOOK MAP
        /// <summary>
        /// XmlSerializer needs T to be a public type with a parameterless constructor. The
        /// StreamWriter replaces any existing file at filePath, and the using block closes it even
        /// if serialization throws.
        /// </summary>
        public static void WriteListToXmlFile<T>(List<T> list, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, list);
            }
        }

        /// <summary>
        /// The coordinate text is inserted raw into the script as a JavaScript array literal, so
        /// each element must carry lat, lon and name fields. With no markers the map keeps its
        /// fixed starting view; otherwise it fits all markers with half-size padding. The page
        /// loads Leaflet and OpenStreetMap tiles over the network.
        /// </summary>
        public static string LogBooksLocations(string jsonArrayOfCoords)
        {
            string placeHolder = "JSON_PLACE_HOLDER_LON_LAT_TEXT";
            string html = @"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <title>GPS Coordinates Map</title>

    <link rel=""stylesheet"" href=""https://unpkg.com/leaflet@1.9.4/dist/leaflet.css""
          /> <script src=""https://unpkg.com/leaflet@1.9.4/dist/leaflet.js""
            ></script> <style>
        /* Basic styling for the map container */
        #map {
            height: 600px; /* Set a height for your map */
            width: 100%;
            border: 1px solid #ccc;
            border-radius: 8px;
            box-shadow: 0 2px 5px rgba(0,0,0,0.2);
        }
    </style>
</head>
<body>

    <div style=""padding: 20px; max-width: 900px; margin: 0 auto;"">
        <h5 style=""font-family: sans-serif; text-align: center; color: #333;"">GPS Coordinate Display</h5>
        
        <div id=""map""></div>

    </div>

    <script>
        // Define your list of GPS coordinates with Lon, Lat, and Name
        const coordinates = JSON_PLACE_HOLDER_LON_LAT_TEXT;

        // 1. Initialize the map
        const map = L.map('map').setView([32.8, -96.7], 10);

        // 2. Add OpenStreetMap tiles
        L.tileLayer('https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png', {
            attribution: '&copy; <a href=""https://www.openstreetmap.org/copyright"">OpenStreetMap</a> contributors'
        }).addTo(map);

        // Array to store all marker objects
        const markers = [];

        // 3. Loop through the coordinates and add markers with auto-opening popups
        coordinates.forEach(coord => {
            const marker = L.marker([coord.lat, coord.lon])
                .addTo(map)
                .bindPopup(`<b>${coord.name}</b>`, {
                    closeButton: true,
                    autoClose: false
                })
                .openPopup();

            markers.push(marker);
        });

        // 4. Adjust map view to fit all markers
        if (markers.length > 0) {
            const group = new L.featureGroup(markers);
            map.fitBounds(group.getBounds().pad(0.5));
        } else {
            map.setView([32.8, -96.7], 10);
        }

    </script>
</body>
</html>";
            // The placeholder appears once in the template, inside the script, so only the
            // coordinates constant is replaced.
            return html.Replace(placeHolder, jsonArrayOfCoords);
        }
        #endregion XML & LOG BOOK MAP
    }
}
