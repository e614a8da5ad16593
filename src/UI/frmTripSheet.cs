/*
 * Edits the trip sheet details of the shared ManageDocuments.ld_trip object in a small fixed-size
 * dialog. On Load the form copies the load number, driver number, formatted load amount, first
 * stop address and show-rate flag into its controls. OK writes the street address, pickup number,
 * parsed rate and flag back to ld_trip and closes the form. Cancel closes without writing
 * anything. ld_trip must be set before the form loads, because Load reads it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.UI
{
    public class frmTripSheet : Form
    {
        private IContainer components = null;
        private Label label1;
        private TextBox txtTripSheetRate;
        private Label label2;
        private TextBox txtTripSheetStreetAddress;
        private Label label3;
        private TextBox txtTripSheetPickUpNumber;
        private Label lblTripSheetLoadAmount;
        private Label lblTripSheetCityStateZip;
        private Label label6;
        private CheckBox cbxTripSheetShow;
        private Label lblTripSheetLoadNumber;
        private Label lblTripSheetDriverNumber;
        private Button btnTripSheetOK;
        private Button btnTripSheetCancel;

        public frmTripSheet()
        {
            InitializeComponent();

            // Setting the maximum and minimum to the same size stops the window from being
            // resized.
            this.MaximumSize = this.MinimumSize = new System.Drawing.Size(676, 341);

            List<Button> btns = new List<Button> {
                btnTripSheetOK
                , btnTripSheetCancel
            };

            foreach (Button btn in btns)
            {
                // Recolors both buttons after InitializeComponent, so these colors replace the
                // navy and white set in the designer code.
                format.controlBackColorAndForeColor(btn, appColors.lightNavy2, appColors.lightLightGrayText);
            }
            //forms
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void frmTripSheet_Load(object sender, EventArgs e)
        {
            string amt = format.moneyFormat_to_display(ManageDocuments.ld_trip.loadAmount);

            this.lblTripSheetLoadNumber.Text = "Load Number: " + ManageDocuments.ld_trip.loadNumber;
            this.lblTripSheetDriverNumber.Text = "Driver Number:  " + ManageDocuments.ld_trip.driverNumber;
            this.lblTripSheetLoadAmount.Text = "Rate Con Load Amount:  " + amt;
            // The rate box starts with the display form of the amount. OK turns it back with
            // moneyFormat_to_db, and txtTripSheetRate_Leave reformats any edit.
            this.txtTripSheetRate.Text = amt;

            //getFirstStopInfoIfExists
            if (ManageDocuments.ld_trip.loadStops.Count > 0)
                this.lblTripSheetCityStateZip.Text = ManageDocuments.ld_trip.loadStops[0].Stop_Address.Replace("*,","").Trim();
            else
                this.lblTripSheetCityStateZip.Text = "";

            if (!ManageDocuments.ld_trip.ShowRate)
                this.cbxTripSheetShow.Checked = false;
            else
                this.cbxTripSheetShow.Checked = true;


            // The checkbox caption repeats the amount and is rebuilt in txtTripSheetRate_Leave
            // whenever the rate is edited.
            this.cbxTripSheetShow.Text= "Check here to show " + amt + " on the Trip Instructions";

        }

        private void btnTripSheetOK_Click(object sender, EventArgs e)
        {
            // An empty street box is stored as "*", giving for example "*, DALLAS, TX 75243, USA".
            // The Load handler strips "*," from the first stop's address before showing it.
            ManageDocuments.ld_trip.loadStop1_FullAddress = (this.txtTripSheetStreetAddress.Text == "" ? "*" : this.txtTripSheetStreetAddress.Text.ToUpper()) + ", " + lblTripSheetCityStateZip.Text;
            ManageDocuments.ld_trip.pickUpNumber = this.txtTripSheetPickUpNumber.Text;
            ManageDocuments.ld_trip.loadAmount = format.moneyFormat_to_db(this.txtTripSheetRate.Text);
            ManageDocuments.ld_trip.ShowRate = this.cbxTripSheetShow.Checked ? true : false;
            this.Close();
        }

        private void btnTripSheetCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtTripSheetRate_Leave(object sender, EventArgs e)
        {
            string amt = format.moneyFormat_to_display(txtTripSheetRate.Text);
            txtTripSheetRate.Text = amt ;

            this.cbxTripSheetShow.Text = "Check here to show " + amt + " on the Trip Instructions";
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTripSheet));
            this.label1 = new System.Windows.Forms.Label();
            this.txtTripSheetRate = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTripSheetStreetAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTripSheetPickUpNumber = new System.Windows.Forms.TextBox();
            this.lblTripSheetLoadAmount = new System.Windows.Forms.Label();
            this.lblTripSheetCityStateZip = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxTripSheetShow = new System.Windows.Forms.CheckBox();
            this.lblTripSheetLoadNumber = new System.Windows.Forms.Label();
            this.lblTripSheetDriverNumber = new System.Windows.Forms.Label();
            this.btnTripSheetOK = new System.Windows.Forms.Button();
            this.btnTripSheetCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(9, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Trip Sheet Rate:";
            // 
            // txtTripSheetRate
            // 
            this.txtTripSheetRate.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txtTripSheetRate.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.txtTripSheetRate.Location = new System.Drawing.Point(232, 91);
            this.txtTripSheetRate.Name = "txtTripSheetRate";
            this.txtTripSheetRate.Size = new System.Drawing.Size(104, 29);
            this.txtTripSheetRate.TabIndex = 1;
            this.txtTripSheetRate.Leave += new System.EventHandler(this.txtTripSheetRate_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(9, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "First PickUp Street Address:";
            // 
            // txtTripSheetStreetAddress
            // 
            this.txtTripSheetStreetAddress.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txtTripSheetStreetAddress.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.txtTripSheetStreetAddress.Location = new System.Drawing.Point(232, 126);
            this.txtTripSheetStreetAddress.Name = "txtTripSheetStreetAddress";
            this.txtTripSheetStreetAddress.Size = new System.Drawing.Size(405, 29);
            this.txtTripSheetStreetAddress.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(9, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "PickUp Number:";
            // 
            // txtTripSheetPickUpNumber
            // 
            this.txtTripSheetPickUpNumber.BackColor = System.Drawing.Color.LightSkyBlue;
            this.txtTripSheetPickUpNumber.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.txtTripSheetPickUpNumber.Location = new System.Drawing.Point(232, 191);
            this.txtTripSheetPickUpNumber.Name = "txtTripSheetPickUpNumber";
            this.txtTripSheetPickUpNumber.Size = new System.Drawing.Size(405, 29);
            this.txtTripSheetPickUpNumber.TabIndex = 3;
            // 
            // lblTripSheetLoadAmount
            // 
            this.lblTripSheetLoadAmount.AutoSize = true;
            this.lblTripSheetLoadAmount.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.lblTripSheetLoadAmount.Location = new System.Drawing.Point(337, 95);
            this.lblTripSheetLoadAmount.Name = "lblTripSheetLoadAmount";
            this.lblTripSheetLoadAmount.Size = new System.Drawing.Size(179, 21);
            this.lblTripSheetLoadAmount.TabIndex = 0;
            this.lblTripSheetLoadAmount.Text = "Load Amout:  $ 1,200.00";
            // 
            // lblTripSheetCityStateZip
            // 
            this.lblTripSheetCityStateZip.AutoSize = true;
            this.lblTripSheetCityStateZip.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.lblTripSheetCityStateZip.Location = new System.Drawing.Point(227, 158);
            this.lblTripSheetCityStateZip.Name = "lblTripSheetCityStateZip";
            this.lblTripSheetCityStateZip.Size = new System.Drawing.Size(176, 21);
            this.lblTripSheetCityStateZip.TabIndex = 0;
            this.lblTripSheetCityStateZip.Text = "DALLAS, TX 75243, USA";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(9, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(217, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "First PickUp City, State, Zip:";
            // 
            // cbxTripSheetShow
            // 
            this.cbxTripSheetShow.AutoSize = true;
            this.cbxTripSheetShow.BackColor = System.Drawing.Color.LightSkyBlue;
            this.cbxTripSheetShow.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.cbxTripSheetShow.Location = new System.Drawing.Point(232, 226);
            this.cbxTripSheetShow.Name = "cbxTripSheetShow";
            this.cbxTripSheetShow.Size = new System.Drawing.Size(405, 25);
            this.cbxTripSheetShow.TabIndex = 4;
            this.cbxTripSheetShow.Text = "Check here to show $ 1,200.00 on the Trip Instructions";
            this.cbxTripSheetShow.UseVisualStyleBackColor = false;
            // 
            // lblTripSheetLoadNumber
            // 
            this.lblTripSheetLoadNumber.AutoSize = true;
            this.lblTripSheetLoadNumber.Font = new System.Drawing.Font(Helper.font_name_black, 14F);
            this.lblTripSheetLoadNumber.ForeColor = System.Drawing.Color.Navy;
            this.lblTripSheetLoadNumber.Location = new System.Drawing.Point(9, 19);
            this.lblTripSheetLoadNumber.Name = "lblTripSheetLoadNumber";
            this.lblTripSheetLoadNumber.Size = new System.Drawing.Size(231, 25);
            this.lblTripSheetLoadNumber.TabIndex = 0;
            this.lblTripSheetLoadNumber.Text = "Load Number:  9756369";
            // 
            // lblTripSheetDriverNumber
            // 
            this.lblTripSheetDriverNumber.AutoSize = true;
            this.lblTripSheetDriverNumber.Font = new System.Drawing.Font(Helper.font_name_black, 14F);
            this.lblTripSheetDriverNumber.ForeColor = System.Drawing.Color.Navy;
            this.lblTripSheetDriverNumber.Location = new System.Drawing.Point(9, 48);
            this.lblTripSheetDriverNumber.Name = "lblTripSheetDriverNumber";
            this.lblTripSheetDriverNumber.Size = new System.Drawing.Size(210, 25);
            this.lblTripSheetDriverNumber.TabIndex = 0;
            this.lblTripSheetDriverNumber.Text = "Driver Number:  0410";
            // 
            // btnTripSheetOK
            // 
            this.btnTripSheetOK.BackColor = System.Drawing.Color.Navy;
            this.btnTripSheetOK.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.btnTripSheetOK.ForeColor = System.Drawing.Color.White;
            this.btnTripSheetOK.Location = new System.Drawing.Point(443, 257);
            this.btnTripSheetOK.Name = "btnTripSheetOK";
            this.btnTripSheetOK.Size = new System.Drawing.Size(75, 33);
            this.btnTripSheetOK.TabIndex = 5;
            this.btnTripSheetOK.Text = "OK";
            this.btnTripSheetOK.UseVisualStyleBackColor = false;
            this.btnTripSheetOK.Click += new System.EventHandler(this.btnTripSheetOK_Click);
            // 
            // btnTripSheetCancel
            // 
            this.btnTripSheetCancel.BackColor = System.Drawing.Color.Navy;
            this.btnTripSheetCancel.Font = new System.Drawing.Font(Helper.font_name, 12F);
            this.btnTripSheetCancel.ForeColor = System.Drawing.Color.White;
            this.btnTripSheetCancel.Location = new System.Drawing.Point(523, 257);
            this.btnTripSheetCancel.Name = "btnTripSheetCancel";
            this.btnTripSheetCancel.Size = new System.Drawing.Size(94, 33);
            this.btnTripSheetCancel.TabIndex = 6;
            this.btnTripSheetCancel.Text = "Cancel";
            this.btnTripSheetCancel.UseVisualStyleBackColor = false;
            this.btnTripSheetCancel.Click += new System.EventHandler(this.btnTripSheetCancel_Click);
            // 
            // frmTripSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(660, 302);
            this.Controls.Add(this.btnTripSheetCancel);
            this.Controls.Add(this.btnTripSheetOK);
            this.Controls.Add(this.cbxTripSheetShow);
            this.Controls.Add(this.txtTripSheetPickUpNumber);
            this.Controls.Add(this.lblTripSheetDriverNumber);
            this.Controls.Add(this.lblTripSheetLoadNumber);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTripSheetStreetAddress);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTripSheetRate);
            this.Controls.Add(this.lblTripSheetCityStateZip);
            this.Controls.Add(this.lblTripSheetLoadAmount);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTripSheet";
            this.Text = "Trip Sheet Info";
            this.Load += new System.EventHandler(this.frmTripSheet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
