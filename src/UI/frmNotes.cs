/*
 * Shows the notes for one record and lets the user add a new one, in a topmost window with its own
 * title bar. On load it copies the note context (department code, record id, user and view-all
 * flag) and the notes table from Helper, builds a DataView row filter in notesDisplay_automatic,
 * and writes the matching rows into richTextNotes, newest first, with dates and print markers
 * highlighted. The filter used is kept in the hidden lblNotesFilerString. Saving passes the note
 * to enterNotes, reloads master_Notes from tblNotes for the same record, and redraws using that
 * stored filter.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmNotes : Form
    {
        #region Fields

        /// <summary>
        /// Starts as Helper.dt_Notes_Notes and is replaced by a fresh query result after each save.
        /// Every display builds its DataView over this table.
        /// </summary>
        private DataTable master_Notes;

        /// <summary>
        /// Taken from Helper.carrier.Item1. It is passed to enterNotes and used in the MC_Number
        /// condition when notes are reloaded.
        /// </summary>
        private String _MC;

        /// <summary>
        /// Maps department codes to the names shown in the header. Several codes share a name; for
        /// example, both 1002 and 1007 show "Driver".
        /// </summary>
        private Dictionary<string, string> deptAndOwner;

        // these  variables are being set in form load to handle notes setting
        private String elnebex_user_for_note = "";

        /// <summary>
        /// Copied from Helper in frmNotes_Load. It selects both the row filter and the branch that
        /// btnNotesSaveNote_Click takes.
        /// </summary>
        private String dept_for_note = "";
        /// <summary>
        /// Record id for the note, copied from Helper in frmNotes_Load. Depending on the department
        /// it is matched against Other_ID or LoadNumber.
        /// </summary>
        private String id_number_for_note = "";
        /// <summary>
        /// When this is "Yes", every note for the load number is shown, whatever its department.
        /// </summary>
        private String view_all_notes = "";
        private List<string> Ref_ID_Driver = new List<string>() { "panelDriverSettlement" };
        private List<string> Ref_ID_Load = new List<string>() { "panelAllOther", "panelNewLoads", "panelLandingPage", "panelFactorAndBrokerPmts" };

        #endregion Fields

        /// <summary>
        /// The standard control box is turned off, so buttonMinimize, buttonMaximize and
        /// buttonClose, wired up here, act as the window buttons. Colours are applied after
        /// InitializeComponent so they override the designer values.
        /// </summary>
        public frmNotes()
        {
            InitializeComponent();

            _MC = Helper.carrier.Item1;
            // Cleared so the designer placeholder text never shows before notes are loaded.
            lblNotesNumberOfNotes.Text = "";

            deptAndOwner = new Dictionary<string, string>();
            deptAndOwner.Add("1001", "Load");
            deptAndOwner.Add("1002", "Driver");
            deptAndOwner.Add("1003", "Truck");
            deptAndOwner.Add("1004", "Trailer");
            deptAndOwner.Add("1005", "Staff");
            deptAndOwner.Add("1007", "Driver");
            deptAndOwner.Add("1009", "Owner");
            deptAndOwner.Add("1015", "Staff");
            deptAndOwner.Add("1022", "Load");


            this.TopMost = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.BackColor = appColors.lightNavy2;

            ELNEBEX.UI.moveControl.moveOtherWithMouse(panelMenuHolder, this);
            // The border style is assigned twice. Fixed3D, set last, is the one that takes effect.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.ControlBox = false;

            this.panelMenuHolder.BackColor = appColors.lightNavy2;
            this.buttonClose.ForeColor = appColors.lightLightGrayText;
            this.menuStripMain.ForeColor = this.labelELNEBEXVersion.ForeColor = appColors.lightLightGrayText;
            this.menuStripMain.BackColor = panelMenuHolder.BackColor;
            this.labelELNEBEXVersion.Text = $"TalneVik(ELNEBEX) v {Helper.version_}    Notes";

            this.buttonMinimize.Click += buttonMinimize_Click;
            this.buttonMaximize.Click += buttonMaximize_Click;
            this.buttonClose.Click += buttonClose_Click;

            // Double-clicking the custom title panel behaves like double-clicking a normal title
            // bar: it toggles maximize.
            this.panelMenuHolder.DoubleClick += panelMenuHolder_DoubleClick;
            this.Text = "";
        }

        private void panelMenuHolder_DoubleClick(object sender, EventArgs e)
        {
            buttonMaximize_Click(this.buttonMaximize, null);
        }

        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// A maximized window goes back to Normal. Any other state, including Minimized, goes to
        /// Maximized.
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Notes are drawn only when view_all_notes is "Yes" or the record id is not blank.
        /// Otherwise richTextNotes stays empty and the count label stays blank.
        /// </summary>
        private void frmNotes_Load(object sender, EventArgs e)
        {
            lblNotesHeader.ForeColor = appColors.lightNavy2;

            lblNotesHeader.BackColor = panelNotes.BackColor;

            // Only buttons placed directly on panelNotes are recoloured. The title bar buttons sit
            // in panelMenuHolder and keep their own colours.
            foreach (Button btn in panelNotes.Controls.OfType<Button>())
            {
                btn.BackColor = appColors.lightNavy2;
                btn.ForeColor = appColors.lightLightGrayText;
            }

            // Until a save happens, this table is the only source for every view drawn by this
            // form.
            master_Notes = Helper.dt_Notes_Notes;

            dept_for_note = Helper.note_dept;
            id_number_for_note = Helper.note_owner_id_number;
            elnebex_user_for_note = Helper.note_elnebex_user_id;
            view_all_notes = Helper.user_to_view_all_notes;

            // The record id is passed as the id argument with an empty load number. For
            // departments 1001 and 1022, notesDisplay_automatic then treats it as a load number.
            string loadNumber = id_number_for_note; //this should work for all LOAD REF ID

            if (view_all_notes == "Yes")
            {
                notesDisplay_automatic(richTextNotes, "", loadNumber, dept_for_note, "Yes");  //use "Yes" to return all notes for a load
            }
            else if (!string.IsNullOrWhiteSpace(id_number_for_note))
            {
                notesDisplay_automatic(richTextNotes, "", loadNumber, dept_for_note);
            }

            // For departments whose name does not contain "load", the header is rewritten. For
            // example, department 1003 with id 57 gives "Notes:   Truck: 57".
            string depName = "";
            deptAndOwner.TryGetValue(dept_for_note, out depName);
            if (!depName.ToLower().Contains("load"))
                lblNotesHeader.Text = "Notes:   " + depName + ": " + loadNumber;

            // When both the current load's broker and Form1.NoteRequester are "AMAZON", the form
            // is placed at the bottom-left of the primary working area. For example, a 1040-pixel
            // working area and a 474-pixel form put the top at y = 566. NoteRequester is then
            // cleared, so only this one opening is repositioned.
            if (Form1.currentLoad?.Load?.LoadBroker != null)
            {
                // default form location on the desktop
                if (Form1.currentLoad?.Load?.LoadBroker == "AMAZON" && Form1.NoteRequester == "AMAZON")
                {
                    Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                    this.Location = new Point(0, rect.Height - this.Height);
                    Form1.NoteRequester = "";
                }
            }
        }

        /// <summary>
        /// Draws notes the same way as notesDisplay_automatic, but takes an already-built filter
        /// string and leaves the header untouched.
        /// </summary>
        private void notesDisplay_automatic_after_addingNote(RichTextBox txtSource, string fFilter_saved, string ID_Number, string dept_Number)
        {
            DataView dv;
            DataTable dt;

            dv = new DataView(this.master_Notes, fFilter_saved, "NoteID DESC", DataViewRowState.CurrentRows);
            dt = dv.ToTable();

            // Rows are sorted by dateSubmitted, newest first. Row 0 is therefore the latest note
            // and the last row the earliest, which the count label relies on.
            dv = new DataView(this.master_Notes, fFilter_saved, "dateSubmitted DESC", DataViewRowState.CurrentRows);
            dt = dv.ToTable();

            txtSource.Text = "";
            String fullNotes = "";
            foreach (DataRow n in dt.Rows)
            {
                string submittedBy = n["submittedBy"].ToString();
                // The submitter is trimmed to the ELNEBEX user name, the same way as in
                // notesDisplay_automatic.
                if (submittedBy.Contains("IP: ") && submittedBy.Contains("ELNEBEX_User: "))
                {
                    submittedBy = submittedBy.Substring(submittedBy.IndexOf("ELNEBEX_User: ")).Replace("ELNEBEX_User: ", "").Trim();
                    if (submittedBy.Contains("Time: "))
                        submittedBy = submittedBy.Substring(0, submittedBy.IndexOf("Time: ")).Trim();
                }

                // Each note becomes a header line, then the note text, then a dashed separator.
                // The header line holds the date, " by name" when a submitter exists, and **PRINT
                // PUBLIC** when forPrint is not blank.
                fullNotes += n["dateSubmitted"].ToString() + (String.IsNullOrWhiteSpace(submittedBy) ? "" : " by " + submittedBy) + "    " + (string.IsNullOrWhiteSpace(n["forPrint"].ToString()) ? "" : "**PRINT PUBLIC**") + "\n" + n["NoteText"].ToString() + "\n" + "    ------------------------------------------------------------------------------------------------\n";
            }

            lblNotesNumberOfNotes.Text = "";
            // With no rows, the text box stays cleared and the label stays empty. Otherwise the
            // label reads, for example, "3 notes between A and B", where A is the oldest and B the
            // newest time in M/d/yyyy h:mm tt. A single row gives "1 note" with the same time
            // twice.
            if (dt.Rows.Count > 0)
            {
                txtSource.Text = fullNotes;

                //highlights datetime of the notes to make it easy to seperate notes
                string pattern1 = "\\d{1,2}\\/\\d{1,2}\\/\\d{2,4}\\s(\\d{1,2}\\:\\d{2}\\:\\d{2}\\s*(am|AM|pm|PM))?";
                // The asterisks are escaped so the literal marker written in the note header is
                // matched.
                string pattern2 = "\\*\\*PRINT PUBLIC\\*\\*";

                //pattern1
                MatchCollection matchesPattern1 = Regex.Matches(this.richTextNotes.Text, pattern1);
                // Any highlighting error is swallowed, so the notes stay visible as plain text.
                try
                {
                    List<string> pattern1Values = new List<string>();
                    for (int i = 0; i < matchesPattern1.Count; i++)
                    {
                        pattern1Values.Add(matchesPattern1[i].Value);
                    }
                    runRegex_and_highlight_text(txtSource, pattern1Values, System.Drawing.Color.LightGray);
                }
                catch { }

                //pattern2
                MatchCollection matchesPattern2 = Regex.Matches(this.richTextNotes.Text, pattern2);
                try
                {
                    List<string> pattern2Values = new List<string>();
                    for (int i = 0; i < matchesPattern2.Count; i++)
                    {
                        pattern2Values.Add(matchesPattern2[i].Value);
                    }
                    runRegex_and_highlight_text(txtSource, pattern2Values, System.Drawing.Color.Orange);
                }
                catch { }

                //display the number of notes
                lblNotesNumberOfNotes.Text = string.Format("{0} note{1} between {2} and {3}"
                    , dt.Rows.Count
                    , dt.Rows.Count == 1 ? "" : "s"
                    , DateTime.Parse(dt.Rows[dt.Rows.Count - 1]["dateSubmitted"].ToString()).ToString("M/d/yyyy h:mm tt")
                    , DateTime.Parse(dt.Rows[0]["dateSubmitted"].ToString()).ToString("M/d/yyyy h:mm tt"));
            }
        }

        /// <summary>
        /// The default filter matches Other_ID and Dept; for example, department 1003 with id 57
        /// gives "Other_ID = '57' AND Dept = '1003'". For departments 1001 and 1022 with an id, the
        /// id becomes the load number and LoadNumber is matched instead. Department 1022 with id
        /// 5120 gives "LoadNumber = '5120' AND Dept = '1022'". A blank department or 1001 also
        /// accepts rows whose Dept is null. When viewAllNotes is "Yes", only LoadNumber is matched.
        /// </summary>
        private void notesDisplay_automatic(RichTextBox txtSource, string load_number, string ID_Number, string dept_Number, string viewAllNotes = "")
        {
            try
            {
                string fFilter = "Other_ID = '" + ID_Number + "' AND Dept = '" + dept_Number + "'";
                List<string> notesOnLoadDepts = new List<string>() { "1001", "1022" };

                if (notesOnLoadDepts.Contains(dept_Number) && ID_Number != "")
                    load_number = ID_Number;

                if (!string.IsNullOrWhiteSpace(load_number))
                {
                    fFilter = "LoadNumber = '" + load_number + "' AND Dept" + (string.IsNullOrWhiteSpace(dept_Number) ? " IS NULL" : " = '" + dept_Number + "'");
                    if (string.IsNullOrWhiteSpace(dept_Number) || dept_Number == "1001")
                        fFilter = "LoadNumber = '" + load_number + "' AND (Dept IS NULL OR Dept = '1001')";
                }

                if (viewAllNotes == "Yes")
                {
                    fFilter = "LoadNumber = '" + load_number + "'";
                }

                // The filter is stored in this hidden label so that btnNotesSaveNote_Click can
                // redraw the same set of notes after reloading.
                lblNotesFilerString.Text = fFilter;
                DataView dv;
                DataTable dt;
                dv = new DataView(this.master_Notes, fFilter, "NoteID DESC", DataViewRowState.CurrentRows);
                dt = dv.ToTable();

                dv = new DataView(this.master_Notes, fFilter, "dateSubmitted DESC", DataViewRowState.CurrentRows);
                dt = dv.ToTable();

                txtSource.Text = "";
                // This header is replaced again at the end of the method, this time with the
                // department name.
                lblNotesHeader.Text = "Notes:   Ref ID: " + (string.IsNullOrWhiteSpace(load_number) ? ID_Number : load_number);
                String fullNotes = "";
                foreach (DataRow n in dt.Rows)
                {
                    // The stored submitter may hold "IP: ... ELNEBEX_User: name Time: ...". In
                    // that case only the name is shown. For example, "IP: x ELNEBEX_User: jsmith
                    // Time: y" becomes "jsmith".
                    string submittedBy = n["submittedBy"].ToString();
                    if (submittedBy.Contains("IP: ") && submittedBy.Contains("ELNEBEX_User: "))
                    {
                        submittedBy = submittedBy.Substring(submittedBy.IndexOf("ELNEBEX_User: ")).Replace("ELNEBEX_User: ", "").Trim();
                        if (submittedBy.Contains("Time: "))
                            submittedBy = submittedBy.Substring(0, submittedBy.IndexOf("Time: ")).Trim();
                    }

                    fullNotes += n["dateSubmitted"].ToString() + (String.IsNullOrWhiteSpace(submittedBy) ? "" : " by " + submittedBy) + "    " + (string.IsNullOrWhiteSpace(n["forPrint"].ToString()) ? "" : "**PRINT PUBLIC**") + "\n" + n["NoteText"].ToString() + "\n" + "    ------------------------------------------------------------------------------------------------\n";
                }

                lblNotesNumberOfNotes.Text = "";
                if (dt.Rows.Count > 0)
                {
                    txtSource.Text = fullNotes;

                    //highlights datetime of the notes to make it easy to seperate notes
                    string pattern1 = "\\d{1,2}\\/\\d{1,2}\\/\\d{2,4}\\s(\\d{1,2}\\:\\d{2}\\:\\d{2}\\s*(am|AM|pm|PM))?";
                    string pattern2 = "(\\*\\*PRINT PUBLIC\\*\\*)";

                    //pattern1
                    MatchCollection matchesPattern1 = Regex.Matches(this.richTextNotes.Text, pattern1);
                    try
                    {
                        List<string> pattern1Values = new List<string>();
                        for (int i = 0; i < matchesPattern1.Count; i++)
                        {
                            pattern1Values.Add(matchesPattern1[i].Value);
                        }
                        runRegex_and_highlight_text(txtSource, pattern1Values, System.Drawing.Color.LightGray);
                    }
                    catch { }

                    //pattern2
                    MatchCollection matchesPattern2 = Regex.Matches(this.richTextNotes.Text, pattern2);
                    try
                    {
                        List<string> pattern2Values = new List<string>();
                        for (int i = 0; i < matchesPattern2.Count; i++)
                        {
                            pattern2Values.Add(matchesPattern2[i].Value);
                        }
                        runRegex_and_highlight_text(txtSource, pattern2Values, System.Drawing.Color.Orange);
                    }
                    catch { }

                    //display the number of notes
                    lblNotesNumberOfNotes.Text = string.Format("{0} note{1} between {2} and {3}"
                        , dt.Rows.Count
                        , dt.Rows.Count == 1 ? "" : "s"
                        , DateTime.Parse(dt.Rows[dt.Rows.Count - 1]["dateSubmitted"].ToString()).ToString("M/d/yyyy h:mm tt")
                        , DateTime.Parse(dt.Rows[0]["dateSubmitted"].ToString()).ToString("M/d/yyyy h:mm tt"));
                }

                string depName = "";
                // The name is looked up from the field dept_for_note, not from the dept_Number
                // parameter.
                deptAndOwner.TryGetValue(dept_for_note, out depName);
                lblNotesHeader.Text = "Notes:   " + depName + ": " + (string.IsNullOrWhiteSpace(load_number) ? ID_Number : load_number);
            }
            catch (Exception ex)
            {
                // Any exception, such as a filter the DataView rejects or a date DateTime.Parse
                // cannot read, ends drawing at that point without showing a message.
                var mess = ex.Message;
            }
        }

        /// <summary>
        /// For each search string, every occurrence up to the last one is found and selected, then
        /// given the highlight back colour and bold 12-point Calibri. For example, a marker at
        /// positions 40 and 200 gives lastIndex 200. The search from 0 selects 40 and sets index to
        /// 41, the search from 41 selects 200 and sets index to 201, and the loop ends. A string
        /// that does not occur gives lastIndex -1, so nothing is selected.
        /// </summary>
        private void runRegex_and_highlight_text(RichTextBox txtSource, List<string> searchTexts, System.Drawing.Color highlightColor)
        {
            String txtSourceText = txtSource.Text;
            foreach (string searchText in searchTexts)
            {
                int index = 0,
                lastIndex = txtSourceText.LastIndexOf(searchText);

                while (index <= lastIndex)
                {
                    // Find selects the match, so the next two lines format just that text.
                    txtSource.Find(searchText, index, txtSourceText.Length, RichTextBoxFinds.None);
                    txtSource.SelectionBackColor = highlightColor;
                    txtSource.SelectionFont = new System.Drawing.Font("Calibri", 12, FontStyle.Bold); //bold text

                    // Moving one past the found position makes the next Find start after the
                    // current occurrence.
                    index = txtSourceText.IndexOf(searchText, index) + 1;
                }
            }
        }

        /// <summary>
        /// Only the new-note box and the print flag are reset. Saved notes are not affected.
        /// </summary>
        private void btnNotesClearNote_Click(object sender, EventArgs e)
        {
            this.richTextNotesNew.Text = "";
            this.checkBoxPrintToDocument.Checked = false;
        }

        private void btnNotesSaveNote_Click(object sender, EventArgs e)
        {
            String LoadNumber_FromNote = "";
            String Other_ID_FromNote = "";
            String fDeptNumber = "";
            String forPrint = "";

            // For department 1001 the load number is the last space-separated word of the header;
            // for example, "Notes:   Load: 5120" gives "5120". The print checkbox is not read in
            // this branch or the 1022 branch.
            if (dept_for_note == "1001")
            {
                string[] nHeader = this.lblNotesHeader.Text.Split(' ');
                try { LoadNumber_FromNote = nHeader[nHeader.Length - 1].Trim(); } catch { };
                // Returning here leaves the typed text in place when there is no id or the note is
                // empty.
                if (LoadNumber_FromNote == "" || this.richTextNotesNew.Text == "") return;
            }
            else if (dept_for_note == "1007")
            {
                Other_ID_FromNote = id_number_for_note;
                fDeptNumber = "1007";
                if (checkBoxPrintToDocument.Checked)
                    forPrint = "Yes";
                if (Other_ID_FromNote == "" || this.richTextNotesNew.Text == "") return;
            }
            else if (dept_for_note == "1015")
            {
                Other_ID_FromNote = id_number_for_note;
                fDeptNumber = "1015";
                if (checkBoxPrintToDocument.Checked)
                    forPrint = "Yes";
                if (Other_ID_FromNote == "" || this.richTextNotesNew.Text == "") return;
            }
            else if (dept_for_note == "1009")
            {
                Other_ID_FromNote = id_number_for_note;
                fDeptNumber = "1009";
                if (checkBoxPrintToDocument.Checked)
                    forPrint = "Yes";
                if (Other_ID_FromNote == "" || this.richTextNotesNew.Text == "") return;
            }
            else if (dept_for_note == "1022")
            {
                try { LoadNumber_FromNote = id_number_for_note; } catch { };                
                fDeptNumber = "1022";
                if (LoadNumber_FromNote == "" || this.richTextNotesNew.Text == "") return;
            }

            // Empty strings are passed to enterNotes as null. Any exception is swallowed, and the
            // box is cleared and the list reloaded either way.
            try
            { new enterNotes(_MC, LoadNumber_FromNote == "" ? null : LoadNumber_FromNote, Other_ID_FromNote == "" ? null : Other_ID_FromNote, fDeptNumber == "" ? null : fDeptNumber, this.richTextNotesNew.Text, BusinessLogic.time_settings.time.getUserName(), forPrint == "" ? null : forPrint); }
            catch { }

            this.richTextNotesNew.Text = "";

            // Each value goes through MySqlHelper.EscapeString before it is placed in the SQL
            // text. The condition mirrors notesDisplay_automatic's choice between LoadNumber and
            // Other_ID.
            string fLoadNumber = MySqlHelper.EscapeString(LoadNumber_FromNote ?? "");
            string fOther_ID = MySqlHelper.EscapeString(Other_ID_FromNote ?? "");
            string fDept = MySqlHelper.EscapeString(fDeptNumber ?? "");
            string fFilter = string.IsNullOrWhiteSpace(fLoadNumber)
                                ? "Other_ID = '" + fOther_ID + "' AND Dept = '" + fDept + "'"
                                : "LoadNumber = '" + fLoadNumber + "' AND " + (string.IsNullOrWhiteSpace(fDept) || fDept == "1001" ? "(Dept IS NULL OR Dept = '1001')" : "Dept = '" + fDept + "'");
            // master_Notes now holds only this carrier's notes for this one record, newest first.
            this.master_Notes = getData.get_dt("SELECT * FROM tblNotes" +
                                        " WHERE MC_Number = '" + MySqlHelper.EscapeString(_MC ?? "") + "'" +
                                        " AND " + fFilter +
                                        " ORDER BY dateSubmitted DESC");
            this.checkBoxPrintToDocument.Checked = false;

            // The redraw reuses the filter stored by the last notesDisplay_automatic call, applied
            // to the freshly loaded table.
            try { notesDisplay_automatic_after_addingNote(this.richTextNotes, this.lblNotesFilerString.Text, "", ""); } catch { };
        }

        private void btnNotesExitNote_Click(object sender, EventArgs e)
        {
            this.lblPanelActivatingNote.Text = "";
            try { panelNotes.SendToBack(); } catch { };
            this.checkBoxPrintToDocument.Checked = false;
            this.Close();
        }

        private void richTextNotesNew_TextChanged(object sender, EventArgs e)
        {
            // Typing or pasting past 255 characters keeps the first 255 and puts the caret at the
            // end; pasting 300 characters, for example, leaves 255. Setting Text raises
            // TextChanged again, and that second pass only updates the count.
            if (this.richTextNotesNew.Text.Length > 255)
            {
                this.richTextNotesNew.Text = this.richTextNotesNew.Text.Substring(0, 255);
                this.richTextNotesNew.SelectionStart = 255;
            }
            this.lblNotesLetterCount.Text = string.Format("{0}", this.richTextNotesNew.Text.Length);
        }
    }
}
