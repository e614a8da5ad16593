/*
 * Drives the dispatcher-settlement grids and buttons and the start of the owner-settlement tab on
 * the settlements form, all working on the shared dispatcherSettle object that
 * get_DispatcherSettle fills. Clicking a statement row remembers its date and name as "date|name"
 * in a hidden label, and both delete paths read that label back. Edit and add clicks hand work to
 * other forms through static fields (frmAddExpenseNew.incomingExpense,
 * Helper.load_number_for_edit), which must be set before those forms are created. Date-picker
 * changes re-flag which loads and expenses fall in the period, and preview or finalize builds the
 * statement document and opens the e-mail dialog. The owner part filters a name search, keeps the
 * chosen owner's ID and reveals the owner controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.settlements.newSettleOwner;

using ELNEBEX;
using ELNEBEX.BusinessLogic.settlements;
namespace ELNEBEX.UI {
  public partial class frmSettlementsNew : Syncfusion.Windows.Forms.MetroForm {
    /// <summary>
    /// Handles a click on a statement row. The Delete column asks for typed confirmation and then
    /// deletes; any other column selects the statement for deletion and opens it in the document
    /// viewer.
    /// </summary>
    private void dispatcherSettleStatements_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dispatcherSettleStatements.Rows[e.RowIndex].IsNewRow) {
        if (dispatcherSettleStatements.Columns[e.ColumnIndex].Name == "Delete") {
          // The user must type DELETE in the dialog; any answer other than "Yes" stops here.
          var confirmDelete = BusinessLogic.messages.showAlert.confirmActionWithResponseData("DELETE", btnDispatcherSettleDelete.Text,
                                 "To delete this statement, type 'DELETE' in caps, below", "Type 'delete' in caps, here", "", "");

          if (confirmDelete.answer_ != "Yes")
            return;

          // The label is empty until a statement row has been clicked, so deletion needs an
          // earlier row selection.
          if (lblDispatcherSettleDelete.Text != "") {
            lblSelectedDispatcherAndStatementDates.Text = "";
            string doc_Num;
            string iCarrierID = dispatcherSettle.dispatcher.sStaffNumber;
            string doc_Name;
            // The label holds "MM/dd/yyyy|statement name", so the split must give exactly two
            // parts; the date goes in as doc_Num and the staff number as iCarrierID.
            string[] info = lblDispatcherSettleDelete.Text.Split('|');
            if (info.Length == 2) {
              doc_Num = info[0].Trim();
              doc_Name = info[1].Trim();
              BusinessLogic.edits.makeEdits.delete_dispatcher_settlement(doc_Num, iCarrierID, doc_Name);
              lblDispatcherSettleDelete.Text = "";
              btnDispatcherSettleDelete.Text = "Select Statement To Delete";
              // Reloads the grids so the deleted statement disappears.
              get_DispatcherSettle();
            }
          }
        }
        else {
          var statement = dispatcherSettleStatements["Doc_Name", e.RowIndex].Value.ToString();
          // Reformats the grid date so the label and button text use MM/dd/yyyy, e.g. a stored
          // 2021-03-05 becomes 03/05/2021.
          var statementDate = DateTime.Parse(dispatcherSettleStatements["Doc_Date", e.RowIndex].Value.ToString()).ToString("MM/dd/yyyy");

          btnDispatcherSettleDelete.Text = "Delete Selected Statement For " + statementDate;
          // This "date|name" pair is what both delete paths split on '|'.
          lblDispatcherSettleDelete.Text = statementDate + "|" + statement;

          if (!btnDispatcherSettleDelete.Visible)
            btnDispatcherSettleDelete.Visible = true;

          BusinessLogic.formats.ManageDocuments
              .docViewerNewDoc(statement, Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination, "Yes", "No", "No", false, false, "");
        }
      }
    }
    /// <summary>
    /// Clicking Delete, Edit or Add_New on an expense row opens the expense form filled from that
    /// row's entry in dispatcherSettle.Expenses.
    /// </summary>
    private void dispatcherSettleExpenses_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dispatcherSettleExpenses.Rows[e.RowIndex].IsNewRow) {
        if (dispatcherSettleExpenses.Columns[e.ColumnIndex].Name == "Delete" ||
            dispatcherSettleExpenses.Columns[e.ColumnIndex].Name == "Edit" ||
            dispatcherSettleExpenses.Columns[e.ColumnIndex].Name == "Add_New") {
          string dispatcherNum = dispatcherSettle.dispatcher.sStaffNumber;
          // Matches the row to its expense by DispatcherAndOwnerSettleID; if no expense matches,
          // nothing opens.
          var item = dispatcherSettle.Expenses.Where(dd => dd.DispatcherAndOwnerSettleID == dispatcherSettleExpenses["DispatcherAndOwnerSettleID", e.RowIndex].Value.ToString()).ToList();
          if (item.Count > 0) {
            var expenseRow = item[0];
            // long.Parse needs the ID to be numeric. The single expense date is used as both start
            // and end date.
            BusinessLogic.Expenses.expensesDriver expense = new BusinessLogic.Expenses.expensesDriver {
              expID = long.Parse(expenseRow.DispatcherAndOwnerSettleID),
              ExpTitle = expenseRow.Expense,
              ExpCode = expenseRow.ChartOfAccNumber,
              ExpAmount = expenseRow.Amount,
              ExpRefundableAmount = expenseRow.Claims,
              ExpVendor = expenseRow.Vendor_Name,
              ExpVendorAddress = expenseRow.Vendor_Location,
              ExpOwner = dispatcherNum,
              ExpOwnerDepartment = "Dispatcher Expense",
              expStartDate = DateTime.Parse(expenseRow.Date),
              expEndDate = DateTime.Parse(expenseRow.Date),

            };
            // Marks the form as doing a dispatcher settlement before the expense form opens.
            isDispatcherSettlement = true;
            // The expense goes to the new form through a static field, so it is set before the
            // form is constructed.
            UI.frmAddExpenseNew.incomingExpense = expense;
            UI.frmAddExpenseNew addExpense = new UI.frmAddExpenseNew(null);
            // Any exception from showing the form is swallowed.
            try { addExpense.Show(); }
            catch { }
          }
        }
      }
    }
    /// <summary>
    /// Delete, Edit, Add_New and Load_Number clicks on a load row all open the load editor for that
    /// row's load number.
    /// </summary>
    private void dispatcherSettleLoads_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dispatcherSettleLoads.Rows[e.RowIndex].IsNewRow) {
        if (dispatcherSettleLoads.Columns[e.ColumnIndex].Name == "Delete" ||
            dispatcherSettleLoads.Columns[e.ColumnIndex].Name == "Edit" ||
            dispatcherSettleLoads.Columns[e.ColumnIndex].Name == "Add_New" ||
            dispatcherSettleLoads.Columns[e.ColumnIndex].Name == "Load_Number") {
          // The load number is passed through a static helper field, so it must be set before
          // frmEditLoad is created.
          Helper.load_number_for_edit = dispatcherSettleLoads["Load_Number", e.RowIndex].Value.ToString();
          UI.frmEditLoad frmEdit = new UI.frmEditLoad(this);
          try { frmEdit.Show(); }
          catch { }


        }
      }
    }
    /// <summary>
    /// Sets each load's and expense's Select flag to whether its date falls inside the picked
    /// range, ends included, then refreshes the row colours and the payable total.
    /// </summary>
    private void dtpDispatcherSettleStartDate_ValueChanged(object sender, EventArgs e) {
      if (dispatcherSettle.Loads != null) {
        foreach (var load in dispatcherSettle.Loads) {
          if (load.LoadDate >= dtpDispatcherSettleStartDate.Value && load.LoadDate <= dtpDispatcherSettleEndDate.Value)
            load.Select = true;
          else
            load.Select = false;
        }
      }
      if (dispatcherSettle.Expenses != null) {
        foreach (var expense in dispatcherSettle.Expenses) {
          // Expense dates are strings and are parsed on every check, so a date that cannot be
          // parsed throws here.
          if (DateTime.Parse(expense.Date) >= dtpDispatcherSettleStartDate.Value && DateTime.Parse(expense.Date) <= dtpDispatcherSettleEndDate.Value)
            expense.Select = true;
          else
            expense.Select = false;
        }
      }
      color_code_selection(dispatcherSettleLoads, dispatcherSettleExpenses);
      // The payable total is read after the Select flags have been set.
      lblDispatcherPayable.Text = "Payable (Selected): " + dispatcherSettle.gross_payable.ToString("$ #,##0.00");

      dispatcherSettleLoads.ClearSelection();
      dispatcherSettleExpenses.ClearSelection();
      dispatcherSettleStatements.ClearSelection();

    }
    /// <summary>
    /// Either picker change runs the same re-selection, so both ends of the range are always
    /// applied together.
    /// </summary>
    private void dtpDispatcherSettleEndDate_ValueChanged(object sender, EventArgs e) {
      dtpDispatcherSettleStartDate_ValueChanged(dtpDispatcherSettleStartDate, null);
    }
    /// <summary>
    /// Applies a new dispatch percentage to the dispatcher's loads, either to all of them or only
    /// to the selected ones, on a background worker, then reloads the settlement.
    /// </summary>
    private void btnDispatcherSettlementDispatchPercent_Click(object sender, EventArgs e) {
      string dispatcherNum = dispatcherSettle.dispatcher.sStaffNumber;
      string percentage = "0.03";
      // Input of 1 or more counts as a whole percent and anything below as a fraction: "3" or
      // "3.00 %" gives 0.030, "0.5" gives 0.500, and text that cannot be parsed gives 0.000.
      double percentAsDouble = double.TryParse((txtDispatcherSettlementDispatchPercent.Text.Replace("%", "").Trim()), out double t) ? t : 0.00;
      if (percentAsDouble >= 1)
        percentage = ((percentAsDouble) / 100d).ToString("#0.000");
      else
        percentage = (percentAsDouble).ToString("#0.000");

      List<string> selectedLoadsOnly = new List<string>();
      if (checkBoxUpdateSelectedLoadsOnly1.Checked) {
        // Takes the load numbers of rows whose Select cell reads "True"; the checkbox is then
        // cleared, so the choice applies to this one update only.
        selectedLoadsOnly = dispatcherSettleLoads.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells["Select"].Value.ToString()
        == "True").Select(row => row.Cells["Load_Number"].Value.ToString()).ToList();
        checkBoxUpdateSelectedLoadsOnly1.Checked = false;
      }
      else {
        // Passing null tells the update to cover every load instead of a list.
        selectedLoadsOnly = null;
      }
      // The button stays disabled until the worker finishes, which blocks a second click.
      btnDispatcherSettlementDispatchPercent.Enabled = false;
      BackgroundWorker _backgroundWorker = new BackgroundWorker();
      _backgroundWorker.DoWork += (s, ee) => {
        ELNEBEX.BusinessLogic.edits.makeEdits.change_dispatcher_or_driver_percent(dispatcherNum, percentage, "Dispatcher", Helper.carrier.Item1, selectedLoadsOnly);
      };
      _backgroundWorker.RunWorkerCompleted += (s, ee) => {
        btnDispatcherSettlementDispatchPercent.Enabled = true;
        btnGetSettlementDispatcher_Click(btnGetSettlementDispatcher, null);
      };
      _backgroundWorker.RunWorkerAsync();
      // Pumps UI messages until the worker ends, so the handler does not return until the update
      // and reload are done.
      while (_backgroundWorker.IsBusy)
        Application.DoEvents();
    }
    /// <summary>
    /// Shows the typed percentage as a percent, with the same 1-or-more rule as the update: "3"
    /// becomes "3.00 %" and "0.5" becomes "50.00 %".
    /// </summary>
    private void txtDispatcherSettlementDispatchPercent_Leave(object sender, EventArgs e) {
      double percentAsDouble = double.TryParse((txtDispatcherSettlementDispatchPercent.Text.Replace("%", "").Trim()), out double t) ? t : 0.00;
      if (percentAsDouble >= 1)
        percentAsDouble = percentAsDouble / 100d;
      txtDispatcherSettlementDispatchPercent.Text = (percentAsDouble).ToString("#0.00 %");
    }
    /// <summary>
    /// Builds a preview statement for the picked period, shows it, and opens the e-mail dialog
    /// addressed to the dispatcher with the document attached.
    /// </summary>
    private void btnDispatcherSettlementView_Click(object sender, EventArgs e) {
      string docType = Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS;

      // A fresh Carrier record carries the period and mode; "Preview" sets the mode the document
      // builder receives.
      dispatcherSettle.companyInfo = new BusinessLogic.settlements.newSettleDispatcher.Carrier();
      dispatcherSettle.companyInfo.statementStartDate = dtpDispatcherSettleStartDate.Value.ToString("MM/dd/yyyy");
      dispatcherSettle.companyInfo.statementEndDate = dtpDispatcherSettleEndDate.Value.ToString("MM/dd/yyyy");
      dispatcherSettle.companyInfo.statePreviewOrEmailOrFinalize = "Preview";

      string docName = BusinessLogic.settlements.newSettleDispatcher.settleDispatcherDocument(dispatcherSettle);
      BusinessLogic.formats.ManageDocuments.docViewerNewDoc(docName, docType, Helper.carrier.Item1
        , Helper.doc_Destination, "Yes", "No", "No", false, false, "");
      // The dispatcher's address field may hold several addresses separated by commas, and the
      // returned document name is split on commas into the attachment list.
      Helper.callEmailerDialog(Helper.carrier.Item4.compEmail, dispatcherSettle.dispatcher.sEmailAddress.Split(',').ToList(), "".Split(',').ToList(),
          "".Split(',').ToList(), dispatcherSettlementEmailSubjectPreview + " For Period "
          + dispatcherSettle.companyInfo.statementStartDate + " - " + dispatcherSettle.companyInfo.statementEndDate, dispatcherSettlementEmailBodyPreview,
          Helper.carrier.Item7 + "\nMC# " + Helper.carrier.Item1 + "   US DOT# " + Helper.carrier.Item4.compDOT + "\nTelephone: " + Helper.carrier.Item4.compPhone,
          docName.Split(',').ToList(), false);
    }
    /// <summary>
    /// Same as preview but with "Finalized" mode and the finalized subject and body; it also
    /// reloads the grids before the e-mail dialog opens.
    /// </summary>
    private void btnDispatcherSettlementFinalize_Click(object sender, EventArgs e) {
      string docType = Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS;

      dispatcherSettle.companyInfo = new BusinessLogic.settlements.newSettleDispatcher.Carrier();
      dispatcherSettle.companyInfo.statementStartDate = dtpDispatcherSettleStartDate.Value.ToString("MM/dd/yyyy");
      dispatcherSettle.companyInfo.statementEndDate = dtpDispatcherSettleEndDate.Value.ToString("MM/dd/yyyy");
      dispatcherSettle.companyInfo.statePreviewOrEmailOrFinalize = "Finalized";

      string docName = BusinessLogic.settlements.newSettleDispatcher.settleDispatcherDocument(dispatcherSettle);
      BusinessLogic.formats.ManageDocuments.docViewerNewDoc(docName, docType, Helper.carrier.Item1
        , Helper.doc_Destination, "Yes", "No", "No", false, false, "");

      lblSelectedDispatcherAndStatementDates.Text = "";
      // The grids are reloaded after finalizing, before the e-mail dialog opens, so the new
      // statement shows in the list. The reloaded settlement has no period, so the finalized
      // one's is kept for the e-mail.
      var period = dispatcherSettle.companyInfo;
      get_DispatcherSettle();
      Helper.callEmailerDialog(Helper.carrier.Item4.compEmail, dispatcherSettle.dispatcher.sEmailAddress.Split(',').ToList(), "".Split(',').ToList(), "".Split(',').ToList(),
          dispatcherSettlementEmailSubjectFinalized + " For Period " + period.statementStartDate + " - " + period.statementEndDate,
          dispatcherSettlementEmailBodyFinalized,
          Helper.carrier.Item7 + "\nMC# " + Helper.carrier.Item1 + "   US DOT# " + Helper.carrier.Item4.compDOT + "\nTelephone: " + Helper.carrier.Item4.compPhone,
          docName.Split(',').ToList(), false);
    }
    /// <summary>
    /// Button version of the statement delete: same confirmation and label parsing as the grid's
    /// Delete column, but it leaves the selected-dispatcher label as it is.
    /// </summary>
    private void btnDispatcherSettleDelete_Click(object sender, EventArgs e) {
      var confirmDelete = BusinessLogic.messages.showAlert.confirmActionWithResponseData("DELETE", btnDispatcherSettleDelete.Text,
                                       "To delete this statement, type 'DELETE' in caps, below", "Type 'delete' in caps, here", "", "");

      if (confirmDelete.answer_ != "Yes")
        return;

      if (lblDispatcherSettleDelete.Text != "") {
        string doc_Num;
        string iCarrierID = dispatcherSettle.dispatcher.sStaffNumber;
        string doc_Name;
        string[] info = lblDispatcherSettleDelete.Text.Split('|');
        if (info.Length == 2) {
          doc_Num = info[0].Trim();
          doc_Name = info[1].Trim();
          BusinessLogic.edits.makeEdits.delete_dispatcher_settlement(doc_Num, iCarrierID, doc_Name);
          lblDispatcherSettleDelete.Text = "";
          btnDispatcherSettleDelete.Text = "Select Statement To Delete";
          get_DispatcherSettle();
        }
      }
    }
    /// <summary>
    /// Opens the expense form for a new dispatcher expense with only the owner and department
    /// filled. The owner comes from dispatcher_SelectedForSettlement, not from the loaded
    /// dispatcher's staff number.
    /// </summary>
    private void btnAddNewExpenseDispatcher_Click(object sender, EventArgs e) {
      BusinessLogic.Expenses.expensesDriver newExpense = new BusinessLogic.Expenses.expensesDriver {
        ExpOwnerDepartment = "Dispatcher Expense",
        ExpOwner = dispatcher_SelectedForSettlement,
      };
      UI.frmAddExpenseNew.incomingExpense = newExpense;
      UI.frmAddExpenseNew addExpense = new UI.frmAddExpenseNew(null);
      addExpense.Show();
    }
    /// <summary>
    /// Visible takes the argument's value as given, so the default false hides the owner controls
    /// and true shows them; the tab background is reset either way.
    /// </summary>
    private void showOrHideControlsOwnerSettle(bool hideControls = false) {
      foreach (Control p in new List<Control> {
        groupBoxDateRangeOwner,
          lblOwnerAdditionalInfoSettle,
          labelOwnerSettleInfo1,
          labelOwnerSettleInfo2,
          ownerSettleLoads,
          ownerSettleExpenses,
          ownerSettleStatements,
          groupBoxOwnerSettleMenu,
        lblOwnerPayable}) {
        p.Visible = hideControls;
      }
      tabPageOwnerSettlement.BackColor = appColors.lightLightGray;
    }
    /// <summary>
    /// Each edit re-filters the name choices from the owner combo's table, hides the owner controls
    /// and clears the chosen owner, so an old selection never outlives a changed name.
    /// </summary>
    private void txtSettleOwner_TextChanged(object sender, EventArgs e) {
      BusinessLogic.formats.Searches.getNameChoices(txtSettleOwner.Text, dataGridView2, (DataTable)cmbSettleOwner.DataSource, txtSettleOwner, "OwnerDisplay");
      showOrHideControlsOwnerSettle(false);
      lblSelectedOwnerAndStatementDates.Text = "";
      owner_SelectedForSettlement = "";
    }
    /// <summary>
    /// Takes the chosen name from the search grid. It keeps the owner's ID only when the first
    /// result contains the typed text and the text is not blank; otherwise it shows a "none found"
    /// message and clears the ID.
    /// </summary>
    private void txtSettleOwner_Leave(object sender, EventArgs e) {
      BusinessLogic.formats.Searches.enterNameChoice(txtSettleOwner, dataGridView2, true);
      var searchResults = (List<BusinessLogic.formats.Searches.nameSearch>)dataGridView2.DataSource;
      string txtEntered = txtSettleOwner.Text;
      if (searchResults != null && searchResults.Count() > 0) {
        if (searchResults[0].displayedStr.Contains(txtEntered) && !string.IsNullOrWhiteSpace(txtEntered)) {
          btnGetSettlementOwner.Visible = true;
          // The owner ID is the first space-separated word, e.g. "1042 Smith Trucking" gives
          // "1042".
          owner_SelectedForSettlement = txtEntered.Split(' ')[0].Trim();
        }
        else {
          txtSettleOwner.Text = "None selected or found...";
          owner_SelectedForSettlement = "";
        }
      }
      else {
        txtSettleOwner.Text = "None selected or found...";
        owner_SelectedForSettlement = "";
      }
    }
    /// <summary>
    /// Switches the form to owner-settlement mode, loads the owner's data and then places the menu
    /// group box 3 pixels below the statements grid, matching its left edge and width.
    /// </summary>
    private void btnGetSettlementOwner_Click(object sender, EventArgs e) {
      if (string.IsNullOrWhiteSpace(txtSettleOwner.Text))
        return;
      // Only one settlement kind flag is set at a time.
      isDriverSettlement = false; isDispatcherSettlement = false; isOwnerSettlement = true;
      get_OwnerSettle();
      groupBoxOwnerSettleMenu.Width = ownerSettleStatements.Width;
      groupBoxOwnerSettleMenu.Top = ownerSettleStatements.Top + ownerSettleStatements.Height + 3;
      groupBoxOwnerSettleMenu.Left = ownerSettleStatements.Left;
    }
  }
}
