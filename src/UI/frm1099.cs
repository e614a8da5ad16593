/*
 * A form for preparing 1099-NEC figures for a carrier's drivers for the tax year before today. On
 * load it reads the finalized settlement year-to-date rows into the left grid, totals them per
 * driver into the second grid and matches those totals to driver records for a summary list, while
 * expenses and ELD log events load on background tasks into shared fields. Clicking a driver total
 * filters the settlement grid to that driver, shows his expense rows and counts his days out of
 * state from the log events. The create button builds a 1099 from the selected total, that
 * driver's statements and expense rows, and the grid of finished 1099 PDFs is rebuilt from the
 * output folder.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic._1099;
using static ELNEBEX.BusinessLogic.address.get_valid_address;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using Syncfusion.Data;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frm1099 : MetroForm
    {
        public static string MC = "";
        /// <summary>
        /// Worked out again on every read as the year before today's date, so the title, the
        /// queries and the file names all use the year just ended.
        /// </summary>
        public static string taxYear { get { DateTime date = DateTime.Today; date = date.AddYears(-1); return date.Year.ToString(); } }
        public static string currentYear { get { DateTime date = DateTime.Today; return date.Year.ToString(); } }

        /// <summary>
        /// One entry per driver whose settlement total matched a row in tblDrivers; drivers with no
        /// such row are left out. buttonViewAllInfo_Click writes this list to the summary text
        /// file.
        /// </summary>
        public static List<Summary1099> List1099 = new List<Summary1099>();
        /// <summary>
        /// Static log event table that all instances share; it starts empty and is filled either by
        /// the constructor's background query or from the cached XML file when a driver total is
        /// clicked.
        /// </summary>
        public static DataTable master_LogEvents = new DataTable();
        
        /// <summary>
        /// Starts as an empty list and is replaced when the expense query in the load handler
        /// finishes on its background task.
        /// </summary>
        public List<ExpenseForm> master_Expenses1099 = new List<ExpenseForm>();

        /// <summary>
        /// Builds the controls, restyles the caption and starts the log event download, then docks
        /// panelStart over the whole form as a waiting screen until the load handler hides it.
        /// </summary>
        public frm1099()
        {
            InitializeComponent();
            this.Size = new Size(1700, 890);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.CaptionBarHeight = 40;
            this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new System.Drawing.Font("Segoe UI", 12, System.Drawing.FontStyle.Bold);
            this.Text = "ELNEBEX Version " + Helper.version_ + "   :   " + taxYear + " Form 1099-NEC Calculations";
            this.AllowRoundedCorners = true;

            moveControl.moveItselfWithMouse(this.pdfDocumentView1);
            moveControl.moveItselfWithMouse(this.gradientPanelExt1099Summary);
            moveControl.moveItselfWithMouse(this.gradientPanelExt1099Completed);

            // Runs off the UI thread and assigns the static log table when the query returns;
            // until then the table has no columns, which the checks in the cell click handler rely
            // on.
            Task.Factory.StartNew(() =>
            {
                // The query runs only when no cached XML file exists, because the click handler
                // writes that file once it has a full table.
                if (!File.Exists(LogEventsFile))
                {
                    // Asks for every event from the first to the last day of the tax year.
                    master_LogEvents = get_Driver_Logs.getLogEventsForDateRange(taxYear + "-01-01", taxYear + "-12-31", "");
                }
            });

            this.WindowState = FormWindowState.Maximized;

            panelStart.BackColor = appColors.inputs_BackColor2;
            // Docked to fill, the panel covers the tabs and buttons while the load handler runs
            // its queries.
            panelStart.Dock = DockStyle.Fill;

            MC = Helper.carrier.MC;
        }
        /// <summary>
        /// Instruction text shown in the yellow box that lies over the first tab; the tax year is
        /// inserted when the property is read.
        /// </summary>
        public static string Instructions1099 => @"The reports here are based on Settlements that were Finalized during the year " + taxYear + @".

If you did not finalize some settlements, then you may need to calculate your figures manually.
ELNEBEX will also attach the Settlement Statements that are on record.
The Gross figures/amounts are based on the Gross Amount less the Carrier percentage.

If expenses were entered with an Accounting Code, then there will be a page that also itemizes the expenses as recorded and settled.

Please also ensure that the Driver information is correct on the setup, particularly, the following:

First Name
Last Name
Street Address
City
State
Zip Code
Social Security Number
Email Address

If you do not wish to complete this info on ELNEBEX, then you may only use the Amounts from this page only.";

        /// <summary>
        /// Fills the settlement grid, the per-driver totals and the summary list, starts the
        /// expense query, sets tooltips and the year box, lists the 1099s already made, and finally
        /// hides the waiting panel.
        /// </summary>
        private async void frm1099_Load(object sender, EventArgs e)
        {
            richTextBox1.Text = Instructions1099;
            label2.Text = taxYear;
            this.BackColor = appColors.inputs_BackColor2;
            panelStart.BackColor = appColors.inputs_BackColor2;
            labelProcessingInformer.Text = @"Processing, please wait...";
            labelProcessingInformer.Font = new System.Drawing.Font("Segoe UI Semibold", 12, System.Drawing.FontStyle.Bold);
            // Centres the label in the panel; for a 400 by 200 panel and a 160 by 20 label it
            // lands at (120, 90).
            labelProcessingInformer.Location = new Point(panelStart.Width / 2 - labelProcessingInformer.Width / 2, panelStart.Height / 2 - labelProcessingInformer.Height / 2);
            labelProcessingInformer.Visible = true;
            // The worker only sleeps a few milliseconds; while it runs, the DoEvents loop below
            // keeps the message loop going so the waiting panel can paint before the blocking
            // queries that follow.
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += (s, ee) => {
                System.Threading.Thread.Sleep(5);
            };
            backgroundWorker1.RunWorkerCompleted += (s, ee) => {
                this.Opacity = 1;
            };
            backgroundWorker1.RunWorkerAsync();
            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            foreach (TabPageAdv tp in tabControlAdv1.TabPages) { tp.BackColor = appColors.inputs_BackColor2; }
            // Returns the tblYTD rows for this carrier dated in the tax year whose settlement
            // document is listed in tblTestDocs under department 1007.
            var ytdRows = DapperAccess.getDataSimpleMySQL<DriverYTD, dynamic>(@"SELECT * FROM tblYTD WHERE MC_Number = @MC AND YEAR(dateAdjusted) = @TaxYear AND SettleDocName IN(SELECT Doc_Name FROM tblTestDocs WHERE Doc_MC = MC_Number AND Doc_Dept = '1007')", new { MC, TaxYear = taxYear });

            // These three lists are matched by position: a column's index in colList picks its
            // header text and its width, so they must keep the same length and order.
            List<string> colList = "staffID,Category,YTDAmount,YTDNetPayable,dateAdjusted".Split(',').ToList();
            List<string> colList_Friendly = "Driver ID,Category,YTD Amount,YTD Net Payable,Settled Date".Split(',').ToList();
            List<int> colListWidths = new List<int>() { 90, 150, 110, 130, 110 };

            sfDataGrid1.DataSource = ytdRows;
            sfDataGrid1.AllowSorting = true;
            sfDataGrid1.AllowTriStateSorting = true;
            sfDataGrid1.ShowGroupDropArea = true;
            sfDataGrid1.AllowFiltering = true;
            sfDataGrid1.HeaderRowHeight = 60;
            sfDataGrid1.AllowSelectionOnMouseDown = true;
            // Only the five listed columns stay visible; every other column the grid generated
            // from DriverYTD is hidden.
            foreach (GridColumn col in sfDataGrid1.Columns)
            {
                if (colList.Contains(col.MappingName))
                {
                    col.Visible = true;
                    col.HeaderText = colList_Friendly[colList.IndexOf(col.MappingName)];
                    col.Width = colListWidths[colList.IndexOf(col.MappingName)];
                    col.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.lightLightGray2, appColors.lightLightGray);
                    // Both money columns get currency format, and YTDAmount also gets the green
                    // shading that marks the amount the 1099 total is built from.
                    if (col.MappingName == "YTDAmount" || col.MappingName == "YTDNetPayable")
                    {
                        col.Format = "C2";
                        if (col.MappingName == "YTDAmount")
                        {
                            col.CellStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, ColorTranslator.FromHtml("#5aff8d"), ColorTranslator.FromHtml("#12cb74"));
                            col.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, ColorTranslator.FromHtml("#5aff8d"), ColorTranslator.FromHtml("#12cb74"));
                        }
                    }
                }
                else
                {
                    col.Visible = false;
                }
            }

            // Read straight after DataSource is set, before any filter is applied, so every row
            // returned by the query is included.
            var drRecords = sfDataGrid1.View.Records;
            var driverSettlement = drRecords.Select(dr => (DriverYTD)dr.Data).ToList();
            // Sums YTDAmount per staffID; rows D1 100, D1 250 and D2 40 give D1 350 and D2 40.
            var driverSettles = driverSettlement.GroupBy(drr => drr.staffID).Select(g => g.Key.ToString()).ToList()
                                    .Select(driv => new { Driver = driv, Amount = driverSettlement.Where(a => a.staffID == driv).Sum(a => a.YTDAmount) }).ToList();


            // Loads number, name, SSN and one-line address for all of the carrier's drivers, for
            // the matching below.
            string SQLcommand = @"SELECT DriverNumber,FullName,SSN,AddressSingleLine FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.MC + @"'";

            DataTable driversTable = DapperAccess.dt_getMySQL(SQLcommand, "");

            sfDataGrid2.DataSource = driverSettles;
            // Each total is matched to tblDrivers through DataTable.Select on DriverNumber; a
            // total with no matching row is dropped from List1099 but still shows in the second
            // grid.
            List1099 = driverSettles.Select(vr => new { vr, tblInf = driversTable.Select("DriverNumber = '" + vr.Driver + "'") })
                                    .Where(a => a.tblInf != null && a.tblInf.Count() > 0)
                                    .Select(a => new Summary1099
                                    {
                                        NumberID = a.vr.Driver,
                                        Amount = a.vr.Amount,
                                        SSN = a.tblInf[0]["SSN"].ToString(),
                                        FullName = a.tblInf[0]["FullName"].ToString(),
                                        Address = a.tblInf[0]["AddressSingleLine"].ToString()
                                    }).ToList();

            sfDataGrid2.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCellsWithLastColumnFill;

            // The named-column styling runs only when the grid has generated more than one column.
            if (sfDataGrid2.Columns.Count > 1)
            {
                sfDataGrid2.Columns["Driver"].HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.lightLightGray2, appColors.lightLightGray);
                sfDataGrid2.Columns["Amount"].Format = "C2";
                sfDataGrid2.Columns["Amount"].CellStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, ColorTranslator.FromHtml("#5aff8d"), ColorTranslator.FromHtml("#12cb74"));
                sfDataGrid2.Columns["Amount"].HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, ColorTranslator.FromHtml("#5aff8d"), ColorTranslator.FromHtml("#12cb74"));
                sfDataGrid2.Columns["Driver"].Width = 100;
                sfDataGrid2.Columns["Amount"].AutoSizeColumnsMode = AutoSizeColumnsMode.Fill;
            }
            // The label shows the sum of all driver totals, so 350 and 40 display as "Total: $
            // 390.00".
            gradientLabel1.Text = string.Format("Total: $ {0:#,##0.00}", driverSettles.Sum(a => a.Amount));

            #region ExpenseList

            // The expense query runs in the background and assigns master_Expenses1099 when it
            // returns; a driver clicked before that sees the empty starting list.
            Task.Factory.StartNew(() =>
            {
                // GLAcc is the first ChartOfAccounts list item that begins with the row's account
                // number followed by " - ", and as with the settlement query only expenses tied to
                // a department 1007 document are returned.
                string expensesQuery = @"SELECT EntryID,DriverID,dExpenseDate,TruckNumber,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,SettleDocNameString,SettleDate,MC_Number,expKey,ChartOfAccNumber,(SELECT ListItem FROM tblListItems WHERE Category = 'ChartOfAccounts' AND ListItem LIKE CONCAT(ChartOfAccNumber,' - ','%') LIMIT 1) AS GLAcc FROM tblExpenseForm WHERE MC_Number = @MC AND YEAR(dExpenseDate) = @TaxYear AND SettleDocNameString IN(SELECT Doc_Name FROM tblTestDocs WHERE Doc_MC = MC_Number AND Doc_Dept = '1007')";
                master_Expenses1099 = DapperAccess.getDataSimpleMySQL<ExpenseForm, dynamic>(expensesQuery, new { MC, TaxYear = taxYear });
            });
       
            #endregion

            // Places the driver detail panel 10 pixels to the right of the totals grid.
            gradientPanelExt1099Summary.Left = sfDataGrid2.Left + 10 + sfDataGrid2.Width;
            gradientPanelExt1099Summary.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, SystemColors.ControlText, appColors.inputs_BackColor2);

            // Each call creates its own SfToolTip, separate from the sfToolTip1 field set up in
            // the designer.
            SetToolTipForThisWinFormControl(sfDataGrid2, "Click here for more driver 1099 info");
            SetToolTipForThisWinFormControl(sfDataGrid1, "Click here to view the respective settlement statement");
            SetToolTipForThisWinFormControl(buttonCreate1099, "Before you can create any 1099s, you have to read and accept the terms above.");
            // The instructions box is brought over the grids and stays there until the accept
            // terms box is checked.
            richTextBox1.BringToFront();

            comboBox1.Items.Clear();
            // The box holds only the previous year and is disabled, so comboBox1.Text is always
            // that year as a four-digit string, and buttonCreate1099_Click reads it from here.
            comboBox1.Items.Add(DateTime.Now.AddYears(-1).Year);
            comboBox1.Text = comboBox1.Items[0].ToString();
            comboBox1.Enabled = false;
            label2.Text = comboBox1.Text;

            // Lists the finished 1099 PDFs for that year in the fourth grid.
            getAllPrepared1099(comboBox1.Text);

            panelStart.Visible = false;
        }
        /// <summary>
        /// Adds one styled item carrying the given text to the passed ToolTipInfo and returns the
        /// same object.
        /// </summary>
        private Syncfusion.WinForms.Controls.ToolTipInfo ToolTipFormatting(Syncfusion.WinForms.Controls.ToolTipInfo tpi, string toolTipText)
        {
            Syncfusion.WinForms.Controls.ToolTipItem toolTipItem1 = new Syncfusion.WinForms.Controls.ToolTipItem();
            toolTipItem1.Text = toolTipText;
            toolTipItem1.Style.BackColor = System.Drawing.Color.LightSkyBlue;
            toolTipItem1.Style.ForeColor = System.Drawing.Color.Black;
            toolTipItem1.Style.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            toolTipItem1.Style.Font = new System.Drawing.Font("Arial", 10.5f, System.Drawing.FontStyle.Bold);
            tpi.Items.AddRange(new Syncfusion.WinForms.Controls.ToolTipItem[] { toolTipItem1 });
            return tpi;
        }
        private void SetToolTipForThisWinFormControl(Control ctrlForTollTip, string TipText)
        {
            Syncfusion.Windows.Forms.SfToolTip sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip();
            Syncfusion.WinForms.Controls.ToolTipInfo toolTipInfo = new Syncfusion.WinForms.Controls.ToolTipInfo();
            sfToolTip1.SetToolTipInfo(ctrlForTollTip, ToolTipFormatting(toolTipInfo, TipText));
        }
        /// <summary>
        /// Replaces any filter on the grid with one that keeps DriverYTD rows whose staffID
        /// compares with the text, ignoring case, by the given mode: "Equals", "Contains",
        /// "NotEquals" or "NotContains".
        /// </summary>
        private void runFilterYearToDateEqualsOrContains(string filterText, SfDataGrid sfDG, string EqualsOrContains)
        {
            sfDG.ClearFilters();
            // Both sides are upper-cased, so "d1" with "Equals" keeps rows whose staffID is "D1"
            // or "d1".
            filterText = filterText.ToUpper() ?? "";
            sfDG.View.Filter = new Predicate<object>(o =>
            {
                var drivr = o as DriverYTD;
                if (drivr != null)
                {
                    if (EqualsOrContains == "Equals")
                    {
                        if (drivr.staffID.ToUpper().Equals(filterText)) { return true; } else { return false; }
                    }
                    else if (EqualsOrContains == "Contains")
                    {
                        if (drivr.staffID.ToUpper().Contains(filterText)) { return true; } else { return false; }
                    }
                    else if (EqualsOrContains == "NotEquals")
                    {
                        if (!drivr.staffID.ToUpper().Equals(filterText)) { return true; } else { return false; }
                    }
                    else if (EqualsOrContains == "NotContains")
                    {
                        if (!drivr.staffID.ToUpper().Contains(filterText)) { return true; } else { return false; }
                    }
                }
                // Any mode string other than the four, or a record that is not a DriverYTD, hides
                // the row.
                return false;
            });
            sfDG.View.RefreshFilter(false);
        }

        /// <summary>
        /// Builds one expense line per chart of accounts code that the driver used, from
        /// master_Expenses1099 as it stands when called. Ledger_Account is the first list item
        /// beginning with the code and " - ", or empty; Acc_Description is the first non-blank
        /// expense type; Charged and Refunded sum the two amount fields. Two rows coded 5000 with
        /// amounts 20 and 30 and refundable 0 and 10 give Charged 50 and Refunded 10. Rows with a
        /// blank code are left out.
        /// </summary>
        private List<Create1099.AnnualExpense> annualExpensesOf(string driverNum)
        {
            return master_Expenses1099
                .Where(dr => dr != null)
                .Where(dr => dr.DriverID == driverNum)
                .Where(dr => dr.ChartOfAccNumber != null && !string.IsNullOrWhiteSpace(dr.ChartOfAccNumber))
                .GroupBy(dr => dr.ChartOfAccNumber)
                .Select(g => g.Key.ToString()).ToList()
                .Select(drExpList => new Create1099.AnnualExpense { GL_Code = drExpList, Ledger_Account = Helper.master_ListItems.AsEnumerable().Where(a => a["ListItem"].ToString().StartsWith(drExpList + " - ")).Select(a => a["ListItem"].ToString()).FirstOrDefault() ?? "", Acc_Description = master_Expenses1099.Where(a => a.DriverID == driverNum && a.ChartOfAccNumber == drExpList && !string.IsNullOrWhiteSpace(a.dSelectExpenseType)).Select(a => a.dSelectExpenseType).FirstOrDefault() ?? "", Charged = master_Expenses1099.Where(a => a.DriverID == driverNum && a.ChartOfAccNumber == drExpList).Sum(a => Convert.ToDouble(a.dExpenseAmount)), Refunded = master_Expenses1099.Where(a => a.DriverID == driverNum && a.ChartOfAccNumber == drExpList).Sum(a => Convert.ToDouble(a.dExpenseAmountRefundable)) })
                .ToList();
        }

        /// <summary>
        /// Cache file for the tax year's log events, kept in the driver final settlement documents
        /// folder; the cell click handler writes it and reads it back.
        /// </summary>
        public static string LogEventsFile => System.IO.Path.Combine(Helper.doc_Destination, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, taxYear + "_LogEvents.xml");

        /// <summary>
        /// Shared click handler for the totals grid, the finished 1099 grid and the settlement
        /// grid; the sender picks the branch and the settlement grid takes the final else.
        /// </summary>
        private void sfDataGrid1_CellClick(object sender, CellClickEventArgs e)
        {
            //DATAGRID FILTER
            if ((SfDataGrid)sender == sfDataGrid2)
            {
                // Stays 0 unless the log event block below runs and finds such days, and 0 is
                // shown as "Not Calculated".
                int daysOutOfState = 0;
                
                string driverNum = sfDataGridHelper.GetCellValue(sfDataGrid2, e.DataRow.RowIndex, "Driver");
                string driverAmount = sfDataGridHelper.GetCellValue(sfDataGrid2, e.DataRow.RowIndex, "Amount");
                // An empty amount cell is read as 0 so the double.Parse calls below do not fail.
                if (string.IsNullOrWhiteSpace(driverAmount)) { driverAmount = "0"; }
                string driverInfoText = "";
                // When the driver number is not in Helper.master_DriverList, the detail text stays
                // empty and the days out of state count is skipped.
                var driver1099 = Helper.master_DriverList.Where(a => a.DriverNumber == driverNum).FirstOrDefault();
                if (driver1099 != null)
                {
                    driverInfoText += $"Driver: {driverNum}\n1099 Amount: {double.Parse(driverAmount):$ #,##0.00}\nSSN: {driver1099.SSN}\nName: {driver1099.FullName}\nAddress: {driver1099.AddressSingleLine}\nEmail: {driver1099.EmailAddress}";
                }
                    gradientLabel2.Text = driverInfoText;

                var drivExpList = new List<Create1099.AnnualExpense>();
                if (master_Expenses1099 != null)
                {
                    drivExpList = annualExpensesOf(driverNum);
                }
                // The expense grid is rebuilt from a fresh list on every click, so its columns are
                // styled again each time.
                sfDataGrid3.DataSource = drivExpList;
                string filterValue = "";
                if (drivExpList.Count > 0 || drivExpList != null)
                {
                    int gridWidth = sfDataGrid3.Width;
                    sfDataGrid3.Columns["GL_Code"].Visible = false;
                    sfDataGrid3.Columns["Charged"].Format = "C2";
                    sfDataGrid3.Columns["Refunded"].Format = "C2";
                    // Widths are shares of the grid width; at 607 pixels the two text columns get
                    // about 200 each and the money columns about 91 each.
                    sfDataGrid3.Columns["Ledger_Account"].Width = gridWidth * 0.33;
                    sfDataGrid3.Columns["Acc_Description"].Width = gridWidth * 0.33;
                    sfDataGrid3.Columns["Charged"].Width = gridWidth * 0.15;
                    sfDataGrid3.Columns["Refunded"].Width = gridWidth * 0.15;
                    sfDataGrid3.Columns["Ledger_Account"].HeaderStyle.Interior =
                                        new Syncfusion.WinForms.Core.BrushInfo(
                                                                                Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal,
                                                                                appColors.inputs_BackColor, appColors.lightLightGray);
                    sfDataGrid3.Columns["Acc_Description"].HeaderStyle.Interior =
                                        new Syncfusion.WinForms.Core.BrushInfo(
                                                                                Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal,
                                                                                appColors.inputs_BackColor, appColors.lightLightGray);
                    sfDataGrid3.Columns["Charged"].HeaderStyle.Interior =
                                        new Syncfusion.WinForms.Core.BrushInfo(
                                                                                Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal,
                                                                                appColors.inputs_BackColor, appColors.lightLightGray);
                    sfDataGrid3.Columns["Refunded"].HeaderStyle.Interior =
                                        new Syncfusion.WinForms.Core.BrushInfo(
                                                                                Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal,
                                                                                appColors.inputs_BackColor, appColors.lightLightGray);
                    sfDataGrid3.Columns["Ledger_Account"].HeaderStyle.Font.Bold = true;
                    sfDataGrid3.Columns["Acc_Description"].HeaderStyle.Font.Bold = true;
                    sfDataGrid3.Columns["Charged"].HeaderStyle.Font.Bold = true;
                    sfDataGrid3.Columns["Refunded"].HeaderStyle.Font.Bold = true;
                }

                // Filtering sfDataGrid1 to this driver matters beyond display. Later reads of
                // sfDataGrid1.View.Records see only this driver's settlements.
                filterValue = driverNum ?? "";
                // Leaves only this driver's rows in the settlement grid, which the background
                // download and later reads of the view depend on.
                runFilterYearToDateEqualsOrContains(filterValue, sfDataGrid1, "Equals");

                // Fetches by FTP any of this driver's settlement statements not yet in the local
                // folder, so opening one later finds the file.
                Task.Factory.StartNew(() =>
                {
                    List<DriverYTD> driverInfo = sfDataGrid1.View.Records
                            .Select(dr => (DriverYTD)dr.Data).ToList();

                    foreach (DriverYTD driv in driverInfo)
                    {
                        if (!File.Exists(Path.Combine(Helper.doc_Destination, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, driv.SettleDocName)))
                        {
                            new ftp_Download_Doc(driv.SettleDocName, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS);
                        }
                    }
                });

                // Fewer than 3 columns means the table is still the empty starting one, so the
                // cached XML is loaded in its place; a read error leaves the table unchanged.
                if (File.Exists(LogEventsFile) && (master_LogEvents.Columns.Count < 3))
                {
                    DataTable lfile = new DataTable();
                    try
                    {
                        lfile.ReadXml(Path.GetFullPath(LogEventsFile));
                        master_LogEvents = lfile;
                    }
                    catch
                    {
                    }
                }

                // Needs a table with real columns and a known driver, since the rows are matched
                // on the driver's ELD_DriverID_Number.
                if (master_LogEvents.Columns.Count > 3 && driver1099 != null)
                {
                    showAlert.showNotifyIcon(notifyIcon1099, "ELNEBEX_1099", "Master Logs Are Ready", "1099s" , ToolTipIcon.Info, 2000);
                    
                    string eldDriverNum = driver1099.ELD_DriverID_Number;

                    // Turns each log row into its calendar day, ELD driver id, name and
                    // upper-cased location, keeping only this driver's rows.
                    var driverLogDays = master_LogEvents.AsEnumerable()
                        .Select(logRow =>
                        new
                        {
                            logRow,
                            mainKey = string.Format("{0:yyyy-MM-dd}_{1}_{2}_{3}",
                                        DateTime.Parse(logRow["eld_end_time"].ToString()),
                                        logRow["eld_driver_id"].ToString(),
                                        logRow["eld_driver_name"].ToString(),
                                        logRow["eld_location"].ToString())
                        }
                        )
                    .Select(a => new { a, _date = DateTime.Parse(a.logRow["eld_end_time"].ToString()) })
                    .Select(a => new { Date = new DateTime(a._date.Year, a._date.Month, a._date.Day), DriverELDID = a.a.logRow["eld_driver_id"].ToString(), DriverName = a.a.logRow["eld_driver_name"].ToString(), Location = a.a.logRow["eld_location"].ToString().ToUpper(), MainKey = a.a.mainKey.ToUpper() })
                    .Where(Dr => Dr.DriverELDID == eldDriverNum)
                    .ToList();

                    //get days out of state
                    string state_ = driver1099?.State?.ToUpper().Trim() ?? "";
                    // With no State on the driver record, the state is taken from the address: the
                    // first two capital letters followed by a space and five digits, so "...
                    // DALLAS, TX 75001" gives "TX".
                    if (string.IsNullOrWhiteSpace(state_) && (driver1099?.AddressSingleLine != null))
                    {
                        string zipCode = Regex.Match(driver1099?.AddressSingleLine, @"[A-Z]{2}\s[0-9]{5}")?.Value;
                        if (zipCode != null && !string.IsNullOrWhiteSpace(zipCode) && zipCode.Length > 2)
                        {
                            state_ = zipCode.Substring(0, 2).Trim();
                        }
                    }

                    // Days are counted from the first of January of the tax year for 365 days.
                    DateTime dt1 = DateTime.Parse(taxYear + "-01-01");

                    for (int i = 0; i < 365; i++)
                    {
                        var drec = driverLogDays.Where(a => a.Date == dt1.AddDays(i)).ToList();
                        if (drec.Count > 0)
                        {
                            var count = 0;
                            foreach (var dr in drec)
                            {
                                // A location ending in the home state counts as a day at home; an
                                // empty state matches every location, so no day is ever counted
                                // and the result shows "Not Calculated".
                                if (dr.Location.EndsWith(state_))
                                {
                                    count++;
                                }
                            }
                            // A day counts as out of state only when the driver has log rows that
                            // day and none of them ends with the home state; days without any rows
                            // are not counted.
                            if (count == 0) { daysOutOfState++; }
                        }
                    }
                    
                    // Writes the table with its schema the first time, so later sessions skip the
                    // constructor's query and read this file.
                    if (!File.Exists(LogEventsFile))
                    {
                        master_LogEvents.TableName = "master_LogEvents";
                        master_LogEvents.WriteXml(LogEventsFile, XmlWriteMode.WriteSchema);
                    }
                }

                gradientLabel2.Text += "\n" + "Days Out Of State:  " + (daysOutOfState == 0 ? "Not Calculated" : daysOutOfState.ToString());
                // The amount is rounded to whole dollars before ".00" is appended, so 1234.56
                // shows as "1,235.00".
                gradientLabel7.Text = string.Format($"Driver: {driverNum}  -  {taxYear} Form 1099-NEC Amount:  $ {double.Parse(driverAmount ?? "0"):#,##0}.00");
            }
            else if ((SfDataGrid)sender == sfDataGrid4)
            {
                // TaxDoc holds the full path of the PDF and Email the driver's address; both
                // columns are hidden but still readable from the row.
                string docName_ = sfDataGridHelper.GetCellValue(sfDataGrid4, e.DataRow.RowIndex, "TaxDoc");
                string docEmail_ = sfDataGridHelper.GetCellValue(sfDataGrid4, e.DataRow.RowIndex, "Email");
                if (File.Exists(docName_))
                {
                    pdfDocumentView1.Load(docName_);
                    pdfDocumentView1.Visible = true;
                    pdfDocumentView1.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitWidth;
                }
                else
                {
                    pdfDocumentView1.Unload();
                    pdfDocumentView1.Visible = false;
                }

                // Only a click in the Action column opens the emailer, with the clicked PDF
                // attached and the driver's address split on commas as the recipients.
                if (sfDataGrid4.Columns[e.DataColumn.Index].MappingName == "Action")
                {
                    Helper.callEmailerDialog(Helper.carrier.carrEx.compEmail,
                            docEmail_.Split(',').ToList(),
                            "".Split(',').ToList(),
                            "".Split(',').ToList(),
                            taxYear + " Form 1099-NEC",
                            "Attached is your Tax Information document. \nIf there are any errors or concerns, please contact us as soon as possible." + "\n\nThank you for your service.",
                            Helper.carrier.companyName + "\nMC# " + Helper.carrier.MC + "   US DOT# " + Helper.carrier.carrEx.compDOT + "\nTelephone: " + Helper.carrier.carrEx.compPhone,
                            docName_.Split(',').ToList(),
                            false
                        );
                }
            }
            else
            {
                string driver = sfDataGridHelper.GetCellValue(sfDataGrid1, e.DataRow.RowIndex, "staffID");
                string settleStateName = sfDataGridHelper.GetCellValue(sfDataGrid1, e.DataRow.RowIndex, "SettleDocName");
                // Adds up the clicked driver's rows among those the view currently shows; after a
                // totals grid click filters it, that is all of his rows for the year.
                double totalSettlements = sfDataGrid1.View.Records
                                        .Select(dr => (DriverYTD)dr.Data).ToList()
                                        .Where(a => a.staffID == driver)
                                        .Sum(a => a.YTDAmount);
                gradientLabel7.Text = string.Format($"Driver: {driver}  -  {taxYear} Form 1099-NEC Amount:  $ {totalSettlements:#,##0}.00");
                string settleStateLoc = Path.Combine(Helper.doc_Destination, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, settleStateName);
                // The target folder is created first so the FTP download has somewhere to place
                // the file.
                if (!Directory.Exists(new FileInfo(settleStateLoc).DirectoryName))
                {
                    Directory.CreateDirectory(new FileInfo(settleStateLoc).DirectoryName);
                }
                if (!File.Exists(settleStateLoc))
                {
                    new ftp_Download_Doc(settleStateName, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS);
                }
                // Checked again after the download attempt; if the file still is not there the
                // viewer is emptied and hidden.
                if (File.Exists(settleStateLoc))
                {
                    pdfDocumentView1.Load(settleStateLoc);
                    pdfDocumentView1.Visible = true;
                    pdfDocumentView1.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitWidth;
                }
                else
                {
                    pdfDocumentView1.Unload();
                    pdfDocumentView1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Fills the fourth grid with the 1099 PDFs already created for the year, one row per file
        /// whose driver number matches a known driver.
        /// </summary>
        private void getAllPrepared1099(string taxYear)
        {
            // The parameter hides the static taxYear; a four-character year keeps only its last
            // two characters, which is the form used in the file names.
            taxYear = taxYear.Length == 4 ? taxYear.Substring(2) : taxYear;
            string path1099 = Helper.doc_Destination + @"/1018/1099/";
            if (!System.IO.Directory.Exists(path1099))
            {
                System.IO.Directory.CreateDirectory(path1099);
            }
            //with dept number
            string pattern1099 = "1099_NEC_1001_" + taxYear + "*.pdf";
            // File names are split on underscores and the fifth part is the driver number, so
            // "1099_NEC_1001_YY_D12_extra.pdf" yields D12; names with fewer than five parts or an
            // unknown driver are skipped.
            var sum1099s = Directory.GetFiles(path1099, pattern1099)
                .Select(Dr => new { Dr, nameParts = new FileInfo(Dr).Name.Split('_') })
                .Where(a => a.nameParts.Length > 4)
                .Select(a => new { a, driverNum = a.nameParts[4] })
                .Select(a => new { a, driverInfo = Helper.master_DriverList.Where(drv => drv.DriverNumber == a.driverNum).FirstOrDefault() })
                .Where(a => a.driverInfo != null)
                .Select(a => new { Driver = a.a.driverNum, DriverName = a.driverInfo.FullName, Action = "<Send Email>", TaxDoc = a.a.a.Dr, Email = a.driverInfo.EmailAddress })
                .ToList();       

            sfDataGrid4.DataSource = sum1099s;

            if (sfDataGrid4.Columns.Count > 2)
            {
                sfDataGrid4.Columns["TaxDoc"].Visible = false;
                sfDataGrid4.Columns["Email"].Visible = false;
                // Widths are 70 percent less 3, 10 and 20 percent of the grid width in integer
                // arithmetic; at 475 pixels that is 329, 47 and 95.
                sfDataGrid4.Columns["DriverName"].Width = (sfDataGrid4.Width * 7 / 10) - 3;
                sfDataGrid4.Columns["Driver"].Width = (sfDataGrid4.Width) / 10;
                sfDataGrid4.Columns["Action"].Width = (sfDataGrid4.Width * 2) / 10;
                sfDataGrid4.Columns["DriverName"].HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.inputs_BackColor, appColors.lightLightGray);
                sfDataGrid4.Columns["Driver"].HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.inputs_BackColor, appColors.lightLightGray);
                sfDataGrid4.Columns["Action"].HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.inputs_BackColor, appColors.lightLightGray);
                sfDataGrid4.Columns["DriverName"].HeaderStyle.Font.Bold = true;
                sfDataGrid4.Columns["Driver"].HeaderStyle.Font.Bold = true;
                sfDataGrid4.Columns["Action"].HeaderStyle.Font.Bold = true;
                sfDataGrid4.Columns["DriverName"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;
                sfDataGrid4.Columns["Driver"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;
                sfDataGrid4.Columns["Action"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGrid4.Columns["DriverName"].HeaderText = "Driver Name";
            }
        }
        /// <summary>
        /// Makes one 1099 for the row selected in the totals grid, only when the terms box is
        /// checked and that row has a driver number; the finished 1099 grid is refreshed in every
        /// case.
        /// </summary>
        private void buttonCreate1099_Click(object sender, EventArgs e)
        {
            string taxYear = comboBox1.Text;
            // SelectedItem is one of the anonymous Driver and Amount objects from the load
            // handler, read through dynamic members.
            dynamic driver = sfDataGrid2.SelectedItem;

            if (checkBoxAcceptTerms.Checked && !string.IsNullOrWhiteSpace(driver?.Driver))
            {
                //make 1099
                string master1099Doc = Helper.doc_Destination + @"/1029/1099-NEC Template.pdf";
                string new1099Loc = Helper.doc_Destination + @"/1018/1099/";

                string agent_Name = "";

                string _driver_Num = driver.Driver.ToString();

                // Rounds to whole dollars with .NET's default midpoint rule, so 1234.5 becomes
                // 1234 and 1235.5 becomes 1236; an amount that will not parse gives 0.
                double amount = Math.Round((double.TryParse(driver.Amount.ToString(), out double amountFigure) ? amountFigure : 0), 0);

                // A driver missing from Helper.master_DriverList gets no 1099, as everything below
                // depends on his SSN, address and name.
                Drivers driverInfo = Helper.master_DriverList.Where(a => a.DriverNumber == _driver_Num).FirstOrDefault();

                if (driverInfo != null)
                {
                    Create1099.Create1099_Inputs inputs1099 = new Create1099.Create1099_Inputs
                    {
                        companyName = Helper.carrier.companyName,
                        companyAddress = Helper.carrier.carrEx.compAddressFull,
                        companyEIN = Helper.carrier.carrEx.compEIN,
                        companyEmail = Helper.carrier.carrEx.compEmail,
                        payeeEmail = "",
                        payeeID = _driver_Num,
                        payeeSSN_EIN = driverInfo.SSN,
                        payeeAddress = driverInfo.AddressSingleLine,
                        payeeDollars = amount,
                        payeeName = driverInfo.FullName,
                        taxYear = taxYear,
                        payeeDept = "1001"
                    };

                    // When editing is on, the user is asked in turn for amount, SSN, address and
                    // name; cancelling a prompt keeps the value already in inputs1099.
                    if (checkBoxEdit1099Amount.Checked)
                    {
                        string inputValue = amount.ToString("$ #,##0.00");
                        if (invoices.InputBox("1099 Adjusted Amount", "Enter Adjusted Amount", ref inputValue, 0) == DialogResult.OK)
                        {
                            // The dollar sign is removed and the rest parsed with the current
                            // culture's thousands separators, so "$ 1,234.00" gives 1234; text
                            // that will not parse falls back to the rounded amount.
                            inputs1099.payeeDollars = double.TryParse(inputValue.Replace("$", "").Trim(), out double parsedDollars) ? parsedDollars : amount;
                        }
                        inputValue = inputs1099.payeeSSN_EIN;
                        if (invoices.InputBox("1099 Social Security  Number", "Enter Social Security Number", ref inputValue, 0) == DialogResult.OK)
                        {
                            inputs1099.payeeSSN_EIN = formatMy.ssnFormat(inputValue);
                        }
                        inputValue = inputs1099.payeeAddress;
                        if (invoices.InputBox("1099 Address", "Enter Full Address", ref inputValue, 0) == DialogResult.OK)
                        {
                            string formattedAddress = inputValue.ToUpper();
                            // An address with exactly four comma-separated parts, like "1 MAIN ST,
                            // TOWN, TX, 75001", is kept upper-cased; any other shape is passed to
                            // easy_address.address_find and its second item is used.
                            if (inputValue.Split(",".ToCharArray()).Length != 4)
                            {
                                formattedAddress = easy_address.address_find(inputValue).Item2;
                            }
                            inputs1099.payeeAddress = formattedAddress;
                        }
                        inputValue = inputs1099.payeeName;
                        if (invoices.InputBox("1099 Full Name", "Enter Full Name", ref inputValue, 0) == DialogResult.OK)
                        {
                            inputs1099.payeeName = inputValue.ToUpper();
                        }
                    }

                    //settlement statements:
                    //as list of strings incl driver 1007
                    // The grid is filtered to the selected driver here, as a click on his row
                    // filters it, so a row chosen by keyboard gets only his own statements.
                    runFilterYearToDateEqualsOrContains(_driver_Num, sfDataGrid1, "Equals");
                    // Read after the filter above, so only the selected driver's settlement rows
                    // are taken.
                    List<DriverYTD> Driver_settlementRecords = sfDataGrid1.View.Records
                        .Select(dr => (DriverYTD)dr.Data).ToList();

                    List<string> settleStatements = new List<string>();
                    foreach (DriverYTD Driver_settlementRecord in Driver_settlementRecords)
                    {
                        // Each path is added to the list whether or not the download brought the
                        // file.
                        string _settleLocation = Path.Combine(Helper.doc_Destination, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, Driver_settlementRecord.SettleDocName);
                        if (!File.Exists(_settleLocation))
                        {
                            new ftp_Download_Doc(Driver_settlementRecord.SettleDocName, Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS);
                        }
                        settleStatements.Add(_settleLocation);
                    }
                    //add settlement statements
                    inputs1099.SettlementStatements = settleStatements;

                    //add expenses
                    if (checkBoxIncludeExpenses.Checked)
                    {
                        // The two include flags are only ever set to true here; an unchecked box
                        // leaves them as Create1099_Inputs sets them.
                        inputs1099.IncludeExpenses = true;
                    }

                    //add Settlements
                    if (checkBoxIncludeSettlements.Checked)
                    {
                        inputs1099.IncludeSettlements = true;
                    }


                    // The expense rows are built for the selected driver as a click on his row
                    // builds them, so the rows of a driver clicked before are not used.
                    inputs1099.AnnualExpenses = annualExpensesOf(_driver_Num);

                    // With editing on, the amount prompt appears again after the statements and
                    // expense rows are attached, and an OK answer sets payeeDollars once more.
                    if (checkBoxEdit1099Amount.Checked)
                    {
                        string inputValue = amount.ToString("$ #,##0.00");
                        if (invoices.InputBox("1099 Adjusted Amount", "Enter Adjusted Amount", ref inputValue, 0) == DialogResult.OK)
                        {
                            inputs1099.payeeDollars = double.TryParse(inputValue.Replace("$", "").Trim(), out double parsedDollars) ? parsedDollars : amount;
                        }
                    }

                    //invoke 1099 creation 
                    new Create1099(inputs1099, master1099Doc, new1099Loc, "NEC", agent_Name);
                }
            }

            //Refresh Grid
            getAllPrepared1099(taxYear);
        }

        /// <summary>
        /// Writes List1099 as one tab-separated line per driver, replacing the file each time, then
        /// opens it; a line reads like "D12, name, address, SSN, $ 1,234.00" with tabs between the
        /// fields.
        /// </summary>
        private void buttonViewAllInfo_Click(object sender, EventArgs e)
        {
            string path = @"C:/TalneVik/Carriers/Carriers/" + Helper.carrier.MC + @"/1018/1099/" + @"1099_Summary.txt";
            if (!Directory.Exists(new FileInfo(path).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(path).DirectoryName);
            }
            List<string> strMessage = List1099.Select(str => string.Format("{0}\t{1}\t{2}\t{3}\t{4:$ #,##0.00}", str.NumberID, str.FullName, str.Address, str.SSN, str.Amount)).ToList();
            File.WriteAllText(path, string.Join("\n", strMessage.ToArray()));
            Helper.openItem(path);
        }

        /// <summary>
        /// The instructions box lies over the grids, so checking the box uncovers them and
        /// unchecking covers them again.
        /// </summary>
        private void checkBoxAcceptTerms_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAcceptTerms.Checked)
            {
                richTextBox1.Visible = false;
            }
            else
            {
                richTextBox1.Visible = true;
            }
        }

        /// <summary>
        /// One tblYTD row as loaded by the settlement query; the settlement grid's columns and the
        /// per-driver sums are built from these properties.
        /// </summary>
        public class DriverYTD
        {
            public int YTDID { get; set; }
            public string staffID { get; set; }
            public string Dept { get; set; }
            public string Category { get; set; }
            public double YTDAmount { get; set; }
            public double YTDNetPayable { get; set; }
            public DateTime dateAdjusted { get; set; }
            public string MC_Number { get; set; }
            public string SettleDocName { get; set; }
            /// <summary>
            /// Lists the display names of blank fields, one per line; the number and date fields
            /// always produce text, so only the string properties can ever be listed.
            /// </summary>
            public string isMissing
            {
                get
                {
                    List<string> missingFields = new List<string>();
                    if (string.IsNullOrWhiteSpace(YTDID.ToString())) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("YTDID") ?? ""); }
                    if (string.IsNullOrWhiteSpace(staffID)) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("staffID") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Dept)) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("Dept") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Category)) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("Category") ?? ""); }
                    if (string.IsNullOrWhiteSpace(YTDAmount.ToString())) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("YTDAmount") ?? ""); }
                    if (string.IsNullOrWhiteSpace(YTDNetPayable.ToString())) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("YTDNetPayable") ?? ""); }
                    if (string.IsNullOrWhiteSpace(dateAdjusted.ToString())) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("dateAdjusted") ?? ""); }
                    if (string.IsNullOrWhiteSpace(MC_Number)) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("MC_Number") ?? ""); }
                    if (string.IsNullOrWhiteSpace(SettleDocName)) { missingFields.Add(ELNEBEX.BusinessLogic.formats.format.ReplaceCamelCaseUnderScoreWithSpace("SettleDocName") ?? ""); }
                    return string.Join("\n", missingFields);
                }
            }
            /// <summary>
            /// Reads or writes a property by name through reflection; a name with no matching
            /// public property makes GetProperty return null and the access throws.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }
        /// <summary>
        /// One line of the 1099 summary: driver number, amount from the settlement total and name,
        /// SSN and address from tblDrivers.
        /// </summary>
        public class Summary1099
        {
            public string NumberID { get; set; }
            public double Amount { get; set; }
            public string FullName { get; set; }
            public string SSN { get; set; }
            public string Address { get; set; }
        }
    }
}
