/*
 * Fills Syncfusion autocomplete lists for the trailer, dispatcher, load, carrier and yes/no answer
 * text boxes, keeps the stops grid consistent as cells are edited, and reads a rate confirmation
 * PDF into the form. The trailer, dispatcher and load lists query rows for the current MCNumber,
 * and the carrier list queries every entry in MCs, so those setups must run after these fields are
 * set. buttonGetRateCon_Click calls GetRateConTextAndDisplayDoc to pick the file, show it in
 * pdfViewerControl1 and extract the text of every page. It then parses that text on a
 * BackgroundWorker while pumping messages. On success it fills the text boxes, combo boxes and
 * sfDataGridStops; on failure it shows a message for three seconds and resets the form through
 * CLEAR.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using ELNEBEX.DataAccess;
using Syncfusion.Pdf;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {
        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a single-quoted SQL
        /// literal; for example O'Neil becomes O''Neil. Null becomes an empty string. Backslashes
        /// are doubled because MySQL string literals treat a backslash as an escape.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Binds the trailers of the current MC to the text box; typed text is matched only against
        /// the first column.
        /// </summary>
        private void SetupTrailerAutoComplete(TextBox TrailerTextBox, AutoComplete autoCompleteTrailer)
        {
            // CONCAT_WS joins year, make and model with spaces and skips NULL parts, so a missing
            // model leaves no double space.
            DataTable dtTrailers = getData.get_dt(@"SELECT TrailNumber AS Number, CONCAT_WS(' ',TrailYear,TrailMake,TrailModel) AS Name,CONCAT_WS(' ',TrailRegNumber,TrailStateReg) AS Plate_Number,TrailVIN AS VIN FROM tblTrailers WHERE TrailMC = '" + SqlText(MCNumber) + "' ORDER BY TrailNumber");

            DataSet ds = new DataSet();
            ds.Tables.Add(dtTrailers);
            DataView dv_dtAllTrailers = new DataView(dtTrailers);
            autoCompleteTrailer.EnableDuplicateValues = true;
            autoCompleteTrailer.DataSource = dv_dtAllTrailers;
            // RefreshColumns builds the columns from the data source. The Count check skips the
            // styling when no columns were generated. The indexes 0 to 3 follow the SELECT order:
            // Number, Name, Plate_Number, VIN.
            autoCompleteTrailer.SetAutoComplete(TrailerTextBox, AutoCompleteModes.AutoSuggest);
            autoCompleteTrailer.RefreshColumns();
            if (autoCompleteTrailer.Columns.Count > 0)
            {
                autoCompleteTrailer.Columns[0].MatchingColumn = true;
                autoCompleteTrailer.ShowColumnHeader = true;
                autoCompleteTrailer.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", (float)9.25);
                autoCompleteTrailer.ItemFont = new System.Drawing.Font("Segoe UI", (float)8.25);
                autoCompleteTrailer.PreferredWidth = 500;
                autoCompleteTrailer.Columns[2].Visible = true;
                autoCompleteTrailer.Columns[3].Visible = true;
                autoCompleteTrailer.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteTrailer.Style = AutoCompleteStyle.Office2010;
        }
        /// <summary>
        /// Same setup as the trailer list, over the staff of the current MC ordered by first name;
        /// the columns are Number, Name, sPhone and sEmailAddress.
        /// </summary>
        private void SetupDispatcherAutoComplete(TextBox DispatcherTextBox, AutoComplete autoCompleteDispatcher)
        {
            DataTable dtStaffEmails = getData.get_dt(@"SELECT sStaffNumber AS Number, CONCAT_WS(' ',sFirstName,sLastName) AS Name,sPhone,sEmailAddress FROM tblStaff WHERE MC_Number = '" + SqlText(MCNumber) + "' ORDER BY sFirstName");
            DataSet ds = new DataSet();
            ds.Tables.Add(dtStaffEmails);

            DataView dv_dtAllStaffEmails = new DataView(dtStaffEmails);

            autoCompleteDispatcher.EnableDuplicateValues = true;
            autoCompleteDispatcher.DataSource = dv_dtAllStaffEmails;


            autoCompleteDispatcher.SetAutoComplete(DispatcherTextBox, AutoCompleteModes.AutoSuggest);
            autoCompleteDispatcher.RefreshColumns();
            if (autoCompleteDispatcher.Columns.Count > 0)
            {
                autoCompleteDispatcher.Columns[0].MatchingColumn = true;
                autoCompleteDispatcher.ShowColumnHeader = true;
                autoCompleteDispatcher.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", (float)9.25);
                autoCompleteDispatcher.ItemFont = new System.Drawing.Font("Segoe UI", (float)8.25);
                autoCompleteDispatcher.PreferredWidth = 500;
                autoCompleteDispatcher.Columns[2].Visible = true;
                autoCompleteDispatcher.Columns[3].Visible = true;
                autoCompleteDispatcher.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteDispatcher.Style = AutoCompleteStyle.Office2010;
        }
        /// <summary>
        /// Same setup over the company's loads, newest LoadDate first. For example, Description
        /// reads as the load date, the first stop, "TO" and the last delivery, joined with spaces.
        /// </summary>
        private void SetupLoadAutoComplete(TextBox LoadTextBox, AutoComplete autoCompleteLoad)
        {
            DataTable dtLoads = getData.get_dt(@"SELECT LoadNumber AS Number, CONCAT_WS(' ',LoadDate,Stop1,'TO',LoadLastDelivery) AS Description,LoadBroker,LoadDriver1 FROM tblLoads1 WHERE LoadThisCo = '" + SqlText(MCNumber) + "' ORDER BY LoadDate DESC");
            DataSet ds = new DataSet();
            ds.Tables.Add(dtLoads);

            DataView dv_dtAllLoads = new DataView(dtLoads);
            autoCompleteLoad.EnableDuplicateValues = true;
            autoCompleteLoad.DataSource = dv_dtAllLoads;


            autoCompleteLoad.SetAutoComplete(LoadTextBox, AutoCompleteModes.AutoSuggest);
            autoCompleteLoad.RefreshColumns();
            if (autoCompleteLoad.Columns.Count > 0)
            {
                autoCompleteLoad.Columns[0].MatchingColumn = true;
                autoCompleteLoad.ShowColumnHeader = true;
                autoCompleteLoad.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", (float)9.25);
                autoCompleteLoad.ItemFont = new System.Drawing.Font("Segoe UI", (float)8.25);
                autoCompleteLoad.PreferredWidth = 500;
                autoCompleteLoad.Columns[2].Visible = true;
                autoCompleteLoad.Columns[3].Visible = true;
                autoCompleteLoad.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteLoad.Style = AutoCompleteStyle.Office2010;
        }
        /// <summary>
        /// Lists every MC in MCs. For example, MCs {"123","456"} builds IN('123','456'), and an
        /// empty MCs builds IN(''). Unlike the other lists, duplicate values are left at the
        /// control's default.
        /// </summary>
        private void SetupCarrierAutoComplete(TextBox CarrierTextBox, AutoComplete autoCompleteCarrier)
        {
            DataTable dtCarriers = getData.get_dt(@"SELECT MC_Number,MC_CompanyName,MC_Status FROM tblAuthorizedMC WHERE MC_Number IN('" + string.Join("','", MCs.Select(m => SqlText(m)).ToArray()) + "') ORDER BY MC_CompanyName");
            DataSet ds = new DataSet();
            ds.Tables.Add(dtCarriers);

            DataView dv_dtAllCarriers = new DataView(dtCarriers);
            autoCompleteCarrier.DataSource = dv_dtAllCarriers;

            autoCompleteCarrier.SetAutoComplete(CarrierTextBox, AutoCompleteModes.AutoSuggest);
            autoCompleteCarrier.RefreshColumns();
            if (autoCompleteCarrier.Columns.Count > 0)
            {
                // Only three columns come back here (MC_Number, MC_CompanyName, MC_Status), so
                // only index 2 is made visible.
                autoCompleteCarrier.Columns[0].MatchingColumn = true;
                autoCompleteCarrier.ShowColumnHeader = true;
                autoCompleteCarrier.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", (float)9.25);
                autoCompleteCarrier.ItemFont = new System.Drawing.Font("Segoe UI", (float)8.25);
                autoCompleteCarrier.PreferredWidth = 500;
                autoCompleteCarrier.Columns[2].Visible = true;
                autoCompleteCarrier.Columns[1].MinColumnWidth = 300;
            }

            autoCompleteCarrier.Style = AutoCompleteStyle.Office2010;
            // The browsed and selected handlers are added on each call, so calling this setup
            // again attaches them again.
            autoCompleteCarrier.AutoCompleteItemBrowsed += new AutoCompleteItemEventHandler(autoComplete1_AutoCompleteItemBrowsed);
            autoCompleteCarrier.AutoCompleteItemSelected += new AutoCompleteItemEventHandler(autoCompleteBroker_AutoCompleteItemSelected);

        }

        /// <summary>
        /// Uses a fixed in-memory table of two rows, Yes and No, with a description for each; no
        /// database query runs.
        /// </summary>
        private void SetupDoNotAndCancelledAutoComplete(TextBox AnswerTextBox, AutoComplete autoCompleteAnswer)
        {
            DataTable dtAnswers = new DataTable();
            dtAnswers.Columns.Add("Answer", typeof(string));
            dtAnswers.Columns.Add("Description", typeof(string));
            dtAnswers.Rows.Add("Yes", "Will mark the load as per your selection");
            dtAnswers.Rows.Add("No", "Will mark the load as the reverse of your selection");
            DataSet ds = new DataSet();
            ds.Tables.Add(dtAnswers);

            DataView dv_dtAnswers = new DataView(dtAnswers);

            autoCompleteAnswer.EnableDuplicateValues = true;
            autoCompleteAnswer.DataSource = dv_dtAnswers;


            autoCompleteAnswer.SetAutoComplete(AnswerTextBox, AutoCompleteModes.AutoSuggest);
            autoCompleteAnswer.RefreshColumns();
            if (autoCompleteAnswer.Columns.Count > 0)
            {
                autoCompleteAnswer.Columns[0].MatchingColumn = true;
                autoCompleteAnswer.ShowColumnHeader = true;
                autoCompleteAnswer.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", (float)9.25);
                autoCompleteAnswer.ItemFont = new System.Drawing.Font("Segoe UI", (float)8.25);
                autoCompleteAnswer.PreferredWidth = 500;
                autoCompleteAnswer.Columns[1].MinColumnWidth = 400;
            }
            autoCompleteAnswer.Style = AutoCompleteStyle.Office2010;
        }

        /// <summary>
        /// Pre-fills a row the user adds to the stops grid. StopsID -1 is the same value
        /// sfDataGrid_CurrentCellEndEdit writes when StopsID does not parse. Stop_Number, MC_Number
        /// and Load_Number are rewritten by that handler after the first cell edit. MC and load
        /// numbers are read from the text boxes here, not from the MCNumber field.
        /// </summary>
        private void dataGrid_AddNewRowInitiating(object sender, Syncfusion.WinForms.DataGrid.Events.AddNewRowInitiatingEventArgs args)
        {
            string MCNumber = textBoxMC.Text.Trim();
            string LoadNumber = textBoxLoad.Text.Trim();

            var stopRow = args.NewObject as Load.Stop;
            stopRow.StopsID = "-1";
            stopRow.Stop_Number = "3";
            stopRow.MC_Number = MCNumber;
            stopRow.Load_Number = LoadNumber;
            stopRow.Time_Zone = "CST";
            stopRow.LatLon = "-96.565,32.345";
        }
        /// <summary>
        /// The cell being edited is shown with a yellow background and black text.
        /// </summary>
        private void SfDataGrid_EditingControlShowing(object sender, Syncfusion.WinForms.DataGrid.Events.DataGridEditingControlShowingEventArgs e)
        {
            e.Style.BackColor = System.Drawing.Color.Yellow;
            e.Style.TextColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Runs only for sfDataGridStops. It normalizes the edited Address, Date or Time cell, then
        /// rewrites the row's keys whatever column was edited.
        /// </summary>
        private void sfDataGrid_CurrentCellEndEdit(object sender, Syncfusion.WinForms.DataGrid.Events.CurrentCellEndEditEventArgs e)
        {
            string MCNumber = textBoxMC.Text.Trim();
            string LoadNumber = textBoxLoad.Text.Trim();

            var dataGrid = (Syncfusion.WinForms.DataGrid.SfDataGrid)sender;

            if (dataGrid == sfDataGridStops)
            {
                var stops = dataGrid.DataSource;
                var value = dataGrid.GetCellValue(e.DataRow.RowIndex, e.DataColumn.ColumnIndex);
                //enter stop address only in address box and not any other details if not Stop1, and rest will auto fill
                if (dataGrid.Columns[e.DataColumn.ColumnIndex].MappingName == "Stop_Address")
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // An address with exactly four comma-separated parts is taken as already
                        // formatted and skips the lookup. Any other text is resolved through
                        // ALK_AddressFinder and rewritten as "*, CITY, ST ZIP, COUNTRY", which
                        // again has four parts, so a later edit of a formatted address does not
                        // look it up again.
                        if (value.Split(',').Length != 4)
                        {
                            addressValidater.ALK_Addr returnAddr = addressValidater.ALK_AddressFinder(value);
                            string FormattedAddress = "*, " + returnAddr.Address?.City + ", " + returnAddr.Address?.StateAbbreviation + " " + returnAddr.Address?.Zip + ", " + returnAddr.Address?.CountryAbbreviation;
                            string Time_Zone = returnAddr.TimeZone;
                            // Longitude comes first, the same order as the default
                            // "-96.565,32.345" set for new rows.
                            string LatLon = returnAddr.Coords?.Lon + "," + returnAddr.Coords?.Lat;

                            dataGrid.SetCellValue(FormattedAddress.ToUpper(), e.DataRow.RowIndex, "Stop_Address");
                            dataGrid.SetCellValue(Time_Zone, e.DataRow.RowIndex, "Time_Zone");
                            dataGrid.SetCellValue(LatLon, e.DataRow.RowIndex, "LatLon");
                        }
                    }
                }
                else if (dataGrid.Columns[e.DataColumn.ColumnIndex].MappingName == "Stop_Date")
                {
                    // Text that does not parse becomes 1900-01-01, and any date before 2000 clears
                    // the cell. Otherwise the date is rewritten as MM/dd/yyyy; for example,
                    // "3/5/24" under a US culture becomes "03/05/2024".
                    DateTime convertedDate = DateTime.TryParse(value, out DateTime t) ? t : new DateTime(1900, 1, 1);
                    dataGrid.SetCellValue(convertedDate < new DateTime(2000, 1, 1) ? null : convertedDate.ToString("MM/dd/yyyy"), e.DataRow.RowIndex, "Stop_Date");
                }
                else if (dataGrid.Columns[e.DataColumn.ColumnIndex].MappingName == "Stop_Time")
                {
                    dataGrid.SetCellValue(Helper.get_time(value, "Display"), e.DataRow.RowIndex, "Stop_Time");
                }
                // A StopsID that is empty or not numeric is stored as -1. The stop number is set
                // to the grid row index of the edited row. MC and load number come from the text
                // boxes, so the row follows what is currently typed there.
                long stopsID = long.TryParse(dataGrid.GetCellValue(e.DataRow.RowIndex, "StopsID") ?? "-1", out long parsedStopsID) ? parsedStopsID : -1;
                dataGrid.SetCellValue(stopsID, e.DataRow.RowIndex, "StopsID");
                dataGrid.SetCellValue(e.DataRow.RowIndex, e.DataRow.RowIndex, "Stop_Number");
                dataGrid.SetCellValue(MCNumber, e.DataRow.RowIndex, "MC_Number");
                dataGrid.SetCellValue(LoadNumber, e.DataRow.RowIndex, "Load_Number");

            }

        }

        /// <summary>
        /// Rejects a stops row whose Load.Stop reports missing fields. The isMissing text becomes
        /// the row error and is shown in a message box. Rows of any other type pass.
        /// </summary>
        private void sfDataGrid_RowValidating(object sender, Syncfusion.WinForms.DataGrid.Events.RowValidatingEventArgs e)
        {
            var dataGrid = (Syncfusion.WinForms.DataGrid.SfDataGrid)sender;
            // call custom message validation 
            if (dataGrid == sfDataGridStops)
            {
                Load.Stop errStop = e.DataRow.RowData as Load.Stop;
                if (errStop == null) { return; }
                if (errStop.isMissing != "")
                {
                    e.ErrorMessage = errStop.isMissing;
                    e.IsValid = false;
                    Syncfusion.Windows.Forms.MessageBoxAdv.Show(e.ErrorMessage, "REQUIRED INFO IS MISSING");
                }
            }
        }
        /// <summary>
        /// Returns the chosen file name and the text of all its pages. If the dialog is cancelled,
        /// the name stays empty, the existence check fails, the viewer is unloaded, and both values
        /// come back empty.
        /// </summary>
        private (string rateCon_Filename, string rateConText) GetRateConTextAndDisplayDoc()
        {
            string textToSet = string.Empty;


            #region get Rate Con

            string filename = "";
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                    filename = ofd.FileName;
            }
            if (!File.Exists(filename))
            {
                MessageBox.Show("Please select a valid .pdf file before you proceed", "VALID FILE REQUIRED");
                pdfViewerControl1.Unload();
                return (filename, textToSet);
            }
            pdfViewerControl1.Load(filename);
            // label1 serves as a busy indicator; buttonGetRateCon_Click hides it again once
            // parsing ends.
            label1.Visible = true;
            //Extract the text from first page
            TextLines extractTextLines = new TextLines();
            string text_all = pdfViewerControl1.ExtractText(0, out extractTextLines);
            int pageCount = pdfViewerControl1.PageCount;
            if (pageCount > 1)
            {
                // append text from 2nd page onwards
                for (int i = 1; i < pageCount; i++)
                {
                    // Pages are joined with a newline in page order; for example, three pages give
                    // page1 + "\n" + page2 + "\n" + page3.
                    text_all = text_all + "\n" + pdfViewerControl1.ExtractText(i, out extractTextLines);
                }
            }
            return (filename, text_all);

            #endregion
        }

        /// <summary>
        /// Drives the rate confirmation import: read the PDF, parse it off the UI thread, then fill
        /// the form and lay out the stops grid and document panel. The method does not return until
        /// parsing and the fill have finished.
        /// </summary>
        private void buttonGetRateCon_Click(object sender, EventArgs e)
        {
            var (rateCon_Filename, rateConText) = GetRateConTextAndDisplayDoc();

            // If the extracted text is blank, GetRateCon is never called and rc keeps this initial
            // object with one empty stop.
            var rc = new rate_con_read()
            {
                stops = new List<load_stop>() { new load_stop() }
            };

            richTextBox1.Text = rateConText;

            // The original label look is saved so both the success path and the "Unable to
            // read..." path can restore it.
            var label1_BackColor = label1.BackColor;
            var label1_Text = label1.Text;

            #region Load Loads and Load Numbers
            // Refreshes the load lists in the background without waiting; the parse below reads
            // getAllLoads and does not wait for this task.
            Task.Factory.StartNew(() =>
            {
                Helper.get_loads_all();
                Helper.GetMaster_AllLoadNumbersOnly();
            });
            #endregion

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (ds, dee) =>
            {
                if (!string.IsNullOrWhiteSpace(rateConText))
                    rc = rate_con_read.GetRateCon(rateConText, rateCon_Filename, getAllLoads);
            };

            // Runs on the UI thread, so the form controls can be set directly. A result without
            // Load_To_Save is treated as a failed read.
            worker.RunWorkerCompleted += (ds, dee) =>
            {
                if (rc != null && rc.Load_To_Save != null)
                {
                    textBoxLoad.Text = rc.Load_To_Save.LoadNumber;
                    textBoxBroker.Text = rc.Load_To_Save.LoadBroker;
                    textBoxBrokerAddress.Text = rc.Load_To_Save?.LoadBrokerInvoiceAddress;
                    // A null amount shows as "$ 0.00"; for example, "1500" shows as "$ 1,500.00".
                    textBoxAmount.Text = double.Parse(rc?.Load_To_Save?.LoadAmount ?? "0").ToString("$ #,##0.00");

                    foreach (var stop in rc.stops)
                    {
                        stop.Address = addressValidater.getFormattedAddress(stop.Address);
                        stop.Time = Helper.get_time(stop.Time, "Display");
                    }
                    // ADD IN EXTRA LINES TO THE DATAGRID

                    rc.stops.Add(new load_stop());
                    rc.stops.Add(new load_stop());
                    rc.stops.Add(new load_stop());
                    // Three blank rows are appended for the user to enter extra stops, then every
                    // row is numbered from 1. For example, two parsed stops give five rows
                    // numbered 1 to 5.
                    for (int i = 0; i < rc.stops.Count; i++)
                    {
                        rc.stops[i].StopNumber = i + 1;
                    }
                    sfDataGridStops.DataSource = rc.stops;
                    textBoxDriver1.Text = rc.driver_number;
                    textBoxDispatcher.Text = rc.dispatcher_number;
                    textBoxTruck.Text = rc.truck_number;
                    textBoxTrailer.Text = rc.trailer_number;

                    #region fill combos

                    // Both email combo boxes list the same load emails, and the third lists
                    // phones. Each Text is set after its items are loaded.
                    comboBox1.Items.Clear();
                    comboBox1.Items.AddRange(rc.load.load_emails.ToArray());
                    comboBox2.Items.Clear();
                    comboBox2.Items.AddRange(rc.load.load_emails.ToArray());
                    comboBox2.Text = rc.Load_To_Save.LoadBrokerInvoiceEmail;
                    comboBox3.Items.Clear();
                    comboBox3.Items.AddRange(rc.load.load_phones.ToArray());

                    comboBox1.Text = rc.broker_contact_email;
                    comboBox2.Text = rc.Load_To_Save.LoadBrokerInvoiceEmail;
                    comboBox3.Text = rc.broker_contact_phone;

                    #endregion
                    label1.Visible = false;
                }
                else
                {
                    // Failure path: the label turns orange, and a second worker waits three
                    // seconds so the message stays visible. Afterwards the form is cleared, the
                    // label is restored, and, if a file had been chosen, five blank numbered stops
                    // are shown.
                    label1.BackColor = System.Drawing.Color.Orange;
                    label1.Text = "Unable to read...";
                    var worker1 = new System.ComponentModel.BackgroundWorker();
                    worker1.DoWork += (dsd, deed) =>
                    {
                        System.Threading.Thread.Sleep(3000);
                    };

                    worker1.RunWorkerCompleted += (dsd, deed) =>
                    {
                        CLEAR();
                        label1.BackColor = label1_BackColor;
                        label1.Text = label1_Text;
                        label1.Visible = false;
                        if (File.Exists(rateCon_Filename))
                        {
                            List<load_stop> stops = new List<load_stop>();
                            for (int i = 0; i < 5; i++)
                            {
                                stops.Add(new load_stop());
                            }
                            for (int i = 0; i < stops.Count; i++)
                            {
                                stops[i].StopNumber = i + 1;
                            }
                            sfDataGridStops.DataSource = stops;
                        }
                    };
                    // The loop pumps messages until the wait and its completed handler finish. The
                    // outer handler therefore does not end before the form is reset.
                    worker1.RunWorkerAsync();
                    while (worker1.IsBusy)
                        Application.DoEvents();
                }
            };

            // The completed handler runs inside one of the DoEvents calls, so the steps below see
            // the form already filled or reset.
            worker.RunWorkerAsync();
            while (worker.IsBusy)
                Application.DoEvents();
            #region Duplicate Loads Visible label
            label1.BackColor = label1_BackColor;
            label1.Text = label1_Text;
            label1.Visible = false;

            var gridColumns = sfDataGridStops.Columns;
            // The duplicate check runs only when the grid has an Add_New column. Any query error
            // is swallowed and leaves the table empty, so the duplicate label stays hidden. No
            // query runs when no load number was read.
            if (gridColumns.Where(a => a.MappingName == "Add_New").Count() > 0)
            {
                var dt = new DataTable();
                if (rc?.Load_To_Save?.LoadNumber != null)
                {
                    try
                    {
                        dt = DapperAccess.dt_getMySQL("SELECT LoadNumber FROM tblLoads1 WHERE LoadNumber = '" + SqlText(rc.Load_To_Save.LoadNumber) + "' AND LoadThisCo = '" + SqlText(rc.Load_To_Save.LoadThisCo) + "'", "");
                    }
                    catch
                    {
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    gradientLabelDuplicateLoad.Visible = true;
                }
                else
                {
                    gradientLabelDuplicateLoad.Visible = false;
                }
            }
            else
            {
                gradientLabelDuplicateLoad.Visible = false;
            }

            pdfViewerControl1.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitWidth;
            pdfViewerControl2.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitWidth;
            sfDataGridStops.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;

            // This layout applies only when the grid is bound to the rate-con stop type, which has
            // an Address column. The Address width takes the rest of the grid: 330 is 30 + 80 + 70
            // + 80 + 70 for the StopNumber, Date, Time, Add_New and Delete columns. For example, a
            // 900-pixel grid gives Address 568.
            if (sfDataGridStops.Columns.Any(a => a.MappingName == "Address"))
            {
                sfDataGridStops.Columns["Address"].AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
                sfDataGridStops.Columns["StopNumber"].Width = 30;
                sfDataGridStops.Columns["StopNumber"].HeaderText = "";
                sfDataGridStops.Columns["StopNumber"].HeaderText = "";
                // hide extra work columns
                sfDataGridStops.Columns["stop_key"].Visible = false;
                sfDataGridStops.Columns["DateTime"].Visible = false;
                // set up correct colors
                sfDataGridStops.BackColor = appColors.inputs_BackColor;

                // set column widths
                sfDataGridStops.Columns["Address"].Width = sfDataGridStops.Width - 2 - 330;
                sfDataGridStops.Columns["Date"].Width = 80;
                sfDataGridStops.Columns["Time"].Width = 70;
                sfDataGridStops.Columns["Add_New"].Width = 80;
                sfDataGridStops.Columns["Delete"].Width = 70;
            }
            // position and show panel
            gradientPanelExtDocDisplay.Height = tabControlAdv1.Height;
            gradientPanelExtDocDisplay.Left = tabControlAdv1.Left + gradientPanelExt1.Width + 10;
            gradientPanelExtDocDisplay.Visible = true;
            gradientPanelExtDocDisplay.BringToFront();
            #endregion
        }


        /// <summary>
        /// Resets every entry field, with money fields shown as "$ 0.00". It rebinds the stops grid
        /// to an empty Load.Stop list and shows only the five listed columns, with their headings
        /// and widths taken from the same positions in the three lists.
        /// </summary>
        private void CLEAR()
        {
            textBoxDispatcher.Text = "";
            textBoxBroker.Text = "";
            textBoxBrokerAddress.Text = "";
            textBoxDriver1.Text = "";
            textBoxDriver2.Text = "";
            textBoxTruck.Text = "";
            textBoxTrailer.Text = "";
            textBoxAmount.Text = "$ 0.00";
            textBoxLumper.Text = "$ 0.00";
            textBoxDetention.Text = "$ 0.00";
            textBoxTONU.Text = "$ 0.00";
            textBoxInvoice.Text = "";
            textBoxLoad.Text = "";
            comboBox1.Text = comboBox2.Text = comboBox3.Text = "";

            var stops = new List<Load.Stop>();
            sfDataGridStops.DataSource = stops;
            var visibleColumns = new List<string>() { "Stop_Number", "Stop_Address", "Stop_Date", "Stop_Time", "Time_Zone" };
            var visibleColumnsHeadings = new List<string>() { "", "Address", "Date", "Time", "Time Zone" };
            var visibleColumnsWidths = new List<int>() { 30, 300, 90, 70, 70 };
            // hide extra work columns
            foreach (var a in sfDataGridStops.Columns)
            {
                if (visibleColumns.Contains(a.MappingName))
                {
                    a.Visible = true;
                    a.HeaderText = visibleColumnsHeadings[visibleColumns.IndexOf(a.MappingName)];
                    a.Width = visibleColumnsWidths[visibleColumns.IndexOf(a.MappingName)];
                    if(a.MappingName == "Stop_Address")
                    {
                        // Address fills the remaining width. The sum 560 already includes
                        // Address's own 300, so it is added back; for example, a 900-pixel grid
                        // gives 900 - 2 - 560 + 300 = 638.
                        a.Width = sfDataGridStops.Width - 2 - visibleColumnsWidths.Sum()+ visibleColumnsWidths[visibleColumns.IndexOf("Stop_Address")];
                    }
                }
                else
                    a.Visible = false;
            }

            // cnt is always 0 here, so the documents combo box shows "No Documents Found" and is
            // disabled. A count of 1 would read "1 Document Found - Select To View", and 2 would
            // read "2 Documents Found - Select To View".
            int cnt = 0;
            comboBoxDocuments.Text = (cnt == 0 ? "No Documents Found" : $"{cnt} Document" + (cnt == 1 ? "" : "s") + " Found - Select To View");
            comboBoxDocuments.Enabled = cnt != 0;

        }

    }
}
