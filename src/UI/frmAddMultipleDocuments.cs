/*
 * Lets the user assign each file in the static load_docs_selected list to a load number and a
 * document title before the files are kept. The constructor loads the carrier's non-cancelled
 * loads into dtLoadNumbers and builds a borderless frame. Load then queries every load, tries to
 * match each file name to a load, flags titles already recorded on that load and binds one row per
 * file to dgvDocuments. Cell edits, the load-number finder grid and row clicks check and fill
 * those rows against the load tables. Save sets saving_docs and closes, and FormClosing copies the
 * valid rows into the static load_docs_matched; callers must set load_docs_selected and
 * document_department before showing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using static ELNEBEX.BusinessLogic.formats.ManageDocuments;
using static ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title;

namespace ELNEBEX.UI
{
    public partial class frmAddMultipleDocuments : Form
    {
        /// <summary>
        /// Set only by btnSave_Click and cleared inside FormClosing; it decides whether a close
        /// builds load_docs_matched or just unbinds the grid.
        /// </summary>
        private bool saving_docs = false;
        /// <summary>
        /// Incremented on every FormClosing call for this instance, whether the close came from
        /// Save, Close, the title-bar X or elsewhere.
        /// </summary>
        private int saveCount = 0;

        /// <summary>
        /// Static output shared by every instance; it is emptied at the start of each FormClosing
        /// and refilled only by the first close that follows Save.
        /// </summary>
        public static List<auto_read_load_docs> load_docs_matched = new List<auto_read_load_docs>();
        /// <summary>
        /// Static input read once in Load. Load may overwrite an entry's loadNumber in place when
        /// the file name resolves to a load, so the caller's objects change too.
        /// </summary>
        public static List<auto_read_load_docs> load_docs_selected = new List<auto_read_load_docs>();
        /// <summary>
        /// Only the value Dept.LOAD_DOCUMENTS fills docNameOptions. Any other value leaves the
        /// title list empty, so every typed title is rejected and FormClosing keeps no row.
        /// </summary>
        public static string document_department = "";
        /// <summary>
        /// Allowed document titles. Both title validation in CellEndEdit and the row check in
        /// FormClosing compare against this list.
        /// </summary>
        List<string> docNameOptions = new List<string>();
        /// <summary>
        /// Non-cancelled loads of the current carrier, with columns LoadNumber, Date, Driver,
        /// PickUp, Delivery and Delivery_Date. It decides which load numbers count as valid in
        /// edits, clicks, Send Message and FormClosing.
        /// </summary>
        DataTable dtLoadNumbers = new DataTable();
        /// <summary>
        /// Every load of the carrier, cancelled ones included, with the RateConfirmation, BOL and
        /// LumperDoc columns. File-name matching and the previously-saved check read it, so a
        /// cancelled load can be matched here yet still fail the dtLoadNumbers check on close.
        /// </summary>
        DataTable all_load_numbers = new DataTable();        
        private int last_selected_doc_index = -10;
        /// <summary>
        /// Document metadata rows for the load last clicked in dgvDocuments. documents_on_file
        /// reuses it, and the View Existing Load Files button opens what it holds.
        /// </summary>
        DataTable thisSelectedLoadDocuments = new DataTable();

        public frmAddMultipleDocuments()
        {
            InitializeComponent();
            // Delivery is LoadLastDelivery when that is set, otherwise the highest-numbered stop
            // that is not null. Example: a load with only Stop1 and Stop2 filled and no
            // LoadLastDelivery gets Delivery = Stop2. string.Format has no arguments here, so the
            // text is used as written.
            string q_MasterLoadNumbers = string.Format(@"CASE WHEN LoadLastDelivery IS NULL THEN COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) ELSE LoadLastDelivery END AS Delivery,LoadLastStopDate AS Delivery_Date");
            // Newest loads first; the carrier value goes through sql_value so that a quote inside
            // it cannot end the SQL literal.
            dtLoadNumbers = getData.get_dt($@"SELECT LoadNumber,LoadDate AS Date,LoadDriver1 AS Driver,Stop1 AS PickUp,{q_MasterLoadNumbers} FROM tblLoads1 WHERE LoadThisCo = '{sql_value(Helper.carrier.Item1)}' AND Cancelled IS NULL ORDER BY LoadDate DESC");

            BackColor = appColors.lightNavy2;
            // Only labels placed directly on the form at this point are recoloured; the caption
            // label built below gets its colour set on its own.
            foreach (var this_label in this.Controls.OfType<Label>())
            {
                this_label.ForeColor = appColors.lightLightGrayText;
            }
            // Reloads the shared document cache on Helper when it is missing, has no columns, or
            // has no row whose Doc_MC is the current carrier, so another carrier's cached rows are
            // not reused.
            if (Helper.master_LoadDocuments == null || Helper.master_LoadDocuments.Columns.Count < 1 || Helper.master_LoadDocuments.Select($"Doc_MC = '{Helper.carrier.Item1}'").Count() < 1)
            {
                Helper.master_LoadDocuments = new DataAccess.getData.getDataInputs("Load_Documents").OutPutTable;
            }
            labelSelectedDriverName.Text = "Driver:";
            // The timer's Tick clears the selection highlight in the two lower grids whenever they
            // lack focus. The designer sets no Interval, so the WinForms default applies.
            timerMultipleDocuments.Start();

            // Panels to design form
            List<string> panelNames = new List<string>() { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };
            // The four docked panels stand in for the system frame that is removed at the end of
            // the constructor. Each panel is brought to the front as it is added, and that order
            // decides which panels reach into the corners.
            foreach (string this_panel in panelNames)
            {
                Panel borderPanel = new Panel();
                borderPanel.Name = this_panel;
                borderPanel.Visible = true;
                borderPanel.BackColor = appColors.lightLightGrayText;

                if (borderPanel.Name == "panelBottomBorder")
                {
                    borderPanel.Height = 7;
                    borderPanel.Dock = DockStyle.Bottom;
                }
                if (borderPanel.Name == "panelLeftBorder")
                {
                    borderPanel.Width = 7;
                    borderPanel.Dock = DockStyle.Left;
                }
                if (borderPanel.Name == "panelRightBorder")
                {
                    borderPanel.Width = 7;
                    borderPanel.Dock = DockStyle.Right;
                }
                if (borderPanel.Name == "panelTopBorder")
                {
                    // The top panel is 29 px tall and uses the form's background colour, so
                    // together with its buttons and label it serves as the title bar.
                    borderPanel.Height = 29;
                    borderPanel.Dock = DockStyle.Top;
                    borderPanel.BackColor = appColors.lightNavy2;
                    borderPanel.Location = new Point(0, 0);

                    Label labelELNEBEXVersion = new Label();
                    labelELNEBEXVersion.Name = "labelELNEBEXVersion2";
                    labelELNEBEXVersion.Text = "TalneVik(ELNEBEX) ver. " + Helper.version_ + "  -  Add Multiple Documents";
                    labelELNEBEXVersion.Location = new Point(3, 7);
                    labelELNEBEXVersion.AutoSize = true;
                    labelELNEBEXVersion.Size = new Size(323, 17);
                    labelELNEBEXVersion.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                    labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
                    // Double-clicking the bar toggles between maximised and normal, as a standard
                    // caption does.
                    borderPanel.DoubleClick += new EventHandler(panelMain_DoubleClick);

                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = appColors.closeExitButton;
                    buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    // These starting positions are replaced once the panel has been docked and its
                    // width is known.
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new System.Drawing.Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += new EventHandler(buttonClose_Click);

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new System.Drawing.Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += new EventHandler(buttonMaximize_Click);

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new System.Drawing.Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += new EventHandler(buttonMinimize_Click);

                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;

                    borderPanel.Controls.Add(buttonClose);
                    borderPanel.Controls.Add(buttonMaximize);
                    borderPanel.Controls.Add(buttonMinimize);
                    borderPanel.Controls.Add(labelELNEBEXVersion);
                    labelELNEBEXVersion.BringToFront();
                    labelELNEBEXVersion.Visible = true;

                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();

                    moveControl.moveOtherWithMouse<Panel>(borderPanel, this);
                    moveControl.moveOtherWithMouse<Label>(labelELNEBEXVersion, this);

                    buttonClose.BringToFront(); buttonMaximize.BringToFront(); buttonMinimize.BringToFront();
                    // The buttons are laid out right to left from the docked panel's width. With a
                    // 1054 px panel and 37 px buttons, minimise sits at x 940, maximise at 977 and
                    // close at 1014, leaving 3 px on the right. The Top|Right anchor keeps them
                    // there when the width changes.
                    buttonMinimize.Location = new Point(borderPanel.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point(borderPanel.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point(borderPanel.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    this.Controls.Add(borderPanel);
                    borderPanel.BringToFront();
                }
            }
            // With no system border or caption, the docked panels and the custom buttons are the
            // only frame and window controls the form has.
            this.FormBorderStyle = FormBorderStyle.None;
        }
        /// <summary>
        /// Handles double-clicks on the custom title bar and toggles between the maximised and
        /// normal states.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Gives the same toggle as double-clicking the title bar.
        /// </summary>
        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        /// <summary>
        /// Goes through FormClosing like any other close. Unless Save set saving_docs, the close
        /// keeps no rows.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// dgvDocuments is left alone because the finder and Send Message read its first selected
        /// cell to find the target row.
        /// </summary>
        private void timerMultipleDocuments_Tick(object sender, EventArgs e)
        {
            if (dgvLoadsFound.ContainsFocus == false)
            {
                dgvLoadsFound.ClearSelection();
            }
            if (dgvLoadNumberFinder.ContainsFocus == false)
            {
                dgvLoadNumberFinder.ClearSelection();
            }
        }
        /// <summary>
        /// Builds the editable document table, styles the three grids, fills the title options and
        /// the finder grid, then sets the colour of each row.
        /// </summary>
        private void frmAddMultipleDocuments_Load(object sender, EventArgs e)
        {
            // The column order must match the order in which file_info adds its values below,
            // because each row is added as a positional object array.
            DataTable files_info = new DataTable();
            files_info.Columns.Add("file_name", typeof(string));
            files_info.Columns.Add("load_number", typeof(string));
            files_info.Columns.Add("doc_title_source", typeof(string));
            files_info.Columns.Add("doc_title", typeof(string));
            files_info.Columns.Add("view_document", typeof(string));
            files_info.Columns.Add("doc_match", typeof(bool));
            files_info.Columns.Add("doc_exists", typeof(bool));

            // The RateConfirmation, BOL and LumperDoc columns carry the stored title values that
            // the previously-saved checks compare against.
            string q_doc_names = $"Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Cancelled,RateConfirmation,BOL,LumperDoc";
            // Unlike dtLoadNumbers, this query keeps cancelled loads, and its Last_Stop column
            // takes the highest non-null stop without the LoadLastDelivery override.
            string q_get_all_load_numbers_only = $@"SELECT LoadNumber,LoadDriver1,Stop1,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) AS Last_Stop,LoadDate AS Date,LoadDate,LoadInvoiceNumber,{q_doc_names} FROM tblLoads1 WHERE LoadThisCo = '{sql_value(Helper.carrier.Item1)}' ORDER BY LoadDate DESC,LoadTime DESC";
            all_load_numbers = getData.get_dt(q_get_all_load_numbers_only);

            // color_code_load_docs reads this shared static on frmRateConsNew rather than
            // all_load_numbers, so anything that replaces that static changes which rows turn
            // green.
            frmRateConsNew.all_loads_finder_holder = all_load_numbers;
            foreach (var this_single_file in frmAddMultipleDocuments.load_docs_selected)
            {
                bool matched_file_name = false;
                bool already_saved = false;
                // Matches one file name at a time against all loads. Only the first result is used
                // below.
                List<get_load_number_and_pod_title> all_matched_files_from_file_title = get_load_number_and_pod_title.get_load_files(null, all_load_numbers, new List<string> { this_single_file.fileSource });

                if (all_matched_files_from_file_title.Count > 0)
                {
                    // A file whose name already matched a load keeps that load.
                    matched_file_name = all_load_numbers.Select($"LoadNumber = '{sql_value(this_single_file.loadNumber)}'").Length > 0;
                    if (!matched_file_name)
                    {
                        // The matcher's load number replaces the one on the shared
                        // load_docs_selected item only when the item's current number is not a
                        // known load.
                        this_single_file.loadNumber = all_matched_files_from_file_title[0].load_Number;
                        matched_file_name = all_matched_files_from_file_title[0].load_Matched;
                    }

                    var this_load_documents = all_load_numbers.Select($"LoadNumber = '{this_single_file.loadNumber}'").FirstOrDefault();

                    if (this_load_documents != null)
                    {
                        string this_load_confirmation = this_load_documents["RateConfirmation"].ToString();
                        string this_load_bol = this_load_documents["BOL"].ToString();
                        string this_load_lumper = this_load_documents["LumperDoc"].ToString();
                        var doc_names_to_compare = new List<string> { "Confirmation", "BOL", "Lumper" };
                        var this_doc_name_info = new List<string> { this_load_confirmation, this_load_bol, this_load_lumper };

                        // already_saved becomes true only when the matched title is Confirmation,
                        // BOL or Lumper and the load's matching column holds that same word.
                        // Example: title BOL with the BOL column holding "BOL" gives true; any
                        // other value there gives false. TONU never counts as saved.
                        for (int i = 0; i < doc_names_to_compare.Count; i++)
                        {
                            var this_doc_name = doc_names_to_compare[i];
                            var this_doc_name_value = this_doc_name_info[i];
                            if (all_matched_files_from_file_title[0].doc_Title == this_doc_name && this_doc_name == this_doc_name_value)
                            {
                                already_saved = true;
                            }
                        }
                    }

                }
                List<object> file_info = new List<object>();
                file_info.Add(this_single_file.fileSource);
                // A missing load number shows as UNASSIGNED, which is not in dtLoadNumbers, so
                // that row fails the close check until it is changed. Otherwise the ends are
                // trimmed once each, in the order '-', '_', '.', then whitespace. Example:
                // "-_123." becomes "123", while "_-123" becomes "-123" because the '-' pass runs
                // before the '_' pass.
                file_info.Add(this_single_file.loadNumber == null ? "UNASSIGNED" : this_single_file.loadNumber.Trim(new char[] { '-' }).Trim(new char[] { '_' }).Trim(new char[] { '.' }).Trim());
                file_info.Add(this_single_file.docTitleSource);
                file_info.Add(this_single_file.docTitle);
                file_info.Add("View Document");
                // Only the starting value; color_code_load_docs recomputes doc_match from the load
                // table at the end of Load.
                file_info.Add(matched_file_name);
                file_info.Add(already_saved);
                files_info.Rows.Add(file_info.ToArray());
            }
            dgvDocuments.DataSource = files_info;
            // The hidden file_name column still holds the full path that cell clicks and
            // FormClosing read.
            if (dgvDocuments.Columns.Contains("file_name")) { dgvDocuments.Columns["file_name"].Visible = false; }

            List<DataGridView> allDataGridViews = new List<DataGridView> { dgvDocuments, dgvLoadsFound, dgvLoadNumberFinder };
            foreach (var dgv in allDataGridViews)
            {
                dgv.Visible = true;
                dgv.EnableHeadersVisualStyles = false;
                dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10F, FontStyle.Bold);
                dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                dgv.BackgroundColor = appColors.lightNavy2;
                dgv.GridColor = appColors.lightNavy2;
                dgv.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
                dgv.DefaultCellStyle.ForeColor = appColors.lightNavy2;
                dgv.RowHeadersVisible = false;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Because adding rows is turned off, no placeholder row exists, and the IsNewRow
                // checks elsewhere always pass.
                dgv.AllowUserToAddRows = false;
            }
            if (dgvDocuments.Columns.Contains("doc_title_source")) { dgvDocuments.Columns["doc_title_source"].ReadOnly = true; }
            if (dgvDocuments.Columns.Contains("view_document")) { dgvDocuments.Columns["view_document"].ReadOnly = true; }
            if (dgvLoadsFound.Columns.Contains("LoadNumber")) { dgvLoadsFound.Columns["LoadNumber"].HeaderText = "Load Number"; }
            checkBoxViewSideBySide.ForeColor = appColors.lightLightGrayText;

            // Each entry is column|header|fill weight, split first on ',' and then on '|'; an
            // entry without exactly three parts is skipped. Under Fill sizing the weights are
            // relative, so source document (50) gets about 1.7 times the width of load number
            // (30).
            List<string> headerTexts = $@"load_number|Load Number|30,doc_title_source|Source Document|50,doc_title|Title|15,view_document|View Document|25,doc_match|OK|10,doc_exists|Previously Saved|20".Split(',').ToList();
            // doc_match is read-only because color_code_load_docs sets it. load_number and
            // doc_title stay editable for CellEndEdit to check.
            List<string> readOnlyColumns = $@"doc_title_source,view_document,doc_match".Split(',').ToList();
            foreach (var headerText in headerTexts)
            {
                string[] headerTextParts = headerText.Split('|');
                if (headerTextParts.Length == 3)
                {
                    dgvDocuments.Columns[headerTextParts[0]].HeaderText = headerTextParts[1];
                    dgvDocuments.Columns[headerTextParts[0]].FillWeight = Convert.ToInt32(headerTextParts[2]);
                    if (readOnlyColumns.Contains(headerTextParts[0]))
                    {
                        dgvDocuments.Columns[headerTextParts[0]].ReadOnly = true;
                    }
                }
            }


            // Only the load documents department gets titles. Without them, every title entry is
            // rejected in CellEndEdit and in FormClosing.
            if (document_department == Dept.LOAD_DOCUMENTS)
            {
                docNameOptions.AddRange(new string[] { $@"BOL", $@"Confirmation", $@"Lumper", $@"TONU" });
            }

            // The combo box is hidden by the designer but still receives the same options list.
            comboBoxDocumentNames.Items.Clear();
            comboBoxDocumentNames.Items.AddRange(docNameOptions.ToArray());

            //setup the find loadnumber datasource
            List<get_load_number_and_pod_title.find_bol_load_number> find_bol_list = new List<get_load_number_and_pod_title.find_bol_load_number>();
            // The finder grid starts bound to a single blank criteria row, with stop_from set to
            // an empty string.
            find_bol_list.Add(new get_load_number_and_pod_title.find_bol_load_number() { stop_from = "" });
            dgvLoadNumberFinder.DataSource = find_bol_list;

            List<string> load_number_finder_columns = $@"driver_reference,delivery_date,stop_from,stop_to,load_number,load_date,load_number_manual_entry".Split(',').ToList();
            List<string> load_number_finder_headers = $@"Driver,Delivery Date,Pick Up City State Or Zip,Delivery City State Or Zip,Load Number,Load Date,Manual Load Number".Split(',').ToList();
            List<int> load_number_finder_width = new List<int>() { 13, 18, 40, 40, 26, 20, 26 };
            // Headers and weights are looked up by each generated column's name. A column whose
            // name is not in load_number_finder_columns gives IndexOf -1 and throws, so the lists
            // must cover every column that find_bol_load_number produces.
            foreach (DataGridViewColumn this_column in dgvLoadNumberFinder.Columns)
            {
                this_column.HeaderText = load_number_finder_headers[load_number_finder_columns.IndexOf(this_column.Name)];
                this_column.FillWeight = load_number_finder_width[load_number_finder_columns.IndexOf(this_column.Name)];
            }
            try
            {
                // Shrinks the finder to the header plus exactly one row plus 2 px. When there is
                // no row, the index throws and the height is left as designed.
                dgvLoadNumberFinder.Height = dgvLoadNumberFinder.ColumnHeadersHeight + dgvLoadNumberFinder.Rows[0].Height + 2;
            }
            catch { }


            // Colours every row once, now that doc_match and doc_exists are bound.
            color_code_load_docs();

            // Setting both limits to the current size stops the form from being resized.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;

            // View Existing Load Files stays hidden until a row whose load is known is clicked.
            // Send Message appears only in support mode or when at least one sending phone is
            // configured.
            btnSendMessage.Visible = buttonViewExistingFiles.Visible = false;
            if (Helper._support_ || Helper.phones_twilio.Count > 0)
            {
                btnSendMessage.Visible = true;
            }
        }
        private void frmAddMultipleDocuments_FormClosing(object sender, FormClosingEventArgs e)
        {
            load_docs_matched = new List<auto_read_load_docs>();
            saveCount++;
            // Only the first close after Save fills the matched list, which the main window
            // uploads. Any close without Save, or any later close, just unbinds the grid and
            // returns. saveCount is never reset, so a second Save on the same instance adds nothing.
            if (saving_docs == false || saveCount > 1)
            {
                dgvDocuments.DataSource = null;
                return;
            }
            // The flag is cleared before the rows are validated, so a close raised again takes
            // the early return above.
            saving_docs = false;
            // A row is kept only if it has a load number and a title, the load is in
            // dtLoadNumbers, the title is in docNameOptions, doc_exists is false, and no earlier
            // kept row has the same file and load. Example: one file listed twice under load 12345
            // yields one entry, while the same file under two different loads yields two.
            if (dgvDocuments.DataSource != null)
            {
                DataTable dt = (DataTable)dgvDocuments.DataSource;
                foreach (DataRow dr in dt.AsEnumerable())
                {
                    bool dr_is_valid = true;
                    if (string.IsNullOrWhiteSpace(dr["load_number"].ToString())) { dr_is_valid = false; }
                    if (string.IsNullOrWhiteSpace(dr["doc_title"].ToString())) { dr_is_valid = false; }
                    if (dtLoadNumbers.Select($"LoadNumber = '{dr["load_number"].ToString()}'").FirstOrDefault() == null) { dr_is_valid = false; }
                    if (docNameOptions == null || dt.Columns.Contains("doc_title") == false || dt.Columns.Contains("doc_exists") == false || !docNameOptions.Contains(dr["doc_title"].ToString()) || (bool)dr["doc_exists"]) { dr_is_valid = false; }
                    if (load_docs_matched.Where(a => a.fileSource == dr["file_name"].ToString() && a.loadNumber == dr["load_number"].ToString()).Count() > 0) { dr_is_valid = false; }

                    if (dr_is_valid)
                    {
                        load_docs_matched.Add(new auto_read_load_docs { fileSource = dr["file_name"].ToString(), loadNumber = dr["load_number"].ToString(), docTitle = dr["doc_title"].ToString() });
                    }
                }
            }
        }
        /// <summary>
        /// Handles a click on the content of any cell. It shows the clicked row's load, fetches
        /// that load's stored documents, and opens the file when the click lands in view_document.
        /// </summary>
        private void dgvDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string enteredLoadNumber = "";
            // Cleared first, so a click on a row with an unknown load does not leave the previous
            // load's documents available to View Existing Load Files.
            thisSelectedLoadDocuments = new DataTable();
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !dgvDocuments.Rows[e.RowIndex].IsNewRow)
            {
                string selectedFile = dgvDocuments["file_name", e.RowIndex].Value.ToString();
                enteredLoadNumber = dgvDocuments["load_number", e.RowIndex].Value.ToString();
                if (dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber}'").Count() > 0)
                {
                    buttonViewExistingFiles.Enabled = true;
                    buttonViewExistingFiles.Visible = true;
                    // Fetches the carrier's stored documents in department '1001' for this load.
                    // documents_on_file and the View Existing Load Files button then reuse the
                    // result.
                    thisSelectedLoadDocuments = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{sql_value(Helper.carrier.Item1)}' AND Doc_Dept = '1001' AND LoadNumber = '{sql_value(enteredLoadNumber)}'");
                }
                else
                {
                    // For an unknown load the button is enabled but hidden, so it cannot be
                    // clicked until a known load is selected.
                    buttonViewExistingFiles.Enabled = true;
                    buttonViewExistingFiles.Visible = false;
                }
                display_selected_load(enteredLoadNumber);

                // A file opens only when the click is in the view_document column and the path
                // still exists on disk.
                if (File.Exists(selectedFile) && dgvDocuments.Columns[e.ColumnIndex].Name == "view_document")
                {
                    if (checkBoxViewSideBySide.Checked)
                    {
                        string RateCon_File_Location = "";
                        // Side-by-side view needs a stored Confirmation for the same load and
                        // takes the first one found. Without one, the plain single viewer opens
                        // instead.
                        List<string> rateConFiles = thisSelectedLoadDocuments.AsEnumerable().Where(dr => dr["Doc_Title"].ToString() == "Confirmation" && dr["LoadNumber"].ToString() == enteredLoadNumber).Select(dr => dr["Doc_Name"].ToString()).ToList();
                        if (rateConFiles.Count > 0)
                        {
                            // The local copy is expected under doc_Destination/1001/. When it is
                            // absent, constructing ftp_Download_Doc with the file name is the only
                            // step taken; the object is not kept.
                            RateCon_File_Location = Helper.doc_Destination + "/1001/" + rateConFiles[0];
                            if (!System.IO.File.Exists(RateCon_File_Location))
                            {
                                ftp_Download_Doc downloader = new ftp_Download_Doc(new FileInfo(RateCon_File_Location).Name, Dept.LOAD_DOCUMENTS);
                            }
                            // The viewer's inputs are static fields, so they are set before the
                            // side-by-side form is created.
                            frmViewDocumentsSideBySide.RateCon_ToView = RateCon_File_Location;
                            frmViewDocumentsSideBySide.BOL_ToView = selectedFile;
                            frmViewDocumentsSideBySide.load_number_ToView = enteredLoadNumber;
                            frmViewDocumentsSideBySide sideBySide_View = new frmViewDocumentsSideBySide();
                            sideBySide_View.Show();
                        }
                        else
                        {
                            ManageDocuments.docViewerNewDoc(selectedFile, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination);
                        }
                    }
                    else
                    {
                        ManageDocuments.docViewerNewDoc(selectedFile, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination);
                        this.Left = 5;
                    }
                }
            }
            else
            {
                // Reached when a header cell is clicked (row or column index -1); only the label
                // and the button are reset.
                lblDocumentList.Text = "Load Document List";
                buttonViewExistingFiles.Visible = false;
            }
            // Resets the finder grid to one blank row. The handler never reads its arguments, so
            // null is passed for the event args.
            dgvLoadNumberFinder_CellContentDoubleClick(dgvLoadNumberFinder, null);
        }
        /// <summary>
        /// Returns the text for the document list label, the stored documents as Documents objects,
        /// and the text for the driver label. The stored rows come from thisSelectedLoadDocuments,
        /// which is reloaded only for a known load when it lacks rows for that load.
        /// </summary>
        private (string, List<Documents>, string) documents_on_file(string enteredLoadNumber)
        {

            string message = "Load Document List" + "\n";
            if (dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber}'").Count() > 0)
            {
                // A table with fewer than two columns is the empty DataTable left by a reset, so
                // it is re-queried instead of being filtered.
                if (thisSelectedLoadDocuments.Columns.Count < 2 || thisSelectedLoadDocuments.Select($"LoadNumber = '{enteredLoadNumber}'").Count() < 1)
                {
                    thisSelectedLoadDocuments = getData.get_dt($@"SELECT {Helper.masterSelectDocumentMetadata} FROM tblTestDocs WHERE Doc_MC = '{sql_value(Helper.carrier.Item1)}' AND Doc_Dept = '1001' AND LoadNumber = '{sql_value(enteredLoadNumber)}'");
                }
            }
            if (dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber}'").Count() > 0)
            {
                message = "Load " + enteredLoadNumber + " Documents on file:" + "\n";
            }
            DataTable dtLoadDocuments = thisSelectedLoadDocuments;
            List<Documents> allDocs = new List<Documents>();
            string driver_name_cell = "Driver:";
            // The driver is looked up only when the load has at least one stored document; a load
            // with none leaves the label as plain "Driver:".
            if (dtLoadDocuments.Rows.Count > 0)
            {
                foreach (DataRow drDocList in dtLoadDocuments.AsEnumerable())
                {
                    allDocs.Add(new Documents()
                    {
                        Doc_Name = drDocList["Doc_Name"].ToString(),
                        LoadNumber = drDocList["LoadNumber"].ToString(),
                        Doc_Title = drDocList["Doc_Title"].ToString(),
                        Doc_Dept = drDocList["Doc_Dept"].ToString(),
                        Doc_Date = drDocList["Doc_Date"].ToString(),
                        dateSubmitted = drDocList["dateSubmitted"].ToString()
                    });
                    // Each title is listed once. The check is a substring test on the whole
                    // message built so far, header line included, so a title whose text already
                    // appears there is not added again.
                    if (!message.Contains(drDocList["Doc_Title"].ToString()))
                    {
                        message = message + "   " + drDocList["Doc_Title"].ToString() + "\n";
                    }
                }

                if (!string.IsNullOrWhiteSpace(enteredLoadNumber))
                {
                    var load_selected = dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber}'");
                    var driver_number = load_selected.Count() > 0 ? load_selected[0]["Driver"].ToString() : "";
                    if (!string.IsNullOrWhiteSpace(driver_number))
                    {
                        // Refreshes the shared driver cache when it is empty or holds no driver
                        // for the current carrier.
                        if (Helper.master_DriverList.Count < 1 || Helper.master_DriverList.Where(a => a.MC_Number == Helper.carrier.Item1).Count() < 1)
                        {
                            Helper.Get_Drivers_List("");
                        }
                        // The load's Driver column comes from LoadDriver1 and is matched against
                        // DriverNumber; the first match supplies the label, e.g. "Driver: <name> -
                        // <phone>".
                        var lclDriversList = Helper.master_DriverList.Where(a => a.DriverNumber == driver_number).Select(a => a).ToList();
                        if (lclDriversList.Count > 0)
                        {
                            driver_name_cell = driver_name_cell + " " + lclDriversList[0].FullName + " - " + lclDriversList[0].CellPhone;
                        }
                    }
                }
            }
            return (message, allDocs, driver_name_cell);
        }
        /// <summary>
        /// A row turns light green when its load number is in the shared all-loads table, and
        /// orange when it is green and doc_exists is also set. Other rows go back to the grid
        /// colour with both flags false. Because that table includes cancelled loads, a green row
        /// can still fail the close check.
        /// </summary>
        private void color_code_load_docs()
        {
            if (dgvDocuments.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvDocuments.Rows)
                {
                    if (dr.IsNewRow) { continue; }
                    var loadNumberSelected = dr.Cells["load_number"].Value.ToString();
                    if (frmRateConsNew.all_loads_finder_holder.Select($"LoadNumber = '{loadNumberSelected}'").Count() > 0)
                    {
                        dr.Cells["doc_match"].Value = true;
                        dr.Cells["doc_match"].Style.BackColor = Color.LightGreen;
                        dr.DefaultCellStyle.BackColor = Color.LightGreen;
                        if ((bool)dr.Cells["doc_exists"].Value)
                        {
                            dr.DefaultCellStyle.BackColor = Color.Orange;
                        }
                    }
                    else
                    {
                        dr.Cells["doc_match"].Value = false;
                        dr.Cells["doc_match"].Style.BackColor = dgvDocuments.DefaultCellStyle.BackColor;
                        dr.DefaultCellStyle.BackColor = dgvDocuments.DefaultCellStyle.BackColor;
                        if (!(bool)dr.Cells["doc_match"].Value)
                        {
                            dr.Cells["doc_exists"].Value = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same rule as the check in Load: true only for Confirmation, BOL or Lumper when
        /// the load's matching column holds that exact word. An unknown load or any other title
        /// gives false. The two copies must be kept in step.
        /// </summary>
        private bool load_document_previously_saved(string load_number, string doc_title)
        {
            bool does_document_exist = false;
            var this_load_documents = all_load_numbers.Select($"LoadNumber = '{load_number}'").FirstOrDefault();
            if (this_load_documents != null)
            {
                string this_load_confirmation = this_load_documents["RateConfirmation"].ToString();
                string this_load_bol = this_load_documents["BOL"].ToString();
                string this_load_lumper = this_load_documents["LumperDoc"].ToString();
                var doc_names_to_compare = new List<string> { "Confirmation", "BOL", "Lumper" };
                var this_doc_name_info = new List<string> { this_load_confirmation, this_load_bol, this_load_lumper };
                for (int i = 0; i < doc_names_to_compare.Count; i++)
                {
                    var this_doc_name = doc_names_to_compare[i];
                    var this_doc_name_value = this_doc_name_info[i];
                    if (doc_title == this_doc_name && this_doc_name == this_doc_name_value)
                    {
                        does_document_exist = true;
                    }
                }
            }
            return does_document_exist;
        }
        /// <summary>
        /// Fills the document list label and the driver label, then shows the exact load in
        /// dgvLoadsFound. The number is uppercased for the filter, which DataTable filters match
        /// without regard to case by default.
        /// </summary>
        private void display_selected_load(string load_number)
        {
            //Load Documents On File
            (string msg, List<Documents> docs, string driverLabel) doc_entered = documents_on_file(load_number);
            lblDocumentList.Text = doc_entered.msg;
            labelSelectedDriverName.Text = doc_entered.driverLabel;

            //Load Paperwork Match
            dgvLoadsFound.DataSource = new DataView(dtLoadNumbers, $@"LoadNumber = '{load_number.ToUpper()}'", "Date DESC", DataViewRowState.CurrentRows).ToTable();
            // Rebinding regenerates the columns, so the fill weights and the Delivery Date header
            // have to be set again after every bind.
            if (dgvLoadsFound.Columns.Contains("Delivery_Date"))
            {
                dgvLoadsFound.Columns["Delivery_Date"].FillWeight = 40;
                dgvLoadsFound.Columns["Delivery_Date"].HeaderText = "Delivery Date";
            }
            if (dgvLoadsFound.Columns.Contains("Date"))
            {
                dgvLoadsFound.Columns["Date"].FillWeight = 40;
            }
            if (dgvLoadsFound.Columns.Contains("Driver"))
            {
                dgvLoadsFound.Columns["Driver"].FillWeight = 40;
            }
            if (dgvLoadsFound.Columns.Contains("PickUp"))
            {
                dgvLoadsFound.Columns["PickUp"].FillWeight = 80;
            }
            if (dgvLoadsFound.Columns.Contains("Delivery"))
            {
                dgvLoadsFound.Columns["Delivery"].FillWeight = 80;
            }
            if (dgvLoadsFound.Columns.Contains("LoadNumber"))
            {
                dgvLoadsFound.Columns["LoadNumber"].FillWeight = 60;
            }
        }
        /// <summary>
        /// Checks the edited cell. A load number must already exist in dtLoadNumbers, a title is
        /// mapped to one of docNameOptions, and any change that passes updates doc_exists and the
        /// row colours.
        /// </summary>
        private void dgvDocuments_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !dgvDocuments.Rows[e.RowIndex].IsNewRow)
            {
                if (dgvDocuments.Rows[e.RowIndex].IsNewRow) { return; }
                if (dgvDocuments.Columns[e.ColumnIndex].Name == "load_number")
                {
                    string enteredLoadNumber = dgvDocuments[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgvDocuments[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                    // The loads grid shows partial matches first. Example: "123" lists every load
                    // containing 123 before the exact check below accepts or rejects the entry.
                    dgvLoadsFound.DataSource = new DataView(dtLoadNumbers, $@"LoadNumber LIKE '%{enteredLoadNumber.ToUpper()}%'", "Date DESC", DataViewRowState.CurrentRows).ToTable();

                    // A rejected load number clears the cell and returns early, so doc_exists and
                    // the colours are not recomputed for that edit.
                    if (!string.IsNullOrWhiteSpace(dgvDocuments[e.ColumnIndex, e.RowIndex].Value.ToString()) && dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber.ToUpper()}'").Count() < 1)
                    {
                        showAlert.msg_Info("Please enter a valid Load Number that has already been entered in ELNEBEX", "LOAD NUMBER NOT FOUND");
                        dgvDocuments[e.ColumnIndex, e.RowIndex].Value = "";
                        return;
                    }
                    (string msg, List<Documents> docs, string driverLabel) doc_entered = documents_on_file(enteredLoadNumber);
                    lblDocumentList.Text = doc_entered.msg;
                    labelSelectedDriverName.Text = doc_entered.driverLabel;
                }
                if (dgvDocuments.Columns[e.ColumnIndex].Name == "doc_title")
                {
                    string enteredDocName = dgvDocuments[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgvDocuments[e.ColumnIndex, e.RowIndex].Value.ToString();
                    string validatedDocName = "";
                    bool isValid = false;

                    // Free text is mapped to a title by keyword lists tested in order. A replaced
                    // value is the canonical word, which none of the later lists contains, so the
                    // first matching list wins. Example: "load bol" becomes Confirmation through
                    // "load", and "Truck Ordered Not Used" also becomes Confirmation because
                    // "order" is in the first list.
                    var list_of_rateCon = $"rate,ratecon,con,tender,load,tend,order,confirmation".Split(',').ToList();
                    var list_of_POD = $@"pod,bol,bill,lading,bill of lading,proof".Split(',').ToList();
                    var list_of_TONU = $@"tonu,t.o.n.u,truck,ordered".Split(',').ToList();
                    var list_of_Lumper = $@"lumper,lum,lam".Split(',').ToList();
                    if (list_of_rateCon.Where(a => enteredDocName.ToLower().Contains(a)).Count() > 0) { enteredDocName = "Confirmation"; }
                    if (list_of_POD.Where(a => enteredDocName.ToLower().Contains(a)).Count() > 0) { enteredDocName = "BOL"; }
                    if (list_of_TONU.Where(a => enteredDocName.ToLower().Contains(a)).Count() > 0) { enteredDocName = "TONU"; }
                    if (list_of_Lumper.Where(a => enteredDocName.ToLower().Contains(a)).Count() > 0) { enteredDocName = "Lumper"; }

                    // Matching is case-insensitive, and the canonical casing from docNameOptions
                    // is what gets written back to the cell.
                    foreach (var this_doc_name in docNameOptions)
                    {
                        if (this_doc_name.ToLower() == enteredDocName.ToLower().Trim())
                        {
                            isValid = true;
                            validatedDocName = this_doc_name;
                        }
                    }
                    // An empty entry passes and writes "", while a non-empty entry that matches no
                    // option is rejected with the list of allowed titles.
                    if (!string.IsNullOrWhiteSpace(dgvDocuments[e.ColumnIndex, e.RowIndex].Value.ToString()) && isValid == false)
                    {
                        showAlert.msg_Info("Please enter a valid ELNEBEX document title" + "\n\n" + string.Join("\n", docNameOptions.ToArray()), "DOCUMENT TITLE REQUIRED");
                        dgvDocuments[e.ColumnIndex, e.RowIndex].Value = "";
                        return;
                    }
                    dgvDocuments[e.ColumnIndex, e.RowIndex].Value = validatedDocName;
                }
                // Runs after any accepted edit to either column, since both the load and the title
                // decide whether the document already exists.
                if (dgvDocuments.Columns.Contains("load_number") && dgvDocuments.Columns.Contains("doc_title"))
                {
                    var doc_title = dgvDocuments["doc_title", e.RowIndex].Value.ToString();
                    var load_number = dgvDocuments["load_number", e.RowIndex].Value.ToString();
                    dgvDocuments["doc_exists", e.RowIndex].Value = load_document_previously_saved(load_number, doc_title);
                    color_code_load_docs();
                }
            }
        }
        /// <summary>
        /// The alert appears whenever the grid fails to parse or format a cell value, for example a
        /// value that does not fit the bool check columns.
        /// </summary>
        private void dgvDocuments_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            showAlert.msg_Info("Please enter correct data for the column selected", "INVALID DATA TYPE");
        }
        /// <summary>
        /// Opens the viewer on every stored document of the clicked load and refreshes both labels
        /// for it.
        /// </summary>
        private void dgvLoadsFound_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !dgvLoadsFound.Rows[e.RowIndex].IsNewRow)
            {
                var load_number = dgvLoadsFound["LoadNumber", e.RowIndex].Value.ToString().ToUpper();
                (string msg, List<Documents> docs, string driverLabel) doc_entered = documents_on_file(load_number);
                lblDocumentList.Text = doc_entered.msg;
                labelSelectedDriverName.Text = doc_entered.driverLabel;
                ManageDocuments.docViewerMultiple(doc_entered.docs, "");
            }
        }
        /// <summary>
        /// Builds a lookup record from the driver, the two stops and the delivery date, shows it in
        /// the finder, and writes its load_number into the selected document row.
        /// </summary>
        private void dgvLoadNumberFinder_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvLoadNumberFinder.Columns[e.ColumnIndex].Name == "delivery_date")
            {
                // A date result containing "valid" is treated as a failure and empties the cell;
                // otherwise the normalised text replaces what was typed.
                string val_da = Helper.get_date(dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value.ToString());
                dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value = val_da.Contains("valid") ? null : val_da;
            }

            string get_from_city_state_zip = "", get_to_city_state_zip = "", get_from_address_type = "", get_to_address_type = "";
            if (dgvLoadNumberFinder["stop_from", e.RowIndex].Value != null)
            {
                get_from_city_state_zip = Helper.get_address(dgvLoadNumberFinder["stop_from", e.RowIndex].Value == null ? "" : dgvLoadNumberFinder["stop_from", e.RowIndex].Value.ToString(), out get_from_address_type);
            }
            if (dgvLoadNumberFinder["stop_to", e.RowIndex].Value != null)
            {
                get_to_city_state_zip = Helper.get_address(dgvLoadNumberFinder["stop_to", e.RowIndex].Value == null ? "" : dgvLoadNumberFinder["stop_to", e.RowIndex].Value.ToString(), out get_to_address_type);
            }
            try
            {
                // The target is the row of dgvDocuments' first selected cell. With no selection
                // the index stays -1, the write below throws, and the catch ends the handler.
                int rowIndex_selected = -1;
                if (dgvDocuments.SelectedCells.Count > 0)
                {
                    rowIndex_selected = dgvDocuments.SelectedCells[0].OwningRow.Index;
                }
                find_bol_load_number get_loadNumber = new find_bol_load_number()
                {
                    driver_reference = dgvLoadNumberFinder["driver_reference", e.RowIndex].Value != null ? dgvLoadNumberFinder["driver_reference", e.RowIndex].Value.ToString().Trim() : "",
                    stop_from = string.IsNullOrWhiteSpace(get_from_city_state_zip) ? "" : get_from_city_state_zip.Replace("*, ", ""),
                    stop_to = string.IsNullOrWhiteSpace(get_to_city_state_zip) ? "" : get_to_city_state_zip.Replace("*, ", ""),
                    delivery_date = dgvLoadNumberFinder["delivery_date", e.RowIndex].Value != null ? dgvLoadNumberFinder["delivery_date", e.RowIndex].Value.ToString().Trim() : ""
                };
                List<find_bol_load_number> finderRows = new List<find_bol_load_number>() { get_loadNumber };
                // Binding an empty list first makes the grid rebuild its single row from the new
                // object.
                dgvLoadNumberFinder.DataSource = new List<find_bol_load_number>();
                dgvLoadNumberFinder.DataSource = finderRows;
                // Nothing here assigns load_number; whatever find_bol_load_number yields from the
                // four inputs is written into the documents grid without a dtLoadNumbers check.
                dgvDocuments["load_number", rowIndex_selected].Value = finderRows[0].load_number;

                string enteredLoadNumber = finderRows[0].load_number;
                display_selected_load(enteredLoadNumber);

                if (dgvDocuments.Columns.Contains("load_number") && dgvDocuments.Columns.Contains("doc_title"))
                {
                    var doc_title = dgvDocuments["doc_title", rowIndex_selected].Value.ToString();
                    var load_number = dgvDocuments["load_number", rowIndex_selected].Value.ToString();
                    dgvDocuments["doc_exists", rowIndex_selected].Value = load_document_previously_saved(load_number, doc_title);
                    color_code_load_docs();
                }
            }
            catch
            {
                return;
            }
            finally
            {
                dgvDocuments.Refresh();
            }
        }
        /// <summary>
        /// Resets the finder to one blank criteria row. Its arguments are never read, which lets
        /// CellContentClick call it with null.
        /// </summary>
        private void dgvLoadNumberFinder_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            find_bol_load_number get_loadNumber = new find_bol_load_number() { stop_from = "" };
            dgvLoadNumberFinder.DataSource = new List<find_bol_load_number>();
            dgvLoadNumberFinder.DataSource = new List<find_bol_load_number>() { get_loadNumber };
        }
        /// <summary>
        /// Having a handler attached stops the grid from showing its default error dialog for bad
        /// finder values, such as text in a typed column.
        /// </summary>
        private void dgvLoadNumberFinder_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Prefills a text message to the driver of the selected row's load and opens the messaging
        /// form. The load number is blanked when it is not in dtLoadNumbers, and the driver number
        /// is empty when there is no selection or no match.
        /// </summary>
        private void btnSendMessage_Click(object sender, EventArgs e)
        {
            int sendMessage_row_index_first = -1;
            if (dgvDocuments.SelectedCells.Count > 0)
            {
                sendMessage_row_index_first = dgvDocuments.SelectedCells[0].OwningRow.Index;
            }
            var enteredLoadNumber = sendMessage_row_index_first > -1 ? dgvDocuments["load_number", sendMessage_row_index_first].Value.ToString().ToUpper() : "";
            var load_selected = dtLoadNumbers.Select($"LoadNumber = '{enteredLoadNumber}'");
            var driver_number = sendMessage_row_index_first > -1 && load_selected.Count() > 0 ? load_selected[0]["Driver"].ToString() : "";
            if (load_selected.Count() < 1) { enteredLoadNumber = ""; }
            if (Helper.master_DriverList.Count < 1 || Helper.master_DriverList.Where(a => a.MC_Number == Helper.carrier.Item1).Count() < 1)
            {
                Helper.Get_Drivers_List("");
            }
            string sent_to = "";
            var loadDriverInfo = Helper.master_DriverList.Where(a => a.DriverNumber == driver_number).FirstOrDefault();
            if (loadDriverInfo != null)
            {
                sent_to = loadDriverInfo.CellPhone + " Driver " + driver_number + " " + loadDriverInfo.FullName;
            }
            // frmTextMessages reads this static, so it is set before the form is created. The
            // sender is the first configured phone, falling back to the support number in support
            // mode, otherwise empty.
            frmTextMessages.textMsg = new emailsSent()
            {
                staffID = driver_number,
                subject = "Load Number: " + enteredLoadNumber,
                bodyMessage = "Please send a clearer BOL",
                LoadNumber = enteredLoadNumber,
                sentTo = sent_to,
                sentFrom = Helper.phones_twilio.Count > 0 ? Helper.phones_twilio[0] : (Helper._support_ ? Helper.phone_twilio_elnebex : "")
            };
            frmTextMessages txM = new frmTextMessages();
            txM.Show();
        }

        /// <summary>
        /// Opens the documents held from the last row click, with the first row's Doc_Name passed
        /// as the document to show. Nothing opens when no stored documents were found.
        /// </summary>
        private void buttonViewExistingFiles_Click(object sender, EventArgs e)
        {
            var this_carrier = Helper.carrier;
            string this_department_selected = Dept.LOAD_DOCUMENTS;
            string enteredDocName = "";

            var loadDocs = thisSelectedLoadDocuments;
            if (loadDocs != null && loadDocs.Rows.Count > 0)
            {
                try { enteredDocName = thisSelectedLoadDocuments.Rows[0]["Doc_Name"].ToString(); } catch { }

                showAlert.getProcessingCounter("Load Documents", "Processing, please wait...");
                // The worker only sleeps, and the loop keeps messages pumping during those 300 ms
                // so the processing counter can paint before the viewer is opened.
                BackgroundWorker bgwMessages = new BackgroundWorker();
                bgwMessages.DoWork += new DoWorkEventHandler((object sb, DoWorkEventArgs eeb) =>
                {
                    Thread.Sleep(300);
                });
                bgwMessages.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object sb, RunWorkerCompletedEventArgs eeb) =>
                {
                });
                bgwMessages.RunWorkerAsync();

                while (bgwMessages.IsBusy)
                {
                    Application.DoEvents();
                }

                ManageDocuments.docViewerMultiple(null, enteredDocName, loadDocs);
                frmProcessCounter.processingStatement = "";
                frmProcessCounter.processingStatementDisplayTime = 500;
            }
            this.Left = 5;
        }
        /// <summary>
        /// The flag has to be set before Close, because Close runs FormClosing at once and that is
        /// where the rows are checked and copied out.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            saving_docs = true;
            this.Close();
        }

        /// <summary>
        /// The grid is unbound before closing. FormClosing then sees no Save and returns without
        /// building load_docs_matched.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            dgvDocuments.DataSource = null;
            this.Close();
        }

        /// <summary>
        /// Doubles single quotes so the value stays a single literal in SQL and DataTable filters,
        /// and turns null into an empty string. Example: O'Hare becomes O''Hare.
        /// </summary>
        private static string sql_value(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
