namespace ELNEBEX.UI
{
    partial class frmQuickEdits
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickEdits));
            this.groupBoxInvoices = new System.Windows.Forms.GroupBox();
            this.groupBoxLoads = new System.Windows.Forms.GroupBox();
            this.groupBoxDrivers = new System.Windows.Forms.GroupBox();
            this.groupBoxTrucks = new System.Windows.Forms.GroupBox();
            this.groupBoxTrailers = new System.Windows.Forms.GroupBox();
            this.groupBoxBrokers = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSelectStop = new System.Windows.Forms.ComboBox();
            this.buttonSendBrokerEmailUpdate = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBoxDispatchers = new System.Windows.Forms.GroupBox();
            this.groupBoxOwners = new System.Windows.Forms.GroupBox();
            this.labelQuickEditsHeader = new System.Windows.Forms.Label();
            this.comboBoxChangeDriverNumber = new System.Windows.Forms.ComboBox();
            this.buttonChangeNumberSave = new System.Windows.Forms.Button();
            this.groupBoxChangeNumbers = new System.Windows.Forms.GroupBox();
            this.textBoxChangeDispatcherPercent = new System.Windows.Forms.TextBox();
            this.radioButtonChangeDispatcherPercent = new System.Windows.Forms.RadioButton();
            this.textBoxChangeCarrierPercent = new System.Windows.Forms.TextBox();
            this.radioButtonChangeCarrierPercent = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotFactorReverse = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotInvoiceReverse = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotFactor = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotInvoice = new System.Windows.Forms.RadioButton();
            this.labelChangeDepartmentLabel = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.labelChangeSelectedLoadCount = new System.Windows.Forms.Label();
            this.radioButtonChangeTrailerNumber = new System.Windows.Forms.RadioButton();
            this.comboBoxChangeTrailerNumber = new System.Windows.Forms.ComboBox();
            this.radioButtonChangeTruckNumber = new System.Windows.Forms.RadioButton();
            this.comboBoxChangeTruckNumber = new System.Windows.Forms.ComboBox();
            this.radioButtonChangeDispatcherNumber = new System.Windows.Forms.RadioButton();
            this.comboBoxChangeDispatcherNumber = new System.Windows.Forms.ComboBox();
            this.radioButtonChangeDriverNumber = new System.Windows.Forms.RadioButton();
            this.groupBoxBrokers.SuspendLayout();
            this.groupBoxChangeNumbers.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInvoices
            // 
            this.groupBoxInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInvoices.Location = new System.Drawing.Point(13, 93);
            this.groupBoxInvoices.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxInvoices.Name = "groupBoxInvoices";
            this.groupBoxInvoices.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxInvoices.Size = new System.Drawing.Size(387, 127);
            this.groupBoxInvoices.TabIndex = 0;
            this.groupBoxInvoices.TabStop = false;
            this.groupBoxInvoices.Text = "Invoices";
            // 
            // groupBoxLoads
            // 
            this.groupBoxLoads.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLoads.Location = new System.Drawing.Point(13, 228);
            this.groupBoxLoads.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxLoads.Name = "groupBoxLoads";
            this.groupBoxLoads.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxLoads.Size = new System.Drawing.Size(387, 127);
            this.groupBoxLoads.TabIndex = 1;
            this.groupBoxLoads.TabStop = false;
            this.groupBoxLoads.Text = "Loads";
            // 
            // groupBoxDrivers
            // 
            this.groupBoxDrivers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDrivers.Location = new System.Drawing.Point(13, 363);
            this.groupBoxDrivers.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxDrivers.Name = "groupBoxDrivers";
            this.groupBoxDrivers.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxDrivers.Size = new System.Drawing.Size(387, 127);
            this.groupBoxDrivers.TabIndex = 2;
            this.groupBoxDrivers.TabStop = false;
            this.groupBoxDrivers.Text = "Drivers";
            // 
            // groupBoxTrucks
            // 
            this.groupBoxTrucks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTrucks.Location = new System.Drawing.Point(13, 498);
            this.groupBoxTrucks.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxTrucks.Name = "groupBoxTrucks";
            this.groupBoxTrucks.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxTrucks.Size = new System.Drawing.Size(387, 127);
            this.groupBoxTrucks.TabIndex = 3;
            this.groupBoxTrucks.TabStop = false;
            this.groupBoxTrucks.Text = "Trucks";
            // 
            // groupBoxTrailers
            // 
            this.groupBoxTrailers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxTrailers.Location = new System.Drawing.Point(420, 93);
            this.groupBoxTrailers.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxTrailers.Name = "groupBoxTrailers";
            this.groupBoxTrailers.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxTrailers.Size = new System.Drawing.Size(387, 127);
            this.groupBoxTrailers.TabIndex = 4;
            this.groupBoxTrailers.TabStop = false;
            this.groupBoxTrailers.Text = "Trailers";
            // 
            // groupBoxBrokers
            // 
            this.groupBoxBrokers.Controls.Add(this.label3);
            this.groupBoxBrokers.Controls.Add(this.label2);
            this.groupBoxBrokers.Controls.Add(this.dateTimePicker2);
            this.groupBoxBrokers.Controls.Add(this.dateTimePicker1);
            this.groupBoxBrokers.Controls.Add(this.label1);
            this.groupBoxBrokers.Controls.Add(this.comboBoxSelectStop);
            this.groupBoxBrokers.Controls.Add(this.buttonSendBrokerEmailUpdate);
            this.groupBoxBrokers.Controls.Add(this.radioButton2);
            this.groupBoxBrokers.Controls.Add(this.radioButton1);
            this.groupBoxBrokers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxBrokers.Location = new System.Drawing.Point(420, 228);
            this.groupBoxBrokers.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxBrokers.Name = "groupBoxBrokers";
            this.groupBoxBrokers.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxBrokers.Size = new System.Drawing.Size(387, 127);
            this.groupBoxBrokers.TabIndex = 5;
            this.groupBoxBrokers.TabStop = false;
            this.groupBoxBrokers.Text = "Brokers";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(204, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Time Zone";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Date Time:";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(295, 50);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(85, 22);
            this.dateTimePicker2.TabIndex = 6;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(92, 50);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 22);
            this.dateTimePicker1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Stop?:";
            // 
            // comboBoxSelectStop
            // 
            this.comboBoxSelectStop.FormattingEnabled = true;
            this.comboBoxSelectStop.Location = new System.Drawing.Point(92, 22);
            this.comboBoxSelectStop.Name = "comboBoxSelectStop";
            this.comboBoxSelectStop.Size = new System.Drawing.Size(288, 24);
            this.comboBoxSelectStop.TabIndex = 3;
            this.comboBoxSelectStop.SelectedValueChanged += new System.EventHandler(this.comboBoxSelectStop_SelectedValueChanged);
            // 
            // buttonSendBrokerEmailUpdate
            // 
            this.buttonSendBrokerEmailUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonSendBrokerEmailUpdate.Location = new System.Drawing.Point(295, 73);
            this.buttonSendBrokerEmailUpdate.Name = "buttonSendBrokerEmailUpdate";
            this.buttonSendBrokerEmailUpdate.Size = new System.Drawing.Size(85, 47);
            this.buttonSendBrokerEmailUpdate.TabIndex = 2;
            this.buttonSendBrokerEmailUpdate.Text = "Send \r\nEmail";
            this.buttonSendBrokerEmailUpdate.UseVisualStyleBackColor = true;
            this.buttonSendBrokerEmailUpdate.Click += new System.EventHandler(this.buttonSendBrokerEmailUpdate_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButton2.Location = new System.Drawing.Point(184, 78);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(98, 36);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Departure \r\nUpdate";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButton1.Location = new System.Drawing.Point(94, 78);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(76, 36);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Arrival \r\nUpdate";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBoxDispatchers
            // 
            this.groupBoxDispatchers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDispatchers.Location = new System.Drawing.Point(420, 363);
            this.groupBoxDispatchers.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxDispatchers.Name = "groupBoxDispatchers";
            this.groupBoxDispatchers.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxDispatchers.Size = new System.Drawing.Size(387, 127);
            this.groupBoxDispatchers.TabIndex = 6;
            this.groupBoxDispatchers.TabStop = false;
            this.groupBoxDispatchers.Text = "Dispatchers";
            // 
            // groupBoxOwners
            // 
            this.groupBoxOwners.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxOwners.Location = new System.Drawing.Point(420, 498);
            this.groupBoxOwners.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxOwners.Name = "groupBoxOwners";
            this.groupBoxOwners.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxOwners.Size = new System.Drawing.Size(387, 127);
            this.groupBoxOwners.TabIndex = 7;
            this.groupBoxOwners.TabStop = false;
            this.groupBoxOwners.Text = "Owners";
            // 
            // labelQuickEditsHeader
            // 
            this.labelQuickEditsHeader.AutoSize = true;
            this.labelQuickEditsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickEditsHeader.Location = new System.Drawing.Point(326, 47);
            this.labelQuickEditsHeader.Name = "labelQuickEditsHeader";
            this.labelQuickEditsHeader.Size = new System.Drawing.Size(262, 24);
            this.labelQuickEditsHeader.TabIndex = 8;
            this.labelQuickEditsHeader.Text = "Quick Edits - Coming Soon";
            // 
            // comboBoxChangeDriverNumber
            // 
            this.comboBoxChangeDriverNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChangeDriverNumber.FormattingEnabled = true;
            this.comboBoxChangeDriverNumber.Location = new System.Drawing.Point(257, 81);
            this.comboBoxChangeDriverNumber.Name = "comboBoxChangeDriverNumber";
            this.comboBoxChangeDriverNumber.Size = new System.Drawing.Size(361, 24);
            this.comboBoxChangeDriverNumber.TabIndex = 0;
            // 
            // buttonChangeNumberSave
            // 
            this.buttonChangeNumberSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeNumberSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonChangeNumberSave.Location = new System.Drawing.Point(478, 288);
            this.buttonChangeNumberSave.Name = "buttonChangeNumberSave";
            this.buttonChangeNumberSave.Size = new System.Drawing.Size(140, 27);
            this.buttonChangeNumberSave.TabIndex = 1;
            this.buttonChangeNumberSave.Text = "Save Changes";
            this.buttonChangeNumberSave.UseVisualStyleBackColor = true;
            this.buttonChangeNumberSave.Click += new System.EventHandler(this.buttonChangeNumberSave_Click);
            // 
            // groupBoxChangeNumbers
            // 
            this.groupBoxChangeNumbers.BackColor = System.Drawing.Color.LightGreen;
            this.groupBoxChangeNumbers.Controls.Add(this.textBoxChangeDispatcherPercent);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeDispatcherPercent);
            this.groupBoxChangeNumbers.Controls.Add(this.textBoxChangeCarrierPercent);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeCarrierPercent);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonDoNotFactorReverse);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonDoNotInvoiceReverse);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonDoNotFactor);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonDoNotInvoice);
            this.groupBoxChangeNumbers.Controls.Add(this.labelChangeDepartmentLabel);
            this.groupBoxChangeNumbers.Controls.Add(this.button4);
            this.groupBoxChangeNumbers.Controls.Add(this.button3);
            this.groupBoxChangeNumbers.Controls.Add(this.button2);
            this.groupBoxChangeNumbers.Controls.Add(this.button1);
            this.groupBoxChangeNumbers.Controls.Add(this.label5);
            this.groupBoxChangeNumbers.Controls.Add(this.labelChangeSelectedLoadCount);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeTrailerNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.comboBoxChangeTrailerNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeTruckNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.comboBoxChangeTruckNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeDispatcherNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.comboBoxChangeDispatcherNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.buttonChangeNumberSave);
            this.groupBoxChangeNumbers.Controls.Add(this.radioButtonChangeDriverNumber);
            this.groupBoxChangeNumbers.Controls.Add(this.comboBoxChangeDriverNumber);
            this.groupBoxChangeNumbers.Location = new System.Drawing.Point(78, 47);
            this.groupBoxChangeNumbers.Name = "groupBoxChangeNumbers";
            this.groupBoxChangeNumbers.Size = new System.Drawing.Size(624, 322);
            this.groupBoxChangeNumbers.TabIndex = 9;
            this.groupBoxChangeNumbers.TabStop = false;
            this.groupBoxChangeNumbers.Text = "Change Driver, Dispatcher,Truck or Trailer Numbers On Selected Loads";
            // 
            // textBoxChangeDispatcherPercent
            // 
            this.textBoxChangeDispatcherPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxChangeDispatcherPercent.Location = new System.Drawing.Point(543, 237);
            this.textBoxChangeDispatcherPercent.Name = "textBoxChangeDispatcherPercent";
            this.textBoxChangeDispatcherPercent.Size = new System.Drawing.Size(75, 22);
            this.textBoxChangeDispatcherPercent.TabIndex = 22;
            this.textBoxChangeDispatcherPercent.Text = "3.00 %";
            this.textBoxChangeDispatcherPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxChangeDispatcherPercent.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // radioButtonChangeDispatcherPercent
            // 
            this.radioButtonChangeDispatcherPercent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDispatcherPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonChangeDispatcherPercent.Location = new System.Drawing.Point(339, 238);
            this.radioButtonChangeDispatcherPercent.Name = "radioButtonChangeDispatcherPercent";
            this.radioButtonChangeDispatcherPercent.Size = new System.Drawing.Size(201, 20);
            this.radioButtonChangeDispatcherPercent.TabIndex = 21;
            this.radioButtonChangeDispatcherPercent.TabStop = true;
            this.radioButtonChangeDispatcherPercent.Text = "Change Dispatcher % To:";
            this.radioButtonChangeDispatcherPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDispatcherPercent.UseVisualStyleBackColor = true;
            this.radioButtonChangeDispatcherPercent.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // textBoxChangeCarrierPercent
            // 
            this.textBoxChangeCarrierPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxChangeCarrierPercent.Location = new System.Drawing.Point(543, 209);
            this.textBoxChangeCarrierPercent.Name = "textBoxChangeCarrierPercent";
            this.textBoxChangeCarrierPercent.Size = new System.Drawing.Size(75, 22);
            this.textBoxChangeCarrierPercent.TabIndex = 20;
            this.textBoxChangeCarrierPercent.Text = "12.00 %";
            this.textBoxChangeCarrierPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxChangeCarrierPercent.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // radioButtonChangeCarrierPercent
            // 
            this.radioButtonChangeCarrierPercent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeCarrierPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonChangeCarrierPercent.Location = new System.Drawing.Point(339, 210);
            this.radioButtonChangeCarrierPercent.Name = "radioButtonChangeCarrierPercent";
            this.radioButtonChangeCarrierPercent.Size = new System.Drawing.Size(201, 20);
            this.radioButtonChangeCarrierPercent.TabIndex = 19;
            this.radioButtonChangeCarrierPercent.TabStop = true;
            this.radioButtonChangeCarrierPercent.Text = "Change Carrier % To:";
            this.radioButtonChangeCarrierPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeCarrierPercent.UseVisualStyleBackColor = true;
            this.radioButtonChangeCarrierPercent.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // radioButtonDoNotFactorReverse
            // 
            this.radioButtonDoNotFactorReverse.AutoSize = true;
            this.radioButtonDoNotFactorReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDoNotFactorReverse.Location = new System.Drawing.Point(157, 234);
            this.radioButtonDoNotFactorReverse.Name = "radioButtonDoNotFactorReverse";
            this.radioButtonDoNotFactorReverse.Size = new System.Drawing.Size(121, 36);
            this.radioButtonDoNotFactorReverse.TabIndex = 18;
            this.radioButtonDoNotFactorReverse.TabStop = true;
            this.radioButtonDoNotFactorReverse.Text = "Reverse\r\nDo Not Factor";
            this.radioButtonDoNotFactorReverse.UseVisualStyleBackColor = true;
            this.radioButtonDoNotFactorReverse.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // radioButtonDoNotInvoiceReverse
            // 
            this.radioButtonDoNotInvoiceReverse.AutoSize = true;
            this.radioButtonDoNotInvoiceReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDoNotInvoiceReverse.Location = new System.Drawing.Point(15, 234);
            this.radioButtonDoNotInvoiceReverse.Name = "radioButtonDoNotInvoiceReverse";
            this.radioButtonDoNotInvoiceReverse.Size = new System.Drawing.Size(127, 36);
            this.radioButtonDoNotInvoiceReverse.TabIndex = 17;
            this.radioButtonDoNotInvoiceReverse.TabStop = true;
            this.radioButtonDoNotInvoiceReverse.Text = "Reverse\r\nDo Not Invoice";
            this.radioButtonDoNotInvoiceReverse.UseVisualStyleBackColor = true;
            this.radioButtonDoNotInvoiceReverse.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // radioButtonDoNotFactor
            // 
            this.radioButtonDoNotFactor.AutoSize = true;
            this.radioButtonDoNotFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDoNotFactor.Location = new System.Drawing.Point(157, 208);
            this.radioButtonDoNotFactor.Name = "radioButtonDoNotFactor";
            this.radioButtonDoNotFactor.Size = new System.Drawing.Size(121, 20);
            this.radioButtonDoNotFactor.TabIndex = 16;
            this.radioButtonDoNotFactor.TabStop = true;
            this.radioButtonDoNotFactor.Text = "Do Not Factor";
            this.radioButtonDoNotFactor.UseVisualStyleBackColor = true;
            this.radioButtonDoNotFactor.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // radioButtonDoNotInvoice
            // 
            this.radioButtonDoNotInvoice.AutoSize = true;
            this.radioButtonDoNotInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDoNotInvoice.Location = new System.Drawing.Point(14, 208);
            this.radioButtonDoNotInvoice.Name = "radioButtonDoNotInvoice";
            this.radioButtonDoNotInvoice.Size = new System.Drawing.Size(127, 20);
            this.radioButtonDoNotInvoice.TabIndex = 15;
            this.radioButtonDoNotInvoice.TabStop = true;
            this.radioButtonDoNotInvoice.Text = "Do Not Invoice";
            this.radioButtonDoNotInvoice.UseVisualStyleBackColor = true;
            this.radioButtonDoNotInvoice.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // labelChangeDepartmentLabel
            // 
            this.labelChangeDepartmentLabel.AutoSize = true;
            this.labelChangeDepartmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChangeDepartmentLabel.Location = new System.Drawing.Point(271, 46);
            this.labelChangeDepartmentLabel.Name = "labelChangeDepartmentLabel";
            this.labelChangeDepartmentLabel.Size = new System.Drawing.Size(182, 20);
            this.labelChangeDepartmentLabel.TabIndex = 14;
            this.labelChangeDepartmentLabel.Text = "Changing Load Driver";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(459, 98);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(129, 50);
            this.button4.TabIndex = 13;
            this.button4.Text = "Reverse\r\nDo Not Factor";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(324, 98);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(129, 50);
            this.button3.TabIndex = 12;
            this.button3.Text = "Reverse\r\nDo Not Invoice";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(459, 69);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 27);
            this.button2.TabIndex = 11;
            this.button2.Text = "Do Not Factor";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(324, 69);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(129, 27);
            this.button1.TabIndex = 10;
            this.button1.Text = "Do Not Invoice";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 293);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(352, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Only loads that have not been settled will be changed here";
            // 
            // labelChangeSelectedLoadCount
            // 
            this.labelChangeSelectedLoadCount.AutoSize = true;
            this.labelChangeSelectedLoadCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelChangeSelectedLoadCount.Location = new System.Drawing.Point(8, 26);
            this.labelChangeSelectedLoadCount.Name = "labelChangeSelectedLoadCount";
            this.labelChangeSelectedLoadCount.Size = new System.Drawing.Size(224, 16);
            this.labelChangeSelectedLoadCount.TabIndex = 8;
            this.labelChangeSelectedLoadCount.Text = "10 Loads are currently selected";
            // 
            // radioButtonChangeTrailerNumber
            // 
            this.radioButtonChangeTrailerNumber.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeTrailerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButtonChangeTrailerNumber.Location = new System.Drawing.Point(8, 173);
            this.radioButtonChangeTrailerNumber.Name = "radioButtonChangeTrailerNumber";
            this.radioButtonChangeTrailerNumber.Size = new System.Drawing.Size(246, 20);
            this.radioButtonChangeTrailerNumber.TabIndex = 7;
            this.radioButtonChangeTrailerNumber.Text = "Change Trailer Number To:";
            this.radioButtonChangeTrailerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeTrailerNumber.UseVisualStyleBackColor = true;
            this.radioButtonChangeTrailerNumber.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // comboBoxChangeTrailerNumber
            // 
            this.comboBoxChangeTrailerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChangeTrailerNumber.FormattingEnabled = true;
            this.comboBoxChangeTrailerNumber.Location = new System.Drawing.Point(257, 171);
            this.comboBoxChangeTrailerNumber.Name = "comboBoxChangeTrailerNumber";
            this.comboBoxChangeTrailerNumber.Size = new System.Drawing.Size(361, 24);
            this.comboBoxChangeTrailerNumber.TabIndex = 6;
            // 
            // radioButtonChangeTruckNumber
            // 
            this.radioButtonChangeTruckNumber.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeTruckNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButtonChangeTruckNumber.Location = new System.Drawing.Point(8, 143);
            this.radioButtonChangeTruckNumber.Name = "radioButtonChangeTruckNumber";
            this.radioButtonChangeTruckNumber.Size = new System.Drawing.Size(246, 20);
            this.radioButtonChangeTruckNumber.TabIndex = 5;
            this.radioButtonChangeTruckNumber.Text = "Change Truck Number To:";
            this.radioButtonChangeTruckNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeTruckNumber.UseVisualStyleBackColor = true;
            this.radioButtonChangeTruckNumber.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // comboBoxChangeTruckNumber
            // 
            this.comboBoxChangeTruckNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChangeTruckNumber.FormattingEnabled = true;
            this.comboBoxChangeTruckNumber.Location = new System.Drawing.Point(257, 141);
            this.comboBoxChangeTruckNumber.Name = "comboBoxChangeTruckNumber";
            this.comboBoxChangeTruckNumber.Size = new System.Drawing.Size(361, 24);
            this.comboBoxChangeTruckNumber.TabIndex = 4;
            // 
            // radioButtonChangeDispatcherNumber
            // 
            this.radioButtonChangeDispatcherNumber.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDispatcherNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButtonChangeDispatcherNumber.Location = new System.Drawing.Point(8, 113);
            this.radioButtonChangeDispatcherNumber.Name = "radioButtonChangeDispatcherNumber";
            this.radioButtonChangeDispatcherNumber.Size = new System.Drawing.Size(246, 20);
            this.radioButtonChangeDispatcherNumber.TabIndex = 3;
            this.radioButtonChangeDispatcherNumber.Text = "Change Dispatcher Number To:";
            this.radioButtonChangeDispatcherNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDispatcherNumber.UseVisualStyleBackColor = true;
            this.radioButtonChangeDispatcherNumber.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // comboBoxChangeDispatcherNumber
            // 
            this.comboBoxChangeDispatcherNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChangeDispatcherNumber.FormattingEnabled = true;
            this.comboBoxChangeDispatcherNumber.Location = new System.Drawing.Point(257, 111);
            this.comboBoxChangeDispatcherNumber.Name = "comboBoxChangeDispatcherNumber";
            this.comboBoxChangeDispatcherNumber.Size = new System.Drawing.Size(361, 24);
            this.comboBoxChangeDispatcherNumber.TabIndex = 2;
            // 
            // radioButtonChangeDriverNumber
            // 
            this.radioButtonChangeDriverNumber.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDriverNumber.Checked = true;
            this.radioButtonChangeDriverNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.radioButtonChangeDriverNumber.Location = new System.Drawing.Point(8, 83);
            this.radioButtonChangeDriverNumber.Name = "radioButtonChangeDriverNumber";
            this.radioButtonChangeDriverNumber.Size = new System.Drawing.Size(246, 20);
            this.radioButtonChangeDriverNumber.TabIndex = 1;
            this.radioButtonChangeDriverNumber.TabStop = true;
            this.radioButtonChangeDriverNumber.Text = "Change Driver Number To:";
            this.radioButtonChangeDriverNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButtonChangeDriverNumber.UseVisualStyleBackColor = true;
            this.radioButtonChangeDriverNumber.CheckedChanged += new System.EventHandler(this.RadioButton_Changed);
            // 
            // frmQuickEdits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 672);
            this.Controls.Add(this.groupBoxChangeNumbers);
            this.Controls.Add(this.labelQuickEditsHeader);
            this.Controls.Add(this.groupBoxOwners);
            this.Controls.Add(this.groupBoxDispatchers);
            this.Controls.Add(this.groupBoxBrokers);
            this.Controls.Add(this.groupBoxTrailers);
            this.Controls.Add(this.groupBoxTrucks);
            this.Controls.Add(this.groupBoxDrivers);
            this.Controls.Add(this.groupBoxLoads);
            this.Controls.Add(this.groupBoxInvoices);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmQuickEdits";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmQuickEdits";
            this.Load += new System.EventHandler(this.frmQuickEdits_Load);
            this.groupBoxBrokers.ResumeLayout(false);
            this.groupBoxBrokers.PerformLayout();
            this.groupBoxChangeNumbers.ResumeLayout(false);
            this.groupBoxChangeNumbers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxInvoices;
        private System.Windows.Forms.GroupBox groupBoxLoads;
        private System.Windows.Forms.GroupBox groupBoxDrivers;
        private System.Windows.Forms.GroupBox groupBoxTrucks;
        private System.Windows.Forms.GroupBox groupBoxTrailers;
        private System.Windows.Forms.GroupBox groupBoxBrokers;
        private System.Windows.Forms.GroupBox groupBoxDispatchers;
        private System.Windows.Forms.GroupBox groupBoxOwners;
        private System.Windows.Forms.Label labelQuickEditsHeader;
        private System.Windows.Forms.Button buttonSendBrokerEmailUpdate;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxSelectStop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxChangeDriverNumber;
        private System.Windows.Forms.Button buttonChangeNumberSave;
        private System.Windows.Forms.GroupBox groupBoxChangeNumbers;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelChangeSelectedLoadCount;
        private System.Windows.Forms.RadioButton radioButtonChangeTrailerNumber;
        private System.Windows.Forms.ComboBox comboBoxChangeTrailerNumber;
        private System.Windows.Forms.RadioButton radioButtonChangeTruckNumber;
        private System.Windows.Forms.ComboBox comboBoxChangeTruckNumber;
        private System.Windows.Forms.RadioButton radioButtonChangeDispatcherNumber;
        private System.Windows.Forms.ComboBox comboBoxChangeDispatcherNumber;
        private System.Windows.Forms.RadioButton radioButtonChangeDriverNumber;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labelChangeDepartmentLabel;
        private System.Windows.Forms.RadioButton radioButtonDoNotFactorReverse;
        private System.Windows.Forms.RadioButton radioButtonDoNotInvoiceReverse;
        private System.Windows.Forms.RadioButton radioButtonDoNotFactor;
        private System.Windows.Forms.RadioButton radioButtonDoNotInvoice;
        private System.Windows.Forms.TextBox textBoxChangeDispatcherPercent;
        private System.Windows.Forms.RadioButton radioButtonChangeDispatcherPercent;
        private System.Windows.Forms.TextBox textBoxChangeCarrierPercent;
        private System.Windows.Forms.RadioButton radioButtonChangeCarrierPercent;
    }
}
