/*
 * Builds an admin dashboard window with its own title bar and a nine-day activity summary for one
 * carrier. The constructor swaps the system border for four docked panels; the top panel carries
 * the version label and the minimize, maximize and close buttons. Load sizes the window to the
 * primary screen and, for admin users, runs getReports through btnManagementReportsView_Click.
 * getReports sends one UNION query over loads, documents, expenses, maintenance, payment and staff
 * tables and shows the flat result in dgvManagementReports. It then pivots that result into
 * dataGridView13, with one row per activity and an amount and a count column per day, reading
 * Helper.carrier and Helper.user_Level as shared state.
 */
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmDashBoard : Form
    {
        /// <summary>
        /// Draws a custom frame: four border panels are docked around the client area, and because
        /// FormBorderStyle is set to None at the end, they replace the system caption and edges.
        /// </summary>
        public frmDashBoard()
        {
            // Must run first so the designer's panel and grids exist; each border panel added
            // below is brought to the front over them.
            InitializeComponent();

            // Each name selects the size, dock side and color in the string checks below, so a
            // name that matches none of them leaves that panel undocked at its default size.
            List<string> panels = new List<string>();
            panels.Add("panelBottomBorder");
            panels.Add("panelLeftBorder");
            panels.Add("panelRightBorder");
            panels.Add("panelTopBorder");
            foreach (var mypanel in panels)
            {
                Panel panelBorder = new Panel();
                panelBorder.Name = mypanel;
                panelBorder.Visible = true;
                // Bottom, left and right edges share this color; the top bar overrides it with
                // lightNavy2.
                panelBorder.BackColor = appColors.lightLightGrayText;
                if (panelBorder.Name == "panelBottomBorder")
                {
                    // A docked edge keeps only one dimension, so top and bottom set Height and
                    // left and right set Width.
                    panelBorder.Height = 7;
                    panelBorder.Dock = DockStyle.Bottom;
                }
                if (panelBorder.Name == "panelLeftBorder")
                {
                    panelBorder.Width = 7;
                    panelBorder.Dock = DockStyle.Left;
                }
                if (panelBorder.Name == "panelRightBorder")
                {
                    panelBorder.Width = 7;
                    panelBorder.Dock = DockStyle.Right;
                }
                if (panelBorder.Name == "panelTopBorder")
                {
                    // 29 pixels tall, enough for the 26-pixel-high buttons placed at y=1.
                    panelBorder.Height = 29;
                    panelBorder.Dock = DockStyle.Top;
                    panelBorder.BackColor = appColors.lightNavy2;
                    panelBorder.Location = new Point(0, 0);

                    Label labelELNEBEXVersion2 = new Label();
                    labelELNEBEXVersion2.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion2.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion2.Location = new Point(3, 7);
                    labelELNEBEXVersion2.AutoSize = true;
                    labelELNEBEXVersion2.Size = new Size(263, 17);
                    labelELNEBEXVersion2.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
                    labelELNEBEXVersion2.ForeColor = appColors.lightLightGrayText;
                    // Double-clicking the bar toggles between maximized and normal, as a standard
                    // caption would.
                    panelBorder.DoubleClick += new EventHandler(panelMain_DoubleClick);
                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();
                    //
                    // buttonClose
                    //
                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = Color.Red;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    // This starting x is replaced further down, once the panel is docked and its
                    // real width is known.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new EventHandler(buttonClose_Click);
                    //
                    // buttonMaximize
                    //
                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMaximize.Location = new Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new EventHandler(buttonMaximize_Click);
                    //
                    // buttonMinimize
                    //
                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new EventHandler(buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    // panel_Top
                    panelBorder.Controls.Add(buttonClose);
                    panelBorder.Controls.Add(buttonMaximize);
                    panelBorder.Controls.Add(buttonMinimize);

                    panelBorder.Controls.Add(labelELNEBEXVersion2);
                    // Keeps the label above any overlapping child in the bar's z-order.
                    labelELNEBEXVersion2.BringToFront();
                    labelELNEBEXVersion2.Visible = true;



                    // The button positions computed below read panelBorder.Width, so they come
                    // after the panel is added to the form and docked.
                    this.Controls.Add(panelBorder);
                    panelBorder.BringToFront();
                    // Hooks the bar to the form through moveControl.moveOtherWithMouse; with the
                    // system caption removed, this bar is the only title area the window has.
                    moveControl.moveOtherWithMouse(panelBorder, this);
                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // The buttons sit side by side with a 3-pixel right margin. For a 1000-pixel
                    // bar, minimize lands at 1000-111-3=886, maximize at 923 and close at 960.
                    // Their Top|Right anchor keeps that spacing when the window resizes.
                    buttonMinimize.Location = new Point(panelBorder.Width - buttonClose.Width * 3 - 3, 1);
                    buttonMaximize.Location = new Point(panelBorder.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new Point(panelBorder.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    // The thin edges need only docking and z-order, no child controls.
                    this.Controls.Add(panelBorder);
                    panelBorder.BringToFront();
                }
            }

            // Set last; removing the system border makes the panels above the only visible frame
            // and caption.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Declared in this file; InitializeComponent in the designer part creates, sizes and
        /// places them.
        /// </summary>
        private Panel panelManagementReports;
        private DataGridView dgvManagementReports;
        /// <summary>
        /// Toggles between maximized and normal; from any other state, minimized included, it
        /// maximizes.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Same toggle as the title-bar double-click, so both controls behave identically.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs the admin report before sizing the window, then sets width and position from the
        /// primary screen's working area.
        /// </summary>
        private void frmDashBoard_Load(object sender, EventArgs e)
        {
            // Only the last of these three assignments takes effect; the grid background below
            // copies the resulting color.
            this.BackColor = appColors.lightNavy2;
            this.BackColor = Color.LightSlateGray;
            this.BackColor = appColors.inputs_BackColor2;
            // Called with null sender and args, which the handler does not use; it loads the
            // report only for admin users.
            btnManagementReportsView_Click(null, null);
            // Reads panelManagementReports.Top after getReports may have moved it to y=70, so the
            // panel ends 10 pixels above the form's bottom edge; for example, a Height of 686 and
            // a Top of 70 give 606.
            panelManagementReports.Height = this.Height - panelManagementReports.Top - 10;

            // Leaves 25 pixels on each side: the width is the working area less 50 and Left is 25.
            // Top then centers the current height vertically. The panel is anchored on all four
            // sides, so it follows the new width.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 50;
            this.Left = 25;
            this.Top = ((Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

            dataGridView13.BackgroundColor = this.BackColor;
            dgvManagementReports.Visible = false;

            // Caps the window at 1920×1080, even when maximized on a larger screen.
            this.MaximumSize = new Size(1920, 1080);

            // Only for this DOT number; the double-click download handler repeats the same check.
            if (Helper.carrier.dot_number == "010104")
            {
                // Lists tblMoveDocs rows filtered on docName against '%.pdf', newest MoveDocsID
                // first, capped at 1000; SELECT * keeps the docName column that the download
                // handler reads.
                dataGridViewFilesGet.DataSource = getData.get_dt("SELECT * FROM tblMoveDocs WHERE NOT(docName) LIKE '%.pdf' ORDER BY MoveDocsID DESC LIMIT 1000");
                dataGridViewFilesGet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dataGridViewFilesGet.BringToFront();
            }
        }

        /// <summary>
        /// Every subquery below returns the same four columns (Activity, Date, Amount, Count),
        /// which lets them be joined by UNION. The combined table feeds dgvManagementReports and is
        /// then reshaped into dtPivot2 for dataGridView13.
        /// </summary>
        private void getReports()
        {
            // The MC value is spliced into every query as a quoted literal, so it is escaped
            // first; a null MC becomes an empty string and matches only rows whose MC column is
            // empty.
            var thisMC = MySql.Data.MySqlClient.MySqlHelper.EscapeString(Helper.carrier.MC ?? "");

            List<string> lastWeek = new List<string>();
            // Nine days starting six days back, from today-6 through today+2, each quoted as
            // 'yyyy-MM-dd' for an SQL IN list.
            var date = DateTime.Now.AddDays(-6);
            for (var i = 0; i < 9; i++)
            {
                lastWeek.Add("'" + date.AddDays(i).ToString("yyyy-MM-dd") + "'");
            }
            // startD is the IN list for every query and, split on commas, the source of the
            // pivot's date column names, so both cover the same nine days.
            var startD = String.Join(",", lastWeek.ToArray());
            // Each query is written for today and yesterday. The Replace calls below swap that
            // exact CURDATE text for the nine-day list, so any change to the spacing or wording of
            // that IN expression leaves the query on two days.
            var queryLoadHistory = "SELECT 'Pick Ups' AS Activity," +
                "LoadDate AS Date," +
                "SUM(LoadAmount) AS Amount," +
                "COUNT(LoadAmount) AS Count " +
                "FROM tblLoads1 " +
                "WHERE LoadDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "'" +
                " GROUP BY LoadDate";

            var queryLoadHistoryLastWeek1 = "SELECT 'Deliveries' AS Activity,LoadLastStopDate AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE LoadLastStopDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadLastStopDate";
            var queryLoadHistoryLastWeek2 = "SELECT 'Invoiced' AS Activity,LoadInvoiceDate AS Date,SUM(LoadInvoiceAmount) AS Amount,COUNT(LoadInvoiceAmount) AS Count FROM tblLoads1 WHERE LoadInvoiceDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadInvoiceDate";
            var queryLoadHistoryLastWeek3 = "SELECT 'Factored' AS Activity,LoadFactoredDate AS Date,SUM(LoadFactoredAmount) AS Amount,COUNT(LoadFactoredAmount) AS Count FROM tblLoads1 WHERE LoadFactoredDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadFactoredDate";
            // Document rows carry no money value, so Amount is NULL; in the pivot a NULL amount
            // fails to parse and is stored as 0.
            var queryLoadHistoryLastWeek4 = "SELECT 'Confirmations' AS Activity,DATE(Doc_Date) AS Date,NULL AS Amount,COUNT(Doc_Date) AS Count FROM tblTestDocs WHERE DATE(Doc_Date) IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND Doc_MC = '" + thisMC + "' AND Doc_Title = 'Confirmation' GROUP BY DATE(Doc_Date)";
            var queryLoadHistoryLastWeek5 = "SELECT 'BOLs' AS Activity,DATE(Doc_Date) AS Date,NULL AS Amount,COUNT(Doc_Date) AS Count FROM tblTestDocs WHERE DATE(Doc_Date) IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND Doc_MC = '" + thisMC + "' AND Doc_Title = 'BOL' GROUP BY DATE(Doc_Date)";
            var queryLoadHistoryLastWeek6 = "SELECT 'Lumper' AS Activity,DATE(Doc_Date) AS Date,NULL AS Amount,COUNT(Doc_Date) AS Count FROM tblTestDocs WHERE DATE(Doc_Date) IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND Doc_MC = '" + thisMC + "' AND Doc_Title = 'Lumper' GROUP BY DATE(Doc_Date)";
            var queryLoadHistoryLastWeek7 = "SELECT 'Owner Settled' AS Activity,LoadOwnerSettleDate AS Date,SUM(LoadInvoiceAmount) AS Amount,COUNT(LoadInvoiceAmount) AS Count FROM tblLoads1 WHERE LoadOwnerSettleDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadOwnerSettleDate";
            var queryLoadHistoryLastWeek8 = "SELECT 'Driver1 Settled' AS Activity,LoadDriver1SettleDate AS Date,SUM(LoadFactoredAmount) AS Amount,COUNT(LoadFactoredAmount) AS Count FROM tblLoads1 WHERE LoadDriver1SettleDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadDriver1SettleDate";
            var queryLoadHistoryLastWeek9 = "SELECT 'Driver2 Settled' AS Activity,LoadDriver2SettleDate AS Date,SUM(LoadFactoredAmount) AS Amount,COUNT(LoadFactoredAmount) AS Count FROM tblLoads1 WHERE LoadDriver2SettleDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadDriver2SettleDate";
            var queryLoadHistoryLastWeek10 = "SELECT 'Dispatchers Settled' AS Activity,LoadDispatcherSettleDate AS Date,SUM(LoadFactoredAmount) AS Amount,COUNT(LoadFactoredAmount) AS Count FROM tblLoads1 WHERE LoadDispatcherSettleDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadDispatcherSettleDate";
            var queryLoadHistoryLastWeek11 = "SELECT 'Loads Submitted' AS Activity,DATE(loadSubmissionTimes) AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE DATE(loadSubmissionTimes) IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY DATE(loadSubmissionTimes)";
            var queryLoadHistoryLastWeek12 = "SELECT 'Factoring Receipts' AS Activity,LoadFactoredAmountReceiptDate AS Date,SUM(LoadFactoredAmountReceipt) AS Amount,COUNT(LoadFactoredAmountReceipt) AS Count FROM tblLoads1 WHERE LoadFactoredAmountReceiptDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadFactoredAmountReceiptDate";
            var queryLoadHistoryLastWeek13 = "SELECT 'Broker Payments' AS Activity,LoadBrokerAmountReceiptDate AS Date,SUM(LoadBrokerAmountReceipt) AS Amount,COUNT(LoadBrokerAmountReceipt) AS Count FROM tblLoads1 WHERE LoadBrokerAmountReceiptDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadBrokerAmountReceiptDate";
            var queryLoadHistoryLastWeek14 = "SELECT 'Reserves Paid' AS Activity,LoadReserveAmountReceiptDate AS Date,SUM(LoadReserveAmountReceipt) AS Amount,COUNT(LoadReserveAmountReceipt) AS Count FROM tblLoads1 WHERE LoadReserveAmountReceiptDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadReserveAmountReceiptDate";
            var queryLoadHistoryLastWeek15 = "SELECT 'Fuel Card Charges' AS Activity,Date AS Date,SUM(OtherExp3) AS Amount,COUNT(OtherExp3) AS Count FROM tblExpensesMain WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' GROUP BY Date";
            var queryLoadHistoryLastWeek16 = "SELECT 'Maintenance Activities' AS Activity,Date AS Date,SUM(Amount_Paid) AS Amount,COUNT(Amount_Paid) AS Count FROM tblTruckMaintenance WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' GROUP BY Date";
            var queryLoadHistoryLastWeek25 = "SELECT 'Maintenance Receipts Entered' AS Activity,DATE(submissionDate) AS Date,SUM(Amount_Paid) AS Amount,COUNT(Amount_Paid) AS Count FROM tblTruckMaintenance WHERE DATE(submissionDate) IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' GROUP BY DATE(submissionDate)";
            var queryLoadHistoryLastWeek17 = "SELECT 'Income Adjustments' AS Activity,Date AS Date,SUM(Amount) AS Amount,COUNT(Amount) AS Count FROM tblIncomeAdjustments WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' GROUP BY Date";
            // Accidents report only a count; SUM(0) keeps an Amount column so the branch still
            // lines up with the others in the UNION.
            var queryLoadHistoryLastWeek18 = "SELECT 'Accidents' AS Activity,Date AS Date,SUM(0) AS Amount,COUNT(Date) AS Count FROM tblAccidentRegister WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' GROUP BY Date";
            var queryLoadHistoryLastWeek19 = "SELECT 'Checks Written' AS Activity,Date AS Date,SUM(CheckAmount) AS Amount,COUNT(Date) AS Count FROM tblChecksWritten WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' AND PmtMethod = 'Check' GROUP BY Date";
            var queryLoadHistoryLastWeek20 = "SELECT 'ACH Payments' AS Activity,Date AS Date,SUM(CheckAmount) AS Amount,COUNT(Date) AS Count FROM tblChecksWritten WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' AND PmtMethod = 'ACH' GROUP BY Date";
            // Check and ACH rows are counted by the two queries above; this branch takes the other
            // payment methods.
            var queryLoadHistoryLastWeek21 = "SELECT 'Other Payments' AS Activity,Date AS Date,SUM(CheckAmount) AS Amount,COUNT(Date) AS Count FROM tblChecksWritten WHERE Date IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND MC_Number = '" + thisMC + "' AND NOT(PmtMethod) IN('Check','ACH') GROUP BY Date";
            // The broker, dispatcher and driver branches group by party as well as date, giving
            // one row per party per day. The ' - Broker' and ' PickUp' text in Activity is what
            // the grid coloring below looks for.
            var queryLoadHistoryLastWeek22 = "SELECT CONCAT(LoadBroker,' - Broker') AS Activity,LoadDate AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE LoadDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadBroker,LoadDate";
            // The dispatcher's first name comes from a correlated lookup limited to one row. The
            // label also carries the dispatcher number, so two staff members with the same first
            // name stay on separate rows.
            var queryLoadHistoryLastWeek23 = "SELECT CONCAT((SELECT sFirstName FROM tblStaff WHERE sStaffNumber = LoadDispatcher AND MC_Number = '" + thisMC + "' LIMIT 1),' - Dispatcher - ',LoadDispatcher) AS Activity,LoadDate AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE LoadDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadDate,LoadDispatcher";
            var queryLoadHistoryLastWeek24 = "SELECT CONCAT((SELECT FullName FROM tblDrivers WHERE DriverNumber = LoadDriver1 AND MC_Number = '" + thisMC + "' LIMIT 1),' - Driver - ',LoadDriver1,'  PickUp') AS Activity,LoadDate AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE LoadDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadDate,LoadDriver1";
            // Uses the same driver label as the pickup branch but keys on LoadLastStopDate and
            // ends in ' Delivery', so it gets no special cell color.
            var queryLoadHistoryLastWeek26 = "SELECT CONCAT((SELECT FullName FROM tblDrivers WHERE DriverNumber = LoadDriver1 AND MC_Number = '" + thisMC + "' LIMIT 1),' - Driver - ',LoadDriver1,'  Delivery') AS Activity,LoadLastStopDate AS Date,SUM(LoadAmount) AS Amount,COUNT(LoadAmount) AS Count FROM tblLoads1 WHERE LoadLastStopDate IN(CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)) AND LoadThisCo = '" + thisMC + "' GROUP BY LoadLastStopDate,LoadDriver1";
            // Replace turns each two-day filter into the nine-day IN list; the list order is the
            // order of the UNION branches.
            List<string> selectQueriesPivot = new List<string>() { queryLoadHistory.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD), queryLoadHistoryLastWeek1.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek2.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek3.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek4.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek5.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek6.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek7.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek8.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek9.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
            queryLoadHistoryLastWeek10.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek11.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek12.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek13.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek14.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek15.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek16.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek25.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek17.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek18.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek19.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek20.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek21.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                                          queryLoadHistoryLastWeek22.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                    queryLoadHistoryLastWeek23.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                                                                queryLoadHistoryLastWeek24.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD),
                                                                queryLoadHistoryLastWeek26.Replace("CURDATE(),DATE_ADD(CURDATE(), INTERVAL -1 DAY)", startD)};
            // UNION drops exact duplicate rows; each branch tags its rows with its own Activity
            // text.
            var dtPivot = getData.get_dt(String.Join(" UNION ", selectQueriesPivot.ToArray()));

            dgvManagementReports.DataSource = dtPivot;
            var dgv = dgvManagementReports;
            var widthV = 0;
            dgv.EnableHeadersVisualStyles = false;
            dgv.RowHeadersVisible = false;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI Semibold", 12, FontStyle.Bold);
            dgv.DefaultCellStyle.Font = new Font("Segoe UI Semibold", 10, FontStyle.Bold);

            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dgv.DefaultCellStyle.BackColor = Color.White;
            dgv.AllowUserToAddRows = false;
            // Columns are sized to their content before their widths are summed into widthV, which
            // then sets the grid width.
            dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (column.Name == "Amount")
                {
                    // Amounts show as currency with two decimals in the current culture; NULL
                    // amounts from document rows show empty.
                    column.DefaultCellStyle.Format = "C2";
                }
                if (column.Name == "Count")
                {
                    column.DefaultCellStyle.Format = "0";
                }
                widthV = widthV + column.Width;
            }

            dgv.Width = widthV;


            // Row banding: the color flips between white and light gray each time Activity differs
            // from the row above, so consecutive rows of one activity share a band. Row 0 is
            // skipped and keeps the default white.
            Color cFirst = Color.White;
            Color cSecond = Color.LightGray;
            Color cPrev = cFirst;
            dgv.Enabled = true;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow || row.Index == 0) continue;
                if (row.Index == 0)
                    row.DefaultCellStyle.BackColor = cPrev;
                else
                {
                    // Compares with the previous row's Activity by index; for example, Pick Ups,
                    // Pick Ups, Deliveries gives white, white, gray.
                    if (row.Cells["Activity"].Value.ToString() != dgv["Activity", row.Index - 1].Value.ToString())
                    {
                        if (cPrev == cFirst)
                        {
                            cPrev = cSecond;
                        }
                        else
                        {
                            cPrev = cFirst;
                        }
                    }
                    row.DefaultCellStyle.BackColor = cPrev;
                    // Broker rows and driver-pickup rows get a colored Activity cell on top of the
                    // band color.
                    if (row.Cells["Activity"].Value.ToString().Contains(" - Broker"))
                    {
                        row.Cells["Activity"].Style.BackColor = Color.LightGreen;
                    }
                    else if (row.Cells["Activity"].Value.ToString().Contains(" PickUp"))
                    {
                        row.Cells["Activity"].Style.BackColor = Color.AliceBlue;
                    }
                }
            }
            dgv.Enabled = true;
            dgv.Width = widthV;
            dgv.ScrollBars = ScrollBars.Vertical;
            dgv.ShowEditingIcon = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ClearSelection();


            //this is a pivot code

            DataTable dt = dtPivot;

            // Distinct Activity values in order of first appearance; each becomes one row of the
            // pivot.
            List<string> activityNames = dt.AsEnumerable().Select(dr => dr["Activity"].ToString()).GroupBy(g => g).Select(g => g.Key).ToList();

            //create a new datatable to store the counts.
            DataTable dtPivot2 = new DataTable();

            //Add the activity column to the pivot table.
            dtPivot2.Columns.Add("Activity", typeof(string));
            //Add an amount and a count column for each day
            foreach (var st in startD.Split(','))
            {
                // For each day this adds a money column named by the date and an integer column
                // named by the date plus "Count"; nine days give 18 columns after Activity.
                dtPivot2.Columns.Add(new DataColumn((st.Replace("'", ""))
                                , typeof(double)));
                dtPivot2.Columns.Add(new DataColumn((st.Replace("'", "")) + "Count"
                                , typeof(int)));
            }

            foreach (var activity in activityNames)
            {
                // Adds the row with only Activity set; the day columns stay DBNull until a
                // matching source row fills them, so days without activity show blank.
                dtPivot2.Rows.Add(activity);
                DataRow dr = dtPivot2.Rows[dtPivot2.Rows.Count - 1];
                // Single quotes are doubled for the DataTable filter syntax, so an activity text
                // such as A'B is matched as 'A''B'.
                foreach (DataRow dRow in dt.Select("Activity = '" + activity.Replace("'", "''") + "'"))//get corresponding activity values from dt into dtPivot2.
                {
                    foreach (DataColumn dtCol in dtPivot2.Columns)
                    {
                        if (dtCol.ColumnName == "Activity") continue;

                        //columnName should return the time frame, and not the count.
                        if (string.Format("{0:yyyy-MM-dd}", dRow["Date"]) == dtCol.ColumnName)
                        {
                            // A column matches when the source Date, formatted as yyyy-MM-dd,
                            // equals its name, so Count columns never match because of their
                            // suffix. The amount is parsed as a double, and a NULL or non-numeric
                            // Amount leaves total at 0.
                            if (dtCol.DataType.Name.ToLower() == "double")
                            {
                                double total = 0;
                                double.TryParse(dRow["Amount"].ToString(), out total);
                                dr[dtCol.ColumnName] = total;
                            }
                            else
                            {
                                dr[dtCol.ColumnName] = dRow["Amount"].ToString();
                            }

                            // The count goes into the paired Count column, where the string is
                            // converted to the column's int type. If two source rows share an
                            // activity and a day, the later one overwrites the earlier.
                            dr[dtCol.ColumnName + "Count"] = dRow["Count"].ToString();
                        }
                    }
                }
            }

            dataGridView13.DataSource = null;
            dataGridView13.DataSource = dtPivot2;

            dataGridView13.EnableHeadersVisualStyles = false;
            dataGridView13.RowHeadersVisible = false;
            dataGridView13.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI Semibold", 12, FontStyle.Bold);
            dataGridView13.DefaultCellStyle.Font = new Font("Segoe UI Semibold", 10, FontStyle.Bold);

            dataGridView13.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dataGridView13.DefaultCellStyle.BackColor = Color.White;
            dataGridView13.AllowUserToAddRows = false;
            dataGridView13.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // Day columns are right-aligned at width 100 and formatted as currency. Count columns
            // are drawn with gray text on a gray header, so their header text is not visible.
            foreach (DataGridViewColumn column in dataGridView13.Columns)
            {
                if(column.Name != "Activity")
                {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.Width = 100;
                    if(column.Name.Contains("Count") == false) column.DefaultCellStyle.Format = "C2";

                    if (column.Name.Contains("Count"))
                    {
                        column.HeaderCell.Style.BackColor = Color.LightGray;
                        column.HeaderCell.Style.ForeColor= Color.LightGray;
                        column.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                }
                else
                {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (column.Name.Contains("Count"))
                {
                    // Applied after the width of 100 set above, so Count columns end at 30 pixels.
                    column.Width = 30;
                }
                widthV = widthV + column.Width;
            }

            dataGridView13.Width = widthV;

            // The Activity column is gray by default; the row loop below recolors each Activity
            // cell by type.
            dataGridView13.Columns["Activity"].DefaultCellStyle.BackColor = Color.LightGray;
            dataGridView13.BringToFront();

            // Row 0 is skipped and keeps the column's gray. Other rows get green for brokers,
            // AliceBlue for driver pickups and gray otherwise.
            cPrev = Color.LightGray;
            foreach (DataGridViewRow row in dataGridView13.Rows)
            {
                if (row.IsNewRow || row.Index == 0) continue;
                if (row.Index == 0)
                    row.DefaultCellStyle.BackColor = cPrev;
                else
                {
                    
                     if (row.Cells["Activity"].Value.ToString().Contains(" - Broker"))
                    {
                        row.Cells["Activity"].Style.BackColor = Color.LightGreen;
                    }
                    else if (row.Cells["Activity"].Value.ToString().Contains(" PickUp"))
                    {
                        row.Cells["Activity"].Style.BackColor = Color.AliceBlue;
                    }
                    else
                    {
                        row.Cells["Activity"].Style.BackColor = cPrev;
                    }
                }
            }

            dataGridView13.Enabled = true;
            dataGridView13.Width = widthV;
            dataGridView13.ScrollBars = ScrollBars.Vertical;
            dataGridView13.ShowEditingIcon = false;
            dataGridView13.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView13.ClearSelection();
            // Highlights today's column. The nine columns run from today-6 to today+2, so this
            // name is present even if the clock passes midnight after the list was built.
            dataGridView13.Columns[DateTime.Today.ToString("yyyy-MM-dd")].DefaultCellStyle.BackColor = Color.Yellow;
            dataGridView13.BorderStyle = BorderStyle.None;

            // Moves the panel to (50,70); frmDashBoard_Load reads this Top when it sets the panel
            // height.
            panelManagementReports.Location = new Point(50, 70);
            panelManagementReports.BorderStyle = BorderStyle.Fixed3D;
        }


        /// <summary>
        /// Only the Admin user level loads and shows the report; for other users the panel keeps
        /// its empty grids.
        /// </summary>
        private void btnManagementReportsView_Click(object sender, EventArgs e)
        {
            if(Helper.user_Level == "Admin")
            {
                getReports();
                panelManagementReports.BringToFront();
            }
        }

        /// <summary>
        /// Sending the panel to the back hides it behind other controls without clearing its data.
        /// </summary>
        private void btnManagementReportsExit_Click(object sender, EventArgs e)
        {
            panelManagementReports.SendToBack();
        }

        /// <summary>
        /// Downloads the double-clicked row's document to a local folder, for the same carrier
        /// whose files frmDashBoard_Load put in this grid.
        /// </summary>
        private void dataGridViewFilesGet_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Helper.carrier.dot_number != "010104") return;
            DataGridView dgv = this.dataGridViewFilesGet;
            // RowIndex and ColumnIndex are -1 for header clicks, so those are ignored, as is the
            // new-row placeholder.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                string path = @"C:/ManageTrucksRight/OddDownloads/";
                // Created on first use so the download has a destination folder.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                // The file name comes from the docName column and is appended directly to the
                // folder path, so the folder string must end with a slash.
                string doc_name = dgv["docName", e.RowIndex].Value.ToString();
                // file_info pairs the server-side document name with the local destination; the
                // transfer itself is done by Files.downloadFiles against Files.file_server.
                ELNEBEX.BusinessLogic.Files.Files.downloadFiles(new ELNEBEX.BusinessLogic.Files.Files.file_info
                {
                    doc_Name = doc_name,
                    full_path_destination = path + doc_name
                }, ELNEBEX.BusinessLogic.Files.Files.file_server);
            }
        }
    }
}
