/*
 * Plain data record that ties a driver to a truck for an assignment period, with the carrier key
 * and who submitted it and when. getData.assignTruckDrivers returns it, and
 * AssignDispatcherTruckToDriver reads its Truck.
 */
using System;


namespace ELNEBEX.BusinessLogic.Assign
{
    public class AssignTruckDrivers
    {
        #region variables that are used or accessed
        public long AssignDriversTrucksID { get; set; }
        public string Driver { get; set; }
        public string Truck { get; set; }
        public DateTime AssignDateFrom { get; set; }
        public DateTime AssignDateTo { get; set; }

        public string MC_Number { get; set; }
        public string submittedBy { get; set; }
        public DateTime submittedTime { get; set; }

        #endregion variables

        #region construct and destruct
        public AssignTruckDrivers()
        {

        }
        #endregion construct and destruct

    }
}
