/*
 * Shows the loads held in the static duplicateLoads table as a grid and lets the user act on them.
 * The Load handler copies each load into a typed display table, adds who entered it from the
 * matching Confirmation document in duplicateLoadDocs, and blanks any date text containing 0001.
 * One button downloads any missing rate confirmations and opens each in a viewer window. The other
 * two buttons confirm by a typed word, then stamp the first ticked load as cancelled or as not a
 * duplicate. Both of those handlers then recompute Helper.duplicatePossible.
 */
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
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
    public partial class frmDuplicateLoad : Form
    {
        /// <summary>
        /// Static and shared by every instance; it must be filled before the form loads, with
        /// LoadNumber, LoadDate, LoadBroker, LoadDispatcher, LoadDriver1, LoadAmount, Stop1 and the
        /// four invoice, factored and settle date columns.
        /// </summary>
        public static DataTable duplicateLoads = new DataTable();
        /// <summary>
        /// Read for LoadNumber, Doc_Title, submittedBy and Doc_Name; the rate confirmation rows are
        /// those whose Doc_Title is 'Confirmation'.
        /// </summary>
        public static DataTable duplicateLoadDocs = new DataTable();

        public frmDuplicateLoad()
         {
            InitializeComponent();
            TopMost = true;

            StartPosition = FormStartPosition.CenterScreen;
            // The form is widened past its designer size and the controls are recentred on this
            // width.
            int width = 1400;

            this.Width = width;
            // Centres the title, for example a 434-wide label gets Left = 700 - 217 = 483.
            label1.Left = (width / 2) - (label1.Width / 2);

            this.Height = 394;
            // Width and height become fixed because the maximum size equals the current size and
            // the border is a fixed tool window.
            this.MaximumSize = new Size(width, this.Height);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            // Cancel sits in the middle at 700 - 103 = 597 with the designer width of 206; the
            // other two buttons sit 3 pixels either side of it, at 597 - 185 - 3 = 409 and 597 +
            // 206 + 3 = 806.
            btnDuplicateCancelSelectedLoad.Left = width / 2 - btnDuplicateCancelSelectedLoad.Width / 2;

            btnDuplicateViewRateCon.Left = btnDuplicateCancelSelectedLoad.Left - btnDuplicateViewRateCon.Width - 3;
            btnDuplicateMarkSelectedAsNotDuplicate.Left = btnDuplicateCancelSelectedLoad.Left + btnDuplicateCancelSelectedLoad.Width + 3;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal; for
        /// example O'Neil becomes O''Neil, and null becomes an empty literal.
        /// </summary>
        private static string filterEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes a value for a quoted SQL literal in which backslash is also an escape character,
        /// so a\b'c becomes a\\b''c.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Builds a fresh typed DataTable for display instead of binding duplicateLoads directly,
        /// so the amount can be numeric and two tick-box columns can be added.
        /// </summary>
        private void frmDuplicateLoad_Load(object sender, EventArgs e)
        {
            List<string> dgNames = "LoadDate,LoadNumber,LoadBroker,LoadDispatcher,LoadDriver1,LoadAmount,Stop1,EnteredBy,LoadInvoiceDate,LoadFactoredDate,LoadDriver1SettleDate,LoadDispatcherSettleDate,Selected,NotDuplicate".Split(',').ToList();
            List<string> dgCaptions = "Pick Up Date,Load Number,Broker,Dispatcher,Driver,Load Amount,Stop 1,Entered By,Invoiced,Factored,Driver Settled,Dispatch Settled,To Cancel,Not Duplicate".Split(',').ToList();
            // dgNames, dgCaptions and dgWidths are matched by index, so all three must keep the
            // same order and the same count of 14.
            List<int> dgWidths = new List<int> { 45, 55, 100, 35,35,45,100,50, 50,50, 50,50 ,45, 45};

            List<string> yesNoColumns = new List<string> { "Selected", "NotDuplicate" };

            DataTable DT = new DataTable();
            foreach (string colName in dgNames)
            {
                if (colName == "LoadAmount")
                {
                    DT.Columns.Add(colName, typeof(double));
                }

                else if (yesNoColumns.Contains(colName))
                {
                    DT.Columns.Add(colName, typeof(bool));
                }

                else
                {
                    DT.Columns.Add(colName, typeof(string));
                }
            }
            // One display row per duplicate load; Entered By stays blank when the load has no
            // Confirmation document.
            foreach (DataRow drow in duplicateLoads.AsEnumerable())
            {
                string loadNumber = drow["LoadNumber"].ToString();
                string enteredBy = "";

                DataRow[] loadDocs = duplicateLoadDocs.Select("LoadNumber = '" + filterEscape(loadNumber) + "' AND Doc_Title = 'Confirmation'");
                if (loadDocs.Count() < 1)
                {
                    loadDocs = duplicateLoadDocs.Select("LoadNumber = '" + filterEscape(loadNumber) + "' AND Doc_Title = 'Confirmation'", "Doc_ID ASC");
                }
                if (loadDocs.Count() > 0)
                {
                    enteredBy = loadDocs[0]["submittedBy"].ToString();
                }


                // Only the first 12 columns get values, so Selected and NotDuplicate start as
                // DBNull, which shows as unticked. An empty amount is stored as DBNull; other
                // amount text is converted to double by the typed column.
                DT.Rows.Add(format.dateFormat_to_display(drow["LoadDate"].ToString()), drow["LoadNumber"].ToString(), drow["LoadBroker"].ToString(),
                    drow["LoadDispatcher"].ToString(), drow["LoadDriver1"].ToString(), string.IsNullOrEmpty(drow["LoadAmount"].ToString()) ? (object)DBNull.Value : drow["LoadAmount"].ToString(),
                    drow["Stop1"].ToString(), enteredBy,
                    format.dateFormat_to_display(drow["LoadInvoiceDate"].ToString()), format.dateFormat_to_display(drow["LoadFactoredDate"].ToString()),
                    format.dateFormat_to_display(drow["LoadDriver1SettleDate"].ToString()), format.dateFormat_to_display(drow["LoadDispatcherSettleDate"].ToString()));
            }


            foreach (DataRow drow in DT.AsEnumerable())
            {
                foreach (DataColumn drowCol in DT.Columns)
                {
                    // Every column whose name contains Date is checked, and any value whose text
                    // contains 0001 is shown blank.
                    if (drowCol.ColumnName.Contains("Date") && drow[drowCol].ToString().Contains("0001"))
                    {
                        drow[drowCol] = DBNull.Value;
                    }
                }
            }

            if (!DT.Columns.Contains("Selected"))
            {
                DT.Columns.Add("Selected", typeof(bool));
            }

            if (!DT.Columns.Contains("NotDuplicate"))
            {
                DT.Columns.Add("NotDuplicate", typeof(bool));
            }


            dataGridView1.DataSource = DT;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.BackgroundColor = Color.LightSkyBlue;
            dataGridView1.DefaultCellStyle.BackColor = Color.LightSkyBlue;
            dataGridView1.GridColor = Color.White;

            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            dataGridView1.DefaultCellStyle.Font = new Font(Helper.font_name, 9.0F, FontStyle.Bold);
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10.0F, FontStyle.Bold);

            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToAddRows = false;


            // The grid generates its columns from DT, so each column name is one of dgNames. A
            // name missing from that list would give index -1 and throw.
            foreach (DataGridViewColumn dataColumn in dataGridView1.Columns)
            {
                dataColumn.HeaderText = dgCaptions[dgNames.IndexOf(dataColumn.Name)];
                // In Fill mode the weights are relative, so Broker at 100 gets about 2.9 times the
                // width of Dispatcher at 35.
                dataColumn.FillWeight = dgWidths[dgNames.IndexOf(dataColumn.Name)];

                if (dataColumn.Name == "LoadAmount")
                {
                    dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // C2 formats the double as currency with two decimals in the current culture.
                    dataColumn.DefaultCellStyle.Format = "C2";
                }
            }

            List<Button> BtnList = new List<Button>();

            BtnList.Add(btnDuplicateCancelSelectedLoad);
            BtnList.Add(btnDuplicateViewRateCon);
            BtnList.Add(btnDuplicateMarkSelectedAsNotDuplicate);

            foreach (Button ctrl in BtnList)
            {
                format.controlBackColorAndForeColor(ctrl, appColors.lightNavy2, appColors.lightLightGrayText);
            }


        }


        /// <summary>
        /// Opens the Confirmation document for every row in the grid, whether or not it is ticked.
        /// </summary>
        private void btnDuplicateViewRateCon_Click(object sender, EventArgs e)
        {
            List<string> viewedDocsLoadNo_docFilePath = new List<string>();

            DataTable duplicateGridViewDT = (DataTable)dataGridView1.DataSource;
            int adjustWindowPostion = 0;
            foreach (DataRow drow in duplicateGridViewDT.AsEnumerable())
            {
                string documentFilePath = "";

                string loadNumber = drow["LoadNumber"].ToString();
                // Uses the first matching Confirmation document for the load; with no match the
                // path stays empty.
                DataRow[] loadDocs = duplicateLoadDocs.Select("LoadNumber = '" + filterEscape(loadNumber) + "' AND Doc_Title = 'Confirmation'");

                if (loadDocs.Count() > 0)
                {
                    documentFilePath = loadDocs[0]["Doc_Name"].ToString();
                }

                string commonCarrierCodePortion = Helper.carrier.Item1 + "-1001-";
                // A stored name that starts with the carrier code followed by -1001- has that
                // prefix removed, and the rest is used both as the remote file name and as the
                // local file name.
                string bareFilePath = documentFilePath.StartsWith(commonCarrierCodePortion) ? documentFilePath.Substring(commonCarrierCodePortion.Length) : documentFilePath;

                string destinationFileFullPath = Helper.doc_Destination+"/1001/" + bareFilePath;
                if (!File.Exists(destinationFileFullPath))
                {
                    // Downloads only when no local copy exists, so a file already on disk is
                    // reused without a fresh download.
                    new ftp_Download_Doc(bareFilePath, Dept.LOAD_DOCUMENTS);
                }

                viewedDocsLoadNo_docFilePath.Add(loadNumber + "|" + destinationFileFullPath);
                // Checked again after the download attempt, so a load whose file still cannot be
                // found opens no viewer and does not move the window offset.
                if (File.Exists(destinationFileFullPath))
                {
                    try
                    {
                        ManageDocuments.docViewerNewDoc(new ManageDocuments.documentDisplaySetup
                        {
                            id_number = loadNumber,
                            file_path = destinationFileFullPath,
                            showDocSelectionControls = "No",
                            extraLeftAdjustment = adjustWindowPostion
                        });
                    }
                    catch (Exception)
                    {

                    }

                    // Each opened viewer is shifted 200 further than the one before it, so the
                    // third viewer opened gets an offset of 400. The offset also grows when the
                    // viewer call throws, because that exception is swallowed.
                    adjustWindowPostion += 200;
                }
            }
        }


        private void btnDuplicateCancelSelectedLoad_Click(object sender, EventArgs e)
        {

            // The action goes ahead only when the dialog returns Yes, which depends on the user
            // typing CANCEL.
            string confirmAnswer = showAlert.confirmActionWithResponseData("CANCEL", "Cancelling Load", "Please type 'CANCEL' in caps, to continue", "Type CANCEL here", "", "").answer_;

            if (confirmAnswer == "Yes")
            {
                showAlert.getProcessingCounter("Cancel Duplicate Load", "Cancelling, please wait...", 500);
                try
                {
                    string selectedforCancelation = "";
                    // Reads the ticks from the bound DataTable; only the first ticked row is
                    // cancelled, even when several are ticked.
                    DataRow[] selectedRow = ((DataTable)dataGridView1.DataSource).Select("Selected = 'True'");
                    if (selectedRow.Count() > 0)
                    {
                        selectedforCancelation = selectedRow[0]["LoadNumber"].ToString();
                        // Writes the current time as yyyy-MM-dd, two spaces and HH:mm:ss, then a
                        // space and the user name, into Cancelled. It matches on both the carrier
                        // code and the load number, so only this carrier's load with that number
                        // is changed.
                        string result = updateData.updateQRY("UPDATE tblLoads1 SET Cancelled = CONCAT('" + DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss") + " ','" + time.getUserName() + "') " +
                            "WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + sqlEscape(selectedforCancelation) + "'");

                        // updateQRY does not throw; a failed update comes back as "Error: ...".
                        if (result.StartsWith("Error"))
                        {
                            showAlert.msg_Warning("The load could not be cancelled. " + result, "Cancel Duplicate Load");
                        }
                        else
                        {
                            // Sets the flag only on success; no flag is set when no row is ticked.
                            Helper.updateLoadsNow = "Yes";
                        }
                    }


                }
                catch
                {

                }
                finally
                {
                    showAlert.getProcessingCounter("", "");
                    // Recomputed whether the update succeeded, failed, found no ticked row or
                    // threw.
                    Helper.duplicatePossible = getData.duplicatePossible();
                }
            }

        }

        private void btnDuplicateMarkSelectedAsNotDuplicate_Click(object sender, EventArgs e)
        {
            // The action goes ahead only when the dialog returns Yes, which depends on the user
            // typing DUPLICATE.
            string confirmAnswer = showAlert.confirmActionWithResponseData("DUPLICATE", "Load(s) Not Duplicates", "Please type 'DUPLICATE' in caps, to continue", "Type DUPLICATE here", "", "").answer_;

            if (confirmAnswer == "Yes")
            {
                showAlert.getProcessingCounter("Marking Load As Not Duplicate", "Processing, please wait...", 500);
                try
                {
                    string markedAsNotDuplicate = "";
                    // Only the first row ticked in Not Duplicate is updated.
                    DataRow[] selectedRow = ((DataTable)dataGridView1.DataSource).Select("NotDuplicate = 'True'");
                    if (selectedRow.Count() > 0)
                    {
                        markedAsNotDuplicate = selectedRow[0]["LoadNumber"].ToString();
                        // Stamps is_duplicate with the same time-and-user text that the cancel
                        // handler writes into Cancelled.
                        string result = updateData.updateQRY("UPDATE tblLoads1 SET is_duplicate = CONCAT('" + DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss") + " ','" + time.getUserName() + "') " +
                            "WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadNumber = '" + sqlEscape(markedAsNotDuplicate) + "'");

                        if (result.StartsWith("Error"))
                        {
                            showAlert.msg_Warning("The load could not be marked as not duplicate. " + result, "Marking Load As Not Duplicate");
                        }
                        else
                        {
                            Helper.updateLoadsNow = "Yes";
                        }
                    }


                }
                catch
                {

                }
                finally
                {
                    // Clears the processing statement on frmProcessCounter directly, then
                    // refreshes the duplicate flag in every outcome.
                    frmProcessCounter.processingStatement = "";
                    Helper.duplicatePossible = getData.duplicatePossible();
                }
            }
        }
    }
}
