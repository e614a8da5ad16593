/*
 * Turns a fuel-card spreadsheet of any column layout into itemized fuel transactions. ReadRaw
 * loads the file, TemplateKey names the layout from the mc value, a provider name and a hash of
 * the column names, and LoadMapping or AutoMap supplies a dictionary from source column name to
 * target field name that HasRequiredMappings checks and SaveMapping stores. GetUnmappedProducts
 * lists product names that no GL row matches, and BuildTransactions turns each usable row into one
 * transaction per nonzero amount, taking GL choices from the caller's picks or ResolveGl. The only
 * shared state is the read-only TargetFields list.
 */
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public static class UniversalFuelFallback
    {
        /// <summary>
        /// One target a spreadsheet column can map to. Name is the value stored in mapping
        /// dictionaries and looked up by Value, Label is display text, and Aliases are compared
        /// with normalized column names by FindTarget.
        /// </summary>
        public sealed class TargetField
        {
            public string Name { get; set; }
            public string Label { get; set; }
            public string[] Aliases { get; set; }
        }

        /// <summary>
        /// One general-ledger row from tblFuelCardParameters. ExpenseCode is the product text
        /// ResolveGl matches, and the ledger name and chart code are copied onto each transaction
        /// as GLName and GLCode.
        /// </summary>
        public sealed class GlChoice
        {
            public string ExpenseCode { get; set; }
            public string ExpenseLedger { get; set; }
            public string ChartOfAccountCode { get; set; }
            /// <summary>
            /// Chart code comes first, so code 6100 with ledger Fuel reads "6100 - Fuel".
            /// </summary>
            public string Display { get { return ChartOfAccountCode + " - " + ExpenseLedger; } }
        }

        /// <summary>
        /// List order matters: FindTarget takes the first field with an exact alias hit and, among
        /// partial hits of equal length, the earlier field. A column named Driver normalizes to
        /// "driver" and lands on Driver_Number, not Driver_Name, and bare Amount or Total columns
        /// land on Fuel_Amount.
        /// </summary>
        public static readonly IReadOnlyList<TargetField> TargetFields = new List<TargetField>
        {
            Field("Card_Number", "Card Number", "card,cardnumber,cardid"),
            Field("Truck_Number", "Truck Number", "truck,trucknumber,truckid,unit"),
            Field("Driver_Name", "Driver Name", "drivername"),
            Field("Driver_Number", "Driver Number", "driver,drivernumber,driverid"),
            Field("DateOnly", "Date", "date,transactiondate"),
            Field("DateTime", "Date and Time", "datetime,transactiondatetime"),
            Field("TimeOnly", "Time", "time,transactiontime"),
            Field("Vendor_Name", "Vendor Name", "vendor,vendorname,merchant,locationname"),
            Field("Vendor_CityState", "Vendor City/State", "citystate,vendorcitystate,location"),
            Field("Vendor_City", "Vendor City", "city,vendorcity"),
            Field("Vendor_State", "Vendor State", "state,vendorstate"),
            Field("Description", "Description/Product", "description,product,productdescription,item"),
            Field("Fuel_Gallons", "Fuel Gallons", "fuelgallons,dieselgallons,gallons,quantity"),
            Field("Fuel_Amount", "Fuel Amount", "fuelamount,dieselamount,fuelcost,dollars,amount,total"),
            Field("DEF_Gallons", "DEF Gallons", "defgallons,defquantity"),
            Field("DEF_Amount", "DEF Amount", "defamount,defcost"),
            Field("Trailer_Fuel_Gallons", "Trailer Fuel Gallons", "reefergallons,trailergallons"),
            Field("Trailer_Fuel_Amount", "Trailer Fuel Amount", "reeferamount,reefercost,traileramount"),
            Field("Oil_Quantity", "Oil Quantity", "oilquantity,oilgallons"),
            Field("Oil_Amount", "Oil Amount", "oilamount,oilcost"),
            Field("Cash_Advance", "Cash Advance", "cashadvance,advance"),
            Field("Transaction_Fee", "Transaction Fee", "transactionfee,fee"),
            Field("Transaction_Fee2", "Transaction Fee 2", "transactionfee2,fee2"),
            Field("Transaction_Fee3", "Transaction Fee 3", "transactionfee3,fee3"),
            Field("Transaction_Fee4", "Transaction Fee 4", "transactionfee4,fee4"),
            Field("Transaction_Fee5", "Transaction Fee 5", "transactionfee5,fee5"),
            Field("Scale", "Scale", "scale,scaleamount"),
            Field("Other_Quantity", "Other Quantity", "otherquantity,miscquantity"),
            Field("Other_Amount", "Other Amount", "otheramount,miscamount,miscellaneous"),
            Field("Other_Title", "Other Description", "othertitle,otherdescription"),
            Field("Other_Quantity2", "Other Quantity 2", "otherquantity2,miscquantity2"),
            Field("Other_Amount2", "Other Amount 2", "otheramount2,miscamount2"),
            Field("Other_Title2", "Other Description 2", "othertitle2,otherdescription2"),
            Field("Other_Quantity3", "Other Quantity 3", "otherquantity3,miscquantity3"),
            Field("Other_Amount3", "Other Amount 3", "otheramount3,miscamount3"),
            Field("Other_Title3", "Other Description 3", "othertitle3,otherdescription3"),
            Field("Other_Quantity4", "Other Quantity 4", "otherquantity4,miscquantity4"),
            Field("Other_Amount4", "Other Amount 4", "otheramount4,miscamount4"),
            Field("Other_Title4", "Other Description 4", "othertitle4,otherdescription4"),
            Field("Other_Quantity5", "Other Quantity 5", "otherquantity5,miscquantity5"),
            Field("Other_Amount5", "Other Amount 5", "otheramount5,miscamount5"),
            Field("Other_Title5", "Other Description 5", "othertitle5,otherdescription5")
        };

        /// <summary>
        /// Splits the comma list as given; FindTarget normalizes each alias before comparing, so
        /// case and punctuation inside aliases do not affect matching.
        /// </summary>
        private static TargetField Field(string name, string label, string aliases)
        { return new TargetField { Name = name, Label = label, Aliases = aliases.Split(',') }; }

        /// <summary>
        /// A null or missing file and a null result from the reader both give an empty table, so
        /// callers get zero columns and rows rather than null.
        /// </summary>
        public static DataTable ReadRaw(FileInfo file)
        {
            if (file == null || !file.Exists) return new DataTable();
            return ReadFuelFile.ReadSpreadsheetToDataTable(file.FullName, true) ?? new DataTable();
        }

        /// <summary>
        /// Hashes the set of column names, not their order: names are normalized, sorted and joined
        /// with "|", so columns "Date" and "Card #" give the text "card|date" in either order or
        /// spacing. The MD5 digest is written as 32 lowercase hex characters and used as a layout
        /// key.
        /// </summary>
        public static string Fingerprint(DataTable table)
        {
            var canonical = string.Join("|", table.Columns.Cast<DataColumn>().Select(column => Normalize(column.ColumnName)).OrderBy(name => name));
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(canonical)).Select(valueByte => valueByte.ToString("x2")));
        }

        /// <summary>
        /// The provider keeps only letters, digits, underscore and hyphen, so "Fuel Co." becomes
        /// "FuelCo"; mc is inserted unchanged. Files with the same mc, provider and column set
        /// share one key and so one saved mapping.
        /// </summary>
        public static string TemplateKey(string mc, string provider, DataTable table)
        {
            string safeProvider = Regex.Replace(provider ?? "", "[^a-zA-Z0-9_-]", "");
            return "UniversalFuel|" + mc + "|" + safeProvider + "|" + Fingerprint(table);
        }

        /// <summary>
        /// Builds the source-column-to-target mapping from saved rows. Source names compare
        /// case-insensitively, and when a source appears twice the last row returned wins. A null
        /// query result gives an empty mapping.
        /// </summary>
        public static Dictionary<string, string> LoadMapping(string templateKey)
        {
            var rows = DapperAccess.getDataSimpleMySQL<InvoiceReceipts.TemplateSourceRelationship, object>(
                "SELECT TemplateField,SourceField FROM tblSpreadsheetKnownFields WHERE Dept = 'Fuel_Universal' AND Template = @Template",
                new { Template = templateKey }, "") ?? new List<InvoiceReceipts.TemplateSourceRelationship>();
            return rows.GroupBy(row => row.SourceField, StringComparer.OrdinalIgnoreCase).ToDictionary(group => group.Key, group => group.Last().TemplateField, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Every column gets an entry, an empty string when nothing matches, so the result covers
        /// the full column list. A target goes only to the first column in table order that finds
        /// it: if "Gallons" precedes "Fuel Gallons", the first takes Fuel_Gallons and the second is
        /// left blank.
        /// </summary>
        public static Dictionary<string, string> AutoMap(DataTable table)
        {
            var mapping = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataColumn column in table.Columns)
            {
                string normalized = Normalize(column.ColumnName);
                var match = FindTarget(normalized);
                // used.Add runs only on a match and returns false for a target already taken,
                // which is what leaves a later column blank.
                mapping[column.ColumnName] = match != null && used.Add(match.Name) ? match.Name : "";
            }
            return mapping;
        }

        /// <summary>
        /// Exact alias equality wins first, in list order. Otherwise aliases of at least four
        /// characters that contain, or are contained in, the source are ranked longest first.
        /// "Reefer Gallons Used" normalizes to "reefergallonsused", which contains both
        /// "reefergallons" (13) and "gallons" (7), so Trailer_Fuel_Gallons beats Fuel_Gallons.
        /// </summary>
        private static TargetField FindTarget(string source)
        {
            var exact = TargetFields.FirstOrDefault(field => field.Aliases.Any(alias => source == Normalize(alias)));
            if (exact != null) return exact;
            return TargetFields.SelectMany(field => field.Aliases.Select(alias => new { Field = field, Alias = Normalize(alias) }))
                .Where(item => item.Alias.Length >= 4 && (source.Contains(item.Alias) || item.Alias.Contains(source)))
                .OrderByDescending(item => item.Alias.Length).Select(item => item.Field).FirstOrDefault();
        }

        /// <summary>
        /// Checks the targets a usable transaction needs: Card_Number, a timestamp from DateTime or
        /// from both DateOnly and TimeOnly, a location from Vendor_CityState or from both
        /// Vendor_City and Vendor_State, and at least one money column. Blank values are ignored
        /// and target names compare case-sensitively.
        /// </summary>
        public static bool HasRequiredMappings(Dictionary<string, string> mapping)
        {
            var selected = new HashSet<string>(mapping.Values.Where(value => !string.IsNullOrWhiteSpace(value)));
            bool timestamp = selected.Contains("DateTime") || (selected.Contains("DateOnly") && selected.Contains("TimeOnly"));
            bool location = selected.Contains("Vendor_CityState") || (selected.Contains("Vendor_City") && selected.Contains("Vendor_State"));
            // Money means any target containing "_Amount" (fuel, DEF, trailer, oil and each Other
            // amount), Cash_Advance, any Transaction_Fee, or Scale; gallons and quantities alone
            // do not qualify.
            bool products = selected.Any(value => value.Contains("_Amount") || value == "Cash_Advance" || value.StartsWith("Transaction_Fee") || value == "Scale");
            return selected.Contains("Card_Number") && timestamp && location && products;
        }

        /// <summary>
        /// Replaces the stored mapping for a key. Blank targets are dropped, and with nothing left
        /// it returns false without touching the table; otherwise every row for the key is deleted
        /// and the kept pairs inserted, each stamped with local time.
        /// </summary>
        public static async Task<bool> SaveMapping(string templateKey, Dictionary<string, string> mapping)
        {
            var rows = mapping.Where(item => !string.IsNullOrWhiteSpace(item.Value))
                .Select(item => new InvoiceReceipts.TemplateSourceRelationship { SpreadsheetKnownFieldsID = -1, Template = templateKey, TemplateField = item.Value, SourceField = item.Key, Dept = "Fuel_Universal", submissionTime = DateTime.Now }).ToList();
            if (rows.Count == 0) return false;
            int deleted = await DapperAccess.updateDataWithParamsMySQL("DELETE FROM tblSpreadsheetKnownFields WHERE Dept = 'Fuel_Universal' AND Template = @Template",
                new[] { new { Template = templateKey } }, "");
            int inserted = await DapperAccess.updateDataWithParamsMySQL(
                "INSERT INTO tblSpreadsheetKnownFields (SpreadsheetKnownFieldsID,Template,TemplateField,SourceField,Dept,submissionTime) VALUES(NULL,@Template,@TemplateField,@SourceField,@Dept,@submissionTime)", rows, "");
            // True only when the delete returned a non-negative count and the insert count equals
            // the number of pairs.
            return deleted >= 0 && inserted == rows.Count;
        }

        /// <summary>
        /// Rows lacking a ledger or chart code are filtered in SQL, and a null result becomes an
        /// empty list. The list feeds ResolveGl, GetGlChoices and GetUnmappedProducts.
        /// </summary>
        public static List<GlChoice> LoadGlMappings()
        {
            return DapperAccess.getDataSimpleMySQL<GlChoice, object>(
                "SELECT ExpenseCode,ExpenseLedger,ChartOfAccountCode FROM tblFuelCardParameters WHERE ExpenseLedger IS NOT NULL AND ChartOfAccountCode IS NOT NULL ORDER BY ExpenseLedger,ExpenseCode", new { }, "") ?? new List<GlChoice>();
        }

        /// <summary>
        /// Reduces GL rows to distinct chart-code and ledger pairs, compared case-insensitively,
        /// keeping the first row of each pair and so its ExpenseCode, then sorts by ledger name.
        /// Blank ledgers or codes are dropped here too.
        /// </summary>
        public static List<GlChoice> GetGlChoices(List<GlChoice> mappings)
        {
            return mappings.Where(item => !string.IsNullOrWhiteSpace(item.ExpenseLedger) && !string.IsNullOrWhiteSpace(item.ChartOfAccountCode))
                .GroupBy(item => item.ChartOfAccountCode + "|" + item.ExpenseLedger, StringComparer.OrdinalIgnoreCase)
                .Select(group => group.First()).OrderBy(item => item.ExpenseLedger).ToList();
        }

        /// <summary>
        /// Collects the product names the rows would produce, using the same names as
        /// AddStandardTransactions (description or FUEL, DEF, Reefer, OIL, CADV, Fees, Scales,
        /// Other titles or OtherExpense), so a GL picked for a name here is found again by Add
        /// through selectedGl. The set ignores case, so "Diesel" and "DIESEL" appear once with the
        /// casing seen first. Only names ResolveGl cannot place are returned, sorted.
        /// </summary>
        public static List<string> GetUnmappedProducts(DataTable table, Dictionary<string, string> mapping, List<GlChoice> glMappings)
        {
            var products = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in table.Rows)
            {
                string description = Value(row, mapping, "Description");
                // A fuel product counts only when Fuel_Amount parses to nonzero; an unmapped or
                // blank amount reads as 0.
                if (Number(Value(row, mapping, "Fuel_Amount")) != 0) AddProduct(products, string.IsNullOrWhiteSpace(description) ? "FUEL" : description);
                AddOtherProduct(products, row, mapping, "");
                for (int index = 2; index <= 5; index++) AddOtherProduct(products, row, mapping, index.ToString());
                AddStandardProduct(products, row, mapping, "DEF_Amount", "DEF");
                AddStandardProduct(products, row, mapping, "Trailer_Fuel_Amount", "Reefer");
                AddStandardProduct(products, row, mapping, "Oil_Amount", "OIL");
                AddStandardProduct(products, row, mapping, "Cash_Advance", "CADV");
                AddStandardProduct(products, row, mapping, "Transaction_Fee", "Fees");
                AddStandardProduct(products, row, mapping, "Transaction_Fee2", "Fees");
                AddStandardProduct(products, row, mapping, "Transaction_Fee3", "Fees");
                AddStandardProduct(products, row, mapping, "Transaction_Fee4", "Fees");
                AddStandardProduct(products, row, mapping, "Transaction_Fee5", "Fees");
                AddStandardProduct(products, row, mapping, "Scale", "Scales");
            }
            return products.Where(product => ResolveGl(product, glMappings) == null).OrderBy(product => product).ToList();
        }

        private static void AddProduct(HashSet<string> products, string product)
        { if (!string.IsNullOrWhiteSpace(product)) products.Add(product.Trim()); }

        /// <summary>
        /// Adds the fixed product name when the mapped amount is nonzero, negative amounts
        /// included.
        /// </summary>
        private static void AddStandardProduct(HashSet<string> products, DataRow row, Dictionary<string, string> mapping, string amountTarget, string product)
        { if (Number(Value(row, mapping, amountTarget)) != 0) products.Add(product); }

        /// <summary>
        /// An Other slot counts when either its amount or its quantity is nonzero, and its title
        /// falls back to OtherExpense. An empty suffix addresses the first slot, Other_Amount, and
        /// 2 to 5 the numbered ones.
        /// </summary>
        private static void AddOtherProduct(HashSet<string> products, DataRow row, Dictionary<string, string> mapping, string suffix)
        {
            double amount = Number(Value(row, mapping, "Other_Amount" + suffix));
            double quantity = Number(Value(row, mapping, "Other_Quantity" + suffix));
            if (amount == 0 && quantity == 0) return;
            string title = Value(row, mapping, "Other_Title" + suffix);
            AddProduct(products, string.IsNullOrWhiteSpace(title) ? "OtherExpense" : title);
        }

        /// <summary>
        /// Finds the source column whose mapped target equals target exactly, taking the first such
        /// entry the dictionary yields, and returns that cell as trimmed text. No mapped source, a
        /// source absent from this table, or a DBNull cell all give an empty string, so callers
        /// test only for blank.
        /// </summary>
        private static string Value(DataRow row, Dictionary<string, string> mapping, string target)
        {
            string source = mapping.FirstOrDefault(item => item.Value == target).Key;
            return string.IsNullOrWhiteSpace(source) || !row.Table.Columns.Contains(source) ? "" : Convert.ToString(row[source], CultureInfo.CurrentCulture).Trim();
        }

        /// <summary>
        /// Trims the product and returns null when it is empty. An ExpenseCode equal to the
        /// product, ignoring case, wins first; otherwise the longest code found as a whole word
        /// inside it. With codes DEF and DIESEL, "Bulk DEF" resolves to DEF and "ULSD Diesel" to
        /// DIESEL, while "DEFENDER" matches neither because of the word boundaries.
        /// </summary>
        public static GlChoice ResolveGl(string product, List<GlChoice> mappings)
        {
            string normalized = (product ?? "").Trim();
            if (normalized.Length == 0) return null;
            var exact = mappings.FirstOrDefault(item => string.Equals(item.ExpenseCode, normalized, StringComparison.OrdinalIgnoreCase));
            if (exact != null) return exact;
            // Escaping makes codes containing regex characters, such as a dot, match literally.
            return mappings.Where(item => !string.IsNullOrWhiteSpace(item.ExpenseCode)).OrderByDescending(item => item.ExpenseCode.Length)
                .FirstOrDefault(item => Regex.IsMatch(normalized, @"\b" + Regex.Escape(item.ExpenseCode) + @"\b", RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Stores each chosen product name as a new ExpenseCode row. Null choices are skipped and
        /// an empty set returns true without a query. The insert runs only when no row with that
        /// code exists, compared in upper case, so an existing code keeps its ledger and chart
        /// code.
        /// </summary>
        public static async Task<bool> SaveGlMappings(Dictionary<string, GlChoice> productMappings)
        {
            var rows = productMappings.Where(item => item.Value != null)
                .Select(item => new GlChoice { ExpenseCode = item.Key, ExpenseLedger = item.Value.ExpenseLedger, ChartOfAccountCode = item.Value.ChartOfAccountCode }).ToList();
            if (rows.Count == 0) return true;
            int inserted = await DapperAccess.updateDataWithParamsMySQL("INSERT INTO tblFuelCardParameters (ExpenseCode,ExpenseLedger,ChartOfAccountCode) SELECT @ExpenseCode,@ExpenseLedger,@ChartOfAccountCode FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblFuelCardParameters WHERE UPPER(ExpenseCode) = UPPER(@ExpenseCode))", rows, "");
            // Rows skipped as duplicates add nothing to the count but still leave the result true.
            return inserted >= 0;
        }

        private static double Number(string value)
        {
            double parsed;
            // Removes currency signs, thousands separators and spaces before parsing. "$1,234.50"
            // becomes 1234.5. Parentheses mark a negative, so "(12.00)" reads
            // as -12. A decimal comma is lost, so "1,5" reads as 15.
            string trimmed = (value ?? "").Trim();
            // The parenthesis test uses the trimmed text; -Math.Abs keeps "(-5)" at -5 instead of
            // flipping it back to 5.
            bool negative = trimmed.StartsWith("(") && trimmed.EndsWith(")");
            // Anything that still fails to parse, such as "", "N/A" or "1.2.3", gives 0, which Add
            // and the product scan treat as no amount.
            return double.TryParse(Regex.Replace(value ?? "", "[^0-9.\\-]", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out parsed) ? (negative ? -Math.Abs(parsed) : parsed) : 0D;
        }

        /// <summary>
        /// Emits one transaction per row and per nonzero, GL-resolved amount. A row is skipped
        /// without notice when it has no parsable timestamp, no card digits, no city, or a state
        /// that is not two characters, and a row can pass every check yet yield nothing when no
        /// amount finds a GL. cardBy fills Card_By and also a blank vendor name; mc fills
        /// MC_Number.
        /// </summary>
        public static List<InvoiceReceipts.FuelItemizedTransactions> BuildTransactions(DataTable table, Dictionary<string, string> mapping, List<GlChoice> glMappings, Dictionary<string, GlChoice> selectedGl, string cardBy, string mc)
        {
            var output = new List<InvoiceReceipts.FuelItemizedTransactions>();
            foreach (DataRow row in table.Rows)
            {
                DateTime timestamp;
                if (!TryTimestamp(row, mapping, out timestamp)) continue;
                string rawCard = Value(row, mapping, "Card_Number");
                // Keeps only the last five digits, left-padded with zeros: "7083 0500 1234 5678"
                // gives "45678" and "#123" gives "00123". A card with no digits stays empty and
                // the row is dropped below.
                string cardNumber = Regex.Replace(rawCard, "[^0-9]", "");
                if (cardNumber.Length > 5) cardNumber = cardNumber.Substring(cardNumber.Length - 5);
                if (cardNumber.Length > 0) cardNumber = cardNumber.PadLeft(5, '0');
                string city = Value(row, mapping, "Vendor_City");
                string state = Value(row, mapping, "Vendor_State");
                // Separate city and state columns take precedence; the combined column is split
                // only when either of them is empty.
                SplitLocation(Value(row, mapping, "Vendor_CityState"), ref city, ref state);
                // The length check runs on the trimmed text before upper-casing, so "tx" passes
                // and "Texas" does not.
                if (string.IsNullOrWhiteSpace(cardNumber) || string.IsNullOrWhiteSpace(city) || state.Length != 2) continue;
                var common = new InvoiceReceipts.FuelItemizedTransactions
                {
                    Date = timestamp.Date, Time = timestamp.ToString("HH:mm:ss"), CardNumber = cardNumber,
                    DriverNumber = Value(row, mapping, "Driver_Number"), TruckNumber = Value(row, mapping, "Truck_Number"),
                    VendorName = Value(row, mapping, "Vendor_Name"), VendorCity = city, VendorState = state.ToUpperInvariant(),
                    VendorCityState = city + ", " + state.ToUpperInvariant(), Card_By = cardBy, MC_Number = mc
                };
                if (string.IsNullOrWhiteSpace(common.VendorName)) common.VendorName = cardBy;
                AddStandardTransactions(output, common, row, mapping, glMappings, selectedGl);
            }
            return output;
        }

        /// <summary>
        /// Leaves city and state alone when both are filled or the combined text is blank.
        /// Otherwise the last two letters after a comma or whitespace become the state and the rest
        /// the city: "Salt Lake City UT" gives Salt Lake City and UT, "Dallas, TX" gives Dallas and
        /// TX. "Dallas, Texas" does not match, so the earlier values stay and the later city and
        /// state checks decide the row.
        /// </summary>
        private static void SplitLocation(string combined, ref string city, ref string state)
        {
            if (city.Length > 0 && state.Length > 0 || string.IsNullOrWhiteSpace(combined)) return;
            Match match = Regex.Match(combined.Trim(), @"^(?<city>.*?)[,\s]+(?<state>[A-Za-z]{2})$");
            if (!match.Success) return;
            city = match.Groups["city"].Value.Trim();
            state = match.Groups["state"].Value.Trim();
        }

        /// <summary>
        /// Tries three readings in turn: the DateTime column, then DateOnly and TimeOnly joined by
        /// a space, both parsed with the current culture, which Value also uses to turn DateTime
        /// cells into text. Last, a numeric DateOnly is read as an OLE Automation date serial, the
        /// form spreadsheets store dates in.
        /// </summary>
        private static bool TryTimestamp(DataRow row, Dictionary<string, string> mapping, out DateTime timestamp)
        {
            if (DateTime.TryParse(Value(row, mapping, "DateTime"), CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out timestamp)) return true;
            string datePart = Value(row, mapping, "DateOnly");
            string timePart = Value(row, mapping, "TimeOnly");
            if (DateTime.TryParse(datePart + " " + timePart, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out timestamp)) return true;
            double serialDate;
            if (double.TryParse(datePart, NumberStyles.Any, CultureInfo.InvariantCulture, out serialDate))
            {
                // FromOADate throws ArgumentException for serials outside its range; that fails
                // only this row.
                try { timestamp = DateTime.FromOADate(serialDate); }
                catch (ArgumentException) { timestamp = DateTime.MinValue; return false; }
                TimeSpan timeSpan;
                // A time such as "14:30" replaces the serial's own time, and a bare number is a
                // fraction of a day, so 0.75 gives 18:00. If neither parses, any fraction in the
                // date serial stays, so 45000.5 alone gives noon.
                if (TimeSpan.TryParse(timePart, out timeSpan)) timestamp = timestamp.Date.Add(timeSpan);
                else { double fraction; if (double.TryParse(timePart, NumberStyles.Any, CultureInfo.InvariantCulture, out fraction)) timestamp = timestamp.Date.AddDays(fraction); }
                return true;
            }
            timestamp = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// Gives every product line its own object carrying the row's shared fields, so setting
        /// description, quantity, amount and GL on one line leaves the others unchanged.
        /// </summary>
        private static InvoiceReceipts.FuelItemizedTransactions CopyBase(InvoiceReceipts.FuelItemizedTransactions source)
        {
            return new InvoiceReceipts.FuelItemizedTransactions
            {
                Date = source.Date, Time = source.Time, CardNumber = source.CardNumber, DriverNumber = source.DriverNumber,
                TruckNumber = source.TruckNumber, VendorName = source.VendorName, VendorCity = source.VendorCity,
                VendorState = source.VendorState, VendorCityState = source.VendorCityState, Card_By = source.Card_By, MC_Number = source.MC_Number
            };
        }

        /// <summary>
        /// Offers each product slot of a row to Add in a fixed order: fuel, DEF, reefer, oil, cash
        /// advance, five fees, scales, then five Other slots. The product names must stay in step
        /// with GetUnmappedProducts, since selectedGl is keyed by them. Cash advance, fees and
        /// scales get a quantity of "1" because they have no quantity column.
        /// </summary>
        private static void AddStandardTransactions(List<InvoiceReceipts.FuelItemizedTransactions> output, InvoiceReceipts.FuelItemizedTransactions common, DataRow row, Dictionary<string, string> mapping, List<GlChoice> glMappings, Dictionary<string, GlChoice> selectedGl)
        {
            string description = Value(row, mapping, "Description");
            Add(output, common, string.IsNullOrWhiteSpace(description) ? "FUEL" : description, Value(row, mapping, "Fuel_Gallons"), Value(row, mapping, "Fuel_Amount"), glMappings, selectedGl);
            Add(output, common, "DEF", Value(row, mapping, "DEF_Gallons"), Value(row, mapping, "DEF_Amount"), glMappings, selectedGl);
            Add(output, common, "Reefer", Value(row, mapping, "Trailer_Fuel_Gallons"), Value(row, mapping, "Trailer_Fuel_Amount"), glMappings, selectedGl);
            Add(output, common, "OIL", Value(row, mapping, "Oil_Quantity"), Value(row, mapping, "Oil_Amount"), glMappings, selectedGl);
            Add(output, common, "CADV", "1", Value(row, mapping, "Cash_Advance"), glMappings, selectedGl);
            Add(output, common, "Fees", "1", Value(row, mapping, "Transaction_Fee"), glMappings, selectedGl);
            Add(output, common, "Fees", "1", Value(row, mapping, "Transaction_Fee2"), glMappings, selectedGl);
            Add(output, common, "Fees", "1", Value(row, mapping, "Transaction_Fee3"), glMappings, selectedGl);
            Add(output, common, "Fees", "1", Value(row, mapping, "Transaction_Fee4"), glMappings, selectedGl);
            Add(output, common, "Fees", "1", Value(row, mapping, "Transaction_Fee5"), glMappings, selectedGl);
            Add(output, common, "Scales", "1", Value(row, mapping, "Scale"), glMappings, selectedGl);
            string title = Value(row, mapping, "Other_Title");
            Add(output, common, string.IsNullOrWhiteSpace(title) ? "OtherExpense" : title, Value(row, mapping, "Other_Quantity"), Value(row, mapping, "Other_Amount"), glMappings, selectedGl);
            for (int index = 2; index <= 5; index++)
            {
                string suffix = index.ToString();
                title = Value(row, mapping, "Other_Title" + suffix);
                Add(output, common, string.IsNullOrWhiteSpace(title) ? "OtherExpense" : title, Value(row, mapping, "Other_Quantity" + suffix), Value(row, mapping, "Other_Amount" + suffix), glMappings, selectedGl);
            }
        }

        /// <summary>
        /// Drops the line when the amount parses to 0, so a quantity without money adds nothing.
        /// The caller's choice in selectedGl, looked up with that dictionary's own comparer, wins
        /// over ResolveGl, and a product with neither is dropped without notice. Negative amounts
        /// pass through unchanged.
        /// </summary>
        private static void Add(List<InvoiceReceipts.FuelItemizedTransactions> output, InvoiceReceipts.FuelItemizedTransactions common, string description, string quantity, string amount, List<GlChoice> glMappings, Dictionary<string, GlChoice> selectedGl)
        {
            double dollars = Number(amount);
            double quantityValue = Number(quantity);
            if (dollars == 0) return;
            GlChoice gl = selectedGl.ContainsKey(description) ? selectedGl[description] : ResolveGl(description, glMappings);
            if (gl == null) return;
            var transaction = CopyBase(common);
            transaction.TransactionDescription = description;
            transaction.Quantity = quantityValue;
            transaction.Dollars = dollars;
            transaction.GLName = gl.ExpenseLedger;
            transaction.GLCode = gl.ChartOfAccountCode;
            output.Add(transaction);
        }

        /// <summary>
        /// Keeps ASCII letters and digits only, lowercased: "Trans. Date/Time" becomes
        /// "transdatetime" and "Card #" becomes "card". A null gives an empty string.
        /// </summary>
        private static string Normalize(string value)
        { return Regex.Replace(value ?? "", "[^a-zA-Z0-9]", "").ToLowerInvariant(); }
    }
}
