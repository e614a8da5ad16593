/*
 * Shows one PDF in a window and lets the user email, delete, split, re-title, rename, save or sign
 * it. The constructor loads the file named by Helper.viewDocPath into the Syncfusion viewer, or a
 * template when that file is missing. Load then reads the Helper flags and the shared
 * document_display_setup to fill the labels and drop-down titles and to decide which controls
 * show. From then on, the labels holding the path, department and id number are the state that
 * every button handler reads. A 25 ms timer keeps the title label, sign button and flashing cues
 * in step with the combo box, and reloads the viewer when UPDATE_DOC_DISPLAY is raised. Saving and
 * renaming act on the file server first and write the tblTestDocs row afterwards, and FormClosing
 * resets the Helper flags so the next opening starts with the selection and rename controls
 * hidden.
 */
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using static ELNEBEX.BusinessLogic.formats.ManageDocuments;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using PdfViewerNet;
using ELNEBEX.BusinessLogic.emails;

namespace ELNEBEX.UI
{
    public partial class displayDocuments : Form
    {
        #region Declaration
        /// <summary>
        /// Public static request flag: when it is true, the next timer tick sets it back to false
        /// and reloads the viewer from Helper.viewDocPath.
        /// </summary>
        public static bool UPDATE_DOC_DISPLAY = false;
        /// <summary>
        /// Static so the static getNewDoc overload can fall back to it when no viewer is passed;
        /// Load disposes this control after copying its size and location onto the Syncfusion
        /// viewer.
        /// </summary>
        public static PdfViewer pdfViewerDisplay;
        /// <summary>
        /// Phase value handed to and returned by time.controlFlasher on each tick; the timer feeds
        /// it from both title combo boxes.
        /// </summary>
        private double saveDocumentTitleFlasher = 0;
        /// <summary>
        /// Flash phase for the save buttons; it is shared by the plain save button and the rename
        /// button in the same way as the title phase.
        /// </summary>
        private double saveDocumentSaveFlasher = 0;
        /// <summary>
        /// Builds the controls, creates and places the PdfViewerNet viewer, loads the first
        /// document into the Syncfusion viewer, starts the timer and records this window in
        /// Helper.appWindowsOpen.
        /// </summary>
        public displayDocuments()
        {
            InitializeComponent();

            // Clears the title and id-number labels before Load fills them from the shared setup.
            lblDocumentTitle.Text = lblDisplaySaveDocumentLoadNumber.Text = "";
            
            // The viewer is given the same location as the Syncfusion control with a slightly
            // taller size, so Load can copy its geometry onto the Syncfusion viewer before
            // disposing it.
            pdfViewerDisplay = new PdfViewer();
            pdfViewerDisplay.AllowDrop = true;
            pdfViewerDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewerDisplay.AutoPageSize = false;
            pdfViewerDisplay.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            pdfViewerDisplay.BorderColor = System.Drawing.Color.FromArgb(203, 203, 203);
            pdfViewerDisplay.ContextMenuDisabled = false;
            pdfViewerDisplay.DisableParentShortcuts = true;
            pdfViewerDisplay.DisablePdfViewerShortcuts = false;
            pdfViewerDisplay.DisablePrinting = false;
            pdfViewerDisplay.ImageSelectionDisabled = false;
            pdfViewerDisplay.InitialOpenDirectory = null;
            pdfViewerDisplay.InitialOpenFileName = null;
            pdfViewerDisplay.IsCalledFromWPF = false;
            pdfViewerDisplay.IsPrintAutoRotate = false;
            pdfViewerDisplay.IsPrintContentCentered = true;
            pdfViewerDisplay.IsToolbarVisible = true;
            pdfViewerDisplay.Location = new System.Drawing.Point(12, 12);
            pdfViewerDisplay.Name = "pdfViewerDisplay";
            pdfViewerDisplay.OverridePrinterResolution = false;
            pdfViewerDisplay.PrinterResolution = null;
            pdfViewerDisplay.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.Fitted;
            pdfViewerDisplay.SelectionColor = System.Drawing.Color.FromArgb(80, 0, 125, 125);
            pdfViewerDisplay.SelectionDisabled = false;
            pdfViewerDisplay.ShowBookmarks = false;
            pdfViewerDisplay.Size = new System.Drawing.Size(789, 655);
            pdfViewerDisplay.SupressErrorMessageInPrint = false;
            pdfViewerDisplay.TabIndex = 0;
            pdfViewerDisplay.TextSelectionDisabled = false;
            pdfViewerDisplay.ToolbarBackgroundColor = System.Drawing.Color.WhiteSmoke;
            pdfViewerDisplay.ToolbarBookmarkVisible = true;
            pdfViewerDisplay.ToolbarDocumentInfoVisible = true;
            pdfViewerDisplay.ToolbarEmailVisible = true;
            pdfViewerDisplay.ToolbarOpenVisible = true;
            pdfViewerDisplay.ToolbarPageViewTypeVisible = true;
            pdfViewerDisplay.ToolbarPageVisible = true;
            pdfViewerDisplay.ToolbarPrintVisible = true;
            pdfViewerDisplay.ToolbarRotateVisible = true;
            pdfViewerDisplay.ToolbarSaveVisible = true;
            pdfViewerDisplay.ToolbarSearchVisible = true;
            pdfViewerDisplay.ToolbarTooltipVisible = false;
            pdfViewerDisplay.ToolbarVisitedPagesVisible = true;
            pdfViewerDisplay.ToolbarZoomVisible = true;
            pdfViewerDisplay.ViewType = PdfViewerNet.PageViewType.FitV;
            pdfViewerDisplay.Watermark = null;
            pdfViewerDisplay.ZoomValue = 100F;
            Controls.Add(pdfViewerDisplay);

            // Fallback PDF kept in the TEMPLATES department folder under Helper.doc_Destination;
            // it is shown whenever Helper.viewDocPath does not point to an existing file.
            string defaultFileToOpen = Helper.doc_Destination + "/" + Dept.TEMPLATES + "/" + "20210115_NoDocumentToView.pdf";
            string fileToOpen = defaultFileToOpen;
            // The requested document replaces the fallback only when it is present on disk; it is
            // not downloaded here.
            if (File.Exists(Helper.viewDocPath))
            {
                fileToOpen = Helper.viewDocPath;
            }
            // If the fallback is absent locally, it is fetched into Helper.doc_Destination for the
            // current carrier. Any failure is swallowed, so the Load call below may still find
            // nothing.
            if (!File.Exists(defaultFileToOpen))
            {
                try
                {
                    ftp_Download_Doc download = new ftp_Download_Doc(@"20210115_NoDocumentToView.pdf", Dept.TEMPLATES, Helper.carrier.Item1, Helper.doc_Destination, "no", "");
                }
                catch
                {

                }
            }

            // The Syncfusion viewer gets the file; any load error is ignored, leaving the viewer
            // empty rather than stopping the form from opening.
            try
            {
                pdfViewerControlViewer.Load(fileToOpen);
            }
            catch
            {

            }

            // This only recolours the PdfViewerNet control, which Load later disposes.
            pdfViewerDisplay.BackgroundColor = appColors.lightLightGray;
            // Starts the 25 ms tick that drives the title label, the flashers and the
            // UPDATE_DOC_DISPLAY reload.
            timerDocs.Start();
            // Records the handle, name and open time of this window in the app-wide list.
            Helper.appWindowsOpen.Add(new AppWindowsOpen
            {
                windowID = Handle,
                windowName = Name,
                timeOpened = DateTime.Now
            });
            TopMost = true;


        }
        #endregion

        /// <summary>
        /// Doubles every backslash and single quote so a value can sit inside a quoted literal in
        /// the hand-built SQL below, and turns null into an empty string. Example: O'Neil\A becomes
        /// O''Neil\\A.
        /// </summary>
        private static string sqlSafe(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Runs after the constructor. It reads Helper and the shared document_display_setup to
        /// decide what is shown and where the window sits, styles the controls, computes the size
        /// label, applies settlement overrides, switches from the PdfViewerNet viewer to the
        /// Syncfusion viewer, and preselects a title.
        /// </summary>
        private void displayDocuments_Load(object sender, EventArgs e)
        {
            lblDisplayDeptName.Text = lblDocumentTitle.Text = "";
            // Repeats the clearing with the id-number label included, so all three labels start
            // empty before the branches below fill them.
            lblDisplayDeptName.Text = lblDisplaySaveDocumentLoadNumber.Text = lblDocumentTitle.Text = "";

            // Helper.showDocDeleteButton is a string; only "no" in any letter case hides the
            // button, and every other value, including empty, shows it.
            if (Helper.showDocDeleteButton.ToLower() == "no")
            {
                btnDisplayDeleteDocument.Visible = false;
            }
            else
            {
                btnDisplayDeleteDocument.Visible = true;
            }

            // The same rule applies to the title selection group: only a case-insensitive "no"
            // hides it. FormClosing sets this flag back to "No".
            if (Helper.showDocSelectionControls.ToLower() == "no")
            {
                groupBoxDisplay.Visible = false;
            }
            else
            {
                groupBoxDisplay.Visible = true;
            }   
            
            
            // When the rename group is wanted, it is moved onto the selection group's location, so
            // the two group boxes overlap at the bottom of the form.
            if (Helper.showDocRenameControls)
            {
                groupBoxNewTitle.Location = groupBoxDisplay.Location;
                groupBoxNewTitle.Visible = true;  
            }
            else
            {
                groupBoxNewTitle.Visible = false;
            }

            // These hidden labels keep the department and full path that the email, delete, split
            // and save handlers read later.
            lblDisplayDoc_Dept.Text = Helper.viewDocDept;
            lblDisplayDoc_Path.Text = Helper.viewDocPath;

            // With no id number in the shared setup, the load number comes from
            // Helper.loadNumberKeeper and both combo boxes keep their designer items (BOL,
            // Confirmation, Lumper, TONU). Otherwise the setup's id, department name and drop-down
            // options replace them.
            if (String.IsNullOrWhiteSpace(document_display_setup.id_number))
            {
                lblDisplaySaveDocumentLoadNumber.Text = Helper.loadNumberKeeper;
            }
            else
            {
                lblDisplaySaveDocumentLoadNumber.Text = document_display_setup.id_number;
                lblDisplayDeptName.Text = document_display_setup.deptName;
                cmbDisplaySaveDocument.Items.Clear();
                cmbDisplaySaveDocument.Items.AddRange(document_display_setup.dropDownOptions.ToArray());

                cmbDisplaySaveDocumentNew.Items.Clear();
                cmbDisplaySaveDocumentNew.Items.AddRange(document_display_setup.dropDownOptions.ToArray());
            }
            // docTitle is read inside try/catch, so an error leaves the title label empty.
            try
            {
                lblDocumentTitle.Text = document_display_setup.docTitle;
            }
            catch
            {

            }

            // Height follows the main form's height minus 40 and the window is pinned 10 px from
            // the top. Horizontally, it either sits just right of the rate-con window or is
            // right-aligned against the main form. Example: formWidth 1920, Width 829, extra 0
            // gives Left = 1920 - 829 - 30 - 0 = 1061.
            this.MinimumSize = new Size(829, 782);
            this.Height = Helper.formHeight - 40;
            this.Top = 10;
            if (Helper.newRateConLocation.ToLower() == "yes")
            {
                this.Left = Helper.rateConLeft + Helper.rateConWidth;
            } 
            else
            {
                this.Left = Helper.formWidth - this.Width - 30 - Helper.formExtraLeftDocDisplay;
            }


            List<Button> buttons = new List<Button>
            {
                btnDisplayEmailDocument,
                btnDisplayDeleteDocument,
                btnDisplayExit,
                btnSignRateCon,
                btnDisplayGetNewDocument,
                btnDisplaySaveDocument,
                btnDisplaySaveDocumentNew
            };

            List<Control> comboBoxes = new List<Control>()
            {
                cmbDisplaySaveDocument,
                cmbDisplaySaveDocumentNew
            };

            foreach (Button btn in buttons)
            {
                format.controlBackColorAndForeColor(btn, appColors.lightNavy2, appColors.lightLightGrayText);
            }

            foreach(Control cbo in comboBoxes)
            {
                format.controlBackColorAndForeColor(cbo, appColors.inputs_BackColor, System.Drawing.Color.Black);
            }


            groupBoxDisplay.BackColor = appColors.lightLightGray;
            groupBoxNewTitle.BackColor = System.Drawing.Color.Yellow;

            this.BackColor = appColors.lightNavy2;


            // The size shown is whole kilobytes, because the long division by 1024 drops the
            // remainder before the value becomes a double. From 1000 KB upward it is shown in MB.
            // Example: 1,536,000 bytes gives 1500 KB, and 1500 / 1024 rounds to 1.46 MB.
            string docSize = "0 KB";
            if (File.Exists(lblDisplayDoc_Path.Text))
            {
                double size = new FileInfo(lblDisplayDoc_Path.Text).Length / 1024;
                if (size >= 1000)
                {
                    docSize = String.Format("{0} MB", Math.Round(size / 1024, 2));
                }
                else
                {
                    docSize = String.Format("{0} KB", Math.Round(size, 2));
                }
            }
            lblDocSize.Text = docSize;
            // Gives the size label the colours the button loop above set on the email button, so
            // it looks like part of the button row.
            lblDocSize.BackColor = btnDisplayEmailDocument.BackColor;
            lblDocSize.ForeColor = btnDisplayEmailDocument.ForeColor;


            labelDocExpiryDate.ForeColor = appColors.lightLightGrayText;
            // The expiry picker is hidden by the designer, but its value still defaults to three
            // years from today and is stored as Doc_Expiry_Date when saving.
            dtpDocExpiryDate.Value = DateTime.Today.AddMonths(36);

            // The settlement override applies only when a settlement tab flag is set and the
            // viewed department is one of the three settlement document departments. If several
            // flags are true, driver wins over dispatcher, and dispatcher over owner.
            List<bool> checkSettlementTabs = new List<bool>();
            checkSettlementTabs.Add(frmSettlementsNew.isDriverSettlement);
            checkSettlementTabs.Add(frmSettlementsNew.isDispatcherSettlement);
            checkSettlementTabs.Add(frmSettlementsNew.isOwnerSettlement);

            List<string> settlementDept = new List<string>
            {
                Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS, Dept.STAFF_DISPATCHER_FINAL_SETTLEMENT_DOCUMENTS, Dept.OWNER_FINAL_SETTLEMENT_DOCUMENTS
            };

            string toDeptSearch = Helper.viewDocDept;
            if (checkSettlementTabs.Contains(true) && settlementDept.Contains(toDeptSearch))
            {
                if (frmSettlementsNew.isDriverSettlement)
                {
                    lblDisplaySaveDocumentLoadNumber.Text = frmSettlementsNew.driver_SelectedForSettlement;
                    lblDocumentTitle.Text = "Driver Settlement";
                }
                else if (frmSettlementsNew.isDispatcherSettlement)
                {
                    lblDisplaySaveDocumentLoadNumber.Text = frmSettlementsNew.dispatcher_SelectedForSettlement;
                    lblDocumentTitle.Text = "Dispatcher Settlement";
                }
                else if (frmSettlementsNew.isOwnerSettlement)
                {
                    lblDisplaySaveDocumentLoadNumber.Text = frmSettlementsNew.owner_SelectedForSettlement;
                    lblDocumentTitle.Text = "Owner Settlement";
                }

            }
            else
            {
                // Outside that case, a driver number left by the settlements summary page labels
                // the document as a Driver Settlement. It is then cleared, so it applies to one
                // opening only.
                if (!String.IsNullOrWhiteSpace(frmSettlementsNew.isDriverNumberSummaryInfoPage))
                {
                    lblDisplaySaveDocumentLoadNumber.Text = frmSettlementsNew.isDriverNumberSummaryInfoPage;
                    lblDocumentTitle.Text = "Driver Settlement";
                    frmSettlementsNew.isDriverNumberSummaryInfoPage = "";
                }
            }

            #region setupViewerPDF
            // Hides the zoom buttons and keeps fit-page and fit-width on the toolbar, then opens
            // pages fitted to width.
            pdfViewerControlViewer.ShowToolBar = true;
            pdfViewerControlViewer.ShowHorizontalScrollBar = false;
            pdfViewerControlViewer.ToolbarSettings.ZoomInButton.IsVisible = false;
            pdfViewerControlViewer.ToolbarSettings.ZoomOutButton.IsVisible = false;
            pdfViewerControlViewer.ToolbarSettings.FitPageButton.IsVisible = true;
            pdfViewerControlViewer.ToolbarSettings.FitWidthButton.IsVisible = true;

            var vSize = pdfViewerControlViewer.ClientSize;
            var htSize = pdfViewerControlViewer.Size;
            

            pdfViewerControlViewer.ZoomMode = ZoomMode.FitWidth;

            // The Syncfusion viewer takes the PdfViewerNet control's geometry and is brought to
            // the front, then anchored on all sides so it grows with the form. After that the
            // PdfViewerNet control is disposed.
            pdfViewerControlViewer.Size = pdfViewerDisplay.Size;
            pdfViewerControlViewer.Location = pdfViewerDisplay.Location;
            pdfViewerControlViewer.BringToFront();

            pdfViewerControlViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewerControlViewer.BackColor = appColors.inputs_BackColor;

            pdfViewerDisplay.Dispose();
            #endregion

            // Helper.selectedOption is preselected only if it is one of the setup's drop-down
            // options. Setting Text raises no SelectedIndexChanged, but the next timer tick copies
            // it into the title label.
            if(!String.IsNullOrWhiteSpace(Helper.selectedOption) && document_display_setup.dropDownOptions.Contains(Helper.selectedOption))
            {
                cmbDisplaySaveDocument.Text = Helper.selectedOption;
            }
        }

        /// <summary>
        /// Static reload for a PdfViewerNet viewer; without an argument it uses pdfViewerDisplay.
        /// If the file exists but does not open, and it lies under Helper.doc_Destination, the
        /// local copy is deleted, downloaded again and reopened. Helper.viewDocPath is set whenever
        /// the file existed.
        /// </summary>
        public static void getNewDoc(string doc_to_show, PdfViewer pdfViewer = null)
        {
            if (pdfViewer == null)
            {
                pdfViewer = pdfViewerDisplay;
            }

            try
            {
                // Any document already open is closed first; an error here, such as nothing being
                // open, is ignored.
                pdfViewer.CloseDocument();
            }
            catch
            {

            }

            

            if (File.Exists(doc_to_show))
            {
                string toDeptSearch = "";
                pdfViewer.OpenDocument(doc_to_show, "", true, true);
                if (!pdfViewer.IsDocumentLoaded)
                {
                    //the following pulls the path and with force attempt to download the missing file
                    if (doc_to_show.Contains(Helper.doc_Destination))
                    {
                        // The department is taken from the first run of four or more digits in the
                        // path once doc_Destination is removed. Example: with destination C:/docs
                        // and path C:/docs/2005/77-A1-BOL.pdf, the remainder /2005/77-A1-BOL.pdf
                        // yields 2005. Without such a run, nothing is downloaded.
                        Match theDeptNum = Regex.Match(doc_to_show.Replace(Helper.doc_Destination, ""), @"[0-9]{4,}");
                        if (theDeptNum.Success)
                        {
                            toDeptSearch = theDeptNum.Value;
                            // The unreadable local copy is removed before the download so the
                            // fresh file can take its place; download and reopen errors are both
                            // swallowed.
                            makeEdits.deleteDocuments(doc_to_show);
                            try
                            {
                                ftp_Download_Doc download = new ftp_Download_Doc(new FileInfo(doc_to_show).Name, toDeptSearch);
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
                }
                Helper.viewDocPath = doc_to_show;
            }
        }

        /// <summary>
        /// Overload for the Syncfusion viewer: it does nothing when no viewer is given, otherwise
        /// unloads the current document and loads the file if it exists. Unlike the static
        /// overload, it makes no repair attempt. The timer tick calls it for UPDATE_DOC_DISPLAY.
        /// </summary>
        private void getNewDoc(string doc_to_show, PdfViewerControl pdfViewer = null, bool UseThisOne = false)
        {
            if (pdfViewer == null)
            {
                return;
            }

            try
            {
                pdfViewer.Unload();
            }
            catch
            {

            }



            if (File.Exists(doc_to_show))
            {
                string toDeptSearch = "";
                pdfViewer.Load(doc_to_show);


                bool loadedDoc = pdfViewer.IsDocumentLoaded;
                // Recorded only when the file existed, so a missing path leaves Helper.viewDocPath
                // unchanged and the viewer empty.
                Helper.viewDocPath = doc_to_show;
            }
        }

        /// <summary>
        /// Makes sure a path is present on disk before a viewer loads it. If the file is missing
        /// and lies under doc_Destination, the department digits are taken as in the viewer
        /// overload and the file is downloaded. The same path string is returned either way.
        /// </summary>
        public static string getNewDoc(string doc_to_show)
        {
            if (!File.Exists(doc_to_show))
            {
                string toDeptSearch = "";
                //the following pulls the path and with force attempt to download the missing file
                if (doc_to_show.Contains(Helper.doc_Destination))
                {
                    Match theDeptNum = Regex.Match(doc_to_show.Replace(Helper.doc_Destination, ""), @"[0-9]{4,}");
                    if (theDeptNum.Success)
                    {
                        toDeptSearch = theDeptNum.Value;
                        makeEdits.deleteDocuments(doc_to_show);
                        try
                        {
                            ftp_Download_Doc download = new ftp_Download_Doc(new FileInfo(doc_to_show).Name, toDeptSearch);
                        }
                        catch
                        {

                        }
                    }
                }
                // Helper.viewDocPath is updated only in the missing-file branch; an existing file
                // leaves it as it was.
                Helper.viewDocPath = doc_to_show;
            }

            return doc_to_show;
        }

        /// <summary>
        /// Sends the shown PDF as an attachment. Settlement titles get an Accounts sender, a
        /// recipient looked up by id number and a greeting plus statement text. Anything else goes
        /// out with placeholder sender and receiver values.
        /// </summary>
        private void btnDisplayEmailDocument_Click(object sender, EventArgs e)
        {
            string fileName = (new FileInfo(lblDisplayDoc_Path.Text)).Name;
            // True when any statement document row's Doc_Name contains this file's name, ignoring
            // case. For drivers, this picks the "finalized" wording instead of the "please review"
            // wording.
            bool checkIfStatementExists = Helper.master_StatementDocuments.AsEnumerable().Where(a => a["Doc_Name"].ToString().ToLower().Contains(fileName.ToLower())).Count() > 0;

            string sendFrom = "Enter a Valid Email";
            List<string> receivers = new List<string> { "EnterAValidEmailHere" };
            List<string> receiversCC = new List<string> { };
            List<string> receiversBCC = new List<string> { };
            string emlSubject = "Document Submission";
            string emlBody = "Document attached";
            string workWithSmallerTitle = lblDocumentTitle.Text;
            List<string> emlAttachments = new List<string>() { lblDisplayDoc_Path.Text };

            List<string> stateTitle = new List<string>();
            stateTitle.Add("Driver Settlement");
            stateTitle.Add("Dispatcher Settlement");
            stateTitle.Add("Owner Settlement");

            // Only these three exact titles, set by Load or the settlement tabs, switch to the
            // settlement email.
            if (stateTitle.Contains(workWithSmallerTitle))
            {
                string id_number = lblDisplaySaveDocumentLoadNumber.Text;
                string idNumberColumn = "";
                string idNumberName = "";
                string firstName = "";
                string emailAccount = "";
                string emailColumn = "";
                string emlBodyAppend = "";

                string emlBody_Review_Statement = "Please review the attached settlement statement and, if there are some errors or ommissions, give us your feedback within the next 24 hours.\n\nThank you.\n\n";
                string emlBody_Final_Statement = "Attached, is the finalized settlement statement for your records.\n\nThank you.\n\n";

                sendFrom = company.getDepartmentEmail("Accounts");

                if (workWithSmallerTitle == "Driver Settlement")
                {
                    string driverNumberColumn = "DriverNumber";
                    string driverFirstNameColumn = "FirstName";

                    emailColumn = "EmailAddress";
                    idNumberColumn = driverNumberColumn;
                    firstName = driverFirstNameColumn;

                    // The first matching driver with a non-null email address supplies the
                    // greeting name and the single receiver. With no match, the placeholder
                    // receiver stays and the body has no greeting.
                    DataRow[] driverRow = Helper.master_Drivers.Select($@"{idNumberColumn} = '{id_number}' AND NOT {emailColumn} IS NULL");
                   
                    if(driverRow.Count() > 0)
                    {
                        idNumberName = driverRow[0][firstName].ToString();
                        emailAccount = driverRow[0][emailColumn].ToString();
                        receivers = new List<string>() { emailAccount };

                        emlBodyAppend = $"{idNumberName},\n\n";
                    }

                    if (checkIfStatementExists)
                    {
                        emlBodyAppend += emlBody_Final_Statement;
                    }
                    else
                    {
                        emlBodyAppend += emlBody_Review_Statement;
                    }

                    emlSubject = "Settlement Statement";
                }
                else if (workWithSmallerTitle == "Dispatcher Settlement")
                {
                    string dispatcherNumberColumn = "sStaffNumber";
                    string dispatcherFirstNameColumn = "sFirstName";

                    emailColumn = "sEmailAddress";
                    idNumberColumn = dispatcherNumberColumn;
                    firstName = dispatcherFirstNameColumn;

                    // Dispatchers and owners are looked up in their own tables through the same
                    // staff-style column names. They always get the review wording, whatever
                    // checkIfStatementExists says.
                    DataRow[] dispatcherRow = Helper.master_Dispatchers.Select($@"{idNumberColumn} = '{id_number}' AND NOT {emailColumn} IS NULL");
                    if (dispatcherRow.Count() > 0)
                    {
                        idNumberName = dispatcherRow[0][firstName].ToString();
                        emailAccount = dispatcherRow[0][emailColumn].ToString();
                        receivers = new List<string>() { emailAccount };
                        emlBodyAppend = $"{idNumberName},\n\n";
                    }

                    emlBodyAppend += emlBody_Review_Statement;
                    emlSubject = "Settlement Statement";
                }
                else if (workWithSmallerTitle == "Owner Settlement")
                {
                    string ownerNumberColumn = "sStaffNumber";
                    string ownerFirstNameColumn = "sFirstName";

                    emailColumn = "sEmailAddress";
                    idNumberColumn = ownerNumberColumn;
                    firstName = ownerFirstNameColumn;

                    DataRow[] ownerRow = Helper.master_Owners.Select($@"{idNumberColumn} = '{id_number}' AND NOT {emailColumn} IS NULL");
                    if (ownerRow.Count() > 0)
                    {
                        idNumberName = ownerRow[0][firstName].ToString();
                        emailAccount = ownerRow[0][emailColumn].ToString();
                        receivers = new List<string>() { emailAccount };
                        emlBodyAppend = $"{idNumberName},\n\n";
                    }

                    emlBodyAppend += emlBody_Review_Statement;
                    emlSubject = "Settlement Statement";
                }

                #region emlBody
                // In the settlement branches, the statement text is always appended, so the
                // default body is replaced there even when no recipient row was found.
                if (!String.IsNullOrWhiteSpace(emlBodyAppend))
                {
                    emlBody = emlBodyAppend;
                }
                #endregion
            }

            // The email is built in the completion handler, which is raised on the UI thread. The
            // loop pumps window messages until the worker reports it is no longer busy, so the
            // click returns only after the email object has been created. An empty sender falls
            // back to the carrier's company email.
            BackgroundWorker dispatcher = new BackgroundWorker();
            dispatcher.DoWork += (s, ee) =>
            {
                
            };
            dispatcher.RunWorkerCompleted += (s, ee) =>
            {
                emailDataFunction email = new emailDataFunction(string.IsNullOrWhiteSpace(sendFrom) ? Helper.carrier.Item4.compEmail : sendFrom, receivers, receiversCC, receiversBCC, emlSubject, emlBody, true, emlAttachments);
            };

            dispatcher.RunWorkerAsync();
            while (dispatcher.IsBusy)
            {
                Application.DoEvents();
            }

        }

        /// <summary>
        /// Hands the document to the split form through shared static state (the incoming file and
        /// a documentSplit description built from the labels and the current title list), shows
        /// that form on top and closes this one.
        /// </summary>
        private void btnSplitDocuments_Click(object sender, EventArgs e)
        {
            frmManageDocuments.incomingFile = lblDisplayDoc_Path.Text;

            documentSplit = new toDocumentSplit
            {
                fullFilePath = lblDisplayDoc_Path.Text,
                dept_name = lblDisplayDeptName.Text,
                load_id_number = lblDisplaySaveDocumentLoadNumber.Text,
                title = lblDocumentTitle.Text,
                dept = lblDisplayDoc_Dept.Text,
                fileTitleList = cmbDisplaySaveDocument.Items.Cast<string>().ToList()
            };

            frmManageDocuments docSplit_form = new frmManageDocuments();
            docSplit_form.Show();
            docSplit_form.TopMost = true;
            this.Close();
        }

        /// <summary>
        /// Deletion needs the user to type DELETE exactly, in capitals. frmInputCommands reads its
        /// prompt from the Helper message fields and leaves the typed text in
        /// Helper.msgPlaceHolder, which is compared here.
        /// </summary>
        private void btnDisplayDeleteDocument_Click(object sender, EventArgs e)
        {
            frmInputCommands input = new frmInputCommands();
            string docPath = lblDisplayDoc_Path.Text;
            string docName = new FileInfo(lblDisplayDoc_Path.Text).Name;
            string docDept = lblDisplayDoc_Dept.Text;

            Helper.msgHeader = "Delete This Document";
            Helper.msgInstruction = "To delete this document, type 'DELETE' in caps, below";
            Helper.msgPlaceHolder = "Type 'delete' in caps, here";
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";

            if (input.ShowDialog() == DialogResult.OK)
            {
                if (Helper.msgPlaceHolder.Equals("DELETE"))
                {
                    // The server copy is removed first, then the local file (errors ignored), then
                    // every tblTestDocs row for this carrier whose Doc_Name ends with this file
                    // name, and finally the local document cache entry.
                    ftp_Delete_Doc delete = new ftp_Delete_Doc(docName, docDept);

                    try
                    {
                        System.IO.File.Delete(docPath);
                    }
                    catch
                    {

                    }

                    updateData.updateQRY($@"DELETE FROM tblTestDocs WHERE
                            Doc_MC = '{sqlSafe(Helper.carrier.Item1)}' AND 
                            Doc_Name LIKE '%{sqlSafe(docName)}'");

                    makeEdits.deleteDocuments(docPath);

                }

                // Pumps window messages until the background worker ends. This runs after any OK
                // answer, whether or not the document was deleted.
                BackgroundWorker dispatcher = new BackgroundWorker();
                dispatcher.DoWork += (s, ee) =>
                {
                    
                };
                dispatcher.RunWorkerCompleted += (s, ee) =>
                {

                };

                dispatcher.RunWorkerAsync();
                while (dispatcher.IsBusy)
                {
                    Application.DoEvents();
                }
            }

        }

        /// <summary>
        /// Lets the user pick any file and shows it. Because the chosen file exists, getNewDoc
        /// returns the path untouched and Helper.viewDocPath keeps its old value. The size label
        /// uses the same whole-kilobyte rule as Load.
        /// </summary>
        private void btnDisplayGetNewDocument_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    lblDisplayDoc_Path.Text = openFile.FileName;
                    pdfViewerControlViewer.Load(getNewDoc(openFile.FileName));
                    string docSize = "0 KB";
                    double size = new FileInfo(openFile.FileName).Length / 1024;
                    if (size >= 1000)
                    {
                        docSize = String.Format("{0} MB", Math.Round(size / 1024, 2));
                    }
                    else
                    {
                        docSize = String.Format("{0} KB", Math.Round(size, 2));
                    }
                    lblDocSize.Text = docSize;
                }
            }

        }

        /// <summary>
        /// Uploads the shown file under a new server name and records it. In order: the size limit,
        /// an exact title match, an optional custom title, a typed SAVE confirmation, the upload
        /// with fallback, the database row, and for load documents the load's document flags.
        /// </summary>
        private void btnDisplaySaveDocument_Click(object sender, EventArgs e)
        {
            
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";

            string typedTitle = cmbDisplaySaveDocument.Text;

            string docPath = lblDisplayDoc_Path.Text;
            string docName = (new FileInfo(lblDisplayDoc_Path.Text)).Name;
            string docDept = lblDisplayDoc_Dept.Text;
            string docExpiryDate = dtpDocExpiryDate.Value.ToString("yyyy-MM-dd");

            // Whole megabytes only: both long divisions drop remainders before the comparison.
            // Example: 5,500,000 bytes is 5371 KB, which becomes 5 MB, so a limit of 5 lets it
            // through.
            double fileSize = new FileInfo(docPath).Length / 1024 / 1024;


            if (fileSize > Helper.maxFileSize)
            {
                showAlert.msg_Info($"File is too large ({Math.Round(fileSize, 2)} MB).\n Please reduce the size to below {Helper.maxFileSize} MB before saving", "FILE IS TOO LARGE - NOT SAVED");
                return;
            }

            // The title must equal a drop-down item exactly, with case and spacing matching. Typed
            // text that differs in any way stops the save.
            double matchingItems = 0;
            foreach (object item in cmbDisplaySaveDocument.Items)
            {
                if (item.ToString().Equals(cmbDisplaySaveDocument.Text, StringComparison.Ordinal))
                {
                    matchingItems = matchingItems + 1;
                }
            }
            if (matchingItems == 0)
            {
                showAlert.msg_Info("Please make a valid selection from the dropdown list before you proceed.", "VALID DOCUMENT TITLE REQUIRED");
                return;
            }

            // "Other" in any case asks for a free title. If the dialog is cancelled or left blank,
            // the title stays "Other".
            if (typedTitle.ToLower() == "other")
            {
                Helper.msgHeader = $"Enter Document Title Or Name";
                Helper.msgInstruction = $"Enter document title or name, below - (example State ID)";
                Helper.msgPlaceHolder = $@"Enter document title or name, here";
                Helper.msgPlaceHolderNewValue = "";
                Helper.msgPlaceHolderNewHeader = "";

                frmInputCommands input = new frmInputCommands();
                if (input.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrWhiteSpace(Helper.msgPlaceHolder))
                    {
                        typedTitle = Helper.msgPlaceHolder;
                    }
                }
            }

            frmInputCommands input2 = new frmInputCommands();
            Helper.msgHeader = "Save This Document";
            Helper.msgInstruction = "To save this document, type 'SAVE' in caps, below";
            Helper.msgPlaceHolder = "Type 'save' in caps, here";

            string userName = time.getUserName();
            // The dialog result is ignored; only the text left in Helper.msgPlaceHolder decides.
            // It must be exactly SAVE in capitals, otherwise nothing happens and no message is
            // shown.
            input2.ShowDialog();

            if (Helper.msgPlaceHolder.Equals("SAVE"))
            {

                string carrierNum = Helper.carrier.Item1;
                DateTime loadDate = DateTime.Now;
                string serverTitle = typedTitle;
                string loadNumber = lblDisplaySaveDocumentLoadNumber.Text;
                string otherIDNumber = "";
                // Ticks make the name unique per save. Example: ticks 638000000000000000, load L5
                // and title BOL give 638000000000000000-L5-BOL.pdf.
                string serverFileName = loadDate.Ticks.ToString() + "-" + loadNumber + "-" + serverTitle + ".pdf";
                string dboperationTime = loadDate.ToString("yyyy-MM-dd HH:mm:ss");

                showAlert.getProcessingCounter($@"Saving {serverTitle}", $@"Please wait...", 50);

                try
                {

                    string statementNumber = "";
                    string settlementChecksDriverNumber = "";
                    string compashareDriverNumber = "";

                    if (docDept == Dept.LOAD_DOCUMENTS)
                    {
                        serverFileName = loadDate.Ticks.ToString() + "-" + loadNumber + "-" + serverTitle + ".pdf";

                        // For an Invoice in load documents, otherIDNumber is still empty at this
                        // point, so the name has an empty middle part, as in ticks--Invoice.pdf.
                        if (serverTitle == "Invoice")
                        {
                            serverFileName = loadDate.Ticks.ToString() + "-" + otherIDNumber + "-" + serverTitle + ".pdf";
                        }

                    }
                    else
                    {
                        // Outside load documents, the shown id is stored as OtherIDNumber and
                        // LoadNumber is left empty. The server name built above still contains the
                        // id.
                        otherIDNumber = loadNumber;
                        loadNumber = "";
                    }

                    // The queued upload is tried first. The direct save runs only when the queue
                    // reports failure, and if both fail the user is told and the method returns,
                    // with the finally block still running.
                    bool theDocIsUploadedCorrectly = DocumentStorageService.QueueLoadDocument(
                        docPath, 
                        serverFileName, 
                        loadNumber, 
                        otherIDNumber,
                        docDept,
                        Helper.carrier.Item1,
                        Helper.doc_Destination);

                    if (!theDocIsUploadedCorrectly)
                    {
                        theDocIsUploadedCorrectly = DocumentStorageService.SaveLoadDocument(
                        docPath,
                        serverFileName,
                        loadNumber,
                        otherIDNumber,
                        typedTitle,
                        docDept, Helper.carrier.Item1, Helper.doc_Destination);
                    }


                    if (!theDocIsUploadedCorrectly)
                    {
                        frmProcessCounter.processingStatement = "";
                        showAlert.msg_Info("The following file did not upload correctly or could not be found on the file server:\n" + serverTitle + "\n\nPlease try to upload/save again.", "MISSING FILE ON FOLDER OR FILE NOT SAVED");
                        return;
                    }

                    ///////////////////////////FINAL UPDATES
                    long insertionId = -1;
                    // The record is written only while the local file still exists, because its
                    // length is needed for Doc_Size. That length is capped at uint.MaxValue so the
                    // conversion cannot overflow.
                    if (File.Exists(docPath))
                    {
                        try
                        {
                            // INSERT IGNORE lets the server skip a row that a unique key would
                            // reject. DocKey joins the main fields with underscores, so an
                            // identical repeated save is skipped rather than raising an error.
                            string sql = @"INSERT IGNORE INTO tblTestDocs (Doc_ID, Doc_Name, Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,Other1,Other2,Other3,submittedBy,dateSubmitted,DocKey,Doc_Expiry_Date) VALUES(NULL, @Doc_Name, @Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title,@Other1,@Other2,@Other3,@submittedBy,@dateSubmitted,CONCAT_WS('_',@Doc_Name,@Doc_Size,@Doc_Date,@LoadNumber,@OtherIDNumber,@Doc_Dept,@Doc_MC,@Doc_Title),@Doc_Expiry_Date)";
                            uint size = Convert.ToUInt32(Math.Min(new FileInfo(docPath).Length, (long)uint.MaxValue));
                            DapperAccess.updateDataWithParamsMySQL(sql, new
                            {
                                Doc_Name = serverFileName,
                                Doc_Size = size,
                                Doc_Date = dboperationTime,
                                LoadNumber = String.IsNullOrWhiteSpace(loadNumber) ? null : loadNumber,
                                OtherIDNumber = String.IsNullOrWhiteSpace(otherIDNumber) ? null : otherIDNumber,
                                Doc_Dept = docDept,
                                Doc_MC = carrierNum,
                                Doc_Title = serverTitle,
                                Other1 = statementNumber,
                                Other2 = settlementChecksDriverNumber,
                                Other3 = compashareDriverNumber,
                                submittedBy = userName,
                                dateSubmitted = loadDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                Doc_Expiry_Date = docExpiryDate
                            });

                            if (docDept == Dept.LOAD_DOCUMENTS)
                            {
                                // Runs after the flag update in the same call. ReadyToInvoice
                                // becomes Yes only when both the Confirmation and BOL flags are
                                // set, and NULL otherwise. Example: saving BOL on a load whose
                                // RateConfirmation is already Confirmation makes it Yes.
                                string sql_loads = "UPDATE tblLoads1 SET ReadyToInvoice = CASE WHEN RateConfirmation = 'Confirmation' AND BOL = 'BOL' THEN 'Yes' ELSE NULL END WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo";

                                string activeDocColumn = "";

                                // Only Confirmation, BOL and Lumper set a flag column. Other
                                // titles just clear is_new and recompute ReadyToInvoice.
                                switch (serverTitle)
                                {
                                    case "Confirmation":
                                        activeDocColumn = "RateConfirmation = 'Confirmation'";
                                        break;

                                    case "BOL":
                                        activeDocColumn = "BOL = 'BOL'";
                                        break;

                                    case "Lumper":
                                        activeDocColumn = "LumperDoc = 'Lumper'";
                                        break;
                                }

                                DapperAccess.updateDataWithParamsMySQL($@"UPDATE tblLoads1 SET is_new = NULL{(!String.IsNullOrWhiteSpace(activeDocColumn) ? "," + activeDocColumn : "")} WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo; " + sql_loads, new
                                {
                                    LoadNumber = loadNumber,
                                    LoadThisCo = carrierNum
                                });
                                // Refreshes the load data so the new document flags show, then the
                                // form closes once the record is saved.
                                Helper.updateLoadsAndClearLoadDisplay();
                            }

                            string uploadResult = $@"ID {insertionId}: Upload Success";
                            this.Close();
                        }
                        catch (Exception ex)
                        {
                            frmProcessCounter.processingStatement = "";
                            showAlert.msg_Info("The following file was uploaded but its record could not be saved:\n" + serverTitle + "\n\n" + ex.Message + "\n\nPlease try to save again.", "DOCUMENT RECORD NOT SAVED");
                            
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Clears the processing overlay whether the save succeeded, failed or returned
                    // early. For non-load departments it also asks the main screens to refresh
                    // their loads.
                    frmProcessCounter.processingStatement = "";

                    if (docDept != Dept.LOAD_DOCUMENTS)
                    {
                        Helper.updateLoadsNow = "Yes";
                    }
                }
            }

        }

        /// <summary>
        /// Renames the shown document on the server by replacing the title part of its name, checks
        /// that the new name exists there, updates its tblTestDocs row and closes the form. The
        /// title check and the "Other" prompt work as in the save handler.
        /// </summary>
        private void btnDisplaySaveDocumentNew_Click(object sender, EventArgs e)
        {
            string typedTitle = cmbDisplaySaveDocumentNew.Text;

            string docPath = lblDisplayDoc_Path.Text;
            string docName = new FileInfo(lblDisplayDoc_Path.Text).Name;
            string docDept = lblDisplayDoc_Dept.Text;

            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";

            double matchingItems = 0;
            foreach (object item in cmbDisplaySaveDocumentNew.Items)
            {
                if (item.ToString().Equals(cmbDisplaySaveDocumentNew.Text, StringComparison.Ordinal))
                {
                    matchingItems = matchingItems + 1;
                }
            }
            if (matchingItems == 0)
            {
                showAlert.msg_Info("Please make a valid selection from the dropdown list before you proceed.", "VALID DOCUMENT TITLE REQUIRED");
                return;
            }

            if (typedTitle.ToLower() == "other")
            {
                Helper.msgHeader = $"Enter Document Title Or Name";
                Helper.msgInstruction = $"Enter document title or name, below - (example State ID)";
                Helper.msgPlaceHolder = $@"Enter document title or name, here";
                frmInputCommands input = new frmInputCommands();
                if (input.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrWhiteSpace(Helper.msgPlaceHolder))
                    {
                        typedTitle = Helper.msgPlaceHolder;
                    }
                }
            }

            string idKey = lblDisplaySaveDocumentLoadNumber.Text;

            // Continues only when the typed confirmation dialog answers Yes for the word RENAME.
            if (showAlert.confirmActionWithResponseData("RENAME", "RENAMING DOCUMENT", "To rename this document, type 'RENAME' in caps, below", "Type 'RENAME' in caps, here", "", "").answer_ == "Yes")
            {
                showAlert.getProcessingCounter($@"Renaming document to {typedTitle}", $@"Please wait...", 50);
                // Everything after the last hyphen is swapped for the new title plus .pdf.
                // Example: 638-L5-BOL.pdf with Lumper gives 638-L5-Lumper.pdf. Replace changes
                // every occurrence of that tail text, and a name with no hyphen is replaced whole.
                string docNameToUse = docName.Replace(docName.Substring(docName.LastIndexOf('-') + 1), typedTitle + ".pdf");

                ftp_MoveRename_Doc move = new ftp_MoveRename_Doc(docName, docNameToUse, docDept, Helper.carrier.Item1);

                // The database is left untouched unless the renamed file can be found on the
                // server afterwards.
                bool docWithNewNameExists = ftp_Save_Doc.CheckIfFileExistsOnServer_Light(docNameToUse, docDept, true);
                if (!docWithNewNameExists)
                {
                    frmProcessCounter.processingStatement = "";
                    showAlert.msg_Info("The following file was not renamed correctly or could not be found on the file server:\n" + typedTitle + "\n\nPlease try to rename/save again.", "MISSING FILE ON FOLDER OR FILE NOT SAVED/RENAMED");
                    return;
                }
                frmProcessCounter.processingStatement = "";
                // The row is matched on carrier, old name, department and the shown id, held in
                // LoadNumber for department 1001 and in OtherIDNumber otherwise, so all four must
                // match the stored row for the title to change.
                updateData.updateQRY($@"UPDATE tblTestDocs SET Doc_Name = '{sqlSafe(docNameToUse)}', Doc_Title = '{sqlSafe(typedTitle)}' WHERE Doc_MC = '{sqlSafe(Helper.carrier.Item1)}' AND Doc_Name = '{sqlSafe(docName)}' AND Doc_Dept = '{sqlSafe(docDept)}' AND {(docDept == Dept.LOAD_DOCUMENTS ? "LoadNumber" : "OtherIDNumber")} = '{sqlSafe(idKey)}'");

                // The worker's completion handler closes this form. Messages are pumped until it
                // is done, so the click handler finishes only after the form has closed.
                BackgroundWorker dispatcher = new BackgroundWorker();
                dispatcher.DoWork += (s, ee) =>
                {

                };
                dispatcher.RunWorkerCompleted += (s, ee) =>
                {
                    this.Close();
                };

                dispatcher.RunWorkerAsync();
                while (dispatcher.IsBusy)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Sets Helper.theRateCon to the shown file, asks readRateCon to sign it, then waits for
        /// theRateCon to change to the signed file's path. It checks every 250 ms for up to 5000 ms
        /// (20 sleeps), blocking the UI thread meanwhile. The path label then takes whatever
        /// theRateCon holds, which is the original path if the time ran out.
        /// </summary>
        private void btnSignRateCon_Click(object sender, EventArgs e)
        {
            string fileLocation = lblDisplayDoc_Path.Text;
            Helper.theRateCon = fileLocation;

            string driverNo = frmRateConReadMessage.driverNum;
            string truckNo = frmRateConReadMessage.truckNum;
            string trailerNo = frmRateConReadMessage.trailerNum;

            if (File.Exists(fileLocation))
            {
                readRateCon.signRateConfirmation(fileLocation, driverNo, truckNo, trailerNo);

                int counter = 0;
                while (fileLocation == Helper.theRateCon && counter < 5000)
                {
                    Thread.Sleep(250);
                    counter = counter + 250;
                }

                lblDisplayDoc_Path.Text = Helper.theRateCon;
            }
        }

        /// <summary>
        /// Clears the labels and replaces the shared document_display_setup with a fresh instance,
        /// so the next opening does not reuse this document's id, department or title list.
        /// </summary>
        private void btnDisplayExit_Click(object sender, EventArgs e)
        {


            lblDocumentTitle.Text = lblDisplayDoc_Path.Text = lblDisplaySaveDocumentLoadNumber.Text = lblDisplayDeptName.Text = "";
            document_display_setup = new documentDisplaySetup();
            this.Close();

        }

        /// <summary>
        /// The user's pick becomes the title label; the timer tick also keeps them in step while
        /// the combo is visible.
        /// </summary>
        private void cmbDisplaySaveDocument_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDocumentTitle.Text = cmbDisplaySaveDocument.Text;
        }

        private void cmbDisplaySaveDocumentNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblDocumentTitle.Text = cmbDisplaySaveDocumentNew.Text;
        }

        /// <summary>
        /// Runs every 25 ms. It closes the form on a global request, hides the selection and delete
        /// controls while a new rate con is processed, shows the sign button only for the exact
        /// title Confirmation, mirrors the title into its label, drives the flashers, and serves
        /// reload requests.
        /// </summary>
        private void timerDocs_Tick(object sender, EventArgs e)
        {
            // After Close, the rest of this tick still runs on the closing form.
            if (frmRateConReadMessage.closeRateConAndBOL_Screens)
            {
                frmRateConReadMessage.isNewRateConBeingProcessed = false;
                this.Close();
            }

            if (frmRateConReadMessage.isNewRateConBeingProcessed)
            {
                if (groupBoxDisplay.Visible)
                {
                    groupBoxDisplay.Visible = false;
                }
                if (btnDisplayDeleteDocument.Visible)
                {
                    btnDisplayDeleteDocument.Visible = false;
                }
            }

            string cmbDisplaySaveDocumentText = cmbDisplaySaveDocument.Text;
            if (cmbDisplaySaveDocumentText == "Confirmation")
            {
                btnSignRateCon.Visible = true;
                btnSignRateCon.BackColor = appColors.lightNavy2;
                btnSignRateCon.ForeColor = appColors.lightLightGrayText;
            }
            else
            {
                btnSignRateCon.Visible = false;
            }

            // Visible is false when the parent group box is hidden, so with selection controls off
            // the title label keeps the settlement or setup title that Load gave it.
            if (cmbDisplaySaveDocument.Visible)
            {
                lblDocumentTitle.Text = cmbDisplaySaveDocumentText;
            }

            // The combo box flashes while its text is blank or not a listed title, and the save
            // button flashes once it is valid. The two groups share the same phase counters.
            if (Helper.showFlashers)
            {
                if (groupBoxDisplay.Visible)
                {
                    if (String.IsNullOrWhiteSpace(cmbDisplaySaveDocument.Text) || !cmbDisplaySaveDocument.Items.Contains(cmbDisplaySaveDocument.Text))
                    {
                        saveDocumentTitleFlasher = time.controlFlasher(cmbDisplaySaveDocument, Helper.showFlasherColor1, Helper.showFlasherColor2, saveDocumentTitleFlasher);
                    }
                    else
                    {
                        cmbDisplaySaveDocument.BackColor = appColors.inputs_BackColor;
                        cmbDisplaySaveDocument.ForeColor = appColors.inputs_ForeColor;
                    }

                    if (string.IsNullOrWhiteSpace(cmbDisplaySaveDocument.Text) || !cmbDisplaySaveDocument.Items.Contains(cmbDisplaySaveDocument.Text))
                    {
                        btnDisplaySaveDocument.BackColor = appColors.lightNavy2;
                        btnDisplaySaveDocument.ForeColor = appColors.lightLightGrayText;
                    }
                    else
                    {
                        saveDocumentSaveFlasher = time.controlFlasher(btnDisplaySaveDocument, Helper.showFlasherColor1, Helper.showFlasherColor2, saveDocumentSaveFlasher);
                    }
                }

                if (groupBoxNewTitle.Visible)
                {
                    if (String.IsNullOrWhiteSpace(cmbDisplaySaveDocumentNew.Text) || !cmbDisplaySaveDocumentNew.Items.Contains(cmbDisplaySaveDocumentNew.Text))
                    {
                        saveDocumentTitleFlasher = time.controlFlasher(cmbDisplaySaveDocumentNew, Helper.showFlasherColor1, Helper.showFlasherColor2, saveDocumentTitleFlasher);
                    }
                    else
                    {
                        cmbDisplaySaveDocumentNew.BackColor = appColors.inputs_BackColor;
                        cmbDisplaySaveDocumentNew.ForeColor = appColors.inputs_ForeColor;
                    }

                    if (string.IsNullOrWhiteSpace(cmbDisplaySaveDocumentNew.Text) || !cmbDisplaySaveDocumentNew.Items.Contains(cmbDisplaySaveDocumentNew.Text))
                    {
                        btnDisplaySaveDocumentNew.BackColor = appColors.lightNavy2;
                        btnDisplaySaveDocumentNew.ForeColor = appColors.lightLightGrayText;
                    }
                    else
                    {
                        saveDocumentSaveFlasher = time.controlFlasher(btnDisplaySaveDocumentNew, Helper.showFlasherColor1, Helper.showFlasherColor2, saveDocumentSaveFlasher);
                    }
                }
            }
            
            // The flag is cleared before reloading, so one request causes only one reload even if
            // the load is slow.
            if (UPDATE_DOC_DISPLAY)
            {
                UPDATE_DOC_DISPLAY = false;
                pdfViewerControlViewer.Unload();
                getNewDoc(Helper.viewDocPath, pdfViewerControlViewer);
            }
        }

        /// <summary>
        /// Resets the shared flags so the next document window starts with the rename group hidden
        /// and the selection group hidden, unless a caller sets them again.
        /// </summary>
        private void displayDocuments_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmRateConReadMessage.BOLJustRead = "";
            Helper.showDocRenameControls = false;
            Helper.showDocSelectionControls = "No";
        }



    }
}
