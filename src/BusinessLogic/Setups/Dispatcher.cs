/*
 * Extends Person with a dispatcher or staff number, a pay plan, the owning company, staff pay
 * figures and a nested login record. DispatcherKey joins the carrier's MC number with the
 * dispatcher number to give one identifier. isMissing checks the personal, pay and login fields
 * and returns one label per line for each gap.
 */
using ELNEBEX.BusinessLogic.settlements;

namespace ELNEBEX.BusinessLogic.Setups
{
    public class Dispatcher : Person
    {
        public string DispatcherNumber { get; set; }
        public PayPlan PayPlanInfo { get; set; }
        public Company CompanyInfo { get; set; }
        public string DBA_Name { get; set; }
        public string EIN_Number { get; set; }
        /// <summary>
        /// Joins MC_Number and DispatcherNumber with an underscore: "123456" and "7" give
        /// "123456_7". A null part becomes empty, so a missing number gives "123456_".
        /// </summary>
        public string DispatcherKey
        {
            get { return MC_Number + "_" + DispatcherNumber; }
        }
        /// <summary>
        /// Login record for the dispatcher. Every value is a string, including Locked and
        /// UserLevel. isMissing checks only UserName, Password and UserLevel.
        /// </summary>
        public class logInfo
        {
            public string IP_ID { get; set; }
            public string UserName { get; set; }
            public string Password { get; set; }
            public string UserLevel { get; set; }
            public string Locked { get; set; }
            public string staffNum { get; set; }
        }
        public logInfo LogInfo { get; set; }


        /// <summary>
        /// The plan name says which pay amount applies. Only the percent plan's value is checked,
        /// in isMissing.
        /// </summary>
        public string sStaffPayPlan { get; set; }
        public double sStaffSalary { get; set; }
        public double sStaffHourlyRate { get; set; }
        public double sStaffPayPercent { get; set; }

        
        
            /// <summary>
            /// Returns labels for missing data, one per line, and an empty string when nothing is
            /// missing.
            /// </summary>
            public string isMissing
        {
            get
            {
                string returned = "";
                if (string.IsNullOrWhiteSpace(DispatcherNumber)) { returned += "Dispatcher or Staff Number\n"; }
                if (string.IsNullOrWhiteSpace(FirstName)) { returned += "First Name\n"; }
                if (string.IsNullOrWhiteSpace(LastName)) { returned += "Last Name\n"; }
                if (string.IsNullOrWhiteSpace(Address)) { returned += "Street Address\n"; }
                if (string.IsNullOrWhiteSpace(City)) { returned += "City\n"; }
                if (string.IsNullOrWhiteSpace(State)) { returned += "State\n"; }
                if (string.IsNullOrWhiteSpace(Zip)) { returned += "Zip\n"; }
                if (string.IsNullOrWhiteSpace(Email)) { returned += "Email Address\n"; }
                if (string.IsNullOrWhiteSpace(CellPhone)) { returned += "Cell Phone\n"; }
                // A date before 1900-01-01 counts as missing; an unset DateTime (0001-01-01) falls
                // in that range.
                if (DOB < new System.DateTime(1900,01,01)) { returned += "Valid Date of Birth is missing\n"; }
                if (string.IsNullOrWhiteSpace(SSN)) { returned += "Social Security Number\n"; }
                if (StartDate < new System.DateTime(1900, 01, 01)) { returned += "Valid Start Date is missing\n"; }
                if (string.IsNullOrWhiteSpace(sStaffPayPlan)) { returned += "Pay Plan\n"; }
                // The plan name is compared case-insensitively, and ?. skips a null plan, which
                // the line above already reports.
                if (sStaffPayPlan?.ToLower() == "percent" && sStaffPayPercent == 0) { returned += "Pay Plan Percentage is 0.00%\n"; }
                // A null LogInfo makes all three login checks fail, which adds three lines.
                if (LogInfo?.UserName == null ||  string.IsNullOrWhiteSpace(LogInfo?.UserName)) { returned += "Login user name is required\n"; }
                if (LogInfo?.Password == null ||  string.IsNullOrWhiteSpace(LogInfo?.Password)) { returned += "Login password is required\n"; }
                if (LogInfo?.UserLevel == null || string.IsNullOrWhiteSpace(LogInfo?.UserLevel)) { returned += "Login user level is required\n"; }
                return returned;
            }
        }
    }
}
