/*
 * Cell edits in the safety grid for drivers, trucks and trailers are checked here and turned into
 * pending updates, which a later button click writes to the database.
 * sfDataGridDriverTruck_CurrentCellEndEdit reads the edited row for the department chosen in the
 * combo box. A driver, truck or trailer number change is applied at once after a typed
 * confirmation; any other value is validated by column and appended to UpdaterSQL as a
 * SingleCellUpdater. UpdaterSQL is the shared queue: the edit handler fills it and shows it in the
 * yellow panel, and buttonUpdatesHolder_Click runs its selected rows on a background worker and
 * keeps only the failed ones. DocumentList stands apart and caches the document list for the
 * current carrier.
 */
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Safety;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.Safety.Safety;


namespace ELNEBEX.UI
{
    public partial class frmSafety : Syncfusion.Windows.Forms.MetroForm
    {
        private void sfDataGridDriverTruck_CurrentCellEndEdit(object sender, Syncfusion.WinForms.DataGrid.Events.CurrentCellEndEditEventArgs e)
        {
            // Despite the list's name, values in these columns are accepted only when they match a
            // state entry (see the check further down); uppercasing itself is done for every
            // column when the new value is read.
            var toUppercaseColumns = "DriverLicenseState,TrStateReg,TrailStateReg".Split(',').ToList();   // work on these columns to write in UPPERCASE
            var dateValuedColumns = "TrExpDate,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrInsuredThru,TrInsuredLiabilityThru,CDL_Since,ExpDate,MedicalCardExpDate,StartDate,EndDate,MVR_ExpDate,DrugClearingHouseDate,CertificationOfViolationsDate,TrailRegExpDate,TrailStartDate,TrailEndDate,TrailInspectionDate,TrailInspectionStateDate,TrailInsuredThru,TrailInsuredLiabilityThru".Split(',').ToList();  // work on these columns to write in "yyyy-MM-dd" format
            var numberOnlyColumns = "TrTireCount,DriverPayPercent,DispatchPercent,TrailTireCount".Split(',').ToList();  // work on these columns to save ONLY NUMBERS and not TEXT
            // MappingName is the property name used to read the row and to pick the validation
            // rule, while HeaderText is stored as ColumnAKA and shown to the user in messages.
            int index = e.DataColumn.ColumnIndex;
            string thisColumnName = sfDataGridDriverTruck.Columns[index].MappingName;
            string thisColumnAKA = sfDataGridDriverTruck.Columns[index].HeaderText;
            SingleCellUpdater updater = new SingleCellUpdater();
            updater.ColumnName = thisColumnName;
            updater.ColumnAKA = thisColumnAKA;

            string dept = comboBoxDriverTruckTrailerGetDept.Text;

            // The combo box text decides which row class RowData is cast to, and each branch runs
            // only when the grid currently has that department's ID column.
            if (dept == "Trucks")
            {
                if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TruckID").Count() > 0)
                {
                    
                    SafetyTrucks truck = e.DataRow.RowData as SafetyTrucks;
                    long truckID = truck.TruckID;
                    string truckNumber = truck.TrNumber;
                    // The value is read back from the row through its column-name indexer, so it
                    // is already the edited value; it is uppercased and trimmed, e.g. " tx "
                    // becomes "TX", and stays null when the cell value is null.
                    string newValueRow = truck[thisColumnName]?.ToString().ToUpper().Trim();

                    updater.Dept = dept;
                    updater.ID = truckID;
                    updater.DriverTruckTrailer = truckNumber;
                    updater.ColumnName = thisColumnName;
                    updater.ColumnAKA = thisColumnAKA;
                    updater.NewValue = newValueRow;  
                    labelSelectedDeptMemberNumber.Text = truckNumber;
                    //Double check to see if the truck number has changed, 
                    if (updater.ColumnName == "TrNumber")
                    {

                        // prompt the user to make a call on the truck number
                        var truck_table_in_master = new DataView(Helper.master_Trucks, string.Format("TruckID = '{0}'", truckID), "TruckID DESC", DataViewRowState.CurrentRows).ToTable();
                        // The old number comes from Helper.master_Trucks rather than the row,
                        // because the row already holds the edited number. If no master row
                        // matches, nothing is renamed but the grid is still reloaded below.
                        if (truck_table_in_master?.Rows.Count > 0)
                        {
                            string whattodo = "Truck";
                            string oldTruckNumber = truck_table_in_master.Rows[0]["TrNumber"].ToString().ToUpper().Trim();
                            string newNumber = (newValueRow);
                            // The user must type CHANGE to get "Yes"; the edited number is handed
                            // to the dialog with the "New Truck Number" label, but the rename
                            // itself uses Helper.msgPlaceHolderNewValue, not newValueRow.
                            if (validateActions.confirmAction("CHANGE", "CHANGE TRUCK NUMBER", "Please type 'CHANGE' in caps, to proceed", "Type 'CHANGE' here", "New Truck Number", newNumber ?? "") == "Yes")
                            {
                                // The number is accepted only when Identifier_Number_Formatted
                                // returns a string of the same length as the input; if formatting
                                // drops characters, the lengths differ and the alert below is
                                // shown instead.
                                if (ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted(Helper.msgPlaceHolderNewValue).Length == Helper.msgPlaceHolderNewValue.Length)
                                {
                                    newNumber = Helper.msgPlaceHolderNewValue.ToUpper().Trim();
                                    // The rename is applied directly through makeEdits and is
                                    // followed by Helper.get_trucks; it never passes through
                                    // UpdaterSQL.
                                    makeEdits.change_truck_number(whattodo, oldTruckNumber, newNumber);
                                    Helper.get_trucks();
                                }
                                else
                                {
                                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The truck number should contain any number, letter, '-' or '.' only", "INVALID TRUCK NUMBER");
                                }
                            }
                        }

                        // Reloading the grid after any number edit, confirmed or not, shows what
                        // is stored rather than the typed value, and the return keeps number edits
                        // out of validation and the queue.
                        buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);
                        return;
                    }
                }
            }
            else
            if (dept == "Drivers")
            {
                if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "DriverID").Count() > 0)
                {
                    
                    SafetyDrivers driverRow = e.DataRow.RowData as SafetyDrivers;
                    string driverID = driverRow.DriverID;
                    string driverNumber = driverRow.DriverNumber;
                    string newValueRow = driverRow[thisColumnName]?.ToString().ToUpper().Trim();

                    updater.Dept = dept;
                    // DriverID is a string on the driver row and is parsed into the numeric ID the
                    // updater carries.
                    updater.ID = double.Parse(driverID.ToString());
                    updater.DriverTruckTrailer = driverNumber;
                    updater.ColumnName = thisColumnName;
                    updater.ColumnAKA = thisColumnAKA;
                    updater.NewValue = newValueRow;
                    labelSelectedDeptMemberNumber.Text = driverNumber;
                    //Double check to see if the driver number has changed, 
                    if (updater.ColumnName == "DriverNumber")
                    {

                        // prompt the user to make a call on the driver number
                        var driver_table_in_master = new DataView(Helper.master_Drivers, "DriverID = '" + driverID + "'", "DriverID DESC", DataViewRowState.CurrentRows).ToTable();
                        // Same lookup as for trucks, against Helper.master_Drivers by DriverID, so
                        // the old number is the stored one.
                        if (driver_table_in_master?.Rows.Count > 0)
                        {
                            string oldDriverNumber = driver_table_in_master.Rows[0]["DriverNumber"].ToString().ToUpper().Trim();
                            string newNumber = (newValueRow);

                            if (validateActions.confirmAction("CHANGE", "CHANGE DRIVER NUMBER", "Please type 'CHANGE' in caps, to proceed", "Type 'CHANGE' here", "New Driver Number", newNumber ?? "") == "Yes")
                            {
                                if (ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted(Helper.msgPlaceHolderNewValue).Length == Helper.msgPlaceHolderNewValue.Length)
                                {
                                    newNumber = Helper.msgPlaceHolderNewValue.ToUpper().Trim();
                                    // For drivers the rename also needs both the old and the new
                                    // number to be non-blank; otherwise nothing changes and no
                                    // message is shown.
                                    if (!string.IsNullOrWhiteSpace(newNumber) && !string.IsNullOrWhiteSpace(oldDriverNumber))
                                    {
                                        makeEdits.change_driver_number(oldDriverNumber, newNumber);
                                        Helper.get_drivers();
                                    }
                                }
                                else
                                {
                                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The driver number should contain any number, letter, '-' or '.' only", "INVALID DRIVER NUMBER");
                                }
                            }
                        }

                        buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);
                        return;
                    }

                }
            }
            else
            if (dept == "Trailers")
            {
                if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrailerID").Count() > 0)
                {
                    
                    SafetyTrailers trailer = e.DataRow.RowData as SafetyTrailers;
                    long trailerID = trailer.TrailerID;
                    string trailerNumber = trailer.TrailNumber;
                    string newValueRow = trailer[thisColumnName]?.ToString().ToUpper().Trim();

                    updater.Dept = dept;
                    updater.ID = double.Parse(trailerID.ToString());
                    updater.DriverTruckTrailer = trailerNumber;
                    updater.ColumnName = thisColumnName;
                    updater.ColumnAKA = thisColumnAKA;
                    updater.NewValue = newValueRow;
                    labelSelectedDeptMemberNumber.Text = trailerNumber;

                    if (updater.ColumnName == "TrailNumber")
                    {

                        // prompt the user to make a call on the trailer number
                        var trailer_table_in_master = new DataView(Helper.master_Trailers, string.Format("TrailerID = '{0}'", trailerID), "TrailerID DESC", DataViewRowState.CurrentRows).ToTable();
                        // Same flow as for trucks: old number from Helper.master_Trailers, typed
                        // confirmation, format check, then rename through
                        // makeEdits.change_trailer_number and Helper.get_trailers.
                        if (trailer_table_in_master?.Rows.Count > 0)
                        {
                            string whattodo = "Trailer";
                            string oldTrailerNumber = trailer_table_in_master.Rows[0]["TrailNumber"].ToString().ToUpper().Trim();
                            string newNumber = (newValueRow);

                            if (validateActions.confirmAction("CHANGE", "CHANGE TRAILER NUMBER", "Please type 'CHANGE' in caps, to proceed", "Type 'CHANGE' here", "New Trailer Number", newNumber ?? "") == "Yes")
                            {
                                if (ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted(Helper.msgPlaceHolderNewValue).Length == Helper.msgPlaceHolderNewValue.Length)
                                {
                                    newNumber = Helper.msgPlaceHolderNewValue.ToUpper().Trim();
                                    makeEdits.change_trailer_number(whattodo, oldTrailerNumber, newNumber);
                                    Helper.get_trailers();
                                }
                                else
                                {
                                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("The trailer number should contain any number, letter, '-' or '.' only", "INVALID TRAILER NUMBER");
                                }
                            }
                        }

                        buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);
                        return;
                    }

                }
            }

            // Each column group has its own acceptance rule; a value that fails it is reported and
            // not queued.
            var updateOK = false;

            if (toUppercaseColumns.Contains(updater.ColumnName))
            {
                // A state column accepts only a value equal to one entry of Helper._states_US_CA
                // split on '|'. Because the value was uppercased earlier, typing "tx" passes when
                // "TX" is an entry; a null value matches no entry and is rejected.
                if(Helper._states_US_CA.Split('|').Contains(updater.NewValue))
                {                  
                    updateOK = true;
                }                
            }
            else 
            if (dateValuedColumns.Contains(updater.ColumnName))
            {
                // DateTime.TryParse follows the current culture, so how typed text is read depends
                // on the machine's date settings; the stored form is year-month-day with zero
                // padding.
                if (DateTime.TryParse(updater.NewValue, out DateTime temp))  // If the new column value is a date, write it in "yyyy-MM-dd" format
                {
                    updateOK = true;
                    updater.NewValue = temp.ToString("yyyy-MM-dd");                    
                }
                else
                if (updater.NewValue == null)
                {
                    // A null value is queued without parsing; any other text that does not parse
                    // as a date, an empty string included, is rejected.
                    updateOK = true; 
                }

            }
            else
            if (numberOnlyColumns.Contains(updater.ColumnName))
            {
                // The value must parse as a number: "12.5" and "40" pass, while "12 tires" and
                // null fail.
                if (double.TryParse(updater.NewValue, out double temp0) || int.TryParse(updater.NewValue, out int temp1))
                {
                    updateOK = true;
                }
            }
            else if (updater.ColumnName == "TrVIN" || updater.ColumnName == "TrailVIN")
            {
                // The value must be 17 characters after trimming and contain at least one run of 3
                // digits and one capital letter. A null VIN is reported as not valid.
                if (updater.NewValue?.Trim().Length == 17 && Regex.IsMatch(updater.NewValue, "[0-9]{3,}") && Regex.IsMatch(updater.NewValue, "[A-Z]{1,}"))
                {
                    // Since the value was uppercased when read, lowercase letters typed in a VIN
                    // still satisfy the capital-letter check.
                    updateOK = true;
                }
                else
                {
                    // extraMsg is appended as a second line of the rejection message below.
                    updater.extraMsg = "VIN# should contain 17 alphanumeric characters";
                }
            }
            else { updateOK = true; }

            if (updateOK)
            {
                // Nothing is written to the database here; the update waits in UpdaterSQL until
                // the save button. Each accepted edit appends a new entry, so editing the same
                // cell twice queues two entries.
                UpdaterSQL.Add(updater);                
            }
            else
            {
                // Example: "ZZ" in a column headed State gives "ZZ is not valid for State." plus
                // the extra message if any. Returning here leaves the queue and the panel as they
                // were.
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(updater.NewValue + " is not valid for " + updater.ColumnAKA + "." + (!string.IsNullOrWhiteSpace(updater.extraMsg) ? "\n " + updater.extraMsg : "") + "\n" + "Please enter valid data before you proceed.", "VALID DATA IS REQUIRED");
                return;  // Skip the below part
            }

            // The yellow panel signals unsaved edits; the save button hides it again when no row
            // failed.
            groupBoxUpdatesHolder.Visible = true;
            groupBoxUpdatesHolder.BackColor= Color.Yellow;
            sfDataGridUpdatesHolder.ShowRowHeader = false;
            sfDataGridUpdatesHolder.HeaderRowHeight = 30;

            // grid and sfDataGridUpdatesHolder refer to the same control; both names are used
            // below.
            var grid = sfDataGridUpdatesHolder;

            // Each tab-separated entry holds MappingName, header text and width, separated by
            // commas; columns given width 0 are the ones hidden below.
            List<string> header = "ID,ID,0\tDept,Dept,0\tColumnName,Column Name,0\tColumnAKA,Column AKA,0\tDriverTruckTrailer,Driver Truck Trailer,0\tNewValue,New Value,0\tSelect,Select,85\tActionTaken,Action Taken,550\tSQL,SQL,0\textraMsg,Extra Message,0".Split('\t').ToList();

            // Only entries with exactly three comma fields are used, and the two lists stay
            // aligned by position: "Select,Select,85" yields the name "Select" and the width 85.
            List<string> headerColumns = header.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
            List<int> headerColumnWidths = header.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

            grid.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(grid, headerColumns, headerColumnWidths);
            grid.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.None;

            sfDataGridUpdatesHolder.DataSource = new List<SingleCellUpdater> { new SingleCellUpdater() };
            // Binding to UpdaterSQL shows every queued edit, earlier ones included, each time a
            // cell edit is accepted.
            grid.DataSource = UpdaterSQL;  

            grid.Style.CellStyle.Font = new Syncfusion.WinForms.DataGrid.Styles.GridFontInfo(new Font("Segoe UI", 9, FontStyle.Bold));

            // Only the Select check box and the action text are shown; the other bound properties,
            // SQL among them, stay hidden.
            List<string> shown = new List<string>() { "Select", "ActionTaken" };
            foreach (var column in sfDataGridUpdatesHolder.Columns)
            {
                
                if (shown.Contains(column.MappingName))
                {
                    column.Visible = true;
                    // The action column's header carries the queue size, e.g. "Unsaved Actions
                    // Taken: 3" after three accepted edits.
                    column.HeaderText = column.MappingName == "Select" ? "Select" : $"Unsaved Actions Taken: {UpdaterSQL.Count}";
                    column.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, appColors.inputs_BackColor, appColors.inputs_BackColor);                    
                    column.HeaderStyle.Font.Bold = true;
                }
                else
                {
                    column.Visible = false;
                }                
            }

            sfDataGridUpdatesHolder.Columns["Select"].Width = 65;
            // The action column fills the grid width less 85; a grid 700 wide gives 615.
            sfDataGridUpdatesHolder.Columns["ActionTaken"].Width = sfDataGridUpdatesHolder.Width - 85;
            sfDataGridUpdatesHolder.Refresh();

        }
        /// <summary>
        /// Does nothing when UpdaterSQL is null or empty; otherwise runs each selected row's SQL
        /// and then leaves only the failed rows in the queue.
        /// </summary>
        private void buttonUpdatesHolder_Click(object sender, EventArgs e)
        {
            if (UpdaterSQL != null)
            {
                if (UpdaterSQL.Count > 0)
                {
                    List<SingleCellUpdater> failedRows = new List<SingleCellUpdater>();
                    try
                    {
                        BackgroundWorker backgroundWorker = new BackgroundWorker();
                        // A failing row is kept for a later save and the rows after it are
                        // still tried. The user is told when some rows failed.
                        backgroundWorker.DoWork += (s, ee) =>
                        {
                            // The loop reads UpdaterSQL while the UI thread waits below; the queue
                            // is replaced only after the loop has ended.
                            foreach (SingleCellUpdater row in UpdaterSQL)
                            {
                                try
                                {
                                    if(row.Select)
                                    {
                                        // The row's stored SQL is run with the row's new value and
                                        // the form's MCNumber passed as parameters; an exception
                                        // from this call puts the row in failedRows.
                                        updateData.updateQRY(row.SQL, new UpdateParameters<string, string>(row.NewValue, MCNumber), "");

                                    }
                                }
                                catch
                                {
                                    failedRows.Add(row);
                                }
                            }
                        };
                        // Runs on the UI thread once DoWork ends; the finally block below then
                        // sets the same state again.
                        backgroundWorker.RunWorkerCompleted += (s, ee) =>
                        {
                            UpdaterSQL = failedRows;
                            groupBoxUpdatesHolder.Visible = failedRows.Count > 0;
                        };

                        backgroundWorker.RunWorkerAsync();
                        // The handler waits for the worker by pumping messages with
                        // Application.DoEvents, so the form keeps painting and the finally block
                        // runs only after the worker has finished.
                        while (backgroundWorker.IsBusy)
                        {
                            Application.DoEvents();

                        }
                    }
                    finally
                    {
                        // The queue keeps only failed rows and the panel is hidden when none failed,
                        // even if starting the worker throws. Unselected rows are dropped, not kept for a later save.
                        UpdaterSQL = failedRows;
                        groupBoxUpdatesHolder.Visible = failedRows.Count > 0;
                        sfDataGridUpdatesHolder.DataSource = UpdaterSQL;
                        // Example: two failing rows give "UPDATE failed for 2 row(s). They are
                        // kept for a later save."
                        MessageBox.Show(failedRows.Count > 0 ? "UPDATE failed for " + failedRows.Count + " row(s). They are kept for a later save." : "UPDATE Complete");
                    }


                }

            }
        }

        /// <summary>
        /// Returns the cached document list and queries the database only when a refresh is asked
        /// for, the cache is empty, or the cached list belongs to another carrier.
        /// </summary>
        public static List<DeptDocuments> DocumentList(bool getNewData = false)
        {
            string sql = @"SELECT Doc_ID,Doc_Name,Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title FROM tblTestDocs WHERE Doc_MC = @MC AND Doc_Dept IN({0})";
            string musthaveDept = "'1002','1003','1004'";
            // string.Format puts the fixed department list into the IN clause; the carrier is
            // bound separately as @MC.
            sql = string.Format(sql, musthaveDept);
            // The carrier test looks only at the first cached document, and Documents[0] is
            // reached only when the list has an item because the Count test comes first. Example:
            // after switching carriers, Documents[0].Doc_MC no longer equals Helper.carrier.Item1,
            // so the list is reloaded.
            if (getNewData || Documents.Count < 1 || (Documents[0].Doc_MC != Helper.carrier.Item1))
            {
                // The result replaces the static Documents cache, which every caller shares.
                Documents = DapperAccess.getDataSimpleMySQL<DeptDocuments, object>(sql, new McParameter<string>(Helper.carrier.Item1));
            }

            return Documents;
        }

      

    }



}
