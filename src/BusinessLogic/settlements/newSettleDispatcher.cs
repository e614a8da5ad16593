/*
 * Builds a dispatcher's pay settlement from MySQL data and renders it as a PDF statement.
 * dispatcherSettlement runs four Dapper queries to fill the staff record, the unsettled loads, the
 * open expense rows and past statement documents. The aggregate properties sum those lists, and
 * the payable ones count only rows whose Select flag is set. settleDispatcherDocument reads the
 * same object plus a caller-supplied Carrier in companyInfo. Its statePreviewOrEmailOrFinalize
 * text decides whether the run only writes a draft, also emails it, or also records a payment,
 * marks loads and expense rows as settled and can print a check. dispatcherSettlement never sets
 * companyInfo, so the caller must assign it before asking for the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.BusinessLogic.Expenses;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.time_settings;
using Dapper;
using System.ComponentModel;
using ELNEBEX.BusinessLogic.formats;
using Syncfusion.WinForms.DataGrid;

namespace ELNEBEX.BusinessLogic.settlements
{
    /// <summary>
    /// Holds one dispatcher's settlement data: the staff record, candidate loads and expenses, and
    /// earlier statement documents. dispatcherSettlement fills it, and settleDispatcherDocument
    /// reads it and, on a finalized run, also changes its Expenses list.
    /// </summary>
    public class newSettleDispatcher
    {
        /// <summary>
        /// One unsettled load row. Dapper fills it by matching the column aliases in loadsQuery to
        /// these property names, so renaming a property or an alias without the other leaves that
        /// value at its default.
        /// </summary>
        public class dispatcherSettleLoads
        {
            /// <summary>
            /// Placeholder text for grid action columns. No query returns these columns, so they
            /// keep the initializer text.
            /// </summary>
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            /// <summary>
            /// Read-only and separate from Select. The totals and the PDF filter on Select, not on
            /// this value.
            /// </summary>
            public bool Selected { get { return _select; } }
            public string LoadID { get; set; }
            /// <summary>
            /// Starts false after dispatcherSettlement, because loadsQuery returns no Select
            /// column. A caller must tick loads before they appear in any payable total, in the
            /// PDF, or in the finalize updates.
            /// </summary>
            public bool Select { get; set; }
            /// <summary>
            /// Holds LoadDate and LoadLastStopDate as MM/dd/yyyy joined by " - ". CONCAT_WS skips a
            /// NULL argument, so a load with no last stop date shows only its first date.
            /// </summary>
            public string Load_Dates { get; set; }
            public string Load_Number { get; set; }
            public string Broker_Name { get; set; }
            public string Pick_Up { get; set; }
            /// <summary>
            /// Holds LoadLastDelivery, or when that is NULL the highest-numbered filled stop. See
            /// loadEarliestDelOrRetTruckDate.
            /// </summary>
            public string Delivery { get; set; }
            public string Driver { get; set; }
            public double Empty_Miles { get; set; }
            public double Load_Amount { get; set; }
            public double Load_Detention { get; set; }
            public double Load_TONU { get; set; }
            /// <summary>
            /// Holds LoadAmount + LoadDetention + LoadTONU, with each NULL read as 0. For example,
            /// 2000 + 150 + NULL gives 2150.
            /// </summary>
            public double Load_Total { get; set; }
            public string Invoice_Number { get; set; }
            public double Invoice_Amount { get; set; }
            /// <summary>
            /// Holds LoadDispatchFee as stored. It is multiplied directly into Net_To_Dispatcher
            /// and printed unformatted in the PDF's Percent Pay column, so a stored 0.1 gives a
            /// tenth of Load_Total and shows as "0.1".
            /// </summary>
            public double Dispatch_Percent { get; set; }
            /// <summary>
            /// Holds Load_Total × LoadDispatchFee, computed in SQL. For example, 2150 × 0.1 = 215.
            /// This is the per-load amount that every payable total and each posted settle row
            /// uses.
            /// </summary>
            public double Net_To_Dispatcher { get; set; }
            /// <summary>
            /// Feeds the PDF's Load Date column through ToString and dateFormat_to_display.
            /// loadsQuery also sorts on it, oldest first.
            /// </summary>
            public DateTime LoadDate { get; set; }
            private bool _select = true;
        }
        /// <summary>
        /// One open expense or claim line, either read from tblDispatcherAndOwnerSettle or built in
        /// code, such as the processing fee row.
        /// </summary>
        public class dispatcherSettleExpenses
        {
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            /// <summary>
            /// Defaults to true, because expensesQuery returns no Select column. Every fetched row
            /// therefore counts toward the payable totals until a caller clears it.
            /// </summary>
            public bool Select { get; set; } = true;
            /// <summary>
            /// Holds the date as text. Rows from expensesQuery arrive as MM/dd/yyyy, while the
            /// processing fee row is set as yyyy-MM-dd.
            /// </summary>
            public string Date { get; set; }
            public string Expense { get; set; }
            /// <summary>
            /// Comes from the Deduction column and is subtracted from pay. With Amount 50 and
            /// Claims 20, the row lowers net pay by 30.
            /// </summary>
            public double Amount { get; set; }
            /// <summary>
            /// Comes from the Payable column and is added back to pay.
            /// </summary>
            public double Claims { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_Location { get; set; }
            public string ChartOfAccNumber { get; set; }
            /// <summary>
            /// Null or blank on rows built in code. At a "Finalized" run, rows with an ID are
            /// updated in place, and rows without one are inserted as new settle rows.
            /// </summary>
            public string DispatcherAndOwnerSettleID { get; set; }
            /// <summary>
            /// Converts Date for posting code-built rows. Blank or null text gives the fixed
            /// default set below. Other text goes through DateTime.Parse under the current culture,
            /// which throws on text it cannot read.
            /// </summary>
            public DateTime expenseDate
            {
                get
                {
                    DateTime temp_Date = new DateTime(2000, 01, 01);

                    if (!string.IsNullOrWhiteSpace(Date))
                    {
                        temp_Date = DateTime.Parse(Date);
                    }

                    return temp_Date;
                }
            }
        }
        /// <summary>
        /// One staff row from dispatcherQuery, plus the year-to-date figure that query computes in
        /// a subquery.
        /// </summary>
        public class dispatcherInfo
        {
            public string StaffID { get; set; }
            public string sStaffNumber { get; set; }
            public string sFirstName { get; set; }
            public string sLastName { get; set; }
            /// <summary>
            /// Joins first and last name with one space. A missing part leaves just the other name
            /// and the space.
            /// </summary>
            public string sFullName { get { return this.sFirstName + " " + this.sLastName; } }
            public string sPhone { get; set; }
            public string sEmailAddress { get; set; }
            public string sAddressSingleLine { get; set; }
            public string sEndDate { get; set; }
            public string sStaffWorkEmail { get; set; }
            public double sStaffPayPercent { get; set; }
            public string sStaffPayPlan { get; set; }
            public double sStaffSalary { get; set; }
            public double sStaffHourlyRate { get; set; }
            /// <summary>
            /// Returns "InActive" only when sEndDate parses to a date later than the fixed default.
            /// Unparseable text makes TryParse leave end_dt at DateTime.MinValue, so that staff
            /// member stays "Active".
            /// </summary>
            public string status
            {
                get
                {
                    string activeOrInActive = "Active";
                    if (!string.IsNullOrWhiteSpace(this.sEndDate))
                    {
                        DateTime end_dt;
                        DateTime.TryParse(this.sEndDate, out end_dt);
                        if (end_dt > new DateTime(2000, 1, 1))
                        {
                            activeOrInActive = "InActive";
                        }
                    }

                    return activeOrInActive;
                }
            }
            /// <summary>
            /// Holds this year's settled pay from query_YTD_gross. The statement prints it as Y-T-D
            /// Prior and adds the load payable to it for Y-T-D Current.
            /// </summary>
            public double dispCurrentYTD { get; set; }
            /// <summary>
            /// checkOrPmtNumber and paymentMethod are not selected by dispatcherQuery, so they keep
            /// whatever the caller sets. The Net Payable line prints both in parentheses whenever
            /// paymentMethod differs from the empty string.
            /// </summary>
            public string checkOrPmtNumber { get; set; }
            public string paymentMethod { get; set; }
        }
        /// <summary>
        /// One earlier statement document from tblTestDocs. Last_Settlement_Date reads the Doc_Date
        /// values.
        /// </summary>
        public class dispatcherSettlements
        {
            public string View { get; set; } = "<View>";
            public string Delete { get; set; } = "<Delete>";
            public string Doc_ID { get; set; }
            public string Doc_Name { get; set; }
            public DateTime Doc_Date { get; set; }
            public string Doc_Title { get; set; }
        }
        /// <summary>
        /// Holds grid placeholders and a document ID. dispatcherSettlement does not fill this type.
        /// </summary>
        public class dispatcherNotes
        {
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            public string Add_New { get; set; } = "<Add New>";
            public string Doc_ID { get; set; }
        }

        /// <summary>
        /// Carries the letterhead and run settings for settleDispatcherDocument. The initializers
        /// read Helper.carrier and other Helper members when the object is constructed, so those
        /// must already be populated.
        /// </summary>
        public class Carrier
        {
            public string companyName { get; set; } = Helper.carrier.Item7;
            public string companyAddress { get; set; } = Helper.carrier.Item4.compAddress + "\n" + Helper.carrier.Item4.compCityStateZip;
            /// <summary>
            /// companyCity, companyState and companyZip have no initializer. The PDF joins them on
            /// one line as "city, state zip", while companyAddress already carries compCityStateZip
            /// on its second line.
            /// </summary>
            public string companyCity { get; set; }
            public string companyState { get; set; }
            public string companyZip { get; set; }
            public string companyPhone { get; set; } = Helper.carrier.Item4.compPhone;
            public string companyEmail { get; set; } = Helper.carrier.Item4.compEmail;
            public string companyLogo { get; set; } = Helper.get_logo();
            public string reviewStamp { get; set; } = Helper.doc_Destination + "/1029/ReviewStamp.jpg";
            public string approvedStamp { get; set; } = Helper.doc_Destination + "/1029/ApprovedStamp.jpg";
            public string statementStartDate { get; set; }
            public string statementEndDate { get; set; }
            /// <summary>
            /// Matched three ways in settleDispatcherDocument. A case-sensitive
            /// Contains("Finalize") sets the Finalized title and file name. A case-insensitive
            /// "finalize" records the payment. An exact "Email" or "Finalized" sends mail, and
            /// "Finalized" alone also posts the settle rows. For example, "Finalized" passes all
            /// three tests, while "Finalize" records the payment without mailing or posting.
            /// </summary>
            public string statePreviewOrEmailOrFinalize { get; set; }
            public string statementNumber { get; set; }
            /// <summary>
            /// Overwritten by settleDispatcherDocument with the full path of the PDF it writes.
            /// </summary>
            public string statementAddress { get; set; }
            public string statementTempAddress { get; set; }
        }

        public dispatcherInfo dispatcher { get; set; }
        /// <summary>
        /// Not set by dispatcherSettlement. settleDispatcherDocument reads it at once, so a null
        /// value there ends in a NullReferenceException raised to the caller.
        /// </summary>
        public Carrier companyInfo { get; set; }
        public List<dispatcherSettleLoads> Loads { get; set; }
        public List<dispatcherSettleExpenses> Expenses { get; set; }
        public List<dispatcherSettlements> Settlements { get; set; }
        public List<dispatcherNotes> Notes { get; set; }

        /// <summary>
        /// Sums Net_To_Dispatcher over all loads, ticked or not. A null list gives 0.
        /// </summary>
        public double gross_income_amount
        {
            get
            {
                if (Loads != null)
                {
                    return Loads.Sum(a => a.Net_To_Dispatcher);
                }

                return 0;
            }
        }
        /// <summary>
        /// Counts all loads and returns the count as a double. A null list gives 0.
        /// </summary>
        public double gross_income_count
        {
            get
            {
                if (Loads != null)
                {
                    return Loads.Count();
                }

                return 0;
            }
        }
        /// <summary>
        /// Sums Net_To_Dispatcher over ticked loads only, so unticked loads drop out, unlike in
        /// gross_income_amount.
        /// </summary>
        public double gross_income_payable_amount
        {
            get
            {
                if (Loads != null)
                {
                    return Loads.Where(a => a.Select).Sum(a => a.Net_To_Dispatcher);
                }

                return 0;
            }
            set { amt = value; }
        }
        public double gross_income_payable_count
        {
            get
            {
                if (Loads != null)
                {
                    return Loads.Where(a => a.Select).Count();
                }

                return 0;
            }
        }

        /// <summary>
        /// Sums Amount (deductions) over every expense row, ignoring Select and Claims.
        /// </summary>
        public double gross_expense_amount
        {
            get
            {
                if (this.Expenses != null)
                {
                    return Expenses.Sum(a => a.Amount);
                }

                return 0;
            }
        }
        public double gross_expense_count
        {
            get
            {
                if (this.Expenses != null)
                {
                    return Expenses.Count();
                }

                return 0;
            }
        }

        /// <summary>
        /// Adds the ticked loads' dispatcher pay, then adds ticked claims and subtracts ticked
        /// deductions. For example, loads 215 + 185 = 400, claims 20 and deductions 50 give 400 +
        /// 20 − 50 = 370. settleDispatcherDocument computes the same figure as theAmount.
        /// </summary>
        public double gross_payable
        {
            get
            {
                double total_amt = 0;

                if (Loads != null)
                {
                    total_amt += Loads.Where(a => a.Select).Sum(a => a.Net_To_Dispatcher);
                }

                if (this.Expenses != null)
                {
                    total_amt += this.Expenses.Where(a => a.Select).Sum(a => a.Claims) - this.Expenses.Where(a => a.Select).Sum(a => a.Amount);
                }

                return total_amt;
            }
        }

        /// <summary>
        /// gross_expense_payable_amount and gross_expense_payable_count cover ticked expense rows
        /// only.
        /// </summary>
        public double gross_expense_payable_amount
        {
            get
            {
                if (this.Expenses != null)
                {
                    return this.Expenses.Where(a => a.Select).Sum(a => a.Amount);
                }

                return 0;
            }
        }
        public double gross_expense_payable_count
        {
            get
            {
                if (this.Expenses != null)
                {
                    return this.Expenses.Where(a => a.Select).Count();
                }

                return 0;
            }
        }


        /// <summary>
        /// Returns the newest Doc_Date. Without any settlements, it returns the first day of the
        /// month containing the day sixty days before now. OrderByDescending throws on a null
        /// Settlements list, which happens when dispatcherSettlement's queries failed before that
        /// list was set.
        /// </summary>
        public DateTime Last_Settlement_Date
        {
            get
            {
                var orderedDates_List = (Settlements.OrderByDescending(settle => settle.Doc_Date).Select(settle => settle.Doc_Date)).ToList();
                if (orderedDates_List.Count > 0)
                {
                    return orderedDates_List[0];
                }

                return new DateTime(DateTime.Now.AddDays(-60).Year, DateTime.Now.AddDays(-60).Month, 1);
            }
        }



        private double amt = 0;
        /// <summary>
        /// False when the staff query failed or matched no row, because dispatcher then stays null.
        /// </summary>
        public bool isFound { get { return dispatcher != null; } }

        /// <summary>
        /// Runs the staff, loads, expenses and settlements queries in that order on one connection
        /// and returns the filled object. Any exception is swallowed, so the lists that come after
        /// the failing query stay null. Callers should check isFound and the lists before going on.
        /// </summary>
        public static newSettleDispatcher dispatcherSettlement(string dispatcherNumber, string MC_Number)
        {
            var settleDispatcher = new newSettleDispatcher();

            // IFNULL takes LoadLastDelivery when present. Otherwise COALESCE returns the first
            // non-NULL stop scanning from Stop12 down, which is the last filled stop. For example,
            // with only Stop1 to Stop3 filled and no LoadLastDelivery, Delivery is Stop3.
            string loadEarliestDelOrRetTruckDate = "IFNULL(LoadLastDelivery,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1))";

            // Template for a staff lookup. Replace("*", "sStaffNumber") turns it into a one-column
            // subquery for the IN(...) filters, which reuse the same @MC_Number and
            // @dispatcherNumber parameters.
            var part_sStaffNumber = "select * from tblStaff WHERE MC_Number = @MC_Number AND sStaffNumber = @dispatcherNumber";

            #region selectQuerys
            // Sums, per row, Paid when Earned is 0 and Paid is positive, otherwise Earned. For
            // example, Earned 0 with Paid 300 counts 300, and Earned 250 with Paid 300 counts 250.
            // Only rows paid in the database's current year are included, and
            // SettleStatementAddress must be longer than 15 characters. A NULL sum becomes 0,
            // rounded to two places.
            var query_YTD_gross = "SELECT ROUND(IFNULL(SUM(CASE WHEN Earned = 0 AND Paid > 0 THEN Paid ELSE Earned END),0),2) AS YTD_Gross FROM tblDispatcherAndOwnerSettle WHERE MC_Number = @MC_Number AND IDNumber = @dispatcherNumber AND Department = '1015' AND YEAR(DatePaid) = YEAR(CURDATE()) AND LENGTH(SettleStatementAddress) > 15";

            // Embeds the YTD query as a scalar subquery named dispCurrentYTD. Only the first
            // returned row is used.
            var dispatcherQuery = "select StaffID,sStaffNumber,sFirstName,sLastName,sPhone,sEmailAddress,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,sStaffPayPercent,sStaffPayPlan,sStaffSalary,sStaffHourlyRate,(" + query_YTD_gross + ") AS dispCurrentYTD from tblStaff WHERE MC_Number = @MC_Number AND sStaffNumber = @dispatcherNumber ORDER BY sFirstName ASC";

            // Keeps only this company's loads for this dispatcher that have no
            // LoadDispatcherSettleDate yet. It also requires the RateConfirmation and BOL markers,
            // a driver, truck and dispatcher other than UNASSIGNED, and no cancellation. Rows come
            // oldest first, at most 8000. Finalizing sets LoadDispatcherSettleDate, which removes
            // a load from later runs.
            var loadsQuery = "select LoadID,CONCAT_WS(' - ',DATE_FORMAT(LoadDate, '%m/%d/%Y'),DATE_FORMAT(LoadLastStopDate, '%m/%d/%Y')) AS Load_Dates,LoadNumber AS Load_Number,LoadBroker AS Broker_Name,Stop1 AS Pick_Up," + loadEarliestDelOrRetTruckDate + " AS Delivery,LoadDriver1 AS Driver,LoadMappedDeadHeadMileage AS Empty_Miles,LoadInvoiceNumber AS Invoice_Number,LoadInvoiceAmount AS Invoice_Amount,IFNULL(LoadAmount,0) AS Load_Amount,IFNULL(LoadDetention,0) AS Load_Detention,IFNULL(LoadTONU,0) AS Load_TONU,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) AS Load_Total,LoadDispatchFee AS Dispatch_Percent,(IFNULL(LoadAmount,0) + IFNULL(LoadDetention,0) + IFNULL(LoadTONU,0)) * (LoadDispatchFee) AS Net_To_Dispatcher,LoadDispatcher,LoadDate from tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadDispatcher IN(" + part_sStaffNumber.Replace("*", "sStaffNumber") + ") AND LoadDispatcherSettleDate IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND NOT(LoadDriver1) = 'UNASSIGNED' AND NOT(LoadTruck) = 'UNASSIGNED' AND NOT(LoadDispatcher) = 'UNASSIGNED' AND Cancelled IS NULL ORDER BY LoadDate ASC LIMIT 8000";

            //additional expenses
            var expensesQuery = "select DispatcherAndOwnerSettleID,DATE_FORMAT(Date, '%m/%d/%Y') AS Date,LedgerAcc AS Expense,Payable AS Claims,Deduction AS Amount,Vendor_Name,Vendor_Location,ChartOfAccNumber FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN(" + part_sStaffNumber.Replace("*", "sStaffNumber") + ") AND Department = '1015' AND MC_Number = @MC_Number AND (DatePaid IS NULL OR LENGTH(DatePaid) < 4) AND (Payable <> 0 OR Deduction <> 0) ORDER BY Date ASC";

            //settlements
            var settlementsQuery = "select Doc_ID,Doc_Name,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,Doc_Title from tblTestDocs WHERE Doc_MC = @MC_Number AND OtherIDNumber IN(" + part_sStaffNumber.Replace("*", "sStaffNumber") + ") AND Doc_Dept = '1015' ORDER BY Doc_Date DESC";
            #endregion

            // Dapper binds the property names as @MC_Number and @dispatcherNumber in all four
            // queries. The expenses query picks rows with no usable DatePaid and a nonzero Payable
            // or Deduction. The settlements query returns documents newest first.
            var queryParams = new { MC_Number, dispatcherNumber };

            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    // A new MySqlConnection starts closed, so this opens it. The using block
                    // disposes it after the queries.
                    if (cnn.State == ConnectionState.Closed)
                    {
                        cnn.Open();
                    }

                    // ToList()[0] throws when no staff row matches. The catch below swallows that,
                    // leaving dispatcher, Loads, Expenses and Settlements all null.
                    settleDispatcher.dispatcher = cnn.Query<newSettleDispatcher.dispatcherInfo>(dispatcherQuery, queryParams, null, true, null, CommandType.Text).ToList()[0];

                    // Loads arrive with Select false; see dispatcherSettleLoads.Select.
                    settleDispatcher.Loads = cnn.Query<newSettleDispatcher.dispatcherSettleLoads>(loadsQuery, queryParams, null, true, null, CommandType.Text).ToList();

                    settleDispatcher.Expenses = cnn.Query<newSettleDispatcher.dispatcherSettleExpenses>(expensesQuery, queryParams, null, true, null, CommandType.Text).ToList();

                    settleDispatcher.Settlements = cnn.Query<newSettleDispatcher.dispatcherSettlements>(settlementsQuery, queryParams, null, true, null, CommandType.Text).ToList();
                }
                catch (Exception)
                {
                }
            }

            // Returned even after a failure, with companyInfo still unset.
            return settleDispatcher;
        }

        /// <summary>
        /// Writes the statement PDF and returns its path. It returns "Not Found" when both lists
        /// are null, and "" when an exception is caught before the path is chosen. The date
        /// parsing, totals and payment recording run before the try block, so errors there reach
        /// the caller. Errors inside the try are shown in an alert.
        /// </summary>
        public static string settleDispatcherDocument(newSettleDispatcher settleDispatcher)
        {
            // Returns early only when both lists are null. With just one null, the Sum calls below
            // throw to the caller.
            if (settleDispatcher.Loads == null && settleDispatcher.Expenses == null)
            {
                return "Not Found";
            }

            var companyInfo = settleDispatcher.companyInfo;
            var emailFrom = companyInfo.companyEmail;

            var settlement_Info = settleDispatcher.dispatcher;
            var theseLoads = settleDispatcher.Loads;
            var theseExpenses = settleDispatcher.Expenses;

            // Chart of account code passed with the recorded payment and, through
            // getChartOfAccountNumber, with each posted load row.
            string driverOP_CHART_ACC = "304";
            // The expenses table reads only the first four entries of this array.
            string[] headerArray = { "Date", "Expense Or Deduction", "Expense\nAmount"
                                                                    , "Claim\nAmount"
                                                                    , "Entry ID", "Document",
                                                                      "Vendor", "Location" };

            string document_FilePath = "";
            // Today's date as MM/dd/yyyy with the time dropped. It is printed as the statement
            // date and used in the payment memo.
            var settleDate = DateTime.Parse(DateTime.Now.ToString("MMMM d, yyyy")).ToString("MM/dd/yyyy");
            // DateTime.Parse throws on blank or unreadable statement dates. This runs before the
            // try, so the caller gets the exception.
            var dateThru = DateTime.Parse(companyInfo.statementEndDate).ToString("MM/dd/yyyy");
            var dateFrom = DateTime.Parse(companyInfo.statementStartDate).ToString("MM/dd/yyyy");


            // "Yes" for any state containing "Finalize" with that capital F, such as "Finalize" or
            // "Finalized". It picks the title text and the file name prefix.
            var finalized_or_Draft = companyInfo.statePreviewOrEmailOrFinalize.Contains("Finalize") ? "Yes" : "";
            var dispatch_Fee = "Dispatch Fee";


            // Each value is passed through moneyFormat_to_db and back to double before summing.
            // The three sums give ticked pay − deductions + claims, for example 400 − 50 + 20 =
            // 370, which becomes the recorded payAmount.
            double theAmount = theseLoads.Where(a => a.Select).Sum(a => Convert.ToDouble(formats.format.moneyFormat_to_db(a.Net_To_Dispatcher.ToString())));
            double deductionsAmount = theseExpenses.Where(a => a.Select).Sum(a => Convert.ToDouble(formats.format.moneyFormat_to_db(a.Amount.ToString())));
            double claimsAmount = theseExpenses.Where(a => a.Select).Sum(a => Convert.ToDouble(formats.format.moneyFormat_to_db(a.Claims.ToString())));
            theAmount = theAmount - deductionsAmount + claimsAmount;

            // Collects the DispatcherAndOwnerSettleID of each expense row printed below.
            var companies_SettlementList = new List<string>();
            var driver_or_StaffID_number = settlement_Info.sStaffNumber;
            var staffEmail = settlement_Info.sEmailAddress;


            var checkOrPmtNumber = settlement_Info.checkOrPmtNumber;
            var paymentMethod = settlement_Info.paymentMethod;


            // The tick count makes each run's name distinct. The name is stored with the payment,
            // as SettleStatementAddress on settle rows, as LoadDispatcherSettleAddress on loads,
            // and as the uploaded file name.
            var tempName = DateTime.Now.Ticks.ToString() + "_" + driver_or_StaffID_number + "_Settlement.pdf";


            // Starts as an empty row and is replaced inside the finalize branch.
            var processingFeeData = new dispatcherSettleExpenses();



            // Lower-casing matches any capitalisation of "finalize". The payment is recorded
            // before the PDF exists, so a later PDF failure still leaves the payment in place.
            if (companyInfo.statePreviewOrEmailOrFinalize.ToLower().Contains("finalize"))
            {
                //RECORD THE PAYMENT
                var theData = new ELNEBEX.BusinessLogic.writeChecks.payment_Input
                {
                    driver_or_ID_number = settlement_Info.sStaffNumber
                                                    ,
                    payee = settlement_Info.sFullName
                                                    ,
                    payeeAddress = settlement_Info.sAddressSingleLine
                                                    ,
                    payLedger = "Settlement Statement"
                                                    ,
                    reference = ""
                                                    ,
                    memo = "Ref: Statement Thru: " + dateThru + " Dated: " + settleDate
                                                    ,
                    payAmount = theAmount.ToString()
                                                    ,
                    check_Date = DateTime.Now.ToString("MM/dd/yyyy")
                                                    ,
                    master_BankList = Helper.settlements_master_BankList
                                                    ,
                    master_FeeOptions = Helper.settlements_master_FeeOptions
                                                    ,
                    master_PaymentMethods = Helper.settlements_master_PaymentMethods
                                                    ,
                    StatementOrInvoiceDocName = tempName
                                                    ,
                    ChartOfAccount = driverOP_CHART_ACC
                };

                // Helper.pmtData is shared static state. After recording, later steps read
                // processingFeeAmount, processingFeeName, check_Number and the other check fields
                // from this same object.
                Helper.pmtData = theData;

                ELNEBEX.BusinessLogic.writeChecks.CheckWriter.recordPaymentOtherThanCheck(Helper.pmtData);

                #region set_processing_fee_if_exist
                var processingFeeExpense = new dispatcherSettleExpenses();

                // Dated at the statement end, as yyyy-MM-dd. expenseDate parses this text when the
                // row is posted.
                processingFeeExpense.Date = DateTime.Parse(dateThru).ToString("yyyy-MM-dd");
                processingFeeExpense.Amount = Helper.pmtData.processingFeeAmount;
                processingFeeExpense.Expense = Helper.pmtData.processingFeeName;
                processingFeeExpense.Vendor_Name = "THIS COMPANY";
                processingFeeExpense.Vendor_Location = Helper.carrier.Item4.compCityStateZip;
                processingFeeExpense.Select = true;

                processingFeeData = processingFeeExpense;

                // theseExpenses is the same list object as settleDispatcher.Expenses, so the fee
                // row also changes the caller's list and its totals. theAmount was computed
                // earlier, so the recorded payAmount leaves this fee out, while the expense table
                // and Net Payable below include it as a deduction. The row has no
                // DispatcherAndOwnerSettleID, so a "Finalized" run inserts it as a new settle row.
                if (Helper.pmtData.processingFeeAmount > 0)
                {
                    theseExpenses.Add(processingFeeData);
                }
                #endregion
            }

            // Sub-folder under Helper.doc_Destination where every statement from this method is
            // written.
            string settle_DepartmentNumber = Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS;

            //SAVE THE DOC
            try
            {
                if (!Directory.Exists(Helper.doc_Destination + "/" + settle_DepartmentNumber + "/"))
                {
                    Directory.CreateDirectory(Helper.doc_Destination + "/" + settle_DepartmentNumber + "/");
                }

                //SAVE THE FILE
                string doc_FullPath = Helper.doc_Destination + "/" + settle_DepartmentNumber + "/" + "SettlementStatement-Dispatcher" + DateTime.Now.ToString("MMddyyyy hhmmsstt") + "_" + driver_or_StaffID_number + ".pdf";

                // Finalized runs use a different file name prefix. The timestamp goes down to
                // seconds with AM/PM, so two runs for the same staff number in the same second
                // share a name, and FileMode.Create overwrites the first file.
                if (finalized_or_Draft == "Yes")
                {
                    doc_FullPath = Helper.doc_Destination + "/" + settle_DepartmentNumber + "/" + "FinalizedStatement-Dispatcher" + DateTime.Now.ToString("MMddyyyy hhmmsstt") + "_" + driver_or_StaffID_number + ".pdf";
                }

                document_FilePath = doc_FullPath;
                // Changes the caller's Carrier object, so the caller can read the new path from
                // it.
                companyInfo.statementAddress = doc_FullPath;

                // Letter page with left, right, top and bottom margins of 10, 10, 30 and 10
                // points.
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.LETTER, 10, 10, 30, 10);
                // The writer takes the FileStream, and doc.Close later flushes and closes it.
                PdfWriter wri = PdfWriter.GetInstance(doc, new FileStream(doc_FullPath, FileMode.Create));

                BaseColor captionFont_Color = new BaseColor(150, 150, 150);

                // The document must be open before any element is added.
                doc.Open();

                // Each section is a fresh table from newSettleDriver.driverSettleTable(10). A cell
                // with Colspan 10 fills a whole row. Font style 1 is bold.
                PdfPTable table = newSettleDriver.driverSettleTable(10);

                var cell = 
                    new PdfPCell(new Phrase("SETTLEMENT STATEMENT - (" + (finalized_or_Draft == "Yes" ? "Finalized" : "Draft") + ")", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, 1, captionFont_Color)));
                cell.Colspan = 10;
                cell.Border = 0;
                cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);

                table = newSettleDriver.driverSettleTable(10);

                cell = 
                    new PdfPCell(new Phrase("Statement Date: " + settleDate + "             Period From: " + dateFrom + " Thru: " + dateThru, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, 1, captionFont_Color)));
                cell.Colspan = 10;
                cell.Border = 0;
                cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);

                iTextSharp.text.Image logoImage = null;


                // Draws the logo at an absolute position: scaled to fit a 120 by 65 point box, 20
                // points from the left and 72 points below the top edge. If the image cannot be
                // loaded, the file is deleted so later runs skip it.
                if (System.IO.File.Exists(Helper.manageTrucksClientLogo))
                {
                    try
                    {
                        logoImage = iTextSharp.text.Image.GetInstance(Helper.manageTrucksClientLogo);
                        logoImage.ScaleToFit(120, 65f);
                        logoImage.SetAbsolutePosition(20, (PageSize.LETTER.Height - 72));
                        doc.Add(logoImage);
                    }
                    catch
                    {
                        try { System.IO.File.Delete(Helper.manageTrucksClientLogo); } catch { }
                    }
                }

                //BEGINING OF THE FILE'S CONTENT

                table = newSettleDriver.driverSettleTable(10);

                // Order matters: the loop below reads by index. The indexes are 0 name, 1 address,
                // 2 city, 3 state, 4 zip, 5 phone and 6 email.
                var companyInfoLines = new List<string>() {{companyInfo.companyName},
                                                    {companyInfo.companyAddress},
                                                    {companyInfo.companyCity},
                                                    {companyInfo.companyState},
                                                    {companyInfo.companyZip},
                                                    {companyInfo.companyPhone},
                                                    {companyInfo.companyEmail} };
                // Index 5 is phone-formatted, and index 2 joins city, state and zip as "city,
                // state zip". Indexes 3 and 4 add empty cells, which still take a row each. The
                // name at index 0 uses 12 point type, the rest 9 point.
                for (int hh = 0; hh < 7; hh++)
                {
                    string contentPhrase = string.Empty;

                    if (hh == 5)
                    {
                        contentPhrase = formats.format.phoneFormat(companyInfoLines[hh]);
                    }
                    else if (hh == 2) { contentPhrase = (companyInfoLines[hh] + ", " + companyInfoLines[hh + 1] + " " + companyInfoLines[hh + 2]); }
                    else if (hh == 3) { }
                    else if (hh == 4) { }
                    else { contentPhrase = companyInfoLines[hh]; }

                    cell = new PdfPCell(new Phrase(contentPhrase, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, hh == 0 ? 12 : 9, 1, captionFont_Color)));
                    cell.BackgroundColor = iTextSharp.text.BaseColor.WHITE;
                    cell.Colspan = 10;
                    cell.Border = 0;
                    cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                doc.Add(table);

                // Three full-width rows. Only the middle one carries "Dispatch fee: number -
                // name"; the other two are blank spacers.
                for (int hh = 0; hh < 3; hh++)
                {


                    table = newSettleDriver.driverSettleTable(10);

                    cell =
                        new PdfPCell(new Phrase(hh == 1 ? formats.format.properFormat(dispatch_Fee.ToLower()) + ": " + driver_or_StaffID_number + " - " + settlement_Info.sFullName : " "));
                    cell.Colspan = 10;
                    cell.Border = 0;
                    cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    doc.Add(table);
                }

                table = newSettleDriver.driverSettleTable(10);

                // amountPayable and netToDispatcherTotal accumulate the same Net_To_Dispatcher
                // values. The first feeds Y-T-D Current and the second feeds the totals lines.
                var loadCount = 0;
                double loadTotalsSum = 0;
                double amountPayable = 0;
                double netToDispatcherTotal = 0;

                // Three parallel arrays, one entry per column. The spans add up to 1+1+2+3+1+1+1 =
                // 10, so each load fills exactly one ten-column row.
                string[] table_headerArray = { "Load Date", "Load Number",
                                                "Broker", "Load First And Last Stops",
                                                "Load Amount", "Percent Pay",
                                                "Amount Payable" };

                int[] table_spanArray = { 1, 1, 2, 3, 1, 1, 1 };
                // Alignment codes: 0 is left, 1 is centre and 2 is right.
                int[] table_alignArray = { 0, 0, 0, 0, 2, 1, 2 };

                // Stays 0 unless at least one ticked load is drawn. With no ticked loads, the
                // footer loop below adds no cells.
                int table_forArray = 0;

                foreach (var row in theseLoads)
                {
                    if (!row.Select)
                    {
                        continue;
                    }

                    table_forArray = table_headerArray.Length;

                    var rowValue = row.LoadDate.ToString();
                    rowValue = formats.format.dateFormat_to_display(rowValue);

                    var load_Number = row.Load_Number;
                    var broker_Name = row.Broker_Name;
                    // Strips ", USA" and "*," from the stop text to shorten the route column.
                    var stopFromTo = (row.Pick_Up + "  TO  " + row.Delivery).Replace(", USA", "").Replace("*,", "").Trim();
                    var load_Total = formats.format.moneyFormat_to_display(row.Load_Total.ToString());
                    var dispatch_Percent = row.Dispatch_Percent.ToString();
                    var net_DispPayable = formats.format.moneyFormat_to_display(row.Net_To_Dispatcher.ToString());


                    string[] content = 
                    { 
                        
                        rowValue, load_Number,
                        broker_Name, stopFromTo,
                        load_Total, dispatch_Percent,
                        net_DispPayable
                    };

                    // The header is drawn just before the first ticked load, so a list with no
                    // ticked loads gets no header either.
                    if (loadCount == 0)
                    {
                        for (int hh = 0; hh < table_headerArray.Length; hh++)
                        {
                            cell = new PdfPCell(new Phrase(table_headerArray[hh], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, 1, BaseColor.BLACK)));
                            cell.Colspan = table_spanArray[hh];
                            cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                            cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                            cell.HorizontalAlignment = table_alignArray[hh]; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                        }
                    }


                    for (int hh = 0; hh < table_forArray; hh++)
                    {
                        cell = new PdfPCell(new Phrase(content[hh], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, 1, BaseColor.BLACK)));
                        cell.Colspan = table_spanArray[hh];
                        cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                        cell.HorizontalAlignment = table_alignArray[hh]; //0=Left, 1=Centre, 2=Right
                        table.AddCell(cell);
                    }

                    loadTotalsSum += row.Load_Total;
                    netToDispatcherTotal += row.Net_To_Dispatcher;
                    amountPayable += row.Net_To_Dispatcher;
                    loadCount++;
                }

                doc.Add(table);

                table = newSettleDriver.driverSettleTable(10);

                // Seven footer cells. The third shows Y-T-D Prior as dispCurrentYTD and Y-T-D
                // Current as that plus amountPayable. For example, 5000 + 400 = 5400. Expenses do
                // not enter either YTD figure.
                var cell_footers = new string[] { " ", " ","Y-T-D Prior:" +
                                                           "      " + formats.format.moneyFormat_to_display(settlement_Info.dispCurrentYTD.ToString()) +
                                                           "  \n"+
                                                           "Y-T-D Current:" +
                                                           "  "  + formats.format.moneyFormat_to_display((settlement_Info.dispCurrentYTD + amountPayable).ToString()), " ",
                                                     "TOTAL",
                formats.format.moneyFormat_to_display(loadTotalsSum.ToString()),
                formats.format.moneyFormat_to_display(netToDispatcherTotal.ToString()) };

                // These spans also add up to 10, so the footer fills one row: "TOTAL" spans three
                // columns, followed by the load total and the dispatcher total.
                int[] span_PartArray = { 1, 1, 2, 1, 3, 1, 1 };

                int hh_length = table_forArray;
                for (int hh = 0; hh < hh_length; hh++)
                {
                    cell = new PdfPCell(new Phrase(cell_footers[hh], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, 1, BaseColor.BLACK)));
                    cell.Colspan = span_PartArray[hh];
                    cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                    cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                    // Index 3 is forced to right alignment, and the other cells take the column
                    // alignment.
                    cell.HorizontalAlignment = hh == 3 ? 2 : table_alignArray[hh]; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                doc.Add(table);

                for (int hh = 0; hh < 1; hh++)
                {
                    table = newSettleDriver.driverSettleTable(10);

                    cell = new PdfPCell(new Phrase(" "));
                    cell.Colspan = 10;
                    cell.Border = 0;
                    cell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                    doc.Add(table);
                }

                table = newSettleDriver.driverSettleTable(10);

                // Shows dispatcher pay from loads alone, before expenses and claims.
                cell
                    = new PdfPCell(new Phrase(formats.format.properFormat(dispatch_Fee.ToLower()) + " Payable = " + formats.format.moneyFormat_to_display(netToDispatcherTotal.ToString()), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, 1, BaseColor.YELLOW)));
                cell.Colspan = 10;
                cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                cell.BackgroundColor = iTextSharp.text.BaseColor.DARK_GRAY;
                cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);

                //ADDITIONAL EXPENSES
                table = newSettleDriver.driverSettleTable(10);

                cell = 
                    new PdfPCell(new Phrase("Expenses/Deductions", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, 1, captionFont_Color)));
                cell.Colspan = 10;
                cell.Border = 0;
                cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);

                // Fixed 420-point table whose widths are relative, 5:27:6:5. The Expense column,
                // for example, gets 420 × 27 / 43 ≈ 263.7 points.
                table = new PdfPTable(4);
                table.TotalWidth = 420f;
                table.LockedWidth = true;
                float[] widths = new float[] { 05f, 27f, 06f, 05f };
                table.SetWidths(widths);

                table.SpacingBefore = 5f;
                table.SpacingAfter = 5f;

                double deductionsTotal = 0;
                double claimsTotal = 0;

                int[] spanArray = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                // Only the first four entries of spanArray and alignArray are read: date centred,
                // expense left, and both amounts right.
                int[] alignArray = { 1, 0, 2, 2, 1, 1, 1, 1, 1, 1 };


                // With off at 0, the header loop draws headerArray[0] through headerArray[3].
                int off = 0;

                for (int i = off; i < 4 - off; i++)
                {
                    cell = new PdfPCell(new Phrase(headerArray[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, 1, BaseColor.YELLOW)));
                    cell.BackgroundColor = iTextSharp.text.BaseColor.DARK_GRAY;
                    cell.HorizontalAlignment = alignArray[i]; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                foreach (var row in theseExpenses)
                {
                    if (!row.Select)
                    {
                        continue;
                    }

                    // A row whose Date cannot be parsed is shown with its Date text as stored. Its
                    // amounts still count toward deductionsTotal and claimsTotal, and so toward Net Payable.
                    try
                    {
                        DateTime parsedRowDate;
                        // Unparseable text is shown as stored, and a null Date as an empty string.
                        var dateText = DateTime.TryParse(row.Date, out parsedRowDate) ? parsedRowDate.ToString("MM/dd/yyyy") : (row.Date ?? "");
                        var expenseText = row.Expense != null ? row.Expense : "";
                        var amountText = formats.format.moneyFormat_to_display(row.Amount.ToString());
                        var claimsText = formats.format.moneyFormat_to_display(row.Claims.ToString());

                        var DispatcherAndOwnerSettleID = row.DispatcherAndOwnerSettleID;
                        // Rows built in code add a null or blank ID here.
                        companies_SettlementList.Add(DispatcherAndOwnerSettleID);

                        deductionsTotal += row.Amount;
                        claimsTotal += row.Claims;

                        string[] content = { dateText, expenseText, amountText, claimsText };
                        for (int i = 0; i < 4; i++)
                        {
                            cell = new PdfPCell(new Phrase(content[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, 1, BaseColor.BLACK)));
                            cell.Colspan = spanArray[i];
                            cell.BackgroundColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                            cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                            cell.HorizontalAlignment = alignArray[i]; //0=Left, 1=Centre, 2=Right
                            table.AddCell(cell);
                        }
                    }
                    catch { }
                }

                var footerArrayB = new string[] { " ", "Total", formats.format.moneyFormat_to_display(deductionsTotal.ToString()),
               formats.format.moneyFormat_to_display(claimsTotal.ToString()) };
                for (int i = 0; i < 4; i++)
                {
                    cell = new PdfPCell(new Phrase(footerArrayB[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, 1, BaseColor.BLACK)));
                    cell.Colspan = spanArray[i];
                    cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                    cell.HorizontalAlignment = alignArray[i]; //0=Left, 1=Centre, 2=Right
                    table.AddCell(cell);
                }

                doc.Add(table);


                table = newSettleDriver.driverSettleTable(10);

                // Computes net pay as load pay − deductions + claims, including any processing fee
                // row. For example, 400 − 70 + 20 = 350 when 70 includes a 20 fee.
                cell
                    = new PdfPCell(new Phrase("Net Payable: " + (paymentMethod != "" ? "(" + paymentMethod + ": " + checkOrPmtNumber + "):   " : "") + formats.format.moneyFormat_to_display((netToDispatcherTotal - deductionsTotal + claimsTotal).ToString()), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, 1, BaseColor.YELLOW)));
                cell.Colspan = 10;
                cell.Border = PdfPCell.BOTTOM_BORDER; //2 for Bottom
                cell.BackgroundColor = iTextSharp.text.BaseColor.DARK_GRAY;
                cell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);


                table = newSettleDriver.driverSettleTable(10);

                cell = new PdfPCell(new Phrase("Thank you", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, 1, captionFont_Color)));
                cell.Colspan = 10;
                cell.Border = 0;
                cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                table.AddCell(cell);
                doc.Add(table);


                //END OF THE FILE CONTENT
                newSettleDriver.bottomCaption().WriteSelectedRows(0, -1, 15, 15, wri.DirectContent);

                // Finishes writing and closes the file. The file must be complete before it is
                // attached, uploaded or referenced below.
                doc.Close();


                var filAttach = new string[] { doc_FullPath };

                //ADD IN THE EMAILS TO ISSUE IF IT NEEDS TO BE EMAILLED
                if (companyInfo.statePreviewOrEmailOrFinalize == "Email" || companyInfo.statePreviewOrEmailOrFinalize == "Finalized")
                {
                    // Mail goes out only for an exact "Email" or "Finalized" state.
                    var emlSubject = "Settlement Statement";
                    string bBodyText = "Attached is your settlement statement for your review.\n\nThank you for your assistance.\n\n";
                    // Only an exact "Finalized" uploads the file, posts settle rows and marks
                    // loads as settled.
                    if (companyInfo.statePreviewOrEmailOrFinalize == "Finalized")
                    {
                        bBodyText = "Attached is your settlement statement for your records.\n\nThank you for your assistance.\n\n";
                        //--UPLOAD TO FTP        

                        var settlementDate = formats.format.dateFormat_to_db(dateThru);

                        // Passes the ticked load numbers to the upload along with the file path,
                        // staff number, statement end date and document name.
                        List<string> settle_LoadNumbers = settleDispatcher.Loads.Where(lds => lds.Select).Select(lds => lds.Load_Number).ToList();
                        // The instance is not kept; the call is made for what the constructor does
                        // with these arguments.
                        new uploadFiles(document_FilePath, "", driver_or_StaffID_number, settlementDate, tempName, "Settlement", settle_DepartmentNumber, "", settle_LoadNumbers);

                        // Splits the ticked rows three ways: load IDs to mark as settled, existing
                        // expense IDs to mark as paid, and code-built expense rows to insert.
                        List<string> load_LoadIDS = settleDispatcher.Loads.Where(lds => lds.Select).Select(lds => lds.LoadID).ToList();
                        List<string> expense_IDs = settleDispatcher.Expenses.Where(lds => lds.Select && !string.IsNullOrWhiteSpace(lds.DispatcherAndOwnerSettleID)).Select(lds => lds.DispatcherAndOwnerSettleID).ToList();
                        List<dispatcherSettleExpenses> extraExpenses = settleDispatcher.Expenses.Where(lds => lds.Select && string.IsNullOrWhiteSpace(lds.DispatcherAndOwnerSettleID)).ToList();

                        // Adds one Paid row per ticked load with LedgerAcc 'Settlement'. INSERT
                        // IGNORE turns rows that break a key or unique constraint into warnings,
                        // so they are skipped without an error.
                        string insertSQL = "INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,LoadNumber,SettleStatementAddress,IDNumber,DatePaid,Paid,LedgerAcc,MC_Number,Department,_Key,ChartOfAccNumber,submittedBy,submissionTime) "
                            + "VALUES(NULL, @LoadNumber, @SettleStatementAddress, @IDNumber, @DatePaid, @Paid, 'Settlement', @MC_Number, @Department, @_Key, @ChartOfAccNumber, @submittedBy, @submissionTime)";
                        var insertRows = new List<object>();
                        #region DETAILS FULL SETTLEMENT FOR THIS LOAD
                        foreach (var loadSet in settleDispatcher.Loads)
                        {
                            if (!loadSet.Select) { continue; }

                            string netToDispatcher = loadSet.Net_To_Dispatcher.ToString();

                            // Dapper runs insertSQL once per anonymous object in the list. _Key
                            // joins Helper.carrier.Item1, the department, the load number and the
                            // paid amount, for example "…_L100_215" for load L100 paid 215.
                            insertRows.Add(new
                            {
                                LoadNumber = loadSet.Load_Number,
                                SettleStatementAddress = tempName,
                                IDNumber = driver_or_StaffID_number,
                                DatePaid = settlementDate,
                                Paid = netToDispatcher,
                                MC_Number = Helper.carrier.Item1,
                                Department = settle_DepartmentNumber,
                                _Key = Helper.carrier.Item1 + "_" + settle_DepartmentNumber + "_" + loadSet.Load_Number + "_" + netToDispatcher,
                                ChartOfAccNumber = Helper.getChartOfAccountNumber("", "", driverOP_CHART_ACC),
                                submittedBy = ELNEBEX.BusinessLogic.time_settings.time.getUserName(),
                                submissionTime = DateTime.Now.ToString()
                            });
                        }
                        #endregion

                        #region DETAILS FULL SETTLEMENT FOR THIS EXPENSE(ADD IN OR DEDUCTION
                        string expensesPaidSQL = "";
                        if (expense_IDs.Count > 0)
                        {
                            // Sets Paid to Deduction and fills DatePaid. expensesQuery picks only
                            // rows without a usable DatePaid, so these rows drop out of later
                            // runs. Dapper expands IN @expenseIDs from the list.
                            expensesPaidSQL = "UPDATE tblDispatcherAndOwnerSettle SET Paid = Deduction,DatePaid = @settlementDate, SettleStatementAddress = @tempName WHERE DispatcherAndOwnerSettleID IN @expenseIDs AND MC_Number = @MC_Number";
                        }

                        if (extraExpenses.Count > 0)
                        {
                            foreach (var additional in extraExpenses)
                            {
                                // Replace needs non-null Vendor_Name and Vendor_Location, which
                                // the processing fee row sets. The ID, key, department number and
                                // code are read from the object's *_toDB and number properties.
                                Expenses.expenses expenseToPost = new ELNEBEX.BusinessLogic.Expenses.expenses
                                {
                                    ExpDate = additional.expenseDate,
                                    ExpAmount = additional.Amount,
                                    ExpRefundableAmount = additional.Claims,
                                    ExpOwner = driver_or_StaffID_number,
                                    ExpOwnerDepartment = "Dispatcher Expense",
                                    ExpTitle = additional.Expense,
                                    ExpVendor = additional.Vendor_Name.Replace("'", "''"),
                                    ExpVendorAddress = additional.Vendor_Location.Replace("'", "''"),
                                    ExpCode = "107"
                                };


                                // Payable takes the claim amount, while Deduction and Paid both
                                // take the expense amount. DatePaid is filled, so the new row
                                // counts as settled at once.
                                string queryForExpenses = @"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,_Key,submissionTime,Department, ChartOfAccNumber,Vendor_Name,Vendor_Location,Paid,DatePaid,SettleStatementAddress,submittedBy) VALUES(@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location,@Paid,@DatePaid,@SettleStatementAddress,@submittedBy)";

                                // Names and values are matched by position. A new column must be
                                // added at the same place in the SQL, in this list and in
                                // queryForExpensesParam.
                                var queryForExpensesOrder = "@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location,@Paid,@DatePaid,@SettleStatementAddress,@submittedBy".Split(',').ToList();


                                List<object> queryForExpensesParam = new List<object> { { (string.IsNullOrWhiteSpace(expenseToPost.expID_toDB) ? null : expenseToPost.expID_toDB) },
                            { expenseToPost.ExpDate.ToString("yyyy-MM-dd") },
                            { expenseToPost.ExpRefundableAmount },
                            { expenseToPost.ExpAmount },
                            { Helper.carrier.Item1 },
                            { expenseToPost.ExpTitle },
                            { expenseToPost.ExpOwner },
                            { expenseToPost.expKey_toDB },
                            { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                            { expenseToPost.ExpOwnerDepartmentNumber },
                            { expenseToPost.ExpCode_toDB },
                            { expenseToPost.ExpVendor },
                            { expenseToPost.ExpVendorAddress },
                            { expenseToPost.ExpAmount } ,
                            { settlementDate } ,
                            { tempName },
                            { ELNEBEX.BusinessLogic.time_settings.time.getUserName() }
                            };

                                ELNEBEX.DataAccess.updateData.update_with_Parameters(queryForExpenses, queryForExpensesOrder, queryForExpensesParam);
                            }
                        }
                        #endregion

                        #region DETAILS FULL SETTLEMENT FOR THIS LOAD
                        // Placed into the SQL text, not bound as a parameter, so it must hold
                        // valid SQL expression text.
                        string additionalLoadSettlementData = Helper.LoadAmountAndDataRecorder;
                        // CONCAT_WS skips a NULL left-hand value, so the first settlement stores
                        // just the new text and later ones append after a "|".
                        string set_SQL = "UPDATE tblLoads1 SET LoadDispatcherSettleDate = @settlementDate,LoadDispatcherSettleAddress = @tempName  ,LoadDispatcherSettleAmounts = CONCAT_WS('|',LoadDispatcherSettleAmounts," + additionalLoadSettlementData + ") WHERE LoadThisCo = @MC_Number AND LoadID IN @loadIDs";
                        // The load update and the settle-row inserts use separate connections and
                        // separate catches. One can be applied without the other.
                        try
                        {
                            if (load_LoadIDS.Count > 0)
                            {
                                using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
                                {
                                    cnn.Open();
                                    // Setting LoadDispatcherSettleDate removes these loads from
                                    // loadsQuery on later runs.
                                    cnn.Execute(set_SQL, new { settlementDate, tempName, MC_Number = Helper.carrier.Item1, loadIDs = load_LoadIDS });
                                }
                            }
                        }
                        catch (Exception loadUpdateException)
                        {
                            // The payment is already recorded at this point, so the alert says so.
                            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The payment was recorded, but the loads could not be marked as settled: " + loadUpdateException.Message, "Dispatcher Settle");
                        }

                        try
                        {
                            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
                            {
                                cnn.Open();
                                // The load rows and the expense update share one connection. The
                                // catch below swallows errors in either statement without an
                                // alert.
                                if (insertRows.Count > 0)
                                {
                                    cnn.Execute(insertSQL, insertRows);
                                }
                                if (!string.IsNullOrEmpty(expensesPaidSQL))
                                {
                                    cnn.Execute(expensesPaidSQL, new { settlementDate, tempName, expenseIDs = expense_IDs, MC_Number = Helper.carrier.Item1 });
                                }
                            }
                        }
                        catch { }
                        #endregion

                        #region NOW PRINT CHECK IF NEEDED               
                        // Prints a check only when the recorded payment returned a check number.
                        if (Helper.pmtData != null && !string.IsNullOrWhiteSpace(Helper.pmtData.check_Number))
                        {
                            var pdfTableLocations = new List<ELNEBEX.BusinessLogic.writeChecks.CheckWriter.pdfTable_And_Location>();
                            var checkToWrite = ELNEBEX.BusinessLogic.writeChecks.CheckWriter.writeThisCheckNow(Helper.pmtData.payee, Helper.pmtData.payeeAddress
                                                                                                          , Helper.pmtData.payAmount,
        Helper.pmtData.payLedger, Helper.pmtData.memo, Helper.pmtData.reference, "", Helper.pmtData.check_Date, Helper.pmtData.check_Number, Helper.pmtData.paymentMethod
                                                                                                          , Helper.pmtData.bank_account_number, Helper.pmtData.driver_or_ID_number, Helper.banks
                                                                                                          , Helper.carrier.Item4, pdfTableLocations,
        Helper.pmtData.StatementOrInvoiceDocName, Helper.pmtData.ChartOfAccount);

                            // Opens the check PDF in the document viewer only when the file was
                            // actually created.
                            if (File.Exists(checkToWrite.checkDocument_FullPath))
                            {
                                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(checkToWrite.checkDocument_FullPath, Dept.CHECKS_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination + "/1021/", "No", "Yes", "No", false, false, "");
                            }
                        }
                        #endregion
                        //--UPLOAD TO FTP
                    }

                    //--SEND EMAIL
                    var emailWorker = new BackgroundWorker();


                    // staffEmail is split on commas into the recipient list. The CC and BCC lists
                    // each hold one empty string, because "".Split(',') returns a single empty
                    // element.
                    emailWorker.DoWork += delegate
                    {
                        var emailData = new emailDataFunction(emailFrom, staffEmail.Split(',').ToList(), "".Split(',').ToList(), "".Split(',').ToList(), emlSubject,
                bBodyText, false, filAttach.ToList(), "Display", "Outlook", "");
                    };
                    emailWorker.RunWorkerCompleted += delegate
                    {
                    };
                    // DoEvents keeps the UI responsive while the method waits for the mail work to
                    // finish before it returns.
                    emailWorker.RunWorkerAsync();
                    while (emailWorker.IsBusy)
                    {
                        Application.DoEvents();
                    }

                }

            }
            catch (Exception exception)
            {
                // After an error, the return value is "" or the path of a file that may be
                // incomplete.
                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info(exception.Message, "Dispatcher Settle");
            }

            // Returns the PDF path so the caller can open or attach the statement.
            return document_FilePath;
        }
    }
}
