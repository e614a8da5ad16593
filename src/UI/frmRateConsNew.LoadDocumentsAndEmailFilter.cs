/*
 * Handles the document tab of the rate-confirmation form, where a single grid switches between
 * rate confirmations, bills of lading and a per-driver email report picked in a department combo
 * box. Switching between the two document lists keeps the outgoing list in Last_RateCons or
 * Last_BOLs so it can be shown again later. Clicking a grid row fills in the load or
 * bill-of-lading details, using email attachment records cached in ATTACHMENTS for the current
 * carrier's MC number and reloaded from the database when that carrier changes. Dropped files,
 * keyword matching and driver email filters on a second grid finish the tab.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.emails;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using Squirrel;
using Syncfusion.Data.Extensions;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.WinForms.Core.Enums;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using static ELNEBEX.DataAccess.DapperAccess;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Rebuilds the document grid when the department changes. For the two document lists, the
        /// list leaving the grid is saved before the other cached list is shown, or an empty typed
        /// list if nothing is cached, so the columns that FORMAT_SFDATAGRID sets still match the
        /// data. The Get and Save buttons show only for those two lists.
        /// </summary>
        private void comboBoxDocumentDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool show_save_buttom = false;
            var selected_item = comboBoxDocumentDept.Text;

            bool show_load_info = false;

            string get_btn_text = "Get\nRate Cons";
            string save_btn_text = "Save\nRate Cons";

            // A substring test, so any department text containing "Lading" gets the BOL button
            // captions.
            if (selected_item.Contains("Lading"))
            {
                show_load_info = false;
                get_btn_text = "Get\nBOLs";
                save_btn_text = "Save\nBOLs";
            }

            bool visible = show_load_info;
            label8.Visible = label12.Visible = label13.Visible = label14.Visible = label15.Visible = textBoxDocLoadNumber.Visible = textBoxDeliveryDate.Visible = visible;
            labelLoadDate.Visible = labelLoadNumberMatched.Visible = labelLoadDriver.Visible = textBoxDriver.Visible = textBoxAddressTo.Visible = textBoxAddressFrom.Visible = visible;

            buttonGetDocuments.Text = get_btn_text;
            buttonSaveDocuments.Text = save_btn_text;

            if ("Rate Confirmation" == selected_item)
            {
                // The `as` cast gives null when the grid holds anything other than a BOL list.
                Last_BOLs = sfDataGridLoadDocuments.DataSource as List<BusinessLogic.read_documents.get_load_number_and_pod_title>;

                var to_add = new List<load_just_read>();
                sfDataGridLoadDocuments.DataSource = Last_RateCons != null && Last_RateCons.Count > 0 ? Last_RateCons : to_add;

                FORMAT_SFDATAGRID("Rate Confirmation");
                show_save_buttom = true;
            }
            else if ("Bill Of Lading" == selected_item)
            {
                Last_RateCons = sfDataGridLoadDocuments.DataSource as List<load_just_read>;

                var to_add = new List<BusinessLogic.read_documents.get_load_number_and_pod_title>();
                sfDataGridLoadDocuments.DataSource = Last_BOLs != null && Last_BOLs.Count > 0 ? Last_BOLs : to_add;

                FORMAT_SFDATAGRID("Bill Of Lading");
                show_save_buttom = true;
            }
            else if ("Email Report" == selected_item)
            {
                // The final visibility line below also hides these buttons, because
                // show_save_buttom stays false in this branch.
                buttonGetDocuments.Visible = buttonSaveDocuments.Visible = false;

                // Builds one summary row per distinct non-blank LoadDriver1 value. Each driver's
                // loads are taken newest first, so dataRows[0] is the latest load. The driver
                // record is matched on DriverNumber, and single quotes are doubled because the
                // value goes into a DataTable.Select filter string.
                var so_far_sent = Helper.master_Loads.AsEnumerable().Where(ROW => !string.IsNullOrWhiteSpace(ROW["LoadDriver1"].ToString()))
                    .GroupBy(ROW => ROW["LoadDriver1"].ToString(), ROW => ROW["LoadDriver1"].ToString())
                    .Select(g => g.Key).ToList()
                    .Select(str => new { str, dataRows = Helper.master_Loads.Select("LoadDriver1 = '" + str.Replace("'", "''") + "'", "LoadDate DESC") })
                    .Select(a => new { a, driver_info = Helper.master_Drivers.Select("DriverNumber = '" + a.str.Replace("'", "''") + "'") })
                    .Select(a =>
                    {
                        // An unparsable LoadDate falls back to a fixed default date, so the email
                        // window below still has a value to work with.
                        DateTime date = DateTime.TryParse(a.a.dataRows[0]["LoadDate"].ToString(), out date) ? date : new DateTime(2020, 1, 1);
                        return new { a, date };
                    })
                    .Where(a => { return a.a.driver_info != null && a.a.driver_info.Count() > 0 && a.a.a.dataRows != null && a.a.a.dataRows.Count() > 0; })
                    .Select(a =>
                    {
                        // The address is trimmed and lower-cased so it can be compared with the
                        // attachment sender, which is normalised the same way.
                        string email = a.a.driver_info[0]["EmailAddress"].ToString().Trim().ToLower();
                        return new { a, email };
                    })
                    .Select(a => new
                    {
                        last_load_date = a.a.date,
                        first_stop = a.a.a.a.dataRows[0]["Stop1"].ToString(),
                        broker = a.a.a.a.dataRows[0]["LoadBroker"].ToString(),
                        driver_name = a.a.a.driver_info[0]["FullName"].ToString(),
                        cell_phone = a.a.a.driver_info[0]["CellPhone"].ToString(),
                        a.email,
                        driver_number = a.a.a.driver_info[0]["DriverNumber"].ToString(),
                        emails_count = Email_Attachments.Where(d => d.EmailDate > a.a.date.AddDays(-8) && d.EmailDate < a.a.date.AddDays(16) && d.EmailFrom.ToLower().Trim() == a.email).Count()
                    }).ToList();

                sfDataGridLoadDocuments.DataSource = so_far_sent;

                FORMAT_SFDATAGRID("Email Report");
            }
            buttonGetDocuments.Visible = buttonSaveDocuments.Visible = (show_save_buttom);
        }
        private void AllEmailedDocuments()
        {

        }
        /// <summary>
        /// Fills the detail panels for the clicked row. The branch taken depends on the department
        /// currently chosen, not on the type of data in the row.
        /// </summary>
        private void sfDataGridLoadDocuments_CellClick(object sender, CellClickEventArgs e)
        {
            string MC = Helper.carrier.Item1;

            var emailsEmpty = new EmailData.EMAIL_RESULTS();

            List<emailClass> carrierEmails = Helper.carrier.Item4.companyEmailList;

            // The attachment cache holds one carrier at a time, so it is reloaded when it is empty
            // or its first record belongs to another MC number. This runs even for the header
            // clicks that return just below.
            bool fetchEmailsAgain = (ATTACHMENTS.Count < 1 || !(ATTACHMENTS.FirstOrDefault()?.MC_Number == MC));
            if (fetchEmailsAgain)
            {
                DAccess.getDataSimple<EmailData, object>("SELECT * FROM tblEmail WHERE MC_Number = @MC_Number ORDER BY Sent DESC", new { MC_Number = MC });
                ATTACHMENTS = DAccess.getDataSimple<EmailData.EmailAttachments, object>("SELECT * FROM tblEmailAttachment WHERE MC_Number = @MC_Number ORDER BY EmailDate DESC", new { MC_Number = MC });
            }

            string selected_item = comboBoxDocumentDept.Text;
            // Negative indexes belong to non-data rows such as the header.
            if (e.DataRow.Index < 0)
            {
                return;
            }

            if (selected_item == "Bill Of Lading")
            {
                var selectedRow = e.DataRow.RowData as  BusinessLogic.read_documents.get_load_number_and_pod_title;
                // Clears the load detail fields so nothing from an earlier row is left behind;
                // only the driver label keeps its "Driver#" prefix.
                textBoxAddressFrom.Text = textBoxAddressTo.Text = textBoxDriver.Text = textBoxDeliveryDate.Text = textBoxDocLoadNumber.Text = labelLoadNumberMatched.Text = labelLoadDate.Text = labelLoadDriver.Text = "";
                labelLoadDriver.Text = "Driver#\n";

                lblGetThisFileAsSourceDoc.Text = selectedRow?.doc_source_Path;
                labelBOLDocumentPath.Text = selectedRow?.doc_source_Path;
                textBoxBOLSender.Text = "";
                textBoxBOLDriver.Text = "";

                // Links the document to its email by the full attachment path, which gives the
                // sender and the date received.
                var filMatch = Email_Attachments.Where(a =>  a.EmailAttachPath == selectedRow?.doc_source_Path).FirstOrDefault();
                if (filMatch != null)
                {
                    var _driverEml = filMatch.EmailFrom.ToLower().Trim();
                    textBoxBOLSender.Text = _driverEml;
                    dateTimePickerBOLDate.Value = filMatch.EmailDate;

                    // Matches the sender to a driver by trimmed, case-insensitive email. Calling
                    // the Leave handler directly runs whatever lookup normally happens when the
                    // user leaves the driver box.
                    var driverNumberFlFirst = Helper.master_DriverList.Where(a => !string.IsNullOrWhiteSpace(a.EmailAddress) &&  a.EmailAddress.ToLower().Trim() == _driverEml.ToLower().Trim()).Select(a => a.DriverNumber).FirstOrDefault();
                    if (driverNumberFlFirst != null)
                    {
                        textBoxBOLDriver.Text = driverNumberFlFirst;
                        textBoxBOLDriver_Leave(textBoxBOLDriver, null);                        
                    }
                }
                
                ViewerAndGroupBox(selectedRow?.doc_source_Path, pdfViewerControl2, groupBoxDocViewer2, false, false);
                return;
            }
            else if (selected_item == "Rate Confirmation")
            {
                lblGetThisFileAsSourceDoc.Text = "";
                groupBoxLoadInfo.Enabled = true;
                string load_number = "";

                rate_con = new BusinessLogic.read_documents.rate_con_read();

                // Rows that are not load_just_read, or that have no load number, stop here after
                // rate_con has already been reset.
                var rateCn_check = (e.DataRow.RowData as load_just_read);
                if(rateCn_check == null)
                {
                    return;
                }

                if (rateCn_check.load_number == null)
                {
                    return;
                }

                load_number = rateCn_check.load_number;

                populateLoad(load_number);

                var load = rate_cons.Where(a => a.load.load_number == load_number).Select(a => a).ToList();

                // Attachments are matched to the rate con by file name only, not by folder, so a
                // copy of the file stored elsewhere still matches.
                var FlFirst = ATTACHMENTS.Where(a => new FileInfo(a.EmailAttachPath).Name == new FileInfo(load.FirstOrDefault()?.rate_con_path).Name).FirstOrDefault();

                // A miss may mean the attachment was recorded after the cache was loaded, so the
                // list is reloaded once and the match is tried again.
                if (FlFirst == null)
                {
                    ATTACHMENTS = DAccess.getDataSimple<EmailData.EmailAttachments, object>("SELECT * FROM tblEmailAttachment WHERE MC_Number = @MC_Number ORDER BY EmailDate DESC", new { MC_Number = MC });
                    FlFirst = ATTACHMENTS.Where(a => new FileInfo(a.EmailAttachPath).Name == new FileInfo(load.FirstOrDefault()?.rate_con_path).Name).FirstOrDefault();
                }

                List<string> emailsToBeFound = new List<string>();
                if(FlFirst?.EmailFrom != null)
                {
                    emailsToBeFound.Add(FlFirst?.EmailFrom);
                }
                if(FlFirst?.EmailTo != null)
                {
                    emailsToBeFound.Add(FlFirst?.EmailTo);
                }

                comboBoxFromToCCBcc.Items.Clear();
                if (emailsToBeFound.Count > 0)
                {
                    comboBoxFromToCCBcc.Items.AddRange(emailsToBeFound.ToArray());

                    // Picks the first address that contains none of the carrier's own addresses,
                    // compared case-insensitively as substrings. If From is a broker address and
                    // To is the carrier's address, the broker address is chosen. If both belong to
                    // the carrier, the result is null and the combo text is cleared.
                    var not_in_list = emailsToBeFound
                        .Select(str => new { str, x = carrierEmails.Where(a => str.ToLower().Contains(a.email.ToLower())).Count() <= 0 })
                        .Where(a => a.x).Select(a => a.str).FirstOrDefault();

                    comboBoxFromToCCBcc.Text = not_in_list;
                }

                FORMAT_DATAGRIDVIEW();
                return;
            }
            else if (selected_item == "Email Report")
            {
                lblGetThisFileAsSourceDoc.Text = "";
            }
        }
        /// <summary>
        /// Enter and MouseHover share the same body: a document viewer box is re-laid out through
        /// ViewerAndGroupBox, colours are refreshed and the box is raised above overlapping
        /// controls.
        /// </summary>
        private void groupBoxEmailDocuments_Enter(object sender, EventArgs e)
        {
            GroupBox gp_box = (GroupBox)sender;
            if (gp_box == groupBoxDocViewer1 || gp_box == groupBoxDocViewer2)
            {
                ViewerAndGroupBox("", null, gp_box, true, true);
            }
            Load_Info_Colors();
            gp_box.BringToFront();
        }
        private void groupBoxEmailDocuments_MouseHover(object sender, EventArgs e)
        {
            GroupBox gp_box = (GroupBox)sender;
            if (gp_box == groupBoxDocViewer1 || gp_box == groupBoxDocViewer2)
            {
                ViewerAndGroupBox("", null, gp_box, true, true);
            }
            Load_Info_Colors();
            gp_box.BringToFront();
        }
        private void pdfViewer2_DoubleClick(object sender, EventArgs e)
        {
        }
        private void buttonGetDocuments_DragOver(object sender, DragEventArgs e)
        {
            // Accepts every drag effect without checking what is being dragged; DragDrop checks
            // the data.
            e.Effect = DragDropEffects.All;
        }
        private void buttonGetDocuments_DragDrop(object sender, DragEventArgs e)
        {
            var selected_files = (e.Data.GetData(DataFormats.FileDrop)) as string[];

            if (selected_files != null)
            {
                // Only the first dropped path is checked here; if it is missing, the whole drop is
                // ignored even when other paths exist.
                if (!File.Exists(selected_files[0]))
                {
                    return;
                }

                if (selected_files.Length > 0)
                {
                    var selDocs = new List<string>();

                    // Paths that no longer exist are left out, so SelectedDocumentsDragged holds
                    // only existing files.
                    foreach (var item in selected_files)
                    {
                        if (File.Exists(item))
                        {
                            selDocs.Add(item);
                        }
                    }

                    SelectedDocumentsDragged = selDocs;
                    // Hands the files on by calling the viewer double-click handler directly, with
                    // the second viewer as sender.
                    pdfViewerControl1_DoubleClick(pdfViewerControl2, null);
                }
            }
        }

        /// <summary>
        /// Returns true when any keyword occurs as a substring of the text. The array is used when
        /// it has items, otherwise the list. With ignoreCase, both sides are upper-cased, so "Bill
        /// of Lading" matches "LADING" only when ignoreCase is true. An empty keyword matches any
        /// non-blank text.
        /// </summary>
        public static bool SearchTextForKeywordsInAnArray(string text_, string[] keyWordsArray_, List<string> keyWordsList_, bool ignoreCase = false)
        {
            var keyWordsArray = keyWordsArray_;

            if (keyWordsArray == null || keyWordsArray.Length < 1)
            {
                keyWordsArray = keyWordsList_.ToArray();
            }

            // Blank text or an empty keyword set gives false instead of a match.
            if (string.IsNullOrWhiteSpace(text_) || keyWordsArray == null || keyWordsArray.Length < 1)
            {
                return false;
            }

            if (ignoreCase)
            {
                text_ = text_.ToUpper();
                var upperKeyWords = new List<string>();
                foreach (var item in keyWordsArray)
                {
                    upperKeyWords.Add(item.ToUpper());
                }
                keyWordsArray = upperKeyWords.ToArray();
            }

            if (keyWordsArray.Any(text_.Contains))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Replaces any grid filter with one that keeps only email attachment rows whose recipient
        /// (EmailToDrivers true) or sender (false) is in DriverEmails. The test is an exact list
        /// lookup on the lower-cased address, so callers must pass lower-cased addresses. Rows of
        /// any other type are always hidden.
        /// </summary>
        public static void runFilterEmails(string filterText, SfDataGrid sfDG, List<string> DriverEmails, bool EmailToDrivers)
        {
            sfDG.ClearFilters();
            sfDG.View.Filter = x =>
            {
                if (x is EmailData.EmailAttachments email)
                {
                    if (EmailToDrivers)
                    {
                        if (DriverEmails.Contains(email.EmailTo?.ToLower()))
                        {
                            return true;
                        }
                    }
                    else if (!EmailToDrivers)
                    {
                        if (DriverEmails.Contains(email.EmailFrom?.ToLower()))
                        {
                            return true;
                        }
                    }
                }

                return false;
            };
            sfDG.View.RefreshFilter(false);
        }
        private void buttonViewEmailsToDrivers_Click(object sender, EventArgs e)
        {
            // Lower-casing here matches the lower-cased comparison inside runFilterEmails; drivers
            // without an email address are skipped.
            var driverEmails = Helper.master_DriverList.Where(a => !string.IsNullOrWhiteSpace(a.EmailAddress)).Select(a => a.EmailAddress.ToLower()).ToList();
            runFilterEmails("", sfDataGridDriverDocs, driverEmails, true);
        }
        private void buttonViewEmailsFromDrivers_Click(object sender, EventArgs e)
        {
            var driverEmails = Helper.master_DriverList.Where(a => !string.IsNullOrWhiteSpace(a.EmailAddress)).Select(a => a.EmailAddress.ToLower()).ToList();
            runFilterEmails("", sfDataGridDriverDocs, driverEmails, false);
        }

        private void comboBoxBOLLoadNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank or missing selection hides the BOL panel instead of searching.
            var text = comboBoxBOLLoadNumber.SelectedItem?.ToString();

            if (string.IsNullOrWhiteSpace(text))
            {
                panelBOLData.Visible = false;
                return;
            }

            ShowExistingLoadBOLSearch(text);
        }
    }
}
