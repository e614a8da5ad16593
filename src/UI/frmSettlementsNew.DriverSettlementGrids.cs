/*
 * Handles the driver-settlement screen's grids and buttons: notes, recurring expenses, fuel cards,
 * loads and expenses, plus the driver text box and the buttons that open related forms. Most
 * handlers key off the static driver_SelectedForSettlement, which txtSettleDriver2_Leave sets.
 * Recurring-expense edits are checked in CellEndEdit and queued in changesToRecurringExpenses.
 * Leaving the grid flashes the save button and then clears the queue. Double-clicking a load's
 * Status cell ties that load to an earlier statement through direct UPDATE statements and then
 * refreshes the screen. Several handlers wait on a BackgroundWorker while pumping
 * Application.DoEvents, so the UI keeps repainting during short delays.
 */
using ELNEBEX.BusinessLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.messages;
using Syncfusion.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Mail;
using Syncfusion.Licensing;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.Data; 
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.Expenses;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json;

using System.ComponentModel;
using AxWMPLib;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : MetroForm
    {

        private void lblNotesAddNew_Click(object sender, EventArgs e)
        { 
            // Opens the notes entry only when a driver has been chosen; with an empty selection
            // the click does nothing.
            if (frmSettlementsNew.driver_SelectedForSettlement != "")
            {
                ELNEBEX.BusinessLogic.Notes.enterNotes.displayNotesStatic(Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, frmSettlementsNew.driver_SelectedForSettlement, null, "", "");
            }
        }
        
        /// <summary>
        /// Opens the notes dialog for the selected driver and passes in the notes already loaded on
        /// driverSettle. The "Add_New" column and every other column make the same call, so any
        /// content click opens the same view.
        /// </summary>
        private void driverSettleNotes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
             
                DataGridView dgv = driverSettleNotes;
                if ((e.ColumnIndex < 0 || e.RowIndex < 0) || dgv.Rows[e.RowIndex].IsNewRow) return;
                string assignIDToScroll = frmSettlementsNew.driver_SelectedForSettlement;
                string noteDept = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
                 


                // Starts as an empty table, so the dialog still gets a non-null table when no
                // settlement or no notes are loaded.
                DataTable existingDT = new DataTable();
                if (driverSettle != null&&driverSettle.Notes!=null)
                {
                     existingDT = Helper.CreateDataTable(driverSettle.Notes);
                }
                if (dgv.Columns[e.ColumnIndex].Name == "Add_New")
                { 
                    ELNEBEX.BusinessLogic.Notes.enterNotes.displayNotesStatic(noteDept, assignIDToScroll, existingDT);
                    return;
                }
                else
                {  
                    ELNEBEX.BusinessLogic.Notes.enterNotes.displayNotesStatic(noteDept, assignIDToScroll, existingDT);
                } 
             
        }
        /// <summary>
        /// Clicking "Edit" highlights that row in yellow and makes the whole grid editable, not
        /// just that row. driverSettleRecurringExpenses_Leave sets the grid back to read-only.
        /// </summary>
        private void driverSettleRecurringExpenses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = driverSettleRecurringExpenses;
            if ((e.ColumnIndex < 0 || e.RowIndex < 0) || dgv.Rows[e.RowIndex].IsNewRow) return;

            if (dgv.Columns[e.ColumnIndex].Name == "Edit") // Edit
            {
                // Visually mark the edited row
                dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;

                // Make the row editable
                dgv.ReadOnly = false;
            }
               
            
        }

         
        /// <summary>
        /// Checks and normalises one edited recurring-expense cell, then queues an update of that
        /// single column, keyed by EntryID and carrier MC number, in changesToRecurringExpenses.
        /// Invalid values are not queued, but the grid keeps whatever was typed. Columns not named
        /// below pass through unchecked and are queued as typed. Editing the same cell twice queues
        /// two entries.
        /// </summary>
        private void driverSettleRecurringExpenses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = driverSettleRecurringExpenses;
            if (e.RowIndex <= -1 || e.ColumnIndex <= -1 || dgv.Rows[e.RowIndex].IsNewRow) return;
            string selected = (dgv.Columns[e.ColumnIndex].Name ?? "").ToString();
            string selectedChanged = (dgv[e.ColumnIndex, e.RowIndex].Value ?? "").ToString();
            // Allowed frequencies; List.Contains compares exactly, so "weekly" in lower case is
            // rejected.
            List<string> permittedValues = "Weekly,Bi-Weekly,Monthly,Quarterly,Semi-Annually,Annually".Split(',').ToList();
            bool isValid = true;
            string EntryID = (dgv["EntryID", e.RowIndex].Value ?? "").ToString();
            // Due day is clamped to 1..28. For example, "" or "abc" becomes 1, "-5" becomes 1
            // because '-' is not a digit, "0" becomes 1, and "35" becomes 28. Both the cell and
            // the queued value are corrected.
            if (selected=="DueDate")
            {
                if (selectedChanged.Length == 0 || !selectedChanged.All(char.IsDigit))
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = 1; // or another default value
                    selectedChanged = "1";
                }
                else if(int.Parse(selectedChanged)<1)
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = 1;
                    selectedChanged = "1";
                }
                else if(int.Parse(selectedChanged)>28)
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = 28;
                    selectedChanged = "28";
                } 

            }
            else if (selected == "StartDate" || selected == "EndDate")
            {
                DateTime parsedDate;
                if (DateTime.TryParse(selectedChanged, out parsedDate))
                {
                    // Dates are stored in ISO yyyy-MM-dd form no matter how the user typed them.
                    selectedChanged = parsedDate.ToString("yyyy-MM-dd");
                }
                else
                {
                    isValid = false;
                }
            }
            else if (selected == "dExpenseAmount")
            {
                double amount;
                if (double.TryParse(selectedChanged, out amount))
                {
                    // Amounts are stored with two decimals, e.g. "12.5" becomes "12.50".
                    selectedChanged = amount.ToString("#0.00");
                }
                else
                {
                    isValid = false;
                }
            }
            else if (selected == "dSelectExpenseType")
            {
                if (string.IsNullOrWhiteSpace(selectedChanged))
                {
                    isValid = false;
                }
            }
            else if (selected == "ExpenseFrequency")
            {
                if (string.IsNullOrWhiteSpace(selectedChanged) || !permittedValues.Contains(selectedChanged))
                {
                    isValid = false;
                }
            }
            if(isValid)
            {
                string id_field = "EntryID";
                string table_name = "tblRecurringExpenses";
                string mc_number_column = "MC_Number";
                string fieldsCommaSeparated = $"{id_field},{selected},{mc_number_column}";
                // The values follow the order of fieldsCommaSeparated: key, new value, carrier MC
                // number.
                List<object> values = new List<object>() {  EntryID,  selectedChanged, Helper.carrier.Item1 }; 
                 ELNEBEX.DataAccess.updateData.getUpdateInsertSQL u = new DataAccess.updateData.getUpdateInsertSQL()
                {
                    fieldsCommaSeparated = fieldsCommaSeparated,
                    table_name = table_name,
                    table_key_id_fieldName = id_field,
                    value_list=values
                };
                changesToRecurringExpenses.Add(u);
            }

        }
         /// <summary>
         /// Runs only when edits are queued. It places the save button at the right end of the
         /// grid's header row and flashes it for about five seconds: 5000 / 100 = 50 cycles, each
         /// setting navy-on-grey, waiting 100 ms on a worker and swapping the colours back. The
         /// finally block runs after the flashing, or after any exception. It hides the button,
         /// empties the queue and makes the grid read-only again.
         /// </summary>
         private void driverSettleRecurringExpenses_Leave(object sender, EventArgs e)
        {
            if (changesToRecurringExpenses.Count<1)return; 
            try
            {
               
                btnSaveRecurringChanging.Visible = true;
                btnSaveRecurringChanging.Top = driverSettleRecurringExpenses.Top;
                btnSaveRecurringChanging.Height = driverSettleRecurringExpenses.ColumnHeadersHeight; // Adjust as needed
                btnSaveRecurringChanging.Left = driverSettleRecurringExpenses.Left + driverSettleRecurringExpenses.Width - btnSaveRecurringChanging.Width;
                btnSaveRecurringChanging.Visible = true;

                int totalDuration = 5000; // Total duration for the effect
                int interval = 100; // Interval to update the color

                // Each cycle blocks this handler until its worker finishes. Application.DoEvents
                // keeps other UI events, including clicks, running during the wait.
                for (int elapsed = 0; elapsed < totalDuration; elapsed += interval)
                {
                    // Set the button colors
                    btnSaveRecurringChanging.BackColor = appColors.lightNavy2;
                    btnSaveRecurringChanging.ForeColor = appColors.lightLightGrayText;

                    // Use BackgroundWorker for non-blocking delay
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += (s, ee) =>
                    {
                        System.Threading.Thread.Sleep(interval); // Delay for the interval
                    };
                    worker.RunWorkerCompleted += (s, ee) =>
                    {
                        // Change the colors back
                        btnSaveRecurringChanging.BackColor = appColors.lightLightGrayText;
                        btnSaveRecurringChanging.ForeColor = appColors.lightNavy2;
                    };
                    worker.RunWorkerAsync();

                    // Wait until the worker is done before continuing the loop
                    while (worker.IsBusy)
                    {
                        Application.DoEvents(); // Process other UI events while waiting
                    }
                }
            }
            catch
            {
                // Returning from catch still runs the finally block below.
                return;
            }
            finally
            {
                btnSaveRecurringChanging.Visible = false;
                changesToRecurringExpenses = new List<ELNEBEX.DataAccess.updateData.getUpdateInsertSQL>();
                driverSettleRecurringExpenses.ReadOnly = true;
            }
        }

        private void driverSettleRecurringExpenses_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Prevent default error dialog
             
        }

        /// <summary>
        /// Asks the user to type the confirmation word. On a "Yes" answer it reads last_id_entered
        /// on each queued update object. Whatever the answer, it then hides the button and returns
        /// the grid to read-only.
        /// </summary>
        private void btnSaveRecurringChanging_Click(object sender, EventArgs e)
        {
            if (changesToRecurringExpenses.Count > 0)
            {
                if (ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("CHANGE", "CHANGE RECURRING EXPENSE", "To confirm and save the changes, type 'CHANGE' below", "Type 'CHANGE' here").answer_=="Yes")
                {
                    foreach(ELNEBEX.DataAccess.updateData.getUpdateInsertSQL q in changesToRecurringExpenses)
                    {
                        long one_row_added = q.last_id_entered;
                    }
                }
                btnSaveRecurringChanging.Visible = false;
                driverSettleRecurringExpenses.ReadOnly=true;
            }
        }
        /// <summary>
        /// "Edit" opens the fuel-card assignment form. "Refresh" removes the row's card from the
        /// selected driver and then adds it back, as described below.
        /// </summary>
        private void driverSettleFuelCards_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = driverSettleFuelCards;
            if ((e.ColumnIndex < 0 || e.RowIndex < 0) || dgv.Rows[e.RowIndex].IsNewRow) return;
            string card_number = "";
            string card_by = "";
            if (dgv.Columns[e.ColumnIndex].Name == "Edit") // Edit
            { 
                frmAssignFuelCards f = new frmAssignFuelCards();
                f.Show();
                return;
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "Refresh")
            {
                // Card number and issuer are read on the UI thread before the worker starts, so
                // the worker never touches grid cells.
                card_number = dgv.Rows[e.RowIndex].Cells["Card_Number"].Value.ToString();
                card_by = dgv.Rows[e.RowIndex].Cells["Card_By"].Value.ToString();
                BackgroundWorker worker = new BackgroundWorker();
                // The worker removes the card, pauses one second, then adds it again. Only the
                // final call passes true as the last argument.
                worker.DoWork += (s, ee) =>
                {
                    new ELNEBEX.BusinessLogic.Fuel.assignOrRemoveCard("remove", frmSettlementsNew.driver_SelectedForSettlement, card_number, card_by,false);

                    System.Threading.Thread.Sleep(1000); // Delay for the interval

                    new ELNEBEX.BusinessLogic.Fuel.assignOrRemoveCard("add", frmSettlementsNew.driver_SelectedForSettlement, card_number, card_by, true);

                    
                };
                // After both calls finish, the settlement data is reloaded so the grid shows the
                // re-assigned card.
                worker.RunWorkerCompleted += (s, ee) =>
                {
                    get_driverSettle();
                };
                worker.RunWorkerAsync();

                // Wait until the worker is done
                while (worker.IsBusy)
                {
                    Application.DoEvents(); // Process other UI events while waiting
                }
            }
        }
        /// <summary>
        /// Clicking a load number or its Edit cell stores that load number in the shared
        /// Helper.load_number_for_edit, which the edit form is opened after. Exceptions from
        /// showing the form are swallowed.
        /// </summary>
        private void driverSettleLoads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex < 0 || e.RowIndex < 0) || driverSettleLoads.Rows[e.RowIndex].IsNewRow) return;

            if (driverSettleLoads.Columns[e.ColumnIndex].Name == "Load_Number" || driverSettleLoads.Columns[e.ColumnIndex].Name == "Edit") // load number
            {
                Helper.load_number_for_edit = driverSettleLoads["Load_Number", e.RowIndex].Value.ToString();
                frmEditLoad f = new frmEditLoad(this);
                try
                {
                    f.Show();
                }
                catch
                {

                }


            }
        }
        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, e.g. "O'Neil" becomes
        /// "O''Neil". Null becomes an empty string.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Double-clicking a load's Status cell lets the user mark that load, or one of its ledger
        /// lines, as settled on an existing statement. Candidate statements are those in
        /// driverSettleStatements dated on or after the load date, earliest first. The dialog's
        /// date then picks the statement whose Doc_Date falls on the same day. The finally block
        /// clears the Helper placeholder fields on every exit path, including early returns.
        /// </summary>
        private void driverSettleLoads_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if ((e.ColumnIndex < 0 || e.RowIndex < 0) || driverSettleLoads.Rows[e.RowIndex].IsNewRow) return;

               
                if (driverSettleLoads.Columns[e.ColumnIndex].Name == "Status")
                {
                    Helper.load_number_for_edit = driverSettleLoads["Load_Number", e.RowIndex].Value.ToString();
                    string _date_paid = driverSettleLoads["LoadDate", e.RowIndex].Value.ToString();
                    string date_paid = driverSettleLoads["Load_Dates", e.RowIndex].Value.ToString();


                    string date_col = "Doc_Date";
                    string path_col = "Doc_Name";
                    string dr_status_col = "Status";
                    string dr_settle_col = "Load_Amount";
                    string load_number = Helper.load_number_for_edit;

                    string status = driverSettleLoads[dr_status_col, e.RowIndex].Value.ToString();
                    // A delivered load is shown as "Load" in the prompt. Other statuses are ledger
                    // account names and are kept as they are.
                    if (status.ToLower() == "delivered") { status = "Load"; }
                    double r;
                    // A non-numeric amount becomes 0. For example, 1234.5 is shown as "$ 1,234.50"
                    // and a blank cell as "$ 0.00".
                    string pay_info = (double.TryParse(driverSettleLoads[dr_settle_col, e.RowIndex].Value.ToString(), out r) ? r : 0).ToString("$ #,##0.00");




                   


                    string SettleAddress = "";
                    if (driverSettleStatements.Rows.Count > 0)
                    {
                        string NewSettleDate = driverSettleStatements[date_col, 0].Value.ToString();
                        SettleAddress = driverSettleStatements[path_col, 0].Value.ToString();


                        // Statement or load dates that do not parse fall back to the same fixed
                        // early date. An unparseable statement date therefore only qualifies when
                        // the load date also fails to parse.
                        var driverList = (from dr in driverSettleStatements.Rows.Cast<DataGridViewRow>().Where(dr => !dr.IsNewRow)
                                                               let parsedDate = new { dr, outDate = DateTime.TryParse(dr.Cells[date_col].Value.ToString(), out DateTime outDate) ? outDate : new DateTime(2000, 1, 1) }
                                                               let loadDate = new { parsedDate.dr, parsedDate.outDate, LoadDateParsed = DateTime.TryParse(_date_paid, out DateTime outLoadDate) ? outLoadDate : new DateTime(2000, 1, 1) }
                                                               where loadDate.outDate >= loadDate.LoadDateParsed
                                                               orderby loadDate.outDate
                                                               select new { _Date = loadDate.outDate.ToString("MM/dd/yyyy"), StatementAddress = loadDate.dr.Cells[path_col].Value?.ToString() }).ToList();
                        // If no statement is on or after the load date, nothing is shown and
                        // nothing changes.
                        if (driverList.Count < 1) return;
                        string SelectedDate = driverList.Select(a => a._Date).FirstOrDefault(); // default value
                        string SelectedStatementAddress = driverList.Select(a => a.StatementAddress).FirstOrDefault(); // default value
                        
                        // previouslySelectedStatement holds "date|address". If its address is
                        // among the candidates, that statement is preselected instead of the
                        // earliest one.
                        string[] previousStates = previouslySelectedStatement.Split('|'); // 0 will be the date, 1 will be the file address
                        if (previousStates.Length > 1)
                        {
                            var defaultValues =driverList.Where(a => a.StatementAddress == previousStates[1]).Select(a => a).ToList();
                            if (defaultValues.Count > 0)
                            {
                                SelectedDate = defaultValues[0]._Date;
                                SelectedStatementAddress = defaultValues[0].StatementAddress;

                            }
                        }
                        

                        // Shows the preselected statement so the user can see it while the dialog
                        // is open.
                        displayStatement(null, SelectedStatementAddress, SelectedDate);

                        #region use input_dialog
                        ELNEBEX.BusinessLogic.invoices.invoices.input_dialog d = new ELNEBEX.BusinessLogic.invoices.invoices.input_dialog()
                        {
                           ok_text="SETTLE",
                           
                            msgTitle = "ASSIGN LOAD TO PREVIOUSLY SETTLED STATEMENT",
                            msgInstructions = $"Mark Load# {load_number}" + (status.ToLower() == "delivered" ? "" : " " + status) + " for " + pay_info   + " as settled via selected statement",
                            msgPlaceHolderPlusInputValue1 = "Type 'SETTLE' here",
                            msgPlaceHolderPlusInputValue2 = DateTime.Parse(SelectedDate).ToString("yyyy-MM-dd") ?? "",
                            msgInputHeader2 = $"Settlement Date:",
                            msgInputHeader1 = $"Your Entry:",
                            control_to_use ="DateTimePicker",
                            dateDefault=DateTime.Parse(SelectedDate).ToString("yyyy-MM-dd") ?? "",
                            locationLeft=150

                        };
                          // validateActions returns a tuple. The code treats Item3 as "typed entry
                          // accepted" and Item2 as the chosen date text.
                          var  val = ELNEBEX.BusinessLogic.invoices.invoices.validateActions(d);
                          if (val.Item3)
                        {
                            DateTime _date = DateTime.TryParse(val.Item2, out DateTime s) ? s : new DateTime(2000, 1, 1);
                            // Any statement row whose date is the chosen day qualifies, including
                            // one dated before the load. Rows with unparseable dates are left out
                            // before the second Where parses them.
                            var selectStatement = driverSettleStatements.Rows.Cast<DataGridViewRow>().Where(dr => !dr.IsNewRow && DateTime.TryParse(dr.Cells[date_col].Value.ToString(), out DateTime outDate)).Where(dr => DateTime.Parse(dr.Cells[date_col].Value.ToString()).ToString("yyyy-MM-dd") == _date.ToString("yyyy-MM-dd")).ToList();
                            if (_date != new DateTime(2000, 1, 1) && selectStatement.Count > 0)
                            {
                                string status0 = driverSettleLoads[dr_status_col, e.RowIndex].Value.ToString();
                                double amt = Math.Round(double.TryParse(driverSettleLoads[dr_settle_col, e.RowIndex].Value.ToString(), out double d1) ? d1 : 0, 2);
                                // Anything other than "delivered" is treated as a ledger line in
                                // tblIncomeAdjustments. It is matched by carrier, load, ledger
                                // account and the same rounded amount, and gets DatePaid,
                                // AmountPaid and SettleAddress set.
                                bool IsLedger = !(status0.ToLower() == "delivered");
                                SettleAddress = selectStatement[0].Cells[path_col].Value.ToString();
                                if (IsLedger)
                                {
                                    DataAccess.updateData.updateQRY($"UPDATE tblIncomeAdjustments SET DatePaid = '{_date.ToString("yyyy-MM-dd")}',AmountPaid = '{amt}',SettleAddress = '{escapeSqlText(SettleAddress)}' WHERE MC_Number = '{escapeSqlText(Helper.carrier.Item1)}' AND LoadNumber = '{escapeSqlText(load_number)}' AND LedgerAcc = '{escapeSqlText(status0)}' AND Amount = '{amt}'");
                                }
                                else
                                {
                                    // Order matters: the first statement fills the second-driver
                                    // slot only when the first slot is already set and the second
                                    // is empty. The second statement then fills the first slot if
                                    // it is empty. In the reverse order, a fresh load would fill
                                    // slot one and then immediately slot two in the same run.
                                    DataAccess.updateData.updateQRY($"UPDATE tblLoads1 SET LoadDriver2SettleAddress = '{escapeSqlText(SettleAddress)}',LoadDriver2SettleDate = '{_date.ToString("yyyy-MM-dd")}' WHERE LoadThisCo = '{escapeSqlText(Helper.carrier.Item1)}' AND LoadNumber = '{escapeSqlText(load_number)}' AND LoadDriver1SettleAddress IS NOT NULL AND LoadDriver2SettleAddress IS NULL;UPDATE tblLoads1 SET LoadDriver1SettleAddress = '{escapeSqlText(SettleAddress)}',LoadDriver1SettleDate = '{_date.ToString("yyyy-MM-dd")}' WHERE LoadThisCo = '{escapeSqlText(Helper.carrier.Item1)}' AND LoadNumber = '{escapeSqlText(load_number)}' AND LoadDriver1SettleAddress IS NULL;");
                                }

                                // Reloads the driver's settlement so the grids show the new settle
                                // address and date.
                                btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
                            }
                            else
                            {
                                showAlert.msg_Info("No action was taken - either validation failed (Your Entry) or no valid date was selected\n\nValid settlement dates are:\n " + String.Join("\n ", driverList.Select(a => a._Date).ToArray()), "NO CHANGE WAS COMPLETED");
                            }

                        }
                          else
                        {
                            showAlert.msg_Info("No action was taken - either validation failed (Your Entry) or no valid date was selected\n\nValid settlement dates are:\n " + String.Join("\n ", driverList.Select(a => a._Date).ToArray()), "NO CHANGE WAS COMPLETED");
                     
                        }
                
                        #endregion 
                    }

                }
                else
                {
                    return;
                }

            }
            finally
            {
                Helper.msgPlaceHolderNewValue = "";
                Helper.msgPlaceHolderNewHeader = "";
            }
        }
        private void driverSettleLoads_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.ColumnIndex <= -1 || driverSettleLoads.Rows[e.RowIndex].IsNewRow) return;
         

        }
         
        private void driverSettleLoads_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
       
        }
       
        /// <summary>
        /// When the override checkbox is visible, orange and unchecked, it unticks "Select" on
        /// every orange-highlighted row, so those loads drop out of the selection. It then waits
        /// about 300 ms while pumping UI events before clearing the grid selection.
        /// </summary>
        private void driverSettleLoads_Leave(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in driverSettleLoads.Rows)
            {
                if (dr.IsNewRow) continue;
                if (checkBoxOverride.BackColor== System.Drawing.Color.Orange && checkBoxOverride.Visible==true && checkBoxOverride.Checked==false && ((bool)dr.Cells["Select"].Value)==true && dr.DefaultCellStyle.BackColor == System.Drawing.Color.Orange)
                    dr.Cells["Select"].Value=false;
            }
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, ee) =>
            {
                // Simulate a delay to allow the UI to process


                System.Threading.Thread.Sleep(300);
            };
            worker.RunWorkerCompleted += (s, ee) =>
            {

            };
            worker.RunWorkerAsync();

            // Wait until the worker is done
            while (worker.IsBusy)
            {
                Application.DoEvents(); // Process other UI events while waiting
            }

            driverSettleLoads.ClearSelection();
        }
        private void driverSettleExpenses_Leave(object sender, EventArgs e)
        {
           
            driverSettleExpenses.ClearSelection();

     
        }
        /// <summary>
        /// Applies the same orange-row unticking as driverSettleLoads_Leave, but only to the edited
        /// row. It then rebuilds the summary table for the selected driver and re-applies the
        /// colour coding across loads and expenses.
        /// </summary>
        private void driverSettleLoads_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        { 

            if (e?.RowIndex > -1 && e?.ColumnIndex > -1  )
            {
                var dr = driverSettleLoads.Rows[e.RowIndex];
                if (!dr.IsNewRow)
                {
                    if (checkBoxOverride.BackColor == System.Drawing.Color.Orange && checkBoxOverride.Visible == true && checkBoxOverride.Checked == false && ((bool)dr.Cells["Select"].Value) == true && dr.DefaultCellStyle.BackColor == System.Drawing.Color.Orange)
                        dr.Cells["Select"].Value = false;
                }
            }
            dgvDriverSettleSummary.DataSource = dtSettleSummaryTable(frmSettlementsNew.driver_SelectedForSettlement);
            dgvDriverSettleSummary.ClearSelection();
            color_code_selection(driverSettleLoads, driverSettleExpenses);
        }
        /// <summary>
        /// Every expense edit rebuilds the summary and colour coding, so totals follow the expense
        /// selection.
        /// </summary>
        private void driverSettleExpenses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvDriverSettleSummary.DataSource = dtSettleSummaryTable(frmSettlementsNew.driver_SelectedForSettlement);
            dgvDriverSettleSummary.ClearSelection();
            color_code_selection(driverSettleLoads, driverSettleExpenses);
        }
        

        /// <summary>
        /// Ignored while data is being loaded so programmatic text changes don't reset the screen.
        /// A user edit brings the summary panel forward, hides the settlement controls and clears
        /// the driver/statement label until the new driver is fetched.
        /// </summary>
        private void txtSettleDriver2_TextChanged(object sender, EventArgs e)
        {
            if (isUpdatingOrGettingData) return;
            panelSettlementSummary.Visible = true;
            panelSettlementSummary.SendToBack();
            showOrHideControlsDriverSettle(false);

            lblSelectedDriverAndStatementDates.Text = "";


        }

        /// <summary>
        /// Stores the trimmed text as the selected driver. Blank text shows a placeholder message
        /// and clears the selection. Otherwise it shows the fetch button and echoes the driver in
        /// the label.
        /// </summary>
        private void txtSettleDriver2_Leave(object sender, EventArgs e)
        {
            if (isUpdatingOrGettingData) return;
            {
                frmSettlementsNew.driver_SelectedForSettlement = txtSettleDriver2.Text.Trim();

                if (string.IsNullOrWhiteSpace(frmSettlementsNew.driver_SelectedForSettlement))
                {
                    txtSettleDriver2.Text = "None selected or found...";
                    frmSettlementsNew.driver_SelectedForSettlement = "";
                    return;
                }
                btnGetSettlementDriver.Visible = true;

                lblDriverNumberSettle2.Text = frmSettlementsNew.driver_SelectedForSettlement;

            }
        }

        /// <summary>
        /// Uses the row of the first selected cell, and only falls back to SelectedRows when no
        /// cell is selected. If reading the load number fails, the adjustments form still opens
        /// with whatever load_number_adjust already held.
        /// </summary>
        private void btnLoadAdjustmentEnter_Click(object sender, EventArgs eventArgs)
        {
            int row = -1;
            if (driverSettleLoads.SelectedCells.Count > 0)
            {
                row = driverSettleLoads.SelectedCells[0].RowIndex;
            }
            else if (driverSettleLoads.SelectedRows.Count > 0)
            {
                row = driverSettleLoads.SelectedRows[0].Index;
            }

            if (row > -1)
            {
                try
                {
                    frmAdjustmentsNew.load_number_adjust = driverSettleLoads["Load_Number", row].Value.ToString();
                }
                catch
                {


                }
            }
            frmAdjustmentsNew f = new frmAdjustmentsNew();
            f.Show();
        }

        private void btnCalculateLoanPayments_Click(object sender, EventArgs e)
        {
            frmInstalmentLoans L = new frmInstalmentLoans();
            L.Show();
        }

        private void btnAddNewExpense_Click(object sender, EventArgs e)
        {
            // The static flag and incomingExpense are set before the form is built, so the new
            // form starts as a driver expense owned by the selected driver.
            frmSettlementsNew.isDriverSettlement = true;
            frmAddExpenseNew.incomingExpense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver()
            {
                ExpOwnerDepartment = "Driver Expense",
                ExpOwner = frmSettlementsNew.driver_SelectedForSettlement
            };

            frmAddExpenseNew addExpenseForm = new frmAddExpenseNew(new frmSettlementsNew())
            {
                TopMost = true
            };
            addExpenseForm.Show();
        }

        private void btnEditDriverPercentageClose_Click(object sender, EventArgs e)
        {
            groupBoxEditDriverPercentage.Visible = false;
        }

        /// <summary>
        /// Opens the load editor with the current form as its owner.
        /// </summary>
        private void btnViewOlderSettlement_Click(object sender, EventArgs e)
        {
            frmEditLoad frmEditLoad = new frmEditLoad(this);
            frmEditLoad.Show();
        }
    }
}
