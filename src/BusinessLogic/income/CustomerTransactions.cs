/*
 * Records customer ledger charges and payments in MySQL and works out account balances and monthly
 * fees. Charges and payments build a Transaction, read the newest ledger row for the account to
 * set its starting balance, then insert it. Payments are stored negated, so a negative running
 * balance is credit. get_balances combines the carrier settings held in Helper with recent ledger
 * rows and last month's driver and truck counts to produce display text and a fee table. The
 * nested CalculateMonthlyFee prices one carrier, or every authorized carrier, from unit counts, a
 * tiered schedule and fixed-fee settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using FluentValidation;
using Microsoft.Web.WebView2.WinForms;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;

namespace ELNEBEX.BusinessLogic.income
{
    /// <summary>
    /// Each instance is one tblCustomerTransactions row. Dapper maps columns from the SELECT *
    /// queries below onto these properties by name.
    /// </summary>
    public class CustomerTransactions
    {
        public double Previous_Running_Balance { get; set; }
        public long CustomerTransactionsID { get; set; }
        public DateTime Date { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public double Amount { get; set; }
        public double RunningBalance { get; set; }
        public string MC_Number { get; set; }
        public string Account_Number { get; set; }
        public int Month { get; set; }
        public int Quarter { get; set; }
        public int Year { get; set; }
        public string ChartOfAccount { get; set; }
        public DateTime submittedDateTime { get; set; }
        /// <summary>
        /// True only for negative amounts, which are the payments stored by PayAccount. Charges are
        /// positive, and a zero amount is not a debit.
        /// </summary>
        public bool debit
        {
            get
            {
                return this.Amount < 0 ? true : false;
            }
        }

        /// <summary>
        /// Static and shared by all callers. AmountOverDue sets it only when ledger rows are found,
        /// so otherwise it keeps its previous value.
        /// </summary>
        public static double CurrentBalance = 0;
        
        /// <summary>
        /// Holds the amount of the newest "1001 - Fee Charged" row among the rows AmountOverDue
        /// reads. It is set at the same time as CurrentBalance.
        /// </summary>
        public static double lastAccountCharge = 0;

        /// <summary>
        /// Inserts one ledger row built from the Transaction. RunningBalance is read from the
        /// Transaction, so StartingBalance must be set before the call. Returns true only when
        /// update_with_Parameters reports a lastRow above zero; with INSERT IGNORE, a skipped row
        /// may return false instead of throwing.
        /// </summary>
        public static bool enterTransaction(Transaction transact)
        {
            bool returnValue = false;
            string statement = $"INSERT IGNORE INTO tblCustomerTransactions(CustomerTransactionsID,Date,Reference,Description,Amount,RunningBalance,MC_Number,Account_Number,Subscription_ID,ChartOfAccount,Month,Quarter,Year,Billing_Account_Number) VALUES(@CustomerTransactionsID,@Date,@Reference,@Description,@Amount,@RunningBalance,@MC_Number,@Account_Number,@Subscription_ID,@ChartOfAccount,@Month,@Quarter,@Year,@Billing_Account_Number)";
            var parameters = new List<object>()
            {
                null,
                transact.Date.ToString("yyyy-MM-dd"),
                transact.Reference,
                transact.Description,
                transact.Amount,
                transact.RunningBalance,
                transact.MC_Number,
                transact.Account_Number,
                transact.Subscription_ID,
                transact.ChartOfAccount,
                transact.Month,
                transact.Quarter,
                transact.Year,
                transact.Billing_Account_Number
            };
            // Splitting on commas only works because the names contain no spaces. A new column
            // must be added to the statement, to this list and to the values list, each in the
            // same position.
            var columns = "@CustomerTransactionsID,@Date,@Reference,@Description,@Amount,@RunningBalance,@MC_Number,@Account_Number,@Subscription_ID,@ChartOfAccount,@Month,@Quarter,@Year,@Billing_Account_Number".Split(',').ToList();
            long lastID = updateData.update_with_Parameters(statement, columns, parameters).lastRow;
            if (lastID > 0)
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns up to 250 rows, newest first, with ties broken by the higher ID. The default
        /// empty mcNumber matches rows whose MC_Number is empty. Any database error is swallowed
        /// and gives an empty list.
        /// </summary>
        public static List<CustomerTransactions> recent_transactions(string mcNumber = "", string acc_number = "")
        {
            List<CustomerTransactions> ctList = new List<CustomerTransactions>();

            // The OR matches rows on either identifier. An empty account number matches no rows
            // by account.
            string statement = "SELECT * FROM tblCustomerTransactions WHERE MC_Number = @mcNumber OR (@acc_number <> '' AND Account_Number = @acc_number) ORDER BY Date DESC, CustomerTransactionsID DESC LIMIT 250";

            using (IDbConnection dbConnection = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (dbConnection.State == ConnectionState.Closed)
                    {
                        dbConnection.Open();
                    }
                    ctList = dbConnection.Query<CustomerTransactions>(statement, new { mcNumber, acc_number }, commandType: CommandType.Text).ToList();
                }
                catch (Exception ex) { }
            }
            return ctList;
        }

        /// <summary>
        /// Returns rows newest first, and callers read element 0 as the latest balance. When both
        /// identifiers are given, rows must match both; when only one is given, only that one is
        /// used. Unlike recent_transactions, errors are rethrown. For example, AmountOverDue passes
        /// an empty account number, so the MC-only query runs.
        /// </summary>
        public static List<CustomerTransactions> last_running_balance(string acc_number, string mcNumber)
        {
            List<CustomerTransactions> ctList = new List<CustomerTransactions>();
            
            // This default runs only when both arguments are blank. It returns at most one row,
            // and only RunningBalance is filled; every other property keeps its default.
            string statement = "SELECT IFNULL(RunningBalance,0) AS RunningBalance FROM tblCustomerTransactions WHERE MC_Number = @mcNumber AND Account_Number = @acc_number ORDER BY Date DESC, CustomerTransactionsID DESC LIMIT 1";

            if(!String.IsNullOrWhiteSpace(acc_number) && !String.IsNullOrWhiteSpace(mcNumber))
            {
                statement = "SELECT * FROM tblCustomerTransactions WHERE MC_Number = @mcNumber AND Account_Number = @acc_number ORDER BY Date DESC, CustomerTransactionsID DESC LIMIT 250";
            }
            else if(!String.IsNullOrWhiteSpace(acc_number))
            {
                statement = "SELECT * FROM tblCustomerTransactions WHERE Account_Number = @acc_number ORDER BY Date DESC, CustomerTransactionsID DESC LIMIT 250";
            }
            else if (!String.IsNullOrWhiteSpace(mcNumber))
            {
                statement = "SELECT * FROM tblCustomerTransactions WHERE MC_Number = @mcNumber ORDER BY Date DESC, CustomerTransactionsID DESC LIMIT 250";
            }

            using (IDbConnection dbConnection = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (dbConnection.State == ConnectionState.Closed)
                    {
                        dbConnection.Open();
                    }
                    ctList = dbConnection.Query<CustomerTransactions>(statement, new { mcNumber, acc_number }, commandType: CommandType.Text).ToList();
                }
                catch (Exception ex) { throw; }
            }
            return ctList;
        }
        /// <summary>
        /// Result of get_balances. The two strings are already formatted for display. The tables
        /// hold active subscriptions and last month's billable counts with their computed fees.
        /// </summary>
        public class balances
        {
            public string last_paid_statement { get; set; }
            public string running_balance { get; set; }
            public DataTable dt_Fees_Subscriptions { get; set; }
            public DataTable dt_Fees_Billable { get; set; }
        }
        /// <summary>
        /// First sets the balance from Helper.isAccountUpToDateAmount. If the newest ledger row was
        /// submitted after the last recorded payment, it uses the ledger balance instead. It then
        /// counts last month's drivers and trucks and appends rows with the fee for each count.
        /// </summary>
        public static balances get_balances()
        {
            bool hasSafety = false;
            string statement = "";

            // A value of -1 means the setting is unset. The per-unit fee falls back to 5.
            var per_driver_or_truck_fee = Helper.carrier.Item4.Authorizations.Monthly_Fee_PerTruck;
            if (per_driver_or_truck_fee == -1d)
            {
                per_driver_or_truck_fee = 5d;
            }
            var fixed_base_monthly_fee = Helper.carrier.Item4.Authorizations.fixedMonthlyPmtAmount_Base;
            // A fixed total fee applies only when fixedMonthlyPmt equals "yes" in any letter case.
            // Otherwise it is -1, which the fee formula treats as off.
            var fixed_total_monthly_fee = Helper.carrier.Item4.Authorizations.fixedMonthlyPmt.ToLower() == "yes" ? Helper.carrier.Item4.Authorizations.fixedMonthlyPmtAmount : -1d;
            var fixed_safety_fee = Helper.carrier.Item4.Authorizations.fixedMonthlyPmtAmount_Safety;
            var per_driver_safety_fee = Helper.carrier.Item4.Authorizations.fixedMonthlyPmtAmount_Safety_PerTruckOrDriver;
            var fee_by_invoicing = Helper.carrier.Item4.Authorizations.fee_By_Truck_Or_Driver_Invoicing;
            var fee_by_safety = Helper.carrier.Item4.Authorizations.fee_By_Truck_Or_Driver_Safety;

            if (fixed_safety_fee > -1 || per_driver_safety_fee > -1)
            {
                hasSafety = true;
            }

            balances bal = new balances();

            var acc_number = Helper.carrier.Item4.billingAccountNumber;
            // Selects only subscriptions that have an ID and no recorded error. The constant
            // '<Cancel>' column gives every row the same cell text.
            DataTable dt_subs = get_dt_with_parameters(@"SELECT SubscriptionIDHolderID,SubscriptionID,SubscriptionError,AccountNumber,SubscriptionAmount,SubscriptionDate,'<Cancel>' AS Cancel FROM tblSubscriptionIDHolder WHERE AccountNumber = @acc_number AND SubscriptionID IS NOT NULL AND SubscriptionError IS NULL", new Dictionary<string, object>() { { "@acc_number", acc_number } });

            bal.running_balance = Helper.isAccountUpToDateAmount.ToString("#,##0.00");
            bal.last_paid_statement = "Current Due: " + Helper.isAccountUpToDateAmount.ToString("$ #,##0.00");

            //check tblSubscriptionPaid for last payment
            DataTable dt_paid = get_dt_with_parameters(@"SELECT * FROM tblSubscriptionsPaid WHERE MC_Number = @mcNumber ORDER BY PmtDate DESC LIMIT 1", new Dictionary<string, object>() { { "@mcNumber", Helper.carrier.Item1 } });
            DateTime lastPaid = new DateTime(2000, 1, 1);
            if (dt_paid.Rows.Count > 0)
            {
                // Uses submittedDateTime when it is present and falls back to PmtDate when it is
                // blank. DateTime.Parse throws if neither text parses.
                lastPaid = DateTime.Parse(String.IsNullOrWhiteSpace(dt_paid.Rows[0]["submittedDateTime"].ToString()) ? dt_paid.Rows[0]["PmtDate"].ToString() : dt_paid.Rows[0]["submittedDateTime"].ToString());
                bal.last_paid_statement += "\nLast Credit: " + double.Parse(dt_paid.Rows[0]["PmtAmount"].ToString()).ToString("$ #,##0.00") + " on " + DateTime.Parse(dt_paid.Rows[0]["PmtDate"].ToString()).ToString("MM/dd/yyyy");
            }

            //get recent_transactions()
            List<CustomerTransactions> rt = CustomerTransactions.recent_transactions(Helper.carrier.Item1);
            if (rt != null && rt.Count > 0)
            {
                // The ledger overrides the Helper amount only when its newest row is later than
                // the last payment. For example, if the last payment was submitted in the morning
                // and a charge was added in the afternoon, the charge's running balance is shown.
                if (lastPaid < rt[0].submittedDateTime)
                {
                    bal.running_balance = rt[0].RunningBalance.ToString("#,##0.00");
                    // A running balance of -25 reads "Current Advance Payment Balance: $ 25.00"; a
                    // balance of 40 reads "Current Payment Due: $ 40.00".
                    bal.last_paid_statement = $@"Current {(rt[0].RunningBalance < 0 ? "Advance Payment Balance: $ " + (rt[0].RunningBalance * -1).ToString("#,##0.00") : "Payment Due: $ " + rt[0].RunningBalance.ToString("#,##0.00"))}";

                    // Debits are payments, so the newest one by Date, among the 250 rows fetched,
                    // becomes the "Last Credit" shown with its sign flipped.
                    var debits = rt.Where(a=>a.debit).OrderByDescending(a => a.Date).Select(a => a).ToList();
                    if (debits.Count > 0)
                    {
                        bal.last_paid_statement += "\nLast Credit: " + (debits[0].Amount * -1).ToString("$ #,##0.00") + " on " + debits[0].Date.ToString("MM/dd/yyyy");
                    }
                }
            }

            DateTime today = DateTime.Today;
            // Builds the SQL text for the inclusive range covering all of last month. For any day
            // in one month, it spans from the first day to the last day of the previous month.
            string firstAndLastDayLastMonth = $"'{today.AddMonths(-1).ToString("yyyy-MM-01")}' AND '{new DateTime(today.Year, today.Month, 1).AddDays(-1).ToString("yyyy-MM-dd")}'";

            // The query returns one row: a Title of 'Count' followed by four counts in a fixed
            // order. An active driver has no end date and started before this month, or ended last
            // month. Trucks follow the same rule, except that a missing start date also counts.
            statement = $"SELECT 'Count' AS Title," +
                $"(SELECT COUNT(DISTINCT LoadDriver1) FROM tblLoads1 WHERE LoadThisCo = @mcNumber AND Stop1_Date BETWEEN {firstAndLastDayLastMonth}) AS Drivers_With_Loads," +
                $"(SELECT COUNT(DriverNumber) FROM tblDrivers WHERE MC_Number = @mcNumber AND ((EndDate IS NULL AND StartDate < '{today.ToString("yyyy-MM-01")}') OR (EndDate BETWEEN {firstAndLastDayLastMonth}))) AS Drivers_Setup_Active, " +
                $"(SELECT COUNT(DISTINCT LoadTruck) FROM tblLoads1 WHERE LoadThisCo = @mcNumber AND Stop1_Date BETWEEN {firstAndLastDayLastMonth}) AS Trucks_With_Loads," +
                $"(SELECT COUNT(TrNumber) FROM tblTrucks WHERE TrMC = @mcNumber AND ((TrEndDate IS NULL AND (TrStartDate < '{today.ToString("yyyy-MM-01")}' OR TrStartDate IS NULL)) OR (TrEndDate BETWEEN {firstAndLastDayLastMonth}))) AS Trucks_Setup_Active";

            DataTable feeBasis = get_dt_with_parameters(statement, new Dictionary<string, object>() { { "@mcNumber", Helper.carrier.Item1 } });

            // Produces one fee per count column, in column order. A fixed total fee wins; next
            // comes a fixed base plus count times the per-unit fee. Otherwise the tier is 50 for
            // 1–5 units, 100 for 6–14 and 150 for 15 or more, plus count times the per-unit fee.
            // For example, 7 units at 5 cost 100 + 35 = 135.
            var invoiceAmounts = (from dcol in feeBasis.Columns.Cast<DataColumn>()
                                  where dcol.ColumnName != "Title"
                                  let countAndColumn = new {
                                      _dCol = dcol,
                                      _count = Convert.ToInt32(feeBasis.Rows[0][dcol].ToString())
                                  }
                                  select countAndColumn != null
                         ? fixed_total_monthly_fee > -1d
                            ? fixed_total_monthly_fee
                            : fixed_base_monthly_fee > -1d
                                ? fixed_base_monthly_fee + ((countAndColumn._count) * per_driver_or_truck_fee)
                                : ((countAndColumn._count > 14 ? 150 : countAndColumn._count > 5 ? 100 : countAndColumn._count > 0 ? 50 : 0) + (countAndColumn._count * per_driver_or_truck_fee))
                         : 0d).ToList();

            // A fixed safety fee wins. Next comes count times the per-unit safety fee, and
            // otherwise count times 55.
            var safetyAmounts = (from dCol in feeBasis.Columns.Cast<DataColumn>()
                                 where dCol.ColumnName != "Title"
                                 let countAndCOlumn = new
                                 {
                                     _dCol = dCol,
                                     _count = Convert.ToInt32(feeBasis.Rows[0][dCol].ToString())
                                 }
                                 select countAndCOlumn != null
                                 ? fixed_safety_fee > -1
                                    ? fixed_safety_fee
                                    : per_driver_safety_fee > -1
                                        ? countAndCOlumn._count * per_driver_safety_fee
                                        : countAndCOlumn._count * 55
                                 : 0d
                                 ).ToList();
            // Indexes 0–3 line up with the four count columns that follow Title. Adding a count
            // column to the query means extending these rows as well.
            feeBasis.Rows.Add("Invoicing", invoiceAmounts[0], invoiceAmounts[1], invoiceAmounts[2], invoiceAmounts[3]);
            if (hasSafety)
            {
                feeBasis.Rows.Add("Safety", safetyAmounts[0], safetyAmounts[1], safetyAmounts[2], safetyAmounts[3]);
            }

            bal.dt_Fees_Subscriptions = dt_subs;
            bal.dt_Fees_Billable = feeBasis;
            return bal;
        }

        /// <summary>
        /// Binds each dictionary entry by name, so the keys must include the @ prefix.
        /// MySqlDataAdapter.Fill opens and closes the connection itself. Errors reach the caller.
        /// </summary>
        private static DataTable get_dt_with_parameters(string statement, Dictionary<string, object> parameters)
        {
            DataTable dt = new DataTable();
            // Errors are passed on to the caller.
            using (MySqlConnection dbConnection = new MySqlConnection(Helper.ConnectionString))
            using (MySqlCommand command = new MySqlCommand(statement, dbConnection))
            {
                try
                {
                    foreach (var p in parameters)
                    {
                        command.Parameters.AddWithValue(p.Key, p.Value);
                    }
                    using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
                    {
                        adapter.Fill(dt);
                    }
                }
                catch (Exception ex) { throw; }
            }
            return dt;
        }

        /// <summary>
        /// Reads the newest rows by MC number only and returns the latest RunningBalance; a
        /// positive value is owed. As a side effect, it updates the two static fields when any row
        /// exists.
        /// </summary>
        public static double AmountOverDue()
        {
            double returnValue = 0;

            List<CustomerTransactions> ltList = CustomerTransactions.last_running_balance("", Helper.carrier.Item1);
            if (ltList != null && ltList.Count > 0)
            {
                var lt = ltList.FirstOrDefault();
                returnValue = (lt != null) ? lt.RunningBalance : 0;

                // The list is ordered newest first, so the first match is the most recent fee
                // charge within the 250 rows.
                var fee = ltList.Where(a => a.ChartOfAccount == "1001 - Fee Charged").FirstOrDefault();
                CustomerTransactions.lastAccountCharge = fee != null ? fee.Amount : 0;
                CustomerTransactions.CurrentBalance = returnValue;
            }
            
            return returnValue;
        }
        private static string fee_received_gl_code = "1002 - Fee Received";
        /// <summary>
        /// Records a payment as a negative ledger amount. For example, with a latest balance of
        /// 120, paying 50 stores -50 and a running balance of 70. The Transaction is returned
        /// whether or not the insert reports a row.
        /// </summary>
        public static Transaction PayAccount(DateTime _date, double amount, string mcNumber, string reference, string description, string acc_number, string subscription_id, string gl_code, string billing_acc_number = "")
        {
            // Accepts only amounts above 0 and up to 10000. The upper bound is checked first.
            if (amount > 10000) { throw new ArgumentOutOfRangeException("amount", "Amount must be less than $ 10,000.01"); }
            if (amount <= 0) { throw new InvalidOperationException("Cannot pay a negative or $0.00 amount"); }

            var authDetails = new List<authorizations>();
            
            authDetails = get_authorization(mcNumber);
            // When an authorization is found, its account numbers always replace the ones the
            // caller passed, even when those were not blank.
            if (authDetails.Count > 0)
            {
                billing_acc_number = authDetails[0].account_number_billing;
                acc_number = authDetails[0].account_number;
            }

            double input_amount = amount * -1;
            var transact = new Transaction(_date, reference, description, input_amount, mcNumber, acc_number, subscription_id, gl_code, billing_acc_number);

            // If the account number is still blank, last_running_balance falls back to matching by
            // MC number alone.
            List<CustomerTransactions> last_running_balance_list = last_running_balance(acc_number, mcNumber);
            transact.StartingBalance = last_running_balance_list.Count > 0 ? last_running_balance_list[0].RunningBalance : 0d;

            enterTransaction(transact);
            return transact;
        }
        /// <summary>
        /// Records a charge as a positive ledger amount. Unlike PayAccount, the caller's account
        /// number is kept, and the authorization is read only to fill a blank billing account.
        /// </summary>
        public static Transaction ChargeAccount(DateTime _date, double amount, string mcNumber, string reference, string description, string acc_number, string subscription_id, string gl_code, string billing_acc_number = "")
        {
            if (amount > 10000) { throw new ArgumentOutOfRangeException("amount", "Amount must be less than $ 10,000.01"); }
            if (amount <= 0) { throw new InvalidOperationException("Cannot charge a negative or $0.00 amount"); }

            var authDetails = new List<authorizations>();
            if(String.IsNullOrWhiteSpace(billing_acc_number))
            {
                authDetails = get_authorization(mcNumber);
                // With no authorization found, the billing account falls back to the regular
                // account number.
                billing_acc_number = authDetails.Count > 0 ? authDetails[0].account_number_billing : acc_number;
            }

            var transact = new Transaction(_date, reference, description, amount, mcNumber, acc_number, subscription_id, gl_code, billing_acc_number);

            List<CustomerTransactions> last_running_balance_list = last_running_balance(acc_number, mcNumber);
            transact.StartingBalance = last_running_balance_list.Count > 0 ? last_running_balance_list[0].RunningBalance : 0d;

            enterTransaction(transact);
            return transact;
        }
        /// <summary>
        /// Filled by Dapper from the joined SELECT * in get_authorization. The aliases
        /// account_number, account_number_billing and carrier_email map onto the matching
        /// properties. Most values arrive as strings.
        /// </summary>
        public class authorizations
        {
            public string AuthorizedMCID { get; set; }
            public string MC_Number { get; set; }
            public string MC_Status { get; set; }
            public string MC_CompanyName { get; set; }
            public string Monthly_Fee { get; set; }
            public string Last_Pmt_Date { get; set; }
            public string Start_Date { get; set; }
            public string Past_Due_Amount { get; set; }
            public string Last_Pmt_Amount { get; set; }
            public string Monthly_Fee_PerTruck { get; set; }
            public string trialExpires { get; set; }
            public string TBYB { get; set; }//to be your billing MC, for companies that take over the payment instead of the driver
            public string PromoCode { get; set; }
            public string promotionExpires { get; set; }

            //New fixed monthly payment feature starts here
            public string fixedMonthlyPmt { get; set; }
            public string fixedMonthlyPmtAmount { get; set; }
            public string fixedMonthlyPmtAmount_Base { get; set; }
            public string fixedMonthlyPmtAmount_Safety { get; set; }
            public string fixedMonthlyPmtAmount_Safety_PerTruckOrDriver { get; set; }
            public string fee_By_Truck_Or_Driver_Invoicing { get; set; }
            public string fee_By_Truck_Or_Driver_Safety { get; set; }
            public double fee_By_Profit_Share { get; set; }
            public string Pmt_Block { get; set; }
            public DateTime Pmt_Block_Date { get; set; }
            public string twilio_phones { get; set; }

            public string RegCode { get; set; }
            public string account_number { get; set; }

            //When a customer is moved to a billing account that is not the same that they are using for invoicing, this will need
            //to be set to the billing account number
            public string account_number_billing { get; set; }
            public string carrier_email { get; set; }
        }
        /// <summary>
        /// Returns an empty list, without querying, when both arguments are blank. A non-blank MC
        /// number takes precedence over the company name, which is matched as a substring. The
        /// inner joins leave out carriers without a reg code or company row. Errors are swallowed
        /// and give an empty list, which callers treat as no authorization.
        /// </summary>
        public static List<authorizations> get_authorization(string mc_number = "", string companyName = "")
        {
            List<authorizations> authDetails = new List<authorizations>();
            if(String.IsNullOrWhiteSpace(mc_number) && String.IsNullOrWhiteSpace(companyName))
            {
                return authDetails;
            }
            using (IDbConnection dbConnection = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (dbConnection.State == ConnectionState.Closed)
                    {
                        dbConnection.Open();
                    }
                    // IN(@mc_number) binds one string, so it matches exactly one MC number; a
                    // comma-separated value is compared as a single value.
                    string statement = $@"SELECT * , RegCode,AccountNumber AS account_number,BillingAccountNumber AS account_number_billing,CoEmail AS carrier_email FROM tblAuthorizedMC INNER JOIN tblRegCodes ON tblAuthorizedMC.MC_Number = MC INNER JOIN tblThisCo ON tblAuthorizedMC.MC_Number = tblThisCo.MC_Number WHERE {(!String.IsNullOrWhiteSpace(mc_number)?"tblAuthorizedMC.MC_Number IN(@mc_number)":"MC_CompanyName LIKE CONCAT('%', @companyName, '%')")}";
                    authDetails = dbConnection.Query<authorizations>(statement, new { mc_number, companyName }, commandType:CommandType.Text).ToList();
                }
                catch (Exception ex) { }
            }
            return authDetails;
        }

        /// <summary>
        /// Holds the inputs and outputs of a monthly fee calculation. Property names must match the
        /// SQL aliases and DataRow column names, because Dapper and the indexer both map by name.
        /// </summary>
        public class CalculateMonthlyFee
        {
            public string MC_Number { get; set; } = "010101";
            public string Account { get; set; } = "ELNEBEX-10001000";
            public string BillingAccount { get; set; } = "ELNEBEX-10001000";
            public int DriversActive { get; set; } = 1;
            public int DriversWithLoads { get; set; } = 1;
            public int DriversFMCSA { get; set; } = 1;
            public int TrucksActive { get; set; } = 1;
            public int TrucksWithLoads { get; set; } = 1;
            public int TrucksFMCSA { get; set; } = 1;
            public string CountTrucksOrDrivers { get; set; } = "Drivers";
            public string CountBasis { get; set; } = "Max Count";
            /// <summary>
            /// The -10 defaults are below the -1 threshold used in CalculateFee, so both fixed
            /// plans start switched off.
            /// </summary>
            public double FixedTotalMonthlyFee { get; set; } = -10;
            public double FixedBasePerMCMonthlyFee { get; set; } = -10;
            public double PerDriverMonthlyFee { get; set; } = 5;
            public double PerTruckMonthlyFee { get; set; } = 5;
            public string FixedTotalMonthlyFeePlan { get; set; } = "No";
            public DateTime PromotionExpiryDate { get; set; }
            public int BillUnitCount { get; set; } = 1;
            public double BillAmount { get; set; } = 55;
            public string BillYearMonth { get; set; } = "202208";
            /// <summary>
            /// Gets or sets a property by its exact, case-sensitive name using reflection. An
            /// unknown name makes GetProperty return null, and the call then throws
            /// NullReferenceException.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
            /// <summary>
            /// Each key is the lowest unit count for its tier. CalculateFee carries each tier
            /// forward until the next key.
            /// </summary>
            public static Dictionary<int, double> FeeTable()
            {
                return new Dictionary<int, double>() { { 1, 50 }, { 6, 100 }, { 15, 150 } };
            }
            /// <summary>
            /// Takes its input from one of three sources: a DataRow, a ready FeeInput, or a lookup
            /// by MC number and date when both of those are null. Returns the fee, the unit count
            /// and the object that holds both.
            /// </summary>
            public static (double, int, CalculateMonthlyFee) CalculateFee(string MC_Number, string date, CalculateMonthlyFee FeeInput, Dictionary<int, double> feeSchedule, DataRow dataRow)
            {
                double feeAmount = 0;
                int unitCount = 0;
                double feeTable = 50;

                CalculateMonthlyFee result = new CalculateMonthlyFee() { MC_Number = "1", CountBasis = "Max Count", CountTrucksOrDrivers = "Drivers" };

                if (FeeInput == null && (!String.IsNullOrWhiteSpace(MC_Number)) && dataRow == null)
                {
                    // A date that does not parse falls back to a fixed default date, so the month
                    // filters then match that month.
                    string salesYearMonth = (DateTime.TryParse(date, out DateTime mD) ? mD : new DateTime(2000, 1, 1)).ToString("yyyy-MM-dd");
                    string statement = "SELECT MC_Number,(SELECT AccountNumber FROM tblRegCodes WHERE MC = tblAuthorizedMC.MC_Number) AS Account,(SELECT BillingAccountNumber FROM tblRegCodes WHERE MC = tblAuthorizedMC.MC_Number) AS BillingAccount,(SELECT COUNT(DriverNumber) FROM tblDrivers WHERE MC_Number = @MC_Number AND EndDate IS NULL) AS DriversActive,(SELECT COUNT(DISTINCT LoadDriver1) FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND EXTRACT(YEAR_MONTH FROM LoadDate) = EXTRACT(YEAR_MONTH FROM @SalesDate)) AS DriversWithLoads,(SELECT NumberOfDrivers FROM tblThisCo WHERE MC_Number = @MC_Number) AS DriversFMCSA,(SELECT COUNT(TrNumber) FROM tblTrucks WHERE TrMC = @MC_Number AND TrEndDate IS NULL) AS TrucksActive,(SELECT COUNT(DISTINCT LoadTruck) FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND EXTRACT(YEAR_MONTH FROM LoadDate) = EXTRACT(YEAR_MONTH FROM @SalesDate)) AS TrucksWithLoads,(SELECT NumberOfTrucks FROM tblThisCo WHERE MC_Number = @MC_Number) AS TrucksFMCSA,fee_By_Truck_Or_Driver_Invoicing AS CountTrucksOrDrivers,count_calculation_basis_to_use AS CountBasis,fixedMonthlyPmtAmount AS FixedTotalMonthlyFee,fixedMonthlyPmtAmount_Base AS FixedBasePerMCMonthlyFee,Monthly_Fee_PerTruck AS PerDriverMonthlyFee,Monthly_Fee_PerTruck AS PerTruckMonthlyFee,fixedMonthlyPmt AS FixedTotalMonthlyFeePlan,promotionExpires AS PromotionExpiryDate FROM tblAuthorizedMC WHERE MC_Number = @MC_Number";
                    using (IDbConnection dbConnection = new MySqlConnection(Helper.ConnectionString))
                    {
                        try
                        {
                            if (dbConnection.State == ConnectionState.Closed)
                            {
                                dbConnection.Open();
                            }
                            FeeInput = dbConnection.Query<CalculateMonthlyFee>(statement, new { MC_Number, SalesDate = salesYearMonth }, commandType:CommandType.Text).ToList().FirstOrDefault();
                        }
                        catch (Exception ex) { }
                    }
                }
                // With no data, the result is a fee of 0, a count of 0 and the default object.
                if ((FeeInput == null) && (dataRow == null))
                {
                    return (feeAmount, unitCount, result);
                }

                Dictionary<int, double> unitCountTable = new Dictionary<int, double>();
                for (int i = 1; i < 1000; i++)
                {
                    var newFeeTable = feeSchedule.TryGetValue(i, out double scheduledFee) ? scheduledFee : -1;
                    feeTable = (newFeeTable != -1) ? newFeeTable : feeTable;
                    unitCountTable.Add(i, feeTable);
                }
                if (dataRow != null)
                {
                    // Each column is copied into the property of the same name. The value is
                    // converted according to the type of that property's current value, and text
                    // that fails to parse becomes 0 or a default DateTime. A column with no
                    // matching property throws.
                    foreach (DataColumn r in dataRow.Table.Columns)
                    {
                        string propertyType = result[r.ColumnName].GetType().Name;
                        if (propertyType.ToLower().Contains("int")) { result[r.ColumnName] = (int.TryParse(dataRow[r.ColumnName].ToString(), out int i) ? i : 0); }
                        else if (propertyType.ToLower().Contains("double")) { result[r.ColumnName] = (double.TryParse(dataRow[r.ColumnName].ToString(), out double i) ? i : 0); }
                        else if (propertyType.ToLower().Contains("date")) { result[r.ColumnName] = (DateTime.TryParse(dataRow[r.ColumnName].ToString(), out DateTime i) ? i : new DateTime()); }
                        else if (propertyType.ToLower().Contains("decimal")) { result[r.ColumnName] = (decimal.TryParse(dataRow[r.ColumnName].ToString(), out decimal i) ? i : decimal.Zero); }
                        else { result[r.ColumnName] = dataRow[r.ColumnName].ToString(); }
                    }
                }
                else
                {
                    // FeeInput itself is used from here on, so the caller's object is changed and
                    // returned.
                    result = FeeInput;
                }
                // Chooses the unit count from the basis and the unit type. For example, with Max
                // Count and Drivers, counts of 4 active, 7 listed and 3 with loads give 7. A basis
                // or unit type that matches none of these leaves the count at 0.
                if (result.CountBasis == "Max Count")
                {
                    if (result.CountTrucksOrDrivers == "Drivers")
                    {
                        unitCount = new List<int> { result.DriversActive, result.DriversFMCSA, result.DriversWithLoads }.Max();
                    }

                    if (result.CountTrucksOrDrivers == "Trucks")
                    {
                        unitCount = new List<int> { result.TrucksActive, result.TrucksFMCSA, result.TrucksWithLoads }.Max();
                    }
                }
                else if (result.CountBasis == "From FMCSA")
                {
                    if (result.CountTrucksOrDrivers == "Drivers")
                    {
                        unitCount = result.DriversFMCSA;
                    }
                    if (result.CountTrucksOrDrivers == "Trucks")
                    {
                        unitCount = result.TrucksFMCSA;
                    }
                }
                else if (result.CountBasis == "Active")
                {
                    if (result.CountTrucksOrDrivers == "Drivers")
                    {
                        unitCount = result.DriversActive;
                    }
                    if (result.CountTrucksOrDrivers == "Trucks")
                    {
                        unitCount = result.TrucksActive;
                    }
                }
                else if (result.CountBasis == "With Loads")
                {
                    if (result.CountTrucksOrDrivers == "Drivers")
                    {
                        unitCount = result.DriversWithLoads;
                    }
                    if (result.CountTrucksOrDrivers == "Trucks")
                    {
                        unitCount = result.TrucksWithLoads;
                    }
                }

                // A promotion applies when its expiry is after today, or when it is before the
                // fixed cutoff. The second case covers an unset expiry, whose value is the default
                // DateTime.
                bool promotionApplies = (result.PromotionExpiryDate > DateTime.Today) || (result.PromotionExpiryDate < new DateTime(2000, 1, 1));

                // With 7 units at 5 each, no fixed plan gives 100 + 35 = 135, and a fixed base of
                // 20 gives 20 + 35 = 55. The queries fill PerDriverMonthlyFee and
                // PerTruckMonthlyFee from the same column.
                if (result.FixedTotalMonthlyFee > -1 && result.FixedTotalMonthlyFeePlan == "Yes" && promotionApplies)
                {
                    feeAmount = result.FixedTotalMonthlyFee;
                }
                else if (result.FixedBasePerMCMonthlyFee > -1 && promotionApplies)
                {
                    feeAmount = result.FixedBasePerMCMonthlyFee + (unitCount * result.PerDriverMonthlyFee);
                }
                else
                {
                    feeAmount = (unitCountTable.TryGetValue(unitCount, out double tableFee) ? tableFee : 150) + (unitCount * result.PerDriverMonthlyFee);
                }

                result.BillAmount = feeAmount;
                result.BillUnitCount = unitCount;
                if (!string.IsNullOrWhiteSpace(date)) { result.BillYearMonth = DateTime.Parse(date).ToString("yyyyMM"); }
                return (feeAmount, unitCount, result);
            }
            /// <summary>
            /// Runs one query covering all authorized carriers, or only the listed ones, and passes
            /// each row through CalculateFee using FeeTable. Each result is stamped with the
            /// requested month.
            /// </summary>
            public static List<CalculateMonthlyFee> monthlyFees(string date_time_input, string mcNumbersCommaSeparated = "")
            {
                DataTable dt_input = new DataTable();
                List<CalculateMonthlyFee> fees = new List<CalculateMonthlyFee>();
                string debug = "";

                // The parsed date is formatted before being placed into the SQL text, so the text
                // is always a yyyy-MM-dd value.
                string salesYearMonth = (DateTime.TryParse(date_time_input, out DateTime mD) ? mD : new DateTime(2000, 1, 1)).ToString("yyyy-MM-dd");
                string statement = $"SELECT tblAuthorizedMC.MC_Number,(SELECT AccountNumber FROM tblRegCodes WHERE MC = tblAuthorizedMC.MC_Number) AS Account,(SELECT BillingAccountNumber FROM tblRegCodes WHERE MC = tblAuthorizedMC.MC_Number) AS BillingAccount,(SELECT COUNT(DriverNumber) FROM tblDrivers WHERE tblDrivers.MC_Number = tblAuthorizedMC.MC_Number AND EndDate IS NULL) AS DriversActive,(SELECT COUNT(DISTINCT LoadDriver1) FROM tblLoads1 WHERE LoadThisCo = tblAuthorizedMC.MC_Number AND EXTRACT(YEAR_MONTH FROM LoadDate) = EXTRACT(YEAR_MONTH FROM '{salesYearMonth}')) AS DriversWithLoads,(SELECT NumberOfDrivers FROM tblThisCo WHERE tblThisCo.MC_Number = tblAuthorizedMC.MC_Number) AS DriversFMCSA,(SELECT COUNT(TrNumber) FROM tblTrucks WHERE TrMC = tblAuthorizedMC.MC_Number AND TrEndDate IS NULL) AS TrucksActive,(SELECT COUNT(DISTINCT LoadTruck) FROM tblLoads1 WHERE LoadThisCo = tblAuthorizedMC.MC_Number AND EXTRACT(YEAR_MONTH FROM LoadDate) = EXTRACT(YEAR_MONTH FROM '{salesYearMonth}')) AS TrucksWithLoads,(SELECT NumberOfTrucks FROM tblThisCo WHERE tblThisCo.MC_Number = tblAuthorizedMC.MC_Number) AS TrucksFMCSA,fee_By_Truck_Or_Driver_Invoicing AS CountTrucksOrDrivers,count_calculation_basis_to_use AS CountBasis,fixedMonthlyPmtAmount AS FixedTotalMonthlyFee,fixedMonthlyPmtAmount_Base AS FixedBasePerMCMonthlyFee,Monthly_Fee_PerTruck AS PerDriverMonthlyFee,Monthly_Fee_PerTruck AS PerTruckMonthlyFee,fixedMonthlyPmt AS FixedTotalMonthlyFeePlan,promotionExpires AS PromotionExpiryDate FROM tblAuthorizedMC WHERE MC_Status = 'Authorized' GROUP BY tblAuthorizedMC.MC_Number";

                var mcParameters = new Dictionary<string, object>();
                // Each comma-separated value gets its own parameter, @mc0, @mc1 and so on, without
                // trimming. For example, "123,456" becomes IN(@mc0,@mc1). The Replace depends on "
                // GROUP BY " appearing exactly once in the statement.
                if (mcNumbersCommaSeparated != "")
                {
                    var mcNumbers = mcNumbersCommaSeparated.Split(',');
                    var mcParameterNames = new List<string>();
                    for (int i = 0; i < mcNumbers.Length; i++)
                    {
                        string name = "@mc" + i;
                        mcParameterNames.Add(name);
                        mcParameters.Add(name, mcNumbers[i]);
                    }
                    statement = statement.Replace(" GROUP BY ", " AND tblAuthorizedMC.MC_Number IN(" + string.Join(",", mcParameterNames) + ") GROUP BY ");
                }

                dt_input = get_dt_with_parameters(statement, mcParameters);

                foreach (DataRow r in dt_input.AsEnumerable())
                {
                    var rx = CalculateFee("", "", null, FeeTable(), r);
                    debug += string.Format("MC {0}  Unit Count {1}   Unit Name {2}   Bill Amount   {3}\n", new object[]{ rx.Item3.MC_Number, rx.Item2, rx.Item3.CountTrucksOrDrivers, rx.Item1 });
                    // Required because CalculateFee receives an empty date and so leaves its
                    // default BillYearMonth.
                    rx.Item3.BillYearMonth = DateTime.Parse(salesYearMonth).ToString("yyyyMM");
                    fees.Add(rx.Item3);
                }
                return fees;
            }
        }
        /// <summary>
        /// Lists the drivers and trucks whose MonthsActive text contains YearMonth as a substring,
        /// so YearMonth must use the stored format. UNION removes duplicate rows. Errors give an
        /// empty list.
        /// </summary>
        public static List<GET_UNIT_COUNT> getUnitCount(string MC, string YearMonth)
        {
            List<GET_UNIT_COUNT> listCounts = new List<GET_UNIT_COUNT>();
            string statement = "SELECT CONCAT_WS(' - ',DriverNumber,FullName) AS UnitName,'Driver' AS Dept,@YearMonth AS YearAndMonth " +
                " FROM tblDrivers WHERE MonthsActive LIKE CONCAT('%',@YearMonth,'%') " +
                " AND MC_Number = @MC_Number UNION SELECT CONCAT_WS(' - ', TrNumber,CONCAT_WS(' ',TrYear,TrMake,TrModel,TrVIN)),'Truck',@YearMonth FROM tblTrucks WHERE MonthsActive LIKE CONCAT('%',@YearMonth,'%') " +
                " AND TrMC = @MC_Number";

            try
            {
                listCounts = DapperAccess.getDataSimpleMySQL<GET_UNIT_COUNT, object>(statement, new { MC_Number = MC, YearMonth });
            }
            catch { }
            return listCounts;
        }
        /// <summary>
        /// Filled from the aliases UnitName, Dept and YearAndMonth in getUnitCount; the truck rows
        /// take the driver rows' column names.
        /// </summary>
        public class GET_UNIT_COUNT
        {
            public string YearAndMonth { get; set; }
            public string UnitName { get; set; }
            public string Dept { get; set; }
        }

        /// <summary>
        /// An in-memory ledger entry. Month, Quarter and Year come from Date, and RunningBalance is
        /// StartingBalance plus Amount, so set StartingBalance before inserting.
        /// </summary>
        public class Transaction
        {
            public DateTime Date { get; set; }
            public string Reference { get; set; }
            public string Description { get; set; }
            public double Amount { get; set; }
            public string MC_Number { get; set; }
            public string Account_Number { get; set; }
            public string Billing_Account_Number { get; set; }
            public string Subscription_ID { get; set; }
            public int Month { get => Date.Month; }
            /// <summary>
            /// Divides the months into three-month blocks; for example, month 8 falls in quarter 3
            /// and month 10 in quarter 4.
            /// </summary>
            public int Quarter { get 
                { 
                    if(Date.Month <= 9)
                    {
                        if(Date.Month <= 6)
                        {
                            if(Date.Month <= 3)
                            {
                                return 1;
                            }
                            else
                            {
                                return 2;
                            }
                        }
                        else
                        {
                            return 3;
                        }
                    }
                    else
                    {
                        return 4;
                    }
                } 
            }
            public int Year { get => Date.Year; }
            public double StartingBalance { get; set; }
            public double RunningBalance { get => StartingBalance + Amount; }
            public string ChartOfAccount { get; set; } = "101";
            /// <summary>
            /// Accepts a date and an amount of any type through their text. A date that does not
            /// parse becomes the default DateTime. The amount has "$" removed and is trimmed, so "$
            /// 12.50" gives 12.5; text that does not parse gives 0. A null date or amount throws.
            /// gl_code always replaces the "101" initial value.
            /// </summary>
            public Transaction(object _date, string reference, string description, object amount, string mcNumber, string accountNumber = "", string subscriptionID = "", string gl_code = "1002 - Fee Received", string billingAccountNumber = "")
            {
                DateTime _Date = DateTime.TryParse(_date.ToString(), out DateTime m) ? m : new DateTime();
                double _Amount = double.TryParse(amount.ToString().Replace("$", "").Trim(), out double h) ? h : 0d;
                this.Date = _Date;
                this.Reference = reference;
                this.Description = description;
                this.Amount = _Amount;
                this.MC_Number = mcNumber;
                this.Account_Number = accountNumber;
                this.Billing_Account_Number = billingAccountNumber;
                this.Subscription_ID = subscriptionID;
                this.ChartOfAccount = gl_code;
            }
        }
    }
}
