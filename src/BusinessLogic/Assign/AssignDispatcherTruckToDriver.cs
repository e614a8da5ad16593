/*
 * Gathers, for one driver, the dispatcher and truck assignments and the two pay percentages tied
 * to them. The constructor does all the work at once: it loads both assignment records through
 * getData, then reads the dispatcher's sStaffPayPercent from tblStaff and the driver's
 * DispatchPercent from tblDrivers. Both lookups are filtered by the current carrier in
 * Helper.carrier.Item1, and every value put into the SQL text goes through sqlValue first. The
 * getters only expose what the constructor stored.
 */
using System;
using System.Data;

using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.Assign
{
    public class AssignDispatcherTruckToDriver
    {
        #region variables that are used or accessed
        public static bool enforceAutoAssign = false;
        public static bool enforceAutoAssignDispatcher = false;

        string driver_number;
        string truck_number;
        string dispatcher_number;

        AssignTruckDrivers assign_driver_truck;
        AssignDispatcherDrivers assign_driver_dispatcher;

        double driver_percent_fee = 0;
        double dispatcher_percent_fee = 0;
        #endregion variables

        #region getter
        public string driver_Number { get { return driver_number; } }
        /// <summary>
        /// Reads the Truck of the loaded assignment, so it reflects whatever record getData
        /// returned for this driver.
        /// </summary>
        public string truck_Number { get { return assign_Driver_Truck.Truck; } }
        public string dispatcher_Number { get { return assign_Driver_Dispatcher.Dispatcher; } }

        public AssignTruckDrivers assign_Driver_Truck { get { return assign_driver_truck; } }
        public AssignDispatcherDrivers assign_Driver_Dispatcher { get { return assign_driver_dispatcher; } }

        public double driver_Percent_Fee { get { return driver_percent_fee; } }
        public double dispatcher_Percent_Fee { get { return dispatcher_percent_fee; } }
        #endregion getter


        #region construct and destruct
        public AssignDispatcherTruckToDriver(string driver_id)
        {
            AssignDispatcherDrivers assign_driver_dispatcher = getData.assignDispatcherDrivers(driver_id);
            AssignTruckDrivers assign_driver_truck = getData.assignTruckDrivers(driver_id);

            this.driver_number = driver_id;

            this.assign_driver_dispatcher = assign_driver_dispatcher;
            this.assign_driver_truck = assign_driver_truck;

            this.dispatcher_percent_fee = 0;
            this.driver_percent_fee = 0;

            // The staff lookup runs only when the assignment names a dispatcher; otherwise
            // dispatcher_percent_fee stays 0.
            if (!string.IsNullOrWhiteSpace(assign_driver_dispatcher.Dispatcher))
            {
                var dt = getData.get_dt("SELECT sStaffPayPercent FROM tblStaff WHERE MC_Number = '" + sqlValue(Helper.carrier.Item1) + "' AND sStaffNumber = '" + sqlValue(assign_driver_dispatcher.Dispatcher) + "' LIMIT 1");
                if (dt.Rows.Count > 0)
                {
                    var percentText = dt.Rows[0]["sStaffPayPercent"].ToString();
                    // A blank column parses as 0 and "12.5" gives 12.5; double.Parse uses the
                    // current culture and throws on text that is not a number.
                    this.dispatcher_percent_fee = double.Parse(!string.IsNullOrWhiteSpace(percentText) ? percentText : "0");
                }
            }

            // The driver's percent is looked up whether or not a dispatcher was found.
            DataTable dt2 = getData.get_dt("SELECT DispatchPercent FROM tblDrivers WHERE MC_Number = '" + sqlValue(Helper.carrier.Item1) + "' AND DriverNumber = '" + sqlValue(driver_id) + "' LIMIT 1");
            if (dt2.Rows.Count > 0)
            {
                var percentText = dt2.Rows[0]["DispatchPercent"].ToString();
                this.driver_percent_fee = double.Parse(!string.IsNullOrWhiteSpace(percentText) ? percentText : "0");
            }
        }

        #endregion construct and destruct

        /// <summary>
        /// Doubles each backslash and each single quote so the text fits inside a single-quoted SQL
        /// literal, e.g. a'b becomes a''b; Convert.ToString turns null into an empty string.
        /// </summary>
        static string sqlValue(object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}
