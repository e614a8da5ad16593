/*
 * Holds one owner's record as text fields, with a numeric OwnerID, and works out whether the owner
 * is still active. isActive treats a blank end date as active and any other text, date or not, as
 * inactive. The string indexer reads or writes a property by its name through reflection.
 */
namespace ELNEBEX.BusinessLogic.classes
{
    public class Owners
    {
        public long OwnerID { get; set; }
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
        public string submittedOn { get; set; }
        public string submittedFromIP { get; set; }

        public string DBAName { get; set; }

        public string SSN { get; set; }
        public string EIN { get; set; }
        public string DateOfBirth { get; set; }
        /// <summary>
        /// Traced: sEndDate null or "  " gives true, and any text such as "x" gives false, since
        /// the value is never parsed.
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
        /// Unknown or differently cased names throw because GetProperty returns null; a set needs
        /// the property's exact type, such as long for OwnerID.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
