using System;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.messages;

namespace ELNEBEX.UI
{
    /// <summary>
    /// The message box behind showAlert.msg_Info: it shows the text and title that msg_Info puts
    /// in showAlert._info and showAlert._title before creating it.
    /// </summary>
    public partial class frmMyMessageBox : Form
    {
        public frmMyMessageBox()
        {
            InitializeComponent();
            this.Text = showAlert._title;
            this.lblTitle.Text = showAlert._title;
            this.txtMessage.Text = (showAlert._info ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
