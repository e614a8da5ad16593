/*
 * Drives the driver and dispatcher settlement tabs of the settlements form. For drivers it builds
 * and shows a statement and opens an emailer for review or finalized pay. It also deletes a chosen
 * statement after typed confirmation, reselects loads and expenses whose dates fall in the picker
 * range (optionally narrowed to one truck), and toggles extra tables. For dispatchers, the Leave
 * handler stores the chosen name in dispatcher_SelectedForSettlement, the Get button calls
 * get_DispatcherSettle to fetch, bind and format three grids into dispatcherSettle, and cell-edit
 * handlers recompute the payable label. Shared state lives in driverSettle, dispatcherSettle,
 * truckInfo and the isUpdatingOrGettingData guard.
 */
using Azure.Storage.Blobs;
using Microsoft.Web.WebView2.Core;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.settlements;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.XlsIO;
using System.Data.SqlClient;
using RestSharp;
using Newtonsoft.Json;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using iTextSharp.text.pdf;
using Microsoft;
using System.Threading;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.edits;
using System.Runtime.InteropServices;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : Syncfusion.Windows.Forms.MetroForm
    {
        private void driverEmailOrFinalize(string emailOrFinalize)
        {
            // The statement date from SettleDateManual is set before the document is built, so the
            // generated statement carries it.
            driverSettle.SettlementStatementDateToUse = SettleDateManual();
            var deptNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
            // A new Carrier object replaces companyInfo on every call, so dates and mode from an
            // earlier run are not reused; both dates are written as MM/dd/yyyy strings.
            driverSettle.companyInfo = new ELNEBEX.BusinessLogic.settlements.newSettleDriver.Carrier();
            driverSettle.companyInfo.statementStartDate = dtpDriverSettleStartDate.Value.ToString("MM/dd/yyyy");
            driverSettle.companyInfo.statementEndDate = dtpDriverSettleEndDate.Value.ToString("MM/dd/yyyy");
            driverSettle.companyInfo.statePreviewOrEmailOrFinalize = emailOrFinalize;
            // The mode and date strings are copied into locals, and the worker lambdas below read
            // these locals rather than driverSettle.companyInfo.
            var previewOrPreviewEmailOrFinalize = driverSettle.companyInfo.statePreviewOrEmailOrFinalize;
            var statementStartsOn = driverSettle.companyInfo.statementStartDate;
            var statementEndsOn = driverSettle.companyInfo.statementEndDate;


            lblSelectedDriverAndStatementDates.Text = "";
            // settleDriverDocument builds the statement from driverSettle and the truck remembered
            // by the truck-grid click; its result is the viewer's file path and, split on commas,
            // the email attachment list.
            var driverSettleUpdatedStatement = ELNEBEX.BusinessLogic.settlements.newSettleDriver.settleDriverDocument(driverSettle, truckInfo);

            //Display the file in the docviewer
            ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(new ELNEBEX.BusinessLogic.formats.ManageDocuments.documentDisplaySetup
            {
                deptNumber = deptNumber,
                deptName = "Driver Settlement",
                MC_Number = Helper.carrier.Item1,
                docDestination = Helper.doc_Destination,
                file_path = driverSettleUpdatedStatement,
                showDeleteButton = "No",
                showDocRenameControls = false,
                showDocSelectionControls = "No",
                id_number = driverSettle.driver.DriverNumber
            });
            // get_driverSettle runs before the email step, so the driver's first name and email
            // address used below are read after this call.
            get_driverSettle();

            #region Emailer or Uploader

            try
            {
                #region Body
                // The greeting is only the first name and a blank line; the rest of the body is
                // appended in the worker, and only for Email or Finalized.
                var bodyText = driverSettle.driver.FirstName + ",\n\n";

                #endregion

                // Stays empty unless the mode is Email or Finalized; for any other mode the
                // emailer still opens, with an empty subject and just the greeting as body.
                var emlSubject = "";

                BackgroundWorker backgroundWorkerEMailer = new BackgroundWorker();
                backgroundWorkerEMailer.DoWork += (s, ee) =>
                {

                    #region If This Is Email Or Finalized

                    // Any other mode string, for example "Preview", skips this block entirely and
                    // leaves subject and body unfinished.
                    if (previewOrPreviewEmailOrFinalize == "Email" || previewOrPreviewEmailOrFinalize == "Finalized")
                    {
                        // The MM/dd/yyyy strings are parsed back and reformatted for the subject
                        // line, giving "start - end" in the same pattern.
                        var formattedStartDate = DateTime.Parse(statementStartsOn).ToString("MM/dd/yyyy");
                        var formattedEndDate = DateTime.Parse(statementEndsOn).ToString("MM/dd/yyyy");

                        if (previewOrPreviewEmailOrFinalize == "Email")
                        {
                            // Email mode asks the driver to review within 24 hours and uses a "For
                            // Review" subject.
                            bodyText += "Please review the attached settlement statement, and give us your feedback within the next 24 hours.\n\nThank you.\n\n" + Helper.thisCompName;
                            emlSubject = $"Settlement Statement For Review For Period {formattedStartDate} - {formattedEndDate}";
                        }
                        else
                        {
                            // Finalized mode sends the statement for the driver's records with a
                            // subject prefixed "Pay:".
                            bodyText += "Attached, is the finalized settlement statement for your records.\n\nThank you.\n\n" + Helper.thisCompName;
                            emlSubject = $"Pay: Settlement Statement For Period {formattedStartDate} - {formattedEndDate}";

                        }

                    }

                    #endregion

                };

                // The completed handler runs on the UI thread because the worker was created
                // there, so it can open the emailer dialog. Recipients come from the driver's
                // comma-separated addresses, and each "".Split(',') gives a one-element list
                // holding an empty string. The signature block joins the company name, MC number,
                // DOT number and phone.
                backgroundWorkerEMailer.RunWorkerCompleted += (s, ee) =>
                {

                    Helper.callEmailerDialog(Helper.carrier.Item4.compEmail, driverSettle.driver.EmailAddress.Split(',').ToList(), "".Split(',').ToList(), "".Split(',').ToList(), emlSubject, bodyText, Helper.carrier.Item7 + "\nMC# " + Helper.carrier.Item1 + "   US DOT# " + Helper.carrier.Item4.compDOT + "\nTelephone: " + Helper.carrier.Item4.compPhone, driverSettleUpdatedStatement.Split(',').ToList(), false);

                };

                //Start the Thread
                backgroundWorkerEMailer.RunWorkerAsync();
                // The message loop is pumped while the worker is busy, so the completed handler,
                // which is dispatched through this loop, can run before the method returns.
                while (backgroundWorkerEMailer.IsBusy)
                {
                    Application.DoEvents();
                }

            }
            catch (Exception)
            {
            }

            #endregion

        }

        private void btnDriverSettleDelete2_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the confirmation dialog returns "Yes" after the user types
            // DELETE.
            if (showAlert.confirmActionWithResponseData("DELETE", btnDriverSettleDelete2.Text, "To delete this statement, type 'DELETE' in caps, below", "Type 'delete' in caps, here", "", "").answer_ == "Yes")
            {
                // Both labels must be filled: one holds the driver number and the other the
                // selected statement's start and end dates separated by '|'.
                if (lblDriverNumberSettle2.Text != "" && lblDriverSettleDelete2.Text != "")
                {
                    lblSelectedDriverAndStatementDates.Text = "";
                    string driverNumber = lblDriverNumberSettle2.Text.Trim();
                    string statement_dates = lblDriverSettleDelete2.Text.Trim();
                    var sp = statement_dates.Split('|');
                    // A value such as "start|end" splits into exactly two parts; any other count
                    // skips the deletion silently.
                    if (sp.Length == 2)
                    {
                        string startDate = sp[0].Trim();
                        string endDate = sp[1].Trim();
                        // Arguments go in the order start date, driver number, end date.
                        makeEdits.delete_driver_settlement(startDate, driverNumber, endDate);
                        // Clearing both labels and resetting the button text means another click
                        // cannot delete again until a statement is selected.
                        lblDriverNumberSettle2.Text = "";
                        lblDriverSettleDelete2.Text = "";
                        btnDriverSettleDelete2.Text = "Select Statement To Delete";

                        get_driverSettle();
                    }
                }
            }
        }

        private void dtpDriverSettleStartDate_ValueChanged(object sender, EventArgs e)
        {
            //Select and unselect rows in datagridview
            if (isUpdatingOrGettingData)
            {
                // Returns while data is being loaded or updated, so programmatic picker changes do
                // not overwrite the Select flags being set up.
                return;
            }
            // A load or expense is selected when its date lies inclusively between the two
            // pickers' Values, which carry a time of day as well as a date.
            if (driverSettle.Loads != null)
            {
                //Select and unselect uploaded loads
                foreach (var load in driverSettle.Loads)
                {
                    if (load.LoadDate >= dtpDriverSettleStartDate.Value && load.LoadDate <= dtpDriverSettleEndDate.Value)
                    {
                        load.Select = true;
                    }
                    else
                    {
                        load.Select = false;
                    }
                }
                //Select and unselect other expenses
                foreach (var expense in driverSettle.Expenses)
                {
                    if (expense.Date >= dtpDriverSettleStartDate.Value && expense.Date <= dtpDriverSettleEndDate.Value)
                    {
                        expense.Select = true;
                    }
                    else
                    {
                        expense.Select = false;
                    }
                }

                // Held loads, row colours and the summary binding are refreshed in this order,
                // with the summary rebound last, after the Select flags change.
                getLoadsOnHoldNow();

                color_code_selection(driverSettleLoads, driverSettleExpenses);

                dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
                dgvDriverSettleSummary.ClearSelection();
            }
        }
        private void dtpDriverSettleEndDate_ValueChanged(object sender, EventArgs e)
        {
            // Reuses the start-date handler for the end picker; that handler reads neither sender
            // nor event args, so passing null is harmless there.
            dtpDriverSettleStartDate_ValueChanged(dtpDriverSettleStartDate, null);
        }

        private void dgvTrucksInvolved_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (isUpdatingOrGettingData)
            {
                return;
            }
            // Header clicks (index -1) and the grid's new-row placeholder are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgvTrucksInvolved.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            string truck = dgvTrucksInvolved["tr_number", e.RowIndex].Value.ToString();

            // The truck's loads dated on or after the start picker's day are taken from
            // all_loads_now, sorted by date; no end bound is applied here, because the loop below
            // checks the end date.
            DataTable loadsTable = new DataView(frmSettlementsNew.all_loads_now, "LoadTruck = '" + truck + "' AND LoadDate >= '" + dtpDriverSettleStartDate.Value.ToString("yyyy-MM-dd") + "'", "LoadDate ASC", DataViewRowState.CurrentRows).ToTable();

            if (driverSettle.Loads != null)
            {
                // The clicked truck is remembered in truckInfo, which driverEmailOrFinalize later
                // passes to settleDriverDocument.
                truckInfo = truck;
                foreach (var load in driverSettle.Loads)
                {
                    if (load.LoadDate >= dtpDriverSettleStartDate.Value && load.LoadDate <= dtpDriverSettleEndDate.Value)
                    {
                        // An in-range load stays selected when it is among this truck's loads or
                        // its status lacks "deliver" in any case; a null Status makes the test
                        // null, which is not true, so it counts as undelivered. A "Delivered" load
                        // from another truck is therefore deselected.
                        if (loadsTable.Select("LoadNumber = '" + load.Load_Number + "'").Count() > 0 || load.Status?.ToLower().Contains("deliver") != true)
                        {
                            load.Select = true;
                        }
                        else
                        {
                            load.Select = false;
                        }
                    }
                    else
                    {
                        load.Select = false;
                    }
                }
                // Expenses follow the plain date-range rule whatever truck was clicked.
                foreach (var expense in driverSettle.Expenses)
                {
                    if (expense.Date >= dtpDriverSettleStartDate.Value && expense.Date <= dtpDriverSettleEndDate.Value)
                    {
                        expense.Select = true;
                    }
                    else
                    {
                        expense.Select = false;
                    }
                }

                getLoadsOnHoldNow();

                color_code_selection(driverSettleLoads, driverSettleExpenses);

                dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
                dgvDriverSettleSummary.ClearSelection();
            }
        }
        private void cmbViewMoreOrLessTables_SelectedValueChanged(object sender, EventArgs e)
        {
            List<Control> viewlessActivationList = new List<Control>() { driverSettleRecurringExpenses, driverSettleFuelCards, groupBoxAssignOwner };
            // When the combo text reads "View More Tables" the recurring-expense grid, fuel-card
            // grid and owner group box are hidden; any other text shows them.
            if (cmbViewMoreOrLessTables.Text == "View More Tables")
            {
                foreach (var item in viewlessActivationList)
                {
                    item.Visible = false;
                }
            }
            else
            {
                foreach (var item in viewlessActivationList)
                {
                    item.Visible = true;
                }
            }
        }

        private void btnViewMoreOrLessTables_Click(object sender, EventArgs e)
        {
            List<Control> viewlessActivationList = new List<Control>() { driverSettleRecurringExpenses, driverSettleFuelCards, groupBoxAssignOwner };
            // The button's text doubles as its toggle state: "View More Tables" shows the three
            // controls and flips the text, and any other text hides them and flips it back.
            if (btnViewMoreOrLessTables.Text == "View More Tables")
            {
                foreach (var item in viewlessActivationList)
                {
                    item.Visible = true;
                }
                btnViewMoreOrLessTables.Text = "View Less Tables";
            }
            else
            {
                foreach (var item in viewlessActivationList)
                {
                    item.Visible = false;
                }
                btnViewMoreOrLessTables.Text = "View More Tables";
            }
            // After each toggle the button is placed 5 pixels below the driver menu group box,
            // aligned to its left edge.
            btnViewMoreOrLessTables.Top = groupBoxDriverSettleMenu.Top + groupBoxDriverSettleMenu.Height + 5;
            btnViewMoreOrLessTables.Left = groupBoxDriverSettleMenu.Left;
        }

        /// <summary>
        /// Reapplies the date-range rule to expenses only, leaving the loads' Select flags as they
        /// are, then refreshes held loads, colours and the summary as the date handler does.
        /// </summary>
        private void SelectUnSelectTransactionFees()
        {
            //Select and unselect other expenses
            foreach (var expense in driverSettle.Expenses)
            {
                if (expense.Date >= dtpDriverSettleStartDate.Value && expense.Date <= dtpDriverSettleEndDate.Value)
                {
                    expense.Select = true;
                }
                else
                {
                    expense.Select = false;
                }
            }

            getLoadsOnHoldNow();

            color_code_selection(driverSettleLoads, driverSettleExpenses);

            dgvDriverSettleSummary.DataSource = driverSettle.settlementSummary;
            dgvDriverSettleSummary.ClearSelection();
        }

        private void showOrHideControlsDispatcherSettle(bool hideControls = false)
        {
            // Visible is set to the argument, so the default false hides all eight dispatcher
            // controls and passing true shows them.
            foreach (var item in new List<Control>() { groupBoxDateRangeDispatcher, lblDispatcherAdditionalInfoSettle, labelDispatcherSettleInfo3, dispatcherSettleLoads, dispatcherSettleExpenses, dispatcherSettleStatements, groupBoxDispatcherSettleMenu, lblDispatcherPayable })
            {
                item.Visible = hideControls;
            }

            tabPageDispatcherSettlement.BackColor = appColors.lightLightGray;
        }

        private void txtSettleDispatcher_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke refreshes the suggestions in dataGridView1 from the dispatcher
            // combo's DataTable, hides the dispatcher panels and clears the current pick. A
            // half-typed name therefore never shows a settlement that was loaded for an earlier
            // name.
            Searches.getNameChoices(txtSettleDispatcher.Text, dataGridView1, (DataTable)cmbSettleDispatcher.DataSource, txtSettleDispatcher, "DispatcherDisplay");
            showOrHideControlsDispatcherSettle();
            lblSelectedDispatcherAndStatementDates.Text = "";
            dispatcher_SelectedForSettlement = "";
            
        }

        /// <summary>
        /// On leaving the box the top suggestion is entered first, and the result is then checked
        /// against the suggestion list.
        /// </summary>
        private void txtSettleDispatcher_Leave(object sender, EventArgs e)
        {
            //Select the top choice on leave
            Searches.enterNameChoice(txtSettleDispatcher, dataGridView1, true);

            //Confirm that this is true
            var dataSource = (List<Searches.nameSearch>)dataGridView1.DataSource;
            var thisName = txtSettleDispatcher.Text;

            if (dataSource != null)
            {
                if (dataSource.Count() > 0)
                {
                    // A pick is accepted only if the first suggestion contains the box text and
                    // the text is not blank; the first space-separated word is stored, so "X1 Some
                    // Name" yields "X1".
                    if (dataSource[0].displayedStr.Contains(thisName) && !string.IsNullOrWhiteSpace(thisName))
                    {
                        btnGetSettlementDispatcher.Visible = true;
                        dispatcher_SelectedForSettlement = $"{thisName.Split(' ')[0].Trim()}";
                        return;
                    }
                }
            }

            // On failure the box gets a placeholder and the pick is cleared; the Get button's
            // visibility is not changed here.
            this.txtSettleDispatcher.Text = "None selected or found...";
            dispatcher_SelectedForSettlement = "";
        }

        private void btnGetSettlementDispatcher_Click(object sender, EventArgs e)
        {
            // Only blank text stops here; the placeholder from a failed leave is not blank, so
            // that case still reaches get_DispatcherSettle with an empty pick.
            if (string.IsNullOrWhiteSpace(txtSettleDispatcher.Text))
            {
                return;
            }

            // Exactly one of the three settlement-mode flags is set to true, marking the
            // dispatcher mode as active.
            isDriverSettlement = false;
            isDispatcherSettlement = true;
            isOwnerSettlement = false;

            get_DispatcherSettle();

            //Adjust placements of the Dispatcher Settlement controls
            groupBoxDispatcherSettleMenu.Width = dispatcherSettleStatements.Width;
            // The menu group box is laid 3 pixels under the statements grid, matching its width
            // and left edge.
            groupBoxDispatcherSettleMenu.Top = dispatcherSettleStatements.Top + dispatcherSettleStatements.Height + 3;
            groupBoxDispatcherSettleMenu.Left = dispatcherSettleStatements.Left;
        }

        /// <summary>
        /// Fetches the settlement for the stored pick and, when it is found, sets dates and labels,
        /// marks Select flags, binds and formats the three grids, stores the result in
        /// dispatcherSettle and binds the amount labels. When it is not found, it clears the grids
        /// and stores an empty settlement. The finally block then decides visibility purely from
        /// the text of lblDispatcherAdditionalInfoSettle.
        /// </summary>
        public void get_DispatcherSettle()
        {
            try
            {
                var s = dispatcherSettle;

                isDispatcherSettlement = true;
                var dr = dispatcher_SelectedForSettlement;
                var State2 = textBox29.Text;



                // The stored pick and the contents of textBox29 are the only inputs to the lookup.
                var settlement = ELNEBEX.BusinessLogic.settlements.newSettleDispatcher.dispatcherSettlement(dr, State2);

                if (settlement.isFound)
                {
                    var previouslyLoadedStatementDetails = lblSelectedDispatcherAndStatementDates.Text.Split('|');

                    // The pickers are reset only when the label is empty or has at most two '|'
                    // parts. After a first load the label reads "staff|start|end", three parts, so
                    // a reload keeps the user's chosen dates. Typing a new name clears the label,
                    // so a new dispatcher gets fresh dates.
                    if (lblSelectedDispatcherAndStatementDates.Text == "" || previouslyLoadedStatementDetails.Length <= 2)
                    {
                        dtpDispatcherSettleStartDate.Value = settlement.Last_Settlement_Date;
                        // The range runs from the last settlement date to the current moment minus
                        // one day.
                        dtpDispatcherSettleEndDate.Value = DateTime.Now.AddDays(-1);

                        lblSelectedDispatcherAndStatementDates.Text = $"{settlement.dispatcher.sStaffNumber}|{dtpDispatcherSettleStartDate.Value.ToString("yyyy-MM-dd")}|{dtpDispatcherSettleEndDate.Value.ToString("yyyy-MM-dd")}";

                    }

                    lblDispatcherAdditionalInfoSettle.Text = $"{settlement.dispatcher.status} | {settlement.dispatcher.sFullName} | {settlement.dispatcher.sEmailAddress} | {settlement.dispatcher.sPhone}";
                    // The total covers every fetched load, not just selected ones; two loads
                    // netting 100 and 250.5 show "$ 350.50 (2)".
                    labelDispatcherSettleInfo3.Text = $"{settlement.Loads.Sum(a => a.Net_To_Dispatcher).ToString("$ #,##0.00")} ({settlement.Loads.Count()})";

                    //Select and unselect uploaded loads
                    foreach (var load in settlement.Loads)
                    {
                        if (load.LoadDate >= dtpDispatcherSettleStartDate.Value && load.LoadDate <= dtpDispatcherSettleEndDate.Value)
                        {
                            load.Select = true;
                        }
                        else
                        {
                            load.Select = false;
                        }
                    }
                    //Select and unselect other expenses
                    foreach (var expense in settlement.Expenses)
                    {
                        // Expense dates are strings; an unparseable one leaves MinValue, which is
                        // replaced by 1 January 2000, so it is selected only if the start picker
                        // is on or before that day.
                        DateTime.TryParse(expense.Date, out DateTime expen_Date);
                        expen_Date = expen_Date == DateTime.MinValue ? new DateTime(2000, 1, 1) : expen_Date;

                        if (expen_Date >= dtpDispatcherSettleStartDate.Value && expen_Date <= dtpDispatcherSettleEndDate.Value)
                        {
                            expense.Select = true;
                        }
                        else
                        {
                            expense.Select = false;
                        }
                    }

                    // The grids are bound after the Select flags are set, so each row shows its
                    // flag as bound.
                    dispatcherSettleLoads.DataSource = settlement.Loads;
                    dispatcherSettleExpenses.DataSource = settlement.Expenses;
                    dispatcherSettleStatements.DataSource = settlement.Settlements;

                    List<DataGridView> lstDgv = new List<DataGridView>();
                    lstDgv.Add(dispatcherSettleLoads);
                    lstDgv.Add(dispatcherSettleExpenses);
                    lstDgv.Add(dispatcherSettleStatements);

                    #region Formatting Datagridviews
                    foreach (var dgv in lstDgv)
                    {
                        dgv.EnableHeadersVisualStyles = false;
                        dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                        dgv.ColumnHeadersHeight = 40;
                        dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                        dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                        dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                        dgv.DefaultCellStyle.BackColor = Color.LightSkyBlue;
                        dgv.GridColor = Color.WhiteSmoke;

                        dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                        dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

                        dgv.BackgroundColor = Color.LightSkyBlue;
                        dgv.AllowUserToAddRows = false;
                        dgv.RowHeadersVisible = false;
                        dgv.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        // The grid itself is editable, but the loop below makes every column
                        // except Select read-only, so only the checkbox can be changed.
                        dgv.ReadOnly = false;

                        foreach (var column in dgv.Columns)
                        {
                            if (column is DataGridViewColumn c)
                            {
                                if (c.Name == "Select")
                                {
                                    c.ReadOnly = false;
                                }
                                else
                                {
                                    c.ReadOnly = true;
                                }

                                // Columns in universally_not_visible_list_of_columns keep their
                                // place but get an empty header.
                                if (universally_not_visible_list_of_columns.Contains(c.Name))
                                {
                                    c.HeaderText = "";
                                }

                                format_dgv_column_for_click_actions(c, dgv.DefaultCellStyle.ForeColor, dgv.DefaultCellStyle.BackColor);
                            }
                        }
                    }
                    #endregion

                    this.labelDispatcherSettleStartDate.ForeColor = this.labelDispatcherSettleEndDate.ForeColor = appColors.lightLightGrayText;
                    this.groupBoxDateRangeDispatcher.BackColor = appColors.lightNavy2;

                    lblDispatcherAdditionalInfoSettle.BackColor = appColors.lightNavy2;
                    lblDispatcherAdditionalInfoSettle.ForeColor = appColors.lightLightGrayText;

                    //Sizing the datagridview columns and making them visible
                    var pctWidthLoads = new List<int>() { 20, 60, 40, 70, 70, 70, 20, 20, 20, 30, 30, 20, 20, 30, 18, 25, 25 };
                    var dv_show_lds = "Select,Load_Dates,Load_Number,Broker_Name,Pick_Up,Delivery,Driver,Empty_Miles,Invoice_Number,Invoice_Amount,Load_Amount,Load_Detention,Load_TONU,Load_Total,Dispatch_Percent,Net_To_Dispatcher,Edit".Split(',').ToList();
                    var all_currency_columns = "Load_Amount,Load_Detention,Load_TONU,Load_Total,Net_To_Dispatcher,Invoice_Amount".Split(',').ToList();
                    var all_percent_columns = "Dispatch_Percent".Split(',').ToList();

                    // The expense names, display headers and weights are three parallel lists of
                    // 10 entries, matched by index.
                    var dv_show_exp = "Select,Date,Expense,Amount,Claims,Vendor_Name,Vendor_Location,ChartOfAccNumber,Edit,Delete".Split(',').ToList();
                    var dv_show_exp_Headers = "Select,Date,Expense,Amount,Claims,Vendor Name,Vendor Location,Chart Of Acc,Edit,Delete".Split(',').ToList();
                    var pctWidthExp = new List<int>() { 20, 30, 50, 25, 25, 50, 50, 20, 20, 25 };
                    var all_currency_columns1 = "Amount,Claims".Split(',').ToList();

                    for (int i = 0; i < dispatcherSettleLoads.Columns.Count; i++)
                    {
                        var column = dispatcherSettleLoads.Columns[i];
                        // The default header swaps underscores for spaces, so Net_To_Dispatcher
                        // shows as "Net To Dispatcher".
                        column.HeaderText = column.Name.Replace("_", " ");

                        if (all_currency_columns.Contains(column.Name))
                        {
                            // C2 formats as currency with two decimals in the current culture,
                            // right-aligned with a right-aligned header.
                            column.DefaultCellStyle.Format = "C2";
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        // Any column whose name contains "Empty_" is right-aligned but gets no
                        // number format.
                        if (column.Name.Contains("Empty_"))
                        {
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }

                        if (all_percent_columns.Contains(column.Name))
                        {
                            // P2 multiplies by 100 and adds a percent sign, so a stored 0.1 shows
                            // as 10.00 %.
                            column.DefaultCellStyle.Format = "P2";
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }

                        // This is a list lookup, so only exact column names are shown; all others
                        // are hidden.
                        if (dv_show_lds.Contains(column.Name))
                        {
                            column.Visible = true;
                            column.FillWeight = pctWidthLoads[dv_show_lds.IndexOf(column.Name)];
                        }
                        else
                        {
                            column.Visible = false;
                        }

                        format_dgv_column_for_click_actions(column, dispatcherSettleLoads.DefaultCellStyle.ForeColor, dispatcherSettleLoads.DefaultCellStyle.BackColor);
                    }


                    for (int i = 0; i < dispatcherSettleExpenses.Columns.Count; i++)
                    {
                        var column = dispatcherSettleExpenses.Columns[i];
                        column.HeaderText = column.Name.Replace("_", " ");

                        if (all_currency_columns1.Contains(column.Name))
                        {
                            column.DefaultCellStyle.Format = "C2";
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }

                        if (dv_show_exp.Contains(column.Name))
                        {
                            column.FillWeight = pctWidthExp[dv_show_exp.IndexOf(column.Name)];
                            column.Visible = true;
                            // The header is then replaced from the parallel list, so Vendor_Name
                            // shows as "Vendor Name" and ChartOfAccNumber as "Chart Of Acc".
                            column.HeaderText = dv_show_exp_Headers[dv_show_exp.IndexOf(column.Name)];
                        }
                        else
                        {
                            column.Visible = false;
                        }

                        format_dgv_column_for_click_actions(column, dispatcherSettleExpenses.DefaultCellStyle.ForeColor, dispatcherSettleExpenses.DefaultCellStyle.BackColor);
                    }

                    var dv_show_stmt = "Doc_Title,Doc_Date,View,Delete".Split(',').ToList();
                    // Splitting "Title,Statement Date,," yields four entries, the last two empty,
                    // so the View and Delete columns have blank headers.
                    var dv_show_stmt_Headers = "Title,Statement Date,,".Split(',').ToList();
                    var pctWidthStmt = new List<int>() { 20, 30, 15, 15 };

                    //Sizing the datagridview columns and making them visible
                    for (int i = 0; i < dispatcherSettleStatements.Columns.Count; i++)
                    {
                        var column = dispatcherSettleStatements.Columns[i];
                        column.HeaderText = column.Name.Replace("_", " ");
                        // Here the test is a substring search in the comma-joined names rather
                        // than a list lookup; matched names then index the two parallel lists.
                        if ("Doc_Title,Doc_Date,View,Delete".Contains(column.Name))
                        {
                            column.Visible = true;
                            column.FillWeight = pctWidthStmt[dv_show_stmt.IndexOf(column.Name)];
                            column.HeaderText = dv_show_stmt_Headers[dv_show_stmt.IndexOf(column.Name)];
                        }
                        else
                        {
                            column.Visible = false;
                        }

                        format_dgv_column_for_click_actions(column, dispatcherSettleStatements.DefaultCellStyle.ForeColor, dispatcherSettleStatements.DefaultCellStyle.BackColor);
                    }

                    // The settlement is stored only after all grids are formatted, and the label
                    // bindings and the finally block read this field.
                    dispatcherSettle = settlement;
                    //Bindings

                    if (dispatcherSettle.dispatcher != null && dispatcherSettle.dispatcher is ELNEBEX.BusinessLogic.settlements.newSettleDispatcher.dispatcherInfo)
                    {
                        // Existing bindings are cleared first because adding a second binding to
                        // the same Text property throws.
                        labelDispatcherSettleInfo1.DataBindings.Clear();
                        labelDispatcherSettleInfo2.DataBindings.Clear();
                        try
                        {
                            // With formatting enabled the amount shows as "$ 1,234.50" for 1234.5;
                            // the count label below shows 3 as "(3)". Each binding is wrapped
                            // separately, so a failure in one does not stop the other.
                            labelDispatcherSettleInfo1.DataBindings.Add("Text", dispatcherSettle, "gross_income_payable_amount", true, DataSourceUpdateMode.OnPropertyChanged, true, "$ #,##0.00");
                        }
                        catch { }
                        try
                        {
                            labelDispatcherSettleInfo2.DataBindings.Add("Text", dispatcherSettle, "gross_income_payable_count", true, DataSourceUpdateMode.OnPropertyChanged, true, "(#,##0)");
                        }
                        catch { }
                        // The count label is placed 2 pixels to the right of the amount label.
                        labelDispatcherSettleInfo2.Left = labelDispatcherSettleInfo1.Left + labelDispatcherSettleInfo1.Width + 2;
                    }

                }
                else
                {
                    // On a miss the three grids are emptied and the sentinel text is written, and
                    // the finally block tests for that text.
                    dispatcherSettleLoads.DataSource = null;
                    dispatcherSettleExpenses.DataSource = null;
                    dispatcherSettleStatements.DataSource = null;

                    lblDispatcherAdditionalInfoSettle.Text = "Dispatcher Not Found!";
                    labelDispatcherSettleInfo3.Text = "";

                    lblDispatcherAdditionalInfoSettle.BackColor = appColors.lightNavy2;
                    lblDispatcherAdditionalInfoSettle.ForeColor = appColors.lightLightGrayText;

                    // An empty settlement replaces the previous one, so later payable reads do not
                    // use the last dispatcher's data.
                    dispatcherSettle = new ELNEBEX.BusinessLogic.settlements.newSettleDispatcher();

                }


            }
            catch (Exception)
            {

            }
            finally
            {

                // Visibility depends only on this label; if the label does not hold the sentinel
                // text, the panels are shown even when the lookup did not finish.
                if (lblDispatcherAdditionalInfoSettle.Text == "Dispatcher Not Found!")
                {
                    showOrHideControlsDispatcherSettle();
                    lblDispatcherAdditionalInfoSettle.Visible = true;
                }
                else
                {
                    // Panels are shown, rows recoloured and the payable line recomputed from
                    // gross_payable; grid selections are then cleared so no row starts
                    // highlighted.
                    showOrHideControlsDispatcherSettle(true);
                    color_code_selection(dispatcherSettleLoads, dispatcherSettleExpenses);
                    lblDispatcherPayable.Text = "Payable (Selected): " + dispatcherSettle.gross_payable.ToString("$ #,##0.00");

                    dispatcherSettleLoads.ClearSelection();
                    dispatcherSettleExpenses.ClearSelection();
                    dispatcherSettleStatements.ClearSelection();
                }

            }




        }

        /// <summary>
        /// After a cell edit such as ticking Select, rows are recoloured and the selected payable
        /// total is recomputed from dispatcherSettle.
        /// </summary>
        private void dispatcherSettleLoads_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Make a manual selection
            color_code_selection(dispatcherSettleLoads, dispatcherSettleExpenses);
            lblDispatcherPayable.Text = "Payable (Selected): " + dispatcherSettle.gross_payable.ToString("$ #,##0.00");
        }

        /// <summary>
        /// Expense edits trigger the same recolouring and payable refresh as load edits, because
        /// both grids feed one total.
        /// </summary>
        private void dispatcherSettleExpenses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Make a manual selection
            color_code_selection(dispatcherSettleLoads, dispatcherSettleExpenses);
            lblDispatcherPayable.Text = "Payable (Selected): " + dispatcherSettle.gross_payable.ToString("$ #,##0.00");
        }

    }
}
