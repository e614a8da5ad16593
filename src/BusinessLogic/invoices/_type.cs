/*
 * Holds one load's invoice and payment figures for a grid row and works out display values from
 * them. dgvList supplies one settings entry per grid column, and each columnName matches a
 * property of this class. The stored fields are the load's invoice, factoring, broker and reserve
 * amounts and dates. Read-only properties build on them: the amount helpers feed the color
 * properties and factorAndBrokerString, while InvoiceAge measures elapsed days from the dates
 * alone. None of the derived values are cached; each get recomputes from the current field values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.invoices
{
    public class _type
    {
        /// <summary>
        /// Settings for one grid column; in dgvList columnAlign is "left", "center" or empty and
        /// columnFormat is "text", "date", "money" or empty.
        /// </summary>
        public class dgvSettings
        {
            public string columnName { get; set; }
            public string columnHeaderText { get; set; }
            public bool columnVisible { get; set; }
            public int columnFillWeight { get; set; }
            public string columnAlign { get; set; }
            public string columnFormat { get; set; }
        }
        /// <summary>
        /// Builds a new list on every call. Every columnName names a property of this class;
        /// invAmount, factAmount, feeAmount, netPdAmount, brokerAmount, reserveAmount and
        /// NotesSource have no entry. Entries with columnVisible false and weight 0 (LoadID, the
        /// five color columns, factorAndBrokerString and the four statement and direct-billing
        /// strings) carry per-row values without showing them.
        /// </summary>
        public static List<dgvSettings> dgvList()
        {
            return new List<dgvSettings>
            {
                new dgvSettings{ columnName = "LoadID", columnVisible=false, columnFillWeight=0, columnHeaderText="LedgerAcc", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "LoadNumber", columnVisible=true, columnFillWeight=40, columnHeaderText="Load Number", columnAlign="left", columnFormat="text"},
                new dgvSettings{ columnName = "LoadInvoiceNumber", columnVisible=true, columnFillWeight=25, columnHeaderText="Invoice Number", columnAlign="left", columnFormat="text"},
                new dgvSettings{ columnName = "LoadInvoiceDate", columnVisible=true, columnFillWeight=30, columnHeaderText="Invoice Date", columnAlign="center", columnFormat="date"},
                new dgvSettings{ columnName = "LoadInvoiceAmount", columnVisible=true, columnFillWeight=25, columnHeaderText="Invoice Amount", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadFactoredDate", columnVisible=true, columnFillWeight=30, columnHeaderText="Date Factored", columnAlign="center", columnFormat="date"},
                new dgvSettings{ columnName = "LoadFactoredAmount", columnVisible=true, columnFillWeight=25, columnHeaderText="Factored Amount", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadFactoredAmountFee", columnVisible=true, columnFillWeight=25, columnHeaderText="Factor Fee", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadFactoredAmountReceipt", columnVisible=true, columnFillWeight=25, columnHeaderText="Received From Factoring", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadFactoredAmountReceiptDate", columnVisible=true, columnFillWeight=30, columnHeaderText="Date Received", columnAlign="center", columnFormat="date"},
                new dgvSettings{ columnName = "LoadBroker", columnVisible=true, columnFillWeight=55, columnHeaderText="Broker Name", columnAlign="left", columnFormat="text"},
                new dgvSettings{ columnName = "LoadBrokerAmountReceipt", columnVisible=true, columnFillWeight=25, columnHeaderText="Received From Broker", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadBrokerAmountReceiptDate", columnVisible=true, columnFillWeight=30, columnHeaderText="Date Received", columnAlign="center", columnFormat="date"},
                new dgvSettings{ columnName = "LoadReserveAmountReceipt", columnVisible=true, columnFillWeight=25, columnHeaderText="Reserve Amount Received", columnAlign="center", columnFormat="money"},
                new dgvSettings{ columnName = "LoadReserveAmountReceiptDate", columnVisible=true, columnFillWeight=30, columnHeaderText="Date Reserve Received", columnAlign="center", columnFormat="date"},
                new dgvSettings{ columnName = "InvoiceAge", columnVisible=true, columnFillWeight=15, columnHeaderText="Invoice Age", columnAlign="center", columnFormat=""},
                new dgvSettings{ columnName = "Notes", columnVisible=true, columnFillWeight=15, columnHeaderText="Notes", columnAlign="center", columnFormat=""},

                new dgvSettings{ columnName = "factorColor", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "brokerColor", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "reserveColor", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "mismatchColor", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "factorAndBrokerColor", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "factorAndBrokerString", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "LoadFactoringStatementAddress", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "DirectBillingStatementAddress", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "DirectBillingAmount", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""},
                new dgvSettings{ columnName = "DirectBillingDate", columnVisible=false, columnFillWeight=0, columnHeaderText="", columnAlign="", columnFormat=""}
                
            };
        }
        /// <summary>
        /// Key of the load row; its grid column is hidden.
        /// </summary>
        public string LoadID { get; set; }

        public string LoadNumber { get; set; }

        public string LoadInvoiceNumber { get; set; }

        /// <summary>
        /// An unset DateTime holds the default year-1 value, which InvoiceAge skips through its
        /// date cutoff.
        /// </summary>
        public DateTime LoadInvoiceDate { get; set; }

        /// <summary>
        /// The amounts are doubles; an exact 0 is what the color properties treat as "nothing
        /// received".
        /// </summary>
        public double LoadInvoiceAmount { get; set; }

        public DateTime LoadFactoredDate { get; set; }

        public double LoadFactoredAmount { get; set; }

        public double LoadFactoredAmountFee { get; set; }

        public double LoadFactoredAmountReceipt { get; set; }

        public DateTime LoadFactoredAmountReceiptDate { get; set; }

        public string LoadBroker { get; set; }

        public double LoadBrokerAmountReceipt { get; set; }

        public DateTime LoadBrokerAmountReceiptDate { get; set; }

        public double LoadReserveAmountReceipt { get; set; }

        public DateTime LoadReserveAmountReceiptDate { get; set; }

        /// <summary>
        /// Days from the point the invoice should have been factored to the point it was paid. The
        /// start is the factored date if it is past the cutoff, otherwise the invoice date if past
        /// the cutoff. The end is the broker receipt date if past the cutoff, otherwise today.
        /// Example: factored 30 days ago with no broker receipt gives 30; paid 12 days after
        /// factoring gives 12 and stops growing.
        /// </summary>
        public double InvoiceAge
        {
            get
            {
                DateTime today = DateTime.Today;
                // Starting at year 1 means that when neither start date qualifies, the gap to
                // today is several hundred thousand days, which the clamp below turns into 0.
                DateTime shouldBeFactored = new DateTime(1, 1, 1);
                DateTime shouldBePaid = new DateTime(1, 1, 1);

                DateTime invoiceDate = new DateTime();
                if (!string.IsNullOrWhiteSpace(this.LoadInvoiceDate.ToString()))
                {
                    if (DateTime.TryParse(this.LoadInvoiceDate.ToString(), out invoiceDate))
                    {
                        // Only dates after the cutoff count, so default year-1 values never
                        // replace the start.
                        if (invoiceDate > new DateTime(2010, 01, 01))
                        {
                            shouldBeFactored = invoiceDate;
                        }
                    }
                }

                // Checked after the invoice date on purpose: a valid factored date overrides the
                // invoice date as the start.
                DateTime factoredDate = new DateTime();
                if (!string.IsNullOrWhiteSpace(this.LoadFactoredDate.ToString()))
                {
                    if (DateTime.TryParse(this.LoadFactoredDate.ToString(), out factoredDate))
                    {
                        if (factoredDate > new DateTime(2010, 01, 01))
                        {
                            shouldBeFactored = factoredDate;
                        }
                    }
                }                

                // With no broker receipt the end is today, so unpaid invoices keep aging day by
                // day.
                shouldBePaid = today;
                DateTime receiptDate = new DateTime();
                if (!string.IsNullOrWhiteSpace(this.LoadBrokerAmountReceiptDate.ToString()))
                {
                    if (DateTime.TryParse(this.LoadBrokerAmountReceiptDate.ToString(), out receiptDate))
                    {
                        if (receiptDate > new DateTime(2010, 01, 01))
                        {
                            shouldBePaid = receiptDate;
                        }
                    }
                }
                double timeDifference = 0;
                if (!string.IsNullOrWhiteSpace(this.LoadInvoiceDate.ToString()))
                {
                    try
                    {
                        // Negative when the receipt date falls before the start, for example a
                        // broker payment dated before the factoring date.
                        timeDifference = shouldBePaid.Subtract(shouldBeFactored).TotalDays;
                    }
                    catch { }
                }

                // Any gap beyond 10000 days either way, such as the year-1 start case, is reported
                // as 0 rather than as an age.
                if (timeDifference > 10000 || timeDifference < (-10000))
                {
                    timeDifference = 0;
                }
                return timeDifference;
            }
        }

        /// <summary>
        /// Reads NotesSource as an integer and shows it only when positive; null, non-numeric, zero
        /// and negative text all give an empty string, and "007" shows as "7".
        /// </summary>
        public string Notes
        {
            get
            {
                int notesNumber = 0;
                int.TryParse(NotesSource, out notesNumber);
                if (notesNumber <= 0) { return ""; }
                return notesNumber.ToString();
            }
        }
        /// <summary>
        /// Raw text behind Notes; it has no grid column of its own.
        /// </summary>
        public string NotesSource { get; set; }

        /// <summary>
        /// Returns LoadInvoiceAmount read back through its string form, or 0 if that text does not
        /// parse. The five helpers below follow the same pattern for their own fields.
        /// </summary>
        public double invAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadInvoiceAmount.ToString(), out amount);
                return amount;
            }
        }

        public double factAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadFactoredAmount.ToString(), out amount);
                return amount;
            }
        }

        public double feeAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadFactoredAmountFee.ToString(), out amount);
                return amount;
            }
        }

        public double netPdAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadFactoredAmountReceipt.ToString(), out amount);
                return amount;
            }
        }

        public double brokerAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadBrokerAmountReceipt.ToString(), out amount);
                return amount;
            }
        }

        public double reserveAmount
        {
            get
            {
                double amount = 0;
                double.TryParse(this.LoadReserveAmountReceipt.ToString(), out amount);
                return amount;
            }
        }

        /// <summary>
        /// Red when nothing has been received from factoring (net paid exactly 0), light green
        /// otherwise.
        /// </summary>
        public Color factorColor
        {
            get
            {
                Color color = Color.LightGreen;
                if (this.netPdAmount == 0)
                {
                    color = Color.Red;
                }
                return color;
            }
        }
        /// <summary>
        /// Red when the broker receipt amount is exactly 0, light green otherwise.
        /// </summary>
        public Color brokerColor
        {
            get
            {
                Color color = Color.LightGreen;
                if (this.brokerAmount == 0)
                {
                    color = Color.Red;
                }
                return color;
            }
        }
        /// <summary>
        /// Red when the reserve receipt amount is exactly 0, light green otherwise.
        /// </summary>
        public Color reserveColor
        {
            get
            {
                Color color = Color.LightGreen;
                if (this.reserveAmount == 0)
                {
                    color = Color.Red;
                }
                return color;
            }
        }

        /// <summary>
        /// Orange when the invoice and factored amounts differ at all, light green when they are
        /// equal.
        /// </summary>
        public Color mismatchColor
        {
            get
            {
                Color color = Color.LightGreen;
                if (this.invAmount != this.factAmount)
                {
                    color = Color.Orange;
                }
                return color;
            }
        }

        /// <summary>
        /// Orange when the factoring figures over-account or the broker paid more than was billed.
        /// Example: factored 1000, fee 30, net paid 900, reserve 100 leaves -30, so orange. A
        /// broker receipt of 1200 against an invoice of 1000 is also orange.
        /// </summary>
        public Color factorAndBrokerColor
        {
            get
            {
                Color color = Color.LightGreen;
                if ((this.factAmount-this.feeAmount-this.netPdAmount-this.reserveAmount) < 0 || this.brokerAmount-this.factAmount > 0 || this.brokerAmount - this.invAmount > 0)
                {
                    color = Color.Orange;
                }
                return color;
            }
        }

        /// <summary>
        /// Shows the two outstanding balances side by side. The factoring remainder is factored
        /// minus fee, net paid and reserve, and the broker remainder is invoice minus broker
        /// receipt. Example: invoice 1500 with 1000 received from the broker gives a broker
        /// remainder of 500, which is money-formatted and passed to spaceFormat with width 12.
        /// </summary>
        public string factorAndBrokerString
        {
            get
            {
                // The "?? ''" keeps spaceFormat from receiving null if the money formatter returns
                // nothing.
                formats.spaceFormat factoringRemainder = new formats.spaceFormat(formats.format.moneyFormat_to_display((this.factAmount - this.feeAmount - this.netPdAmount - this.reserveAmount).ToString()) ?? "", 12);
                formats.spaceFormat brokerRemainder = new formats.spaceFormat(formats.format.moneyFormat_to_display((this.invAmount - this.brokerAmount).ToString()) ?? "", 12);
                return $"FACTORING: {factoringRemainder.RetStringWithSpaces_PreStr}       BROKER: {brokerRemainder.RetStringWithSpaces_PreStr}";
            }
        }

        /// <summary>
        /// This and the three strings below are free-text values carried in hidden grid columns.
        /// </summary>
        public string LoadFactoringStatementAddress { get; set; }

        public string DirectBillingStatementAddress { get; set; }

        public string DirectBillingAmount { get; set; }

        public string DirectBillingDate { get; set; }
    }

}
