/*
 * Event handlers for the invoice-processing screen: factoring, re-factoring and direct billing of
 * the grid's selected loads, marking loads as not to be invoiced or factored and re-enabling them,
 * and re-creating one invoice from a side panel. The factoring handler collects the user's
 * choices, then runs invoices.FACTOR_INVOICES on a worker thread. Afterwards it opens an email
 * window for each entry queued in emailDataFunction.Email_List. The flag handlers call makeEdits,
 * then reload the grid through btnGetTemplateInvoices_Click and get_invoices. In the re-create
 * panel, lookups fill the controls and colour the panel: LightGreen is the go-ahead that
 * buttonReeCreateInvoice_Click checks. RunCheckChangeEventHandler stops the checkbox handler from
 * starting a lookup while the controls are being reset.
 */
using Syncfusion.Windows.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.BusinessLogic.edits;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.messages;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.formats;
using System.Collections.Generic;
using Newtonsoft.Json;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.emails;
using RestSharp;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : MetroForm
    {
        #region Factor Invoices
        /// <summary>
        /// Shared by several buttons; the sender decides the activity string passed to
        /// FACTOR_INVOICES. buttonFactorButDoNotSend gives "Factor But Do Not Send" and uses the
        /// picker's date. A caption containing "direct" gives "Direct Bill", or "ReDirect Bill" for
        /// btnReFactor. Any other button gives "Factor", or "ReFactor" for btnReFactor.
        /// </summary>
        private async void btnFactorInvoices_Click(object sender, EventArgs e)
        {
            // Clears the static payment instructions before each run; only the direct-bill branch
            // fills them again.
            invoices.PaymentInstructions = new invoices.invoicePaymentInstructions();
            var isCheck = checkBoxUsePaymentInstructions.Checked;
            // Lowered while dialogs and email windows open; the finally block sets it back on
            // every exit, including the cancel return.
            this.TopMost = false;

            try
            {
                string Invoice_Activity = "";
                string FactoredWording = "";
                var processingDateTime = DateTime.Now;

                // The grid's bound list; each row's Select flag marks it as chosen, and the whole
                // list is handed to FACTOR_INVOICES.
                var _invoices_ = dgvProcessInvoices.DataSource as List<invoices>;
                System.Windows.Forms.Button clickedButton = sender as System.Windows.Forms.Button;

                // Compared by reference, so only that exact button takes this branch. It also sets
                // form-level flags for the mark-as-factored-only mode.
                if (clickedButton == buttonFactorButDoNotSend)
                {
                    MarkAsFactoredOnly = true;
                    processingDateTime = dateTimePicker1.Value;
                    MarkAsFactoredOnly_FactorOrReFactor = "Factor";
                    FactoredWording = "FACTORING";
                    Invoice_Activity = "Factor But Do Not Send";
                }
                else if (clickedButton.Text.ToLower().Contains("direct"))
                {

                    // Matched on caption text, made lower case first, so "Direct" and "DIRECT"
                    // both match.
                    Invoice_Activity = "Direct Bill";
                    FactoredWording = "DIRECT BILLING";
                    if (clickedButton.Name == "btnReFactor")
                    {
                        Invoice_Activity = "ReDirect Bill";
                        FactoredWording = "RE-DIRECT BILLING";
                    }
                    invoices.PaymentInstructions = new invoices.invoicePaymentInstructions();
                    invoices.DirectBillOptions = new invoices.directBillOptions();
                    
                    try
                    {
                        // Reads this carrier's bank rows, skipping rows that have no account
                        // number or account name.
                        var d = DapperAccess.getDataSimpleMySQL<invoices.invoicePaymentInstructions, object>($@"SELECT BankName,BankRoutingNumber AS RoutingNumber,BankAccountNumber AS AccountNumber,NameOnAccount AS AccountName,isDefaultAccount AS DefaultAccount FROM tblBankSettings WHERE MC_Number = @mc_number AND BankAccountNumber IS NOT NULL AND NameOnAccount IS NOT NULL",new { mc_number = _MC}, "");
                        // Prefers the row flagged as default, then the first row, then an empty
                        // object. With two rows where only the second is default, the second is
                        // used.
                        invoices.PaymentInstructions = d.FirstOrDefault(a => a.DefaultAccount) ?? d.FirstOrDefault() ?? new invoices.invoicePaymentInstructions();
                    }
                    catch
                    {
                        // A failed query leaves empty instructions, so the remittance option is
                        // then hidden.
                        invoices.PaymentInstructions = new invoices.invoicePaymentInstructions();
                    }

                    // Pre-fills the dialog with the first selected invoice that has a non-blank
                    // broker email; with none, it falls back to an empty string.
                    string emailTo = _invoices_.Where(a => a.Select).ToList().Where(a => !string.IsNullOrWhiteSpace(a.LoadBrokerInvoiceEmail))?.FirstOrDefault()?.LoadBrokerInvoiceEmail;
                    if (emailTo == null) emailTo = "";

                    // The remittance checkbox is offered only when all four bank fields are
                    // non-blank.
                    var showRemittanceCheckBox = !string.IsNullOrWhiteSpace(invoices.PaymentInstructions.BankName) && !string.IsNullOrWhiteSpace(invoices.PaymentInstructions.AccountName) && !string.IsNullOrWhiteSpace(invoices.PaymentInstructions.RoutingNumber) && !string.IsNullOrWhiteSpace(invoices.PaymentInstructions.AccountNumber);

                    using (var frm = new frmDirectBillOptions(emailTo, showRemittanceCheckBox, isCheck))
                    {
                        // Cancelling stops the run before anything is processed; the finally block
                        // still reloads the invoices.
                        if (frm.ShowDialog(this) != DialogResult.OK) return;
                        invoices.DirectBillOptions = frm.Options;
                    }

                    // Remittance details are included only if the user asked for them and the bank
                    // data is complete.
                    invoices.PaymentInstructions.EnterPaymentInstructions = invoices.DirectBillOptions.IncludeRemittance && showRemittanceCheckBox;
                    invoices.PaymentInstructions.BrokerEmail = invoices.DirectBillOptions.EmailTo;

                }
                else
                {
                    // Default path for every other button.
                    Invoice_Activity = "Factor";
                    FactoredWording = "FACTORING";
                    if (clickedButton.Name == "btnReFactor")
                    {
                        Invoice_Activity = "ReFactor";
                        FactoredWording = "RE-FACTORING";
                    }
                }

                // Disabled for the whole await, so a second run can't start while one is in
                // progress.
                btnCloseInvoicing.Enabled =  false;
                btnFactorInvoices.Enabled = btnReFactor.Enabled = false;    
                panelValidater.Visible = true;
                txtConfirmActionHeader.Text = "Processing, please wait...";
                // Tray balloon shown for 2000 ms before the work starts.
                showAlert.showNotifyIcon(notifyIconInvoices, "ELNEBEX_Invoices", FactoredWording.Replace("ed", "").ToUpper() + " started, please wait...", "Process: " + FactoredWording.Replace("ed", "").ToUpper(), ToolTipIcon.Info, 2000);
                // Runs off the UI thread. Row-level problems are collected in
                // invoices.InvoiceErrorMessages, while exceptions come back through the await into
                // the catch below.
                await Task.Run(() => invoices.FACTOR_INVOICES(Invoice_Activity, processingDateTime, _invoices_, null, null,txtMaxFileAttachmentSize.Text));
                btnFactorInvoices.Enabled = btnReFactor.Enabled = true;
                panelValidater.Visible = false;
                txtConfirmActionHeader.Text = "Processing, please wait...";
                btnCloseInvoicing.Enabled = true;
                // Shows the collected messages once, then clears the static text so the next run
                // starts empty.
                if (invoices.InvoiceErrorMessages.Trim() != "") { showAlert.msg_Info(invoices.InvoiceErrorMessages.Trim(), "NO ACTION TAKEN"); invoices.InvoiceErrorMessages = ""; }

                // Reverse changes the shared list in place before each queued email gets its own
                // window.
                emailDataFunction.Email_List.Reverse();
                // frmEmail's static fields are assigned before each new instance, so every window
                // is created right after its own values are set.
                foreach (var obj in emailDataFunction.Email_List)
                {
                    frmEmail.emailTo = obj.emailReceiver;
                    frmEmail.emailFrom = obj.emailSender;
                    frmEmail.emailCC = obj.emailCC;
                    frmEmail.emailBCC = obj.emailBCC;
                    // A message with no attachments gets a fresh empty list.
                    frmEmail.emailAttachments = obj.emailAttachments.Count > 0 ? obj.emailAttachments:new List<string>();
                    frmEmail.emailMessage = obj.emailBody;
                    frmEmail.emailSubject = obj.emailSubject;
                    // Caption built from the carrier tuple: Item7, then "MC:" with Item1, then
                    // Item4's phone.
                    frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + Helper.carrier.Item1 + "\nPhone: " + Helper.carrier.Item4.compPhone;

                    frmEmail emailForm = new frmEmail();

                    // Non-modal, so the loop opens every email window without waiting for any to
                    // close.
                    emailForm.Show();

                }


                return;
            }
            catch (Exception ex)
            {
                // Restores the controls disabled above and shows the exception text; the finally
                // block still reloads the grid.
                btnFactorInvoices.Enabled = btnReFactor.Enabled = true;
                panelValidater.Visible = false;
                btnCloseInvoicing.Enabled = true;
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(ex.Message, "PROCESSING ERROR");
                return;
            }
            finally
            {
                this.TopMost = true;
                // Reloads the invoice data after every outcome: success, cancel or error.
                get_invoices();
            }
        }
        #endregion

        #region Do Not Invoice
        /// <summary>
        /// Acts only when at least one selected load already has an invoiced, factored or funded
        /// amount. It lists those loads, then asks for "DONOT" to be typed before flagging every
        /// selected load. If no selected load has any amount, no prompt is shown and nothing
        /// changes.
        /// </summary>
        private void btnDoNotInvoice_Click(object sender, EventArgs e)
        {
            var _invoices_ = dgvProcessInvoices.DataSource as List<invoices>;
            var loads = _invoices_.Where(a => a.Select).Select(a => a.LoadNumber).ToList();
            // Form dimmed while working; the finally block restores full opacity.
            this.Opacity = 0.75;
            try
            {
                if (loads != null)
                {
                    // A load counts as already invoiced when any of its three amounts is above
                    // zero.
                    var loadsAlreadyInvoiced = _invoices_.Where(a => a.Select && (a.LoadInvoiceAmount > 0 || a.LoadFactoredAmount > 0 || a.LoadFactoredAmountReceipt > 0)).ToList();
                    string description = "";
                    if (loadsAlreadyInvoiced.Count > 0)
                    {
                        // One line per load. Each amount is formatted with "$ #,##0.00" (1234.5
                        // becomes "$ 1,234.50") and passed through spaceFormat with 12.
                        foreach (var o in loadsAlreadyInvoiced)
                            description += "Invoice " + o.LoadInvoiceNumber + "  Invoiced Amount: " + new spaceFormat(o.LoadInvoiceAmount.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "  Factored Amount: " + new spaceFormat(o.LoadFactoredAmount.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "  Funded Amount: " + new spaceFormat(o.LoadFactoredAmountReceipt.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "\n";

                        if (description != "")
                        {
                            var count = loadsAlreadyInvoiced.Count;
                            showAlert.msg_Info("Already Invoiced\n\n" + description, "ALREADY INVOICED");
                            // Singular or plural wording from the count, for example "3 invoices
                            // have". The change goes ahead only when the typed response comes back
                            // as "Yes".
                            if (showAlert.confirmActionWithResponseData("DONOT", "DO NOT INVOICE", (count == 1 ? "1 invoice has" : $"{count} invoices have") + " already been Invoiced.", "Type 'DONOT' to proceed, regardless", "", "").answer_ == "Yes")
                            {
                                // Flags every selected load, not just the already-invoiced ones.
                                // The same call with "Yes" is used by btnEnableInvoicing_Click,
                                // and the template invoices are then reloaded.
                                makeEdits.doNotInvoice(loads, "");
                                btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                            }
                        }
                    }
                }
                return;
            }
            catch
            {
                // Exceptions are dropped without a message; the finally block still restores the
                // form and reloads.
                return;
            }
            finally
            {
                this.Opacity = 1;
                get_invoices();
            }
        }
        #endregion

        #region Do Not Factor
        /// <summary>
        /// Three cases over the selected loads. Factored or funded loads are listed and need
        /// "DONOT" typed; loads that are only invoiced need "DONOT" typed; loads that are not yet
        /// invoiced need "DONOT" typed with that wording. The first two cases also redo the
        /// invoices after flagging.
        /// </summary>
        private void btnDoNotFactor_Click(object sender, EventArgs e)
        {
            var _invoices_ = dgvProcessInvoices.DataSource as List<invoices>;
            var loads = _invoices_.Where(a => a.Select).Select(a => a.LoadNumber).ToList();
            this.Opacity = 0.75;
            try
            {
                if (loads != null)
                {
                    // Factored means a factored or funded amount above zero; this takes precedence
                    // over merely invoiced.
                    var loadsAlreadyFactored = _invoices_.Where(a => a.Select && (a.LoadFactoredAmount > 0 || a.LoadFactoredAmountReceipt > 0)).ToList();
                    // Checked only when no selected load is factored.
                    var loadsAlreadyInvoiced = _invoices_.Where(a => a.Select && a.LoadInvoiceAmount > 0).ToList();
                    var count = loadsAlreadyFactored.Count;
                    string description = "";

                    if (loadsAlreadyFactored.Count > 0)
                    {
                        foreach (var o in loadsAlreadyFactored)
                            description += "Invoice " + o.LoadInvoiceNumber + "  Invoiced Amount: " + new spaceFormat(o.LoadInvoiceAmount.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "  Factored Amount: " + new spaceFormat(o.LoadFactoredAmount.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "  Funded Amount: " + new spaceFormat(o.LoadFactoredAmountReceipt.ToString("$ #,##0.00"), 12).RetStringWithSpaces_PreStr + "\n";

                        if (description != "")
                        {
                            count = loadsAlreadyFactored.Count;
                            showAlert.msg_Info("Already Factored\n\n" + description, "ALREADY FACTORED");
                            if (showAlert.confirmActionWithResponseData("DONOT", "DO NOT FACTOR", (count == 1 ? "1 invoice has" : $"{count} invoices have") + " already been Factored.", "Type 'DONOT' to proceed, regardless", "", "").answer_ == "Yes")
                            {
                                makeEdits.doNotFactor(loads, "");
                                // The whole grid list, selected or not, is passed with false.
                                makeEdits.doNotFactorReDoInvoice(_invoices_, false); //ReDo Invoice
                                btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                            }
                        }
                    }
                    else if (loadsAlreadyInvoiced.Count > 0)
                    {
                        count = loadsAlreadyInvoiced.Count;
                        if (showAlert.confirmActionWithResponseData("DONOT", "DO NOT FACTOR", (count == 1 ? "1 invoice has" : $"{count} invoices have") + " already been Invoiced.", "Type 'DONOT' to proceed, regardless", "", "").answer_ == "Yes")
                        {
                            makeEdits.doNotFactor(loads, "");
                            makeEdits.doNotFactorReDoInvoice(_invoices_, false); //ReDo Invoice
                            btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                        }
                    }
                    else
                    {
                        // Here the count is all selected loads.
                        count = loads.Count;
                        // Confirmation with "not yet been Invoiced" wording; only the flag is set
                        // and no invoice is redone.
                        if (showAlert.confirmActionWithResponseData("DONOT", "DO NOT FACTOR", (count == 1 ? "1 invoice has" : $"{count} invoices have") + " not yet been Invoiced.", "Type 'DONOT' to proceed, regardless", "", "").answer_ == "Yes")
                        {
                            makeEdits.doNotFactor(loads, "");
                            btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                        }
                    }
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                this.Opacity = 1;
                get_invoices();
            }
        }
        #endregion

        #region Enable Do not factor/invoice
        /// <summary>
        /// Clears the do-not-invoice flag on the selected loads by passing "Yes", with no
        /// confirmation, then reloads the template invoices.
        /// </summary>
        private void btnEnableInvoicing_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.75;
            try
            {
                var _invoices_ = dgvProcessInvoices.DataSource as List<invoices>;
                var loads = _invoices_.Where(a => a.Select).Select(a => a.LoadNumber).ToList();
                if (loads != null) { makeEdits.doNotInvoice(loads, "Yes");}
                btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                this.Opacity = 1;
                get_invoices();
            }
        }
        /// <summary>
        /// Clears the do-not-factor flag on the selected loads. It then redoes invoices with true
        /// for every grid row that has an invoiced amount, whether or not the row is selected.
        /// </summary>
        private void btnEnableFactoring_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.75;
            try
            {
                var _invoices_ = dgvProcessInvoices.DataSource as List<invoices>;
                var loads = _invoices_.Where(a => a.Select).Select(a => a.LoadNumber).ToList();
                if (loads != null) 
                {
                    makeEdits.doNotFactor(loads, "Yes");

                    // Filtered on amount only; the Select flag is not checked here.
                    var loadsAlreadyInvoiced = _invoices_.Where(a => a.LoadInvoiceAmount > 0).ToList();
                    if (loadsAlreadyInvoiced.Count > 0)
                    {
                        makeEdits.doNotFactorReDoInvoice(loadsAlreadyInvoiced, true); //ReDo Invoice
                    }
                
                
                }
                btnGetTemplateInvoices_Click(btnGetTemplateInvoices, null);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                this.Opacity = 1;
                get_invoices();
            }
        }

        #endregion

        #region ReCreate Single Invoice
        /// <summary>
        /// Escapes a value for use inside a quoted MySQL literal, with null becoming an empty
        /// string. The queries in this region build their SQL by interpolating values through it.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Returns the panel to its blank state and shows it on top. The panel colour is copied
        /// from buttonReeCreateInvoice2, replacing the LightGreen or Orange set by a lookup.
        /// Unchecking checkBoxChangeInvoiceNumber here raises its CheckedChanged handler, so
        /// callers that must not start a lookup clear RunCheckChangeEventHandler first.
        /// </summary>
        private void resetReeCreateInvoiceControls()
        {
            this.buttonReeCreateInvoice.BackColor = appColors.lightNavy2;
            this.buttonReeCreateInvoice.ForeColor = appColors.lightLightGrayText;
            this.textBoxLoadNumber.Text = this.textBoxInvoiceNumber.Text = this.labelNextInvoiceNumber.Text = "";
            this.labelOriginalInvoiceDate.Text = "Original Invoice Date: ";
            this.dateTimePickerInvoiceDate.Text = "";
            this.checkBoxChangeInvoiceNumber.Checked = this.checkBoxMarkAsReInvoiced.Checked = false;
            this.panelRecreateInvoices.BackColor = this.buttonReeCreateInvoice2.BackColor;
            this.panelRecreateInvoices.Visible = true;
            this.panelRecreateInvoices.BringToFront();
        }

        /// <summary>
        /// Tries the load number first, then the invoice number, and fills the invoice number and
        /// date from the matching row. Returns true, and colours the panel LightGreen, only when a
        /// row is found and checkBoxChangeInvoiceNumber is unchecked. Otherwise the panel ends
        /// Orange, including when an invoice-number search finds nothing.
        /// </summary>
        private bool lookUpInvoiceToReCreate(string load_number, string invoice_number = "")
        {
            bool keepsInvoiceNumber = false;
            var mc = Helper.carrier.Item1;
            var loads_dt = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{sqlText(mc)}' AND LoadNumber = '{sqlText(load_number)}'");
            // Invoice numbers are converted to unsigned for ordering, so "1000" sorts above "999".
            var invoice_dt = getData.get_dt($@"SELECT CONVERT(LoadInvoiceNumber, UNSIGNED) AS LastInvoiceNumber FROM tblLoads1 WHERE LoadThisCo = '{sqlText(mc)}' ORDER BY CONVERT(LoadInvoiceNumber, UNSIGNED) DESC LIMIT 1");
 
            var loadInfo = new DataTable();
            // Next number is the highest existing number plus one: 1043 gives "1044". It is "1001"
            // when there are no rows or the value does not parse.
            string lastInvoiceNumber = invoice_dt.Rows.Count > 0 ? double.TryParse(invoice_dt.Rows[0]["LastInvoiceNumber"].ToString(), out var i) ? (i + 1).ToString() : "1001" : "1001";
            // Fills the suggested number only when the box is empty.
            this.textBoxInvoiceNumber.Text = string.IsNullOrWhiteSpace(this.textBoxInvoiceNumber.Text)?lastInvoiceNumber:this.textBoxInvoiceNumber.Text;
            this.labelNextInvoiceNumber.Text = "Next Invoice Number: " + lastInvoiceNumber;

            if (loads_dt.Rows.Count > 0)
            {
                string invoiceNumberFromLoad = loads_dt.Rows[0]["LoadInvoiceNumber"].ToString();
                // An unparseable or empty date falls back to a fixed sentinel date. Its formatted
                // text is exactly the string that Replace removes, so the result is blank.
                string invoiceDateFromLoad = (DateTime.TryParse(loads_dt.Rows[0]["LoadInvoiceDate"].ToString(),out var d) ? d : new DateTime(2000, 1, 1)).ToString("MM/dd/yyyy").Replace("01/01/2000", "");
                // The load's own invoice number, when present, replaces whatever was typed.
                this.textBoxInvoiceNumber.Text = string.IsNullOrWhiteSpace(invoiceNumberFromLoad) ? this.textBoxInvoiceNumber.Text : invoiceNumberFromLoad;
                this.dateTimePickerInvoiceDate.Text = invoiceDateFromLoad;
                this.labelOriginalInvoiceDate.Text = "Original Invoice Date: " + invoiceDateFromLoad;
                // The number is kept unless the change checkbox is ticked, and the text box is
                // editable only when it is not kept.
                if (this.checkBoxChangeInvoiceNumber.Checked)
                {
                    keepsInvoiceNumber = false;
                }
                else
                {
                    keepsInvoiceNumber = true;
                }
                this.textBoxInvoiceNumber.Enabled = !keepsInvoiceNumber;
            }
            else if (!string.IsNullOrWhiteSpace(invoice_number))
            {
                // Looked up only when no load matched.
                loadInfo = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{sqlText(mc)}' AND LoadInvoiceNumber = '{sqlText(invoice_number)}'");
                if (loadInfo.Rows.Count > 0)
                {
                    // Copies the found load number back into its box so the later re-create step
                    // can use it.
                    this.textBoxLoadNumber.Text = loadInfo.Rows[0]["LoadNumber"].ToString();
                    this.textBoxInvoiceNumber.Text = invoice_number;
                    string invoiceDateFromLoad = (DateTime.TryParse(loadInfo.Rows[0]["LoadInvoiceDate"].ToString(), out var d) ? d : new DateTime(2000, 1, 1)).ToString("MM/dd/yyyy").Replace("01/01/2000", "");
                    // This sets the picker text the same way as the load-number lookup, so a
                    // failed parse leaves it blank.
                    this.dateTimePickerInvoiceDate.Text = invoiceDateFromLoad;
                    this.labelOriginalInvoiceDate.Text = "Original Invoice Date: " + invoiceDateFromLoad;
                    if (this.checkBoxChangeInvoiceNumber.Checked)
                    {
                        keepsInvoiceNumber = false;
                    }
                    else
                    {
                        keepsInvoiceNumber = true;
                    }
                    this.textBoxInvoiceNumber.Enabled = !keepsInvoiceNumber;
                }
            }
            else
            {
                // Nothing found: a yellow header for three seconds, then a reset.
                this.labelReCreateHeader.Text = "Load Info Not Found!!!";
                this.labelReCreateHeader.BackColor = System.Drawing.Color.Yellow;
                // The worker only sleeps. The DoEvents loop keeps the form responsive and holds
                // this method until the completion handler has reset the panel.
                var backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.DoWork += (s, ee) =>
                {
                    Thread.Sleep(3000);
                    return;
                };
                backgroundWorker1.RunWorkerCompleted += (s, ee) =>
                {
                    // The completion handler runs on the UI thread because the worker was started
                    // from it. The flag stops the reset's checkbox change from starting another
                    // lookup.
                    RunCheckChangeEventHandler = false;
                    resetReeCreateInvoiceControls();
                    RunCheckChangeEventHandler = true;
                    this.labelReCreateHeader.Text = "Re-Create A Single Invoice";
                    this.labelReCreateHeader.BackColor = this.panelRecreateInvoices.BackColor;
                    return;
                };

                backgroundWorker1.RunWorkerAsync();
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            // The colour is the signal buttonReeCreateInvoice_Click reads; after the not-found
            // reset it ends Orange, because the number is not kept.
            if (keepsInvoiceNumber)
            {
                this.panelRecreateInvoices.BackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                this.panelRecreateInvoices.BackColor = System.Drawing.Color.Orange;
            }
            return keepsInvoiceNumber;
        }
        private void buttonReeCreateInvoice2_Click(object sender, EventArgs e)
        {
            resetReeCreateInvoiceControls();
        }
        /// <summary>
        /// Normalises the load number to trimmed upper case. It is written back after the reset,
        /// since the reset clears the box.
        /// </summary>
        private void textBoxLoadNumber_Leave(object sender, EventArgs e)
        {
            var load_number = this.textBoxLoadNumber.Text.Trim().ToUpper();
            RunCheckChangeEventHandler = false;
            resetReeCreateInvoiceControls();
            this.textBoxLoadNumber.Text = load_number;
            this.lookUpInvoiceToReCreate(this.textBoxLoadNumber.Text.Trim().ToUpper());
            RunCheckChangeEventHandler = true;
        }
        private void textBoxInvoiceNumber_Leave(object sender, EventArgs e)
        {
            RunCheckChangeEventHandler = false;
            // Passes an empty load number so the search uses the invoice number typed by the user.
            this.lookUpInvoiceToReCreate("", this.textBoxInvoiceNumber.Text.Trim());
            RunCheckChangeEventHandler = true;
        }
        private void dateTimePickerInvoiceDate_Leave(object sender, EventArgs e)
        {
        }
        private void checkBoxChangeInvoiceNumber_CheckedChanged(object sender, EventArgs e)
        {
            // Re-runs the invoice-number lookup to recompute the keep decision and the panel
            // colour. Ticking the box then always unlocks the number field.
            if (RunCheckChangeEventHandler) { this.lookUpInvoiceToReCreate("", this.textBoxInvoiceNumber.Text.Trim()); }
            if (this.checkBoxChangeInvoiceNumber.Checked)
            {
                this.textBoxInvoiceNumber.Enabled = true;
            }
        }
        private void buttonReCreateInvoiceClose_Click(object sender, EventArgs e)
        {
            // Flag cleared so the reset's uncheck does not start a lookup; the panel is hidden
            // afterwards because the reset makes it visible.
            RunCheckChangeEventHandler = false;
            resetReeCreateInvoiceControls();
            RunCheckChangeEventHandler = true;
            this.panelRecreateInvoices.Visible = false;
        }

        /// <summary>
        /// Two separate actions. With the change box ticked, it renames the load's existing invoice
        /// number to the typed one, and the load must already have an invoice. Re-creation happens
        /// only when the panel is LightGreen, after "INVOICE" is typed. Ticking the box makes the
        /// lookup colour the panel Orange, so a rename is not followed by re-creation in the same
        /// click; the finally block then reminds the user to re-create it.
        /// </summary>
        private async void buttonReeCreateInvoice_Click(object sender, EventArgs e)
        {
            var mc = Helper.carrier.Item1;
            bool justChangedInvoiceNumber = false;
            try
            {
                var load_number = this.textBoxLoadNumber.Text.Trim();
                var invoice_number = this.textBoxInvoiceNumber.Text.Trim();
                // Uses the picker's Value, not its Text, formatted as MM/dd/yyyy.
                var invoice_date = this.dateTimePickerInvoiceDate.Value.ToString("MM/dd/yyyy");
                // The query result is filtered again with DataTable.Select. Single quotes are
                // doubled for that filter syntax, and the first row is taken, or null when none
                // match.
                var loadData = getData.get_dt($@"SELECT * FROM tblLoads1 WHERE LoadThisCo = '{sqlText(mc)}' AND LoadNumber = '{sqlText(load_number)}'").Select($"LoadNumber = '{load_number.Replace("'", "''")}'").FirstOrDefault();

                if (this.checkBoxChangeInvoiceNumber.Checked)
                {
                    if (loadData != null)
                    {
                        var previousInvoiceNumber = loadData["LoadInvoiceNumber"].ToString();
                        if (!string.IsNullOrWhiteSpace(previousInvoiceNumber))
                        {
                            makeEdits.change_invoice_number(previousInvoiceNumber, invoice_number);
                            justChangedInvoiceNumber = true;
                        }
                        else
                        {
                            Syncfusion.Windows.Forms.MessageBoxAdv.Show("You can only re-create a previously invoiced load invoice", "CURRENT LOAD HAS NOT BEEN INVOICED");
                            return;
                        }
                    }
                    else
                    {
                        Syncfusion.Windows.Forms.MessageBoxAdv.Show("You can only re-create a previously invoiced load invoice", "CURRENT LOAD HAS NOT BEEN INVOICED");
                        return;
                    }
                }

                if (loadData != null && this.panelRecreateInvoices.BackColor == System.Drawing.Color.LightGreen)
                {
                    // Static description of the invoice to rebuild, set before createInvoicesNew.
                    // It is cleared inside the task and again in finally, so it does not carry
                    // into later runs.
                    createInvoices.invoiceToReCreate = new createInvoices.reCreateInvoice()
                    {
                        LoadNumber = load_number,
                        InvoiceNumber = invoice_number,
                        InvoiceDate = invoice_date,
                        markAsRevised = this.checkBoxMarkAsReInvoiced.Checked ? true: false
                    };

                    // createInvoicesNew receives just this one invoice number.
                    List<string> invoiceNumbersForInvoices = new List<string>() { invoice_number };

                    // Any answer other than "Yes" exits; the finally block still hides the panel.
                    if (validateActions.confirmAction("INVOICE", "RE-CREATING INVOICE", "To re-create the invoice, please enter 'INVOICE' below", "Type 'INVOICE' here, to proceed", "", "") != "Yes")
                    {
                        return;
                    }
                    this.labelReCreateHeader.Text = "Invoicing, please wait...";
                    await Task.Run(() =>
                    {
                        createInvoices.createInvoicesNew(null, invoiceNumbersForInvoices);
                        // Raised after creation, while still on the worker thread.
                        Helper.updateLoadsNow = "Yes";
                        createInvoices.invoiceToReCreate = null;
                        return;
                    });
                    this.labelReCreateHeader.Text = "Re-Create A Single Invoice";
                }

            }
            finally
            {
                // Clears the static description on every exit, re-enables the number box and hides
                // the panel.
                createInvoices.invoiceToReCreate = null;
                this.textBoxInvoiceNumber.Enabled = true;
                this.panelRecreateInvoices.Visible = false;
                // Shown after a rename, since the renamed invoice has not been rebuilt.
                if (justChangedInvoiceNumber)
                {
                    Syncfusion.Windows.Forms.MessageBoxAdv.Show("Please remember to Re-Create invoice for the new invoice number", "RE-CREATE NEW INVOICE");
                }
            }
        }

        #endregion

        private void btnCloseInvoicing_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
