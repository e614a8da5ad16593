/*
 * Builds the current carrier's profile. The constructor reads one carrier-info row, loading it
 * when none is passed, then the carrier's authorization row, its department email list and its
 * billing row, and exposes them through read-only properties. The authorization and billing
 * lookups are keyed on Helper.carrier.MC, not on the MC_Number read from the row, so that global
 * must already be set. The constructor also replaces the shared Helper.phones_twilio list. The
 * static setupFolders and setupFiles prepare the local folder tree and fill it with default
 * documents, and running setupFolders first gives the downloads their target folders, because a
 * failed download is skipped without notice.
 */
using Dapper;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.invoices;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;

namespace ELNEBEX.BusinessLogic.companyCarrier
{
    public class company
    {
        /// <summary>
        /// Carrier Authorizations
        /// </summary>
        private company_authorizations authorizations;
        /// <summary>
        /// Dapper fills this from tblAuthorizedMC by matching column names to property names.
        /// Columns with no matching property are ignored, and properties with no column keep their
        /// defaults.
        /// </summary>
        public class company_authorizations
        {
            public string AuthorizedMCID { get; set; }
            public string MC_Number { get; set; }
            public string MC_Status { get; set; }
            public string MC_CompanyName { get; set; }
            public double Monthly_Fee { get; set; }
            public string Last_Pmt_Date { get; set; }
            public DateTime Start_Date { get; set; }
            public string Past_Due_Amount { get; set; }
            public string Last_Pmt_Amount { get; set; }
            public double Monthly_Fee_PerTruck { get; set; }
            public DateTime trialExpires { get; set; }
            public string TBYB { get; set; }

            public string PromoCode { get; set; }
            public DateTime promotionExpires { get; set; }
            public string fixedMonthlyPmt { get; set; }
            public double fixedMonthlyPmtAmount { get; set; }
            public double fixedMonthlyPmtAmount_Base { get; set; }
            public double fixedMonthlyPmtAmount_Safety { get; set; }
            public double fixedMonthlyPmtAmount_Safety_PerTruckOrDriver { get; set; }
            public string fee_By_Truck_Or_Driver_Invoicing { get; set; }
            public string fee_By_Truck_Or_Driver_Safety { get; set; }
            public string Pmt_Block { get; set; }

            public DateTime Pmt_Block_Date { get; set; }
            /// <summary>
            /// A comma-separated list of phone numbers that the constructor turns into the
            /// +1-prefixed entries of Helper.phones_twilio.
            /// </summary>
            public string twilio_phones { get; set; }
        }

        /// <summary>
        /// Carrier Details
        /// </summary>
        private string _compMgrName,
            _compEmail;
        private string _compThisName,
            _compMgrSigns,
            _compMgrTitle,
            _compNickName,
            _compSafetyContactName,
            _compSafetyEmail,
            _compPhone,
            _compAddress,
            _compCity,
            _compState,
            _compZip,
            _compLogo = "",
            _compIFTA_Number,
            _compIFTA_PayerNumber,
            _mc,
            _ein,
            _dot,
            _compInvoiceNickName,
            _lastFactoringSchedule,
            _billingAccountNumber,
            _billingEmailAddress;

        /// <summary>
        /// Both roots are absolute paths that end in a slash, so file and folder names are appended
        /// directly with no separator.
        /// </summary>
        public static string ifta_path = @"C:/TalneVik/IFTA/";
        public static string file_to = @"C:/TalneVik/Setup/Setup/";

        /// <summary>
        /// Cmpany Emails
        /// </summary>
        List<emailClass> _companyEmailList;

        public string compThisName { get { return _compThisName; } }
        public string compMgrName { get { return _compMgrName; } }
        public string compMgrSigns { get { return _compMgrName; } }
        public string compMgrTitle { get { return _compMgrTitle; } }
        public string compNickName { get { return _compNickName; } }
        /// <summary>
        /// Uses the first list entry whose emailDept is exactly "Safety" (case-sensitive, unlike
        /// getDepartmentEmail) and falls back to the main company email when there is none. The
        /// email list is non-null only once the constructor has got past its no-row return.
        /// </summary>
        public string compSafetyEmail
        {
            get
            {
                string validSafetyEmail = _compEmail;
                if (_companyEmailList.Count > 0)
                {
                    List<string> safetyEmails = _companyEmailList.Where(a => a.emailDept == "Safety").Select(a => a.email).ToList();
                    if (safetyEmails.Count > 0)
                    {
                        validSafetyEmail = safetyEmails[0];
                    }
                }
                return validSafetyEmail;
            }
        }
        public string compEmail { get { return _compEmail; } }
        public string compPhone { get { return ELNEBEX.BusinessLogic.formats.format.phoneFormat.Invoke(_compPhone); } }
        public string compAddress { get { return _compAddress; } }
        public string compCity { get { return _compCity; } }
        public string compState { get { return _compState; } }
        public string compZip { get { return _compZip; } }
        /// <summary>
        /// Example: address "12 MAIN ST", city "AUSTIN", state "TX" and zip "78701" give "12 MAIN
        /// ST, AUSTIN, TX 78701". Blank parts still leave their separators in place.
        /// </summary>
        public string compAddressFull { get { return _compAddress + ", " + _compCity + ", " + _compState + " " + _compZip; } }
        public string compCityStateZip { get { return _compCity + ", " + _compState + " " + _compZip; } }
        public string companyLogo { get { return _compLogo; } }
        public string compEIN { get { return _ein; } }
        public string compDOT { get { return _dot; } }
        public string compIFTA_Number { get { return _compIFTA_Number; } }
        public string compIFTA_PayerNumber { get { return _compIFTA_PayerNumber; } }
        public string billingAccountNumber { get { return _billingAccountNumber; } }
        public string billingEmailAddress { get { return _billingEmailAddress; } }
        public string compInvoiceNickName { get { return _compInvoiceNickName; } }
        public string lastFactoringSchedule { get { return _lastFactoringSchedule; } }
        public company_authorizations Authorizations { get { return authorizations; } }
        public List<emailClass> companyEmailList { get { return _companyEmailList; } }
        public string invoiceBeforeSettle { get; set; }
        public string factorBeforeSettle { get; set; }
        /// <summary>
        /// Read from Helper.carrier on each access rather than cached, so the queries below follow
        /// whichever carrier is current at that moment.
        /// </summary>
        private static string _MC
        {
            get
            {
                return Helper.carrier.MC;
            }
        }

        /// <summary>
        /// Set Company Constructor Class with the logged in company details.
        /// </summary>
        /// <param name="companyInfo"></param>
        public company(DataTable companyInfo = null)
        {
            // An empty table is treated like null, so callers can pass a query result without
            // checking it first.
            if (companyInfo == null || companyInfo.Rows.Count < 1)
            {
                companyInfo = ELNEBEX.DataAccess.getData.getCarrierInfo();
            }

            // If no carrier row exists at all, the constructor returns here. The authorizations
            // and email list stay null, every string except the logo stays null, and
            // Helper.phones_twilio keeps its previous contents.
            if (companyInfo == null || companyInfo.Rows.Count < 1)
            {
                return;
            }

            // _mc is kept trimmed and uppercased, but the queries below filter on _MC from
            // Helper.carrier instead.
            _mc = companyInfo.Rows[0]["MC_Number"].ToString().ToUpper().Trim();
            List<emailClass> companyEmailList = ELNEBEX.DataAccess.getData.companyEmailList();

            /* Get Client Account Authorizations */
            authorizations = new company_authorizations();
            // A blank authorizations object is set just before this, so when the query fails or
            // finds no row, twilio_phones below reads as null instead of throwing.
            using (IDbConnection conn = new MySql.Data.MySqlClient.MySqlConnection(ELNEBEX.Helper.ConnectionString))
            {
                // Any exception here, from opening the connection to mapping columns, is
                // swallowed. The blank authorizations are kept and the constructor carries on.
                try
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                        conn.Open();

                    // Only the first matching row is used when several exist.
                    List<company_authorizations> authorized_Carriers = conn.Query<company_authorizations>("SELECT * FROM tblAuthorizedMC WHERE MC_Number = @mcNumber", new { mcNumber = _MC }).ToList();
                    if (authorized_Carriers.Count > 0)
                        authorizations = authorized_Carriers[0];
                }
                catch (Exception) { }
            }

            /* Get Client Phone number for Twilio Integration */
            string clients_Phone_Numbers = authorizations.twilio_phones;

            // The shared list is replaced, not appended to, each time a company is constructed
            // past the no-row check.
            Helper.phones_twilio = new List<string>();
            if (!string.IsNullOrWhiteSpace(clients_Phone_Numbers))
            {
                string[] numbers = clients_Phone_Numbers.Split(',');
                if (numbers.Length > 0)
                {
                    foreach (string number in numbers)
                    {
                        // Each comma-separated entry is formatted, stripped of dashes and given a
                        // +1 prefix. For example, if the formatter returns "555-123-4567", the
                        // stored entry is "+15551234567". Blank entries, such as one after a
                        // trailing comma, are still formatted and added.
                        string pn = "+1" + ELNEBEX.BusinessLogic.formats.format.phoneFormat.Invoke(number).Replace("-", "");
                        Helper.phones_twilio.Add(pn);
                    }
                }
            }

            _compLogo = Helper.get_logo();

            // Reading a column the table lacks throws ArgumentException. Most values are trimmed
            // and uppercased, but the email is only trimmed.
            _compThisName = companyInfo.Rows[0]["CompanyName"].ToString().ToUpper().Trim();
            _compAddress = companyInfo.Rows[0]["CompanyAddress"].ToString().ToUpper().Trim();
            _compCity = companyInfo.Rows[0]["CompanyCity"].ToString().ToUpper().Trim();
            _compState = companyInfo.Rows[0]["CompanyState"].ToString().ToUpper().Trim();
            _compZip = companyInfo.Rows[0]["CompanyZip"].ToString().ToUpper().Trim();
            _compPhone = companyInfo.Rows[0]["CompanyPhone"].ToString().ToUpper().Trim();
            _compEmail = companyInfo.Rows[0]["CompanyEmail"].ToString().Trim();


            _compMgrName = companyInfo.Rows[0]["OfficerName"].ToString().ToUpper().Trim();
            compSafetyContactName = _compMgrName;
            _compMgrTitle = companyInfo.Rows[0]["OfficerTitle"].ToString().ToUpper().Trim();
            _compInvoiceNickName = companyInfo.Rows[0]["InvoiceNickName"].ToString().ToUpper().Trim();

            _ein = companyInfo.Rows[0]["CompanyEIN"].ToString().ToUpper().Trim();
            _dot = companyInfo.Rows[0]["CompanyDOT"].ToString().ToUpper().Trim();
            // Unlike the other fields, this value is neither trimmed nor uppercased, and an empty
            // or whitespace value becomes a single space, so it is never null or empty.
            _lastFactoringSchedule = string.IsNullOrWhiteSpace(companyInfo.Rows[0]["thisCo2"].ToString()) ? " " : companyInfo.Rows[0]["thisCo2"].ToString();
            _compIFTA_Number = companyInfo.Rows[0]["IFTA_Number"].ToString().ToUpper().Trim();
            _compIFTA_PayerNumber = companyInfo.Rows[0]["IFTA_Tax_Payer_Number"].ToString().ToUpper().Trim();

            _companyEmailList = companyEmailList;

            invoiceBeforeSettle = companyInfo.Rows[0]["invoiceBeforeSettle"].ToString();
            factorBeforeSettle = companyInfo.Rows[0]["factorBeforeSettle"].ToString();
            /* Get Authorized Users payments info */
            DataTable myPaymentInfo = queryTable("SELECT * FROM tblRegCodes WHERE MC = @mc", new { mc = _MC });

            // The billing query has no try/catch, so a database error there escapes the
            // constructor. When no row matches, both billing fields stay null.
            if (myPaymentInfo.Rows.Count > 0)
            {
                _billingAccountNumber = myPaymentInfo.Rows[0]["AccountNumber"].ToString();
                _billingEmailAddress = myPaymentInfo.Rows[0]["BillingEmail"].ToString();
            }
        }

        /// <summary>
        /// First company email whose department matches, otherwise the main company email.
        /// </summary>
        /// <param name="departmentName"></param>
        /// <returns></returns>
        public static string getDepartmentEmail(string departmentName)
        {
            // Reads the company object kept in Helper.carrier.Item4, so that object must be
            // constructed before this static method is called.
            string departmentEmail = Helper.carrier.Item4.compEmail;
            // Matching is a case-insensitive substring test that skips blank departments: "acc"
            // matches "Accounting", and an empty departmentName matches every non-blank
            // department, so the first such entry wins. A null departmentName throws.
            List<string> departmentEmails = Helper.carrier.Item4.companyEmailList.Where(a => !string.IsNullOrWhiteSpace(a.emailDept) && a.emailDept.ToLower().Contains(departmentName.ToLower())).Select(a => a.email).ToList();
            if (departmentEmails.Count > 0)
            {
                departmentEmail = departmentEmails[0];
            }
            else
            {
                departmentEmail = Helper.carrier.Item4.compEmail;
            }
            return departmentEmail;
        }

        /// <summary>
        /// Company's Setup Folder
        /// </summary>
        /// <returns></returns>
        public static string setupFolders()
        {
            // Creates the numbered folders 1001 through 1030, thirty in all, under
            // doc_Destination. Folders that already exist are left as they are.
            for (int i = 1001; i < 1031; i++)
            {
                if (!Directory.Exists(Helper.doc_Destination + string.Format("/{0}", i)))
                {
                    Directory.CreateDirectory(Helper.doc_Destination + string.Format("/{0}", i));
                }
            }

            // Folder 1030 already exists from the loop, so this adds only its Temp subfolder.
            if (!Directory.Exists(Helper.doc_Destination + "/1030/Temp"))
            {
                Directory.CreateDirectory(Helper.doc_Destination + "/1030/Temp");
            }

            // CreateDirectory also creates missing parent folders, so making these three
            // subfolders brings file_to into being before its own check below.
            foreach (string dir in new string[] { "Previous", "Bank", "Templates" })
            {
                if (!Directory.Exists(file_to + dir))
                {
                    Directory.CreateDirectory(file_to + dir);
                }
            }

            if (!Directory.Exists(file_to))
            {
                Directory.CreateDirectory(file_to);
            }

            if (!Directory.Exists(ifta_path))
            {
                Directory.CreateDirectory(ifta_path);
            }

            if (!Directory.Exists(@"C:/TalneVik/Carriers/"))
            {
                Directory.CreateDirectory(@"C:/TalneVik/Carriers/");
            }

            // Returns "Done" whenever it completes. Any I/O or permission error from Directory
            // propagates to the caller instead.
            return "Done";
        }

        /// <summary>
        /// Copy default files to client's Setup Folder from /invoices/
        /// </summary>
        /// <returns></returns>
        public static string setupFiles()
        {
            // Collects the local paths of IFTA template files, which are copied into ifta_path
            // after all downloads are done.
            List<string> copy_ifta_to_IFTA_Folder = new List<string>();
            // Each list row gives a relative path of "Description/ListItem", so Description names
            // the subfolder under the document root.
            List<string> filesToDownload = ELNEBEX.DataAccess.getData.get_dt("SELECT Description,ListItem FROM tblListItems WHERE Category = 'SetupFiles'").AsEnumerable().Select(df => df["Description"].ToString() + "/" + df["ListItem"].ToString()).ToList();

            using (WebClient client = new WebClient())
            {
                var site = "http://setup-files.example/invoices/";
                foreach (string file in filesToDownload)
                {
                    string outputFile = Helper.doc_Destination + "/" + file;
                    // Only the file name goes into the URL, so the Description subfolder decides
                    // where a file is saved but not where it is fetched from. For example,
                    // Description "1005" and ListItem "form.pdf" are saved to
                    // doc_Destination/1005/form.pdf from the base address plus "form.pdf".
                    var url = site + new FileInfo(outputFile).Name;

                    // Files already on disk are never downloaded again, and any download failure,
                    // including a missing target folder, is ignored.
                    if (!File.Exists(outputFile))
                    {
                        try
                        {
                            client.DownloadFile(url, outputFile);
                        }
                        catch { }
                    }

                    // IFTA template paths are gathered only when the file is present locally.
                    if (outputFile.Contains("International Fuel Tax Agreement Template") && File.Exists(outputFile))
                    {
                        copy_ifta_to_IFTA_Folder.Add(outputFile);
                    }
                }
            }

            /* Copy both IFTA Factor Sheet and IFTA instructions to IFTA folder */
            foreach (string copyfile in copy_ifta_to_IFTA_Folder)
            {
                // Copies only when no file of that name exists in ifta_path, so an existing copy
                // is never overwritten.
                if (!File.Exists(ifta_path + new FileInfo(copyfile).Name))
                {
                    File.Copy(copyfile, ifta_path + new FileInfo(copyfile).Name);
                }
            }

            // Picks the carrier's documents whose Doc_Name matches the pattern. DataTable.Select
            // repeats the filter and sorts by Doc_Date descending, so element 0 is the newest one.
            DataRow[] startup_doc = queryTable("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Name LIKE '%TalneVikClient%' ORDER BY Doc_Date DESC", new { mc = Helper.carrier.MC }).Select("Doc_Name LIKE '%TalneVikClient%'", "Doc_Date DESC");

            if (startup_doc.Count() > 0)
            {
                using (WebClient client = new WebClient())
                {
                    var site = "http://setup-files.example/invoices/";
                    // The save path is built from the row's Doc_Dept folder and Doc_Name, while
                    // the URL again uses only the file name.
                    string outputFile = Helper.doc_Destination + "/" + startup_doc[0]["Doc_Dept"].ToString() + "/" + startup_doc[0]["Doc_Name"].ToString();
                    var url = site + new FileInfo(outputFile).Name;

                    if (!File.Exists(outputFile))
                    {
                        try
                        {
                            client.DownloadFile(url, outputFile);
                        }
                        catch { }
                    }
                }

                /* Get File from FTP */
                if (!File.Exists(Helper.doc_Destination + "/" + startup_doc[0]["Doc_Dept"].ToString() + "/" + startup_doc[0]["Doc_Name"].ToString()))
                {
                    // The FTP download is tried only when the HTTP attempt above left no file, and
                    // it is given just the file name and the company-documents department.
                    new ELNEBEX.BusinessLogic.files_ftp.ftp_Download_Doc(new FileInfo(Helper.doc_Destination + "/" + startup_doc[0]["Doc_Dept"].ToString() + "/" + startup_doc[0]["Doc_Name"].ToString()).Name, Dept.COMPANY_DOCUMENTS);
                }
            }

            return "Done";
        }

        /// <summary>
        /// Opens a new connection per call, runs the parameterized query through Dapper and loads
        /// all rows into a fresh DataTable. Errors are not caught, and the connection is closed
        /// when the using block ends.
        /// </summary>
        private static DataTable queryTable(string sql, object param)
        {
            DataTable dt = new DataTable();
            using (IDbConnection conn = new MySql.Data.MySqlClient.MySqlConnection(ELNEBEX.Helper.ConnectionString))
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
        /// Set from the manager name by the constructor after that name is loaded.
        /// </summary>
        public string compSafetyContactName { get; set; }
    }
}
