/*
 * Shows a load's documents in a PDF viewer window and lets the user pick one from a combo box,
 * delete it, sign a rate confirmation, or email the whole set. The combo list comes from
 * Helper.viewDocsStr, whose keys are full paths and whose values are display texts. The selection
 * handler finds a local file for the chosen entry, downloading it when neither the path nor its
 * prefix-stripped form exists, then loads it and shows its size. A timer keeps the sign button and
 * the size label colors in step with the current selection. Signing and deleting change the local
 * file, the server copy and the tblTestDocs rows, then rebind the combo list.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.time_settings.time;
using static System.Net.Mime.MediaTypeNames;
using static ELNEBEX.BusinessLogic.formats.ManageDocuments;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.UI;

namespace ELNEBEX.UI
{
    public class viewDocs : Form
    {
        /// <summary>
        /// Guard for cmbDocSelector_SelectedIndexChanged: while false the handler returns at once.
        /// Signing clears it while the DataSource is replaced, so the selection changes fired
        /// during rebinding load no file.
        /// </summary>
        bool processDocumentSelection = true;
        /// <summary>
        /// Flasher state passed into controlFlasher on every tick and replaced by its result; it
        /// starts at 0.
        /// </summary>
        double viewDocsSelectorFlasher = 0;
        /// <summary>
        /// Receives the path that was found after a download in the selection handler.
        /// </summary>
        string fileShowPub = "";
        /// <summary>
        /// Built once, when the form is created, so every signing done in the same window saves its
        /// screenshot to this same path.
        /// </summary>
        string screenShot = @"C:/TalneVik/Carriers/" + DateTime.Now.Ticks + "-" + "ScreenShot.jpg";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ComboBox cmbDocSelector;
        private System.Windows.Forms.Label label1;
        private PdfViewerNet.PdfViewer pdfViewer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEmailDocuments;
        private System.Windows.Forms.Button btnDeleteSelectedDocument;
        private System.Windows.Forms.Timer timerViewDocs;
        private System.Windows.Forms.Button btnCloseViewer;
        private System.Windows.Forms.Label lblDocSize;
        private System.Windows.Forms.Button btnSignRateCon;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControlViewer;

        /// <summary>
        /// Binds the combo list and preselects the requested document. It makes sure the
        /// placeholder PDF exists, styles the controls and registers the window. It then moves
        /// pdfViewerControlViewer into pdfViewer1's place and disposes pdfViewer1.
        /// </summary>
        public viewDocs()
        {
            InitializeComponent();
            // Each dictionary entry becomes one combo item: the key, a full path, is the value
            // member and the text is what is shown. Item order follows the dictionary's
            // enumeration order.
            List<docsToView> tdocs = Helper.viewDocsStr.Select(str => new docsToView()
            {
                doc_full_path = str.Key,
                doc_display = str.Value.ToString()
            }).ToList();
            // Assigning DataSource already raises SelectedIndexChanged before ValueMember is set,
            // so SelectedValue is then the docsToView item itself. That is why the handler first
            // tries a cast to docsToView and only then falls back to ToString().
            cmbDocSelector.DataSource = tdocs;
            cmbDocSelector.DisplayMember = "doc_display";
            cmbDocSelector.ValueMember = "doc_full_path";

            // Placeholder path, kept when the list is empty and nothing is selected.
            string defaultPdfViewToView = Helper.doc_Destination + "/1029/" + "20210115_NoDocumentToView.pdf";
            string pdfToView = defaultPdfViewToView;

            // Helper.viewDocSelectedOne holds a bare file name and is compared with FileInfo.Name
            // of each path. If several entries match, the last one stays selected. The field is
            // cleared afterwards so the next viewer does not reuse it.
            if (!string.IsNullOrWhiteSpace(Helper.viewDocSelectedOne))
            {
                foreach (docsToView td in tdocs)
                {
                    FileInfo fInfo = new FileInfo(td.doc_full_path);
                    if (fInfo.Name == Helper.viewDocSelectedOne)
                    {
                        cmbDocSelector.SelectedValue = td.doc_full_path;
                    }
                }

                Helper.viewDocSelectedOne = "";
            }

            // On an empty list SelectedValue is null, and pdfToView stays the placeholder.
            if (cmbDocSelector.SelectedValue != null)
            {
                pdfToView = cmbDocSelector.SelectedValue.ToString();
            }

            // Fetches the placeholder from the server only when it is missing locally. Any failure
            // is swallowed, so the form still opens.
            if (!File.Exists(defaultPdfViewToView))
            {
                try
                {
                    new ftp_Download_Doc("20210115_NoDocumentToView.pdf", "1029", Helper.carrier.Item1, Helper.doc_Destination, "no", "");
                }
                catch
                {
                }
            }

            
            pdfViewer1.BackgroundColor = appColors.lightLightGray;
            // Opens the file only if it exists, and swallows load errors. pdfViewer1 is disposed
            // at the end of this constructor; what stays on screen is pdfViewerControlViewer,
            // which only the selection handler fills.
            try
            {
                if (File.Exists(pdfToView)) { pdfViewer1.OpenDocument(pdfToView, "", true, true); }
            }
            catch
            {
            }
            
            // Clears any title the selection handler wrote during binding. label2 then stays empty
            // until the handler runs again, and the email subject reads its load number from this
            // label.
            label2.Text = "";

            label1.ForeColor = label2.ForeColor = appColors.lightLightGrayText;
            label1.BackColor = label2.BackColor = appColors.lightNavy2;

            // Gives the three buttons the shared navy and gray colors; btnSignRateCon keeps its
            // designer look.
            List<Button> btns = new List<Button>();
            btns.Add(btnEmailDocuments);
            btns.Add(btnDeleteSelectedDocument);
            btns.Add(btnCloseViewer);
            foreach (Button btn in btns)
            {
                format.controlBackColorAndForeColor(btn, appColors.lightNavy2, appColors.lightLightGrayText);
            }

            this.BackColor = appColors.lightNavy2;

            this.Height = Helper.formHeight;

            // Reading this.Handle creates the window handle if it does not exist yet; the entry
            // records the handle, name and opening time.
            Helper.appWindowsOpen.Add(new AppWindowsOpen()
            {
                windowID = this.Handle,
                windowName = this.Name,
                timeOpened = DateTime.Now
            });

            // InitializeComponent sets no Interval, so the timer ticks at the Windows Forms
            // default of 100 ms.
            timerViewDocs.Start();

            TopMost = true;

            // These are the "normal" colors that the timer restores when the size is under the
            // limit.
            lblDocSize.BackColor = btnEmailDocuments.BackColor;
            lblDocSize.ForeColor = btnEmailDocuments.ForeColor;

            pdfViewerControlViewer.ShowToolBar = true;
            pdfViewerControlViewer.ShowHorizontalScrollBar = false;

            pdfViewerControlViewer.ToolbarSettings.ZoomInButton.IsVisible = false;
            pdfViewerControlViewer.ToolbarSettings.ZoomOutButton.IsVisible = false;

            pdfViewerControlViewer.ToolbarSettings.FitPageButton.IsVisible = true;
            pdfViewerControlViewer.ToolbarSettings.FitWidthButton.IsVisible = true;

            Size clientSize = pdfViewerControlViewer.ClientSize;
            Size formSize = pdfViewerControlViewer.Size;

            pdfViewerControlViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitWidth;

            // The designer places the new viewer at a small size (44x49). Here it takes the old
            // viewer's bounds, moves in front of the other controls and anchors to all four sides
            // so it resizes with the form.
            pdfViewerControlViewer.Size = pdfViewer1.Size;
            pdfViewerControlViewer.Location = pdfViewer1.Location;
            pdfViewerControlViewer.BringToFront();
            pdfViewerControlViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewerControlViewer.BackColor = appColors.inputs_BackColor;

            // From here on pdfViewer1 must not be used; any viewer work goes through
            // pdfViewerControlViewer.
            pdfViewer1.Dispose();
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL string literal; for
        /// example O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        private void timerViewDocs_Tick(object sender, EventArgs e)
        {
            // The flasher runs only when Helper.showFlashers is on. The returned state is kept for
            // the next tick.
            if (Helper.showFlashers)
                viewDocsSelectorFlasher = BusinessLogic.time_settings.time.controlFlasher(cmbDocSelector,
                                                Helper.showFlasherColor1,
                                                Helper.showFlasherColor2,
                                                viewDocsSelectorFlasher);
            // Only the selection handler shows or hides the sign button, so a Confirmation entry
            // with the button hidden gets the handler re-run here. While processDocumentSelection
            // is false the handler returns early, so this check repeats on every tick and also
            // reloads the document each time.
            if (!btnSignRateCon.Visible && cmbDocSelector.Text.Contains("Confirmation"))
            {
                cmbDocSelector_SelectedIndexChanged(cmbDocSelector, null);
            }
            // Takes the number before the first space, for example 3.2 from "3.2 MB". Only MB
            // values are compared with Helper.maxFileSize, so that limit is in megabytes. With a
            // limit of 2, "3.2 MB" turns dark red on yellow, while any KB value gets the normal
            // colors. If the number does not parse, the colors are left as they are.
            if (lblDocSize.Text.Split(' ').Count() > 0 && double.TryParse(lblDocSize.Text.Split(' ')[0], out double convSize))
            {
                if (lblDocSize.Text.Contains("MB") && convSize > Helper.maxFileSize)
                {
                    lblDocSize.BackColor = Color.DarkRed;
                    lblDocSize.ForeColor = Color.Yellow;
                }
                else
                {
                    lblDocSize.BackColor = btnEmailDocuments.BackColor;
                    lblDocSize.ForeColor = btnEmailDocuments.ForeColor;
                }
            }
        }
        /// <summary>
        /// Opens the document in the given viewer. If it does not load and lies under
        /// Helper.doc_Destination, it deletes the local copy, downloads it again from the folder
        /// code found in its path, and tries once more. Helper.viewDocPath is set whenever the file
        /// exists, whether or not the load worked.
        /// </summary>
        private void reWorkDocThatFailedToOpen(string doc_to_show, PdfViewerNet.PdfViewer pdfViewer)
        {
            if (File.Exists(doc_to_show))
            {                
                string docDeptToCheck = "";

                pdfViewer.OpenDocument(doc_to_show, "", true, true);

                if (!pdfViewer.IsDocumentLoaded && doc_to_show.Contains(Helper.doc_Destination))
                {
                    // The first run of four or more digits after the root is taken as the folder
                    // code. For example, with root "D:/docs", "D:/docs/1001/abc.pdf" leaves
                    // "/1001/abc.pdf" and gives "1001". Digits in the file name come after the
                    // folder, so they are not reached first.
                    Match match = Regex.Match(doc_to_show.Replace(Helper.doc_Destination, ""), "[0-9]{4,}");
                    if (match.Success)
                    {
                        docDeptToCheck = match.Value;

                        // The local copy is removed before the new download, and download or
                        // reopen failures are swallowed.
                        makeEdits.deleteDocuments(doc_to_show, "");

                        try
                        {
                            new ftp_Download_Doc(new FileInfo(doc_to_show).Name, docDeptToCheck);
                        }
                        catch
                        {
                        }
                        
                        try
                        {
                            pdfViewer.OpenDocument(doc_to_show, "", true, true);
                        }
                        catch 
                        { 
                        }
                        
                    }

                }

                Helper.viewDocPath = doc_to_show;

            }
        }
        /// <summary>
        /// Resolves the selected entry to a local file, downloads it when needed, shows it in
        /// pdfViewerControlViewer and writes its size to lblDocSize. The timer and the signing code
        /// also call this directly, with null event args.
        /// </summary>
        private void cmbDocSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            string docToView = "";
            string altDocPath = "";
            string docDeptToCheck = "";

            if (!processDocumentSelection)
                return;

            if (cmbDocSelector.SelectedValue != null)
            {
                // The check is a case-sensitive search of the display text for "Confirmation".
                if (cmbDocSelector.Text.Contains("Confirmation"))
                {
                    btnSignRateCon.Visible = true;
                }
                else
                {
                    btnSignRateCon.Visible = false;
                }

                // The cast works while SelectedValue is still the bound item, as during DataSource
                // assignment. Once ValueMember is set, the value is the path string, so the cast
                // throws and the fallback is used.
                try
                {
                    docToView = ((docsToView)cmbDocSelector.SelectedValue).doc_full_path;
                }
                catch
                {
                    docToView = cmbDocSelector.SelectedValue.ToString();
                }

                // The folder code is the last four characters of the directory name, for example
                // "1001" from ".../1001". A directory name shorter than four characters throws
                // ArgumentOutOfRangeException.
                string docDirectory = new FileInfo(docToView).DirectoryName;
                docDeptToCheck = docDirectory.Substring(docDirectory.Length - 4);
                string docName = new FileInfo(docToView).Name;

                // A name that starts with "<carrier>-1" loses the longer "<carrier>-1001-" prefix
                // to form the local alternative. For example, with carrier id C7,
                // "C7-1001-abc.pdf" gives ".../abc.pdf" in the same folder. A name shorter than
                // "<carrier>-1" throws here.
                if (docName.Substring(0, (Helper.carrier.Item1 + "-1").Length) == Helper.carrier.Item1 + "-1")
                {
                    string docNameWithoutMC1001 = docName.Substring((Helper.carrier.Item1 + "-1001-").Length);
                    altDocPath = docDirectory + "/" + docNameWithoutMC1001;
                }

                // The download happens only when neither form exists locally. docToView is then
                // rebuilt as Helper.doc_Destination/<folder code>/<name>, and that is where the
                // file is looked for afterwards.
                if (!File.Exists(altDocPath) && !File.Exists(docToView))
                {
                    new ftp_Download_Doc(docName, docDeptToCheck);
                    docToView = Helper.doc_Destination + "/" + docDeptToCheck + "/" + docName;

                    if (File.Exists(altDocPath))
                    {
                        try
                        {
                            fileShowPub = altDocPath;
                        }
                        catch
                        {

                        }
                    }
                    else if (File.Exists(docToView))
                    {
                        try
                        {
                            fileShowPub = docToView;
                        }
                        catch
                        {
                        }
                    }
                }
                label2.Text = cmbDocSelector.Text;

                // Loads docToView if it exists, otherwise altDocPath. altDocPath may be empty when
                // the name had no carrier prefix.
                pdfViewerControlViewer.Load(File.Exists(docToView) ? docToView : altDocPath);
                
                // The byte count is integer-divided by 1024 before it becomes a double, so KB are
                // truncated. For example, 1,536,000 bytes gives 1500 KB, which is at least 1000,
                // so the label shows 1.46 MB; 500,000 bytes shows 488 KB. Because the switch is at
                // 1000 rather than 1024, 1000–1023 KB shows as about 0.98 MB. A missing file shows
                // "0 KB".
                string docSize = "0 KB";
                string docToSize = (File.Exists(docToView)) ? docToView : (File.Exists(altDocPath)) ? altDocPath : "";
                if (File.Exists(docToSize))
                {
                    double pdfLength = new FileInfo(docToSize).Length / 1024;
                    if (pdfLength >= 1000)
                    {
                        docSize = String.Format("{0} MB", Math.Round(pdfLength / 1024, 2));
                    }
                    else
                    {
                        docSize = String.Format("{0} KB", Math.Round(pdfLength, 2));
                    }
                }
                lblDocSize.Text = docSize;


            }
        }
        private void btnSignRateCon_Click(object sender, EventArgs e)
        {
            // The button only becomes visible for Confirmation entries; _SIGN_RATE_CON repeats its
            // own path check anyway.
            _SIGN_RATE_CON();
        }
        /// <summary>
        /// Signs the selected rate confirmation, but only if its path contains "-&lt;load
        /// number&gt;-Confirmation" for Form1.currentLoad. The signed file is stored under a new
        /// ticks-based name, and the server copy, the local file, the database row, the combo list
        /// and selLoadPackage.Docs are all moved to that name.
        /// </summary>
        private void _SIGN_RATE_CON()
        {
            // Nothing happens unless there is a current load package with a Load and a selected
            // entry.
            Form1.selectedLoadPackage selLoadPackage = Form1.currentLoad;
            if (selLoadPackage != null && selLoadPackage.Load != null && cmbDocSelector.SelectedValue != null)
            {                
                Load load = selLoadPackage.Load;
                string loadNumber = load.LoadNumber;
                string rateConPrefix = Helper.carrier.Item1 + "-1001-";

                string rateConToSign = "";
                string rateConName = "";
                string rateConAlt = "";

                try
                {
                    rateConToSign = ((docsToView)cmbDocSelector.SelectedValue).doc_full_path;
                }
                catch
                {
                    rateConToSign = cmbDocSelector.SelectedValue.ToString();
                }

                rateConName = new FileInfo(rateConToSign).Name;

                // Server-side name: the "<carrier>-1001-" prefix is added unless the file name
                // already contains it.
                rateConAlt = rateConName.Contains(rateConPrefix) ? rateConName : rateConPrefix + rateConName;

                var backupRC1 = rateConName.Replace(".pdf", "-Older.pdf");
                var backupRC2 = rateConToSign.Replace(".pdf", "-Older.pdf");
                var backupRC3 = rateConAlt.Replace(".pdf", "-Older.pdf");

                // For load 4512 the path must contain "-4512-Confirmation"; any other selection
                // does nothing at all, with no refresh and no screenshot.
                if (rateConToSign.Contains("-" + loadNumber + "-Confirmation"))
                {
                    string driverName = load.LoadDriver1;
                    string loadTruck = load.LoadTruck;
                    string loadTrailer = load.LoadTrailer;
                    
                    // Assigned before signRateConfirmation is called, and that order is kept.
                    frmSignatureStamp.loadNumberForSignature = loadNumber;
                    readRateCon.signRateConfirmation(rateConToSign, driverName, loadTruck, loadTrailer);
                    // The tick count makes each signing produce a distinct name of the form
                    // "<ticks>-<load>-Confirmation.pdf".
                    string rateConNew = DateTime.Now.Ticks.ToString() + "-" + loadNumber + "-Confirmation.pdf";
                    string rateConNewAlt = rateConPrefix + rateConNew;
                    string newFileLoc = Helper.doc_Destination + "/1001/" + rateConNew;                                        

                    // Looks in the 1001 folder for any "*-<load>-Confirmation*Signed.pdf" file.
                    // Only the first name returned is used. If none is found, nothing is renamed
                    // or uploaded, but the refresh and screenshot below still run.
                    string[] signFiles = Directory.GetFiles(new FileInfo(newFileLoc).DirectoryName, 
                                                            "*-" + loadNumber + "-Confirmation*Signed.pdf");

                    if (signFiles.Length > 0)
                    {
                        string tempSignFile = signFiles[0];

                        try
                        {
                            // The signed file is queued under the new ticks-based name with the
                            // title "Signed Confirmation" in folder 1001.
                            DocumentStorageService.QueueDocument(
                                tempSignFile,
                                rateConNew,
                                "",
                                "",
                                "Signed Confirmation",
                                "1001",
                                Helper.carrier.Item1,
                                Helper.doc_Destination
                            );

                            // Removes the server copy stored under the prefixed old name.
                            new ftp_Delete_Doc(rateConAlt, 
                                                      "1001", Helper.carrier.Item1, Helper.doc_Destination);

                            try
                            {
                                // Failure to delete the local original is ignored and the
                                // remaining steps continue.
                                File.Delete(rateConToSign);
                            }
                            catch
                            {

                            }
                            //code to update the database
                            DataAccess.updateData.updateQRY("UPDATE tblTestDocs " +
                                                            "SET Doc_Name = '" + sqlText(rateConNew) + "' " +
                                                            "WHERE Doc_Name LIKE '%" + sqlText(rateConName) + "' AND " +
                                                            "Doc_MC = '" + sqlText(Helper.carrier.Item1) + "' AND " +
                                                            "Doc_Title = 'Confirmation'");
                                                        

                            processDocumentSelection = false;

                            // The list is rebuilt from selLoadPackage.Docs, not from the old
                            // Helper.viewDocsStr. All paths point into the 1001 folder.
                            List<docsToView> tdocs = selLoadPackage.Docs
                                                        .Select(str => new
                                                        {
                                                            dr = str,
                                                            namer = (String.IsNullOrWhiteSpace(str.OtherIDNumber)) ?
                                                                    DateTime.Parse(str.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + str.LoadNumber + " - " + str.Doc_Title :
                                                                    DateTime.Parse(str.dateSubmitted).ToString("MM/dd/yyyy hh:mm tt") + "   " + str.OtherIDNumber + " - " + str.Doc_Title
                                                        })
                                                        .Select(a => new docsToView()
                                                        {
                                                            doc_full_path = Path.Combine(Helper.doc_Destination, "1001", a.dr.Doc_Name),
                                                            doc_display = a.namer
                                                        })
                                                        .ToList();

                            // Helper.viewDocsStr is replaced, so the email and delete actions see
                            // the renamed path. Add throws on a duplicate path; that lands in the
                            // outer catch before the combo is rebound.
                            Helper.viewDocsStr = new Dictionary<string, string>();

                            foreach (docsToView td in tdocs)
                            {
                                // selLoadPackage.Docs still holds the old name at this point,
                                // since it is updated further down. This substring match is
                                // therefore what points the entry at the new file.
                                if (td.doc_full_path.Contains(rateConName))
                                {
                                    td.doc_full_path = newFileLoc;
                                }

                                Helper.viewDocsStr.Add(td.doc_full_path,
                                                       td.doc_display);
                            }

                            cmbDocSelector.DataSource = tdocs;
                            cmbDocSelector.DisplayMember = "doc_display";
                            cmbDocSelector.ValueMember = "doc_full_path";
                            // Re-enabled only after rebinding, so the next assignment is the one
                            // that actually loads the document.
                            processDocumentSelection = true;

                            // Selecting the new path fires the handler and shows the signed file.
                            cmbDocSelector.SelectedValue = newFileLoc;

                            try
                            {
                                // Copies the signed file to Helper.theRateCon. File.Copy without
                                // overwrite throws if the target already exists, or if the queued
                                // file is not yet at newFileLoc; either error is ignored.
                                File.Copy(newFileLoc, Helper.theRateCon);
                            }
                            catch (Exception ee)
                            {

                            }

                            // Renames the in-memory document last, and only on an exact name
                            // match.
                            foreach (Doc_ELNEBEX dr in selLoadPackage.Docs)
                            {
                                if (dr.Doc_Name == rateConName)
                                {
                                    dr.Doc_Name = rateConNew;
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    // Refreshes the viewer whether or not the signing steps succeeded.
                    cmbDocSelector_SelectedIndexChanged(cmbDocSelector, null);

                    // Captures the screen area under the form, which is TopMost, and writes it as
                    // JPEG to screenShot.
                    DrawControlToBitmap(this).Save(screenShot, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }

        }
        /// <summary>
        /// Follows the same steps as _SIGN_RATE_CON, but takes the load from
        /// Helper.current_load.Load_All[0]. It rebuilds the combo from the existing
        /// Helper.viewDocsStr without replacing that dictionary, and renames entries in
        /// Helper.current_load.Documents_All.
        /// </summary>
        private void OLD_SIGN_RATE_CON()
        {
            if (Helper.current_load != null && Helper.current_load.Load_All != null && Helper.current_load.Load_All.Count > 0)
            {
                ELNEBEX.BusinessLogic.Load_Data.Load load = Helper.current_load.Load_All[0];
                string loadNumber = load.LoadNumber;
                string rateConPrefix = Helper.carrier.Item1 + "-1001-";

                string rateConToSign = "";
                string rateConName = "";
                string rateConAlt = "";

                try
                {
                    rateConToSign = ((docsToView)cmbDocSelector.SelectedValue).doc_full_path;
                }
                catch
                {
                    rateConToSign = cmbDocSelector.SelectedValue.ToString();
                }

                rateConName = new FileInfo(rateConToSign).Name;

                rateConAlt = rateConName.Contains(rateConPrefix) ? rateConName : rateConPrefix + rateConName;

                var backupRC1 = rateConName.Replace(".pdf", "-Older.pdf");
                var backupRC2 = rateConToSign.Replace(".pdf", "-Older.pdf");
                var backupRC3 = rateConAlt.Replace(".pdf", "-Older.pdf");

                if (rateConToSign.Contains("-" + loadNumber + "-Confirmation"))
                {
                    string driverName = load.LoadDriver1;
                    string loadTruck = load.LoadTruck;
                    string loadTrailer = load.LoadTrailer;

                    frmSignatureStamp.loadNumberForSignature = loadNumber;
                    readRateCon.signRateConfirmation(rateConToSign, driverName, loadTruck, loadTrailer);
                    string rateConNew = DateTime.Now.Ticks.ToString() + "-" + loadNumber + "-Confirmation.pdf";
                    string rateConNewAlt = rateConPrefix + rateConNew;
                    string newFileLoc = Helper.doc_Destination + "/1001/" + rateConNew;

                    string[] signFiles = Directory.GetFiles(new FileInfo(newFileLoc).DirectoryName,
                                                            "*-" + loadNumber + "-Confirmation*Signed.pdf");

                    if (signFiles.Length > 0)
                    {
                        string tempSignFile = signFiles[0];

                        try
                        {
                            DocumentStorageService.QueueDocument(
                                tempSignFile,
                                rateConNew,
                                "",
                                "",
                                "Signed Confirmation",
                                "1001",
                                Helper.carrier.Item1,
                                Helper.doc_Destination
                            );

                            new ftp_Delete_Doc(rateConAlt,
                                                      "1001", Helper.carrier.Item1, Helper.doc_Destination);

                            try
                            {
                                File.Delete(rateConToSign);
                            }
                            catch
                            {

                            }
                            //code to update the database
                            DataAccess.updateData.updateQRY("UPDATE tblTestDocs " +
                                                            "SET Doc_Name = '" + sqlText(rateConNew) + "' " +
                                                            "WHERE Doc_Name LIKE '%" + sqlText(rateConName) + "' AND " +
                                                            "Doc_MC = '" + sqlText(Helper.carrier.Item1) + "' AND " +
                                                            "Doc_Title = 'Confirmation'");

                            processDocumentSelection = false;

                            // The list comes from the old dictionary; only the combo items get the
                            // new path, while Helper.viewDocsStr keeps the old key.
                            List<docsToView> tdocs = Helper.viewDocsStr.Select(str => new docsToView()
                            {
                                doc_full_path = str.Key,
                                doc_display = str.Value.ToString()
                            })
                                                        .ToList();

                            foreach (docsToView td in tdocs)
                            {
                                if (td.doc_full_path.Contains(rateConName))
                                {
                                    td.doc_full_path = newFileLoc;
                                }
                            }

                            cmbDocSelector.DataSource = tdocs;
                            cmbDocSelector.DisplayMember = "doc_display";
                            cmbDocSelector.ValueMember = "doc_full_path";
                            processDocumentSelection = true;

                            cmbDocSelector.SelectedValue = newFileLoc;

                            try
                            {
                                File.Copy(newFileLoc, Helper.theRateCon);
                            }
                            catch (Exception ee)
                            {

                            }
                            // Updates only exact old-name matches in the global document list.
                            foreach (BusinessLogic.Load_Data.Documents dr in Helper.current_load.Documents_All)
                            {
                                if (dr.Doc_Name == rateConName)
                                {
                                    dr.Doc_Name = rateConNew;
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    cmbDocSelector_SelectedIndexChanged(cmbDocSelector, null);

                    DrawControlToBitmap(this).Save(screenShot, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }

        }
        /// <summary>
        /// Parses the document type and load number from the combo text and asks for typed
        /// confirmation. It then deletes the file locally, over FTP, on the carrier file server and
        /// in tblTestDocs, recomputes the document flags in tblLoads1 and drops the entry from the
        /// combo.
        /// </summary>
        private void btnDeleteSelectedDocument_Click(object sender, EventArgs e)
        {
            if (cmbDocSelector.SelectedValue == null) { return; }
            if (cmbDocSelector.SelectedValue.ToString() == "") { return; }

            string fileToDelete = cmbDocSelector.SelectedValue.ToString();
            // The folder code is fixed at 1001 whatever folder the file is actually in.
            string docDeptToDelete = "1001";
            string docToDelete = new FileInfo(fileToDelete).Name;
            // Takes the first listed type found in the display text; if none is present, docType
            // is empty.
            string docType = Regex.Match(cmbDocSelector.Text, @"(Invoice|Confirmation|BOL|Lumper|TONU)+").Value;
            string loadNumber = "";

            // Example: "<date> 03:30 PM   4512 - BOL" first loses "- BOL", and the second pattern
            // removes the date and its trailing space. The last space-separated word, 4512,
            // becomes the load number. A text without spaces is used whole.
            string docTitle = Regex.Replace(cmbDocSelector.Text, @"\-\s(" + docType + ")+", "").Trim();
            docTitle = Regex.Replace(docTitle, @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}\s", "").Trim();

            if (docTitle.Contains(" "))
            {
                var docValue = docTitle.Split(' ');
                loadNumber = docValue[docValue.Length - 1].Trim();
            }
            else
            {
                loadNumber = docTitle;
            }

            // Only a "Yes" result from the typed-word prompt lets any deletion run.
            if (validateActions.confirmAction("DELETE", "DELETING " + docType.ToUpper(),
                                                    "To delete, please enter 'DELETE' below",
                                                    "Type 'DELETE' here, to proceed") == "Yes")
            {
                // Invoices also go through invoice_delete_one before the general file deletion.
                if (docType.ToLower() == "invoice")
                {
                    makeEdits.invoice_delete_one(loadNumber, docToDelete);
                }

                makeEdits.deleteDocuments(fileToDelete, docDeptToDelete);

                new ftp_Delete_Doc(new FileInfo(fileToDelete).Name,
                            docDeptToDelete, Helper.carrier.Item1, Helper.doc_Destination);
                Files.deleteFile(new Files.file_info { doc_Name = docToDelete, doc_Dept = docDeptToDelete, doc_MC = Helper.carrier.Item1 }, Files.carrierFileServer);


                // The row must match load, carrier, folder, type and a Doc_Name ending in the file
                // name.
                DataAccess.updateData.updateQRY("DELETE FROM tblTestDocs " +
                                                "WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND " +
                                                "Doc_MC = '" + sqlText(Helper.carrier.Item1) + "' AND " +
                                                "Doc_Dept = '" + docDeptToDelete + "' AND " +
                                                "Doc_Name LIKE '%" + sqlText(docToDelete) + "' AND " +
                                                "Doc_Title = '" + sqlText(docType) + "'");

                // Re-reads the documents left for this load so the flags below reflect what
                // remains.
                DataTable dtDocs = DataAccess.getData.get_dt("SELECT " + Helper.masterSelectDocumentMetadata + " " +
                                                            "FROM tblTestDocs " +
                                                            "WHERE Doc_MC = '" + sqlText(Helper.carrier.Item1) + "' AND " +
                                                            "Doc_Dept = '" + docDeptToDelete + "' AND " +
                                                            "LoadNumber = '" + sqlText(loadNumber) + "'");

                var tConf = dtDocs.Select("Doc_Title = 'Confirmation'");
                var tBOL = dtDocs.Select("Doc_Title = 'BOL'");
                var tLumper = dtDocs.Select("Doc_Title = 'Lumper'");
                var tInvoice = dtDocs.Select("Doc_Title = 'Invoice'");

                List<string> queries = new List<string>();

                if (tConf.Count() > 0)
                    queries.Add("UPDATE tblLoads1 SET RateConfirmation = 'Confirmation' WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");
                else
                    queries.Add("UPDATE tblLoads1 SET RateConfirmation = NULL WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");

                if (tBOL.Count() > 0)
                    queries.Add("UPDATE tblLoads1 SET BOL = 'BOL' WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");
                else
                    queries.Add("UPDATE tblLoads1 SET BOL = NULL WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");

                // ReadyToInvoice is "Yes" only when both a Confirmation and a BOL remain;
                // otherwise it is NULL.
                if (tConf.Count() > 0 && tBOL.Count() > 0)
                    queries.Add("UPDATE tblLoads1 SET ReadyToInvoice = 'Yes' WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");
                else
                    queries.Add("UPDATE tblLoads1 SET ReadyToInvoice = NULL WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");

                if (tLumper.Count() > 0)
                    queries.Add("UPDATE tblLoads1 SET LumperDoc = 'Lumper' WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");
                else
                    queries.Add("UPDATE tblLoads1 SET LumperDoc = NULL WHERE LoadNumber = '" + sqlText(loadNumber) + "' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "'");

                // All four updates go to the database in one call, joined with semicolons.
                DataAccess.updateData.updateQRY(String.Join(";", queries.ToArray()));



                // Only the combo items lose the deleted path; Helper.viewDocsStr keeps it. Setting
                // the DataSource fires the selection handler, which loads whatever entry becomes
                // selected.
                List<docsToView> tdocs = Helper.viewDocsStr.Where(str => str.Key != fileToDelete)
                                                    .Select(str => new docsToView()
                {
                    doc_full_path = str.Key,
                    doc_display = str.Value.ToString()
                })
                                                    .ToList();

                cmbDocSelector.DataSource = tdocs;
                cmbDocSelector.DisplayMember = "doc_display";
                cmbDocSelector.ValueMember = "doc_full_path";

                // Sets Helper.updateLoadsNow to "Yes" after the deletion.
                Helper.updateLoadsNow = "Yes";
            }
        }
        /// <summary>
        /// Gathers the load's files, prefers local copies ordered by type, merges them with
        /// combineDocuments, copies everything into the combined file's folder and opens it. It
        /// then builds an email to the broker with all the files attached.
        /// </summary>
        private void btnEmailDocuments_Click(object sender, EventArgs e)
        {
            List<string> theFiles = Helper.viewDocsStr.Select(str => new docsToView()
            {
                doc_full_path = str.Key,
                doc_display = str.Value.ToString()
            })
                                            .ToList()
                                            .Select(dr => dr.doc_full_path).ToList();

            List<string> attFiles = new List<string>();

            // when docs are pulled from server,
            // remove server path and check if file exists
            // on user's machine, then add to the attachment list

            string metaData = "1001|1002|1003|1004|1005|1006|1007|1008|1009|1010|1011|1012|" +
                              "1013|1014|1015|1016|1017|1018|1019|1020|1021|1022|1023|1024|1025|1026|1027|1028|1029|1030|1031";

            foreach (string tfName in theFiles)
            {
                // Strips "<carrier>-<code>-" from the path; for example, with carrier C7,
                // ".../1001/C7-1001-abc.pdf" becomes ".../1001/abc.pdf". Only stripped paths that
                // exist locally are kept.
                string serverPathReplacer = $@"({Helper.carrier.Item1})+\-({metaData})+\-";
                string filePath = Regex.Replace(tfName, serverPathReplacer, "");
                if (File.Exists(filePath))
                {
                    attFiles.Add(filePath);
                }
            }

            // Rebuilds the list in the order Invoice, Confirmation, TONU, BOL, Lumper, Other. A
            // file whose name has none of these tags is dropped, and one with two tags appears
            // twice. If no local file was found, theFiles keeps the original server paths.
            if (attFiles.Count > 0)
            {
                List<string> attFiles2 = new List<string>();
                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-Invoice")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-Confirmation")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-TONU")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-BOL")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-Lumper")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                foreach (string f in attFiles)
                {
                    if (
                        new FileInfo(f).Name.Contains("-Other")
                        )
                    {
                        attFiles2.Add(f);
                    }
                }

                theFiles = attFiles2;
            }


            // The combined document's path is added to the same list, so it is both copied and
            // attached.
            string combinedPath = combineDocuments(theFiles);
            theFiles.Add(combinedPath);

            string lnum = "";

            // The title reads "01/15/2021 03:30 PM   12345 - BOL": the load number is its fourth word.
            string[] titleWords = label2.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // With fewer than four words in the title, for example when label2 is empty, the
            // subject carries no load number.
            if (titleWords.Length > 3)
            {
                lnum = titleWords[3].Trim();
            }

            var messageTentative = "" +
                "Attached are the load documents as discussed.\n" +
                "Thank you";

            var subjectTentative = "Load Number " + lnum + " Documents";
            var emailTo = "Enter valid email here";

            // Uses the broker invoice address first, then the broker address, otherwise the
            // placeholder text.
            emailTo = (!string.IsNullOrWhiteSpace(Form1.currentLoad.Load.LoadBrokerInvoiceEmail)) ? Form1.currentLoad.Load.LoadBrokerInvoiceEmail :
                        (!string.IsNullOrWhiteSpace(Form1.currentLoad.Load.LoadBrokerEmail)) ? Form1.currentLoad.Load.LoadBrokerEmail :
                        "Enter valid email here";

            if (theFiles.Count > 0)
            {                
                // The folder of the first path containing "Combined_Docs/Combined_Page", matched
                // with forward slashes, receives copies of all the other files. File.Copy without
                // overwrite throws if a file of the same name is already there.
                string combFiles = theFiles.Where(a => a.Contains(@"Combined_Docs/Combined_Page"))
                                            .Select(a => new FileInfo(a).DirectoryName)
                                            .FirstOrDefault();
                if (combFiles != null)
                {
                    theFiles.Where(a => new FileInfo(a).DirectoryName != combFiles)
                            .ToList()
                            .ForEach(a => { File.Copy(a, combFiles + @"/" + new FileInfo(a).Name); });
                    Helper.openItem(combFiles);
                }
            }

            // Sends from the carrier's company address to the single chosen recipient, with empty
            // cc and bcc lists and every file in theFiles attached.
            emailDataFunction tempEmail = new emailDataFunction(Helper.carrier.Item4.compEmail,
                                                                new List<string> { emailTo },
                                                                new List<string> { },
                                                                new List<string> { },
                                                                subjectTentative,
                                                                messageTentative,
                                                                true, theFiles);
        }
        private void btnCloseViewer_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Copies the screen pixels at the control's client origin, so anything drawn on top of the
        /// form at that moment is captured too.
        /// </summary>
        private static Bitmap DrawControlToBitmap(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            var graphics = Graphics.FromImage(bitmap);
            var screenPoint = control.RectangleToScreen(control.ClientRectangle).Location;
            var bmpPoint = Point.Empty;
            graphics.CopyFromScreen(screenPoint, bmpPoint, control.Size);
            return bitmap;
        }

        /// <summary>
        /// Disposes the designer container, which owns timerViewDocs, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. pdfViewerControlViewer starts small and is resized by the constructor,
        /// and webBrowser1 stays hidden. The timer gets only its Tick handler and keeps the default
        /// interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings1 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(viewDocs));
            Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.cmbDocSelector = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pdfViewer1 = new PdfViewerNet.PdfViewer();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEmailDocuments = new System.Windows.Forms.Button();
            this.btnDeleteSelectedDocument = new System.Windows.Forms.Button();
            this.timerViewDocs = new System.Windows.Forms.Timer(this.components);
            this.btnCloseViewer = new System.Windows.Forms.Button();
            this.lblDocSize = new System.Windows.Forms.Label();
            this.btnSignRateCon = new System.Windows.Forms.Button();
            this.pdfViewerControlViewer = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.webBrowser1.Location = new System.Drawing.Point(118, 779);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(168, 60);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Visible = false;
            // 
            // cmbDocSelector
            // 
            this.cmbDocSelector.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDocSelector.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbDocSelector.FormattingEnabled = true;
            this.cmbDocSelector.Location = new System.Drawing.Point(342, 816);
            this.cmbDocSelector.Name = "cmbDocSelector";
            this.cmbDocSelector.Size = new System.Drawing.Size(355, 25);
            this.cmbDocSelector.TabIndex = 1;
            this.cmbDocSelector.SelectedIndexChanged += new System.EventHandler(this.cmbDocSelector_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(188, 808);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 42);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Document \r\nTo View  ==>>";
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.AllowDrop = true;
            this.pdfViewer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pdfViewer1.AutoPageSize = false;
            this.pdfViewer1.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pdfViewer1.BorderColor = System.Drawing.Color.FromArgb(203, 203, 203);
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
            this.pdfViewer1.Location = new System.Drawing.Point(12, 37);
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.OverridePrinterResolution = false;
            this.pdfViewer1.PrinterResolution = null;
            this.pdfViewer1.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.ShrinkToMargins;
            this.pdfViewer1.SelectionColor = System.Drawing.Color.FromArgb(80, 0, 125, 125);
            this.pdfViewer1.SelectionDisabled = false;
            this.pdfViewer1.ShowBookmarks = false;
            this.pdfViewer1.Size = new System.Drawing.Size(694, 770);
            this.pdfViewer1.SupressErrorMessageInPrint = false;
            this.pdfViewer1.TabIndex = 3;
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
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI Black", 14F);
            this.label2.Location = new System.Drawing.Point(20, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(670, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "Document Title";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEmailDocuments
            // 
            this.btnEmailDocuments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnEmailDocuments.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnEmailDocuments.Location = new System.Drawing.Point(12, 813);
            this.btnEmailDocuments.Name = "btnEmailDocuments";
            this.btnEmailDocuments.Size = new System.Drawing.Size(168, 30);
            this.btnEmailDocuments.TabIndex = 5;
            this.btnEmailDocuments.Text = "Email Load Documents";
            this.btnEmailDocuments.UseVisualStyleBackColor = true;
            this.btnEmailDocuments.Click += new System.EventHandler(this.btnEmailDocuments_Click);
            // 
            // btnDeleteSelectedDocument
            // 
            this.btnDeleteSelectedDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDeleteSelectedDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnDeleteSelectedDocument.Location = new System.Drawing.Point(342, 856);
            this.btnDeleteSelectedDocument.Name = "btnDeleteSelectedDocument";
            this.btnDeleteSelectedDocument.Size = new System.Drawing.Size(248, 30);
            this.btnDeleteSelectedDocument.TabIndex = 6;
            this.btnDeleteSelectedDocument.Text = "Delete Selected Document";
            this.btnDeleteSelectedDocument.UseVisualStyleBackColor = true;
            this.btnDeleteSelectedDocument.Click += new System.EventHandler(this.btnDeleteSelectedDocument_Click);
            // 
            // timerViewDocs
            // 
            this.timerViewDocs.Tick += new System.EventHandler(this.timerViewDocs_Tick);
            // 
            // btnCloseViewer
            // 
            this.btnCloseViewer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCloseViewer.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnCloseViewer.Location = new System.Drawing.Point(596, 856);
            this.btnCloseViewer.Name = "btnCloseViewer";
            this.btnCloseViewer.Size = new System.Drawing.Size(101, 30);
            this.btnCloseViewer.TabIndex = 6;
            this.btnCloseViewer.Text = "Close Viewer";
            this.btnCloseViewer.UseVisualStyleBackColor = true;
            this.btnCloseViewer.Click += new System.EventHandler(this.btnCloseViewer_Click);
            // 
            // lblDocSize
            // 
            this.lblDocSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblDocSize.AutoSize = true;
            this.lblDocSize.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDocSize.Location = new System.Drawing.Point(21, 866);
            this.lblDocSize.Name = "lblDocSize";
            this.lblDocSize.Size = new System.Drawing.Size(38, 19);
            this.lblDocSize.TabIndex = 7;
            this.lblDocSize.Text = "0 KB";
            this.lblDocSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSignRateCon
            // 
            this.btnSignRateCon.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSignRateCon.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnSignRateCon.Location = new System.Drawing.Point(173, 855);
            this.btnSignRateCon.Name = "btnSignRateCon";
            this.btnSignRateCon.Size = new System.Drawing.Size(163, 30);
            this.btnSignRateCon.TabIndex = 6;
            this.btnSignRateCon.Text = "Sign Rate Con";
            this.btnSignRateCon.UseVisualStyleBackColor = true;
            this.btnSignRateCon.Visible = false;
            this.btnSignRateCon.Click += new System.EventHandler(this.btnSignRateCon_Click);
            // 
            // pdfViewerControlViewer
            // 
            this.pdfViewerControlViewer.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            this.pdfViewerControlViewer.EnableContextMenu = true;
            this.pdfViewerControlViewer.EnableNotificationBar = true;
            this.pdfViewerControlViewer.HorizontalScrollOffset = 0;
            this.pdfViewerControlViewer.IsBookmarkEnabled = true;
            this.pdfViewerControlViewer.IsTextSearchEnabled = true;
            this.pdfViewerControlViewer.IsTextSelectionEnabled = true;
            this.pdfViewerControlViewer.Location = new System.Drawing.Point(318, 287);
            messageBoxSettings1.EnableNotification = true;
            this.pdfViewerControlViewer.MessageBoxSettings = messageBoxSettings1;
            this.pdfViewerControlViewer.MinimumZoomPercentage = 50;
            this.pdfViewerControlViewer.Name = "pdfViewerControlViewer";
            this.pdfViewerControlViewer.PageBorderThickness = 1;
            pdfViewerPrinterSettings1.Copies = 1;
            pdfViewerPrinterSettings1.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
            pdfViewerPrinterSettings1.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
            pdfViewerPrinterSettings1.PrintLocation = (System.Drawing.PointF)resources.GetObject("pdfViewerPrinterSettings1.PrintLocation");
            pdfViewerPrinterSettings1.ShowPrintStatusDialog = true;
            this.pdfViewerControlViewer.PrinterSettings = pdfViewerPrinterSettings1;
            this.pdfViewerControlViewer.ReferencePath = null;
            this.pdfViewerControlViewer.ScrollDisplacementValue = 0;
            this.pdfViewerControlViewer.ShowHorizontalScrollBar = true;
            this.pdfViewerControlViewer.ShowToolBar = true;
            this.pdfViewerControlViewer.ShowVerticalScrollBar = true;
            this.pdfViewerControlViewer.Size = new System.Drawing.Size(44, 49);
            this.pdfViewerControlViewer.SpaceBetweenPages = 8;
            this.pdfViewerControlViewer.TabIndex = 8;
            this.pdfViewerControlViewer.Text = "pdfViewerControl1";
            textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(127, 255, 171, 64);
            textSearchSettings1.HighlightAllInstance = true;
            textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(127, 254, 255, 0);
            this.pdfViewerControlViewer.TextSearchSettings = textSearchSettings1;
            this.pdfViewerControlViewer.VerticalScrollOffset = 0;
            this.pdfViewerControlViewer.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            this.pdfViewerControlViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // viewDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 898);
            this.Controls.Add(this.pdfViewerControlViewer);
            this.Controls.Add(this.lblDocSize);
            this.Controls.Add(this.btnCloseViewer);
            this.Controls.Add(this.btnSignRateCon);
            this.Controls.Add(this.btnDeleteSelectedDocument);
            this.Controls.Add(this.btnEmailDocuments);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pdfViewer1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDocSelector);
            this.Controls.Add(this.webBrowser1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "viewDocs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Documents";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One combo item. The property names must match the DisplayMember and ValueMember strings
        /// used in every binding, namely "doc_display" and "doc_full_path".
        /// </summary>
        public class docsToView 
        {
            public string doc_full_path { get; set; }
            public string doc_display { get; set; }
        }
    }
}
