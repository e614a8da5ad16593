/*
 * Loads the settlements form and runs the click handler that toggles selection on the driver's
 * loads and expenses, plus two helpers for settle rules and action-column styling. On load, it
 * refreshes the master driver, dispatcher, owner and truck tables and binds copies of them to the
 * three combo boxes. A BackgroundWorker then runs three carrier-scoped queries: driver-truck-owner
 * combinations, unsettled load totals per driver, and unsettled expense totals. Its completion
 * handler binds and styles the grids while Load pumps messages until the worker stops. After that,
 * three tasks start without being awaited; they fill all_loads_now and Helper.settlements_master_*
 * and Helper.master_StatementDocuments, and process recurring expenses. The Select header labels
 * overlay the grids' Select columns and share one click handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using ELNEBEX.BusinessLogic.settlements;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : MetroForm
    {
        #region Form Load
        // Event handler for form load event
        private void frmSettlementsNew_Load(object sender, EventArgs e)
        {
            // Set up autoComplete for Driver
            Helper.SetupDriverAutoComplete(txtSettleDriver2, autoCompleteSettlementsDriver);

            // Adjust the top position of the buttonAddFuelTransactions
            buttonAddFuelTransactions.Top = 30;

            // Create year list for settled dates
            string yearList = $"{DateTime.Today.AddYears(-4):yyyy}','{DateTime.Today.AddYears(-3):yyyy}','{DateTime.Today.AddYears(-2):yyyy}','{DateTime.Today.AddYears(-1):yyyy}','{DateTime.Today:yyyy}";

            // Construct SQL query to retrieve driver settle data
            string driverSettleData = $"" +
                $"SELECT LoadDriver1,COUNT(LoadAmount) AS Load_Count,ROUND(SUM(LoadAmount),2) AS Load_Amount,ROUND(SUM(LoadDetention),2) AS Detention,ROUND(SUM(LoadTONU),2) AS TONU, " +
                $"ROUND(SUM(LoadOther1),2) AS Other,ROUND(SUM(LoadInvoiceAmount),2) AS Invoiced,COUNT(LoadInvoiceDate) AS Invoice_Count,ROUND(SUM(LoadFactoredAmount),2) AS Factored,COUNT(LoadFactoredDate) AS Factored_Count,ROUND(SUM(LoadFactoredAmountReceipt + LoadFactoredAmountFee),2) AS Factor_Receipts,COUNT(LoadFactoredAmountReceiptDate) AS Factored_Receipt_Count,ROUND(SUM(IFNULL(LoadBrokerAmountReceipt,0)),2) AS Broker_Receipts,COUNT(LoadBrokerAmountReceiptDate) AS Broker_Receipt_Count,(SELECT tble.LoadDriver1SettleDate FROM (SELECT ROUND(SUM(LoadAmount),2) AS Amount,COUNT(LoadAmount) AS Load_Count,LoadDriver1,LoadDriver1SettleDate FROM (SELECT LoadAmount,LoadDriver1,LoadDriver1SettleDate,CONCAT(LoadDriver1," +
                $"LoadDriver1SettleDate) AS Keyy FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadDriver1SettleDate IS NOT NULL AND LOWER(LoadDriver1SettleAddress) LIKE '%.pdf' AND YEAR(LoadDate) IN ('{yearList}')) AS tbl GROUP BY Keyy) " +
                $"AS tble WHERE tble.LoadDriver1 = tblLoads1.LoadDriver1 ORDER BY tble.LoadDriver1SettleDate DESC LIMIT 1) AS Last_Settled FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}' AND " +
                $"LoadDriver1SettleDate IS NULL AND Cancelled IS NULL AND RateConfirmation = 'Confirmation' AND BOL = 'BOL' GROUP BY LoadDriver1 ORDER BY Last_Settled DESC";


            // Construct SQL query to retrieve driver settle expenses
            string driverSettleExpensesSQL = $"SELECT *,ListItem FROM (SELECT DriverID AS Driver,ROUND(SUM(IFNULL(dExpenseAmount,0)),2) AS Expense_Amount," +
                $"ROUND(SUM(IFNULL(dExpenseAmountRefundable,0)),2) AS Expense_Refund,dSelectExpenseType AS Expense,CONCAT(DriverID,ChartOfAccNumber) AS Keyy,ChartOfAccNumber AS COA FROM tblExpenseForm WHERE " +
                $"MC_Number = '{Helper.carrier.Item1}' AND SettleDocNameString IS NULL AND YEAR(dExpenseDate) IN('{yearList}') GROUP BY CONCAT(DriverID,ChartOfAccNumber)) AS tbl " +
                $"LEFT JOIN (SELECT ListItem, LEFT(ListItem, POSITION(' ' IN ListItem)) AS Acc " +
                $"FROM tblListItems WHERE Category = 'ChartOfAccounts') AS tblList ON tbl.COA = tblList.Acc";

            // The three result tables start empty so the completion handler still has tables to
            // bind if a query in DoWork throws, since RunWorkerCompleted is raised either way.
            // Both queries above filter by yearList, whose inner quotes combine with the outer
            // ones into five quoted years, the current one and the four before it.
            DataTable settlePending = new DataTable();
            DataTable settlePendingExpenses = new DataTable();
            DataTable setupMissingDT = new DataTable();

            // Returns one row per driver and truck pair among drivers whose DriverPayPercent is
            // below 1. Owner is looked up from tblTrucks by truck number, and Owner_Name from
            // tblOwners by that Owner value. A blank Owner is what later turns a row orange.
            string setupMissing =
                $"SELECT LoadDriver1,LoadTruck,(SELECT OwnerID FROM tblTrucks WHERE TrMC = '{Helper.carrier.Item1}' AND TrNumber = LoadTruck LIMIT 1) AS Owner,(SELECT CONCAT_WS(' ',sFirstName,sLastName) FROM tblOwners WHERE " +
                $"MC_Number = '{Helper.carrier.Item1}' AND sStaffNumber = Owner LIMIT 1) AS Owner_Name,COUNT(LoadNumber) AS Load_Count,ROUND(SUM(IFNULL(LoadAmount,0)),2) AS Load_Amount FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}'" +
                $" AND LoadDriver1 IN(SELECT DriverNumber FROM tblDrivers "+
                $" WHERE MC_Number = '{Helper.carrier.Item1}' AND DriverPayPercent < 1) GROUP BY LoadDriver1,LoadTruck ORDER BY Owner ASC"; 

            // These refreshes must run before the Copy calls below, which read the Helper.master_*
            // tables they fill.
            DataAccess.getData.get_trucks();
            DataAccess.getData.get_owners();
            DataAccess.getData.get_drivers();
            DataAccess.getData.get_dispatchers();

            DataTable dt_dispatchers;
            DataTable dt_drivers;
            DataTable dt_owners;

            // Copies are bound so that the display columns added below and the combo bindings
            // don't change the shared master tables.
            dt_drivers = Helper.master_Drivers.Copy();
            dt_dispatchers = Helper.master_Dispatchers.Copy();
            dt_owners = Helper.master_Owners.Copy();

            // The expression column builds text such as "number - full name" for DisplayMember.
            // The Contains check keeps it from being added twice if the copied table already
            // carries it. A table with no columns, as after an empty load, is neither extended nor
            // bound.
            if ((dt_drivers.Columns.Count > 0) && (!dt_drivers.Columns.Contains("DriverDisplay"))) { dt_drivers.Columns.Add("DriverDisplay",typeof(string),"DriverNumber + ' - ' + FullName"); }
            if (dt_drivers.Columns.Count > 0) { cmbSettleDriver.DataSource = dt_drivers; cmbSettleDriver.DisplayMember = "DriverDisplay"; cmbSettleDriver.ValueMember = "DriverNumber"; }

            // Dispatchers and owners follow the same pattern, keyed by sStaffNumber and labelled
            // with first and last name.
            if ((dt_dispatchers.Columns.Count > 0) && (!dt_dispatchers.Columns.Contains("DispatcherDisplay"))) { dt_dispatchers.Columns.Add("DispatcherDisplay", typeof(string), "sStaffNumber + ' - ' + sFirstName + ' ' + sLastName"); }
            if (dt_dispatchers.Columns.Count > 0) { cmbSettleDispatcher.DataSource = dt_dispatchers; cmbSettleDispatcher.DisplayMember = "DispatcherDisplay"; cmbSettleDispatcher.ValueMember = "sStaffNumber"; }

            if ((dt_owners.Columns.Count > 0) && (!dt_owners.Columns.Contains("OwnerDisplay"))) { dt_owners.Columns.Add("OwnerDisplay", typeof(string), "sStaffNumber + ' - ' + sFirstName + ' ' + sLastName"); }
            if (dt_owners.Columns.Count > 0) { cmbSettleOwner.DataSource = dt_owners; cmbSettleOwner.DisplayMember = "OwnerDisplay"; cmbSettleOwner.ValueMember = "sStaffNumber"; }

            // The queries run off the UI thread, but the while loop after RunWorkerAsync holds
            // Load until the worker has finished.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, ee) =>
            {
                setupMissingDT = DataAccess.getData.get_dt(setupMissing);
                settlePending = DataAccess.getData.get_dt(driverSettleData);
                settlePendingExpenses = DataAccess.getData.get_dt(driverSettleExpensesSQL);
                // The unsettled expense totals are also kept in dt_ReportExpenseHolder for use
                // outside this method.
                dt_ReportExpenseHolder = settlePendingExpenses;
            };
            // Runs on the UI thread that started the worker, which is why grid binding and styling
            // happen here and not in DoWork.
            bw.RunWorkerCompleted += (s, ee) =>
            {
                dgvDriverTruckOwnerCombinations.DataSource = setupMissingDT;

                DataGridView dgvTruckOwners = dgvDriverTruckOwnerCombinations;
                dgvTruckOwners.Width = 650;
                dgvTruckOwners.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvTruckOwners.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                dgvTruckOwners.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;

                if (dgvTruckOwners.Columns.Contains("Owner_Name"))
                {
                    // Fill weights are relative. With the default 100 for Owner, the weights sum
                    // to 900, so Owner_Name gets about 325/900, roughly 36% of the 650-pixel grid.
                    dgvTruckOwners.Columns["Owner_Name"].FillWeight = 325.00F;
                    dgvTruckOwners.Columns["Owner_Name"].HeaderText = "Owner Name";
                }

                if (dgvTruckOwners.Columns.Contains("LoadDriver1")) 
                {
                    dgvTruckOwners.Columns["LoadDriver1"].FillWeight = 100.00F;
                    dgvTruckOwners.Columns["LoadDriver1"].HeaderText = "Driver";
                }

                if (dgvTruckOwners.Columns.Contains("LoadTruck"))
                {
                    dgvTruckOwners.Columns["LoadTruck"].FillWeight = 100.00F;
                    dgvTruckOwners.Columns["LoadTruck"].HeaderText = "Truck";
                }

                if (dgvTruckOwners.Columns.Contains("Load_Amount"))
                {
                    dgvTruckOwners.Columns["Load_Amount"].FillWeight = 175.00F;
                    dgvTruckOwners.Columns["Load_Amount"].HeaderText = "Load Amount";
                    dgvTruckOwners.Columns["Load_Amount"].DefaultCellStyle.Format = "C2";
                    dgvTruckOwners.Columns["Load_Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvTruckOwners.Columns["Load_Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                if (dgvTruckOwners.Columns.Contains("Load_Amount"))
                {
                    dgvTruckOwners.Columns["Load_Count"].FillWeight = 100.00F;
                    dgvTruckOwners.Columns["Load_Count"].HeaderText = "Load Count";
                    dgvTruckOwners.Columns["Load_Count"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvTruckOwners.Columns["Load_Count"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Collects distinct trucks that have a row with a blank Owner. Values are trimmed,
                // so "T5" and "T5 " count once, and two drivers on truck T5 still add only one
                // truck.
                List<string> list_trucksNeeded = new List<string>();

                foreach (DataGridViewRow dgr in dgvTruckOwners.Rows)
                {
                    // The new-row placeholder is skipped because it holds no data.
                    // AllowUserToAddRows is only turned off after this loop.
                    if ((!dgr.IsNewRow) && (string.IsNullOrWhiteSpace(dgr.Cells["Owner"].Value.ToString())))
                    {
                        dgr.DefaultCellStyle.BackColor = Color.Orange;
                        if (!list_trucksNeeded.Contains(dgr.Cells["LoadTruck"].Value.ToString().Trim()))
                        {
                            list_trucksNeeded.Add(dgr.Cells["LoadTruck"].Value.ToString().Trim());
                        }
                    }
                }

                string strLabel = "Driver - Truck - Owner Combinations";

                // One truck gives the singular wording, two or more give the count with plural
                // wording, and zero leaves the plain title.
                if (list_trucksNeeded.Count == 1)
                {
                    strLabel += ": 1 Truck Needs An Owner To Be Setup";
                }
                else
                    if (list_trucksNeeded.Count > 1)
                    {
                        strLabel += $": {list_trucksNeeded.Count} Trucks Need Owners To Be Setup";
                    }

                dgvTruckOwners.AllowUserToAddRows = false;
                dgvTruckOwners.ReadOnly = true;
                labelDriverTruckOwnerCombinations.Text = strLabel;

                // Only styling is applied to the expense grid here; the pending settlements grid
                // below is the one bound to settlePending.
                DataGridView dgvDriverPending = dgvDriverPendingSettlementsExpense;
                dgvDriverPending.EnableHeadersVisualStyles = false;
                dgvDriverPending.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvDriverPending.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                dgvDriverPending.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;

                dgvDriverPendingSettlements.DataSource = settlePending;
                dgvDriverPendingSettlements.EnableHeadersVisualStyles = false;
                dgvDriverPendingSettlements.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvDriverPendingSettlements.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                dgvDriverPendingSettlements.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;

                // Chained assignment applies the same no-add and read-only settings to both grids
                // at once.
                dgvDriverPendingSettlements.AllowUserToAddRows = dgvDriverPendingSettlementsExpense.AllowUserToAddRows = false;
                dgvDriverPendingSettlements.ReadOnly = dgvDriverPendingSettlementsExpense.ReadOnly = true;

                // These money columns don't contain "Amount" in their names, so they are listed
                // explicitly to get currency formatting.
                List<string> amount_count = "Detention,TONU,Other,Invoiced,Factored,Factor_Receipts,Broker_Receipts".Split(',').ToList();

                // Format header text and styles
                foreach (DataGridViewColumn dc in dgvDriverPendingSettlements.Columns)
                {
                    // Headers come from the SQL aliases with underscores turned into spaces, so
                    // Factored_Receipt_Count becomes "Factored Receipt Count". Only LoadDriver1 is
                    // renamed outright.
                    dc.HeaderText = dc.Name.Replace("_", " ");
                    if (dc.Name == "LoadDriver1")
                    {
                        dc.HeaderText = "Driver";
                    }

                    // The name match is case-sensitive. Count columns such as Load_Count are
                    // centered, while Load_Amount and the listed columns are right-aligned with
                    // two-decimal currency.
                    if (dc.Name.Contains("Count"))
                    {
                        dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    if (dc.Name.Contains("Amount") || amount_count.Contains(dc.Name))
                    {
                        dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dc.DefaultCellStyle.Format = "C2";
                        dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            };
            // The loop pumps window messages while Load waits, which also lets the posted
            // completion handler run. The code after it therefore sees the grids already bound.
            bw.RunWorkerAsync();
            while (bw.IsBusy) {Application.DoEvents();}

            // Set initial properties and anchors for UI elements
            tabControlSettlementsNew.Top = 1;
            // Anchoring on all four sides makes the tab control resize with the form.
            tabControlSettlementsNew.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            // These tasks are started without being awaited and in no set order. all_loads_now and
            // the Helper.settlements_master_* tables are only filled once this task completes, so
            // code reading them earlier can find old or empty values.
            Task.Factory.StartNew(
                delegate ()
                {
                    all_loads_now = DataAccess.getData.get_dt("SELECT LoadNumber,LoadTruck,LoadDate,LoadDriver1SettleAddress FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' ORDER BY LoadDate DESC,LoadTime DESC");
                    // get_loads is called after all_loads_now is assigned, within the same task.
                    DataAccess.getData.get_loads();

                    DataTable dt = DataAccess.getData.get_dt("SELECT * FROM tblListItems WHERE Category IN('PaymentFeeOption','PaymentOption')");
                    Helper.settlements_master_BankList = DataAccess.getData.get_dt($"SELECT * FROM tblBankSettings WHERE MC_Number = '{Helper.carrier.Item1}'");
                    // One query fetches both categories. Each DataView then filters by Category
                    // and sorts by ListItem, and ToTable turns the view into its own table.
                    Helper.settlements_master_FeeOptions = new DataView(dt, "Category = 'PaymentFeeOption'", "ListItem ASC", DataViewRowState.CurrentRows).ToTable();
                    Helper.settlements_master_PaymentMethods = new DataView(dt, "Category = 'PaymentOption'", "ListItem ASC", DataViewRowState.CurrentRows).ToTable();
                }
                );

            Task.Factory.StartNew(
                delegate ()
                {
                    // Recurring expenses are processed concurrently with the other two tasks, with
                    // nothing here waiting for the result.
                    newSettleDriver.processRecurringExpensesOnDueDate();
                }
                );

            Task.Factory.StartNew(
                delegate ()
                {
                    // Statement document metadata is limited to this carrier and the listed
                    // Doc_Dept codes and is stored in a shared Helper table.
                    Helper.master_StatementDocuments = DataAccess.getData.get_dt("SELECT " + Helper.masterSelectDocumentMetadata + " FROM tblTestDocs WHERE Doc_MC= '" + Helper.carrier.Item1 + "' AND Doc_Dept IN('1007','1009','1011','1013','1015')");
                }
                );


            // Hide settlement controls if not applicable
            if (!frmSettlementsNew.isDriverSettlement) { showOrHideControlsDriverSettle(false); }
            // The settlement-type flags are static on the form class, so they are read as set
            // before this form loaded. A false flag hides that section's controls.
            if (!frmSettlementsNew.isDispatcherSettlement) { showOrHideControlsDispatcherSettle(false); }
            if (!frmSettlementsNew.isOwnerSettlement) { showOrHideControlsOwnerSettle(false); }

            // Set text for delete buttons
            btnDriverSettleDelete2.Text = "Delete Selected Statement";
            // All three delete buttons get the same caption.
            btnOwnerSettlementDelete.Text = "Delete Selected Statement";
            btnDispatcherSettleDelete.Text = "Delete Selected Statement";

            // Set up label for selecting loads and expenses
            labelSelectLoads.AutoSize = false;
            // The labels sit over the Select column headers of the two grids, starting blank and
            // transparent. They take a size only when a Select column exists; otherwise they keep
            // their designer size.
            labelSelectLoads.Text = "";
            labelSelectLoads.Location = driverSettleLoads.Location;
            if (driverSettleLoads.Columns.Contains("Select")) { labelSelectLoads.Size = driverSettleLoads.Columns["Select"].HeaderCell.Size; }
            labelSelectLoads.BackColor = Color.Transparent;

            labelSelectExpenses.AutoSize = false;
            labelSelectExpenses.Text = "";
            labelSelectExpenses.Location = driverSettleExpenses.Location;
            if (driverSettleExpenses.Columns.Contains("Select")) { labelSelectExpenses.Size = driverSettleExpenses.Columns["Select"].HeaderCell.Size; }
            labelSelectExpenses.BackColor = Color.Transparent;

            // Attach click event handlers to labels
            labelSelectLoads.Click += LabelSelectLoads_Click;
            // Both labels share one handler, which tells them apart by the sender's Name.
            labelSelectExpenses.Click += LabelSelectLoads_Click;
        }
        #endregion

        #region Get Loads and Expenses
        // Event handler for label click event
        private void LabelSelectLoads_Click(object sender, EventArgs e)
        {
            // Check if data is being updated or retrieved
            if (isUpdatingOrGettingData)
            {
                // Clicks are ignored while a load or update is running, so selection can't change
                // mid-refresh.
                return;
            }

            // Loop through driver's settle loads
            if (driverSettle.Loads != null && ((Label)sender).Name == "labelSelectLoads")
            {
                // loadsSelectCounter counts only load-label clicks; expense-label clicks don't
                // change it.
                loadsSelectCounter++;
                // anyCheck is true if any load is selected and is then negated, so the click
                // clears all when at least one is selected and selects all when none are. With 3
                // of 5 selected, all 5 become unselected; with 0 of 5, all 5 become selected.
                bool anyCheck = (driverSettle.Loads.Where(a => a.Select)?.FirstOrDefault()?.Select ?? false);
                anyCheck = !anyCheck;
                foreach (newSettleDriver.driverSettleLoads loads in driverSettle.Loads) { loads.Select = anyCheck; }
            }

            // Loop through driver's expenses
            if (driverSettle.Expenses != null && ((Label)sender).Name == "labelSelectExpenses")
            {
                // Expenses use the same toggle rule. The ?. after Where only matters for
                // FirstOrDefault, which returns null when nothing is selected.
                bool anyCheck = (driverSettle.Expenses.Where(a => a.Select)?.FirstOrDefault()?.Select ?? false);
                anyCheck = !anyCheck;
                foreach (newSettleDriver.driverSettleExpenses exp in driverSettle.Expenses) { exp.Select = anyCheck; }
            }

            // Update label colors and font
            labelSelectExpenses.Location = driverSettleExpenses.Location;
            labelSelectLoads.Location = driverSettleLoads.Location;
            labelSelectExpenses.BackColor = labelSelectLoads.BackColor = appColors.lightNavy2;
            labelSelectExpenses.ForeColor = labelSelectLoads.ForeColor = appColors.lightLightGrayText;
            labelSelectExpenses.Text = labelSelectLoads.Text = "Select";
            labelSelectExpenses.Font = labelSelectLoads.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
            labelSelectExpenses.TextAlign = labelSelectLoads.TextAlign = ContentAlignment.MiddleCenter;

            // Get loads on hold
            getLoadsOnHoldNow();

            // Color code selected data
            color_code_selection(driverSettleLoads, driverSettleExpenses);

            // Update settlement summary and clear selection
            dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
            // The summary is rebound after the selection, on-hold and color steps so it reflects
            // them. ClearSelection leaves no row highlighted.
            dgvDriverSettleSummary.ClearSelection();
        }
        #endregion

        /// <summary>
        /// Returns true for a null list. Otherwise it returns false when the carrier's
        /// invoiceBeforeSettle is "yes" in any letter case and no entry for this load has a
        /// non-blank invoiceNumber, or when factorBeforeSettle is "yes" and no entry has a
        /// factorReceipt above zero. A load missing from a non-null list fails any rule that is on;
        /// with both rules off, the result is always true.
        /// </summary>
        public static bool okay_to_settle(string load_number, List<newSettleDriver.doNotSettle> do_not_settle_list)
        {
            bool okay = true;

            if (do_not_settle_list != null)
            {
                bool has_invoice = (do_not_settle_list.Where(a => (a.LoadNumber == load_number) && (!string.IsNullOrWhiteSpace(a.invoiceNumber))).Select(a => a).ToList()).Count > 0;
                bool has_factored = (do_not_settle_list.Where(a => (a.LoadNumber == load_number) && (a.factorReceipt > 0.00D)).Select(a => a).ToList()).Count > 0;

                // Example: invoiceBeforeSettle "Yes" and factorBeforeSettle "no", with one entry
                // holding an invoice number and a factorReceipt of 0, returns true. Changing
                // factorBeforeSettle to "YES" makes it false.
                if (((Helper.carrier.Item4.invoiceBeforeSettle.ToLower() == "yes") && (!has_invoice)) || ((Helper.carrier.Item4.factorBeforeSettle.ToLower() == "yes") && (!has_factored)))
                {
                    okay = false;
                }
            }
            return okay;
        }
       
        // Format DataGridView columns for click actions
        private void format_dgv_column_for_click_actions(DataGridViewColumn dc, Color foreColor, Color backColor)
        {
            // Check if the column name is in the list of non-visible columns
            if (universally_not_visible_list_of_columns.Contains(dc?.Name))
            {
                // Set various style properties for the column
                dc.HeaderText = "";
                // Only columns whose names are in universally_not_visible_list_of_columns are
                // restyled, with a blank header and dark red bold text on yellow.
                dc.DefaultCellStyle.Font = new Font(Helper.font_name_black, 8, FontStyle.Bold);
                dc.DefaultCellStyle.ForeColor = Color.DarkRed;
                dc.DefaultCellStyle.BackColor = Color.Yellow;
                dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Set minimum width based on the column name
                if (dc.Name == "Edit")
                {
                    // Each action column gets its own minimum width. Columns with other names in
                    // the list keep whatever minimum width they already had.
                    dc.MinimumWidth = 27;
                }
                if (dc.Name == "Add_New")
                {
                    dc.MinimumWidth = 40;
                }
                if (dc.Name == "Delete")
                {
                    dc.MinimumWidth = 35;
                }
                if (dc.Name == "View")
                {
                    dc.MinimumWidth = 30;
                }
                if (dc.Name == "ToOwner")
                {
                    dc.MinimumWidth = 40;
                }
            }
        }
    }
}
