/*
 * Computes worked hours, overtime pay and payroll taxes through nested classes whose inputs and
 * results are static fields. Each calculation runs in a constructor: the caller sets the static
 * inputs, creates an instance, then reads the static results. All instances therefore share one
 * set of values, and each construction overwrites the last. EmployeeClockInHours turns a clock-in
 * and clock-out pair into hours. EmployeeHours splits a cycle's daily hours into regular and
 * overtime pay by week. EmployeePay turns taxable income into federal, Social Security and
 * Medicare withholding and net income using two DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ELNEBEX.BusinessLogic.settlements
{
    public class settleEmployee
    {
        /// <summary>
        /// One day's worked hours. EmployeeHours matches hoursDate by exact DateTime equality, so
        /// its time of day must equal that of the cycle start.
        /// </summary>
        public class employeeDateAndHours
        {
            public string staff_ID { get; set; }
            public DateTime hoursDate { get; set; }
            public double hoursWorked { get; set; }
        }

        public class employeeSalaryOverTimeAndBonuses
        {
            public DateTime hoursDate { get; set; }
            public double salary { get; set; }
            public double overTime { get; set; }
            public double bonus { get; set; }
        }
        /// <summary>
        /// Reads the static clock_In and clock_Out, so both must be set before construction;
        /// StaffID is the only per-instance value.
        /// </summary>
        public class EmployeeClockInHours
        {
            // Global Variables
            public static DateTime clock_In;
            public static DateTime clock_Out;

            //local variables
            private string staffID;
            private static TimeSpan hours_Worked;
            private static decimal hours_Worked_Minutes;

            // Properties

            public string StaffID
            {
                get { return staffID; }
                set { staffID = value; }
            }

            public static TimeSpan Hours_Worked { get { return hours_Worked; } }

            // returnes hoirs and faction of an hour
            // ex: 12h 9m = 12.15
            public static decimal Hours_Worked_Minutes { get { return hours_Worked_Minutes; } }

            // Constructura
            public EmployeeClockInHours()
            {
                // A clock-out earlier than the clock-in yields a negative span and negative hours;
                // with both fields unset the result is zero.
                hours_Worked = clock_Out.Subtract(clock_In);

                hours_Worked_Minutes = (decimal)clock_Out.Subtract(clock_In).TotalHours;
            }
        }
        /// <summary>
        /// Before construction, set the cycle dates, hours_ and both rates; the results land in the
        /// static properties below.
        /// </summary>
        public class EmployeeHours
        {
            // Global Variables
            public static DateTime payCycleDateStart;
            public static DateTime payCycleDateEnd;
            public static List<employeeDateAndHours> hours_;
            public static double hourlyRate;
            public static double overTimeRate;


            //local variables
            private string staffID;
            private static double regularHours;
            private static double overTimeHours;
            private static double regularTimePay;
            private static double overTimePay;


            // Properties

            public string StaffID
            {
                get { return staffID; }
                set { staffID = value; }
            }

            public static double RegularHours { get { return regularHours; } }
            public static double OverTimeHours { get { return overTimeHours; } }

            public static double RegularTimePay { get { return regularTimePay; } }

            public static double OverTimePay { get { return overTimePay; } }

            // Constructura
            public EmployeeHours()
            {

                double num = 0;
                double hoursThisWeek = 0;
                double regularHoursInCycle = 0;
                double overTimeHoursInCycle = 0;

                List<DateTime> weekDates = new List<DateTime>();
                List<List<DateTime>> listOfWeeks = new List<List<DateTime>>();

                // When the end precedes the start this is negative, so no week is built and every
                // result is zero.
                double totalDays = payCycleDateEnd.Subtract(payCycleDateStart).TotalDays;

                // getting the dates of every week
                for (int i = 0; i <= totalDays; i += 7)
                {
                    // Weeks are seven-date blocks counted from the start date, and each block is
                    // filled whatever the end date: a 13-day span gives i = 0 and 7, so two weeks
                    // of 14 dates.
                    for (int j = 0; j < 7; j++)
                    {
                        weekDates.Add(payCycleDateStart.AddDays(i + j));
                    }
                    // weekDates is replaced rather than cleared, because listOfWeeks holds a
                    // reference to the list and clearing it would empty the stored week.
                    listOfWeeks.Add(weekDates);
                    weekDates = new List<DateTime>();
                }

                // verifing what hours are over 40
                foreach (List<DateTime> dates in listOfWeeks)
                {
                    foreach (DateTime date in dates)
                    {
                        // Every entry in hours_ is checked against each date regardless of
                        // staff_ID, and entries sharing a date add up; hours_ must be non-null
                        // once any week exists.
                        foreach (employeeDateAndHours hours in hours_)
                        {
                            if (hours.hoursDate == date)
                            {
                                num = hours.hoursWorked;
                                hoursThisWeek += num;
                            }
                        }
                    }
                    // Overtime is judged per week: weeks of 45 and 30 hours give 40 + 30 = 70
                    // regular hours and 5 overtime hours.
                    if (hoursThisWeek > 40)
                    {
                        regularHoursInCycle += 40;
                        overTimeHoursInCycle += (hoursThisWeek - 40);
                    }
                    else
                    {
                        regularHoursInCycle += hoursThisWeek;
                    }
                    // Resetting here keeps each week's hours out of the next week's 40-hour test.
                    hoursThisWeek = 0;
                }

                // Setting the dat for the hours and pay
                regularHours = regularHoursInCycle;
                overTimeHours = overTimeHoursInCycle;

                // Example: 70 regular hours at 11 and 5 overtime hours at 16.50 give 770 and
                // 82.50.
                regularTimePay = regularHours * hourlyRate;
                overTimePay = overTimeHoursInCycle * overTimeRate;

            }
        }
        /// <summary>
        /// Set every public static input before construction, then read the taxes, Net_Income and
        /// Error_Msg from the static properties. Net income is TaxableIncome less the three taxes,
        /// even when separate taxable figures were given.
        /// </summary>
        public class EmployeePay
        {
            // Global Variables

            public static string SingleOrMarried;
            public static double w4Exemptions;
            public static string PayCycle;
            public static DataTable FedTaxTable;
            public static DataTable FedTaxExemptionTable;
            public static double TaxableIncome = 0;
            public static double FedTaxableIncome = 0;
            public static double YTD_SSNTaxableIncome = 0;
            public static double YTD_MedTaxableIncome = 0;
            public static double SSNTaxableIncome = 0;
            public static double MedTaxableIncome = 0;
            public static double w4AdditionalFedWithholding = 0;

            //local Global Variables

            private static int counter;

            // Social Security salary cap.
            private static double ssn_Tax_Max_Income = 132900;
            // Social Security tax rate. 6.2%
            private static double ssn_Tax_Rate = 0.062;

            // Medicare tax radte. 1.45% if earning under 200,000
            private static double med_Tax_Max_Income1 = 200000;
            // 2.35% if earning over 200,000
            private static double med_Tax_Max_Income2 = 20000000000;
            private static double med_Tax_RateBase = 0.0145;
            private static double med_Tax_RateHigher = 0.0235;

            // local variables
            private static double fed_Tax = 0;
            private static double ssn_Tax = 0;
            private static double med_Tax = 0;
            private static double net_Income = 0;
            private static string error_Msg = "";


            //local variable
            private string name;

            // Propoerties
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public static int Counter
            {
                get { return counter; }
            }

            public static double Fed_Tax
            {
                get { return fed_Tax; }
            }
            public static double SSN_Tax
            {
                get { return ssn_Tax; }
            }
            public static double Med_Tax
            {
                get { return med_Tax; }
            }
            public static double Net_Income
            {
                get { return net_Income; }
            }
            public static string Error_Msg
            {
                get { return error_Msg; }
            }

            // Contructor
            public EmployeePay()
            {
                //If Taable income is not pliced on an df get the gross income
                error_Msg = "";
                // A zero federal, Social Security or Medicare taxable figure counts as not
                // supplied, and TaxableIncome is used in its place.
                double fedTaxable = (FedTaxableIncome == 0) ? TaxableIncome : FedTaxableIncome;
                double ssnTaxable = (SSNTaxableIncome == 0) ? TaxableIncome : SSNTaxableIncome;
                double medTaxable = (MedTaxableIncome == 0) ? TaxableIncome : MedTaxableIncome;


                // vaidation
                if (FedTaxExemptionTable.Rows.Count < 1 || FedTaxTable.Rows.Count < 1)
                {
                    // Both tables must be non-null. When either has no rows, this returns with the
                    // message and leaves Fed_Tax, SSN_Tax, Med_Tax and Net_Income as the previous
                    // construction stored them.
                    error_Msg = "Cannot calculate pay info because of missing info";
                    return;
                }


                // getting the fed exemption amount
                double fedExemptionAmount = double.Parse(FedTaxExemptionTable.Select("Authority = 'Federal' AND PayrollPeriod = '" + PayCycle + "'")[0]["ExemptionAmount"].ToString());

                // then subtract the total amount from the taxable income
                double totalAfterExemptions = Math.Round((fedTaxable - (w4Exemptions * fedExemptionAmount)), 2);

                // Example: 1000 taxable with 2 exemptions of 80 gives 840, and a negative result
                // is floored at 0. The bracket query keeps rows whose Over is below that amount
                // (only Over = 0 when the amount is 0) and takes the highest. With brackets at 0,
                // 500 and 1000 it picks 500; with ExcessOver 500, Percent 0.12 and Cumulative 30
                // the tax is 30 + 340 × 0.12 = 70.80, plus the W-4 additional amount. Either
                // lookup throws when no row matches.
                if (totalAfterExemptions < 0) { totalAfterExemptions = 0; }

                // - - - Getting the row from the fed tax table
                DataRow[] filteredFedTax = FedTaxTable.Select(string.Format("IIF({0} = 0,Over = 0,Over < {1}) AND PayrollPeriod = '{2}' AND Authority = 'Federal' AND MaritalStatus = '{3}'", totalAfterExemptions, totalAfterExemptions, PayCycle, SingleOrMarried), "Over DESC");

                // Getting the users cumulative programisively
                double cumulative = Convert.ToDouble(filteredFedTax[0]["Cumulative"].ToString());

                // getting the percentage amount
                double percent = Convert.ToDouble(filteredFedTax[0]["Percent"].ToString());

                // Percentage stated is only for the amount over this number
                // So I'm itentifying the amount over it to get the right percentage
                double percentageOver = Convert.ToDouble(filteredFedTax[0]["ExcessOver"].ToString());

                // Get the withholding amount
                double withholdingAmount = Math.Round((totalAfterExemptions - percentageOver) * percent, 2);

                // Add the withholding amount to the cumulative amount and seting the fed taxes amount.

                fed_Tax = Math.Round((Math.Round((cumulative + withholdingAmount), 2)), 2) + w4AdditionalFedWithholding;

                // Calculating Social Security Tax
                if (YTD_SSNTaxableIncome > ssn_Tax_Max_Income)
                {
                    // Once the year-to-date income is above the 132900 cap, no Social Security tax
                    // is taken.
                    ssn_Tax = 0;
                }
                else if ((YTD_SSNTaxableIncome + ssnTaxable) > ssn_Tax_Max_Income)
                {
                    // A period that crosses the cap is taxed only on the part below it: 130000 so
                    // far plus 5000 taxes 2900, giving 179.80.
                    ssn_Tax = Math.Round(((ssn_Tax_Max_Income - YTD_SSNTaxableIncome) * ssn_Tax_Rate), 2);
                }
                else
                {
                    ssn_Tax = Math.Round((ssnTaxable * ssn_Tax_Rate), 2);
                }

                // Calculating Medicare Tax
                if (YTD_MedTaxableIncome > med_Tax_Max_Income1)
                {
                    // Once the year-to-date income is past 200000, the whole period is taxed at
                    // 2.35%; a period that crosses the line is split, as below.
                    med_Tax = Math.Round((medTaxable * med_Tax_RateHigher), 2);
                }
                else if ((YTD_MedTaxableIncome + medTaxable) > med_Tax_Max_Income1)
                {

                    // Example: 198000 so far plus 5000 gives 2000 × 1.45% = 29 and 3000 × 2.35% =
                    // 70.50, so 99.50.
                    double base_medTax = ((med_Tax_Max_Income1 - YTD_MedTaxableIncome) * med_Tax_RateBase);
                    double higher_medTax = (((YTD_MedTaxableIncome + medTaxable) - med_Tax_Max_Income1) * med_Tax_RateHigher);

                    med_Tax = Math.Round((base_medTax + higher_medTax), 2);
                }
                else
                {
                    med_Tax = Math.Round((medTaxable * med_Tax_RateBase), 2);
                }

                // Calculating the net income
                net_Income = Math.Round((TaxableIncome - fed_Tax - ssn_Tax - med_Tax), 2);
            }
        }
        public class _name
        {
            public string firstName { get; set; }
            public string lastName { get; set; }
            public DataTable dgvChanged { get; set; }
        }
        /// <summary>
        /// One clock punch. Whether it was in or out is free text in clock_In_Or_Out, and nothing
        /// here checks that value.
        /// </summary>
        public class Clock_In_Clock_Out
        {
            public string staff_ID { get; set; }
            public DateTime clock_Date { get; set; }
            public DateTime clock_Time { get; set; }
            public string clock_In_Or_Out { get; set; }
        }
    }
}
