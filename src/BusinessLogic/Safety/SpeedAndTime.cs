/*
 * Builds safety text notices for drivers, and sometimes dispatchers, from ELD data, then either
 * stores them for preview or hands them to a bulk sender. check_on_speeding_and_available_times is
 * the entry point. It pages through current vehicle locations and drivers' remaining available
 * times and flags speeds above 69 and low remaining break, drive, shift or cycle time while
 * driving. It then merges in the personal conveyance, load/unload note and log note checks. Each
 * check gathers toSendEmails records, resolves a company driver number through driver_to_use
 * against the Helper master tables, and turns each record into a sendTextMessageParameters entry.
 * The static fields hold the last run's notices, the preview switch, the preview table and the
 * formatted log-note report lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.BusinessLogic.Safety
{

    /// <summary>
    /// All members are static apart from the nested toSendEmails record, so every caller shares one
    /// set of result and preview fields, and a later run replaces what an earlier run stored there.
    /// </summary>
    public class SpeedAndTime
    {
        /// <summary>
        /// Notices from the most recent call of check_on_speeding_and_available_times. That method
        /// fills a local list of the same name and assigns it here only at the end, so until then
        /// the field still refers to the previous run's list.
        /// </summary>
        public static List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };
        /// <summary>
        /// Starts as true. While true, the main check stores its notices in previewTextEmail and
        /// sends nothing; when false, a non-empty result is handed to sendMultipleNotices instead.
        /// </summary>
        public static Boolean previewTexts = true;
        /// <summary>
        /// Table form of the last run's notices, built by Helper.CreateDataTable. It is written
        /// only while previewTexts is true, so after a run with previewTexts false it still holds
        /// the older preview.
        /// </summary>
        public static DataTable previewTextEmail = new DataTable();
        /// <summary>
        /// Fixed-width report lines written by check_whether_driver_enters_log_notes, replaced on
        /// each of its runs and ordered as unloads, loads, fuel, service, then shipping document
        /// lines.
        /// </summary>
        public static List<String> previewTextEmails = new List<String>();

        /// <summary>
        /// Returns the number of notices produced in this run, including those from the three
        /// sub-checks, whether they were sent or only previewed. The vehicle pass must run before
        /// the hours pass, because the hours pass annotates speed notices already in toSendEmail
        /// with the driver's duty status.
        /// </summary>
        public static int check_on_speeding_and_available_times()
        {
            // Speed and hours notices gathered before they are turned into text parameters; the
            // hours pass also reads this list to tag existing speed notices with a duty status.
            List<toSendEmails> toSendEmail = new List<toSendEmails>();

            // Page 1 of both feeds is requested up front, and the page counts below are derived
            // from each response's pagination total.
            LogBooks.KeepTruckin.KeepTruckingAPI.VehicleLocation_Get vehicleLocation_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_CurrentLocation("", Helper.API_Key, Helper.carrier.Item1, "1");
            LogBooks.KeepTruckin.KeepTruckingAPI.available_times available_Times = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_AvailableTimes("", Helper.API_Key, Helper.carrier.Item1, "1");

            // Local list that shadows the static field of the same name. It collects every notice
            // of this run, including the sub-check results, and is published to the static field
            // after they are merged.
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            if (vehicleLocation_Get != null && vehicleLocation_Get.vehicles != null)
            {
                int vehiclesTotal = vehicleLocation_Get.pagination.total;

                List<LogBooks.KeepTruckin.KeepTruckingAPI.Vehicle_Vehicle> vehicles = vehicleLocation_Get.vehicles.ToList();
                // Page count is the total divided by 100, rounded up by the remainder test,
                // matching 100 records per page: 250 vehicles gives 2 with remainder 50, so 3
                // pages; exactly 200 gives 2; a total of 0 gives 0 and the loop below does not
                // run.
                int vehicleCount = vehiclesTotal / 100;

                if ((vehiclesTotal % 100) != 0)
                {
                    vehicleCount++;
                }

                // Starts at 2 because page 1 is already in the list. A page that comes back null
                // or without vehicles is skipped and the remaining pages are still fetched, so the
                // list can end up shorter than the total.
                for (int i = 2; i <= vehicleCount; i++)
                {
                    vehicleLocation_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_CurrentLocation("", Helper.API_Key, Helper.carrier.Item1, (string.Format("{0}", i)));

                    if (vehicleLocation_Get != null && vehicleLocation_Get.vehicles != null)
                    {
                        vehicles.AddRange(vehicleLocation_Get.vehicles);
                    }
                }

                foreach (LogBooks.KeepTruckin.KeepTruckingAPI.Vehicle_Vehicle vehicle_Data in vehicles)
                {
                    // Vehicles without a current location, or without vehicle data, are skipped
                    // and so can never produce a speed notice.
                    if (vehicle_Data != null && vehicle_Data.vehicle != null && vehicle_Data.vehicle.current_location != null)
                    {
                        // A blank or missing speed counts as 0; otherwise the text is parsed as a
                        // double, so "72.5" becomes 72.5 and is compared as such.
                        double recSpeed = double.Parse(string.IsNullOrWhiteSpace(vehicle_Data.vehicle.current_location.speed) ? "0" : vehicle_Data.vehicle.current_location.speed);
                        long vehicleNum = vehicle_Data.vehicle.id;
                        string vehicleVIN = vehicle_Data.vehicle.vin;

                        // These stay empty strings when the vehicle has no current driver, but
                        // become null when a driver exists and the converted value is blank, so
                        // driver_to_use can receive either form.
                        string currentDriverID = ""; string currentDriverFirstName = "";
                        string currentDriverLastName = "";


                        if (vehicle_Data.vehicle.current_driver != null)
                        {
                            currentDriverID = string.IsNullOrWhiteSpace(vehicle_Data.vehicle.current_driver.id.ToString()) ? null : vehicle_Data.vehicle.current_driver.id.ToString();
                            currentDriverFirstName = string.IsNullOrWhiteSpace(vehicle_Data.vehicle.current_driver.first_name.ToString()) ? null : vehicle_Data.vehicle.current_driver.first_name.ToString();
                            currentDriverLastName = string.IsNullOrWhiteSpace(vehicle_Data.vehicle.current_driver.last_name.ToString()) ? null : vehicle_Data.vehicle.current_driver.last_name.ToString();
                        }

                        // Check for speeding
                        if (recSpeed > 69)
                        {
                            // Only speeds strictly above 69 qualify: 69.0 does not, 69.1 does. The
                            // vehicle id is stored as the truck and the VIN is kept, which lets
                            // driver_to_use find a driver through the truck and its latest load
                            // when the driver lookups fail.
                            toSendEmail.Add(new toSendEmails
                            {
                                amountValue = recSpeed,
                                truck = vehicleNum.ToString(),
                                driver = currentDriverID,
                                titleDept = "speed",
                                truckVIN = vehicleVIN,
                                driverFirstName = currentDriverFirstName,
                                driverLastName = currentDriverLastName
                            });
                        }
                    }
                }
            }

            // The availability feed is handled independently of the vehicle feed: if its first
            // page failed, no hours notices are made, but speed notices found above still go out.
            if (available_Times != null && available_Times.users != null)
            {
                int driversTotal = available_Times.pagination.total;

                List<LogBooks.KeepTruckin.KeepTruckingAPI.User_available_times> driver_Data = available_Times.users.ToList();
                // Same rounded-up page count as the vehicle feed: a total of 101 drivers gives 1
                // plus 1 for the remainder, so pages 1 and 2.
                int driverCount = driversTotal / 100;

                if ((driversTotal % 100) != 0)
                {
                    driverCount++;
                }

                for (int i = 2; i <= driverCount; i++)
                {
                    // Pages from 2 onward replace available_Times; a failed page is skipped
                    // without stopping the loop.
                    available_Times = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_AvailableTimes("", Helper.API_Key, Helper.carrier.Item1, (string.Format("{0}", i)));

                    if (available_Times != null && available_Times.users != null)
                    {
                        driver_Data.AddRange(available_Times.users);
                    }
                }

                foreach (LogBooks.KeepTruckin.KeepTruckingAPI.User_available_times user_available_Times in driver_Data)
                {
                    if (user_available_Times != null && user_available_Times.user != null && user_available_Times.user.available_time != null)
                    {
                        // The four remaining-time values are compared with 1800 below and are
                        // later passed to get_duration_from_seconds_2 as a second count, so under
                        // that reading 1800 means thirty minutes left.
                        int break_Times = user_available_Times.user.available_time._break;
                        int driving_Times = user_available_Times.user.available_time.drive;
                        int shift_Times = user_available_Times.user.available_time.shift;
                        int cycle_Times = user_available_Times.user.available_time.cycle;
                        string duty_status = user_available_Times.user.duty_status;

                        string _driver = user_available_Times.user.id.ToString();

                        string driverfirstname = user_available_Times.user.first_name;
                        string driverlastname = user_available_Times.user.last_name;

                        // The availability feed carries no vehicle, so VIN stays empty and no
                        // truck is set. For these notices driver_to_use can match only on the
                        // driver id and the names.
                        string truckVIN = "";

                        // Finds speed notices already made for this driver id and copies the duty
                        // status onto the first one only; other speed notices for the same driver
                        // keep a null status.
                        List<toSendEmails> _toSendEmails = toSendEmail.Where(a => a.driver == _driver).Select(a => a).ToList();

                        if (_toSendEmails.Count > 0)
                        {
                            _toSendEmails[0].status = duty_status;
                        }

                        // Each of the four limits is tested on its own, so one driver can get up
                        // to four notices in one run. A value must be above 0 and below 1800, and
                        // the duty status must be "driving" in any letter case: 1799 qualifies,
                        // while 1800 and 0 do not.
                        if ((break_Times < 1800) && (break_Times > 0) && duty_status.ToLower() == "driving")
                        {
                            toSendEmail.Add(new toSendEmails
                            {
                                amountValue = break_Times,
                                driver = _driver,
                                titleDept = "break",
                                status = duty_status,
                                truckVIN = truckVIN,
                                driverFirstName = driverfirstname,
                                driverLastName = driverlastname
                            });
                        }

                        if ((driving_Times < 1800) && (driving_Times > 0) && duty_status.ToLower() == "driving")
                        {
                            toSendEmail.Add(new toSendEmails
                            {
                                amountValue = driving_Times,
                                driver = _driver,
                                titleDept = "driving",
                                status = duty_status,
                                truckVIN = truckVIN,
                                driverFirstName = driverfirstname,
                                driverLastName = driverlastname
                            });
                        }

                        if ((shift_Times < 1800) && (shift_Times > 0) && duty_status.ToLower() == "driving")
                        {
                            toSendEmail.Add(new toSendEmails
                            {
                                amountValue = shift_Times,
                                driver = _driver,
                                titleDept = "shift",
                                status = duty_status,
                                truckVIN = truckVIN,
                                driverFirstName = driverfirstname,
                                driverLastName = driverlastname
                            });
                        }

                        if ((cycle_Times < 1800) && (cycle_Times > 0) && duty_status.ToLower() == "driving")
                        {
                            toSendEmail.Add(new toSendEmails
                            {
                                amountValue = cycle_Times,
                                driver = _driver,
                                titleDept = "cycle",
                                status = duty_status,
                                truckVIN = truckVIN,
                                driverFirstName = driverfirstname,
                                driverLastName = driverlastname
                            });
                        }
                    }
                }
            }

            // Only when the speed and hours passes found something are those notices turned into
            // text parameters; the sub-check results are appended afterwards either way.
            if (toSendEmail.Count > 0)
            {
                DataTable toSendEmailTable = Helper.CreateDataTable(toSendEmail);

                // The current user name is read once and stamped as sentBy on every notice in this
                // batch.
                string _userName = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

                foreach (toSendEmails notice in toSendEmail)
                {
                    // driver_to_use repeats its master-table lookups on every read, so it is read
                    // once here and reused for both id fields. An empty result means no company
                    // driver could be matched, and the notice still goes into the list with that
                    // empty id.
                    string driverToUse = notice.driver_to_use;

                    string textSubject_ = "";
                    string textMessage_ = "";

                    // titleDept picks the template; a value not listed here leaves both subject
                    // and message empty, but the notice is still added below.
                    switch (notice.titleDept)
                    {
                        case "speed":
                            // Speed is shown with at least one integer digit and one decimal:
                            // 72.34 becomes "72.3" and 70 becomes "70.0".
                            textSubject_ = "Speed Watch (" + notice.amountValue.ToString("#0.0") + " mi/hour)";
                            textMessage_ = "Please make sure you are driving within local speed limits";
                            break;

                        case "driving":
                        case "shift":
                        case "cycle":
                            // Driving, shift and cycle share one template, with the category
                            // upper-cased in the subject, for example "SHIFT Watch (... left)".
                            // The amount is cast to int before it is formatted, so any fraction is
                            // dropped.
                            textSubject_ = notice.titleDept.ToUpper() + " Watch (" + time.get_duration_from_seconds_2((int)notice.amountValue, false) + " left)";
                            textMessage_ = "You are about " + time.get_duration_from_seconds_2((int)notice.amountValue, false)
                                + " minutes from the end of your " + notice.titleDept + ". Make sure to be parked at a safe location within this time frame.";

                            break;

                        case "break":
                            // Break notices point at the required 30 minute break rather than the
                            // end of a period, but are otherwise built like the other time
                            // notices.
                            textSubject_ = notice.titleDept.ToUpper() + " Watch (" + time.get_duration_from_seconds_2((int)notice.amountValue, false) + " left)";
                            textMessage_ = "You are about " + time.get_duration_from_seconds_2((int)notice.amountValue, false)
                                + " minutes from the required 30 minute " + notice.titleDept + ". Make sure to be parked at a safe location within this time frame and take at least a 30 minute break.";

                            break;
                    }

                    // Each notice goes to the resolved driver number with dept "Driver", is marked
                    // as approved and part of a bulk send, and carries an emailsSent record whose
                    // subject and body repeat the text and whose deptNumber is DRIVER_DOCUMENTS.
                    newEmailsTextsToSend.Add(new emails.sendTextMessage.sendTextMessageParameters
                    {
                        textFrom = Helper.carrier.Item4.compSafetyEmail,
                        id_number = driverToUse,
                        dept = "Driver",
                        textSubject = textSubject_,
                        textMessage = textMessage_,
                        bulkSendingInProgress = true,
                        sendingIsApproved = true,
                        thisEmailText = new emails.emailsSent
                        {
                            staffID = driverToUse,
                            LoadNumber = null,
                            sentFrom = Helper.carrier.Item4.compSafetyEmail,
                            deptNumber = Dept.DRIVER_DOCUMENTS,
                            deptName = "Driver",
                            emailOrText = "text",
                            subject = textSubject_,
                            bodyMessage = textMessage_,
                            attachments = null,
                            MC_Number = Helper.carrier.Item1,
                            sentBy = _userName
                        }
                    });
                }
            }

            // Each sub-check is wrapped on its own and its exceptions are swallowed, so a failure
            // adds nothing from that check but keeps the notices already gathered and lets the
            // next check run. The order of these calls sets the order of notices in the list.
            try
            {
                newEmailsTextsToSend.AddRange(check_on_pc_status());
            } catch {}

            try
            {
                newEmailsTextsToSend.AddRange(check_on_load_or_unload());
            }
            catch { }

            try
            {
                newEmailsTextsToSend.AddRange(check_whether_driver_enters_log_notes());
            }
            catch { }

            // Published only after all checks are merged, so once it is set the static field
            // refers to this run's full list.
            SpeedAndTime.newEmailsTextsToSend = newEmailsTextsToSend;

            // The table is built even when previewTexts is false, but it is stored only in preview
            // mode.
            DataTable sendingTable = Helper.CreateDataTable(newEmailsTextsToSend);

            // In preview mode nothing is sent, whatever the count; sending happens only when
            // preview is off and at least one notice exists.
            if (previewTexts)
            {
                previewTextEmail = sendingTable;
            }
            else if (newEmailsTextsToSend.Count > 0)
            {
                // Constructing sendMultipleNotices with the list is what hands the notices on for
                // sending; the created object is not kept.
                new ELNEBEX.BusinessLogic.Auto_Communicate.sendMultipleNotices(newEmailsTextsToSend);
            }

            return newEmailsTextsToSend.Count;
        }

        /// <summary>
        /// Intermediate notice record shared by all checks. titleDept selects the message category,
        /// amountValue holds the measured speed or remaining time (0 for note-based notices),
        /// messagePart holds prebuilt text for the note checks, and the identity fields feed
        /// driver_to_use.
        /// </summary>
        public class toSendEmails
        {
            public double amountValue { get; set; }
            public string driver { get; set; }
            public string truck { get; set; }
            public string status { get; set; }
            public string titleDept { get; set; }
            public string truckVIN { get; set; }
            public string truckPlate { get; set; }
            public string driverFirstName { get; set; }
            public string driverLastName { get; set; }
            public string driverUserName { get; set; }
            public string driverEmail { get; set; }
            public string driverNotes { get; set; }
            public string messagePart { get; set; }

            /// <summary>
            /// Resolves the company driver number used to address a text, in order: driver rows
            /// matching the ELD driver id, ELD user name or email; failing that, rows whose first
            /// and last names contain the notice's names; failing that, the truck matched by VIN or
            /// ELD truck id and then the latest usable load on that truck. Returns "" when the
            /// driver table is empty, the driver id is blank, or nothing matches.
            /// </summary>
            public string driver_to_use
            {
                get
                {
                    string driverID = "";

                    DataTable driversDT = Helper.master_Drivers;
                    DataTable trucksDT = Helper.master_Trucks;
                    DataTable loadsDT = Helper.master_LoadsAll;

                    // Both conditions must hold before any lookup runs, so a notice with a blank
                    // driver id gets "" even when its truck or names could have matched.
                    if (driversDT.Rows.Count > 0 && !string.IsNullOrWhiteSpace(this.driver))
                    {
                        // Every value passes through escapeFilterValue, so a quote inside a name
                        // or id keeps the DataTable filter expression well formed.
                        DataRow[] _rowsDrivers = driversDT.Select("ELD_DriverID_Number = '" + escapeFilterValue(this.driver) + "' OR ELD_UserName = '" + escapeFilterValue(this.driverUserName) + "' OR EmailAddress = '" + escapeFilterValue(driverEmail) + "'");

                        if (_rowsDrivers.Count() < 1)
                        {
                            // The name fallback uses substring LIKE matches on both names, so a
                            // first name "ANN" also matches "JOANNE"; when several rows match, the
                            // first one returned wins.
                            _rowsDrivers = driversDT.Select("FirstName LIKE '%" + escapeFilterValue(this.driverFirstName.ToUpper()) + "%' AND LastName LIKE '%" + escapeFilterValue(this.driverLastName.ToUpper()) + "%'");
                        }

                        if (_rowsDrivers.Count() < 1)
                        {
                            // The truck path runs only when both driver lookups found no row, and
                            // its result is a load's LoadDriver1 value, not a DriverNumber from
                            // the driver table.
                            DataRow[] _rowTrucks = trucksDT.Select("TrVIN = '" + escapeFilterValue(this.truckVIN) + "' OR ELD_TruckID_Number = '" + escapeFilterValue(this.truck) + "'");

                            if (_rowTrucks.Count() > 0)
                            {
                                string truckNumber = _rowTrucks[0]["TrNumber"].ToString();

                                // Sorted by LoadDate descending, so row 0 is the most recent load
                                // on that truck that is not cancelled and has a first driver other
                                // than UNASSIGNED.
                                DataRow[] _rowLoads = loadsDT.Select(
                                    "LoadTruck = '" + escapeFilterValue(truckNumber) + "' "
                                    + "AND Cancelled IS NULL AND NOT LoadDriver1 IS NULL AND NOT LoadDriver1 = 'UNASSIGNED'"
                                    , "LoadDate DESC");

                                if (_rowLoads.Count() > 0)
                                {
                                    driverID = _rowLoads[0]["LoadDriver1"].ToString();
                                }
                            }
                        }

                        // When a driver row was found the truck path did not run, so driverID is
                        // still blank here and the first matching row's DriverNumber is returned.
                        if (_rowsDrivers.Count() > 0 && string.IsNullOrWhiteSpace(driverID))
                        {
                            driverID = _rowsDrivers[0]["DriverNumber"].ToString();
                        }
                    }

                    return driverID;
                }
            }

            /// <summary>
            /// Doubles single quotes for DataTable filter literals and maps null to "", so "O'Neil"
            /// becomes "O''Neil" and a null field is compared as an empty string instead of
            /// throwing.
            /// </summary>
            private static string escapeFilterValue(string value)
            {
                return (value ?? "").Replace("'", "''");
            }
        }

        /// <summary>
        /// Finds personal conveyance periods in the driving-period data and builds at most one text
        /// per ELD driver id, quoting the driver's note and asking them to call the office. The
        /// caller blocks until the data fetch has finished.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_on_pc_status()
        {
            DateTime dt_ = DateTime.Now;

            DataTable dtDrivingPeriods = new DataTable();

            List<ELNEBEX.BusinessLogic.Safety.SpeedAndTime.toSendEmails> toSendEmail = new List<ELNEBEX.BusinessLogic.Safety.SpeedAndTime.toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_driving_period_inputs _inputs = new ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_driving_period_inputs();

            _inputs._api = ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.getAPI_KT();
            _inputs._eld_driver_id = "";
            _inputs._eld_truck_id = "";
            // The window runs from yesterday through tomorrow as yyyy-MM-dd text, with driver and
            // truck ids left blank and the status type set to "driving".
            _inputs._start_date = dt_.AddDays(-1).ToString("yyyy-MM-dd");
            _inputs._end_date = dt_.AddDays(1).ToString("yyyy-MM-dd");
            _inputs._status_type = "driving";

            DateTime _dateStart = DateTime.Parse(_inputs._start_date);
            DateTime _dateEnd = DateTime.Parse(_inputs._end_date);

            try
            {
                // The fetch runs on a BackgroundWorker while this thread loops on
                // Application.DoEvents, so the form keeps handling messages but this method does
                // not continue until the worker is done. An exception inside DoWork is passed to
                // RunWorkerCompleted, whose handler is empty, so a failed fetch leaves the new
                // empty table in place.
                System.ComponentModel.BackgroundWorker drivingPeriodsWorker = new System.ComponentModel.BackgroundWorker();

                drivingPeriodsWorker.DoWork += delegate (object ss, DoWorkEventArgs ee)
                {
                    dtDrivingPeriods = ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_Driving_Period(_inputs);
                };

                drivingPeriodsWorker.RunWorkerCompleted += delegate (object ss, RunWorkerCompletedEventArgs ee)
                {
                };

                drivingPeriodsWorker.RunWorkerAsync();

                while (drivingPeriodsWorker.IsBusy) { Application.DoEvents(); }
            }
            catch { }

            // Newest first, so the one-per-driver test below keeps each driver's latest pc period
            // and skips their older ones.
            DataRow[] pcPeriods = dtDrivingPeriods.Select("type = 'pc'", "start_time DESC");

            if (pcPeriods.Count() > 0)
            {
                string _userName = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

                foreach (DataRow pcPeriod in pcPeriods)
                {
                    // Takes the first run of digits from the duration column, so "5400s" gives
                    // "5400"; a value with no digits counts as 0 when it is parsed below.
                    string durationStr = Regex.Match(pcPeriod["duration"].ToString(), @"[0-9]+").Value;

                    string _driverELD_ID = pcPeriod["driverELD_IDNum"].ToString();
                    string driverNotes = pcPeriod["notes"].ToString();
                    string distanceStr = pcPeriod["distance"].ToString();
                    string durationStr2 = time.get_duration_from_seconds_2((int.Parse(string.IsNullOrWhiteSpace(durationStr) ? "0" : durationStr)), true);
                    string origin = pcPeriod["origin"].ToString();

                    string vehicleVIN = pcPeriod["vehicleVINNum"].ToString();
                    string vehicleNum = pcPeriod["vehicleELD_IDNum"].ToString();

                    string driverFirstName = pcPeriod["driver_First_Name"].ToString();
                    string driverLastName = pcPeriod["driver_Last_Name"].ToString();

                    // At most one pc notice per ELD driver id per run; later rows for the same
                    // driver are ignored.
                    if (toSendEmail.Where(a => a.driver == _driverELD_ID).Select(a => a).ToList().Count() < 1)
                    {
                        // messagePart reads "Personal Conveyance from <origin> for <distance> and
                        // <duration>", and the distance part is dropped when its column is blank.
                        // amountValue is 0 because no number is shown in this notice.
                        toSendEmail.Add(new toSendEmails
                        {
                            amountValue = 000,
                            truck = vehicleNum,
                            driver = _driverELD_ID,
                            titleDept = "pc status",
                            truckVIN = vehicleVIN,
                            driverFirstName = driverFirstName,
                            driverLastName = driverLastName,
                            driverNotes = driverNotes,
                            messagePart = "Personal Conveyance from " + origin + " for " 
                            + (string.IsNullOrWhiteSpace(distanceStr) ? "" : distanceStr + " and ")
                            + durationStr2
                        });
                    }
                }

                if (toSendEmail.Count > 0)
                {
                    foreach (toSendEmails notice in toSendEmail)
                    {
                        string textSubject_ = "Personal Conveyance";
                        // The driver's own log note is quoted inside the message, after the period
                        // description, so the recipient can compare the reason with the trip.
                        string textMessage_ = notice.messagePart + " for '" + notice.driverNotes + "'. Please call the office to make sure that this is not a violation.";

                        // driver_to_use is read separately for id_number and staffID here, so its
                        // table lookups run twice for every notice.
                        newEmailsTextsToSend.Add(new emails.sendTextMessage.sendTextMessageParameters
                        {
                            textFrom = Helper.carrier.Item4.compSafetyEmail,
                            id_number = notice.driver_to_use,
                            dept = "Driver",
                            textSubject = textSubject_,
                            textMessage = textMessage_,
                            bulkSendingInProgress = true,
                            sendingIsApproved = true,
                            thisEmailText = new emails.emailsSent
                            {
                                staffID = notice.driver_to_use,
                                LoadNumber = null,
                                sentFrom = Helper.carrier.Item4.compSafetyEmail,
                                deptNumber = Dept.DRIVER_DOCUMENTS,
                                deptName = "Driver",
                                emailOrText = "text",
                                subject = textSubject_,
                                bodyMessage = textMessage_,
                                attachments = null,
                                MC_Number = Helper.carrier.Item1,
                                sentBy = _userName
                            }
                        });
                    }
                }
            }

            return newEmailsTextsToSend;
        }

        /// <summary>
        /// Scans ELD logs from today through tomorrow for event notes that mention loading,
        /// unloading or a break, and gives each driver at most one reminder per category. Returns
        /// an empty list when the first log page fails.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_on_load_or_unload()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            DateTime _dt = DateTime.Today;

            // Dates use the yyyyMMdd form and are joined into the query-string filter passed to
            // getKT_Log.
            string _startDate = _dt.ToString("yyyyMMdd");

            _dt = DateTime.Today;
            _dt = _dt.AddDays(1);

            string _endDate = _dt.ToString("yyyyMMdd");

            string _filter = "start_date=" + _startDate + "&end_date=" + _endDate;

            LogBooks.KeepTruckin.KeepTruckingAPI.LogBooks_Get logBooks_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_Log("", "", Helper.API_Key, Helper.carrier.Item1, "1", _filter);

            // Without page 1 there is no pagination total to size the loop, so the method stops
            // with no notices.
            if (logBooks_Get == null || logBooks_Get.logs == null)
            {
                return newEmailsTextsToSend;
            }

            int logTotal = logBooks_Get.pagination.total;

            List<LogBooks.KeepTruckin.KeepTruckingAPI.Log> logClass_logBooks_Get = logBooks_Get.logs.ToList();
            // Same rounded-up page count as the other feeds, with page 1 already in the list.
            int logCount = logTotal / 100;

            if ((logTotal % 100) != 0)
            {
                logCount++;
            }

            for (int i = 2; i <= logCount; i++)
            {
                logBooks_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_Log("", "", Helper.API_Key, Helper.carrier.Item1, (string.Format("{0}", i)), _filter);

                if (logBooks_Get != null && logBooks_Get.logs != null)
                {
                    logClass_logBooks_Get.AddRange(logBooks_Get.logs);
                }
            }

            string _userName = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

            foreach (LogBooks.KeepTruckin.KeepTruckingAPI.Log logClass in logClass_logBooks_Get)
            {
                string _driverELD_ID = logClass.log.driver.id.ToString();

                string driverfirstname = logClass.log.driver_first_name;
                string driverlastname = logClass.log.driver_last_name;

                foreach (LogBooks.KeepTruckin.KeepTruckingAPI.Events eventsStuff in logClass.log.events)
                {
                    // Events with blank notes are ignored; the lower-cased note text is then
                    // searched for keywords.
                    if (!string.IsNullOrWhiteSpace(eventsStuff.eventt.notes))
                    {
                        // Unload is tested inside the load branch because "unload" contains
                        // "load": a note "unloading" goes only to the Unload path, and "loaded"
                        // only to the Load path.
                        if (eventsStuff.eventt.notes.ToLower().Contains("load"))
                        {
                            if (eventsStuff.eventt.notes.ToLower().Contains("unload"))
                            {
                                // Only the first qualifying event per driver gets an Unload
                                // notice; later unload events for the same driver are skipped
                                // before any text is built.
                                if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Unload").Select(a => a).ToList().Count() < 1)
                                {
                                    try
                                    {
                                        // A start or end time that DateTime.Parse rejects throws
                                        // into the empty catch below, which skips just this event.
                                        // With no end time the text ends after the start time, and
                                        // Trim removes the trailing space left in that case.
                                        string msg = "Location " + eventsStuff.eventt.location + " from "
                                            + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                            + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))
                                            ;

                                        msg = msg.Trim() + "\n Remember to send the signed BOL right away.";

                                        if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Unload" && a.messagePart == msg).Select(a => a).ToList().Count() < 1)
                                        {
                                            toSendEmail.Add(new toSendEmails
                                            {
                                                amountValue = 0,
                                                driver = _driverELD_ID,
                                                titleDept = "Unload",
                                                driverFirstName = driverfirstname,
                                                driverLastName = driverlastname,
                                                driverNotes = eventsStuff.eventt.notes,
                                                status = eventsStuff.eventt.type,
                                                messagePart = msg
                                            });
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // Same one-per-driver rule as the unload path, with a reminder
                                // about the BOL number in the log instead of sending the signed
                                // BOL.
                                if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Load").Select(a => a).ToList().Count() < 1)
                                {
                                    try
                                    {
                                        string msg = "Location " + eventsStuff.eventt.location + " from "
                                            + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                            + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))
                                            ;

                                        msg = msg.Trim() + "\n Remember to enter the correct BOL number on the LogBook.";

                                        if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Load" && a.messagePart == msg).Select(a => a).ToList().Count() < 1)
                                        {
                                            toSendEmail.Add(new toSendEmails
                                            {
                                                amountValue = 0,
                                                driver = _driverELD_ID,
                                                titleDept = "Load",
                                                driverFirstName = driverfirstname,
                                                driverLastName = driverlastname,
                                                driverNotes = eventsStuff.eventt.notes,
                                                status = eventsStuff.eventt.type,
                                                messagePart = msg
                                            });
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        // Break is checked apart from load and unload, so a note such as "load
                        // then break" gives both a Load and a Break notice for that driver.
                        if (eventsStuff.eventt.notes.ToLower().Contains("break"))
                        {
                            if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Break").Select(a => a).ToList().Count() < 1)
                            {
                                try
                                {
                                    string msg = "Location " + eventsStuff.eventt.location + " from "
                                        + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                        + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                            " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))
                                        ;

                                    msg = msg.Trim() + "\n Remember to take at least a 30 minute break.";

                                    if (toSendEmail.Where(a => a.driver == _driverELD_ID && a.titleDept == "Break" && a.messagePart == msg).Select(a => a).ToList().Count() < 1)
                                    {
                                        toSendEmail.Add(new toSendEmails
                                        {
                                            amountValue = 0,
                                            driver = _driverELD_ID,
                                            titleDept = "Break",
                                            driverFirstName = driverfirstname,
                                            driverLastName = driverlastname,
                                            driverNotes = eventsStuff.eventt.notes,
                                            status = eventsStuff.eventt.type,
                                            messagePart = msg
                                        });
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }

            if (toSendEmail.Count > 0)
            {
                foreach (toSendEmails notice in toSendEmail)
                {
                    // The title ("Load", "Unload" or "Break") becomes the subject, and a period is
                    // appended to the prebuilt message text.
                    string textSubject_ = notice.titleDept ?? "";
                    string textMessage_ = notice.messagePart + ".";

                    newEmailsTextsToSend.Add(new emails.sendTextMessage.sendTextMessageParameters
                    {
                        textFrom = Helper.carrier.Item4.compSafetyEmail,
                        id_number = notice.driver_to_use,
                        dept = "Driver",
                        textSubject = textSubject_,
                        textMessage = textMessage_,
                        bulkSendingInProgress = true,
                        sendingIsApproved = true,
                        thisEmailText = new emails.emailsSent
                        {
                            staffID = notice.driver_to_use,
                            LoadNumber = null,
                            sentFrom = Helper.carrier.Item4.compSafetyEmail,
                            deptNumber = Dept.DRIVER_DOCUMENTS,
                            deptName = "Driver",
                            emailOrText = "text",
                            subject = textSubject_,
                            bodyMessage = textMessage_,
                            attachments = null,
                            MC_Number = Helper.carrier.Item1,
                            sentBy = _userName
                        }
                    });
                }
            }

            return newEmailsTextsToSend;
        }

        public static void check_on_disconnect()
        {
        }

        /// <summary>
        /// Checks the last three days of ELD logs against active drivers. It builds fixed-width
        /// preview lines for unload, load, fuel, service and shipping-document entries, and texts
        /// drivers whose such events were logged as off_duty or sleeper. It also texts the
        /// dispatcher when a load event falls on a date with none of the driver's recent loads. The
        /// preview lines are stored in previewTextEmails.
        /// </summary>
        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_whether_driver_enters_log_notes()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            // One list per report section. A line is added only when identical text is not already
            // present, so repeated events collapse into one line.
            List<string> previewLoadUnloads = new List<string>() { };
            List<string> previewUnloads = new List<string>() { };
            List<string> previewFuels = new List<string>() { };
            List<string> previewServices = new List<string>() { };
            List<string> previewShippings = new List<string>() { };

            string userName = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

            DateTime dt = DateTime.Today;

            // The window runs from three days before today through tomorrow, in yyyyMMdd form.
            dt = dt.AddDays(-3);

            string _startDate = dt.ToString("yyyyMMdd");

            dt = DateTime.Today;
            dt = dt.AddDays(1);

            string _endDate = dt.ToString("yyyyMMdd");

            string _filter = "start_date=" + _startDate + "&end_date=" + _endDate;

            LogBooks.KeepTruckin.KeepTruckingAPI.LogBooks_Get logBooks_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_Log("", "", Helper.API_Key, Helper.carrier.Item1, "1", _filter);

            // When page 1 fails no log is checked, but previewTextEmails is still replaced below,
            // with empty lists.
            if (logBooks_Get != null && logBooks_Get.logs != null)
            {
                int logTotal = logBooks_Get.pagination.total;

                List<LogBooks.KeepTruckin.KeepTruckingAPI.Log> logClass_logBooks_Get = logBooks_Get.logs.ToList();
                int logCount = logTotal / 100;

                if ((logTotal % 100) != 0)
                {
                    logCount++;
                }

                for (int i = 2; i <= logCount; i++)
                {
                    logBooks_Get = LogBooks.KeepTruckin.KeepTruckingAPI.getKT_Log("", "", Helper.API_Key, Helper.carrier.Item1, (string.Format("{0}", i)), _filter);

                    if (logBooks_Get != null && logBooks_Get.logs != null)
                    {
                        logClass_logBooks_Get.AddRange(logBooks_Get.logs);
                    }
                }

                DataTable dt_Drivers = Helper.master_Drivers;

                // Reloads the driver master table through Helper.get_drivers when it is empty,
                // before filtering for active drivers.
                if (dt_Drivers.Rows.Count < 1)
                {
                    Helper.get_drivers();
                    dt_Drivers = Helper.master_Drivers;
                }

                // Active drivers are rows with no EndDate; drivers with an EndDate produce no
                // preview lines or notices.
                DataTable activeDrivers = new System.Data.DataView(dt_Drivers, "EndDate IS NULL", "", DataViewRowState.CurrentRows).ToTable();

                if (logClass_logBooks_Get != null)
                {
                    foreach (DataRow driverRow in activeDrivers.AsEnumerable())
                    {
                        string firstname = driverRow["FirstName"].ToString();
                        string lastname = driverRow["LastName"].ToString();
                        string eld_id = driverRow["ELD_DriverID_Number"].ToString();
                        string eld_user_name = driverRow["ELD_UserName"].ToString();
                        string email = driverRow["EmailAddress"].ToString();

                        string driverNumber_ = driverRow["DriverNumber"].ToString();

                        // Logs are matched to a driver by ELD id, then by user name and by email
                        // compared case-insensitively. The last two lists are merged only with
                        // logs not already in the list, so a log matching on several keys is
                        // processed once for that driver.
                        List<ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.Log> driverLogs = logClass_logBooks_Get
                            .Where(lg => lg.log.driver != null)
                            .Where(lg => !string.IsNullOrWhiteSpace(lg.log.driver.id.ToString()) && lg.log.driver.id.ToString() == eld_id)
                            .ToList();

                        List<ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.Log> logsByUserName = logClass_logBooks_Get
                            .Where(lg1 => lg1.log.driver != null)
                            .Where(lg1 => !string.IsNullOrWhiteSpace(lg1.log.driver.username) && lg1.log.driver.username.ToLower() == eld_user_name.ToLower())
                            .ToList();

                        List<ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.Log> logsByEmail = logClass_logBooks_Get
                            .Where(lg2 => lg2.log.driver != null)
                            .Where(lg2 => !string.IsNullOrWhiteSpace(lg2.log.driver.email) && lg2.log.driver.email.ToLower() == email.ToLower())
                            .ToList();

                        if (logsByUserName.Count > 0)
                        {
                            driverLogs.AddRange(logsByUserName.Where(l => !driverLogs.Contains(l)).ToList());
                        }

                        if (logsByEmail.Count > 0)
                        {
                            driverLogs.AddRange(logsByEmail.Where(l => !driverLogs.Contains(l)).ToList());
                        }

                        if (driverLogs.Count > 0)
                        {
                            foreach (LogBooks.KeepTruckin.KeepTruckingAPI.Log logClass in driverLogs)
                            {
                                string _driverELD_ID = logClass.log.driver.id.ToString();

                                string driverfirstname = logClass.log.driver_first_name;
                                string driverlastname = logClass.log.driver_last_name;

                                // The log date is used for both the start and end columns of the
                                // shipping line, so its duration column covers the span between
                                // two equal times; a missing shipping_docs value becomes "".
                                string logDate = logClass.log.date;
                                string docNum = logClass.log.shipping_docs != null ? logClass.log.shipping_docs : "";

                                // Each column goes through formats.spaceFormat with a width:
                                // category 8, driver number 10, event type 12, start and end 22
                                // each, duration 10, location or document number 85, first name
                                // 25. Start, end and duration use RetStringWithSpaces_PreStr, and
                                // the others use RetStringWithSpaces_PostStr.
                                string previewShipping = new formats.spaceFormat("Shipping", 8).RetStringWithSpaces_PostStr + " | "
                                    + new formats.spaceFormat(driverNumber_, 10).RetStringWithSpaces_PostStr + " | "
                                    + new formats.spaceFormat(" ", 12).RetStringWithSpaces_PostStr + " | "
                                    + new formats.spaceFormat(DateTime.Parse(logDate).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                    + new formats.spaceFormat(DateTime.Parse(logDate).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                    + new formats.spaceFormat(ELNEBEX.BusinessLogic.time_settings.time.get_duration_from_seconds_2(DateTime.Parse(logDate), DateTime.Parse(logDate)), 10).RetStringWithSpaces_PreStr + " | "
                                    + new formats.spaceFormat("Shipping Document Number: " + docNum, 85).RetStringWithSpaces_PostStr + " | "
                                    + new formats.spaceFormat(driverfirstname, 25).RetStringWithSpaces_PostStr;

                                if (!previewShippings.Contains(previewShipping))
                                {
                                    previewShippings.Add(previewShipping);
                                }

                                foreach (LogBooks.KeepTruckin.KeepTruckingAPI.Events eventsStuff in logClass.log.events)
                                {
                                    // Events with no event object or null notes are skipped before
                                    // any keyword test.
                                    if (eventsStuff.eventt != null && eventsStuff.eventt.notes != null)
                                    {
                                        if (eventsStuff.eventt.notes.ToLower().Contains("load"))
                                        {
                                            if (eventsStuff.eventt.notes.ToLower().Contains("unload"))
                                            {
                                                try
                                                {
                                                    // End time and duration columns are left blank when
                                                    // the event has no end time; a start time that
                                                    // cannot be parsed drops the whole event through the
                                                    // outer catch.
                                                    string previewLine = new formats.spaceFormat("Unload", 8).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(driverNumber_, 10).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(eventsStuff.eventt.type, 12).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt")), 22).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : ELNEBEX.BusinessLogic.time_settings.time.get_duration_from_seconds_2(DateTime.Parse(eventsStuff.eventt.start_time), DateTime.Parse(eventsStuff.eventt.end_time))), 10).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat(eventsStuff.eventt.location, 85).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(driverfirstname, 25).RetStringWithSpaces_PostStr;

                                                    if (!previewUnloads.Contains(previewLine))
                                                    {
                                                        previewUnloads.Add(previewLine);
                                                    }

                                                    // Only events logged as off_duty or sleeper produce
                                                    // a driver notice. Every such event adds one, with
                                                    // no per-driver limit, so several events can mean
                                                    // several texts to the same driver.
                                                    if (eventsStuff.eventt.type.ToLower() == "off_duty" || eventsStuff.eventt.type.ToLower() == "sleeper")
                                                    {
                                                        try
                                                        {
                                                            toSendEmail.Add(new toSendEmails
                                                            {
                                                                amountValue = 0,
                                                                driver = _driverELD_ID,
                                                                titleDept = "Unload",
                                                                driverFirstName = driverfirstname,
                                                                driverLastName = driverlastname,
                                                                driverNotes = eventsStuff.eventt.notes,
                                                                status = eventsStuff.eventt.type,
                                                                messagePart = ("Location " + eventsStuff.eventt.location + " from "
                                                                    + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                                                    + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                                        " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))).Trim()
                                                                 + "\n When unloading, duty status should be 'on_duty'."
                                                            });
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    string previewLine = new formats.spaceFormat("Load", 8).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(driverNumber_, 10).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(eventsStuff.eventt.type, 12).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt")), 22).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : ELNEBEX.BusinessLogic.time_settings.time.get_duration_from_seconds_2(DateTime.Parse(eventsStuff.eventt.start_time), DateTime.Parse(eventsStuff.eventt.end_time))), 10).RetStringWithSpaces_PreStr + " | "
                                                        + new formats.spaceFormat(eventsStuff.eventt.location, 85).RetStringWithSpaces_PostStr + " | "
                                                        + new formats.spaceFormat(driverfirstname, 25).RetStringWithSpaces_PostStr;

                                                    if (!previewLoadUnloads.Contains(previewLine))
                                                    {
                                                        previewLoadUnloads.Add(previewLine);
                                                    }

                                                    // The event's date in yyyy-MM-dd form is compared
                                                    // below with LoadDate inside a DataTable filter.
                                                    string eventDate = DateTime.Parse(eventsStuff.eventt.start_time).ToString("yyyy-MM-dd");

                                                    // Reads this driver's five most recent non-cancelled
                                                    // loads for the current carrier; both values are
                                                    // escaped with MySqlHelper.EscapeString before they
                                                    // are placed in the SQL text.
                                                    DataTable recentLoads = ELNEBEX.DataAccess.getData.
                                                        get_dt("SELECT LoadNumber,LoadDate,LoadDispatcher " 
                                                        + "FROM tblLoads1 WHERE LoadThisCo = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "' AND LoadDriver1 = '" + MySqlHelper.EscapeString(driverNumber_) + "' "
                                                        + "AND Cancelled IS NULL ORDER BY LoadDate DESC LIMIT 5");

                                                    // A dispatcher text is sent only when the driver has
                                                    // recent loads and none of those five has a LoadDate
                                                    // matching the event date. A driver with no loads at
                                                    // all gets no dispatcher text, since there is no
                                                    // dispatcher to address.
                                                    if (recentLoads.Rows.Count > 0 && recentLoads.Select("LoadDate = '" + eventDate + "'").Count() < 1)
                                                    {
                                                        // recentLoads is ordered by LoadDate descending, so
                                                        // the first row with a dispatcher is the most recent
                                                        // load that names one.
                                                        DataRow[] recentLoadsWithDispatcher = recentLoads.Select("NOT LoadDispatcher IS NULL");

                                                        if (recentLoadsWithDispatcher.Count() > 0)
                                                        {
                                                            string loadDispatcher = recentLoadsWithDispatcher[0]["LoadDispatcher"].ToString();

                                                            try
                                                            {
                                                                string textMessageSrc = "Driver " + driverNumber_ + " just loaded at " + eventsStuff.eventt.location + " at "
                                                                    + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt")
                                                                    + ".\n Load was not found in the system - please enter the load";

                                                                string errorMessage = "Missing Load";

                                                                // Identical message text is added once per run, so
                                                                // several events at the same place and start time
                                                                // produce a single dispatcher text.
                                                                if (newEmailsTextsToSend.Where(a => a.textMessage == textMessageSrc).Select(a => a).ToList().Count() < 1)
                                                                {
                                                                    // Addressed to the dispatcher with dept "Dispatcher"
                                                                    // and filed under DRIVER_FINAL_SETTLEMENT_DOCUMENTS,
                                                                    // while the driver notices use DRIVER_DOCUMENTS.
                                                                    newEmailsTextsToSend.Add(new emails.sendTextMessage.sendTextMessageParameters
                                                                    {
                                                                        textFrom = Helper.carrier.Item4.compSafetyEmail,
                                                                        id_number = loadDispatcher,
                                                                        dept = "Dispatcher",
                                                                        textSubject = errorMessage,
                                                                        textMessage = textMessageSrc,
                                                                        bulkSendingInProgress = true,
                                                                        sendingIsApproved = true,
                                                                        thisEmailText = new emails.emailsSent
                                                                        {
                                                                            staffID = loadDispatcher,
                                                                            LoadNumber = null,
                                                                            sentFrom = Helper.carrier.Item4.compSafetyEmail,
                                                                            deptNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS,
                                                                            deptName = "Dispatcher",
                                                                            emailOrText = "text",
                                                                            subject = errorMessage,
                                                                            bodyMessage = textMessageSrc,
                                                                            attachments = null,
                                                                            MC_Number = Helper.carrier.Item1,
                                                                            sentBy = userName
                                                                        }
                                                                    });
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }

                                                    if (eventsStuff.eventt.type.ToLower() == "off_duty" || eventsStuff.eventt.type.ToLower() == "sleeper")
                                                    {
                                                        try
                                                        {
                                                            toSendEmail.Add(new toSendEmails
                                                            {
                                                                amountValue = 0,
                                                                driver = _driverELD_ID,
                                                                titleDept = "Unload",
                                                                driverFirstName = driverfirstname,
                                                                driverLastName = driverlastname,
                                                                driverNotes = eventsStuff.eventt.notes,
                                                                status = eventsStuff.eventt.type,
                                                                messagePart = ("Location " + eventsStuff.eventt.location + " from "
                                                                    + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                                                    + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                                        " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))).Trim()
                                                                         + "\n When loading, duty status should be 'on_duty', for at least 15 minutes."
                                                            });
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }

                                        // Fuel matches "fuel" or "gas" anywhere in the note. These
                                        // tests run independently of the load tests, so one note
                                        // can land in several sections and produce several
                                        // notices.
                                        if (eventsStuff.eventt.notes.ToLower().Contains("fuel") || eventsStuff.eventt.notes.ToLower().Contains("gas"))
                                        {
                                            try
                                            {
                                                string previewLine = new formats.spaceFormat("Fuel", 8).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(driverNumber_, 10).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(eventsStuff.eventt.type, 12).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt")), 22).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : ELNEBEX.BusinessLogic.time_settings.time.get_duration_from_seconds_2(DateTime.Parse(eventsStuff.eventt.start_time), DateTime.Parse(eventsStuff.eventt.end_time))), 10).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat(eventsStuff.eventt.location, 85).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(driverfirstname, 25).RetStringWithSpaces_PostStr;

                                                if (!previewFuels.Contains(previewLine))
                                                {
                                                    previewFuels.Add(previewLine);
                                                }

                                                if (eventsStuff.eventt.type.ToLower() == "off_duty" || eventsStuff.eventt.type.ToLower() == "sleeper")
                                                {
                                                    try
                                                    {
                                                        toSendEmail.Add(new toSendEmails
                                                        {
                                                            amountValue = 0,
                                                            driver = _driverELD_ID,
                                                            titleDept = "Fuel",
                                                            driverFirstName = driverfirstname,
                                                            driverLastName = driverlastname,
                                                            driverNotes = eventsStuff.eventt.notes,
                                                            status = eventsStuff.eventt.type,
                                                            messagePart = ("Location " + eventsStuff.eventt.location + " from "
                                                                    + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                                                    + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                                        " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))).Trim()
                                                                         + "\n When fuelling, duty status should be 'on_duty'."
                                                        });
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // Service matches "service" or "maintenance", and it
                                        // follows the same preview and off_duty or sleeper rules
                                        // as fuel.
                                        if (eventsStuff.eventt.notes.ToLower().Contains("service") || eventsStuff.eventt.notes.ToLower().Contains("maintenance"))
                                        {
                                            try
                                            {
                                                string previewLine = new formats.spaceFormat("Service", 8).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(driverNumber_, 10).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(eventsStuff.eventt.type, 12).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt"), 22).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt")), 22).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat((string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" : ELNEBEX.BusinessLogic.time_settings.time.get_duration_from_seconds_2(DateTime.Parse(eventsStuff.eventt.start_time), DateTime.Parse(eventsStuff.eventt.end_time))), 10).RetStringWithSpaces_PreStr + " | "
                                                    + new formats.spaceFormat(eventsStuff.eventt.location, 85).RetStringWithSpaces_PostStr + " | "
                                                    + new formats.spaceFormat(driverfirstname, 25).RetStringWithSpaces_PostStr;

                                                if (!previewServices.Contains(previewLine))
                                                {
                                                    previewServices.Add(previewLine);
                                                }

                                                if (eventsStuff.eventt.type.ToLower() == "off_duty" || eventsStuff.eventt.type.ToLower() == "sleeper")
                                                {
                                                    try
                                                    {
                                                        toSendEmail.Add(new toSendEmails
                                                        {
                                                            amountValue = 0,
                                                            driver = _driverELD_ID,
                                                            titleDept = "Service",
                                                            driverFirstName = driverfirstname,
                                                            driverLastName = driverlastname,
                                                            driverNotes = eventsStuff.eventt.notes,
                                                            status = eventsStuff.eventt.type,
                                                            messagePart = ("Location " + eventsStuff.eventt.location + " from "
                                                                    + DateTime.Parse(eventsStuff.eventt.start_time).ToString("MM/dd/yyyy hh:mm tt") + " "
                                                                    + (string.IsNullOrWhiteSpace(eventsStuff.eventt.end_time) ? "" :
                                                                        " to " + DateTime.Parse(eventsStuff.eventt.end_time).ToString("MM/dd/yyyy hh:mm tt"))).Trim()
                                                                         + "\n When servicing, duty status should be 'on_duty'."
                                                        });
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Driver notices are converted only after every driver is processed, so dispatcher
            // texts added during the scan come first in the returned list.
            if (toSendEmail.Count > 0)
            {
                foreach (toSendEmails notice in toSendEmail)
                {
                    string textSubject_ = notice.titleDept ?? "";
                    string textMessage_ = notice.messagePart + ".";

                    newEmailsTextsToSend.Add(new emails.sendTextMessage.sendTextMessageParameters
                    {
                        textFrom = Helper.carrier.Item4.compSafetyEmail,
                        id_number = notice.driver_to_use,
                        dept = "Driver",
                        textSubject = textSubject_,
                        textMessage = textMessage_,
                        bulkSendingInProgress = true,
                        sendingIsApproved = true,
                        thisEmailText = new emails.emailsSent
                        {
                            staffID = notice.driver_to_use,
                            LoadNumber = null,
                            sentFrom = Helper.carrier.Item4.compSafetyEmail,
                            deptNumber = Dept.DRIVER_DOCUMENTS,
                            deptName = "Driver",
                            emailOrText = "text",
                            subject = textSubject_,
                            bodyMessage = textMessage_,
                            attachments = null,
                            MC_Number = Helper.carrier.Item1,
                            sentBy = userName
                        }
                    });
                }
            }
            
            // previewTextEmails ends up as the previewUnloads list itself, with the other sections
            // appended to it in a fixed order: loads, fuel, service, then shipping.
            previewTextEmails = new List<string>() { };

            previewTextEmails = previewUnloads;

            if (previewLoadUnloads.Count > 0)
            {
                previewTextEmails.AddRange(previewLoadUnloads.ToArray());
            }

            if (previewFuels.Count > 0)
            {
                previewTextEmails.AddRange(previewFuels.ToArray());
            }

            if (previewServices.Count > 0)
            {
                previewTextEmails.AddRange(previewServices.ToArray());
            }

            if (previewShippings.Count > 0)
            {
                previewTextEmails.AddRange(previewShippings.ToArray());
            }

            return newEmailsTextsToSend;
        }

        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_for_missing_bols()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            return newEmailsTextsToSend;
        }

        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_for_expiring_documents()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            return newEmailsTextsToSend;
        }

        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_for_last_maintenance()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            return newEmailsTextsToSend;
        }

        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_for_over_25_days_invoices()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            return newEmailsTextsToSend;
        }

        public static List<ELNEBEX.BusinessLogic.emails.sendTextMessage.sendTextMessageParameters> check_for_over_45_days_invoices()
        {
            List<toSendEmails> toSendEmail = new List<toSendEmails>();
            List<emails.sendTextMessage.sendTextMessageParameters> newEmailsTextsToSend = new List<emails.sendTextMessage.sendTextMessageParameters>() { };

            return newEmailsTextsToSend;
        }


    }
}
