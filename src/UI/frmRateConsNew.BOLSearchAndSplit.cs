/*
 * Lets a user find which load a scanned BOL belongs to, mark it in the document grid, or send it
 * on to be split. UpdateBOLData turns the zip, driver and date controls into a DataTable filter
 * over Helper.master_Loads. It fills the load-number combo and then calls the combo's selection
 * handler directly. ShowExistingLoadBOLSearch writes one load's summary into
 * richTextBoxBOLLoadData. buttonBOLSelectLoad_Click finds the chosen load's latest confirmation,
 * fetches it by FTP when it is not on disk, shows it, and updates the matching grid row. The split
 * button made by CreateNewControls passes labelBOLDocumentPath's file and the combo's load number
 * to frmManageDocuments through static fields.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal, and
        /// turns null into an empty string; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Prepares text for a LIKE pattern in a DataColumn expression: the wildcards * and %, and
        /// the bracket characters, are each wrapped in brackets so they match literally, and quotes
        /// are doubled. For example "9*1" becomes "9[*]1".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            return string.Concat((value ?? "").Select(c =>
                c == '*' || c == '%' || c == '[' || c == ']' ? $"[{c}]" :
                c == '\'' ? "''" : c.ToString()));
        }

        /// <summary>
        /// Matches LoadNumber exactly and uses only the first matching row; when nothing matches,
        /// the summary box is cleared and the panel and driver box are left unchanged.
        /// </summary>
        private void ShowExistingLoadBOLSearch(string load_numberr_new)
        {
            var rowsFound = Helper.master_Loads.Select($"LoadNumber = '{EscapeFilterValue(load_numberr_new)}'");
            var rtf = this.richTextBoxBOLLoadData;

            if (rowsFound.Count() > 0)
            {
                var load_num_new = rowsFound[0]["LoadNumber"].ToString();
                // A DBNull or unparseable amount is shown as 0.
                double loadAmount = double.TryParse($"{rowsFound[0]["LoadAmount"]}", out double parsedAmount) ? parsedAmount : 0.0;
                string loadBillTo = $"{rowsFound[0]["LoadBroker"]}";
                string broker_invoice_address = $"{rowsFound[0]["LoadBrokerInvoiceAddress"]}";
                // The street is the text before the first comma, and city/state/zip is the rest
                // with that street text removed and its commas trimmed. For example "12 Main St,
                // Springfield, IL 62701" gives "12 Main St" and "Springfield, IL 62701". An empty
                // address gives a blank street, so both placeholders are used.
                string broker_street = broker_invoice_address.Split(',')[0];
                string broker_city_state_zip = string.IsNullOrWhiteSpace(broker_street) ? "NO CITY STATE AND ZIP" : broker_invoice_address.Replace(broker_street, "").Trim().Trim(',').Trim();
                if (string.IsNullOrWhiteSpace(broker_street))
                {
                    broker_street = "NO STREET OR PO BOX ADDRESS";
                }
                string Load_Truck = $"{rowsFound[0]["LoadTruck"]}";
                string LOAD_Driver = $"{rowsFound[0]["LoadDriver1"]}";
                string LOAD_PickUp = $"{rowsFound[0]["Stop1"]}";
                // Keeps only the text before the first space of the date value, which drops any
                // time-of-day part, and appends the separate Stop1_Time column.
                string LOAD_PickUp_date = $"{rowsFound[0]["Stop1_Date"]}".Split(' ')[0] + " " + $"{rowsFound[0]["Stop1_Time"]}";
                string LOAD_Delivery = $"{rowsFound[0]["Stop2"]}";
                string LOAD_Delivery_date = $"{rowsFound[0]["Stop2_Date"]}".Split(' ')[0] + " " + $"{rowsFound[0]["Stop2_Time"]}";
                // Driver details come from the first driver-list entry whose DriverNumber equals
                // LoadDriver1; with no match, the name, cell and email stay empty.
                var load_driver_matched = Helper.master_DriverList.Where(a => a.DriverNumber == LOAD_Driver).FirstOrDefault();
                string driver_full_name = "";
                string driver_cell = "";
                string driver_email = "";
                if (load_driver_matched != null)
                {
                    driver_full_name = load_driver_matched.FullName;
                    driver_cell = load_driver_matched.CellPhone;
                    driver_email = load_driver_matched.EmailAddress?.ToLower();
                }
                int stops_Count = 0;
                int last_Stop = 0;
                // Counts non-blank columns from Stop1 through Stop12 and records the index of the
                // last non-blank one.
                for (int i = 0; i < 12; i++)
                {
                    var col_name = $"Stop{i + 1}"; //receiving name
                    if (!string.IsNullOrWhiteSpace($"{rowsFound[0][col_name]}"))
                    {
                        stops_Count += 1;
                        last_Stop = i + 1;
                    }
                }
                // Replaces the Stop2 delivery with the last filled stop. For example, with Stop1
                // to Stop4 filled, last_Stop is 4 and Stop4 is shown. If every stop is blank,
                // the Stop2 delivery is kept.
                if (last_Stop > 0)
                {
                    LOAD_Delivery = $"{rowsFound[0][$"Stop{last_Stop}"]}";
                    LOAD_Delivery_date = $"{rowsFound[0][$"Stop{last_Stop}_Date"]}".Split(' ')[0] + " " + $"{rowsFound[0][$"Stop{last_Stop}_Time"]}";
                }

                // Builds a flag line from exact text matches on three document columns, joined by
                // six spaces, so a load with all three shows "Has Confirmation      Has BOL
                // Has Lumper".
                string has_Conf = "";
                if ($"{rowsFound[0]["RateConfirmation"]}" == "Confirmation")
                {
                    has_Conf = "Has Confirmation";
                }
                if ($"{rowsFound[0]["BOL"]}" == "BOL")
                {
                    has_Conf += "      Has BOL";
                }
                if ($"{rowsFound[0]["LumperDoc"]}" == "Lumper")
                {
                    has_Conf += "      Has Lumper";
                }
                // The "Cancelled Load" line appears only when the Cancelled column is non-blank.
                // The rate format turns 1234.5 into "$ 1,234.50".
                var theprint = $@"{(!string.IsNullOrWhiteSpace($"{rowsFound[0]["Cancelled"]}") ? "Cancelled Load\n" : "")}Load Number: {load_num_new}    Load Rate: {loadAmount:$ #,##0.00}
Load Broker: {loadBillTo}
                        {broker_street}
                        {broker_city_state_zip}
Driver: {LOAD_Driver} - {driver_full_name} | {driver_cell} | {driver_email}
Truck: {Load_Truck}
Stops:  {stops_Count}
            Pick Up: {LOAD_PickUp_date}  |  {LOAD_PickUp}
            Deliver: {LOAD_Delivery_date}  |  {LOAD_Delivery}
{has_Conf}";
                rtf.Text = theprint;
                rtf.Visible = true;
                rtf.BringToFront();
                rtf.Font = this.textBoxLoadNumber.Font;
                // Non-cancelled loads pass the confirmation and BOL phrases with light green and
                // black at size 10; cancelled loads pass only the cancelled heading with red and
                // white at size 12.
                if (string.IsNullOrWhiteSpace($"{rowsFound[0]["Cancelled"]}"))
                {
                    this.richTextBoxBOLLoadData.formatRichTextBox(
                     new List<string>() { "Has Confirmation", "Has BOL" },
                     Color.LightGreen,
                     Color.Black,
                     new Font("Segoe UI Semibold", 10, FontStyle.Regular),
                     RichTextBoxFinds.None
                     );
                }
                else
                {
                    this.richTextBoxBOLLoadData.formatRichTextBox(
                    new List<string>() { "Cancelled Load" },
                    Color.Red,
                    Color.White,
                    new Font("Segoe UI Semibold", 12, FontStyle.Regular),
                    RichTextBoxFinds.None
                    );
                }
                // The yellow background is set after formatRichTextBox runs. Writing the driver
                // number into textBoxBOLDriver does not rerun the search, because that runs on
                // Leave rather than on a text change.
                rtf.BackColor = Color.Yellow;
                rtf.Visible = true;
                rtf.BringToFront();
                this.panelBOLData.Visible = true;
                this.panelBOLData.BringToFront();
                this.textBoxBOLDriver.Text = LOAD_Driver;
            }
            else
            {
                rtf.Text = "";
            }

        }
        /// <summary>
        /// Every non-blank criterion is joined with AND. The date window is added only when a
        /// driver is given and ignore-date is unchecked. It runs from two days before to two days
        /// after the picker's day, written as yyyy-MM-dd strings and compared with
        /// LoadLastStopDate.
        /// </summary>
        private void UpdateBOLData()
        {

            var zip_include = textBoxBOLZip.Text;
            var driver_include = textBoxBOLDriver.Text;
            var ignore_date = checkBoxBOLIgnoreDate.Checked;
            var days_range = 2;
            var orig_date = dateTimePickerBOLDate.Value;

            string days_prior = orig_date.AddDays(-days_range).ToString("yyyy-MM-dd");
            string days_next = orig_date.AddDays(days_range).ToString("yyyy-MM-dd");

            var rows_from_loads = Helper.master_Loads;
            var sql_search = "";
            List<string> queryParts = new List<string>();
            if (!string.IsNullOrWhiteSpace(zip_include))
                queryParts.Add($"LoadLastDelivery LIKE '%{EscapeLikeValue(zip_include)}%'");
            if (!string.IsNullOrWhiteSpace(driver_include))
                queryParts.Add($"LoadDriver1 = '{EscapeFilterValue(driver_include)}'");
            if (!string.IsNullOrWhiteSpace(driver_include) && !ignore_date)
                queryParts.Add($"LoadLastStopDate >= '{days_prior}' AND LoadLastStopDate <= '{days_next}'");
            // With zip and driver both blank, the filter is an empty string and Select returns
            // every load.
            sql_search = string.Join(" AND ", queryParts.ToArray());


            List<string> rows_found = rows_from_loads.Select(sql_search).Select(a => $"{a["LoadNumber"]}").ToList();
            this.labelBOLLoadNumberCount.Text = $"Load # ({rows_found.Count})";
            comboBoxBOLLoadNumber.Items.Clear();
            comboBoxBOLLoadNumber.Text = "";
            this.richTextBoxBOLLoadData.Text = "";
            // The summary box is cleared and its height reset on each search, even when nothing is
            // found.
            richTextBoxBOLLoadData.Height = 250;
            if (rows_found != null && rows_found.Count > 0)
            {
                // The handler is detached while the items are added and the text is set, so
                // filling the list does not invoke it. It is then reattached and called once
                // directly, which shows the first load.
                comboBoxBOLLoadNumber.SelectedIndexChanged -= comboBoxBOLLoadNumber_SelectedIndexChanged;
                comboBoxBOLLoadNumber.Items.AddRange(rows_found.ToArray());
                comboBoxBOLLoadNumber.Text = comboBoxBOLLoadNumber.Items[0]?.ToString();
                comboBoxBOLLoadNumber.SelectedIndexChanged += comboBoxBOLLoadNumber_SelectedIndexChanged;
                comboBoxBOLLoadNumber_SelectedIndexChanged(comboBoxBOLLoadNumber, null);
            }
        }

        /// <summary>
        /// Leaving the driver box reruns the search. The zip, date and ignore-date handlers below
        /// do the same.
        /// </summary>
        private void textBoxBOLDriver_Leave(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        /// <summary>
        /// Does anything only when the path shown in labelBOLDocumentPath exists on disk.
        /// Confirmations and the load's documents in this department are read from
        /// master_LoadDocuments, newest first.
        /// </summary>
        private void buttonBOLSelectLoad_Click(object sender, EventArgs e)
        {
            labelBOLDocumentPath.Visible = true;
            string pdf_file_name = this.labelBOLDocumentPath.Text;
            if (System.IO.File.Exists(pdf_file_name))
            {

                var load_number_new = comboBoxBOLLoadNumber.Text;
                var dept_new = Dept.LOAD_DOCUMENTS;
                var load_number_filter = EscapeFilterValue(load_number_new);
                var rows_found_confirm = Helper.master_LoadDocuments.Select($"Doc_Title = 'Confirmation' AND LoadNumber = '{load_number_filter}'", "Doc_Date DESC");
                var rows_found_all = Helper.master_LoadDocuments.Select($"LoadNumber = '{load_number_filter}' AND Doc_Dept = '{dept_new}'", "Doc_Date DESC");
                // When no confirmation is cached, tblTestDocs is queried for this carrier's MC and
                // load. If it returns rows, both sets are taken from it.
                if (rows_found_confirm.Count() < 1)
                {
                    //do the test search oen
                    var get_test_set = ELNEBEX.DataAccess.getData.get_dt($"SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.MC}' AND LoadNumber = '{load_number_new.Replace("'", "''")}' AND Doc_Dept = '{dept_new}' ORDER BY Doc_Date DESC");
                    if (get_test_set != null && get_test_set.Rows.Count > 0)
                    {
                        rows_found_confirm = get_test_set.Select($"Doc_Title = 'Confirmation' AND LoadNumber = '{load_number_filter}'", "Doc_Date DESC");
                        // No department condition is needed here, because the SQL query already
                        // limited Doc_Dept.
                        rows_found_all = get_test_set.Select($"LoadNumber = '{load_number_filter}'", "Doc_Date DESC");
                    }
                }
                if (rows_found_confirm.Count() > 0)
                {
                    // Stored document names carry a "<MC>-<dept>-" prefix. Stripping it gives the
                    // file name used under doc_Destination/<dept>/ and for the FTP download.
                    string fixed_confirm_po = $"{rows_found_confirm[0]["Doc_Name"]}".Replace($@"{Helper.carrier.MC}-{dept_new}-", "").Trim();
                    var fixed_confirm_po_full = Helper.doc_Destination + $@"/{dept_new}/" + fixed_confirm_po;
                    // Attempts an FTP download only when the local copy is missing. The second
                    // existence check means the viewer opens only if the file is present after
                    // that attempt.
                    if (!System.IO.File.Exists(fixed_confirm_po_full))
                    {
                        new BusinessLogic.files_ftp.ftp_Download_Doc(fixed_confirm_po, $@"{dept_new}");
                    }
                    if (System.IO.File.Exists(fixed_confirm_po_full))
                    {
                        ViewerAndGroupBox(fixed_confirm_po_full, pdfViewerControl1, groupBoxDocViewer1, false, false);
                    }

                    //did it already so i could mark it
                    var allSourcePaths = this.sfDataGridLoadDocuments.DataSource as List<get_load_number_and_pod_title>;
                    // Grid rows are matched on file name alone, ignoring folder and letter case.
                    // Each match gets the load number and is marked matched. If the load already
                    // has a BOL document, the row is also flagged as previously processed and
                    // excluded.
                    if (allSourcePaths != null)
                    {
                        var newFile = new System.IO.FileInfo(pdf_file_name);
                        foreach (get_load_number_and_pod_title item in allSourcePaths)
                        {
                            var get_fileInfo = new System.IO.FileInfo(item.doc_source_Path);
                            var path_eq = get_fileInfo.Name.ToLower()?.Trim() == newFile.Name.ToLower()?.Trim();
                            if (path_eq)
                            {

                                item.load_Number = load_number_new;
                                item.load_Matched = true;
                                //check if it already has this doc in its set.
                                if (rows_found_all.Where(a => $"{a["Doc_Title"]}" == "BOL").Count() > 0)
                                {
                                    item.doc_previously_Processed = true;
                                    item.Exclude = true;
                                }
                            }
                        }
                        sfDataGridLoadDocuments.Refresh();
                    }

                }
                
                // The panel is raised whether or not a confirmation was found.
                this.panelBOLData.BringToFront();
            }
        }

        private void textBoxBOLZip_Leave(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        private void dateTimePickerBOLDate_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        private void checkBoxBOLIgnoreDate_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateBOLData();
        }

        /// <summary>
        /// Entering or hovering over the panel keeps it above overlapping controls.
        /// </summary>
        private void panelBOLData_Enter(object sender, EventArgs e)
        {
            this.panelBOLData.BringToFront();
        }

        private void panelBOLData_MouseHover(object sender, EventArgs e)
        {
            this.panelBOLData.BringToFront();
        }

        /// <summary>
        /// Shows the summary for whatever text is in the combo, even text typed rather than picked
        /// from the list.
        /// </summary>
        private void comboBoxBOLLoadNumber_Leave(object sender, EventArgs e)
        {
            ShowExistingLoadBOLSearch(comboBoxBOLLoadNumber.Text);
        }

        /// <summary>
        /// The button is centred horizontally in the panel. For example, a 600-pixel-wide panel
        /// gives X = 300 - 125 = 175. The vertical centre set through Location is then replaced by
        /// a Top 20 pixels below the summary box.
        /// </summary>
        private void CreateNewControls()
        {
            //button for splitting documents
            buttonSplitDocument = new Button();
            this.panelBOLData.Controls.Add(buttonSplitDocument);
            buttonSplitDocument.Text = "Click To Split Document";
            buttonSplitDocument.Font = new Font("Segoe UI Semibold", 10, FontStyle.Bold);
            buttonSplitDocument.Click += ButtonSplitDocument_Click;
            buttonSplitDocument.Size = new Size(250, 30);
            buttonSplitDocument.Location = new Point(panelBOLData.Width / 2 - buttonSplitDocument.Width / 2, panelBOLData.Height / 2 - buttonSplitDocument.Height / 2);
            buttonSplitDocument.Top = richTextBoxBOLLoadData.Bottom + 20;
        }

        /// <summary>
        /// Hands its work to frmManageDocuments through static fields: the incoming path, plus a
        /// split request for the load-documents department titled BOL, with the save-document
        /// combo's items as the title list. Both are set before the form is constructed, so they
        /// are in place whenever it reads them. The form is shown modeless and kept on top.
        /// </summary>
        private void SplitThisDocument(string filePath, string loadNumber)
        {
            frmManageDocuments.incomingFile = filePath;
            BusinessLogic.formats.ManageDocuments.documentSplit = new BusinessLogic.formats.ManageDocuments.toDocumentSplit
            {
                fullFilePath = filePath,
                dept_name = "Load Documents",
                load_id_number = loadNumber,
                title = "BOL",
                dept = Dept.LOAD_DOCUMENTS,
                fileTitleList = this.cmbDisplaySaveDocument.Items.Cast<string>().ToList(),
            };
            var manageDocumentsForm = new frmManageDocuments();
            manageDocumentsForm.Show();
            manageDocumentsForm.TopMost = true;
        }

        /// <summary>
        /// Passes the current label path and combo text as they are, with no check that the file
        /// exists.
        /// </summary>
        private void ButtonSplitDocument_Click(object sender, EventArgs e)
        {

            SplitThisDocument(labelBOLDocumentPath.Text, comboBoxBOLLoadNumber.Text);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// When disposing, releases the designer's component container before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
