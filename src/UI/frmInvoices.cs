/*
 * Runs the carrier's invoicing, factoring and direct-billing screen. The constructor builds the
 * form, adds filter and selection controls above the process grid, and loads the carrier's
 * factoring company from MySQL by MC. The Load handler picks the starting department, fills the
 * grids and starts two timers. timerInvoicing polls the department radio buttons and uses the
 * tab's back colour to tell whether a department's button states have already been applied. The
 * static SQL properties combine fixed SELECT text with WHERE clauses from Helper and are rebuilt
 * each time they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dapper;
using ExcelDataReader.Log;
using Google.Protobuf.WellKnownTypes;
using HtmlAgilityPack;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.messages;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;


namespace ELNEBEX.UI
{
    public partial class frmInvoices : Syncfusion.Windows.Forms.MetroForm
    {
        private Color invoicingColor = Color.FromArgb(appColors.lightNavy2.R, appColors.lightNavy2.G, appColors.lightNavy2.B);
        /// <summary>
        /// The three department colours differ only by one step in the blue channel, so they look
        /// alike but still compare unequal in timerInvoicing_Tick. Color.FromArgb rejects
        /// components above 255, so lightNavy2's blue value must be at most 253.
        /// </summary>
        private Color factoringColor = Color.FromArgb(appColors.lightNavy2.R, appColors.lightNavy2.G, appColors.lightNavy2.B + 1);
        private Color billingColor = Color.FromArgb(appColors.lightNavy2.R, appColors.lightNavy2.G, appColors.lightNavy2.B + 2);
        private Color foreColor = Color.White;
        /// <summary>
        /// The unfiltered process list. applyInvoiceFilter binds either this list or a filtered
        /// copy holding the same invoice objects.
        /// </summary>
        private List<invoices> allProcessInvoices = new List<invoices>();


        /// <summary>
        /// Created in code by initializeInvoiceGridTools rather than by the designer, which is why
        /// applyInvoiceFilter checks it for null.
        /// </summary>
        private ComboBox cmbInvoiceFilterColumn;
        private TextBox txtInvoiceFilter;


        /// <summary>
        /// Any non-empty value makes the next timerInstructions tick flash lblInstructions once.
        /// That tick then clears the field.
        /// </summary>
        private string noticeFlasher = "";

        private bool gettingPriorActivities = false;
        private string originalDepartmentActiveText = "";

        bool RunCheckChangeEventHandler = true;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPageInvoices;
        private TextBox txtMaxFileAttachmentSize;
        private Label labelMaxFileAttachmentSize;
        private Panel panelValidater;
        private TextBox textBox6;
        private TextBox txtConfirmActionInput2Value;
        private TextBox txtConfirmActionHeader2Value;
        private Button btnCancel;
        private Button btnOK;
        private TextBox txtConfirmActionInputValue;
        private TextBox txtConfirmActionInstructions;
        private TextBox txtConfirmActionHeader;
        private Panel panel1;
        private RichTextBox richTextBoxSearchText;
        private Label lblInvoicesFind;
        private ComboBox cmbSearchDepartment;
        private Button btnSearchNow;
        private Label lblDepartmentActive;
        private DataGridView dgvInvoicesSummary;
        private Button btnGetTemplateInvoices;
        private RadioButton radioButtonDirectBill;
        private Button btnCloseInvoicing;
        private Button btnViewLoadDocuments;
        private Button btnDeleteLoadDocuments;
        private Button btnChangeInvoiceNumber;
        private Button btnUploadLoadDocuments;
        private Button btnEmailLoadDocuments;
        private Button btnChangeLoadNumber;
        private Button btnDeleteLoads;
        private Button btnDeleteInvoices;
        private Button btnEnableFactoring;
        private Button btnEnableInvoicing;
        private Button btnDoNotFactor;
        private Button btnDoNotInvoice;
        private Button btnReFactor;
        private Button btnReInvoice;
        private Button btnFactorInvoices;
        private Button btnCreateInvoices;
        private Label label3;
        private RadioButton radioButtonFactor;
        private RadioButton radioButtonInvoice;
        private ComboBox comboBoxMC;
        private Button btnGetInvoices;
        private DataGridView dgvProcessInvoices;
        private Panel panelPriorActions;
        private Button btnPriorViewPanel;
        private Label lblPriorDirectBilling;
        private Label lblPriorFactoring;
        private Label lblPriorInvoicing;
        private DataGridView dgvPriorDirectBilling;
        private DataGridView dgvPriorFactoring;
        private DataGridView dgvPriorInvoicing;
        private System.Windows.Forms.Timer timerInvoicing;
        private DataGridView dgvOpenInvoices;
        private Panel panelRecreateInvoices;
        private CheckBox checkBoxChangeInvoiceNumber;
        private Label labelOriginalInvoiceDate;
        private CheckBox checkBoxMarkAsReInvoiced;
        private Label labelReCreateHeader;
        private Button buttonReeCreateInvoice;
        private DateTimePicker dateTimePickerInvoiceDate;
        private TextBox textBoxInvoiceNumber;
        private Label label1;
        private Label label2;
        private TextBox textBoxLoadNumber;
        private Label label5;
        private Button buttonReeCreateInvoice2;
        private Label labelNextInvoiceNumber;
        private Button buttonReCreateInvoiceClose;
        private Label lblInstructions;
        private System.Windows.Forms.Timer timerInstructions;
        private CheckBox checkBoxTestFactoringFileIntegration;
        private ComboBox cmbSelectBroker;
        private Label labelDirectBillingData;
        private Button buttonGetDirectBillBrokerData;
        private Panel panelSelectDirectBillingBroker;
        private Label label4;
        private Label labelDirectBillingEmail;
        private ContextMenuStrip contextMenuStripInvoices;
        private ToolStripMenuItem doNotInvoiceToolStripMenuItem;
        private ToolStripMenuItem doNotFactorToolStripMenuItem;
        private ToolStripMenuItem reverseDoNotInvoiceToolStripMenuItem;
        private ToolStripMenuItem reverseDoNotFactorToolStripMenuItem;
        private Panel panelFactorSetupNotice;
        private Label label6;
        private Button buttonSetupFactoringFactoringCo;
        private NotifyIcon notifyIconInvoices;
        private ToolTip toolTip1;
        private Label label7;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox integerTextBox1;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridProcessInvoices;
        private GroupBox groupBoxUpdateFactoredInfo;
        private DateTimePicker dateTimePicker1;
        private Label label8;
        private Button buttonFactorButDoNotSend;
        private Button buttonMarkAsFactoredOnly;
        private Panel panelSendMultipleBOLs;
        private Button buttonSendDirectly;
        private RichTextBox richTextBoxMultipleBOLs;
        private Button buttonSendViaDialog;
        private Label label9;
        private ToolStripMenuItem emailBOLsOnlyToolStripMenuItem;
        private Button buttonSendMultipleBOLsClose;
        private Label label10;
        private TextBox textBoxEmailTo;
        private Label label11;
        private ToolStripMenuItem deleteOrReverseFactoringToolStripMenuItem;
        private CheckBox checkBoxDoNotFactorNewInvoices;
        private CheckBox checkBoxUsePaymentInstructions;



        /// <summary>
        /// InitializeComponent must run first, because initializeInvoiceGridTools reads and moves
        /// dgvProcessInvoices.
        /// </summary>
        public frmInvoices()
        {

            InitializeComponent();
            AutoScroll = true; // This makes the form scrollable when content exceeds the form's size

            initializeInvoiceGridTools();

            showAlert.showNotifyIcon(notifyIconInvoices, "ELNEBEX_Invoices", "Opening, please wait...", "Invoicing", ToolTipIcon.Info, 2000);
            // The form is made 10 px narrower than the primary screen's working area, so the
            // taskbar is excluded.
            Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 10;
            tabPageInvoices.BackColor = invoicingColor;

            AllowRoundedCorners = true;
            panelPriorActions.SendToBack();

            // The prior-processing labels and grids start hidden and are shown later by the
            // prior-view controls.
            lblPriorInvoicing.Visible = lblPriorFactoring.Visible = lblPriorDirectBilling.Visible = dgvPriorInvoicing.Visible = dgvPriorFactoring.Visible = dgvPriorDirectBilling.Visible = false;

            btnPriorViewPanel.Text = "View Prior Invoice Processing";

            btnGetTemplateInvoices.Text = "Refresh Invoicing List";

            lblDepartmentActive.ForeColor = radioButtonInvoice.ForeColor = radioButtonDirectBill.ForeColor = radioButtonFactor.ForeColor = lblInvoicesFind.ForeColor = lblPriorInvoicing.ForeColor = lblPriorFactoring.ForeColor = lblPriorDirectBilling.ForeColor = checkBoxTestFactoringFileIntegration.ForeColor = checkBoxUsePaymentInstructions.ForeColor = lblInstructions.ForeColor = foreColor;

            checkBoxTestFactoringFileIntegration.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
            checkBoxTestFactoringFileIntegration.Visible = false;
            // Load repeats this alignment after the form has finished its layout.
            checkBoxTestFactoringFileIntegration.Left = btnCreateInvoices.Left;
            // Until Load sets noticeFlasher, ticks only toggle label7 and integerTextBox1 against
            // the factoring notice panel.
            timerInstructions.Start();

            // _MC must be set before the query below and before selectDirectBill is read, because
            // both use it.
            _MC = Helper.carrier.Item1;
            comboBoxMC.Text = _MC;

            moveControl.moveItselfWithMouse(panelRecreateInvoices);
            moveControl.moveItselfWithMouse(panelSelectDirectBillingBroker);
            moveControl.moveItselfWithMouse(panelSendMultipleBOLs);

            panelSelectDirectBillingBroker.BackColor = appColors.inputs_BackColor;

            CaptionBarHeight = 30;
            CaptionBarColor = appColors.lightNavy2;
            CaptionForeColor = appColors.lightLightGrayText;
            CaptionFont = new Font("Segoe UI", 10, FontStyle.Bold);

            Text = $"ELNEBEX Version {Helper.version_} - Invoices";
            BackColor = appColors.lightLightGray;

            string qry = "SELECT * FROM tblFactoringCompany WHERE MC = @MC";
            InvoiceFactoringCompany = new invoices.factoringCompany();
            using (MySqlConnection mCon = new MySqlConnection(Helper.ConnectionString))
            {
                // Dapper sends the MC as a parameter. FirstOrDefault returns null when no row
                // matches, replacing the empty instance from the line above, so
                // InvoiceFactoringCompany can be null when checkOnFactoringSetup receives it.
                InvoiceFactoringCompany = mCon.Query<invoices.factoringCompany>(qry, new { MC = _MC }).FirstOrDefault();
            }
            Helper.get_factoringCompany();
        }



        /// <summary>
        /// The grid moves down 31 px and loses 31 px of height, so its bottom edge stays put. That
        /// frees a strip at the grid's old top, where five controls sit in one row at x = 17, 147,
        /// 302, 467 and 682. The column combo gets no items here, so until it has a selection
        /// applyInvoiceFilter shows the full list.
        /// </summary>
        private void initializeInvoiceGridTools()
        {
            int gridTopShift = dgvProcessInvoices.Top;
            dgvProcessInvoices.Top += 31;
            dgvProcessInvoices.Height -= 31;

            // Select/Unselect Buttons
            Button btnSelectAll = new Button
            {
                Text = "Select All Shown",
                Location = new Point(17, gridTopShift),
                Size = new Size(125, 25)
            };

            Button btnUnselectAll = new Button
            {
                Text = "Unselect All Shown",
                Location = new Point(147, gridTopShift),
                Size = new Size(140, 25)
            };

            // ComboBox for selecting filter column
            cmbInvoiceFilterColumn = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(302, gridTopShift),
                Size = new Size(160, 25)
            };

            // TextBox for entering filter value
            txtInvoiceFilter = new TextBox
            {
                Location = new Point(467, gridTopShift),
                Size = new Size(210, 25)
            };

            // Clear Filter Button
            Button btnClearFilter = new Button
            {
                Text = "Clear Filter",
                Location = new Point(682, gridTopShift),
                Size = new Size(100, 25)
            };
            btnSelectAll.ForeColor = btnUnselectAll.ForeColor = btnClearFilter.ForeColor = Color.White;

            // Hook up events
            btnSelectAll.Click += (s, e) =>  setShownInvoiceSelection(true);
            // Both buttons act only on the rows currently bound, so a filtered view limits which
            // invoices change.
            btnUnselectAll.Click += (s, e) => setShownInvoiceSelection(false);

            // Typing and changing the column each rebind the grid at once, with no delay between
            // keystrokes.
            txtInvoiceFilter.TextChanged += (s, e) => applyInvoiceFilter();
            cmbInvoiceFilterColumn.SelectedIndexChanged += (s, e) => applyInvoiceFilter();
            // Clearing the text raises TextChanged, which re-runs the filter and so restores the
            // full list.
            btnClearFilter.Click += (s, e) => txtInvoiceFilter.Clear();

            // Add to form
            tabPageInvoices.Controls.AddRange(new Control[] { btnSelectAll, btnUnselectAll, cmbInvoiceFilterColumn, txtInvoiceFilter, btnClearFilter });
        }



        /// <summary>
        /// Sets Select on every bound row. The filtered list holds the same objects as
        /// allProcessInvoices, so the change also holds after the filter is cleared. EndEdit comes
        /// first so that a checkbox still being edited is committed before the loop sets Select.
        /// </summary>
        private void setShownInvoiceSelection(bool selected)
        {
            dgvProcessInvoices.EndEdit(); // Commit pending edits if any

            // The as cast gives null when the DataSource is not a List<invoices>, and then no row
            // is changed.
            var data = dgvProcessInvoices.DataSource as List<invoices>;

            foreach (var row in data ?? new List<invoices>())
            {
                row.Select = selected;
            }

            // List<T> raises no change notifications, so the grid only shows the new Select values
            // after it repaints.
            dgvProcessInvoices.Refresh(); // Repaint the DataGridView
        }

        /// <summary>
        /// Looks up the chosen column name as an invoices property by reflection and keeps rows
        /// whose value, as text, contains the filter case-insensitively. For example, a value of
        /// "Load 4512" with filter "45" gives IndexOf 5, so the row is kept. If the property does
        /// not exist, Convert.ToString(null) yields an empty string and no row matches. A blank
        /// filter or no selected column binds allProcessInvoices itself.
        /// </summary>
        private void applyInvoiceFilter()
        {
            if (cmbInvoiceFilterColumn == null || txtInvoiceFilter == null || allProcessInvoices == null)
                return;

            string filterValue = txtInvoiceFilter.Text.Trim();
            string filterColumn = cmbInvoiceFilterColumn.SelectedItem?.ToString();

            // The filter text is trimmed first, so input made only of spaces counts as blank and
            // shows every row.
            var filteredList = string.IsNullOrWhiteSpace(filterValue) || string.IsNullOrWhiteSpace(filterColumn)
                ? allProcessInvoices
                : allProcessInvoices.Where(i =>
                    Convert.ToString(typeof(invoices).GetProperty(filterColumn)?.GetValue(i))
                        .IndexOf(filterValue, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

            dgvProcessInvoices.DataSource = filteredList;
        }




        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Closing through this button is blocked while btnCloseInvoicing is disabled.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (btnCloseInvoicing.Enabled)
                Close();
        }



        /// <summary>
        /// Polls the radio buttons on every tick. Each branch runs only while the tab colour does
        /// not yet match its department, so the colour acts as an "already applied" flag. In the
        /// factoring branch, when TestFactoringFileIntegration is true the colour is not changed,
        /// so that branch repeats on every tick.
        /// </summary>
        private void timerInvoicing_Tick(object sender, EventArgs e)
        {

            if (radioButtonInvoice.Checked == true && tabPageInvoices.BackColor != invoicingColor)
            {
                tabPageInvoices.BackColor = invoicingColor;
                // Contains keeps a label that already names the department plus extra text,
                // instead of overwriting it.
                if (!lblDepartmentActive.Text.Contains("Invoicing"))
                {
                    lblDepartmentActive.Text = "Invoicing";
                }
                btnCreateInvoices.Enabled = btnReInvoice.Enabled = btnChangeInvoiceNumber.Enabled = btnDeleteInvoices.Enabled = true;
                // In Invoicing the factor buttons are disabled but keep whatever text the last
                // factoring or direct-billing pass gave them.
                btnFactorInvoices.Enabled = btnReFactor.Enabled = false;
                lblDepartmentActive.ForeColor = radioButtonInvoice.ForeColor = radioButtonDirectBill.ForeColor = radioButtonFactor.ForeColor = lblInvoicesFind.ForeColor = lblPriorInvoicing.ForeColor = lblPriorFactoring.ForeColor = lblPriorDirectBilling.ForeColor = foreColor;
            }
            else if (radioButtonFactor.Checked == true && tabPageInvoices.BackColor != factoringColor)
            {
                if (!invoices.TestFactoringFileIntegration)
                {
                    tabPageInvoices.BackColor = factoringColor;
                    if (!lblDepartmentActive.Text.Contains("Factoring"))
                    {
                        lblDepartmentActive.Text = "Factoring";
                    }
                }

                btnCreateInvoices.Enabled = btnReInvoice.Enabled = btnChangeInvoiceNumber.Enabled = btnDeleteInvoices.Enabled = false;
                btnFactorInvoices.Enabled = btnReFactor.Enabled = true;
                btnReFactor.Text = "Re-Factor Selected Invoices";
                btnFactorInvoices.Text = "Factor Selected Invoices";
                lblDepartmentActive.ForeColor = radioButtonInvoice.ForeColor = radioButtonDirectBill.ForeColor = radioButtonFactor.ForeColor = lblInvoicesFind.ForeColor = lblPriorInvoicing.ForeColor = lblPriorFactoring.ForeColor = lblPriorDirectBilling.ForeColor = foreColor;
            }

            else if (radioButtonDirectBill.Checked == true && tabPageInvoices.BackColor != billingColor)
            {
                tabPageInvoices.BackColor = billingColor;
                if (!lblDepartmentActive.Text.Contains("Direct Billing"))
                {
                    lblDepartmentActive.Text = "Direct Billing";
                }
                btnCreateInvoices.Enabled = btnReInvoice.Enabled = btnChangeInvoiceNumber.Enabled = btnDeleteInvoices.Enabled = false;
                btnFactorInvoices.Enabled = btnReFactor.Enabled = true;
                btnReFactor.Text = "Re-Direct-Bill Selected Invoices";
                btnFactorInvoices.Text = "Direct-Bill Selected Invoices";
                lblDepartmentActive.ForeColor = radioButtonInvoice.ForeColor = radioButtonDirectBill.ForeColor = radioButtonFactor.ForeColor = lblInvoicesFind.ForeColor = lblPriorInvoicing.ForeColor = lblPriorFactoring.ForeColor = lblPriorDirectBilling.ForeColor = foreColor;
            }

            // Runs on every tick with showMessage false, so the setup notice panel follows the
            // factoring setup without repeated message boxes.
            checkOnFactoringSetup(InvoiceFactoringCompany,false);

            // The email report counts as complete when it has as many entries as EmailSentCount
            // and at least one. Entries containing "NOT sent" are reduced to the word characters
            // after "Load# ", so "Load# A123 NOT sent" gives "A123", one per line. An entry
            // without that pattern adds an empty line.
            if (frmInvoices.EmailSentCount == frmInvoices.EmailSentReport.Count && frmInvoices.EmailSentCount > 0)
            {
                List<string> FailedMessages = frmInvoices.EmailSentReport.Where(a => a.Contains("NOT sent")).ToList();

                richTextBoxMultipleBOLs.Text = string.Join("\n", FailedMessages.Select(a => Regex.Match(a, @"Load# (?<LoadNum>\w+)")?.Groups["LoadNum"].Value).ToList());

                // The report is replaced, but EmailSentCount is not reset, so this block stays
                // inactive until the report fills up to the count again.
                frmInvoices.EmailSentReport = new List<string>();
            }
        }

        /// <summary>
        /// Clears noticeFlasher before flashing. While DoEvents pumps messages, this timer can tick
        /// again, and the cleared flag stops a second flash from starting. Each of the 12 steps
        /// sleeps 500 ms on a worker thread and toggles the label in RunWorkerCompleted, which runs
        /// on the UI thread. That gives six on/off cycles over about six seconds.
        /// </summary>
        private void timerInstructions_Tick(object sender, EventArgs e)
        {
            if (noticeFlasher != "")
            {
                noticeFlasher = "";
                for (int i = 1; i <= 12; i++)
                {
                    BackgroundWorker flashDelay = new BackgroundWorker();
                    flashDelay.DoWork += (s, ee) =>
                    {
                        System.Threading.Thread.Sleep(500);
                    };
                    flashDelay.RunWorkerCompleted += (s, ee) =>
                    {
                        if (lblInstructions.Visible == true)
                            lblInstructions.Visible = false;
                        else
                            lblInstructions.Visible = true;
                    };
                    flashDelay.RunWorkerAsync();

                    while (flashDelay.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                // Makes sure the label ends visible, whatever state the toggling left it in.
                lblInstructions.Visible = true;
            }

            // label7 and integerTextBox1 are hidden whenever the factoring setup notice is
            // showing, and shown again when it is not.
            if(panelFactorSetupNotice.Visible)
            {
                label7.Visible = integerTextBox1.Visible = false;
            }
            else
            {
                label7.Visible = integerTextBox1.Visible = true;
            }
        }



        /// <summary>
        /// Any value other than "Factor" or "Direct Bill", including empty, falls back to Invoice.
        /// </summary>
        private void frmInvoices_Load(object sender, EventArgs e)
        {
            if (InvoiceOrFactorOrDirectBill == "Factor")
            {
                radioButtonFactor.Checked = true;
            }
            else if (InvoiceOrFactorOrDirectBill == "Direct Bill")
            {
                radioButtonDirectBill.Checked = true;
            }
            else
            {
                InvoiceOrFactorOrDirectBill = "Invoice";
                radioButtonInvoice.Checked = true;
            }

            string department = InvoiceOrFactorOrDirectBill;
            // The value is saved for the ready notice and then cleared, so a later Load without a
            // new assignment opens in Invoicing.
            InvoiceOrFactorOrDirectBill = "";


            get_invoices("");

            tabControl1.SelectedTab = tabPageInvoices;

            labelMaxFileAttachmentSize.ForeColor = foreColor;

            // Started after a radio button is checked, so the first tick applies that department's
            // colour and button states.
            timerInvoicing.Start();
            integerTextBox1.Text = "1001";
            integerTextBox1.Text = invoices.next_invoice_number_calculate().ToString();

            // Makes the next timerInstructions tick flash the instructions label.
            noticeFlasher = "Yes";

            checkBoxTestFactoringFileIntegration.Left = btnCreateInvoices.Left;

            ViewHidePriorInvoiceProcessing(true);

            dgvInvoicesSummary.ClearSelection();
            dgvProcessInvoices.ClearSelection();

            updateDirectBillDisplays();
            // Unlike the timer's calls, this one uses the default showMessage of true, so the user
            // can be told about a missing setup once on load.
            checkOnFactoringSetup(InvoiceFactoringCompany);



            showAlert.showNotifyIcon(notifyIconInvoices, "ELNEBEX_Invoices", "Ready", $"Department: {department}");

            // The checkbox is placed 10 px below the grid and anchored bottom-left, so it follows
            // the form's bottom edge on resize, and it starts unchecked.
            checkBoxDoNotFactorNewInvoices.Left = dgvProcessInvoices.Left;
            checkBoxDoNotFactorNewInvoices.Top = dgvProcessInvoices.Bottom + 10;
            checkBoxDoNotFactorNewInvoices.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxDoNotFactorNewInvoices.BringToFront();
            checkBoxDoNotFactorNewInvoices.Checked = false;
        }



        /// <summary>
        /// A null company is passed on unchanged to frmQuickSetup.isFactorSetup. When that check
        /// fails, the notice panel is placed at btnChangeLoadNumber's location and brought to the
        /// front. Otherwise it is hidden.
        /// </summary>
        private void checkOnFactoringSetup(invoices.factoringCompany factorCo = null, bool showMessage = true)
        {
            if (!frmQuickSetup.isFactorSetup(factorCo, showMessage))
            {
                panelFactorSetupNotice.Location = this.btnChangeLoadNumber.Location;
                panelFactorSetupNotice.Visible = true;
                panelFactorSetupNotice.BringToFront();
            }
            else
            {
                panelFactorSetupNotice.Visible = false;
            }
        }



        //readyToInvoice
        public static string readyToInvoiceWhereStr => Helper.readyToInvoiceWhereStr;
        //readyToFactor
        public static string readyToFactorWhereStr => Helper.readyToFactorWhereStr;
        //readyToDirectBill
        public static string readyToDirectBillWhereStr => Helper.readyToDirectBillWhereStr;



        /// <summary>
        /// Adds the five charge columns, counting each NULL as 0. For example, an amount of 1000,
        /// NULL detention and a lumper of 50 give 1050. The outer IFNULL returns 0 instead of NULL
        /// when no load matches.
        /// </summary>
        public static string readyToInvoice => "SELECT IFNULL(SUM(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadLumper,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount,LoadBroker,LoadNumber,LoadInvoiceAddress FROM tblLoads1  " + readyToInvoiceWhereStr;

        /// <summary>
        /// Totals the stored LoadInvoiceAmount rather than recomputing it from the charge columns.
        /// </summary>
        public static string readyToFactor => "SELECT IFNULL(SUM(IFNULL(LoadInvoiceAmount,0)),0) AS InvAmount, COUNT(LoadNumber) AS InvCount FROM tblLoads1  " + readyToFactorWhereStr;

        /// <summary>
        /// Uses the broker address from tblBrokers when the load's own address is NULL or shorter
        /// than 3 characters. lastStop is LoadLastDelivery when set, otherwise the highest-numbered
        /// non-null stop from 12 down to 2. For example, with Stop1 to Stop4 filled it gives Stop4.
        /// ldInvTotal uses the same sum as readyToInvoice.
        /// </summary>
        public static string invoice_ => "SELECT LoadNumber, IFNULL(LoadAmount,0) AS ldAmount, IFNULL(LoadLumper,0) AS ldLumper, IFNULL(LoadDetention,0) AS ldDetention, IFNULL(LoadTONU,0) AS ldTONU, IFNULL(LoadOther1,0) AS ldOther,LoadOtherTitle1 AS ldOtherTitle,(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0) + IFNULL(LoadOther1,0)) AS ldInvTotal,LoadBroker AS Broker,CASE WHEN LoadBrokerInvoiceAddress IS NULL OR LENGTH(LoadBrokerInvoiceAddress) < 3 THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS BrokerAddress,LoadTruck,LoadTrailer,Stop1 AS firstStop, CASE WHEN LoadLastDelivery IS NULL THEN COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) ELSE LoadLastDelivery END AS lastStop ,LoadDate,doNotFactor,doNotInvoice FROM tblLoads1 " + readyToInvoiceWhereStr;

        /// <summary>
        /// The broker address always comes from the first tblBrokers row whose name matches the
        /// load's broker.
        /// </summary>
        public static string factor_ => "SELECT LoadInvoiceDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceAmount,LoadBroker AS Broker,(SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) AS BrokerAddress FROM tblLoads1 " + readyToFactorWhereStr;

        /// <summary>
        /// The MC is escaped and quoted, and null becomes an empty string. extraQRY is inserted as
        /// written between the fixed conditions and ORDER BY. Origin_Destination joins Stop1 to the
        /// last filled stop, for example "Dallas TO Memphis". A load with only Stop1 repeats it on
        /// both sides. Rows come newest first.
        /// </summary>
        public static string selectDirectBill => "SELECT LoadID,LoadDate,LoadBroker,LoadDriver1 AS Driver,LoadDispatcher,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,CONCAT(Stop1,' TO ',COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1)) AS Origin_Destination FROM tblLoads1 WHERE LoadThisCo = '" + MySqlHelper.EscapeString(_MC ?? "") + "' AND doNotFactor IS NOT NULL AND LoadInvoiceAmount > 0 AND Cancelled IS NULL" + extraQRY + " ORDER BY LoadDate DESC";
    }
}
