/*
 * Drives the load editing form's selection and status actions: it picks a load by number, invoice
 * or broker, shows that load with a pending-totals line, and applies confirmed status changes to
 * the current load. Typing in the load or broker combo builds an id_directory search over a cached
 * table and shows the matches in dgvSearchEditor. Leaving the load combo displays the load through
 * showLoadInfo, unless that number's cached LoadID is the one already shown. The action buttons
 * ask for a typed code word, and most then call a makeEdits or loadDelete routine for load_number.
 * On the paths that go ahead they end in refreshAfterAction, which reloads the cache and replays
 * the Leave handler. Helper statics (load_number_for_edit, master_Loads, carrier, the msg fields)
 * carry state between this form and the rest of the program.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.delete;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmEditLoad : Form
    {
        /// <summary>
        /// Set to "Multi" before the form opens to land on tabPage2; the Load handler clears it, so
        /// the request applies to one opening only.
        /// </summary>
        public static string multiEditButtons;

        /// <summary>
        /// Prepares a value for a single-quoted SQL string literal by doubling backslashes and
        /// single quotes; null stays null. Example: O'Neil\A becomes O''Neil\\A.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Prepares a value for a DataTable.Select filter, where only the quote needs doubling; for
        /// example O'Neil becomes O''Neil. Backslashes are left as they are because the filter
        /// syntax does not treat them as escapes.
        /// </summary>
        private static string filterEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //notes buttons
        private void btnSettleNotes_Click(object sender, EventArgs e)
        {
            // Opens the notes for the load number typed in the combo, under Dept.LOAD_DOCUMENTS,
            // passing all of currLoad's notes converted to a DataTable.
            enterNotes.displayNotesStatic(Dept.LOAD_DOCUMENTS, cmbEditLoadNumber.Text.Trim(), currLoad.Notes_All.CreateDataTable<Load_Data.Notes>()); 
        }
        private void btnSettleNotesViewAll_Click(object sender, EventArgs e)
        {
            // Same call as the notes button above; the only difference is the trailing "Yes"
            // argument.
            enterNotes.displayNotesStatic(Dept.LOAD_DOCUMENTS, cmbEditLoadNumber.Text.Trim(), currLoad.Notes_All.CreateDataTable<Load_Data.Notes>(), "Yes"); 
        }

        private void frmEditLoad_Load(object sender, EventArgs e)
        {
            // Labels are blanked first so no design-time text shows before a load is chosen.
            lblInvoiceToDelete.Text = "";
            lblDocumentToDelete.Text = "";
            lblEditLoadID.Text = "";
            lblLoadMiles.Text = "";
            lblPendingsReport.Text = "";
            lblActiveStatus.Text = "";
            lblLoadMiles.Text = lblLocationUpdatedTime.Text = lblNotesNotice.Text = lblAdjustmentsNotice.Text = "";

            // All five detail grids share the input background color, both for the empty grid area
            // and for the cells.
            dgvFactorStops.BackgroundColor = dgvFactorAmounts.BackgroundColor = dgvFactorDocuments.BackgroundColor = dgvFactorPeople.BackgroundColor = dgvFactorVehicles.BackgroundColor = appColors.inputs_BackColor;
            dgvFactorStops.DefaultCellStyle.BackColor = dgvFactorAmounts.DefaultCellStyle.BackColor = dgvFactorDocuments.DefaultCellStyle.BackColor = dgvFactorPeople.DefaultCellStyle.BackColor = dgvFactorVehicles.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgvSearchEditor.Visible = false;
            lblInvoiceToDelete.Text = "";
            lblDocumentToDelete.Text = "";            

            // When another part of the program has set Helper.load_number_for_edit before opening
            // the form, the form opens with that load already shown.
            if (!string.IsNullOrWhiteSpace(Helper.load_number_for_edit))
            {
                cmbEditLoadNumber.Text = Helper.load_number_for_edit;
                showLoadInfo(Helper.load_number_for_edit);
                // The combo text is assigned again after showLoadInfo, so the combo ends up
                // holding the requested number whatever showLoadInfo left in it.
                cmbEditLoadNumber.Text = Helper.load_number_for_edit;
            }

            // One-shot request: the tab switch happens only on this opening, because the flag is
            // reset straight away.
            if (multiEditButtons == "Multi")
            {
                tabControl1.SelectedTab = tabPage2;
                multiEditButtons = ""; 
            }

            //display all loads for this carrier, for editing
            Helper.load_number_list = DataAccess.getData.get_dt("SELECT LoadNumber, CONCAT_WS('   -   ',LoadDate,LoadNumber,LoadBroker,REPLACE(Stop1,'*, ',''),REPLACE(IFNULL(LoadLastDelivery, COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1)),'*, ','')) AS DisplayData FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' ORDER BY LoadDate DESC,LoadTime DESC");

            // The table fetched just above lists this carrier's loads newest first. Its
            // DisplayData column joins date, number, broker, first stop and last delivery with the
            // '*, ' marker removed. When LoadLastDelivery is null, the highest filled stop is used
            // instead. cmbEditLoadNumber_TextChanged searches this table.
            dgvFactorStops.Focus();

        }

        //cmbEditLoad Events
        private void cmbEditLoadNumber_TextChanged(object sender, EventArgs e)
        {
            // With an empty combo no search runs, and whatever the results grid last showed is
            // left alone.
            if (string.IsNullOrWhiteSpace(cmbEditLoadNumber.Text))
                return;

            using (DataTable dt = Helper.load_number_list)
            {
                // The search value is uppercased and trimmed, matching the uppercasing the Leave
                // handler applies to the combo text.
                string strVal = cmbEditLoadNumber.Text.ToUpper().Trim();
                DataTable result = dt;

                // Both combos are registered in the shared affected-controls list, once each. The
                // Contains checks stop repeated keystrokes from adding duplicates.
                if (Helper.affected_controls_for_user_input.Contains(this.cmbEditLoadNumber) == false)
                    Helper.affected_controls_for_user_input.Add(this.cmbEditLoadNumber);
                if (Helper.affected_controls_for_user_input.Contains(this.cmbEditLoadBroker) == false)
                    Helper.affected_controls_for_user_input.Add(this.cmbEditLoadBroker);

                // The search looks up LoadNumber values matching the typed text in the carrier's
                // load list. Matches show in dgvSearchEditor at (11, 72), with a 65-pixel
                // load-number column and DisplayData beside it.
                Helper.id_number = new id_directory
                {
                    dtSource = result,
                    fieldNameSought = "LoadNumber",
                    fieldNameSoughtAKA = "Load Number",
                    fieldValueSought = strVal,
                    displayFieldName = "DisplayData",
                    displayFieldNameAKA = "Load Info",
                    dgvLocation = new Point(11,72),
                    displayDGV = this.dgvSearchEditor,
                    fieldNameWidth = 65,
                    affected_textboxes = Helper.affected_text_boxes_for_user_input,
                    affected_controls = Helper.affected_controls_for_user_input
                };

                ELNEBEX.BusinessLogic.Search.id_directory.searchResults(Helper.id_number);
            }

        }
        /// <summary>
        /// Shows the load typed or picked in the combo, or clears the form when the combo is empty.
        /// refreshAfterAction and SelectedIndexChanged also run this handler.
        /// </summary>
        private void cmbEditLoadNumber_Leave(object sender, EventArgs e)
        {
            // An empty combo resets every label, the grid cell colors and the results grid,
            // leaving the form blank, and skips all loading.
            if (string.IsNullOrWhiteSpace(cmbEditLoadNumber.Text))
            {
                lblInvoiceToDelete.Text = "";
                lblDocumentToDelete.Text = "";
                lblEditLoadID.Text = "";
                lblLoadMiles.Text = "";
                lblPendingsReport.Text = "";
                lblActiveStatus.Text = "";
                lblLoadMiles.Text = lblLocationUpdatedTime.Text = lblNotesNotice.Text = lblAdjustmentsNotice.Text = "";

                dgvFactorStops.DefaultCellStyle.BackColor = dgvFactorAmounts.DefaultCellStyle.BackColor = dgvFactorDocuments.DefaultCellStyle.BackColor = dgvFactorPeople.DefaultCellStyle.BackColor = dgvFactorVehicles.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
                dgvSearchEditor.Visible = false;
                return;
            }

            // The ID of the load on screen is kept before anything changes, for the same-load
            // check below.
            string oldLoadID = lblEditLoadID.Text;
            cmbEditLoadNumber.Text = cmbEditLoadNumber.Text.ToUpper();
            load_number = cmbEditLoadNumber.Text;


            // If the cached row for this number carries the LoadID already shown, the load on
            // screen is already this one and nothing is reloaded. Example: label "512" and row
            // LoadID "512 " match after trimming, so the handler returns. A number missing from
            // master_Loads leaves drList empty, so showLoadInfo still runs.
            List<DataRow> drList = Helper.master_Loads.Select("LoadNumber = '" + filterEscape(load_number) + "'").ToList();
            if (drList.Count() > 0 && drList[0]["LoadID"].ToString().Trim() == oldLoadID.Trim())
                return;


            lblInvoiceToDelete.Text = "";
            lblDocumentToDelete.Text = "";
            lblEditLoadID.Text = "";
            lblLoadMiles.Text = "";

            // Remembering the number lets the Load handler reopen the form at this load.
            Helper.load_number_for_edit = load_number;

            showLoadInfo(load_number);


            // The pending report is built over the whole cached loads table, not only the load
            // shown.
            var summaries = new getPendingsReport(Helper.master_Loads, "010101");
            List<getPendingsReport.resultReport> results = summaries.PendingReport;

            // PendingReport holds three entries, or none when the loads cache has no rows; then the
            // report is left blank. Each part reads like "Name $ 1,234.50 (3)", and the last part
            // ends with a newline.
            string sPendingsReport = results.Count < 3 ? "" :
                   string.Format("{0} {1} ({2})    ", results[0].reportName, results[0].amount.ToString("$ #,##0.00"), results[0].count)
               + string.Format("{0} {1} ({2})    ", results[1].reportName, results[1].amount.ToString("$ #,##0.00"), results[1].count)
               + string.Format("{0} {1} ({2})\n", results[2].reportName, results[2].amount.ToString("$ #,##0.00"), results[2].count);
            lblPendingsReport.Text = sPendingsReport;

            // The search results grid is hidden once a load has been chosen.
            dgvSearchEditor.Visible = false;

        }
        /// <summary>
        /// Entering the combo reruns the search on the current text, so the matches appear without
        /// typing.
        /// </summary>
        private void cmbEditLoadNumber_Enter(object sender, EventArgs e)
        {
            cmbEditLoadNumber_TextChanged(cmbEditLoadNumber, null);
        }

        /// <summary>
        /// Same behavior for the broker combo: entering it reruns the broker search on the current
        /// text.
        /// </summary>
        private void cmbEditLoadBroker_Enter(object sender, EventArgs e)
        {
            cmbEditLoadBroker_TextChanged(cmbEditLoadBroker, null);
        }
        private void cmbEditLoadBroker_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbEditLoadBroker.Text))
                return;

            if (Helper.affected_controls_for_user_input.Contains(this.cmbEditLoadNumber) == false)
                Helper.affected_controls_for_user_input.Add(this.cmbEditLoadNumber);
            if (Helper.affected_controls_for_user_input.Contains(this.cmbEditLoadBroker) == false)
                Helper.affected_controls_for_user_input.Add(this.cmbEditLoadBroker);

            string strVal = cmbEditLoadBroker.Text.Trim();

            // The broker cache is filled on first use, when it is null or has no rows.
            if (Helper.master_Brokers == null || Helper.master_Brokers.Rows.Count < 1)
                Helper.get_brokers();


            // Places the results grid 2 pixels below the broker combo; for example, Top 40 and
            // Height 21 give y = 63.
            int lblLocationY = cmbEditLoadBroker.Top + cmbEditLoadBroker.Height + 2;

            // Matches are sought in all four fields listed in multipleFieldNamesSought, with
            // BrName as the main field. lblBrokerAddress is passed along to the search as well.
            Helper.id_number = new id_directory
            {
                dtSource = Helper.master_Brokers,
                fieldNameSought = "BrName",
                fieldNameSoughtAKA = "Broker Name",
                fieldValueSought = strVal,
                displayFieldName = "DisplayData",
                displayFieldNameAKA = "Broker Info",
                dgvLocation = new Point(11, lblLocationY),
                displayDGV = this.dgvSearchEditor,
                fieldNameWidth = 200,
                multipleFieldNamesSought = "BrName,BrokerNumber,BrokerNickName,BrDBA_Name",
                affected_textboxes = Helper.affected_text_boxes_for_user_input,
                affected_controls = Helper.affected_controls_for_user_input,
                labelBrokerAddress = this.lblBrokerAddress
            };

            ELNEBEX.BusinessLogic.Search.id_directory.searchResults(Helper.id_number);

        }
        private void cmbEditLoadBroker_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbEditLoadBroker.Text))
                return;

            // validate_broker turns the typed text into a broker name and a three-line address,
            // which replace the combo text and fill the address label.
            var result = Helper.validate_broker(cmbEditLoadBroker.Text);
            cmbEditLoadBroker.Text = result.BrokerName;
            lblBrokerAddress.Text = "Broker Invoice Address:  " + result.Line123;
            lblBrokerAddress.Font = new Font(Helper.font_name, 10, FontStyle.Bold);

            dgvSearchEditor.Visible = false;
        }

        /// <summary>
        /// Picking an item from the list goes through the same path as leaving the combo.
        /// </summary>
        private void cmbEditLoadNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbEditLoadNumber_Leave(cmbEditLoadNumber, null);
        }

        /// <summary>
        /// Finds the load that owns the typed invoice number and stores it in
        /// Helper.load_number_for_edit; this handler does not display that load. An empty invoice
        /// box does nothing.
        /// </summary>
        private void cmbEditLoadInvoice_Leave(object sender, EventArgs e)
        {
            string invoiceNumber = cmbEditLoadInvoice.Text.Trim();
            string loadNumber = cmbEditLoadNumber.Text.Trim();
            if (!string.IsNullOrWhiteSpace(invoiceNumber))
            {
                // The cached loads are searched first, for any load carrying this invoice number.
                DataRow[] loads = Helper.master_Loads.Select("LoadInvoiceNumber = '" + filterEscape(invoiceNumber) + "'");

                var LoadInfo = Helper.master_Loads.Select("LoadNumber = '" + filterEscape(loadNumber) + "' AND LoadInvoiceNumber = '" + filterEscape(invoiceNumber) + "'").ToList();

                // The invoice already belongs to the load in the combo, so nothing changes.
                if (LoadInfo.Count() > 0)
                    return;

                // The first cached load with this invoice becomes the load to edit.
                if (loads.Count() > 0)
                {
                    loadNumber = loads[0]["LoadNumber"].ToString();
                    Helper.load_number_for_edit = loadNumber;
                }
                else
                {
                    // When the cache has no match, the database is asked, limited to the current
                    // carrier; with no row there either, nothing changes.
                    DataTable dt = DataAccess.getData.get_dt("SELECT LoadNumber FROM tblLoads1 WHERE LoadInvoiceNumber = '" + sqlEscape(invoiceNumber) + "' AND LoadThisCo = '" + Helper.carrier.Item1 + "'");

                    if (dt.Rows.Count > 0)
                    {
                        loadNumber = dt.Rows[0]["LoadNumber"].ToString();
                        Helper.load_number_for_edit = loadNumber;
                    }
                }
            }
        }

        //dgvFactorStops datagrid events
        private void dgvFactorStops_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on a header row or header column give index -1 and are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // The object is created only for what its constructor does; the reference is not
                // used afterward.
                var dgvFactorStopsDelete = new loadStopsDelete(e.RowIndex, e.ColumnIndex, dgvFactorStops, "Stop_Address", "Stop");
            }
        }
        private void dgvFactorStops_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Maps grid column positions to column names; for example, an edit in column 2
                // maps to Stop_Date.
                var loadStopsLists = new Dictionary<int, string> { { 0, "Stop" }, { 1, "Stop_Address" }, { 2, "Stop_Date" }, { 3, "Stop_Time" } };

                // Passes the edited cell and the selected broker name to dgvEditsAndFormats, with
                // the stop column names plus Time Zone and Lat_Lon.
                var dgvFormats = new dgvEditsAndFormats(dgvFactorStops, lblFactorSelectedBrokerName.Text, e.RowIndex, e.ColumnIndex, "Stop", "Stop_Address", "Stop_Date",
                                                       "Stop_Time", loadStopsLists, "Time Zone", "Lat_Lon");
            }
        }

        private void dgvFactorDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string deptNumber = Dept.LOAD_DOCUMENTS;
            // The grid's new-row placeholder is skipped, because it has no document behind it.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && dgvFactorDocuments.Rows[e.RowIndex].IsNewRow == false)
            {
                string file = dgvFactorDocuments["Doc_Name", e.RowIndex].Value.ToString();
                // Stored names may start with the carrier and department; that prefix is removed
                // to get the file name on disk. Example: with carrier MC1 and department D,
                // MC1-D-ABC-Invoice.pdf becomes ABC-Invoice.pdf. Names without the prefix are kept
                // as they are.
                string carrierPrefix = Helper.carrier.Item1 + "-" + deptNumber + "-";
                string docLessCarrier = file.StartsWith(carrierPrefix, StringComparison.Ordinal) ? file.Substring(carrierPrefix.Length) : file;
                string file_path = Helper.doc_Destination + @"/" + deptNumber + @"/" + docLessCarrier;
                string docTitle = dgvFactorDocuments["Title", e.RowIndex].Value.ToString();
                string showDeleteButton = "No";
                string showDocSelectionControls = "No";   

                // Invoice PDFs are remembered for the Delete Invoice button, and every clicked
                // document is remembered in lblDocumentToDelete.
                if (file.Contains("-Invoice.pdf"))
                {
                    lblInvoiceToDelete.Text = file;
                }
                lblDocumentToDelete.Text = file;


                // A file missing under doc_Destination is downloaded first, before the viewer
                // opens it.
                if (!File.Exists(file_path))
                {
                    new ftp_Download_Doc(docLessCarrier, deptNumber);
                }

                // The viewer is opened read-only for this form: the delete button and the
                // selection controls are both set to "No".
                var docSetup = new ManageDocuments.documentDisplaySetup
                {
                    file_path = file_path,
                    id_number = cmbEditLoadNumber.Text,
                    deptName = "Load",
                    docDestination = Helper.doc_Destination,
                    MC_Number = Helper.carrier.Item1,
                    docTitle = docTitle,
                    showDeleteButton = showDeleteButton,
                    showDocSelectionControls = showDocSelectionControls,
                    deptNumber = deptNumber
                };
                ELNEBEX.BusinessLogic.formats.ManageDocuments.docViewerNewDoc(docSetup);

            }
        }

        /// <summary>
        /// Every action button ends here. It reloads the loads cache, raises the update flag and
        /// runs the Leave handler again with load_number. The ID label is cleared first, so the
        /// Leave handler shows the load again. The finally block clears
        /// editingDisableButtons even if the reload throws.
        /// </summary>
        private void refreshAfterAction()
        {
            try
            {
                Helper.get_loads();
                Helper.updateLoadsNow = "Yes";
                cmbEditLoadNumber.Text = load_number;
                lblEditLoadID.Text = "";
                cmbEditLoadNumber_Leave(cmbEditLoadNumber, null);
            }
            finally
            {
                editingDisableButtons = "";
            }
        }


        //buttons
        private void btn_LoadsInvoiceFactor_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            // Only the answer "Yes" from the code-word prompt goes on; any other answer returns
            // with nothing changed. Once confirmed, this handler only runs the refresh.
            if (showAlert.confirmActionWithResponseData("FACTOR", "SUBMITTING INVOICE FOR FACTORING", "To factor this invoice, please enter 'FACTOR' below", "Type 'FACTOR' here, to proceed").answer_ != "Yes")
                return;

            refreshAfterAction();

        }

        private void btn_LoadsInvoiceReInvoice_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            string inv_no = cmbEditLoadInvoice.Text.Trim();
            string load_no = loadNumber;

            // The row is looked up by carrier, invoice number and load number together.
            DataTable dtLoads = DataAccess.getData.get_dt("SELECT LoadID,LoadNumber FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadInvoiceNumber = '" + sqlEscape(inv_no) + "' AND LoadNumber = '" + sqlEscape(load_no) + "'");

            // The confirmation is asked only when exactly one row matches. With zero or several
            // matches, the click does nothing.
            if (dtLoads.Rows.Count == 1)
            {
                string load_id = dtLoads.Rows[0]["LoadID"].ToString();

                if (showAlert.confirmActionWithResponseData("INVOICE", "Re-Invoice This Load", "To re-invoice this invoice, type 'INVOICE' in caps, below", "Type 'invoice' in caps, here").answer_ != "Yes")
                    return;

                refreshAfterAction();
            }

        }

        private void btn_LoadsInvoiceDelete_Click(object sender, EventArgs e)
        {
            string load_no = load_number; 
            if (showAlert.confirmActionWithResponseData("DELETE", "Delete This Invoice", "To delete this invoice, type 'DELETE' in caps, below", "Type 'DELETE' in caps, here").answer_ != "Yes")
                return;

            // Counts the rows in the documents grid whose name ends in -Invoice.pdf.
            DataRow[] invoiceDocs = ((DataTable)dgvFactorDocuments.DataSource).Select("Doc_Name LIKE '%-Invoice.pdf'");

            // The invoice to delete is the one last clicked in the documents grid.
            string doc_name = lblInvoiceToDelete.Text;
            string file_path = Helper.doc_Destination + "/1001/" + doc_name;
            // With more than one invoice, the user must first open the one to delete. If none was
            // opened, the label is empty and the path names only the folder, which File.Exists
            // rejects, so the message shows.
            if (invoiceDocs.Count() > 1 && !File.Exists(file_path))
            {
                showAlert.msg_Info("More than 1 invoice for this load.\n\nPlease select and open, above, the one you intend to delete", "SELECT/OPEN INVOICE");
                return;
            }


            // The invoice record is removed first, then the file at the local path.
            makeEdits.invoice_delete_one(load_no, doc_name);

            makeEdits.deleteDocuments(file_path);


            refreshAfterAction();


        }

        private void btn_LoadsInvoiceReverseFactor_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Factoring This Invoice", "To reverse factoring this invoice, type 'REVERSE' in caps, below", "Type 'reverse' in caps, here").answer_ != "Yes")
                return;

            // factored_mark gets a one-item list holding this load, plus "Yes".
            makeEdits.factored_mark(new List<string>() { loadNumber }, "Yes");
            refreshAfterAction();
        }

        private void btn_LoadsInvoiceDoNotInvoice_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;
            if (showAlert.confirmActionWithResponseData("YES", "Do Not Invoice This Load", "Do not invoice this load, type 'YES' in caps, below", "Type 'YES' here, to proceed").answer_ != "Yes")
                return;

            // The same doNotInvoice routine is called with a "Yes" second argument by the reverse
            // button further down.
            makeEdits.doNotInvoice(new List<string>() { loadNumber });
            refreshAfterAction();
        }

        private void btn_LoadsInvoiceDoNotFactor_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;
            if (showAlert.confirmActionWithResponseData("FACTOR", "Do Not Factor This Invoice", "Do not factor this invoice, type 'FACTOR' in caps, below", "Type 'FACTOR' in caps, here").answer_ != "Yes")
                return;

            // The reverse do-not-factor button calls this same routine with "Yes" added.
            makeEdits.doNotFactor(new List<string>() { loadNumber });
            refreshAfterAction();

        }

        private void btn_LoadsCreateInvoice_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("INVOICE", "Create Invoice", "To create an invoice, type 'INVOICE' in caps, below", "Type 'invoice' in caps, here").answer_ != "Yes")
                return;

            refreshAfterAction();

        }
        private void btn_LoadsChangeNumber_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;
            // The dialog texts go through Helper statics. frmInputCommands writes the typed code
            // word back into msgPlaceHolder and the new number into msgPlaceHolderNewValue.
            Helper.msgHeader = "Change Load Number From:  " + loadNumber;
            Helper.msgInstruction = "To change the Load Number, type 'CHANGE' in caps, below";
            Helper.msgPlaceHolder = "Type 'change' in caps, here";
            Helper.msgPlaceHolderNewValue = "New Load Number here";
            Helper.msgPlaceHolderNewHeader = "New Load Number:";
            frmInputCommands input = new frmInputCommands();
            input.ShowDialog();

            // Anything but the exact word "CHANGE" cancels. The new-value fields are cleared so
            // that the next dialog starts empty.
            if (Helper.msgPlaceHolder.Equals("CHANGE") == false)
            {
                Helper.msgPlaceHolderNewValue = "";
                Helper.msgPlaceHolderNewHeader = "";
                return;
            }

            DataTable dtLoads = Helper.master_Loads;
            DataTable dtLoadDocs = Helper.master_LoadDocuments;

            // An empty new number skips the rename, but the list reload and refresh below still
            // run.
            if (Helper.msgPlaceHolder.Equals("CHANGE") && Helper.msgPlaceHolderNewValue != "")
            {
                string newLoadNumber = Helper.msgPlaceHolderNewValue.ToUpper();
                // The new number is uppercased and then passed through Identifier_Number_Formatted
                // before it is checked and saved.
                newLoadNumber = ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted.Invoke(newLoadNumber);

                DataTable dt = DataAccess.getData.get_dt("SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + sqlEscape(newLoadNumber) + "'");

                // A number that already exists for this carrier stops the change with a message,
                // and no refresh follows.
                if (dt.Select("LoadNumber = '" + filterEscape(newLoadNumber.ToUpper()) + "'").Count() > 0)
                {
                    showAlert.msg_Info("Load Number " + newLoadNumber.ToUpper() + " already exists in the system.\nPlease enter a unique load number.", "Duplicate Load Number");
                    return;
                }

                ELNEBEX.BusinessLogic.edits.makeEdits.change_load_number(loadNumber, newLoadNumber);
            }
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";

            // The full load list is reloaded and the combo items refilled, so the renamed number
            // can be picked. Any exception while refilling is caught and ignored, so
            // refreshAfterAction still runs.
            Helper.get_loads_all();
            try
            {
                DataTable dtLoadsAll = Helper.master_LoadsAll;
                cmbEditLoadNumber.Items.Clear();
                cmbEditLoadNumber.Items.AddRange(dtLoadsAll.AsEnumerable().Select(dr => dr["LoadNumber"].ToString()).ToList().ToArray<object>());

            }
            catch {  }
            refreshAfterAction();

        }
        private void btn_LoadsDelete_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;  

            if (showAlert.confirmActionWithResponseData("DELETE", "Delete This Load", "To delete this load, type 'DELETE' in caps, below", "Type 'delete' in caps, here").answer_ != "Yes")
                return;

            // Deletes this load, passed as a one-item list.
            loadDelete.delete_Load(new List<string> { loadNumber });

            // The duplicatePossible flag is recomputed after the deletion.
            Helper.duplicatePossible = DataAccess.getData.duplicatePossible();

            refreshAfterAction();

        }

        private void btn_LoadsCancel_Click(object sender, EventArgs e)
        {
            // The flag is set before the prompt; refreshAfterAction clears it again.
            editingDisableButtons = "Yes";

            try
            {


                string loadNumber = load_number;

                string buttonCode = "CANCEL";
                string buttonAction = "Cancel";
                string contentAction = "cancel";
                // The button label picks the wording. "Restore Load" asks for RESTORE; any other
                // label asks for CANCEL.
                if (btn_LoadsCancel.Text == "Restore Load")
                {
                    buttonCode = "RESTORE";
                    buttonAction = "Restore";
                    contentAction = "restore";
                }

                if (showAlert.confirmActionWithResponseData(buttonCode, buttonAction + " This Load", "To " + contentAction + " this load, type '" + buttonCode + "' in caps, below", "Type '" + buttonCode + "' in caps, here").answer_ != "Yes")
                    return;

                string restore = "";
                // cancel_Load receives restore = "Yes" only when the button reads "Restore Load",
                // and an empty string otherwise.
                if (btn_LoadsCancel.Text == "Restore Load")
                    restore = "Yes";

                makeEdits.cancel_Load(new List<string>() { loadNumber }, restore);

            }
            finally
            {                
                // The finally block runs even when the prompt is declined. So duplicatePossible is
                // recomputed and the form refreshed on every path, and the refresh clears
                // editingDisableButtons.
                Helper.duplicatePossible = DataAccess.getData.duplicatePossible();

                refreshAfterAction();
            }

        }

        private void btn_LoadsInvoiceReFactor_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            // As with the factor button, a confirmed click here only refreshes the form.
            if (showAlert.confirmActionWithResponseData("FACTOR", "RE-SUBMITTING INVOICE FOR FACTORING", "To factor this invoice, please enter 'FACTOR' below", "Type 'FACTOR' here, to proceed").answer_ != "Yes")
                return;

            refreshAfterAction();

        }

        private void btn_LoadsInvoiceReverseDoNotInvoice_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;
            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Do Not Invoice This Load", "To reverse this load, type 'REVERSE' in caps, below", "Type 'REVERSE' here, to proceed").answer_ != "Yes")
                return;

            // The same routine as Do Not Invoice, with "Yes" as the second argument.
            makeEdits.doNotInvoice(new List<string>() { loadNumber }, "Yes");

            refreshAfterAction();

        }
        private void btn_LoadsInvoiceReverseDoNotFactor_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Do Not Factor This Invoice", "To reverse do not factor this invoice, type 'REVERSE' in caps, below", "Type 'reverse' in caps, here").answer_ != "Yes")
                return;

            // The same routine as Do Not Factor, with "Yes" as the second argument.
            makeEdits.doNotFactor(new List<string>() { loadNumber }, "Yes");

            refreshAfterAction();

        }

        private void btn_LoadsReverseDriver1Settled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Mark As Driver 1 Settled", "To reverse Driver 1 settled, type 'REVERSE' in caps, below", "Type 'reverse' in caps, here").answer_ != "Yes")
                return;

            // The same settled_Driver1 call as the settle button, with "Yes" added.
            makeEdits.settled_Driver1(new List<string>() { loadNumber }, "Yes");
            refreshAfterAction();

        }

        private void btn_LoadsDriver1Settled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("SETTLE", "Mark As Driver 1 Settled", "To mark Driver 1 settled, type 'SETTLE' in caps, below", "Type 'SETTLE' in caps, here").answer_ != "Yes")
                return;

                // Marks this load for Driver 1, then refreshes the form.
                makeEdits.settled_Driver1(new List<string>() { loadNumber });

                refreshAfterAction();

        }

        private void btn_LoadsReverseDriver2Settled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Mark As Driver 2 Settled", "To reverse Driver 2 settled, type 'REVERSE' in caps, below", "Type 'reverse' in caps, here").answer_ != "Yes")
                return;

            // The same settled_Driver2 call as the settle button, with "Yes" added.
            makeEdits.settled_Driver2(new List<string>() { loadNumber }, "Yes");
            refreshAfterAction();

        }

        private void btn_LoadsDriver2Settled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("SETTLE", "Mark As Driver 2 Settled", "To mark Driver 2 settled, type 'SETTLE' in caps, below", "Type 'SETTLE' in caps, here").answer_ != "Yes")
                return;

            // Marks this load for Driver 2; the refresh follows.
            makeEdits.settled_Driver2(new List<string>() { loadNumber });

                refreshAfterAction();

        }

        
        private void btn_LoadsReverseDispatcherSettled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Mark As Dispatcher Settled", "To reverse mark as Dispatcher settled, type 'REVERSE' in caps, below", "Type 'REVERSE' in caps, here").answer_ != "Yes")
                return;

            // The same settled_Dispatcher call as the settle button, with "Yes" added.
            makeEdits.settled_Dispatcher(new List<string>() { loadNumber }, "Yes");

            refreshAfterAction();
        }



        private void btn_LoadsDispatcherSettled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("SETTLE", "Mark As Dispatcher Settled", "To mark Dispatcher settled, type 'SETTLE' in caps, below", "Type 'SETTLE' in caps, here").answer_ != "Yes")
                return;

                
                // Marks this load for the dispatcher, then refreshes the form.
                makeEdits.settled_Dispatcher(new List<string>() { loadNumber });
                refreshAfterAction();

        }




        private void btn_LoadsReverseOwnerSettled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("REVERSE", "Reverse Mark As Owner Settled", "To reverse mark as Owner settled, type 'REVERSE' in caps, below", "Type 'REVERSE' in caps, here").answer_ != "Yes")
                return;

            // The same settled_Owner call as the settle button, with "Yes" added.
            makeEdits.settled_Owner(new List<string>() { loadNumber }, "Yes");

            refreshAfterAction();

        }



        private void btn_LoadsOwnerSettled_Click(object sender, EventArgs e)
        {
            string loadNumber = load_number;

            if (showAlert.confirmActionWithResponseData("SETTLE", "Mark As Owner Settled", "To mark Owner settled, type 'SETTLE' in caps, below", "Type 'SETTLE' in caps, here").answer_ != "Yes")
                return;

                // Marks this load for the owner, then refreshes the form.
                makeEdits.settled_Owner(new List<string>() { loadNumber });
                refreshAfterAction();
        }
    }

}
