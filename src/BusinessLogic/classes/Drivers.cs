/*
 * Holds one driver's profile, pay plan and fee settings as plain string properties, with a
 * string-keyed indexer that reads or writes any property by name through reflection. A driver
 * counts as active only while EndDate is null, empty or whitespace. The static lookup thisDriver
 * searches the shared Helper.master_DriverList by driver number and hands back either the matching
 * object itself or an empty driver, so that list must be filled before lookups are made.
 */
using System.Collections.Generic;
using System.Linq;

namespace ELNEBEX.BusinessLogic.classes
{
    public class Drivers
    {
        public long DriverID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string CellPhone { get; set; }
        public string HomePhone { get; set; }
        public string EmailAddress { get; set; }
        public string DOB { get; set; }
        public string SSN { get; set; }
        public string DriverLicense { get; set; }
        public string DriverLicenseState { get; set; }
        public string ExpDate { get; set; }
        public string MedicalCardExpDate { get; set; }
        public string DBAName { get; set; }
        public string EIN { get; set; }
        public string DriverNumber { get; set; }
        public string TruckID { get; set; }
        public string FuelCard { get; set; }
        public string FullName { get; set; }
        public string DriverCode { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string MaritalStatus { get; set; }
        public string Dependents { get; set; }
        public string ACHRoutingNumber { get; set; }
        public string WireRoutingNumber { get; set; }
        public string AccountNumber { get; set; }
        public string CellPhoneProvider { get; set; }
        public string lastEntryID { get; set; }
        public string AddressSingleLine { get; set; }
        public string FeeTitle1 { get; set; }
        public string FeeTitle2 { get; set; }
        public string FeeTitle3 { get; set; }
        public string FeeTitle4 { get; set; }
        public string FeeAmount1 { get; set; }
        public string FeeAmount2 { get; set; }
        public string FeeAmount3 { get; set; }
        public string FeeAmount4 { get; set; }
        public string EffectiveDate { get; set; }
        public string DispatchPercent { get; set; }
        public string DriverPayPercent { get; set; }
        public string HiredMileageRate { get; set; }
        public string DeadHeadMileageRate { get; set; }
        public string FreeDeadHeadMiles { get; set; }
        public string CurrentPayPlan { get; set; }
        public string FeeCycle1 { get; set; }
        public string FeeCycle2 { get; set; }
        public string FeeCycle3 { get; set; }
        public string FeeCycle4 { get; set; }
        public string FeeStartDate1 { get; set; }
        public string FeeStartDate2 { get; set; }
        public string FeeStartDate3 { get; set; }
        public string FeeStartDate4 { get; set; }
        public string FeeEndDate1 { get; set; }
        public string FeeEndDate2 { get; set; }
        public string FeeEndDate3 { get; set; }
        public string FeeEndDate4 { get; set; }
        public string unik_Field_Added { get; set; }
        public string MC_Number { get; set; }
        public string FuelCard_2 { get; set; }
        public string FuelCard_By { get; set; }
        public string FuelCard_2_By { get; set; }
        public string MVR_ExpDate { get; set; }
        public string CDL_Since { get; set; }
        public string DrugClearingHouseDate { get; set; }
        public string CertificationOfViolationsDate { get; set; }
        public string AppPassword { get; set; }
        public string ELD_UserName { get; set; }
        public string ELD_DriverID_Number { get; set; }
        public string showLoadAmount { get; set; }
        /*  Extended Properties  */
        public bool isActive { get { bool result = false; if (string.IsNullOrWhiteSpace(EndDate)) { result = true; } return result; } }

        /// <summary>
        /// Looks up the public instance property with this exact, case-sensitive name on every
        /// access. An unknown name makes GetProperty return null, so the call throws
        /// NullReferenceException. Setting a value whose type does not match the property, such as
        /// an int on a string property, throws ArgumentException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        public Drivers() { }
        /// <summary>
        /// Returns the first driver whose DriverNumber equals driverNumber by ordinal,
        /// case-sensitive comparison, and a null driverNumber matches only drivers whose
        /// DriverNumber is null. With no match it returns a fresh Drivers whose properties are all
        /// null.
        /// </summary>
        public static Drivers thisDriver(string driverNumber, string driverFirstName = "", string driverLastName = "")
        {
            Drivers myDriver = new Drivers();
            // ToList copies only references, so the object returned below is the same instance
            // held in the master list and edits to it show up there.
            List<Drivers> theDriver = Helper.master_DriverList.Where(a => a.DriverNumber == driverNumber).Select(a => a).ToList();
            if(theDriver.Count > 0)
            {
                myDriver = theDriver[0];
            }

            return myDriver;
        }
    }
}
