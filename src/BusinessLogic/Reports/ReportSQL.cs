/*
 * Turns a stored report query template into runnable SQL by filling its placeholders from the
 * filter values held on the object. The SQLexe getter reads SQL, puts the quoted MC value in place
 * of '01MC01', expands each list placeholder into a comma-separated quoted list, and rewrites a
 * fixed BETWEEN clause with the requested date range. SQL must be set before SQLexe is read,
 * because Replace is called on it directly.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Reports
{
    class ReportSQL
    {
        public string MC { get; set; }

        public string[] LoadNumber { get; set; }

        public string startDate { get; set; }

        public string endDate { get; set; }

        public string[] DriverNumber { get; set; }

        public string[] TruckNumber { get; set; }

        public string[] TrailerNumber { get; set; }

        public string[] DispatcherNumber { get; set; }

        public string[] OwnerNumber { get; set; }
        public string[] InvoiceNumber { get; set; }

        public string[] BrokerNumber { get; set; }

        public string[] DepartmentNumber { get; set; }

        public string SQL { get; set; }

        [JsonIgnore]
        private string sqlexe;
        /// <summary>
        /// Computed on every read and left out of JSON, so only the raw template and the filters
        /// are serialized.
        /// </summary>
        [JsonIgnore]
        public string SQLexe {

            get
            {
                // Single quotes and backslashes in MC are doubled before it is wrapped in quotes,
                // and a null MC becomes an empty quoted string.
                string sql = this.SQL.Replace("'01MC01'", "'" + (MC ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'");

                string sDate = "";
                string eDate = "";

                System.Collections.Generic.Dictionary<string, string[]> dict = new System.Collections.Generic.Dictionary<string, string[]>();

                dict.Add("'LoadNumberHolder'", this.LoadNumber);

                dict.Add("'DriverNumberHolder'", this.DriverNumber);

                dict.Add("'TruckNumberHolder'", this.TruckNumber);

                dict.Add("'TrailerNumberHolder'", this.TrailerNumber);

                dict.Add("'DispatcherNumberHolder'", this.DispatcherNumber);

                dict.Add("'OwnerNumberHolder'", this.OwnerNumber);

                dict.Add("'InvoiceNumberHolder'", this.InvoiceNumber);

                dict.Add("'BrokerNumberHolder'", this.BrokerNumber);

                dict.Add("'DepartmentNumberHolder'", this.DepartmentNumber);


                // The template is expected to hold each placeholder already inside quotes, so
                // replacing the bare name with values joined by ',' yields a quoted list. For
                // example, {"A1", " ", "O'Neil"} becomes 'A1','O''Neil'. A null array leaves its
                // placeholder untouched, and an array holding only blank entries turns it into ''.
                foreach (var kv in dict)
                {
                    string ph = kv.Key.Replace("'", "");
                    try
                    {
                        if (kv.Value != null)
                        {
                            string[] a = kv.Value.Where(d => d != null && !string.IsNullOrWhiteSpace(d)).Select(d => d.Replace("\\", "\\\\").Replace("'", "''").Trim()).ToArray<string>();

                            sql = sql.Replace(ph, string.Join("','", a));
                        }
                    }
                    catch { }
                }


                DateTime sd,ed;
                // The range is rewritten only when startDate parses. The end defaults to the start
                // and takes endDate only when it is strictly later, so an end that is earlier or
                // equal gives a one-day range.
                if(!string.IsNullOrWhiteSpace(this.startDate) && DateTime.TryParse(this.startDate, out sd))
                {
                    sDate = sd.ToString("yyyy-MM-dd");
                    eDate = sDate;

                    if(!string.IsNullOrWhiteSpace(this.endDate) && DateTime.TryParse(this.endDate, out ed) && ed > sd)
                    {
                        eDate = ed.ToString("yyyy-MM-dd");
                    }

                    sql = sql.Replace("BETWEEN '2020-01-01' AND '2020-01-01'", "BETWEEN '" + sDate + "' AND '" + eDate + "'");
                    
                }

                return sql;
            }
            
        }



    }

}
