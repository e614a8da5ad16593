/*
 * Lets a carrier pay its account balance, or set up a monthly auto-pay subscription, either by
 * card through the AuthorizeNet API or by recording a bank check, and shows the current fee basis
 * and active subscriptions. On load the form reads balances and fee rows into two grids, and a
 * timer keeps each pay button enabled only while its required inputs are filled. The card pay-now
 * path runs btnPayNow_Click, payment_process_clicked, processCard, ChargeCard and
 * afterApprovedPayment; the steps pass results through the shared static collections._card object,
 * which ChargeCard fills and the later steps read. The check path builds a checkPmtRevenue,
 * inserts it into tblCheckPmtRevenue and reuses afterApprovedPayment. On success both paths record
 * the payment in the customer ledger through CustomerTransactions.PayAccount and refresh the
 * balance labels.
 */
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.income;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;

namespace ELNEBEX.UI
{
    public partial class frmPayELNEBEX : Form
    {
        /// <summary>
        /// Holds one check payment or check subscription request. Its public property names match
        /// the parameter names of the tblCheckPmtRevenue insert in btnPayNowCheck_Click, so Dapper
        /// binds an instance directly, and the string indexer lets the validation loop read
        /// properties by name.
        /// </summary>
        public class checkPmtRevenue
        {
            /// <summary>
            /// Not used by the insert, which passes NULL for this column so the database assigns
            /// the ID.
            /// </summary>
            public long checkPmtRevenueID { get; set; }
            public string payerNameOnAccount { get; set; }//Account Name At that Bank 
            public string payerFirstName { get; set; }
            public string payerLastName { get; set; }
            public string payerAddress { get; set; }
            public string payerCity { get; set; }
            public string payerState { get; set; }
            public string payerZip { get; set; }
            public string BankName { get; set; }
            public string RTN { get; set; }//RoutingTransitNumber 
            public string BankAccount { get; set; }
            public string CheckNumber { get; set; }
            public string PayingFor { get; set; }//comboBoxPayFor
            /// <summary>
            /// Filled from DateTime.Now.ToString(), so its text follows the current culture, and it
            /// becomes part of checkKey.
            /// </summary>
            public string CheckDate { get; set; }
            /// <summary>
            /// Stored as double; a failed parse in btnPayNowCheck_Click leaves 0 here, and 0 still
            /// counts as present in the required-field check because it prints as "0".
            /// </summary>
            public double CheckAmount { get; set; }
            /// <summary>
            /// The initializer runs when each instance is created, so it captures whatever carrier
            /// Helper holds at that moment; btnPayNowCheck_Click sets it again explicitly.
            /// </summary>
            public string MC_Number { get; set; } = Helper.carrier.MC;
            public string billingAccountNumber { get; set; }
            /// <summary>
            /// When true, the check is treated as an auto-pay request: no check number is generated
            /// and a subscriptionID is built instead.
            /// </summary>
            public bool subscriptionOnly { get; set; }
            public string subscriptionID { get; set; }
            public DateTime CheckPrintedDate { get; set; }
            private string chekKey;
            public string checkKey
            {
                // For example, PayingFor "Software Usage", amount 150 and the carrier's MC give
                // "Software Usage-<CheckDate text>-150-<MC>"; the amount uses default double
                // formatting, so 150.5 appears as "150.5".
                get { return string.Format("{0}-{1}-{2}-{3}", PayingFor, CheckDate, CheckAmount, MC_Number); }
                set { chekKey = value; }
            }
            /// <summary>
            /// Joins eight payment fields with "|" in a fixed order; empty values still keep their
            /// separator, so the field count stays at eight.
            /// </summary>
            public string bankInfoSupplied { get { return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", payerNameOnAccount, RTN, BankAccount, billingAccountNumber, MC_Number, CheckAmount, CheckDate, CheckNumber); } }

            /// <summary>
            /// Reflection-based access by property name, as in check["RTN"]; a name with no
            /// matching public property makes GetProperty return null and the access throws.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }

        }
        /// <summary>
        /// Sets up the form as a centered, always-on-top tool window and starts timer1, whose Tick
        /// handler keeps the pay buttons enabled or disabled from then on.
        /// </summary>
        public frmPayELNEBEX()
        {
            InitializeComponent();

            TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            // The timer starts before the Load handler has filled the amount boxes, so the first
            // ticks may show a button text built from empty amounts.
            timer1.Start();

        }
        /// <summary>
        /// Per-instance switch read by ChargeCard: true sends the card to subscription setup only,
        /// false charges it. Each pay button sets it before starting the card flow.
        /// </summary>
        public bool Setup_Subscription_Only = false;
        public static bool PreparingToPay = false;
        /// <summary>
        /// These fee values are static and start at -1, so any value assigned to them is shared by
        /// every instance of this form.
        /// </summary>
        public static double fixed_base_monthly_fee = -1D;
        public static double fixed_total_monthly_fee = -1D;
        public static double per_driver_or_truck_fee = -1D;
        public static double per_driver_safety_fee = -1D;
        public static double fixed_safety_fee = -1D;
        public static bool has_safety_package = false;
        /// <summary>
        /// Compared with the exact strings "Drivers" or "Trucks" in the Load handler to pick which
        /// fee-basis columns to highlight; any other value skips highlighting. The _safety variant
        /// governs the third fee row.
        /// </summary>
        public static string fee_based_on_trucks_or_drivers = "Trucks";
        public static string fee_based_on_trucks_or_drivers_safety = "Trucks";
        public static double incomingPaymentAmt = -1D;
        /// <summary>
        /// Read once by the Load handler to show the payment-notice overlay, then reset there so
        /// the next opening of the form does not show it again.
        /// </summary>
        public static bool displayPaymentNotice = false;

        /// <summary>
        /// Opens a new MySQL connection for each call, runs the query with Dapper parameters and
        /// copies all rows into a DataTable before the reader and connection are disposed, so the
        /// returned table stays usable afterwards.
        /// </summary>
        private static DataTable getTable(string sql, object parameters)
        {
            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
            using (IDataReader reader = cnn.ExecuteReader(sql, parameters))
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }
        /// <summary>
        /// Runs a non-query statement on its own short-lived connection; the affected-row count
        /// from Execute is discarded.
        /// </summary>
        private static void runQuery(string sql, object parameters)
        {
            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString)) { cnn.Execute(sql, parameters); }
        }

        #region ControlChanged
        /// <summary>
        /// Polled on each timer tick. It enables the card buttons only when all nine card and
        /// billing fields are non-blank, and the check button only when its ten listed fields are
        /// non-blank, then rewrites the button text with the current amount.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            List<string> blankCardEntries = new List<string>();
            // Slashes and underscores are removed before the blank test so an untouched masked box
            // (placeholder "_" characters and "/" separators) counts as empty rather than filled.
            foreach (Control ctrl in new List<Control>()
            {
             mtxtANetCardNumber
            ,mtxtANetCardExpiryDate
            ,mtxtANetCardCVV
            ,txtANetFirstName
            ,txtANetLastName
            ,txtANetAddress
            ,txtANetCity
            ,txtANetState
            ,txtANetZip
            })
            { if (string.IsNullOrWhiteSpace(ctrl.Text.Replace("/", "").Replace("_", ""))) { blankCardEntries.Add(ctrl.Name); } }

            // Any single blank field disables both card buttons, pay and subscribe alike.
            if (blankCardEntries.Count > 0)
            {
                btnPayNow.Enabled = false;
                btnSubscribeNow.Enabled = false;
            }
            else
            {
                // For example, an amount box holding "150.00" makes the label "Pay $ 150.00 Now",
                // unless the subscription-only box is checked. The width and position are reset
                // because the longer text would not fit the designer size.
                btnPayNow.Enabled = btnSubscribeNow.Enabled = true;
                if (checkBoxANetSubscriptionOnly.Checked) { btnPayNow.Text = "Create Subscription Only"; }
                else { btnPayNow.Text = "Pay $ " + txtANetAmount.Text + " Now"; }
                btnPayNow.Width = 180;
                btnPayNow.Left = 235;

            }


            // The check list requires the first name but not txtPayeeNameLast; the last name is
            // checked later, by the required-property list in btnPayNowCheck_Click.
            List<string> blankCheckEntries = new List<string>();
            foreach (Control ctrl in new List<Control>()
            {
             txtCheckAmount
            ,maskedTextBoxRouting
            ,maskedTextBoxAccount
            ,txtWriteChecksBankName
            ,txtPayeeNameCompany
            ,txtPayeeNameFirst
            ,txtPayeeAddress
            ,txtPayeeCity
            ,txtPayeeState
            ,txtPayeeZip
            })
            { if (string.IsNullOrWhiteSpace(ctrl.Text.Replace("/", "").Replace("_", ""))) { blankCheckEntries.Add(ctrl.Name); } }

            if (blankCheckEntries.Count > 0)
            {
                btnPayNowCheck.Enabled = false;
            }
            else
            {
                btnPayNowCheck.Enabled = true;
                {
                    // The amount text is used as typed; txtCheckAmount_Leave normalises it to two
                    // decimals when focus leaves the box.
                    btnPayNowCheck.Text = "Pay $ " + txtCheckAmount.Text + " Now";
                    btnPayNowCheck.Width = 180;
                    btnPayNowCheck.Left = 235;
                }
            }
        }

        #endregion
        #region Listeners

        #endregion

        #region FormLoad
        /// <summary>
        /// Fills both payment panels with the carrier's data and current balance, styles the form,
        /// lays out the fee-basis and subscription grids beside the payment panel when either has
        /// rows, highlights the larger of the "with loads" and "setup active" counts, and shows the
        /// monthly-bill summary and optional payment notice.
        /// </summary>
        private void frmPayELNEBEX_Load(object sender, EventArgs e)
        {
            double amtToPay = 0;
            // Takes RunningBalance from the row with the lowest CustomerTransactionsID for this
            // MC; a missing row or a non-numeric value leaves amtToPay at 0.
            DataTable dtLeadingZero = getTable("SELECT RunningBalance FROM tblCustomerTransactions WHERE MC_Number = @MC_Number ORDER BY CustomerTransactionsID LIMIT 1", new { MC_Number = Helper.carrier.MC });
            if (dtLeadingZero != null && dtLeadingZero.Rows.Count > 0) { amtToPay = double.TryParse(dtLeadingZero.Rows[0]["RunningBalance"].ToString(), out double val) ? val : 0; }

            PreparingToPay = true;
            PreparingToPay = false;

            cmbANetPayFor.Text = "Software Usage";
            mtxtANetMC.Text = Helper.carrier.MC;
            // Both amount boxes get the same "#,##0.00" text, e.g. 1234.5 becomes "1,234.50";
            // get_balances below then replaces them with its running_balance string.
            txtANetAmount.Text = amtToPay.ToString("#,##0.00");

            txtCheckAmount.Text = amtToPay.ToString("#,##0.00");

            lblIncomeCollectionCompany.Text = Helper.carrier.companyName;
            lblIncomeCollectionEmailAddress.Text = Helper.carrier.Item4.compEmail;

            // Only the two listed MC values see the test buttons and test checkbox. For every
            // other carrier the checkbox is also unchecked, and the pay handlers need it both
            // checked and visible before they pick Test mode.
            if (new List<string>() { "010101", "010104" }.Contains(Helper.carrier.MC))
            { btnTestAuthorizeNet.Visible = btnTestCheckAuthorization.Visible = true; checkBoxTest.Visible = true; }
            else { btnTestAuthorizeNet.Visible = btnTestCheckAuthorization.Visible = false; checkBoxTest.Visible = false; checkBoxTest.Checked = false; }

            this.Text = "Pay and/or Setup Subscription";

            #region Check colors
            {
                var newColor = appColors.lightNavy2;

                groupBoxCardPayment.BackColor = this.BackColor = groupBoxCheckPayment.BackColor = newColor;
                groupBoxCardPayment.ForeColor = groupBoxCheckPayment.ForeColor = appColors.lightLightGrayText;
                btnPayNowCheck.ForeColor = btnTestCheckAuthorization.ForeColor = label3.ForeColor = checkBoxAutoPayCheck.ForeColor = label5.ForeColor = appColors.lightNavy2;
                label523.ForeColor = checkBoxANetSubscriptionOnly.ForeColor = label525.ForeColor = label524.ForeColor = btnPayNow.ForeColor = btnTestAuthorizeNet.ForeColor = appColors.lightNavy2;
            }
            #endregion

            DataTable dtSubs = new DataTable(); DataTable dtBase = new DataTable();
            // One call supplies the last-paid text, the running balance and both grid tables, so
            // the labels and grids below all reflect the same read.
            var _balance = CustomerTransactions.get_balances();
            lblLast_Paid.Text = _balance.last_paid_statement;
            txtANetAmount.Text = txtCheckAmount.Text = _balance.running_balance;
            dtSubs = _balance.dt_Fees_Subscriptions; dtBase = _balance.dt_Fees_Billable;

            #region Laoyout and display
            // With fee or subscription rows the payment panel moves to the left edge and the grids
            // and labels sit to its right; otherwise the panel is placed at x=178 and the
            // subscription grid is hidden.
            if (dtSubs.Rows.Count > 0 || dtBase.Rows.Count > 0)
            {
                panelPaymentScreen.Location = new Point(5, 10);
                dgvSubscriptions.Left = panelPaymentScreen.Left + panelPaymentScreen.Width + 3;
                lblSubscriptions.Left = dgvSubscriptions.Left;
                lblSubscriptions.Top = dgvSubscriptions.Top - lblSubscriptions.Height - 1;
                dgvSubscriptions.Visible = lblSubscriptions.Visible = true; lblLast_Paid.Left = dgvSubscriptions.Left;
                lblLast_Paid.Top = dgvSubscriptions.Top - 35 - lblLast_Paid.Height;
            }
            else
            {
                panelPaymentScreen.Location = new Point(178, 10);
                dgvSubscriptions.Visible = lblSubscriptions.Visible = false;
            }

            // Binding the table generates one column per table column, so the header and highlight
            // code below depends on the column names returned by get_balances.
            dgvFeeBasis.Visible = true; dgvFeeBasis.DataSource = dtBase;
            foreach (DataGridViewColumn col in dgvFeeBasis.Columns)
            {
                // Header text comes from the column name, e.g. "Trucks_Setup_Active" becomes
                // "Trucks Setup (Active)"; the "Title" column instead shows last month as a
                // three-letter month and year followed by "Activity".
                col.HeaderText = col.Name.Replace("_", " ");
                col.HeaderText = col.HeaderText.Replace("Active", "(Active)");
                if (col.Name == "Title") { col.HeaderText = DateTime.Today.AddMonths(-1).ToString("MMM yyyy") + " Activity"; }
            }
            {//FormatDataGridView
                dgvFeeBasis.EnableHeadersVisualStyles = false;
                dgvFeeBasis.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                dgvFeeBasis.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText; dgvFeeBasis.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgvFeeBasis.DefaultCellStyle.ForeColor = appColors.lightNavy2; dgvFeeBasis.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
                dgvFeeBasis.BackgroundColor = appColors.lightNavy2; dgvFeeBasis.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 9, FontStyle.Regular);
            }
            {
                // Row 0 holds the counts. The larger of the two counts is shaded light green, e.g.
                // 5 trucks with loads against 3 set up active shades the loads column; on a tie
                // the setup-active column is shaded. Convert.ToInt32 throws if either cell is not
                // an integer.
                if (fee_based_on_trucks_or_drivers == "Drivers" && dtBase.Rows.Count > 0)
                {
                    if (Convert.ToInt32(dtBase.Rows[0]["Drivers_With_Loads"].ToString()) > Convert.ToInt32(dtBase.Rows[0]["Drivers_Setup_Active"].ToString()))
                    {
                        dgvFeeBasis.Columns["Drivers_With_Loads"].DefaultCellStyle.BackColor = Color.LightGreen;
                        dgvFeeBasis.Columns["Drivers_Setup_Active"].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        dgvFeeBasis.Columns["Drivers_With_Loads"].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                        dgvFeeBasis.Columns["Drivers_Setup_Active"].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                }
                else if (fee_based_on_trucks_or_drivers == "Trucks" && dtBase.Rows.Count > 0)
                {
                    if (Convert.ToInt32(dtBase.Rows[0]["Trucks_With_Loads"].ToString()) > Convert.ToInt32(dtBase.Rows[0]["Trucks_Setup_Active"].ToString()))
                    {
                        dgvFeeBasis.Columns["Trucks_With_Loads"].DefaultCellStyle.BackColor = Color.LightGreen;
                        dgvFeeBasis.Columns["Trucks_Setup_Active"].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        dgvFeeBasis.Columns["Trucks_With_Loads"].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                        dgvFeeBasis.Columns["Trucks_Setup_Active"].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                }

                // The safety block runs only when a third row exists. It first clears any row
                // style on row 2, then shades single cells in rows 0 and 2 of the winning column
                // using the same loads-versus-active comparison as above.
                if (fee_based_on_trucks_or_drivers_safety == "Drivers" && dtBase.Rows.Count > 2)
                {
                    dgvFeeBasis.Rows[2].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    if (Convert.ToInt32(dtBase.Rows[0]["Drivers_With_Loads"].ToString()) > Convert.ToInt32(dtBase.Rows[0]["Drivers_Setup_Active"].ToString()))
                    {
                        dgvFeeBasis["Drivers_With_Loads", 2].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Drivers_With_Loads", 0].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Drivers_Setup_Active", 2].Style.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        dgvFeeBasis["Drivers_With_Loads", 2].Style.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                        dgvFeeBasis["Drivers_Setup_Active", 2].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Drivers_Setup_Active", 0].Style.BackColor = Color.LightGreen;
                    }
                }
                else if (fee_based_on_trucks_or_drivers_safety == "Trucks" && dtBase.Rows.Count > 2)
                {
                    dgvFeeBasis.Rows[2].DefaultCellStyle.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    if (Convert.ToInt32(dtBase.Rows[0]["Trucks_With_Loads"].ToString()) > Convert.ToInt32(dtBase.Rows[0]["Trucks_Setup_Active"].ToString()))
                    {
                        dgvFeeBasis["Trucks_With_Loads", 2].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Trucks_With_Loads", 0].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Trucks_Setup_Active", 2].Style.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                    }
                    else
                    {
                        dgvFeeBasis["Trucks_With_Loads", 2].Style.BackColor = dgvFeeBasis.DefaultCellStyle.BackColor;
                        dgvFeeBasis["Trucks_Setup_Active", 0].Style.BackColor = Color.LightGreen;
                        dgvFeeBasis["Trucks_Setup_Active", 2].Style.BackColor = Color.LightGreen;
                    }
                }
            }
            {//FormatDataGridView
                // The grid is made display-only; disabling it also stops the user selecting cells,
                // and ClearSelection removes the default first-cell highlight.
                dgvFeeBasis.ReadOnly = true;
                dgvFeeBasis.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvFeeBasis.RowHeadersVisible = false; dgvFeeBasis.AllowUserToAddRows = false;
                dgvFeeBasis.ClearSelection(); dgvFeeBasis.Enabled = false;
                dgvFeeBasis.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Rows 1 and 2 show money, so they get currency formatting, while row 0 keeps
                // plain counts.
                if (dtBase.Rows.Count > 1) { dgvFeeBasis.Rows[1].DefaultCellStyle.Format = "C2"; }
                if (dtBase.Rows.Count > 2) { dgvFeeBasis.Rows[2].DefaultCellStyle.Format = "C2"; }
            }
            // Keeps the check panel at the same spot as the card panel, so switching payment
            // method swaps panels without moving anything.
            dgvFeeBasis.Left = dgvSubscriptions.Left; panelPaymentScreenCheck.Location = panelPaymentScreen.Location;

            // The three lists are matched by position. The header list ends with a comma, so Split
            // yields an empty third entry and the Cancel column gets a blank header; the weights
            // 40, 40 and 20 share the fill width.
            List<string> colNames = "SubscriptionID,SubscriptionDate,Cancel".Split(',').ToList();
            List<string> colHeaderTexts = "ID Number,Subscription Setup Date,".Split(',').ToList();
            List<int> colWidths = new List<int>() { 40, 40, 20 };
            dgvSubscriptions.DataSource = dtSubs;
            {//FormatDataGridView
                dgvSubscriptions.EnableHeadersVisualStyles = false;
                dgvSubscriptions.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                dgvSubscriptions.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText; dgvSubscriptions.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgvSubscriptions.DefaultCellStyle.ForeColor = appColors.lightNavy2; dgvSubscriptions.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
                dgvSubscriptions.BackgroundColor = appColors.lightNavy2; dgvSubscriptions.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 9, FontStyle.Regular);
            }
            {//FormatDataGridView
                dgvSubscriptions.ReadOnly = true;
                dgvSubscriptions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvSubscriptions.RowHeadersVisible = false; dgvSubscriptions.AllowUserToAddRows = false;
                // Only SubscriptionID, SubscriptionDate and Cancel stay visible; every other
                // column from the query is hidden but kept in the grid, so code can still read it
                // by name.
                foreach (DataGridViewColumn col in dgvSubscriptions.Columns)
                {
                    if (colNames.Contains(col.Name))
                    {
                        col.Visible = true;//so that it can be displayed back with the correct order
                        col.HeaderText = colHeaderTexts[colNames.IndexOf(col.Name)];

                        if (col.Name == "SubscriptionAmount") { col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; col.DefaultCellStyle.Format = "C2"; }
                        col.FillWeight = colWidths[colNames.IndexOf(col.Name)];
                    }
                    else { col.Visible = false; }
                }
                // Sizes each grid to exactly three rows plus the header and a 2-pixel border; for
                // example a 25-pixel header and 22-pixel rows give 2 + 25 + 66 = 93 pixels.
                if (dtSubs.Rows.Count > 0) { dgvSubscriptions.Height = 2 + dgvSubscriptions.ColumnHeadersHeight + 3 * dgvSubscriptions.Rows[0].Height; }
                if (dtBase.Rows.Count > 0) { dgvFeeBasis.Height = 2 + dgvFeeBasis.ColumnHeadersHeight + 3 * dgvFeeBasis.Rows[0].Height; }
            }

            {//Check if this would be a monthly bill and display na alert to the user
                // Takes only the first fee entry for the current time and MC; with no entry the
                // summary label is cleared.
                var monthlyFee = CustomerTransactions.CalculateMonthlyFee.monthlyFees(DateTime.Now.ToString(), Helper.carrier.MC).FirstOrDefault();
                if (monthlyFee != null)
                {//If it is a subscription month, the BillYearMonth property will not be ""
                    // The label shows the bill as "$ 1,234.50" on one line and the unit count with
                    // its trucks-or-drivers label on the next.
                    if (monthlyFee?.BillYearMonth != "") { label6.Text = string.Format("{0:$ #,##0.00}\n{1} {2}", monthlyFee.BillAmount, monthlyFee.BillUnitCount, monthlyFee.CountTrucksOrDrivers); }
                    else { label6.Text = ""; }
                }
                else { label6.Text = ""; }
            }

            // The overlay panel covers the payment screen until the user picks one of its two
            // buttons.
            if (displayPaymentNotice)
            {
                panel1.Location = new Point(2, 5); panel1.Size = new Size(810, 475);
                panel1.Visible = true; panel1.BringToFront();

                buttonClickToPay.ForeColor = buttonClickToCloseELNEBEX.ForeColor = Color.Black;
                buttonClickToPay.Text = "Click Here To Pay"; buttonClickToCloseELNEBEX.Text = "Click Here To Close ELNEBEX";
                displayPaymentNotice = false;
            }

            // Called at the end of loading after the grids are bound; its effect is defined in
            // CustomerTransactions.
            CustomerTransactions.AmountOverDue();

            #endregion
        }
        #endregion

        /// <summary>
        /// Hides the overlay so the payment panels underneath become usable.
        /// </summary>
        private void buttonClickToPay_Click(object sender, EventArgs e) { panel1.Visible = false; }
        /// <summary>
        /// Only sets the static flag on Form1; this form is not closed here.
        /// </summary>
        private void buttonClickToCloseELNEBEX_Click(object sender, EventArgs e) { Form1.close_elnebex = true; }
        /// <summary>
        /// Fills the shared collections._card object from the form values, then either creates a
        /// subscription or charges the card in Prod or Test mode, shows the outcome on the status
        /// label and, on a successful charge, records the payment in tblSubscriptionsPaid and the
        /// customer ledger.
        /// </summary>
        private void ChargeCard(string ProdOrTest, string item_Description, string card_Num, string card_Exp, string card_Code, string card_FirstName, string card_LastName
            , string card_Addr, string card_City, string card_State, string card_Zip, string customer_AccNum,
            string unit_Price, string quantity)
        {
            // This static object is the hand-off point: btnPayNow_Click, btnTestAuthorizeNet_Click
            // and afterApprovedPayment read its status, codes and account after this method
            // returns. double.Parse throws on a non-numeric unit price, and a blank quantity
            // becomes 1.
            collections._card = new collections.cardToCharge
            {
                card_Num = card_Num,
                card_Exp = card_Exp.Replace("/", ""),
                card_Code = card_Code,
                first_Name = card_FirstName,
                last_Name = card_LastName,
                str_Address = card_Addr,
                str_City = card_City,
                str_State = card_State,
                str_Zip = card_Zip,
                acc_Number = customer_AccNum,
                unit_Price = new decimal(double.Parse(unit_Price)),
                unit_quantity = Convert.ToInt16(string.IsNullOrWhiteSpace(quantity) ? "1" : quantity),
                itemDescription = item_Description,
                customer_email = lblIncomeCollectionEmailAddress.Text,
                customer_id_account_number = customer_AccNum,
            };

            // Local helper that puts the status label back to its neutral orange "Transaction
            // Status" state before a new attempt.
            void resetLblTransToPendingStatus()
            {
                lblPayNowConfirmationNumber.Text = "Transaction Status";
                format.controlBackColorAndForeColor(lblPayNowConfirmationNumber, "Orange", "Black");
            }

            resetLblTransToPendingStatus();//reset lbl to pending_Status


            // A subscription-only run does not charge and does not touch the status label or log;
            // setUpSubscriptionNow works from the _card values set above.
            if (Setup_Subscription_Only)
            { collections.setUpSubscriptionNow(ProdOrTest); }
            else //Actualy Charge
            {//CardIntegration - Server Insertion - AuthorizeDotNet
                // The login ID and key come from named connection-string entries, with the Test
                // entries chosen only when ProdOrTest is exactly "Test".
                collections.ChargeCreditCard.Run(collections._card
                    , ProdOrTest == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetINTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetIN"].ConnectionString
                    , ProdOrTest == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetKeyTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetKey"].ConnectionString
                    , 5.00m, ProdOrTest);
                // Collects the receipt or error text that is written to card_Pmt.txt at the end of
                // this branch.
                string errorReportingThis = "";

                lblPayNowConfirmationNumber.Text = collections._card.processingStatus ?? "";
                // Success is recognised only by this exact status text; any other status,
                // including null, goes to the error branch.
                if (collections._card.processingStatus == "Successful Transaction")
                {
                    lblPayNowConfirmationNumber.Text += "\nConfirmation Number: " + collections._card.authorizationCode;
                    format.controlBackColorAndForeColor(lblPayNowConfirmationNumber, "LightGreen", "Black");

                    // INSERT IGNORE makes MySQL skip a row that would break a unique key instead
                    // of raising an error, so a duplicate payment record is dropped silently.
                    runQuery(
                        "INSERT IGNORE INTO tblSubscriptionsPaid (SubscriptionsPaidID,PmtDate,PmtAmount,PmtMethod,PmtReference,MC_Number,AccountNumber) " +
                        "VALUES(NULL,@PmtDate,@PmtAmount,'Card',@PmtReference,@MC_Number,@AccountNumber)",
                        new
                        {
                            PmtDate = DateTime.Now.ToString("yyyy-MM-dd"),
                            PmtAmount = collections._card.total_Price,
                            PmtReference = $"Transaction: {collections._card.transactionNumber} ConfirmationNumber: {collections._card.authorizationCode}",
                            MC_Number = Helper.carrier.MC,
                            AccountNumber = collections._card.acc_Number
                        });

                    //new system for recording transactions
                    try
                    {
                        // Records the payment in the customer-transaction ledger; any exception is
                        // caught and shown in a message box, so the form fields are still cleared
                        // afterwards.
                        var ct_transaction = CustomerTransactions.PayAccount(DateTime.Today
                            , Convert.ToDouble(collections._card.total_Price), Helper.carrier.MC
                            , "Transaction: " + collections._card.transactionNumber + " ConfirmationNumber: " + collections._card.authorizationCode
                            , "Card Payment", collections._card.acc_Number, "", "1002 - Fee Received"
                            , "");

                        txtANetAmount.Text = txtCheckAmount.Text = ct_transaction.RunningBalance.ToString("#,##0.00");
                        // A negative running balance is shown as credit: for example -25 is
                        // displayed as "Advance Payment Balance: $ 25.00", while 40 is shown as
                        // "Payment Due: $ 40.00".
                        lblLast_Paid.Text = "Current " + (ct_transaction.RunningBalance < 0 ? "Advance Payment Balance: $ " + (ct_transaction.RunningBalance * -1d).ToString("#,##0.00") : $"Payment Due: {"$ " + ct_transaction.RunningBalance.ToString("#,##0.00")}");
                        // The ledger stores the payment amount as negative, so it is negated for
                        // display, e.g. -100 prints as "$ 100.00".
                        lblLast_Paid.Text += "\nLast Paid: " + (ct_transaction.Amount * -1d).ToString("$ #,##0.00") + " on " + ct_transaction.Date.ToString("MM/dd/yyyy"); btnPayNow.Text = "Pay Now";
                    }
                    catch (Exception er) { MessageBox.Show(er.Message ?? "", "Error Paying To Account"); }


                    // Card details are cleared only after a successful charge; after a failure
                    // they stay so the user can correct them.
                    foreach (Control ctrl in new List<Control>()
                    {
                    mtxtANetCardNumber
                    ,mtxtANetCardExpiryDate
                    ,mtxtANetCardCVV
                    ,txtANetFirstName
                    ,txtANetLastName
                    ,txtANetAddress
                    ,txtANetCity
                    ,txtANetState
                    ,txtANetZip
                    })
                    { ctrl.Text = ""; }

                    errorReportingThis += collections._card.processingStatus + "\nPayment Amount: " + collections._card.total_Price.ToString("$ #,##0.00") + "\nConfirmation Number: " + collections._card.authorizationCode + "\n\nThank you for your payment";

                }
                else
                {
                    lblPayNowConfirmationNumber.Text += "\n" + collections._card.errorMessage;
                    format.controlBackColorAndForeColor(lblPayNowConfirmationNumber, "DarkRed", "White");

                    errorReportingThis += collections._card.errorMessage;
                }

                // Passes the receipt or error text to Helper.dataToNotePad with card_Pmt.txt under
                // Helper.doc_Destination, for both success and failure.
                Helper.dataToNotePad(Helper.doc_Destination + @"/card_Pmt.txt", errorReportingThis, true);

            }



        }
        /// <summary>
        /// Checks that all twelve card-form values are non-empty, works out the billing account
        /// number for the MC, then calls ChargeCard with the trimmed form values.
        /// </summary>
        private void processCard(string testOrProd)
        {
            // The test is an exact comparison with "", so a value of only spaces passes here; the
            // expiry date has its slash removed first.
            foreach (string a in new List<string>()
            {cmbANetPayFor.Text
      ,mtxtANetCardNumber.Text
      ,mtxtANetCardExpiryDate.Text.Replace("/","")
      ,mtxtANetCardCVV.Text
      ,txtANetFirstName.Text
      ,txtANetLastName.Text
      ,txtANetAddress.Text
      ,txtANetCity.Text
      ,txtANetState.Text
      ,txtANetZip.Text
      ,mtxtANetMC.Text
      ,txtANetAmount.Text
            })
            {
                if (a == "") { showAlert.msg_Info("Please complete all the required information", "REQUIRED INFORMATION IS MISSING"); return; }
            }

            // Uses the AccountNumber registered for the MC; if the lookup throws (for example no
            // row, so Rows[0] fails) or returns an empty value, the MC itself is used as the
            // account number.
            string numbProgram = ""; try { numbProgram = getTable("SELECT AccountNumber FROM tblRegCodes WHERE MC = @MC", new { MC = mtxtANetMC.Text }).Rows[0]["AccountNumber"].ToString(); }
            catch { numbProgram = mtxtANetMC.Text; }
            if (numbProgram.Length < 1) { numbProgram = mtxtANetMC.Text; }

            // The amount text is passed through moneyFormat_to_db so ChargeCard's double.Parse
            // receives the form that helper produces from the displayed money text.
            ChargeCard(
               ProdOrTest: testOrProd,
               item_Description: cmbANetPayFor.Text,//comboBoxPayFor
               card_Num: mtxtANetCardNumber.Text.Trim(),
               card_Exp: mtxtANetCardExpiryDate.Text.Replace("/", "").Trim(),
               card_Code: mtxtANetCardCVV.Text.Trim(),
               card_FirstName: txtANetFirstName.Text.Trim(),
               card_LastName: txtANetLastName.Text.Trim(),
               card_Addr: txtANetAddress.Text.Trim(),
               card_City: txtANetCity.Text.Trim(),
               card_State: txtANetState.Text.Trim(),
               card_Zip: txtANetZip.Text.Trim(),
               customer_AccNum: numbProgram,
               unit_Price: format.moneyFormat_to_db(txtANetAmount.Text),
               quantity: "1" //if empty enter 1
               );
        }

        /// <summary>
        /// Starts the card flow in subscription-only mode, so ChargeCard creates a subscription and
        /// nothing is charged.
        /// </summary>
        private void btnSubscribeNow_Click(object sender, EventArgs e)
        {
            lblPayNowConfirmationNumber.Text = "Transaction Status";
            // Test mode needs the checkbox both checked and visible, and it is visible only for
            // the two MCs listed in the Load handler.
            string ProdOrTest = "Prod"; if (this.checkBoxTest.Checked && this.checkBoxTest.Visible) { ProdOrTest = "Test"; }
            Setup_Subscription_Only = true;

            // The buttons are disabled during processing; payment_process_clicked turns them back
            // on in its finally block.
            btnSubscribeNow.Enabled = btnPayNow.Enabled = false;
            payment_process_clicked(ProdOrTest);
        }
        /// <summary>
        /// Runs the card charge and then hands the result to afterApprovedPayment.
        /// </summary>
        private void btnPayNow_Click(object sender, EventArgs e)
        {
            lblPayNowConfirmationNumber.Text = "Transaction Status";
            string ProdOrTest = "Prod"; if (this.checkBoxTest.Checked && this.checkBoxTest.Visible) { ProdOrTest = "Test"; }
            Setup_Subscription_Only = false;

            btnSubscribeNow.Enabled = btnPayNow.Enabled = false;
            this.payment_process_clicked(ProdOrTest);
            // Must come after payment_process_clicked, because the status is read from the shared
            // _card object that ChargeCard fills; if the user cancels the confirmation, the object
            // still holds whatever an earlier call left there.
            bool isSuccesfullTransaction = collections._card.processingStatus == "Successful Transaction";

            afterApprovedPayment(isSuccesfullTransaction, "Card", ProdOrTest, collections._card.acc_Number, null);
        }
        /// <summary>
        /// Finishes a card or check payment. On success it logs a receipt, lists existing
        /// subscriptions and offers auto-pay, refreshes the subscription grid, marks the MC as
        /// authorized and closes the form after a 4.5-second pause; any card error containing
        /// "Error" is shown instead.
        /// </summary>
        private void afterApprovedPayment(bool isSuccesfullTransaction, string CardOrCheck, string ProdOrTest, string billing_acc_number, checkPmtRevenue _check)
        {
            // The card error text is the starting value; a check payment clears it, so check
            // errors are never reported here.
            var error_reporting = collections._card.errorMessage;

            if (CardOrCheck == "Card") { error_reporting = collections._card.errorMessage; }
            else if (CardOrCheck == "Check") { error_reporting = ""; }
            DataTable subs = new DataTable();

            string updateSQL = "UPDATE tblAuthorizedMC SET MC_Status = 'Authorized' WHERE MC_Number = @MC_Number";

            // Everything inside this block only runs for a successful payment; the grid refresh
            // below runs either way.
            if (isSuccesfullTransaction)
            {
                {//Stop message from displaying behind frmAddCreditDebit
                    TopMost = false; this.SendToBack();
                }
                // The receipt text goes to CardAuth.txt for both methods; for a check the check
                // number takes the place of the confirmation code.
                if (CardOrCheck == "Card") { Helper.dataToNotePad(Helper.doc_Destination + @"/CardAuth.txt", $"{DateTime.Now:MM/dd/yyyy hh:mm tt} Card Payment Successful\nAmount Paid: {collections._card.total_Price:$ #,##0.00}\nConfirmation: {collections._card.authorizationCode}\nAccount: {collections._card.acc_Number}" + "\n\nThank you for your business.", true); }
                else if (CardOrCheck == "Check") { Helper.dataToNotePad(Helper.doc_Destination + @"/CardAuth.txt", $"{DateTime.Now:MM/dd/yyyy hh:mm tt} Check Payment Successful\nAmount Paid: {_check.CheckAmount:$ #,##0.00}\nConfirmation: {_check.CheckNumber}\nAccount: {_check.billingAccountNumber}" + "\n\nThank you for your business.", true); }

                // Active subscriptions are rows with a SubscriptionID and no SubscriptionError;
                // cancelling writes SubscriptionError, which takes a row out of this set. If the
                // MC has none, the lookup falls back to the billing account number.
                var subsDt = getTable("SELECT * FROM tblSubscriptionIDHolder WHERE MC_Number = @MC_Number AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { MC_Number = Helper.carrier.MC });
                if (subsDt.Rows.Count < 1) { subsDt = getTable("SELECT * FROM tblSubscriptionIDHolder WHERE AccountNumber = @AccountNumber AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { AccountNumber = billing_acc_number }); }
                string message = "";
                // Each amount is padded to width 12 by spaceFormat so the listed amounts line up
                // in the message box.
                if (subsDt.Rows.Count > 0)
                {
                    message = "Existing Subscriptions:\n\n";
                    foreach (DataRow dr in subsDt.AsEnumerable()) { message += "Monthly subscription for    " + new spaceFormat(format.moneyFormat_to_display(dr["SubscriptionAmount"].ToString()), 12).RetStringWithSpaces + "\n"; }

                    showAlert.msg_Info(message, "EXISTING AUTO PAY");
                }

                // The message is only filled when existing subscriptions were found, so the
                // auto-pay question is asked only for carriers that already have at least one
                // active subscription.
                if (!string.IsNullOrWhiteSpace(message))
                {
                    if (showAlert.msg_Question("If you are not already setup for Auto Pay, would you like to setup Auto Pay?", "AUTO PAY SETUP") == "Yes")
                    {
                        // A check subscription gets an ID made of a yyyyMMddHHmmss timestamp
                        // followed by the MC, e.g. 14 digits and then "010101"-style MC text.
                        if (CardOrCheck == "Card") { collections.setUpSubscriptionNow(ProdOrTest); }
                        else if (CardOrCheck == "Check") { _check.subscriptionID = DateTime.Now.ToString("yyyyMMddHHmmss") + Helper.carrier.MC; addNewCheckSubscription(_check); }
                    }
                }

                // Runs after any subscription setup so its result reflects the new state; the form
                // is then brought back in front of the dialogs.
                CustomerTransactions.AmountOverDue();
                this.BringToFront();
            }

            // The literal '<Cancel>' column gives each row the clickable text handled by
            // dgvSubscriptions_CellContentClick; the same MC-then-account fallback is used.
            subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE MC_Number = @MC_Number AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { MC_Number = Helper.carrier.MC });
            if (subs.Rows.Count < 1) { subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE AccountNumber = @AccountNumber AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { AccountNumber = billing_acc_number }); }
            dgvSubscriptions.DataSource = subs;

            // Only messages containing "Error" are shown; otherwise the payment panel is sent back
            // so the grids are in view.
            if (!string.IsNullOrWhiteSpace(error_reporting) && error_reporting.Contains("Error")) { showAlert.msg_Info(error_reporting, CardOrCheck.ToUpper() + " ERROR REPORTING"); }
            else { panelPaymentScreen.SendToBack(); }

            if (isSuccesfullTransaction)
            {
                btnSubscribeNow.Enabled = btnPayNow.Enabled = true;
                // Marks this MC as 'Authorized' in tblAuthorizedMC, only after a successful
                // payment.
                runQuery(updateSQL, new { MC_Number = Helper.carrier.MC });

                // The worker only sleeps 4.5 seconds; its completion handler runs on the UI thread
                // and closes this form.
                BackgroundWorker bwLastButtons = new BackgroundWorker();
                bwLastButtons.DoWork += ((s, ee) => { System.Threading.Thread.Sleep(4500); });
                bwLastButtons.RunWorkerCompleted += ((s, ee) => { this.Close(); });
                bwLastButtons.RunWorkerAsync();
                // DoEvents keeps the UI responsive during the pause and lets the completion
                // callback run; the loop ends once that callback has run, so the form has been
                // closed before this method continues.
                while (bwLastButtons.IsBusy) { Application.DoEvents(); }


            }
            btnSubscribeNow.Enabled = btnPayNow.Enabled = btnPayNowCheck.Enabled = true;
        }
        /// <summary>
        /// Stores a check-based auto-pay subscription in tblSubscriptionIDHolder with CardOrCheck
        /// 'Check', then writes a setup notice. The caller must set _check.subscriptionID first.
        /// </summary>
        private void addNewCheckSubscription(checkPmtRevenue _check)
        {
            var subscriptionID = _check.subscriptionID;
            // INSERT IGNORE makes MySQL drop a row that would duplicate a unique key without
            // raising an error.
            string inserQry = "INSERT IGNORE INTO tblSubscriptionIDHolder (SubscriptionIDHolderID,SubscriptionID,AccountNumber,SubscriptionAmount,SubscriptionDate,SubscriptionSubmittedBy,MC_Number,CardOrCheck)";
            inserQry += " VALUES(NULL,@SubscriptionID,@AccountNumber,@SubscriptionAmount,@SubscriptionDate,@SubscriptionSubmittedBy,@MC_Number,'Check')";
            runQuery(inserQry, new
            {
                SubscriptionID = subscriptionID,
                AccountNumber = _check.billingAccountNumber,
                SubscriptionAmount = _check.CheckAmount,
                SubscriptionDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                SubscriptionSubmittedBy = time.getUserName(),
                MC_Number = Helper.carrier.MC
            });
            // The "MM/06/yyyy" format keeps "06" as literal text, so the start date is always the
            // 6th of next month, e.g. a setup in month 03 gives "04/06/" followed by the year.
            Helper.dataToNotePad(Helper.doc_Destination + @"/subscriptionSetup.txt", "Subscription Setup Successful\nDue Date: 6th\nStart Date: " + DateTime.Now.AddMonths(1).ToString("MM/06/yyyy") + "\n\nThank you for your business.", true);
        }
        /// <summary>
        /// Asks the user to confirm a live or test charge, reloads the carrier so the company name
        /// and email labels are current, then runs processCard. Any exception is swallowed and both
        /// card buttons are always re-enabled.
        /// </summary>
        private void payment_process_clicked(string ProdOrTest = "Prod")
        {
            try
            {
                var chargeTypeMsg = "LIVE/PRODUCTION MODE Charge";
                // Only the exact string "Test" gives test mode; any other value keeps the
                // live-mode wording, and ChargeCard likewise uses the production credentials for
                // it.
                if (ProdOrTest == "Test") { ProdOrTest = "Test"; chargeTypeMsg = "TESTING MODE Charge"; }
                // Any answer other than "Yes" stops here, before the carrier reload; the finally
                // block still re-enables the buttons.
                if (showAlert.msg_Question("Confirm you're charging this card", chargeTypeMsg) != "Yes") { return; }

                // The reload must come before processCard, because ChargeCard takes the customer
                // email from the label filled here.
                Helper.get_carrier(Helper.carrier.MC);
                lblIncomeCollectionCompany.Text = Helper.carrier.Item4.compThisName;
                lblIncomeCollectionEmailAddress.Text = Helper.carrier.Item4.compEmail;

                processCard(ProdOrTest);
            }
            catch { return; }
            finally { btnSubscribeNow.Enabled = btnPayNow.Enabled = true; }
        }
        /// <summary>
        /// Always runs a Test-mode card charge, then offers auto-pay on success. It does not set
        /// Setup_Subscription_Only, so ChargeCard uses whatever value the last pay or subscribe
        /// click left (false when none has run).
        /// </summary>
        private void btnTestAuthorizeNet_Click(object sender, EventArgs e)
        {
            string ProdOrTest = "Test"; var chargeTypeMsg = "TESTING MODE Charge";
            if (showAlert.msg_Question("Confirm you charging this card", chargeTypeMsg) != "Yes") { return; }
            processCard(ProdOrTest);

            if (collections._card.processingStatus == "Successful Transaction")
            {
                #region Subscriptions
                // Unlike afterApprovedPayment, this lookup has no active-row filter, so cancelled
                // subscriptions for the account are listed too; amounts are padded to width 11.
                DataTable subs = getTable("SELECT * FROM tblSubscriptionIDHolder WHERE AccountNumber = @AccountNumber", new { AccountNumber = collections._card.acc_Number });
                if (subs.Rows.Count > 0)
                {
                    string message = "Existing Subscriptions:\n\n";
                    foreach (DataRow dr in subs.AsEnumerable()) { message += "Monthly subscription for    " + new spaceFormat(format.moneyFormat_to_display(dr["SubscriptionAmount"].ToString()), 11).RetStringWithSpaces + "\n"; }

                    showAlert.msg_Info(message, "EXISTING AUTO PAY");
                }


                // Here the auto-pay question is asked after every successful test charge, whether
                // or not subscriptions exist.
                if (showAlert.msg_Question("If you are not already setup for Auto Pay, would you like to setup Auto Pay?", "AUTO PAY SETUP") == "Yes")
                {
                    collections.setUpSubscriptionNow(ProdOrTest);
                }
                #endregion

            }

            // Only error text containing "Error" is shown; otherwise the payment panel is sent
            // back.
            if (!string.IsNullOrWhiteSpace(collections._card.errorMessage) && collections._card.errorMessage.Contains("Error")) { showAlert.msg_Info(collections._card.errorMessage, "CARD ERROR REPORTING"); }
            else { panelPaymentScreen.SendToBack(); }
        }

        /// <summary>
        /// Normalises the amount when focus leaves the box; text that fails to parse becomes
        /// "0.00", and "1,234.5" becomes "1,234.50" because thousands separators are accepted by
        /// the default parse.
        /// </summary>
        private void txtANetAmount_Leave(object sender, EventArgs e)
        {
            double.TryParse(txtANetAmount.Text, out double x);
            txtANetAmount.Text = x.ToString("#,##0.00");
        }
        /// <summary>
        /// Same normalisation for the check amount, which the check button text and the check
        /// record both use.
        /// </summary>
        private void txtCheckAmount_Leave(object sender, EventArgs e)
        {
            double.TryParse(txtCheckAmount.Text, out double x);
            txtCheckAmount.Text = x.ToString("#,##0.00");
        }

        /// <summary>
        /// Shows the card panel and hides the check panel when the card option is selected; the
        /// uncheck event of the other button does nothing.
        /// </summary>
        private void radioButtonCardAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCardAccount.Checked)
            {
                panelPaymentScreen.Visible = true; panelPaymentScreenCheck.Visible = false;
            }
        }
        /// <summary>
        /// Shows the check panel in the card panel's place and pre-fills its purpose and MC fields.
        /// </summary>
        private void radioButtonCheckingAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCheckingAccount.Checked)
            {
                panelPaymentScreenCheck.Location = panelPaymentScreen.Location;

                panelPaymentScreenCheck.Visible = true; panelPaymentScreen.Visible = false;
                comboBoxPayFor.Text = "Software Usage";
                maskedTextBoxMC.Text = Helper.carrier.MC;
            }
        }
        /// <summary>
        /// Validates the routing number, builds a checkPmtRevenue from the form, assigns the next
        /// check number (or a subscription ID in auto-pay mode), inserts it when all required
        /// properties are filled, and then in the finally block reports missing data, completes a
        /// payment, or sets up a subscription.
        /// </summary>
        private void btnPayNowCheck_Click(object sender, EventArgs e)
        {
            // Clears the bank and payer fields after a completed payment or subscription; the
            // amount, purpose and MC boxes are left as they are.
            void clearEntries()
            {
                foreach (Control ctrl in new List<Control>()
                    {
                      maskedTextBoxRouting
                    ,maskedTextBoxAccount
                    ,txtWriteChecksBankName
                    ,txtPayeeNameCompany
                    ,txtPayeeNameFirst
                    ,txtPayeeNameLast
                    ,txtPayeeAddress
                    ,txtPayeeCity
                    ,txtPayeeState
                    ,txtPayeeZip
                    })
                { ctrl.Text = ""; }
            }

            // Dapper binds each @name to the checkPmtRevenue property of the same name, including
            // the computed checkKey; the ID is passed as NULL so the database assigns it.
            int Insert(checkPmtRevenue checkk)
            {
                using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
                {
                    string stmt = "INSERT IGNORE INTO tblCheckPmtRevenue (checkPmtRevenueID,payerNameOnAccount,payerFirstName,payerLastName,payerAddress,payerCity,payerState,payerZip,BankName,RTN,BankAccount,CheckNumber,PayingFor,CheckDate,CheckAmount,MC_Number,billingAccountNumber,subscriptionOnly,checkKey,subscriptionID) VALUES(NULL,@payerNameOnAccount,@payerFirstName,@payerLastName,@payerAddress,@payerCity,@payerState,@payerZip,@BankName,@RTN,@BankAccount,@CheckNumber,@PayingFor,@CheckDate,@CheckAmount,@MC_Number,@billingAccountNumber,@subscriptionOnly,@checkKey,@subscriptionID)";
                    return cnn.Execute(stmt, checkk);
                }
            }

            List<string> missingDataFields = new List<string>();
            {//form validations
                // Requires exactly nine digits after trimming, e.g. "12345678" (eight digits)
                // fails. It returns before anything is built or stored, so the finally block below
                // is not reached on this path.
                if (!System.Text.RegularExpressions.Regex.IsMatch(maskedTextBoxRouting.Text.ToUpper().Trim(), "^[0-9]{9}$"))
                {
                    missingDataFields.Add("Invalid RTN Number");
                    showAlert.msg_Info("Please make sure to complete all the requested data on this form\nA valid 9 digit Bank Routing Number is required", "MISSING REQUIRED DATA");
                    return;
                }
            }
            checkPmtRevenue check = new checkPmtRevenue();
            string fccFormat8Check = "";
            try
            {
                check.payerNameOnAccount = txtPayeeNameCompany.Text.ToUpper().Trim();
                check.payerFirstName = txtPayeeNameFirst.Text.ToUpper().Trim();
                check.payerLastName = txtPayeeNameLast.Text.ToUpper().Trim();
                check.payerAddress = txtPayeeAddress.Text.ToUpper().Trim();
                check.payerCity = txtPayeeCity.Text.ToUpper().Trim();
                check.payerState = txtPayeeState.Text.ToUpper().Trim();
                check.payerZip = txtPayeeZip.Text.ToUpper().Trim();
                check.BankName = txtWriteChecksBankName.Text.ToUpper().Trim();
                check.RTN = maskedTextBoxRouting.Text.ToUpper().Trim();
                check.BankAccount = maskedTextBoxAccount.Text.ToUpper().Trim();
                check.CheckNumber = "";
                check.PayingFor = comboBoxPayFor.Text.Trim();
                // Culture-dependent text of the current time; it feeds both CheckDate and
                // checkKey.
                check.CheckDate = DateTime.Now.ToString();
                // A value that does not parse becomes 0 rather than being rejected.
                check.CheckAmount = double.TryParse(txtCheckAmount.Text.ToUpper().Trim(), out double amt) ? amt : 0;
                check.MC_Number = Helper.carrier.MC;
                // The billing account comes from carrier.billingAccountNumber when
                // carrEx.compEmail is blank, otherwise from Item4.billingAccountNumber.
                check.billingAccountNumber = string.IsNullOrWhiteSpace(Helper.carrier.carrEx.compEmail) ? Helper.carrier.billingAccountNumber : Helper.carrier.Item4.billingAccountNumber;
                check.subscriptionOnly = checkBoxAutoPayCheck.Checked;

                // Names of properties that must be non-blank; CheckNumber is dropped from this
                // list in subscription-only mode.
                List<string> crucialprops = "payerNameOnAccount,payerFirstName,payerLastName,payerAddress,payerCity,payerState,payerZip,BankName,RTN,BankAccount,CheckNumber,PayingFor,CheckDate,CheckAmount,MC_Number,billingAccountNumber".Split(',').ToList();
                // A payment takes the highest stored CheckNumber plus one, e.g. "10095300" gives
                // "10095301"; with no rows it starts from the fixed seed plus one, and an
                // unparsable value gives "0". Subscription-only mode skips numbering and sets a
                // timestamp-plus-MC subscription ID instead.
                if (!check.subscriptionOnly)
                {
                    var chkNums = getData.get_dt("SELECT CheckNumber FROM tblCheckPmtRevenue ORDER BY CheckNumber DESC LIMIT 1");
                    fccFormat8Check = (double.TryParse((chkNums != null && chkNums.Rows.Count > 0 ? chkNums.Rows[0]["CheckNumber"].ToString() : "10095214"), out double dblVal) ? dblVal + 1 : 0).ToString();
                    check.CheckNumber = fccFormat8Check;
                }
                else { check.subscriptionID = DateTime.Now.ToString("yyyyMMddHHmmss") + Helper.carrier.MC; crucialprops.Remove("CheckNumber"); }//this bypass check requirments for this string

                // Reset before the property loop so only names of blank properties remain in the
                // list.
                missingDataFields = new List<string>();
                // Each value is read through the reflection indexer and converted to text;
                // CheckAmount 0 prints "0" and so counts as filled.
                foreach (string prop in crucialprops) { if (string.IsNullOrWhiteSpace(check[prop].ToString())) { missingDataFields.Add(prop); } }

                // The record is stored only when no required property is blank; the outcome is
                // decided in the finally block.
                if (missingDataFields.Count < 1)
                {

                    Insert(check);
                }

            }
            catch { }
            finally
            {
                // Set first as the success text, e.g. "Confirmation# 10095301"; the missing-data,
                // subscription and failure branches overwrite it.
                lblPayNowConfirmationNumberCheck.Text = "Confirmation# " + fccFormat8Check + "\nCheck processed.";

                bool isSuccesfullTransaction = false;

                // Branch order matters: missing data wins, then any check number means a completed
                // payment, then subscription-only mode without a number sets up the subscription,
                // and anything else (such as an exception before numbering) is reported as failed.
                if (missingDataFields.Count > 0)
                {
                    showAlert.msg_Info("Please make sure to complete all the requested data on this form" + (missingDataFields.Contains("Invalid RTN Number") ? "\nA valid 9 digit Bank Routing Number is required" : ""), "MISSING REQUIRED DATA");
                    lblPayNowConfirmationNumberCheck.Text = "";
                }
                else if (!string.IsNullOrWhiteSpace(fccFormat8Check))
                {
                    //Check processed

                    lblPayNowConfirmationNumberCheck.BackColor = Color.LightGreen; lblPayNowConfirmationNumberCheck.ForeColor = Color.Black;
                    isSuccesfullTransaction = true;
                    // afterApprovedPayment waits its 4.5 seconds and closes the form before
                    // returning, so the ledger update below runs after that.
                    afterApprovedPayment(isSuccesfullTransaction, "Check", "Prod", check.billingAccountNumber, check);

                    //new account balance system
                    try
                    {
                        // Records the check in the customer-transaction ledger with the check
                        // number as reference; an exception is shown in a message box and the
                        // fields are still cleared.
                        var ct_transaction = CustomerTransactions.PayAccount(DateTime.Today
                      , Convert.ToDouble(check.CheckAmount), Helper.carrier.MC
                      , $"Check Confirmation Number: {fccFormat8Check}"
                      , "Check Payment", check.billingAccountNumber, "", "1002 - Fee Received"
                      , ""
                      );
                        // Same display rule as the card path: a negative balance is shown as
                        // advance payment, and the stored negative amount is negated for "Last
                        // Paid".
                        txtANetAmount.Text = txtCheckAmount.Text = ct_transaction.RunningBalance.ToString("#,##0.00");
                        lblLast_Paid.Text = "Current " + (ct_transaction.RunningBalance < 0 ? "Advance Payment Balance: $ " + (ct_transaction.RunningBalance * -1d).ToString("#,##0.00") : $"Payment Due: {"$ " + ct_transaction.RunningBalance.ToString("#,##0.00")}");
                        lblLast_Paid.Text += "\nLast Paid: " + (ct_transaction.Amount * -1d).ToString("$ #,##0.00") + " on " + ct_transaction.Date.ToString("MM/dd/yyyy"); btnPayNowCheck.Text = "Pay Now";
                    }
                    catch (Exception er) { MessageBox.Show(er.Message ?? "", "Error Paying To Account"); }
                    clearEntries();
                }
                else if (check.subscriptionOnly && string.IsNullOrWhiteSpace(fccFormat8Check))
                {
                    // The subscription is stored with the ID set earlier in the try block, and the
                    // grid is then reloaded with the MC-then-account fallback.
                    addNewCheckSubscription(check);
                    var billing_acc_number_for_other_mcs_under_same_email_address = Helper.carrier.Item4.billingAccountNumber;
                    var subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE MC_Number = @MC_Number AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { MC_Number = Helper.carrier.MC });
                    if (subs.Rows.Count < 1) { subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE AccountNumber = @AccountNumber AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { AccountNumber = billing_acc_number_for_other_mcs_under_same_email_address }); }
                    dgvSubscriptions.DataSource = subs;
                    lblPayNowConfirmationNumberCheck.BackColor = Color.LightGreen; lblPayNowConfirmationNumberCheck.Text = "Subscription setup\n successful!!";
                    clearEntries();
                }
                else
                {
                    // Reached when no check number was produced and the request was not
                    // subscription-only.
                    lblPayNowConfirmationNumberCheck.BackColor = Color.Orange; lblPayNowConfirmationNumberCheck.Text = "Check processing was not successful!!";
                }
                lblPayNowConfirmationNumberCheck.ForeColor = Color.Black;

            }
        }

        /// <summary>
        /// Handles clicks on the "&lt;Cancel&gt;" cell. After a typed CANCEL confirmation it
        /// cancels a card subscription through the gateway or, for a check subscription, only
        /// locally, then marks the row cancelled and reloads the grid.
        /// </summary>
        private void dgvSubscriptions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (index -1) and clicks on any column other than Cancel are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvSubscriptions.Rows[e.RowIndex].IsNewRow && dgvSubscriptions.Columns[e.ColumnIndex].Name == "Cancel")
            {
                string SubscriptionID = dgvSubscriptions["SubscriptionID", e.RowIndex].Value.ToString();
                string env = "Prod";
                // Here test mode only needs the checkbox checked, because the checkbox is
                // unchecked for carriers that cannot see it.
                if (checkBoxTest.Checked) { env = "Test"; }
                if (string.IsNullOrWhiteSpace(SubscriptionID)) { return; }

                // A matching row marks a check subscription for this MC; such subscriptions have
                // no gateway record, so only the database row is updated.
                var isCheckSubscription = getTable("SELECT MC_Number,CardOrCheck FROM tblSubscriptionIDHolder WHERE SubscriptionID = @SubscriptionID AND MC_Number = @MC_Number AND CardOrCheck = 'Check'", new { SubscriptionID = SubscriptionID, MC_Number = Helper.carrier.MC });

                // The user must type the exact word CANCEL; any other response leaves the
                // subscription untouched.
                if (showAlert.confirmActionWithResponseData("CANCEL", "CANCELLING SUBSCRIPTION " + SubscriptionID, "To cancel this subscription (not reversible)", msgPlaceHolderSrc: "Type 'CANCEL' in caps here").answer_ != "Yes") { return; }
                // The gateway is called only for card subscriptions, with the Test or production
                // credentials; for a check subscription the response stays null.
                var response = isCheckSubscription == null || isCheckSubscription.Rows.Count < 1 ? collections.CancelSubscription.Run(env == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetINTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetIN"].ConnectionString, env == "Test" ? System.Configuration.ConfigurationManager.ConnectionStrings["authNetKeyTest"].ConnectionString : System.Configuration.ConfigurationManager.ConnectionStrings["authNetKey"].ConnectionString, SubscriptionID, env) : null;
                // Proceeds when the gateway returns Ok or when the subscription is a check
                // subscription.
                if ((response != null && response.messages.resultCode == AuthorizeNet.Api.Contracts.V1.messageTypeEnum.Ok) || (isCheckSubscription.Rows.Count > 0))
                {
                    // With no gateway response, the reference becomes a yyyyMMddHHmmss timestamp.
                    var refId = DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (response != null) { refId = response.refId; }
                    // Writing SubscriptionError takes the row out of every active-subscription
                    // query in this form, which is how cancellation is kept.
                    runQuery("UPDATE tblSubscriptionIDHolder SET SubscriptionError = @SubscriptionError WHERE SubscriptionID = @SubscriptionID AND MC_Number = @MC_Number", new { SubscriptionError = "Cancelled Ref_ID " + refId + " by " + time.getUserName(), SubscriptionID = SubscriptionID, MC_Number = Helper.carrier.MC });
                    var billing_acc_number_for_other_mcs_under_same_email_address = Helper.carrier.Item4.billingAccountNumber;
                    var subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE MC_Number = @MC_Number AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { MC_Number = Helper.carrier.MC });
                    if (subs.Rows.Count < 1) { subs = getTable("SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE AccountNumber = @AccountNumber AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new { AccountNumber = billing_acc_number_for_other_mcs_under_same_email_address }); }
                    dgvSubscriptions.DataSource = subs;
                    lblCancelledNotice.Visible = true;
                    // Shows the cancelled notice for 3.5 seconds; the DoEvents loop keeps the UI
                    // live until the completion handler has hidden it again.
                    BackgroundWorker bwLastButtons = new BackgroundWorker();
                    bwLastButtons.DoWork += ((s, ee) => System.Threading.Thread.Sleep(3500));
                    bwLastButtons.RunWorkerCompleted += ((s, ee) => { lblCancelledNotice.Visible = false; });
                    bwLastButtons.RunWorkerAsync();
                    while (bwLastButtons.IsBusy) Application.DoEvents();

                }
                else if (response != null && response.messages != null)
                {
                    // Shows the first gateway message code and text when the cancellation is
                    // rejected.
                    if (response.messages.message?.Count() > 0) { showAlert.msg_Info("Error: " + response.messages.message[0].code + "  " + response.messages.message[0].text, "ERROR WHILE CANCELLING SUBSCRIPTION"); }
                }
            }
        }
        /// <summary>
        /// When test mode is checked and a local test-card file exists, fills the nine card fields
        /// from its first nine lines in order; a file with fewer lines makes the array access
        /// throw. Unchecking leaves the fields as they are.
        /// </summary>
        private void checkBoxTest_CheckedChanged(object sender, EventArgs e)
        {
            string filePath = @"C:/TalneVik/Setup/testCard.txt";
            if (File.Exists(filePath) && this.checkBoxTest.Checked)
            {
                string[] data = File.ReadAllLines(filePath);
                this.mtxtANetCardNumber.Text = data[0];
                this.mtxtANetCardExpiryDate.Text = data[1];
                this.mtxtANetCardCVV.Text = data[2];
                this.txtANetFirstName.Text = data[3];
                this.txtANetLastName.Text = data[4];
                this.txtANetAddress.Text = data[5];
                this.txtANetCity.Text = data[6];
                this.txtANetState.Text = data[7];
                this.txtANetZip.Text = data[8];
            }
        }
        /// <summary>
        /// Shows the bound row count, e.g. two subscriptions give "Subscription Info: 2"; a null
        /// source or zero rows show "None". New-row placeholders are not counted once
        /// AllowUserToAddRows is off.
        /// </summary>
        private void dgvSubscriptions_DataSourceChanged(object sender, EventArgs e) { this.lblSubscriptions.Text = "Subscription Info: " + (dgvSubscriptions.DataSource == null ? "None" : dgvSubscriptions.Rows.Count > 0 ? dgvSubscriptions.Rows.Count + "" : "None"); }

        /// <summary>
        /// When a full routing number is entered, looks up the bank name and locks the name box if
        /// one is found.
        /// </summary>
        private void maskedTextBoxRouting_Leave(object sender, EventArgs e)
        {
            string RTN = maskedTextBoxRouting.Text;//9 digit
            // The length check makes the unanchored pattern equivalent to "nine digits only"; any
            // other value leaves the bank name box unchanged.
            if (RTN.Length == 9 && System.Text.RegularExpressions.Regex.IsMatch(RTN, "[0-9]{9}"))
            {
                txtWriteChecksBankName.Text = frmQuickSetup.getBankInfo("", maskedTextBoxRouting.Text);
                // A found name is locked against editing; an empty result leaves the box editable
                // for manual entry.
                if (!string.IsNullOrWhiteSpace(txtWriteChecksBankName.Text)) { txtWriteChecksBankName.Enabled = false; }
                else { txtWriteChecksBankName.Enabled = true; }
            }

        }
    }
}
