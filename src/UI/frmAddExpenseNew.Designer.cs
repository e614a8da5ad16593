namespace ELNEBEX.UI
{
    partial class frmAddExpenseNew
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddExpenseNew));
            this.panelAddExpenseMain = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxQuickEntries = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelBottomBorder = new System.Windows.Forms.Panel();
            this.checkBoxIgnoreSuggestions = new System.Windows.Forms.CheckBox();
            this.cmbExpExpensePaymentWeeklyWeekDay = new System.Windows.Forms.ComboBox();
            this.checkBoxRecurringExpenses = new System.Windows.Forms.CheckBox();
            this.rbtnExpenseNo = new System.Windows.Forms.RadioButton();
            this.rbtnExpenseYes = new System.Windows.Forms.RadioButton();
            this.btnExpExpenseExit = new System.Windows.Forms.Button();
            this.lblDriverExpenseNewExpensePopUp = new System.Windows.Forms.Label();
            this.cmbExpenseDepartment = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblExpenseKey = new System.Windows.Forms.Label();
            this.lblExpenseID = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.lblSuggestedValues = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.cmbExpExpenseIsForEveryDriver = new System.Windows.Forms.ComboBox();
            this.label87 = new System.Windows.Forms.Label();
            this.cmbExpExpensePaymentFrequency = new System.Windows.Forms.ComboBox();
            this.txtExpExpenseDueDate = new System.Windows.Forms.TextBox();
            this.label86 = new System.Windows.Forms.Label();
            this.dtpExpExpenseRecurringUntilDate = new System.Windows.Forms.DateTimePicker();
            this.label85 = new System.Windows.Forms.Label();
            this.btnExpExpenseDelete = new System.Windows.Forms.Button();
            this.btnExpExpenseClear = new System.Windows.Forms.Button();
            this.btnExpExpenseSave = new System.Windows.Forms.Button();
            this.dgvExpExpenseSuggestions = new System.Windows.Forms.DataGridView();
            this.txtExpExpenseVendorAddress = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.txtExpExpenseVendorName = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.txtExpExpenseAccountingCode = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.txtExpExpenseDescription = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.txtExpExpenseRefundableAmount = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.txtExpExpenseAmount = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.dtpExpExpenseDate = new System.Windows.Forms.DateTimePicker();
            this.label78 = new System.Windows.Forms.Label();
            this.cmbExpenseIDNumber = new System.Windows.Forms.ComboBox();
            this.label77 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerExpenses = new System.Windows.Forms.Timer(this.components);
            this.panelMenuHolder = new System.Windows.Forms.Panel();
            this.labelELNEBEXVersion = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonMaximize = new System.Windows.Forms.Button();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.invoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directBillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFTAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dispatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.autoCompleteExpense = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.panelAddExpenseMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpExpenseSuggestions)).BeginInit();
            this.panelMenuHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteExpense)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAddExpenseMain
            // 
            this.panelAddExpenseMain.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panelAddExpenseMain.Controls.Add(this.label2);
            this.panelAddExpenseMain.Controls.Add(this.comboBoxQuickEntries);
            this.panelAddExpenseMain.Controls.Add(this.panel3);
            this.panelAddExpenseMain.Controls.Add(this.panel2);
            this.panelAddExpenseMain.Controls.Add(this.panelBottomBorder);
            this.panelAddExpenseMain.Controls.Add(this.checkBoxIgnoreSuggestions);
            this.panelAddExpenseMain.Controls.Add(this.cmbExpExpensePaymentWeeklyWeekDay);
            this.panelAddExpenseMain.Controls.Add(this.checkBoxRecurringExpenses);
            this.panelAddExpenseMain.Controls.Add(this.rbtnExpenseNo);
            this.panelAddExpenseMain.Controls.Add(this.rbtnExpenseYes);
            this.panelAddExpenseMain.Controls.Add(this.btnExpExpenseExit);
            this.panelAddExpenseMain.Controls.Add(this.lblDriverExpenseNewExpensePopUp);
            this.panelAddExpenseMain.Controls.Add(this.cmbExpenseDepartment);
            this.panelAddExpenseMain.Controls.Add(this.label1);
            this.panelAddExpenseMain.Controls.Add(this.lblExpenseKey);
            this.panelAddExpenseMain.Controls.Add(this.lblExpenseID);
            this.panelAddExpenseMain.Controls.Add(this.label89);
            this.panelAddExpenseMain.Controls.Add(this.lblSuggestedValues);
            this.panelAddExpenseMain.Controls.Add(this.label88);
            this.panelAddExpenseMain.Controls.Add(this.cmbExpExpenseIsForEveryDriver);
            this.panelAddExpenseMain.Controls.Add(this.label87);
            this.panelAddExpenseMain.Controls.Add(this.cmbExpExpensePaymentFrequency);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseDueDate);
            this.panelAddExpenseMain.Controls.Add(this.label86);
            this.panelAddExpenseMain.Controls.Add(this.dtpExpExpenseRecurringUntilDate);
            this.panelAddExpenseMain.Controls.Add(this.label85);
            this.panelAddExpenseMain.Controls.Add(this.btnExpExpenseDelete);
            this.panelAddExpenseMain.Controls.Add(this.btnExpExpenseClear);
            this.panelAddExpenseMain.Controls.Add(this.btnExpExpenseSave);
            this.panelAddExpenseMain.Controls.Add(this.dgvExpExpenseSuggestions);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseVendorAddress);
            this.panelAddExpenseMain.Controls.Add(this.label84);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseVendorName);
            this.panelAddExpenseMain.Controls.Add(this.label83);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseAccountingCode);
            this.panelAddExpenseMain.Controls.Add(this.label82);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseDescription);
            this.panelAddExpenseMain.Controls.Add(this.label81);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseRefundableAmount);
            this.panelAddExpenseMain.Controls.Add(this.label80);
            this.panelAddExpenseMain.Controls.Add(this.txtExpExpenseAmount);
            this.panelAddExpenseMain.Controls.Add(this.label79);
            this.panelAddExpenseMain.Controls.Add(this.dtpExpExpenseDate);
            this.panelAddExpenseMain.Controls.Add(this.label78);
            this.panelAddExpenseMain.Controls.Add(this.cmbExpenseIDNumber);
            this.panelAddExpenseMain.Controls.Add(this.label77);
            this.panelAddExpenseMain.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.panelAddExpenseMain.Location = new System.Drawing.Point(0, 23);
            this.panelAddExpenseMain.Name = "panelAddExpenseMain";
            this.panelAddExpenseMain.Size = new System.Drawing.Size(854, 381);
            this.panelAddExpenseMain.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(515, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 19);
            this.label2.TabIndex = 43;
            this.label2.Text = "Quick Expenses";
            // 
            // comboBoxQuickEntries
            // 
            this.comboBoxQuickEntries.BackColor = System.Drawing.Color.Yellow;
            this.comboBoxQuickEntries.FormattingEnabled = true;
            this.comboBoxQuickEntries.Items.AddRange(new object[] {
            "Insurance - Physical Damage",
            "Insurance - Liability",
            "ELD Service",
            "PrePass",
            "Tolls",
            "Fuel - Truck",
            "Fuel - Trailer",
            "Parking",
            "Advance"});
            this.comboBoxQuickEntries.Location = new System.Drawing.Point(617, 12);
            this.comboBoxQuickEntries.Name = "comboBoxQuickEntries";
            this.comboBoxQuickEntries.Size = new System.Drawing.Size(211, 25);
            this.comboBoxQuickEntries.TabIndex = 42;
            this.comboBoxQuickEntries.Text = "Insurance - Physical Damage";
            this.toolTip1.SetToolTip(this.comboBoxQuickEntries, "Quick expense creator");
            this.comboBoxQuickEntries.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuickEntries_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 371);
            this.panel3.TabIndex = 41;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(844, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 371);
            this.panel2.TabIndex = 40;
            // 
            // panelBottomBorder
            // 
            this.panelBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomBorder.Location = new System.Drawing.Point(0, 371);
            this.panelBottomBorder.Name = "panelBottomBorder";
            this.panelBottomBorder.Size = new System.Drawing.Size(854, 10);
            this.panelBottomBorder.TabIndex = 39;
            // 
            // checkBoxIgnoreSuggestions
            // 
            this.checkBoxIgnoreSuggestions.AutoSize = true;
            this.checkBoxIgnoreSuggestions.Location = new System.Drawing.Point(682, 39);
            this.checkBoxIgnoreSuggestions.Name = "checkBoxIgnoreSuggestions";
            this.checkBoxIgnoreSuggestions.Size = new System.Drawing.Size(145, 23);
            this.checkBoxIgnoreSuggestions.TabIndex = 38;
            this.checkBoxIgnoreSuggestions.Text = "Ignore suggestions";
            this.toolTip1.SetToolTip(this.checkBoxIgnoreSuggestions, "Check this box to ignore suggestions.\r\n\r\nPlease note: The Account Code suggestion" +
        " will not be ignored even if this\r\nis checked!");
            this.checkBoxIgnoreSuggestions.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreSuggestions.Visible = false;
            // 
            // cmbExpExpensePaymentWeeklyWeekDay
            // 
            this.cmbExpExpensePaymentWeeklyWeekDay.FormattingEnabled = true;
            this.cmbExpExpensePaymentWeeklyWeekDay.Items.AddRange(new object[] {
            "Monthly"});
            this.cmbExpExpensePaymentWeeklyWeekDay.Location = new System.Drawing.Point(125, 335);
            this.cmbExpExpensePaymentWeeklyWeekDay.Name = "cmbExpExpensePaymentWeeklyWeekDay";
            this.cmbExpExpensePaymentWeeklyWeekDay.Size = new System.Drawing.Size(95, 25);
            this.cmbExpExpensePaymentWeeklyWeekDay.TabIndex = 37;
            this.cmbExpExpensePaymentWeeklyWeekDay.Text = "Wednesday";
            // 
            // checkBoxRecurringExpenses
            // 
            this.checkBoxRecurringExpenses.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxRecurringExpenses.Location = new System.Drawing.Point(180, 39);
            this.checkBoxRecurringExpenses.Name = "checkBoxRecurringExpenses";
            this.checkBoxRecurringExpenses.Size = new System.Drawing.Size(207, 23);
            this.checkBoxRecurringExpenses.TabIndex = 36;
            this.checkBoxRecurringExpenses.Text = "Click for a recurring expense";
            this.toolTip1.SetToolTip(this.checkBoxRecurringExpenses, "Click here to setup a recurring expense.\r\nYou do not have to click here for a on" +
        "e time \r\ntransaction or a transaction that varies\r\nmonthly.");
            this.checkBoxRecurringExpenses.UseVisualStyleBackColor = false;
            this.checkBoxRecurringExpenses.CheckedChanged += new System.EventHandler(this.checkBoxRecurringExpenses_CheckedChanged);
            // 
            // rbtnExpenseNo
            // 
            this.rbtnExpenseNo.AutoSize = true;
            this.rbtnExpenseNo.BackColor = System.Drawing.Color.Yellow;
            this.rbtnExpenseNo.Checked = true;
            this.rbtnExpenseNo.Location = new System.Drawing.Point(342, 311);
            this.rbtnExpenseNo.Name = "rbtnExpenseNo";
            this.rbtnExpenseNo.Size = new System.Drawing.Size(45, 23);
            this.rbtnExpenseNo.TabIndex = 35;
            this.rbtnExpenseNo.TabStop = true;
            this.rbtnExpenseNo.Text = "No";
            this.rbtnExpenseNo.UseVisualStyleBackColor = false;
            // 
            // rbtnExpenseYes
            // 
            this.rbtnExpenseYes.BackColor = System.Drawing.Color.Yellow;
            this.rbtnExpenseYes.Location = new System.Drawing.Point(288, 311);
            this.rbtnExpenseYes.Name = "rbtnExpenseYes";
            this.rbtnExpenseYes.Size = new System.Drawing.Size(52, 23);
            this.rbtnExpenseYes.TabIndex = 34;
            this.rbtnExpenseYes.Text = "Yes";
            this.rbtnExpenseYes.UseVisualStyleBackColor = false;
            this.rbtnExpenseYes.CheckedChanged += new System.EventHandler(this.rbtnExpenseYes_CheckedChanged);
            // 
            // btnExpExpenseExit
            // 
            this.btnExpExpenseExit.Location = new System.Drawing.Point(752, 341);
            this.btnExpExpenseExit.Name = "btnExpExpenseExit";
            this.btnExpExpenseExit.Size = new System.Drawing.Size(75, 26);
            this.btnExpExpenseExit.TabIndex = 14;
            this.btnExpExpenseExit.Text = "Exit";
            this.btnExpExpenseExit.UseVisualStyleBackColor = true;
            this.btnExpExpenseExit.Click += new System.EventHandler(this.btnExpExpenseExit_Click);
            // 
            // lblDriverExpenseNewExpensePopUp
            // 
            this.lblDriverExpenseNewExpensePopUp.AutoSize = true;
            this.lblDriverExpenseNewExpensePopUp.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblDriverExpenseNewExpensePopUp.Location = new System.Drawing.Point(312, 5);
            this.lblDriverExpenseNewExpensePopUp.Name = "lblDriverExpenseNewExpensePopUp";
            this.lblDriverExpenseNewExpensePopUp.Size = new System.Drawing.Size(75, 30);
            this.lblDriverExpenseNewExpensePopUp.TabIndex = 33;
            this.lblDriverExpenseNewExpensePopUp.Text = "Saved";
            // 
            // cmbExpenseDepartment
            // 
            this.cmbExpenseDepartment.FormattingEnabled = true;
            this.cmbExpenseDepartment.Items.AddRange(new object[] {
            "Company Expense",
            "Dispatcher Expense",
            "Driver Expense",
            "Owner Expense",
            "Trailer Expense",
            "Truck Expense"});
            this.cmbExpenseDepartment.Location = new System.Drawing.Point(180, 65);
            this.cmbExpenseDepartment.Name = "cmbExpenseDepartment";
            this.cmbExpenseDepartment.Size = new System.Drawing.Size(207, 25);
            this.cmbExpenseDepartment.TabIndex = 0;
            this.cmbExpenseDepartment.Text = "Driver Expense";
            this.cmbExpenseDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbExpenseDepartment_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(13, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 19);
            this.label1.TabIndex = 32;
            this.label1.Text = "Select Department";
            // 
            // lblExpenseKey
            // 
            this.lblExpenseKey.AutoSize = true;
            this.lblExpenseKey.Font = new System.Drawing.Font("Segoe UI", 7F);
            this.lblExpenseKey.Location = new System.Drawing.Point(77, 363);
            this.lblExpenseKey.Name = "lblExpenseKey";
            this.lblExpenseKey.Size = new System.Drawing.Size(37, 12);
            this.lblExpenseKey.TabIndex = 31;
            this.lblExpenseKey.Text = "ExpKey";
            this.lblExpenseKey.Visible = false;
            // 
            // lblExpenseID
            // 
            this.lblExpenseID.AutoSize = true;
            this.lblExpenseID.Font = new System.Drawing.Font("Segoe UI", 7F);
            this.lblExpenseID.Location = new System.Drawing.Point(14, 363);
            this.lblExpenseID.Name = "lblExpenseID";
            this.lblExpenseID.Size = new System.Drawing.Size(15, 12);
            this.lblExpenseID.TabIndex = 30;
            this.lblExpenseID.Text = "ID";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.label89.Location = new System.Drawing.Point(13, 5);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(213, 25);
            this.label89.TabIndex = 29;
            this.label89.Text = "Expenses Maintenance";
            // 
            // lblSuggestedValues
            // 
            this.lblSuggestedValues.AutoSize = true;
            this.lblSuggestedValues.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblSuggestedValues.Location = new System.Drawing.Point(389, 41);
            this.lblSuggestedValues.Name = "lblSuggestedValues";
            this.lblSuggestedValues.Size = new System.Drawing.Size(233, 19);
            this.lblSuggestedValues.TabIndex = 28;
            this.lblSuggestedValues.Text = "Suggestion(s) For The Description";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.BackColor = System.Drawing.Color.Yellow;
            this.label88.Location = new System.Drawing.Point(13, 313);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(269, 19);
            this.label88.TabIndex = 27;
            this.label88.Text = "Is this expense to be applied to all Drivers?";
            // 
            // cmbExpExpenseIsForEveryDriver
            // 
            this.cmbExpExpenseIsForEveryDriver.Enabled = false;
            this.cmbExpExpenseIsForEveryDriver.FormattingEnabled = true;
            this.cmbExpExpenseIsForEveryDriver.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.cmbExpExpenseIsForEveryDriver.Location = new System.Drawing.Point(393, 339);
            this.cmbExpExpenseIsForEveryDriver.Name = "cmbExpExpenseIsForEveryDriver";
            this.cmbExpExpenseIsForEveryDriver.Size = new System.Drawing.Size(58, 25);
            this.cmbExpExpenseIsForEveryDriver.TabIndex = 12;
            this.cmbExpExpenseIsForEveryDriver.Text = "No";
            this.cmbExpExpenseIsForEveryDriver.SelectedIndexChanged += new System.EventHandler(this.cmbExpExpenseIsForEveryDriver_SelectedIndexChanged);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(225, 287);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(58, 19);
            this.label87.TabIndex = 25;
            this.label87.Text = "Expense";
            // 
            // cmbExpExpensePaymentFrequency
            // 
            this.cmbExpExpensePaymentFrequency.Enabled = false;
            this.cmbExpExpensePaymentFrequency.FormattingEnabled = true;
            this.cmbExpExpensePaymentFrequency.Items.AddRange(new object[] {
            "Monthly"});
            this.cmbExpExpensePaymentFrequency.Location = new System.Drawing.Point(287, 284);
            this.cmbExpExpensePaymentFrequency.Name = "cmbExpExpensePaymentFrequency";
            this.cmbExpExpensePaymentFrequency.Size = new System.Drawing.Size(100, 25);
            this.cmbExpExpensePaymentFrequency.TabIndex = 11;
            this.cmbExpExpensePaymentFrequency.Text = "Monthly";
            this.cmbExpExpensePaymentFrequency.SelectedIndexChanged += new System.EventHandler(this.cmbExpExpensePaymentFrequency_SelectedIndexChanged);
            // 
            // txtExpExpenseDueDate
            // 
            this.txtExpExpenseDueDate.Enabled = false;
            this.txtExpExpenseDueDate.Location = new System.Drawing.Point(125, 284);
            this.txtExpExpenseDueDate.Name = "txtExpExpenseDueDate";
            this.txtExpExpenseDueDate.Size = new System.Drawing.Size(40, 25);
            this.txtExpExpenseDueDate.TabIndex = 10;
            this.txtExpExpenseDueDate.Text = "1";
            this.txtExpExpenseDueDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtExpExpenseDueDate.Leave += new System.EventHandler(this.txtExpExpenseDueDate_Leave);
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(13, 287);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(113, 19);
            this.label86.TabIndex = 22;
            this.label86.Text = "Monthly Due On";
            // 
            // dtpExpExpenseRecurringUntilDate
            // 
            this.dtpExpExpenseRecurringUntilDate.Enabled = false;
            this.dtpExpExpenseRecurringUntilDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpExpExpenseRecurringUntilDate.Location = new System.Drawing.Point(287, 117);
            this.dtpExpExpenseRecurringUntilDate.Name = "dtpExpExpenseRecurringUntilDate";
            this.dtpExpExpenseRecurringUntilDate.Size = new System.Drawing.Size(100, 25);
            this.dtpExpExpenseRecurringUntilDate.TabIndex = 3;
            this.dtpExpExpenseRecurringUntilDate.ValueChanged += new System.EventHandler(this.dtpExpExpenseRecurringUntilDate_ValueChanged);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(184, 120);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(100, 19);
            this.label85.TabIndex = 20;
            this.label85.Text = "Recurring Until";
            // 
            // btnExpExpenseDelete
            // 
            this.btnExpExpenseDelete.Location = new System.Drawing.Point(488, 341);
            this.btnExpExpenseDelete.Name = "btnExpExpenseDelete";
            this.btnExpExpenseDelete.Size = new System.Drawing.Size(75, 26);
            this.btnExpExpenseDelete.TabIndex = 16;
            this.btnExpExpenseDelete.Text = "Delete";
            this.btnExpExpenseDelete.UseVisualStyleBackColor = true;
            this.btnExpExpenseDelete.Click += new System.EventHandler(this.btnExpExpenseDelete_Click);
            // 
            // btnExpExpenseClear
            // 
            this.btnExpExpenseClear.Location = new System.Drawing.Point(576, 341);
            this.btnExpExpenseClear.Name = "btnExpExpenseClear";
            this.btnExpExpenseClear.Size = new System.Drawing.Size(75, 26);
            this.btnExpExpenseClear.TabIndex = 15;
            this.btnExpExpenseClear.Text = "Clear";
            this.btnExpExpenseClear.UseVisualStyleBackColor = true;
            this.btnExpExpenseClear.Click += new System.EventHandler(this.btnExpExpenseClear_Click);
            // 
            // btnExpExpenseSave
            // 
            this.btnExpExpenseSave.Location = new System.Drawing.Point(664, 341);
            this.btnExpExpenseSave.Name = "btnExpExpenseSave";
            this.btnExpExpenseSave.Size = new System.Drawing.Size(75, 26);
            this.btnExpExpenseSave.TabIndex = 13;
            this.btnExpExpenseSave.Text = "Save";
            this.btnExpExpenseSave.UseVisualStyleBackColor = true;
            this.btnExpExpenseSave.Click += new System.EventHandler(this.btnExpExpenseSave_Click);
            // 
            // dgvExpExpenseSuggestions
            // 
            this.dgvExpExpenseSuggestions.AllowUserToAddRows = false;
            this.dgvExpExpenseSuggestions.AllowUserToDeleteRows = false;
            this.dgvExpExpenseSuggestions.AllowUserToResizeColumns = false;
            this.dgvExpExpenseSuggestions.AllowUserToResizeRows = false;
            this.dgvExpExpenseSuggestions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExpExpenseSuggestions.Location = new System.Drawing.Point(393, 65);
            this.dgvExpExpenseSuggestions.MultiSelect = false;
            this.dgvExpExpenseSuggestions.Name = "dgvExpExpenseSuggestions";
            this.dgvExpExpenseSuggestions.ReadOnly = true;
            this.dgvExpExpenseSuggestions.Size = new System.Drawing.Size(435, 270);
            this.dgvExpExpenseSuggestions.TabIndex = 16;
            this.dgvExpExpenseSuggestions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExpExpenseSuggestions_CellContentClick);
            // 
            // txtExpExpenseVendorAddress
            // 
            this.txtExpExpenseVendorAddress.Location = new System.Drawing.Point(125, 252);
            this.txtExpExpenseVendorAddress.Name = "txtExpExpenseVendorAddress";
            this.txtExpExpenseVendorAddress.Size = new System.Drawing.Size(262, 25);
            this.txtExpExpenseVendorAddress.TabIndex = 9;
            this.txtExpExpenseVendorAddress.Leave += new System.EventHandler(this.txtExpExpenseVendorAddress_Leave);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(13, 255);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(106, 19);
            this.label84.TabIndex = 14;
            this.label84.Text = "Vendor Address";
            // 
            // txtExpExpenseVendorName
            // 
            this.txtExpExpenseVendorName.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtExpExpenseVendorName.Location = new System.Drawing.Point(125, 225);
            this.txtExpExpenseVendorName.Name = "txtExpExpenseVendorName";
            this.txtExpExpenseVendorName.Size = new System.Drawing.Size(262, 25);
            this.txtExpExpenseVendorName.TabIndex = 8;
            this.txtExpExpenseVendorName.TextChanged += new System.EventHandler(this.txtExpExpenseVendorName_TextChanged);
            this.txtExpExpenseVendorName.Enter += new System.EventHandler(this.txtExpExpenseVendorName_Enter);
            this.txtExpExpenseVendorName.Leave += new System.EventHandler(this.txtExpExpenseVendorName_Leave);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(13, 228);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(93, 19);
            this.label83.TabIndex = 12;
            this.label83.Text = "Vendor Name";
            // 
            // txtExpExpenseAccountingCode
            // 
            this.txtExpExpenseAccountingCode.Location = new System.Drawing.Point(125, 198);
            this.txtExpExpenseAccountingCode.Name = "txtExpExpenseAccountingCode";
            this.txtExpExpenseAccountingCode.Size = new System.Drawing.Size(262, 25);
            this.txtExpExpenseAccountingCode.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtExpExpenseAccountingCode, "Type the Expense code or description and then select the most accurate classific" +
        "ation of this  expense");
            this.txtExpExpenseAccountingCode.TextChanged += new System.EventHandler(this.txtExpExpenseAccountingCode_TextChanged);
            this.txtExpExpenseAccountingCode.Enter += new System.EventHandler(this.txtExpExpenseAccountingCode_Enter);
            this.txtExpExpenseAccountingCode.Leave += new System.EventHandler(this.txtExpExpenseAccountingCode_Leave);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(13, 201);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(95, 19);
            this.label82.TabIndex = 10;
            this.label82.Text = "Account Code";
            // 
            // txtExpExpenseDescription
            // 
            this.txtExpExpenseDescription.Location = new System.Drawing.Point(125, 171);
            this.txtExpExpenseDescription.Name = "txtExpExpenseDescription";
            this.txtExpExpenseDescription.Size = new System.Drawing.Size(262, 25);
            this.txtExpExpenseDescription.TabIndex = 6;
            this.txtExpExpenseDescription.TextChanged += new System.EventHandler(this.txtExpExpenseDescription_TextChanged);
            this.txtExpExpenseDescription.Enter += new System.EventHandler(this.txtExpExpenseDescription_Enter);
            this.txtExpExpenseDescription.Leave += new System.EventHandler(this.txtExpExpenseDescription_Leave);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(13, 174);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(78, 19);
            this.label81.TabIndex = 8;
            this.label81.Text = "Description";
            // 
            // txtExpExpenseRefundableAmount
            // 
            this.txtExpExpenseRefundableAmount.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtExpExpenseRefundableAmount.Location = new System.Drawing.Point(287, 143);
            this.txtExpExpenseRefundableAmount.Name = "txtExpExpenseRefundableAmount";
            this.txtExpExpenseRefundableAmount.Size = new System.Drawing.Size(100, 25);
            this.txtExpExpenseRefundableAmount.TabIndex = 5;
            this.txtExpExpenseRefundableAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtExpExpenseRefundableAmount.Leave += new System.EventHandler(this.txtExpExpenseRefundableAmount_Leave);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(184, 146);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(106, 19);
            this.label80.TabIndex = 6;
            this.label80.Text = "Refund Amount";
            // 
            // txtExpExpenseAmount
            // 
            this.txtExpExpenseAmount.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtExpExpenseAmount.Location = new System.Drawing.Point(81, 143);
            this.txtExpExpenseAmount.Name = "txtExpExpenseAmount";
            this.txtExpExpenseAmount.Size = new System.Drawing.Size(100, 25);
            this.txtExpExpenseAmount.TabIndex = 4;
            this.txtExpExpenseAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtExpExpenseAmount.Leave += new System.EventHandler(this.txtExpExpenseAmount_Leave);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(13, 146);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(59, 19);
            this.label79.TabIndex = 4;
            this.label79.Text = "Amount";
            // 
            // dtpExpExpenseDate
            // 
            this.dtpExpExpenseDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpExpExpenseDate.Location = new System.Drawing.Point(81, 117);
            this.dtpExpExpenseDate.Name = "dtpExpExpenseDate";
            this.dtpExpExpenseDate.Size = new System.Drawing.Size(100, 25);
            this.dtpExpExpenseDate.TabIndex = 2;
            this.dtpExpExpenseDate.ValueChanged += new System.EventHandler(this.dtpExpExpenseDate_ValueChanged);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(13, 120);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(38, 19);
            this.label78.TabIndex = 2;
            this.label78.Text = "Date";
            // 
            // cmbExpenseIDNumber
            // 
            this.cmbExpenseIDNumber.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.cmbExpenseIDNumber.FormattingEnabled = true;
            this.cmbExpenseIDNumber.Location = new System.Drawing.Point(81, 91);
            this.cmbExpenseIDNumber.Name = "cmbExpenseIDNumber";
            this.cmbExpenseIDNumber.Size = new System.Drawing.Size(306, 25);
            this.cmbExpenseIDNumber.TabIndex = 1;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(13, 94);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(54, 19);
            this.label77.TabIndex = 0;
            this.label77.Text = "Driver#";
            // 
            // timerExpenses
            // 
            this.timerExpenses.Tick += new System.EventHandler(this.timerExpenses_Tick);
            // 
            // panelMenuHolder
            // 
            this.panelMenuHolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMenuHolder.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panelMenuHolder.Controls.Add(this.labelELNEBEXVersion);
            this.panelMenuHolder.Controls.Add(this.buttonClose);
            this.panelMenuHolder.Controls.Add(this.buttonMaximize);
            this.panelMenuHolder.Controls.Add(this.buttonMinimize);
            this.panelMenuHolder.Controls.Add(this.menuStripMain);
            this.panelMenuHolder.Location = new System.Drawing.Point(0, 0);
            this.panelMenuHolder.Name = "panelMenuHolder";
            this.panelMenuHolder.Size = new System.Drawing.Size(857, 29);
            this.panelMenuHolder.TabIndex = 3;
            this.panelMenuHolder.DoubleClick += new System.EventHandler(this.panelMenuHolder_DoubleClick);
            // 
            // labelELNEBEXVersion
            // 
            this.labelELNEBEXVersion.AutoSize = true;
            this.labelELNEBEXVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.labelELNEBEXVersion.Location = new System.Drawing.Point(3, 7);
            this.labelELNEBEXVersion.Name = "labelELNEBEXVersion";
            this.labelELNEBEXVersion.Size = new System.Drawing.Size(179, 17);
            this.labelELNEBEXVersion.TabIndex = 4;
            this.labelELNEBEXVersion.Text = "ManageTrucksRight (ELNEBEX)";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.Red;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Location = new System.Drawing.Point(816, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(37, 26);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMaximize.Location = new System.Drawing.Point(779, 1);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size(37, 26);
            this.buttonMaximize.TabIndex = 1;
            this.buttonMaximize.Text = "[_]";
            this.buttonMaximize.UseVisualStyleBackColor = true;
            this.buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonMinimize.Location = new System.Drawing.Point(742, 1);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(37, 26);
            this.buttonMinimize.TabIndex = 0;
            this.buttonMinimize.Text = "--";
            this.buttonMinimize.UseVisualStyleBackColor = true;
            this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.menuStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStripMain.Location = new System.Drawing.Point(258, 1);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(209, 24);
            this.menuStripMain.TabIndex = 3;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // invoiceToolStripMenuItem
            // 
            this.invoiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newInvoiceToolStripMenuItem,
            this.reInvoiceToolStripMenuItem});
            this.invoiceToolStripMenuItem.Name = "invoiceToolStripMenuItem";
            this.invoiceToolStripMenuItem.Size = new System.Drawing.Size(69, 23);
            this.invoiceToolStripMenuItem.Text = "Invoice";
            // 
            // newInvoiceToolStripMenuItem
            // 
            this.newInvoiceToolStripMenuItem.Name = "newInvoiceToolStripMenuItem";
            this.newInvoiceToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.newInvoiceToolStripMenuItem.Text = "New Invoice";
            // 
            // reInvoiceToolStripMenuItem
            // 
            this.reInvoiceToolStripMenuItem.Name = "reInvoiceToolStripMenuItem";
            this.reInvoiceToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.reInvoiceToolStripMenuItem.Text = "Re-Invoice";
            // 
            // factorToolStripMenuItem
            // 
            this.factorToolStripMenuItem.Name = "factorToolStripMenuItem";
            this.factorToolStripMenuItem.Size = new System.Drawing.Size(63, 23);
            this.factorToolStripMenuItem.Text = "Factor";
            // 
            // directBillToolStripMenuItem
            // 
            this.directBillToolStripMenuItem.Name = "directBillToolStripMenuItem";
            this.directBillToolStripMenuItem.Size = new System.Drawing.Size(86, 23);
            this.directBillToolStripMenuItem.Text = "Direct Bill";
            // 
            // iFTAToolStripMenuItem
            // 
            this.iFTAToolStripMenuItem.Name = "iFTAToolStripMenuItem";
            this.iFTAToolStripMenuItem.Size = new System.Drawing.Size(49, 23);
            this.iFTAToolStripMenuItem.Text = "IFTA";
            // 
            // dispatcherToolStripMenuItem
            // 
            this.dispatcherToolStripMenuItem.Name = "dispatcherToolStripMenuItem";
            this.dispatcherToolStripMenuItem.Size = new System.Drawing.Size(92, 23);
            this.dispatcherToolStripMenuItem.Text = "Dispatcher";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Insurance - Physical Damage",
            "Insurance - Liability",
            "ELD Service",
            "PrePass",
            "Tolls",
            "Fuel - Truck",
            "Fuel - Trailer",
            "Parking",
            "Advance"});
            this.comboBox1.Location = new System.Drawing.Point(627, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(201, 21);
            this.comboBox1.TabIndex = 42;
            this.comboBox1.Text = "Insurance - Physical Damage";
            // 
            // autoCompleteExpense
            // 
            this.autoCompleteExpense.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteExpense.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteExpense.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteExpense.ParentForm = this;
            this.autoCompleteExpense.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoComplete;
            ((Syncfusion.Windows.Forms.Core.BaseComponent)(this.autoCompleteExpense)).ThemeName = "Default";
            // 
            // frmAddExpenseNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 405);
            this.Controls.Add(this.panelMenuHolder);
            this.Controls.Add(this.panelAddExpenseMain);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmAddExpenseNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Expenses";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddExpenseNew_FormClosing);
            this.Load += new System.EventHandler(this.frmAddExpenseNew_Load);
            this.panelAddExpenseMain.ResumeLayout(false);
            this.panelAddExpenseMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpExpenseSuggestions)).EndInit();
            this.panelMenuHolder.ResumeLayout(false);
            this.panelMenuHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteExpense)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelAddExpenseMain;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label lblSuggestedValues;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.ComboBox cmbExpExpenseIsForEveryDriver;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.ComboBox cmbExpExpensePaymentFrequency;
        private System.Windows.Forms.TextBox txtExpExpenseDueDate;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.DateTimePicker dtpExpExpenseRecurringUntilDate;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Button btnExpExpenseDelete;
        private System.Windows.Forms.Button btnExpExpenseClear;
        private System.Windows.Forms.Button btnExpExpenseSave;
        private System.Windows.Forms.DataGridView dgvExpExpenseSuggestions;
        private System.Windows.Forms.TextBox txtExpExpenseVendorAddress;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox txtExpExpenseVendorName;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.TextBox txtExpExpenseAccountingCode;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TextBox txtExpExpenseDescription;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox txtExpExpenseRefundableAmount;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox txtExpExpenseAmount;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.DateTimePicker dtpExpExpenseDate;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.ComboBox cmbExpenseIDNumber;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label lblExpenseID;
        private System.Windows.Forms.Label lblExpenseKey;
        private System.Windows.Forms.ComboBox cmbExpenseDepartment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDriverExpenseNewExpensePopUp;
        private System.Windows.Forms.Button btnExpExpenseExit;
        private System.Windows.Forms.RadioButton rbtnExpenseNo;
        private System.Windows.Forms.RadioButton rbtnExpenseYes;
        private System.Windows.Forms.CheckBox checkBoxRecurringExpenses;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cmbExpExpensePaymentWeeklyWeekDay;
        private System.Windows.Forms.CheckBox checkBoxIgnoreSuggestions;
        private System.Windows.Forms.Timer timerExpenses;
        private System.Windows.Forms.Panel panelMenuHolder;
        private System.Windows.Forms.Label labelELNEBEXVersion;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonMaximize;
        private System.Windows.Forms.Button buttonMinimize;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem invoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newInvoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reInvoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem directBillToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iFTAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dispatcherToolStripMenuItem;
        private System.Windows.Forms.Panel panelBottomBorder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBoxQuickEntries;
        private System.Windows.Forms.ComboBox comboBox1;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteExpense;
        private System.Windows.Forms.Label label2;
    }
}
