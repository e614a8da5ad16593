using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : global::Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Builds the layout; several buttons share the same click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoices));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInvoices = new System.Windows.Forms.TabPage();
            this.checkBoxDoNotFactorNewInvoices = new System.Windows.Forms.CheckBox();
            this.groupBoxUpdateFactoredInfo = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonFactorButDoNotSend = new System.Windows.Forms.Button();
            this.sfDataGridProcessInvoices = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.label7 = new System.Windows.Forms.Label();
            this.integerTextBox1 = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.panelFactorSetupNotice = new System.Windows.Forms.Panel();
            this.buttonSetupFactoringFactoringCo = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSelectDirectBillingBroker = new System.Windows.Forms.Panel();
            this.labelDirectBillingEmail = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDirectBillingData = new System.Windows.Forms.Label();
            this.buttonGetDirectBillBrokerData = new System.Windows.Forms.Button();
            this.cmbSelectBroker = new System.Windows.Forms.ComboBox();
            this.checkBoxTestFactoringFileIntegration = new System.Windows.Forms.CheckBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.panelRecreateInvoices = new System.Windows.Forms.Panel();
            this.buttonReCreateInvoiceClose = new System.Windows.Forms.Button();
            this.labelNextInvoiceNumber = new System.Windows.Forms.Label();
            this.checkBoxChangeInvoiceNumber = new System.Windows.Forms.CheckBox();
            this.labelOriginalInvoiceDate = new System.Windows.Forms.Label();
            this.checkBoxMarkAsReInvoiced = new System.Windows.Forms.CheckBox();
            this.labelReCreateHeader = new System.Windows.Forms.Label();
            this.buttonReeCreateInvoice = new System.Windows.Forms.Button();
            this.dateTimePickerInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxInvoiceNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLoadNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMaxFileAttachmentSize = new System.Windows.Forms.TextBox();
            this.labelMaxFileAttachmentSize = new System.Windows.Forms.Label();
            this.panelValidater = new System.Windows.Forms.Panel();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.txtConfirmActionInput2Value = new System.Windows.Forms.TextBox();
            this.txtConfirmActionHeader2Value = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtConfirmActionInputValue = new System.Windows.Forms.TextBox();
            this.txtConfirmActionInstructions = new System.Windows.Forms.TextBox();
            this.txtConfirmActionHeader = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.richTextBoxSearchText = new System.Windows.Forms.RichTextBox();
            this.lblInvoicesFind = new System.Windows.Forms.Label();
            this.cmbSearchDepartment = new System.Windows.Forms.ComboBox();
            this.btnSearchNow = new System.Windows.Forms.Button();
            this.lblDepartmentActive = new System.Windows.Forms.Label();
            this.dgvInvoicesSummary = new System.Windows.Forms.DataGridView();
            this.btnGetTemplateInvoices = new System.Windows.Forms.Button();
            this.radioButtonDirectBill = new System.Windows.Forms.RadioButton();
            this.btnCloseInvoicing = new System.Windows.Forms.Button();
            this.btnViewLoadDocuments = new System.Windows.Forms.Button();
            this.btnDeleteLoadDocuments = new System.Windows.Forms.Button();
            this.btnChangeInvoiceNumber = new System.Windows.Forms.Button();
            this.btnUploadLoadDocuments = new System.Windows.Forms.Button();
            this.btnEmailLoadDocuments = new System.Windows.Forms.Button();
            this.btnChangeLoadNumber = new System.Windows.Forms.Button();
            this.btnDeleteLoads = new System.Windows.Forms.Button();
            this.btnDeleteInvoices = new System.Windows.Forms.Button();
            this.btnEnableFactoring = new System.Windows.Forms.Button();
            this.btnEnableInvoicing = new System.Windows.Forms.Button();
            this.btnDoNotFactor = new System.Windows.Forms.Button();
            this.btnDoNotInvoice = new System.Windows.Forms.Button();
            this.btnReFactor = new System.Windows.Forms.Button();
            this.btnReInvoice = new System.Windows.Forms.Button();
            this.btnFactorInvoices = new System.Windows.Forms.Button();
            this.btnCreateInvoices = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButtonFactor = new System.Windows.Forms.RadioButton();
            this.radioButtonInvoice = new System.Windows.Forms.RadioButton();
            this.comboBoxMC = new System.Windows.Forms.ComboBox();
            this.btnGetInvoices = new System.Windows.Forms.Button();
            this.dgvProcessInvoices = new System.Windows.Forms.DataGridView();
            this.panelPriorActions = new System.Windows.Forms.Panel();
            this.buttonMarkAsFactoredOnly = new System.Windows.Forms.Button();
            this.buttonReeCreateInvoice2 = new System.Windows.Forms.Button();
            this.btnPriorViewPanel = new System.Windows.Forms.Button();
            this.lblPriorDirectBilling = new System.Windows.Forms.Label();
            this.lblPriorFactoring = new System.Windows.Forms.Label();
            this.lblPriorInvoicing = new System.Windows.Forms.Label();
            this.dgvPriorDirectBilling = new System.Windows.Forms.DataGridView();
            this.dgvPriorFactoring = new System.Windows.Forms.DataGridView();
            this.dgvPriorInvoicing = new System.Windows.Forms.DataGridView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvOpenInvoices = new System.Windows.Forms.DataGridView();
            this.timerInvoicing = new System.Windows.Forms.Timer(this.components);
            this.timerInstructions = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripInvoices = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.doNotInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doNotFactorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reverseDoNotInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reverseDoNotFactorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailBOLsOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteOrReverseFactoringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIconInvoices = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.richTextBoxMultipleBOLs = new System.Windows.Forms.RichTextBox();
            this.buttonSendDirectly = new System.Windows.Forms.Button();
            this.buttonSendViaDialog = new System.Windows.Forms.Button();
            this.textBoxEmailTo = new System.Windows.Forms.TextBox();
            this.panelSendMultipleBOLs = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonSendMultipleBOLsClose = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxUsePaymentInstructions = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPageInvoices.SuspendLayout();
            this.groupBoxUpdateFactoredInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridProcessInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBox1)).BeginInit();
            this.panelFactorSetupNotice.SuspendLayout();
            this.panelSelectDirectBillingBroker.SuspendLayout();
            this.panelRecreateInvoices.SuspendLayout();
            this.panelValidater.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvoicesSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcessInvoices)).BeginInit();
            this.panelPriorActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorDirectBilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorFactoring)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorInvoicing)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOpenInvoices)).BeginInit();
            this.contextMenuStripInvoices.SuspendLayout();
            this.panelSendMultipleBOLs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageInvoices);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(1, 29);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1286, 676);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageInvoices
            // 
            this.tabPageInvoices.Controls.Add(this.checkBoxUsePaymentInstructions);
            this.tabPageInvoices.Controls.Add(this.checkBoxDoNotFactorNewInvoices);
            this.tabPageInvoices.Controls.Add(this.groupBoxUpdateFactoredInfo);
            this.tabPageInvoices.Controls.Add(this.sfDataGridProcessInvoices);
            this.tabPageInvoices.Controls.Add(this.label7);
            this.tabPageInvoices.Controls.Add(this.integerTextBox1);
            this.tabPageInvoices.Controls.Add(this.panelFactorSetupNotice);
            this.tabPageInvoices.Controls.Add(this.panelSelectDirectBillingBroker);
            this.tabPageInvoices.Controls.Add(this.checkBoxTestFactoringFileIntegration);
            this.tabPageInvoices.Controls.Add(this.lblInstructions);
            this.tabPageInvoices.Controls.Add(this.panelRecreateInvoices);
            this.tabPageInvoices.Controls.Add(this.txtMaxFileAttachmentSize);
            this.tabPageInvoices.Controls.Add(this.labelMaxFileAttachmentSize);
            this.tabPageInvoices.Controls.Add(this.panelValidater);
            this.tabPageInvoices.Controls.Add(this.panel1);
            this.tabPageInvoices.Controls.Add(this.lblDepartmentActive);
            this.tabPageInvoices.Controls.Add(this.dgvInvoicesSummary);
            this.tabPageInvoices.Controls.Add(this.btnGetTemplateInvoices);
            this.tabPageInvoices.Controls.Add(this.radioButtonDirectBill);
            this.tabPageInvoices.Controls.Add(this.btnCloseInvoicing);
            this.tabPageInvoices.Controls.Add(this.btnViewLoadDocuments);
            this.tabPageInvoices.Controls.Add(this.btnDeleteLoadDocuments);
            this.tabPageInvoices.Controls.Add(this.btnChangeInvoiceNumber);
            this.tabPageInvoices.Controls.Add(this.btnUploadLoadDocuments);
            this.tabPageInvoices.Controls.Add(this.btnEmailLoadDocuments);
            this.tabPageInvoices.Controls.Add(this.btnChangeLoadNumber);
            this.tabPageInvoices.Controls.Add(this.btnDeleteLoads);
            this.tabPageInvoices.Controls.Add(this.btnDeleteInvoices);
            this.tabPageInvoices.Controls.Add(this.btnEnableFactoring);
            this.tabPageInvoices.Controls.Add(this.btnEnableInvoicing);
            this.tabPageInvoices.Controls.Add(this.btnDoNotFactor);
            this.tabPageInvoices.Controls.Add(this.btnDoNotInvoice);
            this.tabPageInvoices.Controls.Add(this.btnReFactor);
            this.tabPageInvoices.Controls.Add(this.btnReInvoice);
            this.tabPageInvoices.Controls.Add(this.btnFactorInvoices);
            this.tabPageInvoices.Controls.Add(this.btnCreateInvoices);
            this.tabPageInvoices.Controls.Add(this.label3);
            this.tabPageInvoices.Controls.Add(this.radioButtonFactor);
            this.tabPageInvoices.Controls.Add(this.radioButtonInvoice);
            this.tabPageInvoices.Controls.Add(this.comboBoxMC);
            this.tabPageInvoices.Controls.Add(this.btnGetInvoices);
            this.tabPageInvoices.Controls.Add(this.dgvProcessInvoices);
            this.tabPageInvoices.Controls.Add(this.panelPriorActions);
            this.tabPageInvoices.Location = new System.Drawing.Point(4, 25);
            this.tabPageInvoices.Name = "tabPageInvoices";
            this.tabPageInvoices.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInvoices.Size = new System.Drawing.Size(1278, 647);
            this.tabPageInvoices.TabIndex = 1;
            this.tabPageInvoices.Text = "Invoices";
            this.tabPageInvoices.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoNotFactorNewInvoices
            // 
            this.checkBoxDoNotFactorNewInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDoNotFactorNewInvoices.AutoSize = true;
            this.checkBoxDoNotFactorNewInvoices.BackColor = System.Drawing.Color.LightGreen;
            this.checkBoxDoNotFactorNewInvoices.Location = new System.Drawing.Point(7, 457);
            this.checkBoxDoNotFactorNewInvoices.Name = "checkBoxDoNotFactorNewInvoices";
            this.checkBoxDoNotFactorNewInvoices.Size = new System.Drawing.Size(137, 38);
            this.checkBoxDoNotFactorNewInvoices.TabIndex = 84;
            this.checkBoxDoNotFactorNewInvoices.Text = "\'Do Not Factor\' \r\nSelected Invoices";
            this.toolTip1.SetToolTip(this.checkBoxDoNotFactorNewInvoices, "Check this box to mark selected loads as \'Do Not Factor\'\r\n");
            this.checkBoxDoNotFactorNewInvoices.UseVisualStyleBackColor = false;
            // 
            // groupBoxUpdateFactoredInfo
            // 
            this.groupBoxUpdateFactoredInfo.Controls.Add(this.dateTimePicker1);
            this.groupBoxUpdateFactoredInfo.Controls.Add(this.label8);
            this.groupBoxUpdateFactoredInfo.Controls.Add(this.buttonFactorButDoNotSend);
            this.groupBoxUpdateFactoredInfo.Location = new System.Drawing.Point(685, 173);
            this.groupBoxUpdateFactoredInfo.Name = "groupBoxUpdateFactoredInfo";
            this.groupBoxUpdateFactoredInfo.Size = new System.Drawing.Size(302, 122);
            this.groupBoxUpdateFactoredInfo.TabIndex = 83;
            this.groupBoxUpdateFactoredInfo.TabStop = false;
            this.groupBoxUpdateFactoredInfo.Text = "Update Factored Info";
            this.groupBoxUpdateFactoredInfo.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "M/d/yyyy HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(110, 49);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(170, 23);
            this.dateTimePicker1.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Factor Date:";
            // 
            // buttonFactorButDoNotSend
            // 
            this.buttonFactorButDoNotSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonFactorButDoNotSend.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.buttonFactorButDoNotSend.Enabled = false;
            this.buttonFactorButDoNotSend.Location = new System.Drawing.Point(22, 80);
            this.buttonFactorButDoNotSend.Name = "buttonFactorButDoNotSend";
            this.buttonFactorButDoNotSend.Size = new System.Drawing.Size(261, 29);
            this.buttonFactorButDoNotSend.TabIndex = 47;
            this.buttonFactorButDoNotSend.Text = "Factor Selected Invoices";
            this.buttonFactorButDoNotSend.UseVisualStyleBackColor = false;
            this.buttonFactorButDoNotSend.Click += new System.EventHandler(this.btnFactorInvoices_Click);
            // 
            // sfDataGridProcessInvoices
            // 
            this.sfDataGridProcessInvoices.AccessibleName = "Table";
            this.sfDataGridProcessInvoices.Location = new System.Drawing.Point(136, 409);
            this.sfDataGridProcessInvoices.Name = "sfDataGridProcessInvoices";
            this.sfDataGridProcessInvoices.Size = new System.Drawing.Size(240, 86);
            this.sfDataGridProcessInvoices.TabIndex = 82;
            this.sfDataGridProcessInvoices.Text = "sfDataGrid1";
            this.sfDataGridProcessInvoices.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(60, 552);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(155, 36);
            this.label7.TabIndex = 31;
            this.label7.Text = "Change Next \r\nInvoice Number To:";
            this.toolTip1.SetToolTip(this.label7, "TO CHANGE AND INCREASE THE INVOICE NUMBER\r\n\r\nEnter the Next Invoice Number here, otherwise, you do not need to change anything here\r\n");
            // 
            // integerTextBox1
            // 
            this.integerTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.integerTextBox1.BeforeTouchSize = new System.Drawing.Size(161, 24);
            this.integerTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.integerTextBox1.IntegerValue = 20588L;
            this.integerTextBox1.Location = new System.Drawing.Point(60, 598);
            this.integerTextBox1.MinValue = 0L;
            this.integerTextBox1.Name = "integerTextBox1";
            this.integerTextBox1.Size = new System.Drawing.Size(161, 24);
            this.integerTextBox1.TabIndex = 81;
            this.integerTextBox1.Text = "20,588";
            this.integerTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.integerTextBox1, resources.GetString("integerTextBox1.ToolTip"));
            // 
            // panelFactorSetupNotice
            // 
            this.panelFactorSetupNotice.BackColor = System.Drawing.Color.Red;
            this.panelFactorSetupNotice.Controls.Add(this.buttonSetupFactoringFactoringCo);
            this.panelFactorSetupNotice.Controls.Add(this.label6);
            this.panelFactorSetupNotice.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.panelFactorSetupNotice.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelFactorSetupNotice.Location = new System.Drawing.Point(29, 509);
            this.panelFactorSetupNotice.Name = "panelFactorSetupNotice";
            this.panelFactorSetupNotice.Size = new System.Drawing.Size(257, 172);
            this.panelFactorSetupNotice.TabIndex = 80;
            this.panelFactorSetupNotice.Visible = false;
            // 
            // buttonSetupFactoringFactoringCo
            // 
            this.buttonSetupFactoringFactoringCo.ForeColor = System.Drawing.Color.Black;
            this.buttonSetupFactoringFactoringCo.Location = new System.Drawing.Point(5, 113);
            this.buttonSetupFactoringFactoringCo.Name = "buttonSetupFactoringFactoringCo";
            this.buttonSetupFactoringFactoringCo.Size = new System.Drawing.Size(246, 50);
            this.buttonSetupFactoringFactoringCo.TabIndex = 1;
            this.buttonSetupFactoringFactoringCo.Text = "Click Here To \r\nSetup Factoring Company";
            this.buttonSetupFactoringFactoringCo.UseVisualStyleBackColor = true;
            this.buttonSetupFactoringFactoringCo.Click += new System.EventHandler(this.buttonSetupFactoringFactoringCo_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(194, 85);
            this.label6.TabIndex = 0;
            this.label6.Text = "Factoring Company \r\nis not setup and would \r\nneed to be setup prior to \r\ninvoicin" +
    "g if you intend to \r\nFactor the invoices";
            // 
            // panelSelectDirectBillingBroker
            // 
            this.panelSelectDirectBillingBroker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSelectDirectBillingBroker.Controls.Add(this.labelDirectBillingEmail);
            this.panelSelectDirectBillingBroker.Controls.Add(this.label4);
            this.panelSelectDirectBillingBroker.Controls.Add(this.labelDirectBillingData);
            this.panelSelectDirectBillingBroker.Controls.Add(this.buttonGetDirectBillBrokerData);
            this.panelSelectDirectBillingBroker.Controls.Add(this.cmbSelectBroker);
            this.panelSelectDirectBillingBroker.Location = new System.Drawing.Point(29, 189);
            this.panelSelectDirectBillingBroker.Name = "panelSelectDirectBillingBroker";
            this.panelSelectDirectBillingBroker.Size = new System.Drawing.Size(472, 216);
            this.panelSelectDirectBillingBroker.TabIndex = 79;
            this.panelSelectDirectBillingBroker.Visible = false;
            this.panelSelectDirectBillingBroker.Enter += new System.EventHandler(this.panelSelectDirectBillingBroker_Enter);
            // 
            // labelDirectBillingEmail
            // 
            this.labelDirectBillingEmail.AutoSize = true;
            this.labelDirectBillingEmail.Location = new System.Drawing.Point(9, 191);
            this.labelDirectBillingEmail.Name = "labelDirectBillingEmail";
            this.labelDirectBillingEmail.Size = new System.Drawing.Size(102, 17);
            this.labelDirectBillingEmail.TabIndex = 79;
            this.labelDirectBillingEmail.Text = "Email Address:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(246, 20);
            this.label4.TabIndex = 78;
            this.label4.Text = "Select Direct Billing Broker Below";
            // 
            // labelDirectBillingData
            // 
            this.labelDirectBillingData.AutoSize = true;
            this.labelDirectBillingData.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDirectBillingData.Location = new System.Drawing.Point(8, 121);
            this.labelDirectBillingData.Name = "labelDirectBillingData";
            this.labelDirectBillingData.Size = new System.Drawing.Size(157, 20);
            this.labelDirectBillingData.TabIndex = 76;
            this.labelDirectBillingData.Text = "Selected Broker Info";
            // 
            // buttonGetDirectBillBrokerData
            // 
            this.buttonGetDirectBillBrokerData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetDirectBillBrokerData.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.buttonGetDirectBillBrokerData.Location = new System.Drawing.Point(416, 77);
            this.buttonGetDirectBillBrokerData.Name = "buttonGetDirectBillBrokerData";
            this.buttonGetDirectBillBrokerData.Size = new System.Drawing.Size(49, 27);
            this.buttonGetDirectBillBrokerData.TabIndex = 77;
            this.buttonGetDirectBillBrokerData.Text = "Get";
            this.buttonGetDirectBillBrokerData.UseVisualStyleBackColor = false;
            this.buttonGetDirectBillBrokerData.Click += new System.EventHandler(this.buttonGetDirectBillBrokerData_Click);
            // 
            // cmbSelectBroker
            // 
            this.cmbSelectBroker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelectBroker.FormattingEnabled = true;
            this.cmbSelectBroker.Location = new System.Drawing.Point(3, 79);
            this.cmbSelectBroker.Name = "cmbSelectBroker";
            this.cmbSelectBroker.Size = new System.Drawing.Size(407, 24);
            this.cmbSelectBroker.TabIndex = 75;
            this.cmbSelectBroker.SelectedValueChanged += new System.EventHandler(this.cmbSelectBroker_SelectedValueChanged);
            // 
            // checkBoxTestFactoringFileIntegration
            // 
            this.checkBoxTestFactoringFileIntegration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxTestFactoringFileIntegration.AutoSize = true;
            this.checkBoxTestFactoringFileIntegration.Location = new System.Drawing.Point(930, 558);
            this.checkBoxTestFactoringFileIntegration.Name = "checkBoxTestFactoringFileIntegration";
            this.checkBoxTestFactoringFileIntegration.Size = new System.Drawing.Size(120, 38);
            this.checkBoxTestFactoringFileIntegration.TabIndex = 74;
            this.checkBoxTestFactoringFileIntegration.Text = "Test Factoring\r\nFile Integration";
            this.toolTip1.SetToolTip(this.checkBoxTestFactoringFileIntegration, "Check to send test integration documents");
            this.checkBoxTestFactoringFileIntegration.UseVisualStyleBackColor = true;
            this.checkBoxTestFactoringFileIntegration.CheckedChanged += new System.EventHandler(this.checkBoxTestFactoringFileIntegration_CheckedChanged);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new System.Drawing.Point(132, 19);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(234, 20);
            this.lblInstructions.TabIndex = 73;
            this.lblInstructions.Text = "Make Your Selection Here ==>>";
            // 
            // panelRecreateInvoices
            // 
            this.panelRecreateInvoices.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelRecreateInvoices.Controls.Add(this.buttonReCreateInvoiceClose);
            this.panelRecreateInvoices.Controls.Add(this.labelNextInvoiceNumber);
            this.panelRecreateInvoices.Controls.Add(this.checkBoxChangeInvoiceNumber);
            this.panelRecreateInvoices.Controls.Add(this.labelOriginalInvoiceDate);
            this.panelRecreateInvoices.Controls.Add(this.checkBoxMarkAsReInvoiced);
            this.panelRecreateInvoices.Controls.Add(this.labelReCreateHeader);
            this.panelRecreateInvoices.Controls.Add(this.buttonReeCreateInvoice);
            this.panelRecreateInvoices.Controls.Add(this.dateTimePickerInvoiceDate);
            this.panelRecreateInvoices.Controls.Add(this.textBoxInvoiceNumber);
            this.panelRecreateInvoices.Controls.Add(this.label1);
            this.panelRecreateInvoices.Controls.Add(this.label2);
            this.panelRecreateInvoices.Controls.Add(this.textBoxLoadNumber);
            this.panelRecreateInvoices.Controls.Add(this.label5);
            this.panelRecreateInvoices.Location = new System.Drawing.Point(1064, 189);
            this.panelRecreateInvoices.Name = "panelRecreateInvoices";
            this.panelRecreateInvoices.Size = new System.Drawing.Size(396, 251);
            this.panelRecreateInvoices.TabIndex = 72;
            this.panelRecreateInvoices.Visible = false;
            // 
            // buttonReCreateInvoiceClose
            // 
            this.buttonReCreateInvoiceClose.Location = new System.Drawing.Point(319, 212);
            this.buttonReCreateInvoiceClose.Name = "buttonReCreateInvoiceClose";
            this.buttonReCreateInvoiceClose.Size = new System.Drawing.Size(60, 27);
            this.buttonReCreateInvoiceClose.TabIndex = 20;
            this.buttonReCreateInvoiceClose.Text = "Close";
            this.buttonReCreateInvoiceClose.UseVisualStyleBackColor = true;
            this.buttonReCreateInvoiceClose.Click += new System.EventHandler(this.buttonReCreateInvoiceClose_Click);
            // 
            // labelNextInvoiceNumber
            // 
            this.labelNextInvoiceNumber.AutoSize = true;
            this.labelNextInvoiceNumber.Location = new System.Drawing.Point(19, 218);
            this.labelNextInvoiceNumber.Name = "labelNextInvoiceNumber";
            this.labelNextInvoiceNumber.Size = new System.Drawing.Size(143, 17);
            this.labelNextInvoiceNumber.TabIndex = 19;
            this.labelNextInvoiceNumber.Text = "Original Invoice Date:";
            // 
            // checkBoxChangeInvoiceNumber
            // 
            this.checkBoxChangeInvoiceNumber.AutoSize = true;
            this.checkBoxChangeInvoiceNumber.Location = new System.Drawing.Point(20, 55);
            this.checkBoxChangeInvoiceNumber.Name = "checkBoxChangeInvoiceNumber";
            this.checkBoxChangeInvoiceNumber.Size = new System.Drawing.Size(178, 21);
            this.checkBoxChangeInvoiceNumber.TabIndex = 18;
            this.checkBoxChangeInvoiceNumber.Text = "Change Invoice Number";
            this.checkBoxChangeInvoiceNumber.UseVisualStyleBackColor = true;
            this.checkBoxChangeInvoiceNumber.CheckedChanged += new System.EventHandler(this.checkBoxChangeInvoiceNumber_CheckedChanged);
            // 
            // labelOriginalInvoiceDate
            // 
            this.labelOriginalInvoiceDate.AutoSize = true;
            this.labelOriginalInvoiceDate.Location = new System.Drawing.Point(18, 182);
            this.labelOriginalInvoiceDate.Name = "labelOriginalInvoiceDate";
            this.labelOriginalInvoiceDate.Size = new System.Drawing.Size(143, 17);
            this.labelOriginalInvoiceDate.TabIndex = 17;
            this.labelOriginalInvoiceDate.Text = "Original Invoice Date:";
            // 
            // checkBoxMarkAsReInvoiced
            // 
            this.checkBoxMarkAsReInvoiced.AutoSize = true;
            this.checkBoxMarkAsReInvoiced.Location = new System.Drawing.Point(204, 55);
            this.checkBoxMarkAsReInvoiced.Name = "checkBoxMarkAsReInvoiced";
            this.checkBoxMarkAsReInvoiced.Size = new System.Drawing.Size(157, 21);
            this.checkBoxMarkAsReInvoiced.TabIndex = 8;
            this.checkBoxMarkAsReInvoiced.Text = "Mark As Re-Invoiced";
            this.checkBoxMarkAsReInvoiced.UseVisualStyleBackColor = true;
            // 
            // labelReCreateHeader
            // 
            this.labelReCreateHeader.AutoSize = true;
            this.labelReCreateHeader.Font = new System.Drawing.Font("Calibri", 15F);
            this.labelReCreateHeader.Location = new System.Drawing.Point(17, 19);
            this.labelReCreateHeader.Name = "labelReCreateHeader";
            this.labelReCreateHeader.Size = new System.Drawing.Size(227, 24);
            this.labelReCreateHeader.TabIndex = 15;
            this.labelReCreateHeader.Text = "Re-Create A Single Invoice";
            // 
            // buttonReeCreateInvoice
            // 
            this.buttonReeCreateInvoice.Location = new System.Drawing.Point(224, 112);
            this.buttonReeCreateInvoice.Name = "buttonReeCreateInvoice";
            this.buttonReeCreateInvoice.Size = new System.Drawing.Size(83, 56);
            this.buttonReeCreateInvoice.TabIndex = 16;
            this.buttonReeCreateInvoice.Text = "Re-Create Invoice";
            this.buttonReeCreateInvoice.UseVisualStyleBackColor = true;
            this.buttonReeCreateInvoice.Click += new System.EventHandler(this.buttonReeCreateInvoice_Click);
            // 
            // dateTimePickerInvoiceDate
            // 
            this.dateTimePickerInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerInvoiceDate.Location = new System.Drawing.Point(132, 141);
            this.dateTimePickerInvoiceDate.Name = "dateTimePickerInvoiceDate";
            this.dateTimePickerInvoiceDate.Size = new System.Drawing.Size(90, 23);
            this.dateTimePickerInvoiceDate.TabIndex = 14;
            this.dateTimePickerInvoiceDate.Leave += new System.EventHandler(this.dateTimePickerInvoiceDate_Leave);
            // 
            // textBoxInvoiceNumber
            // 
            this.textBoxInvoiceNumber.Location = new System.Drawing.Point(132, 112);
            this.textBoxInvoiceNumber.Name = "textBoxInvoiceNumber";
            this.textBoxInvoiceNumber.Size = new System.Drawing.Size(90, 23);
            this.textBoxInvoiceNumber.TabIndex = 13;
            this.textBoxInvoiceNumber.Leave += new System.EventHandler(this.textBoxInvoiceNumber_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Invoice Date:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Invoice Number:";
            // 
            // textBoxLoadNumber
            // 
            this.textBoxLoadNumber.Location = new System.Drawing.Point(132, 81);
            this.textBoxLoadNumber.Name = "textBoxLoadNumber";
            this.textBoxLoadNumber.Size = new System.Drawing.Size(175, 23);
            this.textBoxLoadNumber.TabIndex = 12;
            this.textBoxLoadNumber.Leave += new System.EventHandler(this.textBoxLoadNumber_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 17);
            this.label5.TabIndex = 11;
            this.label5.Text = "Load Number:";
            // 
            // txtMaxFileAttachmentSize
            // 
            this.txtMaxFileAttachmentSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMaxFileAttachmentSize.Location = new System.Drawing.Point(1183, 618);
            this.txtMaxFileAttachmentSize.Name = "txtMaxFileAttachmentSize";
            this.txtMaxFileAttachmentSize.Size = new System.Drawing.Size(76, 23);
            this.txtMaxFileAttachmentSize.TabIndex = 71;
            this.txtMaxFileAttachmentSize.Text = "20";
            this.txtMaxFileAttachmentSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtMaxFileAttachmentSize, "Shows the maximum size of the email file attachments");
            // 
            // labelMaxFileAttachmentSize
            // 
            this.labelMaxFileAttachmentSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMaxFileAttachmentSize.AutoSize = true;
            this.labelMaxFileAttachmentSize.Location = new System.Drawing.Point(979, 621);
            this.labelMaxFileAttachmentSize.Name = "labelMaxFileAttachmentSize";
            this.labelMaxFileAttachmentSize.Size = new System.Drawing.Size(199, 17);
            this.labelMaxFileAttachmentSize.TabIndex = 70;
            this.labelMaxFileAttachmentSize.Text = "Max File Attachment Size (MB)";
            // 
            // panelValidater
            // 
            this.panelValidater.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelValidater.Controls.Add(this.textBox6);
            this.panelValidater.Controls.Add(this.txtConfirmActionInput2Value);
            this.panelValidater.Controls.Add(this.txtConfirmActionHeader2Value);
            this.panelValidater.Controls.Add(this.btnCancel);
            this.panelValidater.Controls.Add(this.btnOK);
            this.panelValidater.Controls.Add(this.txtConfirmActionInputValue);
            this.panelValidater.Controls.Add(this.txtConfirmActionInstructions);
            this.panelValidater.Controls.Add(this.txtConfirmActionHeader);
            this.panelValidater.Location = new System.Drawing.Point(464, 224);
            this.panelValidater.Name = "panelValidater";
            this.panelValidater.Size = new System.Drawing.Size(615, 216);
            this.panelValidater.TabIndex = 69;
            this.panelValidater.Visible = false;
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.Color.AliceBlue;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Enabled = false;
            this.textBox6.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox6.Location = new System.Drawing.Point(12, 105);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(166, 19);
            this.textBox6.TabIndex = 15;
            this.textBox6.Text = "Your Entry:";
            this.textBox6.Visible = false;
            // 
            // txtConfirmActionInput2Value
            // 
            this.txtConfirmActionInput2Value.BackColor = System.Drawing.SystemColors.Info;
            this.txtConfirmActionInput2Value.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionInput2Value.Location = new System.Drawing.Point(184, 134);
            this.txtConfirmActionInput2Value.Name = "txtConfirmActionInput2Value";
            this.txtConfirmActionInput2Value.Size = new System.Drawing.Size(420, 26);
            this.txtConfirmActionInput2Value.TabIndex = 14;
            this.txtConfirmActionInput2Value.Text = "New Load Number here";
            this.txtConfirmActionInput2Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtConfirmActionInput2Value.Visible = false;
            // 
            // txtConfirmActionHeader2Value
            // 
            this.txtConfirmActionHeader2Value.BackColor = System.Drawing.Color.AliceBlue;
            this.txtConfirmActionHeader2Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConfirmActionHeader2Value.Enabled = false;
            this.txtConfirmActionHeader2Value.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionHeader2Value.Location = new System.Drawing.Point(12, 137);
            this.txtConfirmActionHeader2Value.Name = "txtConfirmActionHeader2Value";
            this.txtConfirmActionHeader2Value.Size = new System.Drawing.Size(166, 19);
            this.txtConfirmActionHeader2Value.TabIndex = 13;
            this.txtConfirmActionHeader2Value.Text = "New Load Number:";
            this.txtConfirmActionHeader2Value.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(543, 169);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 38);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Franklin Gothic Heavy", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(476, 169);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(61, 38);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            // 
            // txtConfirmActionInputValue
            // 
            this.txtConfirmActionInputValue.BackColor = System.Drawing.SystemColors.Info;
            this.txtConfirmActionInputValue.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionInputValue.Location = new System.Drawing.Point(184, 102);
            this.txtConfirmActionInputValue.Name = "txtConfirmActionInputValue";
            this.txtConfirmActionInputValue.Size = new System.Drawing.Size(420, 26);
            this.txtConfirmActionInputValue.TabIndex = 10;
            this.txtConfirmActionInputValue.Text = "Type \'INVOICE\' in caps, here";
            this.txtConfirmActionInputValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtConfirmActionInputValue.Visible = false;
            // 
            // txtConfirmActionInstructions
            // 
            this.txtConfirmActionInstructions.BackColor = System.Drawing.Color.AliceBlue;
            this.txtConfirmActionInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConfirmActionInstructions.Enabled = false;
            this.txtConfirmActionInstructions.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionInstructions.Location = new System.Drawing.Point(12, 74);
            this.txtConfirmActionInstructions.Name = "txtConfirmActionInstructions";
            this.txtConfirmActionInstructions.Size = new System.Drawing.Size(592, 19);
            this.txtConfirmActionInstructions.TabIndex = 9;
            this.txtConfirmActionInstructions.Text = "To create an invoice, please type \'INVOICE\' in caps, below";
            this.txtConfirmActionInstructions.Visible = false;
            // 
            // txtConfirmActionHeader
            // 
            this.txtConfirmActionHeader.BackColor = System.Drawing.Color.AliceBlue;
            this.txtConfirmActionHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtConfirmActionHeader.Enabled = false;
            this.txtConfirmActionHeader.Font = new System.Drawing.Font("Franklin Gothic Heavy", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmActionHeader.Location = new System.Drawing.Point(12, 35);
            this.txtConfirmActionHeader.Name = "txtConfirmActionHeader";
            this.txtConfirmActionHeader.Size = new System.Drawing.Size(592, 22);
            this.txtConfirmActionHeader.TabIndex = 8;
            this.txtConfirmActionHeader.Text = "Create Invoice";
            this.txtConfirmActionHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.richTextBoxSearchText);
            this.panel1.Controls.Add(this.lblInvoicesFind);
            this.panel1.Controls.Add(this.cmbSearchDepartment);
            this.panel1.Controls.Add(this.btnSearchNow);
            this.panel1.Location = new System.Drawing.Point(977, 423);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 152);
            this.panel1.TabIndex = 68;
            // 
            // richTextBoxSearchText
            // 
            this.richTextBoxSearchText.BackColor = System.Drawing.Color.LightSkyBlue;
            this.richTextBoxSearchText.Location = new System.Drawing.Point(3, 26);
            this.richTextBoxSearchText.Name = "richTextBoxSearchText";
            this.richTextBoxSearchText.Size = new System.Drawing.Size(281, 81);
            this.richTextBoxSearchText.TabIndex = 29;
            this.richTextBoxSearchText.Text = "";
            this.toolTip1.SetToolTip(this.richTextBoxSearchText, "Enter the Load Number(s) here if the selection above is \'Load Number(s)\'\r\nOR\r\nEnte" +
        "r the Invoice Number(s) here if the selection above is \'Invoice Number(s)\'\r\n");
            // 
            // lblInvoicesFind
            // 
            this.lblInvoicesFind.AutoSize = true;
            this.lblInvoicesFind.Location = new System.Drawing.Point(8, 6);
            this.lblInvoicesFind.Name = "lblInvoicesFind";
            this.lblInvoicesFind.Size = new System.Drawing.Size(82, 17);
            this.lblInvoicesFind.TabIndex = 27;
            this.lblInvoicesFind.Text = "Search For:";
            // 
            // cmbSearchDepartment
            // 
            this.cmbSearchDepartment.BackColor = System.Drawing.Color.LightSkyBlue;
            this.cmbSearchDepartment.FormattingEnabled = true;
            this.cmbSearchDepartment.Items.AddRange(new object[] {
            "Broker(s)",
            "Load Number(s)",
            "Invoice Number(s)",
            "Driver(s)",
            "Dispatcher(s)"});
            this.cmbSearchDepartment.Location = new System.Drawing.Point(96, 2);
            this.cmbSearchDepartment.Name = "cmbSearchDepartment";
            this.cmbSearchDepartment.Size = new System.Drawing.Size(188, 24);
            this.cmbSearchDepartment.TabIndex = 28;
            this.cmbSearchDepartment.Text = "Invoice Number(s)";
            this.toolTip1.SetToolTip(this.cmbSearchDepartment, "Select \'Invoice Number(s)\' to search by Invoice Number\r\nOR\r\nSelect \'Load Number(s" +
        ")\' to search by Load Number");
            // 
            // btnSearchNow
            // 
            this.btnSearchNow.Location = new System.Drawing.Point(3, 113);
            this.btnSearchNow.Name = "btnSearchNow";
            this.btnSearchNow.Size = new System.Drawing.Size(281, 25);
            this.btnSearchNow.TabIndex = 30;
            this.btnSearchNow.Text = "Click To Search";
            this.toolTip1.SetToolTip(this.btnSearchNow, "Click to search for the above");
            this.btnSearchNow.UseVisualStyleBackColor = true;
            this.btnSearchNow.Click += new System.EventHandler(this.btnSearchNow_Click);
            // 
            // lblDepartmentActive
            // 
            this.lblDepartmentActive.AutoSize = true;
            this.lblDepartmentActive.Font = new System.Drawing.Font("Franklin Gothic Heavy", 20F);
            this.lblDepartmentActive.Location = new System.Drawing.Point(1182, 6);
            this.lblDepartmentActive.Name = "lblDepartmentActive";
            this.lblDepartmentActive.Size = new System.Drawing.Size(131, 34);
            this.lblDepartmentActive.TabIndex = 66;
            this.lblDepartmentActive.Text = "Invoicing";
            // 
            // dgvInvoicesSummary
            // 
            this.dgvInvoicesSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvInvoicesSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInvoicesSummary.Location = new System.Drawing.Point(17, 55);
            this.dgvInvoicesSummary.Name = "dgvInvoicesSummary";
            this.dgvInvoicesSummary.Size = new System.Drawing.Size(1243, 83);
            this.dgvInvoicesSummary.TabIndex = 65;
            // 
            // btnGetTemplateInvoices
            // 
            this.btnGetTemplateInvoices.Location = new System.Drawing.Point(745, 16);
            this.btnGetTemplateInvoices.Name = "btnGetTemplateInvoices";
            this.btnGetTemplateInvoices.Size = new System.Drawing.Size(230, 27);
            this.btnGetTemplateInvoices.TabIndex = 64;
            this.btnGetTemplateInvoices.Text = "Refresh Invoice";
            this.btnGetTemplateInvoices.UseVisualStyleBackColor = true;
            this.btnGetTemplateInvoices.Click += new System.EventHandler(this.btnGetTemplateInvoices_Click);
            // 
            // radioButtonDirectBill
            // 
            this.radioButtonDirectBill.AutoSize = true;
            this.radioButtonDirectBill.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15F, System.Drawing.FontStyle.Bold);
            this.radioButtonDirectBill.Location = new System.Drawing.Point(608, 15);
            this.radioButtonDirectBill.Name = "radioButtonDirectBill";
            this.radioButtonDirectBill.Size = new System.Drawing.Size(135, 29);
            this.radioButtonDirectBill.TabIndex = 63;
            this.radioButtonDirectBill.Text = "Direct-Bill";
            this.toolTip1.SetToolTip(this.radioButtonDirectBill, "Direct-Bill - Click here");
            this.radioButtonDirectBill.UseVisualStyleBackColor = true;
            this.radioButtonDirectBill.CheckedChanged += new System.EventHandler(this.radioButtonDirectBill_CheckedChanged);
            // 
            // btnCloseInvoicing
            // 
            this.btnCloseInvoicing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseInvoicing.Location = new System.Drawing.Point(980, 591);
            this.btnCloseInvoicing.Name = "btnCloseInvoicing";
            this.btnCloseInvoicing.Size = new System.Drawing.Size(280, 27);
            this.btnCloseInvoicing.TabIndex = 62;
            this.btnCloseInvoicing.Text = "Close";
            this.btnCloseInvoicing.UseVisualStyleBackColor = true;
            this.btnCloseInvoicing.Click += new System.EventHandler(this.btnCloseInvoicing_Click);
            // 
            // btnViewLoadDocuments
            // 
            this.btnViewLoadDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewLoadDocuments.BackColor = System.Drawing.Color.Silver;
            this.btnViewLoadDocuments.Location = new System.Drawing.Point(383, 418);
            this.btnViewLoadDocuments.Name = "btnViewLoadDocuments";
            this.btnViewLoadDocuments.Size = new System.Drawing.Size(261, 27);
            this.btnViewLoadDocuments.TabIndex = 61;
            this.btnViewLoadDocuments.Text = "View Load Documents";
            this.btnViewLoadDocuments.UseVisualStyleBackColor = false;
            this.btnViewLoadDocuments.Visible = false;
            // 
            // btnDeleteLoadDocuments
            // 
            this.btnDeleteLoadDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteLoadDocuments.BackColor = System.Drawing.Color.Silver;
            this.btnDeleteLoadDocuments.Location = new System.Drawing.Point(383, 516);
            this.btnDeleteLoadDocuments.Name = "btnDeleteLoadDocuments";
            this.btnDeleteLoadDocuments.Size = new System.Drawing.Size(261, 27);
            this.btnDeleteLoadDocuments.TabIndex = 60;
            this.btnDeleteLoadDocuments.Text = "Delete Load Documents";
            this.btnDeleteLoadDocuments.UseVisualStyleBackColor = false;
            this.btnDeleteLoadDocuments.Visible = false;
            // 
            // btnChangeInvoiceNumber
            // 
            this.btnChangeInvoiceNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeInvoiceNumber.BackColor = System.Drawing.Color.Orange;
            this.btnChangeInvoiceNumber.Location = new System.Drawing.Point(29, 483);
            this.btnChangeInvoiceNumber.Name = "btnChangeInvoiceNumber";
            this.btnChangeInvoiceNumber.Size = new System.Drawing.Size(261, 27);
            this.btnChangeInvoiceNumber.TabIndex = 59;
            this.btnChangeInvoiceNumber.Text = "Change Selected Invoice Number";
            this.btnChangeInvoiceNumber.UseVisualStyleBackColor = false;
            this.btnChangeInvoiceNumber.Visible = false;
            // 
            // btnUploadLoadDocuments
            // 
            this.btnUploadLoadDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUploadLoadDocuments.BackColor = System.Drawing.Color.Silver;
            this.btnUploadLoadDocuments.Location = new System.Drawing.Point(383, 451);
            this.btnUploadLoadDocuments.Name = "btnUploadLoadDocuments";
            this.btnUploadLoadDocuments.Size = new System.Drawing.Size(261, 27);
            this.btnUploadLoadDocuments.TabIndex = 58;
            this.btnUploadLoadDocuments.Text = "Upload Load Documents";
            this.btnUploadLoadDocuments.UseVisualStyleBackColor = false;
            this.btnUploadLoadDocuments.Visible = false;
            // 
            // btnEmailLoadDocuments
            // 
            this.btnEmailLoadDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEmailLoadDocuments.BackColor = System.Drawing.Color.Silver;
            this.btnEmailLoadDocuments.Location = new System.Drawing.Point(383, 483);
            this.btnEmailLoadDocuments.Name = "btnEmailLoadDocuments";
            this.btnEmailLoadDocuments.Size = new System.Drawing.Size(261, 27);
            this.btnEmailLoadDocuments.TabIndex = 57;
            this.btnEmailLoadDocuments.Text = "Email Load Documents";
            this.btnEmailLoadDocuments.UseVisualStyleBackColor = false;
            this.btnEmailLoadDocuments.Visible = false;
            // 
            // btnChangeLoadNumber
            // 
            this.btnChangeLoadNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeLoadNumber.BackColor = System.Drawing.Color.Orange;
            this.btnChangeLoadNumber.Location = new System.Drawing.Point(29, 418);
            this.btnChangeLoadNumber.Name = "btnChangeLoadNumber";
            this.btnChangeLoadNumber.Size = new System.Drawing.Size(261, 27);
            this.btnChangeLoadNumber.TabIndex = 56;
            this.btnChangeLoadNumber.Text = "Change Selected Load Number";
            this.btnChangeLoadNumber.UseVisualStyleBackColor = false;
            this.btnChangeLoadNumber.Visible = false;
            // 
            // btnDeleteLoads
            // 
            this.btnDeleteLoads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteLoads.BackColor = System.Drawing.Color.Orange;
            this.btnDeleteLoads.Location = new System.Drawing.Point(29, 451);
            this.btnDeleteLoads.Name = "btnDeleteLoads";
            this.btnDeleteLoads.Size = new System.Drawing.Size(261, 27);
            this.btnDeleteLoads.TabIndex = 55;
            this.btnDeleteLoads.Text = "Delete Selected Loads";
            this.btnDeleteLoads.UseVisualStyleBackColor = false;
            this.btnDeleteLoads.Visible = false;
            // 
            // btnDeleteInvoices
            // 
            this.btnDeleteInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteInvoices.BackColor = System.Drawing.Color.Orange;
            this.btnDeleteInvoices.Location = new System.Drawing.Point(29, 516);
            this.btnDeleteInvoices.Name = "btnDeleteInvoices";
            this.btnDeleteInvoices.Size = new System.Drawing.Size(261, 27);
            this.btnDeleteInvoices.TabIndex = 54;
            this.btnDeleteInvoices.Text = "Delete Selected Invoices";
            this.btnDeleteInvoices.UseVisualStyleBackColor = false;
            this.btnDeleteInvoices.Visible = false;
            // 
            // btnEnableFactoring
            // 
            this.btnEnableFactoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnableFactoring.BackColor = System.Drawing.Color.Silver;
            this.btnEnableFactoring.Location = new System.Drawing.Point(756, 516);
            this.btnEnableFactoring.Name = "btnEnableFactoring";
            this.btnEnableFactoring.Size = new System.Drawing.Size(261, 29);
            this.btnEnableFactoring.TabIndex = 53;
            this.btnEnableFactoring.Text = "Enable Factoring For Selected Loads";
            this.toolTip1.SetToolTip(this.btnEnableFactoring, "Reverse Do Not Factor selected Loads/Invoices");
            this.btnEnableFactoring.UseVisualStyleBackColor = false;
            this.btnEnableFactoring.Click += new System.EventHandler(this.btnEnableFactoring_Click);
            // 
            // btnEnableInvoicing
            // 
            this.btnEnableInvoicing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnableInvoicing.BackColor = System.Drawing.Color.Silver;
            this.btnEnableInvoicing.Location = new System.Drawing.Point(756, 483);
            this.btnEnableInvoicing.Name = "btnEnableInvoicing";
            this.btnEnableInvoicing.Size = new System.Drawing.Size(261, 29);
            this.btnEnableInvoicing.TabIndex = 52;
            this.btnEnableInvoicing.Text = "Enable Invoicing For Selected Loads";
            this.toolTip1.SetToolTip(this.btnEnableInvoicing, "Reverse Do Not Invoice selected Loads/Invoices");
            this.btnEnableInvoicing.UseVisualStyleBackColor = false;
            this.btnEnableInvoicing.Click += new System.EventHandler(this.btnEnableInvoicing_Click);
            // 
            // btnDoNotFactor
            // 
            this.btnDoNotFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDoNotFactor.BackColor = System.Drawing.Color.Silver;
            this.btnDoNotFactor.Location = new System.Drawing.Point(756, 451);
            this.btnDoNotFactor.Name = "btnDoNotFactor";
            this.btnDoNotFactor.Size = new System.Drawing.Size(261, 29);
            this.btnDoNotFactor.TabIndex = 51;
            this.btnDoNotFactor.Text = "Block Factoring For Selected Loads";
            this.toolTip1.SetToolTip(this.btnDoNotFactor, "Do Not Factor selected Loads/Invoices");
            this.btnDoNotFactor.UseVisualStyleBackColor = false;
            this.btnDoNotFactor.Click += new System.EventHandler(this.btnDoNotFactor_Click);
            // 
            // btnDoNotInvoice
            // 
            this.btnDoNotInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDoNotInvoice.BackColor = System.Drawing.Color.Silver;
            this.btnDoNotInvoice.Location = new System.Drawing.Point(756, 418);
            this.btnDoNotInvoice.Name = "btnDoNotInvoice";
            this.btnDoNotInvoice.Size = new System.Drawing.Size(261, 29);
            this.btnDoNotInvoice.TabIndex = 50;
            this.btnDoNotInvoice.Text = "Block Invoicing For Selected Loads";
            this.toolTip1.SetToolTip(this.btnDoNotInvoice, "Do Not Invoice selected Loads/Invoices");
            this.btnDoNotInvoice.UseVisualStyleBackColor = false;
            this.btnDoNotInvoice.Click += new System.EventHandler(this.btnDoNotInvoice_Click);
            // 
            // btnReFactor
            // 
            this.btnReFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReFactor.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnReFactor.Enabled = false;
            this.btnReFactor.Location = new System.Drawing.Point(1141, 516);
            this.btnReFactor.Name = "btnReFactor";
            this.btnReFactor.Size = new System.Drawing.Size(261, 29);
            this.btnReFactor.TabIndex = 49;
            this.btnReFactor.Text = "Re-Factor Selected Invoices";
            this.toolTip1.SetToolTip(this.btnReFactor, "Re-Factor selected Load Invoices that have been previously factored.\r\n\r\nYou do no" +
        "t need to delete the previous invoice\r\n");
            this.btnReFactor.UseVisualStyleBackColor = false;
            this.btnReFactor.Click += new System.EventHandler(this.btnFactorInvoices_Click);
            // 
            // btnReInvoice
            // 
            this.btnReInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReInvoice.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnReInvoice.Location = new System.Drawing.Point(1141, 483);
            this.btnReInvoice.Name = "btnReInvoice";
            this.btnReInvoice.Size = new System.Drawing.Size(261, 29);
            this.btnReInvoice.TabIndex = 48;
            this.btnReInvoice.Text = "Re-Invoice Selected Invoices";
            this.toolTip1.SetToolTip(this.btnReInvoice, "Re-Invoice selected Load Invoices that have been previously invoiced.\r\n\r\nYou do n" +
        "ot need to delete the previous invoice");
            this.btnReInvoice.UseVisualStyleBackColor = false;
            this.btnReInvoice.Click += new System.EventHandler(this.btnCreateInvoices_Click);
            // 
            // btnFactorInvoices
            // 
            this.btnFactorInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFactorInvoices.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnFactorInvoices.Enabled = false;
            this.btnFactorInvoices.Location = new System.Drawing.Point(1141, 451);
            this.btnFactorInvoices.Name = "btnFactorInvoices";
            this.btnFactorInvoices.Size = new System.Drawing.Size(261, 29);
            this.btnFactorInvoices.TabIndex = 47;
            this.btnFactorInvoices.Text = "Factor Selected Invoices";
            this.toolTip1.SetToolTip(this.btnFactorInvoices, "Factor selected Load Invoices");
            this.btnFactorInvoices.UseVisualStyleBackColor = false;
            this.btnFactorInvoices.Click += new System.EventHandler(this.btnFactorInvoices_Click);
            // 
            // btnCreateInvoices
            // 
            this.btnCreateInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateInvoices.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCreateInvoices.Location = new System.Drawing.Point(1141, 418);
            this.btnCreateInvoices.Name = "btnCreateInvoices";
            this.btnCreateInvoices.Size = new System.Drawing.Size(261, 29);
            this.btnCreateInvoices.TabIndex = 46;
            this.btnCreateInvoices.Text = "Create Invoices For Selected Loads";
            this.toolTip1.SetToolTip(this.btnCreateInvoices, "Create selected Load Invoices");
            this.btnCreateInvoices.UseVisualStyleBackColor = false;
            this.btnCreateInvoices.Click += new System.EventHandler(this.btnCreateInvoices_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1110, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 17);
            this.label3.TabIndex = 45;
            this.label3.Text = "label3";
            this.label3.Visible = false;
            // 
            // radioButtonFactor
            // 
            this.radioButtonFactor.AutoSize = true;
            this.radioButtonFactor.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15F, System.Drawing.FontStyle.Bold);
            this.radioButtonFactor.Location = new System.Drawing.Point(496, 15);
            this.radioButtonFactor.Name = "radioButtonFactor";
            this.radioButtonFactor.Size = new System.Drawing.Size(96, 29);
            this.radioButtonFactor.TabIndex = 44;
            this.radioButtonFactor.Text = "Factor";
            this.toolTip1.SetToolTip(this.radioButtonFactor, "Factor - Click here");
            this.radioButtonFactor.UseVisualStyleBackColor = true;
            this.radioButtonFactor.CheckedChanged += new System.EventHandler(this.radioButtonFactor_CheckedChanged);
            // 
            // radioButtonInvoice
            // 
            this.radioButtonInvoice.AutoSize = true;
            this.radioButtonInvoice.Checked = true;
            this.radioButtonInvoice.Font = new System.Drawing.Font("Franklin Gothic Heavy", 15F, System.Drawing.FontStyle.Bold);
            this.radioButtonInvoice.Location = new System.Drawing.Point(373, 15);
            this.radioButtonInvoice.Name = "radioButtonInvoice";
            this.radioButtonInvoice.Size = new System.Drawing.Size(105, 29);
            this.radioButtonInvoice.TabIndex = 43;
            this.radioButtonInvoice.TabStop = true;
            this.radioButtonInvoice.Text = "Invoice";
            this.toolTip1.SetToolTip(this.radioButtonInvoice, "Invoices - Click here");
            this.radioButtonInvoice.UseVisualStyleBackColor = true;
            this.radioButtonInvoice.CheckedChanged += new System.EventHandler(this.radioButtonInvoice_CheckedChanged);
            // 
            // comboBoxMC
            // 
            this.comboBoxMC.FormattingEnabled = true;
            this.comboBoxMC.Location = new System.Drawing.Point(17, 16);
            this.comboBoxMC.Name = "comboBoxMC";
            this.comboBoxMC.Size = new System.Drawing.Size(155, 24);
            this.comboBoxMC.TabIndex = 42;
            this.comboBoxMC.Visible = false;
            // 
            // btnGetInvoices
            // 
            this.btnGetInvoices.Location = new System.Drawing.Point(983, 25);
            this.btnGetInvoices.Name = "btnGetInvoices";
            this.btnGetInvoices.Size = new System.Drawing.Size(122, 27);
            this.btnGetInvoices.TabIndex = 41;
            this.btnGetInvoices.Text = "Get Invoices";
            this.btnGetInvoices.UseVisualStyleBackColor = true;
            this.btnGetInvoices.Visible = false;
            // 
            // dgvProcessInvoices
            // 
            this.dgvProcessInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProcessInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProcessInvoices.Location = new System.Drawing.Point(17, 144);
            this.dgvProcessInvoices.Name = "dgvProcessInvoices";
            this.dgvProcessInvoices.Size = new System.Drawing.Size(1243, 268);
            this.dgvProcessInvoices.TabIndex = 40;
            this.dgvProcessInvoices.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProcessInvoices_CellContentClick);
            // 
            // panelPriorActions
            // 
            this.panelPriorActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelPriorActions.Controls.Add(this.buttonMarkAsFactoredOnly);
            this.panelPriorActions.Controls.Add(this.buttonReeCreateInvoice2);
            this.panelPriorActions.Controls.Add(this.btnPriorViewPanel);
            this.panelPriorActions.Controls.Add(this.lblPriorDirectBilling);
            this.panelPriorActions.Controls.Add(this.lblPriorFactoring);
            this.panelPriorActions.Controls.Add(this.lblPriorInvoicing);
            this.panelPriorActions.Controls.Add(this.dgvPriorDirectBilling);
            this.panelPriorActions.Controls.Add(this.dgvPriorFactoring);
            this.panelPriorActions.Controls.Add(this.dgvPriorInvoicing);
            this.panelPriorActions.Location = new System.Drawing.Point(289, 418);
            this.panelPriorActions.Name = "panelPriorActions";
            this.panelPriorActions.Size = new System.Drawing.Size(853, 205);
            this.panelPriorActions.TabIndex = 67;
            // 
            // buttonMarkAsFactoredOnly
            // 
            this.buttonMarkAsFactoredOnly.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.buttonMarkAsFactoredOnly.Location = new System.Drawing.Point(286, 178);
            this.buttonMarkAsFactoredOnly.Name = "buttonMarkAsFactoredOnly";
            this.buttonMarkAsFactoredOnly.Size = new System.Drawing.Size(277, 27);
            this.buttonMarkAsFactoredOnly.TabIndex = 84;
            this.buttonMarkAsFactoredOnly.Text = "Mark As Factored Only";
            this.toolTip1.SetToolTip(this.buttonMarkAsFactoredOnly, "Click to Factor/ReFactor selected load(s)");
            this.buttonMarkAsFactoredOnly.UseVisualStyleBackColor = false;
            this.buttonMarkAsFactoredOnly.Click += new System.EventHandler(this.buttonMarkAsFactoredOnly_Click);
            // 
            // buttonReeCreateInvoice2
            // 
            this.buttonReeCreateInvoice2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.buttonReeCreateInvoice2.Location = new System.Drawing.Point(1, 177);
            this.buttonReeCreateInvoice2.Name = "buttonReeCreateInvoice2";
            this.buttonReeCreateInvoice2.Size = new System.Drawing.Size(279, 27);
            this.buttonReeCreateInvoice2.TabIndex = 49;
            this.buttonReeCreateInvoice2.Text = "ReCreate Single Invoice";
            this.toolTip1.SetToolTip(this.buttonReeCreateInvoice2, "Click to Re-Create a single invoice");
            this.buttonReeCreateInvoice2.UseVisualStyleBackColor = false;
            this.buttonReeCreateInvoice2.Click += new System.EventHandler(this.buttonReeCreateInvoice2_Click);
            // 
            // btnPriorViewPanel
            // 
            this.btnPriorViewPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.btnPriorViewPanel.Location = new System.Drawing.Point(635, 178);
            this.btnPriorViewPanel.Name = "btnPriorViewPanel";
            this.btnPriorViewPanel.Size = new System.Drawing.Size(212, 23);
            this.btnPriorViewPanel.TabIndex = 6;
            this.btnPriorViewPanel.Text = "View Prior Processing";
            this.toolTip1.SetToolTip(this.btnPriorViewPanel, "Click to access the \'Do Not Invoice\' & \'Do Not Factor\' menu\r\nOR\r\nClick to access the" +
        " \'Prior Processing\' menu");
            this.btnPriorViewPanel.UseVisualStyleBackColor = true;
            this.btnPriorViewPanel.Click += new System.EventHandler(this.btnPriorViewPanel_Click);
            // 
            // lblPriorDirectBilling
            // 
            this.lblPriorDirectBilling.AutoSize = true;
            this.lblPriorDirectBilling.Location = new System.Drawing.Point(566, 6);
            this.lblPriorDirectBilling.Name = "lblPriorDirectBilling";
            this.lblPriorDirectBilling.Size = new System.Drawing.Size(120, 17);
            this.lblPriorDirectBilling.TabIndex = 5;
            this.lblPriorDirectBilling.Text = "Prior Direct Billing";
            // 
            // lblPriorFactoring
            // 
            this.lblPriorFactoring.AutoSize = true;
            this.lblPriorFactoring.Location = new System.Drawing.Point(283, 7);
            this.lblPriorFactoring.Name = "lblPriorFactoring";
            this.lblPriorFactoring.Size = new System.Drawing.Size(101, 17);
            this.lblPriorFactoring.TabIndex = 4;
            this.lblPriorFactoring.Text = "Prior Factoring";
            // 
            // lblPriorInvoicing
            // 
            this.lblPriorInvoicing.AutoSize = true;
            this.lblPriorInvoicing.Location = new System.Drawing.Point(3, 6);
            this.lblPriorInvoicing.Name = "lblPriorInvoicing";
            this.lblPriorInvoicing.Size = new System.Drawing.Size(97, 17);
            this.lblPriorInvoicing.TabIndex = 3;
            this.lblPriorInvoicing.Text = "Prior Invoicing";
            // 
            // dgvPriorDirectBilling
            // 
            this.dgvPriorDirectBilling.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPriorDirectBilling.Location = new System.Drawing.Point(569, 27);
            this.dgvPriorDirectBilling.Name = "dgvPriorDirectBilling";
            this.dgvPriorDirectBilling.Size = new System.Drawing.Size(277, 150);
            this.dgvPriorDirectBilling.TabIndex = 2;
            this.toolTip1.SetToolTip(this.dgvPriorDirectBilling, "Displays Previously Direct-Billed invoices");
            this.dgvPriorDirectBilling.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPriorDirectBilling_CellContentClick);
            // 
            // dgvPriorFactoring
            // 
            this.dgvPriorFactoring.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPriorFactoring.Location = new System.Drawing.Point(286, 27);
            this.dgvPriorFactoring.Name = "dgvPriorFactoring";
            this.dgvPriorFactoring.Size = new System.Drawing.Size(277, 150);
            this.dgvPriorFactoring.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dgvPriorFactoring, "Displays Previously Factored Invoices");
            this.dgvPriorFactoring.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPriorFactoring_CellContentClick);
            // 
            // dgvPriorInvoicing
            // 
            this.dgvPriorInvoicing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPriorInvoicing.Location = new System.Drawing.Point(3, 27);
            this.dgvPriorInvoicing.Name = "dgvPriorInvoicing";
            this.dgvPriorInvoicing.Size = new System.Drawing.Size(277, 150);
            this.dgvPriorInvoicing.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dgvPriorInvoicing, "Displays Previously Invoiced Loads");
            this.dgvPriorInvoicing.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPriorInvoicing_CellContentClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvOpenInvoices);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1278, 647);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = "|";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvOpenInvoices
            // 
            this.dgvOpenInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOpenInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOpenInvoices.Location = new System.Drawing.Point(29, 153);
            this.dgvOpenInvoices.Name = "dgvOpenInvoices";
            this.dgvOpenInvoices.Size = new System.Drawing.Size(1438, 426);
            this.dgvOpenInvoices.TabIndex = 34;
            // 
            // timerInvoicing
            // 
            this.timerInvoicing.Tick += new System.EventHandler(this.timerInvoicing_Tick);
            // 
            // timerInstructions
            // 
            this.timerInstructions.Tick += new System.EventHandler(this.timerInstructions_Tick);
            // 
            // contextMenuStripInvoices
            // 
            this.contextMenuStripInvoices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.doNotInvoiceToolStripMenuItem,
            this.doNotFactorToolStripMenuItem,
            this.reverseDoNotInvoiceToolStripMenuItem,
            this.reverseDoNotFactorToolStripMenuItem,
            this.emailBOLsOnlyToolStripMenuItem,
            this.deleteOrReverseFactoringToolStripMenuItem});
            this.contextMenuStripInvoices.Name = "contextMenuStripInvoices";
            this.contextMenuStripInvoices.Size = new System.Drawing.Size(223, 136);
            // 
            // doNotInvoiceToolStripMenuItem
            // 
            this.doNotInvoiceToolStripMenuItem.Name = "doNotInvoiceToolStripMenuItem";
            this.doNotInvoiceToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.doNotInvoiceToolStripMenuItem.Text = "Do Not Invoice";
            this.doNotInvoiceToolStripMenuItem.Click += new System.EventHandler(this.doNotInvoiceToolStripMenuItem_Click);
            // 
            // doNotFactorToolStripMenuItem
            // 
            this.doNotFactorToolStripMenuItem.Name = "doNotFactorToolStripMenuItem";
            this.doNotFactorToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.doNotFactorToolStripMenuItem.Text = "Do Not Factor";
            this.doNotFactorToolStripMenuItem.Click += new System.EventHandler(this.doNotFactorToolStripMenuItem_Click);
            // 
            // reverseDoNotInvoiceToolStripMenuItem
            // 
            this.reverseDoNotInvoiceToolStripMenuItem.Name = "reverseDoNotInvoiceToolStripMenuItem";
            this.reverseDoNotInvoiceToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.reverseDoNotInvoiceToolStripMenuItem.Text = "Reverse Do Not Invoice";
            this.reverseDoNotInvoiceToolStripMenuItem.Click += new System.EventHandler(this.reverseDoNotInvoiceToolStripMenuItem_Click);
            // 
            // reverseDoNotFactorToolStripMenuItem
            // 
            this.reverseDoNotFactorToolStripMenuItem.Name = "reverseDoNotFactorToolStripMenuItem";
            this.reverseDoNotFactorToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.reverseDoNotFactorToolStripMenuItem.Text = "Reverse Do Not Factor";
            this.reverseDoNotFactorToolStripMenuItem.Click += new System.EventHandler(this.reverseDoNotFactorToolStripMenuItem_Click);
            // 
            // emailBOLsOnlyToolStripMenuItem
            // 
            this.emailBOLsOnlyToolStripMenuItem.Name = "emailBOLsOnlyToolStripMenuItem";
            this.emailBOLsOnlyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.emailBOLsOnlyToolStripMenuItem.Text = "Email BOLs Only";
            this.emailBOLsOnlyToolStripMenuItem.Click += new System.EventHandler(this.emailBOLsOnlyToolStripMenuItem_Click);
            // 
            // deleteOrReverseFactoringToolStripMenuItem
            // 
            this.deleteOrReverseFactoringToolStripMenuItem.Name = "deleteOrReverseFactoringToolStripMenuItem";
            this.deleteOrReverseFactoringToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.deleteOrReverseFactoringToolStripMenuItem.Text = "Delete Or Reverse Factoring ";
            this.deleteOrReverseFactoringToolStripMenuItem.Click += new System.EventHandler(this.deleteOrReverseFactoringToolStripMenuItem_Click);
            // 
            // notifyIconInvoices
            // 
            this.notifyIconInvoices.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconInvoices.Icon")));
            this.notifyIconInvoices.Text = "notifyIcon1";
            this.notifyIconInvoices.Visible = true;
            // 
            // richTextBoxMultipleBOLs
            // 
            this.richTextBoxMultipleBOLs.Location = new System.Drawing.Point(17, 48);
            this.richTextBoxMultipleBOLs.Name = "richTextBoxMultipleBOLs";
            this.richTextBoxMultipleBOLs.Size = new System.Drawing.Size(331, 142);
            this.richTextBoxMultipleBOLs.TabIndex = 0;
            this.richTextBoxMultipleBOLs.Text = "";
            this.toolTip1.SetToolTip(this.richTextBoxMultipleBOLs, "Enter or paste Load Numbers, separated by commas, tabs or line");
            // 
            // buttonSendDirectly
            // 
            this.buttonSendDirectly.Location = new System.Drawing.Point(17, 250);
            this.buttonSendDirectly.Name = "buttonSendDirectly";
            this.buttonSendDirectly.Size = new System.Drawing.Size(164, 30);
            this.buttonSendDirectly.TabIndex = 1;
            this.buttonSendDirectly.Text = "Send Directly (Gmail)";
            this.toolTip1.SetToolTip(this.buttonSendDirectly, "Emails directly via Gmail");
            this.buttonSendDirectly.UseVisualStyleBackColor = true;
            this.buttonSendDirectly.Click += new System.EventHandler(this.buttonSendDirectly_Click);
            // 
            // buttonSendViaDialog
            // 
            this.buttonSendViaDialog.Location = new System.Drawing.Point(221, 250);
            this.buttonSendViaDialog.Name = "buttonSendViaDialog";
            this.buttonSendViaDialog.Size = new System.Drawing.Size(130, 30);
            this.buttonSendViaDialog.TabIndex = 1;
            this.buttonSendViaDialog.Text = "Send Via Dialog";
            this.toolTip1.SetToolTip(this.buttonSendViaDialog, "The email will be sent to the email dialog");
            this.buttonSendViaDialog.UseVisualStyleBackColor = true;
            this.buttonSendViaDialog.Click += new System.EventHandler(this.buttonSendDirectly_Click);
            // 
            // textBoxEmailTo
            // 
            this.textBoxEmailTo.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxEmailTo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.textBoxEmailTo.Location = new System.Drawing.Point(90, 221);
            this.textBoxEmailTo.Name = "textBoxEmailTo";
            this.textBoxEmailTo.Size = new System.Drawing.Size(258, 25);
            this.textBoxEmailTo.TabIndex = 78;
            this.textBoxEmailTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.textBoxEmailTo, "Email address to be used for these documents\r\nIf left blank, the system will use t" +
        "he Broker Invoice Email that\r\nmay have been entered to gether with the Load");
            // 
            // panelSendMultipleBOLs
            // 
            this.panelSendMultipleBOLs.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panelSendMultipleBOLs.Controls.Add(this.textBoxEmailTo);
            this.panelSendMultipleBOLs.Controls.Add(this.label11);
            this.panelSendMultipleBOLs.Controls.Add(this.label10);
            this.panelSendMultipleBOLs.Controls.Add(this.buttonSendMultipleBOLsClose);
            this.panelSendMultipleBOLs.Controls.Add(this.label9);
            this.panelSendMultipleBOLs.Controls.Add(this.buttonSendViaDialog);
            this.panelSendMultipleBOLs.Controls.Add(this.buttonSendDirectly);
            this.panelSendMultipleBOLs.Controls.Add(this.richTextBoxMultipleBOLs);
            this.panelSendMultipleBOLs.Location = new System.Drawing.Point(625, 6);
            this.panelSendMultipleBOLs.Name = "panelSendMultipleBOLs";
            this.panelSendMultipleBOLs.Size = new System.Drawing.Size(367, 299);
            this.panelSendMultipleBOLs.TabIndex = 1;
            this.panelSendMultipleBOLs.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(20, 227);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 20);
            this.label11.TabIndex = 77;
            this.label11.Text = "Email To:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(21, 197);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(54, 17);
            this.label10.TabIndex = 76;
            this.label10.Text = "label10";
            // 
            // buttonSendMultipleBOLsClose
            // 
            this.buttonSendMultipleBOLsClose.BackColor = System.Drawing.Color.Red;
            this.buttonSendMultipleBOLsClose.ForeColor = System.Drawing.Color.White;
            this.buttonSendMultipleBOLsClose.Location = new System.Drawing.Point(342, 1);
            this.buttonSendMultipleBOLsClose.Name = "buttonSendMultipleBOLsClose";
            this.buttonSendMultipleBOLsClose.Size = new System.Drawing.Size(24, 23);
            this.buttonSendMultipleBOLsClose.TabIndex = 75;
            this.buttonSendMultipleBOLsClose.Text = "X";
            this.buttonSendMultipleBOLsClose.UseVisualStyleBackColor = false;
            this.buttonSendMultipleBOLsClose.Click += new System.EventHandler(this.buttonSendMultipleBOLsClose_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Franklin Gothic Heavy", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(13, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(255, 20);
            this.label9.TabIndex = 74;
            this.label9.Text = "Load Numbers for BOL Submission";
            // 
            // checkBoxUsePaymentInstructions
            // 
            this.checkBoxUsePaymentInstructions.AutoSize = true;
            this.checkBoxUsePaymentInstructions.Checked = true;
            this.checkBoxUsePaymentInstructions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUsePaymentInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBoxUsePaymentInstructions.ForeColor = System.Drawing.Color.Black;
            this.checkBoxUsePaymentInstructions.Location = new System.Drawing.Point(978, 6);
            this.checkBoxUsePaymentInstructions.Name = "checkBoxUsePaymentInstructions";
            this.checkBoxUsePaymentInstructions.Size = new System.Drawing.Size(111, 44);
            this.checkBoxUsePaymentInstructions.TabIndex = 85;
            this.checkBoxUsePaymentInstructions.Text = "Bank ACH\r\nInstructions";
            this.toolTip1.SetToolTip(this.checkBoxUsePaymentInstructions, "Select in order to enter Bank details on the invoice email.\r\n\r\nEnsure the Bank is" +
        " setup on the Setup => Bank");
            this.checkBoxUsePaymentInstructions.UseVisualStyleBackColor = true;
            // 
            // frmInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1288, 704);
            this.ContextMenuStrip = this.contextMenuStripInvoices;
            this.Controls.Add(this.panelSendMultipleBOLs);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmInvoices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Invoices";
            this.Load += new System.EventHandler(this.frmInvoices_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageInvoices.ResumeLayout(false);
            this.tabPageInvoices.PerformLayout();
            this.groupBoxUpdateFactoredInfo.ResumeLayout(false);
            this.groupBoxUpdateFactoredInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridProcessInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBox1)).EndInit();
            this.panelFactorSetupNotice.ResumeLayout(false);
            this.panelFactorSetupNotice.PerformLayout();
            this.panelSelectDirectBillingBroker.ResumeLayout(false);
            this.panelSelectDirectBillingBroker.PerformLayout();
            this.panelRecreateInvoices.ResumeLayout(false);
            this.panelRecreateInvoices.PerformLayout();
            this.panelValidater.ResumeLayout(false);
            this.panelValidater.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvoicesSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcessInvoices)).EndInit();
            this.panelPriorActions.ResumeLayout(false);
            this.panelPriorActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorDirectBilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorFactoring)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriorInvoicing)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOpenInvoices)).EndInit();
            this.contextMenuStripInvoices.ResumeLayout(false);
            this.panelSendMultipleBOLs.ResumeLayout(false);
            this.panelSendMultipleBOLs.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
