/*
 * Saves one freight load to MySQL and then refreshes the data derived from it. The saveLoad
 * constructor chooses an INSERT or an UPDATE of tblLoads1 from whether the load already has a
 * LoadID, and binds the first twelve stops to fixed Stop columns. It retries once on
 * transport-style failures and falls back to a loadKey lookup when the new row id cannot be read.
 * With a positive id it starts a background task that applies broker options and records active
 * months for trucks and drivers. A second background task runs get_stop_data_stats, then
 * save_unlimited_stops and save_IFTA_data, and then writes mileage and last-stop fields back to
 * tblLoads1.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.read_documents
{
    /// <summary>
    /// Each instance does one save, inside its constructor. Afterwards StrSQL, InsertOrUpdate and
    /// LastID report which statement ran and the row id that resulted. The static members are
    /// shared helpers, and the background work the constructor starts calls them too.
    /// </summary>
    public class saveLoad
    {
        /// <summary>
        /// Holds the results of the driver-aware get_stop_data_stats overload.
        /// update_stops_and_IFTA reads its miles, its deadhead start and its last-stop values when
        /// it writes back to tblLoads1.
        /// </summary>
        public class stops_and_miles
        {
            public string load_number { get; set; }

            /// <summary>
            /// Holds the last delivery address of the driver's previous load. It is set only when
            /// such a load is found; otherwise it stays null and update_stops_and_IFTA falls back
            /// to the first stop's address.
            /// </summary>
            public string empty_from { get; set; }

            public double loaded_miles { get; set; }

            /// <summary>
            /// Holds the stops rebuilt from routing. The input list is left here only when
            /// get_stop_data_stats returned before any routing was done.
            /// </summary>
            public List<Stops> load_stops { get; set; }

            /// <summary>
            /// Holds per-state miles, each tagged "Empty" or "Loaded". update_stops_and_IFTA hands
            /// them to save_IFTA_data.
            /// </summary>
            public List<one_Load.iftaMiles> allIFTA_Data { get; set; }

            /// <summary>
            /// Reads the final element of load_stops. An empty list makes the index -1 and throws,
            /// so callers check the count first, as update_stops_and_IFTA does. The ?. operator
            /// only guards against a null element.
            /// </summary>
            public string last_stop_address { get { return load_stops[load_stops.Count - 1]?.Stop_Address; } }

            /// <summary>
            /// Uses the same last-element lookup as last_stop_address and returns that stop's date
            /// string as it is stored.
            /// </summary>
            public string last_stop_date { get { return load_stops[load_stops.Count - 1]?.Stop_Date; } }

            /// <summary>
            /// Uses the same last-element lookup and returns the stop's time string, unformatted.
            /// </summary>
            public string last_stop_time { get { return load_stops[load_stops.Count - 1]?.Stop_Time; } }

            /// <summary>
            /// Holds the deadhead miles from the previous delivery to the first stop, read from the
            /// last mileage report line. It stays 0.0 when there is no previous load or no routing
            /// result.
            /// </summary>
            public double empty_miles { get; set; }
        }

        /// <summary>
        /// Read by updateLoadFromCarrierSettings. When true, each load processed there gets
        /// doNotInvoice = 'Yes'; when false, that column is written as NULL.
        /// </summary>
        public static bool defaultDoNotInvoiceOnLoadEntry = false;

        /// <summary>
        /// Holds the SQL text the constructor chose: the insert statement by default, or the update
        /// statement when LoadID is set.
        /// </summary>
        private string strSQL;
        public string StrSQL { get { return strSQL; } }

        /// <summary>
        /// Holds "INSERT" or "UPDATE". Later branches compare this exact string to decide which
        /// parameters to bind and whether id recovery runs.
        /// </summary>
        private string insertOrUpdate;
        public string InsertOrUpdate { get { return insertOrUpdate; } }

        /// <summary>
        /// Holds the saved row's id. It comes from LastInsertedId, or from a loadKey lookup when
        /// that is not positive. The broker and active-month updates run only when this ends up
        /// above 0.
        /// </summary>
        private long lastID;
        public long LastID { get { return lastID; } }

        /// <summary>
        /// Saves ld synchronously, then starts the follow-up work on background tasks. The
        /// constructor therefore returns before stops, IFTA miles, broker options and active months
        /// are written. It throws InvalidOperationException in two cases: a non-transport database
        /// error, or a failed retry with no existing row found. It also writes is_new and
        /// BillingAccountNumber back onto ld.
        /// </summary>
        public saveLoad(one_Load ld)
        {
            string LoadNotes_keysSQL = "";
            string LoadNotes_valsSQL = "";

            string Stops_keysSQL = "";
            string Stops_valsSQL = "";
            string Stops_updSQL = "";

            // Builds matching column, parameter and SET fragments for each stop's time zone and
            // coordinates, for i = 1 to 12. For i = 1 the pieces are
            // "Stop1_TimeZone,Stop1_LatLon,", "@Stop1_TimeZone,@Stop1_LatLon," and "Stop1_TimeZone
            // = @Stop1_TimeZone,Stop1_LatLon = @Stop1_LatLon,". Each piece ends in a comma because
            // more columns are appended after it.
            for (int i = 1; i < 13; i++) // init Stop vars
            {
                Stops_keysSQL += string.Format("Stop{0}_TimeZone,Stop{1}_LatLon,", i, i);
                Stops_valsSQL += string.Format("@Stop{0}_TimeZone,@Stop{1}_LatLon,", i, i);
                Stops_updSQL += string.Format("Stop{0}_TimeZone = @Stop{1}_TimeZone,Stop{2}_LatLon = @Stop{3}_LatLon,", i, i, i, i);
            }
            // LoadNotes and LoadLastDelivery are added to the same fragments, so both columns
            // appear in the insert and in the update.
            Stops_keysSQL += "LoadNotes,LoadLastDelivery,";
            Stops_valsSQL += "@LoadNotes,@LoadLastDelivery,";
            Stops_updSQL += "LoadNotes = @LoadNotes,LoadLastDelivery = @LoadLastDelivery,";

            // save LOAD

            // INSERT command with parameters

            string strInsertSQL = "INSERT IGNORE INTO tblLoads1 (LoadID,LoadNumber,LoadBroker,LoadDispatcher,LoadDispatchFee,LoadDispatchPercent,LoadAmount,LoadLumper,LoadDetention,LoadLabor,LoadTONU,LoadOtherTitle1,LoadOther1,LoadOther3,LoadDriver1,LoadDriver2,LoadTruck,LoadTrailer,Stop1,Stop1_Date,Stop1_Time,Stop2,Stop2_Date,Stop2_Time,Stop3,Stop3_Date,Stop3_Time,Stop4,Stop4_Date,Stop4_Time,Stop5,Stop5_Date,Stop5_Time,Stop6,Stop6_Date,Stop6_Time,Stop7,Stop7_Date,Stop7_Time,Stop8,Stop8_Date,Stop8_Time,Stop9,Stop9_Date,Stop9_Time,Stop10,Stop10_Date,Stop10_Time,Stop11,Stop11_Date,Stop11_Time,Stop12,Stop12_Date,Stop12_Time," + Stops_keysSQL + "LoadThisCo,LoadMappedMileage,LoadMappedDeadHeadMileage,loadKey,LoadDate,LoadTime,LoadLastStopDate,LoadLastStopTime,deadHeadStartStop,LoadBrokerContact,LoadBrokerPhone,LoadBrokerEmail,LoadBrokerInvoiceEmail" + LoadNotes_keysSQL + ",is_new,LoadBrokerInvoiceAddress,dispatcher_Capture,broker_emails_phones_from_rate_con,BillingAccountNumber) VALUES(NULL,@LoadNumber,@LoadBroker,@LoadDispatcher,@LoadDispatchFee,@LoadDispatchPercent,@LoadAmount,@LoadLumper,@LoadDetention,@LoadLabor,@LoadTONU,@LoadOtherTitle1,@LoadOther1,@LoadOther3,@LoadDriver1,@LoadDriver2,@LoadTruck,@LoadTrailer,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time," + Stops_valsSQL + "@LoadThisCo,@LoadMappedMileage,@LoadMappedDeadHeadMileage,@loadKey,@LoadDate,@LoadTime,@LoadLastStopDate,@LoadLastStopTime,@deadHeadStartStop,@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail" + LoadNotes_valsSQL + ",@is_new,@LoadBrokerInvoiceAddress,@dispatcher_Capture,@broker_emails_phones_from_rate_con,@BillingAccountNumber)";

            // UPDATE command with parameters

            string strUpdateSQL2 = "UPDATE tblLoads1 SET LoadBroker = @LoadBroker,LoadDispatcher = @LoadDispatcher,LoadDispatchFee = @LoadDispatchFee,LoadDispatchPercent = @LoadDispatchPercent,LoadAmount = @LoadAmount,LoadLumper = @LoadLumper,LoadDetention = @LoadDetention,LoadLabor = @LoadLabor,LoadTONU = @LoadTONU,LoadOtherTitle1 = @LoadOtherTitle1,LoadOther1 = @LoadOther1,LoadOther3 = @LoadOther3,LoadDriver1 = @LoadDriver1,LoadDriver2 = @LoadDriver2,LoadTruck = @LoadTruck,LoadTrailer = @LoadTrailer,Stop1 = @Stop1,Stop1_Date = @Stop1_Date,Stop1_Time = @Stop1_Time,Stop2 = @Stop2,Stop2_Date = @Stop2_Date,Stop2_Time = @Stop2_Time,Stop3 = @Stop3,Stop3_Date = @Stop3_Date,Stop3_Time = @Stop3_Time,Stop4 = @Stop4,Stop4_Date = @Stop4_Date,Stop4_Time = @Stop4_Time,Stop5 = @Stop5,Stop5_Date = @Stop5_Date,Stop5_Time = @Stop5_Time,Stop6 = @Stop6,Stop6_Date = @Stop6_Date,Stop6_Time = @Stop6_Time,Stop7 = @Stop7,Stop7_Date = @Stop7_Date,Stop7_Time = @Stop7_Time,Stop8 = @Stop8,Stop8_Date = @Stop8_Date,Stop8_Time = @Stop8_Time,Stop9 = @Stop9,Stop9_Date = @Stop9_Date,Stop9_Time = @Stop9_Time,Stop10 = @Stop10,Stop10_Date = @Stop10_Date,Stop10_Time = @Stop10_Time,Stop11 = @Stop11,Stop11_Date = @Stop11_Date,Stop11_Time = @Stop11_Time,Stop12 = @Stop12,Stop12_Date = @Stop12_Date,Stop12_Time = @Stop12_Time,LoadMappedMileage = @LoadMappedMileage,LoadMappedDeadHeadMileage = @LoadMappedDeadHeadMileage,LoadDate = @LoadDate,LoadTime = @LoadTime,LoadLastStopDate = @LoadLastStopDate,LoadLastStopTime = @LoadLastStopTime,deadHeadStartStop = @deadHeadStartStop,LoadBrokerContact = @LoadBrokerContact,LoadBrokerPhone = @LoadBrokerPhone,LoadBrokerEmail = @LoadBrokerEmail," + Stops_updSQL + "LoadBrokerInvoiceEmail = @LoadBrokerInvoiceEmail" + (string.IsNullOrWhiteSpace(LoadNotes_keysSQL) ? "" : "," + LoadNotes_keysSQL + " = " + LoadNotes_valsSQL.Replace(",", "")) + ",is_new = @is_new WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo AND LoadID = @LoadID";

            // Defaults to an insert. The LoadID column receives NULL so the table assigns the id.
            // INSERT IGNORE makes a key conflict skip the row instead of raising an error; if that
            // leaves LastInsertedId non-positive, the loadKey lookup further down finds the
            // existing row.
            strSQL = strInsertSQL;
            insertOrUpdate = "INSERT";
            ld.is_new = "Yes";
            // Takes the billing account from the carrier tuple. Only the insert binds it, so an
            // update leaves the stored value as it was.
            ld.BillingAccountNumber = Helper.carrier.Item4.billingAccountNumber;

            // A non-null LoadID means the row already exists. The update matches on LoadNumber,
            // LoadThisCo and LoadID together, and clearing is_new writes NULL to that column.
            if (ld.LoadID != null)
            {
                strSQL = strUpdateSQL2;
                insertOrUpdate = "UPDATE";
                ld.is_new = null;
            }

            // One connection is opened here and reused for the save, for the retry after
            // reopening, and for the first recovery lookup.
            using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                // Times only the connection open, under its own diagnostic name, separate from the
                // insert timing below.
                using (var dbOpenScope = ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.DatabaseOpen", ld.LoadNumber))
                {
                    conn.Open();
                }
                using (MySqlCommand myCmd = new MySqlCommand(strSQL, conn))
                {
                    // Each execution is limited to 15 seconds. A timeout surfaces as an exception
                    // and goes through the same transient-failure check as other errors.
                    myCmd.CommandTimeout = 15;
                    // @LoadID is bound for both statements. Only the update's WHERE clause reads
                    // it; the insert writes NULL for that column.
                    myCmd.Parameters.AddWithValue("@LoadID", ld.LoadID);
                    myCmd.Parameters.AddWithValue("@LoadNumber", ld.LoadNumber);
                    myCmd.Parameters.AddWithValue("@LoadBroker", ld.BrokerName);
                    myCmd.Parameters.AddWithValue("@LoadDispatcher", ld.Dispatcher);
                    myCmd.Parameters.AddWithValue("@LoadDispatchFee", ld.DispatcherPay);
                    myCmd.Parameters.AddWithValue("@LoadDispatchPercent", ld.DispatchPercent);
                    myCmd.Parameters.AddWithValue("@LoadAmount", ld.LoadAmount);
                    myCmd.Parameters.AddWithValue("@LoadLumper", ld.LoadLumper);
                    myCmd.Parameters.AddWithValue("@LoadDetention", ld.LoadDetention);
                    myCmd.Parameters.AddWithValue("@LoadLabor", ld.LoadLabor);
                    myCmd.Parameters.AddWithValue("@LoadTONU", ld.LoadTONU);
                    myCmd.Parameters.AddWithValue("@LoadOtherTitle1", ld.LoadOtherTitle);
                    myCmd.Parameters.AddWithValue("@LoadOther1", ld.LoadOtherDollars);
                    // LoadOther3 is always written as the string "0", whatever ld holds.
                    myCmd.Parameters.AddWithValue("@LoadOther3", "0");
                    myCmd.Parameters.AddWithValue("@LoadDriver1", ld.LoadDriver1);
                    myCmd.Parameters.AddWithValue("@LoadDriver2", ld.LoadDriver2);
                    myCmd.Parameters.AddWithValue("@LoadTruck", ld.LoadTruck);
                    myCmd.Parameters.AddWithValue("@LoadTrailer", ld.LoadTrailer);
                    myCmd.Parameters.AddWithValue("@LoadNotes", ld.LoadNotes);
                    myCmd.Parameters.AddWithValue("@LoadBrokerInvoiceAddress", ld.LoadBrokerInvoiceAddress);
                    myCmd.Parameters.AddWithValue("@LoadLastDelivery", ld.LoadLastDelivery);
                    // Binds five parameters for each of the twelve fixed stop slots from ld.stops.
                    // With three stops, reading ld.stops[3] throws before any parameter of slot 4
                    // is added, so the catch binds NULL for all of slots 4 to 12. Stops after the
                    // twelfth are not bound here; save_unlimited_stops stores them.
                    for (int i = 1; i < 13; i++)
                    {
                        string paraStop = string.Format("@Stop{0}", i);
                        string paraStop_Date = string.Format("@Stop{0}_Date", i);
                        string paraStop_Time = string.Format("@Stop{0}_Time", i);
                        string paraStop_TimeZone = string.Format("@Stop{0}_TimeZone", i);
                        string paraStop_LatLon = string.Format("@Stop{0}_LatLon", i);
                        try
                        {
                            string oneStop = ld.stops[i - 1].StopAddress;

                            myCmd.Parameters.AddWithValue(paraStop, oneStop);
                            // Date and time are sent as strings in the yyyy-MM-dd and HH:mm:ss
                            // shapes that MySQL accepts for DATE and TIME values.
                            myCmd.Parameters.AddWithValue(paraStop_Date, ld.stops[i - 1].StopDate.ToString("yyyy-MM-dd"));
                            myCmd.Parameters.AddWithValue(paraStop_Time, ld.stops[i - 1].StopTime.ToString("HH:mm:ss"));
                            myCmd.Parameters.AddWithValue(paraStop_TimeZone, ld.stops[i - 1].Time_Zone);
                            myCmd.Parameters.AddWithValue(paraStop_LatLon, ld.stops[i - 1].LatLon);
                        }
                        catch
                        {
                            myCmd.Parameters.AddWithValue(paraStop, null);
                            myCmd.Parameters.AddWithValue(paraStop_Date, null);
                            myCmd.Parameters.AddWithValue(paraStop_Time, null);
                            myCmd.Parameters.AddWithValue(paraStop_TimeZone, null);
                            myCmd.Parameters.AddWithValue(paraStop_LatLon, null);
                        }

                    }

                    // Turns empty contact strings into NULL, so blank broker fields are stored as
                    // NULL rather than ''.
                    myCmd.Parameters.AddWithValue("@LoadBrokerContact", string.IsNullOrEmpty(ld.Broker_Contact_Name) ? null : ld.Broker_Contact_Name);
                    myCmd.Parameters.AddWithValue("@LoadBrokerPhone", string.IsNullOrEmpty(ld.Broker_Contact_Phone) ? null : ld.Broker_Contact_Phone);
                    myCmd.Parameters.AddWithValue("@LoadBrokerEmail", string.IsNullOrEmpty(ld.Broker_Contact_Email) ? null : ld.Broker_Contact_Email);
                    myCmd.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", string.IsNullOrEmpty(ld.BrokerInvoiceEmail) ? null : ld.BrokerInvoiceEmail);

                    // Routed miles are used when positive; otherwise the previously mapped value
                    // is kept. For example, Loaded_Miles 0 and LoadMappedMileage 812 store 812.
                    // The background refresh may overwrite this value later.
                    myCmd.Parameters.AddWithValue("@LoadMappedMileage", (ld.Loaded_Miles > 0 ? ld.Loaded_Miles : ld.LoadMappedMileage));

                    // Uses the same rule for deadhead miles: Empty_Miles when above 0, otherwise
                    // LoadMappedMileageEmpty.
                    myCmd.Parameters.AddWithValue("@LoadMappedDeadHeadMileage", (ld.Empty_Miles > 0 ? ld.Empty_Miles : ld.LoadMappedMileageEmpty));

                    // loadKey and BillingAccountNumber are bound only on insert. The update
                    // statement never rewrites loadKey, so the key keeps the MC number and load
                    // number joined by "_" at first save. For example, MC "123" and load "A7" give
                    // "123_A7".
                    if (insertOrUpdate == "INSERT")
                    {
                        myCmd.Parameters.AddWithValue("@LoadThisCo", ld.MC_Number);
                        myCmd.Parameters.AddWithValue("@loadKey", ld.MC_Number + "_" + ld.LoadNumber);
                        myCmd.Parameters.AddWithValue("@BillingAccountNumber", ld.BillingAccountNumber);
                    }
                    else
                    {
                        myCmd.Parameters.AddWithValue("@LoadThisCo", ld.MC_Number);
                    }
                    // LoadDate and LoadTime come from the first stop. The last-stop fields come
                    // from ld and may later be overwritten by save_unlimited_stops or
                    // update_stops_and_IFTA.
                    myCmd.Parameters.AddWithValue("@LoadDate", ld.Stop1_Date.ToString("yyyy-MM-dd"));
                    myCmd.Parameters.AddWithValue("@LoadTime", ld.Stop1_Time.ToString("HH:mm:ss"));
                    myCmd.Parameters.AddWithValue("@LoadLastStopDate", ld.LastStopDate.ToString("yyyy-MM-dd"));
                    myCmd.Parameters.AddWithValue("@LoadLastStopTime", ld.LastStopTime.ToString("HH:mm:ss"));
                    myCmd.Parameters.AddWithValue("@deadHeadStartStop", ld.deadHeadStartStopAddress_toDB);
                    myCmd.Parameters.AddWithValue("@is_new", ld.is_new);
                    // The capturing user name and the rate-confirmation contact flag are recorded
                    // only when the load is first inserted.
                    if (insertOrUpdate == "INSERT")
                    {
                        myCmd.Parameters.AddWithValue("@broker_emails_phones_from_rate_con", ld.broker_emails_phones_from_rate_con);
                        myCmd.Parameters.AddWithValue("@dispatcher_Capture", time_settings.time.getUserName());
                    }

                    // Uses the same value as the @loadKey parameter, so the recovery lookups find
                    // the row this insert would have created.
                    var loadKey = ld.MC_Number + "_" + ld.LoadNumber;
                    try
                    {
                        // lastID is a fresh instance field still at 0 here, so this branch runs on
                        // every construction.
                        if (lastID <= 0)
                        {
                            using (var insertScope = ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.DatabaseInsert", ld.LoadNumber))
                            {
                                myCmd.ExecuteNonQuery();
                                // For an insert that adds a row, this is the LoadID the table
                                // assigned.
                                lastID = myCmd.LastInsertedId;
                            }
                        }
                    }
                    catch (Exception exInsert)
                    {
                        // Every failure is logged first. Only exceptions recognised by
                        // IsTransientDatabaseTransportFailure get a retry; any other is rethrown,
                        // wrapped with the load number.
                        ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.DatabaseInsert", exInsert, ld.LoadNumber);
                        if (!IsTransientDatabaseTransportFailure(exInsert))
                        {
                            throw new InvalidOperationException("Unable to save load " + ld.LoadNumber + " to the database.", exInsert);
                        }

                        try
                        {
                            // Closing the connection and clearing its pool makes the reopen get a
                            // new physical connection instead of a pooled one on the same failed
                            // transport. The same command object, with its bound parameters, then
                            // runs again on the reopened connection.
                            conn.Close();
                            MySqlConnection.ClearPool(conn);
                            using (var reopenScope = ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.DatabaseRetryOpen", ld.LoadNumber))
                            {
                                conn.Open();
                            }
                            using (var retryInsertScope = ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.DatabaseRetryInsert", ld.LoadNumber))
                            {
                                myCmd.ExecuteNonQuery();
                                lastID = myCmd.LastInsertedId;
                            }
                        }
                        catch (Exception retryException)
                        {
                            ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.DatabaseRetryInsert", retryException, ld.LoadNumber);
                            // The first attempt may have reached the server even though its reply
                            // was lost. The lookup by loadKey on an unpooled connection finds such
                            // a row. For an INSERT the save only fails when no row is found. An
                            // UPDATE always fails here, because the row existed before.
                            lastID = insertOrUpdate == "INSERT" ? FindExistingLoadIdOnFreshConnection(loadKey, ld.LoadNumber) : 0;
                            // A positive id from the lookup shows that the first attempt stored
                            // the row, so the save counts as successful and no exception is
                            // raised.
                            if (lastID <= 0)
                            {
                                throw new InvalidOperationException("Unable to save load " + ld.LoadNumber + " to the database after retrying.", retryException);
                            }
                        }
                    }

                    // Covers an insert that finished without error but reported no id, such as a
                    // row skipped by INSERT IGNORE. It tries the open connection first, then a new
                    // unpooled one. If both return 0, lastID stays 0 and the save still completes
                    // without throwing.
                    if (insertOrUpdate == "INSERT" && lastID <= 0)
                    {
                        lastID = TryFindExistingLoadId(conn, loadKey, ld.LoadNumber);
                        if (lastID <= 0)
                        {
                            lastID = FindExistingLoadIdOnFreshConnection(loadKey, ld.LoadNumber);
                        }
                    }
                }
            }

            // The broker-option and active-month updates need a real LoadID, so they are skipped
            // when no id was obtained.
            if (lastID > 0)
            {
                // A local copy, so the background lambda uses the id value as it is now.
                long insertedLoadId = lastID;
                // A batch of four statements appends a YYYYMM month value to each comma-separated
                // MonthsActive list, unless FIND_IN_SET already finds it there. The current month
                // goes to all open trucks and drivers of the carrier; the first stop's month goes
                // to this load's truck and both drivers. A list "A" missing month M becomes "A,M";
                // a NULL list becomes just "M", because CONCAT_WS skips NULL arguments.
                string updSQlSQL = "UPDATE tblTrucks SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM CURDATE()),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM CURDATE())) END WHERE TrMC = '" + EscapeSql(ld.MC_Number) + "' AND TrEndDate IS NULL;" +
                string.Format("UPDATE tblTrucks SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM '{0:yyyy-MM-dd}'),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM '{0:yyyy-MM-dd}')) END WHERE TrMC = '{1}' AND TrNumber = '{2}';", ld.Stop1_Date, EscapeSql(ld.MC_Number), EscapeSql(ld.LoadTruck)) +
                string.Format("UPDATE tblDrivers SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM '{0:yyyy-MM-dd}'),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM '{0:yyyy-MM-dd}')) END WHERE MC_Number = '{1}' AND DriverNumber IN('{2}', '{3}');", ld.Stop1_Date, EscapeSql(ld.MC_Number), EscapeSql(ld.LoadDriver1), EscapeSql(ld.LoadDriver2)) +
                "UPDATE tblDrivers SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM CURDATE()),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM CURDATE())) END WHERE MC_Number = '" + EscapeSql(ld.MC_Number) + "' AND EndDate IS NULL;";

                // move broker options, update active months of trucks and drivers
                Task.Run(() =>
                {
                    // Runs on the thread pool after the constructor may already have returned.
                    // Failures are only logged and never reach the caller.
                    try
                    {
                        using (ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.PostSaveBusinessUpdates", ld.LoadNumber))
                        {
                            // Sets doNotFactor and doNotInvoice on the saved row first. The
                            // active-month batch runs after it and does not depend on it.
                            updateLoadFromCarrierSettings(ld.BrokerName, insertedLoadId);
                            DataAccess.updateData.updateQRY(updSQlSQL);
                        }
                    }
                    catch (Exception ex)
                    {
                        ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.PostSaveBusinessUpdates", ex, ld.LoadNumber);
                    }
                });
            }

            // update IFTA, update stops
            Task.Run(() =>
            {
                // This task starts even when lastID is 0. It uses the carrier from
                // Helper.carrier.Item1, the full stops_unlimited list, and the first driver as the
                // reference for finding the deadhead start.
                try
                {
                    using (ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.PostSaveStopsAndIFTA", ld.LoadNumber))
                    {
                        update_stops_and_IFTA(Helper.carrier.Item1, ld.LoadNumber, ld.stops_unlimited, ld.LoadDriver1);
                    }
                }
                catch (Exception ex)
                {
                    ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.PostSaveStopsAndIFTA", ex, ld.LoadNumber);
                }
            });
        }

        /// <summary>
        /// Turns any value into escaped text for a quoted literal in the hand-built SQL of this
        /// class; the caller supplies the quotes. Null becomes an empty string, so a missing value
        /// is compared and stored as ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value.ToString());
        }

        /// <summary>
        /// Walks the exception and then each InnerException. It returns true at the first
        /// IOException or SocketException, or at a MySqlException whose message contains "stream",
        /// "transport", "connection" or "resultset", ignoring case. For example, a MySqlException
        /// wrapping an IOException returns true on the second step. A MySqlException with none of
        /// those words and no such inner exception returns false and is not retried.
        /// </summary>
        private static bool IsTransientDatabaseTransportFailure(Exception exception)
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current is System.IO.IOException || current is System.Net.Sockets.SocketException)
                {
                    return true;
                }

                if (current is MySqlException)
                {
                    string message = current.Message ?? "";
                    if (message.IndexOf("stream", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        message.IndexOf("transport", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        message.IndexOf("connection", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        message.IndexOf("resultset", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the LoadID of the first row with this loadKey, or 0 when no row matches or
        /// LoadID is NULL. It allows 10 seconds and lets errors propagate; both callers below catch
        /// them.
        /// </summary>
        private static long FindExistingLoadId(MySqlConnection connection, string loadKey)
        {
            using (MySqlCommand selectCmd = new MySqlCommand("SELECT LoadID FROM tblLoads1 WHERE loadKey = @loadKey LIMIT 1", connection))
            {
                selectCmd.CommandTimeout = 10;
                selectCmd.Parameters.AddWithValue("@loadKey", loadKey);
                object result = selectCmd.ExecuteScalar();
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt64(result);
            }
        }

        /// <summary>
        /// Queries on the caller's connection, which may be the one just reopened. Any failure is
        /// logged and returned as 0, which lets the caller go on to the fresh-connection lookup.
        /// </summary>
        private static long TryFindExistingLoadId(MySqlConnection connection, string loadKey, string loadNumber)
        {
            try
            {
                return FindExistingLoadId(connection, loadKey);
            }
            catch (Exception ex)
            {
                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.DatabaseExistingLookup", ex, loadNumber);
                return 0;
            }
        }

        /// <summary>
        /// Builds a connection from the shared connection string with Pooling turned off, so the
        /// lookup cannot reuse a pooled connection from the failed save. Opening and querying are
        /// timed together; any failure is logged and returned as 0.
        /// </summary>
        private static long FindExistingLoadIdOnFreshConnection(string loadKey, string loadNumber)
        {
            try
            {
                MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(Helper.ConnectionString);
                csb.Pooling = false;

                using (MySqlConnection connection = new MySqlConnection(csb.ConnectionString))
                using (ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Measure("SingleLoad.DatabaseRecoveryLookup", loadNumber))
                {
                    connection.Open();
                    return FindExistingLoadId(connection, loadKey);
                }
            }
            catch (Exception ex)
            {
                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("SingleLoad.DatabaseRecoveryLookup", ex, loadNumber);
                return 0;
            }
        }

        /// <summary>
        /// Writes a load's full stop list to tblStops when it has more than twelve stops, taking
        /// the MC number and load number from the first element. "INSERT" appends every stop. Any
        /// other mode string compares with the stored rows; that includes the default and the empty
        /// string that update_stops_and_IFTA passes. It then copies the last stop's date, time and
        /// address onto tblLoads1. Execution errors are swallowed.
        /// </summary>
        public static void save_unlimited_stops(List<Stops> stops_unlimited, string insertOrUpdate = "UPDATE")
        {
            // Up to twelve stops fit the fixed Stop columns the constructor writes, so only lists
            // of 13 or more are stored here.
            if (stops_unlimited == null || stops_unlimited.Count <= 12)
            {
                return;// nothing to do here
            }


            // Value tuples are appended to this prefix, each followed by a comma. The prefix holds
            // no "NULL" of its own, so the "NULL" check below only succeeds once a tuple starting
            // "(NULL," has been added.
            string strInsertSQL = @"INSERT IGNORE INTO tblStops (StopsID,Stop_Number,Stop_Address,Stop_Date,Stop_Time,Time_Zone,LatLon,Stop_DateTime,Load_Number,MC_Number) VALUES";

            List<string> UPDATE_Strings = new List<string>();

            string MC_NUMBER_STOPS = "";

            string this_loadNumber = "";

            // Always true after the guard above, since the list has more than twelve items.
            if (stops_unlimited.Count > 0)
            {
                MC_NUMBER_STOPS = stops_unlimited[0].MC_Number;

                this_loadNumber = stops_unlimited[0].Load_Number;
            }
            if (insertOrUpdate == "INSERT")
            {
                foreach (var stpp in stops_unlimited)
                {
                    // Each value is quoted, Stop_Number included. For example, stop 13 produces a
                    // tuple starting "(NULL,'13',". The StopsID column receives NULL so the table
                    // assigns it.
                    strInsertSQL += string.Format("(NULL,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'),", stpp.Stop_Number, EscapeSql(stpp.Stop_Address), EscapeSql(stpp.Stop_Date), EscapeSql(stpp.Stop_Time), EscapeSql(stpp.Time_Zone), EscapeSql(stpp.LatLon), EscapeSql(stpp.Stop_DateTime_To_DB), EscapeSql(stpp.Load_Number), EscapeSql(stpp.MC_Number));
                }
            }
            else
            {

                // Fetches the stored rows for this carrier and load. Their count decides between
                // inserting every stop, updating row for row, or updating by position and then
                // inserting or clearing the rest.
                DataTable dbStops_dt = DataAccess.getData.get_dt("SELECT * FROM tblStops WHERE MC_Number = '" + EscapeSql(MC_NUMBER_STOPS) + "' AND Load_Number = '" + EscapeSql(this_loadNumber) + "'");

                if (dbStops_dt.Rows.Count < 1)
                {
                    // no stops in the database for this load; just insert them all
                    foreach (var stpp in stops_unlimited)
                    {
                        strInsertSQL += string.Format("(NULL,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'),", stpp.Stop_Number, EscapeSql(stpp.Stop_Address), EscapeSql(stpp.Stop_Date), EscapeSql(stpp.Stop_Time), EscapeSql(stpp.Time_Zone), EscapeSql(stpp.LatLon), EscapeSql(stpp.Stop_DateTime_To_DB), EscapeSql(stpp.Load_Number), EscapeSql(stpp.MC_Number));
                    }
                }
                else
                {

                    // With equal counts, each incoming stop updates one stored row. It uses the
                    // row whose Stop_Number matches when exactly one does, otherwise the row at
                    // the same position i. For example, stop 14 at index 1 updates the single row
                    // with Stop_Number 14, even if that row is stored at index 5.
                    if (dbStops_dt.Rows.Count == stops_unlimited.Count)
                    {
                        //update them all
                        for (int i = 0; i < stops_unlimited.Count; i++)
                        {
                            // here we will need the StatsID to use for the UPDATE using WHERE
                            Stops this_stop = stops_unlimited[i];

                            DataRow[] StopsID_rows = dbStops_dt.Select(string.Format("Stop_Number = '{0}'", this_stop.Stop_Number));

                            DataRow oneStopRow = dbStops_dt.Rows[i]; // if there is one and only one row that meets the Select Query criteria 
                                                                     // then use that row otherwise just use the correct ordered row and
                                                                     // use the StopID from that row!

                            if (StopsID_rows.Count() == 1)
                            {
                                oneStopRow = StopsID_rows[0];
                            }

                            // The chosen row's StopsID is written back onto the Stops object and
                            // becomes the WHERE key of its UPDATE.
                            this_stop.StopsID = long.Parse(oneStopRow["StopsID"].ToString());

                            string strUpdateSQL = string.Format(@"UPDATE tblStops SET Stop_Number = '{0}', Stop_Address = '{1}', ", this_stop.Stop_Number, EscapeSql(this_stop.Stop_Address))
                                + @"Stop_Date = '" + EscapeSql(this_stop.Stop_Date) + @"', Stop_Time = '" + EscapeSql(this_stop.Stop_Time) + @"',Time_Zone = '" + EscapeSql(this_stop.Time_Zone) + @"',LatLon = '" + EscapeSql(this_stop.LatLon) + @"',Stop_DateTime = '" + EscapeSql(this_stop.Stop_DateTime_To_DB) + "' "
                                + string.Format(@"WHERE StopsID = '{0}'", this_stop.StopsID);

                            UPDATE_Strings.Add(strUpdateSQL);
                        }
                    }
                    else
                    {
                        //update them all and then either insert new rows if there are more in stops_unlimited or delete the extra rows currently in the dbStops

                        int max_length = (dbStops_dt.Rows.Count > stops_unlimited.Count ? dbStops_dt.Rows.Count : stops_unlimited.Count);

                        // With unequal counts, rows are paired by position only, over the longer
                        // of the two lists. With 15 stored rows and 13 stops, indexes 0 to 12
                        // update rows and indexes 13 and 14 get their fields cleared. With 13
                        // stored rows and 15 stops, indexes 0 to 12 update rows and the last two
                        // stops join the insert.
                        Stops this_stop = null;

                        DataRow oneStopRow = null;

                        for (int i = 0; i < max_length; i++)
                        {
                            if (i < stops_unlimited.Count)
                            {
                                this_stop = stops_unlimited[i]; // this_stop has to be above the if / else statement below

                                if (i < dbStops_dt.Rows.Count)
                                {
                                    oneStopRow = dbStops_dt.Rows[i];

                                    // Pairing here ignores Stop_Number, unlike the equal-count
                                    // branch, so row i always receives stop i.
                                    this_stop.StopsID = long.Parse(oneStopRow["StopsID"].ToString());

                                    string strUpdateSQL = string.Format(@"UPDATE tblStops SET Stop_Number = '{0}', Stop_Address = '{1}', ", this_stop.Stop_Number, EscapeSql(this_stop.Stop_Address))
                               + @"Stop_Date = '" + EscapeSql(this_stop.Stop_Date) + @"', Stop_Time = '" + EscapeSql(this_stop.Stop_Time) + @"',Time_Zone = '" + EscapeSql(this_stop.Time_Zone) + @"',LatLon = '" + EscapeSql(this_stop.LatLon) + @"',Stop_DateTime = '" + EscapeSql(this_stop.Stop_DateTime_To_DB) + "' "
                               + string.Format(@"WHERE StopsID = '{0}'", this_stop.StopsID);

                                    UPDATE_Strings.Add(strUpdateSQL);

                                }
                                else
                                {
                                    // we need to insert the rest then
                                    strInsertSQL += string.Format("(NULL,'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'),", this_stop.Stop_Number, EscapeSql(this_stop.Stop_Address), EscapeSql(this_stop.Stop_Date), EscapeSql(this_stop.Stop_Time), EscapeSql(this_stop.Time_Zone), EscapeSql(this_stop.LatLon), EscapeSql(this_stop.Stop_DateTime_To_DB), EscapeSql(this_stop.Load_Number), EscapeSql(this_stop.MC_Number));
                                }
                            }
                            else
                            {
                                // we need to delete the extra ones since we have excedded the amount in the stops_unlimited
                                if (i < dbStops_dt.Rows.Count)
                                {
                                    // Extra stored rows are not deleted. Every stop field is set
                                    // to NULL, but MC_Number and Load_Number are kept, so the next
                                    // save still reads them for this load.
                                    oneStopRow = dbStops_dt.Rows[i];

                                    long thisStopsID = long.Parse(oneStopRow["StopsID"].ToString());

                                    string strUpdateToNULLSQL = "UPDATE tblStops SET Stop_Number = NULL, Stop_Address = NULL, Stop_Date = NULL, Stop_Time = NULL,Time_Zone = NULL,LatLon = NULL,Stop_DateTime = NULL "
                                + string.Format(@"WHERE StopsID = '{0}'", thisStopsID);

                                    UPDATE_Strings.Add(strUpdateToNULLSQL);
                                }
                            }

                        } // for loop

                    }

                }

            } // end of else if insert
            // WE MAY GO TO THREE DIFFERENT QUERIES, 1 INSERT, 1 INSERT AND UPDATES, OR UPDATES

            string insert_and_updates = "";

            // The batch is the insert, with its trailing comma trimmed and a semicolon added,
            // followed by the updates joined with semicolons. Either part may be absent.
            if (strInsertSQL.Contains("NULL"))
            {
                insert_and_updates += strInsertSQL.Trim(',') + ";";
            }

            if (UPDATE_Strings.Count > 0)
            {
                insert_and_updates += string.Join(";", UPDATE_Strings.ToArray());
            }

            // The load's last-stop fields come from the final list element, parsed with
            // DateTime.Parse and reformatted. An unparsable date or time throws here, before any
            // database write.
            Stops lastStop = stops_unlimited[stops_unlimited.Count - 1];

            var this_load_delivery_date = DateTime.Parse(lastStop.Stop_Date).ToString("yyyy-MM-dd");
            var this_load_delivery_time = DateTime.Parse(lastStop.Stop_Time).ToString("HH:mm:ss");
            var this_load_delivery_address = EscapeSql(lastStop.Stop_Address);

            // Always non-empty after the guard, because more than twelve stops always produce at
            // least one insert tuple or one update.
            if (insert_and_updates != "")
            {
                string connectionString = Helper.ConnectionString;

                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();

                    using (MySqlCommand myCmd = new MySqlCommand(insert_and_updates, conn))
                    {
                        // A failure of the stop batch is ignored, and the tblLoads1 update below
                        // still runs on the same connection.
                        try
                        {
                            myCmd.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }

                    // Copies the final stop's date, time and escaped address into the load row
                    // matched by LoadThisCo and LoadNumber. Both outcomes simply return, so errors
                    // are not reported.
                    using (MySqlCommand myCmd = new MySqlCommand(
                        "UPDATE tblLoads1 SET LoadLastStopDate = '" + this_load_delivery_date + "',LoadLastStopTime = '" + this_load_delivery_time + "', LoadLastDelivery = '" + this_load_delivery_address + "' WHERE LoadThisCo = '" + EscapeSql(MC_NUMBER_STOPS) + "' AND LoadNumber = '" + EscapeSql(this_loadNumber) + "'", conn))
                    {
                        try
                        {
                            myCmd.ExecuteNonQuery();
                            return;
                        }
                        catch
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites one load's per-state mileage rows for the current carrier
        /// (Helper.carrier.Item1) as a single batch. It first zeroes every existing row of the
        /// load, then inserts or updates each entry of allIFTA_Data by its ifta_Key. A state no
        /// longer on the route keeps a zero total rather than being deleted. Miles go to
        /// Miles_Total, and toll and non-toll miles are written as "0". allIFTA_Data must not be
        /// null.
        /// </summary>
        public static void save_IFTA_data(string loadNumber, List<one_Load.iftaMiles> allIFTA_Data)
        {
            // STEP 1: ZERO OUT ALL MILES 

            string _CheckProvidedLoadNumber = loadNumber;

            // Zeroing comes first in the batch, so any state not rewritten by a later statement
            // ends at 0. AddressChange records the local clock's time of this change.
            string UPDATE_Strings = "UPDATE tblIFTA SET Miles_NonToll = '0',Miles_Toll = '0',Miles_Total = '0',AddressChange = 'Last Change: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE MC_Number = '" + EscapeSql(Helper.carrier.Item1) + "' AND LoadNumber = '" + EscapeSql(_CheckProvidedLoadNumber) + "';";

            // STEP 2: CHECK FOR ALREADY EXISTS; IF NOT INSERT STRING, OTHERWISE .PUSH UPDATE_STRING

            DataTable dt_ifta_miles = DataAccess.getData.get_dt("SELECT * FROM tblIFTA WHERE MC_Number = '" + EscapeSql(Helper.carrier.Item1) + "' AND LoadNumber = '" + EscapeSql(_CheckProvidedLoadNumber) + "'");

            // Builds one statement per IFTA entry and appends it after the zeroing statement, so
            // the entries are applied in list order.
            foreach (one_Load.iftaMiles oneState in allIFTA_Data)
            {


                string MileType = oneState.emptyOrLoaded;

                string enroutMiles = oneState.miles.ToString();

                string tollMiles = "0";

                string noTollMiles = "0";

                // The key joins carrier, load number and state, adding "_Empty" for empty miles,
                // so loaded and deadhead miles in one state are separate rows. For example,
                // carrier "9", load "L1" and state "TX" with empty miles give "9_L1_TX_Empty".
                string this_ifta_key = Helper.carrier.Item1 + "_" + _CheckProvidedLoadNumber + "_" + oneState.state + (MileType.ToLower() == "empty" ? "_Empty" : "");

                // Existing keys come from the rows read before the loop. Statements added earlier
                // in this batch are not among them, so a repeated key in allIFTA_Data produces two
                // INSERT IGNORE statements.
                if (dt_ifta_miles.Select("ifta_Key = '" + this_ifta_key + "'").Count() < 1)
                {
                    string Insert_String = "INSERT IGNORE INTO tblIFTA (IFTAID,MC_Number,LoadNumber,State,Miles_NonToll,Miles_Toll,Miles_Total,AddressChange,submittedAt,ifta_Key) VALUES(NULL,'"
                        + EscapeSql(Helper.carrier.Item1) + "','" + EscapeSql(_CheckProvidedLoadNumber) + "','" + EscapeSql(oneState.state) + "','" + noTollMiles + "','" + tollMiles + "','"
                        + enroutMiles + "'," + "NULL" + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSql(this_ifta_key) + "');";

                    UPDATE_Strings += Insert_String;
                }
                else
                {
                    string strUpdateSQL = "UPDATE tblIFTA SET Miles_NonToll = '" + noTollMiles + "',Miles_Toll = '" + tollMiles + "',Miles_Total = '" + enroutMiles + "',AddressChange = 'Last Change: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ifta_Key = '" + EscapeSql(this_ifta_key) + "';";

                    UPDATE_Strings += strUpdateSQL;
                }
            }

            // The whole batch runs as one multi-statement command. On failure the method returns
            // silently, with no partial result reported.
            using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                conn.Open();

                using (MySqlCommand myCmd = new MySqlCommand(UPDATE_Strings, conn))
                {
                    try
                    {
                        myCmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        return;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Sets doNotFactor to 'Yes' when any tblBrokersOptions row for this carrier and broker has
        /// Option1 equal to "do not factor", ignoring case. Sets doNotInvoice to 'Yes' when
        /// defaultDoNotInvoiceOnLoadEntry is true. Otherwise each column is written as NULL. The
        /// row is matched by LoadID and the current carrier. The tuple returns defaultDoNotInvoice
        /// first and brokerOptionNoFactor second.
        /// </summary>
        public static (string brokerOptionNoFactor, string brokerOptionFactorBlock) updateLoadFromCarrierSettings(string brokerName, long load_id)
        {
            string defaultDoNotInvoice = null;

            string brokerOptionNoFactor = null;

            DataTable dtBrokerOptions = DataAccess.getData.get_dt("SELECT * FROM tblBrokersOptions WHERE CarrierMC = '" + EscapeSql(Helper.carrier.Item1) + "' AND BrokerName = '" + EscapeSql(brokerName) + "'");

            // Option1 is lowercased before comparing, so "Do Not Factor" also matches. A DBNull
            // value becomes "" and never matches.
            var brokerOptionDoNotFactorList = dtBrokerOptions.AsEnumerable().Where(a => a["Option1"].ToString().ToLower() == "do not factor").Select(a => a).ToList();

            if (brokerOptionDoNotFactorList.Count > 0)
            {
                brokerOptionNoFactor = "Yes";
            }
            else
            {
                brokerOptionNoFactor = null;
            }

            if (saveLoad.defaultDoNotInvoiceOnLoadEntry)
            {
                defaultDoNotInvoice = "Yes";
            }

            string updateQuery = null;

            // Each value is inlined either as a quoted literal or as the bare word NULL, so an
            // option that is unset clears any value stored before.
            updateQuery = string.Format("UPDATE tblLoads1 SET doNotFactor = {0}, doNotInvoice = {1} WHERE LoadID = '{2}' AND LoadThisCo = '{3}'",
                string.IsNullOrWhiteSpace(brokerOptionNoFactor) ? "NULL" : "'" + brokerOptionNoFactor + "'",
                string.IsNullOrWhiteSpace(defaultDoNotInvoice) ? "NULL" : "'" + defaultDoNotInvoice + "'", load_id, EscapeSql(Helper.carrier.Item1));

            var result = DataAccess.updateData.updateQRY(updateQuery);

            return (defaultDoNotInvoice, brokerOptionNoFactor);
        }

        /// <summary>
        /// Routes the empty and loaded address lists through ALK_Miler. It returns the total miles
        /// for each, plus per-state miles limited to the states in Helper._states_US_CA. When
        /// loaded_stops is given, its non-blank addresses replace loaded_addresses and its dates
        /// and times are copied onto the rebuilt stops. When both lists are empty it returns zeros
        /// and empty lists at once. empty_addresses must not be null.
        /// </summary>
        public static (string loadNumber, List<Stops> load_stops, double empty_miles, double loaded_miles, List<one_Load.iftaMiles> allIFTA_Data) get_stop_data_stats(string mc_number, string loadNumber, List<string> empty_addresses, List<string> loaded_addresses, List<Stops> loaded_stops = null)
        {
            List<one_Load.iftaMiles> iftaMilesList = new List<one_Load.iftaMiles>();

            List<Stops> load_stops = new List<Stops>();

            // The state list is pipe-separated. Only report lines whose StCntry appears in it
            // become IFTA entries; other regions are dropped.
            List<string> ifta_states = Helper._states_US_CA.Split('|').ToList();

            var empty_miles = 0.0d;

            var loaded_miles = 0.0d;
            // Dropping blank addresses keeps index i aligned with loaded_stops[i] below only when
            // any blank stops come last in the list.
            if (loaded_stops != null)
            {
                // convert loaded_stops into a list of strings
                loaded_addresses = loaded_stops.Where(stpp => !string.IsNullOrWhiteSpace(stpp.Stop_Address)).Select(stpp => stpp.Stop_Address).ToList();
            }

            if (loaded_addresses.Count < 1 && empty_addresses.Count < 1)
            {
                return (loadNumber, load_stops, empty_miles, loaded_miles, iftaMilesList);
            }

            // Both lists are sent even when one is empty. The null checks below handle a missing
            // result object or missing report arrays.
            address.addressValidater.ALK_Miles empty_miles_obj = address.addressValidater.ALK_Miler(empty_addresses, "Empty");

            address.addressValidater.ALK_Miles loaded_miles_obj = address.addressValidater.ALK_Miler(loaded_addresses, "Loaded");

            if (empty_miles_obj != null)
            {
                if (empty_miles_obj.MileageReportLines != null)
                {
                    // The total comes from TMiles of the last mileage report line. For example, a
                    // last line of "385" gives 385. Because TryParse is used, a value that does
                    // not parse leaves 0 instead of throwing.
                    double.TryParse(empty_miles_obj.MileageReportLines[empty_miles_obj.MileageReportLines.Length - 1].TMiles, out empty_miles);
                }

                if (empty_miles_obj.StateReportLines != null)
                {
                    foreach (address.addressValidater.Statereportline line in empty_miles_obj.StateReportLines)
                    {
                        if (ifta_states.Contains(line.StCntry))
                        {
                            // Unlike the total, Total here is read with double.Parse, so a value
                            // it cannot read throws.
                            iftaMilesList.Add(new one_Load.iftaMiles()
                            {
                                state = line.StCntry,
                                miles = double.Parse(line.Total),
                                LoadNumber = loadNumber,
                                emptyOrLoaded = "Empty"
                            });
                        }
                    }
                }
            }

            if (loaded_miles_obj != null)
            {
                if (loaded_miles_obj.MileageReportLines != null)
                {
                    double.TryParse(loaded_miles_obj.MileageReportLines[loaded_miles_obj.MileageReportLines.Length - 1].TMiles, out loaded_miles);

                    // Rebuilds one Stops object per loaded address, numbered from 1. Time zone and
                    // coordinates come from the mileage report line at the same index, so the
                    // report needs at least as many lines as there are addresses.
                    for (var i = 0; i < loaded_addresses.Count; i++)
                    {
                        var stopAddress = "";
                        var stopTimeZone = "";
                        var stopLatLon = "";
                        var stopNumber = "";

                        stopNumber = $"{i + 1}";

                        stopAddress = loaded_addresses[i];

                        if (loaded_miles_obj.MileageReportLines[i].Stop != null)
                        {
                            stopTimeZone = !string.IsNullOrWhiteSpace(loaded_miles_obj.MileageReportLines[i].Stop.TimeZone) ? loaded_miles_obj.MileageReportLines[i].Stop.TimeZone : "";

                            if (loaded_miles_obj.MileageReportLines[i].Stop.Coords != null)
                            {
                                // Coordinates are stored as "lon,lat", longitude first, and only
                                // when Lat is non-blank. For example, Lat "10.5" and Lon "-20.25"
                                // give "-20.25,10.5".
                                stopLatLon = !string.IsNullOrWhiteSpace(loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lat) ? loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lon + "," + loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lat : "";
                            }

                        }

                        // Without loaded_stops the rebuilt stops carry no date or time.
                        if (loaded_stops == null)
                        {
                            load_stops.Add(new Stops() { Load_Number = loadNumber, MC_Number = mc_number, Stop_Number = int.Parse(stopNumber), Stop_Address = stopAddress, Time_Zone = stopTimeZone, LatLon = stopLatLon });
                        }
                        else
                        {
                            load_stops.Add(new Stops() { Load_Number = loadNumber, MC_Number = mc_number, Stop_Number = int.Parse(stopNumber), Stop_Address = stopAddress, Time_Zone = stopTimeZone, LatLon = stopLatLon, Stop_Date = loaded_stops[i].Stop_Date, Stop_Time = loaded_stops[i].Stop_Time });
                        }
                    }
                }

                if (loaded_miles_obj.StateReportLines != null)
                {
                    foreach (address.addressValidater.Statereportline line in loaded_miles_obj.StateReportLines)
                    {
                        if (ifta_states.Contains(line.StCntry))
                        {
                            iftaMilesList.Add(new one_Load.iftaMiles()
                            {
                                state = line.StCntry,
                                miles = double.Parse(line.Total),
                                LoadNumber = loadNumber,
                                emptyOrLoaded = "Loaded"
                            });
                        }
                    }
                }
            }

            return (loadNumber, load_stops, empty_miles, loaded_miles, iftaMilesList);
        }

        /// <summary>
        /// Driver-aware version used by update_stops_and_IFTA. The deadhead start is the last
        /// delivery of the driver's most recent earlier load; the empty route runs from it to the
        /// first stop, and all non-blank stop addresses form the loaded route. It fills a
        /// stops_and_miles with the totals, the rebuilt stops and the IFTA entries. When loaded
        /// routing gives no mileage lines, info.load_stops ends up empty.
        /// </summary>
        public static (stops_and_miles info, string mc_number) get_stop_data_stats(string mc_number, string loadNumber, string driver_number, List<Stops> loaded_stops = null)
        {
            stops_and_miles info = new stops_and_miles() { load_number = loadNumber, load_stops = loaded_stops, empty_miles = 0.0, loaded_miles = 0.0 };

            // Without stops there is nothing to route, so info keeps the given list and zero
            // miles.
            if (loaded_stops == null || loaded_stops.Count < 1) { return (info, mc_number); }

            List<one_Load.iftaMiles> iftaMilesList = new List<one_Load.iftaMiles>();

            List<Stops> load_stops = new List<Stops>();

            List<string> ifta_states = Helper._states_US_CA.Split('|').ToList();

            // The first stop's date and time define the new load's start, and both must parse or
            // this call throws.
            string this_load_date = DateTime.Parse(loaded_stops[0].Stop_Date).ToString("yyyy-MM-dd");
            string this_load_time = DateTime.Parse(loaded_stops[0].Stop_Time).ToString("HH:mm:ss");
            // The query below takes the driver's ten latest uncancelled loads dated on or before
            // this date. Each load's final address is LoadLastDelivery, or else the highest filled
            // Stop column. In memory only loads strictly earlier than this start are kept, newest
            // first, so a load starting at the same moment is excluded. An empty driver_number is
            // replaced by a fixed placeholder literal in the filter.
            DateTime this_load_date_time = DateTime.Parse(this_load_date + " " + this_load_time);

            // get empty, last delivery stop address is you can
            List<string> last_stop_empty_on_this = DataAccess.getData.get_dt("SELECT IFNULL(LoadLastDelivery,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1)) AS LoadLastDeliveryStop,LoadDate,LoadTime FROM tblLoads1 WHERE LoadThisCo = '"
                + EscapeSql(mc_number) + "' AND LoadDriver1 = '" + (driver_number != "" ? EscapeSql(driver_number) : "NOT_A_DRIVER_SELECTED")
                + "' AND LoadDate <= '" + this_load_date
                + "' AND Cancelled IS NULL ORDER BY LoadDate DESC,LoadTime DESC LIMIT 10")
                .AsEnumerable().Select(dr => new { dr = dr, load_dateTime = DateTime.Parse(DateTime.Parse(dr["LoadDate"].ToString()).ToString("yyyy-MM-dd") + " " + DateTime.Parse(dr["LoadTime"].ToString()).ToString("HH:mm:ss")) })
                .Where(a => a.load_dateTime < this_load_date_time).OrderByDescending(a => a.load_dateTime).Select(a => a.dr["LoadLastDeliveryStop"].ToString()).ToList();

            // get last load delivered before the one being created; pick the last stop in that load as the deadhead start stop

            var empty_miles = 0.0d;

            var loaded_miles = 0.0d;

            var empty_addresses = new List<string>();

            var loaded_addresses = new List<string>();

            // With a previous load, the empty route runs from its last delivery to this load's
            // first stop; previous delivery P and first stop S give the list [P, S]. Without one,
            // empty_addresses stays empty and empty_from stays null.
            if (last_stop_empty_on_this.Count > 0 && loaded_stops.Count > 0)
            {
                empty_addresses = new List<string>() { last_stop_empty_on_this[0], loaded_stops[0].Stop_Address };
                info.empty_from = empty_addresses[0];
            }

            // convert loaded_stops into a list of strings
            if (loaded_stops != null)
            {
                loaded_addresses = loaded_stops.Where(stpp => !string.IsNullOrWhiteSpace(stpp.Stop_Address)).Select(stpp => stpp.Stop_Address).ToList();
            }

            if (loaded_addresses.Count < 1 && empty_addresses.Count < 1)
            {
                return (info, mc_number);
            }

            // An empty address list is still sent for the empty route when no earlier load was
            // found. The null checks below handle what comes back.
            address.addressValidater.ALK_Miles empty_miles_obj = address.addressValidater.ALK_Miler(empty_addresses, "Empty");

            address.addressValidater.ALK_Miles loaded_miles_obj = address.addressValidater.ALK_Miler(loaded_addresses, "Loaded");

            if (empty_miles_obj != null)
            {
                if (empty_miles_obj.MileageReportLines != null)
                {
                    // Uses the same last-line total as the other overload. The value is also
                    // stored on info, because the returned tuple carries only info.
                    double.TryParse(empty_miles_obj.MileageReportLines[empty_miles_obj.MileageReportLines.Length - 1].TMiles, out empty_miles);
                    info.empty_miles = empty_miles;
                }

                if (empty_miles_obj.StateReportLines != null)
                {
                    foreach (address.addressValidater.Statereportline line in empty_miles_obj.StateReportLines)
                    {
                        if (ifta_states.Contains(line.StCntry))
                        {
                            iftaMilesList.Add(new one_Load.iftaMiles()
                            {
                                state = line.StCntry,
                                miles = double.Parse(line.Total),
                                LoadNumber = loadNumber,
                                emptyOrLoaded = "Empty"
                            });
                        }
                    }
                }
            }

            if (loaded_miles_obj != null)
            {
                if (loaded_miles_obj.MileageReportLines != null)
                {
                    double.TryParse(loaded_miles_obj.MileageReportLines[loaded_miles_obj.MileageReportLines.Length - 1].TMiles, out loaded_miles);
                    info.loaded_miles = loaded_miles;

                    for (var i = 0; i < loaded_addresses.Count; i++)
                    {
                        var stopAddress = "";
                        var stopTimeZone = "";
                        var stopLatLon = "";
                        var stopNumber = "";

                        stopNumber = $"{i + 1}";

                        stopAddress = loaded_addresses[i];

                        // Takes time zone and coordinates from the report line at index i, as in
                        // the other overload. A stop with no report data keeps empty strings.
                        if (loaded_miles_obj.MileageReportLines[i].Stop != null)
                        {
                            stopTimeZone = !string.IsNullOrWhiteSpace(loaded_miles_obj.MileageReportLines[i].Stop.TimeZone) ? loaded_miles_obj.MileageReportLines[i].Stop.TimeZone : "";

                            if (loaded_miles_obj.MileageReportLines[i].Stop.Coords != null)
                            {
                                stopLatLon = !string.IsNullOrWhiteSpace(loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lat) ? loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lon + "," + loaded_miles_obj.MileageReportLines[i].Stop.Coords.Lat : "";
                            }

                        }

                        if (loaded_stops == null)
                        {
                            load_stops.Add(new Stops() { Load_Number = loadNumber, MC_Number = mc_number, Stop_Number = int.Parse(stopNumber), Stop_Address = stopAddress, Time_Zone = stopTimeZone, LatLon = stopLatLon });
                        }
                        else
                        {
                            load_stops.Add(new Stops() { Load_Number = loadNumber, MC_Number = mc_number, Stop_Number = int.Parse(stopNumber), Stop_Address = stopAddress, Time_Zone = stopTimeZone, LatLon = stopLatLon, Stop_Date = loaded_stops[i].Stop_Date, Stop_Time = loaded_stops[i].Stop_Time });
                        }
                    }
                }

                if (loaded_miles_obj.StateReportLines != null)
                {
                    foreach (address.addressValidater.Statereportline line in loaded_miles_obj.StateReportLines)
                    {
                        if (ifta_states.Contains(line.StCntry))
                        {
                            iftaMilesList.Add(new one_Load.iftaMiles()
                            {
                                state = line.StCntry,
                                miles = double.Parse(line.Total),
                                LoadNumber = loadNumber,
                                emptyOrLoaded = "Loaded"
                            });
                        }
                    }
                }
            }

            // Replaces the caller's list with the rebuilt stops. Stored stop rows then carry
            // routed time zones and coordinates together with the original dates and times.
            info.load_stops = load_stops;

            info.allIFTA_Data = iftaMilesList;

            return (info, mc_number);
        }

        /// <summary>
        /// Refreshes a load after it is saved. It routes the load's stops, stores the stops beyond
        /// twelve and the IFTA miles, then writes the deadhead start, the loaded and empty miles
        /// and the last-stop fields to tblLoads1. It returns early when routing produced no stops.
        /// Errors in the final update are swallowed; earlier steps can throw, and inside the
        /// constructor's task that exception is logged.
        /// </summary>
        public static void update_stops_and_IFTA(string mc_number, string load_number, List<Stops> load_stops, string load_driver = "", string insert_Or_Update = "")
        {
            (saveLoad.stops_and_miles info, string this_mc_number) = get_stop_data_stats(mc_number, load_number, load_driver, load_stops);

            // An empty stop list means routing produced no loaded mileage lines, so every write is
            // skipped.
            if (info.load_stops == null || info.load_stops.Count < 1) { return; }

            // With the default empty insert_Or_Update this runs in compare-and-update mode, and it
            // does nothing for twelve or fewer stops.
            save_unlimited_stops(info.load_stops, insert_Or_Update);

            save_IFTA_data(load_number, info.allIFTA_Data);

            // The deadhead start falls back to the first stop's address when no earlier load was
            // found.
            var empty_from = EscapeSql(string.IsNullOrWhiteSpace(info.empty_from) ? info.load_stops[0].Stop_Address : info.empty_from);
            double empty_miles = info.empty_miles;
            double loaded_miles = info.loaded_miles;
            string last_stop_address = EscapeSql(info.last_stop_address);
            // Date and time are written as stored on the last rebuilt stop, which copied them from
            // the input stops without reformatting.
            string last_stop_date = info.last_stop_date;
            string last_stop_time = info.last_stop_time;

            try
            {
                // Overwrites both mapped mileage columns with the routed totals, even when routing
                // gave 0. For example, loaded 385.5 and empty 42 store "385.5" and "42". The row
                // is matched by LoadThisCo and LoadNumber, not by LoadID.
                DataAccess.updateData.updateQRY(

                    string.Format("UPDATE tblLoads1 SET deadHeadStartStop = '{0}', LoadMappedMileage = '{1}',LoadMappedDeadHeadMileage = '{2}'", empty_from, loaded_miles, empty_miles) +
                    ",LoadLastDelivery = '" + last_stop_address + "',LoadLastStopDate = '" + EscapeSql(last_stop_date) + "',LoadLastStopTime = '" + EscapeSql(last_stop_time) + "' WHERE LoadThisCo = '" + EscapeSql(mc_number) + "' AND LoadNumber = '" + EscapeSql(load_number) + "'");
            }
            catch { }
        }
    }
}
