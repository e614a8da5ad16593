/*
 * Parses an inspections XML report and summarizes its violations. read_violations cuts the text
 * from the <inspections> tag to its closing tag and deserializes it into the nested classes below.
 * It then splits the inspections by whether their first violation has a BASIC value, with each
 * list ordered by date. The violations of the first list are counted as identical
 * BASIC|code|description|weight strings by countRepeatedValues, and that text is parsed back into
 * a DataTable sorted by BASIC. get_targetted_inspections filters inspections by a case-insensitive
 * substring in their violation descriptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Data.Sql;
using System.IO;
namespace ELNEBEX.BusinessLogic.dot_inspections
{
    public class carrier_inspections
    {
        /// <summary>
        /// An inspection is added once per matching violation, so one with two speed-related
        /// violations appears twice. It expects every inspection to have a non-null violations
        /// array and every description to be non-null, which holds for the with-violations list
        /// that read_violations passes.
        /// </summary>
        public static List<inspectionsInspection> get_targetted_inspections(List<inspectionsInspection> inspectionsSelected, string search_keywords) {
            List<inspectionsInspection> targetted_inspectionsSelected = new List<inspectionsInspection>();
            foreach (inspectionsInspection my_inspectionsSelected in inspectionsSelected) {
                foreach (inspectionsInspectionViolation my_violation in my_inspectionsSelected.violations) {
                    if (my_violation.description.ToLower().Contains(search_keywords.ToLower())) {
                        targetted_inspectionsSelected.Add(my_inspectionsSelected);
                    }
                }
            }
            return targetted_inspectionsSelected;
        }

        /// <summary>
        /// Returns three results: the per-violation count table, inspections ordered by date with
        /// no usable violations, and inspections ordered by date whose first violation has a BASIC.
        /// </summary>
        public static void read_violations(string xmlFilePath, out DataTable violationTable, out List<inspectionsInspection> inspections_no_violations, out List<inspectionsInspection> inspections_with_violations) {
            XmlSerializer serializer = new XmlSerializer(typeof(inspections));

            // Read the file content into a string
            string fileContent = System.IO.File.ReadAllText(xmlFilePath);

            // Find the position of the <inspections> tag
            int xmlStartIndex = fileContent.IndexOf("<inspections>");

            // Find the position where we want to trim the content
            int xmlEndIndex = fileContent.IndexOf("</inspections>") + "</inspections>".Length;

            // IndexOf matches only the exact text "<inspections>", so the opening tag cannot carry
            // attributes. Text before the opening tag or after the closing tag is dropped. If
            // either tag is missing, Substring or Deserialize throws.
            string trimmedContent = fileContent.Substring(xmlStartIndex, xmlEndIndex - xmlStartIndex);

            // Reset the serializer
            serializer = new XmlSerializer(typeof(inspections));
            inspections result;

            using (StringReader reader = new StringReader(trimmedContent))
            {
                result = (inspections)serializer.Deserialize(reader);
            }

            //Table for Violations

            List<inspectionsInspection> distinct_records_with_violations =  result.inspection.Where(a => a.violations != null && a.violations.Count() > 0 && a.violations[0].BASIC != null).OrderBy(a => { return a.inspection_date; }).Select(a=> { return a; }).ToList();
            // The two filters are exact complements: an inspection goes to the list above only
            // when violations has at least one item and the first item's BASIC is set; every other
            // inspection goes here. Later violations are never checked. Select(a => a) passes
            // items through unchanged.
            List<inspectionsInspection> distinct_records_no_violations = result.inspection.Where(a => a.violations == null || a.violations.Count() < 1 || a.violations?[0].BASIC == null).OrderBy(a => { return a.inspection_date; }).Select(a => { return a; }).ToList();

            inspections_no_violations = distinct_records_no_violations;
            inspections_with_violations = distinct_records_with_violations;


            List<inspectionsInspectionViolation> filteredPersSearchInspectionsSelected = new List<inspectionsInspectionViolation>()
;
            // Every violation of each kept inspection is flattened into one list, including later
            // ones that may lack a BASIC.
            foreach (inspectionsInspection my_inspectionsSelected in distinct_records_with_violations)
            {
                foreach (inspectionsInspectionViolation my_inspectionsSelected_violation in my_inspectionsSelected.violations)
                {
                    filteredPersSearchInspectionsSelected.Add(my_inspectionsSelected_violation);
                }
            }


            // A threshold of 0 makes countRepeatedValues report every distinct string, not only
            // repeats. For example, two violations A|c1|d1|3 and one B|c2|d2|5 give the lines
            // "2|A|c1|d1|3" and "1|B|c2|d2|5", whose five fields match the five columns below. A
            // weight that was missing from the XML appears as 0.
            string DuplicateInfo = countRepeatedValues(filteredPersSearchInspectionsSelected.Select(insp=>string.Format("{0}|{1}|{2}|{3}",insp.BASIC,insp.code, insp.description, insp.time_severity_weight)).ToArray(), 0) + "\n";


            DataTable foundDuplicateInfo = new DataTable();
            foundDuplicateInfo.Columns.Add("Count", typeof(int));
            foundDuplicateInfo.Columns.Add("BASIC", typeof(string));
            foundDuplicateInfo.Columns.Add("Code", typeof(string));
            foundDuplicateInfo.Columns.Add("Description", typeof(string));
            foundDuplicateInfo.Columns.Add("Severity_Weight", typeof(int));

            // The "No Duplicates Found" text and the empty lines from the leading and trailing
            // newlines contain no '|', so they are skipped.
            foreach (string info in DuplicateInfo.Split('\n')) {
                if (!string.IsNullOrWhiteSpace(info) && info.Contains("|")) {
                    // Rows.Add converts the string fields to the column types, so "2" becomes the
                    // int Count. A '|' inside a description changes the field count, and then the
                    // row no longer lines up with the columns.
                    foundDuplicateInfo.Rows.Add(info.Split('|').ToArray());
                }
                
            }
            // The view copies the rows into a new table sorted by BASIC ascending; rows with a
            // null BASIC are left out.
            foundDuplicateInfo = new DataView(foundDuplicateInfo, "BASIC IS NOT NULL", "BASIC ASC", DataViewRowState.CurrentRows).ToTable();

            violationTable = foundDuplicateInfo;


            //additionally we should grab some more critical data for more insight
            get_targetted_inspections(distinct_records_with_violations, "Improper use of Personal Conveyance");
            get_targetted_inspections(distinct_records_with_violations, "Speed");
            get_targetted_inspections(distinct_records_with_violations, "Brake");
            get_targetted_inspections(distinct_records_with_violations, "Shipping");
            get_targetted_inspections(distinct_records_with_violations, "False");
        }

        /// <summary>
        /// Groups identical strings in order of first appearance and writes "\ncount|value" for
        /// each group whose count exceeds the threshold. For {"x","y","x"}, the default threshold
        /// of 1 gives "\n2|x" and a threshold of 0 gives "\n2|x\n1|y". If no group passes, it
        /// returns "No Duplicates Found".
        /// </summary>
        internal static string countRepeatedValues(string[] arr, int countToBeGreaterThan = 1)
        {
            string my_result = "";
            foreach (var category in arr.GroupBy(x => x))
            {
                if (category.Count() > countToBeGreaterThan)
                {
                    my_result += "\n" + string.Format("{1}|{0}", category.Key, category.Count()) + "";
                }

            }
            if (my_result == "") {
                my_result = "No Duplicates Found";

            }
            return my_result;
        }






        /// <summary>
        /// Root element &lt;inspections&gt;, with no namespace. Its repeated &lt;inspection&gt;
        /// children map straight to the array without a wrapper element.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class inspections
        {

            private inspectionsInspection[] inspectionField;

            [XmlElement("inspection")]
            public inspectionsInspection[] inspection
            {
                get
                {
                    return this.inspectionField;
                }
                set
                {
                    this.inspectionField = value;
                }
            }
        }

        /// <summary>
        /// One &lt;inspection&gt; element. Its scalar values are XML attributes, and vehicles and
        /// violations are wrapper elements holding &lt;vehicle&gt; and &lt;violation&gt; items.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public class inspectionsInspection
        {

            private inspectionsInspectionVehicle[] vehiclesField;

            private inspectionsInspectionViolation[] violationsField;

            /// <summary>
            /// Collects the text nodes that sit directly inside &lt;inspection&gt;, apart from the
            /// child elements.
            /// </summary>
            private string[] textField;

            private System.DateTime inspection_dateField;

            private string report_stateField;

            private string report_numberField;

            private byte levelField;

            private byte time_weightField;

            private string placarable_HM_Veh_InspField;

            private string hM_inspectionField;

            [System.Xml.Serialization.XmlArrayItemAttribute("vehicle", IsNullable = false)]
            public inspectionsInspectionVehicle[] vehicles
            {
                get
                {
                    return this.vehiclesField;
                }
                set
                {
                    this.vehiclesField = value;
                }
            }

            [System.Xml.Serialization.XmlArrayItemAttribute("violation", IsNullable = false)]
            public inspectionsInspectionViolation[] violations
            {
                get
                {
                    return this.violationsField;
                }
                set
                {
                    this.violationsField = value;
                }
            }

            [System.Xml.Serialization.XmlTextAttribute()]
            public string[] Text
            {
                get
                {
                    return this.textField;
                }
                set
                {
                    this.textField = value;
                }
            }

            /// <summary>
            /// DataType "date" reads and writes xs:date values such as 2020-01-31, with no time
            /// part; read_violations sorts both lists by this value.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
            public System.DateTime inspection_date
            {
                get
                {
                    return this.inspection_dateField;
                }
                set
                {
                    this.inspection_dateField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string report_state
            {
                get
                {
                    return this.report_stateField;
                }
                set
                {
                    this.report_stateField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string report_number
            {
                get
                {
                    return this.report_numberField;
                }
                set
                {
                    this.report_numberField = value;
                }
            }

            /// <summary>
            /// A byte, so an attribute value that is not an integer from 0 to 255 makes
            /// deserialization fail.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public byte level
            {
                get
                {
                    return this.levelField;
                }
                set
                {
                    this.levelField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public byte time_weight
            {
                get
                {
                    return this.time_weightField;
                }
                set
                {
                    this.time_weightField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string Placarable_HM_Veh_Insp
            {
                get
                {
                    return this.placarable_HM_Veh_InspField;
                }
                set
                {
                    this.placarable_HM_Veh_InspField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string HM_inspection
            {
                get
                {
                    return this.hM_inspectionField;
                }
                set
                {
                    this.hM_inspectionField = value;
                }
            }
        }

        /// <summary>
        /// One &lt;vehicle&gt; inside an inspection's &lt;vehicles&gt; wrapper; every value is an
        /// attribute.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public class inspectionsInspectionVehicle
        {

            /// <summary>
            /// Parsed as a byte, unlike the string unit on a violation, so it must be an integer
            /// from 0 to 255.
            /// </summary>
            private byte unitField;

            private string vehicle_id_numberField;

            private string unit_typeField;

            private string license_stateField;

            private string license_numberField;

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public byte unit
            {
                get
                {
                    return this.unitField;
                }
                set
                {
                    this.unitField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string vehicle_id_number
            {
                get
                {
                    return this.vehicle_id_numberField;
                }
                set
                {
                    this.vehicle_id_numberField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string unit_type
            {
                get
                {
                    return this.unit_typeField;
                }
                set
                {
                    this.unit_typeField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string license_state
            {
                get
                {
                    return this.license_stateField;
                }
                set
                {
                    this.license_stateField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string license_number
            {
                get
                {
                    return this.license_numberField;
                }
                set
                {
                    this.license_numberField = value;
                }
            }
        }

        /// <summary>
        /// One &lt;violation&gt; inside an inspection's &lt;violations&gt; wrapper. Its BASIC,
        /// code, description and time_severity_weight form the key that read_violations counts.
        /// </summary>
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public class inspectionsInspectionViolation
        {

            private string convicted_of_dif_chargeField;

            private string codeField;

            private string descriptionField;

            private string oosField;

            private byte time_severity_weightField;

            private bool time_severity_weightFieldSpecified;

            private string bASICField;

            private string unitField;

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string convicted_of_dif_charge
            {
                get
                {
                    return this.convicted_of_dif_chargeField;
                }
                set
                {
                    this.convicted_of_dif_chargeField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string code
            {
                get
                {
                    return this.codeField;
                }
                set
                {
                    this.codeField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string description
            {
                get
                {
                    return this.descriptionField;
                }
                set
                {
                    this.descriptionField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string oos
            {
                get
                {
                    return this.oosField;
                }
                set
                {
                    this.oosField = value;
                }
            }

            /// <summary>
            /// When the attribute is absent this stays 0; the Specified flag below is the only way
            /// to tell that apart from an explicit 0.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public byte time_severity_weight
            {
                get
                {
                    return this.time_severity_weightField;
                }
                set
                {
                    this.time_severity_weightField = value;
                }
            }

            /// <summary>
            /// XmlSerializer pairs a bool named after a member plus "Specified" with that member.
            /// It is set true when the attribute is read, and when false the attribute is omitted
            /// on write. XmlIgnore keeps the flag itself out of the XML.
            /// </summary>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool time_severity_weightSpecified
            {
                get
                {
                    return this.time_severity_weightFieldSpecified;
                }
                set
                {
                    this.time_severity_weightFieldSpecified = value;
                }
            }

            /// <summary>
            /// Only the first violation's BASIC decides which list read_violations puts an
            /// inspection in; the counted violations are then sorted by this value.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string BASIC
            {
                get
                {
                    return this.bASICField;
                }
                set
                {
                    this.bASICField = value;
                }
            }

            /// <summary>
            /// Kept as text, so any attribute value is accepted.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string unit
            {
                get
                {
                    return this.unitField;
                }
                set
                {
                    this.unitField = value;
                }
            }
        }
    }
}
