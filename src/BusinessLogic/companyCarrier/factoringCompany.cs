/*
 * Loads the current carrier's factoring company settings from the first tblFactoringCompany row
 * that matches Helper.carrier.MC, and exposes them as read-only properties. When no row exists,
 * every string stays null, numbers stay 0 and flags stay false. The constructor also looks for a
 * statement template under folder 1029 of doc_Destination, creating that folder if it is missing.
 * Callers set invoiceItems, factorStatements and factorPackageFolder themselves, and
 * factoringStatementsExtended turns factorStatements into path-and-name pairs for storing.
 */
using Dapper;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ELNEBEX.BusinessLogic.companyCarrier
{
    public class factoringCompany
    {
        private string _factorCompEmail,
                       _factorCompRepEmail,
                       _factorCompName,
                       _factorCompAddress,
                       _factorStreetAddress,
                       _factorCityStateZip,
                       _factorCompPhone,
                       _FNumberID;

        /// <summary>
        /// Kept as a double although it counts invoices. It is 0 when no configured entry exists or
        /// the value does not parse.
        /// </summary>
        private double _maxNoOfInvoices;

        private double _factorPercent,
                       _factorReserve;
        private string _factorLogo,
                       _factorTemplate,
                       _companyCodeWithFactoringCo,
                       _ftpServer,
                       _ftpUser,
                       _ftpPass;
        private bool _useIntergrationToSubmit,
                     _IncludeRepEmail,
                     _IncludeCarrierEmail;

        public factoringCompany()
        {
            // MaxNoOfInvoices comes from a subquery and is NULL (read as 0) when no configured entry exists; a
            // factor entered through Setup may have no rate or reserve either (read as 0).
            DataTable factoringRows = queryTable("SELECT FactoringCompanyID,FName,FAddress,FCity,FState,FZip,FTelephone,FFax,FEmail,FContactName,FContactTitle,FContactEmail,FStatement1,FStatement2,FStatement3,FStatement4,FStatement5,FStatementDate,FStatementFirstInputCell,FStatementColumnsNumber,FStatementTemplateLocation,DDocNameString,FactorRate,FNumber,WireFee,OtherFee,MC,ftpUserName,ftpPassword,ftpWebPath,FactorReserve,CompanyIDCode,(SELECT MaxNoOfInvoicesPerSchedule FROM tblConfiguredFactoringCo WHERE tblConfiguredFactoringCo.FNumber = tblFactoringCompany.FNumber LIMIT 1) AS MaxNoOfInvoices,useIntergrationToSubmit,IncludeRepEmail,IncludeCarrierEmail FROM tblFactoringCompany WHERE MC = @mc", new { mc = _MC });

            // Only the first row is read if the carrier has several factoring entries.
            if (factoringRows.Rows.Count > 0)
            {
                DataRow fc_Info = factoringRows.Rows[0];
                _factorCompEmail = fc_Info["FEmail"].ToString();
                _factorCompName = fc_Info["FName"].ToString();
                // The full address on one line, for example "100 MAIN ST, DALLAS, TX 75201".
                _factorCompAddress = fc_Info["FAddress"].ToString() + ", " + fc_Info["FCity"].ToString() + ", " + fc_Info["FState"].ToString() + " " + fc_Info["FZip"].ToString();
                // Turns a "#" unit marker into SUITE and collapses one doubled space: "100 Main St
                // #5" becomes "100 Main St  SUITE 5" and then "100 Main St SUITE 5".
                _factorStreetAddress = fc_Info["FAddress"].ToString().Replace("#", " SUITE ").Replace("  ", " ").Trim();
                _factorCityStateZip = fc_Info["FCity"].ToString() + ", " + fc_Info["FState"].ToString() + " " + fc_Info["FZip"].ToString();
                _factorCompPhone = fc_Info["FTelephone"].ToString();
                _FNumberID = fc_Info["FNumber"].ToString();
                // TryParse sets the field to 0 when the text is empty or not a number, so a NULL
                // column gives 0 rather than an error. Parsing follows the current culture.
                double.TryParse(fc_Info["MaxNoOfInvoices"].ToString(), out _maxNoOfInvoices);
                double.TryParse(fc_Info["FactorRate"].ToString(), out _factorPercent);

                _factorCompEmail = fc_Info["FEmail"].ToString();
                _companyCodeWithFactoringCo = fc_Info["CompanyIDCode"].ToString();

                _ftpServer = fc_Info["ftpWebPath"].ToString();
                _ftpUser = fc_Info["ftpUserName"].ToString();
                _ftpPass = fc_Info["ftpPassword"].ToString();
                double.TryParse(fc_Info["FactorReserve"].ToString(), out _factorReserve);
                // The template folder is created on demand, so the search below never fails
                // because the folder is missing.
                string fcTemplateFolder = Helper.doc_Destination + "/1029/";

                if (!Directory.Exists(fcTemplateFolder))
                {
                    Directory.CreateDirectory(fcTemplateFolder);
                }

                // The template name is the file-name part of FStatementTemplateLocation, or
                // InvoiceListSchedule.xls when that column is blank.
                string tempLateFileName = string.IsNullOrWhiteSpace(fc_Info["FStatementTemplateLocation"].ToString()) ? "InvoiceListSchedule.xls" : (new FileInfo(fc_Info["FStatementTemplateLocation"].ToString()).Name);
                // The trailing wildcard also matches names that only start with the template name,
                // such as InvoiceListSchedule.xls.bak. Whichever path GetFiles returns first is
                // used, and with no match factorTemplate stays null.
                string[] anyTempLates = Directory.GetFiles(fcTemplateFolder, tempLateFileName + "*");

                if (anyTempLates.Count() > 0)
                {
                    _factorTemplate = anyTempLates.ElementAt(0);

                }
                // Each flag is true unless the column reads "no" or "false" in any case, so an
                // empty or NULL value turns the feature on: "No" gives false and "" gives true.
                _useIntergrationToSubmit = (fc_Info["useIntergrationToSubmit"].ToString().ToLower() == "no" || fc_Info["useIntergrationToSubmit"].ToString().ToLower() == "false" ? false : true);
                _IncludeRepEmail = (fc_Info["IncludeRepEmail"].ToString().ToLower() == "no" || fc_Info["IncludeRepEmail"].ToString().ToLower() == "false" ? false : true);
                _IncludeCarrierEmail = (fc_Info["IncludeCarrierEmail"].ToString().ToLower() == "no" || fc_Info["IncludeCarrierEmail"].ToString().ToLower() == "false" ? false : true);
                // Only the rep email is lowercased; the other values are kept as stored.
                _factorCompRepEmail = fc_Info["FContactEmail"].ToString().ToLower();
            }
        }

        public string factorCompEmail { get { return _factorCompEmail; } }
        public string factorCompRepEmail { get { return _factorCompRepEmail; } }
        public string factorCompName { get { return _factorCompName; } }
        public string factorCompAddress { get { return _factorCompAddress; } }
        public string factorStreetAddress { get { return _factorStreetAddress; } }
        public string factorCityStateZip { get { return _factorCityStateZip; } }
        public string factorCompPhone { get { return _factorCompPhone; } }
        public string FNumberID { get { return _FNumberID; } }
        public double maxNoOfInvoices { get { return _maxNoOfInvoices; } }
        public double factorPercent { get { return _factorPercent; } }
        public double factorReserve { get { return _factorReserve; } }
        public string factorLogo { get { return _factorLogo; } }
        public string factorTemplate { get { return _factorTemplate; } }
        public string companyCodeWithFactoringCo { get { return _companyCodeWithFactoringCo; } }
        public string ftpServer { get { return _ftpServer; } }
        public string ftpUser { get { return _ftpUser; } }
        public string ftpPass { get { return _ftpPass; } }
        public List<invoice> invoiceItems { get; set; }
        public List<string> factorStatements { get; set; }
        /// <summary>
        /// Builds a new list on each read, pairing each statement path with a name made from the
        /// current DateTime ticks, so two reads give different names for the same file.
        /// factorStatements must be set first, because a null list throws here.
        /// </summary>
        public List<FactoringStatementDocuments> factoringStatementsExtended
        {
            get
            {
                List<FactoringStatementDocuments> resultList = new List<FactoringStatementDocuments>();

                foreach (string fpath in factorStatements)
                {
                    resultList.Add(new FactoringStatementDocuments() { sourceStatementFullPath = fpath,
                        doc_name_for_DB = string.Format("{0}-Factoring Statement.pdf", System.DateTime.Now.Ticks) });
                }
                return resultList;
            }
        }

        public string factoringStatement_toDB { get { return _factoringStatement_toDB; } }
        /// <summary>
        /// True only when the FTP server, user and password are all non-blank.
        /// </summary>
        public bool hasFactoringCredentials
        {
            get
            {
                bool result = false;
                if (!string.IsNullOrWhiteSpace(ftpServer) &&
                    !string.IsNullOrWhiteSpace(ftpUser) &&
                    !string.IsNullOrWhiteSpace(ftpPass))
                {
                    result = true;
                }
                return result;
            }
        }
        public string factorPackageFolder { get; set; }

        public bool useIntergrationToSubmit { get { return _useIntergrationToSubmit; } }

        public bool IncludeRepEmail { get { return _IncludeRepEmail; } }
        public bool IncludeCarrierEmail { get { return _IncludeCarrierEmail; } }

        public class FactoringStatementDocuments
        {
            public string sourceStatementFullPath { get; set; }

            public string doc_name_for_DB { get; set; }
        }

        private string _factoringStatement_toDB = "";

        /// <summary>
        /// Opens a new connection per call, runs the parameterized query through Dapper and loads
        /// all rows into a fresh DataTable. Errors propagate to the constructor.
        /// </summary>
        private static DataTable queryTable(string sql, object param)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
            {
                conn.Open();
                using (IDataReader reader = conn.ExecuteReader(sql, param))
                {
                    dt.Load(reader);
                }
            }
            return dt;
        }
        /// <summary>
        /// Read from Helper.carrier on each access, so that global must be set before a
        /// factoringCompany is built.
        /// </summary>
        private static string _MC
        {
            get
            {
                return Helper.carrier.MC;
            }
        }


    }
}
