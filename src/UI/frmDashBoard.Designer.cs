namespace ELNEBEX.UI
{
    partial class frmDashBoard
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView13;
        private System.Windows.Forms.DataGridView dataGridViewFilesGet;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDashBoard));
            this.panelManagementReports = new System.Windows.Forms.Panel();
            this.dataGridView13 = new System.Windows.Forms.DataGridView();
            this.dgvManagementReports = new System.Windows.Forms.DataGridView();
            this.dataGridViewFilesGet = new System.Windows.Forms.DataGridView();
            this.panelManagementReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvManagementReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFilesGet)).BeginInit();
            this.SuspendLayout();
            //
            // panelManagementReports
            //
            this.panelManagementReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelManagementReports.Controls.Add(this.dataGridView13);
            this.panelManagementReports.Controls.Add(this.dgvManagementReports);
            this.panelManagementReports.Location = new System.Drawing.Point(87, 53);
            this.panelManagementReports.Name = "panelManagementReports";
            this.panelManagementReports.Size = new System.Drawing.Size(1225, 621);
            this.panelManagementReports.TabIndex = 0;
            //
            // dataGridView13
            //
            this.dataGridView13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView13.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView13.Location = new System.Drawing.Point(3, 23);
            this.dataGridView13.Name = "dataGridView13";
            this.dataGridView13.Size = new System.Drawing.Size(1219, 595);
            this.dataGridView13.TabIndex = 1;
            //
            // dgvManagementReports
            //
            this.dgvManagementReports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvManagementReports.Location = new System.Drawing.Point(3, 3);
            this.dgvManagementReports.Name = "dgvManagementReports";
            this.dgvManagementReports.Size = new System.Drawing.Size(819, 69);
            this.dgvManagementReports.TabIndex = 0;
            //
            // dataGridViewFilesGet
            //
            this.dataGridViewFilesGet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFilesGet.Location = new System.Drawing.Point(27, 56);
            this.dataGridViewFilesGet.Name = "dataGridViewFilesGet";
            this.dataGridViewFilesGet.Size = new System.Drawing.Size(54, 83);
            this.dataGridViewFilesGet.TabIndex = 1;
            this.dataGridViewFilesGet.Visible = false;
            this.dataGridViewFilesGet.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFilesGet_CellContentDoubleClick);
            //
            // frmDashBoard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1376, 686);
            this.Controls.Add(this.dataGridViewFilesGet);
            this.Controls.Add(this.panelManagementReports);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDashBoard";
            this.Text = "frmDashBoard";
            this.Load += new System.EventHandler(this.frmDashBoard_Load);
            this.panelManagementReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvManagementReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFilesGet)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
