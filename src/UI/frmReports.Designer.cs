namespace ELNEBEX.UI
{
    partial class frmReports
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.ComboBox cmbReportName;
        private System.Windows.Forms.Label lblReportStart;
        private System.Windows.Forms.DateTimePicker dtpReportStart;
        private System.Windows.Forms.Label lblReportEnd;
        private System.Windows.Forms.DateTimePicker dtpReportEnd;
        private System.Windows.Forms.Button btnRunReport;
        private System.Windows.Forms.Button btnReportToExcel;
        private System.Windows.Forms.Label lblReportSummary;
        private System.Windows.Forms.DataGridView dgvReport;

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
            this.lblReportName = new System.Windows.Forms.Label();
            this.cmbReportName = new System.Windows.Forms.ComboBox();
            this.lblReportStart = new System.Windows.Forms.Label();
            this.dtpReportStart = new System.Windows.Forms.DateTimePicker();
            this.lblReportEnd = new System.Windows.Forms.Label();
            this.dtpReportEnd = new System.Windows.Forms.DateTimePicker();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.btnReportToExcel = new System.Windows.Forms.Button();
            this.lblReportSummary = new System.Windows.Forms.Label();
            this.dgvReport = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // lblReportName
            // 
            this.lblReportName.Location = new System.Drawing.Point(12, 14);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(60, 18);
            this.lblReportName.Text = "Report";
            // 
            // cmbReportName
            // 
            this.cmbReportName.Location = new System.Drawing.Point(76, 12);
            this.cmbReportName.Name = "cmbReportName";
            this.cmbReportName.Size = new System.Drawing.Size(330, 21);
            this.cmbReportName.Items.AddRange(new object[] { "Driver Year To Date Pay And Expenses", "Pending BOLs, Invoices And Factoring", "Ready To Invoice, Factor And Collect", "Invoice Ages", "Pick Ups By Date" });
            this.cmbReportName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblReportStart
            // 
            this.lblReportStart.Location = new System.Drawing.Point(420, 14);
            this.lblReportStart.Name = "lblReportStart";
            this.lblReportStart.Size = new System.Drawing.Size(40, 18);
            this.lblReportStart.Text = "From";
            // 
            // dtpReportStart
            // 
            this.dtpReportStart.Location = new System.Drawing.Point(462, 12);
            this.dtpReportStart.Name = "dtpReportStart";
            this.dtpReportStart.Size = new System.Drawing.Size(110, 20);
            this.dtpReportStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblReportEnd
            // 
            this.lblReportEnd.Location = new System.Drawing.Point(582, 14);
            this.lblReportEnd.Name = "lblReportEnd";
            this.lblReportEnd.Size = new System.Drawing.Size(24, 18);
            this.lblReportEnd.Text = "To";
            // 
            // dtpReportEnd
            // 
            this.dtpReportEnd.Location = new System.Drawing.Point(608, 12);
            this.dtpReportEnd.Name = "dtpReportEnd";
            this.dtpReportEnd.Size = new System.Drawing.Size(110, 20);
            this.dtpReportEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btnRunReport
            // 
            this.btnRunReport.Location = new System.Drawing.Point(730, 9);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(100, 27);
            this.btnRunReport.Text = "Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // btnReportToExcel
            // 
            this.btnReportToExcel.Location = new System.Drawing.Point(838, 9);
            this.btnReportToExcel.Name = "btnReportToExcel";
            this.btnReportToExcel.Size = new System.Drawing.Size(100, 27);
            this.btnReportToExcel.Text = "Save To Excel";
            this.btnReportToExcel.UseVisualStyleBackColor = true;
            this.btnReportToExcel.Click += new System.EventHandler(this.btnReportToExcel_Click);
            // 
            // lblReportSummary
            // 
            this.lblReportSummary.Location = new System.Drawing.Point(12, 44);
            this.lblReportSummary.Name = "lblReportSummary";
            this.lblReportSummary.Size = new System.Drawing.Size(600, 18);
            this.lblReportSummary.Text = "";
            // 
            // dgvReport
            // 
            this.dgvReport.Location = new System.Drawing.Point(12, 66);
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.Size = new System.Drawing.Size(926, 460);
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.ReadOnly = true;
            this.dgvReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReport.BackgroundColor = appColors.lightLightGray;
            this.dgvReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // frmReports
            // 
            this.BackColor = appColors.inputs_BackColor2;
            this.ClientSize = new System.Drawing.Size(950, 538);
            this.Name = "frmReports";
            this.Text = "Reports";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.Add(this.lblReportName);
            this.Controls.Add(this.cmbReportName);
            this.Controls.Add(this.lblReportStart);
            this.Controls.Add(this.dtpReportStart);
            this.Controls.Add(this.lblReportEnd);
            this.Controls.Add(this.dtpReportEnd);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.btnReportToExcel);
            this.Controls.Add(this.lblReportSummary);
            this.Controls.Add(this.dgvReport);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
