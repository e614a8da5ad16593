/*
 * Builds and drives the owner-settlement tab of the settlement form. get_OwnerSettle loads a
 * newSettleOwner for the owner in owner_SelectedForSettlement, marks the loads and expenses that
 * fall inside the date pickers' range, sorts and binds the three grids (loads, expenses, past
 * statements) and styles their columns. Cell-edit and date-change handlers redo that marking and
 * refresh row colors and the payable label. The preview and finalize buttons turn the current
 * settlement into a statement document, open it and start an e-mail. Clicking a past statement
 * stages it for the delete button, which deletes it and reloads. The shared ownerSettle field
 * holds the last loaded settlement; the edit, date, preview, finalize and delete handlers read it,
 * so get_OwnerSettle must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;
using static ELNEBEX.BusinessLogic.settlements.newSettleOwner;
using ELNEBEX.BusinessLogic.settlements;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : MetroForm
    {
        #region methods

        /// <summary>
        /// Loads or reloads the tab. If the owner is found, it fills the summary labels, sets a
        /// default date range when none is recorded, and marks Select on each load and expense. It
        /// then sorts and binds the grids, formats their columns and stores the result in
        /// ownerSettle. If the owner is not found, it clears the grids and resets ownerSettle. The
        /// outer catch swallows any error, and the finally block still sets control visibility and
        /// colors.
        /// </summary>
        public void get_OwnerSettle()
        {
            try
            {
                // This is the ownerSettle from the previous load, since the new settlement is only
                // assigned near the end of this method.
                if (ownerSettle.owner != null)
                {
                    // WinForms throws when a second binding targets the same control property, so
                    // each Add has its own empty catch. This lets repeated calls of this method
                    // carry on past bindings already in place.
                    try
                    {
                        textBox33.DataBindings.Add("Text", ownerSettle.owner, "sAddressSingleLine");
                    }
                    catch
                    {
                    }
                    try
                    {
                        textBox34.DataBindings.Add("Text", ownerSettle.owner, "sFullName");
                    }
                    catch
                    {
                    }
                    try
                    {
                        labelOwnerSettleInfo3.DataBindings.Add("Text", ownerSettle.owner, "sAddressSingleLine", true, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    catch
                    {
                    }
                    // The bound controls stay hidden; their bindings are kept, but the tab shows
                    // lblOwnerAdditionalInfoSettle instead.
                    textBox34.Visible = labelOwnerSettleInfo3.Visible = textBox33.Visible = false;
                }
                label3.ForeColor = label4.ForeColor = appColors.lightLightGrayText;
                groupBoxDateRangeOwner.BackColor = lblOwnerAdditionalInfoSettle.BackColor = appColors.lightNavy2;
                lblOwnerAdditionalInfoSettle.ForeColor = appColors.lightLightGrayText;
                // isOwnerSettlement is a static flag, also set by the expense-edit handler and
                // cleared in frmSettlementsNew_FormClosing.
                isOwnerSettlement = true;
                string owner = owner_SelectedForSettlement; string ownerpay = textBox32.Text;
                // The owner number and the pay text from textBox32 are passed through as they
                // stand; isFound on the result chooses the branch below.
                newSettleOwner settle = newSettleOwner.ownerSettlement(owner, ownerpay);
                if (settle.isFound)
                {
                    lblOwnerAdditionalInfoSettle.Text = settle.owner.status + " | " + settle.owner.sFullName + " | " + settle.owner.sEmailAddress + " | " + settle.owner.sPhone;
                    // The money format puts a dollar sign, a space and thousands separators in
                    // front of the count, e.g. 1234.5 with count 3 shows as "$ 1,234.50 (3)".
                    labelOwnerSettleInfo1.Text = string.Format("{0} ({1})", settle.gross_income_amount.ToString("$ #,##0.00"), settle.gross_income_count);
                    labelOwnerSettleInfo2.Text = string.Format("{0} ({1})", settle.gross_income_payable_amount.ToString("$ #,##0.00"), settle.gross_income_payable_count);

                    //Select Dates if not already selected.
                    var inp = lblSelectedOwnerAndStatementDates.Text.Split(new char[] { '|' }).ToList();
                    // The recorded range is kept only when the label is non-empty and splits on
                    // '|' into at least three parts (staff number, start, end). Otherwise the
                    // pickers are reset to run from Last_Settlement_Date to one day before now.
                    // When the range is kept, the pickers keep whatever values they hold now.
                    if (!(lblSelectedOwnerAndStatementDates.Text != "" && inp != null && inp.Count > 2))
                    {
                        dtpOwnerSettleStartDate.Value = settle.Last_Settlement_Date;
                        dtpOwnerSettleEndDate.Value = DateTime.Now.AddDays(-1);
                        // Records owner and range as "staffNumber|yyyy-MM-dd|yyyy-MM-dd";
                        // finalizing clears this label so the next reload picks a fresh default
                        // range.
                        lblSelectedOwnerAndStatementDates.Text = settle.owner.sStaffNumber + "|"
                            + dtpOwnerSettleStartDate.Value.ToString("yyyy-MM-dd") + "|" + dtpOwnerSettleEndDate.Value.ToString("yyyy-MM-dd");
                    }

                    // Both bounds are inclusive and compare against the pickers' full DateTime
                    // values, time of day included; every load is set to true or false, so earlier
                    // marks never carry over.
                    foreach (ownerSettleLoads ds in settle.Loads)
                    {
                        if (ds.Driver_Settled_Date >= dtpOwnerSettleStartDate.Value && ds.Driver_Settled_Date <= dtpOwnerSettleEndDate.Value)
                        {
                            ds.Select = true;
                        }
                        else
                        {
                            ds.Select = false;
                        }
                    }
                    foreach (ownerSettleExpenses ds in settle.Expenses)
                    {
                        // An expense Date that does not parse is compared as the fixed fallback
                        // date written here, so it is selected only when the range reaches back
                        // that far. The text is parsed once for each bound.
                        if ((DateTime.TryParse(ds.Date, out DateTime d1) ? d1 : new DateTime(2000, 1, 1)) >= dtpOwnerSettleStartDate.Value &&
                            (DateTime.TryParse(ds.Date, out DateTime d2) ? d2 : new DateTime(2000, 1, 1)) <= dtpOwnerSettleEndDate.Value)
                        {
                            ds.Select = true;
                        }
                        else
                        {
                            ds.Select = false;
                        }
                    }

                    // Sorting happens after the Select flags are set, so the flags travel with
                    // their items; expenses sort on expenseDate, not on the Date text used for
                    // selection.
                    settle.Loads = settle.Loads.OrderBy(a => a.Driver_Settled_Date).ToList();
                    settle.Expenses = settle.Expenses.OrderBy(a => a.expenseDate).ToList();
                    // Past statements are listed newest first.
                    settle.Settlements = settle.Settlements.OrderByDescending(a => a.Doc_Date).ToList();


                    // The grids are bound to the sorted lists, and the loops below style whatever
                    // columns the grids hold after binding.
                    ownerSettleLoads.DataSource = settle.Loads;
                    ownerSettleExpenses.DataSource = settle.Expenses;
                    ownerSettleStatements.DataSource = settle.Settlements;
                    // Shared header, color and font styling for all three grids, applied before
                    // the per-grid column rules below.
                    List<DataGridView> dataGrids = new List<DataGridView>();
                    dataGrids.Add(ownerSettleLoads); dataGrids.Add(ownerSettleExpenses); dataGrids.Add(ownerSettleStatements);

                    foreach (DataGridView currentdataGrid in dataGrids)
                    {
                        currentdataGrid.EnableHeadersVisualStyles = false;
                        currentdataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                        currentdataGrid.ColumnHeadersHeight = 40;
                        currentdataGrid.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                        currentdataGrid.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                        currentdataGrid.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                        currentdataGrid.DefaultCellStyle.BackColor = Color.LightSkyBlue;
                        currentdataGrid.GridColor = Color.WhiteSmoke;
                        currentdataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                        currentdataGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                        currentdataGrid.BackgroundColor = Color.LightSkyBlue;
                        currentdataGrid.AllowUserToAddRows = false;
                        currentdataGrid.RowHeadersVisible = false;
                        currentdataGrid.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                        currentdataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        // The grid is left editable, but the column loop below makes only the
                        // "Select" column writable, so users can tick rows and nothing else.
                        currentdataGrid.ReadOnly = false;
                        foreach (DataGridViewColumn currentColumn in currentdataGrid.Columns)
                        {
                            if (currentColumn.Name == "Select")
                            {
                                currentColumn.ReadOnly = false;
                            }
                            else
                            {
                                currentColumn.ReadOnly = true;
                            }

                            // Applied again in the per-grid loops below, after visibility and
                            // formats are set.
                            format_dgv_column_for_click_actions(currentColumn, currentdataGrid.DefaultCellStyle.ForeColor, currentdataGrid.DefaultCellStyle.BackColor);
                        }
                    }

                    //Load_Statements
                    var ownerSettleLoadsWidths = new List<int>() { 10, 15, 17 + 100, 12, 12, 13 };
                    // Names, widths and the visible set are index-aligned: a visible column's
                    // FillWeight is the width at the same position as its name. For example,
                    // "Driver_Number" at index 2 gets 17 + 100 = 117 against 10 for "Select". Both
                    // lists must keep the same length and order, or IndexOf will pick the wrong
                    // weight or run past the end.
                    List<string> incomingColNames_ownerSettleLoads = new List<string> { "Select", "Date", "Driver_Number", "Earned", "Payable", "View" };
                    // Money formatting applies by name whether or not the column is visible; only
                    // "Earned" and "Payable" are also in the visible list.
                    List<string> moneyFormatColumns_ownerSettleLoads = new List<string> { "Earned", "Payable", "Load_TONU", "Load_Total", "Net_To_Dispatcher" };
                    List<string> percentFormatColumns_ownerSettleLoads = new List<string> { "Dispatch_Percent" };

                    //Expenses Statements
                    List<string> incomingColNames_ownerSettleExpenses = new List<string> { "Select", "Date", "Expense", "Amount", "Claims", "Vendor_Name", "Vendor_Location", "ChartOfAccNumber", "Edit", "Delete" };
                    // Display titles align by index with the incoming names above, e.g.
                    // "ChartOfAccNumber" shows as "Chart Of Acc".
                    List<string> displayHeaderTitle_ownerSettleExpenses = new List<string> { "Select", "Date", "Expense", "Amount", "Claims", "Vendor Name", "Vendor Location", "Chart Of Acc", "Edit", "Delete" };
                    var ownerSettleExpensesWidths = new List<int>() { 20, 30, 50, 25, 25, 50, 50, 20, 20, 30 };
                    List<string> moneyFormatColumns_ownerSettleExpenses = new List<string> { "Amount", "Claims" };

                    //Owner_Statements
                    var ownerSettlementsWidths = new List<int>() { 30, 25, 15, 15 };
                    List<string> incomingColNames_ownerSettlements = new List<string> { "Doc_Title", "Doc_Date", "View", "Delete" };
                    List<string> displayHeaderTitle_ownerSettlements = new List<string> { "Title", "Statement Date", "View", "Delete" };

                    // Each column's header is first derived from its name, e.g. "Driver_Number"
                    // becomes "Driver Number". Any column not in the visible list is hidden but
                    // still holds its values, which the click handlers read.
                    for (int ix = 0; ix < ownerSettleLoads.Columns.Count; ix++)
                    {
                        DataGridViewColumn col = ownerSettleLoads.Columns[ix];
                        col.HeaderText = col.Name.Replace("_", " ");
                        if (incomingColNames_ownerSettleLoads.Contains(col.Name))
                        {
                            col.Visible = true;
                            col.FillWeight = ownerSettleLoadsWidths[incomingColNames_ownerSettleLoads.IndexOf(col.Name)];
                        }
                        else
                        {
                            col.Visible = false;
                        }

                        if (moneyFormatColumns_ownerSettleLoads.Contains(col.Name))
                        {
                            // "C2" is the culture's currency format with two decimals,
                            // right-aligned in both cell and header.
                            col.DefaultCellStyle.Format = "C2";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        // Columns whose names contain "Empty_" are only right-aligned, with no
                        // number format.
                        if (col.Name.Contains("Empty_"))
                        {
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        if (percentFormatColumns_ownerSettleLoads.Contains(col.Name))
                        {
                            // "P2" multiplies by 100, so 0.1 shows as 10.00 with the culture's
                            // percent sign.
                            col.DefaultCellStyle.Format = "P2";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }

                        format_dgv_column_for_click_actions(col,
                            ownerSettleLoads.DefaultCellStyle.ForeColor, ownerSettleLoads.DefaultCellStyle.BackColor);
                    }

                    for (int ix = 0; ix < ownerSettleExpenses.Columns.Count; ix++)
                    {
                        DataGridViewColumn col = ownerSettleExpenses.Columns[ix];
                        col.HeaderText = col.Name.Replace("_", " ");
                        if (moneyFormatColumns_ownerSettleExpenses.Contains(col.Name))
                        {
                            col.DefaultCellStyle.Format = "C2";
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }

                        // For listed columns the display title replaces the underscore-derived
                        // header set a few lines above; unlisted columns keep it but are hidden.
                        if (incomingColNames_ownerSettleExpenses.Contains(col.Name))
                        {
                            col.HeaderText = displayHeaderTitle_ownerSettleExpenses[incomingColNames_ownerSettleExpenses.IndexOf(col.Name)];
                            col.FillWeight = ownerSettleExpensesWidths[incomingColNames_ownerSettleExpenses.IndexOf(col.Name)];
                            col.Visible = true;
                        }
                        else
                        {
                            col.Visible = false;
                        }

                        format_dgv_column_for_click_actions(col,
                            ownerSettleExpenses.DefaultCellStyle.ForeColor, ownerSettleExpenses.DefaultCellStyle.BackColor);
                    }

                    for (int ix = 0; ix < ownerSettleStatements.Columns.Count; ix++)
                    {
                        DataGridViewColumn col = ownerSettleStatements.Columns[ix];
                        col.HeaderText = col.Name.Replace("_", " ");

                        // Only these four columns show; "Doc_Date" is titled "Statement Date".
                        // Doc_Name stays hidden but is read when a statement row is clicked.
                        if (incomingColNames_ownerSettlements.Contains(col.Name))
                        {
                            col.Visible = true;
                            col.FillWeight = ownerSettlementsWidths[incomingColNames_ownerSettlements.IndexOf(col.Name)];
                            col.HeaderText = displayHeaderTitle_ownerSettlements[incomingColNames_ownerSettlements.IndexOf(col.Name)];
                        }
                        else
                        {
                            col.Visible = false;
                        }

                        format_dgv_column_for_click_actions(col,
                            ownerSettleStatements.DefaultCellStyle.ForeColor, ownerSettleStatements.DefaultCellStyle.BackColor);
                    }

                    // ownerSettle is assigned only after all the grid setup above completes; an
                    // exception before this point leaves the previous object in place.
                    this.ownerSettle = settle;
                }
                else
                {
                    //Owner Not Found....
                    ownerSettleLoads.DataSource = null; ownerSettleExpenses.DataSource = null; ownerSettleStatements.DataSource = null;
                    // The finally block tests this exact text to choose between hiding and showing
                    // the tab's controls, so both strings must match.
                    lblOwnerAdditionalInfoSettle.Text = "Owner Not Found!";
                    labelOwnerSettleInfo1.Text = "";

                    // A fresh empty settlement replaces the previous owner's, so later handlers do
                    // not act on stale data.
                    ownerSettle = new newSettleOwner();
                }
            }
            catch
            {

            }
            finally
            {
                // Runs even after a swallowed exception, so visibility follows whatever the info
                // label last holds.
                if (lblOwnerAdditionalInfoSettle.Text == "Owner Not Found!")
                {
                    showOrHideControlsOwnerSettle(false);
                    lblOwnerAdditionalInfoSettle.Visible = true;
                }
                else
                {
                    // Recomputed from ownerSettle.gross_payable on every refresh path (load, cell
                    // edit, date change) with the same "$ #,##0.00" format.
                    lblOwnerPayable.Text = "Payable (Selected): " + (ownerSettle.gross_payable).ToString("$ #,##0.00");
                    showOrHideControlsOwnerSettle(true);
                    // Rows are recolored from the Select flags, then each grid's selection is
                    // cleared.
                    color_code_selection(ownerSettleLoads, ownerSettleExpenses); ownerSettleLoads.ClearSelection();
                    ownerSettleExpenses.ClearSelection(); ownerSettleStatements.ClearSelection();
                }
            }
        }
        /// <summary>
        /// Fires when a cell edit commits, which in practice means the "Select" checkbox. It
        /// recolors both grids and refreshes the payable total from ownerSettle.
        /// </summary>
        private void ownerSettleLoads_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            color_code_selection(ownerSettleLoads, ownerSettleExpenses);
            lblOwnerPayable.Text = "Payable (Selected): " + (ownerSettle.gross_payable).ToString("$ #,##0.00");
            ownerSettleLoads.ClearSelection(); ownerSettleExpenses.ClearSelection(); ownerSettleStatements.ClearSelection();
        }
        private void ownerSettleLoads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices mean a header click; these are ignored, as are new-row
            // placeholders.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !ownerSettleLoads.Rows[e.RowIndex].IsNewRow)
            {
                if (ownerSettleLoads.Columns[e.ColumnIndex].Name == "View")
                {
                    // Both values come from hidden columns of the clicked row.
                    string docName = ownerSettleLoads["SettleStatementAddress", e.RowIndex].Value.ToString();
                    string docDate = ownerSettleLoads["Driver_Settled_Date", e.RowIndex].Value.ToString();
                    // Load statements are stored under the "1007" folder of doc_Destination, so
                    // the path is doc_Destination/1007/<SettleStatementAddress>.
                    const string docNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;

                    // The viewer gets the full path doc_Destination/folder/name, plus the folder
                    // constant, the carrier's first item and the destination root.
                    ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(Helper.doc_Destination + @"/" + docNumber + @"/" + docName, docNumber, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "No", false, false, "");
                }

            }
        }
        /// <summary>
        /// Same refresh as after a load-grid edit, since expense selections also feed the payable
        /// total.
        /// </summary>
        private void ownerSettleExpenses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            color_code_selection(ownerSettleLoads, ownerSettleExpenses);
            lblOwnerPayable.Text = "Payable (Selected): " + (ownerSettle.gross_payable).ToString("$ #,##0.00");
            ownerSettleLoads.ClearSelection(); ownerSettleExpenses.ClearSelection(); ownerSettleStatements.ClearSelection();
        }
        private void ownerSettleExpenses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and the new-row placeholder.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !ownerSettleExpenses.Rows[e.RowIndex].IsNewRow)
            {
                // Only the Delete, Edit and Add_New columns open the expense form; other cells do
                // nothing.
                if (ownerSettleExpenses.Columns[e.ColumnIndex].Name == "Delete"
                    || ownerSettleExpenses.Columns[e.ColumnIndex].Name == "Edit"
                    || ownerSettleExpenses.Columns[e.ColumnIndex].Name == "Add_New")
                {
                    var ownerNum = ownerSettle.owner.sStaffNumber;
                    ELNEBEX.BusinessLogic.Expenses.expensesDriver expense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver();
                    // The clicked row is matched back to ownerSettle.Expenses by
                    // DispatcherAndOwnerSettleID compared as text; only the first match is used.
                    var result = ownerSettle.Expenses.Where(dd => dd.DispatcherAndOwnerSettleID == ownerSettleExpenses["DispatcherAndOwnerSettleID", e.RowIndex].Value.ToString()).ToList();
                    if (result.Count > 0)
                    {
                        // Copies the row into an expensesDriver. long.Parse and DateTime.Parse
                        // throw on text that does not parse, and the single row date becomes both
                        // start and end.
                        var r = result[0];
                        expense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver()
                        {
                            expID = long.Parse(r.DispatcherAndOwnerSettleID),
                            ExpTitle = r.Expense,
                            ExpCode = r.ChartOfAccNumber,
                            ExpAmount = r.Amount,
                            ExpRefundableAmount = r.Claims,
                            ExpVendor = r.Vendor_Name,
                            ExpVendorAddress = r.Vendor_Location,
                            ExpOwner = ownerNum,
                            ExpOwnerDepartment = "Owner Expense",
                            expStartDate = DateTime.Parse(r.Date),
                            expEndDate = DateTime.Parse(r.Date)
                        };
                    }
                    else
                    {
                        // With no match, a blank owner expense is prepared with only owner and
                        // department set.
                        expense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver() { ExpOwner = ownerNum, ExpOwnerDepartment = "Owner Expense" };
                    }
                    // The expense form receives its input through static fields, so these are set
                    // before the form is created and shown.
                    frmSettlementsNew.isOwnerSettlement = true;
                    frmAddExpenseNew.incomingExpense = expense;
                    frmAddExpenseNew addExpNew = new frmAddExpenseNew(null);
                    try
                    {
                        addExpNew.Show();
                    }
                    catch { }
                }
            }
        }
        private void dtpOwnerSettleStartDate_ValueChanged(object sender, EventArgs e)
        {
            // Re-marks every load and expense against the current pickers, with the same inclusive
            // rules as get_OwnerSettle. Here, though, each expense Date must parse: DateTime.Parse
            // throws on bad text and there is no fallback.
            if (ownerSettle.Loads != null)
            {
                foreach (ownerSettleLoads ds in ownerSettle.Loads)
                {
                    if (ds.Driver_Settled_Date >= dtpOwnerSettleStartDate.Value && ds.Driver_Settled_Date <= dtpOwnerSettleEndDate.Value)
                    {
                        ds.Select = true;
                    }
                    else
                    {
                        ds.Select = false;
                    }
                }
            }
            if (ownerSettle.Expenses != null)
            {
                foreach (ownerSettleExpenses ds in ownerSettle.Expenses)
                {
                    if (DateTime.Parse(ds.Date) >= dtpOwnerSettleStartDate.Value && DateTime.Parse(ds.Date) <= dtpOwnerSettleEndDate.Value)
                    {
                        ds.Select = true;
                    }
                    else
                    {
                        ds.Select = false;
                    }
                }
            }
            // Recolors the rows, refreshes the payable label and clears the selection, as after a
            // cell edit.
            color_code_selection(ownerSettleLoads, ownerSettleExpenses);
            lblOwnerPayable.Text = "Payable (Selected): " + (ownerSettle.gross_payable).ToString("$ #,##0.00");
            ownerSettleLoads.ClearSelection(); ownerSettleExpenses.ClearSelection(); ownerSettleStatements.ClearSelection();
        }
        private void dtpOwnerSettleEndDate_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers share one routine; it reads both pickers directly and uses neither
            // argument.
            dtpOwnerSettleStartDate_ValueChanged(dtpOwnerSettleStartDate, null);
        }
        /// <summary>
        /// Builds a preview statement for the current range. companyInfo is replaced each time, so
        /// only the dates and state set here go to settleOwnerDocument.
        /// </summary>
        private void btnOwnerSettlementView_Click(object sender, EventArgs e)
        {
            const string documentNumber = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
            ownerSettle.companyInfo = new Carrier();
            ownerSettle.companyInfo.statementStartDate = dtpOwnerSettleStartDate.Value.ToString("MM/dd/yyyy");
            ownerSettle.companyInfo.statementEndDate = dtpOwnerSettleEndDate.Value.ToString("MM/dd/yyyy");
            ownerSettle.companyInfo.statePreviewOrEmailOrFinalize = "Preview";
            // The returned string is split on commas below to form the attachment list, so it is
            // treated as a comma-separated list of document paths.
            string documents = newSettleOwner.settleOwnerDocument(ownerSettle);
            ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(documents, documentNumber, Helper.carrier.Item1, Helper.doc_Destination, "Yes", "No", "No", false, false, "");
            // The e-mail goes from the carrier's company address to each comma-separated address
            // in the owner's e-mail. CC and BCC each hold one empty string. The subject adds " For
            // Period start - end" in MM/dd/yyyy, and the signature carries the carrier's Item7,
            // MC#, DOT# and phone.
            Helper.callEmailerDialog(Helper.carrier.Item4.compEmail, ownerSettle.owner.sEmailAddress.Split(new char[] { ',' }).ToList(), new List<string>("".Split(new char[] { ',' })), new List<string>("".Split(new char[] { ',' })), ownerSettlementEmailSubjectPreview + " For Period " + ownerSettle.companyInfo.statementStartDate + " - " + ownerSettle.companyInfo.statementEndDate, ownerSettlementEmailBodyPreview, Helper.carrier.Item7 + "\nMC# " + Helper.carrier.Item1 + "   US DOT# " + Helper.carrier.Item4.compDOT + "\nTelephone: " + Helper.carrier.Item4.compPhone, documents.Split(new char[] { ',' }).ToList(), false);
        }
        /// <summary>
        /// Same document build as preview, but with state "Finalized". It then resets the recorded
        /// range and reloads the tab before opening the e-mail dialog.
        /// </summary>
        private void btnOwnerSettlementFinalize_Click(object sender, EventArgs e)
        {
            const string documentNumber = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
            ownerSettle.companyInfo = new Carrier();
            ownerSettle.companyInfo.statementStartDate = dtpOwnerSettleStartDate.Value.ToString("MM/dd/yyyy");
            ownerSettle.companyInfo.statementEndDate = dtpOwnerSettleEndDate.Value.ToString("MM/dd/yyyy");
            ownerSettle.companyInfo.statePreviewOrEmailOrFinalize = "Finalized";
            string documents = newSettleOwner.settleOwnerDocument(ownerSettle);
            ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(documents, documentNumber, Helper.carrier.Item1, Helper.doc_Destination, "Yes", "No", "No", false, false, "");
            lblSelectedOwnerAndStatementDates.Text = "";
            // After the reload, ownerSettle is a new object built by get_OwnerSettle, with no
            // period, so the finalized one's is kept for the e-mail.
            var period = ownerSettle.companyInfo;
            get_OwnerSettle();
            // The recipient comes from the reloaded ownerSettle's owner, while the subject uses
            // the saved period and the finalized-subject and body fields.
            Helper.callEmailerDialog(Helper.carrier.Item4.compEmail, ownerSettle.owner.sEmailAddress.Split(new char[] { ',' }).ToList(), new List<string>("".Split(new char[] { ',' })), new List<string>("".Split(new char[] { ',' })), ownerSettlementEmailSubjectFinalized + " For Period " + period.statementStartDate + " - " + period.statementEndDate, ownerSettlementEmailBodyFinalized, Helper.carrier.Item7 + "\nMC# " + Helper.carrier.Item1 + "   US DOT# " + Helper.carrier.Item4.compDOT + "\nTelephone: " + Helper.carrier.Item4.compPhone, documents.Split(new char[] { ',' }).ToList(), false);
        }
        /// <summary>
        /// Any cell in a real row opens that statement and stages it for deletion; the column
        /// clicked is not checked.
        /// </summary>
        private void ownerSettleStatements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !ownerSettleStatements.Rows[e.RowIndex].IsNewRow)
            {
                string docName = ownerSettleStatements["Doc_Name", e.RowIndex].Value.ToString();
                string docDate = ownerSettleStatements["Doc_Date", e.RowIndex].Value.ToString();
                const string docNumber = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;

                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(Helper.doc_Destination + @"/" + docNumber + @"/" + docName, docNumber, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "No", false, false, "");
                // Doc_Date text is cut at its first space, dropping any time part, so "date time"
                // becomes "date".
                string docDateVal = docDate.Split(' ')[0].Trim();
                btnOwnerSettlementDelete.Text = "Delete Selected Statement For " + (docDate.Split(' ')[0].Trim());
                // Stages the delete as "date|docName"; btnOwnerSettlementDelete_Click splits this
                // back into exactly two parts.
                lblOwnerSettlementDelete.Text = docDateVal + "|" + docName;
                if (!btnOwnerSettlementDelete.Visible)
                {
                    btnOwnerSettlementDelete.Visible = true;
                }
            }
        }
        /// <summary>
        /// Deletes the staged statement once the confirmation dialog answers "Yes". It then clears
        /// the staging label, resets the button text and reloads the tab.
        /// </summary>
        private void btnOwnerSettlementDelete_Click(object sender, EventArgs e)
        {
            if (ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData(
                "DELETE", btnOwnerSettlementDelete.Text, "To delete this statement, type 'DELETE' in caps, below",
                "Type 'delete' in caps, here", "", ""
                ).answer_ == "Yes")
            {
                if (lblOwnerSettlementDelete.Text != "")
                {
                    string ownerNumber = ownerSettle.owner.sStaffNumber;
                    string settlementDate, settlementDocName;
                    string[] ownerSettlementComponent = lblOwnerSettlementDelete.Text.Split(new char[] { '|' });
                    // The staging text must split into exactly two parts. A document name
                    // containing '|' gives more parts, so nothing is deleted.
                    if (ownerSettlementComponent.Length == 2)
                    {
                        settlementDate = ownerSettlementComponent[0].Trim();
                        settlementDocName = ownerSettlementComponent[1].Trim();
                        // Deletes by statement date, the current owner's staff number and document
                        // name.
                        ELNEBEX.BusinessLogic.edits.makeEdits.delete_owner_settlement(settlementDate, ownerNumber, settlementDocName);
                        lblOwnerSettlementDelete.Text = ""; btnOwnerSettlementDelete.Text = "Select Statement To Delete";
                        get_OwnerSettle();
                    }
                }
            }
        }
        /// <summary>
        /// Opens the expense form with a blank owner expense. The owner comes from
        /// owner_SelectedForSettlement rather than ownerSettle, so no load is needed first.
        /// </summary>
        private void btnAddNewExpenseOwner_Click(object sender, EventArgs e)
        {
            frmAddExpenseNew.incomingExpense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver()
            {
                ExpOwnerDepartment = "Owner Expense",
                ExpOwner = owner_SelectedForSettlement
            };
            frmAddExpenseNew addExpNew = new frmAddExpenseNew(null);
            addExpNew.Show();
        }
        /// <summary>
        /// Clears all three static mode flags so a later form instance starts with none set.
        /// </summary>
        private void frmSettlementsNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool st = false; isOwnerSettlement = st; isDispatcherSettlement = st; isDriverSettlement = st;
        }
        #endregion
    }
}
