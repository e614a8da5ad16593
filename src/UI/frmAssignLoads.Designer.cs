namespace ELNEBEX.UI
{
    partial class frmAssignLoads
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssignLoads));
            this.dgvAssignLoads = new System.Windows.Forms.DataGridView();
            this.cmbAssignDriver = new System.Windows.Forms.ComboBox();
            this.cmbAssignTruck = new System.Windows.Forms.ComboBox();
            this.cmbAssignTrailer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSelectedLoadNumber = new System.Windows.Forms.Label();
            this.btnAssignSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvAssinLoadsAllHolder = new System.Windows.Forms.DataGridView();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.lblDriverInfoFromLog = new System.Windows.Forms.Label();
            this.btnUnSettledLoads = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignLoads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssinLoadsAllHolder)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAssignLoads
            // 
            this.dgvAssignLoads.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAssignLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssignLoads.Location = new System.Drawing.Point(22, 67);
            this.dgvAssignLoads.Name = "dgvAssignLoads";
            this.dgvAssignLoads.Size = new System.Drawing.Size(1527, 563);
            this.dgvAssignLoads.TabIndex = 0;
            this.dgvAssignLoads.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssignLoads_CellContentClick);
            // 
            // cmbAssignDriver
            // 
            this.cmbAssignDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAssignDriver.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAssignDriver.FormattingEnabled = true;
            this.cmbAssignDriver.Location = new System.Drawing.Point(1009, 676);
            this.cmbAssignDriver.Name = "cmbAssignDriver";
            this.cmbAssignDriver.Size = new System.Drawing.Size(350, 25);
            this.cmbAssignDriver.TabIndex = 1;
            this.cmbAssignDriver.SelectedIndexChanged += new System.EventHandler(this.cmbAssignDriver_SelectedIndexChanged);
            // 
            // cmbAssignTruck
            // 
            this.cmbAssignTruck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAssignTruck.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAssignTruck.FormattingEnabled = true;
            this.cmbAssignTruck.Location = new System.Drawing.Point(1009, 707);
            this.cmbAssignTruck.Name = "cmbAssignTruck";
            this.cmbAssignTruck.Size = new System.Drawing.Size(184, 25);
            this.cmbAssignTruck.TabIndex = 1;
            this.cmbAssignTruck.SelectedIndexChanged += new System.EventHandler(this.cmbAssignTruck_SelectedIndexChanged);
            // 
            // cmbAssignTrailer
            // 
            this.cmbAssignTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAssignTrailer.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAssignTrailer.FormattingEnabled = true;
            this.cmbAssignTrailer.Location = new System.Drawing.Point(1009, 738);
            this.cmbAssignTrailer.Name = "cmbAssignTrailer";
            this.cmbAssignTrailer.Size = new System.Drawing.Size(184, 25);
            this.cmbAssignTrailer.TabIndex = 1;
            this.cmbAssignTrailer.SelectedIndexChanged += new System.EventHandler(this.cmbAssignTrailer_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1385, 644);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Selected Load Number";
            // 
            // lblSelectedLoadNumber
            // 
            this.lblSelectedLoadNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedLoadNumber.AutoSize = true;
            this.lblSelectedLoadNumber.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedLoadNumber.Location = new System.Drawing.Point(1385, 713);
            this.lblSelectedLoadNumber.Name = "lblSelectedLoadNumber";
            this.lblSelectedLoadNumber.Size = new System.Drawing.Size(151, 19);
            this.lblSelectedLoadNumber.TabIndex = 2;
            this.lblSelectedLoadNumber.Text = "Selected Load Number";
            // 
            // btnAssignSave
            // 
            this.btnAssignSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAssignSave.Font = new System.Drawing.Font(Helper.font_name_semibold, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignSave.Location = new System.Drawing.Point(1363, 738);
            this.btnAssignSave.Name = "btnAssignSave";
            this.btnAssignSave.Size = new System.Drawing.Size(186, 30);
            this.btnAssignSave.TabIndex = 3;
            this.btnAssignSave.Text = "Save Assignments";
            this.btnAssignSave.UseVisualStyleBackColor = true;
            this.btnAssignSave.Click += new System.EventHandler(this.btnAssignSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(Helper.font_name_black, 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(446, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(253, 28);
            this.label2.TabIndex = 4;
            this.label2.Text = "Assign Loads To Drivers";
            // 
            // dgvAssinLoadsAllHolder
            // 
            this.dgvAssinLoadsAllHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAssinLoadsAllHolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssinLoadsAllHolder.Location = new System.Drawing.Point(22, 614);
            this.dgvAssinLoadsAllHolder.Name = "dgvAssinLoadsAllHolder";
            this.dgvAssinLoadsAllHolder.Size = new System.Drawing.Size(146, 130);
            this.dgvAssinLoadsAllHolder.TabIndex = 5;
            this.dgvAssinLoadsAllHolder.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(1199, 707);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 25);
            this.comboBox1.TabIndex = 6;
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(1366, 666);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(184, 25);
            this.comboBox2.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(899, 682);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 19);
            this.label3.TabIndex = 8;
            this.label3.Text = "Driver Name:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(899, 713);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 19);
            this.label4.TabIndex = 9;
            this.label4.Text = "Truck Number:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(899, 741);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 19);
            this.label5.TabIndex = 10;
            this.label5.Text = "Trailer Number:";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(172, 635);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 19);
            this.label6.TabIndex = 12;
            this.label6.Text = "Current Location:";
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox3.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(295, 635);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(350, 25);
            this.comboBox3.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(174, 666);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 19);
            this.label7.TabIndex = 14;
            this.label7.Text = "Driving Hours:";
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox4.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(295, 663);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(113, 25);
            this.comboBox4.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(441, 666);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 19);
            this.label8.TabIndex = 16;
            this.label8.Text = "Shift Hours:";
            // 
            // comboBox5
            // 
            this.comboBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox5.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(532, 663);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(113, 25);
            this.comboBox5.TabIndex = 15;
            // 
            // lblDriverInfoFromLog
            // 
            this.lblDriverInfoFromLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDriverInfoFromLog.AutoSize = true;
            this.lblDriverInfoFromLog.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriverInfoFromLog.Location = new System.Drawing.Point(216, 697);
            this.lblDriverInfoFromLog.Name = "lblDriverInfoFromLog";
            this.lblDriverInfoFromLog.Size = new System.Drawing.Size(117, 19);
            this.lblDriverInfoFromLog.TabIndex = 17;
            this.lblDriverInfoFromLog.Text = "Current Location:";
            // 
            // btnUnSettledLoads
            // 
            this.btnUnSettledLoads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnSettledLoads.Font = new System.Drawing.Font(Helper.font_name_semibold, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnSettledLoads.Location = new System.Drawing.Point(1199, 738);
            this.btnUnSettledLoads.Name = "btnUnSettledLoads";
            this.btnUnSettledLoads.Size = new System.Drawing.Size(160, 30);
            this.btnUnSettledLoads.TabIndex = 18;
            this.btnUnSettledLoads.Text = "Get Unsettled Loads";
            this.btnUnSettledLoads.UseVisualStyleBackColor = true;
            this.btnUnSettledLoads.Click += new System.EventHandler(this.btnUnSettledLoads_Click);
            // 
            // frmAssignLoads
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1570, 776);
            this.Controls.Add(this.btnUnSettledLoads);
            this.Controls.Add(this.lblDriverInfoFromLog);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.dgvAssinLoadsAllHolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAssignSave);
            this.Controls.Add(this.lblSelectedLoadNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAssignTrailer);
            this.Controls.Add(this.cmbAssignTruck);
            this.Controls.Add(this.cmbAssignDriver);
            this.Controls.Add(this.dgvAssignLoads);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAssignLoads";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAssignLoads";
            this.Load += new System.EventHandler(this.frmAssignLoads_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignLoads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssinLoadsAllHolder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvAssignLoads;
        private System.Windows.Forms.ComboBox cmbAssignDriver;
        private System.Windows.Forms.ComboBox cmbAssignTruck;
        private System.Windows.Forms.ComboBox cmbAssignTrailer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSelectedLoadNumber;
        private System.Windows.Forms.Button btnAssignSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgvAssinLoadsAllHolder;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Label lblDriverInfoFromLog;
        private System.Windows.Forms.Button btnUnSettledLoads;
    }
}
