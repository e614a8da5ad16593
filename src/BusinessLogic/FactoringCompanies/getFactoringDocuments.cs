/*
 * Checks that the required load documents exist for a set of loads. The constructor takes the load
 * numbers as given, or looks them up from invoice numbers. It reads the document rows for the
 * current carrier and department in load-number order and groups them into one
 * invoiceFactoringDocuments record per load. Along the way it downloads any document file not yet
 * present locally. It then gathers a line for each load lacking a required document, plus the note
 * from getFactoringTemplate, and when anything is listed it shows the list and sets
 * thereAreMissingFiles to "Yes".
 */
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.FactoringCompanies
{
    public class getFactoringDocuments
    {
        /// <summary>
        /// Empty until the constructor sets it to "No", then to "Yes" if something is missing.
        /// </summary>
        string _thereAreMissingFiles = "";
        public string thereAreMissingFiles
        {
            get
            {
                return _thereAreMissingFiles;
            }
        }

        /// <summary>
        /// Per-load flags: each is-string holds a label when that document kind was found and stays
        /// null otherwise.
        /// </summary>
        public class invoiceFactoringDocuments
        {
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }
            public string isConfirmation { get; set; }
            public string isBOL { get; set; }
            public string isInvoice { get; set; }
            public bool isForInvoicingPurposes { get; set; }
            /// <summary>
            /// Confirmation and BOL are always required; the invoice document is required only when
            /// isForInvoicingPurposes is false.
            /// </summary>
            public bool hasDocs
            {
                get
                {
                    bool hasDocuments = false;
                    if (this.isForInvoicingPurposes == false)
                    {
                        if (!string.IsNullOrWhiteSpace(this.isConfirmation) && !string.IsNullOrWhiteSpace(this.isBOL) && !string.IsNullOrWhiteSpace(this.isInvoice))
                        {
                            hasDocuments = true;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(this.isConfirmation) && !string.IsNullOrWhiteSpace(this.isBOL))
                        {
                            hasDocuments = true;
                        }
                    }
                    return hasDocuments;
                }
            }
            /// <summary>
            /// Builds a list such as "Confirmation, BOL, " and trims it to "Confirmation, BOL",
            /// then prefixes it as "Load: 123 missing  Confirmation, BOL", with the invoice number
            /// first when known. It returns empty exactly when hasDocs is true.
            /// </summary>
            public string missingDocs
            {
                get
                {
                    string mDocs = "";
                    if ((this.isForInvoicingPurposes == false) && (string.IsNullOrWhiteSpace(this.isInvoice)))
                    {
                        mDocs = "Invoice, ";
                    }
                    if (string.IsNullOrWhiteSpace(this.isConfirmation))
                    {
                        mDocs += "Confirmation, ";
                    }
                    if (string.IsNullOrWhiteSpace(this.isBOL))
                    {
                        mDocs += "BOL, ";
                    }
                    mDocs = mDocs.Trim().Trim(',');
                    if (mDocs != "")
                    {
                        if (!string.IsNullOrWhiteSpace(this.InvoiceNumber))
                        {
                            mDocs = $"Invoice: {InvoiceNumber}: Load: {this.LoadNumber} missing  {mDocs}";
                        }
                        else
                        {
                            mDocs = $"Load: {this.LoadNumber} missing  {mDocs}";
                        }
                    }

                    return mDocs;
                }
            }
        }

        /// <summary>
        /// Returns empty when the template file exists or no template path is set. Otherwise it
        /// tries one download by file name from the templates department and reports the template
        /// only if the file is still absent afterwards.
        /// </summary>
        public static string getFactoringTemplate()
        {
            string missingFactoryTemplate = "";
            if (!File.Exists(Helper.factoring_company.factorTemplate))
            {
                if (!string.IsNullOrWhiteSpace(Helper.factoring_company.factorTemplate))
                {
                    string thisDocName = new FileInfo(factoring_company.factorTemplate).Name;

                    ftp_Download_Doc templateDownload = new ftp_Download_Doc(thisDocName, Dept.TEMPLATES);
                    if (!File.Exists(Helper.factoring_company.factorTemplate))
                    {
                        missingFactoryTemplate = "\nFactoring Company Template\n";
                    }
                }
            }

            return missingFactoryTemplate;
        }

        public getFactoringDocuments(List<string> loadNumbers, List<string> invoiceNumber = null, bool isForInvoicingPurposeEntered = false)
        {
            _thereAreMissingFiles = "No";
            string dept = Dept.LOAD_DOCUMENTS;
            string doc_Destination = Helper.doc_Destination;
            string Loadnumbers = "";
            // Load numbers take precedence, and invoice numbers are used only when no load numbers
            // are given. Each value is single-quoted, with embedded quotes doubled, for the IN
            // list.
            if (loadNumbers != null && loadNumbers.Count > 0)
            {
                Loadnumbers = "'" + string.Join("','", loadNumbers.Select(ln => (ln ?? "").Replace("'", "''")).ToArray()) + "'";
            }
            else if (invoiceNumber != null && invoiceNumber.Count > 0)
            {
                List<string> loadnumbers_from_invoice = getData.get_dt($"SELECT LoadNumber FROM tblLoads1 WHERE LoadInvoiceNumber IN('" + string.Join("','", invoiceNumber.Select(inv => (inv ?? "").Replace("'", "''")).ToArray()) + $"') AND LoadThisCo = '{carrier.Item1}'").AsEnumerable().Select(dr => dr["LoadNumber"].ToString()).ToList();
                Loadnumbers = "'" + string.Join("','", loadnumbers_from_invoice.Select(ln => ln.Replace("'", "''")).ToArray()) + "'";
            }
            DataTable dt = getData.get_dt($"SELECT LoadNumber,Doc_Name FROM tblTestDocs WHERE Doc_MC = '{carrier.Item1}' AND Doc_Dept = '{dept}' AND LoadNumber IN({Loadnumbers}) ORDER BY LoadNumber");

            // Stored names may start with the carrier value, department and a dash, as in
            // "<carrier>-<dept>-123-BOL.pdf". The local file name is what follows, here
            // "123-BOL.pdf".
            string docNameSearchPattern = carrier.Item1 + "-" + dept + "-";

            List<invoiceFactoringDocuments> factoringDocuments = new List<invoiceFactoringDocuments>();
            // Starts with a null LoadNumber, so the first row always opens a new record and this
            // placeholder is never added.
            invoiceFactoringDocuments thisinvoice = new invoiceFactoringDocuments();
            foreach (DataRow dr in dt.AsEnumerable())
            {
                string loadNumber = dr["LoadNumber"].ToString();
                string docName = "";
                string originalDocName = dr["Doc_Name"].ToString();
                if (originalDocName.StartsWith(docNameSearchPattern, StringComparison.Ordinal))
                {
                    docName = originalDocName.Substring(docNameSearchPattern.Length);
                }
                else
                {
                    docName = originalDocName;
                }

                // Rows arrive sorted by LoadNumber, so a change in load number means the previous
                // load is complete. Without that ORDER BY, one load could be split into several
                // records.
                if (loadNumber != thisinvoice.LoadNumber)
                {
                    if (!string.IsNullOrWhiteSpace(thisinvoice.LoadNumber))
                    {
                        thisinvoice.isForInvoicingPurposes = isForInvoicingPurposeEntered;
                        factoringDocuments.Add(thisinvoice);
                    }
                    thisinvoice = new invoiceFactoringDocuments();
                }
                thisinvoice.LoadNumber = loadNumber;
                // Matching goes by the original name. A TONU document counts as the confirmation,
                // and only the first matching kind is set per row.
                if (originalDocName.Contains("-Confirmation.pdf") || originalDocName.Contains("-TONU.pdf"))
                {
                    thisinvoice.isConfirmation = "Confirmation";
                }
                else if (originalDocName.Contains("-BOL.pdf"))
                {
                    thisinvoice.isBOL = "BOL";
                }
                else if (originalDocName.Contains("-Invoice.pdf"))
                {
                    thisinvoice.isInvoice = "Invoice";
                    // The invoice number is the second dash-separated piece of the original name,
                    // taken only when there are at least three pieces.
                    var origDocNameSplit = originalDocName.Split('-');
                    if (origDocNameSplit.Length > 2)
                    {
                        thisinvoice.InvoiceNumber = origDocNameSplit[1];
                    }
                }
                // Files are fetched only when absent from the local department folder; existing
                // copies are not refreshed.
                if (!File.Exists(Helper.doc_Destination+@"/"+dept+@"/"+docName))
                {
                    new ftp_Download_Doc(docName, dept, carrier.Item1, Helper.doc_Destination, "", "");
                }
            }
            // The last load has no following row to close it, so it is added after the loop.
            if (!string.IsNullOrWhiteSpace(thisinvoice.LoadNumber))
            {
                thisinvoice.isForInvoicingPurposes = isForInvoicingPurposeEntered;
                factoringDocuments.Add(thisinvoice);
            }
            // Only loads with at least one document row get a record, so a load with no rows at
            // all adds no line here.
            string missingDocsLineList = "";
            foreach (invoiceFactoringDocuments loadDocuments in factoringDocuments)
            {
                if (!loadDocuments.hasDocs)
                {
                    missingDocsLineList += loadDocuments.missingDocs + "\n";
                }
            }
            missingDocsLineList += getFactoringTemplate();
            // The list is shown in a message box and then again through showAlert.msg_Info,
            // preceded by an instruction.
            if (missingDocsLineList != "")
            {
                _thereAreMissingFiles = "Yes";
                System.Windows.Forms.MessageBox.Show(missingDocsLineList, "MISSING DOCUMENT(S) - REQUIRED");
                showAlert.msg_Info("Please add the following missing document(s) before you proceed" + "\n\n" + missingDocsLineList, "MISSING DOCUMENT(S) - REQUIRED");
            }
        }
    }
}
