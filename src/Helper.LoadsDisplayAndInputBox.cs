/*
 * Sets up load grids and other DataGridViews with styling, captions and formats, prepares local
 * document folders and setup files, and shows modal input dialogs. displayLoads and
 * formatDGV_DataGridView both match DataGridView column names against string lists and style or
 * hide each column. setupFolders creates the folder tree that setupFiles downloads into, and
 * setupFiles ends by calling get_logo, which caches the logo path in a shared static. The input
 * boxes build a form in code, show it modally and hand the entered text back through ref
 * parameters, which the get_user_input overloads wrap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace ELNEBEX
{
    public static partial class Helper
    {
        #region  General debugging, display, helper functions
        /// <summary>
        /// Applies the load grid's fixed look and column layout: captions and dollar or percent
        /// formats come from hard-coded name lists, and column order comes from the user's saved
        /// preference. Every failure is swallowed, so a bad column name leaves the grid partly
        /// styled instead of raising an error.
        /// </summary>
        public static void displayLoads(DataGridView loadsGrid, DataTable dtbl = null)
        {
            try
            {
                // A new table is bound before styling. With no table passed, the grid's current
                // binding is restyled, and an unbound grid is left as it is.
                if (dtbl != null) { loadsGrid.DataSource = dtbl; }
                else if (loadsGrid.DataSource == null) return;

                List<DataGridView> DGVList = new List<DataGridView> { loadsGrid };
                int baseWidth = 70;
                // visBaseCaption and visUserCaption pair by index (40 entries each), so entry 11
                // maps Stop1 to "Pick Up" and LoadDispatchPercent maps to "Carrier Fee". Adding a
                // column means adding to both lists at the same position.
                List<string> visBaseCaption = "LoadBroker,LoadNumber,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDate,LoadTime,Stop1,Stop2,Stop3,Stop4,Stop5,Stop6,Stop7,Stop8,Stop9,Stop10,Stop11,Stop12,LoadLastStopDate,LoadLastStopTime,LoadDriver1,LoadDriver2,LoadTruck,LoadTrailer,LoadDispatcher,LoadDispatchFee,LoadMappedMileage,LoadMappedDeadHeadMileage,LoadDispatchPercent,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadFactoredDate,LoadFactoredAmount,deadHeadStartStop,LoadLastStop".Split(',').ToList();
                List<string> visUserCaption = "Broker,Load Number,Amount,Lumper,Detention,TONU,Other,Other Title,Load Date,Load Time,Pick Up,Stop2,Stop3,Stop4,Stop5,Stop6,Stop7,Stop8,Stop9,Stop10,Stop11,Stop12,Last Stop Date,Last Stop Time,Driver1,Driver2,Truck,Trailer,Dispatcher,Dispatch Fee,Mapped Mileage,Mapped Empty Mileage,Carrier Fee,Invoice Number,Invoice Date,Invoice Amount,Factored Date,Factored Amount,Empty From,Last Stop".Split(',').ToList();
                // The widths pair by index with visColsFillWeight below, so both lists must keep
                // the same order and length (22 each). With baseWidth = 70, LoadDate gets 85, LoadBroker
                // 160, Stop1 150, and the rest 70 unless listed otherwise.
                List<int> loadColFillWeight = new List<int> { (baseWidth + 15), baseWidth, baseWidth, baseWidth, (baseWidth + 90), baseWidth, (baseWidth + 30), (baseWidth + 80), (baseWidth + 80), baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth, baseWidth };
                // Naming a column here does two things: it sets the column's pixel width and
                // forces it visible in the loop further down.
                List<string> visColsFillWeight = "LoadDate,LoadTime,LoadDriver1,LoadTruck,LoadBroker,LoadAmount,LoadNumber,Stop1,LoadLastStop,LoadLastStopDate,LoadLastStopTime,LoadLumper,LoadDetention,LoadTONU,LoadInvoiceDate,LoadInvoiceNumber,LoadInvoiceAmount,LoadFactoredAmount,LoadFactoredDate,LoadTrailer,LoadDispatcher,LoadDispatchFee".Split(',').ToList();
                // Of these, LoadDispatchFee and LoadDispatchPercent get the percent format and the
                // rest get currency, all right-aligned.
                List<string> colsForDollars = "LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadDispatchFee,LoadDispatchPercent,LoadInvoiceAmount,LoadFactoredAmount".Split(',').ToList();

                // Records caption-to-column-name pairs, for example "Pick Up" to Stop1, in a
                // shared map. An Add that fails on a repeated call, as with a key already present,
                // is ignored, so the first pair stored for a caption stays.
                for (int i = 0; i < visBaseCaption.Count; i++)
                {
                    try { displayedLoadColumnsDictionary.Add(visUserCaption[i], visBaseCaption[i]); }
                    catch { }
                }

                foreach (DataGridView dgv in DGVList)
                {
                    dgv.EnableHeadersVisualStyles = false;
                    dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                    dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                    dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(242, 242, 242);
                    dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.LightSkyBlue;
                    dgv.DefaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
                    dgv.DefaultCellStyle.Font = new Font(Helper.font_name, 9, FontStyle.Regular);
                    // Row header width, caption font and colors are shared settings, so every load
                    // grid styled here looks the same.
                    dgv.RowHeadersWidth = Helper.displayAllLoadsRowWidth;
                    dgv.ColumnHeadersHeight = 44;
                    dgv.GridColor = Color.FromArgb(242, 242, 242);
                    dgv.BackgroundColor = appColors.lightLightGray;
                    dgv.AllowUserToAddRows = false;
                    dgv.AlternatingRowsDefaultCellStyle.Font = new Font(Helper.font_name, 9, FontStyle.Bold);
                    // Columns outside visBaseCaption are hidden. Listed columns are not made
                    // visible in this loop, so any not in visColsFillWeight keep whatever Visible
                    // state they already had.
                    foreach (DataGridViewColumn dc in dgv.Columns)
                    {
                        if (visBaseCaption.Contains(dc.Name))
                        {
                            // IndexOf picks the paired caption. For example,
                            // LoadMappedDeadHeadMileage is at the same index as "Mapped Empty
                            // Mileage".
                            dc.HeaderText = visUserCaption[visBaseCaption.IndexOf(dc.Name)];
                            // Columns not in visColsFillWeight keep their current width. Despite
                            // the list's name, this sets Width in pixels and not FillWeight.
                            if (visColsFillWeight.Contains(dc.Name)) { dc.Width = loadColFillWeight[visColsFillWeight.IndexOf(dc.Name)]; }

                            if (colsForDollars.Contains(dc.Name))
                            {
                                dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                if ("LoadDispatchFee,LoadDispatchPercent".Split(',').ToList().Contains(dc.Name)) dc.DefaultCellStyle.Format = "P2";
                                else dc.DefaultCellStyle.Format = "C2";
                            }
                        }
                        else dc.Visible = false;
                    }

                    // Runs after the hide pass so that these 22 columns end up visible even if a
                    // step above hid them. The string indexer returns null for a missing column,
                    // so absent names are skipped.
                    for (int i = 0; i < visColsFillWeight.Count; i++)
                    {
                        if (dgv.Columns[visColsFillWeight[i]] != null)
                        {
                            try { dgv.Columns[visColsFillWeight[i]].Visible = true; }
                            catch { }
                        }
                    }
                    // Setting DisplayIndex in list order moves the i-th preferred column to slot
                    // i, so later entries can shift earlier ones. A name with no matching column
                    // makes the indexer return null, and the exception that follows is caught, so
                    // that name is skipped.
                    for (int i = 0; i < Helper.userColumnOrderPreferenceTBL.Count; i++)
                    {
                        if (dgv.Columns.Count > 0)
                        {
                            try { dgv.Columns[Helper.userColumnOrderPreferenceTBL[i]].DisplayIndex = i; }
                            catch { }
                        }

                    }

                    if (dgv.Columns.Contains("LoadAmount"))
                    {
                        // The chained assignment gives LoadAmount and LoadNumber one shared bold
                        // Font object. This runs only when LoadAmount exists, and it also reads
                        // the LoadNumber column.
                        dgv.Columns["LoadAmount"].DefaultCellStyle.Font = dgv.Columns["LoadNumber"].DefaultCellStyle.Font = new Font(Helper.font_name, 9, FontStyle.Bold);
                    }
                }

            }

            catch { }
        }


        /// <summary>
        /// General grid formatter driven by caller lists. Any list except visibleCols,
        /// visibleColsAKA and the fonts may be null or empty, and an empty list just skips its
        /// formatting step. Columns are styled one by one, so a column named in several lists gets
        /// all of them, with later steps winning where they touch the same setting.
        /// </summary>
        public static void formatDGV_DataGridView(DataGridView dgv, List<string> visibleCols, List<string> visibleColsAKA, List<int> visibleColsFillWeight, List<string> colsForPercent, List<string> colsForDollars, List<string> colsForDates, List<string> colsForTimes, List<string> colsForCenterAlign, Color backColor, Color foreColor, Color backGroundColor, Color headerBackColor, Color headerForeColor, List<string> colsForReadOnly, Font headerFont, Font bodyFont)
        {
            dgv.EnableHeadersVisualStyles = false;
            // In Fill mode the FillWeight values set below share out the grid width by ratio. For
            // example, weights 100 and 50 give the first column two thirds of the width.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.DefaultCellStyle.BackColor = backColor;
            dgv.DefaultCellStyle.ForeColor = foreColor;
            dgv.BackgroundColor = backGroundColor;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = headerBackColor;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = headerForeColor;
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                // Visible columns
                if (visibleCols.Count > 0)
                {
                    // With an empty visibleCols, visibility is not touched at all. Otherwise every
                    // column not in the list is hidden.
                    if (visibleCols.Contains(dc.Name))
                    {
                        dc.Visible = true;
                    }
                    else dc.Visible = false;
                }

                // Visible columns AKA (by AKA we mean that the caption of the column is changed from the DatasetName to the HeaderName that we will provide, like ToSalesID becomes 'Old Sales Agent'
                if (visibleColsAKA.Count > 0 && visibleCols.Count == visibleColsAKA.Count)
                {
                    // The renaming step runs only when visibleColsAKA has exactly as many entries
                    // as visibleCols, because the two pair by index. A length mismatch skips all
                    // renaming.
                    if (visibleCols.Contains(dc.Name))
                    {
                        dc.HeaderText = visibleColsAKA[visibleCols.IndexOf(dc.Name)];
                    }
                }


                // Fill Weights
                if (visibleColsFillWeight?.Count > 0 && visibleCols.Count == visibleColsFillWeight.Count)
                {
                    // Also requires equal lengths. For example, three visible columns with only
                    // two weights leave every FillWeight unchanged.
                    if (visibleCols.Contains(dc.Name))
                    {
                        dc.FillWeight = visibleColsFillWeight[visibleCols.IndexOf(dc.Name)];
                    }
                }

                // Columns for Percent
                if (colsForPercent?.Count > 0 && colsForPercent.Contains(dc.Name))
                {
                    // P2 multiplies by 100, so a stored 0.125 shows as 12.50 % in the current
                    // culture's format.
                    dc.DefaultCellStyle.Format = "P2";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Columns for Dollars
                if (colsForDollars?.Count > 0 && colsForDollars.Contains(dc.Name))
                {
                    // The dollar step runs after the percent step, so a column listed in both ends
                    // up in currency format and right-aligned.
                    dc.DefaultCellStyle.Format = "C2";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                // Columns for Dates
                if (colsForDates?.Count > 0 && colsForDates.Contains(dc.Name))
                {
                    // Date and time formats replace any format set by the earlier steps for a
                    // column listed in several of these lists.
                    dc.DefaultCellStyle.Format = "MM/dd/yyyy";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Columns for Times
                if (colsForTimes?.Count > 0 && colsForTimes.Contains(dc.Name))
                {
                    dc.DefaultCellStyle.Format = "hh:mm tt";
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Columns for Center Align
                if (colsForCenterAlign?.Count > 0 && colsForCenterAlign.Contains(dc.Name))
                {
                    // Center alignment is applied after the dollar step, so a dollar column that
                    // is also listed here is centered rather than right-aligned.
                    dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Columns for ReadOnly - Read Only means that this column cannot be edited
                if (colsForReadOnly?.Count > 0 && colsForReadOnly.Contains(dc.Name))
                {
                    // The else branch makes every unlisted column editable, so a null or empty
                    // list turns off read-only on all columns, including ones the grid had locked.
                    dc.ReadOnly = true;
                }
                else dc.ReadOnly = false;



                // Fonts
                if (headerFont != null) dgv.ColumnHeadersDefaultCellStyle.Font = headerFont;
                // The fonts are set inside the column loop, so they are reassigned once per
                // column, and a grid with no columns never gets the header or body font.
                if (bodyFont != null) dgv.DefaultCellStyle.Font = bodyFont;
            }
        }

        /// <summary>
        /// Only raises the shared string flags to "Yes". Nothing in these three methods sets them
        /// back, so whatever reads them must also clear them.
        /// </summary>
        public static void updateLoadsAndClearLoadDisplay()
        {
            Helper.updateLoadsNow = "Yes";
            Helper.clearLoadDisplay = "Yes";
        }

        public static void updateLoadsOnly()
        {
            Helper.updateLoadsNow = "Yes";
        }

        public static void clearLoadDisplayOnly()
        {
            Helper.clearLoadDisplay = "Yes";
        }
        #endregion

        #region Carrier logo, tempFolder, setupFolders
        /// <summary>
        /// Finds the carrier's newest stored logo, downloads it if it is not on disk, and stores
        /// the result in manageTrucksClientLogo. An empty string means there is no usable logo.
        /// </summary>
        public static string get_logo()
        {
            string logoPath = "";
            System.Data.DataTable dt = new System.Data.DataTable();
            // Single quotes in the key are doubled for the SQL literal, and a null key becomes an
            // empty string. ORDER BY Doc_ID DESC makes row 0 the most recently added logo.
            dt = DataAccess.getData.get_dt("SELECT Doc_Name FROM tblTestDocs WHERE Doc_MC = '" + (Helper.carrier.Item1 ?? "").Replace("'", "''") + "' AND Doc_Title = 'Logo' ORDER BY Doc_ID DESC");
            if (dt.Rows.Count > 0)
            {
                // Logos are kept in the 1018 subfolder that setupFolders creates.
                logoPath = doc_Destination + "/1018/" + dt.Rows[0]["Doc_Name"].ToString();
                // The download decision checks the newly built logoPath.
                if (File.Exists(logoPath) == false)
                {
                    // Only the file name is passed to the download, together with the
                    // company-documents department. Whether the file is now present is found only
                    // by the File.Exists check that follows.
                    new BusinessLogic.files_ftp.ftp_Download_Doc(new FileInfo(logoPath).Name, Dept.COMPANY_DOCUMENTS);
                    if (File.Exists(logoPath) == false) { logoPath = ""; }
                }
            }
            // Set on every path, so a carrier with no logo row clears any earlier cached path.
            Helper.manageTrucksClientLogo = logoPath;
            return logoPath;
        }
        public static string setupFolders()
        {
            // Creates the numbered folders 1001 to 1030 (the bound 1031 is exclusive), thirty in
            // all, and skips any that already exist.
            for (int i = 1001; i < 1031; i++) { if (!Directory.Exists(Helper.doc_Destination + string.Format("/{0}", i))) Directory.CreateDirectory(Helper.doc_Destination + string.Format("/{0}", i)); }
            if (!Directory.Exists(Helper.doc_Destination + "/1030/Temp")) Directory.CreateDirectory(Helper.doc_Destination + "/1030/Temp");
            string[] folderList = { "Previous", "Bank", "Templates" };
            // file_to is joined by plain concatenation, so it must end with a separator for these
            // to be subfolders. CreateDirectory also creates missing parents, so file_to itself
            // exists after this even before the next line.
            foreach (string aFolder in folderList) { if (!Directory.Exists(Helper.file_to + aFolder)) Directory.CreateDirectory(Helper.file_to + aFolder); }
            if (!Directory.Exists(Helper.file_to)) Directory.CreateDirectory(Helper.file_to);
            if (!Directory.Exists(Helper.ifta_path)) Directory.CreateDirectory(Helper.ifta_path);
            if (!Directory.Exists(@"C:/TalneVik/Carriers/")) Directory.CreateDirectory(@"C:/TalneVik/Carriers/");
            return "Done";
        }

        /// <summary>
        /// Makes sure every file listed under category SetupFiles exists under doc_Destination,
        /// downloading any that are missing. It then copies tax-agreement templates into ifta_path
        /// and refreshes the logo cache. Download errors are swallowed, so "Done" is returned even
        /// when files are still missing.
        /// </summary>
        public static string setupFiles()
        {
            List<string> iftaFiles = new List<string>();
            // Each row becomes a relative path "Description/ListItem", so Description names the
            // subfolder and ListItem the file.
            List<string> allFiles = DataAccess.getData.get_dt("SELECT Description,ListItem FROM tblListItems WHERE Category = 'SetupFiles'").AsEnumerable().Select(df => df["Description"].ToString() + "/" + df["ListItem"].ToString()).ToList();

            //check that files from list allFiles are present (Download any from server)
            WebClient client = new WebClient();
            string serverPath = "http://downloads.fleetdocs.example/invoices/";
            foreach (string aFile in allFiles)
            {
                // DownloadFile does not create folders, so the subfolder must already exist, for
                // example one made by setupFolders. If it does not, the error is swallowed and the
                // file stays missing.
                string theDoc_Destination = Helper.doc_Destination + "/" + aFile;
                // The server URL uses only the file name. The subfolder is dropped, so two entries
                // with the same file name in different folders fetch the same server file.
                string serverLink = serverPath + new FileInfo(theDoc_Destination).Name;
                // Existing files are never downloaded again, so an outdated local copy stays until
                // it is deleted.
                if (!File.Exists(theDoc_Destination)) { try { client.DownloadFile(serverLink, theDoc_Destination); } catch { } }

                // Collected even when the download failed. The copy loop below checks that the
                // source file exists.
                if (theDoc_Destination.Contains("International Fuel Tax Agreement Template")) { iftaFiles.Add(theDoc_Destination); }
            }

            foreach (string aFile in iftaFiles)
            {
                // Template copies go to ifta_path only when absent, so an edited local copy is
                // never overwritten. A failed download leaves no source file, and that template is
                // then skipped.
                if (File.Exists(aFile) && !File.Exists(Helper.ifta_path + new FileInfo(aFile).Name)) { File.Copy(aFile, Helper.ifta_path + new FileInfo(aFile).Name); }
            }

            // Setup logo
            Helper.get_logo();

            // Returned on every path that does not throw.
            return "Done";
        }
        #endregion

        #region input boxes
        /// <summary>
        /// Shows a one-line text prompt and writes the textbox text back to value whatever button
        /// closed the dialog, so the caller must check the result. Enter triggers OK and Esc
        /// triggers Cancel.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value, int extraWidth = 0, bool showTextBox = true)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox.TextAlign = HorizontalAlignment.Center;

            // A hidden textbox still returns its initial text, so the dialog then acts as an
            // OK/Cancel confirmation that passes value through unchanged.
            if (!showTextBox) { textBox.Visible = false; }
            form.BackColor = appColors.inputs_BackColor2;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // extraWidth widens the label and textbox and shifts both buttons right by the same
            // amount, so the layout keeps its shape.
            label.SetBounds(9, 17, 372 + extraWidth, 13);
            textBox.SetBounds(12, 36, 372 + extraWidth, 20);
            buttonOk.SetBounds(228 + extraWidth, 72, 75, 23);
            buttonCancel.SetBounds(309 + extraWidth, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396 + extraWidth, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is set again after the controls are added, as the larger of 300 +
            // extraWidth and the label's right edge + 10 + extraWidth. With extraWidth 0 and a
            // label ending at 209 this gives 300. That is 96 narrower than before, so the
            // right-anchored buttons move left and the textbox shrinks by 96.
            form.ClientSize = new Size(Math.Max(300 + extraWidth, label.Right + 10 + extraWidth), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            // With a wider box the caret starts after the prefilled text, ready for appending.
            if (extraWidth > 0) { textBox.SelectionStart = textBox.Text.Length; }
            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Shows a confirmation dialog described by inputMsg. It has a first text entry and an
        /// optional second input, which is a date picker, a combo box or a second textbox, chosen
        /// by control_to_use. Both entries are written back through the ref parameters even when
        /// the dialog is cancelled.
        /// </summary>
        public static DialogResult InputBox(input_dialog inputMsg, ref string input_value1, ref string input_value2)
        {
            Form form = new Form();
            form.Text = "TalneVik (ELNEBEX)    Event Confirmation";
            form.Font = new Font(Helper.font_name_black, 10, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            TextBox txtConfirmActionHeader = new TextBox();
            TextBox txtConfirmActionInstructions = new TextBox();
            TextBox txtConfirmActionHeaderValue = new TextBox();
            TextBox txtConfirmActionInputValue = new TextBox();
            TextBox txtConfirmActionHeader2Value = new TextBox();
            TextBox txtConfirmActionInput2Value = new TextBox();
            ComboBox comboBoxEntry = new ComboBox();
            DateTimePicker dtpDate = new DateTimePicker();
            Button btnOK = new Button();
            Button btnCancel = new Button();

            comboBoxEntry.FormattingEnabled = true;
            // The combo box, the date picker and the second textbox share location (175, 102) and
            // tab index 6. The visibility logic further down shows at most one of them.
            comboBoxEntry.Location = new Point(175, 102);
            comboBoxEntry.Name = "comboBoxEntry";
            comboBoxEntry.Size = new Size(420, 29);
            comboBoxEntry.Font = new Font(Helper.font_name_black, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            comboBoxEntry.TabIndex = 6;

            dtpDate.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            dtpDate.Font = new Font(Helper.font_name_semibold, 11, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dtpDate.Format = DateTimePickerFormat.Short;
            dtpDate.Location = new Point(175, 102);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(420, 29);
            dtpDate.TabIndex = 6;

            txtConfirmActionHeader.BackColor = appColors.inputs_BackColor2;
            txtConfirmActionHeader.BorderStyle = BorderStyle.None;
            txtConfirmActionHeader.Enabled = false;
            txtConfirmActionHeader.Font = new Font(Helper.font_name_black, 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionHeader.Location = new Point(3, 3);
            txtConfirmActionHeader.Name = "txtConfirmActionHeader";
            txtConfirmActionHeader.Size = new Size(592, 26);
            txtConfirmActionHeader.TabIndex = 0;
            txtConfirmActionHeader.Text = "Create Invoice";
            txtConfirmActionHeader.TextAlign = HorizontalAlignment.Center;

            txtConfirmActionInstructions.BackColor = appColors.inputs_BackColor2;
            txtConfirmActionInstructions.BorderStyle = BorderStyle.None;
            txtConfirmActionInstructions.Enabled = false;
            txtConfirmActionInstructions.Font = new Font(Helper.font_name_semibold, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionInstructions.Location = new Point(3, 42);
            txtConfirmActionInstructions.Name = "txtConfirmActionInstructions";
            txtConfirmActionInstructions.Size = new Size(592, 22);
            txtConfirmActionInstructions.TabIndex = 1;
            txtConfirmActionInstructions.Text = "To create an invoice, please type 'INVOICE' in caps, below";

            txtConfirmActionHeaderValue.BackColor = appColors.inputs_BackColor2;
            txtConfirmActionHeaderValue.BorderStyle = BorderStyle.None;
            txtConfirmActionHeaderValue.Enabled = false;
            txtConfirmActionHeaderValue.Font = new Font(Helper.font_name_black, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionHeaderValue.Location = new Point(3, 73);
            txtConfirmActionHeaderValue.Name = "txtConfirmActionHeaderValue";
            txtConfirmActionHeaderValue.Size = new Size(166, 22);
            txtConfirmActionHeaderValue.TabIndex = 7;
            txtConfirmActionHeaderValue.Text = "Your Entry:";

            txtConfirmActionInputValue.BackColor = SystemColors.Info;
            txtConfirmActionInputValue.Font = new Font(Helper.font_name_semibold, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionInputValue.Location = new Point(175, 70);
            txtConfirmActionInputValue.Name = "txtConfirmActionInputValue";
            txtConfirmActionInputValue.Size = new Size(420, 29);
            txtConfirmActionInputValue.TabIndex = 2;
            txtConfirmActionInputValue.Text = "Type 'INVOICE' in caps, here";
            txtConfirmActionInputValue.TextAlign = HorizontalAlignment.Center;

            txtConfirmActionHeader2Value.BackColor = appColors.inputs_BackColor2;
            txtConfirmActionHeader2Value.BorderStyle = BorderStyle.None;
            txtConfirmActionHeader2Value.Enabled = false;
            txtConfirmActionHeader2Value.Font = new Font(Helper.font_name_black, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionHeader2Value.Location = new Point(3, 105);
            txtConfirmActionHeader2Value.Name = "txtConfirmActionHeader2Value";
            txtConfirmActionHeader2Value.Size = new Size(166, 22);
            txtConfirmActionHeader2Value.TabIndex = 5;
            txtConfirmActionHeader2Value.Text = "New Load Number:";

            txtConfirmActionInput2Value.BackColor = SystemColors.Info;
            txtConfirmActionInput2Value.Font = new Font(Helper.font_name_semibold, 12, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtConfirmActionInput2Value.Location = new Point(175, 102);
            txtConfirmActionInput2Value.Name = "txtConfirmActionInput2Value";
            txtConfirmActionInput2Value.Size = new Size(420, 29);
            txtConfirmActionInput2Value.TabIndex = 6;
            txtConfirmActionInput2Value.Text = "New Load Number here";
            txtConfirmActionInput2Value.TextAlign = HorizontalAlignment.Center;

            btnOK.Font = new Font(Helper.font_name_black, 10, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOK.Location = new Point(467, 137);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(61, 38);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font(Helper.font_name_semibold, 10, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCancel.Location = new Point(534, 137);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(61, 38);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            // These replace the default texts set above, so the labels and prefills always come
            // from inputMsg.
            txtConfirmActionHeader.Text = inputMsg.msgTitle;
            txtConfirmActionInstructions.Text = inputMsg.msgInstructions;
            txtConfirmActionHeaderValue.Text = inputMsg.msgInputHeader1;
            txtConfirmActionInputValue.Text = inputMsg.msgPlaceHolderPlusInputValue1;
            txtConfirmActionHeader2Value.Text = inputMsg.msgInputHeader2;
            txtConfirmActionInput2Value.Text = inputMsg.msgPlaceHolderPlusInputValue2;
            // Starts with all second inputs hidden. Each branch below turns on only the header and
            // the one control it needs, and the header is shown in every branch that shows a
            // second input.
            txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = false;
            dtpDate.Visible = comboBoxEntry.Visible = false;
            if (inputMsg.control_to_use == "DateTimePicker")
            {
                txtConfirmActionHeader2Value.Visible = dtpDate.Visible = true;
                // A text that does not parse falls back to the first day of 2000, which fails the
                // next check, so the picker keeps its own initial value.
                if (!DateTime.TryParse(inputMsg.dateDefault, out DateTime thisDate)) { thisDate = new DateTime(2000, 1, 1); }
                // A parsed default is used only if it is later than the second day of 2000 and
                // earlier than five years from now. A default ten years ahead is ignored, for
                // example.
                if (thisDate > new DateTime(2000, 1, 2))
                {
                    if (thisDate < DateTime.Now.AddYears(5)) { dtpDate.Value = thisDate; }
                }
                txtConfirmActionInput2Value.Visible = comboBoxEntry.Visible = false;
            }
            else if (inputMsg.control_to_use == "ComboBox")
            {
                txtConfirmActionHeader2Value.Visible = comboBoxEntry.Visible = true;
                txtConfirmActionInput2Value.Visible = dtpDate.Visible = false;
                // A null or empty item list leaves the combo box empty, so input_value2 then
                // returns "" unless the user types something.
                if (inputMsg.comboBoxItems != null && inputMsg.comboBoxItems.Count > 0)
                {
                    comboBoxEntry.Items.Clear();
                    comboBoxEntry.Items.AddRange(inputMsg.comboBoxItems.ToArray());
                    // Preselects the first item so that OK without a choice still returns a value.
                    comboBoxEntry.Text = comboBoxEntry.Items[0].ToString();
                }
            }
            else if (string.IsNullOrWhiteSpace(inputMsg.msgInputHeader2) != true)
            {
                // The second textbox appears only when a second header text is given. Without it,
                // and without a picker or combo box, the dialog asks for one value.
                txtConfirmActionHeader2Value.Visible = txtConfirmActionInput2Value.Visible = true;
                dtpDate.Visible = comboBoxEntry.Visible = false;
            }

            form.BackColor = appColors.inputs_BackColor2;
            // With this and AcceptButton set, Enter closes the dialog with OK, while Esc or the
            // Cancel button give Cancel.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            form.ClientSize = new Size(615, 196);
            form.Controls.AddRange(new Control[] { txtConfirmActionHeader, txtConfirmActionInstructions, txtConfirmActionInputValue, txtConfirmActionInput2Value, txtConfirmActionHeaderValue, txtConfirmActionHeader2Value, dtpDate, comboBoxEntry, btnOK, btnCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
            // In confirmation-only mode the first field is filled with ok_text and locked, so
            // input_value1 comes back as ok_text unchanged.
            if (inputMsg.enablePlaceHolder1 == false)
            {
                txtConfirmActionInputValue.Text = inputMsg.ok_text;
                txtConfirmActionInputValue.Enabled = false;
                txtConfirmActionHeaderValue.Text = "Confirmation Entry:";
            }

            DialogResult dialogResult = form.ShowDialog();
            // Read after the dialog closes, whatever the result.
            input_value1 = txtConfirmActionInputValue.Text;
            // dtpDate.Text is the short date format of the current culture, so callers parsing it
            // must use the same culture.
            if (inputMsg.control_to_use == "DateTimePicker") { input_value2 = dtpDate.Text; }
            else if (inputMsg.control_to_use == "ComboBox") { input_value2 = comboBoxEntry.Text; }
            else { input_value2 = txtConfirmActionInput2Value.Text; }
            return dialogResult;
        }

        /// <summary>
        /// Wraps the dialog overload and returns both entries plus whether OK was pressed. The
        /// entries are filled even when the flag is false.
        /// </summary>
        public static (string, string, bool) get_user_input(input_dialog inputs)
        {
            // Prefills with the placeholder texts. If the user keeps them, the placeholder text
            // itself comes back as the entry.
            string input_value1 = inputs.msgPlaceHolderPlusInputValue1;
            string input_value2 = inputs.msgPlaceHolderPlusInputValue2;
            bool input_ok = false;

            if (Helper.InputBox(inputs, ref input_value1, ref input_value2) == DialogResult.OK)
            {
                input_ok = true;
            }
            return (input_value1, input_value2, input_ok);
        }

        /// <summary>
        /// Returns "" unless OK is pressed, so an empty result can mean either Cancel or an empty
        /// entry.
        /// </summary>
        public static string get_user_input(string title, string promptText, string value, int extraWidth = 0)
        {
            string output_value = "";
            if (InputBox(title, promptText, ref value, extraWidth) == DialogResult.OK)
            {
                output_value = value;
            }
            return output_value;
        }
        #endregion
    }
}
