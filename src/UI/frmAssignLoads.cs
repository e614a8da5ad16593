/*
 * Shows loads in a grid and lets the user set each load's driver, truck and trailer, then writes
 * those choices to tblLoads1. The constructor loads the driver, truck and trailer master tables
 * into Helper and builds a custom title bar and border, and the Load handler queries the loads,
 * binds the grid and combo boxes and styles the grid through format_assign_display. The grid and
 * comboBox2 are bound to the same DataTable, so selecting a grid row moves comboBox2 to that load;
 * the driver, truck and trailer handlers use comboBox2's value to find the grid row to edit. Edits
 * stay in the grid until Save, which checks each row against the master tables, sends all updates
 * in one batch and reloads the unassigned list.
 */
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmAssignLoads : Form
    {
        /// <summary>
        /// Built in the Load handler because it embeds Helper.carrier.Item1; the save handler
        /// reruns it to refresh the grid, so the Load handler must have run before any save.
        /// </summary>
        string unAssigndSQL = "";
        /// <summary>
        /// Rebuilt on each click of the unsettled-loads button, with the same columns as the
        /// unassigned query so format_assign_display works on either result.
        /// </summary>
        string unSettledSQL = "";
        //  method  - frmAssignLoads
        public frmAssignLoads()
        {
            InitializeComponent();

            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;

            // The master tables are filled here, before the Load event; the Load handler binds the
            // combo boxes to them and the save handler validates grid rows against them, so both
            // depend on this running first.
            Helper.master_Drivers = new DataAccess.getData.getDataInputs("Drivers").OutPutTable;
            Helper.master_Trucks = new DataAccess.getData.getDataInputs("Trucks").OutPutTable;
            Helper.master_Trailers = new DataAccess.getData.getDataInputs("Trailers").OutPutTable;
            // Its result is not used here; the driver handler later reads Helper.master_Loads for
            // each driver's most recent truck and trailer.
            DataAccess.getData.get_loads();

            List<string> panelsToAdd = new List<string>();
            panelsToAdd.Add("panelBottomBorder");
            panelsToAdd.Add("panelLeftBorder");
            panelsToAdd.Add("panelRightBorder");
            panelsToAdd.Add("panelTopBorder");

            // Each panel is docked to one edge: the three borders are 7 pixels thick and the top
            // bar 29 pixels high, and each is brought to the front as it is added.
            foreach (string s in panelsToAdd)
            {
                Panel panelToAdd = new Panel();
                panelToAdd.Name = s;
                panelToAdd.Visible = true;
                panelToAdd.BackColor = appColors.lightLightGrayText;
                if (panelToAdd.Name == "panelBottomBorder")
                {
                    panelToAdd.Height = 7; panelToAdd.Dock = DockStyle.Bottom;
                }
                if (panelToAdd.Name == "panelLeftBorder")
                {
                    panelToAdd.Width = 7; panelToAdd.Dock = DockStyle.Left;
                }
                if (panelToAdd.Name == "panelRightBorder")
                {
                    panelToAdd.Width = 7; panelToAdd.Dock = DockStyle.Right;
                }
                if (panelToAdd.Name == "panelTopBorder")
                {
                    // Only the top bar gets the title label and the minimize, maximize and close
                    // buttons; the other panels take the else branch below.
                    panelToAdd.Height = 29; panelToAdd.Dock = DockStyle.Top;
                    panelToAdd.BackColor = appColors.lightNavy2;
                    panelToAdd.Location = new System.Drawing.Point(0, 0);

                    Label labelELNEBEXVersion2 = new Label();
                    labelELNEBEXVersion2.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion2.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_ + "  -  Assign Loads";
                    labelELNEBEXVersion2.Location = new System.Drawing.Point(3, 7);
                    labelELNEBEXVersion2.AutoSize = true;
                    labelELNEBEXVersion2.Size = new System.Drawing.Size(263, 17);
                    labelELNEBEXVersion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular);
                    labelELNEBEXVersion2.ForeColor = appColors.lightLightGrayText;
                    // Double-clicking the bar toggles between maximized and normal, the same as
                    // the maximize button.
                    panelToAdd.DoubleClick += new EventHandler(this.panelMain_DoubleClick);

                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new EventHandler(this.buttonClose_Click);

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new System.Drawing.Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new EventHandler(this.buttonMaximize_Click);

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new System.Drawing.Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new EventHandler(this.buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    panelToAdd.Controls.Add(buttonClose);
                    panelToAdd.Controls.Add(buttonMaximize);
                    panelToAdd.Controls.Add(buttonMinimize);
                    panelToAdd.Controls.Add(labelELNEBEXVersion2);
                    labelELNEBEXVersion2.BringToFront();
                    labelELNEBEXVersion2.Visible = true;

                    this.Controls.Add(panelToAdd);
                    panelToAdd.BringToFront();

                    // Both the bar and its label are passed to moveControl.moveOtherWithMouse with
                    // the form, so pressing on either of them acts on the form.
                    moveControl.moveOtherWithMouse(panelToAdd, this);
                    moveControl.moveOtherWithMouse(labelELNEBEXVersion2, this);

                    buttonClose.BringToFront(); buttonMaximize.BringToFront(); buttonMinimize.BringToFront();
                    // Buttons are repositioned from the panel's width once it is docked, right to
                    // left with a 3-pixel margin; for a 1556-pixel panel and 37-pixel buttons,
                    // minimize sits at 1442, maximize at 1479 and close at 1516.
                    buttonMinimize.Location = new System.Drawing.Point(panelToAdd.Width - buttonClose.Width * 3 - 3, 1);
                    buttonMaximize.Location = new System.Drawing.Point(panelToAdd.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new System.Drawing.Point(panelToAdd.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    this.Controls.Add(panelToAdd);
                    panelToAdd.BringToFront();
                }
            }

            // The system frame is removed only after the custom panels exist, so the top bar and
            // the border panels stand in for the title bar and edges.
            FormBorderStyle = FormBorderStyle.None;
        }

        //  method  - panelMain_DoubleClick
        private void panelMain_DoubleClick(object sender, System.EventArgs e)
        {
            // Toggles only between Maximized and Normal; a minimized form is restored to
            // Maximized.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        //  method  - buttonMinimize_Click
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        //  method  - buttonMaximize_Click
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
        }

        //  method  - buttonClose_Click
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //  method  - btnAssignSave_Click
        private void btnAssignSave_Click(object sender, EventArgs e)
        {
            // Lowered while saving so the error alert can appear above the form; the finally block
            // restores it on every exit, including the early return and any exception.
            TopMost = false;
            try
            {
                string SQLToSend = "";
                List<string> tmwLoadList = new List<string>();

                DataTable dt_Drivers = Helper.master_Drivers;
                DataTable dt_Trucks = Helper.master_Trucks; ;
                DataTable dt_Trailers = Helper.master_Trailers;

                string loadDriver1 = "";
                string loadTruck = "";
                string loadTrailer = "";
                string loadID = "";

                // Rows are only read here; no SQL is sent until the loop ends, so one failing row
                // stops the whole batch.
                foreach (DataGridViewRow row in dgvAssignLoads.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        // Every cell is read with Value.ToString(), so an empty cell throws; the
                        // outer catch then shows the message and no row is saved.
                        loadDriver1 = row.Cells["LoadDriver1"].Value.ToString().ToUpper();
                        loadTruck = row.Cells["LoadTruck"].Value.ToString().ToUpper();
                        loadTrailer = row.Cells["LoadTrailer"].Value.ToString().ToUpper();
                        loadID = row.Cells["LoadID"].Value.ToString();

                        // The upper-cased grid values must match a row of the master tables; for a
                        // driver typed as "d12", the lookup is DriverNumber = 'D12'.
                        DataRow[] selectDrivers = dt_Drivers.Select("DriverNumber = '" + loadDriver1 + "'");
                        DataRow[] selectTrucks = dt_Trucks.Select("TrNumber = '" + loadTruck + "'");
                        DataRow[] selectTrailers = dt_Trailers.Select("TrailNumber = '" + loadTrailer + "'");

                        // A row is saved only with a load ID, a known driver and a known truck;
                        // the trailer may instead be any text containing HOOK, so "HOOK AT
                        // SHIPPER" passes even though it is not in the trailer table.
                        if (!string.IsNullOrWhiteSpace(loadID) && selectDrivers.Count() > 0 && selectTrucks.Count() > 0 &&
                            (selectTrailers.Count() > 0 || loadTrailer.ToUpper().Contains("HOOK")))
                        {
                            if (!string.IsNullOrWhiteSpace(loadID))
                            {
                                // Each valid row adds one UPDATE ending in a semicolon, so three
                                // valid rows make three statements sent in one call below.
                                SQLToSend = SQLToSend + "UPDATE tblLoads1 SET LoadDriver1 = '" + MySqlHelper.EscapeString(loadDriver1) + "'," +
                                    "LoadTruck = '" + MySqlHelper.EscapeString(loadTruck) + "',LoadTrailer = '" + MySqlHelper.EscapeString(loadTrailer) +
                                    "' WHERE LoadID = '" + MySqlHelper.EscapeString(loadID) + "';";
                            }
                        }
                    }
                }

                // If no row passed the checks, nothing is sent and the grid keeps its edited
                // values.
                if (!string.IsNullOrWhiteSpace(SQLToSend))
                {
                    updateData.updateQRY(SQLToSend);
                    // Reloads with the unassigned query whichever list was on screen, so rows that
                    // no longer match that filter disappear from the grid.
                    DataTable dt_Loads = getData.get_dt(unAssigndSQL);

                    dgvAssignLoads.DataSource = null; dgvAssignLoads.DataSource = dt_Loads;

                    // comboBox2 is rebound to the same DataTable as the grid so the two again
                    // share one position and the edit handlers follow the grid's selected row.
                    comboBox2.DataSource = dt_Loads; comboBox2.DisplayMember = "LoadNumber"; comboBox2.ValueMember = "LoadNumber";

                    try
                    {
                        // Writes the text "Update now" to a file named in Helper; any failure to
                        // write is ignored so it cannot undo the save.
                        File.WriteAllText(Helper.fileForELNEBEX_LoadsUpdate, "Update now");
                    }
                    catch
                    {

                    }

                    // Rebinding creates new columns, so the widths, headers and fonts must be
                    // applied again.
                    format_assign_display();
                }
                return;
            }
            catch (Exception ex)
            {
                showAlert.msg_Info(ex.Message, "Error Assigning Loads");
            }
            finally
            {
                TopMost = true;
            }
        }

        //  method  - dgvAssignLoads_CellContentClick
        private void dgvAssignLoads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers or the placeholder new row have no load to read, so they are
            // ignored before any cell is touched.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvAssignLoads.Rows[e.RowIndex].IsNewRow) return;

            try
            {
                string loadNumber = dgvAssignLoads["LoadNumber", e.RowIndex].Value.ToString();

                lblSelectedLoadNumber.Text = loadNumber;

                // Only a click on the LoadNumber column opens the load; the number is stored in
                // Helper before frmViewLoad is created and shown without blocking this form.
                if (dgvAssignLoads.Columns[e.ColumnIndex].Name == "LoadNumber")
                {
                    Helper.load_number_for_edit = loadNumber;
                    frmViewLoad frm = new frmViewLoad();
                    frm.Show();
                }
            }
            catch { }
        }

        //  method  - cmbAssignDriver_SelectedIndexChanged
        private void cmbAssignDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Used only to find the driver's latest truck and trailer.
            DataTable dt_Loads = Helper.master_Loads;

            // The pickup, hours and truck/trailer fields are cleared first so nothing from the
            // previous driver stays on screen if a step below fails.
            comboBox3.Text = "";
            comboBox4.Text = ""; cmbAssignTruck.Text = ""; cmbAssignTrailer.Text = "";
            // This text stays only when the driver has no row in Helper.kt_Locations; when a row
            // exists it is replaced below.
            lblDriverInfoFromLog.Text = "No log information - driver not setup";

            try
            {
                string loadNumber = "";
                // Both a selected load (via comboBox2) and a selected driver are needed; without
                // either, only the clearing above takes effect.
                if (comboBox2.SelectedValue != null)
                {
                    loadNumber = comboBox2.SelectedValue.ToString();

                    string driverNumber = "";
                    if (cmbAssignDriver.SelectedValue != null)
                    {
                        driverNumber = cmbAssignDriver.SelectedValue.ToString();
                        string loadTruck = ""; string loadTrailer = ""; string loadStop1 = "";

                        // Sorted newest first, so the first row is the driver's latest load; if
                        // the driver has loads on two dates, the truck and trailer come from the
                        // later one, and with none they stay blank.
                        DataRow[] driverLoads = dt_Loads.Select("LoadDriver1 = '" + driverNumber + "'", "LoadDate DESC");
                        if (driverLoads.Count() > 0)
                        {
                            loadTruck = driverLoads[0]["LoadTruck"].ToString();
                            loadTrailer = driverLoads[0]["LoadTrailer"].ToString();
                        }

                        cmbAssignTruck.Text = loadTruck;
                        cmbAssignTrailer.Text = loadTrailer;

                        // The driver, truck and trailer go into every grid row with the selected
                        // load number, and that row's Stop1 becomes the pickup point for the
                        // distance lookup.
                        foreach (DataGridViewRow row in dgvAssignLoads.Rows)
                        {
                            if (!row.IsNewRow && row.Cells["LoadNumber"].Value.ToString() == loadNumber)
                            {
                                row.Cells["LoadDriver1"].Value = driverNumber;
                                row.Cells["LoadTruck"].Value = loadTruck;
                                row.Cells["LoadTrailer"].Value = loadTrailer;
                                loadStop1 = row.Cells["Stop1"].Value.ToString();
                            }
                        }
                
                        // Current Driver Work Load Hours and other things like - driving hours, shift hours, work cycle hours, duty statusand distance and time to pickup
                        DataRow[] driverLocations = Helper.kt_Locations.Select("drivNumber = '" + driverNumber + "'");
                        // Only the first location row for the driver is used.
                        if (driverLocations.Count() > 0)
                        {
                            string drivDutyStatus = driverLocations[0]["drivDutyStatus"].ToString();
                            string avail_Break = driverLocations[0]["avail_Break"].ToString();
                            string avail_Cycle = driverLocations[0]["avail_Cycle"].ToString();
                            string avail_Drive = driverLocations[0]["avail_Drive"].ToString();
                            string avail_Shift = driverLocations[0]["avail_Shift"].ToString();
                            string userLocationSpeed = driverLocations[0]["userLocationSpeed"].ToString();
                            string userLocationDescription = driverLocations[0]["userLocationDescription"].ToString();
                            string userLocationLatLon = driverLocations[0]["userLocationLatLon"].ToString();

                            string hoursToPickup = "0:00"; string driverInfo = "";
                            double milesToPickup = 0.0;
                            // The route runs from the driver's reported position to the load's
                            // first stop, in that order.
                            addressDistanceTime.ALK_Miles AlkData = addressDistanceTime.ALK_Miler(new List<string> { userLocationLatLon, loadStop1 });

                            if (AlkData != null && AlkData.MileageReportLines != null && AlkData.MileageReportLines.Count() > 0)
                            {
                                // The last mileage report line is read for the totals. If TryParse
                                // fails, milesToPickup stays 0.
                                double.TryParse(AlkData.MileageReportLines[AlkData.MileageReportLines.Length - 1].TMiles, out milesToPickup);
                                // THours is shown as returned, without parsing; it keeps "0:00"
                                // when no report line is returned.
                                hoursToPickup = AlkData.MileageReportLines[AlkData.MileageReportLines.Length - 1].THours;

                                driverInfo = "Current Location: " + userLocationDescription + "  | Duty Status:  " + drivDutyStatus +
                                    "\nHours Before Break:  " + avail_Break + "  | Driving Hours:  " + avail_Drive +
                                    "\nShift Hours:  " + avail_Shift + "  | Cycle Hours:  " + avail_Cycle + "\nDistance & Time To PickUp:  " + milesToPickup.ToString("#,##0.0") +
                                    " miles " + hoursToPickup + " hours (Driving Hours)";
                            }

                            // When a location row exists but no mileage lines came back,
                            // driverInfo is still empty, so the label is cleared rather than
                            // keeping the default message.
                            lblDriverInfoFromLog.Text = driverInfo;

                            string distAndTimeToPickup = "Distance & Time To PickUp:  " + milesToPickup.ToString("#,##0.0") +
                                    " miles " + hoursToPickup + " hours (Driving Hours)";
                            // comboBox3 is widened to 450 pixels to fit the text; comboBox4 shows
                            // the available driving hours from the location row.
                            comboBox3.Width = 450; comboBox3.Text = distAndTimeToPickup; comboBox4.Text = avail_Drive;
                        }
                    }
                }
            }
            catch { }
        }

        //  method  - cmbAssignTruck_SelectedIndexChanged
        private void cmbAssignTruck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the typed or picked truck into the grid row of the selected load; it is only
            // checked against the truck table when saving.
            if (comboBox2.SelectedValue == null) return;
            string loadNumber = comboBox2.SelectedValue.ToString();
            string loadTruck = cmbAssignTruck.Text;

            foreach (DataGridViewRow row in dgvAssignLoads.Rows)
            {
                if (!row.IsNewRow && row.Cells["LoadNumber"].Value.ToString() == loadNumber)
                {
                    row.Cells["LoadTruck"].Value = loadTruck;

                }
            }
        }

        //  method  - cmbAssignTrailer_SelectedIndexChanged
        private void cmbAssignTrailer_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dt_Loads = Helper.master_Loads;

            // Same as the truck handler but for LoadTrailer, so a HOOK text typed here can pass
            // the save check.
            if (comboBox2.SelectedValue == null) return;
            string loadNumber = comboBox2.SelectedValue.ToString();
            string loadTrailer = cmbAssignTrailer.Text;

            foreach (DataGridViewRow row in dgvAssignLoads.Rows)
            {
                if (!row.IsNewRow && row.Cells["LoadNumber"].Value.ToString() == loadNumber)
                {
                    row.Cells["LoadTrailer"].Value = loadTrailer;

                }
            }
        }

        //  method  - btnUnSettledLoads_Click
        private void btnUnSettledLoads_Click(object sender, EventArgs e)
        {
            // Keeps this carrier's loads that are not cancelled and are dated today or later, or
            // have no driver settle date, or one shorter than 6 characters. COALESCE returns the
            // highest-numbered non-empty stop as the delivery point, so a load with Stop1 to Stop3
            // set shows Stop3.
            unSettledSQL = @"SELECT LoadID,LoadNumber,LoadBroker,LoadAmount,Stop1,LoadDate,LoadTime,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) AS LoadLastStop,LoadLastStopDate,LoadLastStopTime,LoadDriver1,LoadTruck,LoadTrailer FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + @"' AND Cancelled IS NULL AND ((LoadDate >= CURDATE()) OR LoadDriver1SettleDate IS NULL OR LENGTH(LoadDriver1SettleDate) < 6) ORDER BY LoadDate DESC,LoadTime DESC";

            DataTable dt_Loads = getData.get_dt(unSettledSQL);
            dgvAssignLoads.DataSource = null; dgvAssignLoads.DataSource = dt_Loads;
            // comboBox2 shares the grid's new table, keeping the load selection linked to the grid
            // row.
            comboBox2.DataSource = dt_Loads; comboBox2.DisplayMember = "LoadNumber"; comboBox2.ValueMember = "LoadNumber";
            format_assign_display();
        }

        //  method  - format_assign_display
        private void format_assign_display()
        {
            DataGridView MyDGV = dgvAssignLoads;
            MyDGV.EnableHeadersVisualStyles = false;
            MyDGV.RowHeadersVisible = false;
            MyDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            MyDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MyDGV.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            MyDGV.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 9, System.Drawing.FontStyle.Regular);
            MyDGV.AlternatingRowsDefaultCellStyle.BackColor = appColors.inputs_BackColor;
            MyDGV.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name, 8, System.Drawing.FontStyle.Regular);
            MyDGV.BackgroundColor = appColors.lightLightGray;
            // Turning off the add-row keeps the placeholder row out of the grid.
            MyDGV.AllowUserToAddRows = false;
            MyDGV.ClearSelection();

            MyDGV.Columns["LoadAmount"].DefaultCellStyle.Format = "C2";
            MyDGV.Columns["LoadAmount"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            MyDGV.Columns["LoadDriver1"].DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, System.Drawing.FontStyle.Bold);
            MyDGV.Columns["LoadTruck"].DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, System.Drawing.FontStyle.Bold);
            MyDGV.Columns["LoadTrailer"].DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, System.Drawing.FontStyle.Bold);

            // Weights are by column position and match the query's column order: index 0 is
            // LoadID, hidden below so its 10 is skipped, index 1 LoadNumber gets 100 and index 2
            // LoadBroker gets 200.
            List<int> newWidths = new List<int>() { 10, 100, 200, 80, 250, 65, 65, 250, 65, 65, 100, 100, 100 };

            List<string> dgvColumns = "LoadNumber|Load Number,LoadBroker|Broker Name,LoadAmount|Load Amount,Stop1|Pick Up,LoadDate|PickUp Date,LoadTime|PickUp Time,LoadLastStop|Delivery,LoadLastStopDate|Delivery Date,LoadLastStopTime|Delivery Time,LoadDriver1|Driver,LoadTruck|Truck,LoadTrailer|Trailer".Split(',').ToList();

            if (MyDGV.Columns.Contains("LoadID")) MyDGV.Columns["LoadID"].Visible = false;

            // Assumes at least 13 columns, which both load queries return.
            for (int i = 0; i < newWidths.Count; i++)
            {
                if (dgvAssignLoads.Columns[i].Visible)
                {
                    dgvAssignLoads.Columns[i].FillWeight = newWidths[i];

                    // Finds the "Name|Header" pair whose name equals the column's name and takes
                    // its header, so LoadNumber becomes "Load Number"; a visible column missing
                    // from the list would make the indexer throw.
                    dgvAssignLoads.Columns[i].HeaderText = dgvColumns.Select(str => new { strList = str.Split('|') }).Where(a => a.strList.Length == 2 && a.strList[0] == dgvAssignLoads.Columns[i].Name).Select(a => a.strList[1]).ToList()[0];
                }
            }

            this.BackColor = appColors.lightNavy2;
            // Only controls placed directly on the form are restyled; the title label inside the
            // top bar keeps its own colors.
            foreach (Label l in this.Controls.OfType<Label>())
            {
                l.ForeColor = appColors.lightLightGrayText; l.BackColor = System.Drawing.Color.Transparent;
            }

            foreach (ComboBox cb in this.Controls.OfType<ComboBox>())
            {
                cb.ForeColor = appColors.lightNavy2; cb.BackColor = appColors.inputs_BackColor;
            }

            // Freezing LoadTime also freezes every column to its left, so the load number through
            // pickup time stay in view when scrolling sideways.
            MyDGV.Columns["LoadTime"].Frozen = true;
            MyDGV.ClearSelection();
        }

        //  method  - frmAssignLoads_Load
        private void frmAssignLoads_Load(object sender, EventArgs e)
        {
            this.Text = (Helper.version_ != "" ? "ELNEBEX" : Helper.version_) + "  -  Assign Loads";

            // Lists this carrier's loads that are not cancelled and are dated today or later, or
            // still lack a driver or truck, either as null or as the text UNASSIGNED.
            unAssigndSQL = "SELECT LoadID,LoadNumber,LoadBroker,LoadAmount,Stop1,LoadDate,LoadTime,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) AS LoadLastStop,LoadLastStopDate,LoadLastStopTime,LoadDriver1,LoadTruck,LoadTrailer FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND Cancelled IS NULL AND ((LoadDate >= CURDATE()) OR (LoadDriver1 IS NULL OR LoadDriver1 = 'UNASSIGNED' OR LoadTruck IS NULL OR LoadTruck = 'UNASSIGNED'))";


            DataTable dt_Loads = getData.get_dt(unAssigndSQL);

            dgvAssignLoads.DataSource = dt_Loads;

            DataTable dt_Drivers = Helper.master_Drivers;
            DataTable dt_Trucks = Helper.master_Trucks;
            DataTable dt_Trailers = Helper.master_Trailers;


            // cmbAssignDriver and comboBox1 are bound to the same DataTable, so they share one
            // position: choosing a driver makes comboBox1 show that driver's CellPhone.
            cmbAssignDriver.DataSource = dt_Drivers; cmbAssignDriver.DisplayMember = "FullName"; cmbAssignDriver.ValueMember = "DriverNumber";

            comboBox1.DataSource = dt_Drivers; comboBox1.DisplayMember = "CellPhone"; comboBox1.ValueMember = "DriverNumber";

            // Binding comboBox2 to the grid's own table links the two, so clicking a grid row sets
            // comboBox2.SelectedValue to that row's LoadNumber, which every edit handler relies
            // on.
            comboBox2.DataSource = dt_Loads; comboBox2.DisplayMember = "LoadNumber"; comboBox2.ValueMember = "LoadNumber";

            cmbAssignTruck.Items.Clear();
            // Trucks and trailers are added as plain strings, not bound, so their text can be set
            // freely without moving any shared position.
            cmbAssignTruck.Items.AddRange(dt_Trucks.AsEnumerable().Select<DataRow, string>((DataRow g) => g["TrNumber"].ToString()).ToArray());

            cmbAssignTrailer.Items.Clear();
            cmbAssignTrailer.Items.AddRange(dt_Trailers.AsEnumerable().Select<DataRow, string>((DataRow g) => g["TrailNumber"].ToString()).ToArray());

            // Height is fixed at 791 while width may range from 1586 to 1800.
            this.MinimumSize = new System.Drawing.Size(1586, 791);
            this.MaximumSize = new System.Drawing.Size(1800, 791);

            // Runs after the grid is bound because it styles columns by name, which exist only
            // once the DataTable is attached.
            format_assign_display();

            getData.updateKT_Location_CurrentReporting();
        }
    }
}
