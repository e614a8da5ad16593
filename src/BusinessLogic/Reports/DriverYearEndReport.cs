/*
 * Builds a driver year-to-date settlement report from MySQL by taking one fixed query text and
 * swapping in the date range and carrier code by string replacement before running it. The query
 * unions grouped expense rows from tblExpenseForm with grouped gross-revenue rows from tblLoads1,
 * each limited to settled records. Three getDriverYTD overloads run that text and return typed
 * rows, a DataTable, or a DataSet that adds regrouped variants. Each call reads the carrier from
 * Helper.carrier at run time.
 */
using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Reports
{
    /// <summary>
    /// One report row; Dapper fills properties whose names match the query's column aliases, so
    /// GLName, _Month and _Year keep their defaults here.
    /// </summary>
    public class DriverYearEndReport
    {

        public static string YTDCalc
        {
            // The second union branch takes its column names from the first, so a load row's net
            // revenue lands in Amount and that sum times LoadDispatchPercent lands in Refund;
            // invoice 1000, lumper 100 and percent 0.25 give 900 and 225. EXTRACT(YEAR_MONTH ...)
            // yields numbers such as 202003, and ORDER BY 2,1,5 sorts by driver, then month, then
            // expense label.
            get => $"SELECT EXTRACT(YEAR_MONTH FROM dExpenseDate) AS MonthYear,DriverID,(SELECT FullName FROM tblDrivers WHERE tblDrivers.MC_Number = tblExpenseForm.MC_Number AND tblDrivers.DriverNumber = tblExpenseForm.DriverID LIMIT 1) AS Driver_Name,TruckNumber AS Card_Number,dSelectExpenseType AS Expense,SUM(dExpenseAmount) AS Amount,SUM(dExpenseAmountRefundable) AS Refund,SettleDate AS Settled,ChartOfAccNumber AS ChartOfAcc,SettleDocNameString AS SettleStatement FROM tblExpenseForm WHERE SettleDocNameString IS NOT NULL AND MC_Number = '01MC01' AND dExpenseDate BETWEEN '2020-01-01' AND '2020-01-01' GROUP BY DriverID, EXTRACT(YEAR_MONTH FROM dExpenseDate), dSelectExpenseType UNION (SELECT EXTRACT(YEAR_MONTH FROM LoadDate) AS MonthYear,LoadDriver1,(SELECT FullName FROM tblDrivers WHERE tblDrivers.MC_Number = tblLoads1.LoadThisCo AND tblDrivers.DriverNumber = tblLoads1.LoadDriver1 LIMIT 1) AS Driver_Name,NULL,CONCAT('01 GROSS REVENUE ','(',MONTHNAME(LoadDate),')'),SUM(LoadInvoiceAmount - LoadLumper) AS Amount,SUM(LoadInvoiceAmount - LoadLumper) * LoadDispatchPercent,LoadDriver1SettleDate,'102',LoadDriver1SettleAddress FROM tblLoads1 WHERE LoadThisCo = '01MC01' AND LoadDriver1SettleAddress IS NOT NULL AND LoadDate BETWEEN '2020-01-01' AND '2020-01-01' GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDate)) ORDER BY 2 ASC,1 ASC,5 ASC";
        }



        public string MonthYear { get; set; }
        public string DriverID { get; set; }
        public string Driver_Name { get; set; }
        public string Card_Number { get; set; }
        public string Expense { get; set; }
        public double Amount { get; set; }
        public double Refund { get; set; }
        public DateTime Settled { get; set; }
        public string ChartOfAcc { get; set; }
        public string GLName { get; set; }
        public string SettleStatement { get; set; }
        public int _Month { get; set; }
        public int _Year { get; set; }

        /// <summary>
        /// Reflection finds a public property by exact, case-sensitive name; an unknown name makes
        /// GetProperty return null, so the access throws NullReferenceException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        private static string EscapedCarrier()
        {
            // A null carrier code becomes an empty string; escaping lets the value sit inside the
            // single quotes it replaces.
            return MySqlHelper.EscapeString(Helper.carrier.Item1 ?? string.Empty);
        }

        public static List<DriverYearEndReport> getDriverYTD(object startDate,object endDate)
        {
            // ToString throws on a null argument; text that fails to parse under the current
            // culture falls back to DateTime.MinValue, so the range then starts at 0001-01-01.
            DateTime dStartDate = DateTime.TryParse(startDate.ToString(), out var parsedStart) ? parsedStart : default(DateTime);
            DateTime dEndDate = DateTime.TryParse(endDate.ToString(), out var parsedEnd) ? parsedEnd : default(DateTime);

            // Replace swaps every exact match, so both BETWEEN clauses and both carrier
            // comparisons change together; if the query text is edited so a match disappears, that
            // filter silently keeps its old value.
            var data = DataAccess.getDataDapper.LoadList<DriverYearEndReport,object>(YTDCalc
                .Replace($"BETWEEN '2020-01-01' AND '2020-01-01'", $"BETWEEN '{dStartDate:yyyy-MM-dd}' AND '{dEndDate:yyyy-MM-dd}'").Replace("'01MC01'", $"'{EscapedCarrier()}'"), null);
            var count = data.Count();

            return data;
        }
        /// <summary>
        /// A three-argument call binds here rather than to the DataSet overload, because that one
        /// would need the default for strNow.
        /// </summary>
        public static DataTable getDriverYTD(object startDate, object endDate,bool sqlNow = false)
        {
            DateTime dStartDate = DateTime.TryParse(startDate.ToString(), out var parsedStart) ? parsedStart : default(DateTime);
            DateTime dEndDate = DateTime.TryParse(endDate.ToString(), out var parsedEnd) ? parsedEnd : default(DateTime);

            var dt = DataAccess.getData.get_dt(YTDCalc
                .Replace($"BETWEEN '2020-01-01' AND '2020-01-01'", $"BETWEEN '{dStartDate:yyyy-MM-dd}' AND '{dEndDate:yyyy-MM-dd}'").Replace("'01MC01'", $"'{EscapedCarrier()}'"));
            var count = dt.Rows.Count;
          
            return dt;
        }
        /// <summary>
        /// Reached only when both flags are passed, since shorter calls bind to the other
        /// overloads.
        /// </summary>
        public static DataSet getDriverYTD(object startDate, object endDate, bool sqlNow = false,bool strNow = false)
        {
            DateTime dStartDate = DateTime.TryParse(startDate.ToString(), out var parsedStart) ? parsedStart : default(DateTime);
            DateTime dEndDate = DateTime.TryParse(endDate.ToString(), out var parsedEnd) ? parsedEnd : default(DateTime);

            var oriSQL = YTDCalc
                .Replace($"BETWEEN '2020-01-01' AND '2020-01-01'", $"BETWEEN '{dStartDate:yyyy-MM-dd}' AND '{dEndDate:yyyy-MM-dd}'").Replace("'01MC01'", $"'{EscapedCarrier()}'");

            // Each entry rewrites only the GROUP BY clauses: Where_Gl totals expenses per month
            // and chart-of-accounts number and loads per month, Where_Driver per driver and year,
            // Where_Year per year, Where_SettleDate per driver and settlement month. The search
            // text must match exactly, including the trailing space after dSelectExpenseType, or
            // that variant keeps the original grouping.
            var dic = new Dictionary<string, string>
            {
                { "Where_Gl" ,oriSQL.Replace($"GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDate))", "GROUP BY EXTRACT(YEAR_MONTH FROM LoadDate))").Replace("GROUP BY DriverID, EXTRACT(YEAR_MONTH FROM dExpenseDate), dSelectExpenseType ", "GROUP BY EXTRACT(YEAR_MONTH FROM dExpenseDate), ChartOfAccNumber ")},
                { "Where_Driver" ,oriSQL.Replace($"GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDate))", "GROUP BY LoadDriver1,YEAR(LoadDate))").Replace("GROUP BY DriverID, EXTRACT(YEAR_MONTH FROM dExpenseDate), dSelectExpenseType ", "GROUP BY DriverID,YEAR(dExpenseDate), ChartOfAccNumber ")},
                { "Where_Year" ,oriSQL.Replace($"GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDate))", "GROUP BY YEAR(LoadDate))").Replace("GROUP BY DriverID, EXTRACT(YEAR_MONTH FROM dExpenseDate), dSelectExpenseType ", "GROUP BY YEAR(dExpenseDate), ChartOfAccNumber ")},
                { "Where_SettleDate" ,oriSQL.Replace($"GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDate))", "GROUP BY LoadDriver1,EXTRACT(YEAR_MONTH FROM LoadDriver1SettleDate))").Replace("GROUP BY DriverID, EXTRACT(YEAR_MONTH FROM dExpenseDate), dSelectExpenseType ", "GROUP BY DriverID,EXTRACT(YEAR_MONTH FROM SettleDate), ChartOfAccNumber ")},
            };
            // The command text is the original query followed by the four variants, separated by
            // semicolons, so the first result table holds the unregrouped report.
            var Extra_Sql = string.Join(";", dic.Select(x => x.Value));
            var dataSet = new DataSet();
            var dt = DataAccess.getData.get_DataSet(oriSQL + ";" + Extra_Sql);

            return dt;
        }
    }
}
