/*
 * Sets up the form's Syncfusion AutoComplete dropdowns for trailers, dispatchers and loads. It
 * wires the landing-page loads SfDataGrid for row and Status-cell styling, and uses single and
 * double clicks to show driver, load and broker-update details. It also handles switching the
 * active motor carrier: it confirms the switch, shows a waiting panel and reloads carrier data on
 * a BackgroundWorker while pumping messages. A finally block then rebinds the UI to whatever
 * carrier is current, and the rest of the refresh work runs as fire-and-forget tasks. The shared
 * field changingCarrierRightNow turns away re-entry while a switch is under way.
 */
using AE.Net.Mail;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using ExcelDataReader;
using MimeKit;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.income;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.LogBooks;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using ELNEBEX.BusinessLogic.Safety;
using ELNEBEX.BusinessLogic.Setups;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using MySql.Data.MySqlClient;
using Org.BouncyCastle.Ocsp;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Only trailers with a blank TrailEndDate are offered, sorted by TrailNumber as text, so
        /// "10" sorts before "9". Each suggestion has four columns in this order: number,
        /// year/make/model, registration plus state, and VIN.
        /// </summary>
        private void SetupTrailerAutoComplete(TextBox TrailerTextBox, AutoComplete autoCompleteTrailer)
        {
                var result = Helper.master_Trailers.AsEnumerable()
                .Where(row => { return string.IsNullOrWhiteSpace(row["TrailEndDate"].ToString()); })
                .OrderBy(row => row["TrailNumber"].ToString())
                .Select(row => new { TrailNumber = row["TrailNumber"].ToString(), Year_Make_Model = row["TrailYear"].ToString() + ' ' + row["TrailMake"].ToString() + ' ' + row["TrailModel"].ToString(), Registration_State = row["TrailRegNumber"].ToString() + ' ' + row["TrailStateReg"].ToString(), TrailVIN = row["TrailVIN"].ToString() })
                .ToList();

            // Duplicates are allowed, so two active trailers that share a number both appear in
            // the list.
            autoCompleteTrailer.EnableDuplicateValues = true;
            autoCompleteTrailer.DataSource = result;
            autoCompleteTrailer.SetAutoComplete(TrailerTextBox, AutoCompleteModes.MultiSuggestExtended);
            // The columns are rebuilt from the bound anonymous type, and the styling below
            // addresses them by position: 0 is the matched number and 1 the wide description.
            // Adding or reordering properties in the projection shifts every index used here.
            autoCompleteTrailer.RefreshColumns();
            // The block reads Columns[3], so it needs at least four columns; the four-property
            // projection above supplies them whenever any column exists.
            if (autoCompleteTrailer.Columns.Count > 0)
            {
                autoCompleteTrailer.Columns[0].MatchingColumn = true;
                autoCompleteTrailer.ShowColumnHeader = true;
                autoCompleteTrailer.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteTrailer.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteTrailer.PreferredWidth = 500;
                autoCompleteTrailer.Columns[2].Visible = true;
                autoCompleteTrailer.Columns[3].Visible = true;
                autoCompleteTrailer.Columns[1].MinColumnWidth = 200;
                autoCompleteTrailer.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2010;
            }
        }
        /// <summary>
        /// Unlike the trailer list, all dispatcher rows are offered with no end-date filter, sorted
        /// by first name. The columns are staff number, full name, phone and email, matching the
        /// trailer dropdown's positional layout.
        /// </summary>
        private void SetupDispatcherAutoComplete(TextBox DispatcherTextBox, AutoComplete autoCompleteDispatcher)
        {
                var resultDispatcher = Helper.master_Dispatchers.AsEnumerable()
                .OrderBy(row => row["sFirstName"].ToString())
                .Select(row => new { DispatcherNumber = row["sStaffNumber"].ToString(), FullName = row["sFirstName"].ToString() + ' ' + row["sLastName"].ToString(), PhoneNumber = row["sPhone"].ToString(), EmailAddress = row["sEmailAddress"].ToString() })
                .ToList();
            autoCompleteDispatcher.EnableDuplicateValues = true;
            autoCompleteDispatcher.DataSource = resultDispatcher;

            autoCompleteDispatcher.SetAutoComplete(DispatcherTextBox, AutoCompleteModes.MultiSuggestExtended);
            autoCompleteDispatcher.RefreshColumns();
            if (autoCompleteDispatcher.Columns.Count > 0)
            {
                autoCompleteDispatcher.Columns[0].MatchingColumn = true;
                autoCompleteDispatcher.ShowColumnHeader = true;
                autoCompleteDispatcher.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteDispatcher.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteDispatcher.PreferredWidth = 500;
                autoCompleteDispatcher.Columns[2].Visible = true;
                autoCompleteDispatcher.Columns[3].Visible = true;
                autoCompleteDispatcher.Columns[1].MinColumnWidth = 200;
                autoCompleteDispatcher.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2010;
            }
        }
        /// <summary>
        /// Queries tblLoads1 for loads of the current MCNumber, newest LoadDate first; a null
        /// MCNumber becomes an empty string so the query still runs. In MySQL, CONCAT_WS joins
        /// LoadDate, Stop1, 'TO' and LoadLastDelivery with spaces and skips NULL parts.
        /// </summary>
        private void SetupLoadAutoComplete(TextBox LoadTextBox, AutoComplete autoCompleteLoad)
        {
            DataTable dt = getData.get_dt("SELECT LoadNumber AS Number, CONCAT_WS(' ',LoadDate,Stop1,'TO',LoadLastDelivery) AS Description,LoadBroker,LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = '" + MySqlHelper.EscapeString(MCNumber ?? "") + "' ORDER BY LoadDate DESC");
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            DataView view = new DataView(dt);

            autoCompleteLoad.EnableDuplicateValues = true;
            // The control is bound to a DataView over the table rather than to an anonymous list.
            // That keeps the query's column names (Number, Description, LoadBroker, LoadDriver1)
            // as the four positional columns.
            autoCompleteLoad.DataSource = view;

            autoCompleteLoad.SetAutoComplete(LoadTextBox, AutoCompleteModes.MultiSuggestExtended);
            autoCompleteLoad.RefreshColumns();
            if (autoCompleteLoad.Columns.Count > 0)
            {
                autoCompleteLoad.Columns[0].MatchingColumn = true;
                autoCompleteLoad.ShowColumnHeader = true;
                autoCompleteLoad.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteLoad.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteLoad.PreferredWidth = 500;
                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[1].MinColumnWidth = 200;
                autoCompleteLoad.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2010;
            }
        }
        /// <summary>
        /// Each call adds another subscription to these C# events. Calling this more than once
        /// makes every handler run once per call.
        /// </summary>
        private void GetEventsForLandingPageSfDataGrid()
        {
            sfDataGridLoadsAll.CellClick += OnSfDataGridCellClick;
            sfDataGridLoadsAll.CellDoubleClick += OnSfDataGridCellDoubleClick;

            sfDataGridLoadsAll.QueryRowStyle += ChildDataGrid_QueryRowStyle;
            sfDataGridLoadsAll.QueryCellStyle += LoadsSfDataGrid_QueryCellStyle;
            sfDataGridLoadsAll.BackColor = appColors.inputs_BackColor;
        }
        /// <summary>
        /// Ignores header clicks (index -1) and the grid's new-row placeholder. It then reuses the
        /// load-number box's Leave handler by calling it directly with null EventArgs, so that
        /// handler must cope with a null argument.
        /// </summary>
        private void dgvLoadsAll_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1
                && e.ColumnIndex > -1
                && !dgvLoadsAll.Rows[e.RowIndex].IsNewRow)
            {
                txtLoadInfoLoadNumber.Text = dgvLoadsAll["LoadNumber", e.RowIndex].Value.ToString();
                txtLoadInfoLoadNumber_Leave(txtLoadInfoLoadNumber, null);
            }
        }
        /// <summary>
        /// Colors Status cells from color names stored in the bound DataTable itself. The displayed
        /// status is looked up as a row, and that row's BackColor and ForeColor columns are read.
        /// </summary>
        private void LoadsSfDataGrid_QueryCellStyle(object sender, QueryCellStyleEventArgs e)
        {
            var sfDataGrid = sender as SfDataGrid;

            // Grids without a Status column are left unstyled by this handler.
            if (sfDataGrid.Columns.Where(a => a.MappingName == "Status").Count() > 0)
            {
                if (e.Column.MappingName == "Status")
                {
                    var dt = sfDataGrid.DataSource as DataTable;

                    // Example: with 5 table rows, RowIndex values up to 5 pass the check and 6 is
                    // skipped.
                    if (e.RowIndex - 1 < dt.Rows.Count)
                    {
                        // Only the first row with this status is read, so every row sharing a
                        // status gets the same colors.
                        var row = dt.Select("Status = '" + e.DisplayText + "'")[0];

                        var columnBackColor = row["BackColor"].ToString();
                        var columnForeColor = row["ForeColor"].ToString();
                        var columnStatus = row["Status"].ToString();
                        // Custom colors apply only when a ForeColor name is present and the row's
                        // status equals the cell text. Otherwise the cell falls back to light
                        // gray.
                        if (!string.IsNullOrWhiteSpace(columnForeColor)
                            && e.DisplayText == columnStatus
                            )
                        {
                            // The values are resolved with Color.FromName, so they are stored as
                            // color names such as "Red" rather than as ARGB numbers.
                            Color userColor = Color.FromName(columnBackColor);
                            e.Style.TextColor = Color.FromName(columnForeColor);
                            e.Style.BackColor = userColor;

                            e.Style.Font.Bold = true;
                        }
                        else
                        {
                            e.Style.BackColor = appColors.lightLightGrayText;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stripes only DefaultRow rows, so header and other row types keep their own style.
        /// Example: RowIndex 2 gets light gray in normal weight, and RowIndex 3 gets the input back
        /// color in bold.
        /// </summary>
        private void ChildDataGrid_QueryRowStyle(object sender, QueryRowStyleEventArgs e)
        {
            if (e.RowType == RowType.DefaultRow)
            {
                if (e.RowIndex % 2 == 0)
                {
                    e.Style.BackColor = appColors.lightLightGrayText;
                    e.Style.Font.Bold = false;
                }
                else
                {
                    e.Style.BackColor = appColors.inputs_BackColor;
                    e.Style.Font.Bold = true;
                }
            }
        }
        /// <summary>
        /// Reads six columns of the clicked row by mapping name through sfDataGridHelper.
        /// LoadDriver1 is matched to master_DriverList by DriverNumber to build a two-line summary
        /// label. Amounts are formatted with thousands separators and two decimals, so 1234.5 shows
        /// as 1,234.50.
        /// </summary>
        private void OnSfDataGridCellClick(object sender, CellClickEventArgs e)
        {
            var rowData = e.DataRow.RowData as DataRowView;
            var DriverNumber = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadDriver1");
            var LoadNumber = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadNumber");
            var Amount = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadAmount");
            var InvoiceNumber = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadInvoiceNumber");
            var InvoiceAmount = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadInvoiceAmount");
            var FactoredAmount = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadFactoredAmount");
            var driver = Helper.master_DriverList.Where(a => a.DriverNumber == DriverNumber).Select(a => a).FirstOrDefault();
            if (driver != null)
            {
                gradientLabelDriverInfo.Text = $"Driver: {ELNEBEX.BusinessLogic.formats.format.phoneFormat(driver.CellPhone)} : {driver.FullName} : {DriverNumber}" +
                        $"\nLoad $ {(ELNEBEX.BusinessLogic.formats.format.toDouble_string(Amount)):#,##0.00} : Invoice# {InvoiceNumber} : Invoice $ {(ELNEBEX.BusinessLogic.formats.format.toDouble_string(InvoiceAmount)):#,##0.00} : Factored $ {(ELNEBEX.BusinessLogic.formats.format.toDouble_string(FactoredAmount)):#,##0.00}";
                // The load-info panel is cleared by calling the clear button's handler directly,
                // and only when a driver was found.
                btnLoadInfoClearLoad_Click(btnLoadInfoClearLoad, null);
            }
            else
            {
                gradientLabelDriverInfo.Text = "No Driver Info Found";
            }
        }
        /// <summary>
        /// Loads the double-clicked load into the info panel first. Only the awaited
        /// showLoadAndInvoiceInfo call precedes the reads of currentLoad below, so those reads
        /// happen after it has returned.
        /// </summary>
        private async void OnSfDataGridCellDoubleClick(object sender, CellClickEventArgs e)
        {
            var loadNumber = sfDataGridHelper.GetCellValue(sender as SfDataGrid, e, "LoadNumber");
            var rowData = e.DataRow.RowData as DataRowView;
            txtLoadInfoLoadNumber.Text = loadNumber;
            await showLoadAndInvoiceInfo(txtLoadInfoLoadNumber, null);
            // Only double-clicks on the Status column open the broker-update panel; clicks on
            // other columns just load the info.
            if (sfDataGridLoadsAll.Columns[e.DataColumn.Index].MappingName == "Status")
            {
                textBoxCurrentLocation.Text = "";
                List<String> stopStrings = new List<String>();
                // Builds strings for Stop1 through Stop12 from currentLoad.Load's string indexer,
                // joining address, date, time and time zone with '|'. With no load, or all four
                // fields blank, the string is "|||", which is empty once the pipes are removed, so
                // it is skipped.
                for (int i = 0; i < 12; i++)
                {
                    var str = $"{currentLoad?.Load?[$"Stop{i + 1}"]}|{currentLoad?.Load?[$"Stop{i + 1}_Date"]}|{currentLoad?.Load?[$"Stop{i + 1}_Time"]}|{currentLoad?.Load?[$"Stop{i + 1}_TimeZone"]}";
                    if (!string.IsNullOrWhiteSpace(str) && !string.IsNullOrWhiteSpace(str.Replace("|", "")))
                    {
                        stopStrings.Add(str);
                    }
                }
                // Each kept string was built with exactly three separators, so parts 0 to 3 exist
                // as long as no field itself contains '|'.
                var stopsList = stopStrings.Select(stopString => new { stopString, stopParts = stopString.Split('|').ToList() }).
                    Select(a => new { stAddress = a.stopParts[0], stDate = a.stopParts[1], stTime = a.stopParts[2], stTimeZone = a.stopParts[3] }).ToList();

                // The combo shows the stop address, and its SelectedValue yields that stop's time
                // zone.
                comboBoxSelectStop.DataSource = stopsList;
                comboBoxSelectStop.DisplayMember = "stAddress";
                comboBoxSelectStop.ValueMember = "stTimeZone";

                gradientLabel3.Text = "Load# " + loadNumber + " Broker Update";

                // The driver here comes from the loaded record's LoadDriver1, not from the clicked
                // cell.
                var driver = Helper.master_DriverList.Where(a => a.DriverNumber == currentLoad?.Load?.LoadDriver1).Select(a => a).FirstOrDefault();
                if (driver != null)
                {
                    var driverId = driver.ELD_DriverID_Number;
                    gradientLabel6.Text = $"{driver.CellPhone} {driver.FullName}";
                    gradientLabelDriverInfo.Text = $"{driver.CellPhone} {driver.FullName}";
                    // Calls KeepTruckingAPI synchronously with the driver's ELD ID, the API key
                    // and the current MC. The location box gets the first user's current location
                    // description, or null if any link in that chain is missing.
                    var driverCurrentLocation = BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.getKT_per_driver_CurrentLocation(driverId, Helper.API_Key, Helper.carrier.Item1);
                    if (driverCurrentLocation != null)
                    {
                        if (driverCurrentLocation?.users != null)
                        {
                            textBoxCurrentLocation.Text = driverCurrentLocation.users.FirstOrDefault()?.user?.current_location?.description;
                        }
                    }
                }
                // The panel opens even when no driver or location was found; in that case the
                // location box stays empty.
                gradientPanelExtLocationUpdates.Visible = true;
                gradientPanelExtLocationUpdates.BringToFront();
            }

        }
        /// <summary>
        /// Shows or hides all eight start-page controls together. The carrier switch hides them
        /// while it runs and shows them again in its finally block.
        /// </summary>
        private void showOrHideStartUpControls(bool show = true)
        {
            List<Control> controls_ = new List<Control>()
            {
                btnViewTrainingVideos,
                btnAddExpenseNow,
                lblCurrentTime,
                buttonAddBOLSorPODS,
                btnClockInAndOut,
                buttonOrderBy,
                buttonUpdateDocumentsNow,
                btnDirectory,
            };
            controls_.ForEach(a => a.Visible = show);
        }
        /// <summary>
        /// Handles leaving either carrier selector and switches the whole app to another motor
        /// carrier. The steps are: resolve the MC, confirm, load the new carrier in the background,
        /// rebind the UI, then start background refreshes.
        /// </summary>
        private async void carrierMC_Leave(object sender, EventArgs e)
        {
            string mc = "";
            Control controll = sender as Control;
            var carriers = carrierMC.DataSource as DataTable;
            // When fired from comboBoxCarrierData, the typed text, uppercased, is matched first as
            // a CarrierName prefix, then anywhere in the name. Quotes are doubled for the
            // DataTable expression. Example: "acme" tries "ACME%", then "%ACME%".
            if(controll!=null
                && controll.Name== "comboBoxCarrierData")
            {
                var MotorCarrier_ = comboBoxCarrierData.SelectedValue?.ToString()== string.Empty? comboBoxCarrierData.Text : comboBoxCarrierData.SelectedValue?.ToString();
                MotorCarrier_ = comboBoxCarrierData.Text.ToUpper();
                var result = carriers.Select("CarrierName LIKE '" + MotorCarrier_.Replace("'", "''") + "%'");
                if (result == null || result.Count() < 1)
                {
                    result = carriers.Select("CarrierName LIKE '%" + MotorCarrier_.Replace("'", "''") + "%'");
                }
                if (result != null && result.Count() > 0)
                {
                    // The first matching row's MC_Number is selected in both combos so they stay
                    // in step.
                    var mcNumber_ = result[0]["MC_Number"].ToString();
                    carrierMC.SelectedValue = mcNumber_;
                    comboBoxCarrierData.SelectedValue = mcNumber_;
                }
                else
                {
                    carrierMC.Text = "123";
                }
            }
            // This counter is a shared re-entrancy guard: a second entry while a switch is running
            // returns here without resetting it. Each path that finishes or reverts sets it back
            // to 0.
            changingCarrierRightNow++;
            if (changingCarrierRightNow > 1)
            {
                return;
            }
            // carrierMC.Text is displayed as "MC - Name", as set in the finally block, so the MC
            // is the text before the first space. Example: "123456 - ACME" gives "123456".
            mc = carrierMC.Text.Split(' ')[0].Trim();

            // A blank or unknown MC reverts both combos to the current carrier and ends the
            // switch.
            if (string.IsNullOrWhiteSpace(mc) || carriers.Select("MC_Number = '" + mc.Replace("'", "''") + "'").Count() < 1)
            {
                carrierMC.SelectedValue = Helper.carrier.Item1;
                comboBoxCarrierData.SelectedValue = Helper.carrier.Item1;
                changingCarrierRightNow = 0;
                return;
            }
            var option = "Click OK to close - OR - Cancel to disregard";
            // Any answer other than OK reverts both selectors and leaves the current carrier
            // loaded.
            DialogResult result__ = invoices.InputBox("Switching Carriers", $"Confirm that you are switching to another carrier?", ref option, 50, false);
            if (result__ != DialogResult.OK)
            {
                carrierMC.SelectedValue = Helper.carrier.Item1;
                comboBoxCarrierData.SelectedValue = Helper.carrier.Item1;
                changingCarrierRightNow = 0;
                return;
            }

            // Other open forms are closed before the carrier's data is replaced underneath them.
            CloseAllOtherThanMainOpenForms();

            var currentCarrier = Helper.carrier;
            var currentMasterLoads = Helper.master_Loads;

            var currentPendingStatementHolder = Helper.getPendingStatementsHolder;
            try
            {
                // && binds tighter than ||, so this reads: the MC exists in the carrier table, or
                // support mode is on and the MC is not blank.
                if ((!string.IsNullOrWhiteSpace(mc) && carriers.Select("MC_Number = '" + mc + "'").Count() > 0) || Helper._support_ && !string.IsNullOrWhiteSpace(mc))
                {
                    var labelText = "Switching To MC\n" + mc + "\nPlease wait...";
                    var carrierRow = carriers.Select("MC_Number = '" + mc + "'").FirstOrDefault();
                    if (carrierRow != null && carrierRow["CarrierName"] != null)
                    {
                        // Ampersands are doubled so the label shows a literal & instead of
                        // treating it as a mnemonic prefix.
                        labelText = "Switching To Carrier\n" + carrierRow["CarrierName"].ToString().Replace("&", "&&") + "\nPlease wait...";
                    }
                    labelSwitchingMCs.Text = labelText;
                    // Centers the controls on panelLogin. Example: a panel 800 wide and a label
                    // 200 wide gives Left = 400 - 100 = 300.
                    labelELNEBEXStartUpPage.Left = panelLogin.Width / 2 - labelELNEBEXStartUpPage.Width / 2;
                    labelSwitchingMCs.Left = panelLogin.Width / 2 - labelSwitchingMCs.Width / 2;

                    labelSwitchingMCs.Top = panelLogin.Height / 2 - labelSwitchingMCs.Height / 2;
                    labelSwitchingMCs.TextAlign = ContentAlignment.MiddleCenter;
                    labelSwitchingMCs.Visible = true;

                    panelSwitchFailure.Left = panelLogin.Width / 2 - panelSwitchFailure.Width / 2;
                    panelSwitchFailure.Top = panelLogin.Height / 2 - panelSwitchFailure.Height / 2;
                    panelSwitchFailure.Visible = false;

                    panelBaseLogin.Visible = false;

                    panelLogin.Visible = true;
                    panelLogin.BringToFront();
                    showOrHideStartUpControls(false);

                    // The selector is disabled during the switch and re-enabled in the finally
                    // block.
                    carrierMC.Enabled = false;
                    table_starter();

                    if (!Helper._support_)
                    {
                        // The chosen MC is saved through protectFiles only outside support mode.
                        protectFiles.mcSave(mc);
                    }


                    // Loading runs on a BackgroundWorker while the loop below pumps messages, so
                    // the UI keeps repainting but this method does not continue until loading
                    // ends. Pumped messages can raise this handler again, and the counter above
                    // turns that call away. switchToMC runs from the completed event.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (s, ev) =>
                    {
                        Files.file_server = new Files.FileServer()
                        {
                            server_name = Helper.setupFileServerNew,
                            server_userName = Helper.setupFileUserNew,
                            server_password = Helper.setupFilePassNew
                        };

                        // Errors from loading the carrier are swallowed, so the completed event
                        // and switchToMC still run.
                        try
                        {
                            Helper.get_carrier(mc);
                            Helper.get_loads();
                            Helper.carrierPackage = new List<string> { "Standard" };
                        }
                        catch
                        {
                        }
                    };
                    bw.RunWorkerCompleted += (s, ev) =>
                    {
                        switchToMC(mc, "");
                    };
                    bw.RunWorkerAsync();

                    while (bw.IsBusy)
                        Application.DoEvents();

                }
                else
                {
                    // Otherwise the handler runs again with carrierMC as the sender.
                    carrierMC_Leave(carrierMC, null);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs whether or not the switch succeeded. It reloads Helper.carrier.Item1,
                // whichever carrier is current after the attempt, rebinds the loads grid, resets
                // the filter and title, and restores the login panels.
                Files.file_server = new Files.FileServer()
                {
                    server_name = Helper.setupFileServerNew,
                    server_userName = Helper.setupFileUserNew,
                    server_password = Helper.setupFilePassNew
                };

                Helper.get_carrier(Helper.carrier.Item1);

                Helper.carrierPackage = new List<string> { "Standard" };

                dgvLoadsAll.DataSource = Helper.master_Loads;
                carrierMC.Text = Helper.carrier.Item1 + " - " + Helper.carrier.Item7;
                cmbShowFilteredLoadsSearchItem.Text = "";
                // This always shows "$ 0.00 (0)" as the reset filter summary.
                lblReportFilterStats.Text = $"$ {0:#,##0.00} ({0})";

                updatePendingLabelsAndButtons();
                string load = "";
                this.Text = "ELNEBEX Version " + Helper.version_ + " : " + Helper.carrier.Item7 + " : MC : " + Helper.carrier.Item1 + " : ELNEBEX User : " + Helper.user_Name + " : Load : " + load;
                showOrHideStartUpControls(true);

                carrierMC.Enabled = true;
                panelLogin.SendToBack();
                labelSwitchingMCs.Visible = false;
                panelBaseLogin.Visible = true;
                panelLogin.Visible = false;
                // The master-table refresh starts in the background and is not awaited.
                Task.Factory.StartNew(() =>
                {
                    Helper.get_all_master_tables_updated();
                });
            }
            // The server time is fetched on a worker with message pumping, so it is finished
            // before the steps below run.
            BackgroundWorker serverTimeWorker = new BackgroundWorker();
            serverTimeWorker.DoWork += (s, ee) =>
            {
                Helper.get_Now_CST_fromDB();
            };
            serverTimeWorker.RunWorkerCompleted += (s, ee) =>
            {
            };
            serverTimeWorker.RunWorkerAsync();

            while (serverTimeWorker.IsBusy)
                Application.DoEvents();



            // The guard is cleared only after the finally block and the server-time fetch have
            // both finished.
            changingCarrierRightNow = 0;
            // still_authorized changes only when a tblAuthorizedMC row exists for the MC; with no
            // row it keeps its previous value. The overdue amount is refreshed on the same
            // background task.
            Task.Factory.StartNew(() =>
            {
                var AuthorizedMC = getData.get_dt("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "'");
                if (AuthorizedMC.Rows.Count > 0)
                {
                    if (AuthorizedMC.Rows[0]["MC_Status"].ToString() == "Authorized")
                    {
                        still_authorized = true;
                    }
                    else
                    {
                        still_authorized = false;
                    }
                }
                CustomerTransactions.AmountOverDue();
            });
            // Company folders and files are set up only outside support mode, matching the mcSave
            // rule above.
            if (!Helper._support_)
            {
                Task.Factory.StartNew(() =>
                {
                    company.setupFolders();
                    company.setupFiles();
                });
            }

            runIndexDisplayForMainLoadDisplay();


            Task.Factory.StartNew(() =>
            {
                Files.EnsureFileUpload(Helper.carrier.Item1, Dept.LOAD_DOCUMENTS);
            });

            // When carrier Item3 is longer than 10 characters and the log-events file does not
            // exist yet, logs are fetched in the background. The range covers the full tax year,
            // from taxYear-01-01 to taxYear-12-31.
            if (Helper.carrier.Item3.Length > 10
                && !File.Exists(frm1099.LogEventsFile))
            {
                Task.Factory.StartNew(() =>
                {
                    frm1099.master_LogEvents = get_Driver_Logs.getLogEventsForDateRange(frm1099.taxYear + "-01-01", frm1099.taxYear + "-12-31", "");
                });
            }

            GreetingMessage();


            // This try only covers starting the task; an exception thrown inside the task stays in
            // the task.
            try
            {
                Task.Factory.StartNew(() =>
                {
                    BusinessLogic.Safety.Safety.getDataSetNow("", Helper.carrier.Item1, "");
                });
            }
            catch
            {
            }
            
            // With no trucks on file, trucks and trailers are requested from FMCSA SAFER for the
            // current MC. .Result blocks a thread-pool thread rather than the UI thread.
            if (Helper.master_Trucks.Rows.Count < 1)
            {
                List<VehicleInfo> vehicleList = new List<VehicleInfo>();
                try
                {
                    Task.Run(() =>
                    {
                        vehicleList = Safety.SetupTrucksAndTrailersFromFMCSA_Safer("", Helper.carrier.Item1).Result;

                    });


                }
                catch
                {
                }
            }

            Task.Factory.StartNew(()=>
            {
                Helper.UpdateLoadLastDeliveryAddress();
            });

            // New messages are fetched on the thread pool. The handler resumes on the UI context
            // after the await, before resetting currentIndex.
            await Task.Run(() => GetNewMessages());

            this.Invoke(new Action(() =>
            {
            }));
            currentIndex = -1;
        }


        /// <summary>
        /// Uses the first entry returned by last_running_balance as the current balance and stores
        /// it in CustomerTransactions.CurrentBalance. The first "1001 - Fee Charged" entry's Amount
        /// goes to lastAccountCharge, or 0 if there is none. A null or empty result returns 0 and
        /// leaves both static fields unchanged.
        /// </summary>
        private double AmountOverDue()
        {
            double overdue = 0;
            var allMCbalanes = CustomerTransactions.last_running_balance("", Helper.carrier.Item1);
            if (allMCbalanes != null)
            {
                if (allMCbalanes.Count > 0)
                {
                    var overdue_ = allMCbalanes.FirstOrDefault();
                    overdue = overdue_ != null ? overdue_.RunningBalance : 0;
                    var accountCharge = allMCbalanes.Where(a => a.ChartOfAccount == "1001 - Fee Charged").Select(a => a).FirstOrDefault();
                    CustomerTransactions.lastAccountCharge = accountCharge != null ? accountCharge.Amount : 0;
                    CustomerTransactions.CurrentBalance = overdue;
                }
            }
            return overdue;
        }
    }
}
