/*
 * Holds nested record types and static state shared by every frmSafety instance. SingleCellUpdater
 * turns a department, a column and a row ID into a one-column UPDATE plus a readable action
 * message. Callers must supply the @UPDValue and @MC parameters.
 */
using System.Collections.Generic;
using Syncfusion.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        private static bool increasing = true;
        private static double opacity = 0.9;
        /// <summary>
        /// One static list, so every form instance reads and changes the same document records.
        /// </summary>
        public static List<DeptDocuments> Documents = [];
        public class DeptDocuments
        {
            public long Doc_ID { get; set; }
            public string Doc_Name { get; set; }
            public string Doc_Size { get; set; }
            public string Doc_Date { get; set; }
            public string LoadNumber { get; set; }
            public string OtherIDNumber { get; set; }
            public string Doc_Dept { get; set; }
            public string Doc_MC { get; set; }
            public string Doc_Title { get; set; }
        }
        public class SingleCellUpdater
        {
            public double ID { get; set; }
            public string Dept { get; set; }
            public string ColumnName { get; set; }
            public string ColumnAKA { get; set; }
            public string DriverTruckTrailer { get; set; }
            public string NewValue { get; set; }
            /// <summary>
            /// Trim('s') strips 's' from both ends of Dept, so Dept "Trucks", DriverTruckTrailer
            /// "T12", ColumnAKA "Plate" and NewValue "ABC" give "Updating Truck T12's Plate to
            /// ABC".
            /// </summary>
            public string ActionTaken => "Updating " + Dept?.Trim('s') + " " + DriverTruckTrailer + "'s " + ColumnAKA + " to " + NewValue;
            /// <summary>
            /// Wraps the column name in backticks and doubles any backtick inside it, so "a`b"
            /// becomes "`a``b`". A null name becomes a pair of empty backticks.
            /// </summary>
            private string QuotedColumnName => "`" + (ColumnName ?? "").Replace("`", "``") + "`";
            public string SQL
            {
                get
                {
                    // A Dept other than Drivers, Trucks or Trailers (exact case) yields this empty
                    // string.
                    string sqlGo = "";
                    if (Dept == "Drivers")
                    {
                        sqlGo = $"UPDATE tblDrivers SET {QuotedColumnName} = @UPDValue WHERE DriverID = '{ID}' AND MC_Number = @MC;";
                    }
                    else if (Dept == "Trucks")
                    {
                        sqlGo = $"UPDATE tblTrucks SET {QuotedColumnName} = @UPDValue WHERE TruckID = '{ID}' AND TrMC = @MC;";
                    }
                    else if (Dept == "Trailers")
                    {
                        sqlGo = $"UPDATE tblTrailers SET {QuotedColumnName} = @UPDValue WHERE TrailerID = '{ID}' AND TrailMC = @MC;";
                    }
                    return sqlGo;
                }
            }
            public bool Select { get; set; } = true;
            public string extraMsg { get; set; }
        }
        public class selectedSafetyDriverInfo
        {
            public string driverNumber { get; set; }
            public string driverPhone { get; set; }
            public string driverPhoneTextFormatted { get; set; }
            public string driverEmail { get; set; }
            public string driverName { get; set; }
        }
    }
}
