namespace ELNEBEX.UI
{
    partial class frmAssignFuelCards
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssignFuelCards));
            this.groupBoxAssignCards = new System.Windows.Forms.GroupBox();
            this.groupBoxDeleteSelectedCard = new System.Windows.Forms.GroupBox();
            this.labelDeleteSelectedCardStats = new System.Windows.Forms.Label();
            this.buttonDeleteSelectedCardClose = new System.Windows.Forms.Button();
            this.buttonDeleteSelectedCard2 = new System.Windows.Forms.Button();
            this.dataGridViewDeleteSelectedCard = new System.Windows.Forms.DataGridView();
            this.comboBoxDeleteSelectedCard = new System.Windows.Forms.ComboBox();
            this.labelDeleteSelectedCard = new System.Windows.Forms.Label();
            this.dataGridViewDriverDB = new System.Windows.Forms.DataGridView();
            this.dataGridViewDriverSearch = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAssignmentUnSettled = new System.Windows.Forms.Label();
            this.lblAssignmentUnAssigned = new System.Windows.Forms.Label();
            this.lblotherCardInfo = new System.Windows.Forms.Label();
            this.dgvAssignFuelCards = new System.Windows.Forms.DataGridView();
            this.cmbMC = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lblAssignmentHeader = new System.Windows.Forms.Label();
            this.btnSaveAssignments = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCardSearch = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelCardSearch = new System.Windows.Forms.Label();
            this.textBoxDriverSearch = new System.Windows.Forms.TextBox();
            this.btnDriverSearch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonDeleteSelectedCard = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxAssignCards.SuspendLayout();
            this.groupBoxDeleteSelectedCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeleteSelectedCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDriverDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDriverSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignFuelCards)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxAssignCards
            // 
            this.groupBoxAssignCards.Controls.Add(this.groupBoxDeleteSelectedCard);
            this.groupBoxAssignCards.Controls.Add(this.dataGridViewDriverDB);
            this.groupBoxAssignCards.Controls.Add(this.dataGridViewDriverSearch);
            this.groupBoxAssignCards.Controls.Add(this.label1);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentUnSettled);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentUnAssigned);
            this.groupBoxAssignCards.Controls.Add(this.lblotherCardInfo);
            this.groupBoxAssignCards.Controls.Add(this.dgvAssignFuelCards);
            this.groupBoxAssignCards.Controls.Add(this.cmbMC);
            this.groupBoxAssignCards.Controls.Add(this.button1);
            this.groupBoxAssignCards.Controls.Add(this.lblAssignmentHeader);
            this.groupBoxAssignCards.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.groupBoxAssignCards.Location = new System.Drawing.Point(12, 12);
            this.groupBoxAssignCards.Name = "groupBoxAssignCards";
            this.groupBoxAssignCards.Size = new System.Drawing.Size(1066, 700);
            this.groupBoxAssignCards.TabIndex = 12;
            this.groupBoxAssignCards.TabStop = false;
            this.groupBoxAssignCards.Text = "Assign Fuel Card To Driver";
            // 
            // groupBoxDeleteSelectedCard
            // 
            this.groupBoxDeleteSelectedCard.Controls.Add(this.labelDeleteSelectedCardStats);
            this.groupBoxDeleteSelectedCard.Controls.Add(this.buttonDeleteSelectedCardClose);
            this.groupBoxDeleteSelectedCard.Controls.Add(this.buttonDeleteSelectedCard2);
            this.groupBoxDeleteSelectedCard.Controls.Add(this.dataGridViewDeleteSelectedCard);
            this.groupBoxDeleteSelectedCard.Controls.Add(this.comboBoxDeleteSelectedCard);
            this.groupBoxDeleteSelectedCard.Controls.Add(this.labelDeleteSelectedCard);
            this.groupBoxDeleteSelectedCard.Location = new System.Drawing.Point(422, 161);
            this.groupBoxDeleteSelectedCard.Name = "groupBoxDeleteSelectedCard";
            this.groupBoxDeleteSelectedCard.Size = new System.Drawing.Size(551, 274);
            this.groupBoxDeleteSelectedCard.TabIndex = 15;
            this.groupBoxDeleteSelectedCard.TabStop = false;
            this.groupBoxDeleteSelectedCard.Text = "Select Card To Delete";
            this.toolTip1.SetToolTip(this.groupBoxDeleteSelectedCard, "Select one card to delete\r\n\r\nOnly transactions that have not been settled, will be deleted");
            this.groupBoxDeleteSelectedCard.Visible = false;
            // 
            // labelDeleteSelectedCardStats
            // 
            this.labelDeleteSelectedCardStats.AutoSize = true;
            this.labelDeleteSelectedCardStats.Location = new System.Drawing.Point(381, 29);
            this.labelDeleteSelectedCardStats.Name = "labelDeleteSelectedCardStats";
            this.labelDeleteSelectedCardStats.Size = new System.Drawing.Size(53, 21);
            this.labelDeleteSelectedCardStats.TabIndex = 5;
            this.labelDeleteSelectedCardStats.Text = "$ 0.00";
            // 
            // buttonDeleteSelectedCardClose
            // 
            this.buttonDeleteSelectedCardClose.Location = new System.Drawing.Point(466, 239);
            this.buttonDeleteSelectedCardClose.Name = "buttonDeleteSelectedCardClose";
            this.buttonDeleteSelectedCardClose.Size = new System.Drawing.Size(75, 29);
            this.buttonDeleteSelectedCardClose.TabIndex = 4;
            this.buttonDeleteSelectedCardClose.Text = "Close";
            this.buttonDeleteSelectedCardClose.UseVisualStyleBackColor = true;
            this.buttonDeleteSelectedCardClose.Click += new System.EventHandler(this.buttonDeleteSelectedCardClose_Click);
            // 
            // buttonDeleteSelectedCard2
            // 
            this.buttonDeleteSelectedCard2.Location = new System.Drawing.Point(385, 240);
            this.buttonDeleteSelectedCard2.Name = "buttonDeleteSelectedCard2";
            this.buttonDeleteSelectedCard2.Size = new System.Drawing.Size(75, 29);
            this.buttonDeleteSelectedCard2.TabIndex = 3;
            this.buttonDeleteSelectedCard2.Text = "Delete";
            this.toolTip1.SetToolTip(this.buttonDeleteSelectedCard2, "Make sure to have selected one card only");
            this.buttonDeleteSelectedCard2.UseVisualStyleBackColor = true;
            this.buttonDeleteSelectedCard2.Click += new System.EventHandler(this.buttonDeleteSelectedCard2_Click);
            // 
            // dataGridViewDeleteSelectedCard
            // 
            this.dataGridViewDeleteSelectedCard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDeleteSelectedCard.Location = new System.Drawing.Point(10, 78);
            this.dataGridViewDeleteSelectedCard.Name = "dataGridViewDeleteSelectedCard";
            this.dataGridViewDeleteSelectedCard.Size = new System.Drawing.Size(531, 156);
            this.dataGridViewDeleteSelectedCard.TabIndex = 2;
            // 
            // comboBoxDeleteSelectedCard
            // 
            this.comboBoxDeleteSelectedCard.FormattingEnabled = true;
            this.comboBoxDeleteSelectedCard.Location = new System.Drawing.Point(55, 25);
            this.comboBoxDeleteSelectedCard.Name = "comboBoxDeleteSelectedCard";
            this.comboBoxDeleteSelectedCard.Size = new System.Drawing.Size(307, 29);
            this.comboBoxDeleteSelectedCard.TabIndex = 1;
            this.toolTip1.SetToolTip(this.comboBoxDeleteSelectedCard, "Select card to delete");
            this.comboBoxDeleteSelectedCard.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDeleteSelectedCard_SelectedIndexChanged);
            // 
            // labelDeleteSelectedCard
            // 
            this.labelDeleteSelectedCard.AutoSize = true;
            this.labelDeleteSelectedCard.Location = new System.Drawing.Point(6, 29);
            this.labelDeleteSelectedCard.Name = "labelDeleteSelectedCard";
            this.labelDeleteSelectedCard.Size = new System.Drawing.Size(46, 21);
            this.labelDeleteSelectedCard.TabIndex = 0;
            this.labelDeleteSelectedCard.Text = "Card:";
            // 
            // dataGridViewDriverDB
            // 
            this.dataGridViewDriverDB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDriverDB.Location = new System.Drawing.Point(83, 341);
            this.dataGridViewDriverDB.Name = "dataGridViewDriverDB";
            this.dataGridViewDriverDB.Size = new System.Drawing.Size(589, 150);
            this.dataGridViewDriverDB.TabIndex = 14;
            this.dataGridViewDriverDB.Visible = false;
            // 
            // dataGridViewDriverSearch
            // 
            this.dataGridViewDriverSearch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDriverSearch.Location = new System.Drawing.Point(478, 558);
            this.dataGridViewDriverSearch.Name = "dataGridViewDriverSearch";
            this.dataGridViewDriverSearch.Size = new System.Drawing.Size(307, 150);
            this.dataGridViewDriverSearch.TabIndex = 13;
            this.dataGridViewDriverSearch.Visible = false;
            this.dataGridViewDriverSearch.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDriverSearch_CellContentClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(333, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 25);
            this.label1.TabIndex = 12;
            this.label1.Text = "MC:";
            this.label1.Visible = false;
            // 
            // lblAssignmentUnSettled
            // 
            this.lblAssignmentUnSettled.AutoSize = true;
            this.lblAssignmentUnSettled.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentUnSettled.Location = new System.Drawing.Point(750, 26);
            this.lblAssignmentUnSettled.Name = "lblAssignmentUnSettled";
            this.lblAssignmentUnSettled.Size = new System.Drawing.Size(100, 25);
            this.lblAssignmentUnSettled.TabIndex = 11;
            this.lblAssignmentUnSettled.Text = "UnSettled";
            // 
            // lblAssignmentUnAssigned
            // 
            this.lblAssignmentUnAssigned.AutoSize = true;
            this.lblAssignmentUnAssigned.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentUnAssigned.Location = new System.Drawing.Point(474, 28);
            this.lblAssignmentUnAssigned.Name = "lblAssignmentUnAssigned";
            this.lblAssignmentUnAssigned.Size = new System.Drawing.Size(118, 25);
            this.lblAssignmentUnAssigned.TabIndex = 10;
            this.lblAssignmentUnAssigned.Text = "UnAssigned";
            // 
            // lblotherCardInfo
            // 
            this.lblotherCardInfo.AutoSize = true;
            this.lblotherCardInfo.Location = new System.Drawing.Point(275, 275);
            this.lblotherCardInfo.Name = "lblotherCardInfo";
            this.lblotherCardInfo.Size = new System.Drawing.Size(127, 21);
            this.lblotherCardInfo.TabIndex = 9;
            this.lblotherCardInfo.Text = "lblOtherCardInfo";
            this.lblotherCardInfo.Click += new System.EventHandler(this.lblotherCardInfo_Click);
            // 
            // dgvAssignFuelCards
            // 
            this.dgvAssignFuelCards.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssignFuelCards.Location = new System.Drawing.Point(6, 61);
            this.dgvAssignFuelCards.Name = "dgvAssignFuelCards";
            this.dgvAssignFuelCards.Size = new System.Drawing.Size(1054, 633);
            this.dgvAssignFuelCards.TabIndex = 8;
            this.dgvAssignFuelCards.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssignFuelCards_CellContentClick);
            this.dgvAssignFuelCards.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssignFuelCards_CellEndEdit);
            this.dgvAssignFuelCards.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAssignFuelCards_DataError);
            // 
            // cmbMC
            // 
            this.cmbMC.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.cmbMC.FormattingEnabled = true;
            this.cmbMC.Items.AddRange(new object[] {
            "Fuel Cards",
            "Fuel Transactions",
            "Factoring Receipts",
            "Broker Receipts"});
            this.cmbMC.Location = new System.Drawing.Point(381, 26);
            this.cmbMC.Name = "cmbMC";
            this.cmbMC.Size = new System.Drawing.Size(87, 29);
            this.cmbMC.TabIndex = 0;
            this.cmbMC.Text = "123456";
            this.cmbMC.Visible = false;
            this.cmbMC.Leave += new System.EventHandler(this.cmbMC_Leave);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(886, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(174, 29);
            this.button1.TabIndex = 3;
            this.button1.Text = "Upload Spreadsheet";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // lblAssignmentHeader
            // 
            this.lblAssignmentHeader.AutoSize = true;
            this.lblAssignmentHeader.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblAssignmentHeader.Location = new System.Drawing.Point(5, 25);
            this.lblAssignmentHeader.Name = "lblAssignmentHeader";
            this.lblAssignmentHeader.Size = new System.Drawing.Size(177, 25);
            this.lblAssignmentHeader.TabIndex = 4;
            this.lblAssignmentHeader.Text = "Select Department";
            // 
            // btnSaveAssignments
            // 
            this.btnSaveAssignments.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnSaveAssignments.Location = new System.Drawing.Point(832, 718);
            this.btnSaveAssignments.Name = "btnSaveAssignments";
            this.btnSaveAssignments.Size = new System.Drawing.Size(174, 29);
            this.btnSaveAssignments.TabIndex = 9;
            this.btnSaveAssignments.Text = "Save Assignments";
            this.btnSaveAssignments.UseVisualStyleBackColor = true;
            this.btnSaveAssignments.Click += new System.EventHandler(this.btnSaveAssignments_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(1012, 718);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 29);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCardSearch
            // 
            this.btnCardSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCardSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnCardSearch.Location = new System.Drawing.Point(250, 723);
            this.btnCardSearch.Name = "btnCardSearch";
            this.btnCardSearch.Size = new System.Drawing.Size(75, 23);
            this.btnCardSearch.TabIndex = 18;
            this.btnCardSearch.Text = "Search";
            this.btnCardSearch.UseVisualStyleBackColor = true;
            this.btnCardSearch.Click += new System.EventHandler(this.btnCardSearch_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.textBox1.Location = new System.Drawing.Point(161, 723);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(85, 23);
            this.textBox1.TabIndex = 17;
            // 
            // labelCardSearch
            // 
            this.labelCardSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCardSearch.AutoSize = true;
            this.labelCardSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelCardSearch.Location = new System.Drawing.Point(15, 727);
            this.labelCardSearch.Name = "labelCardSearch";
            this.labelCardSearch.Size = new System.Drawing.Size(140, 15);
            this.labelCardSearch.TabIndex = 16;
            this.labelCardSearch.Text = "Search For Card Number:";
            // 
            // textBoxDriverSearch
            // 
            this.textBoxDriverSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxDriverSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.textBoxDriverSearch.Location = new System.Drawing.Point(490, 723);
            this.textBoxDriverSearch.Name = "textBoxDriverSearch";
            this.textBoxDriverSearch.Size = new System.Drawing.Size(151, 23);
            this.textBoxDriverSearch.TabIndex = 19;
            this.textBoxDriverSearch.TextChanged += new System.EventHandler(this.textBoxDriverSearch_TextChanged);
            // 
            // btnDriverSearch
            // 
            this.btnDriverSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDriverSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnDriverSearch.Location = new System.Drawing.Point(647, 723);
            this.btnDriverSearch.Name = "btnDriverSearch";
            this.btnDriverSearch.Size = new System.Drawing.Size(150, 23);
            this.btnDriverSearch.TabIndex = 20;
            this.btnDriverSearch.Text = "Search Driver To Assign";
            this.btnDriverSearch.UseVisualStyleBackColor = true;
            this.btnDriverSearch.Visible = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label2.Location = new System.Drawing.Point(384, 727);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 15);
            this.label2.TabIndex = 21;
            this.label2.Text = "Search For Driver";
            // 
            // buttonDeleteSelectedCard
            // 
            this.buttonDeleteSelectedCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteSelectedCard.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.buttonDeleteSelectedCard.Location = new System.Drawing.Point(251, 663);
            this.buttonDeleteSelectedCard.Name = "buttonDeleteSelectedCard";
            this.buttonDeleteSelectedCard.Size = new System.Drawing.Size(75, 56);
            this.buttonDeleteSelectedCard.TabIndex = 22;
            this.buttonDeleteSelectedCard.Text = "Delete Selected Card";
            this.toolTip1.SetToolTip(this.buttonDeleteSelectedCard, "Click to open the delete screen");
            this.buttonDeleteSelectedCard.UseVisualStyleBackColor = true;
            this.buttonDeleteSelectedCard.Click += new System.EventHandler(this.buttonDeleteSelectedCard_Click);
            // 
            // frmAssignFuelCards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1090, 756);
            this.Controls.Add(this.buttonDeleteSelectedCard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDriverSearch);
            this.Controls.Add(this.textBoxDriverSearch);
            this.Controls.Add(this.btnCardSearch);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelCardSearch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveAssignments);
            this.Controls.Add(this.groupBoxAssignCards);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAssignFuelCards";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assign Fuel Cards";
            this.Load += new System.EventHandler(this.frmAssignFuelCards_Load);
            this.groupBoxAssignCards.ResumeLayout(false);
            this.groupBoxAssignCards.PerformLayout();
            this.groupBoxDeleteSelectedCard.ResumeLayout(false);
            this.groupBoxDeleteSelectedCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeleteSelectedCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDriverDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDriverSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssignFuelCards)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxAssignCards;
        private System.Windows.Forms.DataGridView dgvAssignFuelCards;
        private System.Windows.Forms.ComboBox cmbMC;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblAssignmentHeader;
        private System.Windows.Forms.Button btnSaveAssignments;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblotherCardInfo;
        private System.Windows.Forms.Label lblAssignmentUnSettled;
        private System.Windows.Forms.Label lblAssignmentUnAssigned;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCardSearch;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label labelCardSearch;
        private System.Windows.Forms.TextBox textBoxDriverSearch;
        private System.Windows.Forms.Button btnDriverSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridViewDriverSearch;
        private System.Windows.Forms.DataGridView dataGridViewDriverDB;
        private System.Windows.Forms.Button buttonDeleteSelectedCard;
        private System.Windows.Forms.GroupBox groupBoxDeleteSelectedCard;
        private System.Windows.Forms.Button buttonDeleteSelectedCard2;
        private System.Windows.Forms.DataGridView dataGridViewDeleteSelectedCard;
        private System.Windows.Forms.ComboBox comboBoxDeleteSelectedCard;
        private System.Windows.Forms.Label labelDeleteSelectedCard;
        private System.Windows.Forms.Button buttonDeleteSelectedCardClose;
        private System.Windows.Forms.Label labelDeleteSelectedCardStats;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
