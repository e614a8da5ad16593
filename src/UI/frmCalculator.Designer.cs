namespace ELNEBEX.UI
{
    partial class frmCalculator
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDisplay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKeys;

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
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelKeys = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // txtDisplay
            // 
            this.txtDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDisplay.Font = new System.Drawing.Font(Helper.font_name, 16F, System.Drawing.FontStyle.Bold);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ReadOnly = true;
            this.txtDisplay.Text = "0";
            this.txtDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tableLayoutPanelKeys: one button per key, four to a row
            // 
            this.tableLayoutPanelKeys.ColumnCount = 4;
            this.tableLayoutPanelKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelKeys.Name = "tableLayoutPanelKeys";
            this.tableLayoutPanelKeys.RowCount = 5;
            for (int i = 0; i < 4; i++) this.tableLayoutPanelKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            for (int i = 0; i < 5; i++) this.tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            foreach (string key in new[] { "7", "8", "9", "/", "4", "5", "6", "*", "1", "2", "3", "-", "0", ".", "=", "+", "C" })
            {
                var keyButton = new System.Windows.Forms.Button();
                keyButton.Dock = System.Windows.Forms.DockStyle.Fill;
                keyButton.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
                keyButton.Name = "btnKey" + key;
                keyButton.Text = key;
                keyButton.Click += new System.EventHandler(this.calcButton_Click);
                this.tableLayoutPanelKeys.Controls.Add(keyButton);
            }
            // 
            // frmCalculator
            // 
            this.BackColor = appColors.lightNavy2;
            this.ClientSize = new System.Drawing.Size(260, 300);
            this.Controls.Add(this.tableLayoutPanelKeys);
            this.Controls.Add(this.txtDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCalculator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calculator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
