/*
 * Gathers lookups and input checks that the rest of the program calls through the static Helper
 * class. It builds dashboard summaries of pending billing work and unit counts from MySQL,
 * resolves broker names (sometimes through a setup dialog), and loads the carrier record into the
 * shared Helper.carrier tuple. It also turns free-typed dates, times, addresses, emails and driver
 * references into fixed formats. State is shared through Helper fields such as carrier,
 * current_broker_name, master_ZipCodeAndCities and master_Drivers. get_carrier must run before
 * getPendingStatements, because the summary reads carrier.Item1.
 */
using HtmlAgilityPack;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic;
using static ELNEBEX.BusinessLogic.address.get_valid_address;
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.income;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.companyCarrier.bankDetails;
using static ELNEBEX.BusinessLogic.income.CustomerTransactions;
using static ELNEBEX.DataAccess.DapperAccess;
using static ELNEBEX.DataAccess.getData;

namespace ELNEBEX
{
    public static partial class Helper
    {
        /// <summary>
        /// Returns three things: four one-line pending totals, a single summary string that wraps
        /// after the factor total, and a second string with driver, truck and billing counts. The
        /// same tuple is cached in getPendingStatementsHolder before returning.
        /// </summary>
        public static (List<string>, string, string) getPendingStatements(string do_not_need_anything_here = "")
        {
            string message = "";
            string message2 = "";
            List<string> listHolder = new List<string>();
            // One UNION query yields up to four rows, each tagged with a Dept label. Invoice sums
            // amount plus lumper plus TONU, Factor and Direct sum LoadInvoiceAmount, and the BOL
            // row is made by injecting a Dept column into bolPending. That rewrite only works if
            // bolPending begins with exactly "SELECT IFNULL" and returns the same two columns in
            // this order, since UNION needs matching columns.
            DataTable dtAll = get_dt($"SELECT 'Invoice' AS Dept,IFNULL(SUM(IFNULL(LoadAmount,0) + IFNULL(LoadLumper,0) + IFNULL(LoadTONU,0)),0) AS Load_Amount,COUNT(LoadNumber) AS Load_Count FROM tblLoads1 {readyToInvoiceWhereStr} UNION SELECT 'Factor' AS Dept,IFNULL(SUM(IFNULL(LoadInvoiceAmount,0)),0) AS Load_Amount,COUNT(LoadNumber) AS Load_Count FROM tblLoads1 {readyToFactorWhereStr} UNION SELECT 'Direct' AS Dept,IFNULL(SUM(IFNULL(LoadInvoiceAmount,0)),0) AS Load_Amount,COUNT(LoadNumber) AS Load_Count FROM tblLoads1 {readyToDirectBillWhereStr} UNION {bolPending.Replace("SELECT IFNULL", "SELECT 'BOL' AS Dept, IFNULL")}");
            
            if (dtAll.Rows.Count > 0)
            {
                // Rows are picked by label rather than by position, so a Dept missing from the
                // result falls back to "$0.00 (0)" instead of shifting the other totals.
                List<DataRow> invoiceRows = dtAll.AsEnumerable().Where(dr => dr["Dept"].ToString() == "Invoice").ToList();
                List<DataRow> factorRows = dtAll.AsEnumerable().Where(dr => dr["Dept"].ToString() == "Factor").ToList();
                List<DataRow> directBillRows = dtAll.AsEnumerable().Where(dr => dr["Dept"].ToString() == "Direct").ToList();
                List<DataRow> missingBolRows = dtAll.AsEnumerable().Where(dr => dr["Dept"].ToString() == "BOL").ToList();
                // The amount is parsed and formatted with "$ #,##0.00", and the count is added in
                // parentheses. For example, an amount of 1234.5 over 3 loads becomes "Ready To
                // Invoice: $ 1,234.50 (3)". IFNULL in the SQL keeps Load_Amount from being null,
                // so double.Parse gets a number.
                message = $"Ready To Invoice: {(invoiceRows.Count > 0 ? double.Parse(invoiceRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({invoiceRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}    Ready To Factor: {(factorRows.Count > 0 ? double.Parse(factorRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({factorRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}    \nReady For Direct Bill: {(directBillRows.Count > 0 ? double.Parse(directBillRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({directBillRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}    Missing BOL: {(missingBolRows.Count > 0 ? double.Parse(missingBolRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({missingBolRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}";
                // The list holds the same four segments as separate entries, so callers can show
                // them one per line.
                listHolder.Add($"Ready To Invoice: {(invoiceRows.Count > 0 ? double.Parse(invoiceRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({invoiceRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}");
                listHolder.Add($"Ready To Factor: {(factorRows.Count > 0 ? double.Parse(factorRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({factorRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}");
                listHolder.Add($"Ready For Direct Bill: {(directBillRows.Count > 0 ? double.Parse(directBillRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({directBillRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}");
                listHolder.Add($"Missing BOL: {(missingBolRows.Count > 0 ? double.Parse(missingBolRows[0]["Load_Amount"].ToString()).ToString("$ #,##0.00") + $" ({missingBolRows[0]["Load_Count"].ToString()})" : "$0.00 (0)")}");
            }
            else
            {
                // In this branch listHolder stays empty, and only the two summary strings carry
                // the zero totals.
                message = $"Ready To Invoice: $0.00 (0)  Ready To Factor: $0.00 (0)\nReady For Direct Bill: $0.00 (0) Missing BOL: $0.00 (0)";
            }
            // COUNT(IFNULL(Number,0)) counts rows, nulls included, so each Dept's Number is the
            // number of rows in the month subquery, not a sum of values.
            DataTable masterStats = ELNEBEX.DataAccess.getData.get_dt($"SELECT COUNT(IFNULL(Number,0)) AS Number,Dept FROM ({masterStats_This_Month}) AS tbl GROUP BY Dept");
            // Unit records for the current carrier, keyed by the current month as a six-digit
            // year-month string.
            var get_unt_cnt = CustomerTransactions.getUnitCount(Helper.carrier.Item1, DateTime.Now.ToString("yyyyMM"));
            // Takes the first fee record for the current carrier, or null. Every later read of
            // mnthFee falls back to 0 through ?. and ??.
            CalculateMonthlyFee mnthFee = CalculateMonthlyFee.monthlyFees(DateTime.Now.ToString(), Helper.carrier.Item1).FirstOrDefault();
            //------------------------------
            int driverCount = 1; int driversWithLoadsTHISMONTH = 1;
            // If counting throws, driverCount keeps its starting value of 1. Otherwise it becomes
            // the number of unit records whose Dept is "Driver".
            try
            {
                driverCount = get_unt_cnt.Where(a => a.Dept == "Driver").Count();
            }
            catch(Exception e)
            {

            }
            // Always overwrites the starting value of 1. It uses the Number of the "Driver Had
            // Load" row when that row exists and parses as an int, and 0 in every other case.
            driversWithLoadsTHISMONTH = masterStats.Select("Dept = 'Driver Had Load'").ToList().Count > 0 ? (int.TryParse(masterStats.Select("Dept = 'Driver Had Load'").ToList()[0]["Number"].ToString(), out int driverLoads) ? driverLoads : 0) : 0;
            //------
            int truckCount = 1; int trucksWithLoadsThisMonth = 1;
            try
            {
                // Same rule as drivers: it stays 1 on an exception, or becomes the count of unit
                // records with Dept "Truck".
                truckCount = get_unt_cnt.Where(a => a.Dept == "Truck").Count();
            }
            catch (Exception e)
            {

            }
            // As with drivers, this ends as the parsed count from the "Truck Had Load" row, or 0.
            trucksWithLoadsThisMonth = masterStats.Select("Dept = 'Truck Had Load'").ToList().Count > 0 ? (int.TryParse(masterStats.Select("Dept = 'Truck Had Load'").ToList()[0]["Number"].ToString(), out int b) ? b : 0) : 0;
            //------
            message2 = $"Active Drivers: {driverCount} : Drivers With Loads This Month: {driversWithLoadsTHISMONTH} : MCS-150 Drivers: {mnthFee?.DriversFMCSA??0}\nActive Trucks:  {truckCount} : Trucks With Loads This Month: {trucksWithLoadsThisMonth} : MCS-150 Trucks: {mnthFee?.TrucksFMCSA??0}";
            //------
            message2 += $"\nBilling Count Basis: {mnthFee?.BillUnitCount??0}: Estimated Bill: {mnthFee?.BillAmount??0:$ #,##0.00}";
            //------------------------------
            getPendingStatementsHolder = (listHolder, message, message2);
            // message2 holds the driver line, the truck line and a billing line. The billing line
            // shows the MCS-150 unit counts and estimated bill from mnthFee, or 0 when no fee
            // record was found.
            return (listHolder, message, message2);
        }

        //-----------------------------------------------------------------------------------------------------

        public static (string BrokerName, string Line123) validate_broker(string broker_to_query, bool openDialogForm = false)
        {
            // Acts only when id_number is set to search broker names ("BrName"); any other setting
            // returns two empty strings. The returned pair is the broker name and the address text
            // m filled by the search.
            string m = ""; string brokerName = "";
            if (id_number.fieldNameSought != "BrName")
            {
                return (brokerName, m);
            }
            // The raw query is stored in Helper.current_broker_name before searching, so the
            // dialog path below can start from what the user typed.
            brokerName = broker_to_query;
            Helper.current_broker_name = brokerName;
            // searchResultsValue puts the address text into m through its out parameter and
            // returns the matched name, which is upper-cased here.
            brokerName = id_directory.searchResultsValue(Helper.id_number, out m).ToUpper();
            // The dialog path runs when the caller forces it, or when the search found no address
            // text for a non-blank broker name.
            if (openDialogForm || (string.IsNullOrWhiteSpace(m) && !string.IsNullOrWhiteSpace(Helper.current_broker_name)))
            {
                // Names containing "[" skip the setup form but still take the Helper values below.
                if(!(current_broker_name.Contains("[")))
                {
                    // ShowDialog blocks until the form closes. After that the name and address are
                    // read back from Helper.current_broker_name and current_broker_address, so
                    // whatever those hold at that point is returned.
                    frmSetupBrokers brokerSetupForm = new frmSetupBrokers() { TopMost = true, };
                    brokerSetupForm.ShowDialog();
                }
                brokerName = Helper.current_broker_name;
                m = Helper.current_broker_address ?? "";
            }
            return (brokerName, m);
        }

        //-----------------------------------------------------------------------------------------------------

        public static string doc_Destination => pre_doc_Destination + carrier.Item1;
        /// <summary>
        /// A MySQL expression that builds a pipe-separated key=value audit string from the load's
        /// money fields, the other charge, driver, dispatcher, truck, trailer, server time and
        /// user. CONCAT_WS skips NULL arguments, so a null field such as LoadTONU makes CONCAT
        /// return NULL and that key simply drops out. The custom other title is used as the key
        /// only when it is longer than 2 characters, otherwise the key is "Other". Pipes are
        /// removed from the user name and the name is escaped, so it cannot add a separator or
        /// break the SQL literal.
        /// </summary>
        public static string LoadAmountAndDataRecorder => $"CONCAT_WS('|', CONCAT('LoadAmount=', LoadAmount), CONCAT('LoadLumper=', LoadLumper), CONCAT('LoadDetention=', LoadDetention), CONCAT('LoadTONU=', LoadTONU), CONCAT(IF(LENGTH(LoadOtherTitle1) > 2,LoadOtherTitle1,'Other'), '=', LoadOther1), CONCAT_WS('=','LoadDriver',LoadDriver1), CONCAT_WS('=','LoadDispatcher',LoadDispatcher), CONCAT_WS('=','LoadTruck',LoadTruck), CONCAT_WS('=','LoadTrailer',LoadTrailer), CONCAT_WS('=','UTCTime',CURRENT_TIMESTAMP()), CONCAT_WS('=','UserDetails','{MySqlHelper.EscapeString(time.getUserName().Replace("|", ""))}'))";
        /// <summary>
        /// Extends the recorder above with load number, dispatch percent, broker, dates, mileage
        /// and the invoice/factor flags. The last-stop address is LoadLastDelivery, or when that is
        /// null the highest-numbered non-null stop from Stop12 down to Stop1.
        /// </summary>
        public static string LoadAmountAndDataSaveRecorder => $"CONCAT_WS('|', CONCAT('LoadAmount=', LoadAmount), CONCAT('LoadLumper=', LoadLumper), CONCAT('LoadDetention=', LoadDetention), CONCAT('LoadTONU=', LoadTONU), CONCAT(IF(LENGTH(LoadOtherTitle1) > 2,LoadOtherTitle1,'Other'), '=', LoadOther1), CONCAT_WS('=','LoadDriver',LoadDriver1), CONCAT_WS('=','LoadDispatcher',LoadDispatcher), CONCAT_WS('=','LoadTruck',LoadTruck), CONCAT_WS('=','LoadTrailer',LoadTrailer), CONCAT_WS('=','UTCTime',CURRENT_TIMESTAMP()), CONCAT_WS('=','UserDetails','{MySqlHelper.EscapeString(time.getUserName().Replace("|", ""))}'), CONCAT('LoadNumber=', LoadNumber), CONCAT('LoadDispatchPercent=', LoadDispatchPercent), CONCAT('LoadBroker=', LoadBroker), CONCAT('LoadDate=', LoadDate), CONCAT('LoadStop1=', Stop1), CONCAT('LoadLastStopDate=', LoadLastStopDate), CONCAT('LoadLastStopAddress=', IFNULL(LoadLastDelivery,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1))), CONCAT('LoadEmptyMiles=', LoadMappedDeadHeadMileage), CONCAT('LoadLoadedMiles=', LoadMappedMileage), CONCAT('doNotInvoice=', doNotInvoice), CONCAT('doNotFactor=', doNotFactor))";
        /// <summary>
        /// A regex alternation of every fixed key written by LoadAmountAndDataSaveRecorder. The
        /// only key it leaves out is the variable one taken from LoadOtherTitle1 (or "Other").
        /// </summary>
        public static string fieldsOtherThan_LoadOtherTitle1 => "(LoadAmount|LoadLumper|LoadDetention|LoadTONU|LoadDriver|LoadDispatcher|LoadTruck|LoadTrailer|UTCTime|UserDetails|LoadNumber|LoadDispatchPercent|LoadBroker|LoadDate|LoadStop1|LoadLastStopDate|LoadLastStopAddress|LoadEmptyMiles|LoadLoadedMiles|doNotInvoice|doNotFactor)";

        //-----------------------------------------------------------------------------------------------------

        public static (string, string, string, company, string, string, string) get_carrier(string mc_number)
        {
            // Loads the carrier's company row, joined to its registration codes by MC number. A
            // failed Fill is swallowed, which leaves the table empty so the carrier gets blank
            // fields and the legal name "None Found!!!".
            DataTable dtcarndb = new DataTable();
            using (MySqlDataAdapter adcarndb = new MySqlDataAdapter("SELECT *,RegCode,AccountNumber,BillingAccountNumber FROM tblThisCo INNER JOIN tblRegCodes ON MC_Number = MC WHERE MC_Number = @mc_number", ConnectionString))
            {
                // A null MC number is queried as an empty string and matches only a row with a
                // blank MC.
                adcarndb.SelectCommand.Parameters.AddWithValue("@mc_number", mc_number ?? "");
                try { adcarndb.Fill(dtcarndb); } catch (Exception e) { }
            }
            string dot = "";
            string api = "";
            string accountNumber = "";
            string authnetCustomerID = "";
            string legal_name = $"None Found!!!";
            // This query embeds the escaped MC number inline instead of using a parameter. Only
            // the first API row is read.
            DataTable dtAPI = DataAccess.DapperAccess.dt_getMySQL($"SELECT APIID,MC_Number,API,Provider FROM tblAPI WHERE MC_Number = '{MySqlHelper.EscapeString(mc_number ?? "")}' LIMIT 1", "");
            if (dtAPI.Rows.Count > 0)
            {
                api = dtAPI.Rows[0]["API"].ToString();
            }
            if (dtcarndb.Rows.Count > 0)
            {
                // All four fields come from the first joined row. If several registration codes
                // match, only one is used.
                legal_name = dtcarndb.Rows[0]["CoName"].ToString();
                accountNumber = dtcarndb.Rows[0]["AccountNumber"].ToString();
                authnetCustomerID = dtcarndb.Rows[0]["BillingAccountNumber"].ToString();
                dot = dtcarndb.Rows[0]["CoDOT"].ToString();
            }
            // Stores the result in Helper.carrier, which many other helpers read (the company object
            // below among them), so this must run before them.
            carrier = (mc_number, dot, api, null, accountNumber, authnetCustomerID, legal_name);
            // The company object is built after carrier already holds the MC, DOT and account
            // values, with a null company slot.
            company carrier_Company = new company(null);
            // The second assignment replaces the null slot, so Item4 is null only while the
            // company constructor runs.
            carrier = (mc_number, dot, api, carrier_Company, accountNumber, authnetCustomerID, legal_name);
            return (mc_number, dot, api, carrier_Company, accountNumber, authnetCustomerID, legal_name);
        }

        //-----------------------------------------------------------------------------------------------------

        public static factoringCompany get_factoringCompany()
        {
            // Each call builds a new factoringCompany and replaces the shared
            // Helper.factoring_company with it.
            factoring_company = new factoringCompany();
            return factoring_company;
        }

        //-----------------------------------------------------------------------------------------------------

        public static List<bankDetail> get_Banks()
        {
            // Each call rebuilds the bank list from a new bankDetails and stores it in the shared
            // Helper.banks.
            banks = new bankDetails().BankDetailList;
            return banks;
        }

        //-----------------------------------------------------------------------------------------------------

        public static (DateTime date, string ampm, string military, bool is_valid_date, string error_message) getDates(string value)
        {
            // A failed parse gives the default DateTime, in year 1, which is below the 1900 floor
            // and so triggers the retry. The retry also catches dates that parse but fall before
            // 1900.
            DateTime dt;
            dt = DateTime.TryParse(value, out dt) ? dt : new DateTime();
            if (dt < new DateTime(1900, 01, 01))
            {
                // The retry parses only the first match of date_regex found in the text. If there
                // is no match, the empty string fails to parse and the result stays the default.
                dt = DateTime.TryParse(Regex.Match(value, Helper.date_regex).Value, out dt) ? dt : new DateTime();
            }
            // Valid means not equal to the default DateTime. The display form is MM/dd/yyyy and
            // the database form is yyyy-MM-dd, and both are still produced for invalid input.
            return (dt, dt.ToString("MM/dd/yyyy"), dt.ToString("yyyy-MM-dd"), dt != new DateTime(), dt == new DateTime() ? $"{value} is not a valid date" : $"{value} is a valid date");
        }
        public static (DateTime dateTime, string ampm, string military, bool is_valid_time, string error_message, string datetime_ampm, string datetime_military) getTimes(string value)
        {
            // Turns shorthand times into text DateTime can parse. "930p" has the digits "930",
            // which becomes "9:30", then "9:30pm", giving "09:30 PM" and "21:30:00". "7" becomes
            // "7:00", "1415" becomes "14:15", and "8.45" becomes "8:45".
            value = value?.Trim() ?? "";
            string timeText = value?.Trim() ?? "";
            // Every a, p and m anywhere is removed, not just a trailing suffix, so only pure digit
            // entries reach the shorthand branch.
            string digitsOnly = value.Trim().ToLower().Replace("p", "").Replace("a", "").Replace("m", "").Trim();
            // An empty string passes All(char.IsDigit) but has length 0, so neither rewrite
            // applies, the text stays empty and the time comes out invalid.
            if (digitsOnly.All(char.IsDigit) && digitsOnly.Trim().Length < 5)
            {
                int digitCount = digitsOnly.Trim().Length;
                if (digitCount == 2 || digitCount == 1)
                {
                    timeText = $"{digitsOnly}:00";
                }
                else if (digitCount == 4 || digitCount == 3)
                    timeText = $"{digitsOnly.Substring(0, digitCount - 2)}:{digitsOnly.Substring(digitCount - 2)}";
            }
            else
            if (value.Trim().Contains(".") || value.Trim().Contains("-"))
            {
                // Dots or dashes become colons only in entries shorter than 8 characters. Longer
                // entries, which can be full dates such as yyyy-MM-dd, are left as typed.
                if (value.Trim().Length < 8)
                    timeText = value.Replace(".", ":").Replace("-", ":");
            }
            // Handles a one-letter suffix. If timeText was rewritten it lost the letter, so the
            // letter plus "m" is added. If timeText still ends with the letter, as in "9:30p",
            // only "m" is added.
            if (value.Trim().ToLower().EndsWith("p") || value.Trim().ToLower().EndsWith("a"))
            {
                string am_pm = value.Trim().ToLower().Substring(value.Trim().ToLower().Length - 1);
                timeText = (timeText.EndsWith("p") || timeText.EndsWith("a")) ? timeText + "m" : timeText + $"{am_pm}m";
            }
            // A full "am"/"pm" suffix is added back only when the rewritten text lacks it. For
            // example, "10pm" becomes "10:00", then "10:00pm".
            if (value.Trim().ToLower().EndsWith("pm") || value.Trim().ToLower().EndsWith("am"))
            {
                if (!timeText.ToLower().EndsWith("m"))
                    timeText += value.Trim().ToLower().Substring(value.Trim().ToLower().Length - 2);
            }

            //----
            DateTime dt;
            // A time-only string parses onto the current date, so the two combined date-time forms
            // carry today's date.
            dt = DateTime.TryParse(timeText, out dt) ? dt : new DateTime();
            if (dt < new DateTime(1900, 01, 01))
            {
                // The fallback applies time_regex to the original value, not the rewritten text.
                dt = DateTime.TryParse(Regex.Match(value, Helper.time_regex).Value, out dt) ? dt : new DateTime();
            }
            return (dt, dt.ToString("hh:mm tt"), dt.ToString("HH:mm:ss"), dt != new DateTime(), dt == new DateTime() ? $"{value} is not a valid time" : $"{value} is a valid time", dt.ToString("MM/dd/yyyy hh:mm tt"), dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        //-----------------------------------------------------------------------------------------------------

        public static string get_date(string the_date, string Display_or_DB = "Display")
        {
            // "DB" chooses yyyy-MM-dd, and any other value chooses MM/dd/yyyy. Invalid input
            // returns the sentence "<value> is not a valid date" instead of an empty string, so
            // callers have to tell the two apart.
            var dt = getDates(the_date);
            string returnStr = Display_or_DB == "DB" ? dt.military : dt.ampm;
            return dt.is_valid_date ? returnStr : dt.error_message;
        }
        public static string get_time(string the_date, string Display_or_DB = "Display", bool is_date_time = false)
        {
            // is_date_time switches to the combined date-and-time forms. As with get_date, invalid
            // input returns the error sentence.
            var dt = getTimes(the_date);
            string returnStr = Display_or_DB == "DB" ? dt.military : dt.ampm;
            string returnStr2 = Display_or_DB == "DB" ? dt.datetime_military : dt.datetime_ampm;
            string returnStrTO = is_date_time ? returnStr2 : returnStr;
            return dt.is_valid_time ? returnStrTO : dt.error_message;
        }

        //-----------------------------------------------------------------------------------------------------

        public static string get_address(string address_entry, out string _message, bool show_routing_addresses_only = true, bool show_message = true)
        {
            // Resolves free text to a routing string shaped "*, CITY, ST 12345, USA" using the
            // cached zip table. It tries these forms in order: text that already has four comma
            // parts, a five-digit zip, then city and state words. Any null result falls back to
            // easy_address.address_find.
            string resp = "";
            string error_message = "";
            string entered_address = address_entry?.Trim().ToUpper() ?? "";
            // Loads the zip table lazily on first use, or when it has fewer than 2 columns.
            if (master_ZipCodeAndCities == null || master_ZipCodeAndCities.Columns.Count < 2)
            {
                get_zip_code_data_all();
            }
            DataTable zipTable = Helper.master_ZipCodeAndCities;
            // Commas become spaces and double spaces are collapsed, so "DALLAS, TX" splits into
            // ["DALLAS", "TX"].
            string[] entered_address_arr = entered_address.Replace("  ", " ").Replace(",", " ").Replace("  ", " ").Split(' ');
            // Only the first run of five digits is used, wherever it appears in the text.
            MatchCollection matchColl = Regex.Matches(entered_address, @"([\d]{5}$|[\d]{5})+");
            DataRow[] dr;

            // Text with exactly four comma-separated parts is treated as already formatted and
            // skips all lookups.
            if (entered_address.Split(',').Length == 4)
            {
                resp = entered_address.Replace("  ", " ");
            }
            else
if (matchColl.Count > 0)
            {
                dr = zipTable.Select($"Zip_Code = '{matchColl[0].Value}'");
                if (dr.Count() > 0)
                {
                    // When one zip covers several cities, the first word is used as a city prefix
                    // to narrow the match. If that finds nothing, the full set is kept and its
                    // first row is used.
                    if (dr.Count() > 1 && entered_address_arr.Length > 1)
                    {
                        string cityProbe = entered_address_arr[0].Replace("'", "''");
                        DataRow[] dr2 = zipTable.Select($"Zip_Code = '{matchColl[0].Value}' AND City LIKE '{cityProbe}%'");
                        if (dr2.Count() > 0)
                        {
                            dr = dr2;
                        }
                    }
                    string zip_type = dr[0]["Zip_Type"].ToString();
                    string msg = $"*, {dr[0]["City"]}, {dr[0]["State"]} {dr[0]["Zip_Code"]}, USA";
                    // A PO box zip is reported as unroutable. When show_routing_addresses_only is
                    // set, resp becomes null, which sends the text to the fallback lookup.
                    error_message = (zip_type.ToLower().Contains("po box")) ? "Not a valid address for routing" : "";
                    resp = error_message.Contains("valid") && show_routing_addresses_only ? null : msg;
                }
                else
                {
                    error_message = entered_address + " : Not a valid address for routing";
                    resp = null;
                }
            }
            else if (entered_address_arr.Length > 1)
            {
                // With exactly three words, the city is the first word, the middle word must
                // appear in the city name and the last word is the state. For example, "SAN
                // ANTONIO TX" matches cities like 'SAN%' containing 'ANTONIO'. With other word
                // counts, the second-to-last word is the city prefix and the last is the state.
                string state_or_province = entered_address_arr.Length == 3 ? entered_address_arr[entered_address_arr.Length - 2].Trim().Replace("'", "''") : "";
                string state_or_province_full = entered_address_arr[entered_address_arr.Length - 1].Trim().Replace("'", "''");
                string city = (entered_address_arr.Length == 3 ? entered_address_arr[entered_address_arr.Length - entered_address_arr.Length].Trim() : entered_address_arr[entered_address_arr.Length - 2].Trim()).Replace("'", "''");
                // The last word may be either the state abbreviation or the full state name.
                dr = zipTable.Select($"City LIKE '{city}%' {(state_or_province == "" ? "" : $"AND City LIKE '%{state_or_province}%'")} AND (State = '{state_or_province_full}' OR State_Full = '{state_or_province_full}')");
                if (dr.Count() > 0)
                {
                    // The first non-PO-box row wins. If every match is a PO box, resp stays an
                    // empty string, so no fallback runs and the method returns "" with no message.
                    for (int i = 0; i < dr.Count(); i++)
                    {
                        string zip_type = dr[i]["Zip_Type"].ToString();
                        if (zip_type != null && !(zip_type.ToLower().Contains("po box")))
                        {
                            string msg = $"*, {dr[i]["City"]}, {dr[i]["State"]} {dr[i]["Zip_Code"]}, USA";
                            error_message = (zip_type.ToLower().Contains("po box")) ? "Not a valid address for routing" : "";
                            resp = error_message.Contains("valid") && show_routing_addresses_only ? null : msg;
                            break;
                        }
                    }
                }
                else
                {
                    error_message = entered_address + " : Not a valid address for routing";
                    resp = null;
                }
            }
            else
            {
                error_message = entered_address + " : Not a valid address for routing";
                resp = null;
            }

            if (resp == null)
            {
                // The fallback result is returned either way. A four-part result counts as
                // success; anything else is also treated as the error text.
                resp = easy_address.address_find(address_entry).Item2;
                if (resp.Split(',').Length != 4)
                {
                    error_message = resp;
                }
                else
                {
                    error_message = "";
                }
            }

            _message = error_message;
            // The popup appears only for messages containing "valid", such as the "Not a valid
            // address" texts, and only for non-blank input.
            if (show_message && _message.ToLower().Contains("valid") && !string.IsNullOrWhiteSpace(address_entry))
            {
                MessageBox.Show(_message);
            }
            return resp;
        }

        //-----------------------------------------------------------------------------------------------------

        public static string get_email_address(string email_address_entered, out (string message, string label) error_message)
        {
            // All spaces are removed and the text is lower-cased. The input must not be null,
            // because Replace is called on it directly.
            string finalEmail = email_address_entered.Replace(" ", "").ToLower().Trim();

            if (Regex.IsMatch(finalEmail, @"[a-z0-9\-_\.]{2,}\@[a-z0-9_\-\.]{2,}\.[a-z0-9_\-\.]{2,}"))
            {
                error_message.message = "";
                error_message.label = "VALID EMAIL ADDRESS IS REQUIRED";
            }
            else
          if (string.IsNullOrWhiteSpace(finalEmail))
            {
                error_message.message = "Please enter a correctly formatted email address";
                error_message.label = "EMAIL ADDRESS IS HIGHLY RECOMMENDED HERE";
            }
            else
            {
                error_message.message = "Please enter a correctly formatted email address";
                error_message.label = "EMAIL ADDRESS IS NOT VALID OR IS INCOMPLETE";
            }
            // The normalized text is returned even when it failed the check. Callers read
            // error_message.message to decide.
            return finalEmail;
        }

        /// <summary>
        /// Finds one driver by email, phone, name or driver number. master_Drivers is used when no
        /// table, or a table with no columns, is passed in.
        /// </summary>
        public static (string driverNumber, string emailAddress, string cellPhone, string firstName, string lastName, string fullName) get_driver(string name_number_phone_etc_input, DataTable driverTable = null)
        {
            if (driverTable == null || driverTable.Columns.Count < 1)
            {
                driverTable = master_Drivers;
            }
            string driverNum = "";
            string driverEmail = "";
            string driverCell = "";
            string driverFirstName = "";
            string driverLastName = "";
            string driverFullName = "";
            if (string.IsNullOrWhiteSpace(name_number_phone_etc_input))
            {
                return (driverNum, driverEmail, driverCell, driverFirstName, driverLastName, driverFullName);
            }
            // Quotes are doubled so the text can go inside DataTable.Select string literals.
            string nameToSearch = name_number_phone_etc_input.Trim().ToUpper().Replace("'", "''");
            // This needs as many letter, space, hyphen or apostrophe characters as the whole input
            // has, so it matches only when every character is one of those. "AB CD" matches, while
            // "AB3" does not.
            string regexAllString = $@"[A-Z\s\-\']{{{nameToSearch.Length.ToString()}}}";
            string regexPhonePattern = @"[0-9\(\)\-\.\s]{7,}";
            //------------
            string whereClause_ByCategory;
            // The checks run in order: email, then phone, then name, then driver number. A driver
            // number with 7 or more digits therefore goes down the phone branch.
            if (nameToSearch.Contains("@"))
            {//email
                whereClause_ByCategory = $"EmailAddress = '{nameToSearch}' OR EmailAddress = '{nameToSearch.ToUpper()}'";
            }
            else if (Regex.IsMatch(nameToSearch, regexPhonePattern))
            {//cell phone
                // The input is passed through format.phoneFormat before comparing, so it matches
                // stored numbers written in that format.
                string nameToSearchAsCell = format.phoneFormat(nameToSearch);
                whereClause_ByCategory = $"CellPhone = '{nameToSearchAsCell}' OR CellPhone = '{nameToSearchAsCell.ToUpper()}'";
            }
            else if (Regex.IsMatch(nameToSearch, regexAllString))
            {//Drivers full name, first name or last name
                string[] nameArr = nameToSearch.Split(' ');
                if (nameArr.Length == 1)
                {
                    // A single word is matched as a prefix of either the first or the last name.
                    whereClause_ByCategory = "FirstName LIKE '" + nameToSearch + "%' OR LastName LIKE '" + nameToSearch + "%'";
                }
                else
                {
                    // With two or more words, only the first two are used, as first-name and
                    // last-name prefixes.
                    whereClause_ByCategory = "FirstName LIKE '" + nameArr[0] + "%' AND LastName LIKE '" + nameArr[1] + "%'";
                }
            }
            else
            {//driver number
                whereClause_ByCategory = $"DriverNumber = '{nameToSearch}'";
            }
            //------------
            DataRow[] dr = driverTable.Select(whereClause_ByCategory ?? "");
            // Fields are filled only for exactly one match. No match or an ambiguous match returns
            // all empty strings.
            if (dr.Count() == 1)
            {
                driverNum = dr[0]["DriverNumber"].ToString();
                driverEmail = dr[0]["EmailAddress"].ToString();
                driverCell = dr[0]["CellPhone"].ToString();
                driverFirstName = dr[0]["FirstName"].ToString();
                driverLastName = dr[0]["LastName"].ToString();
                driverFullName = dr[0]["FullName"].ToString();
            }
            return (driverNum, driverEmail, driverCell, driverFirstName, driverLastName, driverFullName);
        }

        //-----------------------------------------------------------------------------------------------------

        public static List<string> broker_name_allowed_additional_characters => (new List<string>() { " ", "'", ".", ",", "&", "_", "/", "-" });
        /// <summary>
        /// Allows only period and hyphen. Like the broker list above, each access builds a new
        /// list, so callers can change their copy without affecting anyone else.
        /// </summary>
        public static List<string> load_and_other_number_allowed_additional_characters => (new List<string>() { ".", "-" });
        /// <summary>
        /// This has no initializer, so it is null until some caller assigns a table.
        /// </summary>
        public static DataTable load_number_list { get; set; }
    }
}
