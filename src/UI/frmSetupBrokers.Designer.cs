namespace ELNEBEX.UI
{
	partial class frmSetupBrokers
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.panelBrokerSearchAndSetup = new System.Windows.Forms.Panel();
			this.checkBoxDoNotFactor = new System.Windows.Forms.CheckBox();
			this.labelBrokerSearchHeader = new System.Windows.Forms.Label();
			this.dataGridViewSearchDrillDown = new System.Windows.Forms.DataGridView();
			this.dataGridViewSearchResults = new System.Windows.Forms.DataGridView();
			this.buttonBrokerSearchedSave = new System.Windows.Forms.Button();
			this.buttonSearchGet = new System.Windows.Forms.Button();
			this.textBoxNewEmailAddress = new System.Windows.Forms.TextBox();
			this.textBoxAgilitySearchName = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelSearchResultCount = new System.Windows.Forms.Label();
			this.textBoxNewAddress = new System.Windows.Forms.TextBox();
			this.labelCarrierInfo = new System.Windows.Forms.Label();
			this.labelCarrierInfo2 = new System.Windows.Forms.Label();
			this.textBoxCity = new System.Windows.Forms.TextBox();
			this.textBoxState = new System.Windows.Forms.TextBox();
			this.textBoxZip = new System.Windows.Forms.TextBox();
			this.textBoxSuite = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelAddressSingleLine = new System.Windows.Forms.Label();
			this.panelBrokerSearchAndSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSearchDrillDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSearchResults)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBrokerSearchAndSetup
			// 
			this.panelBrokerSearchAndSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelBrokerSearchAndSetup.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelBrokerSearchAndSetup.Controls.Add(this.labelAddressSingleLine);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label4);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label3);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label2);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label1);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxSuite);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxZip);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxState);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxCity);
			this.panelBrokerSearchAndSetup.Controls.Add(this.checkBoxDoNotFactor);
			this.panelBrokerSearchAndSetup.Controls.Add(this.labelBrokerSearchHeader);
			this.panelBrokerSearchAndSetup.Controls.Add(this.dataGridViewSearchDrillDown);
			this.panelBrokerSearchAndSetup.Controls.Add(this.dataGridViewSearchResults);
			this.panelBrokerSearchAndSetup.Controls.Add(this.buttonBrokerSearchedSave);
			this.panelBrokerSearchAndSetup.Controls.Add(this.buttonSearchGet);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxNewEmailAddress);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxAgilitySearchName);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label9);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label6);
			this.panelBrokerSearchAndSetup.Controls.Add(this.label8);
			this.panelBrokerSearchAndSetup.Controls.Add(this.labelSearchResultCount);
			this.panelBrokerSearchAndSetup.Controls.Add(this.textBoxNewAddress);
			this.panelBrokerSearchAndSetup.Controls.Add(this.labelCarrierInfo);
			this.panelBrokerSearchAndSetup.Controls.Add(this.labelCarrierInfo2);
			this.panelBrokerSearchAndSetup.Location = new System.Drawing.Point(12, 12);
			this.panelBrokerSearchAndSetup.Name = "panelBrokerSearchAndSetup";
			this.panelBrokerSearchAndSetup.Size = new System.Drawing.Size(531, 435);
			this.panelBrokerSearchAndSetup.TabIndex = 12;
			// 
			// checkBoxDoNotFactor
			// 
			this.checkBoxDoNotFactor.AutoSize = true;
			this.checkBoxDoNotFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxDoNotFactor.Location = new System.Drawing.Point(136, 398);
			this.checkBoxDoNotFactor.Name = "checkBoxDoNotFactor";
			this.checkBoxDoNotFactor.Size = new System.Drawing.Size(280, 20);
			this.checkBoxDoNotFactor.TabIndex = 12;
			this.checkBoxDoNotFactor.Text = "Do Not Factor This Broker's Invoices";
			this.checkBoxDoNotFactor.UseVisualStyleBackColor = true;
			// 
			// labelBrokerSearchHeader
			// 
			this.labelBrokerSearchHeader.AutoSize = true;
			this.labelBrokerSearchHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBrokerSearchHeader.Location = new System.Drawing.Point(3, 5);
			this.labelBrokerSearchHeader.Name = "labelBrokerSearchHeader";
			this.labelBrokerSearchHeader.Size = new System.Drawing.Size(131, 24);
			this.labelBrokerSearchHeader.TabIndex = 11;
			this.labelBrokerSearchHeader.Text = "Broker Setup";
			// 
			// dataGridViewSearchDrillDown
			// 
			this.dataGridViewSearchDrillDown.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSearchDrillDown.Location = new System.Drawing.Point(7, 518);
			this.dataGridViewSearchDrillDown.Name = "dataGridViewSearchDrillDown";
			this.dataGridViewSearchDrillDown.Size = new System.Drawing.Size(232, 21);
			this.dataGridViewSearchDrillDown.TabIndex = 5;
			// 
			// dataGridViewSearchResults
			// 
			this.dataGridViewSearchResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSearchResults.Location = new System.Drawing.Point(18, 61);
			this.dataGridViewSearchResults.Name = "dataGridViewSearchResults";
			this.dataGridViewSearchResults.Size = new System.Drawing.Size(496, 150);
			this.dataGridViewSearchResults.TabIndex = 2;
			this.dataGridViewSearchResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSearchResults_CellContentClick);
			// 
			// buttonBrokerSearchedSave
			// 
			this.buttonBrokerSearchedSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBrokerSearchedSave.Location = new System.Drawing.Point(414, 394);
			this.buttonBrokerSearchedSave.Name = "buttonBrokerSearchedSave";
			this.buttonBrokerSearchedSave.Size = new System.Drawing.Size(100, 23);
			this.buttonBrokerSearchedSave.TabIndex = 9;
			this.buttonBrokerSearchedSave.Text = "Save Broker";
			this.buttonBrokerSearchedSave.UseVisualStyleBackColor = true;
			this.buttonBrokerSearchedSave.Click += new System.EventHandler(this.buttonBrokerSearchedSave_Click);
			// 
			// buttonSearchGet
			// 
			this.buttonSearchGet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSearchGet.Location = new System.Drawing.Point(349, 37);
			this.buttonSearchGet.Name = "buttonSearchGet";
			this.buttonSearchGet.Size = new System.Drawing.Size(118, 23);
			this.buttonSearchGet.TabIndex = 1;
			this.buttonSearchGet.Text = "Search FMCSA";
			this.buttonSearchGet.UseVisualStyleBackColor = true;
			this.buttonSearchGet.Click += new System.EventHandler(this.buttonSearchGet_Click);
			// 
			// textBoxNewEmailAddress
			// 
			this.textBoxNewEmailAddress.Location = new System.Drawing.Point(136, 368);
			this.textBoxNewEmailAddress.Name = "textBoxNewEmailAddress";
			this.textBoxNewEmailAddress.Size = new System.Drawing.Size(378, 20);
			this.textBoxNewEmailAddress.TabIndex = 8;
			// 
			// textBoxAgilitySearchName
			// 
			this.textBoxAgilitySearchName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxAgilitySearchName.Location = new System.Drawing.Point(60, 38);
			this.textBoxAgilitySearchName.Name = "textBoxAgilitySearchName";
			this.textBoxAgilitySearchName.Size = new System.Drawing.Size(283, 22);
			this.textBoxAgilitySearchName.TabIndex = 0;
			this.textBoxAgilitySearchName.Leave += new System.EventHandler(this.textBoxAgilitySearchName_Leave);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(16, 371);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(115, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "New Email Address";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(16, 42);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Name:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(16, 304);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 13);
			this.label8.TabIndex = 9;
			this.label8.Text = "Additional Address";
			// 
			// labelSearchResultCount
			// 
			this.labelSearchResultCount.AutoSize = true;
			this.labelSearchResultCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelSearchResultCount.Location = new System.Drawing.Point(490, 42);
			this.labelSearchResultCount.Name = "labelSearchResultCount";
			this.labelSearchResultCount.Size = new System.Drawing.Size(14, 13);
			this.labelSearchResultCount.TabIndex = 4;
			this.labelSearchResultCount.Text = "0";
			// 
			// textBoxNewAddress
			// 
			this.textBoxNewAddress.Location = new System.Drawing.Point(136, 300);
			this.textBoxNewAddress.Name = "textBoxNewAddress";
			this.textBoxNewAddress.Size = new System.Drawing.Size(277, 20);
			this.textBoxNewAddress.TabIndex = 3;
			this.textBoxNewAddress.Leave += new System.EventHandler(this.textBoxNewAddress_Leave);
			// 
			// labelCarrierInfo
			// 
			this.labelCarrierInfo.AutoSize = true;
			this.labelCarrierInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelCarrierInfo.Location = new System.Drawing.Point(16, 217);
			this.labelCarrierInfo.Name = "labelCarrierInfo";
			this.labelCarrierInfo.Size = new System.Drawing.Size(70, 13);
			this.labelCarrierInfo.TabIndex = 6;
			this.labelCarrierInfo.Text = "Carrier Info";
			// 
			// labelCarrierInfo2
			// 
			this.labelCarrierInfo2.AutoSize = true;
			this.labelCarrierInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelCarrierInfo2.Location = new System.Drawing.Point(101, 217);
			this.labelCarrierInfo2.Name = "labelCarrierInfo2";
			this.labelCarrierInfo2.Size = new System.Drawing.Size(70, 13);
			this.labelCarrierInfo2.TabIndex = 7;
			this.labelCarrierInfo2.Text = "Carrier Info";
			// 
			// textBoxCity
			// 
			this.textBoxCity.Location = new System.Drawing.Point(236, 324);
			this.textBoxCity.Name = "textBoxCity";
			this.textBoxCity.Size = new System.Drawing.Size(177, 20);
			this.textBoxCity.TabIndex = 6;
			this.textBoxCity.Leave += new System.EventHandler(this.textBoxNewAddress_Leave);
			// 
			// textBoxState
			// 
			this.textBoxState.Location = new System.Drawing.Point(461, 324);
			this.textBoxState.Name = "textBoxState";
			this.textBoxState.Size = new System.Drawing.Size(53, 20);
			this.textBoxState.TabIndex = 7;
			this.textBoxState.Leave += new System.EventHandler(this.textBoxNewAddress_Leave);
			// 
			// textBoxZip
			// 
			this.textBoxZip.Location = new System.Drawing.Point(136, 324);
			this.textBoxZip.Name = "textBoxZip";
			this.textBoxZip.Size = new System.Drawing.Size(61, 20);
			this.textBoxZip.TabIndex = 5;
			this.textBoxZip.Leave += new System.EventHandler(this.textBoxNewAddress_Leave);
			// 
			// textBoxSuite
			// 
			this.textBoxSuite.Location = new System.Drawing.Point(461, 300);
			this.textBoxSuite.Name = "textBoxSuite";
			this.textBoxSuite.Size = new System.Drawing.Size(53, 20);
			this.textBoxSuite.TabIndex = 4;
			this.textBoxSuite.Leave += new System.EventHandler(this.textBoxNewAddress_Leave);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(419, 304);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Suite";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(203, 328);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(28, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "City";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(419, 328);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(37, 13);
			this.label3.TabIndex = 19;
			this.label3.Text = "State";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(94, 328);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 13);
			this.label4.TabIndex = 20;
			this.label4.Text = "Zip";
			// 
			// labelAddressSingleLine
			// 
			this.labelAddressSingleLine.AutoSize = true;
			this.labelAddressSingleLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelAddressSingleLine.Location = new System.Drawing.Point(37, 348);
			this.labelAddressSingleLine.Name = "labelAddressSingleLine";
			this.labelAddressSingleLine.Size = new System.Drawing.Size(112, 13);
			this.labelAddressSingleLine.TabIndex = 21;
			this.labelAddressSingleLine.Text = "Additional Address";
			// 
			// frmSetupBrokers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 461);
			this.Controls.Add(this.panelBrokerSearchAndSetup);
			this.Name = "frmSetupBrokers";
			this.Text = "frmSetupBrokers";
			this.Load += new System.EventHandler(this.frmSetupBrokers_Load);
			this.panelBrokerSearchAndSetup.ResumeLayout(false);
			this.panelBrokerSearchAndSetup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSearchDrillDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSearchResults)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelBrokerSearchAndSetup;
		private System.Windows.Forms.Label labelBrokerSearchHeader;
		private System.Windows.Forms.DataGridView dataGridViewSearchDrillDown;
		private System.Windows.Forms.DataGridView dataGridViewSearchResults;
		private System.Windows.Forms.Button buttonBrokerSearchedSave;
		private System.Windows.Forms.Button buttonSearchGet;
		private System.Windows.Forms.TextBox textBoxNewEmailAddress;
		private System.Windows.Forms.TextBox textBoxAgilitySearchName;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelSearchResultCount;
		private System.Windows.Forms.TextBox textBoxNewAddress;
		private System.Windows.Forms.Label labelCarrierInfo;
		private System.Windows.Forms.Label labelCarrierInfo2;
		private System.Windows.Forms.CheckBox checkBoxDoNotFactor;
		private System.Windows.Forms.Label labelAddressSingleLine;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxSuite;
		private System.Windows.Forms.TextBox textBoxZip;
		private System.Windows.Forms.TextBox textBoxState;
		private System.Windows.Forms.TextBox textBoxCity;
	}
}
