/*
 * Adds a per-load action picker (a combo box and a button) to the loads panel and runs the chosen
 * action: create or recreate an invoice, factor or refactor, direct bill or re-direct bill, or
 * open an email form with the load's BOL and lumper files. setupRE_Controls builds and places the
 * two controls and wires their events. SfButtonRe_Click turns the combo value into an action name
 * and a re-run flag, calls SingleInvoiceProcess, and then pumps messages until that method writes
 * the load number into the shared loadNumberResult field or 60 seconds pass. SingleInvoiceProcess
 * reads the load and its documents from MySQL through Dapper, picks an activity name, and hands
 * the rows to the invoices routines. SendMultipleBOLsToBrokers does the email step for a list of
 * loads, and getLoad and getLoadDocs run a given query on a worker thread.
 */
using System;
using Dapper;
using System.Data;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using ELNEBEX.DataAccess;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Styles;
using Syncfusion.WinForms.Controls;
using System.Collections.Generic;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.UI;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.emails;
using static ELNEBEX.Helper;
using ELNEBEX.BusinessLogic;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {


        #region //99-Temp Code

        #region //99a-temp create RE functionality form in designer

        void setupRE_Controls()
        {
            // The seven labels line up by index with the seven values in reItemFunc, so both lists
            // must keep the same order and length.
            string[] reItems = "Invoice\r\nFactor\r\nDirect Bill\r\nRe-Invoice\r\nRe-Factor\r\nRe-Direct Bill\r\nEmail Load POD/BOL".Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> reItemFunc = new List<string> { "Create Invoice", "Factor", "Direct Bill", "ReCreate Invoice", "ReFactor", "ReDirect Bill", "Email BOL" };

            // Pairs each label with its value. Every entry except the email one gets the " This
            // Load" suffix; for example, index 3 gives Display "Re-Invoice This Load" with _Value
            // "ReCreate Invoice".
            var reDataSource = (from index in new List<int> { 0, 1, 2, 3, 4, 5, 6 }
                                let isEmailOnly = reItems[index].Contains("Email Load POD/BOL") || reItems[index].Contains("Email Multiple BOLs")
                                select new
                                {
                                    Display = reItems[index] + (isEmailOnly ? "" : " This Load"),
                                    _Value = reItemFunc[index]
                                }).ToList();

            panelLoads.Controls.Add(comboBoxRe);
            comboBoxRe.DataSource = reDataSource;
            comboBoxRe.DisplayMember = "Display";
            comboBoxRe.ValueMember = "_Value";
            panelLoads.Controls.Add(sfButtonRe);
            comboBoxRe.Size = new Size(168, 24);
            comboBoxRe.Font = comboBoxSelectStop.Font;
            // Both controls sit in one row just below btnLoadInfoNewRateCon, starting at its left
            // edge.
            comboBoxRe.Left = btnLoadInfoNewRateCon.Left;
            comboBoxRe.Top = btnLoadInfoNewRateCon.Bottom + 2;
            comboBoxRe.BackColor = appColors.inputs_BackColor;

            sfButtonRe.Font = sfButtonSendEmailBrokerUpdater.Font;
            sfButtonRe.Height = comboBoxRe.Height;
            // The button takes the rest of the rate-con button's width, leaving 4 px for gaps. For
            // example, a 250 px rate-con button and a 168 px combo leave 78 px, with the button
            // placed 2 px right of the combo.
            sfButtonRe.Width = (btnLoadInfoNewRateCon.Width - 4) - comboBoxRe.Width;
            sfButtonRe.Left = comboBoxRe.Right + 2;
            sfButtonRe.Top = btnLoadInfoNewRateCon.Bottom + 2;
            sfButtonRe.Text = "Invoice";
            sfButtonRe.BackColor = appColors.lightNavy2;
            sfButtonRe.ForeColor = appColors.lightLightGrayText;
            // Both controls start hidden.
            sfButtonRe.Visible = comboBoxRe.Visible = false;

            // The handlers are attached after the DataSource is set, so binding the list does not
            // run them. Only the explicit selection below triggers the first update.
            comboBoxRe.SelectedIndexChanged += ComboBoxRe_SelectedIndexChanged;
            sfButtonRe.Click += SfButtonRe_Click;

            try
            {
                // Raises SelectedIndexChanged, which sets the button text from "Create Invoice" to
                // "Invoice". Any exception from this is ignored.
                comboBoxRe.SelectedIndex = 0;
            }
            catch
            {

            }
            toolTip1.SetToolTip(comboBoxRe, "Select the Action to take on this Load");
            toolTip1.SetToolTip(sfButtonRe, "Click to complete the Action to take on this Load");
        }

        // Event handler to process the load.
        async void SfButtonRe_Click(object sender, EventArgs e)
        {
            #region //Get the load and brokerID
            string loadNumber = currentLoad.Load.LoadNumber;
            string mc = currentLoad.Load.LoadThisCo;

            #endregion //Get the load and brokerID

            #region //If an action is chosen and the load has a rate confirmation and a BOL, then do it.

            // Empty when nothing is selected, which makes the guard below skip the action and only
            // reload the load.
            string selection = comboBoxRe.SelectedValue?.ToString() ?? "";

            // The order of checks decides the action. "ReCreate Invoice" contains "Invoice" and
            // maps to "Invoice", "ReFactor" maps to "Factor", "ReDirect Bill" maps to "Direct
            // Bill", and "Email BOL" maps to itself.
            string action = selection.Contains("Invoice") ? "Invoice" : selection.Contains("Factor") ? "Factor" : selection.Contains("Direct Bill") ? "Direct Bill" : selection.Contains("Email BOL") ? "Email BOL" : "";
            // True only for the three values that begin with "Re": ReCreate Invoice, ReFactor and
            // ReDirect Bill.
            bool isReinvoice = selection.StartsWith("Re") ? true : false;

            // Runs only when the displayed load has both RateConfirmation and BOL set.
            // SingleInvoiceProcess checks the matching documents again in the database.
            if (!string.IsNullOrWhiteSpace(selection) && !string.IsNullOrWhiteSpace(action) && !string.IsNullOrWhiteSpace(currentLoad.Load.RateConfirmation) && !string.IsNullOrWhiteSpace(currentLoad.Load.BOL))
            {

                // Reset to a value that cannot be a load number. If the last run was for this same
                // load, loadNumberResult would already equal loadNumber and the wait would end at once.
                loadNumberResult = "-";

                //Invoke the invoicing process
                SingleInvoiceProcess(loadNumber, mc, action, isReinvoice);
                // SingleInvoiceProcess is async void, so the call returns at its first await. This
                // loop keeps the UI responsive with DoEvents until that method sets
                // loadNumberResult to this load number. If it returns early, the field stays "-"
                // and the loop runs until the 60000 ms limit.
                int maxWaitTime = 60000;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                while (loadNumber != loadNumberResult && sw.ElapsedMilliseconds < maxWaitTime)
                {
                    Application.DoEvents();
                }
                sw.Stop();
            }
            #endregion //If an action is chosen and the load has a rate confirmation and a BOL, then do it.

            // Puts the load number back in the box and runs its Leave handler, so the load is
            // reloaded whether or not an action ran.
            txtLoadInfoLoadNumber.Text = loadNumber;
            txtLoadAndInvoiceInfo_Leave(txtLoadInfoLoadNumber, null);
        }

        //update the comboBox on change
        void ComboBoxRe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when nothing is selected. Split on null throws, which the catch turns into the
            // "Process" caption.
            string val = comboBoxRe.SelectedValue?.ToString();
            string text = comboBoxRe.Text;
            try
            {
                // Takes the last word of the value: "Create Invoice" gives "Invoice", "Email BOL"
                // gives "BOL", and "ReDirect Bill" gives "Bill".
                sfButtonRe.Text = val.Split(' ').LastOrDefault();
                toolTip1.SetToolTip(sfButtonRe, "Load# " + currentLoad.Load.LoadNumber + ": Click to " + text + ".");
            }
            catch (Exception)
            {
                // Also reached when currentLoad has no load, because building the tooltip throws.
                sfButtonRe.Text = "Process";
            }
        }

        #endregion //99a-temp create RE functionality form in designer


        #region //99b-Create Single Invoice Preview

        /// <summary>
        /// InvoiceFactorDirectBill is one of "Invoice", "Factor", "Direct Bill" or "Email BOL".
        /// ReInvoiceFactorDirectBill asks for a re-run, and MarkAsRevised is passed only to invoice
        /// creation as IsRevised.
        /// </summary>
        private async void SingleInvoiceProcess(string LoadNumber = "1186760", string MCNumber = "1041064", string InvoiceFactorDirectBill = "Invoice", bool ReInvoiceFactorDirectBill = false, bool MarkAsRevised = false)
        {
            // processingDateTime is taken once here and passed to the factoring step.
            string Invoice_Activity = "";
            DateTime processingDateTime = DateTime.Now;

            #region //Load the Load Information from the database
            // The broker invoice address falls back to the first tblBrokers row with the same
            // broker name. The last delivery is LoadLastDelivery when it is longer than 4
            // characters, otherwise the highest-numbered stop that is not null. The invoice email
            // falls back to LoadBrokerEmail.
            string selLoadInv_QRYsql = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,IFNULL(LoadBrokerInvoiceEmail,LoadBrokerEmail) AS LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadNumber = @LoadNumber AND LoadThisCo = @MCNumber";
            // Only documents in department '1001' for this carrier are read. Here the IN clause
            // receives a single load number.
            string selLoadInvDocs_QRYsql = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @MCNumber AND LoadNumber IN(@LoadNumber) AND Doc_Dept = '1001'";

            // The property names of the anonymous object must match the @LoadNumber and @MCNumber
            // parameters in the SQL.
            List<invoices> invoicesToProcess = DapperAccess.getDataSimpleMySQL<invoices,dynamic>(selLoadInv_QRYsql, new { LoadNumber, MCNumber });
            List<invoices.load_docs> load_documents = DapperAccess.getDataSimpleMySQL<invoices.load_docs,dynamic>(selLoadInvDocs_QRYsql, new { LoadNumber, MCNumber });

            // Goes on only with exactly one load row and at least one Confirmation document and
            // one BOL document. Otherwise it returns without setting loadNumberResult.
            if (invoicesToProcess.Count != 1 || load_documents.Where(a => a.Doc_Title == "Confirmation").Count() < 1 || load_documents.Where(a => a.Doc_Title == "BOL").Count() < 1)
            { return; }

            // Attaches the documents to the single row for the invoicing code that follows.
            invoicesToProcess.FirstOrDefault().Docs = load_documents;

            #endregion //Load the Load Information from the database

            #region //if action = Email POD/BOLS
            // The email branch takes the recipient addresses and the load number from currentLoad,
            // not from the row read above.
            if (InvoiceFactorDirectBill == "Email BOL" || InvoiceFactorDirectBill == "Email Multiple BOLs")
            {
                #region //get all 
                // doc_full_path_build gives the local path of each BOL or Lumper document. These
                // paths are also the attachments.
                List<string> PODs = (!load_documents.Any()) ? new List<string>() : load_documents.Where(a => a.Doc_Title == "BOL" || a.Doc_Title == "Lumper").Select(a => a.doc_full_path_build).ToList();
                string brokerEml = currentLoad.Load.LoadBrokerEmail;
                string brokerEml2 = currentLoad.Load.LoadBrokerInvoiceEmail;
                string lodNumber = currentLoad.Load.LoadNumber;

                List<string> brokerEmails = new List<string>();
                if (!string.IsNullOrWhiteSpace(brokerEml)) { brokerEmails.Add(brokerEml); }
                if (!string.IsNullOrWhiteSpace(brokerEml2)) { brokerEmails.Add(brokerEml2); }

                // Any file missing on disk is downloaded into the PermDocs location one at a time,
                // and each download is awaited before the next.
                foreach (string pod in PODs)
                { if (!File.Exists(pod)) { await Task.Run(() => new ftp_Download_Doc(Path.GetFileName(pod), "", "PermDocs", pod)); } }

                #endregion //get all

                #region //set the variables in the Email Sender Form

                // These static fields on frmEmail are set before the form is created. The CC and
                // BCC lists start empty.
                frmEmail.emailTo = brokerEmails;
                frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
                frmEmail.emailCC = new List<string>();
                frmEmail.emailBCC = new List<string>();
                frmEmail.emailAttachments = (PODs.Count > 0) ? PODs : new List<string>();
                frmEmail.emailMessage = "Attached is the POD documentation for this load.\n\nThank you for your business";
                frmEmail.emailSubject = "Load# " + lodNumber;
                frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;
                #endregion //set the variables in the Email Sender Form

                frmEmail frm = new frmEmail();
                // The form opens without blocking, so the method goes on while the user edits or
                // sends the email.
                frm.Show();
            }
            #endregion //if action = Email POD/BOLS

            #region //if action = invoice
            else if (InvoiceFactorDirectBill == "Invoice")
            {
                // A re-invoice of a load whose invoice amount is 0 becomes a normal "Create
                // Invoice". The same rule applies below to the factored and direct-billing
                // amounts.
                if (invoicesToProcess.Count(a => a.LoadInvoiceAmount == 0) > 0 && ReInvoiceFactorDirectBill == true)
                {
                    ReInvoiceFactorDirectBill = false;
                }
                if (ReInvoiceFactorDirectBill == true)
                {
                    Invoice_Activity = "ReCreate Invoice";
                    // Clears the invoice number, date and amount on the in-memory row only, so
                    // createdInvoicesNow builds the invoice afresh.
                    invoicesToProcess.ForEach(a => a.LoadInvoiceNumber = "");
                    invoicesToProcess.ForEach(a => a.LoadInvoiceDate = default);
                    invoicesToProcess.ForEach(a => a.LoadInvoiceAmount = 0);
                }
                else
                {
                    Invoice_Activity = "Create Invoice";
                }
            }
            #endregion //if action = invoice

            #region //if action = factor
            else if (InvoiceFactorDirectBill == "Factor")
            {
                if (invoicesToProcess.Count(a => a.LoadFactoredAmount == 0) > 0 && ReInvoiceFactorDirectBill == true)
                {
                    ReInvoiceFactorDirectBill = false;
                }
                if (ReInvoiceFactorDirectBill == true)
                {
                    Invoice_Activity = "ReFactor";
                }
                else
                {
                    Invoice_Activity = "Factor";
                }
            }
            #endregion //if action = factor

            #region //if action = Direct Billing
            else if (InvoiceFactorDirectBill == "Direct Bill")
            {
                if (invoicesToProcess.Count(a => a.DirectBillingAmount == 0) > 0 && ReInvoiceFactorDirectBill == true)
                {
                    ReInvoiceFactorDirectBill = false;
                }
                if (ReInvoiceFactorDirectBill == true)
                {
                    Invoice_Activity = "ReDirect Bill";
                }
                else
                {
                    Invoice_Activity = "Direct Bill";
                }
            }
            #endregion //if action = Direct Billing

            // Marks every row as selected before it is handed to the invoice or factoring
            // routines.
            invoicesToProcess.ForEach(a => a.Select = true);

            #region //if action = Invoice, factor or direct bill lets export the Invoice
            if (InvoiceFactorDirectBill == "Invoice")
            {
                List<invoices> createdInvoices = new List<invoices>();

                /***********************/
                //CALL INVOICE CODE HERE
                /***********************/
                invoices.FactorSubmittedTime = DateTime.Now;
                // Only the "Invoice" action reaches createdInvoicesNow. Email BOL has already been
                // handled above and skips both calls here.
                createdInvoices = await Task.Run(() => invoices.createdInvoicesNow(invoicesToProcess, IsRevised: MarkAsRevised));
            }
            else if(InvoiceFactorDirectBill == "Factor" || InvoiceFactorDirectBill == "Direct Bill")
            {
                // Factor and Direct Bill share this call and differ only by the Invoice_Activity
                // string, such as "ReFactor" or "Direct Bill".
                await Task.Run(() => invoices.FACTOR_INVOICES(Invoice_Activity, processingDateTime, invoicesToProcess, null, null));

                // Builds an emailDataFunction from each entry in the static Email_List after the
                // factoring call has finished.
                foreach(emailDataFunction.emailThru em in emailDataFunction.Email_List)
                {
                    emailDataFunction sentEmail = new emailDataFunction(em.emailSender, em.emailReceiver, em.emailCC, em.emailBCC, em.emailSubject, em.emailBody, false, em.emailAttachments);
                }
            }
            #endregion //if action = Invoice, factor or direct bill lets export the Invoice

            // Sets the shared refresh flag to "Yes".
            Helper.updateLoadsNow = "Yes";

            // This must stay the last step, because it ends the wait loop in SfButtonRe_Click only
            // after all awaited work is done.
            loadNumberResult = LoadNumber;
        }

        private async void SendMultipleBOLsToBrokers(List<string> LoadNumbers, string MCNumber)
        {
            #region //Load the Load Information from the database

            // Dapper expands the list passed as @LoadNumbers into one parameter per element for
            // the IN clause.
            string selLoadInvDocs_QRYsql = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @MCNumber AND LoadNumber IN @LoadNumbers AND Doc_Dept = '1001'";
            // Unlike the single-load query, LoadBrokerInvoiceEmail here has no fallback to
            // LoadBrokerEmail.
            string selLoadInv_QRYsql = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadNumber IN @LoadNumbers AND LoadThisCo = @MCNumber";

            List<invoices> invoicesToProcess = DapperAccess.getDataSimpleMySQL<invoices,dynamic>(selLoadInv_QRYsql, new { LoadNumbers, MCNumber });
            List<invoices.load_docs> load_documents = DapperAccess.getDataSimpleMySQL<invoices.load_docs,dynamic>(selLoadInvDocs_QRYsql, new { LoadNumbers, MCNumber });

            foreach (string loadNumber in LoadNumbers)
            {
                #endregion //Load the Load Information from the database

                #region //process it

                #region //Get this current load
                // A requested load number with no matching row is skipped without any message.
                invoices loadInvoice = invoicesToProcess.Where(a => a.LoadNumber == loadNumber).FirstOrDefault();

                if (loadInvoice != null)
                {
                    #endregion //Get this current load

                    #region //get all files

                    // Keeps only the BOL and Lumper files that belong to this load number.
                    List<string> PODs = (!load_documents.Any()) ? new List<string>() : load_documents.Where(a => a.LoadNumber == loadNumber && (a.Doc_Title == "BOL" || a.Doc_Title == "Lumper")).Select(a => a.doc_full_path_build).ToList();
                    // brokerEml stays empty, so only the invoice email from the row is used as a
                    // recipient.
                    string brokerEml = "";
                    string brokerEml2 = loadInvoice.LoadBrokerInvoiceEmail;
                    string lodNumber = loadNumber;

                    // Downloads each missing file by its file name and the department of the
                    // matching document.
                    foreach (string pod in PODs)
                    { if (!File.Exists(pod)) { await Task.Run(() => new ftp_Download_Doc(new FileInfo(pod).Name, load_documents.Where(a => a.doc_full_path_build == pod).Select(a => a.Doc_Dept).FirstOrDefault())); } }

                    #endregion //get all files

                    #region //set the variables in the Email Sender Form

                    List<string> brokerEmails = new List<string>();
                    if (!string.IsNullOrWhiteSpace(brokerEml)) { brokerEmails.Add(brokerEml); }
                    if (!string.IsNullOrWhiteSpace(brokerEml2)) { brokerEmails.Add(brokerEml2); }

                    // The static frmEmail fields are overwritten for each load, and each form is
                    // shown right after its own fields are set.
                    frmEmail.emailTo = brokerEmails;
                    frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
                    frmEmail.emailCC = new List<string>();
                    frmEmail.emailBCC = new List<string>();
                    frmEmail.emailAttachments = (PODs.Count > 0) ? PODs : new List<string>();
                    frmEmail.emailMessage = "Attached is the POD documentation for this load.\n\nThank you for your business";
                    frmEmail.emailSubject = "Load# " + lodNumber;
                    frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;
                    #endregion //set the variables in the Email Sender Form

                    frmEmail frm = new frmEmail();
                    frm.Show();
                }
                #endregion //process it
            }

        }

        #endregion //99b-Create Single Invoice Preview


        #region //99d-Create Single Invoice Preview


        /// <summary>
        /// Runs the given query with no parameters on the thread pool and returns the first Load,
        /// or null when there are no rows.
        /// </summary>
        public static Task<Load> getLoad(string loadQRY) => Task.Run(() => DapperAccess.getDataSimpleMySQL<Load, dynamic>(loadQRY, new { }).FirstOrDefault());
        
        /// <summary>
        /// Runs the given query with no parameters on the thread pool and returns every row as a
        /// Doc_ELNEBEX.
        /// </summary>
        public async static Task<List<Doc_ELNEBEX>> getLoadDocs(string docQRY) => await Task.Run(() => DapperAccess.getDataSimpleMySQL<Doc_ELNEBEX,dynamic>(docQRY, new { }));
        
        #endregion //99d-Create Single Invoice Preview


        #endregion //99-Temp Code
    }
}
