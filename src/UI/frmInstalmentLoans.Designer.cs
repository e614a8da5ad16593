namespace ELNEBEX.UI
{
    partial class frmInstalmentLoans
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstalmentLoans));
            this.panelLoansCalculator = new System.Windows.Forms.Panel();
            this.dgvLoanCalcExistingLoans = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLoanCalcRequestedPaymentAmt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLoanCalcAdditionalPrincipalPmt = new System.Windows.Forms.TextBox();
            this.lblCalculateLoanDriverNumber = new System.Windows.Forms.Label();
            this.cmbCalculateLoanDriverNumber = new System.Windows.Forms.ComboBox();
            this.label518 = new System.Windows.Forms.Label();
            this.cmbCalculateLoanPurpose = new System.Windows.Forms.ComboBox();
            this.cmbCalculateAccountNumber = new System.Windows.Forms.ComboBox();
            this.btnCalculateSaveAndEnterLoan = new System.Windows.Forms.Button();
            this.label517 = new System.Windows.Forms.Label();
            this.label516 = new System.Windows.Forms.Label();
            this.lblLoanCalcHeader = new System.Windows.Forms.Label();
            this.lblLoanCalcResult4 = new System.Windows.Forms.Label();
            this.lblLoanCalcResult3 = new System.Windows.Forms.Label();
            this.cmbLoanCalcInterval = new System.Windows.Forms.ComboBox();
            this.label286 = new System.Windows.Forms.Label();
            this.btnLoanCalcExit = new System.Windows.Forms.Button();
            this.lblLoanCalcResult2 = new System.Windows.Forms.Label();
            this.lblLoanCalcResult1 = new System.Windows.Forms.Label();
            this.label331 = new System.Windows.Forms.Label();
            this.txtLoanCalcYears = new System.Windows.Forms.TextBox();
            this.btnCalculateAmort = new System.Windows.Forms.Button();
            this.label340 = new System.Windows.Forms.Label();
            this.label341 = new System.Windows.Forms.Label();
            this.label342 = new System.Windows.Forms.Label();
            this.label343 = new System.Windows.Forms.Label();
            this.txtLoanCalcMonths = new System.Windows.Forms.TextBox();
            this.txtLoanCalcInterest = new System.Windows.Forms.TextBox();
            this.txtLoanCalcPrincipal = new System.Windows.Forms.TextBox();
            this.dtpLoanCalcDate = new System.Windows.Forms.DateTimePicker();
            this.dgvLoanCalcView = new System.Windows.Forms.DataGridView();
            this.panelLoansCalculator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoanCalcExistingLoans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoanCalcView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLoansCalculator
            // 
            this.panelLoansCalculator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLoansCalculator.Controls.Add(this.dgvLoanCalcExistingLoans);
            this.panelLoansCalculator.Controls.Add(this.label1);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcRequestedPaymentAmt);
            this.panelLoansCalculator.Controls.Add(this.label2);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcAdditionalPrincipalPmt);
            this.panelLoansCalculator.Controls.Add(this.lblCalculateLoanDriverNumber);
            this.panelLoansCalculator.Controls.Add(this.cmbCalculateLoanDriverNumber);
            this.panelLoansCalculator.Controls.Add(this.label518);
            this.panelLoansCalculator.Controls.Add(this.cmbCalculateLoanPurpose);
            this.panelLoansCalculator.Controls.Add(this.cmbCalculateAccountNumber);
            this.panelLoansCalculator.Controls.Add(this.btnCalculateSaveAndEnterLoan);
            this.panelLoansCalculator.Controls.Add(this.label517);
            this.panelLoansCalculator.Controls.Add(this.label516);
            this.panelLoansCalculator.Controls.Add(this.lblLoanCalcHeader);
            this.panelLoansCalculator.Controls.Add(this.lblLoanCalcResult4);
            this.panelLoansCalculator.Controls.Add(this.lblLoanCalcResult3);
            this.panelLoansCalculator.Controls.Add(this.cmbLoanCalcInterval);
            this.panelLoansCalculator.Controls.Add(this.label286);
            this.panelLoansCalculator.Controls.Add(this.btnLoanCalcExit);
            this.panelLoansCalculator.Controls.Add(this.lblLoanCalcResult2);
            this.panelLoansCalculator.Controls.Add(this.lblLoanCalcResult1);
            this.panelLoansCalculator.Controls.Add(this.label331);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcYears);
            this.panelLoansCalculator.Controls.Add(this.btnCalculateAmort);
            this.panelLoansCalculator.Controls.Add(this.label340);
            this.panelLoansCalculator.Controls.Add(this.label341);
            this.panelLoansCalculator.Controls.Add(this.label342);
            this.panelLoansCalculator.Controls.Add(this.label343);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcMonths);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcInterest);
            this.panelLoansCalculator.Controls.Add(this.txtLoanCalcPrincipal);
            this.panelLoansCalculator.Controls.Add(this.dtpLoanCalcDate);
            this.panelLoansCalculator.Controls.Add(this.dgvLoanCalcView);
            this.panelLoansCalculator.Location = new System.Drawing.Point(24, 28);
            this.panelLoansCalculator.Name = "panelLoansCalculator";
            this.panelLoansCalculator.Size = new System.Drawing.Size(698, 668);
            this.panelLoansCalculator.TabIndex = 447;
            // 
            // dgvLoanCalcExistingLoans
            // 
            this.dgvLoanCalcExistingLoans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoanCalcExistingLoans.Location = new System.Drawing.Point(23, 43);
            this.dgvLoanCalcExistingLoans.Name = "dgvLoanCalcExistingLoans";
            this.dgvLoanCalcExistingLoans.Size = new System.Drawing.Size(667, 116);
            this.dgvLoanCalcExistingLoans.TabIndex = 401;
            this.dgvLoanCalcExistingLoans.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoanCalcExistingLoans_CellContentClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(213, 351);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 15);
            this.label1.TabIndex = 400;
            this.label1.Text = "Requested Payment Amount";
            // 
            // txtLoanCalcRequestedPaymentAmt
            // 
            this.txtLoanCalcRequestedPaymentAmt.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcRequestedPaymentAmt.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcRequestedPaymentAmt.Location = new System.Drawing.Point(376, 347);
            this.txtLoanCalcRequestedPaymentAmt.Name = "txtLoanCalcRequestedPaymentAmt";
            this.txtLoanCalcRequestedPaymentAmt.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcRequestedPaymentAmt.TabIndex = 398;
            this.txtLoanCalcRequestedPaymentAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcRequestedPaymentAmt.Leave += new System.EventHandler(this.txtLoanCalcRequestedPaymentAmt_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(212, 330);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 15);
            this.label2.TabIndex = 399;
            this.label2.Text = "Additional Principal Payment";
            // 
            // txtLoanCalcAdditionalPrincipalPmt
            // 
            this.txtLoanCalcAdditionalPrincipalPmt.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcAdditionalPrincipalPmt.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcAdditionalPrincipalPmt.Location = new System.Drawing.Point(376, 326);
            this.txtLoanCalcAdditionalPrincipalPmt.Name = "txtLoanCalcAdditionalPrincipalPmt";
            this.txtLoanCalcAdditionalPrincipalPmt.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcAdditionalPrincipalPmt.TabIndex = 397;
            this.txtLoanCalcAdditionalPrincipalPmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcAdditionalPrincipalPmt.Leave += new System.EventHandler(this.txtLoanCalcAdditionalPrincipalPmt_Leave);
            // 
            // lblCalculateLoanDriverNumber
            // 
            this.lblCalculateLoanDriverNumber.AutoSize = true;
            this.lblCalculateLoanDriverNumber.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalculateLoanDriverNumber.Location = new System.Drawing.Point(286, 195);
            this.lblCalculateLoanDriverNumber.Name = "lblCalculateLoanDriverNumber";
            this.lblCalculateLoanDriverNumber.Size = new System.Drawing.Size(86, 15);
            this.lblCalculateLoanDriverNumber.TabIndex = 396;
            this.lblCalculateLoanDriverNumber.Text = "Driver Number";
            // 
            // cmbCalculateLoanDriverNumber
            // 
            this.cmbCalculateLoanDriverNumber.BackColor = System.Drawing.Color.DodgerBlue;
            this.cmbCalculateLoanDriverNumber.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCalculateLoanDriverNumber.FormattingEnabled = true;
            this.cmbCalculateLoanDriverNumber.Location = new System.Drawing.Point(125, 191);
            this.cmbCalculateLoanDriverNumber.Name = "cmbCalculateLoanDriverNumber";
            this.cmbCalculateLoanDriverNumber.Size = new System.Drawing.Size(147, 23);
            this.cmbCalculateLoanDriverNumber.TabIndex = 395;
            this.cmbCalculateLoanDriverNumber.Leave += new System.EventHandler(this.cmbCalculateLoanDriverNumber_Leave);
            // 
            // label518
            // 
            this.label518.AutoSize = true;
            this.label518.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label518.Location = new System.Drawing.Point(20, 195);
            this.label518.Name = "label518";
            this.label518.Size = new System.Drawing.Size(86, 15);
            this.label518.TabIndex = 394;
            this.label518.Text = "Driver Number";
            // 
            // cmbCalculateLoanPurpose
            // 
            this.cmbCalculateLoanPurpose.BackColor = System.Drawing.Color.DodgerBlue;
            this.cmbCalculateLoanPurpose.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCalculateLoanPurpose.FormattingEnabled = true;
            this.cmbCalculateLoanPurpose.Location = new System.Drawing.Point(391, 165);
            this.cmbCalculateLoanPurpose.Name = "cmbCalculateLoanPurpose";
            this.cmbCalculateLoanPurpose.Size = new System.Drawing.Size(299, 23);
            this.cmbCalculateLoanPurpose.TabIndex = 393;
            // 
            // cmbCalculateAccountNumber
            // 
            this.cmbCalculateAccountNumber.BackColor = System.Drawing.Color.DodgerBlue;
            this.cmbCalculateAccountNumber.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCalculateAccountNumber.FormattingEnabled = true;
            this.cmbCalculateAccountNumber.Location = new System.Drawing.Point(125, 165);
            this.cmbCalculateAccountNumber.Name = "cmbCalculateAccountNumber";
            this.cmbCalculateAccountNumber.Size = new System.Drawing.Size(147, 23);
            this.cmbCalculateAccountNumber.TabIndex = 392;
            // 
            // btnCalculateSaveAndEnterLoan
            // 
            this.btnCalculateSaveAndEnterLoan.BackColor = System.Drawing.Color.Navy;
            this.btnCalculateSaveAndEnterLoan.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculateSaveAndEnterLoan.ForeColor = System.Drawing.Color.White;
            this.btnCalculateSaveAndEnterLoan.Location = new System.Drawing.Point(136, 628);
            this.btnCalculateSaveAndEnterLoan.Name = "btnCalculateSaveAndEnterLoan";
            this.btnCalculateSaveAndEnterLoan.Size = new System.Drawing.Size(138, 30);
            this.btnCalculateSaveAndEnterLoan.TabIndex = 391;
            this.btnCalculateSaveAndEnterLoan.Text = "Save && Enter Loan";
            this.btnCalculateSaveAndEnterLoan.UseVisualStyleBackColor = false;
            this.btnCalculateSaveAndEnterLoan.Click += new System.EventHandler(this.btnCalculateSaveAndEnterLoan_Click);
            // 
            // label517
            // 
            this.label517.AutoSize = true;
            this.label517.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label517.Location = new System.Drawing.Point(287, 169);
            this.label517.Name = "label517";
            this.label517.Size = new System.Drawing.Size(93, 15);
            this.label517.TabIndex = 390;
            this.label517.Text = "Purpose of Loan";
            // 
            // label516
            // 
            this.label516.AutoSize = true;
            this.label516.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label516.Location = new System.Drawing.Point(20, 169);
            this.label516.Name = "label516";
            this.label516.Size = new System.Drawing.Size(99, 15);
            this.label516.TabIndex = 389;
            this.label516.Text = "Account Number";
            // 
            // lblLoanCalcHeader
            // 
            this.lblLoanCalcHeader.AutoSize = true;
            this.lblLoanCalcHeader.BackColor = System.Drawing.Color.White;
            this.lblLoanCalcHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoanCalcHeader.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblLoanCalcHeader.Location = new System.Drawing.Point(10, 7);
            this.lblLoanCalcHeader.Name = "lblLoanCalcHeader";
            this.lblLoanCalcHeader.Size = new System.Drawing.Size(182, 25);
            this.lblLoanCalcHeader.TabIndex = 388;
            this.lblLoanCalcHeader.Text = "Payment Calculator";
            // 
            // lblLoanCalcResult4
            // 
            this.lblLoanCalcResult4.AutoSize = true;
            this.lblLoanCalcResult4.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoanCalcResult4.Location = new System.Drawing.Point(101, 298);
            this.lblLoanCalcResult4.Name = "lblLoanCalcResult4";
            this.lblLoanCalcResult4.Size = new System.Drawing.Size(45, 15);
            this.lblLoanCalcResult4.TabIndex = 33;
            this.lblLoanCalcResult4.Text = "Result4";
            this.lblLoanCalcResult4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLoanCalcResult3
            // 
            this.lblLoanCalcResult3.AutoSize = true;
            this.lblLoanCalcResult3.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoanCalcResult3.Location = new System.Drawing.Point(16, 298);
            this.lblLoanCalcResult3.Name = "lblLoanCalcResult3";
            this.lblLoanCalcResult3.Size = new System.Drawing.Size(45, 15);
            this.lblLoanCalcResult3.TabIndex = 33;
            this.lblLoanCalcResult3.Text = "Result3";
            this.lblLoanCalcResult3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLoanCalcInterval
            // 
            this.cmbLoanCalcInterval.BackColor = System.Drawing.Color.DodgerBlue;
            this.cmbLoanCalcInterval.Enabled = false;
            this.cmbLoanCalcInterval.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLoanCalcInterval.FormattingEnabled = true;
            this.cmbLoanCalcInterval.Items.AddRange(new object[] {
            "Weekly",
            "Bi-Weekly",
            "Monthly",
            "Bi-Monthly",
            "Quarterly",
            "4-Monthly",
            "Semi-Annually",
            "Annually"});
            this.cmbLoanCalcInterval.Location = new System.Drawing.Point(576, 322);
            this.cmbLoanCalcInterval.Name = "cmbLoanCalcInterval";
            this.cmbLoanCalcInterval.Size = new System.Drawing.Size(114, 23);
            this.cmbLoanCalcInterval.TabIndex = 23;
            this.cmbLoanCalcInterval.Text = "Monthly";
            this.cmbLoanCalcInterval.SelectedIndexChanged += new System.EventHandler(this.cmbLoanCalcInterval_SelectedIndexChanged);
            this.cmbLoanCalcInterval.Leave += new System.EventHandler(this.cmbLoanCalcInterval_Leave);
            // 
            // label286
            // 
            this.label286.AutoSize = true;
            this.label286.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label286.Location = new System.Drawing.Point(480, 326);
            this.label286.Name = "label286";
            this.label286.Size = new System.Drawing.Size(96, 15);
            this.label286.TabIndex = 32;
            this.label286.Text = "Payment Interval";
            // 
            // btnLoanCalcExit
            // 
            this.btnLoanCalcExit.BackColor = System.Drawing.Color.Navy;
            this.btnLoanCalcExit.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoanCalcExit.ForeColor = System.Drawing.Color.White;
            this.btnLoanCalcExit.Location = new System.Drawing.Point(647, 629);
            this.btnLoanCalcExit.Name = "btnLoanCalcExit";
            this.btnLoanCalcExit.Size = new System.Drawing.Size(46, 26);
            this.btnLoanCalcExit.TabIndex = 26;
            this.btnLoanCalcExit.Text = "Exit";
            this.btnLoanCalcExit.UseVisualStyleBackColor = false;
            this.btnLoanCalcExit.Click += new System.EventHandler(this.btnLoanCalcExit_Click);
            // 
            // lblLoanCalcResult2
            // 
            this.lblLoanCalcResult2.AutoSize = true;
            this.lblLoanCalcResult2.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoanCalcResult2.Location = new System.Drawing.Point(16, 267);
            this.lblLoanCalcResult2.Name = "lblLoanCalcResult2";
            this.lblLoanCalcResult2.Size = new System.Drawing.Size(45, 15);
            this.lblLoanCalcResult2.TabIndex = 30;
            this.lblLoanCalcResult2.Text = "Result2";
            // 
            // lblLoanCalcResult1
            // 
            this.lblLoanCalcResult1.AutoSize = true;
            this.lblLoanCalcResult1.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoanCalcResult1.Location = new System.Drawing.Point(16, 251);
            this.lblLoanCalcResult1.Name = "lblLoanCalcResult1";
            this.lblLoanCalcResult1.Size = new System.Drawing.Size(45, 15);
            this.lblLoanCalcResult1.TabIndex = 29;
            this.lblLoanCalcResult1.Text = "Result1";
            // 
            // label331
            // 
            this.label331.AutoSize = true;
            this.label331.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label331.Location = new System.Drawing.Point(480, 305);
            this.label331.Name = "label331";
            this.label331.Size = new System.Drawing.Size(113, 15);
            this.label331.TabIndex = 28;
            this.label331.Text = "Payment Term Years";
            // 
            // txtLoanCalcYears
            // 
            this.txtLoanCalcYears.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcYears.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcYears.Location = new System.Drawing.Point(611, 301);
            this.txtLoanCalcYears.Name = "txtLoanCalcYears";
            this.txtLoanCalcYears.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcYears.TabIndex = 22;
            this.txtLoanCalcYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcYears.Leave += new System.EventHandler(this.txtLoanCalcYears_Leave);
            // 
            // btnCalculateAmort
            // 
            this.btnCalculateAmort.BackColor = System.Drawing.Color.Navy;
            this.btnCalculateAmort.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculateAmort.ForeColor = System.Drawing.Color.White;
            this.btnCalculateAmort.Location = new System.Drawing.Point(536, 629);
            this.btnCalculateAmort.Name = "btnCalculateAmort";
            this.btnCalculateAmort.Size = new System.Drawing.Size(100, 30);
            this.btnCalculateAmort.TabIndex = 24;
            this.btnCalculateAmort.Text = "Calculate";
            this.btnCalculateAmort.UseVisualStyleBackColor = false;
            this.btnCalculateAmort.Click += new System.EventHandler(this.btnCalculateAmort_Click);
            // 
            // label340
            // 
            this.label340.AutoSize = true;
            this.label340.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label340.Location = new System.Drawing.Point(480, 284);
            this.label340.Name = "label340";
            this.label340.Size = new System.Drawing.Size(127, 15);
            this.label340.TabIndex = 25;
            this.label340.Text = "Payment Term Months";
            // 
            // label341
            // 
            this.label341.AutoSize = true;
            this.label341.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label341.Location = new System.Drawing.Point(480, 262);
            this.label341.Name = "label341";
            this.label341.Size = new System.Drawing.Size(72, 15);
            this.label341.TabIndex = 24;
            this.label341.Text = "Interest Rate";
            // 
            // label342
            // 
            this.label342.AutoSize = true;
            this.label342.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label342.Location = new System.Drawing.Point(480, 241);
            this.label342.Name = "label342";
            this.label342.Size = new System.Drawing.Size(112, 15);
            this.label342.TabIndex = 23;
            this.label342.Text = "Principal (Financed)";
            // 
            // label343
            // 
            this.label343.AutoSize = true;
            this.label343.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label343.Location = new System.Drawing.Point(480, 220);
            this.label343.Name = "label343";
            this.label343.Size = new System.Drawing.Size(58, 15);
            this.label343.TabIndex = 22;
            this.label343.Text = "Start Date";
            // 
            // txtLoanCalcMonths
            // 
            this.txtLoanCalcMonths.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcMonths.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcMonths.Location = new System.Drawing.Point(611, 280);
            this.txtLoanCalcMonths.Name = "txtLoanCalcMonths";
            this.txtLoanCalcMonths.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcMonths.TabIndex = 21;
            this.txtLoanCalcMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcMonths.Leave += new System.EventHandler(this.txtLoanCalcMonths_Leave);
            // 
            // txtLoanCalcInterest
            // 
            this.txtLoanCalcInterest.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcInterest.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcInterest.Location = new System.Drawing.Point(611, 258);
            this.txtLoanCalcInterest.Name = "txtLoanCalcInterest";
            this.txtLoanCalcInterest.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcInterest.TabIndex = 20;
            this.txtLoanCalcInterest.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcInterest.Leave += new System.EventHandler(this.txtLoanCalcInterest_Leave);
            // 
            // txtLoanCalcPrincipal
            // 
            this.txtLoanCalcPrincipal.BackColor = System.Drawing.Color.DodgerBlue;
            this.txtLoanCalcPrincipal.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoanCalcPrincipal.Location = new System.Drawing.Point(611, 237);
            this.txtLoanCalcPrincipal.Name = "txtLoanCalcPrincipal";
            this.txtLoanCalcPrincipal.Size = new System.Drawing.Size(79, 23);
            this.txtLoanCalcPrincipal.TabIndex = 19;
            this.txtLoanCalcPrincipal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoanCalcPrincipal.Leave += new System.EventHandler(this.txtLoanCalcPrincipal_Leave);
            // 
            // dtpLoanCalcDate
            // 
            this.dtpLoanCalcDate.Font = new System.Drawing.Font(Helper.font_name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpLoanCalcDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpLoanCalcDate.Location = new System.Drawing.Point(611, 216);
            this.dtpLoanCalcDate.Name = "dtpLoanCalcDate";
            this.dtpLoanCalcDate.Size = new System.Drawing.Size(79, 23);
            this.dtpLoanCalcDate.TabIndex = 18;
            // 
            // dgvLoanCalcView
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLoanCalcView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLoanCalcView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLoanCalcView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLoanCalcView.Location = new System.Drawing.Point(12, 380);
            this.dgvLoanCalcView.Name = "dgvLoanCalcView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLoanCalcView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLoanCalcView.Size = new System.Drawing.Size(679, 247);
            this.dgvLoanCalcView.TabIndex = 11;
            // 
            // frmInstalmentLoans
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 703);
            this.Controls.Add(this.panelLoansCalculator);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInstalmentLoans";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmInstalmentLoans";
            this.Load += new System.EventHandler(this.frmInstalmentLoans_Load);
            this.panelLoansCalculator.ResumeLayout(false);
            this.panelLoansCalculator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoanCalcExistingLoans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoanCalcView)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelLoansCalculator;
        private System.Windows.Forms.Label lblCalculateLoanDriverNumber;
        private System.Windows.Forms.ComboBox cmbCalculateLoanDriverNumber;
        private System.Windows.Forms.Label label518;
        private System.Windows.Forms.ComboBox cmbCalculateLoanPurpose;
        private System.Windows.Forms.ComboBox cmbCalculateAccountNumber;
        private System.Windows.Forms.Button btnCalculateSaveAndEnterLoan;
        private System.Windows.Forms.Label label517;
        private System.Windows.Forms.Label label516;
        private System.Windows.Forms.Label lblLoanCalcHeader;
        private System.Windows.Forms.Label lblLoanCalcResult4;
        private System.Windows.Forms.Label lblLoanCalcResult3;
        private System.Windows.Forms.ComboBox cmbLoanCalcInterval;
        private System.Windows.Forms.Label label286;
        private System.Windows.Forms.Button btnLoanCalcExit;
        private System.Windows.Forms.Label lblLoanCalcResult2;
        private System.Windows.Forms.Label lblLoanCalcResult1;
        private System.Windows.Forms.Label label331;
        private System.Windows.Forms.TextBox txtLoanCalcYears;
        private System.Windows.Forms.Button btnCalculateAmort;
        private System.Windows.Forms.Label label340;
        private System.Windows.Forms.Label label341;
        private System.Windows.Forms.Label label342;
        private System.Windows.Forms.Label label343;
        private System.Windows.Forms.TextBox txtLoanCalcMonths;
        private System.Windows.Forms.TextBox txtLoanCalcInterest;
        private System.Windows.Forms.TextBox txtLoanCalcPrincipal;
        private System.Windows.Forms.DateTimePicker dtpLoanCalcDate;
        private System.Windows.Forms.DataGridView dgvLoanCalcView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLoanCalcRequestedPaymentAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLoanCalcAdditionalPrincipalPmt;
        private System.Windows.Forms.DataGridView dgvLoanCalcExistingLoans;
    }
}
