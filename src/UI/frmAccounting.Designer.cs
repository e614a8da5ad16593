namespace ELNEBEX.UI
{
    partial class frmAccounting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccounting));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.comboBoxExpenseSelect = new System.Windows.Forms.ComboBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(261, 64);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(919, 236);
            this.dataGridView1.TabIndex = 0;
            // 
            // comboBoxExpenseSelect
            // 
            this.comboBoxExpenseSelect.FormattingEnabled = true;
            this.comboBoxExpenseSelect.Items.AddRange(new object[] {
            "ByCarrier",
            "ByDriverByYearYTD",
            "ByDriverByMonthYTD",
            "BySettlementStatement"});
            this.comboBoxExpenseSelect.Location = new System.Drawing.Point(633, 37);
            this.comboBoxExpenseSelect.Name = "comboBoxExpenseSelect";
            this.comboBoxExpenseSelect.Size = new System.Drawing.Size(189, 21);
            this.comboBoxExpenseSelect.TabIndex = 1;
            this.comboBoxExpenseSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpenseSelect_SelectedIndexChanged);
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(261, 341);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(919, 236);
            this.dataGridView2.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "ByCarrier",
            "ByDriverByYearYTD",
            "ByDriverByMonthYTD",
            "BySettlementStatement"});
            this.comboBox1.Location = new System.Drawing.Point(840, 37);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(269, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // frmAccounting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1192, 629);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.comboBoxExpenseSelect);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAccounting";
            this.Text = "frmAccounting";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBoxExpenseSelect;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
