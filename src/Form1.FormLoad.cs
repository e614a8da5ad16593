/*
 * Sets up the main window at startup and wires its login screen. Form1_Load lays out and colors
 * the login panel and the loads start page. It fetches the loads table on a background worker
 * while pumping window messages, then starts the timers, the background data tasks and the main
 * menu. For one carrier code on one machine it first offers to upload the newest release files and
 * lists the cloud setup files; on every start it checks the document server and, when reachable,
 * starts an update check. The remaining handlers gate the login button on the terms checkbox,
 * cancel and close, bind the carrier drop-downs, run the re-authorization fee flow, owner-draw two
 * tab strips and clear grid selections when focus leaves.
 */
namespace ELNEBEX
{
    using ELNEBEX.BusinessLogic.Files;
    using ELNEBEX.BusinessLogic.income;
    using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
    using ELNEBEX.BusinessLogic.messages;
    using ELNEBEX.BusinessLogic.Safety;
    using ELNEBEX.BusinessLogic.Setups;
    using ELNEBEX.BusinessLogic.time_settings;
    using ELNEBEX.BusinessLogic.validate;
    using ELNEBEX.DataAccess;
    using ELNEBEX.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Order matters here: layout values are read after the maximize call, the loads grid is
        /// bound before the pending-status and table helpers run, and timers and background tasks
        /// start only after the try/finally. If the try block throws, the finally still runs, but
        /// the exception then leaves the method, so nothing from runIndexDisplayForMainLoadDisplay
        /// onward runs.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Get Dimensions of the device so we can do relocations to the client
            Helper.formWidth = Width;
            Helper.formHeight = Height;

            // UPLOADS THE CHANGE OF ELNEBEX FILES TO THE CLOUD, SO CUSTOMERS CAN UPDATE AUTOMATICALLY
            Files.list_files("C:/ManageTrucksRight/Carrier/Setup/Updates");
            // The upload and listing block runs only when Helper.carrier.Item1 equals this fixed
            // code and the machine name matches exactly; every other start skips straight to the
            // general connection check below.
            if (Helper.carrier.Item1 == "010104" && Environment.MachineName == "build-pc.example")
            {
                if(showAlert.msg_Question("Uploading new .exe files?", "UPLOADING") == "Yes")
                { 
                    // Every file in the releases folder is listed once, and the statements below
                    // filter this one list by suffix.
                    var localFiles = Directory.GetFiles("C:/Users/devuser/source/repos/ELNEBEX/Releases", "*").ToList();

                    List<string> uploadFilesLatest = new List<string>();
                    // AUTO UPDATE FILES
                    uploadFilesLatest.Add(localFiles.Where(fl => fl.ToLower().EndsWith("full.nupkg")).OrderByDescending(fl => (new FileInfo(fl).CreationTime)).FirstOrDefault());
                    uploadFilesLatest.Add(localFiles.Where(fl => fl.ToLower().EndsWith("delta.nupkg")).OrderByDescending(fl => (new FileInfo(fl).CreationTime)).FirstOrDefault());
                    uploadFilesLatest.Add(localFiles.Where(fl => fl.ToLower().EndsWith("releases")).OrderByDescending(fl => (new FileInfo(fl).CreationTime)).FirstOrDefault());
                    uploadFilesLatest.Add(localFiles.Where(fl => fl.ToLower().EndsWith(".exe")).OrderByDescending(fl => (new FileInfo(fl).CreationTime)).FirstOrDefault());
                    uploadFilesLatest.Add(localFiles.Where(fl => fl.ToLower().EndsWith(".msi")).OrderByDescending(fl => (new FileInfo(fl).CreationTime)).FirstOrDefault());

                    // Task.Run followed by Wait blocks the load handler until the upload returns,
                    // so it finishes before the cloud listing below runs.
                    Task.Run(() => elnebex_update.upload_elnebex_updates(uploadFilesLatest)).Wait();
                }

                // GET FILES FROM CLOUD FOR VALIDATION
                var fs = new Files.FileServer();
                // The server object gets its connection values and the /Setup sub-directory before
                // ListFiles reads it; the connection test that follows takes no arguments.
                fs.server_name = elnebex_update.connectPath; fs.server_userName = elnebex_update.connectUser; fs.server_password = elnebex_update.connectPass; fs.server_sub_directories = "/Setup";
                if (!Files.GetCanConnectToFTP())
                {
                    showAlert.msg_Info("Unable to connect to document server", "SERVER CONNECTION ERROR");
                }
                else
                {

                    // The returned names are joined one per line and shown in a single information
                    // box.
                    var setupFileNames = elnebex_update.ListFiles(fs);
                    showAlert.msg_Info(String.Join("\n", setupFileNames.ToArray()), "Setup Files For Download");
                }
            }
            // This check runs on every start, including after the block above. When the server is
            // unreachable, work continues locally; otherwise the update check is started as a
            // background task that is not awaited.
            if (!Files.GetCanConnectToFTP())
            {
                showAlert.msg_Info("Unable to connect to document server\n\nDocuments saved, will not be saved in the cloud, just locally.\n\nMake sure to upload these files, once you have connection to the cloud", "SERVER CONNECTION ERROR");
            }
            else
            {
                Task.Factory.StartNew(() => elnebex_update.CheckForUpdates_Downloads());
            }

            // The maximize handler is invoked directly, with the button as sender and null event
            // arguments, before any of the centering below is computed.
            buttonMaximize_Click(buttonMaximize, null);
            // Greeting message
            GreetingMessage(false);
            // Log in Screen set up
            try
            {
                // The minimum size is 40% of _width by 80% of _height, and the window is centered
                // within those dimensions. With _width 1920 and _height 1080 the minimum is 768 by
                // 864, and a 1400-wide window gets Left (1920 - 1400) / 2 = 260.
                MinimumSize = new Size((int)(_width * .4), (int)(_height * .8));
                Location = new Point((_width - Width) / 2, (_height - Height) / 2);
                // POSITIOING - main box
                panelBaseLogin.Left = (panelLogin.Width / 2) - (panelBaseLogin.Width / 2);
                panelBaseLogin.Top = (panelLogin.Height / 2) - (panelBaseLogin.Height / 2);
                panelBaseLogin.Visible = true;

                // POSITIONING - box UPDATE ELNEBEX
                labelELNEBEXStartUpPage.Left = (panelLogin.Width / 2) - (labelELNEBEXStartUpPage.Width / 2);

                labelSwitchingMCs.Left = (panelLogin.Width / 2) - (labelSwitchingMCs.Width / 2);
                labelSwitchingMCs.Top = (panelLogin.Height / 2) - (labelSwitchingMCs.Height / 2);
                // The MC-switching label and the failure panel are positioned now but start
                // hidden.
                labelSwitchingMCs.Visible = false;
                labelSwitchingMCs.Font = new Font(Helper.font_name, 14f, FontStyle.Bold);

                // POSITIONING - box MC SWITCH FEEDBACK
                panelSwitchFailure.Left = (panelLogin.Width / 2) - (panelSwitchFailure.Width / 2);
                panelSwitchFailure.Top = (panelLogin.Height / 2) - (panelSwitchFailure.Height / 2);
                panelSwitchFailure.Visible = false;

                // COLORS
                btnLogin.BackColor = btnLoginCancel.BackColor = panel1Login.BackColor = appColors.lightNavy2;
                btnLogin.ForeColor = btnLoginCancel.ForeColor = appColors.lightLightGrayText;
                labelELNEBEXLoginBannerMsg.ForeColor = labelStartUpVersion.ForeColor = appColors.lightLightGrayText;

                labelStartUpVersion.Text = "Version: " + Helper.version_;
                // update ELNEBEX 
                lblLoginFailed.Visible = lblSettingUpPleaseWait.Visible = false;
                btnLogin.Visible = true;
                // The login button is visible but disabled until the terms checkbox gets checked,
                // either by the user or by the settings file handling further down.
                btnLogin.Enabled = false;

                // The worker's only work is a 150 ms sleep, and the loop pumps window messages
                // until it ends, so the form can repaint during a short pause before the start
                // page is laid out.
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.DoWork += delegate (object s, DoWorkEventArgs ee)
                {
                    System.Threading.Thread.Sleep(150);
                };
                bgw.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                {
                };
                bgw.RunWorkerAsync();
                while (bgw.IsBusy)
                {
                    Application.DoEvents();
                }

                // STARTUP PAGE SETUP
                dgvLoadsAll.Top = panelLoads.Top;
                // The loads grid sits 3 pixels right of panelLoads and stretches to 2 pixels short
                // of the tab page's right edge; its height is set in the finally block, once the
                // filter panel size is known.
                dgvLoadsAll.Left = (panelLoads.Left + panelLoads.Width) + 3;
                dgvLoadsAll.Width = tabPageLoads.Width - dgvLoadsAll.Left - 2;
                dgvLoadsAll.ColumnHeadersHeight = 50;
                dgvLoadsAll.RowHeadersWidth = 150;
                dgvLoadsAll.ReadOnly = true;
                dgvLoadsAll.DefaultCellStyle.BackColor = appColors.lightLightGray;
                dgvLoadsAll.DefaultCellStyle.Font = new Font(Helper.font_name, 8f, FontStyle.Regular);
                dgvLoadsAll.DefaultCellStyle.ForeColor = appColors.lightNavy2;
                dgvLoadsAll.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

                panelShowFilteredLoadsReportFilterSelection.Visible = true;
                panelShowFilteredLoadsReportFilterSelection.Left = dgvLoadsAll.Left;
                panelShowFilteredLoadsReportFilterSelection.Top = dgvLoadsAll.Top + dgvLoadsAll.Height + 3;

                lblAnchor.Top = panelLoads.Height + 500;
                lblAnchor.Text = "Manage Trucks Right";

                // setup tab space
                baseContainer.ItemSize = new Size(5, 5);
                baseContainer.SelectedIndex = 0;
                baseContainer.Alignment = TabAlignment.Bottom;
                foreach (TabPage tp in baseContainer.Controls)
                {
                    tp.Text = "";
                }
            }
            finally
            {
                // The finally block runs even when the layout above throws. The grid fills the tab
                // page minus the filter panel and a 5-pixel gap, and the panel then moves below it
                // with a 3-pixel gap. A 700-high tab page and a 60-high panel give a 635-high grid
                // and a panel top of grid top + 638.
                dgvLoadsAll.Height = tabPageLoads.Height - panelShowFilteredLoadsReportFilterSelection.Height - 5;
                panelShowFilteredLoadsReportFilterSelection.Top = dgvLoadsAll.Top + dgvLoadsAll.Height + 3;
                // RUN REPORT ANALYTICS
                lblStatsLoads.Top = panelShowFilteredLoadsReportFilterSelection.Top;

                menuStripMain.BackColor = loadsToolStripMenuItem.BackColor = appColors.lightNavy2;
                menuStripMain.ForeColor = loadsToolStripMenuItem.ForeColor = appColors.lightLightGrayText;

                btnShowFilteredLoadsClearFilter.BackColor = btnShowFilteredLoadsGetData.BackColor = appColors.lightNavy2;

                dgvLoadsAll.BackgroundColor = appColors.lightLightGray;

                // set default colors on tab page
                foreach (TabPage x in tabControlELNEBEX.TabPages)
                {
                    x.BackColor = appColors.inputs_BackColor2;
                }

                foreach (TabPage x in tabControlEditOptions.TabPages)
                {
                    x.BackColor = appColors.inputs_BackColor2;
                }

                // The credentials are blanked and the terms box unchecked, which also disables the
                // login button through its CheckedChanged handler if the box was checked.
                Helper.salutation_(lblLoginFailed);
                txtLoginUserName.Text = txtLoginPassword.Text = "";
                checkBoxTermsOfUsePolicies.Checked = false;
                // Filtered loads default to the last 30 days, ending today.
                dtpShowFilteredLoadsStartDate.Value = DateTime.Today.AddDays(-30);

                // size and look of load stuff
                Helper.formatStartPageTextBoxes(new List<TextBox> { txtLoadInfoLoadNumber, txtLoadInfoBrokerName, txtLoadInfoDispatcher, txtLoadInfoDriver1, txtLoadInfoDriver2, txtLoadInfoTruck, txtLoadInfoTrailer }, "txtLoadInfoLoadNumber,txtLoadInfoBrokerName,txtLoadInfoDispatcher,txtLoadInfoDriver1,txtLoadInfoDriver2,txtLoadInfoTruck,txtLoadInfoTrailer".Split(',').ToList());
                Helper.formatStartPageLabels(new List<Label> { lblLoadInfoLoadNumber, lblLoadInfoBrokerName, lblLoadInfoDispatcher, lblLoadInfoDriver1, lblLoadInfoDriver2, lblLoadInfoTruck, lblLoadInfoTrailer }, "lblLoadInfoLoadNumber,lblLoadInfoBrokerName,lblLoadInfoDispatcher,lblLoadInfoDriver1,lblLoadInfoDriver2,lblLoadInfoTruck,lblLoadInfoTrailer".Split(',').ToList());
                panelLoadNumberCarrier.BackColor = appColors.lightLightGray;

                Helper.formatStartPageLoadDGV(dgvLoadAmounts, dgvLoadStops, dgvLoadDocuments, dgvLoadAdditionalInfo, dgvLoadOtherInfoOnLoad, dgvLoadMoreInfo, dgvLoadMoreInfo2);
                // This must follow formatStartPageLoadDGV, because the edit-options tabs are
                // placed 3 pixels under dgvLoadOtherInfoOnLoad at its left edge and width, with a
                // fixed height of 173.
                tabControlEditOptions.Top = dgvLoadOtherInfoOnLoad.Top + dgvLoadOtherInfoOnLoad.Height + 3;
                tabControlEditOptions.Left = dgvLoadOtherInfoOnLoad.Left;
                tabControlEditOptions.Size = new Size(dgvLoadOtherInfoOnLoad.Width, 173);
                tabControlEditOptions.BackColor = Color.FromArgb(240, 240, 240);
                tabControlEditOptions.ForeColor = Color.FromArgb(0, 0, 0);
                tabControlEditOptions.Visible = true;

                // hours of service at a glance
                Helper.formatStartPageHoursOfServiceDGV(dgvHoursOfService, dgvHoursOfService2, dgvHoursOfService3, dgvHoursOfService4);

                // set up names on loads tab
                lblLoadEnteredBy.AutoSize = false;
                lblLoadEnteredBy.Width = panelLoads.Width - 100;
                lblLoadEnteredBy.Height = 40;
                lblLoadEnteredBy.ForeColor = appColors.lightLightGrayText;
                lblLoadEnteredBy.Top = (dgvLoadMoreInfo2.Top + dgvLoadMoreInfo2.Height) + 2;
                lblLoadEnteredBy.TextAlign = ContentAlignment.TopLeft;

                // The instructions box starts 10 pixels above the bottom of lblLoadEnteredBy, so
                // the two overlap slightly, and it matches dgvLoadMoreInfo2's width.
                richTextBoxInstructions.Top = (lblLoadEnteredBy.Top + lblLoadEnteredBy.Height) - 10;
                richTextBoxInstructions.BackColor = appColors.inputs_BackColor2;
                richTextBoxInstructions.Left = lblLoadEnteredBy.Left;
                richTextBoxInstructions.Width = dgvLoadMoreInfo2.Width;
                richTextBoxInstructions.Height = 45;

                // set the load number area
                lblLoadInfoLoadDates.BackColor = appColors.lightNavy2;
                lblLoadInfoLoadDates.ForeColor = appColors.lightLightGrayText;
                lblLoadInfoLoadDates.Left = 160;
                lblLoadInfoLoadDates.Top = dgvLoadStops.Top;

                // The label's text is appended to whatever the box already holds; it is not
                // assigned.
                richTextBoxInstructions.Text += (lblLoadEnteredBy.Text);

                // set bottom panel color
                panelBottomCaption.BackColor = appColors.lightNavy2;
                panelBottomCaption.Width = this.Width;
                // The bottom caption spans the form's width and reaches 7 pixels up into the
                // bottom of tabControlELNEBEX; BringToFront keeps it above the tab control where
                // they overlap.
                panelBottomCaption.Top = this.tabControlELNEBEX.Top + this.tabControlELNEBEX.Height - 7;
                panelBottomCaption.Left = 0;
                panelBottomCaption.BringToFront();

                // configure and update Date/Time on document.
                lblCurrentTime.Top = btnAddExpenseNow.Top;
                lblCurrentTime.Left = (Width - lblCurrentTime.Width) - 100; // for proper placement, later
                lblCurrentTime.ForeColor = appColors.lightLightGrayText;
                // The initial clock text puts the weekday, month name, day and four-digit year on
                // the first line, and the 12-hour time with seconds and AM/PM on the second.
                lblCurrentTime.Text = DateTime.Now.ToString("dddd, MMMM d, yyyy \nh:mm:ss tt");
                lblCurrentTime.Font = new Font(Helper.font_name, 9f, FontStyle.Bold);

                // carrierMC is aligned 3 pixels below the expense button's top with the same
                // height, and buttonOrderBy sits 2 pixels to its left.
                carrierMC.Top = btnAddExpenseNow.Top + 3;
                carrierMC.Height = btnAddExpenseNow.Height;
                buttonOrderBy.Left = (carrierMC.Left) - buttonOrderBy.Width - 2;

                // DoWork runs the loads query off the UI thread. RunWorkerCompleted is raised on
                // the UI thread, which lets the grid be bound there. The loop below holds the load
                // handler until the worker finishes, so the grid is bound before
                // updatePendingLabelsAndButtons and table_starter run. An exception in DoWork is
                // not rethrown: the completed handler still binds Helper.master_Loads as it
                // stands.
                BackgroundWorker bgWorkerShowLoads = new BackgroundWorker();
                bgWorkerShowLoads.DoWork += delegate (object s, DoWorkEventArgs ee)
                {
                    // SHOW LOADS DGV
                    getData.get_loads_table("");
                };
                bgWorkerShowLoads.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                {
                    dgvLoadsAll.DataSource = Helper.master_Loads;
                    Helper.displayLoads(dgvLoadsAll);
                };
                // START AND WAIT HERE
                bgWorkerShowLoads.RunWorkerAsync();
                // DoEvents allows us to update stuff like progress bar.
                while (bgWorkerShowLoads.IsBusy)
                {
                    Application.DoEvents();
                }

                // setup the optioons for the show filtered miniReports optins
                Helper.setup_front_MiniReportOptions(cmbShowFilteredLoadsCategory);

                // show load status - after mainLoads has been filled
                updatePendingLabelsAndButtons();

                // SET UP TABLE DROPDOWN START
                table_starter();

                // The drop-down text is Item1 and Item7 joined by " - ".
                carrierMC.Text = Helper.carrier.Item1 + " - " + Helper.carrier.Item7;

                getDGV_LeaveEventsGoing();
                // Set two fonts in the DataGridView control.
                dgvLoadsAll.DefaultCellStyle.Font = new Font(Helper.font_name, 8f, FontStyle.Regular);
                dgvLoadsAll.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 8f, FontStyle.Bold);

                // Hours of Service
                dgvHoursOfService.ClearSelection();
                dgvHoursOfService2.ClearSelection();
                dgvHoursOfService3.ClearSelection();
                dgvHoursOfService4.ClearSelection();
                dgvLoadAdditionalInfo.ClearSelection();
                
                // The Title column must exist in dgvLoadAdditionalInfo by now; a missing name
                // returns null from the column indexer, and the next member access throws.
                dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.BackColor = appColors.inputs_BackColor2;

                // Load Information
                panelLoads.BackColor = panelLoadNumberCarrier.BackColor = appColors.inputs_BackColor2;

                // Form coloring
                foreach (DataGridView _dgv in new DataGridView[] { dgvHoursOfService, dgvHoursOfService2, dgvHoursOfService3, dgvHoursOfService4, dgvLoadAdditionalInfo,
                    dgvLoadAmounts, dgvLoadStops,dgvLoadDocuments, dgvLoadMoreInfo, dgvLoadMoreInfo2, dgvLoadOtherInfoOnLoad })
                {
                    _dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.inputs_BackColor2;
                }

                foreach (Label lbl in new List<Label> { lblLoadInfoLoadNumber, lblLoadInfoBrokerName, lblLoadInfoDispatcher, lblLoadInfoDriver1, lblLoadInfoDriver2, lblLoadInfoTruck, lblLoadInfoTrailer })
                {
                    lbl.BackColor = appColors.inputs_BackColor2;
                }

                // if settings has items, show them
                string _fileName = "C:/ManageTrucksRight/Setup/sett.txt";
                // When the settings file exists, its first line fills the password box, the user
                // name gets a fixed value, and the terms box is checked so login is enabled. If
                // the file is empty, the index throws and the empty catch leaves the password
                // blank.
                if (System.IO.File.Exists(_fileName))
                {
                    try
                    {
                        txtLoginPassword.Text = System.IO.File.ReadAllLines(_fileName)[0];
                    }
                    catch
                    {

                    }
                    try
                    {
                        txtLoginUserName.Text = "Support";
                    }
                    catch
                    {

                    }
                    checkBoxTermsOfUsePolicies.Checked = true;
                    btnLogin.Enabled = true;
                }
                btnViewTrainingVideos.Visible = true;

                // label setup
                panelBottomCaption.Parent = this;
                panelBottomCaption.Visible = true;
                panelBottomCaption.BringToFront();
                // This handler is hooked in code, so one subscription is added per run of
                // Form1_Load.
                cmbShowFilteredLoadsSearchItem.Enter += new System.EventHandler(EnterSearchComboBox_Enter);
                time.getUserName();
            }

            // Reached only when the try/finally above completed without an exception.
            runIndexDisplayForMainLoadDisplay();

            // START CLOCK TO RUN DATE/TIME
            timerClock.Start();
            // start any display updates

            timerDisplayUpdates.Start();

            // overwrite and allow new one to work
            autoCompleteMain.AutoCompleteItemBrowsed += new AutoCompleteItemEventHandler(autoComplete1_AutoCompleteItemBrowsed);
            // Using += adds these handlers alongside any that are already attached; it does not
            // replace them.
            autoCompleteMain.AutoCompleteItemSelected += new AutoCompleteItemEventHandler(autoCompleteBroker_AutoCompleteItemSelected);

            // get lastStop lat and long
            Task.Factory.StartNew(() => Helper.UpdateLoadLastDeliveryAddress());

            // get IFTA Log Book Events
            Task.Factory.StartNew(() => MasterLogEvents = get_Driver_Logs.getLogEventsForDateRange((DateTime.Today.AddDays(-7)).ToString(), (DateTime.Today.AddDays(1)).ToString(), ""));
            // The log-events task above assigns MasterLogEvents from a pool thread, covering seven
            // days before today through tomorrow, with the dates passed as culture-formatted
            // strings. This call does not wait for that task, so it sees whatever MasterLogEvents
            // holds at that moment.
            UpdateIFTAMilesAndEmptyFrom();

            // get safety session

            try
            {
                // The try/catch only covers starting the task; an exception thrown inside
                // getDataSetNow stays in the task and never reaches this catch.
                Task.Factory.StartNew(() => ELNEBEX.BusinessLogic.Safety.Safety.getDataSetNow("", Helper.carrier.Item1));
            }
            catch
            {
            }

            // The FMCSA truck lookup starts only when master_Trucks has no rows, and it is not
            // awaited, so the method continues at once.
            if (Helper.master_Trucks.Rows.Count < 1)
            {
                var vehicleList = new List<VehicleInfo>();
                Task.Run(() => vehicleList = Safety.SetupTrucksAndTrailersFromFMCSA_Safer("", Helper.carrier.Item1).Result);
            }

            setupRE_Controls();

            // Each Add appends the item at the end of menuStripMain, so this sequence fixes the
            // left-to-right order of the main menu. An item already owned by another strip is
            // moved here, not copied.
            menuStripMain.Items.Add(loadsToolStripMenuItem);
            menuStripMain.Items.Add(settlementsToolStripMenuItem);
            menuStripMain.Items.Add(setupToolStripMenuItem);
            menuStripMain.Items.Add(invoicesToolStripMenuItem);
            menuStripMain.Items.Add(factoringBrokerReceiptsToolStripMenuItem);
            menuStripMain.Items.Add(fuelMenuToolStripMenuItem);
            menuStripMain.Items.Add(safetyToolStripMenuItem);
            menuStripMain.Items.Add(iFTAIRPToolStripMenuItem);
            menuStripMain.Items.Add(reportsToolStripMenuItem);
            menuStripMain.Items.Add(accountingToolStripMenuItem);
            menuStripMain.Items.Add(supportToolStripMenuItem);
            menuStripMain.Items.Add(changeUserToolStripMenuItem);
            menuStripMain.Items.Add(form1099ToolStripMenuItem);
        }

        /// <summary>
        /// Fills the whole tab rectangle with lightNavy2 and draws the caption in light gray. The
        /// caption moves 1 pixel right, and either 2 pixels up when selected or 1 pixel down
        /// otherwise. The state is compared with == rather than tested as a flag, so a state
        /// combining Selected with another flag takes the unselected offset. A new brush and font
        /// are created on every call.
        /// </summary>
        private void tabControlEditOptions_DrawItem(Object sender, DrawItemEventArgs e)
        {
            TabPage _tp = tabControlEditOptions.TabPages[e.Index];
            Color _txtColor = appColors.lightNavy2;
            e.Graphics.FillRectangle(new SolidBrush(_txtColor), e.Bounds);
            Rectangle paddedBounds = e.Bounds;
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);
            TextRenderer.DrawText(e.Graphics, _tp.Text, new Font(Helper.font_name_black, 11f, FontStyle.Regular), paddedBounds, appColors.lightLightGrayText);
        }

        /// <summary>
        /// Does the same drawing as tabControlEditOptions_DrawItem, applied to
        /// tabControlFilteredSummary; keep the two in step if colors or offsets change.
        /// </summary>
        private void tabControlFilteredSummary_DrawItem(Object sender, DrawItemEventArgs e)
        {
            TabPage _tp = tabControlFilteredSummary.TabPages[e.Index];
            Color _txtColor = appColors.lightNavy2;
            e.Graphics.FillRectangle(new SolidBrush(_txtColor), e.Bounds);
            Rectangle paddedBounds = e.Bounds;
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);
            TextRenderer.DrawText(e.Graphics, _tp.Text, new Font(Helper.font_name_black, 11f, FontStyle.Regular), paddedBounds, appColors.lightLightGrayText);
        }

        // MAIN EVENTS
        private void checkBoxTermsOfUsePolicies_CheckedChanged(object sender, EventArgs e)
        {
            // The login button simply follows the checkbox, so setting Checked in code, as
            // Form1_Load does, also enables or disables login.
            if (checkBoxTermsOfUsePolicies.Checked)
            {
                btnLogin.Enabled = true;
            }
            else
            {
                btnLogin.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the user name, password and MC inputs, hides the re-authorization controls, and
        /// sets close_elnebex to true before calling appCloseDialog.
        /// </summary>
        private void btnLoginCancel_Click(object sender, EventArgs e)
        {
            txtLoginUserName.Text = txtLoginPassword.Text = "";
            labelNotAuthorizedMessage.Visible = false;
            btnClickForUpdateELNEBEX.Visible = false;
            txtLoginMCNumber.Text = "";
            panelReAuthorizeMC.Visible = false;
            close_elnebex = true;
            appCloseDialog();
        }

        /// <summary>
        /// Both drop-downs bind the same DataTable, showing CarrierName with MC_Number as the
        /// value, and select the current carrier's Item1. SelectedValue is set after ValueMember,
        /// so the match is made against MC_Number. comboBoxCarrierData then takes carrierMC's
        /// place, font and location, while carrierMC is hidden.
        /// </summary>
        private void set_carrier_dropDownList(DataTable _carriers)
        {
            carrierMC.DataSource = _carriers;
            carrierMC.DisplayMember = "CarrierName";
            carrierMC.ValueMember = "MC_Number";
            carrierMC.SelectedValue = Helper.carrier.Item1;
            comboBoxCarrierData.DataSource = _carriers;
            comboBoxCarrierData.DisplayMember = "CarrierName";
            comboBoxCarrierData.ValueMember = "MC_Number";
            comboBoxCarrierData.SelectedValue = Helper.carrier.Item1;
            comboBoxCarrierData.Font = carrierMC.Font;
            comboBoxCarrierData.Visible = true;
            carrierMC.Visible = false;
            comboBoxCarrierData.Location = carrierMC.Location;
        }

        /// <summary>
        /// The MC is trimmed before the lookup, and Item7 of Helper.carrier is read afterwards;
        /// "None Found!!!" stops the flow with a message. Otherwise the re-authorization panel
        /// covers panelBaseLogin at the same size and location. The message label is two-thirds of
        /// the panel wide and centered, so a 600-wide panel gives a 400-wide label at Left 100. The
        /// first update button and the not-authorized message are then hidden.
        /// </summary>
        private void btnClickForUpdateELNEBEX_Click(object sender, EventArgs e)
        {
            // get carrier note and length as expired accounts are still kept locally
            var _mc = txtLoginMCNumber.Text.Trim();
            Helper.get_carrier(_mc);
            if (Helper.carrier.Item7 == "None Found!!!")
            {
                showAlert.msg_Info("MC " + _mc + " was not recognized a s an MC that is currently setup with ELNEBEX." +
                    "\nPlease enter a previously setup MC.", "VALID MC NUMBER IS REQUIRED");
                return;
            }

            // after get txtLoginMCNumber and get values, this gets shown
            btnClickForUpdateELNEBEX2.Visible = true;

            // render a panel to accept payment
            panelReAuthorizeMC.Size = panelBaseLogin.Size;
            panelReAuthorizeMC.Location = panelBaseLogin.Location;

            panelReAuthorizeMC.BackColor = appColors.inputs_BackColor;
            var _msg = "  To authorize, there is a $ 50.00 fee plus any outstanding balance from before." +
                "\n  Click below to accept and process the payment.\n  Thank you for your business and welcome back!";
            labelReAuthorizeMessage.AutoSize = false;
            labelReAuthorizeMessage.Size = new Size(panelReAuthorizeMC.Width * 2 / 3, 200);
            labelReAuthorizeMessage.Text = _msg;
            labelReAuthorizeMessage.BackColor = appColors.lightLightGray2;

            labelReAuthorizeMessage.Font = new Font(Helper.font_name, 12f, FontStyle.Bold);

            labelReAuthorizeMessage.Left = (panelReAuthorizeMC.Width / 2) - (labelReAuthorizeMessage.Width / 2);
            btnClickForUpdateELNEBEX2.Left = (panelReAuthorizeMC.Width / 2) - (btnClickForUpdateELNEBEX.Width / 2);
            panelReAuthorizeMC.Visible = true;
            panelReAuthorizeMC.BringToFront();
            labelNotAuthorizedMessage.Visible = btnClickForUpdateELNEBEX.Visible = false;
        }

        private void btnClickForUpdateELNEBEX2_Click(object sender, EventArgs e)
        {
            // Charges a fixed 50.00 re-authorization fee to the account in Helper.carrier.Item1,
            // using Item5 as the description. A failed charge only shows its message; the payment
            // form still opens and the state below is still reset.
            var amt = 50.00;
            DateTime transactionDate = DateTime.Now;
            double transactionAmount = amt;
            string transactionCharges = Helper.carrier.Item1;
            string transactionIncDec = ("Re-Authorizing Fee");
            string transactionAccount = "Software Usage";
            string transactionDesc = Helper.carrier.Item5;
            string transactionNameLocation = "";
            string Type_IDs_TRANSACTION = "1001 - Fee Charged";
            try
            {
                CustomerTransactions.ChargeAccount(transactionDate, transactionAmount, transactionCharges, transactionIncDec, transactionAccount, transactionDesc, transactionNameLocation, Type_IDs_TRANSACTION);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Charging To Account");
            }

            // load pay ELNEBEX form
            Opacity = .7;

            frmPayELNEBEX _fr = new frmPayELNEBEX();
            _fr.Show();
            // Show is modeless and returns at once, so the 70% opacity set above lasts only until
            // this statement.
            Opacity = 1;
            // reset this to allow new checks
            loginValidater.is_authorized = "";
            panelReAuthorizeMC.Visible = false;
            labelNotAuthorizedMessage.Visible = false;
        }

        /// <summary>
        /// Hooks Leave handlers in code for the listed grids, each clearing its own selection when
        /// focus moves away; Form1_Load calls this once.
        /// </summary>
        private void getDGV_LeaveEventsGoing()
        {
            dgvHoursOfService.Leave += new System.EventHandler(dgvHoursOfService_Leave);
            dgvHoursOfService3.Leave += new System.EventHandler(dgvHoursOfService3_Leave);
            dgvHoursOfService4.Leave += new System.EventHandler(dgvHoursOfService4_Leave);
            dgvLoadAmounts.Leave += new System.EventHandler(dgvLoadAmounts_Leave);
            dgvLoadStops.Leave += new System.EventHandler(dgvLoadStops_Leave);
            dgvLoadDocuments.Leave += new System.EventHandler(dgvLoadDocuments_Leave);
            dgvLoadOtherInfoOnLoad.Leave += new System.EventHandler(dgvLoadOtherInfoOnLoad_Leave);
            dgvLoadMoreInfo.Leave += new System.EventHandler(dgvLoadMoreInfo_Leave);
            dgvLoadMoreInfo2.Leave += new System.EventHandler(dgvLoadMoreInfo2_Leave);
            dgvLoadAdditionalInfo.Leave += new System.EventHandler(dgvLoadAdditionalInfo_Leave);
        }

        /// <summary>
        /// Clearing on Leave keeps a highlighted cell from lingering after focus moves to another
        /// control; each of the following handlers does the same for its own grid.
        /// </summary>
        private void dgvHoursOfService_Leave(object sender, EventArgs e)
        {
            dgvHoursOfService.ClearSelection();
        }

        private void dgvHoursOfService2_Leave(object sender, EventArgs e)
        {
            dgvHoursOfService2.ClearSelection();
        }

        private void dgvHoursOfService3_Leave(object sender, EventArgs e)
        {
            dgvHoursOfService3.ClearSelection();
        }

        private void dgvHoursOfService4_Leave(object sender, EventArgs e)
        {
            dgvHoursOfService4.ClearSelection();
        }

        private void dgvLoadAmounts_Leave(object sender, EventArgs e)
        {
            dgvLoadAmounts.ClearSelection();
        }
    }
}
