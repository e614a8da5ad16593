/*
 * Pays a settlement and keeps every payment in tblChecksWritten. recordPaymentOtherThanCheck
 * builds a modal dialog from the lists on a payment_Input and writes the chosen method, account,
 * reference and fee back onto that input. A non-check payment is recorded at once. A check only
 * gets its number there, and that number is later passed, with the other fields, to
 * writeThisCheckNow. writeThisCheckNow draws the check and stub tables on one PDF page, then
 * records the payment through the same record helper. amountInWords supplies the written-out
 * amount line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.companyCarrier;
using static ELNEBEX.BusinessLogic.companyCarrier.bankDetails;

namespace ELNEBEX.BusinessLogic.writeChecks
{
    /// <summary>
    /// Pays a settlement: asks how it is paid, records the payment in tblChecksWritten and, for a
    /// check, writes the check with its stub into a PDF (department 1021).
    /// </summary>
    public class CheckWriter
    {
        /// <summary>A table drawn on the check stub: rows _rowStart to _rowEnd (-1 for all) at x, y (points from the bottom left).</summary>
        public class pdfTable_And_Location
        {
            public PdfPTable tableToPlace { get; set; }
            public int _rowStart { get; set; }
            public int _rowEnd { get; set; } = -1;
            public float _xPosition { get; set; }
            public float _yPosition { get; set; }
        }

        /// <summary>
        /// Returned by writeThisCheckNow; checkAmount always has two decimals and
        /// checkDocument_FullPath includes the folder.
        /// </summary>
        public class checkToWrite
        {
            public string checkNumber { get; set; }
            public string checkAmount { get; set; }
            public string checkDocument_FullPath { get; set; }
        }

        /// <summary>
        /// Date and the other values come in as parameters, but dateSubmitted is stamped by the
        /// database server with NOW().
        /// </summary>
        const string recordSql = "INSERT INTO tblChecksWritten (Date,CheckNumber,CheckAmount,Payee,PayeeAddress,Memo,Ledger,PmtMethod,PmtReference,BankAccountNumber,Driver_Number,MC_Number,StatementOrInvoiceDocName,ChartOfAccNumber,CheckDocName,submittedBy,dateSubmitted) " +
            "VALUES (@Date,@CheckNumber,@CheckAmount,@Payee,@PayeeAddress,@Memo,@Ledger,@PmtMethod,@PmtReference,@BankAccountNumber,@Driver_Number,@MC_Number,@StatementOrInvoiceDocName,@ChartOfAccNumber,@CheckDocName,@submittedBy,NOW())";

        static void record(payment_Input p, string checkDocName)
        {
            // Dapper binds the anonymous object's property names to the @ parameters, so a renamed
            // property must match the SQL. An unparsable check_Date falls back to today, stored as
            // yyyy-MM-dd.
            DataAccess.DapperAccess.updateDataWithParamsMySQL(recordSql, new
            {
                Date = DateTime.TryParse(p.check_Date, out DateTime d) ? d.ToString("yyyy-MM-dd") : DateTime.Today.ToString("yyyy-MM-dd"),
                CheckNumber = p.check_Number, CheckAmount = formats.format.toDouble_string(p.payAmount), Payee = p.payee, PayeeAddress = p.payeeAddress, Memo = p.memo,
                Ledger = p.payLedger, PmtMethod = p.paymentMethod, PmtReference = p.reference, BankAccountNumber = p.bank_account_number, Driver_Number = p.driver_or_ID_number,
                MC_Number = Helper.carrier.Item1, p.StatementOrInvoiceDocName, ChartOfAccNumber = p.ChartOfAccount, CheckDocName = checkDocName, submittedBy = time_settings.time.getUserName()
            });
        }

        /// <summary>
        /// Asks for the payment method, the bank account and the processing fee from the lists on
        /// the input. A check gets the next check number of that account and is written later by
        /// writeThisCheckNow; any other method is recorded here with its reference.
        /// </summary>
        public static void recordPaymentOtherThanCheck(payment_Input p)
        {
            // A null table or missing column gives an empty list. Blank values are dropped and
            // duplicates removed, keeping first-seen order.
            List<string> items(DataTable t, string col) => t == null || !t.Columns.Contains(col) ? new List<string>() : t.AsEnumerable().Select(r => r[col].ToString()).Where(s => s != "").Distinct().ToList();
            var methods = items(p.master_PaymentMethods, "ListItem");
            var accounts = items(p.master_BankList, "BankAccountNumber");
            var fees = items(p.master_FeeOptions, "ListItem");
            fees.Insert(0, "No Fee");

            Form dlg = new Form { Text = "PAYMENT: " + p.payee + "  " + formats.format.moneyFormat_to_display(p.payAmount), Size = new System.Drawing.Size(420, 250), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog };
            // The label is placed 3 pixels lower to line up with the combo text. The first choice
            // is preselected, so every list with items has a default.
            ComboBox add(string label, List<string> choices, int y)
            {
                dlg.Controls.Add(new System.Windows.Forms.Label { Text = label, Location = new System.Drawing.Point(10, y + 3), AutoSize = true });
                var c = new ComboBox { Location = new System.Drawing.Point(150, y), Width = 240 };
                c.Items.AddRange(choices.ToArray());
                if (c.Items.Count > 0) c.SelectedIndex = 0;
                dlg.Controls.Add(c);
                return c;
            }
            // With no configured payment methods the dialog still offers Check and ACH.
            ComboBox cmbMethod = add("Payment Method", methods.Count > 0 ? methods : new List<string> { "Check", "ACH" }, 15);
            ComboBox cmbAccount = add("Bank Account", accounts, 50);
            ComboBox cmbFee = add("Processing Fee", fees, 85);
            // This combo has no items, so it only takes typed text; left empty, the existing
            // p.reference is kept.
            ComboBox cmbReference = add("Reference", new List<string>(), 120);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(150, 160), Width = 240 };
            dlg.Controls.Add(ok);
            dlg.AcceptButton = ok;
            // Blocks until the dialog closes; the values below are then read from the combos.
            dlg.ShowDialog();

            p.paymentMethod = cmbMethod.Text;
            p.bank_account_number = cmbAccount.Text;
            p.reference = string.IsNullOrWhiteSpace(cmbReference.Text) ? p.reference : cmbReference.Text;
            p.processingFeeName = cmbFee.SelectedIndex > 0 ? cmbFee.Text : "";
            p.processingFeeAmount = cmbFee.SelectedIndex > 0 ? feeAmount(p.master_FeeOptions, cmbFee.Text) : 0;

            // Matched case-insensitively by substring, so any method containing "check" takes the
            // check path.
            if (p.paymentMethod.ToLower().Contains("check"))
            {
                p.chekPrint_OK_Yes = "Yes";
                // The next number is the highest numeric CheckNumber for this MC and bank account,
                // plus one. With no rows the IFNULL gives 1000, so the first check is 1001.
                p.check_Number = (DataAccess.DapperAccess.getDataSimpleMySQL<long, object>("SELECT IFNULL(MAX(CAST(CheckNumber AS UNSIGNED)),1000) FROM tblChecksWritten WHERE MC_Number = @MC AND BankAccountNumber = @Account",
                    new { MC = Helper.carrier.Item1, Account = p.bank_account_number }).FirstOrDefault() + 1).ToString();
            }
            else
            {
                p.check_Number = "";
                // Recorded with an empty check number and no check document.
                record(p, "");
            }
        }

        /// <summary>The first amount written in the fee option, or in its description.</summary>
        static double feeAmount(DataTable feeOptions, string feeName)
        {
            // A null table gives no row, and the lookup needs an exact ListItem match.
            var row = feeOptions?.AsEnumerable().FirstOrDefault(r => r["ListItem"].ToString() == feeName);
            string text = feeName + " " + (row != null && row.Table.Columns.Contains("Description") ? row["Description"].ToString() : "");
            // The fee name is searched before the description. "ACH Fee" with description "2.50
            // per transfer" gives 2.5, while "Fee 3" gives 3 whatever the description says.
            Match m = Regex.Match(text, @"[0-9]+(\.[0-9]+)?");
            // No digits anywhere gives a fee of 0.
            return m.Success ? double.Parse(m.Value) : 0;
        }

        /// <summary>Writes the check and its stub tables into a new PDF, records the check and returns where it is.</summary>
        public static checkToWrite writeThisCheckNow(string payee, string payeeAddress, string payAmount, string payLedger, string memo, string reference, string orderNumber,
            string check_Date, string check_Number, string paymentMethod, string bank_account_number, string driver_or_ID_number,
            List<bankDetail> banks, company comp, List<pdfTable_And_Location> stubTables, string StatementOrInvoiceDocName, string ChartOfAccount)
        {
            // Uses the bank matching the account, else the first bank, else an empty bankDetail,
            // so later property reads never meet a null bank.
            bankDetail bank = banks?.FirstOrDefault(b => b.BankAccountNumber == bank_account_number) ?? banks?.FirstOrDefault() ?? new bankDetail();
            // Commas are removed first, so "1,234.50" becomes 1234.5.
            double amount = formats.format.toDouble_string(payAmount.Replace(",", ""));
            string folder = Helper.doc_Destination + "/1021/";
            Directory.CreateDirectory(folder);
            // The ticks prefix makes every write a new file, even when the same check number is
            // written twice.
            var written = new checkToWrite { checkNumber = check_Number, checkAmount = amount.ToString("#0.00"), checkDocument_FullPath = folder + $"{DateTime.Now.Ticks}-{check_Number}-Check.pdf" };

            // 612 by 792 points is a letter page. The margins do not move anything drawn on
            // DirectContent below.
            Document document = new Document(new iTextSharp.text.Rectangle(612f, 792f), 36f, 36f, 36f, 36f);
            using (FileStream fs = new FileStream(written.checkDocument_FullPath, FileMode.Create))
            {
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                // DirectContent takes absolute coordinates measured from the bottom-left corner.
                PdfContentByte cb = writer.DirectContent;
                // A null string prints as nothing. The align value decides whether x is the left
                // edge, the centre or the right edge of the text.
                void text(string s, float x, float y, float size = 10f, int align = Element.ALIGN_LEFT) =>
                    ColumnText.ShowTextAligned(cb, align, new Phrase(s ?? "", FontFactory.GetFont(FontFactory.HELVETICA, size)), x, y, 0);

                text(comp?.compThisName, 40, 750, 12);
                text(comp?.compAddress, 40, 736);
                text(comp?.compCityStateZip, 40, 724);
                // 306 is the page centre (612 / 2), and 572 is 40 points in from the right edge.
                text(bank.BankOfficialName ?? bank.BankName, 306, 750, 10, Element.ALIGN_CENTER);
                text(check_Number, 572, 750, 12, Element.ALIGN_RIGHT);
                text("DATE  " + check_Date, 572, 720, 10, Element.ALIGN_RIGHT);
                text("PAY TO THE ORDER OF", 40, 690, 8);
                text(payee, 140, 690, 11);
                text(amount.ToString("$ #,##0.00"), 572, 690, 11, Element.ALIGN_RIGHT);
                text(amountInWords(amount) + " *****", 40, 668);
                text(payeeAddress, 140, 650, 9);
                text("MEMO  " + memo, 40, 610, 9);
                text("AUTHORIZED SIGNATURE", 450, 595, 7, Element.ALIGN_CENTER);
                // Draws the signature line from x 350 to 560, just above the label at 595.
                cb.MoveTo(350, 605); cb.LineTo(560, 605); cb.Stroke();
                // Uses the same Helvetica as the rest of the page, so the C and A letters print
                // literally around the numbers.
                text($"C{check_Number}C  A{bank.BankRoutingNumber}A  {bank.BankAccountNumber}C", 306, 572, 12, Element.ALIGN_CENTER);
                text($"{payee}   {payLedger}   {reference} {orderNumber}   {amount:$ #,##0.00}", 40, 548, 9);

                // A null stub list draws only the check.
                foreach (pdfTable_And_Location t in stubTables ?? new List<pdfTable_And_Location>())
                {
                    if (t.tableToPlace == null) continue;
                    // WriteSelectedRows at an absolute position needs a total width; 280 points is
                    // used when none was set.
                    if (t.tableToPlace.TotalWidth <= 0) t.tableToPlace.TotalWidth = 280f;
                    // x and y give the table's top-left corner.
                    t.tableToPlace.WriteSelectedRows(t._rowStart, t._rowEnd, t._xPosition, t._yPosition, cb);
                }
                // Closing the document flushes the page into fs before the using block disposes
                // the stream.
                document.Close();
            }

            // Runs only after the PDF is written. An empty method is recorded as "Check", and the
            // resolved bank's account number is preferred, so a fallback bank is what gets
            // recorded. Only the file name is stored, not the full path.
            record(new payment_Input
            {
                payee = payee, payeeAddress = payeeAddress, payAmount = payAmount, payLedger = payLedger, memo = memo, reference = reference, check_Date = check_Date,
                check_Number = check_Number, paymentMethod = string.IsNullOrWhiteSpace(paymentMethod) ? "Check" : paymentMethod, bank_account_number = bank.BankAccountNumber ?? bank_account_number,
                driver_or_ID_number = driver_or_ID_number, StatementOrInvoiceDocName = StatementOrInvoiceDocName, ChartOfAccount = ChartOfAccount
            }, new FileInfo(written.checkDocument_FullPath).Name);
            return written;
        }

        /// <summary>1234.5 gives "One Thousand Two Hundred Thirty-Four and 50/100 Dollars".</summary>
        public static string amountInWords(double amount)
        {
            string[] ones = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
            string[] tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
            // Recurses by thousands and millions; for example, 21 gives "Twenty-One" and 300 gives
            // "Three Hundred".
            string words(long n) =>
                n < 20 ? ones[n]
                : n < 100 ? tens[n / 10] + (n % 10 > 0 ? "-" + ones[n % 10] : "")
                : n < 1000 ? ones[n / 100] + " Hundred" + (n % 100 > 0 ? " " + words(n % 100) : "")
                : n < 1000000 ? words(n / 1000) + " Thousand" + (n % 1000 > 0 ? " " + words(n % 1000) : "")
                : words(n / 1000000) + " Million" + (n % 1000000 > 0 ? " " + words(n % 1000000) : "");
            // Works in whole cents, and the sign is dropped: -5 gives "Five and 00/100 Dollars"
            // and 0.99 gives "Zero and 99/100 Dollars".
            long cents = (long)Math.Round(Math.Abs(amount) * 100);
            // The 00 format pads the cents, so 5 cents prints as 05/100.
            return $"{words(cents / 100)} and {cents % 100:00}/100 Dollars";
        }
    }
}
