namespace ELNEBEX.UI
{
    partial class frmMaintenanceInput
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblDocument;
        private System.Windows.Forms.Label lblServiceDate;
        private System.Windows.Forms.DateTimePicker dtpServiceDate;
        private System.Windows.Forms.Label lblOdometer;
        private System.Windows.Forms.TextBox txtOdometer;
        private System.Windows.Forms.Label lblTypeOfService;
        private System.Windows.Forms.ComboBox cmbTypeOfService;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblServiceCenter;
        private System.Windows.Forms.TextBox txtServiceCenter;
        private System.Windows.Forms.Label lblCityState;
        private System.Windows.Forms.TextBox txtCityState;
        private System.Windows.Forms.Label lblNextServiceDate;
        private System.Windows.Forms.DateTimePicker dtpNextServiceDate;
        private System.Windows.Forms.Label lblAmountPaid;
        private System.Windows.Forms.TextBox txtAmountPaid;
        private System.Windows.Forms.Button btnSaveMaintenance;
        private System.Windows.Forms.Button btnCancelMaintenance;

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
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblDocument = new System.Windows.Forms.Label();
            this.lblServiceDate = new System.Windows.Forms.Label();
            this.dtpServiceDate = new System.Windows.Forms.DateTimePicker();
            this.lblOdometer = new System.Windows.Forms.Label();
            this.txtOdometer = new System.Windows.Forms.TextBox();
            this.lblTypeOfService = new System.Windows.Forms.Label();
            this.cmbTypeOfService = new System.Windows.Forms.ComboBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblServiceCenter = new System.Windows.Forms.Label();
            this.txtServiceCenter = new System.Windows.Forms.TextBox();
            this.lblCityState = new System.Windows.Forms.Label();
            this.txtCityState = new System.Windows.Forms.TextBox();
            this.lblNextServiceDate = new System.Windows.Forms.Label();
            this.dtpNextServiceDate = new System.Windows.Forms.DateTimePicker();
            this.lblAmountPaid = new System.Windows.Forms.Label();
            this.txtAmountPaid = new System.Windows.Forms.TextBox();
            this.btnSaveMaintenance = new System.Windows.Forms.Button();
            this.btnCancelMaintenance = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            this.lblUnit.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.lblUnit.Location = new System.Drawing.Point(12, 9);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(400, 24);
            // 
            // lblDocument
            // 
            this.lblDocument.Location = new System.Drawing.Point(12, 36);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Size = new System.Drawing.Size(400, 18);
            // 
            // lblServiceDate
            // 
            this.lblServiceDate.Location = new System.Drawing.Point(12, 65);
            this.lblServiceDate.Name = "lblServiceDate";
            this.lblServiceDate.Size = new System.Drawing.Size(120, 18);
            this.lblServiceDate.Text = "Service Date";
            // 
            // dtpServiceDate
            // 
            this.dtpServiceDate.Location = new System.Drawing.Point(140, 62);
            this.dtpServiceDate.Name = "dtpServiceDate";
            this.dtpServiceDate.Size = new System.Drawing.Size(272, 22);
            this.dtpServiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblOdometer
            // 
            this.lblOdometer.Location = new System.Drawing.Point(12, 95);
            this.lblOdometer.Name = "lblOdometer";
            this.lblOdometer.Size = new System.Drawing.Size(120, 18);
            this.lblOdometer.Text = "Odometer";
            // 
            // txtOdometer
            // 
            this.txtOdometer.Location = new System.Drawing.Point(140, 92);
            this.txtOdometer.Name = "txtOdometer";
            this.txtOdometer.Size = new System.Drawing.Size(272, 22);
            // 
            // lblTypeOfService
            // 
            this.lblTypeOfService.Location = new System.Drawing.Point(12, 125);
            this.lblTypeOfService.Name = "lblTypeOfService";
            this.lblTypeOfService.Size = new System.Drawing.Size(120, 18);
            this.lblTypeOfService.Text = "Type Of Service";
            // 
            // cmbTypeOfService
            // 
            this.cmbTypeOfService.Location = new System.Drawing.Point(140, 122);
            this.cmbTypeOfService.Name = "cmbTypeOfService";
            this.cmbTypeOfService.Size = new System.Drawing.Size(272, 22);
            this.cmbTypeOfService.Items.AddRange(new object[] { "Preventive Maintenance", "Oil Change", "Tires", "Brakes", "Repair", "Inspection" });
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 155);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(120, 18);
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(140, 152);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(272, 60);
            this.txtDescription.Multiline = true;
            // 
            // lblServiceCenter
            // 
            this.lblServiceCenter.Location = new System.Drawing.Point(12, 223);
            this.lblServiceCenter.Name = "lblServiceCenter";
            this.lblServiceCenter.Size = new System.Drawing.Size(120, 18);
            this.lblServiceCenter.Text = "Service Center";
            // 
            // txtServiceCenter
            // 
            this.txtServiceCenter.Location = new System.Drawing.Point(140, 220);
            this.txtServiceCenter.Name = "txtServiceCenter";
            this.txtServiceCenter.Size = new System.Drawing.Size(272, 22);
            // 
            // lblCityState
            // 
            this.lblCityState.Location = new System.Drawing.Point(12, 253);
            this.lblCityState.Name = "lblCityState";
            this.lblCityState.Size = new System.Drawing.Size(120, 18);
            this.lblCityState.Text = "City, State";
            // 
            // txtCityState
            // 
            this.txtCityState.Location = new System.Drawing.Point(140, 250);
            this.txtCityState.Name = "txtCityState";
            this.txtCityState.Size = new System.Drawing.Size(272, 22);
            // 
            // lblNextServiceDate
            // 
            this.lblNextServiceDate.Location = new System.Drawing.Point(12, 283);
            this.lblNextServiceDate.Name = "lblNextServiceDate";
            this.lblNextServiceDate.Size = new System.Drawing.Size(120, 18);
            this.lblNextServiceDate.Text = "Next Service Date";
            // 
            // dtpNextServiceDate
            // 
            this.dtpNextServiceDate.Location = new System.Drawing.Point(140, 280);
            this.dtpNextServiceDate.Name = "dtpNextServiceDate";
            this.dtpNextServiceDate.Size = new System.Drawing.Size(272, 22);
            this.dtpNextServiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblAmountPaid
            // 
            this.lblAmountPaid.Location = new System.Drawing.Point(12, 313);
            this.lblAmountPaid.Name = "lblAmountPaid";
            this.lblAmountPaid.Size = new System.Drawing.Size(120, 18);
            this.lblAmountPaid.Text = "Amount Paid";
            // 
            // txtAmountPaid
            // 
            this.txtAmountPaid.Location = new System.Drawing.Point(140, 310);
            this.txtAmountPaid.Name = "txtAmountPaid";
            this.txtAmountPaid.Size = new System.Drawing.Size(272, 22);
            // 
            // btnSaveMaintenance
            // 
            this.btnSaveMaintenance.Location = new System.Drawing.Point(256, 346);
            this.btnSaveMaintenance.Name = "btnSaveMaintenance";
            this.btnSaveMaintenance.Size = new System.Drawing.Size(75, 27);
            this.btnSaveMaintenance.Text = "Save";
            this.btnSaveMaintenance.Click += new System.EventHandler(this.btnSaveMaintenance_Click);
            // 
            // btnCancelMaintenance
            // 
            this.btnCancelMaintenance.Location = new System.Drawing.Point(337, 346);
            this.btnCancelMaintenance.Name = "btnCancelMaintenance";
            this.btnCancelMaintenance.Size = new System.Drawing.Size(75, 27);
            this.btnCancelMaintenance.Text = "Cancel";
            this.btnCancelMaintenance.Click += new System.EventHandler(this.btnCancelMaintenance_Click);
            // 
            // frmMaintenanceInput
            // 
            this.BackColor = appColors.inputs_BackColor2;
            this.ClientSize = new System.Drawing.Size(424, 384);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblDocument);
            this.Controls.Add(this.lblServiceDate);
            this.Controls.Add(this.dtpServiceDate);
            this.Controls.Add(this.lblOdometer);
            this.Controls.Add(this.txtOdometer);
            this.Controls.Add(this.lblTypeOfService);
            this.Controls.Add(this.cmbTypeOfService);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblServiceCenter);
            this.Controls.Add(this.txtServiceCenter);
            this.Controls.Add(this.lblCityState);
            this.Controls.Add(this.txtCityState);
            this.Controls.Add(this.lblNextServiceDate);
            this.Controls.Add(this.dtpNextServiceDate);
            this.Controls.Add(this.lblAmountPaid);
            this.Controls.Add(this.txtAmountPaid);
            this.Controls.Add(this.btnSaveMaintenance);
            this.Controls.Add(this.btnCancelMaintenance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMaintenanceInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Maintenance Record";
            this.ResumeLayout(false);
        }
    }
}
