namespace ELNEBEX.UI
{
    partial class frmAmazonCodes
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAmazonCodes));
            this.groupBoxUpdateAmazonCodes = new System.Windows.Forms.GroupBox();
            this.label557 = new System.Windows.Forms.Label();
            this.label556 = new System.Windows.Forms.Label();
            this.dataGridView14 = new System.Windows.Forms.DataGridView();
            this.btnUpdateAmazonCodesNow = new System.Windows.Forms.Button();
            this.label555 = new System.Windows.Forms.Label();
            this.btnUpdateAmazonCodesClose = new System.Windows.Forms.Button();
            this.buttonViewPreviousUploads = new System.Windows.Forms.Button();
            this.dataGridViewViewPreviousUploads = new System.Windows.Forms.DataGridView();
            this.dateTimePickerCodesSince = new System.Windows.Forms.DateTimePicker();
            this.labelEvaluateCodesSince = new System.Windows.Forms.Label();
            this.groupBoxUpdateAmazonCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewViewPreviousUploads)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxUpdateAmazonCodes
            // 
            this.groupBoxUpdateAmazonCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBoxUpdateAmazonCodes.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBoxUpdateAmazonCodes.Controls.Add(this.label557);
            this.groupBoxUpdateAmazonCodes.Controls.Add(this.label556);
            this.groupBoxUpdateAmazonCodes.Controls.Add(this.dataGridView14);
            this.groupBoxUpdateAmazonCodes.Controls.Add(this.btnUpdateAmazonCodesNow);
            this.groupBoxUpdateAmazonCodes.Controls.Add(this.label555);
            this.groupBoxUpdateAmazonCodes.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.groupBoxUpdateAmazonCodes.Location = new System.Drawing.Point(24, 50);
            this.groupBoxUpdateAmazonCodes.Name = "groupBoxUpdateAmazonCodes";
            this.groupBoxUpdateAmazonCodes.Size = new System.Drawing.Size(701, 257);
            this.groupBoxUpdateAmazonCodes.TabIndex = 412;
            this.groupBoxUpdateAmazonCodes.TabStop = false;
            this.groupBoxUpdateAmazonCodes.Text = "Amazon Address Codes";
            // 
            // label557
            // 
            this.label557.AutoSize = true;
            this.label557.BackColor = System.Drawing.Color.Yellow;
            this.label557.Location = new System.Drawing.Point(6, 40);
            this.label557.Name = "label557";
            this.label557.Size = new System.Drawing.Size(559, 21);
            this.label557.TabIndex = 24;
            this.label557.Text = "Please update the Address or Zip Code for the Address Codes listed below;";
            // 
            // label556
            // 
            this.label556.AutoSize = true;
            this.label556.Location = new System.Drawing.Point(1361, 581);
            this.label556.Name = "label556";
            this.label556.Size = new System.Drawing.Size(432, 21);
            this.label556.TabIndex = 23;
            this.label556.Text = "Please enter the Address or Zip code for the Codes below";
            // 
            // dataGridView14
            // 
            this.dataGridView14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView14.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView14.Location = new System.Drawing.Point(7, 64);
            this.dataGridView14.Name = "dataGridView14";
            this.dataGridView14.RowHeadersVisible = false;
            this.dataGridView14.Size = new System.Drawing.Size(687, 154);
            this.dataGridView14.TabIndex = 22;
            // 
            // btnUpdateAmazonCodesNow
            // 
            this.btnUpdateAmazonCodesNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateAmazonCodesNow.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUpdateAmazonCodesNow.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnUpdateAmazonCodesNow.ForeColor = System.Drawing.Color.White;
            this.btnUpdateAmazonCodesNow.Location = new System.Drawing.Point(379, 221);
            this.btnUpdateAmazonCodesNow.Name = "btnUpdateAmazonCodesNow";
            this.btnUpdateAmazonCodesNow.Size = new System.Drawing.Size(232, 30);
            this.btnUpdateAmazonCodesNow.TabIndex = 1;
            this.btnUpdateAmazonCodesNow.Text = "Save New Amazon Codes";
            this.btnUpdateAmazonCodesNow.UseVisualStyleBackColor = false;
            this.btnUpdateAmazonCodesNow.Click += new System.EventHandler(this.btnUpdateAmazonCodesNow_Click);
            // 
            // label555
            // 
            this.label555.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label555.AutoSize = true;
            this.label555.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.label555.Location = new System.Drawing.Point(234, 275);
            this.label555.Name = "label555";
            this.label555.Size = new System.Drawing.Size(164, 48);
            this.label555.TabIndex = 21;
            this.label555.Text = "Destination \r\nCodes For Update";
            // 
            // btnUpdateAmazonCodesClose
            // 
            this.btnUpdateAmazonCodesClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateAmazonCodesClose.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnUpdateAmazonCodesClose.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnUpdateAmazonCodesClose.ForeColor = System.Drawing.Color.White;
            this.btnUpdateAmazonCodesClose.Location = new System.Drawing.Point(641, 314);
            this.btnUpdateAmazonCodesClose.Name = "btnUpdateAmazonCodesClose";
            this.btnUpdateAmazonCodesClose.Size = new System.Drawing.Size(79, 30);
            this.btnUpdateAmazonCodesClose.TabIndex = 25;
            this.btnUpdateAmazonCodesClose.Text = "Close";
            this.btnUpdateAmazonCodesClose.UseVisualStyleBackColor = false;
            this.btnUpdateAmazonCodesClose.Click += new System.EventHandler(this.btnUpdateAmazonCodesClose_Click);
            // 
            // buttonViewPreviousUploads
            // 
            this.buttonViewPreviousUploads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonViewPreviousUploads.BackColor = System.Drawing.Color.DodgerBlue;
            this.buttonViewPreviousUploads.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.buttonViewPreviousUploads.ForeColor = System.Drawing.Color.White;
            this.buttonViewPreviousUploads.Location = new System.Drawing.Point(403, 314);
            this.buttonViewPreviousUploads.Name = "buttonViewPreviousUploads";
            this.buttonViewPreviousUploads.Size = new System.Drawing.Size(232, 30);
            this.buttonViewPreviousUploads.TabIndex = 26;
            this.buttonViewPreviousUploads.Text = "View Previous Uploads";
            this.buttonViewPreviousUploads.UseVisualStyleBackColor = false;
            this.buttonViewPreviousUploads.Click += new System.EventHandler(this.buttonViewPreviousUploads_Click);
            // 
            // dataGridViewViewPreviousUploads
            // 
            this.dataGridViewViewPreviousUploads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewViewPreviousUploads.Location = new System.Drawing.Point(262, 12);
            this.dataGridViewViewPreviousUploads.Name = "dataGridViewViewPreviousUploads";
            this.dataGridViewViewPreviousUploads.Size = new System.Drawing.Size(363, 32);
            this.dataGridViewViewPreviousUploads.TabIndex = 413;
            this.dataGridViewViewPreviousUploads.Visible = false;
            // 
            // dateTimePickerCodesSince
            // 
            this.dateTimePickerCodesSince.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.dateTimePickerCodesSince.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerCodesSince.Location = new System.Drawing.Point(164, 317);
            this.dateTimePickerCodesSince.Name = "dateTimePickerCodesSince";
            this.dateTimePickerCodesSince.Size = new System.Drawing.Size(111, 29);
            this.dateTimePickerCodesSince.TabIndex = 414;
            this.dateTimePickerCodesSince.ValueChanged += new System.EventHandler(this.dateTimePickerCodesSince_ValueChanged);
            // 
            // labelEvaluateCodesSince
            // 
            this.labelEvaluateCodesSince.AutoSize = true;
            this.labelEvaluateCodesSince.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.labelEvaluateCodesSince.Location = new System.Drawing.Point(33, 308);
            this.labelEvaluateCodesSince.Name = "labelEvaluateCodesSince";
            this.labelEvaluateCodesSince.Size = new System.Drawing.Size(124, 38);
            this.labelEvaluateCodesSince.TabIndex = 415;
            this.labelEvaluateCodesSince.Text = "Evaluate Amazon\r\nCodes Since:";
            // 
            // frmAmazonCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 356);
            this.Controls.Add(this.labelEvaluateCodesSince);
            this.Controls.Add(this.dateTimePickerCodesSince);
            this.Controls.Add(this.btnUpdateAmazonCodesClose);
            this.Controls.Add(this.dataGridViewViewPreviousUploads);
            this.Controls.Add(this.buttonViewPreviousUploads);
            this.Controls.Add(this.groupBoxUpdateAmazonCodes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(772, 395);
            this.MinimumSize = new System.Drawing.Size(772, 395);
            this.Name = "frmAmazonCodes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Amazon Codes";
            this.Load += new System.EventHandler(this.frmAmazonCodes_Load);
            this.groupBoxUpdateAmazonCodes.ResumeLayout(false);
            this.groupBoxUpdateAmazonCodes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewViewPreviousUploads)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBoxUpdateAmazonCodes;
        private System.Windows.Forms.Label label557;
        private System.Windows.Forms.Label label556;
        private System.Windows.Forms.DataGridView dataGridView14;
        private System.Windows.Forms.Button btnUpdateAmazonCodesNow;
        private System.Windows.Forms.Label label555;
        private System.Windows.Forms.Button btnUpdateAmazonCodesClose;
        private System.Windows.Forms.Button buttonViewPreviousUploads;
        private System.Windows.Forms.DataGridView dataGridViewViewPreviousUploads;
        private System.Windows.Forms.DateTimePicker dateTimePickerCodesSince;
        private System.Windows.Forms.Label labelEvaluateCodesSince;
    }
}
