/*
 * Handles three events on the rate-confirmation form. A double-click on the driver summary grid
 * either copies the load number into a text box or opens the load's BOL or confirmation PDF,
 * downloading it over FTP first if it is not on disk. The two attachment handlers read
 * Email_Attachments, pick a subset and show it in a grid centered on the form with a fixed set of
 * visible columns. The subset is either the last two days or the first 2000 entries, or a date
 * range with an optional address filter. If Email_Attachments is still null, they only start a
 * background EmailData.UpdateEmails call and return, so the user has to act again once it is
 * filled.
 */
using Dapper;
using Google.Protobuf;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Twilio.Jwt.AccessToken;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        private void sfDataGridDriverSummary_CellDoubleClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            // An empty shared document table is refilled before the lookup, or no row could match.
            if (Helper.master_LoadDocuments.Rows.Count < 1) Helper.get_loadDocuments(); //force an update
            dynamic rowData = e.DataRow.RowData;
            var column = e.DataColumn.ColumnIndex;
            var mr_LoadNumber = rowData.Load_Number;
            string docTitle = "Doc_Title", docName = "Doc_Name", docLoadNumber = "LoadNumber", docBOL = "BOL";
            // Column index 1 only copies the load number into textBoxDocLoadNumber and opens
            // nothing.
            if (column == 1) { textBoxDocLoadNumber.Text = mr_LoadNumber; return; }
            // Loads without a BOL look up the row titled "Confirmation" instead.
            if (rowData.Has_BOL == false) docBOL = "Confirmation";
            try
            {
                // Both fields are compared as strings, and if several rows match, the first one
                // wins.
                var path_file = Helper.master_LoadDocuments.AsEnumerable().Where(a => a[docLoadNumber].ToString() == mr_LoadNumber && a[docTitle].ToString() == docBOL).FirstOrDefault();
                if (path_file != null)
                {
                    string file = path_file[docName].ToString();
                    var source = Path.Combine(Helper.doc_Destination, Dept.LOAD_DOCUMENTS, file);
                    if (!File.Exists(source))
                    {
                        // Download errors are swallowed, and the File.Exists check below decides
                        // whether anything is shown.
                        try { new ftp_Download_Doc(file, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination, "yes", ""); } catch { }
                    }
                    if (File.Exists(source))
                    {
                        // Confirmations go to the first viewer and BOLs to the second, so both can
                        // be open at once.
                        if (rowData.Has_BOL == false)
                        {
                            ViewerAndGroupBox(source, pdfViewerControl1, groupBoxDocViewer1, false, false);
                        }
                        else
                        {
                            ViewerAndGroupBox(source, pdfViewerControl2, groupBoxDocViewer2, false, false);
                        }
                    }
                }
            }
            catch { }
        }

        private void buttonViewAttachments_Click(object sender, EventArgs e)
        {
            if (Email_Attachments == null)
            {
                Task.Factory.StartNew(() => { EmailData.UpdateEmails(false, 5000); });
                return;
            }
            // Only buttonView1000Attachments gets the first 2000 entries. Every other sender gets
            // the entries dated from midnight two days before today onward.
            bool is1000 = (sender == buttonView1000Attachments ? true : false);
            var listAttachments2 = Email_Attachments.Where(eml => eml.EmailDate >= DateTime.Today.AddDays(-2)).ToList();
            var listAttachments1 = Email_Attachments.Take(2000).ToList();
            var listAttachments = is1000 ? listAttachments1 : listAttachments2;

            // Pre-selects the first three rows, or all rows when there are fewer. For example, 2
            // rows gives a bound of 2 and 5 rows gives 3. The list holds references to the same
            // attachment objects, so the flag also stays set in Email_Attachments.
            for (int i = 0; i < (listAttachments.Count > 2 ? 3 : listAttachments.Count); i++) listAttachments[i].Select = true;
            sfDataGridDriverDocs.DataSource = listAttachments;
            groupBoxEmailDocuments.Size = new Size(862, 370);
            // Centers the 862x370 box on the form. For a form 1200 wide, x is 600 - 431 = 169.
            groupBoxEmailDocuments.Location = new Point(this.Width / 2 - this.groupBoxEmailDocuments.Width / 2, this.Height / 2 - this.groupBoxEmailDocuments.Height / 2);
            this.sfDataGridDriverDocs.Visible = true;
            this.groupBoxEmailDocuments.Visible = true;
            // Only these six columns stay visible, and every other grid column is hidden.
            var sfColumns = "Select,EmailFrom,EmailTo,EmailSubject,EmailDate,EmailFilename".Split(',').ToList();

            foreach (var column in sfDataGridDriverDocs.Columns)
            {
                if (sfColumns.Contains(column.MappingName))
                {
                    column.Visible = true;
                    if (column.MappingName == "EmailDate")
                    {
                        // Uses a 12-hour clock with an AM/PM marker.
                        column.Format = "MM/dd/yyyy hh:mm:ss tt";
                        column.AllowDragging = true;
                    }
                    if (column.MappingName == "Select")
                    {
                        column.Width = 70;
                        column.AllowDragging = true;
                    }
                }
                else
                {
                    column.Visible = false;
                }
            }

        }
        private void GET_FILTERED_EMAILS_Leave(object sender, EventArgs e)
        {
            if (Email_Attachments == null)
            {
                Task.Factory.StartNew(() => { EmailData.UpdateEmails(false, 5000); });
                return;
            }
            // Rebuilds both picker values at day boundaries, so the inclusive range covers whole
            // days from midnight of the start date to 23:59:59 of the end date.
            DateTime StartDate = DateTime.Parse(dateTimePicker2.Value.ToString("MM/dd/yyyy 00:00:00"));
            DateTime EndDate = DateTime.Parse(dateTimePicker3.Value.ToString("MM/dd/yyyy 23:59:59"));
            // The trimmed, lowercased text is matched as a substring of either the sender or the
            // recipient, which makes the filter case-insensitive.
            var Email = textBox1.Text.Trim().ToLower();
            var listAttachments = new List<EmailData.EmailAttachments>();
            if (!string.IsNullOrWhiteSpace(Email))
            {
                listAttachments = Email_Attachments.Where(eml => eml.EmailDate >= StartDate && eml.EmailDate <= EndDate && (eml.EmailFrom.ToLower().Contains(Email) || eml.EmailTo.ToLower().Contains(Email))).ToList();
            }
            else if (string.IsNullOrWhiteSpace(Email))
            {
                // With no address text, only the date range filters.
                listAttachments = Email_Attachments.Where(eml => eml.EmailDate >= StartDate && eml.EmailDate <= EndDate).ToList();
            }
            // Applies the same three-row pre-selection and grid layout as
            // buttonViewAttachments_Click.
            for (int i = 0; i < (listAttachments.Count > 2 ? 3 : listAttachments.Count); i++) listAttachments[i].Select = true;
            sfDataGridDriverDocs.DataSource = listAttachments;
            groupBoxEmailDocuments.Size = new Size(862, 370);
            groupBoxEmailDocuments.Location = new Point(this.Width / 2 - this.groupBoxEmailDocuments.Width / 2, this.Height / 2 - this.groupBoxEmailDocuments.Height / 2);
            this.sfDataGridDriverDocs.Visible = true;
            this.groupBoxEmailDocuments.Visible = true;
            var sfColumns = "Select,EmailFrom,EmailTo,EmailSubject,EmailDate,EmailFilename".Split(',').ToList();

            foreach (var column in sfDataGridDriverDocs.Columns)
            {
                if (sfColumns.Contains(column.MappingName))
                {
                    column.Visible = true;
                    if (column.MappingName == "EmailDate")
                    {
                        column.Format = "MM/dd/yyyy hh:mm:ss tt";
                        column.AllowDragging = true;
                    }
                    if (column.MappingName == "Select")
                    {
                        column.Width = 70;
                        column.AllowDragging = true;
                    }
                }
                else
                {
                    column.Visible = false;
                }
            }
        }
    }
}
