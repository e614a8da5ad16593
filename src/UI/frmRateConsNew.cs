/*
 * Runs a WinForms screen for handling rate confirmations and bill-of-lading or proof-of-delivery
 * documents for the current carrier. The constructor styles and arranges the controls, hides the
 * menu panel and both split containers, and sets the two timer intervals. timer1_Tick polls shared
 * state in Helper to show status and duplicate-load messages. When Helper.newRateConFilesToProcess
 * holds files, the tick hands them to the btnGetMultiRateCon2 click handler on the UI thread,
 * guarded by rate_con_tick_running. A separate timer starts an email refresh on a background task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;
using System.Threading;
using Syncfusion.Windows.Forms;
using Color = System.Drawing.Color;
using Application = System.Windows.Forms.Application;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.emails;
using System.Threading.Tasks;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Rate confirmation results kept for the form; rate_con holds a single current one and is
        /// never null from the start.
        /// </summary>
        private List<ELNEBEX.BusinessLogic.read_documents.rate_con_read> rate_cons = new List<BusinessLogic.read_documents.rate_con_read>();
        private ELNEBEX.BusinessLogic.read_documents.rate_con_read rate_con = new ELNEBEX.BusinessLogic.read_documents.rate_con_read();

        bool form_completely_started = false;
        bool rate_con_tick_running = false;
        /// <summary>
        /// Filled in the constructor with six load-entry boxes: load number, broker name,
        /// dispatcher, first driver, truck and trailer.
        /// </summary>
        List<TextBox> affected_text_boxes_for_user_input = new List<TextBox>();
        public DataTable all_load_numbers = new DataTable();
        Button buttonCloseDocViewer1 = new Button();
        Button buttonCloseDocViewer2 = new Button();
        Label labelDriverName = new Label();
        string file_rate_con = "";
        string file_bol_pod = "";
        string stampSignatureItself = "";
        Color regularBackColorP1;
        Color regularBackColorP2;
        /// <summary>
        /// Back color used alongside the two saved regular panel colors.
        /// </summary>
        Color saveBackColor = Color.Orange;
        /// <summary>
        /// Most recent rate confirmations and BOLs read, kept as lists that start empty rather than
        /// null.
        /// </summary>
        List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read> Last_RateCons = new List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read>();
        List<ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title> Last_BOLs = new List<ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title>();
        /// <summary>
        /// Expression-bodied and static, so every read runs a new query against tblEmailAttachment.
        /// It filters on the MC number taken from Helper.carrier.Item1 at the time of the read and
        /// returns rows newest first by EmailDate.
        /// </summary>
        static public List<EmailData.EmailAttachments> Email_Attachments => ELNEBEX.DataAccess.DapperAccess.DAccess.getDataSimple<EmailData.EmailAttachments, dynamic>("SELECT * FROM tblEmailAttachment WHERE MC_Number = @MC_Number ORDER BY EmailDate DESC", new { MC_Number = Helper.carrier.Item1 });

        private Button buttonSplitDocument;
        private IContainer components;
        private SplitContainer splitContainer1;
        private Label label62;
        private TextBox txtLoadInfoDetention;
        private TextBox txtLoadInfoLumper;
        private Label label61;
        private TextBox txtLoadInfoAmount;
        private Label label60;
        private TextBox txtLoadInfoBrokerName;
        private Label label59;
        private DataGridView dgvInfoFoundDetail;
        private Label label53;
        private Button btnGetMultiRateCon2;
        private DataGridView dgvLoadStops2;
        private DataGridView dgvLoadsData2;
        private SplitContainer splitContainer2;
        private Label lblLoadNumberHolder;
        private TextBox textBoxLoadNumber;
        private Label label58;
        private TextBox txtLoadInfoTrailer;
        private Label label57;
        private TextBox txtLoadInfoTruck;
        private Label label56;
        private TextBox txtLoadInfoDriver1;
        private Label label55;
        private TextBox txtLoadInfoDispatcher;
        private Label label54;
        private RichTextBox richTextBox10;
        private RichTextBox richTextBox4;
        private Label label67;
        private RichTextBox richTextBox5;
        private RichTextBox richTextBox9;
        private Label label52;
        private Label label66;
        private Label label63;
        private RichTextBox richTextBox8;
        private RichTextBox richTextBox6;
        private Label label65;
        private Label label64;
        private RichTextBox richTextBox7;
        /// <summary>
        /// The constructor sets this to a 10 ms interval; it drives timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private PdfViewerNet.PdfViewer pdfViewer1;
        private DateTimePicker dateTimePicker1;
        private Label label1;
        private GroupBox groupBox1;
        private ComboBox cmbBrokerInvoiceEmail;
        private Label label6;
        private ComboBox cmbBrokerContactEmail;
        private Label label5;
        private ComboBox cmbBrokerContactPhone;
        private Label label4;
        private TextBox txtBrokerInvoiceAddress;
        private Label label2;
        private TextBox txtBrokerContactName;
        private Label label3;
        private CheckBox checkBoxAddNewBroker;
        private CheckBox checkBoxAddBrokerAddress;
        private Label lblBrokerAddress;
        private Label lblNotValidIndicator;
        private DataGridView dgvSearchResults;
        private Label lblDuplicateLoadIndicator;
        private Button btnGetMultiBOL2;
        private DataGridView dgvBOLs;
        private PdfViewerNet.PdfViewer pdfViewer2;
        private Panel panel1;
        private Label labelNewPODs;
        private Label labelNewLoads;
        private Panel panelStamp;
        private Label lblStampRight;
        private Label lblStampLeft;
        private Label lblStampTop;
        private Label lblStampBottom;
        private Label lblStampMC;
        private Label lblStampCarrier;
        private Label lblStampTruck;
        private Label lblStampDriver;
        private Label lblStampDispatch;
        private Label lblStampAccepted;
        private Button btnSignRateCon;
        private DateTimePicker dtpSignatureDate;
        private Button btnSaveLoadData;
        private TextBox txtLoadInfoDriver2;
        private Label label9;
        private Label lblSignatureDate;
        private TextBox txtManageDocumentsPageRange;
        private Label label466;
        private ComboBox comboBox1;
        private Label label11;
        private ComboBox cmbDisplaySaveDocument;
        private Label label10;
        private Label lblGetThisFileAsSourceDoc;
        private SplitContainer splitContainer3;
        private SplitContainer splitContainerNewLoadsNewBOLs;
        private Label label7;
        private DataGridView dgvLoadNumberFinder;
        private Button btnSaveBOLData;
        private Label lblAddLastStop;
        private Panel panelViewMissingInfo;
        private Label labelLoadReady;
        private Label lblClickToViewMissingInfo;
        private RichTextBox richTextBox1;
        private ToolTip toolTip1;
        private Label label465;
        private ComboBox cmbSelectedBOLs;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem getRateConfirmationsToolStripMenuItem;
        private ToolStripMenuItem getBOLsToolStripMenuItem;
        private ToolStripMenuItem saveLoadsToolStripMenuItem;
        private ToolStripMenuItem saveBOLsToolStripMenuItem;
        private ComboBox cmbExistingLoadFiles;
        private Label lblExistingLoadFiles;
        private Panel panelMenuHolder;
        private Button buttonClose;
        private Button buttonMaximize;
        private Button buttonMinimize;
        private Label labelELNEBEXVersion;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem dashboardToolStripMenuItem;
        private ToolStripMenuItem loadsTripsToolStripMenuItem1;
        private ToolStripMenuItem loadsToolStripMenuItem;
        private ToolStripMenuItem enterNewLoadToolStripMenuItem;
        private ToolStripMenuItem newLoadsAmazonToolStripMenuItem;
        private ToolStripMenuItem assignLoadsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem;
        private ToolStripMenuItem getRateConsToolStripMenuItem;
        private ToolStripMenuItem fromFolderLocalToolStripMenuItem1;
        private ToolStripMenuItem fromEmailOutlookToolStripMenuItem1;
        private ToolStripMenuItem settlementsToolStripMenuItem;
        private ToolStripMenuItem allSettlementsToolStripMenuItem;
        private ToolStripMenuItem accountingToolStripMenuItem;
        private ToolStripMenuItem writeChecksToolStripMenuItem;
        private ToolStripMenuItem accountsToolStripMenuItem;
        private ToolStripMenuItem makeAPaymentToELNEBEXToolStripMenuItem;
        private ToolStripMenuItem factoringToolStripMenuItem;
        private ToolStripMenuItem factoringPageToolStripMenuItem;
        private ToolStripMenuItem factoringBrokerPaymentsToolStripMenuItem;
        private ToolStripMenuItem uploadFactoringReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadBrokerReceiptsToolStripMenuItem;
        private ToolStripMenuItem uploadAmazonReceiptsToolStripMenuItem;
        private ToolStripMenuItem fuelMenuToolStripMenuItem;
        private ToolStripMenuItem fuelTransactionsToolStripMenuItem;
        private ToolStripMenuItem fuelCardsToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem;
        private ToolStripMenuItem reportsToolStripMenuItem1;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem quickSetupToolStripMenuItem;
        private ToolStripMenuItem fullSetupToolStripMenuItem;
        private ToolStripMenuItem assignDispatchersToDriversToolStripMenuItem;
        private ToolStripMenuItem assignTrucksToDriversToolStripMenuItem;
        private ToolStripMenuItem iFTAIRPTaxesToolStripMenuItem;
        private ToolStripMenuItem viewDraftIFTATaxesToolStripMenuItem;
        private ToolStripMenuItem viewIRPMilesToolStripMenuItem;
        private ToolStripMenuItem uploadGalonsMilesDataToolStripMenuItem;
        private ToolStripMenuItem exitCloseToolStripMenuItem;
        private Button button1;
        private Label labelFuelPrice;
        private RichTextBox richTextBoxFuelPrices;
        private Button buttonBOLPODRateCon;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain2;
        private DataGridView dataGridViewDriverDocs;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridDriverDocs;
        private GroupBox groupBoxEmailDocuments;
        private GroupBox groupBoxFileProcessingStatus;
        /// <summary>
        /// The constructor sets this to 1,800,000 ms (30 minutes); its tick starts the email
        /// refresh.
        /// </summary>
        private System.Windows.Forms.Timer timerEmailRefresh;
        private Button buttonViewAttachments;
        private GroupBox groupBoxProcessDocs;
        private Label label12;
        private TextBox textBoxAddressTo;
        private Label label8;
        private TextBox textBoxAddressFrom;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridLoadDocuments;
        private Button buttonSaveDocuments;
        private Button buttonGetDocuments;
        private Label label14;
        private DateTimePicker dateTimePickerDate;
        private Label label13;
        private TextBox textBoxDriver;
        private ComboBox comboBoxDocumentDept;
        private Label label15;
        private TextBox textBoxDocLoadNumber;
        private Label labelLoadDate;
        private Label labelLoadNumberMatched;
        private Label labelLoadDriver;
        private TextBox textBoxDeliveryDate;
        private GroupBox groupBoxDriverLoadSummary;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridDriverSummary;
        private Label label16;
        private TextBox textBoxSummaryDriver;
        private GroupBox groupBoxDocViewer1;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControl1;
        private Button buttonView1000Attachments;
        private Button buttonClearData;
        private Button buttonViewSummary;
        private Button buttonViewEmails;
        private Button buttonCloseSummary;
        private Button buttonCloseEmails;
        private GroupBox groupBoxDocViewer2;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControl2;
        private GroupBox groupBoxLoadInfo;
        private DateTimePicker dateTimePicker2;
        private TextBox textBox1;
        private Label label18;
        private Label label17;
        private DateTimePicker dateTimePicker3;
        private Label label19;
        private Label labelDriverInfo;
        private ToolStripMenuItem logBookEventsToolStripMenuItem;
        private Button buttonViewEmailsFromDrivers;
        private Button buttonViewEmailsToDrivers;
        private ComboBox comboBoxFromToCCBcc;
        private Panel panelBOLData;
        private Button buttonCloseBOLData;
        private RichTextBox richTextBoxBOLLoadData;
        private Label label21;
        private TextBox textBoxBOLSender;
        private TextBox textBoxBOLDriver;
        private Label label20;
        private DateTimePicker dateTimePickerBOLDate;
        private Label label22;
        private Label labelBOLLoadNumberCount;
        private ComboBox comboBoxBOLLoadNumber;
        private TextBox textBoxBOLZip;
        private Label label24;
        private Button buttonBOLSelectLoad;
        private Label labelBOLDocumentPath;
        private CheckBox checkBoxBOLIgnoreDate;

        public frmRateConsNew()
        {
            // This must come first, because every designer control field used below is null until
            // it has run.
            InitializeComponent();
            this.AutoScroll = true;

            splitContainer1.Panel1.BackColor = appColors.lightLightGray;
            splitContainer1.Panel2.BackColor = appColors.lightLightGray;
            splitContainer2.Panel1.BackColor = appColors.lightLightGray;
            splitContainer2.Panel2.BackColor = appColors.lightLightGray;

            // The menu panel and both split containers start hidden, so the visible layout is made
            // of the group boxes configured further down.
            panelMenuHolder.Visible = false;
            splitContainer1.Visible = false;
            splitContainer2.Visible = false;

            splitContainerNewLoadsNewBOLs.Panel2.BackColor = Color.LightSlateGray;

            splitContainer1.Dock = DockStyle.Fill;

            // pdfViewer2 takes pdfViewer1's position and height, and a width one pixel narrower
            // than splitContainer2's first panel. Anchoring it on all four sides makes it stretch
            // with its parent when the form resizes.
            pdfViewer2.Location = pdfViewer1.Location;
            pdfViewer2.Width = splitContainer2.Panel1.Width - 1;
            pdfViewer2.Height = pdfViewer1.Height;
            pdfViewer2.BackgroundColor = pdfViewer1.BackgroundColor = appColors.lightLightGray;
            pdfViewer2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.CaptionBarHeight = 30;
            this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.Text = "ELNEBEX Version " + Helper.version_ + " - RateCons & BOLs";
            this.BackColor = appColors.lightLightGray;

            // This chained assignment blanks three labels. timer1_Tick hides the duplicate
            // indicator whenever its text is empty, so it stays hidden until something writes into
            // it.
            this.lblDuplicateLoadIndicator.Text = this.lblLoadNumberHolder.Text = this.lblBrokerAddress.Text = "";

            this.affected_text_boxes_for_user_input = new List<TextBox>() {
                this.textBoxLoadNumber, this.txtLoadInfoBrokerName, this.txtLoadInfoDispatcher, this.txtLoadInfoDriver1, this.txtLoadInfoTruck, this.txtLoadInfoTrailer
            };

            // OfType over Controls only reaches direct children of splitContainer3.Panel2, so text
            // boxes nested in inner containers keep their own styling.
            foreach (TextBox tb in this.splitContainer3.Panel2.Controls.OfType<TextBox>())
            {
                tb.BackColor = appColors.inputs_BackColor;
                tb.Font = new Font(Helper.font_name_semibold, 9F, FontStyle.Regular);
            }
            // This runs after the loop so that these three boxes end at 10 pt even if the loop had
            // just set them to 9 pt.
            this.textBoxLoadNumber.Font =
            this.txtLoadInfoBrokerName.Font =
            this.txtLoadInfoAmount.Font = new Font(Helper.font_name_semibold, 10F, FontStyle.Regular);

            this.groupBox1.Font = new Font(Helper.font_name_semibold, 10F, FontStyle.Regular);
            this.groupBox1.ForeColor = Color.Black;
            this.groupBox1.BackColor = appColors.lightLightGray;
            // Labels in groupBox1 get black text here.
            foreach (Label lb in this.groupBox1.Controls.OfType<Label>())
            {
                lb.ForeColor = Color.Black;
                lb.Font = new Font(Helper.font_name, 9F, FontStyle.Regular);
            }
            // Every direct child, labels included, gets the semibold 9 pt font. Only TextBox and
            // ComboBox children also get the input back color.
            foreach (Control c in this.groupBox1.Controls)
            {
                c.Font = new Font(Helper.font_name_semibold, 9F, FontStyle.Regular);
                if (this.groupBox1.Controls.OfType<TextBox>().Contains(c) || this.groupBox1.Controls.OfType<ComboBox>().Contains(c))
                {
                    c.BackColor = appColors.inputs_BackColor;
                }
            }

            this.pdfViewer1.BackColor = this.pdfViewer2.BackColor = appColors.lightNavy2;

            this.panelStamp.Visible = false;

            // The BOL selection list starts empty.
            this.cmbSelectedBOLs.Items.Clear();

            // The duplicate indicator, the BOL data panel and the group boxes below are each
            // passed to moveControl.moveItselfWithMouse. The menu holder is passed to
            // moveOtherWithMouse together with the form.
            moveControl.moveItselfWithMouse(lblDuplicateLoadIndicator );
            moveControl.moveOtherWithMouse(panelMenuHolder, this);
            panelMenuHolder.BackColor = appColors.lightNavy2;

            moveControl.moveItselfWithMouse(panelBOLData);
            this.panelBOLData.Visible = false;
            // The panel is fixed at 500x450 and centered using the form's size at this point, with
            // integer division. For a 1600x900 form the location is (800-250, 450-225), which is
            // (550, 225).
            this.panelBOLData.Size = new System.Drawing.Size(500, 450);
            this.panelBOLData.Location = new System.Drawing.Point(this.Width / 2 - this.panelBOLData.Width / 2, this.Height / 2 - this.panelBOLData.Height / 2);
            this.richTextBoxBOLLoadData.Height = 250;
            this.panelBOLData.BackColor = Color.LightGreen;

            this.CreateNewControls();

            this.buttonClose.ForeColor = appColors.lightLightGrayText;
            this.menuStripMain.ForeColor = this.labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
            this.menuStripMain.BackColor = this.panelMenuHolder.BackColor;
            this.labelELNEBEXVersion.Text = "TalneVik(ELNEBEX) v " + Helper.version_ + "    Processing Rate Confirmations & Proof of Delivery Documents";

            moveControl.moveItselfWithMouse(this.dataGridViewDriverDocs);
            moveControl.moveItselfWithMouse(this.groupBoxEmailDocuments);
            moveControl.moveItselfWithMouse(this.groupBoxFileProcessingStatus);
            moveControl.moveItselfWithMouse(this.groupBoxProcessDocs);
            moveControl.moveItselfWithMouse(this.groupBoxDriverLoadSummary);
            moveControl.moveItselfWithMouse(this.groupBoxDocViewer1);
            moveControl.moveItselfWithMouse(this.groupBoxDocViewer2);
            moveControl.moveItselfWithMouse(this.groupBoxLoadInfo);

            this.groupBoxEmailDocuments.BackColor = appColors.lightLightGray2;

            // The department list has three fixed choices, and setting Text selects "Rate
            // Confirmation" as the default.
            this.comboBoxDocumentDept.Items.Clear();
            this.comboBoxDocumentDept.Items.Add("Rate Confirmation");
            this.comboBoxDocumentDept.Items.Add("Bill Of Lading");
            this.comboBoxDocumentDept.Items.Add("Email Report");
            this.comboBoxDocumentDept.Text = "Rate Confirmation";

            this.labelLoadDate.Text = this.labelLoadNumberMatched.Text = this.labelLoadDriver.Text = "";

            // Both boxes are right-aligned with a 20 px margin. For a 1600 px form and a 400 px
            // box, Left = 1600-400-20 = 1180.
            this.groupBoxProcessDocs.Left = this.Width - this.groupBoxProcessDocs.Width - 20;
            this.groupBoxFileProcessingStatus.Left = this.Width - this.groupBoxFileProcessingStatus.Width - 20;

            this.groupBoxDocViewer1.BackColor = this.groupBoxDocViewer2.BackColor = appColors.lightNavy2;
            this.groupBoxDocViewer1.ForeColor = this.groupBoxDocViewer2.ForeColor = appColors.lightLightGrayText;

            this.groupBoxDriverLoadSummary.BackColor = Color.Yellow;
            this.groupBoxEmailDocuments.BackColor = appColors.lightNavy2;
            this.groupBoxEmailDocuments.ForeColor = appColors.lightLightGrayText;
            this.groupBoxProcessDocs.BackColor = Color.LightGreen;

            this.groupBoxEmailDocuments.Font = 
            this.groupBoxProcessDocs.Font = 
            this.groupBoxDocViewer2.Font = 
            this.groupBoxDriverLoadSummary.Font = 
            this.groupBoxDocViewer1.Font =new Font(Helper.font_name_semibold, 9F, FontStyle.Regular);

            this.buttonView1000Attachments.BackColor = Color.Black;

            // Moving both split containers to the back of the z-order keeps the group boxes drawn
            // above them when they overlap.
            this.splitContainer1.SendToBack();
            this.splitContainer2.SendToBack();

            this.panelMenuHolder.Visible = false;
            this.splitContainer1.Visible = false;
            this.splitContainer2.Visible = false;

            this.BackColor = appColors.lightLightGray;

            this.buttonViewEmailsToDrivers.ForeColor = this.buttonViewEmailsFromDrivers.ForeColor = appColors.lightNavy2;

            // 1,800,000 ms is 30 minutes between email refreshes, while timer1 polls every 10 ms.
            timerEmailRefresh.Interval = 1800000;
            timer1.Interval = 10;
        }

        /// <summary>
        /// A double-click on the menu bar toggles the window state exactly as the maximize button
        /// does. The null EventArgs are never read by that handler.
        /// </summary>
        private void panelMenuHolder_DoubleClick(object sender, EventArgs e)
        {            
            this.buttonMaximize_Click(this.buttonMaximize, null);
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The button toggles between Maximized and Normal. From Minimized it goes to Maximized.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each tick refreshes the status and duplicate indicators, then may launch one processing
        /// run for queued rate confirmation files.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The status box is shown and brought to front only when rateConProcessingText has
            // content. This tick never hides it again.
            if (!String.IsNullOrWhiteSpace(rateConProcessingText))
            {
                this.label53.Text = rateConProcessingText;
                this.label53.BackColor = Color.Transparent;
                this.label53.ForeColor = Color.DarkRed;
                this.groupBoxFileProcessingStatus.Visible = true;
                this.groupBoxFileProcessingStatus.BackColor = Color.Yellow;
                this.groupBoxFileProcessingStatus.BringToFront();
            }

            // Empty text is the signal to hide the indicator.
            if (this.lblDuplicateLoadIndicator.Text != "")
            {
                this.lblDuplicateLoadIndicator.Visible = true;
                this.lblDuplicateLoadIndicator.ForeColor = Color.White;
                this.lblDuplicateLoadIndicator.BackColor = Color.DarkRed;
                // The "!!!" placeholder is swapped for the current load number. For example,
                // "Duplicate !!!" with load number 12345 becomes "Duplicate # 12345". Once
                // replaced, later ticks leave the text unchanged.
                if (this.lblDuplicateLoadIndicator.Text.Contains("!!!"))
                {
                    this.lblDuplicateLoadIndicator.Text = this.lblDuplicateLoadIndicator.Text.Replace("!!!", "# " + this.textBoxLoadNumber.Text);
                }
            }
            else
            {
                this.lblDuplicateLoadIndicator.Visible = false;
            }

            // A missing list and an empty list both become null, so the check below needs only a
            // null test.
            List<string> newRateConListToUse = Helper.newRateConFilesToProcess != null && Helper.newRateConFilesToProcess.Count > 0 ? Helper.newRateConFilesToProcess : null;

            if (null != newRateConListToUse && !rate_con_tick_running)
            {
                // DoWork only sleeps 10 ms on a pool thread. The real work sits in
                // RunWorkerCompleted, which BackgroundWorker raises on the UI thread that started
                // it, so that handler can touch controls directly.
                BackgroundWorker w = new BackgroundWorker();
                w.DoWork += (s, ee) =>
                {
                    Thread.Sleep(10);
                };
                w.RunWorkerCompleted += (s, ee) =>
                {
                    if (newRateConListToUse != null)
                    {
                        // The button handler is called directly with a null sender argument list.
                        // The layout lines after it then switch the view to the rate confirmation
                        // mode.
                        this.btnGetMultiRateCon2_Click(this.btnGetMultiRateCon2, null);
                        // The splitter sits 25 px above the container's bottom edge, which shrinks
                        // the second panel to about a 25 px strip. For a height of 600 the
                        // distance is 575.
                        this.splitContainerNewLoadsNewBOLs.SplitterDistance = splitContainerNewLoadsNewBOLs.Height - 25;
                        // Only the rate confirmation button stays visible, while the BOL button
                        // and the load number finder grid are hidden.
                        this.btnGetMultiBOL2.Visible = false;
                        this.btnGetMultiRateCon2.Visible = true;
                        this.dgvLoadNumberFinder.Visible = false;
                    }
                };
                // The flag goes up before the worker starts and comes down only after the loop
                // ends. Ticks that fire while DoEvents pumps messages, including during the
                // completion handler, therefore see it set and skip starting a second run.
                rate_con_tick_running = true;
                try
                {
                    w.RunWorkerAsync();
                    // The UI thread waits here by pumping messages until the worker finishes.
                    // Timer ticks and the completion callback are processed inside this loop.
                    while (w.IsBusy)
                        Application.DoEvents();
                }
                finally
                {
                    // Putting the reset in finally clears the flag even if starting the worker or
                    // the completion work throws, so later ticks can run again.
                    rate_con_tick_running = false;
                }
            }
        }

        /// <summary>
        /// EmailData.UpdateAllEmails runs on a thread-pool task that the tick does not wait for,
        /// which keeps the UI responsive during the 30-minute refresh.
        /// </summary>
        private void timerEmailRefresh_Ticks(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() => EmailData.UpdateAllEmails());
        }
    }
}
