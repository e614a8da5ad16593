/*
 * Declares a static method in a partial ReadFuelFile that sets up cell-matching predicates for
 * each fuel field and a converter from one spreadsheet row record to an itemized transaction, then
 * returns an empty list of transactions. Each numeric-field predicate combines a match against
 * that field's configured source-column keywords with a match against a fixed set of numeric type
 * tags. The converter looks up the active driver for a row's card among the supplied card
 * assignments, filtered by the card issuer given in CARD_BY, and stamps every record with CARD_BY
 * and MC. Whatever the arguments, the list returned holds no items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using RestSharp;
using Microsoft.Web.WebView2.WinForms;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class ReadFuelFile
    {
        /// <summary>
        /// Each *_SOURCE_COLUMNS list holds the keywords that pick out a spreadsheet column for one
        /// field. DRIVER_NAME_COLUMN is used as a text prefix, and driverFuelCardAssignments,
        /// CARD_BY and MC feed the record conversion further down.
        /// </summary>
        public static List<FuelItemizedTransactions> ScanFuelSpreadsheet_TESTING(string DataSourceLocation,
            string REPORT_NAME,
            List<string> TrailerFuel_Amount_SOURCE_COLUMNS,
            List<string> DEF_Galons_SOURCE_COLUMNS,
            List<string> DEF_Dollars_SOURCE_COLUMNS,
            List<string> Oil_Galons_SOURCE_COLUMNS,
            List<string> Oil_Amount_SOURCE_COLUMNS,
            List<string> Advance_SOURCE_COLUMNS,
            List<string> Transaction_Fee_SOURCE_COLUMNS,
            List<string> DriverName_SOURCE_COLUMNS,
            List<string> DriverID_SOURCE_COLUMNS,
            string DRIVER_NAME_COLUMN,
            List<string> TruckID_SOURCE_COLUMNS,
            List<string> Miscellaneous_SOURCE_COLUMNS,
            List<DriverFuelCardAssignments> driverFuelCardAssignments, string CARD_BY, string MC)
        {
            // Both calls must return true. The first checks the cell text against the trailer-fuel
            // keywords with a final argument of 1. The second checks it against the fixed tags
            // "|decimal", "|double" and "|long" with a final argument of 3. Because &&
            // short-circuits, the tag check runs only after a keyword match. The six predicates
            // that follow have the same shape and differ only in their keyword list.
            bool ValidCellForTrailerFuelAmount(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                TrailerFuel_Amount_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForDEFGalons(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                DEF_Galons_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForDEFDollars(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                DEF_Dollars_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForOilGalons(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                Oil_Galons_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForOilDollars(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                Oil_Amount_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForAdvance(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                Advance_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            bool ValidCellForTransactionFee(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                Transaction_Fee_SOURCE_COLUMNS, true, 1) &&
                                                                                SearchTextForKeywordsInAnArray(a,
                                                                                new string[] { "|decimal",
                                                                                     "|double",
                                                                                     "|long" }, null, true, 3);
            // The driver name and driver ID predicates use only the keyword check with a final
            // argument of 1, so no numeric type tag is required for these fields.
            bool ValidCellForDriverName(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                DriverName_SOURCE_COLUMNS, true, 1);
            bool ValidCellForDriverID(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                DriverID_SOURCE_COLUMNS, true, 1);
            // Returns true for any cell whose text does not begin with DRIVER_NAME_COLUMN.
            // String.StartsWith(string) compares case-sensitively using the current culture, and a
            // null cell text throws a NullReferenceException.
            bool ValidCellToNotContain_DRIVER_NAME_COLUMN(string a) => !a.StartsWith(DRIVER_NAME_COLUMN);

            // Truck ID matching, and the miscellaneous matching below it, pass 2 as the final
            // argument instead of 1 and skip the type-tag check.
            bool ValidCellForTruckID(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                TruckID_SOURCE_COLUMNS, true, 2);

            bool ValidCellForMisc(string a) => SearchTextForKeywordsInAnArray(a,
                                                                                null,
                                                                                Miscellaneous_SOURCE_COLUMNS, true, 2);

            // Builds one transaction from a parsed row. It copies the row's date, time, card,
            // truck, vendor, location and description fields, resolves the driver number, and adds
            // CARD_BY and MC from the enclosing call.
            FuelItemizedTransactions CreateFuelTransactionItemizedList(FuelDataFromSpreadsheet fuelDataFromSpreadsheet)
            {
                // An assignment matches only when three conditions hold: the card number is
                // exactly equal, the issuer is the same ignoring case, and removedDateTime is
                // null, empty or whitespace, meaning no removal is recorded. Both issuer values
                // are upper-cased before comparing, so a null Card_By or a null CARD_BY throws.
                var matchingAssignments = driverFuelCardAssignments.Where(a => a.Card_Number == fuelDataFromSpreadsheet.CARD_NUMBER_COLUMN &&
                a.Card_By.ToUpper() == CARD_BY.ToUpper() && string.IsNullOrWhiteSpace(a.removedDateTime)).ToList();

                // If several assignments match, the first in list order wins, and with none the
                // driver number is an empty string rather than null. For example, two active
                // assignments for the same card yield the DriverNumber of whichever one appears
                // earlier in driverFuelCardAssignments.
                var driverNumberResult = matchingAssignments != null && matchingAssignments.Count() > 0 ? matchingAssignments[0].DriverNumber : "";

                // DATE_COLUMN is converted to text and parsed using the current culture. A parsed
                // value that carries a time of day keeps only its date, at midnight, and text that
                // fails to parse gives DateTime.MinValue instead of throwing. A null DATE_COLUMN
                // throws on ToString.
                return new FuelItemizedTransactions
                {

                    Date = DateTime.TryParse(fuelDataFromSpreadsheet.DATE_COLUMN.ToString(), out var dateTime) ? dateTime.Date : DateTime.MinValue,
                    Time = fuelDataFromSpreadsheet.TIME_COLUMN,
                    CardNumber = fuelDataFromSpreadsheet.CARD_NUMBER_COLUMN,
                    DriverNumber = driverNumberResult,
                    TruckNumber = fuelDataFromSpreadsheet.TRUCK_NUMBER_COLUMN,
                    VendorName = fuelDataFromSpreadsheet.VENDOR_NAME_COLUMN,
                    VendorCity = fuelDataFromSpreadsheet.CITY_COLUMN,
                    VendorState = fuelDataFromSpreadsheet.STATE_COLUMN,
                    TransactionDescription = fuelDataFromSpreadsheet.PRODUCT_DESCRIPTION_COLUMN,
                    Card_By = CARD_BY,
                    MC_Number = MC
                };
            }

            // The result is a new, empty list that the caller owns and may add to.
            return new List<FuelItemizedTransactions>();
        }
    }
}
