/*
 * Nulls out placeholder and implausibly early dates in the truck, trailer, driver, staff and owner
 * tables for one carrier. It also holds the program's shared static settings, defaults, cached
 * tables and dialog values. updateDateFields builds one UPDATE statement per table, each filtered
 * by carrier.MC and written in MySQL syntax (CONVERT(x, CHAR)). It then sends only the statement
 * that matches its argument to DataAccess.updateData.updateQRY. The fields are public and static
 * with no locking, so they keep whatever value was last assigned for the life of the process. The
 * nested GET_REGEX class is a plain holder of string properties.
 */
using HtmlAgilityPack;
using IronOcr;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.invoices;
using static ELNEBEX.BusinessLogic.read_documents.one_Load;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Newtonsoft.Json;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Speech.Recognition;
using System.Timers;
using System.Windows.Forms;
using static System.Windows.Forms.BindingSource;

namespace ELNEBEX
{
    public static partial class Helper
    {
        /// <summary>
        /// Always returns "Done", whether or not a query ran, so the result tells the caller
        /// nothing about rows changed or failures. All five statements are built on every call,
        /// even though at most one is executed.
        /// </summary>
        public static string updateDateFields(string ClassDept)
        {
            // A null MC becomes an empty string, so the WHERE clause then matches rows whose MC
            // column is empty. Backslashes are doubled because MySQL treats a backslash as an
            // escape inside quoted literals by default. Single quotes are doubled so the value
            // cannot close the literal early, so an MC of O'Neil is embedded as 'O''Neil'.
            var theMC = (carrier.MC ?? "").Replace("\\", "\\\\").Replace("'", "''");
            // Each column is tested three ways and becomes NULL if its text form starts with
            // 0001-01-01 (the date part of .NET DateTime.MinValue), if it starts with 000-00-00,
            // or if it is earlier than the cutoff. Any other value is written back unchanged. A
            // column that is already NULL fails every comparison, falls to ELSE and stays NULL, so
            // running the statement twice gives the same result.
            var strTrucks = "UPDATE tblTrucks SET " +
                "TrExpDate = CASE WHEN CONVERT(TrExpDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrExpDate, CHAR) LIKE '000-00-00%' OR TrExpDate < '2000-01-01' THEN NULL ELSE TrExpDate END, " +
                "TrInsuredThru = CASE WHEN CONVERT(TrInsuredThru, CHAR) LIKE '0001-01-01%' OR CONVERT(TrInsuredThru, CHAR) LIKE '000-00-00%' OR TrInsuredThru < '2000-01-01' THEN NULL ELSE TrInsuredThru END, " +
                "TrInsuredLiabilityThru = CASE WHEN CONVERT(TrInsuredLiabilityThru, CHAR) LIKE '0001-01-01%' OR CONVERT(TrInsuredLiabilityThru, CHAR) LIKE '000-00-00%' OR TrInsuredLiabilityThru < '2000-01-01' THEN NULL ELSE TrInsuredLiabilityThru END, " +
                "TrStartDate = CASE WHEN CONVERT(TrStartDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrStartDate, CHAR) LIKE '000-00-00%' OR TrStartDate < '2000-01-01' THEN NULL ELSE TrStartDate END, " +
                "TrEndDate = CASE WHEN CONVERT(TrEndDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrEndDate, CHAR) LIKE '000-00-00%' OR TrEndDate < '2000-01-01' THEN NULL ELSE TrEndDate END, " +
                "TrInspectionDate = CASE WHEN CONVERT(TrInspectionDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrInspectionDate, CHAR) LIKE '000-00-00%' OR TrInspectionDate < '2000-01-01' THEN NULL ELSE TrInspectionDate END, " +
                "TrInspectionStateDate = CASE WHEN CONVERT(TrInspectionStateDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrInspectionStateDate, CHAR) LIKE '000-00-00%' OR TrInspectionStateDate < '2000-01-01' THEN NULL ELSE TrInspectionStateDate END " +
                "WHERE TrMC = '" + theMC + "'";

            // Uses the same three-way rule and the 2000-01-01 cutoff as the truck statement, but
            // targets the trailer date columns and filters on TrailMC instead of TrMC.
            var strTrailers = "UPDATE tblTrailers SET " +
            "TrailRegExpDate = CASE WHEN CONVERT(TrailRegExpDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailRegExpDate, CHAR) LIKE '000-00-00%' OR TrailRegExpDate < '2000-01-01' THEN NULL ELSE TrailRegExpDate END, " +
            "TrailInsuredThru = CASE WHEN CONVERT(TrailInsuredThru, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailInsuredThru, CHAR) LIKE '000-00-00%' OR TrailInsuredThru < '2000-01-01' THEN NULL ELSE TrailInsuredThru END, " +
            "TrailInsuredLiabilityThru = CASE WHEN CONVERT(TrailInsuredLiabilityThru, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailInsuredLiabilityThru, CHAR) LIKE '000-00-00%' OR TrailInsuredLiabilityThru < '2000-01-01' THEN NULL ELSE TrailInsuredLiabilityThru END, " +
            "TrailStartDate = CASE WHEN CONVERT(TrailStartDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailStartDate, CHAR) LIKE '000-00-00%' OR TrailStartDate < '2000-01-01' THEN NULL ELSE TrailStartDate END, " +
            "TrailEndDate = CASE WHEN CONVERT(TrailEndDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailEndDate, CHAR) LIKE '000-00-00%' OR TrailEndDate < '2000-01-01' THEN NULL ELSE TrailEndDate END, " +
            "TrailInspectionDate = CASE WHEN CONVERT(TrailInspectionDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailInspectionDate, CHAR) LIKE '000-00-00%' OR TrailInspectionDate < '2000-01-01' THEN NULL ELSE TrailInspectionDate END, " +
            "TrailInspectionStateDate = CASE WHEN CONVERT(TrailInspectionStateDate, CHAR) LIKE '0001-01-01%' OR CONVERT(TrailInspectionStateDate, CHAR) LIKE '000-00-00%' OR TrailInspectionStateDate < '2000-01-01' THEN NULL ELSE TrailInspectionStateDate END " +
            "WHERE TrailMC = '" + theMC + "'";

            // Cutoffs differ by column: DOB uses 1900-01-01 and CDL_Since uses 1918-01-01, so
            // genuine older birth and licence dates survive. Every other driver date uses
            // 2000-01-01 like the equipment tables. Changing a cutoff here changes which stored
            // values are erased.
            var strDrivers = "UPDATE tblDrivers SET " +
            "DOB = CASE WHEN CONVERT(DOB, CHAR) LIKE '0001-01-01%' OR CONVERT(DOB, CHAR) LIKE '000-00-00%' OR DOB < '1900-01-01' THEN NULL ELSE DOB END, " +
            "ExpDate = CASE WHEN CONVERT(ExpDate, CHAR) LIKE '0001-01-01%' OR CONVERT(ExpDate, CHAR) LIKE '000-00-00%' OR ExpDate < '2000-01-01' THEN NULL ELSE ExpDate END, " +
            "MedicalCardExpDate = CASE WHEN CONVERT(MedicalCardExpDate, CHAR) LIKE '0001-01-01%' OR CONVERT(MedicalCardExpDate, CHAR) LIKE '000-00-00%' OR MedicalCardExpDate < '2000-01-01' THEN NULL ELSE MedicalCardExpDate END, " +
            "StartDate = CASE WHEN CONVERT(StartDate, CHAR) LIKE '0001-01-01%' OR CONVERT(StartDate, CHAR) LIKE '000-00-00%' OR StartDate < '2000-01-01' THEN NULL ELSE StartDate END, " +
            "EndDate = CASE WHEN CONVERT(EndDate, CHAR) LIKE '0001-01-01%' OR CONVERT(EndDate, CHAR) LIKE '000-00-00%' OR EndDate < '2000-01-01' THEN NULL ELSE EndDate END, " +
            "MVR_ExpDate = CASE WHEN CONVERT(MVR_ExpDate, CHAR) LIKE '0001-01-01%' OR CONVERT(MVR_ExpDate, CHAR) LIKE '000-00-00%' OR MVR_ExpDate < '2000-01-01' THEN NULL ELSE MVR_ExpDate END, " +
            "CDL_Since = CASE WHEN CONVERT(CDL_Since, CHAR) LIKE '0001-01-01%' OR CONVERT(CDL_Since, CHAR) LIKE '000-00-00%' OR CDL_Since < '1918-01-01' THEN NULL ELSE CDL_Since END, " +
            "DrugClearingHouseDate = CASE WHEN CONVERT(DrugClearingHouseDate, CHAR) LIKE '0001-01-01%' OR CONVERT(DrugClearingHouseDate, CHAR) LIKE '000-00-00%' OR DrugClearingHouseDate < '2000-01-01' THEN NULL ELSE DrugClearingHouseDate END, " +
            "CertificationOfViolationsDate = CASE WHEN CONVERT(CertificationOfViolationsDate, CHAR) LIKE '0001-01-01%' OR CONVERT(CertificationOfViolationsDate, CHAR) LIKE '000-00-00%' OR CertificationOfViolationsDate < '2000-01-01' THEN NULL ELSE CertificationOfViolationsDate END " +
            "WHERE MC_Number = '" + theMC + "'";

            // Staff and owner statements have identical SET clauses and differ only in the table
            // name. Both filter on MC_Number and keep DateOfBirth values back to 1900-01-01, while
            // start and end dates use the 2000-01-01 cutoff.
            var strStaff = "UPDATE tblStaff SET " +
            "sStartDate = CASE WHEN CONVERT(sStartDate, CHAR) LIKE '0001-01-01%' OR CONVERT(sStartDate, CHAR) LIKE '000-00-00%' OR sStartDate < '2000-01-01' THEN NULL ELSE sStartDate END, " +
            "sEndDate = CASE WHEN CONVERT(sEndDate, CHAR) LIKE '0001-01-01%' OR CONVERT(sEndDate, CHAR) LIKE '000-00-00%' OR sEndDate < '2000-01-01' THEN NULL ELSE sEndDate END, " +
            "DateOfBirth = CASE WHEN CONVERT(DateOfBirth, CHAR) LIKE '0001-01-01%' OR CONVERT(DateOfBirth, CHAR) LIKE '000-00-00%' OR DateOfBirth < '1900-01-01' THEN NULL ELSE DateOfBirth END " +
            "WHERE MC_Number = '" + theMC + "'";

            var strOwners = "UPDATE tblOwners SET " +
            "sStartDate = CASE WHEN CONVERT(sStartDate, CHAR) LIKE '0001-01-01%' OR CONVERT(sStartDate, CHAR) LIKE '000-00-00%' OR sStartDate < '2000-01-01' THEN NULL ELSE sStartDate END, " +
            "sEndDate = CASE WHEN CONVERT(sEndDate, CHAR) LIKE '0001-01-01%' OR CONVERT(sEndDate, CHAR) LIKE '000-00-00%' OR sEndDate < '2000-01-01' THEN NULL ELSE sEndDate END, " +
            "DateOfBirth = CASE WHEN CONVERT(DateOfBirth, CHAR) LIKE '0001-01-01%' OR CONVERT(DateOfBirth, CHAR) LIKE '000-00-00%' OR DateOfBirth < '1900-01-01' THEN NULL ELSE DateOfBirth END " +
            "WHERE MC_Number = '" + theMC + "'";

            var query_text = "";
            // Matching is exact and case-sensitive, so "trucks" or "Truck" selects nothing. A null
            // ClassDept matches no case and leaves query_text empty.
            switch (ClassDept)
            {
                case "Trucks":
                    query_text = strTrucks;
                    break;
                case "Trailers":
                    query_text = strTrailers;
                    break;
                case "Drivers":
                    query_text = strDrivers;
                    break;
                case "Staff":
                    query_text = strStaff;
                    break;
                case "Owners":
                    query_text = strOwners;
                    break;
            }
            // Stops an empty query from reaching the data layer when the section name was not
            // recognised.
            if (!string.IsNullOrWhiteSpace(query_text))
            {
                DataAccess.updateData.updateQRY(query_text);
            }
            return "Done";
        }

        public static bool DisplayGasPrice = false;
        /// <summary>
        /// Created with a collection expression, so this is a mutable List&lt;string&gt; holding
        /// two entries that callers can add to or clear.
        /// </summary>
        public static List<string> carrierPackage = ["Standard", "Safety"];

        public static bool ExcludeYearToDate = false;
        /// <summary>
        /// Together with daysAfterToday, this is a plain default of 270 before and 30 after. Any
        /// code that reads it gets whatever value was last assigned.
        /// </summary>
        public static double daysBeforeToday = 270.0;
        public static double daysAfterToday = 30.0;
        public static double emptyMilesWarningThreshhold = 150.0;
        public static bool showLogAnalysisBeforeSettlement = false;
        public static int max_days_between_pick_and_delivery = 6;
        //Display Screen Refresh Time
        public static int refreshRateInSeconds = 3600;
        public static int refreshRateInMinutes = 5;
        public static bool useIntergrationToSubmit = true;
        public static bool _support_ = false;
        public static string mc_Number = "";
        public static string user_Level = "";
        public static string user_Name = "";
        public static string _now_CST_fromDB = "";
        public static string loadsReadyToInvoice = "";
        public static bool rateConAutoSender = false;
        /// <summary>
        /// Both lists start empty and are shared by reference, so items added anywhere remain
        /// visible until something clears or replaces the list.
        /// </summary>
        public static List<string> newRateConFilesToProcess = [];
        public static List<readEmailFromOutlook.files_downloaded> downloadedEmailDocuments = [];
        public static bool showFlashers = true;
        /// <summary>
        /// The two flasher colours start as black and yellow. They are plain mutable fields, not
        /// constants.
        /// </summary>
        public static System.Drawing.Color showFlasherColor1 = System.Drawing.Color.Black;
        public static System.Drawing.Color showFlasherColor2 = System.Drawing.Color.Yellow;
        public static string processingInvoice = "";
        public static double add_Lumper_Amount = 0;
        public static double original_Lumper_Amount = 0;
        public static string LumperLoadID = "";
        public static string LumperLoadNumber = "";
        public static string LumperDriverNumber = "";

        public static double maxFileSize = 3.0;
        /// <summary>
        /// Starts as an empty list of ftp_EnsureUpload entries that callers append to and read
        /// from.
        /// </summary>
        public static List<ftp_EnsureUpload> master_file_re_uploads = new List<ftp_EnsureUpload>();
        public static bool emailCounterShow = false;
        //In case email is sent to Desk
        public static string fromOutlookSentRateConFolder = "";
        public static string fromOutlookInboxBOLFolder = "";
        public static string phone_twilio_elnebex = "+15555550100";
        public static string phone_twilio =  "+15555550100";
        public static List<string> phones_twilio =  ["+15555550100"];
        /// <summary>
        /// Starts as a table with no columns or rows, and previewTextEmails starts as an empty
        /// list. The two are separate objects.
        /// </summary>
        public static DataTable previewTextEmail = new DataTable();
        public static List<string> previewTextEmails = [];
        public static bool previewTexts = true;

        //Payments
        public static double thisPmt = 0;
        public static double isAccountUpToDateAmount = 0;

        /// <summary>
        /// Two-letter codes for US states, DC and Canadian provinces, joined by '|'. They are
        /// sorted alphabetically, so splitting on '|' yields the codes in order.
        /// </summary>
        public static string _states_US_CA = "AB|AL|AR|AZ|BC|CA|CO|CT|DC|DE|FL|GA|IA|ID|IL|IN|KS|KY|LA|MA|MB|MD|ME|MI|MN|MO|MS|MT|NB|NC|ND|NE|NH|NJ|NL|NM|NS|NV|NY|OH|OK|ON|OR|PA|PE|QC|RI|SC|SD|SK|TN|TX|UT|VA|VT|WA|WI|WV|WY";
        /// <summary>
        /// The longer Washington variants come before plain WASHINGTON. A left-to-right first-match
        /// scan over these items, such as a regex alternation, therefore picks "WASHINGTON DC"
        /// before "WASHINGTON". Used as a regex, the '.' characters match any character.
        /// </summary>
        public static string _states_US_CA_Full = "ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|DISTRICT OF COLUMBIA|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON DC|WASHINGTON D.C.|WASHINGTON D.C|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING";
        public static string API_Key = "";
        public static string API_Key_MC = "";
        /// <summary>Base address of the Motive (KeepTruckin) ELD API, from the MotiveApiUrl setting; it stands in for https://api.keeptruckin.com/v1/.</summary>
        public static string KT_Url => System.Configuration.ConfigurationManager.AppSettings["MotiveApiUrl"];

        /// <summary>
        /// Every shared DataTable starts empty with no columns. Code that reads one before it is
        /// filled sees zero rows rather than null, and the column lookup fails until a schema is
        /// loaded.
        /// </summary>
        public static DataTable kt_Locations = new DataTable();
        public static DataTable driversLoc = new DataTable();
        public static DataTable trucksLoc = new DataTable();
        public static DataTable loadsLoc = new DataTable();
        public static DataTable master_AllLoadNumbersOnly = new DataTable();
        public static DataTable master_Loads = new DataTable();
        public static DataTable master_LoadsAll = new DataTable();
        public static DataTable master_LoadDocuments = new DataTable();
        public static DataTable master_SafetyDocumentsDrivers = new DataTable();
        public static DataTable master_SafetyDocumentsEquipment = new DataTable();
        public static DataTable master_StatementDocuments = new DataTable();

        public static DataTable master_Dispatchers = new DataTable();
        public static DataTable master_Drivers = new DataTable();
        public static DataTable master_Owners = new DataTable();
        public static DataTable master_Trucks = new DataTable();
        public static DataTable master_Trailers = new DataTable();
        public static DataTable master_ListItems = new DataTable();
        public static DataTable master_Brokers = new DataTable();
        public static DataTable master_Notes = new DataTable();

        /// <summary>
        /// The typed lists start empty and are separate from the master_Dispatchers, master_Drivers
        /// and master_Trucks tables above. Filling one does not fill the other.
        /// </summary>
        public static List<Staff> master_DispatcherList = [];
        public static List<Drivers> master_DriverList = [];
        public static List<Trucks> master_TruckList = [];

        public static DataTable master_TruckMaintenance = new DataTable();
        public static DataTable master_ZipCodeAndCities = new DataTable();
        public static DataTable timeZonesTbl = new DataTable();
        public static DataTable timeZones = new DataTable();
        /// <summary>
        /// Starts at zero, meaning no offset from UTC, until something assigns a measured value.
        /// </summary>
        public static double thisComputerTime_offset_from_UTC = 0;

        public static string user_function = "";
        public static string current_period_starts_on = "";
        public static string current_period_ends_on = "";
        /// <summary>
        /// Starts true, unlike most flags here, which start false.
        /// </summary>
        public static bool currentlySavingLoad = true;
        public static string current_broker_name = "";
        public static string current_broker_address = "";
        public static List<string> load_numbers_to_view = [];
        public static string load_number_to_view = "";
        public static Load_Data loads_to_view = new Load_Data();
        public static DataTable loadsToViewTable = new DataTable();
        public static DataTable documentsToViewTable = new DataTable();
        public static string selectedBrokerBrokerID = "";
        /// <summary>
        /// Held as a string starting at "1001". Any increment has to parse it first.
        /// </summary>
        public static string nextInvoiceNumber = "1001";
        public static bool running_a_test_or_training_on_factoring = false;
        public static string manageTrucksClientLogo = "";
        /// <summary>
        /// Every fixed path here uses forward slashes, which Windows accepts. Paths that end in a
        /// slash are directories, so a file name can be appended directly without adding a
        /// separator.
        /// </summary>
        public static string pre_doc_Destination = @"C:/TalneVik/Carriers/Carriers/";
        public static string ifta_path = @"C:/TalneVik/IFTA/";
        public static List<iftaMiles> ifta_miles_for_this_load = [];


        /// <summary>
        /// These two are full file paths, not directories.
        /// </summary>
        public static string close_Open = @"C:/TalneVik/Carriers/LastMC.txt";
        public static string regCodeFile = @"C:/TalneVik/Carriers/regcode.txt";
        public static string last__MC = "";
        public static string errorLogPath = "";

        public static string file_to = @"C:/TalneVik/Setup/Setup/";
        /// <summary>
        /// Built from doc_Destination while static fields are being initialized. If doc_Destination
        /// is also a static field in another part of this partial class, its value at this point
        /// depends on initialization order across files and may still be null or empty. The literal
        /// begins with a separator, so the result contains a doubled separator whenever
        /// doc_Destination ends with one.
        /// </summary>
        public static string fileForELNEBEX_LoadsUpdate = doc_Destination + @"/updateELNEBEXNow.txt";


        public static id_directory id_number = new id_directory();
        public static List<TextBox> affected_text_boxes_for_user_input = [];
        public static List<Control> affected_controls_for_user_input = [];
        public static List<string> duplicatePossible = [];


        /*Generally Used Variables*/
        public static double otherAmount1 = 0.0;
        public static string otherAmount1Title = "";
        public static string starterMC = "";
        public static string invoiceAndfactorTexts = "";
        public static string errorReadingFile = "";

        public static string font_name = "Segoe UI";
        public static string font_name_semibold = "Segoe UI Semibold";
        public static string font_name_black = "Segoe UI Black";

        /// <summary>
        /// Comma-separated with no spaces after the commas. Entries contain spaces and parentheses,
        /// so splitting on ',' alone gives the exact labels.
        /// </summary>
        private static string miniListItems = "By Date Cancelled,By Date Factored,By Date Invoiced,By Date Load Date,By Date Last Stop Date,By Date Submitted,By Location City,By Location Zip,By Load Amount,By Load Number,By Invoice Number,Broker,CANCELLED,Dispatcher,Driver 1,Driver 2,DUPLICATE (Possible),Factoring Company,Missing BOL,Missing Confirmation,Missing Lumper,Missing Driver,Missing Dispatcher,NEW LOAD,Ready To Invoice,Ready To Factor,Trailer,Truck,Do Not Invoice,Do Not Factor,UNASSIGNED";
        public static Dictionary<string,string> displayedLoadColumnsDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Parallel to userColumnOrderPreferenceTBL: each list has 10 entries, and index i here is
        /// the display title for index i there. For example, "Pick Up" pairs with "Stop1" and "Last
        /// Stop" with "LoadLastDelivery". Reordering or adding to one list without the other breaks
        /// the pairing.
        /// </summary>
        public static List<string> userColumnOrderPreference = "Load Date,Load Time,Load Number,Driver1,Truck,Pick Up,Last Stop,Amount,Broker,Invoice Number".Split(',').ToList();
        /// <summary>
        /// Column identifiers matching the titles above, position for position. They contain no
        /// spaces, so Split(',') yields clean names.
        /// </summary>
        public static List<string> userColumnOrderPreferenceTBL = "LoadDate,LoadTime,LoadNumber,LoadDriver1,LoadTruck,Stop1,LoadLastDelivery,LoadAmount,LoadBroker,LoadInvoiceNumber".Split(',').ToList();
        public static int displayAllLoadsRowWidth = 180;


        //Pushup Message Values
        public static string msgHeader = "New MC For This Computer";
        /// <summary>
        /// These defaults prompt for a registration code. msgHeader, msgInstruction and
        /// msgPlaceHolder are plain fields, so another prompt must overwrite them, and the new text
        /// stays in place for the next dialog unless reset.
        /// </summary>
        public static string msgInstruction = "To register this computer, please enter your Registration Code below";
        public static string msgPlaceHolder = "Type your registration code here";
        public static string msgPlaceHolderNewValue = "";
        public static string msgPlaceHolderNewHeader = "";
        // The text entered in the last formForInput dialog that was closed with OK.
        public static string okCancel_StringData_1 = "";
        /// <summary>
        /// When false, the entered text is not masked. Once set to true, it stays true for later
        /// prompts until reset.
        /// </summary>
        public static bool msgMaskCharacters = false;

        //All View Document Options
        public static string viewDocDept = "";
        public static string viewDocPath = "";
        public static string showDocDeleteButton = "";
        public static string showDocSelectionControls = "";
        public static string newRateConLocation = "";
        public static bool showDocRenameControls = false;
        public static string selectedOption = "";
        public static string changingCarrier = "";

        public static int formExtraLeftDocDisplay = 0;

        /// <summary>
        /// Starts empty and is shared across the process. An entry stays in the list until some
        /// code removes it.
        /// </summary>
        public static List<AppWindowsOpen> appWindowsOpen = [];
        public static bool topMostTrueOrFalseNotAFunction = false;

        /// <summary>
        /// Starts empty. Keys are unique, so adding an existing key with Add throws, while the
        /// indexer overwrites the value.
        /// </summary>
        public static Dictionary<string, string> viewDocsStr = new Dictionary<string, string>();
        public static string viewDocSelectedOne = "";

        //Credentials in Carrier Web App
        public static string webAppGetCreds = "";
        public static string webAppCreateCreds = "";
        public static string webAppDriver = "";

        public partial class GET_REGEX
        {
            /// <summary>
            /// Every property is an auto-implemented string that starts as null. An instance
            /// carries an id, a title and a value alongside one property for each kind of pattern.
            /// </summary>
            public string RegExID { get; set; }
            public string RegExTitle { get; set; }
            public string RegExValue { get; set; }
            public string DATE_REGEX { get; set; }
            public string TIME_REGEX { get; set; }
            public string DATETIME_REGEX { get; set; }
            public string ADDRESS_CITY_STATE_ZIP_REGEX { get; set; }
            public string CITY_STATE_ZIP_REGEX { get; set; }
            public string CITY_STATE_REGEX { get; set; }
            public string VIN_REGEX { get; set; }
            public string EIN_REGEX { get; set; }
            public string SSN_REGEX { get; set; }
            public string AMOUNT_REGEX { get; set; }
            public string PHONE_REGEX { get; set; }
            public string COMPANY_NAME_REGEX { get; set; }
            public string LOAD_NUMBER_REGEX { get; set; }
            public string MC_REGEX { get; set; }
            public string DOT_REGEX { get; set; }
            public string EMAIL_REGEX { get; set; }
            public string WEBSITE_OR_DOMAIN_REGEX { get; set; }
        }
    }
}
