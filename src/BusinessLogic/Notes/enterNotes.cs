/*
 * Saves a note to tblNotes and opens the notes window. Window inputs are passed through static
 * fields on Helper instead of constructor arguments.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ELNEBEX.DataAccess;
using ELNEBEX.UI;


namespace ELNEBEX.BusinessLogic.Notes
{
    public class enterNotes
    {
        /// <summary>
        /// The constructor performs the insert itself; empty strings for load number, other ID,
        /// department and print flag are stored as NULL.
        /// </summary>
        public enterNotes(string _MC, string loadNumber, string otherID, string dept, string noteItself, string submittedBy, string printToDocument = "")
        {
            // The submission time is embedded as local-time text, while the other values are bound
            // parameters. INSERT IGNORE makes MySQL skip a row that breaks a unique key instead of
            // failing.
            string sqlInsertNote = string.Format("INSERT IGNORE INTO tblNotes (NoteID,NoteText,LoadNumber,MC_Number,dateSubmitted,Other_ID,Dept,submittedBy,forPrint) " +
                "VALUES(NULL,@NoteText,@LoadNumber,@MC_Number,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',@Other_ID,@Dept,@submittedBy,@forPrint)");

            // Parameter names and values are matched by position, so this list and _dataToAdd must
            // keep the same order.
            List<string> _parameterNote = "@NoteText,@LoadNumber,@MC_Number,@Other_ID,@Dept,@submittedBy,@forPrint".Split(',').ToList();
            List<object> _dataToAdd = new List<object> { noteItself, loadNumber == "" ? null : loadNumber, _MC,
                        otherID == ""? null : otherID,dept == "" ? null : dept,submittedBy, printToDocument == "" ? null : printToDocument };
            // Save note to tblNotes
            updateData.update_with_Parameters(sqlInsertNote, _parameterNote, _dataToAdd);

        }

        public static void displayNotesStatic(string _note_dept, string _note_id_number_owner, DataTable noteCarrier,
                                                        string _user_to_view_all_notes = "", string _note_user_id = "")
        {

            // These Helper statics are set before frmNotes is created so the new form can read
            // them. Show is modeless and returns immediately.
            Helper.dt_Notes_Notes = noteCarrier; Helper.note_dept = _note_dept;
            Helper.note_owner_id_number = _note_id_number_owner.Trim(); Helper.user_to_view_all_notes = _user_to_view_all_notes;
            Helper.note_elnebex_user_id = time_settings.time.getUserName();
            frmNotes notesDisplay = new frmNotes();
            notesDisplay.Show();
        }

    }
}
