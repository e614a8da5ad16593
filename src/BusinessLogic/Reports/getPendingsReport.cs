/*
 * Summarizes loads that are waiting on paperwork into three totals: no bill of lading yet, ready
 * to invoice, and invoiced but not factored. The constructor does all the work. It takes or
 * fetches a loads table, adds a combined last-stop timestamp column, and derives a cutoff from the
 * first row's NowTime. It then filters the table three times with DataView row filters and sums
 * each subset's charges. Results go into PendingReport in the order BOL, Invoice, Factor, and BOLs
 * exposes the first entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Reports
{
    public class getPendingsReport
    {
        /// <summary>
        /// One summary line holding a label, the number of matching rows, and the sum of their
        /// charges.
        /// </summary>
        public class resultReport
        {
            public string reportName { get; set; }
            public int count { get; set; }
            public double amount { get; set; }
        }


        List<resultReport> pendingReport;
        resultReport bols;
        public resultReport BOLs
        {
            get
            {
                return bols;
            }
        }

        public List<resultReport> PendingReport
        {
            get
            {
                return pendingReport;
            }
        }

        /// <summary>
        /// All work runs at construction. When the table ends up empty, the list stays empty and
        /// BOLs stays null.
        /// </summary>
        public getPendingsReport(DataTable _loads = null, string MC = "010101")
        {

            pendingReport = new List<resultReport>();

            // A table with fewer than ten columns is treated as unusable and replaced by the
            // "Loads" query looked up under "55000".
            if (_loads == null || _loads.Columns.Count < 10)
            {
                string queryTag = "";
                DataAccess.getData.xmlTableQueryDictionary("55000").TryGetValue("Loads",out queryTag);
                _loads = DataAccess.getData.get_dt(queryTag);
            }

            if (_loads == null || _loads.Columns.Count < 1 || _loads.Rows.Count < 1)
            { return; }

            DataTable dt = _loads;

            

            if (!dt.Columns.Contains("LoadLastStopDateTime"))
            {
                // The expression column joins the date and time text into a DateTime so the
                // filters below can compare it. It is added to the caller's own table, and the
                // Contains check stops a second pass over the same table from adding it twice.
                dt.Columns.Add("LoadLastStopDateTime", typeof(DateTime), "LoadLastStopDate + ' ' + LoadLastStopTime");
            }


            // The cutoff is the first row's NowTime moved back five hours. Only loads whose last
            // stop is at or before the cutoff are counted.
            DateTime queryTime = DateTime.Parse(dt.Rows[0]["NowTime"].ToString());
            queryTime = queryTime.AddHours(-5);
            string qTime = queryTime.ToString("yyyy-MM-dd HH:mm:ss");

            //Fetch BOLs
            DataTable bdt = new DataView(dt, "BOL IS NULL AND LoadLastStopDateTime <= '" + qTime + "' AND Cancelled IS NULL", "", DataViewRowState.CurrentRows).ToTable();

            
            var bdtValues = bdt.AsEnumerable().Cast<DataRow>().Select(dr => new { dr, loadAmt = System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadAmount"].ToString()) ? "0" : dr["LoadAmount"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadLumper"].ToString()) ? "0" : dr["LoadLumper"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadDetention"].ToString()) ? "0" : dr["LoadDetention"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadTONU"].ToString()) ? "0" : dr["LoadTONU"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadOther1"].ToString()) ? "0" : dr["LoadOther1"].ToString())})
                                                    .Where(a => a.dr["LoadNumber"].ToString() != "")
                                                    .Select(a => new { loadAmt = a.loadAmt, ldNumber = a.dr["LoadNumber"].ToString()});
            double amt = 0;
            foreach(var a in bdtValues)
            {
                amt += a.loadAmt;
            }


            
            bols = new resultReport() { reportName = "BOL" , count = bdt.Rows.Count, amount = amt };
            pendingReport.Add(bols);



            //Fetch Invoice 
            DataTable idt = new DataView(dt, "BOL = 'BOL' AND RateConfirmation = 'Confirmation' AND LoadInvoiceAmount = 0 AND (doNotInvoice IS NULL OR NOT doNotInvoice = 'Yes') AND LoadLastStopDateTime <= '" + qTime + "' AND Cancelled IS NULL AND NOT LoadDriver1 IS NULL AND NOT LoadDispatcher IS NULL AND NOT LoadTruck IS NULL"
                                         , "", DataViewRowState.CurrentRows).ToTable();
            // Invoice candidates have a BOL and a confirmation, no invoice amount yet, and no
            // 'Yes' in doNotInvoice (null or any other value passes). They also need a driver,
            // dispatcher and truck assigned, and the same charge sum applies.
            var idtValues = idt.AsEnumerable().Cast<DataRow>().Select(dr => new { dr, loadAmt = System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadAmount"].ToString()) ? "0" : dr["LoadAmount"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadLumper"].ToString()) ? "0" : dr["LoadLumper"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadDetention"].ToString()) ? "0" : dr["LoadDetention"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadTONU"].ToString()) ? "0" : dr["LoadTONU"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadOther1"].ToString()) ? "0" : dr["LoadOther1"].ToString()) })
                                                   .Where(a => a.dr["LoadNumber"].ToString() != "")
                                                   .Select(a => new { loadAmt = a.loadAmt, ldNumber = a.dr["LoadNumber"].ToString() });
            // amt is reset so each total covers only its own subset.
            amt = 0;
            foreach (var a in idtValues)
            {
                amt += a.loadAmt;
            }

            resultReport invoices = new resultReport() { reportName = "Invoice", count = idt.Rows.Count, amount = amt };
            pendingReport.Add(invoices);


            //Fetch Factor
            DataTable fdt = new DataView(dt, "BOL = 'BOL' AND RateConfirmation = 'Confirmation' AND NOT LoadInvoiceAmount = 0 AND LoadFactoredAmount = 0 AND (doNotInvoice IS NULL OR NOT doNotInvoice = 'Yes') AND (doNotFactor IS NULL OR NOT doNotFactor = 'Yes') AND LoadLastStopDateTime <= '" + qTime + "' AND Cancelled IS NULL"
                                         , "", DataViewRowState.CurrentRows).ToTable();
            // Factor candidates are already invoiced (nonzero LoadInvoiceAmount) but have no
            // factored amount and no 'Yes' in doNotInvoice or doNotFactor. Unlike invoices, they
            // need no assigned driver, dispatcher or truck.
            var fdtValues = fdt.AsEnumerable().Cast<DataRow>().Select(dr => new { dr, loadAmt = System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadAmount"].ToString()) ? "0" : dr["LoadAmount"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadLumper"].ToString()) ? "0" : dr["LoadLumper"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadDetention"].ToString()) ? "0" : dr["LoadDetention"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadTONU"].ToString()) ? "0" : dr["LoadTONU"].ToString()) + System.Convert.ToDouble(string.IsNullOrWhiteSpace(dr["LoadOther1"].ToString()) ? "0" : dr["LoadOther1"].ToString()) })
                                                   .Where(a => a.dr["LoadNumber"].ToString() != "")
                                                   .Select(a => new { loadAmt = a.loadAmt, ldNumber = a.dr["LoadNumber"].ToString() });
            amt = 0;
            foreach (var a in fdtValues)
            {
                amt += a.loadAmt;
            }

            // Added last, so when loads were present PendingReport ends with the factor line.
            resultReport factors = new resultReport() { reportName = "Factor", count = fdt.Rows.Count, amount = amt };
            pendingReport.Add(factors);


        }
    }
}
