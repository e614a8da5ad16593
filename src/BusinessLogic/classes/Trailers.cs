/*
 * Holds one trailer's record as text fields, with a numeric TrailerID, and works out whether the
 * trailer is still in use. isActive is true only when TrailEndDate is blank. The string indexer
 * reads or writes a property by its exact name through reflection.
 */
namespace ELNEBEX.BusinessLogic.classes
{
    public class Trailers
    {
        public long TrailerID { get; set; }
        public string TrailVIN { get; set; }
        public string TrailRegNumber { get; set; }
        public string TrailRegExpDate { get; set; }

        public string TrailNumber { get; set; }
        public string OwnerID { get; set; }
        public string TrailModel { get; set; }
        public string TrailCode { get; set; }
        public string TrailMake { get; set; }
        public string TrailYear { get; set; }
        public string TrailInsuredThru { get; set; }
        public string TrailServiceIntervals { get; set; }
        public string TrailMC { get; set; }
        public string TrailKey { get; set; }
        public string TrailType { get; set; }
        public string TrailStartDate { get; set; }
        public string TrailEndDate { get; set; }
        public string TrailInspectionDate { get; set; }
        public string TrailInspectionStateDate { get; set; }
        public string TrailTireSize { get; set; }
        public string TrailTireCount { get; set; }
        public string TrailStateReg { get; set; }


        /// <summary>
        /// An end date holding any text, even text that does not parse as a date, makes the trailer
        /// inactive.
        /// </summary>
        public bool isActive
        {
            get
            {
                bool isActive = false;
                if (string.IsNullOrWhiteSpace(TrailEndDate)) { isActive = true; }
                return isActive;
            }
        }
        /// <summary>
        /// An unknown name throws because GetProperty returns null.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

    }
}
