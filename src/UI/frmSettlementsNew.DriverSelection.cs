/*
 * Runs the driver part of the settlements form. Clicking a pending-settlement row loads that
 * driver into the settlement inputs and filters a cached expense table into a side grid; clicking
 * its Last_Settled cell also opens the PDF recorded for that settlement. The Get button sets the
 * mode flags, loads the driver, shows active or inactive state and, in its finally block, calls
 * getLoadsOnHoldNow. That method deselects and colours loads that fail the carrier's invoice or
 * factor rules, and deselects expense rows whose account matches the exclude code. The two
 * checkbox handlers re-run that check, recolour the Select cells and rebind the summary grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using ELNEBEX.BusinessLogic.classes;
using System.Windows.Forms;
using Syncfusion.XlsIO;
using System.Reflection;
using ELNEBEX.BusinessLogic.settlements;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.formats;
using Assembly = System.Reflection.Assembly;
using Syncfusion.Windows.Forms.Tools;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.validate;
using System.Net.Http;
using Microsoft.Web.WebView2.WinForms;
using ELNEBEX.DataAccess;
using AuthorizeNet;
using Syncfusion.Data.Extensions;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew: Syncfusion.Windows.Forms.MetroForm
    {
        void dgvDriverPendingSettlements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = dgvDriverPendingSettlements;
            // Header cells have index -1 and the placeholder new row holds no driver, so both are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || grid.Rows[e.RowIndex].IsNewRow) return;
            var drNumber = grid["LoadDriver1", e.RowIndex].Value.ToString();

            // Setting the text box and calling its Leave handler directly, with null args, repeats
            // what happens when a user types the number and tabs out.
            txtSettleDriver2.Text = drNumber;
            isDriverNumberSummaryInfoPage = drNumber;
            txtSettleDriver2_Leave(txtSettleDriver2, null);

            // RowFilter keeps only this driver's rows, and ToTable gives the grid a new table, so
            // sorting or editing it leaves dt_ReportExpenseHolder as it was.
            dgvDriverPendingSettlementsExpense.DataSource = new System.Data.DataView(dt_ReportExpenseHolder,
            $"Driver = '{drNumber}'", "", DataViewRowState.CurrentRows).ToTable();

            // Columns in moneyFields get currency format along with any column whose name contains
            // "Amount"; only columns in infoFields stay visible.
            var moneyFields = "Detention,TONU,Other,Invoiced,Factored,Factor_Receipts,Broker_Receipts,Expense_Refund".Split(',').ToList();
            var infoFields = "Expense_Amount,Expense_Refund,Expense,ListItem".Split(',').ToList();

            dgvDriverPendingSettlementsExpense.RowHeadersWidth = 19;
            dgvDriverPendingSettlementsExpense.Height = 155;
            dgvDriverPendingSettlementsExpense.ClearSelection();

            var expenseAmounts = ((DataTable)dgvDriverPendingSettlementsExpense.DataSource).AsEnumerable()
                .Select(dr => Convert.ToDouble(dr["Expense_Amount"].ToString())).ToList();

            // Each column gets its underscores turned into spaces, is shown or hidden, and is
            // weighted by FillWeight. Example: amounts 10.5 and 20 give "Expense Description  $
            // 30.50" and "Expense Code (2)".
            foreach (DataGridViewColumn col in dgvDriverPendingSettlementsExpense.Columns)
            {
                col.HeaderText = col.Name.Replace("_", " ");
                if (infoFields.Contains(col.Name))
                {
                    col.Visible = true;
                    if (col.Name == "Expense_Amount") col.FillWeight = 35;
                    if (col.Name == "Expense_Refund") col.FillWeight = 35;
                    if (col.Name == "Expense")
                    {
                        col.FillWeight = 112;
                        col.HeaderText = "Expense Description  "+expenseAmounts.Sum().ToString("$ #,##0.00");
                    }
                    if (col.Name == "ListItem")
                    {
                        col.FillWeight = 142;
                        col.HeaderText = $"Expense Code ({expenseAmounts.Count})";
                    }
                }
                else col.Visible = false;
                // Alignment and format below apply whether or not the column is visible.
                if (col.Name == "LoadDriver1") col.HeaderText = "Driver";
                if (col.Name.Contains("Count"))
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // Expense_Amount matches through "Amount" and Expense_Refund through moneyFields,
                // so both show as C2 currency.
                if (col.Name.Contains("Amount") || moneyFields.Contains(col.Name))
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Format = "C2";
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            // Only a click on Last_Settled opens a document; other columns just refresh the side
            // grid.
            if (grid.Columns[e.ColumnIndex].Name == "Last_Settled")
            {
                var settle_date = grid["Last_Settled", e.RowIndex].Value.ToString();
                // Compares parsed dates rather than strings, so differing date text still matches;
                // a settle_date that does not parse makes DateTime.Parse throw as soon as a row
                // with this driver is tested.
                var docs = Helper.master_Loads.AsEnumerable().Where(a => !string.IsNullOrWhiteSpace(a["LoadDriver1SettleDate"].ToString()) && a["LoadDriver1"].ToString() == drNumber && DateTime.Parse(a["LoadDriver1SettleDate"].ToString()) == DateTime.Parse(settle_date) && a["LoadDriver1"].ToString() == drNumber).Select(a => a["LoadDriver1SettleAddress"].ToString()).ToList();
                // The .pdf check ignores case.
                docs = docs.Where(a => a.ToLower().EndsWith(".pdf")).ToList();
                // When the date parses, a match found in tblLoads1 for this carrier, driver and
                // date replaces the cached list with that row's address; with no match the cached
                // list stays.
                if (!string.IsNullOrWhiteSpace(settle_date) && DateTime.TryParse(settle_date, out DateTime stleDt))
                {
                    // Apostrophes in the driver number are doubled for the SQL literal, and the
                    // date is sent as yyyy-MM-dd.
                    var dt = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblLoads1 WHERE LoadThisCo = '"+Helper.carrier.Item1+"' AND LoadDriver1 = '" + drNumber.Replace("'", "''") + "' AND LoadDriver1SettleDate = '" + stleDt.ToString("yyyy-MM-dd") + "' AND LOWER(LoadDriver1SettleAddress) LIKE '%.pdf'");
                    if (dt.Rows.Count > 0)
                    {
                        docs = new List<string>() { dt.Rows[0]["LoadDriver1SettleAddress"].ToString() };
                    }
                }
                if (docs.Count > 0)
                {
                    // Only the first address is opened, trimmed, under the driver final settlement
                    // department.
                    var docName = docs[0].Trim();
                    var docNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
                    ManageDocuments.docViewerNewDoc(docName, docNumber, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "No", false, false, "");
                }
            }
        }

        /// <summary>
        /// Paints each Select cell green when its text is "True" and resets it to the grid default
        /// otherwise; only the cell style changes, so the orange row colour that getLoadsOnHoldNow
        /// sets stays visible.
        /// </summary>
        void color_code_selection(DataGridView loadsDGV, DataGridView expensesDGV)
        {
            Color selectCol = Color.Green;
            foreach (DataGridViewRow row in loadsDGV.Rows)
            {
                if (row.IsNewRow) continue;
                if (row.Cells["Select"].Value.ToString() == "True") row.Cells["Select"].Style.BackColor = selectCol; 
                else row.Cells["Select"].Style.BackColor = loadsDGV.DefaultCellStyle.BackColor;
            }
            foreach (DataGridViewRow row in expensesDGV.Rows)
            {
                if (row.IsNewRow) continue;
                if (row.Cells["Select"].Value.ToString() == "True") row.Cells["Select"].Style.BackColor = selectCol; 
                else row.Cells["Select"].Style.BackColor = expensesDGV.DefaultCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Every listed control takes hideControls as its Visible value, so true shows them and the
        /// default false hides them.
        /// </summary>
        void showOrHideControlsDriverSettle(bool hideControls = false)
        {
            var ctrols = new List<Control>() { lblNotesAddNew, lblDriverAdditionalInfoSettle, labelDriverSettleNetAfterFee, labelDriverSettleOtherInfo, groupBoxDateRangeDriver , groupBoxEditDriverPercentage , groupBoxDriverSettleMenu, driverSettleLoads, driverSettleExpenses, driverSettleNotes, driverSettleRecurringExpenses, driverSettleFuelCards, dgvDriverSettleSummary , driverSettleStatements, dgvTrucksInvolved, btnDeActivateDriver , lblRemoveLoadNotice , btnDriverSettleDelete2 , groupBoxAssignOwner, cmbViewMoreOrLessTables , btnViewMoreOrLessTables, labelSettleDriver};
            foreach (var c in ctrols) c.Visible = hideControls;

            // The override and not-yet-factored labels are only ever hidden here;
            // getLoadsOnHoldNow decides when override shows again.
            if (!hideControls) checkBoxOverride.Visible = labelNotYetFactored.Visible = hideControls;
            checkBoxExcludeTransactionFees.Visible = hideControls;

            labelSelectLoads.Visible = labelSelectExpenses.Visible = hideControls;
            // The percentage box always ends hidden, even though the list above may have shown it.
            groupBoxEditDriverPercentage.Visible = false;

            tabPageDriverSettlement.BackColor = appColors.lightLightGray;
            groupBoxDriverSettleMenu.Left = driverSettleStatements.Left;
            // Stretches the menu box from the statements grid's left edge to the summary grid's
            // right edge.
            groupBoxDriverSettleMenu.Width = dgvDriverSettleSummary.Left + dgvDriverSettleSummary.Width - groupBoxDriverSettleMenu.Left;

            // Right-aligns the Add New label 2 pixels inside the notes grid, just under its header
            // row.
            lblNotesAddNew.Left = driverSettleNotes.Left - 2 - lblNotesAddNew.Width + driverSettleNotes.Width;
            lblNotesAddNew.Top = driverSettleNotes.Top + driverSettleNotes.ColumnHeadersHeight + 2;
            lblNotesAddNew.Font = new Font(Helper.font_name_black, 8, System.Drawing.FontStyle.Bold);
            lblNotesAddNew.ForeColor = System.Drawing.Color.DarkRed;
            lblNotesAddNew.BackColor = System.Drawing.Color.Yellow;
            lblNotesAddNew.BorderStyle = System.Windows.Forms.BorderStyle.None;

            lblDriverLoadsMessage.Visible = false;

            // An open transfer panel is closed through its own close handler before being hidden.
            if (panelTransferToOwner.Visible)
            {
                buttonTransferToOwnerClose_Click(buttonTransferToOwnerClose, null);
                panelTransferToOwner.Visible = false;
            }

            // Combo and button sit in the same spot, 3 pixels below the menu box, at one width;
            // BringToFront puts the button on top.
            cmbViewMoreOrLessTables.Top = btnViewMoreOrLessTables.Top = groupBoxDriverSettleMenu.Top + groupBoxDriverSettleMenu.Height + 3;
            cmbViewMoreOrLessTables.Left = btnViewMoreOrLessTables.Left = groupBoxDriverSettleMenu.Left;
            btnViewMoreOrLessTables.Width = cmbViewMoreOrLessTables.Width;
            btnViewMoreOrLessTables.BringToFront();
        }

        /// <summary>
        /// Turns driverSettle's Loads and Expenses lists into DataTables and returns whatever
        /// newSettleDriver.clickCalculate computes from them and master_Drivers.
        /// </summary>
        DataTable dtSettleSummaryTable(string driverNumber)
        {
            DataTable loadsdt = Helper.CreateDataTable(driverSettle.Loads);
            DataTable expensesdt = Helper.CreateDataTable(driverSettle.Expenses);

            return newSettleDriver.clickCalculate(driverNumber, loadsdt, expensesdt, Helper.master_Drivers);
        }

        private void btnGetSettlementDriver_Click(object sender, EventArgs e)
        {
            labelNotYetFactored.BackColor = System.Drawing.Color.Yellow;
            try
            {
                groupBoxAssignOwner.BackColor = appColors.inputs_BackColor2;
                // Exactly one of the three mode flags is left true, marking driver settlement.
                isDriverSettlement = true;
                isDispatcherSettlement = false;
                isOwnerSettlement = false;
                // Works on a copy so the computed Display column, staff number plus first and last
                // name, is never added to master_Owners itself.
                var dtOwners = Helper.master_Owners.Copy();
                if (!dtOwners.Columns.Contains("Display")) dtOwners.Columns.Add("Display",typeof(string), "'#: ' + sStaffNumber + ' - ' + sFirstName + ' ' + sLastName");
                comboBoxOwners.DataSource = dtOwners;
                comboBoxOwners.DisplayMember = "Display";
                comboBoxOwners.ValueMember = "sStaffNumber";

                truckInfo = "";
                // Leaving here with no driver still runs the finally block, so the hold check and
                // the exclude checkbox are still refreshed.
                if (string.IsNullOrWhiteSpace(txtSettleDriver2.Text)) { return; }
                get_driverSettle();
                groupBoxAssignOwner.Location = driverSettleStatements.Location;
                // Bottom-aligns the owner box with the statements grid.
                groupBoxAssignOwner.Top = driverSettleStatements.Top + driverSettleStatements.Height - groupBoxAssignOwner.Height;

                panelSettlementSummary.Visible = false;

                // The "Select" overlay labels take the size of each grid's Select header cell and
                // are later placed at the grid's top-left corner.
                if (driverSettleLoads.Columns.Contains("Select")) labelSelectLoads.Size = driverSettleLoads.Columns["Select"].HeaderCell.Size;
                if (driverSettleExpenses.Columns.Contains("Select")) labelSelectExpenses.Size = driverSettleExpenses.Columns["Select"].HeaderCell.Size;

                // The lookup uses driver_SelectedForSettlement, not the text box.
                var drivDetail = Helper.master_DriverList.Where(a => a.DriverNumber == driver_SelectedForSettlement).Select(a => a).ToList();
                if(drivDetail.Count > 0 && !drivDetail[0].isActive)
                {
                    // An EndDate that does not parse becomes year 1, which fails the year-2000
                    // test below, so no "since" line is shown.
                    var termiDate = DateTime.TryParse(drivDetail[0].EndDate, out DateTime dtEnd) ? dtEnd : new DateTime();
                    tabPageDriverSettlement.BackColor = Color.Orange;
                    // Inactive drivers get an orange tab, cannot be finalized, and the status
                    // button offers re-activation.
                    btnDriverSettlementFinalize.Enabled = false;
                    labelSettleDriver.Text = $"Driver: InActive" + (termiDate > new DateTime(2000,1,1) ? $"\n since {termiDate.ToString("MM/dd/yyyy")}" : "");
                    btnDeActivateDriver.Text = "Re-Activate";
                }
                else
                {
                    tabPageDriverSettlement.BackColor = appColors.lightLightGray;
                    btnDriverSettlementFinalize.Enabled = true;
                    labelSettleDriver.Text = "Settle: Driver";
                    btnDeActivateDriver.Text = "De-Activate";
                }

                labelSelectExpenses.Location = driverSettleExpenses.Location;
                labelSelectLoads.Location = driverSettleLoads.Location;

                labelSelectExpenses.BackColor = labelSelectLoads.BackColor = appColors.lightNavy2;
                labelSelectExpenses.ForeColor = labelSelectLoads.ForeColor = appColors.lightLightGrayText;

                labelSelectExpenses.Text = labelSelectLoads.Text = "Select";
                labelSelectExpenses.Font = labelSelectLoads.Font = new Font(Helper.font_name, 10, FontStyle.Regular);
                labelSelectExpenses.TextAlign = labelSelectLoads.TextAlign = ContentAlignment.MiddleCenter;

                lblRemoveLoadNotice.Left = groupBoxDateRangeDriver.Left - 3 - lblRemoveLoadNotice.Width;

                // Sets the button text, then runs its click handler directly to apply the table
                // layout; the fuel button is placed afterwards, next to the button's resulting
                // position.
                btnViewMoreOrLessTables.Text = "View Less Tables";
                btnViewMoreOrLessTables_Click(btnViewMoreOrLessTables, null);

                buttonAddFuelTransactions.Top = btnViewMoreOrLessTables.Top;
                buttonAddFuelTransactions.Left = btnViewMoreOrLessTables.Left + btnViewMoreOrLessTables.Width + 4;
            }
            catch(Exception)
            {
                // Any exception ends the load without a message; the finally block still runs.
                return;
            }
            finally
            {
                // Runs on every path: clears the loading flag, re-runs the hold check, and sets
                // the exclude checkbox by matching the carrier's Item1 against a literal. A change
                // in Checked raises CheckedChanged, which re-runs the hold check.
                isUpdatingOrGettingData = false;
                getLoadsOnHoldNow();
                if (Helper.carrier.Item1 == "859530") checkBoxExcludeTransactionFees.Checked = true;
                else checkBoxExcludeTransactionFees.Checked = false;
            }

        }

        private void btnDeActivateDriver_Click(object sender, EventArgs e)
        {
            var drivNumber = driver_SelectedForSettlement;
            var dtSTR = "NULL";
            var confirmMsg = $"Confirm that you are Re-Activating Driver "+txtSettleDriver2.Text;
            if (string.IsNullOrWhiteSpace(drivNumber)) return;
            // The button text picks the direction: "De-Act" writes today's date as EndDate,
            // anything else writes NULL to clear it.
            if (btnDeActivateDriver.Text.Contains("De-Act"))
            {
                confirmMsg = $"Confirm that you are De-Activating Driver " + txtSettleDriver2.Text;
                dtSTR = "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
            }
            // Any answer but "Yes" cancels without writing.
            if (showAlert.msg_Question(confirmMsg, "CHANGING ACTIVE STATUS") != "Yes") return;
            // The update is limited to the current carrier's MC_Number.
            updateData.updateQRY("UPDATE tblDrivers SET EndDate = " + dtSTR + " WHERE DriverNumber = '" + drivNumber.Replace("'", "''") + "' AND MC_Number = '"+Helper.carrier.Item1+"'");
            // Reloads the driver cache and re-runs the Get handler so the status, colours and
            // button text are read again.
            Helper.get_drivers();
            btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
        }

        private void getLoadsOnHoldNow()
        {
            // Both carrier settings count as on only when they equal "yes", ignoring case.
            var inv = Helper.carrier.Item4.invoiceBeforeSettle.ToLower() == "yes" ? true : false;
            var fac = Helper.carrier.Item4.factorBeforeSettle.ToLower() == "yes" ? true : false;
            var dtLoad = dgvLoadsNotYetFactored.DataSource as DataTable;
            var dt = new DataTable();
            bool ovrride = checkBoxOverride.Checked ? true : false;
            // Builds quoted load numbers with doubled apostrophes for the SQL IN lists.
            var loadNums = driverSettleLoads.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => $"'{row.Cells["Load_Number"].Value.ToString().Replace("'", "''")}'").ToList();
            // A placeholder keeps the IN list from being empty when the grid has no loads.
            if (loadNums == null || loadNums.Count < 1) loadNums = new List<string>() { "'NO SUCH LOAD'" };
            // DataTable.Equals compares references, so the query is skipped only when the grid is
            // bound to the same object held in originalDtTab. It returns loads with no factor or
            // broker receipt and null doNotFactor, loads with no invoice number, or doNotFactor
            // 'Yes' loads with no broker receipt.
            if (!originalDtTab.Equals(dtLoad)) {
                dt = DataAccess.getData.get_dt("SELECT LoadDate AS Load_Date,LoadNumber AS Load_Number,LoadInvoiceNumber,LoadBroker AS Broker,LoadAmount AS Load_Amount,doNotInvoice,doNotFactor,IFNULL(LoadFactoredAmountReceipt,0) AS FactoredReceipt,LoadFactoredAmount AS FactoredAmount,DirectBillingAmount AS DirectBilled,LoadBrokerAmountReceipt AS BrokerPaid FROM tblLoads1 WHERE LoadThisCo = '"+Helper.carrier.Item1+"' AND LoadNumber IN("+string.Join(",", loadNums.ToArray())+") AND ((doNotFactor IS NULL AND LoadFactoredAmountReceipt = 0 AND LoadBrokerAmountReceipt = 0) OR LoadInvoiceNumber IS NULL OR (doNotFactor = 'Yes' AND LoadBrokerAmountReceipt = 0))");
            }
            // Payment amounts that do not parse become 0, so a load with blank receipts counts as
            // unpaid.
            var loadsObject = DapperAccess.dt_getMySQL($"SELECT LoadNumber,LoadInvoiceAmount,LoadInvoiceNumber,doNotInvoice,doNotFactor,IFNULL(LoadFactoredAmountReceipt,0) AS FactorPaid,LoadBrokerAmountReceipt AS BrokerPaid FROM tblLoads1 WHERE LoadThisCo = '"+Helper.carrier.Item1+"' AND LoadNumber IN("+string.Join(",", loadNums.ToArray()) + ")","").AsEnumerable().Select(row => new LoadPayments<string, double, string, string, string, double, double>(row["LoadNumber"].ToString(), double.TryParse(row["LoadInvoiceAmount"].ToString(), out double e) ? e : 0.0, row["LoadInvoiceNumber"].ToString(), row["doNotInvoice"].ToString(), row["doNotFactor"].ToString(), double.TryParse(row["FactorPaid"].ToString(), out double f) ? f : 0.0, double.TryParse(row["BrokerPaid"].ToString(), out double b) ? b : 0.0)).ToList();
            // If the query found nothing or was skipped, no row is changed and the grid keeps its
            // earlier data.
            if (dt.Rows.Count > 0)
            {
                // The old binding is cleared before rebinding, and originalDtTab keeps a copy of
                // the new result.
                dgvLoadsNotYetFactored.DataSource = null; originalDtTab = dt.Copy();
                dgvLoadsNotYetFactored.DataSource = dt;

                foreach(DataGridViewRow r in driverSettleLoads.Rows)
                {
                    if (r.IsNewRow) continue;
                    var LD_NUM = r.Cells["Load_Number"].Value.ToString();
                    var dr = dt.Select("Load_Number = '" + LD_NUM + "'");
                    // Only loads in the query result are checked, and a checked override skips
                    // them all. Factoring is tested first: with fac on, a load with FactorPaid 0
                    // and BrokerPaid 0 is deselected and turned orange. Otherwise, with inv on, a
                    // load whose invoice amount is not above 0 is.
                    if (dr.Count() > 0 && !ovrride)
                    {
                        if(inv || fac)
                        {
                            if (fac && loadsObject.Where(a => a.LoadNumber == LD_NUM && (a.FactorPaid > 0 || a.BrokerPaid > 0)).Count() < 1)
                            {
                                r.Cells["Select"].Value = "False";
                                r.DefaultCellStyle.BackColor = Color.Orange;
                            }
                            else if (inv && loadsObject.Where(a => a.LoadNumber == LD_NUM && a.LoadInvoiceAmount > 0).Count() < 1)
                            {
                                r.Cells["Select"].Value = "False";
                                r.DefaultCellStyle.BackColor = Color.Orange;
                            }
                        }
                    }
                }
            }

            // Override can only help when a rule is on, so it is shown only then.
            if (inv || fac) checkBoxOverride.Visible = true;
            else checkBoxOverride.Visible = false;

            // Rows whose Chart_of_Acc equals the code held in transactionFeeAccount are deselected
            // after the hold check, so they stay excluded on every refresh while the box is
            // checked.
            if (checkBoxExcludeTransactionFees.Checked)
            {
                var accountColumn = "Chart_of_Acc"; var transactionFeeAccount = "211";
                foreach(DataGridViewRow r in driverSettleExpenses.Rows)
                {
                    if (r.IsNewRow) continue;
                    if (r.Cells[accountColumn].Value.ToString() == transactionFeeAccount) r.Cells["Select"].Value = "False";
                }
            }
        }

        /// <summary>
        /// Checking deselects the matching expense rows; unchecking sets them all back to selected,
        /// whatever they were before. Then holds, colours and the summary are refreshed.
        /// </summary>
        private void checkBoxExcludeTransactionFees_CheckedChanged(object sender, EventArgs e)
        {
            var accountColumn = "Chart_of_Acc"; var transactionFeeAccount = "211";
            foreach (DataGridViewRow r in driverSettleExpenses.Rows)
            {
                if (r.IsNewRow) continue;
                if (r.Cells[accountColumn].Value.ToString() == transactionFeeAccount)
                {
                    if(checkBoxExcludeTransactionFees.Checked) r.Cells["Select"].Value = "False";
                    else r.Cells["Select"].Value = "True";
                }
            }
            getLoadsOnHoldNow();
            color_code_selection(driverSettleLoads, driverSettleExpenses);
            dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
            dgvDriverSettleSummary.ClearSelection();
        }

        private void checkBoxOverride_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early while a load is in progress, so no prompt appears.
            if (isUpdatingOrGettingData) return;
            // Only checking asks for the typed confirmation. A refusal unchecks the box, which
            // re-enters this handler with Checked false; that call skips the prompt and re-selects
            // by date.
            if (checkBoxOverride.Checked && validateActions.confirmAction("OVERRIDE", 
                "OVERRIDING FACTOR PAYMENT CONDITION", 
                $"To override this load holds, enter the correct password, in caps, below", 
                "Type 'OVERRIDE' here to override the hold (in caps)", "", "") != "Yes")
            {
                checkBoxOverride.Checked = false;
                return;
            }
            
            if(driverSettle.Loads != null)
            {
                foreach(var r in driverSettle.Loads)
                {
                    // Selection is reset purely by date: a load or expense is selected when its
                    // date lies within the two pickers, both ends included.
                    if (r.LoadDate >= dtpDriverSettleStartDate.Value && r.LoadDate <= dtpDriverSettleEndDate.Value) r.Select = true;
                    else r.Select = false;
                }
                foreach (var r in driverSettle.Expenses)
                {
                    if (r.Date >= dtpDriverSettleStartDate.Value && r.Date <= dtpDriverSettleEndDate.Value) r.Select = true;
                    else r.Select = false;
                }
                // With override checked, getLoadsOnHoldNow skips holds, so every in-range load
                // stays selected before recolouring and rebinding the summary.
                getLoadsOnHoldNow();
                color_code_selection(driverSettleLoads, driverSettleExpenses);
                dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
                dgvDriverSettleSummary.ClearSelection();
            }
            // Clears the loading flag on every path that gets past the prompt.
            isUpdatingOrGettingData = false;
        }
    }
}
