using ELNEBEX.BusinessLogic;

namespace ELNEBEX.UI
{
    partial class frmAddMultipleDocuments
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddMultipleDocuments));
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBoxDocumentNames = new System.Windows.Forms.ComboBox();
            this.dgvLoadsFound = new System.Windows.Forms.DataGridView();
            this.lblDocumentList = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxViewSideBySide = new System.Windows.Forms.CheckBox();
            this.dgvLoadNumberFinder = new System.Windows.Forms.DataGridView();
            this.timerMultipleDocuments = new System.Windows.Forms.Timer(this.components);
            this.btnSendMessage = new System.Windows.Forms.Button();
            this.labelSelectedDriverName = new System.Windows.Forms.Label();
            this.labelFormInstructions = new System.Windows.Forms.Label();
            this.buttonViewExistingFiles = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadsFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadNumberFinder)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Location = new System.Drawing.Point(12, 51);
            this.dgvDocuments.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.Size = new System.Drawing.Size(705, 265);
            this.dgvDocuments.TabIndex = 0;
            this.dgvDocuments.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellContentClick);
            this.dgvDocuments.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellEndEdit);
            this.dgvDocuments.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDocuments_DataError);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(15, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Selected Document List";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(589, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "Load Number";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(763, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 19);
            this.label3.TabIndex = 1;
            this.label3.Text = "Document Title";
            this.label3.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(582, 38);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(179, 25);
            this.textBox1.TabIndex = 2;
            this.textBox1.Visible = false;
            // 
            // comboBoxDocumentNames
            // 
            this.comboBoxDocumentNames.FormattingEnabled = true;
            this.comboBoxDocumentNames.Location = new System.Drawing.Point(767, 38);
            this.comboBoxDocumentNames.Name = "comboBoxDocumentNames";
            this.comboBoxDocumentNames.Size = new System.Drawing.Size(168, 25);
            this.comboBoxDocumentNames.TabIndex = 3;
            this.comboBoxDocumentNames.Visible = false;
            // 
            // dgvLoadsFound
            // 
            this.dgvLoadsFound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadsFound.Location = new System.Drawing.Point(12, 392);
            this.dgvLoadsFound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvLoadsFound.Name = "dgvLoadsFound";
            this.dgvLoadsFound.Size = new System.Drawing.Size(1024, 75);
            this.dgvLoadsFound.TabIndex = 0;
            this.dgvLoadsFound.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadsFound_CellContentClick);
            // 
            // lblDocumentList
            // 
            this.lblDocumentList.AutoSize = true;
            this.lblDocumentList.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.lblDocumentList.Location = new System.Drawing.Point(742, 208);
            this.lblDocumentList.Name = "lblDocumentList";
            this.lblDocumentList.Size = new System.Drawing.Size(140, 19);
            this.lblDocumentList.TabIndex = 4;
            this.lblDocumentList.Text = "Load Document List";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(856, 476);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(961, 476);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 27);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 365);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 19);
            this.label4.TabIndex = 7;
            this.label4.Text = "Matching Load";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(535, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 19);
            this.label5.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(597, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 19);
            this.label6.TabIndex = 8;
            // 
            // checkBoxViewSideBySide
            // 
            this.checkBoxViewSideBySide.AutoSize = true;
            this.checkBoxViewSideBySide.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxViewSideBySide.Location = new System.Drawing.Point(727, 182);
            this.checkBoxViewSideBySide.Name = "checkBoxViewSideBySide";
            this.checkBoxViewSideBySide.Size = new System.Drawing.Size(262, 23);
            this.checkBoxViewSideBySide.TabIndex = 9;
            this.checkBoxViewSideBySide.Text = "View Load Documents Side By Side";
            this.checkBoxViewSideBySide.UseVisualStyleBackColor = true;
            // 
            // dgvLoadNumberFinder
            // 
            this.dgvLoadNumberFinder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvLoadNumberFinder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadNumberFinder.Location = new System.Drawing.Point(119, 328);
            this.dgvLoadNumberFinder.Name = "dgvLoadNumberFinder";
            this.dgvLoadNumberFinder.Size = new System.Drawing.Size(917, 59);
            this.dgvLoadNumberFinder.TabIndex = 58;
            this.dgvLoadNumberFinder.Visible = false;
            this.dgvLoadNumberFinder.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadNumberFinder_CellContentDoubleClick);
            this.dgvLoadNumberFinder.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLoadNumberFinder_CellEndEdit);
            this.dgvLoadNumberFinder.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLoadNumberFinder_DataError);
            // 
            // timerMultipleDocuments
            // 
            this.timerMultipleDocuments.Tick += new System.EventHandler(this.timerMultipleDocuments_Tick);
            // 
            // btnSendMessage
            // 
            this.btnSendMessage.Location = new System.Drawing.Point(672, 476);
            this.btnSendMessage.Name = "btnSendMessage";
            this.btnSendMessage.Size = new System.Drawing.Size(118, 27);
            this.btnSendMessage.TabIndex = 5;
            this.btnSendMessage.Text = "Send Message";
            this.btnSendMessage.UseVisualStyleBackColor = true;
            this.btnSendMessage.Click += new System.EventHandler(this.btnSendMessage_Click);
            // 
            // labelSelectedDriverName
            // 
            this.labelSelectedDriverName.AutoSize = true;
            this.labelSelectedDriverName.Location = new System.Drawing.Point(12, 480);
            this.labelSelectedDriverName.Name = "labelSelectedDriverName";
            this.labelSelectedDriverName.Size = new System.Drawing.Size(140, 19);
            this.labelSelectedDriverName.TabIndex = 59;
            this.labelSelectedDriverName.Text = "Selected Driver Name";
            // 
            // labelFormInstructions
            // 
            this.labelFormInstructions.AutoSize = true;
            this.labelFormInstructions.Location = new System.Drawing.Point(723, 51);
            this.labelFormInstructions.Name = "labelFormInstructions";
            this.labelFormInstructions.Size = new System.Drawing.Size(313, 114);
            this.labelFormInstructions.TabIndex = 60;
            this.labelFormInstructions.Text = resources.GetString("labelFormInstructions.Text");
            // 
            // buttonViewExistingFiles
            // 
            this.buttonViewExistingFiles.Enabled = false;
            this.buttonViewExistingFiles.Location = new System.Drawing.Point(925, 261);
            this.buttonViewExistingFiles.Name = "buttonViewExistingFiles";
            this.buttonViewExistingFiles.Size = new System.Drawing.Size(111, 55);
            this.buttonViewExistingFiles.TabIndex = 5;
            this.buttonViewExistingFiles.Text = "View Existing Load Files";
            this.buttonViewExistingFiles.UseVisualStyleBackColor = true;
            this.buttonViewExistingFiles.Click += new System.EventHandler(this.buttonViewExistingFiles_Click);
            // 
            // frmAddMultipleDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1054, 521);
            this.Controls.Add(this.labelFormInstructions);
            this.Controls.Add(this.labelSelectedDriverName);
            this.Controls.Add(this.dgvLoadNumberFinder);
            this.Controls.Add(this.checkBoxViewSideBySide);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSendMessage);
            this.Controls.Add(this.buttonViewExistingFiles);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblDocumentList);
            this.Controls.Add(this.comboBoxDocumentNames);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvLoadsFound);
            this.Controls.Add(this.dgvDocuments);
            this.Font = new System.Drawing.Font(Helper.font_name, 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmAddMultipleDocuments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Multiple Documents";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddMultipleDocuments_FormClosing);
            this.Load += new System.EventHandler(this.frmAddMultipleDocuments_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadsFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadNumberFinder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvDocuments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBoxDocumentNames;
        private System.Windows.Forms.DataGridView dgvLoadsFound;
        private System.Windows.Forms.Label lblDocumentList;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxViewSideBySide;
        private System.Windows.Forms.DataGridView dgvLoadNumberFinder;
        private System.Windows.Forms.Timer timerMultipleDocuments;
        private System.Windows.Forms.Button btnSendMessage;
        private System.Windows.Forms.Label labelSelectedDriverName;
        private System.Windows.Forms.Label labelFormInstructions;
        private System.Windows.Forms.Button buttonViewExistingFiles;
    }
}
