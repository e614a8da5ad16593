/*
 * Writes data to the MySQL database that the shared Helper connection string points at. It handles
 * generic parameterized statements, raw SQL strings, full-row saves of a load, and invoice
 * document registration. Most writers open a fresh connection, pair a list of parameter names with
 * a list of values by position, and turn MySqlCommand.LastInsertedId into a status text such as
 * "Inserted", "Updated/Ignored" or an error. The nested getUpdateInsertSQL builds an INSERT IGNORE
 * or UPDATE from a comma-separated field list and runs it through update_with_Parameters the first
 * time its last_id_entered is read; insertUpdateSQL is a shortcut for that. Most failures are
 * caught and either sent to getData.reportError or put into the returned text instead of being
 * thrown.
 */
using Dapper;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.formats;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ELNEBEX.DataAccess.updateData;
using static ELNEBEX.Helper;

namespace ELNEBEX.DataAccess
{
    public class updateData
    {
        /// <summary>
        /// Last id reported by updateQRY(string), which overwrites it on every call. -10 means the
        /// statement did not execute, 0 means no row was inserted. Because it is static and shared
        /// by all callers, it has to be read right after the call it belongs to.
        /// </summary>
        public static long last_inserted_row = -10;
        /// <summary>
        /// Fills a getUpdateInsertSQL and reads its last_id_entered, which is what actually runs
        /// the statement. The first value in inputValues decides between insert (null or blank) and
        /// update. Returns the id from update_with_Parameters, or -3 when the field and value
        /// counts differ or no values were given; in that case nothing is sent to the database.
        /// </summary>
        public static long insertUpdateSQL(string fieldsCommaSeparated, string table_name, string tableKeyID_FieldName, List<object> inputValues)
        {
            getUpdateInsertSQL insertOrUpdate = new getUpdateInsertSQL()
            {
                fieldsCommaSeparated = fieldsCommaSeparated,
                table_name = table_name,
                table_key_id_fieldName = tableKeyID_FieldName,
                value_list = inputValues
            };

            // Reading this property executes the SQL; constructing the object alone does nothing.
            return insertOrUpdate.last_id_entered;
        }

        /// <summary>
        /// Generic method to update data with list of values to inc # of records to insert
        /// Returns the last inserted id and a status text
        /// </summary>
        public static query_Results update_with_Parameters(string query_, List<string> parameters_, List<object> values_obj = null, List<string> values_str_ = null, List<List<object>> valueList = null)
        {
            query_Results results = new query_Results();
            // Stays -10 when execution fails before any row runs, which the status logic below
            // treats as an error.
            long last_inserted = -10;
            string error_mssg = "";
            // The caller's object values win; the string list is only used when no object list was
            // given.
            List<object> val_obj_n = values_obj;
            if (values_obj == null && values_str_ != null)
            {
                // Blank strings are passed on as null instead of an empty string, e.g. {"A", "",
                // null} becomes {"A", null, null}.
                val_obj_n = new List<object>();
                foreach (string s in values_str_)
                {
                    try
                    {
                        if (s == null)
                            val_obj_n.Add(s);
                        else if (string.IsNullOrEmpty(s))
                            val_obj_n.Add(null);
                        else
                            val_obj_n.Add(s);
                    }
                    catch
                    {
                        val_obj_n.Add(s);
                    }
                }
            }

            // A supplied valueList replaces the single list entirely, so values_obj and
            // values_str_ are then ignored. Otherwise the statement runs once with the one list.
            // If none of the three was given, the single entry is null and indexing it below
            // throws, which the catch turns into an error status.
            List<List<object>> values_obj_list = valueList != null ? valueList : new List<List<object>>() { val_obj_n };

            try
            {
                // One connection serves every row in the batch. There is no transaction, so rows
                // run before a failure are not undone by this code.
                using (var conn = new MySqlConnection(ConnectionString))
                {
                    conn.Open();
                    foreach (List<object> value_obj in values_obj_list)
                    {
                        // A new command per row keeps the previous row's parameters from piling
                        // up, since AddWithValue adds a parameter each time it is called.
                        using (var cmd = new MySqlCommand(query_, conn))
                        {
                            // Names and values pair up by index, so each value list needs at least
                            // parameters_.Count entries in the same order; extra values are
                            // ignored.
                            for (int i = 0; i < parameters_.Count; i++)
                            {
                                cmd.Parameters.AddWithValue(parameters_[i], value_obj[i]);
                            }

                            cmd.ExecuteNonQuery();
                            // Only the last row's id survives; with three rows inserted as ids 7,
                            // 8 and 9 the result is 9.
                            last_inserted = cmd.LastInsertedId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole batch: later rows are skipped, and last_inserted
                // keeps the id of the last row that succeeded, or -10 if none did.
                error_mssg = ex.Message;
                getData.reportError(query_, ex.Message);
            }

            // An error message or a negative id gives "Error: ...". An id of 0, meaning no
            // auto-increment row was created, gives "Updated/Ignored", and a positive id gives
            // "Inserted". After a partial batch, lastRow can hold a real id while the status is an
            // error.
            string returnStr = last_inserted < 0 || error_mssg != "" ? "Error: " + error_mssg : last_inserted == 0 ? "Updated/Ignored" : "Inserted";
            results.lastRow = last_inserted;
            results.status_ = returnStr;
            return results;
        }

        /// <summary>
        /// Simple method to update data with one value to insert at a time
        /// Returns a status text and keeps the last inserted id in last_inserted_row
        /// </summary>
        public static string updateQRY(string QRY_to_Update)
        {
            // -10 marks "not executed"; it survives into last_inserted_row and the error branch
            // when either try fails.
            long last_inserted = -10;
            string error_mssg = "";
            try
            {
                using (MySqlConnection conn = new MySqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(QRY_to_Update, conn))
                    {
                        // Errors from executing the statement are kept only in the returned text.
                        // getData.reportError sees only failures from creating or opening the
                        // connection.
                        try
                        {
                            cmd.ExecuteNonQuery();
                            last_inserted = cmd.LastInsertedId;
                        }
                        catch (Exception ex)
                        {
                            error_mssg = ex.Message;
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                error_mssg = ex.Message;
                getData.reportError(QRY_to_Update, ex.Message);
            }

            // Stored before the status is chosen, so the shared field reflects this call even when
            // it failed.
            last_inserted_row = last_inserted;

            // 0 means the statement ran without creating an auto-increment row, e.g. an UPDATE or
            // an ignored INSERT IGNORE; a positive value is the new row's id.
            if (last_inserted >= 0)
            {
                if (last_inserted == 0)
                    return "Updated/Ignored";
                else
                    return "Inserted";
            }

            // Reached when last_inserted is still negative; error_mssg then holds the message
            // caught above.
            return "Error: " + error_mssg;
        }

        /// <summary>
        /// Dapper overload that binds the properties of parameters by name and returns the affected
        /// row count from Execute. Exceptions are not caught here and reach the caller. An empty or
        /// whitespace connectionString falls back to Helper.ConnectionString, and Dapper opens the
        /// closed connection itself for the call.
        /// </summary>
        public static int updateQRY<T>(string sql, T parameters, string connectionString = "")
        {
            if (string.IsNullOrWhiteSpace(connectionString)) connectionString = Helper.ConnectionString;
            using (System.Data.IDbConnection cnn = new MySqlConnection(connectionString))
            {
                return cnn.Execute(sql, parameters);
            }
        }
        /// <summary>
        /// function to update load information database
        /// </summary>
        public static string update_Load_Data(ELNEBEX.BusinessLogic.Load_Data.Load ld)
        {
            // Stays -10 when the update throws, which makes the result "not updated".
            long last_inserted = -10;
            ELNEBEX.BusinessLogic.Load_Data.Load ld_ = ld;
            // Default statement, used when the load has an invoice address; it overwrites every
            // listed column of the row matching both LoadNumber and LoadThisCo.
            // LoadSaveAmountTracker is not a parameter: Helper.LoadAmountAndDataSaveRecorder is
            // spliced into the SQL text and appended to the existing value with a '|' separator.
            // CONCAT_WS skips a NULL existing value, so the first entry has no leading '|'. is_new
            // is cleared to NULL on every save.
            string sql = "UPDATE tblLoads1 SET LoadBrokerInvoiceAddress = @LoadBrokerInvoiceAddress," +
               "LoadDispatcher = @LoadDispatcher,LoadDispatchFee = @LoadDispatchFee,LoadBroker = @LoadBroker,LoadDriver1 = @LoadDriver1,LoadDriver2 = @LoadDriver2," +
               "LoadTruck = @LoadTruck,LoadTrailer = @LoadTrailer,LoadAmount = @LoadAmount,LoadLumper = @LoadLumper,LoadDetention = @LoadDetention,LoadTONU = @LoadTONU," +
               "LoadOther1 = @LoadOther1,LoadOtherTitle1 = @LoadOtherTitle1,LoadDispatchPercent = @LoadDispatchPercent," +
               "Stop1 = @Stop1,Stop1_Date = @Stop1_Date,Stop1_Time = @Stop1_Time,Stop2 = @Stop2,Stop2_Date = @Stop2_Date,Stop2_Time = @Stop2_Time,Stop3 = @Stop3,Stop3_Date = @Stop3_Date,Stop3_Time = @Stop3_Time,Stop4 = @Stop4,Stop4_Date = @Stop4_Date,Stop4_Time = @Stop4_Time," +
               "Stop5 = @Stop5,Stop5_Date = @Stop5_Date,Stop5_Time = @Stop5_Time,Stop6 = @Stop6,Stop6_Date = @Stop6_Date,Stop6_Time = @Stop6_Time,Stop7 = @Stop7,Stop7_Date = @Stop7_Date,Stop7_Time = @Stop7_Time,Stop8 = @Stop8,Stop8_Date = @Stop8_Date,Stop8_Time = @Stop8_Time," +
               "Stop9 = @Stop9,Stop9_Date = @Stop9_Date,Stop9_Time = @Stop9_Time,Stop10 = @Stop10,Stop10_Date = @Stop10_Date,Stop10_Time = @Stop10_Time,Stop11 = @Stop11,Stop11_Date = @Stop11_Date,Stop11_Time = @Stop11_Time,Stop12 = @Stop12,Stop12_Date = @Stop12_Date,Stop12_Time = @Stop12_Time," +
               "LoadBrokerContact = @LoadBrokerContact,LoadBrokerPhone = @LoadBrokerPhone,LoadBrokerEmail = @LoadBrokerEmail,LoadBrokerInvoiceEmail = @LoadBrokerInvoiceEmail,LoadDate = @LoadDate,LoadTime = @LoadTime," +
               "LoadLastStopDate = @LoadLastStopDate,LoadLastStopTime = @LoadLastStopTime,RateConfirmation = @RateConfirmation,BOL = @BOL,LumperDoc = @LumperDoc,ReadyToInvoice = @ReadyToInvoice,LoadSaveAmountTracker = CONCAT_WS('|',LoadSaveAmountTracker," + Helper.LoadAmountAndDataSaveRecorder +
               "),is_new = NULL,Stop1_TimeZone = @Stop1_TimeZone,Stop2_TimeZone = @Stop2_TimeZone,Stop3_TimeZone = @Stop3_TimeZone,Stop4_TimeZone = @Stop4_TimeZone,Stop5_TimeZone = @Stop5_TimeZone,Stop6_TimeZone = @Stop6_TimeZone,Stop7_TimeZone = @Stop7_TimeZone,Stop8_TimeZone = @Stop8_TimeZone,Stop9_TimeZone = @Stop9_TimeZone,Stop10_TimeZone = @Stop10_TimeZone,Stop11_TimeZone = @Stop11_TimeZone,Stop12_TimeZone = @Stop12_TimeZone," +
               "Stop1_LatLon = @Stop1_LatLon,Stop2_LatLon = @Stop2_LatLon,Stop3_LatLon = @Stop3_LatLon,Stop4_LatLon = @Stop4_LatLon,Stop5_LatLon = @Stop5_LatLon,Stop6_LatLon = @Stop6_LatLon,Stop7_LatLon = @Stop7_LatLon,Stop8_LatLon = @Stop8_LatLon,Stop9_LatLon = @Stop9_LatLon,Stop10_LatLon = @Stop10_LatLon,Stop11_LatLon = @Stop11_LatLon,Stop12_LatLon = @Stop12_LatLon WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo";

            // The name list is a verbatim string spanning several lines. Removing \r and \n before
            // splitting keeps names clean; otherwise "@Stop2_Time\r\n" would become a name that
            // matches no placeholder.
            List<string> param = @"@LoadBrokerInvoiceAddress,@LoadNumber,@LoadThisCo,@LoadDispatcher,@LoadDispatchFee,@LoadBroker,@LoadDriver1,@LoadDriver2,@LoadTruck,@LoadTrailer,@LoadAmount,@LoadLumper,@LoadDetention,@LoadTONU,@LoadOther1,@LoadOtherTitle1,@LoadDispatchPercent,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time
,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time
,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time
,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,@LoadDate,@LoadTime,@LoadLastStopDate,@LoadLastStopTime,@RateConfirmation,@BOL,@LumperDoc,@ReadyToInvoice,@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@Stop1_LatLon,@Stop2_LatLon,@Stop3_LatLon,@Stop4_LatLon,@Stop5_LatLon,@Stop6_LatLon,@Stop7_LatLon,@Stop8_LatLon,@Stop9_LatLon,@Stop10_LatLon,@Stop11_LatLon,@Stop12_LatLon".Replace("\r", "").Replace("\n", "").Split(',').ToList();
            // Values must follow the exact order of param, since binding pairs them by index, not
            // by name.
            List<object> values = new List<object> { ld_.LoadBrokerInvoiceAddress, ld_.LoadNumber, ld_.LoadThisCo, ld_.LoadDispatcher,ld_.LoadDispatchFee, ld_.LoadBroker, ld_.LoadDriver1,ld_.LoadDriver2, ld_.LoadTruck, ld_.LoadTrailer, ld_.LoadAmount, ld_.LoadLumper, ld_.LoadDetention, ld_.LoadTONU,
            ld_.LoadOther1, ld_.LoadOtherTitle1, ld_.LoadDispatchPercent, ld_.Stop1, ld_.Stop1_Date,ld_.Stop1_Time, ld_.Stop2, ld_.Stop2_Date,ld_.Stop2_Time, ld_.Stop3, ld_.Stop3_Date,ld_.Stop3_Time, ld_.Stop4, ld_.Stop4_Date,ld_.Stop4_Time, ld_.Stop5, ld_.Stop5_Date,ld_.Stop5_Time,
            ld_.Stop6, ld_.Stop6_Date,ld_.Stop6_Time, ld_.Stop7, ld_.Stop7_Date,ld_.Stop7_Time, ld_.Stop8, ld_.Stop8_Date,ld_.Stop8_Time, ld_.Stop9, ld_.Stop9_Date,ld_.Stop9_Time, ld_.Stop10, ld_.Stop10_Date,ld_.Stop10_Time,
            ld_.Stop11, ld_.Stop11_Date,ld_.Stop11_Time, ld_.Stop12, ld_.Stop12_Date,ld_.Stop12_Time, ld_.LoadDate,ld_.LoadTime, ld_.LoadLastStopDate,ld_.LoadLastStopTime, ld_.RateConfirmation, ld_.BOL, ld_.LumperDoc, ld_.ReadyToInvoice,ld_.Stop1_TimeZone,ld_.Stop2_TimeZone,ld_.Stop3_TimeZone,ld_.Stop4_TimeZone,ld_.Stop5_TimeZone,ld_.Stop6_TimeZone,ld_.Stop7_TimeZone,ld_.Stop8_TimeZone,ld_.Stop9_TimeZone,ld_.Stop10_TimeZone,ld_.Stop11_TimeZone,ld_.Stop12_TimeZone,
            ld_.Stop1_LatLon, ld_.Stop2_LatLon, ld_.Stop3_LatLon, ld_.Stop4_LatLon, ld_.Stop5_LatLon, ld_.Stop6_LatLon, ld_.Stop7_LatLon, ld_.Stop8_LatLon, ld_.Stop9_LatLon, ld_.Stop10_LatLon, ld_.Stop11_LatLon, ld_.Stop12_LatLon};

            // Both lists get the four broker contact entries at index 1, right after the invoice
            // address, so names and values stay aligned. Any edit must change param and values
            // together.
            param.InsertRange(1, "@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail".Split(','));
            values.InsertRange(1, new List<object> { ld_.LoadBrokerContact, ld_.LoadBrokerPhone, ld_.LoadBrokerEmail, ld_.LoadBrokerInvoiceEmail });

            // Without an invoice address, the second statement leaves LoadBrokerInvoiceAddress out
            // of the SET list, so a blank value never overwrites the stored address.
            if (string.IsNullOrWhiteSpace(ld_.LoadBrokerInvoiceAddress))
            {
                sql = "UPDATE tblLoads1 SET LoadDispatcher = @LoadDispatcher,LoadDispatchFee = @LoadDispatchFee,LoadBroker = @LoadBroker,LoadDriver1 = @LoadDriver1,LoadDriver2 = @LoadDriver2,LoadTruck = @LoadTruck,LoadTrailer = @LoadTrailer,LoadAmount = @LoadAmount,LoadLumper = @LoadLumper,LoadDetention = @LoadDetention,LoadTONU = @LoadTONU,LoadOther1 = @LoadOther1,LoadOtherTitle1 = @LoadOtherTitle1,LoadDispatchPercent = @LoadDispatchPercent,Stop1 = @Stop1,Stop1_Date = @Stop1_Date,Stop1_Time = @Stop1_Time,Stop2 = @Stop2,Stop2_Date = @Stop2_Date,Stop2_Time = @Stop2_Time,Stop3 = @Stop3,Stop3_Date = @Stop3_Date,Stop3_Time = @Stop3_Time,Stop4 = @Stop4,Stop4_Date = @Stop4_Date,Stop4_Time = @Stop4_Time,Stop5 = @Stop5,Stop5_Date = @Stop5_Date,Stop5_Time = @Stop5_Time,Stop6 = @Stop6,Stop6_Date = @Stop6_Date,Stop6_Time = @Stop6_Time,Stop7 = @Stop7,Stop7_Date = @Stop7_Date,Stop7_Time = @Stop7_Time,Stop8 = @Stop8,Stop8_Date = @Stop8_Date,Stop8_Time = @Stop8_Time,Stop9 = @Stop9,Stop9_Date = @Stop9_Date,Stop9_Time = @Stop9_Time,Stop10 = @Stop10,Stop10_Date = @Stop10_Date,Stop10_Time = @Stop10_Time,Stop11 = @Stop11,Stop11_Date = @Stop11_Date,Stop11_Time = @Stop11_Time,Stop12 = @Stop12,Stop12_Date = @Stop12_Date,Stop12_Time = @Stop12_Time,LoadBrokerContact = @LoadBrokerContact,LoadBrokerPhone = @LoadBrokerPhone,LoadBrokerEmail = @LoadBrokerEmail,LoadBrokerInvoiceEmail = @LoadBrokerInvoiceEmail,LoadDate = @LoadDate,LoadTime = @LoadTime,LoadLastStopDate = @LoadLastStopDate,LoadLastStopTime = @LoadLastStopTime,RateConfirmation = @RateConfirmation,BOL = @BOL,LumperDoc = @LumperDoc,ReadyToInvoice = @ReadyToInvoice,LoadSaveAmountTracker = CONCAT_WS('|',LoadSaveAmountTracker," + Helper.LoadAmountAndDataSaveRecorder +
                    "),is_new = NULL,Stop1_TimeZone = @Stop1_TimeZone,Stop2_TimeZone = @Stop2_TimeZone,Stop3_TimeZone = @Stop3_TimeZone,Stop4_TimeZone = @Stop4_TimeZone,Stop5_TimeZone = @Stop5_TimeZone,Stop6_TimeZone = @Stop6_TimeZone,Stop7_TimeZone = @Stop7_TimeZone,Stop8_TimeZone = @Stop8_TimeZone,Stop9_TimeZone = @Stop9_TimeZone,Stop10_TimeZone = @Stop10_TimeZone,Stop11_TimeZone = @Stop11_TimeZone,Stop12_TimeZone = @Stop12_TimeZone," +
                    "Stop1_LatLon = @Stop1_LatLon,Stop2_LatLon = @Stop2_LatLon,Stop3_LatLon = @Stop3_LatLon,Stop4_LatLon = @Stop4_LatLon,Stop5_LatLon = @Stop5_LatLon,Stop6_LatLon = @Stop6_LatLon,Stop7_LatLon = @Stop7_LatLon,Stop8_LatLon = @Stop8_LatLon,Stop9_LatLon = @Stop9_LatLon,Stop10_LatLon = @Stop10_LatLon,Stop11_LatLon = @Stop11_LatLon,Stop12_LatLon = @Stop12_LatLon WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo";

                // Same names as above minus @LoadBrokerInvoiceAddress; it is built by
                // concatenation, so no line-break stripping is needed.
                param = ("@LoadNumber,@LoadThisCo,@LoadDispatcher,@LoadDispatchFee,@LoadBroker,@LoadDriver1,@LoadDriver2,@LoadTruck,@LoadTrailer,@LoadAmount,@LoadLumper,@LoadDetention,@LoadTONU,@LoadOther1,@LoadOtherTitle1,@LoadDispatchPercent,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time" +
                    ",@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time" +
                    ",@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time" +
                    ",@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,@LoadDate,@LoadTime,@LoadLastStopDate,@LoadLastStopTime,@RateConfirmation,@BOL,@LumperDoc,@ReadyToInvoice,@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@Stop1_LatLon,@Stop2_LatLon,@Stop3_LatLon,@Stop4_LatLon,@Stop5_LatLon,@Stop6_LatLon,@Stop7_LatLon,@Stop8_LatLon,@Stop9_LatLon,@Stop10_LatLon,@Stop11_LatLon,@Stop12_LatLon").Split(',').ToList();

                values = new List<object> { ld_.LoadNumber, ld_.LoadThisCo, ld_.LoadDispatcher,ld_.LoadDispatchFee, ld_.LoadBroker, ld_.LoadDriver1,ld_.LoadDriver2, ld_.LoadTruck, ld_.LoadTrailer, ld_.LoadAmount, ld_.LoadLumper, ld_.LoadDetention, ld_.LoadTONU,
            ld_.LoadOther1, ld_.LoadOtherTitle1, ld_.LoadDispatchPercent, ld_.Stop1, ld_.Stop1_Date,ld_.Stop1_Time, ld_.Stop2, ld_.Stop2_Date,ld_.Stop2_Time, ld_.Stop3, ld_.Stop3_Date,ld_.Stop3_Time, ld_.Stop4, ld_.Stop4_Date,ld_.Stop4_Time, ld_.Stop5, ld_.Stop5_Date,ld_.Stop5_Time,
            ld_.Stop6, ld_.Stop6_Date,ld_.Stop6_Time, ld_.Stop7, ld_.Stop7_Date,ld_.Stop7_Time, ld_.Stop8, ld_.Stop8_Date,ld_.Stop8_Time, ld_.Stop9, ld_.Stop9_Date,ld_.Stop9_Time, ld_.Stop10, ld_.Stop10_Date,ld_.Stop10_Time,
            ld_.Stop11, ld_.Stop11_Date,ld_.Stop11_Time, ld_.Stop12, ld_.Stop12_Date,ld_.Stop12_Time, ld_.LoadDate,ld_.LoadTime, ld_.LoadLastStopDate,ld_.LoadLastStopTime, ld_.RateConfirmation, ld_.BOL, ld_.LumperDoc, ld_.ReadyToInvoice,ld_.Stop1_TimeZone,ld_.Stop2_TimeZone,ld_.Stop3_TimeZone,ld_.Stop4_TimeZone,ld_.Stop5_TimeZone,ld_.Stop6_TimeZone,ld_.Stop7_TimeZone,ld_.Stop8_TimeZone,ld_.Stop9_TimeZone,ld_.Stop10_TimeZone,ld_.Stop11_TimeZone,ld_.Stop12_TimeZone,
            ld_.Stop1_LatLon, ld_.Stop2_LatLon, ld_.Stop3_LatLon, ld_.Stop4_LatLon, ld_.Stop5_LatLon, ld_.Stop6_LatLon, ld_.Stop7_LatLon, ld_.Stop8_LatLon, ld_.Stop9_LatLon, ld_.Stop10_LatLon, ld_.Stop11_LatLon, ld_.Stop12_LatLon};

                // Index 0 here, because there is no invoice address entry to follow.
                param.InsertRange(0, "@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail".Split(','));
                values.InsertRange(0, new List<object> { ld_.LoadBrokerContact, ld_.LoadBrokerPhone, ld_.LoadBrokerEmail, ld_.LoadBrokerInvoiceEmail });
            }

            // The connection is constructed outside the try; only errors from opening and
            // executing are reported below.
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(sql, conn))
                    {
                        // param.Count drives the loop, so a shorter values list throws inside the
                        // try and is reported like any SQL error.
                        for (int i = 0; i < param.Count; i++)
                        {
                            cmd.Parameters.AddWithValue(param[i], values[i]);
                        }

                        cmd.ExecuteNonQuery();
                        // Any id of 0 or more counts as success below, so the result does not show
                        // whether any row matched the WHERE clause.
                        last_inserted = cmd.LastInsertedId;
                    }
                }
                catch (Exception ex)
                {
                    // The error is reported but not rethrown, and the stops task below still
                    // starts.
                    getData.reportError(sql, ex.Message);
                }
            }
            // Runs in the background and is not awaited, so this method returns before it finishes
            // and the caller never sees its exceptions. It starts whether or not the update
            // succeeded, and Helper.carrier is read when the task runs, not when it is queued.
            Task.Factory.StartNew(() =>
            {
                ELNEBEX.BusinessLogic.read_documents.saveLoad.update_stops_and_IFTA(Helper.carrier.Item1, ld.LoadNumber, ld.stops_unlimited, ld.LoadDriver1, "");
            });
            // Only the initial -10 counts as failure.
            return last_inserted <= -1 ? "not updated" : "updated";
        }

        /// <summary>
        /// Registers each invoice: inserts a document row for its final file into tblTestDocs,
        /// stamps the load in tblLoads1 with the invoice number, file name, date and amount, then
        /// queues the file with DocumentStorageService. Returns the last document insert id as
        /// text, "-2" for an empty list, or an error text when any step throws. After an error,
        /// later invoices are not processed, while earlier ones stay saved.
        /// </summary>
        public static string upLoadInvoices(List<ELNEBEX.BusinessLogic.invoices.invoice> t_invoices, ELNEBEX.BusinessLogic.companyCarrier.factoringCompany f)
        {
            long last_inserted = -2;
            string fullpath = "";
            string filename = "";
            string doc_dept = "";
            string doc_Date = "";
            string doc_title = "";
            string loadNumber = "";
            string OtherIDNumber = "";
            // User and time are taken once, so every invoice in the batch gets the same
            // submittedBy and dateSubmitted.
            string user = ELNEBEX.BusinessLogic.time_settings.time.getUserName();
            string submitDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Other1 to Other3 are stored as empty strings by this method.
            string otherData1 = "";
            string otherData2 = "";
            string otherData3 = "";

            try
            {
                foreach (ELNEBEX.BusinessLogic.invoices.invoice inv in t_invoices)
                {
                    loadNumber = inv.lodNumber;
                    OtherIDNumber = inv.invNumber;
                    // DateTime.Parse uses the current culture, so invDate must be in a form it
                    // accepts; a parse failure aborts the batch through the catch. The stored form
                    // is yyyy-MM-dd.
                    doc_Date = DateTime.Parse(inv.invDate).ToString("yyyy-MM-dd");
                    // Only the file name, without its directory, goes into Doc_Name and
                    // LoadInvoiceAddress.
                    filename = new FileInfo(inv.invoiceFullPath_Final).Name;
                    fullpath = inv.invoiceFullPath_Final;
                    doc_dept = Dept.LOAD_DOCUMENTS;
                    doc_title = "Invoice";
                    // rcd is spliced into the SQL text and appended to LoadInvoiceSettleAmounts
                    // with '|'. The invoice amount is also written into the text through
                    // moneyFormat_to_db rather than bound as a parameter. When the factoring
                    // company's FNumberID is "0001", the load is also unmarked for factoring and
                    // doNotFactor is set to 'Yes'.
                    string rcd = Helper.LoadAmountAndDataRecorder;
                    //update load data with inv. number and Date and Amount
                    string q_upd_load = "UPDATE tblLoads1 SET LoadInvoiceNumber = @LoadInvoiceNumber,LoadInvoiceAddress = @LoadInvoiceAddress"
                        + ", LoadInvoiceSettleAmounts = CONCAT_WS('|',LoadInvoiceSettleAmounts,"+ rcd +"),LoadInvoiceDate = @LoadInvoiceDate"
                        + ",LoadInvoiceAmount = "
                        + inv.invAmount.moneyFormat_to_db() + (f.FNumberID == "0001" ? ",MarkedForFactoring = NULL,doNotFactor = 'Yes'" : "") +
                        ", is_new = NULL WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo";
                    // Both statements for an invoice share this connection but no transaction, so
                    // the document row can exist even if the load update then fails.
                    using (MySqlConnection conn_test = new MySqlConnection(ConnectionString))
                    {
                        conn_test.Open();
                        // Doc_ID is NULL so the server assigns it, and DocKey joins the
                        // descriptive values with '_'. With INSERT IGNORE, a row the server would
                        // reject for a duplicate key is skipped instead of raising an error.
                        using (MySqlCommand cmd = new MySqlCommand("INSERT IGNORE INTO tblTestDocs (Doc_ID, Doc_Name, Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,Other1,Other2,Other3,submittedBy,dateSubmitted,DocKey) VALUES(NULL, @Doc_Name, @Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title,@Other1,@Other2,@Other3,@submittedBy,@dateSubmitted,CONCAT_WS('_',@Doc_Name,@Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title))", conn_test))
                        {
                            // The stream length becomes Doc_Size. A missing or unreadable file
                            // throws here and ends the batch, and files of 2 GiB or more throw in
                            // the conversions.
                            FileStream docs = new FileStream(fullpath, FileMode.Open, FileAccess.Read);
                            uint fileSize = Convert.ToUInt32(docs.Length);
                            byte[] docBytes = new byte[fileSize];
                            docs.Read(docBytes, 0, Convert.ToInt32(fileSize));
                            docs.Close();

                            cmd.Parameters.AddWithValue("@Doc_Name", filename);
                            cmd.Parameters.AddWithValue("@Doc_Size", fileSize);
                            cmd.Parameters.AddWithValue("@Doc_Date", doc_Date);
                            cmd.Parameters.AddWithValue("@LoadNumber", loadNumber);
                            cmd.Parameters.AddWithValue("@OtherIDNumber", OtherIDNumber);
                            cmd.Parameters.AddWithValue("@Doc_Dept", doc_dept);
                            // Doc_MC and LoadThisCo both use the current carrier from
                            // Helper.carrier.Item1.
                            cmd.Parameters.AddWithValue("@Doc_MC", Helper.carrier.Item1);
                            cmd.Parameters.AddWithValue("@Doc_Title", doc_title);
                            cmd.Parameters.AddWithValue("@Other1", otherData1);
                            cmd.Parameters.AddWithValue("@Other2", otherData2);
                            cmd.Parameters.AddWithValue("@Other3", otherData3);
                            cmd.Parameters.AddWithValue("@submittedBy", user);
                            cmd.Parameters.AddWithValue("@dateSubmitted", submitDate);

                            cmd.ExecuteNonQuery();
                            // Overwritten per invoice, so only the last invoice's id is returned.
                            last_inserted = cmd.LastInsertedId;
                        }

                        using (MySqlCommand cmdLoad = new MySqlCommand(q_upd_load, conn_test))
                        {
                            cmdLoad.Parameters.AddWithValue("@LoadInvoiceNumber", inv.invNumber);
                            cmdLoad.Parameters.AddWithValue("@LoadInvoiceAddress", filename);
                            // A re-invoice records its own re-invoice date on the load; otherwise
                            // the parsed invoice date is used.
                            cmdLoad.Parameters.AddWithValue("@LoadInvoiceDate", inv.reInvoice ? inv.reInvoiceDate.ToString("yyyy-MM-dd") : doc_Date);
                            // LoadNumber with LoadThisCo is the same row key that update_Load_Data
                            // uses.
                            cmdLoad.Parameters.AddWithValue("@LoadNumber", loadNumber);
                            cmdLoad.Parameters.AddWithValue("@LoadThisCo", Helper.carrier.Item1);
                            cmdLoad.ExecuteNonQuery();
                        }
                    }

                    //Fire and Forget upload process
                    DocumentStorageService.QueueDocument(fullpath, filename, loadNumber, OtherIDNumber, doc_title, doc_dept, Helper.carrier.Item1,Helper.doc_Destination);
                }
            }
            catch (Exception ex)
            {
                // No reportError call here; the message goes back to the caller only.
                return "Error saving document - " + ex.Message;
            }

            // "-2" when the list was empty.
            return last_inserted.ToString();
        }


        /// <summary>
        /// Builds and runs an insert or update for a table from a list of fields and values
        /// </summary>
        public class getUpdateInsertSQL
        {
            /// <summary>
            /// Comma-separated column names; spaces around names are trimmed by field_list.
            /// </summary>
            public string fieldsCommaSeparated { get; set; }
            public string table_name { get; set; }
            public string table_key_id_fieldName { get; set; }
            /// <summary>
            /// Recomputed on every read from fieldsCommaSeparated, e.g. "LoadID, Name" gives
            /// ["LoadID", "Name"]; a null string throws on Split.
            /// </summary>
            public List<string> field_list
            {
                get
                {
                    List<string> n_list = new List<string>();
                    foreach (string s in fieldsCommaSeparated.Split(',').ToList())
                        n_list.Add(s.Trim());

                    return n_list;
                }
            }
            public List<string> param_list => field_list.Select(xx => "@" + xx).ToList();
            /// <summary>
            /// Values in the same order as the fields; the first value picks insert or update in
            /// last_id_entered.
            /// </summary>
            public List<object> value_list { get; set; }
            public string insertSQL
            {
                get
                {
                    string fields = string.Join(",", this.field_list.ToArray());
                    string param = string.Join(",", this.param_list.ToArray());
                    return "INSERT IGNORE INTO " + this.table_name + " (" + fields + ") VALUES(" + param + ")";
                }
            }
            public string updateSQL
            {
                get
                {
                    // The key is left out of SET and used only in WHERE, e.g. "UPDATE t SET Name =
                    // @Name WHERE LoadID = @LoadID". It stays in param_list, so its value is still
                    // bound for the WHERE clause.
                    List<string> field_list2 = this.field_list.Where(fld => fld != table_key_id_fieldName).Select(fld => fld + " = @" + fld).ToList();
                    string fields_set = string.Join(",", field_list2.ToArray());
                    return "UPDATE " + this.table_name + " SET " + fields_set + " WHERE " + table_key_id_fieldName + " = @" + table_key_id_fieldName;
                }
            }
            /// <summary>
            /// Collects one line per missing piece. Reading it shows a message box whenever
            /// something is missing.
            /// </summary>
            public string isMissing
            {
                get
                {
                    string missing = "";
                    if (string.IsNullOrWhiteSpace(fieldsCommaSeparated))
                        missing = "Table fields are missing\n";
                    if (string.IsNullOrWhiteSpace(table_name))
                        missing += "Table name is missing\n";
                    if (string.IsNullOrWhiteSpace(table_key_id_fieldName))
                        missing += "Table key ID or e.g. LoadID is missing\n";
                    // A count mismatch is only reported when values exist; an empty value list
                    // passes this check.
                    if (param_list.Count != value_list.Count && value_list.Count > 0)
                        missing += string.Format("Mismatch in values count ({0}) and params count ({1})\n", value_list.Count, param_list.Count);

                    if (missing != "") MessageBox.Show(missing, "Missing Info");
                    return missing;
                }
            }
            /// <summary>
            /// -3 means the statement has not run, either not yet or because the counts did not
            /// allow it.
            /// </summary>
            private long _last_id_entered = -3;
            public long last_id_entered
            {
                get
                {
                    // Runs at most once per object: sqlProcessed is set after the first run, and
                    // later reads return the cached id. Setting sqlProcessed back to false makes
                    // the next read run the statement again. Counts must match and be non-zero;
                    // otherwise -3 is returned and nothing runs.
                    if (param_list.Count == value_list.Count && value_list.Count > 0 && !this.sqlProcessed)
                    {
                        string sql = "";
                        // Only the first value is tested, whatever field it belongs to. Null or
                        // blank selects the insert and anything else the update, e.g. values
                        // {null, "A"} insert and {"12", "A"} update.
                        if (value_list[0] == null || string.IsNullOrWhiteSpace(value_list[0].ToString()))
                            sql = this.insertSQL;
                        else
                            sql = this.updateSQL;

                        // Every parameter and value is passed, so the key's value is bound too.
                        query_Results results = updateData.update_with_Parameters(sql, param_list, value_list, null);
                        // Errors are not thrown from here; a failed run gives -10, and
                        // sqlProcessed is still set, so later reads return -10 without running
                        // again.
                        this._last_id_entered = results.lastRow;
                        this.sqlProcessed = true;
                    }

                    return this._last_id_entered;
                }
            }
            public bool sqlProcessed { get; set; }
        }
        /// <summary>
        /// Result of update_with_Parameters: lastRow is the last id reported (or -10), and status_
        /// is the "Inserted", "Updated/Ignored" or "Error: ..." text.
        /// </summary>
        public class query_Results
        {
            public long lastRow { get; set; }
            public string status_ { get; set; }
        }

    }
}
