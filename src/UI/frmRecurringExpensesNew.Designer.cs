using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRecurringExpensesNew
    {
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
            this.sfDataGridRecurringExpenses = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridRecurringExpenses)).BeginInit();
            this.SuspendLayout();
            // 
            // sfDataGridRecurringExpenses
            // 
            this.sfDataGridRecurringExpenses.AccessibleName = "Table";
            this.sfDataGridRecurringExpenses.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.sfDataGridRecurringExpenses.Location = new Point(12, 69);
            this.sfDataGridRecurringExpenses.Name = "sfDataGridRecurringExpenses";
            this.sfDataGridRecurringExpenses.Size = new Size(1241, 383);
            this.sfDataGridRecurringExpenses.TabIndex = 0;
            this.sfDataGridRecurringExpenses.Text = "sfDataGrid1";
            // 
            // frmRecurringExpensesNew
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1265, 518);
            this.Controls.Add(this.sfDataGridRecurringExpenses);
            this.Name = "frmRecurringExpensesNew";
            this.Text = "frmRecurringExpensesNew";
            this.Load += new System.EventHandler(this.frmRecurringExpensesNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridRecurringExpenses)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
