/*
 * Holds the inputs for one payment or check: payee details, amount, ledger, check number and date,
 * stub tables, and lookup tables for banks, payment methods and fees. It has no logic of its own.
 */
using System.Collections.Generic;
using System.Data;

namespace ELNEBEX.BusinessLogic.writeChecks
{
    public class payment_Input
    {
        public string driver_or_ID_number { get; set; }

        public string payee { get; set; }

        public string payeeAddress { get; set; }

        /// <summary>
        /// Kept as text, unlike processingFeeAmount, so callers must parse it before using it in
        /// arithmetic.
        /// </summary>
        public string payAmount { get; set; }

        public string payLedger { get; set; }

        public string memo { get; set; }

        public string reference { get; set; }

        public string orderNumber { get; set; }

        /// <summary>
        /// Each entry pairs a stub table with its position, as defined in CheckWriter.
        /// </summary>
        public List<CheckWriter.pdfTable_And_Location> checkStubTables { get; set; }

        public string other_Stub_Data { get; set; }

        public string check_Number { get; set; }

        public string check_Date { get; set; }

        public string bank_account_number { get; set; }

        public string chekPrint_OK_Yes { get; set; }

        public string paymentMethod { get; set; }

        public string processingFeeName { get; set; }

        public double processingFeeAmount { get; set; }

        public DataTable master_BankList { get; set; }

        public DataTable master_PaymentMethods { get; set; }

        public DataTable master_FeeOptions { get; set; }

        public string StatementOrInvoiceDocName { get; set; }
        public string ChartOfAccount { get; set; }
    }
}
