/*
 * Builds loan amortization schedules and loads saved loans for one carrier. CalculateLoan turns
 * string inputs (start date, principal, rate, a term in months or years, a frequency name) into a
 * DataTable with one row per payment, plus newline-separated summary text. existing_loans fills
 * loan_summary objects from tblLoans through Dapper. Each schedule-based getter on loan_summary
 * runs CalculateLoan again from the object's own fields, so reading several of them repeats the
 * whole calculation. Money, percent and date strings are converted between display and storage
 * forms by formats.format helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.formats;
using Dapper;

namespace ELNEBEX.BusinessLogic.Loans
{
    public class Calculate_Loans
    {
        /// <summary>
        /// Set only by existing_loans. It is null on a new instance and stays null if the query
        /// throws.
        /// </summary>
        public List<loan_summary> loan_list { get; set; }

        /// <summary>
        /// One saved loan. Dapper fills the settable properties by matching result column names to
        /// property names. The getters below derive schedule values from those properties.
        /// </summary>
        public class loan_summary
        {
            public string LoansID { get; set; }

            public string Loan_Start_Date { get; set; }
            public double Initial_Principal { get; set; }

            public string Payment_Frequency { get; set; }
            public double Interest_Rate { get; set; }

            /// <summary>
            /// Term strings are passed unchanged to CalculateLoan. There a parseable
            /// Payment_Term_Years overrides Payment_Term_Months.
            /// </summary>
            public string Payment_Term_Months { get; set; }
            public string Payment_Term_Years { get; set; }

            public string First_Payment_Date { get; set; }
            public string Last_Payment_Date { get; set; }

            public double First_Payment_Amount { get; set; }
            public double Last_Payment_Amount { get; set; }

            public double Additional_Principal_Payment { get; set; }
            public double Requested_Periodic_Payment { get; set; }

            public string Loan_Number { get; set; }
            public string Person_ID { get; set; }
            public string MC_Number { get; set; }
            public string Loan_Purpose { get; set; }

            /// <summary>
            /// Nothing is cached: every read recalculates the schedule. The numeric fields are
            /// turned back into strings because CalculateLoan parses its inputs. The read throws if
            /// Loan_Start_Date does not parse as a date.
            /// </summary>
            public calculationResults Amortization_Schedule
            {
                get
                {
                    return Calculate_Loans.CalculateLoan(
                        Loan_Start_Date, Initial_Principal.ToString(), Interest_Rate.ToString(),
                        Payment_Term_Months, Payment_Term_Years,
                        Payment_Frequency,
                        Additional_Principal_Payment, Requested_Periodic_Payment);
                }
            }

            public List<string> Amortization_Headers
            {
                get
                {
                    // use the amortization table's columns as headers
                    List<string> retHeaders = new List<string>();
                    // Column names follow colsMaster order, starting with Pmt_Number.
                    foreach(DataColumn dcol in Amortization_Schedule.amortTable.Columns)
                    {
                        retHeaders.Add(dcol.ColumnName);
                    }

                    return retHeaders;
                }
            }

            public string First_Payment_Date_For_DB
            {
                get
                {
                    // Stays empty when the schedule has no rows.
                    string ret = "";
                    DataTable amortTable = this.Amortization_Schedule.amortTable;
                    if(amortTable.Rows.Count > 0)
                    {
                        // Row 0's due date is already one period after the start date, because the
                        // date advances before each row is added.
                        ret = formats.format.dateFormat_to_db(amortTable.Rows[0]["Due_Date"].ToString());
                    }
                    return ret;
                }
            }
            public string Last_Payment_Date_For_DB
            {
                get
                {
                    string ret = "";
                    DataTable amortTable = this.Amortization_Schedule.amortTable;
                    if (amortTable.Rows.Count > 0)
                    {
                        ret = formats.format.dateFormat_to_db(amortTable.Rows[amortTable.Rows.Count - 1]["Due_Date"].ToString());
                    }
                    return ret;
                }
            }


            public double First_Payment_Amount_For_DB
            {
                get
                {
                    // Stays 0 when there are no rows. double.TryParse also sets it to 0 if the
                    // reformatted text does not parse.
                    double ret = 0.0;
                    DataTable amortTable = this.Amortization_Schedule.amortTable;
                    if (amortTable.Rows.Count > 0)
                    {
                        double.TryParse(formats.format.moneyFormat_to_db(amortTable.Rows[0]["Monthly_Pmt"].ToString()), out ret);
                    }
                    return ret;
                }
            }
            public double Last_Payment_Amount_For_DB
            {
                get
                {
                    double ret = 0.0;
                    DataTable amortTable = this.Amortization_Schedule.amortTable;
                    if (amortTable.Rows.Count > 0)
                    {
                        // The last row's payment can differ from the regular amount, because
                        // CalculateLoan folds the leftover balance into the final payment.
                        double.TryParse(formats.format.moneyFormat_to_db(amortTable.Rows[amortTable.Rows.Count - 1]["Monthly_Pmt"].ToString()), out ret);
                    }
                    return ret;
                }
            }

            public string submittedBy { get; set; }
            public string submittedDateTime { get; set; }
        }


        /// <summary>
        /// Returns the schedule table and summary strings. _principal may carry money formatting,
        /// and _interestRate may carry a % sign. A raw rate goes into the formulas unchanged as a
        /// per-year fraction. extraPrincipal is added to every payment, and a positive
        /// requestedPmtAmt replaces the computed payment.
        /// </summary>
        public static calculationResults CalculateLoan
            (string _startDate, string _principal, string _interestRate, string _periodMonths, string _periodYears, string pmtFrequency,
            double extraPrincipal = 0, double requestedPmtAmt = 0)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // Time periods: monthly, weekly, quarterly, annual, etc.
            string[] columns;
            // The first column is typed int, the second DateTime and the rest double (see the
            // column loop below). Row values are added in this order.
            string colsMaster = "Pmt_Number,Due_Date,Monthly_Pmt,Interest_Pmt,Principal_Pmt,Principal_Balance,Total_Interest_Paid,Total_Principal_Paid,Total_Loan_Plus_Interest";

            calculationResults resultsCalc = new calculationResults();

            // Throws FormatException on an unparseable start date, so no table is built.
            DateTime loanStartDate = DateTime.Parse(_startDate);
            double annual_interest_rate = 0;
            double monthly_interest_rate = 0;
            double principal = 0;
            double monthly_payment = 0;
            double totalPeriods = 0; // total number of payments

            double total_interest_paid = 0;
            double total_principal_paid = 0;
            double monthly_principal = 0;
            double monthly_interest = 0;
            double totalLoanPlusInterest = 0;

            // If pmtFrequency matches no case, these defaults stand: 12 periods per year and 0
            // days per period.
            int periodsPerYear = 12; // payments per year (monthly = 12)
            int daysPerPeriod = 0; // days per Month,etc

            #region Payment Frequency
            if (string.IsNullOrWhiteSpace(pmtFrequency))
            {
                pmtFrequency = "Monthly";
            }
            // Two naming schemes map to the same pairs. The one extra pair is "Every 2 Months",
            // which gives 6 and 60. Days that are multiples of 30 later become whole calendar
            // months.
            switch (pmtFrequency)
            {
                // value = periods per year, days per period
                case "Daily":
                    periodsPerYear = 360;
                    daysPerPeriod = 1;
                    break;
                case "Weekly":
                    periodsPerYear = 52;
                    daysPerPeriod = 7;
                    break;
                case "Bi-Weekly":
                    periodsPerYear = 26;
                    daysPerPeriod = 14;
                    break;
                case "Bi-Monthly":
                    periodsPerYear = 24;
                    daysPerPeriod = 15;
                    break;
                case "Monthly":
                    periodsPerYear = 12;
                    daysPerPeriod = 30;
                    break;
                case "Quarterly":
                    periodsPerYear = 4;
                    daysPerPeriod = 90;
                    break;
                case "4-Monthly":
                    periodsPerYear = 3;
                    daysPerPeriod = 120;
                    break;
                case "Semi-Annually":
                    periodsPerYear = 2;
                    daysPerPeriod = 180;
                    break;
                case "Annually":
                    periodsPerYear = 1;
                    daysPerPeriod = 360;
                    break;

                case "Every Day":
                    periodsPerYear = 360;
                    daysPerPeriod = 1;
                    break;
                case "Every Week":
                    periodsPerYear = 52;
                    daysPerPeriod = 7;
                    break;
                case "Every 2 Weeks":
                    periodsPerYear = 26;
                    daysPerPeriod = 14;
                    break;
                case "Twice A Month":
                    periodsPerYear = 24;
                    daysPerPeriod = 15;
                    break;
                case "Every Month":
                    periodsPerYear = 12;
                    daysPerPeriod = 30;
                    break;
                case "Every 2 Months":
                    periodsPerYear = 6;
                    daysPerPeriod = 60;
                    break;
                case "Every 3 Months":
                    periodsPerYear = 4;
                    daysPerPeriod = 90;
                    break;
                case "Every 4 Months":
                    periodsPerYear = 3;
                    daysPerPeriod = 120;
                    break;
                case "Every 6 Months":
                    periodsPerYear = 2;
                    daysPerPeriod = 180;
                    break;
                case "Every 12 Months":
                    periodsPerYear = 1;
                    daysPerPeriod = 360;
                    break;
            }

            #endregion

            // double.Parse throws if the cleaned principal text is not numeric.
            principal = double.Parse(formats.format.moneyFormat_to_db(_principal));

            // initial values for return value Table
            double remainingPrincipal = principal;

            // allow for entry of annual interest rate in percent format or raw
            if (_interestRate.Contains("%"))
            {
                annual_interest_rate = double.Parse(formats.format.percentFormat_to_db(_interestRate));
            }
            else
            {
                annual_interest_rate = double.Parse(_interestRate);
            }

            #region if _years has a value
            // The months value is scaled by payments per year (12 months monthly gives 12 payments,
            // weekly 52). A failed parse leaves totalPeriods unchanged.
            int periodsFromMonths = int.Parse(string.IsNullOrWhiteSpace(_periodMonths) ? "0" : _periodMonths) * periodsPerYear / 12;
            // Scaled months use integer division: 18 months weekly gives 18*52/12 = 78 payments. A
            // value too large for short throws and is ignored, leaving 0.
            try
            {
                totalPeriods = short.Parse(periodsFromMonths.ToString());
            }
            catch 
            {
            }
            // A non-empty years value wins over months: 5 years monthly gives 60 payments. A null
            // or non-numeric value throws and is caught, keeping the months result.
            try
            {
                if (_periodYears != "")
                {
                    totalPeriods = short.Parse(_periodYears) * short.Parse(periodsPerYear.ToString());
                }
            }
            catch
            {
            }

            #endregion if _years has a value

            // Per-period rate: 0.12 yearly, paid monthly, gives 0.01.
            monthly_interest_rate = (annual_interest_rate / periodsPerYear);

            // Level annuity payment r/(1-(1+r)^-n)*P. Example: P=1000, r=0.01, n=12 gives
            // 0.088849*1000 = 88.85 after rounding.
            monthly_payment = (monthly_interest_rate / (1 - Math.Pow(1 + monthly_interest_rate, -totalPeriods))) * principal;
            // fix for 0 interest equation
            if (annual_interest_rate == 0)
            {
                // With no interest, the principal is split evenly: 1200 over 12 periods gives 100.
                monthly_payment = (1 / totalPeriods * principal);
            }

            monthly_payment = Math.Round(monthly_payment, 2);
            // allow requested payment amount from user request
            if(requestedPmtAmt > 0)
            {
                // The requested amount is used as given, with no rounding, and it also switches
                // off the final-period balance fold below.
                monthly_payment = requestedPmtAmt;  
            }

            columns = colsMaster.Split(',');
            dt = new System.Data.DataTable();
            foreach (string c in columns)
            {
                // Pmt_Number is int, Due_Date is DateTime and every money column is double.
                dt.Columns.Add(c, c == columns[0] ? typeof(int) : c == columns[1] ? typeof(System.DateTime) : typeof(double));
            }

            var dueDate = loanStartDate;
            // 18250 rows at most, which bounds the loop even when payments never clear the
            // balance.
            double _stop = 365 * 50; // maximum number of rows in the schedule

            // Addition of (extraPrincipal) Variable for Client Portal
            monthly_payment = monthly_payment + extraPrincipal;

            for (int counter = 0; counter < (_stop); counter++)
            {
                // calculate monthly interest
                monthly_interest = remainingPrincipal * annual_interest_rate / periodsPerYear;
                // calculate monthly principal
                monthly_principal = monthly_payment - monthly_interest;
                remainingPrincipal = (remainingPrincipal - monthly_principal);
                // The right side equals monthly_interest. When the balance left after paying falls
                // below this period's interest, that balance is folded into the payment and
                // zeroed. A negative balance, from overpaying, lowers the payment instead.
                if (remainingPrincipal < monthly_payment - monthly_principal)
                {
                    // handle extra payment
                    monthly_payment += remainingPrincipal;
                    remainingPrincipal = 0;
                }
                else
                {
                    // On the scheduled final period, any rounding leftover is added to the payment
                    // so the balance closes at zero. This is skipped when a requested amount is in
                    // use.
                    if(counter == totalPeriods - 1 && remainingPrincipal != monthly_payment && requestedPmtAmt == 0)
                    {
                        monthly_payment += remainingPrincipal;
                        remainingPrincipal = 0;
                    }
                }
                // Increment Date with payment frequency
                if (daysPerPeriod % 30 == 0)
                {
                    dueDate = dueDate.AddMonths(daysPerPeriod / 30);
                }
                else
                {
                    dueDate = dueDate.AddDays(daysPerPeriod);
                }

                total_interest_paid += monthly_interest;
                // Adds monthly_principal from before any fold-in. The Principal_Pmt column below
                // is instead recomputed from the adjusted payment.
                total_principal_paid += monthly_principal;

                // Principal plus interest accrued so far, not the sum of the payments.
                totalLoanPlusInterest = principal + total_interest_paid;

                // Stored values are rounded to cents, while the running totals keep full
                // precision.
                dt.Rows.Add(counter + 1, dueDate, Math.Round(monthly_payment, 2), Math.Round(monthly_interest, 2), Math.Round(monthly_payment - monthly_interest, 2),
                    Math.Round(remainingPrincipal, 2), Math.Round(total_interest_paid, 2), Math.Round(total_principal_paid, 2), Math.Round(totalLoanPlusInterest, 2));
                if (remainingPrincipal == 0)
                {
                    // Setting counter to the cap ends the loop once the balance reaches zero.
                    counter = (int)_stop;
                }
            }

            resultsCalc.amortTable = dt;
            // Three labels, padded and separated by newlines, line up with the three lines of
            // _values.
            resultsCalc._headers = "Principal :      \nTotal Interest : \nTotal Payments :";
            resultsCalc._values = formats.format.moneyFormat_to_display(principal.ToString()) + "\n" + formats.format.moneyFormat_to_display(total_interest_paid.ToString()) 
                + "\n" + formats.format.moneyFormat_to_display(totalLoanPlusInterest.ToString());

            return resultsCalc;

        }

        // get existing loans
        public static Calculate_Loans existing_loans()
        {
            // An instance is returned even on failure, with loan_list left null.
            Calculate_Loans newLoans = new Calculate_Loans();
            // MC_Number is bound as a parameter rather than placed into the SQL text.
            string Sql_string = "SELECT * FROM tblLoans WHERE MC_Number = @MC_Number";

            using (IDbConnection CN = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
					// The new connection starts closed, so it is opened here.
					if (CN.State == System.Data.ConnectionState.Closed){ CN.Open(); }

                    // Filtered by the value in Helper.carrier.Item1. Any connection or query
                    // exception is swallowed by the empty catch.
                    newLoans.loan_list = CN.Query<loan_summary>(Sql_string, new { MC_Number = Helper.carrier.Item1 }).ToList();
                }
                catch (Exception)
                {
                }
            }
            return newLoans;
        }

        /// <summary>
        /// Holds CalculateLoan's output. amortTable carries the per-payment rows; _headers and
        /// _values carry the summary text.
        /// </summary>
        public class calculationResults
        {
            public string _headers { get; set; }
            public string _values { get; set; }
            public DataTable amortTable { get; set; }
        }


    }
}
