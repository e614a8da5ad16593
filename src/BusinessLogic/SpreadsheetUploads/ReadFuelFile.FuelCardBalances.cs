/*
 * Loads recent expense rows for one MC number from MySQL and rolls them up into one summary per
 * card key. Each summary holds the total and count of all rows, the total and count of rows with
 * no settle date, the first driver number seen, and the earliest and latest expense dates. The
 * query fills FuelCardBalances instances, which are grouped by CardKey and projected into
 * CardBalance rows ordered by card number. Missing dates are held as DateTime.MinValue during the
 * projection and turned into null afterwards, and any exception during the rollup is swallowed.
 */
using System;

using System.Collections.Generic;

using Syncfusion.XlsIO;

using System.Data;

using System.Linq;


using System.Runtime.InteropServices;

using ExcelDataReader;

using Syncfusion.WinForms.DataGrid;
using FluentValidation.Internal;


namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class ReadFuelFile
    {
        public partial class FuelCardBalances
        {
            /// <summary>
            /// The query fills this from tblExpensesMain.OtherExp3 through the Amount alias, and
            /// the rollup sums it per card key.
            /// </summary>
            public decimal Amount { get; set; } = 0.00m;

            public partial class CardBalance
            {
                /// <summary>
                /// CARD_NUMBER and CARD_BY are the first and last '_'-separated parts of a card
                /// key, so a key with no underscore gives the same text in both.
                /// </summary>
                public string CARD_NUMBER { get; set; }
                public string CARD_BY { get; set; }
                public decimal NOT_ASSIGNED_AMOUNT { get; set; }
                public int NOT_ASSIGNED_COUNT { get; set; }
                public decimal NOT_SETTLED_AMOUNT { get; set; }
                public int NOT_SETTLED_COUNT { get; set; }
                public string DRIVER_ASSIGNED { get; set; }
                public DateTime? EARLIEST_DATE { get; set; }
                public DateTime? LATEST_DATE { get; set; }
            }

            /// <summary>
            /// MC is passed as a query parameter, but the date cutoff is written into the SQL text.
            /// </summary>
            public static List<CardBalance> GetFuelCardBalances(string MC)
            {
                // Only rows dated strictly after the first day of the month seven months before
                // now are read. Settled is the SettleDate of the first matching expense form, and
                // is null when there is no such form or its date is null.
                List<FuelCardBalances> cardBalances = ELNEBEX.DataAccess.DapperAccess.getDataSimpleMySQL<FuelCardBalances, object>(@"SELECT
                            Date,Card_Number,Card_By,Driver_Number,
                                tblExpensesMain.OtherExp3 AS Amount,
                            (
                                SELECT SettleDate FROM tblExpenseForm WHERE tblExpenseForm.expKey = tblExpensesMain.expKey AND tblExpenseForm.MC_Number = tblExpensesMain.MC_Number LIMIT 1
                            ) AS Settled
                            FROM tblExpensesMain
                            WHERE tblExpensesMain.MC_Number = @MC
                            AND tblExpensesMain.Date > '" + DateTime.Now.AddMonths(-7).ToString("yyyy-MM-01") + "'", new { MC }, "");

                // Grouping by CardKey and keeping each Key gives one entry per distinct card key,
                // so each key yields exactly one output row.
                var distinctCardKeys = cardBalances.GroupBy(a => a.CardKey).Select(a => a.Key).ToList();

                List<CardBalance> res = new List<CardBalance>();
                try
                {
                    // NotAssigned holds every row for the key and NotSettled only those whose
                    // Settled is null, so NotSettled is always a subset of NotAssigned. Each date
                    // uses the combined value when both lists have rows, then the value from
                    // either list alone, with DateTime.MinValue meaning none. Min and Max over
                    // nullable dates ignore nulls, and a null result fails the
                    // greater-than-MinValue test, so it falls through to the next choice.
                    res = (from cd in distinctCardKeys
                           let card = cd.Split('_').First()
                           let cardBy = cd.Split('_').Last()
                           let NotAssigned = cardBalances.Where(cc => cc.CardKey == cd).ToList()
                           let NotSettled = cardBalances.Where(cc => cc.CardKey == cd && cc.Settled == null).ToList()
                           let earliestDateBoth = (NotAssigned.Count > 0 && NotSettled.Count > 0 ? new List<DateTime?>()
                           {
                               NotAssigned.Where(b => DateTime.TryParse(b.Date.ToString(), out DateTime dt)).OrderBy(e => e.Date).FirstOrDefault().Date,
                               NotSettled.OrderBy(f => f.Date).FirstOrDefault().Date
                           }.Min() : DateTime.MinValue)
                           let earliestDateAssign = (NotAssigned.Count > 0 ? NotAssigned.OrderBy(b => b.Date).FirstOrDefault().Date : DateTime.MinValue)
                           let earliestDateSettle = (NotSettled.Count > 0 ? NotSettled.OrderBy(b => b.Date).FirstOrDefault().Date : DateTime.MinValue)
                           let latestDateBoth = (NotAssigned.Count > 0 && NotSettled.Count > 0 ? new List<DateTime?>()
                           {
                               NotAssigned.OrderByDescending(b => b.Date).FirstOrDefault().Date,
                               NotSettled.OrderByDescending(c => c.Date).FirstOrDefault().Date
                           }.Max() : DateTime.MinValue)
                           let latestDateAssign = (NotAssigned.Count > 0 ? NotAssigned.OrderByDescending(b => b.Date).FirstOrDefault().Date : DateTime.MinValue)
                           let latestDateSettle = (NotSettled.Count > 0 ? NotSettled.OrderByDescending(b => b.Date).FirstOrDefault().Date : DateTime.MinValue)
                           orderby card
                           select new CardBalance
                           {
                               // Example: rows for a key dated the 3rd, 10th and 20th with only
                               // the 20th unsettled give counts 3 and 1, earliest date the 3rd and
                               // latest date the 20th.
                               CARD_NUMBER = card,
                               CARD_BY = cardBy,
                               NOT_ASSIGNED_AMOUNT = NotAssigned.Sum(f => f.Amount),
                               NOT_ASSIGNED_COUNT = NotAssigned.Count(),
                               NOT_SETTLED_AMOUNT = NotSettled.Sum(g => g.Amount),
                               NOT_SETTLED_COUNT = NotSettled.Count(),
                               DRIVER_ASSIGNED = cardBalances.Where(m => m.CardKey == cd).FirstOrDefault()?.Driver_Number,
                               EARLIEST_DATE =
                                               (earliestDateBoth > DateTime.MinValue ? earliestDateBoth :
                                                   (earliestDateAssign > DateTime.MinValue ? earliestDateAssign :
                                                   (earliestDateSettle > DateTime.MinValue ? earliestDateSettle : DateTime.MinValue))),
                               LATEST_DATE =
                                               (latestDateBoth > DateTime.MinValue ? latestDateBoth :
                                                   (latestDateAssign > DateTime.MinValue ? latestDateAssign :
                                                   (latestDateSettle > DateTime.MinValue ? latestDateSettle : DateTime.MinValue)))
                           })
                        .ToList();

                    // Replaces the DateTime.MinValue sentinel with null, so callers see no date
                    // instead of the minimum date.
                    foreach (CardBalance cb in res)
                    {
                        if (cb.EARLIEST_DATE == DateTime.MinValue)
                        {
                            cb.EARLIEST_DATE = null;
                        }
                        if (cb.LATEST_DATE == DateTime.MinValue)
                        {
                            cb.LATEST_DATE = null;
                        }
                    }


                }
                catch (Exception ex)
                {
                    // The exception is discarded. res is only reassigned after ToList completes,
                    // so a failure returns the empty list created before the try block.
                    ex.Message.ToString();
                }



                return res;
            }
        }
    }
}
