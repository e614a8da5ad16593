/*
 * Builds the Safety Department window: a maximized form whose tabs hold driver and truck grids,
 * violation grids, audit document pickers and violation warning controls, with some panels created
 * in code rather than in the designer. The constructor runs the designer setup, then adds a
 * maintenance records panel, a grid of FMCSA links and a Motive import button. It then loads the
 * driver and truck lists and passes a spoken summary of active drivers, active trucks and the
 * carrier's safety notices to textToSpeech. Carrier number, document root and master tables are
 * read from Helper each time they are accessed. A repeating timer keeps the maintenance button
 * caption in step with the selected ID label.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.signatures;
using ELNEBEX.BusinessLogic.speech;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using safety = ELNEBEX.BusinessLogic.Safety.Safety;

namespace ELNEBEX.UI
{
    public partial class frmSafety : Syncfusion.Windows.Forms.MetroForm
    {
        //setting MCNumber as static so that other classes can access the selected query.
        public static string MCNumber => Helper.carrier.Item1;

        /// <summary>
        /// Root folder for stored documents; maintenance file paths are built as this root, then
        /// the department number, then the file name.
        /// </summary>
        public static string Doc_Destination => Helper.doc_Destination;

        /// <summary>
        /// Passes Helper's value through on each read, so a change made in Helper shows up here at
        /// once.
        /// </summary>
        public static string ManageTrucksClientLogo => Helper.manageTrucksClientLogo;

        /// <summary>
        /// Static, so one violations list is shared by every instance of this form and by any class
        /// that reads it.
        /// </summary>
        public static List<safety.SMSViolations> ViolationsData;

        /// <summary>
        /// These master tables are expression-bodied properties, not copies: each access returns
        /// whatever table Helper holds at that moment.
        /// </summary>
        private DataTable master_Drivers => Helper.master_Drivers;
        private DataTable master_Trucks => Helper.master_Trucks;
        private DataTable master_Trailers => Helper.master_Trailers;

        /// <summary>
        /// Loads table used by the form; like the tables above, it is resolved through Helper on
        /// every access.
        /// </summary>
        private DataTable master_DT => Helper.master_LoadsAll;
        private DataTable master_Maintenance => Helper.master_TruckMaintenance;

        /// <summary>
        /// The controls from here down are built in code, not by the designer; createControls sizes
        /// and nests the maintenance ones into a floating group box.
        /// </summary>
        private SfDataGrid sfDataGridMaintenance = new SfDataGrid();
        private GroupBox grpBoxMaintenance = new GroupBox();
        private Button buttonMaintenance = new Button();
        private Button buttonCloseMaintenanceHistory = new Button();
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabelMaintenanceHeader = new Syncfusion.Windows.Forms.Tools.GradientLabel();

        /// <summary>
        /// Dataset reserved for FMCSA data; it is created empty when the form is constructed.
        /// </summary>
        private DataSet dtSet_FMCSA = new DataSet();

        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabelDeptSelected = new Syncfusion.Windows.Forms.Tools.GradientLabel();

        /// <summary>
        /// Pair of driver and truck lists found through the ELD source, kept together as one named
        /// tuple so both can be replaced in a single assignment.
        /// </summary>
        public (List<safety.DriversFromELD> FoundDrivers, List<safety.TrucksFromELD> FoundTrucks) DriversAndTrucksActiveFromELD;
        /// <summary>
        /// Flag for whether driver and truck data is being loaded; it starts false.
        /// </summary>
        bool isLoadingDriverTruckData = false;
        
        /// <summary>
        /// Pending single-cell updates, created empty for each form instance.
        /// </summary>
        private List<SingleCellUpdater> UpdaterSQL = new List<SingleCellUpdater>();

        /// <summary>
        /// Whether the violation display should stay shown; it starts false.
        /// </summary>
        bool KeepViolationDisplayed = false;

        /// <summary>
        /// Static and shared: every call to ShowMessageForm replaces this with a new Timer, so only
        /// the most recent message form's timer is kept here.
        /// </summary>
        static System.Windows.Forms.Timer timer;

        /// <summary>
        /// File list for maintenance records that carry more than one attachment; it starts empty.
        /// </summary>
        private List<string> multipleMaintenanceFiles = new List<string>();

        /// <summary>
        /// Attachment path and section strings for safety documents; each starts as an empty
        /// string.
        /// </summary>
        private string safetyAttachment = "";
        private string sectionMain = "";
        private string sectionPart = "";
        /// <summary>
        /// Driver address record for the document-signing flow, created empty with the form.
        /// </summary>
        private docuSign.driverAddresses thisDrivAddr = new docuSign.driverAddresses();
        /// <summary>
        /// Insurance date button, picker and label are built in code and have no designer
        /// placement.
        /// </summary>
        private Button buttonSetFMCSAInsuranceDate = new Button();
        private DateTimePicker dateTimeInsuredTillDate = new DateTimePicker();
        private Label labelInsuredTillDate = new Label();
        private Button btnSetupAddNewDocument = new Button();
        private Label labelSelectedDeptMemberNumber = new Label();
        private SfDataGrid sfDataGridSafetyDocuments = new SfDataGrid();
        private SfDataGrid sfDataGridMissingDocuments = new SfDataGrid();

        /// <summary>
        /// The fields from here down are the designer-managed controls that InitializeComponent
        /// creates and lays out.
        /// </summary>
        private IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvDriversAndTrucks;
        private SfDataGrid sfDataGridDriverTruck;
        private SfDataGrid sfDataGridViolationDetail;
        private SfDataGrid sfDataGridSelectedViolations;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvViolations;
        private SfDataGrid sfDataGridAllViolations;
        private ComboBox comboBoxDriverTruckTrailerGetDept;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabelDOT_Number;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabelActiveCount;
        private Label label1;
        private Button buttonDriverTruckTrailerGet;
        private Label label2;
        private WebBrowser webBrowser1;
        private WebBrowser webBrowserShowViolation;
        private System.Windows.Forms.Timer timerSafetyMain;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel1;
        private GroupBox groupBoxUpdatesHolder;
        private Button buttonUpdatesHolder;
        private SfDataGrid sfDataGridUpdatesHolder;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvLogBooks;
        private Button btnSafetyAddNewMaintenance;
        private Label labelSelectedID;
        private SfDataGrid sfDataGridInspectionStats;
        private Button btnSafetyMissingDocuments;
        private Button buttonSafetyMissingDocuments;
        private Button button1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvSafetyAuditDocuments;
        private GroupBox groupBox9;
        private Label lblPeriodicAveRate;
        private Button btnGetMilesAndRevenue;
        private TextBox txtPeriodicRevenue;
        private TextBox txtPeriodicMiles;
        private Label label37;
        private Label label34;
        private Label label31;
        private DateTimePicker dtpPeriodicEndDate;
        private DateTimePicker dtpPeriodicStartDate;
        private Label label33;
        private GroupBox groupBox8;
        private Label label22;
        private Label label23;
        private ComboBox cmbTrailerDocumentTrailer;
        private Label label21;
        private DateTimePicker dtpTrailerDocumentFrom;
        private DateTimePicker dtpTrailerDocumentTo;
        private Button btnTrailerDocumentGet;
        private Label label5;
        private GroupBox groupBox7;
        private Label label20;
        private ComboBox cmbTruckDocumentTruck;
        private Label label19;
        private Label label18;
        private DateTimePicker dtpTruckDocumentFrom;
        private DateTimePicker dtpTruckDocumentTo;
        private Button btnTruckDocumentGet;
        private GroupBox groupBox6;
        private ComboBox cmbFuelDocumentDriver;
        private Label label17;
        private DateTimePicker dtpFuelDocumentFrom;
        private Label label16;
        private DateTimePicker dtpFuelDocumentTo;
        private Label label15;
        private Button btnFuelDocumentGet;
        private GroupBox groupBox4;
        private ComboBox cmbSettlementDocumentDriver;
        private Label label14;
        private DateTimePicker dtpSettlementDocumentFrom;
        private Label label13;
        private DateTimePicker dtpSettlementDocumentTo;
        private Label label12;
        private Button btnSettlementDocumentGet;
        private GroupBox groupBox2;
        private ComboBox cmbLoadDocumentDriver;
        private Label label6;
        private DateTimePicker dtpLoadDocumentTo;
        private Label label7;
        private Label label8;
        private DateTimePicker dtpLoadDocumentFrom;
        private Button btnLoadDocumentGet;
        private GroupBox groupBox1;
        private Label label38;
        private Button btnGetAuditLists;
        private Button btnGetTrailerDocuments;
        private DataGridView dgvGetTrailerDocuments;
        private ComboBox cmbGetTrailerDocuments;
        private Label label26;
        private Button btnGetTruckDocuments;
        private DataGridView dgvGetTruckDocuments;
        private ComboBox cmbGetTruckDocuments;
        private Label label25;
        private Button btnGetDriverDocuments;
        private DataGridView dgvGetDriverDocuments;
        private ComboBox cmbGetDriverDocuments;
        private Label label24;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteSafety;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvViolationsAndDriverNotices;
        private SplitContainer splitContainer1;
        private Label label10;
        private WebBrowser webBrowserViolationRegulationSearch;
        private WebBrowser webBrowserViolationQuestionSearch;
        private Label label11;
        private Panel panelSafetyViolationWarning;
        private Label lblSafetyViolationWarningStatusUpdate;
        private CheckBox cbxSafetyViolationWarningEmailAllDrivers;
        private CheckBox cbxSafetyViolationWarningUseGmail;
        private WebBrowser webBrowserDriverSafety;
        private ComboBox cmbSafetyViolationWarningDocumentTemplate;
        private Label label507;
        private ComboBox cmbSafetyViolationWarningSafetyDeptEmail;
        private ComboBox cmbSafetyViolationWarningSafetyDeptPerson;
        private Label label504;
        private Label label503;
        private RichTextBox rtxtSafetyViolationWarningDriverInfo;
        private Button btnSafetyViolationWarningExit;
        private Button btnSafetyViolationWarningSendLetter;
        private RichTextBox rtxtSafetyViolationWarningActionInfo;
        private RichTextBox rtxtSafetyViolationWarningViolationInfo;
        private ComboBox cmbSafetyViolationWarningAction;
        private ComboBox cmbSafetyViolationWarningViolation;
        private ComboBox cmbSafetyViolationWarningDriverNumber;
        private Label label502;
        private Label label500;
        private Label label501;
        private Label label499;
        private Label label498;
        private Label label497;
        private Button btnSafetySendDocumentsDocuSign;
        private Button btnGetGuidance;
        private Button btnSafetySendGuidance;
        private GroupBox groupBoxViolationsSearch;
        private Panel panel2;
        private TextBox textBox10;
        private Label label62;
        private TextBox textBox4;
        private TextBox textBox11;
        private Label label55;
        private Label label61;
        private TextBox textBox5;
        private Label label56;
        private Label label59;
        private TextBox textBox7;
        private TextBox textBox8;
        private Label label58;
        private Label label60;
        private TextBox textBox6;
        private TextBox textBox9;
        private Label label57;
        private TextBox textBox3;
        private DataGridView dgvSearchViolation;
        private Label label54;
        private TextBox txtDocuSignSearchViolation;
        private GroupBox groupBoxViolationDescriptionsAndDisciplinaryAction;
        private DataGridView dgvSMS_ViolationsHolder;
        private RichTextBox richTextBoxSafetyGuidanceHolder;
        private RichTextBox richTextBoxSafetyRegulationHolder;
        private LinkLabel linkLabel1;
        private ComboBox cmbDocuSignSelectViolation;
        private ComboBox cmbDocuSignSelectDisciplinaryAction;
        private RichTextBox rtxtDocuSignDisciplinaryAction;
        private Label label51;
        private Label label42;
        private Label label52;
        private Label label43;
        private RichTextBox rtxtDocuSignViolationDescription;
        private WebBrowser webBrowserViolationRegulationSearchHolder;
        private WebBrowser webBrowserViolationQuestionSearchHolder;
        private GroupBox groupBoxSearchExtra;
        private Label label30;
        private ComboBox cmbGetLogBookViolationsDriver;
        private Button btnViewFineGuidelines;
        private Button btnSearchForText;
        private Button btnSearchForSection;
        private TextBox txtSearchForText;
        private Label label4;
        private TextBox txtSearchForSection;
        private Label label3;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel2;
        private Button btnRequestMotiveAPI;
        private ToolTip toolTip1;

        /// <summary>
        /// Shows a modal yellow message box; width and height default to 400 by 300 and the title
        /// defaults to "Message". Because it is static it can be called without a form instance.
        /// </summary>
        private static void ShowMessageForm(string message, string headerTitle = "Message", int Width_ = 400, int Height_ = 300)
        {
            // The form's starting opacity comes from the shared static opacity value, which
            // OnTimedEvent also changes.
            Form messageForm = new Syncfusion.Windows.Forms.MetroForm()
            {
                Text = headerTitle,
                BackColor = Color.Yellow,
                Size = new Size(Width_, Height_),
                StartPosition = FormStartPosition.CenterScreen,
                AllowRoundedCorners = true,

                CaptionBarHeight = 40,
                CaptionBarColor = appColors.lightNavy2,
                CaptionForeColor = appColors.lightLightGrayText,
                CaptionFont = new Font("Segoe UI", 12, FontStyle.Bold),

                Opacity = opacity
            };

            // The message goes in a read-only rich text box that fills the form, so long text
            // wraps and can be scrolled instead of being clipped.
            RichTextBox messageText = new RichTextBox
            {
                Dock = DockStyle.Fill,
                Text = message,
                ReadOnly = true,
                BackColor = System.Drawing.Color.Yellow,
                Font = new Font("Segoe UI", 10, FontStyle.Bold),
            };

            // The text box must be added before the form is shown, because ShowDialog blocks until
            // the user closes the window.
            messageForm.Controls.Add(messageText);

            // Each Tick passes this particular message form to OnTimedEvent through a closure.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100; // Adjust the interval as needed
            timer.Tick += (sender, e) => OnTimedEvent(messageForm);


            // Opacity is forced to fully opaque and the window kept on top so the message is not
            // hidden behind the maximized safety form.
            messageForm.Opacity = 1.0;
            messageForm.TopMost = true;
            // ShowDialog is modal: the calling code waits here until the message window is closed.
            messageForm.ShowDialog();
            messageForm.BringToFront();

        }

        /// <summary>
        /// Each call moves the shared opacity one 0.02 step and bounces it between 0.9 and 1.0. For
        /// example, when rising from 0.96 the next calls give 0.98 and then 1.0, which is clamped
        /// and reverses the direction; falling then gives 0.98, 0.96 and so on down to 0.9, where
        /// it is clamped and rises again.
        /// </summary>
        private static void OnTimedEvent(Form form)
        {
            // Oscillate the opacity
            if (increasing)
            {
                // The comparisons below use >= and <= and then clamp, so an accumulated floating
                // point error such as 0.9999999 or 1.0199999 still ends exactly on the limit.
                opacity += 0.02;
                if (opacity >= 1.0)
                {
                    // Clamping sets the value back to the limit before the direction flips, so
                    // opacity never leaves the 0.9 to 1.0 range.
                    opacity = 1.0;
                    increasing = false;
                }
            }
            else
            {
                // A floor of 0.9 keeps the window mostly opaque while it pulses, so the message
                // stays readable.
                opacity -= 0.02;
                if (opacity <= 0.9)
                {
                    opacity = 0.9;
                    increasing = true;
                }
            }

            // Set the form opacity
            form.Opacity = opacity;
        }

        /// <summary>
        /// Grid rows bind to SAFETY_LINKS objects; clicks that carry no such row, such as on a
        /// header, produce null and are ignored.
        /// </summary>
        private void sfDataGridFMCSALinks_CellClick(object sender, CellClickEventArgs e)
        {
            // The "as" cast yields null instead of throwing when the clicked row holds some other
            // type.
            var _row = e.DataRow.RowData as safety.SAFETY_LINKS;

            if (_row != null)
            {
                // The address opens in the user's default browser.
                Helper.openItem(_row.LinkUrl);
            }
        }
        
        /// <summary>
        /// InitializeComponent must run first, because every line after it reads or changes
        /// designer-created controls.
        /// </summary>
        public frmSafety()
        {
            InitializeComponent();

            this.AutoScroll = true;

            // The violations grid and the side browser are resized in code: the grid is 1189 wide
            // and the browser starts at x 1209, which leaves a 20 pixel gap between them.
            sfDataGridAllViolations.Size = new Size(1189, 564);
            webBrowser1.Location = new Point(1209, 19);
            webBrowser1.Size = new Size(270, 564);
            webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The caption bar settings here match the ones ShowMessageForm uses, so this form and
            // its message boxes look alike.
            AllowRoundedCorners = true;
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;

            CaptionBarHeight = 40;
            CaptionBarColor = appColors.lightNavy2;
            CaptionForeColor = appColors.lightLightGrayText;
            CaptionFont = new Font("Segoe UI", 12, FontStyle.Bold);


            // The version number is read from Helper and shown in the caption.
            this.Text = "ELNEBEX Version " + Helper.version_ + "   :   Safety Department";
            BackColor = Color.LightSlateGray;

            // Starting this timer is what keeps the maintenance button text up to date with
            // labelSelectedID.
            timerSafetyMain.Start();

            // The updates panel is passed to moveControl and kept hidden; its 596 by 200 size is
            // set in code, not in the designer.
            moveControl.moveItselfWithMouse(groupBoxUpdatesHolder);
            groupBoxUpdatesHolder.Visible = false;
            groupBoxUpdatesHolder.Size = new Size(596, 200);

            moveControl.moveItselfWithMouse(groupBoxSearchExtra);

            moveControl.moveItselfWithMouse(panelSafetyViolationWarning);

            // An empty ID means the maintenance button shows its plain caption until a record is
            // selected.
            labelSelectedID.Text = "";

            // Builds the maintenance panel and wires the shared click handler; this must happen
            // after InitializeComponent, since it adds to tabPageAdvDriversAndTrucks.
            createControls();           

            #region FMCSA Links:

            // The DataQ button only opens the FMCSA DataQs site through Helper.openItem.
            Button buttonDataQ = new Button();
            buttonDataQ.Size = new Size(243, 31);
            buttonDataQ.Location = new Point(14, 606);
            buttonDataQ.Font = new Font("Segoe UI", 10, FontStyle.Bold);

            buttonDataQ.Click += buttonGoToDataQ_Click;

            // The links grid is created here and fed the fixed list from Safety_Links_List. The
            // LinkName column can only be widened after DataSource is set, because the grid
            // generates its columns from the bound type.
            SfDataGrid sfDataGridFMCSALinks = new SfDataGrid();
            sfDataGridFMCSALinks.Location = new Point(538, 589);
            sfDataGridFMCSALinks.Size = new Size(604, 122);
            sfDataGridFMCSALinks.DataSource = safety.SAFETY_LINKS.Safety_Links_List();
            sfDataGridFMCSALinks.Columns["LinkName"].Width = 300;

            sfDataGridFMCSALinks.CellClick += sfDataGridFMCSALinks_CellClick;

            #endregion

            // Import button pinned to the bottom right corner; it borrows the font of the existing
            // get button so the two buttons match.
            var reSetDriversAndTrucksButton = new Button();
            reSetDriversAndTrucksButton.Location = new Point(1214, 428);
            reSetDriversAndTrucksButton.Size = new Size(255, 49);
            reSetDriversAndTrucksButton.Text = "Get Drivers And Trucks From Motive Spreadsheets";
            reSetDriversAndTrucksButton.Anchor = AnchorStyles.Bottom| AnchorStyles.Right;
            reSetDriversAndTrucksButton.Font = buttonDriverTruckTrailerGet.Font;
            // The tooltip names the two Motive CSV reports the import expects: driver details for
            // drivers and vehicle details for trucks.
            toolTip1.SetToolTip(reSetDriversAndTrucksButton, "FROM MOTIVE\n\nFor Drivers, use the CSV 'Driver Details Report'\nFor the Trucks, use the CSV 'Vehicle Details Report'");
            reSetDriversAndTrucksButton.Click += buttonDriversAndTrucksFromMotive_Click;

            // The code-built controls are only placed on their tab pages here, after they are
            // fully set up.
            this.tabPageAdvViolations.Controls.Add(buttonDataQ);
            this.tabPageAdvViolations.Controls.Add(sfDataGridFMCSALinks);
            this.tabPageAdvDriversAndTrucks.Controls.Add(reSetDriversAndTrucksButton);

            // Has to run before the lines below, which read Helper.master_DriverList and
            // master_TruckList.
            Helper.get_driver_and_truck_lists();

            // Only records flagged isActive are counted in the spoken summary.
            var driversAll = Helper.master_DriverList.Where(a => a.isActive).ToList();
            var trucksAll = Helper.master_TruckList.Where(a => a.isActive).ToList();
            var violations = safety.GET_SAFETY_NOTICES(Helper.carrier.Item1);

            // Chooses singular or plural by count. For example, 1 driver and 3 trucks gives "You
            // currently have 1 active driver and 3 active trucks." The safety notices text follows
            // and a closing courtesy ends it.
            new textToSpeech($" You currently have {driversAll.Count} active driver{(driversAll.Count == 1 ? "" : "s")} and {trucksAll.Count} active truck{(trucksAll.Count == 1 ? "" : "s")}." + " " + violations + "  -  Thank you, and have a good day.");

            // The ID label is put at the exact spot of the maintenance button and then hidden; its
            // text reaches the user only through the button caption that the timer updates.
            labelSelectedID.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            labelSelectedID.Left = btnSafetyAddNewMaintenance.Left;
            labelSelectedID.Top = btnSafetyAddNewMaintenance.Top;
            labelSelectedID.Visible = false;
        }

        /// <summary>
        /// Opens the FMCSA DataQs portal through the same Helper.openItem call the links grid uses.
        /// </summary>
        private void buttonGoToDataQ_Click(object sender, EventArgs e)
        {
            Helper.openItem("https://dataqs.fmcsa.dot.gov/");
        }

        /// <summary>
        /// Runs on every tick. If labelSelectedID holds "T105", the button reads "Enter Maintenance
        /// Record [T105]"; if it is empty, the button reads "Enter Maintenance Record".
        /// </summary>
        private void timerSafetyMain_Tick(object sender, EventArgs e)
        {
            btnSafetyAddNewMaintenance.Text = "Enter Maintenance Record" + (labelSelectedID.Text != "" ? " [" + labelSelectedID.Text + "]" : "");
        }

        /// <summary>
        /// Opens the stored file behind a clicked maintenance row in the document viewer, with the
        /// delete button and selection controls hidden.
        /// </summary>
        private void SfDataGridMaintenance_CellClick(object sender, CellClickEventArgs e)
        {
            // A click that carries no maintenance record, such as on a header, gives null and
            // returns at once.
            var rec = e.DataRow.RowData as safety.MaintenanceRecords;
            if (rec is null) return;

            string id_number = "";

            // Stored names carry a "carrier-department-" prefix that the file on disk does not
            // have. For example, carrier 123456, department 7 and document "123456-7-oil.pdf" give
            // "oil.pdf" and the path root/7/oil.pdf. Replace removes every copy of the prefix, not
            // only a leading one.
            string dept_Number = rec.Dept;
            string removeDoc = MCNumber + "-" + dept_Number + "-";
            string doc_NoMC = rec.Document.Replace(removeDoc, "");
            string filePath = Doc_Destination + "/" + dept_Number + "/" + doc_NoMC;

            // The switch starts from "Drivers", so the first case always applies and the
            // department name becomes whatever the department combo box shows.
            string thisDeptText = "Drivers";
            switch (thisDeptText)
            {
                case "Drivers": thisDeptText = comboBoxDriverTruckTrailerGetDept.Text; break;
                case "Trucks": thisDeptText = comboBoxDriverTruckTrailerGetDept.Text; break;
                case "Trailers": thisDeptText = comboBoxDriverTruckTrailerGetDept.Text; break;
                default: break;
            }

            // The record's truck number is used as the document's ID.
            string thisDocID = rec.Truck_Number;

            var documentTitle = "Maintenance Document";
            id_number = thisDocID;

            // Trim('s') removes lowercase s from both ends, turning "Drivers" into "Driver" and
            // "Trucks" into "Truck".
            var ds = new ManageDocuments.documentDisplaySetup
            {
                file_path = filePath,
                deptName = thisDeptText.Trim('s'),
                deptNumber = dept_Number,
                showDeleteButton = "No",
                showDocSelectionControls = "No",
                id_number = id_number,
                docTitle = documentTitle,
            };

            // Any exception from opening the document is swallowed, so a failed open leaves the
            // form as it was and shows no message.
            try
            {
                ManageDocuments.getNewDocument(ds);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets up the designer's button1 as the View Maintenance Records button and builds the
        /// hidden floating maintenance panel: a header, a grid and a red close button.
        /// </summary>
        private void createControls()
        {
            #region Maintenance Buttons

            // Anchored to the bottom right so the button keeps its place next to the corner when
            // the maximized form is resized.
            button1.Size = new Size(269, 29);
            button1.Location = new Point(935, 570);
            button1.Font = btnSafetyAddNewMaintenance.Font;
            button1.Text = "View Maintenance Records";
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            #endregion

            // At this point the group box still has its default width, because its 1400 width is
            // set further down; Button1_Click places the close button again after resizing, to x
            // 1378.
            buttonCloseMaintenanceHistory.Location = new Point(grpBoxMaintenance.Width - 22, 2);
            buttonCloseMaintenanceHistory.Text = "x";
            buttonCloseMaintenanceHistory.Size = new Size(20, 20);
            buttonCloseMaintenanceHistory.BackColor = System.Drawing.Color.Red;
            buttonCloseMaintenanceHistory.ForeColor = System.Drawing.Color.White;
            buttonCloseMaintenanceHistory.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            gradientLabelMaintenanceHeader.Size = new Size(1396, 27);
            gradientLabelMaintenanceHeader.Location = new Point(2, 25);
            gradientLabelMaintenanceHeader.Font = new Font("Segoe UI", 12, FontStyle.Bold);
            gradientLabelMaintenanceHeader.Text = "Maintenance Records View";

            // The panel starts hidden and is only shown by button1.
            grpBoxMaintenance.Visible = false;
            grpBoxMaintenance.Size = new Size(1400, 360);
            grpBoxMaintenance.Text = "Maintenance Records";
            grpBoxMaintenance.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            sfDataGridMaintenance.Size = new Size(1396, 280);
            sfDataGridMaintenance.Location = new Point(2, 53);
            // The grid is anchored on all four sides, so it grows with the group box while staying
            // below the 53 pixel header area.
            grpBoxMaintenance.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            gradientLabelMaintenanceHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sfDataGridMaintenance.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // An empty typed list is bound at the start, so the grid already has its columns
            // before any records are loaded.
            sfDataGridMaintenance.DataSource = new List<safety.MaintenanceRecords>();
            sfDataGridMaintenance.BackColor = appColors.lightLightGrayText;

            grpBoxMaintenance.Controls.Add(sfDataGridMaintenance);
            grpBoxMaintenance.Controls.Add(gradientLabelMaintenanceHeader);
            grpBoxMaintenance.Controls.Add(buttonCloseMaintenanceHistory);
            grpBoxMaintenance.BackColor = appColors.inputs_BackColor;

            // The panel is placed on the drivers and trucks tab, where the View Maintenance
            // Records button is.
            tabPageAdvDriversAndTrucks.Controls.Add(grpBoxMaintenance);

            // The view button and the close button share Button1_Click, which tells them apart by
            // sender; a double click on the panel also hides it.
            grpBoxMaintenance.DoubleClick += GrpBoxMaintenance_DoubleClick;
            button1.Click += Button1_Click;
            buttonCloseMaintenanceHistory.Click += Button1_Click;
            sfDataGridMaintenance.CellClick += SfDataGridMaintenance_CellClick;

            // The maintenance panel is passed to moveControl like the other floating panels.
            moveControl.moveItselfWithMouse(grpBoxMaintenance);
        }

        /// <summary>
        /// Shows or hides the maintenance panel depending on which button was clicked. The cast
        /// works only because this handler is wired to Button controls.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            var _btn = (Button)sender;
            if (_btn == button1)
            {
                // The size is reset on every open so the records load, panel position and close
                // button offset all work from a known 1400 by 360 box.
                grpBoxMaintenance.Size = new Size(1400, 360);
                // Records are requested for the department chosen in the combo box before the
                // panel is shown.
                getMaintenanceRecords(comboBoxDriverTruckTrailerGetDept.Text, "", null);

                // The close button is placed again after resizing: 1400 - 22 gives x 1378, which
                // sits inside the box's right edge.
                grpBoxMaintenance.Location = new Point(20, 600);
                buttonCloseMaintenanceHistory.Location = new Point(grpBoxMaintenance.Width - 22, 2);
                buttonCloseMaintenanceHistory.Text = "X";
                buttonCloseMaintenanceHistory.Font = new Font("Segoe UI", 8, FontStyle.Bold);
                buttonCloseMaintenanceHistory.TextAlign = System.Drawing.ContentAlignment.TopCenter;

                // BringToFront keeps the panel above the tab page's other grids, which it overlaps
                // at y 600.
                grpBoxMaintenance.Visible = true;
                grpBoxMaintenance.BringToFront();
            }
            else if (_btn == buttonCloseMaintenanceHistory)
            {
                // Hiding keeps the panel and its grid data, so opening it again reloads the
                // records but builds no new controls.
                grpBoxMaintenance.Visible = false;
            }
        }

        /// <summary>
        /// Double-clicking the panel hides it, the same as the close button.
        /// </summary>
        private void GrpBoxMaintenance_DoubleClick(object sender, EventArgs e)
        {
            grpBoxMaintenance.Visible = false;
        }
    }
}
