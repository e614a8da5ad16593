using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// One-line input dialog. The first argument is "Label_type_use", e.g. "Excel File Name_text_excel";
    /// the second is the hint shown in the box. The form's Name, set by the caller, is the header.
    /// OK puts the entry in Helper.okCancel_StringData_1.
    /// </summary>
    public partial class formForInput : Form
    {
        private readonly string inputUse = "";

        public formForInput(string labelTypeUse, string hint)
        {
            InitializeComponent();
            string[] parts = (labelTypeUse ?? "").Split('_');
            this.lblInput.Text = parts[0];
            if (parts.Length > 2) inputUse = parts[2].ToLower();
            this.txtInput.Text = hint ?? "";
            this.txtInput.SelectAll();
        }

        private void formForInput_Load(object sender, EventArgs e)
        {
            this.lblHeader.Text = this.Name;
            this.Text = this.Name;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string entry = txtInput.Text.Trim();
            // A name that becomes a file name loses the characters a file name may not hold.
            if (inputUse == "excel") entry = new string(entry.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());
            Helper.okCancel_StringData_1 = entry;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Helper.okCancel_StringData_1 = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
