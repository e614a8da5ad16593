using System;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Shows the file-reading error that readExcelAndCSV left in Helper.errorReadingFile.
    /// </summary>
    public partial class frmErrorMessage : Form
    {
        public frmErrorMessage()
        {
            InitializeComponent();
            this.txtError.Text = (Helper.errorReadingFile ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
