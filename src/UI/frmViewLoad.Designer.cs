namespace ELNEBEX.UI
{
    partial class frmViewLoad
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewLoad));
            this.lblLoadNumberTitle = new System.Windows.Forms.Label();
            this.lblLoadNumber = new System.Windows.Forms.Label();
            this.dgvLoads = new System.Windows.Forms.DataGridView();
            this.dgvDocs = new System.Windows.Forms.DataGridView();
            this.dgvStops = new System.Windows.Forms.DataGridView();
            this.dgvAdjust = new System.Windows.Forms.DataGridView();
            this.dgvNotes = new System.Windows.Forms.DataGridView();
            this.dgvIFTA = new System.Windows.Forms.DataGridView();
            this.lblBrokerPaid = new System.Windows.Forms.Label();
            this.lblFactorPaid = new System.Windows.Forms.Label();
            this.lblLoadAmt = new System.Windows.Forms.Label();
            this.lblInvoiceAmt = new System.Windows.Forms.Label();
            this.richTextBoxNotes = new System.Windows.Forms.RichTextBox();
            this.lblBroker = new System.Windows.Forms.Label();
            this.dgvLoadAmounts = new System.Windows.Forms.DataGridView();
            this.lblDriverSettled = new System.Windows.Forms.Label();
            this.lblDispatcherSettled = new System.Windows.Forms.Label();
            this.lblDriver = new System.Windows.Forms.Label();
            this.lblDispatcher = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblFactoredOrDirectBilled = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIFTA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAmounts)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoadNumberTitle
            // 
            this.lblLoadNumberTitle.AutoSize = true;
            this.lblLoadNumberTitle.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblLoadNumberTitle.Location = new System.Drawing.Point(3, 10);
            this.lblLoadNumberTitle.Name = "lblLoadNumberTitle";
            this.lblLoadNumberTitle.Size = new System.Drawing.Size(55, 21);
            this.lblLoadNumberTitle.TabIndex = 0;
            this.lblLoadNumberTitle.Text = "Load#";
            // 
            // lblLoadNumber
            // 
            this.lblLoadNumber.AutoSize = true;
            this.lblLoadNumber.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblLoadNumber.Location = new System.Drawing.Point(86, 10);
            this.lblLoadNumber.Name = "lblLoadNumber";
            this.lblLoadNumber.Size = new System.Drawing.Size(96, 21);
            this.lblLoadNumber.TabIndex = 1;
            this.lblLoadNumber.Text = "Load# Itself";
            // 
            // dgvLoads
            // 
            this.dgvLoads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoads.Location = new System.Drawing.Point(5, 61);
            this.dgvLoads.Name = "dgvLoads";
            this.dgvLoads.ReadOnly = true;
            this.dgvLoads.Size = new System.Drawing.Size(776, 83);
            this.dgvLoads.TabIndex = 2;
            // 
            // dgvDocs
            // 
            this.dgvDocs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocs.Location = new System.Drawing.Point(5, 161);
            this.dgvDocs.Name = "dgvDocs";
            this.dgvDocs.ReadOnly = true;
            this.dgvDocs.Size = new System.Drawing.Size(294, 117);
            this.dgvDocs.TabIndex = 3;
            this.dgvDocs.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocs_CellContentClick);
            // 
            // dgvStops
            // 
            this.dgvStops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStops.Location = new System.Drawing.Point(305, 161);
            this.dgvStops.Name = "dgvStops";
            this.dgvStops.ReadOnly = true;
            this.dgvStops.Size = new System.Drawing.Size(476, 117);
            this.dgvStops.TabIndex = 4;
            // 
            // dgvAdjust
            // 
            this.dgvAdjust.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdjust.Location = new System.Drawing.Point(5, 309);
            this.dgvAdjust.Name = "dgvAdjust";
            this.dgvAdjust.ReadOnly = true;
            this.dgvAdjust.Size = new System.Drawing.Size(307, 87);
            this.dgvAdjust.TabIndex = 5;
            // 
            // dgvNotes
            // 
            this.dgvNotes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotes.Location = new System.Drawing.Point(238, 284);
            this.dgvNotes.Name = "dgvNotes";
            this.dgvNotes.ReadOnly = true;
            this.dgvNotes.Size = new System.Drawing.Size(199, 87);
            this.dgvNotes.TabIndex = 6;
            // 
            // dgvIFTA
            // 
            this.dgvIFTA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIFTA.Location = new System.Drawing.Point(585, 232);
            this.dgvIFTA.Name = "dgvIFTA";
            this.dgvIFTA.ReadOnly = true;
            this.dgvIFTA.Size = new System.Drawing.Size(182, 87);
            this.dgvIFTA.TabIndex = 7;
            // 
            // lblBrokerPaid
            // 
            this.lblBrokerPaid.AutoSize = true;
            this.lblBrokerPaid.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblBrokerPaid.Location = new System.Drawing.Point(583, 10);
            this.lblBrokerPaid.Name = "lblBrokerPaid";
            this.lblBrokerPaid.Size = new System.Drawing.Size(81, 21);
            this.lblBrokerPaid.TabIndex = 8;
            this.lblBrokerPaid.Text = "Broker Pd";
            // 
            // lblFactorPaid
            // 
            this.lblFactorPaid.AutoSize = true;
            this.lblFactorPaid.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblFactorPaid.Location = new System.Drawing.Point(583, 36);
            this.lblFactorPaid.Name = "lblFactorPaid";
            this.lblFactorPaid.Size = new System.Drawing.Size(77, 21);
            this.lblFactorPaid.TabIndex = 9;
            this.lblFactorPaid.Text = "Factor Pd";
            // 
            // lblLoadAmt
            // 
            this.lblLoadAmt.AutoSize = true;
            this.lblLoadAmt.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblLoadAmt.Location = new System.Drawing.Point(5, 36);
            this.lblLoadAmt.Name = "lblLoadAmt";
            this.lblLoadAmt.Size = new System.Drawing.Size(198, 21);
            this.lblLoadAmt.TabIndex = 10;
            this.lblLoadAmt.Text = "Load Amount: $ 12,345.00";
            // 
            // lblInvoiceAmt
            // 
            this.lblInvoiceAmt.AutoSize = true;
            this.lblInvoiceAmt.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblInvoiceAmt.Location = new System.Drawing.Point(212, 36);
            this.lblInvoiceAmt.Name = "lblInvoiceAmt";
            this.lblInvoiceAmt.Size = new System.Drawing.Size(215, 21);
            this.lblInvoiceAmt.TabIndex = 11;
            this.lblInvoiceAmt.Text = "Invoice Amount: $ 12,345.00";
            // 
            // richTextBoxNotes
            // 
            this.richTextBoxNotes.BackColor = System.Drawing.Color.AliceBlue;
            this.richTextBoxNotes.Location = new System.Drawing.Point(318, 289);
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.Size = new System.Drawing.Size(463, 147);
            this.richTextBoxNotes.TabIndex = 12;
            this.richTextBoxNotes.Text = "";
            // 
            // lblBroker
            // 
            this.lblBroker.AutoSize = true;
            this.lblBroker.Font = new System.Drawing.Font(Helper.font_name_semibold, 12F);
            this.lblBroker.Location = new System.Drawing.Point(212, 10);
            this.lblBroker.Name = "lblBroker";
            this.lblBroker.Size = new System.Drawing.Size(59, 21);
            this.lblBroker.TabIndex = 13;
            this.lblBroker.Text = "Broker";
            // 
            // dgvLoadAmounts
            // 
            this.dgvLoadAmounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadAmounts.Location = new System.Drawing.Point(5, 289);
            this.dgvLoadAmounts.Name = "dgvLoadAmounts";
            this.dgvLoadAmounts.ReadOnly = true;
            this.dgvLoadAmounts.Size = new System.Drawing.Size(195, 107);
            this.dgvLoadAmounts.TabIndex = 14;
            // 
            // lblDriverSettled
            // 
            this.lblDriverSettled.AutoSize = true;
            this.lblDriverSettled.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F);
            this.lblDriverSettled.Location = new System.Drawing.Point(314, 439);
            this.lblDriverSettled.Name = "lblDriverSettled";
            this.lblDriverSettled.Size = new System.Drawing.Size(95, 19);
            this.lblDriverSettled.TabIndex = 15;
            this.lblDriverSettled.Text = "Driver Settled";
            this.lblDriverSettled.Click += new System.EventHandler(this.lblDriverSettled_Click);
            // 
            // lblDispatcherSettled
            // 
            this.lblDispatcherSettled.AutoSize = true;
            this.lblDispatcherSettled.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F);
            this.lblDispatcherSettled.Location = new System.Drawing.Point(502, 439);
            this.lblDispatcherSettled.Name = "lblDispatcherSettled";
            this.lblDispatcherSettled.Size = new System.Drawing.Size(124, 19);
            this.lblDispatcherSettled.TabIndex = 16;
            this.lblDispatcherSettled.Text = "Dispatcher Settled";
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F);
            this.lblDriver.Location = new System.Drawing.Point(5, 145);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(39, 15);
            this.lblDriver.TabIndex = 17;
            this.lblDriver.Text = "Driver";
            // 
            // lblDispatcher
            // 
            this.lblDispatcher.AutoSize = true;
            this.lblDispatcher.Font = new System.Drawing.Font(Helper.font_name_semibold, 9F);
            this.lblDispatcher.Location = new System.Drawing.Point(308, 145);
            this.lblDispatcher.Name = "lblDispatcher";
            this.lblDispatcher.Size = new System.Drawing.Size(64, 15);
            this.lblDispatcher.TabIndex = 18;
            this.lblDispatcher.Text = "Dispatcher";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(90, 328);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(251, 112);
            this.richTextBox1.TabIndex = 19;
            this.richTextBox1.Text = "Add:\nAdd Load document\nEdit Load amounts including Lumper dialog\nEdit Stops\nAdd Load notes";
            this.richTextBox1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblFactoredOrDirectBilled);
            this.panel1.Controls.Add(this.lblLoadNumberTitle);
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.lblLoadNumber);
            this.panel1.Controls.Add(this.lblDispatcher);
            this.panel1.Controls.Add(this.dgvLoads);
            this.panel1.Controls.Add(this.lblDriver);
            this.panel1.Controls.Add(this.dgvDocs);
            this.panel1.Controls.Add(this.lblDispatcherSettled);
            this.panel1.Controls.Add(this.dgvStops);
            this.panel1.Controls.Add(this.lblDriverSettled);
            this.panel1.Controls.Add(this.dgvAdjust);
            this.panel1.Controls.Add(this.dgvLoadAmounts);
            this.panel1.Controls.Add(this.dgvNotes);
            this.panel1.Controls.Add(this.lblBroker);
            this.panel1.Controls.Add(this.dgvIFTA);
            this.panel1.Controls.Add(this.richTextBoxNotes);
            this.panel1.Controls.Add(this.lblBrokerPaid);
            this.panel1.Controls.Add(this.lblInvoiceAmt);
            this.panel1.Controls.Add(this.lblFactorPaid);
            this.panel1.Controls.Add(this.lblLoadAmt);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 463);
            this.panel1.TabIndex = 20;
            // 
            // lblFactoredOrDirectBilled
            // 
            this.lblFactoredOrDirectBilled.AutoSize = true;
            this.lblFactoredOrDirectBilled.Font = new System.Drawing.Font(Helper.font_name_semibold, 10F);
            this.lblFactoredOrDirectBilled.Location = new System.Drawing.Point(5, 61);
            this.lblFactoredOrDirectBilled.Name = "lblFactoredOrDirectBilled";
            this.lblFactoredOrDirectBilled.Size = new System.Drawing.Size(164, 19);
            this.lblFactoredOrDirectBilled.TabIndex = 20;
            this.lblFactoredOrDirectBilled.Text = "Factored Or Direct Billed";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmViewLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 488);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmViewLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Load";
            this.Load += new System.EventHandler(this.frmViewLoad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIFTA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAmounts)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLoadNumberTitle;
        private System.Windows.Forms.Label lblLoadNumber;
        private System.Windows.Forms.DataGridView dgvLoads;
        private System.Windows.Forms.DataGridView dgvDocs;
        private System.Windows.Forms.DataGridView dgvStops;
        private System.Windows.Forms.DataGridView dgvAdjust;
        private System.Windows.Forms.DataGridView dgvNotes;
        private System.Windows.Forms.DataGridView dgvIFTA;
        private System.Windows.Forms.Label lblBrokerPaid;
        private System.Windows.Forms.Label lblFactorPaid;
        private System.Windows.Forms.Label lblLoadAmt;
        private System.Windows.Forms.Label lblInvoiceAmt;
        private System.Windows.Forms.RichTextBox richTextBoxNotes;
        private System.Windows.Forms.Label lblBroker;
        private System.Windows.Forms.DataGridView dgvLoadAmounts;
        private System.Windows.Forms.Label lblDriverSettled;
        private System.Windows.Forms.Label lblDispatcherSettled;
        private System.Windows.Forms.Label lblDriver;
        private System.Windows.Forms.Label lblDispatcher;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblFactoredOrDirectBilled;
        private System.Windows.Forms.Timer timer1;
    }
}
