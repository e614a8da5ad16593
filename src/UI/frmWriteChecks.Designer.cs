namespace ELNEBEX.UI
{
    partial class frmWriteChecks
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCheckPayee;
        private System.Windows.Forms.ComboBox cmbCheckPayee;
        private System.Windows.Forms.Label lblCheckPayeeID;
        private System.Windows.Forms.TextBox txtCheckPayeeID;
        private System.Windows.Forms.Label lblCheckPayeeAddress;
        private System.Windows.Forms.TextBox txtCheckPayeeAddress;
        private System.Windows.Forms.Label lblCheckAmount;
        private System.Windows.Forms.TextBox txtCheckAmount;
        private System.Windows.Forms.Label lblCheckPayFor;
        private System.Windows.Forms.ComboBox cmbCheckPayFor;
        private System.Windows.Forms.Label lblCheckMemo;
        private System.Windows.Forms.TextBox txtCheckMemo;
        private System.Windows.Forms.Label lblCheckReference;
        private System.Windows.Forms.TextBox txtCheckReference;
        private System.Windows.Forms.Label lblCheckDate;
        private System.Windows.Forms.DateTimePicker dtpCheckDate;
        private System.Windows.Forms.Label lblCheckNumber;
        private System.Windows.Forms.TextBox txtCheckNumber;
        private System.Windows.Forms.Label lblCheckBank;
        private System.Windows.Forms.ComboBox cmbCheckBank;
        private System.Windows.Forms.Label lblCheckPaymentMethod;
        private System.Windows.Forms.ComboBox cmbCheckPaymentMethod;
        private System.Windows.Forms.Label lblCheckChartOfAccount;
        private System.Windows.Forms.TextBox txtCheckChartOfAccount;
        private System.Windows.Forms.Button btnWriteCheck;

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
            this.lblCheckPayee = new System.Windows.Forms.Label();
            this.cmbCheckPayee = new System.Windows.Forms.ComboBox();
            this.lblCheckPayeeID = new System.Windows.Forms.Label();
            this.txtCheckPayeeID = new System.Windows.Forms.TextBox();
            this.lblCheckPayeeAddress = new System.Windows.Forms.Label();
            this.txtCheckPayeeAddress = new System.Windows.Forms.TextBox();
            this.lblCheckAmount = new System.Windows.Forms.Label();
            this.txtCheckAmount = new System.Windows.Forms.TextBox();
            this.lblCheckPayFor = new System.Windows.Forms.Label();
            this.cmbCheckPayFor = new System.Windows.Forms.ComboBox();
            this.lblCheckMemo = new System.Windows.Forms.Label();
            this.txtCheckMemo = new System.Windows.Forms.TextBox();
            this.lblCheckReference = new System.Windows.Forms.Label();
            this.txtCheckReference = new System.Windows.Forms.TextBox();
            this.lblCheckDate = new System.Windows.Forms.Label();
            this.dtpCheckDate = new System.Windows.Forms.DateTimePicker();
            this.lblCheckNumber = new System.Windows.Forms.Label();
            this.txtCheckNumber = new System.Windows.Forms.TextBox();
            this.lblCheckBank = new System.Windows.Forms.Label();
            this.cmbCheckBank = new System.Windows.Forms.ComboBox();
            this.lblCheckPaymentMethod = new System.Windows.Forms.Label();
            this.cmbCheckPaymentMethod = new System.Windows.Forms.ComboBox();
            this.lblCheckChartOfAccount = new System.Windows.Forms.Label();
            this.txtCheckChartOfAccount = new System.Windows.Forms.TextBox();
            this.btnWriteCheck = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCheckPayee
            // 
            this.lblCheckPayee.Location = new System.Drawing.Point(12, 16);
            this.lblCheckPayee.Name = "lblCheckPayee";
            this.lblCheckPayee.Size = new System.Drawing.Size(120, 18);
            this.lblCheckPayee.Text = "Payee";
            // 
            // cmbCheckPayee
            // 
            this.cmbCheckPayee.Location = new System.Drawing.Point(140, 14);
            this.cmbCheckPayee.Name = "cmbCheckPayee";
            this.cmbCheckPayee.Size = new System.Drawing.Size(330, 21);
            this.cmbCheckPayee.SelectedIndexChanged += new System.EventHandler(this.cmbCheckPayee_SelectedIndexChanged);
            // 
            // lblCheckPayeeID
            // 
            this.lblCheckPayeeID.Location = new System.Drawing.Point(12, 44);
            this.lblCheckPayeeID.Name = "lblCheckPayeeID";
            this.lblCheckPayeeID.Size = new System.Drawing.Size(120, 18);
            this.lblCheckPayeeID.Text = "ID Number";
            // 
            // txtCheckPayeeID
            // 
            this.txtCheckPayeeID.Location = new System.Drawing.Point(140, 42);
            this.txtCheckPayeeID.Name = "txtCheckPayeeID";
            this.txtCheckPayeeID.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckPayeeAddress
            // 
            this.lblCheckPayeeAddress.Location = new System.Drawing.Point(12, 72);
            this.lblCheckPayeeAddress.Name = "lblCheckPayeeAddress";
            this.lblCheckPayeeAddress.Size = new System.Drawing.Size(120, 18);
            this.lblCheckPayeeAddress.Text = "Payee Address";
            // 
            // txtCheckPayeeAddress
            // 
            this.txtCheckPayeeAddress.Location = new System.Drawing.Point(140, 70);
            this.txtCheckPayeeAddress.Name = "txtCheckPayeeAddress";
            this.txtCheckPayeeAddress.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckAmount
            // 
            this.lblCheckAmount.Location = new System.Drawing.Point(12, 100);
            this.lblCheckAmount.Name = "lblCheckAmount";
            this.lblCheckAmount.Size = new System.Drawing.Size(120, 18);
            this.lblCheckAmount.Text = "Amount";
            // 
            // txtCheckAmount
            // 
            this.txtCheckAmount.Location = new System.Drawing.Point(140, 98);
            this.txtCheckAmount.Name = "txtCheckAmount";
            this.txtCheckAmount.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckPayFor
            // 
            this.lblCheckPayFor.Location = new System.Drawing.Point(12, 128);
            this.lblCheckPayFor.Name = "lblCheckPayFor";
            this.lblCheckPayFor.Size = new System.Drawing.Size(120, 18);
            this.lblCheckPayFor.Text = "Pay For";
            // 
            // cmbCheckPayFor
            // 
            this.cmbCheckPayFor.Location = new System.Drawing.Point(140, 126);
            this.cmbCheckPayFor.Name = "cmbCheckPayFor";
            this.cmbCheckPayFor.Size = new System.Drawing.Size(330, 21);
            this.cmbCheckPayFor.Items.AddRange(new object[] { "Settlement Statement", "Expense", "Refund", "Loan", "Other" });
            // 
            // lblCheckMemo
            // 
            this.lblCheckMemo.Location = new System.Drawing.Point(12, 156);
            this.lblCheckMemo.Name = "lblCheckMemo";
            this.lblCheckMemo.Size = new System.Drawing.Size(120, 18);
            this.lblCheckMemo.Text = "Memo";
            // 
            // txtCheckMemo
            // 
            this.txtCheckMemo.Location = new System.Drawing.Point(140, 154);
            this.txtCheckMemo.Name = "txtCheckMemo";
            this.txtCheckMemo.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckReference
            // 
            this.lblCheckReference.Location = new System.Drawing.Point(12, 184);
            this.lblCheckReference.Name = "lblCheckReference";
            this.lblCheckReference.Size = new System.Drawing.Size(120, 18);
            this.lblCheckReference.Text = "Reference";
            // 
            // txtCheckReference
            // 
            this.txtCheckReference.Location = new System.Drawing.Point(140, 182);
            this.txtCheckReference.Name = "txtCheckReference";
            this.txtCheckReference.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckDate
            // 
            this.lblCheckDate.Location = new System.Drawing.Point(12, 212);
            this.lblCheckDate.Name = "lblCheckDate";
            this.lblCheckDate.Size = new System.Drawing.Size(120, 18);
            this.lblCheckDate.Text = "Check Date";
            // 
            // dtpCheckDate
            // 
            this.dtpCheckDate.Location = new System.Drawing.Point(140, 210);
            this.dtpCheckDate.Name = "dtpCheckDate";
            this.dtpCheckDate.Size = new System.Drawing.Size(130, 20);
            this.dtpCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblCheckNumber
            // 
            this.lblCheckNumber.Location = new System.Drawing.Point(12, 240);
            this.lblCheckNumber.Name = "lblCheckNumber";
            this.lblCheckNumber.Size = new System.Drawing.Size(120, 18);
            this.lblCheckNumber.Text = "Check Number";
            // 
            // txtCheckNumber
            // 
            this.txtCheckNumber.Location = new System.Drawing.Point(140, 238);
            this.txtCheckNumber.Name = "txtCheckNumber";
            this.txtCheckNumber.Size = new System.Drawing.Size(330, 20);
            // 
            // lblCheckBank
            // 
            this.lblCheckBank.Location = new System.Drawing.Point(12, 268);
            this.lblCheckBank.Name = "lblCheckBank";
            this.lblCheckBank.Size = new System.Drawing.Size(120, 18);
            this.lblCheckBank.Text = "Bank Account";
            // 
            // cmbCheckBank
            // 
            this.cmbCheckBank.Location = new System.Drawing.Point(140, 266);
            this.cmbCheckBank.Name = "cmbCheckBank";
            this.cmbCheckBank.Size = new System.Drawing.Size(330, 21);
            this.cmbCheckBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblCheckPaymentMethod
            // 
            this.lblCheckPaymentMethod.Location = new System.Drawing.Point(12, 296);
            this.lblCheckPaymentMethod.Name = "lblCheckPaymentMethod";
            this.lblCheckPaymentMethod.Size = new System.Drawing.Size(120, 18);
            this.lblCheckPaymentMethod.Text = "Payment Method";
            // 
            // cmbCheckPaymentMethod
            // 
            this.cmbCheckPaymentMethod.Location = new System.Drawing.Point(140, 294);
            this.cmbCheckPaymentMethod.Name = "cmbCheckPaymentMethod";
            this.cmbCheckPaymentMethod.Size = new System.Drawing.Size(330, 21);
            // 
            // lblCheckChartOfAccount
            // 
            this.lblCheckChartOfAccount.Location = new System.Drawing.Point(12, 324);
            this.lblCheckChartOfAccount.Name = "lblCheckChartOfAccount";
            this.lblCheckChartOfAccount.Size = new System.Drawing.Size(120, 18);
            this.lblCheckChartOfAccount.Text = "Chart Of Account";
            // 
            // txtCheckChartOfAccount
            // 
            this.txtCheckChartOfAccount.Location = new System.Drawing.Point(140, 322);
            this.txtCheckChartOfAccount.Name = "txtCheckChartOfAccount";
            this.txtCheckChartOfAccount.Size = new System.Drawing.Size(330, 20);
            // 
            // btnWriteCheck
            // 
            this.btnWriteCheck.Location = new System.Drawing.Point(340, 356);
            this.btnWriteCheck.Name = "btnWriteCheck";
            this.btnWriteCheck.Size = new System.Drawing.Size(130, 27);
            this.btnWriteCheck.Text = "Write Check";
            this.btnWriteCheck.UseVisualStyleBackColor = true;
            this.btnWriteCheck.Click += new System.EventHandler(this.btnWriteCheck_Click);
            // 
            // frmWriteChecks
            // 
            this.BackColor = appColors.inputs_BackColor2;
            this.ClientSize = new System.Drawing.Size(484, 396);
            this.Name = "frmWriteChecks";
            this.Text = "Write Checks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.lblCheckPayee);
            this.Controls.Add(this.cmbCheckPayee);
            this.Controls.Add(this.lblCheckPayeeID);
            this.Controls.Add(this.txtCheckPayeeID);
            this.Controls.Add(this.lblCheckPayeeAddress);
            this.Controls.Add(this.txtCheckPayeeAddress);
            this.Controls.Add(this.lblCheckAmount);
            this.Controls.Add(this.txtCheckAmount);
            this.Controls.Add(this.lblCheckPayFor);
            this.Controls.Add(this.cmbCheckPayFor);
            this.Controls.Add(this.lblCheckMemo);
            this.Controls.Add(this.txtCheckMemo);
            this.Controls.Add(this.lblCheckReference);
            this.Controls.Add(this.txtCheckReference);
            this.Controls.Add(this.lblCheckDate);
            this.Controls.Add(this.dtpCheckDate);
            this.Controls.Add(this.lblCheckNumber);
            this.Controls.Add(this.txtCheckNumber);
            this.Controls.Add(this.lblCheckBank);
            this.Controls.Add(this.cmbCheckBank);
            this.Controls.Add(this.lblCheckPaymentMethod);
            this.Controls.Add(this.cmbCheckPaymentMethod);
            this.Controls.Add(this.lblCheckChartOfAccount);
            this.Controls.Add(this.txtCheckChartOfAccount);
            this.Controls.Add(this.btnWriteCheck);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
