/*
 * Holds one staff member's record, including pay fields, and finds a staff member by staff number
 * in the shared Helper.master_DispatcherList. isActive treats a blank end date as active. The
 * string indexer gives access to any property by name through reflection.
 */
using System.Collections.Generic;
using System.Linq;

namespace ELNEBEX.BusinessLogic.classes
{
    public class Staff
    {
        public long StaffID { get; set; }
        public string sFirstName { get; set; }
        public string sLastName { get; set; }
        public string sAddress { get; set; }
        public string sCity { get; set; }
        public string sState { get; set; }
        public string sZip { get; set; }
        public string sPhone { get; set; }
        public string sPhone2 { get; set; }
        public string sStaffNumber { get; set; }
        public string sEmailAddress { get; set; }
        public string cellPhoneProvider { get; set; }
        public string sAddressSingleLine { get; set; }
        public string sStartDate { get; set; }
        public string sEndDate { get; set; }

        public string sStaffWorkEmail { get; set; }
        public string sStaffOther1 { get; set; }
        public string sStaffOther2 { get; set; }
        public string sStaffOther3 { get; set; }
        public string sStaffOther4 { get; set; }
        public string sStaffOther5 { get; set; }
        public string unik_Field_Added { get; set; }
        public string MC_Number { get; set; }
        public string SSN { get; set; }
        public string EIN { get; set; }
        public string DateOfBirth { get; set; }
        public string sStaffPayPercent { get; set; }
        public string sStaffPayPlan { get; set; }
        public double sStaffSalary { get; set; }
        public double sStaffHourlyRate { get; set; }
        /// <summary>
        /// Blank or whitespace sEndDate means active; any text, parsed or not, means inactive.
        /// </summary>
        public bool isActive
        {
            get
            {
                bool isActive = false;
                if (string.IsNullOrWhiteSpace(sEndDate)) { isActive = true; }
                return isActive;
            }
        }

        /// <summary>
        /// Matches sStaffNumber exactly and case-sensitively and returns the first match in list
        /// order. That is the same object held in the list, so changes to it show up there. With no
        /// match it returns a new empty Staff, whose StaffID is 0 and whose null sEndDate makes
        /// isActive true.
        /// </summary>
        public static Staff thisStaff(string staffNumber, string staffFirstName = "", string staffLastName = "")
        {
            var result = new Staff() { };
            List<Staff> matchingStaff = Helper.master_DispatcherList.Where(_ => _.sStaffNumber == staffNumber).Select(_ => _).ToList();
            if (matchingStaff.Count > 0) { result = matchingStaff[0]; }
            return result;
        }

        /// <summary>
        /// Looks the property up by exact name on each call; an unknown name throws, and a set
        /// needs the property's own type, such as double for sStaffSalary.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
