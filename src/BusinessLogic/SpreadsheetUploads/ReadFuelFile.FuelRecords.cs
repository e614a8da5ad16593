/*
 * Supports reading fuel-card spreadsheets. It defines nested data holders: a row of column values
 * with required-column checks, and loaders for header mappings, fuel parameters, US addresses and
 * card assignments. Each loader reads a JSON file under TestDataFolderPath when that file exists
 * and otherwise queries MySQL through DapperAccess. A hard-coded table maps source header names to
 * card groups, and a formatter turns header names into spaced Title Case. readExcelOrTextFile
 * returns a DataTable, trying ExcelDataReader first and then an ODBC text driver. It reports
 * failure through the static errorReadingFile and resultt fields rather than by throwing.
 */
using ExcelDataReader;
using ELNEBEX.DataAccess;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class ReadFuelFile
    {
        public ReadFuelFile() { }
        #region ........... Class instances .............


        /// <summary>
        /// Holds one spreadsheet row, or one header mapping, as strings keyed by logical column.
        /// The string indexer reads and writes these properties by name through reflection.
        /// </summary>
        public class FuelDataFromSpreadsheet
        {
            public string DATE_COLUMN { get; set; }
            public string TIME_COLUMN { get; set; }
            public string CITY_COLUMN { get; set; }
            public string STATE_COLUMN { get; set; }
            public string VENDOR_NAME_COLUMN { get; set; }
            public string CITY_STATE_COLUMN { get; set; }
            public string CARD_NUMBER_COLUMN { get; set; }
            public string DRIVER_NUMBER_COLUMN { get; set; }
            public string DRIVER_NAME_COLUMN { get; set; }
            public string TRUCK_NUMBER_COLUMN { get; set; }
            public string FUEL_QTY_COLUMN { get; set; }
            public string FUEL_AMT_COLUMN { get; set; }
            public string REEFER_QTY_COLUMN { get; set; }
            public string REEFER_AMT_COLUMN { get; set; }
            public string DEF_QTY_COLUMN { get; set; }
            public string DEF_AMT_COLUMN { get; set; }
            public string OIL_QTY_COLUMN { get; set; }
            public string OIL_AMT_COLUMN { get; set; }
            public string PRODUCT_DESCRIPTION_COLUMN { get; set; }
            public string CASH_ADVANCE_COLUMN { get; set; }
            public string TRANSACTION_FEE_COLUMN { get; set; }
            public string MISCELLANEOUS_COLUMN { get; set; }
            /// <summary>
            /// Lists the blank required columns, joined with " | ", or returns an empty string when
            /// none are blank. For example, if only DATE_COLUMN and TRUCK_NUMBER_COLUMN are blank,
            /// it returns "DATE_COLUMN | TRUCK_NUMBER_COLUMN".
            /// </summary>
            public string isMissing
            {
                get
                {
                    List<string> missingRequiredColumns = new List<string>();

                    if (string.IsNullOrWhiteSpace(DATE_COLUMN)) { missingRequiredColumns.Add("DATE_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(TIME_COLUMN)) { missingRequiredColumns.Add("TIME_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(CITY_COLUMN)) { missingRequiredColumns.Add("CITY_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(STATE_COLUMN)) { missingRequiredColumns.Add("STATE_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(CARD_NUMBER_COLUMN)) { missingRequiredColumns.Add("CARD_NUMBER_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(FUEL_QTY_COLUMN)) { missingRequiredColumns.Add("FUEL_QTY_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(FUEL_AMT_COLUMN)) { missingRequiredColumns.Add("FUEL_AMT_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(DRIVER_NUMBER_COLUMN)) { missingRequiredColumns.Add("DRIVER_NUMBER_COLUMN"); }
                    if (string.IsNullOrWhiteSpace(TRUCK_NUMBER_COLUMN)) { missingRequiredColumns.Add("TRUCK_NUMBER_COLUMN"); }

                    return string.Join(" | ", missingRequiredColumns);
                }
            }
            /// <summary>
            /// Checks a different set of columns from isMissing. It requires VENDOR_NAME_COLUMN but
            /// not DRIVER_NUMBER_COLUMN or TRUCK_NUMBER_COLUMN, so a row can pass here while
            /// isMissing still reports columns, and the reverse.
            /// </summary>
            public bool IsValidTransaction
            {
                get
                {
                    bool isValid = false;
                    if (!string.IsNullOrWhiteSpace(DATE_COLUMN) && !string.IsNullOrWhiteSpace(TIME_COLUMN) && !string.IsNullOrWhiteSpace(CITY_COLUMN) && !string.IsNullOrWhiteSpace(STATE_COLUMN) && !string.IsNullOrWhiteSpace(CARD_NUMBER_COLUMN) && !string.IsNullOrWhiteSpace(FUEL_QTY_COLUMN) && !string.IsNullOrWhiteSpace(FUEL_AMT_COLUMN) && !string.IsNullOrWhiteSpace(VENDOR_NAME_COLUMN))
                    {
                        isValid = true;
                    }
                    return isValid;
                }
            }

            /// <summary>
            /// Property lookup is case-sensitive. An unknown name makes GetProperty return null, so
            /// the following GetValue or SetValue call throws. Setting isMissing or
            /// IsValidTransaction by name throws because they have no setter.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }

        }

        /// <summary>
        /// One known header mapping, which pairs a TemplateField with the SourceField that carries
        /// it for a department.
        /// </summary>
        public class FuelCardHeaders
        {
            /// <summary>
            /// Combined once, when this nested class is first used, so later changes to
            /// TestDataFolderPath do not move this path.
            /// </summary>
            static string FuelCardHeadersFilePath = System.IO.Path.Combine(TestDataFolderPath, "FuelCardHeaders.txt");
            public string TemplateField { get; set; }
            public string SourceField { get; set; }
            public string Dept { get; set; }
            public string SystemTime { get; set; }

            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
            /// <summary>
            /// A JSON file at FuelCardHeadersFilePath wins over the database. The query keeps only
            /// the 'Fuel' and 'Fuel_Dept' departments and TemplateField values longer than three
            /// characters.
            /// </summary>
            public static List<FuelCardHeaders> GetFuelCardHeaders()
            {
                List<FuelCardHeaders> fuelCardHeaders = new List<FuelCardHeaders> { };
                if (System.IO.File.Exists(FuelCardHeadersFilePath))
                {
                    fuelCardHeaders = JsonConvert.DeserializeObject<List<FuelCardHeaders>>(System.IO.File.ReadAllText(FuelCardHeadersFilePath));
                }
                else
                {
                    fuelCardHeaders = DapperAccess.getDataSimpleMySQL<FuelCardHeaders, object>("SELECT TemplateField,SourceField,Dept,SystemTime FROM tblSpreadsheetKnownFields WHERE Dept IN('Fuel', 'Fuel_Dept') AND LENGTH(TemplateField) > 3", new { });
                }
                return fuelCardHeaders;
            }
        }
        /// <summary>
        /// Maps each source header name to the card group it belongs to, using the tab-separated
        /// table below instead of a database.
        /// </summary>
        public class CardTemplateHeadersGroups
        {
            public string CardGroup { get; set; }
            public string TemplateField { get; set; }


            public static List<CardTemplateHeadersGroups> GetTemplateHeaderGroups()
            {
                // Each line is group, TAB, source name, and several names can share a group. For
                // example, Amount, Dollars, Total and Diesel_Fuel_Cost all map to Fuel_Amount.
                string Groups = @"Advance	Advance_Amount
Fuel_Amount	Amount
Card	Card_Number
Card	CardNumber
Advance	CashAdvance
Date	Date
DEF_Dollars	DEF_Cost
DEF_Galons	DEF_Gallons
DEF_Dollars	DEFDollars
DEF_Galons	DEFGalons
Fuel_Amount	Diesel_Fuel_Cost
	Diesel_Fuel_Cost_Discounted
Fuel_Galons	Diesel_Fuel_Gallons
Fuel_Amount	Dollars
DriverName	Driver_Name
DriverID	DriverID
Fuel_Galons	Galons
Oil_Amount	Oil_Cost
Oil_Galons	Oil_Gallons
Oil_Amount	OilDollars
Oil_Galons	OilGalons
Miscellaneous	OtherExpense
Description	Product
TrailerFuel_Amount	Reefer_Cost
	Reefer_Cost_Discounted
TrailerFuel_Galons	Reefer_Gallons
Time	Time
Fuel_Amount	Total
TrailerFuel_Amount	TrailerDollars
TrailerFuel_Galons	TrailerGalons
Transaction_Fee	Transaction_Fee
Description	TransactionDescription
Transaction_Fee	TransactionFee
TruckID	TruckID
City	Vendor_City
Name	Vendor_Name
State	Vendor_State
City	VendorCity
CityState	VendorCityState
Name	VendorName
State	VendorState
";
                List<CardTemplateHeadersGroups> cardTemplateHeaders = new List<CardTemplateHeadersGroups> { };

                // Splitting on '\n' alone leaves a trailing '\r' on each row if the literal has
                // CRLF line endings. The Trim on the next line removes it.
                foreach (var row in Groups.Split('\n').ToList())
                {
                    // Trim also strips a leading tab. The Diesel_Fuel_Cost_Discounted and
                    // Reefer_Cost_Discounted rows have an empty group, so they split into one part
                    // and are dropped, as is the final empty line.
                    var cols = row.Trim().Split('\t');
                    if (cols.Length == 2)
                    {
                        cardTemplateHeaders.Add(new CardTemplateHeadersGroups { CardGroup = cols[0], TemplateField = cols[1] });
                    }

                }

                return cardTemplateHeaders;
            }
        }

        /// <summary>
        /// Expense code, ledger and chart-of-account code rows, loaded in full with no filter, from
        /// the JSON file if present or else from tblFuelCardParameters.
        /// </summary>
        public class FuelCardParameters
        {
            static string FuelCardParametersFilePath = System.IO.Path.Combine(TestDataFolderPath, "FuelCardParameters.txt");

            public string ExpenseCode { get; set; }
            public string ExpenseLedger { get; set; }
            public string ChartOfAccountCode { get; set; }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
            public static List<FuelCardParameters> GetFuelParameters()
            {
                List<FuelCardParameters> fuelParameters = new List<FuelCardParameters> { };
                if (System.IO.File.Exists(FuelCardParametersFilePath))
                {
                    fuelParameters = JsonConvert.DeserializeObject<List<FuelCardParameters>>(System.IO.File.ReadAllText(FuelCardParametersFilePath));
                }
                else
                {
                    fuelParameters = DapperAccess.getDataSimpleMySQL<FuelCardParameters, object>("SELECT ExpenseCode,ExpenseLedger,ChartOfAccountCode FROM tblFuelCardParameters", new { });
                }
                return fuelParameters;
            }
        }

        /// <summary>
        /// One itemized fuel-card line with its GL coding, amount, vendor location and carrier MC
        /// number.
        /// </summary>
        public class FuelItemizedTransactions
        {
            public DateTime Date { get; set; }
            public string Time { get; set; }
            public string AuthorizationNumber { get; set; }
            public string CardNumber { get; set; }
            public string DriverNumber { get; set; }
            public string TruckNumber { get; set; }
            public string VendorName { get; set; }
            public string VendorCity { get; set; }
            public string VendorState { get; set; }
            public string VendorCityState { get; set; }
            public string TransactionDescription { get; set; }
            public string Card_By { get; set; }
            public string GLCode { get; set; }
            public string GLName { get; set; } = "";
            public double Quantity { get; set; }
            public double Dollars { get; set; }
            public string MC_Number { get; set; }
            /// <summary>
            /// Builds a composite key from date, card, time, GL name, city, state, MC number,
            /// dollars and Card_By, stripping apostrophes from the text parts. For card 1234, time
            /// 08:15, GLName Fuel, city Springfield, state IL, MC 55, Dollars 120.5 and Card_By X,
            /// it gives the yyyy-MM-dd date followed by "123408:15FuelSpringfield, IL55120.5X".
            /// Dollars uses current-culture formatting. GLName defaults to an empty string, but
            /// VendorCity and Card_By must be non-null or Replace throws.
            /// </summary>
            public string expKey
            {
                get
                {
                    return string.Format("{0:yyyy-MM-dd}{1}{2}{3}{4}, {5}{6}{7}{8}", Date, CardNumber, Time, GLName.Replace("'", ""), VendorCity.Replace("'", ""), VendorState, MC_Number, Dollars, Card_By.Replace("'", ""));
                }
            }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// ZIP code, city, state and area-code rows, cached in the static MainAddresses list.
        /// </summary>
        public class US_Addresses
        {
            public static string US_Address_FilePath = System.IO.Path.Combine(TestDataFolderPath, "US_Addresses.txt");
            public static List<US_Addresses> MainAddresses;
            public long ZipCodeAndCitiesID { get; set; }
            public string Zip_Code { get; set; }
            public string State { get; set; }
            public string State_Full { get; set; }
            public string City { get; set; }
            public string Zip_Type { get; set; }
            public string Zip_County { get; set; }
            public string Phone_Area_Code { get; set; }
            /// <summary>
            /// Loads addresses on first use and returns the cached list after that. A null or empty
            /// cache triggers a reload, so an empty source is queried again on each access. The
            /// query does not select ZipCodeAndCitiesID, so that property keeps its default of 0
            /// for database rows.
            /// </summary>
            public static List<US_Addresses> GetMainAddresses
            {
                get
                {
                    if (MainAddresses == null || MainAddresses.Count < 1)
                    {
                        List<US_Addresses> addresses;
                        if (System.IO.File.Exists(US_Address_FilePath))
                        {
                            addresses = JsonConvert.DeserializeObject<List<US_Addresses>>(System.IO.File.ReadAllText(US_Address_FilePath));
                        }
                        else
                        {
                            addresses = DapperAccess.getDataSimpleMySQL<US_Addresses, object>("SELECT Zip_Code,State,State_Full,City,Zip_Type,Zip_County,Phone_Area_Code FROM tblZipCodeAndCities", new { });
                        }
                        MainAddresses = addresses;
                    }
                    return MainAddresses;
                }
            }
        }

        /// <summary>
        /// One card-to-driver assignment row, with every column held as a string, including the
        /// date columns.
        /// </summary>
        public class DriverFuelCardAssignments
        {
            public string FuelCardsAssignedID { get; set; }
            public string Card_Number { get; set; }
            public string Card_By { get; set; }
            public string DriverNumber { get; set; }
            public string MC_Number { get; set; }
            public string DateAdded { get; set; }
            public string DateRemoved { get; set; }
            public string Assigned_By { get; set; }
            public string submittedDateTime { get; set; }
            public string Card_Key { get; set; }
            public string removedDateTime { get; set; }
            public string Removed_By { get; set; }
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }

            static string DriverFuelCardAssignmentsFilePath = System.IO.Path.Combine(TestDataFolderPath, "DriverFuelCardAssignments.txt");

            /// <summary>
            /// The JSON file is used as is, with no carrier filter. The database branch keeps rows
            /// whose MC_Number matches Helper.carrier.Item1 and whose DateRemoved is empty or null,
            /// which are assignments not yet removed.
            /// </summary>
            public static List<DriverFuelCardAssignments> GetDriverFuelCardAssignments()
            {
                List<DriverFuelCardAssignments> assignments = new List<DriverFuelCardAssignments> { };
                if (System.IO.File.Exists(DriverFuelCardAssignmentsFilePath))
                {
                    assignments = JsonConvert.DeserializeObject<List<DriverFuelCardAssignments>>(System.IO.File.ReadAllText(DriverFuelCardAssignmentsFilePath));
                }
                else
                {
                    assignments = DapperAccess.getDataSimpleMySQL<DriverFuelCardAssignments, object>("SELECT FuelCardsAssignedID,Card_Number,Card_By,DriverNumber,MC_Number,DateAdded,DateRemoved,Assigned_By,submittedDateTime,Card_Key,removedDateTime,Removed_By FROM tblFuelCardsAssigned WHERE MC_Number = @MC_Number AND (DateRemoved = '' OR DateRemoved IS NULL) AND (Card_Number <> '' OR NOT(Card_Number) = NULL)", new { MC_Number = Helper.carrier.Item1 });
                }
                return assignments;
            }

        }

        public partial class FuelCardBalances
        {
            /// <summary>
            /// Card balance entry. Settled is null while the balance is unsettled.
            /// </summary>
            public DateTime Date { get; set; }
            public string Card_Number { get; set; }
            public string Card_By { get; set; }
            public string Driver_Number { get; set; }
            public DateTime? Settled { get; set; }
            /// <summary>
            /// Joins card number and issuer with an underscore, so card 1234 issued by X gives
            /// "1234_X".
            /// </summary>
            public string CardKey { get { return Card_Number + "_" + Card_By; } }
        }
        #endregion


        /// <summary>
        /// Set only by readExcelOrTextFile when the text fallback throws. It is not reset on
        /// success, so an earlier message stays until something else clears it.
        /// </summary>
        public static string errorReadingFile = "";
        /// <summary>
        /// Splits camel case and underscores into spaced Title Case. "Vendor_City" becomes "
        /// Vendor_ City", then " Vendor  City", then "Vendor City". "DriverName_ID" ends as "Driver
        /// Name I D" because each capital starts a word. Null or blank input returns an empty
        /// string.
        /// </summary>
        public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace = (wordToFormat) =>
        {
            string formated = "";
            if (!string.IsNullOrWhiteSpace(wordToFormat))
            {
                foreach (char c in wordToFormat.Trim().ToCharArray())
                {
                    if (char.IsUpper(c))
                    {
                        string s = " " + c.ToString();
                        formated += s;
                    }
                    else
                    {
                        string s = c.ToString();
                        formated += s;
                    }
                }
                formated = formated.Replace("_", " ");
                formated = formated.Replace("  ", " ");

                string formatString = formated;
                if (!(formatString.Length >= 1))
                    return null;

                formatString = formatString.Trim().ToLower();

                // RemoveEmptyEntries drops any runs of spaces that the single Replace pass above
                // left behind, so each token is non-empty and Substring(0, 1) is valid.
                string[] tokens = formatString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string result = "";
                foreach (string tok in tokens)
                {
                    result += tok.Substring(0, 1).ToUpper() + tok.Substring(1) + " ";
                }

                formated = result.Trim();
            }

            return formated;
        };

        /// <summary>
        /// Set to "Success 2" after the ODBC fill succeeds and to "Fail" when it throws. It is left
        /// unchanged when the Excel branch alone produces rows.
        /// </summary>
        public static string resultt = "";

        /// <summary>
        /// Base folder for the JSON files that the nested loaders prefer over the database.
        /// </summary>
        public static string TestDataFolderPath = "C:/Users/TestUser/OneDrive/Desktop/Loads Test Data";
        /// <summary>
        /// Returns the first sheet of an Excel file, or the whole text or CSV file read through
        /// ODBC. It returns an empty table, with errorReadingFile set, when both attempts fail.
        /// </summary>
        internal static System.Data.DataTable readExcelOrTextFile(string xlsxFile, string dataSet_tableOrSheetName = "")
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            string fileExtension = System.IO.Path.GetExtension(xlsxFile);
            // Contains(".xls") matches both .xls and .xlsx; the extension is lower-cased first,
            // so ".XLSX" is read as Excel too.
            if (fileExtension.ToLowerInvariant().Contains(".xls"))
            {
                // ExcelDataReader needs the code-pages encoding provider registered to decode the
                // legacy encodings found in .xls files on .NET Core.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                // This block sits outside any try, so an I/O or format error here goes to the
                // caller instead of reaching the text fallback.
                using (System.IO.FileStream fs = System.IO.File.Open(xlsxFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (ExcelDataReader.IExcelDataReader dbReader = ExcelDataReader.ExcelReaderFactory.CreateReader(fs))
                    {

                        // AsDataSet without configuration keeps the header row as ordinary data,
                        // so row 0 holds the column titles. Sheets after the first are ignored.
                        dt = dbReader.AsDataSet().Tables[0];
                    }
                }
            }

            // Also runs for any extension that is not Excel-like, because dt is still the empty
            // table created above, and for an Excel sheet with no rows.
            if (dt == null || dt.Rows.Count < 1) // this is only get executed if the excel library cannot read the file
            {
                try//(now try csv and txt format)
                {
                    // The text driver treats the file's folder as the database and the file name
                    // as the table, so the query names the table with the bracketed file name.
                    using (System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection("Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(xlsxFile)) + ";Extensions=csv,txt"))
                    {
                        using (System.Data.Odbc.OdbcDataAdapter da = new System.Data.Odbc.OdbcDataAdapter("Select * from [" + System.IO.Path.GetFileName(xlsxFile) + "]", conn))
                        {
                            da.Fill(dt);

                        }
                    }
                    resultt = "Success 2";
                }
                catch (Exception ex)
                {
                    string error = ex.Message;
                    resultt = "Fail";
                    // Stores the driver's message for the caller, which must check this field
                    // because the method still returns the empty table.
                    errorReadingFile = "File may be open, please close it before you proceed... " + error;
                }

            }
            return dt;
        }
    }

}
