using System;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Licensing;
using ELNEBEX.BusinessLogic.Files;
using System.Configuration;
using ELNEBEX.BusinessLogic.Diagnostics;
using IronOcr;

namespace ELNEBEX
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Syncfusion license: register at startup so no dialog appears.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            // IRON_OCR key: set license from app config.
            License.LicenseKey = ConfigurationManager.ConnectionStrings["IRON_OCR"].ConnectionString;

            // Must run before any window is created, because SetCompatibleTextRenderingDefault
            // throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Start the background document upload queue.
            DocumentUploadQueue.Start();

            // Start database health monitor for runtime "Connected Server" indicator.
            DatabaseHealthMonitor.Start();
            UiResponsivenessMonitor.Start();

            // This blocks until Form1 closes, so the queue and monitors are started first to run
            // alongside the window.
            Application.Run(new Form1());
        }
    }
}
