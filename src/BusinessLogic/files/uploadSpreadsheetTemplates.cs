/*
 * Turns imported spreadsheet rows, and text read from factoring-company PDF reports, into stored
 * expense and payment records. The nested template classes each hold one imported row as strings.
 * Their isMissing properties report blank or unparseable fields before anything is stored.
 * isDataUpdated takes a spreadSheetData bundle and handles one of two cases. For fuel-card rows,
 * it splits each row into one expense line per charge type and inserts only lines whose key is not
 * already stored. For payments, it matches broker or factoring rows to loads and recalculates the
 * load totals. The three PDF import methods extract the page text, check it against keywords
 * configured for the current factoring company, parse rows through getFunding, and pass them to
 * isDataUpdated as factoring payments.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using DataTable = System.Data.DataTable;

using System;
using System.ComponentModel;
using System.Data;
using ELNEBEX.DataAccess;
using System.Collections.Generic;
using System.Linq;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.formats;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.BusinessLogic.FactoringCompanies.Funding;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace ELNEBEX.BusinessLogic.files
{
    /// <summary>
    /// Holds a template's column definition as separator-delimited strings, alongside the nested
    /// row, result and matching types and the static import routines. Every read of a list property
    /// re-parses its source string and returns a new list, so changing a returned list does not
    /// change the template.
    /// </summary>
    public class uploadSpreadsheetTemplates
    {
        /// <summary>
        /// Kept for the life of the process and shared by every caller. The department and name
        /// filters in getChartOfAccountNumber run against whatever rows it holds at that moment.
        /// </summary>
        public static System.Data.DataTable dtChartOfAcc = new System.Data.DataTable();

        public class spreadSheetDepartment
        {
            public string deptName { get; set; }
            public string deptValue { get; set; }
        }
        public string spreadSheetDept { get; set; }
        /// <summary>
        /// Column names as one string, with entries separated by commas or newlines. The columns
        /// property parses it. The alternate-name, type and width strings below use the same format
        /// and are matched to this one by position, so all four must list their entries in the same
        /// order.
        /// </summary>
        public string spreadSheetBaseColumns { get; set; }
        /// <summary>
        /// Second name for each base column, matched to spreadSheetBaseColumns by position and
        /// parsed by columnsAKA.
        /// </summary>
        public string spreadSheetBaseColumnsAKA { get; set; }
        /// <summary>
        /// One type word per column. columnsDataType, columnsDataTypeFormat and
        /// columnsDataTypeStringDescription all read this same string, so one word decides both the
        /// .NET type and the cell format of its column.
        /// </summary>
        public string spreadSheetBaseColumnsDataType { get; set; }
        /// <summary>
        /// One whole number per column, parsed by columnsFillWeightWidths. An entry that is not a
        /// whole number cuts that list short.
        /// </summary>
        public string spreadSheetBaseColumnsFillWeightWidth { get; set; }

        /// <summary>
        /// Splits spreadSheetBaseColumns into trimmed, non-blank names. Newlines are first turned
        /// into commas so that both separators work. For example, "Date, Time\nCard,," gives Date,
        /// Time and Card, and the empty pieces from the doubled and trailing commas are dropped.
        /// When the source string is null, Replace throws, the empty catch swallows the exception,
        /// and an empty list is returned.
        /// </summary>
        public List<string> columns {
            get
            {
                List<string> valToRet = new List<string>();
                try
                {
                    // Trim runs on the whole string before Split, and again on each piece below,
                    // so spaces around any separator are removed.
                    foreach (string str in spreadSheetBaseColumns.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            valToRet.Add(str.Trim());
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// Parses spreadSheetBaseColumnsAKA the same way as columns. A null source gives an empty
        /// list, which makes isMissing report true whenever the template has any columns.
        /// </summary>
        public List<string> columnsAKA {
            get
            {
                List<string> valToRet = new List<string>();
                try
                {
                    foreach (string str in spreadSheetBaseColumnsAKA.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            valToRet.Add(str.Trim());
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// Maps each type word to a .NET type, ignoring case and surrounding spaces. double,
        /// percent and money give Double; date, time and datetime give DateTime; int gives Int32.
        /// Any other word, such as text, falls back to string, so an unknown word still adds one
        /// entry and keeps this list aligned with columns.
        /// </summary>
        public List<Type> columnsDataType {
            get
            {
                List<Type> valToRet = new List<Type>();
                try
                {
                    foreach (string str in spreadSheetBaseColumnsDataType.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            // String is the default for every word the switch below does not list.
                            Type myType = typeof(string);
                            switch (str.Trim().ToLower())
                            {
                                case "double":
                                case "percent":
                                    myType = typeof(System.Double);
                                    break;

                                case "money":
                                    myType = typeof(double);
                                    break;

                                case "date":
                                    myType = typeof(DateTime);
                                    break;

                                case "time":
                                    myType = typeof(System.DateTime);
                                    break;

                                case "datetime":
                                    myType = typeof(System.DateTime);
                                    break;

                                case "int":
                                    myType = typeof(System.Int32);
                                    break;
                            }

                            valToRet.Add(myType);
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// Returns the type words trimmed and in column order. Unlike columnsDataType, it keeps
        /// words the switch does not know exactly as written, so a column whose type fell back to
        /// string still shows its original word here.
        /// </summary>
        public List<string> columnsDataTypeStringDescription {
            get
            {
                List<string> valToRet = new List<string>();
                try
                {
                    foreach (string str in spreadSheetBaseColumnsDataType.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            valToRet.Add(str.Trim());
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// Gives one number-format string per column from the same type words. For example, "money,
        /// percent, other" yields "$ #,##0.00", "#0.00%" and "@". The "@" default, the text format
        /// in spreadsheet number-format syntax, applies to any word the switch does not list.
        /// </summary>
        public List<string> columnsDataTypeFormat {
            get
            {
                List<string> valToRet = new List<string>();
                try
                {
                    foreach (string str in spreadSheetBaseColumnsDataType.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            // Set Cell Number Format
                            string numFormat = "@";
                            // Percent maps to Double in columnsDataType but has its own percent
                            // format here, so the type and the format lists describe that column
                            // differently.
                            switch (str.Trim().ToLower())
                            {
                                case "double":
                                    numFormat = "#,##0.00";
                                    break;

                                case "money":
                                    numFormat = "$ #,##0.00";
                                    break;

                                case "percent":
                                    numFormat = "#0.00%";
                                    break;

                                case "date":
                                    numFormat = "yyyy-MM-dd";
                                    break;

                                case "time":
                                    numFormat = "HH:mm:ss";
                                    break;

                                case "datetime":
                                    numFormat = "yyyy-MM-dd HH:mm:ss";
                                    break;

                                case "int":
                                    numFormat = "#0";
                                    break;
                            }

                            valToRet.Add(numFormat);
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// Parses one int per entry. The first entry that is not a whole number throws, and the
        /// catch then returns only the values parsed before it. For example, "30,20,wide,10" gives
        /// 30 and 20. isMissing then sees a shorter list than columns and reports the template as
        /// incomplete.
        /// </summary>
        public List<int> columnsFillWeightWidths {
            get
            {
                List<int> valToRet = new List<int>();
                try
                {
                    foreach (string str in spreadSheetBaseColumnsFillWeightWidth.Replace("\n", ",").Trim().Split(','))
                    {
                        if (!(string.IsNullOrWhiteSpace(str)))
                        {
                            // int.Parse uses the default integer style, so a value with a
                            // thousands separator such as "1,000", or a decimal such as "12.5",
                            // throws and ends parsing.
                            valToRet.Add(int.Parse(str.Trim()));
                        }
                    }
                }
                catch { }

                return valToRet;
            }
        }

        /// <summary>
        /// True unless all six parsed lists have the same count as columns. Four names, four
        /// alternate names, four type words and four widths give false; dropping one width gives
        /// true. Only the counts are compared, never the contents, and all six strings are
        /// re-parsed on each read.
        /// </summary>
        public bool isMissing {
            get
            {
                bool valToRet = true;

                if (columns.Count == columnsAKA.Count && columns.Count == columnsDataType.Count && columns.Count == columnsDataTypeFormat.Count && columns.Count == columnsFillWeightWidths.Count && columns.Count == columnsDataTypeStringDescription.Count)
                {
                    valToRet = false;
                }

                return valToRet;
            }
        }

        /// <summary>
        /// Fixed table from ledger name to account code, built anew on each call, so a caller can
        /// change the returned dictionary without affecting other callers. TryGetValue matches keys
        /// exactly and with case. Several names share a code: Oil, Oil Change, Truck Care
        /// Maintenance and Washer Fluid all give 402.
        /// </summary>
        public static Dictionary<string, string> chartDictionary()
        {
            return new Dictionary<string, string>
            {   
                {"Additives", @"414"},
                {"Cash Advance", "311"},
                {"DEF - Truck", "414"},
                {"Fuel - Trailer", "501"},
                {"Fuel - Truck", "401"},
                {"Oil", "402"},
                {"Oil Change", "402"},
                {"Scales", "411"},
                {"Tires", "403"},
                {"Transaction Fee", "211"},
                {"Truck Care Maintenance", "402"},
                {"Washer Fluid", @"402"}
            };
        }
        /// <summary>
        /// Resolves an account code in three steps and stops at the first hit. First, an all-digit
        /// accNumber is returned as it is. Next, fullLedgerAccName is looked up in chartDictionary.
        /// Last, the cached dtChartOfAcc rows are filtered by department and name. Returns null
        /// when no step produces a code.
        /// </summary>
        public static string getChartOfAccountNumber(string fullLedgerAccName, string accountDepartment, string accNumber = "")
        {
            string valToRet = null;

            // A non-empty accNumber made only of digits wins outright. A value such as "40A", or
            // the default argument, falls through to the lookups.
            if (accNumber != "" && accNumber.All(Char.IsDigit))
            {
                valToRet = accNumber;
            }
            else
            {
                string chartAccNum;
                // Exact key match with case, so "Oil" returns "402" without querying the database,
                // but "oil" does not match and falls through to the table.
                if (chartDictionary().TryGetValue(fullLedgerAccName, out chartAccNum))
                {
                    valToRet = chartAccNum;
                }
                else
                {
                    try
                    {
                        // The cache is loaded only when it is null or has no rows, using the same
                        // query isDataUpdated runs. That query keeps ChartOfAccounts rows that
                        // belong to the current carrier value or have a null or
                        // shorter-than-four-character MC_Number, and whose ListItem contains at
                        // least one digit.
                        if (dtChartOfAcc == null || dtChartOfAcc.Rows.Count < 1)
                        {
                            dtChartOfAcc = getData.get_dt("SELECT * FROM tblListItems WHERE Category = 'ChartOfAccounts' AND(MC_Number = '" + Helper.carrier.Item1 + "' OR MC_Number IS NULL OR LENGTH(MC_Number) < 4) AND ListItem REGEXP '[0-9]+'");
                        }
                        // Filters in memory. Description must contain accountDepartment anywhere,
                        // and ListItem must end with the name, because the LIKE pattern has a %
                        // only in front. An empty department matches every description. Any
                        // exception while building or applying the filter is swallowed by the
                        // catch below, leaving null.
                        DataTable dtChartOfAccAccDept = new DataView(dtChartOfAcc, "Category = 'ChartOfAccounts' AND Description LIKE '%" + accountDepartment + "%' AND ListItem LIKE '%" + fullLedgerAccName + "'", "", DataViewRowState.CurrentRows).ToTable();
                        if (dtChartOfAccAccDept.Rows.Count > 0)
                        {
                            // Only the first matching row is used. Its ListItem is split on single
                            // spaces, and the first piece becomes the code when it is all digits
                            // and there are at least three pieces. For example, "611 Truck
                            // Miscellaneous" gives "611", while "611 Misc" has only two pieces and
                            // gives null.
                            string[] splStr = dtChartOfAccAccDept.Rows[0]["ListItem"].ToString().Split(' ');
                            string firstElm = splStr[0].Trim();
                            if ((splStr.Length > 2) && firstElm.All(Char.IsDigit))
                            {
                                valToRet = splStr[0].Trim();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return valToRet;
        }

        /// <summary>
        /// One factoring-payment row with every field kept as text. The PDF import methods fill it
        /// from getFunding output, and isDataUpdated reads it. isMissing is the only check made
        /// before the row is matched to a load.
        /// </summary>
        public class factoringPmtTemplate
        {
            public string Date { get; set; }
            public string pmtRefNumber { get; set; }
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }
            public string BrokerName { get; set; }
            public string FactoringCompanyName { get; set; }
            public string FactoringRate { get; set; }
            public string FactoringAmount { get; set; }
            public string FactoringFeeAmount { get; set; }
            public string ReserveRate { get; set; }
            public string ReserveAmount { get; set; }
            public string FactoringNetAmount { get; set; }

            /// <summary>
            /// Builds a newline-separated list of problems. An empty string means the row can be
            /// processed, and isDataUpdated tests the result with IsNullOrWhiteSpace.
            /// FactoringRate, FactoringAmount, ReserveRate and ReserveAmount are not checked here.
            /// </summary>
            public string isMissing {
                get
                {
                    string valToRet = "";

                    // The date must parse and must not fall before the fixed cutoff date. A
                    // parseable but earlier date gets the same message as an unparseable one, so a
                    // bad date adds exactly one line.
                    if (string.IsNullOrWhiteSpace(Date) || !DateTime.TryParse(Date, out DateTime _outDate))
                    {
                        valToRet += "Valid Payment Date\n";
                    }
                    else if (DateTime.TryParse(Date, out DateTime _outDate2) && (_outDate2 < new DateTime(2000, 1, 1)))
                    {
                        valToRet += "Valid Payment Date\n";
                    }

                    // Only one of LoadNumber and InvoiceNumber is needed. When both are blank, a
                    // single message spanning two lines is added.
                    if (string.IsNullOrWhiteSpace(LoadNumber) && string.IsNullOrWhiteSpace(InvoiceNumber))
                    {
                        valToRet += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }

                    if (string.IsNullOrWhiteSpace(BrokerName))
                    {
                        valToRet += "Broker Name\n";
                    }

                    // Fee and net amounts must parse with double.TryParse's default style, which
                    // allows thousands separators and decimals but not a currency sign. So
                    // "1,250.00" passes under a culture that uses those separators, and "$12.50"
                    // fails.
                    if (string.IsNullOrWhiteSpace(FactoringFeeAmount) || !double.TryParse(FactoringFeeAmount, out double _outFactorAmt))
                    {
                        valToRet += "Valid Factoring Fee Amount\n";
                    }

                    if (string.IsNullOrWhiteSpace(FactoringNetAmount) || !double.TryParse(FactoringNetAmount, out double _outFactorNetAmt))
                    {
                        valToRet += "Valid Factoring Payment Amount\n";
                    }

                    return valToRet;
                }
            }
        }

        /// <summary>
        /// One broker-payment row as text. Only Date, one of LoadNumber or InvoiceNumber,
        /// BrokerName and pmtAmount are validated; InvoiceDays and pmtRefNumber pass to the funding
        /// object unchecked.
        /// </summary>
        public class brokerPmtTemplate
        {
            public string Date { get; set; }
            public string InvoiceDays { get; set; }
            public string BrokerName { get; set; }
            public string pmtRefNumber { get; set; }
            public string pmtAmount { get; set; }
            public string LoadNumber { get; set; }
            public string InvoiceNumber { get; set; }

            /// <summary>
            /// Applies the same date, load-or-invoice and broker rules as the factoring template,
            /// but checks pmtAmount as the amount. An empty result string means the row is valid.
            /// </summary>
            public string isMissing {
                get
                {
                    string valToRet = "";

                    if (string.IsNullOrWhiteSpace(Date) || !DateTime.TryParse(Date, out DateTime _outDate))
                    {
                        valToRet += "Valid Payment Date\n";
                    }
                    else if (DateTime.TryParse(Date, out DateTime _outDate2) && (_outDate2 < new DateTime(2000, 1, 1)))
                    {
                        valToRet += "Valid Payment Date\n";
                    }

                    if (string.IsNullOrWhiteSpace(LoadNumber) && string.IsNullOrWhiteSpace(InvoiceNumber))
                    {
                        valToRet += "Load Number and Invoice Number.\n  Either Load Number or ELNEBEX Invoice Number is required.\n";
                    }

                    if (string.IsNullOrWhiteSpace(BrokerName))
                    {
                        valToRet += "Broker Name\n";
                    }

                    // pmtAmount follows the same parse rule as the factoring amounts, so a value
                    // with a currency sign fails.
                    if (string.IsNullOrWhiteSpace(pmtAmount) || !double.TryParse(pmtAmount, out double _outPaymentAmt))
                    {
                        valToRet += "Valid Broker Payment Amount\n";
                    }

                    return valToRet;
                }
            }
        }

        /// <summary>
        /// One fuel-card spreadsheet row as text. isDataUpdated turns each filled dollar column
        /// into its own expense line: truck diesel, trailer diesel, DEF, cash advance, oil, other
        /// expense, Total and transaction fee. Transaction_Description is matched against the
        /// configured expense codes to choose the truck fuel ledger.
        /// </summary>
        public class fuelTransactionTemplate
        {
            public string Date { get; set; }
            public string Time { get; set; }
            public string Authorization_Number { get; set; }
            public string Card_Number { get; set; }
            public string Driver_Number { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_City { get; set; }
            public string Vendor_State { get; set; }
            /// <summary>
            /// Combined location, used only when Vendor_City or Vendor_State is blank.
            /// isDataUpdated takes the parts before and after the first comma as city and state.
            /// </summary>
            public string Vendor_City_State { get; set; }
            /// <summary>
            /// Default used when no other value is assigned, so the configured-code lookup then
            /// searches for an ExpenseCode of "Fuel".
            /// </summary>
            public string Transaction_Description { get; set; } = "Fuel";
            public string Truck_Diesel_Galons { get; set; }
            public string Truck_Diesel_Dollars { get; set; }
            public string Trailer_Diesel_Galons { get; set; }
            public string Trailer_Diesel_Dollars { get; set; }
            public string DEF_Galons { get; set; }
            public string DEF_Dollars { get; set; }
            public string Oil_Quantity { get; set; }
            public string Oil_Dollars { get; set; }
            public string Cash_Advance { get; set; }
            public string Other_Expense { get; set; }
            public string Transaction_Fee { get; set; }
            public string Total { get; set; }

            /// <summary>
            /// Checks one row and returns its problems as newline-separated text; an empty string
            /// means valid. Truck diesel gallons and dollars are required. The other product
            /// columns are optional but must parse when filled, and some of them must come in
            /// pairs.
            /// </summary>
            public string isMissing {
                get
                {
                    string valToRet = "";
                    // Reading this property rewrites the row: Date and Time are replaced by the
                    // ampm values that Helper.getDates and Helper.getTimes return for the raw
                    // text. The checks below run on those values, and the row keeps them
                    // afterwards.
                    string mainDisplayValue = Helper.getDates(Date).ampm;
                    string mainDisplayValue2 = Helper.getTimes(Time).ampm;
                    Date = mainDisplayValue;
                    Time = mainDisplayValue2;

                    if (string.IsNullOrWhiteSpace(Date) || !DateTime.TryParse(Date, out DateTime _outDate))
                    {
                        valToRet += "Valid Transaction Date\n";
                    }
                    else if (DateTime.TryParse(Date, out DateTime _outDate2) && (_outDate2 < new DateTime(2000, 1, 1)))
                    {
                        valToRet += "Valid Transaction Date\n";
                    }

                    // Time is checked with DateTime.TryParse, so a time on its own, such as
                    // "14:05" or "2:05 PM", passes without a date.
                    if (string.IsNullOrWhiteSpace(Time) || !DateTime.TryParse(Time, out DateTime _outTime))
                    {
                        valToRet += "Valid Transaction Time\n";
                    }

                    // Card and vendor name only need to be non-blank; their format is not checked
                    // here.
                    if (string.IsNullOrWhiteSpace(Card_Number))
                    {
                        valToRet += "Card Number\n";
                    }

                    if (string.IsNullOrWhiteSpace(Vendor_Name))
                    {
                        valToRet += "Vendor Name\n";
                    }
                    
                    // Location needs either both City and State, or the combined column. If only
                    // one of City and State is filled, a message for the missing half is added
                    // even when the combined column is filled, because the else-if branches do not
                    // look at Vendor_City_State.
                    if (string.IsNullOrWhiteSpace(Vendor_City) && string.IsNullOrWhiteSpace(Vendor_State) && string.IsNullOrWhiteSpace(Vendor_City_State))
                    {
                        valToRet += "Vendor City and Vendor State (Location).\n  Either separate City and State columns or the combined City and State column is required.\n";
                    }
                    else if (!string.IsNullOrWhiteSpace(Vendor_City) && string.IsNullOrWhiteSpace(Vendor_State))
                    {
                        valToRet += "Vendor State (Location).\n  Vendor State column is required.\n";
                    }
                    else if (string.IsNullOrWhiteSpace(Vendor_City) && !string.IsNullOrWhiteSpace(Vendor_State))
                    {
                        valToRet += "Vendor City (Location).\n  Vendor City column is required.\n";
                    }

                    if (string.IsNullOrWhiteSpace(Vendor_City) && string.IsNullOrWhiteSpace(Vendor_State) && string.IsNullOrWhiteSpace(Vendor_City_State))
                    {
                        valToRet += "Vendor City and Vendor State (Location).\n  Either separate City and State columns or the combined City and State column is required.\n";
                    }

                    if (string.IsNullOrWhiteSpace(Transaction_Description))
                    {
                        valToRet += "Transaction Description e.g Fuel, Diesel #2 or ULSD etc.\n";
                    }

                    // Both required truck diesel fields must be present and parse as double. A
                    // blank value and a non-numeric value give the same message.
                    if (string.IsNullOrWhiteSpace(Truck_Diesel_Galons) || !double.TryParse(Truck_Diesel_Galons, out double _outDieselGal))
                    {
                        valToRet += "Quantity or Galons\n";
                    }

                    if (string.IsNullOrWhiteSpace(Truck_Diesel_Dollars) || !double.TryParse(Truck_Diesel_Dollars, out double _outDieselDollars))
                    {
                        valToRet += "Dollar Amount\n";
                    }

                    // Optional numeric column: a blank value passes, and a filled one must parse
                    // as double.
                    if (!string.IsNullOrWhiteSpace(Trailer_Diesel_Galons) && !double.TryParse(Trailer_Diesel_Galons, out double _outTrlDieselGal))
                    {
                        valToRet += "Trailer Fuel Galons - is not a valid number\n";
                    }

                    if (!string.IsNullOrWhiteSpace(Trailer_Diesel_Dollars) && !double.TryParse(Trailer_Diesel_Dollars, out double _outTrlDieselDollars))
                    {
                        valToRet += "Trailer Fuel Amount - is not a valid number\n";
                    }

                    // Trailer gallons and dollars must come as a pair. Dollars without gallons
                    // adds "Trailer Fuel Amount", and because the blank gallons value cannot
                    // parse, it also adds the not-a-valid-number line. Gallons without dollars
                    // works the same way in reverse. So a row with only one side filled always
                    // gets two lines.
                    if (string.IsNullOrWhiteSpace(Trailer_Diesel_Galons) && !string.IsNullOrWhiteSpace(Trailer_Diesel_Dollars))
                    {
                        valToRet += "Trailer Fuel Amount\n";
                        if (!double.TryParse(Trailer_Diesel_Galons, out double _outTrlDieselGal2))
                        {
                            valToRet += "Trailer Fuel Galons - is not a valid number\n";
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(Trailer_Diesel_Galons) && string.IsNullOrWhiteSpace(Trailer_Diesel_Dollars))
                    {
                        valToRet += "Trailer Fuel Quantity or Galons\n";
                        if (!double.TryParse(Trailer_Diesel_Dollars, out double _outTrlDieselDollars2))
                        {
                            valToRet += "Trailer Fuel Amount - is not a valid number\n";
                        }
                    }

                    // DEF columns go through the same two stages as the trailer columns: each
                    // filled side is format-checked first, then the pair rule runs. A row with
                    // only DEF_Dollars filled therefore gets two messages.
                    if (!string.IsNullOrWhiteSpace(DEF_Galons) && !double.TryParse(DEF_Galons, out double _outDefGal))
                    {
                        valToRet += "DEF Galons - is not a valid number\n";
                    }
                    if (!string.IsNullOrWhiteSpace(DEF_Dollars) && !double.TryParse(DEF_Dollars, out double _outDefDol))
                    {
                        valToRet += "DEF Amount - is not a valid number\n";
                    }
                    if (string.IsNullOrWhiteSpace(DEF_Galons) && !string.IsNullOrWhiteSpace(DEF_Dollars))
                    {
                        valToRet += "DEF Amount\n";
                        if (!double.TryParse(DEF_Galons, out double _outDefGal2))
                        {
                            valToRet += "DEF Galons - is not a valid number\n";
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(DEF_Galons) && string.IsNullOrWhiteSpace(DEF_Dollars))
                    {
                        valToRet += "DEF Quantity or Galons\n";
                        if (!double.TryParse(DEF_Dollars, out double _outDefDol2))
                        {
                            valToRet += "DEF Amount - is not a valid number\n";
                        }
                    }

                    // Oil quantity and dollars follow the same format-then-pair checks as the DEF
                    // columns.
                    if (!string.IsNullOrWhiteSpace(Oil_Quantity) && !double.TryParse(Oil_Quantity, out double _outOilQt))
                    {
                        valToRet += "Oil Galons - is not a valid number\n";
                    }
                    if (!string.IsNullOrWhiteSpace(Oil_Dollars) && !double.TryParse(Oil_Dollars, out double _outOilDol))
                    {
                        valToRet += "Oil Amount - is not a valid number\n";
                    }
                    if (string.IsNullOrWhiteSpace(Oil_Quantity) && !string.IsNullOrWhiteSpace(Oil_Dollars))
                    {
                        valToRet += "Oil Amount\n";
                        if (!double.TryParse(Oil_Quantity, out double _outOilQt2))
                        {
                            valToRet += "Oil Galons - is not a valid number\n";
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(Oil_Quantity) && string.IsNullOrWhiteSpace(Oil_Dollars))
                    {
                        valToRet += "Oil Quantity or Galons\n";
                        if (!double.TryParse(Oil_Dollars, out double _outOilDol2))
                        {
                            valToRet += "Oil Amount - is not a valid number\n";
                        }
                    }

                    // Cash advance, other expense, transaction fee and Total are single optional
                    // amounts. Only a filled value that fails to parse is reported, and a blank
                    // one adds nothing.
                    if (!string.IsNullOrWhiteSpace(Cash_Advance) && !double.TryParse(Cash_Advance, out double _outCashAdv))
                    {
                        valToRet += "Cash Advance - is not a valid number\n";
                    }

                    if (!string.IsNullOrWhiteSpace(Other_Expense) && !double.TryParse(Other_Expense, out double _outOtherExp))
                    {
                        valToRet += "Other Expense - is not a valid number\n";
                    }

                    if (!string.IsNullOrWhiteSpace(Transaction_Fee) && !double.TryParse(Transaction_Fee, out double _outTranFee))
                    {
                        valToRet += "Transaction Fee - is not a valid number\n";
                    }

                    if (!string.IsNullOrWhiteSpace(Total) && !double.TryParse(Total, out double _outTotal))
                    {
                        valToRet += "Total - is not a valid number\n";
                    }

                    return valToRet;
                }
            }
        }

        /// <summary>
        /// One pairing of a template column name with the header found in an uploaded sheet.
        /// </summary>
        public class columnMatches
        {
            public string templateHeader { get; set; }
            public string spreadsheetHeader { get; set; }
        }

        /// <summary>
        /// Saved column mapping for one template and source provider. In the database the mapping
        /// is one string: each pair is written as template|spreadsheet, and the pairs are joined by
        /// three pipes. matchedColumnsToDB_String writes that form from matchedColumns, and
        /// matchedColumnsFromDB parses matchedColumnsFromDB_String back into pairs.
        /// </summary>
        public class columnMatchTemplateAndSpreadsheet
        {
            public string templateName { get; set; }
            public string sourceProviderName { get; set; }
            public List<columnMatches> matchedColumns { get; set; }
            /// <summary>
            /// Splits matchedColumnsFromDB_String on runs of exactly three pipes to separate the
            /// pairs, then splits each pair on single pipes and keeps its first two pieces. For
            /// example, "Date|Trans Date|||Card|Card No" gives (Date, Trans Date) and (Card, Card
            /// No). The list is rebuilt on every read.
            /// </summary>
            public List<columnMatches> matchedColumnsFromDB {
                get
                {
                    List<columnMatches> _matchedColumns = new List<columnMatches>();
                    string[] matchedColumnStrings = Regex.Split(matchedColumnsFromDB_String, @"[\|]{3}");
                    if (matchedColumnStrings.Count() > 0)
                    {
                        foreach (string mtchedColStr in matchedColumnStrings)
                        {
                            // A piece with fewer than two parts, or with a blank side, adds no
                            // pair, so a damaged entry drops out silently instead of throwing.
                            string[] cols = mtchedColStr.Split('|');
                            if (cols.Length > 1)
                            {
                                string colOne = cols[0];
                                string colTwo = cols[1];
                                if (!(string.IsNullOrWhiteSpace(colOne)) && !(string.IsNullOrWhiteSpace(colTwo)))
                                {
                                    _matchedColumns.Add(new columnMatches { templateHeader = colOne, spreadsheetHeader = colTwo });
                                }
                            }
                        }
                    }

                    return _matchedColumns;
                }
            }
            public string matchedColumnsFromDB_String { get; set; }
            /// <summary>
            /// Inverse of the parser above. The first pair is written without a leading separator,
            /// and each later pair is prefixed with three pipes. So (Date, Trans Date) and (Card,
            /// Card No) give "Date|Trans Date|||Card|Card No", and an empty matchedColumns gives an
            /// empty string.
            /// </summary>
            public string matchedColumnsToDB_String {
                get
                {
                    string valToRet = "";


                    for(int j = 0; j < matchedColumns.Count; j++)
                    {
                        columnMatches col = matchedColumns[j];

                        if (j == 0)
                        {
                            valToRet += col.templateHeader + "|" + col.spreadsheetHeader;
                        }
                        else
                        {
                            valToRet += "|||" + col.templateHeader + "|" + col.spreadsheetHeader;
                        }
                    }

                    return valToRet;
                }
            }

            /// <summary>
            /// Taken from Helper.carrier.Item1 when the object is created, not when the mapping is
            /// saved.
            /// </summary>
            public string MC_Number { get; set; } = Helper.carrier.Item1;
        }

        /// <summary>
        /// Outcome of isDataUpdated. success_ is the status flag. notFoundLoads,
        /// previouslyProcessed and justProcessed each hold report lines, and errorMessage carries
        /// the validation text. The PDF import methods write each non-empty report text to its own
        /// file.
        /// </summary>
        public class uploadResults
        {
            public bool success_ { get; set; }
            public string notFoundLoads { get; set; }
            public string previouslyProcessed { get; set; }
            public string justProcessed { get; set; }
            public string errorMessage { get; set; }
        }

        /// <summary>
        /// One expense line ready for tblExpensesMain, with every value already in its stored text
        /// form. isDataUpdated fills one of these per charge type of a spreadsheet row. Its expKey
        /// serves three purposes: the stored UniqueID, the stored expKey, and the duplicate test
        /// against rows already stored.
        /// </summary>
        public class fuelCardTransactionForDB
        {
            public string expenseID { get; set; }
            public string expDate { get; set; }
            public string expTime { get; set; }
            public string expCard { get; set; }
            public string expDriver_Number { get; set; }
            public string expVendor_Name { get; set; }
            public string expCity { get; set; }
            public string expState { get; set; }
            public string expQuantity { get; set; }
            public string expAmount { get; set; }
            public string expLedger_name { get; set; }
            public string expLedgerAccCode { get; set; }
            public string expCard_by { get; set; }
            public string exp_MC { get; set; }
            public string expSubmittedBy { get; set; }
            public string expSubmittedDateTime { get; set; }
            /// <summary>
            /// Concatenates, in this order, date, card, time, ledger name, city, ", ", state,
            /// carrier value, amount and card provider, with apostrophes removed from the ledger
            /// name, city and provider. A change in any part gives a new key; for example, the
            /// amount text "50" and "50.00" give different keys. A null ledger name, city or
            /// provider makes Replace throw.
            /// </summary>
            public string expKey {
                get
                {
                    return expDate + expCard + expTime + expLedger_name.Replace("'", "") + expCity.Replace("'", "") + ", " + expState + exp_MC + expAmount + expCard_by.Replace("'", "");
                }
            }

            /// <summary>
            /// Checks only for blank fields and lists them one per line; no value is parsed. Driver
            /// number, ledger code and the submission fields are not checked.
            /// </summary>
            public string isMissing {
                get
                {
                    string valToRet = "";

                    if (string.IsNullOrWhiteSpace(expDate))
                    {
                        valToRet += "Expense Date\n";
                    }

                    if (string.IsNullOrWhiteSpace(expTime))
                    {
                        valToRet += "Expense Time\n";
                    }

                    if (string.IsNullOrWhiteSpace(expCard))
                    {
                        valToRet += "Expense Card Number\n";
                    }

                    if (string.IsNullOrWhiteSpace(expVendor_Name))
                    {
                        valToRet += "Expense Vendor Name\n";
                    }

                    if (string.IsNullOrWhiteSpace(expCity))
                    {
                        valToRet += "Expense Vendor City\n";
                    }

                    if (string.IsNullOrWhiteSpace(expState))
                    {
                        valToRet += "Expense Vendor State\n";
                    }

                    if (string.IsNullOrWhiteSpace(expQuantity))
                    {
                        valToRet += "Expense Quantity or Galons\n";
                    }

                    if (string.IsNullOrWhiteSpace(expAmount))
                    {
                        valToRet += "Expense Amount\n";
                    }

                    if (string.IsNullOrWhiteSpace(expLedger_name))
                    {
                        valToRet += "Expense Ledger Account Name\n";
                    }

                    if (string.IsNullOrWhiteSpace(expCard_by))
                    {
                        valToRet += "Expense Card Provider Name\n";
                    }

                    return valToRet;
                }
            }
        }

        /// <summary>
        /// Bundle passed to isDataUpdated, which processes one list per call. fuelTransactions wins
        /// whenever it has rows. Otherwise factorPayments is used, and brokerPayments is used only
        /// when factorPayments is null or empty.
        /// </summary>
        public class spreadSheetData
        {
            public string columnMatchesForDB { get; set; }
            public string cardProviderOrFactoringCompany { get; set; }
            public List<fuelTransactionTemplate> fuelTransactions { get; set; }
            public List<brokerPmtTemplate> brokerPayments { get; set; }
            public List<factoringPmtTemplate> factorPayments { get; set; }
        }

        /// <summary>
        /// One card-to-driver link, built by isDataUpdated from the two assignment tables.
        /// </summary>
        public class driverCardAssignments
        {
            public string driver_number { get; set; }
            public string card_number { get; set; }
            public string card_provider { get; set; }
            /// <summary>
            /// Key in the form card_provider; for example, card 12345 from provider abc gives
            /// "12345_abc". isDataUpdated compares these keys lowercased so that the same card is
            /// not listed twice.
            /// </summary>
            public string assignmentKey {
                get
                {
                    return card_number + "_" + card_provider;
                }
            }
        }

        /// <summary>
        /// Static working object. isDataUpdated replaces it with a new instance for each expense
        /// line and adds that instance to its batch, so after a run this field holds the last line
        /// built.
        /// </summary>
        public static fuelCardTransactionForDB fuelTransactBase = new fuelCardTransactionForDB();
        /// <summary>
        /// Appends ten values to base_list and returns that same list object: quantity, amount,
        /// ledger name, ledger code, provider, carrier value, provider again, submitter, submission
        /// time and a key. The key is computed here from base_list positions 1, 3, 2, 6 and 7,
        /// which are date, card, time, city and state. If an exception occurs before the
        /// assignment, for example because base_list is too short, the catch returns a new empty
        /// list.
        /// </summary>
        public static List<object> getValueList(List<object> base_list, string quantityAmount, string dollarAmount, string ledger_name, string ledgerAccCode, string card_by, string MC, string submittedBy, string submittedDateTime, string dexpKey)
        {
            List<object> valToRet = new List<object>();

            try
            {
                // Key order matches fuelCardTransactionForDB.expKey: date, card, time, ledger,
                // city, ", ", state, carrier value, amount and provider, with apostrophes stripped
                // from ledger, city and provider.
                string expKey = base_list[1].ToString() + base_list[3].ToString() + base_list[2].ToString() + ledger_name.Replace("'", "") + base_list[6].ToString().Replace("'", "") + ", " + base_list[7].ToString() + Helper.carrier.Item1 + dollarAmount + card_by.Replace("'", "");

                valToRet = base_list;
                valToRet.Add(quantityAmount);
                valToRet.Add(dollarAmount);
                valToRet.Add(ledger_name);
                valToRet.Add(ledgerAccCode);
                valToRet.Add(card_by);

                valToRet.Add(Helper.carrier.Item1);
                valToRet.Add(card_by);
                valToRet.Add(submittedBy);
                valToRet.Add(submittedDateTime);
                valToRet.Add(expKey);
            }
            catch { }

            return valToRet;
        }

        /// <summary>
        /// Prepares text for a single-quoted literal in a DataTable.Select filter. Null becomes
        /// empty, and each apostrophe is doubled, so A'B becomes A''B and the quote does not end
        /// the literal.
        /// </summary>
        private static string filterLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Stores one import batch and reports what happened. For fuel transactions, it builds one
        /// expense line per filled charge column, inserts the lines whose key is not already
        /// stored, and then copies them into tblExpenseForm. For payments, it matches each row to a
        /// load, inserts new payments, and recomputes the load's received totals. The outcome is
        /// returned as report text, with success_ false when a caught exception stops the work.
        /// </summary>
        public static uploadResults isDataUpdated(spreadSheetData importedData)
        {
            bool _result = false;

            uploadResults valToRet = new uploadResults { success_ = _result };

            List<List<object>> rawValuesList = new List<List<object>>();

            List<fuelCardTransactionForDB> fuelTransactionsForDBEntry = new List<fuelCardTransactionForDB>();

            string justProcessed = "";
            string previouslyProcessed = "";
            string notFoundLoads = "";
            

            // Read once, so every line from this call carries the same submitter and timestamp.
            // The later tblExpenseForm copy selects rows by exactly these two values, so they must
            // not change between the insert and the copy.
            string submittedBy = time.getUserName();
            string submittedDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Reloads the shared chart cache on every call before any lookup, so
            // getChartOfAccountNumber works from current rows during this run.
            dtChartOfAcc = getData.get_dt("SELECT * FROM tblListItems WHERE Category = 'ChartOfAccounts' AND (MC_Number = '" + Helper.carrier.Item1 + "' OR MC_Number IS NULL OR LENGTH(MC_Number) < 4) AND ListItem REGEXP '[0-9]+'");

            // Fuel rows take precedence. The payment lists are looked at only when this list is
            // null or empty.
            if (importedData.fuelTransactions != null && importedData.fuelTransactions.Count > 0)
            {
                justProcessed = "";

                // Configured expense codes for the truck fuel line. A matching row replaces the
                // default ledger name Fuel - Truck and code 401.
                DataTable dtFuelCardConfig = getData.get_dt("SELECT ExpenseCode,ExpenseLedger,ChartOfAccountCode FROM tblFuelCardParameters");
                // ToDictionary throws ArgumentException when two rows share an ExpenseCode. This
                // runs before the try below, so such an exception reaches the caller.
                Dictionary<string, string> dtFuelCardConfigDict = dtFuelCardConfig.AsEnumerable().Select(dd => new KeyValuePair<string, string>(dd["ExpenseCode"].ToString(), dd["ExpenseLedger"].ToString())).ToDictionary(a => a.Key, b => b.Value);

                Dictionary<string, string> chartDict = chartDictionary();

                // Stored expense rows for this carrier value. Their UniqueID column is the
                // duplicate test for new lines.
                DataTable dtMainExpenses = getData.get_dt("SELECT UniqueID,Date,Time,Card_Number,Vendor_Name,OtherExp2,OtherExp3,submittedDateTime FROM tblExpensesMain WHERE MC_Number = '" + Helper.carrier.Item1 + "'");

                // Cards come from two sources: the FuelCard and FuelCard_2 columns of tblDrivers,
                // and the active rows of tblFuelCardsAssigned, meaning those whose DateRemoved is
                // null or shorter than three characters.
                DataTable dtDriversFuelCardAssignments1 = getData.get_dt("SELECT DriverNumber,FuelCard,FuelCard_By,FuelCard_2,FuelCard_2_By FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "'");
                DataTable dtDriversFuelCardAssignments2 = getData.get_dt("SELECT DriverNumber,Card_Number,Card_By FROM tblFuelCardsAssigned WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND (DateRemoved IS NULL OR LENGTH(DateRemoved) < 3)");

                string submittedByFrDB = submittedBy;
                string submittedDateTimeFrDB = submittedDateTime;

                // Active tblFuelCardsAssigned rows are loaded first. A driver-table card is added
                // only when its card_provider key, compared lowercased, is not already present, so
                // when a pair appears in both sources the assignment-table driver wins.
                List<driverCardAssignments> cardAssignments = dtDriversFuelCardAssignments2.AsEnumerable().Select(droww => new driverCardAssignments { driver_number = droww["DriverNumber"].ToString(), card_number = droww["Card_Number"].ToString(), card_provider = droww["Card_By"].ToString() }).ToList();
                foreach (DataRow row in dtDriversFuelCardAssignments1.AsEnumerable())
                {
                    // A driver-table card counts only when both the card number and its provider
                    // are filled.
                    if(!string.IsNullOrWhiteSpace(row["FuelCard"].ToString()) && !string.IsNullOrWhiteSpace(row["FuelCard_By"].ToString()))
                    {
                        string assignment_key1 = row["FuelCard"].ToString() + "_" + row["FuelCard_By"].ToString();
                        if (cardAssignments.Where(a => a.assignmentKey.ToLower() == assignment_key1.ToLower()).Select(a => a).ToList().Count < 1)
                        {
                            cardAssignments.Add(new driverCardAssignments { driver_number = row["DriverNumber"].ToString(), card_number = row["FuelCard"].ToString(), card_provider = row["FuelCard_By"].ToString() });
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(row["FuelCard_2"].ToString()) && !string.IsNullOrWhiteSpace(row["FuelCard_2_By"].ToString()))
                    {
                        string assignment_key2 = row["FuelCard_2"].ToString() + "_" + row["FuelCard_2_By"].ToString();
                        if (cardAssignments.Where(a => a.assignmentKey.ToLower() == assignment_key2.ToLower()).Select(a => a).ToList().Count < 1)
                        {
                            cardAssignments.Add(new driverCardAssignments { driver_number = row["DriverNumber"].ToString(), card_number = row["FuelCard_2"].ToString(), card_provider = row["FuelCard_2_By"].ToString() });
                        }
                    }
                }

                try
                {
                    // checks if time properties are missing
                    if (importedData.fuelTransactions.Where(t => t.Time == "00:00" || t.Time == "00:00:00" || t.Time == "00:00 AM" || t.Time == "00:00:00 AM").Count() == (importedData.fuelTransactions).Count)
                    {
                        // When every row's Time is one of the four midnight texts, the time column
                        // is treated as absent and the whole batch is refused before anything is
                        // stored. A single row with any other time lets the batch continue.
                        valToRet.errorMessage = "The time column is either missing or has invalid data. Please make sure that your spreadsheet data has a valid transaction time column.";
                        justProcessed = "Time column is required!";
                        valToRet.justProcessed = justProcessed;
                        return valToRet;
                    }
                    else
                    {
                        // Only the first row is validated here, and reading isMissing also
                        // rewrites that row's Date and Time. The rows after it enter the loop
                        // without this check.
                        if (!string.IsNullOrWhiteSpace(importedData.fuelTransactions[0].isMissing))
                        {
                            valToRet.errorMessage = "The columns for the following are required:\n\n" + importedData.fuelTransactions[0].isMissing + ".\n  Please make sure that your spreadsheet data has all the valid columns.";
                            valToRet.success_ = false;
                            return valToRet;
                        }

                        DataTable results = Helper.CreateDataTable(importedData.fuelTransactions);
                        foreach (fuelTransactionTemplate fuel in importedData.fuelTransactions)
                        {
                            string ve_city = "";
                            string ve_state = "";
                            string card_by = importedData.cardProviderOrFactoringCompany;

                            // Card numbers are normalized to five characters so they can be
                            // compared with the stored assignments: longer numbers keep their last
                            // five characters, and shorter ones are zero-padded. The loop writes
                            // four zeros and then a #, giving the format "0000#".
                            int card_number_length_to_format = 5;

                            string card_number_string_format = "";

                            for (int x = 1; x < card_number_length_to_format; x++)
                            {
                                card_number_string_format += "0";
                            }
                            card_number_string_format += "#";

                            string card_to_take = fuel.Card_Number;
                            string card_number_now = fuel.Card_Number;                            
                            // For example, "7012345678" becomes "45678". A number of exactly five
                            // characters is used as it is.
                            if (card_number_now.Length > card_number_length_to_format)
                            {
                                card_number_now = card_to_take.Substring(card_to_take.Length - card_number_length_to_format, card_number_length_to_format);
                            }
                            else if (card_number_now.Length < card_number_length_to_format)
                            {
                                // Shorter numbers go through double.Parse and the "0000#" format,
                                // so "123" becomes "00123". A short value that is not numeric
                                // throws here; the catch then fails the call, and nothing from the
                                // batch is inserted because the insert runs after this loop.
                                double n = double.Parse(card_to_take);
                                card_number_now = n.ToString(card_number_string_format);
                            }

                            // Date and time are converted to storage form once per row, before
                            // they are used in the keys and stored values of all that row's lines.
                            string expDate = formats.format.dateFormat_to_db(fuel.Date);
                            string expTime = formats.format.timeFormat_to_db(fuel.Time);

                            // Separate City and State columns win when both are filled. Otherwise
                            // the combined column is split at commas, so "Austin, TX" gives Austin
                            // and TX. A combined value without a comma leaves both empty.
                            if (!string.IsNullOrWhiteSpace(fuel.Vendor_City) && !string.IsNullOrWhiteSpace(fuel.Vendor_State))
                            {
                                ve_city = fuel.Vendor_City;
                                ve_state = fuel.Vendor_State;
                            }
                            else if (!string.IsNullOrWhiteSpace(fuel.Vendor_City_State))
                            {
                                string[] ve_citystate = fuel.Vendor_City_State.Split(',');
                                if (ve_citystate.Length > 1)
                                {
                                    ve_city = ve_citystate[0].Trim();
                                    ve_state = ve_citystate[1].Trim();
                                }
                            }

                            // The driver lookup compares the normalized five-character card
                            // exactly and the provider lowercased. The first match overwrites the
                            // row's Driver_Number; with no match, the spreadsheet value stays.
                            List<driverCardAssignments> driver_and_expense = cardAssignments.Where(a => a.card_number == card_number_now && a.card_provider.ToLower() == card_by.ToLower()).Select(a => a).ToList();

                            if (driver_and_expense.Count > 0)
                            {
                                fuel.Driver_Number = driver_and_expense[0].driver_number;
                            }


                            // Leading values shared by every expense line of this row, in the
                            // positions getValueList reads: 1 date, 2 time, 3 card, 6 city, 7
                            // state.
                            var raw = new List<object>
                            {
                                null
                                , expDate
                                , expTime
                                , card_number_now
                                , fuel.Driver_Number
                                , fuel.Vendor_Name
                                , ve_city
                                , ve_state
                            };

                            // Base values for the row. Each charge block below replaces this
                            // object with a fresh one before filling it.
                            fuelTransactBase = new fuelCardTransactionForDB
                            {
                                expenseID = null
                                ,
                                expDate = expDate
                                ,
                                expTime = expTime
                                ,
                                expCard = card_number_now
                                ,
                                expDriver_Number = fuel.Driver_Number
                                ,
                                expVendor_Name = fuel.Vendor_Name
                                ,
                                expCity = ve_city
                                ,
                                expState = ve_state
                            };

                            // Truck diesel block. Each block below has this same shape, with its
                            // own ledger name and code. A block adds a line only when the
                            // converted amount parses and is above zero, so zero or negative
                            // charges and unparseable text are dropped without any message.
                            if (!string.IsNullOrWhiteSpace(fuel.Truck_Diesel_Dollars))
                            {
                                // A new object per charge keeps each line independent, and
                                // fuelTransact refers to this same object.
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                // Gallons go through the same money helper as dollars before they
                                // are stored.
                                string amt = formats.format.moneyFormat_to_db(fuel.Truck_Diesel_Dollars);
                                string qty = formats.format.moneyFormat_to_db(fuel.Truck_Diesel_Galons);
                                string col = "Fuel - Truck";
                                string colCode = "401";

                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {

                                    // Looks for configured rows whose ExpenseCode equals
                                    // Transaction_Description, with both sides trimmed and
                                    // lowercased. Exactly one hit replaces the default name and
                                    // code; no hit or several hits keep Fuel - Truck and 401.
                                    var dtFuelCardConfigDictAccName = (from DataRow dr in dtFuelCardConfig.Rows where dr["ExpenseCode"].ToString().ToLower().Trim() == fuel.Transaction_Description.ToLower().Trim() select new { ledger_acc = dr["ExpenseLedger"].ToString(), ledger_acc_code = dr["ChartOfAccountCode"].ToString() }).ToList();

                                    if (dtFuelCardConfigDictAccName.Count == 1)
                                    {
                                        col = dtFuelCardConfigDictAccName[0].ledger_acc;
                                        colCode = dtFuelCardConfigDictAccName[0].ledger_acc_code;
                                    }

                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, ""));

                                    // Completes the line and queues it. Nothing is written to the
                                    // database until the loop over all rows has finished.
                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);


                                    // Preview text for this line. justProcessed is cleared after
                                    // the loop and rebuilt, so only the rebuilt text reaches the
                                    // result.
                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // Trailer diesel uses the fixed ledger Fuel - Trailer and code 501,
                            // with gallons from Trailer_Diesel_Galons.
                            if (!string.IsNullOrWhiteSpace(fuel.Trailer_Diesel_Dollars))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Trailer_Diesel_Dollars);
                                string qty = formats.format.moneyFormat_to_db(fuel.Trailer_Diesel_Galons);
                                string col = "Fuel - Trailer";
                                string colCode = "501";
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // DEF uses the fixed ledger DEF - Truck and code 414, with gallons
                            // from DEF_Galons.
                            if (!string.IsNullOrWhiteSpace(fuel.DEF_Dollars))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.DEF_Dollars);
                                string qty = formats.format.moneyFormat_to_db(fuel.DEF_Galons);
                                string col = "DEF - Truck";
                                string colCode = "414";
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // Cash advance has its quantity fixed at 1 and uses the ledger Cash
                            // Advance with code 311.
                            if (!string.IsNullOrWhiteSpace(fuel.Cash_Advance))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Cash_Advance);
                                string qty = "1";
                                string col = "Cash Advance";
                                string colCode = "311";
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // Oil takes its quantity from Oil_Quantity and its amount from
                            // Oil_Dollars.
                            if (!string.IsNullOrWhiteSpace(fuel.Oil_Dollars))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Oil_Dollars);
                                string qty = formats.format.moneyFormat_to_db(fuel.Oil_Quantity);
                                string col = "Oil";
                                // "Oil" has no " Expense" suffix to remove and is a
                                // chartDictionary key, so getChartOfAccountNumber returns 402
                                // without reading the chart table.
                                string colCode = getChartOfAccountNumber(col.Replace(" Expense", ""), "EXPENSES", "");
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // Other expense has its quantity fixed at 1 and uses the ledger name
                            // Truck Miscellaneous Expense.
                            if (!string.IsNullOrWhiteSpace(fuel.Other_Expense))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Other_Expense);
                                string qty = "1";
                                string col = "Truck Miscellaneous Expense";
                                // The Replace turns the name into "Truck Miscellaneous", which
                                // chartDictionary lacks. The code therefore comes from cached
                                // chart rows whose description contains EXPENSES and whose item
                                // ends with that text, or is null when there are none.
                                string colCode = getChartOfAccountNumber(col.Replace(" Expense", ""), "EXPENSES", "");
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // The Total line books the truck diesel amount, so it is left out when
                            // the truck fuel line above has already booked that amount.
                            if (!string.IsNullOrWhiteSpace(fuel.Total) && string.IsNullOrWhiteSpace(fuel.Truck_Diesel_Dollars))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Truck_Diesel_Dollars);
                                string qty = formats.format.moneyFormat_to_db(fuel.Truck_Diesel_Galons);
                                string col = "Fuel - Truck";
                                // Fuel - Truck is a chartDictionary key, so this resolves to 401.
                                string colCode = getChartOfAccountNumber(col, "EXPENSES", "");
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }

                            // Transaction fee has its quantity fixed at 1.
                            if (!string.IsNullOrWhiteSpace(fuel.Transaction_Fee))
                            {
                                fuelTransactBase = new fuelCardTransactionForDB { expenseID = null, expDate = expDate, expTime = expTime, expCard = card_number_now, expDriver_Number = fuel.Driver_Number, expVendor_Name = fuel.Vendor_Name, expCity = ve_city, expState = ve_state };
                                fuelCardTransactionForDB fuelTransact = fuelTransactBase;
                                string amt = formats.format.moneyFormat_to_db(fuel.Transaction_Fee);
                                string qty = "1";
                                string col = "Transaction Fee";
                                // Removing " (Fuel Card)" leaves "Transaction Fee" unchanged,
                                // which chartDictionary maps to 211. The empty department would
                                // matter only for the table lookup.
                                string colCode = getChartOfAccountNumber(col.Replace(" (Fuel Card)", ""), "", "");
                                if (double.TryParse(amt, out double _outVal) && (_outVal > 0))
                                {
                                    string expKey = expDate + fuel.Card_Number + expTime + col.Replace("'", "") + ve_city.Replace("'", "") + ", " + ve_state + Helper.carrier.Item1 + amt + card_by.Replace("'", "");
                                    rawValuesList.Add(getValueList(raw, qty, amt, col, colCode, card_by, Helper.carrier.Item1, submittedByFrDB, submittedDateTimeFrDB, expKey));

                                    fuelTransact.expQuantity = qty;
                                    fuelTransact.expAmount = amt;
                                    fuelTransact.expLedger_name = col;
                                    fuelTransact.expLedgerAccCode = colCode;
                                    fuelTransact.expCard_by = card_by;
                                    fuelTransact.exp_MC = Helper.carrier.Item1;
                                    fuelTransact.expSubmittedBy = submittedBy;
                                    fuelTransact.expSubmittedDateTime = submittedDateTime;
                                    fuelTransactionsForDBEntry.Add(fuelTransact);

                                    justProcessed = justProcessed + "\n" + fuelTransact.expCard + "  " + fuelTransact.expDate + "    " + fuelTransact.expTime + "    " + new spaceFormat(fuelTransact.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                        new spaceFormat(fuelTransact.expCity + ", " + fuelTransact.expState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(fuelTransact.expQuantity, 10).RetStringWithSpaces_PreStr +
                                        "  " + new spaceFormat(double.Parse(fuelTransact.expAmount).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(fuelTransact.expCard_by, 15).RetStringWithSpaces_PostStr;
                                }
                            }
                        }

                        // Copies this submission's rows from tblExpensesMain into tblExpenseForm,
                        // selected by carrier value, submittedDateTime and submittedBy. It must
                        // run after the insert below, so it is started from the worker's
                        // completion handler. INSERT IGNORE makes MySQL skip rows that would break
                        // a unique key instead of failing the statement.
                        string toExpForm = @"INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID, dExpenseDate, dSelectExpenseType, dExpenseFor, dExpenseAmount, dExpenseAmountRefundable, dExpenseLocation, dOther9, TruckNumber,MC_Number,expKey,submittedDateTime,submittedBy,ChartOfAccNumber) SELECT NULL,Driver_Number,Date,OtherExp1,Vendor_Name,OtherExp3,'0',OtherExp2,UniqueID,Card_Number,MC_Number,expKey,submittedDateTime,submittedBy,ChartOfAcc FROM tblExpensesMain WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND submittedDateTime = '" + submittedDateTime + "' AND submittedBy = '" + submittedBy.Replace("'", "''") + "'";

                        // Parameterized insert for the new lines. OtherExp1, OtherExp2 and
                        // OtherExp3 receive the ledger name, the "city, state" text and the
                        // amount; OtherExp4 is set to the fixed text Done.
                        string insertStr = @"INSERT IGNORE INTO tblExpensesMain (ExpenseMainID,Date,Time,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,Truck_Diesel_Dollars,UniqueID,OtherExp1,OtherExp2,OtherExp3,OtherExp4,MC_Number,expKey,Card_By,submittedDateTime,submittedBy,ChartOfAcc) VALUES(@ExpenseMainID,@Date,@Time,@Card_Number,@Driver_Number,@Vendor_Name,@Vendor_City,@Vendor_State,@Truck_Diesel_Galons,@Truck_Diesel_Dollars,@UniqueID,@Ledger_Name,@CityAndState,@ExpenseAmount,'Done',@MC_Number,@expKey,@Card_By,@submittedDateTime,@submittedBy,@ChartOfAcc)";
                        // Parameter names, twenty in all. Each value list below follows this
                        // order, so both lists must keep the same order and length.
                        List<string> params_ = "@ExpenseMainID,@Date,@Time,@Card_Number,@Driver_Number,@Vendor_Name,@Vendor_City,@Vendor_State,@Truck_Diesel_Galons,@Truck_Diesel_Dollars,@UniqueID,@Ledger_Name,@CityAndState,@ExpenseAmount,@MC_Number,@expKey,@Card_By,@submittedDateTime,@submittedBy,@ChartOfAcc".Split(',').ToList();

                        List<List<object>> values_list = new List<List<object>>();

                        // Clears the preview from the first pass, so only lines not found in
                        // storage are listed again below.
                        justProcessed = "";
                        foreach (fuelCardTransactionForDB newData in fuelTransactionsForDBEntry)
                        {
                            string _expQuantity = "0";
                            string _expAmount = "0";
                            string _expensesDatum = newData.expAmount;
                            string _expensesUniqueID = newData.expKey;
                            string _expVendCityState = newData.expCity + ", " + newData.expState;
                            string _Card_By = newData.expCard_by;
                            string expensesLedgerAccCode = newData.expLedgerAccCode;
                            string _submittedBy = newData.expSubmittedBy;
                            string _submittedDateTime = newData.expSubmittedDateTime;

                            // Duplicate test: a stored UniqueID equal to the key as it is, or
                            // fully uppercased, means the line was uploaded before.
                            DataRow[] _rows = dtMainExpenses.Select("UniqueID = '" + filterLiteral(_expensesUniqueID) + "' OR UniqueID = '" + filterLiteral(_expensesUniqueID.ToUpper()) + "'");

                            if (_rows.Count() > 0)
                            {
                                string _date = formats.format.dateFormat_to_display(_rows[0]["Date"].ToString());
                                string _time = formats.format.timeFormat_to_display(_rows[0]["Time"].ToString());
                                string _card = _rows[0]["Card_Number"].ToString();
                                string _vendor = _rows[0]["Vendor_Name"].ToString();
                                string _vendCitySt = _rows[0]["OtherExp2"].ToString();
                                string _amount = formats.format.moneyFormat_to_display(_rows[0]["OtherExp3"].ToString());

                                // The stored submission time must parse. Otherwise DateTime.Parse
                                // throws and the catch fails the call, and nothing from this batch
                                // is inserted because the insert follows this loop.
                                DateTime _submittedDateTimeDt = DateTime.Parse(_rows[0]["submittedDateTime"].ToString());
                                string _submittedDateTimeFormat = _submittedDateTimeDt.ToString("MM/dd/yyyy hh:mm tt");

                                // Already-stored lines are reported with the stored date, time,
                                // card, amount, vendor, location and upload time, and are left out
                                // of the insert.
                                previouslyProcessed = previouslyProcessed + "Date: " + _date + " Time: " + _time + "  Card: " + _card + "   Amount: " + new spaceFormat(_amount, 12).RetStringWithSpaces + " PREVIOUSLY UPLOADED ON " + _submittedDateTimeFormat + " Vendor:  " + _vendor + "  in  " + _vendCitySt + "\n";
                            }
                            else
                            {
                                justProcessed = justProcessed + "\n" + newData.expCard + "  " + newData.expDate + "    " + newData.expTime + "    " + new spaceFormat(newData.expLedger_name, 15).RetStringWithSpaces_PostStr + "  " +
                                                        new spaceFormat(_expVendCityState, 25).RetStringWithSpaces_PostStr + " " + new spaceFormat(newData.expQuantity, 10).RetStringWithSpaces_PreStr +
                                                        "  " + new spaceFormat(double.Parse(_expensesDatum).ToString("$ #,##0.00"), 15).RetStringWithSpaces_PreStr + "    " + new spaceFormat(_Card_By, 15).RetStringWithSpaces_PostStr;

                                string expensesLedger_name = newData.expLedger_name;
                                // Quantity and amount go into the Truck_Diesel columns only for
                                // ledger names that contain "fuel - ", "def - " or "oil " after
                                // lowercasing. Other lines, such as Cash Advance, store 0 and 0
                                // there and keep their amount in OtherExp3. The ledger name "Oil"
                                // has no trailing space, so oil lines also store 0 and 0 in these
                                // two columns.
                                if (expensesLedger_name.ToLower().Contains("fuel - ") || expensesLedger_name.ToLower().Contains("def - ") || expensesLedger_name.ToLower().Contains("oil "))
                                {
                                    _expQuantity = newData.expQuantity;
                                    _expAmount = newData.expAmount;
                                }

                                // Values in params_ order. The key fills both @UniqueID and
                                // @expKey.
                                List<object> new_field_list = new List<object>
                                {
                                    null,
                                    newData.expDate,
                                    newData.expTime,
                                    newData.expCard,
                                    newData.expDriver_Number,
                                    newData.expVendor_Name,
                                    newData.expCity,
                                    newData.expState,
                                    _expQuantity,
                                    _expAmount,
                                    _expensesUniqueID,
                                    expensesLedger_name,
                                    _expVendCityState,
                                    _expensesDatum,
                                    Helper.carrier.Item1,
                                    _expensesUniqueID,
                                    _Card_By,
                                    _submittedDateTime,
                                    _submittedBy,
                                    expensesLedgerAccCode
                                };
                                values_list.Add(new_field_list);
                            }
                        }

                        // With no new lines, neither the insert nor the copy runs, but the call
                        // still counts as successful.
                        if (values_list.Count > 0)
                        {
                            // The insert runs on the BackgroundWorker thread, and the
                            // tblExpenseForm copy runs from RunWorkerCompleted, so the copy starts
                            // only after the insert returns. An exception thrown in DoWork is
                            // passed to RunWorkerCompleted in its Error property rather than
                            // thrown here, so it does not reach the catch below.
                            BackgroundWorker workerToClear = new BackgroundWorker();
                            workerToClear.DoWork += delegate (object s, DoWorkEventArgs ee)
                            {
                                updateData.update_with_Parameters(insertStr, params_, null, null, values_list);
                            };
                            workerToClear.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                            {
                                updateData.updateQRY(toExpForm);
                            };
                            workerToClear.RunWorkerAsync();
                            // Pumps Windows messages until the worker is no longer busy, so this
                            // method returns only after the background work ends while the window
                            // keeps responding.
                            while (workerToClear.IsBusy)
                            {
                                Application.DoEvents();
                            }
                        }

                        // Success means the batch was processed, even if every line turned out to
                        // be a duplicate.
                        _result = true;
                    }
                }
                catch (Exception)
                {
                    // Any exception in the fuel branch lands here. The report fields below are
                    // still filled with whatever text was built before the failure.
                    _result = false;
                }


                // Clears errorMessage, so the messages set above are returned only by the early
                // returns.
                valToRet.errorMessage = "";
                valToRet.justProcessed = justProcessed;
                valToRet.success_ = _result;
                valToRet.previouslyProcessed = previouslyProcessed;
            }
            else if ((importedData.factorPayments != null && importedData.factorPayments.Count > 0) || (importedData.brokerPayments != null && importedData.brokerPayments.Count > 0))
            {
                try
                {
                    // NEW LOGIC - BASED ON LOAD NUMBERS OR INVOICE NUMBERS
                    List<string> factoringInvoiceOrLoadNumbers = (importedData.factorPayments ?? new List<factoringPmtTemplate>()).Select(item => item.LoadNumber).Concat((importedData.brokerPayments ?? new List<brokerPmtTemplate>()).Select(item => item.LoadNumber)).Where(value => !string.IsNullOrWhiteSpace(value)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                    // Distinct non-blank invoice numbers from both lists, collected the same way.
                    List<string> factoringInvoiceNumbers = (importedData.factorPayments ?? new List<factoringPmtTemplate>()).Select(item => item.InvoiceNumber).Concat((importedData.brokerPayments ?? new List<brokerPmtTemplate>()).Select(item => item.InvoiceNumber)).Where(value => !string.IsNullOrWhiteSpace(value)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

                    // Each filter falls back to 1 = 0 when its list is empty, so the OR
                    // expressions below stay valid SQL and that half matches nothing. Values are
                    // escaped with MySqlHelper.EscapeString.
                    string invoicesToLoadQryFormat = factoringInvoiceNumbers.Count == 0 ? "1 = 0" : "LoadInvoiceNumber IN('" + string.Join("','", factoringInvoiceNumbers.Select(MySql.Data.MySqlClient.MySqlHelper.EscapeString)) + "')";
                    // A stored load matches when either number contains the other, ignoring case.
                    // For example, imported 12345 matches stored LD12345, and stored 2345 matches
                    // imported 12345. Each number adds two LOCATE tests, and all tests are joined
                    // with OR.
                    string loadNumToLoadLocateFormula = factoringInvoiceOrLoadNumbers.Count == 0 ? "1 = 0" : string.Join(" OR ", factoringInvoiceOrLoadNumbers.Select(number => "LOCATE(UPPER('" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(number) + "'),UPPER(LoadNumber)) > 0 OR LOCATE(UPPER(LoadNumber),UPPER('" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(number) + "')) > 0"));
                    string invoicesToLoadQry = factoringInvoiceNumbers.Count == 0 ? "1 = 0" : "InvoiceNumber IN('" + string.Join("','", factoringInvoiceNumbers.Select(MySql.Data.MySqlClient.MySqlHelper.EscapeString)) + "')";


                    // Existing payments for this carrier value whose InvoiceNumber is in the list,
                    // or whose LoadNumber relates to an imported load. These rows are the
                    // duplicate test.
                    DataTable dtPaymentTable = getData.get_dt("SELECT * FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND (" + invoicesToLoadQry + " OR " + loadNumToLoadLocateFormula + ")");
                    // Candidate loads, read once for the batch. All matching below runs against
                    // this in-memory table.
                    DataTable dtLoadsTable = getData.get_dt("SELECT LoadNumber,LoadInvoiceNumber,LoadBroker,LoadInvoiceDate,LoadInvoiceAmount FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND (" + invoicesToLoadQryFormat + " OR " + loadNumToLoadLocateFormula + ")");

                    // Factoring payments take precedence; broker payments are handled only when no
                    // factoring rows exist.
                    if ((importedData.factorPayments != null && importedData.factorPayments.Count > 0))
                    {
                        // Parameterized insert. paymtParamToUse lists its 21 parameter names in
                        // the order valuesToUse must follow.
                        string eachPmtInsert = "INSERT IGNORE INTO tblBrokerFactoringPmtsMain (BrokerFactoringPmtID,Date,brokerName,brokerNumber,pmtRefNumber,pmtAmount,Payer,LoadNumber,MC_Number,InvoiceNumber,InvoiceNumberFactoringCo,payingFor,pmtKey,submittedBy,submittedLocalTime,FactoringRate,FactoringAmount,FactoringFeeAmount,ReserveRate,ReserveAmount,FactoringNetAmount) VALUES(@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime,@FactoringRate,@FactoringAmount,@FactoringFeeAmount,@ReserveRate,@ReserveAmount,@FactoringNetAmount);";
                        List<string> paymtParamToUse = "@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime,@FactoringRate,@FactoringAmount,@FactoringFeeAmount,@ReserveRate,@ReserveAmount,@FactoringNetAmount".Split(',').ToList();

                        foreach (factoringPmtTemplate factorPaymentRow in importedData.factorPayments)
                        {
                            // A row that fails validation is reported under notFoundLoads and
                            // skipped, and later rows are still processed. The success_ value set
                            // here is replaced by _result at the end of the method.
                            if (!string.IsNullOrWhiteSpace(factorPaymentRow.isMissing))
                            {
                                valToRet.errorMessage = "The columns for the following are required:\n\n" + factorPaymentRow.isMissing + ".\n  Please make sure that your spreadsheet data has all the valid columns.";
                                notFoundLoads = notFoundLoads + "NOT FOUND IN THE DATABASE - Load Number " + new spaceFormat(factorPaymentRow.LoadNumber, 18).RetStringWithSpaces_PostStr + " : Invoice Number " + factorPaymentRow.InvoiceNumber + "\n";
                                valToRet.success_ = false;
                                continue;
                            }

                            // The invoice number is cut to its first run of four or more digits,
                            // so "INV-004512" gives "004512", and the load number is uppercased.
                            // invoiceAmount and FactoringAmount both take FactoringAmount.
                            fundingFromFactorCo pmt = new fundingFromFactorCo
                            {
                                loadNum = !string.IsNullOrWhiteSpace(factorPaymentRow.LoadNumber) ? factorPaymentRow.LoadNumber.ToUpper() : factorPaymentRow.LoadNumber,
                                broker = factorPaymentRow.BrokerName,
                                invoiceNum = !string.IsNullOrWhiteSpace(factorPaymentRow.InvoiceNumber) ? Regex.Match(factorPaymentRow.InvoiceNumber, "[0-9]{4,}").Value : factorPaymentRow.InvoiceNumber,
                                invoiceAmount = factorPaymentRow.FactoringAmount,
                                FactoringAmount = factorPaymentRow.FactoringAmount,
                                fee = factorPaymentRow.FactoringFeeAmount,
                                FactoringNetAmount = factorPaymentRow.FactoringNetAmount,
                                invoiceFundedDate = factorPaymentRow.Date
                            };

                            // Check Invoice Number First
                            var brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadInvoiceNumber"].ToString() == pmt.invoiceNum && !string.IsNullOrWhiteSpace(x["LoadInvoiceNumber"].ToString()) && (x["LoadNumber"].ToString().Contains(pmt.loadNum) || pmt.loadNum.Contains(x["LoadNumber"].ToString()))).FirstOrDefault();
                            // An invoice match also requires the stored and imported load numbers
                            // to contain one another. On a hit, the stored load number, the load's
                            // broker (kept in invoiceNumFactoringCo) and its invoice date replace
                            // the imported values.
                            if (brokerLoadConfirmByInvoice != null && !string.IsNullOrWhiteSpace(brokerLoadConfirmByInvoice["LoadInvoiceNumber"].ToString()))
                            {
                                pmt.loadNum = brokerLoadConfirmByInvoice["LoadNumber"].ToString();
                                pmt.invoiceNumFactoringCo = brokerLoadConfirmByInvoice["LoadBroker"].ToString();
                                pmt.invoiceDate = brokerLoadConfirmByInvoice["LoadInvoiceDate"].ToString();
                            }
                            else
                            {
                                // Fallbacks by load number. First an exact match is tried, then
                                // the number with five down to one leading zeros added; for
                                // example, 789 is tried as 00000789, 0000789, 000789, 00789 and
                                // 0789.
                                List<string> paddedLoadNumberList = new List<string>
                                {
                                    "00000" + pmt.loadNum,
                                    "0000" + pmt.loadNum,
                                    "000" + pmt.loadNum,
                                    "00" + pmt.loadNum,
                                    "0" + pmt.loadNum
                                };

                                // we try finding by load number next
                                brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == pmt.loadNum && !string.IsNullOrWhiteSpace(x["LoadNumber"].ToString())).FirstOrDefault();

                                // With no exact match, the padded forms are tried in list order,
                                // stopping at the first hit. Here the stored invoice amount must
                                // equal the payment's invoice amount, and an unparseable amount on
                                // either side counts as 0.
                                if (brokerLoadConfirmByInvoice == null)
                                {
                                    // then with leading zeros added to the load number
                                    foreach (string lodNum in paddedLoadNumberList)
                                    {
                                        brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == lodNum && (double.TryParse(x["LoadInvoiceAmount"].ToString(), out double _outVal2) ? _outVal2 : 0) == (double.TryParse(pmt.invoiceAmount_forDB, out double _outVal3) ? _outVal3 : 0)).FirstOrDefault();
                                        if (brokerLoadConfirmByInvoice != null)
                                        {
                                            break;
                                        }
                                    }
                                    // A second padded round accepts any stored load with an
                                    // invoice amount above zero.
                                    if (brokerLoadConfirmByInvoice == null)
                                    {
                                        foreach (string lodNum in paddedLoadNumberList)
                                        {
                                            brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == lodNum && (double.TryParse(x["LoadInvoiceAmount"].ToString(), out double _outVal2) ? _outVal2 : 0) > 0).FirstOrDefault();
                                            if (brokerLoadConfirmByInvoice != null)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                // A fallback hit replaces the load number, invoice number, broker
                                // and invoice date with the stored values.
                                if (brokerLoadConfirmByInvoice != null)
                                {
                                    pmt.loadNum = brokerLoadConfirmByInvoice["LoadNumber"].ToString();
                                    pmt.invoiceNum = brokerLoadConfirmByInvoice["LoadInvoiceNumber"].ToString();
                                    pmt.invoiceNumFactoringCo = brokerLoadConfirmByInvoice["LoadBroker"].ToString();
                                    pmt.invoiceDate = brokerLoadConfirmByInvoice["LoadInvoiceDate"].ToString();
                                }
                            }

                            // Duplicate test: a stored payment with the same pmtKey, Payer Factor
                            // and the same net amount. The amount is placed in the filter
                            // unquoted, as a number.
                            DataRow[] paymentFound = dtPaymentTable.Select("pmtKey = '" + filterLiteral(pmt.pmtKey) + "' AND Payer = 'Factor' AND FactoringNetAmount = " + pmt.FactoringNetAmount_forDB);
                            if (paymentFound.Count() < 1)
                            {
                                // A payment is stored only when its final load number exists
                                // exactly in the candidate loads; otherwise it is reported as not
                                // found.
                                if (dtLoadsTable.Select("LoadNumber = '" + filterLiteral(pmt.loadNum) + "'").Count() > 0 && !string.IsNullOrWhiteSpace(pmt.loadNum))
                                {
                                    // Values in paymtParamToUse order. brokerNumber is left null,
                                    // and pmtAmount takes the invoice amount.
                                    List<string> valuesToUse = new List<string>
                                    {
                                        null,
                                        pmt.invoiceFundedDate_forDB,
                                        pmt.broker,
                                        null,
                                        pmt.checkOrReferenceNumber,
                                        pmt.invoiceAmount_forDB,
                                        "Factor",
                                        pmt.loadNum,
                                        Helper.carrier.Item1,
                                        pmt.invoiceNum,
                                        pmt.invoiceNumFactoringCo,
                                        pmt.activityTypeOrName,
                                        pmt.pmtKey,
                                        submittedBy,
                                        submittedDateTime,
                                        pmt.FactoringRate_forDB,
                                        pmt.FactoringAmount_forDB,
                                        pmt.fee_forDB,
                                        pmt.ReserveRate_forDB,
                                        pmt.ReserveAmount_forDB,
                                        pmt.FactoringNetAmount_forDB
                                    };

                                    // Sets the load's factoring fee and receipt date, and
                                    // recomputes its received total as the sum of all Factor
                                    // payments stored for that load. The subquery reads the
                                    // payments table, so it must run after the insert to include
                                    // this payment.
                                    string upLoadQry = "UPDATE tblLoads1 SET LoadFactoredAmountFee = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pmt.fee_forDB ?? "") + "', LoadFactoredAmountReceipt = (SELECT IFNULL(SUM(FactoringNetAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Factor'), LoadFactoredAmountReceiptDate = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pmt.invoiceFundedDate_forDB ?? "") + "' WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pmt.loadNum) + "'";

                                    // Each payment is written as soon as it is matched rather than
                                    // in a batch, so rows stored before a later exception stay
                                    // stored.
                                    updateData.update_with_Parameters(eachPmtInsert, paymtParamToUse, null, valuesToUse, null);
                                    updateData.updateQRY(upLoadQry);
                                    // These parses only feed the report text. A value that does
                                    // not parse shows as $ 0.00.
                                    double factoringFee = 0;
                                    double factoringNetAmount = 0;
                                    double.TryParse(pmt.fee_forDB, out factoringFee);
                                    double.TryParse(pmt.FactoringNetAmount_forDB, out factoringNetAmount);
                                    justProcessed = justProcessed + "PAYMENT PROCESSED: Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + "  Invoice Number " + new spaceFormat(pmt.invoiceNum, 8).RetStringWithSpaces_PreStr + "  Factoring Fee " + new spaceFormat(factoringFee.ToString("$ #,##0.00"), 10).RetStringWithSpaces_PreStr + "  Factoring Payment " + new spaceFormat(factoringNetAmount.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "\n";
                                }
                                else
                                {
                                    notFoundLoads = notFoundLoads + "NOT FOUND IN THE DATABASE - Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + " : Invoice Number " + pmt.invoiceNum + "\n";
                                }
                            }
                            else
                            {
                                // Reports the earlier upload time from the stored row.
                                // DateTime.Parse throws on an unparseable value, which sends the
                                // whole call to the catch.
                                DateTime _submittedDateTimeDt = DateTime.Parse(paymentFound[0]["submittedLocalTime"].ToString());
                                string _submittedDateTimeFormat = _submittedDateTimeDt.ToString("MM/dd/yyyy hh:mm tt");
                                double netAmount = 0;
                                double paymentAmount = 0;
                                // Only netAmount receives a value here; paymentAmount stays 0.
                                double.TryParse(pmt.FactoringNetAmount_forDB, out netAmount);
                                previouslyProcessed = previouslyProcessed + "Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + " payment of " + new spaceFormat((netAmount > 0 ? netAmount : paymentAmount).ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + " was previously processed/uploaded" + (_submittedDateTimeFormat != "" ? " on " + _submittedDateTimeFormat : ".") + "\n";
                            }
                        }

                        // Set even when rows were skipped or not found; those rows appear in the
                        // report texts instead.
                        _result = true;
                    }
                    else if ((importedData.brokerPayments != null && importedData.brokerPayments.Count > 0))
                    {
                        // Broker inserts use the same table without the factoring columns, 15
                        // parameters in all.
                        string eachPmtBrokerInsert = "INSERT IGNORE INTO tblBrokerFactoringPmtsMain (BrokerFactoringPmtID,Date,brokerName,brokerNumber,pmtRefNumber,pmtAmount,Payer,LoadNumber,MC_Number,InvoiceNumber,InvoiceNumberFactoringCo,payingFor,pmtKey,submittedBy,submittedLocalTime) VALUES(@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime);";
                        List<string> paymtParamToUseBroker = "@BrokerFactoringPmtID,@Date,@brokerName,@brokerNumber,@pmtRefNumber,@pmtAmount,@Payer,@LoadNumber,@MC_Number,@InvoiceNumber,@InvoiceNumberFactoringCo,@payingFor,@pmtKey,@submittedBy,@submittedLocalTime".Split(',').ToList();

                        foreach (brokerPmtTemplate brokerPaymentRow in importedData.brokerPayments)
                        {
                            // Every pass checks the first broker row, not the current one. If that
                            // row has a problem, the call returns on the first pass with its
                            // messages and stores nothing; otherwise no row is validated
                            // individually.
                            if (!string.IsNullOrWhiteSpace(importedData.brokerPayments[0].isMissing))
                            {
                                valToRet.errorMessage = "The columns for the following are required:\n\n" + importedData.brokerPayments[0].isMissing + ".\n  Please make sure that your spreadsheet data has all the valid columns.";
                                valToRet.success_ = false;
                                return valToRet;
                            }

                            // Keeps the due days, amount, date and reference number. The invoice
                            // number is cut to its first run of four or more digits, as for
                            // factoring rows.
                            fundingFromFactorCo pmt = new fundingFromFactorCo
                            {
                                loadNum = !string.IsNullOrWhiteSpace(brokerPaymentRow.LoadNumber) ? brokerPaymentRow.LoadNumber.ToUpper() : brokerPaymentRow.LoadNumber,
                                broker = brokerPaymentRow.BrokerName,
                                daysDue = brokerPaymentRow.InvoiceDays,
                                brokerPmtAmount = brokerPaymentRow.pmtAmount,
                                brokerPmtDate = brokerPaymentRow.Date,
                                invoiceNum = !string.IsNullOrWhiteSpace(brokerPaymentRow.InvoiceNumber) ? Regex.Match(brokerPaymentRow.InvoiceNumber, "[0-9]{4,}").Value : brokerPaymentRow.InvoiceNumber,
                                checkOrReferenceNumber = brokerPaymentRow.pmtRefNumber
                            };

                            // Check Invoice Number First
                            var brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadInvoiceNumber"].ToString() == pmt.invoiceNum && !string.IsNullOrWhiteSpace(x["LoadInvoiceNumber"].ToString())).FirstOrDefault();
                            // Unlike the factoring path, an invoice match here does not also check
                            // load numbers. A hit takes the stored load number and invoice date.
                            if (brokerLoadConfirmByInvoice != null && !string.IsNullOrWhiteSpace(brokerLoadConfirmByInvoice["LoadInvoiceNumber"].ToString()))
                            {
                                pmt.loadNum = brokerLoadConfirmByInvoice["LoadNumber"].ToString();
                                pmt.invoiceDate = brokerLoadConfirmByInvoice["LoadInvoiceDate"].ToString();
                            }
                            else
                            {
                                // Same exact and zero-padded load-number fallbacks as the
                                // factoring path.
                                List<string> paddedLoadNumberList = new List<string>
                                {
                                    "00000" + pmt.loadNum,
                                    "0000" + pmt.loadNum,
                                    "000" + pmt.loadNum,
                                    "00" + pmt.loadNum,
                                    "0" + pmt.loadNum
                                };

                                // we try finding by load number next
                                brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == pmt.loadNum && !string.IsNullOrWhiteSpace(x["LoadNumber"].ToString())).FirstOrDefault();

                                // Padded forms are tried first with an equal invoice amount, then
                                // with any positive amount, each round stopping at the first hit.
                                if (brokerLoadConfirmByInvoice == null)
                                {
                                    foreach(string lodNum in paddedLoadNumberList)
                                    {
                                        brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == lodNum && (double.TryParse(x["LoadInvoiceAmount"].ToString(), out double _outVal2) ? _outVal2 : 0) == (double.TryParse(pmt.invoiceAmount_forDB, out double _outVal3) ? _outVal3 : 0)).FirstOrDefault();
                                        if(brokerLoadConfirmByInvoice != null)
                                        {
                                            break;
                                        }
                                    }
                                    if (brokerLoadConfirmByInvoice == null)
                                    {
                                        foreach (string lodNum in paddedLoadNumberList)
                                        {
                                            brokerLoadConfirmByInvoice = dtLoadsTable.AsEnumerable().Where(x => x["LoadNumber"].ToString() == lodNum && (double.TryParse(x["LoadInvoiceAmount"].ToString(), out double _outVal2) ? _outVal2 : 0) > 0).FirstOrDefault();
                                            if (brokerLoadConfirmByInvoice != null)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A fallback hit takes the stored load number, invoice number and
                                // invoice date; the broker field is not changed.
                                if (brokerLoadConfirmByInvoice != null)
                                {
                                    pmt.loadNum = brokerLoadConfirmByInvoice["LoadNumber"].ToString();
                                    pmt.invoiceNum = brokerLoadConfirmByInvoice["LoadInvoiceNumber"].ToString();
                                    pmt.invoiceDate = brokerLoadConfirmByInvoice["LoadInvoiceDate"].ToString();
                                }
                            }

                            // activityTypeOrName falls back to Paid when the funding object leaves
                            // it blank, and it is stored as payingFor.
                            if (string.IsNullOrWhiteSpace(pmt.activityTypeOrName))
                            {
                                pmt.activityTypeOrName = "Paid";
                            }

                            // Duplicate test: the same pmtKey, Payer Broker and the same
                            // pmtAmount, with the amount written unquoted.
                            DataRow[] paymentFound = dtPaymentTable.Select("pmtKey = '" + filterLiteral(pmt.pmtKey) + "' AND Payer = 'Broker' AND pmtAmount = " + pmt.brokerPmtAmount_forDB);
                            if (paymentFound.Count() < 1)
                            {
                                // Same exact-load requirement as the factoring path.
                                if (dtLoadsTable.Select("LoadNumber = '" + filterLiteral(pmt.loadNum) + "'").Count() > 0 && !string.IsNullOrWhiteSpace(pmt.loadNum))
                                {
                                    // A broker amount of exactly "0.00" is replaced by the invoice
                                    // amount when stored.
                                    List<string> valuesToUse = new List<string>
                                    {
                                        null,
                                        pmt.brokerPmtDate_forDB,
                                        pmt.broker,
                                        null,
                                        pmt.checkOrReferenceNumber,
                                        pmt.brokerPmtAmount_forDB == "0.00" ? pmt.invoiceAmount_forDB : pmt.brokerPmtAmount_forDB,
                                        "Broker",
                                        pmt.loadNum,
                                        Helper.carrier.Item1,
                                        pmt.invoiceNum,
                                        pmt.invoiceNumFactoringCo,
                                        pmt.activityTypeOrName,
                                        pmt.pmtKey,
                                        submittedBy,
                                        submittedDateTime
                                    };

                                    // Recomputes the load's broker receipts as the sum of all
                                    // Broker payments stored for it, and sets the receipt date.
                                    // Like the factoring update, it must run after the insert.
                                    string upLoadQry = "UPDATE tblLoads1 SET LoadBrokerAmountReceipt = (SELECT IFNULL(SUM(pmtAmount),0) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = tblLoads1.LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Payer = 'Broker'), LoadBrokerAmountReceiptDate = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pmt.brokerPmtDate_forDB ?? "") + "' WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pmt.loadNum) + "'";

                                    updateData.update_with_Parameters(eachPmtBrokerInsert, paymtParamToUseBroker, null, valuesToUse, null);
                                    updateData.updateQRY(upLoadQry);
                                    // The report shows the parsed broker amount, even where the
                                    // stored amount was replaced by the invoice amount.
                                    double brokerPayment = 0;
                                    double.TryParse(pmt.brokerPmtAmount_forDB, out brokerPayment);
                                    justProcessed = justProcessed + "PAYMENT PROCESSED: Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + "  Invoice Number " + new spaceFormat(pmt.invoiceNum, 8).RetStringWithSpaces_PreStr + "  Broker Payment " + new spaceFormat(brokerPayment.ToString("$ #,##0.00"), 10).RetStringWithSpaces_PreStr + "\n";
                                }
                                else
                                {
                                    notFoundLoads = notFoundLoads + "NOT FOUND IN THE DATABASE - Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + " : Invoice Number " + pmt.invoiceNum + "\n";
                                }
                            }
                            else
                            {
                                // The earlier upload time comes from the stored row and must
                                // parse, or the call fails through the catch.
                                DateTime _submittedDateTimeDt = DateTime.Parse(paymentFound[0]["submittedLocalTime"].ToString());
                                string _submittedDateTimeFormat = _submittedDateTimeDt.ToString("MM/dd/yyyy hh:mm tt");
                                double netAmount = 0;
                                double paymentAmount = 0;
                                // Only paymentAmount receives a value here; netAmount stays 0, so the payment
                                // amount is shown.
                                double.TryParse(pmt.brokerPmtAmount_forDB, out paymentAmount);
                                previouslyProcessed = previouslyProcessed + "Load Number " + new spaceFormat(pmt.loadNum, 18).RetStringWithSpaces_PostStr + " payment of " + new spaceFormat((netAmount > 0 ? netAmount : paymentAmount).ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + " was previously processed/uploaded" + (_submittedDateTimeFormat != "" ? " on " + _submittedDateTimeFormat : ".") + "\n";
                            }
                        }

                        // Success for the broker path, however many rows were actually stored.
                        _result = true;
                    }
                }
                catch
                {
                    // Any exception in the payment branch marks the call unsuccessful, and the
                    // report texts keep the lines built before it.
                    _result = false;
                }
            }

            // Final values for both paths. When no list has rows, success_ is false and every
            // report text is empty.
            valToRet.success_ = _result;
            valToRet.justProcessed = justProcessed;
            valToRet.previouslyProcessed = previouslyProcessed;
            valToRet.notFoundLoads = notFoundLoads;

            return valToRet;
        }

        /// <summary>
        /// Location of the tab-separated row file that getFunding writes, under
        /// Helper.doc_Destination.
        /// </summary>
        public static string PDF_FUNDING_DATA {
            get
            {
                return Helper.doc_Destination + "/PDF_FUNDING_DATA.txt";
            }
        }

        /// <summary>
        /// One payment row read from a PDF report, with every value as text. InvoiceNumber starts
        /// as the number found in the PDF. InvoiceNumberELNEBEX holds the stored invoice number it
        /// was matched to, or is empty when none was found.
        /// </summary>
        public class ReadPDFFundingReports
        {
            public string InvoiceNumber { get; set; }

            public string DatePaid { get; set; }

            public string FactoredAmount { get; set; }

            public string FeeAmount { get; set; }

            public string ReserveAmount { get; set; }

            public string FundedAmount { get; set; }

            public string LoadNumber { get; set; }
            public string InvoiceNumberELNEBEX { get; set; }
        }

        /// <summary>
        /// Stored load identifiers and dates used to work out invoice numbers. Unparseable dates
        /// become DateTime.MinValue, which fails the date checks.
        /// </summary>
        public class InvoiceLoadDateCombo
        {
            public string LoadNumber { get; set; }
            public string LoadInvoiceNumber { get; set; }
            public DateTime LoadDate { get; set; }
            public DateTime LoadInvoiceDate { get; set; }
        }


        /// <summary>
        /// Parses report lines into payment rows, trying several layouts in turn, then matches each
        /// row to stored loads and invoice numbers. Tokens come from splitting each line on single
        /// spaces, so the layouts depend on the spacing the text extractor produces. It writes the
        /// rows to PDF_FUNDING_DATA and opens that file, then returns the rows with InvoiceNumber
        /// replaced by the matched stored number where one was found.
        /// </summary>
        public static List<ReadPDFFundingReports> getFunding(string[] dataReadArray)
        {

            // True only when rows come from the five-number layout. The client-total layout and
            // the three-number layout set it false, and the pending-invoice pass below runs only
            // while it is true.
            bool isPhoenixPDF = true;



            // A line starting with "client total:", in any case, marks the layout whose rows are
            // read with the long regex below.
            var isPhoenixPDFClientTotals = dataReadArray.Where(line => line.ToLower().StartsWith("client total:")).ToList();

            List<ReadPDFFundingReports> finalList = new List<ReadPDFFundingReports>();

            // Report totals that set the fee rate: the fee total in confirmTotal2 divided by the
            // amount total in confirmTotal1.
            string confirmTotal1 = ""; string confirmTotal2 = "";

            // Loads of this carrier value that have an invoice number, read once and used for
            // every match below.
            DataTable inv_and_load_num = getData.get_dt(@"SELECT LoadInvoiceNumber,LoadNumber,LoadDate,LoadInvoiceDate FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadInvoiceNumber IS NOT NULL");
            List<InvoiceLoadDateCombo> InvoiceAndLoadNumbersList = inv_and_load_num.AsEnumerable().Select(row => new InvoiceLoadDateCombo { LoadDate = (DateTime.TryParse(row["LoadDate"].ToString(), out DateTime _outVal)) ? _outVal : DateTime.MinValue, LoadInvoiceDate = (DateTime.TryParse(row["LoadInvoiceDate"].ToString(), out DateTime _outVal2)) ? _outVal2 : DateTime.MinValue, LoadNumber = row["LoadNumber"].ToString(), LoadInvoiceNumber = row["LoadInvoiceNumber"].ToString() }).ToList();

            // True when any stored invoice number starts with 0; in that case, leading zeros in
            // PDF invoice numbers are kept.
            bool storedInvoiceHasLeadingZero = (getData.get_dt(@"SELECT LoadInvoiceNumber FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadInvoiceNumber LIKE '0%'").Rows.Count > 0);

            if (isPhoenixPDFClientTotals.Count() > 0)
            {
                // Numeric runs of four or more digits, commas or dots on the first client-total
                // line. The first and third runs feed the fee rate. With fewer than three runs, no
                // rows are read here, so the later layouts are tried.
                List<string> clientTotalAmts = Regex.Matches(isPhoenixPDFClientTotals.FirstOrDefault(), @"[0-9\,\.]{4,}").Cast<Match>().Select(m => m.Value).ToList();
                if(clientTotalAmts.Count > 2)
                {
                    confirmTotal1 = clientTotalAmts[0].Trim();
                    confirmTotal2 = clientTotalAmts[2].Trim();

                    // The invoice number of the most recently invoiced stored load sets the
                    // minimum digit count in the row regex. The result is null when no load is
                    // stored.
                    InvoiceLoadDateCombo InvoiceAndLoadNumbers = InvoiceAndLoadNumbersList.OrderByDescending(a => a.LoadInvoiceDate).FirstOrDefault();
                    int? invoiceNumLength = InvoiceAndLoadNumbers?.LoadInvoiceNumber.Length;

                    // The paid date is taken from the first line that holds exactly one date in
                    // numeric m/d/y form.
                    string datePaid = dataReadArray.Select(str => new { str, matc = Regex.Matches(str, @"(?<FundingDate>[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4})+") }).Where(a => a.matc.Count == 1).Select(a => a.matc[0].Groups["FundingDate"]?.Value).FirstOrDefault();

                    // Row pattern, with fields separated by single whitespace: invoice number of
                    // at least the stored length, invoice date, invoice amount, due date, advance
                    // rate, advance amount and fee. The advance amount becomes FundedAmount, and
                    // ReserveAmount is fixed at 0.00.
                    string regexForPmt = @"(?<InvoiceNumber>[0-9]{" + invoiceNumLength + @",})+\s(?<InvoiceDate>[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4})+\s(?<InvoiceAmount>[0-9\,\.]{4,})+\s(?<DateDue>[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4})+\s(?<AdvanceRate>[0-9\,\.]{4,})+\s(?<AdvanceAmount>[0-9\,\.]{4,})+\s(?<Fee>[0-9\,\.]{4,})+";
                    finalList = dataReadArray.Select(str => new { str, matchh = Regex.Match(str, regexForPmt) }).Where(a => a.matchh.Success).Select(a => new ReadPDFFundingReports { InvoiceNumber = a.matchh.Groups["InvoiceNumber"]?.Value, DatePaid = datePaid, FactoredAmount = a.matchh.Groups["InvoiceAmount"]?.Value, FeeAmount = a.matchh.Groups["Fee"]?.Value, ReserveAmount = "0.00", FundedAmount = a.matchh.Groups["AdvanceAmount"]?.Value}).ToList();
                }

                // Set false even when no rows matched, so the pending-invoice pass never runs for
                // reports that have a client-total line.
                isPhoenixPDF = false;
            }
            else
            {
                // For other reports, the totals come from the first lines containing "total of
                // invoices sold:" and "fees earned:". The label is removed only when one space
                // follows it, and a missing line leaves null, which counts as 0 below.
                confirmTotal1 = dataReadArray.Where(stt => stt.ToLower().Contains("total of invoices sold:")).Select(stt => stt.ToLower().Replace("total of invoices sold: ", "").Trim()).FirstOrDefault();

                // Parentheses around the fee are removed, so "fees earned: (250.00)" gives 250.00.
                confirmTotal2 = dataReadArray.Where(stt => stt.ToLower().Contains("fees earned:")).Select(stt => new { stt, _fee = stt.ToLower().Replace("fees earned: ", "").Trim() }).Select(a => new { a, _feeFormatted = a._fee.Contains("(") ? a._fee.Replace("(", "").Replace(")", "") : a._fee }).Select(a => a._feeFormatted.Trim()).FirstOrDefault();
            }

            // Totals that are blank or do not parse count as 0.
            double confirmTotalDouble = string.IsNullOrWhiteSpace(confirmTotal1) ? 0 : ((double.TryParse(confirmTotal1, out double _outAmtConfirm1)) ? _outAmtConfirm1 : 0);

            double confirmTotalDoubleFee = (double.TryParse(confirmTotal2, out double _outAmtConfirm2)) ? _outAmtConfirm2 : 0;

            // Fee rate is the fee total divided by the amount total, or 0 when either is 0. For
            // example, totals 10,000.00 and 300.00 give 0.03, so a 1,500.00 amount in the
            // three-number layout gets a 45 fee and 1,455 funded.
            double factorPercent = (confirmTotalDoubleFee != 0 && confirmTotalDouble != 0) ? (confirmTotalDoubleFee / confirmTotalDouble) : 0;

            List<ReadPDFFundingReports> pdfFundingEntries = new List<ReadPDFFundingReports>();

            // Layouts are tried in order, and each later one runs only when every earlier one
            // produced no rows.
            if (finalList.Count < 1)
            {
                // Five-number layout: a line with more than seven tokens whose last five are a
                // date and four numbers, read from the end as date paid, factored amount, fee,
                // reserve and funded. The invoice number is the first run of four or more digits
                // in the first token, so "#12345" gives 12345; lines without such a run are
                // dropped.
                finalList = dataReadArray.Select(str => new { str, vals = str.Split(' ') }).Where(a => a.vals.Length > (7) && DateTime.TryParse(a.vals[a.vals.Length - 5], out DateTime _outDate) && double.TryParse(a.vals[a.vals.Length - 4], out double _outInvAmount) && double.TryParse(a.vals[a.vals.Length - 3], out double _outFee) && double.TryParse(a.vals[a.vals.Length - 2], out double _outFundedAmount) && double.TryParse(a.vals[a.vals.Length - 1], out double _outReserveAmount)).Select(a => new { a, invoiceNum_ = Regex.Match(a.vals[0], "[0-9]{4,}")?.Value }).Where(a => !(string.IsNullOrWhiteSpace(a.invoiceNum_))).Select(a => new ReadPDFFundingReports { InvoiceNumber = a.invoiceNum_, DatePaid = a.a.vals[a.a.vals.Length - 5], FactoredAmount = a.a.vals[a.a.vals.Length - 4], FeeAmount = a.a.vals[a.a.vals.Length - 3], ReserveAmount = a.a.vals[a.a.vals.Length - 2], FundedAmount = a.a.vals[a.a.vals.Length - 1] }).ToList();
            }

            if (finalList.Count < 1)
            {
                isPhoenixPDF = false;

                // Three-number layout: more than five tokens ending in a date and two numbers,
                // read as date paid, factored amount and reserve, with the token before them taken
                // as the load number. Fee is the factored amount times the fee rate, and funded is
                // the remainder. A stored load qualifies if either load number contains the other,
                // or if its invoice number equals the first token's digits, it was loaded by the
                // paid date, and it was invoiced after the cutoff date and under 90 days before
                // payment. The latest-invoiced qualifying load supplies InvoiceNumber, which stays
                // null when none qualifies.
                finalList = dataReadArray.Select(str => new { str, vals = str.Split(' ') })
                    .Where(a => a.vals.Length > (5) && DateTime.TryParse(a.vals[a.vals.Length - 3], out DateTime _outDate) && double.TryParse(a.vals[a.vals.Length - 2], out double _outInvAmount) && double.TryParse(a.vals[a.vals.Length - 1], out double _outReserveAmount))
                    .Select(a => new { a.vals, factorAmt = double.TryParse(a.vals[a.vals.Length - 2], out double _outFactor) ? _outFactor : 0 })
                    .Select(a => new { a.vals, a.factorAmt, feeAmount = a.factorAmt * factorPercent })
                    .Select(a => new { a.vals, a.factorAmt, a.feeAmount, invoiceNum_ = Regex.Match(a.vals[0], "[0-9]{4,}")?.Value })
                    .Where(a => !(string.IsNullOrWhiteSpace(a.invoiceNum_)))
                    .Select(a => new { a.vals, a.factorAmt, a.feeAmount, a.invoiceNum_, date_paid = DateTime.TryParse(a.vals[a.vals.Length - 3], out DateTime _outDatePaid) ? _outDatePaid : DateTime.MinValue })
                    .Select(a => new { a.vals, a.factorAmt, a.feeAmount, a.invoiceNum_, a.date_paid, load_number = a.vals[a.vals.Length - 4].Trim() })
                    .Select(a => new { a.vals, a.factorAmt, a.feeAmount, relevantLoads = InvoiceAndLoadNumbersList.Where(b => (b.LoadNumber.Contains(a.load_number) || a.load_number.Contains(b.LoadNumber)) || ((b.LoadInvoiceNumber == a.invoiceNum_) && (b.LoadDate <= a.date_paid) && (((a.date_paid.Subtract(b.LoadInvoiceDate).TotalDays) - 30) < 60) && ((a.date_paid.Subtract(b.LoadInvoiceDate).TotalDays) > -1) && (b.LoadInvoiceDate > new DateTime(2000, 1, 1)) && (a.date_paid > new DateTime(2000, 1, 1)))).ToList() })
                    .Select(a => new { a.vals, a.factorAmt, a.feeAmount, derivedInvoiceNumber = (a.relevantLoads != null && a.relevantLoads.Count > 0) ? a.relevantLoads.Where(b => b.LoadInvoiceDate > new DateTime(2000, 1, 1)).OrderByDescending(c => c.LoadInvoiceDate).FirstOrDefault() : null })
                    .Select(a => new ReadPDFFundingReports { InvoiceNumber = a.derivedInvoiceNumber?.LoadInvoiceNumber, DatePaid = a.vals[a.vals.Length - 3], FactoredAmount = a.vals[a.vals.Length - 2], ReserveAmount = a.vals[a.vals.Length - 1], FeeAmount = a.feeAmount.ToString(), FundedAmount = (a.factorAmt - a.feeAmount).ToString(), LoadNumber = a.vals[a.vals.Length - 4] })
                    .ToList();
            }

            // Length of the longest invoice number found. Max throws InvalidOperationException
            // when no row has an invoice number, and nothing in this method catches it, so such a
            // report ends the call with that exception.
            var longInvoiceNum = finalList.Where(a => a.InvoiceNumber != null).Select(a => a.InvoiceNumber.Length).ToList().Max();

            List<string> invoiceFromDetailsBasedOnLoadNum = new List<string> { };
            List<string> notFoundInReadPDFDetails = new List<string> { };

            // Handles rows split across lines in the five-number layout. The next line after a
            // held invoice number completes a row for that number if it ends in four numbers, or
            // in a date and two numbers.
            if (isPhoenixPDF)
            {
                for (int i = 0; i < dataReadArray.Length; i++)
                {
                    string[] valueSplitted = dataReadArray[i].Split(' ');

                    string invoiceNum_ = Regex.Match(valueSplitted[0], "[0-9]{4,}")?.Value;

                    if (finalList.Where(a => a.InvoiceNumber == invoiceNum_).Count() < 1)
                    {
                        // A digit run is held only while no number is pending, and only when its
                        // length is within one of the longest invoice length; with a longest
                        // length of 6, runs of 5, 6 or 7 digits qualify.
                        if (invoiceNum_.All(Char.IsDigit) && (invoiceFromDetailsBasedOnLoadNum.Count < 1))
                        {
                            var acceptableInvoiceLength = new List<int> { (longInvoiceNum - 1), longInvoiceNum, (longInvoiceNum + 1) };
                            if (acceptableInvoiceLength.Contains(invoiceNum_.Length))
                            {
                                invoiceFromDetailsBasedOnLoadNum.Add(invoiceNum_);
                            }
                        }
                        else if (invoiceFromDetailsBasedOnLoadNum.Count == 1 && valueSplitted.Length > 4 && double.TryParse(valueSplitted[valueSplitted.Length - 4], out double _outResAmt) && double.TryParse(valueSplitted[valueSplitted.Length - 3], out double _outInvAmt) && double.TryParse(valueSplitted[valueSplitted.Length - 2], out double _outFactorAmt) && double.TryParse(valueSplitted[valueSplitted.Length - 1], out double _outFeeAmt))
                        {
                            // The four-number form maps tokens from the end as date, factored,
                            // fee, reserve and funded, the same as the five-number layout.
                            finalList.Add(new ReadPDFFundingReports
                            {
                                InvoiceNumber = invoiceFromDetailsBasedOnLoadNum[0],
                                DatePaid = valueSplitted[valueSplitted.Length - 5],
                                FactoredAmount = valueSplitted[valueSplitted.Length - 4],
                                FeeAmount = valueSplitted[valueSplitted.Length - 3],
                                ReserveAmount = valueSplitted[valueSplitted.Length - 2],
                                FundedAmount = valueSplitted[valueSplitted.Length - 1]
                            });
                            // Clearing the pending slot means each held number produces at most
                            // one row.
                            invoiceFromDetailsBasedOnLoadNum = new List<string> { };
                        }
                        else if (invoiceFromDetailsBasedOnLoadNum.Count == 1 && valueSplitted.Length > 3 && DateTime.TryParse(valueSplitted[valueSplitted.Length - 3], out DateTime _outInvDate) && double.TryParse(valueSplitted[valueSplitted.Length - 2], out double _outInvAmountt) && double.TryParse(valueSplitted[valueSplitted.Length - 1], out double _resAMount))
                        {
                            // The date-and-two-numbers form gets its fee from the fee rate,
                            // rounded to two decimals, and funded is the amount minus that fee.
                            double factor = (double.TryParse(valueSplitted[valueSplitted.Length - 2], out double _outInvAmount)) ? _outInvAmount : 0;

                            double feeAmt = factor * factorPercent;

                            finalList.Add(new ReadPDFFundingReports
                            {
                                InvoiceNumber = invoiceFromDetailsBasedOnLoadNum[0],
                                DatePaid = valueSplitted[valueSplitted.Length - 3],
                                FactoredAmount = valueSplitted[valueSplitted.Length - 2],
                                ReserveAmount = valueSplitted[valueSplitted.Length - 1],
                                FeeAmount = feeAmt.ToString("#0.00"),
                                FundedAmount = (factor - feeAmt).ToString("#0.00")
                            });
                            invoiceFromDetailsBasedOnLoadNum = new List<string> { };
                        }
                    }
                }
            }

            // Drop leading zeros from invoice numbers when no stored invoice number starts with 0
            if (!storedInvoiceHasLeadingZero)
            {
                // Rows with a null invoice number are left alone.
                foreach (ReadPDFFundingReports invv in finalList)
                {
                    if (invv.InvoiceNumber != null)
                    {
                        if (invv.InvoiceNumber.StartsWith("0"))
                        {
                            // Only numbers that parse to a value above zero are rewritten, so
                            // "004512" becomes "4512"; a value that parses to 0 keeps its text.
                            double invoiceNumberValue = double.TryParse(invv.InvoiceNumber, out double _outIntVal) ? _outIntVal : 0;
                            if (invoiceNumberValue > 0)
                            {
                                invv.InvoiceNumber = invoiceNumberValue.ToString();
                            }
                        }
                    }
                }
            }

            // Configured to Search LoadNumber in InvoicNumber Section And vice Versa , and and we now store results in "InvoiceNumberELNEBEX" variable
            foreach (ReadPDFFundingReports invv in finalList)
            {
                // Step 1: an exact match of the PDF invoice number to a stored invoice, ignoring
                // case, keeps that number and fills a missing load number.
                string loadNumInv = inv_and_load_num.AsEnumerable().Where(a => a["LoadInvoiceNumber"].ToString().ToUpper() == invv.InvoiceNumber?.ToUpper()).Select(a => a["LoadNumber"].ToString()).FirstOrDefault();
                if ((loadNumInv != null) && (!string.IsNullOrWhiteSpace(loadNumInv)))
                {
                    invv.InvoiceNumberELNEBEX = invv.InvoiceNumber;
                    if (string.IsNullOrWhiteSpace(invv.LoadNumber))
                    { invv.LoadNumber = loadNumInv; }
                }
                else
                {
                    // Step 2: a stored load whose number equals the PDF load number, ignoring
                    // case, gives its stored invoice number, and the load number stays as read.
                    string invoiceNum_ = inv_and_load_num.AsEnumerable().Where(a => a["LoadNumber"].ToString().ToUpper() == invv.LoadNumber?.ToUpper()).Select(a => a["LoadInvoiceNumber"].ToString()).FirstOrDefault();
                    if (invoiceNum_ != null)
                    {
                        invv.InvoiceNumberELNEBEX = invoiceNum_;
                    }
                    else
                    {
                        // Step 3: a stored load number ending with the PDF load number supplies
                        // both numbers, so stored LD1234 matches 1234. The first such row wins.
                        List<DataRow> loadInvoiceNumber = inv_and_load_num.AsEnumerable().Where(a => ((invv.LoadNumber != null) && a["LoadNumber"].ToString().ToUpper().EndsWith(invv.LoadNumber?.ToUpper()))).Select(a => a).ToList();
                        if (loadInvoiceNumber != null && loadInvoiceNumber.Count > 0)
                        {
                            invv.InvoiceNumberELNEBEX = loadInvoiceNumber[0]["LoadInvoiceNumber"].ToString();
                            invv.LoadNumber = loadInvoiceNumber[0]["LoadNumber"].ToString();
                        }
                        else
                        {
                            // Step 4 uppercases the stored invoice numbers and compares them to
                            // the PDF invoice number as it is. No match leaves
                            // InvoiceNumberELNEBEX empty for the pass below.
                            loadInvoiceNumber = inv_and_load_num.AsEnumerable().Where(a => ((invv.InvoiceNumber != null) && (a["LoadInvoiceNumber"].ToString().ToUpper() == invv.InvoiceNumber))).Select(a => a).ToList();
                            if (loadInvoiceNumber.Count > 0)
                            {
                                invv.InvoiceNumberELNEBEX = loadInvoiceNumber[0]["LoadInvoiceNumber"].ToString();
                                invv.LoadNumber = loadInvoiceNumber[0]["LoadNumber"].ToString();
                            }
                            else
                            {
                                invv.InvoiceNumberELNEBEX = "";
                            }
                        }
                    }
                }
            }

            // if still not found.. undefined..
            if (finalList.Where(a => string.IsNullOrWhiteSpace(a.InvoiceNumberELNEBEX)).Count() > 0)
            {
                // Rows that are still unmatched get one more pass.
                foreach (ReadPDFFundingReports invv in finalList)
                {
                    if (string.IsNullOrWhiteSpace(invv.InvoiceNumberELNEBEX))
                    {
                        // The PDF invoice number may hold a load number, so it is compared to
                        // stored load numbers exactly, ignoring case. A hit sets the load number
                        // and puts the stored invoice number into both invoice fields.
                        DataRow loadInvoiceNumber = inv_and_load_num.AsEnumerable().Where(a => ((invv.InvoiceNumber != null) && a["LoadNumber"].ToString().ToUpper() == invv.InvoiceNumber?.ToUpper())).Select(a => a).FirstOrDefault();
                        if (loadInvoiceNumber != null)
                        {
                            invv.LoadNumber = loadInvoiceNumber["LoadNumber"].ToString();
                            invv.InvoiceNumber = invv.InvoiceNumberELNEBEX = loadInvoiceNumber["LoadInvoiceNumber"].ToString();
                        }
                        else
                        {
                            // Then it is compared as a suffix of stored load numbers, with the
                            // same effect on a hit.
                            loadInvoiceNumber = inv_and_load_num.AsEnumerable().Where(a => ((invv.InvoiceNumber != null) && (a["LoadNumber"].ToString().ToUpper().EndsWith(invv.InvoiceNumber?.ToUpper())))).Select(a => a).FirstOrDefault();
                            if (loadInvoiceNumber != null)
                            {
                                invv.LoadNumber = loadInvoiceNumber["LoadNumber"].ToString();
                                invv.InvoiceNumber = invv.InvoiceNumberELNEBEX = loadInvoiceNumber["LoadInvoiceNumber"].ToString();
                            }
                            else
                            {
                                invv.InvoiceNumberELNEBEX = "";
                            }
                        }
                    }
                }
            }



            // The file is written before the final replacement below, so the InvoiceNumber and
            // InvoiceNumberELNEBEX columns can still differ in it.
            List<string> resultFileInsertionStr = new List<string> { "InvoiceNumber\tLoadNumber\tDatePaid\tFactoredAmount\tFeeAmount\tReserveAmount\tFundedAmount\tInvoiceNumberELNEBEX" };
            foreach (ReadPDFFundingReports readPmt in finalList)
            {
                resultFileInsertionStr.Add(readPmt.InvoiceNumber + "\t" + readPmt.LoadNumber + "\t" + readPmt.DatePaid + "\t" + readPmt.FactoredAmount + "\t" + readPmt.FeeAmount + "\t" + readPmt.ReserveAmount + "\t" + readPmt.FundedAmount + "\t" + readPmt.InvoiceNumberELNEBEX);
            }
            // Each call replaces the file, which is then passed to Helper.openItem.
            System.IO.File.WriteAllText(PDF_FUNDING_DATA, string.Join("\n", resultFileInsertionStr));
            Helper.openItem(PDF_FUNDING_DATA);

            foreach (ReadPDFFundingReports readPmt in finalList)
            {
                // Returned rows carry the stored invoice number where one was matched; rows
                // without a match keep the PDF value.
                if (!string.IsNullOrWhiteSpace(readPmt.InvoiceNumberELNEBEX) && (readPmt.InvoiceNumber?.Trim() != readPmt.InvoiceNumberELNEBEX?.Trim()))
                {
                    readPmt.InvoiceNumber = readPmt.InvoiceNumberELNEBEX?.Trim();
                }
            }

            return finalList;
        }

        /// <summary>
        /// Imports a factoring funding PDF. It picks the file, extracts the text from every page,
        /// and checks that text against the report entries configured for the current factoring
        /// company. It then parses rows with getFunding, turns them into factoring payments, stores
        /// them through isDataUpdated, and writes and opens the report files. It accepts the file
        /// when more than one configured entry is found, or exactly one that is a particular
        /// configured keyword.
        /// </summary>
        public static async Task GetPhoenixFunding(string fileNamePath)
        {
            string filePath = "";
            // The argument is used only if it names an existing file ending in .pdf, in any case;
            // otherwise the user is asked to pick one.
            if (!string.IsNullOrWhiteSpace(fileNamePath) && System.IO.File.Exists(fileNamePath) && fileNamePath.ToLower().EndsWith(".pdf"))
            {
                filePath = fileNamePath;
            }

            if (string.IsNullOrWhiteSpace(filePath))
            {
                // The dialog offers only .pdf files, and cancelling leaves filePath empty.
                OpenFileDialog fileDialog = new OpenFileDialog
                {
                    Filter = "PDF Files(*.pdf)|*.pdf"
                };
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = fileDialog.FileName;
                }
            }

            // Company, carrier and folder values are read from Helper once, before the extraction
            // starts.
            string FNumberID = Helper.factoring_company.FNumberID;
            string carrier_mc = Helper.carrier.Item1;
            string doc_Destinationn = Helper.doc_Destination;
            string factoringCompanyName = Helper.factoring_company.factorCompName;
            string text = "";
            // Failures opening or reading the PDF are not caught here. Because the method is
            // async, such an exception is stored in the returned Task and surfaces where that task
            // is awaited.
            using (PdfReader reader2 = new PdfReader(filePath))
            {
                for (int i = 1; i <= reader2.NumberOfPages; i++)
                {
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    string pageText = PdfTextExtractor.GetTextFromPage(reader2, i, strategy);
                    // Encodes the page text with Encoding.Default and decodes it back through
                    // UTF-8, so characters that Encoding.Default cannot represent come out
                    // replaced.
                    pageText = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(pageText)));
                    text += pageText;
                }
                reader2.Close();
            }
            // Pages are appended with no separator, and the text is split only at \n, giving the
            // lines getFunding parses.
            string[] dataReadArray = text.Split('\n');
            // Splits the configured PdfPurchasesReport text at pipes into entries prefixed NAME or
            // KEYWORD; "NAMEabc|KEYWORDpurchase report" gives (NAME, abc) and (KEYWORD, purchase
            // report). A NAME entry counts when any lowercased line contains its value. A KEYWORD
            // entry counts only on a line that also holds this year or one of the two years before
            // it. Values are compared with lowercased text, so only lowercase values can match.
            var dataParsedToWorkWith = getData.get_dt(@"SELECT PdfPurchasesReport FROM tblConfiguredFactoringCo WHERE FNumber = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(FNumberID ?? "") + "'").AsEnumerable()
                .Select(row => new { row, kWords = row["PdfPurchasesReport"].ToString().Split('|') })
                .Where(a => a.kWords.Length > 0)
                .SelectMany(a => a.kWords, (a, kWord) => new { a, kWord })
                .Select(a => new { a, _value = a.kWord.Replace("NAME", "").Replace("KEYWORD", "") })
                .Where(a => !string.IsNullOrEmpty(a._value))
                .Select(a => new { a, _title = a.a.kWord.Replace(a._value, "") })
                .Where(a => dataReadArray.Where(line => line.ToLower().Contains(a._title == "NAME" ? a.a._value : "asaziLapha")).Count() > 0 || dataReadArray.Where(line => line.ToLower().Contains(a._title == "KEYWORD" ? a.a._value : "asaziLapha") && (line.Contains(DateTime.Today.Year.ToString()) || line.Contains(DateTime.Today.AddYears(-1).Year.ToString()) || line.Contains(DateTime.Today.AddYears(-2).Year.ToString()))).Count() > 0)
                .Select(a => new { Title = a._title, KeyWord = a.a._value })
                .ToList();
            // Files that fail this test get the not-recognized message, and nothing is stored.
            if (dataParsedToWorkWith.Count > 1 || (dataParsedToWorkWith.Count == 1 && (dataParsedToWorkWith.FirstOrDefault())?.KeyWord == "gulf coast"))
            {
                List<ReadPDFFundingReports> dataParsedToWorkWith2 = getFunding(dataReadArray);
                // Quoted, escaped invoice numbers for an IN list; rows with a null number are left
                // out.
                string InvoiceNums = String.Join(",", dataParsedToWorkWith2.Where(a => a.InvoiceNumber != null).Select(a => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(a.InvoiceNumber) + "'").ToArray());
                DataTable dtLoads = new DataTable();
                // Queried only when the list is longer than four characters, which means at least
                // one number of three or more characters, since "'12'" is exactly four.
                if (InvoiceNums.Length > 4)
                {
                    dtLoads = getData.get_dt(@"SELECT LoadNumber,LoadInvoiceNumber,LoadBroker FROM tblLoads1 WHERE LoadThisCo = '" + carrier_mc + "' AND LoadInvoiceNumber IN(" + InvoiceNums + ")");
                }

                List<factoringPmtTemplate> factorPayments = new List<factoringPmtTemplate>();
                foreach(ReadPDFFundingReports each_data in dataParsedToWorkWith2)
                {
                    // The load is looked up first in Helper.master_Loads. Whenever dtLoads has any
                    // rows, that result is replaced by the dtLoads lookup, which may be null. A
                    // missing invoice number is looked up as the text NOT FOUND.
                    DataRow dr = Helper.master_Loads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber??"NOT FOUND") + "'")?.FirstOrDefault();
                    if (dtLoads.Rows.Count > 0)
                    {
                        dr = dtLoads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber ?? "NOT FOUND") + "'")?.FirstOrDefault();
                    }
                    // The PDF load number wins over the stored one, while the broker comes only
                    // from the stored load. Rate fields are left blank.
                    factorPayments.Add(new factoringPmtTemplate {
                        Date = each_data.DatePaid,
                        pmtRefNumber = "",
                        LoadNumber = each_data.LoadNumber != null ? each_data.LoadNumber : (dr == null ? "" : dr["LoadNumber"].ToString()),
                        InvoiceNumber = each_data.InvoiceNumber??"NOT FOUND",
                        BrokerName = dr == null ? "" : dr["LoadBroker"].ToString(),
                        FactoringCompanyName = factoringCompanyName,
                        FactoringRate = "",
                        FactoringAmount = each_data.FactoredAmount,
                        FactoringFeeAmount = each_data.FeeAmount,
                        ReserveRate = "",
                        ReserveAmount = each_data.ReserveAmount,
                        FactoringNetAmount = each_data.FundedAmount
                    });
                }

                // An empty cardProviderOrFactoringCompany and no fuel or broker lists send
                // isDataUpdated down its factoring path.
                spreadSheetData spreadSheetDataToSaveToDB = new spreadSheetData
                {
                    cardProviderOrFactoringCompany = "",
                    factorPayments = factorPayments
                };

                if (spreadSheetDataToSaveToDB.factorPayments != null && spreadSheetDataToSaveToDB.factorPayments.Count > 0)
                {
                    // Stores the payments and returns the report texts. When the call reports
                    // failure, no files are written and the summary below stays empty.
                    uploadResults doUpdate = isDataUpdated(spreadSheetDataToSaveToDB);
                    bool updateStatus = doUpdate.success_;
                    string upload_notice_file_text = "";
                    if (doUpdate.success_)
                    {
                        // Per-carrier report files. Each one is written only when its text is
                        // non-empty, then opened. WriteAllText does not create the carrier folder,
                        // and the empty catches ignore any write or open failure.
                        string dest_just = doc_Destinationn + "/" + carrier_mc + "/justProcessed.txt";
                        string dest_prev = doc_Destinationn + "/" + carrier_mc + "/previouslyProcessed.txt";
                        string dest_not = doc_Destinationn + "/" + carrier_mc + "/not_found.txt";
                        upload_notice_file_text += @"*** NEW TRANSACTIONS PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.justProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_just, doUpdate.justProcessed); } catch { }

                            try { if (System.IO.File.Exists(dest_just)) { Helper.openItem(dest_just); } } catch { }

                            upload_notice_file_text = upload_notice_file_text + doUpdate.justProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS PREVIOUSLY PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.previouslyProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_prev, doUpdate.previouslyProcessed); } catch { }
                            try { if (System.IO.File.Exists(dest_prev)) { Helper.openItem(dest_prev); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.previouslyProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS NOT FOUND *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.notFoundLoads))
                        {

                            try { System.IO.File.WriteAllText(dest_not, doUpdate.notFoundLoads); } catch { }
                            try { if (System.IO.File.Exists(dest_not)) { Helper.openItem(dest_not); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.notFoundLoads + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }
                    }

                    // The combined summary goes to one file directly under doc_Destination, shared
                    // by all carrier values and overwritten each time.
                    if (!string.IsNullOrWhiteSpace(upload_notice_file_text))
                    {
                        // The summary file is written and opened the same way as the per-carrier
                        // files, with failures ignored.
                        string dest_text = doc_Destinationn + "/upload_notice_file.txt";
                        try { System.IO.File.WriteAllText(dest_text, upload_notice_file_text); } catch { }
                        try { if (System.IO.File.Exists(dest_text)) { Helper.openItem(dest_text); } } catch { }
                    }

                    upload_notice_file_text = "";
                }
            }
            else
            {
                // Shown when the configured entries do not match the file; nothing is stored.
                showAlert.msg_Info(@"This file is not recognized, or not properly formatted for " + factoringCompanyName + "\nPlease make sure to use the appropriate file", @"FILE NOT RECOGNIZED FOR THIS FACTORING COMPANY");
            }
        }

        /// <summary>
        /// Same import flow as the previous method, except that the file is accepted only when more
        /// than one configured report entry is found in its text.
        /// </summary>
        public static async Task GetLovesFunding(string fileNamePath)
        {
            string filePath = "";
            // Same file selection rule: an existing .pdf argument, or else the dialog.
            if (!string.IsNullOrWhiteSpace(fileNamePath) && System.IO.File.Exists(fileNamePath) && fileNamePath.ToLower().EndsWith(".pdf"))
            {
                filePath = fileNamePath;
            }

            if (string.IsNullOrWhiteSpace(filePath))
            {
                OpenFileDialog fileDialog = new OpenFileDialog
                {
                    Filter = "PDF Files(*.pdf)|*.pdf"
                };
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = fileDialog.FileName;
                }
            }

            string FNumberID = Helper.factoring_company.FNumberID;
            string carrier_mc = Helper.carrier.Item1;
            string doc_Destinationn = Helper.doc_Destination;
            string factoringCompanyName = Helper.factoring_company.factorCompName;
            string text = "";
            // Page text extraction and re-encoding are the same as in the previous method.
            using (PdfReader reader2 = new PdfReader(filePath))
            {
                for (int i = 1; i <= reader2.NumberOfPages; i++)
                {
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    string pageText = PdfTextExtractor.GetTextFromPage(reader2, i, strategy);
                    pageText = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(pageText)));
                    text += pageText;
                }
                reader2.Close();
            }
            string[] dataReadArray = text.Split('\n');
            // Same NAME and KEYWORD matching of configured entries against the lowercased lines.
            var dataParsedToWorkWith = getData.get_dt(@"SELECT PdfPurchasesReport FROM tblConfiguredFactoringCo WHERE FNumber = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(FNumberID ?? "") + "'").AsEnumerable()
                .Select(row => new { row, kWords = row["PdfPurchasesReport"].ToString().Split('|') })
                .Where(a => a.kWords.Length > 0)
                .SelectMany(a => a.kWords, (a, kWord) => new { a, kWord })
                .Select(a => new { a, _value = a.kWord.Replace("NAME", "").Replace("KEYWORD", "") })
                .Where(a => !string.IsNullOrEmpty(a._value))
                .Select(a => new { a, _title = a.a.kWord.Replace(a._value, "") })
                .Where(a => dataReadArray.Where(line => line.ToLower().Contains(a._title == "NAME" ? a.a._value : "asaziLapha")).Count() > 0 || dataReadArray.Where(line => line.ToLower().Contains(a._title == "KEYWORD" ? a.a._value : "asaziLapha") && (line.Contains(DateTime.Today.Year.ToString()) || line.Contains(DateTime.Today.AddYears(-1).Year.ToString()) || line.Contains(DateTime.Today.AddYears(-2).Year.ToString()))).Count() > 0)
                .Select(a => new { Title = a._title, KeyWord = a.a._value })
                .ToList();
            // No single-entry exception here: one matched entry is not enough.
            if (dataParsedToWorkWith.Count > 1)
            {
                // From here on, rows are built and stored exactly as in the previous method.
                List<ReadPDFFundingReports> dataParsedToWorkWith2 = getFunding(dataReadArray);
                string InvoiceNums = String.Join(",", dataParsedToWorkWith2.Where(a => a.InvoiceNumber != null).Select(a => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(a.InvoiceNumber) + "'").ToArray());
                string LoadNums = String.Join(",", dataParsedToWorkWith2.Where(a => a.LoadNumber != null).Select(a => "'" + a.LoadNumber + "'").ToArray());
                DataTable dtLoads = new DataTable();
                if (InvoiceNums.Length > 4)
                {
                    // Queried only when the quoted invoice list is longer than four characters.
                    dtLoads = getData.get_dt(@"SELECT LoadNumber,LoadInvoiceNumber,LoadBroker FROM tblLoads1 WHERE LoadThisCo = '" + carrier_mc + "' AND LoadInvoiceNumber IN(" + InvoiceNums + ")");
                }

                List<factoringPmtTemplate> factorPayments = new List<factoringPmtTemplate>();
                foreach (ReadPDFFundingReports each_data in dataParsedToWorkWith2)
                {
                    // The dtLoads lookup replaces the master_Loads result whenever dtLoads has
                    // rows, even when it finds nothing.
                    DataRow lds = Helper.master_Loads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber ?? "NOT FOUND") + "'")?.FirstOrDefault();
                    if (dtLoads.Rows.Count > 0)
                    {
                        lds = dtLoads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber ?? "NOT FOUND") + "'")?.FirstOrDefault();
                    }
                    factorPayments.Add(new factoringPmtTemplate
                    {
                        Date = each_data.DatePaid,
                        pmtRefNumber = "",
                        LoadNumber = each_data.LoadNumber != null ? each_data.LoadNumber : (lds == null ? "" : lds["LoadNumber"].ToString()),
                        InvoiceNumber = each_data.InvoiceNumber ?? "NOT FOUND",
                        BrokerName = lds == null ? "" : lds["LoadBroker"].ToString(),
                        FactoringCompanyName = factoringCompanyName,
                        FactoringRate = "",
                        FactoringAmount = each_data.FactoredAmount,
                        FactoringFeeAmount = each_data.FeeAmount,
                        ReserveRate = "",
                        ReserveAmount = each_data.ReserveAmount,
                        FactoringNetAmount = each_data.FundedAmount
                    });
                }

                spreadSheetData spreadSheetDataToSaveToDB = new spreadSheetData
                {
                    cardProviderOrFactoringCompany = "",
                    factorPayments = factorPayments
                };

                if (spreadSheetDataToSaveToDB.factorPayments != null && spreadSheetDataToSaveToDB.factorPayments.Count > 0)
                {
                    // Report files are written only when isDataUpdated reports success.
                    uploadResults doUpdate = isDataUpdated(spreadSheetDataToSaveToDB);
                    bool updateStatus = doUpdate.success_;
                    string upload_notice_file_text = "";
                    // The three per-carrier files and the summary follow the same rules as in the
                    // previous method.
                    if (doUpdate.success_)
                    {
                        string dest_just = doc_Destinationn + "/" + carrier_mc + "/justProcessed.txt";
                        string dest_prev = doc_Destinationn + "/" + carrier_mc + "/previouslyProcessed.txt";
                        string dest_not = doc_Destinationn + "/" + carrier_mc + "/not_found.txt";
                        upload_notice_file_text += @"*** NEW TRANSACTIONS PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.justProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_just, doUpdate.justProcessed); } catch { }

                            try { if (System.IO.File.Exists(dest_just)) { Helper.openItem(dest_just); } } catch { }

                            upload_notice_file_text = upload_notice_file_text + doUpdate.justProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS PREVIOUSLY PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.previouslyProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_prev, doUpdate.previouslyProcessed); } catch { }
                            try { if (System.IO.File.Exists(dest_prev)) { Helper.openItem(dest_prev); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.previouslyProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS NOT FOUND *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.notFoundLoads))
                        {

                            try { System.IO.File.WriteAllText(dest_not, doUpdate.notFoundLoads); } catch { }
                            try { if (System.IO.File.Exists(dest_not)) { Helper.openItem(dest_not); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.notFoundLoads + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }
                    }

                    // The summary file is shared with the other import methods and overwritten
                    // each time.
                    if (!string.IsNullOrWhiteSpace(upload_notice_file_text))
                    {
                        string dest_text = doc_Destinationn + "/upload_notice_file.txt";
                        try { System.IO.File.WriteAllText(dest_text, upload_notice_file_text); } catch { }
                        try { if (System.IO.File.Exists(dest_text)) { Helper.openItem(dest_text); } } catch { }
                    }

                    upload_notice_file_text = "";
                }
            }
            else
            {
                // Shown when fewer than two configured entries are found; nothing is stored.
                showAlert.msg_Info(@"This file is not recognized, or not properly formatted for " + factoringCompanyName + "\nPlease make sure to use the appropriate file", @"FILE NOT RECOGNIZED FOR THIS FACTORING COMPANY");
            }
        }

        /// <summary>
        /// Same import flow and acceptance rule as the previous method: the file needs more than
        /// one configured report entry found in its text.
        /// </summary>
        public static async Task GetIntegraFunding(string fileNamePath)
        {
            string filePath = "";
            // Same rule for taking the argument or asking for a file.
            if (!string.IsNullOrWhiteSpace(fileNamePath) && System.IO.File.Exists(fileNamePath) && fileNamePath.ToLower().EndsWith(".pdf"))
            {
                filePath = fileNamePath;
            }

            if (string.IsNullOrWhiteSpace(filePath))
            {
                OpenFileDialog fileDialog = new OpenFileDialog
                {
                    Filter = "PDF Files(*.pdf)|*.pdf"
                };
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = fileDialog.FileName;
                }
            }

            string FNumberID = Helper.factoring_company.FNumberID;
            string carrier_mc = Helper.carrier.Item1;
            string doc_Destinationn = Helper.doc_Destination;
            string factoringCompanyName = Helper.factoring_company.factorCompName;
            string text = "";
            // Page extraction, as above, appends pages without a separator before the text is
            // split into lines.
            using (PdfReader reader2 = new PdfReader(filePath))
            {
                for (int i = 1; i <= reader2.NumberOfPages; i++)
                {
                    ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                    string pageText = PdfTextExtractor.GetTextFromPage(reader2, i, strategy);
                    pageText = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(pageText)));
                    text += pageText;
                }
                reader2.Close();
            }
            string[] dataReadArray = text.Split('\n');
            // Entry matching is the same as in the other two import methods.
            var dataParsedToWorkWith = getData.get_dt(@"SELECT PdfPurchasesReport FROM tblConfiguredFactoringCo WHERE FNumber = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(FNumberID ?? "") + "'").AsEnumerable()
                .Select(row => new { row, kWords = row["PdfPurchasesReport"].ToString().Split('|') })
                .Where(a => a.kWords.Length > 0)
                .SelectMany(a => a.kWords, (a, kWord) => new { a, kWord })
                .Select(a => new { a, _value = a.kWord.Replace("NAME", "").Replace("KEYWORD", "") })
                .Where(a => !string.IsNullOrEmpty(a._value))
                .Select(a => new { a, _title = a.a.kWord.Replace(a._value, "") })
                .Where(a => dataReadArray.Where(line => line.ToLower().Contains(a._title == "NAME" ? a.a._value : "asaziLapha")).Count() > 0 || dataReadArray.Where(line => line.ToLower().Contains(a._title == "KEYWORD" ? a.a._value : "asaziLapha") && (line.Contains(DateTime.Today.Year.ToString()) || line.Contains(DateTime.Today.AddYears(-1).Year.ToString()) || line.Contains(DateTime.Today.AddYears(-2).Year.ToString()))).Count() > 0)
                .Select(a => new { Title = a._title, KeyWord = a.a._value })
                .ToList();
            // Files with fewer than two matched entries get the not-recognized message.
            if (dataParsedToWorkWith.Count > 1)
            {
                // Parses the report rows; getFunding also writes and opens its tab-separated file.
                List<ReadPDFFundingReports> dataParsedToWorkWith2 = getFunding(dataReadArray);
                string InvoiceNums = String.Join(",", dataParsedToWorkWith2.Where(a => a.InvoiceNumber != null).Select(a => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(a.InvoiceNumber) + "'").ToArray());
                string LoadNums = String.Join(",", dataParsedToWorkWith2.Where(a => a.LoadNumber != null).Select(a => "'" + a.LoadNumber + "'").ToArray());
                DataTable dtLoads = new DataTable();
                if (InvoiceNums.Length > 4)
                {
                    // Loads whose invoice number appears in the parsed rows, used to fill in the
                    // load and broker.
                    dtLoads = getData.get_dt(@"SELECT LoadNumber,LoadInvoiceNumber,LoadBroker FROM tblLoads1 WHERE LoadThisCo = '" + carrier_mc + "' AND LoadInvoiceNumber IN(" + InvoiceNums + ")");
                }

                List<factoringPmtTemplate> factorPayments = new List<factoringPmtTemplate>();
                foreach (ReadPDFFundingReports each_data in dataParsedToWorkWith2)
                {

                    // The load is looked up in Helper.master_Loads, and the dtLoads lookup
                    // replaces it whenever dtLoads has rows.
                    DataRow lds = Helper.master_Loads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber ?? "NOT FOUND") + "'")?.FirstOrDefault();
                    if (dtLoads.Rows.Count > 0)
                    {
                        lds = dtLoads.Select("LoadInvoiceNumber = '" + filterLiteral(each_data.InvoiceNumber ?? "NOT FOUND") + "'")?.FirstOrDefault();
                    }
                    factorPayments.Add(new factoringPmtTemplate
                    {
                        Date = each_data.DatePaid,
                        pmtRefNumber = "",
                        LoadNumber = each_data.LoadNumber != null ? each_data.LoadNumber : (lds == null ? "" : lds["LoadNumber"].ToString()),
                        InvoiceNumber = each_data.InvoiceNumber ?? "NOT FOUND",
                        BrokerName = lds == null ? "" : lds["LoadBroker"].ToString(),
                        FactoringCompanyName = factoringCompanyName,
                        FactoringRate = "",
                        FactoringAmount = each_data.FactoredAmount,
                        FactoringFeeAmount = each_data.FeeAmount,
                        ReserveRate = "",
                        ReserveAmount = each_data.ReserveAmount,
                        FactoringNetAmount = each_data.FundedAmount
                    });
                }

                spreadSheetData spreadSheetDataToSaveToDB = new spreadSheetData
                {
                    cardProviderOrFactoringCompany = "",
                    factorPayments = factorPayments
                };

                if (spreadSheetDataToSaveToDB.factorPayments != null && spreadSheetDataToSaveToDB.factorPayments.Count > 0)
                {
                    // Stores the payments; only a successful call produces the report files.
                    uploadResults doUpdate = isDataUpdated(spreadSheetDataToSaveToDB);
                    bool updateStatus = doUpdate.success_;
                    string upload_notice_file_text = "";
                    // Writes and opens each non-empty report under the carrier folder, ignoring
                    // failures.
                    if (doUpdate.success_)
                    {
                        string dest_just = doc_Destinationn + "/" + carrier_mc + "/justProcessed.txt";
                        string dest_prev = doc_Destinationn + "/" + carrier_mc + "/previouslyProcessed.txt";
                        string dest_not = doc_Destinationn + "/" + carrier_mc + "/not_found.txt";
                        upload_notice_file_text += @"*** NEW TRANSACTIONS PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.justProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_just, doUpdate.justProcessed); } catch { }

                            try { if (System.IO.File.Exists(dest_just)) { Helper.openItem(dest_just); } } catch { }

                            upload_notice_file_text = upload_notice_file_text + doUpdate.justProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS PREVIOUSLY PROCESSED *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.previouslyProcessed))
                        {
                            try { System.IO.File.WriteAllText(dest_prev, doUpdate.previouslyProcessed); } catch { }
                            try { if (System.IO.File.Exists(dest_prev)) { Helper.openItem(dest_prev); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.previouslyProcessed + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }

                        upload_notice_file_text += @"*** TRANSACTIONS NOT FOUND *** " + "\n\n";
                        if (!string.IsNullOrWhiteSpace(doUpdate.notFoundLoads))
                        {

                            try { System.IO.File.WriteAllText(dest_not, doUpdate.notFoundLoads); } catch { }
                            try { if (System.IO.File.Exists(dest_not)) { Helper.openItem(dest_not); } } catch { }
                            upload_notice_file_text = upload_notice_file_text + doUpdate.notFoundLoads + "\n\n";
                        }
                        else
                        {
                            upload_notice_file_text += @"None processed!!!" + "\n\n";
                        }
                    }

                    // The combined summary is written and opened as in the other import methods.
                    if (!string.IsNullOrWhiteSpace(upload_notice_file_text))
                    {
                        string dest_text = doc_Destinationn + "/upload_notice_file.txt";
                        try { System.IO.File.WriteAllText(dest_text, upload_notice_file_text); } catch { }
                        try { if (System.IO.File.Exists(dest_text)) { Helper.openItem(dest_text); } } catch { }
                    }

                    upload_notice_file_text = "";
                }
            }
            else
            {
                showAlert.msg_Info(@"This file is not recognized, or not properly formatted for " + factoringCompanyName + "\nPlease make sure to use the appropriate file", @"FILE NOT RECOGNIZED FOR THIS FACTORING COMPANY");
            }
        }
    }
}
