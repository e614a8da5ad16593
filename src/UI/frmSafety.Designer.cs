using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// Designer-built layout; Begin/EndInit and Suspend/ResumeLayout pairs must stay balanced.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSafety));
            tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            tabPageAdvDriversAndTrucks = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            button1 = new Button();
            btnSafetyMissingDocuments = new Button();
            sfDataGridInspectionStats = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            labelSelectedID = new Label();
            btnSafetyAddNewMaintenance = new Button();
            groupBoxUpdatesHolder = new GroupBox();
            buttonUpdatesHolder = new Button();
            sfDataGridUpdatesHolder = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            gradientLabel1 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            label2 = new Label();
            label1 = new Label();
            buttonDriverTruckTrailerGet = new Button();
            gradientLabelActiveCount = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            gradientLabelDOT_Number = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            comboBoxDriverTruckTrailerGetDept = new ComboBox();
            sfDataGridViolationDetail = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            sfDataGridSelectedViolations = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            sfDataGridDriverTruck = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            tabPageAdvViolations = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            webBrowser1 = new WebBrowser();
            sfDataGridAllViolations = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            tabPageAdvSafetyAuditDocuments = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            groupBox9 = new GroupBox();
            lblPeriodicAveRate = new Label();
            btnGetMilesAndRevenue = new Button();
            txtPeriodicRevenue = new TextBox();
            txtPeriodicMiles = new TextBox();
            label37 = new Label();
            label34 = new Label();
            label31 = new Label();
            dtpPeriodicEndDate = new DateTimePicker();
            dtpPeriodicStartDate = new DateTimePicker();
            label33 = new Label();
            groupBox8 = new GroupBox();
            label22 = new Label();
            label23 = new Label();
            cmbTrailerDocumentTrailer = new ComboBox();
            label21 = new Label();
            dtpTrailerDocumentFrom = new DateTimePicker();
            dtpTrailerDocumentTo = new DateTimePicker();
            btnTrailerDocumentGet = new Button();
            label5 = new Label();
            groupBox7 = new GroupBox();
            label20 = new Label();
            cmbTruckDocumentTruck = new ComboBox();
            label19 = new Label();
            label18 = new Label();
            dtpTruckDocumentFrom = new DateTimePicker();
            dtpTruckDocumentTo = new DateTimePicker();
            btnTruckDocumentGet = new Button();
            groupBox6 = new GroupBox();
            cmbFuelDocumentDriver = new ComboBox();
            label17 = new Label();
            dtpFuelDocumentFrom = new DateTimePicker();
            label16 = new Label();
            dtpFuelDocumentTo = new DateTimePicker();
            label15 = new Label();
            btnFuelDocumentGet = new Button();
            groupBox4 = new GroupBox();
            cmbSettlementDocumentDriver = new ComboBox();
            label14 = new Label();
            dtpSettlementDocumentFrom = new DateTimePicker();
            label13 = new Label();
            dtpSettlementDocumentTo = new DateTimePicker();
            label12 = new Label();
            btnSettlementDocumentGet = new Button();
            groupBox2 = new GroupBox();
            cmbLoadDocumentDriver = new ComboBox();
            label6 = new Label();
            dtpLoadDocumentTo = new DateTimePicker();
            label7 = new Label();
            label8 = new Label();
            dtpLoadDocumentFrom = new DateTimePicker();
            btnLoadDocumentGet = new Button();
            groupBox1 = new GroupBox();
            label38 = new Label();
            btnGetAuditLists = new Button();
            btnGetTrailerDocuments = new Button();
            dgvGetTrailerDocuments = new DataGridView();
            cmbGetTrailerDocuments = new ComboBox();
            label26 = new Label();
            btnGetTruckDocuments = new Button();
            dgvGetTruckDocuments = new DataGridView();
            cmbGetTruckDocuments = new ComboBox();
            label25 = new Label();
            btnGetDriverDocuments = new Button();
            dgvGetDriverDocuments = new DataGridView();
            cmbGetDriverDocuments = new ComboBox();
            label24 = new Label();
            tabPageAdvViolationsAndDriverNotices = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            panelSafetyViolationWarning = new Panel();
            lblSafetyViolationWarningStatusUpdate = new Label();
            cbxSafetyViolationWarningEmailAllDrivers = new CheckBox();
            cbxSafetyViolationWarningUseGmail = new CheckBox();
            webBrowserDriverSafety = new WebBrowser();
            cmbSafetyViolationWarningDocumentTemplate = new ComboBox();
            label507 = new Label();
            cmbSafetyViolationWarningSafetyDeptEmail = new ComboBox();
            cmbSafetyViolationWarningSafetyDeptPerson = new ComboBox();
            label504 = new Label();
            label503 = new Label();
            rtxtSafetyViolationWarningDriverInfo = new RichTextBox();
            btnSafetyViolationWarningExit = new Button();
            btnSafetyViolationWarningSendLetter = new Button();
            rtxtSafetyViolationWarningActionInfo = new RichTextBox();
            rtxtSafetyViolationWarningViolationInfo = new RichTextBox();
            cmbSafetyViolationWarningAction = new ComboBox();
            cmbSafetyViolationWarningViolation = new ComboBox();
            cmbSafetyViolationWarningDriverNumber = new ComboBox();
            label502 = new Label();
            label500 = new Label();
            label501 = new Label();
            label499 = new Label();
            label498 = new Label();
            label497 = new Label();
            webBrowserViolationQuestionSearchHolder = new WebBrowser();
            webBrowserViolationRegulationSearchHolder = new WebBrowser();
            splitContainer1 = new SplitContainer();
            label10 = new Label();
            webBrowserViolationRegulationSearch = new WebBrowser();
            webBrowserViolationQuestionSearch = new WebBrowser();
            label11 = new Label();
            btnSafetySendDocumentsDocuSign = new Button();
            btnGetGuidance = new Button();
            btnSafetySendGuidance = new Button();
            groupBoxViolationsSearch = new GroupBox();
            panel2 = new Panel();
            textBox10 = new TextBox();
            label62 = new Label();
            textBox4 = new TextBox();
            textBox11 = new TextBox();
            label55 = new Label();
            label61 = new Label();
            textBox5 = new TextBox();
            label56 = new Label();
            label59 = new Label();
            textBox7 = new TextBox();
            textBox8 = new TextBox();
            label58 = new Label();
            label60 = new Label();
            textBox6 = new TextBox();
            textBox9 = new TextBox();
            label57 = new Label();
            textBox3 = new TextBox();
            dgvSearchViolation = new DataGridView();
            label54 = new Label();
            txtDocuSignSearchViolation = new TextBox();
            groupBoxViolationDescriptionsAndDisciplinaryAction = new GroupBox();
            dgvSMS_ViolationsHolder = new DataGridView();
            richTextBoxSafetyGuidanceHolder = new RichTextBox();
            richTextBoxSafetyRegulationHolder = new RichTextBox();
            linkLabel1 = new LinkLabel();
            cmbDocuSignSelectViolation = new ComboBox();
            cmbDocuSignSelectDisciplinaryAction = new ComboBox();
            rtxtDocuSignDisciplinaryAction = new RichTextBox();
            label51 = new Label();
            label42 = new Label();
            label52 = new Label();
            label43 = new Label();
            rtxtDocuSignViolationDescription = new RichTextBox();
            groupBoxSearchExtra = new GroupBox();
            label30 = new Label();
            cmbGetLogBookViolationsDriver = new ComboBox();
            btnViewFineGuidelines = new Button();
            btnSearchForText = new Button();
            btnSearchForSection = new Button();
            txtSearchForText = new TextBox();
            label4 = new Label();
            txtSearchForSection = new TextBox();
            label3 = new Label();
            tabPageAdvLogBooks = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            btnRequestMotiveAPI = new Button();
            gradientLabel2 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            webBrowserShowViolation = new WebBrowser();
            timerSafetyMain = new System.Windows.Forms.Timer(components);
            buttonSafetyMissingDocuments = new Button();
            autoCompleteSafety = new Syncfusion.Windows.Forms.Tools.AutoComplete(components);
            toolTip1 = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)tabControlAdv1).BeginInit();
            tabControlAdv1.SuspendLayout();
            tabPageAdvDriversAndTrucks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridInspectionStats).BeginInit();
            groupBoxUpdatesHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridUpdatesHolder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridViolationDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridSelectedViolations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridDriverTruck).BeginInit();
            tabPageAdvViolations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridAllViolations).BeginInit();
            tabPageAdvSafetyAuditDocuments.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvGetTrailerDocuments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvGetTruckDocuments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvGetDriverDocuments).BeginInit();
            tabPageAdvViolationsAndDriverNotices.SuspendLayout();
            panelSafetyViolationWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBoxViolationsSearch.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSearchViolation).BeginInit();
            groupBoxViolationDescriptionsAndDisciplinaryAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSMS_ViolationsHolder).BeginInit();
            groupBoxSearchExtra.SuspendLayout();
            tabPageAdvLogBooks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)autoCompleteSafety).BeginInit();
            SuspendLayout();
            // 
            // tabControlAdv1
            // 
            tabControlAdv1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControlAdv1.BeforeTouchSize = new Size(1498, 749);
            tabControlAdv1.Controls.Add(tabPageAdvDriversAndTrucks);
            tabControlAdv1.Controls.Add(tabPageAdvViolations);
            tabControlAdv1.Controls.Add(tabPageAdvSafetyAuditDocuments);
            tabControlAdv1.Controls.Add(tabPageAdvViolationsAndDriverNotices);
            tabControlAdv1.Controls.Add(tabPageAdvLogBooks);
            tabControlAdv1.Location = new Point(12, 25);
            tabControlAdv1.Name = "tabControlAdv1";
            tabControlAdv1.Size = new Size(1498, 749);
            tabControlAdv1.TabIndex = 0;
            // 
            // tabPageAdvDriversAndTrucks
            // 
            tabPageAdvDriversAndTrucks.Controls.Add(button1);
            tabPageAdvDriversAndTrucks.Controls.Add(btnSafetyMissingDocuments);
            tabPageAdvDriversAndTrucks.Controls.Add(sfDataGridInspectionStats);
            tabPageAdvDriversAndTrucks.Controls.Add(labelSelectedID);
            tabPageAdvDriversAndTrucks.Controls.Add(btnSafetyAddNewMaintenance);
            tabPageAdvDriversAndTrucks.Controls.Add(groupBoxUpdatesHolder);
            tabPageAdvDriversAndTrucks.Controls.Add(gradientLabel1);
            tabPageAdvDriversAndTrucks.Controls.Add(label2);
            tabPageAdvDriversAndTrucks.Controls.Add(label1);
            tabPageAdvDriversAndTrucks.Controls.Add(buttonDriverTruckTrailerGet);
            tabPageAdvDriversAndTrucks.Controls.Add(gradientLabelActiveCount);
            tabPageAdvDriversAndTrucks.Controls.Add(gradientLabelDOT_Number);
            tabPageAdvDriversAndTrucks.Controls.Add(comboBoxDriverTruckTrailerGetDept);
            tabPageAdvDriversAndTrucks.Controls.Add(sfDataGridViolationDetail);
            tabPageAdvDriversAndTrucks.Controls.Add(sfDataGridSelectedViolations);
            tabPageAdvDriversAndTrucks.Controls.Add(sfDataGridDriverTruck);
            tabPageAdvDriversAndTrucks.Image = null;
            tabPageAdvDriversAndTrucks.ImageSize = new Size(16, 16);
            tabPageAdvDriversAndTrucks.Location = new Point(1, 33);
            tabPageAdvDriversAndTrucks.Name = "tabPageAdvDriversAndTrucks";
            tabPageAdvDriversAndTrucks.ShowCloseButton = true;
            tabPageAdvDriversAndTrucks.Size = new Size(1495, 714);
            tabPageAdvDriversAndTrucks.TabFont = new Font("Segoe UI Semibold", 12F);
            tabPageAdvDriversAndTrucks.TabIndex = 1;
            tabPageAdvDriversAndTrucks.Text = "Drivers And Trucks";
            tabPageAdvDriversAndTrucks.ThemesEnabled = false;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Location = new Point(935, 681);
            button1.Name = "button1";
            button1.Size = new Size(269, 29);
            button1.TabIndex = 15;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            // 
            // btnSafetyMissingDocuments
            // 
            btnSafetyMissingDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSafetyMissingDocuments.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSafetyMissingDocuments.Location = new Point(1213, 681);
            btnSafetyMissingDocuments.Name = "btnSafetyMissingDocuments";
            btnSafetyMissingDocuments.Size = new Size(255, 27);
            btnSafetyMissingDocuments.TabIndex = 14;
            btnSafetyMissingDocuments.Text = "View Missing Documents";
            toolTip1.SetToolTip(btnSafetyMissingDocuments, "Click to view the list of 'Missing Documents'");
            btnSafetyMissingDocuments.UseVisualStyleBackColor = true;
            btnSafetyMissingDocuments.Click += btnSafetyMissingDocuments_Click;
            // 
            // sfDataGridInspectionStats
            // 
            sfDataGridInspectionStats.AccessibleName = "Table";
            sfDataGridInspectionStats.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sfDataGridInspectionStats.Location = new Point(935, 550);
            sfDataGridInspectionStats.Name = "sfDataGridInspectionStats";
            sfDataGridInspectionStats.Size = new Size(269, 125);
            sfDataGridInspectionStats.TabIndex = 13;
            sfDataGridInspectionStats.Text = "sfDataGrid1";
            // 
            // labelSelectedID
            // 
            labelSelectedID.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelSelectedID.AutoSize = true;
            labelSelectedID.Location = new Point(1233, 600);
            labelSelectedID.Name = "labelSelectedID";
            labelSelectedID.Size = new Size(35, 13);
            labelSelectedID.TabIndex = 12;
            labelSelectedID.Text = "label3";
            // 
            // btnSafetyAddNewMaintenance
            // 
            btnSafetyAddNewMaintenance.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSafetyAddNewMaintenance.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            btnSafetyAddNewMaintenance.Location = new Point(1214, 648);
            btnSafetyAddNewMaintenance.Name = "btnSafetyAddNewMaintenance";
            btnSafetyAddNewMaintenance.Size = new Size(255, 27);
            btnSafetyAddNewMaintenance.TabIndex = 11;
            btnSafetyAddNewMaintenance.Text = "Enter Maintenance Record";
            toolTip1.SetToolTip(btnSafetyAddNewMaintenance, "Enter a new Maintenance Record");
            btnSafetyAddNewMaintenance.UseVisualStyleBackColor = true;
            btnSafetyAddNewMaintenance.Click += btnSafetyAddNewMaintenance_Click;
            // 
            // groupBoxUpdatesHolder
            // 
            groupBoxUpdatesHolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupBoxUpdatesHolder.BackColor = Color.LightSlateGray;
            groupBoxUpdatesHolder.Controls.Add(buttonUpdatesHolder);
            groupBoxUpdatesHolder.Controls.Add(sfDataGridUpdatesHolder);
            groupBoxUpdatesHolder.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            groupBoxUpdatesHolder.Location = new Point(8, 442);
            groupBoxUpdatesHolder.Name = "groupBoxUpdatesHolder";
            groupBoxUpdatesHolder.Size = new Size(596, 100);
            groupBoxUpdatesHolder.TabIndex = 10;
            groupBoxUpdatesHolder.TabStop = false;
            groupBoxUpdatesHolder.Text = "Manage Updates";
            // 
            // buttonUpdatesHolder
            // 
            buttonUpdatesHolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonUpdatesHolder.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            buttonUpdatesHolder.Location = new Point(470, 73);
            buttonUpdatesHolder.Name = "buttonUpdatesHolder";
            buttonUpdatesHolder.Size = new Size(120, 27);
            buttonUpdatesHolder.TabIndex = 1;
            buttonUpdatesHolder.Text = "Save Updates";
            toolTip1.SetToolTip(buttonUpdatesHolder, "Save the updates above");
            buttonUpdatesHolder.UseVisualStyleBackColor = true;
            buttonUpdatesHolder.Click += buttonUpdatesHolder_Click;
            // 
            // sfDataGridUpdatesHolder
            // 
            sfDataGridUpdatesHolder.AccessibleName = "Table";
            sfDataGridUpdatesHolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            sfDataGridUpdatesHolder.Location = new Point(6, 21);
            sfDataGridUpdatesHolder.Name = "sfDataGridUpdatesHolder";
            sfDataGridUpdatesHolder.Size = new Size(584, 50);
            sfDataGridUpdatesHolder.TabIndex = 0;
            sfDataGridUpdatesHolder.Text = "sfDataGrid1";
            // 
            // gradientLabel1
            // 
            gradientLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientLabel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.LightCyan);
            gradientLabel1.BeforeTouchSize = new Size(269, 112);
            gradientLabel1.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            gradientLabel1.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabel1.Location = new Point(935, 428);
            gradientLabel1.Name = "gradientLabel1";
            gradientLabel1.Size = new Size(269, 112);
            gradientLabel1.TabIndex = 9;
            gradientLabel1.Text = "Carrier\r\nInfo\r\nIs\r\nHere\r\nAlso";
            gradientLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label2.Location = new Point(946, 577);
            label2.Name = "label2";
            label2.Size = new Size(49, 19);
            label2.TabIndex = 8;
            label2.Text = "Select";
            label2.Visible = false;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label1.Location = new Point(1210, 480);
            label1.Name = "label1";
            label1.Size = new Size(49, 19);
            label1.TabIndex = 7;
            label1.Text = "Select";
            // 
            // buttonDriverTruckTrailerGet
            // 
            buttonDriverTruckTrailerGet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonDriverTruckTrailerGet.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            buttonDriverTruckTrailerGet.Location = new Point(1386, 476);
            buttonDriverTruckTrailerGet.Name = "buttonDriverTruckTrailerGet";
            buttonDriverTruckTrailerGet.Size = new Size(83, 27);
            buttonDriverTruckTrailerGet.TabIndex = 6;
            buttonDriverTruckTrailerGet.Text = "Get Data";
            buttonDriverTruckTrailerGet.UseVisualStyleBackColor = true;
            buttonDriverTruckTrailerGet.Click += buttonDriverTruckTrailerGet_Click;
            // 
            // gradientLabelActiveCount
            // 
            gradientLabelActiveCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            gradientLabelActiveCount.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.LightCyan);
            gradientLabelActiveCount.BeforeTouchSize = new Size(256, 23);
            gradientLabelActiveCount.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            gradientLabelActiveCount.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabelActiveCount.Location = new Point(1213, 548);
            gradientLabelActiveCount.Name = "gradientLabelActiveCount";
            gradientLabelActiveCount.Size = new Size(256, 23);
            gradientLabelActiveCount.TabIndex = 5;
            gradientLabelActiveCount.Text = "Carrier";
            gradientLabelActiveCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gradientLabelDOT_Number
            // 
            gradientLabelDOT_Number.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            gradientLabelDOT_Number.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.LightCyan);
            gradientLabelDOT_Number.BeforeTouchSize = new Size(256, 23);
            gradientLabelDOT_Number.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            gradientLabelDOT_Number.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabelDOT_Number.Location = new Point(1213, 517);
            gradientLabelDOT_Number.Name = "gradientLabelDOT_Number";
            gradientLabelDOT_Number.Size = new Size(256, 23);
            gradientLabelDOT_Number.TabIndex = 4;
            gradientLabelDOT_Number.Text = "Carrier";
            gradientLabelDOT_Number.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboBoxDriverTruckTrailerGetDept
            // 
            comboBoxDriverTruckTrailerGetDept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            comboBoxDriverTruckTrailerGetDept.BackColor = Color.LightSkyBlue;
            comboBoxDriverTruckTrailerGetDept.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            comboBoxDriverTruckTrailerGetDept.FormattingEnabled = true;
            comboBoxDriverTruckTrailerGetDept.Items.AddRange(new object[] { "Drivers", "Trucks", "Trailers" });
            comboBoxDriverTruckTrailerGetDept.Location = new Point(1266, 477);
            comboBoxDriverTruckTrailerGetDept.Name = "comboBoxDriverTruckTrailerGetDept";
            comboBoxDriverTruckTrailerGetDept.Size = new Size(121, 25);
            comboBoxDriverTruckTrailerGetDept.TabIndex = 3;
            comboBoxDriverTruckTrailerGetDept.Text = "Trucks";
            // 
            // sfDataGridViolationDetail
            // 
            sfDataGridViolationDetail.AccessibleName = "Table";
            sfDataGridViolationDetail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sfDataGridViolationDetail.Location = new Point(20, 577);
            sfDataGridViolationDetail.Name = "sfDataGridViolationDetail";
            sfDataGridViolationDetail.Size = new Size(909, 123);
            sfDataGridViolationDetail.TabIndex = 2;
            sfDataGridViolationDetail.Text = "sfDataGrid2";
            // 
            // sfDataGridSelectedViolations
            // 
            sfDataGridSelectedViolations.AccessibleName = "Table";
            sfDataGridSelectedViolations.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sfDataGridSelectedViolations.Location = new Point(20, 428);
            sfDataGridSelectedViolations.Name = "sfDataGridSelectedViolations";
            sfDataGridSelectedViolations.Size = new Size(909, 143);
            sfDataGridSelectedViolations.TabIndex = 1;
            sfDataGridSelectedViolations.Text = "sfDataGrid1";
            sfDataGridSelectedViolations.QueryRowStyle += sfDataGridSelectedViolations_QueryRowStyle;
            sfDataGridSelectedViolations.CellClick += sfDataGridSelectedViolations_CellClick;
            // 
            // sfDataGridDriverTruck
            // 
            sfDataGridDriverTruck.AccessibleName = "Table";
            sfDataGridDriverTruck.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            sfDataGridDriverTruck.Location = new Point(20, 25);
            sfDataGridDriverTruck.Name = "sfDataGridDriverTruck";
            sfDataGridDriverTruck.Size = new Size(1461, 397);
            sfDataGridDriverTruck.TabIndex = 0;
            sfDataGridDriverTruck.Text = "sfDataGrid1";
            sfDataGridDriverTruck.QueryCellStyle += SfDataGridDriverTruck_QueryCellStyle;
            sfDataGridDriverTruck.QueryRowStyle += sfDataGridDriverTruck_QueryRowStyle;
            sfDataGridDriverTruck.CellClick += sfDataGridDriverTruck_CellClick;
            sfDataGridDriverTruck.CurrentCellEndEdit += sfDataGridDriverTruck_CurrentCellEndEdit;
            // 
            // tabPageAdvViolations
            // 
            tabPageAdvViolations.Controls.Add(webBrowser1);
            tabPageAdvViolations.Controls.Add(sfDataGridAllViolations);
            tabPageAdvViolations.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tabPageAdvViolations.Image = null;
            tabPageAdvViolations.ImageSize = new Size(16, 16);
            tabPageAdvViolations.Location = new Point(1, 33);
            tabPageAdvViolations.Name = "tabPageAdvViolations";
            tabPageAdvViolations.ShowCloseButton = true;
            tabPageAdvViolations.Size = new Size(1495, 714);
            tabPageAdvViolations.TabFont = new Font("Segoe UI Semibold", 12F);
            tabPageAdvViolations.TabIndex = 2;
            tabPageAdvViolations.Text = "Violations";
            tabPageAdvViolations.ThemesEnabled = false;
            // 
            // webBrowser1
            // 
            webBrowser1.Location = new Point(995, 19);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new Size(484, 564);
            webBrowser1.TabIndex = 1;
            // 
            // sfDataGridAllViolations
            // 
            sfDataGridAllViolations.AccessibleName = "Table";
            sfDataGridAllViolations.Location = new Point(14, 19);
            sfDataGridAllViolations.Name = "sfDataGridAllViolations";
            sfDataGridAllViolations.Size = new Size(975, 564);
            sfDataGridAllViolations.TabIndex = 0;
            sfDataGridAllViolations.Text = "sfDataGrid1";
            // 
            // tabPageAdvSafetyAuditDocuments
            // 
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox9);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox8);
            tabPageAdvSafetyAuditDocuments.Controls.Add(label5);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox7);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox6);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox4);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox2);
            tabPageAdvSafetyAuditDocuments.Controls.Add(groupBox1);
            tabPageAdvSafetyAuditDocuments.Controls.Add(btnGetTrailerDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(dgvGetTrailerDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(cmbGetTrailerDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(label26);
            tabPageAdvSafetyAuditDocuments.Controls.Add(btnGetTruckDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(dgvGetTruckDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(cmbGetTruckDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(label25);
            tabPageAdvSafetyAuditDocuments.Controls.Add(btnGetDriverDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(dgvGetDriverDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(cmbGetDriverDocuments);
            tabPageAdvSafetyAuditDocuments.Controls.Add(label24);
            tabPageAdvSafetyAuditDocuments.Image = null;
            tabPageAdvSafetyAuditDocuments.ImageSize = new Size(16, 16);
            tabPageAdvSafetyAuditDocuments.Location = new Point(1, 33);
            tabPageAdvSafetyAuditDocuments.Name = "tabPageAdvSafetyAuditDocuments";
            tabPageAdvSafetyAuditDocuments.ShowCloseButton = true;
            tabPageAdvSafetyAuditDocuments.Size = new Size(1495, 714);
            toolTipInfo1.Body.Size = new Size(20, 20);
            toolTipInfo1.Body.Text = "Prepare Audit documents";
            toolTipInfo1.Footer.Size = new Size(20, 20);
            toolTipInfo1.Header.Size = new Size(20, 20);
            tabPageAdvSafetyAuditDocuments.SuperTooltip = toolTipInfo1;
            tabPageAdvSafetyAuditDocuments.TabBackColor = Color.LightSkyBlue;
            tabPageAdvSafetyAuditDocuments.TabFont = new Font("Segoe UI Semibold", 12F);
            tabPageAdvSafetyAuditDocuments.TabIndex = 4;
            tabPageAdvSafetyAuditDocuments.Text = "Safety Audit Documents";
            tabPageAdvSafetyAuditDocuments.ThemesEnabled = false;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(lblPeriodicAveRate);
            groupBox9.Controls.Add(btnGetMilesAndRevenue);
            groupBox9.Controls.Add(txtPeriodicRevenue);
            groupBox9.Controls.Add(txtPeriodicMiles);
            groupBox9.Controls.Add(label37);
            groupBox9.Controls.Add(label34);
            groupBox9.Controls.Add(label31);
            groupBox9.Controls.Add(dtpPeriodicEndDate);
            groupBox9.Controls.Add(dtpPeriodicStartDate);
            groupBox9.Controls.Add(label33);
            groupBox9.Font = new Font("Segoe UI Semibold", 10F);
            groupBox9.ForeColor = Color.White;
            groupBox9.Location = new Point(673, 93);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size(277, 165);
            groupBox9.TabIndex = 75;
            groupBox9.TabStop = false;
            groupBox9.Text = "Miles && Revenue Estimates";
            // 
            // lblPeriodicAveRate
            // 
            lblPeriodicAveRate.AutoSize = true;
            lblPeriodicAveRate.Font = new Font("Segoe UI", 10F);
            lblPeriodicAveRate.ForeColor = Color.White;
            lblPeriodicAveRate.Location = new Point(73, 136);
            lblPeriodicAveRate.Name = "lblPeriodicAveRate";
            lblPeriodicAveRate.Size = new Size(78, 19);
            lblPeriodicAveRate.TabIndex = 16;
            lblPeriodicAveRate.Text = "$ 0.00/mile";
            // 
            // btnGetMilesAndRevenue
            // 
            btnGetMilesAndRevenue.ForeColor = Color.Black;
            btnGetMilesAndRevenue.Location = new Point(187, 83);
            btnGetMilesAndRevenue.Name = "btnGetMilesAndRevenue";
            btnGetMilesAndRevenue.Size = new Size(75, 50);
            btnGetMilesAndRevenue.TabIndex = 15;
            btnGetMilesAndRevenue.Text = "Click to Calculate";
            btnGetMilesAndRevenue.UseVisualStyleBackColor = true;
            btnGetMilesAndRevenue.Click += btnGetMilesAndRevenue_Click;
            // 
            // txtPeriodicRevenue
            // 
            txtPeriodicRevenue.Location = new Point(77, 108);
            txtPeriodicRevenue.Name = "txtPeriodicRevenue";
            txtPeriodicRevenue.Size = new Size(100, 25);
            txtPeriodicRevenue.TabIndex = 14;
            txtPeriodicRevenue.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPeriodicMiles
            // 
            txtPeriodicMiles.Location = new Point(77, 83);
            txtPeriodicMiles.Name = "txtPeriodicMiles";
            txtPeriodicMiles.Size = new Size(100, 25);
            txtPeriodicMiles.TabIndex = 13;
            txtPeriodicMiles.TextAlign = HorizontalAlignment.Right;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Font = new Font("Segoe UI", 10F);
            label37.ForeColor = Color.White;
            label37.Location = new Point(7, 108);
            label37.Name = "label37";
            label37.Size = new Size(64, 19);
            label37.TabIndex = 12;
            label37.Text = "Revenue:";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Font = new Font("Segoe UI", 10F);
            label34.ForeColor = Color.White;
            label34.Location = new Point(6, 86);
            label34.Name = "label34";
            label34.Size = new Size(44, 19);
            label34.TabIndex = 11;
            label34.Text = "Miles:";
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Font = new Font("Segoe UI", 10F);
            label31.ForeColor = Color.White;
            label31.Location = new Point(8, 31);
            label31.Name = "label31";
            label31.Size = new Size(191, 19);
            label31.TabIndex = 2;
            label31.Text = "Miles  && Revenue Date Range";
            // 
            // dtpPeriodicEndDate
            // 
            dtpPeriodicEndDate.Format = DateTimePickerFormat.Short;
            dtpPeriodicEndDate.Location = new Point(152, 53);
            dtpPeriodicEndDate.Name = "dtpPeriodicEndDate";
            dtpPeriodicEndDate.Size = new Size(110, 25);
            dtpPeriodicEndDate.TabIndex = 10;
            // 
            // dtpPeriodicStartDate
            // 
            dtpPeriodicStartDate.Format = DateTimePickerFormat.Short;
            dtpPeriodicStartDate.Location = new Point(12, 53);
            dtpPeriodicStartDate.Name = "dtpPeriodicStartDate";
            dtpPeriodicStartDate.Size = new Size(110, 25);
            dtpPeriodicStartDate.TabIndex = 9;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Font = new Font("Segoe UI", 10F);
            label33.ForeColor = Color.White;
            label33.Location = new Point(125, 56);
            label33.Name = "label33";
            label33.Size = new Size(22, 19);
            label33.TabIndex = 8;
            label33.Text = "to";
            // 
            // groupBox8
            // 
            groupBox8.BackColor = SystemColors.InactiveCaption;
            groupBox8.Controls.Add(label22);
            groupBox8.Controls.Add(label23);
            groupBox8.Controls.Add(cmbTrailerDocumentTrailer);
            groupBox8.Controls.Add(label21);
            groupBox8.Controls.Add(dtpTrailerDocumentFrom);
            groupBox8.Controls.Add(dtpTrailerDocumentTo);
            groupBox8.Controls.Add(btnTrailerDocumentGet);
            groupBox8.Font = new Font("Segoe UI Semibold", 10F);
            groupBox8.Location = new Point(55, 550);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size(404, 126);
            groupBox8.TabIndex = 74;
            groupBox8.TabStop = false;
            groupBox8.Text = "Get Trailer Maintenance Records";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new Font("Segoe UI", 10F);
            label22.ForeColor = Color.Black;
            label22.Location = new Point(6, 58);
            label22.Name = "label22";
            label22.Size = new Size(41, 19);
            label22.TabIndex = 32;
            label22.Text = "From";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new Font("Segoe UI", 10F);
            label23.ForeColor = Color.Black;
            label23.Location = new Point(6, 26);
            label23.Name = "label23";
            label23.Size = new Size(45, 19);
            label23.TabIndex = 30;
            label23.Text = "Trailer";
            // 
            // cmbTrailerDocumentTrailer
            // 
            cmbTrailerDocumentTrailer.FormattingEnabled = true;
            cmbTrailerDocumentTrailer.Location = new Point(93, 23);
            cmbTrailerDocumentTrailer.Name = "cmbTrailerDocumentTrailer";
            cmbTrailerDocumentTrailer.Size = new Size(295, 25);
            cmbTrailerDocumentTrailer.TabIndex = 31;
            cmbTrailerDocumentTrailer.Enter += Cmb_Enter;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new Font("Segoe UI", 10F);
            label21.ForeColor = Color.Black;
            label21.Location = new Point(209, 58);
            label21.Name = "label21";
            label21.Size = new Size(23, 19);
            label21.TabIndex = 33;
            label21.Text = "To";
            // 
            // dtpTrailerDocumentFrom
            // 
            dtpTrailerDocumentFrom.Format = DateTimePickerFormat.Short;
            dtpTrailerDocumentFrom.Location = new Point(93, 55);
            dtpTrailerDocumentFrom.Name = "dtpTrailerDocumentFrom";
            dtpTrailerDocumentFrom.Size = new Size(110, 25);
            dtpTrailerDocumentFrom.TabIndex = 34;
            // 
            // dtpTrailerDocumentTo
            // 
            dtpTrailerDocumentTo.Format = DateTimePickerFormat.Short;
            dtpTrailerDocumentTo.Location = new Point(278, 55);
            dtpTrailerDocumentTo.Name = "dtpTrailerDocumentTo";
            dtpTrailerDocumentTo.Size = new Size(110, 25);
            dtpTrailerDocumentTo.TabIndex = 35;
            // 
            // btnTrailerDocumentGet
            // 
            btnTrailerDocumentGet.Font = new Font("Segoe UI", 10F);
            btnTrailerDocumentGet.Location = new Point(176, 89);
            btnTrailerDocumentGet.Name = "btnTrailerDocumentGet";
            btnTrailerDocumentGet.Size = new Size(212, 29);
            btnTrailerDocumentGet.TabIndex = 36;
            btnTrailerDocumentGet.Text = "Get Trailer Maintenance Data";
            btnTrailerDocumentGet.UseVisualStyleBackColor = true;
            btnTrailerDocumentGet.Click += btnTrailerDocumentGet_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 10F);
            label5.ForeColor = Color.Black;
            label5.Location = new Point(482, 373);
            label5.Name = "label5";
            label5.Size = new Size(88, 19);
            label5.TabIndex = 56;
            label5.Text = "Lists for DOT";
            label5.Visible = false;
            // 
            // groupBox7
            // 
            groupBox7.BackColor = SystemColors.InactiveCaption;
            groupBox7.Controls.Add(label20);
            groupBox7.Controls.Add(cmbTruckDocumentTruck);
            groupBox7.Controls.Add(label19);
            groupBox7.Controls.Add(label18);
            groupBox7.Controls.Add(dtpTruckDocumentFrom);
            groupBox7.Controls.Add(dtpTruckDocumentTo);
            groupBox7.Controls.Add(btnTruckDocumentGet);
            groupBox7.Font = new Font("Segoe UI Semibold", 10F);
            groupBox7.Location = new Point(55, 418);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(404, 126);
            groupBox7.TabIndex = 73;
            groupBox7.TabStop = false;
            groupBox7.Text = "Get Truck Maintenance Records";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new Font("Segoe UI", 10F);
            label20.ForeColor = Color.Black;
            label20.Location = new Point(6, 26);
            label20.Name = "label20";
            label20.Size = new Size(41, 19);
            label20.TabIndex = 23;
            label20.Text = "Truck";
            // 
            // cmbTruckDocumentTruck
            // 
            cmbTruckDocumentTruck.FormattingEnabled = true;
            cmbTruckDocumentTruck.Location = new Point(93, 23);
            cmbTruckDocumentTruck.Name = "cmbTruckDocumentTruck";
            cmbTruckDocumentTruck.Size = new Size(295, 25);
            cmbTruckDocumentTruck.TabIndex = 24;
            cmbTruckDocumentTruck.Enter += Cmb_Enter;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new Font("Segoe UI", 10F);
            label19.ForeColor = Color.Black;
            label19.Location = new Point(6, 58);
            label19.Name = "label19";
            label19.Size = new Size(41, 19);
            label19.TabIndex = 25;
            label19.Text = "From";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new Font("Segoe UI", 10F);
            label18.ForeColor = Color.Black;
            label18.Location = new Point(209, 58);
            label18.Name = "label18";
            label18.Size = new Size(23, 19);
            label18.TabIndex = 26;
            label18.Text = "To";
            // 
            // dtpTruckDocumentFrom
            // 
            dtpTruckDocumentFrom.Format = DateTimePickerFormat.Short;
            dtpTruckDocumentFrom.Location = new Point(93, 55);
            dtpTruckDocumentFrom.Name = "dtpTruckDocumentFrom";
            dtpTruckDocumentFrom.Size = new Size(110, 25);
            dtpTruckDocumentFrom.TabIndex = 27;
            // 
            // dtpTruckDocumentTo
            // 
            dtpTruckDocumentTo.Format = DateTimePickerFormat.Short;
            dtpTruckDocumentTo.Location = new Point(278, 55);
            dtpTruckDocumentTo.Name = "dtpTruckDocumentTo";
            dtpTruckDocumentTo.Size = new Size(110, 25);
            dtpTruckDocumentTo.TabIndex = 28;
            // 
            // btnTruckDocumentGet
            // 
            btnTruckDocumentGet.Font = new Font("Segoe UI", 10F);
            btnTruckDocumentGet.Location = new Point(176, 89);
            btnTruckDocumentGet.Name = "btnTruckDocumentGet";
            btnTruckDocumentGet.Size = new Size(212, 29);
            btnTruckDocumentGet.TabIndex = 29;
            btnTruckDocumentGet.Text = "Get Truck Maintenance Data";
            btnTruckDocumentGet.UseVisualStyleBackColor = true;
            btnTruckDocumentGet.Click += btnTruckDocumentGet_Click;
            // 
            // groupBox6
            // 
            groupBox6.BackColor = SystemColors.InactiveCaption;
            groupBox6.Controls.Add(cmbFuelDocumentDriver);
            groupBox6.Controls.Add(label17);
            groupBox6.Controls.Add(dtpFuelDocumentFrom);
            groupBox6.Controls.Add(label16);
            groupBox6.Controls.Add(dtpFuelDocumentTo);
            groupBox6.Controls.Add(label15);
            groupBox6.Controls.Add(btnFuelDocumentGet);
            groupBox6.Font = new Font("Segoe UI Semibold", 10F);
            groupBox6.Location = new Point(55, 286);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(404, 126);
            groupBox6.TabIndex = 72;
            groupBox6.TabStop = false;
            groupBox6.Text = "Get Fuel Transaction Data";
            // 
            // cmbFuelDocumentDriver
            // 
            cmbFuelDocumentDriver.FormattingEnabled = true;
            cmbFuelDocumentDriver.Location = new Point(93, 23);
            cmbFuelDocumentDriver.Name = "cmbFuelDocumentDriver";
            cmbFuelDocumentDriver.Size = new Size(295, 25);
            cmbFuelDocumentDriver.TabIndex = 17;
            cmbFuelDocumentDriver.Enter += Cmb_Enter;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Segoe UI", 10F);
            label17.ForeColor = Color.Black;
            label17.Location = new Point(6, 26);
            label17.Name = "label17";
            label17.Size = new Size(46, 19);
            label17.TabIndex = 16;
            label17.Text = "Driver";
            // 
            // dtpFuelDocumentFrom
            // 
            dtpFuelDocumentFrom.Format = DateTimePickerFormat.Short;
            dtpFuelDocumentFrom.Location = new Point(93, 56);
            dtpFuelDocumentFrom.Name = "dtpFuelDocumentFrom";
            dtpFuelDocumentFrom.Size = new Size(110, 25);
            dtpFuelDocumentFrom.TabIndex = 20;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Segoe UI", 10F);
            label16.ForeColor = Color.Black;
            label16.Location = new Point(6, 59);
            label16.Name = "label16";
            label16.Size = new Size(70, 19);
            label16.TabIndex = 18;
            label16.Text = "Fuel From";
            // 
            // dtpFuelDocumentTo
            // 
            dtpFuelDocumentTo.Format = DateTimePickerFormat.Short;
            dtpFuelDocumentTo.Location = new Point(278, 56);
            dtpFuelDocumentTo.Name = "dtpFuelDocumentTo";
            dtpFuelDocumentTo.Size = new Size(110, 25);
            dtpFuelDocumentTo.TabIndex = 21;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new Font("Segoe UI", 10F);
            label15.ForeColor = Color.Black;
            label15.Location = new Point(209, 59);
            label15.Name = "label15";
            label15.Size = new Size(52, 19);
            label15.TabIndex = 19;
            label15.Text = "Fuel To";
            // 
            // btnFuelDocumentGet
            // 
            btnFuelDocumentGet.Font = new Font("Segoe UI", 10F);
            btnFuelDocumentGet.Location = new Point(176, 89);
            btnFuelDocumentGet.Name = "btnFuelDocumentGet";
            btnFuelDocumentGet.Size = new Size(212, 29);
            btnFuelDocumentGet.TabIndex = 22;
            btnFuelDocumentGet.Text = "Get Fuel Data";
            btnFuelDocumentGet.UseVisualStyleBackColor = true;
            btnFuelDocumentGet.Click += btnFuelDocumentGet_Click;
            // 
            // groupBox4
            // 
            groupBox4.BackColor = SystemColors.InactiveCaption;
            groupBox4.Controls.Add(cmbSettlementDocumentDriver);
            groupBox4.Controls.Add(label14);
            groupBox4.Controls.Add(dtpSettlementDocumentFrom);
            groupBox4.Controls.Add(label13);
            groupBox4.Controls.Add(dtpSettlementDocumentTo);
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(btnSettlementDocumentGet);
            groupBox4.Font = new Font("Segoe UI Semibold", 10F);
            groupBox4.Location = new Point(55, 154);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(404, 126);
            groupBox4.TabIndex = 71;
            groupBox4.TabStop = false;
            groupBox4.Text = "Get Driver Settlements";
            // 
            // cmbSettlementDocumentDriver
            // 
            cmbSettlementDocumentDriver.FormattingEnabled = true;
            cmbSettlementDocumentDriver.Location = new Point(93, 23);
            cmbSettlementDocumentDriver.Name = "cmbSettlementDocumentDriver";
            cmbSettlementDocumentDriver.Size = new Size(295, 25);
            cmbSettlementDocumentDriver.TabIndex = 10;
            cmbSettlementDocumentDriver.Enter += Cmb_Enter;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Segoe UI", 10F);
            label14.ForeColor = Color.Black;
            label14.Location = new Point(6, 26);
            label14.Name = "label14";
            label14.Size = new Size(46, 19);
            label14.TabIndex = 9;
            label14.Text = "Driver";
            // 
            // dtpSettlementDocumentFrom
            // 
            dtpSettlementDocumentFrom.Format = DateTimePickerFormat.Short;
            dtpSettlementDocumentFrom.Location = new Point(93, 56);
            dtpSettlementDocumentFrom.Name = "dtpSettlementDocumentFrom";
            dtpSettlementDocumentFrom.Size = new Size(110, 25);
            dtpSettlementDocumentFrom.TabIndex = 13;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Segoe UI", 10F);
            label13.ForeColor = Color.Black;
            label13.Location = new Point(6, 59);
            label13.Name = "label13";
            label13.Size = new Size(87, 19);
            label13.TabIndex = 11;
            label13.Text = "Settled From";
            // 
            // dtpSettlementDocumentTo
            // 
            dtpSettlementDocumentTo.Format = DateTimePickerFormat.Short;
            dtpSettlementDocumentTo.Location = new Point(278, 56);
            dtpSettlementDocumentTo.Name = "dtpSettlementDocumentTo";
            dtpSettlementDocumentTo.Size = new Size(110, 25);
            dtpSettlementDocumentTo.TabIndex = 14;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Segoe UI", 10F);
            label12.ForeColor = Color.Black;
            label12.Location = new Point(209, 59);
            label12.Name = "label12";
            label12.Size = new Size(69, 19);
            label12.TabIndex = 12;
            label12.Text = "Settled To";
            // 
            // btnSettlementDocumentGet
            // 
            btnSettlementDocumentGet.Font = new Font("Segoe UI", 10F);
            btnSettlementDocumentGet.Location = new Point(176, 89);
            btnSettlementDocumentGet.Name = "btnSettlementDocumentGet";
            btnSettlementDocumentGet.Size = new Size(212, 29);
            btnSettlementDocumentGet.TabIndex = 15;
            btnSettlementDocumentGet.Text = "Get Settlements";
            btnSettlementDocumentGet.UseVisualStyleBackColor = true;
            btnSettlementDocumentGet.Click += btnSettlementDocumentGet_Click;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = SystemColors.InactiveCaption;
            groupBox2.Controls.Add(cmbLoadDocumentDriver);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(dtpLoadDocumentTo);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(dtpLoadDocumentFrom);
            groupBox2.Controls.Add(btnLoadDocumentGet);
            groupBox2.Font = new Font("Segoe UI Semibold", 10F);
            groupBox2.Location = new Point(55, 22);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(404, 126);
            groupBox2.TabIndex = 70;
            groupBox2.TabStop = false;
            groupBox2.Text = "Get Rate Confirmations && BOLs";
            // 
            // cmbLoadDocumentDriver
            // 
            cmbLoadDocumentDriver.FormattingEnabled = true;
            cmbLoadDocumentDriver.Location = new Point(93, 23);
            cmbLoadDocumentDriver.Name = "cmbLoadDocumentDriver";
            cmbLoadDocumentDriver.Size = new Size(295, 25);
            cmbLoadDocumentDriver.TabIndex = 3;
            cmbLoadDocumentDriver.Enter += Cmb_Enter;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 10F);
            label6.ForeColor = Color.Black;
            label6.Location = new Point(6, 26);
            label6.Name = "label6";
            label6.Size = new Size(46, 19);
            label6.TabIndex = 2;
            label6.Text = "Driver";
            // 
            // dtpLoadDocumentTo
            // 
            dtpLoadDocumentTo.Format = DateTimePickerFormat.Short;
            dtpLoadDocumentTo.Location = new Point(278, 58);
            dtpLoadDocumentTo.Name = "dtpLoadDocumentTo";
            dtpLoadDocumentTo.Size = new Size(110, 25);
            dtpLoadDocumentTo.TabIndex = 7;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Segoe UI", 10F);
            label7.ForeColor = Color.Black;
            label7.Location = new Point(6, 61);
            label7.Name = "label7";
            label7.Size = new Size(81, 19);
            label7.TabIndex = 4;
            label7.Text = "Loads From";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Segoe UI", 10F);
            label8.ForeColor = Color.Black;
            label8.Location = new Point(209, 61);
            label8.Name = "label8";
            label8.Size = new Size(63, 19);
            label8.TabIndex = 5;
            label8.Text = "Loads To";
            // 
            // dtpLoadDocumentFrom
            // 
            dtpLoadDocumentFrom.Format = DateTimePickerFormat.Short;
            dtpLoadDocumentFrom.Location = new Point(93, 58);
            dtpLoadDocumentFrom.Name = "dtpLoadDocumentFrom";
            dtpLoadDocumentFrom.Size = new Size(110, 25);
            dtpLoadDocumentFrom.TabIndex = 6;
            // 
            // btnLoadDocumentGet
            // 
            btnLoadDocumentGet.Font = new Font("Segoe UI", 10F);
            btnLoadDocumentGet.Location = new Point(176, 89);
            btnLoadDocumentGet.Name = "btnLoadDocumentGet";
            btnLoadDocumentGet.Size = new Size(212, 29);
            btnLoadDocumentGet.TabIndex = 8;
            btnLoadDocumentGet.Text = "Get Load Documents";
            btnLoadDocumentGet.UseVisualStyleBackColor = true;
            btnLoadDocumentGet.Click += btnLoadDocumentGet_Click;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = SystemColors.InactiveCaption;
            groupBox1.Controls.Add(label38);
            groupBox1.Controls.Add(btnGetAuditLists);
            groupBox1.Font = new Font("Segoe UI Semibold", 10F);
            groupBox1.Location = new Point(673, 22);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(277, 68);
            groupBox1.TabIndex = 69;
            groupBox1.TabStop = false;
            groupBox1.Text = "Get Lists (Driver,Vehicle && Accident)";
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Font = new Font("Segoe UI", 10F);
            label38.ForeColor = Color.Black;
            label38.Location = new Point(17, 35);
            label38.Name = "label38";
            label38.Size = new Size(88, 19);
            label38.TabIndex = 2;
            label38.Text = "Lists for DOT";
            // 
            // btnGetAuditLists
            // 
            btnGetAuditLists.Font = new Font("Segoe UI", 10F);
            btnGetAuditLists.Location = new Point(111, 31);
            btnGetAuditLists.Name = "btnGetAuditLists";
            btnGetAuditLists.Size = new Size(119, 29);
            btnGetAuditLists.TabIndex = 1;
            btnGetAuditLists.Text = "Get Audit Lists";
            btnGetAuditLists.UseVisualStyleBackColor = true;
            btnGetAuditLists.Click += btnGetAuditLists_Click;
            // 
            // btnGetTrailerDocuments
            // 
            btnGetTrailerDocuments.Font = new Font("Segoe UI", 10F);
            btnGetTrailerDocuments.Location = new Point(1066, 642);
            btnGetTrailerDocuments.Name = "btnGetTrailerDocuments";
            btnGetTrailerDocuments.Size = new Size(387, 29);
            btnGetTrailerDocuments.TabIndex = 68;
            btnGetTrailerDocuments.Text = "Get Trailer Documents";
            btnGetTrailerDocuments.UseVisualStyleBackColor = true;
            btnGetTrailerDocuments.Click += btnGetTrailerDocuments_Click;
            // 
            // dgvGetTrailerDocuments
            // 
            dgvGetTrailerDocuments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvGetTrailerDocuments.Location = new Point(1066, 404);
            dgvGetTrailerDocuments.Name = "dgvGetTrailerDocuments";
            dgvGetTrailerDocuments.Size = new Size(387, 230);
            dgvGetTrailerDocuments.TabIndex = 67;
            // 
            // cmbGetTrailerDocuments
            // 
            cmbGetTrailerDocuments.FormattingEnabled = true;
            cmbGetTrailerDocuments.Location = new Point(1066, 373);
            cmbGetTrailerDocuments.Name = "cmbGetTrailerDocuments";
            cmbGetTrailerDocuments.Size = new Size(387, 21);
            cmbGetTrailerDocuments.TabIndex = 66;
            cmbGetTrailerDocuments.SelectedIndexChanged += cmbGetTrailerDocuments_SelectedIndexChanged;
            cmbGetTrailerDocuments.Enter += Cmb_Enter;
            cmbGetTrailerDocuments.Leave += cmb_Leave;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new Font("Segoe UI Semibold", 10F);
            label26.ForeColor = Color.Black;
            label26.Location = new Point(1062, 351);
            label26.Name = "label26";
            label26.Size = new Size(90, 19);
            label26.TabIndex = 65;
            label26.Text = "Select Trailer";
            // 
            // btnGetTruckDocuments
            // 
            btnGetTruckDocuments.Font = new Font("Segoe UI", 10F);
            btnGetTruckDocuments.Location = new Point(673, 642);
            btnGetTruckDocuments.Name = "btnGetTruckDocuments";
            btnGetTruckDocuments.Size = new Size(387, 29);
            btnGetTruckDocuments.TabIndex = 64;
            btnGetTruckDocuments.Text = "Get Truck Documents";
            btnGetTruckDocuments.UseVisualStyleBackColor = true;
            btnGetTruckDocuments.Click += btnGetTruckDocuments_Click;
            // 
            // dgvGetTruckDocuments
            // 
            dgvGetTruckDocuments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvGetTruckDocuments.Location = new Point(673, 404);
            dgvGetTruckDocuments.Name = "dgvGetTruckDocuments";
            dgvGetTruckDocuments.Size = new Size(387, 230);
            dgvGetTruckDocuments.TabIndex = 63;
            // 
            // cmbGetTruckDocuments
            // 
            cmbGetTruckDocuments.FormattingEnabled = true;
            cmbGetTruckDocuments.Location = new Point(673, 373);
            cmbGetTruckDocuments.Name = "cmbGetTruckDocuments";
            cmbGetTruckDocuments.Size = new Size(387, 21);
            cmbGetTruckDocuments.TabIndex = 62;
            cmbGetTruckDocuments.SelectedIndexChanged += cmbGetTruckDocuments_SelectedIndexChanged;
            cmbGetTruckDocuments.Enter += Cmb_Enter;
            cmbGetTruckDocuments.Leave += cmb_Leave;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new Font("Segoe UI Semibold", 10F);
            label25.ForeColor = Color.Black;
            label25.Location = new Point(670, 351);
            label25.Name = "label25";
            label25.Size = new Size(85, 19);
            label25.TabIndex = 61;
            label25.Text = "Select Truck";
            // 
            // btnGetDriverDocuments
            // 
            btnGetDriverDocuments.Font = new Font("Segoe UI", 10F);
            btnGetDriverDocuments.Location = new Point(1065, 313);
            btnGetDriverDocuments.Name = "btnGetDriverDocuments";
            btnGetDriverDocuments.Size = new Size(387, 29);
            btnGetDriverDocuments.TabIndex = 60;
            btnGetDriverDocuments.Text = "Get Driver Documents";
            btnGetDriverDocuments.UseVisualStyleBackColor = true;
            btnGetDriverDocuments.Click += btnGetDriverDocuments_Click;
            // 
            // dgvGetDriverDocuments
            // 
            dgvGetDriverDocuments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvGetDriverDocuments.Location = new Point(1065, 75);
            dgvGetDriverDocuments.Name = "dgvGetDriverDocuments";
            dgvGetDriverDocuments.Size = new Size(387, 230);
            dgvGetDriverDocuments.TabIndex = 59;
            // 
            // cmbGetDriverDocuments
            // 
            cmbGetDriverDocuments.FormattingEnabled = true;
            cmbGetDriverDocuments.Location = new Point(1065, 44);
            cmbGetDriverDocuments.Name = "cmbGetDriverDocuments";
            cmbGetDriverDocuments.Size = new Size(387, 21);
            cmbGetDriverDocuments.TabIndex = 58;
            cmbGetDriverDocuments.SelectedIndexChanged += cmbGetDriverDocuments_SelectedIndexChanged;
            cmbGetDriverDocuments.Enter += Cmb_Enter;
            cmbGetDriverDocuments.Leave += cmb_Leave;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new Font("Segoe UI Semibold", 10F);
            label24.ForeColor = Color.Black;
            label24.Location = new Point(1062, 22);
            label24.Name = "label24";
            label24.Size = new Size(89, 19);
            label24.TabIndex = 57;
            label24.Text = "Select Driver";
            // 
            // tabPageAdvViolationsAndDriverNotices
            // 
            tabPageAdvViolationsAndDriverNotices.Controls.Add(panelSafetyViolationWarning);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(webBrowserViolationQuestionSearchHolder);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(webBrowserViolationRegulationSearchHolder);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(splitContainer1);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(btnSafetySendDocumentsDocuSign);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(btnGetGuidance);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(btnSafetySendGuidance);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(groupBoxViolationsSearch);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(groupBoxViolationDescriptionsAndDisciplinaryAction);
            tabPageAdvViolationsAndDriverNotices.Controls.Add(groupBoxSearchExtra);
            tabPageAdvViolationsAndDriverNotices.Image = null;
            tabPageAdvViolationsAndDriverNotices.ImageSize = new Size(16, 16);
            tabPageAdvViolationsAndDriverNotices.Location = new Point(1, 33);
            tabPageAdvViolationsAndDriverNotices.Name = "tabPageAdvViolationsAndDriverNotices";
            tabPageAdvViolationsAndDriverNotices.ShowCloseButton = true;
            tabPageAdvViolationsAndDriverNotices.Size = new Size(1495, 714);
            tabPageAdvViolationsAndDriverNotices.TabBackColor = Color.Orange;
            tabPageAdvViolationsAndDriverNotices.TabFont = new Font("Segoe UI Semibold", 12F);
            tabPageAdvViolationsAndDriverNotices.TabIndex = 5;
            tabPageAdvViolationsAndDriverNotices.Text = "Violations And Driver Notices";
            tabPageAdvViolationsAndDriverNotices.ThemesEnabled = false;
            // 
            // panelSafetyViolationWarning
            // 
            panelSafetyViolationWarning.BackColor = Color.AliceBlue;
            panelSafetyViolationWarning.BorderStyle = BorderStyle.Fixed3D;
            panelSafetyViolationWarning.Controls.Add(lblSafetyViolationWarningStatusUpdate);
            panelSafetyViolationWarning.Controls.Add(cbxSafetyViolationWarningEmailAllDrivers);
            panelSafetyViolationWarning.Controls.Add(cbxSafetyViolationWarningUseGmail);
            panelSafetyViolationWarning.Controls.Add(webBrowserDriverSafety);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningDocumentTemplate);
            panelSafetyViolationWarning.Controls.Add(label507);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningSafetyDeptEmail);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningSafetyDeptPerson);
            panelSafetyViolationWarning.Controls.Add(label504);
            panelSafetyViolationWarning.Controls.Add(label503);
            panelSafetyViolationWarning.Controls.Add(rtxtSafetyViolationWarningDriverInfo);
            panelSafetyViolationWarning.Controls.Add(btnSafetyViolationWarningExit);
            panelSafetyViolationWarning.Controls.Add(btnSafetyViolationWarningSendLetter);
            panelSafetyViolationWarning.Controls.Add(rtxtSafetyViolationWarningActionInfo);
            panelSafetyViolationWarning.Controls.Add(rtxtSafetyViolationWarningViolationInfo);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningAction);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningViolation);
            panelSafetyViolationWarning.Controls.Add(cmbSafetyViolationWarningDriverNumber);
            panelSafetyViolationWarning.Controls.Add(label502);
            panelSafetyViolationWarning.Controls.Add(label500);
            panelSafetyViolationWarning.Controls.Add(label501);
            panelSafetyViolationWarning.Controls.Add(label499);
            panelSafetyViolationWarning.Controls.Add(label498);
            panelSafetyViolationWarning.Controls.Add(label497);
            panelSafetyViolationWarning.Location = new Point(484, 123);
            panelSafetyViolationWarning.Name = "panelSafetyViolationWarning";
            panelSafetyViolationWarning.Size = new Size(527, 469);
            panelSafetyViolationWarning.TabIndex = 499;
            panelSafetyViolationWarning.Visible = false;
            // 
            // lblSafetyViolationWarningStatusUpdate
            // 
            lblSafetyViolationWarningStatusUpdate.AutoSize = true;
            lblSafetyViolationWarningStatusUpdate.BackColor = Color.Orange;
            lblSafetyViolationWarningStatusUpdate.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblSafetyViolationWarningStatusUpdate.Location = new Point(290, 281);
            lblSafetyViolationWarningStatusUpdate.Name = "lblSafetyViolationWarningStatusUpdate";
            lblSafetyViolationWarningStatusUpdate.Size = new Size(66, 19);
            lblSafetyViolationWarningStatusUpdate.TabIndex = 421;
            lblSafetyViolationWarningStatusUpdate.Text = "label511";
            // 
            // cbxSafetyViolationWarningEmailAllDrivers
            // 
            cbxSafetyViolationWarningEmailAllDrivers.AutoSize = true;
            cbxSafetyViolationWarningEmailAllDrivers.Font = new Font("Segoe UI", 10F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            cbxSafetyViolationWarningEmailAllDrivers.Location = new Point(126, 437);
            cbxSafetyViolationWarningEmailAllDrivers.Name = "cbxSafetyViolationWarningEmailAllDrivers";
            cbxSafetyViolationWarningEmailAllDrivers.Size = new Size(137, 23);
            cbxSafetyViolationWarningEmailAllDrivers.TabIndex = 420;
            cbxSafetyViolationWarningEmailAllDrivers.Text = "Email All Drivers";
            cbxSafetyViolationWarningEmailAllDrivers.UseVisualStyleBackColor = true;
            // 
            // cbxSafetyViolationWarningUseGmail
            // 
            cbxSafetyViolationWarningUseGmail.AutoSize = true;
            cbxSafetyViolationWarningUseGmail.Font = new Font("Segoe UI", 10F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            cbxSafetyViolationWarningUseGmail.Location = new Point(12, 438);
            cbxSafetyViolationWarningUseGmail.Name = "cbxSafetyViolationWarningUseGmail";
            cbxSafetyViolationWarningUseGmail.Size = new Size(94, 23);
            cbxSafetyViolationWarningUseGmail.TabIndex = 419;
            cbxSafetyViolationWarningUseGmail.Text = "Use Gmail";
            cbxSafetyViolationWarningUseGmail.UseVisualStyleBackColor = true;
            // 
            // webBrowserDriverSafety
            // 
            webBrowserDriverSafety.Location = new Point(209, 97);
            webBrowserDriverSafety.MinimumSize = new Size(20, 20);
            webBrowserDriverSafety.Name = "webBrowserDriverSafety";
            webBrowserDriverSafety.Size = new Size(118, 157);
            webBrowserDriverSafety.TabIndex = 418;
            webBrowserDriverSafety.Visible = false;
            // 
            // cmbSafetyViolationWarningDocumentTemplate
            // 
            cmbSafetyViolationWarningDocumentTemplate.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningDocumentTemplate.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningDocumentTemplate.FormattingEnabled = true;
            cmbSafetyViolationWarningDocumentTemplate.Items.AddRange(new object[] { "Certification of Violations", "Violation Warning  Letter" });
            cmbSafetyViolationWarningDocumentTemplate.Location = new Point(246, 152);
            cmbSafetyViolationWarningDocumentTemplate.Name = "cmbSafetyViolationWarningDocumentTemplate";
            cmbSafetyViolationWarningDocumentTemplate.Size = new Size(262, 25);
            cmbSafetyViolationWarningDocumentTemplate.TabIndex = 400;
            // 
            // label507
            // 
            label507.AutoSize = true;
            label507.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label507.Location = new Point(15, 155);
            label507.Name = "label507";
            label507.Size = new Size(201, 19);
            label507.TabIndex = 405;
            label507.Text = "Select Doc. Template To Use:";
            // 
            // cmbSafetyViolationWarningSafetyDeptEmail
            // 
            cmbSafetyViolationWarningSafetyDeptEmail.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningSafetyDeptEmail.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningSafetyDeptEmail.FormattingEnabled = true;
            cmbSafetyViolationWarningSafetyDeptEmail.Location = new Point(155, 393);
            cmbSafetyViolationWarningSafetyDeptEmail.Name = "cmbSafetyViolationWarningSafetyDeptEmail";
            cmbSafetyViolationWarningSafetyDeptEmail.Size = new Size(353, 25);
            cmbSafetyViolationWarningSafetyDeptEmail.TabIndex = 404;
            // 
            // cmbSafetyViolationWarningSafetyDeptPerson
            // 
            cmbSafetyViolationWarningSafetyDeptPerson.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningSafetyDeptPerson.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningSafetyDeptPerson.FormattingEnabled = true;
            cmbSafetyViolationWarningSafetyDeptPerson.Location = new Point(155, 366);
            cmbSafetyViolationWarningSafetyDeptPerson.Name = "cmbSafetyViolationWarningSafetyDeptPerson";
            cmbSafetyViolationWarningSafetyDeptPerson.Size = new Size(353, 25);
            cmbSafetyViolationWarningSafetyDeptPerson.TabIndex = 403;
            // 
            // label504
            // 
            label504.AutoSize = true;
            label504.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label504.Location = new Point(15, 396);
            label504.Name = "label504";
            label504.Size = new Size(131, 19);
            label504.TabIndex = 402;
            label504.Text = "Safety Dept Email:";
            // 
            // label503
            // 
            label503.AutoSize = true;
            label503.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label503.Location = new Point(15, 369);
            label503.Name = "label503";
            label503.Size = new Size(141, 19);
            label503.TabIndex = 401;
            label503.Text = "Safety Dept Person:";
            // 
            // rtxtSafetyViolationWarningDriverInfo
            // 
            rtxtSafetyViolationWarningDriverInfo.BackColor = SystemColors.Info;
            rtxtSafetyViolationWarningDriverInfo.Font = new Font("Segoe UI", 10F);
            rtxtSafetyViolationWarningDriverInfo.Location = new Point(251, 51);
            rtxtSafetyViolationWarningDriverInfo.Name = "rtxtSafetyViolationWarningDriverInfo";
            rtxtSafetyViolationWarningDriverInfo.Size = new Size(257, 25);
            rtxtSafetyViolationWarningDriverInfo.TabIndex = 397;
            rtxtSafetyViolationWarningDriverInfo.Text = "";
            // 
            // btnSafetyViolationWarningExit
            // 
            btnSafetyViolationWarningExit.BackColor = Color.Navy;
            btnSafetyViolationWarningExit.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSafetyViolationWarningExit.ForeColor = Color.White;
            btnSafetyViolationWarningExit.Location = new Point(465, 434);
            btnSafetyViolationWarningExit.Name = "btnSafetyViolationWarningExit";
            btnSafetyViolationWarningExit.Size = new Size(44, 29);
            btnSafetyViolationWarningExit.TabIndex = 406;
            btnSafetyViolationWarningExit.Text = "Exit";
            btnSafetyViolationWarningExit.UseVisualStyleBackColor = false;
            btnSafetyViolationWarningExit.Click += btnSafetyViolationWarningExit_Click;
            // 
            // btnSafetyViolationWarningSendLetter
            // 
            btnSafetyViolationWarningSendLetter.BackColor = Color.Navy;
            btnSafetyViolationWarningSendLetter.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnSafetyViolationWarningSendLetter.ForeColor = Color.White;
            btnSafetyViolationWarningSendLetter.Location = new Point(309, 434);
            btnSafetyViolationWarningSendLetter.Name = "btnSafetyViolationWarningSendLetter";
            btnSafetyViolationWarningSendLetter.Size = new Size(143, 29);
            btnSafetyViolationWarningSendLetter.TabIndex = 405;
            btnSafetyViolationWarningSendLetter.Text = "Send Document(s)";
            btnSafetyViolationWarningSendLetter.UseVisualStyleBackColor = false;
            btnSafetyViolationWarningSendLetter.Click += btnSafetyViolationWarningSendLetter_Click;
            // 
            // rtxtSafetyViolationWarningActionInfo
            // 
            rtxtSafetyViolationWarningActionInfo.BackColor = SystemColors.Info;
            rtxtSafetyViolationWarningActionInfo.Font = new Font("Segoe UI", 10F);
            rtxtSafetyViolationWarningActionInfo.Location = new Point(15, 301);
            rtxtSafetyViolationWarningActionInfo.Name = "rtxtSafetyViolationWarningActionInfo";
            rtxtSafetyViolationWarningActionInfo.Size = new Size(495, 60);
            rtxtSafetyViolationWarningActionInfo.TabIndex = 402;
            rtxtSafetyViolationWarningActionInfo.Text = "";
            // 
            // rtxtSafetyViolationWarningViolationInfo
            // 
            rtxtSafetyViolationWarningViolationInfo.BackColor = SystemColors.Info;
            rtxtSafetyViolationWarningViolationInfo.Font = new Font("Segoe UI", 10F);
            rtxtSafetyViolationWarningViolationInfo.Location = new Point(13, 212);
            rtxtSafetyViolationWarningViolationInfo.Name = "rtxtSafetyViolationWarningViolationInfo";
            rtxtSafetyViolationWarningViolationInfo.Size = new Size(495, 66);
            rtxtSafetyViolationWarningViolationInfo.TabIndex = 401;
            rtxtSafetyViolationWarningViolationInfo.Text = "";
            // 
            // cmbSafetyViolationWarningAction
            // 
            cmbSafetyViolationWarningAction.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningAction.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningAction.FormattingEnabled = true;
            cmbSafetyViolationWarningAction.Location = new Point(155, 111);
            cmbSafetyViolationWarningAction.Name = "cmbSafetyViolationWarningAction";
            cmbSafetyViolationWarningAction.Size = new Size(95, 25);
            cmbSafetyViolationWarningAction.TabIndex = 399;
            cmbSafetyViolationWarningAction.SelectedIndexChanged += cmbSafetyViolationWarningAction_SelectedIndexChanged;
            // 
            // cmbSafetyViolationWarningViolation
            // 
            cmbSafetyViolationWarningViolation.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningViolation.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningViolation.FormattingEnabled = true;
            cmbSafetyViolationWarningViolation.Location = new Point(155, 81);
            cmbSafetyViolationWarningViolation.Name = "cmbSafetyViolationWarningViolation";
            cmbSafetyViolationWarningViolation.Size = new Size(353, 25);
            cmbSafetyViolationWarningViolation.TabIndex = 398;
            cmbSafetyViolationWarningViolation.SelectedIndexChanged += cmbSafetyViolationWarningViolation_SelectedIndexChanged;
            // 
            // cmbSafetyViolationWarningDriverNumber
            // 
            cmbSafetyViolationWarningDriverNumber.BackColor = SystemColors.Info;
            cmbSafetyViolationWarningDriverNumber.Font = new Font("Segoe UI", 10F);
            cmbSafetyViolationWarningDriverNumber.FormattingEnabled = true;
            cmbSafetyViolationWarningDriverNumber.Location = new Point(155, 51);
            cmbSafetyViolationWarningDriverNumber.Name = "cmbSafetyViolationWarningDriverNumber";
            cmbSafetyViolationWarningDriverNumber.Size = new Size(95, 25);
            cmbSafetyViolationWarningDriverNumber.TabIndex = 396;
            cmbSafetyViolationWarningDriverNumber.SelectedIndexChanged += cmbSafetyViolationWarningDriverNumber_SelectedIndexChanged;
            // 
            // label502
            // 
            label502.AutoSize = true;
            label502.Font = new Font("Segoe UI", 10F, FontStyle.Bold | FontStyle.Italic);
            label502.Location = new Point(15, 281);
            label502.Name = "label502";
            label502.Size = new Size(180, 19);
            label502.TabIndex = 395;
            label502.Text = "Disciplinary Action Details";
            // 
            // label500
            // 
            label500.AutoSize = true;
            label500.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label500.Location = new Point(15, 114);
            label500.Name = "label500";
            label500.Size = new Size(139, 19);
            label500.TabIndex = 395;
            label500.Text = "Disciplinary Action:";
            // 
            // label501
            // 
            label501.AutoSize = true;
            label501.Font = new Font("Segoe UI", 10F, FontStyle.Bold | FontStyle.Italic);
            label501.Location = new Point(15, 190);
            label501.Name = "label501";
            label501.Size = new Size(280, 19);
            label501.TabIndex = 395;
            label501.Text = "Driver Violation Details Or Email Message";
            // 
            // label499
            // 
            label499.AutoSize = true;
            label499.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label499.Location = new Point(15, 84);
            label499.Name = "label499";
            label499.Size = new Size(119, 19);
            label499.TabIndex = 395;
            label499.Text = "Driver Violation:";
            // 
            // label498
            // 
            label498.AutoSize = true;
            label498.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label498.Location = new Point(15, 54);
            label498.Name = "label498";
            label498.Size = new Size(115, 19);
            label498.TabIndex = 395;
            label498.Text = "Driver Number:";
            // 
            // label497
            // 
            label497.AutoSize = true;
            label497.BackColor = Color.White;
            label497.Font = new Font("Cooper Black", 15F, FontStyle.Italic, GraphicsUnit.Point, 0);
            label497.ForeColor = Color.SteelBlue;
            label497.Location = new Point(81, 9);
            label497.Name = "label497";
            label497.Size = new Size(351, 23);
            label497.TabIndex = 394;
            label497.Text = "Documents && Disciplinary Action";
            label497.Visible = false;
            // 
            // webBrowserViolationQuestionSearchHolder
            // 
            webBrowserViolationQuestionSearchHolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            webBrowserViolationQuestionSearchHolder.Location = new Point(394, 673);
            webBrowserViolationQuestionSearchHolder.MinimumSize = new Size(20, 20);
            webBrowserViolationQuestionSearchHolder.Name = "webBrowserViolationQuestionSearchHolder";
            webBrowserViolationQuestionSearchHolder.Size = new Size(277, 38);
            webBrowserViolationQuestionSearchHolder.TabIndex = 502;
            webBrowserViolationQuestionSearchHolder.Visible = false;
            webBrowserViolationQuestionSearchHolder.DocumentCompleted += webBrowserViolationQuestionSearchHolder_DocumentCompleted;
            // 
            // webBrowserViolationRegulationSearchHolder
            // 
            webBrowserViolationRegulationSearchHolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            webBrowserViolationRegulationSearchHolder.Location = new Point(24, 675);
            webBrowserViolationRegulationSearchHolder.MinimumSize = new Size(20, 20);
            webBrowserViolationRegulationSearchHolder.Name = "webBrowserViolationRegulationSearchHolder";
            webBrowserViolationRegulationSearchHolder.Size = new Size(278, 36);
            webBrowserViolationRegulationSearchHolder.TabIndex = 501;
            webBrowserViolationRegulationSearchHolder.Visible = false;
            webBrowserViolationRegulationSearchHolder.DocumentCompleted += webBrowserViolationRegulationSearchHolder_DocumentCompleted;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.Location = new Point(742, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = Color.SteelBlue;
            splitContainer1.Panel1.Controls.Add(label10);
            splitContainer1.Panel1.Controls.Add(webBrowserViolationRegulationSearch);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = Color.SteelBlue;
            splitContainer1.Panel2.Controls.Add(webBrowserViolationQuestionSearch);
            splitContainer1.Panel2.Controls.Add(label11);
            splitContainer1.Size = new Size(750, 708);
            splitContainer1.SplitterDistance = 321;
            splitContainer1.TabIndex = 500;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Segoe UI Black", 14F);
            label10.ForeColor = Color.Yellow;
            label10.Location = new Point(6, 3);
            label10.Name = "label10";
            label10.Size = new Size(115, 25);
            label10.TabIndex = 1;
            label10.Text = "Regulation";
            // 
            // webBrowserViolationRegulationSearch
            // 
            webBrowserViolationRegulationSearch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            webBrowserViolationRegulationSearch.Location = new Point(6, 34);
            webBrowserViolationRegulationSearch.MinimumSize = new Size(20, 20);
            webBrowserViolationRegulationSearch.Name = "webBrowserViolationRegulationSearch";
            webBrowserViolationRegulationSearch.Size = new Size(744, 221);
            webBrowserViolationRegulationSearch.TabIndex = 0;
            webBrowserViolationRegulationSearch.DocumentCompleted += webBrowserViolationRegulationSearchHolder_DocumentCompleted;
            // 
            // webBrowserViolationQuestionSearch
            // 
            webBrowserViolationQuestionSearch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            webBrowserViolationQuestionSearch.Location = new Point(6, 32);
            webBrowserViolationQuestionSearch.MinimumSize = new Size(20, 20);
            webBrowserViolationQuestionSearch.Name = "webBrowserViolationQuestionSearch";
            webBrowserViolationQuestionSearch.Size = new Size(744, 286);
            webBrowserViolationQuestionSearch.TabIndex = 0;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Segoe UI Black", 14F);
            label11.ForeColor = Color.Yellow;
            label11.Location = new Point(6, 4);
            label11.Name = "label11";
            label11.Size = new Size(217, 25);
            label11.TabIndex = 2;
            label11.Text = "Questions && Guidance";
            // 
            // btnSafetySendDocumentsDocuSign
            // 
            btnSafetySendDocumentsDocuSign.BackColor = Color.LightSlateGray;
            btnSafetySendDocumentsDocuSign.Font = new Font("Segoe UI Semibold", 10F);
            btnSafetySendDocumentsDocuSign.ForeColor = Color.White;
            btnSafetySendDocumentsDocuSign.Location = new Point(83, 648);
            btnSafetySendDocumentsDocuSign.Name = "btnSafetySendDocumentsDocuSign";
            btnSafetySendDocumentsDocuSign.Size = new Size(190, 28);
            btnSafetySendDocumentsDocuSign.TabIndex = 498;
            btnSafetySendDocumentsDocuSign.Text = "Send Document/Warning";
            btnSafetySendDocumentsDocuSign.UseVisualStyleBackColor = false;
            btnSafetySendDocumentsDocuSign.Click += btnSafetySendDocumentsDocuSign_Click;
            // 
            // btnGetGuidance
            // 
            btnGetGuidance.BackColor = Color.LightSlateGray;
            btnGetGuidance.Font = new Font("Segoe UI Semibold", 10F);
            btnGetGuidance.ForeColor = Color.White;
            btnGetGuidance.Location = new Point(294, 648);
            btnGetGuidance.Name = "btnGetGuidance";
            btnGetGuidance.Size = new Size(106, 28);
            btnGetGuidance.TabIndex = 494;
            btnGetGuidance.Text = "Get Guidance";
            btnGetGuidance.UseVisualStyleBackColor = false;
            btnGetGuidance.Click += btnGetGuidance_Click;
            // 
            // btnSafetySendGuidance
            // 
            btnSafetySendGuidance.BackColor = Color.LightSlateGray;
            btnSafetySendGuidance.Font = new Font("Segoe UI Semibold", 10F);
            btnSafetySendGuidance.ForeColor = Color.White;
            btnSafetySendGuidance.Location = new Point(591, 648);
            btnSafetySendGuidance.Name = "btnSafetySendGuidance";
            btnSafetySendGuidance.Size = new Size(121, 28);
            btnSafetySendGuidance.TabIndex = 495;
            btnSafetySendGuidance.Text = "Send Guidance";
            btnSafetySendGuidance.UseVisualStyleBackColor = false;
            btnSafetySendGuidance.Click += btnSafetySendGuidance_Click;
            // 
            // groupBoxViolationsSearch
            // 
            groupBoxViolationsSearch.BackColor = Color.SteelBlue;
            groupBoxViolationsSearch.Controls.Add(panel2);
            groupBoxViolationsSearch.Controls.Add(textBox3);
            groupBoxViolationsSearch.Controls.Add(dgvSearchViolation);
            groupBoxViolationsSearch.Controls.Add(label54);
            groupBoxViolationsSearch.Controls.Add(txtDocuSignSearchViolation);
            groupBoxViolationsSearch.Font = new Font("Segoe UI Black", 12F);
            groupBoxViolationsSearch.Location = new Point(3, 13);
            groupBoxViolationsSearch.Name = "groupBoxViolationsSearch";
            groupBoxViolationsSearch.Size = new Size(731, 321);
            groupBoxViolationsSearch.TabIndex = 497;
            groupBoxViolationsSearch.TabStop = false;
            groupBoxViolationsSearch.Text = "Violation Search";
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(textBox10);
            panel2.Controls.Add(label62);
            panel2.Controls.Add(textBox4);
            panel2.Controls.Add(textBox11);
            panel2.Controls.Add(label55);
            panel2.Controls.Add(label61);
            panel2.Controls.Add(textBox5);
            panel2.Controls.Add(label56);
            panel2.Controls.Add(label59);
            panel2.Controls.Add(textBox7);
            panel2.Controls.Add(textBox8);
            panel2.Controls.Add(label58);
            panel2.Controls.Add(label60);
            panel2.Controls.Add(textBox6);
            panel2.Controls.Add(textBox9);
            panel2.Controls.Add(label57);
            panel2.Location = new Point(6, 262);
            panel2.Name = "panel2";
            panel2.Size = new Size(719, 53);
            panel2.TabIndex = 45;
            // 
            // textBox10
            // 
            textBox10.Font = new Font("Segoe UI", 10F);
            textBox10.Location = new Point(195, 22);
            textBox10.Name = "textBox10";
            textBox10.Size = new Size(49, 25);
            textBox10.TabIndex = 41;
            // 
            // label62
            // 
            label62.AutoSize = true;
            label62.Font = new Font("Segoe UI Semibold", 9F);
            label62.ForeColor = Color.White;
            label62.Location = new Point(133, 1);
            label62.Name = "label62";
            label62.Size = new Size(55, 15);
            label62.TabIndex = 44;
            label62.Text = "add OOS";
            // 
            // textBox4
            // 
            textBox4.Font = new Font("Segoe UI", 10F);
            textBox4.Location = new Point(8, 22);
            textBox4.Name = "textBox4";
            textBox4.Size = new Size(49, 25);
            textBox4.TabIndex = 29;
            // 
            // textBox11
            // 
            textBox11.Font = new Font("Segoe UI", 10F);
            textBox11.Location = new Point(134, 22);
            textBox11.Name = "textBox11";
            textBox11.Size = new Size(49, 25);
            textBox11.TabIndex = 43;
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Font = new Font("Segoe UI Semibold", 9F);
            label55.ForeColor = Color.White;
            label55.Location = new Point(10, 1);
            label55.Name = "label55";
            label55.Size = new Size(48, 15);
            label55.TabIndex = 30;
            label55.Text = "Point(s)";
            // 
            // label61
            // 
            label61.AutoSize = true;
            label61.Font = new Font("Segoe UI Semibold", 9F);
            label61.ForeColor = Color.White;
            label61.Location = new Point(193, 1);
            label61.Name = "label61";
            label61.Size = new Size(52, 15);
            label61.TabIndex = 42;
            label61.Text = "Total Pts";
            // 
            // textBox5
            // 
            textBox5.Font = new Font("Segoe UI", 10F);
            textBox5.Location = new Point(72, 22);
            textBox5.Name = "textBox5";
            textBox5.Size = new Size(49, 25);
            textBox5.TabIndex = 31;
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.Font = new Font("Segoe UI Semibold", 9F);
            label56.ForeColor = Color.White;
            label56.Location = new Point(69, 1);
            label56.Name = "label56";
            label56.Size = new Size(59, 15);
            label56.TabIndex = 32;
            label56.Text = "auto OOS";
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Font = new Font("Segoe UI Semibold", 9F);
            label59.ForeColor = Color.White;
            label59.Location = new Point(619, 1);
            label59.Name = "label59";
            label59.Size = new Size(74, 15);
            label59.TabIndex = 40;
            label59.Text = "External Fine";
            // 
            // textBox7
            // 
            textBox7.BackColor = SystemColors.Info;
            textBox7.Font = new Font("Segoe UI", 10F);
            textBox7.Location = new Point(262, 22);
            textBox7.Name = "textBox7";
            textBox7.Size = new Size(77, 25);
            textBox7.TabIndex = 33;
            // 
            // textBox8
            // 
            textBox8.Font = new Font("Segoe UI Semibold", 10F);
            textBox8.Location = new Point(620, 22);
            textBox8.Name = "textBox8";
            textBox8.Size = new Size(77, 25);
            textBox8.TabIndex = 39;
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Font = new Font("Segoe UI Semibold", 9F);
            label58.ForeColor = Color.White;
            label58.Location = new Point(263, 1);
            label58.Name = "label58";
            label58.Size = new Size(74, 15);
            label58.TabIndex = 34;
            label58.Text = "Internal Rate";
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Font = new Font("Segoe UI Semibold", 9F);
            label60.ForeColor = Color.White;
            label60.Location = new Point(543, 1);
            label60.Name = "label60";
            label60.Size = new Size(73, 15);
            label60.TabIndex = 38;
            label60.Text = "Internal Fine";
            // 
            // textBox6
            // 
            textBox6.BackColor = SystemColors.Info;
            textBox6.Font = new Font("Segoe UI", 10F);
            textBox6.Location = new Point(340, 22);
            textBox6.Name = "textBox6";
            textBox6.Size = new Size(77, 25);
            textBox6.TabIndex = 35;
            // 
            // textBox9
            // 
            textBox9.Font = new Font("Segoe UI Semibold", 10F);
            textBox9.Location = new Point(543, 22);
            textBox9.Name = "textBox9";
            textBox9.Size = new Size(77, 25);
            textBox9.TabIndex = 37;
            // 
            // label57
            // 
            label57.AutoSize = true;
            label57.Font = new Font("Segoe UI Semibold", 9F);
            label57.ForeColor = Color.White;
            label57.Location = new Point(341, 1);
            label57.Name = "label57";
            label57.Size = new Size(75, 15);
            label57.TabIndex = 36;
            label57.Text = "External Rate";
            // 
            // textBox3
            // 
            textBox3.Location = new Point(686, 29);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(39, 29);
            textBox3.TabIndex = 28;
            // 
            // dgvSearchViolation
            // 
            dgvSearchViolation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSearchViolation.Location = new Point(6, 60);
            dgvSearchViolation.Name = "dgvSearchViolation";
            dgvSearchViolation.Size = new Size(719, 196);
            dgvSearchViolation.TabIndex = 25;
            dgvSearchViolation.SelectionChanged += dgvSearchViolation_SelectionChanged;
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.Font = new Font("Segoe UI Semibold", 10F);
            label54.ForeColor = Color.White;
            label54.Location = new Point(13, 35);
            label54.Name = "label54";
            label54.Size = new Size(132, 19);
            label54.TabIndex = 27;
            label54.Text = "Search for violation";
            // 
            // txtDocuSignSearchViolation
            // 
            txtDocuSignSearchViolation.Font = new Font("Segoe UI Semibold", 10F);
            txtDocuSignSearchViolation.Location = new Point(151, 32);
            txtDocuSignSearchViolation.Name = "txtDocuSignSearchViolation";
            txtDocuSignSearchViolation.Size = new Size(529, 25);
            txtDocuSignSearchViolation.TabIndex = 26;
            txtDocuSignSearchViolation.TextChanged += txtDocuSignSearchViolation_TextChanged;
            // 
            // groupBoxViolationDescriptionsAndDisciplinaryAction
            // 
            groupBoxViolationDescriptionsAndDisciplinaryAction.BackColor = Color.SteelBlue;
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(dgvSMS_ViolationsHolder);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(richTextBoxSafetyGuidanceHolder);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(richTextBoxSafetyRegulationHolder);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(linkLabel1);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(cmbDocuSignSelectViolation);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(cmbDocuSignSelectDisciplinaryAction);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(rtxtDocuSignDisciplinaryAction);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(label51);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(label42);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(label52);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(label43);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Controls.Add(rtxtDocuSignViolationDescription);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Font = new Font("Segoe UI Black", 12F);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Location = new Point(3, 340);
            groupBoxViolationDescriptionsAndDisciplinaryAction.Name = "groupBoxViolationDescriptionsAndDisciplinaryAction";
            groupBoxViolationDescriptionsAndDisciplinaryAction.Size = new Size(731, 302);
            groupBoxViolationDescriptionsAndDisciplinaryAction.TabIndex = 496;
            groupBoxViolationDescriptionsAndDisciplinaryAction.TabStop = false;
            groupBoxViolationDescriptionsAndDisciplinaryAction.Text = "Violation Description && Disciplinary Action";
            // 
            // dgvSMS_ViolationsHolder
            // 
            dgvSMS_ViolationsHolder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSMS_ViolationsHolder.Location = new Point(428, 205);
            dgvSMS_ViolationsHolder.Name = "dgvSMS_ViolationsHolder";
            dgvSMS_ViolationsHolder.Size = new Size(240, 75);
            dgvSMS_ViolationsHolder.TabIndex = 490;
            dgvSMS_ViolationsHolder.Visible = false;
            // 
            // richTextBoxSafetyGuidanceHolder
            // 
            richTextBoxSafetyGuidanceHolder.Location = new Point(115, 239);
            richTextBoxSafetyGuidanceHolder.Name = "richTextBoxSafetyGuidanceHolder";
            richTextBoxSafetyGuidanceHolder.Size = new Size(100, 55);
            richTextBoxSafetyGuidanceHolder.TabIndex = 17;
            richTextBoxSafetyGuidanceHolder.Text = "";
            richTextBoxSafetyGuidanceHolder.Visible = false;
            // 
            // richTextBoxSafetyRegulationHolder
            // 
            richTextBoxSafetyRegulationHolder.Location = new Point(9, 195);
            richTextBoxSafetyRegulationHolder.Name = "richTextBoxSafetyRegulationHolder";
            richTextBoxSafetyRegulationHolder.Size = new Size(100, 55);
            richTextBoxSafetyRegulationHolder.TabIndex = 16;
            richTextBoxSafetyRegulationHolder.Text = "";
            richTextBoxSafetyRegulationHolder.Visible = false;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(349, 13);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(89, 21);
            linkLabel1.TabIndex = 14;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "linkLabel1";
            // 
            // cmbDocuSignSelectViolation
            // 
            cmbDocuSignSelectViolation.Font = new Font("Segoe UI Semibold", 10F);
            cmbDocuSignSelectViolation.FormattingEnabled = true;
            cmbDocuSignSelectViolation.Location = new Point(152, 37);
            cmbDocuSignSelectViolation.Name = "cmbDocuSignSelectViolation";
            cmbDocuSignSelectViolation.Size = new Size(557, 25);
            cmbDocuSignSelectViolation.TabIndex = 12;
            // 
            // cmbDocuSignSelectDisciplinaryAction
            // 
            cmbDocuSignSelectDisciplinaryAction.Font = new Font("Segoe UI Semibold", 10F);
            cmbDocuSignSelectDisciplinaryAction.FormattingEnabled = true;
            cmbDocuSignSelectDisciplinaryAction.Items.AddRange(new object[] { "External (DOT or FMCSA or Weigh Station or Trooper Assessed Violation)", "Internal (Company Assessed)" });
            cmbDocuSignSelectDisciplinaryAction.Location = new Point(152, 117);
            cmbDocuSignSelectDisciplinaryAction.Name = "cmbDocuSignSelectDisciplinaryAction";
            cmbDocuSignSelectDisciplinaryAction.Size = new Size(557, 25);
            cmbDocuSignSelectDisciplinaryAction.TabIndex = 13;
            cmbDocuSignSelectDisciplinaryAction.Text = "External (DOT or FMCSA or Weigh Station or Trooper Assessed Violation)";
            cmbDocuSignSelectDisciplinaryAction.SelectedIndexChanged += cmbDocuSignSelectDisciplinaryAction_SelectedIndexChanged;
            // 
            // rtxtDocuSignDisciplinaryAction
            // 
            rtxtDocuSignDisciplinaryAction.BackColor = SystemColors.Info;
            rtxtDocuSignDisciplinaryAction.Font = new Font("Segoe UI Semibold", 10F);
            rtxtDocuSignDisciplinaryAction.Location = new Point(152, 143);
            rtxtDocuSignDisciplinaryAction.Name = "rtxtDocuSignDisciplinaryAction";
            rtxtDocuSignDisciplinaryAction.Size = new Size(557, 153);
            rtxtDocuSignDisciplinaryAction.TabIndex = 8;
            rtxtDocuSignDisciplinaryAction.Text = "";
            // 
            // label51
            // 
            label51.AutoSize = true;
            label51.BackColor = Color.Yellow;
            label51.Font = new Font("Segoe UI", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            label51.Location = new Point(6, 63);
            label51.Name = "label51";
            label51.Size = new Size(128, 51);
            label51.TabIndex = 0;
            label51.Text = "Detail - you may also\r\ntype the violation info\r\nhere";
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Font = new Font("Segoe UI Semibold", 10F);
            label42.ForeColor = Color.White;
            label42.Location = new Point(6, 37);
            label42.Name = "label42";
            label42.Size = new Size(142, 19);
            label42.TabIndex = 0;
            label42.Text = "Violation Description";
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.BackColor = Color.Yellow;
            label52.Font = new Font("Segoe UI", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            label52.Location = new Point(6, 146);
            label52.Name = "label52";
            label52.Size = new Size(118, 68);
            label52.TabIndex = 0;
            label52.Text = "Disciplinary Action\r\n- you may also\r\ntype the disciplinary\r\naction info here\r\n";
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Font = new Font("Segoe UI Semibold", 10F);
            label43.ForeColor = Color.White;
            label43.Location = new Point(6, 120);
            label43.Name = "label43";
            label43.Size = new Size(129, 19);
            label43.TabIndex = 0;
            label43.Text = "Disciplinary Action";
            // 
            // rtxtDocuSignViolationDescription
            // 
            rtxtDocuSignViolationDescription.BackColor = SystemColors.Info;
            rtxtDocuSignViolationDescription.Font = new Font("Segoe UI Semibold", 10F);
            rtxtDocuSignViolationDescription.Location = new Point(152, 62);
            rtxtDocuSignViolationDescription.Name = "rtxtDocuSignViolationDescription";
            rtxtDocuSignViolationDescription.Size = new Size(557, 52);
            rtxtDocuSignViolationDescription.TabIndex = 7;
            rtxtDocuSignViolationDescription.Text = "";
            // 
            // groupBoxSearchExtra
            // 
            groupBoxSearchExtra.Controls.Add(label30);
            groupBoxSearchExtra.Controls.Add(cmbGetLogBookViolationsDriver);
            groupBoxSearchExtra.Controls.Add(btnViewFineGuidelines);
            groupBoxSearchExtra.Controls.Add(btnSearchForText);
            groupBoxSearchExtra.Controls.Add(btnSearchForSection);
            groupBoxSearchExtra.Controls.Add(txtSearchForText);
            groupBoxSearchExtra.Controls.Add(label4);
            groupBoxSearchExtra.Controls.Add(txtSearchForSection);
            groupBoxSearchExtra.Controls.Add(label3);
            groupBoxSearchExtra.Font = new Font("Segoe UI Black", 12F);
            groupBoxSearchExtra.Location = new Point(167, 3);
            groupBoxSearchExtra.Name = "groupBoxSearchExtra";
            groupBoxSearchExtra.Size = new Size(738, 167);
            groupBoxSearchExtra.TabIndex = 503;
            groupBoxSearchExtra.TabStop = false;
            groupBoxSearchExtra.Text = "Search Extra";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Font = new Font("Segoe UI Semibold", 12F);
            label30.ForeColor = Color.White;
            label30.Location = new Point(8, 21);
            label30.Name = "label30";
            label30.Size = new Size(108, 21);
            label30.TabIndex = 512;
            label30.Text = "Select Driver:";
            // 
            // cmbGetLogBookViolationsDriver
            // 
            cmbGetLogBookViolationsDriver.Font = new Font("Segoe UI Semibold", 10F);
            cmbGetLogBookViolationsDriver.FormattingEnabled = true;
            cmbGetLogBookViolationsDriver.Location = new Point(163, 19);
            cmbGetLogBookViolationsDriver.Name = "cmbGetLogBookViolationsDriver";
            cmbGetLogBookViolationsDriver.Size = new Size(557, 25);
            cmbGetLogBookViolationsDriver.TabIndex = 505;
            // 
            // btnViewFineGuidelines
            // 
            btnViewFineGuidelines.BackColor = Color.LightSlateGray;
            btnViewFineGuidelines.Font = new Font("Segoe UI Semibold", 10F);
            btnViewFineGuidelines.ForeColor = Color.White;
            btnViewFineGuidelines.Location = new Point(163, 130);
            btnViewFineGuidelines.Name = "btnViewFineGuidelines";
            btnViewFineGuidelines.Size = new Size(221, 28);
            btnViewFineGuidelines.TabIndex = 510;
            btnViewFineGuidelines.Text = "View DOT Fines Guidelines";
            btnViewFineGuidelines.UseVisualStyleBackColor = false;
            // 
            // btnSearchForText
            // 
            btnSearchForText.BackColor = Color.LightSlateGray;
            btnSearchForText.Font = new Font("Segoe UI Semibold", 10F);
            btnSearchForText.ForeColor = Color.White;
            btnSearchForText.Location = new Point(632, 85);
            btnSearchForText.Name = "btnSearchForText";
            btnSearchForText.Size = new Size(92, 28);
            btnSearchForText.TabIndex = 511;
            btnSearchForText.Text = "Search";
            btnSearchForText.UseVisualStyleBackColor = false;
            // 
            // btnSearchForSection
            // 
            btnSearchForSection.BackColor = Color.LightSlateGray;
            btnSearchForSection.Font = new Font("Segoe UI Semibold", 10F);
            btnSearchForSection.ForeColor = Color.White;
            btnSearchForSection.Location = new Point(292, 50);
            btnSearchForSection.Name = "btnSearchForSection";
            btnSearchForSection.Size = new Size(92, 28);
            btnSearchForSection.TabIndex = 509;
            btnSearchForSection.Text = "Search";
            btnSearchForSection.UseVisualStyleBackColor = false;
            // 
            // txtSearchForText
            // 
            txtSearchForText.Font = new Font("Segoe UI", 12F);
            txtSearchForText.Location = new Point(163, 85);
            txtSearchForText.Name = "txtSearchForText";
            txtSearchForText.Size = new Size(464, 29);
            txtSearchForText.TabIndex = 507;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI Semibold", 12F);
            label4.ForeColor = Color.White;
            label4.Location = new Point(7, 89);
            label4.Name = "label4";
            label4.Size = new Size(125, 21);
            label4.TabIndex = 508;
            label4.Text = "Search For Text:";
            // 
            // txtSearchForSection
            // 
            txtSearchForSection.Font = new Font("Segoe UI", 12F);
            txtSearchForSection.Location = new Point(163, 50);
            txtSearchForSection.Name = "txtSearchForSection";
            txtSearchForSection.Size = new Size(123, 29);
            txtSearchForSection.TabIndex = 504;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI Semibold", 12F);
            label3.ForeColor = Color.White;
            label3.Location = new Point(7, 54);
            label3.Name = "label3";
            label3.Size = new Size(150, 21);
            label3.TabIndex = 506;
            label3.Text = "Search For Section:";
            // 
            // tabPageAdvLogBooks
            // 
            tabPageAdvLogBooks.Controls.Add(btnRequestMotiveAPI);
            tabPageAdvLogBooks.Controls.Add(gradientLabel2);
            tabPageAdvLogBooks.Image = null;
            tabPageAdvLogBooks.ImageSize = new Size(16, 16);
            tabPageAdvLogBooks.Location = new Point(1, 33);
            tabPageAdvLogBooks.Name = "tabPageAdvLogBooks";
            tabPageAdvLogBooks.ShowCloseButton = true;
            tabPageAdvLogBooks.Size = new Size(1495, 714);
            tabPageAdvLogBooks.TabFont = new Font("Segoe UI Semibold", 12F);
            tabPageAdvLogBooks.TabIndex = 3;
            tabPageAdvLogBooks.Text = "Log Books";
            tabPageAdvLogBooks.ThemesEnabled = false;
            // 
            // btnRequestMotiveAPI
            // 
            btnRequestMotiveAPI.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRequestMotiveAPI.BackColor = SystemColors.GradientActiveCaption;
            btnRequestMotiveAPI.FlatStyle = FlatStyle.Popup;
            btnRequestMotiveAPI.Font = new Font("Calibri", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnRequestMotiveAPI.Location = new Point(1228, 3);
            btnRequestMotiveAPI.Name = "btnRequestMotiveAPI";
            btnRequestMotiveAPI.Size = new Size(264, 36);
            btnRequestMotiveAPI.TabIndex = 473;
            btnRequestMotiveAPI.Text = "Click here to request Motive API";
            btnRequestMotiveAPI.UseVisualStyleBackColor = false;
            btnRequestMotiveAPI.Click += btnRequestMotiveAPI_Click;
            // 
            // gradientLabel2
            // 
            gradientLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            gradientLabel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.LightCyan);
            gradientLabel2.BeforeTouchSize = new Size(256, 23);
            gradientLabel2.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            gradientLabel2.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabel2.Location = new Point(619, 346);
            gradientLabel2.Name = "gradientLabel2";
            gradientLabel2.Size = new Size(256, 23);
            gradientLabel2.TabIndex = 5;
            gradientLabel2.Text = "Coming soon...";
            gradientLabel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // webBrowserShowViolation
            // 
            webBrowserShowViolation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            webBrowserShowViolation.Location = new Point(924, 3);
            webBrowserShowViolation.MinimumSize = new Size(20, 20);
            webBrowserShowViolation.Name = "webBrowserShowViolation";
            webBrowserShowViolation.Size = new Size(566, 191);
            webBrowserShowViolation.TabIndex = 1;
            webBrowserShowViolation.Visible = false;
            // 
            // timerSafetyMain
            // 
            timerSafetyMain.Tick += timerSafetyMain_Tick;
            // 
            // buttonSafetyMissingDocuments
            // 
            buttonSafetyMissingDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSafetyMissingDocuments.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            buttonSafetyMissingDocuments.Location = new Point(1213, 570);
            buttonSafetyMissingDocuments.Name = "buttonSafetyMissingDocuments";
            buttonSafetyMissingDocuments.Size = new Size(255, 27);
            buttonSafetyMissingDocuments.TabIndex = 14;
            buttonSafetyMissingDocuments.Text = "View Missing Documents";
            buttonSafetyMissingDocuments.UseVisualStyleBackColor = true;
            // 
            // autoCompleteSafety
            // 
            autoCompleteSafety.HeaderFont = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.World);
            autoCompleteSafety.ItemFont = new Font("Segoe UI", 8.25F);
            autoCompleteSafety.MetroColor = Color.FromArgb(17, 158, 218);
            autoCompleteSafety.ParentForm = this;
            autoCompleteSafety.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Metro;
            autoCompleteSafety.ThemeName = "Default";
            // 
            // frmSafety
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.SlateGray;
            ClientSize = new Size(1522, 802);
            Controls.Add(tabControlAdv1);
            Controls.Add(webBrowserShowViolation);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmSafety";
            Text = "frmSafety";
            Load += frmSafety_Load;
            ((System.ComponentModel.ISupportInitialize)tabControlAdv1).EndInit();
            tabControlAdv1.ResumeLayout(false);
            tabPageAdvDriversAndTrucks.ResumeLayout(false);
            tabPageAdvDriversAndTrucks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridInspectionStats).EndInit();
            groupBoxUpdatesHolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sfDataGridUpdatesHolder).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridViolationDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridSelectedViolations).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridDriverTruck).EndInit();
            tabPageAdvViolations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)sfDataGridAllViolations).EndInit();
            tabPageAdvSafetyAuditDocuments.ResumeLayout(false);
            tabPageAdvSafetyAuditDocuments.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvGetTrailerDocuments).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvGetTruckDocuments).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvGetDriverDocuments).EndInit();
            tabPageAdvViolationsAndDriverNotices.ResumeLayout(false);
            panelSafetyViolationWarning.ResumeLayout(false);
            panelSafetyViolationWarning.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBoxViolationsSearch.ResumeLayout(false);
            groupBoxViolationsSearch.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSearchViolation).EndInit();
            groupBoxViolationDescriptionsAndDisciplinaryAction.ResumeLayout(false);
            groupBoxViolationDescriptionsAndDisciplinaryAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSMS_ViolationsHolder).EndInit();
            groupBoxSearchExtra.ResumeLayout(false);
            groupBoxSearchExtra.PerformLayout();
            tabPageAdvLogBooks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)autoCompleteSafety).EndInit();
            ResumeLayout(false);
        }
    }
}
