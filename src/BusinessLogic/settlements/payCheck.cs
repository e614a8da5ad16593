/*
 * Holds the data shown on one pay stub: company and payee details as text, and the current
 * period's hours, rates, earnings, taxes and deductions, each paired with a year-to-date figure.
 * Every ...YTDNew property is worked out on each read as the prior year-to-date value plus the
 * current amount. It is never stored, so it changes whenever either part is set. Totals and net
 * pay are plain settable values, not derived from the parts here, so the caller must keep them
 * consistent.
 */
namespace ELNEBEX.BusinessLogic.settlements
{
    public class payCheck
    {
        public string companyName { get; set; }
        public string companyAddress { get; set; }
        public string companyPhone { get; set; }
        public string payDate { get; set; }
        public string payeeName { get; set; }
        public string payeeAddress { get; set; }
        public string payeeCityAndState { get; set; }
        public string payeeID { get; set; }
        public string payeeSSN { get; set; }
        public string payrollStart { get; set; }
        public string payrollEnd { get; set; }
        public double payeeCycleHours { get; set; }
        public double payeeCycleOverTimeHours { get; set; }
        /// <summary>
        /// Regular and overtime rates default to 11 and 16.50, the latter one and a half times the
        /// former. Neither earnings property is computed from hours and rates in this class.
        /// </summary>
        public double payeeRegularRate { get; set; } = 11;
        public double payeeOverTimeRate { get; set; } = 16.50;
        public double payeeRegularEarnings { get; set; }
        public double payeeRegularYTD { get; set; }
        /// <summary>
        /// Example: a prior year-to-date of 5000 and earnings of 400 give 5400. The same pattern
        /// repeats for each earning, tax and deduction below.
        /// </summary>
        public double payeeRegularYTDNew { get { return payeeRegularYTD + payeeRegularEarnings; } }
        public double payeeOverTimeEarnings { get; set; }
        public double payeeOverTimeYTD { get; set; }
        public double payeeOverTimeYTDNew { get { return payeeOverTimeYTD + payeeOverTimeEarnings; } }
        public double payeeIncentiveEarnings { get; set; }
        public double payeeIncentiveYTD { get; set; }
        public double payeeIncentiveYTDNew { get { return payeeIncentiveYTD + payeeIncentiveEarnings; } }
        public double payeeBonusEarnings { get; set; }
        public double payeeBonusYTD { get; set; }
        public double payeeBonusYTDNew { get { return payeeBonusYTD + payeeBonusEarnings; } }
        public double payeeProvident { get; set; }
        public double payeeProvidentYTD { get; set; }
        public double payeeProvidentYTDNew { get { return payeeProvidentYTD + payeeProvident; } }
        public double payeeFedTax { get; set; }
        public double payeeFedTaxYTD { get; set; }
        public double payeeFedTaxYTDNew { get { return payeeFedTaxYTD + payeeFedTax; } }
        public double payeeMedicareTax { get; set; }
        public double payeeMedicareTaxYTD { get; set; }
        public double payeeMedicareTaxYTDNew { get { return payeeMedicareTaxYTD + payeeMedicareTax; } }
        public double payeeSSNTax { get; set; }
        public double payeeSSNTaxYTD { get; set; }
        public double payeeSSNTaxYTDNew { get { return payeeSSNTaxYTD + payeeSSNTax; } }
        public double payeeStateTax { get; set; }
        public double payeeStateTaxYTD { get; set; }
        public double payeeStateTaxYTDNew { get { return payeeStateTaxYTD + payeeStateTax; } }
        public double payeeLoan { get; set; }
        public double payeeLoanYTD { get; set; }
        public double payeeLoanYTDNew { get { return payeeLoanYTD + payeeLoan; } }
        /// <summary>
        /// Total earnings, total deductions and net are set by the caller rather than summed from
        /// the lines above.
        /// </summary>
        public double payeeTotalEarnings { get; set; }
        public double payeeTotalEarningsYTD { get; set; }
        public double payeeTotalEarningsYTDNew { get { return payeeTotalEarningsYTD + payeeTotalEarnings; } }
        public double payeeTotalDeductions { get; set; }
        public double payeeTotalDeductionsYTD { get; set; }
        public double payeeTotalDeductionsYTDNew { get { return payeeTotalDeductionsYTD + payeeTotalDeductions; } }
        public double payeeNet { get; set; }
        public double payeeNetYTD { get; set; }
        public double payeeNetYTDNew { get { return payeeNetYTD + payeeNet; } }
        /// <summary>
        /// Employer Social Security and Medicare amounts keep their own year-to-date values, and
        /// nothing in this class adds them to any payee total.
        /// </summary>
        public double employerSSNTax { get; set; }
        public double employerSSNTaxYTD { get; set; }
        public double employerSSNTaxYTDNew { get { return employerSSNTaxYTD + employerSSNTax; } }
        public double employerMedicareTax { get; set; }
        public double employerMedicareTaxYTD { get; set; }
        public double employerMedicareTaxYTDNew { get { return employerMedicareTaxYTD + employerMedicareTax; } }
    }
}
