/*
 * Handles edits and clicks in the directory grid and the handlers behind most of the main form's
 * menu items. Date edits in the directory grid are not written to the database at once: each is
 * turned into an UPDATE statement and appended to a text box, and the save button is shown while
 * that box holds text. Clicking a directory row reads that record and lists its fields in an
 * overlay. Many menu handlers work by setting static fields on Helper or on a child form class
 * (frmEmail, frmInvoices, frmQuickEdits, frmAdjustmentsNew) and only then creating the form, so
 * the fields must be set first. The split/combine panel is built lazily the first time its menu
 * item is used, then shown and centred on each use.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using MySql.Data.MySqlClient;
using Syncfusion.WinForms.DataGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;



namespace ELNEBEX
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Reads the department from the search box text, the carrier's MC number from
        /// Helper.carrier.Item1 and the record id from column 0, then handles only the start-date
        /// (4) and end-date (5) columns. An entry that does not parse as a date falls back to the
        /// year 1900. Any date before 2000, including that fallback, becomes SQL NULL and clears
        /// the cell. Edits to any other column only re-check whether the save button should show.
        /// </summary>
        private void dgvDirectory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {   
            // Skips header cells (index -1) and the grid's placeholder new row. The id read below
            // expects column 0 of the row to hold a value.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvDirectory.Rows[e.RowIndex].IsNewRow)
            {
                string deptSelected = comboBoxDirectorySearch.Text.Trim();
                // Escaping is applied only to the values placed between single quotes. The table
                // and column names come from the matched directory key entry.
                string mc_number = sqlEscape(Helper.carrier.Item1);
                string idNumber = sqlEscape(dgvDirectory[0, e.RowIndex].Value.ToString().Trim());
                // One timestamp per edit, used for the EndDateEnteredOn audit column. CONCAT_WS
                // puts the new time in front, so the column becomes a comma list, newest first.
                // For example, a column holding "t1" becomes "t2,t1".
                DateTime updateDate = DateTime.Now;

                // Read once and shared by both date branches. Each entry ties a department name to
                // its table, its key columns and its date columns.
                var dirList = getDirectoryKeys;

                // Column 5 - END
                if (e.ColumnIndex == 5)
                {
                    // TryParse uses the current culture. Empty, null or unparseable text takes the
                    // 1900 fallback and is treated as "no date".
                    DateTime enteredDate = DateTime.TryParse(dgvDirectory[e.ColumnIndex, e.RowIndex].Value?.ToString(), out DateTime parsedDate) ? parsedDate : new DateTime(1900, 1, 1);

                    // This takes the first entry whose dept equals the trimmed search text
                    // exactly, and the match is case-sensitive.
                    var deptKeys = dirList.Where(a => a.dept == deptSelected).Select(a => a).FirstOrDefault();

                    // Statements are only queued in the text box, not run; several edits pile up
                    // until the save button is used. A search box text that names no department queues
                    // nothing.
                    if (deptKeys != null)
                        richTextBoxDirectoryUpdateQRY.Text += "UPDATE " + deptKeys.tbl + " " +
                                "SET " + deptKeys.endDate + " = " + (enteredDate < new DateTime(2000, 1, 1) ? "NULL" : $"'{enteredDate:yyyy-MM-dd}'") + " " +
                                $",EndDateEnteredOn =  CASE WHEN EndDateEnteredOn IS NULL THEN '{updateDate:yyyy-MM-dd HH:mm:ss}' ELSE CONCAT_WS(',','{updateDate:yyyy-MM-dd HH:mm:ss}',EndDateEnteredOn) END " +
                                "WHERE " + deptKeys.mcNum + " = '" + mc_number + "' AND " + deptKeys.idNum + " = '" + idNumber + "';";

                    // The cell is rewritten as MM/dd/yyyy so the display matches what was queued,
                    // or is cleared when NULL was queued.
                    dgvDirectory[e.ColumnIndex, e.RowIndex].Value = enteredDate < new DateTime(2000, 1, 1) ? null : enteredDate.ToString("MM/dd/yyyy");

                }


                // Column 4 - START DATE

                if (e.ColumnIndex == 4)
                {
                    // Same parsing and fallback as the end-date branch. Only the SET target
                    // differs: the entry's startDate column.
                    DateTime enteredDate = DateTime.TryParse(dgvDirectory[e.ColumnIndex, e.RowIndex].Value?.ToString(), out DateTime parsedDate) ? parsedDate : new DateTime(1900, 1, 1);

                    var deptKeys = dirList.Where(a => a.dept == deptSelected).Select(a => a).FirstOrDefault();

                    // Appends to the same queue as the end-date branch. A row edited in both date
                    // columns therefore queues two statements, in the order the edits were made.
                    if (deptKeys != null)
                        richTextBoxDirectoryUpdateQRY.Text += "UPDATE " + deptKeys.tbl + " " +
                                "SET " + deptKeys.startDate + " = " + (enteredDate < new DateTime(2000, 1, 1) ? "NULL" : $"'{enteredDate:yyyy-MM-dd}'") + " " +
                                $",EndDateEnteredOn = CASE WHEN EndDateEnteredOn IS NULL THEN '{updateDate:yyyy-MM-dd HH:mm:ss}' ELSE CONCAT_WS(',','{updateDate:yyyy-MM-dd HH:mm:ss}',EndDateEnteredOn) END " +
                                "WHERE " + deptKeys.mcNum + " = '" + mc_number + "' AND " + deptKeys.idNum + " = '" + idNumber + "';";

                    dgvDirectory[e.ColumnIndex, e.RowIndex].Value = enteredDate < new DateTime(2000, 1, 1) ? null : enteredDate.ToString("MM/dd/yyyy");

                }


            }


            // Visibility follows the whole queue, not just this edit. The button stays visible
            // while anything is queued and is hidden only when the box is empty or whitespace.
            bool showSaveButton = true;
            if (string.IsNullOrWhiteSpace(richTextBoxDirectoryUpdateQRY.Text))
            {
                showSaveButton = false;
            }
            btnSaveUpdatesFromDirectory.Visible = showSaveButton;

        }

        /// <summary>
        /// Subscribing to DataError, even with an empty body, stops the grid from showing its
        /// default error dialog for bad cell values. Such errors are dropped silently.
        /// </summary>
        private void dgvDirectory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Finds the key entry for the selected department and selects that entry's selectFields
        /// for the clicked row by MC number and id. It lists each column after the first as a "name
        /// =&gt; value" line in an overlay text box. If the entry has selectFullSQL, its result is
        /// also bound to the second grid. The column formatting below runs on every click, even one
        /// on a header.
        /// </summary>
        private void dgvDirectory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string deptSelected = comboBoxDirectorySearch.Text.Trim();
            string mc_number = sqlEscape(Helper.carrier.Item1);
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvDirectory.Rows[e.RowIndex].IsNewRow)
            {
                string idNumber = sqlEscape(dgvDirectory[0, e.RowIndex].Value.ToString().Trim());

                var deptKeys = getDirectoryKeys.Where(a => a.dept == deptSelected).FirstOrDefault();
                if (deptKeys != null)
                {
                    DataTable dt = getData.get_dt("SELECT " + deptKeys.selectFields + " FROM " + deptKeys.tbl + " WHERE " + deptKeys.mcNum + " = '" + mc_number + "' AND " + deptKeys.idNum + " = '" + idNumber + "'");

                    string result = "";
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // The first selected column is left out of the listing.
                        if (dc.Ordinal == 0)
                            continue;

                        // Only the first returned row is listed. The WHERE on MC number and id is
                        // expected to match a single record, and any further rows are not shown.
                        result += dc.ColumnName + " => " + dt.Rows[0][dc.ColumnName].ToString() + "\n";
                    }

                    richTextBoxDisplaySelected.Text = result;

                    richTextBoxDisplaySelected.Visible = true;
                    // BringToFront keeps the overlay above the grid it sits on, since it shares
                    // the form with other controls.
                    richTextBoxDisplaySelected.BringToFront();

                    if (!string.IsNullOrWhiteSpace(deptKeys.selectFullSQL))
                    {
                        // string.Replace swaps every occurrence of the placeholder for the escaped
                        // id. No quotes are added, so any quoting must be part of the stored SQL
                        // text.
                        dgvDirectoryClickedResults.DataSource = getData.get_dt(deptKeys.selectFullSQL.Replace("id_number_replace", idNumber));
                    }
                }
            }

            // Applied after any rebind, because the columns come from whichever table is currently
            // bound. C2 is two-decimal currency in the current culture; in en-US, 1234.5 shows as
            // "$1,234.50".
            if (dgvDirectoryClickedResults.Columns.Contains("Amount_Dispatched"))
            {

                DataGridViewColumn colAmountDispatched = dgvDirectoryClickedResults.Columns["Amount_Dispatched"];
                colAmountDispatched.DefaultCellStyle.Format = "C2";
                colAmountDispatched.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            }

            if (dgvDirectoryClickedResults.Columns.Contains("Loads_Dispatched"))
            {
                dgvDirectoryClickedResults.Columns["Loads_Dispatched"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // Any exception from clearing the selection is swallowed so the handler always
            // finishes.
            try
            {
                dgvDirectoryClickedResults.ClearSelection();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Pre-fills the input box with the current limit and then parses whatever new_value holds
        /// once the box closes. The dialog result is not checked, so that text is used in every
        /// case.
        /// </summary>
        private void pickDeliveryDaysApartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string new_value = Helper.max_days_between_pick_and_delivery.ToString();
            ELNEBEX.BusinessLogic.invoices.invoices.InputBox("Days In Between First And Last Stops", "Adjust the number of days between the first and the last stops to", ref new_value, -3, true);

            Helper.max_days_between_pick_and_delivery = int.Parse(new_value);
        }


        /// <summary>
        /// This is an async void event handler, so the UI stays responsive while the update check
        /// is awaited. Whatever the check returns is passed straight to the alert as its message.
        /// </summary>
        private async void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var up_to_date = await elnebex_update.is_elnebex_up_to_date();

            showAlert.msg_Info(up_to_date, "ELNEBEX UPDATE STATUS");


        }


        /// <summary>
        /// Each time the dialog opens, it looks up the public IP again, stores it in
        /// Helper.ip_address for use elsewhere and gets the local address through the out
        /// parameter. The lookup runs before the dialog appears.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string local_ip;
            Helper.ip_address = (ELNEBEX.BusinessLogic.time_settings.time.GetPublicIpAddress(out local_ip));

            showAlert.msg_Info("Computer Time:  " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "\nVersion:  " + Helper.version_ + "\nUser:  " + Helper.user_Name + "\nUser Level:  " + Helper.user_Level + "\nMachine Name:  " + System.Environment.MachineName + "\nMachine UserName:  " + System.Environment.UserName + "\nIP Address:  " + Helper.ip_address + "\nLocal IP Address:  " + local_ip, "System Info - Version: " + Helper.version_);
        }

        private void payELNEBEXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the payment handler with this menu item as sender and null event data,
            // so that handler receives no EventArgs.
            makeAPaymentToELNEBEXToolStripMenuItem_Click(payELNEBEXToolStripMenuItem, null);
        }

        /// <summary>
        /// Does nothing when no load is open. Otherwise it reads the notes for the carrier and
        /// current load fresh from tblNotes on each click and shows them under the load-documents
        /// department.
        /// </summary>
        private void addViewLoadNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (currentLoad != null)
            {
                DataTable load_notes_dt = getData.get_dt("SELECT * FROM tblNotes WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND LoadNumber = '" + sqlEscape(currentLoad.Load.LoadNumber) + "'");
                enterNotes.displayNotesStatic(Dept.LOAD_DOCUMENTS, currentLoad.Load.LoadNumber, load_notes_dt, "Yes", "");
            }
        }

        private void quickEditsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The static list is replaced rather than cleared, so an earlier selection never
            // carries over. Several selected cells on one row add that row's load number only
            // once.
            frmQuickEdits.selectedLoadNumbers = new List<string>();
            foreach (DataGridViewCell Cell in dgvLoadsAll.SelectedCells)
            {
                string load_number = dgvLoadsAll["LoadNumber", Cell.RowIndex].Value.ToString();
                if (!frmQuickEdits.selectedLoadNumbers.Contains(load_number))
                    frmQuickEdits.selectedLoadNumbers.Add(load_number);
            }

            var childForm = new frmQuickEdits();
            childForm.Show();


            // The child form must fit both the primary screen's working area and this form's
            // width, each less a 10 px margin. For example, with a 1920 px screen, a 1600 px form
            // and a 400 px child, the limits are 1510 and 1190, so Left becomes 1190.
            int maxLeft = Screen.PrimaryScreen.WorkingArea.Width - 10 - childForm.Width;
            int maxLeftInThisForm = this.Width - 10 - childForm.Width;

            childForm.Left = new List<int> { maxLeft, maxLeftInThisForm }.Min();
        }

        private void sendEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFormJustOne(new frmEmail());
        }

        private void getTeamviewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text box of the input box only carries the prompt here. Only the OK result leads
            // to the download page opening through Helper.openItem; Cancel does nothing.
            string input_Data_msg = "Click OK to instal - OR - Cancel to disregard";

            var result = ELNEBEX.BusinessLogic.invoices.invoices.InputBox("Downloading Teamviewer Screen Share", "Confirm that you are downloading Teamviewer?", ref input_Data_msg, 50, false);

            if (result == DialogResult.OK)
            {
                Helper.openItem("https://download.teamviewer.com/full");

            }
        }

        private void getAdobeAcrobatReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string input_Data_msg = "Click OK to instal - OR - Cancel to disregard";

            // Same confirm-then-open pattern as the screen-share download: only OK opens the page.
            var result = ELNEBEX.BusinessLogic.invoices.invoices.InputBox("Downloading Adobe Acrobat Reader", "Confirm that you are downloading Adobe Reader?", ref input_Data_msg, 50, false);

            if (result == DialogResult.OK)
            {
                Helper.openItem("https://get.adobe.com/reader/");

            }
        }

        private void switchDisplaySizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the maximize button's handler, with that button as sender, so both paths
            // switch the display size the same way.
            buttonMaximize_Click(buttonMaximize, null);
        }

        private void getAdobeScanMobileAppToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Every static frmEmail field is reset before the form is created, so nothing from an
            // earlier email carries over. The To list is left empty for the user to fill in.
            frmEmail.emailTo = new List<string>();
            frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
            frmEmail.emailCC = new List<string>();
            frmEmail.emailBCC = new List<string>();
            frmEmail.emailAttachments = new List<string>();
            frmEmail.emailMessage = "Please download and install the app from\n\nhttps://adobescan.app.link/ds9bLtxaPgb\n\nYou may also download it from your AppStore\n\nOnce installed, sign in and start using it for BOLs etc\n\nThank you";
            frmEmail.emailSubject = "Adobe Scan - Mobile Document Scanner";
            // The signature caption is built from the carrier tuple: Item7, then Item1 labelled as
            // MC, then the company phone from Item4.
            frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;

            var childForm = new frmEmail();
            childForm.Show();
        }

        private void dashboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFormJustOne(new frmDashBoard());
        }

        private void splitOrCombineDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The panel takes drops once it is built, so it is built (and its handlers wired) once.
            if (!panelSplitCombineDocs.AllowDrop) getSplitCombineControl();
            showCombine_Split_Panel();
        }

        private void reInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each invoice menu sets the static mode before creating the form. The re-send menu
            // uses the same "Factor" mode as factor invoices.
            frmInvoices.InvoiceOrFactorOrDirectBill = "Invoice";
            openFormJustOne(new frmInvoices());
        }

        private void factorInvoicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInvoices.InvoiceOrFactorOrDirectBill = "Factor";
            openFormJustOne(new frmInvoices());
        }

        private void reSendFactoredInvoicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInvoices.InvoiceOrFactorOrDirectBill = "Factor";
            openFormJustOne(new frmInvoices());
        }

        private void directBillInvoicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmInvoices.InvoiceOrFactorOrDirectBill = "Direct Bill";
            openFormJustOne(new frmInvoices());
        }

        /// <summary>
        /// The Helper msg fields act as input and output for frmInputCommands. Before the dialog
        /// they hold its texts; after ShowDialog returns, msgPlaceHolder holds the typed
        /// confirmation and msgPlaceHolderNewValue the new number. The rename happens only after an
        /// exact "CHANGE", a non-empty new number and no duplicate for this carrier.
        /// </summary>
        private void changeLoadNumberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string loadNumberOnly = txtLoadInfoLoadNumber.Text.ToUpper().Trim();

            Helper.msgHeader = "Change Load Number From:  " + loadNumberOnly;
            Helper.msgInstruction = "To change the Load Number, type 'CHANGE' in caps, below";
            Helper.msgPlaceHolder = "Type 'change' in caps, here";
            Helper.msgPlaceHolderNewValue = "New Load Number here";
            Helper.msgPlaceHolderNewHeader = "New Load Number:";

            frmInputCommands inputForm = new frmInputCommands();
            inputForm.ShowDialog();

            // Equals is ordinal and case-sensitive, so "change" cancels. If the dialog leaves the
            // preset prompt text in place, that also cancels, and the new-value fields are cleared
            // so they do not leak into the next use.
            if (!Helper.msgPlaceHolder.Equals("CHANGE"))
            {
                Helper.msgPlaceHolderNewValue = "";
                Helper.msgPlaceHolderNewHeader = "";
                return;
            }

            var dtLoads = Helper.master_Loads;
            var dtDocs = Helper.master_LoadDocuments;

            // An empty new number skips the rename, but the loads are still reloaded below.
            if (Helper.msgPlaceHolder.Equals("CHANGE") && Helper.msgPlaceHolderNewValue != "")
            {
                string newLoadNumber = Helper.msgPlaceHolderNewValue.ToUpper();

                // The new number is upper-cased before formatting, and the duplicate message
                // upper-cases it again for display.
                newLoadNumber = ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted(newLoadNumber);

                // The duplicate test is limited to this carrier through LoadThisCo. Any match
                // stops before change_load_number is called, so nothing is altered.
                if (getData.get_dt("SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = '" + sqlEscape(Helper.carrier.Item1) + "' AND LoadNumber = '" + sqlEscape(newLoadNumber) + "'").Select("LoadNumber = '" + newLoadNumber.ToUpper() + "'").Count() > 0)
                {
                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Load Number " + newLoadNumber.ToUpper() + " already exists in the system.\nPlease enter a unique load number.", "Duplicate Load Number");
                    return;
                }

                string loadNumberChange = ELNEBEX.BusinessLogic.edits.makeEdits.change_load_number(loadNumberOnly, newLoadNumber);

            }

            // Clears the shared fields so the next dialog that uses them starts empty.
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";


            // Reloads all loads and sets the "Yes" flag after every non-cancelled attempt, whether
            // or not a rename happened.
            Helper.get_loads_all();
            Helper.updateLoadsNow = "Yes";

        }

        /// <summary>
        /// Expects a current load. It attaches the newest "Confirmation" document by Doc_Date and
        /// downloads it first if it is not on disk. It returns silently if LoadDriver1 matches no
        /// driver. When the load is in master_Loads, it ensures a tblEmailAppDataLink row exists
        /// and takes its upload hyperlink, then fills every frmEmail static field before opening
        /// the form.
        /// </summary>
        private async void requestBOLFromDriverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string loadDocsDept = Dept.LOAD_DOCUMENTS;
            string loadNumber = currentLoad.Load.LoadNumber;
            string rateCon = currentLoad.Docs.Where(a => a.Doc_Title == "Confirmation").OrderByDescending(a => a.Doc_Date).Select(a => a.Doc_Name).FirstOrDefault();
            // The local path is pre_doc_Destination / MC number / load-documents department /
            // document name, the same layout the download below writes to.
            rateCon = Path.Combine(Helper.pre_doc_Destination, Helper.carrier.Item1, loadDocsDept, rateCon);

            var driverInfo = Helper.master_DriverList.Where(a => a.DriverNumber == currentLoad.Load.LoadDriver1).FirstOrDefault();
            if (driverInfo == null) { return; }

            if (!File.Exists(rateCon))
            {
                // The download runs on a worker thread and is awaited, so the UI stays responsive
                // and the file is fetched before the email form opens.
                await Task.Run(() => new ELNEBEX.BusinessLogic.files_ftp.ftp_Download_Doc(new FileInfo(rateCon).Name, Dept.LOAD_DOCUMENTS));
            }


            string mc_number = Helper.carrier.Item1;
            string load_number = loadNumber;

            DataTable dtL = Helper.master_Loads;
            DataTable dtDr = Helper.master_Drivers;


            DataRow[] foundRow = dtL.Select("LoadNumber = '" + load_number + "'");
            string email_URL_Link_Hyperlink = "";
            if (foundRow.Count() > 0)
            {

                // Sorting by descending id makes Rows[0] the newest link record for this carrier
                // and load.
                DataTable dt = getData.get_dt("SELECT * FROM tblEmailAppDataLink WHERE mc_number = '" + sqlEscape(mc_number) + "' AND load_number = '" + sqlEscape(load_number) + "' ORDER BY EmailAppDataLinkID DESC");


                BusinessLogic.emails.sendLoadInfo s = new BusinessLogic.emails.sendLoadInfo(foundRow[0], dtDr, "");

                if (s.Send_This_Message != null)
                {
                    if (dt.Rows.Count < 1)
                    {
                        if (s.Send_This_Message != null)
                        {
                            // INSERT IGNORE makes MySQL skip, rather than fail on, a row that
                            // would break a unique key. Only the first request for a load stores a
                            // link record.
                            updateData.updateQRY("INSERT IGNORE INTO tblEmailAppDataLink (EmailAppDataLinkID,webKey,driverNumber,driverEmail,mc_number,companyEmail,load_number,emailSubject,loadURL,loadsLoadID) VALUES(NULL,'" + sqlEscape(s.Send_This_Message.load_web_key) + "','" + sqlEscape(s.Send_This_Message.driver_number?.ToString()) + "','" + sqlEscape(s.Send_This_Message.emailAddress) + "','" + sqlEscape(mc_number) + "','" + sqlEscape(s.Send_This_Message.emailFromCompanyEmail)
                                                                + "','" + sqlEscape(s.Send_This_Message.load_number) + "','" + sqlEscape(s.Send_This_Message.emailSubject) + "','" + sqlEscape(s.Send_This_Message.email_URL_Link) + "','" + sqlEscape(s.Send_This_Message.load_ID?.ToString()) + "')");
                        }
                    }
                    else
                    {
                        if (s.Send_This_Message != null)
                        {
                            // On later requests the stored web key replaces the freshly built one
                            // on the message object.
                            s.Send_This_Message.load_web_key = dt.Rows[0]["webKey"].ToString();
                        }

                    }

                    frmEmail.emailSubject = s.Send_This_Message.emailSubject;
                    frmEmail.emailAttachments = new List<string>();
                    frmEmail.emailMessage = s.Send_This_Message.emailBody ?? ("");

                    // Only this hyperlink text is carried to the final message. The subject,
                    // attachments and body are set again below.
                    email_URL_Link_Hyperlink = s.Send_This_Message.email_URL_Link_Hyperlink;
                }


            }

            List<string> dEmail = new List<string>();
            // The driver is added as recipient only when they have an email address; otherwise the
            // To list stays empty.
            if (!string.IsNullOrWhiteSpace(driverInfo.EmailAddress)) { dEmail.Add(driverInfo.EmailAddress); }

            frmEmail.emailTo = dEmail;
            frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
            frmEmail.emailCC = new List<string>();
            frmEmail.emailBCC = new List<string>();
            frmEmail.emailAttachments = new List<string>() { rateCon };

            // With a hyperlink "click here", the text reads "...for this load, or you may click
            // here to upload the BOL." Without one, it ends "...for this load."
            frmEmail.emailMessage = "Please send, by reply email, a pdf BOL for this load" + (!string.IsNullOrWhiteSpace(email_URL_Link_Hyperlink) ? ", or you may " + email_URL_Link_Hyperlink + " to upload the BOL" : "") + ".\n\nThank you";
            frmEmail.emailSubject = "Load# " + loadNumber + " BOL";
            frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;

            var childForm = new frmEmail();
            childForm.Show();

        }

        /// <summary>
        /// A single handler serves several menu items and picks the action by comparing the sender
        /// to each item, so sender must be a ToolStripMenuItem. With a load number in the box, the
        /// action runs and the load display is refreshed afterwards. Without one, only the adjust
        /// item does anything.
        /// </summary>
        private void ACT_ON_LOAD_Click(object sender, EventArgs e)
        {
            string loadNumberOnly = txtLoadInfoLoadNumber.Text.Trim();

            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            if (!string.IsNullOrWhiteSpace(loadNumberOnly))
            {

                if (menuItem == deleteLoadToolStripMenuItem)
                {
                    // Only the answer "Yes" maps to 0, and only 0 leads to the delete. Any other
                    // answer leaves the load untouched.
                    double confirm_Action = showAlert.confirmActionWithResponseData("DELETE", "DELETING A LOAD", "To delete this load, type 'DELETE' in caps", "Type 'DELETE' here", "", "").answer_ == "Yes" ? (double)0 : 100;
                    if (confirm_Action == 0)
                    {
                        makeEdits.load_delete(new List<string>() { loadNumberOnly }, "", "");
                        // After a delete, the invoice button is reset to its default text and
                        // orange colour.
                        btnDoNotInvoice.Text = "Do Not Invoice";
                        btnDoNotInvoice.BackColor = System.Drawing.Color.Orange;
                    }

                }
                else if (menuItem == cancelLoadToolStripMenuItem)
                {
                    // Cancel and restore share cancel_Load; restore passes "Yes" as the second
                    // argument. The cancel button is relabelled to offer the opposite action.
                    makeEdits.cancel_Load(new List<string>() { loadNumberOnly }, "");
                    btnCancelThisLoad.Text = "Restore This Load";
                    btnCancelThisLoad.BackColor = System.Drawing.Color.Green;
                }
                else if (menuItem == restoreLoadToolStripMenuItem)
                {
                    makeEdits.cancel_Load(new List<string>() { loadNumberOnly }, "Yes");
                    btnCancelThisLoad.Text = "Cancel This Load";
                    btnCancelThisLoad.BackColor = System.Drawing.Color.Orange;
                }
                else if (menuItem == doNotFactorLoadToolStripMenuItem)
                {
                    // The do-not-factor pair works the same way, with "Yes" passed for the reverse
                    // item.
                    makeEdits.doNotFactor(new List<string>() { loadNumberOnly }, "");
                }
                else if (menuItem == doNotFactorLoadReverseToolStripMenuItem)
                {
                    makeEdits.doNotFactor(new List<string>() { loadNumberOnly }, "Yes");
                }
                else if (menuItem == adjustLoadToolStripMenuItem)
                {
                    // The static load number is set before the adjustments form is created.
                    frmAdjustmentsNew.load_number_adjust = loadNumberOnly;
                    var childForm = new frmAdjustmentsNew();
                    childForm.Show();
                }

                // Runs after every branch, including the delete whose confirmation was refused and
                // the adjust item.
                UpdateLoadDisplayAfterLoadChanges();
            }
            else
            {
                if (menuItem == adjustLoadToolStripMenuItem)
                {
                    // Here load_number_adjust is not set, so it keeps whatever value it last held.
                    var childForm = new frmAdjustmentsNew();
                    childForm.Show();
                }
            }

        }


        /// <summary>
        /// Builds the split/combine panel at run time and attaches its handlers, once: calling it
        /// again would add the handlers a second time.
        /// </summary>
        private void getSplitCombineControl()
        {

            // AllowDrop is set first because it is the flag the menu handler checks to decide
            // whether the panel has already been built.
            panelSplitCombineDocs.AllowDrop = true;
            panelSplitCombineDocs.BackColor = System.Drawing.Color.Green;
            panelSplitCombineDocs.BorderStyle = BorderStyle.Fixed3D;

            // Adding the existing controls to the panel makes them the panel's children, so they
            // show, hide and move with it.
            panelSplitCombineDocs.Controls.Add(lblSplitCombineDocsSize);
            panelSplitCombineDocs.Controls.Add(btnSplitCombineDocsRemove);
            panelSplitCombineDocs.Controls.Add(btnSplitCombineDocsExit);
            panelSplitCombineDocs.Controls.Add(btnSplitFiles);
            panelSplitCombineDocs.Controls.Add(btnCombineFiles);
            panelSplitCombineDocs.Controls.Add(lbxCombineFiles);
            panelSplitCombineDocs.Controls.Add(label265);

            // The initial size is small. showCombine_Split_Panel later resizes the panel to 204 x
            // 165 and recentres it.
            panelSplitCombineDocs.Location = new System.Drawing.Point(410, 33);
            panelSplitCombineDocs.Name = "panelSplitCombineDocs";
            panelSplitCombineDocs.Size = new System.Drawing.Size(67, 165);
            panelSplitCombineDocs.TabIndex = 444;

            // File drops on the panel work only after these handlers are attached.
            panelSplitCombineDocs.DragDrop += new DragEventHandler(panelSplitCombineDocs_DragDrop);
            panelSplitCombineDocs.DragOver += new DragEventHandler(panelSplitCombineDocs_DragOver);

            // lblSplitCombineDocsSize
            lblSplitCombineDocsSize.AutoSize = true;
            lblSplitCombineDocsSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSplitCombineDocsSize.Location = new System.Drawing.Point(6, 143);
            lblSplitCombineDocsSize.Name = "lblSplitCombineDocsSize";
            lblSplitCombineDocsSize.Size = new System.Drawing.Size(40, 15);
            lblSplitCombineDocsSize.TabIndex = 188;
            lblSplitCombineDocsSize.Text = "0 MB";
            // 
            // btnSplitCombineDocsRemove
            // 
            btnSplitCombineDocsRemove.BackColor = System.Drawing.Color.DodgerBlue;
            btnSplitCombineDocsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSplitCombineDocsRemove.Location = new System.Drawing.Point(77, 139);
            btnSplitCombineDocsRemove.Name = "btnSplitCombineDocsRemove";
            btnSplitCombineDocsRemove.Size = new System.Drawing.Size(64, 23);
            btnSplitCombineDocsRemove.TabIndex = 187;
            btnSplitCombineDocsRemove.Text = "Remove";
            btnSplitCombineDocsRemove.UseVisualStyleBackColor = false;
            btnSplitCombineDocsExit.BackColor = System.Drawing.Color.DodgerBlue;
            btnSplitCombineDocsExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSplitCombineDocsExit.Location = new System.Drawing.Point(146, 139);
            btnSplitCombineDocsExit.Name = "btnSplitCombineDocsExit";
            btnSplitCombineDocsExit.Size = new System.Drawing.Size(47, 23);
            btnSplitCombineDocsExit.TabIndex = 186;
            btnSplitCombineDocsExit.Text = "Exit";
            btnSplitCombineDocsExit.UseVisualStyleBackColor = false;
            // The exit button's click handler is attached here along with its layout.
            btnSplitCombineDocsExit.Click += new System.EventHandler(btnSplitCombineDocsExit_Click);

            // btnSplitFiles
            btnSplitFiles.BackColor = System.Drawing.Color.DodgerBlue;
            btnSplitFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSplitFiles.Location = new System.Drawing.Point(7, 115);
            btnSplitFiles.Name = "btnSplitFiles";
            btnSplitFiles.Size = new System.Drawing.Size(187, 24);
            btnSplitFiles.TabIndex = 185;
            btnSplitFiles.Text = "Click To Split Files";
            btnSplitFiles.UseVisualStyleBackColor = false;
            btnSplitFiles.Click += new System.EventHandler(btnSplitFiles_Click);
            // 
            // btnCombineFiles
            // 
            btnCombineFiles.BackColor = System.Drawing.Color.DodgerBlue;
            btnCombineFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCombineFiles.Location = new System.Drawing.Point(7, 91);
            btnCombineFiles.Name = "btnCombineFiles";
            btnCombineFiles.Size = new System.Drawing.Size(187, 24);
            btnCombineFiles.TabIndex = 182;
            btnCombineFiles.Text = "Click To Combine Files";
            btnCombineFiles.UseVisualStyleBackColor = false;
            btnCombineFiles.Click += new System.EventHandler(btnCombineFiles_Click);

            // The list box takes drops through its own handlers, separately from the panel's.
            lbxCombineFiles.AllowDrop = true;
            lbxCombineFiles.BackColor = System.Drawing.SystemColors.Info;
            lbxCombineFiles.FormattingEnabled = true;
            lbxCombineFiles.Location = new System.Drawing.Point(8, 22);
            lbxCombineFiles.Name = "lbxCombineFiles";
            lbxCombineFiles.Size = new System.Drawing.Size(184, 69);
            lbxCombineFiles.TabIndex = 183;
            lbxCombineFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbxCombineFiles_DragDrop);
            lbxCombineFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.lbxCombineFiles_DragOver);
            // 
            // label265
            // 
            label265.AutoSize = true;
            label265.BackColor = System.Drawing.Color.DodgerBlue;
            label265.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label265.Location = new System.Drawing.Point(28, 7);
            label265.Name = "label265";
            label265.Size = new System.Drawing.Size(144, 13);
            label265.TabIndex = 184;
            // A Label treats a single & as a mnemonic marker, so "&&" shows one ampersand.
            label265.Text = "Drag && Drop Files Below";


        }

        private void showCombine_Split_Panel()
        {
            panelSplitCombineDocs.Top = dgvLoadsAll.Top;
            // Centring uses the form's outer Width and Height. For example, a 1200 x 800 form with
            // a 204 x 165 panel places it at (498, 318). This Location overrides the Top set just
            // above.
            panelSplitCombineDocs.Location = new System.Drawing.Point(this.Width / 2 - panelSplitCombineDocs.Width / 2, this.Height / 2 - panelSplitCombineDocs.Height / 2);

            panelSplitCombineDocs.BackColor = System.Drawing.Color.Green;
            panelSplitCombineDocs.Visible = true;
            panelSplitCombineDocs.BringToFront();
            // The size is set on every show, after the location has already been worked out.
            panelSplitCombineDocs.Size = new System.Drawing.Size(204, 165);


        }

        private static string sqlEscape(string value)
        {
            // A null value becomes an empty string so callers can always concatenate the result.
            // Other text has quotes and backslashes escaped with a backslash, so "ab'c" becomes
            // "ab\'c". The result is meant for values placed between single quotes.
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }


    }
}
