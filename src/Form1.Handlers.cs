/*
 * Supplies Form1's start-up message panel, the background fuel and IFTA-mile refreshes, the
 * buttons and drag-drop handling of the loads tab, and the broker-packet and sample
 * rate-confirmation menus. CheckFleetStateLicenses fills fleetStateLicenseMessages, and GetStarted
 * later merges that list with MessagesToScroll, so the permit check must run first for its
 * messages to appear. Database reads go through dt, which opens its own connection per call and
 * returns a table even when the query fails. Several buttons do no work of their own and instead
 * call the matching menu-item or Leave handler. The carrier in Helper.carrier supplies the MC
 * number used throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.UI;

namespace ELNEBEX
{
    /// <summary>
    /// Handlers the designer parts wire and the methods the other Form1 parts call.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Replaced as a whole by each CheckFleetStateLicenses run and only read by GetStarted; it
        /// stays empty until the check has run.
        /// </summary>
        private List<ScrollMessages> fleetStateLicenseMessages = new List<ScrollMessages>();

        #region START-UP AND MESSAGES
        /// <summary>
        /// Gathers the fleet messages (licences, plates, ELD, log books) into MessagesToScroll.
        /// </summary>
        private Task GetNewMessages()
        {
            // Hands back LoadData's task unchanged, so awaiting this waits for LoadData.
            return LoadData();
        }

        /// <summary>
        /// After login, shows the gathered messages by caption in the messages panel.
        /// </summary>
        private void GetStarted()
        {
            // Blank messages are dropped; if nothing is left the box and panel are left as they
            // were, including any earlier text.
            var messages = MessagesToScroll.Concat(fleetStateLicenseMessages).Where(m => !string.IsNullOrWhiteSpace(m.Message)).ToList();
            if (messages.Count < 1) return;
            var box = richTextBoxMessagesScrolledSelections;
            box.Clear();
            // GroupBy keeps the order in which each caption first appears, and a null caption
            // groups under an empty header line.
            foreach (var group in messages.GroupBy(m => m.Caption ?? ""))
            {
                // Selection properties set before AppendText style the appended text, so the
                // caption is written bold and black on the box background before the font is reset
                // for the messages.
                box.SelectionFont = new Font(box.Font, FontStyle.Bold);
                box.SelectionBackColor = box.BackColor;
                box.SelectionColor = Color.Black;
                box.AppendText(group.Key + Environment.NewLine);
                box.SelectionFont = box.Font;
                foreach (var message in group)
                {
                    // An unset (empty) colour falls back to the box background and to black text.
                    box.SelectionBackColor = message.Back_Color.IsEmpty ? box.BackColor : message.Back_Color;
                    box.SelectionColor = message.Fore_Color.IsEmpty ? Color.Black : message.Fore_Color;
                    box.AppendText(message.Message + Environment.NewLine);
                }
            }
            box.Visible = true;
            // Fixed at 560 by 320 and placed 20 pixels in from the right edge of the client area.
            panelMessagesScrolledSelections.Size = new Size(560, 320);
            panelMessagesScrolledSelections.Left = this.ClientSize.Width - panelMessagesScrolledSelections.Width - 20;
            panelMessagesScrolledSelections.Visible = true;
            panelMessagesScrolledSelections.BringToFront();
        }

        private void ButtonMessagesScrolledSelectionsClose_Click(object sender, EventArgs e)
        {
            panelMessagesScrolledSelections.Visible = false;
        }

        /// <summary>
        /// Trucks that ran in Kentucky, New Mexico, New York or Oregon since startDate need the
        /// company's weight-distance number for that state; each state with miles and no number
        /// on file gets a message.
        /// </summary>
        private void CheckFleetStateLicenses(string mc, string startDate)
        {
            // Maps each state code to the permit name shown in the message and to the tblThisCo
            // column holding that number.
            var permits = new Dictionary<string, (string Name, string Column)>
            {
                { "KY", ("Kentucky KYU", "CoKentuckyNumber") }, { "NM", ("New Mexico Weight Distance", "CoNewMexicoNumber") },
                { "NY", ("New York HUT", "CoNewYorkNumber") }, { "OR", ("Oregon Weight Mile", "CoOregonNumber") }
            };
            // With no company row every state with miles is reported, since the later filter
            // treats a missing row as a missing number.
            DataTable company = dt("SELECT CoKentuckyNumber,CoNewMexicoNumber,CoNewYorkNumber,CoOregonNumber FROM tblThisCo WHERE MC_Number = @mc", new { mc });
            // Miles are summed per state over this carrier's loads from startDate on; startDate is
            // compared as the string passed in.
            DataTable miles = dt("SELECT tblIFTA.State,SUM(Miles_Total) AS Miles FROM tblIFTA INNER JOIN tblLoads1 ON LoadThisCo = MC_Number AND tblLoads1.LoadNumber = tblIFTA.LoadNumber " +
                "WHERE MC_Number = @mc AND LoadDate >= @startDate AND tblIFTA.State IN('KY','NM','NY','OR') GROUP BY tblIFTA.State", new { mc, startDate });
            // Rows with unparsable or zero miles are dropped. For example, KY with 1234.6 miles
            // and a blank CoKentuckyNumber gives "1,235 miles in KY since <startDate> and no
            // Kentucky KYU number on file". A failed miles query yields an empty table and so no
            // messages.
            fleetStateLicenseMessages = miles.AsEnumerable()
                .Where(r => double.TryParse(r["Miles"].ToString(), out double m) && m > 0 && permits.ContainsKey(r["State"].ToString().Trim().ToUpper()))
                .Select(r => (State: r["State"].ToString().Trim().ToUpper(), Miles: double.Parse(r["Miles"].ToString())))
                .Where(s => company.Rows.Count < 1 || string.IsNullOrWhiteSpace(company.Rows[0][permits[s.State].Column].ToString()))
                .Select(s => new ScrollMessages()
                {
                    Message = $"{s.Miles:#,##0} miles in {s.State} since {startDate} and no {permits[s.State].Name} number on file",
                    Caption = "State Permits",
                    Back_Color = Color.Orange,
                    Fore_Color = Color.Black
                }).ToList();
        }

        private async Task InitializeWebViewLogBooks()
        {
            // The view fills the log-book panel below its close button; without the panel it is
            // only initialized.
            if (panelLogBooks != null && webView2LogBooks.Parent == null)
            {
                // The close button's height sets the top offset, or 0 without the button.
                int top = buttonLogBooksClose?.Height ?? 0;
                webView2LogBooks.Location = new Point(0, top);
                webView2LogBooks.Size = new Size(panelLogBooks.Width, panelLogBooks.Height - top);
                webView2LogBooks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panelLogBooks.Controls.Add(webView2LogBooks);
                webView2LogBooks.BringToFront();
            }
            // Runs on every call with the default environment; the Parent check above keeps the
            // control from being added to the panel twice.
            await webView2LogBooks.EnsureCoreWebView2Async(null);
        }

        /// <summary>
        /// Recalculates the state miles (tblIFTA) of the last week's loads in the background.
        /// </summary>
        private void UpdateIFTAMilesAndEmptyFrom()
        {
            // The MC number is read on the calling thread before the task starts; the task is not
            // awaited, so the caller goes on at once while the last seven days up to today are
            // recalculated.
            string mc = Helper.carrier.Item1;
            Task.Factory.StartNew(() => BusinessLogic.Miles.Miles.UpdateIFTAMilesAndEmptyFrom(DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd"), mc));
        }

        /// <summary>
        /// Refreshes the diesel price list and stores this quarter's IFTA tax rates.
        /// </summary>
        private void DoUpdateOnFuel()
        {
            fuel_prices.getDieselPriceList();
            // The quarter label is the quarter number, "Q" and the year; May gives (5 - 1) / 3 + 1
            // = 2, so "2Q" followed by the year.
            fuel_prices.getAndSaveIFTA_Rates($"{(DateTime.Today.Month - 1) / 3 + 1}Q{DateTime.Today.Year}");
        }

        private void CloseAllOtherThanMainOpenForms()
        {
            // ToList takes a snapshot first, so closing forms does not change the collection being
            // enumerated; an exception from one form is ignored and the rest still close.
            foreach (Form openForm in Application.OpenForms.Cast<Form>().Where(f => f != this).ToList())
            {
                try { openForm.Close(); } catch { }
            }
        }
        #endregion

        #region DATA
        /// <summary>
        /// Runs a query with its values as parameters into a table; a failure gives an empty table.
        /// </summary>
        private static DataTable dt(string sql, object parameters)
        {
            // A failure to open or query is swallowed and the table is returned as it stands,
            // empty when the query never ran.
            DataTable table = new DataTable();
            using (IDbConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    conn.Open();
                    // Dapper binds the properties of the parameters object to the matching
                    // @-names; callers pass null when the query has none.
                    using (IDataReader reader = conn.ExecuteReader(sql, parameters)) table.Load(reader);
                }
                catch { }
            }
            return table;
        }

        /// <summary>
        /// Pending invoicing, factoring and BOL totals of the carrier now in Helper.carrier.
        /// </summary>
        private (List<string>, string, string) pendingStatementsHolderDetails(string mc, string dot, string reference)
        {
            return Helper.getPendingStatements(mc);
        }
        #endregion

        #region LOADS TAB
        private void btnLoadInfoNewRateCon_Click(object sender, EventArgs e)
        {
            // The button reuses the menu handler, so both start the same new-load flow.
            enterNewLoadToolStripMenuItem_Click(enterNewLoadToolStripMenuItem, null);
        }

        private void btnLoadInfoNewRateCon_DragOver(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, shown as a copy.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void btnLoadInfoClearLoad_Click(object sender, EventArgs e)
        {
            // table_starter resets the load tables, and then the invoice box, status label and
            // active-load controls are cleared or hidden.
            table_starter();
            txtLoadInfoInvoice2.Text = "";
            lblLoadInfoLoadStatus.Text = "";
            activeLoadAdditionalControlsVisibleStatus(false);
        }

        /// <summary>
        /// Adds a document (e.g. a BOL) to the load on the screen.
        /// </summary>
        private void btnManageDocuments_Click(object sender, EventArgs e)
        {
            string loadNumber = txtLoadInfoLoadNumber.Text.Trim().ToUpper();
            if (string.IsNullOrWhiteSpace(loadNumber))
            {
                showAlert.msg_Info("Please open a load before you add a document to it", "NO LOAD SELECTED");
                return;
            }
            ManageDocuments.getNewDocument(loadNumber);
        }

        private void btnManageDocuments_DragOver(object sender, DragEventArgs e)
        {
            // A drop is refused while the load number box is blank.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) && !string.IsNullOrWhiteSpace(txtLoadInfoLoadNumber.Text) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void btnManageDocuments_DragDrop(object sender, DragEventArgs e)
        {
            string loadNumber = txtLoadInfoLoadNumber.Text.Trim().ToUpper();
            // Nothing happens without a load number or when the dropped data is not a file list.
            if (string.IsNullOrWhiteSpace(loadNumber) || !(e.Data.GetData(DataFormats.FileDrop) is string[] files)) return;
            // Only existing files whose names end in .pdf, in any case, are added; other files are
            // skipped without notice.
            foreach (string file in files.Where(f => File.Exists(f) && f.ToLower().EndsWith(".pdf")))
            {
                Helper.loadNumberKeeper = loadNumber;
                ManageDocuments.docViewerNewDoc(file, Dept.LOAD_DOCUMENTS, Helper.carrier.Item1, Helper.doc_Destination, "No", "Yes", "No", false, false, "");
            }
        }

        private void btnCancelThisLoad_Click(object sender, EventArgs e)
        {
            // The action follows the button text, which is set when the load is shown.
            ACT_ON_LOAD_Click(btnCancelThisLoad.Text == "Restore This Load" ? restoreLoadToolStripMenuItem : cancelLoadToolStripMenuItem, null);
        }

        /// <summary>
        /// The button reads "Do Not Invoice", "OK To Invoice" (reverses it) or, on a cancelled
        /// load, "Delete This Load".
        /// </summary>
        private void btnDoNotInvoice_Click(object sender, EventArgs e)
        {
            string loadNumber = txtLoadInfoLoadNumber.Text.Trim();
            if (string.IsNullOrWhiteSpace(loadNumber)) return;
            // A cancelled load shows "Delete This Load", so that case is checked before any
            // invoice flag is changed.
            if (btnDoNotInvoice.Text == "Delete This Load")
            {
                ACT_ON_LOAD_Click(deleteLoadToolStripMenuItem, null);
                return;
            }
            // "Yes" is passed when the button reads "OK To Invoice" and an empty string otherwise,
            // and the display is then reloaded.
            makeEdits.doNotInvoice(new List<string>() { loadNumber }, btnDoNotInvoice.Text == "OK To Invoice" ? "Yes" : "");
            UpdateLoadDisplayAfterLoadChanges();
        }

        /// <summary>
        /// Reloads the load on the screen from the database and has the loads grid refreshed.
        /// </summary>
        private void UpdateLoadDisplayAfterLoadChanges()
        {
            // The flag is set before the reload so that the loads grid is refreshed as well.
            Helper.updateLoadsNow = "Yes";
            // Calling the Leave handler directly repeats the lookup of the number in the box.
            txtLoadInfoLoadNumber_Leave(txtLoadInfoLoadNumber, null);
        }

        private void dgvLoadsAll_DataSourceChanged(object sender, EventArgs e)
        {
            // The index display runs even when the data source is not a DataTable.
            runIndexDisplayForMainLoadDisplay();
            // The landing grid shows the same loads, each with its status and the status colours.
            if (!(dgvLoadsAll.DataSource is DataTable loads)) return;
            // Colour codes are matched to rows by position, so the list must be in the same order
            // as the table rows; the copy leaves dgvLoadsAll's own table without the added
            // columns.
            loadsColorCoded = format.color_code_load(loads, null, null);
            var loadsWithStatus = loads.Copy();
            foreach (var c in new[] { "Status", "BackColor", "ForeColor" }) if (!loadsWithStatus.Columns.Contains(c)) loadsWithStatus.Columns.Add(c);
            for (int i = 0; i < loadsColorCoded.Count; i++)
            {
                // Colours are stored as names, such as "Orange", in the added columns, which are
                // created only when missing.
                loadsWithStatus.Rows[i]["Status"] = loadsColorCoded[i].CodeValue;
                loadsWithStatus.Rows[i]["BackColor"] = loadsColorCoded[i].CodeBackColor.Name;
                loadsWithStatus.Rows[i]["ForeColor"] = loadsColorCoded[i].CodeForeColor.Name;
            }
            sfDataGridLoadsAll.DataSource = loadsWithStatus;
        }

        private void sfDataGridLoadsAll_DataSourceChanged(object sender, Syncfusion.WinForms.DataGrid.Events.DataSourceChangedEventArgs e)
        {
            // The grid takes the headers and visibility of the same columns in dgvLoadsAll.
            try
            {
                // Columns are matched by name; a column found in only one grid is left unchanged.
                foreach (DataGridViewColumn dc in dgvLoadsAll.Columns)
                {
                    if (sfDataGridLoadsAll.Columns[dc.Name] != null)
                    {
                        sfDataGridLoadsAll.Columns[dc.Name].HeaderText = dc.HeaderText;
                        sfDataGridLoadsAll.Columns[dc.Name].Visible = dc.Visible;
                    }
                }
            }
            catch (ArgumentOutOfRangeException) { }
        }

        private void sfDataGridLoadsAll_ColumnDragging(object sender, Syncfusion.WinForms.DataGrid.Events.ColumnDraggingEventArgs e)
        {
            // Columns are moved as the grid does by default; nothing else is kept.
        }
        #endregion

        #region ENTER LOADS MENU
        /// <summary>
        /// Emails the broker packet (authority letter, W-9 and insurance certificate).
        /// </summary>
        private void sendBrokerPacketDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing opens when no packet files are found.
            List<string> packet = ManageDocuments.getBrokerPacketFiles();
            if (packet.Count < 1) return;
            // frmEmail reads these static fields, so they are all set before the form is created;
            // the new lists clear recipients left from an earlier email.
            frmEmail.emailTo = new List<string>();
            frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
            frmEmail.emailCC = new List<string>();
            frmEmail.emailBCC = new List<string>();
            frmEmail.emailAttachments = packet;
            // The subject joins Helper.carrier.Item7, "Broker Packet" and the MC number from
            // Item1.
            frmEmail.emailSubject = Helper.carrier.Item7 + " - Broker Packet - MC# " + Helper.carrier.Item1;
            frmEmail.emailMessage = "Please find attached our broker packet: authority letter, form W-9 and certificate of insurance.\n\nThank you";
            frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;
            new frmEmail().Show();
        }

        /// <summary>
        /// Support only: opens the panel that downloads any carrier's rate confirmation as a sample.
        /// </summary>
        private void getSampleRateConsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DisplayMember and ValueMember are set before the data source, so each entry shows
            // "MC - name" with the MC number as its value; a null CoName shows an empty name.
            comboBoxRateConMC.Items.Clear();
            comboBoxRateConMC.DisplayMember = "CarrierName";
            comboBoxRateConMC.ValueMember = "MC_Number";
            comboBoxRateConMC.DataSource = dt("SELECT MC_Number,CONCAT(MC_Number,' - ',IFNULL(CoName,'')) AS CarrierName FROM tblThisCo ORDER BY CoName", null);
            panelRateConDownload.Visible = true;
            panelRateConDownload.BringToFront();
        }

        private void comboBoxRateConMC_SelectedIndexChanged(object sender, EventArgs e)
        {
            string mc = comboBoxRateConMC.SelectedValue?.ToString();
            // A DataRowView value, which a bound combo box can report while it is being bound, is
            // ignored along with blank values.
            if (string.IsNullOrWhiteSpace(mc) || comboBoxRateConMC.SelectedValue is DataRowView) return;
            comboBoxRateConLoad.Items.Clear();
            comboBoxRateConLoad.DisplayMember = "LoadNumber";
            comboBoxRateConLoad.ValueMember = "Doc_Name";
            // Lists up to 500 of the newest department '1001' documents titled 'Confirmation',
            // each shown by load number with Doc_Name as its value.
            comboBoxRateConLoad.DataSource = dt("SELECT LoadNumber,Doc_Name FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept = '1001' AND Doc_Title = 'Confirmation' ORDER BY Doc_ID DESC LIMIT 500", new { mc });
        }

        private void buttonRateConDownload_Click(object sender, EventArgs e)
        {
            string mc = comboBoxRateConMC.SelectedValue?.ToString(), docName = comboBoxRateConLoad.SelectedValue?.ToString();
            if (string.IsNullOrWhiteSpace(mc) || string.IsNullOrWhiteSpace(docName)) return;
            // A Sample_RateCons folder on the desktop is created if it is missing and kept as it
            // is otherwise.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Sample_RateCons");
            Directory.CreateDirectory(folder);
            // With MC 123, load L5 and document "123-1001-rc.pdf", the target name becomes
            // "123-L5-rc.pdf".
            string target = Path.Combine(folder, $"{mc}-{comboBoxRateConLoad.Text}-{docName.Replace(mc + "-1001-", "")}");
            new ftp_Download_Doc(docName, Dept.LOAD_DOCUMENTS, mc, Helper.pre_doc_Destination + mc, "", target);
            // Success is judged only by whether the target file exists after the download call.
            if (File.Exists(target)) Helper.openItem(target);
            else showAlert.msg_Info("The rate confirmation of load# " + comboBoxRateConLoad.Text + " could not be downloaded", "RATE CONFIRMATION NOT FOUND");
        }

        private void buttonRateConClose_Click(object sender, EventArgs e)
        {
            panelRateConDownload.Visible = false;
        }
        #endregion
    }
}
