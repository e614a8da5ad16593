/*
 * Turns tabular trip and payment exports into load records, payment entries and text summaries
 * stored in MySQL. The loads-table constructor normalizes headers, realigns shifted stop columns
 * and groups rows by trip ID into amazonLoadNumber objects, whose leg setters resolve stop codes
 * through the static broker-code list. The constructor taking those objects inserts each trip
 * through addNewLoadFromDT and queues PDFs, assignments, notes and document rows. The
 * payments-table constructor matches payments to stored RawData keys and totals them per load; the
 * spreadsheet constructor records them and fills AMAZON_INVOICE_LIST. Static fields link these
 * steps, so the loads-table constructor must run before any leg is built.
 */
using Dapper;
using HtmlAgilityPack;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;

using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.FactoringCompanies.Funding;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.DataAccess;
using System.Data;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.time_settings;
using System.Windows.Input;
using ELNEBEX.UI;
using MimeKit;
using System.Text.Json;
using System.Diagnostics;

namespace ELNEBEX.BusinessLogic.read_documents {
    public class AmazonLoads {

        string block_ID;
        string trip_ID;
        List<string> load_ID;
        /// <summary>
        /// Canonical header names: any input header that contains one of these, ignoring case, is
        /// renamed to it exactly, so a header such as 'Block ID (Primary)' becomes 'Block ID'.
        /// </summary>
        string block_id_column = "Block ID";
        string trip_id_column = "Trip ID";
        string load_id_column = "Load ID";
        /// <summary>
        /// Templates whose word 'Number' is replaced by a stop digit, so 'Stop Number Planned
        /// Departure Date' for stop 3 becomes 'Stop 3 Planned Departure Date'; each template holds
        /// the word only once.
        /// </summary>
        string Stop_Number = "Stop Number";
        string Stop_Number_Planned_Departure_Date = "Stop Number Planned Departure Date";
        string Stop_Number_Planned_Departure_Time = "Stop Number Planned Departure Time";
        string Stop_Number_Planned_Arrival_Date = "Stop Number Planned Arrival Date";
        /// <summary>
        /// Exact stop-address headers; 'Stop 1' must exist in the loads table, while stops 2 to 4
        /// are read only when their column is present.
        /// </summary>
        string stop_1_address = "Stop 1";
        string stop_2_address = "Stop 2";
        string stop_3_address = "Stop 3";
        string stop_4_address = "Stop 4";
        /// <summary>
        /// Raw broker-code table from the most recent loads-table constructor call; being static,
        /// every instance sees the table of the latest run.
        /// </summary>
        static DataTable dtAmazonCodes;
        /// <summary>
        /// Typed copy of the broker codes that the amazonStop_Leg setters search. It is static
        /// because the nested leg class holds no reference to an AmazonLoads instance, and it must
        /// be filled before any leg stop is assigned, or the setters throw.
        /// </summary>
        static List<AmazonBrokerCodes> dtAmazonCodesClassList;
        /// <summary>
        /// Messages for stop codes that found no broker-code match; reset by the loads-table
        /// constructor and appended to by the leg setters. The summary step splits these messages
        /// back into load ID and code, so their wording and spacing must stay as the setters build
        /// them.
        /// </summary>
        private static List<string> _stopCodesNoAddress;
        /// <summary>
        /// Outcome text that each constructor sets on its exit paths, such as 'No Loads To Process'
        /// or 'Payments processed'.
        /// </summary>
        string noLoadsOrPaymentsToProcess;
        List<string> insertOrUpdateSQL;
        /// <summary>
        /// Filled by the loads-table constructor; callers pass it on to the constructor that
        /// inserts loads.
        /// </summary>
        List<amazonLoadNumber> new_Load_Entries;
        /// <summary>
        /// Filled by the payments-table constructor; after aggregation it holds one entry per
        /// matched load number and one per unmatched ID.
        /// </summary>
        List<amazonLoadNumberPayment> new_Load_Payments;
        DataTable pmtsWithLoaNumbers;
        private List<string> updatedLoads;
        /// <summary>
        /// Codes without an address, each with the first load ID that reported it; rebuilt at the
        /// end of every successful loads-table run.
        /// </summary>
        public static DataTable dtAmazonCodesToUpdate;
        /// <summary>
        /// Invoices for loads that received a new broker payment; the spreadsheet constructor fills
        /// it, and PREPARE_AMAZON_INVOICES resets it to empty once either invoicing step returns
        /// any invoice.
        /// </summary>
        public static List<invoices.invoices> AMAZON_INVOICE_LIST = new List<invoices.invoices>();
        public DataTable PmtsWithLoadNumbers { get { return pmtsWithLoaNumbers; } }
        public static List<string> stopCodesNoAddress { get { return _stopCodesNoAddress; } }
        public string NoLoadsOrPaymentsToProcess { get { return noLoadsOrPaymentsToProcess; } }
        public List<string> InsertOrUpdateSQL { get { return insertOrUpdateSQL; } }
        public List<amazonLoadNumber> New_Load_Entries { get { return new_Load_Entries; } }
        public List<amazonLoadNumberPayment> New_Load_Payments { get { return new_Load_Payments; } }
        public static DataTable DT_AmazonCodesToUpdate { get { return dtAmazonCodesToUpdate; } }
        /// <summary>
        /// Payment date as yyyy-MM-dd, taken from a status cell of the payment table's last row;
        /// stays empty when no cell holds a status word.
        /// </summary>
        private string _AmzPmtDate = "";
        /// <summary>
        /// Local upload time as yyyy-MM-dd HH:mm:ss, stored with each inserted payment as
        /// submittedLocalTime.
        /// </summary>
        private string _AmzPmtUpload_LocalTime = "";
        public string AmzPmtDate { get { return _AmzPmtDate; } }
        public string AmzPmtUpload_LocalTime { 
            get { 
                return _AmzPmtUpload_LocalTime; 
            } 
        }
        public List<string> UpdatedLoads {
            get {
                return updatedLoads;
            }
        }
        #region amazon load processing
        /// <summary>
        /// Payments summary file: the payments-table constructor deletes and rewrites it, then the
        /// spreadsheet constructor appends one line per payment and opens it.
        /// </summary>
        string pmtsSummary = @"C:/TalneVik/Carriers/AmazonPmts.txt";

        public class amazonCodeAndAddress {
            public string amazonCode { get; set; }
            public string amazonAddress { get; set; }
        }
        /// <summary>
        /// Padding helper for the summary files. The pad is one space plus one more for each
        /// character the text is shorter than the width, so RetStringWithSpaces widens inner
        /// spaces: '$ 12.50' (7 characters) at width 12 gets a 6-space pad and becomes '$
        /// 12.50', exactly 12 wide with the number right-aligned. PostStr and PreStr append or
        /// prepend the pad instead, which gives width plus one characters.
        /// </summary>
        public class spaceFormat {
            string retStringWithSpaces = "";
            string retSpace = " ";
            public string RetSpace { get { return retSpace; } }
            public string RetStringWithSpaces { get { return retStringWithSpaces; } }
            private string retStringWithSpaces_PreStr;
            private string retStringWithSpaces_PostStr;
            public string RetStringWithSpaces_PreStr { get { return retStringWithSpaces_PreStr; } }
            public string RetStringWithSpaces_PostStr { get { return retStringWithSpaces_PostStr; } }

            public spaceFormat(string FormattedDollarLENstring, int maxFormattedDollarLEN) {
                // Null or whitespace text is treated as empty, so PreStr and PostStr become width
                // plus one spaces and RetStringWithSpaces becomes empty.
                string newStrLen = string.IsNullOrWhiteSpace(FormattedDollarLENstring) ? "" : FormattedDollarLENstring;
                int thisStrLen = 0;
                try {
                    thisStrLen = newStrLen.Length;
                } catch {
                }

                // Text already at or over the width skips the loop and keeps a single-space pad,
                // so long values are never cut.
                for (int x = 0; x < maxFormattedDollarLEN - thisStrLen; x++) {
                    retSpace += " ";
                }
                retStringWithSpaces = newStrLen.Replace(" ", retSpace);
                retStringWithSpaces_PreStr = retSpace + newStrLen;
                retStringWithSpaces_PostStr = newStrLen + retSpace;

            }
        }
        public class amazonStopOrder {
            public string stopAddress { get; set; }
            public DateTime stopDate { get; set; }
            public DateTime stopTime { get; set; }
        }
        /// <summary>
        /// One row of a trip, identified by its load ID, with up to four stops. Every stop setter
        /// applies one rule: a value with no comma, or shorter than 9 characters, that is not the
        /// manual-entry placeholder counts as a code and is replaced by the first broker code whose
        /// Code contains it ignoring case, formatted as 'City, State Zip'. Unmatched codes are kept
        /// as given and reported in _stopCodesNoAddress.
        /// </summary>
        public class amazonStop_Leg {
            public string legID { get; set; }
            private string _legStop_1;
            public string legStop1 {
                get { return _legStop_1; }
                set {
                    // Worked case: 'xyz9' has no comma, so it is looked up; a code row 'XYZ9' with
                    // City C, State S and Zip Z turns it into 'C, S Z'. Matching is by substring,
                    // so 'XYZ' would also hit 'AXYZ1', and the first row in list order wins. A
                    // null value throws at Contains.
                    if ((!value.Contains(",") || value.Length < 9) && value != "None Found - Please Enter Manually") {
                        var matchingCodes =
                            dtAmazonCodesClassList
                            .Where(a =>
                            a.Code.ToLower().Contains(value.ToLower())
                            ).ToList();
                        if (matchingCodes.Count() > 0) {
                            _legStop_1 = matchingCodes[0].City.ToString() + ", " + matchingCodes[0].State.ToString() + " " + matchingCodes[0].Zip.ToString();
                        } else {
                            // legID appears in this message, so legID must be assigned before the
                            // stop properties; the initializer that builds legs lists it first.
                            _stopCodesNoAddress.Add("Amazon code without an address:    Load ID ==> " + legID + "    Amazon Code ==> " + value);
                            _legStop_1 = value;
                        }
                    } else {
                        _legStop_1 = value;
                    }
                }
            }
            private string _legStop_2;
            public string legStop2 {
                get { return _legStop_2; }
                set {
                    // Same lookup rule as legStop1, applied to the second stop.
                    if ((!value.Contains(",") || value.Length < 9) && value != "None Found - Please Enter Manually") {
                        var matchingCodes =
                            dtAmazonCodesClassList
                            .Where(a =>
                            a.Code.ToLower().Contains(value.ToLower())
                            ).ToList();
                        if (matchingCodes.Count() > 0) {
                            _legStop_2 = matchingCodes[0].City.ToString() + ", " + matchingCodes[0].State.ToString() + " " + matchingCodes[0].Zip.ToString();
                        } else {
                            _stopCodesNoAddress.Add("Amazon code without an address:    Load ID ==> " + legID + "    Amazon Code ==> " + value);
                            _legStop_2 = value;
                        }
                    } else {
                        _legStop_2 = value;
                    }
                }
            }
            private string _legStop_3;
            public string legStop3 {
                get { return _legStop_3; }
                set {
                    // Same lookup rule as legStop1, applied to the third stop.
                    if ((!value.Contains(",") || value.Length < 9) && value != "None Found - Please Enter Manually") {
                        var matchingCodes =
                            dtAmazonCodesClassList
                            .Where(a =>
                            a.Code.ToLower().Contains(value.ToLower())
                            ).ToList();
                        if (matchingCodes.Count() > 0) {
                            _legStop_3 = matchingCodes[0].City.ToString() + ", " + matchingCodes[0].State.ToString() + " " + matchingCodes[0].Zip.ToString();
                        } else {
                            _stopCodesNoAddress.Add("Amazon code without an address:    Load ID ==> " + legID + "    Amazon Code ==> " + value);
                            _legStop_3 = value;
                        }
                    } else {
                        _legStop_3 = value;
                    }
                }
            }
            private string _legStop_4;
            public string legStop4 {
                get { return _legStop_4; }
                set {
                    // Same lookup rule as legStop1, applied to the fourth stop.
                    if ((!value.Contains(",") || value.Length < 9) && value != "None Found - Please Enter Manually") {
                        var matchingCodes =
                            dtAmazonCodesClassList
                            .Where(a =>
                            a.Code.ToLower().Contains(value.ToLower())
                            ).ToList();
                        if (matchingCodes.Count() > 0) {
                            _legStop_4 = matchingCodes[0].City.ToString() + ", " + matchingCodes[0].State.ToString() + " " + matchingCodes[0].Zip.ToString();
                        } else {
                            _stopCodesNoAddress.Add("Amazon code without an address:    Load ID ==> " + legID + "    Amazon Code ==> " + value);
                            _legStop_4 = value;
                        }
                    } else {
                        _legStop_4 = value;
                    }
                }
            }


            /// <summary>
            /// Departure dates and times are held separately; the time values come from parsing
            /// time-only text, which DateTime fills with the current day, so only their time of day
            /// matters later.
            /// </summary>
            public DateTime Stop_1_Planned_Departure_Date { get; set; }
            public DateTime Stop_2_Planned_Departure_Date { get; set; }
            public DateTime Stop_3_Planned_Departure_Date { get; set; }
            public DateTime Stop_4_Planned_Departure_Date { get; set; }
            public DateTime Stop_1_Planned_Departure_Time { get; set; }
            public DateTime Stop_2_Planned_Departure_Time { get; set; }
            public DateTime Stop_3_Planned_Departure_Time { get; set; }
            public DateTime Stop_4_Planned_Departure_Time { get; set; }
            /// <summary>
            /// Offsets stay as text and are converted later with int.Parse, so they must be whole
            /// numbers; stops 2 to 4 default to '0' when blank or absent.
            /// </summary>
            public string Stop_1_UTC_Offset { get; set; }
            public string Stop_2_UTC_Offset { get; set; }
            public string Stop_3_UTC_Offset { get; set; }
            public string Stop_4_UTC_Offset { get; set; }
            /// <summary>
            /// A legExecutionStatus of exactly 'Cancelled' removes the leg from the cost, distance
            /// and last-stop calculations in amazonLoadNumber.
            /// </summary>
            public string legStage { get; set; }
            public string legExecutionStatus { get; set; }
            public double legEstimatedDistance { get; set; }
            public double legEstimatedAmount { get; set; }
        }
        /// <summary>
        /// One trip: its rows share a trip ID and each becomes a leg in leg_Stops, which must be
        /// non-null before the computed properties are read.
        /// </summary>
        public class amazonLoadNumber {
            string __lastStopAddress;
            DateTime __lastStopDate;
            DateTime __lastStopTime;
            string truck_RegNumber;
            public string block_ID { get; set; }
            public string trip_ID { get; set; }
            public List<string> load_ID { get; set; }
            public string Driver_Name { get; set; }
            /// <summary>
            /// Sums leg amounts over legs not marked 'Cancelled' and rounds to cents: legs of
            /// 100.25 and 50.10 plus a cancelled 30.00 give 150.35.
            /// </summary>
            public double Estimated_Cost {
                get {
                    return Math.Round(leg_Stops.Where(d => d.legExecutionStatus != "Cancelled").Sum(a => a.legEstimatedAmount), 2);
                }
            }
            /// <summary>
            /// Same filter and rounding as Estimated_Cost, applied to leg distances.
            /// </summary>
            public double Estimate_Distance {
                get {
                    return Math.Round(leg_Stops.Where(d => d.legExecutionStatus != "Cancelled").Sum(a => a.legEstimatedDistance), 2);
                }
            }
            public List<amazonStop_Leg> leg_Stops { get; set; }

            /// <summary>
            /// Pipe-delimited key of the block ID followed by every load ID: block B1 with loads L1
            /// and L2 gives '|B1|L1|L2|', and a null block leaves '||L1|L2|'. The insert path
            /// stores these IDs as RawData, which payment matching later searches.
            /// </summary>
            public string loadID_and_blockID_Key {
                get {
                    return "|" + block_ID + "|" + string.Join("|", load_ID.ToArray()) + "|";
                }
            }
            void calcLastStop() {
            }
            /// <summary>
            /// Reading this property finds the last stop from the final non-cancelled leg's stop 2
            /// and caches its date and time, so _lastStopDate and _lastStopTime hold real values
            /// only after this getter has run. With no usable legs the index is -1, each read
            /// throws and is swallowed, and the result is an empty address with DateTime.MinValue
            /// for date and time.
            /// </summary>
            public string _lastStopAddress {
                get {
                    var lastStop
                    = leg_Stops
                        .Where(stp => stp.legExecutionStatus != "Cancelled")
                        .Select(stp => new
                        {
                            stpStop1Address = stp.legStop1,
                            stpStop1Date = stp.Stop_1_Planned_Departure_Date,
                            stpStop1Time = stp.Stop_1_Planned_Departure_Time,
                            stpStop2Address = stp.legStop2,
                            stpStop2Date = stp.Stop_2_Planned_Departure_Date,
                            stpStop2Time = stp.Stop_2_Planned_Departure_Time
                        })
                        .ToList()
                        ;

                    int stopCount = lastStop.Count();

                    string lastStopAddress = "";
                    try {
                        lastStopAddress = lastStop[stopCount - 1].stpStop2Address;
                    } catch {
                    }
                    string lastStopDate = "";
                    try {
                        lastStopDate = lastStop[stopCount - 1].stpStop2Date.ToString();
                    } catch {
                    }
                    string lastStopTime = "";
                    try {
                        lastStopTime = lastStop[stopCount - 1].stpStop2Time.ToString();
                    } catch {

                    }
                    // The date and time go through text and are parsed back under the current
                    // culture; a failed parse leaves DateTime.MinValue.
                    DateTime lastStopDateZ = new DateTime();
                    DateTime.TryParse(lastStopDate, out lastStopDateZ);

                    DateTime lastStopTimeZ = new DateTime();
                    DateTime.TryParse(lastStopTime.ToString(), out lastStopTimeZ);


                    __lastStopAddress = lastStopAddress;
                    __lastStopDate = lastStopDateZ;
                    __lastStopTime = lastStopTimeZ;

                    return __lastStopAddress;
                }
            }
            /// <summary>
            /// Returns the value cached by _lastStopAddress; DateTime.MinValue until that getter is
            /// read.
            /// </summary>
            public DateTime _lastStopDate {
                get {
                    return __lastStopDate;
                }
            }
            public DateTime _lastStopTime {
                get {
                    return __lastStopTime;
                }
            }
            public string Truck_RegNumber { get; set; }
            public string Trailer_RegNumber { get; set; }
        }

        /// <summary>
        /// Payment for one block, trip or load ID; paymentIn adds the three gross-pay fields, and
        /// the payment paths here set only grossPayTrip_ID, so it equals that field.
        /// </summary>
        public class amazonLoadNumberPayment {
            public string block_ID { get; set; }
            public string trip_ID { get; set; }
            public List<string> load_ID { get; set; }
            public double grossPayBlock_ID { get; set; }
            public double grossPayTrip_ID { get; set; }
            public double grossPayLoad_ID { get; set; }
            public double paymentIn { get { return grossPayBlock_ID + grossPayTrip_ID + grossPayLoad_ID; } }
            /// <summary>
            /// Empty for a matched load, 'Yes' for a row whose search ran but found no usable load
            /// number, or a padded message ending in '-  NOT FOUND' after aggregation.
            /// </summary>
            public string notFound { get; set; }
            public string Load_Number { get; set; }
        }

        /// <summary>
        /// Where a generated placeholder PDF lives and how it is recorded: file path, stored name,
        /// load number, title and department.
        /// </summary>
        public class amazonPlaceHolderDocs {
            public string documentFullPathSrc { get; set; }
            public string documentDB_Name { get; set; }
            public string documentLoadNumber { get; set; }
            public string documentTitle { get; set; }
            public string documentDept { get; set; }
        }
        /// <summary>
        /// One stop's four cells from one row, used to test whether the stop columns line up.
        /// </summary>
        public class amazonStopsValidater {
            public int StopNumber { get; set; }
            public string Address { get; set; }
            public string ArrivalDate { get; set; }
            public string DepartureDate { get; set; }
            public string DepartureTime { get; set; }
            /// <summary>
            /// A stop is valid only when all four cells are non-blank, arrival and departure dates
            /// parse to values after a constant cutoff date, and the address contains neither ':'
            /// nor '/'. A failed parse leaves DateTime.MinValue, below the cutoff, so an unparsable
            /// date makes the stop invalid; the departure time is only checked for presence.
            /// </summary>
            public bool isValid {
                get {
                    bool isRealeRecord = false;
                    try {
                        // Splitting ':,/' on commas yields the two characters ':' and '/', so an
                        // address cell holding a time like '08:30' or a slash-separated date is
                        // rejected.
                        var badDTChars = ":,/".Split(',').ToList();
                        if (!string.IsNullOrWhiteSpace(Address) && !string.IsNullOrWhiteSpace(ArrivalDate) && !string.IsNullOrWhiteSpace(DepartureDate) && !string.IsNullOrWhiteSpace(DepartureTime)) {
                            DateTime aDt = new DateTime();
                            DateTime.TryParse(ArrivalDate, out aDt);
                            if (aDt > new DateTime(2020, 01, 01)) {
                                DateTime dDt = new DateTime();
                                DateTime.TryParse(DepartureDate, out dDt);
                                if (dDt > new DateTime(2020, 01, 01)) {
                                    if (badDTChars.Where(a => Address.Contains(a)).Count() == 0) {
                                        isRealeRecord = true;
                                    }
                                }
                            }
                        }
                    } catch {
                        isRealeRecord = false;
                    }

                    return isRealeRecord;
                }
            }
        }
        /// <summary>
        /// Mirrors a row of tblBrokerCodes; the loads-table constructor fills it with int.Parse on
        /// BrokerCodesID, so a non-integer ID ends that constructor through its outer catch.
        /// </summary>
        public class AmazonBrokerCodes {
            public int BrokerCodesID { get; set; }
            public string Code { get; set; }
            public string BrokerName { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string Zip { get; set; }
            public string Other1 { get; set; }
            public string Other2 { get; set; }
            public string Other3 { get; set; }
            public string Other4 { get; set; }
            public string Other5 { get; set; }
            public string MC_Number { get; set; }
        }
        /// <summary>
        /// MySqlHelper.EscapeString escapes quotes and backslashes for use inside single-quoted SQL
        /// literals; null passes through, and concatenating a null yields an empty string.
        /// </summary>
        static string escapeSql(string value) {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
        (List<amazonStopsValidater>, List<amazonStopsValidater>, List<amazonStopsValidater>, List<amazonStopsValidater>) validateStops(DataTable dtStops) {
            // For stops 1 to 4, builds one amazonStopsValidater per row from the 'Stop N' address,
            // arrival date, departure date and departure time columns, and returns only the valid
            // ones per stop number. If any of those columns is absent for a stop number, every row
            // throws for that stop and is skipped, leaving its list empty. Callers compare the
            // valid stop-1 and stop-2 counts to decide whether columns are shifted.
            List<amazonStopsValidater> allStops = new List<amazonStopsValidater>();
            for (int stopNum = 1; stopNum < 5; stopNum++) {
                foreach (DataRow stopRow in dtStops.AsEnumerable()) {
                    try {
                        // With stopNum 2 the template becomes the column name 'Stop 2'.
                        string address = stopRow[Stop_Number.Replace("Number", stopNum.ToString())].ToString();
                        string arrivalDate = stopRow[Stop_Number_Planned_Arrival_Date.Replace("Number", stopNum.ToString())].ToString();
                        string departureDate = stopRow[Stop_Number_Planned_Departure_Date.Replace("Number", stopNum.ToString())].ToString();
                        string departureTime = stopRow[Stop_Number_Planned_Departure_Time.Replace("Number", stopNum.ToString())].ToString();
                        amazonStopsValidater stop = new amazonStopsValidater {
                            StopNumber = stopNum,
                            Address = address,
                            ArrivalDate = arrivalDate,
                            DepartureDate = departureDate,
                            DepartureTime = departureTime
                        };
                        DateTime arrival;
                        DateTime departure;
                        // A row with a blank address but two parsable dates gets a placeholder
                        // address, which has no ':' or '/', so a stop with known timing still
                        // counts as valid.
                        if (string.IsNullOrWhiteSpace(stop.Address) && DateTime.TryParse(stop.ArrivalDate, out arrival) && DateTime.TryParse(stop.DepartureDate, out departure)) {
                            stop.Address = "ADDRESS_WAS_BLANK_PLEASE_ENTER_MANUALLY_ON_THE_LOAD";
                        }
                        allStops.Add(stop);
                    } catch {
                    }
                }
            }
            // Filtering keeps row order within each stop number.
            var stops1 = allStops.Where(s => s.StopNumber == 1 && s.isValid).ToList();
            var stops2 = allStops.Where(s => s.StopNumber == 2 && s.isValid).ToList();
            var stops3 = allStops.Where(s => s.StopNumber == 3 && s.isValid).ToList();
            var stops4 = allStops.Where(s => s.StopNumber == 4 && s.isValid).ToList();
            return (stops1, stops2, stops3, stops4);
        }
        /// <summary>
        /// Reads a trip export into New_Load_Entries, writes a loads summary file and builds
        /// DT_AmazonCodesToUpdate. Any exception not caught locally lands in the outer catch, which
        /// sets 'Processing Incomplete - Data Incompatible.'.
        /// </summary>
        public AmazonLoads(DataTable loadsDataSrc, DataTable amazonCodes) {
            try {
                // Initialized before the empty check so early returns expose an empty list rather
                // than null.
                new_Load_Entries = new List<amazonLoadNumber>();
                if (loadsDataSrc.Columns.Count < 1 || loadsDataSrc.Rows.Count < 1) {
                    noLoadsOrPaymentsToProcess = "No Loads To Process";
                    return;
                }
                // The static code list and message list are set here, before any amazonStop_Leg
                // stop is assigned below, because the leg setters read both.
                dtAmazonCodes = amazonCodes;
                dtAmazonCodesClassList = dtAmazonCodes.AsEnumerable().Select(row => new AmazonBrokerCodes {
                    BrokerCodesID = int.Parse(row["BrokerCodesID"].ToString()),
                    Code = row["Code"].ToString(),
                    BrokerName = row["BrokerName"].ToString(),
                    City = row["City"].ToString(),
                    State = row["State"].ToString(),
                    Zip = row["Zip"].ToString(),
                    Other1 = row["Other1"].ToString(),
                    Other2 = row["Other2"].ToString(),
                    Other3 = row["Other3"].ToString(),
                    Other4 = row["Other4"].ToString(),
                    Other5 = row["Other5"].ToString(),
                    MC_Number = row["MC_Number"].ToString(),
                }).ToList();
                _stopCodesNoAddress = new List<string>();

                // Headerless imports arrive with generic names Column0, Column1 and so on; each
                // column is renamed to its first-row cell when that cell is not blank. The header
                // row stays in the table as data, which is why the trip-ID filter later excludes
                // the header text, and two equal header cells would throw into the outer catch.
                if (loadsDataSrc.Columns.Contains("Column0") && loadsDataSrc.Columns.Contains("Column1")) {
                    //change the columns names to match the first row
                    foreach (DataColumn dc in loadsDataSrc.Columns) {
                        if (!string.IsNullOrWhiteSpace(loadsDataSrc.Rows[0][dc.ColumnName.ToString()].ToString())) {
                            dc.ColumnName = loadsDataSrc.Rows[0][dc.ColumnName.ToString()].ToString();
                        }
                    }
                }

                // Normalizes headers: a name containing 'block id', 'trip id' or 'load id' in any
                // case becomes the canonical name, then one pass turns each double space into one
                // and trims. If two headers contain the same key, the second rename duplicates a
                // column name and throws into the outer catch.
                foreach (DataColumn dc in loadsDataSrc.Columns) {
                    if (dc.ColumnName.ToLower().Contains(block_id_column.ToLower())) {
                        dc.ColumnName = block_id_column;
                    }
                    if (dc.ColumnName.ToLower().Contains(trip_id_column.ToLower())) {
                        dc.ColumnName = trip_id_column;
                    }
                    if (dc.ColumnName.ToLower().Contains(load_id_column.ToLower())) {
                        dc.ColumnName = load_id_column;
                    }
                    dc.ColumnName = dc.ColumnName.Replace("  ", " ").Trim();
                    // Changing DataType throws once the column holds data; the error is swallowed
                    // and the column keeps its type, which is why an all-string copy is built
                    // next.
                    try {
                        dc.DataType = typeof(string);
                    } catch (Exception ex) {
                        string typeError = ex.Message;
                    }

                }

                // All-string copy of the table with the normalized names; each cell is copied by
                // ToString, so DBNull becomes an empty string. Stop realignment edits this copy,
                // not the source.
                DataTable dtReBuilt = new DataTable();
                foreach (DataColumn dc in loadsDataSrc.Columns) {
                    dtReBuilt.Columns.Add(dc.ColumnName, typeof(string));
                }

                foreach (DataRow row in loadsDataSrc.AsEnumerable()) {
                    var newRow =loadsDataSrc
                        .Columns
                        .Cast<DataColumn>()
                        .Select(dc => row[dc.ColumnName].ToString())
                        .ToArray();
                    dtReBuilt.Rows.Add(newRow);
                }

                // Validation runs on the source first; equal counts of valid stop-1 and stop-2
                // records mean the columns line up, and the source is then used unchanged.
                var valTuple = validateStops(loadsDataSrc);

                // Unequal counts trigger a per-row realignment of the stop columns in the copy.
                if (valTuple.Item1.Count() != valTuple.Item2.Count()) {
                    foreach (DataRow stopsRow in dtReBuilt.AsEnumerable()) {
                        try {
                            // Offset naming: stop1Ord is the ordinal of column 'Stop 2', stop2Ord
                            // of 'Stop 3' and stop3Ord of 'Stop 4'; -1 marks an absent column.
                            // With 'Stop 2' absent the scan starts at -1, indexing throws, and the
                            // row is left as it was.
                            int stop1Ord = -1;
                            int stop2Ord = -1;
                            int stop3Ord = -1;
                            if (dtReBuilt.Columns.Contains(stop_2_address)) {
                                stop1Ord = dtReBuilt.Columns[stop_2_address].Ordinal;
                            }
                            if (dtReBuilt.Columns.Contains(stop_3_address)) {
                                stop2Ord = dtReBuilt.Columns[stop_3_address].Ordinal;
                            }
                            if (dtReBuilt.Columns.Contains(stop_4_address)) {
                                stop3Ord = dtReBuilt.Columns[stop_4_address].Ordinal;
                            }
                            bool stop1Complete = false;
                            bool stop2Complete = false;
                            bool stop3Complete = false;
                            bool stop1canRun = false;
                            bool stop2canRun = false;
                            bool stop3canRun = false;
                            int xStopQuantator = 0;


                            // Scans from the 'Stop 2' column to the second-to-last column. The
                            // first non-blank cell opens group 1, and from then on ten consecutive
                            // cells, blank or not, move left into the ten columns from stop1Ord,
                            // each source cleared after its copy. The next non-blank cell opens
                            // group 2 at stop2Ord, and group 3 at stop3Ord once groups 1 and 2 are
                            // done. E.g. 'Stop 2' at ordinal 20 and first data at 22: cells 22 to
                            // 31 land in 20 to 29, and 30 and 31 end cleared.
                            for (int ss = stop1Ord; ss < dtReBuilt.Columns.Count - 1; ss++) {
                                if (!string.IsNullOrWhiteSpace(stopsRow[ss].ToString()) && !stop1Complete && !stop1canRun) {
                                    stop1canRun = true;
                                } else if (!string.IsNullOrWhiteSpace(stopsRow[ss].ToString()) && !stop2Complete && !stop2canRun && stop1Complete != false) {
                                    stop2canRun = true;
                                } else if (!string.IsNullOrWhiteSpace(stopsRow[ss].ToString()) && !stop3Complete && !stop3canRun) {
                                    if (stop1Complete) {
                                        if (stop2Complete) {
                                            stop3canRun = true;
                                        }
                                    }
                                }
                                if (stop1canRun && !stop1Complete) {
                                    stopsRow[stop1Ord + xStopQuantator] = stopsRow[ss].ToString();
                                    stopsRow[ss] = DBNull.Value;
                                    xStopQuantator++;
                                    // After the tenth move the counter reads 10, so the group is
                                    // complete and the counter restarts for the next group.
                                    if (xStopQuantator > 9) {
                                        stop1Complete = true;
                                        xStopQuantator = 0;
                                    }
                                } else if (stop2canRun && !stop2Complete) {
                                    stopsRow[stop2Ord + xStopQuantator] = stopsRow[ss].ToString();
                                    stopsRow[ss] = DBNull.Value;
                                    xStopQuantator++;
                                    if (xStopQuantator > 9) {
                                        stop2Complete = true;
                                        xStopQuantator = 0;
                                    }
                                } else if (stop3canRun && !stop3Complete) {
                                    stopsRow[stop3Ord + xStopQuantator] = stopsRow[ss].ToString();
                                    stopsRow[ss] = DBNull.Value;
                                    xStopQuantator++;
                                    if (xStopQuantator > 9) {
                                        stop3Complete = true;
                                        xStopQuantator = 0;
                                    }
                                }
                            }

                            xStopQuantator = 0;


                        } catch (Exception ex) {
                            string errorMessage = ex.Message;
                        }
                    }

                    // Re-validates the realigned copy; if stop-1 and stop-2 counts still differ,
                    // the user is told which columns are needed and nothing is processed,
                    // otherwise the copy replaces the source for the rest of the run.
                    var valTuple1 = validateStops(dtReBuilt);

                    if (valTuple1.Item1.Count() != valTuple1.Item2.Count()) {
                        showAlert.msg_Info("Please make sure that all the required columns are present, have data and from the original download from Amazon Trips\nAt least, the following:\n\nStop 1\nStop 2\nStop 1 Planned Arrival Date\nStop 2 Planned Arrival Date\nStop 1 Planned Arrival Time\nStop 2 Planned Arrival Time", "MISSING REQUIRED COLUMN(S) OF DATA");
                        noLoadsOrPaymentsToProcess = "No Loads To Process";
                        return;
                    } else {
                        loadsDataSrc = dtReBuilt;
                    }
                }

                // The loads summary file is recreated each run: its folder is created if absent
                // and any old file deleted; a failed delete is ignored, so new text is appended to
                // the old file.
                string folderPath = @"C:/TalneVik/Carriers/AmazonLoads.txt";
                string myDirName = new FileInfo(folderPath).Directory.FullName;
                if (!Directory.Exists(myDirName)) {
                    Directory.CreateDirectory(myDirName);
                }
                if (File.Exists(folderPath)) {
                    try {
                        File.Delete(folderPath);
                    } catch {

                    }
                }

                List<amazonLoadNumber> AmzLoadObj = new List<amazonLoadNumber>();



                // Distinct trip IDs in order of first appearance, skipping blanks and the literal
                // header text left by a headerless import. An absent 'Trip ID' column throws here
                // and ends the run with 'No Loads To Process - Data Incompatible.'.
                List<string> tripIds = new List<string>();
                try {
                    tripIds = loadsDataSrc
                                .AsEnumerable()
                                .Select(dt => {
                                    return new {
                                        dt = dt,
                                        tip = dt[trip_id_column]?.ToString()
                                    };
                                })
                                .Where(a => {
                                    return a.tip != null
                                    && !string.IsNullOrWhiteSpace(a.tip) && a.tip != trip_id_column;
                                })
                                .GroupBy(a => a.tip, a => a.dt)
                                .Select(g => g.Key).ToList();
                } catch (Exception) {
                    noLoadsOrPaymentsToProcess = "No Loads To Process - Data Incompatible.";
                    return;
                }

                foreach (string tripId in tripIds) {
                    try {
                        amazonLoadNumber tripInfo = new amazonLoadNumber();
                        // DataTable.Select with the trip ID inside quotes; an ID containing an
                        // apostrophe breaks the filter expression, the exception is caught below,
                        // and that trip is skipped.
                        DataRow[] tripRows = loadsDataSrc.Select("[" + trip_id_column + "] = '" + tripId + "'");
                        if (tripRows.Count() > 0) {
                            try {
                                // Block and trip IDs come from the trip's first row; a read
                                // failure leaves them null.
                                tripInfo.block_ID = tripRows[0][block_id_column].ToString();
                            } catch {

                            }
                            try {

                                tripInfo.trip_ID = tripRows[0][trip_id_column].ToString();
                            } catch {

                            }
                            // 'Driver Name' is read without a guard, so an absent column drops the
                            // whole trip through the per-trip catch.
                            tripInfo.Driver_Name = tripRows[0]["Driver Name"].ToString();
                            tripInfo.load_ID = new List<string>();

                            tripInfo.leg_Stops = new List<amazonStop_Leg>();
                            try {
                                // Truck and trailer IDs are optional here, but a null
                                // Truck_RegNumber later makes the insert constructor skip this
                                // trip's assignment update and note.
                                tripInfo.Truck_RegNumber = tripRows[0]["Tractor Vehicle ID"].ToString();
                            } catch {

                            }
                            try {
                                tripInfo.Trailer_RegNumber = tripRows[0]["Trailer ID"].ToString();
                            } catch {

                            }
                            // Each row of the trip becomes one leg. A row that throws loses its
                            // leg, and if it fails after its load ID was added, that ID stays in
                            // load_ID without a matching leg.
                            foreach (DataRow stopsRow in tripRows) {
                                try {

                                    double estDist = 0;
                                    // Unparsable distance or cost counts as zero.
                                    double.TryParse(stopsRow["Estimate Distance"].ToString(), out estDist);
                                    double estCost = 0;
                                    double.TryParse(stopsRow["Estimated Cost"].ToString(), out estCost);


                                    //set up by DT with Stop 1,2,3,4 specifications
                                    string zz_legStop1 = string.IsNullOrWhiteSpace(stopsRow[stop_1_address].ToString()) ? "None Found - Please Enter Manually" : stopsRow[stop_1_address].ToString();
                                    string zz_legStop2 = loadsDataSrc.Columns.Contains(stop_2_address) && !string.IsNullOrWhiteSpace(stopsRow[stop_2_address].ToString()) ? stopsRow[stop_2_address].ToString() : "None Found - Please Enter Manually";
                                    string zz_legStop3 = loadsDataSrc.Columns.Contains(stop_3_address) && !string.IsNullOrWhiteSpace(stopsRow[stop_3_address].ToString()) ? stopsRow[stop_3_address].ToString() : "None Found - Please Enter Manually";
                                    string zz_legStop4 = loadsDataSrc.Columns.Contains(stop_4_address) && !string.IsNullOrWhiteSpace(stopsRow[stop_4_address].ToString()) ? stopsRow[stop_4_address].ToString() : "None Found - Please Enter Manually";
                                    string stop1DepartureDateColumn = Stop_Number_Planned_Departure_Date.Replace("Number", "1");

                                    DateTime zz_Stop_1_Date = new DateTime();
                                    DateTime.TryParse(stopsRow["Stop 1 Planned Departure Date"].ToString(), out zz_Stop_1_Date);
                                    DateTime zz_Stop_2_Date = new DateTime();
                                    DateTime.TryParse(stopsRow["Stop 2 Planned Departure Date"].ToString(), out zz_Stop_2_Date);
                                    DateTime zz_Stop_3_Date = new DateTime();
                                    // When a stop 3 or 4 column is absent, a constant early date
                                    // literal is parsed instead; it lies before the cutoff the
                                    // insert path uses, so those stops are skipped there.
                                    DateTime.TryParse(loadsDataSrc.Columns.Contains("Stop 3 Planned Departure Date") ? stopsRow["Stop 3 Planned Departure Date"].ToString() : "2000-01-01", out zz_Stop_3_Date);
                                    DateTime zz_Stop_4_Date = new DateTime();
                                    DateTime.TryParse(loadsDataSrc.Columns.Contains("Stop 4 Planned Departure Date") ? stopsRow["Stop 4 Planned Departure Date"].ToString() : "2000-01-01", out zz_Stop_4_Date);

                                    // Time columns hold time of day; parsing time-only text yields
                                    // the current date with that time, and only the time part is
                                    // used later.
                                    DateTime zz_Stop_1_Time = new DateTime();
                                    DateTime.TryParse(stopsRow["Stop 1 Planned Departure Time"].ToString(), out zz_Stop_1_Time);
                                    DateTime zz_Stop_2_Time = new DateTime();
                                    DateTime.TryParse(stopsRow["Stop 2 Planned Departure Time"].ToString(), out zz_Stop_2_Time);
                                    DateTime zz_Stop_3_Time = new DateTime();
                                    DateTime.TryParse(loadsDataSrc.Columns.Contains("Stop 3 Planned Departure Time") ? stopsRow["Stop 3 Planned Departure Time"].ToString() : "2000-01-01", out zz_Stop_3_Time);
                                    DateTime zz_Stop_4_Time = new DateTime();
                                    DateTime.TryParse(loadsDataSrc.Columns.Contains("Stop 4 Planned Departure Time") ? stopsRow["Stop 4 Planned Departure Time"].ToString() : "2000-01-01", out zz_Stop_4_Time);

                                    // The load ID is recorded before the leg is built, so it is
                                    // kept even if building the leg throws.
                                    tripInfo.load_ID.Add(stopsRow[load_id_column].ToString());
                                    // legID comes first in the initializer so it is already set
                                    // when a stop setter reports an unmatched code. 'Stop 1 UTC
                                    // Offset', 'Trip Stage' and 'Load Execution Status' are read
                                    // without guards; if any is absent the row throws and its leg
                                    // is dropped.
                                    tripInfo.leg_Stops.Add(new amazonStop_Leg {
                                        legID = stopsRow[load_id_column].ToString(),
                                        legStop1 = zz_legStop1,
                                        legStop2 = zz_legStop2,
                                        legStop3 = zz_legStop3,
                                        legStop4 = zz_legStop4,

                                        Stop_1_Planned_Departure_Date = zz_Stop_1_Date,
                                        Stop_2_Planned_Departure_Date = zz_Stop_2_Date,
                                        Stop_3_Planned_Departure_Date = zz_Stop_3_Date,
                                        Stop_4_Planned_Departure_Date = zz_Stop_4_Date,

                                        Stop_1_Planned_Departure_Time = zz_Stop_1_Time,
                                        Stop_2_Planned_Departure_Time = zz_Stop_2_Time,
                                        Stop_3_Planned_Departure_Time = zz_Stop_3_Time,
                                        Stop_4_Planned_Departure_Time = zz_Stop_4_Time,
                                        Stop_1_UTC_Offset = stopsRow["Stop 1 UTC Offset"].ToString(),
                                        Stop_2_UTC_Offset = loadsDataSrc.Columns.Contains("Stop 2 UTC Offset") && !string.IsNullOrWhiteSpace(stopsRow["Stop 2 UTC Offset"].ToString()) ? stopsRow["Stop 2 UTC Offset"].ToString() : "0",
                                        Stop_3_UTC_Offset = loadsDataSrc.Columns.Contains("Stop 3 UTC Offset") && !string.IsNullOrWhiteSpace(stopsRow["Stop 3 UTC Offset"].ToString()) ? stopsRow["Stop 3 UTC Offset"].ToString() : "0",
                                        Stop_4_UTC_Offset = loadsDataSrc.Columns.Contains("Stop 4 UTC Offset") && !string.IsNullOrWhiteSpace(stopsRow["Stop 4 UTC Offset"].ToString()) ? stopsRow["Stop 4 UTC Offset"].ToString() : "0",
                                        legStage = stopsRow["Trip Stage"].ToString(),
                                        legExecutionStatus = stopsRow["Load Execution Status"].ToString(),
                                        legEstimatedDistance = Math.Round(estDist, 2),
                                        legEstimatedAmount = Math.Round(estCost, 2)
                                    });
                                } catch (Exception ex) {
                                    string errorMessage = ex.Message;
                                }
                            }
                        }
                        // A trip is added even when some of its rows failed, as long as the
                        // per-trip block itself did not throw.
                        AmzLoadObj.Add(tripInfo);
                    } catch (Exception ex) {
                        string errorMessage = ex.Message;
                    }
                }
                new_Load_Entries = AmzLoadObj;

                // Code is a unique column; each code is checked with Select before adding, so a
                // repeated code keeps the first load ID that reported it.
                DataTable dt_codes_to_update = new DataTable();
                dt_codes_to_update.Columns.Add("LoadNumber", typeof(string));
                dt_codes_to_update.Columns.Add("Code", typeof(string));
                dt_codes_to_update.Columns.Add("AddressOrZip", typeof(string));
                dt_codes_to_update.Columns["Code"].Unique = true;

                // Writes one padded line per trip. The rate is cost over distance when both are
                // positive, e.g. 1,250.00 over 500 gives 2.50, otherwise 0. Each line reads
                // leg_Stops[0] and the last leg, so a trip with no legs throws out of this block
                // into the outer catch and the run ends as incomplete.
                using (StreamWriter amztLoad = File.AppendText(folderPath)) {
                    amztLoad.WriteLine("Date:  " + DateTime.Now.ToString("MM/dd/yyyy"));
                    amztLoad.WriteLine("Data Read: Success");
                    foreach (amazonLoadNumber load in AmzLoadObj) {

                        double loadRate = 0;
                        if (load.Estimated_Cost > 0 && load.Estimate_Distance > 0) {
                            loadRate = Math.Round(load.Estimated_Cost / load.Estimate_Distance, 2);
                        }
                        string printStr = "LoadNumber: " + new spaceFormat(load.trip_ID, 12).RetStringWithSpaces_PostStr
                            + ": Est. LoadAmount: " + new spaceFormat(load.Estimated_Cost.ToString("$ #,##0.00"), 12).RetStringWithSpaces
                            + " : LoadRate: " + new spaceFormat(loadRate.ToString("$ #,##0.00"), 8).RetStringWithSpaces
                            + " : Stop1: " + new spaceFormat(load.leg_Stops[0].legStop1, 25).RetStringWithSpaces_PostStr
                            + " : LastStop: " + new spaceFormat(load.leg_Stops[load.leg_Stops.Count - 1].legStop2, 25).RetStringWithSpaces_PostStr
                            + " : Stop1_Date: " + load.leg_Stops[0].Stop_1_Planned_Departure_Date.ToString("MM/dd/yyyy")
                            + " : LastStop_Date: " + load.leg_Stops[load.leg_Stops.Count - 1].Stop_2_Planned_Departure_Date.ToString("MM/dd/yyyy")
                            + ": Driver: " + load.Driver_Name;

                        amztLoad.WriteLine(printStr);
                    }
                    amztLoad.WriteLine("------------------------------");
                    amztLoad.WriteLine(string.Format("Total Loads: $  {0}  Count: {1}", AmzLoadObj.Sum(a => a.Estimated_Cost).ToString("#,##0.00"), AmzLoadObj.Count()));
                    if (stopCodesNoAddress.Count > 0) {
                        amztLoad.WriteLine(" ");
                        amztLoad.WriteLine("------------------------------");
                        amztLoad.WriteLine("AMAZON LOAD ADDRESS CODES WITHOUT MATCHING ADDRESS");
                        foreach (string cc in stopCodesNoAddress) {
                            try {
                                // Recovers load ID and code from the message text: after the
                                // constant prefix is removed and the rest trimmed, splitting on
                                // single spaces leaves the load ID as the first token and the code
                                // as the last, with the label words in between. A code containing
                                // spaces keeps only its last word.
                                string[] spltR = cc.Replace("Amazon code without an address:    Load ID ==>", "").Trim().Split(' ');
                                string amazonCode = spltR[spltR.Length - 1].Trim();
                                string lNum = spltR[0].Trim();
                                amztLoad.WriteLine(cc);
                                // Apostrophes are doubled for the Select filter, and that doubled
                                // form is also what is stored in the table; the third column stays
                                // null.
                                if (dt_codes_to_update.Select("Code = '" + amazonCode.Replace("'", "''") + "'").Count() < 1) {
                                    dt_codes_to_update.Rows.Add(lNum, amazonCode.Replace("'", "''"));
                                }
                            } catch (Exception ex) {
                                string errorMessage = ex.Message;
                            }
                        }
                    }

                }
                // Published only after the whole run succeeds; an earlier exception leaves the
                // previous run's table in place.
                dtAmazonCodesToUpdate = dt_codes_to_update;
                // The summary path goes to Helper.openItem after the using block has closed the
                // file.
                Helper.openItem(folderPath);
                noLoadsOrPaymentsToProcess = "Loads processed";
            } catch {
                noLoadsOrPaymentsToProcess = "Processing Incomplete - Data Incompatible.";
                return;
            }
        }
        /// <summary>
        /// Stores new stop-code addresses in tblBrokerCodes, rewrites notes that still show those
        /// codes, replaces bare codes in the carrier's stop columns with looked-up addresses, and
        /// lists codes whose address was rejected. Statements run through updateData.updateQRY as
        /// semicolon-joined batches.
        /// </summary>
        public AmazonLoads(List<amazonCodeAndAddress> codeAndAddressesToUpdate, DataTable amazonCodes, string MC_) {
            List<string> UpdateInsertToDatabase = new List<string>();
            List<string> codesUnresolved = new List<string>();

            List<string> updateLoadsThesesLoads = new List<string>();

            try {
                // INSERT IGNORE with a NULL id; a key conflict skips the row instead of failing
                // the batch.
                string INSERT_AmazonCodes_SQL = "INSERT IGNORE INTO tblBrokerCodes (BrokerCodesID,Code,BrokerName,City,State,Zip) VALUES (NULL,";
                // The whole loop shares one try, so an exception outside the inner parse block,
                // such as a null amazonAddress, abandons the remaining entries without reporting
                // them.
                foreach (amazonCodeAndAddress codeAndAddress in codeAndAddressesToUpdate) {
                    // Addresses containing 'is not a valid' in any case, and blank codes, go to
                    // the unresolved list instead of the database.
                    if (!codeAndAddress.amazonAddress.ToLower().Contains("is not a valid") && !string.IsNullOrWhiteSpace(codeAndAddress.amazonCode)) {
                        string amazonCode = codeAndAddress.amazonCode.ToUpper().Trim();
                        string amazonAddress = codeAndAddress.amazonAddress;

                        // Only codes absent from the passed broker-code table are inserted; the
                        // check uses the uppercased, trimmed code with apostrophes doubled for the
                        // filter.
                        DataRow[] codeExists = amazonCodes.Select("Code = '" + amazonCode.Replace("'", "''") + "'");
                        string addy = "";
                        string city = "";
                        string state = "";
                        try {
                            // Splits the address on commas, taking the second part as addy and the
                            // third as state and zip text: 'NAME, TOWN, ST 12345, COUNTRY' gives
                            // addy 'TOWN', then 'ST 12345' splits into 'ST' (first three
                            // characters, trimmed) and '12345'. These land in the City, State and
                            // Zip columns, in that order. Fewer than three parts, or a third part
                            // under three characters, throws and the code is silently dropped,
                            // neither inserted nor listed.
                            addy = escapeSql(amazonAddress.Split(',')[1].Trim().ToUpper());
                            city = escapeSql(amazonAddress.Split(',')[2].Trim().Substring(0, 3).Trim().ToUpper());
                            state = escapeSql(amazonAddress.Split(',')[2].Trim().Substring(3).Trim().ToUpper());

                            if (codeExists.Count() < 1) {
                                UpdateInsertToDatabase.Add(INSERT_AmazonCodes_SQL + "'" + escapeSql(amazonCode) + "','AMAZON','" + addy + "','" + city + "','" + state + "')");

                                // Rewrites the current carrier's notes that mention the code in
                                // the leg format the insert path writes ('code  -  ' or '  -
                                // code'), replacing the code plus two spaces with 'TOWN, ST 12345'
                                // plus two spaces. The carrier here is Helper.carrier.Item1, not
                                // MC_.
                                string noteToUpdt = "UPDATE tblNotes SET NoteText = REPLACE(NoteText, '" + escapeSql(amazonCode) + "  ', '" + addy + ", " + city + " " + state + "  ') WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND (NoteText LIKE '%" + escapeSql(amazonCode) + "  -  %' OR NoteText LIKE '%  -  " + escapeSql(amazonCode) + "%')";
                                updateLoadsThesesLoads.Add(noteToUpdt);
                            }
                        } catch {

                        }
                    } else {
                        codesUnresolved.Add(codeAndAddress.amazonCode);
                    }
                }
            } catch {

            }

            // Looks up a stop code's address as '*, City, State Zip' plus a country suffix. Each
            // of the twelve updates targets rows of MC_ with the constant broker name whose stop
            // value has no comma, replaces the stop when some Code equals it exactly, and keeps
            // the old value through IFNULL when none does; LIMIT 1 picks one row if a code
            // repeats.
            string getAddyFromCode = "SELECT CONCAT('*, ',City,', ',State,' ',Zip,', USA') FROM tblBrokerCodes WHERE";
            string captureLoadNumAddress =
                "UPDATE tblLoads1 SET Stop1 = IFNULL((" + getAddyFromCode + " Code = Stop1 LIMIT 1),Stop1) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop1) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop2 = IFNULL((" + getAddyFromCode + " Code = Stop2 LIMIT 1),Stop2) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop2) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop3 = IFNULL((" + getAddyFromCode + " Code = Stop3 LIMIT 1),Stop3) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop3) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop4 = IFNULL((" + getAddyFromCode + " Code = Stop4 LIMIT 1),Stop4) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop4) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop5 = IFNULL((" + getAddyFromCode + " Code = Stop5 LIMIT 1),Stop5) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop5) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop6 = IFNULL((" + getAddyFromCode + " Code = Stop6 LIMIT 1),Stop6) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop6) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop7 = IFNULL((" + getAddyFromCode + " Code = Stop7 LIMIT 1),Stop7) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop7) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop8 = IFNULL((" + getAddyFromCode + " Code = Stop8 LIMIT 1),Stop8) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop8) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop9 = IFNULL((" + getAddyFromCode + " Code = Stop9 LIMIT 1),Stop9) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop9) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop10 = IFNULL((" + getAddyFromCode + " Code = Stop10 LIMIT 1),Stop10) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop10) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop11 = IFNULL((" + getAddyFromCode + " Code = Stop11 LIMIT 1),Stop11) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop11) LIKE '%,%';"
            + "UPDATE tblLoads1 SET Stop12 = IFNULL((" + getAddyFromCode + " Code = Stop12 LIMIT 1),Stop12) WHERE LoadThisCo = '" + MC_ + "' AND LoadBroker = 'AMAZON' AND NOT(Stop12) LIKE '%,%';";

            // Appended after the inserts, so codes added in this batch are already in
            // tblBrokerCodes when the stop updates run; the list is therefore never empty.
            UpdateInsertToDatabase.Add(captureLoadNumAddress);

            string qryStr = UpdateInsertToDatabase.Count > 0 ? string.Join(";", UpdateInsertToDatabase.ToArray()) : "";

            updateData.updateQRY(qryStr);
            // Note rewrites run as a second batch, after codes and stops.
            if (updateLoadsThesesLoads.Count > 0) {
                updateData.updateQRY(string.Join(";", updateLoadsThesesLoads.ToArray()));
            }

            // Unresolved codes are sorted and written to a file under Helper.doc_Destination,
            // replacing any earlier one, then opened.
            if (codesUnresolved.Count > 0) {
                string codeUpdateFile = Path.Combine(Helper.doc_Destination, "AmazonCodeUpdate.txt");
                codesUnresolved.Sort();
                var unresolvedLines = codesUnresolved.Select(a => "NOT A VALID ADDRESS:  " + a).ToList();
                File.WriteAllText(codeUpdateFile, "*** AMAZON CODE ADDRESSES NOT RESOLVED ***\n" + string.Join("\n", unresolvedLines));
                Helper.openItem(codeUpdateFile);
            }

            // Started without awaiting, so the constructor returns before the last-delivery
            // refresh finishes and any exception from it is not observed here.
            Task.Factory.StartNew(() => {
                Helper.UpdateLoadLastDeliveryAddress();
            });
        }
        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. The code list is read on
        /// the calling thread; only the per-code note updates run on a thread-pool thread, one
        /// statement per code, using the same note pattern as the code-and-address constructor.
        /// </summary>
        public static async void UpdateBrokerCodesInNotes(List<string> codesToReview = null) {

            // Default: the fifteen codes with the highest BrokerCodesID for the constant broker
            // name; a non-empty list instead selects exactly those codes, each escaped. An empty
            // list is treated like null.
            string getCodes = "SELECT Code,City,State,Zip FROM tblBrokerCodes WHERE BrokerName = 'AMAZON' ORDER BY BrokerCodesID DESC LIMIT 15";
            if (codesToReview != null && codesToReview.Count > 0) {
                getCodes = "SELECT Code,City,State,Zip FROM tblBrokerCodes WHERE BrokerName = 'AMAZON' AND Code IN(" + "'" + string.Join("','", codesToReview.Select(escapeSql).ToArray()) + "'" +")";
            }

            DataTable dtCodes = DapperAccess.dt_getMySQL(getCodes, "");
                var clCodes = dtCodes.AsEnumerable().Select(row => new {
                    code = row["Code"].ToString(),
                    city = row["City"].ToString(),
                    state = row["State"].ToString(),
                    zip = row["Zip"].ToString()
                }).ToList();
            await Task.Run(() => {
                foreach (var cl in clCodes) {
                DapperAccess.updateDataSQLMySQL("UPDATE tblNotes SET NoteText = REPLACE(NoteText, '" + escapeSql(cl.code) + "  ', '" + escapeSql(cl.city) + ", " + escapeSql(cl.state) + " " + escapeSql(cl.zip) + "  ') WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND (NoteText LIKE '%" + escapeSql(cl.code) + "  -  %' OR NoteText LIKE '%  -  " + escapeSql(cl.code) + "%')", "");
                }

            });
        }
        /// <summary>
        /// Turns a payment table into New_Load_Payments and writes the payments summary. Rows are
        /// matched to loads through amazonLoads, which needs RawData and LoadNumber columns; each
        /// payment row is searched by block ID, then trip ID, then load ID, and the results are
        /// totalled per load number or per unmatched ID.
        /// </summary>
        public AmazonLoads(string newLoadsOrNewPayments, DataTable paymentsDataSrc, DataTable amazonLoads) {
            // Scans every cell of the last row for 'paid' or 'pending'; a hit removes the word and
            // parses the rest as the payment date, and the last hit wins. DateTime.Parse is
            // unguarded, so any cell containing either word must leave a parsable date or the
            // constructor throws. This runs before the empty-table check and before headers are
            // renamed.
            string payDate_Begin = "paid,pending";
            if (paymentsDataSrc.Rows.Count > 0) {
                var statusWords = payDate_Begin.Split(',').ToList();
                DataRow dr = paymentsDataSrc.Rows[paymentsDataSrc.Rows.Count - 1];

                foreach (DataColumn dc in paymentsDataSrc.Columns) {
                    foreach (var x in statusWords) {
                        string thisCell = dr[dc.ColumnName.ToString()].ToString().ToLower();

                        if (thisCell.Contains(x)) {
                            DateTime dtC = DateTime.Parse(thisCell.Replace(x, "").Trim());
                            string tryday = dtC.ToString("yyyy-MM-dd");

                            _AmzPmtDate = tryday;

                        }
                    }
                }
            }
            _AmzPmtUpload_LocalTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            new_Load_Payments = new List<amazonLoadNumberPayment>();
            amazonLoadNumberPayment one_Load = new amazonLoadNumberPayment();

            // Empty table: status is set and New_Load_Payments stays an empty list.
            if (paymentsDataSrc.Columns.Count < 1 || paymentsDataSrc.Rows.Count < 1) {
                noLoadsOrPaymentsToProcess = "No Payments To Process";
                return;
            }

            //handle loads without labels in the first row
            if (paymentsDataSrc.Columns.Contains("Column0") && paymentsDataSrc.Columns.Contains("Column1")) {
                //change the columns names to match the first row
                foreach (DataColumn dc in paymentsDataSrc.Columns) {
                    // Headerless import: every column takes its first-row cell as name, with no
                    // skip for blank cells as the loads-table constructor has.
                    dc.ColumnName = paymentsDataSrc.Rows[0][dc.ColumnName.ToString()].ToString();
                }
            }

            // Same header normalization as the loads table, without the space cleanup.
            foreach (DataColumn dc in paymentsDataSrc.Columns) {
                if (dc.ColumnName.ToLower().Contains(block_id_column.ToLower())) {
                    dc.ColumnName = block_id_column;
                }
                if (dc.ColumnName.ToLower().Contains(trip_id_column.ToLower())) {
                    dc.ColumnName = trip_id_column;
                }
                if (dc.ColumnName.ToLower().Contains(load_id_column.ToLower())) {
                    dc.ColumnName = load_id_column;
                }
            }
            // Distinct block IDs; the next lists take trip IDs only from rows without a block, and
            // load IDs only from rows with neither.
            List<string> getDistinctBlockIDs =
                paymentsDataSrc
                .AsEnumerable()
                .Where(drBlock => !string.IsNullOrWhiteSpace(drBlock[block_id_column].ToString()))
                .Select(drBlock => drBlock[block_id_column].ToString())
                .Distinct()
                .ToList();
            List<string> getDistinctTripIDs =
                paymentsDataSrc
                .AsEnumerable()
                .Where(drBlock => string.IsNullOrWhiteSpace(drBlock[block_id_column].ToString())
                                && !string.IsNullOrWhiteSpace(drBlock[trip_id_column].ToString()))
                .Select(drBlock => drBlock[trip_id_column].ToString())
                .Distinct()
                .ToList();
            List<string> getDistinctLoadIDs =
                paymentsDataSrc
                .AsEnumerable()
                .Where(drBlock => string.IsNullOrWhiteSpace(drBlock[block_id_column].ToString())
                                && string.IsNullOrWhiteSpace(drBlock[trip_id_column].ToString())
                                && !string.IsNullOrWhiteSpace(drBlock[load_id_column].ToString()))
                .Select(drBlock => drBlock[load_id_column].ToString())
                .Distinct()
                .ToList();

            // A blank trip ID is filled with the row's load ID, so later grouping and searches by
            // trip see the load ID instead.
            foreach (DataRow row in paymentsDataSrc.AsEnumerable()) {

                if (string.IsNullOrWhiteSpace(row[trip_id_column].ToString())) {
                    row[trip_id_column] = row[load_id_column].ToString();
                }
            }

            // The payments summary is recreated each run; a failed delete is ignored and new text
            // is appended.
            if (!Directory.Exists(new FileInfo(pmtsSummary).Directory.FullName)) {
                Directory.CreateDirectory(new FileInfo(pmtsSummary).Directory.FullName);
            }
            if (File.Exists(pmtsSummary)) {
                try {
                    File.Delete(pmtsSummary);
                } catch {

                }
            }
            List<string> finalStatement = new List<string>();
            List<string> updateLoadTable = new List<string>();
            List<string> grossPayNotFound = new List<string>();
            DataTable dts = paymentsDataSrc;
            // dts is the caller's table itself, so these two columns are added to it; passing the
            // same table again would throw on the duplicate names.
            dts.Columns.Add("Reconciled", typeof(string));
            dts.Columns.Add("LoadNumber", typeof(string));
            if (dts.Columns.Contains(block_id_column)) {
                // Block path: rows whose first column is non-blank are grouped by trimmed block,
                // trip and load IDs. For each row the load table is searched by block, then trip,
                // then load, moving on only while nothing is found; each search matches RawData
                // containing the ID anywhere, or LoadNumber equal to it, so ID '123' also hits
                // RawData '|91234|'.
                foreach (var trip_ in dts.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a[0].ToString())).GroupBy(trip_ => new { _Block = trip_[block_id_column].ToString().Trim(), _Trip = trip_[trip_id_column].ToString().Trim(), _Load = trip_[load_id_column].ToString().Trim() })) {
                    foreach (DataRow dr in trip_) {
                        amazonLoadNumberPayment one_Load_ = new amazonLoadNumberPayment();
                        string amzLoadNum = "";
                        DataRow[] loadColumnReference = null;

                        if (!string.IsNullOrWhiteSpace(trip_.Key._Block.Trim())) {
                            try {
                                // A filter that throws, such as one with an apostrophe in the ID
                                // or against a table lacking RawData, is swallowed and the
                                // reference stays as it was.
                                if (!string.IsNullOrWhiteSpace(trip_.Key._Block.Trim()))
                                    loadColumnReference = amazonLoads.Select("RawData LIKE " + "'%" + trip_.Key._Block.Trim() + "%'" + " OR LoadNumber = '" + trip_.Key._Block.Trim() + "'");
                            } catch {

                            }
                        }
                        if (loadColumnReference == null || loadColumnReference.Length == 0) {
                            try {
                                if (!string.IsNullOrWhiteSpace(trip_.Key._Trip.Trim()))
                                    loadColumnReference = amazonLoads.Select("RawData LIKE " + "'%" + trip_.Key._Trip.Trim() + "%'" + " OR LoadNumber = '" + trip_.Key._Trip.Trim() + "'");
                            } catch {

                            }
                        }
                        if (loadColumnReference == null || loadColumnReference.Length == 0) {
                            try {
                                if (!string.IsNullOrWhiteSpace(trip_.Key._Load.Trim()))
                                    loadColumnReference = amazonLoads.Select("RawData LIKE " + "'%" + trip_.Key._Load.Trim() + "%'" + " OR LoadNumber = '" + trip_.Key._Load.Trim() + "'");
                            } catch {

                            }
                        }


                        double grossPay = 0;
                        // Gross Pay is read after removing '$'; double.TryParse accepts thousands
                        // separators, and anything unparsable counts as zero.
                        double.TryParse(dr["Gross Pay"].ToString().Replace("$", "").Trim(), out grossPay);

                        // Null means no search ran or every search threw, and the payment goes to
                        // grossPayNotFound; an empty result is not null, so it continues as a row
                        // with notFound 'Yes'.
                        if (loadColumnReference == null) {
                            grossPayNotFound.Add("NO LOAD NUMBER REFERENCE FOR THIS PAYMENT IN THIS SCHEDULE: " + format.moneyFormat_to_display(grossPay.ToString()));
                        } else {
                            try {
                                amzLoadNum = loadColumnReference[0]["LoadNumber"].ToString().Trim();
                            } catch {

                            }

                            try {
                                one_Load_.block_ID = dr[block_id_column].ToString().Trim();
                            } catch {

                            }
                            try {
                                one_Load_.trip_ID = dr[trip_id_column].ToString().Trim();
                            } catch {

                            }
                            try {
                                one_Load_.load_ID = new List<string>() { dr[load_id_column].ToString().Trim() };
                            } catch {

                            }

                            try {
                                one_Load_.grossPayTrip_ID = grossPay;
                            } catch {


                            }
                            // A load number must be longer than two characters to count as found;
                            // shorter or empty values mark the row 'Yes'.
                            if (amzLoadNum.Length > 2) {
                                one_Load_.Load_Number = amzLoadNum;
                                one_Load_.notFound = "";
                            } else {
                                one_Load_.notFound = "Yes";
                            }
                            new_Load_Payments.Add(one_Load_);
                        }
                    }
                }
            } else if (dts.Columns.Contains(trip_id_column)) {
                // Trip path, taken when the table has a 'Trip ID' but no 'Block ID' column: the
                // grouping key takes the load ID when the trip ID is under five characters, and
                // only trip, then load, searches are made. block_ID stays null on this path.
                foreach (var trip_ in dts.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a[0].ToString())).GroupBy(trip_ => new { _Trip = trip_[trip_id_column].ToString().Trim().Length < 5 ? trip_[load_id_column].ToString().Trim() : trip_[trip_id_column].ToString().Trim(), _Load = trip_[load_id_column].ToString().Trim() })) {
                    foreach (DataRow dr in trip_) {
                        amazonLoadNumberPayment one_Load_ = new amazonLoadNumberPayment();
                        string amzLoadNum = "";
                        DataRow[] loadColumnReference = null;

                        try {
                            if (trip_.Key._Trip.Trim().Length > 0)
                                loadColumnReference = amazonLoads.Select("RawData LIKE " + "'%" + trip_.Key._Trip.Trim() + "%'" + " OR LoadNumber = '" + trip_.Key._Trip.Trim() + "'");
                        } catch {

                        }
                        if (loadColumnReference == null || loadColumnReference.Length == 0) {
                            try {
                                if (!string.IsNullOrWhiteSpace(trip_.Key._Load.Trim()))
                                    loadColumnReference = amazonLoads.Select("RawData LIKE " + "'%" + trip_.Key._Load.Trim() + "%'" + " OR LoadNumber = '" + trip_.Key._Load.Trim() + "'");
                            } catch {

                            }
                        }


                        double grossPay = 0;
                        double.TryParse(dr["Gross Pay"].ToString().Replace("$", "").Trim(), out grossPay);

                        if (loadColumnReference == null) {
                            grossPayNotFound.Add("NO LOAD NUMBER REFERENCE FOR THIS PAYMENT IN THIS SCHEDULE: " + format.moneyFormat_to_display(grossPay.ToString()));
                        } else {
                            try {
                                amzLoadNum = loadColumnReference[0]["LoadNumber"].ToString().Trim();
                            } catch {

                            }
                            try {
                                // Here a trip ID under four characters is replaced by the load ID.
                                one_Load_.trip_ID = dr[trip_id_column].ToString().Trim().Length < 4 ? dr[load_id_column].ToString().Trim() : dr[trip_id_column].ToString().Trim();
                            } catch {

                            }
                            try {
                                one_Load_.load_ID = new List<string>() { dr[load_id_column].ToString().Trim() };
                            } catch {

                            }

                            try {
                                one_Load_.grossPayTrip_ID = grossPay;
                            } catch {

                            }
                            if (amzLoadNum.Length > 2) {
                                one_Load_.Load_Number = amzLoadNum;
                                one_Load_.notFound = "";
                            } else {
                                one_Load_.notFound = "Yes";
                            }
                            new_Load_Payments.Add(one_Load_);

                        }
                    }
                }
            }


            // Aggregation builds a new list: one entry per found load number, then one per
            // unmatched block, trip or load ID, each holding only grossPayTrip_ID.
            List<amazonLoadNumberPayment> new_Not_New_Load_Payments = new List<amazonLoadNumberPayment>();

            List<string> distinctLoadswithPayments = new List<string>();
            List<string> distinctTripIDsswithPayments_No_Loads = new List<string>();
            List<string> distinctLoadIDsswithPayments_No_Loads = new List<string>();
            List<string> distinctLoadIDsswithPayments_No_Loads_No_trip_ID = new List<string>();
            try {
                // Found load numbers in first-seen order.
                distinctLoadswithPayments =
                                new_Load_Payments.Where(amz => !string.IsNullOrWhiteSpace(amz.Load_Number))
                                .GroupBy(amz => amz.Load_Number).Select(g => g.Key).ToList();
            } catch {

            }
            // Unmatched rows are keyed by the first ID long enough: block over four characters;
            // else block under four and trip over four; else both under four with a load ID. An ID
            // of exactly four characters meets neither test, so such a row falls into none of
            // these lists.
            if (dts.Columns.Contains(block_id_column)) {
                try {

                    distinctTripIDsswithPayments_No_Loads =
                       new_Load_Payments.Where(amz => string.IsNullOrWhiteSpace(amz.Load_Number) && amz.block_ID.Length > 4)
                       .GroupBy(amz => amz.block_ID).Select(g => g.Key).ToList();
                } catch {

                }
                try {
                    distinctLoadIDsswithPayments_No_Loads =
                   new_Load_Payments.Where(amz => string.IsNullOrWhiteSpace(amz.Load_Number) && amz.block_ID.Length < 4 && amz.trip_ID.Length > 4)
                   .GroupBy(amz => amz.trip_ID).Select(g => g.Key).ToList();
                } catch {

                }
                try {
                    distinctLoadIDsswithPayments_No_Loads_No_trip_ID =
                   new_Load_Payments.Where(amz => string.IsNullOrWhiteSpace(amz.Load_Number) && amz.block_ID.Length < 4 && amz.trip_ID.Length < 4 && amz.load_ID.Count > 0)
                   .GroupBy(amz => amz.load_ID[0]).Select(g => g.Key).ToList();
                } catch {

                }

            } else {
                // Without a block column, the same trip-then-load rule applies using trip lengths
                // only.
                try {
                    distinctLoadIDsswithPayments_No_Loads =
                       new_Load_Payments.Where(amz => string.IsNullOrWhiteSpace(amz.Load_Number) && amz.trip_ID.Length > 4)
                       .GroupBy(amz => amz.trip_ID).Select(g => g.Key).ToList();
                } catch {

                }
                try {
                    distinctLoadIDsswithPayments_No_Loads_No_trip_ID =
                   new_Load_Payments.Where(amz => string.IsNullOrWhiteSpace(amz.Load_Number) && amz.trip_ID.Length < 4 && amz.load_ID.Count > 0)
                   .GroupBy(amz => amz.load_ID[0]).Select(g => g.Key).ToList();
                } catch {

                }
            }

            // Sums gross pay per load number, e.g. rows of 100.00 and 250.50 for one load give
            // 350.50. Only numbers over four characters are summed, so a three- or four-character
            // load number, accepted as found earlier, totals 0 and is left out of the summary
            // lines.
            foreach (string ldNum in distinctLoadswithPayments) {
                double amtToAdd = 0;
                amazonLoadNumberPayment loadPayment = new amazonLoadNumberPayment();
                amtToAdd = new_Load_Payments.Where(pd => pd.Load_Number == ldNum && pd.Load_Number.Length > 4).Select(pd => pd.grossPayTrip_ID).ToList().Sum();
                loadPayment.grossPayTrip_ID = Math.Round(amtToAdd, 2);
                loadPayment.notFound = "";
                loadPayment.Load_Number = ldNum;
                new_Not_New_Load_Payments.Add(loadPayment);
            }
            // Unmatched totals carry a padded 'NOT FOUND' message in notFound, which the summary
            // rewrites into its own wording.
            foreach (string ldNum in distinctTripIDsswithPayments_No_Loads) {
                double amtToAdd = 0;
                amazonLoadNumberPayment loadPayment = new amazonLoadNumberPayment();
                amtToAdd = new_Load_Payments.Where(pd => pd.block_ID == ldNum && pd.block_ID.Length > 4).Select(pd => pd.grossPayTrip_ID).ToList().Sum();

                loadPayment.grossPayTrip_ID = Math.Round(amtToAdd, 2);
                loadPayment.notFound = new spaceFormat(block_id_column + ":", 12).RetStringWithSpaces_PostStr + " "
                    + new spaceFormat(ldNum, 12).RetStringWithSpaces_PostStr
                    + "   Payment Amount: " + new spaceFormat(amtToAdd.ToString("$ #,##0.00"), 11).RetStringWithSpaces + "  -  NOT FOUND";
                loadPayment.block_ID = ldNum;
                new_Not_New_Load_Payments.Add(loadPayment);
            }
            foreach (string ldNum in distinctLoadIDsswithPayments_No_Loads) {
                double amtToAdd = 0;
                amazonLoadNumberPayment loadPayment = new amazonLoadNumberPayment();
                amtToAdd = new_Load_Payments.Where(pd => pd.trip_ID == ldNum && pd.trip_ID.Length > 4).Select(pd => pd.grossPayTrip_ID).ToList().Sum();
                loadPayment.grossPayTrip_ID = Math.Round(amtToAdd, 2);
                loadPayment.notFound = new spaceFormat(trip_id_column + ":", 12).RetStringWithSpaces_PostStr + " "
                    + new spaceFormat(ldNum, 12).RetStringWithSpaces_PostStr
                    + "   Payment Amount: " + new spaceFormat(amtToAdd.ToString("$ #,##0.00"), 11).RetStringWithSpaces + "  -  NOT FOUND";
                loadPayment.trip_ID = ldNum;
                new_Not_New_Load_Payments.Add(loadPayment);
            }
            foreach (string ldNum in distinctLoadIDsswithPayments_No_Loads_No_trip_ID) {
                double amtToAdd = 0;
                amazonLoadNumberPayment loadPayment = new amazonLoadNumberPayment();
                amtToAdd = new_Load_Payments.Where(pd => pd.load_ID[0] == ldNum && pd.load_ID[0].Length > 4).Select(pd => pd.grossPayTrip_ID).ToList().Sum();
                loadPayment.grossPayTrip_ID = Math.Round(amtToAdd, 2);
                loadPayment.notFound = new spaceFormat(load_id_column + ":", 12).RetStringWithSpaces_PostStr + " "
                    + new spaceFormat(ldNum, 12).RetStringWithSpaces_PostStr
                    + "   Payment Amount: " + new spaceFormat(amtToAdd.ToString("$ #,##0.00"), 11).RetStringWithSpaces + "  -  NOT FOUND";
                loadPayment.load_ID.Add(ldNum);
                new_Not_New_Load_Payments.Add(loadPayment);
            }
            new_Load_Payments = new_Not_New_Load_Payments;

            // Needs a payment date from the status scan: DateTime.Parse of an empty _AmzPmtDate
            // throws out of the constructor.
            using (StreamWriter amztLoad = File.AppendText(pmtsSummary)) {
                amztLoad.WriteLine("Date:  " + DateTime.Now.ToString("MM/dd/yyyy"));
                amztLoad.WriteLine("Data Read: Success");
                amztLoad.WriteLine("Payment Date: " + DateTime.Parse(_AmzPmtDate).ToString("MM/dd/yyyy"));
                amztLoad.WriteLine(" ");

                foreach (amazonLoadNumberPayment payment in new_Not_New_Load_Payments) {
                    // Zero totals are not listed.
                    if (payment.grossPayTrip_ID != 0) {
                        // Found loads print as 'UPDATED!' lines; unmatched ones print their
                        // message with the NOT FOUND marker expanded.
                        if (payment.notFound == "") {
                            amztLoad.WriteLine(new spaceFormat("Load Number:", 12).RetStringWithSpaces_PostStr + " "
                                    + new spaceFormat(payment.Load_Number, 12).RetStringWithSpaces_PostStr
                                    + "   Payment Amount: " + new spaceFormat(payment.paymentIn.ToString("$ #,##0.00"), 11).RetStringWithSpaces + "  -  UPDATED!");
                        } else {
                            amztLoad.WriteLine(payment.notFound.Replace("-  NOT FOUND", "******LOAD NOT FOUND IN THE DATABASE******"));
                        }
                    }
                }
                amztLoad.WriteLine("------------------------------");
                // Totals cover only non-zero entries, found and unmatched alike.
                amztLoad.WriteLine(string.Format("Total Pmts: $  {0}  Count: {1}", new_Load_Payments.Where(a => a.grossPayTrip_ID != 0).Sum(a => a.grossPayTrip_ID).ToString("#,##0.00"), new_Load_Payments.Where(a => a.grossPayTrip_ID != 0).Count()));
                amztLoad.WriteLine(" ");
                if (grossPayNotFound.Count > 0) {
                    double amzPmtFailures = 0;
                    foreach (string failure in grossPayNotFound) {
                        amztLoad.WriteLine(failure);
                        try {
                            double dd = 0;
                            // Recovers each failed amount from its line: the constant prefix holds
                            // no digits, so the first run of three or more digits, commas or dots
                            // is the displayed amount, which goes through format.moneyFormat_to_db
                            // and is parsed; failures add 0.
                            double.TryParse(format.moneyFormat_to_db(Regex.Match(failure, @"[0-9\,\.]{3,}").Value), out dd);
                            amzPmtFailures += dd;
                        } catch {

                        }
                    }
                    // Grand total is listed payments plus rows with no load reference, e.g.
                    // 1,000.00 + 50.00 = 1,050.00.
                    double total = new_Load_Payments.Where(a => a.grossPayTrip_ID != 0).Sum(a => a.grossPayTrip_ID) + amzPmtFailures;
                    amztLoad.WriteLine("Total Payments From This Schedule: " + format.moneyFormat_to_display(new_Load_Payments.Where(a => a.grossPayTrip_ID != 0).Sum(a => a.grossPayTrip_ID).ToString()) + " + " + format.moneyFormat_to_display(amzPmtFailures.ToString()) + " = " + format.moneyFormat_to_display(total.ToString()));
                    amztLoad.WriteLine(" ");
                }
                amztLoad.WriteLine("PLEASE NOTE *****  ");
            }
            noLoadsOrPaymentsToProcess = "Payments processed";
        }
        /// <summary>
        /// async void: callers cannot await it. It stamps invoices.invoices.FactorSubmittedTime,
        /// then in sequence passes invoices with a positive LoadInvoiceAmount to createdInvoicesNow
        /// with one set of flags, and those with zero invoice amount but charges above 0.5 with
        /// another. If either call returns anything, AMAZON_INVOICE_LIST is reset to empty.
        /// </summary>
        public static async void PREPARE_AMAZON_INVOICES(List<invoices.invoices> _invoicesToCreate) {

            List<invoices.invoices> InvoicedAmazon = new List<invoices.invoices>();
            List<invoices.invoices> ReInvoicedAmazon = new List<invoices.invoices>();
            invoices.invoices.FactorSubmittedTime = DateTime.Now;
            await Task.Run(() => {
                ReInvoicedAmazon = invoices.invoices.createdInvoicesNow(_invoicesToCreate.Where(a => a.LoadInvoiceAmount > 0).ToList(), true, false, true, DateTime.Today);
            });
            await Task.Run(() => {
                // The charge test sums amount, detention, TONU, other and lumper: 0.40 alone is
                // excluded, while 0.40 plus 0.20 passes.
                InvoicedAmazon = invoices.invoices.createdInvoicesNow(_invoicesToCreate.Where(a => a.LoadInvoiceAmount == 0 && new List<double>() { a.LoadAmount, a.LoadDetention, a.LoadTONU, a.LoadOther1, a.LoadLumper }.Sum() > 0.5).ToList(), false);
            });
            if (InvoicedAmazon.Count > 0 || ReInvoicedAmazon.Count > 0) {
                AMAZON_INVOICE_LIST = new List<invoices.invoices>();
            }

        }
        /// <summary>
        /// Records a payment spreadsheet: loads the carrier's stored RawData rows for the constant
        /// broker-name prefix, reads the 'Payment Details' sheet, runs the payments-table
        /// constructor on it, then inserts each new broker payment, recomputes load totals, writes
        /// notes and summary lines, and gathers invoices for newly paid loads into
        /// AMAZON_INVOICE_LIST. The finally block opens the summary on every exit.
        /// </summary>
        public AmazonLoads(string pay, string payy, string payyy, string spreadsheetFile = "") {
            if (!Directory.Exists(new FileInfo(pmtsSummary).Directory.FullName)) {
                Directory.CreateDirectory(new FileInfo(pmtsSummary).Directory.FullName);
            }

            string err = "";
            string user_ = time.getUserName();
            string loadnumber = "";
            double bpaid = 0;

            string trip_id = "";
            string load_id = "";

            string ERR = "";
            List<string> updQRY = new List<string>();
            List<string> catchIDswNoLoadNumbers = new List<string>();
            List<string> distinctloadnumber = new List<string>();

            string summaryLine = err;
            string pmtDate = err;
            _AmzPmtUpload_LocalTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Only rows whose RawData contains a pipe or is longer than four characters take part
            // in matching.
            DataTable uploadedLoads = getData.get_dt("SELECT * FROM tblRateConData WHERE LoadMC = '" + Helper.carrier.Item1 + "' AND LoadBroker LIKE 'AMAZON%' AND (RawData LIKE '%|%' OR LENGTH(RawData) > 4)");
            DataTable amzPmts = new DataTable();

            amzPmts = readExcelAndCSV.readDataToTable(spreadsheetFile, "Payment Details", false, "Select Data Source File");

            try {
                if (amzPmts != null && amzPmts.Rows.Count > 0) {
                    AmazonLoads amazonLoads = new AmazonLoads(@"payments", amzPmts, uploadedLoads);

                    // Distinct found load numbers, compared ignoring case and escaped, joined into
                    // an IN list used by both the loads query and the existing-payments query.
                    var checkerAgain =
                        amazonLoads.New_Load_Payments
                        .Select(payment => payment.Load_Number)
                        .Where(number => !string.IsNullOrWhiteSpace(number))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .Select(MySql.Data.MySqlClient.MySqlHelper.EscapeString);

                    string thoseLoads = string.Join("','", checkerAgain);
                    var thoseLoads_DT = getData.get_dt("SELECT LoadNumber,LoadAmount,LoadInvoiceAmount,LoadInvoiceDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber IN('" + thoseLoads + "')");
                    if (!string.IsNullOrWhiteSpace(amazonLoads.AmzPmtDate)) {
                        pmtDate = amazonLoads.AmzPmtDate;
                    }
                    var bfPmtsX = getData.get_dt("SELECT * FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND LoadNumber IN('" + thoseLoads + "')");
                    foreach (var a in amazonLoads.New_Load_Payments) {
                        try {
                            // The key ends up as the load number; unmatched entries have none, so
                            // their null key becomes an empty-string filter below and their NOT
                            // FOUND text is written instead.
                            string idKey = a.trip_ID;
                            idKey = a.Load_Number;

                            try {
                                // Skips an entry whose key contains the header text 'trip id' in
                                // any case.
                                if(idKey?.ToLower().Contains("trip id") == true) {
                                    continue;
                                }
                            } catch {
                                continue;
                            }

                            // Every key reaching this point, null included, ends up in
                            // UpdatedLoads.
                            catchIDswNoLoadNumbers.Add(idKey);
                            loadnumber = "";
                            bpaid = 0;
                            double amountPaid = a.paymentIn;

                            DataRow[] dr = thoseLoads_DT.Select("LoadNumber = '" + idKey + "'");


                            // Only a load that exists for this carrier and was matched gets a
                            // payment insert.
                            if (dr.Count() > 0 && a.notFound == "") {
                                // loadnumber holds the load's LoadAmount before the update, shown
                                // in the summary line.
                                loadnumber = dr[0]["LoadAmount"].ToString();
                                bpaid = format.toDouble_string(dr[0]["LoadBrokerAmountReceipt"].ToString());
                                bpaid = Math.Round(bpaid, 2);
                                string INVDATE = dr[0]["LoadInvoiceDate"].ToString();
                                double db_Override;
                                double.TryParse(dr[0]["LoadInvoiceAmount"].ToString(), out db_Override);
                                // fundingFromFactorCo supplies the derived fields and the pmtKey
                                // used for duplicate checks; DateTime.Parse on an empty pmtDate
                                // throws, and the per-entry catch then skips the entry.
                                fundingFromFactorCo t = new fundingFromFactorCo() {
                                    loadNum = idKey,
                                    broker = "AMAZON",
                                    invoiceDate = INVDATE != "" ? INVDATE : null,
                                    invoiceAmount = db_Override.ToString("#0.00"),
                                    brokerPmtAmount = amountPaid.ToString("#0.00"),
                                    brokerPmtDate = DateTime.Parse(pmtDate).ToString("yyyy-MM-dd")
                                };

                                // Duplicate window: trydaySpans 3 makes x run from -2 to 2, so the
                                // key's '_yyyy-MM-dd_' segment for payment day D is swapped for
                                // D-2 through D+2, giving five quoted keys, the last one closing
                                // the list. A key without that segment yields five equal keys,
                                // which still catches exact repeats.
                                DateTime paymentDay = DateTime.Parse(pmtDate);
                                string tryday = paymentDay.ToString("yyyy-MM-dd");
                                int trydaySpans = 3;
                                string pmtKeyList = "(";
                                for (int x = -(trydaySpans - 1); x < trydaySpans; x++) {
                                    if (x != trydaySpans - 1) {
                                        pmtKeyList += "'" + t.pmtKey.Replace("_" + tryday + "_", "_" + paymentDay.AddDays(x).ToString("yyyy-MM-dd") + "_") + "',";
                                    } else {
                                        pmtKeyList += "'" + t.pmtKey.Replace("_" + tryday + "_", "_" + paymentDay.AddDays(x).ToString("yyyy-MM-dd") + "_") + "')";
                                    }
                                }
                                // Any stored payment for this carrier and load with one of those
                                // keys marks this payment as already processed.
                                DataRow[] bidDataforPmtsX = bfPmtsX.Select("pmtKey IN" + pmtKeyList);
                                if (bidDataforPmtsX.Count() < 1) {
                                    // Parameterized insert; pmtAmount falls back to the invoice
                                    // amount when the payment amount formats to '0.00'.
                                    string UPD_QRY = "INSERT IGNORE INTO tblBrokerFactoringPmtsMain (BrokerFactoringPmtID,Date,brokerName,brokerNumber,pmtRefNumber,pmtAmount,Payer,LoadNumber,MC_Number,InvoiceNumber,InvoiceNumberFactoringCo,payingFor,pmtKey,submittedBy,submittedLocalTime) VALUES(@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime);";
                                    List<string> statement = "@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime".Split(',').ToList();
                                    List<string> values = new List<string>() {
                                        null, //BrokerFactoringPmtID
                                        t.brokerPmtDate_forDB, //Date
                                        t.broker, //brokerName
                                        null, //brokerNumber
                                        t.checkOrReferenceNumber, //pmtRefNumber
                                        t.brokerPmtAmount_forDB == "0.00" ? t.invoiceAmount_forDB : t.brokerPmtAmount_forDB,  //pmtAmount
                                        "Broker", //Payer
                                        t.loadNum, //LoadNumber
                                        Helper.carrier.Item1, //MC_Number
                                        t.invoiceNum, //InvoiceNumber
                                        t.invoiceNumFactoringCo, //InvoiceNumberFactoringCo
                                        t.activityTypeOrName, //payingFor
                                         t.pmtKey, //pmtKey
                                    time.getUserName(), //submittedBy,
                                    _AmzPmtUpload_LocalTime //submittedLocalTime
                            };
                                    updateData.update_with_Parameters(UPD_QRY, statement, null, values);
                                    // Sets both LoadAmount and LoadBrokerAmountReceipt to the sum
                                    // of all Broker payments for the load, including the one just
                                    // inserted, and stamps this payment's date.
                                    updateData.updateQRY("UPDATE tblLoads1 SET LoadAmount = (SELECT IFNULL(SUM(pmtAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Broker'), LoadBrokerAmountReceipt = (SELECT IFNULL(SUM(pmtAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Broker'), LoadBrokerAmountReceiptDate = '" + t.brokerPmtDate_forDB + "' WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + escapeSql(t.loadNum) + "'");

                                    //set payment notes
                                    DateTime dtP;
                                    DateTime.TryParse(t.brokerPmtDate_forDB, out dtP);
                                    // Creates an enterNotes entry stating the amount paid and the
                                    // payment date for the load.
                                    enterNotes notes = new enterNotes(Helper.carrier.Item1, t.loadNum, "", "1022", "Broker paid " + amountPaid.ToString("$ #,##0.00") + " on " + dtP.ToString("MM/dd/yyyy"), time.getUserName(), "");

                                    summaryLine = "Load Number: " + new spaceFormat(t.loadNum, 12).RetStringWithSpaces_PostStr + "  Load Amount Before Update: " + new spaceFormat(format.moneyFormat_to_display(loadnumber.ToString()), 12).RetStringWithSpaces + " : Paid Amount: " + new spaceFormat(format.moneyFormat_to_display(amountPaid.ToString()), 12).RetStringWithSpaces;
                                    // Only loads that got a new payment here are collected for
                                    // invoicing.
                                    distinctloadnumber.Add(idKey);
                                } else {
                                    // Already processed: the earlier payment's date comes from
                                    // submittedLocalTime, or from submittedTime when that is
                                    // blank.
                                    DateTime dtP;
                                    DateTime.TryParse(!string.IsNullOrWhiteSpace(bidDataforPmtsX[0]["submittedLocalTime"].ToString()) ? bidDataforPmtsX[0]["submittedLocalTime"].ToString() : bidDataforPmtsX[0]["submittedTime"].ToString(), out dtP);
                                    summaryLine = "Load Number: " + new spaceFormat(idKey, 12).RetStringWithSpaces_PostStr + "  PREVIOUSLY PROCESSED PAYMENT AMOUNT OF  " + new spaceFormat(format.moneyFormat_to_display(t.brokerPmtAmount_forDB), 12).RetStringWithSpaces + " ON " + dtP.ToString("MM/dd/yyyy") + "  IS EQUAL TO CURRENT PAYMENT OF  " + new spaceFormat(format.moneyFormat_to_display(amountPaid.ToString()), 12).RetStringWithSpaces;
                                }
                                // The file is reopened per entry, so lines already written stay if
                                // a later entry fails.
                                using (StreamWriter amztLoad = File.AppendText(pmtsSummary)) {
                                    amztLoad.WriteLine(summaryLine ?? "");
                                }
                            } else {
                                err = a.notFound;
                                using (StreamWriter amztLoad = File.AppendText(pmtsSummary)) {
                                    amztLoad.WriteLine(err ?? "");
                                }
                            }
                        } catch (Exception ex) {
                            string errorMessage = ex.Message;
                        }
                    }
                    if (updQRY.Count > 0) {
                        try {
                            updateData.updateQRY(String.Join(";", updQRY.ToArray()));
                        } catch { }
                    }
                    updatedLoads = catchIDswNoLoadNumbers;
                    if (distinctloadnumber.Count > 0) {
                        // Reads invoice data for the newly paid loads: the invoice address falls
                        // back to tblBrokers by broker name, and LoadLastDelivery uses the stored
                        // value when it contains a comma, otherwise the highest-numbered non-null
                        // stop via COALESCE from Stop12 down to Stop1.
                        string _INV_ = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LoadLastDelivery LIKE '%,%' THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1"
                                 + " WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber IN('"
                                 + string.Join("','", distinctloadnumber.Select(escapeSql))
                                 + "')";
                        var INV_ = DapperAccess.getDataSimpleMySQL<invoices.invoices, dynamic>(_INV_, new { }, "");
                        // Every fetched invoice is selected and marked doNotFactor 'Yes' before
                        // the list is published.
                        foreach (var invoice in INV_) {
                            invoice.Select = true;
                            invoice.doNotFactor = "Yes";
                        }
                        AMAZON_INVOICE_LIST = INV_;
                    }
                }
                return;
            } catch {
                return;
            } finally {
                try {
                    // Runs on every exit; if no spreadsheet rows were read the file may not exist,
                    // and the error is ignored.
                    Helper.openItem(pmtsSummary);
                } catch {

                }
            }
        }
        /// <summary>
        /// Inserts one load built from parallel stop lists into tblLoads1 through a one_Load, then
        /// writes a driver-and-miles note and a tblRateConData row whose RawData is '|id1|id2|...|'
        /// from loadSubNumber. Everything before the try, including amount, stop and time-zone
        /// parsing, throws to the caller.
        /// </summary>
        void addNewLoadFromDT(string loadNumber, string _broker, string loadAmount, string dispatchPercent, string _driver, List<string> stopps_Addresses, List<string> stopps_Dates, List<string> stopps_Times, List<string> stopps_UTC_Offset, string _miles, List<string> loadSubNumber, string user_, string loadSubmissionTimesThis, DataTable dt_AllLoads = null) {
            long insertID = 0;
            one_Load nLD = new one_Load(dt_AllLoads);
            nLD.LoadNumber = loadNumber;
            nLD.Dispatcher = null;
            nLD.BrokerName = _broker;
            nLD.LoadDriver1 = null;
            nLD.LoadDriver2 = null;
            nLD.LoadTruck = null;
            nLD.LoadTrailer = null;
            // Strips commas, '$' and spaces, so '$ 1,250.00' parses to 1250; non-numeric text
            // throws.
            nLD.LoadAmount = double.Parse(loadAmount.Replace(",", "").Replace("$", "").Replace(" ", "").Trim());
            nLD.LoadLumper = 0;
            nLD.LoadDetention = 0;
            nLD.LoadOtherDollars = 0;
            nLD.LoadOtherTitle = null;
            nLD.LoadTONU = 0;
            nLD.LoadLabor = 0;
            double dpc = 0;
            // A percent sign is dropped, so '12%' becomes 12 and '0.12' stays 0.12; unparsable
            // text gives 0.
            double.TryParse(dispatchPercent.Replace("%", "").Trim(), out dpc);
            nLD.DispatchPercent = dpc;
            nLD.Broker_Contact_Name = null;
            nLD.Broker_Contact_Phone = null;
            nLD.Broker_Contact_Email = null;
            nLD.BrokerInvoiceEmail = null;
            nLD.BrokerRateConEmail = null;
            nLD.Shipper_Name = null;
            nLD.Shipper_Contact_Name = null;
            nLD.Shipper_Contact_Phone = null;
            nLD.Load_Freight = null;
            nLD.Load_Weight = null;
            nLD.Load_Instructions = null;
            List<one_Load.load_stop> allStops = new List<one_Load.load_stop>();
            one_Load.load_stop newStop = new one_Load.load_stop();
            // The four lists are parallel and must be the same length. Dates and times are parsed
            // back from the 'MM-dd-yyyy' and 'hh:mm tt' strings the caller produced, and each
            // offset must be an integer.
            for (int i = 0; i < stopps_Addresses.Count; i++)
            {
                one_Load.load_stop stdg_ = new one_Load.load_stop {
                    StopNumber = allStops.Count() + 1,
                    StopAddress = stopps_Addresses[i],
                    StopDate = DateTime.Parse(stopps_Dates[i]),
                    StopTime = DateTime.Parse(stopps_Times[i]),
                    Time_Zone = time.TIME_ZONES.TimeZoneNameFromOffSet(int.Parse(stopps_UTC_Offset[i]), DateTime.Parse(stopps_Dates[i]))
                };
                // A stop is kept only when it differs from the last kept stop in both address and
                // time: after 'A' at 08:00, 'A' at 10:00 and 'B' at 08:00 are dropped, while 'B'
                // at 10:00 is kept. The first stop is always kept.
                if (allStops.Count < 1 || (allStops[allStops.Count - 1].StopAddress != stdg_.StopAddress && allStops[allStops.Count - 1].StopTime != stdg_.StopTime)) {
                    allStops.Add(stdg_);
                }
            }
            nLD.stops = allStops;
            // The last kept stop is the last delivery; an empty stop list throws here.
            nLD.LoadLastDelivery = allStops[allStops.Count - 1].StopAddress;
            nLD.is_new = "Yes";
            nLD.loadSubmissionTimes = loadSubmissionTimesThis;


            string insertOrUpdate = "";
            string insertStops = "";
            string insertStops_VALUES = "";

            // Twelve time-zone columns and the submission time are appended to the insert's column
            // and value lists.
            insertStops_VALUES = ",@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@loadSubmissionTimes";
            insertStops = ",Stop1_TimeZone,Stop2_TimeZone,Stop3_TimeZone,Stop4_TimeZone,Stop5_TimeZone,Stop6_TimeZone,Stop7_TimeZone,Stop8_TimeZone,Stop9_TimeZone,Stop10_TimeZone,Stop11_TimeZone,Stop12_TimeZone,loadSubmissionTimes";

            try {
                string SQL_I = "INSERT IGNORE INTO tblLoads1 (LoadID,LoadNumber,LoadBroker,LoadDispatcher,LoadDispatchPercent,LoadAmount,LoadLumper,LoadDetention,LoadLabor,LoadTONU,LoadOtherTitle1,LoadOther1,LoadDriver1,LoadDriver2,LoadTruck,LoadTrailer,Stop1,Stop1_Date,Stop1_Time,Stop2,Stop2_Date,Stop2_Time,Stop3,Stop3_Date,Stop3_Time,Stop4,Stop4_Date,Stop4_Time,Stop5,Stop5_Date,Stop5_Time,Stop6,Stop6_Date,Stop6_Time,Stop7,Stop7_Date,Stop7_Time,Stop8,Stop8_Date,Stop8_Time,Stop9,Stop9_Date,Stop9_Time,Stop10,Stop10_Date,Stop10_Time,Stop11,Stop11_Date,Stop11_Time,Stop12,Stop12_Date,Stop12_Time,LoadThisCo,LoadMappedMileage,LoadMappedDeadHeadMileage,loadKey,LoadDate,LoadTime,LoadLastStopDate,LoadLastStopTime,LoadLastDelivery,deadHeadStartStop,LoadBrokerContact,LoadBrokerPhone,LoadBrokerEmail,LoadBrokerInvoiceEmail,LoadShipper,LoadShipperContact,LoadShipperPhone,LoadFreight,LoadWeight,dispatcher_Capture,is_new,LoadPickUpNumber" + insertStops + ") VALUES(NULL,@LoadNumber,@LoadBroker,@LoadDispatcher,@LoadDispatchPercent,@LoadAmount,@LoadLumper,@LoadDetention,@LoadLabor,@LoadTONU,@LoadOtherTitle1,@LoadOther1,@LoadDriver1,@LoadDriver2,@LoadTruck,@LoadTrailer,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,@LoadThisCo,@LoadMappedMileage,@LoadMappedDeadHeadMileage,@loadKey,@LoadDate,@LoadTime,@LoadLastStopDate,@LoadLastStopTime,@LoadLastDelivery,@deadHeadStartStop,@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail,@LoadShipper,@LoadShipperContact,@LoadShipperPhone,@LoadFreight,@LoadWeight,@dispatcher_Capture,@is_new,@LoadPickUpNumber" + insertStops_VALUES + ")";
                string SQL_U = "UPDATE tblLoads1 SET LoadBroker = @LoadBroker,LoadDispatcher = @LoadDispatcher,LoadDispatchPercent = @LoadDispatchPercent,LoadAmount = @LoadAmount,LoadLumper = @LoadLumper,LoadDetention = @LoadDetention,LoadLabor = @LoadLabor,LoadTONU = @LoadTONU,LoadOtherTitle1 = @LoadOtherTitle1,LoadOther1 = @LoadOther1,LoadDriver1 = @LoadDriver1,LoadDriver2 = @LoadDriver2,LoadTruck = @LoadTruck,LoadTrailer = @LoadTrailer,Stop1 = @Stop1,Stop1_Date = @Stop1_Date,Stop1_Time = @Stop1_Time,Stop2 = @Stop2,Stop2_Date = @Stop2_Date,Stop2_Time = @Stop2_Time,Stop3 = @Stop3,Stop3_Date = @Stop3_Date,Stop3_Time = @Stop3_Time,Stop4 = @Stop4,Stop4_Date = @Stop4_Date,Stop4_Time = @Stop4_Time,Stop5 = @Stop5,Stop5_Date = @Stop5_Date,Stop5_Time = @Stop5_Time,Stop6 = @Stop6,Stop6_Date = @Stop6_Date,Stop6_Time = @Stop6_Time,Stop7 = @Stop7,Stop7_Date = @Stop7_Date,Stop7_Time = @Stop7_Time,Stop8 = @Stop8,Stop8_Date = @Stop8_Date,Stop8_Time = @Stop8_Time,Stop9 = @Stop9,Stop9_Date = @Stop9_Date,Stop9_Time = @Stop9_Time,Stop10 = @Stop10,Stop10_Date = @Stop10_Date,Stop10_Time = @Stop10_Time,Stop11 = @Stop11,Stop11_Date = @Stop11_Date,Stop11_Time = @Stop11_Time,Stop12 = @Stop12,Stop12_Date = @Stop12_Date,Stop12_Time = @Stop12_Time,LoadMappedMileage = @LoadMappedMileage,LoadMappedDeadHeadMileage = @LoadMappedDeadHeadMileage,LoadDate = @LoadDate,LoadTime = @LoadTime,LoadLastStopDate = @LoadLastStopDate,LoadLastStopTime = @LoadLastStopTime,deadHeadStartStop = @deadHeadStartStop,LoadBrokerContact = @LoadBrokerContact,LoadBrokerPhone = @LoadBrokerPhone,LoadBrokerEmail = @LoadBrokerEmail,LoadBrokerInvoiceEmail = @LoadBrokerInvoiceEmail,LoadShipper = @LoadShipper,LoadShipperContact = @LoadShipperContact,LoadShipperPhone = @LoadShipperPhone,LoadFreight = @LoadFreight,LoadWeight = @LoadWeight,LoadPickUpNumber = @LoadPickUpNumber" + ((string.IsNullOrWhiteSpace(insertOrUpdate)) ? "" : "," + insertStops + " = " + insertStops_VALUES.Replace(",", "")) + " WHERE LoadNumber = @LoadNumber AND LoadThisCo = '" + Helper.carrier.Item1 + "'";
                // SQL_IU takes the insert text, so the command is an INSERT IGNORE and an existing
                // row with the same key stays unchanged.
                string SQL_IU = SQL_I;
                string is_U_ = "Yes";
                using (MySqlConnection con = new MySqlConnection(Helper.ConnectionString)) {
                    con.Open();
                    using (MySqlCommand cmd = new MySqlCommand(SQL_IU, con)) {
                        if (is_U_ == "Yes") {
                            cmd.Parameters.AddWithValue("@LoadID", nLD.LoadID);
                        }
                        cmd.Parameters.AddWithValue("@LoadNumber", nLD.LoadNumber);
                        cmd.Parameters.AddWithValue("@LoadBroker", nLD.BrokerName);
                        cmd.Parameters.AddWithValue("@LoadDispatcher", nLD.Dispatcher);
                        cmd.Parameters.AddWithValue("@LoadDispatchPercent", nLD.DispatchPercentFraction);
                        cmd.Parameters.AddWithValue("@LoadAmount", nLD.LoadAmount);
                        cmd.Parameters.AddWithValue("@LoadLumper", nLD.LoadLumper);
                        cmd.Parameters.AddWithValue("@LoadDetention", nLD.LoadDetention);
                        cmd.Parameters.AddWithValue("@LoadLabor", nLD.LoadLabor);
                        cmd.Parameters.AddWithValue("@LoadTONU", nLD.LoadTONU);
                        cmd.Parameters.AddWithValue("@LoadOtherTitle1", nLD.LoadOtherTitle);
                        cmd.Parameters.AddWithValue("@LoadOther1", nLD.LoadOtherDollars);
                        cmd.Parameters.AddWithValue("@LoadDriver1", nLD.LoadDriver1);
                        cmd.Parameters.AddWithValue("@LoadDriver2", nLD.LoadDriver2);
                        cmd.Parameters.AddWithValue("@LoadTruck", nLD.LoadTruck);
                        cmd.Parameters.AddWithValue("@LoadTrailer", nLD.LoadTrailer);
                        // Twelve stop slots: slots past the stop count are bound to null, and
                        // stops past twelve are not written.
                        for (int i = 1; i < 13; i++) {
                            string stopNUM = "@Stop" + i.ToString();
                            string stopNDate = "@Stop" + i.ToString() + "_Date";
                            string stopNTime = "@Stop" + i.ToString() + "_Time";
                            string stopNTimeZeone = "@Stop" + i.ToString() + "_TimeZone";
                            try {
                                if (i <= nLD.stops.Count) {
                                    string stppAddress = nLD.stops[i - 1].StopAddress;
                                    cmd.Parameters.AddWithValue(stopNUM, stppAddress);
                                    cmd.Parameters.AddWithValue(stopNDate, nLD.stops[i - 1].StopDate.ToString("yyyy-MM-dd"));
                                    cmd.Parameters.AddWithValue(stopNTime, nLD.stops[i - 1].StopTime.ToString("HH:mm:ss"));
                                    cmd.Parameters.AddWithValue(stopNTimeZeone, nLD.stops[i - 1].Time_Zone);
                                } else {
                                    cmd.Parameters.AddWithValue(stopNUM, null);
                                    cmd.Parameters.AddWithValue(stopNDate, null);
                                    cmd.Parameters.AddWithValue(stopNTime, null);
                                    cmd.Parameters.AddWithValue(stopNTimeZeone, null);

                                }
                            } catch {
                                cmd.Parameters.AddWithValue(stopNUM, null);
                                cmd.Parameters.AddWithValue(stopNDate, null);
                                cmd.Parameters.AddWithValue(stopNTime, null);
                                cmd.Parameters.AddWithValue(stopNTimeZeone, null);

                            }
                        }
                        cmd.Parameters.AddWithValue("@LoadBrokerContact", string.IsNullOrEmpty(nLD.Broker_Contact_Name) ? (object)null : nLD.Broker_Contact_Name);
                        cmd.Parameters.AddWithValue("@LoadBrokerPhone", string.IsNullOrEmpty(nLD.Broker_Contact_Phone) ? (object)null : nLD.Broker_Contact_Phone);
                        cmd.Parameters.AddWithValue("@LoadBrokerEmail", string.IsNullOrEmpty(nLD.Broker_Contact_Email) ? (object)null : nLD.Broker_Contact_Email);
                        cmd.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", string.IsNullOrEmpty(nLD.BrokerInvoiceEmail) ? (object)null : nLD.BrokerInvoiceEmail);
                        cmd.Parameters.AddWithValue("@LoadShipper", string.IsNullOrEmpty(nLD.Shipper_Name) ? (object)null : nLD.Shipper_Name);
                        cmd.Parameters.AddWithValue("@LoadShipperContact", string.IsNullOrEmpty(nLD.Shipper_Contact_Name) ? (object)null : nLD.Shipper_Contact_Name);
                        cmd.Parameters.AddWithValue("@LoadShipperPhone", string.IsNullOrEmpty(nLD.Shipper_Contact_Phone) ? (object)null : nLD.Shipper_Contact_Phone);
                        cmd.Parameters.AddWithValue("@LoadFreight", string.IsNullOrEmpty(nLD.Load_Freight) ? (object)null : nLD.Load_Freight);
                        cmd.Parameters.AddWithValue("@LoadWeight", string.IsNullOrEmpty(nLD.Load_Weight) ? (object)null : nLD.Load_Weight);
                        cmd.Parameters.AddWithValue("@LoadPickUpNumber", string.IsNullOrEmpty(nLD.Load_Instructions) ? (object)null : nLD.Load_Instructions);
                        cmd.Parameters.AddWithValue("@LoadMappedMileage", nLD.LoadMappedMileage);
                        cmd.Parameters.AddWithValue("@LoadMappedDeadHeadMileage", nLD.LoadMappedMileageEmpty);
                        if (is_U_ == "Yes") {
                            cmd.Parameters.AddWithValue("@LoadThisCo", Helper.carrier.Item1);
                        }
                        if (is_U_ == "Yes") {
                            cmd.Parameters.AddWithValue("@loadKey", Helper.carrier.Item1 + "_" + nLD.LoadNumber);
                        }
                        cmd.Parameters.AddWithValue("@LoadDate", nLD.Stop1_Date_toDB);
                        cmd.Parameters.AddWithValue("@LoadTime", nLD.Stop1_Time_toDB);
                        cmd.Parameters.AddWithValue("@LoadLastStopDate", nLD.LastStopDate_toDB);
                        cmd.Parameters.AddWithValue("@LoadLastStopTime", nLD.LastStopTime_toDB);
                        cmd.Parameters.AddWithValue("@LoadLastDelivery", nLD.LoadLastDelivery);
                        if (is_U_ == "Yes") {
                            cmd.Parameters.AddWithValue("@RateConfirmation", nLD.RateConfirmation);
                        }
                        if (is_U_ == "Yes") {
                            cmd.Parameters.AddWithValue("@BOL", nLD.BOL);
                        }
                        cmd.Parameters.AddWithValue("@deadHeadStartStop", nLD.deadHeadStartStopAddress_toDB);
                        cmd.Parameters.AddWithValue("@dispatcher_Capture", user_);
                        cmd.Parameters.AddWithValue("@is_new", nLD.is_new);
                        cmd.Parameters.AddWithValue("@loadSubmissionTimes", nLD.loadSubmissionTimes);
                        cmd.ExecuteNonQuery();
                        // LastInsertedId feeds the check below, which writes the note only when
                        // that id exceeds 100.
                        insertID = cmd.LastInsertedId;
                    }
                    //SAVE LOAD NOTES
                    string nteQuey = "INSERT IGNORE INTO tblNotes (NoteID,NoteText,LoadNumber,MC_Number,dateSubmitted,Other_ID,Dept,submittedBy) VALUES(NULL,@NoteText,@LoadNumber,'" + Helper.carrier.Item1 + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Other_ID,@Dept,@submittedBy)";
                    string LoadNumber = nLD.LoadNumber;
                    string Other_ID = "";
                    string deptFinal = "";
                    if (insertID > 100) {
                        using (MySqlCommand cmdd = new MySqlCommand(nteQuey, con)) {
                            cmdd.Parameters.AddWithValue("@NoteText", "Driver: " + _driver + "\n" + "Miles: " + _miles);
                            cmdd.Parameters.AddWithValue("@LoadNumber", LoadNumber == "" ? (object)null : LoadNumber);
                            cmdd.Parameters.AddWithValue("@Other_ID", Other_ID == "" ? (object)null : Other_ID);
                            cmdd.Parameters.AddWithValue("@Dept", deptFinal == "" ? (object)null : deptFinal);
                            cmdd.Parameters.AddWithValue("@submittedBy", user_);
                            cmdd.ExecuteNonQuery();
                            insertID = cmdd.LastInsertedId;
                        }
                    }
                    // This RawData row links the load number to its block and load IDs; payment
                    // matching searches it with LIKE.
                    using (MySqlCommand cmdd = new MySqlCommand("INSERT IGNORE INTO tblRateConData (RateConDataID,LoadNumber,LoadMC,RawData,LoadBroker,dateTimeSubmitted,submittedByUser) VALUES(NULL,@LoadNumber,@LoadMC,@RawData,@LoadBroker,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@submittedByUser)", con)) {
                        string rawData = "|" + string.Join("|", loadSubNumber.ToArray()) + "|";
                        cmdd.Parameters.AddWithValue("@LoadNumber", LoadNumber == "" ? (object)null : LoadNumber);
                        cmdd.Parameters.AddWithValue("@LoadMC", Helper.carrier.Item1);
                        cmdd.Parameters.AddWithValue("@RawData", "|" + string.Join("|", loadSubNumber.ToArray()) + "|");
                        cmdd.Parameters.AddWithValue("@LoadBroker", nLD.BrokerName);
                        cmdd.Parameters.AddWithValue("@submittedByUser", user_);
                        cmdd.ExecuteNonQuery();
                        insertID = cmdd.LastInsertedId;
                    }
                }
            } catch (Exception ex) {
                // Database errors are swallowed here, so a failed insert leaves no load and
                // reports nothing.
                string errorMessage = ex.Message;
            }
        }
        /// <summary>
        /// Inserts each trip from new_loads: writes a confirmation PDF and optionally a placeholder
        /// BOL PDF, collects the trip's stops, inserts the load through addNewLoadFromDT, then
        /// matches truck, driver, dispatcher and dispatch percent from the passed tables and writes
        /// a note. Load updates, document rows and document queuing run afterwards on a
        /// BackgroundWorker while the UI thread pumps messages until it finishes.
        /// </summary>
        public AmazonLoads(List<amazonLoadNumber> new_loads, DataTable _loads, DataTable _trucks, DataTable _drivers, bool addAmazonBOL = true, DataTable dt_AllLOads = null) {
            string user_ = time.getUserName();
            string loadSubmissionTimesThis = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string instructions_blockID = "100 SAMPLE AVE, EXAMPLEVILLE, GA 00000, USA";

            // For one constant carrier ID, an input box can switch on test mode when 'TEST' is
            // typed; test mode skips note inserts and the background database and document work,
            // but loads are still inserted and PDFs still written.
            bool _testing = false;
            if (Helper.carrier.Item1 == "010104") {
                string testCode = "";
                if (invoices.invoices.InputBox("TESTING AMAZON?", "If testing AMAZON, type 'TEST' below", ref testCode) == DialogResult.OK) {
                    if (testCode == "TEST") {
                        _testing = true;
                    }
                }
            }
            showAlert.getProcessingCounter("New Amazon Loads", "Processing, please wait...");
            // A worker that only sleeps 300 ms, during which the UI thread pumps messages with
            // Application.DoEvents before the blocking per-load loop starts.
            BackgroundWorker bg1 = new BackgroundWorker();
            bg1.DoWork += (s, ee) => {
                Thread.Sleep(300);
            };
            bg1.RunWorkerCompleted += (s, ee) => {
            };
            bg1.RunWorkerAsync();
            while (bg1.IsBusy) { Application.DoEvents(); }

            int realCtr = 0;
            int lastLegIndex = 0;
            // Starting dispatch percent for the first trip's insert. It is reassigned after each
            // insert, so each insert uses the value found while handling the previous trip, while
            // that trip's UPDATE uses the fresh one.
            string iPercentage = "0.12";
            List<string> loadUpdates = new List<string>();
            List<string> docInserts = new List<string>();
            List<amazonPlaceHolderDocs> docs_for_ftp = new List<amazonPlaceHolderDocs>();
            amazonPlaceHolderDocs pdfDoc = new amazonPlaceHolderDocs();
            amazonPlaceHolderDocs pdfDoc1 = new amazonPlaceHolderDocs();

            foreach (amazonLoadNumber n in new_loads) {
                try {
                    // Tick count plus trip ID keeps each generated file name distinct.
                    string srcLoadFile = Helper.doc_Destination + string.Format(@"/1020/{0}-{1}-Confirmation.pdf", DateTime.Now.Ticks, n.trip_ID);
                    string dirName = new FileInfo(srcLoadFile).DirectoryName;
                    if (!Directory.Exists(dirName)) {
                        Directory.CreateDirectory(dirName);
                    }
                    pdfDoc = new amazonPlaceHolderDocs();
                    pdfDoc.documentFullPathSrc = srcLoadFile;
                    pdfDoc.documentDB_Name = new FileInfo(srcLoadFile).Name;
                    pdfDoc.documentTitle = "Confirmation";
                    pdfDoc.documentDept = Dept.LOAD_DOCUMENTS;
                    pdfDoc.documentLoadNumber = n.trip_ID;
                    // Letter-size page with single-column tables fixed at 420 points wide; one
                    // borderless table per line keeps lines left-aligned.
                    Document document = new Document(PageSize.LETTER, 10, 10, 30, 10);
                    PdfWriter writerx = PdfWriter.GetInstance(document, new FileStream(pdfDoc.documentFullPathSrc, FileMode.Create));
                    BaseColor grayColor = new BaseColor(150, 150, 150);
                    document.Open();
                    PdfPTable table = new PdfPTable(1);
                    table = new PdfPTable(1);
                    table.TotalWidth = 420f;
                    table.LockedWidth = true;
                    PdfPCell cell = new PdfPCell(new Phrase(string.Format("{0} Load Number: {1}:" + "\n" + "\n", "AMAZON", n.trip_ID), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))) { HorizontalAlignment = Element.ALIGN_LEFT, BorderWidth = 0f };
                    table.AddCell(cell);
                    document.Add(table);
                    table = new PdfPTable(1);
                    table.TotalWidth = 420f;
                    table.LockedWidth = true;
                    double estCost_ = n.Estimated_Cost;
                    cell = new PdfPCell(new Phrase(string.Format("Load Amount(Est)  {0}   Driver: {1}:" + "\n" + "\n" + "STOPS:" + "\n",
                        format.moneyFormat_to_display(estCost_.ToString()),
                        n.Driver_Name), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))) { HorizontalAlignment = Element.ALIGN_LEFT, BorderWidth = 0f };
                    table.AddCell(cell);
                    document.Add(table);

                    realCtr = 0;
                    lastLegIndex = n.leg_Stops.Count - 1;
                    // Each leg prints its stop 1 with departure date and time, and the last leg
                    // also prints its stop 2; cancelled legs are printed too.
                    foreach (amazonStop_Leg a in n.leg_Stops) {
                        var pr = string.Format("Load ID: {4} : {0:MM/dd/yyyy} {1:hh:mm tt}:  {2} - {3}",
                                        a.Stop_1_Planned_Departure_Date,
                                        a.Stop_1_Planned_Departure_Time,
                                        a.legStop1,
                                        a.legStop1,
                                        a.legID);
                        table = new PdfPTable(1);
                        table.TotalWidth = 420f;
                        table.LockedWidth = true;
                        cell = new PdfPCell(new Phrase(pr, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))) { HorizontalAlignment = Element.ALIGN_LEFT, BorderWidth = 0f };
                        table.AddCell(cell);
                        document.Add(table);
                        if (realCtr == lastLegIndex) {
                            pr = string.Format("Load ID: {4} : {0:MM/dd/yyyy} {1:hh:mm tt}:  {2} - {3}",
                                        a.Stop_2_Planned_Departure_Date,
                                        a.Stop_2_Planned_Departure_Time,
                                        a.legStop2,
                                        a.legStop2,
                                        a.legID);
                            table = new PdfPTable(1);
                            table.TotalWidth = 420f;
                            table.LockedWidth = true;
                            cell = new PdfPCell(new Phrase(pr, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))) { HorizontalAlignment = Element.ALIGN_LEFT, BorderWidth = 0f };
                            table.AddCell(cell);
                            document.Add(table);
                        }
                        realCtr++;
                    }



                    // Closing the document flushes the PDF before it is recorded for upload.
                    document.Close();
                    writerx.Dispose();


                    docs_for_ftp.Add(pdfDoc);





                    // The BOL placeholder and its document row are produced only when addAmazonBOL
                    // is true.
                    if (addAmazonBOL) {
                        // 2ND ONE
                        string srcLoadFile2 = Helper.doc_Destination + string.Format(@"/1020/{0}-{1}-BOL.pdf", DateTime.Now.Ticks, n.trip_ID);
                        string dirName2 = new FileInfo(srcLoadFile2).DirectoryName;
                        if (!Directory.Exists(dirName2)) {
                            Directory.CreateDirectory(dirName2);
                        }
                        pdfDoc1 = new amazonPlaceHolderDocs();
                        pdfDoc1.documentFullPathSrc = srcLoadFile2;
                        pdfDoc1.documentDB_Name = new FileInfo(srcLoadFile2).Name;
                        pdfDoc1.documentTitle = "BOL";
                        pdfDoc1.documentDept = Dept.LOAD_DOCUMENTS;
                        pdfDoc1.documentLoadNumber = n.trip_ID;
                        document = new Document(PageSize.LETTER, 10, 10, 30, 10);
                        writerx = PdfWriter.GetInstance(document, new FileStream(pdfDoc1.documentFullPathSrc, FileMode.Create));
                        grayColor = new BaseColor(150, 150, 150);
                        document.Open();
                        table = new PdfPTable(1);
                        table = new PdfPTable(1);
                        table.TotalWidth = 420f;
                        table.LockedWidth = true;
                        cell = new PdfPCell(new Phrase(string.Format("Place holder BOL/POD" + "\n" + "\n" + "{0} Load Number: {1}:" + "\n" + "\n", "AMAZON", n.trip_ID), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 16, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK))) { HorizontalAlignment = Element.ALIGN_LEFT, BorderWidth = 0f };
                        table.AddCell(cell);
                        document.Add(table);
                        document.Close();
                        writerx.Dispose();
                        docs_for_ftp.Add(pdfDoc1);
                    }





                    // Collects stops for insertion. A leg counts only when stop 1 is non-blank and
                    // dated after a constant cutoff. A leg with a dated stop 3 adds stops 1, 2 and
                    // 3, plus stop 4 when dated; otherwise it adds stop 1, plus stop 2 when
                    // realCtr equals lastLegIndex. E.g. legs A-B and B-C with no stop 3 give A, B,
                    // C. realCtr advances only in that second branch, so the last-leg test lines
                    // up when every earlier leg also took it.
                    List<string> stopps_Addresses = new List<string>();
                    List<string> stopps_Dates = new List<string>();
                    List<string> stopps_Times = new List<string>();
                    List<string> stopps_UTC_Offset = new List<string>();
                    realCtr = 0;
                    foreach (amazonStop_Leg a in n.leg_Stops) {
                        try {
                            if (!string.IsNullOrWhiteSpace(a.legStop1) && a.Stop_1_Planned_Departure_Date > new DateTime(2020, 1, 1)) {
                                stopps_Addresses.Add(a.legStop1);
                                stopps_Dates.Add(a.Stop_1_Planned_Departure_Date.ToString("MM-dd-yyyy"));
                                stopps_Times.Add(a.Stop_1_Planned_Departure_Time.ToString("hh:mm tt"));
                                stopps_UTC_Offset.Add(a.Stop_1_UTC_Offset);

                                if (!string.IsNullOrWhiteSpace(a.legStop3) && a.Stop_3_Planned_Departure_Date > new DateTime(2020, 1, 1)) {
                                    if (!string.IsNullOrWhiteSpace(a.legStop3)) {
                                        stopps_Addresses.Add(a.legStop2);
                                        stopps_Dates.Add(a.Stop_2_Planned_Departure_Date.ToString("MM-dd-yyyy"));
                                        stopps_Times.Add(a.Stop_2_Planned_Departure_Time.ToString("hh:mm tt"));
                                        stopps_UTC_Offset.Add(a.Stop_2_UTC_Offset);
                                        stopps_Addresses.Add(a.legStop3);
                                        stopps_Dates.Add(a.Stop_3_Planned_Departure_Date.ToString("MM-dd-yyyy"));
                                        stopps_Times.Add(a.Stop_3_Planned_Departure_Time.ToString("hh:mm tt"));
                                        stopps_UTC_Offset.Add(a.Stop_3_UTC_Offset);
                                    }
                                    if (!string.IsNullOrWhiteSpace(a.legStop4) && a.Stop_4_Planned_Departure_Date > new DateTime(2020, 1, 1)) {
                                        stopps_Addresses.Add(a.legStop4);
                                        stopps_Dates.Add(a.Stop_4_Planned_Departure_Date.ToString("MM-dd-yyyy"));
                                        stopps_Times.Add(a.Stop_4_Planned_Departure_Time.ToString("hh:mm tt"));
                                        stopps_UTC_Offset.Add(a.Stop_4_UTC_Offset);
                                    }
                                } else {
                                    if (realCtr == lastLegIndex) {
                                        stopps_Addresses.Add(a.legStop2);
                                        stopps_Dates.Add(a.Stop_2_Planned_Departure_Date.ToString("MM-dd-yyyy"));
                                        stopps_Times.Add(a.Stop_2_Planned_Departure_Time.ToString("hh:mm tt"));
                                        stopps_UTC_Offset.Add(a.Stop_2_UTC_Offset);
                                    }
                                    realCtr++;
                                }
                            }
                        } catch {

                        }

                    }

                    // Splits the trip key into IDs and drops empties, so '|B1|L1|L2|' gives B1,
                    // L1, L2; these become the stored RawData.
                    var allLoadIDsBlockIDs_Only = n.loadID_and_blockID_Key.Split('|').ToList().Where(str => !string.IsNullOrWhiteSpace(str)).ToList();
                    addNewLoadFromDT(n.trip_ID,
                        "AMAZON",
                        n.Estimated_Cost.ToString(),
                        iPercentage,
                        n.Driver_Name,
                        stopps_Addresses,
                        stopps_Dates,
                        stopps_Times,
                        stopps_UTC_Offset,
                        n.Estimate_Distance.ToString(),
                        allLoadIDsBlockIDs_Only,
                        user_,
                        loadSubmissionTimesThis,
                        _loads);

                    //add docs to the database
                    string confirmationDocInsert = "INSERT IGNORE INTO tblTestDocs (Doc_ID,Doc_Name,Doc_Size,Doc_Date,LoadNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,DocKey,dateSubmitted) VALUES(NULL,'" + escapeSql(pdfDoc.documentDB_Name) + "','" + "125" + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + escapeSql(pdfDoc.documentLoadNumber) + "','" + "1001" + "','" + Helper.carrier.Item1 + "','" + "Confirmation" + "','" + escapeSql(user_) + "','" + escapeSql(pdfDoc.documentDB_Name) + "_" + "125" + "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + escapeSql(pdfDoc.documentLoadNumber) + "_" + "1001" + "_" + Helper.carrier.Item1 + "_" + "Confirmation" + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    // This BOL row reads pdfDoc1 and is queued only when addAmazonBOL is true.
                    string podDocInsert = "INSERT IGNORE INTO tblTestDocs (Doc_ID,Doc_Name,Doc_Size,Doc_Date,LoadNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,DocKey,dateSubmitted) VALUES(NULL,'" + escapeSql(pdfDoc1.documentDB_Name) + "','" + "125" + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + escapeSql(pdfDoc1.documentLoadNumber) + "','" + "1001" + "','" + Helper.carrier.Item1 + "','" + "BOL" + "','" + escapeSql(user_) + "','" + escapeSql(pdfDoc1.documentDB_Name) + "_" + "125" + "_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + escapeSql(pdfDoc1.documentLoadNumber) + "_" + "1001" + "_" + Helper.carrier.Item1 + "_" + "BOL" + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    docInserts.Add(confirmationDocInsert);
                    if (addAmazonBOL) {
                        docInserts.Add(podDocInsert);

                    }
                    // A null Truck_RegNumber throws here and skips the rest of this trip's work,
                    // although its load is already inserted and its document rows queued.
                    string capturedTrkReg = n.Truck_RegNumber.Trim();
                    // A blank trailer becomes 'HOOK-DROP'; otherwise the ID gets a '-HOOK' suffix.
                    string capturedTrailReg = string.IsNullOrWhiteSpace(n.Trailer_RegNumber.Trim()) ? "HOOK-DROP" : n.Trailer_RegNumber.Trim() + "-HOOK";
                    // Table registrations are compared with hyphens and spaces removed and
                    // uppercased, against the captured plate with only spaces removed: 'AB-12 3'
                    // in the table matches 'AB123' but not 'ab123' or 'AB-123'.
                    List<string> findTruck = _trucks.AsEnumerable().Where(truckRow => truckRow["TrRegistration"].ToString().Replace("-", "").Replace(" ", "").ToUpper().Trim() == capturedTrkReg.Replace(" ", "").Trim()).Select(truckRow => truckRow["TrNumber"].ToString()).ToList();
                    string matchDispatcher = "";
                    string matchDriver = "";
                    string matchFirst = "";
                    string matchLast = "";
                    // Semicolons become spaces and one pass collapses double spaces, then the
                    // first two tokens serve as first and last name: 'A;B' gives A and B.
                    var driverNameParts = n.Driver_Name.Replace(";", " ").Replace("  ", " ").Split(' ');
                    try {
                        matchFirst = driverNameParts[0].ToUpper().Trim();
                    } catch {

                    }
                    try {
                        matchLast = driverNameParts[1].ToUpper().Trim();
                    } catch {

                    }
                    // One first-name match is taken directly; several are narrowed by last name
                    // and taken only if exactly one remains; none falls back to FullName
                    // containing both parts. An empty first name makes LIKE '%%' match every
                    // driver.
                    DataRow[] firstNameMatches = _drivers.Select("FirstName LIKE '%" + matchFirst + "%'");
                    if (firstNameMatches.Count() == 1) {
                        matchDriver = firstNameMatches[0]["DriverNumber"].ToString();
                    } else if (firstNameMatches.Count() > 1) {
                        DataRow[] fullNameMatches = _drivers.Select("FirstName LIKE '%" + matchFirst + "%' AND LastName LIKE '%" + matchLast + "%'");
                        if (fullNameMatches.Count() == 1) {
                            matchDriver = fullNameMatches[0]["DriverNumber"].ToString();
                        }
                    } else {
                        DataRow[] fullNameMatches = _drivers.Select("FullName LIKE '%" + matchFirst + "%' AND FullName LIKE '%" + matchLast + "%'");
                        if (fullNameMatches.Count() == 1) {
                            matchDriver = fullNameMatches[0]["DriverNumber"].ToString();
                        }
                    }
                    // Dispatch percent comes from the most recent load with a positive percentage,
                    // if any.
                    DataRow[] loadsWithPercentage = _loads.Select("LoadDispatchPercent > '0'", "LoadDate DESC");
                    if (loadsWithPercentage.Count() > 0) {
                        iPercentage = loadsWithPercentage[0]["LoadDispatchPercent"].ToString();
                    }

                    //if no driver but there is a truck then find the driver
                    if (findTruck.Count > 0 && matchDriver == "") {
                        string truckNumber = findTruck[0];
                        DataRow[] truckLoads = _loads.Select("LoadTruck = '" + truckNumber + "'", "LoadDate DESC");
                        if (truckLoads.Count() > 0) {
                            matchDriver = truckLoads[0]["LoadDriver1"].ToString();
                            iPercentage = truckLoads[0]["LoadDispatchPercent"].ToString();
                        }
                    }
                    //match the driver to the dispatcher
                    DataRow[] driverLoads = _loads.Select("LoadDriver1 = '" + matchDriver + "'", "LoadDate DESC");
                    if (driverLoads.Count() > 0) {
                        matchDispatcher = driverLoads[0]["LoadDispatcher"].ToString();
                    }

                    // Queued update setting driver, truck and dispatcher (or 'UNASSIGNED'),
                    // trailer, document flags, dispatch percent, mileage and a constant invoice
                    // address, and marking the load doNotFactor. It targets the load by trip ID
                    // and carrier, so an existing load that the insert ignored is still
                    // overwritten.
                    string loadAssignmentUpdate = "UPDATE tblLoads1 SET LoadDriver1 = " + (!string.IsNullOrWhiteSpace(matchDriver) ? "'" + escapeSql(matchDriver) + "'" : "'UNASSIGNED'") + ",LoadTruck = " + (findTruck.Count > 0 ? "'" + escapeSql(findTruck[0]) + "'" : "'UNASSIGNED'") + ",LoadTrailer = '" + escapeSql(capturedTrailReg) + "',LoadDispatcher = " + (!string.IsNullOrWhiteSpace(matchDispatcher) ? "'" + escapeSql(matchDispatcher) + "'" : "'UNASSIGNED'") + ",RateConfirmation = 'Confirmation',BOL = " + (addAmazonBOL ? "'BOL'" : "NULL") + ",LoadDispatchPercent = '" + escapeSql(iPercentage) + "',doNotFactor = 'Yes',LoadMappedMileage = '" + n.Estimate_Distance + "',LoadBrokerInvoiceAddress = '" + instructions_blockID + "',is_new = 'Yes' WHERE LoadNumber = '" + escapeSql(n.trip_ID) + "' AND LoadThisCo = '" + Helper.carrier.Item1 + "'";
                    loadUpdates.Add(loadAssignmentUpdate);

                    string nteQuey = "INSERT IGNORE INTO tblNotes (NoteID,NoteText,LoadNumber,MC_Number,dateSubmitted,Other_ID,Dept,submittedBy) VALUES(NULL,@NoteText,@LoadNumber,'" + Helper.carrier.Item1 + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Other_ID,@Dept,@submittedBy)";
                    string LoadNumber = n.trip_ID;
                    string Other_ID = "";
                    string deptFinal = "";
                    // Note body: truck and trailer, one 'ID: id  :  stop1  -  stop2  Status:
                    // STATUS' line per leg, then all IDs. The two-space separators are the pattern
                    // that the broker-code note rewrites search for.
                    string forMsg = "Truck Plate: " + capturedTrkReg + "   |   Trailer: " + capturedTrailReg + "\n\n";
                    foreach (amazonStop_Leg leg in n.leg_Stops) {
                        forMsg += "ID: " + leg.legID + "  :  " + leg.legStop1 + "  -  " + leg.legStop2 + "  Status:  " + leg.legExecutionStatus.ToUpper() + "\n";
                    }
                    forMsg += "\n\nIDs: " + string.Join(" :: ", allLoadIDsBlockIDs_Only) + "\n";
                    List<string> noteParamNames = "@NoteText,@LoadNumber,@Other_ID,@Dept,@submittedBy".Split(',').ToList();
                    List<object> noteParamValues = new List<object>() {
                                forMsg,//@NoteText
                                LoadNumber == "" ? (object)null : LoadNumber,//@LoadNumber
                                Other_ID == "" ? (object)null : Other_ID,//@Other_ID
                                deptFinal == "" ? (object)null : deptFinal,//@Dept
                                user_ //@submittedBy
                    };

                    // The note is written immediately, except in test mode.
                    if (!_testing)
                        updateData.update_with_Parameters(nteQuey, noteParamNames, noteParamValues, new List<string>());

                } catch (Exception ex) {
                    string errorMessage = ex.Message;
                }
            }
            // Runs the queued load updates, then the document rows, then queues each PDF with
            // DocumentStorageService while posting 'Processing i of n' to
            // frmProcessCounter.processingStatement; all of it is skipped in test mode. The
            // updates run only after every insert above has finished.
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += (s, ee) => {
                if (!_testing) {
                    updateData.updateQRY(string.Join(";", loadUpdates.ToArray()));
                    updateData.updateQRY(string.Join(";", docInserts.ToArray()));
                    int docCount = docs_for_ftp.Count;
                    int prc = 0;
                    foreach (amazonPlaceHolderDocs x in docs_for_ftp) {
                        prc++;
                        frmProcessCounter.processingStatement = string.Format("Processing {0} of {1}", prc, docCount);
                        DocumentStorageService.QueueDocument(x.documentFullPathSrc, x.documentDB_Name, x.documentLoadNumber, "", x.documentTitle, x.documentDept, Helper.carrier.Item1, Helper.doc_Destination);

                    }
                }
            };
            bg.RunWorkerCompleted += (s, ee) => {
                frmProcessCounter.processingStatement = "";
            };
            bg.RunWorkerAsync();


            // Holds the constructor while pumping UI messages until the worker completes; the
            // completion handler then clears the status text.
            while (bg.IsBusy) { Application.DoEvents(); }
        }
        #endregion amazon load processing
    }
}
