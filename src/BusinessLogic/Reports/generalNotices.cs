/*
 * Gathers one company's dashboard figures in a single database round trip. get_the_ready_reports
 * joins five shared Helper queries and one pickups query built here into a semicolon-separated
 * batch. It then reads the result tables by position into a generalNoticesData. A table that is
 * missing or has no rows leaves its fields at zero or null. The method also sets
 * loadsReadyToInvoice.
 */
using System.Data;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.Reports
{
    public class generalNotices
    {
        public class monthlyRevenue
        {
            public int Year { get; set; }

            public int Month { get; set; }

            public double Revenue { get; set; }
        }


        public static generalNoticesData get_the_ready_reports( string MC)
        {
            generalNoticesData r = new generalNoticesData();

            // Per LoadDate, this totals LoadAmount and counts loads for the given company. The
            // window runs from 45 days before the current date to 7 days after it. MC is escaped
            // the same way ReportSQL escapes it.
            string _pickups = "SELECT SUM(LoadAmount) AS LoadAmt,COUNT(LoadNumber) AS LoadCount,LoadDate FROM tblLoads1  WHERE LoadThisCo = '" + (MC ?? "").Replace("\\", "\\\\").Replace("'", "''") + "' AND LoadDate BETWEEN DATE_ADD(CURDATE(), INTERVAL -45 DAY) AND DATE_ADD(CURDATE(), INTERVAL 7 DAY) GROUP BY LoadDate";

            // Result tables come back in statement order. Index 0 is readyToInvoice, then
            // readyToFactor, bolPending, confirmationPending and invoiceAge, and index 5 is the
            // pickups query. Reordering this batch shifts every read below.
            DataSet ds = DataAccess.getData.get_DataSet( Helper.readyToInvoice + ";" + Helper.readyToFactor + ";" + Helper.bolPending + ";" + Helper.confirmationPending + ";" + Helper.invoiceAge + ";" + _pickups);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read. InvAmount and InvCount go through their text form,
                // so they must hold numeric values for Convert to succeed.
                r.readyToInvoiceAmount = System.Convert.ToDouble(ds.Tables[0].Rows[0]["InvAmount"].ToString());
                r.readyToInvoiceCount = System.Convert.ToInt32(ds.Tables[0].Rows[0]["InvCount"].ToString());
            }

            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {
                r.readyToFactorAmount = System.Convert.ToDouble(ds.Tables[1].Rows[0]["InvAmount"].ToString());
                r.readyToFactorCount = System.Convert.ToInt32(ds.Tables[1].Rows[0]["InvCount"].ToString());
            }

            if (ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0)
            {
                r.readyForBOLAmount = System.Convert.ToDouble(ds.Tables[2].Rows[0]["InvAmount"].ToString());
                r.readyForBOLCount = System.Convert.ToInt32(ds.Tables[2].Rows[0]["InvCount"].ToString());
            }

            if (ds.Tables.Count > 3 && ds.Tables[3].Rows.Count > 0)
            {
                r.readyForConfirmationAmount = System.Convert.ToDouble(ds.Tables[3].Rows[0]["InvAmount"].ToString());
                r.readyForConfirmationCount = System.Convert.ToInt32(ds.Tables[3].Rows[0]["InvCount"].ToString());
            }

            if(ds.Tables.Count > 4 && ds.Tables[4].Rows.Count > 0)
            {
                // The invoice-age result is kept as a whole table, unconverted.
                r.invoiceAges = ds.Tables[4];
            }

            if(ds.Tables.Count > 5 && ds.Tables[5].Rows.Count > 0)
            {
                // Pickups keep one row per LoadDate in the window, with LoadAmt and LoadCount.
                r.pickUps = ds.Tables[5];
            }

            try
            {
                // Set to "Yes" when the ready-to-invoice amount is nonzero, otherwise to an empty
                // string. The empty case includes a missing first table.
                loadsReadyToInvoice = r.readyToInvoiceAmount != 0 ? "Yes": "";
            }
            catch
            { }

            return r;
        }


        /// <summary>
        /// Amount and count pairs stay at 0, and both tables stay null, when the matching result is
        /// missing or empty.
        /// </summary>
        public class generalNoticesData
        {
            public double readyToInvoiceAmount { get; set; }
            public int readyToInvoiceCount { get; set; }
            public double readyToFactorAmount { get; set; }
            public int readyToFactorCount { get; set; }
            public double readyForBOLAmount { get; set; }
            public int readyForBOLCount { get; set; }
            public double readyForConfirmationAmount { get; set; }
            public int readyForConfirmationCount { get; set; }

            public DataTable invoiceAges { get; set; }

            public DataTable pickUps { get; set; }
        }




        public class _values
        {
            public double value { get; set; }
            public int valueCount { get; set; }
        }



    }
}
