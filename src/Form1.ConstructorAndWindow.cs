/*
 * Builds and wires up the main window: it lays out the login screen, styles the controls, starts
 * background jobs and runs the small notice windows and timers that keep the display current. The
 * constructor does all setup in one pass, and the order matters: designer controls must exist
 * first, the layout of the base container drives the login panel size, and the last MC read from
 * disk sets Helper.carrier, which later steps rely on. The network monitor and the fading status
 * window share the static netWorkStatus string: the network events write it and a 100 ms timer
 * reads it. Timer handlers act on flags set elsewhere in Helper and the form, such as
 * updateLoadsNow, clearLoadDisplay and close_elnebex, clearing each flag before acting so the work
 * runs once per request.
 */
#pragma warning disable CS1998
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using ELNEBEX.BusinessLogic.validate;
using static ELNEBEX.BusinessLogic.validate.protectFiles;
using ELNEBEX.DataAccess;
using static ELNEBEX.Helper;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using System.Threading.Tasks;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.Windows.Forms.PdfViewer;
using Point = System.Drawing.Point;
using ELNEBEX.BusinessLogic.formats;
using System.IO;
using ELNEBEX.BusinessLogic.emails;
using Syncfusion.Windows.Forms;
using ELNEBEX.BusinessLogic.Files;
using Microsoft.Web.WebView2.WinForms;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.LogBooks;
using System.Xml.Linq;
using ELNEBEX.BusinessLogic;
using static ELNEBEX.BusinessLogic.invoices.invoices;
using static ELNEBEX.BusinessLogic.formats.format;
using System.Text.Json;
using System.Reflection.Emit;
using System.Threading;
using ELNEBEX.UI;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Browser control hosted inside panelLogBooks when logbook locations are shown.
        /// </summary>
        public WebView2 webView2LogBooks = new WebView2();
        public Form formFlasher = new Form();
        public System.Windows.Forms.Timer timerFlash = new System.Windows.Forms.Timer();
        public System.Windows.Forms.Timer timerFlashFader = new System.Windows.Forms.Timer();
        /// <summary>
        /// Direction of the status window fade: false fades in, true fades out; timerFlash_Tick
        /// flips it at the opacity limits.
        /// </summary>
        public bool downWards;
        public string opacitySecond = "";
        public DateTime lastUpdatedTime = DateTime.Now;
        /// <summary>
        /// Minute value seen on the last display timer tick, starting at -1, so the hourly
        /// authorization check in timerDisplayUpdates_Tick runs only once during minute 1.
        /// </summary>
        public int authChecker = -1;
        public bool checkForSoftwareUpdate = true;
        public DateTime updateNoticeStarted = DateTime.Now;
        public DateTime updateNoticeFinished = DateTime.Now;
        public DateTime EmailUpdateTime = DateTime.Now;
        public DateTime LogBookLocationUpdateTime = DateTime.Now;
        public string CurrentLogBookMC = "";
        public Panel panelLogBooks;
        public Button buttonLogBooksClose;
        public DateTime lastUpdatedTimeClock = DateTime.Now;
        public DateTime DBConnectionErrorStartTime = DateTime.Now;
        public IntPtr DBConnectionErrorHandle = IntPtr.Zero;
        /// <summary>
        /// Primary screen working area width, captured once when the form is created and not
        /// refreshed if the screen changes.
        /// </summary>
        public int _width = Screen.PrimaryScreen.WorkingArea.Width;
        public int _height = Screen.PrimaryScreen.WorkingArea.Height;

        public Form formNotifier = new Form();
        public System.Windows.Forms.Timer timerNotifierFlash = new System.Windows.Forms.Timer();
        public System.Windows.Forms.Timer timerNotifierFlashFader = new System.Windows.Forms.Timer();
        public DateTime StartDisplayTime = DateTime.Now;

        public BusinessLogic.validate.loginValidater.loginLL lg = new BusinessLogic.validate.loginValidater.loginLL();
        public BusinessLogic.validate.loginValidater loginValidator = new BusinessLogic.validate.loginValidater();
        public bool mcIsSameAsLastOpened=true;


        /// <summary>
        /// Path of a text file under Helper.doc_Destination.
        /// </summary>
        public string lastLoadOpenedFile = $@"{Helper.doc_Destination}/lastLoadOpened.txt";
        public ComboBox comboBoxRe = new ComboBox();
        public SfButton sfButtonRe = new SfButton();

        public List<format.color_code_load_result> loadsColorCoded = new List<format.color_code_load_result>();
        Button btnNewBrokerAddress = new Button();
        public int rowIndexToDelete = -1;
        public int columnIndexToDelete = -1;
        Panel pnlCarrierName = new Panel();
        public DataTable RateConsTable = new DataTable();
        public int currentIndex = -1;

        /// <summary>
        /// Builds the whole startup state: optional logbook panel, window geometry, network
        /// monitor, stored MC and carrier, login panel, styling, background database and log jobs,
        /// grid placement and file server checks, in that order.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // The logbook panel is a 700 x 700 movable panel with a red close button pinned to its
            // top right corner; dragging the button drags the panel.
            if (showLogbookLocations)
            {
                panelLogBooks = new Panel();
                panelLogBooks.Size = new Size(700, 700);
                buttonLogBooksClose = new Button();
                buttonLogBooksClose.Text = "X";
                buttonLogBooksClose.BackColor = System.Drawing.Color.Red;
                buttonLogBooksClose.ForeColor = System.Drawing.Color.White;
                buttonLogBooksClose.Size = new Size(24, 19);
                buttonLogBooksClose.Location = new Point(panelLogBooks.Width - buttonLogBooksClose.Width, 0);
                buttonLogBooksClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                panelLogBooks.Controls.Add(buttonLogBooksClose);
                moveControl.moveItselfWithMouse<Panel>(panelLogBooks);
                moveControl.moveOtherWithMouse<Button>(buttonLogBooksClose, panelLogBooks);
                this.Controls.Add(panelLogBooks);
                panelLogBooks.Location = new Point(850, 100);
                if (showLogbookLocations)
                {
                    InitializeWebViewLogBooks();
                }
                buttonLogBooksClose.BringToFront();
                buttonLogBooksClose.Click += ButtonLogBooksClose_Click;
                panelLogBooks.BringToFront();
            }

            // The base container sits directly below the menu bar and is 20 px narrower than the
            // form.
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            baseContainer.Left = 0;
            baseContainer.Width = this.Width - 20;
            panelMenuHolder.Location = new Point(0, 0);
            baseContainer.Top = panelMenuHolder.Top + panelMenuHolder.Height;

            // Must run before any tick of the flash timers, because it creates the status window
            // those timers fade.
            SetupAndInitializeInternetMonitor();

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Caps the window at the primary screen working area, so maximizing does not cover the
            // taskbar.
            this.MaximumSize = new Size(workingArea.Width, workingArea.Height);

            // Makes sure the folders holding the last login MC file and the column layout file
            // exist before anything reads or writes them.
            if (!Directory.Exists(new FileInfo(protectFiles.lastLoginMC).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(protectFiles.lastLoginMC).DirectoryName);
            }
            if (!Directory.Exists(new FileInfo(COLUMNS_HOLDER).DirectoryName))
            {
                Directory.CreateDirectory(new FileInfo(COLUMNS_HOLDER).DirectoryName);
            }

            // The last MC used is put in the login box and is also used right away to load
            // Helper.carrier, before any login.
            string lastMC = protectFiles.mcGet("");
            Helper.carrier = Helper.get_carrier(lastMC);
            txtLoginMCNumber.Text = lastMC;

            moveControl.moveItselfWithMouse<Panel>(panelBottomCaption);
            moveControl.moveItselfWithMouse<Panel>(panelDirectory);
            moveControl.moveItselfWithMouse<RichTextBox>(richTextBoxDisplaySelected);
            moveControl.moveItselfWithMouse<Panel>(panelAddressUpdater);

            panelSwitchFailure.Visible = false;
            labelSwitchingMCs.Visible = false;
            labelNotAuthorizedMessage.Visible = false;
            panelReAuthorizeMC.Visible = false;
            panelColumnOrder.SendToBack();
            panelColumnOrder.Visible = false;
            this.BackColor = appColors.lightNavy2;

            // The login panel covers the base container plus 30 px each way; the login box is
            // centered in it by halving the difference of the sizes, for example a 1900 px panel
            // and a 400 px box give a left edge of 750.
            panelLogin.Location = new Point(0, 0);
            panelLogin.Size = baseContainer.Size;
            panelLogin.Height = panelLogin.Height + 30;
            panelLogin.Width = panelLogin.Width + 30;
            panelBaseLogin.Location = new Point(panelLogin.Width / 2 - panelBaseLogin.Width / 2, panelLogin.Height / 2 - panelBaseLogin.Height / 2);
            panelBaseLogin.Visible = panelShowFilteredLoadsReportFilterSelection.Visible = false;
            panelLogin.Visible = true;
            panelLogin.BringToFront();
            panelBaseLogin.BackColor = appColors.lightNavy2;
            panelLogin.BackColor = System.Drawing.Color.LightSlateGray;

            Helper.AddVersionNumber();
            this.Text = $"ELNEBEX ver. {Helper.version_}";

            tabControlEditOptions.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlEditOptions.DrawItem += tabControlEditOptions_DrawItem;
            tabControlFilteredSummary.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlFilteredSummary.DrawItem += tabControlFilteredSummary_DrawItem;

            table_starter();

            // The working period runs from the first day of the month two months back to the first
            // day of the month two months ahead; for any day in May that is the first of March to
            // the first of July.
            Helper.current_period_starts_on = DateTime.Today.AddMonths(-2).ToString("yyyy-MM-01");
            Helper.current_period_ends_on = DateTime.Today.AddMonths(2).ToString("yyyy-MM-01");
            showOrHideStartUpControls(false);
            buttonAddBOLSorPODS.AllowDrop = btnManageDocuments.AllowDrop = true;

            // These buttons share one navy style with light text and 10 pt bold; the new rate con
            // button is then restyled in yellow at 9 pt so it stands out.
            var styledButtons = new List<Button>
            {
                btnAddExpenseNow, btnLoadInfoSendLoadToDriver, btnLoadInfoChangeCarrierPercent, btnLoadInfoSendDriverEmail,
                btnLoadInfoSendDriverTripSheet, btnAssignLoads, btnLoadInfoAddEditAdjustments, btnLoadInfoClearLoad,
                btnSettleNotes, btnSettleNotesViewAll, buttonAddBOLSorPODS, btnClockInAndOut, buttonOrderBy,
                buttonUpdateDocumentsNow, btnDirectory, buttonCreateFactoring, buttonCreateInvoices,
                btnLoadInfoViewLastLoad, btnLoadInfoNewRateCon
            };
            foreach (Button btn in styledButtons)
            {
                btn.BackColor = appColors.lightNavy2;
                btn.ForeColor = appColors.lightLightGrayText;
                btn.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);
            }

            btnLoadInfoNewRateCon.Font = new Font(Helper.font_name, 9f, FontStyle.Bold);
            btnLoadInfoNewRateCon.BackColor = System.Drawing.Color.Yellow;
            btnLoadInfoNewRateCon.ForeColor = System.Drawing.Color.Black;
            btnClockInAndOut.Width = 120;
            buttonUpdateDocumentsNow.Left = btnClockInAndOut.Left + btnClockInAndOut.Width + 10;
            btnDirectory.Left = buttonUpdateDocumentsNow.Left + buttonUpdateDocumentsNow.Width + 10;
            panelDirectory.SendToBack();
            btnManageDocuments.BackColor = appColors.signatureStampColor;
            btnCancelThisLoad.BackColor = System.Drawing.Color.Orange;
            btnCancelThisLoad.ForeColor = System.Drawing.Color.Black;
            btnCancelThisLoad.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);
            btnDoNotInvoice.BackColor = System.Drawing.Color.Orange;
            btnDoNotInvoice.ForeColor = System.Drawing.Color.Black;
            btnLoadInfoSaveLoad.Font = btnManageDocuments.Font = btnDoNotInvoice.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);
            lblStatsLoads.Font = lblStatsLoads2.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);

            // With no border the window has no title bar, so dragging the menu panel or the
            // version label moves the whole form and the custom buttons handle minimize, maximize
            // and close.
            FormBorderStyle = FormBorderStyle.None;
            SizeGripStyle = SizeGripStyle.Hide;
            this.SizeChanged += frmELNEBEX_SizeChanged;
            moveControl.moveOtherWithMouse<Panel>(panelMenuHolder, this);
            moveControl.moveOtherWithMouse<System.Windows.Forms.Label>(labelELNEBEXVersion, this);

            panelMenuHolder.BackColor = appColors.lightNavy2;
            buttonClose.BackColor = buttonMaximize.BackColor;
            buttonClose.ForeColor = appColors.lightLightGrayText;
            menuStripMain.ForeColor = labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
            menuStripMain.BackColor = panelMenuHolder.BackColor;
            menuStripMain.Font = new Font(Helper.font_name, 12f, FontStyle.Bold);
            labelELNEBEXVersion.Text = $"ManageTrucksRight(ELNEBEX) ver. {Helper.version_}";
            labelELNEBEXVersion.Font = new Font(Helper.font_name, 10f, FontStyle.Regular);
            // The menu strip starts 3 px to the right of the version label, so a longer version
            // text pushes the menu right.
            menuStripMain.Left = labelELNEBEXVersion.Left + 3 + labelELNEBEXVersion.Width;
            labelELNEBEXStartUpPage.Font = new Font(Helper.font_name, 70f, FontStyle.Regular);
            carrierMC.Font = new Font(Helper.font_name, 10f, FontStyle.Regular);
            dgvLoadsAll.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
            // Pressing Enter on the form triggers the login button.
            AcceptButton = btnLogin;
            factoringToolStripMenuItem.Visible = false;
            buttonClose.BackColor = System.Drawing.Color.Red;
            buttonOrderBy.Visible = false;

            // Runs on a worker thread without waiting: both updates add the current year and month
            // to MonthsActive for active trucks and drivers of authorized MCs, sent as one
            // statement batch joined by a semicolon.
            Task.Factory.StartNew(() =>
            {
                // FIND_IN_SET keeps the list unchanged when the month is already there; otherwise
                // CONCAT_WS appends it after a comma, and because CONCAT_WS skips NULL, a NULL
                // list becomes just the month.
                string updateTrucks = "UPDATE tblTrucks SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM CURDATE()),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM CURDATE())) END WHERE TrMC IN(SELECT MC_Number FROM tblAuthorizedMC WHERE MC_Status = 'Authorized') AND TrEndDate IS NULL";
                string updateDrivers = "UPDATE tblDrivers SET MonthsActive = CASE WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM CURDATE()),MonthsActive) > 0 THEN MonthsActive ELSE CONCAT_WS(',',MonthsActive,EXTRACT(YEAR_MONTH FROM CURDATE())) END WHERE MC_Number IN(SELECT MC_Number FROM tblAuthorizedMC WHERE MC_Status = 'Authorized') AND EndDate IS NULL";
                DapperAccess.updateDataSQLMySQL(string.Join(";", new string[] { updateTrucks, updateDrivers }), "");
            });

            // When the carrier's third field is longer than 10 characters and no log events file
            // exists yet, the whole tax year of log events is fetched in the background into
            // frm1099.master_LogEvents.
            if (Helper.carrier.Item3.Length > 10 && !File.Exists(UI.frm1099.LogEventsFile))
            {
                Task.Factory.StartNew(() =>
                {
                    UI.frm1099.master_LogEvents = BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.getLogEventsForDateRange($"{UI.frm1099.taxYear}-01-01", $"{UI.frm1099.taxYear}-12-31", "");
                });
            }

            GetEventsForLandingPageSfDataGrid();

            gradientPanelExtLocationUpdates.Visible = false;
            moveControl.moveItselfWithMouse<Syncfusion.Windows.Forms.Tools.GradientPanelExt>(gradientPanelExtLocationUpdates);
            gradientPanelExtLocationUpdates.Location = new Point(850, 400);

            // The grid panel starts at x 687 and fills the rest of the loads tab; with a 1900 px
            // tab its width is 1900 - 685 = 1215.
            panelSfDataGrid.Location = new Point(687, 6);
            int tabWidth = tabPageLoads.Width;
            int gridLeft = panelSfDataGrid.Left - 2;
            // Its height leaves room for the filter selection panel plus a 5 px gap.
            panelSfDataGrid.Height = tabPageLoads.Height - panelShowFilteredLoadsReportFilterSelection.Height - 5;
            panelSfDataGrid.Width = tabWidth - gridLeft;

            groupSummaryForAllLoads();

            panelAddressUpdater.Visible = false;
            panelAddressUpdater.BackColor = appColors.lightLightGray2;
            SetupNewBrokerAddress();

            // Checks whether two fixed invoice documents exist on both the default file server and
            // the carrier file server; the results are not kept.
            string firstInvoice = "638587974807883275-78744-Invoice.pdf";
            BusinessLogic.Files.Files.CheckIfFileExistsOnServer_Light(new BusinessLogic.Files.Files.file_info() { doc_Name = firstInvoice, doc_Dept = Dept.LOAD_DOCUMENTS, doc_MC = "859530", OtherIDNumber = "78744" }, BusinessLogic.Files.Files.defaultFileServer);
            BusinessLogic.Files.Files.CheckIfFileExistsOnServer_Light(new BusinessLogic.Files.Files.file_info() { doc_Name = firstInvoice, doc_Dept = Dept.LOAD_DOCUMENTS, doc_MC = "859530", OtherIDNumber = "78744" }, BusinessLogic.Files.Files.carrierFileServer);
            string secondInvoice = "638586143009338622-78825-Invoice.pdf";
            BusinessLogic.Files.Files.CheckIfFileExistsOnServer_Light(new BusinessLogic.Files.Files.file_info() { doc_Name = secondInvoice, doc_Dept = Dept.LOAD_DOCUMENTS, doc_MC = "859530", OtherIDNumber = "78825" }, BusinessLogic.Files.Files.defaultFileServer);
            BusinessLogic.Files.Files.CheckIfFileExistsOnServer_Light(new BusinessLogic.Files.Files.file_info() { doc_Name = secondInvoice, doc_Dept = Dept.LOAD_DOCUMENTS, doc_MC = "859530", OtherIDNumber = "78825" }, BusinessLogic.Files.Files.carrierFileServer);
        }

        /// <summary>
        /// Hides the logbook panel without disposing it, so it keeps its browser and position.
        /// </summary>
        private void ButtonLogBooksClose_Click(object sender, EventArgs e)
        {
            panelLogBooks.Visible = false;
        }

        /// <summary>
        /// Runs on a network event thread, so it only writes the shared status text; the fader
        /// timer shows it on the UI thread.
        /// </summary>
        private static void OnNetworkAvailabilityChanged(object sender, System.Net.NetworkInformation.NetworkAvailabilityEventArgs e)
        {
            Console.WriteLine($"Network availability changed: {e.IsAvailable}");
            netWorkStatus = "Internet Connected: " + e.IsAvailable.ToString().ToUpper();
        }

        /// <summary>
        /// First records the address change, then replaces it at once with the current
        /// availability, so the fader usually sees the availability text.
        /// </summary>
        private static void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            Console.WriteLine("Network address changed");
            netWorkStatus = "Network address changed";
            bool isAvailable = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            netWorkStatus = "Internet Connected: " + isAvailable.ToString().ToUpper();
        }

        /// <summary>
        /// Sets the initial network status, subscribes to system network events and builds the
        /// borderless, topmost status window in the bottom left corner of the working area, fully
        /// transparent at first.
        /// </summary>
        private void SetupAndInitializeInternetMonitor()
        {
            bool isAvailable = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            netWorkStatus = "Internet Connected: " + isAvailable.ToString().ToUpper();
            System.Net.NetworkInformation.NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;

            // The status window is shown now at opacity 0, and only the fader timer makes it
            // visible or opaque.
            formFlasher.FormBorderStyle = FormBorderStyle.None;
            formFlasher.StartPosition = FormStartPosition.Manual;
            formFlasher.ShowInTaskbar = false;
            formFlasher.TopMost = true;
            formFlasher.BackColor = System.Drawing.Color.LightYellow;
            formFlasher.Opacity = 0d;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            formFlasher.Size = new Size(400, 100);
            formFlasher.Location = new Point(workingArea.Left, workingArea.Bottom - formFlasher.Height);

            var statusLabel = new System.Windows.Forms.Label();
            statusLabel.Text = "Network Connected: True";
            statusLabel.Font = new Font("Arial", 16f, FontStyle.Bold);
            statusLabel.ForeColor = System.Drawing.Color.Black;
            statusLabel.TextAlign = ContentAlignment.MiddleCenter;
            statusLabel.Dock = DockStyle.Fill;
            formFlasher.Controls.Add(statusLabel);
            formFlasher.Show();

            // Two timers drive the fade: the one-second timer decides the direction and the 100 ms
            // timer steps opacity by 0.05, so a full fade from 0 to 1 takes about 20 steps, 2
            // seconds.
            timerFlash.Interval = 1000;
            timerFlash.Tick += timerFlash_Tick;
            timerFlash.Start();
            timerFlashFader.Interval = 100;
            timerFlashFader.Tick += timerFlashFader_Tick;
            timerFlashFader.Start();
        }

        /// <summary>
        /// Reverses the fade once opacity sits at 1, and restarts fading in once it reaches 0.
        /// </summary>
        private void timerFlash_Tick(object sender, EventArgs e)
        {
            if (formFlasher.Opacity == 1d)
            {
                downWards = true;
                return;
            }
            if (formFlasher.Opacity == 0d)
            {
                downWards = false;
            }
        }

        /// <summary>
        /// Every 100 ms copies netWorkStatus into the window's label, chooses colours and
        /// visibility from its text, and moves opacity one 0.05 step in the current direction.
        /// </summary>
        private void timerFlashFader_Tick(object sender, EventArgs e)
        {
            if (formFlasher == null) return;

            var statusLabel = formFlasher.Controls.OfType<System.Windows.Forms.Label>().FirstOrDefault();
            if (statusLabel == null) return;
            statusLabel.Text = netWorkStatus;

            // The window is shown only when the status text contains "false", meaning no network;
            // an address change turns it orange and a connected state green, but both keep it
            // hidden.
            if (netWorkStatus.ToLower().Contains("false"))
            {
                statusLabel.BackColor = System.Drawing.Color.Red;
                statusLabel.ForeColor = System.Drawing.Color.White;
                formFlasher.Visible = true;
            }
            else if (netWorkStatus.ToLower().Contains("changed"))
            {
                statusLabel.BackColor = System.Drawing.Color.Orange;
                statusLabel.ForeColor = System.Drawing.Color.Black;
                formFlasher.Visible = false;
            }
            else
            {
                statusLabel.BackColor = System.Drawing.Color.LightGreen;
                statusLabel.ForeColor = System.Drawing.Color.Black;
                formFlasher.Visible = false;
            }

            // Fading runs only while the window is visible, so in connected states the opacity
            // stays where it last was.
            if (formFlasher.Visible)
            {
                if (!downWards)
                {
                    formFlasher.Opacity += 0.05;
                    return;
                }
                formFlasher.Opacity -= 0.05;
            }
        }

        private void groupSummaryForAllLoads()
        {
        }

        /// <summary>
        /// Before login, each resize briefly dims the form to 0.8 and recenters the startup title
        /// and login box; after any resize the order-by button is placed just left of the carrier
        /// combo box and hidden if it would overlap the directory button.
        /// </summary>
        private void frmELNEBEX_SizeChanged(object sender, EventArgs e)
        {
            if (!isLoggedIn)
            {
                Opacity = 0.8;
                labelELNEBEXStartUpPage.Left = (panelLogin.Width - labelELNEBEXStartUpPage.Width) / 2;
                panelBaseLogin.Location = new Point((panelLogin.Width - panelBaseLogin.Width) / 2, (panelLogin.Height - panelBaseLogin.Height) / 2);
                // The worker only sleeps 5 ms and then restores full opacity on completion; the
                // loop pumps messages until then, so the handler waits without freezing the
                // window.
                var worker = new BackgroundWorker();
                worker.DoWork += (s, ee) => Thread.Sleep(5);
                worker.RunWorkerCompleted += (s, ee) => Opacity = 1d;
                worker.RunWorkerAsync();
                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            btnDirectory.Top = btnClockInAndOut.Top;
            btnDirectory.BringToFront();
            // For example, a combo box at x 900 and a button 80 px wide put the button at x 819;
            // if the directory button ends beyond that, the order-by button is hidden.
            buttonOrderBy.Left = comboBoxCarrierData.Left - 1 - buttonOrderBy.Width;
            if (buttonOrderBy.Left < btnDirectory.Left + btnDirectory.Width)
            {
                buttonOrderBy.Visible = false;
                return;
            }
            buttonOrderBy.Visible = true;
        }

        /// <summary>
        /// Double-clicking the menu bar acts like the maximize button, since the form has no title
        /// bar.
        /// </summary>
        private void panelMenuHolder_DoubleClick(object sender, EventArgs e)
        {
            buttonMaximize_Click(buttonMaximize, null);
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between maximized and normal, hiding the statistics and update notice labels in
        /// the normal size and showing them again when maximized.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                lblStatsLoads.Visible = lblStatsLoads2.Visible = lblUpdateNotice_Regular.Visible = false;
                return;
            }
            WindowState = FormWindowState.Maximized;
            lblStatsLoads.Visible = lblStatsLoads2.Visible = lblUpdateNotice_Regular.Visible = true;
        }

        /// <summary>
        /// Only raises the close flag; appCloseDialog acts on it and asks for confirmation before
        /// closing.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            close_elnebex = true;
        }

        /// <summary>
        /// Shows or closes a small notice window in the bottom left corner, identified by its
        /// window handle, and returns the handle of a newly shown window or IntPtr.Zero.
        /// </summary>
        private async Task<IntPtr> SoftwareUpdateNotice(Form frm, string _noticeText, IntPtr frmHandle, bool closeForm = false)
        {
            IntPtr noticeHandle = IntPtr.Zero;
            // Control.FromHandle gives null when the handle has no live form, so a zero or stale
            // handle leads to building a new notice in frm.
            Form existingForm = frmHandle == IntPtr.Zero ? null : Control.FromHandle(frmHandle) as Form;
            if (existingForm != null)
            {
                // When an existing notice is found it is closed only if closeForm is set, and in
                // both cases the method returns IntPtr.Zero.
                if (closeForm)
                {
                    existingForm.Close();
                    frmHandle = IntPtr.Zero;
                }
            }
            else if (frm != null)
            {
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.StartPosition = FormStartPosition.Manual;
                frm.ShowInTaskbar = false;
                frm.TopMost = true;
                frm.BackColor = System.Drawing.Color.LightYellow;
                frm.Opacity = 0.800000011920929;
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                frm.Size = new Size(400, 100);
                frm.Location = new Point(workingArea.Left, workingArea.Bottom - frm.Height);

                var noticeLabel = new System.Windows.Forms.Label();
                noticeLabel.Text = _noticeText;
                noticeLabel.Font = new Font("Segoe UI", 16f, FontStyle.Bold);
                noticeLabel.ForeColor = System.Drawing.Color.Black;
                noticeLabel.TextAlign = ContentAlignment.MiddleCenter;
                noticeLabel.Dock = DockStyle.Fill;

                // The handle is read after Show so the returned value refers to the created
                // window.
                frm.Show();
                noticeHandle = frm.Handle;
                // The notice text is painted directly onto the form at (5, 5) in 14 pt bold on
                // each paint.
                frm.Paint += (sender, e) =>
                {
                    Graphics graphics = e.Graphics;
                    var noticeFont = new Font("Segoe UI", 14f, FontStyle.Bold);
                    var noticeBrush = new SolidBrush(System.Drawing.Color.Black);
                    graphics.DrawString(_noticeText, noticeFont, noticeBrush, 5f, 5f);
                };
            }
            moveControl.moveItselfWithMouse<Form>(frm);
            return noticeHandle;
        }

        /// <summary>
        /// Starts one background task per company email account that has credentials, each updating
        /// the All Mail folder; the tick does not wait for them.
        /// </summary>
        private void timerEmailRefresh_Ticks(object sender, EventArgs e)
        {
            foreach (emailClass emlCred in Helper.carrier.Item4.companyEmailList.Where(em => !string.IsNullOrWhiteSpace(em.emailCredentials)).ToList())
            {
                Task.Factory.StartNew(() =>
                {
                    EmailData.UpdateEmails(emlCred, false, 1000, "All Mail", "");
                });
            }
        }

        private void appCloseDialog()
        {
            // close_elnebex is cleared before the prompt so that a cancelled confirmation does not ask
            // again until the close button sets it once more.
            if (!close_elnebex) return;

            close_elnebex = false;
            string confirmText = "Click OK to close - OR - Cancel to disregard";
            if (BusinessLogic.invoices.invoices.InputBox("Closing ManageTrucksRight", "Confirm that you are closing ManageTrucksRight?", ref confirmText, 50, false) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Visibility of the extra load grids and the edit tabs depends only on whether the status
        /// file at Helper.startUpControlsVisibilityStatus exists.
        /// </summary>
        private void appShowOrHideMoreStartUpControls(bool _show = false)
        {
            bool isVisible = File.Exists(Helper.startUpControlsVisibilityStatus);
            var startUpControls = new List<Control>
            {
                dgvLoadOtherInfoOnLoad,
                dgvLoadMoreInfo,
                dgvLoadMoreInfo2,
                tabControlEditOptions
            };
            foreach (Control ctl in startUpControls)
            {
                ctl.Visible = isVisible;
            }
        }

        /// <summary>
        /// Fills the statistics labels and the invoice and factoring buttons from
        /// Helper.getPendingStatementsHolder, which the display timer refreshes in the background.
        /// </summary>
        private void updatePendingLabelsAndButtons()
        {
            lblStatsLoads2.Text = Helper.getPendingStatementsHolder.Item2;
            lblStatsLoads.Text = Helper.getPendingStatementsHolder.Item3;
            // The first list entry is for invoices and the second for factoring; a missing list or
            // entry gives the fallback text, and colons become line breaks, so "A:B" shows on two
            // lines.
            buttonCreateFactoring.Text = Helper.getPendingStatementsHolder.Item1?.Count > 1 ? Helper.getPendingStatementsHolder.Item1[1].Replace(":", "\n") : "No Invoices To Factor";
            buttonCreateInvoices.Text = Helper.getPendingStatementsHolder.Item1?.Count > 0 ? Helper.getPendingStatementsHolder.Item1[0].Replace(":", "\n") : "No Invoices To Create";
        }

        /// <summary>
        /// Periodic UI upkeep: an hourly authorization check, the order-by button overlap check,
        /// refreshing loads and pending statements on request, clearing the load display on
        /// request, and finally StopsRow_Leave.
        /// </summary>
        private void timerDisplayUpdates_Tick(object sender, EventArgs e)
        {
            // The check runs when the clock shows minute 1; authChecker is then 1 for the rest of
            // that minute, so later ticks skip it, and any other minute resets it.
            int currentMinute = DateTime.Now.Minute;
            if (currentMinute == 1)
            {
                if (authChecker != 1)
                {
                    authChecker = currentMinute;
                    Helper.IsCarrierAuthorized();
                }
            }
            else
            {
                authChecker = currentMinute;
            }

            if (isLoggedIn && buttonOrderBy.Left < btnDirectory.Left + btnDirectory.Width)
            {
                if (buttonOrderBy.Left < btnDirectory.Left + btnDirectory.Width)
                {
                    buttonOrderBy.Visible = false;
                }
                else
                {
                    buttonOrderBy.Visible = true;
                }
            }

            // The flag is cleared before the reload so the next tick does not start it again.
            if (Helper.updateLoadsNow == "Yes")
            {
                Helper.updateLoadsNow = "";
                getOrClearDataFilter(true, "");
                var worker = new BackgroundWorker();
                worker.DoWork += (s, ee) =>
                {
                    // Failures while loading pending statements are ignored so the authorization
                    // lookup below still runs.
                    try
                    {
                        Helper.getPendingStatements("");
                    }
                    catch
                    {
                    }
                    // Backslashes and single quotes in the MC are doubled before it is placed
                    // inside the SQL string literal; still_authorized changes only when a row is
                    // found.
                    string mcNumber = Helper.carrier.Item1?.ToString().Replace("\\", "\\\\").Replace("'", "''");
                    DataTable statusTable = getData.get_dt("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = '" + mcNumber + "'");
                    if (statusTable.Rows.Count > 0)
                    {
                        still_authorized = statusTable.Rows[0]["MC_Status"].ToString() == "Authorized";
                    }
                };
                // The labels are updated on completion, after the background query has filled the
                // pending statements holder.
                worker.RunWorkerCompleted += (s, ee) => updatePendingLabelsAndButtons();
                worker.RunWorkerAsync();
                // Pumps messages until the worker finishes, so the tick waits while the window
                // keeps responding.
                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            // Clearing the load display rebuilds the tables via table_starter, and the flag is
            // reset first so it happens once.
            if (Helper.clearLoadDisplay == "Yes")
            {
                Helper.clearLoadDisplay = "";
                table_starter();
            }
            // Runs on every tick, whether or not any flag was set.
            StopsRow_Leave();
        }
    }
}
