/*
 * Handles the load-entry text boxes on the rate confirmation form: looking up what was typed,
 * filling in related fields, and showing attachments in the PDF viewers. On entering a box,
 * EnterInputs_Enter records which kind of value is being edited in DeptSelected and attaches a
 * suggestion list. On leaving, LeaveInputs_Leave checks the typed value against the matching
 * Helper.master_* table, opens a setup dialog for unknown values, and refreshes the form. The
 * broker suggestion events write the chosen address into BrokerAddress, which the leave handler
 * reads when the typed broker already exists. ViewerAndGroupBox loads and places a PDF viewer
 * panel, and the driver-documents grid opens attachments in the second viewer on double-click.
 */
using ELNEBEX.DataAccess;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace ELNEBEX.UI
{
    public partial class frmRateConsNew
    {
        #region Input Functions
        /// <summary>
        /// Runs when any load-entry text box loses focus, using the sender's identity to pick a
        /// branch. The broker branch returns early, so it skips the UNASSIGNED rule, the shared
        /// unknown-value dialog and the closing refresh. Every other branch sets TableName and
        /// blnExists and then falls through to them.
        /// </summary>
        private void LeaveInputs_Leave(object sender, EventArgs e)
        {
            var textBox = (TextBox)sender;
            TextBox dispatchBox = txtLoadInfoDispatcher;
            TextBox trkBox = txtLoadInfoTruck;
            TextBox traBox = txtLoadInfoTrailer;
            string TableName = "";
            // Lookups compare against this trimmed, upper-cased copy, so " abc " is matched as
            // "ABC". textBox.Text itself is left as typed.
            string textBoxText = textBox.Text.Trim().ToUpper(); //textBox variable
            bool blnExists = true;
            if (string.IsNullOrWhiteSpace(textBox.Text) && !string.IsNullOrWhiteSpace(textBoxText) && !textBoxText.Contains("["))
            {
                blnExists = false;
            }
            if (textBox == txtLoadInfoBrokerName)
            {
                // BrokerAddress is whatever the broker suggestion events last stored. It is kept
                // when the typed name is found, and replaced by the dialog's result when it is
                // not.
                TableName = "Broker";
                var BrAddress = BrokerAddress;
                // Single quotes are doubled so a name such as O'NEIL stays a valid DataTable
                // filter string. A count below one means no broker name matches exactly.
                if (Helper.master_Brokers.Select("BrName = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    Helper.current_broker_name = textBoxText;
                    // A name containing "[" skips the broker setup dialog, but the box text and
                    // address are still taken from the Helper fields below.
                    if (!Helper.current_broker_name.Contains("["))
                    {
                        frmSetupBrokers frmSetupBrokers = new frmSetupBrokers() { TopMost = true };
                        frmSetupBrokers.ShowDialog();
                    }

                    // The modal dialog has closed by this point, so the box and the address are
                    // reloaded from the shared Helper fields, whatever they now hold.
                    textBox.Text = Helper.current_broker_name;
                    BrAddress = Helper.current_broker_address ?? "";
                }
                txtBrokerInvoiceAddress.Text = BrAddress;
                lblBrokerAddress.Text = BrAddress;
                return;
            }
            else if (textBox == txtLoadInfoDriver1)
            {
                TableName = "Drivers";
                if (Helper.master_Drivers.Select("DriverNumber = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    blnExists = false;
                }
                //recommended way of setting up loads. Driver should be entered first, then the rest will autofill per the last load of that driver
                var driveridentifier = textBox.Text;
                // Finds this driver's loads where dispatcher, truck and trailer are all set to
                // something other than UNASSIGNED, sorted newest first, so row 0 is the most
                // recent fully assigned load. This filter uses the raw box text, not the
                // upper-cased copy.
                var lastLoadatDispatcher = Helper.master_Loads.Select("LoadDriver1 = '" + driveridentifier.Replace("'", "''") + "' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");
                if (lastLoadatDispatcher.Count() > 0)
                {
                    // The dispatcher is filled only when it is empty or UNASSIGNED, so one already
                    // chosen is kept. Truck and trailer below are always overwritten from the last
                    // load.
                    if (string.IsNullOrWhiteSpace(dispatchBox.Text) || dispatchBox.Text == "UNASSIGNED")
                    {
                        try
                        {
                            dispatchBox.Text = lastLoadatDispatcher[0]["LoadDispatcher"].ToString();
                        }
                        catch { }
                    }

                    //truck
                    try
                    {
                        trkBox.Text = lastLoadatDispatcher[0]["LoadTruck"].ToString();
                    }
                    catch { }

                    //trailer
                    try
                    {
                        traBox.Text = lastLoadatDispatcher[0]["LoadTrailer"].ToString();
                    }
                    catch { }

                    //date 
                    DateTime gridDateCutoff = DateTime.TryParse(lastLoadatDispatcher[0]["LoadDate"].ToString(), out DateTime oldestLoadDate) ? oldestLoadDate : new DateTime(2020, 1, 1);
                    // A last-load date in the future is pulled back to two days before today, so
                    // recent attachments are still selected. For example, a load dated next week
                    // gives a cutoff of today minus two days.
                    if (gridDateCutoff > DateTime.Today)
                    {
                        gridDateCutoff = DateTime.Today.AddDays(-2);
                    }
                    // View or Records can be null before the grid is bound, and then no rows are
                    // touched.
                    if (sfDataGridDriverDocs.View?.Records != null)
                    {
                        foreach (Syncfusion.Data.RecordEntry record in sfDataGridDriverDocs.View.Records)
                        {
                            if (record.Data is ELNEBEX.BusinessLogic.emails.EmailData.EmailAttachments myEmail)
                            {
                                // The comparison is strictly later, so an attachment stamped
                                // exactly at the cutoff stays unselected. Rows are only ever set
                                // to selected here, never cleared.
                                if (myEmail.EmailDate > gridDateCutoff)
                                {
                                    myEmail.Select = true;
                                }
                            }
                        }
                    }


                    var dispatcheridentifier = dispatchBox.Text;
                    var lastLoadatThisDispatcher = Helper.master_Loads.Select("LoadDriver1 = '" + driveridentifier.Replace("'", "''") + "' AND LoadDispatcher = '" + dispatcheridentifier.Replace("'", "''") + "'", "LoadDate DESC");
                }

            }
            else if (textBox == txtLoadInfoDriver2)
            {
                TableName = "Drivers";
                // Driver 2 only gets the existence check. It does not autofill anything the way
                // driver 1 does.
                if (Helper.master_Drivers.Select("DriverNumber = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    blnExists = false;
                }
            }
            else if (textBox == txtLoadInfoDispatcher)
            {
                TableName = "Dispatchers";
                if (Helper.master_Dispatchers.Select("sStaffNumber = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    blnExists = false;
                }
            }
            else if (textBox == txtLoadInfoTruck)
            {
                TableName = "Trucks";
                if (Helper.master_Trucks.Select("TrNumber = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    blnExists = false;
                }
            }
            else if (textBox == txtLoadInfoTrailer)
            {
                TableName = "Trailers";
                if (Helper.master_Trailers.Select("TrailNumber = '" + textBoxText.Replace("'", "''") + "'").Count() < 1)
                {
                    blnExists = false;
                }
                //make sure the hook is at the end of the input if it's entered and spelled correctly
                if (textBoxText.Contains("HOOK")) //good spelling
                {
                    textBoxText = textBoxText.Replace("HOOK", "") + "-HOOK";
                    textBoxText = textBoxText.Trim(new[] { '-' }).Replace("--", "-");
                    // Any text containing HOOK counts as known, so the setup dialog never opens
                    // for it, even if the trailer number is not in the table.
                    blnExists = true;
                    traBox.Text = textBoxText;
                }
            }
            // UNASSIGNED is always accepted as a valid placeholder, whichever box it was typed
            // into.
            if (textBoxText == "UNASSIGNED")
            {
                blnExists = true;
            }

            // An unknown, non-blank value is cleared from the box and handed to the setup dialog
            // through its static fields. These must be set before the dialog is constructed and
            // shown. Blank input never opens the dialog.
            if (!blnExists && !string.IsNullOrWhiteSpace(textBoxText))
            {
                textBox.Text = "";
                frmSetupDepts.idSelected = textBoxText;
                frmSetupDepts.deptSelected = TableName;
                frmSetupDepts formSetupDepts = new frmSetupDepts();
                formSetupDepts.ShowDialog();
            }


            #region clear lastLoad
            // The refresh makes the Select flags set on the attachment rows above visible.
            // get_user_input is then run again with the normalized load number.
            sfDataGridDriverDocs.Refresh();
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
            dgvSearchResults.Visible = false;

            #endregion clear lastLoad
        }

        /// <summary>
        /// Runs when a load-entry box gains focus. It makes sure MCNumber holds a carrier, marks
        /// Helper.currentlySavingLoad, sets DeptSelected for the later suggestion and leave
        /// handlers, and binds a fresh suggestion list to the box.
        /// </summary>
        private void EnterInputs_Enter(object sender, System.EventArgs e)
        {
            MCNumber = Helper.carrier.Item1; //get carrier
            // When Helper.carrier has no number, a fixed default carrier number is used.
            // SetupLoadAutoComplete filters loads by this value.
            if (string.IsNullOrWhiteSpace(MCNumber))
            {
                MCNumber = "010104"; //ELNEBEX carrier
            }
            var textBox = (TextBox)sender;
            Helper.currentlySavingLoad = true;


            if (textBox == txtLoadInfoBrokerName)
            {
                // Brokers use autoCompleteMain, while all other kinds share autoCompleteMain2.
                // Each focus change rebinds the shared list to the new box with new data.
                DeptSelected = "Broker";
                Helper.SetupBrokerAutoComplete(textBox, autoCompleteMain);
            }
            else if (textBox == txtLoadInfoDriver1)
            {
                DeptSelected = "Driver1";
                Helper.SetupDriverAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == textBoxDriver || textBox == textBoxSummaryDriver || textBox == textBoxBOLDriver)
            {
                DeptSelected = "Driver1";
                Helper.SetupDriverAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == txtLoadInfoDriver2)
            {
                DeptSelected = "Driver2";
                Helper.SetupDriverAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == txtLoadInfoTruck)
            {
                DeptSelected = "Truck";
                Helper.SetupTruckAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == txtLoadInfoTrailer)
            {
                DeptSelected = "Trailer";
                Helper.SetupTrailerAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == txtLoadInfoDispatcher)
            {
                DeptSelected = "Dispatcher";
                Helper.SetupDispatcherAutoComplete(textBox, autoCompleteMain2);
            }
            else if (textBox == textBoxLoadNumber)
            {
                // The main load number box is tagged but gets no suggestion list here. Only the
                // document load number box is bound to load suggestions.
                DeptSelected = "Load";
            }
            else if (textBox == textBoxDocLoadNumber)
            {
                DeptSelected = "Load";
                Helper.SetupLoadAutoComplete(textBox, autoCompleteMain2);
            }

            #region clear lastLoad



            dgvSearchResults.Visible = false;

            #endregion clear lastLoad
        }
        /// <summary>
        /// Fires as the user moves through broker suggestions, before choosing one. Item 2 is taken
        /// as the invoice address. Lists with three or fewer items leave the address unchanged.
        /// </summary>
        private void autoComplete1_AutoCompleteItemBrowsed(object sender, Syncfusion.Windows.Forms.Tools.AutoCompleteItemEventArgs args)
        {
            // The same autocomplete control may fire for other kinds of value, so only the Broker
            // mode updates the address.
            if (DeptSelected == "Broker")
            {
                if (args.ItemArray.Count() > 2)
                {
                    var theBrkAddress = args.ItemArray[2].ToString();
                    BrokerAddress = theBrkAddress;
                    txtBrokerInvoiceAddress.Text = theBrkAddress;
                    lblBrokerAddress.Text = theBrkAddress;
                }
            }
        }

        /// <summary>
        /// Does the same address update as the browsed handler, but on final selection. This way
        /// the address matches the chosen broker even if the user did not browse the list.
        /// </summary>
        private void autoCompleteBroker_AutoCompleteItemSelected(object sender, Syncfusion.Windows.Forms.Tools.AutoCompleteItemEventArgs args)
        {
            if (DeptSelected == "Broker")
            {

                if (args.ItemArray.Count() > 2)
                {
                    var theBrkAddress = args.ItemArray[2].ToString();
                    BrokerAddress = theBrkAddress;
                    txtBrokerInvoiceAddress.Text = theBrkAddress;
                    lblBrokerAddress.Text = theBrkAddress;
                }
            }

        }
        /// <summary>
        /// Builds broker suggestions sorted by name. The name column (column 0) is the one matched
        /// against typed text. Columns 3 to 5 hold alternate spellings for searching and are
        /// hidden. For example, "A.B. Freight" gives "A B  Freight" without periods and "AB
        /// Freight" for search.
        /// </summary>
        private void SetupBrokerAutoComplete(TextBox BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteBroker)
        {
            var dataforAC = Helper.master_Brokers.AsEnumerable()
            .OrderBy(row => row["BrName"].ToString())
            .Select(row => new
            {
                BrName = row["BrName"].ToString(),
                BrDBA_Name = row["BrDBA_Name"].ToString(),
                BrokerLineAddressInvoice = row["BrokerLineAddressInvoice"].ToString(),
                BrNameAlphaNumeric = row["BrNameAlphaNumeric"].ToString(),
                BrNameWithoutPeriods = row["BrName"].ToString().Replace(".", " "),
                BrName_Search = row["BrName"].ToString().Replace(".", ""),
            })
            .ToList();
            // Duplicates are allowed because different brokers can share a name or DBA. Columns
            // only exist after SetAutoComplete and RefreshColumns, so the layout settings must
            // come after those calls.
            autoCompleteBroker.EnableDuplicateValues = true;
            autoCompleteBroker.DataSource = dataforAC;
            autoCompleteBroker.SetAutoComplete(BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteBroker.RefreshColumns();
            if (autoCompleteBroker.Columns.Count > 0)
            {
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteBroker.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteBroker.PreferredWidth = 650;
                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;
                autoCompleteBroker.Columns[0].MinColumnWidth = 175;
                autoCompleteBroker.Columns[1].MinColumnWidth = 175;
                autoCompleteBroker.Columns[2].MinColumnWidth = 300;
            }
            autoCompleteBroker.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }

        /// <summary>
        /// Builds driver suggestions sorted by full name, but matches typed text against the driver
        /// number in column 0. Phone and email are shown as extra columns.
        /// </summary>
        private void SetupDriverAutoComplete(TextBox DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteDriver)
        {
            var dataforAC = Helper.master_Drivers.AsEnumerable()
            .OrderBy(row => row["FullName"].ToString())
            .Select(row => new
            {
                DriverNumber = row["DriverNumber"].ToString(),
                FullName = row["FullName"].ToString(),
                CellPhone = row["CellPhone"].ToString(),
                EmailAddress = row["EmailAddress"].ToString(),
            })
            .ToList();
            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = dataforAC;
            autoCompleteDriver.SetAutoComplete(DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteDriver.RefreshColumns();
            if (autoCompleteDriver.Columns.Count > 0)
            {
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[0].MatchingColumn = true;
                autoCompleteDriver.ShowColumnHeader = true;
                autoCompleteDriver.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteDriver.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteDriver.PreferredWidth = 500;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteDriver.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }
        private void SetupTruckAutoComplete(TextBox TruckTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteTruck)
        {
            // Truck rows are matched by number. The description joins year, make and model with
            // spaces, and the plate joins registration and state. For example, 2019, Volvo and VNL
            // give "2019 Volvo VNL".
            var dataforAC = Helper.master_Trucks.AsEnumerable()
            .OrderBy(row => row["TrNumber"].ToString())
            .Select(row => new
            {
                TrNumber = row["TrNumber"].ToString(),
                TrDescription = row["TrYear"].ToString() + " " + row["TrMake"].ToString() + " " + row["TrModel"].ToString(),
                TrPlate = row["TrRegistration"].ToString() + " " + row["TrStateReg"].ToString(),
                TrVIN = row["TrVIN"].ToString(),
            })
            .ToList();
            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = dataforAC;
            autoCompleteTruck.SetAutoComplete(TruckTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteTruck.RefreshColumns();
            if (autoCompleteTruck.Columns.Count > 0)
            {
                autoCompleteTruck.Columns[0].MatchingColumn = true;
                autoCompleteTruck.ShowColumnHeader = true;
                autoCompleteTruck.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteTruck.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteTruck.PreferredWidth = 500;
                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteTruck.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }
        private void SetupTrailerAutoComplete(TextBox TrailerTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteTrailer)
        {
            // Trailer rows mirror the truck list: matched by trailer number, with description,
            // plate and VIN shown as extra columns.
            var dataforAC = Helper.master_Trailers.AsEnumerable()
            .OrderBy(row => row["TrailNumber"].ToString())
            .Select(row => new
            {
                TrailNumber = row["TrailNumber"].ToString(),
                TrailDescription = row["TrailYear"].ToString() + " " + row["TrailMake"].ToString() + " " + row["TrailModel"].ToString(),
                TrailPlate = row["TrailRegNumber"].ToString() + " " + row["TrailStateReg"].ToString(),
                TrailVIN = row["TrailVIN"].ToString(),
            })
            .ToList();
            autoCompleteTrailer.EnableDuplicateValues = true;
            autoCompleteTrailer.DataSource = dataforAC;
            autoCompleteTrailer.SetAutoComplete(TrailerTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteTrailer.RefreshColumns();
            if (autoCompleteTrailer.Columns.Count > 0)
            {
                autoCompleteTrailer.Columns[0].MatchingColumn = true;
                autoCompleteTrailer.ShowColumnHeader = true;
                autoCompleteTrailer.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteTrailer.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteTrailer.PreferredWidth = 500;
                autoCompleteTrailer.Columns[2].Visible = true;
                autoCompleteTrailer.Columns[3].Visible = true;
                autoCompleteTrailer.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteTrailer.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }
        private void SetupDispatcherAutoComplete(TextBox DispatcherTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteDispatcher)
        {
            // Dispatchers are sorted by first name but matched by staff number. The display name
            // joins first and last name with one space.
            var dataforAC = Helper.master_Dispatchers.AsEnumerable()
            .OrderBy(row => row["sFirstName"].ToString())
            .Select(row => new
            {
                sStaffNumber = row["sStaffNumber"].ToString(),
                sFullName = row["sFirstName"].ToString() + " " + row["sLastName"].ToString(),
                sPhone = row["sPhone"].ToString(),
                sEmailAddress = row["sEmailAddress"].ToString()
            })
            .ToList();
            autoCompleteDispatcher.EnableDuplicateValues = true;
            autoCompleteDispatcher.DataSource = dataforAC;
            autoCompleteDispatcher.SetAutoComplete(DispatcherTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteDispatcher.RefreshColumns();
            if (autoCompleteDispatcher.Columns.Count > 0)
            {
                autoCompleteDispatcher.Columns[0].MatchingColumn = true;
                autoCompleteDispatcher.ShowColumnHeader = true;
                autoCompleteDispatcher.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteDispatcher.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteDispatcher.PreferredWidth = 500;
                autoCompleteDispatcher.Columns[2].Visible = true;
                autoCompleteDispatcher.Columns[3].Visible = true;
                autoCompleteDispatcher.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteDispatcher.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }
        /// <summary>
        /// Loads the current carrier's loads, newest first, for the suggestion list. MCNumber is
        /// escaped for MySQL, and a null value becomes an empty string. DATE_FORMAT '%b %d %y'
        /// gives an abbreviated month, a two-digit day and a two-digit year.
        /// </summary>
        private void SetupLoadAutoComplete(TextBox LoadTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteLoad)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Number", typeof(string));
            dataTable.Columns.Add("Load_Date", typeof(string));
            dataTable.Columns.Add("Broker", typeof(string));
            dataTable = getData.get_dt("SELECT LoadNumber AS Number,DATE_FORMAT(LoadDate, '%b %d %y') AS Load_Date, LoadBroker AS Broker FROM tblLoads1 WHERE LoadThisCo = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(MCNumber ?? "") + "' ORDER BY LoadDate DESC");
            var dataforAC = new DataSet
            {
                Tables = { dataTable }
            };
            // The control is bound to a DataView over the query result, so its columns follow the
            // SELECT aliases Number, Load_Date and Broker.
            var autoAutoList = new DataView(dataTable);
            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = autoAutoList;
            autoCompleteLoad.SetAutoComplete(LoadTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.Suggest);
            autoCompleteLoad.RefreshColumns();
            if (autoCompleteLoad.Columns.Count > 0)
            {
                autoCompleteLoad.Columns[0].MatchingColumn = true;
                autoCompleteLoad.ShowColumnHeader = true;
                autoCompleteLoad.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25f);
                autoCompleteLoad.ItemFont = new System.Drawing.Font("Segoe UI", 8.25f);
                autoCompleteLoad.PreferredWidth = 500;
                // Date and broker columns are made visible for every load box except the main load
                // number box. Widths are set only when at least three columns exist.
                if (LoadTextBox != textBoxLoadNumber)
                {
                    autoCompleteLoad.Columns[1].Visible = true;
                    autoCompleteLoad.Columns[2].Visible = true;
                }
                if (autoCompleteLoad.Columns.Count > 2)
                {
                    autoCompleteLoad.Columns[1].MinColumnWidth = 85;
                    autoCompleteLoad.Columns[2].MinColumnWidth = 300;
                }
            }


            autoCompleteLoad.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }
        #endregion Input Functions

        /// <summary>
        /// Shows a PDF viewer panel. Unless SettingUp is true, it loads _file at fit-page zoom and
        /// records the path for whichever viewer was passed. SettingUp only sizes and shows the
        /// panel. sizeSetupOnly also leaves its position unchanged.
        /// </summary>
        private void ViewerAndGroupBox(string _file, Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfView, GroupBox grpBx, bool SettingUp = false, bool sizeSetupOnly = false)
        {
            if (!SettingUp)
            {

                pdfView.Load(_file);
                pdfView.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitPage;
                if (pdfView == pdfViewerControl1)
                {
                    SelectedDocumentViewer1 = _file;
                }
                else if (pdfView == pdfViewerControl2)
                {
                    SelectedDocumentViewer2 = _file;
                }

            }

            // The panel is sized to 37 percent of the form width and the form height minus 125.
            // For example, a 1600 by 900 form gives a 592 by 775 panel.
            grpBx.Size = new System.Drawing.Size((int)(this.Width * 0.37), this.Height - 125);
            if (!sizeSetupOnly)
            {
                // Viewer 2 is placed at the top left. Viewer 1 is placed from viewer 2's current
                // width and top, half its width to the right and five pixels higher, so it
                // overlaps viewer 2. If viewer 2 is 592 wide at top 5, viewer 1 goes to (296, 0).
                if (grpBx == groupBoxDocViewer2)
                {
                    grpBx.Location = new System.Drawing.Point(5, 5);
                }
                else if (grpBx == groupBoxDocViewer1)
                {
                    grpBx.Location = new System.Drawing.Point(groupBoxDocViewer2.Width / 2, groupBoxDocViewer2.Top - 5);
                }
            }

            grpBx.BackColor = appColors.lightNavy2;
            grpBx.Visible = true;
            // The panel is brought to the front so it shows over the other controls, including the
            // other viewer panel.
            grpBx.BringToFront();
        }


        /// <summary>
        /// Double-clicking an email attachment row opens its file in the second viewer and records
        /// it as SelectedDocument. Rows of other types, or paths that no longer exist on disk, do
        /// nothing.
        /// </summary>
        private void sfDataGridDriverDocs_CellDoubleClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            if (e.DataRow.RowData is ELNEBEX.BusinessLogic.emails.EmailData.EmailAttachments theRow)
            {
                var File_Path = theRow.EmailAttachPath;
                if (File.Exists(File_Path))
                {
                    ViewerAndGroupBox(File_Path, pdfViewerControl2, groupBoxDocViewer2);
                    SelectedDocument = File_Path;
                }
            }
        }
    }
}
