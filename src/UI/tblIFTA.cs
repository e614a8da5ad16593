/*
 * Builds a quarterly fuel tax return by state, and each state's share of miles, for the carrier,
 * one driver or one truck. The "Qn_YYYY" text of the quarter list is the key every handler reads.
 * Calculating totals miles, fuel and rates per state into ifta rows and binds them to the IFTA
 * grid. The IRP grid and the totals line come from those same rows. Updating miles reruns the
 * mileage job off the UI thread and then recalculates, and saving to PDF needs the rows a
 * calculation bound.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.Fuel;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using Syncfusion.Windows.Forms;
using MilesCalc = ELNEBEX.BusinessLogic.Miles.Miles;

namespace ELNEBEX.UI
{
    /// <summary>
    /// IFTA & IRP: the quarterly fuel tax return by state for the carrier, a driver or a truck
    /// (miles from tblIFTA, fuel from tblExpensesMain, rates from tblIFTA_Table) and the IRP
    /// share of miles by state. The quarter's state miles can be recalculated first.
    /// </summary>
    public partial class tblIFTA : MetroForm
    {
        public tblIFTA()
        {
            InitializeComponent();
            // The current quarter and the seven before it, newest first, as "Q3_2024".
            DateTime quarterStart = new DateTime(DateTime.Today.Year, (DateTime.Today.Month - 1) / 3 * 3 + 1, 1);
            for (int i = 0; i < 8; i++, quarterStart = quarterStart.AddMonths(-3))
                cmbIftaQuarter.Items.Add($"Q{(quarterStart.Month - 1) / 3 + 1}_{quarterStart.Year}");
            cmbIftaQuarter.SelectedIndex = 0;
            cmbIftaFor.SelectedIndex = 0;
        }

        /// <summary>
        /// The designer makes the quarter list a drop-down list, so this is always one of the
        /// constructor's "Qn_YYYY" items.
        /// </summary>
        private string quarter => cmbIftaQuarter.Text;

        private (DateTime start, DateTime end) quarterDates()
        {
            // For "Q3_2024" the year is "2024" and quarter digit 3 gives month 7, so the range
            // runs from July 1 to September 30, the day before October 1.
            var start = new DateTime(int.Parse(quarter.Substring(3)), (int.Parse(quarter.Substring(1, 1)) - 1) * 3 + 1, 1);
            return (start, start.AddMonths(3).AddDays(-1));
        }

        private void btnCalculateIfta_Click(object sender, EventArgs e)
        {
            // The number goes out as the driver filter or the truck filter, following the For
            // choice; Carrier sends both empty.
            string mc = Helper.carrier.Item1, idNumber = txtIftaIDNumber.Text.Trim().ToUpper();
            var data = ifta.get_ifta(mc, quarter, cmbIftaFor.Text == "Driver" ? idNumber : "", cmbIftaFor.Text == "Truck" ? idNumber : "");
            // Missing lists become empty, so every sum below gives zero instead of failing.
            var miles = data.ifta_Miles ?? new List<ifta.ifta_miles>();
            var galons = data.ifta_Galons ?? new List<ifta.ifta_galons>();
            var rates = data.ifta_Rates ?? new List<ifta.ifta_rates>();

            double totalMiles = miles.Sum(m => m.Miles), totalGalons = galons.Sum(g => g.Galons);
            // Taxable gallons use the fleet average, total miles over total gallons.
            double fleetMilesPerGalon = totalMiles > 0 && totalGalons > 0 ? totalMiles / totalGalons : 8.5;

            // States come from both miles and fuel, so a state with fuel but no miles still gets a
            // row. Codes are trimmed and upper-cased, and anything that is not two characters long
            // is dropped, blanks included.
            var states = miles.Select(m => (m.State ?? "").Trim().ToUpper()).Union(galons.Select(g => (g.Vendor_State ?? "").Trim().ToUpper()))
                .Where(s => s.Length == 2).Distinct().OrderBy(s => s).ToList();
            List<ifta> iftaRows = states.Select(s => new ifta(s,
                    miles.Where(m => (m.State ?? "").Trim().ToUpper() == s).Sum(m => m.Miles),
                    galons.Where(g => (g.Vendor_State ?? "").Trim().ToUpper() == s).Sum(g => g.Galons),
                    galons.Where(g => (g.Vendor_State ?? "").Trim().ToUpper() == s).Sum(g => g.Dollars),
                    rates.Where(r => (r.IFTA_State ?? "").Trim().ToUpper() == s).Select(r => r.IFTA_Rate).FirstOrDefault(),
                    fleetMilesPerGalon)
                { MC = mc, ID_Number = data.ID_Number, DriverOrTruck = cmbIftaFor.Text, ifta_quarter = quarter }).ToList();

            dgvIFTA.DataSource = iftaRows;
            // Only these property names stay visible, so a renamed ifta property drops out of the
            // grid.
            foreach (DataGridViewColumn col in dgvIFTA.Columns)
                col.Visible = "State,Miles,Galons,Dollars,Tax_Rate,Miles_Per_Galon,Dollars_Per_Galon,Taxable_Galons,Net_Taxable_Galons,TaxOrCredit,Fueling".Split(',').Contains(col.Name);
            // 2,500 of 10,000 miles shows as 25.00; with no miles at all every share is 0.
            dgvIRP.DataSource = iftaRows.Select(r => new { r.State, r.Miles, Percent_Of_Miles = totalMiles > 0 ? Math.Round(r.Miles / totalMiles * 100, 2) : 0 }).ToList();

            // A negative total is a credit and shows in parentheses. A note is added when the
            // quarter has no stored rates.
            lblIftaTotals.Text = $"{quarter}  Miles: {totalMiles:#,##0}  Gallons: {totalGalons:#,##0}  MPG: {fleetMilesPerGalon:0.00}  " +
                $"Tax Due Or (Credit): {iftaRows.Sum(r => r.TaxOrCredit):$ #,##0.00;($ #,##0.00)}" + (rates.Count < 1 ? "  (no tax rates stored for this quarter)" : "");
        }

        private async void btnUpdateIftaMiles_Click(object sender, EventArgs e)
        {
            var (start, end) = quarterDates();
            // The button stays disabled while the job runs, so two runs cannot overlap.
            btnUpdateIftaMiles.Enabled = false;
            // The carrier is read on the UI thread, before the work moves to the thread pool.
            string mc = Helper.carrier.Item1;
            await Task.Run(() => MilesCalc.UpdateIFTAMilesAndEmptyFrom(start.ToString("yyyy-MM-dd"), end.ToString("yyyy-MM-dd"), mc));
            btnUpdateIftaMiles.Enabled = true;
            // Recalculates so the grids show the updated miles; the handler never reads its
            // arguments.
            btnCalculateIfta_Click(btnCalculateIfta, null);
        }

        private void btnIftaToPdf_Click(object sender, EventArgs e)
        {
            // Only rows bound by a calculation pass this check; the IRP grid's list is not a
            // List<ifta>.
            if (!(dgvIFTA.DataSource is List<ifta> rows) || rows.Count < 1)
            {
                showAlert.msg_Info("Please calculate the IFTA for the quarter first", "NO IFTA DATA");
                return;
            }
            string pdf = ManageDocuments.save_IFTA_ToPDF(dgvIFTA, "IFTA " + quarter, txtIftaIDNumber.Text.Trim(), quarter, cmbIftaFor.Text);
            // The viewer opens only when the save produced a file.
            if (File.Exists(pdf))
                ManageDocuments.docViewerNewDoc(pdf, "1006", Helper.carrier.Item1, $"{Helper.doc_Destination}/1006/", "No", "No", "No", false, false, "");
        }
    }
}
