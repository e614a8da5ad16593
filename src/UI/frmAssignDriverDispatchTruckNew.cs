/*
 * Lets a user choose, for each driver of the current carrier, a truck or a dispatcher from
 * drop-down cells, and writes those choices to the truck and dispatcher assignment tables. The
 * constructor swaps the system frame for docked border panels and a custom title bar with its own
 * minimize, maximize and close buttons. On load, getDriverDispatcherTruckInfo builds the grid from
 * driver, staff, truck and current-assignment queries, and the load handler then records each
 * row's current assignment ids in openingMatches. Each finished cell edit appends a
 * driverPlusMatch to closingMatches. Saving keeps the last edit per driver and department, updates
 * the row whose id openingMatches holds or inserts a new one, then reruns the load handler to
 * refresh the grid and reset both lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ELNEBEX;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.files;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.XlsIO;

namespace ELNEBEX.UI
{
    public partial class frmAssignDriverDispatchTruckNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the custom frame in three steps: it fixes the form size, adds four docked panels,
        /// and finally removes the system frame.
        /// </summary>
        public frmAssignDriverDispatchTruckNew()
        {
            // InitializeComponent must run first, because the code below resizes the form and adds
            // panels next to the controls it creates.
            InitializeComponent();
            //Custom Code

            this.Width = 1500;
            // Width is set before the limits are copied, so the minimum and maximum size both
            // equal the 1500-wide size, which locks the form's size.
            MaximumSize = this.Size;
            MinimumSize = this.Size;
            this.BackColor = Color.LightSlateGray;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            // The name of each panel decides its dock side and thickness in the ifs below. A name
            // other than these four would be added with default size and no dock.
            List<string> controlsObjectsNames_ = new List<string>();
            controlsObjectsNames_.Add("panelBottomBorder");
            controlsObjectsNames_.Add("panelLeftBorder");
            controlsObjectsNames_.Add("panelRightBorder");
            controlsObjectsNames_.Add("panelTopBorder");
            foreach (string objName in controlsObjectsNames_)
            {
                Panel borderPanel = new Panel();
                borderPanel.Name = objName;
                borderPanel.Visible = true;
                // Every panel starts in the light border color. Only the top panel is recolored
                // below.
                borderPanel.BackColor = ELNEBEX.appColors.lightLightGrayText;
                if (borderPanel.Name == "panelBottomBorder")
                {
                    borderPanel.Height = 7;
                    borderPanel.Dock = DockStyle.Bottom;
                }

                if (borderPanel.Name == "panelLeftBorder")
                {
                    borderPanel.Width = 7;
                    borderPanel.Dock = DockStyle.Left;
                }
                if (borderPanel.Name == "panelRightBorder")
                {
                    borderPanel.Width = 7;
                    borderPanel.Dock = DockStyle.Right;
                }

                if (borderPanel.Name == "panelTopBorder")
                {
                    // The top panel is 29 high so that the 26-high buttons placed at y = 1 fit
                    // inside it. Double-clicking the panel toggles the maximized state.
                    borderPanel.Height = 29;
                    borderPanel.Dock = DockStyle.Top;
                    borderPanel.BackColor = ELNEBEX.appColors.lightNavy2;
                    borderPanel.Location = new Point(0, 0);

                    Label labelELNEBEXVersion_ = new Label();
                    labelELNEBEXVersion_.Name = "labelELNEBEXVersion2";
                    // The version label sits at the left of the bar, with Helper.version_ appended
                    // to its fixed prefix.
                    labelELNEBEXVersion_.Text = "ManageTrucksRight(ELNEBEX) ver. " + ELNEBEX.Helper.version_;
                    labelELNEBEXVersion_.Location = new Point(3, 7);
                    labelELNEBEXVersion_.AutoSize = true;
                    labelELNEBEXVersion_.Size = new System.Drawing.Size(263, 17);
                    labelELNEBEXVersion_.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    labelELNEBEXVersion_.ForeColor = ELNEBEX.appColors.lightLightGrayText;
                

                    borderPanel.DoubleClick += panelMain_DoubleClick;

                    Button buttonClose = new Button();
                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    Button btnMaximize = new Button();
                    btnMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    Button btnMinimize = new Button();
                    btnMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    // 
                    // buttonClose
                    // 
                    buttonClose.BackColor = ELNEBEX.appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    // The fixed x positions set here are overwritten at the end of this block,
                    // once the panel has been docked and its width is known.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += buttonClose_Click;
                    // 
                    // btnMaximize
                    // 
                    btnMaximize.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    btnMaximize.Location = new Point(779, 1);
                    btnMaximize.Name = "buttonMaximize";
                    btnMaximize.Size = new System.Drawing.Size(37, 26);
                    btnMaximize.TabIndex = 1;
                    btnMaximize.Text = "[_]";
                    btnMaximize.UseVisualStyleBackColor = true;
                    btnMaximize.Click += buttonMaximize_Click;
                    // 
                    // btnMinimize
                    // 
                    btnMinimize.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    btnMinimize.Location = new Point(742, 1);
                    btnMinimize.Name = "buttonMinimize";
                    btnMinimize.Size = new System.Drawing.Size(37, 26);
                    btnMinimize.TabIndex = 0;
                    btnMinimize.Text = "--";
                    btnMinimize.UseVisualStyleBackColor = true;
                    btnMinimize.Click += buttonMinimize_Click;

                    buttonClose.Visible = btnMaximize.Visible = btnMinimize.Visible = true;
                        
                    borderPanel.Controls.Add(buttonClose);
                    borderPanel.Controls.Add(btnMaximize);
                    borderPanel.Controls.Add(btnMinimize);
                    borderPanel.Controls.Add(labelELNEBEXVersion_);

                
                    labelELNEBEXVersion_.BringToFront();
                    labelELNEBEXVersion_.Visible = true;

                    // The panel is added to the form before the buttons are positioned because
                    // docking gives the panel the form's width, which the position arithmetic
                    // below reads.
                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();

                    moveControl.moveOtherWithMouse(borderPanel, this);

                    // Bringing the buttons forward keeps them drawn above the version label, which
                    // was brought forward earlier.
                    buttonClose.BringToFront();
                    btnMaximize.BringToFront();
                    btnMinimize.BringToFront();
                    // Buttons are right-aligned from the panel width, each 37 wide with a 3-pixel
                    // right margin. For a 1500-wide panel, minimize lands at 1500 - 111 - 3 =
                    // 1386, maximize at 1423 and close at 1460. The Top|Right anchors then keep
                    // them at the right edge when the panel resizes.
                    btnMinimize.Location = new Point((borderPanel.Width - (buttonClose.Width * 3)) - 3, 1);
                    btnMaximize.Location = new Point((borderPanel.Width - (buttonClose.Width * 2)) - 3, 1);
                    buttonClose.Location = new Point((borderPanel.Width - (buttonClose.Width * 1)) - 3, 1);
                }
                else
                {
                    // The bottom, left and right panels only frame the form. They have no child
                    // controls or handlers.
                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();
                }

            
            }
   
            // The system frame is removed last, which leaves the title-bar panel and its three
            // buttons as the form's caption controls. This replaces the border style set earlier
            // in the constructor.
            FormBorderStyle = FormBorderStyle.None;
        
        }
        /// <summary>
        /// Toggles between maximized and normal. A minimized window takes the else branch and
        /// becomes maximized.
        /// </summary>
        void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Same toggle as the title-bar double-click.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Static, so a caller can choose the starting view before the form is shown. The load
        /// handler reads it every time it runs, including the reload after a save, and only
        /// "Dispatcher" or "Truck" change the view.
        /// </summary>
        public static string assignDispatcherOrTruck = "Dispatcher";
        /// <summary>
        /// Holds the current view. btnDispatcherOrTruck toggles it and chooseDispatcherOrTruck
        /// reads it. It starts as "Truck", so an unrecognized assignDispatcherOrTruck leaves the
        /// truck view on the first load.
        /// </summary>
        string dept_Selected = "Truck";
        /// <summary>
        /// Rebuilds the grid, then records for every row the truck and dispatcher shown and the
        /// database id of the assignment row each came from, so that save can tell an update from
        /// an insert. Both lists are replaced here, so unsaved edits are dropped whenever this runs
        /// again.
        /// </summary>
        private void frmAssignDriverDispatchTruckNew_Load(object sender, EventArgs e)
        {
            if (assignDispatcherOrTruck == "Dispatcher")
            {
                dept_Selected = "Dispatcher";
            }
            else if (assignDispatcherOrTruck == "Truck")
            {
                dept_Selected = "Truck";
            }
            // Must run before the loop, because it clears and refills the grid and reloads
            // dtAssignedTrucks and dtAssignedDispatchers, which the lookups below read.
            getDriverDispatcherTruckInfo();
            closingMatches = new List<driverPlusMatch>();
            openingMatches = new List<driverPlusMatch>();
            string driver_ = "";
            string truckAssigned = "";
            string dispatcherAssigned = "";
            foreach (DataGridViewRow r in dgvAssignDispatcherAndOrTruck.Rows)
            {
                // The driver cell holds display text from the drivers query, so get_id_only cuts
                // it back to the driver number. For example, "D12 - Full Name -  (Active) " gives
                // "D12".
                driver_ = r.Cells["DriverNumberOne"].Value.ToString();
                driver_ = get_id_only(driver_);
                // Reset for each row so that one row's assignment is never carried into the next.
                // Rows filled by the grid builder hold "" rather than null when nothing is
                // assigned, and get_id_only keeps that as "".
                truckAssigned = null;
                dispatcherAssigned = null;

                if (r.Cells["Truck_Assigned"].Value != null)
                {
                    truckAssigned = get_id_only(r.Cells["Truck_Assigned"].Value.ToString());
                }
                if (r.Cells["Dispatcher_Assigned"].Value != null)
                {
                    dispatcherAssigned = get_id_only(r.Cells["Dispatcher_Assigned"].Value.ToString());
                }

                // This looks up existing assignment rows by the driver, so db_id is the first row
                // for that driver in AssignDateFrom DESC order. When the driver has no row the
                // list is empty and db_id stays -1.
                List<ulong> truckAssignmentIDs_ = dtAssignedTrucks.AsEnumerable().Where(dr => (dr["Driver"].ToString() == driver_ && !string.IsNullOrWhiteSpace(dr["AssignDriversTrucksID"].ToString()))).Select(dr => Convert.ToUInt64(dr["AssignDriversTrucksID"].ToString())).ToList();
                // Same lookup for dispatchers, keyed on the driver. An empty or
                // whitespace ID is skipped so that Convert.ToUInt64 never sees a blank string.
                List<ulong> dispatcherAssignmentIDs_ = dtAssignedDispatchers.AsEnumerable().Where(dr => (dr["Driver"].ToString() == driver_ && !string.IsNullOrWhiteSpace(dr["AssignDispatchersDriversID"].ToString()))).Select(dr => Convert.ToUInt64(dr["AssignDispatchersDriversID"].ToString())).ToList();

                // Each row gets two entries, one per department. "1003" marks the truck entry and
                // "1005" the dispatcher entry, the same codes the edit handler and save use. db_id
                // stays -1 when the driver has no current assignment row, which makes insertSQL
                // true.
                driverPlusMatch driverTruck = new driverPlusMatch() { driver_number = driver_, match_number = truckAssigned, match_dept = "1003", db_id = -1, };
                if (truckAssignmentIDs_.Count > 0)
                {
                    driverTruck.db_id = (long)truckAssignmentIDs_[0];
                }
                driverPlusMatch driverDispatcher = new driverPlusMatch() { driver_number = driver_, match_number = dispatcherAssigned, match_dept = "1005", db_id = -1, };
                if (dispatcherAssignmentIDs_.Count > 0)
                {
                    driverDispatcher.db_id = (long)dispatcherAssignmentIDs_[0];
                }

                openingMatches.Add(driverTruck);
                openingMatches.Add(driverDispatcher);
            }
        }

        /// <summary>
        /// Column layout description. In this form it is only assigned in the grid builder and read
        /// by the isMissing check there.
        /// </summary>
        uploadSpreadsheetTemplates template = new uploadSpreadsheetTemplates();
        /// <summary>
        /// Snapshot taken at load: one truck entry and one dispatcher entry per grid row, each with
        /// the database id found at that time.
        /// </summary>
        List<driverPlusMatch> openingMatches = new List<driverPlusMatch>();
        /// <summary>
        /// Edit log with one entry appended per finished edit in a To Assign column, so it can hold
        /// several entries per driver. Save keeps only the last entry per driver and department.
        /// </summary>
        List<driverPlusMatch> closingMatches = new List<driverPlusMatch>();
        /// <summary>
        /// Placeholder shown in every To Assign cell. Choosing it again means unassign, so each
        /// placeholder must also be among its combo column's items.
        /// </summary>
        string matchVerbiage_Spreadsheet_Dispatcher = "Click Here To Allocate Dispatcher";
        string matchVerbiage_Spreadsheet_Truck = "Click Here To Allocate Truck";
        string matchVerbiage_Spreadsheet_Co_Driver = "Click Here To Allocate Co-Driver";
        Color cardAssignmentBackColor = Color.LightGreen;
        /// <summary>
        /// Current assignments loaded by getDriverDispatcherTruckInfo: rows whose date range covers
        /// today, newest start first.
        /// </summary>
        DataTable dtAssignedTrucks = new DataTable();
        DataTable dtAssignedDispatchers = new DataTable();
        /// <summary>
        /// Builds the seven grid columns and one row per driver of the current carrier. Each row
        /// shows the driver's current dispatcher and truck as display text, and every To Assign
        /// cell starts on its placeholder.
        /// </summary>
        void getDriverDispatcherTruckInfo()
        {
            template = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Driver Dispatcher Truck",
                spreadSheetBaseColumns = "DriverNumberOne,DriverNumberTwo_Assigned,DriverNumberTwo_To_Assign,Dispatcher_Assigned,Dispatcher_To_Assign,Truck_Assigned,Truck_To_Assign",
                spreadSheetBaseColumnsAKA = "Driver,Co-Driver,Co-Driver To Assign,Dispatcher Assigned,Dispatcher To Assign,Truck Assigned,Truck To Assign",
                spreadSheetBaseColumnsDataType = "string,string,string,string,string,string,string",
                spreadSheetBaseColumnsFillWeightWidth = "30,30,30,20,20,40,40",
            };

            // Item1 of Helper.carrier filters every query below by MC number, so all lists and
            // assignments belong to one carrier.
            var carrier_ = Helper.carrier;
            // The display text joins number, name and status with " - ". A driver counts as Active
            // when EndDate is null or shorter than 4 characters. The number comes first, and
            // get_id_only recovers it as the first space-separated token, which needs a number
            // without spaces.
            DataTable drivers = getData.get_dt("SELECT CONCAT_WS(' - ',DriverNumber,FullName,IF(EndDate IS NULL OR LENGTH(EndDate) < 4, ' (Active) ', ' (InActive) ')) AS Driver,DriverNumber FROM tblDrivers WHERE MC_Number = '" + carrier_.Item1 + "' ORDER BY FullName ASC");
            List<string> driversList_ = drivers.AsEnumerable().Select(dr => dr["Driver"].ToString()).ToList();
            driversList_.Add(matchVerbiage_Spreadsheet_Co_Driver);

            DataTable dispatchers = getData.get_dt("SELECT CONCAT_WS(' - ',sStaffNumber,CONCAT(sFirstName,' ',sLastName),IF(sEndDate IS NULL OR LENGTH(sEndDate) < 4, ' (Active) ', ' (InActive) ')) AS Dispatcher,sStaffNumber FROM tblStaff WHERE MC_Number = '" + carrier_.Item1 + "' ORDER BY sFirstName ASC");
            List<string> dispatchersList_ = dispatchers.AsEnumerable().Select(dr => dr["Dispatcher"].ToString()).ToList();
            dispatchersList_.Add(matchVerbiage_Spreadsheet_Dispatcher);
            // The dispatcher combo binds to this DataTable, so the placeholder is added as a row
            // whose display and value columns both hold the placeholder text. This keeps the
            // initial cell value a valid item and lets the edit handler compare the selected value
            // with matchVerbiage_Spreadsheet_Dispatcher.
            dispatchers.Rows.Add(new object[] { matchVerbiage_Spreadsheet_Dispatcher, matchVerbiage_Spreadsheet_Dispatcher });

            // Truck text starts with TrNumber, followed by VIN, year, make, model and status. The
            // truck combo uses these strings directly, so its cell value is the whole text and
            // get_id_only later extracts TrNumber.
            DataTable trucks = getData.get_dt("SELECT CONCAT_WS(' - ',TrNumber,TrVIN,CONCAT(TrYear,' ',TrMake,' ',TrModel),IF(TrEndDate IS NULL OR LENGTH(TrEndDate) < 4, ' (Active) ', ' (InActive) ')) AS Truck,TrNumber FROM tblTrucks WHERE TrMC = '" + carrier_.Item1 + "' ORDER BY TrMake ASC,TrModel ASC");
            List<string> trucksList_ = trucks.AsEnumerable().Select(dr => dr["Truck"].ToString()).ToList();
            trucksList_.Add(matchVerbiage_Spreadsheet_Truck);

            // Only assignments active today are loaded: those that started on or before today and
            // are open-ended or end today or later. Newest start comes first, so the first match
            // per driver is the latest current assignment.
            dtAssignedTrucks = getData.get_dt("SELECT AssignDriversTrucksID,Driver,Truck FROM tblAssignDriversTrucks WHERE MC_Number = '" + carrier_.Item1 + "' AND AssignDateFrom <= CURDATE() AND (AssignDateTo IS NULL OR AssignDateTo >= CURDATE()) ORDER BY AssignDateFrom DESC");
            dtAssignedDispatchers = getData.get_dt("SELECT AssignDispatchersDriversID,Driver,Dispatcher FROM tblAssignDispatchersDrivers WHERE MC_Number = '" + carrier_.Item1 + "' AND AssignDateFrom <= CURDATE() AND (AssignDateTo IS NULL OR AssignDateTo >= CURDATE()) ORDER BY AssignDateFrom DESC");


            DataGridViewComboBoxColumn Co_driver_To_Assign = new DataGridViewComboBoxColumn();
            Co_driver_To_Assign.DataSource = driversList_;
            Co_driver_To_Assign.Name = "DriverNumberTwo_To_Assign";
            Co_driver_To_Assign.HeaderText = "Co-Driver To Assign";

            DataGridViewTextBoxColumn driverNumberOne = new DataGridViewTextBoxColumn();
            driverNumberOne.Name = "DriverNumberOne";
            driverNumberOne.HeaderText = "Driver";
            driverNumberOne.ReadOnly = true;

            DataGridViewTextBoxColumn driverNumberTwo_Assigned = new DataGridViewTextBoxColumn();
            driverNumberTwo_Assigned.Name = "DriverNumberTwo_Assigned";
            driverNumberTwo_Assigned.HeaderText = "Co-Driver";
            driverNumberTwo_Assigned.ReadOnly = true;

            DataGridViewTextBoxColumn dispatcher_Assigned = new DataGridViewTextBoxColumn();
            dispatcher_Assigned.Name = "Dispatcher_Assigned";
            dispatcher_Assigned.HeaderText = "Dispatcher Assigned";
            dispatcher_Assigned.ReadOnly = true;

            // The cell shows the long staff text while its value is sStaffNumber. In the edit
            // handler, Value gives the staff number and FormattedValue gives the display text.
            DataGridViewComboBoxColumn dispatcher_To_Assign = new DataGridViewComboBoxColumn();
            dispatcher_To_Assign.DataSource = dispatchers;
            dispatcher_To_Assign.DisplayMember = "Dispatcher";
            dispatcher_To_Assign.ValueMember = "sStaffNumber";
            dispatcher_To_Assign.Name = "Dispatcher_To_Assign";
            dispatcher_To_Assign.HeaderText = "Dispatcher To Assign";

            DataGridViewTextBoxColumn truck_Assigned = new DataGridViewTextBoxColumn();
            truck_Assigned.Name = "Truck_Assigned";
            truck_Assigned.HeaderText = "Truck Assigned";
            truck_Assigned.ReadOnly = true;

            DataGridViewComboBoxColumn truck_To_Assign = new DataGridViewComboBoxColumn();
            truck_To_Assign.DataSource = trucksList_;
            truck_To_Assign.Name = "Truck_To_Assign";
            truck_To_Assign.HeaderText = "Truck To Assign";

            // Columns are cleared first because this method runs again after each save, when the
            // grid already has them. The AddRange order puts each Assigned column directly left of
            // its To Assign column, and the edit handler depends on that through ColumnIndex - 1.
            dgvAssignDispatcherAndOrTruck.Columns.Clear();
            dgvAssignDispatcherAndOrTruck.Columns.AddRange(driverNumberOne, driverNumberTwo_Assigned, Co_driver_To_Assign, dispatcher_Assigned, dispatcher_To_Assign, truck_Assigned, truck_To_Assign);

            dgvAssignDispatcherAndOrTruck.EnableHeadersVisualStyles = false;
            dgvAssignDispatcherAndOrTruck.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, System.Drawing.FontStyle.Regular);
            dgvAssignDispatcherAndOrTruck.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name, 9, System.Drawing.FontStyle.Regular);
            dgvAssignDispatcherAndOrTruck.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(1, 61, 127);
            dgvAssignDispatcherAndOrTruck.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(192, 192, 192);
            dgvAssignDispatcherAndOrTruck.RowHeadersVisible = false;
            // No blank new row is shown, so every row is a driver row.
            dgvAssignDispatcherAndOrTruck.AllowUserToAddRows = false;

            dgvAssignDispatcherAndOrTruck.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvAssignDispatcherAndOrTruck.GridColor = appColors.lightNavy2;
            dgvAssignDispatcherAndOrTruck.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
            dgvAssignDispatcherAndOrTruck.DefaultCellStyle.ForeColor = appColors.lightNavy2;
            dgvAssignDispatcherAndOrTruck.BackgroundColor = appColors.lightNavy2;
            dgvAssignDispatcherAndOrTruck.BorderStyle = BorderStyle.Fixed3D;
            // Every column gets the same fill weight, so the visible columns share the width
            // equally. Combo columns get regular text and a 3-pixel divider, and the rest get
            // semibold text.
            foreach (DataGridViewColumn cl in dgvAssignDispatcherAndOrTruck.Columns)
            {
                if (dgvAssignDispatcherAndOrTruck.Columns.Contains(cl.Name) && cl.Name == "Template_Headers_Name")
                {
                    cl.Visible = false;
                }
                if (dgvAssignDispatcherAndOrTruck.Columns.Contains(cl.Name))
                {
                    cl.FillWeight = 25;
                    if (cl.Name == "DriverNumberTwo_To_Assign" || cl.Name == "Dispatcher_To_Assign" || cl.Name == "Truck_To_Assign")
                    {
                        cl.DefaultCellStyle.Font = new Font(Helper.font_name, 9, System.Drawing.FontStyle.Regular);
                        cl.DividerWidth = 3;
                    }
                    else
                    {
                        cl.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, System.Drawing.FontStyle.Regular);
                    }
                }
            }

            // When the template reports isMissing, the columns stay but no driver rows are added,
            // and the view and button styling below are skipped. The load loop then records no
            // opening matches.
            if (template.isMissing)
            {
                MessageBox.Show("Column count mismatch", "MISSING COLUMNS DATA - COLUMN NUMBER MISMATCH");
                return;
            }

            foreach (DataRow r in drivers.AsEnumerable())
            {
                string driver_ = r["DriverNumber"].ToString();
                string driver_Display_ = r["Driver"].ToString();
                string driverTwo_ = "";
                string dispatcherDisplay_ = "";
                string dispatcher_ = null;
                string truck_Display_ = "";
                string truck_ = null;

                // Single quotes are doubled to fit DataTable.Select filter syntax. Because the
                // assignment tables are ordered newest start first, index 0 is the latest current
                // assignment.
                DataRow[] dispatchersFound_ = dtAssignedDispatchers.Select("Driver = '" + driver_.Replace("'", "''") + "'");
                DataRow[] trucksFound_ = dtAssignedTrucks.Select("Driver = '" + driver_.Replace("'", "''") + "'");

                if (dispatchersFound_.Count() > 0)
                {
                    dispatcher_ = dispatchersFound_[0]["Dispatcher"].ToString();
                    // Maps the stored staff number back to its display text. When the number is
                    // not in this carrier's staff list, the Assigned cell stays empty.
                    DataRow[] dispatcherFound_ = dispatchers.Select("sStaffNumber = '" + dispatcher_.Replace("'", "''") + "'");
                    if (dispatcherFound_.Count() > 0)
                    {
                        dispatcherDisplay_ = dispatcherFound_[0]["Dispatcher"].ToString();
                    }
                }

                if (trucksFound_.Count() > 0)
                {
                    truck_ = trucksFound_[0]["Truck"].ToString();
                    // Same mapping for trucks, matching on TrNumber.
                    DataRow[] truckFound_ = trucks.Select("TrNumber = '" + truck_.Replace("'", "''") + "'");
                    if (truckFound_.Count() > 0)
                    {
                        truck_Display_ = truckFound_[0]["Truck"].ToString();
                    }
                }

                // Values follow the column order. Each To Assign cell starts on its placeholder,
                // which is among its combo's items.
                dgvAssignDispatcherAndOrTruck.Rows.Add(driver_Display_, driverTwo_, matchVerbiage_Spreadsheet_Co_Driver, dispatcherDisplay_, matchVerbiage_Spreadsheet_Dispatcher, truck_Display_, matchVerbiage_Spreadsheet_Truck);
            }

            groupBoxAssignCards.Text = "";
            lblAssignmentUnAssigned.ForeColor = lblAssignmentUnSettled.ForeColor = lblAssignmentHeader.ForeColor = appColors.lightLightGrayText;
            // The status labels are blanked, so only the header label shows text, set by
            // chooseDispatcherOrTruck.
            lblAssignmentUnAssigned.Text = lblAssignmentUnSettled.Text = "";
            // Applies the current view before the co-driver columns are hidden. Those two columns
            // stay hidden in both views.
            chooseDispatcherOrTruck();
            dgvAssignDispatcherAndOrTruck.Columns["DriverNumberTwo_Assigned"].Visible = false;
            dgvAssignDispatcherAndOrTruck.Columns["DriverNumberTwo_To_Assign"].Visible = false;
            groupBoxAssignCards.BackColor = appColors.lightNavy2;


            List<Button> controls_ = new List<Button>();
            controls_.Add(btnSaveAssignments);
            controls_.Add(btnClose);

            foreach (Button ctrl in controls_)
            {
                ctrl.BackColor = appColors.lightLightGrayText;
                ctrl.ForeColor = appColors.lightNavy2;
            }
        }

        /// <summary>
        /// Flips the view. Any value other than "Truck" switches to Truck.
        /// </summary>
        private void btnDispatcherOrTruck_Click(object sender, EventArgs e)
        {
            if (dept_Selected == "Truck")
            {
                dept_Selected = "Dispatcher";
            }
            else
            {
                dept_Selected = "Truck";
            }
            chooseDispatcherOrTruck();
        }

        /// <summary>
        /// Shows only the Assigned and To Assign pair for the current view and sets the header,
        /// toggle button and window title to match. Hidden columns keep their edits, and
        /// closingMatches still holds them for save. Any other dept_Selected value blanks the texts
        /// and leaves column visibility unchanged.
        /// </summary>
        void chooseDispatcherOrTruck()
        {
            string lblAssignHeaderText = "";
            string btnAssignHeaderText = "";
            if (dept_Selected == "Truck")
            {
                lblAssignHeaderText = "Assign Trucks To Drivers";
                btnAssignHeaderText = "Switch To Dispatcher Assignments";
                dgvAssignDispatcherAndOrTruck.Columns["Truck_Assigned"].Visible = true;
                dgvAssignDispatcherAndOrTruck.Columns["Truck_To_Assign"].Visible = true;
                dgvAssignDispatcherAndOrTruck.Columns["Dispatcher_Assigned"].Visible = false;
                dgvAssignDispatcherAndOrTruck.Columns["Dispatcher_To_Assign"].Visible = false;
            }
            else if (dept_Selected == "Dispatcher")
            {
                lblAssignHeaderText = "Assign Dispatchers To Drivers";
                btnAssignHeaderText = "Switch To Truck Assignments";
                dgvAssignDispatcherAndOrTruck.Columns["Truck_Assigned"].Visible = false;
                dgvAssignDispatcherAndOrTruck.Columns["Truck_To_Assign"].Visible = false;
                dgvAssignDispatcherAndOrTruck.Columns["Dispatcher_Assigned"].Visible = true;
                dgvAssignDispatcherAndOrTruck.Columns["Dispatcher_To_Assign"].Visible = true;
            }

            lblAssignmentHeader.Text = lblAssignHeaderText;
            btnDispatcherOrTruck.Text = btnAssignHeaderText;
            this.Text = lblAssignHeaderText;
        }

        /// <summary>
        /// Runs after each cell edit. It copies the chosen To Assign text into the Assigned cell to
        /// its left, colors the changed cells, and appends an entry to closingMatches for the truck
        /// or dispatcher column. Only the three combo columns are editable, so ColumnIndex - 1 is
        /// always the matching Assigned column.
        /// </summary>
        private void dgvAssignDispatcherAndOrTruck_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            List<string> defaultVerbiage_ = new List<string> { matchVerbiage_Spreadsheet_Co_Driver, matchVerbiage_Spreadsheet_Dispatcher, matchVerbiage_Spreadsheet_Truck };
            // Header cells report -1 indexes, and this check keeps the grid indexers in range.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvAssignDispatcherAndOrTruck.Rows[e.RowIndex].IsNewRow)
            {
                string lblOtherCardInfoText = "";
                lblotherCardInfo.Text = "";
                string newValue_ = dgvAssignDispatcherAndOrTruck[e.ColumnIndex, e.RowIndex].Value.ToString();
                // Choosing the placeholder clears the Assigned cell and resets the colors of that
                // cell and the driver cell. The To Assign cell's own color is left as it was.
                if (defaultVerbiage_.Contains(newValue_))
                {
                    dgvAssignDispatcherAndOrTruck[e.ColumnIndex - 1, e.RowIndex].Style.BackColor = dgvAssignDispatcherAndOrTruck.DefaultCellStyle.BackColor;
                    dgvAssignDispatcherAndOrTruck[e.ColumnIndex - 1, e.RowIndex].Value = "";
                    dgvAssignDispatcherAndOrTruck["DriverNumberOne", e.RowIndex].Style.BackColor = dgvAssignDispatcherAndOrTruck.DefaultCellStyle.BackColor;
                }
                else
                {
                    dgvAssignDispatcherAndOrTruck[e.ColumnIndex - 1, e.RowIndex].Style.BackColor = cardAssignmentBackColor;
                    dgvAssignDispatcherAndOrTruck[e.ColumnIndex, e.RowIndex].Style.BackColor = cardAssignmentBackColor;
                    // FormattedValue is copied rather than Value because the dispatcher column's
                    // value is the staff number. Copying it puts the full display text in the
                    // Assigned cell, which then differs from the database until the edit is saved.
                    dgvAssignDispatcherAndOrTruck[e.ColumnIndex - 1, e.RowIndex].Value = dgvAssignDispatcherAndOrTruck[e.ColumnIndex, e.RowIndex].FormattedValue.ToString();
                    dgvAssignDispatcherAndOrTruck["DriverNumberOne", e.RowIndex].Style.BackColor = cardAssignmentBackColor;
                }

                string key_Truck_To_Assign_ = "Truck_To_Assign";
                string key_Dispatcher_To_Assign_ = "Dispatcher_To_Assign";
                string key_Driver_ = "DriverNumberOne";
                string driver_ = "";

                if (dgvAssignDispatcherAndOrTruck[key_Driver_, e.RowIndex].Value != null)
                {
                    driver_ = dgvAssignDispatcherAndOrTruck[key_Driver_, e.RowIndex].Value.ToString();
                }
                // Recovers the driver number from the display text. This matches the driver_number
                // stored in openingMatches, so save can find the row's db_id.
                driver_ = get_id_only(driver_);

                if ((dgvAssignDispatcherAndOrTruck.Columns[key_Dispatcher_To_Assign_].Index == e.ColumnIndex))
                {
                    string newDispatcher_ = null;

                    if (dgvAssignDispatcherAndOrTruck[key_Dispatcher_To_Assign_, e.RowIndex].Value != null)
                    {
                        newDispatcher_ = dgvAssignDispatcherAndOrTruck[key_Dispatcher_To_Assign_, e.RowIndex].Value.ToString();
                    }


                    // Choosing the placeholder means unassign, so match_number becomes null.
                    // Otherwise the staff number passes through get_id_only, which keeps it
                    // unchanged unless it contains spaces or doubled dashes or dots.
                    if (newDispatcher_ == matchVerbiage_Spreadsheet_Dispatcher)
                    {
                        newDispatcher_ = null;
                    }
                    else
                    {
                        newDispatcher_ = get_id_only(newDispatcher_);
                    }

                    driverPlusMatch driverDispatcher = new driverPlusMatch() { driver_number = driver_, match_number = newDispatcher_, match_dept = "1005" };
                    closingMatches.Add(driverDispatcher);
                }
                else if ((dgvAssignDispatcherAndOrTruck.Columns[key_Truck_To_Assign_].Index == e.ColumnIndex))
                {
                    // Starts as "" and, unlike the dispatcher branch, is not null when the cell is
                    // empty. The truck value is the full display text, which is reduced to
                    // TrNumber below.
                    string newTruck_ = "";

                    if (dgvAssignDispatcherAndOrTruck[key_Truck_To_Assign_, e.RowIndex].Value != null)
                    {
                        newTruck_ = dgvAssignDispatcherAndOrTruck[key_Truck_To_Assign_, e.RowIndex].Value.ToString();
                    }


                    if (newTruck_ == matchVerbiage_Spreadsheet_Truck)
                    {
                        newTruck_ = null;
                    }
                    else
                    {
                        newTruck_ = get_id_only(newTruck_);
                    }

                    // Entries are appended, never replaced. Choosing twice for one driver adds two
                    // entries, and save keeps the later one.
                    driverPlusMatch driverTruck = new driverPlusMatch() { driver_number = driver_, match_number = newTruck_, match_dept = "1003" };
                    closingMatches.Add(driverTruck);
                }

                lblotherCardInfo.Text = lblOtherCardInfoText;
                lblotherCardInfo.BackColor = Color.Orange;
                lblotherCardInfo.TextAlign = ContentAlignment.MiddleCenter;
            }
        }

        private void lblotherCardInfo_Click(object sender, EventArgs e)
        {
            lblotherCardInfo.Text = "";
        }


        /// <summary>
        /// One driver's link to a truck (match_dept "1003") or to a dispatcher ("1005"). db_id is
        /// the existing assignment row id, or -1 when there is none, and insertSQL is true exactly
        /// when db_id is -1 or less.
        /// </summary>
        public class driverPlusMatch
        {
            public string driver_number { get; set; }
            public string match_number { get; set; }
            public string match_dept { get; set; }
            /// <summary>
            /// Joins the three parts with underscores. Driver D12, truck T7 and dept 1003 give
            /// "D12_T7_1003", and a null match_number joins as empty, giving "D12__1003".
            /// </summary>
            public string driverMatchKey { get { return string.Join("_", this.driver_number, this.match_number, this.match_dept); } }
            public bool insertSQL { get { bool isNew = true; if (this.db_id > -1) { isNew = false; } return isNew; } }
            public long db_id { get; set; } = -1;
        }

        /// <summary>
        /// Returns the first space-separated token of the trimmed text, then collapses "--" to "-"
        /// and ".." to ".". Null, empty or whitespace gives "". For example, "T7 - VIN - Year Make
        /// Model -  (Active) " gives "T7" and "A--1 x" gives "A-1". Each replacement runs once, so
        /// "a---b" becomes "a--b".
        /// </summary>
        public static Func<string, string> get_id_only = (z) =>
        {
            string id_ = "";
            if (!string.IsNullOrWhiteSpace(z))
            {
                string[] id_s = z.Trim().Split(' ');
                if (id_s.Length > 0)
                {
                    id_ = id_s[0].Trim();
                }
            }
            return id_.Replace("--", "-").Replace("..", ".");
        };

        /// <summary>
        /// Writes the last edit per driver and department. An existing current assignment row gets
        /// its truck or dispatcher replaced, and otherwise a new row starts today with no end date.
        /// Afterwards the load handler rebuilds the grid from the database and clears
        /// closingMatches.
        /// </summary>
        private void btnSaveAssignments_Click(object sender, EventArgs e)
        {
            Helper.CreateDataTable(this.openingMatches);
            // Paired with the call in finally, which runs on both success and failure.
            showAlert.getProcessingCounter("ASSIGNMENTS", "Saving assignments...", 2000);
            try
            {
                // The user name is stamped as submittedBy on inserted rows only. Updates pass just
                // the id, driver and match.
                string userName_ = time.getUserName();
                // closingMatches holds one entry per edit, so only the last edit per driver and
                // department is written.
                foreach (driverPlusMatch dv in this.closingMatches.GroupBy(a => a.driver_number + "_" + a.match_dept).Select(g => g.Last()).ToList())
                {
                    // Grouping example: edits D12 to T5 and then D12 to T7 in the truck column
                    // share the key "D12_1003". GroupBy keeps input order, so Last picks T7.
                    if (dv.match_dept == "1003")
                    {
                        // openingMatches holds one truck entry per grid row, so for a driver
                        // listed once this list has a single id, which is -1 when the driver had
                        // no current row. Max picks the highest id if the driver appears in
                        // several rows.
                        List<long> dtIDS_ = openingMatches.Where(a => (a.driver_number == dv.driver_number) && a.match_dept == "1003").Select(a => a.db_id).ToList();
                        if (dtIDS_.Count > 0)
                        {
                            dv.db_id = dtIDS_.Max();
                            // When db_id is above -1 the row already exists, so only
                            // AssignDriversTrucksID, Driver and Truck are passed. Dates, carrier
                            // and submitter are not passed.
                            if (!dv.insertSQL)
                            {
                                updateData.insertUpdateSQL("AssignDriversTrucksID,Driver,Truck", "tblAssignDriversTrucks", "AssignDriversTrucksID", new List<object> { dv.db_id, dv.driver_number, dv.match_number, });
                            }
                            else
                            {
                                // No current row: passes null for the id, today as AssignDateFrom,
                                // a null AssignDateTo, the carrier's Item1, and the submitting
                                // user and time. The values match the column list by position.
                                updateData.insertUpdateSQL("AssignDriversTrucksID,Driver,Truck,AssignDateFrom,AssignDateTo,MC_Number,submittedBy,submittedTime", "tblAssignDriversTrucks", "AssignDriversTrucksID", new List<object> { null, dv.driver_number, dv.match_number, DateTime.Now.ToString("yyyy-MM-dd"), null, Helper.carrier.Item1, userName_, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                            }
                        }
                        else
                        {
                            // The driver had no entry in openingMatches at all, so the same insert
                            // is used.
                            updateData.insertUpdateSQL("AssignDriversTrucksID,Driver,Truck,AssignDateFrom,AssignDateTo,MC_Number,submittedBy,submittedTime", "tblAssignDriversTrucks", "AssignDriversTrucksID", new List<object> { null, dv.driver_number, dv.match_number, DateTime.Now.ToString("yyyy-MM-dd"), null, Helper.carrier.Item1, userName_, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                        }
                    }
                    else if (dv.match_dept == "1005")
                    {
                        // Same lookup for dispatcher entries.
                        List<long> dtIDS_ = openingMatches.Where(a => (a.driver_number == dv.driver_number) && a.match_dept == "1005").Select(a => a.db_id).ToList();
                        if (dtIDS_.Count > 0)
                        {
                            dv.db_id = dtIDS_.Max();
                            if (!dv.insertSQL)
                            {
                                updateData.insertUpdateSQL("AssignDispatchersDriversID,Driver,Dispatcher", "tblAssignDispatchersDrivers", "AssignDispatchersDriversID", new List<object> { dv.db_id, dv.driver_number, dv.match_number });
                            }
                            else
                            {
                                // The column list puts Dispatcher before Driver, so match_number
                                // comes before driver_number in the values. TargetAmount is 0 and
                                // both target dates are null.
                                updateData.insertUpdateSQL("AssignDispatchersDriversID,Dispatcher,Driver,AssignDateFrom,AssignDateTo,TargetAmount,TargetDateFrom,TargetDateTo,MC_Number,submittedBy,submittedTime", "tblAssignDispatchersDrivers", "AssignDispatchersDriversID", new List<object> { null, dv.match_number, dv.driver_number, DateTime.Now.ToString("yyyy-MM-dd"), null, 0, null, null, Helper.carrier.Item1, userName_, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                            }
                        }
                        else
                        {
                            updateData.insertUpdateSQL("AssignDispatchersDriversID,Dispatcher,Driver,AssignDateFrom,AssignDateTo,TargetAmount,TargetDateFrom,TargetDateTo,MC_Number,submittedBy,submittedTime", "tblAssignDispatchersDrivers", "AssignDispatchersDriversID", new List<object> { null, dv.match_number, dv.driver_number, DateTime.Now.ToString("yyyy-MM-dd"), null, 0, null, null, Helper.carrier.Item1, userName_, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                        }
                    }
                }
                // Reloading replaces openingMatches with the new ids and empties closingMatches,
                // so saving again does not write the same edits twice. It also rebuilds the grid
                // and resets the view from assignDispatcherOrTruck.
                frmAssignDriverDispatchTruckNew_Load(this, EventArgs.Empty);
            }
            catch
            {
                // Any exception stops the loop and skips the reload, so closingMatches and the
                // grid keep their current state.
                return;
            }
            finally
            {
                // Runs on both success and failure, calling getProcessingCounter with empty text
                // after the earlier call.
                showAlert.getProcessingCounter("", "");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
