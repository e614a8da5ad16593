/*
 * Declares the instance and static state of the application's main Windows Forms window: its
 * menus, tabs, panels, grids, text boxes and buttons, plus the timers, counters, flags and data
 * tables that event handlers read and update. Form1 is declared partial, so every declaration of
 * Form1 in the assembly compiles into one class that shares these fields. Two timer families sit
 * side by side: unqualified Timer fields are Windows Forms timers that tick on the UI thread,
 * while the scroll timers are System.Timers.Timer and fire on thread-pool threads. MASTER_DRIVERS
 * and MASTER_TRUCKS are static, so they are shared by every Form1 instance. refreshRate and
 * baseContainer are expression-bodied, so they return the current value each time they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using AE.Net.Mail;
using System.IO.Compression;
using RestSharp;
using System.Net.Http.Headers;
using Microsoft.Web.WebView2.WinForms;
using ExcelDataReader;
using MySql.Data.MySqlClient;
using Syncfusion.WinForms.Controls;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Diagnostics.Eventing.Reader;
using System.Data.Common;
using validate = ELNEBEX.BusinessLogic.validate;
using formats = ELNEBEX.BusinessLogic.formats;
using loginValidater = ELNEBEX.BusinessLogic.validate.loginValidater;



namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        #region "Public"



        /// <summary>
        /// A public instance field, so any code holding a reference to this form can read or set
        /// it. It starts false. Each Form1 instance gets its own copy, unlike the static driver and
        /// truck tables further down.
        /// </summary>
        public bool showLogbookLocations = false;


        #endregion

        #region "Private"


        /// <summary>
        /// nint is a native-sized integer, 4 bytes in a 32-bit process and 8 bytes in a 64-bit one.
        /// As a field it starts at 0 until something assigns it. It is public, so code outside the
        /// form can read and overwrite it.
        /// </summary>
        public nint NoticeHandle;
        private int lastMinuteUpdated;
        /// <summary>
        /// Starts at 0. If it is incremented past int.MaxValue (2,147,483,647), C#'s default
        /// unchecked context wraps it to int.MinValue instead of throwing.
        /// </summary>
        private int countLoops;




        
        


        /// <summary>
        /// This is the only flag in this group that starts true. Field initializers run before any
        /// constructor body, so the value is already true by the time a constructor runs.
        /// </summary>
        private bool downWardsNotifier = true;
        /// <summary>
        /// The explicit 0 matches the default for an int field. It is shown only for clarity and
        /// changes nothing at runtime.
        /// </summary>
        private int DisplayDuration = 0;



        /// <summary>
        /// Starts at 0, like the other counters in this region.
        /// </summary>
        private int openLoadTimesCounter = 0;



        /// <summary>
        /// Declared as int rather than bool, so it can hold more than an on/off state. It starts at
        /// 0.
        /// </summary>
        private int changingCarrierRightNow = 0;




        #endregion

        #region "Properties must come before tabControlELNEBEX"

        /// <summary>
        /// Expression-bodied, so it reads tabControlELNEBEX at every access rather than capturing
        /// it once. It returns null until the designer code has created and assigned the tab
        /// control.
        /// </summary>
        private TabControl baseContainer => tabControlELNEBEX;
        /// <summary>
        /// Static and expression-bodied, so it needs no form instance. It reads
        /// Helper.refreshRateInMinutes afresh on every access, so a change to that value is seen at
        /// the next read. The value passes through unchanged, with no unit conversion here.
        /// </summary>
        public static int refreshRate => Helper.refreshRateInMinutes;

        #endregion
        
        #region "Data Tables"

        /// <summary>
        /// Null until a table is assigned. A DataTable allows concurrent reads, but writes must be
        /// synchronized. This matters if timer callbacks on thread-pool threads fill it while the
        /// UI thread binds or reads it.
        /// </summary>
        private System.Data.DataTable master_Directory;
        /// <summary>
        /// A DataSet can hold several DataTables and the relations between them. This field is null
        /// until one is assigned, so any code that reads its Tables must run after that assignment.
        /// </summary>
        private System.Data.DataSet master_DirectorySearch;


        #endregion

        #region "Scroll Log table and sort icon in datagrid"

        /// <summary>
        /// A System.Timers.Timer, not the Windows Forms Timer used below. It stays disabled until
        /// Start is called or Enabled is set, and its Interval defaults to 100 ms. AutoReset
        /// defaults to true, so it keeps firing. Its Elapsed event runs on a thread-pool thread
        /// unless SynchronizingObject is set, so any grid update from that event has to be
        /// marshalled through Invoke or BeginInvoke.
        /// </summary>
        System.Timers.Timer scrollTimerDGV;

        /// <summary>
        /// A separate System.Timers.Timer, so its interval, AutoReset setting and enabled state are
        /// independent of scrollTimerDGV. Its Elapsed callbacks can run at the same time as that
        /// timer's callbacks, on different pool threads, so any state the two handlers both touch
        /// is shared across threads.
        /// </summary>
        System.Timers.Timer scrollTimerRefreshData;

        /// <summary>
        /// DataGridView rows are zero-based, so 0 means the first row. Index 0 is only valid while
        /// the grid has at least one row; with an empty grid, indexing Rows[0] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        int currentRowIndex = 0;         

        /// <summary>
        /// An int field with no initializer, so it starts at 0.
        /// </summary>
        int fadeStep;

        /// <summary>
        /// Null until a DataGridView is created and assigned to it. Handlers that use it must run
        /// after that assignment or check for null first.
        /// </summary>
        private DataGridView dataGridViewScroll;

        /// <summary>
        /// Null until assigned. Its SelectedItem is null, and its SelectedIndex is -1, whenever
        /// nothing is selected.
        /// </summary>
        private ComboBox comboBoxSelectReportToScroll;



        #endregion



        #region "ALL INSTANCE VARIABLES MUST GO BELOW THIS"

        /// <summary>
        /// An IContainer that components can be added to. Disposing the container disposes every
        /// component it holds. The field is null until it is assigned.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem loadsToolStripMenuItem;

        private ToolStripMenuItem settlementsToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        /// <summary>
        /// This is the field that baseContainer returns on each read, so replacing this reference
        /// also changes what baseContainer yields.
        /// </summary>
        private TabControl tabControlELNEBEX;
        private TabPage tabPageLoads;
        private TabPage tabPageReports;
        private TabPage tabPageSettlements;
        private Panel panelLogin;
        private Panel panelBaseLogin;
        private Panel panel1Login;
        private Label labelStartUpVersion;
        private Label labelELNEBEXLoginBannerMsg;
        private Panel panel2Login;
        private Button btnClickForUpdateELNEBEX;
        private ComboBox cmbNewCarrier;
        private Button btnLogin;
        private Label lblSettingUpPleaseWait;
        private TextBox txtLoginMCNumber;
        private Label lblLoginFailed;
        private Label label86;
        private Button btnLoginCancel;
        private TextBox txtLoginUserName;
        private Label label87;
        private Label label88;
        private TextBox txtLoginPassword;
        private CheckBox checkBoxTermsOfUsePolicies;
        private Panel panelShowFilteredLoadsReportFilterSelection;
        private Label lblReportFilterStats;
        private Button btnShowFilteredLoadsClearFilter;
        private Label label49;
        private DateTimePicker dtpShowFilteredLoadsStartDate;
        private Label label50;
        private Label label52;
        private DateTimePicker dtpShowFilteredLoadsEndDate;
        private ComboBox cmbShowFilteredLoadsSearchItem;
        private Label label53;
        private Button btnShowFilteredLoadsGetData;
        private ComboBox cmbShowFilteredLoadsCategory;
        private Label label54;
        private Panel panelLoads;
        private Label lblAnchor;
        private RichTextBox richTextBoxInstructions;
        private Label lblLoadEnteredBy;
        private Button btnManageDocuments;
        private Button btnLoadInfoNewRateCon;
        private Button btnLoadInfoClearLoad;
        private Button btnLoadInfoSaveLoad;
        private DataGridView dgvLoadMoreInfo2;
        private Label lblLoadInfoLoadDates;
        private DataGridView dgvLoadMoreInfo;
        private Label labelStopsCounter;
        private DataGridView dgvLoadAdditionalInfo;
        private Panel panelLoadNumberCarrier;
        private Label lblLoadInfoBrokerNumber;
        private TextBox txtLoadInfoLoadID;
        private Label lblLoadInfoLoadStatus;
        private TextBox txtLoadInfoDriver2;
        private Label lblLoadInfoLoadNumber;
        private TextBox txtLoadInfoLoadNumber;
        private Label lblLoadInfoBrokerName;
        private TextBox txtLoadInfoBrokerName;
        private Label lblLoadInfoDispatcher;
        private TextBox txtLoadInfoTrailer;
        private TextBox txtLoadInfoDispatcher;
        private Label lblLoadInfoTrailer;
        private Label lblLoadInfoDriver1;
        private TextBox txtLoadInfoTruck;
        private TextBox txtLoadInfoDriver1;
        private Label lblLoadInfoTruck;
        private Label lblLoadInfoDriver2;
        private DataGridView dgvLoadDocuments;
        private DataGridView dgvLoadAmounts;
        private DataGridView dgvLoadStops;
        private TabControl tabControlEditOptions;
        private TabPage tabPage1;
        private DataGridView dgvHoursOfService4;
        private DataGridView dgvHoursOfService2;
        private Label lblLocationUpdatedTime;
        private DataGridView dgvHoursOfService;
        private Button btnLoadInfoSendLoadToDriver;
        private Button btnLoadInfoAmazonLoads;
        private Button btnAcceptRateCon;
        private DataGridView dgvHoursOfService3;
        private TabPage tabPage2;
        private GroupBox groupBox3;
        private Button btn_LoadsReverseOwnerSettled;
        private Button btn_LoadsReverseDispatcherSettled;
        private Button btn_LoadsReverseDriver2Settled;
        private Button btn_LoadsReverseDriver1Settled;
        private Button btn_LoadsOwnerSettled;
        private Button btn_LoadsDispatcherSettled;
        private Button btn_LoadsDriver2Settled;
        private Button btn_LoadsDriver1Settled;
        private GroupBox groupBox2;
        private Button btn_LoadsDelete;
        private Button btn_LoadsChangeNumber;
        private Button btn_LoadsCancel;
        private GroupBox groupBox1;
        private Button btnLoadInfoAssignLoads;
        private Button btn_LoadsInvoiceReverseDoNotFactor;
        private Button btn_LoadsInvoiceDoNotFactor;
        private Button btn_LoadsCreateInvoice;
        private Button btn_LoadsInvoiceReverseDoNotInvoice;
        private Button btn_LoadsInvoiceDoNotInvoice;
        private Button btn_LoadsInvoiceReverseFactor;
        private Button btn_LoadsInvoiceDelete;
        private Button btn_LoadsInvoiceReFactor;
        private Button btn_LoadsInvoiceReInvoice;
        private Button btn_LoadsInvoiceFactor;
        private TabPage tabPage3;
        private Label label40;
        private DataGridView dgvLoadIFTAMilesReCalculated;
        private Button btnLoadInfoRecalculateMiles;
        private Label lblLoadFueling;
        private DataGridView dgvLoadIFTAMiles;
        private Label lblLoadMiles;
        private TabPage tabPage4;
        private Label label13;
        private Label label12;
        private Label label11;
        private RichTextBox richTextBoxPeopleAndVehicles;
        private TabPage tabPage7;
        private Button btnLoadInfoSendDriverTripSheet;
        private GroupBox groupBox10;
        private Button btnLoadInfoChangeCarrierPercent;
        private ComboBox cmbChangePercentageForID;
        private Label label16;
        private TextBox txtLoadInfoChangeCarrierPercentDriverNumber;
        private Label label48;
        private Label label44;
        private TextBox txtLoadInfoChangeCarrierPercentFrom;
        private Label label43;
        private TextBox txtLoadInfoChangeCarrierPercentTo;
        private Button btnLoadInfoSendDriverEmail;
        private Button btnAssignLoads;
        private Button btnLoadInfoAddEditAdjustments;
        private DataGridView dgvLoadAdjustments;
        private TabPage tabPage8;
        private Button btnSettleNotesViewAll;
        private Button btnSettleNotes;
        private DataGridView dgvLoadNotes;
        private DataGridView dgvLoadAcceptStopsAndTimes;
        private TabPage tabPage17;
        private DataGridView dgvLoadFinancialStats;
        private Label lblLoadProfitability;
        private TabPage tabPageLoadFilters;
        private Label lblLastLoadNumber;

        private TabControl tabControlFilteredSummary;
        private TabPage tabPageDriverLoads;
        private DataGridView dataGridViewDriverLoads;
        private TabPage tabPageDispatcherLoads;
        private DataGridView dataGridViewDispatcherLoads;
        private TabPage tabPageTruckLoads;
        private DataGridView dataGridViewTruckLoads;
        private TabPage tabPageBrokerLoads;
        private DataGridView dataGridViewBrokerLoads;


        private Label label42;
        private DataGridView dgvLoadOtherInfoOnLoad;
        private Button btnViewTrainingVideos;
        private Panel panelBottomCaption;
        private Button btnAddExpenseNow;
        private Label lblCurrentTime;
        private Panel panelColumnOrder;
        private Button btnColumnOrder;
        private DataGridView dgvColumnOrder;
        private Label label1;
        private Label lblColumnOrder;

        private DataGridView dgvLoadsAll;
        private Label lblStatsLoads2;
        private Label lblStatsLoads;
        private Label lblCarrierName;
        /// <summary>
        /// A ComboBox with no initializer. SelectedIndex is -1 and SelectedItem is null until an
        /// item is chosen or set in code.
        /// </summary>
        private ComboBox carrierMC;
        private Label lblUpdateNotice_Regular;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer here, because System.Timers is only used
        /// fully qualified above. Its Tick event runs on the UI thread, so handlers can touch
        /// controls directly, but a slow handler blocks the window while it runs.
        /// </summary>
        private Timer timerForClock;

        private Button btnCancelThisLoad;
        private Label labelELNEBEXStartUpPage;
        private Label labelSwitchingMCs;
        private Panel panelSwitchFailure;
        private Label labelNotFoundMC;
        private Label labelAssignOwnerToTruckNotice;
        private ToolStripMenuItem loadsAllToolStripMenuItem;
        private ToolStripMenuItem settlementsAllToolStripMenuItem;
        private Panel panelMenuHolder;
        private Button buttonClose;
        private Button buttonMaximize;
        private Button buttonMinimize;
        private Label labelELNEBEXVersion;
        private Button btnDoNotInvoice;
        private ToolStripMenuItem invoicesToolStripMenuItem;
        private ToolStripMenuItem enterNewLoadToolStripMenuItem;
        private ToolStripMenuItem newLoadsAmazonToolStripMenuItem;
        private ToolStripMenuItem assignLoadsToolStripMenuItem;
        private ToolStripMenuItem getBOLsToolStripMenuItem;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem;
        private ToolStripMenuItem getRateConsToolStripMenuItem;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem1;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem1;
        private ToolStripMenuItem factoringToolStripMenuItem;
        private ToolStripMenuItem factoringPageToolStripMenuItem;
        private Button buttonAddBOLSorPODS;
        private Button btnClockInAndOut;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem1;
        private PictureBox pictureBox1Login;
        private ToolStripMenuItem accountingToolStripMenuItem;
        private ToolStripMenuItem writeChecksToolStripMenuItem;
        private ToolStripMenuItem makeAPaymentToELNEBEXToolStripMenuItem;
        private ToolStripMenuItem factoringBrokerReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadFactoringReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadBrokerReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadAmazonReceiptsToolStripMenuItem;
        private ToolStripMenuItem fuelMenuToolStripMenuItem;
        private ToolStripMenuItem fuelTransactionsToolStripMenuItem;
        private ToolStripMenuItem fuelCardsToolStripMenuItem;
        private ToolStripMenuItem exitCloseToolStripMenuItem;
        private CheckBox checkBoxOrderBy;
        private Button buttonOrderBy;
        private DataGridView dgvSearchBroker;

        private ContextMenuStrip contextMenuStripMain;
        private ToolStripMenuItem addViewLoadNotesToolStripMenuItem;
        private ToolStripMenuItem enterLoadsToolStripMenuItem;
        private ToolStripMenuItem oneNewLoadToolStripMenuItem;
        private ToolStripMenuItem multipleNewLoadsToolStripMenuItem;
        private ToolStripMenuItem amazonLoadsToolStripMenuItem;
        private ToolStripMenuItem enterNewBOLToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem createInvoicesToolStripMenuItem;
        private ToolStripMenuItem reInvoiceToolStripMenuItem;
        private ToolStripMenuItem factorInvoicesToolStripMenuItem;
        private ToolStripMenuItem reSendFactoredInvoicesToolStripMenuItem;
        private ToolStripMenuItem directBillInvoicesToolStripMenuItem;
        private ToolStripMenuItem editLoadsToolStripMenuItem;
        private ToolStripMenuItem changeLoadNumberToolStripMenuItem;
        private ToolStripMenuItem cancelLoadToolStripMenuItem;
        private ToolStripMenuItem restoreLoadToolStripMenuItem;
        private ToolStripMenuItem deleteLoadToolStripMenuItem;
        private ToolStripMenuItem invoiceLoadToolStripMenuItem;
        private ToolStripMenuItem editLoadToolStripMenuItem;
        private ToolStripMenuItem adjustLoadToolStripMenuItem;
        private ToolStripMenuItem addReadLoadNotesToolStripMenuItem;
        private ToolStripMenuItem settlementsToolStripMenuItem1;
        private ToolStripMenuItem enterExpensesToolStripMenuItem;
        private ToolStripMenuItem driverExpenseToolStripMenuItem;
        private ToolStripMenuItem dispatcherExpenseToolStripMenuItem;
        private ToolStripMenuItem ownerExpenseToolStripMenuItem;
        private ToolStripMenuItem truckExpenseToolStripMenuItem;
        private ToolStripMenuItem trailerExpenseToolStripMenuItem;
        private ToolStripMenuItem officeExpenseToolStripMenuItem;
        private ToolStripMenuItem calculatorToolStripMenuItem;
        private ToolStripMenuItem payELNEBEXToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem pickDeliveryDaysApartToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        /// <summary>
        /// The Windows Forms WebBrowser control, which hosts the Internet Explorer rendering
        /// engine. It is separate from the WebView2 namespace imported at the top.
        /// </summary>
        private WebBrowser webBrowser1;
        private Button btnLoadInfoViewLastLoad;
        private Button buttonUpdateDocumentsNow;
        private Label labelNotAuthorizedMessage;
        private Panel panelReAuthorizeMC;
        private Button btnClickForUpdateELNEBEX2;
        private Label labelReAuthorizeMessage;
        private ToolStripMenuItem fuelPricesToolStripMenuItem;
        private TextBox txtLoadInfoInvoice2;
        private Label lblLoadInfoInvoice2;
        private Panel panelDirectory;
        private Label labelSearchSelectionStats;
        private Label label454;
        private TextBox txtDirectorySearch;
        private Label labelSearchInputHeader;
        private Button btnDirectoryExit;
        private DataGridView dgvDirectory;
        private Button btnDirectory;
        private ComboBox comboBoxDirectorySearch;
        private Label labelSearchGroupHeader;
        private RichTextBox richTextBoxDirectoryUpdateQRY;
        private Button btnSaveUpdatesFromDirectory;
        private RichTextBox richTextBoxDisplaySelected;
        private RichTextBox richTextBox1;
        private DataGridView dgvDirectoryClickedResults;
        private Label labelSearchMCS150Count;
        private Label labelSearchSelectionStats2;
        private ToolStripMenuItem quickEditsToolStripMenuItem;
        private ToolStripMenuItem supportToolStripMenuItem;
        private ToolStripMenuItem getTeamviewerToolStripMenuItem;
        private ToolStripMenuItem getAdobeAcrobatReaderToolStripMenuItem;
        private ToolStripMenuItem generalToolStripMenuItem;
        private Button buttonCreateFactoring;
        private Button buttonCreateInvoices;


        private ToolStripMenuItem factoringScreenToolStripMenuItem;
        private ToolStripMenuItem sendEmailToolStripMenuItem;
        private ComboBox comboBoxCarrierData;
        private ToolStripMenuItem switchDisplaySizeToolStripMenuItem;
        private RichTextBox richTextBoxDefaultColumnOrder;
        private ToolStripMenuItem dashboardToolStripMenuItem;
        private Panel panelSplitCombineDocs;
        private Label label265;
        private ListBox lbxCombineFiles;
        private Button btnCombineFiles;
        private Button btnSplitFiles;
        private Button btnSplitCombineDocsExit;
        private Button btnSplitCombineDocsRemove;
        private Label lblSplitCombineDocsSize;
        private ToolStripMenuItem splitOrCombineDocumentsToolStripMenuItem;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem brokerToolStripMenuItem;
        private ToolStripMenuItem dispatcherToolStripMenuItem;
        private ToolStripMenuItem driverToolStripMenuItem;
        private ToolStripMenuItem truckToolStripMenuItem;
        private ToolStripMenuItem trailerToolStripMenuItem;
        private ToolStripMenuItem ownerToolStripMenuItem;
        private ToolStripMenuItem staffToolStripMenuItem;
        private ToolStripMenuItem iFTAIRPToolStripMenuItem;
        private ToolStripMenuItem displayMoreOptionsToolStripMenuItem;

        /// <summary>
        /// Another Windows Forms timer, so its ticks queue on the UI thread alongside timerForClock
        /// and timerDisplayUpdates. Their handlers never run concurrently with each other.
        /// </summary>
        private Timer timerClock;
        private ToolStripMenuItem changeUserToolStripMenuItem;
        private ToolStripMenuItem viewLoadOnDriverAppToolStripMenuItem;
        /// <summary>
        /// Like the other Windows Forms timers, it does nothing until Enabled is set or Start is
        /// called. Its Interval is in milliseconds.
        /// </summary>
        private Timer timerDisplayUpdates;
        private ToolStripMenuItem updateAmazonLoadStopCodesToolStripMenuItem;
        /// <summary>
        /// A Syncfusion AutoComplete component. It is a separate instance from autoCompleteMain2,
        /// so each keeps its own settings and data.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain2;
        private ToolStripMenuItem elneBexMiniToolStripMenuItem;
        private ToolStripMenuItem form1099ToolStripMenuItem;
        private Panel panelSfDataGrid;
        /// <summary>
        /// A Syncfusion SfDataGrid, distinct from the standard dgvLoadsAll DataGridView declared
        /// above. Each grid has its own data source and columns.
        /// </summary>
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridLoadsAll;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExtLocationUpdates;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel4;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel2;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel1;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel3;

        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv2;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv1;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private ComboBox comboBoxSelectStop;
        private SfButton sfButtonCloseBrokerUpdater;
        private SfButton sfButtonSendEmailBrokerUpdater;
        private TextBox textBoxCurrentLocation;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel5;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv3;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel6;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabelDriverInfo;
        private RichTextBox richTextBoxTest1;
        private ToolStripMenuItem sendBrokerPacketDocumentsToolStripMenuItem;
        private ToolStripMenuItem getAdobeScanMobileAppToolStripMenuItem;
        /// <summary>
        /// A single ToolTip component can serve many controls, because text is attached per control
        /// through SetToolTip. One instance is enough for the whole form.
        /// </summary>
        private ToolTip toolTip1;

        
        /// <summary>
        /// Public and static, so it is reachable as Form1.MASTER_DRIVERS without an instance, and
        /// every Form1 shares the same table. It is null until first assigned. Replacing it from
        /// one form instance is visible to all of them.
        /// </summary>
        public static System.Data.DataTable MASTER_DRIVERS;
        /// <summary>
        /// Static like MASTER_DRIVERS. It is one table shared across every Form1 and null until
        /// assigned, so readers need a null check or a guaranteed earlier assignment.
        /// </summary>
        public static System.Data.DataTable MASTER_TRUCKS;
        private ToolStripMenuItem doNotFactorLoadToolStripMenuItem;

        private ToolStripMenuItem doNotFactorLoadReverseToolStripMenuItem;

        /// <summary>
        /// A string field with no initializer, so it is null rather than empty until assigned.
        /// Calling members on it before assignment throws NullReferenceException.
        /// </summary>
        private string extOfFile;
        /// <summary>
        /// Also null until assigned, for the same reason as extOfFile.
        /// </summary>
        private string targetPDF;
        /// <summary>
        /// Starts at 0. It is an int, so it holds whole counts and can take any value in the int
        /// range.
        /// </summary>
        private int combinedPageCount;
        private ToolStripMenuItem getSampleRateConsToolStripMenuItem;
        private Panel panelRateConDownload;
        private Button buttonRateConClose;
        private Button buttonRateConDownload;
        private ComboBox comboBoxRateConLoad;
        private Label label3;
        private ComboBox comboBoxRateConMC;
        private Label label2;
        private ToolStripMenuItem missingBOLsToolStripMenuItem;

        private ToolStripMenuItem safetyToolStripMenuItem;
        private ToolStripMenuItem safetyToolStripMenuItem2;
        /// <summary>
        /// A NotifyIcon shows an icon in the notification area only while Visible is true. If it
        /// isn't hidden or disposed before the process exits, the icon can stay in the tray until
        /// the mouse passes over it.
        /// </summary>
        private NotifyIcon notifyIconMain;
        private Button buttonAddMember;
        private Panel panelAddressUpdater;
        private Label labelAddressSingleLine;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox textBoxSuite;
        private TextBox textBoxZip;
        private TextBox textBoxState;
        private TextBox textBoxCity;
        private Button buttonBrokerSearchedSave;
        private TextBox textBoxNewEmailAddress;
        private Label label9;

        private Label label8;
        private TextBox textBoxNewAddress;
        private Label labelBrokerSearchHeader;
        private Label labelBrokerID;
        private Button buttonAddressUpdaterClose;
        private ToolStripMenuItem requestBOLFromDriverToolStripMenuItem;
        /// <summary>
        /// A RichTextBox with no initializer. Its Text and Rtf describe the same content, and
        /// setting one replaces the other.
        /// </summary>
        private RichTextBox richTextBoxMessagesScrolledSelections;

        private Panel panelMessagesScrolledSelections;
        private Button buttonMessagesScrolledSelectionsClose;
        #endregion
    }
}
