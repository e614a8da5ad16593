/*
 * Fills the rate-confirmation form for one load and keeps its stop grid, bill-of-lading list and
 * document viewers in step as the user edits them. populateLoad finds the first entry in rate_cons
 * with the given load number, copies its fields into the controls and sets file_rate_con and
 * file_bol_pod. It then opens those documents and writes a readiness message; if no entry matches,
 * it resets the form. The stop-grid handlers renumber, validate and reformat stops, refresh the
 * fuel-price text when the stop list or the first address changes, and hand edits on to
 * get_user_input or textBoxLoadNumber_Leave. The BOL-grid handlers normalize load numbers and
 * titles, rematch documents to loads, and show the chosen file in pdfViewer2.
 */
using IronOcr;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using ELNEBEX.BusinessLogic.Reports;
using Newtonsoft.Json;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WinForms.DataGridConverter;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Shows the rate confirmation whose load number equals load_numberr exactly, using only
        /// the first match. Any exception inside is swallowed, and the finally block still unloads
        /// whichever viewer has an empty path field.
        /// </summary>
        private void populateLoad(string load_numberr)
        {
            try
            {
                // The comparison is case-sensitive, so a load number that differs only in case
                // finds nothing and the form is reset.
                var matchingRateCons = (from a in rate_cons where a.load.load_number == load_numberr select a).ToList();

                // A list of stop lists, one per matching rate confirmation; only stops[0] is used
                // below.
                var stops = (from a in matchingRateCons select a.stops).ToList();

                if (matchingRateCons.Count > 0)
                {
                    // Every field is blanked first so that no value from the previous load
                    // survives if a later assignment throws into the outer catch.
                    lblDuplicateLoadIndicator.Text = "";
                    richTextBox4.Text = "";
                    richTextBox10.Text = "";
                    dgvLoadStops2.DataSource = new List<load_stop> { new load_stop { StopNumber = 1 } };
                    label52.Text = "";
                    dgvInfoFoundDetail.DataSource = null;
                    txtLoadInfoDispatcher.Text = "UNASSIGNED";
                    txtLoadInfoDriver1.Text = "UNASSIGNED";
                    txtLoadInfoDriver2.Text = "UNASSIGNED";
                    txtLoadInfoTruck.Text = "UNASSIGNED";
                    txtLoadInfoTrailer.Text = "UNASSIGNED";
                    txtLoadInfoBrokerName.Text = "";
                    txtLoadInfoAmount.Text = "";
                    txtLoadInfoLumper.Text = "";
                    txtLoadInfoDetention.Text = "";
                    textBoxLoadNumber.Text = lblLoadNumberHolder.Text = "";
                    try
                    {
                        richTextBox5.Text = "";
                        richTextBox6.Text = "";
                        richTextBox7.Text = "";
                        richTextBox8.Text = "";
                        richTextBox9.Text = "";
                    }
                    catch { }
                    dateTimePicker1.Value = DateTime.Today;
                    dtpSignatureDate.Value = DateTime.Today;
                    cmbBrokerContactPhone.Items.Clear();
                    cmbBrokerContactEmail.Items.Clear();
                    cmbBrokerInvoiceEmail.Items.Clear();
                    txtBrokerInvoiceAddress.Text = "";
                    txtBrokerContactName.Text = "";
                    cmbBrokerContactPhone.Text = "";
                    cmbBrokerContactEmail.Text = "";
                    cmbBrokerInvoiceEmail.Text = "";
                    lblBrokerAddress.Text = "";

                    // Gives the selected rate confirmation the form's table of known load numbers;
                    // the same table drives the duplicate check further down.
                    matchingRateCons[0].all_load_numbers = all_load_numbers;

                    richTextBox4.Text = matchingRateCons[0].source_data_read;
                    richTextBox10.Text = matchingRateCons[0].source_data_formatted;

                    // The grid always gets at least two stop rows. A single stop with an address
                    // gets an empty stop 2 after it. No stop, or a single stop with a blank
                    // address, becomes two blank stops numbered 1 and 2. Replacing stops[0]
                    // changes only this local list, so matchingRateCons[0].stops keeps its
                    // original count.
                    if (stops.Count > 0 && stops[0].Count < 2)
                    {
                        var firstStop = stops[0].FirstOrDefault();
                        var secondStop = new load_stop { StopNumber = 2, Address = "", Date = "", Time = "" };

                        if (firstStop != null && !string.IsNullOrWhiteSpace(firstStop.Address))
                        {
                            stops[0] = new List<load_stop> { firstStop, secondStop };
                        }
                        else
                        {
                            firstStop = new load_stop { StopNumber = 1, Address = "", Date = "", Time = "" };
                            stops[0] = new List<load_stop> { firstStop, secondStop };
                        }
                    }

                    dgvLoadStops2.DataSource = stops[0];

                    label52.Text = "Source: " + matchingRateCons[0].rate_con_path + "\nDB Name: " + matchingRateCons[0].rate_con_db_name;

                    dgvInfoFoundDetail.DataSource = matchingRateCons[0].info_found;
                    txtLoadInfoDispatcher.Text = matchingRateCons[0].dispatcher_number;
                    txtLoadInfoDriver1.Text = matchingRateCons[0].driver_number;
                    txtLoadInfoTruck.Text = matchingRateCons[0].truck_number;
                    txtLoadInfoTrailer.Text = matchingRateCons[0].trailer_number;
                    txtLoadInfoBrokerName.Text = matchingRateCons[0].load.load_broker.ToUpper();
                    // The format inserts thousands separators and two decimals, so 1234.5 is shown
                    // as "$ 1,234.50".
                    txtLoadInfoAmount.Text = matchingRateCons[0].load.load_amount.ToString("$ #,##0.00");
                    txtLoadInfoLumper.Text = matchingRateCons[0].load.load_lumper.ToString("$ #,##0.00");
                    txtLoadInfoDetention.Text = matchingRateCons[0].load.load_detention.ToString("$ #,##0.00");
                    textBoxLoadNumber.Text = lblLoadNumberHolder.Text = matchingRateCons[0].load.load_number;

                    // Each value is assigned separately, so a failure part way leaves the earlier
                    // boxes filled and the later ones blank.
                    try
                    {
                        richTextBox5.Text = matchingRateCons[0].load_number_string_before;
                        richTextBox6.Text = matchingRateCons[0].load_amount_string_before;
                        richTextBox7.Text = matchingRateCons[0].load_Stop1_string_before;
                        richTextBox8.Text = matchingRateCons[0].load_Date1_string_before;
                        richTextBox9.Text = matchingRateCons[0].load_Time1_string_before;
                    }
                    catch { }

                    // Falls back to the current date and time when there is no stop or when the
                    // first stop's string form does not parse as a date.
                    var date = DateTime.Now;
                    if (matchingRateCons[0].stops.Count > 0)
                    {
                        if (DateTime.TryParse(matchingRateCons[0].stops?[0].ToString(), out var d))
                        {
                            date = d;
                        }
                    }

                    dateTimePicker1.Value = date;
                    dtpSignatureDate.Value = date;

                    cmbBrokerContactPhone.Items.Clear();
                    // The invoice-email list below reuses load_emails, so both email combos offer
                    // the same choices; the stored contact and invoice values are then set as free
                    // text.
                    cmbBrokerContactPhone.Items.AddRange(matchingRateCons[0].load.load_phones.ToArray());

                    cmbBrokerContactEmail.Items.Clear();
                    cmbBrokerContactEmail.Items.AddRange(matchingRateCons[0].load.load_emails.ToArray());

                    cmbBrokerInvoiceEmail.Items.Clear();
                    cmbBrokerInvoiceEmail.Items.AddRange(matchingRateCons[0].load.load_emails.ToArray());

                    txtBrokerInvoiceAddress.Text = matchingRateCons[0].broker_address;

                    txtBrokerContactName.Text = matchingRateCons[0].broker_contact_name;
                    cmbBrokerContactPhone.Text = matchingRateCons[0].broker_contact_phone;
                    cmbBrokerContactEmail.Text = matchingRateCons[0].broker_contact_email;
                    cmbBrokerInvoiceEmail.Text = matchingRateCons[0].broker_invoice_email;

                    // Quotes are doubled for the DataTable filter syntax, so a load number O'1
                    // becomes the filter LoadNumber = 'O''1'. Any matching row in all_load_numbers
                    // raises the duplicate warning.
                    lblDuplicateLoadIndicator.Text = all_load_numbers.Select("LoadNumber = '" + matchingRateCons[0].load.load_number.Replace("'", "''") + "'").Count() > 0 ? "Duplicate Load!!!" : "";

                    // Broker names are matched in upper case against BrName in the master broker
                    // table. The first hit's invoice address replaces the broker_address that was
                    // written to txtBrokerInvoiceAddress above.
                    DataRow[] brokerRows = Helper.master_Brokers.Select("BrName = '" + matchingRateCons[0].load.load_broker.ToUpper().Replace("'", "''") + "'");

                    lblBrokerAddress.Text = brokerRows.Count() > 0 ? brokerRows[0]["BrokerLineAddressInvoice"].ToString() : "";
                    txtBrokerInvoiceAddress.Text = lblBrokerAddress.Text;

                    // file_rate_con is cleared when the file is absent so that the finally block
                    // unloads the rate-con viewer.
                    file_rate_con = matchingRateCons[0].rate_con_path;
                    if (File.Exists(file_rate_con))
                    {
                        ViewerAndGroupBox(file_rate_con, pdfViewerControl1, groupBoxDocViewer1, false, false);
                    }
                    else
                    {
                        file_rate_con = "";
                    }
                    // Collects every BOL row whose load number equals this load and whose file
                    // exists, packing title, path and row index into one "title|path|index"
                    // string.
                    var selectedRows = new List<string>();
                    foreach (DataGridViewRow row in dgvBOLs.Rows)
                    {
                        if (!row.IsNewRow && row.Cells["load_Number"].Value.ToString() == matchingRateCons[0].load.load_number)
                        {
                            file_bol_pod = row.Cells["doc_source_Path"].Value.ToString();
                            string docTitle = row.Cells["doc_Title"].Value.ToString();
                            if (File.Exists(file_bol_pod))
                            {
                                selectedRows.Add(string.Format("{0}|{1}|{2}", docTitle, file_bol_pod, row.Index));
                            }
                        }
                    }

                    if (selectedRows.Count > 0)
                    {
                        // Splits each packed string back into Title, doc_path and row_index; an
                        // index that fails to parse falls back to row 0.
                        var bolFiles = selectedRows.Select(a => new { fname = a, info_ = a.Split('|') }).Select(a => new { entry = a, indxx = int.TryParse(a.info_[2], out var parsedIndex) ? parsedIndex : 0 }).Select(a => new { Title = a.entry.info_[0], doc_path = a.entry.info_[1], row_index = a.indxx }).ToList();

                        // Setting DataSource selects an item and can raise
                        // cmbSelectedBOLs_SelectedValueChanged, which opens that path in
                        // pdfViewer2.
                        cmbSelectedBOLs.ValueMember = "doc_path";
                        cmbSelectedBOLs.DisplayMember = "Title";
                        cmbSelectedBOLs.DataSource = bolFiles;

                        // The first matching BOL is shown by default, and the BOL grid's current
                        // cell moves to its row.
                        file_bol_pod = bolFiles[0].doc_path;
                        cmbSelectedBOLs.SelectedValue = file_bol_pod;
                        if (File.Exists(file_bol_pod))
                        {
                            ViewerAndGroupBox(file_bol_pod, pdfViewerControl2, groupBoxDocViewer2, false, false);
                        }
                        dgvBOLs.CurrentCell = dgvBOLs.Rows[bolFiles[0].row_index].Cells["load_Number"];
                    }
                    else
                    {
                        file_bol_pod = "";
                        cmbSelectedBOLs.DataSource = null;
                        cmbSelectedBOLs.Text = "";
                    }

                    {
                        rate_con = matchingRateCons[0];
                        // is_valid is read and its result discarded before isMissing is checked.
                        _ = rate_con.is_valid;

                        // A non-empty isMissing means required data is absent: the panel turns
                        // orange and shows that text. Otherwise the panel turns green, and
                        // optional gaps are listed as recommendations.
                        if (rate_con.isMissing != "")
                        {
                            richTextBox1.Text = rate_con.isMissing;
                            panelViewMissingInfo.BackColor = Color.Orange;
                            labelLoadReady.Text = "Not Ready";
                        }
                        else
                        {
                            panelViewMissingInfo.BackColor = Color.LightGreen;
                            richTextBox1.Text = "Minimum required information has been entered.";
                            labelLoadReady.Text = "Ready!!!";

                            // Builds a comma-terminated list. For example, "Contact Name,Contact
                            // Email," is later trimmed and split into one indented line per item.
                            string missingContacts = "";

                            if (string.IsNullOrWhiteSpace(rate_con.broker_contact_name))
                            {
                                missingContacts = "Contact Name,";
                            }
                            if (string.IsNullOrWhiteSpace(rate_con.broker_contact_email))
                            {
                                missingContacts += "Contact Email,";
                            }
                            if (string.IsNullOrWhiteSpace(rate_con.broker_contact_phone))
                            {
                                missingContacts += "Contact Phone,";
                            }
                            if (string.IsNullOrWhiteSpace(rate_con.broker_invoice_email))
                            {
                                missingContacts += "Invoice Email,";
                            }

                            string stillUnassigned = "";

                            // Only the literal value "UNASSIGNED" counts here; a blank driver,
                            // dispatcher, truck or trailer is not reported.
                            if (!string.IsNullOrWhiteSpace(rate_con.driver_number) && rate_con.driver_number == "UNASSIGNED")
                            {
                                stillUnassigned += " Driver is not yet ASSIGNED,";
                            }
                            if (!string.IsNullOrWhiteSpace(rate_con.dispatcher_number) && rate_con.dispatcher_number == "UNASSIGNED")
                            {
                                stillUnassigned += "Dispatcher is not yet ASSIGNED,";
                            }
                            if (!string.IsNullOrWhiteSpace(rate_con.truck_number) && rate_con.truck_number == "UNASSIGNED")
                            {
                                stillUnassigned += "Truck is not yet ASSIGNED,";
                            }
                            if (!string.IsNullOrWhiteSpace(rate_con.trailer_number) && rate_con.trailer_number == "UNASSIGNED")
                            {
                                stillUnassigned += "Trailer is not yet ASSIGNED,";
                            }
                            if (!string.IsNullOrWhiteSpace(missingContacts))
                            {
                                // Trim(',') drops the trailing comma, and each remaining comma
                                // becomes a line break plus two spaces of indent.
                                richTextBox1.Text += "\n\n We recommend that you also complete the Broker Contact Info:\n\n " + missingContacts.Trim(',').Replace(",", "\n  ");
                            }
                            if (!string.IsNullOrWhiteSpace(stillUnassigned))
                            {
                                richTextBox1.Text += "\n\n We recommend that you also assign the following:\n\n " + stillUnassigned.Trim(',').Replace(",", "\n  ");
                            }
                        }

                        // The message box takes the panel's colour, so orange or green reads
                        // across both controls.
                        richTextBox1.BackColor = panelViewMissingInfo.BackColor;
                    }
                }
                else
                {
                    // No rate confirmation matches, so the form is reset. This branch does not
                    // clear file_rate_con or file_bol_pod, so it unloads and closes both viewers
                    // itself.
                    lblDuplicateLoadIndicator.Text = "";
                    richTextBox4.Text = "";
                    richTextBox10.Text = "";
                    dgvLoadStops2.DataSource = new List<load_stop> { new load_stop { StopNumber = 1 } };
                    label52.Text = "";
                    dgvInfoFoundDetail.DataSource = null;
                    txtLoadInfoDispatcher.Text = "UNASSIGNED";
                    txtLoadInfoDriver1.Text = "UNASSIGNED";
                    txtLoadInfoDriver2.Text = "UNASSIGNED";
                    txtLoadInfoTruck.Text = "UNASSIGNED";
                    txtLoadInfoTrailer.Text = "UNASSIGNED";
                    txtLoadInfoBrokerName.Text = "";
                    txtLoadInfoAmount.Text = "";
                    txtLoadInfoLumper.Text = "";
                    txtLoadInfoDetention.Text = "";
                    textBoxLoadNumber.Text = lblLoadNumberHolder.Text = "";
                    try
                    {
                        richTextBox5.Text = "";
                        richTextBox6.Text = "";
                        richTextBox7.Text = "";
                        richTextBox8.Text = "";
                        richTextBox9.Text = "";
                    }
                    catch { }
                    dateTimePicker1.Value = DateTime.Today;
                    dtpSignatureDate.Value = DateTime.Today;
                    cmbBrokerContactPhone.Items.Clear();
                    cmbBrokerContactEmail.Items.Clear();
                    cmbBrokerInvoiceEmail.Items.Clear();
                    txtBrokerInvoiceAddress.Text = "";
                    txtBrokerContactName.Text = "";
                    cmbBrokerContactPhone.Text = "";
                    cmbBrokerContactEmail.Text = "";
                    cmbBrokerInvoiceEmail.Text = "";
                    lblBrokerAddress.Text = "";

                    pdfViewer1.CloseDocument();
                    pdfViewer2.CloseDocument();
                    pdfViewer2.Visible = false;
                    pdfViewerControl1.Unload();
                    pdfViewerControl2.Unload();
                    cmbSelectedBOLs.DataSource = null;
                    cmbSelectedBOLs.Text = "";

                    {
                        // The header shows the stop count with a plural: one row gives "Address
                        // 1 Stop", three rows give "Address     3 Stops".
                        var stopCount = dgvLoadStops2.Rows.Count;
                        dgvLoadStops2.Columns["Address"].HeaderText = string.Format("Address     {0} Stop{1}", stopCount, stopCount == 1 ? "" : "s");
                    }
                }
            }
            catch { }
            finally
            {
                if (file_rate_con == "")
                {
                    pdfViewerControl1.Unload();
                    pdfViewer1.CloseDocument();
                }
                if (file_bol_pod == "")
                {
                    pdfViewerControl2.Unload();
                    pdfViewer2.CloseDocument();
                    pdfViewer2.Visible = false;
                }
            }
            // Runs after the finally block, so no stop row is left highlighted after a load is
            // shown.
            dgvLoadStops2.ClearSelection();
        }

        /// <summary>
        /// Opens the chosen BOL file in pdfViewer2. This also runs when populateLoad binds or
        /// selects an item in the combo.
        /// </summary>
        private void cmbSelectedBOLs_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbSelectedBOLs.SelectedValue != null)
            {
                var filename = cmbSelectedBOLs.SelectedValue.ToString();
                // The file is opened without a prior File.Exists check, unlike the other viewer
                // paths in this form.
                pdfViewer2.OpenDocument(filename, "", true, true);
                pdfViewer2.Visible = true;
            }
        }
        /// <summary>
        /// Shows an existing load file in the rate-con viewer, first trying an FTP download into
        /// the LOAD_DOCUMENTS department when the file is not on disk.
        /// </summary>
        private void cmbExistingLoadFiles_SelectedValueChanged(object sender, EventArgs e)
        {
            string doc_dept = Dept.LOAD_DOCUMENTS;

            if (cmbExistingLoadFiles.SelectedValue != null)
            {
                var filename = cmbExistingLoadFiles.SelectedValue.ToString();
                if (!System.IO.File.Exists(filename))
                {
                    try
                    {
                        // The object is created only for what its constructor does, using just the
                        // file name; a failed download is ignored.
                        new ELNEBEX.BusinessLogic.files_ftp.ftp_Download_Doc(new FileInfo(filename).Name, doc_dept);
                    }
                    catch { };
                }
                // Checked again, so the file is shown only if it existed already or the download
                // put it in place.
                if (System.IO.File.Exists(filename))
                {
                    ViewerAndGroupBox(filename, pdfViewerControl1, groupBoxDocViewer1, false, false);
                }
            }
        }

        /// <summary>
        /// Handles the Add_New and Delete button columns of the stop grid by editing the bound
        /// List&lt;load_stop&gt; directly.
        /// </summary>
        private void dgvLoadStops2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = dgvLoadStops2;

            // Header clicks (index -1) and the grid's new-row placeholder are ignored.
            if (e == null || e.RowIndex <= -1 || e.ColumnIndex <= -1 || dgv.Rows[e.RowIndex].IsNewRow)
                return;

            var existingStops = (List<load_stop>)(dgvLoadStops2.DataSource);

            if (dgv.Columns[e.ColumnIndex].Name == "Add_New")
            {
                // Inserts a blank stop at the clicked index, so it appears above the row whose
                // button was pressed.
                existingStops.Insert(e.RowIndex, new load_stop { });
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "Delete")
            {
                existingStops.RemoveAt(e.RowIndex);
            }

            // Binding a throwaway list first means the real list is a new DataSource, so the grid
            // refreshes and DataSourceChanged renumbers the stops.
            dgvLoadStops2.DataSource = new List<load_stop> { new load_stop { StopNumber = 1 } };
            dgvLoadStops2.DataSource = existingStops;

            // Called with a null EventArgs so that the load-number logic reruns against the edited
            // stop list.
            textBoxLoadNumber_Leave(textBoxLoadNumber, null);

            var stopCount = dgvLoadStops2.Rows.Count;
            dgvLoadStops2.Columns["Address"].HeaderText = string.Format("Address     {0} Stop{1}", stopCount, stopCount == 1 ? "" : "s");
        }

        /// <summary>
        /// Runs whenever the stop list is rebound. It resets the fuel-price area, recounts the
        /// header, sets dateTimePicker1 from the first stop's Date and renumbers the stops.
        /// </summary>
        private void dgvLoadStops2_DataSourceChanged(object sender, EventArgs e)
        {
            labelFuelPrice.Text = "";
            richTextBoxFuelPrices.Text = "";
            richTextBoxFuelPrices.Width = txtLoadInfoTrailer.Left + txtLoadInfoTrailer.Width - label57.Left;
            // The fuel-price box is given a fixed position and a width that reaches from label57
            // to the right edge of the trailer box.
            richTextBoxFuelPrices.Location = new Point(330, 476);

            {
                var stopCount = dgvLoadStops2.Rows.Count;
                dgvLoadStops2.Columns["Address"].HeaderText = string.Format("Address     {0} Stop{1}", stopCount, stopCount == 1 ? "" : "s");
            }

            // Uses the first row's Date when it parses; otherwise today. Later rows are ignored.
            dateTimePicker1.Value = dgvLoadStops2.Rows != null && dgvLoadStops2.Rows.Count > 0 && dgvLoadStops2["Date", 0].Value != null && DateTime.TryParse(dgvLoadStops2["Date", 0].Value.ToString(), out var valueDT) ? valueDT : DateTime.Today;

            foreach (DataGridViewRow row in dgvLoadStops2.Rows)
            {
                if (!row.IsNewRow)
                {
                    // StopNumber is rewritten as the 1-based row position, so after an insert or
                    // delete the stops read 1, 2, 3 with no gaps.
                    row.Cells["StopNumber"].Value = row.Index + 1;
                }
            }
            try
            {
                // The grid may be bound to a DataTable or to a List<load_stop>; a list is
                // converted so that the Address column can be read the same way.
                var dts = dgvLoadStops2.DataSource as DataTable;
                if (dts == null)
                {
                    dts = Helper.CreateDataTable(dgvLoadStops2.DataSource as List<load_stop>);
                }

                if (Helper.DisplayGasPrice)
                {
                    List<string> addresses = dts.AsEnumerable().Select(a => a["Address"].ToString()).ToList();

                    // Item1 of the result is the display text and Item3 the font to show it in;
                    // Item2 is not used here. Any failure leaves the box empty.
                    var gasPricesResults = fuel_prices.displayDieselPriceForTheState(addresses);

                    richTextBoxFuelPrices.Text = gasPricesResults.Item1;
                    richTextBoxFuelPrices.Font = gasPricesResults.Item3;
                }
            }
            catch
            {
            }
            // Keeps the duplicate warning aligned with the bottom edge of the stop grid after its
            // size may have changed.
            lblDuplicateLoadIndicator.Top = dgvLoadStops2.Top + dgvLoadStops2.Height - lblDuplicateLoadIndicator.Height;
        }

        /// <summary>
        /// Normalizes the edited stop cell, then passes the current load number, trimmed and in
        /// upper case, to get_user_input.
        /// </summary>
        private void dgvLoadStops2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            lblNotValidIndicator.BringToFront();

            var dgv = dgvLoadStops2;

            if (e.RowIndex < 0 && e.ColumnIndex < 0 && dgv.Rows[e.RowIndex].IsNewRow || dgv[e.ColumnIndex, e.RowIndex].Value == null)
            {
                return;
            }

            // The typed address is replaced by get_address's result. Only an edit to the first
            // stop refreshes fuel prices, from all addresses in the grid.
            if (dgv.Columns[e.ColumnIndex].Name == "Address" && dgv[e.ColumnIndex, e.RowIndex].Value != null)
            {
                string addressMessage = "";
                string address1;
                var formattedAddress = Helper.get_address(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out addressMessage, true, true);

                dgv[e.ColumnIndex, e.RowIndex].Value = address1 = formattedAddress;

                richTextBoxFuelPrices.Text = "";

                if (e.RowIndex == 0 && Helper.DisplayGasPrice)
                {
                    try
                    {
                        var dts = dgv.DataSource as DataTable;
                        if (dts == null)
                        {
                            dts = Helper.CreateDataTable(dgv.DataSource as List<load_stop>);
                        }

                        List<string> addresses = dts.AsEnumerable().Select(a => a["Address"].ToString()).ToList();

                        var gasPricesResults = fuel_prices.displayDieselPriceForTheState(addresses);

                        richTextBoxFuelPrices.Text = gasPricesResults.Item1;
                        richTextBoxFuelPrices.Font = gasPricesResults.Item3;
                    }
                    catch
                    {
                    }
                }
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "Date")
            {
                // Any result from get_date containing "valid" is treated as an error message: the
                // cell is cleared and the message shown in lblNotValidIndicator. Otherwise the
                // display-format date is stored and the message cleared.
                var displayDate = Helper.get_date(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), "Display");

                dgv[e.ColumnIndex, e.RowIndex].Value = displayDate.Contains("valid") ? null : displayDate;
                lblNotValidIndicator.Text = displayDate.Contains("valid") ? displayDate : "";


                // The picker follows the first stop's date after any Date edit, not the edited
                // row's date; it falls back to today when that cell is empty or unparsable.
                dateTimePicker1.Value = dgv["Date", 0]?.Value?.ToString() is string dateText && DateTime.TryParse(dateText, out var parsedDate) ? parsedDate : DateTime.Today;
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "Time")
            {
                // Same rule as for dates: a result containing "valid" clears the cell and is shown
                // as the message.
                var displayTime = Helper.get_time(dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), "Display", false);

                dgv[e.ColumnIndex, e.RowIndex].Value = displayTime.Contains("valid") ? null : displayTime;
                lblNotValidIndicator.Text = displayTime.Contains("valid") ? displayTime : "";
            }

            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        /// <summary>
        /// Handling the event stops the grid from raising its own error dialog for values that do
        /// not fit a column.
        /// </summary>
        private void dgvLoadStops2_DataError(object sender, DataGridViewDataErrorEventArgs e) { }

        /// <summary>
        /// On leaving the stop grid, each address is checked by comma count. An address with
        /// exactly four comma-separated parts is accepted and upper-cased as typed. Any other
        /// non-blank address is resolved by get_address, and a blank address is marked "Not Valid".
        /// </summary>
        private void dgvLoadStops2_Leave(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvLoadStops2.Rows)
            {
                if (!row.IsNewRow)
                {
                    string rowAddress = row.Cells["Address"].Value != null ? row.Cells["Address"].Value.ToString() : "";

                    // For example, "12 Main St, Springfield, IL, 62701" splits into four parts and
                    // skips lookup; "12 Main St Springfield IL" goes to get_address.
                    if (!(string.IsNullOrWhiteSpace(rowAddress)) && rowAddress.Split(',').Length != 4)
                    {
                        string addressMessage = "";
                        string address1 = Helper.get_address(rowAddress, out addressMessage, true, true);

                        // An empty addressMessage from get_address means the address was resolved. Any
                        // other value marks the cell "Not Valid".
                        if (addressMessage == "")
                        {
                            try
                            {
                                row.Cells["Address"].Value = address1.ToUpper();
                            }
                            catch { }
                        }
                        else
                        {
                            row.Cells["Address"].Value = "Not Valid";
                        }
                    }
                    else
                    {
                        // A blank address splits into one part, so every blank non-new row ends up
                        // here as "Not Valid".
                        if (rowAddress.Split(',').Length == 4)
                        {
                            try
                            {
                                row.Cells["Address"].Value = rowAddress.ToUpper();
                            }
                            catch { }
                        }
                        else
                        {
                            row.Cells["Address"].Value = "Not Valid";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After any BOL cell edit, every row's load number is upper-cased and doc_Title is reduced
        /// to a canonical spelling.
        /// </summary>
        private void dgvBOLs_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = dgvBOLs;

            if (e == null || e.RowIndex <= -1 || e.ColumnIndex <= -1 || dgv.Rows[e.RowIndex].IsNewRow)
                return;

            foreach (DataGridViewRow row in dgvBOLs.Rows)
            {
                if (row.IsNewRow)
                    continue;
                row.Cells["load_Number"].Value = row.Cells["load_Number"].Value.ToString().ToUpper();

                var typedTitle = row.Cells["doc_Title"].Value.ToString().ToLower();
                // Titles match case-insensitively, so "bol" becomes "BOL" and "tonu" becomes
                // "TONU"; any other text becomes an empty title.
                string docTitle = typedTitle == "bol" ? "BOL" : typedTitle == "confirmation" ? "Confirmation" : typedTitle == "tonu" ? "TONU" : typedTitle == "lumper" ? "Lumper" : "";
                row.Cells["doc_Title"].Value = docTitle;

                // match_loads_to_bol_pod is called once per row, inside the loop, after that row
                // is normalized.
                match_loads_to_bol_pod();
            }
        }
        /// <summary>
        /// Suppresses the grid's default error dialog for BOL values that do not fit a column.
        /// </summary>
        private void dgvBOLs_DataError(object sender, DataGridViewDataErrorEventArgs e) { }
        /// <summary>
        /// Previews the BOL row owning the first selected cell and opens the load-number finder
        /// beside it; with no selection the finder and its label are hidden.
        /// </summary>
        private void dgvBOLs_Click(object sender, EventArgs e)
        {
            if (dgvBOLs.SelectedCells.Count < 1)
            {
                dgvLoadNumberFinder.Visible = false;
                label7.Visible = false;
                return;
            }
            var filename = dgvBOLs.SelectedCells[0].OwningRow.Cells["doc_source_Path"].Value.ToString();
            if (System.IO.File.Exists(filename))
            {
                // The path is kept in lblGetThisFileAsSourceDoc only when the file exists;
                // otherwise the BOL viewer is closed and hidden.
                lblGetThisFileAsSourceDoc.Text = filename;
                pdfViewer2.OpenDocument(filename, "", true, true);
                pdfViewer2.Visible = true;
            }
            else
            {
                pdfViewer2.CloseDocument();
                pdfViewer2.Visible = false;
            }
            // The double-click handler is called with null arguments to refresh the finder's
            // contents before it is shown and focused.
            dgvLoadNumberFinder_CellContentDoubleClick(dgvLoadNumberFinder, null);
            dgvLoadNumberFinder.Visible = true;
            label7.Visible = true;
            dgvLoadNumberFinder.Select();
        }
        /// <summary>
        /// Hides the finder and its label as soon as focus leaves it.
        /// </summary>
        private void dgvLoadNumberFinder_Leave(object sender, EventArgs e)
        {
            dgvLoadNumberFinder.Visible = false;
            label7.Visible = false;
        }
    }
}
