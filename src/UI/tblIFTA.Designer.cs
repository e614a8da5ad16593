namespace ELNEBEX.UI
{
    partial class tblIFTA
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblIftaQuarter;
        private System.Windows.Forms.ComboBox cmbIftaQuarter;
        private System.Windows.Forms.Label lblIftaFor;
        private System.Windows.Forms.ComboBox cmbIftaFor;
        private System.Windows.Forms.Label lblIftaIDNumber;
        private System.Windows.Forms.TextBox txtIftaIDNumber;
        private System.Windows.Forms.Button btnCalculateIfta;
        private System.Windows.Forms.Button btnUpdateIftaMiles;
        private System.Windows.Forms.Button btnIftaToPdf;
        private System.Windows.Forms.Label lblIftaTotals;
        private System.Windows.Forms.DataGridView dgvIFTA;
        private System.Windows.Forms.Label lblIRP;
        private System.Windows.Forms.DataGridView dgvIRP;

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
            this.lblIftaQuarter = new System.Windows.Forms.Label();
            this.cmbIftaQuarter = new System.Windows.Forms.ComboBox();
            this.lblIftaFor = new System.Windows.Forms.Label();
            this.cmbIftaFor = new System.Windows.Forms.ComboBox();
            this.lblIftaIDNumber = new System.Windows.Forms.Label();
            this.txtIftaIDNumber = new System.Windows.Forms.TextBox();
            this.btnCalculateIfta = new System.Windows.Forms.Button();
            this.btnUpdateIftaMiles = new System.Windows.Forms.Button();
            this.btnIftaToPdf = new System.Windows.Forms.Button();
            this.lblIftaTotals = new System.Windows.Forms.Label();
            this.dgvIFTA = new System.Windows.Forms.DataGridView();
            this.lblIRP = new System.Windows.Forms.Label();
            this.dgvIRP = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // lblIftaQuarter
            // 
            this.lblIftaQuarter.Location = new System.Drawing.Point(12, 14);
            this.lblIftaQuarter.Name = "lblIftaQuarter";
            this.lblIftaQuarter.Size = new System.Drawing.Size(52, 18);
            this.lblIftaQuarter.Text = "Quarter";
            // 
            // cmbIftaQuarter
            // 
            this.cmbIftaQuarter.Location = new System.Drawing.Point(66, 12);
            this.cmbIftaQuarter.Name = "cmbIftaQuarter";
            this.cmbIftaQuarter.Size = new System.Drawing.Size(100, 21);
            this.cmbIftaQuarter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIftaFor
            // 
            this.lblIftaFor.Location = new System.Drawing.Point(178, 14);
            this.lblIftaFor.Name = "lblIftaFor";
            this.lblIftaFor.Size = new System.Drawing.Size(28, 18);
            this.lblIftaFor.Text = "For";
            // 
            // cmbIftaFor
            // 
            this.cmbIftaFor.Location = new System.Drawing.Point(208, 12);
            this.cmbIftaFor.Name = "cmbIftaFor";
            this.cmbIftaFor.Size = new System.Drawing.Size(90, 21);
            this.cmbIftaFor.Items.AddRange(new object[] { "Carrier", "Driver", "Truck" });
            this.cmbIftaFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIftaIDNumber
            // 
            this.lblIftaIDNumber.Location = new System.Drawing.Point(306, 14);
            this.lblIftaIDNumber.Name = "lblIftaIDNumber";
            this.lblIftaIDNumber.Size = new System.Drawing.Size(50, 18);
            this.lblIftaIDNumber.Text = "Number";
            // 
            // txtIftaIDNumber
            // 
            this.txtIftaIDNumber.Location = new System.Drawing.Point(358, 12);
            this.txtIftaIDNumber.Name = "txtIftaIDNumber";
            this.txtIftaIDNumber.Size = new System.Drawing.Size(90, 20);
            // 
            // btnCalculateIfta
            // 
            this.btnCalculateIfta.Location = new System.Drawing.Point(460, 9);
            this.btnCalculateIfta.Name = "btnCalculateIfta";
            this.btnCalculateIfta.Size = new System.Drawing.Size(110, 27);
            this.btnCalculateIfta.Text = "Calculate IFTA";
            this.btnCalculateIfta.UseVisualStyleBackColor = true;
            this.btnCalculateIfta.Click += new System.EventHandler(this.btnCalculateIfta_Click);
            // 
            // btnUpdateIftaMiles
            // 
            this.btnUpdateIftaMiles.Location = new System.Drawing.Point(578, 9);
            this.btnUpdateIftaMiles.Name = "btnUpdateIftaMiles";
            this.btnUpdateIftaMiles.Size = new System.Drawing.Size(130, 27);
            this.btnUpdateIftaMiles.Text = "Update State Miles";
            this.btnUpdateIftaMiles.UseVisualStyleBackColor = true;
            this.btnUpdateIftaMiles.Click += new System.EventHandler(this.btnUpdateIftaMiles_Click);
            // 
            // btnIftaToPdf
            // 
            this.btnIftaToPdf.Location = new System.Drawing.Point(716, 9);
            this.btnIftaToPdf.Name = "btnIftaToPdf";
            this.btnIftaToPdf.Size = new System.Drawing.Size(120, 27);
            this.btnIftaToPdf.Text = "Save IFTA To PDF";
            this.btnIftaToPdf.UseVisualStyleBackColor = true;
            this.btnIftaToPdf.Click += new System.EventHandler(this.btnIftaToPdf_Click);
            // 
            // lblIftaTotals
            // 
            this.lblIftaTotals.Location = new System.Drawing.Point(12, 44);
            this.lblIftaTotals.Name = "lblIftaTotals";
            this.lblIftaTotals.Size = new System.Drawing.Size(900, 18);
            this.lblIftaTotals.Text = "";
            // 
            // dgvIFTA
            // 
            this.dgvIFTA.Location = new System.Drawing.Point(12, 66);
            this.dgvIFTA.Name = "dgvIFTA";
            this.dgvIFTA.Size = new System.Drawing.Size(700, 470);
            this.dgvIFTA.AllowUserToAddRows = false;
            this.dgvIFTA.ReadOnly = true;
            this.dgvIFTA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIFTA.BackgroundColor = appColors.lightLightGray;
            this.dgvIFTA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // lblIRP
            // 
            this.lblIRP.Location = new System.Drawing.Point(722, 66);
            this.lblIRP.Name = "lblIRP";
            this.lblIRP.Size = new System.Drawing.Size(200, 18);
            this.lblIRP.Text = "IRP Miles By State";
            this.lblIRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // dgvIRP
            // 
            this.dgvIRP.Location = new System.Drawing.Point(722, 86);
            this.dgvIRP.Name = "dgvIRP";
            this.dgvIRP.Size = new System.Drawing.Size(226, 450);
            this.dgvIRP.AllowUserToAddRows = false;
            this.dgvIRP.ReadOnly = true;
            this.dgvIRP.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIRP.BackgroundColor = appColors.lightLightGray;
            this.dgvIRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            // 
            // tblIFTA
            // 
            this.BackColor = appColors.inputs_BackColor2;
            this.ClientSize = new System.Drawing.Size(960, 548);
            this.Name = "tblIFTA";
            this.Text = "IFTA & IRP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.lblIftaQuarter);
            this.Controls.Add(this.cmbIftaQuarter);
            this.Controls.Add(this.lblIftaFor);
            this.Controls.Add(this.cmbIftaFor);
            this.Controls.Add(this.lblIftaIDNumber);
            this.Controls.Add(this.txtIftaIDNumber);
            this.Controls.Add(this.btnCalculateIfta);
            this.Controls.Add(this.btnUpdateIftaMiles);
            this.Controls.Add(this.btnIftaToPdf);
            this.Controls.Add(this.lblIftaTotals);
            this.Controls.Add(this.dgvIFTA);
            this.Controls.Add(this.lblIRP);
            this.Controls.Add(this.dgvIRP);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
