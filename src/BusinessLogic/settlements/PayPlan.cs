/*
 * Holds pay-plan settings and normalizes some of them as they are assigned. Plan type and cycle
 * are checked against fixed lists and replaced with a message text when not found. The W-4
 * exemption count is clamped to 0 through 10 with a notice, and rate text is stripped of "$" and
 * "%" and turned into a number. All checks happen in setters, so a value is checked once, when it
 * is set. The bonus or overtime setters read PayPlanType, so the plan type must be set before them
 * for the percent division to apply.
 */
using System;
using System.Collections.Generic;

namespace ELNEBEX.BusinessLogic.settlements
{
    public class PayPlan
    {
        // stor the notices of data modifired
        // related to W4 Exprations
        private string notices_;
        public string Notices_ { get { return notices_;} }

        // general variables
        private string payPlan;
        private double payPlanRate;
        private string payPlanRateInput;
        private int w4_Exemptions;
        private double payPlanRateBonusOrOvertime1;
        private double payPlanRateBonusOrOvertime2;
        private string payPlanCycle;
        /// <summary>
        /// Both lists stay null until the matching setter runs, since each setter builds its list
        /// anew on every assignment.
        /// </summary>
        List<string> payCycleList;
        List<string> payPlanTypeList;

        public List<string> PayCycleList { get { return payCycleList; } }

        public List<string> PayPlanTypeList { get { return payPlanTypeList; } }

        // properties
        public string PayPlanType
        {
            get { return payPlan; } 
            set
            {
                // The value is stored first and then looked up in its lowercase form, so only the
                // lowercase entries can match: "HOURLY" passes and is kept with its own casing. A
                // null value throws at ToLower. A value that is not found is replaced with the
                // message text, which the getter then returns.
                payPlan = value; 
                payPlanTypeList = new List<string>()
                    {
                        "Percent","Mileage","Salary","Hourly","Per Item",
                        "percent","mileage","salary","hourly","per item"
                    };
                if(payPlanTypeList.Contains(payPlan.ToLower()) == false) { payPlan = "No pay plan type was selected"; }

            }
        }

        public string PayPlanCycle
        {
            get { return payPlanCycle; }
            set 
            {
                payCycleList = new List<string>()
                {
                    "Daily","Weekly","BiWeekly","SemiMonthly","Monthly",
                    "Quarterly","SemiAnnual","Annual"
                };

                // Unlike the plan type, this match is case-sensitive: "weekly" is rejected and
                // stored as the message text.
                if(payCycleList.Contains(value) == false)
                {
                    value = "No pay plan cycle was selected";
                }

                payPlanCycle= value; 
            }
        }

        public int Tax_Exemptions_W4_Federal_Withholding
        {
            get { return w4_Exemptions; }
            set 
            {

                // changing value if it's to large
                if (value > 10) 
                { 
                    value = 10; 
                    notices_ = "Exemption amount/number should be between 0 and 10";
                }

                // changing value if it's lower than 0
                if(value < 0)
                {
                    value = 0;
                    notices_ = "Exemption amount/number should be between 0 and 10";
                }
                // Example: 12 is stored as 10 and -3 as 0, each setting the notice; 0 through 10
                // pass unchanged.
                w4_Exemptions = value;
            }
        }

        public double Tax_Additional_Federal_Withholding { get; set; }

        public string PayPlanRateInput
        {
            get { return payPlanRateInput; }
            set 
            {
                double inNum;

                // The result of TryParse is ignored: text that will not parse leaves inNum at 0
                // and falls to the "0" branch below, as do "0" and "$0".
                double.TryParse(value.Replace("$", "").Replace("%", "").Trim(), out inNum);

                if (value.Contains("%") && inNum != 0)
                {
                    // A percent is stored as a fraction without rounding. Example: "12.5%"
                    // gives 0.125, which is stored as "0.125".
                    payPlanRateInput = (inNum / 100).ToString();
                }
                else if (value.Contains("$") && inNum != 0)
                {
                    // Dollar and plain numbers are both rounded to two decimals: "$15" gives
                    // "15.00" and "15.456" gives "15.46".
                    payPlanRateInput = inNum.ToString("#0.00");
                }
                else if (inNum != 0)
                {
                    payPlanRateInput = inNum.ToString("#0.00");
                }
                else
                {
                    payPlanRateInput = "0";
                }

                // The rate is always read back from the stored text, so PayPlanRate carries no more
                // than two decimals from this setter, except for a percent.
                payPlanRate = double.Parse(payPlanRateInput);
            }
        }

        public double PayPlanRate { get 
            {
                // Once PayPlanRateInput has been set, the stored text is parsed; before that, the
                // text is null and payPlanRate is unset, so the result is 0.
                if (string.IsNullOrWhiteSpace(payPlanRateInput) == false)
                {
                    return double.Parse(payPlanRateInput);
                }
                else
                {
                    return payPlanRate;
                }
            } }

        /// <summary>
        /// For a Percent plan a number above 1 is taken as a whole percent and divided by 100.
        /// Example: "15" gives 0.15, while "0.15" is kept as it is. The check compares to "Percent"
        /// ignoring case, so any casing of the plan type gets the division.
        /// </summary>
        public double PayPlanRateBonusOrOvertime1
        {
            get { return payPlanRateBonusOrOvertime1; }
            set
            {
                double inNum;

                // PayPlanType is read at this moment, so setting it afterwards leaves an already
                // stored whole-number rate undivided. Exactly 1 is kept as 1, while 1.5 becomes
                // 0.015.
                if (double.TryParse(value.ToString().Replace("$", "").Replace("%", "").Trim(), out inNum) && string.Equals(PayPlanType, "Percent", StringComparison.OrdinalIgnoreCase) && inNum > 1)
                {
                    payPlanRateBonusOrOvertime1 = inNum / 100;
                }
                else if (double.TryParse(value.ToString().Replace("$", "").Replace("%", "").Trim(), out inNum))
                {
                    payPlanRateBonusOrOvertime1 = inNum;
                }
                else
                {
                    payPlanRateBonusOrOvertime1 = 0;
                }
            }
        }
        /// <summary>
        /// Applies the same rule as the first bonus or overtime rate: for a Percent plan, 20 is
        /// stored as 0.2; otherwise the number is kept.
        /// </summary>
        public double PayPlanRateBonusOrOvertime2
        {
            get { return payPlanRateBonusOrOvertime2; }
            set 
            {
                double inNum;

                if (double.TryParse(value.ToString().Replace("$", "").Replace("%", "").Trim(), out inNum) && string.Equals(PayPlanType, "Percent", StringComparison.OrdinalIgnoreCase) && inNum > 1)
                {
                    payPlanRateBonusOrOvertime2 = inNum / 100;
                }
                else if (double.TryParse(value.ToString().Replace("$", "").Replace("%", "").Trim(), out inNum))
                {
                    payPlanRateBonusOrOvertime2 = inNum;
                }
                else
                {
                    payPlanRateBonusOrOvertime2 = 0;
                }
            }
        }
        /// <summary>
        /// The dispatch, mileage and bank properties take any value; nothing in this class checks
        /// them.
        /// </summary>
        public double Carrier_Dispatch_Percent_Charged { get; set; }
        public double Dispatcher_Dispatch_Percent_Fee { get; set; }
        public double Rate_Per_Mile_Loaded { get; set; }
        public double Rate_Per_Mile_Empty { get; set; }
        public double Free_Empty_Miles { get; set; }
        public string RoutingNumber_ACH { get; set; }
        public string RoutingNumber_Wire { get; set; }
        public string Account_Number { get; set; }
    }
}
