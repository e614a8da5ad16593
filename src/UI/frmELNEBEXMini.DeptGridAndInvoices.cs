/*
 * Fills the department grid for one carrier: it reads that carrier's loads from tblLoads1 for the
 * last six months, narrows them by the chosen department, binds them to sfDataGridDept and writes
 * amount totals into labels and the three create buttons. Radio buttons set CheckedRadio and push
 * it into the department combo box, whose change handler runs the query. A grid click loads a
 * single load, and the document combo downloads and shows a PDF. Timestamp fields drop repeated
 * events within 1.5 seconds, and MCStartUp lets the startup call skip both the focus check and
 * that limit.
 */
namespace ELNEBEX.UI {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using ELNEBEX.BusinessLogic;
    using ELNEBEX.BusinessLogic.Files;
    using ELNEBEX.BusinessLogic.invoices;
    using ELNEBEX.DataAccess;
    using MySql.Data.MySqlClient;
    using System.Reflection;
    using Syncfusion.Windows.Forms;
    using Syncfusion.WinForms.DataGrid;
    using Syncfusion.WinForms.DataGrid.Enums;
    using System.Linq;
    using System.IO;
    using Syncfusion.Windows.Forms.Tools;
    using Dapper;
    using static ELNEBEX.Form1;
    using Syncfusion.WinForms.DataGrid.Events;
    using System.ComponentModel;
    using System.Dynamic;
    using Org.BouncyCastle.Bcpg;

    public partial class frmELNEBEXMini : MetroForm {

        #region Functions

        private void textBoxMC_Leave(object sender, EventArgs e) {
            string LoadsReadySinceDate = String.Format("{0:yyyy-MM-01}", DateTime.Now.AddMonths(-6));
            // CLEAR runs before the membership check, so entering an unknown number still empties
            // the form.
            MCNumber = textBoxMC.Text.Trim();
            CLEAR();
            if (MCs.Contains(MCNumber) == false) return;
            // While MCStartUp is true, DeptComboBox_Changed skips its focus and 1.5 second checks,
            // so the calls below are not dropped.
            MCStartUp = true;
            comboBoxSelectDept.SelectedValueChanged += DeptComboBox_Changed;

            // Setting SelectedValue may already raise the change event; the direct call after it
            // makes sure the "Loads" view is built while MCStartUp is still set.
            comboBoxSelectDept.SelectedValue = "Loads";
            DeptComboBox_Changed(comboBoxSelectDept, null);

            sfDataGridDept.CellClick += OnSfDataGridCellClick;

            // Cleared again so that later department changes need the combo box focus or a radio
            // button.
            MCStartUp = false;
            // The upload runs on a pool task that is not awaited, so leaving the box returns at
            // once; MCNumber is read when the task starts.
            Task.Factory.StartNew(() => {
                Files.EnsureFileUpload(MCNumber, Dept.LOAD_DOCUMENTS);
            });
        }

        private void TextBoxAmountFormat_Leave(object sender, EventArgs e) {
            var textbox = (TextBox)sender;
            double amt;
            // Strips "$" and spaces before parsing; unparsable text becomes 0. For example
            // "$1234.5" becomes "$ 1,234.50", and "abc" becomes "$ 0.00".
            amt = double.TryParse(textbox.Text.Replace("$", "").Replace(" ", "") ?? "0", out double parsedValue) ? parsedValue : 0;
            // Parsing uses the current culture, which accepts group separators, so an already
            // formatted "$ 1,234.50" reformats to itself.
            textbox.Text = amt.ToString("$ #,##0.00");
        }

        #endregion




        #region Events

        #region RadioButtonChange
        /// <summary>
        /// Maps each radio button to the department value the combo box uses. If no button is
        /// checked, TryGetValue never runs and CheckedRadio keeps its previous value.
        /// </summary>
        private void radioButtonAdv_GroupCheckChanged(object sender, EventArgs e) {
            var radioAdv = new Dictionary<RadioButtonAdv, string>();
            radioAdv.Add(this.radioButtonAdv1, "Loads");
            radioAdv.Add(this.radioButtonAdv2, "Invoice");
            radioAdv.Add(this.radioButtonAdv3, "Factor");
            radioAdv.Add(this.radioButtonAdv4, "Bill");
            radioAdv.Add(this.radioButtonAdv5, "BOL");
            foreach (RadioButtonAdv radio in radioAdv.Keys) {
                if (radio.Checked) radioAdv.TryGetValue(radio, out CheckedRadio);
            }

            // A non-empty CheckedRadio lets DeptComboBox_Changed pass its focus check even though
            // the combo box is not focused.
            comboBoxSelectDept.SelectedValue = CheckedRadio;

        }
        private void DeptComboBox_Changed(object sender, EventArgs e) {
            // The handler goes on only when the user is in the combo box, during carrier startup,
            // or after a radio button set CheckedRadio.
            if (!comboBoxSelectDept.Focused && !MCStartUp && CheckedRadio == "") return;
            var n = DateTime.Now;
            // Drops a second change within 1500 ms of the last accepted one: after a run at
            // 12:00:00.000, a change at 12:00:01.200 is ignored and one at 12:00:01.600 runs.
            // Startup is exempt.
            if (n < DeptComboBox_ChangedDate.AddMilliseconds(1500) && !MCStartUp) return;
            DeptComboBox_ChangedDate = n;
            // Reset so that a later programmatic change without focus is ignored again.
            CheckedRadio = "";
            List<Button> invoiceDirectFactorButtons = new List<Button>() { buttonCreateDirectBill, buttonCreateFactoring, buttonCreateInvoices };
            // All three create buttons start disabled; only the matching "ready" department
            // re-enables its own button below.
            foreach (Button button in invoiceDirectFactorButtons) button.Enabled = false;
            string sql = "";
            string deptFilter = "None Selected Or Found";
            // First day of the month six months back. A run in month 8 gives the first of month 2
            // of the same year; a run in month 3 gives the first of month 9 of the previous year.
            string LoadsReadySinceDate = String.Format("{0:yyyy-MM-01}", n.AddMonths(-6));
            // Compared with the last stop's date and time joined into one DATETIME, so only loads
            // whose final stop has already passed count as ready.
            string CurrentTime = String.Format("{0:yyyy-MM-dd HH:mm:ss}", n);
            string selectLoadFields = "LoadID,LoadDate,LoadNumber,LoadInvoiceDate,LoadInvoiceNumber,LoadFactoredDate,DirectBillingDate,LoadBroker,LoadDriver1,LoadTruck,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadInvoiceAmount,LoadFactoredAmount,DirectBillingAmount";
            string loadThisCo = MCNumber;
            // Ready to invoice means BOL and rate confirmation are present, there is no invoice
            // number yet, and the load is neither marked doNotInvoice nor cancelled.
            var sqlReadyToInvoice      = "SELECT " + selectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = @MC AND LoadDate >= '" + LoadsReadySinceDate + "' AND CONVERT(CONCAT_WS(' ',CONVERT(DATE(LoadLastStopDate), CHAR),CONVERT(TIME(LoadLastStopTime), CHAR)) , DATETIME) < '" + CurrentTime + "' AND BOL IS NOT NULL AND RateConfirmation IS NOT NULL AND LoadInvoiceNumber IS NULL AND doNotInvoice IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC,LoadTime DESC";
            // Factor and direct bill both need an invoice number and are split by doNotFactor, so
            // no load appears in both lists.
            var sqlReadyToFactor       = "SELECT " + selectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = @MC AND LoadDate >= '" + LoadsReadySinceDate + "' AND CONVERT(CONCAT_WS(' ',CONVERT(DATE(LoadLastStopDate), CHAR),CONVERT(TIME(LoadLastStopTime), CHAR)) , DATETIME) < '" + CurrentTime + "' AND BOL IS NOT NULL AND RateConfirmation IS NOT NULL AND LoadInvoiceNumber IS NOT NULL AND doNotFactor IS NULL AND LoadFactoredDate IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC,LoadTime DESC";
            // Direct bill takes invoiced loads that have doNotFactor set and no DirectBillingDate
            // yet.
            var sqlReadyToDirectBill   = "SELECT " + selectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = @MC AND LoadDate >= '" + LoadsReadySinceDate + "' AND CONVERT(CONCAT_WS(' ',CONVERT(DATE(LoadLastStopDate), CHAR),CONVERT(TIME(LoadLastStopTime), CHAR)) , DATETIME) < '" + CurrentTime + "' AND BOL IS NOT NULL AND RateConfirmation IS NOT NULL AND LoadInvoiceNumber IS NOT NULL AND doNotFactor IS NOT NULL AND DirectBillingDate IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC,LoadTime DESC";

            var deptComboBox = sender as ComboBox;
            // A null selection becomes "", which matches no case and leaves sql empty, so the grid
            // is cleared below.
            string cbox = deptComboBox.SelectedValue?.ToString() ?? "";
            switch (cbox) {
                case "Loads":
                    sql = "SELECT " + selectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = @MC AND LoadDate >= '" + LoadsReadySinceDate + "' ORDER BY LoadDate DESC,LoadTime DESC";
                    deptFilter = "Loads - All";
                    break;
                case "BOL":
                    // Missing BOL lists only loads whose last stop has passed and that are not
                    // cancelled.
                    sql = "SELECT " + selectLoadFields + " FROM tblLoads1 WHERE LoadThisCo = @MC AND LoadDate >= '" + LoadsReadySinceDate + "' AND CONVERT(CONCAT_WS(' ',CONVERT(DATE(LoadLastStopDate), CHAR),CONVERT(TIME(LoadLastStopTime), CHAR)) , DATETIME) < '" + CurrentTime + "' AND BOL IS NULL AND Cancelled IS NULL ORDER BY LoadDate DESC,LoadTime DESC";
                    deptFilter = "Missing BOL";
                    break;
                case "Invoice":
                    sql = sqlReadyToInvoice;
                    deptFilter = "Ready To Invoice";
                    buttonCreateInvoices.Enabled = true;
                    
                    break;
                case "Factor":
                    sql = sqlReadyToFactor;
                    deptFilter = "Ready To Factor";
                    buttonCreateFactoring.Enabled = true;
                    break;
                case "Bill":
                    sql = sqlReadyToDirectBill;
                    deptFilter = "Ready To Direct Bill";
                    buttonCreateDirectBill.Enabled = true;
                    break;
            }
            

            if (sql != "") {
                // The MC value is passed as a query parameter. Each returned row is read by column
                // name through its string indexer below.
                var loads = DapperAccess.getDataSimpleMySQL<LoadELNEBEXLight, dynamic>(sql, new { MC = loadThisCo });
                sfDataGridDept.DataSource = loads;
                SetupSFCellGridLoads();
                if (deptFilter == "Ready To Invoice") {        
                    // The caption shows the total and the count, e.g. loads of 1000 and 2500.5
                    // give "Create Invoices\n$ 3,500.50 (2)".
                    buttonCreateInvoices.Text = string.Format("Create Invoices\n{0:$ #,##0.00} ({1})",
                        loads.Sum(a => Convert.ToDouble(a["LoadAmount"].ToString())), loads.Count);
                }
                if (deptFilter == "Ready To Factor") {
                    buttonCreateFactoring.Text = string.Format("Create Factoring\n{0:$ #,##0.00} ({1})",
                        loads.Sum(a => Convert.ToDouble(a["LoadAmount"].ToString())), loads.Count);
                }

                if (deptFilter == "Ready To Direct Bill") {
                    buttonCreateDirectBill.Text = string.Format("Create Direct Bill\n{0:$ #,##0.00} ({1})",
                        loads.Sum(a => Convert.ToDouble(a["LoadAmount"].ToString())), loads.Count);
                }
                labelDept.Text = deptFilter + string.Format("    Since {0:MM/dd/yyyy} - Total Load Amount: {1:$ #,##0.00}  Load Count: {2}", DateTime.Parse(LoadsReadySinceDate), loads.Sum(a => Convert.ToDouble(a["LoadAmount"].ToString())), loads?.Count ?? 0);
                gradientLabelDept.Text = labelDept.Text;
                gradientLabelDept.Visible = true;
                // In the all-loads view the three button captions show ready totals that are
                // computed by separate queries on a background worker.
                if (deptFilter == "Loads - All") {
                    DataTable readyToInvoice = new DataTable();
                    DataTable readyToFactor = new DataTable();
                    DataTable readyToDirectBill = new DataTable();
                    // Captions show zero until the worker finishes; if the worker fails, they stay
                    // at zero.
                    buttonCreateInvoices.Text = string.Format("Create Invoices\n{0:$ #,##0.00} ({1})", 0, 0);
                    buttonCreateFactoring.Text = string.Format("Create Factoring\n{0:$ #,##0.00} ({1})", 0, 0);
                    buttonCreateDirectBill.Text = string.Format("Create Direct Bill\n{0:$ #,##0.00} ({1})", 0, 0);
                    // DBNull amounts count as 0 in the button totals.
                    Func<DataTable, double> sumLoadAmount = table => table.Rows.Cast<DataRow>().Sum(row => row["LoadAmount"] == DBNull.Value ? 0 : Convert.ToDouble(row["LoadAmount"]));
                    BackgroundWorker readyTotalsWorker = new BackgroundWorker();
                    readyTotalsWorker.DoWork += (workSender, workArgs) => {
                        // One connection serves all three fills; each Fill opens and closes a
                        // closed connection by itself.
                        using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString)) {
                            using (var adapter = new MySqlDataAdapter(sqlReadyToInvoice, conn)) {
                                adapter.SelectCommand.Parameters.AddWithValue("@MC", loadThisCo);
                                adapter.Fill(readyToInvoice);
                            }
                            using (var adapter = new MySqlDataAdapter(sqlReadyToFactor, conn)) {
                                adapter.SelectCommand.Parameters.AddWithValue("@MC", loadThisCo);
                                adapter.Fill(readyToFactor);
                            }
                            using (var adapter = new MySqlDataAdapter(sqlReadyToDirectBill, conn)) {
                                adapter.SelectCommand.Parameters.AddWithValue("@MC", loadThisCo);
                                adapter.Fill(readyToDirectBill);
                            }
                        }
                    };
                    // The completion handler runs on the UI thread, which created the worker, so
                    // it can set the button text.
                    readyTotalsWorker.RunWorkerCompleted += (workSender, workArgs) => {
                        if (workArgs.Error != null) return;
                        buttonCreateInvoices.Text = string.Format("Create Invoices\n{0:$ #,##0.00} ({1})", sumLoadAmount(readyToInvoice), readyToInvoice.Rows.Count);
                        buttonCreateFactoring.Text = string.Format("Create Factoring\n{0:$ #,##0.00} ({1})", sumLoadAmount(readyToFactor), readyToFactor.Rows.Count);
                        buttonCreateDirectBill.Text = string.Format("Create Direct Bill\n{0:$ #,##0.00} ({1})", sumLoadAmount(readyToDirectBill), readyToDirectBill.Rows.Count);
                    };
                    readyTotalsWorker.RunWorkerAsync();
                    // Pumps window messages until the worker is done, so the method does not
                    // return before the posted completion has run.
                    while (readyTotalsWorker.IsBusy) {
                        Application.DoEvents();
                    }
                }
            } else {sfDataGridDept.DataSource = null;}
            // The cast yields null when the grid has no source, and the total and count then fall
            // back to 0.
            var dataSource = (sfDataGridDept.DataSource as List<LoadELNEBEXLight>);
            // Rebuilt after every path so the label always contains "Total Load Amount:", which
            // OnSfDataGridFilterChanged cuts at.
            labelDept.Text = deptFilter + string.Format("    Since {0:MM/dd/yyyy} - Total Load Amount: {1:$ #,##0.00}  Load Count: {2}", DateTime.Parse(LoadsReadySinceDate), dataSource?.Sum(aa => Convert.ToDouble(aa["LoadAmount"].ToString())) ?? 0, dataSource?.Count ?? 0);
            gradientLabelDept.Text = labelDept.Text;
            gradientLabelDept.Visible = true;
        }
        private void ChildDataGrid_QueryRowStyle(object sender, QueryRowStyleEventArgs e) {
            // Only data rows are striped: even indexes get the light grey, odd indexes the input
            // background. Header and other rows keep their style.
            if (e.RowType == RowType.DefaultRow) {
                if (e.RowIndex % 2 == 0) {
                    e.Style.BackColor = appColors.lightLightGrayText;
                } else
                    e.Style.BackColor = appColors.inputs_BackColor;
            }
        }
        /// <summary>
        /// Selects row of selected load to view Documents
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSfDataGridCellClick(object sender, CellClickEventArgs e) {
            // Ignores clicks while loads are being changed or when the grid does not have focus.
            if (CurrentlyChangingLoads || !sfDataGridDept.ContainsFocus) return;
            var n = DateTime.Now;
            // The same 1.5 second limit as the department change, using its own timestamp.
            if (n < OnSfDataGridCellClickDate.AddMilliseconds(1500)) return;
            OnSfDataGridCellClickDate = n;
            // Reads the LoadNumber column of the clicked row through the grid helper.
            var loadNumber = sfDataGridHelper.GetCellValue(((SfDataGrid)sender), e, "LoadNumber");
            textBoxLoad.Text = loadNumber.ToString();
            textBoxInvoice.Text = "";
            if (loadNumber != "") {
                // Reuses the load box's leave handler, so the load is fetched just as if the
                // number had been typed.
                GetLoad_Leave(textBoxLoad, null);
            }
            sfDataGridDept.Enabled = true;
            // The count is the number of records left in the grid view after filtering.
            gradientLabel3.Text = string.Format("Make Changes To Selected Loads Above  -  ({0} Selected)", sfDataGridDept.View.Records.Count());
        }

        private void OnSfDataGridFilterChanged(object sender, FilterChangedEventArgs e) {
            // Updated before the guards, so the count changes even when the totals below are
            // skipped.
            gradientLabel3.Text = string.Format("Make Changes To Selected Loads Above  -  ({0} Selected)", sfDataGridDept.View.Records.Count());
            if (CurrentlyChangingLoads) return;
            if (!sfDataGridDept.Focused) return;
            // Totals are recalculated only for sfDataGridDept inside gradientPanelExtDept.
            if (gradientPanelExtDept.Controls.OfType<SfDataGrid>().Contains(sender) && (SfDataGrid)sender == sfDataGridDept) {
                var listamt = sfDataGridDept.View.Records.Select(SelectedLoad => sfDataGridDept.View.GetPropertyAccessProvider().GetValue(SelectedLoad.Data, "LoadAmount").ToString()).ToList();
                // Keeps the label text up to "Total Load Amount:" and needs that phrase to be
                // present, as DeptComboBox_Changed writes it.
                labelDept.Text = labelDept.Text.Substring(0, labelDept.Text.IndexOf("Total Load Amount:")) + "Total Load Amount: ";
                // E.g. a filter leaving loads of 1200 and 800 gives "$ 2,000.00  Load Count: 2".
                labelDept.Text += string.Format("{0:$ #,##0.00}  Load Count: {1}", listamt.AsEnumerable().Sum(aa => Convert.ToDouble(aa)), listamt?.Count ?? 0);
                gradientLabelDept.Text = labelDept.Text;
                // Matches the gradient label's size to labelDept so the copied text fits.
                gradientLabelDept.Size = labelDept.Size;
            }
        }

        private void LoadDocument_Changing(object sender, EventArgs e) {
            if (CurrentlyChangingLoads) return;
            var combo = (ComboBox)sender;
            if (combo == comboBoxDocuments) {
                string doc_name = combo.SelectedValue?.ToString();
                if (MiniLoad?.Docs != null) {
                    // Takes the first document of the current load whose name matches the
                    // selection.
                    Doc_ELNEBEX miniLoadSelectedDoc = MiniLoad.Docs.Where(dd => dd.Doc_Name == doc_name).FirstOrDefault();
                    if (miniLoadSelectedDoc != null) {
                        // The local path is pre_doc_Destination followed by MC, department and
                        // document name, separated by "/".
                        Files.file_info file = new Files.file_info() {
                            doc_Name = miniLoadSelectedDoc.Doc_Name,
                            doc_MC = miniLoadSelectedDoc.Doc_MC,
                            LoadNumber = miniLoadSelectedDoc.LoadNumber,
                            OtherIDNumber = miniLoadSelectedDoc.OtherIDNumber,
                            doc_Dept = miniLoadSelectedDoc.Doc_Dept,
                            full_path_destination = Helper.pre_doc_Destination + MCNumber + "/" + miniLoadSelectedDoc.Doc_Dept + "/" + miniLoadSelectedDoc.Doc_Name,
                        };
                        Files.downloadFiles(file, Files.carrierFileServer);
                        // The viewer is shown only if the file exists after the download;
                        // otherwise the display is left unchanged.
                        if (File.Exists(file.full_path_destination)) {
                            pdfViewerControl1.Load(file.full_path_destination);
                            // The panel takes the tab control's height and is brought to the front
                            // so it covers the tabs.
                            gradientPanelExtDocDisplay.Height = tabControlAdv1.Height;
                            gradientPanelExtDocDisplay.Visible = true;
                            gradientPanelExtDocDisplay.BringToFront();
                        }
                    }
                }
            }
        }
        private void openInvoicer(string dept) {
            // The form is dimmed while the invoicer is created and shown, then restored.
            Opacity = 0.7;
            // The mode is set on the frmInvoices class before the new form is created, so that
            // instance can read it.
            frmInvoices.InvoiceOrFactorOrDirectBill = dept;
            Control invoicer = new frmInvoices();
            // Show is modeless, so this form stays usable; the new form's handle is kept in
            // invoiceHandle.
            invoicer.Show();
            invoiceHandle = invoicer.Handle; Opacity = 1;
        }

        #endregion
        #endregion
        private void buttonCreateInvoices_Click(object sender, EventArgs e) {
            openInvoicer("Invoice");
        }

        private void buttonCreateFactoring_Click(object sender, EventArgs e) {
            openInvoicer("Factor");
        }

        private void buttonCreateDirectBill_Click(object sender, EventArgs e) {
            // The mode string here is "Direct Bill", not the combo value "Bill".
            openInvoicer("Direct Bill");
        }

        private void GetInvoices(String _MC, List<string> LoadIDs) {
            List<invoices> invoiceRows = new List<invoices>();
            List<invoices.load_docs> load_Docs = new List<invoices.load_docs>();
            // Reads the billing fields of the given loads. The broker invoice address falls back
            // to the first tblBrokers match on the broker name, and the last delivery falls back
            // to the highest-numbered non-null stop when LoadLastDelivery is 4 characters or
            // shorter.
            string invoices_sql = "SELECT " +
                                      "LoadID," +
                                      "LoadDate," +
                                      "LoadNumber," +
                                      "LoadInvoiceNumber," +
                                      "LoadInvoiceDate," +
                                      "LoadInvoiceAmount," +
                                      "LoadBroker," +
                                      "CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress," +
                                      "LoadFactoringStatementAddress," +
                                      "LoadFactoringCompany," +
                                      "LoadAmount," +
                                      "LoadLumper," +
                                      "LoadDetention," +
                                      "LoadTONU," +
                                      "LoadOther1," +
                                      "LoadOtherTitle1," +
                                      "LoadDriver1," +
                                      "LoadTruck," +
                                      "LoadTrailer," +
                                      "doNotFactor," +
                                      "doNotInvoice," +
                                      "Stop1," +
                                      "CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery," +
                                      "LoadBrokerInvoiceEmail," +
                                      "Cancelled," +
                                      "LoadInvoiceAddress," +
                                      "LoadFactoredDate," +
                                      "LoadFactoredAmount," +
                                      "LoadFactoredAmountReceipt," +
                                      "LoadFactoredAmountReceiptDate," +
                                      "LoadBrokerAmountReceipt," +
                                      "LoadBrokerAmountReceiptDate," +
                                      "LoadFactoredAmountFee," +
                                      "LoadReserveAmountReceipt," +
                                      "LoadReserveAmountReceiptDate," +
                                      "DirectBillingAmount," +
                                      "DirectBillingDate," +
                                      "DirectBillingStatementAddress," +
                                      "LoadThisCo," +
                                      "LoadBrokerPaidLumper" +
                                  " FROM tblLoads1 WHERE LoadID IN @LoadIDs";

            // Limits documents to the carrier's department "1001" documents that belong to the
            // loads with the given IDs.
            string load_docs_sql = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @MC AND LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadID IN @LoadIDs) AND Doc_Dept = '1001'";
            using (IDbConnection conn = new MySqlConnection(Helper.ConnectionString)) {
                try {
                    // Opened explicitly so that both queries share one open connection.
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    // Dapper expands IN @LoadIDs into one parameter per list item.
                    invoiceRows = conn.Query<invoices>(invoices_sql, new { LoadIDs }, null, true, null, CommandType.Text).ToList();
                    load_Docs = conn.Query<invoices.load_docs>(load_docs_sql, new { MC = _MC, LoadIDs }, null, true, null, CommandType.Text).ToList();
                } catch(Exception ex) {
                    return;
                }
            }

        }
    }
   
}
