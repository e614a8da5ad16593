/*
 * Holds one load's invoice data: identifiers, amounts, broker address, document paths, load
 * charges and flags. Two derived properties split the comma-separated broker address into a street
 * line and a "City, State Zip" line. invoiceFullPath builds a new timestamped PDF path under
 * Helper.doc_Destination on every read. A string indexer reads or writes any public property by
 * name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace ELNEBEX.BusinessLogic.invoices
{
    public class invoice
    {
        public string lodNumber { get; set; }
        public string invNumber { get; set; }
        public string invDate { get; set; }
        public string invAmount { get; set; }
        public string invBroker { get; set; }
        public string invBrokerAddr { get; set; }
        public double dollarAmount { get; set; }
        /// <summary>
        /// Each read uses the current DateTime.Now.Ticks, so two reads give different file names;
        /// keep one result when the same path is needed twice.
        /// </summary>
        public string invoiceFullPath { get { return Helper.doc_Destination + @"/1001/" + DateTime.Now.Ticks.ToString() + "-" + invNumber + "-Invoice.pdf"; } }
        public string invoiceFullPath_Final { get; set; }
        public List<string> invRateConsFullPath { get; set; }
        public List<string> invPODsFullPath { get; set; }
        public string combinedDocPath { get; set; }
        public string factoringStatementFullPath { get; set; }
        public string brokerStreetAddress { get { 
                string bsa = "";
                // A null or empty address is skipped.
                if (!string.IsNullOrEmpty(invBrokerAddr))
                {
                    // The street is the text before the first comma; "12 Main St, Dallas, TX
                    // 75001" gives "12 Main St".
                    bsa = invBrokerAddr.Split(',')[0].Trim();
                }

                return bsa; } }
        public string brokerCityStateZip
        {
            get
            {
                string cityStateZip = "";
                if (!string.IsNullOrWhiteSpace(brokerStreetAddress) && invBrokerAddr != "")
                {
                    // Replace removes every occurrence of the street text, then the leading comma
                    // and spaces are trimmed, leaving "Dallas, TX 75001" in the example above.
                    cityStateZip = invBrokerAddr.Replace(brokerStreetAddress, "").Trim(',').Trim();


                    string[] arrCityStateZip = cityStateZip.Split(',');
                    // Keeps only the first two comma parts, giving "City, State Zip". With fewer
                    // than two parts the remaining text is returned, or the street address if
                    // nothing remains.
                    if (arrCityStateZip.Length > 1)
                    {
                        return arrCityStateZip[0].Trim() + ", " + arrCityStateZip[1].Trim();
                    }
                    else
                    {
                        return string.IsNullOrWhiteSpace(cityStateZip) ? brokerStreetAddress : cityStateZip;
                    }
                }
                else
                {
                    return cityStateZip;
                }
            }
        }
        public bool reInvoice { get; set; }
        public DateTime loadDate { get; set; }
        public double loadAmount { get; set; }
        public double loadLumper { get; set; }
        public double loadDetention { get; set; }
        public double loadTONU { get; set; }
        public double loadOther { get; set; }
        public DateTime reInvoiceDate { get; set; } = new DateTime(2000,1,1);

        public string reInvoiceAsRevised { get; set; } = "";
        public string loadOtherTitle { get; set; }
        public string loadDriver { get; set; }
        public string loadTruck { get; set; }
        public string loadTrailer { get; set; }
        public string loadDoNotFactor { get; set; }
        public string loadDoNotInvoice { get; set; }
        public string firstStop { get; set; }
        public string lastStop { get; set; }
        public string brokerInvoiceEmail { get; set; }
        public string factoringCompanyName { get; set; }

        public object this[string propertyName]
        {
            // GetProperty matches the name case-sensitively and returns null for an unknown name,
            // so the GetValue call then throws a NullReferenceException.
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            // SetValue throws when the value's type does not fit the property, such as a string
            // assigned to dollarAmount.
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
    
}
