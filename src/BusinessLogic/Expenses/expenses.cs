/*
 * Describes one expense record and converts its fields into the values written to storage. The
 * base class holds the entered values, and its *_toDB properties derive storage strings from them.
 * expID_toDB decides updateOrInsert, and expKey_toDB builds a key when none was set.
 * expensesDriver adds recurring-payment settings for driver expenses and a validation text listing
 * the missing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Expenses
{
    public class expenses
    {
        public long expID { get; set; }
        public DateTime ExpDate { get; set; }
        public DateTime expStartDate { get; set; }
        public DateTime expEndDate { get; set; }
        public string ExpTitle { get; set; }
        public string ExpCode { get; set; }
        /// <summary>
        /// Extracts the first whole-word run of three or more digits: "6100 - Fuel" gives "6100". A
        /// code with no such run gives an empty string, and a blank code gives null.
        /// </summary>
        public string ExpCode_toDB {
            get
            {
                string validExpenseCode = null;
                if (!string.IsNullOrWhiteSpace(ExpCode))
                {
                    validExpenseCode = System.Text.RegularExpressions.Regex.Match(ExpCode, "\\b[0-9]{3,}\\b").Value;
                }
                return validExpenseCode;
            }
        }
        public double ExpAmount { get; set; }
        public double ExpRefundableAmount { get; set; }
        public string ExpVendor { get; set; }
        public string ExpVendorAddress { get; set; }
        public string ExpOwner { get; set; }
        public string ExpOwnerDepartment { get; set; }
        /// <summary>
        /// Maps the department text to a number by substring tests on the lowercased text, in a
        /// fixed order, so the first keyword found wins. "Company Driver" yields "1018" because
        /// "company" is tested before "driver". Text that matches no keyword yields an empty
        /// string.
        /// </summary>
        public string ExpOwnerDepartmentNumber {
            get
            {
                string expDeptCode = "";
                if (ExpOwnerDepartment.ToLower().Contains("company")) {
                    expDeptCode = "1018";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("driver"))
                {
                    expDeptCode = "1007";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("dispatcher"))
                {
                    expDeptCode = "1015";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("owner"))
                {
                    expDeptCode = "1009";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("truck"))
                {
                    expDeptCode = "1003";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("trailer"))
                {
                    expDeptCode = "1004";
                }
                else if (ExpOwnerDepartment.ToLower().Contains("factoring"))
                {
                    expDeptCode = "1020";
                }
                return expDeptCode;
            }
        }

        /// <summary>
        /// Null when the ID is zero or below, otherwise the ID as text; updateOrInsert relies on
        /// this null.
        /// </summary>
        public string expID_toDB
        {
            get
            {
                string expID_toDB = null;
                if (expID > 0) {
                    expID_toDB = expID.ToString();
                }
                return expID_toDB;
            }
        }

        public string expStartDate_toDB {
            get
            {
                return expStartDate.ToString("yyyy-MM-dd");
            }
        }

        public string expEndDate_toDB
        {
            get
            {
                return expEndDate.ToString("yyyy-MM-dd");
            }
        }

        public string expKey { get; set; }

        /// <summary>
        /// When no key was set, builds one from the carrier value, department, start-date ticks at
        /// midnight, amount, owner, title and the current time's ticks. Because of that last part,
        /// each read of an unset key returns a different value, so read it once per save.
        /// </summary>
        public string expKey_toDB
        {
            get {
                if (string.IsNullOrWhiteSpace(expKey)) {
                    return Helper.carrier.Item1 + "_" + ExpOwnerDepartment + "_" + DateTime.Parse(expStartDate_toDB.Replace("'", "")).Ticks + "_" + ExpAmount + "_" + ExpOwner + "_" + ExpTitle + "_" + DateTime.Now.Ticks.ToString();
                }
                return expKey;
            }
        }

        public bool isExpenseAnAdvance { get; set; }

        /// <summary>
        /// Insert when the record has no positive ID, Update otherwise.
        /// </summary>
        public string updateOrInsert
        {
            get
            {
                string action = "Update";
                if (string.IsNullOrWhiteSpace(expID_toDB))
                {
                    action = "Insert";
                }
                return action;
            }
        }
    }

    public class expensesDriver: expenses
    {
        private int _expDueDate;

        private long _expID;

        /// <summary>
        /// Day of the month for recurring payments; defaults to 1.
        /// </summary>
        public int expDueDate
        {
            get;
            set;
        } = 1;

        /// <summary>
        /// Clamps the due day to 1..28 so the day exists in every month: 31 becomes 28 and 0
        /// becomes 1.
        /// </summary>
        public int expDueDate_toDB
        {
            get
            {
                int expDueDateToDB = expDueDate;
                if (expDueDate < 1)
                {
                    expDueDateToDB = 1;
                }
                else if (expDueDate > 28)
                {
                    expDueDateToDB = 28;
                }
                return expDueDateToDB;
            }
        }

        public string expFrequency { get; set; }
        public string expWeeklyExpenseDay { get; set; } = "Wednesday";
        public bool isExpenseForAllDrivers { get; set; }

        public bool isExpenseForASelectFewDrivers { get; set; }

        public List<string> allDrivers { get; set; }

        public List<string> selectFewDrivers { get; set; }

        public List<long> lastInsertedRow { get; set; }

        /// <summary>
        /// Builds a newline-separated list of the labels of missing fields; it is empty when
        /// nothing is missing.
        /// </summary>
        public string isMissing
        {
            get
            {
                string missing = "";
                if (string.IsNullOrWhiteSpace(ExpTitle))
                {
                    missing += "Expense Title or Description\n";
                }
                if (string.IsNullOrWhiteSpace(ExpCode))
                {
                    missing += "Expense Accounting Code\n";
                }
                if (string.IsNullOrWhiteSpace(ExpAmount.ToString()))
                {
                    missing += "Expense Amount\n";
                }
                if (string.IsNullOrWhiteSpace(ExpRefundableAmount.ToString()))
                {
                    missing += "Expense Refundable Amount\n";
                }
                if (string.IsNullOrWhiteSpace(ExpVendor))
                {
                    missing += "Expense Vendor\n";
                }
                if (string.IsNullOrWhiteSpace(ExpVendorAddress))
                {
                    missing += "Expense Vendor Address\n";
                }
                if (string.IsNullOrWhiteSpace(ExpOwner))
                {
                    missing += "Expense Owner ID Number\n";
                }
                if (string.IsNullOrWhiteSpace(ExpOwnerDepartment))
                {
                    missing += "Expense Department\n";
                }
                if (string.IsNullOrWhiteSpace(this.expStartDate.ToString()))
                {
                    missing += "Expense Date\n";
                }

                // Due date and frequency are checked only when the start and end dates differ; a
                // single-day expense skips these checks.
                if (expStartDate != expEndDate)
                {
                    if (string.IsNullOrWhiteSpace(this.expDueDate.ToString()))
                    {
                        missing += "Expense Due Date\n";
                    }
                    if (string.IsNullOrWhiteSpace(this.expFrequency))
                    {
                        missing += "Expense Payment Frequency\n";
                    }
                }

                return missing;
            }
        }

       

        public expensesDriver()
        {
        }

        public expensesDriver(int dueDate_, string cycleFrequency, string postToAll, string _startDate, string _endDate)
        {
            this._expDueDate = dueDate_;
        }
    }
}
