/*
 * Saves new freight loads to a MySQL table and edits existing ones from a WinForms form.
 * addNewLoadFromDT turns one parsed load and its stops into a single parameterized INSERT IGNORE.
 * The stop-grid handlers let a user insert, delete and reformat stops. Whether the stops grid has
 * an Add_New column acts as a shared mode switch: the save button, cell-click and end-edit
 * handlers all check it and use new-load behaviour only when it is present.
 * buttonSaveChanges_Click writes one value into one column for every load in the department grid's
 * view, leaving out rows already linked to a settlement PDF.
 */
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini
    {
        /// <summary>
        /// Saves one load read from a rate confirmation into tblLoads1, spreading up to twelve
        /// stops across the Stop1..Stop12 column groups. Any exception, from opening the connection
        /// to executing the insert, is caught here, shown to the user and returned as false.
        /// </summary>
        public static bool addNewLoadFromDT(bool hasBOL, bool hasRateCon, string user_, string loadSubmissionTimesThis, BusinessLogic.read_documents.one_Load ld, string LoadMC)
        {
            string additionalDBColumnNamesAndValuesCombined = "";
            string additionalValuesCombined = "";
            // The column tail and the placeholder tail are two parallel strings. The name at each
            // position in one must match the same position in the other, so any column must be
            // added to or removed from both.
            additionalValuesCombined = ",@Stop1_TimeZone,@Stop2_TimeZone,@Stop3_TimeZone,@Stop4_TimeZone,@Stop5_TimeZone,@Stop6_TimeZone,@Stop7_TimeZone,@Stop8_TimeZone,@Stop9_TimeZone,@Stop10_TimeZone,@Stop11_TimeZone,@Stop12_TimeZone,@loadSubmissionTimes,@RateConfirmation,@BOL,@ReadyToinvoice,@LoadBrokerInvoiceAddress,@doNotFactor,@broker_emails_phones_from_rate_con";
            additionalDBColumnNamesAndValuesCombined = ",Stop1_TimeZone,Stop2_TimeZone,Stop3_TimeZone,Stop4_TimeZone,Stop5_TimeZone,Stop6_TimeZone,Stop7_TimeZone,Stop8_TimeZone,Stop9_TimeZone,Stop10_TimeZone,Stop11_TimeZone,Stop12_TimeZone,loadSubmissionTimes,RateConfirmation,BOL,ReadyToinvoice,LoadBrokerInvoiceAddress,doNotFactor,broker_emails_phones_from_rate_con";

            try
            {
                string cqIgnore;
                // With INSERT IGNORE, MySQL reports rows that break a unique key as warnings
                // instead of errors, so a repeated load is skipped without an exception. LoadID
                // receives a literal NULL in the VALUES list rather than a value taken from ld.
                cqIgnore = "INSERT IGNORE INTO tblLoads1 (LoadID,LoadNumber,LoadBroker,LoadDispatcher,LoadDispatchPercent,LoadAmount,LoadLumper,LoadDetention,LoadLabor,LoadTONU,LoadOtherTitle1,LoadOther1,LoadDriver1,LoadDriver2,LoadTruck,LoadTrailer,Stop1,Stop1_Date,Stop1_Time,Stop2,Stop2_Date,Stop2_Time,Stop3,Stop3_Date,Stop3_Time,Stop4,Stop4_Date,Stop4_Time,Stop5,Stop5_Date,Stop5_Time,Stop6,Stop6_Date,Stop6_Time,Stop7,Stop7_Date,Stop7_Time,Stop8,Stop8_Date,Stop8_Time,Stop9,Stop9_Date,Stop9_Time,Stop10,Stop10_Date,Stop10_Time,Stop11,Stop11_Date,Stop11_Time,Stop12,Stop12_Date,Stop12_Time,LoadThisCo,LoadMappedMileage,LoadMappedDeadHeadMileage,loadKey,LoadDate,LoadTime,LoadLastStopDate,LoadLastStopTime,LoadLastDelivery,deadHeadStartStop,LoadBrokerContact,LoadBrokerPhone,LoadBrokerEmail,LoadBrokerInvoiceEmail,LoadShipper,LoadShipperContact,LoadShipperPhone,LoadFreight,LoadWeight,dispatcher_Capture,is_new,LoadPickUpNumber" + additionalDBColumnNamesAndValuesCombined + ") VALUES(" + "NULL" + ",@LoadNumber,@LoadBroker,@LoadDispatcher,@LoadDispatchPercent,@LoadAmount,@LoadLumper,@LoadDetention,@LoadLabor,@LoadTONU,@LoadOtherTitle1,@LoadOther1,@LoadDriver1,@LoadDriver2,@LoadTruck,@LoadTrailer,@Stop1,@Stop1_Date,@Stop1_Time,@Stop2,@Stop2_Date,@Stop2_Time,@Stop3,@Stop3_Date,@Stop3_Time,@Stop4,@Stop4_Date,@Stop4_Time,@Stop5,@Stop5_Date,@Stop5_Time,@Stop6,@Stop6_Date,@Stop6_Time,@Stop7,@Stop7_Date,@Stop7_Time,@Stop8,@Stop8_Date,@Stop8_Time,@Stop9,@Stop9_Date,@Stop9_Time,@Stop10,@Stop10_Date,@Stop10_Time,@Stop11,@Stop11_Date,@Stop11_Time,@Stop12,@Stop12_Date,@Stop12_Time,@LoadThisCo,@LoadMappedMileage,@LoadMappedDeadHeadMileage,@loadKey,@LoadDate,@LoadTime,@LoadLastStopDate,@LoadLastStopTime,@LoadLastDelivery,@deadHeadStartStop,@LoadBrokerContact,@LoadBrokerPhone,@LoadBrokerEmail,@LoadBrokerInvoiceEmail,@LoadShipper,@LoadShipperContact,@LoadShipperPhone,@LoadFreight,@LoadWeight,@dispatcher_Capture,@is_new,@LoadPickUpNumber" + additionalValuesCombined + ")";

                string goodLoadInsert = "Yes";

                using (var connection = new MySql.Data.MySqlClient.MySqlConnection(ELNEBEX.Helper.ConnectionString))
                {
                    connection.Open();
                    using (MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(cqIgnore, connection))
                    {
                        if (goodLoadInsert == "Yes") command.Parameters.AddWithValue("@LoadID", ld.LoadID);
                        command.Parameters.AddWithValue("@LoadNumber", ld.LoadNumber);
                        command.Parameters.AddWithValue("@LoadBroker", ld.BrokerName);
                        command.Parameters.AddWithValue("@LoadDispatcher", ld.Dispatcher);
                        command.Parameters.AddWithValue("@LoadDispatchPercent", ld.DispatchPercentFraction);
                        command.Parameters.AddWithValue("@LoadAmount", ld.LoadAmount);
                        command.Parameters.AddWithValue("@LoadLumper", ld.LoadLumper);
                        command.Parameters.AddWithValue("@LoadDetention", ld.LoadDetention);
                        command.Parameters.AddWithValue("@LoadLabor", ld.LoadLabor);
                        command.Parameters.AddWithValue("@LoadTONU", ld.LoadTONU);
                        command.Parameters.AddWithValue("@LoadOtherTitle1", ld.LoadOtherTitle);
                        command.Parameters.AddWithValue("@LoadOther1", ld.LoadOtherDollars);
                        command.Parameters.AddWithValue("@LoadDriver1", ld.LoadDriver1);
                        command.Parameters.AddWithValue("@LoadDriver2", ld.LoadDriver2);
                        command.Parameters.AddWithValue("@LoadTruck", ld.LoadTruck);
                        command.Parameters.AddWithValue("@LoadTrailer", ld.LoadTrailer);
                        // The loop always runs over twelve slots. Stops after the twelfth are not
                        // saved, and slots past the end of ld.stops are bound to NULL so every
                        // @StopN placeholder in the SQL has a value. For example, a load with
                        // three stops fills Stop1 to Stop3 and leaves Stop4 to Stop12 NULL.
                        for (int i = 1; i <= 12; i++)
                        {
                            string stopParam = "@Stop" + i;
                            string stopDateParam = "@Stop" + i + "_Date";
                            string stopTimeParam = "@Stop" + i + "_Time";
                            string stopTimeZoneParam = "@Stop" + i + "_TimeZone";
                            string stopLatLonParam = "@Stop" + i + "_LatLon";

                            try
                            {
                                // Slot i reads list index i - 1 because the columns are numbered
                                // from 1 and the list from 0.
                                if (i <= ld.stops.Count())
                                {
                                    command.Parameters.AddWithValue(stopParam, ld.stops[i - 1].StopAddress);
                                    // The date and time are sent as text in MySQL-friendly
                                    // formats. A stop at 2:05 PM on March 9 becomes
                                    // "yyyy-03-09" and "14:05:00".
                                    command.Parameters.AddWithValue(stopDateParam, ld.stops[i - 1].StopDate.ToString("yyyy-MM-dd"));
                                    command.Parameters.AddWithValue(stopTimeParam, ld.stops[i - 1].StopTime.ToString("HH:mm:ss"));
                                    command.Parameters.AddWithValue(stopTimeZoneParam, ld.stops[i - 1].Time_Zone);
                                    command.Parameters.AddWithValue(stopLatLonParam, ld.stops[i - 1].LatLon);
                                }
                                else
                                {
                                    command.Parameters.AddWithValue(stopParam, null);
                                    command.Parameters.AddWithValue(stopDateParam, null);
                                    command.Parameters.AddWithValue(stopTimeParam, null);
                                    command.Parameters.AddWithValue(stopTimeZoneParam, null);
                                    command.Parameters.AddWithValue(stopLatLonParam, null);
                                }
                            }
                            catch
                            {
                                // If reading a stop throws, the four placeholders that the SQL
                                // uses for that slot are bound to NULL. A bad stop then leaves its
                                // slot empty instead of reaching the outer catch and failing the
                                // whole insert.
                                command.Parameters.AddWithValue(stopParam, null);
                                command.Parameters.AddWithValue(stopDateParam, null);
                                command.Parameters.AddWithValue(stopTimeParam, null);
                                command.Parameters.AddWithValue(stopTimeZoneParam, null);
                            }
                        }

                        // Empty strings are turned into NULL so blank rate-con fields are stored
                        // as NULL, not ''. Whitespace-only text is not empty under IsNullOrEmpty
                        // and is stored as given.
                        command.Parameters.AddWithValue("@LoadBrokerContact", string.IsNullOrEmpty(ld.Broker_Contact_Name) ? null : ld.Broker_Contact_Name);
                        command.Parameters.AddWithValue("@LoadBrokerPhone", string.IsNullOrEmpty(ld.Broker_Contact_Phone) ? null : ld.Broker_Contact_Phone);
                        command.Parameters.AddWithValue("@LoadBrokerEmail", string.IsNullOrEmpty(ld.Broker_Contact_Email) ? null : ld.Broker_Contact_Email);
                        command.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", string.IsNullOrEmpty(ld.BrokerInvoiceEmail) ? null : ld.BrokerInvoiceEmail);
                        command.Parameters.AddWithValue("@LoadShipper", string.IsNullOrEmpty(ld.Shipper_Name) ? null : ld.Shipper_Name);
                        command.Parameters.AddWithValue("@LoadShipperContact", string.IsNullOrEmpty(ld.Shipper_Contact_Name) ? null : ld.Shipper_Contact_Name);
                        command.Parameters.AddWithValue("@LoadShipperPhone", string.IsNullOrEmpty(ld.Shipper_Contact_Phone) ? null : ld.Shipper_Contact_Phone);
                        command.Parameters.AddWithValue("@LoadFreight", string.IsNullOrEmpty(ld.Load_Freight) ? null : ld.Load_Freight);
                        command.Parameters.AddWithValue("@LoadWeight", string.IsNullOrEmpty(ld.Load_Weight) ? null : ld.Load_Weight);
                        // The pick-up number column is filled from ld.Load_Instructions.
                        command.Parameters.AddWithValue("@LoadPickUpNumber", string.IsNullOrEmpty(ld.Load_Instructions) ? null : ld.Load_Instructions);
                        command.Parameters.AddWithValue("@LoadMappedMileage", ld.LoadMappedMileage);
                        command.Parameters.AddWithValue("@LoadMappedDeadHeadMileage", ld.LoadMappedMileageEmpty);
                        if (goodLoadInsert == "Yes") command.Parameters.AddWithValue("@LoadThisCo", LoadMC);
                        // The key joins the carrier value and the load number with an underscore,
                        // so LoadMC "123456" and load number "A77" give "123456_A77".
                        if (goodLoadInsert == "Yes") command.Parameters.AddWithValue("@loadKey", LoadMC + "_" + ld.LoadNumber);
                        command.Parameters.AddWithValue("@LoadDate", ld.Stop1_Date_toDB);
                        command.Parameters.AddWithValue("@LoadTime", ld.Stop1_Time_toDB);
                        command.Parameters.AddWithValue("@LoadLastStopDate", ld.LastStopDate_toDB);
                        command.Parameters.AddWithValue("@LoadLastStopTime", ld.LastStopTime_toDB);
                        command.Parameters.AddWithValue("@LoadLastDelivery", ld.LoadLastDelivery);
                        if (goodLoadInsert == "Yes") command.Parameters.AddWithValue("@RateConfirmation", ld.RateConfirmation);
                        if (goodLoadInsert == "Yes") command.Parameters.AddWithValue("@BOL", ld.BOL);
                        // "Yes" is stored only when both documents have non-blank text. Otherwise
                        // NULL is stored: a RateConfirmation of "rc.pdf" with a BOL of " " gives
                        // NULL, because whitespace counts as missing.
                        command.Parameters.AddWithValue("@ReadyToInvoice", (!string.IsNullOrWhiteSpace(ld.RateConfirmation) && !string.IsNullOrWhiteSpace(ld.BOL)) ? "Yes" : null);
                        command.Parameters.AddWithValue("@doNotFactor", ld.doNotFactor);
                        command.Parameters.AddWithValue("@deadHeadStartStop", ld.deadHeadStartStopAddress_toDB);
                        command.Parameters.AddWithValue("@dispatcher_Capture", user_);
                        command.Parameters.AddWithValue("@is_new", ld.is_new);
                        command.Parameters.AddWithValue("@loadSubmissionTimes", ld.loadSubmissionTimes);
                        command.Parameters.AddWithValue("@LoadBrokerInvoiceAddress", ld.LoadBrokerInvoiceAddress);
                        command.Parameters.AddWithValue("@broker_emails_phones_from_rate_con", ld.broker_emails_phones_from_rate_con);
                        // The row count returned here is not read, so a row skipped by IGNORE
                        // still leads to a return of true.
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, from opening the connection to running the insert, is shown with
                // the exception text and turned into false for the caller.
                Syncfusion.Windows.Forms.MessageBoxAdv.Show("The load could not be saved.\n\n" + ex.Message, "LOAD NOT SAVED");
                return false;
            }
        }
        private void buttonSaveLoad_Click(object sender, EventArgs e)
        {
            // If the stops grid has an Add_New column, the form is entering a new load. Without
            // that column it is editing an existing one.
            if (sfDataGridStops.Columns.Where(gc => gc.MappingName == "Add_New").Count() > 0)
            {
                SaveNewLoad(true, false);
            }
            else
            {
                SaveLoadChanges();
            }
        }

        private void sfDataGridStops_CellClick(object sender, CellClickEventArgs e)
        {
            if (sfDataGridStops.Columns.Where(gc => gc.MappingName == "Add_New").Count() > 0)
            {
                var sourceList = (sfDataGridStops.DataSource as List<load_stop>);
                // Row index 0 is the header row, so clicks on it are ignored. Data row k maps to
                // list index k - 1.
                if (e.DataRow.RowIndex < 1) return;

                if (sfDataGridStops.Columns[e.DataColumn.Index].MappingName == "Add_New")
                {
                    // The blank stop goes before the clicked row. Clicking Add_New on row 3
                    // inserts at index 2, the old third stop moves to fourth place, and
                    // renumbering then gives the new stop StopNumber 3.
                    sourceList.Insert(e.DataRow.RowIndex - 1, new load_stop());
                    formatGrid();
                }
                else if (sfDataGridStops.Columns[e.DataColumn.Index].MappingName == "Delete")
                {
                    sourceList.RemoveAt(e.DataRow.RowIndex - 1);
                    formatGrid();
                }

                // This local function uses the sourceList captured above. It is called only after
                // sourceList has been changed in place.
                void formatGrid()
                {
                    // Stop numbers are reassigned 1..n after each insert or delete, so they always
                    // match the list order with no gaps.
                    for (int i = 0; i < sourceList.Count; i++)
                    {
                        sourceList[i].StopNumber = i + 1;
                    }

                    sfDataGridStops.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCells;
                    // Binding an empty list first and then sourceList again makes the grid rebuild
                    // its rows from the changed list. Because the columns are regenerated, their
                    // widths and visibility are set again below.
                    sfDataGridStops.DataSource = new List<load_stop>();
                    sfDataGridStops.DataSource = sourceList;
                    sfDataGridStops.Columns["Address"].AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCells;
                    sfDataGridStops.Columns["StopNumber"].Width = 30;
                    sfDataGridStops.Columns["StopNumber"].HeaderText = "";
                    sfDataGridStops.Columns["StopNumber"].HeaderText = "";
                    sfDataGridStops.Columns["stop_key"].Visible = false;
                    sfDataGridStops.Columns["DateTime"].Visible = false;
                    sfDataGridStops.BackColor = appColors.inputs_BackColor;
                    // The fixed columns take 30 + 80 + 70 + 80 + 70 = 330 pixels, and 2 more are
                    // kept back, so Address fills the rest. A grid 900 pixels wide gives Address
                    // 568.
                    sfDataGridStops.Columns["Address"].Width = sfDataGridStops.Width - 2 - 330;
                    sfDataGridStops.Columns["Date"].Width = 80;
                    sfDataGridStops.Columns["Time"].Width = 70;
                    sfDataGridStops.Columns["Add_New"].Width = 80;
                    sfDataGridStops.Columns["Delete"].Width = 70;
                }
            }
        }

        private void sfDataGridStops_CurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs e)
        {
            if (sfDataGridStops.Columns.Where(gc => gc.MappingName == "Add_New").Count() > 0)
            {
                // Edits are handled only in new-load mode. A null cell value leaves the cell
                // unchanged in every branch.
                string currentValue = sfDataGridHelper.GetCellValue(sfDataGridStops, e.DataRow.Index, e.DataColumn.Index);

                if (sfDataGridStops.Columns[e.DataColumn.Index].MappingName == "Address")
                {
                    // Text with exactly four comma-separated parts is kept as typed. "12 Main St,
                    // Springfield, IL, 62701" has four parts and stays. "12 Main St Springfield
                    // IL" has one, so it is replaced by the result of getFormattedAddress.
                    if (currentValue != null && currentValue.Split(',').Length != 4)
                    {
                        sfDataGridHelper.SetCellValue(sfDataGridStops, ELNEBEX.BusinessLogic.address.addressValidater.getFormattedAddress(currentValue), e.DataRow.Index, "Address");
                    }
                }
                else if (sfDataGridStops.Columns[e.DataColumn.Index].MappingName == "Date")
                {
                    if (currentValue != null)
                    {
                        // The typed date is overwritten with the value get_date returns for the
                        // "Display" mode. The Time branch below works the same way through
                        // get_time.
                        sfDataGridHelper.SetCellValue(sfDataGridStops, ELNEBEX.Helper.get_date(currentValue, "Display"), e.DataRow.Index, "Date");
                    }
                }
                else if (sfDataGridStops.Columns[e.DataColumn.Index].MappingName == "Time")
                {
                    if (currentValue != null)
                    {
                        sfDataGridHelper.SetCellValue(sfDataGridStops, ELNEBEX.Helper.get_time(currentValue, "Display", false), e.DataRow.Index, "Time");
                    }
                }
            }
        }

        /// <summary>
        /// Lists the fifteen column names held in the comma list. A new list is split from that
        /// text on every read.
        /// </summary>
        private List<string> MultiSaveList
        {
            get
            {
                string strValues = "LoadBroker,LoadDriver1,LoadDriver2,LoadDispatcher,LoadTruck,LoadTrailer,LoadDispatchFee,LoadDispatchPercent,LoadAmount,LoadDetention,LoadLumper,LoadTONU,doNotInvoice,doNotFactor,Cancelled";
                return strValues.Split(',').ToList();
            }
        }
        private void buttonSaveChanges_Click(object sender, EventArgs e)
        {
            // The text box is the default editor. A visible percent box replaces it, and a visible
            // currency editor replaces either one because it is checked last.
            Control visibleEditor = textBoxExt1;

            if (percentTextBox1.Visible)
                visibleEditor = percentTextBox1;

            if (this.currencyEdit1.Visible)
                visibleEditor = this.currencyEdit1;

            // Each record in the department grid's view is paired with its LoadID and the editor's
            // raw text. Only the records in View.Records are updated.
            var loadIdValues = this.sfDataGridDept.View.Records.Select(ld => new LoadIdAndValue<long, string>(((LoadELNEBEXLight)ld.Data).LoadID, visibleEditor.Text)).ToList();

            string colForStrValue = comboBoxMultiEdits.SelectedValue?.ToString();
            // If no column is chosen, the method stops before any database call.
            if (comboBoxMultiEdits.SelectedValue == null || colForStrValue == null) return;

            // This extra WHERE clause leaves out loads whose settle-address column names a
            // settlement PDF. The IS NULL branch is needed because NOT applied to a NULL LIKE
            // gives NULL, which would otherwise drop unsettled rows. LoadBroker, doNotInvoice,
            // doNotFactor and Cancelled get no filter.
            string selectedLeftBehind = "";
            if (colForStrValue == "LoadDriver1") selectedLeftBehind = " AND (NOT(LoadDriver1SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver1SettleAddress IS NULL)";
            if (colForStrValue == "LoadDriver2") selectedLeftBehind = " AND (NOT(LoadDriver2SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver2SettleAddress IS NULL)";
            if (colForStrValue == "LoadDispatcher") selectedLeftBehind = " AND (NOT(LoadDispatcherSettleAddress) LIKE '%Settlement.pdf%' OR LoadDispatcherSettleAddress IS NULL)";
            if (colForStrValue == "LoadTruck") selectedLeftBehind = " AND (NOT(LoadDriver1SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver1SettleAddress IS NULL)";
            if (colForStrValue == "LoadTrailer") selectedLeftBehind = " AND (NOT(LoadDriver1SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver1SettleAddress IS NULL)";
            if (colForStrValue == "LoadDispatchFee") selectedLeftBehind = " AND (NOT(LoadDispatcherSettleAddress) LIKE '%Settlement.pdf%' OR LoadDispatcherSettleAddress IS NULL)";
            if (colForStrValue == "LoadDispatchPercent") selectedLeftBehind = " AND (NOT(LoadDriver1SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver1SettleAddress IS NULL)";

            // Dispatch fee and percent take the percent box's DoubleValue as text instead of its
            // displayed text.
            if (colForStrValue == "LoadDispatchFee" || colForStrValue == "LoadDispatchPercent")
                loadIdValues = this.sfDataGridDept.View.Records.Select(ld => new LoadIdAndValue<long, string>(((LoadELNEBEXLight)ld.Data).LoadID, ((Syncfusion.Windows.Forms.Tools.PercentTextBox)visibleEditor).DoubleValue.ToString())).ToList();

            // Money columns use the LoadDriver1 filter and strip "$" and "," from the editor text,
            // so "$1,250.00" becomes "1250.00".
            foreach (string strColVal in "LoadAmount,LoadDetention,LoadLumper,LoadTONU".Split(',').ToList())
            {
                if (colForStrValue == strColVal)
                {
                    selectedLeftBehind = " AND (NOT(LoadDriver1SettleAddress) LIKE '%Settlement Statement.pdf%' OR LoadDriver1SettleAddress IS NULL)";
                    loadIdValues = this.sfDataGridDept.View.Records.Select(ld => new LoadIdAndValue<long, string>(((LoadELNEBEXLight)ld.Data).LoadID, $"{visibleEditor.Text.Replace("$", "").Replace(",", "")}")).ToList();
                }
            }
            // The chosen column name is placed directly into the SQL text, while the value and
            // load ID go in as parameters. The whole pair list is passed in one call.
            ELNEBEX.DataAccess.DapperAccess.updateDataWithParamsMySQL(
                $"UPDATE tblLoads1 " +
                $"SET {colForStrValue} = @ValueInput " +
                $"WHERE LoadID = @LoadID" + selectedLeftBehind + "", loadIdValues);

            // After the update, the Loads view is reloaded by calling the department change
            // handler directly with null event args, so that handler must accept a null argument.
            comboBoxSelectDept.SelectedValue = "Loads";
            CheckedRadio = "Yes";
            DeptComboBox_Changed(comboBoxSelectDept, null);
        }
    }
}
