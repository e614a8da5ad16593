/*
 * Carries one expense entry as strings keyed to a driver, load and truck, with refund,
 * reconciliation and settlement fields, and lets callers read or write any field by its property
 * name.
 */
namespace ELNEBEX.BusinessLogic.classes
{
    public class ExpenseForm 
    {
        //  Expense Table
        public long EntryID { get; set; }
        /// <summary>
        /// EntryID is numeric while DriverID here is a string, so matching it against
        /// Drivers.DriverID, which is a long, needs a conversion.
        /// </summary>
        public string DriverID { get; set; }
        public string dExpenseDate { get; set; }
        public string dExpenseTime { get; set; }
        public string LoadNumber { get; set; }
        public string TruckNumber { get; set; }
        public string dSelectExpenseType { get; set; }
        public string dExpenseFor { get; set; }
        public string dExpenseAmount { get; set; }
        public string dExpenseAmountRefundable { get; set; }
        public string dExpenseLocation { get; set; }
        public string DocNameString { get; set; }
        public string dExpenseRefunded { get; set; }
        public string dLoanPaidDate { get; set; }
        public string dExpenseRefundedDate { get; set; }
        public string dNotes { get; set; }
        public string dReconciled { get; set; }
        public string dReconciledDate { get; set; }
        public string dOther1 { get; set; }
        public string dOther2 { get; set; }
        public string dOther3 { get; set; }
        public string dOther4 { get; set; }
        public string dOther5 { get; set; }
        public string dOther6 { get; set; }
        public string dOther7 { get; set; }
        public string dOther8 { get; set; }
        public string dOther9 { get; set; }
        public string SettleDocNameString { get; set; }
        public string SettleDate { get; set; }
        public string MC_Number { get; set; }
        public string expKey { get; set; }
        public string submittedDateTime { get; set; }
        public string submittedBy { get; set; }
        public string ChartOfAccNumber { get; set; }

        /// <summary>
        /// Uses reflection on every call, so the name must match a public property exactly,
        /// including case (for example "dExpenseAmount"). An unknown name throws
        /// NullReferenceException and a value of the wrong type throws ArgumentException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        public ExpenseForm() { }
    }
}
