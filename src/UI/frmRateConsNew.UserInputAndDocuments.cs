/*
 * Moves load details back and forth between the form's input controls and the in-memory
 * rate_con_read records in rate_cons, matched by load number. get_user_input writes the controls
 * into the matching record, then get_user_input_already_saved reads that record back into the
 * controls, the stop grid, the broker lists, the BOL selector and the readiness panel.
 * update_load_numbers loads the current carrier's loads into all_load_numbers, which feeds the
 * load combo, the duplicate-load label and each displayed record. The button handlers read or save
 * rate cons and BOLs through the shared documents grid, and the close buttons hide the panel they
 * belong to.
 */
namespace ELNEBEX.UI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Tracing;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using ELNEBEX.DataAccess;

    using Syncfusion.Windows.Forms;

    using ELNEBEX.BusinessLogic.read_documents;
    using static ELNEBEX.BusinessLogic.read_documents.newRateCon;

    public partial class frmRateConsNew : MetroForm
    {
        private void textBox25_TextChanged(object sender, EventArgs e)
        {
        }

        private void textBox24_TextChanged(object sender, EventArgs e)
        {
        }

        private void label61_Click(object sender, EventArgs e)
        {
        }

        private void label62_Click(object sender, EventArgs e)
        {
        }

        private void label60_Click(object sender, EventArgs e)
        {
        }

        private void textBox21_TextChanged(object sender, EventArgs e)
        {
        }

        private void label59_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the current carrier's loads, newest first, and rebinds comboBox1 to them. It
        /// also runs after each save so that newly saved load numbers show up.
        /// </summary>
        private void update_load_numbers()
        {
            // The carrier value goes into a quoted SQL string literal, so backslashes and single
            // quotes are doubled first. A null carrier id becomes an empty string and matches only
            // loads whose LoadThisCo is empty.
            string carrierValue = (Helper.carrier.Item1 ?? "").Replace("\\", "\\\\").Replace("'", "''");
            // COALESCE takes the highest-numbered stop that is not null. For example, with Stop1
            // to Stop3 filled and Stop4 to Stop12 null, Last_Stop is Stop3. LoadDate is selected
            // twice, once under the alias Date.
            string query = "SELECT LoadNumber,LoadDriver1,Stop1,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) AS Last_Stop,LoadDate AS Date,LoadDate,LoadInvoiceNumber FROM tblLoads1 "
                           + $"WHERE LoadThisCo = '{carrierValue}' ORDER BY LoadDate DESC,LoadTime DESC";

            all_load_numbers = DapperAccess.dt_getMySQL(query, "");
            // Both fields now refer to the same DataTable instance, so a change made through one
            // is seen through the other.
            all_loads_finder_holder = all_load_numbers;

            comboBox1.DataSource = all_load_numbers;
            comboBox1.DisplayMember = "LoadNumber";
            comboBox1.ValueMember = "LoadNumber";
        }

        /// <summary>
        /// Copies the Load Info and Broker controls into the first rate con read for this load
        /// number, then refreshes the form from that record. It returns the new empty rate_con_read
        /// created here, while the field rate_con ends up holding the matched record.
        /// </summary>
        private rate_con_read get_user_input(string load_numberr)
        {
            rate_con_read result = new rate_con_read();

            List<rate_con_read> _Rate_Cons_ = rate_cons.Where(a => a.load.load_number == load_numberr).Select(a => a).ToList();
            List<List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop>> Stops_for_load_number = 
                _Rate_Cons_.Where(a => a.load.load_number == load_numberr).Select(a => a.stops).ToList();

            // Only the first record with this load number gets the edits. When there is no match,
            // nothing is written and the refresh below leaves the controls as they are.
            if (_Rate_Cons_.Count > 0)
            {
                _Rate_Cons_[0].dispatcher_number = txtLoadInfoDispatcher.Text.ToUpper().Trim();
                _Rate_Cons_[0].driver_number = txtLoadInfoDriver1.Text.ToUpper().Trim();
                _Rate_Cons_[0].truck_number = txtLoadInfoTruck.Text.ToUpper().Trim();
                _Rate_Cons_[0].trailer_number = txtLoadInfoTrailer.Text.ToUpper().Trim();

                // A blank box counts as 0, and "$" is stripped before parsing. For example, "$
                // 1,250.00" becomes "1,250.00", which parses to 1250. Text that fails to parse
                // leaves the amount at 0, because TryParse outputs 0 on failure.
                double.TryParse(txtLoadInfoAmount.Text == "" ? "0" : txtLoadInfoAmount.Text.Replace("$", "").Trim(), out double load_amount);
                double.TryParse(txtLoadInfoLumper.Text == "" ? "0" : txtLoadInfoLumper.Text.Replace("$", "").Trim(), out double load_lumper);
                double.TryParse(txtLoadInfoDetention.Text == "" ? "0" : txtLoadInfoDetention.Text.Replace("$", "").Trim(), out double load_detention);

                _Rate_Cons_[0].load.load_broker = txtLoadInfoBrokerName.Text.ToUpper().Trim();
                _Rate_Cons_[0].load.load_amount = load_amount;
                _Rate_Cons_[0].load.load_lumper = load_lumper;
                _Rate_Cons_[0].load.load_detention = load_detention;
                _Rate_Cons_[0].broker_address = txtBrokerInvoiceAddress.Text.ToUpper().Trim();
                _Rate_Cons_[0].broker_contact_name = txtBrokerContactName.Text.ToUpper().Trim();
                _Rate_Cons_[0].broker_contact_phone = cmbBrokerContactPhone.Text.ToUpper().Trim();
                _Rate_Cons_[0].broker_contact_email = cmbBrokerContactEmail.Text.ToLower().Trim();
                _Rate_Cons_[0].broker_invoice_email = cmbBrokerInvoiceEmail.Text.ToLower().Trim();

                sfDataGridLoadDocuments.Refresh();

            }

            // This order matters. The record is updated first, then read back, so the controls
            // show the normalised values, such as amounts in "$ #,##0.00" form and upper-cased
            // ids.
            rate_con = result;

            get_user_input_already_saved(load_numberr);

            return result;
        }

        /// <summary>
        /// Shows the saved state of one load's rate con in the form and returns it through the
        /// rate_con field. When no record matches, rate_con keeps its previous value.
        /// </summary>
        private rate_con_read get_user_input_already_saved(string load_numberr)
        {

            // Both paths are cleared first, so a load number with no record leaves them empty
            // instead of pointing at the previous load's files.
            file_rate_con = "";
            file_bol_pod = "";

            List<rate_con_read> _Rate_Cons_ = rate_cons.Where(a => a.load.load_number == load_numberr).Select(a => a).ToList();
            List<List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop>> _load_stops_ =
                _Rate_Cons_.Where(a => a.load.load_number == load_numberr).Select(a => a.stops).ToList();

            if (_Rate_Cons_.Count > 0)
            {
                // Gives the record a reference to the carrier's current loads table.
                _Rate_Cons_[0].all_load_numbers = all_load_numbers;

                // The stop grid always shows at least two stops. One stop with an address gets an
                // empty stop 2 added. No stops, or a first stop with a blank address, gives two
                // empty stops numbered 1 and 2. Only the local list entry is replaced, and the
                // record's own stops list stays as it was.
                if (_load_stops_.Count > 0 && _load_stops_[0].Count < 2)
                {
                    ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop stop1 = _load_stops_[0].FirstOrDefault();
                    ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop stop2 = new ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop { StopNumber = 2, Address = "",  Date = "", Time = "" };

                    if (stop1 != null && !string.IsNullOrWhiteSpace(stop1.Address))
                    {
                        _load_stops_[0] = new List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop> { stop1, stop2 };
                    }
                    else
                    {
                        stop1 = new ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop { StopNumber = 1,  Address = "", Date = "", Time = "" };
                        _load_stops_[0] = new List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop> { stop1, stop2 };
                    }
                }

                richTextBox4.Text = _Rate_Cons_[0].source_data_read;
                richTextBox10.Text = _Rate_Cons_[0].source_data_formatted;

                dgvLoadStops2.DataSource = _load_stops_[0];

                label52.Text = "Source: " + _Rate_Cons_[0].rate_con_path + "\nDB Name: " + _Rate_Cons_[0].rate_con_db_name;
                dgvInfoFoundDetail.DataSource = _Rate_Cons_[0].info_found;

                txtLoadInfoDispatcher.Text = _Rate_Cons_[0].dispatcher_number;
                txtLoadInfoDriver1.Text = _Rate_Cons_[0].driver_number;
                txtLoadInfoTruck.Text = _Rate_Cons_[0].truck_number;
                txtLoadInfoTrailer.Text = _Rate_Cons_[0].trailer_number;
                // load_broker must not be null, because ToUpper is called on it directly.
                txtLoadInfoBrokerName.Text = _Rate_Cons_[0].load.load_broker.ToUpper();
                // The amount is shown with a dollar prefix and two decimals, for example 1250
                // shows as "$ 1,250.00". get_user_input strips the "$" before parsing it back.
                txtLoadInfoAmount.Text = _Rate_Cons_[0].load.load_amount.ToString("$ #,##0.00");
                txtLoadInfoLumper.Text = _Rate_Cons_[0].load.load_lumper.ToString("$ #,##0.00");
                txtLoadInfoDetention.Text = _Rate_Cons_[0].load.load_detention.ToString("$ #,##0.00");

                textBoxLoadNumber.Text = lblLoadNumberHolder.Text = _Rate_Cons_[0].load.load_number;

                // Any exception while filling these five boxes is swallowed, and the rest of the
                // form still loads.
                try
                {
                    richTextBox5.Text = _Rate_Cons_[0].load_number_string_before;
                    richTextBox6.Text = _Rate_Cons_[0].load_amount_string_before;
                    richTextBox7.Text = _Rate_Cons_[0].load_Stop1_string_before;
                    richTextBox8.Text = _Rate_Cons_[0].load_Date1_string_before;
                    richTextBox9.Text = _Rate_Cons_[0].load_Time1_string_before;
                }
                catch
                {
                }

                // The first stop's date is used only when it is later than 1 January 1900. A
                // default date, or no stops at all, gives today instead.
                dateTimePicker1.Value = _Rate_Cons_[0].stops.Count > 0 && _Rate_Cons_?[0]?.stops?[0].DateTime > new DateTime(1900, 1, 1)
                                            ? _Rate_Cons_[0].stops[0].DateTime
                                            : DateTime.Today;

                // The signature date follows the first stop date. btnSignRateCon_Click prints it
                // on the stamp.
                dtpSignatureDate.Value = dateTimePicker1.Value;

                cmbBrokerContactPhone.Items.Clear();
                // The list items are replaced first. The saved text set below can still be a value
                // that is not in the lists.
                cmbBrokerContactPhone.Items.AddRange(_Rate_Cons_[0].load.load_phones.ToArray());

                cmbBrokerContactEmail.Items.Clear();
                cmbBrokerContactEmail.Items.AddRange(_Rate_Cons_[0].load.load_emails.ToArray());

                cmbBrokerInvoiceEmail.Items.Clear();
                // Contact email and invoice email both draw their choices from the same list of
                // emails read from the load.
                cmbBrokerInvoiceEmail.Items.AddRange(_Rate_Cons_[0].load.load_emails.ToArray());

                txtBrokerInvoiceAddress.Text = _Rate_Cons_[0].broker_address;
                txtBrokerContactName.Text = _Rate_Cons_[0].broker_contact_name;
                cmbBrokerContactPhone.Text = _Rate_Cons_[0].broker_contact_phone;
                cmbBrokerContactEmail.Text = _Rate_Cons_[0].broker_contact_email;
                cmbBrokerInvoiceEmail.Text = _Rate_Cons_[0].broker_invoice_email;

                // A load number that is already in the carrier's loads table is flagged as a
                // duplicate. Quotes are doubled for the DataTable.Select filter.
                lblDuplicateLoadIndicator.Text = all_load_numbers.Select("LoadNumber = '" + (_Rate_Cons_[0].load.load_number ?? "").Replace("'", "''") + "'").Count() > 0 ? "Duplicate Load!!!" : "";

                // The broker is looked up by upper-cased name, and the invoice address comes from
                // the first matching row. With no match the label is blank.
                System.Data.DataRow[] _drs = Helper.master_Brokers.Select($"BrName = '{_Rate_Cons_[0].load.load_broker.ToUpper().Replace("'", "''")}'");
                lblBrokerAddress.Text = _drs.Count() > 0 ? _drs[0]["BrokerLineAddressInvoice"].ToString() : "";
                // The broker's stored address is used only when the record has no invoice address
                // of its own.
                txtBrokerInvoiceAddress.Text = txtBrokerInvoiceAddress.Text == "" ? lblBrokerAddress.Text : txtBrokerInvoiceAddress.Text;

                file_rate_con = _Rate_Cons_[0].rate_con_path;

                List<string> _paths_found = new List<string>();

                // Collects each BOL row for this load whose file exists on disk, as
                // "title|path|rowIndex". Titles and paths must not contain "|", because the entry
                // is split on it below.
                foreach (DataGridViewRow row in dgvBOLs.Rows)
                {
                    if (row.IsNewRow)
                        continue;

                    // The load_Number cell must hold a value, because ToString on a null cell
                    // throws.
                    if (row.Cells["load_Number"].Value.ToString() == _Rate_Cons_[0].load.load_number)
                    {
                        file_bol_pod = row.Cells["doc_source_Path"].Value.ToString();
                        string doc_Title = row.Cells["doc_Title"].Value.ToString();

                        if (System.IO.File.Exists(file_bol_pod))
                        {
                            _paths_found.Add($"{doc_Title}|{file_bol_pod}|{row.Index}");
                        }
                    }
                }

                // The third field is the grid row index. It falls back to 0 when it does not
                // parse.
                var get_paths_Found_as_list = _paths_found
                    .Select(a => new { path = a, info_ = a.Split('|') })
                    .Select(a => new { item = a, indxx = int.TryParse(a.info_[2], out int idx) ? idx : 0 });

                // With matches, the selector is bound to them and file_bol_pod becomes the first
                // match. Without matches, file_bol_pod keeps the path from the last row scanned
                // for this load number, which can be empty.
                if (_paths_found.Count > 0)
                {
                    var cmb_Items = get_paths_Found_as_list
                        .Select(a => new { title = a.item.info_[0], doc_path = a.item.info_[1], indi = a.indxx }).ToList();

                    cmbSelectedBOLs.ValueMember = "doc_path";
                    cmbSelectedBOLs.DisplayMember = "Title";
                    cmbSelectedBOLs.DataSource = cmb_Items;
                    file_bol_pod = cmb_Items[0].doc_path;
                }

                rate_con = _Rate_Cons_[0];

                bool is_valid = rate_con.is_valid;

                // A non-empty isMissing text marks the load orange and "Not Ready". Broker
                // contacts and unassigned ids are checked only once the minimum fields are
                // present.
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

                    string missingContacts = "";


                    // Each missing field adds a name and a trailing comma. For example, a missing
                    // name and phone give "Contact Name,Contact Phone,". Below, this is trimmed
                    // and split into indented lines.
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
                    // Only the exact text "UNASSIGNED" counts. Ids are upper-cased in
                    // get_user_input, so "unassigned" typed into a box also matches after that
                    // step.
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
                        richTextBox1.Text += "\n\n We recommend that you also complete the Broker Contact Info:\n\n " + missingContacts.Trim(',').
                            Replace(",", "\n  ");
                    }

                    if (!string.IsNullOrWhiteSpace(stillUnassigned))
                    {
                        richTextBox1.Text += "\n\n We recommend that you also assign the following:\n\n " + stillUnassigned.Trim(',').
                            Replace(",", "\n  ");
                    }
                }

                // The message box takes the panel's orange or green so that the status reads as
                // one block.
                richTextBox1.BackColor = panelViewMissingInfo.BackColor;

            }
            return rate_con;
        }

        /// <summary>
        /// Disabling the button while the read is awaited stops a second click from starting
        /// another run. The finally block turns it back on even when processing throws.
        /// </summary>
        private async void btnGetMultiRateCon2_Click(object sender, EventArgs e)
        {
            if (!btnGetMultiRateCon2.Enabled) return;

            btnGetMultiRateCon2.Enabled = false;
            try
            {
                await processNewRateCons("Yes", false, null);
            }
            finally
            {
                btnGetMultiRateCon2.Enabled = true;
            }
        }

        /// <summary>
        /// Puts the driver name label inside the Load Info box, one pixel above the driver textbox.
        /// The two viewer close buttons copy their text, colours and size from buttonCloseEmails.
        /// Each call adds another Click subscription, so this is meant to run once.
        /// </summary>
        private void CREATE_VIEWER_CLOSE_BUTTONS()
        {
            this.groupBoxLoadInfo.Controls.Add(this.labelDriverName);
            labelDriverName.Top = this.txtLoadInfoDriver1.Top - labelDriverName.Height - 1;
            labelDriverName.Left = txtLoadInfoDriver1.Left;

            // Buttons and group boxes are paired by index, so both lists must stay the same length
            // and order.
            List<Button> _buttons = new List<Button> { this.buttonCloseDocViewer1, this.buttonCloseDocViewer2 };
            List<GroupBox> _groupBoxes = new List<GroupBox> { this.groupBoxDocViewer1, this.groupBoxDocViewer2 };

            Button buttonCloseDocViewer_source = buttonCloseEmails;

            for (int i = 0; i < _buttons.Count; i++)
            {
                Button btn = _buttons[i];
                GroupBox parentGroupBox = _groupBoxes[i];

                btn.Text = buttonCloseDocViewer_source.Text;
                btn.BackColor = buttonCloseDocViewer_source.BackColor;
                btn.Size = buttonCloseDocViewer_source.Size;
                btn.ForeColor = buttonCloseDocViewer_source.ForeColor;
                btn.Click += new System.EventHandler(this.CLOSE_CONTROLS_Click);

                parentGroupBox.Controls.Add(btn);
                // Placed 5 pixels in from the group box's right edge on its top line. The anchor
                // keeps it there when the box is resized.
                btn.Location = new Point(parentGroupBox.Width - 5 - btn.Width, 0);
                btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// One handler for the close buttons. The sender is compared by reference and the matching
        /// container is hidden. Any other sender hides nothing.
        /// </summary>
        private void CLOSE_CONTROLS_Click(object sender, EventArgs e)
        {
            Button buttonClicked = sender as Button;
            if (buttonClicked == buttonCloseSummary)
            {
                groupBoxDriverLoadSummary.Visible = false;
            }

            if (buttonClicked == buttonCloseEmails)
            {
                groupBoxEmailDocuments.Visible = false;
            }

            if (buttonClicked == buttonCloseDocViewer1)
            {
                groupBoxDocViewer1.Visible = false;
            }

            if (buttonClicked == buttonCloseDocViewer2)
            {
                groupBoxDocViewer2.Visible = false;
            }

            if (buttonClicked == buttonCloseBOLData)
            {
                panelBOLData.Visible = false;
            }
        }

        /// <summary>
        /// Shared by several buttons. Summary and Emails toggle their panels and return early. The
        /// others act on the department chosen in comboBoxDocumentDept, and any other department
        /// text only brings the processing box forward.
        /// </summary>
        private async void buttonGetDocuments_Click(object sender, EventArgs e)
        {
            Button buttonClicked = sender as Button;
            string thisButtonText = buttonGetDocuments.Text;
            string selectedDocText = comboBoxDocumentDept.Text;

            if (buttonClicked == buttonViewSummary)
            {
                if (groupBoxDriverLoadSummary.Visible)
                {
                    groupBoxDriverLoadSummary.Visible = false;
                }
                else
                {
                    groupBoxDriverLoadSummary.Visible = true;
                    groupBoxDriverLoadSummary.BringToFront();
                }

                return;
            }

            if (buttonClicked == buttonViewEmails)
            {
                if (groupBoxEmailDocuments.Visible)
                {
                    groupBoxEmailDocuments.Visible = false;
                }
                else
                {
                    groupBoxEmailDocuments.Visible = true;
                    // Opening the email panel also loads its attachments list.
                    buttonViewAttachments_Click(buttonViewAttachments, null);

                    groupBoxEmailDocuments.BringToFront();
                }

                return;
            }

            if (selectedDocText == "Rate Confirmation")
            {
                List<load_just_read> load_just_reads = new List<load_just_read>();

                // Clear replaces Last_RateCons with the new empty list, so the grid binds that
                // empty list, and the read rate cons are dropped too.
                if (buttonClicked == buttonClearData)
                {
                    Last_RateCons = load_just_reads;
                    sfDataGridLoadDocuments.DataSource = (Last_RateCons != null && Last_RateCons.Count > 0)
                        ? Last_RateCons
                        : load_just_reads;
                    FORMAT_SFDATAGRID("Rate Confirmation");
                    rate_cons = new List<ELNEBEX.BusinessLogic.read_documents.rate_con_read>();
                    return;
                }

                // The previous batch, if any, stays on screen while new rate cons are read.
                // Formatting runs again after the await, once processing has finished.
                sfDataGridLoadDocuments.DataSource = (Last_RateCons != null && Last_RateCons.Count > 0)
                    ? Last_RateCons
                    : load_just_reads;
                FORMAT_SFDATAGRID("Rate Confirmation");
                await processNewRateCons("Yes", false, null);
                FORMAT_SFDATAGRID("Rate Confirmation");

                if (!groupBoxLoadInfo.Visible)
                {
                    groupBoxLoadInfo.Visible = true;
                }
            }
            else if (selectedDocText == "Bill Of Lading")
            {
                List<get_load_number_and_pod_title> get_load_number_and_pod_titles = new List<get_load_number_and_pod_title>();

                // Clearing BOLs resets only Last_BOLs and the grid. The rate con data is left
                // alone.
                if (buttonClicked == buttonClearData)
                {
                    Last_BOLs = get_load_number_and_pod_titles;
                    sfDataGridLoadDocuments.DataSource = (Last_BOLs != null && Last_BOLs.Count > 0) ? Last_BOLs : get_load_number_and_pod_titles;
                    FORMAT_SFDATAGRID("Bill Of Lading");
                    return;
                }

                sfDataGridLoadDocuments.DataSource = (Last_BOLs != null && Last_BOLs.Count > 0) ? Last_BOLs : get_load_number_and_pod_titles;
                FORMAT_SFDATAGRID("Bill Of Lading");
                // The BOL reader is called directly here, not awaited. Formatting then runs right
                // after it returns.
                btnGetMultiBOL2_Click(btnGetMultiBOL2, null);
                FORMAT_SFDATAGRID("Bill Of Lading");
            }

            groupBoxProcessDocs.BringToFront();
        }

        /// <summary>
        /// Saves whatever list the documents grid is bound to for the chosen department. The form
        /// shows orange with a "Saving" title while this runs. The result then shows for five
        /// seconds in green or coral before the colour and title are restored.
        /// </summary>
        private async void buttonSaveDocuments_Click(object sender, EventArgs e)
        {
            String selectedDocText = comboBoxDocumentDept.Text;
            bool saveFailed = false;

            Color backColorFRM = BackColor;
            this.BackColor = Color.Orange;
            String origText = this.Text;
            this.Text = "Saving " + selectedDocText + "...";
            groupBoxFileProcessingStatus.BringToFront();

            if (selectedDocText == "Rate Confirmation")
            {
                try
                {
                    // The grid must be bound to a list of load_just_read. Any other binding makes
                    // the cast fail and the save stops.
                    Last_RateCons = (List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read>)sfDataGridLoadDocuments.DataSource;
                }
                catch
                {
                    return;
                }

                if (rate_cons == null || rate_cons.Count() < 1) return;

                // Each record takes its Exclude flag from the grid row with the same load number.
                // A record with no grid row, or no Load_To_Save, is saved with Exclude set to
                // false.
                foreach (var _rate in rate_cons)
                {
                    var thisLoadThing = Last_RateCons
                        .Where(a => a.load_number == _rate.Load_To_Save?.LoadNumber)
                        .FirstOrDefault();

                    if (thisLoadThing != null)
                    {
                        _rate.Exclude = thisLoadThing.Exclude;
                    }
                    else
                    {
                        _rate.Exclude = false;
                    }
                }

                // The panel colours are kept so they can be restored after the save colour.
                regularBackColorP1 = splitContainerNewLoadsNewBOLs.Panel1.BackColor;
                regularBackColorP2 = splitContainerNewLoadsNewBOLs.Panel2.BackColor;
                splitContainerNewLoadsNewBOLs.Panel1.BackColor = saveBackColor;
                label53.Text = $"Saving Rate Confirmation{(rate_cons.Count == 1 ? "" : "s")}...";
                btnSaveLoadData.Enabled = false;
                btnSaveBOLData.Enabled = false;
                // SAVE_LOADS and the document reload run on a worker thread. ee.Error is set when
                // either of them throws.
                var bw = new System.ComponentModel.BackgroundWorker();
                bw.DoWork += (s, ee) =>
                {
                    SAVE_LOADS();
                    Helper.get_loadDocuments();
                };
                bw.RunWorkerCompleted += (s, ee) =>
                {
                    if (ee.Error != null)
                    {
                        saveFailed = true;
                        label53.Text = $"Error saving Rate Confirmation{(rate_cons.Count == 1 ? "" : "s")}:\n{ee.Error.Message}";
                    }
                    else
                        label53.Text = $"Rate Confirmation{(rate_cons.Count == 1 ? "" : "s")} Saved\n{DateTime.Now}";
                    // updateLoadsNow is set to "Yes" whether or not the save failed. The loads
                    // combo is reloaded straight away.
                    Helper.updateLoadsNow = "Yes";
                    update_load_numbers();
                };
                bw.RunWorkerAsync();
                // The loop keeps pumping messages until the worker is done. The completion handler
                // is dispatched through this pumping, so saveFailed is already set when the result
                // is shown.
                while (bw.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            else if (selectedDocText == "Bill Of Lading")
            {
                try
                {
                    // Same cast rule as for rate cons, but here the list must be of
                    // get_load_number_and_pod_title.
                    Last_BOLs = (List<ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title>)sfDataGridLoadDocuments.DataSource;
                }
                catch
                {
                    return;
                }

                regularBackColorP2 = splitContainerNewLoadsNewBOLs.Panel2.BackColor;
                try
                {
                    labelNewPODs.Text = $"Processing {Last_BOLs.Count} PODs";
                    labelNewPODs.BackColor = Color.Yellow;

                    btnSaveLoadData.Enabled = false;
                    btnSaveBOLData.Enabled = false;
                    label53.Text = $"Saving BOL{(Last_BOLs.Count == 1 ? "" : "s")}...";
                    splitContainerNewLoadsNewBOLs.Panel2.BackColor = saveBackColor;

                    var bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += (s, ee) =>
                    {
                        SAVE_BOLS();
                        Helper.get_loadDocuments();
                    };
                    bw.RunWorkerCompleted += (s, ee) =>
                    {
                        if (ee.Error != null)
                        {
                            saveFailed = true;
                            label53.Text = $"Error saving BOL{(Last_BOLs.Count == 1 ? "" : "s")}:\n{ee.Error.Message}";
                        }
                        else
                            label53.Text = $"BOL{(Last_BOLs.Count == 1 ? "" : "s")} Saved\n{DateTime.Now}";
                        Helper.updateLoadsNow = "Yes";
                    };
                    bw.RunWorkerAsync();
                    while (bw.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    saveFailed = true;
                    label53.Text = $"Error saving BOLs:\n{ex.Message}";
                }

                labelNewPODs.Text = "New PODs/BOLs";
                labelNewPODs.BackColor = Color.Transparent;

                btnSaveLoadData.Enabled = true;
                btnSaveBOLData.Enabled = true;
                splitContainerNewLoadsNewBOLs.Panel2.BackColor = regularBackColorP2;
            }

            // These resets run for both departments. A save that fails still re-enables both save
            // buttons.
            btnSaveLoadData.Enabled = true;
            btnSaveBOLData.Enabled = true;
            splitContainerNewLoadsNewBOLs.Panel1.BackColor = regularBackColorP1;
            splitContainerNewLoadsNewBOLs.Panel2.BackColor = regularBackColorP2;

            this.Text = saveFailed ? "SAVE FAILED!!!" : "SAVED!!!";
            this.BackColor = saveFailed ? Color.LightCoral : Color.LightGreen;
            // The delay is awaited, so the form stays responsive while the result colour shows for
            // five seconds.
            await Task.Delay(5000);
            this.BackColor = backColorFRM;
            this.Text = origText;

            // The load list is reloaded once more after the result has been shown.
            update_load_numbers();
        }

        /// <summary>
        /// Gives both group boxes the navy background and light grey text. Only the direct Label
        /// children are changed, so labels inside nested containers keep their colour.
        /// </summary>
        private void Load_Info_Colors()
        {
            Color labelForeColor = Color.Black;
            Color groupBackColor = appColors.lightNavy2;

            labelForeColor = appColors.lightLightGrayText;
            groupBackColor = appColors.lightNavy2;
            this.groupBoxLoadInfo.BackColor = groupBox1.BackColor = groupBackColor;

            foreach (Label item in this.groupBoxLoadInfo.Controls.OfType<Label>())
            {
                item.ForeColor = labelForeColor;
            }
            foreach (Label item in this.groupBox1.Controls.OfType<Label>())
            {
                item.ForeColor = labelForeColor;
            }
        }
    }
}
