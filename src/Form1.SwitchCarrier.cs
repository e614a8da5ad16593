/*
 * Switches the form to another carrier by MC number: it resolves the carrier, stores it on Helper,
 * loads that carrier's current loads and its pending-statement holder, and then checks whether the
 * carrier was found. The check runs in the completion handler of a background worker that has no
 * DoWork, so it runs as soon as the worker finishes. When the carrier's fifth item is blank, a
 * centered "not found" panel is shown for about 3.5 seconds. After that, the values fetched at the
 * start are written to Helper.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {

        #region "Switching-Carriers"

        public void switchToMC(string mc, string getDefaultGroup)
        {
            DateTime currentDate = DateTime.Now;
            var currentCarrier = Helper.get_carrier(mc);
            Helper.carrier = currentCarrier;
            // Loads are filtered from today's date onward, excluding cancelled and unassigned
            // ones, newest first; driver and truck details come from per-column subqueries, and
            // all twelve stops are joined with '|' into AllStops.
            var currentMasterLoads = dt(@"SELECT LoadNumber,LoadDate,LoadLastStopDate, LoadDriver1,
(SELECT FullName FROM tblDrivers WHERE MC_Number = LoadThisCo AND DriverNumber = LoadDriver1) AS DriverName,
(SELECT EmailAddress FROM tblDrivers WHERE MC_Number = LoadThisCo AND DriverNumber = LoadDriver1) AS DriverEmail,
(SELECT CellPhone FROM tblDrivers WHERE MC_Number = LoadThisCo AND DriverNumber = LoadDriver1) AS DriverCellPhone,
LoadTruck,
(SELECT TrVIN FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS VIN,
(SELECT TrRegistration FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS PlateNumber,
(SELECT TrStateReg FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS PlateState,
(SELECT TrYear FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS TruckYear,
(SELECT TrMake FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS TruckMake,
(SELECT TrModel FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS TruckModel,
(SELECT ELD_ID FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck) AS ELD_DeviceID,
Stop1, LoadLastDelivery,CONCAT_WS('|',Stop1,Stop2,Stop3,Stop4,Stop5,Stop6,Stop7,Stop8,Stop9,Stop10,Stop11,Stop12) AS AllStops FROM tblLoads1 WHERE LoadThisCo = @mc AND LoadDate >= @start_date AND Cancelled IS NULL AND NOT(LoadDriver1)='UNASSIGNED' ORDER BY LoadDate DESC",
            new
            {
                mc = mc,
                start_date = currentDate.ToString("yyyy-MM-dd")
            });

            var currentPendingStatementHolder = pendingStatementsHolderDetails(currentCarrier.Item1, currentCarrier.Item2, currentCarrier.Item3);

            // Local helper; it captures the carrier, loads and statement holder computed above.
            void showNotFoundMc(string mc_num)
            {
                labelNotFoundMC.Text = "MC# " + mc_num + " Not Found";
                // Centers the label in the failure panel, e.g. panel width 400 and label width 100
                // give Left = 200 - 50 = 150.
                labelNotFoundMC.Left = panelSwitchFailure.Width / 2 - labelNotFoundMC.Width / 2;
                labelNotFoundMC.Top = panelSwitchFailure.Height / 2 - labelNotFoundMC.Height / 2;

                panelSwitchFailure.Left = panelLogin.Width / 2 - panelSwitchFailure.Width / 2;
                panelSwitchFailure.Top = panelLogin.Height / 2 - panelSwitchFailure.Height / 2;
                panelSwitchFailure.Visible = true;
                panelSwitchFailure.BringToFront();


                var switchFailureWorker = new BackgroundWorker();

                switchFailureWorker.DoWork += (s, ee) =>
                {
                    // The delay runs off the UI thread, so the panel stays painted while it shows.
                    Thread.Sleep(3500);
                };


                switchFailureWorker.RunWorkerCompleted += (s, ee) =>
                {
                    panelSwitchFailure.Visible = false;
                    panelSwitchFailure.SendToBack();

                    // Helper.master_Loads and getPendingStatementsHolder are assigned here, in the
                    // not-found path.
                    Helper.carrier = currentCarrier;
                    Helper.master_Loads = currentMasterLoads;
                    Helper.getPendingStatementsHolder = currentPendingStatementHolder;
                };

                switchFailureWorker.RunWorkerAsync();
                // Pumping messages blocks the caller until the 3.5-second delay and completion
                // handler have run, while keeping the UI responsive.
                while (switchFailureWorker.IsBusy)
                    Application.DoEvents();
            }

            var switchWorker = new BackgroundWorker();

            // No DoWork handler is attached, so this completion check fires immediately after the
            // worker starts.
            switchWorker.RunWorkerCompleted += (s, ee) =>
            {
                if (string.IsNullOrWhiteSpace(Helper.carrier.Item5))
                {
                    showNotFoundMc(mc);
                }
            };

            switchWorker.RunWorkerAsync();
        }
        #endregion

    }
}
