/*
 * Holds static flags, selected names and a loads table that all settlement windows share, plus a
 * nested helper that turns a truck number into its owner's contact text. The helper reads the
 * in-memory truck and owner tables on Helper. owner_info first reads owner_number, which looks up
 * tr_number, so tr_number must be set before either property is read.
 */
using ELNEBEX.BusinessLogic;
using Syncfusion.Windows.Forms;
using System;
using System.Data;
using System.Linq;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : MetroForm
    {
        public static bool isDriverSettlement = false;
        public static bool refreshDriverSettlement = false;
        public static bool refreshDispatcherSettlement = false;
        public static bool isDispatcherSettlement = false;
        public static bool refreshOwnerSettlement = false;
        public static bool isOwnerSettlement = false;
        public static string driver_SelectedForSettlement = "";
        public static string dispatcher_SelectedForSettlement = "";
        public static string owner_SelectedForSettlement = "";
        public static string isDriverNumberSummaryInfoPage = "";
        /// <summary>
        /// Static and created once, so every form instance reads and replaces the same table.
        /// </summary>
        public static DataTable all_loads_now = new DataTable();

        private class get_owner_info_from_truck_number
        {
            public string tr_number { get; set; }

            public string owner_number
            {
                get
                {
                    string _owner_number = "";
                    // Single quotes are doubled so the value stays a literal inside the
                    // DataTable.Select filter, e.g. O'Neil becomes 'O''Neil'.
                    DataRow[] result = Helper.master_Trucks.Select($"TrNumber = '{tr_number?.Replace("'", "''")}'");
                    // Only the first matching truck row is used; no match returns an empty string.
                    if (result.Count() > 0)
                    {
                        _owner_number = result[0]["OwnerID"].ToString();
                    }
                    return _owner_number;
                }
            }

            public string owner_info
            {
                get
                {
                    string _owner_info = "";
                    // Skips the owner lookup when the truck is unknown or has no owner ID.
                    if (!string.IsNullOrWhiteSpace(owner_number))
                    {
                        DataRow[] result = Helper.master_Owners.Select($"sStaffNumber = '{owner_number.Replace("'", "''")}'");
                        if (result.Count() > 0)
                        {
                            // Builds text like "first last Tel: phone" from the first matching
                            // owner row.
                            _owner_info = result[0]["sFirstName"].ToString()
                                + " " + result[0]["sLastName"].ToString()
                                + " Tel: " + result[0]["sPhone"].ToString();
                        }
                    }
                    return _owner_info;
                }
            }
        }
    }
}
