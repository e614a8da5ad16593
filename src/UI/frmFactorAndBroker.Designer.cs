namespace ELNEBEX.UI
{
    partial class frmFactorAndBroker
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactorAndBroker));
            this.tabControlFactoring = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelLoadsOrInvoicesFoundNotice = new System.Windows.Forms.Label();
            this.dgvFactoringSummary = new System.Windows.Forms.DataGridView();
            this.dgvFactorDates = new System.Windows.Forms.DataGridView();
            this.dgvFactorAndBrokerPmtsFactoredInvoices = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControlFactoringFunctions = new System.Windows.Forms.TabControl();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.lblLastReconciledStatement = new System.Windows.Forms.Label();
            this.btnResendDisplayedInvoicesForFactoring2 = new System.Windows.Forms.Button();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart = new System.Windows.Forms.DateTimePicker();
            this.label300 = new System.Windows.Forms.Label();
            this.label316 = new System.Windows.Forms.Label();
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange = new System.Windows.Forms.Button();
            this.btnSendPmtReminder = new System.Windows.Forms.Button();
            this.btnFactoringAndBrokerPmtsViewAllBalances = new System.Windows.Forms.Button();
            this.lblFactoringAndBrokerPmtsSelectedLoad = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.radioButtonInvoices = new System.Windows.Forms.RadioButton();
            this.labelLoadsOrInvoices = new System.Windows.Forms.Label();
            this.radioButtonLoads = new System.Windows.Forms.RadioButton();
            this.btnFactoringAndBrokerPmtsGetLoad = new System.Windows.Forms.Button();
            this.txtFactoringAndBrokerPmtsLoadNumber = new System.Windows.Forms.TextBox();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.btnAmazonPriorUploads = new System.Windows.Forms.Button();
            this.dgvAmazonPriorUploads = new System.Windows.Forms.DataGridView();
            this.btnFactoringAndBrokerPmtsAmazonNewLoads = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.label344 = new System.Windows.Forms.Label();
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor = new System.Windows.Forms.DateTimePicker();
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor = new System.Windows.Forms.Button();
            this.txtFactoringAndBrokerPmtsReservePercent = new System.Windows.Forms.TextBox();
            this.label379 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker = new System.Windows.Forms.DateTimePicker();
            this.label345 = new System.Windows.Forms.Label();
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dtpFactoringAndBrokerPmtsAmazonPmts = new System.Windows.Forms.DateTimePicker();
            this.label388 = new System.Windows.Forms.Label();
            this.btnFactoringAndBrokerPmtsAmazonPmts = new System.Windows.Forms.Button();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.lblFactorSelectedBrokerName = new System.Windows.Forms.Label();
            this.dgvFactorDocuments = new System.Windows.Forms.DataGridView();
            this.dgvFactorAmounts = new System.Windows.Forms.DataGridView();
            this.dgvFactorStops = new System.Windows.Forms.DataGridView();
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.dgvFactorPeople = new System.Windows.Forms.DataGridView();
            this.btnReverseFactoring = new System.Windows.Forms.Button();
            this.btnResendDisplayedInvoicesForFactoring = new System.Windows.Forms.Button();
            this.tabPage14 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnFactoringAndBrokerViewFilteredLoads = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label32 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnFactoringAndBrokerViewFilteredInvoices = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnFactoringAndBrokerPmtsViewBrokerPmts = new System.Windows.Forms.Button();
            this.cmbFactorBrokerSearch = new System.Windows.Forms.ComboBox();
            this.label562 = new System.Windows.Forms.Label();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.btnFactorSaveAsExcel = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.btnFactoringAndBrokerPmtsSaveInfo = new System.Windows.Forms.Button();
            this.btnFactoringAndBrokerPmtsClearInvoices = new System.Windows.Forms.Button();
            this.btnFactoringAndBrokerPmtsNotes = new System.Windows.Forms.Button();
            this.btnFactoringAndBrokerPmtsExit = new System.Windows.Forms.Button();
            this.btnSendTextMessage = new System.Windows.Forms.Button();
            this.btnCreateNewInvoices = new System.Windows.Forms.Button();
            this.btnFactorNewInvoices = new System.Windows.Forms.Button();
            this.tabControlFactoring.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactoringSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorAndBrokerPmtsFactoredInvoices)).BeginInit();
            this.tabControlFactoringFunctions.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tabPage12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAmazonPriorUploads)).BeginInit();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage13.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabPage15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorAmounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorStops)).BeginInit();
            this.tabPage16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorPeople)).BeginInit();
            this.tabPage14.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlFactoring
            // 
            this.tabControlFactoring.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlFactoring.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlFactoring.Controls.Add(this.tabPage1);
            this.tabControlFactoring.Controls.Add(this.tabPage2);
            this.tabControlFactoring.ItemSize = new System.Drawing.Size(120, 28);
            this.tabControlFactoring.Location = new System.Drawing.Point(7, 5);
            this.tabControlFactoring.Name = "tabControlFactoring";
            this.tabControlFactoring.SelectedIndex = 0;
            this.tabControlFactoring.Size = new System.Drawing.Size(1551, 501);
            this.tabControlFactoring.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlFactoring.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelLoadsOrInvoicesFoundNotice);
            this.tabPage1.Controls.Add(this.dgvFactoringSummary);
            this.tabPage1.Controls.Add(this.dgvFactorDates);
            this.tabPage1.Controls.Add(this.dgvFactorAndBrokerPmtsFactoredInvoices);
            this.tabPage1.Location = new System.Drawing.Point(4, 32);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1543, 465);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelLoadsOrInvoicesFoundNotice
            // 
            this.labelLoadsOrInvoicesFoundNotice.AutoSize = true;
            this.labelLoadsOrInvoicesFoundNotice.BackColor = System.Drawing.Color.Yellow;
            this.labelLoadsOrInvoicesFoundNotice.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F);
            this.labelLoadsOrInvoicesFoundNotice.Location = new System.Drawing.Point(572, 241);
            this.labelLoadsOrInvoicesFoundNotice.Name = "labelLoadsOrInvoicesFoundNotice";
            this.labelLoadsOrInvoicesFoundNotice.Size = new System.Drawing.Size(183, 24);
            this.labelLoadsOrInvoicesFoundNotice.TabIndex = 3;
            this.labelLoadsOrInvoicesFoundNotice.Text = "4 of 4 Invoices found";
            this.labelLoadsOrInvoicesFoundNotice.Visible = false;
            // 
            // dgvFactoringSummary
            // 
            this.dgvFactoringSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactoringSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactoringSummary.Location = new System.Drawing.Point(116, 6);
            this.dgvFactoringSummary.Name = "dgvFactoringSummary";
            this.dgvFactoringSummary.Size = new System.Drawing.Size(1420, 58);
            this.dgvFactoringSummary.TabIndex = 2;
            // 
            // dgvFactorDates
            // 
            this.dgvFactorDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFactorDates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorDates.Location = new System.Drawing.Point(6, 70);
            this.dgvFactorDates.Name = "dgvFactorDates";
            this.dgvFactorDates.Size = new System.Drawing.Size(104, 389);
            this.dgvFactorDates.TabIndex = 1;
            this.dgvFactorDates.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactorDates_CellContentClick);
            // 
            // dgvFactorAndBrokerPmtsFactoredInvoices
            // 
            this.dgvFactorAndBrokerPmtsFactoredInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFactorAndBrokerPmtsFactoredInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorAndBrokerPmtsFactoredInvoices.Location = new System.Drawing.Point(116, 70);
            this.dgvFactorAndBrokerPmtsFactoredInvoices.Name = "dgvFactorAndBrokerPmtsFactoredInvoices";
            this.dgvFactorAndBrokerPmtsFactoredInvoices.Size = new System.Drawing.Size(1420, 389);
            this.dgvFactorAndBrokerPmtsFactoredInvoices.TabIndex = 0;
            this.dgvFactorAndBrokerPmtsFactoredInvoices.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactorAndBrokerPmtsFactoredInvoices_CellContentClick);
            this.dgvFactorAndBrokerPmtsFactoredInvoices.Click += new System.EventHandler(this.dgvFactorAndBrokerPmtsFactoredInvoices_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1543, 465);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabControlFactoringFunctions
            // 
            this.tabControlFactoringFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControlFactoringFunctions.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlFactoringFunctions.Controls.Add(this.tabPage11);
            this.tabControlFactoringFunctions.Controls.Add(this.tabPage12);
            this.tabControlFactoringFunctions.Controls.Add(this.tabPage13);
            this.tabControlFactoringFunctions.Controls.Add(this.tabPage14);
            this.tabControlFactoringFunctions.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F);
            this.tabControlFactoringFunctions.ItemSize = new System.Drawing.Size(300, 33);
            this.tabControlFactoringFunctions.Location = new System.Drawing.Point(12, 511);
            this.tabControlFactoringFunctions.Name = "tabControlFactoringFunctions";
            this.tabControlFactoringFunctions.SelectedIndex = 0;
            this.tabControlFactoringFunctions.Size = new System.Drawing.Size(1154, 176);
            this.tabControlFactoringFunctions.TabIndex = 413;
            this.tabControlFactoringFunctions.Visible = false;
            this.tabControlFactoringFunctions.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFactoringFunctions_Selected);
            // 
            // tabPage11
            // 
            this.tabPage11.BackColor = System.Drawing.Color.LightSlateGray;
            this.tabPage11.Controls.Add(this.lblLastReconciledStatement);
            this.tabPage11.Controls.Add(this.btnResendDisplayedInvoicesForFactoring2);
            this.tabPage11.Controls.Add(this.groupBox15);
            this.tabPage11.Controls.Add(this.btnSendPmtReminder);
            this.tabPage11.Controls.Add(this.btnFactoringAndBrokerPmtsViewAllBalances);
            this.tabPage11.Controls.Add(this.lblFactoringAndBrokerPmtsSelectedLoad);
            this.tabPage11.Controls.Add(this.groupBox14);
            this.tabPage11.Location = new System.Drawing.Point(4, 37);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(1146, 135);
            this.tabPage11.TabIndex = 0;
            this.tabPage11.Text = "    View Loads/Invoices";
            // 
            // lblLastReconciledStatement
            // 
            this.lblLastReconciledStatement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLastReconciledStatement.AutoSize = true;
            this.lblLastReconciledStatement.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastReconciledStatement.Location = new System.Drawing.Point(930, 3);
            this.lblLastReconciledStatement.Name = "lblLastReconciledStatement";
            this.lblLastReconciledStatement.Size = new System.Drawing.Size(153, 60);
            this.lblLastReconciledStatement.TabIndex = 413;
            this.lblLastReconciledStatement.Text = "Last Reconciliation\r\nFactor:  02/15/2022\r\nBroker:  02/10/2022";
            // 
            // btnResendDisplayedInvoicesForFactoring2
            // 
            this.btnResendDisplayedInvoicesForFactoring2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResendDisplayedInvoicesForFactoring2.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnResendDisplayedInvoicesForFactoring2.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnResendDisplayedInvoicesForFactoring2.ForeColor = System.Drawing.Color.White;
            this.btnResendDisplayedInvoicesForFactoring2.Location = new System.Drawing.Point(806, 1);
            this.btnResendDisplayedInvoicesForFactoring2.Name = "btnResendDisplayedInvoicesForFactoring2";
            this.btnResendDisplayedInvoicesForFactoring2.Size = new System.Drawing.Size(115, 134);
            this.btnResendDisplayedInvoicesForFactoring2.TabIndex = 412;
            this.btnResendDisplayedInvoicesForFactoring2.Text = "Resend Displayed Invoices For Factoring";
            this.btnResendDisplayedInvoicesForFactoring2.UseVisualStyleBackColor = false;
            this.btnResendDisplayedInvoicesForFactoring2.Click += new System.EventHandler(this.btnResendDisplayedInvoicesForFactoring_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox15.Controls.Add(this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd);
            this.groupBox15.Controls.Add(this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart);
            this.groupBox15.Controls.Add(this.label300);
            this.groupBox15.Controls.Add(this.label316);
            this.groupBox15.Controls.Add(this.btnFactoringAndBrokerPmtsViewAllBalancesRange);
            this.groupBox15.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.groupBox15.Location = new System.Drawing.Point(10, 13);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(229, 118);
            this.groupBox15.TabIndex = 411;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Balances By Date Range";
            // 
            // dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd
            // 
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Location = new System.Drawing.Point(94, 48);
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Name = "dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd";
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Size = new System.Drawing.Size(122, 24);
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.TabIndex = 1;
            // 
            // dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart
            // 
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Location = new System.Drawing.Point(94, 25);
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Name = "dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart";
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Size = new System.Drawing.Size(122, 24);
            this.dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.TabIndex = 0;
            // 
            // label300
            // 
            this.label300.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label300.AutoSize = true;
            this.label300.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label300.Location = new System.Drawing.Point(44, 28);
            this.label300.Name = "label300";
            this.label300.Size = new System.Drawing.Size(46, 20);
            this.label300.TabIndex = 395;
            this.label300.Text = "From:";
            // 
            // label316
            // 
            this.label316.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label316.AutoSize = true;
            this.label316.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label316.Location = new System.Drawing.Point(44, 51);
            this.label316.Name = "label316";
            this.label316.Size = new System.Drawing.Size(28, 20);
            this.label316.TabIndex = 395;
            this.label316.Text = "To:";
            // 
            // btnFactoringAndBrokerPmtsViewAllBalancesRange
            // 
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Location = new System.Drawing.Point(6, 79);
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Name = "btnFactoringAndBrokerPmtsViewAllBalancesRange";
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Size = new System.Drawing.Size(210, 37);
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.TabIndex = 2;
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Text = "Click To View Balances";
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsViewAllBalancesRange.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsViewAllBalancesRange_Click);
            // 
            // btnSendPmtReminder
            // 
            this.btnSendPmtReminder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendPmtReminder.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSendPmtReminder.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnSendPmtReminder.ForeColor = System.Drawing.Color.White;
            this.btnSendPmtReminder.Location = new System.Drawing.Point(924, 64);
            this.btnSendPmtReminder.Name = "btnSendPmtReminder";
            this.btnSendPmtReminder.Size = new System.Drawing.Size(216, 31);
            this.btnSendPmtReminder.TabIndex = 2;
            this.btnSendPmtReminder.Text = "Send Pmt Reminder";
            this.btnSendPmtReminder.UseVisualStyleBackColor = false;
            this.btnSendPmtReminder.Click += new System.EventHandler(this.btnSendPmtReminder_Click);
            // 
            // btnFactoringAndBrokerPmtsViewAllBalances
            // 
            this.btnFactoringAndBrokerPmtsViewAllBalances.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsViewAllBalances.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsViewAllBalances.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsViewAllBalances.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsViewAllBalances.Location = new System.Drawing.Point(924, 99);
            this.btnFactoringAndBrokerPmtsViewAllBalances.Name = "btnFactoringAndBrokerPmtsViewAllBalances";
            this.btnFactoringAndBrokerPmtsViewAllBalances.Size = new System.Drawing.Size(216, 31);
            this.btnFactoringAndBrokerPmtsViewAllBalances.TabIndex = 2;
            this.btnFactoringAndBrokerPmtsViewAllBalances.Text = "View All Balances";
            this.btnFactoringAndBrokerPmtsViewAllBalances.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsViewAllBalances.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsViewAllBalances_Click);
            // 
            // lblFactoringAndBrokerPmtsSelectedLoad
            // 
            this.lblFactoringAndBrokerPmtsSelectedLoad.AutoSize = true;
            this.lblFactoringAndBrokerPmtsSelectedLoad.Location = new System.Drawing.Point(904, 7);
            this.lblFactoringAndBrokerPmtsSelectedLoad.Name = "lblFactoringAndBrokerPmtsSelectedLoad";
            this.lblFactoringAndBrokerPmtsSelectedLoad.Size = new System.Drawing.Size(211, 24);
            this.lblFactoringAndBrokerPmtsSelectedLoad.TabIndex = 390;
            this.lblFactoringAndBrokerPmtsSelectedLoad.Text = "Selected Load Number";
            this.lblFactoringAndBrokerPmtsSelectedLoad.Visible = false;
            // 
            // groupBox14
            // 
            this.groupBox14.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox14.Controls.Add(this.radioButtonInvoices);
            this.groupBox14.Controls.Add(this.labelLoadsOrInvoices);
            this.groupBox14.Controls.Add(this.radioButtonLoads);
            this.groupBox14.Controls.Add(this.btnFactoringAndBrokerPmtsGetLoad);
            this.groupBox14.Controls.Add(this.txtFactoringAndBrokerPmtsLoadNumber);
            this.groupBox14.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.groupBox14.Location = new System.Drawing.Point(259, 3);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(542, 130);
            this.groupBox14.TabIndex = 410;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Load/Invoice Search";
            // 
            // radioButtonInvoices
            // 
            this.radioButtonInvoices.AutoSize = true;
            this.radioButtonInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.radioButtonInvoices.Location = new System.Drawing.Point(331, 16);
            this.radioButtonInvoices.Name = "radioButtonInvoices";
            this.radioButtonInvoices.Size = new System.Drawing.Size(180, 22);
            this.radioButtonInvoices.TabIndex = 23;
            this.radioButtonInvoices.Text = "Select Invoice Number(s)";
            this.radioButtonInvoices.UseVisualStyleBackColor = true;
            // 
            // labelLoadsOrInvoices
            // 
            this.labelLoadsOrInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLoadsOrInvoices.AutoSize = true;
            this.labelLoadsOrInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelLoadsOrInvoices.Location = new System.Drawing.Point(6, 56);
            this.labelLoadsOrInvoices.Name = "labelLoadsOrInvoices";
            this.labelLoadsOrInvoices.Size = new System.Drawing.Size(132, 40);
            this.labelLoadsOrInvoices.TabIndex = 21;
            this.labelLoadsOrInvoices.Text = "Enter the Load \r\nNumber(s) ==>>>";
            // 
            // radioButtonLoads
            // 
            this.radioButtonLoads.AutoSize = true;
            this.radioButtonLoads.Checked = true;
            this.radioButtonLoads.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.radioButtonLoads.Location = new System.Drawing.Point(148, 17);
            this.radioButtonLoads.Name = "radioButtonLoads";
            this.radioButtonLoads.Size = new System.Drawing.Size(167, 22);
            this.radioButtonLoads.TabIndex = 22;
            this.radioButtonLoads.TabStop = true;
            this.radioButtonLoads.Text = "Select Load Number(s)";
            this.radioButtonLoads.UseVisualStyleBackColor = true;
            this.radioButtonLoads.CheckedChanged += new System.EventHandler(this.radioButtonLoads_CheckedChanged);
            // 
            // btnFactoringAndBrokerPmtsGetLoad
            // 
            this.btnFactoringAndBrokerPmtsGetLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsGetLoad.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsGetLoad.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsGetLoad.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsGetLoad.Location = new System.Drawing.Point(398, 38);
            this.btnFactoringAndBrokerPmtsGetLoad.Name = "btnFactoringAndBrokerPmtsGetLoad";
            this.btnFactoringAndBrokerPmtsGetLoad.Size = new System.Drawing.Size(138, 87);
            this.btnFactoringAndBrokerPmtsGetLoad.TabIndex = 1;
            this.btnFactoringAndBrokerPmtsGetLoad.Text = "Click To Show Selected Loads";
            this.btnFactoringAndBrokerPmtsGetLoad.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsGetLoad.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsGetLoad_Click);
            // 
            // txtFactoringAndBrokerPmtsLoadNumber
            // 
            this.txtFactoringAndBrokerPmtsLoadNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFactoringAndBrokerPmtsLoadNumber.BackColor = System.Drawing.SystemColors.Info;
            this.txtFactoringAndBrokerPmtsLoadNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.txtFactoringAndBrokerPmtsLoadNumber.Location = new System.Drawing.Point(147, 43);
            this.txtFactoringAndBrokerPmtsLoadNumber.Multiline = true;
            this.txtFactoringAndBrokerPmtsLoadNumber.Name = "txtFactoringAndBrokerPmtsLoadNumber";
            this.txtFactoringAndBrokerPmtsLoadNumber.Size = new System.Drawing.Size(245, 81);
            this.txtFactoringAndBrokerPmtsLoadNumber.TabIndex = 0;
            this.txtFactoringAndBrokerPmtsLoadNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFactoringAndBrokerPmtsLoadNumber.TextChanged += new System.EventHandler(this.txtFactoringAndBrokerPmtsLoadNumber_TextChanged);
            // 
            // tabPage12
            // 
            this.tabPage12.BackColor = System.Drawing.Color.LightSlateGray;
            this.tabPage12.Controls.Add(this.btnAmazonPriorUploads);
            this.tabPage12.Controls.Add(this.dgvAmazonPriorUploads);
            this.tabPage12.Controls.Add(this.btnFactoringAndBrokerPmtsAmazonNewLoads);
            this.tabPage12.Controls.Add(this.groupBox12);
            this.tabPage12.Controls.Add(this.groupBox11);
            this.tabPage12.Controls.Add(this.groupBox9);
            this.tabPage12.Location = new System.Drawing.Point(4, 37);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(1146, 135);
            this.tabPage12.TabIndex = 1;
            this.tabPage12.Text = "||";
            // 
            // btnAmazonPriorUploads
            // 
            this.btnAmazonPriorUploads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAmazonPriorUploads.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAmazonPriorUploads.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnAmazonPriorUploads.ForeColor = System.Drawing.Color.White;
            this.btnAmazonPriorUploads.Location = new System.Drawing.Point(987, 80);
            this.btnAmazonPriorUploads.Name = "btnAmazonPriorUploads";
            this.btnAmazonPriorUploads.Size = new System.Drawing.Size(149, 50);
            this.btnAmazonPriorUploads.TabIndex = 410;
            this.btnAmazonPriorUploads.Text = "View/Delete Prior Amazon Uploads";
            this.btnAmazonPriorUploads.UseVisualStyleBackColor = false;
            this.btnAmazonPriorUploads.Visible = false;
            this.btnAmazonPriorUploads.Click += new System.EventHandler(this.btnAmazonPriorUploads_Click);
            // 
            // dgvAmazonPriorUploads
            // 
            this.dgvAmazonPriorUploads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAmazonPriorUploads.Location = new System.Drawing.Point(605, 12);
            this.dgvAmazonPriorUploads.Name = "dgvAmazonPriorUploads";
            this.dgvAmazonPriorUploads.Size = new System.Drawing.Size(376, 120);
            this.dgvAmazonPriorUploads.TabIndex = 409;
            this.dgvAmazonPriorUploads.Visible = false;
            // 
            // btnFactoringAndBrokerPmtsAmazonNewLoads
            // 
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Location = new System.Drawing.Point(988, 19);
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Name = "btnFactoringAndBrokerPmtsAmazonNewLoads";
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Size = new System.Drawing.Size(152, 28);
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.TabIndex = 400;
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Text = "Click To Enter New Loads";
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsAmazonNewLoads.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox12.Controls.Add(this.label344);
            this.groupBox12.Controls.Add(this.dtpFactoringAndBrokerPmtsReceiptDateFactor);
            this.groupBox12.Controls.Add(this.btnFactoringAndBrokerPmtsEnterReceiptFactor);
            this.groupBox12.Controls.Add(this.txtFactoringAndBrokerPmtsReservePercent);
            this.groupBox12.Controls.Add(this.label379);
            this.groupBox12.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox12.Location = new System.Drawing.Point(8, 12);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(204, 118);
            this.groupBox12.TabIndex = 408;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Factoring Payments";
            this.groupBox12.Visible = false;
            // 
            // label344
            // 
            this.label344.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label344.AutoSize = true;
            this.label344.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label344.Location = new System.Drawing.Point(8, 29);
            this.label344.Name = "label344";
            this.label344.Size = new System.Drawing.Size(92, 18);
            this.label344.TabIndex = 395;
            this.label344.Text = "Receipt Date:";
            // 
            // dtpFactoringAndBrokerPmtsReceiptDateFactor
            // 
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Location = new System.Drawing.Point(105, 26);
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Name = "dtpFactoringAndBrokerPmtsReceiptDateFactor";
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.Size = new System.Drawing.Size(91, 23);
            this.dtpFactoringAndBrokerPmtsReceiptDateFactor.TabIndex = 0;
            // 
            // btnFactoringAndBrokerPmtsEnterReceiptFactor
            // 
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Location = new System.Drawing.Point(5, 79);
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Name = "btnFactoringAndBrokerPmtsEnterReceiptFactor";
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Size = new System.Drawing.Size(192, 33);
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.TabIndex = 1;
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.Text = "Enter Receipt Factoring";
            this.btnFactoringAndBrokerPmtsEnterReceiptFactor.UseVisualStyleBackColor = false;
            // 
            // txtFactoringAndBrokerPmtsReservePercent
            // 
            this.txtFactoringAndBrokerPmtsReservePercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFactoringAndBrokerPmtsReservePercent.Font = new System.Drawing.Font("Franklin Gothic Demi", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactoringAndBrokerPmtsReservePercent.Location = new System.Drawing.Point(135, 52);
            this.txtFactoringAndBrokerPmtsReservePercent.Name = "txtFactoringAndBrokerPmtsReservePercent";
            this.txtFactoringAndBrokerPmtsReservePercent.Size = new System.Drawing.Size(61, 22);
            this.txtFactoringAndBrokerPmtsReservePercent.TabIndex = 399;
            // 
            // label379
            // 
            this.label379.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label379.AutoSize = true;
            this.label379.Font = new System.Drawing.Font("Franklin Gothic Demi", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label379.Location = new System.Drawing.Point(67, 56);
            this.label379.Name = "label379";
            this.label379.Size = new System.Drawing.Size(68, 17);
            this.label379.TabIndex = 395;
            this.label379.Text = "% Payout";
            // 
            // groupBox11
            // 
            this.groupBox11.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox11.Controls.Add(this.dtpFactoringAndBrokerPmtsReceiptDateBroker);
            this.groupBox11.Controls.Add(this.label345);
            this.groupBox11.Controls.Add(this.btnFactoringAndBrokerPmtsEnterReceiptBroker);
            this.groupBox11.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox11.Location = new System.Drawing.Point(220, 12);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(151, 118);
            this.groupBox11.TabIndex = 407;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Broker Payments";
            this.groupBox11.Visible = false;
            // 
            // dtpFactoringAndBrokerPmtsReceiptDateBroker
            // 
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Location = new System.Drawing.Point(8, 52);
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Name = "dtpFactoringAndBrokerPmtsReceiptDateBroker";
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.Size = new System.Drawing.Size(135, 23);
            this.dtpFactoringAndBrokerPmtsReceiptDateBroker.TabIndex = 0;
            // 
            // label345
            // 
            this.label345.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label345.AutoSize = true;
            this.label345.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label345.Location = new System.Drawing.Point(6, 29);
            this.label345.Name = "label345";
            this.label345.Size = new System.Drawing.Size(92, 18);
            this.label345.TabIndex = 395;
            this.label345.Text = "Receipt Date:";
            // 
            // btnFactoringAndBrokerPmtsEnterReceiptBroker
            // 
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Location = new System.Drawing.Point(7, 79);
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Name = "btnFactoringAndBrokerPmtsEnterReceiptBroker";
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Size = new System.Drawing.Size(137, 33);
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.TabIndex = 1;
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.Text = "Save Receipt Broker";
            this.btnFactoringAndBrokerPmtsEnterReceiptBroker.UseVisualStyleBackColor = false;
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox9.Controls.Add(this.dtpFactoringAndBrokerPmtsAmazonPmts);
            this.groupBox9.Controls.Add(this.label388);
            this.groupBox9.Controls.Add(this.btnFactoringAndBrokerPmtsAmazonPmts);
            this.groupBox9.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(393, 12);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(206, 118);
            this.groupBox9.TabIndex = 406;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Process AMAZON Loads";
            this.groupBox9.Visible = false;
            // 
            // dtpFactoringAndBrokerPmtsAmazonPmts
            // 
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Location = new System.Drawing.Point(105, 26);
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Name = "dtpFactoringAndBrokerPmtsAmazonPmts";
            this.dtpFactoringAndBrokerPmtsAmazonPmts.Size = new System.Drawing.Size(94, 23);
            this.dtpFactoringAndBrokerPmtsAmazonPmts.TabIndex = 0;
            // 
            // label388
            // 
            this.label388.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label388.AutoSize = true;
            this.label388.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label388.Location = new System.Drawing.Point(7, 29);
            this.label388.Name = "label388";
            this.label388.Size = new System.Drawing.Size(99, 18);
            this.label388.TabIndex = 401;
            this.label388.Text = "Payment Date:";
            // 
            // btnFactoringAndBrokerPmtsAmazonPmts
            // 
            this.btnFactoringAndBrokerPmtsAmazonPmts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsAmazonPmts.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsAmazonPmts.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsAmazonPmts.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsAmazonPmts.Location = new System.Drawing.Point(10, 79);
            this.btnFactoringAndBrokerPmtsAmazonPmts.Name = "btnFactoringAndBrokerPmtsAmazonPmts";
            this.btnFactoringAndBrokerPmtsAmazonPmts.Size = new System.Drawing.Size(189, 33);
            this.btnFactoringAndBrokerPmtsAmazonPmts.TabIndex = 1;
            this.btnFactoringAndBrokerPmtsAmazonPmts.Text = "Click To Enter Payments";
            this.btnFactoringAndBrokerPmtsAmazonPmts.UseVisualStyleBackColor = false;
            // 
            // tabPage13
            // 
            this.tabPage13.BackColor = System.Drawing.Color.LightSlateGray;
            this.tabPage13.Controls.Add(this.tabControl4);
            this.tabPage13.Controls.Add(this.btnResendDisplayedInvoicesForFactoring);
            this.tabPage13.Location = new System.Drawing.Point(4, 37);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage13.Size = new System.Drawing.Size(1146, 135);
            this.tabPage13.TabIndex = 2;
            this.tabPage13.Text = "   Edit/Resend Factored Invoices";
            // 
            // tabControl4
            // 
            this.tabControl4.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl4.Controls.Add(this.tabPage15);
            this.tabControl4.Controls.Add(this.tabPage16);
            this.tabControl4.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F);
            this.tabControl4.Location = new System.Drawing.Point(132, 6);
            this.tabControl4.Multiline = true;
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(995, 131);
            this.tabControl4.TabIndex = 405;
            // 
            // tabPage15
            // 
            this.tabPage15.Controls.Add(this.lblFactorSelectedBrokerName);
            this.tabPage15.Controls.Add(this.dgvFactorDocuments);
            this.tabPage15.Controls.Add(this.dgvFactorAmounts);
            this.tabPage15.Controls.Add(this.dgvFactorStops);
            this.tabPage15.Location = new System.Drawing.Point(4, 29);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage15.Size = new System.Drawing.Size(987, 98);
            this.tabPage15.TabIndex = 0;
            this.tabPage15.Text = "Stops & Amounts";
            this.tabPage15.UseVisualStyleBackColor = true;
            // 
            // lblFactorSelectedBrokerName
            // 
            this.lblFactorSelectedBrokerName.AutoSize = true;
            this.lblFactorSelectedBrokerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFactorSelectedBrokerName.Location = new System.Drawing.Point(518, 71);
            this.lblFactorSelectedBrokerName.Name = "lblFactorSelectedBrokerName";
            this.lblFactorSelectedBrokerName.Size = new System.Drawing.Size(102, 20);
            this.lblFactorSelectedBrokerName.TabIndex = 419;
            this.lblFactorSelectedBrokerName.Text = "Broker Name";
            this.lblFactorSelectedBrokerName.Visible = false;
            // 
            // dgvFactorDocuments
            // 
            this.dgvFactorDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFactorDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorDocuments.Location = new System.Drawing.Point(756, 3);
            this.dgvFactorDocuments.Name = "dgvFactorDocuments";
            this.dgvFactorDocuments.Size = new System.Drawing.Size(225, 92);
            this.dgvFactorDocuments.TabIndex = 1;
            this.dgvFactorDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFactorDocuments_CellContentClick);
            // 
            // dgvFactorAmounts
            // 
            this.dgvFactorAmounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFactorAmounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorAmounts.Location = new System.Drawing.Point(548, 3);
            this.dgvFactorAmounts.Name = "dgvFactorAmounts";
            this.dgvFactorAmounts.Size = new System.Drawing.Size(202, 92);
            this.dgvFactorAmounts.TabIndex = 0;
            // 
            // dgvFactorStops
            // 
            this.dgvFactorStops.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFactorStops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorStops.Location = new System.Drawing.Point(6, 3);
            this.dgvFactorStops.Name = "dgvFactorStops";
            this.dgvFactorStops.Size = new System.Drawing.Size(536, 92);
            this.dgvFactorStops.TabIndex = 0;
            // 
            // tabPage16
            // 
            this.tabPage16.Controls.Add(this.dgvFactorPeople);
            this.tabPage16.Controls.Add(this.btnReverseFactoring);
            this.tabPage16.Location = new System.Drawing.Point(4, 29);
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage16.Size = new System.Drawing.Size(987, 98);
            this.tabPage16.TabIndex = 1;
            this.tabPage16.Text = "Documents, Drivers, Owners, Dispatchers";
            this.tabPage16.UseVisualStyleBackColor = true;
            // 
            // dgvFactorPeople
            // 
            this.dgvFactorPeople.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvFactorPeople.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFactorPeople.Location = new System.Drawing.Point(6, 3);
            this.dgvFactorPeople.Name = "dgvFactorPeople";
            this.dgvFactorPeople.Size = new System.Drawing.Size(703, 92);
            this.dgvFactorPeople.TabIndex = 2;
            // 
            // btnReverseFactoring
            // 
            this.btnReverseFactoring.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnReverseFactoring.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnReverseFactoring.ForeColor = System.Drawing.Color.White;
            this.btnReverseFactoring.Location = new System.Drawing.Point(789, 64);
            this.btnReverseFactoring.Name = "btnReverseFactoring";
            this.btnReverseFactoring.Size = new System.Drawing.Size(192, 33);
            this.btnReverseFactoring.TabIndex = 400;
            this.btnReverseFactoring.Text = "Reverse Factoring";
            this.btnReverseFactoring.UseVisualStyleBackColor = false;
            // 
            // btnResendDisplayedInvoicesForFactoring
            // 
            this.btnResendDisplayedInvoicesForFactoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResendDisplayedInvoicesForFactoring.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnResendDisplayedInvoicesForFactoring.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnResendDisplayedInvoicesForFactoring.ForeColor = System.Drawing.Color.White;
            this.btnResendDisplayedInvoicesForFactoring.Location = new System.Drawing.Point(11, -1);
            this.btnResendDisplayedInvoicesForFactoring.Name = "btnResendDisplayedInvoicesForFactoring";
            this.btnResendDisplayedInvoicesForFactoring.Size = new System.Drawing.Size(115, 134);
            this.btnResendDisplayedInvoicesForFactoring.TabIndex = 404;
            this.btnResendDisplayedInvoicesForFactoring.Text = "Resend Displayed Invoices For Factoring";
            this.btnResendDisplayedInvoicesForFactoring.UseVisualStyleBackColor = false;
            this.btnResendDisplayedInvoicesForFactoring.Click += new System.EventHandler(this.btnResendDisplayedInvoicesForFactoring_Click);
            // 
            // tabPage14
            // 
            this.tabPage14.BackColor = System.Drawing.Color.LightSlateGray;
            this.tabPage14.Controls.Add(this.groupBox8);
            this.tabPage14.Controls.Add(this.groupBox7);
            this.tabPage14.Controls.Add(this.groupBox4);
            this.tabPage14.Controls.Add(this.textBox23);
            this.tabPage14.Controls.Add(this.textBox21);
            this.tabPage14.Controls.Add(this.textBox22);
            this.tabPage14.Controls.Add(this.textBox20);
            this.tabPage14.Location = new System.Drawing.Point(4, 37);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage14.Size = new System.Drawing.Size(1146, 135);
            this.tabPage14.TabIndex = 3;
            this.tabPage14.Text = "   View/Search Brokers Balances";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox8.Controls.Add(this.comboBox1);
            this.groupBox8.Controls.Add(this.btnFactoringAndBrokerViewFilteredLoads);
            this.groupBox8.Controls.Add(this.label35);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Controls.Add(this.dateTimePicker2);
            this.groupBox8.Controls.Add(this.label32);
            this.groupBox8.Controls.Add(this.dateTimePicker1);
            this.groupBox8.Location = new System.Drawing.Point(623, 8);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(498, 121);
            this.groupBox8.TabIndex = 402;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "View Balances Per Your selection";
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Broker - Outstanding",
            "Factor - Outstanding",
            "Factor - Outstanding By Factor Date",
            "Broker - OverPay",
            "Factor - OverPay",
            "Broker - ShortPay",
            "Factor - ShortPay",
            "Broker - Paid In Full",
            "Factor - Paid In Full"});
            this.comboBox1.Location = new System.Drawing.Point(4, 82);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(301, 32);
            this.comboBox1.TabIndex = 400;
            this.comboBox1.Text = "Factor - Outstanding";
            // 
            // btnFactoringAndBrokerViewFilteredLoads
            // 
            this.btnFactoringAndBrokerViewFilteredLoads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerViewFilteredLoads.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerViewFilteredLoads.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerViewFilteredLoads.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerViewFilteredLoads.Location = new System.Drawing.Point(303, 83);
            this.btnFactoringAndBrokerViewFilteredLoads.Name = "btnFactoringAndBrokerViewFilteredLoads";
            this.btnFactoringAndBrokerViewFilteredLoads.Size = new System.Drawing.Size(189, 32);
            this.btnFactoringAndBrokerViewFilteredLoads.TabIndex = 2;
            this.btnFactoringAndBrokerViewFilteredLoads.Text = "View Filtered Loads";
            this.btnFactoringAndBrokerViewFilteredLoads.UseVisualStyleBackColor = false;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(167, 29);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(61, 18);
            this.label35.TabIndex = 397;
            this.label35.Text = "Between";
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(347, 29);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(32, 18);
            this.label36.TabIndex = 397;
            this.label36.Text = "and";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(383, 26);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(103, 23);
            this.dateTimePicker2.TabIndex = 399;
            // 
            // label32
            // 
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(25, 29);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(146, 18);
            this.label32.TabIndex = 397;
            this.label32.Text = "Search by Date Range";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(240, 26);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(104, 23);
            this.dateTimePicker1.TabIndex = 399;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox7.Controls.Add(this.btnFactoringAndBrokerViewFilteredInvoices);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.label34);
            this.groupBox7.Controls.Add(this.textBox7);
            this.groupBox7.Controls.Add(this.textBox19);
            this.groupBox7.Location = new System.Drawing.Point(404, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(210, 121);
            this.groupBox7.TabIndex = 401;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "By Invoice Age";
            // 
            // btnFactoringAndBrokerViewFilteredInvoices
            // 
            this.btnFactoringAndBrokerViewFilteredInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerViewFilteredInvoices.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerViewFilteredInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerViewFilteredInvoices.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerViewFilteredInvoices.Location = new System.Drawing.Point(2, 84);
            this.btnFactoringAndBrokerViewFilteredInvoices.Name = "btnFactoringAndBrokerViewFilteredInvoices";
            this.btnFactoringAndBrokerViewFilteredInvoices.Size = new System.Drawing.Size(204, 32);
            this.btnFactoringAndBrokerViewFilteredInvoices.TabIndex = 2;
            this.btnFactoringAndBrokerViewFilteredInvoices.Text = "View Filtered Invoices";
            this.btnFactoringAndBrokerViewFilteredInvoices.UseVisualStyleBackColor = false;
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(4, 29);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(183, 18);
            this.label31.TabIndex = 397;
            this.label31.Text = "Search by Invoice Age(Days)";
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(5, 57);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(61, 18);
            this.label33.TabIndex = 397;
            this.label33.Text = "Between";
            // 
            // label34
            // 
            this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(122, 57);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(32, 18);
            this.label34.TabIndex = 397;
            this.label34.Text = "and";
            // 
            // textBox7
            // 
            this.textBox7.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox7.Location = new System.Drawing.Point(73, 55);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(46, 23);
            this.textBox7.TabIndex = 398;
            // 
            // textBox19
            // 
            this.textBox19.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox19.Location = new System.Drawing.Point(158, 55);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(46, 23);
            this.textBox19.TabIndex = 398;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox4.Controls.Add(this.btnFactoringAndBrokerPmtsViewBrokerPmts);
            this.groupBox4.Controls.Add(this.cmbFactorBrokerSearch);
            this.groupBox4.Controls.Add(this.label562);
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(390, 121);
            this.groupBox4.TabIndex = 400;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Search By Broker";
            // 
            // btnFactoringAndBrokerPmtsViewBrokerPmts
            // 
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Location = new System.Drawing.Point(148, 82);
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Name = "btnFactoringAndBrokerPmtsViewBrokerPmts";
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Size = new System.Drawing.Size(236, 32);
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.TabIndex = 2;
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.Text = "View Broker Pmts";
            this.btnFactoringAndBrokerPmtsViewBrokerPmts.UseVisualStyleBackColor = false;
            // 
            // cmbFactorBrokerSearch
            // 
            this.cmbFactorBrokerSearch.FormattingEnabled = true;
            this.cmbFactorBrokerSearch.Location = new System.Drawing.Point(70, 35);
            this.cmbFactorBrokerSearch.Name = "cmbFactorBrokerSearch";
            this.cmbFactorBrokerSearch.Size = new System.Drawing.Size(313, 32);
            this.cmbFactorBrokerSearch.TabIndex = 396;
            // 
            // label562
            // 
            this.label562.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label562.AutoSize = true;
            this.label562.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label562.Location = new System.Drawing.Point(12, 32);
            this.label562.Name = "label562";
            this.label562.Size = new System.Drawing.Size(51, 36);
            this.label562.TabIndex = 397;
            this.label562.Text = "Broker\r\nSearch";
            // 
            // textBox23
            // 
            this.textBox23.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox23.Location = new System.Drawing.Point(1078, 42);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(43, 23);
            this.textBox23.TabIndex = 398;
            // 
            // textBox21
            // 
            this.textBox21.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox21.Location = new System.Drawing.Point(1078, 12);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(43, 23);
            this.textBox21.TabIndex = 398;
            // 
            // textBox22
            // 
            this.textBox22.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox22.Location = new System.Drawing.Point(1030, 42);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(43, 23);
            this.textBox22.TabIndex = 398;
            // 
            // textBox20
            // 
            this.textBox20.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.textBox20.Location = new System.Drawing.Point(1030, 12);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(43, 23);
            this.textBox20.TabIndex = 398;
            // 
            // btnFactorSaveAsExcel
            // 
            this.btnFactorSaveAsExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFactorSaveAsExcel.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactorSaveAsExcel.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactorSaveAsExcel.ForeColor = System.Drawing.Color.White;
            this.btnFactorSaveAsExcel.Location = new System.Drawing.Point(1473, 561);
            this.btnFactorSaveAsExcel.Name = "btnFactorSaveAsExcel";
            this.btnFactorSaveAsExcel.Size = new System.Drawing.Size(81, 93);
            this.btnFactorSaveAsExcel.TabIndex = 422;
            this.btnFactorSaveAsExcel.Text = "Save As Excel";
            this.btnFactorSaveAsExcel.UseVisualStyleBackColor = false;
            this.btnFactorSaveAsExcel.Click += new System.EventHandler(this.btnFactorSaveAsExcel_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox13.BackColor = System.Drawing.Color.Orange;
            this.groupBox13.Controls.Add(this.btnFactoringAndBrokerPmtsSaveInfo);
            this.groupBox13.Controls.Add(this.btnFactoringAndBrokerPmtsClearInvoices);
            this.groupBox13.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(1262, 565);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(209, 118);
            this.groupBox13.TabIndex = 421;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Save/View Changes";
            // 
            // btnFactoringAndBrokerPmtsSaveInfo
            // 
            this.btnFactoringAndBrokerPmtsSaveInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsSaveInfo.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsSaveInfo.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsSaveInfo.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsSaveInfo.Location = new System.Drawing.Point(4, 29);
            this.btnFactoringAndBrokerPmtsSaveInfo.Name = "btnFactoringAndBrokerPmtsSaveInfo";
            this.btnFactoringAndBrokerPmtsSaveInfo.Size = new System.Drawing.Size(199, 31);
            this.btnFactoringAndBrokerPmtsSaveInfo.TabIndex = 1;
            this.btnFactoringAndBrokerPmtsSaveInfo.Text = "Save Changes";
            this.btnFactoringAndBrokerPmtsSaveInfo.UseVisualStyleBackColor = false;
            // 
            // btnFactoringAndBrokerPmtsClearInvoices
            // 
            this.btnFactoringAndBrokerPmtsClearInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsClearInvoices.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsClearInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsClearInvoices.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsClearInvoices.Location = new System.Drawing.Point(4, 76);
            this.btnFactoringAndBrokerPmtsClearInvoices.Name = "btnFactoringAndBrokerPmtsClearInvoices";
            this.btnFactoringAndBrokerPmtsClearInvoices.Size = new System.Drawing.Size(199, 31);
            this.btnFactoringAndBrokerPmtsClearInvoices.TabIndex = 3;
            this.btnFactoringAndBrokerPmtsClearInvoices.Text = "Clear Invoices";
            this.btnFactoringAndBrokerPmtsClearInvoices.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsClearInvoices.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsClearInvoices_Click);
            // 
            // btnFactoringAndBrokerPmtsNotes
            // 
            this.btnFactoringAndBrokerPmtsNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactoringAndBrokerPmtsNotes.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsNotes.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsNotes.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsNotes.Location = new System.Drawing.Point(1176, 567);
            this.btnFactoringAndBrokerPmtsNotes.Name = "btnFactoringAndBrokerPmtsNotes";
            this.btnFactoringAndBrokerPmtsNotes.Size = new System.Drawing.Size(80, 118);
            this.btnFactoringAndBrokerPmtsNotes.TabIndex = 419;
            this.btnFactoringAndBrokerPmtsNotes.Text = "New Note";
            this.btnFactoringAndBrokerPmtsNotes.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsNotes.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsNotes_Click);
            // 
            // btnFactoringAndBrokerPmtsExit
            // 
            this.btnFactoringAndBrokerPmtsExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFactoringAndBrokerPmtsExit.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactoringAndBrokerPmtsExit.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactoringAndBrokerPmtsExit.ForeColor = System.Drawing.Color.White;
            this.btnFactoringAndBrokerPmtsExit.Location = new System.Drawing.Point(1473, 652);
            this.btnFactoringAndBrokerPmtsExit.Name = "btnFactoringAndBrokerPmtsExit";
            this.btnFactoringAndBrokerPmtsExit.Size = new System.Drawing.Size(81, 31);
            this.btnFactoringAndBrokerPmtsExit.TabIndex = 420;
            this.btnFactoringAndBrokerPmtsExit.Text = "Exit";
            this.btnFactoringAndBrokerPmtsExit.UseVisualStyleBackColor = false;
            this.btnFactoringAndBrokerPmtsExit.Click += new System.EventHandler(this.btnFactoringAndBrokerPmtsExit_Click);
            // 
            // btnSendTextMessage
            // 
            this.btnSendTextMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendTextMessage.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnSendTextMessage.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnSendTextMessage.ForeColor = System.Drawing.Color.White;
            this.btnSendTextMessage.Location = new System.Drawing.Point(1177, 506);
            this.btnSendTextMessage.Name = "btnSendTextMessage";
            this.btnSendTextMessage.Size = new System.Drawing.Size(290, 33);
            this.btnSendTextMessage.TabIndex = 400;
            this.btnSendTextMessage.Text = "Send Text Message";
            this.btnSendTextMessage.UseVisualStyleBackColor = false;
            this.btnSendTextMessage.Click += new System.EventHandler(this.btnSendTextMessage_Click);
            // 
            // btnCreateNewInvoices
            // 
            this.btnCreateNewInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateNewInvoices.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnCreateNewInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnCreateNewInvoices.ForeColor = System.Drawing.Color.White;
            this.btnCreateNewInvoices.Location = new System.Drawing.Point(1168, 531);
            this.btnCreateNewInvoices.Name = "btnCreateNewInvoices";
            this.btnCreateNewInvoices.Size = new System.Drawing.Size(215, 33);
            this.btnCreateNewInvoices.TabIndex = 423;
            this.btnCreateNewInvoices.Text = "Create New Invoices";
            this.btnCreateNewInvoices.UseVisualStyleBackColor = false;
            this.btnCreateNewInvoices.Visible = false;
            this.btnCreateNewInvoices.Click += new System.EventHandler(this.btnCreateNewInvoices_Click);
            // 
            // btnFactorNewInvoices
            // 
            this.btnFactorNewInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactorNewInvoices.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnFactorNewInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F, System.Drawing.FontStyle.Bold);
            this.btnFactorNewInvoices.ForeColor = System.Drawing.Color.White;
            this.btnFactorNewInvoices.Location = new System.Drawing.Point(1343, 526);
            this.btnFactorNewInvoices.Name = "btnFactorNewInvoices";
            this.btnFactorNewInvoices.Size = new System.Drawing.Size(215, 33);
            this.btnFactorNewInvoices.TabIndex = 424;
            this.btnFactorNewInvoices.Text = "Factor New Invoices";
            this.btnFactorNewInvoices.UseVisualStyleBackColor = false;
            this.btnFactorNewInvoices.Visible = false;
            this.btnFactorNewInvoices.Click += new System.EventHandler(this.btnFactorNewInvoices_Click);
            // 
            // frmFactorAndBroker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1559, 690);
            this.Controls.Add(this.btnFactorNewInvoices);
            this.Controls.Add(this.btnFactorSaveAsExcel);
            this.Controls.Add(this.btnCreateNewInvoices);
            this.Controls.Add(this.btnSendTextMessage);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.btnFactoringAndBrokerPmtsNotes);
            this.Controls.Add(this.btnFactoringAndBrokerPmtsExit);
            this.Controls.Add(this.tabControlFactoringFunctions);
            this.Controls.Add(this.tabControlFactoring);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFactorAndBroker";
            this.Text = "frmFactorAndBroker";
            this.Load += new System.EventHandler(this.frmFactorAndBroker_Load);
            this.tabControlFactoring.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactoringSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorAndBrokerPmtsFactoredInvoices)).EndInit();
            this.tabControlFactoringFunctions.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.tabPage11.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.tabPage12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAmazonPriorUploads)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage13.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.tabPage15.ResumeLayout(false);
            this.tabPage15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorAmounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorStops)).EndInit();
            this.tabPage16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFactorPeople)).EndInit();
            this.tabPage14.ResumeLayout(false);
            this.tabPage14.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlFactoring;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dgvFactorAndBrokerPmtsFactoredInvoices;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvFactorDates;
        private System.Windows.Forms.DataGridView dgvFactoringSummary;
        private System.Windows.Forms.TabControl tabControlFactoringFunctions;
        private System.Windows.Forms.TabPage tabPage11;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.DateTimePicker dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd;
        private System.Windows.Forms.DateTimePicker dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart;
        private System.Windows.Forms.Label label300;
        private System.Windows.Forms.Label label316;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsViewAllBalancesRange;
        private System.Windows.Forms.Button btnSendPmtReminder;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsViewAllBalances;
        private System.Windows.Forms.Label lblFactoringAndBrokerPmtsSelectedLoad;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsGetLoad;
        private System.Windows.Forms.TextBox txtFactoringAndBrokerPmtsLoadNumber;
        private System.Windows.Forms.Label labelLoadsOrInvoices;
        private System.Windows.Forms.TabPage tabPage12;
        private System.Windows.Forms.Button btnAmazonPriorUploads;
        private System.Windows.Forms.DataGridView dgvAmazonPriorUploads;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsAmazonNewLoads;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label344;
        private System.Windows.Forms.DateTimePicker dtpFactoringAndBrokerPmtsReceiptDateFactor;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsEnterReceiptFactor;
        private System.Windows.Forms.TextBox txtFactoringAndBrokerPmtsReservePercent;
        private System.Windows.Forms.Label label379;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.DateTimePicker dtpFactoringAndBrokerPmtsReceiptDateBroker;
        private System.Windows.Forms.Label label345;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsEnterReceiptBroker;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.DateTimePicker dtpFactoringAndBrokerPmtsAmazonPmts;
        private System.Windows.Forms.Label label388;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsAmazonPmts;
        private System.Windows.Forms.TabPage tabPage13;
        private System.Windows.Forms.TabControl tabControl4;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.Label lblFactorSelectedBrokerName;
        private System.Windows.Forms.DataGridView dgvFactorDocuments;
        private System.Windows.Forms.DataGridView dgvFactorAmounts;
        private System.Windows.Forms.DataGridView dgvFactorStops;
        private System.Windows.Forms.TabPage tabPage16;
        private System.Windows.Forms.DataGridView dgvFactorPeople;
        private System.Windows.Forms.Button btnReverseFactoring;
        private System.Windows.Forms.Button btnResendDisplayedInvoicesForFactoring;
        private System.Windows.Forms.TabPage tabPage14;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnFactoringAndBrokerViewFilteredLoads;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnFactoringAndBrokerViewFilteredInvoices;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsViewBrokerPmts;
        private System.Windows.Forms.ComboBox cmbFactorBrokerSearch;
        private System.Windows.Forms.Label label562;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.TextBox textBox20;
        private System.Windows.Forms.Button btnFactorSaveAsExcel;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsSaveInfo;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsClearInvoices;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsNotes;
        private System.Windows.Forms.Button btnFactoringAndBrokerPmtsExit;
        private System.Windows.Forms.Button btnSendTextMessage;
        private System.Windows.Forms.Button btnCreateNewInvoices;
        private System.Windows.Forms.Button btnFactorNewInvoices;
        private System.Windows.Forms.Button btnResendDisplayedInvoicesForFactoring2;
        private System.Windows.Forms.RadioButton radioButtonInvoices;
        private System.Windows.Forms.RadioButton radioButtonLoads;
        private System.Windows.Forms.Label labelLoadsOrInvoicesFoundNotice;
        private System.Windows.Forms.Label lblLastReconciledStatement;
    }
}
