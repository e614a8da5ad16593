/*
 * Computes per-state empty and loaded mileage for freight loads and turns it into SQL for the load
 * record and the tblIFTA mileage table. UpdateIFTAMilesAndEmptyFrom reads one carrier's loads in a
 * date range, flattens their Stop1..Stop12 columns into StopData, loads the existing IFTA keys
 * once, then calls GET_EMPTY_AND_LOADED_MILES_BY_STATE for each load with the full stop list so
 * the previous load's last stop can serve as the deadhead origin. That method routes both legs
 * through addressDistanceTime.ALK_Miler and keeps state lines found in _states_US_CA. It stores
 * them as "MC|Load|State|Miles|Empty-or-Loaded" rows and builds UPDATE or INSERT statements, which
 * the caller joins and passes to updateData.updateQRY. Progress is published through the static
 * MilesUpdateCounter, and per-load failures are written to a text file that is then opened.
 */
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ELNEBEX.Helper;
using static ELNEBEX.BusinessLogic.Miles.Miles;


namespace ELNEBEX.BusinessLogic.Miles
{
    public class Miles
    {
        List<string> ifta_functions;
        /// <summary>
        /// Holds "Processing Load n of m" while the batch loop runs and is reset to empty
        /// afterwards; being static, it can be read from outside without an instance.
        /// </summary>
        public static string MilesUpdateCounter = "";


        // Returns a list of Trip Mileage and SQL Data
        public static async Task<MilesAndSqlData> GET_EMPTY_AND_LOADED_MILES_BY_STATE(TripInputs Trip, DataTable Master_IFTAMiles)
        {
            // MileageData collects the pipe-delimited state rows; SQLResult collects statements in
            // the order they must run.
            List<string> MileageData = new List<string>(); List<string> SQLResult = new List<string> { };

            // The result wraps the same two list instances, so the early returns below hand back
            // two empty lists rather than null.
            MilesAndSqlData _MilesAndSqlData = new MilesAndSqlData { MileageData = MileageData, SQLResult = SQLResult };

            List<List<string>> Miles_SQL_data = new List<List<string>> { MileageData, SQLResult };

            // Takes the date and time of the first stop in list order, not the lowest stop number.
            var PickUpDateTime = Trip.StopsTrip.FirstOrDefault().StopDateTime;
            // get pickup address info for respective 1st stop on the load
            var pickup = Trip.StopsTrip.Where(a => Convert.ToInt32(a.Stop) == 1).FirstOrDefault().Stop_Address;
            string deadHeadFromPoint = "";
            List<string> tripAddresses = new List<string> { };


            // This path needs at least a pickup plus one more stop; otherwise the
            // StopAddresses/StopDateTimes inputs are tried.
            if (Trip.StopsTrip != null && Trip.StopsTrip.Count > 1)
            {
                PickUpDateTime = Trip.StopsTrip.FirstOrDefault().StopDateTime;

                // get pickup address info for respective 1st stop on the load
                pickup = Trip.StopsTrip.Where(a => Convert.ToInt32(a.Stop) == 1).FirstOrDefault().Stop_Address;



                // get deadhead start data where deadhead is the deadhead start datetime before pickup datetime
                StopData deadHeadFromStop = Trip.StopsAll.Where(a => a.TruckNumber == Trip.TruckNumber && a.LoadNumber != Trip.LoadNumber && a.MCNumber == Trip.MCNumber
                                            && a.StopDateTime <= PickUpDateTime && int.Parse(a.Stop) == 1).OrderByDescending(a => a.StopDateTime).ToList().FirstOrDefault();

                // deadHeadFromStop is stop 1 of the latest other load on the same truck and MC
                // that starts at or before this pickup; when there is none, the empty leg runs
                // from the pickup to itself.
                deadHeadFromPoint = deadHeadFromStop != null ? deadHeadFromStop.Stop_Address : pickup;

                var deadHeadStopsNow = Trip.StopsAll.Where(a => a.LoadNumber == deadHeadFromStop?.LoadNumber).ToList();
                // Moves the deadhead origin to the last stop numbered above 1 of that previous
                // load, i.e. where the truck finished. With stops built by
                // UpdateIFTAMilesAndEmptyFrom the list is in stop-number order, so stops 1, 2, 3
                // give stop 3's address. A previous load that has only stop 1 yields null.
                deadHeadFromPoint = deadHeadFromStop != null ? Trip.StopsAll.Where(a => a.LoadNumber == deadHeadFromStop.LoadNumber && int.Parse(a.Stop) > 1).LastOrDefault()?.Stop_Address : pickup;

                // Loaded-leg route: every stop address of this load, sorted numerically by stop
                // number.
                tripAddresses = Trip.StopsTrip.OrderBy(a => Convert.ToInt32(a.Stop)).Select(a => a.Stop_Address).ToList();
            }
            else if (Trip.StopAddresses?.Count > 1) // do this version
            {

                // This alternate input gives no deadhead origin, so the empty leg starts from an
                // empty string.
                if (Trip.StopDateTimes?.Count > 1) // do this version
                {
                    PickUpDateTime = DateTime.Parse(Trip.StopDateTimes.FirstOrDefault()); DateTime.Parse(Trip.StopDateTimes.LastOrDefault());

                    deadHeadFromPoint = ""; //none for other type
                }
                else { return _MilesAndSqlData; }
            }
            else { return _MilesAndSqlData; }


            // used to track miles 
            List<string> AddressesNow = new List<string>();
            // The empty leg is exactly two points: the deadhead origin followed by the pickup.
            AddressesNow.Add(deadHeadFromPoint); // deadhead to pickup
            AddressesNow.Add(pickup); // pickup

            // used to track miles 
            tripAddresses = Trip.StopsTrip.OrderBy(a => Convert.ToInt32(a.Stop)
                ).Select(a => a.Stop_Address).ToList();
            addressDistanceTime.ALK_Miles emptyMilesAlk = null;
            addressDistanceTime.ALK_Miles loadedMilesAlk = null;
            // calculate mileage using the ALK class
            emptyMilesAlk = addressDistanceTime.ALK_Miler(AddressesNow);
            loadedMilesAlk = addressDistanceTime.ALK_Miler(tripAddresses);
            // Each empty-leg state line whose code is in the pipe-separated _states_US_CA list
            // becomes a row such as "MC|Load|TX|Total|Empty". The code is upper-cased before the
            // lookup.
            if (emptyMilesAlk?.StateReportLines != null)
            {
                foreach (var stateLine in emptyMilesAlk?.StateReportLines)
                {
                    if (_states_US_CA.Split('|').ToList().Contains(stateLine.StCntry.ToUpper()))
                    {
                        MileageData.Add(Trip.MCNumber + "|" + Trip.LoadNumber + "|" + stateLine.StCntry.ToUpper() + "|" + stateLine.Total + "|Empty");
                    }
                }
            }
            if (loadedMilesAlk?.StateReportLines != null)
            {
                foreach (var stateLine in loadedMilesAlk?.StateReportLines)
                {
                    // On the loaded leg the code is compared as the miler returned it and is
                    // upper-cased only when written into the row.
                    if (_states_US_CA.Split('|').ToList().Contains(stateLine.StCntry))
                    {
                        MileageData.Add(Trip.MCNumber + "|" + Trip.LoadNumber + "|" + stateLine.StCntry.ToUpper() + "|" + stateLine.Total + "|Loaded");
                    }
                }
            }
            // Index 3 is the miles field in the "MC|Load|State|Miles|Kind" row layout.
            int milesIndex = 3;
            // Rows ending in "empty" (any case) sum into EmptyMiles and all other rows into
            // LoadedMiles. For example, TX 120 Empty, TX 300 Loaded and OK 80 Loaded give 120
            // empty and 380 loaded.
            double EmptyMiles = MileageData.Where(a => a != null && a.Split('|').LastOrDefault()?.ToLower() == "empty").Sum(a => Convert.ToDouble(a.Split('|')[milesIndex]));
            double LoadedMiles = MileageData.Where(a => a != null && a.Split('|').LastOrDefault()?.ToLower() != "empty").Sum(a => Convert.ToDouble(a.Split('|')[milesIndex]));


            // Stores the deadhead origin address and both mileage totals on the load row, matched
            // by carrier (LoadThisCo) and load number.
            string loadMilesUpdateSql = string.Format("UPDATE tblLoads1 SET deadHeadStartStop = '{0}',LoadMappedMileage = {1},LoadMappedDeadHeadMileage = {2} " +
                                "WHERE LoadThisCo = '{3}' AND LoadNumber = '{4}';", MySqlHelper.EscapeString(deadHeadFromPoint ?? ""), LoadedMiles, EmptyMiles,
                                MySqlHelper.EscapeString(Trip.MCNumber ?? ""), MySqlHelper.EscapeString(Trip.LoadNumber ?? ""));

            // Zeroes every existing tblIFTA total for this load first, so states no longer on the
            // route do not keep old miles. It is queued before the per-state statements so those
            // overwrite the reset.
            string iftaResetSql = "UPDATE tblIFTA SET Miles_Total = 0 WHERE LoadNumber = '" + MySqlHelper.EscapeString(Trip.LoadNumber ?? "") + "' AND MC_Number = '" + MySqlHelper.EscapeString(Trip.MCNumber ?? "") + "';";

            SQLResult.Add(loadMilesUpdateSql);
            SQLResult.Add(iftaResetSql);
            
            // Update masterIFTa mileage data
            for (int i = 0; i < MileageData.Count; i++)
            {
                string[] iftaSplits = MileageData[i].Split('|');
                string iftaMCNumber = iftaSplits[0], iftaLoadNumber = iftaSplits[1].Trim().ToUpper(),
                    iftaState = iftaSplits[2].Trim().ToUpper(), iftaMilesMonthQuarter = iftaSplits[3],
                    iftaMiles_EmptyOrLoaded = iftaSplits[4];
                // The key is built from Trip's MC and load number, not from the split fields.
                // Empty rows get an "_Empty" suffix, so a state's empty and loaded miles stay in
                // separate rows; for example, MC 123, load L9, TX empty gives "123_L9_TX_Empty".
                string ifta_Key = Trip.MCNumber + "_" + Trip.LoadNumber + "_" + iftaState + (iftaMiles_EmptyOrLoaded.ToLower() == "empty" ? "_Empty" : "");
                string ifta_Key_Sql = MySqlHelper.EscapeString(ifta_Key);
                // Master_IFTAMiles is the key snapshot taken once per batch; a hit produces an
                // UPDATE stamped with the current time, a miss produces an INSERT. Quotes are
                // doubled for the DataTable filter syntax.
                if (Master_IFTAMiles.Select("ifta_Key = '" + ifta_Key.Replace("'", "''") + "'").Count() > 0)
                {
                    SQLResult.Add(string.Format("UPDATE tblIFTA SET Miles_Total = '{0}',AddressChange = 'Last Change: {1:yyyy-MM-dd HH:mm:ss}'", iftaMilesMonthQuarter, DateTime.Now) + " WHERE ifta_Key = '" + ifta_Key_Sql + "'");
                }
                else
                {

                    SQLResult.Add(@"INSERT INTO tblIFTA (IFTAID,MC_Number,LoadNumber,State,Miles_Total,submittedAt,ifta_Key) " +
                    string.Format("VALUES(NULL,'{0}','{1}','{2}','{3}','{4:yyyy-MM-dd HH:mm:ss}','{5}')", MySqlHelper.EscapeString(iftaMCNumber), MySqlHelper.EscapeString(iftaLoadNumber),
                    iftaState, iftaMilesMonthQuarter, DateTime.Now, ifta_Key_Sql));
                }
            }

            List<List<string>> MileageData_SQLResult = new List<List<string>> { MileageData, SQLResult };
            // Rewraps the same lists that were filled above.
            _MilesAndSqlData = new MilesAndSqlData { MileageData = MileageData, SQLResult = SQLResult };


            return _MilesAndSqlData;
        }



        #region Function to update Driver State Data
        private void UpdateIFTAMilesAndEmptyFrom_(string StartDate, string EndDate, string MC)
        {
        }
        /// <summary>
        /// Recomputes mileage for one carrier's loads whose LoadDate falls in the range, excluding
        /// cancelled loads, loads with no amount, and TONU loads.
        /// </summary>
        public static void UpdateIFTAMilesAndEmptyFrom(string StartDate, string EndDate, string MC)
        {
            StringBuilder _miles_update_error_texts = new StringBuilder();
            // An unparseable date becomes DateTime.MinValue, which fails the check against 1900
            // below, so the method then does nothing and reports nothing.
            DateTime _StartDate = DateTime.TryParse(StartDate, out DateTime parsedStartDate) ? parsedStartDate : DateTime.MinValue;
            DateTime _EndDate = DateTime.TryParse(EndDate, out DateTime parsedEndDate) ? parsedEndDate : DateTime.MinValue;
            string MCNumber = MC; List<Miles.MilesAndSqlData> MileData_DeadHeadData = new List<Miles.MilesAndSqlData> { };

            // Stops_Data
            if (_StartDate > new DateTime(1900, 1, 1) && _EndDate > new DateTime(1900, 1, 1))
            {
                // Stop Columns
                string columns = string.Join(",", Enumerable.Range(1, 12).SelectMany(stop => new[]
                        {
                        $"Stop{stop}",
                        $"Stop{stop}_Date",
                        $"Stop{stop}_Time"
                    }));
                // Get Loads and Stops Data that have been delivered within the specified date range
                var loads = getDataDapper.LoadList<Load, object>($"SELECT LoadThisCo,LoadNumber,LoadDate,LoadTime,LoadTruck,{columns} FROM tblLoads1 " +
                    "WHERE LoadThisCo = @LoadThisCo AND LoadDate BETWEEN @StartDate AND @EndDate " +
                    "AND Cancelled IS NULL AND LoadAmount > 0 AND LoadTONU = 0 ORDER BY LoadTruck ASC,LoadDate ASC,LoadTime ASC"
                    , new { LoadThisCo = MCNumber, StartDate = _StartDate, EndDate = _EndDate }
                    );

                // Get Load numbers that have been deliverd within the specified date
                IEnumerable<string> DeliveredLoadNumbers = loads.Select(x => x.LoadNumber).ToList().Where(number => !string.IsNullOrWhiteSpace(number)).Distinct(StringComparer.OrdinalIgnoreCase)
                                            .Select(number => MySqlHelper.EscapeString(number));
                // Joined with "','" to fill the IN('...') list below. With no loads the list
                // becomes IN(''), which matches no keys.
                string LoadNumberString = string.Join("','", DeliveredLoadNumbers);

                // Clean up Load Data To Update
                string MCNumber_ = MySqlHelper.EscapeString(MCNumber ?? "");

                // Get existing Masterifta Data
                DataTable Master_IFTAMiles = DataAccess.getData.get_dt("SELECT ifta_Key FROM tblIFTA WHERE MC_Number = '" + MCNumber_ + "' AND LoadNumber IN('" + LoadNumberString + "')");

                // Get Stop Data From Loads
                var allStops = new List<StopData>();
                // Loads arrive sorted by truck, date and time; each one contributes stops 1 to 12
                // in order, and blank stop addresses are skipped while each kept stop keeps its
                // original number.
                foreach (var load in loads)
                    for (int i = 1; i <= 12; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(load[$"Stop{i}"]?.ToString()))
                        {
                            allStops.Add(new StopData
                            {
                                LoadNumber = load.LoadNumber,
                                MCNumber = load.LoadThisCo,
                                Stop = i.ToString(),
                                Stop_Address = load[$"Stop{i}"].ToString(),
                                Stop_Date = load[$"Stop{i}_Date"].ToString(),
                                Stop_Time = load[$"Stop{i}_Time"].ToString(),
                                TruckNumber = load.LoadTruck
                            });
                        }
                    }


                int loadsCount = loads.Count; int errCounter = 0;


                foreach (var load in loads)
                {
                    errCounter++;
                    Miles.MilesUpdateCounter = string.Format($@"Processing Load {errCounter} of {loadsCount}");
                    // StopsAll is the whole range's stop list, so the deadhead search only sees
                    // loads fetched in this batch.
                    var loadStops = allStops.Where(a => a.LoadNumber == load.LoadNumber).ToList();

                    // road miler data
                    TripInputs TripInput = new TripInputs { TruckNumber = load.LoadTruck, MCNumber = load.LoadThisCo, LoadNumber = load.LoadNumber, StopsTrip = loadStops, StopsAll = allStops };

                    // The called method contains no await, so it runs to completion here. An
                    // exception inside it is stored in the task and is rethrown as an
                    // AggregateException when Result is read, which the catch below records.
                    var MileageTask = GET_EMPTY_AND_LOADED_MILES_BY_STATE(TripInput, Master_IFTAMiles);
                    try { // add trip database to the list to use for database update later task
                        MileData_DeadHeadData.Add(MileageTask.Result);

                        // The first two statements already end in ";", so joining with ";"
                        // produces ";;", which is collapsed back to one.
                        var sqlBatch = string.Join(";", MileageTask.Result.SQLResult).Replace(";;", ";");

                        // The update is started on the thread pool and not awaited, so the loop
                        // moves on at once and failures inside updateQRY do not reach this catch.
                        Task.Run(() => updateData.updateQRY(sqlBatch));
                    }
                    catch (Exception ex) { _miles_update_error_texts.AppendLine($"Error Load# {TripInput.LoadNumber}: please check the addresses and load completion"); }
                }
                Miles.MilesUpdateCounter = "";


                string errorText = _miles_update_error_texts.ToString();
                if (!string.IsNullOrWhiteSpace(errorText))
                {
                    // Errors for each carrier go to their own MilesUpdateErrors.txt under a folder
                    // named by MC; the directory is created when missing.
                    FileInfo downloadFilename = new FileInfo(Path.Combine(@"C:/TalneVik/Carriers/Carriers", MC, "MilesUpdateErrors.txt"));
                    try
                    {
                        if (!downloadFilename.Directory.Exists)
                        {
                            downloadFilename.Directory.Create();
                        }

                        errorText = errorText ?? "";
                        File.WriteAllText(downloadFilename.FullName, errorText);

                        Thread.Sleep(500);
                        // Opens the written error file through Helper.openItem after a half-second
                        // pause.
                        Helper.openItem(downloadFilename.FullName);

                    }
                    catch { /* ignore any error here */ }
                }

            }


        }
        #endregion


        DataTable master_DT = new DataTable();
        string ifta_txt = @"C:/TalneVik/IFTA/";
        List<string> loadsWithErrors = new List<string>();
        private List<string> errorCodeWords = new List<string> { " error ", " valid " };

        #region Classes

        // Stop Data Class
        public class StopData
        {
            public long IFTAIndependentID { get; set; }
            public string MCNumber { get; set; }
            public string LoadNumber { get; set; }
            public string TruckNumber { get; set; }
            public string Stop { get; set; }
            public string Stop_Address { get; set; }
            public string Stop_Date { get; set; }
            public string Stop_Time { get; set; }

            /// <summary>
            /// Parses date and time separately and recombines them as "yyyy-MM-dd HH:mm:ss". An
            /// unparseable time becomes midnight, and an unparseable date becomes year 1. Only when
            /// the combined text fails does it fall back to 10:00 on 1 Jan 2000.
            /// </summary>
            public DateTime StopDateTime
            {
                get
                {
                    DateTime dateOut; string stopDateOut = (DateTime.TryParse(Stop_Date, out dateOut) ? dateOut : DateTime.MinValue).ToString("yyyy-MM-dd");
                    DateTime timeOut; string stopTimeOut = (DateTime.TryParse(Stop_Time, out timeOut) ? timeOut : DateTime.MinValue).ToString("HH:mm:ss");

                    DateTime outPut;
                    if (!DateTime.TryParse(stopDateOut + " " + stopTimeOut, out outPut))
                    {
                        return new DateTime(2000, 1, 1, 10, 0, 0);
                    }
                    return outPut;
                }
            }
            /// <summary>
            /// Months 1-3, 4-6, 7-9 and 10-12 map to Q1 to Q4; for example, month 8 of year Y gives
            /// "Q3_Y".
            /// </summary>
            public string Quarter
            {
                get
                {
                    return string.Format("Q{0}_{1}",
                        StopDateTime.Month < 4 ? 1 : StopDateTime.Month < 7 ? 2 : StopDateTime.Month < 10 ? 3 : 4,
                        StopDateTime.Year);
                }
            }
            /// <summary>
            /// Reads or writes a property by name through reflection; an unknown name makes
            /// GetProperty return null, so the access throws NullReferenceException.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }

            /// <summary>
            /// Defaults to the moment the object was created.
            /// </summary>
            public DateTime submissionTime { get; set; } = DateTime.Now;

        }
        /// <summary>
        /// StopsTrip holds this load's stops and StopsAll every stop searched for the deadhead
        /// origin. StopAddresses and StopDateTimes are the alternate input used when StopsTrip has
        /// fewer than two stops.
        /// </summary>
        public class TripInputs
        {
            public string MCNumber { get; set; }
            public string LoadNumber { get; set; }
            public string DriverNumber { get; set; }
            public string TruckNumber { get; set; }
            public List<string> StopAddresses { get; set; }
            public List<string> StopDateTimes { get; set; }
            public List<StopData> StopsTrip { get; set; }
            public List<StopData> StopsAll { get; set; }
        }
        /// <summary>
        /// MileageData holds the state rows; SQLResult holds the statements in execution order.
        /// </summary>
        public class MilesAndSqlData 
        {
            public List<string> MileageData { get; set; }
            public List<string> SQLResult { get; set; }
        }
        #endregion
    }
}
