/*
 * Holds one state mileage row for a load as text fields and reports which of them are blank. The
 * isMissing getter checks each property in turn and collects a label for every blank one. The
 * string indexer lets callers read or write any property by its name through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.BusinessLogic.classes
{
    public class IFTA
    {
        public int IFTAID { get; set; }
        public string MC_Number { get; set; }
        public string LoadNumber { get; set; }
        public string State { get; set; }
        public string Miles_NonToll { get; set; }
        public string Miles_Toll { get; set; }
        public string Miles_Total { get; set; }
        public string AddressChange { get; set; }
        public string submittedAt { get; set; }

        public string ifta_Key { get; set; }

        /// <summary>
        /// Each blank property's name goes through format.ReplaceCamelCaseUnderScoreWithSpace, and
        /// the labels are joined by newlines in the order checked. An empty result means every
        /// checked field has text, and a value of only spaces counts as blank. For example, with
        /// State and ifta_Key both null, the result is two labels on two lines.
        /// </summary>
        public string isMissing
        {
            get
            {
                var result = new List<string>() { };
                if (string.IsNullOrWhiteSpace(IFTAID.ToString())) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("IFTAID")); }
                if (string.IsNullOrWhiteSpace(MC_Number)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("MC_Number")); }
                if (string.IsNullOrWhiteSpace(LoadNumber)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("LoadNumber")); }
                if (string.IsNullOrWhiteSpace(State)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("State")); }
                if (string.IsNullOrWhiteSpace(Miles_NonToll)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Miles_NonToll")); }
                if (string.IsNullOrWhiteSpace(Miles_Toll)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Miles_Toll")); }
                if (string.IsNullOrWhiteSpace(Miles_Total)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Miles_Total")); }
                if (string.IsNullOrWhiteSpace(AddressChange)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("AddressChange")); }
                if (string.IsNullOrWhiteSpace(submittedAt)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("submittedAt")); }
                if (string.IsNullOrWhiteSpace(ifta_Key)) { result.Add(format.ReplaceCamelCaseUnderScoreWithSpace("ifta_Key")); }
                return string.Join("\n", result);
            }
        }

        /// <summary>
        /// Looks the property up by exact, case-sensitive name on every call. A name with no
        /// matching public property makes GetProperty return null, so the access throws. A set
        /// needs a value of the property's own type, such as int for IFTAID.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }


    }
}
