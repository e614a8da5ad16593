/*
 * Plain data record that ties a dispatcher to a driver for an assignment period. It also carries a
 * target amount with its own date range, the carrier key, and who submitted it and when.
 * getData.assignDispatcherDrivers returns it, and AssignDispatcherTruckToDriver reads its
 * Dispatcher.
 */
using System;


namespace ELNEBEX.BusinessLogic.Assign
{
    public class AssignDispatcherDrivers
    {
        #region variables that are used or accessed
        public long AssignDispatchersDriversID { get; set; }
        public string Dispatcher { get; set; }
        public string Driver { get; set; }
        public DateTime AssignDateFrom { get; set; }
        public DateTime AssignDateTo { get; set; }
        public double TargetAmount { get; set; }
        public DateTime TargetDateFrom { get; set; }
        public DateTime TargetDateTo { get; set; }

        public string MC_Number { get; set; }
        public string submittedBy { get; set; }
        public DateTime submittedTime { get; set; }

        #endregion variables

        #region construct and destruct
        public AssignDispatcherDrivers()
        {

        }
        #endregion construct and destruct

    }
}
