/*
 * Reads the current carrier's data from MySQL and returns it as DataTables, DataSets or
 * Dapper-mapped lists. It also writes error and activity rows and plain text files. Most query
 * texts are built around Helper.carrier.Item1, the carrier key, so Helper.carrier must be set
 * before these methods are called. Most failures are caught: a reader returns an empty or partly
 * filled result, usually logs the SQL through reportError, and often shows a connection alert.
 * getDataInputs runs a named query from xmlTableQueryDictionary and stores the result in the
 * matching Helper.master_* table, which the get_* shortcuts and front_MiniReports depend on. The
 * settlement loaders fill several named tables into one DataSet, link them with DataRelations
 * keyed on a person number, and updateKT_Location_CurrentReporting merges live driver status with
 * assignment, load and driver tables.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.Assign;
using ELNEBEX.BusinessLogic.invoices;
using Dapper;
using static ELNEBEX.BusinessLogic.Load_Data;
using static ELNEBEX.Helper;
using Load = ELNEBEX.BusinessLogic.Load_Data.Load;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using System.Threading.Tasks;
using Syncfusion.XlsIO;

using System.Security.Policy;
using System.Web;
using System.Xml.Linq;
using System.Runtime.CompilerServices;

namespace ELNEBEX.DataAccess
{
    /// <summary>
    /// All methods are static, apart from the constructor of the nested getDataInputs. They share
    /// the error field and read the carrier key from Helper on each call, so a change of carrier
    /// affects the very next query.
    /// </summary>
    public class getData
    {
        /// <summary>
        /// get_dt and getCarrierInfo set this to an empty string at the start of a call, and to the
        /// exception message when their Fill fails. A caller can read it straight after those two
        /// calls to tell an empty result from a failed one. No other method here writes it, so
        /// after any other call it still holds the outcome of an earlier get_dt or getCarrierInfo.
        /// </summary>
        public static string error = ""; /// error validating the connection 
        /// <summary>
        /// The carrier key is read fresh from Helper.carrier on every access. Several methods
        /// declare a local _MC with the same value, captured once at entry, which hides this
        /// property inside those methods.
        /// </summary>
        static string _MC
        {
            get
            {
                return Helper.carrier.Item1;
            }
        }

        #region REPORTING & LOGGING - ActivityLog - ErrorLog

        /// <summary>
        /// Writes one row to tblErrorLog with the failing SQL or source label, the message and the
        /// carrier key. All three are passed as command parameters rather than spliced into the
        /// text. ErrorID is sent as NULL, so its value is left to the table definition. INSERT
        /// IGNORE makes the server skip a row it would otherwise reject with an error. Every
        /// exception from the write is swallowed, so calling this from inside another catch block
        /// cannot raise a second exception.
        /// </summary>
        public static void reportError(string sqlOrSource, string errorResult)
        {
            string sql = $@"INSERT IGNORE INTO tblErrorLog (ErrorID,ErrorSQL,ErrorMsg,MC_Number) VALUES(NULL,@ErrorSQL,@ErrorMsg,@MC_Number)";
            try
            {
                // Names and values are matched by position: the three split names and the three
                // values in the list must stay in the same order.
                updateData.update_with_Parameters(sql, "@ErrorSQL,@ErrorMsg,@MC_Number".Split(',').ToList(), new List<object>() { sqlOrSource, errorResult, Helper.carrier.Item1 });
            }
            catch (Exception eq) { }

        }

        /// <summary>
        /// Shows the exception text in a modal message box, with the phrase about MySQL hosts
        /// replaced by the application's own wording, then returns the constant "Done". The calling
        /// thread waits until the box is dismissed. Every caller in this class ignores the returned
        /// string.
        /// </summary>
        public static string errorConnecting(string exMessage)
        {

            MessageBox.Show(exMessage.Replace("MySQL hosts", "ELNEBEX Databases"), "CONNECTION ERROR");
            return "Done";
        }
        /// <summary>
        /// Same parameterized insert as reportError, but the row goes to tblActivityLog. That table
        /// uses the same ErrorSQL and ErrorMsg column names, so activity rows have the same shape
        /// as error rows and failures to write them are likewise swallowed.
        /// </summary>
        public static void log_activity(string sqlOrSource, string errorResult)
        {
            string sql = $@"INSERT IGNORE INTO tblActivityLog (ErrorID,ErrorSQL,ErrorMsg,MC_Number) VALUES(NULL,@ErrorSQL,@ErrorMsg,@MC_Number)";
            try
            {
                updateData.update_with_Parameters(sql, "@ErrorSQL,@ErrorMsg,@MC_Number".Split(',').ToList(), new List<object>() { sqlOrSource, errorResult, Helper.carrier.Item1 });
            }
            catch (Exception eq) { }
        }
        #endregion


        /// <summary>
        /// Runs any SELECT text and returns whatever Fill produced. The adapter opens and closes
        /// its own connection from the connection string. On failure the table may be empty or hold
        /// the rows read before the error, error holds the message and the query is sent to
        /// reportError. Nothing is shown to the user, so a caller that must know about a failure
        /// has to check error or the table's column count.
        /// </summary>
        public static DataTable get_dt(string qry_)
        {
            // Cleared first so that a message left by an earlier call cannot trigger the report
            // below.
            error = "";

            DataTable dt = new DataTable();

            using (MySqlDataAdapter sda = new MySqlDataAdapter(qry_, ConnectionString))
            {
                try
                {

                    sda.Fill(dt);

                }
                catch (Exception er)
                {

                    error = er.Message;
                }
            }
            // The report runs after the using block, so the adapter is already disposed before
            // reportError opens a connection of its own.
            if (error != "")
            {

                reportError(qry_, error);
            }
            return dt;
        }

        /// <summary>
        /// Fills a DataSet from one SQL string. A text with several statements gives several
        /// tables, named Table, Table1 and so on by the adapter's default naming. On failure it
        /// shows the connection alert, logs the query and returns whatever was filled before the
        /// error.
        /// </summary>
        public static DataSet get_DataSet(string dealQRY)
        {
            DataSet thisDataSet = new DataSet();

            using (var connection = new MySqlConnection(ConnectionString))
            {

                // The connection is handed to the adapter while closed, so Fill opens it for the
                // read and closes it again afterwards.
                var adapter = new MySqlDataAdapter(dealQRY, connection);
                try
                {

                    adapter.Fill(thisDataSet);
                }
                catch (Exception er)
                {

                    showAlert.msg_Info($"Error connecting to the Data, please try again.\n\nMake sure you are connected to the internet and your connection to ELNEBEX is not blocked by a Firewall or Proxy", "CONNECTION ERROR");

                    reportError(dealQRY, er.Message);
                }
            }
            return thisDataSet;
        }

        /// <summary>
        /// Returns the notes for one driver that are marked forPrint = 'Yes' and were written after
        /// that driver's newest settlement document, newest first. The subquery picks the
        /// System_Time of the latest tblTestDocs row in department '1007' whose title contains
        /// SETTLEMENT. If the driver has no such document, the subquery yields NULL, the comparison
        /// is never true and the table comes back empty. Failures follow get_dt: the table is empty
        /// and error is set.
        /// </summary>
        public static DataTable getDriverSettlementNotesToPrint(string driver_number = "")
        {
            DataTable dt = new DataTable();
            // A null number becomes an empty string, and quotes and backslashes are escaped,
            // because the value is placed inside two quoted literals in the query.
            driver_number = MySqlHelper.EscapeString(driver_number ?? "");

            string sql = $"SELECT NoteText,System_Time FROM tblNotes WHERE System_Time > (SELECT System_Time FROM tblTestDocs WHERE Doc_MC = '{_MC}' AND Doc_Dept = '1007' AND OtherIDNumber = '{driver_number}' AND UPPER(Doc_Title) LIKE '%SETTLEMENT%' ORDER BY System_Time DESC LIMIT 1) AND MC_Number = '{_MC}' AND Other_ID = '{driver_number}' AND forPrint = 'Yes' ORDER BY System_Time DESC";


            dt = getData.get_dt(sql);

            return dt;

        }

        /// <summary>
        /// Overwrites txtFile with the whole text, creating its folder first, then optionally opens
        /// it through Helper.openItem. A failed write is swallowed. The open step only checks that
        /// a file exists at the path, not that this write succeeded.
        /// </summary>
        public static void dataToNotePad(string txtFile, string dataToWrite, bool displayFile = false)
        {
            // FileInfo.DirectoryName gives the folder part of the path. Directory creation runs
            // outside the try, so a bad path throws to the caller before any write is attempted.
            if (!Directory.Exists(new FileInfo(txtFile).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(txtFile).DirectoryName);
            }

            try
            {
                File.WriteAllText(txtFile, dataToWrite);
            }
            catch (Exception)
            {

            }
            if (displayFile && File.Exists(txtFile))
            {
                Helper.openItem(txtFile);
            }
        }

        /// <summary>
        /// Appends each string as its own line, opening the file once per item, so a failure on one
        /// item skips only that line. Unlike the string overload it never clears content that is
        /// already there, so calling it twice doubles the lines. Null items are written as empty
        /// lines.
        /// </summary>
        public static void dataToNotePad(string txtFile, List<string> dataToWrite, bool displayFile = false)
        {
            if (!Directory.Exists(new FileInfo(txtFile).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(txtFile).DirectoryName);
            }

            foreach (var item in dataToWrite)
            {

                try
                {
                    using (StreamWriter sw = File.AppendText(txtFile))
                    {
                        sw.WriteLine(item ?? "");
                    }
                }
                catch (Exception)
                {

                }
            }
            if (displayFile && File.Exists(txtFile))
            {
                Helper.openItem(txtFile);
            }
        }

        #region Xml tables maintenance module - tools

        #region xml tables getter methods

        /// <summary>
        /// Reads the carrier's own company row from tblThisCo into a table named Company_. Columns
        /// are renamed to readable names such as CompanyName, OfficerName and CompanyEIN. The
        /// method resets error; on failure it sets error, shows the alert and logs the query. With
        /// no matching row, the table has its columns but no rows.
        /// </summary>
        public static DataTable getCarrierInfo()
        {
            error = "";

            string qry_ = "SELECT MC_Number,CoName AS CompanyName,CoAddress AS CompanyAddress,CoCity AS CompanyCity,CoState AS CompanyState,CoZip AS CompanyZip,CoTelephone AS CompanyPhone,CoEmail AS CompanyEmail,CoContactName AS OfficerName,CoContactTitle AS OfficerTitle,CoEIN AS CompanyEIN,CoDOT AS CompanyDOT,InvoiceNickName,thisCo2,IFTA_Number,IFTA_Tax_Payer_Number,invoiceBeforeSettle,factorBeforeSettle FROM tblThisCo WHERE MC_Number = '" + Helper.carrier.Item1 + "'";

            DataTable dt = new DataTable("Company_");

            using (MySqlDataAdapter sda = new MySqlDataAdapter(qry_, ConnectionString))
            {
                try
                {

                    sda.Fill(dt);

                }
                catch (Exception er)
                {

                    error = er.Message;
                    showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
                    reportError(qry_, error);

                }
            }

            return dt;

        }

        /// <summary>
        /// Maps every tblThisCoEmail row of the carrier to emailClass through Dapper, matching
        /// column names to property names. On any failure it logs the query, shows the raw
        /// exception text through errorConnecting and returns the empty list it started with.
        /// </summary>
        public static List<emailClass> companyEmailList()
        {
            List<emailClass> emailL = new List<emailClass>();

            var QrySql = "SELECT * FROM tblThisCoEmail WHERE MC_Number = '" + _MC + "'";

            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {
                try
                {
                    // A newly created connection starts closed, so this branch always opens it
                    // before the query.
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    emailL = conn.Query<emailClass>(QrySql).ToList();
                }
                catch (Exception eq) { reportError(QrySql, eq.Message); errorConnecting(eq.Message); }
            }
            return emailL;
        }

        /// <summary>
        /// Maps each key accepted by getDataInputs to a lower-case name, for example Drivers to
        /// drivers. The singular keys map to the same value as their plural forms. Dictionary.Add
        /// throws on a repeated key, so any new entry needs a key not already used here.
        /// </summary>
        public static Dictionary<string, string> xmlTableDepartmentDictionary()
        {
            var tableNames = new Dictionary<string, string>();
            tableNames.Add("Drivers", "drivers");
            tableNames.Add("Dispatchers", "dispatchers");
            tableNames.Add("Owners", "owners");
            tableNames.Add("Company", "company");
            tableNames.Add("Trucks", "trucks");
            tableNames.Add("Trailers", "trailers");

            // Singular aliases, so callers may name a table in either form.
            tableNames.Add("Driver", "drivers");
            tableNames.Add("Dispatcher", "dispatchers");
            tableNames.Add("Owner", "owners");
            tableNames.Add("Truck", "trucks");
            tableNames.Add("Trailer", "trailers");

            tableNames.Add("Factor", "factor");
            tableNames.Add("Loads", "loads");
            tableNames.Add("Brokers", "brokers");
            tableNames.Add("Load_Documents", "load_documents");
            tableNames.Add("Load_Documents_All", "load_documents_all");
            tableNames.Add("Loads_All", "loads_all");
            tableNames.Add("ListItems", "list_items");
            tableNames.Add("TruckMaintenance", "truck_maintenance");

            tableNames.Add("Safety_Documents_All", "safety_documents_all");
            tableNames.Add("Notes", "notes");

            return tableNames;
        }
        /// <summary>
        /// Builds the SELECT text for every getDataInputs key, anew on each call. Most keys filter
        /// on the carrier key. Brokers reads tblBrokers with no carrier filter, and ListItems also
        /// takes rows that have no MC_Number. Loads, Load_Documents, Load_Documents_All, Loads_All
        /// and Notes are also limited to the current period, read once from Helper at entry.
        /// limitDataItems caps Loads, and four times that value caps Load_Documents; the _All
        /// variants have no cap.
        /// </summary>
        public static Dictionary<string, string> xmlTableQueryDictionary(string limitDataItems = "55000")
        {
            var dateStart = Helper.current_period_starts_on;
            var dateEnd = Helper.current_period_ends_on;

            // Union of plain broker rows and broker rows joined to tblBrokersAddress. The RIGHT
            // JOIN keeps address rows that have no matching broker, and UNION drops rows that come
            // out identical in both halves. In the second half, the address table's BrAddress and
            // BrAddressInvoice take the BrokerLineAddress positions, because a UNION takes its
            // column names from the first SELECT. The CASE shows the DBA name when the legal name
            // is the DBA name, one more character, then anything. Example: DBA 'ABC' with legal
            // name 'ABC FREIGHT' shows 'ABC'. ORDER BY sorts the whole union.
            string qry_Brokers = $"SELECT BrokerID,BrokerNumber,CASE WHEN BrDBA_Name IS NOT NULL AND BrName LIKE CONCAT(BrDBA_Name,'_','%') THEN BrDBA_Name ELSE BrName END AS BrName,BrDBA_Name,BrAddress,BrCity,BrState,BrZip,BrTelephone,BrExtension,BrFax,BrEmailAddress,BrContactName,BrInvoiceAddress,BrInvoiceCity,BrInvoiceState,BrInvoiceZip,BrInvoiceEmailAddress,BrStandardFee,BrStandardFeeAmount,BrokerLineAddress,BrokerLineAddressInvoice,myBrokers,myBrokerOther1,myBrokerOther2,myBrokerOther3,myBrokerOther4,myBrokerOther5,BrokerNickName,BrNameAlphaNumeric,BrLoadNumberAveLength,BrLoadNumberRegexFormat FROM tblBrokers UNION SELECT BrokerID,BrokerNumber,CASE WHEN BrDBA_Name IS NOT NULL AND BrName LIKE CONCAT(BrDBA_Name,'_','%') THEN BrDBA_Name ELSE BrName END AS BrName,BrDBA_Name,tblBrokers.BrAddress,BrCity,BrState,BrZip,BrTelephone,BrExtension,BrFax,BrEmailAddress,BrContactName,BrInvoiceAddress,BrInvoiceCity,BrInvoiceState,BrInvoiceZip,BrInvoiceEmailAddress,BrStandardFee,BrStandardFeeAmount,tblBrokersAddress.BrAddress,tblBrokersAddress.BrAddressInvoice,myBrokers,myBrokerOther1,myBrokerOther2,myBrokerOther3,myBrokerOther4,myBrokerOther5,BrokerNickName,BrNameAlphaNumeric,BrLoadNumberAveLength,BrLoadNumberRegexFormat FROM tblBrokers RIGHT JOIN tblBrokersAddress ON BrNumber = BrokerNumber ORDER BY BrName";

            var queries = new Dictionary<string, string>();

            // Column lists are spelled out, so the master tables have a fixed set of columns no
            // matter what else the database tables hold.
            queries.Add("Drivers", "SELECT DriverID,FirstName,LastName,Address,City,State,Zip,CellPhone,HomePhone,EmailAddress,DriverLicense,DriverLicenseState,ExpDate,MedicalCardExpDate,DBAName,EIN,DriverNumber,TruckID,FuelCard,FullName,DriverCode,StartDate,EndDate,MaritalStatus,Dependents,ACHRoutingNumber,WireRoutingNumber,AccountNumber,CellPhoneProvider,lastEntryID,AddressSingleLine,FeeTitle1,FeeTitle2,FeeTitle3,FeeTitle4,FeeAmount1,FeeAmount2,FeeAmount3,FeeAmount4,EffectiveDate,DispatchPercent,DriverPayPercent,HiredMileageRate,DeadHeadMileageRate,FreeDeadHeadMiles,CurrentPayPlan,FeeCycle1,FeeCycle2,FeeCycle3,FeeCycle4,FeeStartDate1,FeeStartDate2,FeeStartDate3,FeeStartDate4,FeeEndDate1,FeeEndDate2,FeeEndDate3,FeeEndDate4,unik_Field_Added,MC_Number,FuelCard_2,FuelCard_By,FuelCard_2_By,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,AppPassword,ELD_UserName,ELD_DriverID_Number,showLoadAmount FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Dispatchers", "SELECT StaffID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,cellPhoneProvider,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,sStaffOther1,sStaffOther2,sStaffOther3,sStaffOther4,sStaffOther5,unik_Field_Added,MC_Number,sStaffPayPercent FROM tblStaff WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Owners", "SELECT OwnerID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,cellPhoneProvider,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,sStaffOther1,sStaffOther2,sStaffOther3,sStaffOther4,sStaffOther5,unik_Field_Added,MC_Number,submittedOn,submittedFromIP,DBAName FROM tblOwners WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Company", "SELECT CompanyID,CoName,CoDBA_Name,CoAddress,CoCity,CoState,CoZip,CoAddress2,CoCity2,CoState2,CoZip2,CoTelephone,CoTelephone2,CoFax,CoEmail,CoEmail2,CoWebsite,CoNumber,MC_Number,CoFactorRate,ColorChoice,CoContactName,CoContactTitle,CoContactPhone,CoContactEmail,CoEIN,CoStateEIN,CoDOT,CoIRP,InvoiceNickName,thisCo1,thisCo2,thisCo3,thisCo4,thisCo5,Company_Logo,CoEmail_POD,IFTA_Tax_Payer_Number,IFTA_Number,CoIFTA_Jurisdiction,PromoCode,NumberOfTrucks,CoKentuckyNumber,CoNewMexicoNumber,CoNewYorkNumber,CoOregonNumber,submittedDateTime,webDriverAppFormWebKey FROM tblThisCo WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Trucks", "SELECT TruckID,TrVIN,TrMake,TrModel,TrRegistration,TrExpDate,TrYear,TrNumber,OwnerID,TruckCode,TrInsuredThru,YearVer,TrServiceIntervals,TrMC,TrKey,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrTireSize,TrTireCount,ELD_ID,ELD_Provider,ELD_TruckID_Number,TrStateReg,TrInsuredLiabilityThru FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "'");
            queries.Add("Trailers", "SELECT TrailerID,TrailVIN,TrailRegNumber,TrailRegExpDate,TrailNumber,OwnerID,TrailModel,TrailCode,TrailMake,TrailYear,TrailInsuredThru,TrailServiceIntervals,TrailMC,TrailKey,TrailType,TrailStartDate,TrailEndDate,TrailInspectionDate,TrailInspectionStateDate,TrailTireSize,TrailTireCount,TrailStateReg,TrailInsuredLiabilityThru FROM tblTrailers WHERE TrailMC = '" + Helper.carrier.Item1 + "'");

            #region duplicates all table sets
            // The singular keys repeat the plural queries word for word and feed the same master
            // tables in getDataInputs. A change to one query must be copied to its twin, or the
            // shape of the master table will depend on which key ran last.
            queries.Add("Driver", "SELECT DriverID,FirstName,LastName,Address,City,State,Zip,CellPhone,HomePhone,EmailAddress,DriverLicense,DriverLicenseState,ExpDate,MedicalCardExpDate,DBAName,EIN,DriverNumber,TruckID,FuelCard,FullName,DriverCode,StartDate,EndDate,MaritalStatus,Dependents,ACHRoutingNumber,WireRoutingNumber,AccountNumber,CellPhoneProvider,lastEntryID,AddressSingleLine,FeeTitle1,FeeTitle2,FeeTitle3,FeeTitle4,FeeAmount1,FeeAmount2,FeeAmount3,FeeAmount4,EffectiveDate,DispatchPercent,DriverPayPercent,HiredMileageRate,DeadHeadMileageRate,FreeDeadHeadMiles,CurrentPayPlan,FeeCycle1,FeeCycle2,FeeCycle3,FeeCycle4,FeeStartDate1,FeeStartDate2,FeeStartDate3,FeeStartDate4,FeeEndDate1,FeeEndDate2,FeeEndDate3,FeeEndDate4,unik_Field_Added,MC_Number,FuelCard_2,FuelCard_By,FuelCard_2_By,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,AppPassword,ELD_UserName,ELD_DriverID_Number,showLoadAmount FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Dispatcher", "SELECT StaffID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,cellPhoneProvider,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,sStaffOther1,sStaffOther2,sStaffOther3,sStaffOther4,sStaffOther5,unik_Field_Added,MC_Number,sStaffPayPercent FROM tblStaff WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
            queries.Add("Owner", "SELECT OwnerID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,cellPhoneProvider,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,sStaffOther1,sStaffOther2,sStaffOther3,sStaffOther4,sStaffOther5,unik_Field_Added,MC_Number,submittedOn,submittedFromIP,DBAName FROM tblOwners WHERE MC_Number = '" + Helper.carrier.Item1 + "'");

            queries.Add("Truck", "SELECT TruckID,TrVIN,TrMake,TrModel,TrRegistration,TrExpDate,TrYear,TrNumber,OwnerID,TruckCode,TrInsuredThru,YearVer,TrServiceIntervals,TrMC,TrKey,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrTireSize,TrTireCount,ELD_ID,ELD_Provider,ELD_TruckID_Number,TrStateReg,TrInsuredLiabilityThru FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "'");
            queries.Add("Trailer", "SELECT TrailerID,TrailVIN,TrailRegNumber,TrailRegExpDate,TrailNumber,OwnerID,TrailModel,TrailCode,TrailMake,TrailYear,TrailInsuredThru,TrailServiceIntervals,TrailMC,TrailKey,TrailType,TrailStartDate,TrailEndDate,TrailInspectionDate,TrailInspectionStateDate,TrailTireSize,TrailTireCount,TrailStateReg,TrailInsuredLiabilityThru FROM tblTrailers WHERE TrailMC = '" + Helper.carrier.Item1 + "'");
            #endregion
            queries.Add("Factor", "SELECT FactoringCompanyID,FName,FAddress,FCity,FState,FZip,FTelephone,FFax,FEmail,FAddressCo,FCityCo,FStateCo,FZipCo,FTelephoneCo,FEmailCo,FContactName,FContactTitle,FContactPhone,FContactEmail,FStatement1,FStatement2,FStatement3,FStatement4,FStatement5,FStatementDate,FStatementFirstInputCell,FStatementColumnsNumber,FStatementTemplateLocation,DDocNameString,FactorRate,FNumber,WireFee,OtherFee,MC,ftpUserName,ftpPassword,ftpWebPath,FactorReserve,CompanyIDCode FROM tblFactoringCompany WHERE MC = '" + Helper.carrier.Item1 + "'");
            // With the default argument this reads at most 55000 loads dated within the current
            // period, sorted by load date and then load time, newest first.
            queries.Add("Loads", $"SELECT {Helper.masterSelectLoad} FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadDate BETWEEN '{dateStart}' AND '{dateEnd}' ORDER BY LoadDate DESC,LoadTime DESC LIMIT {limitDataItems}");
            queries.Add("Brokers", qry_Brokers);
            // The cap is computed in C# and interpolated as a number: the default "55000" gives
            // LIMIT 220000. limitDataItems must parse as a number, or double.Parse throws while
            // the dictionary is being built, which fails every key at once.
            queries.Add("Load_Documents", $"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept = '1001' AND dateSubmitted BETWEEN '{dateStart}' AND '{dateEnd}' ORDER BY LoadNumber,Doc_Title DESC LIMIT {double.Parse(limitDataItems) * 4}");

            queries.Add("Load_Documents_All", $"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept = '1001' AND dateSubmitted BETWEEN '{dateStart}' AND '{dateEnd}' ORDER BY LoadNumber,Doc_Title DESC");


            queries.Add("Loads_All", $"SELECT {Helper.masterSelectLoad} FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadDate BETWEEN '{dateStart}' AND '{dateEnd}' ORDER BY LoadDate DESC,LoadTime DESC");


            // NOT(Category) IN('_support_') parses as NOT (Category IN (...)), so support items
            // are excluded, and so are rows whose Category is NULL. Items with no MC_Number are
            // returned for every carrier.
            queries.Add("ListItems", "SELECT * FROM tblListItems WHERE NOT(Category) IN('_support_') AND (MC_Number IS NULL OR MC_Number = '" + Helper.carrier.Item1 + "')");
            queries.Add("TruckMaintenance", "SELECT * FROM tblTruckMaintenance WHERE MC_Number = '" + Helper.carrier.Item1 + "'");


            // Not limited to the current period and not capped, so it returns every matching
            // document of these five department codes for the carrier, sorted by department and
            // then by title.
            queries.Add("Safety_Documents_All", $"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.Item1}' AND Doc_Dept IN('1002','1003','1004','1025','1026') ORDER BY Doc_Dept,Doc_Title DESC");

            queries.Add("Notes", $"SELECT * FROM tblNotes WHERE MC_Number = '{Helper.carrier.Item1}' AND dateSubmitted BETWEEN '{dateStart}' AND '{dateEnd}' ORDER BY dateSubmitted DESC");
            return queries;
        }
        /// <summary>
        /// Builds the path by plain concatenation. Example: doc_Destination 'D:/data' and 'drivers'
        /// give 'D:/data/1018/drivers.xml'.
        /// </summary>
        public static string file_path_xml(string file_dept)
        {
            return Helper.doc_Destination + @"/1018/" + file_dept + ".xml";
        }
        /// <summary>
        /// Unlike file_path_xml, this adds no folder and no separator, so pre_doc_Destination must
        /// already end where the file name begins.
        /// </summary>
        public static string file_path_xml_brokers(string file_dept)
        {
            return Helper.pre_doc_Destination + file_dept + ".xml";
        }
        /// <summary>
        /// Refreshes seven master tables one after another, each with its own query. getDataInputs
        /// already stores a non-empty result in Helper. The assignment here is unconditional, so a
        /// failed query leaves that master table as an empty DataTable; a bare getDataInputs call
        /// would have kept the previous table. Loads and documents are not part of this refresh.
        /// </summary>
        public static void get_all_master_tables_updated()
        {
            Helper.master_Drivers = new getDataInputs("Drivers").OutPutTable;

            Helper.master_Dispatchers = new getDataInputs("Dispatchers").OutPutTable;
            Helper.master_Owners = new getDataInputs("Owners").OutPutTable;

            Helper.master_Trucks = new getDataInputs("Trucks").OutPutTable;
            Helper.master_Trailers = new getDataInputs("Trailers").OutPutTable;

            Helper.master_ListItems = new getDataInputs("ListItems").OutPutTable;

            Helper.master_Brokers = new getDataInputs("Brokers").OutPutTable;
        }
        /// <summary>
        /// Each of the single-table get_* methods below refreshes one master table through
        /// getDataInputs, with the same rule as above: a failed or blank result replaces the stored
        /// table with an empty one.
        /// </summary>
        public static void get_drivers()
        {
            Helper.master_Drivers = new getDataInputs("Drivers").OutPutTable;

        }
        public static void get_dispatchers()
        {

            Helper.master_Dispatchers = new getDataInputs("Dispatchers").OutPutTable;

        }

        public static void get_owners()
        {

            Helper.master_Owners = new getDataInputs("Owners").OutPutTable;
        }
        public static void get_trucks()
        {
            Helper.master_Trucks = new getDataInputs("Trucks").OutPutTable;

        }

        public static void get_trailers()
        {

            Helper.master_Trailers = new getDataInputs("Trailers").OutPutTable;
        }

        public static void get_listItems()
        {
            Helper.master_ListItems = new getDataInputs("ListItems").OutPutTable;

        }

        public static void get_brokers()
        {
            Helper.master_Brokers = new getDataInputs("Brokers").OutPutTable;
        }
        /// <summary>
        /// Uses the Loads query, so the table holds at most 55000 loads from the current period,
        /// not every load of the carrier.
        /// </summary>
        public static void get_loads()
        {
            Helper.master_Loads = new getDataInputs("Loads").OutPutTable;
        }

        /// <summary>
        /// Uses the Load_Documents query: documents of department '1001' submitted within the
        /// current period, capped at 220000 rows.
        /// </summary>
        public static void get_loadDocuments()
        {
            Helper.master_LoadDocuments = new getDataInputs("Load_Documents").OutPutTable;
        }

        /// <summary>
        /// Builds the driver settlement data for every driver of the carrier. The tables are
        /// Drivers, Docs, Expenses, Loads, Notes and LoadAdjust, plus Loads_All, Trucks_All and
        /// Owners_All, which have no driver or status filter. Each detail query limits its rows to
        /// the carrier's drivers through a subquery made from selectSqlDocs. After the fills, five
        /// relations tie Drivers.DriverNumber to the detail tables. On any failure the driver query
        /// is logged, the alert is shown and the set is returned as filled so far.
        /// </summary>
        public static DataSet getDriverSettlementData()
        {
            DataSet ds = new DataSet();
            // With invariant culture, string comparisons in relations, Select filters and sorts on
            // this set do not depend on the user's regional settings.
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;

            string _MC = Helper.carrier.Item1;
            // Declared outside the try so the catch block can include the driver query in the
            // error report.
            string selectSql = "";

            try
            {
                // All adapters share this one closed connection; each Fill opens and closes it in
                // turn.
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                selectSql = "select * from tblDrivers WHERE MC_Number = '" + _MC + "' ORDER BY EndDate ASC,FullName ASC;";

                // Template for the IN subqueries. Replace("*", "DriverNumber") turns it into a
                // SELECT of DriverNumber for the carrier. Replace changes every asterisk, so this
                // text must keep exactly one.
                var selectSqlDocs = "select * from tblDrivers WHERE MC_Number = '" + _MC + "'";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSqlDocs.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ");";
                // Doc_Date falls back to System_Time minus five hours when it is empty, and rows
                // come newest first. These documents are tied to a driver through OtherIDNumber,
                // which the DriverDocs relation uses.
                var loadDocs2 = $"select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND Doc_Dept = '1007' ORDER BY Doc_Date DESC;";

                // Open expenses only: rows with no SettleDocNameString yet, dated from a fixed
                // start date up to today, sorted oldest first and then by expense type.
                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "' ORDER BY dExpenseDate ASC, dSelectExpenseType ASC;";
                // Unsettled loads that the driver ran as LoadDriver1. A load must have
                // RateConfirmation = 'Confirmation' and BOL = 'BOL', be dated after a fixed start
                // date and not be cancelled. Loads still missing either paper are left out of the
                // settlement.
                var loads = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDriver1 IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND LoadDriver1SettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadDate > '2019-11-01' AND Cancelled IS NULL ORDER BY LoadDate ASC;";
                // Only notes with Dept = '1007' are read, matched to the driver through Other_ID
                // and sorted newest first.
                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND Dept = '1007' ORDER BY dateSubmitted DESC;";

                // Adjustments not yet settled, meaning SettleAddress is NULL, with a non-zero
                // amount. Here StaffID holds the driver number, and the DriverAdjustments relation
                // keys on it.
                var adjust = "select * from tblIncomeAdjustments WHERE MC_Number = '" + _MC + "' AND StaffID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND SettleAddress IS NULL AND NOT(Amount) = 0;";


                // Whole-carrier lookups with no relation to Drivers, read alongside the settlement
                // tables.
                var loadsAll = "SELECT * FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "'";
                var trucksAll = "SELECT * FROM tblTrucks WHERE TrMC = '" + _MC + "'";
                var ownersAll = "SELECT * FROM tblOwners WHERE MC_Number = '" + _MC + "'";


                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSql, conn);
                da1.Fill(ds, "Drivers");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");

                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");

                MySqlDataAdapter da6 = new MySqlDataAdapter(adjust, conn);
                da6.Fill(ds, "LoadAdjust");



                MySqlDataAdapter da7 = new MySqlDataAdapter(loadsAll, conn);
                da7.Fill(ds, "Loads_All");

                MySqlDataAdapter da8 = new MySqlDataAdapter(trucksAll, conn);
                da8.Fill(ds, "Trucks_All");

                MySqlDataAdapter da9 = new MySqlDataAdapter(ownersAll, conn);
                da9.Fill(ds, "Owners_All");



                // Parent column is Drivers.DriverNumber and child column is Docs.OtherIDNumber.
                // This constructor asks for constraints to be created.
                DataRelation relation0 = new DataRelation("DriverDocs", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                // Adding a relation with constraints puts a unique constraint on the parent column
                // and a foreign key on the child. That fails when DriverNumber repeats or a child
                // number has no driver row. The relation is then rebuilt with createConstraints
                // false, so it only links rows. Remove is wrapped because the failed relation may
                // not be in the collection. If the retry also fails, for example on mismatched
                // column types, the exception goes to the outer catch and the remaining relations
                // are skipped.
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("DriverDocs", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                // The four relations below repeat this add-or-fallback pattern. Child keys are
                // Expenses.DriverID, Loads.LoadDriver1, Notes.Other_ID and LoadAdjust.StaffID.
                DataRelation relation = new DataRelation("DriverExpenses", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Expenses"].Columns["DriverID"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("DriverExpenses", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Expenses"].Columns["DriverID"], false); ds.Relations.Add(relation); }

                DataRelation relation2 = new DataRelation("DriverLoads", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Loads"].Columns["LoadDriver1"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("DriverLoads", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Loads"].Columns["LoadDriver1"], false); ds.Relations.Add(relation2); }

                DataRelation relation3 = new DataRelation("DriverNotes", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("DriverNotes", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }

                DataRelation relation4 = new DataRelation("DriverAdjustments", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["LoadAdjust"].Columns["StaffID"]);
                try { ds.Relations.Add(relation4); } catch { try { ds.Relations.Remove(relation4); } catch { }; relation4 = new DataRelation("DriverAdjustments", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["LoadAdjust"].Columns["StaffID"], false); ds.Relations.Add(relation4); }
            }
            catch (Exception er)
            {
                // This overload logs the failure to tblErrorLog with a method prefix; the
                // one-driver overload shows the alert but writes no error row.
                reportError("getDriverSettlementData : " + selectSql, er.Message);
                var src = er.Message + "";

                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Same tables and relations as the parameterless version, but Drivers holds only the one
        /// driver, and Loads_All, Trucks_All and Owners_All are not loaded. The detail queries
        /// still select rows for every driver of the carrier through the same subquery. The child
        /// tables can therefore hold rows whose number is not in Drivers. That makes a constrained
        /// relation fail, so the unconstrained fallback is taken, and only the one driver's
        /// children are reachable through the relations.
        /// </summary>
        public static DataSet getDriverSettlementData(string driverNumber)
        {
            DataSet ds = new DataSet();
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;

            string _MC = Helper.carrier.Item1;
            // A null number becomes empty and is escaped, because it sits inside a quoted literal
            // in the Drivers query.
            driverNumber = MySqlHelper.EscapeString(driverNumber ?? "");

            try
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                var selectSql = "select * from tblDrivers WHERE MC_Number = '" + _MC + "' AND DriverNumber = '" + driverNumber + "' ORDER BY EndDate ASC,FullName ASC;";

                var selectSqlDocs = "select * from tblDrivers WHERE MC_Number = '" + _MC + "'";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSqlDocs.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ");";
                // Doc_ID is added as a second sort key, so documents that share a Doc_Date keep a
                // stable order, highest ID first.
                var loadDocs2 = $"select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND Doc_Dept = '1007' ORDER BY Doc_Date DESC,Doc_ID DESC;";

                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "' ORDER BY dExpenseDate ASC, dSelectExpenseType ASC;";
                var loads = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDriver1 IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND LoadDriver1SettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND LoadDate > '2019-11-01' AND Cancelled IS NULL ORDER BY LoadDate ASC;";
                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND Dept = '1007' ORDER BY dateSubmitted DESC;";

                var adjust = "select * from tblIncomeAdjustments WHERE MC_Number = '" + _MC + "' AND StaffID IN(" + selectSqlDocs.Replace("*", "DriverNumber") + ") AND SettleAddress IS NULL AND NOT(Amount) = 0;";


                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSql, conn);
                da1.Fill(ds, "Drivers");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");

                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");

                MySqlDataAdapter da6 = new MySqlDataAdapter(adjust, conn);
                da6.Fill(ds, "LoadAdjust");

                DataRelation relation0 = new DataRelation("DriverDocs", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("DriverDocs", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                DataRelation relation = new DataRelation("DriverExpenses", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Expenses"].Columns["DriverID"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("DriverExpenses", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Expenses"].Columns["DriverID"], false); ds.Relations.Add(relation); }

                DataRelation relation2 = new DataRelation("DriverLoads", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Loads"].Columns["LoadDriver1"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("DriverLoads", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Loads"].Columns["LoadDriver1"], false); ds.Relations.Add(relation2); }

                DataRelation relation3 = new DataRelation("DriverNotes", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("DriverNotes", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }

                DataRelation relation4 = new DataRelation("DriverAdjustments", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["LoadAdjust"].Columns["StaffID"]);
                try { ds.Relations.Add(relation4); } catch { try { ds.Relations.Remove(relation4); } catch { }; relation4 = new DataRelation("DriverAdjustments", ds.Tables["Drivers"].Columns["DriverNumber"], ds.Tables["LoadAdjust"].Columns["StaffID"], false); ds.Relations.Add(relation4); }
            }
            catch (Exception er)
            {

                var src = er.Message + "";

                showAlert.msg_Info($"Error connecting to the Data, please try again.\n\nMake sure you are connected to the internet and your connection to ELNEBEX is not blocked by a Firewall or Proxy", "CONNECTION ERROR");
            }

            return ds;
        }


        /// <summary>
        /// Loads the tables for an expense screen into one set, with no relations: Drivers with a
        /// number, open Expenses, ChartOfAccounts codes, Loads of the last twelve months with a
        /// derived Status, ExpenseVendors, LoadAdjustOptions and ExpensesAll. Each adapter opens
        /// its own connection from the connection string. A failure stops at the failing query;
        /// tables filled before it stay in the set, and only the alert is shown.
        /// </summary>
        public static DataSet getDriverSettlementExpenses()
        {
            string _MC = Helper.carrier.Item1;
            DataSet ds = new DataSet();
            try
            {
                var _expenses = "SELECT DriverID,DriverNumber,CONCAT_WS(' ',DriverNumber,FullName) AS DriverInfo,FullName,EmailAddress,CellPhone,EndDate FROM tblDrivers WHERE MC_Number = '" + _MC + "' AND NOT(DriverNumber) IS NULL";
                // NOT(dExpenseDate) LIKE '00%' drops zero-filled dates. The comparison with
                // CURDATE() drops future-dated entries, and rows come newest first.
                var _expenses2 = "SELECT EntryID,DriverID,dExpenseDate,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,dReconciled,ChartOfAccNumber FROM tblExpenseForm WHERE MC_Number = '" + _MC + "' AND SettleDocNameString IS NULL AND NOT(dExpenseDate) LIKE '00%' AND dExpenseDate <= CURDATE() ORDER BY dExpenseDate DESC";
                // Code is the text before the first space of ListItem: '6100 - Fuel' gives '6100'.
                // Only items that contain a hyphen are kept. An item with a hyphen but no space
                // gives LOCATE 0 and LEFT(...,-1), which is an empty Code. Unlike the version in
                // getExpensesManagement, this query has no carrier filter.
                var _expenses3 = "SELECT Description,ListItem,LEFT(ListItem,LOCATE(' ', ListItem) - 1) AS Code FROM tblListItems WHERE Category = 'ChartOfAccounts' AND LOCATE('-', ListItem) > 0 ORDER BY Description ASC,ListItem ASC";
                using (MySqlDataAdapter da1 = new MySqlDataAdapter(_expenses, ConnectionString))
                {

                    da1.Fill(ds, "Drivers");
                }
                using (MySqlDataAdapter da2 = new MySqlDataAdapter(_expenses2, ConnectionString))
                {

                    da2.Fill(ds, "Expenses");
                }
                using (MySqlDataAdapter da3 = new MySqlDataAdapter(_expenses3, ConnectionString))
                {

                    da3.Fill(ds, "ChartOfAccounts");
                }


                // Normalizes the settle date. A zero-filled value becomes a fixed placeholder
                // date, so it still counts as settled. Text shaped like a date is kept as it is.
                // Anything else becomes NULL.
                var _loads_pickDate = "CASE WHEN LoadDriver1SettleDate LIKE '0000-00-00%' THEN '2000-01-01' WHEN LoadDriver1SettleDate LIKE '%-%-%' THEN LoadDriver1SettleDate ELSE NULL END";
                // A settled load whose settle address contains NOT RECORDED, in any letter case,
                // is labelled Removed rather than Settled.
                var _loads_pickStatus = "CASE WHEN UPPER(LoadDriver1SettleAddress) LIKE '%NOT RECORDED%' THEN 'Removed' ELSE 'Settled' END";
                // Status: no usable settle date and no Cancelled gives Pending; no settle date but
                // Cancelled set gives Cancelled; otherwise the status is Removed or Settled as
                // above. From_To joins Stop1 with the highest non-null stop from Stop12 down to
                // Stop2: with stops 1 to 3 filled it reads 'Stop1 TO Stop3'. With only Stop1
                // filled, COALESCE is NULL, so CONCAT makes From_To NULL. Only loads dated within
                // the last twelve months are read.
                var _loads = "SELECT LoadID,IF(" + _loads_pickDate + " IS NULL,IF(Cancelled IS NULL,'Pending','Cancelled')," + _loads_pickStatus + ") AS Status,LoadDate AS Date,LoadNumber,LoadBroker AS Broker,LoadAmount,CONCAT(Stop1,' TO ',COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2)) AS From_To,LoadDispatcher AS Dispatcher,LoadDriver1 AS Driver,LoadTruck AS Truck,LoadTrailer AS Trailer," + _loads_pickDate + " AS DriverSettled,LoadDispatcherSettleDate AS DispatcherSettled,Cancelled FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDate > DATE_ADD(CURDATE(), INTERVAL -12 MONTH) ORDER BY LoadDate DESC,LoadTime DESC";

                using (MySqlDataAdapter da4 = new MySqlDataAdapter(_loads, ConnectionString))
                {

                    da4.Fill(ds, "Loads");
                }


                // Distinct vendor and location pairs from past expenses. Vendor texts that contain
                // = or $ are skipped, and so are NULL vendors, because LOCATE then yields NULL.
                // One extra row holds the carrier's own company, with the literal VendorKey
                // 'X1X1X1' and its address joined as 'street, city, state zip'. ORDER BY applies
                // to the whole union, so the company row sorts among the vendors by name.
                var _expenseVendors = "SELECT DISTINCT(CONCAT_WS(' ',dExpenseFor,dExpenseLocation)) AS VendorKey, dExpenseFor,dExpenseLocation FROM tblExpenseForm WHERE MC_Number = '" + _MC + "' AND NOT(dExpenseDate) LIKE '00%' AND LOCATE('=',dExpenseFor) < 1 AND LOCATE ('$',dExpenseFor) < 1 UNION(SELECT 'X1X1X1',CoName,CONCAT_WS(', ',CoAddress,CoCity,CONCAT_WS(' ',CoState,CoZip)) FROM tblThisCo WHERE MC_Number = '" + _MC + "') ORDER BY dExpenseFor ASC, dExpenseLocation ASC";
                using (MySqlDataAdapter da5 = new MySqlDataAdapter(_expenseVendors, ConnectionString))
                {

                    da5.Fill(ds, "ExpenseVendors");
                }




                // Load adjustment choices come from tblListItems with no carrier filter, sorted by
                // item text.
                using (MySqlDataAdapter da6 = new MySqlDataAdapter("SELECT Category,ListItem,Description from tblListItems WHERE Category = 'Load_Adjustments' ORDER BY ListItem ASC", ConnectionString))
                {

                    da6.Fill(ds, "LoadAdjustOptions");
                }



                #region Expenses All
                // Same normalization as the settle date above. The expression is repeated in the
                // WHERE and ORDER BY clauses, so rows are filtered and sorted on the cleaned
                // value, not on the raw column.
                var dExpenseDate = "CASE WHEN dExpenseDate LIKE '0000-00-00%' THEN '2000-01-01' WHEN dExpenseDate LIKE '%-%-%' THEN dExpenseDate ELSE NULL END";
                var settleDate = "CASE WHEN SettleDate LIKE '0000-00-00%' THEN '2000-01-01' WHEN SettleDate LIKE '%-%-%' THEN SettleDate ELSE NULL END";
                // Order of checks for a settled expense: For_IFTA_Only = 'YES' gives IFTA Only
                // first, then a settle name containing NOT RECORDED gives Removed, and any other
                // settled row is Settled. Rows with no settle name are Pending.
                var status_whenSettled = "CASE WHEN UPPER(For_IFTA_Only) = 'YES' THEN 'IFTA Only' WHEN UPPER(SettleDocNameString) LIKE '%NOT RECORDED%'  THEN 'Removed' ELSE 'Settled' END";
                var _expensesAll = "SELECT EntryID, IF(SettleDocNameString IS NULL,'Pending'," + status_whenSettled + ") AS Status,DriverID, " + dExpenseDate + " AS dExpenseDate, TruckNumber, dSelectExpenseType, dExpenseFor, dExpenseAmount, dExpenseAmountRefundable, dExpenseLocation, dReconciled, ChartOfAccNumber, " + settleDate + " AS SettleDate, SettleDocNameString FROM tblExpenseForm WHERE MC_Number = '" + _MC + "' AND NOT(dExpenseDate) LIKE '00%' AND " + dExpenseDate + " <= CURDATE() ORDER BY " + dExpenseDate + " DESC";
                using (MySqlDataAdapter da7 = new MySqlDataAdapter(_expensesAll, ConnectionString))
                {

                    da7.Fill(ds, "ExpensesAll");
                }


                #endregion
            }
            catch (Exception er)
            {

                var src = er.Message + "";
                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Builds the dispatcher settlement set. Dispatchers holds the staff who appear as
        /// LoadDispatcher on any of the carrier's loads, and Docs, Expenses, Loads and Notes each
        /// get a relation to Dispatchers.sStaffNumber right after they are filled. Only
        /// MySqlException is caught here. Other exceptions, such as a failed relation retry, reach
        /// the caller. Nothing is logged to tblErrorLog.
        /// </summary>
        public static DataSet getDispatcherSettlementData()
        {
            DataSet ds = new DataSet();
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
            string _MC = Helper.carrier.Item1;
            string limitDate;
            DateTime d = DateTime.Now;
            d = d.AddMonths(-12);
            // Load cut-off: the first day of the month twelve months before the current one, built
            // by replacing the day with 01 after subtracting twelve months.
            limitDate = d.ToString("yyyy-MM-01");



            try
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                // selectSql is the subquery template and selectSqlDocs is the same query with an
                // ORDER BY, used for the parent table. Replace changes every asterisk, so
                // selectSql must keep exactly one.
                var selectSql = "select * from tblStaff WHERE MC_Number = '" + _MC + "' AND sStaffNumber IN(SELECT DISTINCT LoadDispatcher FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "')";

                var selectSqlDocs = "select * from tblStaff WHERE MC_Number = '" + _MC + "' AND sStaffNumber IN(SELECT DISTINCT LoadDispatcher FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "') ORDER BY sFirstName ASC";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSql.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ")";
                var loadDocs2 = "select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Doc_Dept = '1015' ORDER BY Doc_Date DESC";
                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSql.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";

                // This is the query filled into Expenses: unpaid tblDispatcherAndOwnerSettle rows
                // of department '1015', oldest first, tied to the dispatcher through IDNumber.
                expenses = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1015' AND MC_Number = '" + _MC + "' AND DatePaid IS NULL ORDER BY Date ASC";
                // Unsettled, confirmed, BOL-complete and non-cancelled loads submitted since the
                // cut-off, oldest load date first, at most 8000 rows. The cut-off is applied to
                // loadSubmissionTimes, not to LoadDate.
                var loads = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDispatcher IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND LoadDispatcherSettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND loadSubmissionTimes >= '" + limitDate + "' AND Cancelled IS NULL ORDER BY LoadDate ASC LIMIT 8000";
                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Dept = '1015' ORDER BY dateSubmitted DESC";

                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSqlDocs, conn);
                da1.Fill(ds, "Dispatchers");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");
                DataRelation relation0 = new DataRelation("DispatchDocs", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("DispatchDocs", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");
                DataRelation relation = new DataRelation("DispatchExpenses", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("DispatchExpenses", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"], false); ds.Relations.Add(relation); }

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");
                DataRelation relation2 = new DataRelation("DispatchLoads", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["LoadDispatcher"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("DispatchLoads", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["LoadDispatcher"], false); ds.Relations.Add(relation2); }

                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");
                DataRelation relation3 = new DataRelation("DispatchNotes", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("DispatchNotes", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }
            }
            catch (MySqlException err)
            {

                var src = err.Message + "";
                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// One-dispatcher version of the method above. The filter is the escaped staff number
        /// instead of the load subquery. Unpaid charges also include rows whose DatePaid has fewer
        /// than four characters. Loads holds a computed summary instead of the raw load rows.
        /// Relations and error handling match the parameterless version.
        /// </summary>
        public static DataSet getDispatcherSettlementData(string dispatcherNumber)
        {
            DataSet ds = new DataSet();
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
            string _MC = Helper.carrier.Item1;
            string limitDate;
            DateTime d = DateTime.Now;
            d = d.AddMonths(-12);
            limitDate = d.ToString("yyyy-MM-01");
            // A null number becomes empty and is escaped before it goes into the quoted
            // staff-number literals.
            dispatcherNumber = MySqlHelper.EscapeString(dispatcherNumber ?? "");



            try
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                // The last stop is the highest-numbered non-null stop, falling back to Stop1 for a
                // one-stop load.
                var lastStopColumn = "COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1)";
                var selectSql = "select * from tblStaff WHERE MC_Number = '" + _MC + "' AND sStaffNumber = '" + dispatcherNumber + "'";

                var selectSqlDocs = "select * from tblStaff WHERE MC_Number = '" + _MC + "' AND sStaffNumber = '" + dispatcherNumber + "' ORDER BY sFirstName ASC";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSql.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ")";
                var loadDocs2 = "select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Doc_Dept = '1015' ORDER BY Doc_Date DESC";
                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSql.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";

                // LENGTH(DatePaid) < 4 also treats short values such as an empty string as unpaid.
                // Rows with DatePaid NULL are caught by the first test.
                expenses = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1015' AND MC_Number = '" + _MC + "' AND (DatePaid IS NULL OR LENGTH(DatePaid) < 4) ORDER BY Date ASC";
                var loads = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDispatcher IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND LoadDispatcherSettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND loadSubmissionTimes >= '" + limitDate + "' AND Cancelled IS NULL ORDER BY LoadDate ASC LIMIT 8000";
                // This text is what fills Loads. Load_Amount is (LoadAmount + LoadAmount) / 2,
                // which equals LoadAmount with NULL read as 0. Load_Total adds detention and TONU.
                // Net_To_Dispatcher is Load_Total * (1 - LoadDispatchFee): amount 2000, detention
                // 100, TONU 0 and fee 0.1 give total 2100 and net 1890. A NULL fee makes the net
                // NULL. Date shows 'LoadDate - LoadLastStopDate', or LoadDate alone when the
                // second is NULL. LoadDispatcher is kept for the DispatchLoads relation.
                loads = "select LoadID,CONCAT_WS(' - ',LoadDate,LoadLastStopDate) AS Date,LoadNumber AS Load_Number,LoadBroker AS Broker_Name,Stop1 AS Pick_Up," + lastStopColumn + " AS Delivery,LoadDriver1 AS Driver,LoadMappedDeadHeadMileage AS Empty_Miles,(IFNULL(LoadAmount,0) + IFNULL(LoadAmount,0)) / 2 AS Load_Amount,IFNULL(LoadDetention,0) AS Load_Detention,IFNULL(LoadTONU,0) AS Load_TONU,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) AS Load_Total,LoadDispatchFee AS Dispatch_Perc,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) * (1 - LoadDispatchFee) AS Net_To_Dispatcher,LoadDispatcher from tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDispatcher IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND LoadDispatcherSettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND loadSubmissionTimes >= '" + limitDate + "' AND Cancelled IS NULL ORDER BY LoadDate ASC LIMIT 8000";
                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Dept = '1015' ORDER BY dateSubmitted DESC";

                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSqlDocs, conn);
                da1.Fill(ds, "Dispatchers");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");
                DataRelation relation0 = new DataRelation("DispatchDocs", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("DispatchDocs", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");
                DataRelation relation = new DataRelation("DispatchExpenses", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("DispatchExpenses", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"], false); ds.Relations.Add(relation); }

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");
                DataRelation relation2 = new DataRelation("DispatchLoads", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["LoadDispatcher"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("DispatchLoads", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["LoadDispatcher"], false); ds.Relations.Add(relation2); }

                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");
                DataRelation relation3 = new DataRelation("DispatchNotes", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("DispatchNotes", ds.Tables["Dispatchers"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }
            }
            catch (MySqlException err)
            {

                var src = err.Message + "";
                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Owner settlement set with Owners, Docs, Expenses, Loads and Notes, all tied to
        /// Owners.sStaffNumber. Expenses and Loads both come from unpaid department '1009' rows of
        /// tblDispatcherAndOwnerSettle. Expenses takes non-Settlement ledger rows with Earned = 0,
        /// and Loads takes Settlement rows with a non-zero Earned, so the two never share a row. A
        /// non-Settlement row with a non-zero Earned, or a row with a NULL LedgerAcc or Earned,
        /// appears in neither table.
        /// </summary>
        public static DataSet getOwnerSettlementData()
        {
            DataSet ds = new DataSet();
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
            string _MC = Helper.carrier.Item1;


            try
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                var selectSql = "select * from tblOwners WHERE MC_Number = '" + _MC + "'";

                var selectSqlDocs = "select * from tblOwners WHERE MC_Number = '" + _MC + "' ORDER BY sFirstName ASC";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSql.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ")";
                var loadDocs2 = "select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Doc_Dept = '1009' ORDER BY Doc_Date DESC";
                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSql.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";

                // NOT(LedgerAcc) = 'Settlement' parses as NOT (LedgerAcc = 'Settlement'), because
                // = binds tighter than NOT; likewise NOT(Earned) = 0 below means Earned is not
                // zero.
                expenses = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1009' AND MC_Number = '" + _MC + "' AND DatePaid IS NULL AND NOT(LedgerAcc) = 'Settlement' AND Earned = 0 ORDER BY Date ASC";
                var loads = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1009' AND MC_Number = '" + _MC + "' AND DatePaid IS NULL AND LedgerAcc = 'Settlement' AND NOT(Earned) = 0 ORDER BY Date ASC";


                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Dept = '1009' ORDER BY dateSubmitted DESC";

                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSqlDocs, conn);
                da1.Fill(ds, "Owners");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");
                DataRelation relation0 = new DataRelation("OwnerDocs", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("OwnerDocs", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");
                DataRelation relation = new DataRelation("OwnerExpenses", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("OwnerExpenses", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"], false); ds.Relations.Add(relation); }

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");
                // The child key is IDNumber in the settle table, the same column the expenses
                // relation uses, because both tables come from tblDispatcherAndOwnerSettle.
                DataRelation relation2 = new DataRelation("OwnerLoads", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("OwnerLoads", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["IDNumber"], false); ds.Relations.Add(relation2); }
                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");
                DataRelation relation3 = new DataRelation("OwnerNotes", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("OwnerNotes", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }
            }
            catch (MySqlException err)
            {

                var src = err.Message + "";
                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Like the parameterless owner version, but the detail queries are limited to the one
        /// escaped owner number, while Owners still lists every owner of the carrier. Every child
        /// row therefore has a parent, and the constrained relations succeed unless sStaffNumber
        /// repeats among owners.
        /// </summary>
        public static DataSet getOwnerSettlementData(string ownerNumber)
        {
            DataSet ds = new DataSet();
            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
            string _MC = Helper.carrier.Item1;
            ownerNumber = MySqlHelper.EscapeString(ownerNumber ?? "");


            try
            {
                MySqlConnection conn = new MySqlConnection(ConnectionString);

                var selectSql = "select * from tblOwners WHERE MC_Number = '" + _MC + "' AND sStaffNumber = '" + ownerNumber + "'";

                var selectSqlDocs = "select * from tblOwners WHERE MC_Number = '" + _MC + "' ORDER BY sFirstName ASC";

                var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC + "' AND LoadNumber IN(" + selectSql.Replace("*", "CONCAT('" + _MC + "_',LoadNumber)") + ")";
                var loadDocs2 = "select Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC + "' AND OtherIDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Doc_Dept = '1009' ORDER BY Doc_Date DESC";
                var expenses = "select EntryID,DriverID,dExpenseDate,LoadNumber,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,MC_Number,expKey,submittedBy,ChartOfAccNumber from tblExpenseForm WHERE MC_Number = '" + _MC + "' AND DriverID IN(" + selectSql.Replace("*", "DriverNumber") + ") AND SettleDocNameString IS NULL AND dExpenseDate BETWEEN '2020-01-01' AND '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";

                expenses = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1009' AND MC_Number = '" + _MC + "' AND DatePaid IS NULL AND NOT(LedgerAcc) = 'Settlement' AND Earned = 0 ORDER BY Date ASC";
                var loads = "select * FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Department = '1009' AND MC_Number = '" + _MC + "' AND DatePaid IS NULL AND LedgerAcc = 'Settlement' AND NOT(Earned) = 0 ORDER BY Date ASC";


                var notes = "select * from tblNotes WHERE MC_Number = '" + _MC + "' AND Other_ID IN(" + selectSql.Replace("*", "sStaffNumber") + ") AND Dept = '1009' ORDER BY dateSubmitted DESC";

                MySqlDataAdapter da1 = new MySqlDataAdapter(selectSqlDocs, conn);
                da1.Fill(ds, "Owners");

                MySqlDataAdapter da2 = new MySqlDataAdapter(loadDocs2, conn);
                da2.Fill(ds, "Docs");
                DataRelation relation0 = new DataRelation("OwnerDocs", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"]);
                try { ds.Relations.Add(relation0); } catch { try { ds.Relations.Remove(relation0); } catch { }; relation0 = new DataRelation("OwnerDocs", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Docs"].Columns["OtherIDNumber"], false); ds.Relations.Add(relation0); }

                MySqlDataAdapter da3 = new MySqlDataAdapter(expenses, conn);
                da3.Fill(ds, "Expenses");
                DataRelation relation = new DataRelation("OwnerExpenses", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation); } catch { try { ds.Relations.Remove(relation); } catch { }; relation = new DataRelation("OwnerExpenses", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Expenses"].Columns["IDNumber"], false); ds.Relations.Add(relation); }

                MySqlDataAdapter da4 = new MySqlDataAdapter(loads, conn);
                da4.Fill(ds, "Loads");
                DataRelation relation2 = new DataRelation("OwnerLoads", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["IDNumber"]);
                try { ds.Relations.Add(relation2); } catch { try { ds.Relations.Remove(relation2); } catch { }; relation2 = new DataRelation("OwnerLoads", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Loads"].Columns["IDNumber"], false); ds.Relations.Add(relation2); }
                MySqlDataAdapter da5 = new MySqlDataAdapter(notes, conn);
                da5.Fill(ds, "Notes");
                DataRelation relation3 = new DataRelation("OwnerNotes", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"]);
                try { ds.Relations.Add(relation3); } catch { try { ds.Relations.Remove(relation3); } catch { }; relation3 = new DataRelation("OwnerNotes", ds.Tables["Owners"].Columns["sStaffNumber"], ds.Tables["Notes"].Columns["Other_ID"], false); ds.Relations.Add(relation3); }
            }
            catch (MySqlException err)
            {

                var src = err.Message + "";
                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Loads the lookup tables for managing expenses: Drivers that have a number, Dispatchers
        /// who appear on the carrier's loads, Owners, the chart-of-accounts codes that are shared
        /// or belong to the carrier, and ExpenseVendors. The bare catch shows the alert for any
        /// exception, logs nothing and returns the tables filled before the failure.
        /// </summary>
        public static DataSet getExpensesManagement()
        {
            string _MC = Helper.carrier.Item1;
            DataSet ds = new DataSet();
            try
            {
                var _expenses = "SELECT DriverID,DriverNumber,CONCAT_WS(' ',DriverNumber,FullName) AS DriverInfo,FullName,EmailAddress,CellPhone,EndDate FROM tblDrivers WHERE MC_Number = '" + _MC + "' AND NOT(DriverNumber) IS NULL";

                using (MySqlDataAdapter da1 = new MySqlDataAdapter(_expenses, ConnectionString))
                {

                    da1.Fill(ds, "Drivers");
                }


                // Renames the staff columns to DispatcherNumber, DispatcherInfo and FullName, so
                // this table lines up with the Drivers and Owners lookups.
                var _dispatchers = "select StaffID,sStaffNumber AS DispatcherNumber,CONCAT_WS(' ',sStaffNumber,sFirstName,sLastName) AS DispatcherInfo,CONCAT_WS(' ',sFirstName,sLastName) AS FullName,sEmailAddress AS EmailAddress,sPhone AS CellPhone from tblStaff WHERE MC_Number = '" + _MC + "' AND sStaffNumber IN(SELECT DISTINCT LoadDispatcher FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "')";
                using (MySqlDataAdapter da2 = new MySqlDataAdapter(_dispatchers, ConnectionString))
                {

                    da2.Fill(ds, "Dispatchers");
                }

                var _owners = "select OwnerID,sStaffNumber AS OwnerNumber,CONCAT_WS(' ',sStaffNumber,sFirstName,sLastName) AS OwnerInfo,CONCAT_WS(' ',sFirstName,sLastName) AS FullName,sEmailAddress AS EmailAddress,sPhone AS CellPhone from tblOwners WHERE MC_Number = '" + _MC + "'";
                using (MySqlDataAdapter da3 = new MySqlDataAdapter(_owners, ConnectionString))
                {

                    da3.Fill(ds, "Owners");
                }

                // Same Code extraction as in getDriverSettlementExpenses, with the carrier filter
                // added: items with no MC_Number or with this carrier's key.
                var _chartOAcc = "SELECT Description,ListItem,LEFT(ListItem,LOCATE(' ', ListItem) - 1) AS Code FROM tblListItems WHERE Category = 'ChartOfAccounts' AND LOCATE('-', ListItem) > 0 AND (MC_Number IS NULL OR MC_Number = '" + _MC + "') ORDER BY Description ASC,ListItem ASC";
                using (MySqlDataAdapter da4 = new MySqlDataAdapter(_chartOAcc, ConnectionString))
                {

                    da4.Fill(ds, "ChartOfAccounts");
                }

                var _expenseVendors = "SELECT DISTINCT(CONCAT_WS(' ',dExpenseFor,dExpenseLocation)) AS VendorKey, dExpenseFor,dExpenseLocation FROM tblExpenseForm WHERE MC_Number = '" + _MC + "' AND NOT(dExpenseDate) LIKE '00%' AND LOCATE('=',dExpenseFor) < 1 AND LOCATE ('$',dExpenseFor) < 1 UNION(SELECT 'X1X1X1',CoName,CONCAT_WS(', ',CoAddress,CoCity,CONCAT_WS(' ',CoState,CoZip)) FROM tblThisCo WHERE MC_Number = '" + _MC + "') ORDER BY dExpenseFor ASC, dExpenseLocation ASC";
                using (MySqlDataAdapter da5 = new MySqlDataAdapter(_expenseVendors, ConnectionString))
                {

                    da5.Fill(ds, "ExpenseVendors");
                }


            }
            catch
            {

                showAlert.msg_Info($"Error connecting to the Data, please try again.", "CONNECTION ERROR");
            }

            return ds;
        }

        /// <summary>
        /// Maps the rows returned by the query text held in Helper.factorDataGetSQL to
        /// invoices._type objects. The explicit Close is wrapped so it cannot throw; the using
        /// block disposes the connection either way. On failure the query is logged, the message is
        /// shown and an empty list is returned.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.invoices._type> getFactorData()
        {
            List<ELNEBEX.BusinessLogic.invoices._type> modelList = new List<ELNEBEX.BusinessLogic.invoices._type>();

            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    modelList = conn.Query<ELNEBEX.BusinessLogic.invoices._type>(Helper.factorDataGetSQL).ToList();
                }
                catch (Exception eq) { reportError(Helper.factorDataGetSQL, eq.Message); errorConnecting(eq.Message); }
                try
                {
                    conn.Close();
                }
                catch (Exception)
                {

                }
            }
            return modelList;
        }

        /// <summary>
        /// Returns the newest truck assignment row for a driver, the one with the highest
        /// AssignDriversTrucksID. With no row or a failed query it returns a new AssignTruckDrivers
        /// instead, so this method never returns null.
        /// </summary>
        public static AssignTruckDrivers assignTruckDrivers(string driverNumb)
        {
            AssignTruckDrivers assignTrkDrivers = new AssignTruckDrivers();
            List<AssignTruckDrivers> assignTrkDriversList = new List<AssignTruckDrivers>();

            var sql = "SELECT * FROM tblAssignDriversTrucks WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND Driver = '" + MySqlHelper.EscapeString(driverNumb ?? "") + "' ORDER BY AssignDriversTrucksID DESC LIMIT 1";

            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    assignTrkDriversList = conn.Query<AssignTruckDrivers>(sql).ToList();
                }
                catch (Exception eq) { reportError(sql, eq.Message); errorConnecting(eq.Message); }
            }
            if (assignTrkDriversList.Count > 0)
            {
                assignTrkDrivers = assignTrkDriversList[0];
            }

            return assignTrkDrivers;
        }



        /// <summary>
        /// Same pattern for dispatcher assignments: the newest tblAssignDispatchersDrivers row for
        /// the driver, or a new empty AssignDispatcherDrivers when there is none.
        /// </summary>
        public static AssignDispatcherDrivers assignDispatcherDrivers(string driverNumb)
        {
            AssignDispatcherDrivers assignDispDrivers = new AssignDispatcherDrivers();
            List<AssignDispatcherDrivers> assignDispDriversList = new List<AssignDispatcherDrivers>();

            var sql = "SELECT * FROM tblAssignDispatchersDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND Driver = '" + MySqlHelper.EscapeString(driverNumb ?? "") + "' ORDER BY AssignDispatchersDriversID DESC LIMIT 1";

            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    assignDispDriversList = conn.Query<AssignDispatcherDrivers>(sql).ToList();
                }
                catch (Exception eq) { reportError(sql, eq.Message); errorConnecting(eq.Message); }
            }
            if (assignDispDriversList.Count > 0)
            {
                assignDispDrivers = assignDispDriversList[0];
            }

            return assignDispDrivers;
        }
        #endregion
        #endregion
        #region KEEP TRUCKING - ELNEBEX Drivers App
        /// <summary>
        /// Runs one named master query, or takes a supplied table, and exposes the result through
        /// OutPutTable and the SQL text through OutPutSQLStr. All work happens in the constructor,
        /// so each new instance makes a fresh database call unless loadsActive is passed. A result
        /// that has columns is also stored in the matching Helper.master_* table.
        /// </summary>
        public class getDataInputs
        {
            private DataTable outPutTable;
            private string outPutSQLStr;
            public DataTable OutPutTable { get { return outPutTable; } }
            public string OutPutSQLStr { get { return outPutSQLStr; } }

            public string fileStrDepartment { get; set; }
            public DataTable loadsActive { get; set; }
            public string sql_string { get; set; }
            public getDataInputs(string fileStrDepartment, DataTable loadsActive = null, string sql_string = "")
            {
                DataTable dt = new DataTable();

                var xmlTablesDictionary = getData.xmlTableDepartmentDictionary();
                // Called with its default limit, so Loads returns at most 55000 rows and
                // Load_Documents at most 220000.
                var xmlTableQueryDictionary = getData.xmlTableQueryDictionary();
                var now = DateTime.UtcNow;


                string department;
                // A key missing from this dictionary leaves department null.
                xmlTablesDictionary.TryGetValue(fileStrDepartment, out department);

                string sqlStr;
                // A key with no query leaves sqlStr, and so OutPutSQLStr, null.
                xmlTableQueryDictionary.TryGetValue(fileStrDepartment, out sqlStr);

                outPutSQLStr = sqlStr;

                // No query runs without a key and a carrier. dt then stays a table with no
                // columns, which the check below treats as no result.
                if (!string.IsNullOrWhiteSpace(fileStrDepartment))
                {
                    if (!string.IsNullOrWhiteSpace(Helper.carrier.Item1))
                    {
                        // A supplied table skips the query and is stored as it is in the master
                        // slot for the key, even if the key would normally read different columns.
                        if (loadsActive != null)
                        {
                            dt = loadsActive;
                        }
                        else
                        {
                            dt = getData.get_dt(sqlStr);
                        }


                    }
                }

                // Zero columns means nothing was read: the input was blank, or a fill failed
                // before producing a schema. Master tables are replaced only when columns exist,
                // so a failure keeps the previous copies. A successful query with zero rows still
                // has columns and does replace them.
                if (dt.Columns.Count > 0)
                {
                    // Factor, TruckMaintenance, Notes and Company have no case, so their results
                    // are only returned through OutPutTable.
                    switch (fileStrDepartment)
                    {
                        case "Drivers":
                        case "Driver":
                            Helper.master_Drivers = dt;
                            break;
                        case "Dispatchers":
                        case "Dispatcher":
                            Helper.master_Dispatchers = dt;
                            break;
                        case "Owners":
                        case "Owner":
                            Helper.master_Owners = dt;
                            break;
                        case "Trucks":
                        case "Truck":
                            Helper.master_Trucks = dt;
                            break;
                        case "Trailer":
                        case "Trailers":
                            Helper.master_Trailers = dt;
                            break;
                        case "Loads":
                            Helper.master_Loads = dt;
                            break;
                        case "Brokers":
                            Helper.master_Brokers = dt;
                            break;
                        case "Load_Documents":
                            Helper.master_LoadDocuments = dt;
                            break;
                        // Both document keys write the same master table, so it holds the result
                        // of whichever ran last, capped or not.
                        case "Load_Documents_All":
                            Helper.master_LoadDocuments = dt;
                            break;
                        case "Loads_All":
                            Helper.master_LoadsAll = dt;
                            break;
                        case "ListItems":
                            Helper.master_ListItems = dt;
                            break;
                        case "Safety_Documents_All":
                            Helper.master_SafetyDocumentsDrivers = dt;
                            break;
                    }

                }

                outPutTable = dt;
            }
        }

        /// <summary>
        /// Lists load numbers that may be duplicates. A load qualifies when its
        /// Stop1|Stop2|amount|date|driver signature appears in viewLoadDuplicates for the carrier,
        /// it is not flagged is_duplicate and it is not cancelled. The result is then checked again
        /// in memory: a load is kept only when another returned row has the same signature.
        /// Example: two open loads with identical signatures both appear, but a load whose only
        /// twin is cancelled does not. CONCAT_WS skips NULL parts, so a load with no Stop2 has a
        /// shorter signature.
        /// </summary>
        public static List<string> duplicatePossible()
        {
            List<string> duplicate_Possible = new List<string>();
            // Check for duplicates

            var dt1 = getData.get_dt("SELECT LoadNumber, CONCAT_WS('|',Stop1,Stop2,LoadAmount,LoadDate,LoadDriver1) AS Load_Data FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND CONCAT_WS('|',Stop1,Stop2,LoadAmount,LoadDate,LoadDriver1) IN(SELECT LoadData FROM viewLoadDuplicates WHERE viewLoadDuplicates.LoadThisCo = tblLoads1.LoadThisCo) AND is_duplicate IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC");
            foreach (DataRow dr in dt1.AsEnumerable())
            {
                // Single quotes are doubled because the signature sits inside a DataTable.Select
                // string literal. The test is Count() > 1 because the row always matches itself.
                if (dt1.Select("Load_Data = '" + dr["Load_Data"].ToString().Replace("'", "''") + "'").Count() > 1)
                {
                    duplicate_Possible.Add(dr["LoadNumber"].ToString());

                }
            }

            return duplicate_Possible;
        }

        /// <summary>
        /// Convenience wrapper that fills load_Data with the current carrier key.
        /// </summary>
        public static ELNEBEX.BusinessLogic.Load_Data get_load_data(List<string> loadNumber)
        {
            return load_Data(loadNumber, Helper.carrier.Item1);
        }
        /// <summary>
        /// Fetches one or more loads and their related rows into a Load_Data model. Load_All,
        /// Accepts_All, Documents_All, Adjustments_All, Notes_All and IFTA_All each come from their
        /// own query on one open connection. Stops for all requested loads are put on the first
        /// load's stops_unlimited only. With several load numbers, the first load holds everyone's
        /// stops and the others get none.
        /// </summary>
        public static ELNEBEX.BusinessLogic.Load_Data load_Data(List<string> loadNumberList, string _MC)
        {

            ELNEBEX.BusinessLogic.Load_Data model = new ELNEBEX.BusinessLogic.Load_Data();
            string _MC2 = _MC;

            // Each number is escaped, then the numbers are joined with ',' so they fit inside
            // IN('...'). Numbers A1 and B2 give A1','B2, which becomes IN('A1','B2'). An empty
            // list gives IN(''), which matches only an empty load number.
            string loadNumber = string.Join("','", loadNumberList.Select(n => MySqlHelper.EscapeString(n ?? "")).ToArray()); // 13162020_1

            // qry0 serves only as a template: replacing its asterisk gives a subquery of the
            // carrier's matching load numbers, so the child queries only pick up numbers that
            // exist as loads.
            string qry0 = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC2 + "' AND LoadNumber IN ('" + loadNumber + "')";
            var selectSql1 = "SELECT " + Helper.masterSelectLoad + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadNumber IN('" + loadNumber + "') ORDER BY LoadDate DESC,LoadTime DESC";
            var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "CONCAT('" + _MC2 + "_',LoadNumber)") + ")";
            string selectSql2 = "SELECT Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY Doc_Title DESC";
            string selectSql3 = "select AcceptPickUpDeliveryID,LoadNumber,DriverID,StopNumber,Activity,ActivityDateTime,MC_Number,entryKey,submittedBy from tblAcceptPickUpDelivery WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY ActivityDateTime ASC";
            string selectSql4 = "select * from tblIncomeAdjustments WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ")";
            string selectSql5 = "select * from tblNotes WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY dateSubmitted DESC";
            // EmptyLoaded is 'Empty' when ifta_Key contains Empty and 'Loaded' otherwise. Rows
            // sort with Empty before Loaded, then by state.
            string selectSql6 = "select *,IF(LOCATE('Empty',ifta_Key) > 0, 'Empty','Loaded') AS EmptyLoaded from tblIFTA WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY IF(LOCATE('Empty',ifta_Key) > 0, 'Empty','Loaded') ASC,State ASC";

            var stops = $"SELECT * FROM tblStops WHERE MC_Number = '{_MC2}' AND Load_Number IN('{loadNumber}')";

            var sqlmultiple = selectSql1 + ";" + selectSql2 + ";" + selectSql3 + ";" + selectSql4 + ";" + selectSql5 + ";" + selectSql6 + ";" + stops; 
            var tableNames = "Loads,Docs,Accepts,Adjusts,Notes,IFTA,Stops".Split(',').ToList();
            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    model.Load_All = conn.Query<Load>(selectSql1).ToList();
                    model.Accepts_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Accepts>(selectSql3).ToList();
                    model.Documents_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Documents>(selectSql2).ToList();
                    model.Adjustments_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Adjustments>(selectSql4).ToList();
                    model.Notes_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Notes>(selectSql5).ToList();
                    model.IFTA_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.IFTA>(selectSql6).ToList();

                    // Stops map to read_documents.Stops, and the stops query filters on
                    // Load_Number, not LoadNumber.
                    var stops_only = conn.Query<ELNEBEX.BusinessLogic.read_documents.Stops>(stops).ToList();
                    // Stops are attached only when at least one load came back.
                    if (model != null)
                    {
                        if (model.Load_All != null)
                        {
                            if (model.Load_All.Count > 0)
                            {
                                model.Load_All[0].stops_unlimited = stops_only;
                            }
                        }
                    }


                }
                catch (Exception eq) { reportError(selectSql1 + " MULTIPLE QRIES " + selectSql2, eq.Message); errorConnecting(eq.Message); }
            }

            return model;
        }

        /// <summary>
        /// Convenience wrapper that fills the single-number load_Data with the current carrier key.
        /// </summary>
        public static ELNEBEX.BusinessLogic.Load_Data get_load_data(string loadNumber)
        {
            return load_Data(loadNumber, Helper.carrier.Item1);
        }
        /// <summary>
        /// Single-load version of the fetch above. The number is escaped once, and loads and stops
        /// are matched with it directly, so the first load, the only one expected, receives all
        /// stops. Documents come from the tblTestDocs text held in loadDocs when the queries run.
        /// </summary>
        public static ELNEBEX.BusinessLogic.Load_Data load_Data(string loadNumber, string _MC)
        {

            ELNEBEX.BusinessLogic.Load_Data model = new ELNEBEX.BusinessLogic.Load_Data();
            string _MC2 = _MC;
            loadNumber = MySqlHelper.EscapeString(loadNumber ?? "");

            var qry0 = "select * from tblLoads1 WHERE LoadThisCo = '" + _MC2 + "' AND LoadNumber = '" + loadNumber + "'";
            string selectSql1 = "SELECT " + Helper.masterSelectLoad + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadNumber IN('" + loadNumber + "') ORDER BY LoadDate DESC,LoadTime DESC";
            var loadDocs = "select * from tblTestDocs3 WHERE Doc_MC = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "CONCAT('" + _MC2 + "_',LoadNumber)") + ")";
            loadDocs = "SELECT Doc_ID,Doc_Name,Doc_Size,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time from tblTestDocs WHERE Doc_MC = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY Doc_Title DESC";
            string selectSql3 = "select AcceptPickUpDeliveryID,LoadNumber,DriverID,StopNumber,Activity,ActivityDateTime,MC_Number,entryKey,submittedBy from tblAcceptPickUpDelivery WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY ActivityDateTime ASC";
            string selectSql4 = "select * from tblIncomeAdjustments WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ")";
            string selectSql5 = "select * from tblNotes WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY dateSubmitted DESC";
            string selectSql6 = "select *,IF(LOCATE('Empty',ifta_Key) > 0, 'Empty','Loaded') AS EmptyLoaded from tblIFTA WHERE MC_Number = '" + _MC2 + "' AND LoadNumber IN(" + qry0.Replace("*", "LoadNumber") + ") ORDER BY IF(LOCATE('Empty',ifta_Key) > 0, 'Empty','Loaded') ASC,State ASC";

            var stops = $"SELECT * FROM tblStops WHERE MC_Number = '{_MC2}' AND Load_Number = '{loadNumber}'";

            var sqlmultiple = selectSql1 + ";" + loadDocs + ";" + selectSql3 + ";" + selectSql4 + ";" + selectSql5 + ";" + selectSql6 + ";" + stops;
            var tableNames = "Loads,Docs,Accepts,Adjusts,Notes,IFTA,Stops".Split(',').ToList();
            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    model.Load_All = conn.Query<Load>(selectSql1).ToList();
                    model.Accepts_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Accepts>(selectSql3).ToList();
                    model.Documents_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Documents>(loadDocs).ToList();
                    model.Adjustments_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Adjustments>(selectSql4).ToList();
                    model.Notes_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.Notes>(selectSql5).ToList();
                    model.IFTA_All = conn.Query<ELNEBEX.BusinessLogic.Load_Data.IFTA>(selectSql6).ToList();

                    var stops_only = conn.Query<ELNEBEX.BusinessLogic.read_documents.Stops>(stops).ToList();
                    if (model != null)
                    {
                        if (model.Load_All != null)
                        {
                            if (model.Load_All.Count > 0)
                            {
                                model.Load_All[0].stops_unlimited = stops_only;
                            }
                        }
                    }


                }
                catch (Exception eq) { reportError(selectSql1 + " MULTIPLE QRIES " + loadDocs, eq.Message); errorConnecting(eq.Message); }
            }

            return model;
        }

        /// <summary>
        /// Returns the carrier's expense rows dated between the two dates, both included,
        /// optionally limited to a driver and a truck number, oldest first. dExpenseTime is the
        /// Time of the first tblExpensesMain row whose UniqueID equals the expense's dOther9. Dates
        /// are parsed with DateTime.Parse in the current culture and rewritten as yyyy-MM-dd
        /// outside the try, so an unparseable date throws to the caller.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.classes.ExpenseForm> getExpenses_List(string startDate, string endDate, string driverNumb = "", string cardNumb = "")
        {
            var dStart = DateTime.Parse(startDate).ToString("yyyy-MM-dd");
            var dEnd = DateTime.Parse(endDate).ToString("yyyy-MM-dd");
            // An empty string means no filter. A null argument is not equal to "", so it produces
            // an escaped empty filter that matches only rows whose DriverID or TruckNumber is an
            // empty string.
            string filterDriverTruck = (driverNumb == "" ? "" : " AND DriverID = '" + MySqlHelper.EscapeString(driverNumb ?? "") + "'") + (cardNumb == "" ? "" : " AND TruckNumber = '" + MySqlHelper.EscapeString(cardNumb ?? "") + "'");
            List<ELNEBEX.BusinessLogic.classes.ExpenseForm> modelList = new List<ELNEBEX.BusinessLogic.classes.ExpenseForm>();
            var sql = "SELECT *, (SELECT Time FROM tblExpensesMain WHERE tblExpensesMain.MC_Number = tblExpenseForm.MC_Number AND tblExpenseForm.dOther9 = tblExpensesMain.UniqueID LIMIT 1) AS dExpenseTime FROM tblExpenseForm WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND dExpenseDate BETWEEN '" + dStart + "' AND '" + dEnd + "'" + filterDriverTruck + " ORDER BY dExpenseDate ASC";

            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    modelList = conn.Query<ELNEBEX.BusinessLogic.classes.ExpenseForm>(sql).ToList();
                }
                catch (Exception eq) { reportError(sql, eq.Message); errorConnecting(eq.Message); }
            }

            return modelList;
        }

        /// <summary>
        /// Same pattern for loads: the carrier's loads dated within the range, optionally limited
        /// to LoadDriver1 and LoadTruck, oldest first. A null argument again filters on an empty
        /// value.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.Load_Data.Load> getLoads_List(string startDate, string endDate, string driverNumb = "", string truckNumb = "")
        {
            var dStart = DateTime.Parse(startDate).ToString("yyyy-MM-dd");
            var dEnd = DateTime.Parse(endDate).ToString("yyyy-MM-dd");
            string filterDriverTruck = (driverNumb == "" ? "" : " AND LoadDriver1 = '" + MySqlHelper.EscapeString(driverNumb ?? "") + "'") + (truckNumb == "" ? "" : " AND LoadTruck = '" + MySqlHelper.EscapeString(truckNumb ?? "") + "'");
            List<Load> modelList = new List<Load>();
            var sql = "SELECT " + Helper.masterSelectLoad + " FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDate BETWEEN '" + dStart + "' AND '" + dEnd + "'" + filterDriverTruck + " ORDER BY LoadDate ASC,LoadTime ASC";
            using (IDbConnection conn = new MySqlConnection(ConnectionString))
            {

                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    modelList = conn.Query<Load>(sql).ToList();
                }
                catch (Exception eq) { reportError(sql, eq.Message); errorConnecting(eq.Message); }
            }

            return modelList;
        }

        /// <summary>
        /// Fills a loads table from sql_str, or from the carrier's newest 5000 loads when none is
        /// given, stores it in Helper.master_Loads and then runs Helper.getPendingStatements. The
        /// work runs as a task, but Wait() blocks the caller until it ends, so the call is
        /// synchronous. If the fill fails, the master table keeps its previous value, and that
        /// value is returned.
        /// </summary>
        public static DataTable get_loads_table(string sql_str = "")
        {
            if (sql_str == "")
            {
                sql_str = $"SELECT {Helper.masterSelectLoad} FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' ORDER BY LoadDate DESC LIMIT 5000";
            }


            Task.Factory.StartNew(() =>
            {
                DataTable mydt = new DataTable();
                using (MySqlDataAdapter sda = new MySqlDataAdapter(sql_str, ConnectionString))
                {
                    try
                    {
                        sda.Fill(mydt);
                        Helper.master_Loads = mydt;

                    }
                    catch (Exception eq) { }

                }
                try
                {
                    // Runs after the fill, whether it succeeded or not. An error from it is shown
                    // in a message box instead of being thrown.
                    Helper.getPendingStatements("");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
            }).Wait();



            return Helper.master_Loads;
        }

        /// <summary>
        /// Picks a loads report by name, fills dt with it and returns the money total with the row
        /// count. Spaces in reportName become underscores, so 'Driver 1' finds Driver_1. An unknown
        /// name falls back to a fixed load-number query. An empty name uses the master loads table,
        /// refreshed first unless masterLoadsAlreadyUpdated is true. Every path ends with
        /// Helper.getPendingStatements.
        /// </summary>
        public static string front_MiniReports(out DataTable dt, string reportName, string valueToFind, string startDate = "", string endDate = "", bool masterLoadsAlreadyUpdated = false)
        {
            DataTable masterLoads = new DataTable();
            var _MC = Helper.carrier.Item1;

            if (reportName != "")
            {
                string dstart = "";
                string dend = "";
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // Escaped once here. Most reports then upper-case it, but the load number, invoice
                // number and amount reports use it as given.
                valueToFind = MySqlHelper.EscapeString(valueToFind ?? "");

                if (reportName.Contains(" "))
                {
                    reportName = reportName.Replace(" ", "_");
                }



                if (startDate != "")
                {
                    // Both dates go through formatMy(...).DateToDB. When they are blank, dstart
                    // and dend stay empty strings.
                    dstart = new ELNEBEX.BusinessLogic.formats.formatMy(startDate, 1).DateToDB;
                }
                if (endDate != "")
                {
                    dend = new ELNEBEX.BusinessLogic.formats.formatMy(endDate, 1).DateToDB;
                }


                string qryFilter = "";

                string masterSelectLoadFields = Helper.masterSelectLoad;



                // Builds one OR clause over Stop1 to Stop12 with the loop running i = 2 to 12:
                // 'tx' gives Stop1 LIKE '%TX%' OR Stop2 LIKE '%TX%' and so on up to Stop12.
                var where_clause_stops_cities_zips = "Stop1 LIKE '%" + valueToFind.ToUpper() + "%'";

                for (int i = 2; i < 13; i++)
                {
                    where_clause_stops_cities_zips += string.Format(" OR Stop{0} LIKE '%{1}%'", i, valueToFind.ToUpper());
                }



                // A date range is added only when startDate is not empty. endDate must then be set
                // too, or the BETWEEN gets an empty upper bound.
                dict.Add("Broker", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadBroker LIKE  '%" + valueToFind.ToUpper() + "%'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Dispatcher", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDispatcher = '" + valueToFind.ToUpper() + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Driver_1", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDriver1 = '" + valueToFind.ToUpper() + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Driver_2", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDriver2 = '" + valueToFind.ToUpper() + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Factoring_Company", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadFactoringCompany LIKE  '%" + valueToFind.ToUpper() + "%'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Trailer", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadTrailer = '" + valueToFind.ToUpper() + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("Truck", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadTruck = '" + valueToFind.ToUpper() + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");

                // These four take their whole WHERE clause from strings kept in Helper, so any
                // carrier filter must already be in those strings.
                dict.Add("Ready_To_Invoice", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 " + Helper.readyToInvoiceWhereStr + " ORDER BY LoadDate DESC");
                dict.Add("Ready_To_Factor", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 " + Helper.readyToFactorWhereStr + " ORDER BY LoadDate DESC");
                dict.Add("Missing_BOL", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 " + Helper.bolPendingWhereStr + " ORDER BY LoadDate DESC");
                dict.Add("Missing_Confirmation", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 " + Helper.confirmationPendingWhereStr + " ORDER BY LoadDate DESC");
                dict.Add("Missing_Lumper", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadLumper > 0 AND LumperDoc IS NULL ORDER BY LoadDate DESC");
                // Both driver slots must be empty while truck and dispatcher are not 'UNASSIGNED'.
                // NOT(LoadTruck) = 'UNASSIGNED' is NULL for a load with no truck, so such loads
                // drop out as well.
                dict.Add("Missing_Driver", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND (LoadDriver1 IS NULL AND LoadDriver2 IS NULL AND NOT(LoadTruck) = 'UNASSIGNED' AND NOT(LoadDispatcher) = 'UNASSIGNED') ORDER BY LoadDate DESC");
                dict.Add("Missing_Dispatcher", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadDispatcher IS NULL ORDER BY LoadDate DESC");

                dict.Add("NEW_LOAD", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND is_new IS NOT NULL AND Cancelled IS NULL ORDER BY LoadDate DESC");
                dict.Add("DUPLICATE_(Possible)", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND CONCAT_WS('|',Stop1,Stop2,LoadAmount,LoadDate,LoadDriver1) IN(SELECT LoadData FROM viewLoadDuplicates WHERE viewLoadDuplicates.LoadThisCo = tblLoads1.LoadThisCo) AND is_duplicate IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC");

                dict.Add("By_Date_Cancelled", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND NOT(Cancelled) IS NULL" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                // By_Date_Factored and By_Date_Invoiced filter on their own date columns. With no
                // start date they return every load of the carrier.
                dict.Add("By_Date_Factored", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "'" + (startDate != "" ? " AND LoadFactoredDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadFactoredDate DESC,LoadDate DESC");
                dict.Add("By_Date_Invoiced", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "'" + (startDate != "" ? " AND LoadInvoiceDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadInvoiceDate DESC,LoadDate DESC");
                dict.Add("By_Date_Load_Date", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "'" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("By_Date_Last_Stop_Date", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "'" + (startDate != "" ? " AND LoadLastStopDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadLastStopDate DESC,LoadDate DESC");

                // City and zip reports run the same stop-text search, so the value matches
                // anywhere in any stop.
                dict.Add("By_Location_City", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND (" + where_clause_stops_cities_zips + ")" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("By_Location_Zip", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND (" + where_clause_stops_cities_zips + ")" + (startDate != "" ? " AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "'" : "") + " ORDER BY LoadDate DESC");
                dict.Add("CANCELLED", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NOT NULL ORDER BY LoadDate DESC");

                dict.Add("By_Load_Number", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadNumber LIKE '%" + valueToFind + "%' ORDER BY LoadDate DESC");
                dict.Add("By_Invoice_Number", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadInvoiceNumber LIKE '%" + valueToFind + "%' ORDER BY LoadDate DESC");
                dict.Add("By_Load_Amount", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NULL AND LoadAmount = '" + valueToFind + "' ORDER BY LoadDate DESC");

                // This report and the two Do_Not_ reports always add a BETWEEN, so blank dates
                // give BETWEEN '' AND ''.
                dict.Add("By_Date_Submitted", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NULL AND DATE(loadSubmissionTimes) BETWEEN '" + dstart + "' AND '" + dend + "' ORDER BY LoadDate DESC");

                dict.Add("Do_Not_Invoice", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NULL AND doNotInvoice = 'Yes' AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "' ORDER BY LoadDate DESC");
                dict.Add("Do_Not_Factor", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NULL AND doNotFactor = 'Yes' AND LoadDate BETWEEN '" + dstart + "' AND '" + dend + "' ORDER BY LoadDate DESC");
                dict.Add("UNASSIGNED", "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND Cancelled IS NULL AND (LoadDriver1 = 'UNASSIGNED' OR LoadTruck = 'UNASSIGNED' OR LoadDispatcher = 'UNASSIGNED') ORDER BY LoadDate DESC,LoadTime DESC");
                // An unknown name leaves qryFilter null, which the fallback below handles.
                dict.TryGetValue(reportName, out qryFilter);

                if (string.IsNullOrWhiteSpace(qryFilter))
                {
                    // The underscores are literal characters here because the comparison is = and
                    // not LIKE.
                    qryFilter = "SELECT " + masterSelectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' AND LoadNumber = '2___2_'";
                }

                masterLoads = getData.get_dt(qryFilter);
            }
            else
            {
                // The else-if covers every other case, so with an empty name exactly one branch
                // runs.
                if (!masterLoadsAlreadyUpdated)
                {
                    Helper.master_Loads = new getData.getDataInputs("Loads").OutPutTable;
                    masterLoads = Helper.master_Loads;
                }
                else if (masterLoadsAlreadyUpdated)
                {
                    masterLoads = Helper.master_Loads;
                }
            }

            dt = masterLoads;
            // return totals by master table loaded
            var sum = masterLoads.AsEnumerable().Sum(a => string.IsNullOrWhiteSpace(a["LoadAmount"].ToString()) ? 0 : Convert.ToDouble(a["LoadAmount"].ToString()));
            var count = masterLoads.Rows.Count;

            // Three loads totalling 1234.5 give '$ 1,234.50 (3)' with US regional settings;
            // separators follow the current culture.
            var totalsText = sum.ToString("$ #,##0.00") + " (" + count + ")";

            Helper.getPendingStatements("");
            return totalsText;
        }
        /// <summary>
        /// Builds a dispatch board set with three tables. LocationData has one row per active
        /// driver from the LogBooks location API. AssignedData holds each driver's newest
        /// dispatcher assignment with seven-day load totals, name, phone and live status.
        /// DispatcherData lists the distinct dispatchers. Without a usable API key, or when the
        /// available-times call returns no users, an empty set is returned. LocationData is also
        /// kept in Helper.kt_Locations.
        /// </summary>
        public static DataSet updateKT_Location_CurrentReporting()
        {
            string rental_KT_APIKEY = Helper.API_Key;
            DataSet dsLocation = new DataSet();

            getCarrierInfo();

            // Keys shorter than four characters count as missing, and the four database tables are
            // not read.
            if (rental_KT_APIKEY == "" || rental_KT_APIKEY.Length < 4)
            {

                return dsLocation;
            }

            // Newest first, so the copy loop below keeps each driver's latest dispatcher and drops
            // older assignments.
            var sql_asg = "SELECT Dispatcher,Driver,TargetAmount FROM tblAssignDispatchersDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'  ORDER BY submittedTime DESC";
            // Totals for each driver and dispatcher pair over the last seven days, today included.
            // LoadTruck is read from the grouped rows and used below to find the driver's truck.
            var sql_loads = "SELECT LoadDriver1,LoadDispatcher,LoadTruck,SUM(LoadAmount) AS Load_Amount,SUM(LoadMappedDeadHeadMileage) AS Empty_Miles,SUM(LoadMappedMileage) AS Loaded_Miles FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDate BETWEEN DATE_ADD(CURDATE(), INTERVAL -7 DAY)  AND CURDATE() GROUP BY LoadDriver1,LoadDispatcher";
            var sql_drivers = "SELECT * FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'";
            var sql_drivers_trks = "SELECT * FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "'";


            DataTable get_DT_asg = get_dt(sql_asg);
            DataTable get_DT_loads = get_dt(sql_loads);
            DataTable get_DT_driver = get_dt(sql_drivers);
            DataTable get_DT_truck = get_dt(sql_drivers_trks);

            // Clone copies the three-column schema without any rows. Rows are later added in the
            // order Dispatcher, Driver, TargetAmount, matching the query.
            DataTable driverAssigned_Returned = get_DT_asg.Clone();
            DataTable driverLoads_Returned = get_DT_loads;
            DataTable driver_Returned = get_DT_driver;
            DataTable driver_Truck_Returned = get_DT_truck;


            #region tblKeepTUpdate_KTlocation
            // Some column names end with a space, such as 'drivFirstName '. Rows are added by
            // position, and the later Select calls use only names without one (drivNumber,
            // drivDutyStatus, avail_Drive and so on), so a lookup on a spaced name needs its exact
            // text.
            DataTable dt3 = new DataTable();
            dt3.Columns.Add(new DataColumn("drivFirstName ", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivLastName", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivEmail ", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivNumber", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivLastCycleEnd", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivLastCycleType ", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivLastHOSstatus ", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivLastHOStime ", typeof(string)));
            dt3.Columns.Add(new DataColumn("drivDutyStatus", typeof(string)));
            dt3.Columns.Add(new DataColumn("avail_Break", typeof(string)));
            dt3.Columns.Add(new DataColumn("avail_Cycle", typeof(string)));
            dt3.Columns.Add(new DataColumn("avail_Drive", typeof(string)));
            dt3.Columns.Add(new DataColumn("avail_Shift", typeof(string)));
            dt3.Columns.Add(new DataColumn("userLocationTime", typeof(string)));
            dt3.Columns.Add(new DataColumn("userLocationLatLon", typeof(string)));
            dt3.Columns.Add(new DataColumn("userLocationSpeed", typeof(string)));
            dt3.Columns.Add(new DataColumn("userLocationTypeFinder ", typeof(string)));
            dt3.Columns.Add(new DataColumn("userTruckNumber", typeof(string)));
            dt3.Columns.Add(new DataColumn("userLocationDescription", typeof(string)));
            #endregion


            try
            {
                if (!string.IsNullOrWhiteSpace(rental_KT_APIKEY))
                {
                    // One call returns every user with available times. A null result or a null
                    // user list ends the method with the empty set, even when assignments exist.
                    ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.available_times drivers_AvailableTimes = ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.getKT_AvailableTimes("", rental_KT_APIKEY, Helper.carrier.Item1, "1");
                    if (drivers_AvailableTimes == null || drivers_AvailableTimes.users == null)
                    {
                        return dsLocation;
                    }

                    var driversCurrentLoc = ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.getKT_CurrentLocation("", rental_KT_APIKEY, Helper.carrier.Item1);
                    ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.driver_current_location driLocmodel;
                    // Each user is handled in its own try, so a bad entry, for example a null
                    // status or a null location result, skips only that user.
                    foreach (var item in drivers_AvailableTimes.users)
                    {
                        driLocmodel = new ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.driver_current_location();
                        try
                        {
                            var drv_email = item.user.email;
                            var drv_id = item.user.driver_company_id;

                            var trkVIN = "";

                            // Inactive users and users whose company id is "2" get no row.
                            if (item.user.status.ToLower() != "active" || drv_id == "2")
                            {

                                continue;
                            }


                            // A blank company id is looked up by e-mail in the drivers table; with
                            // no match drv_id stays blank.
                            if (drv_id == "")
                            {
                                var driver_drv_name = get_DT_driver.Select("EmailAddress = '" + drv_email + "'");
                                if (driver_drv_name.Count() > 0) drv_id = driver_drv_name.First()["DriverNumber"].ToString();
                            }
                            // get LOAD/TRUCK NUMBER of driver of the type 'current loads'
                            var f_driver_at_Load = get_DT_loads.Select("LoadDriver1 = '" + drv_id + "'");
                            var returned_truckNumber = "";

                            // The truck comes from the driver's first seven-day load row, and its
                            // VIN from tblTrucks by TrNumber. Without loads, trkVIN stays empty.
                            if (f_driver_at_Load.Count() > 0)
                            {
                                returned_truckNumber = f_driver_at_Load.First()["LoadTruck"].ToString();

                                var driver_trk_VIN_qry = get_DT_truck.Select("TrNumber = '" + returned_truckNumber + "'");
                                if (driver_trk_VIN_qry.Count() > 0) trkVIN = driver_trk_VIN_qry.First()["TrVIN"].ToString();
                            }



                            if (item.user != null)
                            {
                                driLocmodel.drivEmail = drv_email;
                                driLocmodel.drivNumber = drv_id;
                                driLocmodel.drivFirstName = item.user.first_name;
                                driLocmodel.drivLastName = item.user.last_name;
                                if (item.user.last_cycle_reset != null)
                                {
                                    driLocmodel.drivLastCycleEnd = item.user.last_cycle_reset.end_time;
                                    driLocmodel.drivLastCycleType = item.user.last_cycle_reset.type;
                                }
                                if (item.user.last_hos_status != null)
                                {
                                    driLocmodel.drivLastHOSstatus = item.user.last_hos_status.status;
                                    driLocmodel.drivLastHOStime = item.user.last_hos_status.time;
                                }
                                driLocmodel.drivDutyStatus = item.user.duty_status;
                                // The raw available times are stored in the model, but the row
                                // added below uses the *_Formatted properties, so dt3 holds
                                // formatted text.
                                driLocmodel.avail_Break = item.user.available_time._break;
                                driLocmodel.avail_Cycle = item.user.available_time.cycle;
                                driLocmodel.avail_Drive = item.user.available_time.drive;
                                driLocmodel.avail_Shift = item.user.available_time.shift;



                                // return assets currently used by driver
                                var assetsCurrUsedDriverTrk = driversCurrentLoc.vehicles.Where(vh1 => vh1.vehicle != null).Select(vh1 => new
                                {
                                    vh1,
                                    trk_Number = (vh1.vehicle.number != "" ? vh1.vehicle.number : "")
                                }).Select(a => new
                                {
                                    a,
                                    trk_VIN = (a.vh1.vehicle.vin != "" ? a.vh1.vehicle.vin : "")
                                }).Where(a => a.trk_VIN == trkVIN).Select(a => a.a.vh1).ToList();
                                // Vehicles are matched on VIN. When trkVIN is empty, a vehicle
                                // whose VIN is an empty string also matches, and the first such
                                // vehicle's location is used.
                                if (assetsCurrUsedDriverTrk.Count > 0)
                                {

                                    var test = assetsCurrUsedDriverTrk[0];
                                    if (test.vehicle.current_location != null)
                                    {
                                        driLocmodel.userLocationDescription = test.vehicle.current_location.description;
                                        driLocmodel.userLocationTime = test.vehicle.current_location.located_at;
                                        // Stored as 'lon,lat', longitude first.
                                        driLocmodel.userLocationLatLon = test.vehicle.current_location.lon + "," + test.vehicle.current_location.lat;
                                        driLocmodel.userLocationSpeed = test.vehicle.current_location.speed;
                                        driLocmodel.userLocationTypeFinder = test.vehicle.current_location.type;

                                    }
                                    driLocmodel.userTruckNumber = test.vehicle.number;
                                }

                                // Values are added by position, so their order must match dt3's
                                // nineteen columns.
                                dt3.Rows.Add(
                                    new object[]
                                    {

                                                            driLocmodel.drivFirstName,
                                                            driLocmodel.drivLastName,
                                                            driLocmodel.drivEmail,
                                                            driLocmodel.drivNumber,
                                                            driLocmodel.drivLastCycleEnd,
                                                            driLocmodel.drivLastCycleType,
                                                            driLocmodel.drivLastHOSstatus,
                                                            driLocmodel.drivLastHOStime,
                                                            driLocmodel.drivDutyStatus,
                                                            driLocmodel.avail_Break_Formatted,
                                                            driLocmodel.avail_Cycle_Formatted,
                                                            driLocmodel.avail_Drive_Formatted,
                                                            driLocmodel.avail_Shift_Formatted,
                                                            driLocmodel.userLocationTime,
                                                            driLocmodel.userLocationLatLon,
                                                            driLocmodel.userLocationSpeed,
                                                            driLocmodel.userLocationTypeFinder,
                                                            driLocmodel.userTruckNumber,
                                                            driLocmodel.userLocationDescription
                                    });
                            }

                        }
                        catch (Exception err) { }
                    }

                }
            }
            catch (Exception)
            {
                // do nothing
            }

            // dt3 is added even when empty, as index 0, and renamed LocationData. Indexes 1 and 2
            // are named after the next two tables are added.
            dsLocation.Tables.Add(dt3);
            dsLocation.Tables[0].TableName = "LocationData";

            // add all asigned Drivev Dispatchers into a table
            foreach (DataRow currRow in get_DT_asg.AsEnumerable())
            {
                var driverNNumber = currRow["Driver"].ToString();

                // Only the first row for each driver is copied; since assignments are newest
                // first, that row is the latest assignment.
                if (driverAssigned_Returned.Select("Driver = '" + driverNNumber + "'").Count() < 1)
                {
                    driverAssigned_Returned.Rows.Add(
                        new object[]
                        {
                                    currRow["Dispatcher"].ToString(),
                                    currRow["Driver"].ToString(),
                                    currRow["TargetAmount"].ToString()
                        });
                }
            }


            // The result columns are added after the copy, so the positional Rows.Add above still
            // sees three columns. The new cells start as DBNull.
            driverAssigned_Returned.Columns.AddRange(new[] { new DataColumn("Load_Amount", typeof(double)), new DataColumn("Empty_Miles", typeof(double)), new DataColumn("Loaded_Miles", typeof(double)), new DataColumn("Current_Duty_Status", typeof(string)), new DataColumn("Current_Location", typeof(string)), new DataColumn("Remaining_Driving_Time", typeof(string)), new DataColumn("Remaining_Shift_Time", typeof(string)), new DataColumn("Remaining_Cycle_Time", typeof(string)), new DataColumn("Driver_Name", typeof(string)), new DataColumn("Driver_Phone", typeof(string)) });

            #region BINDING DATA TO EXISTING DATATABLE
            foreach (DataRow currRow in driverAssigned_Returned.AsEnumerable())
            {
                var driverNumber = currRow["Driver"].ToString();
                var dispatcherNumber = currRow["Dispatcher"].ToString();
                var filter = "drivNumber = '" + driverNumber + "'";
                var statusRows = dt3.Select(filter);

                // Load totals are matched on both driver and dispatcher, so loads run under
                // another dispatcher do not count toward this assignment.
                var filter2 = "LoadDriver1 = '" + driverNumber + "' AND LoadDispatcher = '" + dispatcherNumber + "'";
                var loadRows = driverLoads_Returned.Select(filter2);

                var filter3 = "DriverNumber = '" + driverNumber + "'";
                var driverRows = driver_Returned.Select(filter3);

                // Drivers with no row in dt3 keep DBNull status columns. Remaining times are the
                // formatted strings held in dt3's avail_* columns.
                if (statusRows.Count() > 0)
                {
                    currRow["Current_Duty_Status"] = statusRows[0]["drivDutyStatus"].ToString();
                    currRow["Current_Location"] = statusRows[0]["userLocationDescription"].ToString();
                    currRow["Remaining_Driving_Time"] = statusRows[0]["avail_Drive"].ToString();
                    currRow["Remaining_Shift_Time"] = statusRows[0]["avail_Shift"].ToString();
                    currRow["Remaining_Cycle_Time"] = statusRows[0]["avail_Cycle"].ToString();
                }
                if (driverRows.Count() > 0)
                {
                    currRow["Driver_Name"] = driverRows[0]["FullName"].ToString();
                    currRow["Driver_Phone"] = driverRows[0]["CellPhone"].ToString();
                }
                if (loadRows.Count() > 0)
                {
                    // Values are copied as objects; a NULL sum from the query stays DBNull in the
                    // double columns.
                    currRow["Load_Amount"] = loadRows[0]["Load_Amount"];
                    currRow["Empty_Miles"] = loadRows[0]["Empty_Miles"];
                    currRow["Loaded_Miles"] = loadRows[0]["Loaded_Miles"];
                }
            }
            #endregion


            #region GET UNIQUE DEPATCHER LIST

            DataTable dt4 = new DataTable();
            dt4.Columns.Add(new DataColumn("Dispatcher", typeof(string)));
            // The unique constraint makes a repeated dispatcher throw on Rows.Add, and the empty
            // catch turns that into de-duplication: dispatchers A, B, A give rows A and B.
            dt4.Columns["Dispatcher"].Unique = true;
            // create unique dispatchers
            foreach (DataRow currDispRow in driverAssigned_Returned.AsEnumerable())
            {
                try
                {
                    dt4.Rows.Add(new object[]
                    {
                                        currDispRow["Dispatcher"].ToString()
                    });
                }
                catch
                {

                }

            }

            #endregion




            // These become indexes 1 and 2 because LocationData was added first; the renames below
            // rely on that order.
            dsLocation.Tables.Add(driverAssigned_Returned);
            dsLocation.Tables.Add(dt4);

            dsLocation.Tables[1].TableName = "AssignedData";
            dsLocation.Tables[2].TableName = "DispatcherData";
            // The live table is kept in Helper so later screens can read it without calling the
            // API again.
            Helper.kt_Locations = dt3;
            return dsLocation;

        }

        #endregion

        #region LOADS

        /// <summary>
        /// Stores the requested load numbers, fetches their Load_Data and turns the load and
        /// document lists into DataTables through Helper.CreateDataTable, all into Helper fields.
        /// loads_to_view must be set before the tables are built from it. With several numbers,
        /// stops exist only on the first load, as load_Data returns them.
        /// </summary>
        public static void get_loads_to_view_setup(List<string> load_numbers)
        {

            Helper.load_numbers_to_view = load_numbers;
            Helper.loads_to_view = get_load_data(load_numbers);
            Helper.loadsToViewTable = new DataTable();
            Helper.documentsToViewTable = new DataTable();
            Helper.loadsToViewTable = Helper.CreateDataTable(Helper.loads_to_view.Load_All);
            Helper.documentsToViewTable = Helper.CreateDataTable(Helper.loads_to_view.Documents_All);
        }
        #endregion

    }
}
