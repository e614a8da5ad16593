/*
 * Runs one of five reports for the current carrier (Helper.carrier.Item1), binds the result to the
 * grid, and can export that grid to Excel. The combo index alone selects the data source. Run
 * fills the grid and Save To Excel only reads it, so Run must come first. The Excel export also
 * takes its title and date range from the current combo and pickers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.DataAccess;
using Syncfusion.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Reports menu: runs one of the reports of BusinessLogic/Reports for the current carrier and
    /// date range, shows it in the grid and saves it to Excel.
    /// </summary>
    public partial class frmReports : MetroForm
    {
        public frmReports()
        {
            InitializeComponent();
            // Selecting the first report means Run always has a choice; an index of -1 would fall
            // to the default branch and show pick ups.
            cmbReportName.SelectedIndex = 0;
            // The default range runs from January 1 of the current year to today.
            dtpReportStart.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dtpReportEnd.Value = DateTime.Today;
        }

        private void btnRunReport_Click(object sender, EventArgs e)
        {
            string mc = Helper.carrier.Item1;
            object report = null;
            switch (cmbReportName.SelectedIndex)
            {
                // Only this report uses the date pickers; the query dates use the yyyy-MM-dd form.
                case 0:
                    // The year-to-date query carries the carrier and date placeholders ReportSQL fills in.
                    report = getData.get_dt(new ReportSQL { MC = mc, SQL = DriverYearEndReport.YTDCalc, startDate = dtpReportStart.Value.ToString("yyyy-MM-dd"), endDate = dtpReportEnd.Value.ToString("yyyy-MM-dd") }.SQLexe);
                    break;
                case 1:
                    report = new getPendingsReport(null, mc).PendingReport;
                    break;
                default:
                    // Reports 2 to 4 share one get_the_ready_reports call. Index 2 turns its
                    // counts and amounts into four summary rows, 3 shows invoiceAges, and any
                    // other index shows pickUps.
                    var ready = generalNotices.get_the_ready_reports(mc);
                    if (cmbReportName.SelectedIndex == 2)
                        report = new List<getPendingsReport.resultReport>
                        {
                            new getPendingsReport.resultReport { reportName = "Ready To Invoice", count = ready.readyToInvoiceCount, amount = ready.readyToInvoiceAmount },
                            new getPendingsReport.resultReport { reportName = "Ready To Factor", count = ready.readyToFactorCount, amount = ready.readyToFactorAmount },
                            new getPendingsReport.resultReport { reportName = "Waiting For BOL", count = ready.readyForBOLCount, amount = ready.readyForBOLAmount },
                            new getPendingsReport.resultReport { reportName = "Waiting For Confirmation", count = ready.readyForConfirmationCount, amount = ready.readyForConfirmationAmount }
                        };
                    else
                        report = cmbReportName.SelectedIndex == 3 ? ready.invoiceAges : ready.pickUps;
                    break;
            }
            dgvReport.DataSource = report;
            // The row count is read after binding. AllowUserToAddRows is false, so no blank row is
            // counted. A count of 1 gives "row", and 0 or 2 give "rows".
            lblReportSummary.Text = $"{cmbReportName.Text}: {dgvReport.Rows.Count} row{(dgvReport.Rows.Count == 1 ? "" : "s")}";
            foreach (DataGridViewColumn col in dgvReport.Columns)
            {
                // Columns exist only after binding, so numeric formatting runs here; 1234.5 shows
                // as 1,234.50.
                if (col.ValueType == typeof(double) || col.ValueType == typeof(decimal)) col.DefaultCellStyle.Format = "#,##0.00";
            }
        }

        private void btnReportToExcel_Click(object sender, EventArgs e)
        {
            if (dgvReport.Rows.Count < 1) return;
            // Commas are stripped from the report name, and the dates go in MM/dd/yyyy form.
            ManageDocuments.saveAsExcel(dgvReport, cmbReportName.Text.Replace(",", ""), null, dtpReportStart.Value.ToString("MM/dd/yyyy"), dtpReportEnd.Value.ToString("MM/dd/yyyy"));
        }
    }
}
