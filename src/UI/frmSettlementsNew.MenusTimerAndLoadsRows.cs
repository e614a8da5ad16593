/*
 * Keeps the settlement screen's on-screen state current and routes its menu commands. Each timer
 * tick first acts on pending refresh flags for the driver, dispatcher and owner tabs. It does so
 * by emptying the expense grid and re-running that tab's get-settlement button handler. It then
 * types a hint label letter by letter above whichever grid on the active tab holds focus,
 * recolours the add-expense buttons, and counts down the not-yet-factored label. That label's text
 * and countdown are set by the driver loads grid's RowEnter handler, at the mouse position kept by
 * the grid's mouse handlers. Most menu items forward to existing button handlers; the log book
 * item gathers data on a background worker and opens the analysis form once that work succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.settlements;
using Newtonsoft.Json;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : Syncfusion.Windows.Forms.MetroForm
    {





        /// <summary>
        /// Each tick runs four sections in a fixed order: pending reloads, the typed hint label for
        /// the active tab, add-expense button colours, and the not-yet-factored countdown. A reload
        /// in the first section can change which grid has focus before the hint label is chosen.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            #region Driver Settlement Control

            // The flag is cleared only inside this block, so while the driver box is blank a
            // requested reload stays pending until a driver is entered.
            if (refreshDriverSettlement && !string.IsNullOrWhiteSpace(txtSettleDriver2.Text))
            {
                // The finally block clears the flag even when the reload throws, so a failing
                // reload is not repeated on every tick; the exception still leaves the tick
                // handler.
                try
                {
                    // Remembers the row to return to: the row of the first selected cell,
                    // otherwise the last row, otherwise 0. With 5 rows and nothing selected this
                    // gives 4.
                    int currRow = driverSettleExpenses.SelectedCells != null && driverSettleExpenses.SelectedCells.Count > 0 ? driverSettleExpenses.SelectedCells[0].RowIndex :
                                  driverSettleExpenses.Rows.Count > 0 ? driverSettleExpenses.Rows.Count - 1 : 0;

                    // Emptying the grid first means that, if the handler below assigns no new
                    // list, the grid shows no rows rather than the old ones, and the cast below
                    // finds this empty list.
                    driverSettleExpenses.DataSource = new List<newSettleDriver.driverSettleExpenses>();

                    // The button handler is reused with null event arguments; it is expected to
                    // fill the grid with a List of driverSettleExpenses, since the cast below
                    // gives null for any other type.
                    this.btnGetSettlementDriver_Click(this.btnGetSettlementDriver, null);

                    var tempDataSource = driverSettleExpenses.DataSource as List<newSettleDriver.driverSettleExpenses>;
                    // The refreshed list may be shorter than before. Only reuse the remembered row
                    // when it still exists; otherwise fall back to the last row, when there is one.
                    if (tempDataSource != null && tempDataSource.Count > currRow)
                    {
                        // Making a cell in the "Select" column current moves the grid back to the
                        // remembered row. If row 7 was selected and 10 rows come back, row 7 is
                        // restored; with only 6 rows, row 5 becomes current.
                        driverSettleExpenses.CurrentCell = driverSettleExpenses["Select", currRow];
                    }
                    else if (tempDataSource.Count > 0)
                    {
                        driverSettleExpenses.CurrentCell = driverSettleExpenses["Select", tempDataSource.Count - 1];
                    }
                }
                finally
                {
                    refreshDriverSettlement = false;
                }

            }

            #endregion

            #region Dispatcher Settlement Control

            // The dispatcher reload follows the same flag-and-finally pattern as the driver one
            // but does not restore the previous row.
            if (refreshDispatcherSettlement && !string.IsNullOrWhiteSpace(txtSettleDispatcher.Text))
            {
                try
                {
                    dispatcherSettleExpenses.DataSource = new List<newSettleDispatcher.dispatcherSettleExpenses>();

                    this.btnGetSettlementDispatcher_Click(this.btnGetSettlementDispatcher, null);
                }
                finally
                {
                    refreshDispatcherSettlement = false;
                }

            }

            #endregion

            #region Owner Settlement Control

            // The owner reload mirrors the dispatcher one: it runs only with an owner entered and
            // clears its flag even on failure.
            if (refreshOwnerSettlement && !string.IsNullOrWhiteSpace(txtSettleOwner.Text))
            {
                try
                {
                    ownerSettleExpenses.DataSource = new List<newSettleOwner.ownerSettleExpenses>();

                    this.btnGetSettlementOwner_Click(this.btnGetSettlementOwner, null);

                }
                finally
                {
                    refreshOwnerSettlement = false;
                }

            }





            #endregion



            #region On Screen Messages

            // Only one branch runs per tick, picked by which loads grid is visible and which tab
            // is selected.
            if (driverSettleLoads.Visible && tabControlSettlementsNew.SelectedTab == tabPageDriverSettlement)
            {

                var lblDisplay = lblDriverLoadsMessage;
                lblDisplay.ForeColor = Color.Yellow;
                lblDisplay.BringToFront();
                var tabPage = tabPageDriverSettlement;

                // The default spot is 4 pixels below and 100 to the right of
                // dispatcherSettleLoads' top-left corner; it is used when none of the grids below
                // holds focus.
                int labelTop = dispatcherSettleLoads.Top + 4;
                int labelLeft = dispatcherSettleLoads.Left + 100;
                // The truck count decides the plural: with 1 row the text reads "Truck Driven By
                // Driver", with 0 or 2 and more it reads "Trucks Driven By Driver".
                int rows = dgvTrucksInvolved.Rows.Count;

                var message = "Loads available for settlement are displayed below";
                // Grids are tested in this order and the first that contains focus wins;
                // ContainsFocus is also true when an editing control inside the grid has focus.
                if (driverSettleExpenses.ContainsFocus)
                {
                    message = "Expenses available for settlement are displayed below";
                    labelTop = driverSettleExpenses.Top + 4;
                    labelLeft = driverSettleExpenses.Left + 100;
                }
                else if (driverSettleRecurringExpenses.ContainsFocus)
                {
                    message = "Recurring expenses are displayed below";
                    labelTop = driverSettleRecurringExpenses.Top + 4;
                    labelLeft = driverSettleRecurringExpenses.Left + 50;
                }
                else if (driverSettleNotes.ContainsFocus)
                {
                    message = "Settlement notes are displayed below";
                    labelTop = driverSettleNotes.Top + 4;
                    labelLeft = driverSettleNotes.Left + 50;

                }
                else if (driverSettleFuelCards.ContainsFocus)
                {
                    message = "Driver Fuel Cards";
                    labelTop = driverSettleFuelCards.Top + 4;
                    labelLeft = driverSettleFuelCards.Left + 5;
                }
                else if (driverSettleStatements.ContainsFocus)
                {
                    message = "Prior Settlements";
                    labelTop = driverSettleStatements.Top + 4;
                    labelLeft = driverSettleStatements.Left + 5;
                }
                else if (dgvDriverSettleSummary.ContainsFocus)
                {
                    message = "Income/Expense Summary";
                    labelTop = dgvDriverSettleSummary.Top + 4;
                    labelLeft = dgvDriverSettleSummary.Left + 5;
                }
                else if (dgvTrucksInvolved.ContainsFocus)
                {
                    message = "Truck" + (rows == 1 ? "" : "s") + " Driven By Driver";
                    labelTop = dgvTrucksInvolved.Top+4;
                    labelLeft = dgvTrucksInvolved.Left +5;
                }

                // The label takes the loads grid's header colour so it blends with the grid header
                // it sits on.
                lblDisplay.BackColor = driverSettleLoads.ColumnHeadersDefaultCellStyle.BackColor;
                // The label text is compared with the same-length start of the wanted message. A
                // mismatch means the focused grid changed, so typing restarts from empty. If the
                // label shows "Loads av" and the message is now "Expenses available…", "Expenses"
                // differs and the label is reset.
                if (message.Substring(0, (lblDisplay.Text.Length > message.Length ? message.Length : lblDisplay.Text.Length)) != lblDisplay.Text)
                {
                    // The counter is a single field shared by the driver, dispatcher and owner
                    // branches.
                    DriverLoadsMessageCounter = 0;
                    lblDisplay.Text = "";
                    lblDisplay.Visible = true;
                }
                // Once the whole message is typed and still visible, the worker sleeps 1.5 seconds
                // off the UI thread while DoEvents keeps the form painting. Its completed handler
                // then hides the label. Later ticks find the label hidden and skip this wait, so
                // the message stays hidden until a focus change resets it.
                if(message == lblDisplay.Text && lblDisplay.Visible == true)
                {
                    var bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += (s, ee)=> 
                    {
                        Thread.Sleep(1500);
                    };
                    bw.RunWorkerCompleted += (s, ee) =>
                    {
                        lblDisplay.Visible = false;
                    };
                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                // Position is updated every tick, so the label follows focus to the next grid
                // while it is typed.
                lblDisplay.Top = labelTop;
                lblDisplay.Left = labelLeft;
                // Adds one character per tick; "Prior Settlements" (17 characters) takes 17 ticks
                // to appear in full, after which the full text is returned unchanged.
                lblDisplay.Text = type_letters_out(out DriverLoadsMessageCounter, message, DriverLoadsMessageCounter, false);

                // Clears row highlighting in every other grid placed directly on the tab page,
                // leaving only the focused grid selected; grids nested in other containers are not
                // reached by Controls.
                foreach(var control in tabPage.Controls.OfType<DataGridView>())
                {
                    if (!control.ContainsFocus) { control.ClearSelection(); }
                }
            }
            else if (dispatcherSettleLoads.Visible && tabControlSettlementsNew.SelectedTab == tabPageDispatcherSettlement)
            {

                // Works like the driver branch with fewer grids, and it shares the same character
                // counter.
                var lblDisplay = lblDispatcherLoadsMessage;

                lblDisplay.ForeColor = Color.Yellow;
                lblDisplay.BringToFront();

                int labelTop = dispatcherSettleLoads.Top + 4;
                int labelLeft = dispatcherSettleLoads.Left + 100;

                var message = "Loads available for settlement are displayed below";
                if (dispatcherSettleExpenses.ContainsFocus)
                {
                    message = "Expenses available for settlement are displayed below";
                    labelTop = dispatcherSettleExpenses.Top + 4;
                    labelLeft = dispatcherSettleExpenses.Left + 100;
                }
                else if (dispatcherSettleStatements.ContainsFocus)
                {
                    message = "Prior Settlements";
                    labelTop = dispatcherSettleStatements.Top + 4;
                    labelLeft = dispatcherSettleStatements.Left + 5;
                }


                // Matches the dispatcher loads grid header colour, as the driver branch does for
                // its own grid.
                lblDisplay.BackColor = dispatcherSettleLoads.ColumnHeadersDefaultCellStyle.BackColor;


                // Same prefix test as the driver branch; a change of focused grid restarts typing
                // from the first character.
                if (message.Substring(0, (lblDisplay.Text.Length > message.Length ? message.Length : lblDisplay.Text.Length)) != lblDisplay.Text)
                {
                    DriverLoadsMessageCounter = 0;
                    lblDisplay.Text = "";
                    lblDisplay.Visible = true;
                }

                // Holds the fully typed message for 1.5 seconds and then hides it, as in the
                // driver branch.
                if (message == lblDisplay.Text && lblDisplay.Visible == true)
                {
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += (s, ee) =>
                    {
                        Thread.Sleep(1500);
                    };
                    bw.RunWorkerCompleted += (s, ee) =>
                    {
                        lblDisplay.Visible = false;
                    };
                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }

                lblDisplay.Top = labelTop;
                lblDisplay.Left = labelLeft;

                // The dispatcher label is advanced with the same counter the driver branch uses.
                lblDisplay.Text = type_letters_out(out DriverLoadsMessageCounter, message, DriverLoadsMessageCounter, false);

                foreach (var control in tabPageDispatcherSettlement.Controls.OfType<DataGridView>())
                {
                    if (!control.ContainsFocus) { control.ClearSelection(); }
                }

            }
            else if (ownerSettleLoads.Visible && tabControlSettlementsNew.SelectedTab == tabPageOwnerSettlement)
            {
                try
                {
                    // The availability banner is typed with its own counter, str_counter,
                    // independent of the hint label; any exception here is swallowed so the hint
                    // label below still updates.
                    lblWhenOwnerSettlementIsAvailable.Text = type_letters_out(out str_counter, ownerMessages, str_counter, false);
                }
                catch { }
                

                var lblDisplay = lblOwnerLoadsMessage;
                lblDisplay.ForeColor = Color.Yellow;
                lblDisplay.BringToFront();
                var tabPage = tabPageOwnerSettlement;
                int labelTop = ownerSettleLoads.Top + 4;
                int labelLeft = ownerSettleLoads.Left + 100;

                var message = "Loads available for settlement are displayed below";
                if (ownerSettleExpenses.ContainsFocus)
                {
                    message = "Expenses available for settlement are displayed below";
                    labelTop = ownerSettleExpenses.Top + 4;
                    labelLeft = ownerSettleExpenses.Left + 100;
                }
                else if (ownerSettleStatements.ContainsFocus)
                {
                    message = "Prior Settlements";
                    labelTop = ownerSettleStatements.Top + 4;
                    labelLeft = ownerSettleStatements.Left + 5;
                }

                lblDisplay.BackColor = ownerSettleLoads.ColumnHeadersDefaultCellStyle.BackColor;

                // Same reset-on-change test as the other branches, using the shared counter.
                if(message.Substring(0, (lblDisplay.Text.Length > message.Length ? message.Length : lblDisplay.Text.Length)) != lblDisplay.Text)
                {
                    DriverLoadsMessageCounter = 0;
                    lblDisplay.Text = "";
                    lblDisplay.Visible = true;
                }

                // The full message is held for 1.5 seconds and then hidden, as on the other tabs.
                if (message == lblDisplay.Text && lblDisplay.Visible == true)
                {
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += (s, ee) =>
                    {
                        Thread.Sleep(1500);
                    };
                    bw.RunWorkerCompleted += (s, ee) =>
                    {
                        lblDisplay.Visible = false;
                    };
                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }


                lblDisplay.Top = labelTop;
                lblDisplay.Left = labelLeft;

                // Advances the owner hint by one character, then clears selection in the tab's
                // other direct-child grids.
                lblDisplay.Text = type_letters_out(out DriverLoadsMessageCounter, message, DriverLoadsMessageCounter, false);
                foreach (var control in tabPage.Controls.OfType<DataGridView>())
                {
                    if (!control.ContainsFocus) { control.ClearSelection(); }
                }
            }

            #endregion

            #region Add Expense Buttons change style

            // Each add-expense button turns yellow on dark red while its expense grid has focus
            // and goes back to the app colours otherwise; this runs on every tick whatever tab is
            // shown.
            if (driverSettleExpenses.ContainsFocus)
            {
                btnAddNewExpense.BackColor = Color.Yellow;
                btnAddNewExpense.ForeColor = Color.DarkRed;
            }
            else
            {
                btnAddNewExpense.BackColor = appColors.lightNavy2;
                btnAddNewExpense.ForeColor = appColors.lightLightGrayText;
            }


            if (dispatcherSettleExpenses.ContainsFocus)
            {
                btnAddNewExpenseDispatcher.BackColor = Color.Yellow;
                btnAddNewExpenseDispatcher.ForeColor = Color.DarkRed;
            }
            else
            {
                btnAddNewExpenseDispatcher.BackColor = appColors.lightNavy2;
                btnAddNewExpenseDispatcher.ForeColor = appColors.lightLightGrayText;
            }


            if (ownerSettleExpenses.ContainsFocus)
            {
                btnAddNewExpenseOwner.BackColor = Color.Yellow;
                btnAddNewExpenseOwner.ForeColor = Color.DarkRed;
            }
            else
            {
                btnAddNewExpenseOwner.BackColor = appColors.lightNavy2;
                btnAddNewExpenseOwner.ForeColor = appColors.lightLightGrayText;
            }

            #endregion

            // RowEnter sets the countdown to 1500 and each tick subtracts 100, so the label is
            // forced visible for 15 ticks. After that it is hidden once, only if still visible.
            if(waitDisplayTimeForLabelNotYetFactored > 0)
            {
                labelNotYetFactored.Visible = true;
                waitDisplayTimeForLabelNotYetFactored -= 100;
            }
            else if(waitDisplayTimeForLabelNotYetFactored < 1 && labelNotYetFactored.Visible) 
            {
                labelNotYetFactored.Visible = false;
            }



        }


        /// <summary>
        /// Returns the first counterHolder + 1 characters and writes the advanced count to
        /// _counter. Callers pass the same field in both places: the old value goes in and the new
        /// one comes out. For "Truck" with counter 2 it returns "Tru" and sets 3. Once the counter
        /// reaches the length it returns the whole text. With continuous_loop set, the counter is
        /// then reset to 0 so the next call starts over. An empty message is returned as is.
        /// </summary>
        private string type_letters_out(out int _counter, string wholeMessage, int counterHolder, bool continuous_loop = false)
        {
            string typed = wholeMessage;

            _counter = counterHolder;


            if (_counter < wholeMessage.Length)
            {
                typed = wholeMessage.Substring(0, _counter + 1);
                _counter = _counter + 1;
            }

            if (_counter >= wholeMessage.Length)
            {
                if (continuous_loop)
                {
                    _counter = 0;
                }
            }
            return typed;
        }

        /// <summary>
        /// Does nothing unless the driver tab is selected and its loads grid is visible.
        /// </summary>
        private void viewDraftSettlementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlSettlementsNew.SelectedTab == tabPageDriverSettlement && driverSettleLoads.Visible)
            {
                this.btnDriverSettlementView_Click(this.btnDriverSettlementView, null);
            }
        }

        /// <summary>
        /// Deletion is forwarded to the driver delete button handler only when the driver tab shows
        /// its loads grid.
        /// </summary>
        private void deleteSelectedSettlementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlSettlementsNew.SelectedTab == tabPageDriverSettlement && driverSettleLoads.Visible)
            {
                this.btnDriverSettleDelete2_Click(this.btnDriverSettleDelete2, null);
            }

        }

        /// <summary>
        /// With the loads grid visible the add-expense button handler is reused. Otherwise the add
        /// form is opened directly with a driver expense preset, after the static refresh flag is
        /// cleared so the timer does not reload the driver settlement. Three beeps then sound.
        /// </summary>
        private void addNewExpenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlSettlementsNew.SelectedTab == tabPageDriverSettlement)
            {
                if (driverSettleLoads.Visible)
                {
                    this.btnAddNewExpense_Click(this.btnAddNewExpense, null);
                }
                else
                {
                    frmSettlementsNew.refreshDriverSettlement = false;
                    frmSettlementsNew.isDriverSettlement = false;
                    // The expense template reaches the add form through a static field that is set
                    // before the form is created.
                    frmAddExpenseNew.incomingExpense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver() { ExpOwnerDepartment = "Driver Expense" };

                    new frmAddExpenseNew(null).Show();

                    for (int i = 0; i < 3; i++) { Console.Beep(); }
                }
            }
        }

        private void recurringExpensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The recurring expenses form opens non-modally and stays on top of other windows.
            var frmTemp = new frmRecurringExpensesNew() { TopMost = true };
            frmTemp.Show();
        }

        /// <summary>
        /// Runs only when a driver is selected for settlement; the number is copied to a local so
        /// the worker uses the value from the time of the click.
        /// </summary>
        private void logBookAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!string.IsNullOrWhiteSpace(driver_SelectedForSettlement))
            {
                var driver_driver = driver_SelectedForSettlement;
                System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                bw.DoWork += (s, ee) =>
                {
                    // The log window is the 14 days ending today. The dash-separated strings are
                    // the ones passed to the log request.
                    DateTime dateTimeNow = DateTime.Today;
                    DateTime end_date = dateTimeNow.AddDays(0);
                    DateTime start_date = dateTimeNow.AddDays(-14);

                    string start_date_string = start_date.ToString("yyyy-MM-dd");
                    string end_date_string = end_date.ToString("yyyy-MM-dd");
                    string start_date_dvi = start_date.ToString("yyyyMMdd");
                    string end_date_dvi = end_date.ToString("yyyyMMdd");


                    string driverNumber = driver_driver;
                    // Page 10 and 100 items per page are passed as the paging values of the log
                    // request.
                    double DEFAULT_PAGE = 10;
                    double DEFAULT_PER_PAGE = 100;
                    string truckNumber = "";

                    // Each cached table is reloaded when it has no columns or holds no row for the
                    // current carrier, so changing carrier fetches fresh drivers, trucks and
                    // loads.
                    if (Helper.driversLoc.Columns.Count < 1 || Helper.driversLoc.Select("MC_Number = '" + Helper.carrier.Item1 + "'").Count() < 1)
                    {
                        Helper.driversLoc = (new ELNEBEX.DataAccess.getData.getDataInputs("Drivers", null, "").OutPutTable);
                    }
                    if (Helper.trucksLoc.Columns.Count < 1 || Helper.trucksLoc.Select("TrMC = '" + Helper.carrier.Item1 + "'").Count() < 1)
                    {
                        Helper.trucksLoc = (new ELNEBEX.DataAccess.getData.getDataInputs("Trucks", null, "").OutPutTable);
                    }
                    if (Helper.loadsLoc.Columns.Count < 1 || Helper.loadsLoc.Select("LoadThisCo = '" + Helper.carrier.Item1 + "'").Count() < 1)
                    {
                        Helper.loadsLoc = (new ELNEBEX.DataAccess.getData.getDataInputs("Loads", null, "").OutPutTable);
                    }

                    // Sorting by LoadDate descending makes the driver's most recent assigned load
                    // first; its truck is used. If the driver has no such load, the truck number
                    // stays empty.
                    var driverLoads = Helper.loadsLoc.Select("LoadDriver1 = '" + driverNumber + "' AND NOT LoadTruck = 'UNASSIGNED'", "LoadDate DESC"); //newer loads first

                    if(driverLoads.Count() > 0)
                    {
                        truckNumber = driverLoads[0]["LoadTruck"].ToString();
                    }


                    var current_IDs = BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.getELD_ID(driver_driver, truckNumber);

                    // Returning without setting Result leaves it null, and the completed handler
                    // then opens no form.
                    if (string.IsNullOrWhiteSpace(current_IDs.driver_id)) { return; }

                    // The analysis form receives its inputs through static fields, which are set
                    // here on the worker thread before the form is created.
                    frmLogBook_Analysis.eld_driverID = current_IDs.driver_id;
                    frmLogBook_Analysis.eld_truckID = current_IDs.truck_id;



                    if (string.IsNullOrWhiteSpace(current_IDs.driver_id) && string.IsNullOrWhiteSpace(current_IDs.truck_id)) { return; }
                    var tempDrivers = Helper.driversLoc.Select("DriverNumber = '" + driverNumber + "'");
                    

                    
                    if (tempDrivers.Count() > 0)
                    {
                        var tempDriver1 = tempDrivers[0]; string driverName = tempDriver1["FullName"].ToString(); var phone = BusinessLogic.formats.format.phoneFormat(tempDriver1["CellPhone"].ToString());
                    }
                    var drLogs = BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI.get_logDataETC(driverNumber, truckNumber, start_date_string, end_date_string, DEFAULT_PAGE, DEFAULT_PER_PAGE);

                    // No logs or a pagination total below 1 ends the work with no result, so no
                    // analysis form opens.
                    if (drLogs == null || drLogs.logs == null || drLogs.logs.pagination == null || drLogs.logs.pagination.total < 1) { return; }

                    frmLogBook_Analysis.drLogs = drLogs;
                    // Current location and remaining hours are worked out from the fetched logs
                    // together with the cached drivers, trucks and loads.
                    frmLogBook_Analysis.locationInfo = BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.getCurrentLocationAndHours(new BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.one_driver_location_inputs()
                    {
                        driverNumber_ELNEBEX = driverNumber,
                        truckNumber_ELNEBEX = truckNumber,
                        drivers = drLogs.driver_location,
                        vehicles = drLogs.vehicle_location,
                        trucks_ELNEBEX = Helper.trucksLoc,
                        driversELNEBEX = Helper.driversLoc,
                        loads = Helper.loadsLoc,
                        logs = drLogs.logs,
                        times = drLogs.available_time,
                        faults = drLogs.fault_codes
                    }, "");
                    // A bool result marks success; the completed handler checks for it before
                    // showing the form.
                    ee.Result = true;
                };
                // The form is created in the completed handler, which runs on the UI thread, not
                // in DoWork, and only when DoWork ran to its end without an error.
                bw.RunWorkerCompleted += (s, ee) =>
                {
                    if (ee.Error != null || !(ee.Result is bool)) { return; }
                    frmLogBook_Analysis.driverNumber = driver_driver;
                    frmLogBook_Analysis frmTemp = new frmLogBook_Analysis();
                    frmTemp.Show();
                };
                bw.RunWorkerAsync();
                // The click handler waits here while DoEvents keeps the form responsive during the
                // remote calls.
                while (bw.IsBusy)
                {
                    Application.DoEvents();
                }


            }


        }



        /// <summary>
        /// Finalizing and emailing share one routine and differ only in the mode string passed.
        /// </summary>
        private void finalizeSettlementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            driverEmailOrFinalize("Finalized");
        }

        private void emailDraftSettlementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            driverEmailOrFinalize("Email");
        }

        private void addOrViewNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Notes are filed under the driver final settlement documents department for the
            // selected driver.
            var driverNumber = driver_SelectedForSettlement;
            var dept = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
            DataTable table = new DataTable();
            // Without a loaded settlement or notes, the notes window gets an empty table rather
            // than null.
            if (driverSettle != null && driverSettle.Notes != null)
            {
                table = Helper.CreateDataTable(driverSettle.Notes);
            }

            ELNEBEX.BusinessLogic.Notes.enterNotes.displayNotesStatic(dept, driverNumber, table, "", "");
        }

        private void updateFuelTransactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is dimmed only briefly, because the upload form opens non-modally and
            // opacity is restored at once.
            this.Opacity = 0.7;
            // Both static department settings are set to "Fuel Transactions" before the upload
            // form is created.
            ELNEBEX.UI.frmUploadSpreadsheetNew.dept = "Fuel Transactions";
            ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.SPREADSHEET_DEPT_SELECTED = "Fuel Transactions";
            var frmTemp = new frmUploadSpreadsheetNew();
            frmTemp.Show();
            frmTemp.BringToFront();
            this.Opacity = 1;
        }

        private void buttonAddFuelTransactions_Click(object sender, EventArgs e)
        {
            // The button reuses the menu item's handler so both paths open the same upload form.
            updateFuelTransactionsToolStripMenuItem_Click(updateFuelTransactionsToolStripMenuItem, null);
        }



        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void driverSettleLoads_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells (index -1) are skipped, and so is the case where the not-yet-factored
            // grid holds no table or no rows.
            var dt = dgvLoadsNotYetFactored.DataSource as DataTable;
            if (dt != null && dt.Rows.Count > 0 && e.RowIndex>-1 && e.ColumnIndex>-1)
            {
                labelNotYetFactored.BackColor = Color.Yellow;
                try
                {
                    // Finds the entered row's load in the not-yet-factored table by Load_Number.
                    var loadnumber = driverSettleLoads["Load_Number", e.RowIndex].Value.ToString();
                    var loadRows = dt.Select("Load_Number = '" + loadnumber + "'");

                    if (loadRows.Count()>0)
                    {
                        double factoredAmount, factoredReceipt, directBilled, brokerPaid;

                        // Null or non-numeric values count as 0, so a blank FactoredReceipt is
                        // treated as no receipt.
                        factoredAmount = double.TryParse(loadRows[0]["FactoredAmount"].ToString(), out  factoredAmount) ? factoredAmount : 0;
                        factoredReceipt = double.TryParse(loadRows[0]["FactoredReceipt"].ToString(), out  factoredReceipt) ? factoredReceipt : 0;
                        directBilled = double.TryParse(loadRows[0]["DirectBilled"].ToString(), out  directBilled) ? directBilled : 0;
                        brokerPaid = double.TryParse(loadRows[0]["BrokerPaid"].ToString(), out  brokerPaid) ? brokerPaid : 0;
                        var donotfactor = loadRows[0]["doNotFactor"].ToString();


                        // The first matching case sets the text: no invoice number; factored with
                        // no receipt yet; nothing factored and doNotFactor blank; doNotFactor set
                        // with no direct billing or broker payment; direct billed without broker
                        // payment. For example, FactoredAmount 500 with receipt 0 gives "Factoring
                        // Payment Not Yet Updated".
                        if (string.IsNullOrWhiteSpace(loadRows[0]["LoadInvoiceNumber"].ToString()))
                        {
                            labelNotYetFactored.Text = "Load Not Yet Invoiced";
                        }
                        else if (factoredAmount>0 && factoredReceipt == 0)
                        {
                            labelNotYetFactored.Text = "Factoring Payment Not Yet Updated";
                        }
                        else if (factoredAmount == 0 && factoredReceipt == 0 && string.IsNullOrWhiteSpace(donotfactor))
                        {
                            labelNotYetFactored.Text = "Load Not Yet Factored";
                        }
                        
                        else if (directBilled == 0 && brokerPaid == 0 && !string.IsNullOrWhiteSpace(donotfactor))
                        {
                            labelNotYetFactored.Text = "Load Not Yet Direct Billed";
                        }
                        else if (factoredAmount == 0 && factoredReceipt == 0 && directBilled > 0 && brokerPaid == 0 )
                        {
                            labelNotYetFactored.Text = "Broker Payment Not Yet Updated";
                        }
                        else if (directBilled > 0 && brokerPaid == 0)
                        {
                            labelNotYetFactored.Text = "Broker Payment Not Yet Updated";
                        }
                        
                        else
                        {
                            labelNotYetFactored.Text = "Load Not Yet Factored";
                        }

                        // Placed near the pointer: the last mouse Y inside the grid plus the
                        // grid's top, minus 10 pixels.
                        labelNotYetFactored.Top = msLocation.Y + driverSettleLoads.Top - 10;



                        // Any factoring receipt or broker payment hides the label whatever text
                        // was chosen. Otherwise it shows for 1500, which the timer counts down
                        // over 15 ticks. An invoiced load with every amount 0 and doNotFactor
                        // blank shows "Load Not Yet Factored"; with a receipt of 300 it stays
                        // hidden.
                        if (factoredReceipt > 0 || brokerPaid > 0)
                        {
                            labelNotYetFactored.Visible = false;
                            waitDisplayTimeForLabelNotYetFactored = 0; 
                        }
                        else
                        {
                            labelNotYetFactored.Visible = true;
                            waitDisplayTimeForLabelNotYetFactored = 1500;
                        }
                    }
                    else
                    {
                        labelNotYetFactored.Visible = false;
                        waitDisplayTimeForLabelNotYetFactored = 0;
                    }
                }
                catch(Exception)
                {
                    // A missing column or a null load number lands here and hides the label with
                    // no countdown.
                    labelNotYetFactored.Visible = false;
                    waitDisplayTimeForLabelNotYetFactored = 0;
                }
            }
        }

        private void DriverSettleLoads_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the pointer position in the grid's client coordinates for placing the label on
            // the next RowEnter.
            msLocation = e.Location;

        }

        private void DriverSettleLoads_MouseDown(object sender, MouseEventArgs e)
        {
            msLocation = e.Location;
        }

        private void driverSettleLoads_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Hides the label at once; while the countdown is still above 0 the timer shows it
            // again until it runs out.
            labelNotYetFactored.Visible = false;
        }

        /// <summary>
        /// Releases the designer's component container, when present, before the base form disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
