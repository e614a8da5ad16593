/*
 * Loads one year-to-date dataset when the form is built, then lets the user pick a report whose
 * table is shown in the upper grid. For the settlement-date report it also builds a pivot for the
 * lower grid: each chart-of-accounts code becomes a row with one amount column per month of the
 * current year. When a driver is chosen in the second combo box, it adds three total rows queried
 * from the database. The dataset must be loaded before the combo boxes are filled, because the
 * driver list is read from its fifth table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using ELNEBEX.BusinessLogic.Reports;
using System.Data;

namespace ELNEBEX.UI
{
    public partial class frmAccounting : MetroForm
    {
        /// <summary>
        /// Each entry's position is the index of the dataset table it shows, so the order must
        /// match the handler below. These entries replace the items set in the designer.
        /// </summary>
        List<string> list = new List<string> { "ByDriverByMonth", "ByCompanyByMonth", "ByDriverByYear", "ByCompanyByYear", "BySettlementDate" };
        List<DriverYearEndReport> driverInfo = new List<DriverYearEndReport>();
        DataTable driverInfoTBL = new DataTable();
        /// <summary>
        /// The form replaces this with the query result, and other code reads tables 0 to 4, so
        /// that result must hold at least five tables.
        /// </summary>
        DataSet ds = new DataSet();

        public frmAccounting()
        {
            InitializeComponent();
            getDriverYTD();
            comboBoxExpenseSelect.Items.Clear();
            comboBoxExpenseSelect.Items.AddRange(list.ToArray());
            comboBox1.Items.Clear();
            // Fills the driver selector with the distinct DriverID values of table 4, as text.
            comboBox1.Items.AddRange(ds.Tables[4].AsEnumerable().Select(a => a["DriverID"].ToString()).Distinct().ToArray());

            // Window UI
            CaptionBarHeight = 40;
            CaptionBarColor = appColors.lightNavy2;
            CaptionForeColor = appColors.lightLightGrayText;
            CaptionFont = new System.Drawing.Font("Segoe UI", 12.0f, System.Drawing.FontStyle.Bold);
            Text = "ELNEBEX Version " + Helper.version_ + "   :   General Bookkeeping (Coming soon...)";
            AllowRoundedCorners = true;
        }
        private void getDriverYTD()
        {
            DataAccess.getData.get_listItems();

            // The range runs from January 1 of the current year up to today, as yyyy-MM-dd
            // strings.
            var date1 = new DateTime(DateTime.Now.Year, 1, 1).ToString("yyyy-MM-dd");
            var date2 = DateTime.Now.ToString("yyyy-MM-dd");
            ds = DriverYearEndReport.getDriverYTD(date1, date2, false, false);
        }
        private static string sqlText(object value)
        {
            // Escapes a value for use inside a single-quoted MySQL literal; a null value becomes
            // an empty string.
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(value) ?? "");
        }
        private DataTable processDriver(DataTable driverTBL, string driverNum)
        {
            // A null or empty table falls back to table 4, which is what the handler always
            // passes.
            if (driverTBL == null || driverTBL.Rows.Count < 1) driverTBL = ds.Tables[4];

            List<DriverYearEndReport> amountsByMonth = new List<DriverYearEndReport>();
            foreach (DataRow dr in driverTBL.AsEnumerable())
            {
                var driverID = dr["DriverID"].ToString();
                // An empty driver number keeps every row, giving totals across all drivers.
                if (!string.IsNullOrWhiteSpace(driverNum) && driverID != driverNum) continue;

                // Finds chart-of-accounts list items that start with this row's account code
                // followed by a space. For example, code 300 matches "300 - Driver Pay". The first
                // match becomes GLName, or "Uncategorized" if there is none.
                DataRow[] accOptions = Helper.master_ListItems.Select("Category = 'ChartOfAccounts' AND ListItem LIKE '" + dr["ChartOfAcc"].ToString() + " %'");
                amountsByMonth.Add(new DriverYearEndReport
                {
                    MonthYear = dr["MonthYear"].ToString(),
                    DriverID = dr["DriverID"].ToString(),
                    Driver_Name = dr["Driver_Name"].ToString(),
                    Card_Number = dr["Card_Number"].ToString(),
                    Expense = dr["Expense"].ToString(),
                    Amount = double.TryParse(dr["Amount"].ToString(), out var a) ? a : 0.00,
                    Refund = double.TryParse(dr["Refund"].ToString(), out var r) ? r : 0.00,
                    Settled = DateTime.Parse(dr["Settled"].ToString()),
                    ChartOfAcc = dr["ChartOfAcc"].ToString(),
                    GLName = accOptions != null && accOptions.Count() > 0 ? accOptions[0]["ListItem"].ToString() : "Uncategorized",
                    SettleStatement = dr["SettleStatement"].ToString(),
                    _Month = dr["MonthYear"].ToString().Length > 5 ? int.Parse(dr["MonthYear"].ToString().Substring(4)) : 0,
                    _Year = dr["MonthYear"].ToString().Length > 5 ? int.Parse(dr["MonthYear"].ToString().Substring(0, 4)) : 0
                });
            }
            // Distinct account codes, in order of first appearance; each becomes one output row.
            var uniqueLedgerAccs = amountsByMonth.GroupBy(a => a.ChartOfAcc).Select(a => a.Key).ToList();


            // init output dt
            DataTable output = new DataTable();
            output.Columns.Add("Title", typeof(string));
            var _thisYearMonths = new List<string>();
            // Adds one double column per month, from January through the current month, named
            // yyyyMM. In March that gives three month columns after Title.
            for (var _dt = new DateTime(DateTime.Now.Year, 1, 1); _dt.Year == DateTime.Now.Year && _dt.Month <= DateTime.Now.Month; _dt = _dt.AddMonths(1))
            {
                _thisYearMonths.Add(_dt.ToString("yyyyMM"));
                output.Columns.Add(_dt.ToString("yyyyMM"), typeof(double));
            }


            // compose main data table from amountsByMonth group
            foreach (var gl in uniqueLedgerAccs)
            {
                // The row title is the GL name of the first record carrying that code.
                var row = new List<object>() { amountsByMonth.Where(a => a.ChartOfAcc == gl).Select(a => a.GLName).FirstOrDefault() ?? "Uncategorized" };
                foreach (var monthOpt in _thisYearMonths)
                {
                    // Only Amount is summed, not Refund; a month with no records gives 0.
                    double addSum = amountsByMonth.Where(a => a.MonthYear == monthOpt && a.ChartOfAcc == gl).Sum(a => a.Amount);
                    row.Add(addSum);
                }
                output.Rows.Add(row.ToArray());
            }

            return output;


        }
        private void comboBoxExpenseSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = comboBoxExpenseSelect.SelectedItem?.ToString();
            if (selectedItem != null && selectedItem == list[0])
                dataGridView1.DataSource = ds.Tables[0];

            if (selectedItem != null && selectedItem == list[1])
                dataGridView1.DataSource = ds.Tables[1];

            if (selectedItem != null && selectedItem == list[2])
                dataGridView1.DataSource = ds.Tables[2];

            if (selectedItem != null && selectedItem == list[3])
                dataGridView1.DataSource = ds.Tables[3];

            // BySettlementDate
            if (selectedItem != null && selectedItem == list[4])
            {
                dataGridView1.DataSource = ds.Tables[4];

                // driver specific
                dataGridView2.DataSource = null;
                // The driver is read from the combo text at the moment the report is selected.
                var driverNum = string.IsNullOrWhiteSpace(comboBox1.Text) ? "" : comboBox1.Text;
                DataTable driverTBL = processDriver(null, driverNum);
                if (!string.IsNullOrWhiteSpace(driverNum))
                {
                    // totals
                    var ytdTBL = DataAccess.getData.get_dt("SELECT SUM(YTDAmount) AS YTD, SUM(YTDNetPayable) AS NetPaid, EXTRACT(YEAR_MONTH FROM dateAdjusted) AS YearMonth FROM tblYTD WHERE YEAR(dateAdjusted) = YEAR(CURDATE()) AND staffID = '" + sqlText(driverNum) + "' AND MC_Number = '" + sqlText(Helper.carrier.Item1) + "' AND NOT(SettleDocName) LIKE 'DELETED %' GROUP BY EXTRACT(YEAR_MONTH FROM dateAdjusted)");
                    // Counts only checks whose document name also appears in tblYTD for this
                    // carrier, and skips those reconciled as 'Void'.
                    var checksWrittenTBL = DataAccess.getData.get_dt("SELECT SUM(CONVERT(CheckAmount, DECIMAL)) AS CheckACH, EXTRACT(YEAR_MONTH FROM DATE(Date)) AS YearMonth FROM tblChecksWritten WHERE YEAR(DATE(Date)) = YEAR(CURDATE()) AND Driver_Number = '" + sqlText(driverNum) + "' AND MC_Number = '" + sqlText(Helper.carrier.Item1) + "' AND TRIM(StatementOrInvoiceDocName) IN(SELECT TRIM(SettleDocName) FROM tblYTD WHERE MC_Number = '" + sqlText(Helper.carrier.Item1) + "') AND NOT(CheckReconciled) = 'Void' GROUP BY EXTRACT(YEAR_MONTH FROM DATE(Date))");

                    // The numeric prefixes set where these rows fall when the view sorts by Title.
                    var row2 = new List<object>() { "300 - Driver Pay" };
                    var row3 = new List<object>() { "901 - Monthly YTD Net Paid" };
                    var row5 = new List<object>() { "902 - Monthly Check/ACH Paid" };
                    foreach (DataColumn dc in driverTBL.Columns)
                    {
                        // Skipping Title keeps each added value aligned with its month column, in
                        // column order.
                        if (dc.ColumnName == "Title") continue;
                        // A month with no query rows adds 0.
                        row2.Add(ytdTBL.AsEnumerable().Where(a => a["YearMonth"].ToString() == dc.ColumnName).Sum(a => double.Parse(a["YTD"].ToString())));
                        row3.Add(ytdTBL.AsEnumerable().Where(a => a["YearMonth"].ToString() == dc.ColumnName).Sum(a => double.Parse(a["NetPaid"].ToString())));
                        row5.Add(checksWrittenTBL.AsEnumerable().Where(a => a["YearMonth"].ToString() == dc.ColumnName).Sum(a => double.Parse(a["CheckACH"].ToString())));
                    }
                    driverTBL.Rows.Add(row2.ToArray());
                    driverTBL.Rows.Add(row3.ToArray());
                    driverTBL.Rows.Add(row5.ToArray());
                }
                // The view hides rows with a null Title and sorts rows by Title as text, while the
                // table itself keeps insertion order.
                dataGridView2.DataSource = new DataView(driverTBL, "Title IS NOT NULL", "Title ASC", DataViewRowState.CurrentRows);
            }
        }
    }
}
