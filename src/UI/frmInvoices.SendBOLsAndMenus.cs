/*
 * Handles clicks on load numbers in the invoice grid, context-menu shortcuts, factoring reversal,
 * and a batch panel that emails the BOL and lumper documents for load numbers typed by the user.
 * In the batch flow, the button handler parses the load numbers and an optional recipient
 * override. SendMultipleBOLsToBrokers then queries loads and documents for the current carrier's
 * MC and fetches any document missing on disk. It sorts the loads into not found, without
 * documents, and ready, and after a confirmation sends each ready load through frmEmail or
 * directly with stored Gmail credentials. Helper.carrier supplies the MC, sender address and
 * caption, and frmEmail's static fields carry each message to the email form.
 */
using Azure.Storage.Blobs;
using ExcelDataReader;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Syncfusion.WinForms.Controls;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : MetroForm
    {
        /// <summary>
        /// Holds the outcome for one requested load number: whether the load and its documents were
        /// found, and the recipients, attachments and email text to send. Because it is a struct,
        /// the copy added to a list is frozen at Add, so every field must be set before the add.
        /// </summary>
        private struct LoadStatusForPODs
        {
            public string LoadNumber { get; set; }
            public bool Check { get; set; }
            public string CarrierEmail { get; set; }
            public bool LoadExists { get; set; }
            public bool BOLExists { get; set; }
            public string EmailSubject { get; set; }
            public string EmailMessage { get; set; }
            public string EmailCaption { get; set; }
            public List<string> BrokerEmails { get; set; }
            public List<string> PODs { get; set; }
        }

        private void dgvProcessInvoices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Ignores header clicks, row-header clicks and the grid's placeholder new row, all of
            // which have no load behind them.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgvProcessInvoices.Rows[e.RowIndex].IsNewRow) return;

            var carrier = Helper.carrier;

            string load_number = dgvProcessInvoices["LoadNumber", e.RowIndex].Value.ToString();

            // Only the LoadNumber column opens documents; clicks on any other column end here.
            if (dgvProcessInvoices.Columns[e.ColumnIndex].Name != "LoadNumber") return;

            // Takes the first row in the bound list whose load number matches; if none matches,
            // the method does nothing.
            invoices invoices = (dgvProcessInvoices.DataSource as List<invoices>).Where(a => a.LoadNumber == load_number).FirstOrDefault();

            if (invoices == null) return;

            // Loads with no attached documents give no feedback and open nothing.
            if (invoices.Docs.Count>0)
            {
                showAlert.getProcessingCounter("Load Documents", "Processing, please wait...");

                BackgroundWorker bwrk = new BackgroundWorker();

                // The worker only sleeps 300 ms. Its purpose is to give the processing counter
                // time to appear before the viewer opens.
                bwrk.DoWork += delegate (object sb, DoWorkEventArgs eeb)
                {
                    Thread.Sleep(300);
                };

                bwrk.RunWorkerCompleted += delegate (object sb, RunWorkerCompletedEventArgs eeb)
                {
                };

                bwrk.RunWorkerAsync();

                // Pumps the message loop while the worker runs, so the UI keeps painting the
                // counter instead of freezing for the 300 ms.
                while (bwrk.IsBusy)
                {
                    Application.DoEvents();
                }

                ManageDocuments.docViewerMultiple(null, "", null, invoices.Docs);

                // Resets the counter's static text and display time once the viewer call has
                // returned.
                frmProcessCounter.processingStatement = "";
                frmProcessCounter.processingStatementDisplayTime = 500;
            }           

        }

        private void panelSelectDirectBillingBroker_Enter(object sender, EventArgs e)
        {
            // Builds the broker dropdown from the grid's rows as the distinct LoadBroker names,
            // sorted alphabetically.
            List<string> brokers_to_select_from = (dgvProcessInvoices.DataSource as List<invoices>).OrderBy(dr => dr["LoadBroker"].ToString()).GroupBy(dr => dr["LoadBroker"].ToString()).Select(g => g.Key).ToList();
            cmbSelectBroker.Items.Clear();
            cmbSelectBroker.Items.AddRange(brokers_to_select_from.ToArray());
            // With an empty list, selecting index 0 throws, and the empty catch leaves the
            // dropdown with no selection.
            try { cmbSelectBroker.SelectedIndex = 0; } catch { }

        }

        /// <summary>
        /// The four menu handlers below pass the matching button as the sender with null event
        /// args, so the context menu runs exactly the same logic as the buttons.
        /// </summary>
        private void doNotInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDoNotInvoice_Click(btnDoNotInvoice, null);
        }

        private void doNotFactorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDoNotFactor_Click(btnDoNotFactor, null);
        }

        private void reverseDoNotInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnEnableInvoicing_Click(btnEnableInvoicing, null);
        }

        private void reverseDoNotFactorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnEnableFactoring_Click(btnEnableFactoring, null);
        }

        private void buttonSetupFactoringFactoringCo_Click(object sender, EventArgs e)
        {
            // The tab name is placed in a static field on frmQuickSetup before the non-modal setup
            // form is created and shown.
            frmQuickSetup.selectTabPageName = "tabPageFactoringCompany";
            frmQuickSetup f = new frmQuickSetup();
            f.Show();
        }

        public static bool IsValidEmail(string email, bool singleEmailOnly = true)
        {
            string strRegex = @"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$";

            if (singleEmailOnly)
            {
                Regex re = new Regex(strRegex);
                return re.IsMatch(email);
            }
            else
            {
                strRegex = @"[\w-\.]+@([\w-]+\.)+[\w-]{2,4}";
                Regex re = new Regex(strRegex);
                return re.IsMatch(email);
            }
        }

        private void buttonSendDirectly_Click(object sender, EventArgs e)
        {
            Button this_button = sender as Button;

            // Splits on newlines, commas and tabs, then trims and uppercases each piece, so "ab12,
            // cd34\n" yields AB12 and CD34. A piece holding only spaces survives the split and
            // becomes an empty string after trimming.
            List<string> LoadNumbers = richTextBoxMultipleBOLs.Text.Split(new[] { "\r\n", "\n", ",", "\t" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().ToUpper()).ToList();
            string MCNumber = Helper.carrier.Item1;
            string emailAddressSendToToUse = textBoxEmailTo.Text.Trim();
            
            // An invalid override is blanked, and a blank override means each load falls back to
            // its own broker invoice email.
            if (!IsValidEmail(emailAddressSendToToUse,false)) emailAddressSendToToUse = "";

            // The sender picks the mode: direct sends without a dialog, the dialog button opens
            // frmEmail per load, and any other sender does nothing.
            if (this_button == buttonSendDirectly)
            {
                SendMultipleBOLsToBrokers(LoadNumbers, MCNumber, false, emailAddressSendToToUse);                 
            } 
            else if (this_button == buttonSendViaDialog)
            {
                SendMultipleBOLsToBrokers(LoadNumbers, MCNumber, true, emailAddressSendToToUse);                
            }
        }

        private async void SendMultipleBOLsToBrokers(List<string> LoadNumbers, string MCNumber, bool viaDialog = true, string emailAddressSendToToUse = "")
        {
            if (LoadNumbers.Count == 0) return;

            // Dapper expands @LoadNumbers into an IN list. The query fetches only documents of the
            // current MC in department '1001'.
            string get_load_BOL_QRY = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @MCNumber AND LoadNumber IN @LoadNumbers AND Doc_Dept = '1001'";

            // The SQL supplies fallbacks: the broker's invoice address from tblBrokers when the
            // load's address is null, the latest non-null stop when LoadLastDelivery is 4
            // characters or fewer, and LoadBrokerEmail when there is no invoice email.
            string get_loads_by_thisMC_QRY = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,IFNULL(LoadBrokerInvoiceEmail,LoadBrokerEmail) AS LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadNumber IN @LoadNumbers AND LoadThisCo = @MCNumber";

            List<invoices> invoicesToProcess = DapperAccess.getDataSimpleMySQL<invoices, object>(get_loads_by_thisMC_QRY, new { LoadNumbers, MCNumber }, "");

            List<invoices.load_docs> load_documents = DapperAccess.getDataSimpleMySQL<invoices.load_docs, object>(get_load_BOL_QRY, new { LoadNumbers, MCNumber }, "");

            int sentEmails = 0;

            string emailSentMessage = "";

            List<LoadStatusForPODs> LOADS_FOR_PODS = new List<LoadStatusForPODs>();

            if (LoadNumbers.Count > 0)
            {
                foreach (string load in LoadNumbers)
                {
                    LoadStatusForPODs ld = new LoadStatusForPODs();
                    {
                        ld.LoadNumber = load;
                        ld.CarrierEmail = Helper.carrier.Item4.compEmail;
                        ld.EmailSubject = "Load# " + load;
                        ld.EmailMessage = "Attached is the POD documentation for this load.\n\nThank you for your business";
                        ld.EmailCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;
                    };

                    // A load number typed by the user but absent from the query result is recorded
                    // with LoadExists left false and no recipients or attachments.
                    invoices i = invoicesToProcess.Where(a => a.LoadNumber == load).FirstOrDefault();

                    if (i == null)
                    {
                        LOADS_FOR_PODS.Add(ld);
                    }
                    else
                    {
                        ld.LoadExists = true;

                        string brokerEmailFactoringCo = "";

                        string brokerEmailLine = i.LoadBrokerInvoiceEmail;

                        List<string> brokerEmails = new List<string>();

                        if (!string.IsNullOrWhiteSpace(brokerEmailFactoringCo)) brokerEmails.Add(brokerEmailFactoringCo);
                        if (!string.IsNullOrWhiteSpace(brokerEmailLine)) brokerEmails.Add(brokerEmailLine);

                        // Only documents titled "BOL" or "Lumper" are attached, using the full
                        // local path built for each.
                        List<string> PODs = load_documents.Where(a => a.LoadNumber == load && (a.Doc_Title == "BOL" || a.Doc_Title=="Lumper")).Select(a => a.doc_full_path_build).ToList();

                        foreach (string pod in PODs)
                        {
                            // Missing local files are handled one after another: each awaited
                            // background task builds an ftp_Download_Doc from the file name and
                            // that document's department before the next path is checked.
                            if (!File.Exists(pod))
                            {
                                await Task.Run(() => {
                                    return new ftp_Download_Doc(new FileInfo(pod).Name, load_documents.Where(a => a.doc_full_path_build == pod).Select(a => a.Doc_Dept).FirstOrDefault());
                                });
                            }
                        }

                        if (emailAddressSendToToUse != "")
                        {
                            List<string> emailAddressSendToToUseSeparateEmails = emailAddressSendToToUse.Split(new[] { ",", ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            ld.BrokerEmails = emailAddressSendToToUseSeparateEmails;
                        } else
                        {
                            ld.BrokerEmails = brokerEmails;
                        }
                        

                        ld.PODs = PODs;
                        // Any single attached document path is enough to mark the load as ready.
                        ld.BOLExists = PODs != null && PODs.Count > 0 ? true : false;

                        LOADS_FOR_PODS.Add(ld);
                    }



                }
            }

            // The three lists partition the results: not found, found but with no BOL or lumper
            // document, and found with documents.
            List<string> LOAD_NUMBERS_NOT_FOUND = LOADS_FOR_PODS.Where(a => !a.LoadExists).Select(a => a.LoadNumber).ToList();
            List<string> LOADS_WITHOUT_BOLs = LOADS_FOR_PODS.Where(a => !a.BOLExists && a.LoadExists).Select(a => a.LoadNumber).ToList();
            List<LoadStatusForPODs> LOADS_TO_SEND_PODS = LOADS_FOR_PODS.Where(a => a.BOLExists && a.LoadExists).Select(a => a).ToList();

            if (LOAD_NUMBERS_NOT_FOUND.Count > 0 || LOADS_WITHOUT_BOLs.Count > 0)
            {
                // The plural suffix is empty only for a count of one, so one missing load reads
                // "LOAD NOT FOUND (1)" while zero reads "LOADS WITHOUT BOLs (0)".
                string msg = string.Format("LOAD{0} NOT FOUND ({1})\n {2}\n\nLOAD{3} WITHOUT BOLs ({4})\n {5}",
                                     LOAD_NUMBERS_NOT_FOUND.Count == 1 ? "" : "S",
                                     LOAD_NUMBERS_NOT_FOUND.Count,
                                     String.Join("\n ", LOAD_NUMBERS_NOT_FOUND),

                                     LOADS_WITHOUT_BOLs.Count == 1 ? "" : "S",
                                     LOADS_WITHOUT_BOLs.Count,
                                     String.Join("\n ", LOADS_WITHOUT_BOLs)
                                     );

                showAlert.msg_Info(msg, "ERRORS OR MISSING ITEMS");

            }
            
            if (LOADS_TO_SEND_PODS.Count > 0)
            {
                // Any answer other than "Yes" ends the method before anything is sent or the
                // report is reset.
                if (showAlert.msg_Question(string.Format("Do you wish to send the {0} valid load{1}?", LOADS_TO_SEND_PODS.Count, LOADS_TO_SEND_PODS.Count == 1 ? "" : "s"), "PROCEED") != "Yes") return;

                int totalCount = LOADS_TO_SEND_PODS.Count;

                // Starts a fresh form-level report for this batch and records how many loads are
                // meant to be sent.
                EmailSentReport = new List<string>();
                EmailSentCount = totalCount;

                foreach (LoadStatusForPODs load in LOADS_TO_SEND_PODS)
                {
                    sentEmails++;

                    // Shows progress as, for example, "Processing Load# AB12: 1 of 3".
                    label10.Text = string.Format("Processing Load# {0}: {1} of {2}", load.LoadNumber, sentEmails, totalCount);

                    // frmEmail's static fields are overwritten for each load and are read again
                    // below when sending directly.
                    frmEmail.emailTo = load.BrokerEmails;
                    frmEmail.emailFrom = load.CarrierEmail;
                    frmEmail.emailCC = new List<string>();
                    frmEmail.emailBCC = new List<string>();
                    frmEmail.emailAttachments = load.PODs;
                    frmEmail.emailMessage = load.EmailMessage;
                    frmEmail.emailSubject = load.EmailSubject;
                    frmEmail.emailCompanyCaption = load.EmailCaption;

                    if (viaDialog)
                    {
                        frmEmail f = new frmEmail();
                        // The form opens without waiting, so the loop moves on to the next load
                        // immediately.
                        f.Show();
                    } else
                    {
                        string emailPassword = "";
                        string sendVia = "Gmail";

                        // Looks up stored credentials for company addresses that equal the sender
                        // ignoring case, contain gmail.com, and have non-blank credentials. The
                        // first match is used, trimmed.
                        List<string> gmailPasswords = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower() == frmEmail.emailFrom.ToLower() && a.email.ToLower().Contains("gmail.com") && !String.IsNullOrWhiteSpace(a.emailCredentials)).Select(a => a.emailCredentials).ToList();

                        if (gmailPasswords.Count > 0)
                        {
                            if (gmailPasswords[0] != null) emailPassword = gmailPasswords[0].Trim();
                        }

                        if (!string.IsNullOrWhiteSpace(emailPassword))
                        {
                            // The send runs on a background task that is not awaited. The "is
                            // sent" line is added after the email function's constructor returns,
                            // so the report can still be filling after this method ends.
                            Task.Run(() => {
                                new ELNEBEX.BusinessLogic.emails.emailDataFunction(load.CarrierEmail, load.BrokerEmails, new List<string>(), new List<string>(), load.EmailSubject, string.Join("\n\n", new[] { load.EmailMessage, load.EmailCaption }), true, load.PODs, "Send", sendVia == null ? "" : sendVia, emailPassword == null ? "" : emailPassword);

                                EmailSentReport.Add("Load# " + load.LoadNumber + " is sent");
                            });
                        }
                        else
                        {
                            // Each load without Gmail credentials is reported as not sent, and the
                            // shared message is shown in label10 once the loop finishes.
                            emailSentMessage = "Gmail email is not setup";
                            EmailSentReport.Add("Load# " + load.LoadNumber + " is NOT sent");
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(emailSentMessage)) label10.Text = emailSentMessage;
        }



        private void emailBOLsOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Brings the batch panel to the front and clears any status left from an earlier run.
            panelSendMultipleBOLs.Visible = true;
            panelSendMultipleBOLs.BringToFront();

            if (Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower() == frmEmail.emailFrom.ToLower() && a.email.ToLower().Contains("@gmail.com") && !String.IsNullOrWhiteSpace(a.emailCredentials)).Select(a => a.emailCredentials).ToList().Count > 0)
            {
                buttonSendDirectly.Visible = true;
            } else
            {
                buttonSendDirectly.Visible = true;
            }
            label10.Text = "";

        }

        private void buttonSendMultipleBOLsClose_Click(object sender, EventArgs e)
        {
            // Only hides the panel, so the typed load numbers and recipient remain for the next
            // time it opens.
            panelSendMultipleBOLs.Visible = false;
        }

        private void deleteOrReverseFactoringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collects the load numbers of every grid row whose Select flag is set.
            List<string> load_numbers = (dgvProcessInvoices.DataSource as List<invoices>).Where(a => a.Select).Select(a => a.LoadNumber).ToList();

            // Load numbers are joined straight into the SQL text. With no load selected this becomes
            // IN(''), which matches only loads whose number is an empty string.
            string update_load_QRY = "UPDATE tblLoads1 SET LoadFactoredDate = NULL,LoadFactoredAmount = 0,LoadFactoringStatementAddress = NULL WHERE LoadThisCo = @LoadThisCo AND LoadNumber IN('" + string.Join("','", load_numbers) + "')";

            // Clears the factored date and statement address and zeroes the factored amount,
            // limited to the current carrier's MC.
            updateData.updateQRY(update_load_QRY, new { LoadThisCo = Helper.carrier.Item1 }, "");
        }

        protected override void Dispose(bool disposing)
        {
            // The standard form disposal pattern: it frees the designer's component container only
            // on explicit disposal, then lets the base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
