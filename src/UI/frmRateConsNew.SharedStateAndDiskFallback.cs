/*
 * Keeps form-wide static state for rate-confirmation work and writes one parsed load straight to
 * the MySQL database at Helper.ConnectionString. SaveOneLoad_DiskFallback fills in dispatch rates
 * from the driver's latest load or driver record and inserts the load row. Only when that insert
 * returns an id does it apply carrier settings, write IFTA mileage rows and, for more than twelve
 * stops, a tblStops batch. Errors from SQL execution are caught and dropped, so the returned id
 * and checks.loads_omitted are the only signs of failure. The two BuildLoadStopDetails methods
 * turn a list of unsaved loads into a message and heading, and the last three methods pair a
 * clicked cell with the attachment bound to that row of the driver documents grid.
 */
using ELNEBEX.BusinessLogic.emails;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.UI;
using MySql.Data.MySqlClient;
using Syncfusion.WinForms.DataGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew: Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// These fields are static, so every instance of the form and any other code that reads
        /// them share one copy, and values stay set after a form closes until something assigns
        /// them again.
        /// </summary>
        public static int rate_con_counter = 0;
        public static string time_span_rate_con = "";
        public static int load_docs_selected = 0;
        public static string rateConProcessingText = "";
        /// <summary>
        /// Starts as a DataTable with no columns and no rows, so a reader gets an empty table
        /// rather than null until it is filled or replaced.
        /// </summary>
        public static DataTable all_loads_finder_holder = new DataTable();
        public static string DeptSelected = "Broker";
        public static string MCNumber = "";
        public static string BrokerAddress = "";
        /// <summary>
        /// One list shared by all form instances; it starts empty and is never recreated here, so
        /// items added by one instance are seen by the others.
        /// </summary>
        public static List<EmailData.EmailAttachments> ATTACHMENTS = new List<EmailData.EmailAttachments>();
        public static string SelectedDocument = "";
        public static string SelectedDocumentViewer1 = "";
        public static string SelectedDocumentViewer2 = "";
        /// <summary>
        /// Like ATTACHMENTS, this list is created once and shared across instances rather than
        /// belonging to one form.
        /// </summary>
        public static List<string> SelectedDocumentsDragged = new List<string>();

        /// <summary>
        /// Builds the text and heading that report loads that were not saved, for the
        /// main_execution_checks_pde variant of the checks; checks is passed by ref but only read
        /// here.
        /// </summary>
        private static (string details, string heading) BuildLoadStopDetails_DiskFallback(
            List<Load> loads, ref main_execution_checks_pde checks)
        {
            // One line per load, in list order: "Incomplete" when is_duplicate is the empty
            // string, otherwise "Duplicate", so a load with is_duplicate "yes" and number 42 gives
            // "Duplicate : Load# 42 : Broker " followed by its broker.
            string details = string.Join(
                "\n",
                loads.Select(d =>
                    (d.is_duplicate == "" ? "Incomplete" : "Duplicate") +
                    " : Load# " + d.LoadNumber + " : Broker " + d.LoadBroker
                ).ToList()
            );
            // Any extra error text goes on its own line after all the load lines; an empty list
            // with an extra message gives "\n" plus that message.
            if (checks.extra_error_msg != "")
                details = $"{details}\n{checks.extra_error_msg}";

            // Exactly one load gives "LOAD NOT SAVED"; zero or two or more give "LOADS NOT SAVED".
            var heading = $"LOAD{(loads.Count == 1 ? "" : "S")} NOT SAVED";
            return (details, heading);
        }

        /// <summary>
        /// Same output as BuildLoadStopDetails_DiskFallback, but for the main_execution_checks
        /// type, so a change to the wording must be made in both methods to keep the messages
        /// alike.
        /// </summary>
        private static (string details, string heading) BuildLoadStopDetails(
            List<Load> loads, ref main_execution_checks checks)
        {
            string details = string.Join(
                "\n",
                loads.Select(d =>
                    (d.is_duplicate == "" ? "Incomplete" : "Duplicate") +
                    " : Load# " + d.LoadNumber + " : Broker " + d.LoadBroker
                ).ToList()
            );
            if (checks.extra_error_msg != "")
                details = $"{details}\n{checks.extra_error_msg}";

            var heading = $"LOAD{(loads.Count == 1 ? "" : "S")} NOT SAVED";
            return (details, heading);
        }

        /// <summary>
        /// Saves one load and its related rows over a single connection, returns the new row id
        /// through last_inserted_id_number and adds the load to checks.loads_omitted when no id
        /// came back. It mutates load before the insert: the billing account number and, when a
        /// match is found, the dispatch percent and fee.
        /// </summary>
        private static void SaveOneLoad_DiskFallback(
            Load load,
            out Int64 last_inserted_id_number,
            List<ELNEBEX.BusinessLogic.read_documents.one_Load.iftaMiles> allIFTA,
            ref main_execution_checks_pde checks)
        {
            // Stays -1 if the insert throws; it becomes 0 when the insert runs but creates no row,
            // so every later step tests for a value above zero.
            Int64 last_inserted_id_number1 = -1;
            // Kept aside so the IFTA parameters use the load number as it was on entry.
            string _save_load_number = load.LoadNumber;
            // The load's own billing account is always overwritten with the current carrier's
            // before the row is written.
            load.BillingAccountNumber = Helper.carrier.Item4.billingAccountNumber;

            // Apply dispatcher rates
            string driver_filter = (load.LoadDriver1 ?? "").Replace("'", "''");
            // Quotes in the driver value are doubled so DataTable.Select parses a name like O'Neil
            // as a literal; sorting by LoadDate descending makes row [0] the driver's most recent
            // load.
            var driverLoads = Helper.master_Loads.Select("LoadDriver1 = '" + driver_filter + "'", "LoadDate DESC");
            var driverRecords = Helper.master_Drivers.Select("DriverNumber = '" + driver_filter + "'");
            // Rates come first from the driver's latest load, then from the driver record; with
            // neither, the load keeps whatever dispatch values it already had.
            if (driverLoads != null && driverLoads.Count() > 0)
            {
                // A value that fails to parse falls back to the default: a latest load with
                // percent "0.1" and an empty fee gives percent 0.1 and fee 0.03.
                double dispatch_Percnt = double.TryParse(driverLoads[0]["LoadDispatchPercent"].ToString(), out double DispatchPercentTemp) ? DispatchPercentTemp : 0.12;
                double dispatch_Fee = double.TryParse(driverLoads[0]["LoadDispatchFee"].ToString(), out double DispatchFeeTemp) ? DispatchFeeTemp : 0.03;
                load.LoadDispatchPercent = dispatch_Percnt.ToString();
                load.LoadDispatchFee = dispatch_Fee.ToString();
            }
            else if (driverRecords != null && driverRecords.Count() > 0)
            {
                // The driver record supplies only the percent (default 0.12); the fee is always
                // set to 0.03 on this path.
                double dispatch_Percnt = double.TryParse(driverRecords[0]["DispatchPercent"].ToString(), out double pct) ? pct : 0.12;
                double dispatch_Fee = 0.03;
                load.LoadDispatchPercent = dispatch_Percnt.ToString();
                load.LoadDispatchFee = dispatch_Fee.ToString();
            }

            // Insert load row
            string query_insert_load =
                "INSERT IGNORE INTO tblLoads1 (LoadID,LoadNumber,LoadDriver1,LoadDriver2,LoadDispatcher,LoadTruck,LoadTrailer,LoadBroker,LoadAmount,LoadBrokerContact,LoadBrokerPhone,LoadBrokerEmail,LoadBrokerInvoiceEmail,LoadThisCo,LoadLumper,LoadDetention,LoadTONU,broker_emails_phones_from_rate_con," +
                "Stop1,Stop1_Date,Stop1_Time,Stop2,Stop2_Date,Stop2_Time,Stop3,Stop3_Date,Stop3_Time,Stop4,Stop4_Date,Stop4_Time,Stop5,Stop5_Date,Stop5_Time,Stop6,Stop6_Date,Stop6_Time,Stop7,Stop7_Date,Stop7_Time,Stop8,Stop8_Date,Stop8_Time,Stop9,Stop9_Date,Stop9_Time,Stop10,Stop10_Date,Stop10_Time,Stop11,Stop11_Date,Stop11_Time,Stop12,Stop12_Date,Stop12_Time,"
                + "LoadDate,LoadTime,LoadDispatchFee,LoadDispatchPercent,LoadLastStopDate,LoadLastStopTime,RateConfirmation,BOL,LumperDoc,loadKey,is_new,ReadyToInvoice,LoadBrokerInvoiceAddress,dispatcher_Capture,loadSubmissionTimes,deadHeadStartStop,LoadMappedMileage,LoadMappedDeadHeadMileage,Stop1_TimeZone,Stop2_TimeZone,Stop3_TimeZone,Stop4_TimeZone,Stop5_TimeZone,Stop6_TimeZone,Stop7_TimeZone,Stop8_TimeZone,Stop9_TimeZone,Stop10_TimeZone,Stop11_TimeZone,Stop12_TimeZone,Stop1_LatLon,Stop2_LatLon,Stop3_LatLon,Stop4_LatLon,Stop5_LatLon,Stop6_LatLon,Stop7_LatLon,Stop8_LatLon,Stop9_LatLon,Stop10_LatLon,Stop11_LatLon,Stop12_LatLon,LoadLastDelivery) " +
                "VALUES(@LoadID,@LoadNumber,@LoadDriver1,@LoadDriver2,@LoadDispatcher,@LoadTruck,@LoadTrailer,@LoadBroker,@LoadAmount,@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail,@LoadThisCo,@LoadLumper,@LoadDetention,@LoadTONU,@broker_emails_phones_from_rate_con," +
                "@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,"
                + "@LoadDate,@LoadTime,@LoadDispatchFee,@LoadDispatchPercent,@LoadLastStopDate,@LoadLastStopTime,@RateConfirmation,@BOL,@LumperDoc,@loadKey,@is_new,@ReadyToInvoice,@LoadBrokerInvoiceAddress,@dispatcher_Capture,@loadSubmissionTimes,@deadHeadStartStop,@LoadMappedMileage,@LoadMappedDeadHeadMileage,@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@Stop1_LatLon,@Stop2_LatLon,@Stop3_LatLon,@Stop4_LatLon,@Stop5_LatLon,@Stop6_LatLon,@Stop7_LatLon,@Stop8_LatLon,@Stop9_LatLon,@Stop10_LatLon,@Stop11_LatLon,@Stop12_LatLon,@LoadLastDelivery)";

            // Every write below shares this one connection with no transaction, so a saved load
            // row stays in the table even when its IFTA or stop writes fail.
            using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                // Open sits outside any try block, so a connection failure propagates to the
                // caller instead of landing in loads_omitted.
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(query_insert_load, conn))
                {
                    // Each placeholder in the VALUES list is bound by name, so adding a column
                    // means adding it to the column list, the VALUES list and a parameter here.
                    cmd.Parameters.AddWithValue("@LoadID", load.LoadID);
                    cmd.Parameters.AddWithValue("@LoadNumber", load.LoadNumber);
                    cmd.Parameters.AddWithValue("@LoadDriver1", load.LoadDriver1);
                    cmd.Parameters.AddWithValue("@LoadDriver2", load.LoadDriver2);
                    cmd.Parameters.AddWithValue("@LoadDispatcher", load.LoadDispatcher);
                    cmd.Parameters.AddWithValue("@LoadTruck", load.LoadTruck);
                    cmd.Parameters.AddWithValue("@LoadTrailer", load.LoadTrailer);
                    cmd.Parameters.AddWithValue("@LoadBroker", load.LoadBroker);
                    cmd.Parameters.AddWithValue("@LoadAmount", load.LoadAmount);
                    cmd.Parameters.AddWithValue("@LoadBrokerContact", load.LoadBrokerContact);
                    cmd.Parameters.AddWithValue("@LoadBrokerPhone", load.LoadBrokerPhone);
                    cmd.Parameters.AddWithValue("@LoadBrokerEmail", load.LoadBrokerEmail);
                    cmd.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", load.LoadBrokerInvoiceEmail);
                    cmd.Parameters.AddWithValue("@LoadThisCo", load.LoadThisCo);
                    cmd.Parameters.AddWithValue("@LoadLumper", load.LoadLumper);
                    cmd.Parameters.AddWithValue("@LoadDetention", load.LoadDetention);
                    cmd.Parameters.AddWithValue("@LoadTONU", load.LoadTONU);
                    cmd.Parameters.AddWithValue("@broker_emails_phones_from_rate_con", load.broker_emails_phones_from_rate_con);
                    cmd.Parameters.AddWithValue("@Stop1", load.Stop1);
                    cmd.Parameters.AddWithValue("@Stop1_Date", load.Stop1_Date);
                    cmd.Parameters.AddWithValue("@Stop1_Time", load.Stop1_Time);
                    cmd.Parameters.AddWithValue("@Stop2", load.Stop2);
                    cmd.Parameters.AddWithValue("@Stop2_Date", load.Stop2_Date);
                    cmd.Parameters.AddWithValue("@Stop2_Time", load.Stop2_Time);
                    cmd.Parameters.AddWithValue("@Stop3", load.Stop3);
                    cmd.Parameters.AddWithValue("@Stop3_Date", load.Stop3_Date);
                    cmd.Parameters.AddWithValue("@Stop3_Time", load.Stop3_Time);
                    cmd.Parameters.AddWithValue("@Stop4", load.Stop4);
                    cmd.Parameters.AddWithValue("@Stop4_Date", load.Stop4_Date);
                    cmd.Parameters.AddWithValue("@Stop4_Time", load.Stop4_Time);
                    cmd.Parameters.AddWithValue("@Stop5", load.Stop5);
                    cmd.Parameters.AddWithValue("@Stop5_Date", load.Stop5_Date);
                    cmd.Parameters.AddWithValue("@Stop5_Time", load.Stop5_Time);
                    cmd.Parameters.AddWithValue("@Stop6", load.Stop6);
                    cmd.Parameters.AddWithValue("@Stop6_Date", load.Stop6_Date);
                    cmd.Parameters.AddWithValue("@Stop6_Time", load.Stop6_Time);
                    cmd.Parameters.AddWithValue("@Stop7", load.Stop7);
                    cmd.Parameters.AddWithValue("@Stop7_Date", load.Stop7_Date);
                    cmd.Parameters.AddWithValue("@Stop7_Time", load.Stop7_Time);
                    cmd.Parameters.AddWithValue("@Stop8", load.Stop8);
                    cmd.Parameters.AddWithValue("@Stop8_Date", load.Stop8_Date);
                    cmd.Parameters.AddWithValue("@Stop8_Time", load.Stop8_Time);
                    cmd.Parameters.AddWithValue("@Stop9", load.Stop9);
                    cmd.Parameters.AddWithValue("@Stop9_Date", load.Stop9_Date);
                    cmd.Parameters.AddWithValue("@Stop9_Time", load.Stop9_Time);
                    cmd.Parameters.AddWithValue("@Stop10", load.Stop10);
                    cmd.Parameters.AddWithValue("@Stop10_Date", load.Stop10_Date);
                    cmd.Parameters.AddWithValue("@Stop10_Time", load.Stop10_Time);
                    cmd.Parameters.AddWithValue("@Stop11", load.Stop11);
                    cmd.Parameters.AddWithValue("@Stop11_Date", load.Stop11_Date);
                    cmd.Parameters.AddWithValue("@Stop11_Time", load.Stop11_Time);
                    cmd.Parameters.AddWithValue("@Stop12", load.Stop12);
                    cmd.Parameters.AddWithValue("@Stop12_Date", load.Stop12_Date);
                    cmd.Parameters.AddWithValue("@Stop12_Time", load.Stop12_Time);
                    cmd.Parameters.AddWithValue("@LoadDate", load.LoadDate);
                    cmd.Parameters.AddWithValue("@LoadTime", load.LoadTime);
                    cmd.Parameters.AddWithValue("@LoadDispatchFee", load.LoadDispatchFee);
                    cmd.Parameters.AddWithValue("@LoadDispatchPercent", load.LoadDispatchPercent);
                    cmd.Parameters.AddWithValue("@LoadLastStopDate", load.LoadLastStopDate);
                    cmd.Parameters.AddWithValue("@LoadLastStopTime", load.LoadLastStopTime);
                    cmd.Parameters.AddWithValue("@RateConfirmation", load.RateConfirmation);
                    cmd.Parameters.AddWithValue("@BOL", load.BOL);
                    cmd.Parameters.AddWithValue("@LumperDoc", load.LumperDoc);
                    cmd.Parameters.AddWithValue("@loadKey", load.loadKey);
                    cmd.Parameters.AddWithValue("@is_new", load.is_new);
                    cmd.Parameters.AddWithValue("@ReadyToInvoice", load.ReadyToInvoice);
                    cmd.Parameters.AddWithValue("@LoadBrokerInvoiceAddress", load.LoadBrokerInvoiceAddress);
                    cmd.Parameters.AddWithValue("@dispatcher_Capture", load.dispatcher_Capture);
                    cmd.Parameters.AddWithValue("@loadSubmissionTimes", load.loadSubmissionTimes);
                    cmd.Parameters.AddWithValue("@deadHeadStartStop", load.deadHeadStartStop);
                    cmd.Parameters.AddWithValue("@LoadMappedMileage", load.LoadMappedMileage);
                    cmd.Parameters.AddWithValue("@LoadMappedDeadHeadMileage", load.LoadMappedDeadHeadMileage);
                    cmd.Parameters.AddWithValue("@Stop1_TimeZone", load.Stop1_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop2_TimeZone", load.Stop2_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop3_TimeZone", load.Stop3_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop4_TimeZone", load.Stop4_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop5_TimeZone", load.Stop5_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop6_TimeZone", load.Stop6_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop7_TimeZone", load.Stop7_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop8_TimeZone", load.Stop8_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop9_TimeZone", load.Stop9_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop10_TimeZone", load.Stop10_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop11_TimeZone", load.Stop11_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop12_TimeZone", load.Stop12_TimeZone);
                    cmd.Parameters.AddWithValue("@Stop1_LatLon", load.Stop1_LatLon);
                    cmd.Parameters.AddWithValue("@Stop2_LatLon", load.Stop2_LatLon);
                    cmd.Parameters.AddWithValue("@Stop3_LatLon", load.Stop3_LatLon);
                    cmd.Parameters.AddWithValue("@Stop4_LatLon", load.Stop4_LatLon);
                    cmd.Parameters.AddWithValue("@Stop5_LatLon", load.Stop5_LatLon);
                    cmd.Parameters.AddWithValue("@Stop6_LatLon", load.Stop6_LatLon);
                    cmd.Parameters.AddWithValue("@Stop7_LatLon", load.Stop7_LatLon);
                    cmd.Parameters.AddWithValue("@Stop8_LatLon", load.Stop8_LatLon);
                    cmd.Parameters.AddWithValue("@Stop9_LatLon", load.Stop9_LatLon);
                    cmd.Parameters.AddWithValue("@Stop10_LatLon", load.Stop10_LatLon);
                    cmd.Parameters.AddWithValue("@Stop11_LatLon", load.Stop11_LatLon);
                    cmd.Parameters.AddWithValue("@Stop12_LatLon", load.Stop12_LatLon);
                    cmd.Parameters.AddWithValue("@LoadLastDelivery", load.LoadLastDelivery);
                    cmd.Parameters.AddWithValue("@BillingAccountNumber", load.BillingAccountNumber);
                    try
                    {
                        // With INSERT IGNORE a row skipped for a duplicate key raises no error;
                        // LastInsertedId then reports no new id, and any exception leaves the -1
                        // sentinel.
                        cmd.ExecuteNonQuery();
                        last_inserted_id_number1 = cmd.LastInsertedId;
                    } catch (Exception) { }
                }
                // Carrier settings are applied only to a row this call created, keyed by its new
                // id and the load's broker.
                if (last_inserted_id_number1 > 0) ELNEBEX.BusinessLogic.read_documents.saveLoad.updateLoadFromCarrierSettings(load.LoadBroker, last_inserted_id_number1);

                // IFTA inserts inside disk connection
                var ifta_parameters = new List<KeyValuePair<string, object>>
                {
                    new KeyValuePair<string, object>("@ifta_mc", Helper.carrier.Item1),
                    new KeyValuePair<string, object>("@ifta_load", _save_load_number),
                    new KeyValuePair<string, object>("@ifta_change", "Last Change: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                };
                // The command text starts with this UPDATE, which zeroes every IFTA row for this
                // MC value and load number before the per-state statements that follow reset the
                // states in allIFTA.
                string query_insert_IFTA_data =
                    "UPDATE tblIFTA SET Miles_NonToll = '0',Miles_Toll = '0',Miles_Total = '0',"
                    + "AddressChange = @ifta_change"
                    + " WHERE MC_Number = @ifta_mc AND LoadNumber = @ifta_load;";
                try
                {
                    // IFTA and stop rows are written only for a newly inserted load, so a
                    // duplicate or failed load leaves existing IFTA and stop rows untouched.
                    if (last_inserted_id_number1 > 0)
                    {
                        // Support unlimited IFTA miles entries
                        int ifta_index = 0;
                        // With an empty allIFTA no command runs, so the zeroing UPDATE above is
                        // never sent; a null list throws, and the outer catch then also skips the
                        // stops insert.
                        foreach (var iftaEntry in allIFTA)
                        {
                            string _state_ = iftaEntry.state;
                            string _miles_rep_ = iftaEntry.miles.ToString();
                            string tollMiles = "0";
                            string nonTollMiles = "0";
                            // Example: carrier value "M", load "L7", state "TX" and emptyOrLoaded
                            // "Empty" give "M_L7_TX_Empty"; any other emptyOrLoaded value drops
                            // the suffix, so loaded and empty miles for one state get separate
                            // keys.
                            string ifta_Key = Helper.carrier.Item1 + "_" + _save_load_number + "_" + iftaEntry.state + (iftaEntry.emptyOrLoaded.ToLower() == "empty" ? "_Empty" : "");
                            string _now_ = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // The suffix (_0, _1, ...) keeps parameter names unique as statements
                            // for every entry pile up in one command.
                            string ifta_suffix = "_" + ifta_index++;
                            ifta_parameters.Add(new KeyValuePair<string, object>("@state" + ifta_suffix, $"{_state_}"));
                            ifta_parameters.Add(new KeyValuePair<string, object>("@miles" + ifta_suffix, _miles_rep_));
                            ifta_parameters.Add(new KeyValuePair<string, object>("@now" + ifta_suffix, _now_));
                            ifta_parameters.Add(new KeyValuePair<string, object>("@change" + ifta_suffix, "Last Change: " + _now_));
                            ifta_parameters.Add(new KeyValuePair<string, object>("@key" + ifta_suffix, ifta_Key));
                            ifta_parameters.Add(new KeyValuePair<string, object>("@start" + ifta_suffix, string.Format("{0:yyyy-MM-dd}", load.Stop1_Date)));
                            // Toll and non-toll miles go in as literal '0' and the whole mileage
                            // goes into Miles_Total; the row is stamped with the current time and
                            // the first stop's date.
                            string query_insert_IFTA_data_one = "INSERT IGNORE INTO tblIFTA (IFTAID,MC_Number,LoadNumber,State,Miles_NonToll,Miles_Toll,Miles_Total,AddressChange,submittedAt,ifta_Key,LoadStartDate)" +
                                                                $" VALUES(NULL,@ifta_mc,@ifta_load,@state{ifta_suffix},'{nonTollMiles}','{tollMiles}',@miles{ifta_suffix},NULL,@now{ifta_suffix},@key{ifta_suffix},@start{ifta_suffix});";
                            // Runs whether or not the INSERT above added a row, so a row already
                            // holding this ifta_Key gets its miles, change note and start date
                            // replaced.
                            string query_insert_IFTA_data_second = $"UPDATE tblIFTA SET Miles_NonToll = '{nonTollMiles}',Miles_Toll = '{tollMiles}',Miles_Total = @miles{ifta_suffix},AddressChange = @change{ifta_suffix}, LoadStartDate = @start{ifta_suffix} WHERE ifta_Key = @key{ifta_suffix};";
                            query_insert_IFTA_data +=
                            query_insert_IFTA_data_one + // Insert IF NOT EXISTS
                            query_insert_IFTA_data_second; // OR If it Exists Update
                            // The command is built from the growing text on every pass, so pass k
                            // re-sends the zeroing UPDATE and the statements for entries 0 through
                            // k; the last pass carries all of them with all parameters gathered so
                            // far.
                            using (MySqlCommand cmd = new MySqlCommand(query_insert_IFTA_data, conn))
                            {
                                foreach (var prm in ifta_parameters)
                                    cmd.Parameters.AddWithValue(prm.Key, prm.Value);
                                // A failing pass is dropped silently and the loop goes on; later
                                // passes send the same statements again.
                                try { cmd.ExecuteNonQuery(); } catch { }
                            }
                        }

                        // Insert unlimited stops if more than 12
                        if (load.stops_unlimited != null && load.stops_unlimited.Count > 12)
                        {
                            // When the list holds more than twelve stops, every stop in it is
                            // written to tblStops, including the first twelve that also fill the
                            // Stop1 to Stop12 columns.
                            string insertStopsQuery = $"INSERT IGNORE INTO tblStops (StopsID,Stop_Number,Stop_Address,Stop_Date,Stop_Time,Time_Zone,LatLon,Stop_DateTime,Load_Number,MC_Number) VALUES";
                            var stop_parameters = new List<KeyValuePair<string, object>>();
                            int stop_index = 0;
                            foreach (ELNEBEX.BusinessLogic.read_documents.Stops str in load.stops_unlimited)
                            {
                                string stop_suffix = "_" + stop_index++;
                                // Each stop adds one row tuple with suffixed placeholders, giving
                                // a single multi-row INSERT; the trailing comma is removed before
                                // it runs.
                                insertStopsQuery += $"(NULL,@num{stop_suffix},@addr{stop_suffix},@date{stop_suffix},@time{stop_suffix},@tz{stop_suffix},@latlon{stop_suffix},@dt{stop_suffix},@load{stop_suffix},@mc{stop_suffix}),";
                                // Each value is passed as an interpolated string, so a null field
                                // is stored as an empty string rather than SQL NULL.
                                stop_parameters.Add(new KeyValuePair<string, object>("@num" + stop_suffix, $"{str.Stop_Number}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@addr" + stop_suffix, $"{str.Stop_Address}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@date" + stop_suffix, $"{str.Stop_Date}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@time" + stop_suffix, $"{str.Stop_Time}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@tz" + stop_suffix, $"{str.Time_Zone}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@latlon" + stop_suffix, $"{str.LatLon}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@dt" + stop_suffix, $"{str.Stop_DateTime_To_DB}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@load" + stop_suffix, $"{str.Load_Number}"));
                                stop_parameters.Add(new KeyValuePair<string, object>("@mc" + stop_suffix, $"{str.MC_Number}"));
                            }
                            if (load.stops_unlimited.Count > 1)
                            {
                                // Trim(',') strips the comma left after the last tuple; the whole
                                // batch succeeds or fails as one statement, and failure is
                                // swallowed.
                                using (MySqlCommand cmd = new MySqlCommand(insertStopsQuery.Trim(','), conn))
                                {
                                    foreach (var prm in stop_parameters)
                                        cmd.Parameters.AddWithValue(prm.Key, prm.Value);
                                    try { cmd.ExecuteNonQuery(); } catch { }
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            // The caller receives -1 when the insert threw, zero when no row was created, or the
            // new id.
            last_inserted_id_number = last_inserted_id_number1;
            // Only a load that never got an id, from a failed insert or a duplicate key skipped by
            // INSERT IGNORE, is listed as omitted. IFTA or stop failures do not put it on the list.
            if (last_inserted_id_number1 <= 0)
                checks.loads_omitted.Add(load);
        }

        /// <summary>
        /// Returns the cell with the EmailAttachments bound to its row in dataGridViewDriverDocs;
        /// the item is null when the row's bound object is of another type, and a RowIndex of -1
        /// throws from the Rows indexer.
        /// </summary>
        private (DataGridViewCell CellInfo, EmailData.EmailAttachments Data) handleDeleteButtonExisting(DataGridViewCell cell)
        {
            return (cell, dataGridViewDriverDocs.Rows[cell.RowIndex].DataBoundItem as EmailData.EmailAttachments);
        }

        /// <summary>
        /// Same lookup as handleDeleteButtonExisting, always against dataGridViewDriverDocs
        /// whatever grid the cell belongs to.
        /// </summary>
        private (DataGridViewCell CellInfo, EmailData.EmailAttachments Data) handleDeleteButtonExisting1(DataGridViewCell cell)
        {
            return (cell, dataGridViewDriverDocs.Rows[cell.RowIndex].DataBoundItem as EmailData.EmailAttachments);
        }

        /// <summary>
        /// Same lookup again; the row index is applied to dataGridViewDriverDocs, so a cell from a
        /// grid with fewer rows can go out of range.
        /// </summary>
        private (DataGridViewCell CellInfo, EmailData.EmailAttachments Data) handleDeleteButtonExisting2(DataGridViewCell cell)
        {
            return (cell, dataGridViewDriverDocs.Rows[cell.RowIndex].DataBoundItem as EmailData.EmailAttachments);
        }
    }
}
