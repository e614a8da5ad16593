using System;
using Syncfusion.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// The logo on the safety document packets and schedules is the carrier's own logo.
        /// </summary>
        private static string DraroRixClientLogo => ManageTrucksClientLogo;

        private async void buttonDriverTruckTrailerGet_Click(object sender, EventArgs e)
        {
            await LoadDriverTruckTrailerDataAsync();
        }
    }
}
