/*
 * Shows a PDF in two side-by-side viewers, builds a new PDF from chosen pages of it, ties that
 * result to a load and saves it. The source file either comes from the static incomingFile path,
 * with its title list, department and load number read from ManageDocuments.documentSplit during
 * Load, or is picked in a file dialog. When the page-range box loses focus, the source is split
 * into per-page files and the chosen pages are recombined; the result becomes the path that the
 * save handler uploads. The BOL panel filters Helper.master_Loads by driver, delivery zip and date
 * to choose the load number. Saving queues the file with DocumentStorageService, records a row in
 * MySQL and, for some titles, sets document flags on the load. The constructor replaces the native
 * window frame with its own border and title panels.
 */
namespace ELNEBEX.UI
{
    using ELNEBEX.BusinessLogic.classes;
    using ELNEBEX.BusinessLogic.files;
    using ELNEBEX.BusinessLogic.Files;
    using ELNEBEX.BusinessLogic.formats;
    using ELNEBEX.BusinessLogic.messages;
    using ELNEBEX.BusinessLogic.time_settings;
    using ELNEBEX.DataAccess;
    using MySql.Data.MySqlClient;
    using PdfViewerNet;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless form whose handlers pass their working state through control text, including
    /// hidden labels such as lblDisplayDoc_Path and lblDisplayDoc_Dept, rather than through
    /// separate fields.
    /// </summary>
    public class frmManageDocuments : Form
    {
        /// <summary>
        /// Container that owns the two Syncfusion AutoComplete components, so Dispose releases them
        /// along with the form.
        /// </summary>
        private IContainer components;
        private Panel panelDocumentManagement;
        private Label lblGetThisFileAsSourceDoc;
        private Label label13;
        private Button btnManageDocumentsCombineSelectedFiles;
        private Button btnManageDocumentsSelectFiles;
        private DataGridView dataGridView1;
        private Button btnManageDocumentsUseThisOne;
        private WebBrowser webBrowser3;
        private WebBrowser webBrowser2;
        private Label label482;
        private Button btnManageDocumentsGetLoadList;
        private Label lblManageDocumentsSaveThisOne;
        private Button btnManageDocumentsGetSourceDocument;
        private ComboBox cmbManageDocumentsSaveAs;
        private ComboBox cmbManageDocumentsSaveToID;
        private ComboBox cmbManageDocumentsSaveTo;
        private Label label469;
        private Button btnManageDocumentsExit;
        private Label label468;
        private Label label467;
        private TextBox txtManageDocumentsPageRange;
        private Label label466;
        private Label label465;
        private Label label464;
        private Label label463;
        private PdfViewer pdfViewer2;
        private PdfViewer pdfViewer1;
        private GroupBox groupBoxDisplay;
        private Button btnSignRateCon;
        private Button btnDisplayGetNewDocument;
        private Button btnDisplaySaveDocument;
        private ComboBox cmbDisplaySaveDocument;
        private Label label1;
        private Label lblDocumentTitle;
        private Label lblDisplayDoc_Dept;
        private Label lblDisplayDoc_Path;
        private Label lblDisplayDeptName;
        private Label lblDisplaySaveDocumentLoadNumber;
        private TextBox textBoxLoadNumber;
        private GroupBox groupBoxLoadDetails;
        private RichTextBox richTextBoxLoadInfo;
        private AutoComplete autoCompleteLoadNumbers;
        private Panel panelBOLData;
        private CheckBox checkBoxBOLIgnoreDate;
        private Button buttonBOLSelectLoad;
        private Label labelBOLDocumentPath;
        private TextBox textBoxBOLZip;
        private Label label24;
        private ComboBox comboBoxBOLLoadNumber;
        private DateTimePicker dateTimePickerBOLDate;
        private Label label22;
        private Label label21;
        private TextBox textBoxBOLSender;
        private RichTextBox richTextBoxBOLLoadData;
        private Button buttonCloseBOLData;
        private TextBox textBoxBOLDriver;
        private Label labelBOLLoadNumberCount;
        private Label label20;
        private AutoComplete autoCompleteDrivers;
        /// <summary>
        /// Nothing in this form assigns it apart from its empty start value, so it must be set
        /// before Load runs for a document to appear; Load opens it only if File.Exists is true,
        /// and an empty or stale path leaves both viewers blank.
        /// </summary>
        public static string incomingFile = "";

        /// <summary>
        /// Builds a custom window frame: the designer panel is made visible, four docked border
        /// panels are added, and the native border is removed at the end so only these panels frame
        /// the form.
        /// </summary>
        public frmManageDocuments()
        {
            this.InitializeComponent();
            this.panelDocumentManagement.Visible = true;
            // Each name selects its size and dock side in the if-chains below; a name that matches
            // none of those literals would be added undocked at default size.
            List<string> list = new List<string>();
            list.Add("panelBottomBorder");
            list.Add("panelLeftBorder");
            list.Add("panelRightBorder");
            list.Add("panelTopBorder");
            foreach (string str in list)
            {
                Panel panel = new Panel();
                panel.Name = str;
                panel.Visible = true;
                panel.BackColor = appColors.lightLightGrayText;
                if (panel.Name == "panelBottomBorder")
                {
                    panel.Height = 7;
                    panel.Dock = DockStyle.Bottom;
                }
                if (panel.Name == "panelLeftBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Left;
                }
                if (panel.Name == "panelRightBorder")
                {
                    panel.Width = 7;
                    panel.Dock = DockStyle.Right;
                }
                // The top panel works as the title bar: it carries the version label and the
                // minimize, maximize and close buttons, toggles maximize on double-click, and
                // skips the generic add at the bottom of the loop through continue.
                if (panel.Name == "panelTopBorder")
                {
                    panel.Height = 29;
                    panel.Dock = DockStyle.Top;
                    panel.BackColor = appColors.lightNavy2;
                    panel.Location = new Point(0, 0);
                    Label label = new Label();
                    label.Name = "labelELNEBEXVersion2";
                    label.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    label.Location = new Point(3, 7);
                    label.AutoSize = true;
                    label.Size = new Size(0x107, 0x11);
                    label.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular);
                    label.ForeColor = appColors.lightLightGrayText;
                    panel.DoubleClick += panelMain_DoubleClick;
                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();
                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
                    buttonClose.ForeColor = Color.White;
                    buttonClose.Location = new Point(0x330, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(0x25, 0x1a);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += buttonClose_Click;
                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
                    buttonMaximize.Location = new Point(0x30b, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(0x25, 0x1a);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += buttonMaximize_Click;
                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
                    buttonMinimize.Location = new Point(0x2e6, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(0x25, 0x1a);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += buttonMinimize_Click;
                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;
                    panel.Controls.Add(buttonClose);
                    panel.Controls.Add(buttonMaximize);
                    panel.Controls.Add(buttonMinimize);
                    panel.Controls.Add(label);
                    label.BringToFront();
                    label.Visible = true;
                    base.Controls.Add(panel);
                    panel.BringToFront();
                    // The panel is added and brought to the front before the buttons are
                    // positioned, so panel.Width already holds the docked width that the position
                    // arithmetic below relies on.
                    moveControl.moveOtherWithMouse(panel, this);
                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();
                    // Buttons are placed right to left from the panel edge, each 0x25 (37) pixels
                    // wide with a 3-pixel margin; for a 1288-pixel panel, close sits at 1248,
                    // maximize at 1211 and minimize at 1174. The Top|Right anchor keeps them there
                    // when the form is resized.
                    buttonMinimize.Location = new Point(panel.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point(panel.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point((panel.Width - buttonClose.Width) - 3, 1);
                    continue;
                }
                base.Controls.Add(panel);
                panel.BringToFront();
            }
            // With the native border gone, the title panel's buttons and double-click are the
            // frame's only controls for closing, resizing and minimizing.
            this.FormBorderStyle = FormBorderStyle.None;
            moveControl.moveItselfWithMouse(this.groupBoxLoadDetails);
            this.groupBoxLoadDetails.BringToFront();
        }

        /// <summary>
        /// Double-clicking the title panel toggles between Maximized and Normal, the same switch
        /// that buttonMaximize_Click performs.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
            }
            else
            {
                base.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Saves the document whose path is held in lblDisplayDoc_Path. The checks run in order:
        /// the size limit, an exact title match against the dropdown, then a typed SAVE
        /// confirmation. A failed size or title check shows a message, and a wrong confirmation
        /// simply ends the handler; none of them touch storage or the database. After all three
        /// pass, the file is queued for cloud storage, a tblTestDocs row is inserted and the load
        /// may be flagged.
        /// </summary>
        private void btnDisplaySaveDocument_Click(object sender, EventArgs e)
        {
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";
            string fileFullPath = this.lblDisplayDoc_Path.Text;
            string name = new FileInfo(this.lblDisplayDoc_Path.Text).Name;
            string dept = this.lblDisplayDoc_Dept.Text;
            // Dividing the byte count by 1024 twice gives whole megabytes, rounded down by long
            // division: a 5,767,168-byte file gives 5. FileInfo.Length throws if the path in the
            // label does not exist.
            long fileSizeMB = (new FileInfo(fileFullPath).Length / 0x400L) / 0x400L;
            if (fileSizeMB > Helper.maxFileSize)
            {
                showAlert.msg_Info($"File is too large ({Math.Round((double)fileSizeMB, 2)} MB).{"\n"} Please reduce the size to below {Helper.maxFileSize} MB before saving", "FILE IS TOO LARGE - NOT SAVED");
            }
            else
            {
                // Counts the dropdown items equal to the typed title using ordinal comparison, so
                // case matters: typing bol against the BOL item gives 0 and the save is refused.
                // Only zero versus nonzero is used.
                double titleMatches = 0.0;
                foreach (object item in this.cmbDisplaySaveDocument.Items)
                {
                    if (item.ToString().Equals(this.cmbDisplaySaveDocument.Text, StringComparison.Ordinal))
                    {
                        titleMatches += 1.0;
                    }
                }
                if (titleMatches == 0.0)
                {
                    showAlert.msg_Info("Please make a valid selection from the dropdown list before you proceed.", "VALID DOCUMENT TITLE REQUIRED");
                }
                else
                {
                    // The header, instruction and placeholder reach frmInputCommands through
                    // Helper's static fields set before ShowDialog, which blocks until that dialog
                    // closes.
                    frmInputCommands inputFrm = new frmInputCommands();
                    Helper.msgHeader = "Save This Document";
                    Helper.msgInstruction = "To save this document, type 'SAVE' in caps, below";
                    Helper.msgPlaceHolder = "Type 'save' in caps, here";
                    string username = time.getUserName();
                    inputFrm.ShowDialog();
                    // Helper.msgPlaceHolder held the hint text just before the dialog opened, so
                    // this passes only if the dialog replaced it with exactly SAVE; the comparison
                    // is case-sensitive.
                    if (Helper.msgPlaceHolder.Equals("SAVE"))
                    {
                        string mc = Helper.carrier.Item1;
                        DateTime now = DateTime.Now;
                        string doc_Title = this.cmbDisplaySaveDocument.Text;
                        // The load number comes from the BOL combo when it has text, upper-cased
                        // and trimmed, and otherwise from the load label; ?? turns a null into an
                        // empty string so the name and parameters below never see null.
                        string loadNumber = (!string.IsNullOrWhiteSpace(this.comboBoxBOLLoadNumber.Text) ? this.comboBoxBOLLoadNumber.Text?.ToUpper().Trim() : this.lblDisplaySaveDocumentLoadNumber.Text) ?? "";
                        string loadID_OtherNumber = "";
                        // The name is the tick count, load number and title joined by hyphens:
                        // ticks 123, load L55 and title BOL give 123-L55-BOL.pdf. The tick prefix
                        // gives repeated saves of the same load and title distinct names.
                        string docname = now.Ticks.ToString() + "-" + loadNumber + "-" + doc_Title + ".pdf";
                        // The instant is captured once in now, so Doc_Date and dateSubmitted hold
                        // the same MySQL-style timestamp text.
                        string sp_date_time_string = now.ToString("yyyy-MM-dd HH:mm:ss");
                        // Shows the processing counter before the storage and database work; the
                        // finally block clears frmProcessCounter.processingStatement on the way
                        // out.
                        showAlert.getProcessingCounter("Saving " + doc_Title, "Please wait...", 50);
                        try
                        {
                            string other1 = "";
                            string other2 = "";
                            string other3 = "";
                            // Department 1001 keeps the value as a load number. Any other
                            // department stores it as OtherIDNumber and blanks LoadNumber, which
                            // the insert then writes as NULL.
                            if (dept == "1001")
                            {
                                docname = DateTime.Now.Ticks.ToString() + "-" + loadNumber + "-" + doc_Title + ".pdf";
                                if (doc_Title == "Invoice")
                                {
                                    docname = now.Ticks.ToString() + "-" + loadID_OtherNumber + "-" + doc_Title + ".pdf";
                                }
                            }
                            else
                            {
                                loadID_OtherNumber = loadNumber;
                                loadNumber = "";
                            }
                            // The file is queued for cloud storage first, and the database row is
                            // written only when QueueDocument returns true, so a queuing failure
                            // leaves no tblTestDocs row.
                            if (!DocumentStorageService.QueueDocument(
                                    fileFullPath, docname, loadNumber, loadID_OtherNumber, doc_Title, dept, Helper.carrier.Item1, Helper.doc_Destination))
                            {
                                frmProcessCounter.processingStatement = "";
                                showAlert.msg_Info("The following file could not be queued for cloud storage:" + "\n" + doc_Title + "\n\n" + "Please try to upload/save again.", "MISSING FILE ON FOLDER OR FILE NOT SAVED");
                            }
                            else
                            {
                                long insertedDocId = -1L;
                                // The database step also requires the file to still be on disk; if
                                // it is gone after queuing, nothing is recorded, no message
                                // appears and the form stays open.
                                if (File.Exists(fileFullPath))
                                {
                                    try
                                    {
                                        using (MySqlConnection connection = new MySqlConnection(Helper.ConnectionString))
                                        {
                                            connection.Open();

                                            // INSERT IGNORE makes MySQL skip, rather than fail on,
                                            // a row that would break a unique key. DocKey is built
                                            // on the server by CONCAT_WS, which joins the listed
                                            // values with underscores and skips NULL ones, so a
                                            // NULL LoadNumber simply drops out of the key.
                                            using (MySqlCommand cmd = new MySqlCommand("INSERT IGNORE INTO tblTestDocs (Doc_ID, Doc_Name, Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,Other1,Other2,Other3,submittedBy,dateSubmitted,DocKey) VALUES(NULL, @Doc_Name, @Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title,@Other1,@Other2,@Other3,@submittedBy,@dateSubmitted,CONCAT_WS('_',@Doc_Name,@Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title))", connection))
                                            {
                                                Path.GetExtension(fileFullPath);
                                                FileStream data = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read);
                                                // Doc_Size is the file's byte count, taken from the
                                                // stream length.
                                                uint count = Convert.ToUInt32(data.Length);
                                                byte[] buffer = new byte[(int)count];
                                                data.Read(buffer, 0, Convert.ToInt32(count));
                                                data.Close();
                                                cmd.Parameters.AddWithValue("@Doc_Name", docname);
                                                cmd.Parameters.AddWithValue("@Doc_Size", count);
                                                cmd.Parameters.AddWithValue("@Doc_Date", sp_date_time_string);
                                                // Blank load or other-ID values go in as null, so
                                                // the row stores NULL rather than an empty string;
                                                // this matches the department split above.
                                                cmd.Parameters.AddWithValue("@LoadNumber", string.IsNullOrWhiteSpace(loadNumber) ? null : loadNumber);
                                                cmd.Parameters.AddWithValue("@OtherIDNumber", string.IsNullOrWhiteSpace(loadID_OtherNumber) ? null : loadID_OtherNumber);
                                                cmd.Parameters.AddWithValue("@Doc_Dept", dept);
                                                cmd.Parameters.AddWithValue("@Doc_MC", mc);
                                                cmd.Parameters.AddWithValue("@Doc_Title", doc_Title);
                                                cmd.Parameters.AddWithValue("@Other1", other1);
                                                cmd.Parameters.AddWithValue("@Other2", other2);
                                                cmd.Parameters.AddWithValue("@Other3", other3);
                                                cmd.Parameters.AddWithValue("@submittedBy", username);
                                                cmd.Parameters.AddWithValue("@dateSubmitted", now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                cmd.ExecuteNonQuery();
                                                insertedDocId = cmd.LastInsertedId;
                                            }
                                
                                        }

                                        // Only department 1001 with a Confirmation or BOL title
                                        // touches tblLoads1; other titles, such as Lumper or TONU,
                                        // are recorded in tblTestDocs alone.
                                        if (dept == "1001")
                                        {
                                            List<string> preferredDocsList = new List<string> { "Confirmation", "BOL" };
                                            if (preferredDocsList.Contains(doc_Title))
                                            {
                                                // The load number and MC are escaped with
                                                // MySqlHelper.EscapeString because they are spliced
                                                // into quoted literals in the SQL text below rather
                                                // than passed as parameters.
                                                string safeLoadNumber = MySqlHelper.EscapeString(loadNumber ?? "");
                                                string safeMc = MySqlHelper.EscapeString(mc ?? "");
                                                // Second statement of the batch: ReadyToInvoice
                                                // becomes Yes only when the row has both
                                                // RateConfirmation and BOL set, and NULL otherwise.
                                                string commandAlert = $@"UPDATE tblLoads1 SET ReadyToInvoice = CASE WHEN RateConfirmation = 'Confirmation' AND BOL = 'BOL' THEN 'Yes' ELSE NULL END WHERE LoadNumber = '{safeLoadNumber}' AND LoadThisCo = '{safeMc}'";
                                                // The flag update runs first in the same batch so
                                                // that the ReadyToInvoice CASE sees it. Saving
                                                // Confirmation on a load whose BOL is already BOL
                                                // sets ReadyToInvoice to Yes, while a first BOL on a
                                                // load without a Confirmation leaves it NULL. The
                                                // same statement clears is_new.
                                                updateData.updateQRY($"UPDATE tblLoads1 SET is_new = NULL," + (doc_Title == "Confirmation" ? $"RateConfirmation = 'Confirmation'" : $"BOL = 'BOL'") + $" WHERE LoadNumber = '{safeLoadNumber}' AND LoadThisCo = '{safeMc}'; " + commandAlert);
                                                // Sets the shared Helper.updateLoadsNow flag to Yes
                                                // after the load row changes; this form does not
                                                // read the flag.
                                                Helper.updateLoadsNow = "Yes";
                                            }
                                        }
                                        // The form closes only after the database step completes
                                        // without throwing. A failure leaves it open and shows a
                                        // message.
                                        this.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                        // Reached when the file was queued but the MySQL step
                                        // threw. The message includes the exception text, and the
                                        // form stays open so the user can retry; a retry queues
                                        // the file again.
                                        frmProcessCounter.processingStatement = "";
                                        showAlert.msg_Info("The following file was queued for cloud storage but could not be recorded:" + "\n" + doc_Title + "\n\n" + ex.Message + "\n\n" + "Please try to upload/save again.", "DOCUMENT NOT RECORDED");
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Runs on every way out of the try: it clears the processing
                            // statement, starts an empty BackgroundWorker and pumps
                            // Application.DoEvents until the worker reports done, so the UI
                            // processes pending messages before the handler returns.
                            frmProcessCounter.processingStatement = "";
                            BackgroundWorker worker = new BackgroundWorker();
                            worker.DoWork += delegate (object s, DoWorkEventArgs ee) { };
                            worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee) { };
                            worker.RunWorkerAsync();
                            while (worker.IsBusy)
                            {
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
        }

        private void btnManageDocumentsExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user pick a PDF instead of the incoming file. The file opens in the left
        /// viewer, its path becomes the source for page splitting, and it is listed in
        /// dataGridView1, which is hidden by default, through a one-column DataTable. Cancelling
        /// the dialog changes nothing.
        /// </summary>
        private void btnManageDocumentsGetSourceDocument_Click(object sender, EventArgs e)
        {
            DataTable table = new DataTable();
            table.Columns.Add("FullPath", typeof(string));
            string fileName = "";
            string filter = file_actions.getFileFilterDone("PDF Documents", "pdf", "PDF");
            using (OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = filter
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                    this.pdfViewer1.OpenDocument(fileName, "", true, true);
                    this.lblGetThisFileAsSourceDoc.Text = fileName;
                    if (table.Columns.Count > 0)
                    {
                        try
                        {
                            table.Rows.Add(new object[] { fileName });
                            this.dataGridView1.DataSource = table;
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the right-hand document whenever the page-range box loses focus. The source in
        /// lblGetThisFileAsSourceDoc is split into per-page files, the pages named in the range are
        /// picked in the order given, and combineDocuments merges them. The merged path goes into
        /// lblDisplayDoc_Path, which is the file the save handler uploads.
        /// </summary>
        private void txtManageDocumentsPageRange_Leave(object sender, EventArgs e)
        {
            List<string> selectedPageFiles = new List<string>();
            // PageRange returns a string that the loop splits on commas; pages are taken in that
            // order, so a result of 3,1 puts page 3 first.
            string pageRange = ManageDocuments.PageRange(this.txtManageDocumentsPageRange.Text);
            string combinedFile = "";
            // The split runs on every focus loss, even when the range text has not changed.
            List<string> splitFiles = ManageDocuments.splitDocuments(this.lblGetThisFileAsSourceDoc.Text);
            foreach (string page in pageRange.Split(new char[] { ',' }))
            {
                string pageFile = "";
                try
                {
                    // Matches each page file by the suffix -Pg N.pdf; the trailing .pdf keeps page
                    // 1 from matching -Pg 11.pdf. When no file matches, indexing the empty list
                    // throws, the catch leaves pageFile empty, and File.Exists below drops that
                    // page.
                    pageFile = splitFiles.Where(fl => new FileInfo(fl).Name.Contains("-Pg " + page + ".pdf")).ToList()[0];
                }
                catch
                {
                }
                if (File.Exists(pageFile))
                {
                    selectedPageFiles.Add(pageFile);
                }
            }
            // When no pages are found, combineDocuments is not called, combinedFile stays empty,
            // and the viewer and save path keep their previous values.
            if (selectedPageFiles.Count > 0)
            {
                combinedFile = ManageDocuments.combineDocuments(selectedPageFiles);
            }
            if (File.Exists(combinedFile))
            {
                this.pdfViewer2.OpenDocument(combinedFile, "", true, true);
                this.lblDisplayDoc_Path.Text = combinedFile;
            }
        }

        /// <summary>
        /// Shows the load summary for the typed number when the box loses focus.
        /// </summary>
        private void textBoxLoadNumber_Leave(object sender, EventArgs e)
        {
            this.ShowExistingLoadBOLSearch(this.textBoxLoadNumber.Text);
        }

        private void textBoxLoadNumber_Enter(object sender, EventArgs e)
        {
            Helper.SetupLoadAutoComplete(this.comboBoxBOLLoadNumber, this.autoCompleteLoadNumbers);
        }

        /// <summary>
        /// Looks the number up in the cached Helper.master_Loads table and writes a summary into
        /// the BOL panel's rich text box. The summary covers the amount, broker, driver contact,
        /// truck, stop count, first pickup, last delivery and the documents the load already has. A
        /// number with no row only clears the box and leaves the panel's visibility as it was.
        /// </summary>
        private void ShowExistingLoadBOLSearch(string load_numberr_new)
        {
            // Single quotes are doubled for the DataTable.Select filter, so AB'12 becomes AB''12
            // inside the expression; a null argument produces the filter LoadNumber = ''.
            DataRow[] rows = Helper.master_Loads.Select("LoadNumber = '" + load_numberr_new?.Replace("'", "''") + "'");
            RichTextBox loadDataBox = this.richTextBoxBOLLoadData;
            if (rows.Count() > 0)
            {
                string loadNumber = rows[0]["LoadNumber"].ToString();
                double parsedAmount;
                // An empty or non-numeric LoadAmount shows as 0 instead of throwing.
                double loadAmount = double.TryParse(rows[0]["LoadAmount"].ToString(), out parsedAmount) ? parsedAmount : 0.0;
                string loadBroker = rows[0]["LoadBroker"].ToString();
                string brokerAddress = rows[0]["LoadBrokerInvoiceAddress"].ToString();
                string loadTruck = rows[0]["LoadTruck"].ToString();
                string loadDriver = rows[0]["LoadDriver1"].ToString();
                string pickUpStop = rows[0]["Stop1"].ToString();
                // Splitting on a space keeps only the date part of the stored value; the separate
                // time column is then appended.
                string pickUpDate = rows[0]["Stop1_Date"].ToString().Split(new char[] { ' ' })[0] + " " + rows[0]["Stop1_Time"].ToString();
                string deliveryStop = rows[0]["Stop2"].ToString();
                string deliveryDate = rows[0]["Stop2_Date"].ToString().Split(new char[] { ' ' })[0] + " " + rows[0]["Stop2_Time"].ToString();
                // Driver contact details come from the cached driver list, matched on
                // DriverNumber; with no match, the name, phone and email stay blank in the text.
                Drivers driver = Helper.master_DriverList.Where(a => a.DriverNumber == loadDriver).FirstOrDefault();
                string driverName = "";
                string driverPhone = "";
                string driverEmail = "";
                if (driver != null)
                {
                    driverName = driver.FullName;
                    driverPhone = driver.CellPhone;
                    driverEmail = driver.EmailAddress?.ToLower();
                }
                // Counts the non-blank columns among Stop1 to Stop12; the table must contain all
                // twelve columns or the indexing throws. The count is then treated as the number
                // of the last stop: with Stop1 to Stop3 filled it is 3, and delivery is read from
                // Stop3.
                int stopCount = 0;
                for (int i = 0; i < 12; i++)
                {
                    if (!string.IsNullOrWhiteSpace(rows[0][string.Format("Stop{0}", i + 1)].ToString()))
                    {
                        stopCount++;
                    }
                }
                // With no stops filled, the delivery line keeps the Stop2 values read above.
                if (stopCount > 0)
                {
                    deliveryStop = rows[0][string.Format("Stop{0}", stopCount)].ToString();
                    deliveryDate = rows[0][string.Format("Stop{0}_Date", stopCount)].ToString().Split(new char[] { ' ' })[0] + " " + rows[0][string.Format("Stop{0}_Time", stopCount)].ToString();
                }
                // Each document found appends a tag; formatRichTextBox highlights these tags
                // below.
                string documentStatus = "";
                if (rows[0]["RateConfirmation"].ToString() == "Confirmation")
                {
                    documentStatus = "Has Confirmation";
                }
                if (rows[0]["BOL"].ToString() == "BOL")
                {
                    documentStatus += "      Has BOL";
                }
                if (rows[0]["LumperDoc"].ToString() == "Lumper")
                {
                    documentStatus += "      Has Lumper";
                }
                // A non-blank Cancelled column puts a Cancelled Load line first. The format {2:$
                // #,##0.00} renders 1500 as $ 1,500.00.
                string loadInfo = string.Format("{0}Load Number: {1}    Load Rate: {2:$ #,##0.00}\r\nLoad Broker: {3}\r\n                        {4}\r\nDriver: {5} - {6} | {7} | {8}\r\nTruck: {9}\r\nStops:  {10}\r\n            Pick Up: {11}  |  {12}\r\n            Deliver: {13}  |  {14}\r\n{15}",
                    !string.IsNullOrWhiteSpace(rows[0]["Cancelled"].ToString()) ? "Cancelled Load\n" : "",
                    loadNumber, loadAmount, loadBroker, brokerAddress, loadDriver, driverName, driverPhone, driverEmail,
                    loadTruck, stopCount, pickUpDate, pickUpStop, deliveryDate, deliveryStop, documentStatus);
                loadDataBox.Text = loadInfo;
                loadDataBox.Visible = true;
                loadDataBox.BringToFront();
                loadDataBox.Font = this.textBoxLoadNumber.Font;
                // Active loads get their Has Confirmation and Has BOL tags highlighted in green;
                // cancelled loads instead get the Cancelled Load line in red with white text at a
                // larger size. Has Lumper is in neither list.
                if (string.IsNullOrWhiteSpace(rows[0]["Cancelled"].ToString()))
                {
                    format.formatRichTextBox(loadDataBox, new List<string> { "Has Confirmation", "Has BOL" }, Color.LightGreen, Color.Black, new Font("Segoe UI Semibold", 10f, FontStyle.Regular), RichTextBoxFinds.None);
                }
                else
                {
                    format.formatRichTextBox(loadDataBox, new List<string> { "Cancelled Load" }, Color.Red, Color.White, new Font("Segoe UI Semibold", 12f, FontStyle.Regular), RichTextBoxFinds.None);
                }
                loadDataBox.BackColor = Color.Yellow;
                loadDataBox.Visible = true;
                loadDataBox.BringToFront();
                this.panelBOLData.Visible = true;
                this.panelBOLData.BringToFront();
                // Copies the load's driver number into the driver box, which the next
                // UpdateBOLData call uses as a filter.
                this.textBoxBOLDriver.Text = loadDriver;
            }
            else
            {
                // A miss clears only the summary text; the labels and driver box keep their
                // earlier values.
                loadDataBox.Text = "";
            }
        }

        /// <summary>
        /// Rebuilds the load-number dropdown from Helper.master_Loads using the BOL panel's
        /// filters, then selects the first match, which in turn refreshes the summary and the save
        /// label. It runs when the driver or zip box loses focus, when the date changes, or when
        /// Ignore Date is toggled.
        /// </summary>
        private void UpdateBOLData()
        {
            string zip = this.textBoxBOLZip.Text;
            string driver = this.textBoxBOLDriver.Text;
            bool ignoreDate = this.checkBoxBOLIgnoreDate.Checked;
            // The date window spans two days either side of the picker: a delivery date of day D
            // searches D-2 through D+2 inclusive, formatted yyyy-MM-dd.
            int dayRange = 2;
            DateTime deliveryDate = this.dateTimePickerBOLDate.Value;
            string dateFrom = deliveryDate.AddDays(-dayRange).ToString("yyyy-MM-dd");
            string dateTo = deliveryDate.AddDays(dayRange).ToString("yyyy-MM-dd");
            List<string> filters = new List<string>();
            // The zip is a substring match on LoadLastDelivery, so 123 also matches any address
            // containing 1234.
            if (!string.IsNullOrWhiteSpace(zip))
            {
                filters.Add("LoadLastDelivery LIKE '%" + zip.Replace("'", "''") + "%'");
            }
            if (!string.IsNullOrWhiteSpace(driver))
            {
                filters.Add("LoadDriver1 = '" + driver.Replace("'", "''") + "'");
            }
            // The date window applies only when a driver is entered and Ignore Date is unchecked;
            // a zip alone searches all dates.
            if (!string.IsNullOrWhiteSpace(driver) && !ignoreDate)
            {
                filters.Add("LoadLastStopDate >= '" + dateFrom + "' AND LoadLastStopDate <= '" + dateTo + "'");
            }
            // Clauses are joined with AND. With no zip and no driver the filter is empty, and
            // DataTable.Select with an empty filter returns every row, so every cached load is
            // listed.
            string filter = string.Join(" AND ", filters.ToArray());
            List<string> loadNumbers = Helper.master_Loads.Select(filter).Select(a => a["LoadNumber"].ToString()).ToList();
            this.labelBOLLoadNumberCount.Text = string.Format("Load # ({0})", loadNumbers.Count);
            // Clearing happens before the match check, so a search with no matches leaves the
            // dropdown, its text and the summary empty.
            this.comboBoxBOLLoadNumber.Items.Clear();
            this.comboBoxBOLLoadNumber.Text = "";
            this.richTextBoxBOLLoadData.Text = "";
            this.richTextBoxBOLLoadData.Height = 250;
            if (loadNumbers != null && loadNumbers.Count > 0)
            {
                // The handler is detached while the items are added and the first one is set as
                // text, so it does not fire during the fill; it is then reattached and called once
                // directly to show the first load.
                this.comboBoxBOLLoadNumber.SelectedIndexChanged -= new EventHandler(this.comboBoxBOLLoadNumber_SelectedIndexChanged);
                this.comboBoxBOLLoadNumber.Items.AddRange(loadNumbers.ToArray());
                this.comboBoxBOLLoadNumber.Text = this.comboBoxBOLLoadNumber.Items[0]?.ToString();
                this.lblDisplaySaveDocumentLoadNumber.Text = this.comboBoxBOLLoadNumber.Text;
                this.comboBoxBOLLoadNumber.SelectedIndexChanged += new EventHandler(this.comboBoxBOLLoadNumber_SelectedIndexChanged);
                this.comboBoxBOLLoadNumber_SelectedIndexChanged(this.comboBoxBOLLoadNumber, null);
            }
            this.lblDocumentTitle.Text = this.cmbManageDocumentsSaveAs.Text;
        }

        /// <summary>
        /// Driver, zip, date and Ignore Date changes all rerun the same filter through
        /// UpdateBOLData.
        /// </summary>
        private void textBoxBOLDriver_Leave(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        private void textBoxBOLZip_Leave(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        private void dateTimePickerBOLDate_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        /// <summary>
        /// Entering or hovering over the BOL panel raises it to the top of the z-order so other
        /// controls do not cover it.
        /// </summary>
        private void panelBOLData_Enter(object sender, EventArgs e)
        {
            this.panelBOLData.BringToFront();
        }

        private void panelBOLData_MouseHover(object sender, EventArgs e)
        {
            this.panelBOLData.BringToFront();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same toggle as a double-click on the title panel.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
            }
            else
            {
                base.WindowState = FormWindowState.Maximized;
            }
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        private void checkBoxBOLIgnoreDate_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        /// <summary>
        /// Leaving the load combo accepts typed text that is not in the list: the summary, the save
        /// label and the title label all follow whatever was typed. Load also calls this directly
        /// when a load number arrives with the incoming file.
        /// </summary>
        private void comboBoxBOLLoadNumber_Leave(object sender, EventArgs e)
        {
            string text = this.comboBoxBOLLoadNumber.Text;
            this.ShowExistingLoadBOLSearch(text);
            this.lblDisplaySaveDocumentLoadNumber.Text = text;
            this.lblDocumentTitle.Text = this.cmbManageDocumentsSaveAs.Text;
        }

        /// <summary>
        /// Reads the item at SelectedIndex; a blank entry hides the BOL panel, and any other entry
        /// updates the save label and the summary.
        /// </summary>
        private void comboBoxBOLLoadNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = this.comboBoxBOLLoadNumber.Items[this.comboBoxBOLLoadNumber.SelectedIndex]?.ToString();
            if (string.IsNullOrWhiteSpace(text))
            {
                this.panelBOLData.Visible = false;
            }
            else
            {
                this.lblDisplaySaveDocumentLoadNumber.Text = text;
                this.lblDocumentTitle.Text = this.cmbManageDocumentsSaveAs.Text;
                this.ShowExistingLoadBOLSearch(text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the form and the two viewers, then loads the incoming document if one was
        /// supplied. The incoming-file branch reads ManageDocuments.documentSplit, so that shared
        /// object must describe incomingFile before the form is shown; its title list replaces the
        /// designer's dropdown items.
        /// </summary>
        private void frmManageDocuments_Load(object sender, EventArgs e)
        {
            base.StartPosition = FormStartPosition.CenterScreen;
            base.WindowState = FormWindowState.Maximized;
            // After maximizing, the current size is written to both MaximumSize and MinimumSize,
            // which fixes the form at that size.
            base.MaximumSize = base.Size;
            base.MinimumSize = base.Size;
            this.BackColor = appColors.lightNavy2;
            this.panelDocumentManagement.BackColor = appColors.lightNavy2;
            this.pdfViewer1.Location = new Point(0x1b, 0x27);
            // The two viewers split the width left between equal margins: a 1288-wide form with
            // the viewer at x 27 gives 1234, so each viewer is 617 wide and the right one starts
            // at 645.
            int viewersWidth = base.Width - (this.pdfViewer1.Left * 2);
            this.pdfViewer1.Width = viewersWidth / 2;
            this.pdfViewer2.Width = viewersWidth / 2;
            this.pdfViewer2.Left = (this.pdfViewer1.Left + this.pdfViewer1.Width) + 1;
            this.pdfViewer2.Top = this.pdfViewer1.Top;
            // Viewer height ends 5 pixels above the bottom-anchored Use This One button.
            int viewerHeight = (this.btnManageDocumentsUseThisOne.Top - this.pdfViewer1.Top) - 5;
            this.pdfViewer1.Height = this.pdfViewer2.Height = viewerHeight;
            this.label465.Left = this.pdfViewer2.Left;
            this.lblDisplaySaveDocumentLoadNumber.Visible = this.lblDocumentTitle.Visible = this.lblDisplayDeptName.Visible = true;
            if (File.Exists(incomingFile))
            {
                this.pdfViewer1.OpenDocument(incomingFile, "", true, true);
                this.cmbDisplaySaveDocument.Items.Clear();
                this.cmbDisplaySaveDocument.Items.AddRange(ManageDocuments.documentSplit.fileTitleList.ToArray());
                this.lblGetThisFileAsSourceDoc.Text = ManageDocuments.documentSplit.fullFilePath;
                this.lblDisplayDoc_Path.Text = ManageDocuments.documentSplit.fullFilePath;
                this.lblDisplayDeptName.Text = ManageDocuments.documentSplit.dept_name;
                this.lblDisplaySaveDocumentLoadNumber.Text = ManageDocuments.documentSplit.load_id_number;
                this.lblDocumentTitle.Text = ManageDocuments.documentSplit.title;
                this.lblDisplayDoc_Dept.Text = ManageDocuments.documentSplit.dept;
                this.textBoxLoadNumber.Text = ManageDocuments.documentSplit.load_id_number;
                // The handler is detached while the load number is written into the combo, so it
                // does not run before the rest of Load sets up the panel; the Leave call at the
                // end shows the summary instead.
                this.comboBoxBOLLoadNumber.SelectedIndexChanged -= new EventHandler(this.comboBoxBOLLoadNumber_SelectedIndexChanged);
                this.comboBoxBOLLoadNumber.Text = ManageDocuments.documentSplit.load_id_number;
                this.comboBoxBOLLoadNumber.SelectedIndexChanged += new EventHandler(this.comboBoxBOLLoadNumber_SelectedIndexChanged);
            }
            this.groupBoxLoadDetails.BringToFront();
            // The load-details group box stays hidden; the BOL panel set up below, centred and 500
            // by 450, serves as the load picker.
            this.groupBoxLoadDetails.Visible = false;
            this.panelBOLData.BringToFront();
            moveControl.moveItselfWithMouse(this.panelBOLData);
            this.panelBOLData.Visible = true;
            this.panelBOLData.Size = new Size(500, 450);
            // Centres the panel: on a 1288 by 987 form it lands at 394, 268.
            this.panelBOLData.Location = new Point((this.Width / 2) - (this.panelBOLData.Width / 2), (this.Height / 2) - (this.panelBOLData.Height / 2));
            this.richTextBoxBOLLoadData.Height = 250;
            this.panelBOLData.BackColor = Color.LightGreen;
            this.buttonBOLSelectLoad.Visible = false;
            Helper.SetupLoadAutoComplete(this.comboBoxBOLLoadNumber, this.autoCompleteLoadNumbers);
            Helper.SetupDriverAutoComplete(this.textBoxBOLDriver, this.autoCompleteDrivers);
            // When a load number came in with the file, the Leave handler is run by hand so the
            // summary and labels fill in without the user touching the combo.
            if (!string.IsNullOrWhiteSpace(this.comboBoxBOLLoadNumber.Text))
            {
                this.comboBoxBOLLoadNumber_Leave(this.comboBoxBOLLoadNumber, null);
            }
        }

        /// <summary>
        /// Designer setup: creates and lays out the controls, keeping the main panel hidden until
        /// the constructor shows it. It wires the handlers above to the Leave events of the
        /// page-range, driver, zip and load boxes, the date picker, the Ignore Date box, the Save
        /// and Exit buttons and the form's Load event. The title dropdown starts with BOL,
        /// Confirmation, Lumper and TONU, which Load replaces when a file arrives.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManageDocuments));
            this.panelDocumentManagement = new System.Windows.Forms.Panel();
            this.groupBoxLoadDetails = new System.Windows.Forms.GroupBox();
            this.panelBOLData = new System.Windows.Forms.Panel();
            this.richTextBoxBOLLoadData = new System.Windows.Forms.RichTextBox();
            this.buttonCloseBOLData = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.labelBOLLoadNumberCount = new System.Windows.Forms.Label();
            this.comboBoxBOLLoadNumber = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerBOLDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxBOLSender = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxBOLZip = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.labelBOLDocumentPath = new System.Windows.Forms.Label();
            this.buttonBOLSelectLoad = new System.Windows.Forms.Button();
            this.checkBoxBOLIgnoreDate = new System.Windows.Forms.CheckBox();
            this.textBoxBOLDriver = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDisplaySaveDocument = new System.Windows.Forms.ComboBox();
            this.btnDisplaySaveDocument = new System.Windows.Forms.Button();
            this.btnDisplayGetNewDocument = new System.Windows.Forms.Button();
            this.btnSignRateCon = new System.Windows.Forms.Button();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.lblDisplayDoc_Path = new System.Windows.Forms.Label();
            this.lblDisplayDoc_Dept = new System.Windows.Forms.Label();
            this.lblDocumentTitle = new System.Windows.Forms.Label();
            this.lblDisplaySaveDocumentLoadNumber = new System.Windows.Forms.Label();
            this.lblDisplayDeptName = new System.Windows.Forms.Label();
            this.btnManageDocumentsCombineSelectedFiles = new System.Windows.Forms.Button();
            this.btnManageDocumentsSelectFiles = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnManageDocumentsUseThisOne = new System.Windows.Forms.Button();
            this.webBrowser3 = new System.Windows.Forms.WebBrowser();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.label482 = new System.Windows.Forms.Label();
            this.btnManageDocumentsGetLoadList = new System.Windows.Forms.Button();
            this.lblManageDocumentsSaveThisOne = new System.Windows.Forms.Label();
            this.btnManageDocumentsGetSourceDocument = new System.Windows.Forms.Button();
            this.cmbManageDocumentsSaveAs = new System.Windows.Forms.ComboBox();
            this.cmbManageDocumentsSaveToID = new System.Windows.Forms.ComboBox();
            this.cmbManageDocumentsSaveTo = new System.Windows.Forms.ComboBox();
            this.label469 = new System.Windows.Forms.Label();
            this.btnManageDocumentsExit = new System.Windows.Forms.Button();
            this.label468 = new System.Windows.Forms.Label();
            this.label467 = new System.Windows.Forms.Label();
            this.txtManageDocumentsPageRange = new System.Windows.Forms.TextBox();
            this.label466 = new System.Windows.Forms.Label();
            this.label465 = new System.Windows.Forms.Label();
            this.label464 = new System.Windows.Forms.Label();
            this.label463 = new System.Windows.Forms.Label();
            this.pdfViewer2 = new PdfViewerNet.PdfViewer();
            this.pdfViewer1 = new PdfViewerNet.PdfViewer();
            this.lblGetThisFileAsSourceDoc = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.richTextBoxLoadInfo = new System.Windows.Forms.RichTextBox();
            this.textBoxLoadNumber = new System.Windows.Forms.TextBox();
            this.autoCompleteLoadNumbers = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.autoCompleteDrivers = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.panelDocumentManagement.SuspendLayout();
            this.panelBOLData.SuspendLayout();
            this.groupBoxLoadDetails.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteLoadNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteDrivers)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDocumentManagement
            // 
            this.panelDocumentManagement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDocumentManagement.BackColor = System.Drawing.Color.SteelBlue;
            this.panelDocumentManagement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDocumentManagement.Controls.Add(this.panelBOLData);
            this.panelDocumentManagement.Controls.Add(this.groupBoxLoadDetails);
            this.panelDocumentManagement.Controls.Add(this.lblDisplayDeptName);
            this.panelDocumentManagement.Controls.Add(this.lblDisplaySaveDocumentLoadNumber);
            this.panelDocumentManagement.Controls.Add(this.lblDocumentTitle);
            this.panelDocumentManagement.Controls.Add(this.lblDisplayDoc_Dept);
            this.panelDocumentManagement.Controls.Add(this.lblDisplayDoc_Path);
            this.panelDocumentManagement.Controls.Add(this.groupBoxDisplay);
            this.panelDocumentManagement.Controls.Add(this.pdfViewer2);
            this.panelDocumentManagement.Controls.Add(this.pdfViewer1);
            this.panelDocumentManagement.Controls.Add(this.lblGetThisFileAsSourceDoc);
            this.panelDocumentManagement.Controls.Add(this.label13);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsCombineSelectedFiles);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsSelectFiles);
            this.panelDocumentManagement.Controls.Add(this.dataGridView1);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsUseThisOne);
            this.panelDocumentManagement.Controls.Add(this.webBrowser3);
            this.panelDocumentManagement.Controls.Add(this.webBrowser2);
            this.panelDocumentManagement.Controls.Add(this.label482);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsGetLoadList);
            this.panelDocumentManagement.Controls.Add(this.lblManageDocumentsSaveThisOne);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsGetSourceDocument);
            this.panelDocumentManagement.Controls.Add(this.cmbManageDocumentsSaveAs);
            this.panelDocumentManagement.Controls.Add(this.cmbManageDocumentsSaveToID);
            this.panelDocumentManagement.Controls.Add(this.cmbManageDocumentsSaveTo);
            this.panelDocumentManagement.Controls.Add(this.label469);
            this.panelDocumentManagement.Controls.Add(this.btnManageDocumentsExit);
            this.panelDocumentManagement.Controls.Add(this.label468);
            this.panelDocumentManagement.Controls.Add(this.label467);
            this.panelDocumentManagement.Controls.Add(this.txtManageDocumentsPageRange);
            this.panelDocumentManagement.Controls.Add(this.label466);
            this.panelDocumentManagement.Controls.Add(this.label465);
            this.panelDocumentManagement.Controls.Add(this.label464);
            this.panelDocumentManagement.Controls.Add(this.label463);
            this.panelDocumentManagement.Location = new System.Drawing.Point(12, 38);
            this.panelDocumentManagement.Name = "panelDocumentManagement";
            this.panelDocumentManagement.Size = new System.Drawing.Size(1264, 937);
            this.panelDocumentManagement.TabIndex = 457;
            this.panelDocumentManagement.Visible = false;
            // 
            // groupBoxLoadDetails
            // 
            this.groupBoxLoadDetails.Controls.Add(this.richTextBoxLoadInfo);
            this.groupBoxLoadDetails.Controls.Add(this.textBoxLoadNumber);
            this.groupBoxLoadDetails.Location = new System.Drawing.Point(835, 328);
            this.groupBoxLoadDetails.Name = "groupBoxLoadDetails";
            this.groupBoxLoadDetails.Size = new System.Drawing.Size(478, 300);
            this.groupBoxLoadDetails.TabIndex = 40;
            this.groupBoxLoadDetails.TabStop = false;
            this.groupBoxLoadDetails.Text = "Selected Load Details";
            // 
            // panelBOLData
            // 
            this.panelBOLData.Controls.Add(this.checkBoxBOLIgnoreDate);
            this.panelBOLData.Controls.Add(this.buttonBOLSelectLoad);
            this.panelBOLData.Controls.Add(this.labelBOLDocumentPath);
            this.panelBOLData.Controls.Add(this.textBoxBOLZip);
            this.panelBOLData.Controls.Add(this.label24);
            this.panelBOLData.Controls.Add(this.comboBoxBOLLoadNumber);
            this.panelBOLData.Controls.Add(this.dateTimePickerBOLDate);
            this.panelBOLData.Controls.Add(this.label22);
            this.panelBOLData.Controls.Add(this.label21);
            this.panelBOLData.Controls.Add(this.textBoxBOLSender);
            this.panelBOLData.Controls.Add(this.richTextBoxBOLLoadData);
            this.panelBOLData.Controls.Add(this.buttonCloseBOLData);
            this.panelBOLData.Controls.Add(this.textBoxBOLDriver);
            this.panelBOLData.Controls.Add(this.labelBOLLoadNumberCount);
            this.panelBOLData.Controls.Add(this.label20);
            this.panelBOLData.Location = new System.Drawing.Point(819, 3);
            this.panelBOLData.Name = "panelBOLData";
            this.panelBOLData.Size = new System.Drawing.Size(423, 256);
            this.panelBOLData.TabIndex = 414;
            this.panelBOLData.Enter += new System.EventHandler(this.panelBOLData_Enter);
            this.panelBOLData.MouseHover += new System.EventHandler(this.panelBOLData_MouseHover);
            // 
            // richTextBoxBOLLoadData
            // 
            this.richTextBoxBOLLoadData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxBOLLoadData.Location = new System.Drawing.Point(12, 95);
            this.richTextBoxBOLLoadData.Name = "richTextBoxBOLLoadData";
            this.richTextBoxBOLLoadData.Size = new System.Drawing.Size(388, 158);
            this.richTextBoxBOLLoadData.TabIndex = 10;
            this.richTextBoxBOLLoadData.Text = "";
            // 
            // buttonCloseBOLData
            // 
            this.buttonCloseBOLData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseBOLData.BackColor = System.Drawing.Color.Red;
            this.buttonCloseBOLData.ForeColor = System.Drawing.Color.White;
            this.buttonCloseBOLData.Location = new System.Drawing.Point(399, 4);
            this.buttonCloseBOLData.Name = "buttonCloseBOLData";
            this.buttonCloseBOLData.Size = new System.Drawing.Size(24, 19);
            this.buttonCloseBOLData.TabIndex = 9;
            this.buttonCloseBOLData.Text = "X";
            this.buttonCloseBOLData.UseVisualStyleBackColor = false;
            // 
            // textBoxBOLDriver
            // 
            this.textBoxBOLDriver.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxBOLDriver.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxBOLDriver.Location = new System.Drawing.Point(90, 45);
            this.textBoxBOLDriver.Name = "textBoxBOLDriver";
            this.textBoxBOLDriver.Size = new System.Drawing.Size(100, 25);
            this.textBoxBOLDriver.TabIndex = 53;
            this.textBoxBOLDriver.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxBOLDriver.Leave += new System.EventHandler(this.textBoxBOLDriver_Leave);
            // 
            // labelBOLLoadNumberCount
            // 
            this.labelBOLLoadNumberCount.AutoSize = true;
            this.labelBOLLoadNumberCount.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.labelBOLLoadNumberCount.Location = new System.Drawing.Point(16, 71);
            this.labelBOLLoadNumberCount.Name = "labelBOLLoadNumberCount";
            this.labelBOLLoadNumberCount.Size = new System.Drawing.Size(56, 14);
            this.labelBOLLoadNumberCount.TabIndex = 36;
            this.labelBOLLoadNumberCount.Text = "Load # (0)";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(16, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 14);
            this.label20.TabIndex = 36;
            this.label20.Text = "Driver #";
            // 
            // comboBoxBOLLoadNumber
            // 
            this.comboBoxBOLLoadNumber.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.comboBoxBOLLoadNumber.FormattingEnabled = true;
            this.comboBoxBOLLoadNumber.Location = new System.Drawing.Point(90, 68);
            this.comboBoxBOLLoadNumber.Name = "comboBoxBOLLoadNumber";
            this.comboBoxBOLLoadNumber.Size = new System.Drawing.Size(145, 25);
            this.comboBoxBOLLoadNumber.TabIndex = 58;
            this.comboBoxBOLLoadNumber.SelectedIndexChanged += new System.EventHandler(this.comboBoxBOLLoadNumber_SelectedIndexChanged);
            this.comboBoxBOLLoadNumber.Leave += new System.EventHandler(this.comboBoxBOLLoadNumber_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(17, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 14);
            this.label21.TabIndex = 55;
            this.label21.Text = "BOL Sender";
            // 
            // dateTimePickerBOLDate
            // 
            this.dateTimePickerBOLDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerBOLDate.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePickerBOLDate.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.dateTimePickerBOLDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBOLDate.Location = new System.Drawing.Point(286, 45);
            this.dateTimePickerBOLDate.Name = "dateTimePickerBOLDate";
            this.dateTimePickerBOLDate.Size = new System.Drawing.Size(114, 25);
            this.dateTimePickerBOLDate.TabIndex = 57;
            this.dateTimePickerBOLDate.ValueChanged += new System.EventHandler(this.dateTimePickerBOLDate_ValueChanged);
            // 
            // textBoxBOLSender
            // 
            this.textBoxBOLSender.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxBOLSender.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxBOLSender.Location = new System.Drawing.Point(90, 19);
            this.textBoxBOLSender.Name = "textBoxBOLSender";
            this.textBoxBOLSender.Size = new System.Drawing.Size(222, 25);
            this.textBoxBOLSender.TabIndex = 54;
            this.textBoxBOLSender.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(208, 48);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(76, 14);
            this.label22.TabIndex = 56;
            this.label22.Text = "Delivery Date";
            // 
            // textBoxBOLZip
            // 
            this.textBoxBOLZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBOLZip.BackColor = System.Drawing.Color.LightSkyBlue;
            this.textBoxBOLZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxBOLZip.Location = new System.Drawing.Point(300, 69);
            this.textBoxBOLZip.Name = "textBoxBOLZip";
            this.textBoxBOLZip.Size = new System.Drawing.Size(100, 25);
            this.textBoxBOLZip.TabIndex = 60;
            this.textBoxBOLZip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxBOLZip.Leave += new System.EventHandler(this.textBoxBOLZip_Leave);
            // 
            // checkBoxBOLIgnoreDate
            // 
            this.checkBoxBOLIgnoreDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxBOLIgnoreDate.AutoSize = true;
            this.checkBoxBOLIgnoreDate.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxBOLIgnoreDate.Location = new System.Drawing.Point(290, 22);
            this.checkBoxBOLIgnoreDate.Name = "checkBoxBOLIgnoreDate";
            this.checkBoxBOLIgnoreDate.Size = new System.Drawing.Size(107, 23);
            this.checkBoxBOLIgnoreDate.TabIndex = 63;
            this.checkBoxBOLIgnoreDate.Text = "Ignore Date";
            this.checkBoxBOLIgnoreDate.UseVisualStyleBackColor = true;
            this.checkBoxBOLIgnoreDate.CheckedChanged += new System.EventHandler(this.checkBoxBOLIgnoreDate_CheckedChanged);
            // 
            // buttonBOLSelectLoad
            // 
            this.buttonBOLSelectLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBOLSelectLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.buttonBOLSelectLoad.Location = new System.Drawing.Point(246, 226);
            this.buttonBOLSelectLoad.Name = "buttonBOLSelectLoad";
            this.buttonBOLSelectLoad.Size = new System.Drawing.Size(150, 23);
            this.buttonBOLSelectLoad.TabIndex = 62;
            this.buttonBOLSelectLoad.Text = "Select This Load";
            this.buttonBOLSelectLoad.UseVisualStyleBackColor = true;
            // 
            // labelBOLDocumentPath
            // 
            this.labelBOLDocumentPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelBOLDocumentPath.AutoSize = true;
            this.labelBOLDocumentPath.Location = new System.Drawing.Point(16, 231);
            this.labelBOLDocumentPath.Name = "labelBOLDocumentPath";
            this.labelBOLDocumentPath.Size = new System.Drawing.Size(53, 19);
            this.labelBOLDocumentPath.TabIndex = 61;
            this.labelBOLDocumentPath.Text = "label25";
            this.labelBOLDocumentPath.Visible = false;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(213, 72);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 14);
            this.label24.TabIndex = 59;
            this.label24.Text = "Delivery Zip";
            // 
            // label463
            // 
            this.label463.AutoSize = true;
            this.label463.Font = new System.Drawing.Font("Segoe UI Black", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label463.ForeColor = System.Drawing.Color.White;
            this.label463.Location = new System.Drawing.Point(51, 11);
            this.label463.Name = "label463";
            this.label463.Size = new System.Drawing.Size(176, 25);
            this.label463.TabIndex = 3;
            this.label463.Text = "Source Document";
            // 
            // label464
            // 
            this.label464.AutoSize = true;
            this.label464.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label464.Location = new System.Drawing.Point(268, 13);
            this.label464.Name = "label464";
            this.label464.Size = new System.Drawing.Size(175, 24);
            this.label464.TabIndex = 4;
            this.label464.Text = "Rate Confirmation";
            this.label464.Visible = false;
            // 
            // label465
            // 
            this.label465.AutoSize = true;
            this.label465.Font = new System.Drawing.Font("Segoe UI Black", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label465.ForeColor = System.Drawing.Color.White;
            this.label465.Location = new System.Drawing.Point(474, 11);
            this.label465.Name = "label465";
            this.label465.Size = new System.Drawing.Size(285, 25);
            this.label465.TabIndex = 5;
            this.label465.Text = "Formatted Document to Save";
            // 
            // label466
            // 
            this.label466.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label466.AutoSize = true;
            this.label466.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label466.ForeColor = System.Drawing.Color.White;
            this.label466.Location = new System.Drawing.Point(22, 843);
            this.label466.Name = "label466";
            this.label466.Size = new System.Drawing.Size(182, 19);
            this.label466.TabIndex = 6;
            this.label466.Text = "Select Page Range && Order:";
            // 
            // txtManageDocumentsPageRange
            // 
            this.txtManageDocumentsPageRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtManageDocumentsPageRange.BackColor = System.Drawing.SystemColors.Info;
            this.txtManageDocumentsPageRange.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtManageDocumentsPageRange.Location = new System.Drawing.Point(206, 840);
            this.txtManageDocumentsPageRange.Name = "txtManageDocumentsPageRange";
            this.txtManageDocumentsPageRange.Size = new System.Drawing.Size(135, 25);
            this.txtManageDocumentsPageRange.TabIndex = 7;
            this.txtManageDocumentsPageRange.Leave += new System.EventHandler(this.txtManageDocumentsPageRange_Leave);
            // 
            // label467
            // 
            this.label467.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label467.AutoSize = true;
            this.label467.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label467.Location = new System.Drawing.Point(899, 490);
            this.label467.Name = "label467";
            this.label467.Size = new System.Drawing.Size(120, 13);
            this.label467.TabIndex = 8;
            this.label467.Text = "Save Document To:";
            this.label467.Visible = false;
            // 
            // label468
            // 
            this.label468.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label468.AutoSize = true;
            this.label468.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label468.Location = new System.Drawing.Point(899, 512);
            this.label468.Name = "label468";
            this.label468.Size = new System.Drawing.Size(84, 13);
            this.label468.TabIndex = 9;
            this.label468.Text = "Save To ID#:";
            this.label468.Visible = false;
            // 
            // btnManageDocumentsExit
            // 
            this.btnManageDocumentsExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageDocumentsExit.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocumentsExit.Location = new System.Drawing.Point(1190, 901);
            this.btnManageDocumentsExit.Name = "btnManageDocumentsExit";
            this.btnManageDocumentsExit.Size = new System.Drawing.Size(61, 28);
            this.btnManageDocumentsExit.TabIndex = 11;
            this.btnManageDocumentsExit.Text = "Exit";
            this.btnManageDocumentsExit.UseVisualStyleBackColor = true;
            this.btnManageDocumentsExit.Click += new System.EventHandler(this.btnManageDocumentsExit_Click);
            // 
            // label469
            // 
            this.label469.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label469.AutoSize = true;
            this.label469.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label469.Location = new System.Drawing.Point(899, 535);
            this.label469.Name = "label469";
            this.label469.Size = new System.Drawing.Size(58, 13);
            this.label469.TabIndex = 12;
            this.label469.Text = "Save As:";
            this.label469.Visible = false;
            // 
            // cmbManageDocumentsSaveTo
            // 
            this.cmbManageDocumentsSaveTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbManageDocumentsSaveTo.FormattingEnabled = true;
            this.cmbManageDocumentsSaveTo.Items.AddRange(new object[] {
            "Loads",
            "Drivers",
            "Trucks",
            "Trailers"});
            this.cmbManageDocumentsSaveTo.Location = new System.Drawing.Point(1013, 485);
            this.cmbManageDocumentsSaveTo.Name = "cmbManageDocumentsSaveTo";
            this.cmbManageDocumentsSaveTo.Size = new System.Drawing.Size(237, 25);
            this.cmbManageDocumentsSaveTo.TabIndex = 13;
            this.cmbManageDocumentsSaveTo.Visible = false;
            // 
            // cmbManageDocumentsSaveToID
            // 
            this.cmbManageDocumentsSaveToID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbManageDocumentsSaveToID.FormattingEnabled = true;
            this.cmbManageDocumentsSaveToID.Items.AddRange(new object[] {
            "Loads",
            "Drivers",
            "Trucks",
            "Trailers",
            "Staff",
            "Company",
            "Factoring Company",
            "Broker",
            "Owners"});
            this.cmbManageDocumentsSaveToID.Location = new System.Drawing.Point(1013, 510);
            this.cmbManageDocumentsSaveToID.Name = "cmbManageDocumentsSaveToID";
            this.cmbManageDocumentsSaveToID.Size = new System.Drawing.Size(237, 25);
            this.cmbManageDocumentsSaveToID.TabIndex = 14;
            this.cmbManageDocumentsSaveToID.Visible = false;
            // 
            // cmbManageDocumentsSaveAs
            // 
            this.cmbManageDocumentsSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbManageDocumentsSaveAs.FormattingEnabled = true;
            this.cmbManageDocumentsSaveAs.Items.AddRange(new object[] {
            "Loads",
            "Drivers",
            "Trucks",
            "Trailers",
            "Staff",
            "Company",
            "Factoring Company",
            "Broker",
            "Owners"});
            this.cmbManageDocumentsSaveAs.Location = new System.Drawing.Point(1013, 534);
            this.cmbManageDocumentsSaveAs.Name = "cmbManageDocumentsSaveAs";
            this.cmbManageDocumentsSaveAs.Size = new System.Drawing.Size(237, 25);
            this.cmbManageDocumentsSaveAs.TabIndex = 15;
            this.cmbManageDocumentsSaveAs.Visible = false;
            // 
            // btnManageDocumentsGetSourceDocument
            // 
            this.btnManageDocumentsGetSourceDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnManageDocumentsGetSourceDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocumentsGetSourceDocument.Location = new System.Drawing.Point(22, 864);
            this.btnManageDocumentsGetSourceDocument.Name = "btnManageDocumentsGetSourceDocument";
            this.btnManageDocumentsGetSourceDocument.Size = new System.Drawing.Size(150, 52);
            this.btnManageDocumentsGetSourceDocument.TabIndex = 16;
            this.btnManageDocumentsGetSourceDocument.Text = "Get Source Document";
            this.btnManageDocumentsGetSourceDocument.UseVisualStyleBackColor = true;
            this.btnManageDocumentsGetSourceDocument.Visible = false;
            this.btnManageDocumentsGetSourceDocument.Click += new System.EventHandler(this.btnManageDocumentsGetSourceDocument_Click);
            // 
            // lblManageDocumentsSaveThisOne
            // 
            this.lblManageDocumentsSaveThisOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblManageDocumentsSaveThisOne.AutoSize = true;
            this.lblManageDocumentsSaveThisOne.Location = new System.Drawing.Point(23, 916);
            this.lblManageDocumentsSaveThisOne.Name = "lblManageDocumentsSaveThisOne";
            this.lblManageDocumentsSaveThisOne.Size = new System.Drawing.Size(61, 19);
            this.lblManageDocumentsSaveThisOne.TabIndex = 17;
            this.lblManageDocumentsSaveThisOne.Text = "label470";
            this.lblManageDocumentsSaveThisOne.Visible = false;
            // 
            // btnManageDocumentsGetLoadList
            // 
            this.btnManageDocumentsGetLoadList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnManageDocumentsGetLoadList.Location = new System.Drawing.Point(1056, 484);
            this.btnManageDocumentsGetLoadList.Name = "btnManageDocumentsGetLoadList";
            this.btnManageDocumentsGetLoadList.Size = new System.Drawing.Size(87, 23);
            this.btnManageDocumentsGetLoadList.TabIndex = 19;
            this.btnManageDocumentsGetLoadList.Text = "Get Load List";
            this.btnManageDocumentsGetLoadList.UseVisualStyleBackColor = true;
            this.btnManageDocumentsGetLoadList.Visible = false;
            // 
            // label482
            // 
            this.label482.AutoSize = true;
            this.label482.BackColor = System.Drawing.Color.Orange;
            this.label482.Font = new System.Drawing.Font("Segoe UI Black", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label482.Location = new System.Drawing.Point(402, 6);
            this.label482.Name = "label482";
            this.label482.Size = new System.Drawing.Size(181, 30);
            this.label482.TabIndex = 22;
            this.label482.Text = "Split Document";
            // 
            // webBrowser2
            // 
            this.webBrowser2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.webBrowser2.Location = new System.Drawing.Point(27, 39);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.Size = new System.Drawing.Size(385, 794);
            this.webBrowser2.TabIndex = 23;
            // 
            // webBrowser3
            // 
            this.webBrowser3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.webBrowser3.Location = new System.Drawing.Point(428, 40);
            this.webBrowser3.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser3.Name = "webBrowser3";
            this.webBrowser3.Size = new System.Drawing.Size(385, 794);
            this.webBrowser3.TabIndex = 24;
            // 
            // btnManageDocumentsUseThisOne
            // 
            this.btnManageDocumentsUseThisOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageDocumentsUseThisOne.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocumentsUseThisOne.Location = new System.Drawing.Point(1100, 840);
            this.btnManageDocumentsUseThisOne.Name = "btnManageDocumentsUseThisOne";
            this.btnManageDocumentsUseThisOne.Size = new System.Drawing.Size(150, 52);
            this.btnManageDocumentsUseThisOne.TabIndex = 25;
            this.btnManageDocumentsUseThisOne.Text = "Click To Use This Document";
            this.btnManageDocumentsUseThisOne.UseVisualStyleBackColor = true;
            this.btnManageDocumentsUseThisOne.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.SteelBlue;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(595, 645);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(542, 218);
            this.dataGridView1.TabIndex = 26;
            this.dataGridView1.Visible = false;
            // 
            // btnManageDocumentsSelectFiles
            // 
            this.btnManageDocumentsSelectFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageDocumentsSelectFiles.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocumentsSelectFiles.Location = new System.Drawing.Point(1100, 383);
            this.btnManageDocumentsSelectFiles.Name = "btnManageDocumentsSelectFiles";
            this.btnManageDocumentsSelectFiles.Size = new System.Drawing.Size(129, 47);
            this.btnManageDocumentsSelectFiles.TabIndex = 27;
            this.btnManageDocumentsSelectFiles.Text = "Click To Select Files To Combine";
            this.btnManageDocumentsSelectFiles.UseVisualStyleBackColor = true;
            // 
            // btnManageDocumentsCombineSelectedFiles
            // 
            this.btnManageDocumentsCombineSelectedFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageDocumentsCombineSelectedFiles.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocumentsCombineSelectedFiles.Location = new System.Drawing.Point(1100, 431);
            this.btnManageDocumentsCombineSelectedFiles.Name = "btnManageDocumentsCombineSelectedFiles";
            this.btnManageDocumentsCombineSelectedFiles.Size = new System.Drawing.Size(129, 47);
            this.btnManageDocumentsCombineSelectedFiles.TabIndex = 28;
            this.btnManageDocumentsCombineSelectedFiles.Text = "Click To Combine Selected Files";
            this.btnManageDocumentsCombineSelectedFiles.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Yellow;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(207, 871);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(134, 45);
            this.label13.TabIndex = 29;
            this.label13.Text = "Enter page numbers\r\nfor the new document\r\nfrom the above e.g 1,3,5";
            // 
            // lblGetThisFileAsSourceDoc
            // 
            this.lblGetThisFileAsSourceDoc.AutoSize = true;
            this.lblGetThisFileAsSourceDoc.Location = new System.Drawing.Point(4, 6);
            this.lblGetThisFileAsSourceDoc.Name = "lblGetThisFileAsSourceDoc";
            this.lblGetThisFileAsSourceDoc.Size = new System.Drawing.Size(89, 19);
            this.lblGetThisFileAsSourceDoc.TabIndex = 30;
            this.lblGetThisFileAsSourceDoc.Text = "Get This One";
            this.lblGetThisFileAsSourceDoc.Visible = false;
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.AllowDrop = true;
            this.pdfViewer1.AutoPageSize = false;
            this.pdfViewer1.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pdfViewer1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.pdfViewer1.ContextMenuDisabled = false;
            this.pdfViewer1.DisableParentShortcuts = true;
            this.pdfViewer1.DisablePdfViewerShortcuts = false;
            this.pdfViewer1.DisablePrinting = false;
            this.pdfViewer1.ImageSelectionDisabled = false;
            this.pdfViewer1.InitialOpenDirectory = null;
            this.pdfViewer1.InitialOpenFileName = null;
            this.pdfViewer1.IsCalledFromWPF = false;
            this.pdfViewer1.IsPrintAutoRotate = false;
            this.pdfViewer1.IsPrintContentCentered = true;
            this.pdfViewer1.IsToolbarVisible = true;
            this.pdfViewer1.Location = new System.Drawing.Point(22, 117);
            this.pdfViewer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.OverridePrinterResolution = false;
            this.pdfViewer1.PrinterResolution = null;
            this.pdfViewer1.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.ShrinkToMargin;
            this.pdfViewer1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.pdfViewer1.SelectionDisabled = false;
            this.pdfViewer1.ShowBookmarks = false;
            this.pdfViewer1.Size = new System.Drawing.Size(400, 721);
            this.pdfViewer1.SupressErrorMessageInPrint = false;
            this.pdfViewer1.TabIndex = 31;
            this.pdfViewer1.TextSelectionDisabled = false;
            this.pdfViewer1.ToolbarBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.pdfViewer1.ToolbarBookmarkVisible = true;
            this.pdfViewer1.ToolbarDocumentInfoVisible = true;
            this.pdfViewer1.ToolbarEmailVisible = true;
            this.pdfViewer1.ToolbarOpenVisible = true;
            this.pdfViewer1.ToolbarPageViewTypeVisible = true;
            this.pdfViewer1.ToolbarPageVisible = true;
            this.pdfViewer1.ToolbarPrintVisible = true;
            this.pdfViewer1.ToolbarRotateVisible = true;
            this.pdfViewer1.ToolbarSaveVisible = true;
            this.pdfViewer1.ToolbarSearchVisible = true;
            this.pdfViewer1.ToolbarTooltipVisible = false;
            this.pdfViewer1.ToolbarVisitedPagesVisible = true;
            this.pdfViewer1.ToolbarZoomVisible = true;
            this.pdfViewer1.ViewType = PdfViewerNet.PageViewType.Continuous;
            this.pdfViewer1.Watermark = null;
            this.pdfViewer1.ZoomValue = 100F;
            // 
            // pdfViewer2
            // 
            this.pdfViewer2.AllowDrop = true;
            this.pdfViewer2.AutoPageSize = false;
            this.pdfViewer2.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pdfViewer2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.pdfViewer2.ContextMenuDisabled = false;
            this.pdfViewer2.DisableParentShortcuts = true;
            this.pdfViewer2.DisablePdfViewerShortcuts = false;
            this.pdfViewer2.DisablePrinting = false;
            this.pdfViewer2.ImageSelectionDisabled = false;
            this.pdfViewer2.InitialOpenDirectory = null;
            this.pdfViewer2.InitialOpenFileName = null;
            this.pdfViewer2.IsCalledFromWPF = false;
            this.pdfViewer2.IsPrintAutoRotate = false;
            this.pdfViewer2.IsPrintContentCentered = true;
            this.pdfViewer2.IsToolbarVisible = true;
            this.pdfViewer2.Location = new System.Drawing.Point(428, 118);
            this.pdfViewer2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pdfViewer2.Name = "pdfViewer2";
            this.pdfViewer2.OverridePrinterResolution = false;
            this.pdfViewer2.PrinterResolution = null;
            this.pdfViewer2.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.ShrinkToMargin;
            this.pdfViewer2.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.pdfViewer2.SelectionDisabled = false;
            this.pdfViewer2.ShowBookmarks = false;
            this.pdfViewer2.Size = new System.Drawing.Size(366, 717);
            this.pdfViewer2.SupressErrorMessageInPrint = false;
            this.pdfViewer2.TabIndex = 32;
            this.pdfViewer2.TextSelectionDisabled = false;
            this.pdfViewer2.ToolbarBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.pdfViewer2.ToolbarBookmarkVisible = true;
            this.pdfViewer2.ToolbarDocumentInfoVisible = true;
            this.pdfViewer2.ToolbarEmailVisible = true;
            this.pdfViewer2.ToolbarOpenVisible = true;
            this.pdfViewer2.ToolbarPageViewTypeVisible = true;
            this.pdfViewer2.ToolbarPageVisible = true;
            this.pdfViewer2.ToolbarPrintVisible = true;
            this.pdfViewer2.ToolbarRotateVisible = true;
            this.pdfViewer2.ToolbarSaveVisible = true;
            this.pdfViewer2.ToolbarSearchVisible = true;
            this.pdfViewer2.ToolbarTooltipVisible = false;
            this.pdfViewer2.ToolbarVisitedPagesVisible = true;
            this.pdfViewer2.ToolbarZoomVisible = true;
            this.pdfViewer2.ViewType = PdfViewerNet.PageViewType.Continuous;
            this.pdfViewer2.Watermark = null;
            this.pdfViewer2.ZoomValue = 100F;
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDisplay.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBoxDisplay.Controls.Add(this.btnSignRateCon);
            this.groupBoxDisplay.Controls.Add(this.btnDisplayGetNewDocument);
            this.groupBoxDisplay.Controls.Add(this.btnDisplaySaveDocument);
            this.groupBoxDisplay.Controls.Add(this.cmbDisplaySaveDocument);
            this.groupBoxDisplay.Controls.Add(this.label1);
            this.groupBoxDisplay.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.groupBoxDisplay.Location = new System.Drawing.Point(347, 844);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(434, 75);
            this.groupBoxDisplay.TabIndex = 33;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Document Title Selection";
            // 
            // btnSignRateCon
            // 
            this.btnSignRateCon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSignRateCon.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSignRateCon.Location = new System.Drawing.Point(6, 46);
            this.btnSignRateCon.Name = "btnSignRateCon";
            this.btnSignRateCon.Size = new System.Drawing.Size(105, 23);
            this.btnSignRateCon.TabIndex = 7;
            this.btnSignRateCon.Text = "Sign Rate Con";
            this.btnSignRateCon.UseVisualStyleBackColor = true;
            this.btnSignRateCon.Visible = false;
            // 
            // btnDisplayGetNewDocument
            // 
            this.btnDisplayGetNewDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDisplayGetNewDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisplayGetNewDocument.Location = new System.Drawing.Point(113, 46);
            this.btnDisplayGetNewDocument.Name = "btnDisplayGetNewDocument";
            this.btnDisplayGetNewDocument.Size = new System.Drawing.Size(123, 23);
            this.btnDisplayGetNewDocument.TabIndex = 6;
            this.btnDisplayGetNewDocument.Text = "Get New Document";
            this.btnDisplayGetNewDocument.UseVisualStyleBackColor = true;
            this.btnDisplayGetNewDocument.Visible = false;
            // 
            // btnDisplaySaveDocument
            // 
            this.btnDisplaySaveDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDisplaySaveDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisplaySaveDocument.Location = new System.Drawing.Point(319, 46);
            this.btnDisplaySaveDocument.Name = "btnDisplaySaveDocument";
            this.btnDisplaySaveDocument.Size = new System.Drawing.Size(110, 23);
            this.btnDisplaySaveDocument.TabIndex = 3;
            this.btnDisplaySaveDocument.Text = "Save Document";
            this.btnDisplaySaveDocument.UseVisualStyleBackColor = true;
            this.btnDisplaySaveDocument.Click += new System.EventHandler(this.btnDisplaySaveDocument_Click);
            // 
            // cmbDisplaySaveDocument
            // 
            this.cmbDisplaySaveDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbDisplaySaveDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDisplaySaveDocument.FormattingEnabled = true;
            this.cmbDisplaySaveDocument.Items.AddRange(new object[] {
            "BOL",
            "Confirmation",
            "Lumper",
            "TONU"});
            this.cmbDisplaySaveDocument.Location = new System.Drawing.Point(114, 19);
            this.cmbDisplaySaveDocument.Name = "cmbDisplaySaveDocument";
            this.cmbDisplaySaveDocument.Size = new System.Drawing.Size(314, 25);
            this.cmbDisplaySaveDocument.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Document Title";
            // 
            // lblDisplayDoc_Path
            // 
            this.lblDisplayDoc_Path.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayDoc_Path.AutoSize = true;
            this.lblDisplayDoc_Path.Location = new System.Drawing.Point(925, 890);
            this.lblDisplayDoc_Path.Name = "lblDisplayDoc_Path";
            this.lblDisplayDoc_Path.Size = new System.Drawing.Size(61, 19);
            this.lblDisplayDoc_Path.TabIndex = 35;
            this.lblDisplayDoc_Path.Text = "DocPath";
            this.lblDisplayDoc_Path.Visible = false;
            // 
            // lblDisplayDoc_Dept
            // 
            this.lblDisplayDoc_Dept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayDoc_Dept.AutoSize = true;
            this.lblDisplayDoc_Dept.Location = new System.Drawing.Point(925, 846);
            this.lblDisplayDoc_Dept.Name = "lblDisplayDoc_Dept";
            this.lblDisplayDoc_Dept.Size = new System.Drawing.Size(63, 19);
            this.lblDisplayDoc_Dept.TabIndex = 34;
            this.lblDisplayDoc_Dept.Text = "DocDept";
            this.lblDisplayDoc_Dept.Visible = false;
            // 
            // lblDocumentTitle
            // 
            this.lblDocumentTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocumentTitle.AutoSize = true;
            this.lblDocumentTitle.BackColor = System.Drawing.Color.Yellow;
            this.lblDocumentTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDocumentTitle.Location = new System.Drawing.Point(787, 846);
            this.lblDocumentTitle.Name = "lblDocumentTitle";
            this.lblDocumentTitle.Size = new System.Drawing.Size(106, 19);
            this.lblDocumentTitle.TabIndex = 36;
            this.lblDocumentTitle.Text = "Document Title";
            // 
            // lblDisplaySaveDocumentLoadNumber
            // 
            this.lblDisplaySaveDocumentLoadNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplaySaveDocumentLoadNumber.AutoSize = true;
            this.lblDisplaySaveDocumentLoadNumber.BackColor = System.Drawing.Color.Yellow;
            this.lblDisplaySaveDocumentLoadNumber.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDisplaySaveDocumentLoadNumber.Location = new System.Drawing.Point(787, 891);
            this.lblDisplaySaveDocumentLoadNumber.Name = "lblDisplaySaveDocumentLoadNumber";
            this.lblDisplaySaveDocumentLoadNumber.Size = new System.Drawing.Size(90, 19);
            this.lblDisplaySaveDocumentLoadNumber.TabIndex = 37;
            this.lblDisplaySaveDocumentLoadNumber.Text = "LoadNumber";
            // 
            // lblDisplayDeptName
            // 
            this.lblDisplayDeptName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayDeptName.AutoSize = true;
            this.lblDisplayDeptName.BackColor = System.Drawing.Color.Yellow;
            this.lblDisplayDeptName.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDisplayDeptName.Location = new System.Drawing.Point(787, 870);
            this.lblDisplayDeptName.Name = "lblDisplayDeptName";
            this.lblDisplayDeptName.Size = new System.Drawing.Size(90, 19);
            this.lblDisplayDeptName.TabIndex = 38;
            this.lblDisplayDeptName.Text = "LoadNumber";
            // 
            // textBoxLoadNumber
            // 
            this.textBoxLoadNumber.Location = new System.Drawing.Point(18, 34);
            this.textBoxLoadNumber.Name = "textBoxLoadNumber";
            this.textBoxLoadNumber.Size = new System.Drawing.Size(151, 25);
            this.textBoxLoadNumber.TabIndex = 39;
            this.textBoxLoadNumber.Enter += new System.EventHandler(this.textBoxLoadNumber_Enter);
            this.textBoxLoadNumber.Leave += new System.EventHandler(this.textBoxLoadNumber_Leave);
            // 
            // richTextBoxLoadInfo
            // 
            this.richTextBoxLoadInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxLoadInfo.Location = new System.Drawing.Point(18, 65);
            this.richTextBoxLoadInfo.Name = "richTextBoxLoadInfo";
            this.richTextBoxLoadInfo.Size = new System.Drawing.Size(440, 214);
            this.richTextBoxLoadInfo.TabIndex = 40;
            this.richTextBoxLoadInfo.Text = "";
            // 
            // autoCompleteLoadNumbers
            // 
            this.autoCompleteLoadNumbers.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteLoadNumbers.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteLoadNumbers.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteLoadNumbers.ParentForm = this;
            this.autoCompleteLoadNumbers.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            this.autoCompleteLoadNumbers.ThemeName = "Default";
            // 
            // autoCompleteDrivers
            // 
            this.autoCompleteDrivers.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteDrivers.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteDrivers.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteDrivers.ParentForm = this;
            this.autoCompleteDrivers.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            // 
            // frmManageDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1288, 987);
            this.Controls.Add(this.panelDocumentManagement);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmManageDocuments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmManageDocuments";
            this.Load += new System.EventHandler(this.frmManageDocuments_Load);
            this.panelDocumentManagement.ResumeLayout(false);
            this.panelDocumentManagement.PerformLayout();
            this.panelBOLData.ResumeLayout(false);
            this.panelBOLData.PerformLayout();
            this.groupBoxLoadDetails.ResumeLayout(false);
            this.groupBoxLoadDetails.PerformLayout();
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteLoadNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteDrivers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
