/*
 * Turns uploaded fuel-card spreadsheets into itemized expense rows with ledger codes, and maps
 * those rows and broker or factor payments into record objects. GetFuelPaymentReceipts reads an
 * Excel or CSV file, matches its column headers to a saved "Fuel" template and yields one
 * ReceiptsFromFuel per dated row. GetItemizedTransactions splits each receipt into one row per
 * amount above zero, adding a GL code, a driver and a truck from MySQL lookups.
 * PostTransactionsToDB flattens those rows into FuelCardTransactionsForDB records, and
 * PostTransactionsToDBFactorBroker maps broker or factor payments, filling a missing load or
 * invoice number from the company's loads. The first method writes the shared static fields
 * BrokerPmts, RawDataDataTable, RawDataColumnList and NeedsSetup of this partial class.
 */
using Dapper;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.read_documents;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class InvoiceReceipts
    {
        /// <summary>
        /// Returns an empty list when no saved template fits the file's columns, after setting
        /// NeedsSetup and telling the user. When the file does not exist or its table has two or
        /// fewer columns, it returns ten generated sample receipts instead.
        /// </summary>
        public static List<ReceiptsFromFuel> GetFuelPaymentReceipts(FileInfo file)
        {
            // BrokerPmts is refreshed first because TemplateToUseNow receives it below when
            // choosing the column template.
            BrokerPmts = BrokerPmtsCalc();
            if (file == null)
            {
                // With no file passed, GetDataFile(null) supplies one; everything below
                // dereferences file, so that call must not return null.
                file = GetDataFile(null);
            }
            var fuelReceipts = new List<ReceiptsFromFuel> { };
            var _excelOrReferenceTable = new DataTable();
            // RawDataDataTable is reset on every call so a previous upload's rows do not linger
            // when this file is missing.
            RawDataDataTable = new DataTable();
            if (file.Exists)
            {
                _excelOrReferenceTable = readExcelAndCSV.ReadSpreadSheet(file.FullName, "", "Select Data Source File");
            }
            RawDataDataTable = _excelOrReferenceTable;
            var filePath = file.FullName;
            var fileInfo = new FileInfo(filePath);
            // For CSV files the table from ReadSpreadSheet is discarded and rebuilt here, so every
            // CSV column is plain text named after its trimmed header.
            if (file.Exists && fileInfo.Extension.ToLower().EndsWith("csv"))
            {
                //to make up for csv file formatting peculiarities, build your own data table:
                var tbl = new DataTable();
                using (var csvReader = new StreamReader(filePath))
                {
                    // The first line supplies the column names and fixes the column count; two
                    // headers that are equal after trimming make Columns.Add throw a
                    // DuplicateNameException.
                    var headers = csvReader.ReadLine().Split(',');
                    foreach (var header in headers)
                    {
                        tbl.Columns.Add(header.Trim());
                    }
                    while (!csvReader.EndOfStream)
                    {
                        // Each following line becomes one row, split on commas the same way as the
                        // header.
                        var data = csvReader.ReadLine()
                            .Split(',');
                        var newRow = tbl.NewRow();
                        // Fields missing from a data line, compared with the header line, are
                        // left blank. Extra fields past the header count are
                        // ignored.
                        for (var i = 0; i < headers.Length; i++)
                        {
                            newRow[i] = i < data.Length ? data[i] : "";
                        }
                        tbl.Rows.Add(newRow);
                    }
                }
                _excelOrReferenceTable = tbl;
                // RawDataDataTable is pointed at the rebuilt table too, so it stays the same
                // object that the rows below are read from.
                RawDataDataTable = _excelOrReferenceTable;
            }
            //Before we start, we need to know if we can read the spreadsheet:
            if (file.Exists && _excelOrReferenceTable.Columns.Count > 2)
            {
                // The header names are collected for template matching and are also published
                // through the shared RawDataColumnList field.
                List<string> _columnsInDataTable = new List<string> { };
                foreach (DataColumn _colNames in _excelOrReferenceTable.Columns)
                {
                    _columnsInDataTable.Add(_colNames.ColumnName);
                }
                RawDataColumnList = _columnsInDataTable;
                //get template to use for this source
                var _templateToUse = TemplateToUseNow(BrokerPmts, _columnsInDataTable, "Fuel", 8);
                // An empty template result means no saved mapping fits these headers. NeedsSetup
                // is raised, the headers are shown joined by " | ", and an empty list is returned
                // before any row is read.
                if (_templateToUse.Count < 1)
                {
                    NeedsSetup = true;
                    MessageBox.Show("The following spreadsheet columns require setup to match ELNEBEX fields.\n\n" + string.Join(" | ", _columnsInDataTable) + "\n\nPlease setup before you proceed.", "SPREADSHEET COLUMNS NOT SETUP");
                    return fuelReceipts;
                }

                // Each row is read field by field, passing an internal field name, the template
                // and the row to ReturnSourceColumnNameAndValue.
                for (int i = 0; i < _excelOrReferenceTable.Rows.Count; i++)
                {
                    var row = _excelOrReferenceTable.Rows[i];
                    if (_excelOrReferenceTable.Columns.Count > 2)
                    {
                        var date = ReturnSourceColumnNameAndValue("Date", _templateToUse, row);
                        var time= ReturnSourceColumnNameAndValue("Time", _templateToUse, row);
                        var theRef = ReturnSourceColumnNameAndValue("AuthorizationNumber", _templateToUse, row);
                        var card = ReturnSourceColumnNameAndValue("CardNumber", _templateToUse, row);
                        var driver = ReturnSourceColumnNameAndValue("DriverNumber", _templateToUse, row);
                        var vendorName = ReturnSourceColumnNameAndValue("VendorName", _templateToUse, row);
                        // City and state fall back to an empty string when the lookup yields null,
                        // and state is also trimmed; the other fields are passed on exactly as
                        // returned.
                        var vendorCity = ReturnSourceColumnNameAndValue("VendorCity", _templateToUse, row) ?? "";
                        var vendorState = ReturnSourceColumnNameAndValue("VendorState", _templateToUse, row)?.Trim() ?? "";
                        var vendorCityState = ReturnSourceColumnNameAndValue("VendorCityState", _templateToUse, row);
                        var desc = ReturnSourceColumnNameAndValue("TransactionDescription", _templateToUse, row);
                        var galTruck = ReturnSourceColumnNameAndValue("Galons", _templateToUse, row);
                        var totTruck = ReturnSourceColumnNameAndValue("Dollars", _templateToUse, row);
                        var galRefr = ReturnSourceColumnNameAndValue("TrailerGalons", _templateToUse, row);
                        var totRefr = ReturnSourceColumnNameAndValue("TrailerDollars", _templateToUse, row);
                        var galDef = ReturnSourceColumnNameAndValue("DEFGalons", _templateToUse, row);
                        var totDef = ReturnSourceColumnNameAndValue("DEFDollars", _templateToUse, row);
                        var galOil = ReturnSourceColumnNameAndValue("OilGalons", _templateToUse, row);
                        var totOil = ReturnSourceColumnNameAndValue("OilDollars", _templateToUse, row);
                        var cash = ReturnSourceColumnNameAndValue("CashAdvance", _templateToUse, row);
                        var other = ReturnSourceColumnNameAndValue("OtherExpense", _templateToUse, row);
                        var admin = ReturnSourceColumnNameAndValue("TransactionFee", _templateToUse, row);
                        var total = ReturnSourceColumnNameAndValue("Total", _templateToUse, row);
                        // The string arguments become typed values inside ReceiptsFromFuel, since
                        // Date is compared as a DateTime just below.
                        ReceiptsFromFuel fuelReceipt = new ReceiptsFromFuel(date, //date
                                                    time, //time
                                                    theRef, // Authorization #
                                                    card, // Card #
                                                    driver, // Driver #
                                                    vendorName, //vendor name
                                                    vendorCity, //vendor city
                                                    vendorState, //vendor state
                                                    vendorCityState, // city & state
                                                    desc, //transaction description
                                                    galTruck,  // gal
                                                    totTruck, // truck
                                                    galRefr, // gal
                                                    totRefr, // refr
                                                    galDef, // gal
                                                    totDef, // def
                                                    galOil, // gal
                                                    totOil, // oil
                                                    cash, //cash
                                                    other, //other
                                                    admin, //admin
                                                    total, //total
                                                    ""
                                                    );
                        // Only receipts dated after the 1900 cutoff are kept, so a row whose date
                        // ends up at a default or earlier value is skipped without a message.
                        if (fuelReceipt.Date > new DateTime(1900, 1, 1))
                        {
                            fuelReceipts.Add(fuelReceipt);
                        }
                    }
                }

            }
            else
            {
                // Without a readable file, ten generated receipts are returned instead, numbered i
                // = 0 to 9.
                for (var i = 0; i < 10; i++)
                {
                    var _pastDay = DateTime.Today.AddDays(-1); ;
                    // The date string is today's. The time starts at midnight of yesterday plus i
                    // cubed minutes, and only its HH:mm part is kept, so i = 3 gives 27 minutes,
                    // "00:27", and i = 9 gives 729 minutes, "12:09".
                    string date = DateTime.Today.ToString();

                    string time = $"{new DateTime(_pastDay.Year, _pastDay.Month, _pastDay.Day).AddMinutes(i * i * i):HH:mm}";
                    string theRef = "0251487" + i;
                    // The card number is i cubed padded with leading zeros to five digits; i = 9
                    // gives 729, "00729".
                    string card = (i * i * i).ToString("0000#");
                    string driver = "";
                    string vendorName = "LOVE'S DALLAS";
                    string vendorCity = "DALLAS";
                    string vendorState = "";
                    string vendorCityState = "DALLAS, TX";
                    string desc = "ULSD";
                    // Truck gallons are 102 + 2i and truck dollars are gallons times 5.11, so i =
                    // 0 gives 102 gallons and 521.22.
                    var galTruck = (102 + i * 2);
                    var totTruck = double.Parse(galTruck.ToString()) * 5.11;
                    string galRefr = "0";
                    string totRefr = "0";
                    string galDef = "0";
                    string totDef = "0";
                    string galOil = "10";
                    string totOil = "55";
                    string cash = "0";
                    string other = "0";
                    string admin = "1";
                    string total = "0";
                    ReceiptsFromFuel fuelReceipt = new ReceiptsFromFuel(date, //date
                                                time, //time
                                                theRef, // Authorization #
                                                card, // Card #
                                                driver, // Driver #
                                                vendorName, //vendor name
                                                vendorCity, //vendor city
                                                vendorState, //vendor state
                                                vendorCityState, // city & state
                                                desc, //transaction description
                                                galTruck,  // gal
                                                totTruck, // truck
                                                galRefr, // gal
                                                totRefr, // refr
                                                galDef, // gal
                                                totDef, // def
                                                galOil, // gal
                                                totOil, // oil
                                                cash, //cash
                                                other, //other
                                                admin, //admin
                                                total, //total
                                                ""
                                                );
                    fuelReceipts.Add(fuelReceipt);
                }
            }
            return fuelReceipts;
        }


        /// <summary>
        /// Splits each receipt into one itemized transaction per amount above zero for the given MC
        /// number. Each row gets a GL code and name and, when an active card assignment matches, a
        /// driver and that driver's most recent truck. An empty input returns an empty list; a null
        /// input throws at the Count check.
        /// </summary>
        public static List<FuelItemizedTransactions> GetItemizedTransactions(List<ReceiptsFromFuel> receiptsFromFuelsRaw, string mc_number)
        {
            var ReceiptsFromFuelsItemized = new List<FuelItemizedTransactions>();
            if (receiptsFromFuelsRaw.Count < 1)
            {
                return ReceiptsFromFuelsItemized;
            }

            var fuelCardParameters = new List<FuelCardParameters> { };
            var fuelCardParametersSql = "SELECT * FROM tblFuelCardParameters";
            var driverCardAssignments = new List<driverCardAssignments> { };
            // Only card assignments for this MC number that have no Removed_By value are read.
            var driverCardAssignmentsSql = "SELECT Card_Number,Card_By,DriverNumber,MC_Number FROM tblFuelCardsAssigned WHERE MC_Number = @mc_number AND Removed_By IS NULL";
            var driverTruckLoadAssignments = new List<driverTruckLoadAssignments> { };
            // Loads are limited to this company from the first day of the month eight months back.
            // The start date is formatted into the SQL text, while the MC number goes in as the
            // @mc_number parameter, with null sent as an empty string.
            var driverTruckLoadAssignmentsSql = string.Format("SELECT LoadTruck,LoadDate,LoadDriver1,LoadDriver2 FROM tblLoads1 WHERE LoadThisCo = @mc_number AND LoadDate >= '{0:yyyy-MM-01}' ORDER BY LoadDate DESC", DateTime.Today.AddMonths(-8));
            var sqlParameters = new { mc_number = mc_number ?? "" };
            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
            {
                // All three lookups are read over one connection up front, so the receipt loops
                // below search only in memory.
                if (cnn.State == ConnectionState.Closed) cnn.Open();
                fuelCardParameters = cnn.Query<FuelCardParameters>(fuelCardParametersSql).ToList();
                driverCardAssignments = cnn.Query<driverCardAssignments>(driverCardAssignmentsSql, sqlParameters).ToList();
                driverTruckLoadAssignments = cnn.Query<driverTruckLoadAssignments>(driverTruckLoadAssignmentsSql, sqlParameters).ToList();
            }


            // These fields are copied unchanged from the receipt onto every itemized row through
            // the string indexers of both classes. Card_By is included because the driver match
            // and the Total filter depend on it.
            var constProps = "Date,Time,AuthorizationNumber,CardNumber,DriverNumber,VendorName,VendorCity,VendorState,VendorCityState,TransactionDescription,Card_By".Split(',').ToList();
            // An entry with a '|' pairs a quantity column with its dollar column and is handled by
            // the first loop. An entry without one is a dollar-only column and is handled by the
            // second loop.
            var variableProps = "Galons|Dollars,TrailerGalons|TrailerDollars,DEFGalons|DEFDollars,OilGalons|OilDollars,CashAdvance,OtherExpense,TransactionFee,Total".Split(',').ToList();
            var baseTransaction = new FuelItemizedTransactions();
            var receiptTimes = new List<string> { };
            foreach (ReceiptsFromFuel rcpt in receiptsFromFuelsRaw)
            {
                // Non-blank receipt times are gathered for the time check that runs after both
                // loops.
                if (!string.IsNullOrWhiteSpace(rcpt.Time)) { receiptTimes.Add(rcpt.Time); }
                foreach (var vs in variableProps)
                {
                    var propertyNames = vs.Split('|').ToList();
                    if (propertyNames.Count > 1)
                        //if there are two parts to the column name this means we are processing fuel and def Truck and Refr columns
                        if (Convert.ToDouble(rcpt[propertyNames[0]].ToString()) > 0 && Convert.ToDouble(rcpt[propertyNames[1]].ToString()) > 0)
                        {
                            // A fresh object is made for each item, so rows already added to the
                            // result are not changed by later iterations.
                            baseTransaction = new FuelItemizedTransactions();
                            //fill these same were for truck, def and cash. it will be over writen after
                            foreach (var pr in constProps)
                            {
                                baseTransaction[pr] = rcpt[pr];
                            }
                            baseTransaction.MC_Number = mc_number;
                            baseTransaction.Quantity = Convert.ToDouble(rcpt[propertyNames[0]].ToString());
                            baseTransaction.Dollars = Convert.ToDouble(rcpt[propertyNames[1]].ToString());
                            // A receipt with no description takes the quantity column's name, such
                            // as "DEFGalons", which the default-code rules below then read.
                            if (string.IsNullOrWhiteSpace(baseTransaction.TransactionDescription))
                            {
                                if (!string.IsNullOrWhiteSpace(propertyNames[0]))
                                {
                                    baseTransaction.TransactionDescription = propertyNames[0];
                                }
                                else
                                {
                                    baseTransaction.TransactionDescription = "Fuel - Truck";
                                }
                            }

                            var expenseChartNumber = new FuelCardParameters();

                            // The GL code is looked up in three steps. First comes a
                            // case-insensitive match of ExpenseCode to the description, then the
                            // same match skipping null codes, then fixed defaults by substring:
                            // "DIESEL" gives 401 Fuel - Truck, otherwise "DEF" gives 414 DEF -
                            // Truck, otherwise 418 Miscellaneous. With no configured code,
                            // "DEFGalons" lands on 414 and "ULSD" lands on 418.
                            expenseChartNumber = fuelCardParameters.Where(a => a.ExpenseCode?.ToUpper() == baseTransaction.TransactionDescription?.ToUpper()).FirstOrDefault();
                            //if none found, try again with null ignored
                            if (expenseChartNumber == null)
                            {
                                expenseChartNumber = fuelCardParameters.Where(a => a.ExpenseCode != null && a.ExpenseCode.ToLower() == baseTransaction.TransactionDescription.ToLower()).FirstOrDefault();
                                //if none found, make up a default expense type
                                if (expenseChartNumber == null)
                                {
                                    expenseChartNumber = new FuelCardParameters();
                                    if (baseTransaction.TransactionDescription?.ToUpper().Contains("DIESEL") ?? false)
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "401";
                                        expenseChartNumber.ExpenseLedger = "Fuel - Truck";
                                    }
                                    else if (baseTransaction.TransactionDescription?.ToUpper().Contains("DEF") ?? false)
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "414";
                                        expenseChartNumber.ExpenseLedger = "DEF - Truck";
                                    }
                                    else
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "418";
                                        expenseChartNumber.ExpenseLedger = "Miscellaneous";
                                    }
                                }
                            }
                            // After the fallback, expenseChartNumber is never null at this point.
                            // Every row therefore gets a GLCode and GLName, though a configured
                            // parameter row may carry blank values.
                            if (expenseChartNumber != null)
                            {
                                baseTransaction.GLCode = expenseChartNumber.ChartOfAccountCode;
                                baseTransaction.GLName = expenseChartNumber.ExpenseLedger;
                            }

                            //Get driver related to card
                            var driverByCard = driverCardAssignments.Where(a => a.Card_Number.EndsWith(baseTransaction.CardNumber) && a.Card_By.ToLower() == baseTransaction.Card_By.ToLower()).FirstOrDefault();
                            // The driver match takes the first active assignment whose full card
                            // number ends with the receipt's card number and whose Card_By is
                            // equal ignoring case, so a receipt card "2345" matches an assigned
                            // "99912345". An empty receipt card number matches any assignment with
                            // that Card_By.
                            if (driverByCard != null)
                            {
                                // A matched driver replaces the driver number copied from the
                                // receipt; receipts without a match keep their own.
                                baseTransaction.DriverNumber = driverByCard.DriverNumber;
                                // The truck comes from the latest load on or before the
                                // transaction date that has this driver as LoadDriver1. Loads
                                // where the driver is only LoadDriver2 are not matched, and with
                                // no such load TruckNumber is not set.
                                var mostRecentTruck = driverTruckLoadAssignments.Where(a => a.LoadDriver1 == baseTransaction.DriverNumber && a.LoadDate <= baseTransaction.Date).OrderByDescending(a => a.LoadDate).FirstOrDefault();
                                if (mostRecentTruck != null)
                                {
                                    baseTransaction.TruckNumber = mostRecentTruck.LoadTruck;
                                }
                            }
                            // Every qualifying pair is added; the Card_By filter applies only to
                            // dollar-only Total rows below.
                            ReceiptsFromFuelsItemized.Add(baseTransaction);
                        }
                }
                foreach (var vs in variableProps)
                {
                    var propertyNames = vs.Split('|').ToList();
                    // Dollar-only columns (CashAdvance, OtherExpense, TransactionFee and Total)
                    // yield a row with Quantity 0 when their value is above zero.
                    if (propertyNames.Count == 1)
                        if (Convert.ToDouble(rcpt[propertyNames[0]].ToString()) > 0)
                        {
                            baseTransaction = new FuelItemizedTransactions();
                            //fill these same were for truck, def and cash. it will be over writen after
                            foreach (var pr in constProps)
                            {
                                baseTransaction[pr] = rcpt[pr];
                            }
                            baseTransaction.MC_Number = mc_number;
                            baseTransaction.Quantity = 0;
                            baseTransaction.Dollars = Convert.ToDouble(rcpt[propertyNames[0]].ToString());

                            // The description is always replaced here by the column name, such as
                            // "CashAdvance", overwriting the one copied from the receipt, so the
                            // GL lookup below is keyed on the column name.
                            baseTransaction.TransactionDescription = propertyNames[0];

                            var expenseChartNumber = new FuelCardParameters();

                            // This is the same three-step GL lookup as in the paired loop, applied
                            // to the column name.
                            expenseChartNumber = fuelCardParameters.Where(a => a.ExpenseCode?.ToLower() == baseTransaction.TransactionDescription.ToLower()).FirstOrDefault();
                            //if none found, try again with null ignored
                            if (expenseChartNumber == null)
                            {
                                expenseChartNumber = fuelCardParameters.Where(a => a.ExpenseCode != null && a.ExpenseCode.ToLower() == baseTransaction.TransactionDescription.ToLower()).FirstOrDefault();
                                //if none found, make up a default expense type
                                if (expenseChartNumber == null)
                                {
                                    expenseChartNumber = new FuelCardParameters();
                                    if (baseTransaction.TransactionDescription?.ToUpper().Contains("DIESEL") ?? false)
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "401";
                                        expenseChartNumber.ExpenseLedger = "Fuel - Truck";
                                    }
                                    else if (baseTransaction.TransactionDescription?.ToUpper().Contains("DEF") ?? false)
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "414";
                                        expenseChartNumber.ExpenseLedger = "DEF - Truck";
                                    }
                                    else
                                    {
                                        expenseChartNumber.ChartOfAccountCode = "418";
                                        expenseChartNumber.ExpenseLedger = "Miscellaneous";
                                    }
                                }
                            }
                            if (expenseChartNumber != null)
                            {
                                baseTransaction.GLCode = expenseChartNumber.ChartOfAccountCode;
                                baseTransaction.GLName = expenseChartNumber.ExpenseLedger;
                            }

                            //Get driver related to card
                            var driverByCard = driverCardAssignments.Where(a => a.Card_Number.EndsWith(baseTransaction.CardNumber) && a.Card_By.ToLower() == baseTransaction.Card_By.ToLower()).FirstOrDefault();
                            if (driverByCard != null)
                            {
                                baseTransaction.DriverNumber = driverByCard.DriverNumber;
                                var mostRecentTruck = driverTruckLoadAssignments.Where(a => a.LoadDriver1 == baseTransaction.DriverNumber && a.LoadDate <= baseTransaction.Date).OrderByDescending(a => a.LoadDate).FirstOrDefault();
                                if (mostRecentTruck != null)
                                {
                                    baseTransaction.TruckNumber = mostRecentTruck.LoadTruck;
                                }
                            }
                            // add transactionif it is not software total
                            if ((baseTransaction.Card_By.ToUpper() != "SOFTWARE TEMPLATE" || propertyNames.First().ToLower() != "total"))
                            {
                                // This is reached unless Card_By is "SOFTWARE TEMPLATE" and the
                                // column is Total, both compared ignoring case; for other card
                                // sources the Total amount is itemized alongside its parts.
                                ReceiptsFromFuelsItemized.Add(baseTransaction);
                            }
                        }

                }
            }
            // A FindDuplicateLinQList result is kept only when its Count exceeds half the number
            // of collected times, using integer division. With 10 times the threshold is 5, so one
            // value seen 6 times qualifies.
            var duplicateTimes = FindDuplicateLinQList(receiptTimes.ToArray(), 1).Where(a => a.Count > receiptTimes.Count / 2).ToList();
            // The warning appears when there are itemized rows and either no receipt had a time or
            // one time value dominates. It does not stop the method, and the rows are still
            // returned.
            if (ReceiptsFromFuelsItemized.Count > 0 && (receiptTimes.Count == 0 || duplicateTimes.Count() > 0)) { MessageBox.Show("Time is missing, incomplete or invalid"); }
            return ReceiptsFromFuelsItemized;

        }
        /// <summary>
        /// Maps itemized fuel transactions to FuelCardTransactionsForDB records stamped with the
        /// submission time and submitter. The method makes no database call itself; it returns the
        /// records for the caller.
        /// </summary>
        public static List<FuelCardTransactionsForDB> PostTransactionsToDB(List<FuelItemizedTransactions> transactions, DateTime dateTimeSubmitted, string submitterNameInfo)
        {
            var returnL = new List<FuelCardTransactionsForDB> { };
            // A null or empty list returns an empty result.
            if (transactions == null || transactions?.Count < 1) { return returnL; };
            foreach (var trans in transactions)
            {
                var tran = new FuelCardTransactionsForDB();
                {
                    // Date is stored as yyyy-MM-dd text, and Quantity and Dollars become text
                    // through ToString with the current culture.
                    tran.Date = trans.Date.ToString("yyyy-MM-dd");
                    tran.Time = trans.Time;
                    tran.Authorization_Number = trans.AuthorizationNumber;
                    tran.Card_Number = trans.CardNumber;
                    tran.Driver_Number = trans.DriverNumber;
                    tran.TruckOrTrailer_Number = trans.TruckNumber;
                    // Vendor_Number is left blank for every record, and TruckOrTrailer_Number
                    // takes the truck found by the load lookup.
                    tran.Vendor_Number = "";
                    tran.Vendor_Name = trans.VendorName;
                    tran.Vendor_City = trans.VendorCity;
                    tran.Vendor_State = trans.VendorState;
                    tran.Galons = trans.Quantity.ToString();
                    tran.Dollars = trans.Dollars.ToString();
                    tran.ChartOfAcc = trans.GLCode;
                    tran.LedgerAcc = trans.GLName;
                    tran.Card_By = trans.Card_By;
                    tran.MC_Number = trans.MC_Number;
                    tran.submissionTime = dateTimeSubmitted;
                    tran.submittedBy = submitterNameInfo;
                }
                // Rows with a blank LedgerAcc, which is taken from GLName, are left out of the
                // result.
                if (!string.IsNullOrWhiteSpace(tran.LedgerAcc)) { returnL.Add(tran); }
            }
            return returnL;
        }
        /// <summary>
        /// Maps broker or factor payment receipts for one MC number into
        /// FactorBrokerTransactionsForDB records. The broker list is used whenever it is non-null,
        /// even when it is empty, and the factor list is used only when the broker list is null.
        /// </summary>
        public static List<FactorBrokerTransactionsForDB> PostTransactionsToDBFactorBroker(List<ReceiptsFromBroker> BrokerTransactions, List<ReceiptsFromFactor> FactorTransactions, string MC, string submitterNameInfo, DateTime submitTime)
        {
            var returnL = new List<FactorBrokerTransactionsForDB> { };
            // An empty result comes back here only when both lists are null or empty.
            if (BrokerTransactions == null || BrokerTransactions?.Count < 1)
            {
                if (FactorTransactions == null || FactorTransactions?.Count < 1) { return returnL; };
            }

            // Load and invoice numbers for this company are read once, with the MC value escaped
            // into the SQL text, and are used to fill whichever of the two a payment lacks.
            var loadData = DapperAccess.dt_getMySQL("SELECT LoadNumber,LoadInvoiceNumber FROM tblLoads1 WHERE LoadThisCo = '" + MySqlHelper.EscapeString(MC ?? "") + "'", "");

            if (BrokerTransactions != null)
            {
                foreach (var trans in BrokerTransactions)
                {
                    var tran = new FactorBrokerTransactionsForDB();
                    {
                        // A blank load number is looked up from the invoice number, and a blank
                        // invoice number from the load number. When both are present they are
                        // kept, when both are blank they stay as given, and a lookup with no match
                        // yields null.
                        var loadNumber = string.IsNullOrWhiteSpace(trans.LoadNumber) && !string.IsNullOrWhiteSpace(trans.InvoiceNumber) ? loadData.AsEnumerable().Where(a => a["LoadInvoiceNumber"].ToString() == trans.InvoiceNumber).Select(a => a["LoadNumber"].ToString()).FirstOrDefault() : trans.LoadNumber;
                        var invoiceNumber = string.IsNullOrWhiteSpace(trans.InvoiceNumber) && !string.IsNullOrWhiteSpace(trans.LoadNumber) ? loadData.AsEnumerable().Where(a => a["LoadNumber"].ToString() == trans.LoadNumber).Select(a => a["LoadInvoiceNumber"].ToString()).FirstOrDefault() : trans.InvoiceNumber;
                        // pmtKey joins MC, load number, paid date as yyyy-MM-dd, broker and amount
                        // with underscores, so MC "123", load "L5", broker "BrokerA" and 250 give
                        // "123_L5_<yyyy-MM-dd>_BrokerA_250". All factoring fields are zero for
                        // broker payments.
                        tran = new FactorBrokerTransactionsForDB
                        {
                            BrokerFactoringPmtID = -1,
                            Date = trans.DatePaid,
                            brokerName = trans.Broker,
                            brokerNumber = "",
                            pmtRefNumber = trans.ReferenceNumber,
                            pmtAmount = trans.AmountPaid,
                            Payer = "Broker",
                            pmtToFactorOrCarrier = "",
                            LoadNumber = loadNumber,
                            MC_Number = MC,
                            InvoiceNumber = invoiceNumber,
                            InvoiceNumberFactoringCo = "",
                            payingFor = "",
                            pmtKey = string.Format("{0}_{1}_{2:yyyy-MM-dd}_{3}_{4}", MC, loadNumber, trans.DatePaid, trans.Broker, trans.AmountPaid),
                            submittedBy = submitterNameInfo,
                            submittedLocalTime = submitTime,
                            FactoringRate =0,
                            FactoringAmount =0,
                            FactoringFeeAmount =0,
                            ReserveRate =0,
                            ReserveAmount =0,
                            FactoringNetAmount =0,
                        };

                    }
                    returnL.Add(tran);
                }
            } else if (FactorTransactions != null)
            {
                foreach (var trans in FactorTransactions)
                {
                    // Factor payments fill a missing load or invoice number with the same lookups
                    // as broker payments.
                    var loadNumber = string.IsNullOrWhiteSpace(trans.LoadNumber) && !string.IsNullOrWhiteSpace(trans.InvoiceNumber) ? loadData.AsEnumerable().Where(a => a["LoadInvoiceNumber"].ToString() == trans.InvoiceNumber).Select(a => a["LoadNumber"].ToString()).FirstOrDefault() : trans.LoadNumber;
                    var invoiceNumber = string.IsNullOrWhiteSpace(trans.InvoiceNumber) && !string.IsNullOrWhiteSpace(trans.LoadNumber) ? loadData.AsEnumerable().Where(a => a["LoadNumber"].ToString() == trans.LoadNumber).Select(a => a["LoadInvoiceNumber"].ToString()).FirstOrDefault() : trans.InvoiceNumber;
                    // For factor payments, pmtAmount is FactoredAmount while pmtKey ends with
                    // NetAmountPaid. FactoringRate is FeeAmount divided by FactoredAmount, rounded
                    // to four places, when both are positive; a 30 fee on 1000 factored gives
                    // 0.03, and otherwise the rate is 0.
                    var tran = new FactorBrokerTransactionsForDB()
                    {
                        BrokerFactoringPmtID = -1,
                        Date = trans.DatePaid,
                        brokerName = trans.Broker,
                        brokerNumber = "",
                        pmtRefNumber = "",
                        pmtAmount = trans.FactoredAmount,
                        Payer = "Factor",
                        pmtToFactorOrCarrier = "",
                        LoadNumber = loadNumber,
                        MC_Number = MC,
                        InvoiceNumber = invoiceNumber,
                        InvoiceNumberFactoringCo = "",
                        payingFor = "",
                        pmtKey = string.Format("{0}_{1}_{2:yyyy-MM-dd}_{3}_{4}", MC, loadNumber, trans.DatePaid, trans.Broker, trans.NetAmountPaid),
                        submittedBy = submitterNameInfo,
                        submittedLocalTime = submitTime,
                        FactoringRate = (trans.FeeAmount>0&& trans.FactoredAmount>0)? global::System.Math.Round(trans.FeeAmount / trans.FactoredAmount,4) : 0,
                        FactoringAmount = trans.FactoredAmount,
                        FactoringFeeAmount = trans.FeeAmount,
                        ReserveRate = 0,
                        ReserveAmount = trans.ReserveAmount,
                        FactoringNetAmount = trans.NetAmountPaid,
                    };
                    returnL.Add(tran);
                }
            }
            // Records come back in the same order as the input list that was used.
            return returnL;

        }
    }
}
