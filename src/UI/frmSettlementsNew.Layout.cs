using System.Drawing;
using System.Windows.Forms;
using static ELNEBEX.UI.layoutPut;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew
    {
        /// <summary>
        /// One tab each for driver, dispatcher and owner settlements. Each tab has a header row (MC,
        /// person, get button, date range), its loads, expenses and statements grids and a menu group
        /// box; the driver tab also holds the pending-settlements summary and the floating boxes that
        /// its code moves into place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.btnMin = Put(this, new Button(), nameof(btnMin), 1800, 1, 38, 24, "_");
            this.btnMax = Put(this, new Button(), nameof(btnMax), 1840, 1, 38, 24, "[ ]");
            this.btnClose = Put(this, new Button(), nameof(btnClose), 1880, 1, 38, 24, "X");
            this.btnMin.Anchor = this.btnMax.Anchor = this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnMin.Click += this.btnMin_Click;
            this.btnMax.Click += this.btnMax_Click;
            this.btnClose.Click += this.btnClose_Click;
            this.tabControlSettlementsNew = Put(this, new TabControl(), nameof(tabControlSettlementsNew), 0, 1, 1920, 1056);
            this.tabControlSettlementsNew.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControlSettlementsNew.Selected += this.tabControlSettlementsNew_Selected;
            this.tabPageDriverSettlement = Put(this.tabControlSettlementsNew, new TabPage(), nameof(tabPageDriverSettlement), 4, 26, 1912, 1026, "Driver Settlements");
            this.tabPageDispatcherSettlement = Put(this.tabControlSettlementsNew, new TabPage(), nameof(tabPageDispatcherSettlement), 4, 26, 1912, 1026, "Dispatcher Settlements");
            this.tabPageOwnerSettlement = Put(this.tabControlSettlementsNew, new TabPage(), nameof(tabPageOwnerSettlement), 4, 26, 1912, 1026, "Owner Settlements");

            // Driver tab: header
            var p = this.tabPageDriverSettlement;
            this.labelSettleDriver = Put(p, new Label(), nameof(labelSettleDriver), 5, 5, 150, 40, "Settle: Driver");
            this.labelDriverSettleMC = Put(p, new Label(), nameof(labelDriverSettleMC), 160, 8, 40, 20, "MC#:");
            this.textBox36 = Put(p, new TextBox(), nameof(textBox36), 200, 5, 90, 23);
            this.labelDriverSettleDriver = Put(p, new Label(), nameof(labelDriverSettleDriver), 300, 8, 50, 20, "Driver:");
            this.txtSettleDriver2 = Put(p, new TextBox(), nameof(txtSettleDriver2), 350, 5, 220, 23);
            this.txtSettleDriver2.TextChanged += this.txtSettleDriver2_TextChanged;
            this.txtSettleDriver2.Leave += this.txtSettleDriver2_Leave;
            this.cmbSettleDriver = Put(p, new ComboBox(), nameof(cmbSettleDriver), 350, 30, 220, 23);
            this.cmbSettleDriver.Visible = false;
            this.autoCompleteSettlementsDriver = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.btnGetSettlementDriver = Put(p, new Button(), nameof(btnGetSettlementDriver), 575, 3, 130, 27, "Get Settlement");
            this.btnGetSettlementDriver.Click += this.btnGetSettlementDriver_Click;
            this.btnDeActivateDriver = Put(p, new Button(), nameof(btnDeActivateDriver), 710, 3, 100, 27, "De-Activate");
            this.btnDeActivateDriver.Click += this.btnDeActivateDriver_Click;
            this.lblRemoveLoadNotice = Put(p, new Label(), nameof(lblRemoveLoadNotice), 820, 5, 175, 40);
            this.groupBoxDateRangeDriver = Put(p, new GroupBox(), nameof(groupBoxDateRangeDriver), 1000, 0, 330, 50, "Statement Dates");
            this.labelDriverSettleStartDate = Put(this.groupBoxDateRangeDriver, new Label(), nameof(labelDriverSettleStartDate), 8, 22, 40, 20, "Start:");
            this.dtpDriverSettleStartDate = Put(this.groupBoxDateRangeDriver, new DateTimePicker(), nameof(dtpDriverSettleStartDate), 50, 19, 110, 23);
            this.labelDriverSettleEndDate = Put(this.groupBoxDateRangeDriver, new Label(), nameof(labelDriverSettleEndDate), 168, 22, 35, 20, "End:");
            this.dtpDriverSettleEndDate = Put(this.groupBoxDateRangeDriver, new DateTimePicker(), nameof(dtpDriverSettleEndDate), 205, 19, 110, 23);
            this.dtpDriverSettleStartDate.Format = this.dtpDriverSettleEndDate.Format = DateTimePickerFormat.Short;
            this.dtpDriverSettleStartDate.ValueChanged += this.dtpDriverSettleStartDate_ValueChanged;
            this.dtpDriverSettleEndDate.ValueChanged += this.dtpDriverSettleEndDate_ValueChanged;
            this.checkBoxOverride = Put(p, new CheckBox(), nameof(checkBoxOverride), 1340, 3, 250, 22, "Override Loads On Hold");
            this.checkBoxOverride.CheckedChanged += this.checkBoxOverride_CheckedChanged;
            this.checkBoxExcludeTransactionFees = Put(p, new CheckBox(), nameof(checkBoxExcludeTransactionFees), 1340, 27, 250, 22, "Exclude Transaction Fees");
            this.checkBoxExcludeTransactionFees.CheckedChanged += this.checkBoxExcludeTransactionFees_CheckedChanged;
            this.lblSelectedDriverAndStatementDates = Put(p, new Label(), nameof(lblSelectedDriverAndStatementDates), 1600, 5, 300, 40);
            this.buttonAddFuelTransactions = Put(p, new Button(), nameof(buttonAddFuelTransactions), 1600, 50, 170, 27, "Add Fuel Transactions");
            this.buttonAddFuelTransactions.Click += this.buttonAddFuelTransactions_Click;
            this.lblDriverAdditionalInfoSettle = Put(p, new Label(), nameof(lblDriverAdditionalInfoSettle), 5, 50, 560, 45);
            this.labelDriverSettleNetAfterFee = Put(p, new Label(), nameof(labelDriverSettleNetAfterFee), 575, 35, 400, 20);
            this.labelDriverSettleOtherInfo = Put(p, new Label(), nameof(labelDriverSettleOtherInfo), 575, 55, 400, 40);
            this.lblDriverLoadsMessage = Put(p, new Label(), nameof(lblDriverLoadsMessage), 5, 80, 600, 20);
            this.labelNotYetFactored = Put(p, new Label(), nameof(labelNotYetFactored), 620, 80, 250, 20);
            this.labelSelectLoads = Put(p, new Label(), nameof(labelSelectLoads), 5, 100, 60, 20);
            this.labelSelectExpenses = Put(p, new Label(), nameof(labelSelectExpenses), 5, 345, 60, 20);
            this.lblNotesAddNew = Put(p, new Label(), nameof(lblNotesAddNew), 1050, 700, 70, 18, "Add New");
            this.lblNotesAddNew.Click += this.lblNotesAddNew_Click;
            this.btnSaveRecurringChanging = Put(p, new Button(), nameof(btnSaveRecurringChanging), 590, 813, 115, 23, "Save Changes");
            this.btnSaveRecurringChanging.Click += this.btnSaveRecurringChanging_Click;

            // Driver tab: the floating boxes that its code places
            this.groupBoxEditDriverPercentage = Put(p, new GroupBox(), nameof(groupBoxEditDriverPercentage), 700, 813, 420, 80, "Edit Driver Dispatch Percentage");
            this.labelDriverSettleDriverDispatchPercent = Put(this.groupBoxEditDriverPercentage, new Label(), nameof(labelDriverSettleDriverDispatchPercent), 8, 23, 100, 20, "Driver:");
            this.txtDriverNumber = Put(this.groupBoxEditDriverPercentage, new TextBox(), nameof(txtDriverNumber), 110, 20, 100, 23);
            this.labelDriverSettleDispatchPercentTo = Put(this.groupBoxEditDriverPercentage, new Label(), nameof(labelDriverSettleDispatchPercentTo), 8, 49, 100, 20, "Dispatch % To:");
            this.txtPercentage = Put(this.groupBoxEditDriverPercentage, new TextBox(), nameof(txtPercentage), 110, 46, 100, 23);
            this.txtPercentage.Leave += this.txtPercentage_Leave;
            this.checkBoxUpdateSelectedLoadsOnly = Put(this.groupBoxEditDriverPercentage, new CheckBox(), nameof(checkBoxUpdateSelectedLoadsOnly), 220, 20, 195, 22, "Update Selected Loads Only");
            this.btnUpdatePercentages = Put(this.groupBoxEditDriverPercentage, new Button(), nameof(btnUpdatePercentages), 220, 45, 120, 27, "Update");
            this.btnUpdatePercentages.Click += this.btnUpdatePercentages_Click;
            this.btnEditDriverPercentageClose = Put(this.groupBoxEditDriverPercentage, new Button(), nameof(btnEditDriverPercentageClose), 345, 45, 65, 27, "Close");
            this.btnEditDriverPercentageClose.Click += this.btnEditDriverPercentageClose_Click;
            this.groupBoxAssignOwner = Put(p, new GroupBox(), nameof(groupBoxAssignOwner), 1125, 590, 300, 80, "Assign Owner To Truck");
            this.label1 = Put(this.groupBoxAssignOwner, new Label(), nameof(label1), 8, 23, 50, 20, "Owner:");
            this.comboBoxOwners = Put(this.groupBoxAssignOwner, new ComboBox(), nameof(comboBoxOwners), 60, 20, 230, 23);
            this.buttonUpdateOwner = Put(this.groupBoxAssignOwner, new Button(), nameof(buttonUpdateOwner), 60, 47, 230, 27, "Update Owner");
            this.buttonUpdateOwner.Click += this.buttonUpdateOwner_Click;
            this.panelTransferToOwner = Put(p, new Panel(), nameof(panelTransferToOwner), 1125, 345, 500, 300);
            this.panelTransferToOwner.Visible = false;
            this.labelTransferToOwner = Put(this.panelTransferToOwner, new Label(), nameof(labelTransferToOwner), 5, 5, 490, 20, "Transfer To Owner");
            this.dgvTransferToOwner = Put(this.panelTransferToOwner, new DataGridView(), nameof(dgvTransferToOwner), 5, 28, 490, 230);
            this.buttonTransferToOwner = Put(this.panelTransferToOwner, new Button(), nameof(buttonTransferToOwner), 5, 264, 200, 30, "Transfer To Owner");
            this.buttonTransferToOwner.Click += this.buttonTransferToOwner_Click;
            this.buttonTransferToOwnerClear = Put(this.panelTransferToOwner, new Button(), nameof(buttonTransferToOwnerClear), 210, 264, 140, 30, "Clear");
            this.buttonTransferToOwnerClear.Click += this.buttonTransferToOwnerClear_Click;
            this.buttonTransferToOwnerClose = Put(this.panelTransferToOwner, new Button(), nameof(buttonTransferToOwnerClose), 355, 264, 140, 30, "Close");
            this.buttonTransferToOwnerClose.Click += this.buttonTransferToOwnerClose_Click;
            this.panelSettlementSummary = Put(p, new Panel(), nameof(panelSettlementSummary), 14, 264, 1521, 700);
            this.labelDriverSettleDriverPendingSettlements = Put(this.panelSettlementSummary, new Label(), nameof(labelDriverSettleDriverPendingSettlements), 10, 5, 600, 20, "Drivers Pending Settlement");
            this.dgvDriverPendingSettlements = Put(this.panelSettlementSummary, new DataGridView(), nameof(dgvDriverPendingSettlements), 10, 28, 1500, 300);
            this.dgvDriverPendingSettlements.CellContentClick += this.dgvDriverPendingSettlements_CellContentClick;
            this.dgvDriverPendingSettlementsExpense = Put(this.panelSettlementSummary, new DataGridView(), nameof(dgvDriverPendingSettlementsExpense), 10, 335, 840, 155);
            this.labelDriverTruckOwnerCombinations = Put(this.panelSettlementSummary, new Label(), nameof(labelDriverTruckOwnerCombinations), 860, 335, 650, 20, "Driver, Truck And Owner");
            this.dgvDriverTruckOwnerCombinations = Put(this.panelSettlementSummary, new DataGridView(), nameof(dgvDriverTruckOwnerCombinations), 860, 358, 650, 330);
            this.panelLoadsNotFactored = Put(p, new Panel(), nameof(panelLoadsNotFactored), 1600, 80, 300, 200);
            this.panelLoadsNotFactored.Visible = false;
            this.lblLoadsNotYetFactored = Put(this.panelLoadsNotFactored, new Label(), nameof(lblLoadsNotYetFactored), 5, 5, 290, 20, "Loads Not Yet Factored");
            this.dgvLoadsNotYetFactored = Put(this.panelLoadsNotFactored, new DataGridView(), nameof(dgvLoadsNotYetFactored), 5, 28, 290, 165);

            // Driver tab: grids
            this.driverSettleLoads = Put(p, new DataGridView(), nameof(driverSettleLoads), 5, 100, 1895, 242);
            this.driverSettleLoads.CellContentClick += this.driverSettleLoads_CellContentClick;
            this.driverSettleLoads.CellContentDoubleClick += this.driverSettleLoads_CellContentDoubleClick;
            this.driverSettleLoads.CellClick += this.driverSettleLoads_CellClick;
            this.driverSettleLoads.CellLeave += this.driverSettleLoads_CellLeave;
            this.driverSettleLoads.CellEndEdit += this.driverSettleLoads_CellEndEdit;
            this.driverSettleLoads.RowEnter += this.driverSettleLoads_RowEnter;
            this.driverSettleLoads.RowLeave += this.driverSettleLoads_RowLeave;
            this.driverSettleLoads.Leave += this.driverSettleLoads_Leave;
            this.driverSettleExpenses = Put(p, new DataGridView(), nameof(driverSettleExpenses), 5, 345, 1117, 330);
            this.driverSettleExpenses.CellContentClick += this.driverSettleExpenses_CellContentClick;
            this.driverSettleExpenses.CellContentDoubleClick += this.driverSettleExpenses_CellContentDoubleClick;
            this.driverSettleExpenses.CellEndEdit += this.driverSettleExpenses_CellEndEdit;
            this.driverSettleExpenses.Leave += this.driverSettleExpenses_Leave;
            this.driverSettleStatements = Put(p, new DataGridView(), nameof(driverSettleStatements), 1125, 345, 300, 330);
            this.driverSettleStatements.CellContentClick += this.driverSettleStatements_CellContentClick;
            this.dgvDriverSettleSummary = Put(p, new DataGridView(), nameof(dgvDriverSettleSummary), 1428, 345, 470, 506);
            this.driverSettleNotes = Put(p, new DataGridView(), nameof(driverSettleNotes), 5, 678, 1117, 132);
            this.driverSettleNotes.CellContentClick += this.driverSettleNotes_CellContentClick;
            this.dgvTrucksInvolved = Put(p, new DataGridView(), nameof(dgvTrucksInvolved), 1125, 678, 300, 132);
            this.dgvTrucksInvolved.CellContentClick += this.dgvTrucksInvolved_CellContentClick;
            this.driverSettleRecurringExpenses = Put(p, new DataGridView(), nameof(driverSettleRecurringExpenses), 5, 813, 700, 110);
            this.driverSettleRecurringExpenses.CellContentClick += this.driverSettleRecurringExpenses_CellContentClick;
            this.driverSettleRecurringExpenses.CellEndEdit += this.driverSettleRecurringExpenses_CellEndEdit;
            this.driverSettleRecurringExpenses.DataError += this.driverSettleRecurringExpenses_DataError;
            this.driverSettleRecurringExpenses.Leave += this.driverSettleRecurringExpenses_Leave;
            this.driverSettleFuelCards = Put(p, new DataGridView(), nameof(driverSettleFuelCards), 708, 813, 414, 110);
            this.driverSettleFuelCards.CellContentClick += this.driverSettleFuelCards_CellContentClick;

            // Driver tab: menu
            var m = this.groupBoxDriverSettleMenu = Put(p, new GroupBox(), nameof(groupBoxDriverSettleMenu), 1125, 855, 773, 140, "Driver Settlement");
            this.btnDriverSettlementView = Put(m, new Button(), nameof(btnDriverSettlementView), 6, 18, 125, 30, "View Draft");
            this.btnDriverSettlementView.Click += this.btnDriverSettlementView_Click;
            this.btnDriverSettlementFinalize = Put(m, new Button(), nameof(btnDriverSettlementFinalize), 133, 18, 125, 30, "Finalize");
            this.btnDriverSettlementFinalize.Click += this.btnDriverSettlementFinalize_Click;
            this.btnAddNewExpense = Put(m, new Button(), nameof(btnAddNewExpense), 260, 18, 125, 30, "Add New Expense");
            this.btnAddNewExpense.Click += this.btnAddNewExpense_Click;
            this.btnLoadAdjustmentEnter = Put(m, new Button(), nameof(btnLoadAdjustmentEnter), 387, 18, 125, 30, "Load Adjustment");
            this.btnLoadAdjustmentEnter.Click += this.btnLoadAdjustmentEnter_Click;
            this.btnCalculateLoanPayments = Put(m, new Button(), nameof(btnCalculateLoanPayments), 514, 18, 125, 30, "Loan Payments");
            this.btnCalculateLoanPayments.Click += this.btnCalculateLoanPayments_Click;
            this.btnEditDriverPercentage = Put(m, new Button(), nameof(btnEditDriverPercentage), 641, 18, 125, 30, "Edit Percentage");
            this.btnEditDriverPercentage.Click += this.btnEditDriverPercentage_Click;
            this.btnMarkLoadSettled = Put(m, new Button(), nameof(btnMarkLoadSettled), 6, 52, 125, 30, "Mark Load Settled");
            this.btnMarkLoadSettled.Click += this.btnMarkLoadSettled_Click;
            this.btnMarkExpenseSettled = Put(m, new Button(), nameof(btnMarkExpenseSettled), 133, 52, 125, 30, "Mark Expense Settled");
            this.btnMarkExpenseSettled.Click += this.btnMarkExpenseSettled_Click;
            this.btnViewAllLoadsAndExpenses = Put(m, new Button(), nameof(btnViewAllLoadsAndExpenses), 260, 52, 125, 30, "All Loads/Expenses");
            this.btnViewAllLoadsAndExpenses.Click += this.btnViewAllLoadsAndExpenses_Click;
            this.btnViewDepositBalance2 = Put(m, new Button(), nameof(btnViewDepositBalance2), 387, 52, 125, 30, "Deposit Balance");
            this.btnViewDepositBalance2.Click += this.btnViewDepositBalance2_Click;
            this.btnViewOlderSettlement = Put(m, new Button(), nameof(btnViewOlderSettlement), 514, 52, 125, 30, "Older Settlements");
            this.btnViewOlderSettlement.Click += this.btnViewOlderSettlement_Click;
            this.btnDriverSettleDelete2 = Put(m, new Button(), nameof(btnDriverSettleDelete2), 641, 52, 125, 30, "Delete Selected Statement");
            this.btnDriverSettleDelete2.Click += this.btnDriverSettleDelete2_Click;
            this.checkBoxExcludeYTD = Put(m, new CheckBox(), nameof(checkBoxExcludeYTD), 6, 88, 125, 22, "Exclude YTD");
            this.lblDriverNumberSettle2 = Put(m, new Label(), nameof(lblDriverNumberSettle2), 133, 90, 125, 20);
            this.lblTruckNumberSettle2 = Put(m, new Label(), nameof(lblTruckNumberSettle2), 260, 90, 125, 20);
            this.lblDriverSettleDelete2 = Put(m, new Label(), nameof(lblDriverSettleDelete2), 387, 90, 379, 20);
            this.cmbViewMoreOrLessTables = Put(p, new ComboBox(), nameof(cmbViewMoreOrLessTables), 1125, 998, 200, 23);
            this.cmbViewMoreOrLessTables.Items.AddRange(new object[] { "View More Tables", "View Less Tables" });
            this.cmbViewMoreOrLessTables.SelectedValueChanged += this.cmbViewMoreOrLessTables_SelectedValueChanged;
            this.btnViewMoreOrLessTables = Put(p, new Button(), nameof(btnViewMoreOrLessTables), 1125, 998, 200, 25, "View More Tables");
            this.btnViewMoreOrLessTables.Click += this.btnViewMoreOrLessTables_Click;

            // Dispatcher tab
            p = this.tabPageDispatcherSettlement;
            this.labelSettleDispatcher = Put(p, new Label(), nameof(labelSettleDispatcher), 5, 5, 170, 40, "Settle: Dispatcher");
            this.labelDispatcherSettleMC = Put(p, new Label(), nameof(labelDispatcherSettleMC), 180, 8, 40, 20, "MC#:");
            this.textBox29 = Put(p, new TextBox(), nameof(textBox29), 220, 5, 90, 23);
            this.labelDispatcherSettleDispatcher = Put(p, new Label(), nameof(labelDispatcherSettleDispatcher), 320, 8, 75, 20, "Dispatcher:");
            this.txtSettleDispatcher = Put(p, new TextBox(), nameof(txtSettleDispatcher), 395, 5, 250, 23);
            this.txtSettleDispatcher.TextChanged += this.txtSettleDispatcher_TextChanged;
            this.txtSettleDispatcher.Leave += this.txtSettleDispatcher_Leave;
            this.cmbSettleDispatcher = Put(p, new ComboBox(), nameof(cmbSettleDispatcher), 395, 30, 250, 23);
            this.cmbSettleDispatcher.Visible = false;
            this.btnGetSettlementDispatcher = Put(p, new Button(), nameof(btnGetSettlementDispatcher), 650, 3, 130, 27, "Get Settlement");
            this.btnGetSettlementDispatcher.Click += this.btnGetSettlementDispatcher_Click;
            this.groupBoxDateRangeDispatcher = Put(p, new GroupBox(), nameof(groupBoxDateRangeDispatcher), 1000, 0, 330, 50, "Statement Dates");
            this.labelDispatcherSettleStartDate = Put(this.groupBoxDateRangeDispatcher, new Label(), nameof(labelDispatcherSettleStartDate), 8, 22, 40, 20, "Start:");
            this.dtpDispatcherSettleStartDate = Put(this.groupBoxDateRangeDispatcher, new DateTimePicker(), nameof(dtpDispatcherSettleStartDate), 50, 19, 110, 23);
            this.labelDispatcherSettleEndDate = Put(this.groupBoxDateRangeDispatcher, new Label(), nameof(labelDispatcherSettleEndDate), 168, 22, 35, 20, "End:");
            this.dtpDispatcherSettleEndDate = Put(this.groupBoxDateRangeDispatcher, new DateTimePicker(), nameof(dtpDispatcherSettleEndDate), 205, 19, 110, 23);
            this.dtpDispatcherSettleStartDate.Format = this.dtpDispatcherSettleEndDate.Format = DateTimePickerFormat.Short;
            this.dtpDispatcherSettleStartDate.ValueChanged += this.dtpDispatcherSettleStartDate_ValueChanged;
            this.dtpDispatcherSettleEndDate.ValueChanged += this.dtpDispatcherSettleEndDate_ValueChanged;
            this.lblSelectedDispatcherAndStatementDates = Put(p, new Label(), nameof(lblSelectedDispatcherAndStatementDates), 1340, 5, 300, 40);
            this.lblDispatcherPayable = Put(p, new Label(), nameof(lblDispatcherPayable), 1340, 50, 300, 25);
            this.lblDispatcherAdditionalInfoSettle = Put(p, new Label(), nameof(lblDispatcherAdditionalInfoSettle), 5, 50, 560, 45);
            this.labelDispatcherSettleInfo1 = Put(p, new Label(), nameof(labelDispatcherSettleInfo1), 575, 35, 150, 20);
            this.labelDispatcherSettleInfo2 = Put(p, new Label(), nameof(labelDispatcherSettleInfo2), 730, 35, 100, 20);
            this.labelDispatcherSettleInfo3 = Put(p, new Label(), nameof(labelDispatcherSettleInfo3), 575, 58, 250, 20);
            this.lblDispatcherLoadsMessage = Put(p, new Label(), nameof(lblDispatcherLoadsMessage), 5, 80, 600, 20);
            this.dataGridView1 = Put(p, new DataGridView(), nameof(dataGridView1), 395, 30, 250, 150);
            this.dataGridView1.Visible = false;
            this.dispatcherSettleLoads = Put(p, new DataGridView(), nameof(dispatcherSettleLoads), 5, 100, 1895, 350);
            this.dispatcherSettleLoads.CellContentClick += this.dispatcherSettleLoads_CellContentClick;
            this.dispatcherSettleLoads.CellEndEdit += this.dispatcherSettleLoads_CellEndEdit;
            this.dispatcherSettleExpenses = Put(p, new DataGridView(), nameof(dispatcherSettleExpenses), 5, 455, 1500, 300);
            this.dispatcherSettleExpenses.CellContentClick += this.dispatcherSettleExpenses_CellContentClick;
            this.dispatcherSettleExpenses.CellEndEdit += this.dispatcherSettleExpenses_CellEndEdit;
            this.dispatcherSettleStatements = Put(p, new DataGridView(), nameof(dispatcherSettleStatements), 1508, 455, 390, 300);
            this.dispatcherSettleStatements.CellContentClick += this.dispatcherSettleStatements_CellContentClick;
            m = this.groupBoxDispatcherSettleMenu = Put(p, new GroupBox(), nameof(groupBoxDispatcherSettleMenu), 1508, 758, 390, 150, "Dispatcher Settlement");
            this.btnDispatcherSettlementView = Put(m, new Button(), nameof(btnDispatcherSettlementView), 6, 18, 122, 30, "View Draft");
            this.btnDispatcherSettlementView.Click += this.btnDispatcherSettlementView_Click;
            this.btnDispatcherSettlementFinalize = Put(m, new Button(), nameof(btnDispatcherSettlementFinalize), 132, 18, 122, 30, "Finalize");
            this.btnDispatcherSettlementFinalize.Click += this.btnDispatcherSettlementFinalize_Click;
            this.btnAddNewExpenseDispatcher = Put(m, new Button(), nameof(btnAddNewExpenseDispatcher), 258, 18, 122, 30, "Add New Expense");
            this.btnAddNewExpenseDispatcher.Click += this.btnAddNewExpenseDispatcher_Click;
            this.btnDispatcherSettleDelete = Put(m, new Button(), nameof(btnDispatcherSettleDelete), 6, 52, 248, 30, "Delete Selected Statement");
            this.btnDispatcherSettleDelete.Click += this.btnDispatcherSettleDelete_Click;
            this.lblDispatcherSettleDelete = Put(m, new Label(), nameof(lblDispatcherSettleDelete), 258, 58, 122, 20);
            this.btnDispatcherSettlementDispatchPercent = Put(m, new Button(), nameof(btnDispatcherSettlementDispatchPercent), 6, 86, 170, 30, "Update Dispatch %");
            this.btnDispatcherSettlementDispatchPercent.Click += this.btnDispatcherSettlementDispatchPercent_Click;
            this.txtDispatcherSettlementDispatchPercent = Put(m, new TextBox(), nameof(txtDispatcherSettlementDispatchPercent), 180, 90, 74, 23);
            this.txtDispatcherSettlementDispatchPercent.Leave += this.txtDispatcherSettlementDispatchPercent_Leave;
            this.checkBoxUpdateSelectedLoadsOnly1 = Put(m, new CheckBox(), nameof(checkBoxUpdateSelectedLoadsOnly1), 258, 86, 128, 34, "Selected Loads Only");

            // Owner tab
            p = this.tabPageOwnerSettlement;
            this.labelSettleOwner = Put(p, new Label(), nameof(labelSettleOwner), 5, 5, 170, 40, "Settle: Owner");
            this.labelOwnerSettleMC = Put(p, new Label(), nameof(labelOwnerSettleMC), 180, 8, 40, 20, "MC#:");
            this.textBox32 = Put(p, new TextBox(), nameof(textBox32), 220, 5, 90, 23);
            this.labelOwnerSettleOwner = Put(p, new Label(), nameof(labelOwnerSettleOwner), 320, 8, 75, 20, "Owner:");
            this.txtSettleOwner = Put(p, new TextBox(), nameof(txtSettleOwner), 395, 5, 250, 23);
            this.txtSettleOwner.TextChanged += this.txtSettleOwner_TextChanged;
            this.txtSettleOwner.Leave += this.txtSettleOwner_Leave;
            this.cmbSettleOwner = Put(p, new ComboBox(), nameof(cmbSettleOwner), 395, 30, 250, 23);
            this.cmbSettleOwner.Visible = false;
            this.btnGetSettlementOwner = Put(p, new Button(), nameof(btnGetSettlementOwner), 650, 3, 130, 27, "Get Settlement");
            this.btnGetSettlementOwner.Click += this.btnGetSettlementOwner_Click;
            this.groupBoxDateRangeOwner = Put(p, new GroupBox(), nameof(groupBoxDateRangeOwner), 1000, 0, 330, 50, "Statement Dates");
            this.label3 = Put(this.groupBoxDateRangeOwner, new Label(), nameof(label3), 8, 22, 40, 20, "Start:");
            this.dtpOwnerSettleStartDate = Put(this.groupBoxDateRangeOwner, new DateTimePicker(), nameof(dtpOwnerSettleStartDate), 50, 19, 110, 23);
            this.label4 = Put(this.groupBoxDateRangeOwner, new Label(), nameof(label4), 168, 22, 35, 20, "End:");
            this.dtpOwnerSettleEndDate = Put(this.groupBoxDateRangeOwner, new DateTimePicker(), nameof(dtpOwnerSettleEndDate), 205, 19, 110, 23);
            this.dtpOwnerSettleStartDate.Format = this.dtpOwnerSettleEndDate.Format = DateTimePickerFormat.Short;
            this.dtpOwnerSettleStartDate.ValueChanged += this.dtpOwnerSettleStartDate_ValueChanged;
            this.dtpOwnerSettleEndDate.ValueChanged += this.dtpOwnerSettleEndDate_ValueChanged;
            this.lblSelectedOwnerAndStatementDates = Put(p, new Label(), nameof(lblSelectedOwnerAndStatementDates), 1340, 5, 300, 40);
            this.lblOwnerPayable = Put(p, new Label(), nameof(lblOwnerPayable), 1340, 50, 300, 25);
            this.lblOwnerAdditionalInfoSettle = Put(p, new Label(), nameof(lblOwnerAdditionalInfoSettle), 5, 50, 560, 45);
            this.labelOwnerSettleInfo1 = Put(p, new Label(), nameof(labelOwnerSettleInfo1), 575, 35, 200, 20);
            this.labelOwnerSettleInfo2 = Put(p, new Label(), nameof(labelOwnerSettleInfo2), 780, 35, 200, 20);
            this.labelOwnerSettleInfo3 = Put(p, new Label(), nameof(labelOwnerSettleInfo3), 575, 58, 400, 20);
            this.textBox34 = Put(p, new TextBox(), nameof(textBox34), 650, 35, 340, 23);
            this.textBox33 = Put(p, new TextBox(), nameof(textBox33), 650, 60, 340, 23);
            this.textBox33.Visible = this.textBox34.Visible = false;
            this.lblWhenOwnerSettlementIsAvailable = Put(p, new Label(), nameof(lblWhenOwnerSettlementIsAvailable), 1340, 78, 560, 20);
            this.richTextBoxOwnerSettleInfo = Put(p, new RichTextBox(), nameof(richTextBoxOwnerSettleInfo), 1600, 5, 300, 40);
            this.richTextBoxOwnerSettleInfo.Visible = false;
            this.lblOwnerLoadsMessage = Put(p, new Label(), nameof(lblOwnerLoadsMessage), 5, 80, 600, 20);
            this.dataGridView2 = Put(p, new DataGridView(), nameof(dataGridView2), 395, 30, 250, 150);
            this.dataGridView2.Visible = false;
            this.ownerSettleLoads = Put(p, new DataGridView(), nameof(ownerSettleLoads), 5, 100, 1895, 350);
            this.ownerSettleLoads.CellContentClick += this.ownerSettleLoads_CellContentClick;
            this.ownerSettleLoads.CellEndEdit += this.ownerSettleLoads_CellEndEdit;
            this.ownerSettleExpenses = Put(p, new DataGridView(), nameof(ownerSettleExpenses), 5, 455, 1500, 300);
            this.ownerSettleExpenses.CellContentClick += this.ownerSettleExpenses_CellContentClick;
            this.ownerSettleExpenses.CellEndEdit += this.ownerSettleExpenses_CellEndEdit;
            this.ownerSettleStatements = Put(p, new DataGridView(), nameof(ownerSettleStatements), 1508, 455, 390, 300);
            this.ownerSettleStatements.CellContentClick += this.ownerSettleStatements_CellContentClick;
            m = this.groupBoxOwnerSettleMenu = Put(p, new GroupBox(), nameof(groupBoxOwnerSettleMenu), 1508, 758, 390, 90, "Owner Settlement");
            this.btnOwnerSettlementView = Put(m, new Button(), nameof(btnOwnerSettlementView), 6, 18, 122, 30, "View Draft");
            this.btnOwnerSettlementView.Click += this.btnOwnerSettlementView_Click;
            this.btnOwnerSettlementFinalize = Put(m, new Button(), nameof(btnOwnerSettlementFinalize), 132, 18, 122, 30, "Finalize");
            this.btnOwnerSettlementFinalize.Click += this.btnOwnerSettlementFinalize_Click;
            this.btnAddNewExpenseOwner = Put(m, new Button(), nameof(btnAddNewExpenseOwner), 258, 18, 122, 30, "Add New Expense");
            this.btnAddNewExpenseOwner.Click += this.btnAddNewExpenseOwner_Click;
            this.btnOwnerSettlementDelete = Put(m, new Button(), nameof(btnOwnerSettlementDelete), 6, 52, 248, 30, "Select Statement To Delete");
            this.btnOwnerSettlementDelete.Click += this.btnOwnerSettlementDelete_Click;
            this.lblOwnerSettlementDelete = Put(m, new Label(), nameof(lblOwnerSettlementDelete), 258, 58, 122, 20);

            // Right-click menu of the driver tab
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            foreach (var (item, text, click) in new (ToolStripMenuItem, string, System.EventHandler)[] {
                (this.viewDraftSettlementToolStripMenuItem = new ToolStripMenuItem(), "View Draft Settlement", this.viewDraftSettlementToolStripMenuItem_Click),
                (this.emailDraftSettlementToolStripMenuItem = new ToolStripMenuItem(), "Email Draft Settlement", this.emailDraftSettlementToolStripMenuItem_Click),
                (this.finalizeSettlementToolStripMenuItem = new ToolStripMenuItem(), "Finalize Settlement", this.finalizeSettlementToolStripMenuItem_Click),
                (this.deleteSelectedSettlementToolStripMenuItem = new ToolStripMenuItem(), "Delete Selected Settlement", this.deleteSelectedSettlementToolStripMenuItem_Click),
                (this.addNewExpenseToolStripMenuItem = new ToolStripMenuItem(), "Add New Expense", this.addNewExpenseToolStripMenuItem_Click),
                (this.recurringExpensesToolStripMenuItem = new ToolStripMenuItem(), "Recurring Expenses", this.recurringExpensesToolStripMenuItem_Click),
                (this.updateFuelTransactionsToolStripMenuItem = new ToolStripMenuItem(), "Update Fuel Transactions", this.updateFuelTransactionsToolStripMenuItem_Click),
                (this.addOrViewNotesToolStripMenuItem = new ToolStripMenuItem(), "Add Or View Notes", this.addOrViewNotesToolStripMenuItem_Click),
                (this.logBookAnalysisToolStripMenuItem = new ToolStripMenuItem(), "Log Book Analysis", this.logBookAnalysisToolStripMenuItem_Click) })
            {
                item.Text = text;
                item.Click += click;
                this.contextMenuStrip1.Items.Add(item);
            }
            this.tabPageDriverSettlement.ContextMenuStrip = this.contextMenuStrip1;

            this.timer1 = new Timer(this.components) { Interval = 100 };
            this.timer1.Tick += this.timer1_Tick;
            this.ClientSize = new Size(1920, 1057);
            this.Name = "frmSettlementsNew";
            this.Text = "Settlements";
            this.Load += this.frmSettlementsNew_Load;
            this.FormClosing += this.frmSettlementsNew_FormClosing;
            this.ResumeLayout(false);
        }
    }
}
