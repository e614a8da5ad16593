namespace ELNEBEX.UI;

public partial class frmUploadSpreadsheet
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

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadSpreadsheet));
        this.groupBoxUploadSpreadSheet = new System.Windows.Forms.GroupBox();
        this.lblLastReconciledStatement = new System.Windows.Forms.Label();
        this.groupBoxDeleteFuelTransactions = new System.Windows.Forms.GroupBox();
        this.dgvFuelUploads = new System.Windows.Forms.DataGridView();
        this.btnFuelUploadDelete = new System.Windows.Forms.Button();
        this.txtNewProverName = new System.Windows.Forms.TextBox();
        this.lblNewProverName = new System.Windows.Forms.Label();
        this.labelCardFormatNotice = new System.Windows.Forms.Label();
        this.labelSavingNotice = new System.Windows.Forms.Label();
        this.comboBox1 = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.cmbSpreadsheetProvider = new System.Windows.Forms.ComboBox();
        this.lblSpreadsheetProvider = new System.Windows.Forms.Label();
        this.dgvHeaderMatchingVertical = new System.Windows.Forms.DataGridView();
        this.cmbSpreadsheetDepartment = new System.Windows.Forms.ComboBox();
        this.btnUploadSpreadsheet = new System.Windows.Forms.Button();
        this.label91 = new System.Windows.Forms.Label();
        this.btnDisplayTransactionDeleter = new System.Windows.Forms.Button();
        this.btnViewFormattedEntries = new System.Windows.Forms.Button();
        this.splitContainerUploads = new System.Windows.Forms.SplitContainer();
        this.label92 = new System.Windows.Forms.Label();
        this.dgvValuesHighlighted = new System.Windows.Forms.DataGridView();
        this.panelReadyToSave = new System.Windows.Forms.Panel();
        this.lblReadyToSave = new System.Windows.Forms.Label();
        this.rtxtReadyToSave = new System.Windows.Forms.RichTextBox();
        this.lblSumUploadedTransactions = new System.Windows.Forms.Label();
        this.label93 = new System.Windows.Forms.Label();
        this.dgvFormattedValues = new System.Windows.Forms.DataGridView();
        this.btnSaveSpreadsheetSettings = new System.Windows.Forms.Button();
        this.cmbFuelDataTemplateQuarter = new System.Windows.Forms.ComboBox();
        this.btnBlankFuelDataTemplate = new System.Windows.Forms.Button();
        this.dgvFuelRawData = new System.Windows.Forms.DataGridView();
        this.btnClose = new System.Windows.Forms.Button();
        this.btnAssignFuelCards = new System.Windows.Forms.Button();
        this.button1 = new System.Windows.Forms.Button();
        this.btnFactoringFundingTemplate = new System.Windows.Forms.Button();
        this.btnBrokerFundingTemplate = new System.Windows.Forms.Button();
        this.labelProcessingPleaseWait = new System.Windows.Forms.Label();
        this.groupBoxUploadSpreadSheet.SuspendLayout();
        this.groupBoxDeleteFuelTransactions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFuelUploads)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHeaderMatchingVertical)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerUploads)).BeginInit();
        this.splitContainerUploads.Panel1.SuspendLayout();
        this.splitContainerUploads.Panel2.SuspendLayout();
        this.splitContainerUploads.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvValuesHighlighted)).BeginInit();
        this.panelReadyToSave.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFormattedValues)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFuelRawData)).BeginInit();
        this.SuspendLayout();
        // 
        // groupBoxUploadSpreadSheet
        // 
        this.groupBoxUploadSpreadSheet.Controls.Add(this.lblLastReconciledStatement);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.groupBoxDeleteFuelTransactions);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.txtNewProverName);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.lblNewProverName);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.labelCardFormatNotice);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.labelSavingNotice);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.comboBox1);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.label2);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.label1);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.cmbSpreadsheetProvider);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.lblSpreadsheetProvider);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.dgvHeaderMatchingVertical);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.cmbSpreadsheetDepartment);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.btnUploadSpreadsheet);
        this.groupBoxUploadSpreadSheet.Controls.Add(this.label91);
        this.groupBoxUploadSpreadSheet.Font = new System.Drawing.Font("Calibri", 12F);
        this.groupBoxUploadSpreadSheet.Location = new System.Drawing.Point(12, 13);
        this.groupBoxUploadSpreadSheet.Name = "groupBoxUploadSpreadSheet";
        this.groupBoxUploadSpreadSheet.Size = new System.Drawing.Size(528, 670);
        this.groupBoxUploadSpreadSheet.TabIndex = 10;
        this.groupBoxUploadSpreadSheet.TabStop = false;
        this.groupBoxUploadSpreadSheet.Text = "Upload SpreadSheet";
        // 
        // lblLastReconciledStatement
        // 
        this.lblLastReconciledStatement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.lblLastReconciledStatement.AutoSize = true;
        this.lblLastReconciledStatement.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
        this.lblLastReconciledStatement.Location = new System.Drawing.Point(173, 243);
        this.lblLastReconciledStatement.Name = "lblLastReconciledStatement";
        this.lblLastReconciledStatement.Size = new System.Drawing.Size(242, 20);
        this.lblLastReconciledStatement.TabIndex = 468;
        this.lblLastReconciledStatement.Text = "Last Reconciliation - Broker/Factor";
        // 
        // groupBoxDeleteFuelTransactions
        // 
        this.groupBoxDeleteFuelTransactions.Controls.Add(this.dgvFuelUploads);
        this.groupBoxDeleteFuelTransactions.Controls.Add(this.btnFuelUploadDelete);
        this.groupBoxDeleteFuelTransactions.Font = new System.Drawing.Font("Calibri", 10F);
        this.groupBoxDeleteFuelTransactions.ForeColor = System.Drawing.Color.White;
        this.groupBoxDeleteFuelTransactions.Location = new System.Drawing.Point(169, 327);
        this.groupBoxDeleteFuelTransactions.Name = "groupBoxDeleteFuelTransactions";
        this.groupBoxDeleteFuelTransactions.Size = new System.Drawing.Size(344, 308);
        this.groupBoxDeleteFuelTransactions.TabIndex = 467;
        this.groupBoxDeleteFuelTransactions.TabStop = false;
        this.groupBoxDeleteFuelTransactions.Text = "Select An Upload Date To Delete Or View";
        this.groupBoxDeleteFuelTransactions.Visible = false;
        // 
        // dgvFuelUploads
        // 
        this.dgvFuelUploads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.dgvFuelUploads.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgvFuelUploads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvFuelUploads.Location = new System.Drawing.Point(8, 60);
        this.dgvFuelUploads.Name = "dgvFuelUploads";
        this.dgvFuelUploads.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgvFuelUploads.Size = new System.Drawing.Size(327, 237);
        this.dgvFuelUploads.TabIndex = 428;
        this.dgvFuelUploads.Visible = false;
        this.dgvFuelUploads.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFuelUploads_CellContentClick);
        // 
        // btnFuelUploadDelete
        // 
        this.btnFuelUploadDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnFuelUploadDelete.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnFuelUploadDelete.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnFuelUploadDelete.Location = new System.Drawing.Point(8, 22);
        this.btnFuelUploadDelete.Name = "btnFuelUploadDelete";
        this.btnFuelUploadDelete.Size = new System.Drawing.Size(328, 34);
        this.btnFuelUploadDelete.TabIndex = 462;
        this.btnFuelUploadDelete.Text = "Delete Selected Fuel Transactions";
        this.btnFuelUploadDelete.UseVisualStyleBackColor = false;
        this.btnFuelUploadDelete.Click += new System.EventHandler(this.btnFuelUploadDelete_Click);
        // 
        // txtNewProverName
        // 
        this.txtNewProverName.Location = new System.Drawing.Point(190, 127);
        this.txtNewProverName.Name = "txtNewProverName";
        this.txtNewProverName.Size = new System.Drawing.Size(303, 27);
        this.txtNewProverName.TabIndex = 17;
        this.txtNewProverName.Visible = false;
        this.txtNewProverName.TextChanged += new System.EventHandler(this.txtNewProverName_TextChanged);
        // 
        // lblNewProverName
        // 
        this.lblNewProverName.AutoSize = true;
        this.lblNewProverName.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.lblNewProverName.Location = new System.Drawing.Point(34, 131);
        this.lblNewProverName.Name = "lblNewProverName";
        this.lblNewProverName.Size = new System.Drawing.Size(128, 17);
        this.lblNewProverName.TabIndex = 16;
        this.lblNewProverName.Text = "New Provider Name:";
        this.lblNewProverName.Visible = false;
        // 
        // labelCardFormatNotice
        // 
        this.labelCardFormatNotice.AutoSize = true;
        this.labelCardFormatNotice.BackColor = System.Drawing.Color.Orange;
        this.labelCardFormatNotice.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.labelCardFormatNotice.Location = new System.Drawing.Point(12, 644);
        this.labelCardFormatNotice.Name = "labelCardFormatNotice";
        this.labelCardFormatNotice.Size = new System.Drawing.Size(268, 19);
        this.labelCardFormatNotice.TabIndex = 15;
        this.labelCardFormatNotice.Text = "Cards will be formatted to last 5 digits";
        this.labelCardFormatNotice.Visible = false;
        // 
        // labelSavingNotice
        // 
        this.labelSavingNotice.AutoSize = true;
        this.labelSavingNotice.BackColor = System.Drawing.Color.Yellow;
        this.labelSavingNotice.Font = new System.Drawing.Font("Calibri", 15F);
        this.labelSavingNotice.Location = new System.Drawing.Point(140, 319);
        this.labelSavingNotice.Name = "labelSavingNotice";
        this.labelSavingNotice.Size = new System.Drawing.Size(183, 24);
        this.labelSavingNotice.TabIndex = 14;
        this.labelSavingNotice.Text = "Saving, please wait...";
        this.labelSavingNotice.Visible = false;
        // 
        // comboBox1
        // 
        this.comboBox1.Enabled = false;
        this.comboBox1.FormattingEnabled = true;
        this.comboBox1.Location = new System.Drawing.Point(77, 519);
        this.comboBox1.Name = "comboBox1";
        this.comboBox1.Size = new System.Drawing.Size(87, 27);
        this.comboBox1.TabIndex = 13;
        this.comboBox1.Text = "010101";
        this.comboBox1.Visible = false;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(34, 527);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(35, 19);
        this.label2.TabIndex = 12;
        this.label2.Text = "MC:";
        this.label2.Visible = false;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.BackColor = System.Drawing.Color.Yellow;
        this.label1.Location = new System.Drawing.Point(34, 572);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(435, 57);
        this.label1.TabIndex = 11;
        this.label1.Text = "Make sure that your spreadsheet contains, only the relevant data.\r\nThe first row should contain headers.\r\n   Do not skip a row or column!!!";
        this.label1.Visible = false;
        // 
        // cmbSpreadsheetProvider
        // 
        this.cmbSpreadsheetProvider.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.cmbSpreadsheetProvider.FormattingEnabled = true;
        this.cmbSpreadsheetProvider.Items.AddRange(new object[] {
            "Fuel Cards",
            "Fuel Transactions",
            "Factoring Receipts",
            "Broker Receipts"});
        this.cmbSpreadsheetProvider.Location = new System.Drawing.Point(165, 59);
        this.cmbSpreadsheetProvider.Name = "cmbSpreadsheetProvider";
        this.cmbSpreadsheetProvider.Size = new System.Drawing.Size(348, 23);
        this.cmbSpreadsheetProvider.TabIndex = 9;
        this.cmbSpreadsheetProvider.Text = "EFS";
        this.cmbSpreadsheetProvider.SelectedIndexChanged += new System.EventHandler(this.cmbSpreadsheetProvider_SelectedIndexChanged);
        // 
        // lblSpreadsheetProvider
        // 
        this.lblSpreadsheetProvider.AutoSize = true;
        this.lblSpreadsheetProvider.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.lblSpreadsheetProvider.Location = new System.Drawing.Point(12, 61);
        this.lblSpreadsheetProvider.Name = "lblSpreadsheetProvider";
        this.lblSpreadsheetProvider.Size = new System.Drawing.Size(62, 17);
        this.lblSpreadsheetProvider.TabIndex = 10;
        this.lblSpreadsheetProvider.Text = "Provider:";
        // 
        // dgvHeaderMatchingVertical
        // 
        this.dgvHeaderMatchingVertical.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvHeaderMatchingVertical.Location = new System.Drawing.Point(14, 90);
        this.dgvHeaderMatchingVertical.Name = "dgvHeaderMatchingVertical";
        this.dgvHeaderMatchingVertical.Size = new System.Drawing.Size(500, 550);
        this.dgvHeaderMatchingVertical.TabIndex = 8;
        this.dgvHeaderMatchingVertical.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHeaderMatchingVertical_CellEndEdit);
        this.dgvHeaderMatchingVertical.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvHeaderMatchingVertical_DataError);
        this.dgvHeaderMatchingVertical.Enter += new System.EventHandler(this.dgvHeaderMatchingVertical_Enter);
        // 
        // cmbSpreadsheetDepartment
        // 
        this.cmbSpreadsheetDepartment.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.cmbSpreadsheetDepartment.FormattingEnabled = true;
        this.cmbSpreadsheetDepartment.Items.AddRange(new object[] {
            "Fuel Cards",
            "Fuel Transactions",
            "Factoring Receipts",
            "Broker Receipts"});
        this.cmbSpreadsheetDepartment.Location = new System.Drawing.Point(165, 29);
        this.cmbSpreadsheetDepartment.Name = "cmbSpreadsheetDepartment";
        this.cmbSpreadsheetDepartment.Size = new System.Drawing.Size(168, 27);
        this.cmbSpreadsheetDepartment.TabIndex = 0;
        this.cmbSpreadsheetDepartment.Text = "Fuel Transactions";
        this.cmbSpreadsheetDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbSpreadsheetDepartment_SelectedIndexChanged);
        // 
        // btnUploadSpreadsheet
        // 
        this.btnUploadSpreadsheet.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.btnUploadSpreadsheet.Location = new System.Drawing.Point(340, 30);
        this.btnUploadSpreadsheet.Name = "btnUploadSpreadsheet";
        this.btnUploadSpreadsheet.Size = new System.Drawing.Size(174, 29);
        this.btnUploadSpreadsheet.TabIndex = 3;
        this.btnUploadSpreadsheet.Text = "Upload Spreadsheet";
        this.btnUploadSpreadsheet.UseVisualStyleBackColor = true;
        this.btnUploadSpreadsheet.Click += new System.EventHandler(this.btnUploadSpreadsheet_Click);
        // 
        // label91
        // 
        this.label91.AutoSize = true;
        this.label91.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.label91.Location = new System.Drawing.Point(12, 32);
        this.label91.Name = "label91";
        this.label91.Size = new System.Drawing.Size(137, 19);
        this.label91.TabIndex = 4;
        this.label91.Text = "Select Department";
        // 
        // btnDisplayTransactionDeleter
        // 
        this.btnDisplayTransactionDeleter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnDisplayTransactionDeleter.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnDisplayTransactionDeleter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnDisplayTransactionDeleter.Location = new System.Drawing.Point(965, 723);
        this.btnDisplayTransactionDeleter.Name = "btnDisplayTransactionDeleter";
        this.btnDisplayTransactionDeleter.Size = new System.Drawing.Size(212, 28);
        this.btnDisplayTransactionDeleter.TabIndex = 463;
        this.btnDisplayTransactionDeleter.Text = "Display/Hide Upload History";
        this.btnDisplayTransactionDeleter.UseVisualStyleBackColor = false;
        this.btnDisplayTransactionDeleter.Click += new System.EventHandler(this.btnDisplayTransactionDeleter_Click);
        // 
        // btnViewFormattedEntries
        // 
        this.btnViewFormattedEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnViewFormattedEntries.Enabled = false;
        this.btnViewFormattedEntries.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold);
        this.btnViewFormattedEntries.Location = new System.Drawing.Point(326, 231);
        this.btnViewFormattedEntries.Name = "btnViewFormattedEntries";
        this.btnViewFormattedEntries.Size = new System.Drawing.Size(224, 37);
        this.btnViewFormattedEntries.TabIndex = 6;
        this.btnViewFormattedEntries.Text = "Save Imported Data";
        this.btnViewFormattedEntries.UseVisualStyleBackColor = true;
        this.btnViewFormattedEntries.Visible = false;
        this.btnViewFormattedEntries.Click += new System.EventHandler(this.btnViewFormattedEntries_Click);
        // 
        // splitContainerUploads
        // 
        this.splitContainerUploads.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainerUploads.BackColor = System.Drawing.Color.Maroon;
        this.splitContainerUploads.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.splitContainerUploads.Location = new System.Drawing.Point(546, 13);
        this.splitContainerUploads.Name = "splitContainerUploads";
        this.splitContainerUploads.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainerUploads.Panel1
        // 
        this.splitContainerUploads.Panel1.Controls.Add(this.labelProcessingPleaseWait);
        this.splitContainerUploads.Panel1.Controls.Add(this.label92);
        this.splitContainerUploads.Panel1.Controls.Add(this.dgvValuesHighlighted);
        // 
        // splitContainerUploads.Panel2
        // 
        this.splitContainerUploads.Panel2.Controls.Add(this.panelReadyToSave);
        this.splitContainerUploads.Panel2.Controls.Add(this.lblSumUploadedTransactions);
        this.splitContainerUploads.Panel2.Controls.Add(this.label93);
        this.splitContainerUploads.Panel2.Controls.Add(this.dgvFormattedValues);
        this.splitContainerUploads.Size = new System.Drawing.Size(966, 671);
        this.splitContainerUploads.SplitterDistance = 311;
        this.splitContainerUploads.TabIndex = 11;
        // 
        // label92
        // 
        this.label92.AutoSize = true;
        this.label92.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.label92.ForeColor = System.Drawing.SystemColors.ButtonFace;
        this.label92.Location = new System.Drawing.Point(279, 9);
        this.label92.Name = "label92";
        this.label92.Size = new System.Drawing.Size(109, 19);
        this.label92.TabIndex = 5;
        this.label92.Text = "Imported Data";
        // 
        // dgvValuesHighlighted
        // 
        this.dgvValuesHighlighted.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.dgvValuesHighlighted.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvValuesHighlighted.Location = new System.Drawing.Point(3, 37);
        this.dgvValuesHighlighted.Name = "dgvValuesHighlighted";
        this.dgvValuesHighlighted.Size = new System.Drawing.Size(956, 267);
        this.dgvValuesHighlighted.TabIndex = 2;
        // 
        // panelReadyToSave
        // 
        this.panelReadyToSave.Controls.Add(this.lblReadyToSave);
        this.panelReadyToSave.Controls.Add(this.rtxtReadyToSave);
        this.panelReadyToSave.Controls.Add(this.btnViewFormattedEntries);
        this.panelReadyToSave.Location = new System.Drawing.Point(12, 39);
        this.panelReadyToSave.Name = "panelReadyToSave";
        this.panelReadyToSave.Size = new System.Drawing.Size(554, 274);
        this.panelReadyToSave.TabIndex = 16;
        // 
        // lblReadyToSave
        // 
        this.lblReadyToSave.AutoSize = true;
        this.lblReadyToSave.BackColor = System.Drawing.Color.Orange;
        this.lblReadyToSave.Font = new System.Drawing.Font("Calibri", 20F, System.Drawing.FontStyle.Bold);
        this.lblReadyToSave.Location = new System.Drawing.Point(3, 232);
        this.lblReadyToSave.Name = "lblReadyToSave";
        this.lblReadyToSave.Size = new System.Drawing.Size(223, 33);
        this.lblReadyToSave.TabIndex = 16;
        this.lblReadyToSave.Text = "Not Ready To Save";
        // 
        // rtxtReadyToSave
        // 
        this.rtxtReadyToSave.BackColor = System.Drawing.Color.Yellow;
        this.rtxtReadyToSave.Font = new System.Drawing.Font("Calibri", 10F);
        this.rtxtReadyToSave.Location = new System.Drawing.Point(2, 22);
        this.rtxtReadyToSave.Name = "rtxtReadyToSave";
        this.rtxtReadyToSave.Size = new System.Drawing.Size(548, 204);
        this.rtxtReadyToSave.TabIndex = 7;
        this.rtxtReadyToSave.Text = "";
        // 
        // lblSumUploadedTransactions
        // 
        this.lblSumUploadedTransactions.AutoSize = true;
        this.lblSumUploadedTransactions.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
        this.lblSumUploadedTransactions.ForeColor = System.Drawing.Color.White;
        this.lblSumUploadedTransactions.Location = new System.Drawing.Point(668, 6);
        this.lblSumUploadedTransactions.Name = "lblSumUploadedTransactions";
        this.lblSumUploadedTransactions.Size = new System.Drawing.Size(48, 18);
        this.lblSumUploadedTransactions.TabIndex = 7;
        this.lblSumUploadedTransactions.Text = "$ 0.00";
        // 
        // label93
        // 
        this.label93.AutoSize = true;
        this.label93.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
        this.label93.ForeColor = System.Drawing.SystemColors.ButtonFace;
        this.label93.Location = new System.Drawing.Point(314, 6);
        this.label93.Name = "label93";
        this.label93.Size = new System.Drawing.Size(106, 19);
        this.label93.TabIndex = 6;
        this.label93.Text = "Matched Data";
        // 
        // dgvFormattedValues
        // 
        this.dgvFormattedValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.dgvFormattedValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvFormattedValues.Location = new System.Drawing.Point(3, 30);
        this.dgvFormattedValues.Name = "dgvFormattedValues";
        this.dgvFormattedValues.Size = new System.Drawing.Size(956, 319);
        this.dgvFormattedValues.TabIndex = 5;
        this.dgvFormattedValues.DataSourceChanged += new System.EventHandler(this.dgvFormattedValues_DataSourceChanged);
        // 
        // btnSaveSpreadsheetSettings
        // 
        this.btnSaveSpreadsheetSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSaveSpreadsheetSettings.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnSaveSpreadsheetSettings.Location = new System.Drawing.Point(689, 713);
        this.btnSaveSpreadsheetSettings.Name = "btnSaveSpreadsheetSettings";
        this.btnSaveSpreadsheetSettings.Size = new System.Drawing.Size(211, 27);
        this.btnSaveSpreadsheetSettings.TabIndex = 3;
        this.btnSaveSpreadsheetSettings.Text = "Save Imported Data";
        this.btnSaveSpreadsheetSettings.UseVisualStyleBackColor = true;
        this.btnSaveSpreadsheetSettings.Visible = false;
        this.btnSaveSpreadsheetSettings.Click += new System.EventHandler(this.btnSaveSpreadsheetSettings_Click);
        // 
        // cmbFuelDataTemplateQuarter
        // 
        this.cmbFuelDataTemplateQuarter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cmbFuelDataTemplateQuarter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.cmbFuelDataTemplateQuarter.FormattingEnabled = true;
        this.cmbFuelDataTemplateQuarter.Items.AddRange(new object[] {
            "Q1 2019",
            "Q2 2019",
            "Q3 2019",
            "Q4 2019"});
        this.cmbFuelDataTemplateQuarter.Location = new System.Drawing.Point(249, 723);
        this.cmbFuelDataTemplateQuarter.Name = "cmbFuelDataTemplateQuarter";
        this.cmbFuelDataTemplateQuarter.Size = new System.Drawing.Size(138, 23);
        this.cmbFuelDataTemplateQuarter.TabIndex = 464;
        // 
        // btnBlankFuelDataTemplate
        // 
        this.btnBlankFuelDataTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnBlankFuelDataTemplate.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnBlankFuelDataTemplate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnBlankFuelDataTemplate.Location = new System.Drawing.Point(26, 721);
        this.btnBlankFuelDataTemplate.Name = "btnBlankFuelDataTemplate";
        this.btnBlankFuelDataTemplate.Size = new System.Drawing.Size(222, 28);
        this.btnBlankFuelDataTemplate.TabIndex = 463;
        this.btnBlankFuelDataTemplate.Text = "Get Blank Fuel Data Template";
        this.btnBlankFuelDataTemplate.UseVisualStyleBackColor = false;
        this.btnBlankFuelDataTemplate.Click += new System.EventHandler(this.btnBlankFuelDataTemplate_Click);
        // 
        // dgvFuelRawData
        // 
        this.dgvFuelRawData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvFuelRawData.Location = new System.Drawing.Point(1284, 690);
        this.dgvFuelRawData.Name = "dgvFuelRawData";
        this.dgvFuelRawData.Size = new System.Drawing.Size(141, 73);
        this.dgvFuelRawData.TabIndex = 465;
        this.dgvFuelRawData.Visible = false;
        // 
        // btnClose
        // 
        this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnClose.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnClose.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnClose.Location = new System.Drawing.Point(1444, 721);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(69, 28);
        this.btnClose.TabIndex = 466;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = false;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // btnAssignFuelCards
        // 
        this.btnAssignFuelCards.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnAssignFuelCards.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnAssignFuelCards.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnAssignFuelCards.Location = new System.Drawing.Point(495, 690);
        this.btnAssignFuelCards.Name = "btnAssignFuelCards";
        this.btnAssignFuelCards.Size = new System.Drawing.Size(222, 28);
        this.btnAssignFuelCards.TabIndex = 463;
        this.btnAssignFuelCards.Text = "Assign Fuel Cards To Drivers";
        this.btnAssignFuelCards.UseVisualStyleBackColor = false;
        this.btnAssignFuelCards.Click += new System.EventHandler(this.btnAssignFuelCards_Click);
        // 
        // button1
        // 
        this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.button1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.button1.Location = new System.Drawing.Point(866, 691);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(211, 27);
        this.button1.TabIndex = 3;
        this.button1.Text = "Save Imported Data";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Visible = false;
        this.button1.Click += new System.EventHandler(this.btnSaveSpreadsheetSettings_Click);
        // 
        // btnFactoringFundingTemplate
        // 
        this.btnFactoringFundingTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnFactoringFundingTemplate.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnFactoringFundingTemplate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnFactoringFundingTemplate.Location = new System.Drawing.Point(412, 723);
        this.btnFactoringFundingTemplate.Name = "btnFactoringFundingTemplate";
        this.btnFactoringFundingTemplate.Size = new System.Drawing.Size(281, 28);
        this.btnFactoringFundingTemplate.TabIndex = 463;
        this.btnFactoringFundingTemplate.Text = "Get Blank Factoring Funding Template";
        this.btnFactoringFundingTemplate.UseVisualStyleBackColor = false;
        this.btnFactoringFundingTemplate.Click += new System.EventHandler(this.btnFactoringFundingTemplate_Click);
        // 
        // btnBrokerFundingTemplate
        // 
        this.btnBrokerFundingTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnBrokerFundingTemplate.BackColor = System.Drawing.SystemColors.MenuHighlight;
        this.btnBrokerFundingTemplate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
        this.btnBrokerFundingTemplate.Location = new System.Drawing.Point(712, 723);
        this.btnBrokerFundingTemplate.Name = "btnBrokerFundingTemplate";
        this.btnBrokerFundingTemplate.Size = new System.Drawing.Size(281, 28);
        this.btnBrokerFundingTemplate.TabIndex = 463;
        this.btnBrokerFundingTemplate.Text = "Get Blank Broker Funding Template";
        this.btnBrokerFundingTemplate.UseVisualStyleBackColor = false;
        this.btnBrokerFundingTemplate.Click += new System.EventHandler(this.btnBrokerFundingTemplate_Click);
        // 
        // labelProcessingPleaseWait
        // 
        this.labelProcessingPleaseWait.AutoSize = true;
        this.labelProcessingPleaseWait.BackColor = System.Drawing.Color.Orange;
        this.labelProcessingPleaseWait.Font = new System.Drawing.Font("Calibri", 20F, System.Drawing.FontStyle.Bold);
        this.labelProcessingPleaseWait.Location = new System.Drawing.Point(88, 151);
        this.labelProcessingPleaseWait.Name = "labelProcessingPleaseWait";
        this.labelProcessingPleaseWait.Size = new System.Drawing.Size(736, 66);
        this.labelProcessingPleaseWait.TabIndex = 17;
        this.labelProcessingPleaseWait.Text = "Processing...\r\nThis pop-up screen will disappear when the process is complete!";
        this.labelProcessingPleaseWait.Visible = false;
        // 
        // frmUploadSpreadsheet
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1524, 772);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.dgvFuelRawData);
        this.Controls.Add(this.cmbFuelDataTemplateQuarter);
        this.Controls.Add(this.btnDisplayTransactionDeleter);
        this.Controls.Add(this.btnAssignFuelCards);
        this.Controls.Add(this.btnBrokerFundingTemplate);
        this.Controls.Add(this.btnFactoringFundingTemplate);
        this.Controls.Add(this.btnBlankFuelDataTemplate);
        this.Controls.Add(this.splitContainerUploads);
        this.Controls.Add(this.groupBoxUploadSpreadSheet);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.btnSaveSpreadsheetSettings);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmUploadSpreadsheet";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Upload Spreadsheet";
        this.Load += new System.EventHandler(this.frmUploadSpreadsheet_Load);
        this.groupBoxUploadSpreadSheet.ResumeLayout(false);
        this.groupBoxUploadSpreadSheet.PerformLayout();
        this.groupBoxDeleteFuelTransactions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvFuelUploads)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHeaderMatchingVertical)).EndInit();
        this.splitContainerUploads.Panel1.ResumeLayout(false);
        this.splitContainerUploads.Panel1.PerformLayout();
        this.splitContainerUploads.Panel2.ResumeLayout(false);
        this.splitContainerUploads.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerUploads)).EndInit();
        this.splitContainerUploads.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvValuesHighlighted)).EndInit();
        this.panelReadyToSave.ResumeLayout(false);
        this.panelReadyToSave.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFormattedValues)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFuelRawData)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.GroupBox groupBoxUploadSpreadSheet;
    private System.Windows.Forms.DataGridView dgvHeaderMatchingVertical;
    private System.Windows.Forms.ComboBox cmbSpreadsheetDepartment;
    private System.Windows.Forms.Button btnUploadSpreadsheet;
    private System.Windows.Forms.Label label91;
    private System.Windows.Forms.Button btnViewFormattedEntries;
    private System.Windows.Forms.SplitContainer splitContainerUploads;
    private System.Windows.Forms.Label label92;
    private System.Windows.Forms.DataGridView dgvValuesHighlighted;
    private System.Windows.Forms.Button btnSaveSpreadsheetSettings;
    private System.Windows.Forms.Label label93;
    private System.Windows.Forms.DataGridView dgvFormattedValues;
    private System.Windows.Forms.ComboBox cmbSpreadsheetProvider;
    private System.Windows.Forms.Label lblSpreadsheetProvider;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelSavingNotice;
    private System.Windows.Forms.DataGridView dgvFuelUploads;
    private System.Windows.Forms.Button btnFuelUploadDelete;
    private System.Windows.Forms.ComboBox cmbFuelDataTemplateQuarter;
    private System.Windows.Forms.Button btnBlankFuelDataTemplate;
    private System.Windows.Forms.Label lblSumUploadedTransactions;
    private System.Windows.Forms.DataGridView dgvFuelRawData;
    private System.Windows.Forms.Label labelCardFormatNotice;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnAssignFuelCards;
    private System.Windows.Forms.GroupBox groupBoxDeleteFuelTransactions;
    private System.Windows.Forms.Button btnDisplayTransactionDeleter;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button btnFactoringFundingTemplate;
    private System.Windows.Forms.Button btnBrokerFundingTemplate;
    private System.Windows.Forms.Panel panelReadyToSave;
    private System.Windows.Forms.Label lblReadyToSave;
    private System.Windows.Forms.RichTextBox rtxtReadyToSave;
    private System.Windows.Forms.TextBox txtNewProverName;
    private System.Windows.Forms.Label lblNewProverName;
    private System.Windows.Forms.Label lblLastReconciledStatement;
    private System.Windows.Forms.Label labelProcessingPleaseWait;
}
