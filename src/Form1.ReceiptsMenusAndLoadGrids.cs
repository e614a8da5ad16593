/*
 * Handles the main form's menu, button and grid events. These cover uploading a broker payment
 * spreadsheet, opening child forms (fuel, expenses, invoices, settlements, load editing, time
 * clock), pulling emailed documents, and keeping the load stops, amounts and settlement grids
 * consistent while the user edits them. Several handlers run work on a BackgroundWorker and then
 * loop on Application.DoEvents until IsBusy clears, so the handler stays on the UI thread but does
 * not continue until the work ends. Data passes to child forms through static fields on Helper and
 * on the form classes, and these must be set before each form is constructed. Opacity drops to
 * 0.70 while a child form or upload starts and is set back to 1.0 afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    { 
        #region MENU EVENT HANDLING
        /// <summary>
        /// Runs in two stages. A background query first looks for recent loads from this broker
        /// whose stop columns fail the comma test. If any turn up, the codes form is opened or
        /// brought forward and the handler stops, so the user must fix those stops and run the menu
        /// again. Only when none turn up does it ask for a payment file, read it on a second
        /// worker, and then normalise submission times and refresh the loads.
        /// </summary>
        private void uploadAmazonReceiptsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Shared by both lambdas: DoWork assigns it and RunWorkerCompleted reads it. Completed
            // runs only after DoWork returns, so the handler always sees the query result.
            System.Data.DataTable dtAmazonForUpdate;
            try
            {
                dtAmazonForUpdate = new System.Data.DataTable();
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += (s, ee) =>
                {
                    // The cutoff is two calendar months before today, formatted yyyy-MM-dd, and
                    // LoadDate must be strictly later. The carrier value is escaped because it is
                    // placed inside a quoted literal. A row qualifies when any one of the twelve
                    // stop columns matches its NOT ... LIKE '%,%' test.
                    string query = "SELECT LoadNumber,Stop1,Stop2,Stop3,Stop4,Stop5,Stop6,Stop7,Stop8,Stop9,Stop10,Stop11,Stop12 FROM tblLoads1 WHERE LoadDate > '" + System.DateTime.Today.AddMonths(-2).ToString("yyyy-MM-dd") + "' AND LoadThisCo = '" + escapeSqlValue(Helper.carrier.Item1) + "' AND LoadBroker = 'AMAZON' AND (NOT(Stop1) LIKE '%,%' OR NOT(Stop2) LIKE '%,%'OR NOT(Stop3) LIKE '%,%' OR NOT(Stop4) LIKE '%,%' OR NOT(Stop5) LIKE '%,%' OR NOT(Stop6) LIKE '%,%' OR NOT(Stop7) LIKE '%,%' OR NOT(Stop8) LIKE '%,%' OR NOT(Stop9) LIKE '%,%' OR NOT(Stop10) LIKE '%,%' OR NOT(Stop11) LIKE '%,%' OR NOT(Stop12) LIKE '%,%')";
                    dtAmazonForUpdate = DataAccess.DapperAccess.dt_getMySQL(query);
                };
                worker.RunWorkerCompleted += (s, ee) =>
                {
                    // If the query threw, the message is shown and neither the codes form nor the
                    // file dialog opens. Opacity has not been lowered at this point, so nothing
                    // needs restoring.
                    if (ee.Error != null)
                    {
                        System.Windows.Forms.MessageBox.Show(ee.Error.Message, "AMAZON LOAD PAYMENTS");
                        return;
                    }
                    if (dtAmazonForUpdate != null && dtAmazonForUpdate.Rows.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please make sure to update the following Stops before you proceed");
                        // Collects the handles of every open form named frmAmazonCodes. Reading
                        // Handle can throw for a form being torn down, and such forms are skipped
                        // by the empty catch.
                        List<IntPtr> openExistingForm = new List<IntPtr>();
                        foreach (Form item in Application.OpenForms.OfType<Form>())
                        {
                            if (item.Name == "frmAmazonCodes")
                            {
                                try
                                {
                                    openExistingForm.Add(item.Handle);
                                }
                                catch { }
                            }
                        }
                        if (openExistingForm.Count > 0)
                        {
                            foreach (IntPtr handle in openExistingForm)
                            {
                                // The form is found again from its handle and centred from this
                                // form's size only. For example, with this form 1200 wide and the
                                // codes form 400 wide, X = 600 - 200 = 400.
                                Form form = handle == IntPtr.Zero ? null : Control.FromHandle(handle) as Form;
                                if (form != null)
                                {
                                    form.BringToFront();
                                    form.Location = new System.Drawing.Point(Width / 2 - form.Width / 2, Height / 2 - form.Height / 2);
                                }
                            }
                        }
                        else
                        {
                            // The static list is cleared before the new codes form is created, so
                            // it does not start with rows left from an earlier run.
                            ELNEBEX.BusinessLogic.read_documents.AmazonLoads.dtAmazonCodesToUpdate = null;
                            UI.frmAmazonCodes frmAmazonCodes = new UI.frmAmazonCodes();
                            frmAmazonCodes.Show();
                            frmAmazonCodes.Location = new System.Drawing.Point(Width / 2 - frmAmazonCodes.Width / 2, Height / 2 - frmAmazonCodes.Height / 2);
                        }
                        return;
                    }
                    // Reached only when no loads were flagged, which is why opacity is lowered
                    // here and not earlier.
                    Opacity = 0.70;
                    string spreadSheetFile = "";
                    string dialogueTitle = @"Select AMAZON Payment Source File";
                    // The extension check below lowercases the file's extension and strips the dot
                    // before matching. For example, "report.XLSX" gives "xlsx" and passes, while a
                    // file with no extension gives "" and is rejected.
                    List<string> filteredExtensions = @"xls,xlsx,csv,tsv,txt".Split(',').ToList();
                    using (OpenFileDialog fd = new OpenFileDialog())
                    {
                        fd.Filter = @"Files XLSX,CSV,TSV,TXT (*.xls;*.xlsx;*.csv;*.tsv;*.txt)|*.xls;*.xlsx;*.csv;*.tsv;*.txt";
                        fd.Title = dialogueTitle;
                        if (fd.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelling the dialog records the reason in Helper.errorReadingFile
                            // and restores opacity. No message box is shown.
                            Helper.errorReadingFile = "No file was selected";
                            Opacity = 1.0;
                            return;
                        }
                        else
                        {
                            spreadSheetFile = fd.FileName;
                        }
                    }
                    if (!filteredExtensions.Contains(new System.IO.FileInfo(spreadSheetFile).Extension.ToLower().Trim('.')))
                    {
                        System.Windows.Forms.MessageBox.Show("Please select a spreadsheet file (XLSX or CSV)", "SPREADSHEET FILE REQUIRED");
                        Opacity = 1.0;
                        return;
                    }
                    ELNEBEX.BusinessLogic.messages.showAlert.showNotifyIcon(notifyIconMain, "AMAZON LOAD PAYMENTS", "Updating AMAZON load payments", "AMAZON LOAD PAYMENTS", ToolTipIcon.Info, 3000);
                    // Carries the worker's error out of its completed handler to the wait loop
                    // below, which decides whether to show it and stop.
                    System.Exception paymentError = null;
                    System.ComponentModel.BackgroundWorker paymentWorker = new System.ComponentModel.BackgroundWorker();
                    paymentWorker.DoWork += (s, ee) =>
                    {
                        // The instance is discarded. The completed handler then reads only the
                        // static invoice list on that class.
                        _ = new ELNEBEX.BusinessLogic.read_documents.AmazonLoads("pay", "payy", "payyy", spreadSheetFile);
                    };
                    paymentWorker.RunWorkerCompleted += (s, ee) =>
                    {
                        paymentError = ee.Error;
                        if (paymentError != null) return;
                        if (ELNEBEX.BusinessLogic.read_documents.AmazonLoads.AMAZON_INVOICE_LIST.Count > 0)
                        {
                            // Invoice preparation starts on the thread pool and is not awaited.
                            // The timestamp update and the "updated" notification below can
                            // therefore run before it finishes, and its exceptions are not
                            // observed here.
                            System.Threading.Tasks.Task.Factory.StartNew(() =>
                            {
                                ELNEBEX.BusinessLogic.read_documents.AmazonLoads.PREPARE_AMAZON_INVOICES(ELNEBEX.BusinessLogic.read_documents.AmazonLoads.AMAZON_INVOICE_LIST);
                            });
                        }
                    };
                    paymentWorker.RunWorkerAsync();
                    // This inner pump runs inside the outer worker's completed handler, which
                    // itself runs during the outer DoEvents loop. The payment worker's completion
                    // callback, including its handler, runs inside a single DoEvents call, so
                    // paymentError is already set when this loop sees IsBusy turn false.
                    while (paymentWorker.IsBusy == true)
                    {
                        Application.DoEvents();
                    }
                    if (paymentError != null)
                    {
                        Opacity = 1.0;
                        System.Windows.Forms.MessageBox.Show(paymentError.Message, "AMAZON LOAD PAYMENTS");
                        return;
                    }
                    // For each payment header row of this carrier, this copies onto the row the
                    // submittedLocalTime that the grouped subquery yields for the same Date, so
                    // rows sharing a Date end with one value. The inner select is wrapped in a
                    // derived table because MySQL rejects selecting directly from the table being
                    // updated.
                    ELNEBEX.DataAccess.updateData.updateQRY("UPDATE tblBrokerFactoringPmtsMain SET submittedLocalTime = (SELECT submittedLocalTime FROM (SELECT Date, submittedLocalTime,BrokerFactoringPmtID  FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '" + escapeSqlValue(Helper.carrier.Item1) + "' GROUP BY Date) AS tbl WHERE tbl.Date = tblBrokerFactoringPmtsMain.Date) WHERE MC_Number = '" + escapeSqlValue(Helper.carrier.Item1) + "'");
                    Helper.updateLoadsOnly();
                    Opacity = 1.0;
                    ELNEBEX.BusinessLogic.messages.showAlert.showNotifyIcon(notifyIconMain, "AMAZON LOAD PAYMENTS", "AMAZON load payments, updated", "AMAZON LOAD PAYMENTS", ToolTipIcon.Info, 3000);
                };
                // Starts the flagged-stop query. The loop below keeps the form responsive while it
                // blocks the rest of this method until both stages end.
                worker.RunWorkerAsync();
                while (worker.IsBusy == true)
                {
                    Application.DoEvents();
                }
            }
            catch (System.Exception ex)
            {
                // Catches exceptions thrown on the UI thread during setup or the pump. Errors
                // inside either DoWork arrive through ee.Error instead.
                Opacity = 1.0;
                System.Windows.Forms.MessageBox.Show(ex.Message, "AMAZON LOAD PAYMENTS");
            }
        }
        /// <summary>
        /// Null becomes an empty string. Any other value is passed to MySqlHelper.EscapeString,
        /// which backslash-escapes quotes so the value cannot close the single-quoted literal it is
        /// placed in (a'b becomes a\'b).
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            if (value == null)
            {
                return "";
            }
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        private void fuelTransactionsToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Opacity = 0.70;
            // Both static department fields are set before the upload form is constructed, so it
            // opens in fuel-transaction mode.
            UI.frmUploadSpreadsheetNew.dept = "Fuel Transactions";
            ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.SPREADSHEET_DEPT_SELECTED = "Fuel Transactions";
            UI.frmUploadSpreadsheetNew frmUploadSpreadsheet = new UI.frmUploadSpreadsheetNew();
            frmUploadSpreadsheet.Show();
            frmUploadSpreadsheet.BringToFront();
            Opacity = 1.0;
        }
        private void fuelCardsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Opacity = 0.70;
            UI.frmAssignFuelCards frmAssignFuelCards = new UI.frmAssignFuelCards();
            frmAssignFuelCards.Show();
            Opacity = 1.0;
        }
        private void exitCloseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Clears the current user function before raising the close flag.
            Helper.user_function = "";
            // Only raises the flag; the closing itself happens wherever close_elnebex is read.
            close_elnebex = true;
        }
        private void generalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            UI.frmAccounting frmAccounting = new UI.frmAccounting();
            frmAccounting.Show();
        }
        /// <summary>
        /// Shared by the three expense menu items, each passing its own department label. The
        /// prefilled expense is stored in the static incomingExpense before the form is created,
        /// and its vendor name and address come from the carrier's company record.
        /// </summary>
        private void openExpenseFor(string expenseOwnerDept = "Driver Expense")
        {
            UI.frmAddExpenseNew.incomingExpense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver()
            {
                ExpOwnerDepartment = expenseOwnerDept,
                ExpVendor = Helper.carrier.Item4.compThisName,
                ExpVendorAddress = Helper.carrier.Item4.compCityStateZip,
            };

            UI.frmAddExpenseNew frmAddExpenseNew = new UI.frmAddExpenseNew();
            frmAddExpenseNew.Show();
        }
        private void driverExpenseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            openExpenseFor("Driver Expense");
        }
        private void dispatcherExpenseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            openExpenseFor("Dispatcher Expense");
        }
        private void ownerExpenseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            openExpenseFor("Owner Expense");
        }
        private void createInvoicesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Opacity = 0.70;
            UI.frmInvoices frmInvoices = new UI.frmInvoices();
            frmInvoices.Show();
            Opacity = 1.0;
        }
        /// <summary>
        /// SETTLEMNTS
        /// </summary>
        private void settlementsToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            UI.frmSettlementsNew frmSettlements = new UI.frmSettlementsNew();
            frmSettlements.Show();
        }
        /// <summary>
        /// Opens the fuel price form and, only for the carrier whose id equals this literal, starts
        /// DoUpdateOnFuel on the thread pool. That call is not awaited and its result is not
        /// observed.
        /// </summary>
        private async void fuelPricesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Opacity = 0.70;
            UI.frmFuelPrices frmFuelPrices = new UI.frmFuelPrices();
            frmFuelPrices.Show();
            Opacity = 1.0;
            if (Helper.carrier.Item1 == "859530")
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
               {
                   DoUpdateOnFuel();
               });
            }

        }
        #endregion
        private void editLoadToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The load number is handed over through Helper before frmEditLoad is constructed. Any
            // exception from showing the form is swallowed, and opacity is restored either way.
            Helper.load_number_for_edit = txtLoadInfoLoadNumber.Text;
            Opacity = 0.70;
            UI.frmEditLoad frmEditLoad = new UI.frmEditLoad();
            try
            {
                frmEditLoad.Show();
            }
            catch { }
            Opacity = 1.0;
        }
        private void missingBOLsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Applies the "Missing BOL" filter to the loads view through getOrClearDataFilter.
            getOrClearDataFilter(false, "Missing BOL");
        }
        private void dgvLoadDocuments_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and the grid's blank new row.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgvLoadDocuments.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            string baseFileLocation = Helper.carrier.Item1, remainingFileName = "1001", fileDisplayName = this.dgvLoadDocuments["Doc_Name", e.RowIndex].Value.ToString(), slash = "";
            string doc_name = "";
            try { doc_name = this.dgvLoadDocuments["Doc_Name", e.RowIndex].Value.ToString(); } catch { }

            // The viewer needs the grid's whole document table, so nothing opens unless the
            // DataSource is a non-empty DataTable.
            System.Data.DataTable dtDocList = this.dgvLoadDocuments.DataSource as System.Data.DataTable;
            if (dtDocList != null && dtDocList.Rows.Count > 0)
            {
                ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter("Load Documents", "Processing, please wait...");
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                // The 300 ms sleep, pumped through DoEvents, gives the processing counter time to
                // show before the viewer opens.
                worker.DoWork += (s, ee) =>
                {
                    System.Threading.Thread.Sleep(300);
                };
                worker.RunWorkerCompleted += (s, ee) =>
                {
                };
                worker.RunWorkerAsync();
                while (worker.IsBusy == true)
                {
                    Application.DoEvents();
                }

                // Passes the clicked document name together with the full list, then clears the
                // counter's statement and sets its display time.
                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerMultiple(null, doc_name, dtDocList);
                UI.frmProcessCounter.processingStatement = "";
                UI.frmProcessCounter.processingStatementDisplayTime = 500;
            }
        }
        private void btnAddExpenseNow_Click(object sender, System.EventArgs e)
        {
            // Same prefill as openExpenseFor but with no owner department, leaving that field at
            // its default.
            UI.frmAddExpenseNew.incomingExpense = new ELNEBEX.BusinessLogic.Expenses.expensesDriver()
            {
                ExpVendor = Helper.carrier.Item4.compThisName,
                ExpVendorAddress = Helper.carrier.Item4.compCityStateZip,
            };
            UI.frmAddExpenseNew frmAddExpenseNew = new UI.frmAddExpenseNew();
#pragma warning disable CS0168 // The variable 'ex' is declared but never used
            try { frmAddExpenseNew.Show(); } catch (System.Exception ex) { }
#pragma warning restore CS0168 // The variable 'ex' is declared but never used
        }
        private void buttonAddBOLSorPODS_Click(object sender, System.EventArgs e)
        {
            get_BOLS_from_folder();
        }
        private void buttonAddBOLSorPODS_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Accepting every drag effect is what allows the DragDrop event below to fire.
            e.Effect = System.Windows.Forms.DragDropEffects.All;
        }
        private void buttonAddBOLSorPODS_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file-drop data is used. Folders and missing paths fail File.Exists and are
            // dropped, and nothing is imported if no files remain.
            string[] dragfiles = e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) as string[];
            if (dragfiles != null)
            {
                System.Collections.Generic.List<string> fileList = new System.Collections.Generic.List<string>();
                foreach (string file in dragfiles)
                {
                    if (System.IO.File.Exists(file))
                    {
                        fileList.Add(file);
                    }
                }
                if (fileList.Count > 0)
                {
                    get_BOLS_from_folder(fileList);
                }
            }
        }
        /// <summary>
        /// Builds two recipient lists from the company's email list and fetches emailed PDFs sent
        /// to them after a fixed cutoff. Bill-of-lading files go to get_BOLS_from_folder, and
        /// rate-confirmation files open frmRateConsNew. Every exception in the import is swallowed.
        /// </summary>
        private void buttonUpdateDocumentsNow_Click(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<string> types = new System.Collections.Generic.List<string>();
            types.Add("ratecon"); types.Add("pod");

            // Picks addresses whose department contains "ratecon" in any case. When none match,
            // every company address is used, and the pod list below follows the same rule.
            var rateConEmails = Helper.carrier.Item4.companyEmailList.Where(a => a.emailDept != null && (a.emailDept.ToLower().Contains("ratecon"))).Select(a => a.email).ToList();
            // ToList never returns null, so in practice this only tests for an empty list.
            if(rateConEmails == null || rateConEmails.Count < 1)
            {
                rateConEmails = Helper.carrier.Item4.companyEmailList.Select(a => a.email).ToList();
            }
            var podEmails = Helper.carrier.Item4.companyEmailList.Where(a => a.emailDept != null && (a.emailDept.ToLower().Contains("pod"))).Select(a => a.email).ToList();
            if (podEmails == null || podEmails.Count < 1)
            {
                podEmails = Helper.carrier.Item4.companyEmailList.Select(a => a.email).ToList();
            }
            System.Collections.Generic.List<string> DriverEmailList = rateConEmails;
            System.Collections.Generic.List<string> CarrierEmailList = podEmails;
            string olderCheckDate = "2022-06-22 11:00:00";
            string olderCheckDate2 = "2022-06-22 11:00:00";

            #region Update BOLs
            try
            {
                System.Collections.Generic.List<IDownloadedEmailDocuments> downloadedEmailDocuments = new System.Collections.Generic.List<IDownloadedEmailDocuments>();
                System.Collections.Generic.List<ELNEBEX.BusinessLogic.emails.readEmailFromOutlook.files_downloaded> DriverEmails = ELNEBEX.BusinessLogic.emails.readEmailFromOutlook.getEmailsSentToDriversWithPDF_RateCon(DriverEmailList, olderCheckDate);
                System.Collections.Generic.List<ELNEBEX.BusinessLogic.emails.readEmailFromOutlook.files_downloaded> CarrierEmails = ELNEBEX.BusinessLogic.emails.readEmailFromOutlook.getEmailsSentToCarrierWithPDF_BOL(CarrierEmailList, olderCheckDate2);
                if (DriverEmails != null)
                    downloadedEmailDocuments.AddRange(DriverEmails);
                if (CarrierEmails != null)
                    downloadedEmailDocuments.AddRange(CarrierEmails);

                if (downloadedEmailDocuments == null || downloadedEmailDocuments.Count < 1)
                    return;

                // Copies each document's calculated driver number into DriverNumber before the
                // files are split by source.
                downloadedEmailDocuments.ForEach(a =>
                {
                    a.DriverNumber = a.DriverNumberCalculated;
                });
                // Documents are routed by FileSourceFrom. Only "BOLReceivedByCarrier" files go to
                // the folder import, and only "RateConSentToDriver" files go to the rate-con form.
                System.Collections.Generic.List<string> downloadedBOLFiles = downloadedEmailDocuments.Where(doc => doc.FileSourceFrom == "BOLReceivedByCarrier").Select(doc => doc.SavedFileName).ToList();

                if (downloadedBOLFiles.Count > 0)
                {
                    get_BOLS_from_folder(downloadedBOLFiles);
                }

                System.Collections.Generic.List<string> downloadedRateConFiles = downloadedEmailDocuments.Where(doc => doc.FileSourceFrom == "RateConSentToDriver").Select(doc => doc.SavedFileName).ToList();

                if (downloadedRateConFiles != null && downloadedRateConFiles.Count > 0)
                {
                    // Both Helper statics must be set before frmRateConsNew is constructed,
                    // because that is how it receives the files and their email details.
                    Helper.newRateConFilesToProcess = downloadedRateConFiles;
                    DriverEmails.ForEach(a =>
                    {
                        a.DriverNumber = a.DriverNumberCalculated;
                    });
                    Helper.downloadedEmailDocuments = DriverEmails;
                    UI.frmRateConsNew frmRateCons = new UI.frmRateConsNew();
                    frmRateCons.Show();
                }
            }
            catch
            {
            }
            #endregion
        }
        /// <summary>
        /// Loads this carrier's time-clock rows into the clock-in form's first top-level
        /// DataGridView and fills its greeting, date and time labels. Controls.OfType searches only
        /// direct children, and First throws if the form has no grid or text box at that level.
        /// </summary>
        private void btnClockInAndOut_Click(object sender, System.EventArgs e)
        {
            Opacity = 0.70;
            ELNEBEX.BusinessLogic.settlements.settleEmployee._name nameDetail = new ELNEBEX.BusinessLogic.settlements.settleEmployee._name();
            nameDetail.firstName = "Alex";
            nameDetail.lastName = "Sample";
            System.Data.DataTable dt = ELNEBEX.DataAccess.getData.get_dt("SELECT * FROM tblTimeClock WHERE MC_Number = '" + escapeSqlValue(Helper.carrier.Item1) + "'");
            UI.Clock_In_Form Clock_In = new UI.Clock_In_Form();
            Clock_In.AcceptButton = null;
            System.Collections.Generic.IEnumerable<System.Windows.Forms.TextBox> textBoxes = Clock_In.Controls.OfType<TextBox>();
            System.Collections.Generic.IEnumerable<System.Windows.Forms.DataGridView> dataGridView1List = Clock_In.Controls.OfType<DataGridView>();
            System.Collections.Generic.IEnumerable<System.Windows.Forms.Label> lblList = Clock_In.Controls.OfType<Label>();

            DataGridView dgv = dataGridView1List.First();
            dgv.DataSource = dt;
            dgv.DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgv.Height += 15;
            textBoxes.First().Text = "password";
            foreach (System.Windows.Forms.Label lbl in lblList)
            {
                if (lbl.Name == "lblGreeting")
                {
                    // Hours 0–11 give "morning", 12–17 "afternoon" and 18 onward "evening". For
                    // example, hour 17 gives "afternoon".
                    lbl.Text = "Good " + (System.DateTime.Now.Hour < 12
                               ? "morning"
                               : System.DateTime.Now.Hour < 18
                                   ? "afternoon"
                                   : "evening") + "...";
                }
                if (lbl.Name == "lblClockInDate")
                {
                    lbl.Text = System.DateTime.Now.ToString("MM/dd/yyyy");
                }
                if (lbl.Name == "lblClockInTime")
                {
                    // hh:mm tt is 12-hour time with an AM/PM marker, for example 02:05 PM.
                    lbl.Text = System.DateTime.Now.ToString("hh:mm tt");
                }
            }
            Clock_In.TopMost = true;
            Clock_In.Show();
            Opacity = 1.0;
        }
        private void btnViewTrainingVideos_Click(object sender, System.EventArgs e)
        {
            string src = "https://www.youtube.com/watch?v=fzbpzkMspCc";
            UI.frmViewYoutube frmViewYoutube = new UI.frmViewYoutube();
            frmViewYoutube.Show();
        }
        #region EVENTS TO HANDLE DATA EDITTING 
        /// <summary>
        /// Normalises the edited cell by column name. Addresses keep the formatted form when one is
        /// produced. Dates and times go through the Helper parsers in "Display" mode, and any
        /// result containing "valid" in any case is cleared to null.
        /// </summary>
        private void dgvLoadStops_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !this.dgvLoadStops.Rows[e.RowIndex].IsNewRow)
            {
                string Stop_Address = "Stop_Address";
                string Stop_Date = "Stop_Date";
                string Stop_Time = "Stop_Time";
                string Stop_Number = "Stop_Number";
                string formattedValue = "";
                if (this.dgvLoadStops.Columns[e.ColumnIndex].Name == Stop_Address)
                {
                    string incomingValu = Helper.get_address(this.dgvLoadStops[Stop_Address, e.RowIndex].Value?.ToString(), out formattedValue);
                    // An empty formatted value means get_address produced no formatted address, so
                    // its returned text is kept instead.
                    this.dgvLoadStops[Stop_Address, e.RowIndex].Value = formattedValue == "" ? incomingValu : formattedValue;
                }
                else
                if (this.dgvLoadStops.Columns[e.ColumnIndex].Name == Stop_Date)
                {
                    string incomingValu = Helper.get_date(this.dgvLoadStops[Stop_Date, e.RowIndex].Value?.ToString(),"Display");
                    this.dgvLoadStops[Stop_Date, e.RowIndex].Value = incomingValu;
                    if (this.dgvLoadStops[Stop_Date, e.RowIndex].Value.ToString().ToLower().Contains("valid"))
                    {
                        this.dgvLoadStops[Stop_Date, e.RowIndex].Value = null;
                    }
                }
                else
                if (this.dgvLoadStops.Columns[e.ColumnIndex].Name == Stop_Time)
                {
                    string incomingValu = Helper.get_time(this.dgvLoadStops[Stop_Time, e.RowIndex].Value?.ToString(),"Display");
                    this.dgvLoadStops[Stop_Time, e.RowIndex].Value = incomingValu;
                    if (this.dgvLoadStops[Stop_Time, e.RowIndex].Value.ToString().ToLower().Contains("valid"))
                    {
                        this.dgvLoadStops[Stop_Time, e.RowIndex].Value = null;
                    }
                }
                // Whatever column was edited, the row's Stop_Number is rewritten as its 1-based
                // position. For example, row index 2 becomes "3".
                this.dgvLoadStops[Stop_Number, e.RowIndex].Value = (e.RowIndex + 1).ToString();
            }
        }
        /// <summary>
        /// Keeps one blank stop at the end of the list so the user always has an empty row to type
        /// into. Because List&lt;T&gt; raises no change notifications, the grid is briefly bound to
        /// an empty list and then rebound to force it to show the new item. The current cell is
        /// restored only when it is not in the last column.
        /// </summary>
        private void StopsRow_Leave()
        {
            if (this.dgvLoadStops.DataSource is List<ELNEBEX.BusinessLogic.Load.Stop> stops)
            {
                int currentRowIndex = this.dgvLoadStops.CurrentCell.OwningRow.Index;
                int currentColIndex = this.dgvLoadStops.CurrentCell.OwningColumn.Index;
                if (!string.IsNullOrWhiteSpace(stops[stops.Count - 1].Stop_Address))
                {
                    stops.Add(new ELNEBEX.BusinessLogic.Load.Stop());
                    this.dgvLoadStops.DataSource = new System.Collections.Generic.List<ELNEBEX.BusinessLogic.Load.Stop>();
                    this.dgvLoadStops.DataSource = stops;
                    if (currentRowIndex > -1 && currentColIndex > -1 && !this.dgvLoadStops.Rows[currentRowIndex].IsNewRow && this.dgvLoadStops.Columns.Count > currentColIndex + 1)
                    {
                        this.dgvLoadStops.CurrentCell = this.dgvLoadStops[currentColIndex, currentRowIndex];
                    }
                }
                else
                {
                    if (this.dgvLoadStops.DataSource != stops)
                    {
                        DataGridViewCell currentCell = this.dgvLoadStops.CurrentCell;
                        this.dgvLoadStops.DataSource = new System.Collections.Generic.List<ELNEBEX.BusinessLogic.Load.Stop>();
                        this.dgvLoadStops.DataSource = stops;
                        if (currentRowIndex > -1 && currentCell.OwningColumn.Index > -1 && !this.dgvLoadStops.Rows[currentRowIndex].IsNewRow && this.dgvLoadStops.Columns.Count > currentColIndex + 1)
                        {
                            this.dgvLoadStops.CurrentCell = this.dgvLoadStops[currentColIndex, currentRowIndex];
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Having a handler attached suppresses the grid's default error dialog for bad stop
        /// values. The empty body leaves such errors unreported.
        /// </summary>
        private void dgvLoadStops_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// Double-clicking a stop cell deletes that stop through loadStopsDelete. The row and
        /// column are kept in the form fields only while the delete runs and are reset to -1
        /// afterwards, and any exception from the delete is swallowed.
        /// </summary>
        private void dgvLoadStops_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !this.dgvLoadStops.Rows[e.RowIndex].IsNewRow)
            {
                this.rowIndexToDelete = e.RowIndex;
                this.columnIndexToDelete = e.ColumnIndex;
                if (this.columnIndexToDelete > -1 && this.rowIndexToDelete > -1)
                {
                    string Stop_Address = "Stop_Address";
                    string Stop_Number = "Stop_Number";
                    try
                    {
                        new ELNEBEX.BusinessLogic.delete.loadStopsDelete(this.rowIndexToDelete, this.columnIndexToDelete, this.dgvLoadStops, Stop_Address, Stop_Number);
                    }
                    catch (System.Exception exception) { string ex = exception.Message; }

                    this.rowIndexToDelete = -1;
                    this.columnIndexToDelete = -1;
                }
            }
        }
        private void dgvLoadAmounts_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Percentage columns accept either a fraction or a whole percent. A value above 1 is
            // divided by 100 (15 becomes 0.15), while 0.15 and exactly 1 are kept as entered.
            string[] percCols = "Dispatch Percent,Carrier Percent,Dispatcher Pay".Split(',');
            List<string> percColsList = percCols.ToList();
            if (percColsList.Contains(dgvLoadAmounts.Columns[e.ColumnIndex].Name))
            {
                double myPerc = 0;
                if (double.TryParse(this.dgvLoadAmounts[e.ColumnIndex, e.RowIndex].Value.ToString(), out myPerc))
                {
                    if (myPerc > 1)
                    {
                        this.dgvLoadAmounts[e.ColumnIndex, e.RowIndex].Value = myPerc / 100.00;
                    }
                }
            }
            // Runs only when a lumper column was edited to a non-blank value and a current load
            // with its Load record is set.
            if (this.dgvLoadAmounts.Columns[e.ColumnIndex].Name.ToLower().Contains("lumper") && !string.IsNullOrWhiteSpace(this.dgvLoadAmounts["Lumper", e.RowIndex].Value.ToString()) && currentLoad != null && currentLoad.Load != null)
            {
                double _newLumper = 0;
                if (double.TryParse(this.dgvLoadAmounts[e.ColumnIndex, e.RowIndex].Value.ToString(), out _newLumper))
                {
                    // The stored lumper is normalised to two decimals before comparing. For
                    // example, stored 100 and entered 150 give a variance of 50.
                    double _currentLumper = new ELNEBEX.BusinessLogic.formats.formatMy(currentLoad.Load.LoadLumper, 2, 2).DoubleDouble;
                    double _lumperVariance = _newLumper - _currentLumper;
                    if (_lumperVariance != 0)
                    {
                        // The variance, original amount, driver, load number and load id reach
                        // frmLumper through Helper statics, which must be set before it is
                        // created. It opens modally, so this handler waits for it to close.
                        Helper.add_Lumper_Amount = _lumperVariance;
                        Helper.original_Lumper_Amount = _currentLumper;
                        Helper.LumperDriverNumber = currentLoad.Load.LoadDriver1;
                        Helper.LumperLoadNumber = currentLoad.Load.LoadNumber;
                        Helper.LumperLoadID = currentLoad.Load.LoadID;
                        UI.frmLumper frmLumper = new UI.frmLumper();
                        frmLumper.ShowDialog();
                    }
                }
            }

        }
        private void dgvLoadAmounts_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // Tells the user which column rejected the entry, then sets the cell to DBNull so the
            // invalid value is discarded.
            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Your entry is not valid for '" + this.dgvLoadAmounts.Columns[e.ColumnIndex].HeaderText + "'\n\nPlease enter valid data before you proceed.", this.dgvLoadAmounts.Columns[e.ColumnIndex].HeaderText.ToUpper() + " ERROR");
            this.dgvLoadAmounts[e.ColumnIndex, e.RowIndex].Value = System.DBNull.Value;
        }
        #endregion
        private void dgvLoadMoreInfo2_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Form1.currentLoad must be set before this handler runs, because its Load is read
            // before any row check.
            ELNEBEX.BusinessLogic.Load selectedLoad = Form1.currentLoad.Load;
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvLoadMoreInfo2.Rows[e.RowIndex].IsNewRow)
            {
                string cellHeader = "";
                string myAddress = "";
                string loadDeptNumber = "";
                string loadRecievedBy = "";
                string LoadDeptDesc = "";
                try { cellHeader = this.dgvLoadMoreInfo2.Columns[e.ColumnIndex].HeaderText; } catch { }
                // The first word of the header becomes the department name. For example, "Driver1
                // Settled" gives "Driver1".
                LoadDeptDesc = cellHeader.Split(' ')[0];

                if (selectedLoad == null || selectedLoad.LoadNumber == null)
                {
                    this.richTextBoxInstructions.Text = ""; return;
                }
                switch (cellHeader)
                {
                    case "Driver1 Settled":
                        myAddress = selectedLoad.LoadDriver1SettleAddress; loadRecievedBy = selectedLoad.LoadDriver1; loadDeptNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
                        break;
                    case "Driver2 Settled":
                        myAddress = selectedLoad.LoadDriver2SettleAddress; loadRecievedBy = selectedLoad.LoadDriver2; loadDeptNumber = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
                        break;
                    case "Dispatcher Settled":
                        myAddress = selectedLoad.LoadDispatcherSettleAddress; loadRecievedBy = selectedLoad.LoadDispatcher; loadDeptNumber = Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS;
                        break;
                    case "Owner Settled":
                        // The owner's id is taken from the settlement address: the first run of
                        // uppercase letters, digits or hyphens wrapped in underscores, with the
                        // underscores removed. For example, "x_AB-12_y" gives "AB-12".
                        myAddress = selectedLoad.LoadOwnerSettleAddress; loadRecievedBy = System.Text.RegularExpressions.Regex.Match(selectedLoad.LoadOwnerSettleAddress, @"(_)+[0-9A-Z\-]{1,}(_)+").Value.Replace("_", ""); loadDeptNumber = Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS;
                        break;
                    default:
                        this.richTextBoxInstructions.Text = ""; return;
                }
                this.richTextBoxInstructions.Text = myAddress;
                // An address marked "not recorded" means the load was removed from settlement. The
                // user is told this and no viewer opens.
                if (myAddress.ToLower().Contains("not recorded"))
                {
                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info(myAddress.Replace("NOT RECORDED", "REMOVED") + "\n\nNo statement, Load# " + selectedLoad.LoadNumber + " was removed and not settled\n You may reverse this on the Driver Settlements - 'View All Loads And All Expenses' option", "NO STATEMENT - LOAD WAS REMOVED");
                    return;
                }
                // Opens the settlement document read-only, with the delete, selection and rename
                // controls all turned off.
                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(new ELNEBEX.BusinessLogic.formats.ManageDocuments.documentDisplaySetup()
                {
                    id_number = loadRecievedBy,
                    file_path = myAddress,
                    deptNumber = loadDeptNumber,
                    deptName = LoadDeptDesc,
                    docTitle = "Settlement",
                    MC_Number = Helper.carrier.Item1,
                    docDestination = Helper.doc_Destination,
                    showDeleteButton = "No",
                    showDocSelectionControls = "No",
                    showDocRenameControls = false
                });
            }
        }
    }
}
