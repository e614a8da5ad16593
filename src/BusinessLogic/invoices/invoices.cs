/*
 * Holds one load's billing record (charges, invoice, factoring, broker and reserve receipts, and
 * document paths) and works out balances and invoice age from it on every read, so the results
 * follow whatever values were last set. get_summary folds a list of these records into a single
 * totals row, counting for each figure how many records carry a non-zero value. The static helpers
 * stand apart from any instance: PageRange expands numeric page ranges inside a text,
 * bottomCaption builds a one-cell PDF footer table, and properFormat capitalises each word of a
 * phrase.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        public static IntPtr inputBoxHandle;
        /// <summary>
        /// Static, so one value is shared by every invoices instance instead of being kept per
        /// load.
        /// </summary>
        public static DateTime FactorSubmittedTime;

        public string LoadID { get; set; }
        public DateTime LoadDate { get; set; }
        public string LoadNumber { get; set; }
        public string LoadInvoiceNumber { get; set; }
        public DateTime LoadInvoiceDate { get; set; }
        public double LoadInvoiceAmount { get; set; }
        public string LoadBroker { get; set; }
        public string LoadBrokerInvoiceAddress { get; set; }
        public string LoadFactoringStatementAddress { get; set; }
        public string LoadFactoringCompany { get; set; }
        public double LoadAmount { get; set; }
        public double LoadLumper { get; set; }
        public double LoadDetention { get; set; }
        public double LoadTONU { get; set; }
        public double LoadOther1 { get; set; }
        public string LoadOtherTitle1 { get; set; }
        public string LoadDriver1 { get; set; }
        public string LoadTruck { get; set; }
        public string LoadTrailer { get; set; }
        public string doNotFactor { get; set; }
        public string doNotInvoice { get; set; }
        public string Stop1 { get; set; }
        public string LoadLastDelivery { get; set; }
        public string LoadBrokerInvoiceEmail { get; set; }
        public string Cancelled { get; set; }
        public string LoadInvoiceAddress { get; set; }
        public string LoadFactoredDate { get; set; }
        public double LoadFactoredAmount { get; set; }
        public double LoadFactoredAmountReceipt { get; set; }
        public string LoadFactoredAmountReceiptDate { get; set; }

        /// <summary>
        /// Days an invoice stayed open: up to the broker receipt date when one parses, otherwise up
        /// to today.
        /// </summary>
        public int Age
        {
            get
            {
                int age = 0;
                // Sentinel for a missing or unparsable date; an unset LoadInvoiceDate
                // (DateTime.MinValue) falls below it, so such a record gets age 0.
                var defaultDate = new DateTime(2000, 1, 1);
                var cleared = DateTime.TryParse(LoadBrokerAmountReceiptDate, out var ltParsed) ? ltParsed : defaultDate;
                var invoicedDate = DateTime.TryParse(LoadInvoiceDate.ToString(), out var idParsed) ? idParsed : defaultDate;

                // Paid: for example, a receipt dated 30 days after the invoice date gives 30.
                if (cleared > defaultDate && invoicedDate > defaultDate)
                {
                    age = (int)cleared.Subtract(LoadInvoiceDate).TotalDays;
                }
                else if (invoicedDate > defaultDate && cleared == defaultDate)
                {
                    // Unpaid: an invoice dated 12 days ago gives 12, and the value grows each day
                    // until a receipt date is set.
                    age = (int)DateTime.Today.Subtract(invoicedDate).TotalDays;
                }

                // Stays 0 when there is no valid invoice date, or when a receipt date parses to a
                // value earlier than the sentinel.
                return age;
            }
        }

        /// <summary>
        /// Amount the factor still owes. For example, factored 1000, fee 30, funded 900 and reserve
        /// 70 give 0. A funded amount of 850 would leave 50.
        /// </summary>
        public double Factor_Balance
        {
            get
            {
                double rtn = 0.0;
                // With nothing factored the balance is 0, even if receipt amounts were recorded.
                if (this.LoadFactoredAmount > 0.0)
                {
                    rtn = this.LoadFactoredAmount - this.LoadFactoredAmountFee - this.LoadFactoredAmountReceipt - this.LoadReserveAmountReceipt;
                }
                return rtn;
            }
        }

        /// <summary>
        /// Invoice amount not yet paid by the broker: an invoice of 1200 with 1000 received leaves
        /// 200, and it turns negative on overpayment.
        /// </summary>
        public double Broker_Balance
        {
            get
            {
                double rtn = 0.0;
                if (this.LoadInvoiceAmount > 0.0)
                {
                    rtn = this.LoadInvoiceAmount - this.LoadBrokerAmountReceipt;
                }
                return rtn;
            }
        }

        public double LoadBrokerAmountReceipt { get; set; }
        public string LoadBrokerAmountReceiptDate { get; set; }

        /// <summary>
        /// Charge lines minus the invoiced amount. For example, load 1000, lumper 100, detention 50
        /// and invoice 1150 give 0, and a positive result means charges that were not invoiced.
        /// LoadBrokerPaidLumper is not part of the sum.
        /// </summary>
        public double Load_Amounts_Invoice_Amount_Difference
        {
            get
            {
                double rtn = 0.0;
                if (this.LoadInvoiceAmount > 0.0)
                {
                    rtn = this.LoadAmount + this.LoadLumper + this.LoadDetention + this.LoadTONU + this.LoadOther1 - this.LoadInvoiceAmount;
                }
                return rtn;
            }
        }

        public double LoadFactoredAmountFee { get; set; }
        public double LoadReserveAmountReceipt { get; set; }
        public string LoadReserveAmountReceiptDate { get; set; }
        public double DirectBillingAmount { get; set; }
        public string DirectBillingDate { get; set; }
        public string DirectBillingStatementAddress { get; set; }
        public string LoadThisCo { get; set; }
        public string full_invoice_path { get; set; }

        public bool re_Invoice { get; set; }

        public bool re_Invoice_As_Revised { get; set; }

        public string notes { get; set; }

        public List<load_docs> Docs { get; set; }

        public string combinedLoadDocumentPath { get; set; }

        public string combinedFTPDocumentPath { get; set; }

        public double LoadBrokerPaidLumper { get; set; }


        /// <summary>
        /// Reads or writes a public property chosen by its exact, case-sensitive name through
        /// reflection. An unknown name makes GetProperty return null, so the access throws, and a
        /// value of the wrong type makes SetValue throw.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        /// <summary>
        /// Totals each amount over the list, and counts the records where that amount is non-zero,
        /// so negative values are counted too. An empty list gives all zeros. The direct-bill
        /// receivable uses only records with DirectBillingAmount above 0.
        /// </summary>
        public static List<invoice_summary> get_summary(List<invoices> invs)
        {
            var rtn = new List<invoice_summary>();
            invoice_summary summary = new invoice_summary
            {
                Load_Amount = invs.Sum((a => a.LoadAmount)),
                Load_Count = invs.Count((a => a.LoadAmount != 0.0D)),
                Load_Detention_Amount = invs.Sum(a => a.LoadDetention),
                Load_Detention_Count = invs.Count((a => a.LoadDetention != 0.0D)),
                Load_Lumper_Amount = invs.Sum(a => a.LoadLumper),
                Load_Lumper_Count = invs.Count((a => a.LoadLumper != 0.0D)),
                Load_TONU_Amount = invs.Sum(a => a.LoadTONU),
                Load_TONU_Count = invs.Count((a => a.LoadTONU != 0.0D)),
                Load_Other_Amount = invs.Sum((a => a.LoadOther1)),
                Load_Other_Count = invs.Count((a => a.LoadOther1 != 0.0D)),
                Invoice_Amount = invs.Sum(a => a.LoadInvoiceAmount),
                Invoice_Count = invs.Count((a => a.LoadInvoiceAmount != 0.0D)),
                Factored_Amount = invs.Sum(a => a.LoadFactoredAmount),
                Factored_Count = invs.Count((a => a.LoadFactoredAmount != 0.0D)),
                Direct_Bill_Amount = invs.Sum(a => a.DirectBillingAmount),
                Direct_Bill_Count = invs.Count((a => a.DirectBillingAmount != 0.0D)),
                Factor_Fee_Amount = invs.Sum(a => a.LoadFactoredAmountFee),
                Factor_Fee_Count = invs.Count((a => a.LoadFactoredAmountFee != 0.0D)),
                Factor_Funded_Amount = invs.Sum((a => a.LoadFactoredAmountReceipt)),
                Factor_Funded_Count = invs.Count((a => a.LoadFactoredAmountReceipt != 0.0D)),
                Broker_Paid_Amount = invs.Sum((a => a.LoadBrokerAmountReceipt)),
                Broker_Paid_Count = invs.Count((a => a.LoadBrokerAmountReceipt != 0.0D)),
                Reserve_Paid_Amount = invs.Sum((a => a.LoadReserveAmountReceipt)),
                Reserve_Paid_Count = invs.Count((a => a.LoadReserveAmountReceipt != 0.0D)),
                Factored_Receivable_Amount = invs.Sum((a => a.Factor_Balance)),
                Factored_Receivable_Count = invs.Count((a => a.Factor_Balance != 0.0D)),
                Broker_Receivable_Amount = invs.Sum((a => a.Broker_Balance)),
                Broker_Receivable_Count = invs.Count((a => a.Broker_Balance != 0.0D)),
                Broker_Receivable_Direct_Bill_Amount = invs.Where((a => a.DirectBillingAmount > 0.0)).Sum((a => (a.LoadInvoiceAmount - a.LoadBrokerAmountReceipt))),
                Broker_Receivable_Direct_Bill_Count = invs.Where((a => (a.DirectBillingAmount > 0.0) && (a.LoadInvoiceAmount - a.LoadBrokerAmountReceipt) != 0)).Count(),
            };

            // The result is always a list with exactly one row.
            rtn.Add(summary);
            return rtn;
        }
        /// <summary>
        /// Expands each "a-b" range into every page between its ends, in either direction. For
        /// example, "1-3,5" becomes "1,2,3,5" and "5-2" becomes "5,4,3,2". Any letter in the input
        /// returns it unchanged.
        /// </summary>
        public static string PageRange(string toReplaceDash)
        {
            // Fallback result if expansion throws (for example, int.Parse overflowing on a very
            // long number): spaces removed and edge commas and dashes trimmed, with no ranges
            // expanded.
            string toReplaceBack = toReplaceDash.Replace(" ", "").Trim(',').Trim('-').Trim();

            try
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(toReplaceDash, "[a-zA-Z]{1,}"))
                {
                    return toReplaceDash;
                }


                string toReturn = "";
                string toReplace = toReplaceDash.Replace(" ", "").Trim(',').Trim('-').Trim();
                // Spaces are already gone, so line breaks become commas. The two passes that
                // follow shrink runs of up to four commas to one, for example ",,," to ",," to
                // ",".
                toReplace = toReplace.Replace("--", "-").Trim(',').Trim('-').Trim();
                toReplace = toReplace.Replace("\n", ",");
                toReplace = toReplace.Replace("\r", ",");
                toReplace = toReplace.Replace(",,", ",").Trim(',');
                toReplace = toReplace.Replace(",,", ",").Trim(',');
                // Takes the first run of digits, dashes and commas. If that run does not cover the
                // whole cleaned string, some other character such as '.' or '/' is present, and
                // the raw input comes back unchanged.
                var onlyNumbers = System.Text.RegularExpressions.Regex.Match(toReplace, @"\b[0-9\-\,]{1,}\b").Value;

                if ((toReplace != "") && (onlyNumbers.Length != toReplace.Length))
                {
                    return toReplaceDash;
                }

                System.Text.RegularExpressions.MatchCollection re = Regex.Matches(toReplace, @"(\d{1,}\-\d{1,})");
                List<string> pages = new List<string>();
                foreach (Match ma in re)
                {
                    string innerPages = "";
                    string[] rangeEnds = ma.Value.Split('-');
                    int fromPage = int.Parse(rangeEnds[0]);
                    int toPage = int.Parse(rangeEnds[1]);
                    int ascendingStart = fromPage + 1;
                    int descendingStart = fromPage - 1;
                    int count = 0;
                    // Caps the inner pages of one range: once 10001 pages have been added the loop
                    // stops, so "1-20000" yields 1, 2 through 10002, then 20000.
                    int max = 10000;
                    // Equal ends add no inner pages, so "4-4" becomes "4,4".
                    if (fromPage <= toPage)
                    {
                        for (int i = ascendingStart; i < toPage; i++)
                        {
                            innerPages += string.Format("{0},", i);
                            count++;
                            if (count > max)
                            {
                                break;
                            }
                        }
                    }
                    else if (fromPage > toPage)
                    {
                        for (int i = descendingStart; i > toPage; i--)
                        {
                            innerPages += string.Format("{0},", i);
                            count++;
                            if (count > max)
                            {
                                break;
                            }
                        }
                    }
                    // Stores "original|expanded". The '|' separator cannot clash, because the
                    // cleaned text holds only digits, dashes and commas.
                    pages.Add(string.Format("{0}|{1},{2}{3}", ma.Value, fromPage, innerPages, toPage));
                }
                toReturn = toReplace;
                foreach (var page in pages)
                {
                    string range = page.Split('|')[0];
                    string expandedRange = page.Split('|')[1];

                    // The match must not touch another digit on either side, so replacing "1-2"
                    // leaves "11-2" alone.
                    toReturn = Regex.Replace(toReturn, @"(?<!\d)" + Regex.Escape(range) + @"(?!\d)", expandedRange);
                }

                return toReturn;
            }
            catch { }
            // Reached only when an exception was swallowed.
            return toReplaceBack;

        }

        /// <summary>
        /// Footer for generated PDFs: a one-column table locked at 540 points wide, holding a
        /// single centred 7-point italic line with the version. The white border on a white cell
        /// keeps the border from showing.
        /// </summary>
        public static PdfPTable bottomCaption()
        {
            string sb2_text = "Powered by TalneVik v " + Helper.version_;

            PdfPTable table2 = new PdfPTable(1)
            {
                TotalWidth = 540,
                LockedWidth = true
            };

            PdfPCell caption2 = new PdfPCell(new Phrase(sb2_text, FontFactory.GetFont(FontFactory.HELVETICA, 7, iTextSharp.text.Font.ITALIC, BaseColor.BLACK)))
            {
                BackgroundColor = BaseColor.WHITE,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                BorderColor = new BaseColor(255, 255, 255)
            };
            table2.AddCell(caption2);
            return table2;
        }

        /// <summary>
        /// Lower-cases the trimmed text and upper-cases the first letter of each space-separated
        /// word, so "  hELLO   wORLD " becomes "Hello World". An empty string returns null rather
        /// than "", and a null argument throws on Length.
        /// </summary>
        public static string properFormat(string stringToProper)
        {
            if (stringToProper.Length < 1)
            {
                return null;
            }
            else
            {
                stringToProper = stringToProper.Trim().ToLower();
                // Words are split on single spaces only; other whitespace stays inside a word.
                // The empty words that repeated spaces or an all-space input leave are skipped.
                string[] words = stringToProper.Split(" "[0]);
                string properStringToProper = "";

                foreach (string s in words)
                {
                    if (s.Length == 0) { continue; }
                    // A one-letter word works too, because Substring(1) on it returns an empty
                    // string.
                    properStringToProper += s.Substring(0, 1).ToUpper() + s.Substring(1) + ' ';
                }
                // Removes the trailing space added after the last word. An input of only spaces
                // gives "".
                return properStringToProper.Trim();
            }
        }

    }
}
