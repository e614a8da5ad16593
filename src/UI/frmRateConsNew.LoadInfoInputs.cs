/*
 * Handles the load-information inputs of the rate confirmation form: cell edits in the load number
 * finder grid, the load number text box, and the dispatcher, broker, driver, truck, trailer,
 * money, phone and email fields. A finder-grid edit normalizes the row's date and addresses,
 * rebinds the grid to a single find_bol_load_number object, writes any load number it carries onto
 * the matching BOL row, and lists that load's stored documents with the newest Confirmation shown
 * in the PDF viewer. Leaving the load number box copies the form fields into the matching
 * rate_cons entry and flags duplicates. Most Leave handlers normalize their own field and then
 * call get_user_input with the current load number. Several handlers pump Application.DoEvents
 * while a BackgroundWorker sleeps, so the UI keeps repainting during a fixed pause. Handlers
 * guarded by form_completely_started do nothing until that flag is set.
 */
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Search;
using ELNEBEX.DataAccess;
using RestSharp;
using Syncfusion.Pdf.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Speech.Recognition;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using static ELNEBEX.DataAccess.getData;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {

        /// <summary>
        /// Accepts either a DriverNumber or an ELD_DriverID_Number, because the lookup in
        /// Helper.master_DriverList matches on both. Events are always fetched by the driver's ELD
        /// id. When no driver matches, an empty DataTable is returned and Form1.MasterLogEvents is
        /// left unchanged. A null date throws on ToString, and text that DateTime.Parse cannot read
        /// throws FormatException.
        /// </summary>
        public DataTable GetDriverEvents(Object StartDate, Object EndDate, string Driver)
        {
            DataTable dt = new DataTable();

            Drivers driverx = Helper.master_DriverList.Where(a => a.DriverNumber == Driver || a.ELD_DriverID_Number == Driver).FirstOrDefault();

            if (driverx != null)
            {
                // Parsing and then calling ToString turns whatever form the dates arrive in, such
                // as a DateTime or a string, into the current culture's default date text before
                // it is passed on.
                DateTime s = DateTime.Parse(StartDate.ToString());
                DateTime e = DateTime.Parse(EndDate.ToString());


                dt = BusinessLogic.LogBooks.KeepTruckin.get_Driver_Logs.getLogEventsForDateRange(s.ToString(), e.ToString(), driverx.ELD_DriverID_Number);

                // Stores the result in shared static state as well as returning it, so other forms
                // see the latest fetched events.
                Form1.MasterLogEvents = dt;
            }

            return dt;
        }

        private void dgvLoadNumberFinder_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            #region clean dates
            // Only edits to delivery_date are normalized. Helper.get_date returns display text,
            // and any result containing "valid" clears the cell to null instead of being written
            // back.
            if (dgvLoadNumberFinder.Columns[e.ColumnIndex].Name == "delivery_date")
            {
                string displayDate = Helper.get_date(dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value.ToString(), "Display");

                dgvLoadNumberFinder[e.ColumnIndex, e.RowIndex].Value = displayDate.Contains("valid") ? null : displayDate;
            }
            #endregion

            
            string stop_fromx = "";
            string stop_tox = "";

            string from_address_message = "";
            string to_address_message = "";

            // Both addresses are always read from the edited row, whichever column changed. A null
            // cell leaves an empty string, and the out messages are not used afterwards.
            if (dgvLoadNumberFinder["stop_from", e.RowIndex].Value != null)
            {
                stop_fromx = Helper.get_address(dgvLoadNumberFinder["stop_from", e.RowIndex].Value == null ? "" : dgvLoadNumberFinder["stop_from", e.RowIndex].Value.ToString(), out from_address_message, true, true);
            }

            if (dgvLoadNumberFinder["stop_to", e.RowIndex].Value != null)
            {
                stop_tox = Helper.get_address(dgvLoadNumberFinder["stop_to", e.RowIndex].Value == null ? "" : dgvLoadNumberFinder["stop_to", e.RowIndex].Value.ToString(), out to_address_message, true, true);
            }

            string doc_dept = Dept.LOAD_DOCUMENTS;

            #region call bol pod load number finder

            try
            {
                // The finder object takes its four inputs from the edited row. Each "*, " piece is
                // stripped from the addresses, so "*, DALLAS, TX" becomes "DALLAS, TX".
                // load_number is not set here; it is read back from this object further down.
                var find__BOL_LoadNumber = new BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number
                {
                    driver_reference = dgvLoadNumberFinder["driver_reference", e.RowIndex].Value != null ? dgvLoadNumberFinder["driver_reference", e.RowIndex].Value.ToString().Trim() : "",
                    stop_from = string.IsNullOrWhiteSpace(stop_fromx) ? "" : stop_fromx.Replace("*, ", ""),
                    stop_to = string.IsNullOrWhiteSpace(stop_tox) ? "" : stop_tox.Replace("*, ", ""),
                    delivery_date = dgvLoadNumberFinder["delivery_date", e.RowIndex].Value != null ? dgvLoadNumberFinder["delivery_date", e.RowIndex].Value.ToString().Trim() : ""
                };

                List<BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number> __find__BOL_LoadNumber = new List<BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number>()
                {
                    find__BOL_LoadNumber
                };

                // Binding an empty list first and then the one-item list makes the grid drop its
                // old row and show only the new object. After this step the grid holds exactly one
                // data row.
                dgvLoadNumberFinder.DataSource = new List<BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number>();
                dgvLoadNumberFinder.DataSource = __find__BOL_LoadNumber;


                // When a load number is present, only the first BOL row whose doc_source_Path
                // equals lblGetThisFileAsSourceDoc's text gets it, and match_loads_to_bol_pod then
                // runs once. The new-row placeholder is skipped because its cells are empty.
                if (!string.IsNullOrWhiteSpace(find__BOL_LoadNumber.load_number))
                {
                    foreach (DataGridViewRow row in dgvBOLs.Rows)
                    {
                        if (row.IsNewRow) continue;
                        if (lblGetThisFileAsSourceDoc.Text == row.Cells["doc_source_Path"].Value.ToString())
                        {
                            row.Cells["load_Number"].Value = find__BOL_LoadNumber.load_number;
                            match_loads_to_bol_pod();
                            break;
                        }
                    }
                }



                #region view existing doc

                // Doubles backslashes and single quotes for the SQL string literals below, so
                // O'NEIL becomes O''NEIL. A null load number becomes "". The DataTable.Select
                // filters further down use the unescaped value.
                string load_number_sql = (find__BOL_LoadNumber.load_number ?? "").Replace("\\", "\\\\").Replace("'", "''");

                DataTable existingDocs = new DataTable();

                // Prefers the cached Helper.master_LoadDocuments. It queries tblTestDocs when the
                // cache is missing, has fewer than two columns, or has no Confirmation for this
                // load. The query is limited to the carrier's MC, five document titles and this
                // department, newest first. A queried result replaces only the local variable, not
                // the cache.
                existingDocs = Helper.master_LoadDocuments;

                if (existingDocs == null || existingDocs.Columns.Count < 2)
                {
                    existingDocs = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title IN('BOL','Lumper','TONU','Confirmation','Invoice') AND LoadNumber = '" + load_number_sql + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC");
                }
                else
                {
                    if (existingDocs.Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + find__BOL_LoadNumber.load_number + "'", "Doc_Date DESC").Count() < 1)
                    {
                        existingDocs = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title IN('BOL','Lumper','TONU','Confirmation','Invoice') AND LoadNumber = '" + load_number_sql + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC");
                    }
                }

                // With a blank load number the whole document-view step is skipped, and
                // cmbExistingLoadFiles keeps its previous list.
                if (!string.IsNullOrWhiteSpace(find__BOL_LoadNumber.load_number))
                {
                    var confirmationRows = existingDocs.Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + find__BOL_LoadNumber.load_number + "'", "Doc_Date DESC");

                    // If the documents in hand still hold no Confirmation, a narrower query
                    // fetches Confirmations alone. The same filter is then reapplied, so
                    // confirmationRows[0] is the newest one.
                    if (confirmationRows.Count() < 1)
                    {
                        confirmationRows = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title = 'Confirmation' AND LoadNumber = '" + load_number_sql + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC").Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + find__BOL_LoadNumber.load_number + "'", "Doc_Date DESC");
                    }

                    if (confirmationRows.Count() > 0)
                    {
                        // Doc_Name carries a "<MC>-<dept>-" prefix, and removing it gives the file
                        // name stored under Helper.doc_Destination/<dept>/. For example, with MC
                        // "MC1" and department "DEPT", "MC1-DEPT-abc.pdf" becomes
                        // ".../DEPT/abc.pdf".
                        string doc_path = confirmationRows[0]["Doc_Name"].ToString().Replace(Helper.carrier.Item1 + "-" + doc_dept + "-", "").Trim();
                        string destinateFile = Helper.doc_Destination + "/" + doc_dept + "/" + doc_path;

                        // Downloads only when the file is not already local. The second Exists
                        // check keeps the viewer from opening a path the download did not produce.
                        if (!System.IO.File.Exists(destinateFile))
                        {
                            new BusinessLogic.files_ftp.ftp_Download_Doc(doc_path, doc_dept);
                        }
                        if (System.IO.File.Exists(destinateFile))
                        {
                            ViewerAndGroupBox(destinateFile, pdfViewerControl1, groupBoxDocViewer2, false, false);
                        }
                    }

                    // Builds a title and local path for every document of this load in
                    // existingDocs, keeping newest-first order. When existingDocs is the cache,
                    // this can include titles beyond the five that are queried.
                    var getAllLoadDocs = existingDocs.Select("LoadNumber = '" + find__BOL_LoadNumber.load_number + "'", "Doc_Date DESC").Select(
                         a => new
                         {
                             Title = a["Doc_Title"].ToString(),
                             doc_path = Helper.doc_Destination + "/" + doc_dept + "/" + a["Doc_Name"].ToString().Replace(Helper.carrier.Item1 + "-" + doc_dept + "-", "")
                         }).ToList();

                    // Puts Confirmation entries first and then appends the rest in their original
                    // order. For example, [BOL, Confirmation, Invoice] becomes [Confirmation, BOL,
                    // Invoice].
                    var confirmationsFirst = getAllLoadDocs.Where(a => a.Title == "Confirmation").Select(a => a).ToList();

                    foreach (var item in getAllLoadDocs)
                    {
                        if (item.Title == "Confirmation")
                        {
                        }
                        else
                        {
                            confirmationsFirst.Add(item);
                        }
                    }

                    // ValueMember and DisplayMember are set before DataSource so the binding uses
                    // them. The selected value is the document's local path, and the shown text is
                    // its title.
                    cmbExistingLoadFiles.ValueMember = "doc_path";
                    cmbExistingLoadFiles.DisplayMember = "Title";
                    cmbExistingLoadFiles.DataSource = confirmationsFirst;

                }

                #endregion
            }
            #endregion

            catch
            {
            }
            finally
            {
                // Runs on both success and exception, so a load number written into a BOL row is
                // repainted either way.
                dgvBOLs.Refresh();
            }
        }

        /// <summary>
        /// Double-clicking content in the finder grid discards the entered values and rebinds it to
        /// one fresh object whose stop_from is empty.
        /// </summary>
        private void dgvLoadNumberFinder_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var find__BOL_LoadNumber = new BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number
            {
                stop_from = ""
            };

            dgvLoadNumberFinder.DataSource = new List<BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number>();
            dgvLoadNumberFinder.DataSource = new List<BusinessLogic.read_documents.get_load_number_and_pod_title.find_bol_load_number>() { find__BOL_LoadNumber };
        }




        private void textBoxLoadNumber_Leave(object sender, EventArgs e)
        {
            #region process the file now

            #region run desired analyses
            RichTextBox rtxt = new RichTextBox();
            try
            {
                // lblLoadNumberHolder keeps the number last applied to this load, so the matching
                // rate_cons entry is still found after the user types a new number.
                string load_numberr = lblLoadNumberHolder.Text;
                string load_numberr_new = textBoxLoadNumber.Text.ToUpper().Trim();

                string stop_fromx = "";
                string stop_tox = "";

                string cty = "";
                string sty = "";

                // Nothing happens when both the old and the new number are blank.
                if (!string.IsNullOrWhiteSpace(load_numberr) || !string.IsNullOrWhiteSpace(load_numberr_new))
                {
                    #region

                    // Matching ignores case and accepts either the old or the new number.
                    var load = rate_cons.Where(a => a.load.load_number.ToLower() == load_numberr_new.ToLower().Trim() ||
                                           a.load.load_number.ToLower() == load_numberr.ToLower().Trim()).Select(a => a).ToList();

                    var loadStops = load.Where(a => a.load.load_number.ToLower() == load_numberr_new.ToLower().Trim() ||
                                          a.load.load_number.ToLower() == load_numberr.ToLower().Trim()).Select(a => a.stops).ToList();

                    // With no matching rate_cons entry nothing is updated. If master_Loads already
                    // holds the new number, the duplicate label is set and the grid is refreshed
                    // before a 3-second pause. The handler returns in both cases.
                    if (load.Count < 1)
                    {
                        if (Helper.master_Loads.Select("LoadNumber = '" + load_numberr_new + "'").Count() > 0)
                        {
                            lblDuplicateLoadIndicator.Text = "Duplicate Load Number";
                            lblDuplicateLoadIndicator.BringToFront();

                            update_dgvLoadData2();

                            // The worker only sleeps. The DoEvents loop keeps the UI painting and
                            // responding until it finishes, and other event handlers can run
                            // during that time.
                            BackgroundWorker bw1 = new BackgroundWorker();
                            bw1.DoWork += new DoWorkEventHandler(
                            delegate (object s, DoWorkEventArgs ee)
                            {

                                System.Threading.Thread.Sleep(3000);

                            });
                            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                            delegate (object s, RunWorkerCompletedEventArgs ee)
                            {
                            });

                            bw1.RunWorkerAsync();
                            while (bw1.IsBusy)
                                Application.DoEvents();
                        }
                        return;
                    }

                    #region update load
                    // Only the first matching entry is updated. If the old and new numbers match
                    // different entries, the one earlier in rate_cons is used.
                    load[0].load.load_number = load_numberr_new;
                    load[0].dispatcher_number = txtLoadInfoDispatcher.Text.ToUpper().Trim();
                    load[0].driver_number = txtLoadInfoDriver1.Text.ToUpper().Trim();
                    load[0].truck_number = txtLoadInfoTruck.Text.ToUpper().Trim();
                    load[0].trailer_number = txtLoadInfoTrailer.Text.ToUpper().Trim();

                    double loadInfoAmount = 0.0;
                    double loadInfoLumper = 0.0;
                    double loadInfoDetention = 0.0;

                    // Blank fields parse as "0" and "$" is stripped first. A failed parse leaves
                    // 0. For example, "$ 1,250.00" becomes "1,250.00", which parses to 1250 under
                    // the default thousands-separator handling in an en-US culture.
                    double.TryParse(txtLoadInfoAmount.Text == "" ? "0" : txtLoadInfoAmount.Text.Replace("$", "").Trim(), out loadInfoAmount);
                    double.TryParse(txtLoadInfoLumper.Text == "" ? "0" : txtLoadInfoLumper.Text.Replace("$", "").Trim(), out loadInfoLumper);
                    double.TryParse(txtLoadInfoDetention.Text == "" ? "0" : txtLoadInfoDetention.Text.Replace("$", "").Trim(), out loadInfoDetention);

                    load[0].load.load_broker = txtLoadInfoBrokerName.Text.ToUpper().Trim();
                    load[0].load.load_amount = loadInfoAmount;
                    load[0].load.load_lumper = loadInfoLumper;
                    load[0].load.load_detention = loadInfoDetention;

                    load[0].broker_address = txtBrokerInvoiceAddress.Text.ToUpper().Trim();

                    load[0].broker_contact_name = txtBrokerContactName.Text.ToUpper().Trim();

                    load[0].broker_contact_phone = cmbBrokerContactPhone.Text.ToUpper().Trim();

                    // Email fields are lowercased, while the other text fields are uppercased.
                    load[0].broker_contact_email = cmbBrokerContactEmail.Text.ToLower().Trim();

                    load[0].broker_invoice_email = cmbBrokerInvoiceEmail.Text.ToLower().Trim();



                    #region carrier pay and dispatch fee
                    // Copies carrierPay and dispatcherPay from the driver's most recent load in
                    // master_Loads, ordered by LoadDate descending. Values that do not parse fall
                    // back to 0.12 and 0.03. A driver with no prior loads keeps the entry's
                    // existing values.
                    var driverLoads = Helper.master_Loads.Select("LoadDriver1 = '" + txtLoadInfoDriver1.Text.ToUpper().Trim() + "'", "LoadDate DESC");

                    if (driverLoads.Count() > 0)
                    {
                        var carpay = double.TryParse(driverLoads[0]["LoadDispatchPercent"].ToString(), out double carrPay) ? carrPay : 0.12;
                        var disfee = double.TryParse(driverLoads[0]["LoadDispatchFee"].ToString(), out double disPay) ? disPay : 0.03;
                        load[0].carrierPay = carpay;
                        load[0].dispatcherPay = disfee;
                    }
                    #endregion
                    update_dgvLoadData2();

                    // Waits 5 seconds while pumping UI messages, then repaints the loads grid.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += new DoWorkEventHandler(
                    delegate (object s, DoWorkEventArgs ee)
                    {

                        System.Threading.Thread.Sleep(5000);

                    });
                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                    delegate (object s, RunWorkerCompletedEventArgs ee)
                    {
                    });

                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                        Application.DoEvents();


                    dgvLoadsData2.Refresh();
                    // Records the applied number, so the next Leave finds this entry by it even
                    // after further edits.
                    lblLoadNumberHolder.Text = load[0].load.load_number;

                    // Setting the label's text fires lblDuplicateLoadIndicator_TextChanged, which
                    // recolors the panel. An empty result restores normal colors.
                    lblDuplicateLoadIndicator.Text = all_load_numbers.Select("LoadNumber = '" + load[0].load.load_number + "'").Count() > 0 ? "Duplicate Load!!!" : "";
                    lblDuplicateLoadIndicator.BringToFront();
                    match_loads_to_bol_pod();
                    #endregion

                    #endregion
                }
                #endregion
            }
            finally
            {
                try
                {
                    rtxt.Dispose();
                }
                catch
                {
                }
            }
            #endregion
        }

        /// <summary>
        /// Empty text only brings the label to the front. Any other text is cleared after 2
        /// seconds, and the handler stays in the DoEvents loop until then. Clearing fires this
        /// handler again, which returns at the empty check, so it does not repeat.
        /// </summary>
        private void lblNotValidIndicator_TextChanged(object sender, EventArgs e)
        {
            lblNotValidIndicator.BringToFront();
            if (lblNotValidIndicator.Text == "")
            {
                return;
            }
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(
            delegate (object s, DoWorkEventArgs ee)
            {

                System.Threading.Thread.Sleep(2000);

            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
            delegate (object s, RunWorkerCompletedEventArgs ee)
            {
                // Runs on the UI thread, because the worker was started from it.
                lblNotValidIndicator.Text = "";
            });

            bw.RunWorkerAsync();
            while (bw.IsBusy)
                Application.DoEvents();
        }

        /// <summary>
        /// Empty text gives Panel1 the same color as Panel2. Any other text paints Panel1 yellow
        /// and shows the label as white on dark red.
        /// </summary>
        private void lblDuplicateLoadIndicator_TextChanged(object sender, EventArgs e)
        {
            lblDuplicateLoadIndicator.BringToFront();

            if (lblDuplicateLoadIndicator.Text == "")
            {
                splitContainer1.Panel1.BackColor = splitContainer1.Panel2.BackColor;
                return;
            }
            else
            {
                splitContainer1.Panel1.BackColor = Color.Yellow;
                lblDuplicateLoadIndicator.ForeColor = Color.White;
                lblDuplicateLoadIndicator.BackColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// Guesses a contact name from the email's local part by searching richTextBox10 for
        /// trailing pieces of it surrounded by whitespace.
        /// </summary>
        private void cmbBrokerContactEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            string email = cmbBrokerContactEmail.Text;
            string body = richTextBox10.Text;

            // Uppercases the text and takes everything before the first '@'. The search below is
            // case-sensitive, so the body must contain the name in uppercase to match.
            string user = email.ToUpper().Split('@').ToList()[0].Trim();
            string orMatches = "";

            // Builds alternatives from suffixes at least four characters long. For example,
            // "JSMITH" (length 6) runs i = 0..2 and produces \sJSMITH\s|\sSMITH\s|\sMITH\s. A
            // local part of three characters or fewer yields an empty pattern, which matches "" at
            // the start.
            for (int i = 0; i < (user.Length - 3); i++)
            {
                orMatches += @"\s" + user.Substring(i) + @"\s" + "|";
            }
            orMatches = orMatches.Trim('|');


            MatchCollection match = Regex.Matches(body, "(" + orMatches + ")");

            if (match.Count > 0)
            {
                List<string> matchVals = (from Match m in match
                                          select new { m, val = m.Value }
                         into a
                                          orderby a.val.Length descending, a.m.Index
                                          select a.m.Value).ToList();
            }

            // Takes the first match in the text. Its value includes the surrounding whitespace
            // characters.
            var fullValue = Regex.Match(body, "(" + orMatches + ")");

            // Fills the contact name only when it is still empty, so a name typed by hand is never
            // overwritten.
            if (txtBrokerContactName.Text == "")
            {
                txtBrokerContactName.Text = fullValue.Value;
            }
        }

        private void txtLoadInfoDispatcher_Enter(object sender, EventArgs e)
        {
            // Re-runs the search on focus, so the list of matches appears before any typing.
            txtLoadInfoDispatcher_TextChanged(txtLoadInfoDispatcher, null);
        }

        private void txtLoadInfoDispatcher_TextChanged(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }

            string dispatcherText = txtLoadInfoDispatcher.Text.Trim();

            // Loads the carrier's staff from tblStaff only when the cache is empty, with
            // DisplayData built as "phone - first last".
            if (Helper.master_Dispatchers == null || Helper.master_Dispatchers.Rows.Count < 1)
            {
                Helper.master_Dispatchers = getData.get_dt("SELECT *, CONCAT_WS(' - ',sPhone, CONCAT(sFirstName,' ',sLastName)) AS DisplayData FROM tblStaff WHERE MC_Number = '" + Helper.carrier.Item1 + "' ORDER BY sFirstName ASC");
            }

            // If a cached table lacks DisplayData, it is added as a computed expression column
            // with the same layout.
            if (!Helper.master_Dispatchers.Columns.Contains("DisplayData"))
            {
                Helper.master_Dispatchers.Columns.Add("DisplayData", typeof(string), "sPhone + ' - ' + sFirstName + ' ' + sLastName");
            }

            List<Control> cons = new List<Control>();
            foreach (TextBox cons1 in affected_text_boxes_for_user_input)
            {
                cons.Add(cons1);
            }


            // Stores the search settings in Helper.id_number, which is shared. The Leave handlers
            // for the dispatcher, drivers, truck and trailer all read their value from whatever
            // search was last stored there. Matches are shown in dgvSearchResults and looked up on
            // staff number, first name and last name.
            Helper.id_number = new id_directory()
            {
                dtSource = Helper.master_Dispatchers,
                fieldNameSought = "sStaffNumber",
                fieldNameSoughtAKA = "Staff Number",
                fieldValueSought = dispatcherText,
                displayFieldName = "DisplayData",
                displayFieldNameAKA = "Staff or Dispatcher Info",
                dgvLocation = new Point(0, 0),
                displayDGV = dgvSearchResults,
                fieldNameWidth = 65,
                multipleFieldNamesSought = "sStaffNumber,sFirstName,sLastName",

                affected_textboxes = affected_text_boxes_for_user_input,
                affected_controls = cons
            };
            id_directory.searchResults(Helper.id_number);
        }

        private void txtLoadInfoDispatcher_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }

            // Replaces the typed text with the value chosen from the last search before the input
            // is processed.
            txtLoadInfoDispatcher.Text = id_directory.searchResultsValue(Helper.id_number);

            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoBrokerName_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLoadInfoBrokerName_Enter(object sender, EventArgs e)
        {
            txtLoadInfoBrokerName_TextChanged(txtLoadInfoBrokerName, null);
        }

        private void txtLoadInfoBrokerName_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }

            // Item1 is the validated broker name and Item2 its address. A blank Item1 leaves the
            // typed name and address unchanged.
            var lst = Helper.validate_broker(txtLoadInfoBrokerName.Text, false);

            if (!string.IsNullOrWhiteSpace(lst.Item1))
            {
                txtLoadInfoBrokerName.Text = lst.Item1;
                txtBrokerInvoiceAddress.Text = lst.Item2;
                lblBrokerAddress.Text = lst.Item2;
            }

            // Hides the search grid whether or not a broker was found.
            dgvSearchResults.Visible = false;
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoDriver1_Enter(object sender, EventArgs e)
        {
            txtLoadInfoDriver1_TextChanged(txtLoadInfoDriver1, null);
        }

        /// <summary>
        /// Runs on every text change without the form_completely_started guard. It needs an exact
        /// DriverNumber match, and no match clears the label. A match shows the name and phone in a
        /// label placed 3 pixels below the trailer box and aligned with label57.
        /// </summary>
        private void txtLoadInfoDriver1_TextChanged(object sender, EventArgs e)
        {
            var driver = Helper.master_Drivers.Select("DriverNumber = '" + txtLoadInfoDriver1.Text + "'");

            if (driver == null || driver.Count() < 1)
            {
                labelDriverName.Text = "";
                return;
            }

            labelDriverName.Text = "Driver:  " + driver[0]["FullName"].ToString() + " Tel: " + driver[0]["CellPhone"].ToString();
            labelDriverName.Top = txtLoadInfoTrailer.Top + txtLoadInfoTrailer.Height + 3;
            labelDriverName.Left = label57.Left;
            labelDriverName.BackColor = appColors.lightNavy2;
            labelDriverName.ForeColor = appColors.lightLightGrayText;
            labelDriverName.AutoSize = true;
            labelDriverName.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Italic);
        }

        private void txtLoadInfoDriver1_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }
            // Takes the value chosen from the last search. It then fills the other fields from the
            // driver's most recent load in which truck, trailer and dispatcher are all assigned.
            txtLoadInfoDriver1.Text = id_directory.searchResultsValue(Helper.id_number);
            string driv1 = txtLoadInfoDriver1.Text;
            var lds = Helper.master_Loads.Select("LoadDriver1 = '" + driv1 + "' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");
            if (lds.Count() > 0)
            {
                // The dispatcher is filled only when it is blank or UNASSIGNED, while truck and
                // trailer are always overwritten from that load.
                if (string.IsNullOrWhiteSpace(txtLoadInfoDispatcher.Text) || txtLoadInfoDispatcher.Text == "UNASSIGNED")
                {
                    try
                    {
                        txtLoadInfoDispatcher.Text = lds[0]["LoadDispatcher"].ToString();
                    }
                    catch { }
                }

                try
                {
                    txtLoadInfoTruck.Text = lds[0]["LoadTruck"].ToString();
                }
                catch { }
                try
                {
                    txtLoadInfoTrailer.Text = lds[0]["LoadTrailer"].ToString();
                }
                catch { }
            }

            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoDriver2_Enter(object sender, EventArgs e)
        {
            txtLoadInfoDriver2_TextChanged(txtLoadInfoDriver2, null);
        }

        private void txtLoadInfoDriver2_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtLoadInfoDriver2_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }
            // Follows the same pattern as the first driver, without filling other fields from
            // earlier loads.
            txtLoadInfoDriver2.Text = id_directory.searchResultsValue(Helper.id_number);

            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoTruck_Enter(object sender, EventArgs e)
        {
            txtLoadInfoTruck_TextChanged(txtLoadInfoTruck, null);
        }

        private void txtLoadInfoTruck_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLoadInfoTruck_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }
            txtLoadInfoTruck.Text = id_directory.searchResultsValue(Helper.id_number);
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoTrailer_Enter(object sender, EventArgs e)
        {
            txtLoadInfoTrailer_TextChanged(txtLoadInfoTrailer, null);
        }

        private void txtLoadInfoTrailer_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLoadInfoTrailer_Leave(object sender, EventArgs e)
        {
            if (!form_completely_started)
            {
                return;
            }
            // The typed text is saved before the search value replaces it, so a trailer marked
            // with HOOK keeps what was typed.
            string txtLoadInfoTrailerPass = txtLoadInfoTrailer.Text.Trim();
            txtLoadInfoTrailer.Text = id_directory.searchResultsValue(Helper.id_number);

            if (txtLoadInfoTrailerPass.ToUpper().Contains("HOOK"))
            {
                // Moves HOOK to the end. For example, "HOOK-123" becomes "-123-HOOK", and trimming
                // the outer dashes gives "123-HOOK". Any "--" left by the move is collapsed.
                txtLoadInfoTrailerPass = txtLoadInfoTrailerPass.Replace("HOOK", "") + "-HOOK";
                txtLoadInfoTrailerPass = txtLoadInfoTrailerPass.Replace("--", "-").Trim('-');

                txtLoadInfoTrailer.Text = txtLoadInfoTrailerPass;
            }

            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoAmount_Leave(object sender, EventArgs e)
        {
            // Strips "$" and parses the text, with anything unreadable becoming 0. It is then
            // shown as "$ #,##0.00", so "1250.5" becomes "$ 1,250.50". textBoxLoadNumber_Leave
            // strips the "$" again when it reads the value back.
            double amount = double.TryParse(txtLoadInfoAmount.Text.Replace("$", "").Trim(), out double x) ? x : 0;
            txtLoadInfoAmount.Text = (amount).ToString("$ #,##0.00");
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoLumper_Leave(object sender, EventArgs e)
        {
            double lumper = double.TryParse(txtLoadInfoLumper.Text.Replace("$", "").Trim(), out double x) ? x : 0;
            txtLoadInfoLumper.Text = (lumper).ToString("$ #,##0.00");
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void txtLoadInfoDetention_Leave(object sender, EventArgs e)
        {
            double detention = double.TryParse(txtLoadInfoDetention.Text.Replace("$", "").Trim(), out double x) ? x : 0;
            txtLoadInfoDetention.Text = (detention).ToString("$ #,##0.00");
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }


        #region end edit text
        private void cmbBrokerContactPhone_Leave(object sender, EventArgs e)
        {
            // Any formatted result that contains "valid" in any letter case clears the field.
            cmbBrokerContactPhone.Text = format.phoneFormat(cmbBrokerContactPhone.Text.Trim());
            cmbBrokerContactPhone.Text = cmbBrokerContactPhone.Text.ToLower().Contains("valid") ? "" : cmbBrokerContactPhone.Text;
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }
        private void cmbBrokerContactEmail_Leave(object sender, EventArgs e)
        {
            // The tuple carries a message and a caption. A non-empty message is shown in a message
            // box and the field is cleared. The invoice email below follows the same rule.
            cmbBrokerContactEmail.Text = Helper.get_email_address(cmbBrokerContactEmail.Text, out (string, string) m);
            if (m.Item1 != "")
            {
                MessageBox.Show(m.Item1, m.Item2);
                cmbBrokerContactEmail.Text = "";
            }
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }
        private void cmbBrokerInvoiceEmail_Leave(object sender, EventArgs e)
        {
            cmbBrokerInvoiceEmail.Text = Helper.get_email_address(cmbBrokerInvoiceEmail.Text, out (string, string) m);
            if (m.Item1 != "")
            {
                MessageBox.Show(m.Item1, m.Item2);
                cmbBrokerInvoiceEmail.Text = "";
            }
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());

        }
        #endregion
    }
}
