/*
 * Reads a fuel-card spreadsheet into a DataTable, guesses what each column holds, and turns every
 * row into itemized transaction lines with ledger codes. When some columns come back with
 * non-string types, the table is first rebuilt as all text, and date/time columns whose date part
 * or time part never varies are trimmed to the part that does. Each cell is then classified by
 * trying decimal, double, int, date and finally text with city/state lookups against the supplied
 * address list. The per-column results are matched against source-column names configured per card
 * group to pick one column for each field. The chosen columns fill one record per row; the records
 * are normalized and split into quantity/amount lines with general-ledger codes, driver numbers
 * not on file for the carrier are blanked, and card balances are fetched last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{  
    public partial class ReadFuelFile
    {
        /// <summary>
        /// Returns four things: the working table after any normalization and added city/state
        /// columns, the raw per-row records, the itemized lines, and the card balances for the
        /// current carrier. addressesREADandVALIDATE is the city/state reference list used for
        /// classification, and CARD_BY and MC are copied onto every itemized line. Column picking
        /// depends on parameters and header mappings read at call time, so the same file can map
        /// differently when those settings change.
        /// </summary>
        public static (DataTable, List<FuelDataFromSpreadsheet>, List<FuelItemizedTransactions>, List<FuelCardBalances.CardBalance>) GetFuelTransactions(String SpreadsheetFilePath, List<US_Addresses> addressesREADandVALIDATE, string CARD_BY, string MC)
        {
                DataTable table = new System.Data.DataTable();
                // The three patterns from this helper are reused throughout. DATE_TIME_REGEX
                // guards the date/time trimming below, and DATE_REGEX and TIME_REGEX decide
                // whether a date-like cell is stored as a date, a time or both.
                var regexes = Helper.GET_REGEX.Get("");
                string DATE_REGEX = regexes.DATE_REGEX;
                string TIME_REGEX = regexes.TIME_REGEX;
                string DATE_TIME_REGEX = regexes.DATETIME_REGEX;
                table = ReadSpreadsheetToDataTable(SpreadsheetFilePath, true);
                table.Copy();

                // Collects the names of columns whose type is not string. The trimming pass below
                // runs only when at least one such column exists; a table that is all text is
                // classified as read.
                var findAndReplaceColumns = table.Columns.Cast<DataColumn>().Select(dc => new { dc, dataType = dc.DataType }).Where(a => a.dataType != typeof(string)).Select(a => a.dc.ColumnName).ToList();

                if (findAndReplaceColumns.Count > 0)
                {
                    
                    // For each row, parses the "Timestamp Invoice" and "Timestamp Invoice Paid"
                    // cells and keeps those that land after 12/31/1899. For each kept cell it
                    // records the date, the 12-hour time and the combined text as separate
                    // formatted strings, together with the raw cell text.
                    var allRowDates = table.AsEnumerable().Select(ro => new { ro, controlDate = new DateTime(1899, 12, 31) }).SelectMany(a => table.Columns.Cast<DataColumn>(), (a, colNameCol) => new { a, colNameCol }).Select(a => new { a, colName = a.colNameCol.ColumnName }).Where(a => (a.colName == "Timestamp Invoice" || a.colName == "Timestamp Invoice Paid")).Select(a => new { a, _date = DateTime.TryParse(a.a.a.ro[a.colName].ToString(), out DateTime _date) ? _date : a.a.a.controlDate }).Where(a => { var _date = a._date; return _date > a.a.a.a.controlDate; }).Select(a => new { dateString = a._date.ToString("MM/dd/yyyy"), timeString = a._date.ToString("hh:mm:ss tt"), dateTimeString = a._date.ToString("MM/dd/yyyy hh:mm:ss tt"), colName = a.a.colName, rawColVal = a.a.a.a.ro[a.a.colName].ToString() }).ToList();

                    // The table is serialized to indented JSON so that each cell appears as a
                    // "column": value pair the two patterns below can scan as plain text.
                    // Newtonsoft writes a DataTable as an array of row objects keyed by column
                    // name.
                    var jsonDT = Newtonsoft.Json.JsonConvert.SerializeObject(table, Newtonsoft.Json.Formatting.Indented);

                    // Captures the column name before the colon. It then captures one of two
                    // forms: a date followed by a time with optional AM/PM, where the date is year
                    // first (2024-01-05) or month/day first with a two- or four-digit year
                    // (1/5/24, 01.05.2024); or a bare time such as 14:30:00.
                    string DateRegex = @"\""(?<DateTime_Column>.*?)(\""\:\s?)\""?((?<Date>([0-9]{4}(-|\/|\.)\d{2}(-|\/|\.)\d{2}|\d{1,2}(-|\/|\.)\d{1,2}(-|\/|\.)\d{2,4})).*?(?<Time>[\d,\:]+(\s?[AMPamp]{1,2})?)|(?<TimeOnly>\d+\:[\d,\:]{1,}(\s?[AMPamp]{1,2})?))\""?";
                    // Captures a column name followed by a number. A number ending in exactly two
                    // decimals is taken as Amount (1,234.56); otherwise one to three decimals is
                    // taken as Quantity (12.345).
                    string AmtQtyRegex = @"\""(?<AmountQuatity_Column>.*?)(\""\:\s?)\""?((?<Amount>([0-9,\.]{1,}(\.)\d{2}))\b|(?<Quantity>([0-9,\.]{1,}(\.)\d{1,3})))";
                    MatchCollection dateMatches = Regex.Matches(jsonDT, DateRegex);
                    MatchCollection amtQtyMatches = Regex.Matches(jsonDT, AmtQtyRegex);
                    // Each date match contributes its column name, so a column appears once for
                    // every cell that matched. That name list goes to the helper together with 0,
                    // and the first tuple item of each result becomes a column to trim below.
                    string[] dateCols = formats.format.FindDuplicateLinQTuple(dateMatches.Cast<Match>().Where(dtCol => dtCol.Success).Select(dtCol => new { DateTime_Column = dtCol.Groups["DateTime_Column"].Value, DateCol = dtCol.Groups["Date"].Value, TimeCol = dtCol.Groups["Time"].Value, DateColOnly = dtCol.Groups["TimeOnly"].Value, rawVal = dtCol.Value }).ToList().Select(a => a.DateTime_Column).ToArray(), 0)
                        .Select(a => a.Item1).ToArray();

                    // The copy has every column typed as string, so date cells become their text
                    // form and the split-on-space logic below can work on them.
                    DataTable editedDataTable = new System.Data.DataTable();
                    foreach (DataColumn dc in table.Columns)
                    {
                        editedDataTable.Columns.Add(dc.ColumnName, typeof(string));
                    }

                    foreach (var dataRow in table.AsEnumerable())
                    {
                        var dataValues = table.Columns.Cast<DataColumn>().Where(col => !string.IsNullOrWhiteSpace(dataRow[col.ColumnName]?.ToString())).Select(col => col.ColumnName).ToList();
                        // Each cell is copied as its ToString text, and a null value becomes an
                        // empty string, so every copied row has one value per column.
                        editedDataTable.Rows.Add(table.Columns.Cast<DataColumn>().Select(col => dataRow[col.ColumnName]?.ToString() ?? "").ToArray());
                    }
                    foreach (var coll in dateCols)
                    {
                        // Counts the distinct date parts among the column's non-blank cells, where
                        // the date part is the text before the first space. A result of 1 means
                        // every cell carries the same date, for example a column of times that was
                        // read with one fixed date attached.
                        var repeatingDates = editedDataTable.AsEnumerable().Where(dd => !string.IsNullOrWhiteSpace(dd[coll].ToString())).Select(dd => new { dd, grouperDate = dd[coll].ToString().Split(' ').FirstOrDefault() }).GroupBy(a => a.grouperDate, a => a.grouperDate).Select(g => g.Key.ToString()).Count();
                        // Counts the distinct remainders left after the first token is removed. A
                        // result of 1 means every cell carries the same time, for example a
                        // date-only column read with midnight attached. Both counts are taken
                        // before either rewrite below runs.
                        var repeatingTimes = editedDataTable.AsEnumerable().Where(dd => !string.IsNullOrWhiteSpace(dd[coll].ToString())).Select(dd => new { dd, grouperTime = dd[coll].ToString().Replace(dd[coll].ToString().Split(' ').FirstOrDefault(), "").Trim() }).GroupBy(a => a.grouperTime, a => a.grouperTime).Select(g => g.Key.ToString()).Count();

                        // When every cell shares one date, the date is dropped: "01/05/2024 08:30"
                        // and "01/05/2024 14:10" become "08:30" and "14:10". A cell is rewritten
                        // only if it has more than one token, matches DATE_TIME_REGEX and leaves a
                        // non-blank remainder.
                        if (repeatingDates == 1)
                        {
                            foreach (DataRow dr in editedDataTable.AsEnumerable())
                            {
                                var colVal = dr[coll].ToString();
                                if (!string.IsNullOrWhiteSpace(colVal) && colVal.Trim().Split(' ').Length > 1 && Regex.IsMatch(colVal.Trim(), DATE_TIME_REGEX) && !string.IsNullOrWhiteSpace(colVal.Replace(colVal.Split(' ').FirstOrDefault(), "").Trim()))
                                {
                                    dr[coll] = colVal.Replace(colVal.Split(' ').FirstOrDefault(), "").Trim();
                                }
                            }
                        }
                        // When every cell shares one time, only the first token is kept, so
                        // "03/02/2024 12:00:00 AM" becomes "03/02/2024". If both counts are 1, as
                        // in a one-row file, this pass runs on values the pass above has already
                        // trimmed.
                        if (repeatingTimes == 1)
                        {
                            foreach (DataRow dr in editedDataTable.AsEnumerable())
                            {
                                var colVal = dr[coll].ToString();
                                if (!string.IsNullOrWhiteSpace(colVal) && colVal.Trim().Split(' ').Length > 1 && Regex.IsMatch(colVal.Trim(), DATE_TIME_REGEX) && !string.IsNullOrWhiteSpace(colVal.Split(' ').FirstOrDefault().Trim()))
                                {
                                    dr[coll] = colVal.Split(' ').FirstOrDefault().Trim();
                                }
                            }
                        }
                    }
                    // The copy has one row per original row, so it replaces the original whenever
                    // the spreadsheet had any rows.
                    if (editedDataTable.Rows.Count > 0)
                    {
                        table = editedDataTable;
                    }
                }
                List<FuelCardHeaders> fuelCardHeaders = new List<FuelCardHeaders>();
                List<FuelCardParameters> fuelCalLedgerAccts = new List<FuelCardParameters>();

                // Three lists are read here. The parameters give ledger accounts by ExpenseLedger
                // and product lines by ExpenseCode. The header list maps spreadsheet source fields
                // to template fields, and the template groups place those template fields into
                // card groups.
                fuelCalLedgerAccts = FuelCardParameters.GetFuelParameters();
                fuelCardHeaders = FuelCardHeaders.GetFuelCardHeaders();
                var templateHeaders = CardTemplateHeadersGroups.GetTemplateHeaderGroups();
                var driverFuelCardAssignments = DriverFuelCardAssignments.GetDriverFuelCardAssignments();

            // Each pair below turns one card group into the spreadsheet column names that can hold
            // it. It first takes the template fields in the group, then every source field mapped
            // to any of them. For example, if group "Card" holds template field CardNo and the
            // headers map both "Card #" and "Card Number" to CardNo, Card_SOURCE_COLUMNS holds
            // those two names. A list may hold duplicates until it is deduplicated further down.
            var TEMPLATE_Advance_LIST = templateHeaders.Where(a => a.CardGroup == "Advance").Select(a => a.TemplateField).ToList();
            var Advance_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Advance_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Fuel_Amount_LIST = templateHeaders.Where(a => a.CardGroup == "Fuel_Amount").Select(a => a.TemplateField).ToList();
            var Fuel_Amount_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Fuel_Amount_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Card_LIST = templateHeaders.Where(a => a.CardGroup == "Card").Select(a => a.TemplateField).ToList();
            var Card_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Card_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Date_LIST = templateHeaders.Where(a => a.CardGroup == "Date").Select(a => a.TemplateField).ToList();
            var Date_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Date_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_DEF_Dollars_LIST = templateHeaders.Where(a => a.CardGroup == "DEF_Dollars").Select(a => a.TemplateField).ToList();
            var DEF_Dollars_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_DEF_Dollars_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_DEF_Galons_LIST = templateHeaders.Where(a => a.CardGroup == "DEF_Galons").Select(a => a.TemplateField).ToList();
            var DEF_Galons_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_DEF_Galons_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Fuel_Galons_LIST = templateHeaders.Where(a => a.CardGroup == "Fuel_Galons").Select(a => a.TemplateField).ToList();
            var Fuel_Galons_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Fuel_Galons_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_DriverName_LIST = templateHeaders.Where(a => a.CardGroup == "DriverName").Select(a => a.TemplateField).ToList();
            var DriverName_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_DriverName_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_DriverID_LIST = templateHeaders.Where(a => a.CardGroup == "DriverID").Select(a => a.TemplateField).ToList();
            var DriverID_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_DriverID_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Oil_Amount_LIST = templateHeaders.Where(a => a.CardGroup == "Oil_Amount").Select(a => a.TemplateField).ToList();
            var Oil_Amount_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Oil_Amount_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Oil_Galons_LIST = templateHeaders.Where(a => a.CardGroup == "Oil_Galons").Select(a => a.TemplateField).ToList();
            var Oil_Galons_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Oil_Galons_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Miscellaneous_LIST = templateHeaders.Where(a => a.CardGroup == "Miscellaneous").Select(a => a.TemplateField).ToList();
            var Miscellaneous_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Miscellaneous_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Description_LIST = templateHeaders.Where(a => a.CardGroup == "Description").Select(a => a.TemplateField).ToList();
            var Description_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Description_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_TrailerFuel_Amount_LIST = templateHeaders.Where(a => a.CardGroup == "TrailerFuel_Amount").Select(a => a.TemplateField).ToList();
            var TrailerFuel_Amount_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_TrailerFuel_Amount_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_TrailerFuel_Galons_LIST = templateHeaders.Where(a => a.CardGroup == "TrailerFuel_Galons").Select(a => a.TemplateField).ToList();
            var TrailerFuel_Galons_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_TrailerFuel_Galons_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Time_LIST = templateHeaders.Where(a => a.CardGroup == "Time").Select(a => a.TemplateField).ToList();
            var Time_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Time_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_Transaction_Fee_LIST = templateHeaders.Where(a => a.CardGroup == "Transaction_Fee").Select(a => a.TemplateField).ToList();
            var Transaction_Fee_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Transaction_Fee_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_TruckID_LIST = templateHeaders.Where(a => a.CardGroup == "TruckID").Select(a => a.TemplateField).ToList();
            var TruckID_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_TruckID_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_City_LIST = templateHeaders.Where(a => a.CardGroup == "City").Select(a => a.TemplateField).ToList();
            var City_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_City_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            // Vendor candidates come from the card group named "Name".
            var TEMPLATE_Vendor_Name_LIST = templateHeaders.Where(a => a.CardGroup == "Name").Select(a => a.TemplateField).ToList();
            var Vendor_Name_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_Vendor_Name_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_State_LIST = templateHeaders.Where(a => a.CardGroup == "State").Select(a => a.TemplateField).ToList();
            var State_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_State_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            var TEMPLATE_CityState_LIST = templateHeaders.Where(a => a.CardGroup == "CityState").Select(a => a.TemplateField).ToList();
            var CityState_SOURCE_COLUMNS = fuelCardHeaders.Where(a => TEMPLATE_CityState_LIST.Contains(a.TemplateField)).Select(a => a.SourceField).ToList();

            // Counted after the table may have been replaced by its all-text copy. No rows are
            // added or removed after this point, so the count stays valid for the city/state scan.
            int rowCount = table.Rows.Count;
                // Each entry describes one classified cell with five parts: the column name, the
                // parsed value, the detected type, "long" when the raw text also parses as a long,
                // and a grouping key made of the column and the type joined by "__". One cell can
                // produce several entries, because text cells may also be tagged City, State or
                // CityState.
                List<(string, object, string, string, string)> dataFound = new List<(string, object, string, string, string)>();
                int numInt = 0;
                double numDouble = 0;
                decimal numDecimal = 0;
                DateTime AmbiguousDateValue;
                DateTime DateValue;
                long longValue = 0;
                // These entries are looked up by index below: index 3 is "datetime" and index 5 is
                // "long".
                string[] columnTypes = "decimal,double,int,datetime,string,long".Split(',').ToList().ToArray();
                string textDateTime = "This has been an appointment for Oct 23, 2024 1500 that actually started at October 23, 24 15:06 or even 12/19/2024 Appointment Time: 02:00PM";
                Regex dates = new Regex(DATE_TIME_REGEX);
                var datesMatches = dates.Matches(textDateTime);
                var datesMatches_Dates = Regex.Matches(textDateTime, DATE_REGEX);
                var datesMatches_Times = Regex.Matches(textDateTime, TIME_REGEX);
                // Every cell of every column is classified, so the work grows with rows times
                // columns. The city checks also scan the whole address list for each text cell.
                foreach (DataColumn dc in table.Columns)
                {
                    var colName = dc.ColumnName.Trim();

                    // Parses every cell of the column. Anything that fails to parse, or parses to
                    // 12/31/1899 or earlier, is dropped.
                    var fixDates = table.AsEnumerable().Select(ro => new { ro, controlDate = new DateTime(1899, 12, 31) }).Select(a => new { a, _date = DateTime.TryParse(a.ro[colName].ToString(), out DateTime _date) ? _date : a.controlDate }).Where(a => { var _date = a._date; return _date > a.a.controlDate; }).Select(a => new { dateText = a._date.ToString("MM/dd/yyyy"), timeText = a._date.ToString("hh:mm:ss tt"), dateTimeText = a._date.ToString("MM/dd/yyyy hh:mm:ss tt") }).ToList();
                    // True when every cell of the column that parses as a date shares one
                    // formatted time of day, as in a column of plain dates that all read 12:00:00
                    // AM. It is false when no cell in the column parses.
                    var fixDatesCheckDate = fixDates.Where(a => !string.IsNullOrWhiteSpace(a.timeText)).GroupBy(a => a.timeText).Select(a => a.Key).ToList().Count == 1;
                    // True when every parsed cell shares one date. A column of bare times
                    // qualifies, because each time parses onto the current date.
                    var fixDatesCheckTime = fixDates.Where(a => !string.IsNullOrWhiteSpace(a.dateText)).GroupBy(a => a.dateText).Select(a => a.Key).ToList().Count == 1;
                    var fixDatesCheckDateTime1 = fixDates.Where(a => !string.IsNullOrWhiteSpace(a.dateText)).GroupBy(a => a.dateTimeText).Select(a => a.Key).ToList().Count;

                    for (int index = 0; index < table.Rows.Count; index++)
                    {
                        // A DBNull cell reads as empty text here.
                        var colValue = table.Rows[index][colName].ToString();



                        // The order of the tests decides the type. Plain numbers such as "123.45"
                        // or "1,234" are decimal, with the "long" flag added for whole numbers
                        // like "1234". Text that decimal rejects but double accepts, such as
                        // "1.5E3", is double. Blank text fails every numeric and date parse and
                        // lands in the string branch.
                        if (decimal.TryParse(colValue, out numDecimal))
                        {
                            dataFound.Add((colName, numDecimal, "decimal", long.TryParse(colValue, out longValue) ? "long" : "", colName + "__" + "decimal"));
                        }
                        else if (double.TryParse(colValue, out numDouble))
                        {
                            dataFound.Add((colName, numDouble, "double", long.TryParse(colValue, out longValue) ? "long" : "", colName + "__" + "double"));
                        }
                        else if (int.TryParse(colValue, out numInt))
                        {
                            dataFound.Add((colName, numInt, "int", "long", colName + "_" + "int"));
                        }
                        else if (DateTime.TryParse(colValue, out DateValue) || DateTime.TryParse(colValue.Split(' ').FirstOrDefault(), out AmbiguousDateValue))
                        {
                            var tempColValue = colValue;
                            var parseableTime = Regex.IsMatch(tempColValue, TIME_REGEX);
                            var parseabledate = Regex.IsMatch(tempColValue, DATE_REGEX);
                            var parseabledateTime = Regex.IsMatch(tempColValue.ToUpper(), DATE_TIME_REGEX);


                            // If every parsed cell in the column shares one time of day and this
                            // cell does not match TIME_REGEX, the parsed date is stored as
                            // MM/dd/yyyy. If every parsed cell shares one date and this cell does
                            // match TIME_REGEX, the time is stored in 24-hour HH:mm:ss form, so a
                            // 2:15 PM value becomes 14:15:00. Any other date-like cell keeps its
                            // raw text under DateTime.
                            if (fixDatesCheckDate && !parseableTime)
                            {
                                tempColValue = DateValue.ToString("MM/dd/yyyy");
                                dataFound.Add((colName, tempColValue, "Date", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "Date"));
                            }
                            else if (fixDatesCheckTime && parseableTime == true)
                            {
                                tempColValue = DateValue.ToString("HH:mm:ss");
                                dataFound.Add((colName, tempColValue, "Time", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "Time"));
                            }
                            else
                            {
                                dataFound.Add((colName, tempColValue, "DateTime", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "DateTime"));
                            }
                        }
                        else 
                        {

                            // Every text cell is first recorded as "string". The checks below can
                            // add more entries for the same cell under City, State or CityState
                            // keys.
                            var tempColValue = colValue;
                            dataFound.Add((colName, tempColValue, "string", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "string"));

                            // Normalizes the text for place-name matching. Commas and periods
                            // become spaces, the text is uppercased, runs of spaces collapse to
                            // one, and leading ST and FT words are expanded. For example, "St.
                            // Louis, MO" becomes "SAINT LOUIS MO".
                            var testString = tempColValue.Replace(",", " ").ToUpper().Trim();
                            testString = Regex.Replace(testString, @"[\.\,]", " ").ToUpper().Trim();
                            testString = Regex.Replace(testString, @"[\s]{2,}", " "); // Replace multiple spaces with a single space
                            testString = Regex.Replace(testString, @"\b(ST )", "SAINT "); // Replace ST or st with SAINT
                            testString = Regex.Replace(testString, @"\b(FT )", "FORT "); // Replace FT or ft with FORT
                            var isHutchinsTX = tempColValue.ToUpper() == "Hutchins,TX".ToUpper();
                            List<US_Addresses> returnUSStates = new List<US_Addresses>();

                            // A cell looks like city and state when it has at least two words, one
                            // of them two letters long, and some address's "CITY ST" or "CITY
                            // STATENAME" text appears anywhere in it. For example, "SAINT LOUIS
                            // MO" matches an address whose City is Saint Louis and whose State is
                            // MO.
                            bool looksLikeCityState = testString.Split(' ').Length > 1 && testString.Split(' ').Where(a => a.Trim().Length == 2).Count() > 0 && addressesREADandVALIDATE.Select(addr => new { addr, cityState = (addr.City + " " + addr.State).ToUpper() }).Select(a => new { a, cityStateFull = (a.addr.City + " " + a.addr.State_Full).ToUpper() }).Where(a => testString.StartsWith(a.a.cityState) || testString.StartsWith(a.cityStateFull) || testString.EndsWith(a.a.cityState) || testString.EndsWith(a.cityStateFull) || testString.Contains(a.a.cityState) || testString.Contains(a.cityStateFull)).Select(a => a.a.addr).ToList().Count() > 0;
                            // A cell looks like a state only when it is a single two-letter word
                            // that contains some address's state abbreviation or full state name.
                            // "TX" qualifies; "TEXAS" does not, because it is longer than two
                            // letters.
                            bool looksLikeState = testString.Split(' ').Length == 1 && testString.Split(' ').Where(a => a.Length == 2).Count() > 0 && addressesREADandVALIDATE.Select(addr => new { addr, stateExists = (addr.State ?? "").ToUpper() }).Select(a => new { a, stateExists_Full = (a.addr.State_Full ?? "").ToUpper() }).Where(a => testString.StartsWith(a.a.stateExists) || testString.StartsWith(a.stateExists_Full) || testString.EndsWith(a.a.stateExists) || testString.EndsWith(a.stateExists_Full) || testString.Contains(a.a.stateExists) || testString.Contains(a.stateExists_Full)).Select(a => a.a.addr).ToList().Count() > 0;

                            if (looksLikeCityState)
                            {
                                dataFound.Add((colName, tempColValue, "CityState", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "CityState"));
                            }

                            if (looksLikeState)
                            {
                                dataFound.Add((colName, tempColValue, "State", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "State"));
                            }
                            // The city lookup runs only on normalized text longer than two
                            // characters that does not parse as a double, an int or a date. It
                            // matches when any address's city text appears anywhere in the cell.
                            if (!string.IsNullOrWhiteSpace(testString) && testString.Length > 2 && !double.TryParse(testString, out var testDouble) && !int.TryParse(testString, out var testint) && !DateTime.TryParse(testString, out var testDateTime))
                            {
                                bool looksLikeCity = addressesREADandVALIDATE.Select(addr => (addr.City ?? "").ToUpper()).Where(a => testString.StartsWith(a) || testString.EndsWith(a) || testString.Contains(a)).ToList().Count > 0;
                                if (looksLikeCity)
                                {
                                    dataFound.Add((colName, tempColValue, "City", long.TryParse(tempColValue, out longValue) ? "long" : "", colName + "__" + "City"));
                                }
                            }
                        }
                    }
                        Console.WriteLine(" ********************************************* " + "\n");
                }
                Console.WriteLine("\n\n***** ROW DATA *****\n\n");
                // Prints every classified cell, which shows how each column was typed.
                foreach (var (item1, item2, item3, item4, item5) in dataFound)
                {
                    Console.WriteLine(string.Format("Column: {0} | Text: {1} | Type: {2} | Type2: {3}", item1, item2, item3, item4));
                }
                var allColumnNames = table.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();

                // Lists the distinct column/type keys in the order first seen, which follows
                // spreadsheet column order and then row order within each column. This order
                // decides which candidate wins in every pick below.
                var setColumns = dataFound.GroupBy(a => a.Item5).Select(a => a.Key).ToList();


                List<string> extraDataColumns = new List<string>();

                // Turns each key into "column|type" text in extraDataColumns. A column can appear
                // more than once here: a numeric column with some blank cells yields both
                // "Amount|decimal" and "Amount|string", because the blank cells fall to the string
                // branch.
                foreach (var strColKey in setColumns)
                {
                    string[] splitColKey = strColKey.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                    string strCol = splitColKey.FirstOrDefault();
                    var grp = dataFound.Where(a => a.Item5 == strColKey).ToList();
                    var typeFound = splitColKey.LastOrDefault();
                    // A group becomes long only when all of its entries carry the long flag. For
                    // example, "Unit" cells 101, 102 and 103 give "Unit|long", but one "101.5"
                    // among them leaves the group as "Unit|decimal" through the final branch.
                    if (grp.Count == grp.Where(a => a.Item4 == columnTypes[5] || a.Item3 == "long").Count()) // LONG
                    {
                        extraDataColumns.Add(strCol + "|" + columnTypes[5]);
                    }
                    else if (grp.Count == grp.Where(a => a.Item3 == columnTypes[3] || a.Item3 == "Date").Count()) // Date
                    {
                        extraDataColumns.Add(strCol + "|" + "Date");
                    }
                    else if (grp.Count == grp.Where(a => a.Item3 == "Time").Count()) // Time
                    {
                        extraDataColumns.Add(strCol + "|" + "Time");
                    }
                    else if (grp.Count == grp.Where(a => a.Item3 == columnTypes[3] || a.Item3 == "DateTime").Count()) // DateTime
                    {
                        extraDataColumns.Add(strCol + "|" + "DateTime");
                    }
                    else // string
                    {
                        // Any other group keeps the type from its key, such as decimal, double,
                        // string, City, State or CityState.
                        extraDataColumns.Add(strCol + "|" + typeFound);
                    }
                }

            
                // Each variable ends up holding the chosen column name for one field. An empty or
                // null value means no column was found, and that field is not read from the rows.
                var dateColumn = "";
                var timeColumn = "";
                var cardNumberColumn = "";
                var fuelAmountColumn = "";
                var fuelQuantityColumn = "";
                var reeferAmountColumn = "";
                var reeferQuantityColumn = "";
                var defAmountColumn = "";
                var defQuantityColumn = "";
                var oilAmountColumn = "";
                var oilQuantityColumn = "";
                var cashAdvanceColumn = "";
                var transactionFeeColumn = "";
                var cityColumn = "";
                var stateColumn = "";
                var productColumn = "";
                var DRIVER_NAME_COLUMN = "";
                var driverIdColumn = "";
                var truckColumn = "";
                var vendorColumn = "";
                var miscColumn = "";

                var allDateCols = extraDataColumns.Where(a => a.EndsWith("|DateTime")).ToList();
                var allDateCols2 = extraDataColumns.Where(a => a.EndsWith("|Date")).ToList();
                // A date-only column wins. Otherwise the first combined date-time column supplies
                // the date; with neither kind present, dateColumn becomes null and no date is
                // read.
                if (allDateCols2.Count > 0)
                {
                    dateColumn = allDateCols2.FirstOrDefault()?.Replace("|Date", "");
                }
                else
                {
                    dateColumn = allDateCols.FirstOrDefault()?.Replace("|DateTime", "");
                }

                var allTimeCols = extraDataColumns.Where(a => a.EndsWith("|Time")).ToList();
                // A time-only column wins. Otherwise the same first date-time column that can
                // supply the date also supplies the time, and the row normalization below extracts
                // each part from that shared text.
                if (allTimeCols.Count > 0)
                {
                    timeColumn = allTimeCols.FirstOrDefault()?.Replace("|Time", "");
                }
                else
                {
                    timeColumn = allDateCols.FirstOrDefault()?.Replace("|DateTime", "");
                }

                // The product description comes from the first column that is listed among the
                // card source columns and whose cells were typed string. This runs before the card
                // list is deduplicated and pruned below.
                var allProductCols = extraDataColumns.Where(a => Card_SOURCE_COLUMNS.GroupBy(c => c).Select(c => c.Key).ToList().Contains(a.Split('|').FirstOrDefault()) && (a.ToLower().Contains("|string"))).ToList();
                if (allProductCols.Count > 0)
                {
                    productColumn = allProductCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }

                // "Vendor_Name" is always a candidate alongside the configured vendor fields.
                // Appending "|" to both sides of the comparison keeps the match on whole column
                // names, and the first vendor column in extraDataColumns order wins.
                Vendor_Name_SOURCE_COLUMNS.Add("Vendor_Name");
                Vendor_Name_SOURCE_COLUMNS = Vendor_Name_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Vendor_Name_SOURCE_COLUMNS = Vendor_Name_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                vendorColumn = extraDataColumns.Where(a => Vendor_Name_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList().FirstOrDefault()?.Split('|')?.FirstOrDefault();

                Card_SOURCE_COLUMNS = Card_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                // These three names are never taken as the card number. List.Remove drops only the
                // first occurrence of a name, which is enough after the deduplication above.
                foreach (var nonCardCol in "Driver,TransactionID,Driver ID".Split(',').ToList())
                {
                    Card_SOURCE_COLUMNS.Remove(nonCardCol);
                }
                Card_SOURCE_COLUMNS = Card_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                var allCardCols = extraDataColumns.Where(a => Card_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                // A single candidate entry is taken as it is. With several, the first entry whose
                // "column|type" text contains "card" in any letter case wins, otherwise the first
                // entry. A single column typed two ways counts as two entries here.
                if (allCardCols.Count == 1)
                {
                    cardNumberColumn = allCardCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }
                else if (allCardCols.Count > 1)
                {
                    cardNumberColumn = allCardCols.Where(a => a.ToLower().Contains("card")).FirstOrDefault()?.Split('|')?.FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(cardNumberColumn))
                    {
                        cardNumberColumn = allCardCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                    }
                }
                // As a last resort, when any key begins with "Driver ID", the column named exactly
                // "Driver ID" supplies the card number, even though that name was removed from the
                // card candidates above.
                if (string.IsNullOrWhiteSpace(cardNumberColumn))
                {
                    if (extraDataColumns.Where(a => a.StartsWith("Driver ID")).Count() > 0)
                    {
                        cardNumberColumn = "Driver ID";
                    }
                }

                var allStateCols = extraDataColumns.Where(a => a.ToLower().EndsWith("|state")).ToList();
                var allCityStateCols = extraDataColumns.Where(a => a.ToLower().EndsWith("|citystate")).ToList();
                var allCityCols = extraDataColumns.Where(a => a.ToLower().EndsWith("|city")).ToList();
                List<(int, int, string, string)> exactCityStateMatches = new List<(int, int, string, string)>();
                List<(int, int, string, string)> partialCityStateMatches = new List<(int, int, string, string)>();
                // City and state are paired only when at least one State-typed column and one
                // City-typed column exist. The first state column is tried against every city
                // column.
                if (allStateCols.Count > 0 && allCityCols.Count > 0)
                {
                    var stateCol = allStateCols.FirstOrDefault().Split('|').FirstOrDefault();
                    foreach (var cityColKey in allCityCols)
                    {
                        int rowsToCheck = rowCount;
                        int exactCount = 0;
                        int partialCount = 0;
                        var cityCol = cityColKey.Split('|').FirstOrDefault();
                        string cityStateText = "";
                        // For each row, the city and state text is joined with a space and
                        // compared with every address. An exact match of "CITY ST" or "CITY
                        // STATENAME" counts as exact; otherwise containing either form counts as
                        // partial. For example, "DALLAS TX" is exact against an address of
                        // Dallas/TX, while "DALLAS TX 75201" is only partial. Rows where both
                        // cells are blank are skipped.
                        for (int rowIndex = 0; rowIndex < rowsToCheck; rowIndex++)
                        {
                            cityStateText = table.Rows[rowIndex][cityCol].ToString().Trim() + " " + table.Rows[rowIndex][stateCol].ToString().Trim();
                            if (!string.IsNullOrWhiteSpace(cityStateText))
                            {
                                string testString = cityStateText.Trim().ToUpper();
                                if (addressesREADandVALIDATE.Select(addr => new { addr, cityState = (addr.City + " " + addr.State).ToUpper() }).Select(a => new { a, cityStateFull = (a.addr.City + " " + a.addr.State_Full).ToUpper() }).Where(a => testString == a.a.cityState || testString == a.cityStateFull).Select(a => a.a.addr).ToList().Count > 0)
                                {
                                    exactCount++;
                                }
                                else if (addressesREADandVALIDATE.Select(addr => new { addr, cityState = (addr.City + " " + addr.State).ToUpper() }).Select(a => new { a, cityStateFull = (a.addr.City + " " + a.addr.State_Full).ToUpper() }).Where(a => testString.StartsWith(a.a.cityState) || testString.StartsWith(a.cityStateFull) || testString.EndsWith(a.a.cityState) || testString.EndsWith(a.cityStateFull) || testString.Contains(a.a.cityState) || testString.Contains(a.cityStateFull)).Select(a => a.a.addr).ToList().Count > 0)
                                {
                                    partialCount++;
                                }
                            }
                        }
                        exactCityStateMatches.Add((exactCount, rowsToCheck, cityCol, stateCol));
                        partialCityStateMatches.Add((partialCount, rowsToCheck, cityCol, stateCol));
                        // A city column with partial matches on at least half the rows is taken
                        // provisionally; 5 of 10 rows is enough. A later column that also meets
                        // the bar replaces an earlier one, and the best-count choice below can
                        // override both.
                        if (rowsToCheck * 0.5 <= partialCount)
                        {
                            cityColumn = cityCol;
                            stateColumn = stateCol;
                        }
                    }
                }
                // An empty list yields the default tuple, whose count is 0, so neither branch
                // below fires. The city column with the most exact matches wins whenever it has
                // any; the partial count decides only when no row matched exactly.
                var bestPartialMatch = partialCityStateMatches.OrderByDescending(x => x.Item1).FirstOrDefault();
                var bestExactMatch = exactCityStateMatches.OrderByDescending(x => x.Item1).FirstOrDefault();
                if (bestExactMatch.Item1 > 0)
                {
                    cityColumn = bestExactMatch.Item3;
                    stateColumn = bestExactMatch.Item4;
                }
                else if (bestPartialMatch.Item1 > 0)
                {
                    cityColumn = bestPartialMatch.Item3;
                    stateColumn = bestPartialMatch.Item4;
                }
                if (allCityStateCols.Count > 0)
                {
                    // Runs only when a combined city/state column exists and no separate city and
                    // state pair was settled. Two new columns are added and filled row by row from
                    // the first combined column.
                    if (cityColumn == "" || stateColumn == "")
                    {
                        var cityStateCol = allCityStateCols.FirstOrDefault()?.Split('|').FirstOrDefault()?.Trim();
                        cityColumn = "NEW_CITY_COL";
                        stateColumn = "NEW_STATE_COL";
                        if (!table.Columns.Contains(cityColumn))
                        {
                            table.Columns.Add(cityColumn, typeof(string));
                        }
                        if (!table.Columns.Contains(stateColumn))
                        {
                            table.Columns.Add(stateColumn, typeof(string));
                        }
                        foreach (DataRow cityStateRow in table.AsEnumerable())
                        {
                            // Uses the same normalization as the cell classification, except that
                            // apostrophes also become spaces. For example, "Ft. Worth, TX" becomes
                            // "FORT WORTH TX".
                            var testString = cityStateRow[cityStateCol].ToString().Trim().ToUpper();
                            testString = Regex.Replace(testString, @"[\.\,\']", " ").ToUpper().Trim();
                            testString = Regex.Replace(testString, @"[\s]{2,}", " ");
                            testString = Regex.Replace(testString, @"\b(ST )", "SAINT ");
                            testString = Regex.Replace(testString, @"\b(FT )", "FORT ");
                            // The first address whose city-and-state text appears in the cell
                            // supplies both the city and the state abbreviation. Failing that, a
                            // state abbreviation or full state name preceded by a space sets the
                            // state, and the whole normalized text is stored as the city. If
                            // neither matches, both new cells are left unset for that row.
                            var cityStateFound = addressesREADandVALIDATE.Select(addr => new { addr, cityState = (addr.City + " " + addr.State).ToUpper() }).Select(a => new { a, cityStateFull = (a.addr.City + " " + a.addr.State_Full).ToUpper() }).Where(a => testString.StartsWith(a.a.cityState) || testString.StartsWith(a.cityStateFull) || testString.EndsWith(a.a.cityState) || testString.EndsWith(a.cityStateFull) || testString.Contains(a.a.cityState) || testString.Contains(a.cityStateFull)).Select(a => a.a.addr).ToList();
                            var stateFound = addressesREADandVALIDATE.Select(addr => new { addr, state = (" " + addr.State).ToUpper() }).Select(a => new { a, stateFull = (" " + a.addr.State_Full).ToUpper() }).Where(a => testString.StartsWith(a.a.state) || testString.StartsWith(a.stateFull) || testString.EndsWith(a.a.state) || testString.EndsWith(a.stateFull) || testString.Contains(a.a.state) || testString.Contains(a.stateFull)).Select(a => a.a.addr).ToList();
                            if (cityStateFound.Count > 0)
                            {
                                cityStateRow[cityColumn] = cityStateFound.FirstOrDefault()?.City;
                                cityStateRow[stateColumn] = cityStateFound.FirstOrDefault()?.State;
                            }
                            else if (stateFound.Count > 0)
                            {
                                cityStateRow[cityColumn] = testString;
                                cityStateRow[stateColumn] = stateFound.FirstOrDefault()?.State;
                            }
                        }
                    }
                }

                Fuel_Galons_SOURCE_COLUMNS = Fuel_Galons_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Fuel_Amount_SOURCE_COLUMNS = Fuel_Amount_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();

                // A name listed both as gallons and as fuel amount is kept only as gallons, so the
                // same column cannot be read as both the quantity and the dollar amount.
                foreach (var fuel_Galon_Col in Fuel_Galons_SOURCE_COLUMNS)
                {
                    Fuel_Amount_SOURCE_COLUMNS.Remove(fuel_Galon_Col);
                }
                Fuel_Galons_SOURCE_COLUMNS = Fuel_Galons_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                Fuel_Amount_SOURCE_COLUMNS = Fuel_Amount_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                // Gallon candidates whose name contains "price" in any letter case are dropped, so
                // a price-per-gallon column is not taken as the quantity.
                var allFuelGallonCols = Fuel_Galons_SOURCE_COLUMNS.Where(a =>  !a.ToLower().Contains("price")).ToList();
                Fuel_Galons_SOURCE_COLUMNS = allFuelGallonCols;

                var allFuelQtyCols = extraDataColumns.Where(a => Fuel_Galons_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                var allFuelAmtCols = extraDataColumns.Where(a => Fuel_Amount_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();

                // For each field, the first matching column in extraDataColumns order wins. A
                // column typed more than one way can match through any of its entries.
                fuelQuantityColumn = allFuelQtyCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                fuelAmountColumn = allFuelAmtCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                TrailerFuel_Galons_SOURCE_COLUMNS = TrailerFuel_Galons_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                TrailerFuel_Amount_SOURCE_COLUMNS = TrailerFuel_Amount_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                // A column named "Amt" is never taken as reefer gallons, even when it is
                // configured for that group.
                TrailerFuel_Galons_SOURCE_COLUMNS.Remove("Amt");
                TrailerFuel_Galons_SOURCE_COLUMNS = TrailerFuel_Galons_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                TrailerFuel_Amount_SOURCE_COLUMNS = TrailerFuel_Amount_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                // Reefer (trailer fuel) columns are used only when they were typed decimal, or long
                // for whole numbers.
                var allTrailerGallCol = extraDataColumns.Where(a => TrailerFuel_Galons_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && (a.ToLower().Contains("|decimal") || a.ToLower().Contains("|long"))).ToList();
                var allTrailerDollCol = extraDataColumns.Where(a => TrailerFuel_Amount_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && (a.ToLower().Contains("|decimal") || a.ToLower().Contains("|long"))).ToList();

                reeferQuantityColumn = allTrailerGallCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                reeferAmountColumn = allTrailerDollCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                DEF_Galons_SOURCE_COLUMNS = DEF_Galons_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                DEF_Dollars_SOURCE_COLUMNS = DEF_Dollars_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                DEF_Galons_SOURCE_COLUMNS = DEF_Galons_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                DEF_Dollars_SOURCE_COLUMNS = DEF_Dollars_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                // DEF columns, and the oil columns below, are picked only through non-text
                // entries. A column whose cells are all text is skipped, while a column of numbers
                // with a few blanks still qualifies through its numeric entry.
                var allDEFGallCol = extraDataColumns.Where(a => DEF_Galons_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && !(a.ToLower().Contains("|string"))).ToList();
                var allDEFDollCol = extraDataColumns.Where(a => DEF_Dollars_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && !(a.ToLower().Contains("|string"))).ToList();

                defQuantityColumn = allDEFGallCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                defAmountColumn = allDEFDollCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                Oil_Galons_SOURCE_COLUMNS = Oil_Galons_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Oil_Amount_SOURCE_COLUMNS = Oil_Amount_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Oil_Galons_SOURCE_COLUMNS = Oil_Galons_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                Oil_Amount_SOURCE_COLUMNS = Oil_Amount_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                var allOilGallCol = extraDataColumns.Where(a => Oil_Galons_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && !(a.ToLower().Contains("|string"))).ToList();
                var allOilDollCol = extraDataColumns.Where(a => Oil_Amount_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|") && !(a.ToLower().Contains("|string"))).ToList();

                oilQuantityColumn = allOilGallCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                oilAmountColumn = allOilDollCol.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                Advance_SOURCE_COLUMNS = Advance_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Advance_SOURCE_COLUMNS = Advance_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                // Cash advance and transaction fee columns are matched on name alone, whatever the
                // cell type.
                var allCashCols = extraDataColumns.Where(a => Advance_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();

                cashAdvanceColumn = allCashCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                Transaction_Fee_SOURCE_COLUMNS = Transaction_Fee_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();

                // A column named "Transaction" is never read as the fee.
                Transaction_Fee_SOURCE_COLUMNS.Remove("Transaction");
                Transaction_Fee_SOURCE_COLUMNS = Transaction_Fee_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                var allTransFeeCols = extraDataColumns.Where(a => Transaction_Fee_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();

                transactionFeeColumn = allTransFeeCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();

                // "Driver" is always a driver-name candidate alongside the configured names.
                DriverName_SOURCE_COLUMNS.Add("Driver");
                
                DriverName_SOURCE_COLUMNS = DriverName_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                DriverName_SOURCE_COLUMNS = DriverName_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                var allDriverCols = extraDataColumns.Where(a => DriverName_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                if (allDriverCols.Count > 0)
                {
                    DRIVER_NAME_COLUMN = allDriverCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }

                DriverID_SOURCE_COLUMNS = DriverID_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                DriverID_SOURCE_COLUMNS = DriverID_SOURCE_COLUMNS.Select(a => a + "|").ToList();

                var allDriverIdCols = extraDataColumns.Where(a => DriverID_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                if (allDriverIdCols.Count > 0)
                {
                    // The driver ID column must be typed int or long. Otherwise driverIdColumn
                    // stays null and no driver number is read.
                    driverIdColumn = allDriverIdCols.Where(a => a.Split('|').LastOrDefault() == "int" || a.Split('|').LastOrDefault() == "long").FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }

                TruckID_SOURCE_COLUMNS = TruckID_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                TruckID_SOURCE_COLUMNS = TruckID_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                var allTruckCols = extraDataColumns.Where(a => TruckID_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                if (allTruckCols.Count > 0)
                {
                    truckColumn = allTruckCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }

                Miscellaneous_SOURCE_COLUMNS = Miscellaneous_SOURCE_COLUMNS.GroupBy(a => a).Select(a => a.Key).ToList();
                Miscellaneous_SOURCE_COLUMNS = Miscellaneous_SOURCE_COLUMNS.Select(a => a + "|").ToList();
                // Only the first misc column fills the record's own misc field. Each further misc
                // column can add an extra record in the row loop below.
                var allMiscCols = extraDataColumns.Where(a => Miscellaneous_SOURCE_COLUMNS.Contains(a.Split('|').FirstOrDefault() + "|")).ToList();
                if (allMiscCols.Count > 0)
                {
                    miscColumn = allMiscCols.FirstOrDefault()?.Split('|')?.FirstOrDefault();
                }

                List<FuelDataFromSpreadsheet> spreadsheetData = new()
                    ;
                // Builds one record per table row. Each field holds the raw cell text of its
                // chosen column; fields whose column was not found are not assigned.
                foreach (DataRow dr in table.AsEnumerable())
                {
                    FuelDataFromSpreadsheet sheetRow = new FuelDataFromSpreadsheet();

                    if (!string.IsNullOrWhiteSpace(cardNumberColumn))
                    {
                        sheetRow.CARD_NUMBER_COLUMN = dr[cardNumberColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(dateColumn))
                    {
                        sheetRow.DATE_COLUMN = dr[dateColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(timeColumn))
                    {
                        sheetRow.TIME_COLUMN = dr[timeColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(fuelQuantityColumn))
                    {
                        sheetRow.FUEL_QTY_COLUMN = dr[fuelQuantityColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(fuelAmountColumn))
                    {
                        sheetRow.FUEL_AMT_COLUMN = dr[fuelAmountColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(reeferQuantityColumn))
                    {
                        sheetRow.REEFER_QTY_COLUMN = dr[reeferQuantityColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(reeferAmountColumn))
                    {
                        sheetRow.REEFER_AMT_COLUMN = dr[reeferAmountColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(defQuantityColumn))
                    {
                        sheetRow.DEF_QTY_COLUMN = dr[defQuantityColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(defAmountColumn))
                    {
                        sheetRow.DEF_AMT_COLUMN = dr[defAmountColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(oilQuantityColumn))
                    {
                        sheetRow.OIL_QTY_COLUMN = dr[oilQuantityColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(oilAmountColumn))
                    {
                        sheetRow.OIL_AMT_COLUMN = dr[oilAmountColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(cashAdvanceColumn))
                    {
                        sheetRow.CASH_ADVANCE_COLUMN = dr[cashAdvanceColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(transactionFeeColumn))
                    {
                        sheetRow.TRANSACTION_FEE_COLUMN = dr[transactionFeeColumn].ToString(); ;
                    }
                    
                    if (!string.IsNullOrWhiteSpace(cityColumn))
                    {
                        sheetRow.CITY_COLUMN = dr[cityColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(stateColumn))
                    {
                        sheetRow.STATE_COLUMN = dr[stateColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(productColumn))
                    {
                        sheetRow.PRODUCT_DESCRIPTION_COLUMN = dr[productColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(driverIdColumn)) // Driver ID
                    {
                        sheetRow.DRIVER_NUMBER_COLUMN = dr[driverIdColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(DRIVER_NAME_COLUMN))
                    {
                        sheetRow.DRIVER_NAME_COLUMN = dr[DRIVER_NAME_COLUMN].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(truckColumn))
                    {
                        sheetRow.TRUCK_NUMBER_COLUMN = dr[truckColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(vendorColumn))
                    {
                        sheetRow.VENDOR_NAME_COLUMN = dr[vendorColumn].ToString(); ;
                    }
                    if (!string.IsNullOrWhiteSpace(miscColumn))
                    {
                        sheetRow.MISCELLANEOUS_COLUMN = dr[miscColumn].ToString(); ;
                    }
                    
                    spreadsheetData.Add(sheetRow);

                    // For each misc column after the first, a cell whose digits and dots parse to
                    // a non-zero amount adds a separate record; for example, "$12.50" reads as
                    // 12.50. The new record copies the card, date, time, city, state, driver
                    // number and name, truck and vendor fields. Its fuel quantity and amount are
                    // set to "0", so its fuel line converts to 0 dollars and is dropped during
                    // itemizing.
                    if (allMiscCols.Count > 1)
                    {
                        for (int ii = 1; ii < allMiscCols.Count; ii++)
                        {
                            var miscCol = allMiscCols[ii].Split('|').FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(miscCol))
                            { 
                                var miscTransValue = dr[miscCol].ToString();
                                if (!string.IsNullOrWhiteSpace(miscTransValue))
                                {
                                    decimal miscAmount = 0;
                                    decimal.TryParse(Regex.Replace(miscTransValue, @"([^0-9\.])", ""), out miscAmount);
                                    if (miscAmount != 0)
                                    {
                                        FuelDataFromSpreadsheet miscTransaction = new FuelDataFromSpreadsheet();
                                        miscTransaction.MISCELLANEOUS_COLUMN = miscTransValue;
                                        miscTransaction.CARD_NUMBER_COLUMN = sheetRow.CARD_NUMBER_COLUMN;
                                        miscTransaction.DATE_COLUMN = sheetRow.DATE_COLUMN;
                                        miscTransaction.TIME_COLUMN = sheetRow.TIME_COLUMN;
                                        miscTransaction.CITY_COLUMN = sheetRow.CITY_COLUMN;
                                        miscTransaction.STATE_COLUMN = sheetRow.STATE_COLUMN;
                                        miscTransaction.DRIVER_NUMBER_COLUMN = sheetRow.DRIVER_NUMBER_COLUMN;
                                        miscTransaction.DRIVER_NAME_COLUMN = sheetRow.DRIVER_NAME_COLUMN;
                                        miscTransaction.TRUCK_NUMBER_COLUMN = sheetRow.TRUCK_NUMBER_COLUMN;
                                        miscTransaction.VENDOR_NAME_COLUMN = sheetRow.VENDOR_NAME_COLUMN;
                                        miscTransaction.FUEL_QTY_COLUMN = "0";
                                        miscTransaction.FUEL_AMT_COLUMN = "0";
                                        spreadsheetData.Add(miscTransaction);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (var fuelRow in spreadsheetData)
                {
                    // Dates are rewritten as MM/dd/yyyy, or left blank when they do not parse.
                    var parseDate = DateTime.TryParse(fuelRow.DATE_COLUMN, out var refDate) ? refDate.ToString("MM/dd/yyyy") : "";
                    var parseTime = DateTime.TryParse(fuelRow.TIME_COLUMN.ToUpper(), out var refTime) ? refTime.ToString("HH:mm:ss") : DateTime.TryParse(fuelRow.TIME_COLUMN.ToUpper().Split(' ').FirstOrDefault(), out var refTimeAlt) ? refTimeAlt.ToString("HH:mm:ss") : "";
                    // The stored time comes from the first h:mm match, with optional seconds and
                    // AM/PM, parsed and written as 24-hour time. For example, "01/05/2024 02:15
                    // PM" yields "02:15 PM" and then "14:15:00". With no match, the time is blank.
                    parseTime = DateTime.TryParse(Regex.Match(fuelRow.TIME_COLUMN.ToUpper(), @"\d{1,2}\:\d{2}\s?(AM|PM)?\:?(\d{2})?\s?(AM|PM)?")?.Value?.Trim(), out var refTimeAltAlt) ? refTimeAltAlt.ToString("HH:mm:ss") : "";


                    var maxDigits = 5;
                    // Card numbers keep only letters and digits, then their last five characters,
                    // left-padded with zeros. For example, "7083-0501-2345-6789" becomes "56789"
                    // and "123" becomes "00123". Blank input stays blank.
                    var desiredNumber = Regex.Replace(fuelRow.CARD_NUMBER_COLUMN.Trim(), "[^0-9A-Za-z]", "");

                    if (!string.IsNullOrWhiteSpace(desiredNumber))
                    {
                        if (desiredNumber.Length > maxDigits)
                        {
                            desiredNumber = desiredNumber.Substring(desiredNumber.Length - maxDigits, maxDigits);
                        }

                        while (desiredNumber.Length < maxDigits)
                        {
                            desiredNumber = "0" + desiredNumber;
                        }
                    }

                    fuelRow.DATE_COLUMN = parseDate;
                    fuelRow.TIME_COLUMN = parseTime;
                    fuelRow.CARD_NUMBER_COLUMN = desiredNumber;
                    // Text fields are uppercased so later comparisons and grouping see one
                    // spelling whatever the letter case in the spreadsheet.
                    fuelRow.VENDOR_NAME_COLUMN = fuelRow.VENDOR_NAME_COLUMN?.ToUpper();
                    fuelRow.CITY_COLUMN = fuelRow.CITY_COLUMN?.ToUpper();
                    fuelRow.STATE_COLUMN = fuelRow.STATE_COLUMN?.ToUpper();
                    fuelRow.PRODUCT_DESCRIPTION_COLUMN = fuelRow.PRODUCT_DESCRIPTION_COLUMN?.ToUpper();
                    fuelRow.DRIVER_NUMBER_COLUMN = fuelRow.DRIVER_NUMBER_COLUMN?.ToUpper();
                    fuelRow.DRIVER_NAME_COLUMN = fuelRow.DRIVER_NAME_COLUMN?.ToUpper();
                    fuelRow.TRUCK_NUMBER_COLUMN = fuelRow.TRUCK_NUMBER_COLUMN?.ToUpper();


                }


            List<FuelItemizedTransactions> formattedItemizedTransactions = new()
                ;

            // Each ledger account is found by its ExpenseLedger name, compared trimmed and
            // ignoring letter case. When no parameter carries that name, the variable is null.
            FuelCardParameters fuelTruckLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Fuel - Truck".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters fuelTrailerledgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Fuel - Trailer".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters defTruckLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "DEF - Truck".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters oilLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Oil".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters cashAdvancedLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Cash Advance".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters miscellaneousLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Miscellaneous".ToUpper().Trim()).FirstOrDefault();
            FuelCardParameters transactionFeeLedgerAcct = fuelCalLedgerAccts.Where(a => a.ExpenseLedger.ToUpper().Trim() == "Transaction Fee".ToUpper().Trim()).FirstOrDefault();

                // Strips every character except digits and dots before parsing, so "$1,234.56"
                // gives 1234.56. Blank or unparseable text gives 0.
                Func<object, double> ConvertToDouble = (doubleValueObject) =>
                {
                    double amt = 0;
                    string possibleDoubleVal = doubleValueObject.ToString();
                    if (!string.IsNullOrWhiteSpace(possibleDoubleVal))
                    {
                        amt = double.TryParse(Regex.Replace(possibleDoubleVal, @"[^0-9\.]", ""), out double tempAmt) ? tempAmt : 0;
                    }
                    return amt;
                };
                // One itemized row of the transaction: its date, card, driver, truck and vendor, with
                // the quantity, amount and ledger still to be filled by the line that uses it.
                Func<FuelDataFromSpreadsheet, FuelItemizedTransactions> itemizedSpreadsheetData = (row) => new FuelItemizedTransactions
                {
                    Date = time_settings.time.toDateTime(row.DATE_COLUMN), Time = row.TIME_COLUMN ?? "", CardNumber = row.CARD_NUMBER_COLUMN ?? "", DriverNumber = row.DRIVER_NUMBER_COLUMN ?? "",
                    TruckNumber = row.TRUCK_NUMBER_COLUMN ?? "", VendorName = row.VENDOR_NAME_COLUMN ?? "", VendorCity = row.CITY_COLUMN ?? "", VendorState = row.STATE_COLUMN ?? "",
                    VendorCityState = row.CITY_STATE_COLUMN ?? "", TransactionDescription = row.PRODUCT_DESCRIPTION_COLUMN ?? "", Card_By = CARD_BY ?? "", MC_Number = MC
                };
                // Only records that IsValidTransaction accepts produce lines, and any line whose
                // dollar amount converts to 0 is dropped.
                foreach (var item in spreadsheetData)
                {
                    if (item.IsValidTransaction)
                    {
                        // A record with a product description yields at most one fuel line, and
                        // only when both fuel quantity and fuel amount text are present. The line
                        // is coded to the parameter whose ExpenseCode equals the description,
                        // trimmed and ignoring letter case, or to the Fuel - Truck account when
                        // none does. Reefer, DEF and oil amounts are not itemized in this branch.
                        if (!string.IsNullOrWhiteSpace(item.PRODUCT_DESCRIPTION_COLUMN))
                        {
                            var findProductRecord = fuelCalLedgerAccts.Where(a => a.ExpenseCode?.ToUpper().Trim() == item.PRODUCT_DESCRIPTION_COLUMN.ToUpper().Trim()).FirstOrDefault();

                            if (!string.IsNullOrWhiteSpace(item.FUEL_QTY_COLUMN) && !string.IsNullOrWhiteSpace(item.FUEL_AMT_COLUMN))
                            {
                                var itemDataRow = itemizedSpreadsheetData(item);
                                itemDataRow.Quantity = ConvertToDouble(item.FUEL_QTY_COLUMN);
                                itemDataRow.Dollars = ConvertToDouble(item.FUEL_AMT_COLUMN);
                                itemDataRow.GLCode = findProductRecord == null ? fuelTruckLedgerAcct.ChartOfAccountCode : findProductRecord.ChartOfAccountCode;
                                itemDataRow.GLName = findProductRecord == null ? fuelTruckLedgerAcct.ExpenseLedger : findProductRecord.ExpenseLedger;
                                if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                            }
                        }
                        else
                        {
                            
                            // Without a product description, fuel, reefer, DEF and oil each become
                            // a line only when both the quantity text and the amount text are
                            // present. They are coded to Fuel - Truck, Fuel - Trailer, DEF - Truck
                            // and Oil respectively.
                            if (!string.IsNullOrWhiteSpace(item.FUEL_QTY_COLUMN) && !string.IsNullOrWhiteSpace(item.FUEL_AMT_COLUMN))
                            {
                                var itemDataRow = itemizedSpreadsheetData(item);
                                itemDataRow.Quantity = ConvertToDouble(item.FUEL_QTY_COLUMN);
                                itemDataRow.Dollars = ConvertToDouble(item.FUEL_AMT_COLUMN);
                                itemDataRow.GLCode = fuelTruckLedgerAcct?.ChartOfAccountCode;
                                itemDataRow.GLName = fuelTruckLedgerAcct?.ExpenseLedger;
                                if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                            }

                            if (!string.IsNullOrWhiteSpace(item.REEFER_QTY_COLUMN) && !string.IsNullOrWhiteSpace(item.REEFER_AMT_COLUMN))
                            {
                                var itemDataRow = itemizedSpreadsheetData(item);
                                itemDataRow.Quantity = ConvertToDouble(item.REEFER_QTY_COLUMN);
                                itemDataRow.Dollars = ConvertToDouble(item.REEFER_AMT_COLUMN);
                                itemDataRow.GLCode = fuelTrailerledgerAcct?.ChartOfAccountCode;
                                itemDataRow.GLName = fuelTrailerledgerAcct?.ExpenseLedger;
                                if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                            }
                            if (!string.IsNullOrWhiteSpace(item.DEF_QTY_COLUMN) && !string.IsNullOrWhiteSpace(item.DEF_AMT_COLUMN))
                            {
                                var itemDataRow = itemizedSpreadsheetData(item);
                                itemDataRow.Quantity = ConvertToDouble(item.DEF_QTY_COLUMN);
                                itemDataRow.Dollars = ConvertToDouble(item.DEF_AMT_COLUMN);
                                itemDataRow.GLCode = defTruckLedgerAcct?.ChartOfAccountCode;
                                itemDataRow.GLName = defTruckLedgerAcct?.ExpenseLedger;
                                if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                            }
                            if (!string.IsNullOrWhiteSpace(item.OIL_QTY_COLUMN) && !string.IsNullOrWhiteSpace(item.OIL_AMT_COLUMN))
                            {
                                var itemDataRow = itemizedSpreadsheetData(item);
                                itemDataRow.Quantity = ConvertToDouble(item.OIL_QTY_COLUMN);
                                itemDataRow.Dollars = ConvertToDouble(item.OIL_AMT_COLUMN);
                                itemDataRow.GLCode = oilLedgerAcct?.ChartOfAccountCode;
                                itemDataRow.GLName = oilLedgerAcct?.ExpenseLedger;
                                if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                            }
                        }

                        // Cash advance, transaction fee and miscellaneous lines are added for
                        // every valid record, with or without a product description. Each has
                        // quantity 1 and the converted amount as dollars.
                        if (!string.IsNullOrWhiteSpace(item.CASH_ADVANCE_COLUMN))
                        {
                            var itemDataRow = itemizedSpreadsheetData(item);
                            itemDataRow.Quantity = 1;
                            itemDataRow.Dollars = ConvertToDouble(item.CASH_ADVANCE_COLUMN);
                            itemDataRow.GLCode = cashAdvancedLedgerAcct?.ChartOfAccountCode;
                            itemDataRow.GLName = cashAdvancedLedgerAcct?.ExpenseLedger;
                            if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                        }

                        if (!string.IsNullOrWhiteSpace(item.TRANSACTION_FEE_COLUMN))
                        {
                            var itemDataRow = itemizedSpreadsheetData(item);
                            itemDataRow.Quantity = 1;
                            itemDataRow.Dollars = ConvertToDouble(item.TRANSACTION_FEE_COLUMN);
                            itemDataRow.GLCode = transactionFeeLedgerAcct?.ChartOfAccountCode;
                            itemDataRow.GLName = transactionFeeLedgerAcct?.ExpenseLedger;
                            if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                        }

                        if (!string.IsNullOrWhiteSpace(item.MISCELLANEOUS_COLUMN))
                        {
                            var itemDataRow = itemizedSpreadsheetData(item);
                            itemDataRow.Quantity = 1;
                            itemDataRow.Dollars = ConvertToDouble(item.MISCELLANEOUS_COLUMN);
                            itemDataRow.GLCode = miscellaneousLedgerAcct?.ChartOfAccountCode;
                            itemDataRow.GLName = miscellaneousLedgerAcct?.ExpenseLedger;
                            if (itemDataRow.Dollars != 0) { formattedItemizedTransactions.Add(itemDataRow); }
                        }
                    }
                }

                // Loads the driver numbers for the current carrier, taken from Helper.carrier
                // rather than from the MC argument. The carrier value passes through
                // MySqlHelper.EscapeString before it is placed in the query.
                DataTable findDrivers = DapperAccess.dt_getMySQL("SELECT DriverNumber FROM tblDrivers WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 + "") + "'", "");
                foreach (var itemizedTransaction in formattedItemizedTransactions)
                {
                    // Looks up each line's driver number among the loaded driver numbers, doubling
                    // apostrophes for the filter expression. A number not on file for the carrier
                    // is blanked; the comparison is on text, so "42" is cleared when the table
                    // holds only "0042".
                    DataView matchingDrivers = new DataView(findDrivers, "DriverNumber = '" + itemizedTransaction.DriverNumber?.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
                    if (matchingDrivers.Count < 1)
                    {
                        itemizedTransaction.DriverNumber = "";
                    }
                }

                // Balances are fetched for the same carrier value used for the driver lookup.
                var processedData = FuelCardBalances.GetFuelCardBalances(Helper.carrier.Item1);


            // The returned table is the working table: it includes any all-text rewrite and the
            // NEW_CITY_COL and NEW_STATE_COL columns, so it is not always the file exactly as
            // read.
            return (table, spreadsheetData, formattedItemizedTransactions, processedData);
        }
    }
}
