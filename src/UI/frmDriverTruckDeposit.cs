/*
 * Shows and records security-deposit transactions for one driver and truck, and replaces the
 * window frame with docked panels, one of which works as a title bar. The three static fields must
 * be set before the form is created, because the constructor reads them once to load the deposit
 * rows through updateDepositBalances. That method binds a status-enriched copy of the rows to the
 * grid and keeps the raw rows in a hidden combo box, so the truck-list handler can recompute
 * totals without querying again. Saving validates the inputs and inserts a deposit row, and for
 * Collect or Refund it also adds an expense row. It then reloads through updateDepositBalances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Only one instance is meant to stay open: the constructor closes any earlier form whose
    /// window handle is stored in Helper.driverTruckDeposit_new_handle, then stores its own handle
    /// there.
    /// </summary>
    public class frmDriverTruckDeposit : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts hidden in InitializeComponent and is made visible by the constructor after the
        /// balances are loaded.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDepositAccount;
        /// <summary>
        /// Hidden combo box used as storage: updateDepositBalances puts the unfiltered deposit
        /// DataTable in its DataSource, and cmbDepositAccountTruckList_SelectedIndexChanged casts
        /// it back to sum per truck.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDepositAccountTruckDepositHolder;
        private System.Windows.Forms.Label label561;
        /// <summary>
        /// Filled with the trucks found in loads and in deposit rows, plus the requested truck. Its
        /// trimmed text is both the filter for the totals and the truck number written on save.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDepositAccountTruckList;
        /// <summary>
        /// Holds the staff number that the save handler reads back as the driver id, so it must be
        /// set before any save.
        /// </summary>
        private System.Windows.Forms.Label lblDepositAccountDriverNumber;
        /// <summary>
        /// Shows "Pending Amount" over the sum of unsettled Collect and Refund rows for the
        /// selected truck.
        /// </summary>
        private System.Windows.Forms.Label lblDepositAccountNotYetCollected;
        /// <summary>
        /// Maps to the "Adjust" activity: the amount keeps the sign it was entered with, and no
        /// expense row is written.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxDepositAccountStartingBalance;
        private System.Windows.Forms.Label label513;
        /// <summary>
        /// Maps to "Refund": the saved amount is forced negative and goes to the refundable column
        /// of the expense row.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxDepositAccountRefund;
        /// <summary>
        /// Maps to "Collect": the saved amount is forced positive and goes to the expense amount
        /// column.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxDepositAccountCollect;
        private System.Windows.Forms.Button btnDepositAccountSave;
        private System.Windows.Forms.TextBox txtDepositAccountAmount;
        /// <summary>
        /// Masked as 00/00/0000. On Leave it is normalized, or cleared when the date is before
        /// 2010.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox mtxtDepositAccountDate;
        private System.Windows.Forms.Label label515;
        private System.Windows.Forms.Label label514;
        /// <summary>
        /// Shows the sum of Adjust rows plus all settled rows for the selected truck.
        /// </summary>
        private System.Windows.Forms.Label lblDepositAccountCurrent;
        private System.Windows.Forms.Label label512;
        private System.Windows.Forms.DataGridView dgvViewDepositTransactions;

        /// <summary>
        /// Static inputs read only in the constructor. A new form picks up whatever values were
        /// last assigned here.
        /// </summary>
        public static string driverNumberForDeposits = "";
        public static string deptNumberForDeposits = "";
        /// <summary>
        /// An empty truck number still takes part in the OR match of the deposit query, and it is
        /// appended to the truck list as an entry.
        /// </summary>
        public static string truckNumberForDeposits = "";

        /// <summary>
        /// The order matters here: controls are created first, the label is filled before the
        /// balances load, and formatDGVs runs after updateDepositBalances because it looks up
        /// columns such as Debit and ViewDoc by name, and those come from the table bound there.
        /// </summary>
        public frmDriverTruckDeposit()
        {
            this.InitializeComponent();
            this.BackColor = appColors.lightLightGray;

            lblDepositAccountDriverNumber.Text = driverNumberForDeposits;
            // Loads the grid, the truck list, and both totals for the driver, department and truck
            // given through the static fields.
            updateDepositBalances(
                driverNumberForDeposits,
                deptNumberForDeposits,
                truckNumberForDeposits
                );
            this.groupBoxDepositAccount.Visible = true;
            this.formatDGVs();

            //Only show one instance of frmDriverTruckDeposit
            Form frmOpen = Helper.driverTruckDeposit_new_handle == IntPtr.Zero ? 
                null : Control.FromHandle(Helper.driverTruckDeposit_new_handle) as Form;
            // A form still mapped to the stored handle is an earlier instance, and it is closed
            // before this one records its own handle.
            if (frmOpen != null)
            {
                frmOpen.Close();
            }
            // Reading Handle creates the window handle if it does not exist yet, so the stored
            // value is valid for the next instance's lookup.
            Helper.driverTruckDeposit_new_handle = this.Handle;

            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // The title includes the driver number, although the border style is set to None at
            // the end of the constructor.
            this.Text = "Truck Or Driver Deposits (Driver# " + driverNumberForDeposits + ")";
            TopMost = true;


            //DISABLE STANDARD HEADER  & ADD NEW CLOSE & MINIMIZE BUTTONS


            List<string> panelNames = new List<string>();
            // The four names are matched in the loop below to choose each panel's dock side and
            // thickness: 7 pixels for bottom, left and right, and 29 pixels for the top.
            panelNames.Add("panelBottomBorder");
            panelNames.Add("panelLeftBorder");
            panelNames.Add("panelRightBorder");
            panelNames.Add("panelTopBorder");

            foreach (string panelName in panelNames)
            {
                Panel p = new Panel();
                p.Name = panelName;
                p.Visible = true;

                p.BackColor = appColors.lightLightGrayText;

                if (p.Name == "panelBottomBorder")
                {
                    p.Height = 7;
                    p.Dock = DockStyle.Bottom;
                }

                if (p.Name == "panelLeftBorder")
                {
                    p.Width = 7;
                    p.Dock = DockStyle.Left;
                }

                if (p.Name == "panelRightBorder")
                {
                    p.Width = 7;
                    p.Dock = DockStyle.Right;
                }

                // The top panel gets the version label and the minimize, maximize and close
                // buttons, and a double-click on it toggles between maximized and normal.
                if (p.Name == "panelTopBorder")
                {
                    p.Height = 29;
                    p.Dock = DockStyle.Top;
                    p.BackColor = appColors.lightNavy2;
                    p.Location = new Point(0, 0);

                    Label labelELNEBEXVersion2 = new Label();
                    labelELNEBEXVersion2.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion2.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion2.Location = new Point(3, 7);
                    labelELNEBEXVersion2.AutoSize = true;
                    labelELNEBEXVersion2.Size = new Size(263, 17);
                    labelELNEBEXVersion2.Font = new Font("Microsoft Sans Serif", 10F,
                        System.Drawing.FontStyle.Regular);
                    labelELNEBEXVersion2.ForeColor = appColors.lightLightGrayText;

                    p.DoubleClick += new EventHandler(panelMain_DoubleClick);

                    Button buttonClose = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F,
                        System.Drawing.FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    // These starting positions are provisional. They are recomputed near the end
                    // of this block, once the docked panel has its real width.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new EventHandler(buttonClose_Click);

                    Button buttonMaximize = new Button();

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10F,
                        System.Drawing.FontStyle.Bold);
                    buttonMaximize.Location = new Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new EventHandler(buttonMaximize_Click);

                    Button buttonMinimize = new Button();

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10F,
                        System.Drawing.FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new EventHandler(buttonMinimize_Click);

                    // Each child created here must be set visible and added to the panel before it
                    // shows.
                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    p.Controls.Add(buttonClose);
                    p.Controls.Add(buttonMaximize);
                    p.Controls.Add(buttonMinimize);
                    p.Controls.Add(labelELNEBEXVersion2);
                    labelELNEBEXVersion2.BringToFront();
                    labelELNEBEXVersion2.Visible = true;

                    // The panel is added and docked before the button positions are computed,
                    // because p.Width is only meaningful once it is docked to the form.
                    this.Controls.Add(p);
                    p.BringToFront();
                    moveControl.moveOtherWithMouse(p, this);
                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();
                    // The buttons sit right-aligned, 3 pixels from the edge. With a 667-pixel
                    // panel and 37-pixel buttons, minimize lands at x=553, maximize at 590 and
                    // close at 627.
                    buttonMinimize.Location = new Point(p.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point(p.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point(p.Width - (buttonClose.Width) - 3, 1);
                }
                else
                {
                    // BringToFront keeps each border panel above the group box and grid that
                    // InitializeComponent added earlier.
                    this.Controls.Add(p);
                    p.BringToFront();
                }
            }

            //Dock all 4 panels around the Form for easy drag and accessibility
            //Add title, minimize and close options to this new panel, then move the panel around with the mouse
            // so that users can drag the form without using the standard header (which has been removed)


            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Same toggle as the maximize button. It is wired to the top panel's DoubleClick.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Replaces the standard minimize action, since the border style is set to None.
        /// </summary>
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Switches between Maximized and Normal. A minimized window becomes maximized.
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
        /// Closing this form leaves the handle in Helper.driverTruckDeposit_new_handle. The next
        /// instance's lookup then finds no open form for it.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies the shared grid styling and then the column layout for the deposit grid. It must
        /// run after a table with the expected columns is bound, because the column lookups by name
        /// below assume those columns exist.
        /// </summary>
        private void formatDGVs()
        {
            List<DataGridView> dataGridViews = new List<DataGridView>();
            dataGridViews.Add(dgvViewDepositTransactions);

            foreach (var dataGridView in dataGridViews)
            {
                dataGridView.EnableHeadersVisualStyles = false;

                dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(
                    Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Regular);
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
                dataGridView.DefaultCellStyle.BackColor = Color.LightSkyBlue;
                dataGridView.GridColor = Color.WhiteSmoke;
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
                dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                dataGridView.BackgroundColor = Color.LightSkyBlue;
                dataGridView.AllowUserToAddRows = false;
                dataGridView.RowHeadersVisible = false;
                dataGridView.DefaultCellStyle.Font = new Font(
                    Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Regular);
                // With Fill mode, the FillWeight values set below split the width in proportion.
                // The visible columns are Date 55, Amount 100, Truck Number 55, Activity_Status
                // 130 and Settled 100, so Date takes 55/440, or about 12.5% of the width.
                dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dataGridView.ColumnHeadersHeight = 40;

                if (dataGridView.Name == "dataGridView4" || dataGridView.Name == "dataGridView5")
                {
                    try
                    {
                        dataGridView.Columns["Choose"].DefaultCellStyle.BackColor = Color.SteelBlue;
                    }
                    catch { }
                }
            }

            // The "C2" format shows Debit as currency with two decimals in the current culture, so
            // refunds stored as negative amounts show as negative currency.
            dgvViewDepositTransactions.Columns["Debit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvViewDepositTransactions.Columns["Debit"].DefaultCellStyle.Format = "C2";
            dgvViewDepositTransactions.Columns["Date"].FillWeight = 55;
            // SettleDocName and Activity are hidden because their content is presented through the
            // ViewDoc and Activity_Status columns. SettleDocName stays in the bound row so the
            // cell-click handler can read it.
            dgvViewDepositTransactions.Columns["SettleDocName"].Visible = false;
            dgvViewDepositTransactions.Columns["Activity"].Visible = false;
            dgvViewDepositTransactions.Columns["Activity_Status"].FillWeight = 130;

            dgvViewDepositTransactions.Columns["TruckNumber"].FillWeight = 55;
            dgvViewDepositTransactions.Columns["ViewDoc"].FillWeight = 100;
            dgvViewDepositTransactions.Columns["Debit"].HeaderText = "Amount";
            dgvViewDepositTransactions.Columns["TruckNumber"].HeaderText = "Truck Number";
            dgvViewDepositTransactions.Columns["ViewDoc"].HeaderText = "Settled";
        }

        /// <summary>
        /// Entries longer than three characters are parsed by formatMy with the arguments 1 and 2.
        /// A date before 1 January 2010 clears the field. Otherwise the field is rewritten in the
        /// DateToDisplay form, which the save handler later reads back with DateTime.TryParse.
        /// </summary>
        private void mtxtDepositAccountDate_Leave(object sender, EventArgs e)
        {
            if (mtxtDepositAccountDate.Text.Length > 3)
            {
                DateTime ticketDate = new BusinessLogic.formats.formatMy(mtxtDepositAccountDate.Text,
                    1, 2).DateDate;

                mtxtDepositAccountDate.Text = ticketDate < new DateTime(2010, 1, 1) ? "" :
                    new BusinessLogic.formats.formatMy(mtxtDepositAccountDate.Text, 1, 2).DateToDisplay;
            }
        }

        /// <summary>
        /// Rewrites a non-blank amount in display money format. The save handler converts it back
        /// with moneyFormat_to_db before it is stored.
        /// </summary>
        private void txtDepositAccountAmount_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtDepositAccountAmount.Text))
            {
                txtDepositAccountAmount.Text = BusinessLogic.formats.format.moneyFormat_to_display(
                    txtDepositAccountAmount.Text);
            }
        }

        /// <summary>
        /// A null value becomes an empty string before escaping. This is used for the staff, truck
        /// and department values that are concatenated into the queries of updateDepositBalances.
        /// </summary>
        private static string escapeSql(string value)
        {
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value ?? "");
        }

        /// <summary>
        /// Reads the carrier's deposit rows for the department where either the staff number or the
        /// truck number matches, so deposits for that truck under other staff are included. It
        /// binds a copy with derived columns to the grid, rebuilds the truck list, computes the two
        /// totals and clears the input fields.
        /// </summary>
        private void updateDepositBalances(string staffID, string _dept, string truck_number = "")
        {
            DataTable dt = DataAccess.getData.get_dt(
                "SELECT Date,Debit,SettleDocName,Activity,TruckNumber FROM tblDepositLoanAccounts " +
                "WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND " +
                "(StaffNumber = '" + escapeSql(staffID) + "' OR TruckNumber = '" + escapeSql(truck_number) + "') AND " +
                "Dept = '" + escapeSql(_dept) + "'");

            // The copy gets the extra display columns, while dt stays unchanged for the hidden
            // combo box and for the sums below.
            DataTable dt_ = dt.Copy();

            if (!dt_.Columns.Contains("Activity_Status"))
            {
                dt_.Columns.Add("Activity_Status", typeof(string));
            }
            if (!dt_.Columns.Contains("ViewDoc"))
            {
                // This is a computed expression column: each row shows "View Settlement" when
                // SettleDocName is non-empty, and the cell-click handler only opens a document
                // from this column.
                dt_.Columns.Add("ViewDoc", typeof(string), "IIF(SettleDocName <> '', 'View Settlement', '')");
            }

            // A row with a settlement document is treated as done and gets the past tense, such as
            // "Collected". A row without one is pending and gets "To Collect" or "To Refund".
            // Adjust is "Adjusted" either way, and any other Activity value leaves the status
            // empty.
            foreach (DataRow row in dt_.AsEnumerable())
            {
                if (!string.IsNullOrWhiteSpace(row["SettleDocName"].ToString()))
                {
                    if (row["Activity"].ToString() == "Collect")
                    {
                        row["Activity_Status"] = "Collected";
                    }
                    else if (row["Activity"].ToString() == "Refund")
                    {
                        row["Activity_Status"] = "Refunded";
                    }
                    else if (row["Activity"].ToString() == "Adjust")
                    {
                        row["Activity_Status"] = "Adjusted";
                    }
                }
                else
                {
                    if (row["Activity"].ToString() == "Collect")
                    {
                        row["Activity_Status"] = "To Collect";
                    }
                    else if (row["Activity"].ToString() == "Refund")
                    {
                        row["Activity_Status"] = "To Refund";
                    }
                    else if (row["Activity"].ToString() == "Adjust")
                    {
                        row["Activity_Status"] = "Adjusted";
                    }
                }
            }

            dgvViewDepositTransactions.DataSource = dt_;

            // The first SELECT names the result column tTruck for both halves of the UNION, and
            // UNION drops duplicate truck numbers. Blank truck values are filtered out before the
            // list is built.
            List<string> nonNullTrucks = DataAccess.getData.get_dt(
                "SELECT DISTINCT LoadTruck AS tTruck FROM tblLoads1 WHERE " +
                "LoadThisCo = '" + Helper.carrier.Item1 + "' AND " +
                "LoadDriver1 = '" + escapeSql(staffID) + "' UNION " +
                "SELECT DISTINCT TruckNumber FROM tblDepositLoanAccounts WHERE " +
                "MC_Number = '" + Helper.carrier.Item1 + "' AND " +
                "StaffNumber = '" + escapeSql(staffID) + "' AND Dept = '" + escapeSql(_dept) + "'")
                .AsEnumerable()
                .Where(dr => !string.IsNullOrWhiteSpace(dr["tTruck"].ToString()))
                .Select(dr => dr["tTruck"].ToString())
                .ToList();

            // The requested truck is appended when absent, including an empty string, so the list
            // ends up with at least one entry.
            if (!nonNullTrucks.Contains(truck_number))
            {
                nonNullTrucks.Add(truck_number);
            }
            // Only the DataSource matters for later code. DisplayMember and ValueMember just keep
            // the hidden combo box bindable.
            cmbDepositAccountTruckDepositHolder.DataSource = dt;
            cmbDepositAccountTruckDepositHolder.DisplayMember = "Activity";
            cmbDepositAccountTruckDepositHolder.ValueMember = "Debit";
            cmbDepositAccountTruckList.Text = "";
            // Clearing before AddRange keeps reloads after a save from piling up duplicate trucks.
            cmbDepositAccountTruckList.Items.Clear();
            cmbDepositAccountTruckList.Items.AddRange(nonNullTrucks.ToArray());



            // Both totals stay 0 when the query returns no rows.
            double sCurrentDeposit = 0, sNotCollectedDeposit = 0;

            if (dt.Rows.Count > 0)
            {
                List<string> _activities = new List<string>()
                {
                    "Collect", "Refund"
                };

                if (nonNullTrucks.Count < 1)
                {
                    // These sums cover all trucks, with no truck filter applied.
                    double.TryParse(dt.AsEnumerable()
                        .Where(a => a["Activity"].ToString() == "Adjust" ||
                            a["SettleDocName"].ToString() != "")
                        .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(), out sCurrentDeposit);
                    double.TryParse(dt.AsEnumerable()
                        .Where(a => _activities.Contains(a["Activity"].ToString()) &&
                            a["SettleDocName"].ToString() == "")
                        .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(), out sNotCollectedDeposit);
                }
                else
                {
                    // The requested truck becomes the default filter, or the first truck in the
                    // combined list when none was passed in, and the totals are computed for that
                    // truck only. The list order comes from the UNION query.
                    string selectedTruck = (string.IsNullOrWhiteSpace(truck_number) ?
                        nonNullTrucks[0] : truck_number).Trim();
                    // Row truck numbers are trimmed before comparing, so "T12 " in the table
                    // matches a selected "T12".
                    double.TryParse(dt.AsEnumerable()
                        .Where(a => a["Activity"].ToString() == "Adjust" ||
                            a["SettleDocName"].ToString() != "")
                        .Where(b => b["TruckNumber"].ToString().Trim() == selectedTruck)
                        .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(), out sCurrentDeposit);
                    double.TryParse(dt.AsEnumerable()
                        .Where(a => _activities.Contains(a["Activity"].ToString()) &&
                            a["SettleDocName"].ToString() == "")
                        .Where(b => b["TruckNumber"].ToString().Trim() == selectedTruck)
                        .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(), out sNotCollectedDeposit);
                    // Shows the truck that the totals were computed for, so a save without a
                    // change uses that truck.
                    cmbDepositAccountTruckList.Text = selectedTruck;
                }
            }



            // The input fields are cleared after each reload, which also empties them after a
            // successful save.
            lblDepositAccountCurrent.Text = BusinessLogic.formats.format.moneyFormat_to_display(sCurrentDeposit.ToString());
            lblDepositAccountNotYetCollected.Text = ("Pending Amount" + "\n" + BusinessLogic.formats.format.moneyFormat_to_display(sNotCollectedDeposit.ToString()));
            lblDepositAccountNotYetCollected.TextAlign = ContentAlignment.MiddleCenter;
            mtxtDepositAccountDate.Text = "";
            txtDepositAccountAmount.Text = "";
        }

        /// <summary>
        /// Recomputes both totals for the truck now in the list, using the table kept in the hidden
        /// combo box, with the same rules as updateDepositBalances. The selected text is not
        /// trimmed while row values are. Any exception, such as an empty DataSource before the
        /// first load, is swallowed and the labels keep their last values.
        /// </summary>
        private void cmbDepositAccountTruckList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<string> _activities = new List<string>()
                {
                    "Collect", "Refund"
                };
                DataTable dt = (DataTable)cmbDepositAccountTruckDepositHolder.DataSource;
                double sCurrentDeposit = 0, sNotCollectedDeposit = 0;

                string selectedTruck = cmbDepositAccountTruckList.Text;
                double.TryParse(dt.AsEnumerable()
                .Where(a => a["Activity"].ToString() == "Adjust" ||
                    a["SettleDocName"].ToString() != "")
                .Where(b => b["TruckNumber"].ToString().Trim() == selectedTruck)
                    .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(),
                    out sCurrentDeposit);
                double.TryParse(dt.AsEnumerable()
                    .Where(a => _activities.Contains(a["Activity"].ToString()) &&
                        a["SettleDocName"].ToString() == "")
                .Where(b => b["TruckNumber"].ToString().Trim() == selectedTruck)
                    .Sum(b => Convert.ToDouble(b["Debit"].ToString())).ToString(),
                    out sNotCollectedDeposit);

                lblDepositAccountCurrent.Text = BusinessLogic.formats.format.moneyFormat_to_display(
                    sCurrentDeposit.ToString());
                lblDepositAccountNotYetCollected.Text = ("Pending Amount" + "\n" +
                    BusinessLogic.formats.format.moneyFormat_to_display(sNotCollectedDeposit.ToString()));
            }
            catch { }
        }

        /// <summary>
        /// Validates the inputs in order (truck exists, driver and truck present, date and amount,
        /// exactly one activity), then inserts the deposit row. For Collect or Refund it also
        /// writes a linked expense row, and then reloads the view. Any failed check shows a message
        /// and returns before writing.
        /// </summary>
        private void btnDepositAccountSave_Click(object sender, EventArgs e)
        {
            #region add new deposit
            string staffID, deprtCode, ledger, transactionDate, depositAmount, truckNumber;

            staffID = lblDepositAccountDriverNumber.Text;
            deprtCode = Dept.DRIVER_DOCUMENTS;
            ledger = "Security Deposit";
            DateTime parsedDate;
            // DateTime.TryParse uses the current culture. Success yields a 10-character yyyy-MM-dd
            // string, which is what the length check below tests.
            transactionDate = DateTime.TryParse(mtxtDepositAccountDate.Text, out parsedDate) ?
                parsedDate.ToString("yyyy-MM-dd") : "";
            depositAmount = BusinessLogic.formats.format.moneyFormat_to_db(txtDepositAccountAmount.Text);
            string pmtMethod = "";
            string activity = "";

            truckNumber = cmbDepositAccountTruckList.Text.Trim();

            // The truck must exist in Helper.master_Trucks. Single quotes are doubled because
            // DataTable.Select uses a filter expression with quoted string literals.
            if (Helper.master_Trucks.Select("TrNumber = '" + truckNumber.Replace("'", "''") + "'").Count() < 1)
            {
                BusinessLogic.messages.showAlert.msg_Info(
         "Please enter a valid Truck Number that has already been setup." +
         "\n\n If the truck is not yet setup, please complete the setup before you proceed.",
           "TRUCK NUMBER NOT FOUND IN THE DATABASE");
                return;
            }

            // For truck T12 the ledger becomes "Security Deposit Truck T12". It is used both as
            // the deposit ledger and as the expense type.
            ledger += " Truck " + truckNumber;

            if (staffID == "" || truckNumber == "")
            {
                return;
            }

            if (transactionDate.Length != 10 || txtDepositAccountAmount.Text == "")
            {
                BusinessLogic.messages.showAlert.msg_Info(
          "Please enter a valid date and amount before you proceed.", "MISSING DATA");
                return;
            }

            List<CheckBox> depositActivity = new List<CheckBox>()
                {
                    cbxDepositAccountCollect, cbxDepositAccountRefund, cbxDepositAccountStartingBalance
                };

            // Zero or more than one ticked checkbox is rejected, so exactly one activity drives
            // the sign handling below.
            if (depositActivity.Where(cbx => cbx.Checked).ToList().Count != 1)
            {
                BusinessLogic.messages.showAlert.msg_Info(
                "Please make a selection to either 'Collect', 'Refund' or 'Adjust' the deposit before you proceed.",
                "INVALID SELECTED DATA");
                return;
            }

            // Signs are normalized: for an entered 150 or -150, Collect stores "150" and Refund
            // stores "-150", while Adjust keeps whatever sign was typed.
            if (cbxDepositAccountCollect.Checked)
            {
                depositAmount = depositAmount.Replace("-", "");
                activity = "Collect";
            }
            else if (cbxDepositAccountRefund.Checked)
            {
                depositAmount = "-" + depositAmount.Replace("-", "");
                activity = "Refund";
            }
            else if (cbxDepositAccountStartingBalance.Checked)
            {
                activity = "Adjust";
            }

            string expenseFormPkID = null;
            string expenseDate = transactionDate;
            // The expense row splits the absolute amount. A refund goes into the refundable column
            // with zero expense, and any other activity goes into the expense amount. Example: a
            // Refund of 150 gives expenseAmount "0" and refundableAmount "150".
            string expenseAmount = cbxDepositAccountRefund.Checked ? "0" : depositAmount.Replace("-", "");
            string refundableAmount = cbxDepositAccountRefund.Checked ? depositAmount.Replace("-", "") : "0";
            string expenseType = ledger;
            // The expense row is attributed to the carrier company held in Helper.carrier.Item4,
            // with the location taken from its city and state.
            string expenseFor = Helper.carrier.Item4.compThisName;
            string expenseLocation = Helper.carrier.Item4.compCity + ", " + Helper.carrier.Item4.compState;
            string driverID = staffID;

            if (expenseDate == "" || expenseAmount == "" || expenseType == "" || driverID == "" || expenseFor == "")
            {
                BusinessLogic.messages.showAlert.msg_Info("Please make sure to enter all required info",
                     "Required Data Is Missing");
                return;
            }

            var cmd = string.Empty;
            cmd = "INSERT INTO tblExpenseForm (EntryID, DriverID," +
                "dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,dOther1) " +
                "VALUES(@EntryID, @DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@dOther1)";
            if (!string.IsNullOrWhiteSpace(expenseFormPkID))
            {
                cmd = "UPDATE tblExpenseForm SET dExpenseDate = @dExpenseDate," +
                "dSelectExpenseType= @dSelectExpenseType,dExpenseAmount = @dExpenseAmount,dExpenseAmountRefundable = @dExpenseAmountRefundable,dExpenseFor = @dExpenseFor,dExpenseLocation = @dExpenseLocation,expKey = @expKey,dOther1 = @dOther1 WHERE EntryID = @EntryID";
            }

            try
            {
                // Parameter names are split on commas and paired with the values by position, so
                // both lists must keep the same order and count. INSERT IGNORE skips a row that
                // the database rejects as a duplicate instead of raising an error. The returned
                // lastRow id is copied into the expense row's dOther1 as "DepositsTable" followed
                // by the id.
                string insertedPkID = DataAccess.updateData.update_with_Parameters(
                  "INSERT IGNORE INTO tblDepositLoanAccounts (DepositLoanAccountsID, StaffNumber," +
                  " Dept, Ledger, Date, Debit, MC_Number, submittedBy, PmtReference, dateSubmitted, Activity, TruckNumber) VALUES" +
                  "(NULL,@StaffNumber, @Dept, @Ledger, @Date, @Debit, @MC_Number, @submittedBy, @PmtReference, @dateSubmitted, @Activity, @TruckNumber)",
                  "@StaffNumber,@Dept,@Ledger,@Date,@Debit,@MC_Number,@submittedBy,@PmtReference,@dateSubmitted,@Activity,@TruckNumber"
                  .Split(',').ToList(),
                  values_str_: new List<string>()
                  {
                staffID, deprtCode, ledger, transactionDate, depositAmount,
                Helper.carrier.Item1, BusinessLogic.time_settings.time.getUserName(),
                pmtMethod, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), activity, truckNumber
                  }).lastRow.ToString();

                // Adjust entries record only the deposit row. Collect and Refund also get an
                // expense row in tblExpenseForm.
                if (!cbxDepositAccountStartingBalance.Checked)
                {
                    using (var nCon = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
                    {
                        nCon.Open();
                        using (var cmdC = new MySql.Data.MySqlClient.MySqlCommand(cmd, nCon))
                        {
                            cmdC.Parameters.AddWithValue("@EntryID", expenseFormPkID);
                            cmdC.Parameters.AddWithValue("@DriverID", staffID);
                            cmdC.Parameters.AddWithValue("@dExpenseDate", expenseDate.Replace("'", ""));
                            cmdC.Parameters.AddWithValue("@dSelectExpenseType", expenseType);
                            cmdC.Parameters.AddWithValue("@dExpenseAmount", expenseAmount);
                            cmdC.Parameters.AddWithValue("@dExpenseAmountRefundable", refundableAmount);
                            cmdC.Parameters.AddWithValue("@dExpenseFor", expenseFor);
                            cmdC.Parameters.AddWithValue("@dExpenseLocation", expenseLocation);
                            cmdC.Parameters.AddWithValue("@MC_Number", Helper.carrier.Item1);
                            // The key combines the carrier, the tick count of the deposit date,
                            // the absolute amount, the driver and the expense type, so two
                            // identical entries on the same day produce the same key.
                            cmdC.Parameters.AddWithValue("@expKey", string.Format("{0}_{1}_{2}_{3}_{4}",
                Helper.carrier.Item1, DateTime.Parse(expenseDate.Replace("'", "")).Ticks, expenseAmount, driverID, expenseType));
                            // The settlement document name starts empty for the new expense row.
                            cmdC.Parameters.AddWithValue("@SettleDocNameString", null);
                            cmdC.Parameters.AddWithValue("@dOther1", "DepositsTable" + insertedPkID);

                            try
                            {
                                cmdC.ExecuteNonQuery();
                            }
                            catch (System.Exception)
                            {
                                // On a failed insert, one retry is made with a random four-digit
                                // suffix on the key. A second failure is reported, and the
                                // deposit row stays without an expense row.
                                int random_number_ = new Random().Next(1000, 9999);
                                cmdC.Parameters.RemoveAt("@expKey");
                                cmdC.Parameters.AddWithValue("@expKey", string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
                Helper.carrier.Item1, DateTime.Parse(expenseDate.Replace("'", "")).Ticks, expenseAmount, driverID, expenseType, random_number_));

                                try
                                {
                                    cmdC.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    BusinessLogic.messages.showAlert.msg_Info(
                                        "The deposit was saved, but its expense entry could not be saved.\n\n" + ex.Message,
                                        "EXPENSE ENTRY NOT SAVED");
                                }
                            }
                        }
                    }
                }

                // Reloads with the same staff and truck, so the grid and totals show the new row.
                // An exception here is reported by the catch below as a save-or-refresh error.
                updateDepositBalances(
                staffID, Dept.DRIVER_DOCUMENTS, truckNumber);
                // Unticks all three activity boxes so the next save needs a fresh choice.
                foreach (var cbx in depositActivity)
                {
                    cbx.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                BusinessLogic.messages.showAlert.msg_Info(
                    "The deposit could not be saved or refreshed.\n\n" + ex.Message,
                    "DEPOSIT SAVE ERROR");
            }
            #endregion


            // Runs after the try/catch, so the open driver settlement is refreshed even when the
            // save raised an error. The earlier validation returns skip this step.
            if (frmSettlementsNew.isDriverSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Driver");
            }
        }

        /// <summary>
        /// Reacts only when the clicked cell is the row's ViewDoc cell, checked against
        /// CurrentCell. It then opens the settlement document named in that row's hidden
        /// SettleDocName column from the final-settlement documents department.
        /// </summary>
        private void dgvViewDepositTransactions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 &&
                dgvViewDepositTransactions["ViewDoc", e.RowIndex] == dgvViewDepositTransactions.CurrentCell)
            {
                BusinessLogic.formats.ManageDocuments.docViewerNewDoc(
                   dgvViewDepositTransactions["SettleDocName", e.RowIndex].Value.ToString(),
                   Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination,
                   "No", "No", "No", false, false, "");
            }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and wires the events: truck list SelectedIndexChanged, Save
        /// Click, date and amount Leave, and grid CellContentClick. The group box starts hidden,
        /// and the constructor shows it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDriverTruckDeposit));
            this.groupBoxDepositAccount = new System.Windows.Forms.GroupBox();
            this.cmbDepositAccountTruckDepositHolder = new System.Windows.Forms.ComboBox();
            this.label561 = new System.Windows.Forms.Label();
            this.cmbDepositAccountTruckList = new System.Windows.Forms.ComboBox();
            this.lblDepositAccountDriverNumber = new System.Windows.Forms.Label();
            this.lblDepositAccountNotYetCollected = new System.Windows.Forms.Label();
            this.cbxDepositAccountStartingBalance = new System.Windows.Forms.CheckBox();
            this.label513 = new System.Windows.Forms.Label();
            this.cbxDepositAccountRefund = new System.Windows.Forms.CheckBox();
            this.cbxDepositAccountCollect = new System.Windows.Forms.CheckBox();
            this.btnDepositAccountSave = new System.Windows.Forms.Button();
            this.txtDepositAccountAmount = new System.Windows.Forms.TextBox();
            this.mtxtDepositAccountDate = new System.Windows.Forms.MaskedTextBox();
            this.label515 = new System.Windows.Forms.Label();
            this.label514 = new System.Windows.Forms.Label();
            this.lblDepositAccountCurrent = new System.Windows.Forms.Label();
            this.label512 = new System.Windows.Forms.Label();
            this.dgvViewDepositTransactions = new System.Windows.Forms.DataGridView();
            this.groupBoxDepositAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewDepositTransactions)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDepositAccount
            // 
            this.groupBoxDepositAccount.BackColor = System.Drawing.Color.Orange;
            this.groupBoxDepositAccount.Controls.Add(this.cmbDepositAccountTruckDepositHolder);
            this.groupBoxDepositAccount.Controls.Add(this.label561);
            this.groupBoxDepositAccount.Controls.Add(this.cmbDepositAccountTruckList);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountDriverNumber);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountNotYetCollected);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountStartingBalance);
            this.groupBoxDepositAccount.Controls.Add(this.label513);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountRefund);
            this.groupBoxDepositAccount.Controls.Add(this.cbxDepositAccountCollect);
            this.groupBoxDepositAccount.Controls.Add(this.btnDepositAccountSave);
            this.groupBoxDepositAccount.Controls.Add(this.txtDepositAccountAmount);
            this.groupBoxDepositAccount.Controls.Add(this.mtxtDepositAccountDate);
            this.groupBoxDepositAccount.Controls.Add(this.label515);
            this.groupBoxDepositAccount.Controls.Add(this.label514);
            this.groupBoxDepositAccount.Controls.Add(this.lblDepositAccountCurrent);
            this.groupBoxDepositAccount.Controls.Add(this.label512);
            this.groupBoxDepositAccount.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDepositAccount.Location = new System.Drawing.Point(26, 37);
            this.groupBoxDepositAccount.Name = "groupBoxDepositAccount";
            this.groupBoxDepositAccount.Size = new System.Drawing.Size(336, 241);
            this.groupBoxDepositAccount.TabIndex = 449;
            this.groupBoxDepositAccount.TabStop = false;
            this.groupBoxDepositAccount.Text = "View/Add/Deduct Deposit Amounts";
            this.groupBoxDepositAccount.Visible = false;
            // 
            // cmbDepositAccountTruckDepositHolder
            // 
            this.cmbDepositAccountTruckDepositHolder.FormattingEnabled = true;
            this.cmbDepositAccountTruckDepositHolder.Location = new System.Drawing.Point(218, 104);
            this.cmbDepositAccountTruckDepositHolder.Name = "cmbDepositAccountTruckDepositHolder";
            this.cmbDepositAccountTruckDepositHolder.Size = new System.Drawing.Size(108, 25);
            this.cmbDepositAccountTruckDepositHolder.TabIndex = 429;
            this.cmbDepositAccountTruckDepositHolder.Text = "TruckDepositHolder";
            this.cmbDepositAccountTruckDepositHolder.Visible = false;
            // 
            // label561
            // 
            this.label561.AutoSize = true;
            this.label561.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label561.Location = new System.Drawing.Point(12, 109);
            this.label561.Name = "label561";
            this.label561.Size = new System.Drawing.Size(109, 19);
            this.label561.TabIndex = 428;
            this.label561.Text = "Truck Number:";
            // 
            // cmbDepositAccountTruckList
            // 
            this.cmbDepositAccountTruckList.FormattingEnabled = true;
            this.cmbDepositAccountTruckList.Location = new System.Drawing.Point(122, 106);
            this.cmbDepositAccountTruckList.Name = "cmbDepositAccountTruckList";
            this.cmbDepositAccountTruckList.Size = new System.Drawing.Size(88, 25);
            this.cmbDepositAccountTruckList.TabIndex = 427;
            this.cmbDepositAccountTruckList.SelectedIndexChanged += new System.EventHandler(this.cmbDepositAccountTruckList_SelectedIndexChanged);
            // 
            // lblDepositAccountDriverNumber
            // 
            this.lblDepositAccountDriverNumber.AutoSize = true;
            this.lblDepositAccountDriverNumber.Font = new System.Drawing.Font(Helper.font_name, 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepositAccountDriverNumber.Location = new System.Drawing.Point(193, 178);
            this.lblDepositAccountDriverNumber.Name = "lblDepositAccountDriverNumber";
            this.lblDepositAccountDriverNumber.Size = new System.Drawing.Size(50, 13);
            this.lblDepositAccountDriverNumber.TabIndex = 426;
            this.lblDepositAccountDriverNumber.Text = "label519";
            // 
            // lblDepositAccountNotYetCollected
            // 
            this.lblDepositAccountNotYetCollected.AutoSize = true;
            this.lblDepositAccountNotYetCollected.BackColor = System.Drawing.Color.LightGreen;
            this.lblDepositAccountNotYetCollected.Font = new System.Drawing.Font(Helper.font_name, 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepositAccountNotYetCollected.Location = new System.Drawing.Point(212, 55);
            this.lblDepositAccountNotYetCollected.Name = "lblDepositAccountNotYetCollected";
            this.lblDepositAccountNotYetCollected.Size = new System.Drawing.Size(120, 19);
            this.lblDepositAccountNotYetCollected.TabIndex = 425;
            this.lblDepositAccountNotYetCollected.Text = "Not Yet Collected";
            // 
            // cbxDepositAccountStartingBalance
            // 
            this.cbxDepositAccountStartingBalance.AutoSize = true;
            this.cbxDepositAccountStartingBalance.Font = new System.Drawing.Font(Helper.font_name, 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDepositAccountStartingBalance.Location = new System.Drawing.Point(15, 161);
            this.cbxDepositAccountStartingBalance.Name = "cbxDepositAccountStartingBalance";
            this.cbxDepositAccountStartingBalance.Size = new System.Drawing.Size(259, 19);
            this.cbxDepositAccountStartingBalance.TabIndex = 424;
            this.cbxDepositAccountStartingBalance.Text = "Click To Enter Starting/Adjusting Amount";
            this.cbxDepositAccountStartingBalance.UseVisualStyleBackColor = true;
            // 
            // label513
            // 
            this.label513.AutoSize = true;
            this.label513.BackColor = System.Drawing.Color.Yellow;
            this.label513.Font = new System.Drawing.Font(Helper.font_name, 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label513.Location = new System.Drawing.Point(11, 189);
            this.label513.Name = "label513";
            this.label513.Size = new System.Drawing.Size(174, 38);
            this.label513.TabIndex = 423;
            this.label513.Text = "Funds Collected/Refunded\r\nvia the Driver Settlement";
            // 
            // cbxDepositAccountRefund
            // 
            this.cbxDepositAccountRefund.AutoSize = true;
            this.cbxDepositAccountRefund.Font = new System.Drawing.Font(Helper.font_name, 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDepositAccountRefund.Location = new System.Drawing.Point(177, 140);
            this.cbxDepositAccountRefund.Name = "cbxDepositAccountRefund";
            this.cbxDepositAccountRefund.Size = new System.Drawing.Size(115, 19);
            this.cbxDepositAccountRefund.TabIndex = 422;
            this.cbxDepositAccountRefund.Text = "Click To Refund";
            this.cbxDepositAccountRefund.UseVisualStyleBackColor = true;
            // 
            // cbxDepositAccountCollect
            // 
            this.cbxDepositAccountCollect.AutoSize = true;
            this.cbxDepositAccountCollect.Font = new System.Drawing.Font(Helper.font_name, 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDepositAccountCollect.Location = new System.Drawing.Point(15, 140);
            this.cbxDepositAccountCollect.Name = "cbxDepositAccountCollect";
            this.cbxDepositAccountCollect.Size = new System.Drawing.Size(115, 19);
            this.cbxDepositAccountCollect.TabIndex = 421;
            this.cbxDepositAccountCollect.Text = "Click To Collect";
            this.cbxDepositAccountCollect.UseVisualStyleBackColor = true;
            // 
            // btnDepositAccountSave
            // 
            this.btnDepositAccountSave.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnDepositAccountSave.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDepositAccountSave.Location = new System.Drawing.Point(191, 191);
            this.btnDepositAccountSave.Name = "btnDepositAccountSave";
            this.btnDepositAccountSave.Size = new System.Drawing.Size(140, 36);
            this.btnDepositAccountSave.TabIndex = 90;
            this.btnDepositAccountSave.Text = "Save Deposit Info";
            this.btnDepositAccountSave.UseVisualStyleBackColor = false;
            this.btnDepositAccountSave.Click += new System.EventHandler(this.btnDepositAccountSave_Click);
            // 
            // txtDepositAccountAmount
            // 
            this.txtDepositAccountAmount.BackColor = System.Drawing.SystemColors.Info;
            this.txtDepositAccountAmount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDepositAccountAmount.Cursor = System.Windows.Forms.Cursors.PanEast;
            this.txtDepositAccountAmount.Font = new System.Drawing.Font(Helper.font_name, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDepositAccountAmount.Location = new System.Drawing.Point(122, 79);
            this.txtDepositAccountAmount.Name = "txtDepositAccountAmount";
            this.txtDepositAccountAmount.Size = new System.Drawing.Size(88, 25);
            this.txtDepositAccountAmount.TabIndex = 89;
            this.txtDepositAccountAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDepositAccountAmount.Leave += new System.EventHandler(this.txtDepositAccountAmount_Leave);
            // 
            // mtxtDepositAccountDate
            // 
            this.mtxtDepositAccountDate.BackColor = System.Drawing.SystemColors.Info;
            this.mtxtDepositAccountDate.Font = new System.Drawing.Font(Helper.font_name, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtxtDepositAccountDate.Location = new System.Drawing.Point(122, 53);
            this.mtxtDepositAccountDate.Mask = "00/00/0000";
            this.mtxtDepositAccountDate.Name = "mtxtDepositAccountDate";
            this.mtxtDepositAccountDate.Size = new System.Drawing.Size(88, 25);
            this.mtxtDepositAccountDate.TabIndex = 88;
            this.mtxtDepositAccountDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mtxtDepositAccountDate.ValidatingType = typeof(System.DateTime);
            this.mtxtDepositAccountDate.Leave += new System.EventHandler(this.mtxtDepositAccountDate_Leave);
            // 
            // label515
            // 
            this.label515.AutoSize = true;
            this.label515.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label515.Location = new System.Drawing.Point(12, 56);
            this.label515.Name = "label515";
            this.label515.Size = new System.Drawing.Size(82, 19);
            this.label515.TabIndex = 0;
            this.label515.Text = "Enter Date:";
            // 
            // label514
            // 
            this.label514.AutoSize = true;
            this.label514.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label514.Location = new System.Drawing.Point(12, 82);
            this.label514.Name = "label514";
            this.label514.Size = new System.Drawing.Size(104, 19);
            this.label514.TabIndex = 0;
            this.label514.Text = "Enter Amount:";
            // 
            // lblDepositAccountCurrent
            // 
            this.lblDepositAccountCurrent.AutoSize = true;
            this.lblDepositAccountCurrent.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepositAccountCurrent.Location = new System.Drawing.Point(209, 25);
            this.lblDepositAccountCurrent.Name = "lblDepositAccountCurrent";
            this.lblDepositAccountCurrent.Size = new System.Drawing.Size(137, 21);
            this.lblDepositAccountCurrent.TabIndex = 0;
            this.lblDepositAccountCurrent.Text = "Deposit Balance:";
            // 
            // label512
            // 
            this.label512.AutoSize = true;
            this.label512.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label512.Location = new System.Drawing.Point(11, 25);
            this.label512.Name = "label512";
            this.label512.Size = new System.Drawing.Size(198, 21);
            this.label512.TabIndex = 0;
            this.label512.Text = "Current Deposit Balance:";
            // 
            // dgvViewDepositTransactions
            // 
            this.dgvViewDepositTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvViewDepositTransactions.Location = new System.Drawing.Point(26, 284);
            this.dgvViewDepositTransactions.Name = "dgvViewDepositTransactions";
            this.dgvViewDepositTransactions.Size = new System.Drawing.Size(610, 150);
            this.dgvViewDepositTransactions.TabIndex = 450;
            this.dgvViewDepositTransactions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvViewDepositTransactions_CellContentClick);
            // 
            // frmDriverTruckDeposit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 453);
            this.Controls.Add(this.dgvViewDepositTransactions);
            this.Controls.Add(this.groupBoxDepositAccount);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDriverTruckDeposit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Truck Or Driver Deposits";
            this.groupBoxDepositAccount.ResumeLayout(false);
            this.groupBoxDepositAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvViewDepositTransactions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
