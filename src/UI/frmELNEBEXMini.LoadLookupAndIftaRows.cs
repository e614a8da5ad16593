/*
 * Fetches a load on a BackgroundWorker and shows it on the form. Bw_DoWork reads the MC, load and
 * invoice boxes through Invoke, because a worker thread must not touch controls, and passes
 * GetLoad's result on. Bw_RunWorkerCompleted hands that load to Load_Loaded with an empty stop
 * list, so the stops are rebuilt from the load's own Stop1 to Stop12 fields. Documents always come
 * from MiniLoad, not from the fetched package. The other helpers format the loads grid, upload a
 * document and build IFTA rows, all reading the load number from the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.files_ftp;
using Syncfusion.Windows.Forms;
using Load = ELNEBEX.BusinessLogic.Load;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {
        /// <summary>
        /// Looks the load up off the UI thread. The invoice number is the key only when it was
        /// changed from the one of the load on screen; otherwise the load number is.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            var (mc, loadNumber, invoiceNumber) = ((string, string, string))Invoke(new Func<(string, string, string)>(() => (textBoxMC.Text.Trim(), textBoxLoad.Text.Trim(), textBoxInvoice.Text.Trim())));
            // A null MiniLoad compares against "", so any typed invoice counts as changed. A blank
            // box, or the invoice of the load already shown, sends "" to GetLoad.
            bool byInvoice = !string.IsNullOrWhiteSpace(invoiceNumber) && invoiceNumber != (MiniLoad?.Load?.LoadInvoiceNumber ?? "");
            e.Result = GetLoad(mc, loadNumber, byInvoice ? invoiceNumber : "");
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error, or a result that is not a selectedLoadPackage, falls back to MiniLoad. If
            // that is also null, a blank Load is shown and the form stays cleared.
            var package = (e.Error == null ? e.Result as Form1.selectedLoadPackage : null) ?? MiniLoad;
            Load_Loaded(package?.Load ?? new Load(), new List<Load.Stop>());
        }

        /// <summary>
        /// Shows a load: its people, equipment, amounts, stops (from the load's stop fields when
        /// none are given) and documents. A load without a number leaves the form cleared.
        /// </summary>
        private void Load_Loaded(Load ld, List<Load.Stop> stops)
        {
            // The typed number is read before CLEAR() runs so that it can be put back when no load
            // is found.
            string typedLoadNumber = textBoxLoad.Text;
            CLEAR();
            bool found = !string.IsNullOrWhiteSpace(ld?.LoadNumber);
            textBoxLoad.Text = found ? ld.LoadNumber : typedLoadNumber;
            if (!found) return;

            textBoxDispatcher.Text = ld.LoadDispatcher;
            textBoxBroker.Text = ld.LoadBroker;
            textBoxBrokerAddress.Text = ld.LoadBrokerInvoiceAddress;
            textBoxDriver1.Text = ld.LoadDriver1;
            textBoxDriver2.Text = ld.LoadDriver2;
            textBoxTruck.Text = ld.LoadTruck;
            textBoxTrailer.Text = ld.LoadTrailer;
            // Text that does not parse shows as "$ 0.00". For example, "1250.5" shows as "$
            // 1,250.50".
            Func<string, string> money = amount => (double.TryParse(amount, out double value) ? value : 0).ToString("$ #,##0.00");
            textBoxAmount.Text = money(ld.LoadAmount);
            textBoxLumper.Text = money(ld.LoadLumper);
            textBoxDetention.Text = money(ld.LoadDetention);
            textBoxTONU.Text = money(ld.LoadTONU);
            textBoxInvoice.Text = ld.LoadInvoiceNumber ?? "";
            comboBox1.Text = ld.LoadBrokerEmail;
            comboBox2.Text = ld.LoadBrokerInvoiceEmail;
            comboBox3.Text = ld.LoadBrokerPhone;

            // Only slots with a non-blank StopN field become stops, so a gap keeps its slot
            // number. With Stop1 and Stop3 set, the stops are numbered 1 and 3.
            if (stops == null || stops.Count < 1)
                stops = Enumerable.Range(1, 12).Where(i => !string.IsNullOrWhiteSpace(ld[$"Stop{i}"]?.ToString())).Select(i => new Load.Stop
                {
                    Stop_Number = i.ToString(),
                    Stop_Address = ld[$"Stop{i}"]?.ToString(),
                    Stop_Date = ld[$"Stop{i}_Date"]?.ToString(),
                    Stop_Time = ld[$"Stop{i}_Time"]?.ToString(),
                    Time_Zone = ld[$"Stop{i}_TimeZone"]?.ToString(),
                    LatLon = ld[$"Stop{i}_LatLon"]?.ToString(),
                    Load_Number = ld.LoadNumber,
                    MC_Number = ld.LoadThisCo
                }).ToList();
            sfDataGridStops.DataSource = stops;
            var visibleColumns = new List<string>() { "Stop_Number", "Stop_Address", "Stop_Date", "Stop_Time", "Time_Zone" };
            var visibleColumnsHeadings = new List<string>() { "", "Address", "Date", "Time", "Time Zone" };
            foreach (var column in sfDataGridStops.Columns)
            {
                // Columns not in the list are hidden. A visible column takes its heading from the
                // same index in the headings list, so both lists must stay in step.
                column.Visible = visibleColumns.Contains(column.MappingName);
                if (column.Visible) column.HeaderText = visibleColumnsHeadings[visibleColumns.IndexOf(column.MappingName)];
            }

            var docs = MiniLoad?.Docs ?? new List<Doc_ELNEBEX>();
            comboBoxDocuments.DisplayMember = "Doc_Title";
            comboBoxDocuments.ValueMember = "Doc_Name";
            comboBoxDocuments.DataSource = docs;
            // One document gives "1 Document Found - Select To View", and three give "3 Documents
            // Found - Select To View".
            comboBoxDocuments.Text = docs.Count == 0 ? "No Documents Found" : $"{docs.Count} Document" + (docs.Count == 1 ? "" : "s") + " Found - Select To View";
            comboBoxDocuments.Enabled = docs.Count != 0;
        }

        /// <summary>
        /// Formats the loads grid after it is bound: money as currency, dates as dates, no id.
        /// </summary>
        private void SetupSFCellGridLoads()
        {
            foreach (var column in sfDataGridDept.Columns)
            {
                // LoadID is tested first. Names ending in "Amount", plus the lumper, detention and
                // TONU columns, show as currency, and names ending in "Date" show as
                // month/day/year.
                if (column.MappingName == "LoadID") column.Visible = false;
                else if (column.MappingName.EndsWith("Amount") || column.MappingName == "LoadLumper" || column.MappingName == "LoadDetention" || column.MappingName == "LoadTONU") column.Format = "C2";
                else if (column.MappingName.EndsWith("Date")) column.Format = "MM/dd/yyyy";
            }
        }

        /// <summary>
        /// Files the rate confirmation or BOL of the load being saved under its load number.
        /// </summary>
        private void SaveLoadDocument(string docTitle, string sourcePath)
        {
            string loadNumber = textBoxLoad.Text.Trim();
            // The tick count at the front of the file name gives two uploads with the same title
            // for one load different names.
            new uploadFiles(sourcePath, loadNumber, null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), $"{DateTime.Now.Ticks}-{loadNumber}-{docTitle}.pdf", docTitle, Dept.LOAD_DOCUMENTS);
        }

        /// <summary>
        /// One tblIFTA row from a state's miles (kv1) and state (kv2) of the route report.
        /// </summary>
        private BusinessLogic.classes.IFTA ToIftaRow(kw<string, string> stateMiles)
        {
            // Toll and non-toll miles are fixed at "0", and the state's whole figure goes to
            // Miles_Total. The key joins MC, load and state, so a load yields one key per state.
            string loadNumber = textBoxLoad.Text.Trim();
            return new BusinessLogic.classes.IFTA
            {
                MC_Number = MCNumber,
                LoadNumber = loadNumber,
                State = stateMiles.kv2,
                Miles_NonToll = "0",
                Miles_Toll = "0",
                Miles_Total = stateMiles.kv1,
                submittedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ifta_Key = $"{MCNumber}_{loadNumber}_{stateMiles.kv2}"
            };
        }
    }
}
