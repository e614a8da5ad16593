using Microsoft.Win32;
using Syncfusion.Licensing;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the window's controls; the four Initialize... methods called at its end continue the setup, in order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.loadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterNewLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newLoadsAmazonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getBOLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFolderLocalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromEmailOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getRateConsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFolderLocalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fromEmailOutlookToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settlementsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settlementsAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.accountingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeChecksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeAPaymentToELNEBEXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.form1099ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringBrokerReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFactoringReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadBrokerReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadAmazonReceiptsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoringScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelTransactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelCardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getTeamviewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getAdobeAcrobatReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchDisplaySizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getAdobeScanMobileAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iFTAIRPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.safetyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlELNEBEX = new System.Windows.Forms.TabControl();
            this.tabPageLoads = new System.Windows.Forms.TabPage();
            this.panelSfDataGrid = new System.Windows.Forms.Panel();
            this.gradientLabelDriverInfo = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.sfDataGridLoadsAll = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.buttonCreateFactoring = new System.Windows.Forms.Button();
            this.buttonCreateInvoices = new System.Windows.Forms.Button();
            this.dgvSearchBroker = new System.Windows.Forms.DataGridView();
            this.lblUpdateNotice_Regular = new System.Windows.Forms.Label();
            this.lblStatsLoads2 = new System.Windows.Forms.Label();
            this.lblStatsLoads = new System.Windows.Forms.Label();
            this.panelShowFilteredLoadsReportFilterSelection = new System.Windows.Forms.Panel();
            this.lblReportFilterStats = new System.Windows.Forms.Label();
            this.btnShowFilteredLoadsClearFilter = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.dtpShowFilteredLoadsStartDate = new System.Windows.Forms.DateTimePicker();
            this.label50 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.dtpShowFilteredLoadsEndDate = new System.Windows.Forms.DateTimePicker();
            this.cmbShowFilteredLoadsSearchItem = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.btnShowFilteredLoadsGetData = new System.Windows.Forms.Button();
            this.cmbShowFilteredLoadsCategory = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.panelColumnOrder = new System.Windows.Forms.Panel();
            this.btnColumnOrder = new System.Windows.Forms.Button();
            this.dgvColumnOrder = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.lblColumnOrder = new System.Windows.Forms.Label();
            this.dgvLoadsAll = new System.Windows.Forms.DataGridView();
            this.panelLoads = new System.Windows.Forms.Panel();
            this.txtLoadInfoInvoice2 = new System.Windows.Forms.TextBox();
            this.lblLoadInfoInvoice2 = new System.Windows.Forms.Label();
            this.btnDoNotInvoice = new System.Windows.Forms.Button();
            this.labelAssignOwnerToTruckNotice = new System.Windows.Forms.Label();
            this.btnCancelThisLoad = new System.Windows.Forms.Button();
            this.lblAnchor = new System.Windows.Forms.Label();
            this.richTextBoxInstructions = new System.Windows.Forms.RichTextBox();
            this.lblLoadEnteredBy = new System.Windows.Forms.Label();
            this.btnManageDocuments = new System.Windows.Forms.Button();
            this.tabControlEditOptions = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvHoursOfService4 = new System.Windows.Forms.DataGridView();
            this.dgvHoursOfService2 = new System.Windows.Forms.DataGridView();
            this.lblLocationUpdatedTime = new System.Windows.Forms.Label();
            this.dgvHoursOfService = new System.Windows.Forms.DataGridView();
            this.btnLoadInfoSendLoadToDriver = new System.Windows.Forms.Button();
            this.btnLoadInfoAmazonLoads = new System.Windows.Forms.Button();
            this.btnAcceptRateCon = new System.Windows.Forms.Button();
            this.dgvHoursOfService3 = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_LoadsReverseOwnerSettled = new System.Windows.Forms.Button();
            this.btn_LoadsReverseDispatcherSettled = new System.Windows.Forms.Button();
            this.btn_LoadsReverseDriver2Settled = new System.Windows.Forms.Button();
            this.btn_LoadsReverseDriver1Settled = new System.Windows.Forms.Button();
            this.btn_LoadsOwnerSettled = new System.Windows.Forms.Button();
            this.btn_LoadsDispatcherSettled = new System.Windows.Forms.Button();
            this.btn_LoadsDriver2Settled = new System.Windows.Forms.Button();
            this.btn_LoadsDriver1Settled = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_LoadsDelete = new System.Windows.Forms.Button();
            this.btn_LoadsChangeNumber = new System.Windows.Forms.Button();
            this.btn_LoadsCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLoadInfoAssignLoads = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceReverseDoNotFactor = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceDoNotFactor = new System.Windows.Forms.Button();
            this.btn_LoadsCreateInvoice = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceReverseDoNotInvoice = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceDoNotInvoice = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceReverseFactor = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceDelete = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceReFactor = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceReInvoice = new System.Windows.Forms.Button();
            this.btn_LoadsInvoiceFactor = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label40 = new System.Windows.Forms.Label();
            this.dgvLoadIFTAMilesReCalculated = new System.Windows.Forms.DataGridView();
            this.btnLoadInfoRecalculateMiles = new System.Windows.Forms.Button();
            this.lblLoadFueling = new System.Windows.Forms.Label();
            this.dgvLoadIFTAMiles = new System.Windows.Forms.DataGridView();
            this.lblLoadMiles = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.richTextBoxPeopleAndVehicles = new System.Windows.Forms.RichTextBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.btnLoadInfoSendDriverTripSheet = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnLoadInfoChangeCarrierPercent = new System.Windows.Forms.Button();
            this.cmbChangePercentageForID = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtLoadInfoChangeCarrierPercentDriverNumber = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.txtLoadInfoChangeCarrierPercentFrom = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtLoadInfoChangeCarrierPercentTo = new System.Windows.Forms.TextBox();
            this.btnLoadInfoSendDriverEmail = new System.Windows.Forms.Button();
            this.btnAssignLoads = new System.Windows.Forms.Button();
            this.btnLoadInfoAddEditAdjustments = new System.Windows.Forms.Button();
            this.dgvLoadAdjustments = new System.Windows.Forms.DataGridView();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.btnSettleNotesViewAll = new System.Windows.Forms.Button();
            this.btnSettleNotes = new System.Windows.Forms.Button();
            this.dgvLoadNotes = new System.Windows.Forms.DataGridView();
            this.dgvLoadAcceptStopsAndTimes = new System.Windows.Forms.DataGridView();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.dgvLoadFinancialStats = new System.Windows.Forms.DataGridView();
            this.lblLoadProfitability = new System.Windows.Forms.Label();
            this.tabPageLoadFilters = new System.Windows.Forms.TabPage();
            this.lblLastLoadNumber = new System.Windows.Forms.Label();
            this.tabControlFilteredSummary = new System.Windows.Forms.TabControl();
            this.tabPageDriverLoads = new System.Windows.Forms.TabPage();
            this.dataGridViewDriverLoads = new System.Windows.Forms.DataGridView();
            this.tabPageDispatcherLoads = new System.Windows.Forms.TabPage();
            this.dataGridViewDispatcherLoads = new System.Windows.Forms.DataGridView();
            this.tabPageTruckLoads = new System.Windows.Forms.TabPage();
            this.dataGridViewTruckLoads = new System.Windows.Forms.DataGridView();
            this.tabPageBrokerLoads = new System.Windows.Forms.TabPage();
            this.dataGridViewBrokerLoads = new System.Windows.Forms.DataGridView();
            this.label42 = new System.Windows.Forms.Label();
            this.btnLoadInfoNewRateCon = new System.Windows.Forms.Button();
            this.btnLoadInfoViewLastLoad = new System.Windows.Forms.Button();
            this.btnLoadInfoClearLoad = new System.Windows.Forms.Button();
            this.btnLoadInfoSaveLoad = new System.Windows.Forms.Button();
            this.dgvLoadMoreInfo2 = new System.Windows.Forms.DataGridView();
            this.dgvLoadOtherInfoOnLoad = new System.Windows.Forms.DataGridView();
            this.lblLoadInfoLoadDates = new System.Windows.Forms.Label();
            this.dgvLoadMoreInfo = new System.Windows.Forms.DataGridView();
            this.labelStopsCounter = new System.Windows.Forms.Label();
            this.dgvLoadAdditionalInfo = new System.Windows.Forms.DataGridView();
            this.panelLoadNumberCarrier = new System.Windows.Forms.Panel();
            this.lblLoadInfoBrokerNumber = new System.Windows.Forms.Label();
            this.txtLoadInfoLoadID = new System.Windows.Forms.TextBox();
            this.lblLoadInfoLoadStatus = new System.Windows.Forms.Label();
            this.txtLoadInfoDriver2 = new System.Windows.Forms.TextBox();
            this.lblLoadInfoLoadNumber = new System.Windows.Forms.Label();
            this.txtLoadInfoLoadNumber = new System.Windows.Forms.TextBox();
            this.lblLoadInfoBrokerName = new System.Windows.Forms.Label();
            this.txtLoadInfoBrokerName = new System.Windows.Forms.TextBox();
            this.lblLoadInfoDispatcher = new System.Windows.Forms.Label();
            this.txtLoadInfoTrailer = new System.Windows.Forms.TextBox();
            this.txtLoadInfoDispatcher = new System.Windows.Forms.TextBox();
            this.lblLoadInfoTrailer = new System.Windows.Forms.Label();
            this.lblLoadInfoDriver1 = new System.Windows.Forms.Label();
            this.txtLoadInfoTruck = new System.Windows.Forms.TextBox();
            this.txtLoadInfoDriver1 = new System.Windows.Forms.TextBox();
            this.lblLoadInfoTruck = new System.Windows.Forms.Label();
            this.lblLoadInfoDriver2 = new System.Windows.Forms.Label();
            this.dgvLoadDocuments = new System.Windows.Forms.DataGridView();
            this.dgvLoadAmounts = new System.Windows.Forms.DataGridView();
            this.dgvLoadStops = new System.Windows.Forms.DataGridView();
            this.tabPageReports = new System.Windows.Forms.TabPage();
            this.tabPageSettlements = new System.Windows.Forms.TabPage();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.richTextBoxDefaultColumnOrder = new System.Windows.Forms.RichTextBox();
            this.panelReAuthorizeMC = new System.Windows.Forms.Panel();
            this.labelReAuthorizeMessage = new System.Windows.Forms.Label();
            this.btnClickForUpdateELNEBEX2 = new System.Windows.Forms.Button();
            this.panelSwitchFailure = new System.Windows.Forms.Panel();
            this.labelNotFoundMC = new System.Windows.Forms.Label();
            this.labelSwitchingMCs = new System.Windows.Forms.Label();
            this.labelELNEBEXStartUpPage = new System.Windows.Forms.Label();
            this.panelBaseLogin = new System.Windows.Forms.Panel();
            this.panel1Login = new System.Windows.Forms.Panel();
            this.labelStartUpVersion = new System.Windows.Forms.Label();
            this.labelELNEBEXLoginBannerMsg = new System.Windows.Forms.Label();
            this.pictureBox1Login = new System.Windows.Forms.PictureBox();
            this.panel2Login = new System.Windows.Forms.Panel();
            this.labelNotAuthorizedMessage = new System.Windows.Forms.Label();
            this.btnClickForUpdateELNEBEX = new System.Windows.Forms.Button();
            this.cmbNewCarrier = new System.Windows.Forms.ComboBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblSettingUpPleaseWait = new System.Windows.Forms.Label();
            this.txtLoginMCNumber = new System.Windows.Forms.TextBox();
            this.lblLoginFailed = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.btnLoginCancel = new System.Windows.Forms.Button();
            this.txtLoginUserName = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.txtLoginPassword = new System.Windows.Forms.TextBox();
            this.checkBoxTermsOfUsePolicies = new System.Windows.Forms.CheckBox();
            this.btnViewTrainingVideos = new System.Windows.Forms.Button();
            this.panelBottomCaption = new System.Windows.Forms.Panel();
            this.comboBoxCarrierData = new System.Windows.Forms.ComboBox();
            this.btnDirectory = new System.Windows.Forms.Button();
            this.buttonOrderBy = new System.Windows.Forms.Button();
            this.checkBoxOrderBy = new System.Windows.Forms.CheckBox();
            this.btnClockInAndOut = new System.Windows.Forms.Button();
            this.buttonUpdateDocumentsNow = new System.Windows.Forms.Button();
            this.buttonAddBOLSorPODS = new System.Windows.Forms.Button();
            this.lblCarrierName = new System.Windows.Forms.Label();
            this.carrierMC = new System.Windows.Forms.ComboBox();
            this.btnAddExpenseNow = new System.Windows.Forms.Button();
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.timerForClock = new System.Windows.Forms.Timer(this.components);
            this.panelMenuHolder = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonMaximize = new System.Windows.Forms.Button();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.labelELNEBEXVersion = new System.Windows.Forms.Label();
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addViewLoadNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneNewLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleNewLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.amazonLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendBrokerPacketDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSampleRateConsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editLoadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLoadNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoiceLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addReadLoadNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doNotFactorLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doNotFactorLoadReverseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterNewBOLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.missingBOLsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.createInvoicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factorInvoicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reSendFactoredInvoicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directBillInvoicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settlementsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enterExpensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driverExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dispatcherExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.truckExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trailerExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.officeExpenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.payELNEBEXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pickDeliveryDaysApartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuelPricesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickEditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitOrCombineDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brokerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dispatcherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.truckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trailerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.staffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayMoreOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLoadOnDriverAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAmazonLoadStopCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elneBexMiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.safetyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestBOLFromDriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelDirectory = new System.Windows.Forms.Panel();
            this.buttonAddMember = new System.Windows.Forms.Button();
            this.labelSearchSelectionStats2 = new System.Windows.Forms.Label();
            this.labelSearchMCS150Count = new System.Windows.Forms.Label();
            this.dgvDirectoryClickedResults = new System.Windows.Forms.DataGridView();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.richTextBoxDisplaySelected = new System.Windows.Forms.RichTextBox();
            this.btnSaveUpdatesFromDirectory = new System.Windows.Forms.Button();
            this.richTextBoxDirectoryUpdateQRY = new System.Windows.Forms.RichTextBox();
            this.labelSearchGroupHeader = new System.Windows.Forms.Label();
            this.comboBoxDirectorySearch = new System.Windows.Forms.ComboBox();
            this.labelSearchSelectionStats = new System.Windows.Forms.Label();
            this.label454 = new System.Windows.Forms.Label();
            this.txtDirectorySearch = new System.Windows.Forms.TextBox();
            this.labelSearchInputHeader = new System.Windows.Forms.Label();
            this.btnDirectoryExit = new System.Windows.Forms.Button();
            this.dgvDirectory = new System.Windows.Forms.DataGridView();
            this.panelSplitCombineDocs = new System.Windows.Forms.Panel();
            this.label265 = new System.Windows.Forms.Label();
            this.lbxCombineFiles = new System.Windows.Forms.ListBox();
            this.btnCombineFiles = new System.Windows.Forms.Button();
            this.btnSplitFiles = new System.Windows.Forms.Button();
            this.btnSplitCombineDocsExit = new System.Windows.Forms.Button();
            this.btnSplitCombineDocsRemove = new System.Windows.Forms.Button();
            this.lblSplitCombineDocsSize = new System.Windows.Forms.Label();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.timerDisplayUpdates = new System.Windows.Forms.Timer(this.components);
            this.autoCompleteMain = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.autoCompleteMain2 = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.gradientPanelExtLocationUpdates = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.gradientLabel6 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.textBoxCurrentLocation = new System.Windows.Forms.TextBox();
            this.gradientLabel5 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.radioButtonAdv3 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxSelectStop = new System.Windows.Forms.ComboBox();
            this.sfButtonCloseBrokerUpdater = new Syncfusion.WinForms.Controls.SfButton();
            this.sfButtonSendEmailBrokerUpdater = new Syncfusion.WinForms.Controls.SfButton();
            this.radioButtonAdv2 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.radioButtonAdv1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.gradientLabel4 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.gradientLabel2 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.gradientLabel1 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.gradientLabel3 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.richTextBoxTest1 = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelRateConDownload = new System.Windows.Forms.Panel();
            this.buttonRateConClose = new System.Windows.Forms.Button();
            this.buttonRateConDownload = new System.Windows.Forms.Button();
            this.comboBoxRateConLoad = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxRateConMC = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelAddressUpdater = new System.Windows.Forms.Panel();
            this.buttonAddressUpdaterClose = new System.Windows.Forms.Button();
            this.labelBrokerID = new System.Windows.Forms.Label();
            this.labelBrokerSearchHeader = new System.Windows.Forms.Label();
            this.labelAddressSingleLine = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxSuite = new System.Windows.Forms.TextBox();
            this.textBoxZip = new System.Windows.Forms.TextBox();
            this.textBoxState = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.buttonBrokerSearchedSave = new System.Windows.Forms.Button();
            this.textBoxNewEmailAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxNewAddress = new System.Windows.Forms.TextBox();
            this.richTextBoxMessagesScrolledSelections = new System.Windows.Forms.RichTextBox();
            this.panelMessagesScrolledSelections = new System.Windows.Forms.Panel();
            this.buttonMessagesScrolledSelectionsClose = new System.Windows.Forms.Button();
            this.tabControlELNEBEX.SuspendLayout();
            this.tabPageLoads.SuspendLayout();
            this.panelSfDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridLoadsAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearchBroker)).BeginInit();
            this.panelShowFilteredLoadsReportFilterSelection.SuspendLayout();
            this.panelColumnOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumnOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadsAll)).BeginInit();
            this.panelLoads.SuspendLayout();
            this.tabControlEditOptions.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoursOfService4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoursOfService2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoursOfService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHoursOfService3)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadIFTAMilesReCalculated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadIFTAMiles)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAdjustments)).BeginInit();
            this.tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAcceptStopsAndTimes)).BeginInit();
            this.tabPage17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadFinancialStats)).BeginInit();
            this.tabPageLoadFilters.SuspendLayout();
            this.tabControlFilteredSummary.SuspendLayout();
            this.tabPageDriverLoads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDriverLoads)).BeginInit();
            this.tabPageDispatcherLoads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDispatcherLoads)).BeginInit();
            this.tabPageTruckLoads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTruckLoads)).BeginInit();
            this.tabPageBrokerLoads.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBrokerLoads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadMoreInfo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadOtherInfoOnLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadMoreInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAdditionalInfo)).BeginInit();
            this.panelLoadNumberCarrier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadAmounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoadStops)).BeginInit();
            this.panelLogin.SuspendLayout();
            this.panelReAuthorizeMC.SuspendLayout();
            this.panelSwitchFailure.SuspendLayout();
            this.panelBaseLogin.SuspendLayout();
            this.panel1Login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1Login)).BeginInit();
            this.panel2Login.SuspendLayout();
            this.panelBottomCaption.SuspendLayout();
            this.panelMenuHolder.SuspendLayout();
            this.contextMenuStripMain.SuspendLayout();
            this.panelDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectoryClickedResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDirectory)).BeginInit();
            this.panelSplitCombineDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExtLocationUpdates)).BeginInit();
            this.gradientPanelExtLocationUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAdv3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAdv2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAdv1)).BeginInit();
            this.panelRateConDownload.SuspendLayout();
            this.panelAddressUpdater.SuspendLayout();
            this.panelMessagesScrolledSelections.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.BackColor = System.Drawing.Color.LightSkyBlue;
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStripMain.Location = new System.Drawing.Point(311, 3);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(202, 24);
            this.menuStripMain.TabIndex = 407;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // loadsToolStripMenuItem
            // 
            this.loadsToolStripMenuItem.BackColor = System.Drawing.Color.LightSkyBlue;
            this.loadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadsAllToolStripMenuItem,
            this.enterNewLoadToolStripMenuItem,
            this.newLoadsAmazonToolStripMenuItem,
            this.assignLoadsToolStripMenuItem,
            this.getBOLsToolStripMenuItem,
            this.getRateConsToolStripMenuItem});
            this.loadsToolStripMenuItem.Name = "loadsToolStripMenuItem";
            this.loadsToolStripMenuItem.Size = new System.Drawing.Size(55, 21);
            this.loadsToolStripMenuItem.Text = "Loads";
            // 
            // loadsAllToolStripMenuItem
            // 
            this.loadsAllToolStripMenuItem.Name = "loadsAllToolStripMenuItem";
            this.loadsAllToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.loadsAllToolStripMenuItem.Text = "Loads-All";
            this.loadsAllToolStripMenuItem.Click += new System.EventHandler(this.loadsAllToolStripMenuItem_Click);
            // 
            // enterNewLoadToolStripMenuItem
            // 
            this.enterNewLoadToolStripMenuItem.Name = "enterNewLoadToolStripMenuItem";
            this.enterNewLoadToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.enterNewLoadToolStripMenuItem.Text = "Enter New Load";
            this.enterNewLoadToolStripMenuItem.Click += new System.EventHandler(this.enterNewLoadToolStripMenuItem_Click);
            // 
            // newLoadsAmazonToolStripMenuItem
            // 
            this.newLoadsAmazonToolStripMenuItem.Name = "newLoadsAmazonToolStripMenuItem";
            this.newLoadsAmazonToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.newLoadsAmazonToolStripMenuItem.Text = "New Loads - Amazon";
            this.newLoadsAmazonToolStripMenuItem.Click += new System.EventHandler(this.newLoadsAmazonToolStripMenuItem_Click);
            // 
            // assignLoadsToolStripMenuItem
            // 
            this.assignLoadsToolStripMenuItem.Name = "assignLoadsToolStripMenuItem";
            this.assignLoadsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.assignLoadsToolStripMenuItem.Text = "Assign Loads";
            this.assignLoadsToolStripMenuItem.Click += new System.EventHandler(this.assignLoadsToolStripMenuItem_Click);
            // 
            // getBOLsToolStripMenuItem
            // 
            this.getBOLsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFolderLocalToolStripMenuItem,
            this.fromEmailOutlookToolStripMenuItem});
            this.getBOLsToolStripMenuItem.Name = "getBOLsToolStripMenuItem";
            this.getBOLsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.getBOLsToolStripMenuItem.Text = "Get BOLs";
            // 
            // fromFolderLocalToolStripMenuItem
            // 
            this.fromFolderLocalToolStripMenuItem.Name = "fromFolderLocalToolStripMenuItem";
            this.fromFolderLocalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.B)));
            this.fromFolderLocalToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.fromFolderLocalToolStripMenuItem.Text = "From Folder (Local)";
            this.fromFolderLocalToolStripMenuItem.Click += new System.EventHandler(this.fromFolderLocalToolStripMenuItem_Click);
            // 
            // fromEmailOutlookToolStripMenuItem
            // 
            this.fromEmailOutlookToolStripMenuItem.Name = "fromEmailOutlookToolStripMenuItem";
            this.fromEmailOutlookToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.fromEmailOutlookToolStripMenuItem.Text = "From Email (Outlook)";
            // 
            // getRateConsToolStripMenuItem
            // 
            this.getRateConsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFolderLocalToolStripMenuItem1,
            this.fromEmailOutlookToolStripMenuItem1});
            this.getRateConsToolStripMenuItem.Name = "getRateConsToolStripMenuItem";
            this.getRateConsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.getRateConsToolStripMenuItem.Text = "Get Rate Cons";
            // 
            // fromFolderLocalToolStripMenuItem1
            // 
            this.fromFolderLocalToolStripMenuItem1.Name = "fromFolderLocalToolStripMenuItem1";
            this.fromFolderLocalToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.R)));
            this.fromFolderLocalToolStripMenuItem1.Size = new System.Drawing.Size(250, 22);
            this.fromFolderLocalToolStripMenuItem1.Text = "From Folder (Local)";
            this.fromFolderLocalToolStripMenuItem1.Click += new System.EventHandler(this.fromFolderLocalToolStripMenuItem1_Click);
            // 
            // fromEmailOutlookToolStripMenuItem1
            // 
            this.fromEmailOutlookToolStripMenuItem1.Name = "fromEmailOutlookToolStripMenuItem1";
            this.fromEmailOutlookToolStripMenuItem1.Size = new System.Drawing.Size(250, 22);
            this.fromEmailOutlookToolStripMenuItem1.Text = "From Email (Outlook)";
            // 
            // settlementsToolStripMenuItem
            // 
            this.settlementsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settlementsAllToolStripMenuItem});
            this.settlementsToolStripMenuItem.Name = "settlementsToolStripMenuItem";
            this.settlementsToolStripMenuItem.Size = new System.Drawing.Size(90, 21);
            this.settlementsToolStripMenuItem.Text = "Settlements";
            // 
            // settlementsAllToolStripMenuItem
            // 
            this.settlementsAllToolStripMenuItem.Name = "settlementsAllToolStripMenuItem";
            this.settlementsAllToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.settlementsAllToolStripMenuItem.Text = "Settlements-All";
            this.settlementsAllToolStripMenuItem.Click += new System.EventHandler(this.settlementsAllToolStripMenuItem_Click);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(55, 21);
            this.setupToolStripMenuItem.Text = "Setup";
            this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
            // 
            // invoicesToolStripMenuItem
            // 
            this.invoicesToolStripMenuItem.Name = "invoicesToolStripMenuItem";
            this.invoicesToolStripMenuItem.Size = new System.Drawing.Size(69, 21);
            this.invoicesToolStripMenuItem.Text = "Invoices";
            this.invoicesToolStripMenuItem.Click += new System.EventHandler(this.invoicesToolStripMenuItem_Click);
            // 
            // factoringToolStripMenuItem
            // 
            this.factoringToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.factoringPageToolStripMenuItem});
            this.factoringToolStripMenuItem.Name = "factoringToolStripMenuItem";
            this.factoringToolStripMenuItem.Size = new System.Drawing.Size(75, 21);
            this.factoringToolStripMenuItem.Text = "Factoring";
            // 
            // factoringPageToolStripMenuItem
            // 
            this.factoringPageToolStripMenuItem.Name = "factoringPageToolStripMenuItem";
            this.factoringPageToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.factoringPageToolStripMenuItem.Text = "Factoring Page";
            this.factoringPageToolStripMenuItem.Click += new System.EventHandler(this.factoringPageToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportsToolStripMenuItem1});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(67, 21);
            this.reportsToolStripMenuItem.Text = "Reports";
            // 
            // reportsToolStripMenuItem1
            // 
            this.reportsToolStripMenuItem1.Name = "reportsToolStripMenuItem1";
            this.reportsToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.reportsToolStripMenuItem1.Text = "Reports";
            this.reportsToolStripMenuItem1.Click += new System.EventHandler(this.reportsToolStripMenuItem1_Click);
            // 
            // accountingToolStripMenuItem
            // 
            this.accountingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.writeChecksToolStripMenuItem,
            this.makeAPaymentToELNEBEXToolStripMenuItem,
            this.generalToolStripMenuItem,
            this.form1099ToolStripMenuItem});
            this.accountingToolStripMenuItem.Name = "accountingToolStripMenuItem";
            this.accountingToolStripMenuItem.Size = new System.Drawing.Size(87, 21);
            this.accountingToolStripMenuItem.Text = "Accounting";
            // 
            // writeChecksToolStripMenuItem
            // 
            this.writeChecksToolStripMenuItem.Name = "writeChecksToolStripMenuItem";
            this.writeChecksToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.writeChecksToolStripMenuItem.Text = "Write Checks";
            this.writeChecksToolStripMenuItem.Click += new System.EventHandler(this.writeChecksToolStripMenuItem_Click);
            // 
            // makeAPaymentToELNEBEXToolStripMenuItem
            // 
            this.makeAPaymentToELNEBEXToolStripMenuItem.Name = "makeAPaymentToELNEBEXToolStripMenuItem";
            this.makeAPaymentToELNEBEXToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.makeAPaymentToELNEBEXToolStripMenuItem.Text = "Make A  Payment To ELNEBEX";
            this.makeAPaymentToELNEBEXToolStripMenuItem.Click += new System.EventHandler(this.makeAPaymentToELNEBEXToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            this.generalToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.generalToolStripMenuItem.Text = "General";
            this.generalToolStripMenuItem.Click += new System.EventHandler(this.generalToolStripMenuItem_Click);
            // 
            // form1099ToolStripMenuItem
            // 
            this.form1099ToolStripMenuItem.Name = "form1099ToolStripMenuItem";
            this.form1099ToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.form1099ToolStripMenuItem.Text = "Form 1099";
            this.form1099ToolStripMenuItem.Click += new System.EventHandler(this.form1099ToolStripMenuItem_Click);
            // 
            // factoringBrokerReceiptsToolStripMenuItem
            // 
            this.factoringBrokerReceiptsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadFactoringReceiptsToolStripMenuItem,
            this.uploadBrokerReceiptsToolStripMenuItem,
            this.uploadAmazonReceiptsToolStripMenuItem,
            this.factoringScreenToolStripMenuItem});
            this.factoringBrokerReceiptsToolStripMenuItem.Name = "factoringBrokerReceiptsToolStripMenuItem";
            this.factoringBrokerReceiptsToolStripMenuItem.Size = new System.Drawing.Size(184, 21);
            this.factoringBrokerReceiptsToolStripMenuItem.Text = "Factoring && Broker Receipts";
            // 
            // uploadFactoringReceiptsToolStripMenuItem
            // 
            this.uploadFactoringReceiptsToolStripMenuItem.Name = "uploadFactoringReceiptsToolStripMenuItem";
            this.uploadFactoringReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadFactoringReceiptsToolStripMenuItem.Text = "Upload Factoring Receipts";
            this.uploadFactoringReceiptsToolStripMenuItem.Click += new System.EventHandler(this.uploadFactoringReceiptsToolStripMenuItem_Click);
            // 
            // uploadBrokerReceiptsToolStripMenuItem
            // 
            this.uploadBrokerReceiptsToolStripMenuItem.Name = "uploadBrokerReceiptsToolStripMenuItem";
            this.uploadBrokerReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadBrokerReceiptsToolStripMenuItem.Text = "Upload Broker Receipts";
            this.uploadBrokerReceiptsToolStripMenuItem.Click += new System.EventHandler(this.uploadBrokerReceiptsToolStripMenuItem_Click);
            // 
            // uploadAmazonReceiptsToolStripMenuItem
            // 
            this.uploadAmazonReceiptsToolStripMenuItem.Name = "uploadAmazonReceiptsToolStripMenuItem";
            this.uploadAmazonReceiptsToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.uploadAmazonReceiptsToolStripMenuItem.Text = "Upload Amazon Receipts";
            this.uploadAmazonReceiptsToolStripMenuItem.Click += new System.EventHandler(this.uploadAmazonReceiptsToolStripMenuItem_Click);
            // 
            // factoringScreenToolStripMenuItem
            // 
            this.factoringScreenToolStripMenuItem.Name = "factoringScreenToolStripMenuItem";
            this.factoringScreenToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.factoringScreenToolStripMenuItem.Text = "Factoring Screen";
            this.factoringScreenToolStripMenuItem.Click += new System.EventHandler(this.factoringScreenToolStripMenuItem_Click);
            // 
            // fuelMenuToolStripMenuItem
            // 
            this.fuelMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fuelTransactionsToolStripMenuItem,
            this.fuelCardsToolStripMenuItem});
            this.fuelMenuToolStripMenuItem.Name = "fuelMenuToolStripMenuItem";
            this.fuelMenuToolStripMenuItem.Size = new System.Drawing.Size(82, 21);
            this.fuelMenuToolStripMenuItem.Text = "Fuel Menu";
            // 
            // fuelTransactionsToolStripMenuItem
            // 
            this.fuelTransactionsToolStripMenuItem.Name = "fuelTransactionsToolStripMenuItem";
            this.fuelTransactionsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.fuelTransactionsToolStripMenuItem.Text = "Fuel Transactions";
            this.fuelTransactionsToolStripMenuItem.Click += new System.EventHandler(this.fuelTransactionsToolStripMenuItem1_Click);
            // 
            // fuelCardsToolStripMenuItem
            // 
            this.fuelCardsToolStripMenuItem.Name = "fuelCardsToolStripMenuItem";
            this.fuelCardsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.fuelCardsToolStripMenuItem.Text = "Fuel Cards";
            this.fuelCardsToolStripMenuItem.Click += new System.EventHandler(this.fuelCardsToolStripMenuItem_Click);
            // 
            // exitCloseToolStripMenuItem
            // 
            this.exitCloseToolStripMenuItem.Name = "exitCloseToolStripMenuItem";
            this.exitCloseToolStripMenuItem.Size = new System.Drawing.Size(78, 21);
            this.exitCloseToolStripMenuItem.Text = "Exit/Close";
            this.exitCloseToolStripMenuItem.Click += new System.EventHandler(this.exitCloseToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getTeamviewerToolStripMenuItem,
            this.getAdobeAcrobatReaderToolStripMenuItem,
            this.switchDisplaySizeToolStripMenuItem,
            this.getAdobeScanMobileAppToolStripMenuItem});
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(69, 21);
            this.supportToolStripMenuItem.Text = "Support";
            // 
            // getTeamviewerToolStripMenuItem
            // 
            this.getTeamviewerToolStripMenuItem.Name = "getTeamviewerToolStripMenuItem";
            this.getTeamviewerToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.getTeamviewerToolStripMenuItem.Text = "&Get Teamviewer";
            this.getTeamviewerToolStripMenuItem.Click += new System.EventHandler(this.getTeamviewerToolStripMenuItem_Click);
            // 
            // getAdobeAcrobatReaderToolStripMenuItem
            // 
            this.getAdobeAcrobatReaderToolStripMenuItem.Name = "getAdobeAcrobatReaderToolStripMenuItem";
            this.getAdobeAcrobatReaderToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.getAdobeAcrobatReaderToolStripMenuItem.Text = "Get Adobe Acrobat Reader";
            this.getAdobeAcrobatReaderToolStripMenuItem.Click += new System.EventHandler(this.getAdobeAcrobatReaderToolStripMenuItem_Click);
            // 
            // switchDisplaySizeToolStripMenuItem
            // 
            this.switchDisplaySizeToolStripMenuItem.Name = "switchDisplaySizeToolStripMenuItem";
            this.switchDisplaySizeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.switchDisplaySizeToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.switchDisplaySizeToolStripMenuItem.Text = "SwitchDisplaySize";
            this.switchDisplaySizeToolStripMenuItem.Click += new System.EventHandler(this.switchDisplaySizeToolStripMenuItem_Click);
            // 
            // getAdobeScanMobileAppToolStripMenuItem
            // 
            this.getAdobeScanMobileAppToolStripMenuItem.Name = "getAdobeScanMobileAppToolStripMenuItem";
            this.getAdobeScanMobileAppToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.getAdobeScanMobileAppToolStripMenuItem.Text = "Get Adobe Scan Mobile App";
            this.getAdobeScanMobileAppToolStripMenuItem.Click += new System.EventHandler(this.getAdobeScanMobileAppToolStripMenuItem_Click);
            // 
            // iFTAIRPToolStripMenuItem
            // 
            this.iFTAIRPToolStripMenuItem.Name = "iFTAIRPToolStripMenuItem";
            this.iFTAIRPToolStripMenuItem.Size = new System.Drawing.Size(79, 21);
            this.iFTAIRPToolStripMenuItem.Text = "IFTA && IRP";
            this.iFTAIRPToolStripMenuItem.Click += new System.EventHandler(this.iFTAIRPToolStripMenuItem_Click);
            // 
            // changeUserToolStripMenuItem
            // 
            this.changeUserToolStripMenuItem.Name = "changeUserToolStripMenuItem";
            this.changeUserToolStripMenuItem.Size = new System.Drawing.Size(94, 21);
            this.changeUserToolStripMenuItem.Text = "Change User";
            this.changeUserToolStripMenuItem.Click += new System.EventHandler(this.changeUserToolStripMenuItem_Click);
            // 
            // safetyToolStripMenuItem2
            // 
            this.safetyToolStripMenuItem2.Name = "safetyToolStripMenuItem2";
            this.safetyToolStripMenuItem2.Size = new System.Drawing.Size(57, 21);
            this.safetyToolStripMenuItem2.Text = "Safety";
            this.safetyToolStripMenuItem2.Click += new System.EventHandler(this.safetyToolStripMenuItem2_Click);
            // 
            // tabControlELNEBEX
            // 
            this.tabControlELNEBEX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlELNEBEX.Controls.Add(this.tabPageLoads);
            this.tabControlELNEBEX.Controls.Add(this.tabPageReports);
            this.tabControlELNEBEX.Controls.Add(this.tabPageSettlements);
            this.tabControlELNEBEX.Location = new System.Drawing.Point(73, 89);
            this.tabControlELNEBEX.Name = "tabControlELNEBEX";
            this.tabControlELNEBEX.SelectedIndex = 0;
            this.tabControlELNEBEX.Size = new System.Drawing.Size(1135, 644);
            this.tabControlELNEBEX.TabIndex = 408;
            // 
            // tabPageLoads
            // 
            this.tabPageLoads.Controls.Add(this.panelSfDataGrid);
            this.tabPageLoads.Controls.Add(this.buttonCreateFactoring);
            this.tabPageLoads.Controls.Add(this.buttonCreateInvoices);
            this.tabPageLoads.Controls.Add(this.dgvSearchBroker);
            this.tabPageLoads.Controls.Add(this.lblUpdateNotice_Regular);
            this.tabPageLoads.Controls.Add(this.lblStatsLoads2);
            this.tabPageLoads.Controls.Add(this.lblStatsLoads);
            this.tabPageLoads.Controls.Add(this.panelShowFilteredLoadsReportFilterSelection);
            this.tabPageLoads.Controls.Add(this.panelColumnOrder);
            this.tabPageLoads.Controls.Add(this.dgvLoadsAll);
            this.tabPageLoads.Controls.Add(this.panelLoads);
            this.tabPageLoads.Location = new System.Drawing.Point(4, 22);
            this.tabPageLoads.Name = "tabPageLoads";
            this.tabPageLoads.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLoads.Size = new System.Drawing.Size(1127, 618);
            this.tabPageLoads.TabIndex = 0;
            this.tabPageLoads.Text = "Loads   ";
            this.tabPageLoads.UseVisualStyleBackColor = true;
            // 
            // panelSfDataGrid
            // 
            this.panelSfDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSfDataGrid.Controls.Add(this.gradientLabelDriverInfo);
            this.panelSfDataGrid.Controls.Add(this.sfDataGridLoadsAll);
            this.panelSfDataGrid.Location = new System.Drawing.Point(1042, 356);
            this.panelSfDataGrid.Name = "panelSfDataGrid";
            this.panelSfDataGrid.Size = new System.Drawing.Size(0, 0);
            this.panelSfDataGrid.TabIndex = 485;
            // 
            // gradientLabelDriverInfo
            // 
            this.gradientLabelDriverInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientLabelDriverInfo.AutoEllipsis = true;
            this.gradientLabelDriverInfo.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabelDriverInfo.BeforeTouchSize = new System.Drawing.Size(43, 16);
            this.gradientLabelDriverInfo.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabelDriverInfo.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabelDriverInfo.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabelDriverInfo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabelDriverInfo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.gradientLabelDriverInfo.ForeColor = System.Drawing.Color.Black;
            this.gradientLabelDriverInfo.Location = new System.Drawing.Point(-51, 12);
            this.gradientLabelDriverInfo.Name = "gradientLabelDriverInfo";
            this.gradientLabelDriverInfo.Size = new System.Drawing.Size(43, 16);
            this.gradientLabelDriverInfo.TabIndex = 89;
            this.gradientLabelDriverInfo.Text = "Driver";
            this.gradientLabelDriverInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sfDataGridLoadsAll
            // 
            this.sfDataGridLoadsAll.AccessibleName = "Table";
            this.sfDataGridLoadsAll.AllowDraggingColumns = true;
            this.sfDataGridLoadsAll.AllowEditing = false;
            this.sfDataGridLoadsAll.AllowFiltering = true;
            this.sfDataGridLoadsAll.AllowResizingColumns = true;
            this.sfDataGridLoadsAll.AllowTriStateSorting = true;
            this.sfDataGridLoadsAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sfDataGridLoadsAll.CopyOption = Syncfusion.WinForms.DataGrid.Enums.CopyOptions.CopyData;
            this.sfDataGridLoadsAll.EditorSelectionBehavior = Syncfusion.WinForms.DataGrid.Enums.EditorSelectionBehavior.SelectAll;
            this.sfDataGridLoadsAll.Location = new System.Drawing.Point(3, 3);
            this.sfDataGridLoadsAll.Name = "sfDataGridLoadsAll";
            this.sfDataGridLoadsAll.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Multiple;
            this.sfDataGridLoadsAll.SelectionUnit = Syncfusion.WinForms.DataGrid.Enums.SelectionUnit.Cell;
            this.sfDataGridLoadsAll.Size = new System.Drawing.Size(0, 0);
            this.sfDataGridLoadsAll.TabIndex = 0;
            this.sfDataGridLoadsAll.Text = "sfDataGrid1";
            this.sfDataGridLoadsAll.FilterChanged += new Syncfusion.WinForms.DataGrid.Events.FilterChangedEventHandler(this.sfDataGridLoadsAll_FilterChanged);
            this.sfDataGridLoadsAll.DataSourceChanged += new Syncfusion.WinForms.DataGrid.Events.DataSourceChangedEventHandler(this.sfDataGridLoadsAll_DataSourceChanged);
            this.sfDataGridLoadsAll.ColumnDragging += new Syncfusion.WinForms.DataGrid.Events.ColumnDraggingEventHandler(this.sfDataGridLoadsAll_ColumnDragging);
            // 
            // buttonCreateFactoring
            // 
            this.buttonCreateFactoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateFactoring.BackColor = System.Drawing.Color.Navy;
            this.buttonCreateFactoring.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.buttonCreateFactoring.ForeColor = System.Drawing.Color.White;
            this.buttonCreateFactoring.Location = new System.Drawing.Point(1005, 433);
            this.buttonCreateFactoring.Name = "buttonCreateFactoring";
            this.buttonCreateFactoring.Size = new System.Drawing.Size(112, 55);
            this.buttonCreateFactoring.TabIndex = 483;
            this.buttonCreateFactoring.Text = "No Invoices To Factor";
            this.buttonCreateFactoring.UseVisualStyleBackColor = false;
            this.buttonCreateFactoring.Click += new System.EventHandler(this.buttonCreateFactoring_Click);
            // 
            // buttonCreateInvoices
            // 
            this.buttonCreateInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateInvoices.BackColor = System.Drawing.Color.Navy;
            this.buttonCreateInvoices.Font = new System.Drawing.Font("Franklin Gothic Demi", 11F);
            this.buttonCreateInvoices.ForeColor = System.Drawing.Color.White;
            this.buttonCreateInvoices.Location = new System.Drawing.Point(1005, 372);
            this.buttonCreateInvoices.Name = "buttonCreateInvoices";
            this.buttonCreateInvoices.Size = new System.Drawing.Size(112, 55);
            this.buttonCreateInvoices.TabIndex = 482;
            this.buttonCreateInvoices.Text = "No Invoices To Create";
            this.buttonCreateInvoices.UseVisualStyleBackColor = false;
            this.buttonCreateInvoices.Click += new System.EventHandler(this.buttonCreateInvoices_Click);
            // 
            // dgvSearchBroker
            // 
            this.dgvSearchBroker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSearchBroker.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSearchBroker.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSearchBroker.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSearchBroker.Location = new System.Drawing.Point(705, 43);
            this.dgvSearchBroker.Name = "dgvSearchBroker";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSearchBroker.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSearchBroker.Size = new System.Drawing.Size(240, 150);
            this.dgvSearchBroker.TabIndex = 481;
            this.dgvSearchBroker.Visible = false;
            this.dgvSearchBroker.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSearchBroker_CellContentClick);
            this.dgvSearchBroker.Leave += new System.EventHandler(this.dgvSearchBroker_Leave);
            // 
            // lblUpdateNotice_Regular
            // 
            this.lblUpdateNotice_Regular.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdateNotice_Regular.AutoSize = true;
            this.lblUpdateNotice_Regular.Location = new System.Drawing.Point(984, 544);
            this.InitializeLoadPanelAndEditTabs();
            this.InitializeLoadInfo();
            this.InitializeLoginAndContextMenu();
            this.InitializePopupPanels();
        }
    }
}
