/*
 * Turns chosen PDF documents into load records and document-to-load matches, and shows them in the
 * form's grids. processNewRateCons picks its file list, parses the files on a background task,
 * cleans up each load and binds the loads to two grids, then calls match_loads_to_bol_pod and
 * update_load_numbers. processNewBOLs picks files in the same way and binds the document and title
 * results from get_load_files. SAVE_BOLS uploads the matched rows from Last_BOLs or the shared
 * document grid. Helper.newRateConFilesToProcess and Helper.downloadedEmailDocuments are shared
 * inputs that each rate-con run empties when it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Syncfusion.Data;
using System.Threading;
using ELNEBEX.BusinessLogic.read_documents;
using SplitContainer = System.Windows.Forms.SplitContainer;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using ELNEBEX.BusinessLogic.emails;
using DataTable = System.Data.DataTable;
using System.Xml.Linq;
using Syncfusion.WinForms.DataGrid.Events;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using System.Data.SqlTypes;
using Syncfusion.WinForms.DataGrid;
using ELNEBEX.BusinessLogic.files_ftp;
using XContainer = System.Xml.Linq.XContainer;
using XDocument = System.Xml.Linq.XDocument;
using XElement = System.Xml.Linq.XElement;
using Dapper;
using HtmlAgilityPack;
using iTextSharp.text.pdf;
using iTextSharp.text;
using IO = System.IO;
using static Azure.Core.HttpHeader;
using Cell = System.ValueTuple<string, string>;
using Syncfusion.WinForms.DataGrid.Enums;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// RateCon changes only the wording of the prompt. IgnoreEmailAttachments skips the
        /// email-list prompt. A non-empty RateConsToProcess overrides every other source of files.
        /// </summary>
        private async System.Threading.Tasks.Task processNewRateCons(string RateCon = "Yes", bool IgnoreEmailAttachments = false, List<string> RateConsToProcess = null)
        {
            if (!this.groupBoxLoadInfo.Visible)
            {
                this.groupBoxLoadInfo.Visible = true;
            }

            Load_Info_Colors();

            rate_con_counter = 0;


            string database_directory = IO.Path.Combine(@"C:/ManageEmailDocs", Helper.carrier.Item1, @"Database/RateConData");

            try
            {
                // Both shared lists are read into locals before they are reset below, and an empty
                // list becomes null so that later checks treat empty and null alike.
                var newRateConListToUse = (Helper.newRateConFilesToProcess != null && Helper.newRateConFilesToProcess.Count > 0) ? Helper.newRateConFilesToProcess : null;
                var newRateConListFileInfo = (Helper.downloadedEmailDocuments != null && Helper.downloadedEmailDocuments.Count > 0) ? Helper.downloadedEmailDocuments : null;



                // Only a Yes answer replaces the list. No and Cancel both go on with the list
                // already chosen, so Cancel does not stop the run.
                if (!IgnoreEmailAttachments && Email_Attachments != null && Email_Attachments.Count > 0)
                {
                    DialogResult diaDRes = MessageBox.Show($"Click 'Yes' to use the downloaded {(RateCon == "Yes" ? "Rate Con" : "BOL")} List", "USE EMAIL LIST", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (diaDRes == DialogResult.Yes)
                    {
                        if (sfDataGridDriverDocs.View?.Records != null)
                        {
                            // Checked rows win. With 5 rows and 2 checked, the 2 checked paths are
                            // used; with none checked, all 5 paths are used.
                            var toUse = sfDataGridDriverDocs.View.Records.Select(_cell => new { _rec = _cell, _dataInfo = ((_cell.Data as EmailData.EmailAttachments))}).Where(a => a._dataInfo.Select).Select(a => a._dataInfo.EmailAttachPath).ToList();
                            var selectedToUse = sfDataGridDriverDocs.View.Records.Select(cell => new { rec = cell, dataInfo = (cell.Data as EmailData.EmailAttachments)}).Select(a => a.dataInfo.EmailAttachPath).ToList();
                            newRateConListToUse = (toUse.Count > 0) ? toUse : selectedToUse;
                        }
                    }
                }


                // The shared lists are emptied before parsing starts, while the locals above still
                // hold the earlier contents.
                Helper.newRateConFilesToProcess = new List<string>();
                Helper.downloadedEmailDocuments = new List<readEmailFromOutlook.files_downloaded>();


                // An explicit list replaces whatever came from the helper or the email grid, and
                // the status text reports its count.
                if(RateConsToProcess != null && RateConsToProcess.Count > 0)
                {
                    newRateConListToUse = RateConsToProcess;
                    rateConProcessingText = $"Started Processing {newRateConListToUse.Count} Rate Cons.\nPlease wait...";
                }
                else
                {
                    rateConProcessingText = "";
                }


                // The dialog appears only when both the name list and the downloaded-file list are
                // empty. If only the file list has entries, parsing goes on with a null name list.
                if (newRateConListToUse == null || newRateConListToUse.Count == 0)
                {
                    if ((newRateConListFileInfo == null || newRateConListFileInfo.Count == 0))
                    {
                        using (OpenFileDialog ofd = new OpenFileDialog { Filter = "PDF Documents (*.pdf)|*.pdf", Multiselect = true, Title = "Load Documents To Enter" })
                        {
                            if (ofd.ShowDialog() != DialogResult.OK)
                            {
                                MessageBox.Show("No files were selected.", "FILE SELECTION");
                                // Returning here still runs the finally block, so the shared lists
                                // are emptied even when nothing is picked.
                                return;
                            }
                            else
                            {
                                newRateConListToUse = ofd.FileNames.ToList();
                            }


                        }
                    }
                }


                // Let UI Update
                BackgroundWorker workerRC0 = new BackgroundWorker();
                // The worker sleeps 100 ms on a pool thread while the loop below pumps window
                // messages, which lets the group box and colours repaint before the long parse
                // begins.
                workerRC0.DoWork += (s, ee) =>
                {
                    Thread.Sleep(100);
                };
                workerRC0.RunWorkerCompleted += (s, ee) =>
                {
                };
                workerRC0.RunWorkerAsync();

                while (workerRC0.IsBusy)
                {
                    Application.DoEvents();
                }


                // The parse runs on the thread pool. The await resumes on the UI thread, so the
                // grid bindings that follow run on the thread that owns the controls.
                List<ELNEBEX.BusinessLogic.read_documents.rate_con_read> newRateConsProcessed = await Task.Run(() =>
                {
                    return ELNEBEX.BusinessLogic.read_documents.newRateCon.getRateConsProcessed(newRateConListToUse, newRateConListFileInfo, Email_Attachments);
                });

                rate_cons = newRateConsProcessed;
                List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read> dataSource_loadInfo = new List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_just_read>();
                int loadRCounter = 0;


                foreach (ELNEBEX.BusinessLogic.read_documents.rate_con_read rcRead in rate_cons)
                {
                    // The counter also counts null entries, so placeholders follow position in the
                    // list: a blank load number in the third result becomes NOT_FOUND_3.
                    loadRCounter += 1;
                    string load_not_found = $"NOT_FOUND_{loadRCounter}";
                    

                    if (rcRead?.load == null)
                    {
                        continue;
                    }

                    if (String.IsNullOrWhiteSpace(rcRead.load.load_number))
                    {
                        rcRead.load.load_number = load_not_found;
                    }

                    // A negative amount is clamped to zero; zero and positive amounts stay as they
                    // are.
                    if (rcRead.load.load_amount < 0)
                    {
                        rcRead.load.load_amount = 0;
                    }

                    List<ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop> stops = new List<newRateCon.load_stop>();

                    if(rcRead?.stops != null)
                    {
                        stops = rcRead.stops;
                    }

                    // Every load ends up with at least two stops. One stop with an address is kept
                    // and a blank stop 2 is added. No stops, or a first stop without an address,
                    // gives blank stops 1 and 2. load_stops is set only in this branch.
                    if(stops.Count < 2)
                    {
                        ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop load_StopO = stops.FirstOrDefault();
                        ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop load_StopD = new newRateCon.load_stop { StopNumber = 2, Address = "", Date = "", Time = "" };

                        if(load_StopO != null && !String.IsNullOrWhiteSpace(load_StopO.Address))
                        {
                            stops = new List<newRateCon.load_stop>() { load_StopO, load_StopD };
                        }
                        else
                        {
                            load_StopO = new newRateCon.load_stop { StopNumber = 1, Address = "", Date = "", Time = "" };
                            stops = new List<newRateCon.load_stop>() { load_StopO, load_StopD };
                        }

                        rcRead.load.load_stops = stops;
                        rcRead.stops = stops;

                    }

                    string broker = "";

                    // Removes one or more underscores followed by 18 digits, so a name with an
                    // 18-digit suffix after an underscore loses that suffix before lookup.
                    string brokerExt = Regex.Replace(rcRead.load.load_broker, @"(_|_)+[0-9]{18}", "");

                    // The match is an exact, case-sensitive compare on BrName. With no match,
                    // load_broker keeps its original value, suffix included, and broker_address is
                    // left unchanged.
                    DataRow matchingBroker = Helper.master_Brokers.AsEnumerable().Where(a => a["BrName"].ToString() == brokerExt).FirstOrDefault();

                    if (matchingBroker != null)
                    {
                        broker = matchingBroker["BrName"].ToString();
                        rcRead.broker_address = matchingBroker["BrokerLineAddressInvoice"].ToString();
                        rcRead.load.load_broker = broker;
                    }
                }

                // Results that are null or have no load are left out of the grids.
                dataSource_loadInfo = rate_cons.Where(d => d != null && d.load != null).Select(d => d.load).ToList();

                dgvLoadsData2.DataSource = dataSource_loadInfo;
                this.sfDataGridLoadDocuments.DataSource = dataSource_loadInfo;

                rateConProcessingText = "";

                // Results that were not bound count as failures. For example, 10 results with 8
                // loads gives 2.
                int processFailCount = newRateConsProcessed.Count - dataSource_loadInfo.Count;
                
                // The processed figure is rate_con_counter, reset to zero at the start, minus the
                // failures. The second line appears only when some files failed and uses "file"
                // for exactly one.
                this.label53.Text = $"Processed {rate_con_counter-processFailCount} of {load_docs_selected} Rate Confirmations...\n{((processFailCount > 0) ? $"{processFailCount} file{(processFailCount == 1 ? "" : "s")} not processed" : "")}";
                this.label53.Text += time_span_rate_con;


                // Matching runs only after the new loads are bound, and load numbers are updated
                // after that.
                match_loads_to_bol_pod();
                update_load_numbers();
            }
            catch
            {
                // Any exception ends the run here with no message shown, and the grids may stay
                // unbound; the finally block still empties the shared lists.
                return;
            }
            finally
            {
                Helper.newRateConFilesToProcess = new List<string>();
                Helper.downloadedEmailDocuments = new List<readEmailFromOutlook.files_downloaded>();
            }
        }


        private void processNewBOLs(List<string> loadDocs = null, bool IgnoreEmailAttachments = false)
        {
            // Helper.master_Loads is passed as the table of known loads that documents are matched
            // against.
            DataTable bol_table = Helper.master_Loads;
            List<ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title> dataSource_loadPODInfo = new List<ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title>();


            // Same prompt and the same rule for checked rows as for rate cons. When no prompt
            // appears or the answer is not Yes, loadDocs goes to get_load_files exactly as it was
            // passed, null included.
            if (!IgnoreEmailAttachments && Email_Attachments != null && Email_Attachments.Count > 0)
            {
                DialogResult diaDRes = MessageBox.Show($"Click 'Yes' to use the downloaded BOL List", "USE EMAIL LIST", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (diaDRes == DialogResult.Yes)
                {
                    var toUse = sfDataGridDriverDocs.View.Records.Select(_cell => new { _rec = _cell, _dataInfo = ((_cell.Data as EmailData.EmailAttachments)) }).Where(a => a._dataInfo.Select).Select(a => a._dataInfo.EmailAttachPath).ToList();
                    var selectedToUse = sfDataGridDriverDocs.View.Records.Select(cell => new { rec = cell, dataInfo = (cell.Data as EmailData.EmailAttachments) }).Select(a => a.dataInfo.EmailAttachPath).ToList();
                    loadDocs = (toUse.Count > 0) ? toUse : selectedToUse;
                }

            }



            // The results go into both dgvBOLs and the shared document grid. SAVE_BOLS later reads
            // that grid when Last_BOLs is null.
            dataSource_loadPODInfo = ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title.get_load_files(null, bol_table, load_documents: loadDocs);
            dgvBOLs.DataSource = dataSource_loadPODInfo;
            dgvBOLs.Visible = true;
            this.sfDataGridLoadDocuments.DataSource = dataSource_loadPODInfo;
        }

        /// <summary>
        /// Uses Last_BOLs if it is set, otherwise the document grid's data source. If the grid
        /// holds rows of another type, the cast throws, the catch returns, and nothing is uploaded.
        /// </summary>
        private void SAVE_BOLS()
        {
            if (Last_BOLs == null)
            {
                try
                {
                    Last_BOLs = (List<get_load_number_and_pod_title>)this.sfDataGridLoadDocuments.DataSource;
                }
                catch
                {
                    return;
                }
            }

            if (Last_BOLs != null)
            {
                var local_loads = Last_BOLs;
                // An empty list skips the uploads, the renaming and the reload.
                if (local_loads.Count > 0)
                {
                    local_loads.ForEach(a =>
                    {
                        // A row is uploaded only when it is marked okay to upload, matched to a
                        // load, not excluded, and has both a title and a load number.
                        if (a.okay_to_upload && a.load_Matched && !String.IsNullOrWhiteSpace(a.doc_Title) &&
                        !String.IsNullOrWhiteSpace(a.load_Number) && !a.Exclude)
                        {
                            // The constructor is called only for what it does; the object is
                            // discarded. A blank invoice number is passed as null, and the current
                            // local time is passed as text.
                            new BusinessLogic.files_ftp.uploadFiles(
                                a.doc_source_Path, a.load_Number, (!String.IsNullOrWhiteSpace(a.invoice_Number)) ? a.invoice_Number : null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), a.doc_DB_Name, a.doc_Title,
                                a.doc_Dept, "");
                        }
                    });
                    var firstdoc = local_loads.FirstOrDefault();
                    if (firstdoc != null)
                    {
                        // Only the first document's folder is searched, so files in other
                        // folders keep the _ELNEBEX_Done suffix.
                        var files = IO.Directory.GetFiles(new IO.FileInfo(firstdoc.doc_source_Path).DirectoryName, "*_ELNEBEX_Done.pdf");
                        foreach (var f in files)
                        {
                            try
                            {
                                // A name such as "x_ELNEBEX_Done.pdf" becomes "x.pdf". A move that
                                // fails, for example because the target already exists, is skipped
                                // without stopping the others.
                                IO.File.Move(f, f.Replace("_ELNEBEX_Done.pdf", ".pdf"));
                            }
                            catch { }
                        }
                    }
                    // Loads are reloaded so later matching sees the uploads. Any exception
                    // above skips this reload and goes to the caller, which reports it.
                    Helper.get_loads();
                }
            }


        }

    }
}
