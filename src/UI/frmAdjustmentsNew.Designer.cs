namespace ELNEBEX.UI
{
    partial class frmAdjustmentsNew
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblAdjustLoadNumber;
        private System.Windows.Forms.TextBox txtAdjustLoadNumber;
        private System.Windows.Forms.Button btnGetLoadAdjustments;
        private System.Windows.Forms.DataGridView dgvLoadSummary;
        private System.Windows.Forms.DataGridView dgvAdjustments;
        private System.Windows.Forms.CheckBox chkNewAdjustment;
        private System.Windows.Forms.Label lblAdjustmentDate;
        private System.Windows.Forms.DateTimePicker dtpAdjustmentDate;
        private System.Windows.Forms.Label lblDriver;
        private System.Windows.Forms.TextBox txtDriver;
        private System.Windows.Forms.CheckBox chkSecondDriver;
        private System.Windows.Forms.Label lblDriver2;
        private System.Windows.Forms.TextBox txtDriver2;
        private System.Windows.Forms.Label lblLedger;
        private System.Windows.Forms.ComboBox cmbLedger;
        private System.Windows.Forms.Label lblIncomeOrCharge;
        private System.Windows.Forms.ComboBox cmbIncomeOrCharge;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label lblOtherNumber;
        private System.Windows.Forms.TextBox txtOtherNumber;
        private System.Windows.Forms.Label lblDispatchPercent;
        private System.Windows.Forms.TextBox txtDispatchPercent;
        private System.Windows.Forms.Button btnSaveAdjustment;
        private System.Windows.Forms.Button btnDeleteAdjustment;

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
            this.lblAdjustLoadNumber = new System.Windows.Forms.Label();
            this.txtAdjustLoadNumber = new System.Windows.Forms.TextBox();
            this.btnGetLoadAdjustments = new System.Windows.Forms.Button();
            this.dgvLoadSummary = new System.Windows.Forms.DataGridView();
            this.dgvAdjustments = new System.Windows.Forms.DataGridView();
            this.chkNewAdjustment = new System.Windows.Forms.CheckBox();
            this.lblAdjustmentDate = new System.Windows.Forms.Label();
            this.dtpAdjustmentDate = new System.Windows.Forms.DateTimePicker();
            this.lblDriver = new System.Windows.Forms.Label();
            this.txtDriver = new System.Windows.Forms.TextBox();
            this.chkSecondDriver = new System.Windows.Forms.CheckBox();
            this.lblDriver2 = new System.Windows.Forms.Label();
            this.txtDriver2 = new System.Windows.Forms.TextBox();
            this.lblLedger = new System.Windows.Forms.Label();
            this.cmbLedger = new System.Windows.Forms.ComboBox();
            this.lblIncomeOrCharge = new System.Windows.Forms.Label();
            this.cmbIncomeOrCharge = new System.Windows.Forms.ComboBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblOtherNumber = new System.Windows.Forms.Label();
            this.txtOtherNumber = new System.Windows.Forms.TextBox();
            this.lblDispatchPercent = new System.Windows.Forms.Label();
            this.txtDispatchPercent = new System.Windows.Forms.TextBox();
            this.btnSaveAdjustment = new System.Windows.Forms.Button();
            this.btnDeleteAdjustment = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAdjustLoadNumber
            // 
            this.lblAdjustLoadNumber.Location = new System.Drawing.Point(12, 14);
            this.lblAdjustLoadNumber.Name = "lblAdjustLoadNumber";
            this.lblAdjustLoadNumber.Size = new System.Drawing.Size(50, 18);
            this.lblAdjustLoadNumber.Text = "Load#";
            // 
            // txtAdjustLoadNumber
            // 
            this.txtAdjustLoadNumber.Location = new System.Drawing.Point(66, 12);
            this.txtAdjustLoadNumber.Name = "txtAdjustLoadNumber";
            this.txtAdjustLoadNumber.Size = new System.Drawing.Size(150, 20);
            // 
            // btnGetLoadAdjustments
            // 
            this.btnGetLoadAdjustments.Location = new System.Drawing.Point(224, 9);
            this.btnGetLoadAdjustments.Name = "btnGetLoadAdjustments";
            this.btnGetLoadAdjustments.Size = new System.Drawing.Size(100, 27);
            this.btnGetLoadAdjustments.Text = "Get Load";
            this.btnGetLoadAdjustments.UseVisualStyleBackColor = true;
            this.btnGetLoadAdjustments.Click += new System.EventHandler(this.btnGetLoadAdjustments_Click);
            // 
            // dgvLoadSummary
            // 
            this.dgvLoadSummary.Location = new System.Drawing.Point(12, 44);
            this.dgvLoadSummary.Name = "dgvLoadSummary";
            this.dgvLoadSummary.Size = new System.Drawing.Size(860, 60);
            this.dgvLoadSummary.AllowUserToAddRows = false;
            this.dgvLoadSummary.ReadOnly = true;
            this.dgvLoadSummary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLoadSummary.BackgroundColor = appColors.lightLightGray;
            // 
            // dgvAdjustments
            // 
            this.dgvAdjustments.Location = new System.Drawing.Point(12, 112);
            this.dgvAdjustments.Name = "dgvAdjustments";
            this.dgvAdjustments.Size = new System.Drawing.Size(860, 200);
            this.dgvAdjustments.AllowUserToAddRows = false;
            this.dgvAdjustments.ReadOnly = true;
            this.dgvAdjustments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAdjustments.BackgroundColor = appColors.lightLightGray;
            this.dgvAdjustments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAdjustments.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdjustments_CellClick);
            // 
            // chkNewAdjustment
            // 
            this.chkNewAdjustment.Location = new System.Drawing.Point(12, 322);
            this.chkNewAdjustment.Name = "chkNewAdjustment";
            this.chkNewAdjustment.Size = new System.Drawing.Size(200, 20);
            this.chkNewAdjustment.Text = "Click for New Adjustment";
            // 
            // lblAdjustmentDate
            // 
            this.lblAdjustmentDate.Location = new System.Drawing.Point(12, 352);
            this.lblAdjustmentDate.Name = "lblAdjustmentDate";
            this.lblAdjustmentDate.Size = new System.Drawing.Size(110, 18);
            this.lblAdjustmentDate.Text = "Date";
            // 
            // dtpAdjustmentDate
            // 
            this.dtpAdjustmentDate.Location = new System.Drawing.Point(130, 350);
            this.dtpAdjustmentDate.Name = "dtpAdjustmentDate";
            this.dtpAdjustmentDate.Size = new System.Drawing.Size(120, 20);
            this.dtpAdjustmentDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblDriver
            // 
            this.lblDriver.Location = new System.Drawing.Point(12, 380);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(110, 18);
            this.lblDriver.Text = "Driver#";
            // 
            // txtDriver
            // 
            this.txtDriver.Location = new System.Drawing.Point(130, 378);
            this.txtDriver.Name = "txtDriver";
            this.txtDriver.Size = new System.Drawing.Size(120, 20);
            // 
            // chkSecondDriver
            // 
            this.chkSecondDriver.Location = new System.Drawing.Point(270, 378);
            this.chkSecondDriver.Name = "chkSecondDriver";
            this.chkSecondDriver.Size = new System.Drawing.Size(110, 20);
            this.chkSecondDriver.Text = "Second Driver";
            this.chkSecondDriver.CheckedChanged += new System.EventHandler(this.chkSecondDriver_CheckedChanged);
            // 
            // lblDriver2
            // 
            this.lblDriver2.Location = new System.Drawing.Point(390, 380);
            this.lblDriver2.Name = "lblDriver2";
            this.lblDriver2.Size = new System.Drawing.Size(70, 18);
            this.lblDriver2.Text = "Driver# 2";
            this.lblDriver2.Enabled = false;
            // 
            // txtDriver2
            // 
            this.txtDriver2.Location = new System.Drawing.Point(464, 378);
            this.txtDriver2.Name = "txtDriver2";
            this.txtDriver2.Size = new System.Drawing.Size(120, 20);
            this.txtDriver2.Enabled = false;
            // 
            // lblLedger
            // 
            this.lblLedger.Location = new System.Drawing.Point(12, 408);
            this.lblLedger.Name = "lblLedger";
            this.lblLedger.Size = new System.Drawing.Size(110, 18);
            this.lblLedger.Text = "Adjustment";
            // 
            // cmbLedger
            // 
            this.cmbLedger.Location = new System.Drawing.Point(130, 406);
            this.cmbLedger.Name = "cmbLedger";
            this.cmbLedger.Size = new System.Drawing.Size(250, 21);
            // 
            // lblIncomeOrCharge
            // 
            this.lblIncomeOrCharge.Location = new System.Drawing.Point(12, 436);
            this.lblIncomeOrCharge.Name = "lblIncomeOrCharge";
            this.lblIncomeOrCharge.Size = new System.Drawing.Size(110, 18);
            this.lblIncomeOrCharge.Text = "Income Or Charge";
            // 
            // cmbIncomeOrCharge
            // 
            this.cmbIncomeOrCharge.Location = new System.Drawing.Point(130, 434);
            this.cmbIncomeOrCharge.Name = "cmbIncomeOrCharge";
            this.cmbIncomeOrCharge.Size = new System.Drawing.Size(120, 21);
            this.cmbIncomeOrCharge.Items.AddRange(new object[] { "Charge", "Income" });
            this.cmbIncomeOrCharge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 464);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(110, 18);
            this.lblAmount.Text = "Amount";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(130, 462);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(120, 20);
            // 
            // lblOtherNumber
            // 
            this.lblOtherNumber.Location = new System.Drawing.Point(12, 492);
            this.lblOtherNumber.Name = "lblOtherNumber";
            this.lblOtherNumber.Size = new System.Drawing.Size(110, 18);
            this.lblOtherNumber.Text = "Other Number";
            // 
            // txtOtherNumber
            // 
            this.txtOtherNumber.Location = new System.Drawing.Point(130, 490);
            this.txtOtherNumber.Name = "txtOtherNumber";
            this.txtOtherNumber.Size = new System.Drawing.Size(250, 20);
            // 
            // lblDispatchPercent
            // 
            this.lblDispatchPercent.Location = new System.Drawing.Point(12, 520);
            this.lblDispatchPercent.Name = "lblDispatchPercent";
            this.lblDispatchPercent.Size = new System.Drawing.Size(110, 18);
            this.lblDispatchPercent.Text = "Dispatch %";
            // 
            // txtDispatchPercent
            // 
            this.txtDispatchPercent.Location = new System.Drawing.Point(130, 518);
            this.txtDispatchPercent.Name = "txtDispatchPercent";
            this.txtDispatchPercent.Size = new System.Drawing.Size(120, 20);
            // 
            // btnSaveAdjustment
            // 
            this.btnSaveAdjustment.Location = new System.Drawing.Point(130, 552);
            this.btnSaveAdjustment.Name = "btnSaveAdjustment";
            this.btnSaveAdjustment.Size = new System.Drawing.Size(130, 27);
            this.btnSaveAdjustment.Text = "Save Adjustment";
            this.btnSaveAdjustment.UseVisualStyleBackColor = true;
            this.btnSaveAdjustment.Click += new System.EventHandler(this.btnSaveAdjustment_Click);
            // 
            // btnDeleteAdjustment
            // 
            this.btnDeleteAdjustment.Location = new System.Drawing.Point(270, 552);
            this.btnDeleteAdjustment.Name = "btnDeleteAdjustment";
            this.btnDeleteAdjustment.Size = new System.Drawing.Size(130, 27);
            this.btnDeleteAdjustment.Text = "Delete Adjustment";
            this.btnDeleteAdjustment.UseVisualStyleBackColor = true;
            this.btnDeleteAdjustment.Click += new System.EventHandler(this.btnDeleteAdjustment_Click);
            // 
            // frmAdjustmentsNew
            // 
            this.BackColor = appColors.inputs_BackColor2;
            this.ClientSize = new System.Drawing.Size(884, 592);
            this.Name = "frmAdjustmentsNew";
            this.Text = "Load Adjustments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.lblAdjustLoadNumber);
            this.Controls.Add(this.txtAdjustLoadNumber);
            this.Controls.Add(this.btnGetLoadAdjustments);
            this.Controls.Add(this.dgvLoadSummary);
            this.Controls.Add(this.dgvAdjustments);
            this.Controls.Add(this.chkNewAdjustment);
            this.Controls.Add(this.lblAdjustmentDate);
            this.Controls.Add(this.dtpAdjustmentDate);
            this.Controls.Add(this.lblDriver);
            this.Controls.Add(this.txtDriver);
            this.Controls.Add(this.chkSecondDriver);
            this.Controls.Add(this.lblDriver2);
            this.Controls.Add(this.txtDriver2);
            this.Controls.Add(this.lblLedger);
            this.Controls.Add(this.cmbLedger);
            this.Controls.Add(this.lblIncomeOrCharge);
            this.Controls.Add(this.cmbIncomeOrCharge);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblOtherNumber);
            this.Controls.Add(this.txtOtherNumber);
            this.Controls.Add(this.lblDispatchPercent);
            this.Controls.Add(this.txtDispatchPercent);
            this.Controls.Add(this.btnSaveAdjustment);
            this.Controls.Add(this.btnDeleteAdjustment);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
