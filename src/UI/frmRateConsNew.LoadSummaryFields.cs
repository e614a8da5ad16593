using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew
    {
        /// <summary>What the load summary is drawn with: the box, the form that shows it and the load number sought.</summary>
        private sealed partial class LoadSummaryDisplay
        {
            public RichTextBox rtxt;
            public frmRateConsNew form;
            public string load_numberr_new;
        }
    }
}
