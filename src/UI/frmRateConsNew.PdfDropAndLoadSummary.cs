/*
 * Handles PDF files dropped onto either of the form's two PDF viewers, and builds a text summary
 * of a stored load. The drop handler takes either the viewer's selected path or the pending list
 * in SelectedDocumentsDragged. It then runs rate-confirmation or bill-of-lading processing, chosen
 * by the document department combo, and appends the new grid rows to the rows already shown before
 * it reformats the grid and calls match_loads_to_bol_pod. LoadSummaryDisplay reads one row of
 * Helper.master_Loads and shows its rate, broker, driver, truck, stops and document flags in a
 * yellow rich text box inside the form's load info group box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Async void event handler: each await returns control to the WinForms message loop, so
        /// the grid and panels can repaint while processing runs.
        /// </summary>
        private async void pdfViewerControl_DragDrop(object sender, DragEventArgs e)
        {
            // The sender decides which viewer's path becomes SelectedDocument; a sender that is
            // neither viewer leaves SelectedDocument unchanged.
            if ((sender as Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl) == this.pdfViewerControl1)
            {
                SelectedDocument = SelectedDocumentViewer1;
            }
            else if ((sender as Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl) == this.pdfViewerControl2)
            {
                SelectedDocument = SelectedDocumentViewer2;
            }
            // The drop is dropped only when there is no existing file and no pending dragged list;
            // a pending list alone is enough to continue even if SelectedDocument is missing.
            if (!(System.IO.File.Exists(SelectedDocument)) && SelectedDocumentsDragged.Count < 1)
            {
                SelectedDocument = "";
                return;
            }
            List<string> these_files_dragged = new List<string>();
            {
                these_files_dragged.Add(SelectedDocument);
                // A non-empty pending list replaces the single path entirely. The field is then
                // pointed at a fresh list so the same files are not processed again on the next
                // drop.
                if (SelectedDocumentsDragged.Count > 0)
                {
                    these_files_dragged = SelectedDocumentsDragged;
                    SelectedDocumentsDragged = new List<string>();
                }
            }
            try
            {
                // A null combo text becomes an empty string, which matches neither case, so
                // nothing is processed and SelectedDocument is cleared.
                switch (this.comboBoxDocumentDept.Text ?? "")
                {
                    case var @case when (@case == "Rate Confirmation"):
                        {
                            this.panelBOLData.Visible = false;
                            // The current rate_cons and grid rows are captured before processing
                            // so they can be placed ahead of whatever the grid and rate_cons hold
                            // afterward.
                            List<rate_con_read> all_read_rate_cons = this.rate_cons;
                            List<load_just_read> existing_loads_the_saved = this.sfDataGridLoadDocuments.DataSource as List<load_just_read> ?? new List<load_just_read>();
                            await this.processNewRateCons("Yes", true, these_files_dragged);
                            {
                                // If processing leaves the grid source as something other than a
                                // List<load_just_read>, this is null and the foreach below throws
                                // into the empty catch, skipping the rest of this case.
                                List<load_just_read> the_new_loads = this.sfDataGridLoadDocuments.DataSource as List<load_just_read>;
                                List<load_just_read> grid_list_data_source_all = new List<load_just_read>();
                                foreach (load_just_read l in existing_loads_the_saved)
                                {
                                    grid_list_data_source_all.Add(l);
                                }
                                foreach (load_just_read l in the_new_loads)
                                {
                                    grid_list_data_source_all.Add(l);
                                }
                                List<rate_con_read> the_rate_cons = new List<rate_con_read>();
                                foreach (rate_con_read rc in all_read_rate_cons)
                                {
                                    the_rate_cons.Add(rc);
                                }
                                foreach (rate_con_read rc in this.rate_cons)
                                {
                                    the_rate_cons.Add(rc);
                                }
                                // Order of the combined list: the captured rate cons first, then
                                // the current contents of rate_cons.
                                this.rate_cons = the_rate_cons;
                                this.sfDataGridLoadDocuments.DataSource = grid_list_data_source_all;
                                this.FORMAT_SFDATAGRID("Rate Confirmation");
                                this.match_loads_to_bol_pod();
                                existing_loads_the_saved = null;
                                all_read_rate_cons = null;
                            }
                            break;
                        }
                    case var case1 when (case1 == "Bill Of Lading"):
                        {
                            // The path is copied before any await so the label and the attachment
                            // lookup below use the path that was dropped.
                            string thisDocumentPath = SelectedDocument;
                            this.labelBOLDocumentPath.Text = thisDocumentPath;
                            this.panelBOLData.Visible = true;
                            this.panelBOLData.BringToFront();
                            // The short delay lets the message loop paint the now visible BOL
                            // panel before processNewBOLs runs synchronously.
                            await Task.Delay(100);
                            List<get_load_number_and_pod_title> pods_the_saved = this.sfDataGridLoadDocuments.DataSource as List<get_load_number_and_pod_title> ?? new List<get_load_number_and_pod_title>();
                            this.processNewBOLs(these_files_dragged, true);
                            List<get_load_number_and_pod_title> the_pods = this.sfDataGridLoadDocuments.DataSource as List<get_load_number_and_pod_title>;
                            // The dropped path is matched against Email_Attachments; when it came
                            // from an email, the sender and date prefill the BOL fields.
                            var new_email_attachment = Email_Attachments.Where(a => a.EmailAttachPath == thisDocumentPath).FirstOrDefault();
                            if (new_email_attachment != null)
                            {
                                string _driverEml = new_email_attachment.EmailFrom.ToLower().Trim();
                                this.textBoxBOLSender.Text = _driverEml;
                                this.dateTimePickerBOLDate.Value = new_email_attachment.EmailDate;
                                // Driver lookup compares trimmed, lower-cased addresses and skips
                                // drivers with blank emails; only the first match's DriverNumber
                                // is used.
                                string driverNumber = Helper.master_DriverList.Where(a => !(String.IsNullOrWhiteSpace(a.EmailAddress)) && (a.EmailAddress.ToLower().Trim() == _driverEml.ToLower().Trim())).Select(a => a.DriverNumber).FirstOrDefault();
                                if (driverNumber != null)
                                {
                                    this.textBoxBOLDriver.Text = driverNumber;
                                    // The Leave handler is invoked directly with null event args
                                    // so the same logic runs as when the user leaves the driver
                                    // box.
                                    this.textBoxBOLDriver_Leave(this.textBoxBOLDriver, null);
                                }
                            }
                            // Same merge as for rate confirmations: rows captured before
                            // processing come first, then the rows processNewBOLs left in the
                            // grid.
                            List<get_load_number_and_pod_title> all_pods = new List<get_load_number_and_pod_title>();
                            foreach (var i in pods_the_saved)
                            {
                                all_pods.Add(i);
                            }
                            foreach (var i in the_pods)
                            {
                                all_pods.Add(i);
                            }
                            sfDataGridLoadDocuments.DataSource = all_pods;
                            this.FORMAT_SFDATAGRID("Bill Of Lading");
                            match_loads_to_bol_pod();
                            break;
                        }
                }
                // Reached only when no exception was thrown; the empty catch swallows any failure
                // and leaves SelectedDocument set.
                SelectedDocument = "";
            }
            catch { }
        }

        /// <summary>
        /// Pairs an extra error message with the loads that were left out.
        /// </summary>
        private struct main_execution_checks_pde
        {
            public string extra_error_msg;
            public List<Load> loads_omitted;
        }

        /// <summary>
        /// Same two fields as main_execution_checks_pde.
        /// </summary>
        private struct main_execution_checks
        {
            public string extra_error_msg;
            public List<Load> loads_omitted;
        }

        /// <summary>
        /// Carries the read rate confirmations; ShowLoadSummary reads only the first element.
        /// </summary>
        private struct LoadSummaryArgs
        {
            public List<rate_con_read> load;
        }

        private sealed partial class LoadSummaryDisplay
        {
            /// <summary>
            /// Precondition: a.load must hold at least one item when a matching row exists, because
            /// its first element supplies the load number label.
            /// </summary>
            internal void ShowLoadSummary(ref frmRateConsNew.LoadSummaryArgs a)
            {

                // Single quotes are doubled so the load number is a valid quoted literal in the
                // DataTable filter expression. A null load_numberr_new gives an empty literal.
                DataRow[] tempData = Helper.master_Loads.Select("LoadNumber = '" + load_numberr_new?.Replace("'", "''") + "'");
                if (tempData.Count() > 0)
                {

                    Double _load_rate_decimal;
                    double _load_rate_decimal2;
                    // An amount that does not parse as a double is shown as 0.
                    _load_rate_decimal = (double.TryParse(tempData[0]["LoadAmount"].ToString(), out _load_rate_decimal2) ? _load_rate_decimal2 : 0);
                    string _load_rate_broker = tempData[0]["LoadBroker"].ToString();
                    string _load_rate_broker_add = tempData[0]["LoadBrokerInvoiceAddress"].ToString();
                    string _load_rate_truck = tempData[0]["LoadTruck"].ToString();
                    string LOAD_Driver = tempData[0]["LoadDriver1"].ToString();
                    string _load_rate_first_loc = tempData[0]["Stop1"].ToString();
                    // Only the text before the first space of Stop1_Date is kept, dropping any
                    // time part the date string carries, and Stop1_Time is appended after a space.
                    string _load_rate_first_loc_date = tempData[0]["Stop1_Date"].ToString().Split(' ')[0] + " " + tempData[0]["Stop1_Time"].ToString();
                    string _load_rate_last_loc = tempData[0]["Stop2"].ToString();
                    string _load_rate_last_loc_date = tempData[0]["Stop2_Date"].ToString().Split(' ')[0] + " " + tempData[0]["Stop2_Time"].ToString();
                    var drivers = Helper.master_DriverList.Where(c => c.DriverNumber == LOAD_Driver).FirstOrDefault();
                    string driverName = "";
                    string driverPhone = "";
                    string driverEmail = "";
                    if (drivers != null)
                    {
                        driverName = drivers.FullName;
                        driverPhone = drivers.CellPhone;
                        driverEmail = drivers.EmailAddress?.ToLower();
                    }
                    int stop_num = 0;
                    int last_stop_num = 0;
                    // Checks Stop1 through Stop12. stop_num counts every filled stop, even if
                    // there are gaps, while last_stop_num keeps the highest filled index; with
                    // Stop1 and Stop4 filled, stop_num is 2 and last_stop_num is 4.
                    for (int s = 0; s < 12; s++)
                    {
                        if (!(string.IsNullOrWhiteSpace(tempData[0][$"Stop{s + 1}"].ToString())))
                        {
                            stop_num++;
                            last_stop_num = s + 1;
                        }
                    }
                    // The last stop is the last non-blank one. With Stop1 to Stop3 filled, this
                    // reads Stop3. If every stop is blank, the Stop2 delivery is kept.
                    if (last_stop_num > 0)
                    {
                        _load_rate_last_loc = tempData[0][$"Stop{last_stop_num}"].ToString();
                        _load_rate_last_loc_date = tempData[0][$"Stop{last_stop_num}_Date"].ToString().Split(' ')[0] + " " + tempData[0][$"Stop{last_stop_num}_Time"].ToString();
                    }
                    // Each present flag is appended with six spaces between them. A load with only
                    // a BOL gets a string that starts with those spaces.
                    string ck = "";
                    if ((tempData[0]["RateConfirmation"].ToString() == "Confirmation"))
                    {
                        ck = "Has Confirmation";
                    }
                    if ((tempData[0]["BOL"].ToString() == "BOL"))
                    {
                        ck += ("      " + "Has BOL");
                    }
                    if ((tempData[0]["LumperDoc"].ToString() == "Lumper"))
                    {
                        ck += ("      " + "Has Lumper");
                    }
                    // The currency format renders 1234.5 as "$ 1,234.50". The indented broker
                    // address line sits under the broker name.
                    string load_notes = string.Format("Load Rate: {0:$ #,##0.00}", _load_rate_decimal) + "\r\n" +
                        "Load Broker: " + _load_rate_broker + "\r\n" +
                        "                        " + _load_rate_broker_add + "\r\n" +
                        "Driver: " + LOAD_Driver + " - " + driverName + " | " + driverPhone + " | " + driverEmail + "\r\n" +
                        "Truck: " + _load_rate_truck + "\r\n" +
                        "Stops:  " + stop_num + "\r\n" +
                        "            Pick Up: " + _load_rate_first_loc_date + "  |  " + _load_rate_first_loc + "\r\n" +
                        "            Deliver: " + _load_rate_last_loc_date + "  |  " + _load_rate_last_loc + "\r\n" +
                        ck;

                    // The text box is given a fixed size and position and is added to
                    // groupBoxLoadInfo on every call.
                    this.rtxt.Size = new Size(577, 178);
                    this.rtxt.Location = new Point(16, 116);
                    this.rtxt.Text = load_notes;
                    this.rtxt.Visible = true;
                    this.rtxt.BringToFront();
                    this.rtxt.Font = this.form.textBoxLoadNumber.Font;
                    this.form.groupBoxLoadInfo.Controls.Add(this.rtxt);
                    // The two flag phrases are passed to format.formatRichTextBox with light
                    // green, black and a Segoe UI Semibold font; "Has Lumper" is not in that list.
                    format.formatRichTextBox(this.rtxt, new List<String> { "Has Confirmation", "Has BOL" }, Color.LightGreen, Color.Black, new Font("Segoe UI Semibold", 10, FontStyle.Regular), RichTextBoxFinds.None);
                    // The background is set after formatting, so the whole box ends up yellow.
                    this.rtxt.BackColor = Color.Yellow;
                    this.rtxt.Visible = true;
                    this.rtxt.BringToFront();
                    this.form.dgvLoadsData2.Refresh();
                    // The label shows the load number from the first rate con in the args, not the
                    // load_numberr_new value used for the lookup above.
                    this.form.lblLoadNumberHolder.Text = a.load[0].load.load_number;
                    // The duplicate warning appears when all_load_numbers already holds a row with
                    // this load number, using the same quote doubling as the lookup.
                    this.form.lblDuplicateLoadIndicator.Text = (this.form.all_load_numbers.Select("LoadNumber = '" + a.load[0].load.load_number?.Replace("'", "''") + "'").Count() > 0 ? "Duplicate Load!!!" : "");
                    this.form.lblDuplicateLoadIndicator.BringToFront();
                }
            }
        }
    }
}
