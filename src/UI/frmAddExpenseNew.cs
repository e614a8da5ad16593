using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using static ELNEBEX.UI.frmAddExpenseNew;
using System.Data.OleDb;
using Syncfusion.Windows.Forms.Tools;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using ELNEBEX.BusinessLogic.Expenses;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Control = System.Windows.Forms.Control;
using MailKit;
using Syncfusion.XlsIO;

namespace ELNEBEX.UI
{
    public partial class frmAddExpenseNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so it is shared across instances. A caller fills it before showing the form.
        /// Load reads it to choose between editing an existing expense (ExpTitle set), presetting a
        /// department and owner, or opening a blank form. Exit, Clear and Delete replace it with a
        /// fresh object so the next opening starts empty.
        /// </summary>
        public static expensesDriver incomingExpense = new expensesDriver();

        private static double _expense;

        public event EventHandler ExpenseChanged;
        protected virtual void OnExpenseChanged(EventArgs e)
        {
            // The delegate is copied to a local first, so the null check and the call use the same
            // snapshot even if a subscriber detaches in between.
            EventHandler handler = ExpenseChanged;
            handler?.Invoke(this, e);
        }

        //Function to define property    
        public static Double _Expense
        {
            get { return _expense; }
            set { _expense = value; }
        }

        /// <summary>
        /// Bundles what SetupAutoComplete needs: the target control (one of three kinds), a ready
        /// DataTable or an SQL query to load one, the column the list matches against, the column
        /// indexes that stay visible, and optional minimum widths per column.
        /// </summary>
        public class AutoCompleteParams
        {
            public ComboBox comboBox { get; set; }
            public System.Windows.Forms.TextBox textBox { get; set; }
            public System.Windows.Forms.MaskedTextBox mTextBox { get; set; }
            public DataTable dataTable { get; set; }
            public string SQL { get; set; }
            public List<int> visibleColumns { get; set; }
            public int matchingColumn { get; set; }
            public List<MinimumColumnWidth> minimumColumnWiths { get; set; }

            /// <summary>
            /// One entry per column that needs a minimum width; SetupAutoComplete applies
            /// columnWidth to the column at columnNumber.
            /// </summary>
            public class MinimumColumnWidth 
            { 
                public int columnNumber { get; set; }
                public int columnWidth { get; set; }
                public string columnName { get; set; }
            }

            /// <summary>
            /// Picks the target in a fixed priority: comboBox, then textBox, then mTextBox. If more
            /// than one is set, the later ones are ignored; if none is set, it returns null.
            /// </summary>
            public System.Windows.Forms.Control ctrl
            {
                get
                {
                    if (this.comboBox != null)
                    {
                        return this.comboBox;
                    }
                    else if (this.textBox != null)
                    {
                        return this.textBox;
                    }
                    else if (this.mTextBox != null)
                    {
                        return this.mTextBox;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

        }


        /// <summary>
        /// Suggestion sources filled by Load's background worker. Each query aliases its field AS
        /// Choice, which is the column enterTextChangedLeave filters on and copies back into the
        /// textbox. Until the worker finishes, these are empty tables and filtering finds nothing.
        /// </summary>
        DataTable dtAccCodes = new DataTable();
        DataTable dtVendors = new DataTable();
        DataTable dtDescriptions = new DataTable();

        /// <summary>
        /// Items offered by the frequency combo. Save falls back to Monthly for any text not in the
        /// combo, and process_expense compares against these two exact strings.
        /// </summary>
        private List<string> recurringExpenseFrequencies = new List<string> { "Monthly", "Weekly" };
        /// <summary>
        /// Weekday names spelled the same way as DayOfWeek.ToString(), which process_expense
        /// compares against. Save replaces any other value with Wednesday, so weekend days cannot
        /// be scheduled.
        /// </summary>
        private List<string> week_days = new List<string> { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" };
        /// <summary>
        /// The allowed distance in days between the expense date and today, and the distance the
        /// timer measured last. Save reads the measured value instead of recomputing it, so it
        /// reflects the most recent tick.
        /// </summary>
        private double expenseDaysBeforeOrAfterTodayStandard = 14, expenseDaysBeforeOrAfterTodayActual = 14;
        /// <summary>
        /// The main panel's background doubles as state: the timer sets errorC when the date is out
        /// of range, and Save compares the color with errorC to decide whether to ask for
        /// confirmation.
        /// </summary>
        Color normalC = appColors.inputs_BackColor;
        Color errorC = Color.Red;

        /// <summary>
        /// Set by the constructor only when Helper.settlement_handle belongs to a live form; it
        /// stays null otherwise.
        /// </summary>
        frmSettlementsNew settlements = null;
        public frmAddExpenseNew(frmSettlementsNew frm = null)
        {
            InitializeComponent();

            var settlementHandle = Helper.settlement_handle;
            if (settlementHandle != IntPtr.Zero)
            {
                // Control.FromHandle gives null when no form owns the stored handle, so a stale
                // handle leaves settlements unset instead of failing the cast.
                var form = Control.FromHandle(settlementHandle) as Form;

                if (form != null)
                {
                    settlements = (frmSettlementsNew)form;
                }
            }

            BackColor = appColors.lightLightGray;
            cmbExpExpenseIsForEveryDriver.Visible = false;

            TopMost = true;
            // Closes the expense form that registered itself last, then registers this one, so
            // opening a new expense window replaces the old one. Reading Handle forces this form's
            // window handle to be created here, before the form is shown.
            var openExpenseFormHandle = Helper.expense_new_handle;
            if (openExpenseFormHandle != IntPtr.Zero)
            {
                var openExpenseForm = Control.FromHandle(openExpenseFormHandle) as Form;

                if (openExpenseForm != null)
                {
                    openExpenseForm.Close();
                }
            }
            Helper.expense_new_handle = Handle;
            this.StartPosition = FormStartPosition.CenterScreen;

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Text = "ELNEBEX - Expenses";

            //bind drowdown with Frequency values
            cmbExpExpensePaymentFrequency.Items.Clear();
            cmbExpExpensePaymentFrequency.Items.AddRange(this.recurringExpenseFrequencies.ToArray());
            cmbExpExpensePaymentFrequency.Text = "Monthly";

            // Starts the checks in timerExpenses_Tick. No Interval is set, so the Windows Forms
            // timer runs at its default of 100 ms and the check repeats continuously while the
            // form is open.
            timerExpenses.Start();

            // Lets the user drag the form by the designer's title panel. The border style is
            // switched to None right after, so the form has no system title bar and relies on
            // these panels, the custom buttons and WndProc for moving, closing and resizing.
            moveControl.moveOtherWithMouse<System.Windows.Forms.Panel>(panelMenuHolder, this);
            this.FormBorderStyle = FormBorderStyle.None;
            panelMenuHolder.BackColor = appColors.lightNavy2;
            buttonClose.BackColor = buttonMaximize.BackColor;
            buttonClose.ForeColor = appColors.lightLightGrayText;
            menuStripMain.ForeColor = labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
            menuStripMain.BackColor = panelMenuHolder.BackColor;
            labelELNEBEXVersion.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
            menuStripMain.Visible = false;
            panelBottomBorder.BackColor = panel2.BackColor = panel3.BackColor = appColors.lightLightGrayText;
            // The designer's own edge panels are hidden, and the loop below adds four new docked
            // panels in their place.
            panelBottomBorder.Visible = panel2.Visible = panel3.Visible = false;
            labelELNEBEXVersion.Visible = true;
            // Each name gets a fresh docked Panel. Bottom, left and right become 7-pixel edges in
            // the light text color. panelTopBorder becomes a 29-pixel navy title bar with its own
            // version label, drag support and double-click to maximize. Only the top panel needs
            // the extra setup, so the other three go straight into Controls.
            List<string> borders = new List<string>() { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };
            foreach (string border in borders)
            {
                Panel panel = new Panel();
                panel.Name = border;
                panel.Visible = true;
                panel.BackColor = appColors.lightLightGrayText;

                if (panel.Name == "panelBottomBorder")
                {
                    panel.Height = 7;
                    panel.Dock = DockStyle.Bottom;
                }
                if (panel.Name == "panelLeftBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Left;
                }
                if (panel.Name == "panelRightBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Right;
                }
                if (panel.Name == "panelTopBorder")
                {
                    panel.Height = 29;
                    panel.Dock = DockStyle.Top;
                    panel.BackColor = appColors.lightNavy2;
                    panel.Location = new Point(0, 0);
                    Label label = new Label();
                    label.Name = "labelELNEBEXVersion2";
                    label.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    label.Location = new Point(3, 7);
                    label.AutoSize = true;
                    label.Size = new Size(263, 17);
                    label.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular);
                    label.ForeColor = appColors.lightLightGrayText;
                    panel.Controls.Add(label);
                    label.BringToFront();
                    label.Visible = true;
                    Controls.Add(panel);
                    panel.BringToFront();
                    moveControl.moveOtherWithMouse<System.Windows.Forms.Panel>(panel, this);
                    panel.DoubleClick += new EventHandler(panelMain_DoubleClick);
                }
                else
                {
                    Controls.Add(panel);
                    panel.BringToFront();
                }
            }
            // Brought to the front again after all four panels exist, so the new title bar sits
            // above panelMenuHolder in the same top strip. First() always finds it because the
            // loop always adds a panel with this name.
            Panel panelTopBorder = Controls.OfType<Panel>().Where(pnl => pnl.Name == "panelTopBorder").First();
            panelTopBorder.BringToFront();

        }






        /// <summary>
        /// A double-click on the generated title bar acts like the maximize button, toggling
        /// between maximized and normal.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            buttonMaximize_Click(buttonMaximize, null);
        }

        /// <summary>
        /// Gives the borderless form resize edges by answering the hit-test message itself. A point
        /// within RESIZE_HANDLE_SIZE (10) pixels of the bottom, left or right edge returns the
        /// matching hit code. The corner tests run first, so a corner wins over a plain edge. The
        /// top edge and interior points fall through to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int RESIZE_HANDLE_SIZE = 10;

            if (m.Msg == 0x84) // Trap WM_NCHITTEST
            {
                // LParam carries screen coordinates, X in the low 16 bits and Y in the high 16
                // bits, and PointToClient converts them. Example: with a client area of 855 by
                // 405, a point at client (850, 400) passes both tests (850 >= 845, 400 >= 395) and
                // returns the bottom-right code.
                Point pos = new Point(m.LParam.ToInt32() & 0xFFFF, m.LParam.ToInt32() >> 16);
                pos = this.PointToClient(pos);
                if (pos.X >= this.ClientSize.Width - RESIZE_HANDLE_SIZE && pos.Y >= this.ClientSize.Height - RESIZE_HANDLE_SIZE)
                {
                    m.Result = (IntPtr)17; // HTBOTTOMRIGHT
                    return;
                }
                if (pos.X <= RESIZE_HANDLE_SIZE && pos.Y >= this.ClientSize.Height - RESIZE_HANDLE_SIZE)
                {
                    m.Result = (IntPtr)0x10; // HTBOTTOMLEFT
                    return;
                }
                if (pos.X <= RESIZE_HANDLE_SIZE)
                {
                    m.Result = (IntPtr)0x0A; // HTLEFT
                    return;
                }
                if (pos.X >= this.ClientSize.Width - RESIZE_HANDLE_SIZE)
                {
                    m.Result = (IntPtr)0x0B; // HTRIGHT
                    return;
                }
                if (pos.Y >= this.ClientSize.Height - RESIZE_HANDLE_SIZE)
                {
                    m.Result = (IntPtr)0x0F; // HTBOTTOM
                    return;
                }
            }

            base.WndProc(ref m);
        }

        private void panelMenuHolder_DoubleClick(object sender, EventArgs e)
        {
            buttonMaximize_Click(buttonMaximize, null);
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between Maximized and Normal; both title bars route their double-clicks here.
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







        /// <summary>
        /// Runs on every tick, so it tracks the date picker continuously. A date 20 days ago gives
        /// 20 &gt; 14 and turns the main panel red; a date 3 days ahead gives -3, inside the ±14
        /// window, and restores the normal color. Value carries a time of day, so the difference
        /// can be fractional, and 14.4 already counts as out of range.
        /// </summary>
        private void timerExpenses_Tick(object sender, EventArgs e)
        {
            expenseDaysBeforeOrAfterTodayActual = DateTime.Today.Subtract(dtpExpExpenseDate.Value).TotalDays;
            if (expenseDaysBeforeOrAfterTodayActual > expenseDaysBeforeOrAfterTodayStandard || expenseDaysBeforeOrAfterTodayActual < -expenseDaysBeforeOrAfterTodayStandard)
            {
                panelAddExpenseMain.BackColor = errorC;
            }
            else
            {
                panelAddExpenseMain.BackColor = normalC;
            }

            // A blank vendor name is refilled with the carrier's company name and city line on the
            // next tick, so the vendor fields cannot stay empty while the form is open. The
            // address gets a '*' placeholder in front of the city part.
            if (string.IsNullOrWhiteSpace(txtExpExpenseVendorName.Text))
            {
                txtExpExpenseVendorName.Text = Helper.carrier.Item4.compThisName;
                txtExpExpenseVendorAddress.Text = "*, " + Helper.carrier.Item4.compCityStateZip + ", USA";
            }
        }

        /// <summary>
        /// Driver-only options (all-drivers radio buttons, recurring checkbox, due-day and
        /// frequency fields) are shown for Driver Expense and hidden for every other department.
        /// The recurring and all-drivers choices are cleared first, so a hidden control never keeps
        /// a checked state that Save would pick up.
        /// </summary>
        private void showOrHideAllDriverAndRecurring()
        {
            if (cmbExpenseDepartment.Text != "Driver Expense")
            {
                if(checkBoxRecurringExpenses.Checked)
                {
                    checkBoxRecurringExpenses.Checked = false;
                }
                if (rbtnExpenseYes.Checked)
                {
                    rbtnExpenseYes.Checked = false;
                }
            }
            List<Control> controls = new List<Control>();
            controls.Add(label88);
            controls.Add(rbtnExpenseYes);
            controls.Add(rbtnExpenseNo);
            controls.Add(checkBoxRecurringExpenses);
            controls.Add(label86);
            controls.Add(txtExpExpenseDueDate);
            controls.Add(label87);
            controls.Add(cmbExpExpensePaymentFrequency);
            foreach (Control control in controls)
            {
                if (cmbExpenseDepartment.Text != "Driver Expense")
                {
                    control.Visible = false;

                }
                else
                {
                    control.Visible = true;
                }
            }
        }

        private void frmAddExpenseNew_Load(object sender, EventArgs e)
        {
            // Fixes the window at its current size by making the minimum and maximum equal, then
            // puts the recurring fields back at their designer positions and sizes.
            this.MaximumSize = this.MinimumSize = this.Size;
            cmbExpExpensePaymentFrequency.Location = new Point(287, 284);
            cmbExpExpensePaymentFrequency.Size = new System.Drawing.Size(100, 25);
            cmbExpExpensePaymentWeeklyWeekDay.Size = new System.Drawing.Size(95, 25);
            txtExpExpenseDueDate.Size = new System.Drawing.Size(40, 25);
            txtExpExpenseDueDate.Location = new System.Drawing.Point(125, 284);
            try
            {
                List<string> dataSources = "Company Expense,Dispatcher Expense,Driver Expense,Owner Expense,Trailer Expense,Truck Expense".Split(',').ToList();
                // Only these three departments are offered; the assignment replaces the longer
                // list built just above.
                dataSources = "Dispatcher Expense,Driver Expense,Owner Expense".Split(',').ToList();
                cmbExpenseDepartment.Items.Clear();
                cmbExpenseDepartment.Items.AddRange(dataSources.ToArray());
                cmbExpExpensePaymentWeeklyWeekDay.Items.Clear();
                cmbExpExpensePaymentWeeklyWeekDay.Items.AddRange(week_days.ToArray());
                cmbExpExpensePaymentWeeklyWeekDay.Text = "Wednesday";
                cmbExpExpensePaymentFrequency.Items.Clear();
                cmbExpExpensePaymentFrequency.Items.AddRange(this.recurringExpenseFrequencies.ToArray());
                cmbExpExpensePaymentFrequency.Text = "Monthly";
                lblDriverExpenseNewExpensePopUp.Text = "New Expense";
                lblExpenseID.Text = lblExpenseKey.Text = "";
                rbtnExpenseNo.Checked = (true);

                // The six lookups run on a worker thread, but the while loop below pumps messages
                // with DoEvents until the worker is done. Load therefore does not return until the
                // tables are loaded and the completed handler has filled the form. An exception in
                // the setup is swallowed by the outer catch, and the finally block still runs.
                BackgroundWorker populateForm = new BackgroundWorker();
                populateForm.DoWork += (s, ee) =>
                {
                    // The carrier identifier is escaped because it is concatenated into the SQL
                    // text. Each vendor and description query is limited to this carrier and to at
                    // most 100 distinct values.
                    string carrierMC = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
                    dtAccCodes = getData.get_dt("SELECT ListItem AS Choice,Description FROM tblListItems WHERE Category = 'ChartOfAccounts' AND ListItem LIKE '%-%'");
                    dtVendors = getData.get_dt("SELECT DISTINCT dExpenseFor AS Choice FROM tblExpenseForm WHERE MC_Number = '" + carrierMC + "' ORDER BY dExpenseFor LIMIT 100");
                    dtDescriptions = getData.get_dt("SELECT DISTINCT dSelectExpenseType AS Choice FROM tblExpenseForm WHERE MC_Number = '" + carrierMC + "' ORDER BY dSelectExpenseType LIMIT 100");
                    DataTable dtLedgerAcc = getData.get_dt("SELECT DISTINCT LedgerAcc AS Choice FROM tblDispatcherAndOwnerSettle WHERE MC_Number = '" + carrierMC + "' ORDER BY LedgerAcc LIMIT 100");
                    DataTable dtVendorO = getData.get_dt("SELECT DISTINCT Vendor AS Choice FROM tblOfficeExpenses WHERE MC_Number = '" + carrierMC + "' ORDER BY Vendor LIMIT 100");
                    DataTable dtDescriptionO = getData.get_dt("SELECT DISTINCT Description AS Choice FROM tblOfficeExpenses WHERE MC_Number = '" + carrierMC + "' ORDER BY Description LIMIT 100");
                    // Merging adds the office-expense vendors to dtVendors, and the ledger
                    // accounts and office descriptions to dtDescriptions. All of these tables
                    // share the single Choice column, so their rows line up.
                    dtVendors.Merge(dtVendorO);
                    dtDescriptions.Merge(dtLedgerAcc);
                    dtDescriptions.Merge(dtDescriptionO);
                };
                // Runs on the UI thread after the queries, so it can touch controls. It handles
                // three cases, chosen from incomingExpense: with ExpTitle set, it opens an
                // existing expense; with only ExpOwnerDepartment set, it presets the department
                // and owner; with neither, it starts a blank Driver Expense.
                populateForm.RunWorkerCompleted += (s, ee) =>
                {
                    if (!string.IsNullOrWhiteSpace(incomingExpense.ExpTitle))
                    {
                        if (!string.IsNullOrWhiteSpace(incomingExpense.ExpOwnerDepartment))
                        {
                            cmbExpenseDepartment.Text = incomingExpense.ExpOwnerDepartment;
                        }
                        else
                        {
                            cmbExpenseDepartment.Text = "Driver Expense";
                        }

                        var ExpCode = incomingExpense.ExpCode;
                        // The stored code may be just the account number. A match on the number
                        // followed by a space swaps in the full chart entry; for example, ExpCode
                        // '401' would match a Choice such as '401 - Truck Fuel'. Single quotes are
                        // doubled for DataTable filter syntax. Without a match, the stored code is
                        // shown as it is.
                        var matches = dtAccCodes.Select("Choice LIKE '" + (incomingExpense.ExpCode ?? "").Replace("'", "''") + " %'");
                        if (matches.Count() > 0)
                        {
                            ExpCode = matches[0]["Choice"].ToString();
                        }

                        lblExpenseID.Text = incomingExpense.expID.ToString();
                        cmbExpenseDepartment.Text = incomingExpense.ExpOwnerDepartment;
                        txtExpExpenseAccountingCode.Text = ExpCode;
                        // SelectedValue takes effect only if the department handler has already
                        // bound cmbExpenseIDNumber with a matching ValueMember, which is why the
                        // department text is set earlier in this handler.
                        cmbExpenseIDNumber.SelectedValue = incomingExpense.ExpOwner;
                        txtExpExpenseDescription.Text = incomingExpense.ExpTitle;
                        txtExpExpenseAmount.Text = incomingExpense.ExpAmount.ToString().moneyFormat_to_display();
                        txtExpExpenseRefundableAmount.Text = incomingExpense.ExpRefundableAmount.ToString().moneyFormat_to_display();
                        txtExpExpenseVendorName.Text = incomingExpense.ExpVendor;
                        txtExpExpenseVendorAddress.Text = incomingExpense.ExpVendorAddress;
                        dtpExpExpenseDate.Value = incomingExpense.expStartDate;
                        dtpExpExpenseRecurringUntilDate.Value = incomingExpense.expEndDate;
                        lblExpenseKey.Text = incomingExpense.expKey;
                        lblDriverExpenseNewExpensePopUp.Text = "Existing Expense";
                    }
                    else if (!string.IsNullOrWhiteSpace(incomingExpense.ExpOwnerDepartment))
                    {
                        // Passing through Driver Expense first means a non-driver department is
                        // reached by a real selection change, so the department handler binds the
                        // owner list before SelectedValue is set.
                        cmbExpenseDepartment.Text = "Driver Expense";
                        cmbExpenseDepartment.Text = incomingExpense.ExpOwnerDepartment;
                        if (incomingExpense.ExpOwner != null && !string.IsNullOrWhiteSpace(incomingExpense.ExpOwner))
                        {
                            cmbExpenseIDNumber.SelectedValue = incomingExpense.ExpOwner;
                        }
                        else
                        {
                            // When no owner came in, the owner the combo selected by default is
                            // written back into the shared incomingExpense.
                            if (cmbExpenseIDNumber.SelectedValue != null)
                            {
                                incomingExpense.ExpOwner = cmbExpenseIDNumber.SelectedValue.ToString();
                            }
                        }

                    }
                    else
                    {
                        // Switching to Dispatcher Expense before Driver Expense forces a real
                        // selection change, so the department handler runs and binds the driver
                        // list even if the combo already showed Driver Expense.
                        cmbExpenseDepartment.Text = "Dispatcher Expense";
                        cmbExpenseDepartment.Text = "Driver Expense";
                    }

                    //style the suggestions grid
                    try
                    {
                        // Each styling step has its own try, so a failure in one does not skip the
                        // rest.
                        try { dgvExpExpenseSuggestions.EnableHeadersVisualStyles = false; } catch { }
                        try { dgvExpExpenseSuggestions.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText; } catch { }
                        try { dgvExpExpenseSuggestions.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2; } catch { }
                        try { dgvExpExpenseSuggestions.BackgroundColor = appColors.lightLightGray; } catch { }
                        try { Color a = dgvExpExpenseSuggestions.GridColor; dgvExpExpenseSuggestions.GridColor = appColors.lightLightGrayText; } catch { }
                        try { dgvExpExpenseSuggestions.DefaultCellStyle.BackColor = appColors.inputs_BackColor; } catch { }
                        try { dgvExpExpenseSuggestions.AllowUserToAddRows = false; } catch { }
                    }
                    catch { }

                    List<Button> buttons = new List<Button>() { btnExpExpenseSave,btnExpExpenseClear,btnExpExpenseDelete,btnExpExpenseExit };
                    foreach(Button button in buttons)
                    {
                        button.BackColor = appColors.lightNavy2;
                        button.ForeColor = appColors.lightLightGrayText;
                    }
                };
                populateForm.RunWorkerAsync();
                while (populateForm.IsBusy)
                {
                    Application.DoEvents();
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not the load succeeded. It sets control visibility for the
                // current department, replaces the designer's quick-entry items with the list from
                // QuickExpenseEntries.quickEdits, and attaches the account-code autocomplete.
                showOrHideAllDriverAndRecurring();
                QuickExpenseItems = QuickExpenseEntries.quickEdits();
                comboBoxQuickEntries.Items.Clear();
                comboBoxQuickEntries.Items.AddRange(QuickExpenseItems.Select(a => a.Displayed).ToArray());
                // The autocomplete matches on column 0, the chart entry, and shows both columns at
                // minimum widths of 250 and 150 pixels. It runs its own sorted query instead of
                // reusing dtAccCodes.
                SetupAutoComplete(new AutoCompleteParams 
                { 
                    textBox = txtExpExpenseAccountingCode, 
                    matchingColumn = 0, 
                    SQL = "SELECT ListItem AS Choice,Description FROM tblListItems WHERE Category = 'ChartOfAccounts' AND ListItem LIKE '%-%' ORDER BY ListItem ASC", 
                    visibleColumns = new List<int> { 0, 1 }, minimumColumnWiths = new List<AutoCompleteParams.MinimumColumnWidth> 
                        { 
                            new AutoCompleteParams.MinimumColumnWidth { columnNumber = 0, columnWidth= 250 },
                            new AutoCompleteParams.MinimumColumnWidth { columnNumber = 1, columnWidth= 150 }}
                }, 
                    autoCompleteExpense);
            }
        }

        /// <summary>
        /// Filled in Load. comboBoxQuickEntries_SelectedIndexChanged looks entries up here by their
        /// Displayed text, ignoring case.
        /// </summary>
        private List<QuickExpenseEntries> QuickExpenseItems = new List<QuickExpenseEntries>();


        /// <summary>
        /// A preset expense: the text shown in the quick-entry combo, the description it writes,
        /// and the full chart-of-accounts line it writes into the account code box.
        /// </summary>
        public class QuickExpenseEntries
        {
            public string Displayed { get; set; }
            public string Description { get; set; }
            public string GL { get; set; }
            /// <summary>
            /// The account number is the text before the first space; '401 - Truck Fuel' gives
            /// '401'. This is the value compared with ChartOfAccNumber when looking up a previous
            /// amount.
            /// </summary>
            public string GLCode { get { return GL.Split(' ').First().Trim(); } }

            /// <summary>
            /// Builds the entries from three line lists matched by position, so entry i takes line
            /// i of each list. The loop runs over dataDescriptions and indexes the other two lists
            /// with the same i, so all three must keep the same count (11 lines now) and order.
            /// PrePass and Tolls both map to the same tolls account line.
            /// </summary>
            public static List<QuickExpenseEntries> quickEdits()
            {
                List<QuickExpenseEntries> data = new List<QuickExpenseEntries>();
                List<string> dataDisplayed = ("Oil Change\r\n" +
"Insurance - Physical Damage\r\n" +
"Insurance - Liability\r\n" +
"ELD Service\r\n" +
"PrePass\r\n" +
"Tolls\r\n" +
"Fuel - Truck\r\n" +
"Fuel - Trailer\r\n" +
"Parking\r\n" +
"Advance\r\n" +
"Trailer - Rent").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> dataDescriptions = ("Oil Change\r\n" +
"Insurance - Physical Damage\r\n" +
"Insurance - Liability\r\n" +
"ELD Service\r\n" +
"PrePass\r\n" +
"Tolls\r\n" +
"Fuel - Truck\r\n" +
"Fuel - Trailer\r\n" +
"Parking\r\n" +
"Advance\r\n" +
"Trailer - Rent").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> dataGLs = ("420 - Truck Oil Change\r\n" +
"416 - Truck Insurance - Physical Damage\r\n" +
"407 - Truck Insurance - Liability\r\n" +
"305 - ELD Service\r\n" +
"410 - Truck Tolls\r\n" +
"410 - Truck Tolls\r\n" +
"401 - Truck Fuel\r\n" +
"501 - Trailer Fuel\r\n" +
"413 - Truck Parking\r\n" +
"311 - Cash Advances\r\n" +
"509 - Trailer Rental").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                for (int i = 0; i < dataDescriptions.Count; i++)
                {
                    data.Add(new QuickExpenseEntries { Displayed = dataDisplayed[i], Description = dataDescriptions[i], GL = dataGLs[i] });
                }
                return data;
            }
        }

        /// <summary>
        /// Binds a Syncfusion AutoComplete to a control. The supplied table is used if present;
        /// otherwise the SQL is run. The table goes into a new DataSet and is exposed through a
        /// DataView, so a table that already belongs to another DataSet makes Tables.Add throw.
        /// Errors while attaching are swallowed, and the column settings are applied only when the
        /// list reports columns.
        /// </summary>
        public static void SetupAutoComplete(AutoCompleteParams autoComp,Syncfusion.Windows.Forms.Tools.AutoComplete autoComplete)
        {
            var Carrier = Helper.carrier;

            DataTable dt = new DataTable();
            if (autoComp.dataTable != null)
            {
                dt = autoComp.dataTable;
            }
            else
            {
                dt = getData.get_dt(autoComp.SQL);
            }
            var ctr = autoComp.ctrl;
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            DataView view = new DataView(dt); autoComplete.EnableDuplicateValues = false;
            autoComplete.DataSource = view;
            try
            {
                autoComplete.SetAutoComplete(ctr, AutoCompleteModes.SuggestAppend);
                autoComplete.RefreshColumns();
                autoComplete.AutoSortList = false;
            }
            catch (Exception)
            {

            }
            if (autoComplete.Columns?.Count > 0)
            {

                autoComplete.Columns[autoComp.matchingColumn].MatchingColumn = true;
                autoComplete.ShowColumnHeader = true;
                autoComplete.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoComplete.ItemFont = new Font("Segoe UI", 8.25f);
                autoComplete.PreferredWidth = 500;
                // visibleColumns holds column indexes, and each column is shown only if its index
                // appears there, so the list has to be non-null once columns exist. The minimum
                // widths that follow address columns by number and must refer to existing ones.
                for (int i = 0; i < autoComplete.Columns.Count; i++)
                {
                    if (autoComp.visibleColumns.Where(a => a == i).Count() > 0)
                    {
                        autoComplete.Columns[i].Visible = true;
                    }
                    else
                    {
                        autoComplete.Columns[i].Visible = false;
                    }
                }
                if (autoComp.minimumColumnWiths?.Count > 0)
                {
                    for (int i = 0; i < autoComp.minimumColumnWiths.Count; i++)
                    {
                        autoComplete.Columns[autoComp.minimumColumnWiths[i].columnNumber].MinColumnWidth = autoComp.minimumColumnWiths[i].columnWidth;
                    }
                }
                // The style changes from the designer's AutoComplete to Suggest only when columns
                // exist.
                autoComplete.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Suggest;
            }
        }

        /// <summary>
        /// Resets the shared incomingExpense before closing, so the next form does not reopen the
        /// same expense.
        /// </summary>
        private void btnExpExpenseExit_Click(object sender, EventArgs e)
        {
            incomingExpense = new expensesDriver();
            this.Close();

        }

        /// <summary>
        /// Save flow: confirm an out-of-range date, collect and normalise the field values,
        /// validate through expensesDriver.isMissing, write through process_expense, show the
        /// result, clear the form a second later, and in finally flag the active settlement view
        /// for refresh. From the try onward, isSavingOrDeleting stays true, so the change handlers
        /// ignore the fields this method and ClearExpenseData alter.
        /// </summary>
        private async void btnExpExpenseSave_Click(object sender, EventArgs e)
        {
            // The absolute offset, truncated to whole days, for the prompt. A measured -15.6
            // becomes 15 and the wording says AFTER; 20.3 becomes 20 and says BEFORE.
            double expenseDateIsOffByDays = (int)(expenseDaysBeforeOrAfterTodayActual < 0 ? -1 * expenseDaysBeforeOrAfterTodayActual : expenseDaysBeforeOrAfterTodayActual);
            if (panelAddExpenseMain.BackColor == errorC)
            {
                string typedDays = $"{expenseDateIsOffByDays} DAYS";
                // The user must type the exact text, for example '15 DAYS', for the answer to be
                // Yes. Any other answer flashes a notice for about 3.3 seconds (1000 + 300 + 2000
                // ms), restores the previous notice text, and returns without saving.
                var response = showAlert.confirmActionWithResponseData(typedDays, $"EXPENSE IS {expenseDateIsOffByDays} DAYS {(expenseDaysBeforeOrAfterTodayActual < 0 ? "AFTER" : "BEFORE")} TODAY", $"To save this expense that is dated {dtpExpExpenseDate.Value.ToString("MM/dd/yyyy")}, type '{typedDays}' in caps", $"Type '{typedDays}' here to save");
                if (response.answer_ != "Yes")
                {
                    string noticeText = lblDriverExpenseNewExpensePopUp.Text;
                    lblDriverExpenseNewExpensePopUp.Text = "Date Range Error - Expense Not Saved!!!";
                    await Task.Delay(1000);
                    lblDriverExpenseNewExpensePopUp.Visible = false;
                    await Task.Delay(300);
                    lblDriverExpenseNewExpensePopUp.Visible = true;
                    await Task.Delay(2000);
                    lblDriverExpenseNewExpensePopUp.Text = noticeText;
                    return;
                }
            }
            try
            {
                isSavingOrDeleting = true;
                List<updateData.query_Results> query_results_found = new List<updateData.query_Results>();
                double expenseID;
                // A blank or unparsable ID leaves expenseID at 0, which is treated as a new
                // expense: expID becomes -100 and exp_key becomes null below.
                double.TryParse(lblExpenseID.Text, out expenseID);
                string incomingExpenseChart = "", ownerID = "";
                string ownerDepartment = cmbExpenseDepartment.Text;
                string expenseRecurringFrequency = cmbExpExpensePaymentFrequency.Text;
                string createdByUserName = time.getUserName();

                if (!cmbExpExpensePaymentFrequency.Items.Contains(expenseRecurringFrequency))
                {
                    expenseRecurringFrequency = "Monthly";
                }
                string expenseDueDate = txtExpExpenseDueDate.Text.Trim();
                int expenseDueDate_int = 1; string weeklyExpenseDay = format.properFormat(cmbExpExpensePaymentWeeklyWeekDay.Text.Trim());

                // The due day is clamped to 1..28 so it exists in every month; process_expense
                // relies on that when it builds a DateTime from it. An empty string passes
                // All(char.IsDigit), but TryParse fails and gives 0, which becomes 1. '31' becomes
                // 28. Text with a non-digit, such as '5th', skips this block and keeps 1. An
                // all-digit number too large for int fails TryParse and also ends at 1.
                if (expenseDueDate.All(char.IsDigit))
                {
                    int.TryParse(expenseDueDate, out expenseDueDate_int);
                    if (expenseDueDate_int < 1)
                    {
                        expenseDueDate_int = 1;
                    }
                    else if (expenseDueDate_int > 28)
                    {
                        expenseDueDate_int = 28;
                    }
                }
                if(!week_days.Contains(weeklyExpenseDay))
                {
                    weeklyExpenseDay = "Wednesday";
                }
                bool isAllDriver = cmbExpExpenseIsForEveryDriver.Text == "Yes" ? true : false;
                // Only an existing expense, one with a positive ID, keeps its key.
                string exp_key = (expenseID <= 0) ? null : lblExpenseKey.Text;
                string exp_title = txtExpExpenseDescription.Text;
                // Unchecking here does not reach the reset in
                // checkBoxRecurringExpenses_CheckedChanged, because isSavingOrDeleting is already
                // true. The until date the user chose is kept for the save.
                checkBoxRecurringExpenses.Checked = false;
                try
                {
                    incomingExpenseChart = txtExpExpenseAccountingCode.Text;
                }
                catch
                {
                    incomingExpenseChart = txtExpExpenseAccountingCode.Text;
                }
                try
                {
                    // Prefers the bound value, which is the number column chosen in the department
                    // handler, and falls back to the visible text when nothing is selected.
                    ownerID = (cmbExpenseIDNumber.SelectedValue != null) ? cmbExpenseIDNumber.SelectedValue.ToString() : cmbExpenseIDNumber.Text;
                }
                catch
                {
                    ownerID = cmbExpenseIDNumber.Text;
                }

                // Blank due-day text is shown as 1, the same value already used for
                // expenseDueDate_int.
                txtExpExpenseDueDate.Text = (string.IsNullOrWhiteSpace(txtExpExpenseDueDate.Text)) ? "1" : txtExpExpenseDueDate.Text;



                // Two identical objects are built because process_expense overwrites
                // exp.expStartDate and exp.ExpOwner while it loops over dates and drivers;
                // exp_recurr keeps the original start date for the recurring schedule row. Money
                // text goes through moneyFormat_to_db before Double.Parse, and a parse failure
                // lands in the catch below as 'could not be saved'.
                expensesDriver exp = new expensesDriver
                {
                    expID = expenseID > 0 ? (long)expenseID : -100L,
                    ExpTitle = exp_title,
                    ExpCode = incomingExpenseChart,
                    ExpAmount = Double.Parse(txtExpExpenseAmount.Text.moneyFormat_to_db()),
                    ExpRefundableAmount = Double.Parse(txtExpExpenseRefundableAmount.Text.moneyFormat_to_db()),
                    ExpVendor = txtExpExpenseVendorName.Text.ToUpper(),
                    ExpVendorAddress = txtExpExpenseVendorAddress.Text.ToUpper(),
                    ExpOwner = ownerID,
                    ExpOwnerDepartment = ownerDepartment,
                    expStartDate = DateTime.Parse(dtpExpExpenseDate.Text),
                    expEndDate = (dtpExpExpenseRecurringUntilDate.Text == "") ? new DateTime(2010, 1, 1) : DateTime.Parse(dtpExpExpenseRecurringUntilDate.Text),
                    expDueDate = expenseDueDate_int,
                    expFrequency = expenseRecurringFrequency,
                    isExpenseForAllDrivers = isAllDriver,
                    expWeeklyExpenseDay = weeklyExpenseDay,
                    expKey = exp_key
                };

                expensesDriver exp_recurr = new expensesDriver
                {
                    expID = expenseID > 0 ? (long)expenseID : -100L,
                    ExpTitle = exp_title,
                    ExpCode = incomingExpenseChart,
                    ExpAmount = Double.Parse(txtExpExpenseAmount.Text.moneyFormat_to_db()),
                    ExpRefundableAmount = Double.Parse(txtExpExpenseRefundableAmount.Text.moneyFormat_to_db()),
                    ExpVendor = txtExpExpenseVendorName.Text.ToUpper(),
                    ExpVendorAddress = txtExpExpenseVendorAddress.Text.ToUpper(),
                    ExpOwner = ownerID,
                    ExpOwnerDepartment = ownerDepartment,
                    expStartDate = DateTime.Parse(dtpExpExpenseDate.Text),
                    expEndDate = (dtpExpExpenseRecurringUntilDate.Text == "") ? new DateTime(2010, 1, 1) : DateTime.Parse(dtpExpExpenseRecurringUntilDate.Text),
                    expDueDate = expenseDueDate_int,
                    expFrequency = expenseRecurringFrequency,
                    isExpenseForAllDrivers = isAllDriver,
                    expWeeklyExpenseDay = weeklyExpenseDay,
                    expKey = exp_key
                };

                // isMissing describes the missing fields when it is non-blank. Returning here
                // still runs the finally block, which clears isSavingOrDeleting and flags the
                // settlement refresh.
                if (!string.IsNullOrWhiteSpace(exp.isMissing))
                {
                    showAlert.msg_Warning("Please enter all required info before you proceed...\n\nMissing:\n" + exp.isMissing, "MISSING REQUIRED INFORMATION");
                    return;

                }

                // process_expense reports through its out parameters, and the notice label takes
                // the text and color it chose.
                process_expense(query_results_found, createdByUserName, exp, exp_recurr, out string msg, out Color resltColor);

                lblDriverExpenseNewExpensePopUp.Text = msg;
                lblDriverExpenseNewExpensePopUp.BackColor = resltColor;
                lblDriverExpenseNewExpensePopUp.Visible = true;


                DataTable dtCompareMake = new DataTable();
                DataTable dtCompareModel = new DataTable();
                // The worker only sleeps for one second so the result stays readable; its
                // completed handler then clears the form. The DoEvents loop keeps the window
                // responsive and keeps Save inside its try until the clear is done, so
                // isSavingOrDeleting is still true while ClearExpenseData changes the fields.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (s, ee) =>
                {
                    Thread.Sleep(1000);
                };
                bw.RunWorkerCompleted += (s, ee) =>
                {
                    ClearExpenseData();
                    txtExpExpenseDueDate.Enabled = cmbExpExpensePaymentFrequency.Enabled = false;
                };

                bw.RunWorkerAsync();
                while (bw.IsBusy) { System.Windows.Forms.Application.DoEvents(); }

            }
            catch (Exception ex)
            {
                showAlert.msg_Warning("The expense could not be saved.\n\n" + ex.Message, "EXPENSE NOT SAVED");
            }
            finally
            {
                // Sets the refresh flag for the first settlement mode that frmSettlementsNew marks
                // as active. This happens on success, on failure and on early return alike.
                isSavingOrDeleting = false;
                /////////////////////////////
                //Refresh settlements data//
                ///////////////////////////
                if (frmSettlementsNew.isDriverSettlement)
                {
                    frmSettlementsNew.refreshDriverSettlement = true;
                }
                else if (frmSettlementsNew.isDispatcherSettlement)
                {
                    frmSettlementsNew.refreshDispatcherSettlement = true;
                }
                else if (frmSettlementsNew.isOwnerSettlement)
                {
                    frmSettlementsNew.refreshOwnerSettlement = true;
                }
            }
        }

        /// <summary>
        /// Writes an expense to the table selected by exp.ExpOwnerDepartmentNumber. '1007' goes to
        /// tblExpenseForm, with optional backfilled rows and a recurring schedule row. '1009' and
        /// '1015' go to tblDispatcherAndOwnerSettle as a single insert or update. Each write's
        /// result is collected in query_results_found, and the out parameters are derived from
        /// those results at the end.
        /// </summary>
        private static void process_expense(List<updateData.query_Results> query_results_found, string user_name, expensesDriver exp, expensesDriver exp_recurr, out string msg, out Color resltColor)
        {
            updateData.query_Results query_result = null;
            //Driver's Expense Storage Destination
            List<string> allDrivers = new List<string>(Helper.master_Drivers.AsEnumerable().Where(dr => string.IsNullOrWhiteSpace(dr["EndDate"].ToString()) || !DateTime.TryParse(dr["EndDate"].ToString(), out DateTime res)).Select(dr => dr["DriverNumber"].ToString()));
            // Active drivers are the rows of Helper.master_Drivers whose EndDate is blank or not a
            // parsable date; a row with a real end date is left out. Both objects get the same
            // list.
            exp.allDrivers = allDrivers;
            exp_recurr.allDrivers = allDrivers;
            // One timestamp serves as submittedDateTime for every row written in this call.
            DateTime placeholder_Date = DateTime.Now;
            if (exp.ExpOwnerDepartmentNumber == "1007")//Driver Expense
            {
                DateTime now_s = DateTime.Today;
                // The names list and the values list line up by position, 14 entries each. A new
                // column needs an entry at the same place in both, and in each later rebuild of
                // sql_parValues.
                string txtQuery = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,ChartOfAccNumber,submittedBy,submittedDateTime) VALUES(@EntryID, @DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@ChartOfAccNumber,@submittedBy,@submittedDateTime)";
                List<string> sql_params = "@EntryID,@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@ChartOfAccNumber,@submittedBy,@submittedDateTime".Split(',').ToList();
                List<object> sql_parValues = new List<object>() {
                                string.IsNullOrWhiteSpace(exp.expID_toDB) ? null : exp.expID_toDB,
                                exp.ExpOwner,exp.expStartDate_toDB,exp.ExpTitle,exp.ExpAmount,exp.ExpRefundableAmount,exp.ExpVendor,exp.ExpVendorAddress,Helper.carrier.Item1,exp.expKey_toDB,null,exp.ExpCode_toDB, user_name,placeholder_Date
                };
                // An update passes the same parameter lists. submittedBy is appended to the
                // existing value with '||', so earlier submitters are kept.
                if (exp.updateOrInsert.ToLower() == "update")
                {
                    //update row tblExpenseForm
                    txtQuery = @"UPDATE tblExpenseForm SET dExpenseDate = @dExpenseDate,dSelectExpenseType= @dSelectExpenseType,dExpenseAmount = @dExpenseAmount,dExpenseAmountRefundable = @dExpenseAmountRefundable,dExpenseFor = @dExpenseFor,dExpenseLocation = @dExpenseLocation,expKey = @expKey, ChartOfAccNumber = @ChartOfAccNumber,submittedBy = CONCAT_WS('||', submittedBy, @submittedBy) WHERE EntryID = @EntryID";

                }
                List<string> expenses_recurr_dates = new List<string>();
                // Backfill for new expenses: when the start date is today or earlier, each day
                // from the start up to today, or up to the end date if that is earlier, is
                // checked, and days matching the schedule are collected. Example, Monthly with due
                // day 5, starting on day 3 of one month, with today day 20 of the next month: day
                // 5 of both months is collected. Weekly compares DayOfWeek names with
                // expWeeklyExpenseDay.
                if (exp.updateOrInsert.ToLower() == "insert")
                {
                    try
                    {
                        //Start the expense from now
                        if ((now_s >= exp.expStartDate))
                        {
                            var daysBetweenAnEarlierDateAndTheEndDate = (now_s > exp.expEndDate ? exp.expEndDate : now_s) - exp.expStartDate;
                            var maximumDays = daysBetweenAnEarlierDateAndTheEndDate.Days;

                            for (var i = 0; i <= maximumDays; i++)
                            {
                                var StartDate = exp.expStartDate;
                                var theProperDate = StartDate.AddDays(i);
                                var dayWeek_N = theProperDate.DayOfWeek;
                                if ((dayWeek_N.ToString() == exp.expWeeklyExpenseDay) && (exp.expFrequency == "Weekly"))
                                {
                                    expenses_recurr_dates.Add(theProperDate.ToString("yyyy-MM-dd"));
                                }
                                else if ((theProperDate.Day == exp.expDueDate) && (exp.expFrequency == "Monthly"))
                                {
                                    expenses_recurr_dates.Add(theProperDate.ToString("yyyy-MM-dd"));
                                }


                            }
                        }
                    }
                    catch (Exception eX)
                    {
                        var eXErr = eX.Message;
                    }

                }
                // The target drivers: the single owner, or every active driver when the expense is
                // for all drivers.
                List<string> drivers = new List<string>() { exp.ExpOwner };
                if (exp.isExpenseForAllDrivers) { drivers = exp.allDrivers; }
                // All-drivers case: one row per collected date per driver. If no date was
                // collected, the start date alone is used, so a new all-drivers expense always
                // writes at least one row per driver. Updates never enter this branch, because the
                // date list only fills on insert. exp.expStartDate and exp.ExpOwner are
                // overwritten on each pass.
                if (exp.isExpenseForAllDrivers && drivers.Count > 0 && (expenses_recurr_dates.Count > 0 || exp.updateOrInsert.ToLower() == "insert"))
                {
                    if (expenses_recurr_dates.Count == 0) { expenses_recurr_dates.Add(exp.expStartDate.ToString("yyyy-MM-dd")); }
                    foreach (var expenses_recurr_date in expenses_recurr_dates)
                    {
                        exp.expStartDate = DateTime.Parse(expenses_recurr_date);
                        foreach (var driver in drivers)
                        {
                            exp.ExpOwner = driver;
                            sql_parValues = new List<object>() {
                                                                        string.IsNullOrWhiteSpace(exp.expID_toDB) ? null : exp.expID_toDB,
                                                                        exp.ExpOwner,exp.expStartDate_toDB,exp.ExpTitle,exp.ExpAmount,exp.ExpRefundableAmount,exp.ExpVendor,exp.ExpVendorAddress,Helper.carrier.Item1,exp.expKey_toDB,null,exp.ExpCode_toDB, user_name,placeholder_Date
                                };
                            query_result = updateData.update_with_Parameters(txtQuery, sql_params, sql_parValues, null);
                            query_results_found.Add(query_result);
                        }
                    }
                }
                else
                {
                    // Single-owner case: one row per collected date, or else one insert or update
                    // with the values built above. A new expense whose start date is not itself a
                    // due day is written only for the collected due days, not for the start date.
                    if (expenses_recurr_dates.Count > 0)
                    {
                        foreach (var expenses_recurr_date in expenses_recurr_dates)
                        {
                            exp.expStartDate = DateTime.Parse(expenses_recurr_date);
                            foreach (var driver in drivers)
                            {
                                exp.ExpOwner = driver;
                                sql_parValues = new List<object>() {
                                                                        string.IsNullOrWhiteSpace(exp.expID_toDB) ? null : exp.expID_toDB,
                                                                        exp.ExpOwner,exp.expStartDate_toDB,exp.ExpTitle,exp.ExpAmount,exp.ExpRefundableAmount,exp.ExpVendor,exp.ExpVendorAddress,Helper.carrier.Item1,exp.expKey_toDB,null,exp.ExpCode_toDB, user_name,placeholder_Date
                                };

                                query_result = updateData.update_with_Parameters(txtQuery, sql_params, sql_parValues, null);
                                query_results_found.Add(query_result);
                            }
                        }
                    }
                    else
                    {
                        query_result = updateData.update_with_Parameters(txtQuery, sql_params, sql_parValues, null);
                        query_results_found.Add(query_result);
                    }
                }

                // A schedule row is written only for a new expense whose start and end differ.
                // recurStart becomes the next posting after the start: for a past start, the first
                // matching weekday after it, or the due day of the following month. Example,
                // Monthly, due day 5, start on day 10: day 5 of the next month. A start of today
                // or later is used unchanged.
                if (exp_recurr.expStartDate != exp_recurr.expEndDate && exp_recurr.updateOrInsert.ToLower() == "insert")
                {
                    DateTime recurStart = exp_recurr.expStartDate; var dayWeek_N = recurStart.DayOfWeek;
                    if (recurStart < DateTime.Today)
                    {
                        // The 100-day scan always finds a match: a weekday repeats within 7 days,
                        // and the next month's due day, at most 28, falls within 58 days. Setting
                        // i to 120 ends the loop at the first match.
                        for (var i = 0; i < 100; i++)
                        {
                            DateTime StartDate = exp_recurr.expStartDate;
                            DateTime theProperDate = StartDate.AddDays(i);

                            var dayWeek_N_ = theProperDate.DayOfWeek;
                            string dayOfWeekName = dayWeek_N_.ToString();
                            if ((exp_recurr.expFrequency == "Weekly") && (dayOfWeekName == exp_recurr.expWeeklyExpenseDay) && theProperDate > exp_recurr.expStartDate)
                            {
                                recurStart = theProperDate;
                                i = 120;
                            }
                            else if ((exp_recurr.expFrequency == "Monthly") && theProperDate > exp_recurr.expStartDate && theProperDate >= new DateTime(exp_recurr.expStartDate.AddMonths(1).Year, exp_recurr.expStartDate.AddMonths(1).Month, exp_recurr.expDueDate))
                            {
                                recurStart = theProperDate;
                                i = 120;
                            }
                        }
                    }
                    else { recurStart = exp_recurr.expStartDate; }

                    //save/update row on tblRecurringExpenses
                    string txtQueryRecurr = "INSERT IGNORE INTO tblRecurringExpenses (EntryID,DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,submittedDateTime,submittedBy,ChartOfAccNumber,DueDate,StartDate,EndDate,AllDrivers,ExpenseFrequency,ExpenseWeekDay,LastPostingUpdate,NextPostingDate) " +
                              "VALUES(NULL,@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@submittedDateTime,@submittedBy,@ChartOfAccNumber,@DueDate,@StartDate,@EndDate,@AllDrivers,@ExpenseFrequency,@ExpenseWeekDay,@dExpenseDate,@NextPostingDate)";
                    // 18 parameter names fill 20 columns. EntryID is NULL in the SQL, and
                    // @dExpenseDate is used twice, so both the expense date and LastPostingUpdate
                    // get the start date. NextPostingDate receives recurStart.
                    List<string> sql_paramsRecurr = "@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@submittedDateTime,@submittedBy,@ChartOfAccNumber,@DueDate,@StartDate,@EndDate,@AllDrivers,@ExpenseFrequency,@ExpenseWeekDay,@NextPostingDate".Split(',').ToList();
                    DateTime ppNowDT = DateTime.Now;
                    string forAlldrivers = null;
                    List<string> drivers_insert = new List<string>() { exp_recurr.ExpOwner };
                    // For all drivers, the row stores a null DriverID with AllDrivers set to
                    // 'Yes'; otherwise it stores the owner with AllDrivers null.
                    if (exp_recurr.isExpenseForAllDrivers) 
                    {
                        drivers_insert = exp_recurr.allDrivers;
                        forAlldrivers = "Yes";
                    }
                    foreach (var driver in drivers_insert)
                    {
                        exp_recurr.ExpOwner = driver;
                        if (exp_recurr.isExpenseForAllDrivers) { exp_recurr.ExpOwner = null; }
                        List<object> sql_paramsValueRecurr = new List<object>() {
                                exp_recurr.ExpOwner,exp_recurr.expStartDate_toDB,exp_recurr.ExpTitle,exp_recurr.ExpAmount,exp_recurr.ExpRefundableAmount,exp_recurr.ExpVendor,exp_recurr.ExpVendorAddress,
                                Helper.carrier.Item1,ppNowDT.ToString("yyyy-MM-dd HH:mm:ss"),user_name,exp_recurr.ExpCode_toDB,exp_recurr.expDueDate_toDB,exp_recurr.expStartDate_toDB,
                                exp_recurr.expEndDate_toDB,forAlldrivers,exp_recurr.expFrequency,exp_recurr.expWeeklyExpenseDay,recurStart.ToString("yyyy-MM-dd")
                            };

                        updateData.update_with_Parameters(txtQueryRecurr, sql_paramsRecurr, sql_paramsValueRecurr, null);
                        // The break after the first pass means exactly one schedule row is
                        // inserted, whether the list holds one driver or all of them.
                        break;
                    }

                }

            }
            else if (exp.ExpOwnerDepartmentNumber == "1009")//Dispatcher Expense
            {
                string txtQuery = "";
                //query destination
                string txtMyStatement = @"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,_Key,submissionTime,Department, ChartOfAccNumber,Vendor_Name,Vendor_Location) VALUES(@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location)";
                string txtMyStatementUpdate = @"UPDATE tblDispatcherAndOwnerSettle SET Date = @Date,Payable = @Payable,Deduction = @Deduction,MC_Number = @MC_Number,LedgerAcc = @LedgerAcc,IDNumber = @IDNumber,_Key = @_Key,Department = @Department, ChartOfAccNumber = @ChartOfAccNumber,Vendor_Name = @Vendor_Name,Vendor_Location = @Vendor_Location WHERE DispatcherAndOwnerSettleID = @DispatcherAndOwnerSettleID";
                txtQuery = txtMyStatement;
                // A non-blank database ID turns the insert into an update keyed on
                // DispatcherAndOwnerSettleID.
                if (!string.IsNullOrWhiteSpace(exp.expID_toDB))
                {
                    txtQuery = txtMyStatementUpdate;
                }
                List<string> sql_params = "@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location".Split(',').ToList();
                // The values follow sql_params by position: Payable takes the refundable amount,
                // Deduction the expense amount, LedgerAcc the description, IDNumber the owner, and
                // Department the department number.
                List<object> sql_parValues = new List<object>() {
                                string.IsNullOrWhiteSpace(exp.expID_toDB) ? null : exp.expID_toDB,exp.expStartDate_toDB, exp.ExpRefundableAmount,exp.ExpAmount,Helper.carrier.Item1,exp.ExpTitle,exp.ExpOwner,exp.expKey_toDB,
                                          placeholder_Date.ToString("yyyy-MM-dd HH:mm:ss"),exp.ExpOwnerDepartmentNumber,exp.ExpCode_toDB, exp.ExpVendor,exp.ExpVendorAddress
                            };


                query_result = updateData.update_with_Parameters(txtQuery, sql_params, sql_parValues, null);
                query_results_found.Add(query_result);


            }
            //Owner's Expense Storage Destination
            else if (exp.ExpOwnerDepartmentNumber == "1015")
            {
                string txtQuery = "";
                string txtMyStatement = @"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,_Key,submissionTime,Department, ChartOfAccNumber,Vendor_Name,Vendor_Location) VALUES(@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location)";
                string txtMyStatementUpdate = @"UPDATE tblDispatcherAndOwnerSettle SET Date = @Date,Payable = @Payable,Deduction = @Deduction,MC_Number = @MC_Number,LedgerAcc = @LedgerAcc,IDNumber = @IDNumber,_Key = @_Key,Department = @Department, ChartOfAccNumber = @ChartOfAccNumber,Vendor_Name = @Vendor_Name,Vendor_Location = @Vendor_Location WHERE DispatcherAndOwnerSettleID = @DispatcherAndOwnerSettleID";
                // Same statements and value layout as the branch above; only the department number
                // written to Department differs.
                txtQuery = txtMyStatement;
                if (!string.IsNullOrWhiteSpace(exp.expID_toDB))
                {
                    txtQuery = txtMyStatementUpdate;
                }
                List<string> sql_params = "@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location".Split(',').ToList();
                List<object> sql_parValues = new List<object>() {
                                string.IsNullOrWhiteSpace(exp.expID_toDB) ? null : exp.expID_toDB,exp.expStartDate_toDB, exp.ExpRefundableAmount,exp.ExpAmount,Helper.carrier.Item1,exp.ExpTitle,exp.ExpOwner,exp.expKey_toDB,
                                          placeholder_Date.ToString("yyyy-MM-dd HH:mm:ss"),exp.ExpOwnerDepartmentNumber,exp.ExpCode_toDB, exp.ExpVendor,exp.ExpVendorAddress
                            };


                query_result = updateData.update_with_Parameters(txtQuery, sql_params, sql_parValues, null);
                query_results_found.Add(query_result);
            }

            //Loop through query results statuses to determine if update was done
            msg = "Expense not saved"; resltColor = Color.LightGreen;
            // Any result whose status contains 'error: ', ignoring case, marks the save as failed;
            // null results are skipped. A failure keeps the message 'Expense not saved' and turns
            // the color red. Otherwise the message becomes 'Saved' in green, which is also the
            // outcome when no write was made at all.
            bool foundAndError = false;
            foreach (updateData.query_Results qr in query_results_found)
            {
                if (qr != null && qr.status_.ToLower().Contains("error: "))
                {
                    foundAndError = true;
                }
            }

            if (foundAndError)
            {
                resltColor = Color.Red;
                return;
            }

            if (!foundAndError)
            {
                msg = "Saved";
            }
        }

        /// <summary>
        /// Posts due monthly recurring expenses into tblExpenseForm for the values set in
        /// driverNumber and fromDate. It reads the carrier's schedule rows active today and the
        /// existing expenses since fromDate, then checks each day from fromDate up to now. A
        /// Monthly row whose DueDate equals that day of the month, and whose LastPostingUpdate is
        /// not after it, queues an insert unless an expense with the same date, type, vendor and
        /// amount already exists. All statements run after the scan, in queue order.
        /// </summary>
        private void getRecurringExpense()
        {
            List<Tuple<string, List<string>, List<object>>> queries = new List<Tuple<string, List<string>, List<object>>>();
            List<string> postedRecurringKeys = new List<string>();
            string insertQuery = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,ChartOfAccNumber) VALUES" +
                                 "(NULL, @DriverID, @dExpenseDate, @dSelectExpenseType, @dExpenseAmount, @dExpenseAmountRefundable, @dExpenseFor, @dExpenseLocation, @MC_Number, @expKey, NULL, @ChartOfAccNumber)";
            List<string> insertParams = "@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@ChartOfAccNumber".Split(',').ToList();
            string postingQuery = "UPDATE tblRecurringExpenses SET LastPostingUpdate = @LastPostingUpdate WHERE EntryID = @EntryID AND MC_Number = @MC_Number";
            List<string> postingParams = "@LastPostingUpdate,@EntryID,@MC_Number".Split(',').ToList();
            string carrierMC = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
            var driverNumber = "101";
            var fromDate = "2021-04-15";
            var query = "SELECT * FROM tblRecurringExpenses WHERE MC_Number = '" + carrierMC + "' " +
                " AND DriverID = '" + driverNumber + "' " +
                " AND StartDate <= CURDATE() " +
                " AND EndDate >= CURDATE()";
            var query2 = "SELECT * FROM tblExpenseForm WHERE MC_Number = '" + carrierMC + "' AND DriverID = '" + driverNumber + "' AND dExpenseDate >= '" + fromDate + "'";
            DataTable dtExpenses = getData.get_dt(query);
            DataTable dtMainExpenses = getData.get_dt(query2);
            var theFromDate = DateTime.Parse(fromDate);
            var now = DateTime.UtcNow;
            var daysBetweenAnEarlierDateAndTheEndDate = now.Subtract(theFromDate).TotalDays;
            foreach (DataRow dataRows in dtExpenses.AsEnumerable())
            {
                var dueDate = dataRows["DueDate"].ToString();
                var expenseType = dataRows["dSelectExpenseType"].ToString();
                var expenseVendor = dataRows["dExpenseFor"].ToString();
                var expenseLocation = dataRows["dExpenseLocation"].ToString();
                var expenseAmnt = dataRows["dExpenseAmount"].ToString();
                var expAmntRefund = dataRows["dExpenseAmountRefundable"].ToString();
                var expenseFreq = dataRows["ExpenseFrequency"].ToString();
                var expenseChart = dataRows["ChartOfAccNumber"].ToString();
                var recurExpKey = dataRows["EntryID"].ToString();

                expensesDriver exp = new expensesDriver
                {
                    ExpTitle = expenseType,
                    ExpCode = expenseChart,
                    ExpAmount = Double.Parse(String.IsNullOrWhiteSpace(expenseAmnt) ? "0" : expenseAmnt),
                    ExpRefundableAmount = Double.Parse(String.IsNullOrWhiteSpace(expAmntRefund) ? "0" : expAmntRefund),
                    ExpVendor = expenseVendor.ToUpper(),
                    ExpVendorAddress = expenseLocation.ToUpper(),
                    ExpOwner = driverNumber,
                    ExpOwnerDepartment = "Driver  Expense"
                };
                // LastPostingUpdate and DueDate are parsed with no fallback, so a blank value in
                // either column throws here.
                var lastPostingUpdate = DateTime.Parse(dataRows["LastPostingUpdate"].ToString());
                int dayPosting = int.Parse(dueDate);
                for (var i = 0; i < daysBetweenAnEarlierDateAndTheEndDate; i++)
                {
                    var theProperDate = theFromDate.AddDays(i);

                    if ((theProperDate.Day == dayPosting) && (expenseFreq == "Monthly") && (lastPostingUpdate <= theProperDate))
                    {
                        var properMainDate = theProperDate.ToString("yyyy-MM-dd");
                        // The duplicate check runs against the expenses loaded before the loop,
                        // with quotes in the type and vendor doubled for DataTable filter syntax.
                        var alreadyExists = dtMainExpenses.Select("dExpenseDate = '" + properMainDate + "' AND dSelectExpenseType = '" + exp.ExpTitle.Replace("'", "''") + "' AND dExpenseFor = '" + exp.ExpVendor.Replace("'", "''") + "' AND dExpenseAmount = '" + exp.ExpAmount.ToString().moneyFormat_to_db() + "'");
                        if (alreadyExists.Count() < 1)
                        {
                            exp.expStartDate = theProperDate;
                            List<object> insertValues = new List<object>() {
                                exp.ExpOwner, exp.expStartDate_toDB, exp.ExpTitle, exp.ExpAmount, exp.ExpRefundableAmount, exp.ExpVendor, exp.ExpVendorAddress, Helper.carrier.Item1, exp.expKey_toDB, exp.ExpCode_toDB
                            };
                            queries.Add(Tuple.Create(insertQuery, insertParams, insertValues));

                            // Each schedule row's LastPostingUpdate is queued once, after its
                            // first new posting, and set to the current UTC time.
                            if (!postedRecurringKeys.Contains(recurExpKey))
                            {
                                postedRecurringKeys.Add(recurExpKey);
                                List<object> postingValues = new List<object>() { now.ToString("yyyy-MM-dd HH:mm:ss"), recurExpKey, Helper.carrier.Item1 };
                                queries.Add(Tuple.Create(postingQuery, postingParams, postingValues));
                            }
                        }

                    }
                }

            }
            foreach (var queryEntry in queries)
            {
                updateData.update_with_Parameters(queryEntry.Item1, queryEntry.Item2, queryEntry.Item3, null);
            }

        }

        private void btnExpExpenseClear_Click(object sender, EventArgs e)
        {
            // Also sets isSavingOrDeleting back to false, so the change handlers respond again
            // after the reset.
            ClearExpenseData();
            isSavingOrDeleting = false;
        }

        /// <summary>
        /// Resets every field to a blank new-expense state, refills the vendor with the carrier's
        /// defaults, and replaces the shared incomingExpense. Unchecking the recurring box at the
        /// end runs its handler, which sets the until date back to the expense date, unless
        /// isSavingOrDeleting is true, as it is when Save calls this.
        /// </summary>
        private void ClearExpenseData()
        {
            //Clear textboxes
            dtpExpExpenseDate.Text = dtpExpExpenseRecurringUntilDate.Text = lblExpenseID.Text = lblExpenseKey.Text = txtExpExpenseAmount.Text = txtExpExpenseRefundableAmount.Text = txtExpExpenseAccountingCode.Text = txtExpExpenseDescription.Text = txtExpExpenseVendorName.Text = txtExpExpenseVendorAddress.Text = "";
            lblDriverExpenseNewExpensePopUp.Text = "New Expense";
            cmbExpExpensePaymentFrequency.Text = "Monthly";
            cmbExpExpenseIsForEveryDriver.Text = "No";
            rbtnExpenseNo.Checked = true;
            txtExpExpenseDueDate.Enabled = cmbExpExpensePaymentFrequency.Enabled = false;
            cmbExpExpensePaymentWeeklyWeekDay.Text = "Wednesday";
            cmbExpExpensePaymentWeeklyWeekDay.Visible = false;
            txtExpExpenseDueDate.Text = "1";
            txtExpExpenseDueDate.Enabled = false;
            label86.Text = "Monthly Due On";
            txtExpExpenseVendorName.Text = Helper.carrier.Item7;
            txtExpExpenseVendorAddress.Text = Helper.carrier.Item4.compCityStateZip;

            incomingExpense = new expensesDriver();
            checkBoxRecurringExpenses.Checked = false;


        }

        /// <summary>
        /// Deletes the expense identified by the ID label; a blank ID gives -100. After
        /// delete_expense, the notice shows Deleted and, two seconds later, the main fields are
        /// reset. The active settlement view is then refreshed directly through
        /// Helper.frm_Settlements. isSavingOrDeleting stays false here, so the change handlers run
        /// during the reset.
        /// </summary>
        private void btnExpExpenseDelete_Click(object sender, EventArgs e)
        {


            var ownerID = "";
            double expenseID;
            double.TryParse(lblExpenseID.Text, out expenseID);
            try
            {
                ownerID = (cmbExpenseIDNumber.SelectedValue != null) ? cmbExpenseIDNumber.SelectedValue.ToString() : cmbExpenseIDNumber.Text;
            }
            catch
            {
                ownerID = cmbExpenseIDNumber.Text;
            }

            //recurring expenses seeting
            checkBoxRecurringExpenses.Checked = false;

            // The shared incomingExpense is replaced before the delete, so a later opening starts
            // blank.
            incomingExpense = new expensesDriver();

            expensesDriver exp = new expensesDriver
            {
                expID = expenseID > 0 ? (long)expenseID : -100L,
                ExpTitle = txtExpExpenseDescription.Text,
                ExpVendor = txtExpExpenseVendorName.Text,
                ExpVendorAddress = txtExpExpenseVendorAddress.Text,
                ExpOwner = ownerID,
                ExpOwnerDepartment = cmbExpenseDepartment.Text
            };

            delete_expense(exp);

            lblDriverExpenseNewExpensePopUp.Text = "Deleted";
            lblDriverExpenseNewExpensePopUp.BackColor = Color.LightGreen;
            lblDriverExpenseNewExpensePopUp.Visible = true;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, ee) =>
            {
                Thread.Sleep(2000);
            };
            bw.RunWorkerCompleted += (s, ee) =>
            {
                //clear textboxes
                dtpExpExpenseDate.Text = dtpExpExpenseRecurringUntilDate.Text = lblExpenseID.Text = lblExpenseKey.Text = txtExpExpenseAmount.Text = txtExpExpenseRefundableAmount.Text = txtExpExpenseAccountingCode.Text = txtExpExpenseDescription.Text = txtExpExpenseVendorName.Text = txtExpExpenseVendorAddress.Text = "";
                lblDriverExpenseNewExpensePopUp.Text = "New Expense";
                cmbExpExpensePaymentFrequency.Text = "Monthly";
                cmbExpExpenseIsForEveryDriver.Text = "No";
                rbtnExpenseNo.Checked = true;
                txtExpExpenseDueDate.Enabled = cmbExpExpensePaymentFrequency.Enabled = false;
            };
            bw.RunWorkerAsync();
            while (bw.IsBusy) { System.Windows.Forms.Application.DoEvents(); }

            //refresh settlements
            if (frmSettlementsNew.isDriverSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Driver");
            }
            else if (frmSettlementsNew.isDispatcherSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Dispatcher");
            }
            else if (frmSettlementsNew.isOwnerSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Owner");
            }

        }

        /// <summary>
        /// Removes the row from the table that matches the department number, using exp.expID as
        /// the key. For '1007' it first checks whether the row's dOther9 holds an expKey present in
        /// tblExpensesMain for this carrier; such rows are left in place, and an info message
        /// explains where to delete them.
        /// </summary>
        private static void delete_expense(expensesDriver exp)
        {
            if (exp.ExpOwnerDepartmentNumber == "1007")//Driver Expense
            {
                string carrierMC = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
                if (getData.get_dt("SELECT tblExpenseForm.dOther9 FROM tblExpenseForm WHERE MC_Number = '" + carrierMC + "' AND EntryID = '" + exp.expID_toDB + "' AND (NOT(dOther9) IS NULL OR LENGTH(dOther9) > 2) AND dOther9 IN(SELECT tblExpensesMain.expKey FROM tblExpensesMain WHERE tblExpensesMain.MC_Number = '" + carrierMC + "')").Rows.Count < 1)
                {
                    updateData.updateQRY($"DELETE FROM tblExpenseForm WHERE EntryID = '{exp.expID}'");
                }
                else
                {
                    showAlert.msg_Info("This Fuel Card transaction cannot be deleted this way, but via the Fuel Transactions dialog\n Expense was not deleted!", "FUEL CARD EXPENSE NOT DELETED");
                    return;
                }
            }
            else if (exp.ExpOwnerDepartmentNumber == "1009")//Dispatcher Expense
            {
                updateData.updateQRY($"DELETE FROM tblDispatcherAndOwnerSettle WHERE DispatcherAndOwnerSettleID = '{exp.expID}'");
            }
            //Owner's Expense Removal
            else if (exp.ExpOwnerDepartmentNumber == "1015")
            {
                updateData.updateQRY($"DELETE FROM tblDispatcherAndOwnerSettle WHERE DispatcherAndOwnerSettleID = '{exp.expID}'");
            }
        }

        /// <summary>
        /// Runs when a listed department is chosen. It relabels the owner field with the
        /// department's first word plus '#' ('Dispatcher Expense' gives 'Dispatcher#') and rebinds
        /// cmbExpenseIDNumber to the matching master table. Drivers are filtered to numbers longer
        /// than one character and names longer than four; staff are filtered to numbers and first
        /// names longer than one character. The all-drivers radio buttons are enabled only for
        /// drivers.
        /// </summary>
        private void cmbExpenseDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbExpenseDepartment.Items.Contains(cmbExpenseDepartment.Text))
            {
                var comboItem = cmbExpenseDepartment.Text;
                label77.Text = (comboItem.Split(' ')[0].Trim()) + "#";
                string lookforCriteria = "LEN(DriverNumber) > 1 AND LEN(FullName) > 4";
                string orderCriteria = "FullName ASC";
                string bindDisplayValue = "DriverNumber + ' - ' + FullName";
                string bindValueValue = "DriverNumber";

                //select driver number
                rbtnExpenseNo.Enabled = rbtnExpenseYes.Enabled = false;
                if ((label77.Text).ToLower().Contains("driver"))
                {
                    cmbExpExpenseIsForEveryDriver.Enabled = true;
                    cmbExpExpenseIsForEveryDriver.Text = "No";
                }
                else { cmbExpExpenseIsForEveryDriver.Enabled = false; }

                DataTable dtOther = new DataTable();
                if (comboItem.ToLower().Contains("driver"))
                {
                    rbtnExpenseNo.Enabled = rbtnExpenseYes.Enabled = true;
                    rbtnExpenseNo.Checked = true;
                    dtOther = Helper.master_Drivers;
                }
                else if (comboItem.ToLower().Contains("dispatcher"))
                {
                    lookforCriteria = "LEN(sStaffNumber) > 1 AND LEN(sFirstName) > 1";
                    orderCriteria = "sFirstName ASC";
                    bindDisplayValue = "sStaffNumber + ' - ' + sFirstName + ' ' + sLastName";
                    bindValueValue = "sStaffNumber";
                    dtOther = Helper.master_Dispatchers;
                }
                else if (comboItem.ToLower().Contains("owner"))
                {
                    lookforCriteria = "LEN(sStaffNumber) > 1 AND LEN(sFirstName) > 1";
                    orderCriteria = "sFirstName ASC";
                    bindDisplayValue = "sStaffNumber + ' - ' + sFirstName + ' ' + sLastName";
                    bindValueValue = "sStaffNumber";
                    dtOther = Helper.master_Owners;
                }

                // The 'Display' expression column is added to the shared Helper master table
                // itself the first time, so later readers of that table see it too. The Contains
                // check avoids a duplicate-column exception on the next switch.
                if(!dtOther.Columns.Contains("Display"))
                {
                    dtOther.Columns.Add("Display", typeof(string), bindDisplayValue);
                }
                // ToTable copies the filtered and sorted rows, so the combo binds to a snapshot
                // rather than to the master table.
                cmbExpenseIDNumber.DataSource = new DataView(dtOther, lookforCriteria, orderCriteria, DataViewRowState.CurrentRows).ToTable();
                cmbExpenseIDNumber.DisplayMember = "Display";
                cmbExpenseIDNumber.ValueMember = bindValueValue;
                this.Text = "ELNEBEX - Expenses: " + comboItem;
            }
            showOrHideAllDriverAndRecurring();
        }

        /// <summary>
        /// True while Save runs. Most change and focus handlers return at once when it is set, so
        /// edits made by code do not trigger suggestions, prompts or field resets.
        /// </summary>
        private bool isSavingOrDeleting = false;
        /// <summary>
        /// Remembers whether Ignore suggestions was checked when the account-code box got focus.
        /// The checkbox is forced off during account-code editing and restored from this value on
        /// leave.
        /// </summary>
        private bool checkBoxIgnoreSuggestionsValue = false;

        /// <summary>
        /// Common handler for the three suggestion boxes. 'Enter' empties the grid; any function
        /// containing 'change' filters dtSource into the grid; 'Leave' may replace the typed text
        /// with a suggestion. Ignore suggestions only skips the Leave step, and never for the
        /// account code.
        /// </summary>
        private void enterTextChangedLeave(string function, System.Windows.Forms.TextBox txtBox = null, string fieldAffected = "", System.Data.DataTable dtSource = null, System.Windows.Forms.DataGridView dgv = null)
        {
            if (isSavingOrDeleting) { return; }
            bool ignoreSuggestions = false;
            if (checkBoxIgnoreSuggestions.Checked) { ignoreSuggestions = true; }
            if (txtBox == txtExpExpenseAccountingCode) { ignoreSuggestions = false; }
            if (function.ToLower() == "enter")
            {
                dgvExpExpenseSuggestions.DataSource = null;
                lblSuggestedValues.Text = "";
                return;
            }
            else if (function.ToLower().Contains("change"))
            {
                lblSuggestedValues.Text = "Suggestion(s) For The " + fieldAffected;
                // Text after a '[' is the row marker, so only the part before it is searched. The
                // filter is a substring LIKE on Choice with quotes doubled, sorted ascending.
                var txDesc = txtBox.Text.Split('[')[0].Trim();
                DataTable dtDescrip = new DataView(dtSource, "Choice LIKE '%" + txDesc.Replace("'", "''") + "%'", "Choice ASC", DataViewRowState.CurrentRows).ToTable();

                dtDescrip.Columns.Add("Select", typeof(string));
                for (int iterat = 0; iterat < dtDescrip.Rows.Count; iterat++)
                {
                    // Each row gets a marker of '[' plus its index in three digits: 3 gives '[003'
                    // and 12 gives '[012'. Typing that marker into the box selects the row on
                    // leave.
                    dtDescrip.Rows[iterat]["Select"] = "[" + iterat.ToString("00#");

                }
                dtDescrip.Columns["Select"].SetOrdinal(0);
                dgv.DataSource = dtDescrip;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv.RowHeadersVisible = false;
                if (dgv.Columns.Contains("Select"))
                {
                    dgv.Columns["Select"].Width = 45;
                }
                if (dgv.Columns.Contains("Choice"))
                {
                    dgv.Columns["Choice"].FillWeight = 140;
                }
                if (dgv.Columns.Contains("Description"))
                {
                    dgv.Columns["Description"].FillWeight = 70;
                }

            }
            else if (function.ToLower() == "leave")
            {
                // With Ignore suggestions checked, the typed text is kept. The description word
                // formatting in finally is skipped as well, because the return comes before the
                // try.
                if (ignoreSuggestions) { return; }
                try
                {
                    string typedText = txtBox.Text.Split('[')[0].Trim();
                    string columnString = "Choice";
                    var dtSourceFiltered = (DataTable)dgv.DataSource;
                    // There are three outcomes. With no '[' and at least one suggestion, the box
                    // takes the first suggestion. With a '[', it takes the row whose marker
                    // contains the typed index. With no suggestions, the box is blanked. Example:
                    // 'fuel [3' picks the first row whose marker contains 3, which is '[003',
                    // since markers run in row order.
                    if (dtSourceFiltered != null && dtSourceFiltered.Rows.Count > 0 && !txtBox.Text.Contains("["))
                    {
                        txtBox.Text = dtSourceFiltered.Rows[0][columnString].ToString();
                    }
                    else if (dtSourceFiltered != null && dtSourceFiltered.Rows.Count > 0 && txtBox.Text.Contains("["))
                    {
                        var typedIndex = txtBox.Text.Split('[')[1].Trim();
                        var IDcol = dtSourceFiltered.Select("Select LIKE '%" + typedIndex + "%'");
                        if (IDcol.Count() > 0)
                        {
                            txtBox.Text = IDcol[0][columnString].ToString();
                        }
                        else
                        {
                            txtBox.Text = "";
                        }

                    }
                    else
                    {
                        txtBox.Text = "";
                    }

                    if (lblSuggestedValues.Text.Contains("Description") || lblSuggestedValues.Text.Contains("Vendor"))
                    {
                        // For Description and Vendor, a blanked box gets the typed text back:
                        // vendors in upper case, descriptions through properFormat. An account
                        // code that matches nothing stays blank.
                        if ((txtBox.Text == "") && !string.IsNullOrWhiteSpace(typedText))
                        {
                            txtBox.Text = typedText.ToUpper();
                            if (lblSuggestedValues.Text.Contains("Description"))
                            {
                                txtBox.Text = typedText.properFormat();
                            }
                        }
                    }

                }
                catch
                {
                    txtBox.Text = "";
                }
                finally
                {
                    // Re-cases the description box word by word after every Leave step that gets
                    // this far, even when the box being left is a different one. Each word goes
                    // through properFormat, except eld, ifta, cdl and def, which are upper-cased.
                    List<string> doneWords = new List<string>();
                    List<string> wordsList = txtExpExpenseDescription.Text.Split(' ').ToList();
                    List<string> expendedAbbries = new List<string> { "eld", "ifta", "cdl", "def" };
                    foreach (string word in wordsList)
                    {
                        string formattedWord = word.properFormat();
                        if (expendedAbbries.Contains(word.ToLower()))
                        {
                            formattedWord = word.ToUpper();
                        }
                        doneWords.Add(formattedWord);
                    }
                    txtExpExpenseDescription.Text = String.Join(" ", doneWords);
                }
            }
        }

        /// <summary>
        /// Entering with text already present shows suggestions at once; an empty box clears the
        /// grid. The Ignore suggestions box becomes visible from the first visit to the
        /// description.
        /// </summary>
        private void txtExpExpenseDescription_Enter(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (string.IsNullOrWhiteSpace(txtExpExpenseDescription.Text))
            {
                enterTextChangedLeave("Enter");
            }
            else
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseDescription, "Description", dtDescriptions, dgvExpExpenseSuggestions);
            }
            checkBoxIgnoreSuggestions.Visible = true;
        }

        private void txtExpExpenseDescription_TextChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            // Suggestions refresh only while the box has focus, so text set by code elsewhere does
            // not refill the grid.
            if (txtExpExpenseDescription.ContainsFocus)
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseDescription, "Description", dtDescriptions, dgvExpExpenseSuggestions);
            }
        }

        private void txtExpExpenseDescription_Leave(object sender, EventArgs e)
        {
            var typedDescription = txtExpExpenseDescription.Text;
            if (dgvExpExpenseSuggestions.Rows.Count > 0 && dgvExpExpenseSuggestions.Columns.Contains("Choice"))
            {
                var firstSuggestion = dgvExpExpenseSuggestions["Choice", 0].Value.ToString();
                if (firstSuggestion.ToLower().Trim() == typedDescription.ToLower().Trim())
                {
                    typedDescription = firstSuggestion;
                }
            }
            enterTextChangedLeave("Leave", txtExpExpenseDescription, "Description", dtDescriptions, dgvExpExpenseSuggestions);
        }

        /// <summary>
        /// Reformats the amount for display on leave and reapplies the department's control
        /// visibility.
        /// </summary>
        private void txtExpExpenseAmount_Leave(object sender, EventArgs e)
        {
            txtExpExpenseAmount.Text = txtExpExpenseAmount.Text.moneyFormat_to_display();
            showOrHideAllDriverAndRecurring();
        }

        private void txtExpExpenseRefundableAmount_Leave(object sender, EventArgs e)
        {
            txtExpExpenseRefundableAmount.Text = txtExpExpenseRefundableAmount.Text.moneyFormat_to_display();
            showOrHideAllDriverAndRecurring();
        }

        /// <summary>
        /// Ignore suggestions is forced off and locked while the account code has focus, so a code
        /// always snaps to a chart entry. The earlier checked state is saved in
        /// checkBoxIgnoreSuggestionsValue and restored in txtExpExpenseAccountingCode_Leave.
        /// </summary>
        private void txtExpExpenseAccountingCode_Enter(object sender, EventArgs e)
        {
            checkBoxIgnoreSuggestionsValue = true;
            if (!checkBoxIgnoreSuggestions.Checked)
            {
                checkBoxIgnoreSuggestionsValue = false;
            }
            checkBoxIgnoreSuggestions.Checked = false;
            checkBoxIgnoreSuggestions.Enabled = false;
            if (string.IsNullOrWhiteSpace(txtExpExpenseAccountingCode.Text))
            {
                enterTextChangedLeave("Enter");
            }
            else
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseAccountingCode, "Accounting Code", dtAccCodes, dgvExpExpenseSuggestions);
            }
        }

        private void txtExpExpenseAccountingCode_TextChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (txtExpExpenseAccountingCode.ContainsFocus)
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseAccountingCode, "Accounting Code", dtAccCodes, dgvExpExpenseSuggestions);
            }
        }

        private void txtExpExpenseAccountingCode_Leave(object sender, EventArgs e)
        {
            enterTextChangedLeave("Leave", txtExpExpenseAccountingCode, "Accounting Code", dtAccCodes, dgvExpExpenseSuggestions);
            checkBoxIgnoreSuggestions.Enabled = true;
            checkBoxIgnoreSuggestions.Checked = checkBoxIgnoreSuggestionsValue;
        }

        private void txtExpExpenseVendorName_Enter(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (string.IsNullOrWhiteSpace(txtExpExpenseVendorName.Text))
            {
                enterTextChangedLeave("Enter");
            }
            else
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseVendorName, "Vendor", dtVendors, dgvExpExpenseSuggestions);
            }
        }

        private void txtExpExpenseVendorName_TextChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (txtExpExpenseVendorName.ContainsFocus)
            {
                enterTextChangedLeave("TextChanged", txtExpExpenseVendorName, "Vendor", dtVendors, dgvExpExpenseSuggestions);
            }
        }

        private void txtExpExpenseVendorName_Leave(object sender, EventArgs e)
        {
            enterTextChangedLeave("Leave", txtExpExpenseVendorName, "Vendor", dtVendors, dgvExpExpenseSuggestions);
        }

        /// <summary>
        /// A non-blank address that does not split into exactly four comma-separated parts is sent
        /// to addressValidater.getFormattedAddress on a worker, and the result replaces the text
        /// when it returns. The DoEvents loop waits here until the lookup finishes. An address
        /// already in four parts is left untouched.
        /// </summary>
        private void txtExpExpenseVendorAddress_Leave(object sender, EventArgs e)
        {
            string responseAddress = "";
            string addressToCheckOn = "";
            if (!string.IsNullOrWhiteSpace(txtExpExpenseVendorAddress.Text))
            {

                if (txtExpExpenseVendorAddress.Text.Split(',').Length != 4)
                {
                    addressToCheckOn = txtExpExpenseVendorAddress.Text;
                    responseAddress = txtExpExpenseVendorAddress.Text;
                    BackgroundWorker checkAddress = new BackgroundWorker();
                    checkAddress.DoWork += (s, ee) =>
                    {
                        responseAddress = addressValidater.getFormattedAddress(addressToCheckOn);
                    };
                    checkAddress.RunWorkerCompleted += (s, ee) =>
                    {
                        txtExpExpenseVendorAddress.Text = responseAddress;
                    };
                    checkAddress.RunWorkerAsync();
                    while (checkAddress.IsBusy) { Application.DoEvents(); }
                }
            }
        }

        /// <summary>
        /// Warns about a due day outside 1..28 and resets it to 1. Non-numeric text is left for
        /// Save, which treats it as 1.
        /// </summary>
        private void txtExpExpenseDueDate_Leave(object sender, EventArgs e)
        {
            int dueDateNumber;
            if (!string.IsNullOrWhiteSpace(txtExpExpenseDueDate.Text) && int.TryParse(txtExpExpenseDueDate.Text,out dueDateNumber ))
            {
                if(dueDateNumber < 1 || dueDateNumber > 28)
                {
                    showAlert.msg_Info($"The due date of {dueDateNumber} is not valid. It should be between 1 - 28.\n Please make the necessary adjustment", "INVALID DUE DATE");
                    txtExpExpenseDueDate.Text = "1";
                }

            }
        }

        /// <summary>
        /// A click on any cell copies that row's Choice into the box named in the suggestions
        /// label; header clicks, with index -1, are ignored.
        /// </summary>
        private void dgvExpExpenseSuggestions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvExpExpenseSuggestions.Rows[e.RowIndex].IsNewRow)
            {
                var txtM = dgvExpExpenseSuggestions["Choice", e.RowIndex].Value.ToString();
                if (lblSuggestedValues.Text.Contains("Description"))
                {
                    txtExpExpenseDescription.Text = txtM;
                }
                else if (lblSuggestedValues.Text.Contains("Accounting"))
                {
                    txtExpExpenseAccountingCode.Text = txtM;
                }
                else if (lblSuggestedValues.Text.Contains("Vendor"))
                {
                    txtExpExpenseVendorName.Text = txtM;
                }

            }
        }

        /// <summary>
        /// Changing the expense date also moves the until date to the same day. Through
        /// dtpExpExpenseRecurringUntilDate_ValueChanged, that disables the due day and frequency
        /// until a later end is chosen. For a recurring expense, the due day follows the date's day
        /// of the month capped at 28: day 31 gives 28, day 15 gives 15.
        /// </summary>
        private void dtpExpExpenseDate_ValueChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            dtpExpExpenseRecurringUntilDate.Value = dtpExpExpenseDate.Value;
            if (checkBoxRecurringExpenses.Checked)
            {
                DateTime t1 = DateTime.Parse(dtpExpExpenseDate.Text);
                int day_ = t1.Day > 28 ? 28 : t1.Day;
                txtExpExpenseDueDate.Text = day_.ToString();
            }
        }

        /// <summary>
        /// The due day and frequency are usable only when the until date is later than the expense
        /// date. Each such change resets the frequency to Monthly.
        /// </summary>
        private void dtpExpExpenseRecurringUntilDate_ValueChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (dtpExpExpenseRecurringUntilDate.Value != dtpExpExpenseDate.Value && dtpExpExpenseRecurringUntilDate.Value > dtpExpExpenseDate.Value)
            {
                txtExpExpenseDueDate.Enabled = cmbExpExpensePaymentFrequency.Enabled = true;
                cmbExpExpensePaymentFrequency.Text = "Monthly";
            }
            else
            {
                txtExpExpenseDueDate.Enabled = cmbExpExpensePaymentFrequency.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing Yes requires typing ALL DRIVERS in the confirmation. Any other answer sets the
        /// combo back to No and checks the No radio button.
        /// </summary>
        private void cmbExpExpenseIsForEveryDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (cmbExpExpenseIsForEveryDriver.Text.ToLower() == "yes")
            {
                var typeTextToProceed = "ALL DRIVERS";
                var response = showAlert.confirmActionWithResponseData(typeTextToProceed, $"ADDING THIS EXPENSE TO ALL DRIVERS", $"Confirm that you're adding this expense to all drivers", $"Type '{typeTextToProceed}' here to confirm");
                if (response.answer_ != "Yes")
                {
                    cmbExpExpenseIsForEveryDriver.Text = "No";
                    rbtnExpenseNo.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Fills the description and account code from the chosen quick entry. When the selected
        /// owner has an expense with the same account number in the last 60 days, it also copies
        /// the latest amount and zeroes the refundable amount. The owner number is the first word
        /// of the owner combo's text, escaped for the SQL.
        /// </summary>
        private void comboBoxQuickEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            var MC = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
            var driverNumber = MySqlHelper.EscapeString(cmbExpenseIDNumber.Text.Trim().Split(' ')[0]);
            string selectItem = comboBoxQuickEntries.Text.Trim();
            var amntPayable = txtExpExpenseAmount.Text;
            var quickEntry = QuickExpenseItems.Where(a => a.Displayed.ToLower() == selectItem.ToLower()).FirstOrDefault();
            if (quickEntry == null) { return; }
            DataTable dtPreviousExpenses = DapperAccess.dt_getMySQL($"SELECT dExpenseDate,DriverID,dExpenseAmount,dSelectExpenseType,ChartOfAccNumber FROM tblExpenseForm WHERE MC_Number = '{MC}' AND DriverID = '{driverNumber}' AND dExpenseDate > '{DateTime.Now.AddDays(-60):yyyy-MM-dd}'");
            txtExpExpenseDescription.Text = quickEntry.Description;
            txtExpExpenseAccountingCode.Text = quickEntry.GL;
            try
            {
                var previousExpenseRows = dtPreviousExpenses.Select($"ChartOfAccNumber = '{quickEntry.GLCode}'", "dExpenseDate DESC");
                if (previousExpenseRows != null && previousExpenseRows.Count() > 0)
                {
                    double dbl;
                    double amount = double.TryParse(previousExpenseRows[0]["dExpenseAmount"].ToString(), out dbl) ? dbl : 0d;
                    // Formatted with a '$ ' prefix and two decimals: in an en-US culture, 1234.5
                    // becomes '$ 1,234.50'. An unparsable stored amount gives '$ 0.00'.
                    txtExpExpenseAmount.Text = $"{amount:$ #,##0.00}";
                    txtExpExpenseRefundableAmount.Text = "$ 0.00";
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps the hidden all-drivers combo in step with the radio buttons. Setting its text to
        /// Yes selects that item, which raises the combo's handler and its ALL DRIVERS
        /// confirmation.
        /// </summary>
        private void rbtnExpenseYes_CheckedChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return ; }
            if (rbtnExpenseYes.Checked)
            {
                cmbExpExpenseIsForEveryDriver.Text = "Yes";
            }
            else
            {
                cmbExpExpenseIsForEveryDriver.Text = "No";
                rbtnExpenseNo.Checked = true;
            }
        }

        private void frmAddExpenseNew_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Checking sets the until date to the later of today and the latest TrInsuredThru in
        /// Helper.master_Trucks, where unparsable values count as DateTime.MinValue and an empty
        /// table leaves today. It then enables the until date and sets the due day from the expense
        /// date, capped at 28. Unchecking disables the until date and collapses it to the expense
        /// date, which also disables the due day and frequency.
        /// </summary>
        private void checkBoxRecurringExpenses_CheckedChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (checkBoxRecurringExpenses.Checked)
            {
                DateTime untilDate = DateTime.Today;
                DateTime latestInsuredThru = Helper.master_Trucks.AsEnumerable().Select(row => new { insDate = DateTime.TryParse(row["TrInsuredThru"].ToString() ?? "", out var t1) ? t1 : DateTime.MinValue }).OrderByDescending(a => a.insDate).Select(a => a.insDate).FirstOrDefault();
                if (latestInsuredThru > untilDate) { untilDate = latestInsuredThru; }
                dtpExpExpenseRecurringUntilDate.Value = untilDate;
                dtpExpExpenseRecurringUntilDate.Enabled = true;

                DateTime t1 = DateTime.Parse(dtpExpExpenseDate.Text);
                int day_ = t1.Day > 28 ? 28 : t1.Day;
                txtExpExpenseDueDate.Text = day_.ToString();
            }
            else
            {
                dtpExpExpenseRecurringUntilDate.Enabled = false;
                dtpExpExpenseRecurringUntilDate.Value = dtpExpExpenseDate.Value;
            }
        }

        /// <summary>
        /// Weekly swaps the due-day box for the weekday combo: the combo is moved to the box's
        /// location, brought to the front and defaulted to Wednesday. Monthly brings the due-day
        /// box back on top.
        /// </summary>
        private void cmbExpExpensePaymentFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isSavingOrDeleting) { return; }
            if (cmbExpExpensePaymentFrequency.Text == "Weekly")
            {
                cmbExpExpensePaymentWeeklyWeekDay.Text = "Wednesday";
                cmbExpExpensePaymentWeeklyWeekDay.Location = txtExpExpenseDueDate.Location;
                cmbExpExpensePaymentWeeklyWeekDay.Visible = true;
                cmbExpExpensePaymentWeeklyWeekDay.BringToFront();
                label86.Text = "Weekly Due On";
            }
            else
            {
                txtExpExpenseDueDate.BringToFront();
                cmbExpExpensePaymentWeeklyWeekDay.Visible = false;
                label86.Text = "Monthly Due On";
            }
        }
    }
}
