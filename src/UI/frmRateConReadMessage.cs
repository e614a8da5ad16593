/*
 * Shows a freight rate confirmation as an editable new-load form. It fills the load, broker, stop
 * and per-state mileage fields from a readRateCon built from the file at Helper.theRateCon, or
 * from an object handed over in advance through the static preload slot. The constructor caches
 * shared master tables and decides whether the first read may run at once or must wait for the
 * Shown event. A timer then runs for the form's lifetime: it toggles the dispatch fields by the
 * auto-assign flags, flashes the next unclicked action button once Save is enabled, fills empty
 * grids with one-row placeholders and clears grid selections that have no focus.
 */
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.address;
using static ELNEBEX.BusinessLogic.address.addressValidater;
using ELNEBEX.BusinessLogic.Assign;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using Newtonsoft.Json.Linq;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConReadMessage : Form
    {
        #region UI Fields

        DataTable brokers;
        DataTable loads;
        DataTable drivers;
        DataTable trucks;
        DataTable trailers;
        DataTable dispatchers;
        /// <summary>
        /// Starts false and is not changed by the code in this form.
        /// </summary>
        bool isCurrentlyValidating = false;

        #endregion UI Fields

        /// <summary>
        /// Gate for the load handler. Until this is true the handler only sets the title and
        /// returns, so the rate confirmation is read no more than once per gate opening.
        /// </summary>
        bool allowInitialRateConRead = false;
        bool singlePageVersion = false;
        Button btnToFlash;
        /// <summary>
        /// One-shot handoff slot shared by every instance of the form. A caller can read the rate
        /// confirmation ahead of time and park it here with its path, and the next form opened for
        /// that same path takes it instead of reading the file again.
        /// </summary>
        static ELNEBEX.BusinessLogic.read_documents.readRateCon preloadedRateCon;
        /// <summary>
        /// A null path is stored as an empty string, so the case-insensitive comparison in
        /// TakePreloadedRateCon never compares against null.
        /// </summary>
        public static void SetPreloadedRateCon(string rateConPath, ELNEBEX.BusinessLogic.read_documents.readRateCon rateCon) { preloadedRateConPath = rateConPath ?? ""; preloadedRateCon = rateCon; }
        /// <summary>
        /// Returns the parked rate confirmation only when its stored path matches the requested
        /// one, ignoring case, and clears the slot in the same call. A second request for the same
        /// path therefore gets null and falls back to a fresh read.
        /// </summary>
        static ELNEBEX.BusinessLogic.read_documents.readRateCon TakePreloadedRateCon(string rateConPath)
        {
            if (preloadedRateCon == null) return null;
            if (!string.Equals(preloadedRateConPath, rateConPath ?? "", StringComparison.OrdinalIgnoreCase)) return null;
            // Clearing both the object and the path here means a stale preload cannot be picked up
            // later by a form opened for another file.
            var rc = preloadedRateCon; preloadedRateCon = null; preloadedRateConPath = ""; return rc;
        }

        string currentlySavingLoad = "";

        /// <summary>
        /// Running value passed into and returned from time.controlFlasher on each tick, so the
        /// flashing state carries over from one timer tick to the next.
        /// </summary>
        double rateConFlasher = 0;

        /// <summary>
        /// Buttons added here drop out of the flash order. On every tick while Save is enabled,
        /// they are repainted in the normal navy and grey colours.
        /// </summary>
        List<System.Windows.Forms.Button> clickedAlready = new List<System.Windows.Forms.Button>();


        /// <summary>
        /// Rate confirmation being shown. It comes either from the preload slot or from a new read
        /// of Helper.theRateCon when the load handler runs.
        /// </summary>
        ELNEBEX.BusinessLogic.read_documents.readRateCon tRateConHere;

        /// <summary>
        /// Starts at -1, which is outside any valid grid row or column index.
        /// </summary>
        int rowIndexToDelete = -1;
        int columnIndexToDelete = -1;

        string loaded_driving_time = "0:0";

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvNewLoadStops;
        private System.Windows.Forms.TextBox txtNewLoadLoadAmount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNewLoadLoadBroker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNewLoadLoadNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtNewLoadTruck;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNewLoadDispatchFee;
        private System.Windows.Forms.TextBox txtNewLoadDispatcher;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtNewLoadDriver1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNewLoadTrailer;
        private System.Windows.Forms.TextBox txtNewLoadDriver2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cmbNewLoadBrokerInvoiceEmail;
        private System.Windows.Forms.TextBox txtNewLoadBrokerContact;
        private System.Windows.Forms.ComboBox cmbNewLoadBrokerContactPhoneExtension;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbNewLoadBrokerContactPhone;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbNewLoadBrokerContactEmail;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblNewLoadEntryLoadMiles;
        private System.Windows.Forms.DataGridView dgvNewLoadMiles;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RichTextBox richTextBoxNewLoad;
        private System.Windows.Forms.Button btnNewLoadSave;
        private System.Windows.Forms.Label lblNewLoadsEmptyFromAddress;
        private System.Windows.Forms.Label lblNewLoadsEmptyFromMiles;
        private System.Windows.Forms.Label lblNewLoadsRateTotal;
        private System.Windows.Forms.Label lblNewLoadsRateLoaded;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLoadSignRateCon;
        private System.Windows.Forms.Button btnNewLoadClose;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnLoadInfoAmazonLoads;
        private System.Windows.Forms.Button btnNewLoadBOL;
        private System.Windows.Forms.Button btnNewLoadRateCon;
        private System.Windows.Forms.Button btnNewLoadEmailRateCon;
        private System.Windows.Forms.Label lblNewLoadEntryLoadDrivingTime;
        private System.Windows.Forms.ToolTip toolTipRateCon;
        private System.Windows.Forms.RichTextBox richTextBoxAddInfo;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtNewLoadDispatcherPercent;
        private System.Windows.Forms.Button btnEnterNewBrokerInfo;
        private System.Windows.Forms.Label lblBrokerNumber;
        private System.Windows.Forms.Panel panelViewMissingInfo;
        private System.Windows.Forms.Label lblClickToViewMissingInfo;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelLoadReady;
        private System.Windows.Forms.Button btnDeleteStopData;
        private System.Windows.Forms.DataGridView dgvSearchBroker;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private PdfViewerNet.PdfViewer pdfViewerNewRateCon2;
        private PdfViewerNet.PdfViewer pdfViewerNewRateCon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRateCon;
        private System.Windows.Forms.ToolStripMenuItem signRateConfirmationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailRateConfirmationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getNewRateConfirmationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getNewBOLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLoadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pickDeliveryDaysApartToolStripMenuItem;
        private System.Windows.Forms.Label labelBrokerInvoiceAddress;
        private System.Windows.Forms.Label labelFuelPrices;
        private System.Windows.Forms.RichTextBox richTextBoxFuelPrices;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxDaysLookBack;
        private System.Windows.Forms.TextBox txtNewLoadLoadAmountConfirmation;
        private System.Windows.Forms.Label lblNewLoadLoadAmountConfirmation;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteMain2;
        private System.Windows.Forms.CheckBox checkBoxEmailCopyToDriver;

        #endregion Controls

        /// <summary>
        /// When a preloaded object already matches Helper.theRateCon, the gate opens now so the
        /// load handler can read on its first call. Otherwise the read is deferred to the Shown
        /// handler and runs after the window is on screen.
        /// </summary>
        public frmRateConReadMessage()
        {
            this.InitializeComponent();
            this.AutoScroll = true;
            if (preloadedRateCon != null && string.Equals(preloadedRateConPath, Helper.theRateCon ?? "", StringComparison.OrdinalIgnoreCase)) { allowInitialRateConRead = true; }
            else { this.Shown += frmRateConReadMessage_Shown; }
            // The timer starts before any data is bound. Its tick therefore has to cope with grids
            // that have no columns yet, and it supplies placeholder tables for that case.
            timer1.Start();

            btnToFlash = btnLoadSignRateCon;

            isNewRateConBeingProcessed = true;

            // Reuses the shared loads table when one exists. It queries only when that table is
            // missing or empty.
            loads = Helper.master_Loads != null ? Helper.master_Loads : new DataTable();
            if (loads.Rows.Count == 0)
            {
                // Selects this carrier's loads, newest first. Single quotes in the carrier name
                // are doubled so that the name stays inside the SQL string literal.
                String strQuery = "SELECT LoadNumber,LoadTruck,LoadDriver1,LoadTrailer,LoadDispatcher,LoadDispatchPercent,LoadDate,LoadTime FROM tblLoads1 WHERE LoadThisCo = '" + (Helper.carrier.Item1 ?? "").Replace("'", "''") + "' ORDER BY LoadDate DESC";
                loads = getData.get_dt(strQuery);
            }

            getData.get_all_master_tables_updated();

            // Broker list is rebuilt from the data layer after the master tables are refreshed,
            // then shared through Helper.master_Brokers.
            Helper.master_Brokers = new getData.getDataInputs("Brokers", null, "").OutPutTable;
            drivers = Helper.master_Drivers;
            dispatchers = Helper.master_Dispatchers;
            // The dispatcher table is the shared master table, so the computed FullName column is
            // added only when it is absent. Adding it a second time on a later form would raise a
            // duplicate column error.
            if (!dispatchers.Columns.Contains("FullName")) { dispatchers.Columns.Add("FullName", typeof(string), "sFirstName + ' ' + sLastName"); }
            trucks = Helper.master_Trucks;
            trailers = Helper.master_Trailers;

            brokers = Helper.master_Brokers;

            // Labels are blanked so no designer text shows before the rate confirmation has been
            // read.
            lblNewLoadEntryLoadMiles.Text = "";
            lblNewLoadsEmptyFromAddress.Text = "";
            lblNewLoadsEmptyFromMiles.Text = "";
            lblNewLoadsRateLoaded.Text = "";
            lblNewLoadsRateTotal.Text = "";

            BackColor = appColors.lightNavy2;
            TopMost = Helper.topMostTrueOrFalseNotAFunction;
            // Chooses between a fixed-size window placed near the top left, with the split
            // container hidden, and a maximised window with the split container shown.
            if (!singlePageVersion)
            {
                Size = new Size(715, 924);
                Height = Helper.formHeight - 40;
                Top = 10;
                Left = 200;
                splitContainer1.Visible = false;

            }
            else
            {
                WindowState = FormWindowState.Maximized;
                splitContainer1.Visible = true;

            }

            // Save stays disabled from here. The button-flashing part of the timer tick does
            // nothing while Save is disabled.
            btnNewLoadSave.Enabled = false;
        }

        /// <summary>
        /// Runs on every timer interval for as long as the form is open. Each tick re-applies the
        /// auto-assign rules, advances the flashing of the next action button and repairs grids
        /// that have not yet been bound.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            showNewRateCon();

            var enforceDispatchFee = true;
            // When auto-assign is enforced, both the dispatch fee box and the truck box are
            // locked, because they share one flag.
            if (AssignDispatcherTruckToDriver.enforceAutoAssign == true) { enforceDispatchFee = false; }
            txtNewLoadDispatchFee.Enabled = txtNewLoadTruck.Enabled = enforceDispatchFee;

            var enforceDispatcher = true;
            if (AssignDispatcherTruckToDriver.enforceAutoAssignDispatcher == true) { enforceDispatcher = false; }
            txtNewLoadDispatcher.Enabled = enforceDispatcher;


            if (btnNewLoadSave.Enabled)
            {

                // Order matters: sign, then email, then save. Only the first button in this list
                // that has not been clicked flashes.
                List<System.Windows.Forms.Button> allRelevantButtons = new List<System.Windows.Forms.Button>() { btnLoadSignRateCon, btnNewLoadEmailRateCon, btnNewLoadSave };

                foreach (System.Windows.Forms.Button oneRelevantbutton in allRelevantButtons)
                {
                    if (!clickedAlready.Contains(oneRelevantbutton))
                    {
                        rateConFlasher = time.controlFlasher(oneRelevantbutton, Color.Black, Color.Yellow, rateConFlasher);

                        // Break keeps the flashing to a single button per tick. For example, once
                        // Sign is in clickedAlready, Email flashes, and once Email is clicked too,
                        // Save flashes.
                        break;
                    }
                }

                // Clicked buttons are set back to normal colours on every tick. This undoes
                // whatever colour the flasher left on them when it moved on.
                foreach (System.Windows.Forms.Button oneClickedButton in clickedAlready)
                {
                    oneClickedButton.BackColor = appColors.lightNavy2;
                    oneClickedButton.ForeColor = appColors.lightLightGrayText;
                }
            }

            // Fewer than 4 stop columns or fewer than 2 mile columns means real data has not been
            // bound yet, for example when the timer ticks before the load handler has run.
            if (dgvNewLoadStops.Columns.Count < 4 || dgvNewLoadMiles.Columns.Count < 2)
            {
                if (dgvNewLoadStops.Columns.Count < 4)
                {
                    DataTable dtNewLoadExampleGrid = new DataTable();
                    dtNewLoadExampleGrid.Columns.AddRange(new DataColumn[]
                        {
                                            new DataColumn( "Stop", typeof(Int32)),
                                            new DataColumn( "Stop Address", typeof(string)),
                                            new DataColumn( "Stop Date", typeof(DateTime)),
                                            new DataColumn( "Stop Time", typeof(string)),
                                            new DataColumn("Time Zone", typeof(string)),
                                            new DataColumn("Lat_Lon", typeof(string))
                        });
                    // Placeholder stop 1 uses today's date and the current time in 12-hour form,
                    // such as "02:30 PM", with an empty address.
                    dtNewLoadExampleGrid.Rows.Add(1, "", DateTime.Today, DateTime.Now.ToString("hh:mm tt"), "", "");

                    dgvNewLoadStops.DataSource = dtNewLoadExampleGrid;
                }

                if (dgvNewLoadMiles.Columns.Count < 2)
                {
                    DataTable dtNewLoadMiles = new DataTable();
                    dtNewLoadMiles.Columns.AddRange(new DataColumn[] { 
                            new DataColumn("State", typeof(string)),
                            new DataColumn("Miles", typeof(double)), 
                            new DataColumn("EmptyOrLoaded", typeof(string), "'Loaded'") });
                    // Placeholder mileage row has an empty state and 0 miles.
                    dtNewLoadMiles.Rows.Add("", 0 , "Loaded");

                    dgvNewLoadMiles.DataSource = dtNewLoadMiles;
                }


                // Column setup is re-run because the grids were just given new data sources.
                stopsAndMilesDGVSetup();
            }

            List<DataGridView> dgsAll = new List<DataGridView>();
            dgsAll.Add(dgvNewLoadStops);
            dgsAll.Add(dgvNewLoadMiles);
            foreach (DataGridView dg in dgsAll)
            {
                // Clears selection only in grids without focus, so the row a user is editing stays
                // selected while the default highlight is removed from the others.
                if (!dg.ContainsFocus)
                {
                    dg.ClearSelection();
                }
            }


        }

        /// <summary>
        /// Shows a message in large white-on-dark-red text for about four seconds, then restores
        /// the normal small black-on-info style. The caller is blocked until the restore has run.
        /// </summary>
        private void showRedAlert(string txtMessage)
        {
            richTextBoxNewLoad.Text = txtMessage;
            richTextBoxNewLoad.Font = new Font(Helper.font_name_black, 12, FontStyle.Regular);
            richTextBoxNewLoad.BackColor = Color.FromName("DarkRed");
            richTextBoxNewLoad.ForeColor = Color.FromName("White");

            // The background worker only sleeps. RunWorkerCompleted is raised back on the UI
            // thread that started it, so the style is restored on that thread.
            var bgw = new System.ComponentModel.BackgroundWorker();
            bgw.DoWork += (s, ee) => { System.Threading.Thread.Sleep(4000); };
            bgw.RunWorkerCompleted += (s, ee) =>
            {
                richTextBoxNewLoad.Font = new Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                richTextBoxNewLoad.BackColor = Color.FromName("Info");
                richTextBoxNewLoad.ForeColor = Color.FromName("Black");
            };
            bgw.RunWorkerAsync();

            // Pumps window messages while waiting, so the form keeps repainting and the red
            // message is visible during the four-second wait.
            while (bgw.IsBusy) { Application.DoEvents(); }
        }
        /// <summary>
        /// Deferred first read. It opens the gate and queues the load handler with BeginInvoke, so
        /// the read runs after the Shown event has finished.
        /// </summary>
        void frmRateConReadMessage_Shown(object sender, EventArgs e)
        {
            // Already opened, either at construction or by an earlier Shown, so the handler is not
            // queued a second time.
            if (allowInitialRateConRead) { return; }
            allowInitialRateConRead = true;
            this.BeginInvoke(new Action(() => { frmRateConReadMessage_Load(this, EventArgs.Empty); }));
        }
        /// <summary>
        /// Builds the whole form from the rate confirmation: the load fields, the broker invoice
        /// address, the stop grid, the total miles and driving time, the rate per mile, the state
        /// miles grid, the broker contact lists and the default assignment values. Any call made
        /// before the gate opens stops after setting the title.
        /// </summary>
        private void frmRateConReadMessage_Load(object sender, EventArgs e)
        {
            this.Text = "ManageTrucksRight  -  New Load";
            closeRateConAndBOL_Screens = false;
            if (!allowInitialRateConRead) return;
            // Uses the parked object only when it was stored for this same path. Otherwise the
            // file is read again.
            tRateConHere = TakePreloadedRateCon(Helper.theRateCon) ?? new readRateCon(Helper.theRateCon);
            List<string> googleMapsAPI_Addresses = tRateConHere.This_RateCon.load_stops.Select(dd => dd.stop_address).ToList();

            // Mileage is requested only for two or more stop addresses. With fewer, an empty
            // ALK_Miles keeps the later null checks from finding any report lines.
            ALK_Miles mileAndTimeReturn = googleMapsAPI_Addresses.Count > 1 ? ALK_Miler(googleMapsAPI_Addresses, "Yes") : new ALK_Miles();

            txtNewLoadLoadNumber.Text = tRateConHere.This_RateCon.load_number;
            txtNewLoadLoadBroker.Text = tRateConHere.This_RateCon.load_broker;
            txtNewLoadLoadAmount.Text = tRateConHere.This_RateCon.load_amount;

            if (Helper.master_Brokers is null || Helper.master_Brokers.Rows.Count < 1) Helper.get_brokers();
            labelBrokerInvoiceAddress.Text = "Broker Invoice Address:";
            // The broker name has its single quotes doubled for the DataTable filter syntax. When
            // the name is null, a fixed fallback name is matched instead.
            var matchingBroker = Helper.master_Brokers?.Select($"BrName = '{tRateConHere?.This_RateCon?.load_broker?.Replace("'","''") ?? "AKULA LAPHA"}'").ToList();
            // Only the first matching broker row supplies the invoice address. With no match the
            // label keeps its bare caption.
            if (matchingBroker.Count > 0) { labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + matchingBroker[0]["BrokerLineAddressInvoice"].ToString(); }


            if (singlePageVersion)
            {
                pdfViewerNewRateCon.BackgroundColor = appColors.lightLightGray;
                pdfViewerNewRateCon.OpenDocument(Helper.theRateCon);

            }

            // Stops are numbered from 1 in the order the rate confirmation lists them.
            var lineItemCounter = 1;
            DataTable dtNewLoadStops = new DataTable();
            dtNewLoadStops.Columns.AddRange(new DataColumn[] { 
                new DataColumn( "Stop", typeof(Int32)),
                new DataColumn( "Stop Address", typeof(string)) , 
                new DataColumn( "Stop Date", typeof(DateTime)) , 
                new DataColumn( "Stop Time", typeof(string)),
                new DataColumn("Time Zone", typeof(string)),
                new DataColumn("Lat_Lon", typeof(string))
            });
            if (tRateConHere != null && tRateConHere.This_RateCon != null && tRateConHere.This_RateCon.load_stops != null)
            {
                foreach (var stop in tRateConHere.This_RateCon.load_stops)
                {
                    dtNewLoadStops.Rows.Add(lineItemCounter, stop.stop_address, stop.stop_date, time.time_Str(stop.stop_time), stop.timeZone, stop.latLong);
                    ++lineItemCounter;
                }
            }

            dgvNewLoadStops.DataSource = dtNewLoadStops;


            // Defaults shown when no route is computed or its totals cannot be read.
            string miles = "0.0";
            var time_hh_mm = "0:0";
            if (googleMapsAPI_Addresses.Count > 1)
            {
                if (mileAndTimeReturn?.MileageReportLines is null == false)
                {
                    try
                    {
                        // Last mileage report line is taken as the trip total. Any failure leaves
                        // miles at "0.0".
                        miles = mileAndTimeReturn.MileageReportLines[mileAndTimeReturn.MileageReportLines.Length - 1].TMiles;
                    }
                    catch { }
                    try
                    {
                        // THours is split on colons into whole numbers. "1:02:05" becomes "1 day 2
                        // hours 5 minutes", "0:45" becomes "0 hours 45 minutes", and "1" becomes
                        // "1 minute". A part that does not parse leaves the text at "0:0".
                        var hhmmsplit = mileAndTimeReturn.MileageReportLines[mileAndTimeReturn.MileageReportLines.Length - 1].THours.Split(':').Select(st => int.Parse(st))?.ToList();
                        if (hhmmsplit.Count == 3) time_hh_mm = $"{hhmmsplit[0]} {(hhmmsplit[0] == 1 ? "day" : "days")} {hhmmsplit[1]} {(hhmmsplit[1] == 1 ? "hour" : "hours")} {hhmmsplit[2]} {(hhmmsplit[2] == 1 ? "minute" : "minutes")}";
                        else if (hhmmsplit.Count == 2) time_hh_mm = $"{hhmmsplit[0]} {(hhmmsplit[0] == 1 ? "hour" : "hours")} {hhmmsplit[1]} {(hhmmsplit[1] == 1 ? "minute" : "minutes")}";
                        else if (hhmmsplit.Count == 1) time_hh_mm = $"{hhmmsplit[0]} {(hhmmsplit[0] == 1 ? "minute" : "minutes")}";
                    }
                    catch { }
                }
            }

            double miles_double = 0;

            // Dollar signs are stripped before parsing. Text that cannot be parsed leaves miles at
            // 0.
            double.TryParse(String.IsNullOrWhiteSpace(miles) ? "0" : miles.Replace("$", "").Trim(), out miles_double);
            double loadAmountDouble = 0;
            {
                if (tRateConHere.This_RateCon.load_amount != null)
                    double.TryParse(tRateConHere.This_RateCon.load_amount.Replace("$", "").Trim(), out loadAmountDouble);
            }
            lblNewLoadsRateLoaded.ForeColor = lblNewLoadsEmptyFromAddress.ForeColor = lblNewLoadsEmptyFromMiles.ForeColor = lblNewLoadsRateTotal.ForeColor = lblNewLoadEntryLoadMiles.ForeColor = lblNewLoadsRateLoaded.ForeColor = Color.DarkRed;

            lblNewLoadEntryLoadMiles.Text = "Load Total Miles: " + miles_double.ToString("#,##0.0");
            lblNewLoadEntryLoadDrivingTime.Text = "Estimated Driving Time:  " + time_hh_mm;
            // Rate per loaded mile is amount divided by miles, and it shows 0 when either value is
            // 0 or missing. For example, 2500 over 1000.0 miles shows "$ 2.50/mi".
            lblNewLoadsRateLoaded.Text = "Loaded: " + ((loadAmountDouble > 0 && miles_double > 0) ? (loadAmountDouble / miles_double) : 0).ToString("$ #,##0.00") + "/mi";

            DataTable dtNewLoadMiles = new DataTable();
            dtNewLoadMiles.Columns.AddRange(new DataColumn[] { new DataColumn("State", typeof(string)),
                                                               new DataColumn("Miles", typeof(double)),
                                                               new DataColumn("EmptyOrLoaded", typeof(string), "'Loaded'")
                                                                                                         });
            if (mileAndTimeReturn?.StateReportLines is null == false)
                foreach (var state in mileAndTimeReturn.StateReportLines)
                {
                    double miledouble = 0;
                    double.TryParse(state.Total, out miledouble);
                    // Only codes found in the US and Canada list are kept. The code is upper-cased
                    // before the lookup, and a total that cannot be parsed is recorded as 0 miles.
                    if (Helper._states_US_CA.Contains(state.StCntry.ToUpper()))
                    {
                        dtNewLoadMiles.Rows.Add(state.StCntry, miledouble, "Loaded");
                    }
                }
            dgvNewLoadMiles.DataSource = dtNewLoadMiles;

            #region Setup DGV
            cmbNewLoadBrokerContactPhone.Items.Clear();
            if (tRateConHere.This_RateCon.phoneNumbers != null)
            {
                cmbNewLoadBrokerContactPhone.Items.AddRange(tRateConHere.This_RateCon.phoneNumbers.ToArray());
                // First phone number is preselected. Setting the text is wrapped so that a failure
                // does not stop the rest of the setup.
                if (tRateConHere.This_RateCon.phoneNumbers.Count > 0) { try { cmbNewLoadBrokerContactPhone.Text = tRateConHere.This_RateCon.phoneNumbers[0]; } catch { } }
            }

            cmbNewLoadBrokerContactEmail.Items.Clear();
            if (tRateConHere.This_RateCon.emails != null)
            {
                cmbNewLoadBrokerContactEmail.Items.AddRange(tRateConHere.This_RateCon.emails.ToArray());
                if (tRateConHere.This_RateCon.emails.Count > 0) { try { cmbNewLoadBrokerContactEmail.Text = tRateConHere.This_RateCon.emails[0]; } catch { } }
            }

            cmbNewLoadBrokerInvoiceEmail.Items.Clear();
            if (tRateConHere.This_RateCon.emailsInvoice != null)
            {
                cmbNewLoadBrokerInvoiceEmail.Items.AddRange(tRateConHere.This_RateCon.emailsInvoice.ToArray());
                if (tRateConHere.This_RateCon.emailsInvoice.Count > 0) { try { cmbNewLoadBrokerInvoiceEmail.Text = tRateConHere.This_RateCon.emailsInvoice[0]; } catch { } }
            }



            // Run after both grids have their final data sources.
            stopsAndMilesDGVSetup();

            #endregion Setup DGV


            // Applies the input colours to every editable field of the load.
            foreach (Control oneControl in new List<Control>() { txtNewLoadLoadNumber, txtNewLoadLoadAmount, txtNewLoadLoadBroker, txtNewLoadBrokerContact, cmbNewLoadBrokerContactEmail, cmbNewLoadBrokerContactPhone, cmbNewLoadBrokerContactPhoneExtension, cmbNewLoadBrokerInvoiceEmail, txtNewLoadDispatcher, txtNewLoadDriver1, txtNewLoadDriver2, txtNewLoadTruck, txtNewLoadTrailer, txtNewLoadDispatchFee, richTextBoxAddInfo })
            {
                format.controlBackColorAndForeColor(oneControl, appColors.inputs_BackColor, Color.Black);
            }
            foreach (Button oneButton in new List<Button>() { btnLoadSignRateCon, btnNewLoadSave, btnNewLoadClose, btnLoadInfoAmazonLoads, btnNewLoadEmailRateCon, btnNewLoadRateCon, btnNewLoadBOL, btnEnterNewBrokerInfo })
            {
                format.controlBackColorAndForeColor(oneButton, appColors.lightNavy2, appColors.lightLightGrayText);
            }
            panel2.BorderStyle = panel3.BorderStyle = BorderStyle.FixedSingle;

            panelViewMissingInfo.Left = btnNewLoadEmailRateCon.Left;
            panelViewMissingInfo.Top = btnNewLoadEmailRateCon.Top + btnNewLoadEmailRateCon.Height + 3;
            panelViewMissingInfo.Size = new Size(425, 35);
            panelViewMissingInfo.BackColor = Color.Orange;
            richTextBox1.BackColor = panelViewMissingInfo.BackColor;
            lblClickToViewMissingInfo.Text = "Click here to View Message";

            // New loads start unassigned with a 12 % dispatch fee. Driver 2 is left as it is.
            txtNewLoadTruck.Text = txtNewLoadTrailer.Text = txtNewLoadDriver1.Text = txtNewLoadDispatcher.Text = "UNASSIGNED";
            txtNewLoadDispatchFee.Text = "12.00 %";

            labelBrokerInvoiceAddress.AutoSize = false; //set it to false to change the width
            // Width leaves the same margin on both sides of the panel as the label's left offset.
            labelBrokerInvoiceAddress.Width = panel2.Width - labelBrokerInvoiceAddress.Left*2;
            labelBrokerInvoiceAddress.Height = 22;
            labelBrokerInvoiceAddress.TextAlign = ContentAlignment.MiddleCenter;
            labelBrokerInvoiceAddress.BackColor = appColors.inputs_BackColor;

            // Broker autocomplete handlers are attached only after the fields have been filled, so
            // they are not attached before the rate confirmation has been read.
            autoCompleteMain.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
            autoCompleteMain.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
        }
    }
}
