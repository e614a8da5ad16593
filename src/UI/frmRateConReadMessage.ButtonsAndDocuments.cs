/*
 * Handles the buttons, menu items, drop targets and lookup grid of the rate confirmation form. A
 * spreadsheet import checks every row's stops and dates, then hands the table to a background
 * worker that builds and saves load entries. Meanwhile the UI thread pumps messages until the
 * worker finishes. Signing, emailing and document actions read form fields and shared Helper
 * state, such as the current rate con path, the master driver and load tables, and the text box
 * being edited. The menu items reroute to the same button handlers. The lookup grid writes the
 * chosen row back into the box that Helper.txtAffectedByEdit points at, and its Leave handler
 * moves focus on to the next field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using System.Linq;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.BusinessLogic.emails;
using read_documents = ELNEBEX.BusinessLogic.read_documents;

namespace ELNEBEX.UI
{
    public partial class frmRateConReadMessage : Form
    {
        /// <summary>
        /// Imports a loads spreadsheet: the user picks a file, the code validates it, then enters
        /// the loads on a worker thread while the button shows progress. The new-load text box is
        /// restored afterward from a saved copy.
        /// </summary>
        private void btnLoadInfoAmazonLoads_Click(object sender, EventArgs e)
        {
            string file = "";

            using (OpenFileDialog op = new OpenFileDialog())
            {
                op.Filter = "Excel,CSV Files (*.csv,*.xls,*.xlsx)|*.csv;*.xls;*.xlsx|CSV Files (*.csv)|*.csv|Excel 97-2003 Files (*.xls)|*.xls|Excel Workbooks (*.xlsx)|*.xlsx";
                op.FilterIndex = 1;

                if (op.ShowDialog() == DialogResult.OK)
                {
                    file = op.FileName;

                    // Saved so the finally block can put the user's text back after the "please
                    // wait" message.
                    string tempContents = richTextBoxNewLoad.Text;

                    // The master tables are read here on the UI thread, and the worker lambda
                    // captures them.
                    DataTable dt_loads = Helper.master_Loads;
                    DataTable dt_trucks = Helper.master_Trucks;
                    DataTable dt_drivers = Helper.master_Drivers;

                    // Each row must have both Stop 1 and Stop 2 filled and both planned arrival
                    // dates parse to a date after 2010-01-01. A blank or unparsable date becomes
                    // DateTime.MinValue and fails the check. A sheet lacking one of these columns
                    // counts -1 and is refused as well.
                    DataTable dtAmzLoads = read_documents.readExcelAndCSV.readDataToTable(file, "", false, "Select Data Source File");

                    int countLoads = !new[] { "Stop 1", "Stop 2", "Stop 1 Planned Arrival Date", "Stop 2 Planned Arrival Date" }.All(dtAmzLoads.Columns.Contains) ? -1 : dtAmzLoads.AsEnumerable().Where(a =>
                    !string.IsNullOrWhiteSpace(a["Stop 1"].ToString()) && !string.IsNullOrWhiteSpace(a["Stop 2"].ToString()) && //Required to run
                    (DateTime.TryParse(a["Stop 1 Planned Arrival Date"].ToString(), out DateTime dt1) ? dt1 : default(DateTime)) > new DateTime(2010, 01, 01) //Required to run
                    && (DateTime.TryParse(a["Stop 2 Planned Arrival Date"].ToString(), out DateTime dt2) ? dt2 : default(DateTime)) > new DateTime(2010, 01, 01) //Required to run
                    ).Count();

                    // Only the column count is used, for the minimum-width check below.
                    List<string> columns = dtAmzLoads.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();

                    // Refuses the sheet when any row failed the per-row check or when it has fewer
                    // than 40 columns. Example: 12 rows with 11 valid counts 11, 11 != 12, so the
                    // alert shows and nothing is entered. A table missing a required column counts
                    // -1, which never equals a row count.
                    if ((dtAmzLoads.Rows.Count != countLoads) || columns.Count < 40) // At Least 40 columns has to be from the original Amazon Logistix Trip Report
                    {
                        BusinessLogic.messages.showAlert.msg_Info("Please make sure that all the required columns are present, have data and from the original download from Amazon Trips\nAt least, the following:" +
                              "\n\nStop 1" +
                              "\nStop 2" +
                              "\nStop 1 Planned Arrival Date" +
                              "\nStop 2 Planned Arrival Date" +
                              "\nStop 1 Planned Arrival Time" +
                              "\nStop 2 Planned Arrival Time", "MISSING REQUIRED COLUMN(S) OF DATA");

                        return;
                    }

                    if (dtAmzLoads.Rows.Count > 0) //If there are Actual Amazon Loads in the Excel/CSV Spreadsheet
                    {
                        try
                        {
                            // The button is disabled and recolored so a second import cannot start
                            // while the worker runs; RunWorkerCompleted re-enables it.
                            btnLoadInfoAmazonLoads.Text = "Entering Amazon Loads...";

                            btnLoadInfoAmazonLoads.Enabled = false;
                            btnLoadInfoAmazonLoads.ForeColor = Color.Yellow;

                            richTextBoxNewLoad.Text = "Entering Amazon loads, please wait...";
                            
                            BackgroundWorker bw = new BackgroundWorker();
                            // Runs on a thread-pool thread in two stages. The first AmazonLoads
                            // parses the sheet against this broker's code rows. The second takes
                            // its New_Load_Entries together with the master tables, with auto-save
                            // switched on.
                            bw.DoWork += (s, ee) =>
                            {
                                bool autoSaveLoads = true;

                                DataTable broker_codes = getData.get_dt(@"SELECT * FROM tblBrokerCodes WHERE BrokerName = 'AMAZON'");

                                read_documents.AmazonLoads a = new read_documents.AmazonLoads(dtAmzLoads, broker_codes);
                                new read_documents.AmazonLoads(a.New_Load_Entries, dt_loads, dt_trucks, dt_drivers, autoSaveLoads, null);
                            };

                            // An exception thrown inside DoWork arrives here as ee.Error instead
                            // of reaching the catch around RunWorkerAsync, so this is where import
                            // failures are reported.
                            bw.RunWorkerCompleted += (s, ee) =>
                            {
                                if (ee.Error != null)
                                    BusinessLogic.messages.showAlert.msg_Info("The Amazon loads could not all be entered:\n\n" + ee.Error.Message, "AMAZON LOADS NOT ENTERED");

                                btnLoadInfoAmazonLoads.Text = "Enter Amazon Loads";

                                btnLoadInfoAmazonLoads.Enabled = true;
                                btnLoadInfoAmazonLoads.ForeColor = Color.White;
                            };

                            bw.RunWorkerAsync();

                            // Blocks the click handler but keeps the form painting. IsBusy turns
                            // false when the completion callback is dispatched through DoEvents,
                            // so the button is reset before the finally block restores the text
                            // box.
                            while (bw.IsBusy)
                                Application.DoEvents();
                        }
                        catch
                        {

                        }
                        finally
                        {
                            // Raised whether or not the import succeeded.
                            Helper.updateLoadsNow = "Yes";

                            richTextBoxNewLoad.Text = tempContents;
                        }
                    }
                }
            }
                
        }

        private void btnNewLoadClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Collects driver, truck and trailer from the form and looks up the driver's first name
        /// and cell phone. Only when all four values are non-empty does it open the signature form
        /// for about a second. The button is re-enabled in every case.
        /// </summary>
        private void btnLoadSignRateCon_Click(object sender, EventArgs e)
        {
            try
            {
                // Static field, so the load number reaches frmSignatureStamp before that form is
                // constructed.
                frmSignatureStamp.loadNumberForSignature = txtNewLoadLoadNumber.Text.ToUpper().Trim();

                btnLoadSignRateCon.Enabled = false;

                driverNum = txtNewLoadDriver1.Text.Trim();
                driverNumCellPhone = "";

                // Apostrophes are doubled for DataTable.Select filter syntax. Example: a driver
                // number O'NEIL becomes the literal 'O''NEIL' rather than ending the string early.
                DataRow[] foundRows = drivers.Select("DriverNumber = '" + driverNum.Replace("'", "''") + "'");

                if (foundRows.Count() > 0)
                {
                    driverFirstName = foundRows[0]["FirstName"].ToString();
                    driverNumCellPhone = foundRows[0]["CellPhone"].ToString();
                }

                truckNum = txtNewLoadTruck.Text.Trim();
                trailerNum = txtNewLoadTrailer.Text.Trim();

                // Recording the current path here makes showNewRateCon treat this document as
                // already displayed.
                rateConJustRead = Helper.theRateCon; 
                
                if (driverFirstName != "" && driverNumCellPhone != "" && truckNum != "" && trailerNum != "")
                {
                    frmSignatureStamp frm_Sign = new frmSignatureStamp();
                    frm_Sign.Show();
                    
                    // Points btnToFlash at the email button, the step that follows signing.
                    btnToFlash = btnNewLoadEmailRateCon;

                    btnLoadSignRateCon.BackColor = appColors.lightNavy2;

                    // The worker only sleeps for 1000 ms. Its completion closes frm_Sign, so the
                    // signature form stays up about a second while the loop below keeps the UI
                    // responsive.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (s, ee) => 
                    {
                        System.Threading.Thread.Sleep(1000);
                    };

                    bw.RunWorkerCompleted += (s, ee) => { frm_Sign.Close(); };
                    bw.RunWorkerAsync();

                    while (bw.IsBusy)
                        Application.DoEvents();

                    // Marks signing as done for this rate con; btnNewLoadRateCon_Click starts a
                    // fresh list.
                    clickedAlready.Add(btnLoadSignRateCon);
                }
                else
                {
                    MessageBox.Show("Please make sure that you have selected the following:\nDriver\nTruck\nTrailer\nfor this load, before you proceed", "REQUIRED INFORMATION IS MISSING");
                }
            }
            catch
            {

            }
            finally
            {
                btnLoadSignRateCon.Enabled = true; //so we can resign a rate con if needed
            }           
        }
        
        /// <summary>
        /// Stores the typed name in Helper.current_broker_name before validating it. The box and
        /// the invoice-address label change only when validate_broker returns a non-blank
        /// BrokerName; otherwise the typed text stays.
        /// </summary>
        private void btnEnterNewBrokerInfo_Click(object sender, EventArgs e)
        {
            Helper.current_broker_name = txtNewLoadLoadBroker.Text;

            var validateBroker = Helper.validate_broker(txtNewLoadLoadBroker.Text, true);

            if (!string.IsNullOrWhiteSpace(validateBroker.BrokerName)) //A broker has been selected with its information
            {
                txtNewLoadLoadBroker.Text = validateBroker.BrokerName;

                labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + validateBroker.Line123;
            }
        }
        
        /// <summary>
        /// Reloads the PDF viewer only when Helper.theRateCon names a different, existing file.
        /// rateConJustRead is updated before opening, so repeated calls for the same path do
        /// nothing, and neither do calls right after signing.
        /// </summary>
        public void showNewRateCon()
        {
            if (rateConJustRead != Helper.theRateCon && File.Exists(Helper.theRateCon))
            {
                try
                {
                    rateConJustRead = Helper.theRateCon;
                    pdfViewerNewRateCon2.CloseDocument();
                    pdfViewerNewRateCon2.OpenDocument(Helper.theRateCon, "", true, true);
                }
                catch { }
            }
        }

        private void frmRateConReadMessage_Enter(object sender, EventArgs e)
        {
            
           
        }

        private void frmRateConReadMessage_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes any open rate con or BOL viewer, requests a new rate con, clears the done-markers
        /// and closes this form. Control.FromHandle returns null for a handle with no control, and
        /// the is Form test then skips the close.
        /// </summary>
        private void btnNewLoadRateCon_Click(object sender, EventArgs e)
        {

            //----------INSERTED BEFORE CALLING THE NEW RATE CON DOCUMENT-------

            //CALL UP THE UPDATED RATE CON
            try //Only if the old rate con form or bol form is present, then, close it, before opening a new one
            {
                Control viewerWindow = Control.FromHandle(Helper.displayHandleNewRateCon);
                if (viewerWindow is Form) ((Form)viewerWindow).Close();

            }
            catch { }

            try //Only if the old rate con form or bol form is present, then, close it, before opening a new one
            {
                Control viewerWindow = Control.FromHandle(Helper.displayHandleNewBOL);
                if (viewerWindow is Form) ((Form)viewerWindow).Close();
            }
            catch { }

            // Passes an empty path; the drop handler passes the dropped file instead.
            ManageDocuments.getNewDocumentRateCon("");
            
            // A fresh list means the sign and email markers don't carry over to the next rate con.
            clickedAlready = new List<Button>();
            
            this.Close();
        }

        private void btnNewLoadRateCon_DragOver(object sender, DragEventArgs e)
        {
            // Any drag is accepted here; the DragDrop handler filters for files.
            e.Effect = DragDropEffects.All;
        }

        private void btnNewLoadRateCon_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. A folder or a missing file fails File.Exists
            // and the drop is ignored.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] samplePaths)
            {
                string filePath = samplePaths[0];

                if (!File.Exists(filePath))
                    return;

                //----------INSERTED BEFORE CALLING THE NEW RATE CON DOCUMENT-------
                //CALL UP THE UPDATED RATE CON
                try //Only if the old rate con or bol form is present, then, close it, before opening a new one
                {
                    Control viewerWindow = Control.FromHandle(Helper.displayHandleNewRateCon);
                    if (viewerWindow is Form) ((Form)viewerWindow).Close();

                }
                catch { }

                try //Only if the old rate con or bol form is present, then, close it, before opening a new one
                {
                    Control viewerWindow = Control.FromHandle(Helper.displayHandleNewBOL);
                    if (viewerWindow is Form) ((Form)viewerWindow).Close();
                }
                catch { }

                // Unlike the click handler, this resets document_display_setup to a new default
                // instance and closes this form before requesting the dropped file. clickedAlready
                // is left as it was.
                ManageDocuments.document_display_setup = new ManageDocuments.documentDisplaySetup();
                
                this.Close();

                ManageDocuments.getNewDocumentRateCon(filePath);
            }
        }

        private void btnNewLoadBOL_Click(object sender, EventArgs e)
        {
            // Requests a BOL with no id number, without selection controls and with screen2on set.
            // The result goes to BOLJustRead and this form stays open.
            BOLJustRead = ManageDocuments.getNewDocument(new ManageDocuments.documentDisplaySetup { id_number = "", showDocSelectionControls = "No", screen2on = true });
        }

        private void btnNewLoadBOL_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void btnNewLoadBOL_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] samplePaths)
            {
                string filePath = samplePaths[0];

                if (!File.Exists(filePath))
                    return;

                //CALL UP THE UPDATED RATE CON
                BOLJustRead = ManageDocuments.getNewDocument(new ManageDocuments.documentDisplaySetup { file_path = filePath, id_number = "", showDocSelectionControls = "No", screen2on = true });
            }
        }
        
        /// <summary>
        /// Emails the signed rate con at rateConJustRead to the broker contact. When the checkbox
        /// is ticked, it also emails the driver, whose address is looked up by driver number. Each
        /// send has its own try, so a failed broker send doesn't stop the driver send. The button
        /// is marked done only when the whole block runs without an exception.
        /// </summary>
        private void btnNewLoadEmailRateCon_Click(object sender, EventArgs e)
        {
            //This pulls in the autoEmailRateConToDriver from the selected checkbox
            if (checkBoxEmailCopyToDriver.Checked)
                autoEmailRateConToDriver = true;
            else
                autoEmailRateConToDriver = false;

            try
            {
                string signedPDF = rateConJustRead;
                string driver_number = txtNewLoadDriver1.Text.Trim();

                DataTable dtStopsFP = dgvNewLoadStops.DataSource as DataTable;

                //GET BROKER EMAIL
                string brokerEmail = cmbNewLoadBrokerContactEmail.Text;
                
                string copyHTML = "Attached is the duly accepted Rate Confirmation\nThank you";

                try
                {
                    // Only the constructor is called; nothing is kept from it.
                    new emailDataFunction(
                    Helper.carrier.carrEx.compEmail,//fromEmail
                    new List<string> { brokerEmail },//to broker email as a list
                    new List<string>(), //CC as a list
                    new List<string>(), //BCC
                    "Signed and Accepted Rate Confirmation",
                    copyHTML,
                    true,
                    new List<string> { signedPDF }//path to PDF as a list
                    );
                }
                catch { }

                if (autoEmailRateConToDriver)
                {
                    //Get Driver Email
                    string stop_address = "Stop Address";
                    string stop_date = "Stop Date";

                    DataRow[] foundRows = Helper.master_Drivers.Select("DriverNumber = '" + driver_number.Replace("'", "''") + "'");

                    if (foundRows.Count() > 0)
                    {
                        string driver_email = foundRows[0]["EmailAddress"].ToString();

                        // The first stop row gives the pick-up address and date, and the last row
                        // gives the final address; both addresses have "*," removed for the
                        // subject. An empty stops table, a non-DataTable source or an unparsable
                        // date throws here. The outer catch then skips the driver email and the
                        // done-marker.
                        string firstLoadPickUp = dtStopsFP.Rows[0][stop_address].ToString(),
                            firstLoadDate = DateTime.Parse(dtStopsFP.Rows[0][stop_date].ToString()).ToString("MM/dd/yyyy"),
                            lastLoadPickUp = dtStopsFP.Rows[dtStopsFP.Rows.Count - 1][stop_address].ToString();

                        string driverEmailHTML = "Attached is your Load Rate Confirmation\nThank you and Drive Safely";

                        try
                        {
                            new emailDataFunction(
                            Helper.carrier.carrEx.compEmail,//from
                            new List<string> { driver_email },//to driver email as a list
                            new List<string>(), //CC
                            new List<string>(), //BCC
                            "Your Load Rate Confirmation -  "+ firstLoadDate +"  -  "+ firstLoadPickUp.Replace("*,", "") +" to "+ lastLoadPickUp.Replace("*,", ""),//subject line
                            driverEmailHTML,
                            true,
                            new List<string> { signedPDF }
                            );
                        }
                        catch { }
                    }
                }

                // Reached only when nothing above threw outside the inner catches.
                clickedAlready.Add(btnNewLoadEmailRateCon);
            }
            catch { }
        }
        
        private void frmRateConReadMessage_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Clears the processing flag and raises closeRateConAndBOL_Screens for one second, then
        /// lowers it. Thread.Sleep blocks the UI thread for that second, so only code running on
        /// another thread can see the raised flag. timer1 is stopped last.
        /// </summary>
        private void frmRateConReadMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            isNewRateConBeingProcessed = false;

            closeRateConAndBOL_Screens = true;
            System.Threading.Thread.Sleep(1000);
            closeRateConAndBOL_Screens = false;
            isNewRateConBeingProcessed = false;

            timer1.Stop();
        }
        /// <summary>
        /// The label's own text records whether the panel is open. Collapsed, the panel is a 425x35
        /// strip 3 pixels below the email button. Expanded, it is 689x380 at panel3's position, and
        /// richTextBox1 fills it with a 3-pixel bottom margin. Example: with richTextBox1.Top at
        /// 40, the height becomes 380 - 40 - 3 = 337.
        /// </summary>
        private void lblClickToViewMissingInfo_Click(object sender, EventArgs e)
        {
            if (lblClickToViewMissingInfo.Text == "Click here to Close this message")
            {
                panelViewMissingInfo.Left = btnNewLoadEmailRateCon.Left;
                panelViewMissingInfo.Top = btnNewLoadEmailRateCon.Top + btnNewLoadEmailRateCon.Height + 3;
                panelViewMissingInfo.Size = new Size(425, 35);

                lblClickToViewMissingInfo.Text = "Click here to View Message";
            }
            else
            {
                lblClickToViewMissingInfo.Text = "Click here to Close this message";

                panelViewMissingInfo.Location = panel3.Location;
                panelViewMissingInfo.Size = new Size(689, 380);

                richTextBox1.Height = panelViewMissingInfo.Height - richTextBox1.Top - 3;
            }
        }
        
        private void btnNewLoadSave_Enter(object sender, EventArgs e)
        {
            btnNewLoadSave.Enabled = true;
        }

        /// <summary>
        /// The sign and email menu items call their handlers only when the matching button is
        /// enabled, passing the button as sender. The new rate con and BOL items call theirs
        /// without that check.
        /// </summary>
        private void signRateConfirmationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (btnLoadSignRateCon.Enabled)
            {
                btnLoadSignRateCon_Click(btnLoadSignRateCon, null);
            }
        }

        private void emailRateConfirmationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (btnNewLoadEmailRateCon.Enabled)
            {
                btnNewLoadEmailRateCon_Click(btnNewLoadEmailRateCon, null);
            }
        }

        private void getNewRateConfirmationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnNewLoadRateCon_Click(btnNewLoadRateCon, null);
        }

        private void getNewBOLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnNewLoadBOL_Click(btnNewLoadBOL, null);
        }

        private void saveLoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (btnNewLoadSave.Enabled)
            {
                btnNewLoadSave_Click(btnNewLoadSave, null);
            }
        }

        /// <summary>
        /// Asks the user to confirm by typing DAYS. Only on "Yes" does it parse
        /// Helper.msgPlaceHolderNewValue, and an unparsable entry keeps the old value. Example: at
        /// 7 days, typing 10 sets 10, while typing "ten" leaves 7. isLoadValid(false) then
        /// re-checks the load against the new limit.
        /// </summary>
        private void pickDeliveryDaysApartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msgType = validateActions.confirmAction("DAYS", "CHANGE DAYS BETWEEN FIRST AND LAST STOPS", $"To change from {Helper.max_days_between_pick_and_delivery} days, type 'DAYS' below and enter the new value", "Type 'DAYS' in caps, here", "New Days between:", $"{Helper.max_days_between_pick_and_delivery}");

            if (msgType == "Yes") //This option is confirm - which means the user typed 'days' in caps correctly
            {
                Helper.max_days_between_pick_and_delivery = int.TryParse(Helper.msgPlaceHolderNewValue, out int newDayValue) ? newDayValue : Helper.max_days_between_pick_and_delivery;

                this.isLoadValid(false); //update the setting
            }

        }

        /// <summary>
        /// Fills the box named by Helper.txtAffectedByEdit from the clicked grid row.
        /// currentlySavingLoad is set before the guards, so header and new-row clicks set it too.
        /// </summary>
        private void dgvSearchBroker_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Helper.currentlySavingLoad = true;

            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvSearchBroker.Rows[e.RowIndex].IsNewRow) return;

            // The clicked grid row gives its own data row, so a sorted grid picks the right one.
            DataRow row = (dgvSearchBroker.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (Helper.txtAffectedByEdit == this.txtNewLoadLoadBroker)
            {
                string addressColumn = "BrokerLineAddressInvoice"; //column containing 123 line string
                
                txtNewLoadLoadBroker.Text = "";

                string string_name = row["BrName"].ToString();
                string invoiceAddress = row[addressColumn].ToString().Trim();

                // Drops the first 8 characters of the invoice address when it is longer than 8.
                // Example: a 20-character value keeps characters 9 to 20, trimmed, while a value
                // of 8 or fewer characters is kept whole.
                invoiceAddress = (invoiceAddress.Length > 8 ? invoiceAddress.Substring(8) : invoiceAddress).Trim();

                txtNewLoadLoadBroker.Text = string_name;

                labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + invoiceAddress;
            }
            else if (Helper.txtAffectedByEdit == this.txtNewLoadDispatcher || Helper.txtAffectedByEdit == this.txtNewLoadTrailer || Helper.txtAffectedByEdit == this.txtNewLoadTruck)
            {
                string results = "";

                if (Helper.txtAffectedByEdit == this.txtNewLoadDispatcher)
                    results = row["sStaffNumber"].ToString();
                else if (Helper.txtAffectedByEdit == this.txtNewLoadTrailer)
                    results = row["TrailNumber"].ToString();
                else if (Helper.txtAffectedByEdit == this.txtNewLoadTruck)
                    results = row["TrNumber"].ToString();

                Helper.txtAffectedByEdit.Text = results;
            }
            else if (Helper.txtAffectedByEdit == this.txtNewLoadDriver1 || Helper.txtAffectedByEdit == this.txtNewLoadDriver2)
            {
                // Filled from the id directory first; when Driver1 is the box being edited, the
                // row value below overwrites it.
                txtNewLoadDriver1.Text = id_directory.searchResultsValue(Helper.id_number);
                
                string results = "";

                if (Helper.txtAffectedByEdit == this.txtNewLoadDriver1)
                    results = row["DriverNumber"].ToString();
                else if (Helper.txtAffectedByEdit == this.txtNewLoadDriver2)
                    results = row["DriverNumber"].ToString();

                Helper.txtAffectedByEdit.Text = results;

                string driver1 = txtNewLoadDriver1.Text;

                // Loads driven by driver1 with an assigned truck, trailer and dispatcher, newest
                // LoadDate first, so foundRows[0] is the most recent assignment.
                DataRow[] foundRows = Helper.master_Loads.Select("LoadDriver1 = '" + driver1.Replace("'", "''") + "' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");

                // Only for Driver1 edits. The dispatcher is filled only when blank or UNASSIGNED,
                // while truck and trailer are always overwritten.
                if (foundRows.Count() > 0 && Helper.txtAffectedByEdit == this.txtNewLoadDriver1) //Get Last Dispatcher, Trailer, Truck attached to driver1 as LoadDriver1
                {
                    if (string.IsNullOrWhiteSpace(txtNewLoadDispatcher.Text) || txtNewLoadDispatcher.Text == "UNASSIGNED")
                    {
                        try { txtNewLoadDispatcher.Text = foundRows[0]["LoadDispatcher"].ToString(); } catch { }
                    }
                    
                    try { txtNewLoadTruck.Text = foundRows[0]["LoadTruck"].ToString(); } catch { }

                    try { txtNewLoadTrailer.Text = foundRows[0]["LoadTrailer"].ToString(); } catch { }
                }
            }
        }

        /// <summary>
        /// Moves focus to the next field in entry order for the box that was being edited, then
        /// hides the grid. If no listed box matches, focus stays where it is but the grid is still
        /// hidden.
        /// </summary>
        private void dgvSearchBroker_Leave(object sender, EventArgs e)
        {
            if (Helper.txtAffectedByEdit == txtNewLoadLoadBroker) //Go to Stops List
            {
                dgvNewLoadStops.Focus();
            }
            else if (Helper.txtAffectedByEdit == txtNewLoadDispatcher) //Go to Truck
            {
                txtNewLoadTruck.Focus();
            }
            else if (Helper.txtAffectedByEdit == txtNewLoadDriver1) //Go to empty Driver2
            {
                txtNewLoadDriver2.Focus();
            }
            else if (Helper.txtAffectedByEdit == txtNewLoadDriver2) //Go to Dispatcher
            {
                txtNewLoadDispatcher.Focus();
            }
            else if (Helper.txtAffectedByEdit == txtNewLoadTruck) //Go to Trailer
            {
                txtNewLoadTrailer.Focus();
            }
            else if (Helper.txtAffectedByEdit == txtNewLoadTrailer) //Go to Dispatch Fee
            {
                txtNewLoadDispatchFee.Focus();
            }

            dgvSearchBroker.Visible = false;
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets Form
        /// release the window.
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
