using System.IO;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Shows a load's rate confirmation beside a BOL so the two can be compared. The caller sets
    /// the three static values before creating the form.
    /// </summary>
    public partial class frmViewDocumentsSideBySide : Form
    {
        public static string RateCon_ToView = "";
        public static string BOL_ToView = "";
        public static string load_number_ToView = "";

        public frmViewDocumentsSideBySide()
        {
            InitializeComponent();
            this.Text = "Load# " + load_number_ToView + " : Rate Confirmation And BOL";
            this.lblRateCon.Text = "Rate Confirmation: " + Path.GetFileName(RateCon_ToView ?? "");
            this.lblBOL.Text = "BOL: " + Path.GetFileName(BOL_ToView ?? "");
            if (File.Exists(RateCon_ToView)) this.pdfViewerControlRateCon.Load(RateCon_ToView);
            if (File.Exists(BOL_ToView)) this.pdfViewerControlBOL.Load(BOL_ToView);
        }
    }
}
