/*
 * Turns a carrier's FMCSA SAFER inspection reports into truck and trailer records. The flow starts
 * with a dataset built from the DOT and MC numbers and its SMS violations. Each violation number
 * is turned into a SAFER inspection report page, and that page's HTML tables are parsed. Rows are
 * grouped by column count, and each distinct trailer-table VIN is decoded into a VehicleInfo. The
 * decoded vehicles are passed to InsertTrailers and then InsertTrucks. These insert methods take
 * the carrier from Helper.carrier.Item1, not from the DOT or MC arguments, and skip VINs already
 * stored for that carrier. The file also holds static shared state and small record classes used
 * elsewhere in Safety.
 */
using HtmlAgilityPack;

using ELNEBEX;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using ELNEBEX.BusinessLogic.Setups;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using MySql.Data.MySqlClient;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        public static string CarrierFoundInfo = "";
        public static string missingDocumentList = "";
        /// <summary>
        /// Built once, when the static fields are initialized, from the DOTTables value at that
        /// moment.
        /// </summary>
        public static string CarrierFoundInfoTXT = $"{DOTTables}/{"CarrierInfo.txt"}";
        public static string SAFER_OuterHtml = "";
        public static List<MissingDoc> MissingDocs = new List<MissingDoc>();

        /// <summary>
        /// Pairs one MC value with an API value and an ELD provider name.
        /// </summary>
        public class ELD_API_Data
        {
            public string MC { get; set; }
            public string API { get; set; }
            public string ELD_Provider { get; set; }
        }

        /// <summary>
        /// Pairs a position index with a text value.
        /// </summary>
        public class tblMatches
        {
            public int str_index { get; set; }
            public string str_value { get; set; }
        }

        public partial class SafetyDrivers
        {
            public string DriverID { get; set; }
            public string DriverNumber { get; set; }
            public string FullName { get; set; }
            public string DriverLicense { get; set; }
            public string DriverLicenseState { get; set; }
            public DateTime? CDL_Since { get; set; }
            public DateTime? ExpDate { get; set; }
            public DateTime? MedicalCardExpDate { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public DateTime? MVR_ExpDate { get; set; }
            public DateTime? DrugClearingHouseDate { get; set; }
            public DateTime? CertificationOfViolationsDate { get; set; }
            public string CurrentPayPlan { get; set; }
            public double DriverPayPercent { get; set; }
            public double DispatchPercent { get; set; }
            public string ELD_UserName { get; set; }
        }

        /// <summary>
        /// Static instances, so every caller of Safety shares these same two objects.
        /// </summary>
        public static KeepTruckingAPI.get_Vehicle_Lists trucks_all = new ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_Vehicle_Lists();
        public static KeepTruckingAPI.Users_Get drivers_all = new ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.Users_Get();
        /// <summary>
        /// Instance field; the static method below declares its own local with this name and never
        /// touches this one.
        /// </summary>
        private System.Data.DataSet dtSet_FMCSA = new System.Data.DataSet();

        /// <summary>
        /// Reads the carrier's inspection reports from SAFER, looks up each trailer VIN found in
        /// them, and adds the vehicles not yet on file to the trailer or the truck table by their
        /// decoded vehicle type. Any
        /// failure inside is swallowed, so the caller gets whatever vehicles were collected before
        /// it, or an empty list.
        /// </summary>
        public static async Task<List<VehicleInfo>> SetupTrucksAndTrailersFromFMCSA_Safer(string dot_number, string mc_number)
        {
            List<VehicleInfo> vehicles = new List<VehicleInfo>();
            // Runs before the try block, so an exception from building the dataset reaches the
            // caller instead of producing an empty list.
            var dtSet_FMCSA = getDataSetNow(dot_number, mc_number, "");

            try
            {
                // An empty truck list is passed, so the violations come from the dataset alone.
                var sMSViolations = GetSMSViolations(new List<TrucksFromELD>(), dtSet_FMCSA);

                if (sMSViolations != null)
                {
                    List<string> inspectionUrls = new List<string>();
                    foreach (var items in sMSViolations)
                    {
                        var inspectionNumber = items.Number;
                        // The pattern needs at least three word characters in a row with a digit
                        // that is neither first nor last. For example, "123" and "AB12C" pass,
                        // while "12" and "ABC" fail. A null Number throws here, and the outer
                        // catch then returns the empty list.
                        var hasDigits = Regex.IsMatch(inspectionNumber, @"\w+[0-9]{1,}\w+");
                        if (hasDigits)
                        {
                            inspectionUrls.Add(getSAFERInspectionReportUrl(inspectionNumber));
                        }
                    }

                    List<string> extraStr = new List<string>();
                    List<List<string>> tableValues = new List<List<string>>();
                    List<List<string>> tableHeaders = new List<List<string>>();
                    if (inspectionUrls.Count > 0)
                    {
                        foreach (var inspURL in inspectionUrls)
                        {
                            try
                            {
                                // Each page is awaited before the next one starts, so the shared
                                // lists below are filled one report at a time, in URL order. A
                                // page that fails to load or parse is skipped without affecting
                                // the others.
                                await Task.Run(() =>
                                {
                                    HtmlWeb htmlWeb = new HtmlWeb();
                                    var htmlDoc = htmlWeb.Load(inspURL);
                                    // HtmlAgilityPack returns null when nothing matches, so a page
                                    // without tables throws in the loop below and is skipped by
                                    // the catch.
                                    var collections = htmlDoc.DocumentNode.SelectNodes("//table");

                                    foreach (var items in collections)
                                    {
                                        // A header row is any tr with more than one th cell; it
                                        // becomes the list of its trimmed cell texts. The width of
                                        // that list is what later decides which table a row
                                        // belongs to.
                                        var tbl_header = items.Descendants("tr")
                                        .Where(tr => tr.Elements("th").Count() > 1).
                                            Select(tr => tr.Elements("th").Select(td => td.InnerText.Trim()).ToList()).ToList();
                                        // A data row is any tr with more than one td cell, also
                                        // stored as trimmed texts, so single-cell layout rows are
                                        // dropped.
                                        var tbl_val = items.Descendants("tr")
                                        .Where(tr => tr.Elements("td").Count() > 1).
                                        Select(tr => tr.Elements("td").Select(td => td.InnerText.Trim()).ToList()).ToList();
                                        tableValues.AddRange(tbl_val);
                                        tableHeaders.AddRange(tbl_header);
                                        foreach (var s in items.Descendants("tr").Skip(0))
                                        {
                                            IEnumerable<HtmlNode> cells = s.Elements("td");
                                            var cells2 = s.Elements("th");
                                            foreach (var c in cells)
                                            {
                                                // Each entry is the cell's start offset in the page
                                                // source joined to its text, such as "1532_ABC",
                                                // which keeps identical texts from different cells
                                                // apart.
                                                extraStr.Add($"{c.InnerStartIndex}_{c.InnerText.Trim()}");
                                            }

                                        }
                                    }

                                });
                            }
                            catch
                            {
                            }
                        }
                    }

                    var trailerTable = new DataTable();
                    var drivers = new DataTable();
                    var truckTable = new DataTable();

                    // Tables are told apart only by width: five header cells for drivers, six for
                    // trailers and eight for vehicles. Data rows are matched by the same count, so
                    // a six-cell row from any table lands in the trailer table.
                    var driversHeaders = tableHeaders.Where(a => a.Count == 5).Select(a => a).ToList();
                    var trailerHeaders = tableHeaders.Where(a => a.Count == 6).Select(a => a).ToList();
                    var vehicleHeaders = tableHeaders.Where(a => a.Count == 8).Select(a => a).ToList();

                    if (driversHeaders != null)
                    {
                        if (driversHeaders.Count > 0)
                        {
                            // Column names come from the first header of that width found across
                            // all reports. If that header repeats a name, Columns.Add throws, and
                            // the outer catch returns an empty list.
                            foreach (var head in driversHeaders.First())
                            {
                                drivers.Columns.Add(head, typeof(string));
                            }

                            // Rows from every report are appended. Each row has exactly as many
                            // values as there are columns, because both were filtered by the same
                            // count.
                            foreach (var row in tableValues.Where(a => a.Count == 5).ToList())
                            {
                                drivers.Rows.Add(row.ToArray());
                            }
                        }
                    }

                    if (trailerHeaders != null)
                    {
                        if (trailerHeaders.Count > 0)
                        {
                            foreach (var head in trailerHeaders.First())
                            {
                                trailerTable.Columns.Add(head, typeof(string));
                            }

                            foreach (var row in tableValues.Where(a => a.Count == 6).ToList())
                            {
                                trailerTable.Rows.Add(row.ToArray());
                            }
                        }
                    }

                    if (vehicleHeaders != null)
                    {
                        if (vehicleHeaders.Count > 0)
                        {
                            foreach (var head in vehicleHeaders.First())
                            {
                                truckTable.Columns.Add(head, typeof(string));
                            }


                            foreach (var row in tableValues.Where(a => a.Count == 8).ToList())
                            {
                                truckTable.Rows.Add(row.ToArray());
                            }
                        }
                    }

                    // GroupBy yields each VIN once, even when it appears in several reports. If
                    // trailer rows exist but no header cell is named "VIN", this indexer throws,
                    // and the method returns the still-empty list.
                    var VINList = trailerTable.AsEnumerable().GroupBy(a => a["VIN"].ToString()).Select(a => a.Key).ToList();
                    foreach (string vin in VINList)
                    {
                        await Task.Run(() =>
                        {
                            // Lookups run one at a time, so the Add calls never overlap.
                            vehicles.Add(VehicleInfo.checkForVIN(vin, ""));
                        });
                    }
                }

                if (vehicles != null)
                {
                    if (vehicles.Count > 0)
                    {
                        var doTrailers = "";
                        var doTrucks = "";
                        // Trailers are inserted before trucks. Vehicles decoded as trailers go to
                        // the trailer table and all others to the truck table; each insert skips
                        // the VINs already in its own table.
                        try
                        {
                            await Task.Run(() =>
                            {
                                // Result blocks a pool thread until the insert finishes. Its
                                // failure surfaces as an AggregateException, which this catch
                                // absorbs, so the truck insert still runs. The type match is exact
                                // after trimming: "Trailer" or a null type goes to trucks.
                                doTrailers = InsertTrailers(vehicles.Where(a => a.VehicleType?.Trim() == "TRAILER").ToList()).Result;
                            });
                        }
                        catch
                        {
                        }

                        try
                        {
                            await Task.Run(() =>
                            {
                                doTrucks = InsertTrucks(vehicles.Where(a => a.VehicleType?.Trim() != "TRAILER").ToList()).Result;
                            });
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // The returned list holds every decoded vehicle, including those already on file and
            // so not inserted.
            return vehicles;
        }

        /// <summary>
        /// Inserts the given vehicles as trailers for the current carrier, filling fixed defaults
        /// for the fields a VIN lookup does not provide. It then refreshes the trailer data through
        /// Helper and returns "Done".
        /// </summary>
        public static async Task<string> InsertTrailers(List<VehicleInfo> TrailerVehicles)
        {
            var query = @"INSERT INTO tblTrailers (TrailerID,TrailVIN,TrailRegNumber,TrailNumber,OwnerID,TrailModel,
            TrailMake,TrailYear,TrailMC,TrailKey,TrailType,TrailStartDate,TrailEndDate,TrailTireSize,TrailTireCount,
            TrailStateReg,TrailRegExpDate,TrailInsuredThru,TrailInspectionDate,TrailInspectionStateDate,
            TrailInsuredLiabilityThru,TrailServiceIntervals)
            VALUES(NULL,@TrailVIN,@TrailRegNumber,@TrailNumber,@OwnerID,@TrailModel,
            @TrailMake,@TrailYear,@TrailMC,@TrailKey,@TrailType,@TrailStartDate,@TrailEndDate,@TrailTireSize,@TrailTireCount,
            @TrailStateReg,@TrailRegExpDate,@TrailInsuredThru,@TrailInspectionDate,@TrailInspectionStateDate,
            @TrailInsuredLiabilityThru,@TrailServiceIntervals)";

            // Used both as the carrier filter for existing VINs and as TrailMC on every new row.
            var carrier = Helper.carrier.Item1;
            List<frmSetupDepts.Trailers> trailers = new List<frmSetupDepts.Trailers>();
            try
            {
                // The stored VINs are trimmed and nulls are dropped, so the check below compares
                // against clean values.
                var existingTrailerList = ELNEBEX.DataAccess.getData.get_dt($"SELECT TRIM(TrailVIN) AS VIN FROM tblTrailers WHERE TrailMC = '{MySqlHelper.EscapeString(carrier ?? string.Empty)}'").AsEnumerable()
                    .Where(a => a.Field<string>("VIN") != null).Select(a => a.Field<string>("VIN")).ToList();
                // Matching is exact and case-sensitive, and the incoming VIN is not trimmed. A
                // stored "ABC1" does not block an incoming " ABC1" or "abc1". Two equal VINs in
                // the input both pass the check.
                foreach (var items in TrailerVehicles.Where(a => !existingTrailerList.Contains(a.VIN)).ToList())
                {
                    frmSetupDepts.Trailers trailer = new frmSetupDepts.Trailers();
                    try
                    {
                        // Plate and State may be null. A null VehicleNumber, Model, Make or Year
                        // throws, and only that vehicle is left out.
                        trailer.TrailVIN = items.VIN;
                        trailer.TrailRegNumber = items.Plate?.ToUpper().Trim();
                        trailer.TrailNumber = items.VehicleNumber.ToUpper().Trim();
                        trailer.OwnerID = null;
                        trailer.TrailModel = items.Model.ToUpper().Trim();
                        trailer.TrailMake = items.Make.ToUpper().Trim();
                        trailer.TrailYear = items.Year.ToUpper().Trim();
                        trailer.TrailMC = carrier;
                        // Carrier and trailer number joined by an underscore, so carrier "X" with
                        // number "T12" gives "X_T12".
                        trailer.TrailKey = $"{carrier}_{trailer.TrailNumber}"; //Trailer Number
                        // Trailers without a decoded body type default to "DRY VAN".
                        trailer.TrailType = items.TrailerBodyType == null ? "DRY VAN" : items.TrailerBodyType.ToUpper().Trim();
                        trailer.TrailStateReg = items.State?.ToUpper().Trim();
                        trailer.TrailTireSize = "295/75-R22.5";
                        trailer.TrailTireCount = "8";
                        // Start, registration expiry and insurance dates are set to today, and the
                        // inspection dates to one year earlier, all as yyyy-MM-dd text.
                        trailer.TrailStartDate = DateTime.Today.ToString("yyyy-MM-dd");
                        trailer.TrailEndDate = null;
                        trailer.TrailRegExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                        trailer.TrailInsuredThru = DateTime.Today.ToString("yyyy-MM-dd");
                        trailer.TrailInspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                        trailer.TrailInspectionStateDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                        trailer.TrailInsuredLiabilityThru = DateTime.Today.ToString("yyyy-MM-dd");
                        trailer.TrailServiceIntervals = "12000";
                        trailers.Add(trailer);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            // The insert is outside the try block, so a database error reaches the caller. It runs
            // as one parameterized call over the whole list.
            if (trailers.Count > 0)
                await DapperAccess.updateDataWithParamsMySQL(query, trailers, "");
            // These refresh calls run even when no trailer was inserted.
            Helper.updateDateFields("Trailers");
            Helper.get_trailers();
            return "Done";
        }

        /// <summary>
        /// Does the same as InsertTrailers for trucks. It differs in three ways: the query uses
        /// INSERT IGNORE, the default tire count is ten, and the start date is written as
        /// MM/dd/yyyy.
        /// </summary>
        public static async Task<string> InsertTrucks(List<VehicleInfo> TruckVehicles)
        {
            // INSERT IGNORE makes MySQL skip a row that breaks a unique key instead of failing the
            // whole call. MonthsActive is baked into the text as the current year and month in
            // yyyyMM form, fixed when the string is built.
            var query = $@"INSERT IGNORE INTO tblTrucks (TruckID,TrVIN,TrMake,TrModel,TrRegistration,TrYear,TrNumber,TrServiceIntervals,TrMC,TrKey,TrStartDate,TrEndDate,
            TrInspectionDate,TrInspectionStateDate,TrTireSize,TrTireCount, ELD_Provider,TrStateReg,MonthsActive,OwnerID,TrInsuredThru,TrInsuredLiabilityThru,TrExpDate)
            VALUES(NULL,@TrVIN,@TrMake,@TrModel,@TrRegistration,@TrYear,@TrNumber,@TrServiceIntervals,@TrMC,@TrKey,@TrStartDate,@TrEndDate,
            @TrInspectionDate,@TrInspectionStateDate,@TrTireSize,@TrTireCount,@ELD_Provider,@TrStateReg,'{DateTime.Today:yyyyMM}',@OwnerID,@TrInsuredThru,@TrInsuredLiabilityThru,@TrExpDate)";
            var carrier = Helper.carrier.Item1;
            List<frmSetupDepts.Trucks> trucks = new List<frmSetupDepts.Trucks>();
            try
            {
                // Same trimmed and non-null VIN list as for trailers, scoped to this carrier's
                // trucks.
                var existingTruckList = ELNEBEX.DataAccess.getData.get_dt("SELECT TRIM(TrVIN) AS VIN FROM tblTrucks WHERE TrMC = '" + MySqlHelper.EscapeString(carrier ?? string.Empty) + "'").AsEnumerable()
                    .Where(a => a.Field<string>("VIN") != null).Select(a => a.Field<string>("VIN")).ToList();
                foreach (var items in TruckVehicles.Where(a => !existingTruckList.Contains(a.VIN)).ToList())
                {
                    frmSetupDepts.Trucks truck = new frmSetupDepts.Trucks();
                    try
                    {
                        truck.TrVIN = items.VIN;
                        truck.TrRegistration = items.Plate?.ToUpper().Trim();
                        // As with trailers, a null VehicleNumber, Model, Make or Year leaves only
                        // this vehicle out.
                        truck.TrNumber = items.VehicleNumber.ToUpper().Trim();
                        truck.OwnerID = null;
                        truck.TrModel = items.Model.ToUpper().Trim();
                        truck.TrMake = items.Make.ToUpper().Trim();
                        truck.TrYear = items.Year.ToUpper().Trim();
                        truck.TrMC = carrier;
                        truck.TrKey = $"{carrier}_{truck.TrNumber}";
                        truck.TrStateReg = items.State?.ToUpper().Trim();
                        truck.TrTireSize = "295/75-R22.5";
                        truck.TrTireCount = "10";
                        // Unlike the other dates here, the start date uses the MM/dd/yyyy format.
                        truck.TrStartDate = DateTime.Today.ToString("MM/dd/yyyy");
                        truck.TrEndDate = null;
                        truck.TrExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                        truck.TrInsuredThru = DateTime.Today.ToString("yyyy-MM-dd");
                        truck.TrInspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                        truck.TrInspectionStateDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                        truck.TrInsuredLiabilityThru = DateTime.Today.ToString("yyyy-MM-dd");
                        truck.TrServiceIntervals = "12000";
                        trucks.Add(truck);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            // Outside the try block like the trailer insert, and skipped for an empty list. The
            // refresh calls below run either way.
            if (trucks.Count > 0)
                await DapperAccess.updateDataWithParamsMySQL(query, trucks, "");
            Helper.updateDateFields("Trucks");
            Helper.get_trucks();
            return "Done";
        }

    }
}
