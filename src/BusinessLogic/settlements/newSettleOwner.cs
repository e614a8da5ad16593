/*
 * Collects one truck owner's unpaid settlement rows, open expenses, past statement documents and
 * notes from MySQL into a newSettleOwner object, and turns the rows left selected into a
 * settlement statement PDF. ownerSettlement fills the object but not companyInfo, which must be
 * assigned before settleOwnerDocument reads it. The summary properties and the PDF both net
 * selected load payables, plus selected expense claims, minus selected expense amounts. Every run
 * builds the PDF and appends the selected drivers' statement files to it. A finalized run also
 * records the payment, marks the chosen rows paid, posts new expense rows and may write a check,
 * and email or finalized runs mail the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Expenses;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.BusinessLogic.files_ftp;
using Dapper;
using ELNEBEX.BusinessLogic.emails;
using System.ComponentModel;
using ELNEBEX.BusinessLogic.writeChecks;


namespace ELNEBEX.BusinessLogic.settlements
{
    /// <summary>
    /// Holds one owner's settlement state. The owner and the four lists come from ownerSettlement,
    /// companyInfo is supplied separately, and the computed totals read the lists each time they
    /// are accessed, so changing a row's Select flag changes every total at once.
    /// </summary>
    public class newSettleOwner
    {
        /// <summary>
        /// One unpaid settlement row from tblDispatcherAndOwnerSettle, mapped by Dapper from the
        /// columns of the settlements query by name. Select starts true, so a row counts in the
        /// payable totals and the document until it is cleared. Edit, View and Delete are fixed
        /// text values.
        /// </summary>
        public class ownerSettleLoads
        {
            public bool Select { get; set; } = true;
            /// <summary>
            /// Constant text, not read from the database.
            /// </summary>
            public string Edit { get; set; } = "<Edit>";
            public string View { get; set; } = "<View>";
            public string Delete { get; set; } = "<Delete>";

            public string DispatcherAndOwnerSettleID { get; set; }
            public string Date { get; set; }
            /// <summary>
            /// Builds the "Driver# … | … | Truck# …" label shown in the statement's detail column.
            /// It returns an empty string when the address is blank or when the shared load table
            /// has no rows or fewer than two columns.
            /// </summary>
            public string Driver_Number {
                get
                {
                    string driver = "";
                    if (!string.IsNullOrWhiteSpace(SettleStatementAddress))
                    {
                        int idx = SettleStatementAddress.IndexOf('-');
                        var last_idx = SettleStatementAddress.LastIndexOf('-');
                        var driver_name = "";
                        var truckNumber = "";
                        // The check on the column and row counts keeps DataTable.Select from
                        // running against an empty or unloaded table, which would fail when the
                        // filter names a column the table lacks.
                        if(load_table != null && load_table.Columns.Count>1 && load_table.Rows.Count > 0)
                        {
                            // Single quotes in the address are doubled so the DataTable filter
                            // expression stays well formed. The sort puts the newest load first,
                            // so the truck number comes from the most recent load with this
                            // address. With no match the truck number stays empty.
                            var rows = load_table.Select("LoadDriver1SettleAddress = '" + SettleStatementAddress.Replace("'", "''") + "'", "LoadDate DESC");
                            if (rows.Count()>0)
                            {
                                truckNumber = rows[0]["LoadTruck"].ToString();
                            }

                            // The driver number is the text between the first and the last '-' of
                            // the address, and the first '-' is kept. If the address has only one
                            // '-', the length is zero and the result is empty. If it has none, idx
                            // is -1 and the driver number is left empty.
                            var driverNumber = idx >= 0 ? SettleStatementAddress.Substring(idx, last_idx - idx) : "";
                            // Example: for the address "AB-123-X.pdf", idx is 2 and last_idx is 6,
                            // so the substring is "-123". driver_name is never assigned, so the
                            // label is "Driver# -123 |  | Truck# " followed by the truck number.
                            driver = "Driver# " + driverNumber + " | " + driver_name + " | Truck# " + truckNumber;
                        }
                    }
                    return driver;
                }
            }
            public string SettleStatementAddress { get; set; }
            public double Earned { get; set; }
            public double Payable { get; set; }
            /// <summary>
            /// Parses the Date text, which the query returns as MM/dd/yyyy. Null or unparsable text
            /// gives DateTime.MinValue (year 1) rather than an exception.
            /// </summary>
            public DateTime Driver_Settled_Date
            {
                get
                {
                    DateTime driver_settleDate;
                    if (!DateTime.TryParse(Date, out driver_settleDate))
                    {
                        return new DateTime(1, 1, 1);
                    }
                    return driver_settleDate;
                }
            }
            /// <summary>
            /// Static, and read anew from the settlements form on each access, so every row shares
            /// whatever load table that form holds at the moment Driver_Number is read.
            /// </summary>
            static DataTable load_table { get { return UI.frmSettlementsNew.all_loads_now; } }
        }
        /// <summary>
        /// One open expense or deduction. The query maps Deduction to Amount, which is subtracted
        /// from the payable, and Payable to Claims, which is added back. Rows created in code, such
        /// as the processing fee, have no DispatcherAndOwnerSettleID, and that empty ID is what
        /// later routes them to an insert instead of an update.
        /// </summary>
        public class ownerSettleExpenses
        {
            public bool Select { get; set; } = true;
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            public string Date { get; set; }
            public string Expense { get; set; }
            public double Amount { get; set; }
            public double Claims { get; set; }
            public string Vendor_Name { get; set; }
            public string Vendor_Location { get; set; }
            public string ChartOfAccNumber { get; set; }
            public string DispatcherAndOwnerSettleID { get; set; }
            /// <summary>
            /// Used when a new expense row is posted. Null or unparsable Date text becomes January
            /// 1, 2000, unlike Driver_Settled_Date, which falls back to year 1.
            /// </summary>
            public DateTime expenseDate
            {
                get
                {
                    DateTime expDate;
                    if (!DateTime.TryParse(Date, out expDate))
                    {
                        return new DateTime(2000, 1, 1);
                    }
                    return expDate;
                }
            }
        }

        /// <summary>
        /// Owner record plus payment fields. The query fills the owner columns and ownCurrentYTD;
        /// checkOrPmtNumber and paymentMethod default to empty strings and only change the Net
        /// Payable line when paymentMethod is not empty.
        /// </summary>
        public class ownerInfo
        {
            public string StaffID { get; set; }
            public string sStaffNumber { get; set; }
            public string sFirstName { get; set; }
            public string sLastName { get; set; }
            public string sFullName { get { return sFirstName + " " + sLastName; } }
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
            /// A failed parse leaves end_Date at DateTime.MinValue, so text that cannot be read as
            /// a date still reports Active. The comparison is strict: an end date of exactly
            /// January 1, 2000 also stays Active, and any later date makes the owner InActive.
            /// </summary>
            public string status
            {
                get
                {
                    string stat = "Active";
                    if (!string.IsNullOrWhiteSpace(sEndDate))
                    {
                        DateTime end_Date;
                        DateTime.TryParse(sEndDate, out end_Date);
                        if (end_Date> new DateTime(2000, 1, 1))
                        {
                            stat = "InActive";
                        }
                    }
                    return stat;
                }
            }
            public double ownCurrentYTD { get; set; }
            public string checkOrPmtNumber { get; set; } = "";
            public string paymentMethod { get; set; } = "";
        }

        /// <summary>
        /// Stays null when the owner lookup finds no row, and isFound reports that state.
        /// </summary>
        public ownerInfo owner { get; set; }

        /// <summary>
        /// One earlier statement document from tblTestDocs. Last_Settlement_Date reads Doc_Date
        /// from these rows.
        /// </summary>
        public class ownerSettlements
        {
            public string Doc_ID { get; set; }
            public string Doc_Name { get; set; }
            
            public DateTime Doc_Date { get; set; }
            public string Doc_Title { get; set; }
            public string View { get; set; } = "<View>";
            public string Delete { get; set; } = "<Delete>";
        }

        /// <summary>
        /// A note row mapped from tblNotes by column name. The Add_New, Edit and Delete values are
        /// fixed text.
        /// </summary>
        public class ownerNotes
        {
            public string Add_New { get; set; } = "<Add New>";
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            public string NoteID { get; set; }
            public string NoteText { get; set; }
            public string LoadNumber { get; set; }
            public string MC_Number { get; set; }
            public string dateSubmitted { get; set; }
            public string submittedBy { get; set; }
            public string Other_ID { get; set; }
            public string Dept { get; set; }
            public string forPrint { get; set; }
        }

        /// <summary>
        /// Company header data for the statement. The initializers read Helper.carrier and
        /// Helper.get_logo() each time a Carrier is constructed. companyAddress already holds the
        /// street plus a city, state and zip line, while companyCity, companyState and companyZip
        /// stay null unless assigned.
        /// </summary>
        public class Carrier
        {
            public string companyName { get; set; } = ELNEBEX.Helper.carrier.Item7;
            public string companyAddress { get; set; } = ELNEBEX.Helper.carrier.Item4.compAddress + "\n" + ELNEBEX.Helper.carrier.Item4.compCity + ", " + ELNEBEX.Helper.carrier.Item4.compState + " " + ELNEBEX.Helper.carrier.Item4.compZip;
            public string companyCity { get; set; }
            public string companyState { get; set; }
            public string companyZip { get; set; }
            public string companyPhone { get; set; } = ELNEBEX.Helper.carrier.Item4.compPhone;
            public string companyEmail { get; set; } = ELNEBEX.Helper.carrier.Item4.compEmail;
            public string companyLogo { get; set; } = Helper.get_logo();
            public string statementStartDate { get; set; }
            public string statementEndDate { get; set; }
            /// <summary>
            /// Drives the branches of settleOwnerDocument. Text containing "Finalize" in any case
            /// triggers payment recording. Only the exact values "Email" and "Finalized" send mail,
            /// and only "Finalized" runs the database updates.
            /// </summary>
            public string statePreviewOrEmailOrFinalize { get; set; }
            public string statementNumber { get; set; }
            public string statementAddress { get; set; }
            public string statementTempAddress { get; set; }

            public string reviewStamp { get; set; } = ELNEBEX.Helper.doc_Destination + "/1029/ReviewStamp.jpg";
            public string approvedStamp { get; set; } = ELNEBEX.Helper.doc_Destination + "/1029/ApprovedStamp.jpg";
        }

        public Carrier companyInfo { get; set; }
        public List<ownerSettleLoads> Loads { get; set; }
        public List<ownerSettleExpenses> Expenses { get; set; }
        public List<ownerSettlements> Settlements { get; set; }
        public List<ownerNotes> Notes { get; set; }

        /// <summary>
        /// Sums Earned over every row, selected or not. A null list gives 0.
        /// </summary>
        public double gross_income_amount {
            get
            {
                if (Loads != null)
                {
                    return (from a in Loads
                            select a.Earned)
                            .Sum();
                }
                return 0;
            }
        }
        /// <summary>
        /// Counts every load row regardless of Select.
        /// </summary>
        public double gross_income_count
        {
            get
            {
                return Loads != null ? (from a in Loads
                                        select a).Count() : 0;
            }
        }
        /// <summary>
        /// Unlike gross_income_amount, this sums Payable over selected rows only.
        /// </summary>
        public double gross_income_payable_amount
        {
            get
            {
                if (Loads != null)
                {
                    return (from a in Loads
                            where a.Select
                            select a.Payable)
                            .Sum();
                }
                return 0;
            }
        }
        public double gross_income_payable_count
        {
            get
            {
                return Loads != null ? (from a in Loads
                                        where a.Select
                                        select a).Count() : 0;
            }
        }

        /// <summary>
        /// Sums Amount over all expense rows, selected or not.
        /// </summary>
        public double gross_expense_amount
        {
            get
            {
                if (Expenses != null)
                {
                    return (from a in Expenses
                            select a.Amount)
                            .Sum();
                }
                return 0;
            }
        }
        public double gross_expense_count
        {
            get
            {
                return Expenses != null ? (from a in Expenses
                                        select a).Count() : 0;
            }
        }
        
        /// <summary>
        /// Net owed to the owner: selected load Payable, plus selected Claims, minus selected
        /// Amounts. Example: payables 1000, claims 50 and amounts 200 give 850. settleOwnerDocument
        /// uses the same formula for its payment amount and Net Payable line.
        /// </summary>
        public double gross_payable
        {
            get
            {
                double gross_amount = 0;

                if (Loads != null)
                {
                    gross_amount += (from a in Loads
                                     where a.Select
                                     select a.Payable)
                              .Sum();
                }

                if (Expenses != null)
                {
                    gross_amount += (from a in Expenses
                                     where a.Select
                                     select a.Claims)
                                     .Sum();
                    gross_amount -= (from a in Expenses
                                     where a.Select
                                     select a.Amount)
                                     .Sum();
                }

                return gross_amount;
            }
        }
        public double gross_expense_payable_amount
        {
            get
            {
                if (Expenses != null)
                {
                    return (from a in Expenses
                            where a.Select
                            select a.Amount)
                            .Sum();
                }
                return 0;
            }
        }
        public double gross_expense_payable_count
        {
            get
            {
                return Expenses != null ? (from a in Expenses
                                           where a.Select
                                           select a).Count() : 0;
            }
        }
        /// <summary>
        /// Newest Doc_Date among the history rows. With no history it returns the first day of the
        /// month that lies 60 days back; for example, a date in mid-March steps back to mid-January
        /// and gives January 1 of that year.
        /// </summary>
        public DateTime Last_Settlement_Date
        {
            get
            {
                List<DateTime> settlementDates = (from a in Settlements
                                                  orderby a.Doc_Date descending
                                                  select a.Doc_Date).ToList();
                if (settlementDates.Count > 0)
                {
                    return settlementDates[0];
                }

                return new DateTime(DateTime.Now.AddDays(-60).Year, DateTime.Now.AddDays(-60).Month, 1);
            }
        }
        public bool isFound
        {
            get
            {
                return owner != null;
            }
        }

        private static string inParameters(string prefix, List<string> items, List<string> names, List<object> values)
        {
            if (items.Count == 0)
            {
                names.Add(prefix + "0");
                values.Add("");
                return prefix + "0";
            }
            var placeholders = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                names.Add(prefix + i);
                values.Add(items[i]);
                placeholders.Add(prefix + i);
            }
            return string.Join(",", placeholders);
        }

        /// <summary>
        /// Loads everything for one owner and carrier in one connection. All five queries share one
        /// try block, and the owner query comes first. If that query returns no row, indexing [0]
        /// throws, the empty catch swallows the error, and the object is returned with owner and
        /// all lists left null.
        /// </summary>
        public static newSettleOwner ownerSettlement(string ownerNumber, string MC_Number)
        {
            newSettleOwner settleOwner = new newSettleOwner();

            // Dapper binds @MC_Number and @ownerNumber from these property names in every query
            // below, including the nested subqueries built from ownerQRY.
            var parameters = new { MC_Number, ownerNumber };
            // Current-year gross: sums Earned for department 1009 rows of this owner that were
            // paid this year and whose SettleStatementAddress is longer than 15 characters,
            // rounded to two places. IFNULL turns "no rows" into 0. It is embedded as a scalar
            // subquery in ownerInformationQRY.
            var ytdQRY = "SELECT ROUND(IFNULL(SUM(Earned),0),2) AS YTD_Gross FROM tblDispatcherAndOwnerSettle WHERE MC_Number = @MC_Number AND IDNumber = @ownerNumber " +
                "AND Department = '1009' AND YEAR(DatePaid) = YEAR(CURDATE()) AND LENGTH(SettleStatementAddress) > 15";
            var ownerQRY = "select * from tblOwners WHERE MC_Number = @MC_Number AND sStaffNumber = @ownerNumber";
            var ownerInformationQRY = $"select OwnerID,sStaffNumber,sFirstName,sLastName,sPhone,sEmailAddress,sAddressSingleLine," +
                $"sStartDate,sEndDate,sStaffWorkEmail,({ytdQRY}) AS ownCurrentYTD from tblOwners " +
                $"WHERE MC_Number = @MC_Number AND sStaffNumber = @ownerNumber ORDER BY sFirstName ASC";
            // Open expenses: every department 1009 row except the Settlement ledger, whose
            // DatePaid is null or shorter than four characters. ownerQRY with "*" replaced becomes
            // a subquery that returns the owner's staff number, so rows match by owner number
            // within this carrier.
            var expensesQRY = $"select DispatcherAndOwnerSettleID,DATE_FORMAT(Date, '%m/%d/%Y') AS Date,LedgerAcc AS Expense,Payable AS Claims,Deduction AS Amount,Vendor_Name,Vendor_Location,ChartOfAccNumber " +
                $"FROM tblDispatcherAndOwnerSettle WHERE IDNumber IN({ownerQRY.Replace("*", "sStaffNumber")}) AND Department = '1009'  AND NOT(LedgerAcc) = 'Settlement' " +
                $"AND MC_Number = @MC_Number AND (DatePaid IS NULL OR LENGTH(DatePaid) < 4) ORDER BY Date ASC";
            // Statement history from tblTestDocs. When Doc_Date is null, System_Time minus five
            // hours is used instead, so every row has a date to sort and to feed
            // Last_Settlement_Date.
            var settlement_historyQRY = $"select Doc_ID,Doc_Name,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,Doc_Title from tblTestDocs " +
                $"WHERE Doc_MC = @MC_Number AND OtherIDNumber IN({ownerQRY.Replace("*", "sStaffNumber")}) AND Doc_Dept = '1009' " +
                $"ORDER BY Doc_Date DESC";
            var notesQRY = $"select * from tblNotes " +
                $"WHERE MC_Number = @MC_Number AND Other_ID IN({ownerQRY.Replace("*", "sStaffNumber")}) AND Dept = '1009' " +
                $"ORDER BY dateSubmitted DESC";
            // _Date turns a zero date into '2000-01-01' and any dashed date into MM/dd/yyyy text.
            // Any other value becomes NULL. The same text is what ownerSettleLoads.Date later
            // parses.
            string _Date = "CASE WHEN Date LIKE '0000-00-00%' THEN '2000-01-01' WHEN Date LIKE '%-%-%' THEN DATE_FORMAT(Date, '%m/%d/%Y') ELSE NULL END";
            // _DateTime is NULL only when DatePaid is null or not a dashed date. Zero dates map to
            // '2000-01-01', so those rows count as paid and are left out of the open settlements.
            string _DateTime = "CASE WHEN DatePaid LIKE '0000-00-00%' THEN '2000-01-01' WHEN DatePaid LIKE '%-%-%' THEN DatePaid ELSE NULL END";

            // Open settlement rows: ledger 'Settlement', unpaid by the _DateTime rule, and kept
            // when Earned is nonzero, when Earned is zero but Payable is not, or when both are
            // zero and an address exists. Rows with zero amounts and no address are dropped.
            var settlementsQRY = $"select DispatcherAndOwnerSettleID,{_Date} AS Date,Payable,SettleStatementAddress,LedgerAcc,Earned " +
                $"FROM tblDispatcherAndOwnerSettle " +
                $"WHERE IDNumber IN({ownerQRY.Replace("*", "sStaffNumber")}) " +
                $"AND Department = '1009' AND MC_Number = @MC_Number " +
                $"AND " + _DateTime + $" IS NULL " + $" AND LedgerAcc = 'Settlement' " +
                $"AND (NOT(Earned) = 0 OR (Earned = 0 AND NOT(Payable) = 0) OR (SettleStatementAddress IS NOT NULL AND Earned = 0 AND Payable = 0)) " +
                $"ORDER BY " + _Date + $" ASC";
            // The using block disposes the connection even when a query throws inside the
            // swallowed try.
            using (IDbConnection connection = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (connection.State == ConnectionState.Closed)
                    {
                        connection.Open();
                    }

                    // Takes the first owner row. The query orders by first name, so the first row
                    // wins if the number matches more than one row for this carrier.
                    settleOwner.owner = connection.Query<ownerInfo>(ownerInformationQRY, parameters).ToList()[0];
                    settleOwner.Loads = connection.Query<ownerSettleLoads>(settlementsQRY, parameters).ToList();
                    settleOwner.Expenses = connection.Query<ownerSettleExpenses>(expensesQRY, parameters).ToList();
                    settleOwner.Settlements = connection.Query<ownerSettlements>(settlement_historyQRY, parameters).ToList();
                    settleOwner.Notes = connection.Query<ownerNotes>(notesQRY, parameters).ToList();
                }
                catch { }
            }
            return settleOwner;
        }
        
        /// <summary>
        /// Renders the statement PDF and returns its path. The first steps run outside the try
        /// block, so a null owner, companyInfo, Loads, Expenses or statePreviewOrEmailOrFinalize,
        /// or an unparsable start or end date, throws to the caller. Failures after that show an
        /// alert and return whatever path was set so far, or "" if the PDF path had not been set
        /// yet.
        /// </summary>
        public static string settleOwnerDocument(newSettleOwner settleOwner)
        {
            Carrier carrier = settleOwner.companyInfo;
            ownerInfo owner = settleOwner.owner;
            List<ownerSettleLoads> ownerLoads = settleOwner.Loads;
            List<ownerSettleExpenses> ownerExpenses = settleOwner.Expenses;
            string[] expense_headers = new string[] { "Date", "Expense Or Deduction", "Expense\nAmount", "Claim\nAmount", "Entry ID", "Document", "Vendor", "Location" };
            var chartOfAccount = "308";
            string docAdd = "";
            
            var settlementDate = DateTime.Now;
            // Formatting today as "MMMM d, yyyy" and parsing it back drops the time of day, so the
            // statement date is today's date as MM/dd/yyyy text.
            var settlement__I_Date = DateTime.Parse(settlementDate.ToString("MMMM d, yyyy")).ToString("MM/dd/yyyy");
            var settlement__II_Date = DateTime.Parse(carrier.statementEndDate).ToString("MM/dd/yyyy");
            var settlement__startDate = DateTime.Parse(carrier.statementStartDate).ToString("MM/dd/yyyy");
            var settlement__finalized = carrier.statePreviewOrEmailOrFinalize.Contains("Finalize") ? "Yes" : "";
            var dept = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
            var entityType = "Truck Owner";

            var ownerLoads_Payable = (from q in ownerLoads
                                      where q.Select
                                      select q.Payable).Sum();
            var ownerExpenses_Amount = (from q in ownerExpenses
                                        where q.Select
                                        select q.Amount).Sum();
            var ownerExpenses_Claims = (from q in ownerExpenses
                                        where q.Select
                                        select q.Claims).Sum();

            // Net payable at this point: selected payables minus selected amounts plus selected
            // claims. This value becomes the payment amount recorded below.
            ownerLoads_Payable = ownerLoads_Payable - ownerExpenses_Amount + ownerExpenses_Claims;

            List<string> entries = new List<string>();

            var ownerNumber = owner.sStaffNumber;
            var staffEmail = owner.sEmailAddress;
            var emailFrom = carrier.companyEmail;

            var checkNumber = owner.checkOrPmtNumber;
            var paymentMethod = owner.paymentMethod;

            var processingFeeExpense = new ownerSettleExpenses();

            // The ticks prefix keeps this name different on each run. The same name is used for
            // the finalized copy, the check's linked document and the SettleStatementAddress
            // stamped on paid deductions and new expense rows.
            var docAddName = DateTime.Now.Ticks.ToString() + "_" + ownerNumber + "_Settlement.pdf";
            var destination_name = Helper.doc_Destination + "/" + dept + "/" + docAddName;

            string firstnameLastname = owner.sFullName;

            #region Fee Options
            // The case-insensitive check lets any text containing "finalize" record the payment.
            // Helper.pmtData is static shared state: the fee fields read next and the check fields
            // read later come from that object after recordPaymentOtherThanCheck has run.
            if (carrier.statePreviewOrEmailOrFinalize.ToLower().Contains("finalize"))
            {
                payment_Input pmtData = new payment_Input
                {
                    driver_or_ID_number = owner.sStaffNumber,
                    payee = firstnameLastname,
                    payeeAddress = owner.sAddressSingleLine,
                    payLedger = "Settlement Statement",
                    reference = "",
                    memo = "Ref: Statement Thru: " + settlement__II_Date + " Dated: " + settlement__I_Date,
                    payAmount = ownerLoads_Payable.ToString(),
                    check_Date = DateTime.Now.ToString("MM/dd/yyyy"),
                    master_BankList = Helper.settlements_master_BankList,
                    master_FeeOptions = Helper.settlements_master_FeeOptions,
                    master_PaymentMethods = Helper.settlements_master_PaymentMethods,
                    StatementOrInvoiceDocName = destination_name,
                    ChartOfAccount = chartOfAccount
                };
                Helper.pmtData = pmtData;
                CheckWriter.recordPaymentOtherThanCheck(Helper.pmtData);
                // The processing fee is dated at the statement end date and always kept in
                // processingFeeExpense. It joins the expense list only when the fee is above zero.
                // Because it has no DispatcherAndOwnerSettleID, a finalized run inserts it as a
                // new row instead of updating an existing one.
                ownerSettleExpenses ownerExpense_to_add = new ownerSettleExpenses
                {
                    Date = DateTime.Parse(settlement__II_Date).ToString("yyyy-MM-dd"),
                    Amount = Helper.pmtData.processingFeeAmount,
                    Expense = Helper.pmtData.processingFeeName,
                    Vendor_Name = "THIS COMPANY",
                    Vendor_Location = Helper.carrier.Item4.compCityStateZip,
                    Select = true
                };
                processingFeeExpense = ownerExpense_to_add;
                if (Helper.pmtData.processingFeeAmount > 0)
                {
                    ownerExpenses.Add(ownerExpense_to_add);
                }
            }
            #endregion

            // Prior year-to-date earnings from the owner query. The PDF shows this value and this
            // value plus the selected rows' Earned.
            var this_oper_YTD = owner.ownCurrentYTD;

            try
            {
                if (!Directory.Exists(Helper.doc_Destination + "/" + dept + "/"))
                {
                    Directory.CreateDirectory(Helper.doc_Destination + "/" + dept + "/");
                }
                // File names use a 12-hour "MMddyyyy hhmmsstt" stamp plus the owner number. A
                // finalized run uses the FinalizedStatement prefix instead of SettlementStatement.
                // The path is also stored on carrier.statementAddress so the caller can read it.
                var settlementAddress = Helper.doc_Destination + "/" + dept + "/SettlementStatement -Owner" + DateTime.Now.ToString("MMddyyyy hhmmsstt") + "_" + ownerNumber + ".pdf";
                if (settlement__finalized == "Yes")
                {
                    settlementAddress = Helper.doc_Destination + "/" + dept + "/FinalizedStatement-Owner" + DateTime.Now.ToString("MMddyyyy hhmmsstt") + "_" + ownerNumber + ".pdf";
                }
                docAdd = settlementAddress;
                carrier.statementAddress = docAdd;
                // Letter page with left, right, top and bottom margins of 10, 10, 30 and 10
                // points.
                Document document = new Document(PageSize.LETTER, 10, 10, 30, 10);
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(settlementAddress, FileMode.Create));
                BaseColor _color = new BaseColor(150, 150, 150);
                document.Open();
                // Every section is its own table from newSettleDriver.driverSettleTable(10). A
                // cell with Colspan 10 fills a whole row, and each table is added to the document
                // before the next one is built.
                var dT = newSettleDriver.driverSettleTable(10);
                PdfPCell c = new PdfPCell(new Phrase("SETTLEMENT STATEMENT - (" + (settlement__finalized == "Yes" ? "Finalized" : "Draft") + ")", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, _color)));
                c.Colspan = 10;
                c.Border = 0;
                c.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);
                document.Add(dT);

                dT = newSettleDriver.driverSettleTable(10);
                c = new PdfPCell(new Phrase("Statement Date: " + settlement__I_Date + "             Period From: " + settlement__startDate + " Thru: " + settlement__II_Date, new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, _color)));
                c.Colspan = 10;
                c.Border = 0;
                c.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);
                document.Add(dT);

                Image logo = null;
                // The logo is placed at a fixed point 20 points from the left and 720 up from the
                // bottom. If it cannot be loaded or added, the logo file is deleted, any error
                // from the delete is ignored, and the statement continues without a logo.
                if (File.Exists(Helper.manageTrucksClientLogo))
                {
                    try
                    {
                        logo = Image.GetInstance(Helper.manageTrucksClientLogo);
                        logo.ScaleToFit(120f, 65f);
                        logo.SetAbsolutePosition(20f, 720);
                        document.Add(logo);
                    }
                    catch
                    {
                        try
                        {
                            File.Delete(Helper.manageTrucksClientLogo);
                        }
                        catch
                        {

                        }
                    }
                }

                dT = newSettleDriver.driverSettleTable(10);
                // Seven header rows are built. Index 0 is the company name in 12 point, 1 is the
                // address, 2 joins city, state and zip, 5 is the formatted phone and 6 is the
                // email. Indexes 3 and 4 match no branch, so their rows are blank.
                List<string> carrier_array = new List<string> { carrier.companyName, carrier.companyAddress, carrier.companyCity, carrier.companyState, carrier.companyZip, carrier.companyPhone, carrier.companyEmail };
                for (int i = 0; i < 7; i++)
                {
                    string ent_Info = string.Empty;
                    if (i == 5)
                    {
                        ent_Info = format.phoneFormat(carrier_array[i]);
                    }
                    else if (i == 2)
                    {
                        ent_Info = carrier_array[i] + ", " + carrier_array[i + 1] + " " + carrier_array[i + 2];
                    }
                    else if (i < 2 || i > 5)
                    {
                        ent_Info = carrier_array[i];
                    }
                    c = new PdfPCell(new Phrase(ent_Info, new Font(Font.FontFamily.HELVETICA, i == 0 ? 12 : 9, Font.BOLD, _color)));
                    c.BackgroundColor = BaseColor.WHITE;
                    c.Colspan = 10;
                    c.Border = 0;
                    c.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    dT.AddCell(c);
                }
                document.Add(dT);

                
                // Three one-cell rows. Only the middle one has text, the entity type, owner number
                // and full name; the other two act as spacing.
                for (int i = 0; i < 3; i++)
                {
                    dT = newSettleDriver.driverSettleTable(10);
                    c = new PdfPCell(new Phrase(i == 1 ? format.properFormat(entityType.ToLower()) + ": " + ownerNumber + " - " + owner.sFullName : " "));
                    c.Colspan = 10;
                    c.Border = 0;
                    dT.AddCell(c);
                    document.Add(dT);
                }

                dT = newSettleDriver.driverSettleTable(10);
                var loadCount = 0;
                var ownerLoads_Payable_Charges = 0d;
                var ownertLoadsPay_Total = 0d; //Total Pay
                var ownerEarned_Total = 0d; //Total Earned
                int rows_ownerLoads_headers = 3;
                string[] ownerLoads_headers = new string[] { "Statement\nDate", "Settlement Detail", "Amount Payable" };
                var colSpans = new int[] { 1, 8, 1 };
                var alignments = new int[] { 0, 0, 2 };
                // Unselected rows are skipped. The header row is added just before the first
                // selected row, so with nothing selected this table has no cells. The running
                // totals collect Payable and Earned for the PDF.
                foreach (var ld in ownerLoads)
                {
                    if (!ld.Select)
                    {
                        continue;
                    }
                    var driverSettle_Date = ld.Date;
                    var driverSettle_Payable = ld.Payable;
                    var driverSettle_Earned = ld.Earned;
                    var driver = ld.Driver_Number;
                    var __driverSettle_Payable = format.moneyFormat_to_display(driverSettle_Payable.ToString());
                    string[] driverSettle_cells = new string[] { format.dateFormat_to_display(driverSettle_Date), $" {driver}", __driverSettle_Payable };
                    if (loadCount == 0)
                    {
                        for (int i = 0; i < rows_ownerLoads_headers; i++)
                        {
                            c = new PdfPCell(new Phrase(ownerLoads_headers[i], new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD, BaseColor.BLACK)));
                            c.Colspan = colSpans[i];
                            c.Border = 2;
                            c.BackgroundColor = BaseColor.LIGHT_GRAY;
                            c.HorizontalAlignment = alignments[i];
                            dT.AddCell(c);
                        }
                    }
                    for (int i = 0; i < rows_ownerLoads_headers; i++)
                    {
                        c = new PdfPCell(new Phrase(driverSettle_cells[i], new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
                        c.Colspan = colSpans[i];
                        c.Border = 2;
                        c.HorizontalAlignment = alignments[i];
                        dT.AddCell(c);
                    }
                    ownerLoads_Payable_Charges = driverSettle_Payable;
                    ownertLoadsPay_Total += ownerLoads_Payable_Charges;
                    ownerEarned_Total += driverSettle_Earned;
                    loadCount++;
                }
                document.Add(dT);

                dT = newSettleDriver.driverSettleTable(10);
                // Six values are built, but the loop below renders only the first three: a blank,
                // the prior and current YTD text, and a blank. Example: prior YTD 10000 plus 1500
                // earned on selected rows shows a current YTD of 11500.
                string[] driversettle_totals = new string[] { " ", "Y-T-D Prior:  " + format.moneyFormat_to_display(this_oper_YTD.ToString()) + "     Y-T-D Current:  " + format.moneyFormat_to_display((this_oper_YTD + ownerEarned_Total).ToString()), " ", "TOTAL", format.moneyFormat_to_display(ownerLoads_Payable_Charges.ToString()), format.moneyFormat_to_display(ownertLoadsPay_Total.ToString()) };
                for (int i = 0; i < rows_ownerLoads_headers; i++)
                {
                    c = new PdfPCell(new Phrase(driversettle_totals[i], new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
                    c.Colspan = colSpans[i];
                    c.Border = 2;
                    c.BackgroundColor = BaseColor.LIGHT_GRAY;
                    // i never reaches 3 here, so every cell uses alignments[i].
                    c.HorizontalAlignment = i == 3 ? 2 : alignments[i];
                    dT.AddCell(c);
                }
                document.Add(dT);
                for (int i = 0; i < 1; i++)
                {
                    dT = newSettleDriver.driverSettleTable(10);
                    c = new PdfPCell(new Phrase(" "));
                    c.Colspan = 10;
                    c.Border = 0;
                    dT.AddCell(c);
                    document.Add(dT);
                }
                dT = newSettleDriver.driverSettleTable(10);
                // Shows the total Payable of the selected load rows before expenses are applied.
                c = new PdfPCell(new Phrase("Gross Payable (from Driver Settlement(s)):  " + format.moneyFormat_to_display(ownertLoadsPay_Total.ToString()), new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD, BaseColor.YELLOW)));
                c.Colspan = 10;
                c.Border = 2;
                c.BackgroundColor = BaseColor.DARK_GRAY;
                c.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);
                document.Add(dT);

                dT = newSettleDriver.driverSettleTable(10);
                c = new PdfPCell(new Phrase("Expenses/Deductions", new Font(Font.FontFamily.HELVETICA, 10, Font.BOLD, _color)));
                c.Colspan = 10;
                c.Border = 0;
                c.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);
                document.Add(dT);

                // The expense table is fixed at 420 points across four columns with relative
                // widths 5:27:6:5, roughly 49, 264, 59 and 49 points.
                dT = new PdfPTable(4);
                dT.TotalWidth = 420f;
                dT.LockedWidth = true;
                float[] FuelWidths = new float[] { 5f, 27f, 6f, 5f };
                dT.SetWidths(FuelWidths);
                dT.SpacingBefore = 5f;
                dT.SpacingAfter = 5f;
                double ownerExpenses_Charges = 0d;
                double ownerExpenses_Credits = 0d;
                // Only the first four entries of these arrays are read: each cell spans one
                // column, and alignment is center, left, right, right.
                var cs_PdfDoc = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                var js_PdfDoc = new int[] { 1, 0, 2, 2, 1, 1, 1, 1, 1, 1 };
                for (int i = 0; i < 4; i++)
                {
                    c = new PdfPCell(new Phrase(expense_headers[i], new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD, BaseColor.YELLOW)));
                    c.BackgroundColor = BaseColor.DARK_GRAY;
                    c.HorizontalAlignment = js_PdfDoc[i];
                    dT.AddCell(c);
                }
                // This loop includes the fee row added above. A row whose Date fails to parse is
                // shown with its Date text as stored and still counts toward the totals.
                foreach (var selectedExpense in ownerExpenses)
                {
                    if (!selectedExpense.Select)
                    {
                        continue;
                    }
                    try
                    {
                        DateTime parsedExpenseDate;
                        var reportsDate = DateTime.TryParse(selectedExpense.Date, out parsedExpenseDate) ? parsedExpenseDate.ToString("MM/dd/yyyy") : (selectedExpense.Date ?? "");
                        var reportsRefno = selectedExpense.Expense ?? "";
                        var exp_amt = format.moneyFormat_to_display(selectedExpense.Amount.ToString());
                        var exp_Claims = format.moneyFormat_to_display(selectedExpense.Claims.ToString());
                        var expense_Number = selectedExpense.DispatcherAndOwnerSettleID;
                        entries.Add(expense_Number);
                        ownerExpenses_Charges = ownerExpenses_Charges + selectedExpense.Amount;
                        ownerExpenses_Credits = ownerExpenses_Credits + selectedExpense.Claims;
                        string[] exp_ded_cells = new string[] { reportsDate, reportsRefno, exp_amt, exp_Claims };
                        for (int i = 0; i < 4; i++)
                        {
                            c = new PdfPCell(new Phrase(exp_ded_cells[i], new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
                            c.Colspan = cs_PdfDoc[i];
                            c.BackgroundColor = BaseColor.LIGHT_GRAY;
                            c.Border = 2;
                            c.HorizontalAlignment = js_PdfDoc[i];
                            dT.AddCell(c);
                        }
                    }
                    catch { }
                }

                // Totals of the rows rendered above. They include the processing fee row when one
                // was added.
                string[] owner_totals = new string[] { " ", "Total", format.moneyFormat_to_display(ownerExpenses_Charges.ToString()), format.moneyFormat_to_display(ownerExpenses_Credits.ToString()) };
                for (int i = 0; i < 4; i++)
                {
                    c = new PdfPCell(new Phrase(owner_totals[i], new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD, BaseColor.BLACK)));
                    c.Colspan = cs_PdfDoc[i];
                    c.Border = 2;
                    c.HorizontalAlignment = js_PdfDoc[i];
                    dT.AddCell(c);
                }
                document.Add(dT);
                dT = newSettleDriver.driverSettleTable(10);

                // Net Payable on the PDF: selected load total minus expense amounts plus claims.
                // Example: 2000 minus 300 plus 50 gives 1750.
                var Payable = ownertLoadsPay_Total - ownerExpenses_Charges + ownerExpenses_Credits;
                var netPayable = "Net Payable: ";
                // With a payment method set, the label becomes "(method: number):   ". With the
                // default empty method, no parenthetical is shown.
                var checkNumberAndpmtMethod = paymentMethod != "" ? "(" + paymentMethod + ": " + checkNumber + "):   " : "";
                c = new PdfPCell(new Phrase(netPayable + checkNumberAndpmtMethod + format.moneyFormat_to_display(Payable.ToString()), new Font(Font.FontFamily.HELVETICA, 9, Font.BOLD, BaseColor.YELLOW)));
                c.Colspan = 10;
                c.Border = 2;
                c.BackgroundColor = BaseColor.DARK_GRAY;
                c.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);
                document.Add(dT);

                dT = newSettleDriver.driverSettleTable(10);
                c = new PdfPCell(new Phrase("Thank you", new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, _color)));
                c.Colspan = 10;
                c.Border = 0;
                c.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                dT.AddCell(c);

                document.Add(dT);

                // Drawn at x 15, y 15 on the current page's direct content. It must come before
                // document.Close(), or there is no open page to draw on.
                newSettleDriver.bottomCaption().WriteSelectedRows(0, -1, 15, 15, writer.DirectContent);

                document.Close();

                // Merging step: the finished PDF is renamed to a "-holder" file, and a new file is
                // created at the original path. PdfCopy then writes the holder's pages followed by
                // each selected load's driver statement. Copied pages keep their own size,
                // whatever page size the copy document names. nPdfUpToHere only tallies pages. If
                // the rename fails, the outer catch leaves the original file in place.
                int nPdfUpToHere = 0;
                var holderFileName = settlementAddress.Replace(".pdf", "-holder.pdf");
                try
                {
                    File.Move(settlementAddress, holderFileName);
                    using (var fs = new FileStream(settlementAddress, FileMode.Create))
                    {
                        nPdfUpToHere = 0;
                        var doc = new Document(PageSize.A4);
                        var copy = new PdfCopy(doc, fs);
                        doc.Open();
                        if (File.Exists(holderFileName))
                        {
                            copy.AddDocument(new PdfReader(holderFileName));
                            nPdfUpToHere += new PdfReader(holderFileName).NumberOfPages;
                        }
                        foreach (var ownerLoad in ownerLoads)
                        {
                            try
                            {
                                if (ownerLoad.Select)
                                {
                                    var driverStatementName = ownerLoad.SettleStatementAddress;
                                    // Driver statements are looked up in folder 1007 under the
                                    // row's SettleStatementAddress. A missing file is fetched
                                    // through ftp_Download_Doc and then checked for again.
                                    string file_add = Helper.doc_Destination + "/1007/" + driverStatementName;
                                    if (!File.Exists(file_add))
                                    {
                                        new ftp_Download_Doc(driverStatementName, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS);
                                    }

                                    if (File.Exists(file_add))
                                    {
                                        // Existence is checked on the stored name, but the reader
                                        // opens the same path with a .pdf extension. For names
                                        // already ending in .pdf, both are the same file.
                                        var _pdfDoc = Path.ChangeExtension(file_add, ".pdf");
                                        copy.AddDocument(
                                            new iTextSharp.text.pdf.PdfReader(_pdfDoc));
                                        nPdfUpToHere += new PdfReader(_pdfDoc).NumberOfPages;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one load is reported unless its message contains
                                // "Object reference", and the loop moves on to the next load.
                                if (!ex.Message.Contains("Object reference"))
                                {
                                    showAlert.msg_Info(ex.Message, "Doc Add Error");
                                }
                            }
                        }
                        doc.Close();
                    }
                }
                catch { }

                string[] filAttach = new string[] { settlementAddress };
                docAdd = settlementAddress;

                #region Delete Destination Name
                // Removes the holder file whether or not the merge succeeded. Errors are ignored.
                try
                {
                    File.Delete(holderFileName);
                }
                catch { }
                #endregion

                // Mail goes out only for the exact values "Email" and "Finalized". Only
                // "Finalized" also copies the document, updates the database, writes a check and
                // posts new expenses before the mail is sent.
                if (carrier.statePreviewOrEmailOrFinalize == "Email" || carrier.statePreviewOrEmailOrFinalize == "Finalized")
                {
                    var emlSubject = "Settlement Statement";
                    var bBodyText = "Attached is your settlement statement for your review.\n\nThank you for your assistance.\n\n";

                    if (carrier.statePreviewOrEmailOrFinalize == "Finalized")
                    {
                        bBodyText = "Attached is your settlement statement for your records.\n\nThank you for your assistance.\n\n";

                        // Every paid date written below is the statement end date, not today's
                        // date.
                        var check_Date = format.dateFormat_to_db(settlement__II_Date);
                        try
                        {
                            // Copies the merged statement to the ticks-based name. If the copy
                            // fails, for example because the target already exists, the error is
                            // ignored and the updates still run.
                            File.Copy(docAdd, destination_name);
                        }
                        catch { }

                        // Finds the loads whose driver 1 or driver 2 settle address matches a
                        // selected row. Dapper expands the list for "IN @settleAddresses". An
                        // empty selection is replaced by a single empty string so the IN list is
                        // never empty.
                        var ownerLoads_selected_docs = (from lds in ownerLoads
                                                        where lds.Select
                                                        select lds.SettleStatementAddress).ToList();
                        List<string> loads_concerned;
                        using (IDbConnection lc = new MySqlConnection(Helper.ConnectionString))
                        {
                            loads_concerned = (from loadRow in lc.Query("SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = @LoadThisCo AND (LoadDriver1SettleAddress IN @settleAddresses OR LoadDriver2SettleAddress IN @settleAddresses)",
                                                   new { LoadThisCo = Helper.carrier.Item1, settleAddresses = ownerLoads_selected_docs.Count > 0 ? ownerLoads_selected_docs : new List<string> { "" } })
                                               select Convert.ToString(((IDictionary<string, object>)loadRow)["LoadNumber"])).ToList();
                        }
                        // Hands the finalized statement to uploadFiles with the owner number, the
                        // end date in database form, the ticks-based name, the "Settlement" label,
                        // the department and the related load numbers.
                        uploadFiles uploadFiles = new uploadFiles(docAdd, "", ownerNumber, check_Date, docAddName, "Settlement", dept, "", loads_concerned);
                        // Selected expenses are split by ID. Rows that already exist are marked
                        // paid, and rows without an ID, such as the processing fee, are inserted
                        // below.
                        List<string> settlePayable_selected = (from lds in ownerLoads
                                                               where lds.Select
                                                               select lds.DispatcherAndOwnerSettleID).ToList();
                        List<string> settleDeduct_selected = (from lds in ownerExpenses
                                                              where lds.Select && !string.IsNullOrWhiteSpace(lds.DispatcherAndOwnerSettleID)
                                                              select lds.DispatcherAndOwnerSettleID).ToList();
                        List<ownerSettleExpenses> settleExpense_new = (from lds in ownerExpenses
                                                                       where lds.Select && string.IsNullOrWhiteSpace(lds.DispatcherAndOwnerSettleID)
                                                                       select lds).ToList();
                        List<string> qry2_names = new List<string> { "@DatePaid", "@ownerNumber", "@MC_Number" };
                        List<object> qry2_values = new List<object> { check_Date, ownerNumber, Helper.carrier.Item1 };
                        // Marks selected settlement rows paid with Paid set to Payable, and fills
                        // IDNumber only where it is null. With no selected rows, inParameters
                        // binds a single empty-string ID.
                        var qry2 = $"UPDATE tblDispatcherAndOwnerSettle SET Paid = Payable,DatePaid = @DatePaid, IDNumber = IFNULL(IDNumber,@ownerNumber) WHERE DispatcherAndOwnerSettleID IN({inParameters("@settleID", settlePayable_selected, qry2_names, qry2_values)}) AND MC_Number = @MC_Number";
                        updateData.update_with_Parameters(qry2, qry2_names, qry2_values);
                        if (settleDeduct_selected.Count > 0)
                        {
                            List<string> qry3_names = new List<string> { "@DatePaid", "@SettleStatementAddress", "@MC_Number" };
                            List<object> qry3_values = new List<object> { check_Date, docAddName, Helper.carrier.Item1 };
                            // Deductions are marked paid with Paid set to Deduction and linked to
                            // this statement through the ticks-based document name.
                            var qry3 = $"UPDATE tblDispatcherAndOwnerSettle SET Paid = Deduction,DatePaid = @DatePaid, SettleStatementAddress = @SettleStatementAddress WHERE DispatcherAndOwnerSettleID IN({inParameters("@deductID", settleDeduct_selected, qry3_names, qry3_values)}) AND MC_Number = @MC_Number";
                            updateData.update_with_Parameters(qry3, qry3_names, qry3_values);
                        }

                        #region Bank Transfer Enabled: Write Check
                        // A check is written only when the shared payment data carries a check
                        // number. Its PDF is registered under the checks department only if the
                        // file exists.
                        if (Helper.pmtData != null && !string.IsNullOrWhiteSpace(Helper.pmtData.check_Number))
                        {
                            List<CheckWriter.pdfTable_And_Location> pdfTable_And_Locations = new List<CheckWriter.pdfTable_And_Location>();
                            var pdfCheck = CheckWriter.writeThisCheckNow(Helper.pmtData.payee, Helper.pmtData.payeeAddress, Helper.pmtData.payAmount, Helper.pmtData.payLedger, Helper.pmtData.memo, Helper.pmtData.reference, "", Helper.pmtData.check_Date, Helper.pmtData.check_Number, Helper.pmtData.paymentMethod, Helper.pmtData.bank_account_number, Helper.pmtData.driver_or_ID_number, Helper.banks, Helper.carrier.Item4, pdfTable_And_Locations, Helper.pmtData.StatementOrInvoiceDocName, Helper.pmtData.ChartOfAccount);
                            if (File.Exists(pdfCheck.checkDocument_FullPath))
                            {
                                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(pdfCheck.checkDocument_FullPath, Dept.CHECKS_DOCUMENTS, ELNEBEX.Helper.carrier.Item1, Helper.doc_Destination + "/1021/", "No", "No", "No", false, false, "");
                            }
                        }
                        #endregion

                        #region Add Expense
                        if (settleExpense_new.Count > 0)
                        {
                            foreach (ownerSettleExpenses nExpense in settleExpense_new)
                            {
                                // Maps the new expense: Claims becomes the refundable amount,
                                // Amount the expense amount, and the owner department is "Owner
                                // Expense" with code 107.
                                expenses expenseToPost = new expenses
                                {
                                    ExpDate = nExpense.expenseDate,
                                    ExpAmount = nExpense.Amount,
                                    ExpRefundableAmount = nExpense.Claims,
                                    ExpOwner = ownerNumber,
                                    ExpOwnerDepartment = "Owner Expense",
                                    ExpTitle = nExpense.Expense,
                                    ExpVendor = nExpense.Vendor_Name.Replace("'", "''"),
                                    ExpVendorAddress = nExpense.Vendor_Location.Replace("'", "''"),
                                    ExpCode = "107"
                                };
                                // INSERT IGNORE skips rows that clash with an existing key. The
                                // new row is written already paid: Payable holds the claims,
                                // Deduction and Paid hold the amount, DatePaid is the end date,
                                // and SettleStatementAddress is this statement's name.
                                var add_expense_QRY = $"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,_Key,submissionTime,Department, ChartOfAccNumber,Vendor_Name,Vendor_Location,Paid,DatePaid,SettleStatementAddress,submittedBy) " +
                                    $"VALUES(@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber," +
                                    $"@Vendor_Name,@Vendor_Location,@Paid,@DatePaid,@SettleStatementAddress,@submittedBy)";
                                // The names are split from the same list as the VALUES clause, and
                                // the values below must keep that order, because updateData pairs
                                // names and values by position.
                                List<string> expense_values = "@DispatcherAndOwnerSettleID,@Date,@Payable,@Deduction,@MC_Number,@LedgerAcc,@IDNumber,@_Key,@submissionTime,@Department,@ChartOfAccNumber,@Vendor_Name,@Vendor_Location,@Paid,@DatePaid,@SettleStatementAddress,@submittedBy".Split(',').ToList();
                                List<object> expense_Parameters = new List<object> {
                                    string.IsNullOrWhiteSpace(expenseToPost.expID_toDB) ? null : expenseToPost.expID_toDB,
                                    expenseToPost.ExpDate.ToString("yyyy-MM-dd"),
                                    expenseToPost.ExpRefundableAmount,
                                    expenseToPost.ExpAmount,
                                    Helper.carrier.Item1,
                                    expenseToPost.ExpTitle,
                                    expenseToPost.ExpOwner,
                                    expenseToPost.expKey_toDB,
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    expenseToPost.ExpOwnerDepartmentNumber,
                                    expenseToPost.ExpCode_toDB,
                                    expenseToPost.ExpVendor,
                                    expenseToPost.ExpVendorAddress,
                                    expenseToPost.ExpAmount,
                                    check_Date,
                                    docAddName,
                                    time.getUserName()
                                };
                                ELNEBEX.DataAccess.updateData.update_with_Parameters(add_expense_QRY, expense_values, expense_Parameters);
                            }
                        }
                        #endregion
                    }

                    // Sends the mail on a BackgroundWorker, then pumps Windows messages until it
                    // finishes, so the method returns only after the send while the UI stays
                    // responsive. The recipient list is the owner's email split on commas, and the
                    // CC and BCC lists each hold one empty string. A failure inside the send,
                    // including a null email address, is swallowed.
                    BackgroundWorker emailWorker = new BackgroundWorker();
                    emailWorker.DoWork += delegate (object s_s, DoWorkEventArgs ee)
                    {
                        #region Send Email
                        try
                        {
                            new emailDataFunction(emailFrom, staffEmail.Split(',').ToList(), "".Split(',').ToList(), "".Split(',').ToList(), emlSubject, bBodyText, false, filAttach.ToList(), "Display", "Outlook");
                        }
                        catch { }
                        #endregion
                    };
                    emailWorker.RunWorkerCompleted += delegate (object s_s, RunWorkerCompletedEventArgs ee)
                    {
                    };
                    emailWorker.RunWorkerAsync();
                    while (emailWorker.IsBusy)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure after the early setup is reported here. The returned path may still
                // name a file that was only partly written.
                showAlert.msg_Info(ex.Message, "Owner Settle");
            }
            // The path of the merged statement, or an empty string if the failure came before that
            // path was set.
            return docAdd;
        }
    }
}
