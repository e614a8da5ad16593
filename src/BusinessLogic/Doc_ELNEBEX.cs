/*
 * Holds one stored document record as string fields and lets callers read or write any field by
 * its property name at runtime through a reflection-based indexer.
 */
using System.Data;
using System.Reflection;

namespace ELNEBEX.BusinessLogic
{
    public class Doc_ELNEBEX
    {
        public string Doc_ID { get; set; }

        public string Doc_Name { get; set; }

        public string Doc_Size { get; set; }

        public string Doc_BLOB { get; set; }

        public string Doc_Date { get; set; }

        public string LoadNumber { get; set; }

        public string OtherIDNumber { get; set; }

        public string Doc_Dept { get; set; }

        public string Doc_MC { get; set; }

        public string Doc_Title { get; set; }

        public string submittedBy { get; set; }

        public string Other1 { get; set; }

        public string Other2 { get; set; }

        public string Other3 { get; set; }

        public string DocKey { get; set; }

        public string dateSubmitted { get; set; }

        public string System_Time { get; set; }

        public string Doc_Expiry_Date { get; set; }

        /// <summary>
        /// Looks up the public property whose name matches exactly. An unknown name makes
        /// GetProperty return null, so both get and set throw, and a set value must be a string
        /// because every property here is one.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
