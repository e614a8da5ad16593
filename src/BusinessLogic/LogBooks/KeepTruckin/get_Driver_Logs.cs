/*
 * Pulls driver log books, vehicles, fault codes and remaining hours from an ELD web API through
 * KeepTruckingAPI, reshapes them into DataTables and checks them against local driver, truck, load
 * and expense tables. get_Log_Books_KT flattens a page of log books into a nine-table DataSet,
 * which getAndAnalyseLogBooks_KT walks day by day to produce hours-of-service, paperwork and
 * inspection findings, each priced by getViolAndPenalty from the violation weight tables. The
 * getCurrentLocationAndHours overloads join local loads with API locations, faults and hours into
 * status rows or text lines. The WinForms helpers run these on BackgroundWorkers while pumping
 * messages until the work is done. tblTrucks, tblDrivers and Helper's driversLoc, trucksLoc and
 * loadsLoc are filled only while empty and then reused, while driverTruck is rebuilt by each
 * get_Log_Books_KT call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.time_settings;
using System.Text.RegularExpressions;
using ELNEBEX.BusinessLogic.formats;
using System.Drawing;
using ELNEBEX.BusinessLogic.address;

namespace ELNEBEX.BusinessLogic.LogBooks.KeepTruckin
{
    /// <summary>
    /// All working members are static, so the cached tables and the driverTruck list are shared by
    /// every caller in the process, not by instance.
    /// </summary>
    public class get_Driver_Logs
    {
        /// <summary>
        /// Cached truck rows, loaded by get_Log_Books_KT only while null or empty; once filled they
        /// are reused even when a later call passes a different _MC. The truckNumber_ELNEBEX and
        /// truckMakeModel_ELNEBEX properties of driverTruck_KT_ELNEBEX read it by TrVIN.
        /// </summary>
        public static DataTable tblTrucks;
        /// <summary>
        /// Cached driver rows, filled the same way. The SELECT uppercases DriverNumber and
        /// lowercases EmailAddress and ELD_UserName, so any Select against this table must use the
        /// same case to find a row.
        /// </summary>
        public static DataTable tblDrivers;

        private List<daysLogEvents> todayLogEvents = new List<daysLogEvents>();
        private BindingSource logLogs = new BindingSource();
        private BindingSource logVehicle = new BindingSource();
        private BindingSource logDrivers = new BindingSource();
        private BindingSource logRemarks = new BindingSource();
        private BindingSource logCycleRe = new BindingSource();
        private BindingSource logHOSViol = new BindingSource();
        private BindingSource logEvents = new BindingSource();
        private BindingSource logInspect = new BindingSource();
        private BindingSource logDefects = new BindingSource();

        public static DataSet dtLogs = new DataSet();

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal;
        /// null becomes an empty string. Example: O'Hara becomes O''Hara.
        /// </summary>
        private static string filterText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Prepares a value for the inside of a LIKE pattern: quotes are doubled first, then each
        /// wildcard or bracket character is wrapped in brackets so it matches literally. Example:
        /// 50%*[x] becomes 50[%][*][[]x[]].
        /// </summary>
        private static string filterLikeText(string value)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char c in filterText(value))
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') { sb.Append('[').Append(c).Append(']'); }
                else { sb.Append(c); }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Finds the first violation row whose description contains violationtoSearchFor within the
        /// exact violationGroup, and formats its section, points and two fines (total points times
        /// each per-point multiplier). Returns an empty string when no row matches, so callers that
        /// append the result add nothing.
        /// </summary>
        public static String getViolAndPenalty(DataTable violation_List, String violationtoSearchFor, String violationGroup, Double internalFineMultiplier, Double externalFineMultiplier)
        {
            String txt = "";

            var violationLine = violation_List.Select("Violation_Description_Shown_On_Examination_Report LIKE '%" + filterLikeText(violationtoSearchFor) + "%' AND Violation_Group_Description = '" + filterText(violationGroup) + "'");
            if (violationLine.Count() > 0)
            {
                // Only the first matching row is used; when several descriptions contain the
                // search text, table order decides which one prices the finding.
                var weightLine = violationLine[0]["Violation_Severity_Weight"].ToString();
                var weightSection = violationLine[0]["Section"].ToString();

                int totalWeight = 0;
                int standardWeight = 0;
                int oosWeight = 0;
                // A weight written like 7+2(OOS) is split into a standard part and an
                // out-of-service part: removing (OOS) and splitting on + gives 7 and 2, for a
                // total of 9.
                if (weightLine.ToLower().Contains("oos"))
                {
                    var weightLineTerms = weightLine.Replace("(OOS)", "").Trim().Split('+');
                    // With no + only one term remains and both parts stay 0, so that row yields
                    // zero points and zero fines.
                    if (weightLineTerms.Length > 1)
                    {
                        Int32.TryParse(weightLineTerms[0].Trim(), out standardWeight);
                        Int32.TryParse(weightLineTerms[1].Trim(), out oosWeight);
                    }
                }
                else
                {
                    // A weight that does not parse leaves standardWeight at 0 instead of throwing.
                    Int32.TryParse(weightLine.Trim(), out standardWeight);
                }
                totalWeight = standardWeight + oosWeight;
                // With 9 points and multipliers 15 and 100 the two penalty lines read 9 X $ 15.00
                // = $ 135.00 and 9 X $ 100.00 = $ 900.00, each figure passed through spaceFormat
                // with widths 3, 8 and 11. The OUT OF SERVICE part appears only when oosWeight is
                // above zero, and the singular POINT is used for exactly one point.
                txt = "\nSAFETY POINT" + (standardWeight == 1 ? "" : "S") + ": " + standardWeight + (oosWeight > 0 ? (" : OUT OF SERVICE POINT" + (oosWeight == 1 ? "" : "S") + ": " + oosWeight + "  : TOTAL POINTS : " + totalWeight) : "") + "\n  VIOLATION: Section " + weightSection + ": " + violationGroup + " : " + violationtoSearchFor + "\n  : Violation Penalty (Company Inspection)   (Points X Dollar Amount Per Point) => " + new spaceFormat(totalWeight.ToString(), 3).RetStringWithSpaces_PreStr + " X " + new spaceFormat(internalFineMultiplier.ToString("$ #,##0.00"), 8).RetStringWithSpaces_PreStr + " = " + new spaceFormat((totalWeight * internalFineMultiplier).ToString("$ #,##0.00"), 11).RetStringWithSpaces_PreStr + "\n  : Violation Penalty (DOT/FMCSA Inspection) (Points X Dollar Amount Per Point) => " + new spaceFormat(totalWeight.ToString(), 3).RetStringWithSpaces_PreStr + " X " + new spaceFormat(externalFineMultiplier.ToString("$ #,##0.00"), 8).RetStringWithSpaces_PreStr + " = " + new spaceFormat((totalWeight * externalFineMultiplier).ToString("$ #,##0.00"), 11).RetStringWithSpaces_PreStr + "\n";
            }

            return txt;
        }

        /// <summary>
        /// Turns one page of log books into a DataSet of nine named tables, LogBook plus eight
        /// child tables keyed by id_logBook, linked by DataRelations. When logDataToAnalyse is null
        /// it fetches page 1 itself with the given key and MC. A failure while loading the cached
        /// tables returns an empty DataSet; later failures return whatever tables were added so
        /// far, and getAndAnalyseLogBooks_KT treats a DataSet with no tables as no logs.
        /// </summary>
        public static DataSet get_Log_Books_KT(KeepTruckingAPI.LogBooks_Get logDataToAnalyse, string API_Key, string eld_provider, string _MC)
        {
            DataSet dsToReturn = new DataSet();
            try
            {
                // The caches are queried only while empty, so the first caller's _MC decides their
                // content for the rest of the process.
                if (tblTrucks == null || tblTrucks.Rows.Count < 1)
                {
                    tblTrucks = ELNEBEX.DataAccess.getData.get_dt("SELECT TrNumber,TrVIN,TrMake,TrModel,ELD_TruckID_Number FROM tblTrucks WHERE TrMC = '" + _MC + "'");
                }
                if (tblDrivers == null || tblDrivers.Rows.Count < 1)
                {
                    tblDrivers = ELNEBEX.DataAccess.getData.get_dt("SELECT UPPER(DriverNumber) AS DriverNumber,LOWER(EmailAddress) AS EmailAddress,FullName,CellPhone,FirstName,LastName,LOWER(ELD_UserName) AS ELD_UserName, FuelCard,FuelCard_2,FuelCard_By,FuelCard_2_By,ELD_DriverID_Number FROM tblDrivers WHERE MC_Number = '" + _MC + "'");
                }
            }
            catch
            {
                // A database failure here ends the call with an empty DataSet before the API is
                // contacted.
                return dsToReturn;
            }

            try
            {
                KeepTruckingAPI.LogBooks_Get logData = logDataToAnalyse;
                if (logDataToAnalyse == null)
                {
                    // Fetches the first page with empty filters through getKT_Log.
                    logData = KeepTruckingAPI.getKT_Log("", "", API_Key, _MC, "1", "");
                }

                if (logData == null && logData.pagination == null)
                {
                    return dsToReturn;
                }

                // driverTruck is static and reset here, so after this call it reflects only the
                // log books of this call.
                driverTruck = new List<driverTruck_KT_ELNEBEX>();

                // Column order must match the positional Rows.Add in the loop below; a new column
                // needs its value inserted at the same position there.
                DataTable tblLogs = new DataTable();
                tblLogs.Columns.Add("id", typeof(Int32));
                tblLogs.Columns.Add("date", typeof(string));
                tblLogs.Columns.Add("total_miles", typeof(string));
                tblLogs.Columns.Add("metric_units", typeof(Boolean));
                tblLogs.Columns.Add("driver_signed_at", typeof(string));
                tblLogs.Columns.Add("driver_signature_url", typeof(string));
                tblLogs.Columns.Add("time_zone", typeof(string));
                tblLogs.Columns.Add("cycle", typeof(string));
                tblLogs.Columns.Add("driver_first_name", typeof(string));
                tblLogs.Columns.Add("driver_last_name", typeof(string));
                tblLogs.Columns.Add("carrier_name", typeof(string));
                tblLogs.Columns.Add("carrier_street", typeof(string));
                tblLogs.Columns.Add("carrier_city", typeof(string));
                tblLogs.Columns.Add("carrier_state", typeof(string));
                tblLogs.Columns.Add("carrier_zip", typeof(string));
                tblLogs.Columns.Add("terminal_street", typeof(object));
                tblLogs.Columns.Add("terminal_city", typeof(object));
                tblLogs.Columns.Add("terminal_state", typeof(object));
                tblLogs.Columns.Add("terminal_zip", typeof(object));
                tblLogs.Columns.Add("notes", typeof(object));
                tblLogs.Columns.Add("driver_company_id", typeof(object));
                tblLogs.Columns.Add("origin", typeof(object));
                tblLogs.Columns.Add("destination", typeof(object));
                tblLogs.Columns.Add("exception_24_hour_restart", typeof(Boolean));
                tblLogs.Columns.Add("exception_8_hour_break", typeof(Boolean));
                tblLogs.Columns.Add("exception_wait_time", typeof(Boolean));
                tblLogs.Columns.Add("exception_short_haul", typeof(Boolean));
                tblLogs.Columns.Add("short_haul", typeof(Boolean));
                tblLogs.Columns.Add("eld_mode", typeof(string));
                tblLogs.Columns.Add("trailer_numbers", typeof(string));
                tblLogs.Columns.Add("shipping_docs", typeof(string));
                tblLogs.Columns.Add("vehicle_numbers", typeof(string));
                tblLogs.Columns.Add("off_duty_duration", typeof(Int32));
                tblLogs.Columns.Add("on_duty_duration", typeof(Int32));
                tblLogs.Columns.Add("sleeper_duration", typeof(Int32));
                tblLogs.Columns.Add("driving_duration", typeof(Int32));
                tblLogs.Columns.Add("waiting_duration", typeof(Int32));
                // The _str columns hold the displayTimeLeft renderings of the second counts in the
                // matching duration columns.
                tblLogs.Columns.Add("off_duty_duration_str", typeof(string));
                tblLogs.Columns.Add("on_duty_duration_str", typeof(string));
                tblLogs.Columns.Add("sleeper_duration_str", typeof(string));
                tblLogs.Columns.Add("driving_duration_str", typeof(string));
                tblLogs.Columns.Add("waiting_duration_str", typeof(string));

                // Every child table ends with id_logBook, the parent log's id, which the relations
                // built at the end join to LogBook.id.
                DataTable tblLogVehicles = new DataTable();
                tblLogVehicles.Columns.Add("id", typeof(Int32));
                tblLogVehicles.Columns.Add("number", typeof(string));
                tblLogVehicles.Columns.Add("year", typeof(string));
                tblLogVehicles.Columns.Add("make", typeof(string));
                tblLogVehicles.Columns.Add("model", typeof(string));
                tblLogVehicles.Columns.Add("vin", typeof(string));
                tblLogVehicles.Columns.Add("metric_units", typeof(Boolean));
                tblLogVehicles.Columns.Add("id_logBook", typeof(Int32));

                DataTable tblLogDrivers = new DataTable();
                tblLogDrivers.Columns.Add("id", typeof(Int32));
                tblLogDrivers.Columns.Add("first_name", typeof(string));
                tblLogDrivers.Columns.Add("last_name", typeof(string));
                tblLogDrivers.Columns.Add("username", typeof(string));
                tblLogDrivers.Columns.Add("email", typeof(object));
                tblLogDrivers.Columns.Add("driver_company_id", typeof(object));
                tblLogDrivers.Columns.Add("status", typeof(string));
                tblLogDrivers.Columns.Add("role", typeof(string));
                tblLogDrivers.Columns.Add("id_logBook", typeof(Int32));

                DataTable tblLogRemarks = new DataTable();
                tblLogRemarks.Columns.Add("id", typeof(Int32));
                tblLogRemarks.Columns.Add("time", typeof(string));
                tblLogRemarks.Columns.Add("notes", typeof(string));
                tblLogRemarks.Columns.Add("location", typeof(string));
                tblLogRemarks.Columns.Add("id_logBook", typeof(Int32));

                DataTable tblLogCycleRestarts = new DataTable();
                tblLogCycleRestarts.Columns.Add("id", typeof(Int32));
                tblLogCycleRestarts.Columns.Add("start_time", typeof(string));
                tblLogCycleRestarts.Columns.Add("end_time", typeof(string));
                tblLogCycleRestarts.Columns.Add("type", typeof(string));
                tblLogCycleRestarts.Columns.Add("name", typeof(string));
                tblLogCycleRestarts.Columns.Add("id_logBook", typeof(Int32));

                DataTable tblLogHOSViolations = new DataTable();
                tblLogHOSViolations.Columns.Add("id", typeof(Int32));
                tblLogHOSViolations.Columns.Add("type", typeof(string));
                tblLogHOSViolations.Columns.Add("name", typeof(string));
                tblLogHOSViolations.Columns.Add("start_time", typeof(string));
                tblLogHOSViolations.Columns.Add("end_time", typeof(string));
                tblLogHOSViolations.Columns.Add("id_logBook", typeof(Int32));

                // Event ids are Int64, unlike the Int32 ids of the other tables.
                DataTable tblLogEvents = new DataTable();
                tblLogEvents.Columns.Add("id", typeof(Int64));
                tblLogEvents.Columns.Add("type", typeof(string));
                tblLogEvents.Columns.Add("notes", typeof(object));
                tblLogEvents.Columns.Add("location", typeof(string));
                tblLogEvents.Columns.Add("start_time", typeof(string));
                tblLogEvents.Columns.Add("end_time", typeof(string));
                tblLogEvents.Columns.Add("id_logBook", typeof(Int32));

                DataTable tblLogInspections = new DataTable();
                tblLogInspections.Columns.Add("id", typeof(Int32));
                tblLogInspections.Columns.Add("date", typeof(string));
                tblLogInspections.Columns.Add("time", typeof(string));
                tblLogInspections.Columns.Add("odometer", typeof(string));
                tblLogInspections.Columns.Add("carrier_name", typeof(string));
                tblLogInspections.Columns.Add("vehicle_number", typeof(string));
                tblLogInspections.Columns.Add("location", typeof(string));
                tblLogInspections.Columns.Add("city", typeof(string));
                tblLogInspections.Columns.Add("state", typeof(string));
                tblLogInspections.Columns.Add("status", typeof(string));
                tblLogInspections.Columns.Add("mechanic_signed_at", typeof(string));
                tblLogInspections.Columns.Add("mechanic_signature_url", typeof(string));
                tblLogInspections.Columns.Add("driver_signed_at", typeof(string));
                tblLogInspections.Columns.Add("driver_signature_url", typeof(string));
                tblLogInspections.Columns.Add("reviewer_signed_at", typeof(string));
                tblLogInspections.Columns.Add("reviewer_signature_url", typeof(string));
                tblLogInspections.Columns.Add("id_logBook", typeof(Int32));
                DataTable tblLogDefects = new DataTable();
                tblLogDefects.Columns.Add("id", typeof(Int32));
                tblLogDefects.Columns.Add("area", typeof(string));
                tblLogDefects.Columns.Add("category", typeof(string));
                tblLogDefects.Columns.Add("notes", typeof(string));
                tblLogDefects.Columns.Add("id_logBook", typeof(Int32));

                // Each log gives one LogBook row, then one child row per vehicle, driver,
                // co-driver, remark, cycle restart, HOS violation, event, inspection report and
                // defect, each tagged with the log id.
                foreach (var myLog in logData.logs)
                {
                    var thisLog = myLog.log;
                    tblLogs.Rows.Add(thisLog.id, thisLog.date, thisLog.total_miles, thisLog.metric_units, thisLog.driver_signed_at, thisLog.driver_signature_url, thisLog.time_zone, thisLog.cycle, thisLog.driver_first_name, thisLog.driver_last_name, thisLog.carrier_name, thisLog.carrier_street, thisLog.carrier_city, thisLog.carrier_state, thisLog.carrier_zip, thisLog.terminal_street, thisLog.terminal_city, thisLog.terminal_state, thisLog.terminal_zip, thisLog.notes, thisLog.driver_company_id, thisLog.origin, thisLog.destination, thisLog.exception_24_hour_restart, thisLog.exception_8_hour_break, thisLog.exception_wait_time, thisLog.exception_short_haul, thisLog.short_haul, thisLog.eld_mode, thisLog.trailer_numbers, thisLog.shipping_docs, thisLog.vehicle_numbers, thisLog.off_duty_duration, thisLog.on_duty_duration, thisLog.sleeper_duration, thisLog.driving_duration, thisLog.waiting_duration, KeepTruckingAPI.displayTimeLeft(thisLog.off_duty_duration.ToString()), KeepTruckingAPI.displayTimeLeft(thisLog.on_duty_duration.ToString()), KeepTruckingAPI.displayTimeLeft(thisLog.sleeper_duration.ToString()), KeepTruckingAPI.displayTimeLeft(thisLog.driving_duration.ToString()), KeepTruckingAPI.displayTimeLeft(thisLog.waiting_duration.ToString()));

                    int nOfVehicles = thisLog.vehicles.Count();
                    for (int i = 0; i < nOfVehicles; i++)
                    {
                        var myVeh = thisLog.vehicles[i].vehicle;
                        tblLogVehicles.Rows.Add(myVeh.id, myVeh.number, myVeh.year, myVeh.make, myVeh.model, myVeh.vin, myVeh.metric_units, thisLog.id);
                    }

                    var myDriver = myLog.log.driver;
                    // The primary driver is added before this log's co-drivers, so in insertion
                    // order the first LogDrivers row for a log id is the primary driver;
                    // getAndAnalyseLogBooks_KT reads the first row for each log.
                    tblLogDrivers.Rows.Add(myDriver.id, myDriver.first_name, myDriver.last_name, myDriver.username, myDriver.email, myDriver.driver_company_id, myDriver.status, myDriver.role, thisLog.id);


                    // Keeps one driverTruck entry per distinct driver email, so the first log seen
                    // for an email supplies the truck number, VIN and make/model. A missing
                    // vehicle, make or model throws inside the inner try and leaves the remaining
                    // truck fields blank.
                    var driverLine = driverTruck.Where(b => b.driverEmail_KT == myDriver.email).ToList();
                    if (!driverLine.Select(c => c.driverEmail_KT).ToList().Contains(myDriver.email))
                    {
                        String theTruckNumber = "";
                        String theTruckVIN = "";
                        String theTruckMakeModel = "";
                        if (myLog.log.vehicles != null)
                        {
                            try
                            {
                                theTruckNumber = myLog.log.vehicles[0].vehicle.number;
                                theTruckVIN = myLog.log.vehicles[0].vehicle.vin;
                                theTruckMakeModel = myLog.log.vehicles[0].vehicle.make.ToUpper() + " " + myLog.log.vehicles[0].vehicle.model.ToUpper();
                            }
                            catch { }
                        }
                        // driverNumber_KT takes the ELD company id, and the name is built as
                        // uppercase first and last name.
                        driverTruck.Add(new driverTruck_KT_ELNEBEX { driverNumber_KT = myDriver.driver_company_id, driverEmail_KT = myDriver.email, driverName_KT = myDriver.first_name.ToUpper() + " " + myDriver.last_name.ToUpper(), truckNumber_KT = theTruckNumber, truckVIN_KT = theTruckVIN, truckMakeModel_KT = theTruckMakeModel });
                    }

                    // Each child collection has its own try, so a null or malformed collection
                    // only leaves that table without rows for this log; remarks, events,
                    // inspections and defects also guard each item, so one bad item skips only
                    // itself.
                    try
                    {
                        var co_drivers = myLog.log.co_drivers;
                        foreach (var co_driving in co_drivers)
                        {
                            var co_driver = co_driving.co_driver;
                            tblLogDrivers.Rows.Add(co_driver.id, co_driver.first_name, co_driver.last_name, co_driver.username, co_driver.email, co_driver.driver_company_id, co_driver.status, co_driver.role, thisLog.id);
                        }
                    }
                    catch { }

                    try
                    {
                        var log_remarks = myLog.log.remarks;
                        foreach (var remarking in log_remarks)
                        {
                            try
                            {
                                var remark = remarking.remark;
                                tblLogRemarks.Rows.Add(remark.id, remark.time, remark.notes, remark.location, thisLog.id);
                            }
                            catch { }
                        }
                    }
                    catch { }
                    try
                    {
                        var cycle_restarts = myLog.log.cycle_restarts;
                        foreach (var cycle_restarting in cycle_restarts)
                        {
                            var cycle_restart = cycle_restarting.cycle_restart;
                            tblLogCycleRestarts.Rows.Add(cycle_restart.id, cycle_restart.start_time, cycle_restart.end_time, cycle_restart.type, cycle_restart.name, thisLog.id);
                        }
                    }
                    catch { }
                    try
                    {
                        var hosViolations = myLog.log.hos_violations;
                        foreach (var hosViolating in hosViolations)
                        {
                            var hosViolation = hosViolating.hos_violation;
                            tblLogHOSViolations.Rows.Add(hosViolation.id, hosViolation.type, hosViolation.name, hosViolation.start_time, hosViolation.end_time, thisLog.id);
                        }
                    }
                    catch { }
                    try
                    {
                        var events = myLog.log.events;

                        foreach (var thisEvent in events)
                        {
                            try
                            {
                                var eventt = thisEvent.eventt;
                                tblLogEvents.Rows.Add(eventt.id, eventt.type, eventt.notes, eventt.location, eventt.start_time, eventt.end_time, thisLog.id);
                            }
                            catch { }
                        }
                    }
                    catch { }
                    try
                    {
                        var inspectReports = myLog.log.inspection_reports;
                        foreach (var inspectReport in inspectReports)
                        {
                            try
                            {
                                var theInspectreport = inspectReport.inspection_report;
                                tblLogInspections.Rows.Add(theInspectreport.id, theInspectreport.date, theInspectreport.time, theInspectreport.odometer, theInspectreport.carrier_name, theInspectreport.vehicle_number, theInspectreport.location, theInspectreport.city, theInspectreport.state, theInspectreport.status, theInspectreport.mechanic_signed_at, theInspectreport.mechanic_signature_url, theInspectreport.driver_signed_at, theInspectreport.driver_signature_url, theInspectreport.reviewer_signed_at, theInspectreport.reviewer_signature_url, thisLog.id);
                            }
                            catch { }
                        }
                    }
                    catch { }
                    // Defects are collected in a second pass over the same inspection reports; a
                    // report whose defects list is null throws outside the inner try and skips the
                    // remaining reports of this log.
                    try
                    {
                        var inspectReports = myLog.log.inspection_reports;
                        foreach (var inspectReport in inspectReports)
                        {
                            var defects = inspectReport.inspection_report.defects;
                            foreach (var defect_ in defects)
                            {
                                try
                                {
                                    var defect = defect_.defect;
                                    tblLogDefects.Rows.Add(defect.id, defect.area, defect.category, defect.notes, thisLog.id);
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }

                }

                // Tables are added in a fixed order and renamed by index; the names LogBook,
                // LogDrivers, LogHOSViolations, LogEvents, LogInspections and LogDefects are the
                // ones getAndAnalyseLogBooks_KT looks up.
                try
                {
                    dsToReturn.Tables.Add(tblLogs);
                    dsToReturn.Tables[0].TableName = "LogBook";

                    dsToReturn.Tables.Add(tblLogVehicles);
                    dsToReturn.Tables[1].TableName = "LogVehicles";

                    dsToReturn.Tables.Add(tblLogDrivers);
                    dsToReturn.Tables[2].TableName = "LogDrivers";

                    dsToReturn.Tables.Add(tblLogRemarks);
                    dsToReturn.Tables[3].TableName = "LogRemarks";

                    dsToReturn.Tables.Add(tblLogCycleRestarts);
                    dsToReturn.Tables[4].TableName = "LogCycleRestarts";

                    dsToReturn.Tables.Add(tblLogHOSViolations);
                    dsToReturn.Tables[5].TableName = "LogHOSViolations";

                    dsToReturn.Tables.Add(tblLogEvents);
                    dsToReturn.Tables[6].TableName = "LogEvents";

                    dsToReturn.Tables.Add(tblLogInspections);
                    dsToReturn.Tables[7].TableName = "LogInspections";

                    dsToReturn.Tables.Add(tblLogDefects);
                    dsToReturn.Tables[8].TableName = "LogDefects";

                    // Relations created with the default constraint setting add a unique
                    // constraint on LogBook.id and a foreign key on each child, so a duplicate log
                    // id or a child whose id_logBook has no parent throws here; the catch then
                    // leaves all tables in place with only the relations made so far.
                    // relationEvents passes false and creates no constraints.
                    dsToReturn.Relations.Add(new DataRelation("relationVehicles", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogVehicles"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationDrivers", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogDrivers"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationRemarks", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogRemarks"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationCycleRestarts", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogCycleRestarts"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationHOSViolations", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogHOSViolations"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationEvents", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogEvents"].Columns["id_logBook"], false));
                    dsToReturn.Relations.Add(new DataRelation("relationInspections", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogInspections"].Columns["id_logBook"]));
                    dsToReturn.Relations.Add(new DataRelation("relationDefects", dsToReturn.Tables["LogBook"].Columns["id"], dsToReturn.Tables["LogDefects"].Columns["id_logBook"]));
                }
                catch { }
            }
            catch { }

            return dsToReturn;
        }

        /// <summary>
        /// Row type for the fleet status grid; a list of these is turned into the table that
        /// logBook_update_info binds and styles by property name.
        /// </summary>
        public class driver_ELD_status_update
        {
            public string Driver_Number { get; set; }
            public string Truck_Number { get; set; }
            public string Driver_Name { get; set; }
            public string Current_Phone { get; set; }
            public string Current_Phone_Provider { get; set; }
            public string Current_Email { get; set; }
            public string Driver_Speed { get; set; }
            public string Current_Duty_Status { get; set; }
            public string Driver_Location { get; set; }
            public string Driver_LocationTimeStamp { get; set; }
            public string Current_Event_And_Since { get; set; }
            public string Shipping_Documents { get; set; }
            public Int32 Number_Of_Vehicle_Fault_Codes { get; set; }
            /// <summary>
            /// These display strings are computed on every read from the matching _Src second
            /// counts through displayTimeLeft, so callers set the _Src properties, never these.
            /// </summary>
            public string Time_To_Next_Break { get { return KeepTruckingAPI.displayTimeLeft(Time_To_Next_Break_Src.ToString()); } }
            public string Remaining_Drive_Time { get { return KeepTruckingAPI.displayTimeLeft(Remaining_Drive_Time_Src.ToString()); } }
            public string Remaining_Cycle_Time { get { return KeepTruckingAPI.displayTimeLeft(Remaining_Cycle_Time_Src.ToString()); } }
            public string Remaining_Shift_Time { get { return KeepTruckingAPI.displayTimeLeft(Remaining_Shift_Time_Src.ToString()); } }
            public string Next_Stop { get; set; }
            public string Next_Stop_Message { get; set; }
            public string Last_Stop { get; set; }
            public string Last_Stop_Message { get; set; }
            public Int32 Time_To_Next_Break_Src { get; set; }
            public Int32 Remaining_Drive_Time_Src { get; set; }
            public Int32 Remaining_Cycle_Time_Src { get; set; }
            public Int32 Remaining_Shift_Time_Src { get; set; }
            public string Truck_Odometer { get; set; }
            public string Driver_LocationLatLon { get; set; }
            public string Distance { get; set; }
            public string Driving_Time { get; set; }
            /// <summary>
            /// Reads the clock on every access, so it shows when the value was read, not when the
            /// row was filled.
            /// </summary>
            public string Last_Update { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }
            public List<string> Vehicle_Fault_Codes { get; set; }
            public List<string> Driver_Performance_Events { get; set; }
            public string error_Driver { get; set; }
            public string error_Truck { get; set; }
        }

        /// <summary>
        /// One ELD user; driverID_ELNEBEX is filled later in getLocationHOS_Faults_KT when a local
        /// driver matches by email or user name.
        /// </summary>
        public class drivers_ELD
        {
            public string driverName_ELD { get; set; }
            public string driverEmail_ELD { get; set; }
            public long driverID_ELD { get; set; }
            public string driverUserName_ELD { get; set; }
            public string driverUserName_ELNEBEX { get; set; }
            public string driverCompanyID_ELD { get; set; }
            public string driverID_ELNEBEX { get; set; }
        }
        /// <summary>
        /// One ELD vehicle that has an ELD device, plus its current driver; the _ELNEBEX fields are
        /// filled by the VIN and ELD_ID matching passes, and driverID_ELD is -1 when the vehicle
        /// has no current driver.
        /// </summary>
        public class trucks_ELD
        {
            public string truck_ELD_Number { get; set; }
            public string truckName_ELD { get; set; }
            public string truckName_ELNEBEX { get; set; }
            public long truckID_ELD { get; set; }
            public string truckCompanyID_ELD { get; set; }
            public string truckID_ELNEBEX { get; set; }
            public string truckVIN_ELD { get; set; }
            public string truckVIN_ELNEBEX { get; set; }
            public long driverID_ELD { get; set; }
            public string driverCompanyID_ELD { get; set; }
            public string driverEmail_ELD { get; set; }
            public string driverUserName_ELD { get; set; }
            public string driverID_ELNEBEX { get; set; }
        }
        /// <summary>
        /// Result of getLocationHOS_Faults_KT: the location, fault and availability entries of a
        /// single matched truck and driver, or all three null when nothing was selected.
        /// </summary>
        public class HOS_Location_Faults
        {
            public List<KeepTruckingAPI.Vehicle_Vehicle> _vehicleLocation { get; set; }
            public List<KeepTruckingAPI.Fault_Codes> _vehicleFaults { get; set; }
            public List<KeepTruckingAPI.User_available_times> _availTimes { get; set; }
        }
        
        /// <summary>
        /// Loads the API key from tblAPI when none is given, pulls ELD users, vehicles, fault
        /// codes, available times and current locations, and matches ELD drivers and trucks to
        /// local rows. It then returns the faults, location and hours of the selected truck and
        /// driver. A blank provider or key returns an empty object, and any failure in the final
        /// selection also returns a new empty object.
        /// </summary>
        public static HOS_Location_Faults getLocationHOS_Faults_KT(string ELD_Provider, string API_Key, string _MC)
        {
            string logTruckID = "2814";
            string logDriverID = "L0001";

            if (API_Key == "")
            {
                // Uses the key of the first tblAPI row for this MC and provider.
                DataTable dtAPI = ELNEBEX.DataAccess.getData.get_dt("SELECT API FROM tblAPI WHERE MC_Number = '" + _MC + "' AND Provider = '" + ELD_Provider + "'");
                if (dtAPI.Rows.Count > 0) { API_Key = dtAPI.Rows[0]["API"].ToString(); }
            }

            HOS_Location_Faults hosLocationFaults = new HOS_Location_Faults();
            if (ELD_Provider == "" || API_Key == "")
            {
                return hosLocationFaults;
            }

            List<drivers_ELD> theDrivers__ELD = new List<drivers_ELD>();
            List<trucks_ELD> theTrucks__ELD = new List<trucks_ELD>();

            KeepTruckingAPI.Users_Get eldUsers = KeepTruckingAPI.getKT_Users("", API_Key, _MC, "1");

            KeepTruckingAPI.get_Vehicle_Lists eldVehicles = KeepTruckingAPI.getKT_Vehicle_Lists("", API_Key, _MC, "1");

            KeepTruckingAPI.get_Fault_Codes eldFaultCodes = KeepTruckingAPI.getKT_FaultCodes("", API_Key, _MC);

            var eldHosViolations = KeepTruckingAPI.getKT_HOSViolations("", API_Key, _MC);

            var eldHoursOfService = KeepTruckingAPI.getKT_HoursOfService("", API_Key, _MC);

            KeepTruckingAPI.available_times eldAvailableTimes = KeepTruckingAPI.getKT_AvailableTimes("", API_Key, _MC, "1");

            KeepTruckingAPI.VehicleLocation_Get eldVehicleLocations = KeepTruckingAPI.getKT_CurrentLocation("", API_Key, _MC);

            DataTable theTrucks = ELNEBEX.DataAccess.getData.get_dt("SELECT TrVIN,TrNumber,ELD_ID,TrMake,TrModel FROM tblTrucks WHERE TrMC = '" + _MC + "'");
            DataTable theDrivers = ELNEBEX.DataAccess.getData.get_dt("SELECT FullName,DriverNumber,LOWER(EmailAddress) AS EmailAddress,FuelCard,FuelCard_2,ELD_UserName FROM tblDrivers WHERE MC_Number = '" + _MC + "'");

            //Get Drivers
            theDrivers__ELD = eldUsers.users.Where(d => d.user != null).Select(d => new drivers_ELD { driverName_ELD = d.user.first_name + " " + d.user.last_name, driverID_ELD = d.user.id, driverCompanyID_ELD = d.user.driver_company_id, driverEmail_ELD = (d.user.email == null ? "" : d.user.email.ToLower()), driverUserName_ELD = (d.user.username == null ? "" : d.user.username.ToLower()) }).ToList();
            //Get Trucks
            theTrucks__ELD = eldVehicles.vehicles.Where(d => d.vehicle != null && d.vehicle.eld_device != null && d.vehicle.eld_device.identifier != null).Select(d => new trucks_ELD { truckName_ELD = d.vehicle.make + " " + d.vehicle.model, truckCompanyID_ELD = d.vehicle.company_id, truckVIN_ELD = d.vehicle.vin, truckID_ELD = d.vehicle.id, driverID_ELD = (d.vehicle.current_driver == null || string.IsNullOrWhiteSpace(d.vehicle.current_driver.id.ToString()) ? (-1) : d.vehicle.current_driver.id), driverEmail_ELD = (d.vehicle.current_driver != null && (d.vehicle.current_driver.email != null && !string.IsNullOrWhiteSpace(d.vehicle.current_driver.email)) ? d.vehicle.current_driver.email : ""), driverCompanyID_ELD = (d.vehicle.current_driver != null && (d.vehicle.current_driver.driver_company_id != null && !string.IsNullOrWhiteSpace(d.vehicle.current_driver.driver_company_id)) ? d.vehicle.current_driver.driver_company_id : ""), truck_ELD_Number = (d.vehicle.eld_device.identifier != null && !string.IsNullOrWhiteSpace(d.vehicle.eld_device.identifier) ? d.vehicle.eld_device.identifier : ""), driverUserName_ELD = (d.vehicle.current_driver != null && (d.vehicle.current_driver.username != null && !string.IsNullOrWhiteSpace(d.vehicle.current_driver.username)) ? d.vehicle.current_driver.username : "") }).ToList();

            //Match ELD Drivers with ELNEBEX Drivers
            foreach (var driver__ELD in theDrivers__ELD)
            {
                // The ELD email is tried against both EmailAddress and ELD_UserName; only when
                // neither matches is the ELD user name tried against ELD_UserName. EmailAddress is
                // lowercased by the SELECT and the ELD email and user name were lowercased when
                // the list was built, and the first matching row wins.
                DataRow[] dtMatchingDrivers = theDrivers.Select("EmailAddress = '" + filterText(driver__ELD.driverEmail_ELD) + "' OR ELD_UserName = '" + filterText(driver__ELD.driverEmail_ELD) + "'");
                if (dtMatchingDrivers.Count() > 0)
                {
                    driver__ELD.driverID_ELNEBEX = dtMatchingDrivers[0]["DriverNumber"].ToString();
                }
                else if (dtMatchingDrivers.Count() < 1)
                {
                    dtMatchingDrivers = theDrivers.Select("ELD_UserName = '" + filterText(driver__ELD.driverUserName_ELD) + "'");
                    if (dtMatchingDrivers.Count() > 0)
                    {
                        driver__ELD.driverID_ELNEBEX = dtMatchingDrivers[0]["DriverNumber"].ToString();
                    }
                }
            }

            //Match ELD Trucks and their current Drivers with ELNEBEX
            foreach (var truck__ELD in theTrucks__ELD)
            {
                // First pass: a truck matched by exact VIN gets its local TrNumber, and the same
                // loop matches the vehicle's current driver the same way drivers are matched
                // above.
                DataRow[] dtMatchingTrucks = theTrucks.Select("TrVIN = '" + filterText(truck__ELD.truckVIN_ELD) + "'");
                if (dtMatchingTrucks.Count() > 0)
                {
                    truck__ELD.truckID_ELNEBEX = dtMatchingTrucks[0]["TrNumber"].ToString();
                }
                DataRow[] dtMatchingDrivers = theDrivers.Select("EmailAddress = '" + filterText(truck__ELD.driverEmail_ELD) + "' OR ELD_UserName = '" + filterText(truck__ELD.driverEmail_ELD) + "'");
                if (dtMatchingDrivers.Count() > 0)
                {
                    truck__ELD.driverID_ELNEBEX = dtMatchingDrivers[0]["DriverNumber"].ToString();
                }
                else if (dtMatchingDrivers.Count() < 1)
                {
                    dtMatchingDrivers = theDrivers.Select("ELD_UserName = '" + filterText(truck__ELD.driverUserName_ELD) + "'");
                    if (dtMatchingDrivers.Count() > 0)
                    {
                        truck__ELD.driverID_ELNEBEX = dtMatchingDrivers[0]["DriverNumber"].ToString();
                    }
                }
            }

            //Match ELD Trucks with ELNEBEX Trucks
            foreach (var truck__ELD in theTrucks__ELD)
            {
                // Second pass by ELD device identifier against ELD_ID: the TrNumber is taken only
                // when the VIN pass found none, while the local VIN and make/model are always
                // taken from the ELD_ID match.
                DataRow[] dtMatchingTrucks = theTrucks.Select("ELD_ID = '" + filterText(truck__ELD.truck_ELD_Number) + "'");
                if (dtMatchingTrucks.Count() > 0)
                {
                    if (string.IsNullOrWhiteSpace(truck__ELD.truckID_ELNEBEX))
                    {
                        truck__ELD.truckID_ELNEBEX = dtMatchingTrucks[0]["TrNumber"].ToString();
                    }
                    truck__ELD.truckVIN_ELNEBEX = dtMatchingTrucks[0]["TrVIN"].ToString();
                    truck__ELD.truckName_ELNEBEX = dtMatchingTrucks[0]["TrMake"].ToString() + " " + dtMatchingTrucks[0]["TrModel"].ToString();
                }
            }

            // The matched lists become DataTables so they can be filtered with Select on the
            // _ELNEBEX columns below.
            DataTable dt_ELD_Drivers_Raw = Helper.CreateDataTable<drivers_ELD>(theDrivers__ELD);
            DataTable dtELD_Trucks_Raw = Helper.CreateDataTable<trucks_ELD>(theTrucks__ELD);

            try
            {
                Int32 tr_number_ELD = -1;
                Int32 dr_number_ELD = -1;
                DataRow[] thisTruckList = dtELD_Trucks_Raw.Select("truckID_ELNEBEX = '" + logTruckID + "'");
                DataRow[] thisDriverList = dt_ELD_Drivers_Raw.Select("driverID_ELNEBEX = '" + logDriverID + "'");
                // With no match the ids stay -1, so the filters below find nothing and the lists
                // come back empty, not null.
                if (thisTruckList.Count() > 0) { tr_number_ELD = Int32.Parse(thisTruckList[0]["truckID_ELD"].ToString()); }
                if (thisDriverList.Count() > 0) { dr_number_ELD = Int32.Parse(thisDriverList[0]["driverID_ELD"].ToString()); }

                // Each list keeps only the entries for the selected ELD vehicle or user id.
                List<KeepTruckingAPI.Fault_Codes> faultCodes = eldFaultCodes.fault_codes.Where(d => d.fault_code.vehicle.id == tr_number_ELD).ToList();
                List<KeepTruckingAPI.Vehicle_Vehicle> vehiclePos = eldVehicleLocations.vehicles.Where(d => d.vehicle.id == tr_number_ELD).ToList();
                List<KeepTruckingAPI.User_available_times> driverHOS = eldAvailableTimes.users.Where(d => d.user.id == dr_number_ELD).ToList();

                hosLocationFaults._vehicleFaults = faultCodes;
                hosLocationFaults._vehicleLocation = vehiclePos;
                hosLocationFaults._availTimes = driverHOS;
            }
            catch (Exception exx)
            {
                // Any failure here, including a null response from one of the API calls, returns a
                // fresh empty object and drops the message.
                string error_message = exx.Message;
                hosLocationFaults = new HOS_Location_Faults();
                return hosLocationFaults;
            }
            return hosLocationFaults;
        }

        /// <summary>
        /// Result of the analysis: analysed_List holds the text findings in order,
        /// analysed_logs_Tables the DataSet from get_Log_Books_KT, and log_Dates_And_Entries the
        /// shipping, trailer, address and loading entries gathered per day.
        /// </summary>
        public class logs_After_Analysis
        {
            public List<string> analysed_List { get; set; }
            public DataSet analysed_logs_Tables { get; set; }
            public List<log_date_and_entry> log_Dates_And_Entries { get; set; }
        }

        /// <summary>
        /// A stop address with a local date-time string; address_UTC_Time converts it to UTC with
        /// the given time zone or, when that is blank, one looked up for the address.
        /// </summary>
        public class addressDateTimeComparer
        {
            /// <summary>
            /// _timeZone_calc and _lat_lon_calc are filled only as a side effect of reading
            /// address_UTC_Time, so the _Calc properties stay null until then, and the lat/lon is
            /// set only on the lookup path.
            /// </summary>
            private string _timeZone_calc;
            private string _lat_lon_calc;
            public string addressStr { get; set; }
            public string addressDateTime { get; set; }
            public string addressTimeZone { get; set; }
            public string addressTimeZone_Calc { get { return _timeZone_calc; } }
            public string addressLatLon { get; set; }
            public string addressLatLon_Calc { get { return _lat_lon_calc; } }
            /// <summary>
            /// Each read repeats the address lookup when addressTimeZone is blank, so sorting or
            /// filtering on this property can call ALK_AddressFinder many times. A failed or blank
            /// lookup passes an empty zone to localTimeToUTC.
            /// </summary>
            public DateTime address_UTC_Time
            {
                get
                {
                    String _TimeZone = "";
                    if (!String.IsNullOrWhiteSpace(addressTimeZone))
                    {
                        _TimeZone = addressTimeZone;
                        _timeZone_calc = addressTimeZone;
                    }
                    else
                    {
                        try
                        {
                            addressDistanceTime.ALK_Addr alkInfo = addressDistanceTime.ALK_AddressFinder(addressStr);

                            String _altTimeZone = alkInfo.TimeZone;
                            if (!String.IsNullOrWhiteSpace(_altTimeZone))
                            {
                                _TimeZone = _altTimeZone;
                                _timeZone_calc = _altTimeZone;
                                // Stored as lon,lat, the same order used for the location strings
                                // built elsewhere in this file.
                                _lat_lon_calc = alkInfo.Coords.Lon + "," + alkInfo.Coords.Lat;
                            }
                        }
                        catch { }
                    }

                    return time.localTimeToUTC(addressDateTime, _TimeZone);
                }
            }
            /// <summary>
            /// Returns addressDateTime parsed, or the fixed DateTime built below when it does not
            /// parse, so an unparsable value and that fixed value cannot be told apart.
            /// </summary>
            public DateTime address_Local_Time
            {
                get
                {
                    DateTime myDate = new DateTime(2010, 1, 1, 11, 0, 0);
                    DateTime _myLocTime;
                    if (DateTime.TryParse(addressDateTime, out _myLocTime))
                    {
                        myDate = _myLocTime;
                    }

                    return myDate;
                }
            }
            public string load_number { get; set; }
            public string stopp_number { get; set; }
        }

        public class preTripInsp
        {
            public string text { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
        }

        public class daysLogEvents
        {
            public List<preTripInsp> preTripInsp { get; set; }
            public string postTripInsp { get; set; }
            public string tripBreak { get; set; }
            public string tripFuel { get; set; }
            public string tripOffDuty { get; set; }
            public string tripDriving { get; set; }
            public string tripOnDuty { get; set; }
            public string tripSleeper { get; set; }
            public string tripLoad { get; set; }
            public string tripUnload { get; set; }
        }

        /// <summary>
        /// Pairs an ELD driver and the truck from that driver's first log with local records. The
        /// _ELNEBEX properties query the static tblDrivers and tblTrucks on every read, so they
        /// need get_Log_Books_KT to have loaded those caches, and they return empty strings when no
        /// row matches.
        /// </summary>
        public class driverTruck_KT_ELNEBEX
        {
            public string driverNumber_KT { get; set; }
            public string driverEmail_KT { get; set; }
            public string driverName_KT { get; set; }
            public string truckNumber_KT { get; set; }
            public string truckVIN_KT { get; set; }
            public string truckMakeModel_KT { get; set; }
            public string driverNumber_ELNEBEX
            {
                get
                {
                    string numberToRet = "";
                    // Exact match on EmailAddress, which the cache holds lowercased, so an ELD
                    // email with capitals finds no row; the first matching row wins.
                    DataRow[] matchingDriver = tblDrivers.Select("EmailAddress = '" + filterText(driverEmail_KT) + "'");
                    if (matchingDriver.Count() > 0)
                    {
                        numberToRet = matchingDriver[0]["DriverNumber"].ToString();
                    }

                    return numberToRet;
                }
            }
            public string driverName_ELNEBEX
            {
                get
                {
                    string nameToRet = "";
                    DataRow[] matchingDriver = tblDrivers.Select("EmailAddress = '" + filterText(driverEmail_KT) + "'");
                    if (matchingDriver.Count() > 0)
                    {
                        nameToRet = matchingDriver[0]["FullName"].ToString();
                    }

                    return nameToRet;
                }
            }
            public string truckNumber_ELNEBEX
            {
                get
                {
                    String numberToRet = "";
                    // Trucks match on the exact VIN; a blank VIN matches only trucks whose TrVIN
                    // is also an empty string.
                    DataRow[] matchingTruckVIN = tblTrucks.Select("TrVIN = '" + filterText(truckVIN_KT) + "'");
                    if (matchingTruckVIN.Count() > 0)
                    {
                        numberToRet = matchingTruckVIN[0]["TrNumber"].ToString();
                    }

                    return numberToRet;
                }
            }
            public string truckMakeModel_ELNEBEX
            {
                get
                {
                    string makeModelToRet = "";
                    DataRow[] matchingTruckVIN = tblTrucks.Select("TrVIN = '" + filterText(truckVIN_KT) + "'");
                    if (matchingTruckVIN.Count() > 0)
                    {
                        makeModelToRet = matchingTruckVIN[0]["TrMake"].ToString() + " " + matchingTruckVIN[0]["TrModel"].ToString();
                    }

                    return makeModelToRet;
                }
            }
        }
        /// <summary>
        /// Shared list filled by get_Log_Books_KT, one entry per distinct driver email, replaced at
        /// the start of each call.
        /// </summary>
        public static List<driverTruck_KT_ELNEBEX> driverTruck = new List<driverTruck_KT_ELNEBEX>();

        /// <summary>
        /// A dated note gathered during analysis, such as a shipping document, trailer, origin,
        /// destination or loading event; log_time and log_address are set only for loading events.
        /// </summary>
        public class log_date_and_entry
        {
            public string log_date { get; set; }
            public string log_entry { get; set; }
            public string log_entry_title { get; set; }
            /// <summary>
            /// A blank log_date yields the fixed default built below; a non-blank value that fails
            /// to parse yields DateTime.MinValue, because TryParse overwrites its out argument even
            /// on failure.
            /// </summary>
            public DateTime log_date_time
            {
                get
                {
                    DateTime myDate = new DateTime(2010, 1, 1, 12, 30, 0);
                    if (!String.IsNullOrWhiteSpace(log_date)) { DateTime.TryParse(log_date, out myDate); }
                    return myDate;
                }
            }
            public string log_address { get; set; }
            public string log_time { get; set; }
        }

        /// <summary>
        /// Pre-fetched inputs for the one_driver_location_inputs overload of
        /// getCurrentLocationAndHours, which makes no ELD API calls of its own; logs, faults,
        /// vehicles, drivers and times must be non-null, and vehicles, drivers and times must hold
        /// at least one entry.
        /// </summary>
        public class one_driver_location_inputs
        {
            public string truckNumber_ELNEBEX { get; set; }
            public string driverNumber_ELNEBEX { get; set; }
            public DataTable driversELNEBEX { get; set; }
            public DataTable trucks_ELNEBEX { get; set; }
            public DataTable loads { get; set; }
            public KeepTruckingAPI.LogBooks_Get logs { get; set; }
            public KeepTruckingAPI.get_Fault_Codes faults { get; set; }
            public KeepTruckingAPI.VehicleLocation_Get vehicles { get; set; }
            public KeepTruckingAPI.DriverLocation_Get drivers { get; set; }
            public KeepTruckingAPI.available_times times { get; set; }
        }
        /// <summary>
        /// Builds the log DataSet, then walks each LogBook row and appends plain-text findings:
        /// miles, hours totals, missing shipping, trailer, address and signature data, API HOS
        /// violations, event durations and duty statuses, fuel card matches, inspections and
        /// defects. Rules that map to a violation row call getViolAndPenalty to append points and
        /// fines at the two given rates. Any exception while walking the rows replaces the whole
        /// list with a single error line.
        /// </summary>
        public static logs_After_Analysis getAndAnalyseLogBooks_KT(KeepTruckingAPI.LogBooks_Get logBooksToAnalyse, string _MC, double internalPenaltyRate, double externalPenaltyRate)
        {
            logs_After_Analysis analysedLogs = new logs_After_Analysis();
            List<log_date_and_entry> logLogs = new List<log_date_and_entry>();
            string eld_provider = "KT";
            // The key is read even when log books are passed in; it is needed only if
            // get_Log_Books_KT has to fetch them.
            string API_Key = KeepTruckingAPI.getAPI_KT();
            List<string> analysed_List = new List<string>();

            // Gives up here only when there is nothing to analyse and no key to fetch with.
            if (logBooksToAnalyse == null && API_Key == "")
            {
                analysedLogs.analysed_List = new List<string>() { "KeepTruckin API not found" };
                analysedLogs.analysed_logs_Tables = new DataSet();
                return analysedLogs;
            }

            DataSet logBooks_Tables = get_Log_Books_KT(logBooksToAnalyse, API_Key, eld_provider, _MC);

            if (logBooks_Tables.Tables.Count < 1)
            {
                analysedLogs.analysed_List = new List<string>() { "No logs found" };
                analysedLogs.analysed_logs_Tables = new DataSet();
                return analysedLogs;
            }

            string Driver_Name = "";
            string thisDate = "";
            string theLogDate = "";
            // An empty LogBook returns analysedLogs with all three members still null, unlike the
            // other early exits, which set the list and the DataSet.
            if (logBooks_Tables.Tables["LogBook"].Rows.Count < 1) { return analysedLogs; }
            // The date of the last LogBook row becomes the lower bound of the expense query below;
            // an unparsable date leaves DateTime.MinValue and so a bound far in the past.
            DateTime.TryParse(logBooks_Tables.Tables["LogBook"].Rows[logBooks_Tables.Tables["LogBook"].Rows.Count - 1]["Date"].ToString(), out DateTime theLogDate_Longest);
            theLogDate = theLogDate_Longest.ToString("yyyy-MM-dd");

            // Unions the six violation tables into one lookup for getViolAndPenalty; several of
            // them expose their weight as Violation_Severity_Weight2, and a UNION takes its column
            // names from the first SELECT, so every row is read as Violation_Severity_Weight.
            DataTable dtSMS_Vios = ELNEBEX.DataAccess.getData.get_dt("SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight FROM tblSMS_ControlledSubstancesAlcoholBASIC UNION SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_DriverFitnessBASIC UNION SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_HazardousMaterialsComplianceBASIC UNION SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_HoursOfServiceComplianceBASIC UNION SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight FROM tblSMS_UnsafeDrivingBASIC UNION SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_VehicleMaintenanceBASIC");
            // Fetches this MC's expenses from that date up to the database's current date; the
            // per-day fuel card filter is applied later in memory.
            DataTable dtExpenses = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblExpensesMain WHERE MC_Number = '" + _MC + "' AND Date BETWEEN '" + theLogDate + "' AND CURDATE()");

            try
            {

                foreach (DataRow dRow in logBooks_Tables.Tables["LogBook"].AsEnumerable())
                {
                    string logBookID = dRow["id"].ToString();
                    string matchingDriverEmail = "";
                    string matchingDriverPhone = "";
                    string matchingDriverFuelCard = "";
                    string matchingDriverFuelCardOne_By = "";
                    string matchingDriverFuelCardTwo = "";
                    string matchingDriverFuelCardTwo_By = "";
                    string theDriverNumber_ELD = "";
                    string theDriverUserName_ELD = "";
                    string theDriverLogin_ELD = "";
                    // DateTime.Parse throws on a bad log date, which ends the whole analysis in
                    // the catch below.
                    thisDate = DateTime.Parse(dRow["date"].ToString()).ToString("yyyy-MM-dd");
                    string theDriverFirstName = dRow["driver_first_name"].ToString();
                    string theDriverLastName = dRow["driver_last_name"].ToString();
                    Driver_Name = theDriverFirstName + " " + theDriverLastName;
                    string driverNameDateTitle = "Date " + thisDate + " : Driver  : " + Driver_Name + " : ";

                    // Takes the first LogDrivers row for this log, which in insertion order is the
                    // primary driver, not a co-driver.
                    var matchingDriverList = logBooks_Tables.Tables["LogDrivers"].Select("id_logBook = '" + logBookID + "'");
                    if (matchingDriverList.Count() > 0)
                    {
                        theDriverNumber_ELD = matchingDriverList[0]["id"].ToString();
                        matchingDriverEmail = matchingDriverList[0]["email"].ToString().ToLower();
                        theDriverUserName_ELD = matchingDriverList[0]["driver_company_id"].ToString().ToUpper();
                        theDriverLogin_ELD = matchingDriverList[0]["username"].ToString().ToLower();
                    }

                    DataRow[] matchingDriversInELNEBEX = tblDrivers.Select("(FirstName LIKE '%" + filterLikeText(theDriverFirstName) + "%' AND LastName LIKE '%" + filterLikeText(theDriverLastName) + "%')" + (theDriverUserName_ELD != "" ? " OR (DriverNumber LIKE '%" + filterLikeText(theDriverUserName_ELD) + "%')" : "") + (matchingDriverEmail != "" ? " OR (EmailAddress LIKE '%" + filterLikeText(matchingDriverEmail) + "%')" : "") + (theDriverLogin_ELD != "" ? " OR (ELD_UserName LIKE '%" + filterLikeText(theDriverLogin_ELD) + "%')" : ""));
                    // Contact and fuel card details come only from a local driver whose
                    // ELD_DriverID_Number equals the ELD driver id; without one the email stays
                    // the ELD email, the phone and cards stay blank, and no expense rows can
                    // match.
                    matchingDriversInELNEBEX = tblDrivers.Select("ELD_DriverID_Number = '" + theDriverNumber_ELD + "'");
                    if (matchingDriversInELNEBEX.Count() > 0)
                    {
                        matchingDriverEmail = matchingDriversInELNEBEX[0]["EmailAddress"].ToString();
                        matchingDriverPhone = matchingDriversInELNEBEX[0]["CellPhone"].ToString();
                        matchingDriverFuelCard = matchingDriversInELNEBEX[0]["FuelCard"].ToString();
                        matchingDriverFuelCardTwo = matchingDriversInELNEBEX[0]["FuelCard_2"].ToString();
                        matchingDriverFuelCardOne_By = matchingDriversInELNEBEX[0]["FuelCard_By"].ToString();
                        matchingDriverFuelCardTwo_By = matchingDriversInELNEBEX[0]["FuelCard_2_By"].ToString();
                    }

                    analysed_List.Add("\n   Driver Email: " + matchingDriverEmail + " ||  Driver Phone: " + matchingDriverPhone + "\n");

                    double.TryParse(dRow["total_miles"].ToString(), out double totalMilesDriven);
                    // Miles below 1 count as no driving; a value of exactly 1 matches neither
                    // branch, so that day gets no further checks at all.
                    if (totalMilesDriven < 1) { analysed_List.Add(driverNameDateTitle + "No miles driven today"); }
                    else if (totalMilesDriven > 1)
                    {
                        analysed_List.Add(driverNameDateTitle + " " + totalMilesDriven.ToString("#,##0.0") + " mile" + (totalMilesDriven == 1 ? "" : "s") + " driven today.");

                        List<string> fuelStopLocations = new List<string>();
                        List<string> fuelStopLocations_Date_Time_Details = new List<string>();
                        // Expenses on this date paid with either of the driver's two cards, each
                        // card paired with its own Card_By value.
                        var expensesLine = dtExpenses.Select("Date = '" + thisDate + "' AND ((Card_Number = '" + filterText(matchingDriverFuelCard) + "' AND Card_By = '" + filterText(matchingDriverFuelCardOne_By) + "') OR (Card_Number = '" + filterText(matchingDriverFuelCardTwo) + "' AND Card_By = '" + filterText(matchingDriverFuelCardTwo_By) + "'))");
                        if (expensesLine.Count() > 0)
                        {
                            foreach (DataRow dr in expensesLine)
                            {
                                DateTime.TryParse(dr["Date"].ToString() + " " + dr["Time"].ToString(), out DateTime _expenseDateTime);
                                string expenseCity = dr["Vendor_City"].ToString();
                                string expenseState = dr["Vendor_State"].ToString();
                                string expenseDesc = dr["OtherExp2"].ToString();
                                // Each fuel expense is kept as date time|city|state|description so
                                // it can be split on | later, where index 0 is the date-time and
                                // index 3 the description.
                                fuelStopLocations.Add(_expenseDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "|" + expenseCity + "|" + expenseState + "|" + expenseDesc);
                            }
                        }

                        // Durations are in seconds, which is why each limit below is written as
                        // hours times 3600.
                        double off_duty_duration = double.Parse(dRow["off_duty_duration"].ToString());
                        double sleeper_duration = double.Parse(dRow["sleeper_duration"].ToString());
                        double on_duty_duration = double.Parse(dRow["on_duty_duration"].ToString());
                        double driving_duration = double.Parse(dRow["driving_duration"].ToString());

                        // Example: 8 h off duty (28800 s) plus 1 h sleeper (3600 s) is 32400 s,
                        // under 36000, so the day is flagged.
                        if (off_duty_duration + sleeper_duration < 10 * 3600) { analysed_List.Add(driverNameDateTitle + "Less than 10 hrs off_duty + sleeper"); }
                        if (on_duty_duration > 14 * 3600) { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Driving beyond 14 hour duty period (Property carrying vehicle)", "Hours", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "More than 14 hrs on_duty : " + violationAndPenalty); }
                        // A day with 11.5 h of driving (41400 s) passes both the 11 h and the 10 h
                        // test and so gets two findings, one of them priced.
                        if (driving_duration > 11 * 3600) { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Driving beyond 11 hour driving limit in a 14 hour period. (Property Carrying Vehicle)", "Hours", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "More than 11 hrs driving : " + violationAndPenalty); }
                        if (driving_duration > 10 * 3600) { analysed_List.Add(driverNameDateTitle + "More than 10 hrs driving"); }

                        // A present value is recorded as a dated entry, while a missing one
                        // becomes a priced finding; trailer, origin and destination follow the
                        // same pattern.
                        string shippingDocNumber = dRow["shipping_docs"].ToString();
                        if (!String.IsNullOrWhiteSpace(shippingDocNumber))
                        {
                            logLogs.Add(new log_date_and_entry { log_date = thisDate, log_entry = shippingDocNumber, log_entry_title = "shipping document number" });
                        }
                        if (String.IsNullOrWhiteSpace(shippingDocNumber)) { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Driver failed to manually add shipping document number", "Other Log/Form & Manner", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "No shipping documents : " + violationAndPenalty); }
                        var trailerNumber = dRow["trailer_numbers"].ToString();
                        if (!String.IsNullOrWhiteSpace(trailerNumber))
                        {
                            logLogs.Add(new log_date_and_entry { log_date = thisDate, log_entry = trailerNumber, log_entry_title = "trailer number" });
                        }
                        if (String.IsNullOrWhiteSpace(trailerNumber)) { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Driver failed to manually add the trailer number", "Other Log/Form & Manner", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "No trailer information : " + violationAndPenalty); }

                        var origin = dRow["origin"].ToString();
                        if (!String.IsNullOrWhiteSpace(origin))
                        {
                            logLogs.Add(new log_date_and_entry { log_date = thisDate, log_entry = origin, log_entry_title = "origin address" });
                        }
                        if (String.IsNullOrWhiteSpace(origin)) { analysed_List.Add(driverNameDateTitle + "No Origin Address"); }
                        var destination = dRow["destination"].ToString();
                        if (!String.IsNullOrWhiteSpace(destination))
                        {
                            logLogs.Add(new log_date_and_entry { log_date = thisDate, log_entry = destination, log_entry_title = "destination address" });
                        }
                        if (String.IsNullOrWhiteSpace(destination)) { analysed_List.Add(driverNameDateTitle + "No Destination Address"); }

                        // Only an empty string counts as unsigned; any text at all in
                        // driver_signed_at passes.
                        if (dRow["driver_signed_at"].ToString() == "") { analysed_List.Add(driverNameDateTitle + "No Driver Signature"); }
                        // The mile bands are exclusive, so 650 miles reports only More than 600;
                        // the guidance text is then appended once for any day over 500 miles.
                        if (double.TryParse(dRow["total_miles"].ToString(), out double totalMilesDrivenToday))
                        {
                            if (totalMilesDrivenToday > 700)
                            {
                                analysed_List.Add(driverNameDateTitle + "More than 700 miles driven (" + totalMilesDrivenToday.ToString("#,##0") + ")");
                            }
                            else if (totalMilesDrivenToday > 600)
                            {
                                analysed_List.Add(driverNameDateTitle + "More than 600 miles driven (" + totalMilesDrivenToday.ToString("#,##0") + ")");
                            }
                            else if (totalMilesDrivenToday > 500)
                            {
                                analysed_List.Add(driverNameDateTitle + "More than 500 miles driven (" + totalMilesDrivenToday.ToString("#,##0") + ")");
                            }
                            string err_500_miler = "<b>" + driverNameDateTitle + "Miles driven - " + totalMilesDrivenToday.ToString("#,##0") + "</b><br><b>Question: How many miles may a driver record on his/her daily record of duty status and still be presumed to be in compliance with the speed limits?</b><br><br><b>Guidance:</b> Drivers are required to conform to the posted speed limits prescribed by the jurisdictions in or through which the vehicle is being operated. Where the total trip is on highways with <b>a speed limit of 65 mph, trips of 550-600 miles completed in 10 hours are considered questionable</b> and the motor carrier <b>may be asked to document that such trips can be made.</b> <b>Trips of 600 miles or more will be assumed to be incapable of being completed with out violations of the speed limits and may be required to be documented.</b> In areas where <b>a 55 mph speed limit is in effect, trips of 450-500 miles are open to question,</b> and runs of 500 miles or more are considered incapable of being made in compliance with the speed limit and hours of service limitation.";
                            if (totalMilesDrivenToday > 500) { analysed_List.Add(err_500_miler); }
                        }

                        // HOS violations reported by the API are listed as they are, one finding
                        // per row, without pricing.
                        var getLogHOSViolations = logBooks_Tables.Tables["LogHOSViolations"].Select("id_logBook = '" + logBookID + "'");
                        if (getLogHOSViolations.Count() > 0)
                        {
                            for (int i = 0; i < getLogHOSViolations.Count(); i++)
                            {
                                analysed_List.Add(driverNameDateTitle + "HOS Violation - " + getLogHOSViolations[i]["type"].ToString() + "  " + getLogHOSViolations[i]["name"].ToString());
                            }
                        }
                        // Event pass: counts driving events, times each event and classifies it by
                        // keywords in its notes. One note can hit several groups, so a note
                        // containing both break and fuel is checked as a break and as a fuel stop.
                        var getLogEvents = logBooks_Tables.Tables["LogEvents"].Select("id_logBook = '" + logBookID + "'");
                        if (getLogEvents.Count() > 0)
                        {
                            Int32 canCompletePostTrip = 0;
                            Int32 canCompleteInspection = 0;
                            string completeInspections = "";
                            for (int i = 0; i < getLogEvents.Count(); i++)
                            {
                                string eventStartText = getLogEvents[i]["start_time"].ToString();
                                string eventEndText = getLogEvents[i]["end_time"].ToString();
                                // An open event is treated as ending now, so a break still running
                                // at analysis time is measured up to the current time.
                                if (string.IsNullOrWhiteSpace(eventEndText)) { eventEndText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
                                string eventType = getLogEvents[i]["type"].ToString();
                                string eventNotes = getLogEvents[i]["notes"].ToString();
                                string eventLocation = getLogEvents[i]["location"].ToString();

                                // Driving events are counted before the time parse, so they count
                                // even when their times do not parse.
                                if (eventType.ToLower() == "driving") { canCompletePostTrip++; }

                                // Events whose start or end does not parse skip every duration and
                                // duty-status check.
                                if (DateTime.TryParse(eventStartText, out DateTime eventStart) && DateTime.TryParse(eventEndText, out DateTime eventEnd))
                                {
                                    double calcMinutes = (eventEnd - eventStart).TotalMinutes;
                                    // An end before the start is clamped to 0 minutes and so fails
                                    // every minimum below.
                                    if (calcMinutes < 0) { calcMinutes = 0; }

                                    // A break shorter than 30 minutes is reported, and a break
                                    // logged under any status other than off_duty is priced as a
                                    // false log.
                                    if (eventNotes.ToLower().Contains("break"))
                                    {
                                        if (calcMinutes < 30) { analysed_List.Add(driverNameDateTitle + "Less than 30 minutes for the Break (" + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s") + ")"); }
                                        if (eventType != "off_duty") { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "False report of drivers record of duty status", "False Log", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "Duty status is " + eventType + " (" + eventNotes + ") instead of off_duty : " + violationAndPenalty); }
                                    }
                                    // Fuel needs at least 7 minutes and an on_duty status; each
                                    // fuel event's start, end and location are also kept for the
                                    // comparison with card expenses.
                                    if (eventNotes.ToLower().Contains("fuel"))
                                    {
                                        if (calcMinutes < 7) { analysed_List.Add(driverNameDateTitle + "Less than 7 minutes for fuel (" + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s") + ")"); }
                                        if (eventType != "on_duty") { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "False report of drivers record of duty status", "False Log", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "Duty status is " + eventType + " (" + eventNotes + ") instead of on_duty : " + violationAndPenalty); }

                                        fuelStopLocations_Date_Time_Details.Add(eventStart.ToString("yyyy-MM-dd HH:mm:ss") + "|" + eventEnd.ToString("yyyy-MM-dd HH:mm:ss") + "|" + eventLocation);
                                    }
                                    // Any of these words counts as an inspection; trip alone
                                    // already matches both pre-trip and post-trip notes, and each
                                    // match adds to canCompleteInspection and to the
                                    // completeInspections summary.
                                    if (
                                        eventNotes.ToLower().Contains("trip") || eventNotes.ToLower().Contains("inspection") || eventNotes.ToLower().Contains("pre-trip") || eventNotes.ToLower().Contains("post-trip") || eventNotes.ToLower().Contains("pre trip") || eventNotes.ToLower().Contains("post trip") || eventNotes.ToLower().Contains("pti")
                                        )
                                    {
                                        if (calcMinutes < 15) { analysed_List.Add(driverNameDateTitle + "Less than 15 minutes on pre/post trip inspection (" + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s") + ")"); }
                                        if (eventType != "on_duty") { var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "False report of drivers record of duty status", "False Log", internalPenaltyRate, externalPenaltyRate); analysed_List.Add(driverNameDateTitle + "Duty status is " + eventType + " (" + eventNotes + ") instead of on_duty : " + violationAndPenalty); }
                                        // Summaries are joined with & after the first, e.g.
                                        // Pre-trip (20.00 minutes) & Post-trip (15.00 minutes),
                                        // each with a leading space.
                                        if (completeInspections == "") { completeInspections = completeInspections + " " + eventNotes + " (" + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s") + ")"; }
                                        else { completeInspections = completeInspections + " & " + eventNotes + " (" + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s") + ")"; }
                                        canCompleteInspection++;
                                    }
                                    if (
                                        eventNotes.ToLower().Contains("load") || eventNotes.ToLower().Contains("pick") || eventNotes.ToLower().Contains("deliver") || eventNotes.ToLower().Contains("drop") || eventNotes.ToLower().Contains("shipper") || eventNotes.ToLower().Contains("receiver") || eventNotes.ToLower().Contains("unload")
                                        )
                                    {
                                        // Loading or delivery events over 1 minute become dated
                                        // entries; the end time is converted with the location's
                                        // time zone from addressValidater, or CST when that lookup
                                        // throws.
                                        if (calcMinutes > 1)
                                        {
                                            string timeZone = "CST";
                                            try { timeZone = new ELNEBEX.BusinessLogic.address.addressValidater(eventLocation).thisLoc._timeZone; } catch { }
                                            string loc_timeZone_calc_DateTime = ELNEBEX.BusinessLogic.time_settings.time.fromCentralTime(timeZone, eventEndText).time_output_str2;
                                            logLogs.Add(new log_date_and_entry { log_date = thisDate, log_entry = eventNotes, log_entry_title = "Loading/Unloading", log_time = loc_timeZone_calc_DateTime + " for " + calcMinutes.ToString("#,##0.00") + " minute" + (calcMinutes == 1 ? "" : "s"), log_address = eventLocation });
                                        }
                                    }
                                }

                            }

                            // Compares only the first card expense of the day with the first
                            // logged fuel event. When the card shows fuel but the log has no fuel
                            // event, a reminder to log fuel is added instead, provided the expense
                            // entry has all four parts.
                            if (fuelStopLocations.Count > 0 && fuelStopLocations_Date_Time_Details.Count > 0)
                            {
                                // fuelExpenseParts holds the expense date-time and description at
                                // indexes 0 and 3; fuelLogParts holds the logged event's start and
                                // end.
                                string[] fuelExpenseParts = fuelStopLocations[0].Split('|');
                                string[] fuelLogParts = fuelStopLocations_Date_Time_Details[0].Split('|');

                                //LogBook fuel time between
                                DateTime.TryParse(fuelExpenseParts[0], out DateTime _expenseFuelTime);
                                DateTime.TryParse(fuelLogParts[0], out DateTime _logFuelStart);
                                DateTime.TryParse(fuelLogParts[1], out DateTime _logFuelEnd);
                                DateTime _logFuelStartShifted = _logFuelStart;
                                DateTime _logFuelEndShifted = _logFuelEnd;
                                for (int hourOffset = -4; _logFuelStartShifted < _expenseFuelTime && hourOffset > -10; hourOffset--)
                                {
                                    _logFuelStartShifted = _logFuelStart.AddHours(hourOffset);
                                    _logFuelEndShifted = _logFuelEnd.AddHours(hourOffset);
                                }

                                analysed_List.Add(driverNameDateTitle + "Fueling at " + fuelExpenseParts[0] + " (" + fuelExpenseParts[3] + ") : LogBook Fuel Time Betwen " + _logFuelStartShifted.ToString("yyyy-MM-dd HH:mm:ss") + " And " + _logFuelEndShifted.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            else if (fuelStopLocations.Count > 0) { var fuelExpenseParts = fuelStopLocations[0].Split('|'); if (fuelExpenseParts.Length > 3) { analysed_List.Add(driverNameDateTitle + "Fueling at " + fuelExpenseParts[0] + " (" + fuelExpenseParts[3] + ") is not recorded on the log book. Make sure to record all fuel times on the log book (Fuel)"); } }

                            // Fewer than two inspection events on a day with any driving is priced
                            // as a missed pre-trip inspection, so one pre-trip without a post-trip
                            // is enough to trigger it.
                            if (canCompleteInspection < 2 && canCompletePostTrip > 0)
                            {
                                var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Driver failing to conduct pre-trip inspection", "Inspection Reports", internalPenaltyRate, externalPenaltyRate);
                                analysed_List.Add(driverNameDateTitle + "Both the Pre Trip and Post Trip Inspections need to be completed daily. Completed -" + (completeInspections == "" ? " None" : completeInspections) + ". : " + violationAndPenalty);
                            }

                        }
                        // Only the first DVIR of the log is checked for a reviewer signature; a
                        // day with no DVIR at all gets the inadequate-report finding instead.
                        var getLogInspections = logBooks_Tables.Tables["LogInspections"].Select("id_logBook = '" + logBookID + "'");
                        if (getLogInspections.Count() > 0)
                        {
                            var reviewerSign = getLogInspections[0]["reviewer_signature_url"].ToString();
                            if (String.IsNullOrWhiteSpace(reviewerSign))
                            {
                                var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "No reviewing driver signature on DVIR", "Inspection Reports", internalPenaltyRate, externalPenaltyRate);
                                analysed_List.Add(driverNameDateTitle + "The DVIR Inspection needs to have a reviewer and that reviewer to sign: " + violationAndPenalty);
                            }

                        }
                        else
                        {
                            var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "No or inadequate driver vehicle inspection report", "Inspection Reports", internalPenaltyRate, externalPenaltyRate);
                            analysed_List.Add(driverNameDateTitle + "The DVIR Inspection needs to be completed daily.: " + violationAndPenalty);
                        }
                        // Any defect rows on this log give a single uncorrected-defect finding,
                        // however many defects there are.
                        var getLogDefects = logBooks_Tables.Tables["LogDefects"].Select("id_logBook = '" + logBookID + "'");
                        if (getLogDefects.Count() > 0)
                        {
                            var violationAndPenalty = getViolAndPenalty(dtSMS_Vios, "Failure to correct defects noted on previous inspection report", "Inspection Reports", internalPenaltyRate, externalPenaltyRate);
                            analysed_List.Add(driverNameDateTitle + "This defect was noted before today and still remains open.  " + violationAndPenalty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                // On any error the findings so far are dropped for one error line and an empty
                // DataSet, while the dated entries gathered so far are kept.
                analysed_List = new List<string> { "Errors found" };
                analysedLogs.analysed_List = analysed_List;
                analysedLogs.analysed_logs_Tables = new DataSet();
                analysedLogs.log_Dates_And_Entries = logLogs;
                return analysedLogs;
            }

            // The findings are also written to a fixed file path, replacing its content on every
            // run; an I/O error here is outside the try and reaches the caller.
            System.IO.File.WriteAllText(@"C:/ManageTrucksRight/Setup/lg_ErrorsNew.txt", string.Join("\n", analysed_List.ToArray()));
            analysedLogs.analysed_List = analysed_List;
            analysedLogs.analysed_logs_Tables = logBooks_Tables;
            analysedLogs.log_Dates_And_Entries = logLogs;
            return analysedLogs;
        }

        /// <summary>
        /// Builds one status row per local driver who has a qualifying load: the newest
        /// non-cancelled load with an assigned truck, today's log, remaining hours for the driver,
        /// and location and fault count for the load's truck. All API data is fetched once up front
        /// for the whole fleet and then filtered per driver. A driver whose row-building throws is
        /// left out of the result.
        /// </summary>
        public static List<driver_ELD_status_update> getCurrentLocationAndHours(List<string> truckNumber_ELNEBEX, List<string> driverNumber_ELNEBEX, DataTable driversELNEBEX, DataTable trucks_ELNEBEX, DataTable loads, string API_Key)
        {
            List<driver_ELD_status_update> rets = new List<driver_ELD_status_update>();
            // The machine clock shifted by Helper.thisComputerTime_offset_from_UTC minutes with
            // the sign inverted; every today and now comparison in this method uses it.
            DateTime todayLocalTime = DateTime.Now.AddMinutes((Helper.thisComputerTime_offset_from_UTC * -1));
            string _14daysAgo = todayLocalTime.AddDays(-14).ToString("yyyyMMdd");
            string _1day_ahead = todayLocalTime.AddDays(0).ToString("yyyyMMdd");

            // Log books for yesterday and today, the first page of up to 100, for all drivers.
            string log_urlToCall = @"logs?driver_ids=&start_date=" + todayLocalTime.AddDays(-1).ToString("yyyyMMdd") + "&end_date=" + todayLocalTime.ToString("yyyyMMdd") + "&status=all&per_page=100&page_no=1";
            string log_response_from_api = KeepTruckingAPI.getResponseHttp(API_Key, log_urlToCall, "string userName", "string passWord");
            string log_first_term_to_change = "\"event\":"; string log_first_term_to_change_to = "\"eventt\":";
            // The JSON key "event" is renamed to "eventt" before deserializing, because event is a
            // C# keyword and the model exposes the field as eventt.
            KeepTruckingAPI.LogBooks_Get recentLogBooks = JsonConvert.DeserializeObject<KeepTruckingAPI.LogBooks_Get>(log_response_from_api.Replace(log_first_term_to_change, log_first_term_to_change_to));
            // Fault codes from 14 days back; in each of these responses every occurrence of the
            // text break becomes _break, so the break field binds to the _break property.
            KeepTruckingAPI.get_Fault_Codes truckFaults_list = JsonConvert.DeserializeObject<KeepTruckingAPI.get_Fault_Codes>(KeepTruckingAPI.getResponseHttp(API_Key, "fault_codes?vehicle_ids=&start_date=" + _14daysAgo + "&end_date=" + _1day_ahead + "&per_page=100&page_no=1", "", "").Replace("break", "_break"));
            KeepTruckingAPI.VehicleLocation_Get vehicle_list_KT = JsonConvert.DeserializeObject<KeepTruckingAPI.VehicleLocation_Get>(KeepTruckingAPI.getResponseHttp(API_Key, "vehicle_locations?vehicle_ids=&per_page=100&page_no=1", "", "").Replace("break", "_break"));
            KeepTruckingAPI.available_times driverAvailability = JsonConvert.DeserializeObject<KeepTruckingAPI.available_times>(KeepTruckingAPI.getResponseHttp(API_Key, "available_time?driver_ids=&per_page=100&page_no=1", "", "").Replace("break", "_break"));

            foreach (DataRow dr in driversELNEBEX.AsEnumerable())
            {
                string eldDriverID = dr["ELD_DriverID_Number"].ToString();
                string driverNumberELNEBEX = dr["DriverNumber"].ToString();

                // Only the newest load counts: LoadDriver1 must match, the truck must be assigned
                // and Cancelled must be null, and sorting by LoadDate DESC puts that load first.
                DataRow[] driverLoadRows = loads.Select("LoadDriver1 = '" + filterText(driverNumberELNEBEX) + "' AND NOT LoadTruck = 'UNASSIGNED' AND Cancelled IS NULL", "LoadDate DESC");
                KeepTruckingAPI.Log1 theLogInfo = null;
                if (recentLogBooks != null)
                {
                    try
                    {
                        // Picks today's log for the driver's ELD id; a non-numeric id, a bad date
                        // or no log for today throws into the catch and leaves theLogInfo null, so
                        // shipping documents and events come out empty.
                        theLogInfo = recentLogBooks.logs.Where(lg => lg.log != null && lg.log.driver != null && lg.log.driver.id == Int32.Parse(eldDriverID) && DateTime.Parse(lg.log.date).ToString("yyyy-MM-dd") == todayLocalTime.ToString("yyyy-MM-dd")).Select(lg => lg.log).ToList()[0];
                    }
                    catch (Exception exx)
                    {
                        string err = exx.Message;
                    }

                    // Drivers without a qualifying load get no row at all.
                    if (driverLoadRows.Count() > 0)
                    {
                        string _TruckNumber = driverLoadRows[0]["LoadTruck"].ToString();

                        string trkID_ELD = "";
                        // The ELD vehicle id comes from the local truck row of the load's truck;
                        // when it is missing, the TryParse guards below make every vehicle filter
                        // return nothing.
                        DataRow[] dtTruck = trucks_ELNEBEX.Select("TrNumber = '" + filterText(_TruckNumber) + "'");
                        if (dtTruck.Count() > 0)
                        {
                            trkID_ELD = dtTruck[0]["ELD_TruckID_Number"].ToString();
                        }

                        driver_ELD_status_update stats = new driver_ELD_status_update();
                        stats.Driver_Number = driverNumberELNEBEX;
                        stats.Truck_Number = _TruckNumber;
                        stats.Driver_Name = dr["FullName"].ToString();
                        stats.Current_Phone = dr["CellPhone"].ToString();
                        stats.Current_Phone_Provider = dr["CellPhoneProvider"].ToString();
                        stats.Current_Email = dr["EmailAddress"].ToString();
                        stats.Shipping_Documents = theLogInfo == null ? "" : theLogInfo.shipping_docs;

                        // TryParse runs before Int32.Parse in the same condition, so a blank or
                        // non-numeric id filters everything out instead of throwing.
                        List<KeepTruckingAPI.User_Times> _times_Driver = driverAvailability.users.Where(h => h.user != null && Int32.TryParse(eldDriverID, out int _t) && h.user.id == Int32.Parse(eldDriverID)).Select(h => h.user).ToList();
                        List<KeepTruckingAPI.Vehicle_Location> _location_Truck = vehicle_list_KT.vehicles.Where(h => h.vehicle != null && Int32.TryParse(trkID_ELD, out int _t) && h.vehicle.id == Int32.Parse(trkID_ELD)).Select(h => h.vehicle).ToList();
                        List<KeepTruckingAPI.Fault_Code> faults = truckFaults_list.fault_codes.Where(v => v.fault_code != null && Int32.TryParse(trkID_ELD, out int _t) && v.fault_code.vehicle != null && v.fault_code.vehicle.id == Int32.Parse(trkID_ELD)).Select(v => v.fault_code).ToList();

                        stats.Number_Of_Vehicle_Fault_Codes = (faults == null) ? (0) : (faults.Count);

                        try
                        {
                            try
                            {
                                // Hours come from the first availability entry for this driver; a
                                // missing entry stores the exception message in error_Driver and
                                // leaves the hours at 0.
                                var _time_Driver = _times_Driver[0];
                                stats.Current_Duty_Status = _time_Driver.duty_status;
                                stats.Time_To_Next_Break_Src = _time_Driver.available_time._break;
                                stats.Remaining_Drive_Time_Src = _time_Driver.available_time.drive;
                                stats.Remaining_Shift_Time_Src = _time_Driver.available_time.shift;
                                stats.Remaining_Cycle_Time_Src = _time_Driver.available_time.cycle;
                            }
                            catch (Exception ex) { string er = ex.Message; stats.error_Driver = er; }

                            try
                            {
                                // Location data needs both a matched vehicle and a
                                // current_location; a missing vehicle stores the message in
                                // error_Truck.
                                var _location_Truck__ = _location_Truck[0];
                                if (_location_Truck__.current_location != null)
                                {
                                    stats.Driver_Location = _location_Truck__.current_location.description;
                                    stats.Driver_LocationTimeStamp = DateTime.Parse(_location_Truck__.current_location.located_at).ToString("yyyy-MM-dd HH:mm:ss");
                                    stats.Driver_LocationLatLon = _location_Truck__.current_location.lon + "," + _location_Truck__.current_location.lat;
                                    stats.Driver_Speed = _location_Truck__.current_location.speed;
                                    stats.Truck_Odometer = _location_Truck__.current_location.odometer;
                                }
                            }
                            catch (Exception ex) { string er = ex.Message; stats.error_Truck = er; }

                            string _hoursText = "\nDuty Status: " + driverAvailability.users[0].user.duty_status +
                                "\nTime Till Break:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time._break.ToString()) +
                                "\nAvailable Driving: " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.drive.ToString()) +
                                "\nAvailable Shift:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.shift.ToString()) +
                                "\nAvailable Cycle:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.cycle.ToString());
                            string _locationText = ((vehicle_list_KT.vehicles != null && vehicle_list_KT.vehicles[0].vehicle != null && vehicle_list_KT.vehicles[0].vehicle.current_location != null) ? ("\nLocated At: " + vehicle_list_KT.vehicles[0].vehicle.current_location.description + "\nTime Stamp: " + DateTime.Parse(vehicle_list_KT.vehicles[0].vehicle.current_location.located_at).ToString("yyyy-MM-dd HH:mm:ss")) : "");
                            string _latLonText = ((vehicle_list_KT.vehicles != null && vehicle_list_KT.vehicles[0].vehicle != null && vehicle_list_KT.vehicles[0].vehicle.current_location != null) ? ("\nLatLon: " + vehicle_list_KT.vehicles[0].vehicle.current_location.lon + "," + vehicle_list_KT.vehicles[0].vehicle.current_location.lat) : "");
                            string _speedText = ((vehicle_list_KT.vehicles != null && vehicle_list_KT.vehicles[0].vehicle != null && vehicle_list_KT.vehicles[0].vehicle.current_location != null) ? ("\nSpeed: " + vehicle_list_KT.vehicles[0].vehicle.current_location.speed) : "");
                            string _odometerText = ((vehicle_list_KT.vehicles != null && vehicle_list_KT.vehicles[0].vehicle != null && vehicle_list_KT.vehicles[0].vehicle.current_location != null) ? ("\nOdometer Reading: " + vehicle_list_KT.vehicles[0].vehicle.current_location.odometer) : "");

                            List<KeepTruckingAPI.Eventt> stopsAndLoadingsActive = new List<KeepTruckingAPI.Eventt>();
                            List<KeepTruckingAPI.Eventt> stopsAndLoadingsPast = new List<KeepTruckingAPI.Eventt>();
                            List<KeepTruckingAPI.Eventt> stopsAndLoadingsFuture = new List<KeepTruckingAPI.Eventt>();
                            if (theLogInfo != null && theLogInfo.events != null)
                            {
                                // Active events are those whose notes mention load, deliver, pick,
                                // drop or break, ordered by start_time as text.
                                stopsAndLoadingsActive = theLogInfo.events.Where(d => d != null && d.eventt != null && d.eventt.notes != null && (d.eventt.notes.ToLower().Contains("load") || d.eventt.notes.ToLower().Contains("deliver") || d.eventt.notes.ToLower().Contains("pick") || d.eventt.notes.ToLower().Contains("drop") || d.eventt.notes.ToLower().Contains("break"))).OrderBy(d => d.eventt.start_time).Select(d => d.eventt).ToList();
                                stopsAndLoadingsPast = theLogInfo.events.Where(d => d != null && d.eventt != null && d.eventt.notes != null && (!d.eventt.notes.ToLower().Contains("load") || !d.eventt.notes.ToLower().Contains("deliver") || !d.eventt.notes.ToLower().Contains("pick") || !d.eventt.notes.ToLower().Contains("drop") || !d.eventt.notes.ToLower().Contains("break"))).OrderBy(d => d.eventt.start_time).Select(d => d.eventt).ToList();
                                // Every event with non-blank notes, ordered by start_time as text;
                                // this list feeds Current_Event_And_Since.
                                stopsAndLoadingsFuture = theLogInfo.events.Where(d => d != null && d.eventt != null && d.eventt.notes != null && !string.IsNullOrWhiteSpace(d.eventt.notes)).OrderBy(d => d.eventt.start_time).Select(d => d.eventt).ToList();
                            }

                            // Turns each active event into start - end: H:MM hrs - notes location;
                            // a blank start or end is taken as now, and 135 minutes gives 2:15
                            // hrs.
                            var timeStopsAndLoadings = stopsAndLoadingsActive.Select(ev => new { ev, _endTime = DateTime.Parse((string.IsNullOrWhiteSpace(ev.end_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : ev.end_time)) }).Select(a => new { a, _startTime = DateTime.Parse((string.IsNullOrWhiteSpace(a.ev.start_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : a.ev.start_time)) }).Select(a => new { a, _duration = (a.a._endTime - a._startTime).TotalMinutes }).Select(a => new { a, _durationExpression = string.Format("{0}:{1} hrs", (Int32)a._duration / 60, (Math.Round((a._duration % 60), 0, MidpointRounding.AwayFromZero).ToString("0#"))) }).Select(a => a.a.a._startTime.ToString("yyyy-MM-dd HH:mm:ss") + " - " + (a.a.a.a._endTime == todayLocalTime ? "Current..." : a.a.a.a._endTime.ToString("yyyy-MM-dd HH:mm:ss")) + ": " + a._durationExpression + " - " + a.a.a.a.ev.notes + " " + a.a.a.a.ev.location).ToList();
                            // string.Join puts the prefix only between items, so it is added once
                            // more in front when the text is not empty; the same is done for each
                            // text below.
                            string text_loading_unloading = string.Join("\nLoad/Unload  ==>>  ", timeStopsAndLoadings);
                            if (!string.IsNullOrWhiteSpace(text_loading_unloading)) { text_loading_unloading = "Load/Unload  ==>>  " + text_loading_unloading + "\n"; }

                            var timeDrivingBreakDuty = stopsAndLoadingsPast.Select(ev => new { ev, _endTime = DateTime.Parse((string.IsNullOrWhiteSpace(ev.end_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : ev.end_time)) }).Select(a => new { a, _startTime = DateTime.Parse((string.IsNullOrWhiteSpace(a.ev.start_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : a.ev.start_time)) }).Select(a => new { a, _duration = (a.a._endTime - a._startTime).TotalMinutes }).Select(a => new { a, _durationExpression = string.Format("{0}:{1} hrs", (Int32)a._duration / 60, (Math.Round((a._duration), 0, MidpointRounding.AwayFromZero).ToString("0#"))) }).Select(a => a.a.a._startTime.ToString("yyyy-MM-dd HH:mm:ss") + " - " + (a.a.a.a._endTime == todayLocalTime ? "Current..." : a.a.a.a._endTime.ToString("yyyy-MM-dd HH:mm:ss")) + ": " + a._durationExpression + " - " + a.a.a.a.ev.notes + " " + a.a.a.a.ev.location).ToList();
                            string text_driving_break_duty = string.Join("\n  ==>>  ", timeDrivingBreakDuty);
                            if (!string.IsNullOrWhiteSpace(text_driving_break_duty)) { text_driving_break_duty = "  ==>>  " + text_driving_break_duty; }

                            // Renders durations with two-digit hours and minutes: 135 minutes
                            // gives 02 hrs 15 mins, and 61 minutes gives 01 hr  01 min with spaces
                            // in place of the plural s.
                            var timeFutureDutyStatus = stopsAndLoadingsFuture.Select(ev => new { ev, _endTime = DateTime.Parse((string.IsNullOrWhiteSpace(ev.end_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : ev.end_time)) }).Select(a => new { a, _startTime = DateTime.Parse((string.IsNullOrWhiteSpace(a.ev.start_time) ? todayLocalTime.ToString("yyyy-MM-dd HH:mm:ss") : a.ev.start_time)) }).Select(a => new { a, _duration = (a.a._endTime - a._startTime).TotalMinutes }).Select(a => new { a, _durationExpression = ((Int32)(a._duration / 60)).ToString("0#") + " hr" + ((Int32)(a._duration / 60) == 1 ? " " : "s") + " " + Math.Round((a._duration % 60), 0, MidpointRounding.AwayFromZero).ToString("0#") + " min" + (Math.Round((a._duration % 60), 0, MidpointRounding.AwayFromZero) == 1 ? " " : "s") }).Select(a => a.a.a._startTime.ToString("MM/dd/yyyy HH:mm:ss") + " - " + (a.a.a.a._endTime == todayLocalTime ? "Current..." : a.a.a.a._endTime.ToString("MM/dd/yyyy HH:mm:ss")) + ":   " + a._durationExpression + "   - " + a.a.a.a.ev.notes + "   Location: " + a.a.a.a.ev.location).ToList();
                            string text_driving_future_duty = string.Join("\n  ==>>  ", timeFutureDutyStatus);
                            if (!string.IsNullOrWhiteSpace(text_driving_future_duty)) { text_driving_future_duty = "  ==>>  " + text_driving_future_duty; }
                            // Only this full timeline of annotated events is stored on the row.
                            stats.Current_Event_And_Since = text_driving_future_duty;

                            if (stats.Driver_Location == "Lets skip this for now for testing only")
                            {
                                int loadIndex = 0;
                                DataRow[] matchingLoads = loads.Select("LoadDriver1 = '" + filterText(stats.Driver_Number) + "'");
                                var stopsLoadings = new List<addressDateTimeComparer>();
                                for (loadIndex = 0; loadIndex < (new List<int> { 5, matchingLoads.Count() }).Min(); loadIndex++)
                                {
                                    DataRow dr_loads = matchingLoads[loadIndex];
                                    for (int i = 1; i < 13; i++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(dr_loads[String.Format("Stop{0}", i)].ToString()))
                                        {
                                            stopsLoadings.Add(new addressDateTimeComparer { addressStr = dr_loads[String.Format("Stop{0}", i)].ToString(), addressTimeZone = dr_loads[String.Format("Stop{0}_TimeZone", i)].ToString(), addressLatLon = dr_loads[String.Format("Stop{0}_LatLon", i)].ToString(), addressDateTime = DateTime.Parse(dr_loads[String.Format("Stop{0}_Date", i)].ToString()).ToString("yyyy-MM-dd") + " " + dr_loads[String.Format("Stop{0}_Time", i)].ToString(), load_number = dr_loads["LoadNumber"].ToString(), stopp_number = String.Format("Stop {0}", i) });
                                        }
                                    }
                                }

                                string earlier_Stop = "", later_Stop = "";
                                var laterStops = stopsLoadings.Where(st => st.address_UTC_Time > todayLocalTime).OrderBy(st => st.address_UTC_Time).ToList();
                                var earlierStops = stopsLoadings.Where(st => st.address_UTC_Time < todayLocalTime).OrderByDescending(st => st.address_UTC_Time).ToList();
                                try { earlier_Stop = earlierStops[0].addressStr; } catch { }
                                try { later_Stop = laterStops[0].addressStr; } catch { }

                                if (earlier_Stop != "")
                                {
                                    var lastLocMiles = addressDistanceTime.ALK_Miler(new List<string> { earlier_Stop, stats.Driver_LocationLatLon ?? "" }, "convertToLatLon");
                                    var lastLocMilesMsg = lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) coming from " + earlier_Stop.Replace("*,", "").Trim(',');
                                    stats.Last_Stop = earlier_Stop;
                                    stats.Last_Stop_Message = lastLocMilesMsg;
                                }
                                if (later_Stop != "")
                                {
                                    var nextLocMiles = addressDistanceTime.ALK_Miler(new List<string> { stats.Driver_LocationLatLon ?? "", later_Stop }, "convertToLatLon");
                                    var nextLocMilesMsg = nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) going to " + later_Stop.Replace("*,", "").Trim(',');
                                    stats.Next_Stop = later_Stop;
                                    stats.Next_Stop_Message = nextLocMilesMsg;
                                }
                            }

                            // The row is added only when nothing in this block throws; an
                            // exception drops this driver from the result.
                            rets.Add(stats);
                        }
                        catch (Exception exe) { string gr = exe.Message; }
                    }
                }
            }

            return rets;
        }

        /// <summary>
        /// Returns text lines for one driver and truck. When either is missing locally or lacks an
        /// ELD id, only those setup lines are returned. Otherwise it gives VIN and contact lines,
        /// open fault codes, truck location, speed, odometer, remaining hours, distances from the
        /// last stop and to the upcoming stop, and the active load or the last and next loads. ELD
        /// data is fetched for just this driver and truck.
        /// </summary>
        public static List<string> getCurrentLocationAndHours(string truckNumber_ELNEBEX, string driverNumber_ELNEBEX, DataTable driversELNEBEX, DataTable trucks_ELNEBEX, DataTable loads, string API_Key)
        {
            DateTime todayLocalTime = DateTime.Now.AddMinutes((Helper.thisComputerTime_offset_from_UTC * -1));
            string _14daysAgo = todayLocalTime.AddDays(-14).ToString("yyyyMMdd");
            string _1day_Ahead = todayLocalTime.AddDays(1).ToString("yyyyMMdd");
            string Driver_Last_Stop = "";
            string Driver_Upcoming_Stop = "";
            string Driver_Location_1 = "";
            string Driver_Location_2 = "";
            string Driver_Last_Load = "";
            string Driver_Next_Load = "";
            string Driver_Active_Load = "";

            List<string> logged_output = new List<string>();

            // The driver may be given by number or by email; after this lookup the number is
            // replaced by the row's DriverNumber so the load filters use it.
            var drivers_ELNEBEX = driversELNEBEX.Select("DriverNumber = '" + filterText(driverNumber_ELNEBEX) + "' OR EmailAddress = '" + filterText(driverNumber_ELNEBEX) + "'");
            var trucks__ELNEBEX = trucks_ELNEBEX.Select("TrNumber = '" + filterText(truckNumber_ELNEBEX) + "'");

            if (drivers_ELNEBEX.Count() < 1) { logged_output.Add("Driver " + driverNumber_ELNEBEX + " not found in ELNEBEX."); }
            if (trucks__ELNEBEX.Count() < 1) { logged_output.Add("Truck " + truckNumber_ELNEBEX + " not found in ELNEBEX."); }

            string this_EldTrID = "";
            string this_EldDrID = "";

            // Index errors from empty lookups are swallowed here; the blank ids then produce the
            // setup lines below and the method returns early.
            try { this_EldTrID = trucks__ELNEBEX[0]["ELD_TruckID_Number"].ToString(); } catch { }
            try { this_EldDrID = drivers_ELNEBEX[0]["ELD_DriverID_Number"].ToString(); } catch { }

            if (this_EldTrID == "") { logged_output.Add("Truck " + truckNumber_ELNEBEX + " is not properly setup between ELD & ELNEBEX."); }
            if (this_EldDrID == "") { logged_output.Add("Driver " + driverNumber_ELNEBEX + " is not properly setup between ELD & ELNEBEX."); }
            if (logged_output.Count() > 0) { return logged_output; }

            string thisTrkVIN = "";
            string thisDrvCell = "";
            string thisDrvName = "";
            string thisDrvCellPro = "";
            string thisDrvEmail = "";

            thisTrkVIN = trucks__ELNEBEX[0]["TrVIN"].ToString();
            thisDrvCell = drivers_ELNEBEX[0]["CellPhone"].ToString();
            thisDrvName = drivers_ELNEBEX[0]["FullName"].ToString();
            thisDrvCellPro = drivers_ELNEBEX[0]["CellPhoneProvider"].ToString();
            thisDrvEmail = drivers_ELNEBEX[0]["EmailAddress"].ToString();
            driverNumber_ELNEBEX = drivers_ELNEBEX[0]["DriverNumber"].ToString();

            // Past loads are those dated today or earlier, newest first; next loads are dated
            // after today, soonest first. Either driver slot counts.
            DataTable loads_Prev = new DataView(loads, "(LoadDriver1 = '" + filterText(driverNumber_ELNEBEX) + "' OR LoadDriver2 = '" + filterText(driverNumber_ELNEBEX) + "') AND LoadDate <= '" + todayLocalTime.ToString("yyyy-MM-dd") + "'", "LoadDate DESC, LoadTime DESC", DataViewRowState.CurrentRows).ToTable();
            DataTable loads_Next = new DataView(loads, "(LoadDriver1 = '" + filterText(driverNumber_ELNEBEX) + "' OR LoadDriver2 = '" + filterText(driverNumber_ELNEBEX) + "') AND LoadDate > '" + todayLocalTime.ToString("yyyy-MM-dd") + "'", "LoadDate ASC, LoadTime ASC", DataViewRowState.CurrentRows).ToTable();

            try
            {
                foreach (DataRow dr in loads_Prev.AsEnumerable())
                {
                    // Expands a load row into its non-blank Stop1 to Stop12 columns, each with
                    // date and time combined and converted to UTC with the stop's zone, or CST
                    // when blank. A stop with an unparsable date or time throws, and the catch
                    // ends the whole scan, keeping what was already set.
                    var stopsLoadings = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }
                        .Where(d => !string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}", d)].ToString()))
                        .Select(d => new { d, stopDateTimeCalc = DateTime.Parse(DateTime.Parse(dr[string.Format("Stop{0}_Date", d)].ToString()).ToString("yyyy-MM-dd") + " " + DateTime.Parse(dr[string.Format("Stop{0}_Time", d)].ToString()).ToString("HH:mm:ss")) })
                        .Select(a => new
                        {
                            stopAddress = dr[string.Format("Stop{0}", a.d)].ToString(),
                            stopDate = dr[string.Format("Stop{0}_Date", a.d)].ToString(),
                            stopTime = dr[string.Format("Stop{0}_Time", a.d)].ToString(),
                            stopLatLon = dr[string.Format("Stop{0}_LatLon", a.d)].ToString(),
                            stopTimeZone = dr[string.Format("Stop{0}_TimeZone", a.d)].ToString(),
                            stopDateTime = a.stopDateTimeCalc,
                            stopDateTimeUTC = time.localTimeToUTC(a.stopDateTimeCalc.ToString(), (string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()) ? "CST" : dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()))
                        })
                        .ToList();
                    // Within a load, later stops overwrite earlier ones, so Driver_Last_Stop ends
                    // as the last past stop in Stop order and Driver_Upcoming_Stop as the last
                    // future one; each load text reads date : first stop TO last stop, with *,
                    // removed.
                    foreach (var ldng in stopsLoadings)
                    {
                        if (ldng.stopDateTimeUTC < todayLocalTime) { Driver_Last_Stop = ldng.stopAddress; Driver_Last_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                        if (ldng.stopDateTimeUTC > todayLocalTime) { Driver_Upcoming_Stop = ldng.stopAddress; Driver_Next_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                    }

                    // A load whose first stop is at or before now and whose last stop is at or
                    // after now is the active load and ends the scan; otherwise the scan stops at
                    // the first load that has any past stop.
                    if (stopsLoadings[0].stopDateTimeUTC <= todayLocalTime && stopsLoadings[stopsLoadings.Count() - 1].stopDateTimeUTC >= todayLocalTime)
                    {
                        Driver_Active_Load = stopsLoadings[0].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", "");
                        break;
                    }
                    if (Driver_Last_Stop != "") { break; }
                }
            }
            catch { }
            try
            {
                foreach (DataRow dr in loads_Next.AsEnumerable())
                {
                    // The upcoming stop of a load already under way stays the one to show.
                    if (Driver_Active_Load != "") { break; }
                    var stopsLoadings = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }
                        .Where(d => !string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}", d)].ToString()))
                        .Select(d => new { d, stopDateTimeCalc = DateTime.Parse(DateTime.Parse(dr[string.Format("Stop{0}_Date", d)].ToString()).ToString("yyyy-MM-dd") + " " + DateTime.Parse(dr[string.Format("Stop{0}_Time", d)].ToString()).ToString("HH:mm:ss")) })
                        .Select(a => new
                        {
                            stopAddress = dr[string.Format("Stop{0}", a.d)].ToString(),
                            stopDate = dr[string.Format("Stop{0}_Date", a.d)].ToString(),
                            stopTime = dr[string.Format("Stop{0}_Time", a.d)].ToString(),
                            stopLatLon = dr[string.Format("Stop{0}_LatLon", a.d)].ToString(),
                            stopTimeZone = dr[string.Format("Stop{0}_TimeZone", a.d)].ToString(),
                            stopDateTime = a.stopDateTimeCalc,
                            stopDateTimeUTC = time.localTimeToUTC(a.stopDateTimeCalc.ToString(), (string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()) ? "CST" : dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()))
                        })
                        .ToList();
                    foreach (var ldng in stopsLoadings)
                    {
                        // Future loads only set the upcoming stop; the first load with a future
                        // stop ends the scan, and it becomes active only if its stops already span
                        // now.
                        if (ldng.stopDateTimeUTC > todayLocalTime) { Driver_Upcoming_Stop = ldng.stopAddress; Driver_Next_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                    }

                    if (Driver_Upcoming_Stop != "")
                    {
                        if (stopsLoadings[0].stopDateTimeUTC <= todayLocalTime && stopsLoadings[stopsLoadings.Count() - 1].stopDateTimeUTC >= todayLocalTime)
                        {
                            Driver_Active_Load = stopsLoadings[0].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", "");
                            break;
                        }
                        break;
                    }
                }
            }
            catch (Exception exNext) { string err = exNext.Message; }

            // Log books for this driver only, yesterday to today, first page of up to 25.
            string urlToCall = @"logs?driver_ids=" + this_EldDrID + "&start_date=" + todayLocalTime.AddDays(-1).ToString("yyyyMMdd") + "&end_date=" + todayLocalTime.ToString("yyyyMMdd") + "&status=all&per_page=25&page_no=1";
            string response_from_api = KeepTruckingAPI.getResponseHttp(API_Key, urlToCall, "string userName", "string passWord");
            string first_term_to_change = "\"event\":"; string first_term_to_change_to = "\"eventt\":";
            KeepTruckingAPI.LogBooks_Get driverLogBooks = JsonConvert.DeserializeObject<KeepTruckingAPI.LogBooks_Get>(response_from_api.Replace(first_term_to_change, first_term_to_change_to));
            // Faults here run from 14 days back to tomorrow, one day further than the fleet
            // overload.
            KeepTruckingAPI.get_Fault_Codes fault_list_KT_Vehicle = JsonConvert.DeserializeObject<KeepTruckingAPI.get_Fault_Codes>(KeepTruckingAPI.getResponseHttp(API_Key, "fault_codes?vehicle_ids=" + this_EldTrID + "&start_date=" + _14daysAgo + "&end_date=" + _1day_Ahead + "&per_page=50&page_no=1", "", "").Replace("break", "_break"));
            KeepTruckingAPI.VehicleLocation_Get vehicle_list_KT = JsonConvert.DeserializeObject<KeepTruckingAPI.VehicleLocation_Get>(KeepTruckingAPI.getResponseHttp(API_Key, "vehicle_locations?vehicle_ids=" + this_EldTrID + "&per_page=100&page_no=1", "", "").Replace("break", "_break"));
            KeepTruckingAPI.DriverLocation_Get driver_location_KT = JsonConvert.DeserializeObject<KeepTruckingAPI.DriverLocation_Get>(KeepTruckingAPI.getResponseHttp(API_Key, "driver_locations?driver_ids=" + this_EldDrID + "&per_page=100&page_no=1", "", "").Replace("break", "_break"));
            KeepTruckingAPI.available_times driverAvailability = JsonConvert.DeserializeObject<KeepTruckingAPI.available_times>(KeepTruckingAPI.getResponseHttp(API_Key, "available_time?driver_ids=" + this_EldDrID + "&per_page=50&page_no=1", "", "").Replace("break", "_break"));

            // Each response is filtered to this driver or truck, so its first entry is the one
            // wanted; an empty list throws to the caller.
            string _hoursText = "\nDuty Status: " + driverAvailability.users[0].user.duty_status +
                "\nTime Till Break:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time._break.ToString()) +
                "\nAvailable Driving: " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.drive.ToString()) +
                "\nAvailable Shift:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.shift.ToString()) +
                "\nAvailable Cycle:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.cycle.ToString());
            string _locationText = "\nLocated At: " + vehicle_list_KT.vehicles[0].vehicle.current_location.description + "\nTime Stamp: " + DateTime.Parse(vehicle_list_KT.vehicles[0].vehicle.current_location.located_at).ToString("yyyy-MM-dd HH:mm:ss");
            string _latLonText = "\nLatLon: " + vehicle_list_KT.vehicles[0].vehicle.current_location.lon + "," + vehicle_list_KT.vehicles[0].vehicle.current_location.lat;
            string _speedText = "\nSpeed: " + vehicle_list_KT.vehicles[0].vehicle.current_location.speed;
            string _odometerText = "\nOdometer Reading: " + vehicle_list_KT.vehicles[0].vehicle.current_location.odometer;

            List<KeepTruckingAPI.Eventt> stopsAndLoadingsActive = new List<KeepTruckingAPI.Eventt>();
            foreach (var logBookEntry in driverLogBooks.logs)
            {
                List<KeepTruckingAPI.Eventt> event_Filtered = logBookEntry.log.events.Where(d => d != null && d.eventt != null && d.eventt.notes != null && (d.eventt.notes.ToLower().Contains("load") || d.eventt.notes.ToLower().Contains("deliver") || d.eventt.notes.ToLower().Contains("pick") || d.eventt.notes.ToLower().Contains("stop") || d.eventt.notes.ToLower().Contains("drop"))).OrderByDescending(d => d.eventt.start_time).Select(d => d.eventt).ToList();
                stopsAndLoadingsActive.AddRange(event_Filtered.ToArray());
            }

            // ALK_Miler routes from the last stop to the truck's lon,lat, and the last mileage
            // report line supplies the total miles and hours; the upcoming stop is routed the
            // other way.
            if (Driver_Last_Stop != "")
            {
                var lastLocMiles = addressDistanceTime.ALK_Miler(new List<string> { Driver_Last_Stop, vehicle_list_KT.vehicles[0].vehicle.current_location.lon + "," + vehicle_list_KT.vehicles[0].vehicle.current_location.lat }, "convertToLatLon");
                Driver_Location_1 = lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) coming from " + Driver_Last_Stop.Replace("*,", "").Trim(',');
            }
            if (Driver_Upcoming_Stop != "")
            {
                var nextLocMiles = addressDistanceTime.ALK_Miler(new List<string> { vehicle_list_KT.vehicles[0].vehicle.current_location.lon + "," + vehicle_list_KT.vehicles[0].vehicle.current_location.lat, Driver_Upcoming_Stop }, "convertToLatLon");
                Driver_Location_2 = nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) going to " + Driver_Upcoming_Stop.Replace("*,", "").Trim(',');
            }

            // logged_output is rebuilt from scratch in this order: VIN, driver, contact, open
            // faults, location, lat/lon, speed, odometer, hours, then stop distances and loads.
            logged_output = new List<string> { "TRUCK VIN: " + thisTrkVIN };
            logged_output.Add("Driver# " + driverNumber_ELNEBEX + " : " + thisDrvCell + "  :  " + thisDrvName);
            logged_output.Add("Cell_Provider " + thisDrvCellPro + "  :  Email " + thisDrvEmail);

            //--Vehicle Fault Codes--
            foreach (var faultCode in fault_list_KT_Vehicle.fault_codes)
            {
                // Only faults whose status is exactly open are listed.
                if (faultCode != null && faultCode.fault_code != null && faultCode.fault_code.status == "open")
                {
                    logged_output.Add("Fault Code: " + faultCode.fault_code.code_label + "\n    Description: " + faultCode.fault_code.code_description + "\n     Started: " + faultCode.fault_code.first_observed_at.ToString("yyyy-MM-dd HH:mm:ss") + "\n    Status: " + faultCode.fault_code.status);
                }
            }

            logged_output.Add(_locationText);
            logged_output.Add(_latLonText);
            logged_output.Add(_speedText);
            logged_output.Add(_odometerText);
            logged_output.Add(_hoursText);

            if (Driver_Last_Stop != "") { logged_output.Add(" "); logged_output.Add(Driver_Location_1); }
            if (Driver_Upcoming_Stop != "") { logged_output.Add(" "); logged_output.Add(Driver_Location_2); }
            // An active load replaces the last and next load lines.
            if (Driver_Active_Load != "") { logged_output.Add(" "); logged_output.Add("Active Load : " + Driver_Active_Load); }
            else
            {
                if (Driver_Last_Load != "") { logged_output.Add(" "); logged_output.Add("Last Load : " + Driver_Last_Load); }
                if (Driver_Next_Load != "") { logged_output.Add(" "); logged_output.Add("Next Load : " + Driver_Next_Load); }
            }
            // The lines are also written to a fixed file path, replacing its content; a write
            // error reaches the caller.
            System.IO.File.WriteAllText(@"C:/ManageTrucksRight/Setup/lg_ErrorsNewECM_Codes.txt", string.Join("\n", logged_output.ToArray()));
            return logged_output;
        }

        /// <summary>
        /// Gives the same lines as the string overload but from pre-fetched
        /// one_driver_location_inputs, with extra ways to find the ELD ids. The truck id is first
        /// taken from the driver's current vehicle in the driver-location data, and when local ELD
        /// ids are missing the driver and truck are matched to ELD records by company id, name,
        /// email, truck number or VIN. Truck and driver locations are both reported, and the
        /// odometer is converted to miles.
        /// </summary>
        public static List<string> getCurrentLocationAndHours(one_driver_location_inputs inputs, string API_Key)
        {
            DateTime todayLocalTime = DateTime.Now.AddMinutes((Helper.thisComputerTime_offset_from_UTC * -1));
            string Driver_Last_Stop = "";
            string Driver_Upcoming_Stop = "";
            string Driver_Location_1 = "";
            string Driver_Location_2 = "";
            string Driver_Last_Load = "";
            string Driver_Next_Load = "";
            string Driver_Active_Load = "";
            string eld_truckID = "";
            string eld_driverID = "";
            string thisTrkVIN = "";
            string thisDrvCell = "";
            string thisDrvName = "";
            string thisDrvCellPro = "";
            string thisDrvEmail = "";

            // With a single ELD user its current vehicle is used directly; with several, only a
            // user whose id equals the local driver's ELD_DriverID_Number qualifies. The first
            // qualifying vehicle id wins, and the result is blank when none qualifies.
            eld_truckID = (inputs.drivers != null && inputs.drivers.users != null) ? (inputs.drivers.users.Where(u => u.user != null && u.user.current_vehicle != null && (inputs.drivers.users.Count() == 1 || inputs.driversELNEBEX.Select("(DriverNumber = '" + filterText(inputs.driverNumber_ELNEBEX) + "' OR EmailAddress = '" + filterText(inputs.driverNumber_ELNEBEX) + "') AND ELD_DriverID_Number = '" + u.user.id + "'").Length > 0)).Select(u => u.user.current_vehicle.id).FirstOrDefault() ?? "") : "";

            List<string> logged_output = new List<string>();
            var drivers_ELNEBEX = inputs.driversELNEBEX.Select("DriverNumber = '" + filterText(inputs.driverNumber_ELNEBEX) + "' OR EmailAddress = '" + filterText(inputs.driverNumber_ELNEBEX) + "'");
            var trucks__ELNEBEX = inputs.trucks_ELNEBEX.Select("TrNumber = '" + filterText(inputs.truckNumber_ELNEBEX) + "'");

            if (drivers_ELNEBEX.Count() < 1) { logged_output.Add("Driver " + inputs.driverNumber_ELNEBEX + " not found in ELNEBEX."); }
            if (trucks__ELNEBEX.Count() < 1) { logged_output.Add("Truck " + inputs.truckNumber_ELNEBEX + " not found in ELNEBEX."); }

            if (eld_truckID == "")
            {
                // The local ELD_TruckID_Number is only a fallback when the driver-location data
                // gave no vehicle.
                try { eld_truckID = trucks__ELNEBEX[0]["ELD_TruckID_Number"].ToString(); } catch { }
            }
            try { eld_driverID = drivers_ELNEBEX[0]["ELD_DriverID_Number"].ToString(); } catch { }

            //Match the ELNEBEX driver with an ELD driver by company id, name or email
            if (eld_driverID == "" && drivers_ELNEBEX.Count() > 0 && inputs.drivers != null && inputs.drivers.pagination != null)
            {
                // Every ELD user is tested and a later match overwrites an earlier one, so the
                // last matching user wins. A match is an equal company id and driver number, both
                // name parts contained in FullName, or the ELD email contained in the local email;
                // e.g. FullName FIRST MIDDLE LAST matches first name FIRST with last name LAST.
                foreach (KeepTruckingAPI.Driver_Driver eldDriver in inputs.drivers.users)
                {
                    if (eldDriver.user != null)
                    {
                        long eldDriverNumber = eldDriver.user.id;
                        string eldFirstName = eldDriver.user.first_name.ToUpper().Trim();
                        string eldLastName = eldDriver.user.last_name.ToUpper().Trim();
                        string eldEmail = eldDriver.user.email != null ? eldDriver.user.email.ToLower().Trim() : "";
                        string eldCompanyID = eldDriver.user.driver_company_id != null ? eldDriver.user.driver_company_id.ToUpper().Trim() : "";
                        string elnebexDriverNumber = drivers_ELNEBEX[0]["DriverNumber"].ToString().ToUpper().Trim();
                        string elnebexEmail = drivers_ELNEBEX[0]["EmailAddress"].ToString().ToLower().Trim();
                        string elnebexFullName = drivers_ELNEBEX[0]["FullName"].ToString().ToUpper().Trim();
                        if ((elnebexDriverNumber == eldCompanyID && eldCompanyID != "") || (elnebexFullName.Contains(eldFirstName) && elnebexFullName.Contains(eldLastName)) || (elnebexEmail.Contains(eldEmail) && eldEmail != ""))
                        {
                            eld_driverID = eldDriverNumber.ToString();
                        }
                    }
                }
            }

            //Match the ELNEBEX truck with an ELD vehicle by number or VIN
            if (eld_truckID == "" && trucks__ELNEBEX.Count() > 0 && inputs.vehicles != null && inputs.vehicles.pagination != null)
            {
                // Vehicles match on an equal truck number or on the ELD VIN, reduced to letters
                // and digits, being contained in the local VIN; the last match wins.
                foreach (KeepTruckingAPI.Vehicle_Vehicle eldVehicle in inputs.vehicles.vehicles)
                {
                    if (eldVehicle.vehicle != null)
                    {
                        long eldVehicleNumber = eldVehicle.vehicle.id;
                        string eldVIN = ELNEBEX.BusinessLogic.formats.format.getAlphaNumericOnly(eldVehicle.vehicle.vin).ToUpper().Trim();
                        string eldTruckNumber = eldVehicle.vehicle.number.ToUpper().Trim();
                        string elnebexTruckNumber = trucks__ELNEBEX[0]["TrNumber"].ToString().ToUpper().Trim();
                        string elnebexVIN = trucks__ELNEBEX[0]["TrVIN"].ToString().ToUpper().Trim();
                        if ((elnebexTruckNumber == eldTruckNumber && eldTruckNumber != "") || (elnebexVIN.Contains(eldVIN) && eldVIN != ""))
                        {
                            eld_truckID = eldVehicleNumber.ToString();
                        }
                    }
                }
            }

            // Setup problems, including missing local rows, return here before any data is read
            // from the rows.
            if (eld_truckID == "") { logged_output.Add("Truck " + inputs.truckNumber_ELNEBEX + " is not properly setup between ELD & ELNEBEX."); }
            if (eld_driverID == "") { logged_output.Add("Driver " + inputs.driverNumber_ELNEBEX + " is not properly setup between ELD & ELNEBEX."); }
            if (logged_output.Count() > 0) { return logged_output; }

            thisTrkVIN = trucks__ELNEBEX[0]["TrVIN"].ToString();
            thisDrvCell = drivers_ELNEBEX[0]["CellPhone"].ToString();
            thisDrvName = drivers_ELNEBEX[0]["FullName"].ToString();
            thisDrvCellPro = drivers_ELNEBEX[0]["CellPhoneProvider"].ToString();
            thisDrvEmail = drivers_ELNEBEX[0]["EmailAddress"].ToString();

            // The load filters use inputs.driverNumber_ELNEBEX as given, without replacing it by
            // the row's DriverNumber, so an email passed as the driver matches no loads.
            DataTable loads_Prev = new DataView(inputs.loads, "(LoadDriver1 = '" + filterText(inputs.driverNumber_ELNEBEX) + "' OR LoadDriver2 = '" + filterText(inputs.driverNumber_ELNEBEX) + "') AND LoadDate <= '" + todayLocalTime.ToString("yyyy-MM-dd") + "'", "LoadDate DESC, LoadTime DESC", DataViewRowState.CurrentRows).ToTable();
            DataTable loads_Next = new DataView(inputs.loads, "(LoadDriver1 = '" + filterText(inputs.driverNumber_ELNEBEX) + "' OR LoadDriver2 = '" + filterText(inputs.driverNumber_ELNEBEX) + "') AND LoadDate > '" + todayLocalTime.ToString("yyyy-MM-dd") + "'", "LoadDate ASC, LoadTime ASC", DataViewRowState.CurrentRows).ToTable();

            try
            {
                foreach (DataRow dr in loads_Prev.AsEnumerable())
                {
                    var stopsLoadings = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }
                        .Where(d => !string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}", d)].ToString()))
                        .Select(d => new { d, stopDateTimeCalc = DateTime.Parse(DateTime.Parse(dr[string.Format("Stop{0}_Date", d)].ToString()).ToString("yyyy-MM-dd") + " " + DateTime.Parse(dr[string.Format("Stop{0}_Time", d)].ToString()).ToString("HH:mm:ss")) })
                        .Select(a => new
                        {
                            stopAddress = dr[string.Format("Stop{0}", a.d)].ToString(),
                            stopDate = dr[string.Format("Stop{0}_Date", a.d)].ToString(),
                            stopTime = dr[string.Format("Stop{0}_Time", a.d)].ToString(),
                            stopLatLon = dr[string.Format("Stop{0}_LatLon", a.d)].ToString(),
                            stopTimeZone = dr[string.Format("Stop{0}_TimeZone", a.d)].ToString(),
                            stopDateTime = a.stopDateTimeCalc,
                            stopDateTimeUTC = time.localTimeToUTC(a.stopDateTimeCalc.ToString(), (string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()) ? "CST" : dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()))
                        })
                        .ToList();
                    foreach (var ldng in stopsLoadings)
                    {
                        if (ldng.stopDateTimeUTC < todayLocalTime) { Driver_Last_Stop = ldng.stopAddress; Driver_Last_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                        if (ldng.stopDateTimeUTC > todayLocalTime) { Driver_Upcoming_Stop = ldng.stopAddress; Driver_Next_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                    }

                    if (stopsLoadings[0].stopDateTimeUTC <= todayLocalTime && stopsLoadings[stopsLoadings.Count() - 1].stopDateTimeUTC >= todayLocalTime)
                    {
                        Driver_Active_Load = stopsLoadings[0].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", "");
                        break;
                    }
                    if (Driver_Last_Stop != "") { break; }
                }
            }
            catch { }
            try
            {
                foreach (DataRow dr in loads_Next.AsEnumerable())
                {
                    // The upcoming stop of a load already under way stays the one to show.
                    if (Driver_Active_Load != "") { break; }
                    var stopsLoadings = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }
                        .Where(d => !string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}", d)].ToString()))
                        .Select(d => new { d, stopDateTimeCalc = DateTime.Parse(DateTime.Parse(dr[string.Format("Stop{0}_Date", d)].ToString()).ToString("yyyy-MM-dd") + " " + DateTime.Parse(dr[string.Format("Stop{0}_Time", d)].ToString()).ToString("HH:mm:ss")) })
                        .Select(a => new
                        {
                            stopAddress = dr[string.Format("Stop{0}", a.d)].ToString(),
                            stopDate = dr[string.Format("Stop{0}_Date", a.d)].ToString(),
                            stopTime = dr[string.Format("Stop{0}_Time", a.d)].ToString(),
                            stopLatLon = dr[string.Format("Stop{0}_LatLon", a.d)].ToString(),
                            stopTimeZone = dr[string.Format("Stop{0}_TimeZone", a.d)].ToString(),
                            stopDateTime = a.stopDateTimeCalc,
                            stopDateTimeUTC = time.localTimeToUTC(a.stopDateTimeCalc.ToString(), (string.IsNullOrWhiteSpace(dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()) ? "CST" : dr[string.Format("Stop{0}_TimeZone", a.d)].ToString()))
                        })
                        .ToList();
                    foreach (var ldng in stopsLoadings)
                    {
                        if (ldng.stopDateTimeUTC > todayLocalTime) { Driver_Upcoming_Stop = ldng.stopAddress; Driver_Next_Load = ldng.stopDateTime.ToString("yyyy-MM-dd") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", ""); }
                    }

                    if (Driver_Upcoming_Stop != "")
                    {
                        if (stopsLoadings[0].stopDateTimeUTC <= todayLocalTime && stopsLoadings[stopsLoadings.Count() - 1].stopDateTimeUTC >= todayLocalTime)
                        {
                            Driver_Active_Load = stopsLoadings[0].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopDateTime.ToString("yyyy-MM-dd hh:mm tt") + " : " + stopsLoadings[0].stopAddress.Replace("*,", "") + " TO " + stopsLoadings[stopsLoadings.Count() - 1].stopAddress.Replace("*,", "");
                            break;
                        }
                        break;
                    }
                }
            }
            catch (Exception exNext) { string err = exNext.Message; }

            KeepTruckingAPI.LogBooks_Get driverLogBooks = inputs.logs;
            KeepTruckingAPI.get_Fault_Codes fault_list_KT_Vehicle = inputs.faults;
            KeepTruckingAPI.VehicleLocation_Get vehicle_list_KT = inputs.vehicles;
            KeepTruckingAPI.DriverLocation_Get driver_location_KT = inputs.drivers;
            KeepTruckingAPI.available_times driverAvailability = inputs.times;
            KeepTruckingAPI.Vehicle_Location truckLocation = new KeepTruckingAPI.Vehicle_Location();
            KeepTruckingAPI.Driver_Location driverLocation = new KeepTruckingAPI.Driver_Location();

            // With several vehicles the one whose id equals eld_truckID is used, or an empty
            // Vehicle_Location without current_location when none matches; exactly one is taken
            // without an id check. The list must not be empty.
            if (vehicle_list_KT.vehicles.Count() > 1)
            {
                List<KeepTruckingAPI.Vehicle_Location> matchingVehicles = vehicle_list_KT.vehicles.Where(a => a.vehicle.id.ToString() == eld_truckID).Select(a => a.vehicle).ToList();
                if (matchingVehicles.Count > 0) { truckLocation = matchingVehicles[0]; }
            }
            else { truckLocation = vehicle_list_KT.vehicles[0].vehicle; }

            // Driver locations follow the same rule with eld_driverID.
            if (driver_location_KT.users.Count() > 1)
            {
                List<KeepTruckingAPI.Driver_Location> matchingDrivers = driver_location_KT.users.Where(a => a.user.id.ToString() == eld_driverID).Select(a => a.user).ToList();
                if (matchingDrivers.Count > 0) { driverLocation = matchingDrivers[0]; }
            }
            else { driverLocation = driver_location_KT.users[0].user; }

            string _hoursText = "\nDuty Status: " + driverAvailability.users[0].user.duty_status +
                "\nTime Till Break:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time._break.ToString()) +
                "\nAvailable Driving: " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.drive.ToString()) +
                "\nAvailable Shift:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.shift.ToString()) +
                "\nAvailable Cycle:   " + KeepTruckingAPI.displayTimeLeft(driverAvailability.users[0].user.available_time.cycle.ToString());
            // A missing current_location gives blank location and time stamp lines instead of
            // throwing.
            string _locationText = "\nTruck Located At: " + (truckLocation.current_location != null ? truckLocation.current_location.description : "") +
                "\nTime Stamp: " + (truckLocation.current_location == null ? "" : DateTime.Parse(truckLocation.current_location.located_at).ToString("MM/dd/yyyy HH:mm:ss")) +
                "\nDriver Located At: " + (driverLocation.current_location != null ? driverLocation.current_location.description : "") +
                "\nTime Stamp: " + (driverLocation.current_location == null ? "" : DateTime.Parse(driverLocation.current_location.located_at).ToString("MM/dd/yyyy HH:mm:ss"));
            string _latLonText = "\nLatLon: " + (truckLocation.current_location != null ? truckLocation.current_location.lon + "," + truckLocation.current_location.lat : "");
            string _speedText = "\nSpeed: " + (truckLocation.current_location != null && truckLocation.current_location.speed != null ? truckLocation.current_location.speed : "0");
            // The odometer string is parsed as a number and converted with kilometers_To_Miles; 0
            // is shown when it is absent.
            string _odometerText = "\nOdometer Reading: " + (truckLocation.current_location != null && !string.IsNullOrWhiteSpace(truckLocation.current_location.odometer) ? ELNEBEX.BusinessLogic.formats.format.kilometers_To_Miles(double.Parse(truckLocation.current_location.odometer), 1).ToString() : "0");

            List<KeepTruckingAPI.Eventt> stopsAndLoadingsActive = new List<KeepTruckingAPI.Eventt>();
            foreach (var logBookEntry in driverLogBooks.logs)
            {
                List<KeepTruckingAPI.Eventt> event_Filtered = logBookEntry.log.events.Where(d => d != null && d.eventt != null && d.eventt.notes != null && (d.eventt.notes.ToLower().Contains("load") || d.eventt.notes.ToLower().Contains("deliver") || d.eventt.notes.ToLower().Contains("pick") || d.eventt.notes.ToLower().Contains("stop") || d.eventt.notes.ToLower().Contains("drop"))).OrderByDescending(d => d.eventt.start_time).Select(d => d.eventt).ToList();
                stopsAndLoadingsActive.AddRange(event_Filtered.ToArray());
            }

            // Distances need a truck location; without one the stop lines are still added, but
            // empty.
            if (Driver_Last_Stop != "" && truckLocation.current_location != null)
            {
                var lastLocMiles = addressDistanceTime.ALK_Miler(new List<string> { Driver_Last_Stop, truckLocation.current_location.lon + "," + truckLocation.current_location.lat }, "convertToLatLon");
                Driver_Location_1 = lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + lastLocMiles.MileageReportLines[lastLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) coming from " + Driver_Last_Stop.Replace("*,", "").Trim(',');
            }
            if (Driver_Upcoming_Stop != "" && truckLocation.current_location != null)
            {
                var nextLocMiles = addressDistanceTime.ALK_Miler(new List<string> { truckLocation.current_location.lon + "," + truckLocation.current_location.lat, Driver_Upcoming_Stop }, "convertToLatLon");
                Driver_Location_2 = nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].TMiles + " miles (" + nextLocMiles.MileageReportLines[nextLocMiles.MileageReportLines.Count() - 1].THours + " hours driving time) going to " + Driver_Upcoming_Stop.Replace("*,", "").Trim(',');
            }

            logged_output = new List<string> { "TRUCK VIN: " + thisTrkVIN };
            logged_output.Add("Driver# " + inputs.driverNumber_ELNEBEX + " : " + thisDrvCell + "  :  " + thisDrvName);
            logged_output.Add("Cell_Provider " + thisDrvCellPro + "  :  Email " + thisDrvEmail);

            //--Vehicle Fault Codes--
            foreach (var faultCode in fault_list_KT_Vehicle.fault_codes)
            {
                if (faultCode != null && faultCode.fault_code != null && faultCode.fault_code.status == "open")
                {
                    logged_output.Add("Fault Code: " + faultCode.fault_code.code_label + "\n    Description: " + faultCode.fault_code.code_description + "\n     Started: " + faultCode.fault_code.first_observed_at.ToString("yyyy-MM-dd HH:mm:ss") + "\n    Status: " + faultCode.fault_code.status);
                }
            }

            logged_output.Add(_locationText);
            logged_output.Add(_latLonText);
            logged_output.Add(_speedText);
            logged_output.Add(_odometerText);
            logged_output.Add(_hoursText);

            if (Driver_Last_Stop != "") { logged_output.Add(" "); logged_output.Add(Driver_Location_1); }
            if (Driver_Upcoming_Stop != "") { logged_output.Add(" "); logged_output.Add(Driver_Location_2); }
            if (Driver_Active_Load != "") { logged_output.Add(" "); logged_output.Add("Active Load : " + Driver_Active_Load); }
            else
            {
                if (Driver_Last_Load != "") { logged_output.Add(" "); logged_output.Add("Last Load : " + Driver_Last_Load); }
                if (Driver_Next_Load != "") { logged_output.Add(" "); logged_output.Add("Next Load : " + Driver_Next_Load); }
            }
            System.IO.File.WriteAllText(@"C:/ManageTrucksRight/Setup/lg_ErrorsNewECM_Codes.txt", string.Join("\n", logged_output.ToArray()));
            return logged_output;
        }

        /// <summary>
        /// Analyses one driver's logs for a date range and shows each finding as a row of a
        /// one-column grid. The range defaults to the last 14 days through today and is replaced
        /// only when both dates are given. Penalties use 15 per point for company inspections and
        /// 100 for external ones.
        /// </summary>
        public static void getOneDriverLog(string driverNum, DataGridView dgv, string startDate = "", string endDate = "", RichTextBox richTXT = null)
        {
            int howManyDaysInThePast = -14;
            double internalPenaltyRate = 15;
            string API_Key = KeepTruckingAPI.getAPI_KT();
            DateTime local_time = DateTime.Now;
            string startDateText = local_time.AddDays(howManyDaysInThePast).ToString("yyyyMMdd");
            string endDateText = local_time.AddDays(0).ToString("yyyyMMdd");

            string startDateText_pretty = local_time.AddDays(howManyDaysInThePast).ToString("M/d/yyyy");
            string endDateText_pretty = local_time.AddDays(0).ToString("M/d/yyyy");

            if (startDate != "" && endDate != "")
            {
                // Both dates go through DateTime.Parse, so an unparsable string throws to the
                // caller.
                DateTime dateStart = DateTime.Parse(startDate);
                DateTime dateEnd = DateTime.Parse(endDate);
                startDateText = dateStart.ToString("yyyyMMdd");
                endDateText = dateEnd.ToString("yyyyMMdd");
                startDateText_pretty = dateStart.ToString("M/d/yyyy");
                endDateText_pretty = dateEnd.ToString("M/d/yyyy");
            }

            get_Driver_Logs.logs_After_Analysis dtDriverLogs__Analysis = log_analysis_one(driverNum, API_Key, startDateText, endDateText, internalPenaltyRate, 100);

            DataTable dtDriverLogs = new DataTable();
            dtDriverLogs.Columns.Add(new DataColumn("Entry", typeof(string)));

            if (dtDriverLogs__Analysis != null && dtDriverLogs__Analysis.analysed_List != null)
            {
                string wholeText = string.Join("\n", dtDriverLogs__Analysis.analysed_List.ToArray());
                // richTXT is written only for the grid named dgvSafetyLogsDisplay, so it may be
                // null for any other grid.
                if (dgv.Name == "dgvSafetyLogsDisplay") { richTXT.Text = wholeText; }
                foreach (string text in dtDriverLogs__Analysis.analysed_List)
                {
                    dtDriverLogs.Rows.Add(text);
                }
            }
            dgv.DataSource = dtDriverLogs;
            // The header counts the rows shown and names the range in M/d/yyyy, e.g. 12 Log
            // Entries/Violations/Errors between the start and end dates.
            if (dgv.Name == "dgvGetLogBookViolationsViolations") { dgv.Columns["Entry"].HeaderText = string.Format("{0} Log Entries/Violations/Errors between {1} and {2}", dtDriverLogs.Rows.Count, startDateText_pretty, endDateText_pretty); }
        }

        /// <summary>
        /// Shows one driver's location lines in both a rich text box and a one-column grid. richTXT
        /// is cleared first, so it must be non-null despite its default, and a blank driver number
        /// leaves both controls cleared.
        /// </summary>
        public static void getOneDriverLocation(string driverNum, DataGridView dgv, RichTextBox richTXT = null)
        {
            richTXT.Text = "";
            dgv.DataSource = null;
            if (String.IsNullOrWhiteSpace(driverNum)) { return; }
            List<string> locationLines = new List<string>();
            locationLines = location_hours_one(KeepTruckingAPI.getAPI_KT(), driverNum);
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Entry", typeof(string)));
            if (locationLines != null)
            {
                richTXT.Text = string.Join("\n", locationLines.ToArray());
                foreach (string dd in locationLines)
                {
                    dt.Rows.Add(dd);
                }
            }
            dgv.DataSource = dt;
        }

        /// <summary>
        /// Loads the fleet status table on a BackgroundWorker, then binds and styles the grid. The
        /// method busy-waits with Application.DoEvents until the worker finishes, so it returns
        /// only after the completed handler has run, and other UI events are processed during the
        /// wait.
        /// </summary>
        public static void logBook_update_info(DataGridView dgvToDisplayData, Label lblToShowLastLogsUpdate)
        {
            DataTable dtStatus = new DataTable();
            string API_Key = KeepTruckingAPI.getAPI_KT();

            BackgroundWorker bgw = new BackgroundWorker();
            bgw.DoWork += delegate (object s, DoWorkEventArgs ee) { dtStatus = get_Driver_Logs.location_hours_all(API_Key); return; };
            bgw.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee) {
                lblToShowLastLogsUpdate.Text = "Last Log Book Update: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");
                dgvToDisplayData.DataSource = dtStatus;

                // names, fnames and fsize are parallel lists: the column named names[i] is shown
                // with header fnames[i] and fill weight fsize[i], and every other column is
                // hidden. The three lists must stay the same length and order.
                var names = new List<string>("Driver_Number,Truck_Number,Driver_Name,Current_Phone,Current_Email,Driver_Location,Driver_Speed,Current_Event_And_Since,Shipping_Documents,Number_Of_Vehicle_Fault_Codes".Split(',')).ToList();
                var fnames = new List<string>("Driver,Truck,Name,Phone,Email,Location,Current Speed,Driver Notes,Shipping Documents,Vehicle Faults".Split(',')).ToList();
                var fsize = new List<int>() { 50, 50, 250, 100, 150, 200, 50, 400, 100, 60 };
                var dgvLogs = dgvToDisplayData;
                dgvLogs.EnableHeadersVisualStyles = false;
                dgvLogs.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                dgvLogs.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
                dgvLogs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                dgvLogs.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
                foreach (DataGridViewColumn column in dgvLogs.Columns)
                {
                    if (names.Contains(column.Name))
                    {
                        Int32 i = names.IndexOf(column.Name);
                        column.Visible = true;
                        column.HeaderText = fnames[i];
                        column.FillWeight = fsize[i];
                        if (column.Name == "Driver_Speed" || column.Name == "Number_Of_Vehicle_Fault_Codes") { column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; }
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
                return;
            };

            // RunWorkerAsync returns at once; the DoEvents loop lets the worker's completion be
            // delivered on this thread before IsBusy turns false.
            bgw.RunWorkerAsync(); while (bgw.IsBusy) { Application.DoEvents(); }
        }

        /// <summary>
        /// Synchronous variant without a grid: returns the fleet status table, empty on any error.
        /// </summary>
        public static DataTable logBook_update_info()
        {
            DataTable dtStatus = new DataTable();
            string API_Key = KeepTruckingAPI.getAPI_KT();
            try { dtStatus = get_Driver_Logs.location_hours_all(API_Key); }
            catch { }
            return dtStatus;
        }

        /// <summary>
        /// Fills Helper's load, driver and truck caches only while they are empty, for the carrier
        /// in Helper.carrier.Item1; loads are limited to the newest 1000 by LoadDate. The Helper
        /// tables must already exist, since their Rows are read.
        /// </summary>
        private static void getTheTablesForLogTables()
        {
            if (Helper.loadsLoc.Rows.Count < 1) { Helper.loadsLoc = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' ORDER BY LoadDate DESC LIMIT 1000"); }
            if (Helper.driversLoc.Rows.Count < 1) { Helper.driversLoc = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'"); }
            if (Helper.trucksLoc.Rows.Count < 1) { Helper.trucksLoc = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "'"); }
        }

        /// <summary>
        /// Fleet status table built by the list overload of getCurrentLocationAndHours over all
        /// cached drivers; any error gives an empty table.
        /// </summary>
        public static DataTable location_hours_all(string API_Key)
        {
            DataTable dt = new DataTable();

            getTheTablesForLogTables();

            try
            {
                // logBook_update_info styles the resulting columns by the property names of
                // driver_ELD_status_update.
                dt = Helper.CreateDataTable<driver_ELD_status_update>(get_Driver_Logs.getCurrentLocationAndHours(new List<string>(), (List<string>)null, Helper.driversLoc, Helper.trucksLoc, Helper.loadsLoc, API_Key).ToArray());
            }
            catch { }
            return dt;
        }
        public static List<string> location_hours_one(string API_Key, string driverNum)
        {
            List<string> locationLines = new List<string>();

            getTheTablesForLogTables();

            try
            {
                // Resolves the driver by number or email, then the truck of the newest load where
                // that driver is LoadDriver1 and the truck is assigned; any missing match throws
                // and returns the empty list.
                string drNum = driverNum = Helper.driversLoc.Select("DriverNumber = '" + filterText(driverNum) + "' OR EmailAddress = '" + filterText(driverNum) + "'")[0]["DriverNumber"].ToString();
                string truckInLoadLine = Helper.loadsLoc.Select("LoadDriver1 = '" + filterText(drNum) + "' AND NOT LoadTruck = 'UNASSIGNED'", "LoadDate DESC")[0]["LoadTruck"].ToString();
                // Keys of one character or less, or equal to api, skip the call and return the
                // empty list.
                if (API_Key.Length > 1 && API_Key != "api")
                {
                    locationLines = get_Driver_Logs.getCurrentLocationAndHours(truckInLoadLine, drNum, Helper.driversLoc, Helper.trucksLoc, Helper.loadsLoc, API_Key);
                }
            }
            catch { }
            return locationLines;
        }

        /// <summary>
        /// Fetches up to 50 log books for one driver and date range and analyses them for the
        /// carrier in Helper.carrier.Item1. Returns null for a blank driver number or a driver
        /// without an ELD id, and a result with null members after showing a message box when the
        /// lookup or fetch throws.
        /// </summary>
        public static logs_After_Analysis log_analysis_one(string driverNum, string API_Key, string start_date = "", string end_date = "", double internalPenaltyRate = 10.00, double externalPenaltyRate = 100.00)
        {
            logs_After_Analysis analysedLogs = new logs_After_Analysis();

            getTheTablesForLogTables();

            try { if (string.IsNullOrWhiteSpace(driverNum)) { return null; } } catch { return null; }

            try
            {
                // Only DriverNumber is matched here, not email; an unknown number throws and lands
                // in the catch.
                string thisDrvNumber_ELD = Helper.driversLoc.Select("DriverNumber = '" + filterText(driverNum) + "'")[0]["ELD_DriverID_Number"].ToString();
                if (string.IsNullOrWhiteSpace(thisDrvNumber_ELD)) {
                    MessageBox.Show("Error; please check and correct your driver and truck settings on both ELNEBEX and KeepTruckin", "SETUP ERROR");
                    return null; }
                // start_date and end_date are passed through unchanged, so callers supply them
                // already formatted, as getOneDriverLog does with yyyyMMdd.
                string response_from_api = KeepTruckingAPI.getResponseHttp(API_Key, "logs?driver_ids=" + thisDrvNumber_ELD + "&start_date=" + start_date + "&end_date=" + end_date + "&status=all&per_page=50&page_no=1", "string userName", "string passWord");
                string first_term_to_change = "\"event\":"; string first_term_to_change_to = "\"eventt\":";
                KeepTruckingAPI.LogBooks_Get driverLogBooks = JsonConvert.DeserializeObject<KeepTruckingAPI.LogBooks_Get>(response_from_api.Replace(first_term_to_change, first_term_to_change_to));

                analysedLogs = getAndAnalyseLogBooks_KT(driverLogBooks, Helper.carrier.Item1, internalPenaltyRate, externalPenaltyRate);
            }
            catch { MessageBox.Show("Error; please check and correct your driver and truck settings on both ELNEBEX and KeepTruckin", "SETUP ERROR"); }
            return analysedLogs;
        }

        /// <summary>
        /// Flattens every event of every log in the range, across all result pages, into one row
        /// per event with the driver id and name, the first vehicle's id, the raw times, notes and
        /// status, and the duration. Runs on a BackgroundWorker while the calling thread pumps
        /// messages, and returns once the worker ends.
        /// </summary>
        public static DataTable getLogEventsForDateRange(string start_date, string end_date, string driverELD_id = "")
        {
            // Also stores the carrier key in Helper.API_Key, which getDrivingEventsForDateRange
            // reads, so that method sees the current key only after this one has run.
            string API_Key = Helper.API_Key = Helper.carrier.Item3;
            string _MC = Helper.carrier.Item1;

            DataTable dtEvents = new DataTable();
            // A blank key returns an empty table without columns.
            if (string.IsNullOrWhiteSpace(API_Key)) { return dtEvents; }

            BackgroundWorker bgw = new BackgroundWorker();
            bgw.DoWork += delegate (object s, DoWorkEventArgs ee)
            {
                string endDateFinal = DateTime.Parse(end_date).ToString("yyyyMMdd");
                string startDateFinal = DateTime.Parse(start_date).ToString("yyyyMMdd");


                // Page 1 comes first; its pagination decides how many more pages to fetch.
                KeepTruckingAPI.LogBooks_Get logData = KeepTruckingAPI.getKT_Log(driverELD_id ?? "", "", API_Key, _MC, "1", "start_date=" + startDateFinal + "&end_date=" + endDateFinal);

                dtEvents = new DataTable();
                dtEvents.Columns.Add("eld_driver_id", typeof(Int64));
                dtEvents.Columns.Add("eld_truck_id", typeof(Int64));
                dtEvents.Columns.Add("eld_event_id", typeof(Int64));
                dtEvents.Columns.Add("eld_start_time", typeof(string));
                dtEvents.Columns.Add("eld_end_time", typeof(string));
                dtEvents.Columns.Add("eld_location", typeof(string));
                dtEvents.Columns.Add("eld_notes", typeof(string));
                dtEvents.Columns.Add("eld_type_status", typeof(string));
                dtEvents.Columns.Add("eld_driver_name", typeof(string));
                dtEvents.Columns.Add("eld_location_time_zone", typeof(string));
                dtEvents.Columns.Add("eld_duration", typeof(string));
                dtEvents.Columns.Add("eld_duration_seconds", typeof(Int32));

                if (logData != null)
                {
                    if (logData?.logs != null)
                    {
                        Int32 total = logData.pagination.total;
                        Int32 perPage = logData.pagination.per_page;
                        // Ceiling division: a total of 230 with per_page 100 gives 2 + 1 = 3
                        // pages, so pages 2 and 3 are fetched below. A per_page of 0 throws inside
                        // the worker, and the table is returned with columns but no rows.
                        Int32 numberOfPagesRequired = (total / perPage) + ((total % perPage) > 0 ? 1 : 0);
                        string pageNoStr = "1";
                        // Tuple items are the driver id, the first and last name, the events
                        // array, and the first vehicle's id, which is 0 when there is no vehicle
                        // or its VIN is null; logs without a driver or events are skipped.
                        var driverLogs = (logData.logs ?? new KeepTruckingAPI.Log[0])
                            .Where(cc => logData != null && logData?.logs != null && cc.log.driver != null && cc.log.events != null)
                            .Select(cc => new Tuple<long, string, KeepTruckingAPI.Events[], long>
                            (
                                cc.log.driver.id,
                                (cc.log.driver.first_name != null ? cc.log.driver.first_name : "") + " " + (cc.log.driver.last_name != null ? cc.log.driver.last_name : ""),
                                cc.log.events,
                                (cc.log.vehicles != null && cc.log.vehicles.Count() > 0 && cc.log.vehicles[0].vehicle != null) ? (cc.log.vehicles[0].vehicle.vin != null) ? cc.log.vehicles[0].vehicle.id : 0 : 0
                            )
                            )
                            .ToList();

                        if (numberOfPagesRequired > 1)
                        {
                            for (int i = 2; i <= numberOfPagesRequired; i++)
                            {
                                pageNoStr = i.ToString();
                                logData = KeepTruckingAPI.getKT_Log(driverELD_id ?? "", "", API_Key, _MC, pageNoStr, "start_date=" + startDateFinal + "&end_date=" + endDateFinal);
                                var pageDriverLogs = (logData?.logs ?? new KeepTruckingAPI.Log[0])
                                    .Where(cc => logData != null && logData?.logs != null && cc.log.driver != null && cc.log.events != null)
                                    .Select(cc => new Tuple<long, string, KeepTruckingAPI.Events[], long>
                                    (
                                        cc.log.driver.id,
                                        (cc.log.driver.first_name != null ? cc.log.driver.first_name : "") + " " + (cc.log.driver.last_name != null ? cc.log.driver.last_name : ""),
                                        cc.log.events,
                                        (cc.log.vehicles != null && cc.log.vehicles.Count() > 0 && cc.log.vehicles[0].vehicle != null) ? (cc.log.vehicles[0].vehicle.vin != null) ? cc.log.vehicles[0].vehicle.id : 0 : 0
                                    )
                                ).ToList();
                                driverLogs.AddRange(pageDriverLogs);
                            }
                        }

                        foreach (Tuple<long, string, KeepTruckingAPI.Events[], long> driverLog in driverLogs)
                        {
                            foreach (KeepTruckingAPI.Events ev in driverLog.Item3)
                            {
                                string duration_Word = "";
                                string duration_Secs = "";
                                DateTime endTime = DateTime.UtcNow;
                                // Times are converted to UTC before subtracting, and an open event
                                // runs to the current UTC time; a start of 08:00 and an end of
                                // 09:30 with the same offset give 5400 seconds.
                                DateTime startTime = DateTime.Parse(ev.eventt.start_time).ToUniversalTime();
                                // The time zone column is always written blank.
                                string eld_Time_Zone = "";
                                if (!string.IsNullOrWhiteSpace(ev.eventt.end_time))
                                {
                                    endTime = DateTime.Parse(ev.eventt.end_time).ToUniversalTime();
                                }
                                // Seconds are rounded to whole numbers by the #0 format and parsed
                                // back to Int32 for both the word form and the seconds column.
                                duration_Secs = (endTime - startTime).TotalSeconds.ToString("#0");
                                duration_Word = KeepTruckingAPI.get_duration_from_seconds(Int32.Parse(duration_Secs));
                                dtEvents.Rows.Add(driverLog.Item1, driverLog.Item4, ev.eventt.id, ev.eventt.start_time, ev.eventt.end_time, ev.eventt.location, ev.eventt.notes, ev.eventt.type, driverLog.Item2, eld_Time_Zone, duration_Word, Int32.Parse(duration_Secs));
                            }
                        }
                    }
                }
                return;
            };
            bgw.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee) { };
            // An exception in the worker goes to the empty completed handler, so the caller gets
            // whatever dtEvents held when the worker stopped.
            bgw.RunWorkerAsync(); while (bgw.IsBusy) { Application.DoEvents(); }

            return dtEvents;
        }

        /// <summary>
        /// Fetches driving periods through KeepTruckingAPI.get_Driving_Period on a
        /// BackgroundWorker, using the key last stored in Helper.API_Key. The end is sent as the
        /// day after end_date, so a same-day range covers that whole day.
        /// </summary>
        public static DataTable getDrivingEventsForDateRange(string start_date, string end_date, string driverELD_id = "")
        {
            DataTable dtDrivingPeriods = new DataTable();

            KeepTruckingAPI.get_driving_period_inputs _inputs = new KeepTruckingAPI.get_driving_period_inputs();
            _inputs._api = Helper.API_Key;
            _inputs._eld_driver_id = driverELD_id;
            _inputs._eld_truck_id = "";
            _inputs._start_date = DateTime.Parse(start_date).ToString("yyyy-MM-dd");
            _inputs._end_date = DateTime.Parse(end_date).AddDays(1).ToString("yyyy-MM-dd");
            _inputs._status_type = "driving";
            try
            {
                BackgroundWorker drivingPeriodsWorker = new BackgroundWorker();
                drivingPeriodsWorker.DoWork += delegate (object ss, DoWorkEventArgs ee) { dtDrivingPeriods = KeepTruckingAPI.get_Driving_Period(_inputs); return; };
                drivingPeriodsWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee) { return; };
                drivingPeriodsWorker.RunWorkerAsync(); while (drivingPeriodsWorker.IsBusy) { Application.DoEvents(); }
            }
            catch { }

            return dtDrivingPeriods;
        }

        /// <summary>
        /// Finds an address's time zone from its ZIP code when present, otherwise from the full
        /// address, and converts the given local time to UTC. It then fetches all drivers' log
        /// events for that UTC day and the next, plus the driving periods for that UTC day.
        /// </summary>
        public static List<DataTable> getAddressLogStatusAndDuration(string _address, string _addressDateTime, DataTable dtLogBookEntries, DataTable dtLoads, DataTable dtFuel, DataTable dtDrivingEvents)
        {
            ELNEBEX.BusinessLogic.address.addressValidater addressCheck = null;
            string _tz = "";
            List<string> statesList = Helper.us_states.AsEnumerable().Select(dd => dd["State_Short"].ToString().ToUpper()).ToList();
            string regExState = string.Join("|", statesList);
            string shortZipCode = "";
            string shortStateCode = "";

            // The last five-digit run is taken as the ZIP, so a street number earlier in the text
            // does not win over a trailing ZIP; the pattern anchors only its start, so a longer
            // number gives its first five digits.
            MatchCollection matchZipCode = Regex.Matches(_address, @"\b[0-9]{5}");
            MatchCollection matchStateCode = Regex.Matches(_address, @"\b(" + regExState + ")+");
            if (matchZipCode != null && matchZipCode.Count > 0) { shortZipCode = matchZipCode[matchZipCode.Count - 1].Value; }
            if (matchStateCode != null && matchStateCode.Count > 0) { shortStateCode = matchStateCode[matchStateCode.Count - 1].Value; }


            if (!string.IsNullOrWhiteSpace(shortZipCode)) { addressCheck = new ELNEBEX.BusinessLogic.address.addressValidater(shortZipCode); }
            else { addressCheck = new ELNEBEX.BusinessLogic.address.addressValidater(_address); }
            _tz = addressCheck.thisLoc._timeZone;
            DateTime timeCalc = time.localTimeToUTC(_addressDateTime, _tz);
            string theUTCTimeStr = timeCalc.ToString("yyyy-MM-dd HH:mm:ss");

            // Log events cover the UTC day and the following one; driving periods cover the UTC
            // day, which getDrivingEventsForDateRange extends to the next day's start.
            DataTable dtLogBooks = getLogEventsForDateRange(timeCalc.ToString("yyyy-MM-dd"), timeCalc.AddDays(1).ToString("yyyy-MM-dd"), "");
            DataTable dtDriving = getDrivingEventsForDateRange(timeCalc.ToString("yyyy-MM-dd"), timeCalc.ToString("yyyy-MM-dd"), "");

            return new List<DataTable> { dtLogBooks, dtDriving };
        }

        /// <summary>
        /// Returns the same two tables for a single ELD driver id and an explicit date range, with
        /// no address lookup.
        /// </summary>
        public static List<DataTable> getAddressLogStatusAndDurationForOneDriver(string _driverELD_id, string _startDate, string _endDate)
        {
            DataTable dtLogBooks = getLogEventsForDateRange(_startDate, _endDate, _driverELD_id);
            DataTable dtDriving = getDrivingEventsForDateRange(_startDate, _endDate, _driverELD_id);

            return new List<DataTable> { dtLogBooks, dtDriving };
        }
    }
}
