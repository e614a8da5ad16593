/*
 * Builds driver settlement statements for a carrier. driverSettlement loads one driver's unsettled
 * loads, income adjustments, expenses and past statements from MySQL. clickCalculate turns the
 * selected items into a fixed-order table of 21 summary rows, and settleDriverDocument reads
 * chosen rows by position to render a PDF. When the statement state is "Finalized",
 * settleDriverDocument also copies and uploads the PDF, marks the items as settled, writes
 * year-to-date and owner records, and can write a check. processRecurringExpensesOnDueDate posts
 * recurring expenses that have come due, and the settlementExpensesToOwnerOnly overloads move
 * expenses to an owner ledger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Dapper;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.formats;
using Document = iTextSharp.text.Document;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Globalization;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.files_ftp;
using System.IO;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.BusinessLogic.writeChecks;
using System.Threading;

namespace ELNEBEX.BusinessLogic.settlements
{
    /// <summary>
    /// Holds one driver's settlement data as filled by driverSettlement. The computed properties
    /// near the end of the class derive the last settlement date, the next statement number and the
    /// summary table from these lists, so those lists must be loaded before the properties are
    /// read.
    /// </summary>
    public class newSettleDriver
    {
        /// <summary>
        /// Company header data for the statement. The initialized properties read Helper when an
        /// instance is created, so they reflect the carrier loaded at that moment. The statement
        /// dates, state and number are filled by the caller and by settleDriverDocument.
        /// </summary>
        public class Carrier
        {
            public string companyCity { get; set; }
            public string companyState { get; set; }
            public string companyZip { get; set; }
            public string companyName { get; set; } = Helper.carrier.Item7;
            public string companyAddress { get; set; } = $"{Helper.carrier.Item4.compAddress}\n{Helper.carrier.Item4.compCityStateZip}";
            public string companyPhone { get; set; } = Helper.carrier.Item4.compPhone;
            public string companyEmail { get; set; } = Helper.carrier.Item4.compEmail;
            public string companyLogo { get; set; } = Helper.get_logo();
            /// <summary>
            /// Stamp images are looked up under the document folder. settleDriverDocument draws the
            /// approved stamp on finalized statements and the review stamp on all others, and draws
            /// neither if the file is missing.
            /// </summary>
            public string reviewStamp { get; set; } = Helper.doc_Destination + "/1029/ReviewStamp.jpg";
            public string approvedStamp { get; set; } = Helper.doc_Destination + "/1029/ApprovedStamp.jpg";
            public string statementStartDate { get; set; }
            public string statementEndDate { get; set; }
            public string settlementStatementDateToUse { get; set; }
            /// <summary>
            /// settleDriverDocument tests this case-insensitively for "finalize" before recording
            /// the payment. The title, the stamp and all database writes after the PDF is closed
            /// need the exact text "Finalized".
            /// </summary>
            public string statePreviewOrEmailOrFinalize { get; set; }
            /// <summary>
            /// Set by settleDriverDocument from Next_Statement_YTD_Count_Number and later parsed as
            /// a number for the two-digit "# 05" header.
            /// </summary>
            public string statementNumber { get; set; }
            public string statementAddress { get; set; }
            public string statementTempAddress { get; set; }
        }

        /// <summary>
        /// Null when any query in driverSettlement fails; isFound reports false in that case.
        /// </summary>
        public driverInfo driver { get; set; }
        public Carrier companyInfo { get; set; }
        /// <summary>
        /// Holds rows from two sources. Confirmed loads always have Status 'Delivered', and income
        /// adjustments carry their ledger account in Status. settleDriverDocument uses that
        /// difference to decide which table each selected row is marked paid in.
        /// </summary>
        public List<driverSettleLoads> Loads { get; set; }
        public List<driverSettleExpenses> Expenses { get; set; }
        public List<driverSettleExpenses> ExpensesExtraFees { get; set; }
        public List<driverSettlements> Settlements { get; set; }
        public List<driverNotes> Notes { get; set; }
        public List<recurringExpense> recurring_expenses { get; set; }
        public List<fuelCards> fuel_cards { get; set; }
        public List<doNotSettle> doNotSettles { get; set; }

        /// <summary>
        /// Maps the tblDrivers row chosen in driverSettlement by column name through Dapper. YTD
        /// comes from a subquery that sums this year's settlement records in tblYTD.
        /// </summary>
        public class driverInfo
        {
            public string DriverID { get; set; }
            public string DriverNumber { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string FullName { get; set; }
            public string CellPhone { get; set; }
            public string EmailAddress { get; set; }
            public string AddressSingleLine { get; set; }
            public string EndDate { get; set; }
            public string DBAName { get; set; }
            /// <summary>
            /// Used as a fraction, not a percent. 0.7 means the driver keeps 70% and the remaining
            /// 0.3 is the owner's share in both clickCalculate and settleDriverDocument.
            /// </summary>
            public double DispatchPercent { get; set; }
            public double DriverPayPercent { get; set; }
            /// <summary>
            /// The mileage plan uses these three rates. Loaded miles earn HiredMileageRate, and
            /// only the empty miles beyond FreeDeadHeadMiles earn DeadHeadMileageRate.
            /// </summary>
            public double HiredMileageRate { get; set; }
            public double DeadHeadMileageRate { get; set; }
            public double FreeDeadHeadMiles { get; set; }
            /// <summary>
            /// Matched by substring. Text containing "percent" selects the 8-column layout, and
            /// text containing "mile" or "mil" selects the mileage headers and rows.
            /// </summary>
            public string CurrentPayPlan { get; set; }
            public string AppPassword { get; set; }
            public string ELD_UserName { get; set; }
            public string ELD_DriverID_Number { get; set; }
            public string ACHRoutingNumber { get; set; }
            public string WireRoutingNumber { get; set; }
            public string AccountNumber { get; set; }
            /// <summary>
            /// Blank or unparseable text leaves the value TryParse falls back to,
            /// DateTime.MinValue.
            /// </summary>
            public DateTime End_Date
            {
                get
                {
                    DateTime.TryParse(string.IsNullOrWhiteSpace(EndDate) ? "" : EndDate, out DateTime endDt);
                    return endDt;
                }
            }

            /// <summary>
            /// A driver is "InActive" only when EndDate parses to a date after the fixed cutoff in
            /// the code. Blank, unparseable or earlier values all give "Active".
            /// </summary>
            public string status
            {
                get
                {
                    string driverStatus = "Active";
                    if (!string.IsNullOrWhiteSpace(EndDate))
                    {
                        DateTime.TryParse(EndDate, out DateTime endDt);
                        if (endDt > new DateTime(2000, 1, 1))
                        {
                            driverStatus = "InActive";
                        }
                    }

                    return driverStatus;
                }
            }

            /// <summary>
            /// Gross already settled this year. It prints as the Prior Y-T-D amount, and it is
            /// added to this statement's driver gross to give Current Y-T-D.
            /// </summary>
            public double YTD { get; set; }
        }

        /// <summary>
        /// One earlier settlement document. Doc_Date drives Last_Settlement_Date and the yearly
        /// statement count used for the next statement number.
        /// </summary>
        public class driverSettlements
        {
            public string Doc_ID { get; set; }
            public string Doc_Name { get; set; }
            public DateTime Doc_Date { get; set; }
            public string Doc_Title { get; set; }
            public string Delete { get; set; } = "<Delete>";
            public string View { get; set; } = "<View>";
        }

        /// <summary>
        /// One row of the load grid. Select marks the row for the statement. driverSettlement
        /// preselects rows by date and status, and clickCalculate and settleDriverDocument work
        /// only with the selected ones.
        /// </summary>
        public class driverSettleLoads
        {
            public string LoadID { get; set; }
            public bool Select { get; set; }
            /// <summary>
            /// Text of the form "start - end" built in SQL as two MM/dd/yyyy dates.
            /// driverSettlement sorts the list on its first space-separated token.
            /// </summary>
            public string Load_Dates { get; set; }
            public string Load_Number { get; set; }
            public string Broker_Name { get; set; }
            public string Pick_Up { get; set; }
            public string Delivery { get; set; }
            public double Empty_Miles { get; set; }
            public double Loaded_Miles { get; set; }
            public string Status { get; set; }
            public string Driver1 { get; set; }
            public double Load_Detention { get; set; }
            public double Load_TONU { get; set; }
            public string Invoice_Number { get; set; }
            public double Invoice_Amount { get; set; }
            public double Load_Amount { get; set; }
            /// <summary>
            /// Carrier fee fraction for the load. A value of 0.12 leaves 88% of Load_Amount to the
            /// driver, which is how the Net_To_Driver column is computed in SQL.
            /// </summary>
            public double Dispatch_Percent { get; set; }
            public double Net_To_Driver { get; set; }
            public DateTime LoadDate { get; set; }
            public DateTime LoadLastStopDate { get; set; }
            public string LoadTruck { get; set; }
            public string LoadTrailer { get; set; }
            public string Edit { get; set; } = "<Edit>";
        }

        /// <summary>
        /// One expense row. Rows flagged Driver_Only or Owner_Only stay out of the shared pool in
        /// clickCalculate and are charged to one side only. Refund is money added back to the
        /// driver.
        /// </summary>
        public class driverSettleExpenses
        {
            public string EntryID { get; set; }
            public bool Select { get; set; }
            /// <summary>
            /// A processing fee added by settleDriverDocument is created with this flag set, so it
            /// lowers only the driver's side and prints in cyan.
            /// </summary>
            public bool Driver_Only { get; set; }
            public bool Owner_Only { get; set; }
            public DateTime Date { get; set; }
            public string Card_Number { get; set; } = "";
            public string Expense { get; set; } = "";
            public double Amount { get; set; }
            public double Refund { get; set; }
            public string Vendor_Name { get; set; } = "";
            public string Vendor_Location { get; set; } = "";
            public string Chart_of_Acc { get; set; } = "";
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
            public string ToOwner { get; set; } = "<ToOwner>";
        }

        public class driverNotes
        {
            public string NoteID { get; set; }
            public string NoteText { get; set; }
            public string LoadNumber { get; set; }
            public string MC_Number { get; set; }
            public string dateSubmitted { get; set; }
            public string submittedBy { get; set; }
            public string Other_ID { get; set; }
            public string Dept { get; set; }
            public string forPrint { get; set; }
            public string Add_New { get; set; } = "<Add New>";
        }

        /// <summary>
        /// A template row from tblRecurringExpenses. processRecurringExpensesOnDueDate posts one
        /// expense for each period from NextPostingDate until that date passes today, then moves
        /// NextPostingDate forward.
        /// </summary>
        public class recurringExpense
        {
            public string EntryID { get; set; }
            public string DriverID { get; set; }
            public DateTime dExpenseDate { get; set; }
            public string LoadNumber { get; set; }
            public string TruckNumber { get; set; }
            public string dSelectExpenseType { get; set; }
            public string dExpenseFor { get; set; }
            public double dExpenseAmount { get; set; }
            public double dExpenseAmountRefundable { get; set; }
            public string dExpenseLocation { get; set; }
            public string dOther1 { get; set; }
            public string MC_Number { get; set; }
            public string submittedDateTime { get; set; }
            public string submittedBy { get; set; }
            public string ChartOfAccNumber { get; set; }
            public int DueDate { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            /// <summary>
            /// When this is "Yes", each period is posted to every active driver of the carrier
            /// instead of to DriverID alone.
            /// </summary>
            public string AllDrivers { get; set; }
            /// <summary>
            /// Only "Monthly" and "Weekly" post anything. Any other value ends the posting loop for
            /// that template on its first pass.
            /// </summary>
            public string ExpenseFrequency { get; set; }
            public string ExpenseWeekDay { get; set; }
            public DateTime LastPostingUpdate { get; set; }
            /// <summary>
            /// Advanced by each posting run to the day after the last posted period's end, e.g. one
            /// month after the period start for a monthly template.
            /// </summary>
            public DateTime NextPostingDate { get; set; }
            public string Edit { get; set; } = "<Edit>";
            public string Delete { get; set; } = "<Delete>";
        }

        public class fuelCards
        {
            public string FuelCardsAssignedID { get; set; }
            public string Card_Number { get; set; }
            public string Card_By { get; set; }
            public string DriverNumber { get; set; }
            public string MC_Number { get; set; }
            public string DateAdded { get; set; }
            public string DateRemoved { get; set; }
            public string Assigned_By { get; set; }
            public string submittedDateTime { get; set; }
            public string Card_Key { get; set; }
            public string removedDateTime { get; set; }
            public string Removed_By { get; set; }
            public string Edit { get; set; } = "<Edit>";
            public string Refresh { get; set; } = "<Refresh>";
            public string Delete { get; set; } = "<Delete>";
        }

        /// <summary>
        /// Defines one expense category. A row with a chart-of-account code belongs to the category
        /// when the code is in searchCode. For selected rows without a code, the expense text is
        /// matched against searchPhrase, case-insensitively.
        /// </summary>
        public class settlementCategoryData
        {
            public string categoryName { get; set; }
            public string searchPhrase { get; set; }
            public List<string> searchCode { get; set; }
        }

        /// <summary>
        /// These tables are built during settleDriverDocument and placed later in the same call.
        /// Because they are static, every call shares them. The method clears them at the start and
        /// again at the end of its try block.
        /// </summary>
        private static PdfPTable companyInfo_ttable = null;
        private static PdfPTable driverInfo_ttable = null;
        private static PdfPTable loads_ttable = null;
        private static PdfPTable gross_ttable = null;
        private static PdfPTable expHeder_ttable = null;
        private static PdfPTable expenseItems_ttable = null;
        private static PdfPTable summarySettlement_ttable = null;
        private static PdfPTable payStubDetails_ttable = null;
        private static PdfPTable expensesByCategory_ttable = null;
        /// <summary>
        /// Replaced with a fresh list of six categories on every clickCalculate call, then handed
        /// to getExpenseData as a parameter.
        /// </summary>
        public static List<settlementCategoryData> _selectCategoryFromThisList = new List<settlementCategoryData>();

        /// <summary>
        /// One title and amount line of the statement's summary block, copied from a clickCalculate
        /// row and then adjusted for the processing fee and the Driver Only relabeling.
        /// </summary>
        public class PayStub
        {
            public string itemTitle { get; set; }
            public double itemValue { get; set; }
        }

        public class expensesByCategory
        {
            public string itemTitle { get; set; }
            public double itemValue { get; set; }
        }


        /// <summary>
        /// Makes a table locked to 580 points wide with 5 points of space above and below. The
        /// default width array has 10 entries, matching the mileage layout; colCount 8 switches to
        /// the 8-entry array used by the percent plan.
        /// </summary>
        public static PdfPTable driverSettleTable(int colCount)
        {
            PdfPTable viewSettleStatementLoads = new PdfPTable(colCount);
            viewSettleStatementLoads.TotalWidth = 580f;
            viewSettleStatementLoads.LockedWidth = true;
            float[] columnWidths = new float[] { 4f, 5f, 8f, 2f, 8f, 3f, 4f, 4f, 4f, 4f };
            if (colCount == 8)
            {
                columnWidths = new float[] { 6f, 5f, 10f, 10f, 3f, 3f, 3f, 3f };
            }
            viewSettleStatementLoads.SetWidths(columnWidths);
            viewSettleStatementLoads.SpacingBefore = 5;
            viewSettleStatementLoads.SpacingAfter = viewSettleStatementLoads.SpacingBefore;
            return viewSettleStatementLoads;
        }

        /// <summary>
        /// Same setup as the other overload, but the caller supplies the relative widths. Their
        /// count must equal colCount.
        /// </summary>
        public static PdfPTable driverSettleTable(int colCount, float[] columnWidths)
        {
            PdfPTable viewSettleStatementLoads = new PdfPTable(colCount)
            {
                TotalWidth = 580f,
                LockedWidth = true
            };
            viewSettleStatementLoads.SetWidths(columnWidths);
            viewSettleStatementLoads.SpacingBefore = 5;
            viewSettleStatementLoads.SpacingAfter = viewSettleStatementLoads.SpacingBefore;
            return viewSettleStatementLoads;
        }

        /// <summary>
        /// Builds a one-cell, 540-point footer with the program version and the local print time.
        /// settleDriverDocument writes it at a fixed page position instead of adding it to the
        /// document flow.
        /// </summary>
        public static PdfPTable bottomCaption()
        {
            string captionText = "Powered by TalneVik v." + Helper.version_ + "   Printed: " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            PdfPTable captionTable = new PdfPTable(1);
            captionTable.TotalWidth = 540f;
            captionTable.LockedWidth = true;
            PdfPCell captionCell = new PdfPCell(new Phrase(captionText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.ITALIC, BaseColor.BLACK)));
            captionCell.BackgroundColor = BaseColor.WHITE;
            captionCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            captionCell.BorderColor = new BaseColor(255, 255, 255);
            captionTable.AddCell(captionCell);
            return captionTable;
        }

        /// <summary>
        /// Chooses which clickCalculate rows go into the summary: "secondOne" or "firstOne". Any
        /// other value leaves both index lists empty, so the summary list stays empty.
        /// </summary>
        public static string driverSettlementTemplate = "secondOne";
        /// <summary>
        /// Renders the settlement PDF for settleDriver and, for a "Finalized" state, records the
        /// settlement. It picks summary rows by position, applies any processing fee, builds the
        /// page tables and writes the file to a temp path. For a finalized statement it then copies
        /// and uploads the file and writes the settled state back. A nonblank truckInfo_Number sets
        /// the truck shown. Returns the temp path, also after an error inside the try block, which
        /// is shown in a message box. Errors in the preparation before the try block reach the
        /// caller.
        /// </summary>
        public static string settleDriverDocument(newSettleDriver settleDriver, string truckInfo_Number = "")
        {
            string toShow = "";

            // These are references to settleDriver's lists, not copies. Appending the processing
            // fee below also adds it to settleDriver.Expenses.
            var driverLoads = settleDriver.Loads;
            var driverExpenses = settleDriver.Expenses;
            var driverInfo = settleDriver.driver;

            List<expensesByCategory> current_expensesByCategory_List = new List<expensesByCategory>();
            // Chart-of-account codes that color expense rows in the detail table: fuel codes in
            // yellow, advance codes in orange.
            List<string> fuelChartOfAcc = "209,401,501,414".Split(',').ToList();
            List<string> advanceChartOfAcc = "310,311".Split(',').ToList();
            string driverPayChart = "300"; //DRIVER PAY CHART OF ACCOUNT NUMBER

            // settlementSummary is a computed property, so this reruns clickCalculate on the
            // current Loads and Expenses. Its rows come in a fixed order, and the index lists
            // below depend on that order.
            DataTable settlementStatementItems = settleDriver.settlementSummary;
            List<PayStub> paySummary = new List<PayStub>();

            // Row positions in the clickCalculate table: 0 gross amount, 1 income adjustments, 2
            // adjusted gross, 3 carrier fee, 4 gross payable, 5 to 10 fuel, DEF, insurance, ELD,
            // transaction fee and other, 11 income over expenses, 12 share, 13 and 14 owner only
            // and its refund, 15 and 16 driver only and its refund, 17 advances, 18 refunds, 19
            // owner net, 20 driver net.
            List<int> firstTemplateItems = new List<int>()
            {
                4,5,11,12,18,17,20
            };

            // firstOne groups all six expense rows. When row 5 is reached, its value becomes the
            // sum of rows 5 to 10, but the line keeps the fuel title.
            List<int> firstTemplateGroups = new List<int>()
            {
                5,6,7,8,9,10
            };

            List<int> listForUse = new List<int>();
            List<int> groupForUse = new List<int>();

            if (driverSettlementTemplate == "secondOne")
            {
                // secondOne prints the lines in this list order and leaves out rows 3, 8, 13, 14,
                // 16 and 19. The ELD row (8) is still counted, because the group below folds it
                // into Other.
                listForUse = new List<int>()
                {
                    0,1,2,4,5,6,7,9,10,11,12,18,17,15,20
                };

                // With the group {10, 8}, the Other line shows rows 10 and 8 added together. For
                // example, Other 40 plus ELD 25 prints as 65.
                groupForUse = new List<int>()
                {
                    10,8
                };
            }
            else if (driverSettlementTemplate == "firstOne")
            {
                listForUse = firstTemplateItems;
                groupForUse = firstTemplateGroups;
            }

            // Builds paySummary in list order from the ValuesSelected column, which holds the
            // selected items rather than all available ones.
            foreach (int paySum in listForUse)
            {
                DataRow sett = settlementStatementItems.Rows[paySum];
                string title = sett["Headers"].ToString();
                double value = double.Parse(sett["ValuesSelected"].ToString());

                // The sum is triggered only for an index that is both in the list and in the
                // group. In secondOne only index 10 qualifies, since 8 is not listed.
                if (groupForUse.Contains(paySum))
                {
                    double value_new = 0;
                    foreach (int sum in groupForUse)
                    {
                        value_new += double.Parse(settlementStatementItems.Rows[sum]["ValuesSelected"].ToString());
                    }

                    value = value_new;
                }

                paySummary.Add(new PayStub()
                {
                    itemTitle = title,
                    itemValue = value
                });
            }

            Carrier companyInfo = settleDriver.companyInfo;
            // The temp file name carries the driver number and a timestamp down to the second. A
            // new preview in a later second therefore gets a new file instead of overwriting the
            // last one.
            companyInfo.statementTempAddress = $"{Helper.doc_Destination}/1030/Temp/Invoices/SettlementStatement {driverInfo.DriverNumber} {DateTime.Now.ToString("MMddyyyy hhmmsstt")}.pdf";
            // Derived from Settlements and SettlementStatementDateToUse. For example, four
            // statements already dated this year give 5.
            companyInfo.statementNumber = settleDriver.Next_Statement_YTD_Count_Number.ToString();
            companyInfo.statementAddress = "";

            List<driverSettleExpenses> settlementOwnerExpenses = new List<driverSettleExpenses>();


            // Title matching is a case-insensitive substring test. With secondOne, these three
            // lookups hit row 4 (GROSS PAYABLE), row 11 (INCOME OVER EXPENSES) and row 20 (DRIVER
            // NET SETTLEMENT).
            double driverTotalGross = paySummary.Where(a => a.itemTitle.ToUpper().Contains("GROSS PAYABLE")).Select(a => a.itemValue).Sum();
            double driverGrossToPay = 0.00;
            double ownerGrossToPay = 0.00;
            double ownerTotalGross = 0.00;

            double driverTotalGrossSelected = paySummary.Where(a => a.itemTitle.ToUpper().Contains("INCOME OVER EXPENSES")).Select(a => a.itemValue).Sum();
            double driverNetSettlement = paySummary.Where(a => a.itemTitle.ToUpper().Contains("NET SETTLEMENT")).Select(a => a.itemValue).Sum();


            // Worked example: DriverPayPercent 0.7 and gross payable 2,000 give the driver 1,400
            // and the owner 600. If income over expenses is 1,500, the owner total is 0.3 × 1,500
            // = 450.
            driverGrossToPay = Math.Round(driverInfo.DriverPayPercent * driverTotalGross, 2);
            ownerGrossToPay = Math.Round((1 - driverInfo.DriverPayPercent) * driverTotalGross, 2);
            ownerTotalGross = Math.Round((1 - driverInfo.DriverPayPercent) * driverTotalGrossSelected, 2);

            BaseColor headerFirstIdennt = BaseColor.LIGHT_GRAY;
            BaseColor headerSelectedIdennt = BaseColor.YELLOW;
            BaseColor ownerDrOnlyIdennt = BaseColor.ORANGE;
            BaseColor ownerOwnOnlyIdennt = BaseColor.GREEN;

            string[] subHeaderMileage = new string[] { "Load Date", "Load\nNumber", "Originating City", " ", "Destination City", "Status", "Loaded\nMiles", "Empty\nMiles", "Loaded\n/Empty", "Net to\nDriver" };
            string[] subHeader = new string[] { "Date", "Fuel Card\nNumber", "Expense Or Deduction", "Expense\nAmount", "Claim\nAmount", "Entry ID", "Document", "Vendor", "Location" };

            string payableToDbaName = @"" + driverInfo.DBAName;
            string approveStamp = companyInfo.approvedStamp;
            string reviewStamp = companyInfo.reviewStamp;
            // Formatting to a long date and parsing it back drops the time of day before the short
            // MM/dd/yyyy text is made.
            string statementDate = DateTime.Parse(settleDriver.SettlementStatementDateToUse.ToString("MMMM d, yyyy")).ToString("MM/dd/yyyy");
            string statementEndDate = DateTime.Parse(companyInfo.statementEndDate).ToString("MM/dd/yyyy");
            string statementStartDate = DateTime.Parse(companyInfo.statementStartDate).ToString("MM/dd/yyyy");
            string stateFinalize = companyInfo.statePreviewOrEmailOrFinalize;
            string driverPayPlan = driverInfo.CurrentPayPlan.ToLower();
            string statemtNumber = companyInfo.statementNumber;

            string truckInfo_Name = "";
            string TrailerInfo_Name = "";

            truckInfo_Name = truckInfo_Number;

            // Only loads whose Status contains "delivered" count here. The first of them in the
            // current Loads order supplies the trailer shown on the statement.
            List<driverSettleLoads> lastLoads = driverLoads.Where(dd => dd.Status?.ToLower().Contains("delivered") == true).ToList();

            if (lastLoads.Count > 0)
                TrailerInfo_Name = lastLoads[0].LoadTrailer;
            if (string.IsNullOrWhiteSpace(truckInfo_Name))
            {
                // Takes the newest load in Helper.master_Loads for this driver that has a truck
                // assigned. When no truck number was passed in, that load replaces both the truck
                // and the trailer.
                DataRow[] masterLoads = Helper.master_Loads.Select("LoadDriver1 = '" + settleDriver.driver.DriverNumber + "' AND NOT LoadTruck = 'UNASSIGNED'", "LoadDate DESC");
                if (masterLoads.Count() > 0)
                {
                    truckInfo_Name = masterLoads[0]["LoadTruck"].ToString();
                    TrailerInfo_Name = masterLoads[0]["LoadTrailer"].ToString();
                }
            }

            // Percent plans get 8 columns and all other plans get 10. This count drives every
            // full-width table and column span below.
            int colCount = 10;
            if (driverInfo.CurrentPayPlan.ToLower().Contains("percent"))
                colCount = 8;

            driverSettleExpenses settleByCarrier_DetuctionFee = new driverSettleExpenses();
            DateTime statementTime = DateTime.Now;
            // The permanent name joins DateTime ticks and the driver number. Each finalization
            // therefore gets its own document name, which is also written into every record it
            // settles.
            string settleDocName = $"{statementTime.Ticks}-{driverInfo.DriverNumber}-Settlement Statement.pdf";
            string settleDocFullPath = Helper.doc_Destination + "/1007/" + settleDocName;

            // Case-insensitive test, so any state containing "finalize" records the payment. The
            // steps after the PDF is closed need the exact text "Finalized".
            if (stateFinalize.ToLower().Contains("finalize"))
            {
                // The payment input is stored in Helper.pmtData. Code below reads the processing
                // fee and the check details back from that field, so it must be set before those
                // reads.
                payment_Input paymentInput = new payment_Input() { driver_or_ID_number = driverInfo.DriverNumber };
                paymentInput.payee = string.IsNullOrWhiteSpace(driverInfo.DBAName) ? driverInfo.FullName : driverInfo.DBAName;
                paymentInput.payeeAddress = driverInfo.AddressSingleLine;
                paymentInput.payLedger = "Settlement Statement";
                paymentInput.reference = "";
                paymentInput.memo = "Ref: Statement Thru: " + statementEndDate + " Dated: " + statementDate;
                paymentInput.payAmount = driverNetSettlement.ToString();
                paymentInput.check_Date = DateTime.Now.ToString("MM/dd/yyyy");
                paymentInput.master_BankList = Helper.settlements_master_BankList;
                paymentInput.master_FeeOptions = Helper.settlements_master_FeeOptions;
                paymentInput.master_PaymentMethods = Helper.settlements_master_PaymentMethods;
                paymentInput.StatementOrInvoiceDocName = settleDocFullPath;
                paymentInput.ChartOfAccount = driverPayChart;
                Helper.pmtData = paymentInput;
                CheckWriter.recordPaymentOtherThanCheck(Helper.pmtData);

                // A synthetic expense for the processing fee, using the fee name and amount read
                // from Helper.pmtData after the payment call. It is dated at the statement end,
                // selected, and flagged Driver_Only so it reduces only the driver's side. It has
                // no EntryID.
                settleByCarrier_DetuctionFee = new driverSettleExpenses()
                {
                    Date = DateTime.Parse(statementEndDate),
                    Amount = Helper.pmtData.processingFeeAmount,
                    Expense = Helper.pmtData.processingFeeName,
                    Vendor_Name = "THIS COMPANY",
                    Vendor_Location = Helper.carrier.Item4.compCityStateZip,
                    Select = true,
                    Driver_Only = true
                };

                // Only a positive fee changes anything. For example, a fee of 5 turns a net
                // settlement of 1,000 into 995 and a Driver Only line of 40 into 45.
                if (Helper.pmtData.processingFeeAmount > 0)
                {
                    driverExpenses.Add(settleByCarrier_DetuctionFee);
                    foreach (PayStub payItem in paySummary)
                    {
                        if (payItem.itemTitle.ToLower().Contains("net settlement"))
                        {
                            payItem.itemValue = payItem.itemValue - Helper.pmtData.processingFeeAmount;
                        }

                        if (payItem.itemTitle == "Driver Only")
                        {
                            payItem.itemValue += Helper.pmtData.processingFeeAmount;
                        }
                    }
                }
            }

            // Recomputed so that the fee, if any, is included in the net amount later written to
            // tblYTD.
            driverNetSettlement = paySummary.Where(a => a.itemTitle.ToUpper().Contains("NET SETTLEMENT")).Select(a => a.itemValue).Sum();

            // The Driver Only line is renamed for print. A nonzero value becomes a negative
            // deduction, so 45 shows as -45 under "less Driver Only Expenses". A zero value is
            // relabeled "Other".
            foreach (PayStub payItem in paySummary)
            {
                if (payItem.itemTitle == "Driver Only")
                {
                    if (payItem.itemValue != 0)
                    {
                        payItem.itemTitle = "less Driver Only Expenses";
                        payItem.itemValue = -1 * payItem.itemValue;
                    }
                    else
                    {
                        payItem.itemTitle = "Other";
                    }
                }
            }

            try
            {
                // Cleared first so that a table left over from an earlier call cannot end up on
                // this statement.
                companyInfo_ttable = null;
                driverInfo_ttable = null;
                loads_ttable = null;
                gross_ttable = null;
                expHeder_ttable = null;
                expenseItems_ttable = null;
                summarySettlement_ttable = null;
                payStubDetails_ttable = null;
                expensesByCategory_ttable = null;

                // step 1: creation of a document-object
                string statementTempAddress = companyInfo.statementTempAddress;
                // Creates the temp folder on first use. FileMode.Create below overwrites any
                // existing file of the same name.
                string dir_Path = new FileInfo(statementTempAddress).DirectoryName;
                toShow = statementTempAddress;
                if (!Directory.Exists(dir_Path))
                {
                    Directory.CreateDirectory(dir_Path);
                }

                // Letter-size page with margins of 10 points left, right and bottom and 30 points
                // at the top.
                Document document = new Document(PageSize.LETTER, 10, 10, 30, 10);
                // step 2:
                // we create a writer that listens to the document
                // and directs a PDF-stream to a file
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(statementTempAddress, FileMode.Create));
                BaseColor grayColor = new BaseColor(150, 150, 150);

                document.Open();

                PdfPTable bigHeadTable = driverSettleTable(colCount);
                // The title spans every column but one, and the statement number fills the last
                // column, so both sit on one row.
                PdfPCell tableCell = new PdfPCell(new Phrase("SETTLEMENT STATEMENT - " + (stateFinalize == "Finalized" ? "(Finalized)" : "(Draft)"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                tableCell.Colspan = colCount - 1;
                tableCell.Border = 0;
                tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                bigHeadTable.AddCell(tableCell);
                document.Add(bigHeadTable);

                // The "0#" pattern pads to at least two digits: statement 5 prints as "# 05" and
                // statement 12 as "# 12".
                tableCell = new PdfPCell(new Phrase("# " + string.Format("{0:0#}", double.Parse(statemtNumber)), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 14, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                tableCell.Colspan = 1;
                tableCell.Border = 0;
                tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                bigHeadTable.AddCell(tableCell);
                document.Add(bigHeadTable);

                bigHeadTable = driverSettleTable(colCount);
                tableCell = new PdfPCell(new Phrase("Statement Date: " + statementDate + "             " + "Period From: " + statementStartDate + " Thru: " + statementEndDate, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                tableCell.Colspan = colCount;
                tableCell.Border = 0;
                tableCell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                bigHeadTable.AddCell(tableCell);
                document.Add(bigHeadTable);

                bigHeadTable = driverSettleTable(colCount);
                // The company name uses 12 point, and the address, phone and email use 9 point.
                // Each item sits on its own full-width row.
                List<string> company = new List<string>() { companyInfo.companyName, companyInfo.companyAddress, companyInfo.companyPhone, companyInfo.companyEmail };

                for (int c = 0; c < company.Count; c++)
                {
                    tableCell = new PdfPCell(new Phrase(company[c], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, c == 0 ? 12 : 9, iTextSharp.text.Font.BOLD, grayColor)));
                    tableCell.BackgroundColor = BaseColor.WHITE;
                    tableCell.Colspan = colCount;
                    tableCell.Border = 0;
                    tableCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    bigHeadTable.AddCell(tableCell);
                }
                document.Add(bigHeadTable);
                // Kept in the static field so that toShowBox can hand this table to the check
                // writer together with a position.
                companyInfo_ttable = bigHeadTable;

                // The array has room for five lines, but only the first three are filled and
                // printed.
                string[] driverInfoLines = new string[5];
                bigHeadTable = driverSettleTable(colCount);
                driverInfoLines[0] = $"Driver Number: {driverInfo.DriverNumber}";
                driverInfoLines[1] = $"Driver Name: {driverInfo.FullName}";
                driverInfoLines[2] = $"Truck Number: {truckInfo_Name}      Trailer Number: {TrailerInfo_Name}";

                for (int d = 0; d < 3; d++)
                {
                    tableCell = new PdfPCell(new Phrase(driverInfoLines[d], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                    tableCell.Colspan = colCount;
                    tableCell.Border = 0;
                    tableCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    bigHeadTable.AddCell(tableCell);
                }
                driverInfo_ttable = bigHeadTable;
                // This table is not added here. It goes into the flow after the logo and stamps
                // are drawn, with 65 points of space above it.
                driverInfo_ttable.SpacingBefore = 65;

                string[] subHeaderPercent = new string[] { "Load Dates", "Load\nNumber", "Originating City", "Destination City", "Status", "Load\nAmount", "Driver\n%age", "Net to\nDriver" };
                // Plans containing "mile" use the 10 mileage headers, and all other plans use the
                // 8 percent headers.
                string[] subHeaderForPlan = driverPayPlan.Contains("mile") ? subHeaderMileage : subHeaderPercent;
                double driverGrossPayable = 0;
                double ownerEarnedGross = 0;

                // The 10-column array matches driverSettleTable's preset. The 8-column array
                // differs slightly, giving the date column more room.
                float[] columnWidths = new float[] { 4, 5, 8, 2, 8, 3, 4, 4, 4, 4 };
                if (driverInfo.CurrentPayPlan.ToLower().Contains("percent"))
                {
                    columnWidths = new float[] { 8, 5, 10, 10, 4, 4, 3, 4 };
                }
                bigHeadTable = driverSettleTable(colCount, columnWidths);

                // Alignment for each percent-plan column: text columns left, status centered,
                // money and percentage right.
                List<int> percentColumnAlignments = new List<int>() { 0, 0, 0, 0, 1, 2, 2, 2 };
                // A failure on any one header cell is swallowed, so the remaining header cells are
                // still built.
                for (int i = 0; i < colCount; i++)
                {
                    try
                    {
                        tableCell = new PdfPCell(new Phrase(subHeaderForPlan[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, BaseColor.YELLOW)));
                        tableCell.BackgroundColor = BaseColor.DARK_GRAY;
                        if (driverInfo.CurrentPayPlan.ToLower().Contains("percent"))
                            tableCell.HorizontalAlignment = percentColumnAlignments[i];
                        bigHeadTable.AddCell(tableCell);
                    }
                    catch { }
                }
                // HeaderRows = 1 makes iTextSharp repeat the header row on every page the load
                // table spans.
                bigHeadTable.HeaderRows = 1;

                string cellText = string.Empty;
                PdfPCell noLinesCell = new PdfPCell();


                // Only selected loads are printed. The plan text chooses the row layout, and a
                // plan containing neither "percent" nor "mil" adds no rows.
                foreach (driverSettleLoads settleLoad in driverLoads)
                {
                    if (settleLoad.Select)
                    {
                        if (driverPayPlan.ToLower().Contains("percent"))
                        {
                            // Address cleanup removes "*," and ", USA". A missing pickup or
                            // delivery prints as NO ADDRESS, and a blank or null status prints as
                            // Delivered.
                            List<object> tLoad = new List<object>()
                            {
                                settleLoad.Load_Dates,
                                settleLoad.Load_Number,
                                settleLoad.Pick_Up == null ? "NO ADDRESS" : settleLoad.Pick_Up.Replace("*,", "").Replace(", USA", "").Trim(),
                                settleLoad.Delivery == null ? "NO ADDRESS" : settleLoad.Delivery.Replace("*,", "").Replace(", USA", "").Trim(),
                                settleLoad.Status == null || settleLoad.Status == "" ? "Delivered" : settleLoad.Status,
                                settleLoad.Load_Amount,
                                1 - settleLoad.Dispatch_Percent,
                                settleLoad.Net_To_Driver
                            };

                            // Format for each column: money as "$ #,##0.00", percent with the P2
                            // format, and everything else as plain text.
                            List<string> columnFormats = new List<string>()
                            {
                                "text",
                                "text",
                                "text",
                                "text",
                                "text",
                                "money",
                                "percent",
                                "money"
                            };

                            BaseColor deliveredColor = BaseColor.WHITE;
                            BaseColor notDeliveredColor = BaseColor.YELLOW;
                            for (int i = 0; i < colCount; i++)
                            {
                                if (columnFormats[i] == "date") { }

                                else if (columnFormats[i] == "money")
                                {
                                    double tCol = double.Parse(tLoad[i].ToString());
                                    cellText = tCol.ToString("$ #,##0.00");
                                    noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                    noLinesCell.HorizontalAlignment = percentColumnAlignments[i];
                                    bigHeadTable.AddCell(noLinesCell);
                                }
                                else if (columnFormats[i] == "percent")
                                {
                                    // The driver percentage is 1 minus Dispatch_Percent, so a
                                    // value of 0.12 prints as 88.00 in P2 percent format.
                                    double tCol = double.Parse(tLoad[i].ToString());
                                    cellText = tCol.ToString("P2");
                                    noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                    noLinesCell.HorizontalAlignment = percentColumnAlignments[i];
                                    bigHeadTable.AddCell(noLinesCell);
                                }
                                else
                                {
                                    cellText = tLoad[i]?.ToString();
                                    noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                    noLinesCell.HorizontalAlignment = percentColumnAlignments[i];

                                    // Column 4 holds the status. It is white when delivered and
                                    // yellow otherwise, which makes income adjustments stand out.
                                    if (i == 4)
                                        noLinesCell.BackgroundColor = cellText.ToLower() == "delivered" ? deliveredColor : notDeliveredColor;
                                    bigHeadTable.AddCell(noLinesCell);
                                }
                            }
                        }

                        else if (driverPayPlan.ToLower().Contains("mil"))
                        {
                            // Column 3 is a spacer that prints as "TO". Column 8 is loaded plus
                            // empty miles, and column 9 is the driver's pay for the load.
                            List<object> tLoad = new List<object>()
                            {
                                settleLoad.Load_Dates,
                                settleLoad.Load_Number,
                                settleLoad.Pick_Up == null ? "NO ADDRESS" : settleLoad.Pick_Up.Replace("*,", "").Replace(", USA", "").Trim(),
                                " ",
                                settleLoad.Delivery == null ? "NO ADDRESS" : settleLoad.Delivery.Replace("*,", "").Replace(", USA", "").Trim(),
                                settleLoad.Status == null || settleLoad.Status == "" ? "Delivered" : settleLoad.Status,
                                settleLoad.Loaded_Miles,
                                settleLoad.Empty_Miles,
                                settleLoad.Loaded_Miles + settleLoad.Empty_Miles,
                                settleLoad.Loaded_Miles * driverInfo.HiredMileageRate + (settleLoad.Empty_Miles > driverInfo.FreeDeadHeadMiles ? (settleLoad.Empty_Miles - driverInfo.FreeDeadHeadMiles)
                                    * driverInfo.DeadHeadMileageRate : 0)
                            };

                            // Pay example: 500 loaded miles at 0.60 give 300. With 80 empty miles,
                            // 50 of them free, at 0.30, another 30 × 0.30 = 9 is added, so the
                            // column shows $ 309.00. Empty miles at or under the free amount add
                            // nothing.
                            for (int i = 0; i < colCount; i++)
                            {
                                switch (i)
                                {
                                    case 0:
                                        {
                                            // Shows a single MM/dd/yyyy date when the text parses
                                            // as a date; otherwise the text is printed unchanged.
                                            cellText = DateTime.TryParse(tLoad[i].ToString(), out DateTime ldParsed) ? string.Format("{0:MM/dd/yyyy}", ldParsed) : tLoad[i].ToString();
                                            noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                            noLinesCell.HorizontalAlignment = 1;
                                            bigHeadTable.AddCell(noLinesCell);
                                            break;
                                        }
                                    // Columns 6, 7 and 9 use the money format and are
                                    // right-aligned.
                                    case 6:
                                    case 7:
                                    case 9:
                                        {
                                            double tCol = double.Parse(tLoad[i].ToString());
                                            cellText = tCol.ToString("$ #,##0.00");
                                            noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                            noLinesCell.HorizontalAlignment = 2;
                                            bigHeadTable.AddCell(noLinesCell);
                                            break;
                                        }
                                    case 2:
                                    case 4:
                                        {
                                            cellText = tLoad[i]?.ToString();
                                            noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                            noLinesCell.HorizontalAlignment = 0;
                                            bigHeadTable.AddCell(noLinesCell);
                                            break;
                                        }
                                    case 3:
                                        {
                                            cellText = " TO ";
                                            noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                            noLinesCell.HorizontalAlignment = 1;
                                            bigHeadTable.AddCell(noLinesCell);
                                            break;
                                        }
                                    case 5:
                                        {
                                            cellText = tLoad[i]?.ToString();
                                            // The status column uses a smaller 6-point font so
                                            // longer ledger names fit in the narrow column.
                                            noLinesCell = new PdfPCell(new Phrase(cellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 6, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                            noLinesCell.HorizontalAlignment = 1;
                                            bigHeadTable.AddCell(noLinesCell);
                                            break;
                                        }
                                    default:
                                        // Column 8, the total miles, is added as a bare phrase, so
                                        // it takes the table's default cell styling.
                                        bigHeadTable.AddCell(new Phrase(tLoad[i].ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.DARK_GRAY)));
                                        break;
                                }
                            }
                        }
                    }
                }
                // Stored in the static field so it can be placed later and also passed to the
                // check writer through toShowBox.
                loads_ttable = bigHeadTable;

                bigHeadTable = driverSettleTable(colCount);
                tableCell = new PdfPCell(new Phrase("Expenses/Deductions", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                tableCell.Colspan = colCount;
                tableCell.Border = 0;
                tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                bigHeadTable.AddCell(tableCell);
                expHeder_ttable = bigHeadTable;

                // The expense detail table uses 5 of the 9 subHeader columns. The wide middle
                // column holds the expense, the vendor and the location joined together.
                PdfPTable pdfTable_extraExps = new PdfPTable(5);
                pdfTable_extraExps.TotalWidth = 540f;
                pdfTable_extraExps.LockedWidth = true;
                float[] widths_extraExps = new float[] { 5f, 5f, 28f, 5f, 5f };
                pdfTable_extraExps.SetWidths(widths_extraExps);
                pdfTable_extraExps.SpacingBefore = 5f;
                pdfTable_extraExps.SpacingAfter = 5f;

                // Span and alignment for each column. Only the first five entries are used by the
                // 5-column table.
                int[] spn = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                int[] expenseColumnAlignments = new int[] { 1, 1, 0, 2, 2, 1, 1, 1, 1, 1 };

                for (int e = 0; e < 5; e++)
                {
                    tableCell = new PdfPCell(new Phrase(subHeader[e].Replace("Deduction", "Deduction Detail"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, BaseColor.YELLOW)));
                    tableCell.BackgroundColor = BaseColor.DARK_GRAY;
                    tableCell.HorizontalAlignment = expenseColumnAlignments[e];//0=Left, 1=Centre, 2=Right
                    pdfTable_extraExps.AddCell(tableCell);
                }

                // Selected expenses that are not Owner_Only get a printed row, and selected
                // Owner_Only ones are collected in settlementOwnerExpenses instead. The processing
                // fee row added above is selected and Driver_Only, so it prints in cyan.
                foreach (driverSettleExpenses settleExpense in driverExpenses)
                {
                    if (settleExpense.Select)
                    {
                        if (!settleExpense.Owner_Only)
                        {
                            List<object> expItem = new List<object>();
                            expItem.Add(settleExpense.Date);
                            expItem.Add(settleExpense.Card_Number);
                            expItem.Add($"{settleExpense.Expense}: {settleExpense.Vendor_Name}, {settleExpense.Vendor_Location.Replace("*, ", "").Replace(", USA", "")}");
                            expItem.Add(settleExpense.Amount.ToString("$ #,##0.00"));
                            expItem.Add(settleExpense.Refund.ToString("$ #,##0.00"));

                            List<object> expenseItems = expItem;

                            // Color order of precedence: a refund makes the row green. Otherwise a
                            // chart-of-account code decides (fuel codes yellow, advance codes
                            // orange), and without a code the expense text decides. Driver_Only
                            // overrides all of these with cyan.
                            BaseColor expenseColorr = headerFirstIdennt;
                            if (settleExpense.Refund > 0)
                            {
                                expenseColorr = ownerOwnOnlyIdennt;
                            }
                            else if (!string.IsNullOrWhiteSpace(settleExpense.Chart_of_Acc))
                            {
                                if (fuelChartOfAcc.Contains(settleExpense.Chart_of_Acc))
                                {
                                    expenseColorr = headerSelectedIdennt;
                                }

                                else if (advanceChartOfAcc.Contains(settleExpense.Chart_of_Acc))
                                {
                                    expenseColorr = ownerDrOnlyIdennt;
                                }
                            }
                            else
                            {
                                // Removing the fuel and DEF phrases from the lowercased text
                                // changes its length only when one of them occurs, so a length
                                // difference means a match. "Fuel - Truck" matches and "Tolls"
                                // does not.
                                if (settleExpense.Expense.ToLower().Replace("fuel - truck", "").Replace("fuel - trailer", "").Replace("fuel", "").Replace("def - truck", "").Length != settleExpense.Expense.Length)
                                {
                                    expenseColorr = headerSelectedIdennt;
                                }

                                else if (settleExpense.Expense.ToLower().Replace("advance - ", "").Replace("cash advance", "").Length != settleExpense.Expense.Length)
                                {
                                    // Same length test for "advance - " and "cash advance",
                                    // reached only when no fuel phrase was found.
                                    expenseColorr = ownerDrOnlyIdennt;
                                }
                            }

                            if (settleExpense.Driver_Only)
                                expenseColorr = BaseColor.CYAN;

                            for (int j = 0; j < 5; j++)
                            {
                                // Null or blank values print as empty text. Column 0 is the
                                // expense date, parsed and reformatted to MM/dd/yyyy.
                                string expenseCellText = expenseItems[j] == null || string.IsNullOrWhiteSpace(expenseItems[j].ToString()) ? "" : expenseItems[j].ToString();
                                if (j == 0)
                                    expenseCellText = DateTime.Parse(expenseCellText).ToString("MM/dd/yyyy");
                                PdfPCell newCell = new PdfPCell(new Phrase(string.IsNullOrWhiteSpace(expenseCellText) ? "" : expenseCellText, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                                newCell.Colspan = spn[j];
                                // Only the description and amount columns carry the category
                                // color; the other columns stay light gray.
                                newCell.BackgroundColor = j == 2 || j == 3 ? expenseColorr : headerFirstIdennt;
                                // Border value 2 is iTextSharp's bottom edge, so each expense cell
                                // draws only a line underneath.
                                newCell.Border = 2;
                                newCell.HorizontalAlignment = expenseColumnAlignments[j]; //0=Left, 1=Centre, 2=Right
                                pdfTable_extraExps.AddCell(newCell);
                            }
                        }

                        else
                        {
                            settlementOwnerExpenses.Add(settleExpense);
                        }
                    }
                }


                expenseItems_ttable = pdfTable_extraExps;

                //Color
                BaseColor headerGray = BaseColor.GRAY;
                BaseColor headerwhite = BaseColor.WHITE;
                BaseColor blackBlack = BaseColor.BLACK;
                BaseColor blue = BaseColor.BLUE;
                BaseColor cellColor_Amount = headerGray;
                BaseColor cellColor_Title = headerwhite;

                //Logo
                Image toShow_companyLogo = null;

                // Draws the logo at a fixed spot near the top left, scaled to fit 120 by 65
                // points. If loading fails, the logo file is deleted and the statement continues
                // without a logo.
                if (File.Exists(Helper.manageTrucksClientLogo))
                {
                    try
                    {
                        toShow_companyLogo = Image.GetInstance(Helper.manageTrucksClientLogo);
                        toShow_companyLogo.ScaleToFit(120f, 65f);
                        toShow_companyLogo.SetAbsolutePosition(20, 720);
                        document.Add(toShow_companyLogo);
                    }
                    catch
                    {
                        try
                        {
                            File.Delete(Helper.manageTrucksClientLogo);
                        }
                        catch { }
                    }
                }

                // Finalized statements get the approved stamp, drawn slightly lower and further
                // right. All other states get the review stamp, and a failed load deletes that
                // stamp file.
                string stampToShow = reviewStamp;

                if (stateFinalize == "Finalized")
                {
                    stampToShow = approveStamp;
                }

                if (File.Exists(stampToShow))
                {
                    try
                    {
                        toShow_companyLogo = Image.GetInstance(stampToShow);
                        toShow_companyLogo.ScaleToFit(96f, 80f);

                        if (stateFinalize == "Finalized")
                        {
                            toShow_companyLogo.SetAbsolutePosition(230, 575);
                        }
                        else
                        {
                            toShow_companyLogo.SetAbsolutePosition(220, 600);
                        }


                        document.Add(toShow_companyLogo);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            File.Delete(stampToShow);
                        }
                        catch { }
                    }
                }

                // Summary block: 2 columns, 280 points wide, each right-aligned title beside its
                // amount.
                PdfPTable summaryPdfTable = new PdfPTable(2);
                summaryPdfTable.TotalWidth = 280f;
                summaryPdfTable.LockedWidth = true;
                float[] widths_summary = new float[] { 5f, 2f };
                summaryPdfTable.SetWidths(widths_summary);
                summaryPdfTable.SpacingBefore = 5f;
                summaryPdfTable.SpacingAfter = 5f;

                for (int m = 0; m < paySummary.Count; m++)
                {
                    // Lines whose title contains "Dispatch Fee" are left out of the block.
                    if (!paySummary[m].itemTitle.Contains("Dispatch Fee"))
                    {
                        cellColor_Amount = headerwhite;
                        cellColor_Title = headerGray;
                        // Key lines (adjusted gross, gross payable, income over expense and any
                        // settlement line) get a blue title cell and black amount text. All other
                        // lines use a gray title cell and gray amount text.
                        if (paySummary[m].itemTitle.ToLower().Contains("adjusted gross") ||
                            paySummary[m].itemTitle.ToLower().Contains("gross payable") ||
                            paySummary[m].itemTitle.ToLower().Contains("income over expense") ||
                            paySummary[m].itemTitle.ToLower().Contains("settlement"))
                            cellColor_Title = blue;

                        tableCell = new PdfPCell(new Phrase(paySummary[m].itemTitle, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD, cellColor_Amount)));
                        tableCell.BackgroundColor = cellColor_Title;
                        tableCell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                        summaryPdfTable.AddCell(tableCell);

                        cellColor_Amount = headerGray;
                        cellColor_Title = headerwhite;
                        if (paySummary[m].itemTitle.ToLower().Contains("adjusted gross") ||
                            paySummary[m].itemTitle.ToLower().Contains("gross payable") ||
                            paySummary[m].itemTitle.ToLower().Contains("income over expense") ||
                            paySummary[m].itemTitle.ToLower().Contains("settlement"))
                            cellColor_Amount = blackBlack;

                        tableCell = new PdfPCell(new Phrase(paySummary[m].itemValue.ToString("$ #,##0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD, cellColor_Amount)));
                        tableCell.BackgroundColor = cellColor_Title;
                        tableCell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right
                        summaryPdfTable.AddCell(tableCell);
                    }
                }

                // This block is drawn at an absolute spot on the right side of the current page
                // instead of through the document flow.
                payStubDetails_ttable = summaryPdfTable;

                //Expenses By Category

                if (current_expensesByCategory_List != null && current_expensesByCategory_List.Count > 0)
                {
                    int currExpSummary = current_expensesByCategory_List.Count;

                    summaryPdfTable = new PdfPTable(currExpSummary);
                    summaryPdfTable.TotalWidth = 420f;
                    summaryPdfTable.LockedWidth = true;
                    float[] widths_expCurrSummary = new float[] { 2f, 2f, 2f, 2f, 3f };
                    summaryPdfTable.SetWidths(widths_expCurrSummary);
                    summaryPdfTable.SpacingBefore = 5f;
                    summaryPdfTable.SpacingAfter = 5f;

                    for (int n = 0; n < currExpSummary; n++)
                    {
                        tableCell = new PdfPCell(new Phrase("Total " + current_expensesByCategory_List[n].itemTitle, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, BaseColor.WHITE)));
                        tableCell.BackgroundColor = BaseColor.BLACK;
                        tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                        summaryPdfTable.AddCell(tableCell);
                    }

                    for (int p = 0; p < currExpSummary; p++)
                    {
                        cellColor_Amount = headerGray;
                        cellColor_Title = headerwhite;

                        tableCell = new PdfPCell(new Phrase(current_expensesByCategory_List[p].itemValue.ToString("$ #,##0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD, BaseColor.WHITE)));
                        tableCell.BackgroundColor = BaseColor.GRAY;
                        tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                        summaryPdfTable.AddCell(tableCell);
                    }

                    expensesByCategory_ttable = summaryPdfTable;
                }

                //Financial Sum
                List<CheckWriter.pdfTable_And_Location> toShowBox = new List<CheckWriter.pdfTable_And_Location>();
                // Tables and the coordinates to draw them at. The list is passed to
                // CheckWriter.writeThisCheckNow when a check is written during finalization.
                toShowBox.Add(new CheckWriter.pdfTable_And_Location()
                {
                    tableToPlace = companyInfo_ttable,
                    _rowStart = 0,
                    _rowEnd = -1,
                    _xPosition = 25,
                    _yPosition = 530
                });

                toShowBox.Add(new CheckWriter.pdfTable_And_Location()
                {
                    tableToPlace = driverInfo_ttable,
                    _rowStart = 0,
                    _rowEnd = -1,
                    _xPosition = 25,
                    _yPosition = 450
                });

                toShowBox.Add(new CheckWriter.pdfTable_And_Location()
                {
                    tableToPlace = payStubDetails_ttable,
                    _rowStart = 0,
                    _rowEnd = -1,
                    _xPosition = 315,
                    _yPosition = 530
                });

                toShowBox.Add(new CheckWriter.pdfTable_And_Location()
                {
                    tableToPlace = loads_ttable,
                    _rowStart = 0,
                    _rowEnd = -1,
                    _xPosition = 17,
                    _yPosition = 400
                });

                // Driver details are the first table added to the flow after the header block. The
                // summary block is then drawn directly at x 315, y 715.
                document.Add(driverInfo_ttable);

                payStubDetails_ttable.WriteSelectedRows(0, -1, 315, 715, writer.DirectContent);

                List<double> adjustedGross_Array_Selected = paySummary.Where(a => a.itemTitle.ToLower().Contains("adjusted gross")).Select(a => a.itemValue).ToList();
                List<double> gross_Array_Selected = paySummary.Where(a => a.itemTitle.ToLower().Contains("gross payable")).Select(a => a.itemValue).ToList();

                // Mileage plans show zero for both figures. Other plans sum the adjusted gross and
                // gross payable lines from the summary.
                ownerEarnedGross = driverPayPlan.Contains("mile") ? 0.00 : (adjustedGross_Array_Selected.Count > 0 ? adjustedGross_Array_Selected.Sum() : 0.00);
                driverGrossPayable = driverPayPlan.Contains("mile") ? 0.00 : (gross_Array_Selected.Count > 0 ? gross_Array_Selected.Sum() : 0.00);

                double amountEarned = 0;

                //GROS AMOUNT GENRATED
                bigHeadTable = driverSettleTable(colCount);
                List<string> GrossText = new List<string>() { " Gross Generated:" + (driverPayPlan.Contains("mile") ? " Loaded:" : "") + $" {ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(ownerEarnedGross.ToString())}" + (driverPayPlan == "mileage" ? $"  Empty: {ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(amountEarned.ToString())}" : ""), "Gross Payable: " + ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(driverGrossPayable.ToString()) };

                // Two cells share one row, and their spans add up to the column count: 4 + 4 for 8
                // columns and 7 + 3 for 10.
                List<int> cSpanSummary = new List<int>() { 4, 4 };
                if (colCount == 10)
                    cSpanSummary = new List<int>() { 7, 3 };

                int[] aln = new int[] { 2, 2 };
                for (int i = 0; i < 2; i++)
                {
                    tableCell = new PdfPCell(new Phrase(GrossText[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                    tableCell.Colspan = cSpanSummary[i];
                    tableCell.Border = 0;
                    tableCell.HorizontalAlignment = aln[i]; //0=Left, 1=Centre, 2=Right
                    bigHeadTable.AddCell(tableCell);
                }

                // The year-to-date row is added unless Helper.ExcludeYearToDate is set.
                if (!Helper.ExcludeYearToDate)
                {
                    string[] YTDText = new string[2];

                    YTDText[0] = " Prior Y-T-D:" + (driverPayPlan.Contains("mile") ? " Loaded:" : "") + " " + ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(driverInfo.YTD.ToString()) + (driverPayPlan == "mileage" ? $"  Empty: {ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(amountEarned.ToString())}" : "");
                    // Current Y-T-D adds this statement's driver gross to the prior total. For
                    // example, a prior 20,000 plus 1,400 shows 21,400.
                    YTDText[1] = "Current Y-T-D: " + ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display((driverInfo.YTD + driverGrossToPay).ToString());

                    //HeaderWithWhiteBackgroud
                    for (int i = 0; i < 2; i++)
                    {
                        tableCell = new PdfPCell(new Phrase(YTDText[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 10, iTextSharp.text.Font.BOLD, grayColor)));
                        tableCell.Colspan = cSpanSummary[i];
                        tableCell.Border = 0;
                        tableCell.HorizontalAlignment = aln[i]; //0=Left, 1=Centre, 2=Right
                        bigHeadTable.AddCell(tableCell);

                    }
                }

                gross_ttable = bigHeadTable;

                //Totals
                double totalGrossPayable = 0;
                double totalInsurance = 0;
                double totalCashAdvance = 0;
                double totalRefunds = 0;
                double totalFuel = 0;
                double driverOnlyExpenses = 0;

                // Each lookup takes the first summary line whose title contains the phrase, so
                // such a line must exist or the indexing throws into the outer catch. Gross
                // payable minus income over expense gives the shared deductions, for example 2,000
                // − 1,500 = 500.
                totalGrossPayable = Math.Round(paySummary.Where(a => a.itemTitle.ToLower().Contains("gross payable")).Select(a => Math.Round(a.itemValue, 2)).ToList()[0]
                    - paySummary.Where(a => a.itemTitle.ToLower().Contains("income over expense")).Select(a => Math.Round(a.itemValue, 2)).ToList()[0], 2);

                // With secondOne, "fuel" first meets the less Fuel line, "insurance" meets less
                // Insurance, "advance" meets less Driver Advances, and "driver refund" meets add
                // Driver Refunds.
                totalFuel = paySummary.Where(a => a.itemTitle.ToLower().Contains("fuel")).Select(a => a.itemValue).ToList()[0];
                totalInsurance = paySummary.Where(a => a.itemTitle.ToLower().Contains("insurance")).Select(a => a.itemValue).ToList()[0];
                totalCashAdvance = paySummary.Where(a => a.itemTitle.ToLower().Contains("advance")).Select(a => a.itemValue).ToList()[0];
                totalRefunds = paySummary.Where(a => a.itemTitle.ToLower().Contains("driver refund")).Select(a => a.itemValue).ToList()[0];
                // The driver-only total comes from the expense list itself, so it includes any
                // processing fee added above.
                driverOnlyExpenses = driverExpenses.Where(a => a.Select && a.Driver_Only).Select(a => a.Amount).Sum();

                int colCountIndex = 6;
                // The first half of the list holds labels and the second half holds values in the
                // same order. Other Expenses Total is the shared deductions minus fuel and
                // insurance, for example 500 − 300 − 100 = 100.
                List<string> TotalItemText = new List<string>() { "Total Insurance", "Total Advances", "Total Refunds", "Total Fuel", "Other Expenses Total", "Driver Only Expense", ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalInsurance.ToString()),
                ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalCashAdvance.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalRefunds.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalFuel.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display((totalGrossPayable - totalFuel - totalInsurance).ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(driverOnlyExpenses.ToString()) };

                // With no driver-only spending, the sixth column is dropped and the table has 5
                // columns.
                if (driverOnlyExpenses == 0)
                {
                    List<string> TotalItemText_New = new List<string>() { "Total Insurance", "Total Advances", "Total Refunds", "Total Fuel", "Other Expenses Total", ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalInsurance.ToString()),
                ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalCashAdvance.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalRefunds.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display(totalFuel.ToString()), ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_display((totalGrossPayable - totalFuel - totalInsurance).ToString())};

                    TotalItemText = TotalItemText_New;
                    colCountIndex = 5;
                }

                //FinancialSummaryItems
                PdfPTable financialSummaryTable = new PdfPTable(colCountIndex);
                financialSummaryTable.TotalWidth = 460f;
                financialSummaryTable.LockedWidth = true;
                float[] summaryWidths = driverOnlyExpenses > 0 ? new float[] { 5f, 5f, 5f, 5f, 5f, 5f } : new float[] { 5f, 5f, 5f, 5f, 5f };
                financialSummaryTable.SetWidths(summaryWidths);
                financialSummaryTable.SpacingBefore = 5f;
                financialSummaryTable.SpacingAfter = 5f;
                // Labels at indices 0 to colCountIndex − 1 fill the first row. Values at
                // colCountIndex to twice that fill the second row.
                for (int i = 0; i < colCountIndex; i++)
                {
                    tableCell = new PdfPCell(new Phrase(TotalItemText[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD, BaseColor.WHITE)));
                    tableCell.BackgroundColor = BaseColor.BLACK;
                    tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                    financialSummaryTable.AddCell(tableCell);
                }

                for (int i = colCountIndex; i < colCountIndex * 2; i++)
                {
                    tableCell = new PdfPCell(new Phrase(TotalItemText[i], new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 12, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                    tableCell.BackgroundColor = BaseColor.WHITE;
                    tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                    financialSummaryTable.AddCell(tableCell);
                }

                // Flow order below: loads, gross row, expense header, financial totals, expense
                // details. Each add has its own try/catch, so one failing table does not stop the
                // rest.
                loads_ttable.SpacingBefore = 45;

                // The gross row is added only when at least one load is selected.
                int loadItemsSelected = driverLoads.Where(ld => ld.Select).Count();

                try
                {
                    document.Add(loads_ttable);
                }
                catch { }

                try
                {
                    if (loadItemsSelected > 0)
                        document.Add(gross_ttable);
                }
                catch { }

                // Without selected loads, the expense header gets the same 45-point gap the load
                // table has.
                if (loadItemsSelected < 1)
                    expHeder_ttable.SpacingBefore = 45;

                try
                {
                    document.Add(expHeder_ttable);
                }
                catch { }

                try
                {
                    document.Add(financialSummaryTable);
                }
                catch { }

                try
                {
                    document.Add(expenseItems_ttable);
                }
                catch { }

                // Printed notes for this driver come from the data layer. Each note becomes its
                // own line prefixed with "**".
                DataTable driverNotesTable = DataAccess.getData.getDriverSettlementNotesToPrint(driverInfo.DriverNumber);

                string notes_Other1 = "ADDITIONAL NOTES:";
                // The two prefixes act as markers: each block is printed only when text was
                // appended to its prefix.
                string notes_Other2 = "*** IMPORTANT NOTICE:";

                // The payable notice is added only when the driver has a nonblank DBA name.
                if (!string.IsNullOrWhiteSpace(payableToDbaName))
                {
                    notes_Other2 = $"{notes_Other2}*** SETTLEMENT AMOUNT IS PAYABLE TO: {payableToDbaName.ToUpper()} ***";
                }

                if (driverNotesTable.Rows.Count > 0)
                {
                    notes_Other1 = $"{notes_Other1}\n{string.Join("\n", driverNotesTable.AsEnumerable().Select(noteRow => $"** {noteRow["NoteText"].ToString()}").ToArray())}";
                }

                if (notes_Other2 != "*** IMPORTANT NOTICE:")
                {
                    bigHeadTable = driverSettleTable(colCount);
                    bigHeadTable.SpacingAfter = 5f;

                    tableCell = new PdfPCell(new Phrase(notes_Other2, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 11, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                    tableCell.Colspan = 10;
                    tableCell.Border = 0;
                    tableCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    tableCell.BackgroundColor = BaseColor.ORANGE;
                    bigHeadTable.AddCell(tableCell);
                    document.Add(bigHeadTable);
                }

                if (notes_Other1 != "ADDITIONAL NOTES:")
                {
                    bigHeadTable = driverSettleTable(colCount);
                    bigHeadTable.SpacingAfter = 5f;

                    tableCell = new PdfPCell(new Phrase(notes_Other1, new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD, BaseColor.BLACK)));
                    tableCell.Colspan = 10;
                    tableCell.Border = 0;
                    tableCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
                    tableCell.BackgroundColor = BaseColor.YELLOW;
                    bigHeadTable.AddCell(tableCell);
                    document.Add(bigHeadTable);
                }

                //Thank You
                bigHeadTable = driverSettleTable(colCount);
                tableCell = new PdfPCell(new Phrase("Thank you for driving safely!", new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 7, iTextSharp.text.Font.BOLD, grayColor)));
                tableCell.Colspan = 10;
                tableCell.Border = 0;
                tableCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                bigHeadTable.AddCell(tableCell);
                document.Add(bigHeadTable);

                // The footer is drawn at 15,15 on the current page's direct content, outside the
                // document flow.
                bottomCaption().WriteSelectedRows(0, -1, 15, 15, writer.DirectContent);


                // step 5: we close the document
                document.Close();

                // Everything from here to the end of the try block runs only for the exact state
                // "Finalized".
                if (stateFinalize == "Finalized")
                {
                    // Short pause after closing the PDF, before the file is copied and uploaded.
                    Thread.Sleep(500);

                    string settleDocDateToPush = DateTime.Parse(companyInfo.statementEndDate).ToString("yyyy-MM-dd");

                    try
                    {
                        // Copies the PDF to the permanent settlement folder under the ticks-based
                        // name. A failed copy is ignored, and the upload still runs from the temp
                        // path.
                        File.Copy(toShow, settleDocFullPath);
                    }
                    catch { }

                    // Uploaded as a driver final settlement document, dated at the statement end
                    // and named with the same settleDocName stored on the settled records.
                    new uploadFiles(toShow, "",
                            driverInfo.DriverNumber, DateTime.Parse(companyInfo.statementEndDate).ToString("yyyy-MM-dd HH:mm:ss"), settleDocName, "Settlement Statement", Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, "", null, null, null, null);

                    // Selected rows are split by Status. 'Delivered' rows are loads from
                    // tblLoads1, and any other status marks a row from tblIncomeAdjustments that
                    // came in through the UNION in driverSettlement.
                    List<string> adjustmentsToMarkAsPaid = driverLoads.Where(t => t.Status != "Delivered" && t.Select).Select(t => t.LoadID).ToList();
                    List<string> loadsToMarkAsPaid = driverLoads.Where(t => t.Status == "Delivered" && t.Select).Select(t => t.LoadID).ToList();
                    List<string> expensesToMarkAsPaid = driverExpenses.Where(exp => exp.Select).Select(exp => exp.EntryID).ToList();

                    // The two fixed names come first, so addInParameters numbers the IDs from @p2.
                    // Two adjustments become "@p2,@p3".
                    List<string> expenseUpdateNames = new List<string>() { "@DatePaid", "@SettleAddress" };
                    List<object> expenseUpdateValues = new List<object>() { statementTime.ToString("yyyy-MM-dd"), settleDocName };
                    string expenseUpdatePayment = $"UPDATE tblIncomeAdjustments SET DatePaid = @DatePaid, AmountPaid = Amount,SettleAddress = @SettleAddress WHERE IncomeAdjustmentsID IN({addInParameters(adjustmentsToMarkAsPaid, expenseUpdateNames, expenseUpdateValues)})";


                    // Adjustments are marked paid only when at least one was selected. AmountPaid
                    // is set equal to Amount.
                    if (adjustmentsToMarkAsPaid.Count > 0)
                        DataAccess.updateData.update_with_Parameters(expenseUpdatePayment, expenseUpdateNames, expenseUpdateValues, null, null);

                    // Each statement gets its own name and value lists, because addInParameters
                    // appends to whatever list it is given.
                    List<string> loadMarkerNames = new List<string>() { "@DriverNumber", "@SettleDate", "@SettleDocName", "@CarrierMC" };
                    List<object> loadMarkerValues = new List<object>() { driverInfo.DriverNumber, settleDocDateToPush, settleDocName, Helper.carrier.Item1 };
                    List<string> expenseMarkerNames = new List<string>() { "@DriverNumber", "@SettleDate", "@SettleDocName", "@CarrierMC" };
                    List<object> expenseMarkerValues = new List<object>() { driverInfo.DriverNumber, settleDocDateToPush, settleDocName, Helper.carrier.Item1 };

                    // An empty ID list becomes IN(''), which matches no rows but keeps the
                    // statement valid SQL.
                    string loadsToMarkAsPaid_Text = addInParameters(loadsToMarkAsPaid, loadMarkerNames, loadMarkerValues);
                    string expensesToMarkAsPaid_Text = addInParameters(expensesToMarkAsPaid, expenseMarkerNames, expenseMarkerValues);

                    string loadAmountAndDataRecorder = Helper.LoadAmountAndDataRecorder;
                    string driverPayBreakDown = loadAmountAndDataRecorder;
                    string ownerPayBreakDown = loadAmountAndDataRecorder;

                    // For every load the driver is on as driver 1 or driver 2, sets that slot's
                    // settle date and document. It also appends Helper.LoadAmountAndDataRecorder,
                    // inserted into the SQL text as it is, to that slot's amounts, with "|"
                    // between entries. Owner amounts are appended only when ownerTotalGross is
                    // nonzero. The carrier filter leaves other carriers' loads untouched.
                    string loadMarkerQry = $"UPDATE tblLoads1 SET " +
                        $"LoadDriver1SettleDate = IF(LoadDriver1 = @DriverNumber,@SettleDate,LoadDriver1SettleDate)," +
                        $"LoadDriver2SettleDate = IF(LoadDriver2 = @DriverNumber,@SettleDate,LoadDriver2SettleDate)," +
                        $"LoadDriver1SettleAddress = IF(LoadDriver1 = @DriverNumber,@SettleDocName,LoadDriver1SettleAddress)," +
                        $"LoadDriver2SettleAddress = IF(LoadDriver2 = @DriverNumber,@SettleDocName,LoadDriver2SettleAddress)" +
                        $"  ,LoadDriver1SettleAmounts = IF(LoadDriver1 = @DriverNumber, CONCAT_WS('|', LoadDriver1SettleAmounts,{loadAmountAndDataRecorder}),LoadDriver1SettleAmounts)" +
                        $" ,LoadDriver2SettleAmounts = IF(LoadDriver2 = @DriverNumber, CONCAT_WS('|', LoadDriver2SettleAmounts,{driverPayBreakDown}),LoadDriver2SettleAmounts) " +
                        $"{(ownerTotalGross != 0 ? $",LoadOwnerSettleAmounts = CONCAT_WS('|',LoadOwnerSettleAmounts,{ownerPayBreakDown})" : "")} , is_new = NULL WHERE LoadThisCo = @CarrierMC AND LoadID IN({loadsToMarkAsPaid_Text})";

                    DataAccess.updateData.update_with_Parameters(loadMarkerQry, loadMarkerNames, loadMarkerValues, null, null);

                    // Marks every selected expense as settled. driverSettlement reads only
                    // expenses whose SettleDocNameString is null, so these drop out of later
                    // statements.
                    string expeseLoadMarkerQry = $"UPDATE tblExpenseForm SET SettleDate = @SettleDate,SettleDocNameString = @SettleDocName WHERE EntryID IN({expensesToMarkAsPaid_Text})";
                    DataAccess.updateData.update_with_Parameters(expeseLoadMarkerQry, expenseMarkerNames, expenseMarkerValues, null, null);

                    // Inserts the processing fee as an already-settled expense. Its expKey joins
                    // the carrier, the settle-date ticks, the amount, the driver and the fee name.
                    // With INSERT IGNORE, a row whose key collides with an existing unique key is
                    // skipped instead of raising an error.
                    if (settleByCarrier_DetuctionFee.Amount > 0)
                    {
                        string feeExpenseQry = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,SettleDate,ChartOfAccNumber,submittedDateTime,submittedBy) VALUES(@EntryID,@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@SettleDate,@ChartOfAccNumber,@submittedDateTime,@submittedBy)";

                        // Names and values are paired by position, so the 15 values below must
                        // follow this name order exactly.
                        List<string> feeParamNames = "@EntryID,@DriverID,@dExpenseDate,@dSelectExpenseType,@dExpenseAmount,@dExpenseAmountRefundable,@dExpenseFor,@dExpenseLocation,@MC_Number,@expKey,@SettleDocNameString,@SettleDate,@ChartOfAccNumber,@submittedDateTime,@submittedBy".Split(',').ToList();

                        List<object> feeParamValues = new List<object>();

                        feeParamValues.Add(null);
                        feeParamValues.Add(driverInfo.DriverNumber);
                        feeParamValues.Add(settleDocDateToPush);

                        feeParamValues.Add(settleByCarrier_DetuctionFee.Expense);
                        feeParamValues.Add(settleByCarrier_DetuctionFee.Amount);
                        feeParamValues.Add(settleByCarrier_DetuctionFee.Refund);
                        // dExpenseFor takes Vendor_Name, the same pairing the expense query in
                        // driverSettlement uses when reading rows back.
                        feeParamValues.Add(settleByCarrier_DetuctionFee.Vendor_Name);
                        feeParamValues.Add(settleByCarrier_DetuctionFee.Vendor_Location);
                        feeParamValues.Add(Helper.carrier.Item1);
                        feeParamValues.Add($"{Helper.carrier.Item1}_{DateTime.Parse(settleDocDateToPush).Ticks}_{settleByCarrier_DetuctionFee.Amount}_{driverInfo.DriverNumber}_{settleByCarrier_DetuctionFee.Expense}");
                        feeParamValues.Add(settleDocName);
                        feeParamValues.Add(settleDocDateToPush);
                        feeParamValues.Add(Helper.getChartOfAccountNumber("", "", "107"));
                        feeParamValues.Add(DateTime.Now);
                        feeParamValues.Add(ELNEBEX.BusinessLogic.time_settings.time.getUserName());

                        DataAccess.updateData.update_with_Parameters(feeExpenseQry, feeParamNames, feeParamValues, null, null);
                    }

                    // For selected expenses whose dOther1 starts with 'DepositsTable', the rest of
                    // dOther1 is taken as a DepositLoanAccountsID, and that account row is stamped
                    // with the document name. Errors are ignored.
                    string finalizeOtherPaymentMethods = $"UPDATE tblDepositLoanAccounts SET SettleDocName = @SettleDocName WHERE DepositLoanAccountsID IN((SELECT REPLACE(dOther1,'DepositsTable','') FROM tblExpenseForm WHERE DriverID = @DriverNumber AND MC_Number = @CarrierMC AND EntryID IN({expensesToMarkAsPaid_Text}) AND dOther1 LIKE 'DepositsTable%'))";


                    try
                    {
                        DataAccess.updateData.update_with_Parameters(finalizeOtherPaymentMethods, expenseMarkerNames, expenseMarkerValues, null, null);
                    }
                    catch
                    { }

                    // Writes the year-to-date record: YTDAmount is the driver's gross share and
                    // YTDNetPayable is the net settlement after any fee. driverSettlement's YTD
                    // query sums YTDAmount from this table for Dept '1007' in the current year.
                    DataAccess.updateData.update_with_Parameters("INSERT IGNORE INTO tblYTD (YTDID,staffID,Dept,Category,YTDAmount,YTDNetPayable,dateAdjusted,MC_Number,SettleDocName) " +
                        " VALUES(NULL,@staffID,'1007','Driver Settlement',@YTDAmount,@YTDNetPayable,@dateAdjusted,@MC_Number,@SettleDocName)",
                        new List<string>() { "@staffID", "@YTDAmount", "@YTDNetPayable", "@dateAdjusted", "@MC_Number", "@SettleDocName" },
                        new List<object>() { driverInfo.DriverNumber, Math.Round(driverGrossToPay, 2), Math.Round(driverNetSettlement, 2), settleDocDateToPush, Helper.carrier.Item1, settleDocName }, null, null);


                    // Owner records are written when the owner has a nonzero gross or the driver
                    // keeps less than 100%.
                    if (ownerTotalGross != 0 || driverInfo.DriverPayPercent < 1)
                    {
                        double ownerShareSplit = 1;
                        double ownerShareSplit2 = 0.5;
                        string ownerID = "";
                        string ownerID2 = "";
                        try
                        {
                            // Owners are looked up from the truck shown on the statement. A failed
                            // lookup or a missing truck leaves both IDs empty, and the first
                            // record is then written with a blank owner.
                            DataTable dtOwner = getDataWithParameters("SELECT OwnerID,OwnerID2 FROM tblTrucks WHERE TrNumber = @TrNumber AND TrMC = @TrMC", new { TrNumber = truckInfo_Name, TrMC = Helper.carrier.Item1 });
                            if (dtOwner.Rows.Count > 0)
                            {
                                ownerID = dtOwner.Rows[0]["OwnerID"].ToString();
                                ownerID2 = dtOwner.Rows[0]["OwnerID2"].ToString();
                            }
                        }
                        catch { }
                        if (!string.IsNullOrWhiteSpace(ownerID) && !string.IsNullOrWhiteSpace(ownerID2) && ownerID != ownerID2)
                        {
                            // With a single owner the first record gets the full share. When the
                            // second owner ID is set but equals the first, no second record is
                            // added.
                            ownerShareSplit = 0.5;
                        }

                        string Date = settleDocDateToPush;
                        // Worked example with two distinct owners: ownerGrossToPay 600 and
                        // ownerTotalGross 450. Each record binds 300 to @Earned and 225 to
                        // @Payable, because the value list pairs with the name list by position.
                        double Earned = Math.Round(ownerTotalGross * ownerShareSplit, 2);
                        string SettleStatementAddress = settleDocName;
                        string LedgerAcc = "Settlement";
                        string IDNumber = ownerID;
                        string Department = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
                        // _Key joins the carrier, owner, amount, document and department. INSERT
                        // IGNORE then skips a row whose key collides with an existing unique key.
                        string _Key = $"{Helper.carrier.Item1}_{ownerID}_{Earned}_{SettleStatementAddress}_{Department}";
                        string submissionTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        string submittedBy = ELNEBEX.BusinessLogic.time_settings.time.getUserName();

                        List<string> ownerSettleNames = new List<string>() { "@Date", "@Earned", "@Payable", "@SettleStatementAddress", "@MC_Number", "@LedgerAcc", "@IDNumber", "@Department", "@_Key", "@submissionTime", "@ChartOfAccNumber", "@submittedBy" };
                        List<object> ownerSettleValues = new List<object>() { Date, (ownerGrossToPay * ownerShareSplit).ToString(), Earned, SettleStatementAddress, Helper.carrier.Item1, LedgerAcc, IDNumber, Department, _Key, submissionTime, Helper.getChartOfAccountNumber("", "", "305"), submittedBy };

                        string dispatcherOwnerSettlement = "INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Earned,Payable,SettleStatementAddress,MC_Number,LedgerAcc,IDNumber,Department,_Key,submissionTime,ChartOfAccNumber,submittedBy) " +
                            "VALUES(NULL,@Date,@Earned,@Payable,@SettleStatementAddress,@MC_Number,@LedgerAcc,@IDNumber,@Department,@_Key,@submissionTime,@ChartOfAccNumber,@submittedBy)";

                        string Date2 = settleDocDateToPush;
                        string Earned2 = Math.Round(ownerTotalGross * ownerShareSplit2, 2).ToString();
                        string SettleStatementAddress2 = settleDocName;
                        string LedgerAcc2 = "Settlement";
                        string IDNumber2 = ownerID2;
                        string Department2 = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
                        string _Key2 = $"{Helper.carrier.Item1}_{ownerID2}_{Earned2}_{SettleStatementAddress2}_{Department2}";

                        string dispatcherOwnerSettlement2 = "";

                        // The second record is added only when the second owner ID is set and
                        // differs from the first. It always uses the fixed 0.5 split.
                        if (!string.IsNullOrWhiteSpace(ownerID2) && ownerID2 != ownerID)
                        {
                            dispatcherOwnerSettlement2 = "INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Earned,Payable,SettleStatementAddress,MC_Number,LedgerAcc,IDNumber,Department,_Key,submissionTime,ChartOfAccNumber,submittedBy) " +
                                "VALUES(NULL,@Date2,@Earned2,@Payable2,@SettleStatementAddress2,@MC_Number,@LedgerAcc2,@IDNumber2,@Department2,@_Key2,@submissionTime,@ChartOfAccNumber,@submittedBy)";
                            ownerSettleNames.AddRange(new List<string>() { "@Date2", "@Earned2", "@Payable2", "@SettleStatementAddress2", "@LedgerAcc2", "@IDNumber2", "@Department2", "@_Key2" });
                            ownerSettleValues.AddRange(new List<object>() { Date2, (ownerGrossToPay * ownerShareSplit2).ToString(), Earned2, SettleStatementAddress2, LedgerAcc2, IDNumber2, Department2, _Key2 });
                        }


                        // Both inserts run in one call. Without a second owner, the SQL text ends
                        // right after "; ".
                        DataAccess.updateData.update_with_Parameters(dispatcherOwnerSettlement + "; " + dispatcherOwnerSettlement2, ownerSettleNames, ownerSettleValues, null, null);

                    }

                    // A check is written only when the payment data carries a check number. After
                    // a short pause, the resulting file is opened in the document viewer if it
                    // exists.
                    if (Helper.pmtData != null && !string.IsNullOrWhiteSpace(Helper.pmtData.check_Number))
                    {
                        CheckWriter.checkToWrite wrote = CheckWriter.writeThisCheckNow(

                                Helper.pmtData.payee, Helper.pmtData.payeeAddress, Helper.pmtData.payAmount, Helper.pmtData.payLedger,
                                Helper.pmtData.memo, Helper.pmtData.reference, "", Helper.pmtData.check_Date, Helper.pmtData.check_Number, Helper.pmtData.paymentMethod, Helper.pmtData.bank_account_number, Helper.pmtData.driver_or_ID_number, Helper.banks, Helper.carrier.Item4, toShowBox, Helper.pmtData.StatementOrInvoiceDocName, Helper.pmtData.ChartOfAccount
                            );

                        Thread.Sleep(500);

                        if (File.Exists(wrote.checkDocument_FullPath))
                        {
                            ManageDocuments.docViewerNewDoc(wrote.checkDocument_FullPath, Dept.CHECKS_DOCUMENTS, Helper.carrier.Item1, $"{Helper.doc_Destination}/1021/", "No", "No", "No", false, false, "");
                        }
                    }
                }
                // Cleared again so the next call starts from empty shared tables.
                companyInfo_ttable = null;
                driverInfo_ttable = null;
                loads_ttable = null;
                gross_ttable = null;
                expHeder_ttable = null;
                expenseItems_ttable = null;
                summarySettlement_ttable = null;
                payStubDetails_ttable = null;
                expensesByCategory_ttable = null;
            }
            catch (System.Exception exc)
            {
                // Errors inside the try block are shown to the user and not rethrown, so the
                // caller still receives toShow.
                MessageBox.Show(exc.Message);
            }

            return toShow;
        }

        /// <summary>
        /// Posts the recurring expenses that have come due for the current carrier. Each template
        /// yields one expense per period from its NextPostingDate up to today, for every active
        /// driver or for the one assigned driver, and its NextPostingDate is advanced. All inserts
        /// and schedule updates go to the database in one batched call. Returns "Done!!!", or the
        /// query's error message if the templates could not be read.
        /// </summary>
        public static string processRecurringExpensesOnDueDate()
        {
            string periodSql = "";
            DateTime dt = DateTime.Today;


            // A driver counts as active when EndDate is null or shorter than 5 characters. The
            // same query returns the server time, which becomes the posting timestamp.
            var activeDrivers = DataAccess.getData.get_dt($"SELECT DriverNumber,CURRENT_TIMESTAMP() AS TimeNow FROM tblDrivers WHERE MC_Number = '{Helper.carrier.Item1}' AND (EndDate IS NULL OR LENGTH(EndDate) < 5) AND DriverNumber IS NOT NULL");
            var activeDriverNumbers = activeDrivers.AsEnumerable().Select(drow => drow["DriverNumber"].ToString()).ToList();
            // Without any active driver, the local clock supplies the posting timestamp instead.
            string dateToPost = activeDriverNumbers.Count > 0 && DateTime.TryParse(activeDrivers.Rows[0]["TimeNow"].ToString(), out DateTime serverTimeNow) ? serverTimeNow.ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // A template is due when today lies inside its StartDate to EndDate window and
            // NextPostingDate is not after now. The GROUP BY keeps one row for each combination of
            // submit time, type, amount, submitter and account.
            string driver_exp = "SELECT * FROM tblRecurringExpenses WHERE MC_Number = @MC_Number AND StartDate <= CURDATE() AND EndDate >= CURDATE() AND NextPostingDate <= @NextPostingDate GROUP BY CONCAT_WS('_',submittedDateTime,dSelectExpenseType,dExpenseAmount,submittedBy,ChartOfAccNumber)";
            string address = "";
            string expenseInsertSql = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,ChartOfAccNumber,submittedDateTime,submittedBy) VALUES";
            string expenseInsertValues = "", scheduleUpdateSql = "";

            // fleetSettlement only holds the fetched template list.
            newSettleDriver fleetSettlement = new newSettleDriver();
            using (IDbConnection online = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (online.State == ConnectionState.Closed) { online.Open(); };
                    fleetSettlement.recurring_expenses = online.Query<recurringExpense>(driver_exp, new { MC_Number = Helper.carrier.Item1, NextPostingDate = dateToPost }).ToList();
                }
                catch (Exception ex)
                {
                    // A failed query is logged and nothing is posted.
                    DataAccess.getData.reportError(driver_exp, ex.Message);
                    return ex.Message;
                }
            }

            string expDept = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
            List<string> periodSqlList = new List<string>();
            // Shared across all templates and periods, because the whole batch runs once with
            // these lists at the end.
            List<string> parameterNames = new List<string>();
            List<object> parameterValues = new List<object>();
            foreach (recurringExpense drexpr in fleetSettlement.recurring_expenses)
            {
                // A NextPostingDate older than two years is clamped, so at most about two years of
                // periods are posted. ogTime keeps the unclamped date for the first loop test.
                DateTime startDt = DateTime.Today.AddYears(-2);
                DateTime currentDt = drexpr.NextPostingDate;
                DateTime ogTime = currentDt;
                DateTime startTime = currentDt;

                if (currentDt < startDt)
                    currentDt = startDt;

                startTime = currentDt;

                int i = 0;

                // Worked monthly example, with NextPostingDate on the 5th two months back and
                // today the 10th. i = 0 posts that month and sets ogTime one month later, i = 1
                // posts the next month, and i = 2 posts the current month. ogTime then lies after
                // today and the loop ends.
                while (ogTime <= dt)
                {
                    expenseInsertSql = "INSERT IGNORE INTO tblExpenseForm (EntryID, DriverID,dExpenseDate,dSelectExpenseType,dExpenseAmount,dExpenseAmountRefundable,dExpenseFor,dExpenseLocation,MC_Number,expKey,SettleDocNameString,ChartOfAccNumber,submittedDateTime,submittedBy) VALUES";
                    expenseInsertValues = ""; scheduleUpdateSql = ""; periodSql = "";
                    string expLine = $"{drexpr.ExpenseFrequency}";

                    string expenseTypeWithPeriod = "";

                    if (expLine == "Monthly")
                    {
                        // Adding i months to the same base, rather than one month to the previous
                        // date, keeps the day steady. A base on the 31st gives the 30th in a
                        // 30-day month and the 31st again afterwards.
                        startTime = currentDt.AddMonths(i);
                        ogTime = startTime.AddMonths(1);
                        // The posted expense type names its period, for example the type followed
                        // by "( For", the month name and the year.
                        expenseTypeWithPeriod = $"{drexpr.dSelectExpenseType} ( For {startTime:MMMM yyyy} )";

                    }
                    else if (expLine == "Weekly")
                    {
                        startTime = currentDt.AddDays(i * 7);
                        ogTime = startTime.AddDays(7);
                        // Week numbers use the current culture's calendar, with weeks starting on
                        // Monday and week 1 being the first week with at least four days in the
                        // year.
                        int weekInt = GetIso8601WeekOfYear(startTime);

                        expenseTypeWithPeriod = $"{drexpr.dSelectExpenseType} ( For Week {weekInt} {startTime:yyyy} )";


                    }
                    else
                    {
                        // Any other frequency posts nothing for this template.
                        break;
                    }

                    string nextPostingDate = ogTime.ToString("yyyy-MM-dd");
                    // Each period queues its own schedule update, and they run in order, so the
                    // last one leaves NextPostingDate at the final ogTime.
                    scheduleUpdateSql = scheduleUpdateSql + $"UPDATE tblRecurringExpenses SET LastPostingUpdate = {addParameter(dateToPost, parameterNames, parameterValues)},NextPostingDate = {addParameter(nextPostingDate, parameterNames, parameterValues)} WHERE EntryID = {addParameter(drexpr.EntryID, parameterNames, parameterValues)};";

                    if (drexpr.AllDrivers == "Yes")
                    {
                        foreach (string activeDriverNumber in activeDriverNumbers)
                        {
                            // The expKey joins the carrier, department, period-start ticks,
                            // amount, driver and type. INSERT IGNORE skips a row whose key
                            // collides with an existing unique key.
                            address = $"{Helper.carrier.Item1}_{expDept}_{DateTime.Parse(startTime.ToString("yyyy-MM-dd").Replace("'", "")).Ticks}_{drexpr.dExpenseAmount}_{activeDriverNumber}_{drexpr.dSelectExpenseType}";
                            // Each value gets its own @p parameter, except the NULL EntryID, the
                            // NULL SettleDocNameString and the fixed submittedBy text 'Recurring
                            // Expense'.
                            expenseInsertValues = expenseInsertValues + $"(NULL, {addParameter(activeDriverNumber, parameterNames, parameterValues)}, {addParameter(startTime.ToString("yyyy-MM-dd"), parameterNames, parameterValues)}, {addParameter(expenseTypeWithPeriod, parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseAmount.ToString(), parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseAmountRefundable.ToString(), parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseFor, parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseLocation, parameterNames, parameterValues)}, {addParameter(Helper.carrier.Item1, parameterNames, parameterValues)}, {addParameter(address, parameterNames, parameterValues)}, NULL, {addParameter(drexpr.ChartOfAccNumber ?? "", parameterNames, parameterValues)},{addParameter(dateToPost, parameterNames, parameterValues)},'Recurring Expense'),";
                        }
                    }
                    else
                    {
                        string driverID = drexpr.DriverID;

                        // A driver-specific template posts only while that driver is in the active
                        // list.
                        if (activeDriverNumbers.Contains(driverID))
                        {
                            address = $"{Helper.carrier.Item1}_{expDept}_{DateTime.Parse(startTime.ToString("yyyy-MM-dd").Replace("'", "")).Ticks}_{drexpr.dExpenseAmount}_{driverID}_{drexpr.dSelectExpenseType}";
                            expenseInsertValues = expenseInsertValues + $"(NULL, {addParameter(driverID, parameterNames, parameterValues)}, {addParameter(startTime.ToString("yyyy-MM-dd"), parameterNames, parameterValues)}, {addParameter(expenseTypeWithPeriod, parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseAmount.ToString(), parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseAmountRefundable.ToString(), parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseFor, parameterNames, parameterValues)}, {addParameter(drexpr.dExpenseLocation, parameterNames, parameterValues)}, {addParameter(Helper.carrier.Item1, parameterNames, parameterValues)}, {addParameter(address, parameterNames, parameterValues)}, NULL, {addParameter(drexpr.ChartOfAccNumber ?? "", parameterNames, parameterValues)},{addParameter(dateToPost, parameterNames, parameterValues)},'Recurring Expense'),";
                        }
                    }

                    expenseInsertValues = expenseInsertValues.Trim(',');
                    expenseInsertSql = expenseInsertSql + expenseInsertValues + ";";

                    // The schedule update and the insert are queued together only when there is at
                    // least one value row. A template whose driver is inactive therefore keeps its
                    // NextPostingDate.
                    periodSql = expenseInsertValues == "" ? "" : scheduleUpdateSql + ";" + expenseInsertSql;

                    if (expenseInsertValues != "")
                        periodSqlList.Add($"{periodSql}".Replace(";;", ";"));

                    i += 1;
                }
            }

            // All queued periods run in one call. Doubled semicolons are collapsed before
            // execution.
            if (periodSqlList.Count > 0)
            { DataAccess.updateData.update_with_Parameters($"{string.Join(";", periodSqlList.ToArray())}".Replace(";;", ";"), parameterNames, parameterValues, null, null); }

            return "Done!!!";

        }

        /// <summary>
        /// Computes a driver's settlement summary as a 21-row table: each row has a title, an
        /// amount over all listed items (Values) and an amount over the selected items
        /// (ValuesSelected). getExpenseData splits shared expenses into categories, driver-only and
        /// owner-only amounts stay separate, and the driver's pay share divides income over
        /// expenses. settleDriverDocument reads these rows by position, so their order must not
        /// change.
        /// </summary>
        public static DataTable clickCalculate(string driverSelectedForSettlement, DataTable dtLoadsSource, DataTable dtExpensesSource, DataTable driver_info = null)
        {
            // Category definitions. A row matches by chart-of-account code, or by phrase when it
            // has no code. DEF's phrase includes a trailing space, so the match needs a space
            // after those letters.
            settlementCategoryData fuel_Dept = new settlementCategoryData
            {
                categoryName = "Fuel",
                searchPhrase = "fuel",
                searchCode = "401,501".Split(',').ToList()
            };

            settlementCategoryData def_Dept = new settlementCategoryData
            {
                categoryName = "DEF",
                searchPhrase = "def ",
                searchCode = "414".Split(',').ToList()
            };

            settlementCategoryData insurance_Dept = new settlementCategoryData
            {
                categoryName = "Insurance",
                searchPhrase = "insurance",
                searchCode = "303,406,407,415,416,506,507,514,515".Split(',').ToList()
            };

            settlementCategoryData eld_Dept = new settlementCategoryData
            {
                categoryName = "ELD",
                searchPhrase = "eld",
                searchCode = "305".Split(',').ToList()
            };

            settlementCategoryData transaction_Fee_Dept = new settlementCategoryData
            {
                categoryName = "Transaction Fee",
                searchPhrase = "transaction fee",
                searchCode = "211,212,213,214".Split(',').ToList()
            };

            settlementCategoryData advance_Dept = new settlementCategoryData
            {
                categoryName = "Advance",
                searchPhrase = "advance",
                searchCode = "310,311".Split(',').ToList()
            };

            _selectCategoryFromThisList = new List<settlementCategoryData>()
            {
                fuel_Dept,def_Dept,insurance_Dept,eld_Dept,transaction_Fee_Dept, advance_Dept
            };

            //Read Load and Expenses for calculation
            DataTable dtCalc = new DataTable();
            dtCalc.Columns.Add("Headers", typeof(string));
            dtCalc.Columns.Add("Values", typeof(double));
            dtCalc.Columns.Add("ValuesSelected", typeof(double));

            settlementSummary totalIncome = new settlementSummary();

            // The default share of 1 (everything to the driver) applies when no driver row is
            // found. A row whose value does not parse gives 0, because TryParse sets its output to
            // 0 on failure.
            double driver1_share = 1;
            string driverSelected = driverSelectedForSettlement;

            DataTable dt = new DataTable();

            if (driver_info != null)
            {
                // When driver_info is supplied, the driver row is filtered from that table instead
                // of queried from the database.
                dt = new DataView(driver_info, "DriverNumber = '" + driverSelected + "'", "", DataViewRowState.CurrentRows).ToTable();
            }
            else
            {
                dt = getDataWithParameters("SELECT DriverPayPercent FROM tblDrivers WHERE MC_Number = @MC_Number AND DriverNumber = @DriverNumber LIMIT 1", new { MC_Number = Helper.carrier.Item1, DriverNumber = driverSelected });
            }

            if (dt.Rows.Count > 0)
            {
                double.TryParse(dt.Rows[0]["DriverPayPercent"].ToString(), out driver1_share);
            }

            totalIncome.driver1_share = driver1_share;

            totalIncome.owner1_share = 1 - driver1_share;

            DataTable selectedLoads = dtLoadsSource;
            // Shared expenses exclude rows flagged Driver_Only or Owner_Only; a null flag counts
            // as not set.
            DataTable selectedExpenses = new DataView(dtExpensesSource, "(Driver_Only IS NULL OR Driver_Only = False) AND (Owner_Only IS NULL OR Owner_Only = False)", "", DataViewRowState.CurrentRows).ToTable();

            // dt_Loads and dt_Exps are the selected subsets, and every SelectedAmount below is
            // computed from them.
            DataTable dt_Loads = new DataView(selectedLoads, "Select = 'True'", "", DataViewRowState.CurrentRows).ToTable();
            DataTable dt_Exps = new DataView(selectedExpenses, "Select = True AND (Driver_Only IS NULL OR Driver_Only = False) AND (Owner_Only IS NULL OR Owner_Only = False)", "", DataViewRowState.CurrentRows).ToTable();

            // Driver-only and owner-only rows are taken from the full expense table, in both an
            // all-rows and a selected form.
            DataTable dt_DriverOnlyAll = new DataView(dtExpensesSource, "Driver_Only = 'True'", "", DataViewRowState.CurrentRows).ToTable();
            DataTable dt_OwnerOnlyAll = new DataView(dtExpensesSource, "Owner_Only = 'True'", "", DataViewRowState.CurrentRows).ToTable();
            DataTable dt_DriverOnlySelected = new DataView(dtExpensesSource, "Select = 'True' AND Driver_Only = 'True'", "", DataViewRowState.CurrentRows).ToTable();
            DataTable dt_OwnerOnlySelected = new DataView(dtExpensesSource, "Select = 'True' AND Owner_Only = 'True'", "", DataViewRowState.CurrentRows).ToTable();

            var advance_dept = _selectCategoryFromThisList.Where(a => a.categoryName == "Advance").Select(a => a).ToList()[0];

            double dt_ExpenseDriverOnly_AllTotal = dt_DriverOnlyAll.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            double dt_RefundDriverOnly_AllTotal = dt_DriverOnlyAll.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Refund"].ToString()));
            double dt_ExpenseDriverOnly_SelectedTotal = dt_DriverOnlySelected.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            double dt_RefundDriverOnly_SelectedTotal = dt_DriverOnlySelected.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Refund"].ToString()));
            double dt_ExpenseOwnerOnly_AllTotal = dt_OwnerOnlyAll.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            double dt_RefundOwnerOnly_AllTotal = dt_OwnerOnlyAll.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Refund"].ToString()));
            double dt_ExpenseOwnerOnly_SelectedTotal = dt_OwnerOnlySelected.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            double dt_RefundOwnerOnly_SelectedTotal = dt_OwnerOnlySelected.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Refund"].ToString()));

            // Delivered rows feed Gross Amount; every other status is an income adjustment.
            DataRow[] selectedLoads_Delivered = selectedLoads.Select("Status = 'Delivered'");
            DataRow[] selectedLoads_Prev_Delivered = dt_Loads.Select("Status = 'Delivered'");

            // The title counts the selected delivered loads, for example "(3 Loads)".
            totalIncome.Gross_Amount = new settlementSummary.settlementSummaryItem()
            {
                Title = $"Gross Amount: ({selectedLoads_Prev_Delivered.Count()} Loads)",
                AvailableAmount = selectedLoads_Delivered.Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString())),
                SelectedAmount = selectedLoads_Prev_Delivered.Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()))
            };

            totalIncome.Income_Adjustment = new settlementSummary.settlementSummaryItem()
            {
                Title = $"Income Adjustments: ({dt_Loads.Rows.Count - selectedLoads_Prev_Delivered.Count()})",
                AvailableAmount = selectedLoads.AsEnumerable().Where(a => a["Status"].ToString() != "Delivered").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString())),
                SelectedAmount =
                    dt_Loads.AsEnumerable().Where(a => a["Status"].ToString() != "Delivered").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()))
            };

            // Adjusted gross covers every row with a nonblank Status, which means loads plus
            // adjustments.
            totalIncome.Adjusted_Gross = new settlementSummary.settlementSummaryItem()
            {
                Title = $"ADJUSTED GROSS AMOUNT: ",
                AvailableAmount = selectedLoads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString())),
                SelectedAmount =
                    dt_Loads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()))
            };

            // Worked example: Load_Amount 2,500 with Dispatch_Percent 0.10 gives a carrier fee of
            // 250 and a gross payable of 2,250.
            totalIncome.Carrier_Fee = new settlementSummary.settlementSummaryItem()
            {
                Title = $"Carrier Fee: ",
                AvailableAmount = selectedLoads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()) * System.Convert.ToDouble(a["Dispatch_Percent"].ToString())),
                SelectedAmount =
                    dt_Loads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()) * System.Convert.ToDouble(a["Dispatch_Percent"].ToString()))
            };

            totalIncome.Gross_Payable = new settlementSummary.settlementSummaryItem()
            {
                Title = $"GROSS PAYABLE: ",
                AvailableAmount = selectedLoads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()) - System.Convert.ToDouble(a["Load_Amount"].ToString()) * System.Convert.ToDouble(a["Dispatch_Percent"].ToString())),
                SelectedAmount =
                    dt_Loads.AsEnumerable().Where(a => a["Status"].ToString() != "").Sum(a => System.Convert.ToDouble(a["Load_Amount"].ToString()) - System.Convert.ToDouble(a["Load_Amount"].ToString()) * System.Convert.ToDouble(a["Dispatch_Percent"].ToString()))
            };

            totalIncome.less_Fuel = getExpenseData(selectedExpenses, dt_Exps, advance_dept, "Fuel", _selectCategoryFromThisList);

            totalIncome.less_DEF = getExpenseData(selectedExpenses, dt_Exps, advance_dept, "DEF", _selectCategoryFromThisList);
            totalIncome.less_Insurance = getExpenseData(selectedExpenses, dt_Exps, advance_dept, "Insurance", _selectCategoryFromThisList);
            totalIncome.less_ELD = getExpenseData(selectedExpenses, dt_Exps, advance_dept, "ELD", _selectCategoryFromThisList);
            totalIncome.less_Transaction_Fee = getExpenseData(selectedExpenses, dt_Exps, advance_dept, "Transaction Fee", _selectCategoryFromThisList);

            // Advances match the phrase "advance" anywhere in the expense text, or codes 310 and
            // 311.
            var less_DriverAdvance_Available = selectedExpenses.AsEnumerable().Where(a => a["Expense"].ToString().ToLower().Contains(advance_dept.searchPhrase.ToLower()) || advance_dept.searchCode.Contains(a["Chart_of_Acc"].ToString())).Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            var less_DriverAdvance_Selected = dt_Exps.AsEnumerable().Where(a => a["Expense"].ToString().ToLower().Contains(advance_dept.searchPhrase.ToLower()) || advance_dept.searchCode.Contains(a["Chart_of_Acc"].ToString())).Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            // Blank refunds count as 0.
            double add_DriverRefund_Available = selectedExpenses.AsEnumerable().Sum(a => System.Convert.ToDouble(string.IsNullOrWhiteSpace(a["Refund"].ToString()) ? "0" : a["Refund"].ToString()));
            double add_DriverRefund_Selected = dt_Exps.AsEnumerable().Sum(a => System.Convert.ToDouble(string.IsNullOrWhiteSpace(a["Refund"].ToString()) ? "0" : a["Refund"].ToString()));

            double less_OtherExpenses_Available = selectedExpenses.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));
            double less_OtherExpenses_Selected = dt_Exps.AsEnumerable().Sum(a => System.Convert.ToDouble(a["Amount"].ToString()));

            double sumOfAll_AvailableAmounts = 0;
            double sumOfAll_SelectedAmounts = 0;

            // Everything the categories and advances took out. The remainder of the shared total
            // becomes Other.
            sumOfAll_AvailableAmounts = totalIncome.less_Fuel.AvailableAmount + totalIncome.less_DEF.AvailableAmount + totalIncome.less_ELD.AvailableAmount + totalIncome.less_Insurance.AvailableAmount + totalIncome.less_Transaction_Fee.AvailableAmount + less_DriverAdvance_Available;

            sumOfAll_SelectedAmounts = totalIncome.less_Fuel.SelectedAmount + totalIncome.less_DEF.SelectedAmount + totalIncome.less_ELD.SelectedAmount + totalIncome.less_Insurance.SelectedAmount + totalIncome.less_Transaction_Fee.SelectedAmount + less_DriverAdvance_Selected;


            // Other is the shared total minus every named category and the advances, so each
            // shared expense is counted once.
            totalIncome.less_Other = new settlementSummary.settlementSummaryItem()
            {
                Title = "less Other: ",
                AvailableAmount = less_OtherExpenses_Available - sumOfAll_AvailableAmounts,
                SelectedAmount = less_OtherExpenses_Selected - sumOfAll_SelectedAmounts
            };

            // Advances are removed from Other but not subtracted here, so they lower only the
            // driver's net below. Example: payable 2,250, fuel 600, insurance 200, and a shared
            // total of 1,000 that includes 100 of advances. Other = 100, and income over expenses
            // = 1,350.
            totalIncome.Income_Over_Expense = new settlementSummary.settlementSummaryItem()
            {
                Title = "INCOME OVER EXPENSES",
                AvailableAmount = totalIncome.Gross_Payable.AvailableAmount - totalIncome.less_Fuel.AvailableAmount - totalIncome.less_DEF.AvailableAmount - totalIncome.less_Insurance.AvailableAmount - totalIncome.less_ELD.AvailableAmount - totalIncome.less_Transaction_Fee.AvailableAmount - totalIncome.less_Other.AvailableAmount,
                SelectedAmount = totalIncome.Gross_Payable.SelectedAmount - totalIncome.less_Fuel.SelectedAmount - totalIncome.less_DEF.SelectedAmount - totalIncome.less_Insurance.SelectedAmount - totalIncome.less_ELD.SelectedAmount - totalIncome.less_Transaction_Fee.SelectedAmount - totalIncome.less_Other.SelectedAmount
            };

            // With a share below 1 this line shows the owner's part; otherwise it shows the
            // driver's full 100% share.
            totalIncome.Owners_Share = new settlementSummary.settlementSummaryItem()
            {
                Title = totalIncome.driver1_share < 1 ? $"Owner's Share (" + totalIncome.owner1_share.ToString("P2") + ")" : $"Driver's Share (" + totalIncome.driver1_share.ToString("P2") + ")",
                AvailableAmount = totalIncome.driver1_share < 1 ? totalIncome.Income_Over_Expense.AvailableAmount * totalIncome.owner1_share : totalIncome.Income_Over_Expense.AvailableAmount * totalIncome.driver1_share,
                SelectedAmount = totalIncome.driver1_share < 1 ? totalIncome.Income_Over_Expense.SelectedAmount * totalIncome.owner1_share : totalIncome.Income_Over_Expense.SelectedAmount * totalIncome.driver1_share
            };

            // Driver-only amounts and their refunds are kept as separate rows so that each side's
            // net can use them.
            totalIncome.less_Driver_Only_Expenses = new settlementSummary.settlementSummaryItem()
            {
                Title = "Driver Only",
                AvailableAmount = dt_ExpenseDriverOnly_AllTotal,
                SelectedAmount = dt_ExpenseDriverOnly_SelectedTotal
            };

            totalIncome.less_Owner_Only_Expenses = new settlementSummary.settlementSummaryItem()
            {
                Title = "Owner Only",
                AvailableAmount = dt_ExpenseOwnerOnly_AllTotal,
                SelectedAmount = dt_ExpenseOwnerOnly_SelectedTotal
            };

            totalIncome.add_Driver_Only_Expenses_Refunds = new settlementSummary.settlementSummaryItem()
            {
                Title = "Driver Only_Refund",
                AvailableAmount = dt_RefundDriverOnly_AllTotal,
                SelectedAmount = dt_RefundDriverOnly_SelectedTotal

            };
            totalIncome.add_Owner_Only_Expenses_Refunds = new settlementSummary.settlementSummaryItem()
            {
                Title = "Owner Only_Refund",
                AvailableAmount = dt_RefundOwnerOnly_AllTotal,
                SelectedAmount = dt_RefundOwnerOnly_SelectedTotal
            };

            totalIncome.less_Driver_Advances = new settlementSummary.settlementSummaryItem()
            {
                Title = "less Driver Advances: ",
                AvailableAmount = less_DriverAdvance_Available,
                SelectedAmount = less_DriverAdvance_Selected
            };

            totalIncome.add_Driver_Refunds = new settlementSummary.settlementSummaryItem()
            {
                Title = "add Driver Refunds: ",
                AvailableAmount = add_DriverRefund_Available,
                SelectedAmount = add_DriverRefund_Selected
            };

            double driverNetSettlement = 0;
            double driverNetSettlementSelected = 0;
            double ownerNetSettlement = 0;

            double ownerNetSettlementSelected = 0;

            driverNetSettlement = totalIncome.Income_Over_Expense.AvailableAmount - totalIncome.less_Driver_Only_Expenses.AvailableAmount + totalIncome.add_Driver_Only_Expenses_Refunds.AvailableAmount;
            driverNetSettlementSelected = totalIncome.Income_Over_Expense.SelectedAmount - totalIncome.less_Driver_Only_Expenses.SelectedAmount + totalIncome.add_Driver_Only_Expenses_Refunds.SelectedAmount;

            ownerNetSettlement = totalIncome.Income_Over_Expense.AvailableAmount - totalIncome.less_Owner_Only_Expenses.AvailableAmount + totalIncome.add_Owner_Only_Expenses_Refunds.AvailableAmount;
            ownerNetSettlementSelected = totalIncome.Income_Over_Expense.SelectedAmount - totalIncome.less_Owner_Only_Expenses.SelectedAmount + totalIncome.add_Owner_Only_Expenses_Refunds.SelectedAmount;

            // Split case with share 0.7: 1,350 × 0.7 = 945, minus 50 of driver-only expenses plus
            // no driver-only refunds, gives 895. The owner gets 1,350 × 0.3 = 405, less owner-only
            // items plus their refunds. With a full share, the owner net is 0.
            if (totalIncome.driver1_share < 1)
            {
                driverNetSettlement = totalIncome.Income_Over_Expense.AvailableAmount * totalIncome.driver1_share - totalIncome.less_Driver_Only_Expenses.AvailableAmount + totalIncome.add_Driver_Only_Expenses_Refunds.AvailableAmount;
                driverNetSettlementSelected = totalIncome.Income_Over_Expense.SelectedAmount * totalIncome.driver1_share - totalIncome.less_Driver_Only_Expenses.SelectedAmount + totalIncome.add_Driver_Only_Expenses_Refunds.SelectedAmount;


                ownerNetSettlement = totalIncome.Income_Over_Expense.AvailableAmount * totalIncome.owner1_share - totalIncome.less_Owner_Only_Expenses.AvailableAmount + totalIncome.add_Owner_Only_Expenses_Refunds.AvailableAmount;
                ownerNetSettlementSelected = totalIncome.Income_Over_Expense.SelectedAmount * totalIncome.owner1_share - totalIncome.less_Owner_Only_Expenses.SelectedAmount + totalIncome.add_Owner_Only_Expenses_Refunds.SelectedAmount;

            }
            else
            {
                ownerNetSettlement = 0;
                ownerNetSettlementSelected = 0;
            }

            totalIncome.Net_Settlement_Owner = new settlementSummary.settlementSummaryItem()
            {
                Title = "OWNER NET SETTLEMENT",
                AvailableAmount = ownerNetSettlement,
                SelectedAmount = ownerNetSettlementSelected
            };

            // The driver net adds shared refunds and subtracts advances: 895 + 20 − 100 = 815.
            totalIncome.Net_Settlement_Driver = new settlementSummary.settlementSummaryItem()
            {
                Title = "DRIVER NET SETTLEMENT",
                AvailableAmount = driverNetSettlement + totalIncome.add_Driver_Refunds.AvailableAmount - totalIncome.less_Driver_Advances.AvailableAmount,
                SelectedAmount = driverNetSettlementSelected + totalIncome.add_Driver_Refunds.SelectedAmount - totalIncome.less_Driver_Advances.SelectedAmount
            };

            // This row order is the contract with settleDriverDocument's index lists, positions 0
            // to 20.
            dtCalc.Rows.Add(new object[] {totalIncome.Gross_Amount.Title,
                        totalIncome.Gross_Amount.AvailableAmount,
                        totalIncome.Gross_Amount.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.Income_Adjustment.Title,
                        totalIncome.Income_Adjustment.AvailableAmount,
                        totalIncome.Income_Adjustment.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.Adjusted_Gross.Title,
                        totalIncome.Adjusted_Gross.AvailableAmount,
                        totalIncome.Adjusted_Gross.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.Carrier_Fee.Title,
                        totalIncome.Carrier_Fee.AvailableAmount,
                        totalIncome.Carrier_Fee.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.Gross_Payable.Title,
                        totalIncome.Gross_Payable.AvailableAmount,
                        totalIncome.Gross_Payable.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.less_Fuel.Title,
                        totalIncome.less_Fuel.AvailableAmount,
                        totalIncome.less_Fuel.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.less_DEF.Title,
                        totalIncome.less_DEF.AvailableAmount,
                        totalIncome.less_DEF.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.less_Insurance.Title,
                        totalIncome.less_Insurance.AvailableAmount,
                        totalIncome.less_Insurance.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.less_ELD.Title,
                        totalIncome.less_ELD.AvailableAmount,
                        totalIncome.less_ELD.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.less_Transaction_Fee.Title,
                        totalIncome.less_Transaction_Fee.AvailableAmount,
                        totalIncome.less_Transaction_Fee.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.less_Other.Title,
                        totalIncome.less_Other.AvailableAmount,
                        totalIncome.less_Other.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.Income_Over_Expense.Title,
                        totalIncome.Income_Over_Expense.AvailableAmount,
                        totalIncome.Income_Over_Expense.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.Owners_Share.Title,
                        totalIncome.Owners_Share.AvailableAmount,
                        totalIncome.Owners_Share.SelectedAmount});

            dtCalc.Rows.Add(new object[] { totalIncome.less_Owner_Only_Expenses.Title,
                        totalIncome.less_Owner_Only_Expenses.AvailableAmount,
                        totalIncome.less_Owner_Only_Expenses.SelectedAmount});

            dtCalc.Rows.Add(new object[] { totalIncome.add_Owner_Only_Expenses_Refunds.Title,
                        totalIncome.add_Owner_Only_Expenses_Refunds.AvailableAmount,
                        totalIncome.add_Owner_Only_Expenses_Refunds.SelectedAmount});

            dtCalc.Rows.Add(new object[] { totalIncome.less_Driver_Only_Expenses.Title,
                        totalIncome.less_Driver_Only_Expenses.AvailableAmount,
                        totalIncome.less_Driver_Only_Expenses.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.add_Driver_Only_Expenses_Refunds.Title,
                        totalIncome.add_Driver_Only_Expenses_Refunds.AvailableAmount,
                        totalIncome.add_Driver_Only_Expenses_Refunds.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.less_Driver_Advances.Title,
                        totalIncome.less_Driver_Advances.AvailableAmount,
                        totalIncome.less_Driver_Advances.SelectedAmount});
            dtCalc.Rows.Add(new object[] {totalIncome.add_Driver_Refunds.Title,
                        totalIncome.add_Driver_Refunds.AvailableAmount,
                        totalIncome.add_Driver_Refunds.SelectedAmount});

            dtCalc.Rows.Add(new object[] { totalIncome.Net_Settlement_Owner.Title,
                        totalIncome.Net_Settlement_Owner.AvailableAmount,
                        totalIncome.Net_Settlement_Owner.SelectedAmount});
            dtCalc.Rows.Add(new object[] { totalIncome.Net_Settlement_Driver.Title,
                        totalIncome.Net_Settlement_Driver.AvailableAmount,
                        totalIncome.Net_Settlement_Driver.SelectedAmount});

            return dtCalc;
        }


        /// <summary>
        /// Sums the amounts of one category from the all-rows table and from the selected-rows
        /// table. A row with a chart-of-account code counts only when its code is in the category's
        /// list. For the selected total, a row without a code counts when its expense text contains
        /// the category phrase, case-insensitively. The title reports how many selected rows
        /// matched.
        /// </summary>
        private static settlementSummary.settlementSummaryItem getExpenseData(DataTable dtExpenses, DataTable dtExpensesSelected, settlementCategoryData advance_dept,
            string deptString, List<settlementCategoryData> _selectCategoryFromThisList)
        {
            // Throws if deptString names no category in the list.
            var which_dept = _selectCategoryFromThisList.Where(a => a.categoryName == deptString).Select(a => a).ToList()[0];

            List<double> selectedValues = new List<double>();
            List<double> availableValues = new List<double>();

            foreach (DataRow expe in dtExpenses.AsEnumerable())
            {
                string chart_Of_Account_Number = expe["Chart_of_Acc"].ToString();
                string _Expense = expe["Expense"].ToString();
                double expValue = System.Convert.ToDouble(expe["Amount"].ToString());

                if (!string.IsNullOrWhiteSpace(chart_Of_Account_Number))
                {
                    if (which_dept.searchCode.Contains(chart_Of_Account_Number))
                    {
                        availableValues.Add(expValue);
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(chart_Of_Account_Number) && !string.IsNullOrWhiteSpace(_Expense) && _Expense.ToLower().Contains(which_dept.searchPhrase.ToLower()) && advance_dept.searchCode
                        .Contains(chart_Of_Account_Number))
                    {
                        availableValues.Add(expValue);
                    }
                }
            }

            foreach (DataRow expe in dtExpensesSelected.AsEnumerable())
            {
                string chart_Of_Account_Number = expe["Chart_of_Acc"].ToString();
                string _Expense = expe["Expense"].ToString();
                double expValue = System.Convert.ToDouble(expe["Amount"].ToString());

                if (!string.IsNullOrWhiteSpace(chart_Of_Account_Number))
                {
                    if (which_dept.searchCode.Contains(chart_Of_Account_Number))
                    {
                        selectedValues.Add(expValue);
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(chart_Of_Account_Number) && !string.IsNullOrWhiteSpace(_Expense) && _Expense.ToLower().Contains(which_dept.searchPhrase.ToLower()))
                    {
                        selectedValues.Add(expValue);
                    }
                }
            }

            return new settlementSummary.settlementSummaryItem()
            {
                Title = $"less {which_dept.categoryName} ({selectedValues.Count()}): ",
                AvailableAmount = availableValues.Sum(),
                SelectedAmount = selectedValues.Sum()
            };
        }

        /// <summary>
        /// Sends the selected expenses to the owner only
        /// </summary>
        /// <param name="expensesToSettleIDs"></param>
        /// <param name="_owner"></param>
        /// <param name="_truck"></param>
        /// <returns></returns>
        public static bool settlementExpensesToOwnerOnly(List<string> expensesToSettleIDs, string _owner, string _truck)
        {
            // Nothing happens, and false is returned, for an empty list or when either prompt is
            // declined. The second prompt requires typing TRANSFER.
            bool settled = false;

            if (expensesToSettleIDs.Count > 0)
            {
                if (showAlert.msg_Question($"Click 'Yes' to confirm that you are sending the selected expenses to Owner# {_owner}", "EXPENSE TRANSFER TO OWNER") == "Yes")
                {
                    if (ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("TRANSFER", "TRANSFER EXPENSE TO OWNER", "To transfer, please type 'TRANSFER' before you proceed",
                        "Please type the word 'TRANSFER' to proceed", "", "").answer_ == "Yes")
                    {
                        // Dapper expands the ID list into the IN clause, and rows are limited to
                        // the current carrier.
                        DataTable expenseToSettleTable = getDataWithParameters("SELECT * FROM tblExpenseForm WHERE MC_Number = @MC_Number AND EntryID IN @EntryIDs", new { MC_Number = Helper.carrier.Item1, EntryIDs = expensesToSettleIDs });

                        List<string> ownerSettleQueries = new List<string>();
                        List<string> ownerQryNames = new List<string>();
                        List<object> ownerQryValues = new List<object>();

                        foreach (DataRow expTD in expenseToSettleTable.AsEnumerable())
                        {
                            // Each expense becomes an owner ledger row with Payable 0 and the
                            // amount as the Deduction, in department '1009'. The ledger text is
                            // the expense type tagged with the truck, and the expense's own expKey
                            // becomes _Key.
                            string settleExpense_ToOwnerQry = $"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,Department,_Key,ChartOfAccNumber,submittedBy,submissionTime) " +
                                $"VALUES(NULL,{addParameter(DateTime.Parse(expTD["dExpenseDate"].ToString()).ToString("yyyy-MM-dd"), ownerQryNames, ownerQryValues)},'0',{addParameter(expTD["dExpenseAmount"].ToString(), ownerQryNames, ownerQryValues)},{addParameter(expTD["MC_Number"].ToString(), ownerQryNames, ownerQryValues)},{addParameter(expTD["dSelectExpenseType"].ToString() + "_Truck(" + _truck + ")", ownerQryNames, ownerQryValues)},{addParameter(_owner, ownerQryNames, ownerQryValues)}, '1009',{addParameter(expTD["expKey"].ToString(), ownerQryNames, ownerQryValues)} ," +
                                $"{(string.IsNullOrWhiteSpace(expTD["ChartOfAccNumber"].ToString()) ? "NULL" : addParameter(expTD["ChartOfAccNumber"].ToString(), ownerQryNames, ownerQryValues))}, {addParameter(time.getUserName(), ownerQryNames, ownerQryValues)}, {addParameter(DateTime.Now.ToString(), ownerQryNames, ownerQryValues)})";

                            ownerSettleQueries.Add(settleExpense_ToOwnerQry);

                            // Stamping SettleDocNameString with SettledToOwner_ plus the owner
                            // keeps the expense out of later driver settlements, which read only
                            // rows where that field is null.
                            string updateExpenseSettle = $"UPDATE tblExpenseForm SET SettleDocNameString = {addParameter("SettledToOwner_" + _owner, ownerQryNames, ownerQryValues)},SettleDate = {addParameter(DateTime.Now.ToString("yyyy-MM-dd"), ownerQryNames, ownerQryValues)} WHERE EntryID = {addParameter(expTD["EntryID"].ToString(), ownerQryNames, ownerQryValues)}";
                            ownerSettleQueries.Add(updateExpenseSettle);
                        }

                        // All statements run in one call with one shared parameter list. The
                        // result is true only when at least one expense row was found.
                        if (ownerSettleQueries.Count > 0)
                        {
                            DataAccess.updateData.update_with_Parameters(string.Join(";", ownerSettleQueries.ToArray()), ownerQryNames, ownerQryValues, null, null);
                            settled = true;
                        }
                    }
                }
            }

            return settled;
        }

        /// <summary>
        /// Same transfer as the ID-based overload, but from expense objects already in memory. It
        /// takes their date, amount, title, code and key directly, adds vendor name and location,
        /// and uses the current carrier's value for MC_Number.
        /// </summary>
        public static bool settlementExpensesToOwnerOnly(List<Expenses.expensesDriver> expensesToSettle, string _owner, string _truck)
        {
            bool settled = false;

            if (expensesToSettle.Count > 0)
            {
                if (showAlert.msg_Question($"Click 'Yes' to confirm that you are sending the selected expenses to Owner# {_owner}", "EXPENSE TRANSFER TO OWNER") == "Yes")
                {
                    if (ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("TRANSFER", "TRANSFER EXPENSE TO OWNER", "To transfer, please type 'TRANSFER' before you proceed",
                        "Please type the word 'TRANSFER' to proceed", "", "").answer_ == "Yes")
                    {
                        List<string> ownerSettleQueries = new List<string>();
                        List<string> ownerQryNames = new List<string>();
                        List<object> ownerQryValues = new List<object>();

                        foreach (var expTD in expensesToSettle)
                        {
                            string settleExpense_ToOwnerQry = $"INSERT IGNORE INTO tblDispatcherAndOwnerSettle (DispatcherAndOwnerSettleID,Date,Payable,Deduction,MC_Number,LedgerAcc,IDNumber,Department,_Key,ChartOfAccNumber,Vendor_Name,Vendor_Location,submittedBy,submissionTime) " +
                                $"VALUES(NULL,{addParameter(expTD.expStartDate_toDB, ownerQryNames, ownerQryValues)},'0',{addParameter(expTD.ExpAmount.ToString(), ownerQryNames, ownerQryValues)},{addParameter(Helper.carrier.Item1, ownerQryNames, ownerQryValues)},{addParameter(expTD.ExpTitle + "_Truck(" + _truck + ")", ownerQryNames, ownerQryValues)},{addParameter(_owner, ownerQryNames, ownerQryValues)}, '1009',{addParameter(expTD.expKey_toDB, ownerQryNames, ownerQryValues)} ," +
                                $"{(string.IsNullOrWhiteSpace(expTD.ExpCode_toDB) ? "NULL" : addParameter(expTD.ExpCode_toDB, ownerQryNames, ownerQryValues))},{addParameter(expTD.ExpVendor, ownerQryNames, ownerQryValues)},{addParameter(expTD.ExpVendorAddress, ownerQryNames, ownerQryValues)},{addParameter(time.getUserName(), ownerQryNames, ownerQryValues)},{addParameter(DateTime.Now.ToString(), ownerQryNames, ownerQryValues)})";

                            ownerSettleQueries.Add(settleExpense_ToOwnerQry);

                            string updateExpenseSettle = $"UPDATE tblExpenseForm SET SettleDocNameString = {addParameter("SettledToOwner_" + _owner, ownerQryNames, ownerQryValues)},SettleDate = {addParameter(DateTime.Now.ToString("yyyy-MM-dd"), ownerQryNames, ownerQryValues)} WHERE EntryID = {addParameter(expTD.expID_toDB.ToString(), ownerQryNames, ownerQryValues)}";
                            ownerSettleQueries.Add(updateExpenseSettle);
                        }

                        if (ownerSettleQueries.Count > 0)
                        {
                            DataAccess.updateData.update_with_Parameters(string.Join(";", ownerSettleQueries.ToArray()), ownerQryNames, ownerQryValues, null, null);
                            settled = true;
                        }
                    }
                }
            }

            return settled;
        }

        /// <summary>
        /// Uses the current culture's calendar, with Monday-start weeks where week 1 is the first
        /// week with four or more days in the year.
        /// </summary>
        public static int GetIso8601WeekOfYear(DateTime date)
        {
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        private static string addParameter(object value, List<string> names, List<object> values)
        {
            string name = "@p" + names.Count;
            names.Add(name);
            values.Add(value);
            return name;
        }

        /// <summary>
        /// Returns a comma-separated placeholder list, or '' when items is empty, so an IN clause
        /// stays valid.
        /// </summary>
        private static string addInParameters(List<string> items, List<string> names, List<object> values)
        {
            List<string> placeholders = items.Select(item => addParameter(item, names, values)).ToList();
            return placeholders.Count > 0 ? string.Join(",", placeholders) : "''";
        }

        /// <summary>
        /// Runs a Dapper query and loads the reader into a DataTable. Any error is swallowed and
        /// gives an empty table, which callers treat as no rows; clickCalculate, for example, then
        /// keeps a share of 1.
        /// </summary>
        private static DataTable getDataWithParameters(string qry, object parameters)
        {
            DataTable dt = new DataTable();
            using (IDbConnection online = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (online.State == ConnectionState.Closed) { online.Open(); };
                    using (IDataReader reader = online.ExecuteReader(qry, parameters))
                    {
                        dt.Load(reader);
                    }
                }
                catch (Exception)
                {
                }
            }
            return dt;
        }

        public class doNotSettle
        {
            public string LoadNumber { get; set; }
            public string invoiceNumber { get; set; }
            public double factorReceipt { get; set; }
        }

        /// <summary>
        /// The statement date. Its year decides which earlier statements count toward the next
        /// statement number.
        /// </summary>
        public DateTime SettlementStatementDateToUse { get; set; }

        /// <summary>
        /// The newest earlier settlement document date. With none, it is the first day of the month
        /// that was 60 days ago. Settlements must be loaded before this is read.
        /// </summary>
        public DateTime Last_Settlement_Date
        {
            get
            {
                var last_settle_date = Settlements.OrderByDescending(settle => settle.Doc_Date).Select(settle => settle.Doc_Date).ToList();

                if (last_settle_date.Count > 0)
                {
                    return last_settle_date[0];
                }
                else
                {
                    var sixtyDaysAgo = DateTime.Now.AddDays(-60);
                    return new DateTime(sixtyDaysAgo.Year, sixtyDaysAgo.Month, 1);
                }
            }
        }

        /// <summary>
        /// The number of statements already dated in the same year plus one; with none, the result
        /// is 1.
        /// </summary>
        public int Next_Statement_YTD_Count_Number
        {
            get
            {
                int num_Next = 1;
                int this_Year_TotalCount = Settlements.Where(a => a.Doc_Date.Year == this.SettlementStatementDateToUse.Year).Count();

                if (this_Year_TotalCount > 0)
                {
                    num_Next = 1 + this_Year_TotalCount;
                }
                return num_Next;
            }
        }

        /// <summary>
        /// Reruns clickCalculate on every read, converting Loads and Expenses with
        /// Helper.CreateDataTable. An error yields an empty table, and settleDriverDocument's row
        /// lookups then fail.
        /// </summary>
        public DataTable settlementSummary
        {
            get
            {
                DataTable toShow = new DataTable();

                try
                {
                    toShow = clickCalculate(driver.DriverNumber, Helper.CreateDataTable(Loads), Helper.CreateDataTable(Expenses));
                }
                catch { }

                return toShow;
            }
        }

        /// <summary>
        /// True only when a driver row was loaded with a nonblank DriverNumber.
        /// </summary>
        public bool isFound
        {
            get
            {
                if (driver != null && !string.IsNullOrWhiteSpace(driver.DriverNumber))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Loads everything a settlement needs for one driver: profile with YTD, unsettled loads
        /// and adjustments, unsettled expenses up to today, earlier statements, recurring
        /// templates, notes, fuel cards and loads without factoring. Items dated on or after the
        /// last settlement are preselected. If any query fails, driver is set to null so isFound
        /// reports false, while lists filled before the failure stay.
        /// </summary>
        public static newSettleDriver driverSettlement(string driverNumber, string MC_Number, object CurrentDateTime = null)
        {
            newSettleDriver settleDriver = new newSettleDriver();

            DateTime timeNow = DateTime.Now;
            // A supplied time is used only when it parses and lies after the fixed cutoff in the
            // code. It only sets the year for the YTD sum.
            if (DateTime.TryParse(CurrentDateTime == null ? "" : CurrentDateTime.ToString(), out DateTime givenDateTime) && givenDateTime > new DateTime(2000, 1, 1))
            {
                timeNow = givenDateTime;
            }

            int currentYear = timeNow.Year;
            var queryParameters = new { DriverNumber = driverNumber, MC_Number = MC_Number, CarrierMC = Helper.carrier.Item1, CurrentYear = currentYear };

            // Sums this year's YTDAmount written by settleDriverDocument for Dept '1007', skipping
            // entries whose SettleDocName starts with DELETE.
            string YTD_gross = "SELECT ROUND(IFNULL(SUM(YTDAmount),0),2) AS YTD_Gross FROM tblYTD WHERE tblYTD.staffID = @DriverNumber AND tblYTD.MC_Number = @CarrierMC AND YEAR(dateAdjusted) = @CurrentYear AND NOT(SettleDocName) LIKE 'DELETE%' AND Dept = '1007'";
            // The delivery point is LoadLastDelivery, or else the highest-numbered stop that is
            // set.
            string truck_joiner = "IFNULL(LoadLastDelivery,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1))";
            string dept_driver = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;

            // Income adjustments that are not yet settled or paid and have a nonzero amount.
            // Columns line up by position with the load query, so LedgerAcc lands in Status, zeros
            // fill detention and TONU, and the adjustment Date fills both LoadDate and
            // LoadLastStopDate.
            string driver_loads = "SELECT IncomeAdjustmentsID AS LoadID, CONCAT_WS(' - ',DATE_FORMAT(LoadDate, '%m/%d/%Y'),DATE_FORMAT(LoadLastStopDate, '%m/%d/%Y')), tblIncomeAdjustments.LoadNumber,LoadBroker,Stop1," + truck_joiner +
                " AS LoadLastStop,ROUND(LoadMappedDeadHeadMileage,1) AS Empty_Miles,ROUND(LoadMappedMileage,1) AS Loaded_Miles, LedgerAcc AS Type, 0, 0, LoadInvoiceNumber AS Invoice_Number, @DriverNumber" +
                ", LoadInvoiceAmount AS Invoice_Amount, Amount, IFNULL(AdjustmentDispatchPercent,LoadDispatchPercent) AS Dispatch_Percent, Amount  * (1 - (IFNULL(AdjustmentDispatchPercent,LoadDispatchPercent))) AS Net_To_Driver" +
                ",Date,Date,LoadTruck,LoadTrailer from tblIncomeAdjustments LEFT JOIN tblLoads1 ON tblIncomeAdjustments.LoadNumber = tblLoads1.LoadNumber AND tblIncomeAdjustments.MC_Number = tblLoads1.LoadThisCo WHERE" +
                " tblIncomeAdjustments.MC_Number = @MC_Number AND StaffID IN(@DriverNumber) AND SettleAddress IS NULL AND NOT(Amount) = 0 AND AmountPaid = 0";

            string driver_loads_OLD_PaymentMethod_Final = driver_loads;

            // Loads where this driver is driver 1 that are not yet settled, have a BOL and a rate
            // confirmation, are fully assigned, not cancelled and nonzero, with Status fixed to
            // 'Delivered'. The UNION appends the adjustments, and the whole result is ordered by
            // LoadDate.
            string driver_loads_NEW_PaymentMethod = $"SELECT LoadID,CONCAT_WS(' - ',DATE_FORMAT(LoadDate, '%m/%d/%Y'),DATE_FORMAT(LoadLastStopDate, '%m/%d/%Y')) AS Load_Dates,LoadNumber AS Load_Number,LoadBroker AS Broker_Name,Stop1 AS Pick_Up,{truck_joiner} AS Delivery,ROUND(LoadMappedDeadHeadMileage,1) AS Empty_Miles,ROUND(LoadMappedMileage,1) AS Loaded_Miles" +
                ",'Delivered' AS Status,LoadDetention AS Load_Detention,LoadTONU AS Load_TONU,LoadInvoiceNumber AS Invoice_Number,LoadDriver1 AS Driver1,LoadInvoiceAmount AS Invoice_Amount,LoadAmount AS Load_Amount,LoadDispatchPercent AS Dispatch_Percent,(LoadAmount * (1 - LoadDispatchPercent)) AS Net_To_Driver,LoadDate,LoadLastStopDate,LoadTruck,LoadTrailer " +
                " FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND LoadDriver1 = @DriverNumber AND LoadDriver1SettleAddress IS NULL AND BOL = 'BOL' AND RateConfirmation = 'Confirmation' AND NOT(LoadDriver1) = 'UNASSIGNED' AND NOT(LoadTruck) = 'UNASSIGNED' AND NOT(LoadDispatcher) = 'UNASSIGNED' AND Cancelled IS NULL AND NOT(LoadAmount) = 0 UNION " + driver_loads_OLD_PaymentMethod_Final + " ORDER BY LoadDate ASC";

            // Unsettled expenses. Zero dates become a fixed early date, text without hyphens
            // becomes NULL, and only dates up to today are kept.
            string driving_exps = "SELECT EntryID,CASE WHEN dExpenseDate LIKE '0000-00-00%' THEN '2000-01-01' WHEN dExpenseDate LIKE '%-%-%' THEN dExpenseDate ELSE NULL END AS Date,TruckNumber AS Card_Number,dSelectExpenseType AS Expense,dExpenseFor AS Vendor_Name,dExpenseAmount AS Amount,IFNULL(dExpenseAmountRefundable,0) AS Refund" +
               ",dExpenseLocation AS Vendor_Location,ChartOfAccNumber AS Chart_of_Acc FROM tblExpenseForm WHERE MC_Number = @MC_Number AND DriverID = @DriverNumber AND SettleDocNameString IS NULL" +
               " AND CASE WHEN dExpenseDate LIKE '0000-00-00%' THEN '2000-01-01' WHEN dExpenseDate LIKE '%-%-%' THEN dExpenseDate ELSE NULL END <= CURDATE()" +
               " ORDER BY dExpenseDate ASC";

            string driver_details = $"SELECT DriverID,DriverNumber,FirstName,LastName,FullName,CellPhone,EmailAddress,AddressSingleLine,EndDate,DBAName,DispatchPercent,DriverPayPercent,HiredMileageRate,DeadHeadMileageRate,FreeDeadHeadMiles,CurrentPayPlan,AppPassword,ELD_UserName,ELD_DriverID_Number,ACHRoutingNumber,WireRoutingNumber,AccountNumber,({YTD_gross}) AS YTD FROM tblDrivers WHERE MC_Number = @MC_Number AND DriverNumber = @DriverNumber";
            string driver_notes = $"SELECT * FROM tblNotes WHERE MC_Number = @MC_Number AND Other_ID IN(@DriverNumber) AND Dept = '{dept_driver}' ORDER BY dateSubmitted DESC";
            // Earlier statements. A missing Doc_Date falls back to System_Time shifted back five
            // hours.
            string driver_settlements = $"select Doc_ID,Doc_Name,IFNULL(Doc_Date,DATE_ADD(System_Time, INTERVAL -5 HOUR)) AS Doc_Date,Doc_Title from tblTestDocs WHERE Doc_MC = @MC_Number AND OtherIDNumber IN(@DriverNumber) AND Doc_Dept = '{dept_driver}' ORDER BY Doc_Date DESC";
            // Templates assigned to this driver or marked for all drivers.
            string recurring_exp = "SELECT * FROM tblRecurringExpenses WHERE MC_Number = @MC_Number  AND (DriverID = @DriverNumber OR AllDrivers = 'Yes') ORDER BY dSelectExpenseType ASC";
            string driver_fuel_cards = "SELECT Card_Number,Card_By FROM tblFuelCardsAssigned WHERE MC_Number = @MC_Number AND DriverNumber = @DriverNumber AND (Card_Number IS NOT NULL OR LENGTH(Card_Number) > 1) AND (Card_By IS NOT NULL OR LENGTH(Card_By) > 1) AND DateRemoved IS NULL ORDER BY FuelCardsAssignedID ASC";

            // Confirmed, uncancelled loads with a BOL that either have no invoice number, or have
            // not been factored and show no factoring receipt.
            string loads_covered = "SELECT LoadNumber,LoadInvoiceNumber AS invoiceNumber,LoadFactoredAmountReceipt AS factorReceipt FROM tblLoads1 WHERE LoadThisCo = @MC_Number AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' AND (LoadInvoiceNumber IS NULL OR (doNotFactor IS NULL AND LoadFactoredAmountReceipt = 0)) AND Cancelled IS NULL";

            using (IDbConnection online = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (online.State == ConnectionState.Closed) { online.Open(); };
                    // [0] throws when the driver is not found, and the catch turns that into a
                    // null driver.
                    settleDriver.driver = online.Query<driverInfo>(driver_details, queryParameters).ToList()[0];
                    settleDriver.Loads = online.Query<driverSettleLoads>(driver_loads_NEW_PaymentMethod, queryParameters).ToList();
                    settleDriver.Expenses = online.Query<driverSettleExpenses>(driving_exps, queryParameters).ToList();
                    settleDriver.Settlements = online.Query<driverSettlements>(driver_settlements, queryParameters).ToList();
                    settleDriver.recurring_expenses = online.Query<recurringExpense>(recurring_exp, queryParameters).ToList();

                    settleDriver.Notes = online.Query<driverNotes>(driver_notes, queryParameters).ToList();
                    settleDriver.fuel_cards = online.Query<fuelCards>(driver_fuel_cards, queryParameters).ToList();

                    string loadNumbersJoined = settleDriver.Loads.Count > 0 ? string.Join("','", settleDriver.Loads.Select(a => a.Load_Number).ToList()) : "asaziNjalo__";

                    settleDriver.doNotSettles = online.Query<doNotSettle>(loads_covered.Replace("asaziNjalo__", loadNumbersJoined), queryParameters).ToList();

                    //Select dates starting from the day the driver was last settled, so the payment before doesnt get duplicated.

                    settleDriver.Loads.Sort(((x, y) =>
                    {
                        // Sorts by the first date in Load_Dates. Text that does not parse sorts as
                        // DateTime.MinValue, which puts it first.
                        return (DateTime.TryParse(x.Load_Dates.Split(' ')[0].Trim(), out DateTime xLoadDate) ? xLoadDate : new DateTime()).CompareTo(DateTime.TryParse(y.Load_Dates.Split(' ')[0].Trim(), out DateTime yLoadDate) ? yLoadDate : new DateTime());
                    }));

                    foreach (driverSettleLoads settleLoad in settleDriver.Loads)
                    {
                        // Preselects loads dated on or after the last settlement, plus every row
                        // whose Status is not delivered, which includes all adjustments regardless
                        // of date.
                        if (settleLoad.LoadDate >= settleDriver.Last_Settlement_Date || settleLoad.Status?.ToLower() != "delivered") { settleLoad.Select = true; }
                    }

                    foreach (driverSettleExpenses settleExpense in settleDriver.Expenses)
                    {
                        // Expenses are preselected by date alone, using the same last-settlement
                        // boundary as the loads.
                        if (settleExpense.Date >= settleDriver.Last_Settlement_Date) { settleExpense.Select = true; }
                    }

                }
                catch (Exception)
                {
                    settleDriver.driver = null;
                }
            }

            return settleDriver;
        }
    }
}
