/*
 * Lets the user enter the terms of an instalment loan, computes its amortization schedule, shows
 * it in a grid, and can save the loan as a paged PDF schedule plus a row in tblLoans. The
 * constructor replaces the native window frame with docked border panels and a custom title bar.
 * Load caches the driver table, applies colours, fills the payment interval list and binds the
 * existing loans from Calculate_Loans.existing_loans() to the upper grid. Calculate, or a click on
 * a Loan_Number cell, puts a schedule DataTable into dgvLoanCalcView. Save reads that DataSource
 * back, so a schedule must be shown before saving does anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Loans;
using static ELNEBEX.BusinessLogic.Loans.Calculate_Loans;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using ComboBox = System.Windows.Forms.ComboBox;
using Phrase = iTextSharp.text.Phrase;
using Panel = System.Windows.Forms.Panel;
using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using Document = iTextSharp.text.Document;



namespace ELNEBEX.UI
{
    public partial class frmInstalmentLoans : Form
    {
        /// <summary>
        /// Replaced in Load by Helper.master_Drivers. cmbCalculateLoanDriverNumber_Leave searches
        /// its DriverNumber column and reads FullName from the first matching row.
        /// </summary>
        DataTable master_Drivers = new DataTable();

        /// <summary>
        /// Ten frequency labels, filled in the constructor. In Load they replace the designer's
        /// eight interval items, and index 4 ("Every Month") becomes the default text.
        /// </summary>
        List<string> payment_frequency_options = new List<string>();

        /// <summary>
        /// Replaced in Load by the stored loans. Its loan_list is both the data source of the
        /// existing-loans grid and the list searched when a Loan_Number cell is clicked.
        /// </summary>
        Calculate_Loans all_loans = new Calculate_Loans();

        /// <summary>
        /// Filled by CalculateLoan from amortColumns, so it holds the nine column names in order.
        /// </summary>
        string[] amortHeaders;
        /// <summary>
        /// Holds the schedule currently shown after a calculation. When inputs are missing,
        /// btnCalculateAmort_Click binds Clone() of it, which keeps the columns but drops the rows,
        /// so the grid empties without losing its layout.
        /// </summary>
        DataTable amortPmt = new DataTable();
        /// <summary>
        /// Nine names used by CalculateLoan to build its table. The first becomes an int column,
        /// the second a DateTime column and the rest double columns, in this order.
        /// </summary>
        string amortColumns = "Pmt_Number,Due_Date,Monthly_Pmt,Interest_Pmt,Principal_Pmt,Principal_Balance,Total_Interest_Paid,Total_Principal_Paid,Total_Loan_Plus_Interest";

        /// <summary>
        /// Builds the custom window chrome. It sets FixedToolWindow first, adds the border panels
        /// and title bar, and switches to no border only at the end, so only the added panels frame
        /// the form.
        /// </summary>
        public frmInstalmentLoans()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Text = "Installment Loan Computations";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            // Recreated here, so the field initializer's list is discarded and the ten options are
            // always added to an empty list.
            payment_frequency_options = new List<string>();

            payment_frequency_options.Add("Every Day");
            payment_frequency_options.Add("Every Week");
            payment_frequency_options.Add("Every 2 Weeks");
            payment_frequency_options.Add("Twice A Month");
            payment_frequency_options.Add("Every Month");
            payment_frequency_options.Add("Every 2 Months");
            payment_frequency_options.Add("Every 3 Months");
            payment_frequency_options.Add("Every 4 Months");
            payment_frequency_options.Add("Every 6 Months");
            payment_frequency_options.Add("Every 12 Months");

            // Each name is tested by string inside the loop to choose that panel's dock side and
            // thickness. Renaming one here without changing the matching if leaves that panel
            // undocked with default size.
            List<string> borderPanelNames = new List<string>();
            borderPanelNames.Add("panelBottomBorder");
            borderPanelNames.Add("panelLeftBorder");
            borderPanelNames.Add("panelRightBorder");
            borderPanelNames.Add("panelTopBorder");

            foreach (string panelName in borderPanelNames)
            {
                Panel borderPanel = new Panel();
                borderPanel.Name = panelName;
                borderPanel.Visible = true;
                // The default colour for all four panels. The top panel overrides it below with
                // the darker title-bar colour.
                borderPanel.BackColor = appColors.lightLightGrayText;

                // The side and bottom borders are 7 pixels thick. The top panel is 29 pixels so it
                // can hold the version label and the 26-pixel-high buttons.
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
                    borderPanel.Height = 29;
                    borderPanel.Dock = DockStyle.Top;
                    borderPanel.BackColor = appColors.lightNavy2;
                    borderPanel.Location = new Point(0, 0);

                    Label lblVersion = new Label();
                    lblVersion.Name = "labelELNEBEXVersion2";
                    lblVersion.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    lblVersion.Location = new Point(3, 7);
                    lblVersion.AutoSize = true;
                    lblVersion.Size = new Size(263, 17);
                    lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Regular);
                    lblVersion.ForeColor = appColors.lightLightGrayText;

                    // A double-click on the title bar toggles between maximized and normal, the
                    // same way the [_] button does.
                    borderPanel.DoubleClick += new EventHandler(panelMain_DoubleClick);

                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    // Anchored Top|Right so the buttons keep their distance from the right edge
                    // when the form resizes. The fixed X positions given here are only
                    // provisional; they are recomputed below.
                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    buttonClose.Location = new Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new EventHandler(buttonClose_Click);

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
                    buttonMaximize.Location = new Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new EventHandler(buttonMaximize_Click);

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold);
                    buttonMinimize.Location = new Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new EventHandler(buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    borderPanel.Controls.Add(buttonClose);
                    borderPanel.Controls.Add(buttonMaximize);
                    borderPanel.Controls.Add(buttonMinimize);
                    borderPanel.Controls.Add(lblVersion);

                    lblVersion.BringToFront();
                    lblVersion.Visible = true;

                    // The panel must be docked and added to the form before its Width is read
                    // below. Otherwise the buttons would be placed from the panel's default width
                    // rather than the docked one.
                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();

                    // Hands the title panel and the form to moveControl.moveOtherWithMouse, whose
                    // behaviour is defined elsewhere.
                    moveControl.moveOtherWithMouse<Panel>(borderPanel, this);

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();

                    // Places the three 37-pixel buttons flush right with a 3-pixel margin. With a
                    // panel width of 748, minimize lands at 748 − 111 − 3 = 634, maximize at 748 −
                    // 74 − 3 = 671 and close at 748 − 37 − 3 = 708.
                    buttonMinimize.Location = new Point(borderPanel.Width - buttonClose.Width * 3 - 3, 1);
                    buttonMaximize.Location = new Point(borderPanel.Width - buttonClose.Width * 2 - 3, 1);
                    buttonClose.Location = new Point(borderPanel.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    // Side and bottom panels carry no child controls. They are only added and
                    // brought in front of the calculator panel.
                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();
                }
            }

            // Removing the native frame leaves the title-bar buttons and the form's own Exit
            // button as the ways to close, minimize or maximize.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Handler for double-clicks on the title bar panel. It flips WindowState between Maximized
        /// and Normal; a minimized form goes to Maximized.
        /// </summary>
        private void panelMain_DoubleClick(object sender, System.EventArgs e)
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
        private void buttonMinimize_Click(object sender, System.EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, System.EventArgs e)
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


        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs once when the form loads. It caches the driver table, styles both grids and the
        /// inputs, clears the result labels, loads the interval choices and binds the stored loans.
        /// </summary>
        private void frmInstalmentLoans_Load(object sender, EventArgs e)
        {
            master_Drivers = Helper.master_Drivers;

            // Turning off header visual styles lets the custom header back and fore colours below
            // take effect. Without it the system theme draws the headers.
            dgvLoanCalcView.EnableHeadersVisualStyles = false;

            dgvLoanCalcView.AllowUserToAddRows = false;

            dgvLoanCalcView.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvLoanCalcView.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            dgvLoanCalcView.BackgroundColor = appColors.inputs_BackColor;
            dgvLoanCalcView.DefaultCellStyle.BackColor = appColors.inputs_BackColor;

            dgvLoanCalcExistingLoans.RowHeadersVisible = false;
            dgvLoanCalcExistingLoans.EnableHeadersVisualStyles = false;

            dgvLoanCalcExistingLoans.AllowUserToAddRows = false;

            dgvLoanCalcExistingLoans.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvLoanCalcExistingLoans.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            dgvLoanCalcExistingLoans.BackgroundColor = appColors.inputs_BackColor;
            dgvLoanCalcExistingLoans.DefaultCellStyle.BackColor = appColors.inputs_BackColor;

            // Only the calculator panel's direct children are recoloured. Controls nested deeper,
            // or on the border panels, keep their own colours.
            foreach (ComboBox cmb in panelLoansCalculator.Controls.OfType<ComboBox>())
            {
                cmb.BackColor = appColors.inputs_BackColor;
            }
            foreach (TextBox t in panelLoansCalculator.Controls.OfType<TextBox>())
            {
                t.BackColor = appColors.inputs_BackColor;
            }
            foreach (Button b in panelLoansCalculator.Controls.OfType<Button>())
            {
                b.BackColor = appColors.lightNavy2;
                b.ForeColor = appColors.lightLightGrayText;
            }

            this.BackColor = appColors.lightLightGray;
            List<Label> labelsResults = new List<Label>();
            labelsResults.Add(lblLoanCalcResult1);
            labelsResults.Add(lblLoanCalcResult2);
            labelsResults.Add(lblLoanCalcResult3);
            labelsResults.Add(lblLoanCalcResult4);
            // The designer texts "Result1" to "Result4" are blanked, so nothing shows until a
            // schedule is calculated or loaded.
            foreach (Label lbl in labelsResults)
            {
                lbl.Text = "";
            }

            // The designer leaves this combo disabled with eight items. Here it is enabled and its
            // items are replaced by the ten options, so a stored Payment_Frequency must match one
            // of these strings to pass cmbLoanCalcInterval_Leave.
            cmbLoanCalcInterval.Enabled = true;
            cmbLoanCalcInterval.Items.Clear();
            cmbLoanCalcInterval.Items.AddRange(payment_frequency_options.ToArray());

            cmbLoanCalcInterval.Text = payment_frequency_options[4];


            // The returned object replaces the field. Its loan_list is bound directly, so the
            // grid's columns come from the loan_summary members.
            all_loans = Calculate_Loans.existing_loans();
            dgvLoanCalcExistingLoans.DataSource = all_loans.loan_list;

            // Only grid columns whose names appear in this list stay visible. Every other bound
            // column is hidden, and underscores in visible names become spaces in the headers.
            string ColNames = "Loan_Start_Date,Initial_Principal,Payment_Frequency,Interest_Rate,Payment_Term_Years,First_Payment_Date,Last_Payment_Date,First_Payment_Amount,Loan_Number,Load_Purpose";

            List<string> columnsToShow = ColNames.Split(',').ToList();

            // These two columns are right-aligned with currency format C2, so 15000 shows as
            // $15,000.00 under a US culture.
            List<string> money_amts = "Initial_Principal,First_Payment_Amount".Split(',').ToList();

            dgvLoanCalcExistingLoans.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (DataGridViewColumn col in dgvLoanCalcExistingLoans.Columns)
            {
                if (columnsToShow.Contains(col.Name))
                {
                    col.Visible = true;
                    col.HeaderText = col.Name.Replace("_", " ");

                    if (money_amts.Contains(col.Name))
                    {
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.DefaultCellStyle.Format = "C2";
                    }
                    if (col.Name == "Interest_Rate" || col.Name == "Payment_Term_Years")
                    {                        
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        // P2 multiplies by 100, so a stored rate of 0.065 shows as 6.50%. Rates
                        // are therefore kept as fractions, the same form txtLoanCalcInterest_Leave
                        // produces.
                        if (col.Name == "Interest_Rate") { col.DefaultCellStyle.Format = "P2"; }
                    }
                    
                }
                else
                {
                    col.Visible = false;
                }
            }
        }



        /// <summary>
        /// Builds a monthly amortization table into amortPmt and writes totals to result labels 3
        /// and 4. Each period is one month, the payment comes from the annuity formula, and the
        /// final row absorbs any leftover balance.
        /// </summary>
        private void CalculateLoan(string _startDate, string _principal, string _interestRate, string _periodMonths, string _periodYears)
        {
            var loanStartDate = DateTime.Parse(_startDate);

            double interestPayment = 0;
            double principalPayment = 0;

            double principal = 0;

            double loanAmount = 0;
            double totalLoanAmount = 0;
            double interestRate = 0;

            double periodInMonths = 0;

            double interestPaymentsSum = 0;
            double principalPaymentsSum = 0;


            // The display-formatted principal text (for example "$ 1,000.00") is passed through
            // moneyFormat_to_db before parsing. The parsed value is kept both as the fixed
            // loanAmount and as the running balance.
            loanAmount = double.Parse(BusinessLogic.formats.format.moneyFormat_to_db(_principal));
            principal = loanAmount;


            interestRate = double.Parse(BusinessLogic.formats.format.percentFormat_to_db(_interestRate));
            // Parse failures are swallowed, so non-numeric months leave periodInMonths at 0. Int16
            // limits the accepted term to 32767 months.
            try
            {
                periodInMonths = System.Int16.Parse(_periodMonths);
            }
            catch
            {
            }

            try
            {
                // A non-empty years value overrides months: "2" gives 24 periods even if months
                // says 6. A years value that fails to parse keeps the months result.
                if (_periodYears != "")
                {
                    periodInMonths = System.Int16.Parse(_periodYears) * 12;
                }
            }
            catch
            {
            }

            // Annuity payment: r/12 divided by (1 − (1 + r/12)^−n), times the principal. For 1000
            // at 0.12 over 12 months this is 0.01 / (1 − 1.01^−12) = 0.01 / 0.11255, times 1000,
            // which gives 88.85 after rounding.
            double monthlyPayment = interestRate / 12 / (1 - Math.Pow(1 + interestRate / 12, -periodInMonths)) * loanAmount;
            // With a zero rate the annuity formula divides 0 by 0. The payment is instead
            // principal divided by term, so 1200 over 12 months gives 100.
            if (interestRate == 0)
            {
                monthlyPayment = 1 / periodInMonths * loanAmount;
            }

            // Rounding the payment to cents makes each row's principal share slightly off. The
            // difference builds up in the balance and is settled on the last row.
            monthlyPayment = Math.Round(monthlyPayment, 2);

            amortHeaders = amortColumns.Split(',');
            amortPmt = new DataTable();
            foreach (string h in amortHeaders)
            {
                amortPmt.Columns.Add(h, h == amortHeaders[0] ? typeof(int) : (h == amortHeaders[1] ? typeof(DateTime) : typeof(double)));
            }

            for (int ictr = 0; ictr < periodInMonths; ictr++)
            {
                // Interest for the period is the current balance times the monthly rate. The
                // remainder of the fixed payment reduces the balance.
                interestPayment = (principal * interestRate / 12);
                principalPayment = monthlyPayment - interestPayment;

                principal = principal - principalPayment;

                // On the last period the leftover balance, positive or negative, is added to that
                // row's payment and the balance is forced to 0. The final payment can therefore
                // differ from the others by a few cents.
                if (ictr == periodInMonths - 1)
                {
                    if (principal != monthlyPayment)
                    {
                        monthlyPayment = monthlyPayment + principal;
                        principal = 0;
                    }
                }

                // The date advances before the row is added, so the first due date is one month
                // after the start date.
                loanStartDate = loanStartDate.AddMonths(1);

                interestPaymentsSum = interestPaymentsSum + interestPayment;
                principalPaymentsSum = principalPaymentsSum + principalPayment;

                // Total cost so far is the original principal plus the interest accumulated up to
                // this row.
                totalLoanAmount = loanAmount + interestPaymentsSum;

                // The row values follow the column order of amortColumns. The principal column
                // uses monthlyPayment − interestPayment, so on the last row it includes the
                // leftover added above.
                amortPmt.Rows.Add((ictr + 1), loanStartDate, System.Math.Round(monthlyPayment, 2), Math.Round(interestPayment, 2), Math.Round(monthlyPayment - interestPayment, 2), Math.Round(principal, 2), Math.Round(interestPaymentsSum, 2), Math.Round(principalPaymentsSum, 2), Math.Round(totalLoanAmount, 2));
            }

            // Label 3 holds the captions and label 4 the matching amounts, one per line, so the
            // two labels read as aligned pairs.
            lblLoanCalcResult3.Text = "Principal :      \nTotal Interest : \nTotal Payments :";
            lblLoanCalcResult4.Text = format.moneyFormat_to_display(loanAmount.ToString()) + "\n" + format.moneyFormat_to_display(interestPaymentsSum.ToString()) + "\n" + format.moneyFormat_to_display(totalLoanAmount.ToString());
        }

        /// <summary>
        /// Saves the loan after a typed confirmation. It draws the shown schedule into a
        /// letter-size PDF, 24 rows per page, with a header and page footer on each page and a
        /// driver signature block on the last, inserts the loan row into tblLoans, then opens the
        /// PDF.
        /// </summary>
        private void btnCalculateSaveAndEnterLoan_Click(object sender, EventArgs e)
        {
            string driver = cmbCalculateLoanDriverNumber.Text;
            // The label's text is the driver's full name when cmbCalculateLoanDriverNumber_Leave
            // found one, and empty when it did not. The PDF prints it as Driver Name.
            string driverName = lblCalculateLoanDriverNumber.Text;
            string accountNumber = cmbCalculateAccountNumber.Text;
            string accountNumberName = "Instalment Loan Number " + accountNumber;
            string purposeDescription = cmbCalculateLoanPurpose.Text;

            string amount = txtLoanCalcPrincipal.Text;

            string accountChallengePlaceholder = "Type 'YES' to proceed";

            // Nothing happens unless the dialog's answer_ equals "Yes". The confirmation runs
            // before the driver check, so a user can confirm and still get no result when no
            // driver is entered.
            if (showAlert.confirmActionWithResponseData("YES", "INSTALMENT LOAN", "Confirm that you are processing this loan, by typing 'YES' below", accountChallengePlaceholder, "", "").answer_ != "Yes") { return; }

            if (driver == "") { return; }


            // Built from the current input texts. The start date and amounts are converted with
            // the formats helpers before parsing, and the payment dates and amounts sent to the
            // database are read from its *_For_DB members.
            Calculate_Loans.loan_summary ln_sum = new Calculate_Loans.loan_summary
            {
                Loan_Start_Date = format.dateFormat_to_db(dtpLoanCalcDate.Text),
                Initial_Principal = double.Parse(format.moneyFormat_to_db(txtLoanCalcPrincipal.Text)),
                Interest_Rate = double.Parse(format.percentFormat_to_db(txtLoanCalcInterest.Text)),
                Payment_Term_Months = txtLoanCalcMonths.Text,
                Payment_Term_Years = txtLoanCalcYears.Text,
                Payment_Frequency = cmbLoanCalcInterval.Text,
                Additional_Principal_Payment = double.Parse(format.moneyFormat_to_db(txtLoanCalcAdditionalPrincipalPmt.Text)),
                Requested_Periodic_Payment = double.Parse(format.moneyFormat_to_db(txtLoanCalcRequestedPaymentAmt.Text)),
                Loan_Number = cmbCalculateAccountNumber.Text,
                Loan_Purpose = cmbCalculateLoanPurpose.Text,
                Person_ID = cmbCalculateLoanDriverNumber.Text,
                submittedBy = time.getUserName(),
                MC_Number = Helper.carrier.Item1
            };

            // The schedule is taken from the grid rather than recomputed. If Calculate has not run
            // and no stored loan was clicked, the DataSource is null and the save stops here.
            DataTable cmpPmts = (DataTable)dgvLoanCalcView.DataSource;
            if (cmpPmts == null) { return; }

            iTextSharp.text.pdf.PdfPTable header_table = new iTextSharp.text.pdf.PdfPTable(1);
            header_table.TotalWidth = 540f;
            // The title line uses the principal text exactly as typed or formatted in the box, not
            // a reparsed value.
            PdfPCell cell = new PdfPCell(new Phrase("Schedule 1 for " + accountNumberName + " in the amount of " + amount, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
            cell.BackgroundColor = BaseColor.WHITE;
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.BorderWidth = 0f;
            cell.MinimumHeight = 24;
            cell.BorderColor = BaseColor.BLACK;
            header_table.AddCell(cell);

            cell = new PdfPCell(new Phrase("Description of Loan: " + purposeDescription, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
            cell.BackgroundColor = BaseColor.WHITE;
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.BorderWidth = 0f;
            cell.MinimumHeight = 24;
            cell.BorderColor = BaseColor.BLACK;
            header_table.AddCell(cell);


            // Nine equal-width columns. One cell is added per DataTable column, so rows line up
            // only when the schedule has nine columns.
            iTextSharp.text.pdf.PdfPTable table = new PdfPTable(9);
            PdfPCell cellDetail = new PdfPCell();
            table.TotalWidth = 540f;
            float[] widths = new float[] { 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f };
            table.SetWidths(widths);
            table.LockedWidth = true;

            foreach (DataColumn col in cmpPmts.Columns)
            {
                string colName = "";

                // The Monthly_Pmt header shows the chosen frequency instead, for example "Pmt
                // Every Week". Other headers turn underscores into spaces.
                if (col.ColumnName == "Monthly_Pmt") { colName = "Pmt " + ln_sum.Payment_Frequency; } else { colName = col.ColumnName.Replace("_", " "); }

                cellDetail = new PdfPCell(new Phrase(colName, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.WHITE)));
                cellDetail.BackgroundColor = BaseColor.GRAY;
                cellDetail.HorizontalAlignment = col.ColumnName == "Pmt_Number" ? PdfPCell.ALIGN_CENTER : PdfPCell.ALIGN_RIGHT;
                cellDetail.BorderWidth = 1f;
                cellDetail.MinimumHeight = 24;
                cellDetail.BorderColor = BaseColor.WHITE;
                table.AddCell(cellDetail);
            }

            iTextSharp.text.pdf.PdfPTable signDriverTable = new PdfPTable(1);
            signDriverTable.TotalWidth = 540f;

            cell = new PdfPCell(new Phrase("Driver Number: " + driver, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
            cell.BackgroundColor = BaseColor.WHITE;
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.BorderWidth = 0f;
            cell.MinimumHeight = 24;
            cell.BorderColor = BaseColor.BLACK;
            signDriverTable.AddCell(cell);

            cell = new PdfPCell(new Phrase("Driver Name: " + driverName + "  Signature: _____________________________________Date:__/__/_____", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
            cell.BackgroundColor = BaseColor.WHITE;
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.BorderWidth = 0f;
            cell.MinimumHeight = 24;
            cell.BorderColor = BaseColor.BLACK;
            signDriverTable.AddCell(cell);

            // The DateTime.Now tick count at the front gives each save its own file name. The
            // carrier's Item1, the driver and the account number follow it.
            string outpath = Helper.ifta_path + DateTime.Now.Ticks.ToString() + "_" + Helper.carrier.Item1 + "_" + driver + "_" +
                                    accountNumber + "_" + "LoanSchedule" + ".pdf";

            Document doc = new Document(PageSize.LETTER, 10, 10, 10, 10);
            // FileMode.Create truncates any existing file with the same path. The stream is handed
            // to the PdfWriter and released when the writer is closed below.
            PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(outpath, FileMode.Create));


            PdfPTable pmtTable = new PdfPTable(9);
            PdfPCell cellDetailPmt = new PdfPCell();
            pmtTable.TotalWidth = 540f;
            float[] widthsPmt = new float[] { 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f };
            pmtTable.SetWidths(widthsPmt);
            pmtTable.LockedWidth = true;

            doc.Open();

            int pmtRowCtr = 0;
            int pagebreak = 1;
            // Rows per page. The page count rounds up: 60 rows give 60 / 24 = 2 with a remainder,
            // so 3 pages, while 48 rows give exactly 2.
            int pagebreakLines = 24;
            int pages = (cmpPmts.Rows.Count % pagebreakLines == 0) ? cmpPmts.Rows.Count / pagebreakLines : (cmpPmts.Rows.Count / pagebreakLines) + 1;

            foreach (DataRow dr in cmpPmts.AsEnumerable())
            {
                string dueDate = format.dateFormat_to_db(dr["Due_Date"].ToString());

                string pmt_amt = format.moneyFormat_to_db(dr["Monthly_Pmt"].ToString());

                string reqCity = Helper.carrier.Item4.compThisName;
                string reqStateCity = Helper.carrier.Item4.compCity + ", " + Helper.carrier.Item4.compState;

                // On the first row the working table becomes the one that already holds the header
                // row. Later pages get their own header-bearing table at each break.
                if (pmtRowCtr == 0)
                {
                    pmtTable = table;
                }

                // Pmt_Number is printed as is and Due_Date through the date format. Every other
                // column is treated as money.
                foreach (DataColumn col in cmpPmts.Columns)
                {
                    string value = "";
                    if (col.ColumnName != "Pmt_Number" && col.ColumnName != "Due_Date")
                    {
                        value = format.moneyFormat_to_display(dr[col.ColumnName].ToString());

                    }
                    else if (col.ColumnName == "Due_Date")
                    {
                        value = format.dateFormat_to_display(dr[col.ColumnName].ToString());
                    }
                    else
                    {
                        value = dr[col.ColumnName].ToString();
                    }

                    cellDetailPmt = new PdfPCell(new Phrase(value, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                    // pmtRowCtr is not reset per page, so the alternating grey shading continues
                    // across page breaks.
                    cellDetailPmt.BackgroundColor = (pmtRowCtr % 2 == 1) ? BaseColor.LIGHT_GRAY : BaseColor.WHITE;
                    cellDetailPmt.HorizontalAlignment = col.ColumnName == "Pmt_Number" ? PdfPCell.ALIGN_CENTER : PdfPCell.ALIGN_RIGHT;
                    cellDetailPmt.BorderWidth = 1f;
                    cellDetailPmt.MinimumHeight = 19;
                    cellDetailPmt.BorderColor = BaseColor.BLACK;
                    pmtTable.AddCell(cellDetailPmt);
                }

                pmtRowCtr = pmtRowCtr + 1;

                // Each full page is placed by absolute coordinates on the direct content, with the
                // header at y 740 and the table at y 655, measured up from the bottom of the page.
                if ((pmtRowCtr % pagebreakLines) == 0)
                {
                    header_table.WriteSelectedRows(0, -1, 30, 740, writer.DirectContent);
                    pmtTable.WriteSelectedRows(0, -1, 30, 655, writer.DirectContent);
                    // When the last row also fills the page, the footer has no initials prompt and
                    // the signature block is placed at y 100 on that page.
                    if (pmtRowCtr == cmpPmts.Rows.Count)
                    {
                        string initials = "";
                        Phrase phrase = new Phrase("Page " + pagebreak.ToString() + " of " + pages.ToString() + initials, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK));
                        PdfPTable phraseTable = new PdfPTable(1);
                        phraseTable.TotalWidth = 250f;
                        PdfPCell phraseCell = new PdfPCell(phrase);
                        phraseCell.BorderColor = BaseColor.WHITE;
                        phraseTable.AddCell(phraseCell);
                        phraseTable.WriteSelectedRows(0, -1, 450, 30, writer.DirectContent);
                        signDriverTable.WriteSelectedRows(0, -1, 30, 100, writer.DirectContent);
                    }
                    else
                    {
                        // For every page but the last, a fresh nine-column table with the same
                        // header row is built for the next page. The footer asks for initials,
                        // then the page is closed with NewPage.
                        table = new PdfPTable(9);
                        cellDetail = new PdfPCell();
                        table.TotalWidth = 540f;
                        widths = new float[] { 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f, 5f };
                        table.SetWidths(widths);
                        table.LockedWidth = true;

                        foreach (DataColumn col in cmpPmts.Columns)
                        {
                            string colName = "";

                            if (col.ColumnName == "Monthly_Pmt") { colName = "Pmt " + ln_sum.Payment_Frequency; } else { colName = col.ColumnName.Replace("_", " "); }

                            cellDetail = new PdfPCell(new Phrase(colName, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.WHITE)));
                            cellDetail.BackgroundColor = BaseColor.GRAY;
                            cellDetail.HorizontalAlignment = col.ColumnName == "Pmt_Number" ? PdfPCell.ALIGN_CENTER : PdfPCell.ALIGN_RIGHT;
                            cellDetail.BorderWidth = 1f;
                            cellDetail.MinimumHeight = 24;
                            cellDetail.BorderColor = BaseColor.WHITE;
                            table.AddCell(cellDetail);
                        }
                        string initials = "  Initials_______";
                        Phrase phrase = new Phrase("Page " + pagebreak.ToString() + " of " + pages.ToString() + initials, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK));
                        PdfPTable phraseTable = new PdfPTable(1);
                        phraseTable.TotalWidth = 250f;
                        PdfPCell phraseCell = new PdfPCell(phrase);
                        phraseCell.BorderColor = BaseColor.WHITE;
                        phraseTable.AddCell(phraseCell);
                        phraseTable.WriteSelectedRows(0, -1, 450, 30, writer.DirectContent);
                        pmtTable = table;
                        doc.NewPage();
                        pagebreak++;
                    }
                }
                else
                {
                    // A partial last page draws its header, its rows, the signature block and a
                    // footer without the initials prompt.
                    if (pmtRowCtr == cmpPmts.Rows.Count)
                    {
                        header_table.WriteSelectedRows(0, -1, 30, 740, writer.DirectContent);
                        pmtTable.WriteSelectedRows(0, -1, 30, 655, writer.DirectContent);
                        signDriverTable.WriteSelectedRows(0, -1, 30, 100, writer.DirectContent);

                        string initials = "";
                        Phrase phrase = new Phrase("Page " + pagebreak.ToString() + " of " + pages.ToString() + initials, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK));
                        PdfPTable phraseTable = new PdfPTable(1);
                        phraseTable.TotalWidth = 250f;
                        PdfPCell phraseCell = new PdfPCell(phrase);
                        phraseCell.BorderColor = BaseColor.WHITE;
                        phraseTable.AddCell(phraseCell);
                        phraseTable.WriteSelectedRows(0, -1, 450, 30, writer.DirectContent);
                    }
                }
            }

            // The 17 field names and 17 values pair up by position. LoansID is sent as null and
            // named again as the key column argument.
            updateData.insertUpdateSQL("LoansID,Loan_Start_Date,Initial_Principal,Payment_Frequency,Interest_Rate,Payment_Term_Months,Payment_Term_Years,First_Payment_Date,Last_Payment_Date,First_Payment_Amount,Last_Payment_Amount,Additional_Principal_Payment,Loan_Number,Person_ID,MC_Number,Loan_Purpose,submittedBy", "tblLoans", "LoansID", new List<Object>
            {
                null,
                ln_sum.Loan_Start_Date,
                ln_sum.Initial_Principal,
                ln_sum.Payment_Frequency,
                ln_sum.Interest_Rate,
                ln_sum.Payment_Term_Months,
                ln_sum.Payment_Term_Years,
                ln_sum.First_Payment_Date_For_DB,
                ln_sum.Last_Payment_Date_For_DB,
                ln_sum.First_Payment_Amount_For_DB,
                ln_sum.Last_Payment_Amount_For_DB,
                ln_sum.Additional_Principal_Payment,
                ln_sum.Loan_Number,
                ln_sum.Person_ID,
                ln_sum.MC_Number,
                ln_sum.Loan_Purpose,
                ln_sum.submittedBy
            });

            // The insert above runs before the document is closed. The PDF file is only finished
            // once Close has run, and it is opened after that.
            doc.Close();
            writer.Close();
            doc.Dispose();
            writer.Dispose();

            try
            {
                // Any failure while opening the finished file is swallowed. The loan row and the
                // PDF stay in place either way.
                Helper.openItem(outpath);
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Runs when focus leaves the driver combo. It updates the name label that the save prints
        /// as Driver Name.
        /// </summary>
        private void cmbCalculateLoanDriverNumber_Leave(object sender, EventArgs e)
        {
            string driverNumber = cmbCalculateLoanDriverNumber.Text;
            string driverName = "";

            try
            {
                // Quotes are doubled so that a driver number containing an apostrophe does not
                // break the DataTable.Select filter. When there is no match, indexing [0] throws,
                // the exception is caught, and the name label is cleared.
                driverName = master_Drivers.Select("DriverNumber = '" + driverNumber.Replace("'", "''") + "'")[0]["FullName"].ToString();
                lblCalculateLoanDriverNumber.Text = driverName;
            }
            catch { lblCalculateLoanDriverNumber.Text = driverName; }
        }

        /// <summary>
        /// Validates the minimum inputs, gets a schedule from a loan_summary built from the inputs,
        /// binds it to the lower grid, and fills the four result labels and the grid layout.
        /// </summary>
        private void btnCalculateAmort_Click(object sender, EventArgs e)
        {
            string loanCalcPaymentFrequency = cmbLoanCalcInterval.Text;

            dgvLoanCalcView.RowHeadersVisible = false;

            // Principal and rate are required, and at least one of months or years. Otherwise the
            // grid is emptied and nothing is calculated.
            if (string.IsNullOrWhiteSpace(txtLoanCalcPrincipal.Text) || string.IsNullOrWhiteSpace(txtLoanCalcInterest.Text) || (string.IsNullOrWhiteSpace(txtLoanCalcMonths.Text) && string.IsNullOrWhiteSpace(txtLoanCalcYears.Text)))
            {
                try
                {
                    dgvLoanCalcView.DataSource = amortPmt.Clone();
                }
                catch
                {
                }
                return;
            }

            // The schedule comes from the Amortization_Schedule member of a loan_summary
            // initialised from the input texts. Its amortTable and its _headers and _values
            // strings feed the grid and labels 3 and 4.
            Calculate_Loans.calculationResults schedule = new Calculate_Loans.loan_summary
            {
                Loan_Start_Date = dtpLoanCalcDate.Text,
                Initial_Principal = double.Parse(format.moneyFormat_to_db(txtLoanCalcPrincipal.Text)),
                Interest_Rate = double.Parse(format.percentFormat_to_db(txtLoanCalcInterest.Text)),
                Payment_Term_Months = txtLoanCalcMonths.Text,
                Payment_Term_Years = txtLoanCalcYears.Text,
                Payment_Frequency = cmbLoanCalcInterval.Text,
                Additional_Principal_Payment = double.Parse(format.moneyFormat_to_db(txtLoanCalcAdditionalPrincipalPmt.Text)),
                Requested_Periodic_Payment = double.Parse(format.moneyFormat_to_db(txtLoanCalcRequestedPaymentAmt.Text)),
            }.Amortization_Schedule;

            amortPmt = schedule.amortTable;
            lblLoanCalcResult3.Text = schedule._headers;
            lblLoanCalcResult4.Text = schedule._values;

            dgvLoanCalcView.DataSource = amortPmt; 

            foreach (DataGridViewColumn col in dgvLoanCalcView.Columns)
            {
                // Underscores become line breaks in headers, and the header style wraps text, so
                // "Principal_Balance" shows on two lines. Columns after index 1 are formatted as
                // currency, which skips the payment number and due date.
                col.HeaderText = col.Name.Replace("_", "\n");
                if (col.Index > 1)
                {
                    col.DefaultCellStyle.Format = "C2";
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            dgvLoanCalcView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            // All rows but the last are summed up as regular payments using the first row's amount
            // and date. For 12 rows this reads "11 X $88.85 every month from" the first due date;
            // the midnight time suffix is removed from the date text.
            lblLoanCalcResult1.Text = string.Format("{0} X {1} {2} from {3}", amortPmt.Rows.Count - 1, format.moneyFormat_to_display(amortPmt.Rows[0]["Monthly_Pmt"].ToString()), loanCalcPaymentFrequency.ToLower(), amortPmt.Rows[0]["Due_Date"].ToString().Replace(" 12:00:00 AM", ""));
            lblLoanCalcResult2.Text = string.Format("  {0} X {1} final pmt on {2}", 1, format.moneyFormat_to_display(amortPmt.Rows[amortPmt.Rows.Count - 1]["Monthly_Pmt"].ToString()), amortPmt.Rows[amortPmt.Rows.Count - 1]["Due_Date"].ToString().Replace(" 12:00:00 AM", ""));

            // Fill mode is turned on after AllCells sizing, so each column keeps a share in
            // proportion to its natural width. The first column gives up 20 and the last gains 20.
            dgvLoanCalcView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (DataGridViewColumn col in dgvLoanCalcView.Columns)
            {
                if (col.Index == 0)
                {
                    col.FillWeight = col.Width - 20;
                }
                else if (col.Index == (dgvLoanCalcView.Columns.Count - 1))
                {
                    col.FillWeight = col.Width + 20;
                }
                else
                {
                    col.FillWeight = col.Width;
                }
            }

            dgvLoanCalcView.ClearSelection();
            // The grid is resized to show the header and exactly eight data rows, plus 2 pixels
            // for borders.
            dgvLoanCalcView.Height = dgvLoanCalcView.ColumnHeadersHeight + (dgvLoanCalcView.Rows[0].Height * 8) + 2;

            // Set after the header loop above, which would otherwise overwrite it with the wrapped
            // "Monthly\nPmt".
            dgvLoanCalcView.Columns["Monthly_Pmt"].HeaderText = "Pmt " + loanCalcPaymentFrequency;

        }

        private void btnLoanCalcExit_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        /// <summary>
        /// Reformats the amount for display. The save and calculate paths turn it back into a
        /// number with moneyFormat_to_db.
        /// </summary>
        private void txtLoanCalcPrincipal_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLoanCalcPrincipal.Text))
            {
                txtLoanCalcPrincipal.Text = format.moneyFormat_to_display(txtLoanCalcPrincipal.Text);
            }
        }

        private void txtLoanCalcAdditionalPrincipalPmt_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLoanCalcAdditionalPrincipalPmt.Text))
            {
                txtLoanCalcAdditionalPrincipalPmt.Text = format.moneyFormat_to_display(txtLoanCalcAdditionalPrincipalPmt.Text);
            }
        }

        private void txtLoanCalcRequestedPaymentAmt_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLoanCalcRequestedPaymentAmt.Text))
            {
                txtLoanCalcRequestedPaymentAmt.Text = format.moneyFormat_to_display(txtLoanCalcRequestedPaymentAmt.Text);
            }
        }

        /// <summary>
        /// Turns a typed percent into a P2 string. Entering 6.5 parses to 6.5, divided by 100 gives
        /// 0.065, which shows as 6.50%. Leaving again strips the % and gives the same result.
        /// </summary>
        private void txtLoanCalcInterest_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(txtLoanCalcInterest.Text))
                {
                    // Passes when the text contains a word-bounded run of digits or dots. Text
                    // that passes but still fails double.Parse throws, and the catch clears the
                    // box.
                    if (Regex.IsMatch(txtLoanCalcInterest.Text, "\\b[0-9\\.]{1,}\\b"))
                    {
                        txtLoanCalcInterest.Text = string.Format("{0:P2}", double.Parse(txtLoanCalcInterest.Text.Replace("%", "").Trim()) / 100);
                    }
                    else
                    {
                        txtLoanCalcInterest.Text = "";
                    }
                }
            }
            catch
            {
                txtLoanCalcInterest.Text = "";
            }
        }

        private void txtLoanCalcMonths_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLoanCalcMonths.Text))
            {
                // Rejects only text that has no standalone digit run. A value such as "12 x"
                // passes here and is later parsed by Calculate_Loans or by CalculateLoan.
                if (!Regex.IsMatch(txtLoanCalcMonths.Text, "\\b(\\d)+\\b"))
                {
                    txtLoanCalcMonths.Text = "";
                    showAlert.msg_Info("Please enter a valid number", "INVALID ENTRY");
                }
            }
        }

        private void txtLoanCalcYears_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtLoanCalcYears.Text))
            {
                if (!Regex.IsMatch(txtLoanCalcYears.Text, "\\b(\\d)+\\b"))
                {
                    txtLoanCalcYears.Text = "";
                    showAlert.msg_Info("Please enter a valid number", "INVALID ENTRY");
                }
            }
        }

        private void cmbLoanCalcInterval_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(cmbLoanCalcInterval.Text))
            {
                // Typed text must equal one of the list entries exactly. Otherwise the box is
                // cleared and the user is told to pick from the list.
                if (!cmbLoanCalcInterval.Items.Contains(cmbLoanCalcInterval.Text))
                {
                    cmbLoanCalcInterval.Text = "";
                    showAlert.msg_Info("Please enter a payment interval from the dropdown list", "INVALID ENTRY");
                }
            }
        }

        /// <summary>
        /// Shrinks the calculator panel to 698 by 513, turns it grey and brings it in front of the
        /// other controls.
        /// </summary>
        private void btnSettleLoans_Click(object sender, EventArgs e)
        {
            panelLoansCalculator.Size = new Size(698, 513);
            panelLoansCalculator.BackColor = Color.Gray;
            panelLoansCalculator.BringToFront();
        }

        private void cmbLoanCalcInterval_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

       
        /// <summary>
        /// Reacts only to clicks in the Loan_Number column of a real data row. It copies the stored
        /// loan into every input, shows its saved schedule and fills the result labels the same way
        /// Calculate does.
        /// </summary>
        private void dgvLoanCalcExistingLoans_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with an index of −1, and the placeholder new row is skipped, so
            // only real data cells are handled.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (!dgvLoanCalcExistingLoans.Rows[e.RowIndex].IsNewRow)
                {
                    if (dgvLoanCalcExistingLoans.Columns[e.ColumnIndex].Name == "Loan_Number")
                    {
                        string loan_number = dgvLoanCalcExistingLoans[e.ColumnIndex, e.RowIndex].Value.ToString();

                        // If several stored loans share the number, the first in loan_list is
                        // used.
                        List<loan_summary> selected_loan_list = all_loans.loan_list.Where(a => a.Loan_Number == loan_number).ToList();
                        if (selected_loan_list.Count > 0)
                        {
                            loan_summary selected_loan = selected_loan_list[0];

                            cmbCalculateAccountNumber.Text = selected_loan.Loan_Number;
                            cmbCalculateLoanDriverNumber.Text = selected_loan.Person_ID;
                            cmbCalculateLoanPurpose.Text = selected_loan.Loan_Purpose;

                            dtpLoanCalcDate.Value = format.toDateTime(selected_loan.Loan_Start_Date);
                            // These formats match what the Leave handlers produce. They parse back
                            // through moneyFormat_to_db and percentFormat_to_db if the loan is
                            // recalculated or saved again.
                            txtLoanCalcPrincipal.Text = selected_loan.Initial_Principal.ToString("$ #,##0.00");
                            txtLoanCalcInterest.Text = selected_loan.Interest_Rate.ToString("P2");
                            txtLoanCalcMonths.Text = selected_loan.Payment_Term_Months;
                            txtLoanCalcYears.Text = selected_loan.Payment_Term_Years;
                            // The stored frequency text is placed as is. If it is not one of the
                            // ten options, cmbLoanCalcInterval_Leave clears it when focus leaves.
                            cmbLoanCalcInterval.Text = selected_loan.Payment_Frequency;
                            txtLoanCalcAdditionalPrincipalPmt.Text = selected_loan.Additional_Principal_Payment.ToString("$ #,##0.00");
                            txtLoanCalcRequestedPaymentAmt.Text = selected_loan.Requested_Periodic_Payment.ToString("$ #,##0.00");

                            DataTable amortizationTable = selected_loan.Amortization_Schedule.amortTable;
                            string loanCalcPaymentFrequency = selected_loan.Payment_Frequency;

                            lblLoanCalcResult3.Text = selected_loan.Amortization_Schedule._headers;
                            lblLoanCalcResult4.Text = selected_loan.Amortization_Schedule._values;

                            dgvLoanCalcView.DataSource = amortizationTable;

                            dgvLoanCalcView.RowHeadersVisible = false;

                            // The summary and sizing code below index Rows[0], so it is skipped
                            // for a loan whose schedule has no rows. In that case the grid is
                            // bound but keeps its previous layout.
                            if (amortizationTable.Rows.Count > 0)
                            {

                                foreach (DataGridViewColumn col in dgvLoanCalcView.Columns)
                                {
                                    col.HeaderText = col.Name.Replace("_", "\n");                                    
                                    if (col.Index > 1)
                                    {
                                        col.DefaultCellStyle.Format = "C2";
                                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    }
                                }
                                dgvLoanCalcView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                                lblLoanCalcResult1.Text = string.Format("{0} X {1} {2} from {3}", amortizationTable.Rows.Count - 1, format.moneyFormat_to_display(amortizationTable.Rows[0]["Monthly_Pmt"].ToString()), loanCalcPaymentFrequency.ToLower(), amortizationTable.Rows[0]["Due_Date"].ToString().Replace(" 12:00:00 AM", ""));
                                lblLoanCalcResult2.Text = string.Format("  {0} X {1} final pmt on {2}", 1, format.moneyFormat_to_display(amortizationTable.Rows[amortizationTable.Rows.Count - 1]["Monthly_Pmt"].ToString()), amortizationTable.Rows[amortizationTable.Rows.Count - 1]["Due_Date"].ToString().Replace(" 12:00:00 AM", ""));

                                dgvLoanCalcView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                                foreach (DataGridViewColumn col in dgvLoanCalcView.Columns)
                                {
                                    if (col.Index == 0)
                                    {
                                        col.FillWeight = col.Width - 20;
                                    }
                                    else if (col.Index == (dgvLoanCalcView.Columns.Count - 1))
                                    {
                                        col.FillWeight = col.Width + 20;
                                    }
                                    else
                                    {
                                        col.FillWeight = col.Width;
                                    }
                                }

                                dgvLoanCalcView.ClearSelection();
                                dgvLoanCalcView.Height = dgvLoanCalcView.ColumnHeadersHeight + (dgvLoanCalcView.Rows[0].Height * 8) + 2;
                                dgvLoanCalcView.Columns["Monthly_Pmt"].HeaderText = "Pmt " + loanCalcPaymentFrequency;
                            }
                        }
                    }
                }
            }
        }
    }
}
