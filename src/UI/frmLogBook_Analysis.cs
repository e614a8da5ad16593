/*
 * Shows a two-week analysis of one driver's log data in a borderless, fixed-size window. The
 * caller fills the static fields (driverNumber, drLogs, locationInfo and the eld IDs) before
 * showing the form, because Load reads them. The constructor builds a custom title bar and border
 * panels. Load then passes those fields to getLogBookInfo2, which binds the analysed log tables to
 * grids and text boxes and walks the driving periods to count personal conveyance, yard moves,
 * odometer gaps and unidentified driving. It summarises these in labels and a disconnect grid.
 * getLogBookInfo follows the same steps but fetches its own data.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using static ELNEBEX.DataAccess.getData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmLogBook_Analysis : Form
    {
        /// <summary>
        /// Precomputed log data read by Load; getLogBookInfo2 dereferences its dt_after_analysis,
        /// driving_periods and Logs_after_analysis members once past its early return.
        /// getLogBookInfo overwrites this field with freshly fetched data.
        /// </summary>
        public static KeepTruckingAPI.get_logDataETC_response drLogs = null;
        public static string driverNumber = "";
        /// <summary>
        /// Lines shown one per line in richTextBox1; if null or empty, the left box stays blank and
        /// Load keeps the analysis panel hidden.
        /// </summary>
        public static List<string> locationInfo = new List<string>();
        /// <summary>
        /// When both this and eld_truckID are blank or whitespace, getLogBookInfo2 returns before
        /// filling anything, so the analysis panel is never shown.
        /// </summary>
        public static string eld_driverID = "";
        public static string eld_truckID = "";
        public frmLogBook_Analysis()
        {
            InitializeComponent();
            // Equal maximum and minimum sizes fix the normal-state window at 1459 by 798 pixels.
            this.MaximumSize = new System.Drawing.Size(1459, 798);
            this.MinimumSize = new System.Drawing.Size(1459, 798);
            this.BackColor = appColors.lightLightGray;

            // Records the window in the shared open-window list; reading this.Handle here forces
            // the native window handle to be created during construction.
            Helper.appWindowsOpen.Add(new AppWindowsOpen()
            {
                windowID = this.Handle
                ,
                windowName = this.Name
                ,
                timeOpened = DateTime.Now
            });
            this.TopMost = true;
            // Each name produces one docked strip; the name alone decides which edge it docks to,
            // its thickness and, for the top strip, the title-bar contents.
            List<string> panelNames = new List<string>()
            {
                   "panelBottomBorder"
                , "panelLeftBorder"
                , "panelRightBorder"
                , "panelTopBorder"
            };
           
            // Each strip is added to the form and brought to front, so it sits above the
            // designer-built analysis panel.
            foreach (string panelName in panelNames)
            {
                Panel newPanel = new Panel();

                newPanel.Name = panelName;
                newPanel.Visible = true;
                newPanel.BackColor = appColors.lightLightGrayText;
                // The four checks are independent ifs, but each name in the list matches exactly
                // one of them.
                if (newPanel.Name == "panelBottomBorder")
                {
                    newPanel.Height = 7;
                    newPanel.Dock = DockStyle.Bottom;
                }
                if (newPanel.Name == "panelLeftBorder")
                {
                    newPanel.Width = 7;
                    newPanel.Dock = DockStyle.Left;
                }
                if (newPanel.Name == "panelRightBorder")
                {
                    newPanel.Width = 7;
                    newPanel.Dock = DockStyle.Right;
                }
                if (newPanel.Name == "panelTopBorder")
                {
                    // The 29-pixel bar leaves room for the 26-pixel-high buttons placed at y = 1.
                    newPanel.Height = 29;
                    newPanel.Dock = DockStyle.Top;
                    newPanel.BackColor = appColors.lightNavy2;
                    newPanel.Location = new Point(0, 0);

                    // Shows the application version from Helper.version_ at the left of the title
                    // bar.
                    Label labelELNEBEXVersion = new Label();
                    labelELNEBEXVersion.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion.Location = new Point(3, 7);
                    labelELNEBEXVersion.AutoSize = true;
                    labelELNEBEXVersion.Size = new System.Drawing.Size(263, 17);
                    labelELNEBEXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Regular);
                    labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;

                    //DOUBLE CLICK PANEL TO MAXIMIZE OR NORMALIZE WINDOW
                    newPanel.DoubleClick += panelMain_DoubleClick;
                    //PANEL ORGANIZATION FOR BUTTONS (MIN/MAX AND CLOSE)
                    Button buttonClose = new Button();
                    Button buttonMax = new Button();
                    Button buttonMin = new Button();

                    // All three buttons anchor Right and Top, so they keep their distance from the
                    // right edge when the window is resized.
                    buttonClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    // This position is replaced at the end of this branch, once the docked panel
                    // has its real width.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += buttonClose_Click;

                    buttonMax.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                    buttonMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMax.Location = new Point(779, 1);
                    buttonMax.Name = "buttonMaximize";
                    buttonMax.Size = new Size(37, 26);
                    buttonMax.TabIndex = 1;
                    buttonMax.Text = "[_]";
                    buttonMax.UseVisualStyleBackColor = true;
                    buttonMax.Click += buttonMaximize_Click;

                    buttonMin.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                    buttonMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMin.Location = new Point(742, 1);
                    buttonMin.Name = "buttonMinimize";
                    buttonMin.Size = new Size(37, 26);
                    buttonMin.TabIndex = 0;
                    buttonMin.Text = "--";
                    buttonMin.UseVisualStyleBackColor = true;
                    buttonMin.Click += buttonMinimize_Click;
                    // The chained assignment sets Visible on all three buttons at once.
                    buttonClose.Visible = buttonMax.Visible = buttonMin.Visible = true;

                    newPanel.Controls.Add(buttonClose);
                    newPanel.Controls.Add(buttonMax);
                    newPanel.Controls.Add(buttonMin);
                    newPanel.Controls.Add(labelELNEBEXVersion);
                    labelELNEBEXVersion.BringToFront();
                    labelELNEBEXVersion.Visible = true;
                    // The panel is added to the form before the buttons are positioned, because a
                    // top-docked panel takes its width from the form only after it is added.
                    this.Controls.Add(newPanel);
                    newPanel.BringToFront();
                    //MOVE THE MAIN FORM BY GRABBING AND MOVING THE TOP PANEL
                    moveControl.moveOtherWithMouse(newPanel, this);

                    buttonClose.BringToFront();
                    buttonMax.BringToFront();
                    buttonMin.BringToFront();
                    // Places the buttons right to left with a 3-pixel margin. For a panel 1443
                    // wide and 37-wide buttons: close at 1443-37-3 = 1403, maximize at 1443-74-3 =
                    // 1366, minimize at 1443-111-3 = 1329.
                    buttonMin.Location = new Point(newPanel.Width - buttonClose.Width * 3 - 3, 1);
                    buttonMax.Location = new Point(newPanel.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new Point(newPanel.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    this.Controls.Add(newPanel);
                    newPanel.BringToFront();
                }
            }
            // Removing the system border leaves the custom top strip as the only caption. Its
            // buttons and double-click handler provide the window commands.
            this.FormBorderStyle = FormBorderStyle.None;
        }
        /// <summary>
        /// Double-clicking the title strip toggles between Maximized and Normal; any state other
        /// than Maximized, Minimized included, goes to Maximized.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;

            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// Handler for the custom "--" button in the title strip.
        /// </summary>
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Same toggle as the title-strip double-click, bound to the "[_]" button.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// Handler for the custom "X" title-strip button; closing runs the usual form-closing
        /// events.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the analysis for a fixed window from 14 days before today to today, then shows the
        /// panel only if both text boxes received content.
        /// </summary>
        private void frmLogBook_Analysis_Load(object sender, EventArgs e)
        {
            
            // Today at midnight, so the range runs from midnight 14 days ago to midnight today.
            DateTime dNow = DateTime.Today;
            // The dates travel as strings built with the current culture; getLogBookInfo2 parses
            // them back with DateTime.Parse under the same culture. The static fields are passed
            // as arguments, so the method works on these values, not on the fields.
            getLogBookInfo2(driverNumber, $"{dNow.AddDays(-14)}", $"{dNow.AddDays(0)}", drLogs, locationInfo, eld_driverID, eld_truckID);
            btnCloseLogAnalysis.BackColor = appColors.lightLightGray;
            // Uses the same two dates as the analysis, formatted for display by
            // format.dateFormat_to_display.
            lblLogBookTitleAndDates.Text = $"Log Book Analysis: { format.dateFormat_to_display($"{dNow.AddDays(-14)}")} to { format.dateFormat_to_display($"{dNow.AddDays(0)}")}";
            lblLogBookTitleAndDates.BackColor = appColors.lightLightGrayText;
            // Centres the title within the panel using integer division. For example, a 1419-wide
            // panel and a 300-wide label give Left = 709 - 150 = 559.
            lblLogBookTitleAndDates.Left = panelLogAnalysis.Width / 2 - lblLogBookTitleAndDates.Width / 2;
            // Both boxes are non-blank only when getLogBookInfo2 passed its early return,
            // locationInfo had lines, and the analysis table had entries.
            if (!string.IsNullOrWhiteSpace(richTextBox1.Text) && !string.IsNullOrWhiteSpace(richTextBox2.Text))
            {
                panelLogAnalysis.Visible = true;
            }

            
        }
        /// <summary>
        /// Self-contained variant of the analysis. It finds the driver's most recent truck,
        /// resolves the ELD IDs, fetches log data for the date range and builds the location
        /// summary itself, then runs the same checks. Its gap test counts mileage differences in
        /// both directions, it keeps disconnects above 0.09 miles, and it hides the disconnect grid
        /// at the end.
        /// </summary>
        private void getLogBookInfo(string driverNum, string logStartDate, string logEndDate)
        {
            DateTime endDate = DateTime.Parse(logEndDate);
            DateTime startDate = DateTime.Parse(logStartDate);
            // The panel colour is set even when the method returns early below.
            panelLogAnalysis.BackColor = appColors.lightNavy2;

            string startDateStr = startDate.ToString("yyyy-MM-dd");
            string endDateStr = endDate.ToString("yyyy-MM-dd");

            string startDt = startDate.ToString("yyyyMMdd");
            string endDt = endDate.ToString("yyyyMMdd");
            string driverID = driverNum;
            double cycleHours = 10.00;
            double cycleMiles1 = 100.00;
            string truckNumberPull = "";
            // A table with no columns has not been loaded; in that case the local table is pointed
            // at the master table, so both names refer to the same DataTable object.
            if (Helper.driversLoc.Columns.Count < 1)
            {
                Helper.driversLoc = Helper.master_Drivers;
            }
            if (Helper.trucksLoc.Columns.Count < 1)
            {
                Helper.trucksLoc = Helper.master_Trucks;
            }
            if (Helper.loadsLoc.Columns.Count < 1)
            {
                Helper.loadsLoc = Helper.master_Loads;
            }
            // Picks the driver's loads that have an assigned truck, newest LoadDate first. The
            // first row's truck is used; with no such load the truck stays an empty string.
            DataRow[] loadRow = Helper.loadsLoc.Select($"LoadDriver1 = '{driverID}' AND NOT LoadTruck = 'UNASSIGNED'", "LoadDate DESC");
            if (loadRow.Count() > 0)
            {
                truckNumberPull = loadRow[0]["LoadTruck"].ToString();
            }

            // Resolves the ELD-side driver and truck IDs; if both come back blank, nothing is
            // fetched and the text boxes stay empty.
            KeepTruckingAPI.KT_ID kt_ids = KeepTruckingAPI.getELD_ID(driverID, truckNumberPull);
            string driver_id = kt_ids.driver_id;
            string truck_id = kt_ids.truck_id;

            if (string.IsNullOrWhiteSpace(driver_id) && string.IsNullOrWhiteSpace(truck_id))
            {
                return;
            }
            DataRow[] driverRow = Helper.driversLoc.Select("DriverNumber = '" + driverID + "'");
            if (driverRow.Count() > 0)
            {
                DataRow dr = driverRow[0];
                string driverNameLast = dr["FullName"].ToString();
                string driverPhone = format.phoneFormat(dr["CellPhone"].ToString());
            }


            // Replaces the static drLogs, so later readers of that field see this fetch.
            drLogs = KeepTruckingAPI.get_logDataETC(driverID, truckNumberPull, startDateStr, endDateStr);
            
            // Feeds the fetched location, log, available-time and fault sections, plus the local
            // driver, truck and load tables, into the current location and hours summary.
            List<string> currentLocationAndHours = ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.getCurrentLocationAndHours(new ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.one_driver_location_inputs()
            {
                driverNumber_ELNEBEX = driverNum
                , truckNumber_ELNEBEX = truckNumberPull
                , drivers = drLogs.driver_location
                , vehicles = drLogs.vehicle_location
                , trucks_ELNEBEX = Helper.trucksLoc
                , driversELNEBEX = Helper.driversLoc
                , loads = Helper.loadsLoc
                , logs = drLogs.logs
                , times = drLogs.available_time
                , faults = drLogs.fault_codes
            }, "");
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Entry", typeof(string)));
            // A null result leaves richTextBox1 empty, which keeps the panel hidden when called
            // through Load.
            if (currentLocationAndHours != null)
            {
                richTextBox1.Text = string.Join("\n", currentLocationAndHours.ToArray());
                foreach (string testString in currentLocationAndHours)
                {
                    dt.Rows.Add(testString);
                }
            }

            dataGridView2.DataSource = drLogs.dt_after_analysis;
            dgvSafetyDrivingPeriodsSelected.DataSource = drLogs.driving_periods;
            dgvExtraDriverInputs.DataSource = drLogs.Logs_after_analysis.log_Dates_And_Entries;

            // One line per "Entry" value of the analysed table, in table order.
            richTextBox2.Text = string.Join("\n", drLogs.dt_after_analysis.AsEnumerable().Select(dr => dr["Entry"].ToString()).ToList().ToArray());

            int personalConveyanceCount = 0;
            int ymCount = 0;

            int disconnected = 0;

            int noData = 0;
            DataTable dtDisconnected = new DataTable();
            dtDisconnected.Columns.Add("Date", typeof(DateTime));
            dtDisconnected.Columns.Add("Notes", typeof(string));
            dtDisconnected.Columns.Add("Miles", typeof(double));
            dgvSafetyDrivingPeriodsSelected.DefaultCellStyle.BackColor = Color.White;
            // Single pass over the driving periods. It colours and counts pc and ym rows, compares
            // each row with the next for odometer gaps, and checks source "4" rows for distance
            // covered within the row.
            foreach (DataGridViewRow dr in dgvSafetyDrivingPeriodsSelected.Rows)
            {
                // The grid's placeholder new row has no data, so the type check is skipped for it.
                if (!dr.IsNewRow)
                {
                    if (dr.Cells["type"].Value.ToString() == "pc" || dr.Cells["type"].Value.ToString() == "ym")
                    {
                        if (dr.Cells["type"].Value.ToString() == "pc")
                        {
                            personalConveyanceCount++;
                            dr.DefaultCellStyle.BackColor = Color.Orange;
                        }
                        else if (dr.Cells["type"].Value.ToString() == "ym")
                        {
                            ymCount++;
                            dr.DefaultCellStyle.BackColor = Color.Yellow;
                        }
                    }
                }
                // True only when a following row exists, so the lookup of row Index + 1 stays in
                // range.
                if (dr.Index + 1 <= dgvSafetyDrivingPeriodsSelected.Rows.Count - 1)
                {
                    string currentDrStart = "0";
                    string nextDrEnd = "0";

                    // A missing column or null value leaves the default "0", which parses to zero
                    // below.
                    try
                    {
                        currentDrStart = dr.Cells["start_kilometers"].Value.ToString();
                    }
                    catch
                    {

                    }
                    try
                    {
                        if (!dgvSafetyDrivingPeriodsSelected.Rows[dr.Index + 1].IsNewRow)
                        {
                            nextDrEnd = dgvSafetyDrivingPeriodsSelected["end_kilometers", dr.Index + 1].Value.ToString();
                        }
                    }
                    catch
                    {

                    }

                    double kilometers = 0;
                    // Blank text becomes "0"; unparseable text also ends as 0 because TryParse
                    // sets the output to zero on failure.
                    double.TryParse(string.IsNullOrWhiteSpace(currentDrStart)?"0":currentDrStart, out kilometers);
                    double kilometers_2 = 0;
                    double.TryParse(string.IsNullOrWhiteSpace(nextDrEnd) ? "0" : nextDrEnd, out kilometers_2);

                    // Flags a gap when this row's start odometer and the next row's end differ by
                    // more than 1 km either way. For example, start 1000 and next end 995 give 5
                    // km. When the next end is 1 km or less, as with a missing value, the gap is
                    // recorded with 0 miles.
                    if ((kilometers - kilometers_2) < -1.00 || (kilometers - kilometers_2) > 1.00)
                    {
                        dr.DefaultCellStyle.BackColor = Color.DarkRed;
                        dr.DefaultCellStyle.ForeColor = Color.White;
                        // The start-time text is converted to the DateTime column type when the
                        // row is added.
                        dtDisconnected.Rows.Add(dr.Cells["_start_time_CST"].Value.ToString(), dr.Cells["notes"].Value.ToString(),
                            kilometers_2 > 1 ?
                            format.kilometers_To_Miles((kilometers - kilometers_2)) : 0);
                        disconnected++;
                    }

                }
                // For rows whose source is "4", any change of more than 1 km between the row's own
                // end and start odometer turns it red and adds to the unidentified count.
                if (dr != null && dr.Cells["source"] != null && dr.Cells["source"].Value != null && !string.IsNullOrWhiteSpace(dr.Cells["source"].Value.ToString()) && dr.Cells["source"].Value.ToString() == "4")
                {
                    string currentDrEnd = "0";
                    string currentDrStart = "0";

                    try
                    {
                        currentDrEnd = dr.Cells["end_kilometers"].Value.ToString();
                    }
                    catch
                    {

                    }
                    try
                    {
                        currentDrStart = dr.Cells["start_kilometers"].Value.ToString();
                    }
                    catch
                    {

                    }
                    double kilometers_0 = 0;
                    double.TryParse(string.IsNullOrWhiteSpace(currentDrEnd) ? "0" : currentDrEnd, out kilometers_0);
                    double kilometers_1 = 0;
                    double.TryParse(string.IsNullOrWhiteSpace(currentDrStart) ? "0" : currentDrStart, out kilometers_1);

                    if (kilometers_0 - kilometers_1 < -1.00 || kilometers_0 - kilometers_1 > 1.00)
                    {
                        dr.DefaultCellStyle.BackColor = Color.Red;
                        noData++;
                    }
                }
            }
            // Keeps only disconnects above 0.09 miles. The count and total shown come from this
            // filtered table, while the colouring below follows the unfiltered disconnected
            // counter, so the two can differ.
            DataTable dataTableMiles = new DataView(dtDisconnected, "Miles > 0.09", "", DataViewRowState.CurrentRows).ToTable();
            double dataTableSumMiles = dataTableMiles.AsEnumerable().Select(mileRow => Convert.ToDouble(mileRow["Miles"].ToString())).ToList().Sum();

            label66.Text = $"Personal Conveyance: {personalConveyanceCount}";
            label67.Text = $"Yard Move: {ymCount}";
            label83.Text = $"Disconnects: {dataTableMiles.Rows.Count}";
            // Formats the total with grouping and one decimal, e.g. 1234.56 becomes "1,234.6".
            label84.Text = $"Disconnected Miles: {dataTableSumMiles.ToString("#,##0.0")}";
            label85.Text = $"# of Unidentified Miles: {noData}";
            label86.Text = "";
            if (personalConveyanceCount > 0)
            {
                label66.BackColor = Color.Orange;
            }
            else
            {
                label66.BackColor = Color.AliceBlue;
            }
            if (ymCount > 0)
            {
                label67.BackColor = Color.Yellow;
            }
            else
            {
                label67.BackColor = Color.AliceBlue;
            }
            if (disconnected > 0)
            {
                label83.BackColor = label84.BackColor = Color.DarkRed;
                label83.ForeColor = label84.ForeColor = Color.White;
            }
            else
            {
                label83.BackColor = label84.BackColor = Color.AliceBlue;
                label83.ForeColor = label84.ForeColor = Color.Black;
            }
            if (noData > 0)
            {
                label85.BackColor = label86.BackColor = Color.Red;
            }
            else
            {
                label85.BackColor = label86.BackColor = Color.AliceBlue;
            }
            dgvDisconnects.DataSource = dataTableMiles;
            dgvDisconnects.RowHeadersVisible = false;

            // AutoSize is turned off so the fixed 190-pixel width on the next line takes effect.
            label66.AutoSize = label67.AutoSize = label83.AutoSize = label84.AutoSize = label85.AutoSize = label51.AutoSize = false;
            label85.Width = label51.Width = label84.Width = label83.Width = label66.Width = label67.Width = 190;

            // Right-aligns the three labels with richTextBox1's right edge: 18 + 402 - 190 = 230.
            label84.Left = label85.Left = label86.Left = richTextBox1.Left + richTextBox1.Width - label84.Width;
            // Counts analysis entries that are neither daily mileage lines nor driver email lines
            // as log book issues.
            DataTable dtIssues = new DataView((DataTable)dataGridView2.DataSource, @"NOT Entry LIKE '% miles driven today%' AND NOT Entry LIKE '%Driver Email:%'",
                    "", DataViewRowState.CurrentRows).ToTable();
            label51.Text = $"Log book issues:  {dtIssues.Rows.Count}";
            label51.BackColor = Color.AliceBlue;
            label51.Left = richTextBox2.Left;

            dgvDisconnects.Visible = dgvSafetyDrivingPeriodsSelected.Visible = dataGridView2.Visible = false;
            richTextBox2.BackColor = appColors.lightLightGray;
        }
        /// <summary>
        /// Runs the analysis from data prepared by the caller. drLogs, locationInfo and the ELD IDs
        /// come in as parameters and are not fetched. It adds From, To, Duration and a computed
        /// penalty to each disconnect, counts only gaps where the current start exceeds the next
        /// end, and keeps disconnects above 0.9 miles.
        /// </summary>
        private void getLogBookInfo2(string driverNum, string logStartDate, string logEndDate, KeepTruckingAPI.get_logDataETC_response drLogs, List<string> locationInfo, string eld_driverID, string eld_truckID)
        {
            DateTime endDate = DateTime.Parse(logEndDate);
            DateTime startDate = DateTime.Parse(logStartDate);
            panelLogAnalysis.BackColor = appColors.lightNavy2;

            string startDateStr = startDate.ToString("yyyy-MM-dd");
            string endDateStr = endDate.ToString("yyyy-MM-dd");

            string startDt = startDate.ToString("yyyyMMdd");
            string endDt = endDate.ToString("yyyyMMdd");
            string driverID = driverNum;
            string truckNumberPull = "";
            // Reloads the local drivers table from the data layer when it is empty or has no row
            // for the current carrier (Helper.carrier.Item1); the trucks and loads tables below
            // follow the same rule.
            if (Helper.driversLoc.Columns.Count < 1 || (Helper.driversLoc.Select("MC_Number = '" + Helper.carrier.Item1 + "'")).Count() < 1)
            {
                Helper.driversLoc = new getDataInputs("Drivers").OutPutTable;
            }
            if (Helper.trucksLoc.Columns.Count < 1 || (Helper.trucksLoc.Select("TrMC = '" + Helper.carrier.Item1 + "'")).Count() < 1)
            {
                Helper.trucksLoc = new getDataInputs("Trucks").OutPutTable;
            }
            if (Helper.loadsLoc.Columns.Count < 1 || (Helper.loadsLoc.Select("LoadThisCo = '" + Helper.carrier.Item1 + "'")).Count() < 1)
            {
                Helper.loadsLoc = new getDataInputs("Loads").OutPutTable; 
            }
                
            DataRow[] loadRow = Helper.loadsLoc.Select($"LoadDriver1 = '{driverID}' AND NOT LoadTruck = 'UNASSIGNED'", "LoadDate DESC");
            if (loadRow.Count() > 0)
            {
                truckNumberPull = loadRow[0]["LoadTruck"].ToString();
            }

            // Checks the IDs passed in rather than resolving them. Returning here leaves both text
            // boxes empty, so Load keeps the panel hidden.
            if (string.IsNullOrWhiteSpace(eld_driverID) && string.IsNullOrWhiteSpace(eld_truckID))
            {
                return;
            }
            DataRow[] driverRow = Helper.driversLoc.Select("DriverNumber = '" + driverID + "'");
            if (driverRow.Count() > 0)
            {
                DataRow dr = driverRow[0];
                string driverNameLast = dr["FullName"].ToString();
                string driverPhone = format.phoneFormat(dr["CellPhone"].ToString());
            }

            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Entry", typeof(string)));
            // A null list leaves richTextBox1 blank, which alone keeps the panel hidden.
            if (locationInfo != null)
            {
                richTextBox1.Text = string.Join("\n", locationInfo.ToArray());
                foreach (string testString in locationInfo)
                {
                    dt.Rows.Add(testString);
                }
            }

            // The bindings dereference drLogs and its members, so the caller must have set them
            // before the form loads.
            dataGridView2.DataSource = drLogs.dt_after_analysis;
            dgvSafetyDrivingPeriodsSelected.DataSource = drLogs.driving_periods;
            dgvExtraDriverInputs.DataSource = drLogs.Logs_after_analysis.log_Dates_And_Entries;

            richTextBox2.Text = string.Join("\n", drLogs.dt_after_analysis.AsEnumerable().Select(dr => dr["Entry"].ToString()).ToList().ToArray());

            int personalConveyanceCount = 0;
            int ymCount = 0;

            int disconnected = 0;

            int noData = 0;
            DataTable dtDisconnected = new DataTable();
            dtDisconnected.Columns.Add("Date", typeof(DateTime));
            dtDisconnected.Columns.Add("Notes", typeof(string));
            dtDisconnected.Columns.Add("Miles", typeof(double));
            dtDisconnected.Columns.Add("From", typeof(string));
            dtDisconnected.Columns.Add("To", typeof(string));
            dtDisconnected.Columns.Add("Duration", typeof(string));
            // Computed column worth half of Miles when Miles exceeds 1, otherwise 0. For example,
            // 3.0 miles gives 1.5, later shown in the current culture's currency format.
            dtDisconnected.Columns.Add("MilesPenalty", typeof(double), "IIF(Miles > 1,Miles * 0.5, 0)");
            dgvSafetyDrivingPeriodsSelected.DefaultCellStyle.BackColor = Color.White;
            foreach (DataGridViewRow dr in dgvSafetyDrivingPeriodsSelected.Rows)
            {
                if (!dr.IsNewRow)
                {
                    if (dr.Cells["type"].Value.ToString() == "pc" || dr.Cells["type"].Value.ToString() == "ym")
                    {
                        if (dr.Cells["type"].Value.ToString() == "pc")
                        {
                            personalConveyanceCount++;
                            dr.DefaultCellStyle.BackColor = Color.Orange;
                        }
                        else if (dr.Cells["type"].Value.ToString() == "ym")
                        {
                            ymCount++;
                            dr.DefaultCellStyle.BackColor = Color.Yellow;
                        }
                    }
                }
                // A following row exists; the whole comparison is wrapped so that any error for
                // this pair skips the row instead of stopping the loop.
                if (dr.Index + 1 <= dgvSafetyDrivingPeriodsSelected.Rows.Count - 1)
                {
                    try
                    {
                        string currentDrStart = "0";
                        string nextDrEnd = "0";
                        string nextDrOrigin = "";
                        string currentDrDestination = "";
                        string currentDrTime = "";
                        string nextDrTime = "";

                        try
                        {
                            currentDrStart = dr.Cells["start_kilometers"].Value.ToString();
                            // The current row's origin and start time become the "To" side of a
                            // disconnect, and the next row's destination and end time become the
                            // "From" side.
                            currentDrDestination = dr.Cells["origin"].Value.ToString();
                            currentDrTime = dr.Cells["_start_time_CST"].Value.ToString();
                        }
                        catch
                        {

                        }
                        try
                        {
                            if (!dgvSafetyDrivingPeriodsSelected.Rows[dr.Index + 1].IsNewRow)
                            {
                                nextDrEnd = dgvSafetyDrivingPeriodsSelected["end_kilometers", dr.Index + 1].Value.ToString();
                                nextDrOrigin = dgvSafetyDrivingPeriodsSelected["destination", dr.Index + 1].Value.ToString();
                                nextDrTime = dgvSafetyDrivingPeriodsSelected["_end_time_CST", dr.Index + 1].Value.ToString();
                            }
                        }
                        catch
                        {

                        }

                        double kilometers = 0;
                        double.TryParse(string.IsNullOrWhiteSpace(currentDrStart) ? "0" : currentDrStart, out kilometers);
                        double kilometers_2 = 0;
                        double.TryParse(string.IsNullOrWhiteSpace(nextDrEnd) ? "0" : nextDrEnd, out kilometers_2);

                        // Only forward gaps count here: start 1000 against next end 995 records 5
                        // km, while start 995 against next end 1000 is ignored.
                        if (kilometers > kilometers_2)
                        {
                            if ((kilometers - kilometers_2) > 1.00)
                            {
                                dr.DefaultCellStyle.BackColor = Color.DarkRed;
                                dr.DefaultCellStyle.ForeColor = Color.White;
                                // Duration is computed from the next row's end time and this row's
                                // start time; a null result is stored as an empty string.
                                string durationDiff = BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_duration_from_seconds(nextDrTime, currentDrTime);
                                dtDisconnected.Rows.Add(dr.Cells["_start_time_CST"].Value.ToString(), dr.Cells["notes"].Value.ToString(),
                                    kilometers_2 > 1 ?
                                    format.kilometers_To_Miles((kilometers - kilometers_2)) : 0, nextDrOrigin + " on " + nextDrTime,
                                currentDrDestination + " on " + currentDrTime, durationDiff ?? ""
                                    );
                                disconnected++;
                            }
                        }
                    }
                    catch
                    {

                    }
                        
                }
                // Same source "4" check as in getLogBookInfo: a change of more than 1 km within
                // the row adds to the unidentified count.
                if (dr != null && dr.Cells["source"] != null && dr.Cells["source"].Value != null && !string.IsNullOrWhiteSpace(dr.Cells["source"].Value.ToString()) && dr.Cells["source"].Value.ToString() == "4")
                {
                    string currentDrEnd = "0";
                    string currentDrStart = "0";

                    try
                    {
                        currentDrEnd = dr.Cells["end_kilometers"].Value.ToString();
                    }
                    catch
                    {

                    }
                    try
                    {
                        currentDrStart = dr.Cells["start_kilometers"].Value.ToString();
                    }
                    catch
                    {

                    }
                    double kilometers_0 = 0;
                    double.TryParse(string.IsNullOrWhiteSpace(currentDrEnd) ? "0" : currentDrEnd, out kilometers_0);
                    double kilometers_1 = 0;
                    double.TryParse(string.IsNullOrWhiteSpace(currentDrStart) ? "0" : currentDrStart, out kilometers_1);

                    if (kilometers_0 - kilometers_1 < -1.00 || kilometers_0 - kilometers_1 > 1.00)
                    {
                        dr.DefaultCellStyle.BackColor = Color.Red;
                        noData++;
                    }
                }
            }
            // Threshold is 0.9 miles here, against 0.09 in getLogBookInfo; rows at or below it
            // leave the grid, the count and the total.
            DataTable dataTableMiles = new DataView(dtDisconnected, "Miles > 0.9", "", DataViewRowState.CurrentRows).ToTable();
            double dataTableSumMiles = dataTableMiles.AsEnumerable().Select(mileRow => Convert.ToDouble(mileRow["Miles"].ToString())).ToList().Sum();

            label66.Text = $"Personal Conveyance: {personalConveyanceCount}";
            label67.Text = $"Yard Move: {ymCount}";
            label83.Text = $"Disconnects: {dataTableMiles.Rows.Count}";
            label84.Text = $"Disconnected Miles: {dataTableSumMiles.ToString("#,##0.0")}";
            label85.Text = $"# of Unidentified Miles: {noData}";
            label86.Text = "";
            if (personalConveyanceCount > 0)
            {
                label66.BackColor = Color.Orange;
            }
            else
            {
                label66.BackColor = Color.AliceBlue;
            }
            if (ymCount > 0)
            {
                label67.BackColor = Color.Yellow;
            }
            else
            {
                label67.BackColor = Color.AliceBlue;
            }
            if (disconnected > 0)
            {
                label83.BackColor = label84.BackColor = Color.DarkRed;
                label83.ForeColor = label84.ForeColor = Color.White;
            }
            else
            {
                label83.BackColor = label84.BackColor = Color.AliceBlue;
                label83.ForeColor = label84.ForeColor = Color.Black;
            }
            if (noData > 0)
            {
                label85.BackColor = label86.BackColor = Color.Red;
            }
            else
            {
                label85.BackColor = label86.BackColor = Color.AliceBlue;
            }
            dgvDisconnects.DataSource = dataTableMiles;

            // Fixed widths are set only for columns the bound table actually contains.
            if (dgvDisconnects.Columns.Contains("Miles"))
            {
                try
                {
                    dgvDisconnects.Columns["Miles"].Width = 85;
                }
                catch
                {

                }
            }
            if (dgvDisconnects.Columns.Contains("MilesPenalty"))
            {
                dgvDisconnects.Columns["MilesPenalty"].Width = dgvDisconnects.Columns["Date"].Width = 85;
            }
            if (dgvDisconnects.Columns.Contains("Duration"))
            {
                dgvDisconnects.Columns["Duration"].Width = 85;
            }

            dgvDisconnects.RowHeadersVisible = false;
            // In Fill mode the columns share the grid width in proportion to the FillWeight values
            // set below.
            dgvDisconnects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDisconnects.AllowUserToAddRows = false;
            dgvDisconnects.BackgroundColor = appColors.lightNavy2;
            // These three lists are matched by position: column name, header text and fill weight
            // must stay in the same order and have the same length.
            var columnTitles = "Date,Notes,Miles,MilesPenalty,From,To,Duration".Split(',').ToList();
            var columnTitlesDisplay = "Date,Notes,Miles Disconnected,Disconnect Penalty/Fine,Location & Time Disconnected From,Location & Time Disconnected To,Hours Disconnected".Split(',').ToList();
            var columnWeights = new List<int> { 70, 70, 25, 25, 100, 100, 25 };
            dgvDisconnects.EnableHeadersVisualStyles = false;
            for (int i = 0; i < columnTitles.Count; i++)
            {
                if (dgvDisconnects.Columns.Contains(columnTitles[i])) { dgvDisconnects.Columns[columnTitles[i]].HeaderText = columnTitlesDisplay[i]; }
                if (dgvDisconnects.Columns.Contains(columnTitles[i])) { dgvDisconnects.Columns[columnTitles[i]].FillWeight = columnWeights[i]; }
            }
            dgvDisconnects.GridColor = Color.SteelBlue;
            dgvDisconnects.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name, 9.0F, FontStyle.Bold);
            dgvDisconnects.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            // Fixed height for the disconnect grid.
            dgvDisconnects.Height = 146;

            if (dgvDisconnects.Columns.Contains("Date"))
            {
                // Date and Notes stay in the data but are hidden; the check on Date assumes Notes
                // is present alongside it.
                dgvDisconnects.Columns["Date"].Visible = dgvDisconnects.Columns["Notes"].Visible = false;
            }

            if (dgvDisconnects.Columns.Contains("Miles"))
            {
                dgvDisconnects.Columns["Miles"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            if (dgvDisconnects.Columns.Contains("MilesPenalty"))
            {
                dgvDisconnects.Columns["MilesPenalty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            if (dgvDisconnects.Columns.Contains("MilesPenalty"))
            {
                // "C2" shows the penalty as currency with two decimals in the current culture.
                dgvDisconnects.Columns["MilesPenalty"].DefaultCellStyle.Format = "C2";
            }

            // Clears the default selection so no disconnect row appears highlighted when the grid
            // first shows.
            dgvDisconnects.ClearSelection();
           
            label66.AutoSize = label67.AutoSize = label83.AutoSize = label84.AutoSize = label85.AutoSize = label51.AutoSize = false;
            label85.Width = label51.Width = label84.Width = label83.Width = label66.Width = label67.Width = 190;

            // Aligns the right-hand labels with richTextBox1's right edge: 18 + 402 - 190 = 230.
            label84.Left = label85.Left = label86.Left = richTextBox1.Left + richTextBox1.Width - label84.Width;
            DataTable dtIssues = new DataView((DataTable)dataGridView2.DataSource, @"NOT Entry LIKE '% miles driven today%' AND NOT Entry LIKE '%Driver Email:%'",
                    "", DataViewRowState.CurrentRows).ToTable();
            // Only the two source grids are hidden; unlike getLogBookInfo, the disconnect grid
            // stays visible.
            dataGridView2.Visible = dgvSafetyDrivingPeriodsSelected.Visible = false;
            label51.Text = $"Log book issues:  {dtIssues.Rows.Count}";
            label51.BackColor = Color.AliceBlue;
            label51.Left = richTextBox2.Left;

            richTextBox2.BackColor = appColors.lightLightGray;
        }
        /// <summary>
        /// The Close button on the analysis panel closes the whole form, like the title-bar "X".
        /// </summary>
        private void btnCloseLogAnalysis_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
