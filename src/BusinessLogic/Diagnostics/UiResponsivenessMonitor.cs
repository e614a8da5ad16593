/*
 * Watches whether the Windows Forms UI thread keeps processing messages. Application.Idle and a
 * 5-second UI timer update a shared heartbeat time and the active form's name. A thread-pool timer
 * starts after 20 seconds, runs every 5, and logs one warning per stall once that heartbeat is 15
 * seconds old.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Diagnostics
{
    internal static class UiResponsivenessMonitor
    {
        private static readonly TimeSpan Threshold = TimeSpan.FromSeconds(15);
        private static DateTime lastResponsiveUtc;
        private static string lastActiveForm = "";
        private static System.Threading.Timer timer;
        private static System.Windows.Forms.Timer uiPulse;
        /// <summary>
        /// 0 while no warning has been logged for the current stall, 1 once one has; every
        /// heartbeat sets it back to 0.
        /// </summary>
        private static int alerted;

        public static void Start()
        {
            lastResponsiveUtc = DateTime.UtcNow;
            Application.Idle += OnApplicationIdle;

            uiPulse = new System.Windows.Forms.Timer();
            uiPulse.Interval = 5000;
            uiPulse.Tick += OnApplicationIdle;
            uiPulse.Start();

            timer = new System.Threading.Timer(
                CheckHeartbeat,
                null,
                TimeSpan.FromSeconds(20),
                TimeSpan.FromSeconds(5));
        }

        private static void OnApplicationIdle(object sender, EventArgs e)
        {
            lastResponsiveUtc = DateTime.UtcNow;

            Form activeForm = Form.ActiveForm;
            lastActiveForm = activeForm == null ? "" : activeForm.GetType().Name;

            Interlocked.Exchange(ref alerted, 0);
        }

        private static void CheckHeartbeat(object state)
        {
            TimeSpan inactiveDuration = DateTime.UtcNow - lastResponsiveUtc;
            // With a heartbeat at T and a check at T+17, 17 ≥ 15 and alerted moves from 0 to 1, so
            // one warning is logged; at T+22 CompareExchange returns 1 and nothing is logged.
            if (inactiveDuration < Threshold || Interlocked.CompareExchange(ref alerted, 1, 0) != 0)
                return;

            PipelineDiagnostics.Warning(
                "UI.Unresponsive",
                string.Format(
                    "Seconds={0}; Form={1}",
                    (int)inactiveDuration.TotalSeconds,
                    lastActiveForm));
        }
    }
}
