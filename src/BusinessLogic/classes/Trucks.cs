/*
 * Holds one truck's record, mostly as text, and decides whether the truck counts as active.
 * isActive accepts a blank end date, or one that parses to a moment before 1 January 2010. The
 * string indexer reads or writes any property by its exact name through reflection.
 */
using System;

namespace ELNEBEX.BusinessLogic.classes
{
    public class Trucks
    {
        public long TruckID { get; set; }
        public string TrVIN { get; set; }
        public string TrMake { get; set; }
        public string TrModel { get; set; }
        public string TrRegistration { get; set; }
        public string TrExpDate { get; set; }
        public string TrYear { get; set; }
        public string TrNumber { get; set; }
        public string OwnerID { get; set; }
        public string OwnerID2 { get; set; }
        public string TruckCode { get; set; }
        public string TrInsuredThru { get; set; }
        public string YearVer { get; set; }
        public string TrServiceIntervals { get; set; }
        public string TrMC { get; set; }
        public string TrKey { get; set; }
        public string TrStartDate { get; set; }
        public string TrEndDate { get; set; }
        public string TrInspectionDate { get; set; }
        public string TrInspectionStateDate { get; set; }
        public string TrTireSize { get; set; }
        public string TrTireCount { get; set; }
        public string ELD_ID { get; set; }
        public string ELD_Provider { get; set; }
        public string ELD_TruckID_Number { get; set; }
        public string TrStateReg { get; set; }
        /// <summary>
        /// Traced: a null TrEndDate gives true, a date before 2010 gives true, and a date after it
        /// gives false. Unparseable text such as "n/a" fails TryParse and gives false. Parsing
        /// follows the current culture, so the same text can parse differently under another
        /// culture.
        /// </summary>
        public bool isActive
        {
            get
            {
                bool isActive = false;
                if (string.IsNullOrWhiteSpace(TrEndDate)) { isActive = true; }
                DateTime endDate;
                if (DateTime.TryParse(TrEndDate, out endDate))
                {
                    if (endDate < new DateTime(2010, 1, 1))
                    {
                        isActive = true;
                    }
                }
                return isActive;
            }
        }

        /// <summary>
        /// An unknown or differently cased name throws because GetProperty returns null, and a set
        /// needs the property's type, such as long for TruckID.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
