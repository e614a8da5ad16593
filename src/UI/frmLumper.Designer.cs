namespace ELNEBEX.UI
{
    partial class frmLumper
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLumper));
            this.lblLoadInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLumperAmount = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonCarrierPaid = new System.Windows.Forms.RadioButton();
            this.radioButtonBrokerPaid = new System.Windows.Forms.RadioButton();
            this.radioButtonDriverPaid = new System.Windows.Forms.RadioButton();
            this.txtLumperRefund = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLumperBrokerInAndOut = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSaveLumper = new System.Windows.Forms.Button();
            this.dtpLumperDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.timerLumper = new System.Windows.Forms.Timer(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoadInfo
            // 
            this.lblLoadInfo.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.lblLoadInfo.Location = new System.Drawing.Point(5, 41);
            this.lblLoadInfo.Name = "lblLoadInfo";
            this.lblLoadInfo.Size = new System.Drawing.Size(555, 21);
            this.lblLoadInfo.TabIndex = 0;
            this.lblLoadInfo.Text = "Load# 125412589658742";
            this.lblLoadInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Lumper Amount";
            // 
            // txtLumperAmount
            // 
            this.txtLumperAmount.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.txtLumperAmount.Location = new System.Drawing.Point(125, 108);
            this.txtLumperAmount.Name = "txtLumperAmount";
            this.txtLumperAmount.Size = new System.Drawing.Size(92, 25);
            this.txtLumperAmount.TabIndex = 2;
            this.txtLumperAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLumperAmount.Leave += new System.EventHandler(this.txtLumperAmount_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonCarrierPaid);
            this.groupBox1.Controls.Add(this.radioButtonBrokerPaid);
            this.groupBox1.Controls.Add(this.radioButtonDriverPaid);
            this.groupBox1.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(233, 81);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 52);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Who paid the lumper amount?";
            // 
            // radioButtonCarrierPaid
            // 
            this.radioButtonCarrierPaid.AutoSize = true;
            this.radioButtonCarrierPaid.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.radioButtonCarrierPaid.Location = new System.Drawing.Point(211, 26);
            this.radioButtonCarrierPaid.Name = "radioButtonCarrierPaid";
            this.radioButtonCarrierPaid.Size = new System.Drawing.Size(98, 23);
            this.radioButtonCarrierPaid.TabIndex = 4;
            this.radioButtonCarrierPaid.TabStop = true;
            this.radioButtonCarrierPaid.Text = "Carrier Paid";
            this.radioButtonCarrierPaid.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrokerPaid
            // 
            this.radioButtonBrokerPaid.AutoSize = true;
            this.radioButtonBrokerPaid.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.radioButtonBrokerPaid.Location = new System.Drawing.Point(107, 26);
            this.radioButtonBrokerPaid.Name = "radioButtonBrokerPaid";
            this.radioButtonBrokerPaid.Size = new System.Drawing.Size(97, 23);
            this.radioButtonBrokerPaid.TabIndex = 4;
            this.radioButtonBrokerPaid.TabStop = true;
            this.radioButtonBrokerPaid.Text = "Broker Paid";
            this.radioButtonBrokerPaid.UseVisualStyleBackColor = true;
            // 
            // radioButtonDriverPaid
            // 
            this.radioButtonDriverPaid.AutoSize = true;
            this.radioButtonDriverPaid.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.radioButtonDriverPaid.Location = new System.Drawing.Point(6, 26);
            this.radioButtonDriverPaid.Name = "radioButtonDriverPaid";
            this.radioButtonDriverPaid.Size = new System.Drawing.Size(94, 23);
            this.radioButtonDriverPaid.TabIndex = 4;
            this.radioButtonDriverPaid.TabStop = true;
            this.radioButtonDriverPaid.Text = "Driver Paid";
            this.radioButtonDriverPaid.UseVisualStyleBackColor = true;
            // 
            // txtLumperRefund
            // 
            this.txtLumperRefund.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.txtLumperRefund.Location = new System.Drawing.Point(233, 182);
            this.txtLumperRefund.Name = "txtLumperRefund";
            this.txtLumperRefund.Size = new System.Drawing.Size(159, 25);
            this.txtLumperRefund.TabIndex = 4;
            this.txtLumperRefund.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLumperRefund.Leave += new System.EventHandler(this.txtLumperRefund_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(233, 157);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 19);
            this.label2.TabIndex = 4;
            this.label2.Text = "Driver Refund Amount";
            // 
            // txtLumperBrokerInAndOut
            // 
            this.txtLumperBrokerInAndOut.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.txtLumperBrokerInAndOut.Location = new System.Drawing.Point(10, 182);
            this.txtLumperBrokerInAndOut.Name = "txtLumperBrokerInAndOut";
            this.txtLumperBrokerInAndOut.Size = new System.Drawing.Size(207, 25);
            this.txtLumperBrokerInAndOut.TabIndex = 5;
            this.txtLumperBrokerInAndOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLumperBrokerInAndOut.Visible = false;
            this.txtLumperBrokerInAndOut.Leave += new System.EventHandler(this.txtLumperBrokerInAndOut_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(10, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(194, 19);
            this.label3.TabIndex = 6;
            this.label3.Text = "Invoice In And Out Amount?";
            this.label3.Visible = false;
            // 
            // btnSaveLumper
            // 
            this.btnSaveLumper.Font = new System.Drawing.Font(Helper.font_name, 11F, System.Drawing.FontStyle.Bold);
            this.btnSaveLumper.Location = new System.Drawing.Point(437, 157);
            this.btnSaveLumper.Name = "btnSaveLumper";
            this.btnSaveLumper.Size = new System.Drawing.Size(111, 53);
            this.btnSaveLumper.TabIndex = 6;
            this.btnSaveLumper.Text = "Click To Save And Close";
            this.btnSaveLumper.UseVisualStyleBackColor = true;
            this.btnSaveLumper.Click += new System.EventHandler(this.btnSaveLumper_Click);
            // 
            // dtpLumperDate
            // 
            this.dtpLumperDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpLumperDate.Location = new System.Drawing.Point(125, 81);
            this.dtpLumperDate.Name = "dtpLumperDate";
            this.dtpLumperDate.Size = new System.Drawing.Size(92, 23);
            this.dtpLumperDate.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(10, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 19);
            this.label4.TabIndex = 10;
            this.label4.Text = "Date";
            // 
            // timerLumper
            // 
            this.timerLumper.Tick += new System.EventHandler(this.timerLumper_Tick);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(5, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(555, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "Lumper Processing";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmLumper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 220);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpLumperDate);
            this.Controls.Add(this.btnSaveLumper);
            this.Controls.Add(this.txtLumperBrokerInAndOut);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLumperRefund);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtLumperAmount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLoadInfo);
            this.Font = new System.Drawing.Font(Helper.font_name, 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLumper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Lumper";
            this.Load += new System.EventHandler(this.frmLumper_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblLoadInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLumperAmount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonCarrierPaid;
        private System.Windows.Forms.RadioButton radioButtonBrokerPaid;
        private System.Windows.Forms.RadioButton radioButtonDriverPaid;
        private System.Windows.Forms.TextBox txtLumperRefund;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLumperBrokerInAndOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSaveLumper;
        private System.Windows.Forms.DateTimePicker dtpLumperDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Timer timerLumper;
        private System.Windows.Forms.Label label5;
    }
}
