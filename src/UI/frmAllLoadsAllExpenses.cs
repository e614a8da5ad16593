/*
 * Shows every load and every expense for one chosen driver and lets the user mark selected rows as
 * settled or reverse a settlement. The Load handler fetches one data set, parks the full loads
 * table on a binding source and the full expense table on a hidden combo box, then binds the
 * driver list. The driver combo's selection handler filters both full tables by driver number into
 * new tables, rebinds the two grids and rebuilds the two summary list views. The two settle
 * buttons read the "Load" or "Expense" choice, keep only qualifying selected rows, run one UPDATE
 * through the data layer, and close the form on success. The constructor swaps the system frame
 * for docked edge panels and a custom title bar.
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
    public partial class frmAllLoadsAllExpenses : Form
    {
        BindingSource driversBindingSource = new BindingSource();
        /// <summary>
        /// Holds the unfiltered loads table from the Load handler. The selection handler always
        /// filters this source, not the grid, because the grid is rebound to a filtered copy on
        /// each selection; filtering the grid's own table would shrink the list further every time
        /// the driver changes.
        /// </summary>
        BindingSource driverLoadsBindingSource = new BindingSource();

        /// <summary>
        /// Runs the designer layout first, so the panels and labels exist before their colors are
        /// overwritten below, then builds the custom frame.
        /// </summary>
        public frmAllLoadsAllExpenses()
        {
            InitializeComponent();
            // The form stays above other windows. The border style set here lasts only while the
            // frame panels are built, since the end of the constructor sets it to None.
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;

            // Both grid panels and the form share one background color, replacing the designer's
            // SteelBlue and AliceBlue.
            this.panel1.BackColor = this.panelDriverExpenseAllLoads.BackColor = appColors.lightLightGray;
            this.BackColor = appColors.lightLightGray;
            this.label3.BackColor = Color.Yellow;

            //Code for creating a resizable border panel on the forms border
            List<string> panelBorders = new List<string> { "panelBottomBorder", "panelLeftBorder", "panelRightBorder","panelTopBorder" };
            // Each name yields one new panel, and only the name decides its edge, thickness and
            // docking, so an entry that matches none of the checks below is added undocked at its
            // default size.
            foreach (string s in panelBorders)
            {
                System.Windows.Forms.Panel panelBase = new Panel();
                panelBase.Name = s;
                panelBase.Visible = true;

                panelBase.BackColor = appColors.lightLightGrayText;
                // Bottom, left and right strips are 7 pixels thick; the top strip is 29 pixels and
                // also carries the title text and the three window buttons.
                if (panelBase.Name == "panelBottomBorder")
                {
                    panelBase.Height = 7;
                    panelBase.Dock = DockStyle.Bottom;
                }
                if (panelBase.Name == "panelLeftBorder")
                {
                    panelBase.Width = 7;
                    panelBase.Dock = DockStyle.Left;
                }
                if (panelBase.Name == "panelRightBorder")
                {
                    panelBase.Width = 7;
                    panelBase.Dock = DockStyle.Right;
                }
                if (panelBase.Name == "panelTopBorder")
                {
                    panelBase.Height = 29;
                    panelBase.Dock = DockStyle.Top;
                    panelBase.BackColor = appColors.lightNavy2;
                    panelBase.Location = new Point(0, 0);

                    // With AutoSize set, the label sizes itself to its text and the Size assigned
                    // below is replaced by the measured size.
                    System.Windows.Forms.Label labelELNEBEXVersion2 = new Label();
                    labelELNEBEXVersion2.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion2.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVersion2.Location = new Point(3, 7);
                    labelELNEBEXVersion2.AutoSize = true;
                    labelELNEBEXVersion2.Size = new Size(263, 17);
                    labelELNEBEXVersion2.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                    labelELNEBEXVersion2.ForeColor = appColors.lightLightGrayText;

                    // Double-clicking the bar toggles between maximized and normal, as a system
                    // title bar would.
                    panelBase.DoubleClick += panelMain_DoubleClick;

                    Button buttonClose = new Button();
                    Button btnMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    // These starting locations are overwritten at the end of this block, once the
                    // panel has been added and docked and its real width is known.
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += buttonClose_Click;
                    // Maximize button
                    btnMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    btnMaximize.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    btnMaximize.Location = new Point(779, 1);
                    btnMaximize.Name = "buttonMaximize";
                    btnMaximize.Size = new Size(37, 26);
                    btnMaximize.TabIndex = 1;
                    btnMaximize.Text = "[_]";
                    btnMaximize.UseVisualStyleBackColor = true;
                    btnMaximize.Click += buttonMaximize_Click;

                    //btnMinimize
                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += buttonMinimize_Click;

                    buttonClose.Visible = btnMaximize.Visible = buttonMinimize.Visible = true;


                    panelBase.Controls.Add(buttonClose);
                    panelBase.Controls.Add(btnMaximize);
                    panelBase.Controls.Add(buttonMinimize);
                    panelBase.Controls.Add(labelELNEBEXVersion2);
                    labelELNEBEXVersion2.BringToFront();
                    labelELNEBEXVersion2.Visible = true;
                    // The button positions computed at the end of this block read panelBase.Width,
                    // so the panel has to be on the form and docked before that arithmetic runs.
                    this.Controls.Add(panelBase);
                    panelBase.BringToFront();

                    moveControl.moveOtherWithMouse(panelBase, this);

                    // Bringing the buttons to the front keeps them above the label inside the bar,
                    // so the label cannot cover them.
                    buttonClose.BringToFront();
                    btnMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // For a bar of width W and 37-pixel buttons, minimize lands at W-114, maximize
                    // at W-77 and close at W-40, so the three sit side by side with a 3-pixel
                    // right margin. Their Top|Right anchors keep those offsets when the form is
                    // resized.
                    buttonMinimize.Location = new Point(panelBase.Width - (buttonClose.Width * 3 + 3), 1);
                    btnMaximize.Location = new Point(panelBase.Width - (buttonClose.Width * 2 + 3), 1);
                    buttonClose.Location = new Point(panelBase.Width - (buttonClose.Width + 3), 1);
                }
                else
                {
                    this.Controls.Add(panelBase);
                    panelBase.BringToFront();
                }
            }
            // The system frame is removed here, so the custom bar above supplies the close,
            // minimize and maximize controls.
            FormBorderStyle = FormBorderStyle.None;
            //End of Code for creating a resizable border panel on the forms border
        }

        #region moveFormTools
        /// <summary>
        /// Maximized goes to Normal; every other state, Minimized included, goes to Maximized.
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
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Same toggle as the title-bar double-click.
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// Styles one grid by key: "ExpenseList" the expense grid, "AllLoads" the loads grid; any
        /// other string does nothing. Both branches look columns up by name, so this must run after
        /// the grid is bound to a table with those columns, which is why the Load handler calls it
        /// right after binding.
        /// </summary>
        private void formatDGV_DriverExpenses(string whichList)
        {
            if (whichList == "ExpenseList")
            {
                // Four parallel lists drive the expense columns: a column named in dgvColumnOrder
                // takes the header and fill weight at the same index, so these lists must stay the
                // same length and in step. For example dExpenseAmount is index 5, getting header
                // "Amount" and weight 50. The list only maps names; it does not change display
                // order.
                List<string> dgvHideColumns = "EntryID,DriverID,dReconciled,SettleDocNameString".Split(',').ToList();
                List<string> dgvColumnOrder = "Status,dExpenseDate,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,ChartOfAccNumber,SettleDate".Split(',').ToList();
                List<string> dgvColumnHeaders = new List<string>() { "Status", "Date", "Card#", "Description", "Vendor", "Amount", "Refund", "Vendor Location", "Chart Acct#", "Driver Settled" };
                List<int> dgvWidths = new List<int>() { 50, 50, 50, 150, 140, 50, 50, 150, 50, 50 };
                List<string> dgvCurrencyColumns = "dExpenseAmount,dExpenseAmountRefundable".Split(',').ToList();

                DataGridView dgv = dgvDriverExpenseAllExpenses;

                dgv.EnableHeadersVisualStyles = false;
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10, FontStyle.Bold);
                dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = appColors.inputs_BackColor;
                dgv.RowHeadersVisible = false;
                dgv.BackgroundColor = appColors.lightLightGray;
                dgv.BorderStyle = BorderStyle.None;
                dgv.AllowUserToAddRows = false;

                //Set columns to be visible or not visible
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    // Names not found in a list are left as they are, so a column the query adds
                    // later keeps its own header and default weight.
                    if (dgvHideColumns.Contains(col.Name))
                    {
                        col.Visible = false;
                    }
                    if (dgvColumnOrder.Contains(col.Name))
                    {
                        col.HeaderText = dgvColumnHeaders[dgvColumnOrder.IndexOf(col.Name)];
                        col.FillWeight = dgvWidths[dgvColumnOrder.IndexOf(col.Name)];
                    }
                    if (dgvCurrencyColumns.Contains(col.Name))
                    {
                        // "C2" formats with the current culture's currency symbol and two
                        // decimals; right alignment lines up the decimal points.
                        col.DefaultCellStyle.Format = "C2";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
                // Sizes the grid to its header plus ten rows. With no rows, Rows[0] throws, and
                // the empty catch keeps the designer height.
                try
                {
                    dgv.Height = dgv.ColumnHeadersHeight + (dgv.Rows[0].Height) * 10;
                }
                catch { }

                // No row starts selected, which matters because the settle buttons act on
                // SelectedRows.
                dgv.ClearSelection();
            }
            else if (whichList == "AllLoads")
            {
                // Unlike the expense branch, this one indexes each column directly, so a loads
                // table lacking any of these names throws out of this method.
                DataGridView dgv = dgvDriverExpenseAllLoads;
                
                dgv.Columns["LoadID"].Visible = false;
                dgv.RowHeadersVisible = false;
                dgv.Columns["Cancelled"].Visible = false;

                dgv.Columns["Status"].Width = 65;
                dgv.Columns["Date"].Width = 65;
                dgv.Columns["LoadAmount"].Width = 80;
                dgv.Columns["Dispatcher"].Width = 68;
                dgv.Columns["Broker"].Width = 95;
                dgv.Columns["Driver"].Width = 55;
                dgv.Columns["Truck"].Width = 55;
                dgv.Columns["Trailer"].Width = 60;
                dgv.Columns["DriverSettled"].Width = 65;
                dgv.Columns["DispatcherSettled"].Width = 65;
                

                dgv.Columns["Date"].HeaderText = "Load Date";
                dgv.Columns["LoadNumber"].HeaderText = "Load Number";
                dgv.Columns["LoadAmount"].HeaderText = "Load Amount";
                dgv.Columns["DriverSettled"].HeaderText = "Driver Settled";
                dgv.Columns["DispatcherSettled"].HeaderText = "Dispatcher Settled";
                dgv.Columns["From_To"].HeaderText = "From Origin  -  To Destination";

                // From_To takes whatever width is left while the other columns keep their fixed
                // pixel widths.
                dgv.Columns["From_To"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgv.EnableHeadersVisualStyles = false;

                dgv.Columns["LoadAmount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomRight;
                dgv.Columns["LoadAmount"].DefaultCellStyle.Format = "C2";

                dgv.AlternatingRowsDefaultCellStyle.BackColor = appColors.inputs_BackColor;
                dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);

                dgv.BackgroundColor = appColors.lightLightGray;
                dgv.BorderStyle = BorderStyle.None;
                try
                {
                    // Header plus twelve rows; an empty grid throws on Rows[0] and keeps its
                    // current height.
                    dgv.Height = (dgv.ColumnHeadersHeight) + (dgv.Rows[0].Height * 12);
                }
                catch{ }

                dgv.AllowUserToAddRows = false;
                dgv.ClearSelection();
            }
            
        }
        /// <summary>
        /// Resolves a driver number from the combo, filters loads and expenses to that driver,
        /// rebinds both grids and rebuilds both summary rows. The Load handler also calls it
        /// directly with null EventArgs, so nothing here reads e.
        /// </summary>
        private void cmbDriverExpenseDriverName_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedValue = "";
            DataTable driversTable = (DataTable)cmbDriverExpenseDriverName.DataSource;
            DataRow[] drowDriverInfo;

            try
            {
                // Nothing selected ends the handler with the grids and summaries unchanged.
                if (cmbDriverExpenseDriverName.SelectedValue == null)
                {
                    return;
                }
                selectedValue = cmbDriverExpenseDriverName.SelectedValue.ToString();
            }
            catch
            {
                // Fallback when reading SelectedValue throws: the typed text is matched with LIKE
                // against number, info and full name, and the first matching row's DriverNumber
                // becomes the selection. Typing "12" picks the first driver whose number, info or
                // name contains "12"; with no match, an empty value is assigned.
                string matchedDriverNumber = "";
                DataRow[] typedMatches = driversTable.Select("DriverNumber LIKE '%" + cmbDriverExpenseDriverName.Text + "%' OR DriverInfo LIKE '%" + cmbDriverExpenseDriverName.Text + "%' OR FullName LIKE '%" + cmbDriverExpenseDriverName.Text + "%'");

                if (typedMatches.Count() > 0)
                {
                    matchedDriverNumber = typedMatches[0]["DriverNumber"].ToString();
                }

               cmbDriverExpenseDriverName.SelectedValue = matchedDriverNumber;

                selectedValue = cmbDriverExpenseDriverName.SelectedValue.ToString();
            }//This try-catch is for when a load status changes and the users is selecting from the 'original' datasource - not from the entered text (i.e. typing, not clicking after typematch)
            // Exact match on DriverNumber; with no driver row the handler returns before either
            // grid is rebound.
            drowDriverInfo = driversTable.Select("DriverNumber = '" + selectedValue + "'");
            if (drowDriverInfo.Count() < 1) { return; }

            string strDriverName = cmbDriverExpenseDriverName.Text;
            string strDriverPhone = "";
            // A blank EndDate means Active and any EndDate text means InActive; the same string
            // picks green or orange for the indicator label below.
            string strDriverActiveInActive = string.IsNullOrWhiteSpace(drowDriverInfo[0]["EndDate"].ToString()) ? "Active" : "InActive";
            string strDriverFirstLoadDate = "";
            string strDriverLastLoadDate = "";

            if (drowDriverInfo.Count() > 0)
            {
                // Phone comes from the first matching driver row and appears in both summary rows.
                strDriverPhone = drowDriverInfo[0]["CellPhone"].ToString();
                string strEmailAddress = drowDriverInfo[0]["EmailAddress"].ToString();
            }


            // The loads table's Driver column is compared with the driver number, and ToTable
            // copies the matching rows into a new table, so the grid never edits the full table
            // kept in the binding source.
            DataTable loadsTable = new DataView((DataTable)driverLoadsBindingSource.DataSource, "Driver = '" + selectedValue + "'", "", DataViewRowState.CurrentRows).ToTable();
            // Sorting the non-null dates both ways gives the earliest and latest load; both arrays
            // hold the same rows, so checking one count covers both.
            DataRow[] datedLoadsAscending = loadsTable.Select("NOT([Date]) is Null", "Date ASC");
            DataRow[] datedLoadsDescending = loadsTable.Select("NOT([Date]) is Null", "Date DESC");

            if (datedLoadsAscending.Count() > 0)
            {
                strDriverFirstLoadDate = DateTime.Parse(datedLoadsAscending[0]["Date"].ToString()).ToString("MM/dd/yyyy");
                strDriverLastLoadDate = DateTime.Parse(datedLoadsDescending[0]["Date"].ToString()).ToString("MM/dd/yyyy");
            }

            dgvDriverExpenseAllLoads.DataSource = loadsTable;
            label17.Text = "Driver:  " + strDriverName;
            lblDriverExpensesActiveInActiveIndicator.Text = strDriverActiveInActive;
            lblDriverExpensesActiveInActiveIndicator.BackColor = System.Drawing.Color.FromName(strDriverActiveInActive == "Active" ? "LightGreen" : "Orange");


            // Clearing first means the count check always passes, so all six columns are rebuilt
            // on every selection. At the designer width of 1128 the first column gets 1128 - 695 =
            // 433 pixels, and the other five take 680.
            listView1.Columns.Clear();
            listView1.Font = new Font(Helper.font_name_black, 14, FontStyle.Regular);
            if (listView1.Columns.Count < 4)
            {
                listView1.Columns.Add("Driver - All Loads", listView1.Width - 695, HorizontalAlignment.Left);
                listView1.Columns.Add("Amount", 150, HorizontalAlignment.Right);
                listView1.Columns.Add("Count", 120, HorizontalAlignment.Center);
                listView1.Columns.Add("First Load", 120, HorizontalAlignment.Left);
                listView1.Columns.Add("Last Load", 120, HorizontalAlignment.Left);
                listView1.Columns.Add("Phone", 170, HorizontalAlignment.Left);
            }

            // Summary row: driver text, total of LoadAmount, number of filtered loads, first and
            // last load dates, and phone.
            listView1.Items.Clear();
            // The total is a double sum formatted as "$ #,##0.00", so 1234.5 shows as "$
            // 1,234.50". A LoadAmount that is DBNull counts as 0.
            listView1.Items.Add(new ListViewItem(new string[6] { strDriverName, loadsTable.AsEnumerable().Sum(a => {  return double.Parse(!a.IsNull("LoadAmount") ? a["LoadAmount"].ToString() : "0");}).ToString("$ #,##0.00"),
                loadsTable.Rows.Count.ToString(), strDriverFirstLoadDate, strDriverLastLoadDate, strDriverPhone }));
            // "Info" is the system tooltip background color, set on the list view as a whole.
            listView1.BackColor = Color.FromName("Info");
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // Expenses are filtered from the hidden combo's DataSource, which holds the full
            // expense table. If the cast or filter throws, dt stays a new empty table, so the
            // expense grid shows nothing and every total below stays 0.
            DataTable dt = new DataTable();
            try
            {
                dt = new DataView((DataTable)cmbDriverExpensesHolder.DataSource, "DriverID = '" + selectedValue + "'", "", DataViewRowState.CurrentRows).ToTable();
            }
            catch { }

            dgvDriverExpenseAllExpenses.DataSource = dt;
            cmbDriverExpensesHolder.Visible = false;

            DataTable expensesTable = (DataTable)dgvDriverExpenseAllExpenses.DataSource;
            double totalExpenses = 0;
            double totalRefunds = 0;
            string strFirstExpenseDate = "";
            string strLastExpenseDate = "";

            try
            {
                // Blank amounts are skipped. If any amount fails to parse, the catch leaves the
                // total at 0 rather than a partial sum; "12.50", "" and "7" add up to 19.50.
                totalExpenses = expensesTable.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a["dExpenseAmount"].ToString())).Sum(a => double.Parse(a["dExpenseAmount"].ToString()));
            }
            catch { }
            try
            {
                // Same rule for the refundable amounts.
                totalRefunds = expensesTable.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a["dExpenseAmountRefundable"].ToString())).Sum(a => double.Parse(a["dExpenseAmountRefundable"].ToString()));
            }
            catch { }

            try
            {
                DateTime firstDate;
                // The first expense date comes from the last row and the last date from the first
                // row, so the summary expects the expense rows in newest-first order. A date that
                // does not parse leaves that field blank.
                if (expensesTable.Rows.Count > 0 && DateTime.TryParse(expensesTable.Rows[expensesTable.Rows.Count - 1]["dExpenseDate"].ToString(), out firstDate))
                {
                    strFirstExpenseDate = firstDate.ToString("MM/dd/yyyy");
                }
            }
            catch { }
            try
            {
                DateTime lastDate;
                if (expensesTable.Rows.Count > 0 && DateTime.TryParse(expensesTable.Rows[0]["dExpenseDate"].ToString(), out lastDate))
                {
                    strLastExpenseDate = lastDate.ToString("MM/dd/yyyy");
                }
            }
            catch { }

            // Same rebuild as the loads summary; here the third column holds the refund total
            // instead of a count.
            listView2.Columns.Clear();
            listView2.Font = new Font(Helper.font_name_black, 14, FontStyle.Regular);
            if (listView2.Columns.Count < 4)
            {
                // The first column width is taken from listView1, so both summaries share one
                // layout.
                listView2.Columns.Add("Driver - All Expenses", listView1.Width - 695, HorizontalAlignment.Left);
                listView2.Columns.Add("Amount", 150, HorizontalAlignment.Right);
                listView2.Columns.Add("Refunds", 120, HorizontalAlignment.Center);
                listView2.Columns.Add("First Exp", 120, HorizontalAlignment.Left);
                listView2.Columns.Add("Last Exp", 120, HorizontalAlignment.Left);
                listView2.Columns.Add("Phone", 170, HorizontalAlignment.Left);
            }

            listView2.Items.Clear();
            listView2.Items.Add(new ListViewItem(new string[6] { strDriverName, totalExpenses.ToString("$ #,##0.00"),
                totalRefunds.ToString("$ #,##0.00"), strFirstExpenseDate, strLastExpenseDate, strDriverPhone }));
            listView2.BackColor = Color.FromName("Info");
            listView2.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // The settle buttons switch to the app's navy and light text once a driver is shown.
            btnDriverExpenseMarkAsSettled.BackColor = btnDriverExpenseMarkAsNotSettled.BackColor = appColors.lightNavy2;
            btnDriverExpenseMarkAsSettled.ForeColor = btnDriverExpenseMarkAsNotSettled.ForeColor = appColors.lightLightGrayText;
        }

        /// <summary>
        /// Binds the data, formats both grids while their columns exist, pre-selects
        /// Helper.selectedDriverNumber when one is set, then calls the selection handler directly.
        /// That way the grids are filtered even when the pre-selection does not change the index.
        /// </summary>
        private void frmAllLoadsAllExpenses_Load(object sender, EventArgs e)
        {
            var carrier = Helper.carrier;
            string selectedDriverNum = Helper.selectedDriverNumber;

            // One call returns the set whose "Loads", "ExpensesAll" and "Drivers" tables feed the
            // whole form; a table name not in the set gives null.
            DataSet allLoadsAndExpenses = ELNEBEX.DataAccess.getData.getDriverSettlementExpenses();
            driverLoadsBindingSource.DataSource = allLoadsAndExpenses.Tables["Loads"];
            dgvDriverExpenseAllLoads.DataSource = allLoadsAndExpenses.Tables["Loads"];
            dgvDriverExpenseAllExpenses.DataSource = allLoadsAndExpenses.Tables["ExpensesAll"];
            // This combo is hidden and only stores the full expense table, which the selection
            // handler filters by DriverID.
            cmbDriverExpensesHolder.DataSource = allLoadsAndExpenses.Tables["ExpensesAll"];
            cmbDriverExpensesHolder.DisplayMember = "DriverID";
            cmbDriverExpensesHolder.ValueMember = "DriverID";
            //// Code to populate the driver dropdown list and pre-select a driver
            cmbDriverExpenseDriverName.DataSource = allLoadsAndExpenses.Tables["Drivers"];
            cmbDriverExpenseDriverName.DisplayMember = "DriverInfo";
            cmbDriverExpenseDriverName.ValueMember = "DriverNumber";
            formatDGV_DriverExpenses("ExpenseList");
            formatDGV_DriverExpenses("AllLoads");

            if (!string.IsNullOrWhiteSpace(selectedDriverNum))
            {
                cmbDriverExpenseDriverName.SelectedValue = selectedDriverNum;
            }

            cmbDriverExpenseDriverName_SelectedIndexChanged(cmbDriverExpenseDriverName, null);

            // Full-row selection makes clicking a cell add its row to SelectedRows. The settle
            // buttons rely on that, since row headers are hidden.
            dgvDriverExpenseAllExpenses.SelectionMode = dgvDriverExpenseAllLoads.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            label3.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Only clicks in the SettleDate column act. They open the document named in the hidden
        /// SettleDocNameString column of the same row, through the document viewer for driver final
        /// settlement documents.
        /// </summary>
        private void dgvDriverExpenseAllExpenses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && dgvDriverExpenseAllExpenses.Columns[e.ColumnIndex].Name == "SettleDate")
            {
                var carrier = Helper.carrier;
                string filename = dgvDriverExpenseAllExpenses["SettleDocNameString", e.RowIndex].Value.ToString();
                string strFormType = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(filename, strFormType, carrier.Item1, Helper.doc_Destination, "Yes", "No", "No", false, false, "");
            }

        }

        /// <summary>
        /// Escapes a value for use inside a quoted MySQL literal via MySqlHelper.EscapeString; null
        /// passes through as null. Every value spliced into the UPDATE text below goes through here
        /// except the settle date, which comes from a fixed date format.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Marks the qualifying selected loads or expenses as settled: it writes a "NOT RECORDED by
        /// user" status, the picked effective date and a "SETTLED - user" note. It then refreshes
        /// the driver settlement view if flagged, and closes the form.
        /// </summary>
        private void btnDriverExpenseMarkAsSettled_Click(object sender, EventArgs e)
        {
            string recOrLoadSelection = cmbSelectLoadsOrExpenses.Text;
            string strSelectedDriverName = cmbDriverExpenseDriverName.Text;
            string settledBy = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

            // Runs only when the type combo text is one of its items and a driver is shown;
            // otherwise nothing happens. The placeholder text is an item too, so it passes here
            // and reaches the final else message.
            if (cmbSelectLoadsOrExpenses.Items.Contains(recOrLoadSelection) && !string.IsNullOrWhiteSpace(strSelectedDriverName))
            {
                // The driver number is the text before the first space of the displayed driver
                // text, so "A17 rest" gives "A17". The WHERE clauses compare it with the stored
                // driver column, so display text that does not start with the number matches no
                // rows.
                string driverNumber = strSelectedDriverName.Split(' ')[0].Trim();
                string strCarrierName = Helper.carrier.Item1;
                string strStatus = "NOT RECORDED by " + settledBy;
                // The effective date comes from the visible picker as yyyy-MM-dd.
                string strSettleDate = dateTimePicker1.Value.ToString("yyyy-MM-dd");
                if (recOrLoadSelection == "Load")
                {
                    DataGridViewSelectedRowCollection rowsToUpdateAsNotSettled = dgvDriverExpenseAllLoads.SelectedRows;
                    if (rowsToUpdateAsNotSettled.Count > 0)
                    {



                        int numLoads = rowsToUpdateAsNotSettled.Count;
                        var dialog = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData(
                            "REMOVE",$"PERMANENTLY REMOVING {numLoads} LOAD{(numLoads==1?"":"S")} FROM SETTLEMENT", $"Removing {numLoads} load{(numLoads==1?"":"s")} from the driver settlement (no payment), type 'REMOVE'",
                            "Type 'REMOVE' here", "", "");

                        // Any answer other than "Yes" cancels with a message and leaves the form
                        // open.
                        if (dialog.answer_ != "Yes")
                        {
                            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("No action was taken - no loads removed", "NO LOADS WERE REMOVED");
                            return;
                        }


                        string loadNumsToDelete = "";

                        // Keeps only selected loads whose DriverSettled is blank; a DBNull value
                        // converts to "" and counts as blank. The dialog count above covers the
                        // whole selection: with 3 rows selected and 1 already settled, it says 3
                        // and the update covers 2.
                        string[] listUpdateAsNotSettled = rowsToUpdateAsNotSettled.Cast<DataGridViewRow>()
                            .Where(drr => !drr.IsNewRow)
                            .Where(drr => string.IsNullOrWhiteSpace(drr.Cells["DriverSettled"].Value.ToString()))
                            .Select(drr => drr.Cells["LoadNumber"].Value.ToString())
                            .ToArray();

                        // Joining with "','" and wrapping in quotes below turns loads 101 and 102
                        // into IN ('101','102'). When no row qualifies, the string is empty, no
                        // update runs, and the form still closes.
                        loadNumsToDelete = string.Join("','", listUpdateAsNotSettled.Select(v => escapeSql(v)));

                        if (loadNumsToDelete != "")
                        {
                            // The update is limited to this carrier, these load numbers and this
                            // driver number. CONCAT_WS skips NULL, so the first capture entry is
                            // stored without a leading separator, and later entries are prepended
                            // with "|-|".
                            string qry = "UPDATE tblLoads1 SET  LoadDriver1SettleAddress = '" + escapeSql(strStatus) + "', LoadDriver1SettleDate = '" + strSettleDate + "', driver1_Capture = CONCAT_WS('|-|', 'SETTLED - " + escapeSql(settledBy) + "',driver1_Capture) WHERE LoadThisCo = '"
                                + escapeSql(strCarrierName) + "'  AND LoadNumber IN ('" + loadNumsToDelete + "')  AND LoadDriver1 = '" + escapeSql(driverNumber) + "'";
                            // updateQRY does not throw; a failed update comes back as "Error: ..."
                            // text, which is shown, and the form stays open.
                            var updateResult = ELNEBEX.DataAccess.updateData.updateQRY(qry);
                            if (updateResult.StartsWith("Error"))
                            {
                                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The update failed.\n\n" + updateResult, "UPDATE FAILED");
                                return;
                            }

                            // When frmSettlementsNew.isDriverSettlement is set, the settlement
                            // form held in Helper.frm_Settlements is refreshed in driver mode so
                            // it shows the change.
                            if (frmSettlementsNew.isDriverSettlement)
                            {
                                Helper.frm_Settlements.refresh_Settlement("Driver");
                            }
                        }
                    }
                }
                else if (recOrLoadSelection == "Expense")
                {
                    DataGridViewSelectedRowCollection rowsToUpdateAsNotSettled = dgvDriverExpenseAllExpenses.SelectedRows;
                    if (rowsToUpdateAsNotSettled.Count > 0)
                    {
                        int numExpenses = rowsToUpdateAsNotSettled.Count;
                        var dialog = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("REMOVE",
                            $"PERMANENTLY REMOVING {numExpenses} EXPENSE{(numExpenses == 1 ? "" : "S")} FROM SETTLEMENT",
                            $"Removing {numExpenses} expense{(numExpenses == 1 ? "" : "s")} from the driver settlement (no collection), type 'REMOVE'",
                            "Type 'REMOVE' here", "", "");

                        if (dialog.answer_ != "Yes")
                        {
                            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("No action was taken - no expenses removed", "NO EXPENSES WERE REMOVED");
                            return;
                        }

                        string EntryIDsToDelete = "";
                        // Only expenses whose Status is exactly "Pending" are settled; other
                        // selected rows are left out.
                        string[] listUpdateAsNotSettled = rowsToUpdateAsNotSettled.Cast<DataGridViewRow>()
                            .Where(drr => !drr.IsNewRow)
                            .Where(drr => drr.Cells["Status"].Value.ToString() == "Pending")
                            .Select(drr => drr.Cells["EntryID"].Value.ToString())
                            .ToArray();

                        EntryIDsToDelete = string.Join("','", listUpdateAsNotSettled.Select(v => escapeSql(v)));
                        if (EntryIDsToDelete != "")
                        {
                            // Same pattern as the loads update, on the expense table: carrier by
                            // MC_Number, rows by EntryID, driver by DriverID, with the SETTLED
                            // entry prepended to dNotes.
                            string qry = "UPDATE tblExpenseForm SET  SettleDocNameString = '" + escapeSql(strStatus) + "', SettleDate = '" + strSettleDate + "', dNotes = CONCAT_WS('|-|', 'SETTLED - " + escapeSql(settledBy) + "',dNotes) WHERE MC_Number = '"
                                + escapeSql(strCarrierName) + "' AND EntryID IN ('" + EntryIDsToDelete + "')  AND DriverID = '" + escapeSql(driverNumber) + "'";
                            var updateResult = ELNEBEX.DataAccess.updateData.updateQRY(qry);
                            if (updateResult.StartsWith("Error"))
                            {
                                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The update failed.\n\n" + updateResult, "UPDATE FAILED");
                                return;
                            }

                            if(frmSettlementsNew.isDriverSettlement)
                            {
                                Helper.frm_Settlements.refresh_Settlement("Driver");
                            }
                        }


                    }
                }
                else { ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Select either 'Load' or 'Expense' from the drop down list, before you proceed.", "VALID SELECTION REQUIRED"); return; }

                // Reached after any Load or Expense path that was not cancelled and did not fail.
                // That includes an empty selection or no qualifying rows, in which case the form
                // closes with nothing changed.
                this.Close();
            }


        }

        /// <summary>
        /// Reverses the settle handler for qualifying selected rows: it sets the settle status and
        /// date columns to NULL and prepends a "REVERSED - user" entry. It uses the same
        /// confirmation, refresh and close flow.
        /// </summary>
        private void btnDriverExpenseMarkAsNotSettled_Click(object sender, EventArgs e)
        {
            string recOrLoadSelection = cmbSelectLoadsOrExpenses.Text;
            string strSelectedDriverName = cmbDriverExpenseDriverName.Text;
            string settledBy = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

            if (cmbSelectLoadsOrExpenses.Items.Contains(recOrLoadSelection) && !string.IsNullOrWhiteSpace(strSelectedDriverName))
            {
                // Expenses with status Settled or Removed can be reversed; Pending rows are
                // skipped.
                List<string> NOT_PENDING_STATUS = new List<string> { "Settled", "Removed" };
                string driverNumber = strSelectedDriverName.Split(' ')[0].Trim();
                string strCarrierName = Helper.carrier.Item1;
                if (recOrLoadSelection == "Load")
                {
                    DataGridViewSelectedRowCollection rowsToUpdateAsNotSettled = dgvDriverExpenseAllLoads.SelectedRows;
                    if (rowsToUpdateAsNotSettled.Count > 0)
                    {
                        int numLoads = rowsToUpdateAsNotSettled.Count;
                        var dialog = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData(
                            "REVERSE",$"REVERSING {numLoads} LOAD{(numLoads == 1 ? "" : "S")} FROM SETTLEMENT",$"Reversing {numLoads} load{(numLoads == 1 ? "" : "s")} from previous driver settlement, type 'REVERSE'",
                            "Type 'REVERSE' here","","");

                        if (dialog.answer_ != "Yes")
                        {
                            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("No action was taken - no loads reversed", "NO LOADS WERE REVERSED");
                            return;
                        }

                        string loadNumsToDelete = "";

                        // The inverse of the settle filter: only loads with a non-blank
                        // DriverSettled are reversed.
                        string[] listUpdateAsNotSettled = rowsToUpdateAsNotSettled.Cast<DataGridViewRow>()
                            .Where(drr => !drr.IsNewRow)
                            .Where(drr => !string.IsNullOrWhiteSpace(drr.Cells["DriverSettled"].Value.ToString()))
                            .Select(drr => drr.Cells["LoadNumber"].Value.ToString())
                            .ToArray();

                        loadNumsToDelete = string.Join("','", listUpdateAsNotSettled.Select(v => escapeSql(v)));
                        if (loadNumsToDelete != "")
                        {
                            // Clearing both settle columns to NULL leaves DriverSettled blank on
                            // reload, so these loads qualify again for the settle button. The
                            // capture history keeps both the SETTLED and the REVERSED entries.
                            string qry = "UPDATE tblLoads1 SET  LoadDriver1SettleAddress = NULL, LoadDriver1SettleDate = NULL, driver1_Capture = CONCAT_WS('|-|', 'REVERSED - " + escapeSql(settledBy) + "',driver1_Capture) WHERE LoadThisCo = '"
                                + escapeSql(strCarrierName) + "'  AND LoadNumber IN ('" + loadNumsToDelete + "')  AND LoadDriver1 = '" + escapeSql(driverNumber) + "'";
                            var updateResult = ELNEBEX.DataAccess.updateData.updateQRY(qry);
                            if (updateResult.StartsWith("Error"))
                            {
                                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The update failed.\n\n" + updateResult, "UPDATE FAILED");
                                return;
                            }

                            if (frmSettlementsNew.isDriverSettlement)
                            {
                                Helper.frm_Settlements.refresh_Settlement("Driver");
                            }
                        }
                    }
                }
                else if (recOrLoadSelection == "Expense")
                {
                    DataGridViewSelectedRowCollection rowsToUpdateAsNotSettled = dgvDriverExpenseAllExpenses.SelectedRows;
                    if (rowsToUpdateAsNotSettled.Count > 0)
                    {
                        int numExpenses = rowsToUpdateAsNotSettled.Count;
                        var dialog = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData(
                            "REVERSE",$"REVERSE {numExpenses} EXPENSE{(numExpenses == 1 ? "" : "S")} FROM SETTLEMENT", $"Reversing {numExpenses} expense{(numExpenses == 1 ? "" : "s")} from previous driver settlement, type 'REVERSE'",
                            "Type 'REVERSE' here","","");

                        if (dialog.answer_ != "Yes")
                        {
                            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("No action was taken - no expenses reversed", "NO EXPENSES WERE REVERSED");
                            return;
                        }

                        string EntryIDsToReverse = "";

                        // Membership in NOT_PENDING_STATUS is an exact, case-sensitive string
                        // match on the Status cell.
                        string[] listUpdateAsNotSettled = rowsToUpdateAsNotSettled.Cast<DataGridViewRow>()
                            .Where(drr => !drr.IsNewRow)
                            .Where(drr => NOT_PENDING_STATUS.Contains(drr.Cells["Status"].Value.ToString()))
                            .Select(drr => drr.Cells["EntryID"].Value.ToString())
                            .ToArray();
                        EntryIDsToReverse = string.Join("','", listUpdateAsNotSettled.Select(v => escapeSql(v)));
                        if (EntryIDsToReverse != "")
                        {
                            // Clears the expense settle columns for the same carrier, entries and
                            // driver, and prepends the REVERSED entry to dNotes.
                            string qry = "UPDATE tblExpenseForm SET  SettleDocNameString = NULL, SettleDate = NULL, dNotes = CONCAT_WS('|-|', 'REVERSED - " + escapeSql(settledBy) + "',dNotes) WHERE MC_Number = '"
                                + escapeSql(strCarrierName) + "' AND EntryID IN ('" + EntryIDsToReverse + "')  AND DriverID = '" + escapeSql(driverNumber) + "'";
                            var updateResult = ELNEBEX.DataAccess.updateData.updateQRY(qry);
                            if (updateResult.StartsWith("Error"))
                            {
                                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The update failed.\n\n" + updateResult, "UPDATE FAILED");
                                return;
                            }

                            if (frmSettlementsNew.isDriverSettlement)
                            {
                                Helper.frm_Settlements.refresh_Settlement("Driver");
                            }
                        }
                    }
                }
                else { ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Select either 'Load' or 'Expense' from the drop down list, before you proceed.", "VALID SELECTION REQUIRED"); return; }

                // As in the settle handler, the form closes after any uncancelled, successful
                // path, even when no row qualified.
                this.Close();
            }
        }
        /// <summary>
        /// Opens a load viewer when a LoadNumber cell is clicked; clicks in any other column do
        /// nothing.
        /// </summary>
        private void dgvDriverExpenseAllLoads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           DataGridView dgv = dgvDriverExpenseAllLoads;
            // Header clicks arrive with index -1 and are ignored, as is the new-row placeholder.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgv.Rows[e.RowIndex].IsNewRow) { return; }
            try
            { // due to Sorting the columnIndex (e.ColumnIndex) does not change - and needs to be determined by searching for the column name (which does not change with sorting)

                string load_num = dgv["LoadNumber", e.RowIndex].Value.ToString();

                if (dgv.Columns[e.ColumnIndex].Name == "LoadNumber")
                {
                    // The load number is handed over through Helper.load_number_for_edit, set
                    // before the viewer is constructed. Any exception in this block is swallowed
                    // and no viewer opens.
                    Helper.load_number_for_edit = load_num;
                    frmViewLoad formShow = new frmViewLoad();
                    formShow.Show();
                }
            }
            catch { }
        }

        /// <summary>
        /// Exports the grid that matches the type combo; any other text exports nothing. The file
        /// name is the driver display text plus a suffix. The two date pickers passed as the range
        /// are hidden, so they hold whatever value they carry, today's date by default.
        /// </summary>
        private void buttonSaveAsExcel_Click(object sender, EventArgs e)
        {
            if (cmbSelectLoadsOrExpenses.Text == "Load")
            {
                BusinessLogic.formats.ManageDocuments.saveAsExcel(dgvDriverExpenseAllLoads,
                
                    cmbDriverExpenseDriverName.Text + "_DriverLoads", null, dateTimePicker2.Value.ToString("yyyy-MM-dd"), dateTimePicker3.Value.ToString("yyyy-MM-dd"));
            }
            else if(cmbSelectLoadsOrExpenses.Text == "Expense")
            {
                // Same export for the expense grid, with its own file-name suffix.
                BusinessLogic.formats.ManageDocuments.saveAsExcel(dgvDriverExpenseAllExpenses, 
                    cmbDriverExpenseDriverName.Text + "_DriverExpenses", null,dateTimePicker2.Value.ToString("yyyy-MM-dd"), dateTimePicker3.Value.ToString("yyyy-MM-dd"));
            }
        }

    }
}
