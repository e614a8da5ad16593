/*
 * Fills Syncfusion AutoComplete dropdowns for the broker, driver, truck, trailer, dispatcher and
 * load text boxes from in-memory master tables or a load query, and handles editing, deleting and
 * leaving the stops grid. Cell edits normalise addresses, dates and times and renumber the stop.
 * Leaving the grid first runs loadReCalculate, then checks the stop dates and formats the grid.
 * loadReCalculate copies the form fields and the parsed stops into tRateConHere.This_RateCon, asks
 * addressValidater.ALK_Miler for the empty and loaded routes, and fills the mileage and rate
 * labels and the per-state miles grid. rowIndexToDelete and columnIndexToDelete are set by a
 * double-click and read again by the delete button.
 */
using ELNEBEX.BusinessLogic.address;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConReadMessage
    {
        // Helper Methods
        private void SetupBrokerAutoComplete(TextBox BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteBroker)
        {
            // Brokers are sorted by name, and the anonymous type's property order sets the
            // dropdown column indexes used below: 0 Name, 1 DBA_Name, 2 LineAddress, 3
            // NameAlphaNumeric, 4 and 5 the period variants. For "A.B. Freight" the variants are
            // "A B  Freight" and "AB Freight".
            var brokerList = Helper.master_Brokers.AsEnumerable()
                .OrderBy(row => row["BrName"].ToString())
                .Select(row => new
                {
                    Name = row["BrName"].ToString(),
                    DBA_Name = row["BrDBA_Name"].ToString(),
                    LineAddress = row["BrokerLineAddressInvoice"].ToString(),
                    NameAlphaNumeric = row["BrNameAlphaNumeric"].ToString(),
                    NoPeriodPeriod1 = row["BrName"].ToString().Replace(".", " "),
                    NoPeriodPeriod2 = row["BrName"].ToString().Replace(".", ""),
                })
                .ToList();

            // Duplicate values are allowed so that brokers sharing a display name each keep their
            // own row in the list.
            autoCompleteBroker.EnableDuplicateValues = true;
            autoCompleteBroker.DataSource = brokerList;
            autoCompleteBroker.SetAutoComplete(BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            // RefreshColumns builds the Columns collection from the new data source, so it must
            // run before any column is indexed below.
            autoCompleteBroker.RefreshColumns();
            // Column styling runs only when RefreshColumns produced columns; the fixed indexes 0
            // to 5 rely on the six properties declared above.
            if (autoCompleteBroker.Columns.Count > 0)
            {
                // Typed text is matched against column 0, the broker name.
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteBroker.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteBroker.PreferredWidth = 650;
                // Columns 3 to 5 hold the alphanumeric and period-stripped name forms; they stay
                // in the data source but are not shown.
                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;
                autoCompleteBroker.Columns[0].MinColumnWidth = 175;
                autoCompleteBroker.Columns[1].MinColumnWidth = 175;
                autoCompleteBroker.Columns[2].MinColumnWidth = 300;
            }

            autoCompleteBroker.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;
            // These are the only event handlers attached by the setup methods in this file;
            // calling this method again on the same control subscribes each handler a second time.
            autoCompleteBroker.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
            autoCompleteBroker.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
        }

        /// <summary>
        /// Same binding sequence as the broker setup, but over the driver master table, with no
        /// item events attached.
        /// </summary>
        private void SetupDriverAutoComplete(TextBox DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteDriver)
        {
            // Rows are sorted by full name, but column 0 is the driver number, so matching is done
            // on the number while the list reads in name order.
            var driverList = Helper.master_Drivers.AsEnumerable()
               .OrderBy(row => row["FullName"].ToString())
               .Select(row => new
               {
                   Number = row["DriverNumber"].ToString(),
                   Name = row["FullName"].ToString(),
                   Cell = row["CellPhone"].ToString(),
                   Email = row["EmailAddress"].ToString()
               })
               .ToList();

            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = driverList;
            autoCompleteDriver.SetAutoComplete(DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteDriver.RefreshColumns();
            if (autoCompleteDriver.Columns.Count > 0)
            {
                // Cell (2) and email (3) columns are made visible, and the name column gets a
                // minimum width.
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[0].MatchingColumn = true;
                autoCompleteDriver.ShowColumnHeader = true;
                autoCompleteDriver.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteDriver.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteDriver.PreferredWidth = 500;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[1].MinColumnWidth = 200;
            }

            autoCompleteDriver.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;
            
        }

        private void SetupTruckAutoComplete(TextBox TruckTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteTruck)
        {
            // Model joins year, make and model with single spaces, and Plate joins registration
            // and state; a DBNull field formats as an empty string, leaving a stray space, for
            // example "ABC123 " when the state is missing.
            var truckList = Helper.master_Trucks.AsEnumerable()
                .OrderBy(row => row["TrNumber"].ToString())
                .Select(row => new
                {
                    Number = row["TrNumber"].ToString(),
                    Model = row["TrYear"].ToString() + " " + row["TrMake"].ToString() + " " + row["TrModel"].ToString(),
                    Plate = $"{row["TrRegistration"]} {row["TrStateReg"]}",
                    VIN = row["TrVIN"].ToString()
                })
                .ToList();

            // The list is sorted by truck number, and column 0 is the truck number, so matching
            // and display order agree.
            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = truckList;
            autoCompleteTruck.SetAutoComplete(TruckTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteTruck.RefreshColumns();
            if (autoCompleteTruck.Columns.Count > 0)
            {
                autoCompleteTruck.Columns[0].MatchingColumn = true;
                autoCompleteTruck.ShowColumnHeader = true;
                autoCompleteTruck.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteTruck.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteTruck.PreferredWidth = 500;
                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[1].MinColumnWidth = 200;
            }

            autoCompleteTruck.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;

        }

        /// <summary>
        /// Mirrors SetupTruckAutoComplete over the trailer master table and its trailer column
        /// names.
        /// </summary>
        private void SetupTrailerAutoComplete(TextBox TrailerTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteTrailer)
        {
            var trailerList = Helper.master_Trailers.AsEnumerable()
                .OrderBy(row => row["TrailNumber"].ToString())
                .Select(row => new
                {
                    Number = row["TrailNumber"].ToString(),
                    Model = row["TrailYear"].ToString() + " " + row["TrailMake"].ToString() + " " + row["TrailModel"].ToString(),
                    Plate = $"{row["TrailRegNumber"]} {row["TrailStateReg"]}",
                    VIN = row["TrailVIN"].ToString()
                })
                .ToList();

            autoCompleteTrailer.EnableDuplicateValues = true;
            autoCompleteTrailer.DataSource = trailerList;
            autoCompleteTrailer.SetAutoComplete(TrailerTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteTrailer.RefreshColumns();
            if (autoCompleteTrailer.Columns.Count > 0)
            {
                autoCompleteTrailer.Columns[0].MatchingColumn = true;
                autoCompleteTrailer.ShowColumnHeader = true;
                autoCompleteTrailer.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteTrailer.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteTrailer.PreferredWidth = 500;
                autoCompleteTrailer.Columns[2].Visible = true;
                autoCompleteTrailer.Columns[3].Visible = true;
                autoCompleteTrailer.Columns[1].MinColumnWidth = 200;
            }

            autoCompleteTrailer.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;
        }

        private void SetupDispatcherAutoComplete(TextBox DispatcherTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteDispatcher)
        {
            // Sorting is by first name only, while Name shows first and last name; column 0, the
            // staff number, is the matching column.
            var dispatcherList = Helper.master_Dispatchers.AsEnumerable()
                .OrderBy(row => row["sFirstName"].ToString())
                .Select(row => new
                {
                    Number = row["sStaffNumber"].ToString(),
                    Name = $"{row["sFirstName"]} {row["sLastName"]}",
                    Cell = row["sPhone"].ToString(),
                    Email = row["sEmailAddress"].ToString()
                })
                .ToList();

            autoCompleteDispatcher.EnableDuplicateValues = true;
            autoCompleteDispatcher.DataSource = dispatcherList;
            autoCompleteDispatcher.SetAutoComplete(DispatcherTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteDispatcher.RefreshColumns();
            if (autoCompleteDispatcher.Columns.Count > 0)
            {
                autoCompleteDispatcher.Columns[0].MatchingColumn = true;
                autoCompleteDispatcher.ShowColumnHeader = true;
                autoCompleteDispatcher.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteDispatcher.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteDispatcher.PreferredWidth = 500;
                autoCompleteDispatcher.Columns[2].Visible = true;
                autoCompleteDispatcher.Columns[3].Visible = true;
                autoCompleteDispatcher.Columns[1].MinColumnWidth = 200;
            }

            autoCompleteDispatcher.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;

        }

        /// <summary>
        /// Unlike the other setups, this one queries the database each time it runs, so the list
        /// reflects loads saved since the form opened.
        /// </summary>
        private void SetupLoadAutoComplete(TextBox LoadTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteLoad)
        {
            System.Data.DataTable dtL = new System.Data.DataTable();
            dtL.Columns.Add("Number", typeof(string));
            dtL.Columns.Add("Load_Date", typeof(string));
            dtL.Columns.Add("Broker", typeof(string));

            // The query's aliases define the three dropdown columns: Number, Load_Date (MySQL
            // DATE_FORMAT gives abbreviated month, two-digit day, two-digit year) and Broker. Rows
            // are limited to the current MCNumber, escaped, with null treated as empty, and
            // ordered newest first.
            dtL = DataAccess.getData.get_dt("SELECT LoadNumber AS Number,DATE_FORMAT(LoadDate, '%b %d %y') AS Load_Date, LoadBroker AS Broker " +
                $"FROM tblLoads1 WHERE LoadThisCo = '{MySql.Data.MySqlClient.MySqlHelper.EscapeString(MCNumber ?? "")}' ORDER BY LoadDate DESC");
            // The result table is placed in a DataSet and wrapped in a DataView, and the view
            // becomes the data source.
            System.Data.DataSet ds1 = new(); ds1.Tables.Add(dtL);
            System.Data.DataView dv = new(dtL);

            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = dv;
            autoCompleteLoad.SetAutoComplete(LoadTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteLoad.RefreshColumns();
            if (autoCompleteLoad.Columns.Count > 0)
            {
                autoCompleteLoad.Columns[0].MatchingColumn = true;
                autoCompleteLoad.ShowColumnHeader = true;
                autoCompleteLoad.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteLoad.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteLoad.PreferredWidth = 500;
                // For the new-load number box, columns 1 and 2 are not explicitly made visible
                // here; for any other box, the date and broker columns are shown.
                if (LoadTextBox != txtNewLoadLoadNumber)
                {
                    autoCompleteLoad.Columns[2].Visible = true;
                    autoCompleteLoad.Columns[1].Visible = true;
                }
                // Widths are set only when at least three columns exist, because indexes 1 and 2
                // are used.
                if (autoCompleteLoad.Columns.Count > 2)
                {
                    autoCompleteLoad.Columns[1].MinColumnWidth = 85;
                    autoCompleteLoad.Columns[2].MinColumnWidth = 300;
                }
            }

            autoCompleteLoad.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.AutoSuggest;
        }

        // Stops and Miles DataGridView Edits and Events
        private void dgvNewLoadStops_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The message is built from the failing column's header, with line breaks turned into
            // spaces. For a header of "Stop\nDate" the text is "Invalid Data for Stop Date". If
            // looking up the column throws, the generic "Stops Error" text is used instead.
            string LogMessage = "";
            try
            {
                LogMessage = "Invalid Data for " + dgvNewLoadStops.Columns[e.ColumnIndex].HeaderText.Replace("\n", " ").Replace("  ", " ").Trim();
            }
            catch
            {
                LogMessage = "Stops Error";
            }
            // The alert is shown in richTextBoxNewLoad rather than as a dialog.
            new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, LogMessage, 500);
        }

        /// <summary>
        /// Normalises the edited stop cell, renumbers that row's Stop cell and revalidates the
        /// load.
        /// </summary>
        private void dgvNewLoadStops_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView CurrentGrid = dgvNewLoadStops;
            // Header cells report index -1 and are skipped, as is the grid's blank new-entry row.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                if (CurrentGrid.Rows[e.RowIndex].IsNewRow == false)
                {
                    string stopCheck = "Stop";
                    string addressCheck = "Stop Address";
                    string dateCheck = "Stop Date";
                    string timeCheck = "Stop Time";
                    string addressMessage = "";
                    // Only one of address, date or time is normalised per edit, chosen by the
                    // edited column's name. The address helper's message output is discarded.
                    if ((CurrentGrid.Columns[e.ColumnIndex].Name == addressCheck))
                    {
                        CurrentGrid[addressCheck, e.RowIndex].Value = Helper.get_address(CurrentGrid[addressCheck, e.RowIndex].Value.ToString(), out addressMessage);
                    }
                    else if ((CurrentGrid.Columns[e.ColumnIndex].Name == dateCheck))
                    {
                        CurrentGrid[dateCheck, e.RowIndex].Value = Helper.get_date(CurrentGrid[dateCheck, e.RowIndex].Value.ToString());
                    }
                    else if ((CurrentGrid.Columns[e.ColumnIndex].Name == timeCheck))
                    {
                        CurrentGrid[timeCheck, e.RowIndex].Value = Helper.get_time(CurrentGrid[timeCheck, e.RowIndex].Value.ToString());
                    }
                    // The Stop number is rewritten on every edit of a row, whatever column was
                    // edited; row index 0 becomes stop 1 and row 2 becomes stop 3.
                    CurrentGrid[stopCheck, e.RowIndex].Value = e.RowIndex + 1;
                }
            }
            // isLoadValid runs even when the edit was on a header or the new row.
            isLoadValid();
        }

        /// <summary>
        /// A double-click both records the cell for later use by btnDeleteStopData_Click and
        /// deletes through loadStopsDelete at once.
        /// </summary>
        private void dgvNewLoadStops_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                if (dgvNewLoadStops.Rows[e.RowIndex].IsNewRow == false)
                {
                    rowIndexToDelete = e.RowIndex;
                    columnIndexToDelete = e.ColumnIndex;
                    if (columnIndexToDelete > -1 && rowIndexToDelete > -1)
                    {
                        try
                        {
                            // Any exception from the delete is swallowed, so a failed delete
                            // leaves the grid as it was with no message.
                            new ELNEBEX.BusinessLogic.delete.loadStopsDelete(rowIndexToDelete, columnIndexToDelete, dgvNewLoadStops, "Stop Address", "Stop");
                        }
                        catch { }
                    }
                }
            }
            isLoadValid();
        }

        /// <summary>
        /// Acts on the cell most recently stored by dgvNewLoadStops_CellDoubleClick, and only when
        /// both stored indexes are non-negative.
        /// </summary>
        private void btnDeleteStopData_Click(object sender, EventArgs e)
        {
            if (columnIndexToDelete > -1 && rowIndexToDelete > -1)
            {
                try
                {
                    new ELNEBEX.BusinessLogic.delete.loadStopsDelete(rowIndexToDelete, columnIndexToDelete, dgvNewLoadStops, "Stop Address", "Stop");
                }
                catch { }
            }
        }

        private void dgvNewLoadStops_Leave(object sender, EventArgs e)
        {
            // Nothing is recalculated or validated until both the first driver and the truck are
            // filled in.
            if (string.IsNullOrWhiteSpace(txtNewLoadDriver1.Text) || string.IsNullOrWhiteSpace(txtNewLoadTruck.Text))
                return;
            try
            {
                // The recalculation runs before date validation, so labels and miles refresh even
                // when the dates later fail the check.
                loadReCalculate();
                dgvNewLoadStops.ClearSelection();
                List<string> stopCheck = new List<string> { };
                foreach (DataGridViewRow dgv in dgvNewLoadStops.Rows)
                {
                    if (dgv.IsNewRow == false)
                    {
                        // Only rows with a non-empty address (cell 1) take part in the date check;
                        // cells 2 and 3 hold date and time.
                        if (dgv.Cells[1].Value.ToString() != "")
                        {
                            DateTime Stop_Date = new DateTime();
                            // A value that fails to parse leaves DateTime.MinValue, so that stop
                            // contributes "01/01/0001 00:00:00" to the list; "/" in the format is
                            // the current culture's date separator.
                            DateTime.TryParse(dgv.Cells[2].Value.ToString(), out Stop_Date);
                            DateTime Stop_Time = new DateTime();
                            DateTime.TryParse(dgv.Cells[3].Value.ToString(), out Stop_Time);
                            stopCheck.Add($"{Stop_Date.ToString("MM/dd/yyyy")} {Stop_Time.ToString("HH:mm:ss")}");
                        }
                    }
                }
                // An empty result means the stop dates passed; any other text is the message to
                // show.
                string date_validate_message = BusinessLogic.validate.validateActions.validDateRangeAndCurrent(stopCheck);
                if (date_validate_message != "")
                {
                    richTextBoxNewLoad.Text = date_validate_message;
                    richTextBoxNewLoad.BackColor = System.Drawing.Color.Orange;
                }
                else
                {
                    richTextBoxNewLoad.Text = date_validate_message;
                    // On success the background is reset by copying the colour of
                    // richTextBoxFuelPrices.
                    richTextBoxNewLoad.BackColor = richTextBoxFuelPrices.BackColor;
                }

                // Maps the grid's column indexes 0 to 3 to their names for dgvEditsAndFormats,
                // together with the broker text and the time-zone and lat/lon column names.
                Dictionary<int, string> stopColumns2 = new Dictionary<int, string>();
                stopColumns2.Add(0, "Stop");
                stopColumns2.Add(1, "Stop Address");
                stopColumns2.Add(2, "Stop Date");
                stopColumns2.Add(3, "Stop Time");
                // Any exception in the leave handling, such as a null cell value, is swallowed,
                // leaving the grid unformatted.
                new ELNEBEX.BusinessLogic.edits.dgvEditsAndFormats(dgvNewLoadStops, txtNewLoadLoadBroker.Text, 0, 1, "Stop", "Stop Address", "Stop Date", "Stop Time", stopColumns2, "Time Zone", "Lat_Lon");
            }
            catch { }
        }

        private void dgvNewLoadMiles_Leave(object sender, EventArgs e)
        {
            dgvNewLoadMiles.ClearSelection();
        }

        /// <summary>
        /// Recomputes empty and loaded miles, driving times and per-mile rates from the stops grid
        /// and the load fields.
        /// </summary>
        private void loadReCalculate()
        {
            try
            {
                // Labels are cleared first, so a failure anywhere below leaves them blank rather
                // than showing stale figures.
                this.lblNewLoadEntryLoadMiles.Text = "";
                this.lblNewLoadsEmptyFromAddress.Text = "";
                this.lblNewLoadsEmptyFromMiles.Text = "";
                this.lblNewLoadsRateLoaded.Text = "";
                this.lblNewLoadsRateTotal.Text = "";
                string ThisCo = Helper.carrier.Item1;
                // The rate-con model is refreshed from the text boxes because the truck and amount
                // set here are read further down.
                tRateConHere.This_RateCon.load_number = txtNewLoadLoadNumber.Text;
                tRateConHere.This_RateCon.load_broker = txtNewLoadLoadBroker.Text;
                tRateConHere.This_RateCon.load_amount = txtNewLoadLoadAmount.Text;
                tRateConHere.This_RateCon.load_truck = txtNewLoadTruck.Text;
                // The stops grid must be bound to a DataTable; a different data source makes this
                // cast throw and ends the recalculation.
                DataTable dt = (DataTable)dgvNewLoadStops.DataSource;
                List<BusinessLogic.read_documents.readRateCon.stopData_RateCon> parsedStops = new();
                foreach (DataRow row in dt.AsEnumerable())
                {
                    try
                    {
                        // Each stop is rebuilt with an upper-case address, the date as yyyy-MM-dd
                        // and the time as HH:mm:ss; a row whose number, date or time fails to
                        // parse is skipped, so load_stops can be shorter than the grid.
                        parsedStops.Add(new() { stop_number = int.Parse(row["Stop"].ToString()), stop_address = row["Stop Address"].ToString().ToUpper(), stop_date = DateTime.Parse(row["Stop Date"].ToString()).ToString("yyyy-MM-dd"), stop_time = DateTime.Parse(row["Stop Time"].ToString()).ToString("HH:mm:ss") });
                    }
                    catch { }
                }
                tRateConHere.This_RateCon.load_stops = parsedStops;
                string lastDate = "";
                try
                {
                    // lastDate is the first parsed stop's date and time, or empty when no stop
                    // parsed.
                    lastDate = tRateConHere.This_RateCon.load_stops[0].stop_date + " " + tRateConHere.This_RateCon.load_stops[0].stop_time;
                }
                catch { }
                // Mileage is computed only for two or more stops; with fewer, the labels stay
                // cleared.
                if (tRateConHere.This_RateCon.load_stops.Count > 1)
                {
                    //Empty Miles Find..
                    string lastDelivery = "";
                    double emptyMiles = 0; double loadedMiles = 0;
                    string emptyMiles_DrivingTime = "0:0";
                    string loadedMiles_DrivingTime = "0:0";
                    //To me this is just reverse logic, but see date condition and do if pickup date is before that date!
                    DataTable dt_fromLoad1 = DataAccess.getData.get_dt("SELECT COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2) AS LastDelivery " +
                        $"FROM tblLoads1 WHERE CONVERT(CONCAT_WS(' ',LoadDate,LoadTime), DATETIME) < '{MySql.Data.MySqlClient.MySqlHelper.EscapeString(lastDate)}' " +
                        $"AND LoadThisCo = '{MySql.Data.MySqlClient.MySqlHelper.EscapeString(ThisCo ?? "")}' AND LoadTruck = '{MySql.Data.MySqlClient.MySqlHelper.EscapeString(tRateConHere.This_RateCon.load_truck ?? "")}' AND Cancelled IS NULL " +
                        $"ORDER BY LoadDate DESC,LoadTime DESC");
                    // The query above finds the truck's most recent uncancelled load for this
                    // company that started before the first stop. COALESCE returns its
                    // highest-numbered non-null stop column, from Stop12 down to Stop2, as the
                    // previous delivery. The empty route then runs from that delivery to the first
                    // stop.
                    List<string> movements = new List<string> { tRateConHere.This_RateCon.load_stops[0].stop_address };
                    if (dt_fromLoad1.Rows.Count > 0)
                    {
                        // With no earlier load, the empty route holds only the first stop, and
                        // that address is also shown as "Empty From".
                        movements = new List<string> { dt_fromLoad1.Rows[0]["LastDelivery"].ToString(), tRateConHere.This_RateCon.load_stops[0].stop_address };
                    }
                    lastDelivery = movements[0];
                    emptyMiles = 0;
                    // The loaded route is every parsed stop address in grid order.
                    List<string> movementsLoad = tRateConHere.This_RateCon.load_stops.Select(dd => dd.stop_address).ToList();
                    // Two mileage requests are made, one tagged "Empty" and one tagged "Loaded".
                    addressValidater.ALK_Miles emptyMilesCall = addressValidater.ALK_Miler(movements, "Empty");
                    addressValidater.ALK_Miles loadedMilesCall = addressValidater.ALK_Miler(movementsLoad, "Loaded");
                    double emptyMiles_updated = 0; double loadedMiles_updated = 0;
                    //also driving times calc
                    if (emptyMilesCall.MileageReportLines != null)
                    {
                        // The route totals come from the last mileage report line; a miles value
                        // that does not parse leaves 0.
                        double.TryParse(emptyMilesCall.MileageReportLines[emptyMilesCall.MileageReportLines.Length - 1].TMiles, out emptyMiles_updated);
                        string emptyMiles_DrivingTimeTemp = emptyMilesCall.MileageReportLines[emptyMilesCall.MileageReportLines.Length - 1].THours;
                        List<int> parts = emptyMiles_DrivingTimeTemp.Split(':').Select(st => int.Parse(st)).ToList();
                        emptyMiles_DrivingTime = emptyMiles_DrivingTimeTemp;
                    }
                    if (loadedMilesCall.MileageReportLines != null)
                    {
                        double.TryParse(loadedMilesCall.MileageReportLines[loadedMilesCall.MileageReportLines.Length - 1].TMiles, out loadedMiles_updated);
                        string loadedMiles_DrivingTimeTemp = loadedMilesCall.MileageReportLines[loadedMilesCall.MileageReportLines.Length - 1].THours;
                        List<int> parts = loadedMiles_DrivingTimeTemp.Split(':').Select(st => int.Parse(st)).ToList();
                        loadedMiles_DrivingTime = loadedMiles_DrivingTimeTemp;
                    }
                    // Driving times stay "0:0" when a request returns no report lines.
                    this.lblNewLoadEntryLoadDrivingTime.Text = $"Estimated Driving Time Empty: {emptyMiles_DrivingTime}\nEstimated Driving Time Loaded: {loadedMiles_DrivingTime}";
                    emptyMiles = emptyMiles_updated;
                    loadedMiles = loadedMiles_updated;
                    // loaded_driving_time keeps the loaded time with a " hours" suffix for use
                    // outside this method.
                    loaded_driving_time = $"{loadedMiles_DrivingTime} hours";
                    //Report Data
                    List<string> listOfState = Helper._states_US_CA.Split('|').ToList();
                    string mileWhere = string.Join("','", listOfState.ToArray());
                    // Per-state miles go into a new table with one row per state and leg, tagged
                    // "Empty" or "Loaded".
                    DataTable dt_miles = new DataTable();
                    dt_miles.Columns.AddRange(new DataColumn[3] { new DataColumn("State", typeof(string)),
                            new DataColumn("Miles", typeof(double)),
                            new DataColumn("EmptyOrLoaded", typeof(string))});
                    if (emptyMilesCall.StateReportLines != null)
                    {
                        foreach (addressValidater.Statereportline stRow in emptyMilesCall.StateReportLines)
                        {
                            // Only report lines whose state or country code, upper-cased, appears
                            // in the pipe-separated _states_US_CA list are kept.
                            if (listOfState.Contains(stRow.StCntry.ToUpper()))
                            {
                                double mileToday_Empty = 0;
                                double.TryParse(stRow.Total, out mileToday_Empty);
                                dt_miles.Rows.Add(stRow.StCntry.ToUpper(), mileToday_Empty, "Empty");
                            }
                        }
                        emptyMiles_DrivingTime = "";
                    }
                    if (loadedMilesCall.StateReportLines != null)
                    {
                        foreach (addressValidater.Statereportline stRow in loadedMilesCall.StateReportLines)
                        {
                            if (listOfState.Contains(stRow.StCntry.ToUpper()))
                            {
                                double mileToday_Loaded = 0;
                                double.TryParse(stRow.Total, out mileToday_Loaded);
                                dt_miles.Rows.Add(stRow.StCntry.ToUpper(), mileToday_Loaded, "Loaded");
                            }
                        }
                    }
                    // The amount is parsed after removing "$" and trimming; double.TryParse
                    // accepts the culture's thousands separator, so "$1,200" gives 1200, and text
                    // that does not parse gives 0.
                    double loadedMiles1 = loadedMiles; double.TryParse(tRateConHere.This_RateCon.load_amount.Replace("$", "").Trim(), out double loadedCost1);
                    // The "#,##0.0" format gives one decimal with grouping, so 1234.56 shows as
                    // "1,234.6".
                    lblNewLoadEntryLoadMiles.Text = $"Load Total Miles: {(emptyMiles + loadedMiles1).ToString("#,##0.0")}\nEmpty: {emptyMiles.ToString("#,##0.0")}  Loaded: {loadedMiles1.ToString("#,##0.0")}";
                    lblNewLoadsEmptyFromAddress.Text = "Empty From: " + lastDelivery;
                    lblNewLoadsEmptyFromMiles.Text = emptyMiles.ToString("#,##0.0");
                    // Rates divide the amount by loaded miles and by total miles. With 1200, 400
                    // loaded and 50 empty, they show "$ 3.00/mi" and "$ 2.67/mi".
                    lblNewLoadsRateLoaded.Text = "Loaded: " + (loadedCost1 / loadedMiles1).ToString("$ #,##0.00") + "/mi";
                    lblNewLoadsRateTotal.Text = "Total:  " + (loadedCost1 / (emptyMiles + loadedMiles1)).ToString("$ #,##0.00") + "/mi";
                    // Binding the new table replaces whatever the miles grid showed before.
                    dgvNewLoadMiles.DataSource = dt_miles;
                }

            }
            catch { }
        }

        
    }
}
