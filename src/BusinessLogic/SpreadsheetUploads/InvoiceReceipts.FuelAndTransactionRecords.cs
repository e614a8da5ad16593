/*
 * Holds the data shapes for fuel-card and factor/broker spreadsheet uploads, nested in
 * InvoiceReceipts. ReceiptsFromFuel takes raw cell values as objects and turns them into a clean
 * date, a time, a five-character card number, a vendor city and state, and amounts, then judges
 * whether the row is usable. FuelCardTransactionsForDB holds string-typed rows, checks each
 * required field into a readable list, and builds expense keys in three time formats;
 * FuelItemizedTransactions builds a key of the same layout. Several classes read and write their
 * properties by name through a reflection-based indexer. FILE_PROCESS_RESULTS gathers the raw
 * rows, the rows bound for the database and a per-card FuelUploadSummary list.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Media;
using System.Windows.Forms;
using FluentValidation.Validators;
using MySql.Data.MySqlClient;
using Azure.Storage.Blobs;
using Dapper;
using Newtonsoft.Json.Linq;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class InvoiceReceipts
    {

        public partial class BROKER_REQUIREDS
        {
            /// <summary>
            /// Gets or sets a public property chosen by name at run time through reflection, so
            /// this["Card_By"] reads the Card_By property. A name with no matching public property
            /// makes GetProperty return null, and the access then throws. SetValue does no
            /// conversion, so a value being set must already have the property's type.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// Flat fuel expense row with almost every value kept as a string, plus who submitted it
        /// and when; no logic runs here.
        /// </summary>
        public class FUEL_DB_FIELDS
        {

            public long ExpenseMainID { get; set; }

            public string Date { get; set; }
            public string Time { get; set; }
            public string Card_Number { get; set; }
            public string Driver_Number { get; set; }
            public string TruckOrTrailer_Number { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_City { get; set; }
            public string Vendor_State { get; set; }
            public string Truck_Diesel_Galons { get; set; }
            public string Truck_Diesel_Dollars { get; set; }

            public string UniqueID { get; set; }

            public string OtherExp1 { get; set; }
            public string OtherExp2 { get; set; }
            public string OtherExp3 { get; set; }
            public string OtherExp4 { get; set; }

            public string MC_Number { get; set; }
            public string expKey { get; set; }
            public string expKeyAlt { get; set; }
            
            public string Card_By { get; set; }
            
            public DateTime submittedDateTime { get; set; }
            public string submittedBy { get; set; }
            public string ChartOfAcc { get; set; }
            public string For_IFTA_Only { get; set; }

        }

        /// <summary>
        /// One fuel-card receipt taken from a spreadsheet row. The constructor converts loosely
        /// typed cells into typed fields and fills anything unreadable with sentinels: a year-1500
        /// date, an empty time or a zero amount. isTransactionValid rejects those sentinels.
        /// </summary>
        public class ReceiptsFromFuel
        {
            
            public DateTime Date { get; set; }
            public string Time { get; set; }
            public string AuthorizationNumber { get; set; }
            public string CardNumber { get; set; }
            public string Card_By { get; set; }
            public string DriverNumber { get; set; }
            public string VendorName { get; set; }
            public string VendorCity { get; set; }
            public string VendorState { get; set; }
            public string VendorCityState { get; set; }
            public string TransactionDescription { get; set; }
            public double Galons { get; set; }
            public double Dollars { get; set; }
            public double TrailerGalons { get; set; }
            public double TrailerDollars { get; set; }
            public double DEFGalons { get; set; }
            public double DEFDollars { get; set; }
            public double OilGalons { get; set; }
            public double OilDollars { get; set; }
            public double CashAdvance { get; set; }
            public double OtherExpense { get; set; }
            public double TransactionFee { get; set; }
            public double Total { get; set; }

            /// <summary>
            /// Joins the date and the time into one value. It relies on Time being "HH:mm:ss" or
            /// empty, which is what the constructor leaves; an empty Time counts as midnight. The
            /// year-1900 value is returned only if the joined text fails to parse.
            /// </summary>
            public DateTime TranDateTime { get {
                    DateTime rdate;
                    if(DateTime.TryParse(Date.ToString("yyyy-MM-dd") + " " + DateTime.Parse(string.IsNullOrWhiteSpace(Time) ? "00:00" : Time).ToString("HH:mm:ss"), out rdate))
                    {
                        return rdate;
                    }
                    else
                    {
                        return new DateTime(1900, 1, 1, 0, 0, 0);
                    }
                } }
            /// <summary>
            /// A row is valid only when none of the checks below adds false. The year-1500 fallback
            /// date fails the first check, and the empty time the constructor leaves for an
            /// unreadable time fails the second.
            /// </summary>
            public bool isTransactionValid { get
                {
                    bool isValid = false;
                    List<bool> criteria = new List<bool>();
                    if(Date < new DateTime(1900, 1, 1))
                    {
                        criteria.Add(false);
                    }
                    if (!DateTime.TryParse(Time ?? "", out _))
                    {
                        criteria.Add(false);
                    }
                    if (string.IsNullOrWhiteSpace(CardNumber))
                    {
                        criteria.Add(false);
                    }
                    if (string.IsNullOrWhiteSpace(VendorName))
                    {
                        criteria.Add(false);
                    }
                    // The city and state pass either when the combined text contains something
                    // like "Dallas, TX" (three or more letters or dots, a comma, then two or more
                    // letters, found anywhere in the text) or when the separate city and state are
                    // both filled.
                    if (string.IsNullOrWhiteSpace(VendorCityState) ||
                        !Regex.IsMatch(VendorCityState ?? "", @"[A-Za-z\.]{3,}\,\s?[A-Za-z]{2,}"))
                    {
                        if (string.IsNullOrWhiteSpace(VendorCity) ||
                            string.IsNullOrWhiteSpace(VendorState))
                        {
                            criteria.Add(false);
                        }
                    }
                    // At least one money field must be positive. Gallon fields are not checked, so
                    // a row with gallons but all amounts zero or negative is invalid.
                    if(Dollars <= 0 && TrailerDollars <= 0 && DEFDollars <= 0 && OilDollars <= 0 && CashAdvance <= 0 && OtherExpense <= 0 && TransactionFee <= 0 && Total <= 0)
                    {
                        criteria.Add(false);
                    }

                    if (!criteria.Contains(false)) { isValid = true; }
                    return isValid;
                } }

            /// <summary>
            /// Every cell arrives as object, so whatever type the reader returns is accepted, and
            /// any of them may be null. card_By is stored unchanged.
            /// </summary>
            public ReceiptsFromFuel(object _Date, object _Time, object _AuthorizationNumber, object _CardNumber, object _DriverNumber,
                object _VendorName, object _VendorCity, object _VendorState, object _VendorCityState, object _TransactionDescription,
                object _Galons, object _Dollars, object _TrailerGalons, object _TrailerDollars, object _DEFGalons, object _DEFDollars,
                object _OilGalons, object _OilDollars, object _CashAdvance, object _OtherExpense, object _TransactionFee, object _Total, string card_By)
            {
                // A date that cannot be parsed becomes year 1500, which isTransactionValid treats
                // as invalid.
                if(DateTime.TryParse(_Date?.ToString(), out var parDate))
                {
                    Date = parDate;
                }
                else
                {
                    Date = new DateTime(1500, 1, 1);
                }
                // Takes the first "h:mm", "h:mm:ss" or "... AM/PM" piece of the cell and stores it
                // in 24-hour form. "Paid 2:05 PM" becomes "14:05:00". When nothing matches, Match
                // gives an empty Value, TryParse fails and Time is left empty.
                if(DateTime.TryParse(Regex.Match(_Time?.ToString() ?? "", @"[0-9]{1,2}\:[0-9]{2}(\:[0-9]{2})?(\s?(AM|PM))?")?.Value, out var pt))
                {
                    Time = pt.ToString("HH:mm:ss");
                }
                else
                {
                    Time = "";
                }

                AuthorizationNumber = _AuthorizationNumber?.ToString();
                
                // pattern1 finds tokens that hold a letter, such as "AB12". pattern0 finds runs of
                // at least three word characters that contain a digit. A value with letters goes
                // through pattern1; only pure digit tokens fall through to pattern0.
                var pattern0 = _CardNumber != null ? Regex.Matches(_CardNumber?.ToString(), @"\w+[0-9]{1,}\w+") : null;
                var pattern1 = _CardNumber != null ? Regex.Matches(_CardNumber?.ToString(), @"\w+[a-zA-Z]{1,}\w+|[a-zA-Z]\w*[0-9]\w*|\w*[0-9]\w*[a-zA-Z]") : null;
                // correctLength is the number of characters the Card Number is padded or trimmed
                // to.
                const int correctLength = 5; // the number of characters the Card Number is padded or trimmed to.
                string cardText = _CardNumber?.ToString();
                long cardDigits = -1;
                bool includesLetters = false;
                // With letters, the first non-blank token is kept as text and includesLetters
                // switches padding to underscores.
                if(pattern1 != null && pattern1.Count > 0)
                {
                    try 
                    { 
                        includesLetters = true;
                        cardText = pattern1?.Cast<Match>().Where(mt => mt.Success && !string.IsNullOrWhiteSpace(mt.Value)).Select(mt => mt.Value).ToList().FirstOrDefault();
                    }catch { }
                }
                else if(pattern0 != null && pattern0.Count > 0)
                {
                    try
                    {
                        // Digits are taken from the last token and parsed as a long, which drops
                        // leading zeros: "000123" becomes 123 and then "00123". A token that does
                        // not fit in a long gives -1 and an empty card text.
                        cardDigits = long.TryParse(pattern0?.Cast<Match>().Where(mt => mt.Success && !string.IsNullOrWhiteSpace(mt.Value))?.Select(mt => mt.Value)?.ToList()?.LastOrDefault() ?? "-1", out var parsedCardDigits) ? parsedCardDigits : -1;
                        cardText = cardDigits > -1 ? cardDigits.ToString() : "";
                    }
                    catch { }
                }
                // When neither pattern matches, as with the two-character cell "12", the raw text
                // is kept and still padded. An empty text is left empty, and a null card cell
                // leaves CardNumber null.
                if(cardText != null && cardText.Length != correctLength && cardText.Length > 0)
                {
                    if(cardText.Length < correctLength)
                    {
                        while(cardText.Length < correctLength)
                        {
                            // "12" becomes "00012", and the letter token "AB12" becomes "_AB12".
                            cardText = (includesLetters ? "_" : "0") + cardText;
                        }
                    }
                    else
                    {
                        // Longer values keep their rightmost characters: "123456789" becomes
                        // "56789".
                        cardText = cardText.Substring(cardText.Length - correctLength);
                    }
                }
                CardNumber = cardText;

                DriverNumber = _DriverNumber?.ToString();
                VendorName = _VendorName?.ToString();
                VendorCity = _VendorCity?.ToString();
                VendorState = _VendorState?.ToString();
                VendorCityState = _VendorCityState?.ToString();
                // All three branches below split on the first comma. Example: city "Dallas, tx"
                // becomes city "Dallas" and state "TX", and anything after a second comma is
                // ignored.
                var vendorCityParts = VendorCity?.Split(',');
                var vendorStateParts = VendorState?.Split(',');
                // The combined field is used only when it has text and the city or the state is
                // blank.
                if (!string.IsNullOrWhiteSpace(VendorCityState) &&
                    (string.IsNullOrWhiteSpace(VendorCity) || string.IsNullOrWhiteSpace(VendorState)))
                {
                    string[] cityStateParts = VendorCityState.Split(',');
                    if(cityStateParts.Length > 1)
                    {
                        VendorCity = cityStateParts[0].Trim();
                        VendorState = cityStateParts[1].Trim().ToUpper();
                    }
                    else
                    {
                        // A combined value with no comma cannot be split, so a message box names
                        // the row, using the already normalized card number, and the city and
                        // state stay as they were.
                        System.Windows.Forms.MessageBox.Show($"City and State need to be completed for Transaction dated: {Date}, Card Number: {CardNumber}");
                    }
                }
                else if(vendorCityParts?.Length > 1 && vendorStateParts?.Length > 1 && VendorCity.Trim() == VendorState.Trim())
                {
                    // Handles a city and a state that both hold the same "City, ST" text. The city
                    // is taken from the city's first part and the state from the state's second
                    // part.
                    VendorCity = vendorCityParts[0].Trim();
                    VendorState = vendorStateParts[1].Trim().ToUpper();
                }
                else if (vendorCityParts?.Length > 1)
                {
                    // A city cell that holds "City, ST" supplies both values and overwrites
                    // whatever state was given.
                    VendorCity = vendorCityParts[0].Trim();
                    VendorState = vendorCityParts[1].Trim().ToUpper();
                }
                TransactionDescription = _TransactionDescription?.ToString();



                // Dollar amounts lose "$" and surrounding spaces before parsing; gallon values are
                // parsed as they are. Parsing follows the current culture, and any null or
                // unreadable cell becomes 0, so "$45.10" gives 45.1 and "n/a" gives 0.
                Galons = double.TryParse(_Galons?.ToString() ?? "0", out var parG) ? parG : 0;
                Dollars = double.TryParse((_Dollars?.ToString().Replace("$", "").Trim() ?? "0"), out var parD) ? parD : 0;
                TrailerGalons = double.TryParse(_TrailerGalons?.ToString() ?? "0", out var parTG) ? parTG : 0;
                TrailerDollars = double.TryParse((_TrailerDollars?.ToString().Replace("$", "").Trim() ?? "0"), out var parTD) ? parTD : 0;
                DEFGalons = double.TryParse(_DEFGalons?.ToString() ?? "0", out var parDEFG) ? parDEFG : 0;
                DEFDollars = double.TryParse((_DEFDollars?.ToString().Replace("$", "").Trim() ?? "0"), out var parDEFD) ? parDEFD : 0;
                OilGalons = double.TryParse(_OilGalons?.ToString() ?? "0", out var parOG) ? parOG : 0;
                OilDollars = double.TryParse((_OilDollars?.ToString().Replace("$", "").Trim() ?? "0"), out var parOD) ? parOD : 0;
                CashAdvance = double.TryParse((_CashAdvance?.ToString().Replace("$", "").Trim() ?? "0"), out var parCa) ? parCa : 0;
                OtherExpense = double.TryParse((_OtherExpense?.ToString().Replace("$", "").Trim() ?? "0"), out var parOE) ? parOE : 0;
                TransactionFee = double.TryParse((_TransactionFee?.ToString().Replace("$", "").Trim() ?? "0"), out var parTFee) ? parTFee : 0;
                Total = double.TryParse((_Total?.ToString().Replace("$", "").Trim() ?? "0"), out var parTTot) ? parTTot : 0;
                Card_By = card_By;
            }


            /// <summary>
            /// Same reflection access by property name as the indexer on BROKER_REQUIREDS.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// One itemized line of a fuel transaction, holding a quantity and an amount under a ledger
        /// name and code.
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
            /// <summary>
            /// GLName defaults to empty because expKey calls Replace on it and so needs a non-null
            /// value.
            /// </summary>
            public string GLName { get; set; } = "";
            public string GLCode { get; set; }
            public double Quantity { get; set; }
            public double Dollars { get; set; }
            public string MC_Number { get; set; }

            /// <summary>
            /// Concatenates date, card, time, ledger name, city, ", ", state, MC number, dollars
            /// and card provider, with apostrophes removed from the ledger name, the city and the
            /// provider. VendorCity and Card_By must be non-null when the key is read. This is the
            /// same layout as exp_key in FuelCardTransactionsForDB, with GLName in place of
            /// LedgerAcc.
            /// </summary>
            public string expKey { get => $"{Date:yyyy-MM-dd}{CardNumber}{Time}{GLName.Replace("'", "")}{VendorCity.Replace("'", "")}, {VendorState}{MC_Number}{Dollars}{Card_By.Replace("'", "")}"; }

            /// <summary>
            /// Same reflection access by property name as the other indexers.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

        public class FuelCardParameters
        {
            public long FuelCardParameterID { get; set; }
            public string ExpenseCode { get; set; }
            public string ExpenseLedger { get; set; }
            public string ChartOfAccountCode { get; set; }


        }

        public class driverCardAssignments
        {
            public string Card_Number { get; set; }
            public string Card_By { get; set; }
            public string DriverNumber { get; set; }
            public string MC_Number { get; set; }
        }

        public class driverTruckLoadAssignments
        {
            public string LoadDriver1 { get; set; }
            public string LoadDriver2 { get; set; }
            public string LoadTruck { get; set; }
            public DateTime LoadDate { get; set; }
        }

        /// <summary>
        /// A fuel transaction ready for the database, with every value still held as a string.
        /// Validity and the expense keys are computed on each read.
        /// </summary>
        public class FuelCardTransactionsForDB
        {
            public string Date { get; set; }
            public string Time { get; set; }
            public string Authorization_Number { get; set; }
            public string Card_Number { get; set; }
            public string Driver_Number { get; set; }
            public string TruckOrTrailer_Number { get; set; }
            public string Vendor_Number { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_City { get; set; }
            public string Vendor_State { get; set; }
            public string Galons { get; set; }
            public string Dollars { get; set; }
            public string ChartOfAcc { get; set; }
            public string LedgerAcc { get; set; }
            /// <summary>
            /// True exactly when isMissing returns an empty string. Reading it also refreshes
            /// fieldsWithErrors.
            /// </summary>
            public bool isValidTransaction { get => isMissing == "" ? true : false; }
            public string Card_By { get; set; }
            public string MC_Number { get; set; }
            public string exp_key
            {
                get {

                    string key = "";

                    try { 
                        // Any parse failure or null field is swallowed and yields an empty key.
                        // Time is written in 24-hour form.
                        key = $"{DateTime.Parse(Date):yyyy-MM-dd}{Card_Number}{DateTime.Parse(Time):HH:mm:ss}{LedgerAcc.Replace("'", "")}{Vendor_City.Replace("'", "")}, {Vendor_State}{MC_Number}{Dollars}{Card_By.Replace("'", "")}";
                    } catch { }
                    return key; 
                }
            }
            public string exp_key_alt
            {
                get
                {
                    string key = "";
                    try
                    {
                        // Same key, but with the time in 12-hour form and no AM/PM: a time of
                        // 14:05:30 gives "02:05:30" here and "14:05:30" in exp_key.
                        key = $"{DateTime.Parse(Date):yyyy-MM-dd}{Card_Number}{DateTime.Parse(Time):hh:mm:ss}{LedgerAcc.Replace("'", "")}{Vendor_City.Replace("'", "")}, {Vendor_State}{MC_Number}{Dollars}{Card_By.Replace("'", "")}";
                    }
                    catch { }
                    return key;
                }
            }
            public string exp_key_alt2
            {
                get
                {
                    string key = "";

                    try
                    {
                        // Same 12-hour time with the seconds forced to 00: 14:05:30 gives
                        // "02:05:00".
                        key = $"{DateTime.Parse(Date):yyyy-MM-dd}{Card_Number}{DateTime.Parse(Time):hh:mm:00}{LedgerAcc.Replace("'", "")}{Vendor_City.Replace("'", "")}, {Vendor_State}{MC_Number}{Dollars}{Card_By.Replace("'", "")}";
                    }
                    catch { }
                    return key;
                }
            }
            public DateTime submissionTime { get; set; }
            /// <summary>
            /// Builds a newline-separated list of readable labels for each failed field. At the
            /// same time it builds a comma list of property names and stores it in
            /// fieldsWithErrors.
            /// </summary>
            public string isMissing
            {
                get
                {
                    string isMissing = "";
                    string expectedFields = "";
                    // The date must parse and fall after the start of the year 2000, which is
                    // stricter than the year-1900 check in ReceiptsFromFuel.
                    if (string.IsNullOrWhiteSpace(Date) ||
                        !DateTime.TryParse(Date, out _) ||
                        DateTime.Parse(Date) <= new DateTime(2000, 1, 1)
                        )
                    {
                        isMissing += "Expense Date\n";
                        expectedFields += "Date,";
                    }
                    if (string.IsNullOrWhiteSpace(Time) ||
                        !DateTime.TryParse(Time, out _))
                    {
                        isMissing += "Expense Time\n";
                        expectedFields += "Time,";
                    }
                    if (string.IsNullOrWhiteSpace(Card_Number))
                    {
                        isMissing += "Expense Card Number\n";
                        expectedFields += "Card_Number,";
                    }
                    // The vendor name needs two letters or digits in a row. The city and the
                    // ledger name below need two letters in a row, found anywhere in the text.
                    if (string.IsNullOrWhiteSpace(Vendor_Name) ||
                        !Regex.IsMatch(Vendor_Name, @"[A-Za-z0-9]{2,}"))
                    {
                        isMissing += "Expense Vendor Name\n";
                        expectedFields += "Vendor_Name,";
                    }
                    if (string.IsNullOrWhiteSpace(Vendor_City) ||
                        !Regex.IsMatch(Vendor_City, @"[A-Za-z]{2,}"))
                    {
                        isMissing += "Expense Vendor City\n";
                        expectedFields += "Vendor_City,";
                    }
                    // The state must be exactly two characters, so "Tex" or "TX " both fail.
                    if (string.IsNullOrWhiteSpace(Vendor_State) ||
                        Vendor_State.Length != 2)
                    {
                        isMissing += "Expense Vendor State\n";
                        expectedFields += "Vendor_State,";
                    }
                    // Gallons are parsed as they stand, so a value with "$" fails. Dollars have
                    // "$" and spaces removed first.
                    if (string.IsNullOrWhiteSpace(Galons) ||
                        !Double.TryParse(Galons, out _))
                    {
                        isMissing += "Expense Quantity or Galons\n";
                        expectedFields += "Galons,";
                    }
                    if (string.IsNullOrWhiteSpace(Dollars) ||
                        !Double.TryParse(Dollars.Replace("$","").Trim(), out _))
                    {
                        isMissing += "Expense Amount (Dollars)\n";
                        expectedFields += "Dollars,";
                    }
                    if (string.IsNullOrWhiteSpace(LedgerAcc) ||
                        !Regex.IsMatch(LedgerAcc, @"[A-Za-z]{2,}"))
                    {
                        isMissing += "Expense Ledger Account Name\n";
                        expectedFields += "LedgerAcc,";
                    }
                    if (string.IsNullOrWhiteSpace(Card_By) ||
                        !Regex.IsMatch(Card_By, @"[A-Za-z]{2,}"))
                    {
                        isMissing += "Expense Card Provider Name (Card By)\n";
                        expectedFields += "Card_By,";
                    }

                    // A row missing its time and state gives "Time,Vendor_State". This property is
                    // only set by reading isMissing or isValidTransaction, so it is stale until
                    // one of those has been read.
                    fieldsWithErrors = expectedFields.Trim(',');

                    return isMissing;
                }
            }
            /// <summary>
            /// Written by the isMissing getter; assign it directly only if isMissing will not be
            /// read again afterwards.
            /// </summary>
            public string fieldsWithErrors { get; set; }
            public string submittedBy { get; set; }

            
        }
        /// <summary>
        /// One factor or broker payment row. The factoring rate, fee, reserve and net values are
        /// stored as given; nothing in this class derives them.
        /// </summary>
        public class FactorBrokerTransactionsForDB
        {
            public long BrokerFactoringPmtID { get; set; }
            public DateTime Date { get; set; }
            public string brokerName { get; set; }
            public string brokerNumber { get; set; }
            public string pmtRefNumber { get; set; }
            public double pmtAmount { get; set; }
            public string Payer { get; set; }
            public string pmtToFactorOrCarrier { get; set; }
            public string LoadNumber { get; set; }
            public string MC_Number { get; set; }
            public string InvoiceNumber { get; set; }
            public string InvoiceNumberFactoringCo { get; set; }
            public string payingFor { get; set; }
            public string pmtKey { get; set; }
            public string submittedBy { get; set; }
            public DateTime submittedLocalTime { get; set; }
            public DateTime submittedTime { get; set; }

            public double FactoringRate { get; set; }
            public double FactoringAmount { get; set; }
            public double FactoringFeeAmount { get; set; }
            public double ReserveRate { get; set; }
            public double ReserveAmount { get; set; }
            public double FactoringNetAmount { get; set; }

        }

        public class BrokerTransactionsForDB
        {

        }

        public class SortBase
        {
            public string className { get; set; }
            public string classAKA { get; set; }
            public string classType { get; set; }
            public string classDataType { get; set; }
        }



        /// <summary>
        /// Result of processing one uploaded file: the department, any setup still needed, the card
        /// list, the raw rows per source, the rows bound for the database and a per-card summary.
        /// </summary>
        public class FILE_PROCESS_RESULTS
        {
            public string Dept { get; set; }
            public bool NeedsSetup { get; set; }
            public List<string> FuelCards { get; set; }
            public List<string> TableColumnList { get; set; }
            public string ResultsStatement { get; set; }
            public List<FuelUploadSummary> FuelCardSummary { get; set; }
            public List<ReceiptsFromFactor> RawFactorData { get; set; }
            public List<ReceiptsFromBroker> RawBrokerData { get; set; }
            public List<ReceiptsFromFuel> RawFuelData { get; set; }
            public List<ReadFuelFile.FuelDataFromSpreadsheet> RawFuelData2 { get; set; }
            public List<FuelCardTransactionsForDB> FUEL_TRANSACTIONS_ForDB { get; set; }
            public List<FactorBrokerTransactionsForDB> FACTOR_BROKER_TRANSACTIONS_ForDB { get; set; }
        }

        public class FuelUploadSummary
        {
            public string CardProvider { get; set; }
            public string CardNumber { get; set; }
            public double TransactionsTotalAmount { get; set; }
            public string DriverNumber { get; set; }
            /// <summary>
            /// Derived from DriverNumber on each read, unlike HadDriver, which is only set from
            /// outside.
            /// </summary>
            public bool HasDriver { get => !string.IsNullOrWhiteSpace(DriverNumber); }
            public bool HadDriver { get; set; }
            public string DriverName { get; set; }
            public string DriverNameExt { get; set; }
            private string driverNameExt;

            /// <summary>
            /// A name "Sam" with number "12" displays as "Sam (#12)". A blank name displays as
            /// empty even when a driver number is present.
            /// </summary>
            public string DriverNameForDisplay { get {
                    if (!string.IsNullOrWhiteSpace(DriverName))
                    {
                        return DriverName + " (#" + DriverNumber + ")";
                    }
                    else
                    {
                        return "";
                    }
                } }
        }
    }
}
