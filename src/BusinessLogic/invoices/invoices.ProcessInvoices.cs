/*
 * Turns selected loads into invoices, factoring submissions or direct-bill statements for one
 * carrier MC number, and builds follow-up emails and the small confirmation dialogs these steps
 * use. createdInvoicesNow checks the selection, asks about revision and re-invoice date, and then
 * calls processInvoices. processInvoices loads the carrier and factoring company rows, finds a
 * statement template, settles the next invoice number, filters the loads for the requested mode
 * and hands them to an invoiceRun. Its update_SQL_list is then executed as one batch and each
 * invoice file is queued for storage. validateActions confirms an action only when the user types
 * its ok_text exactly and presses OK.
 */
using ELNEBEX.BusinessLogic.Files;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.invoices.invoices;
using Syncfusion.Windows.Forms;
using System.Diagnostics;
using HtmlAgilityPack;
using static ELNEBEX.UI.frmNotes;
using static ELNEBEX.Helper;
using Org.BouncyCastle.Asn1.Cms;
using Dapper;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        /// <summary>
        /// Returns the same factor_direct_bill_inputs_and_results it is given, filled with carrier,
        /// factoring company, template path and whatever the invoiceRun adds for the mode named by
        /// whichPart.
        /// </summary>
        public static factor_direct_bill_inputs_and_results processInvoices(string whichPart,
            List<invoices> invoicesSubset, string mc_number, factor_direct_bill_inputs_and_results invoice_summarized)
        {
            invoiceRun miscInv = new invoiceRun();
            // This number replaces the Next_Invoice_Number the company query returns (see below),
            // so it is the base used for the override checks.
            long next_inv_num = next_invoice_number_calculate();
            miscInv.doc_Table = "tblTestDocs";

            // Lists the invoice numbers already used by this MC, with null or sub-1000 values read
            // as 1001; it is used only to tell whether an override number is already taken.
            DataTable ActualInvoiceNumbers = getData.get_dt("SELECT IF (IFNULL(LoadInvoiceNumber,0) < 1000, 1001, CONVERT(LoadInvoiceNumber, UNSIGNED)) AS InvNumber" +
                " FROM tblLoads1 WHERE LoadThisCo = '" + MySqlHelper.EscapeString(mc_number ?? "") + "' ORDER BY CONVERT(LoadInvoiceNumber, UNSIGNED)");

            miscInv.invoice_summarized_ = invoice_summarized;

            miscInv.starttime = "Started at:  " + DateTime.Now.ToString();
            // Subquery that takes the highest invoice number of length InvoiceNumberLength and
            // adds one, or gives 1001 when that number is under 1000; for example, a last number
            // of 1234 yields 1235.
            string getNextInvoiceNumberSQL = string.Format("SELECT IF (IFNULL(LoadInvoiceNumber,0) < 1000, 1001, CONVERT(LoadInvoiceNumber, UNSIGNED) + 1) AS InvNumber" +
                " FROM tblLoads1 WHERE LoadThisCo = @mc AND LENGTH(LoadInvoiceNumber) = {0} ORDER BY CONVERT(LoadInvoiceNumber, UNSIGNED) DESC LIMIT 1",
                InvoiceNumberLength);

            string SQLgetComp = "SELECT MC_Number,CoName,CoAddress,CoCity,CoState,CoZip,CoTelephone,CoEmail,CoContactName,CoContactTitle,CoEIN,InvoiceNickName,(" + getNextInvoiceNumberSQL + ") AS Next_Invoice_Number" +
                " FROM tblThisCo WHERE MC_Number = @mc";

            string FactCoSQL = "SELECT * FROM tblFactoringCompany WHERE MC = @mc";

            miscInv.comp = new company();
            miscInv.factCo = new factoringCompany();

            miscInv.submitter = time.getUserName();
            // Formatted as yyyy-MM-dd HH:mm:ss, which MySQL DATETIME columns accept.
            miscInv.submitTime = FactorSubmittedTime.ToString("yyyy-MM-dd HH:mm:ss");

            // If either query finds no row, an empty company or factoring company is used in its
            // place.
            using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                // Dapper maps the row's columns onto company by name; the @mc parameter is shared
                // by both queries and by the embedded subquery.
                miscInv.comp = conn.Query<company>(SQLgetComp, new { mc = mc_number }).FirstOrDefault() ?? new company();
                miscInv.factCo = conn.Query<factoringCompany>(FactCoSQL, new { mc = mc_number }).FirstOrDefault() ?? new factoringCompany();
                // Also published on the invoices form so that the UI sees the same factoring
                // company this run uses.
                UI.frmInvoices.InvoiceFactoringCompany = miscInv.factCo;
            }

            // Overrides the value from the company query, so the SQL subquery result is not what
            // drives numbering here.
            miscInv.comp.Next_Invoice_Number = next_inv_num;
            // The template is looked for under the name given by the factoring company and then
            // under that name with "x" appended, so a name ending in .doc is also tried as .docx.
            // A missing file is fetched from the setup templates, with any fetch error ignored.
            string template_file = Helper.doc_Destination + "/1029/" + miscInv.factCo.FStatementTemplateLocation;
            // The first fetch is attempted only when neither variant is on disk.
            if (!File.Exists(template_file) && !File.Exists(template_file + "x"))
            {
                try { Files.Files.get_setup_template(template_file, "", Dept.TEMPLATES, true); }
                catch { }
            }
            if (!File.Exists(template_file))
            {
                template_file = Helper.doc_Destination + "/1029/" + miscInv.factCo.FStatementTemplateLocation + "x";
                if (!File.Exists(template_file))
                {
                    try { Files.Files.get_setup_template(template_file, "", Dept.TEMPLATES, true); }
                    catch { }
                }
            }
            // An empty path tells later steps that no template was found.
            if (!File.Exists(template_file))
            {
                template_file = "";
            }

            miscInv.invoice_summarized_.template_file = template_file;

            // Keeps the computed number so that the prompts can show it and the check after them
            // can fall back to it.
            long next_inv_num_to_use = miscInv.comp.Next_Invoice_Number;

            // enforce an invoice_number_override if any
            if (whichPart == "Create Invoice" && miscInv.comp.Next_Invoice_Number < NEXT_INVOICE_NUMBER_OVERIDE)
            {
                if (MessageBoxAdv.Show(string.Format("Confirm that you are changing the next Invoice Number to {0} instead of {1}" +
                    " (which is based on the current last invoice number ({2}) + 1)",
                    NEXT_INVOICE_NUMBER_OVERIDE, next_inv_num_to_use, next_inv_num_to_use - 1),
                    "CHANGING INVOICE NUMBER SEQUENCE", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    miscInv.comp.Next_Invoice_Number = NEXT_INVOICE_NUMBER_OVERIDE;
                }
            }
            else if (whichPart == "Create Invoice" && NEXT_INVOICE_NUMBER_OVERIDE > 1000 && NEXT_INVOICE_NUMBER_OVERIDE != miscInv.comp.Next_Invoice_Number &&
               new DataView(ActualInvoiceNumbers, string.Format("InvNumber = '{0}'", NEXT_INVOICE_NUMBER_OVERIDE), "", DataViewRowState.CurrentRows).ToTable().Rows.Count < 1 &&
                MessageBoxAdv.Show(string.Format("Confirm that you are creating Invoice Number {0} instead of {1}" +
                " (which is based on the current last invoice number ({2}) + 1)",
                NEXT_INVOICE_NUMBER_OVERIDE, next_inv_num_to_use, next_inv_num_to_use - 1),
                "CREATING INVOICE NUMBER THAT IS OUT OF SEQUENCE", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                miscInv.comp.Next_Invoice_Number = NEXT_INVOICE_NUMBER_OVERIDE;
            }

            // Any number below 1001 falls back to the computed one.
            if (miscInv.comp.Next_Invoice_Number < 1001)
            {
                miscInv.comp.Next_Invoice_Number = next_inv_num_to_use;
            }

            miscInv.invoice_summarized_.carrier = miscInv.comp;
            miscInv.invoice_summarized_.factorComp = miscInv.factCo;
            // Fresh lists, so that only this run's update statements and prepared statement paths
            // are collected; createdInvoicesNow later joins update_SQL_list into one query.
            miscInv.invoice_summarized_.update_SQL_list = new List<string>();
            miscInv.invoice_summarized_.statements_prepared_path_list = new List<string>();

            List<invoices> invs = new List<invoices>();


            // Every mode needs Select, doNotInvoice not "Yes" and an empty Cancelled. Create needs
            // an invoice amount of 0; the other modes need more than 0. Factor needs
            // LoadFactoredAmount under 1 and ReFactor needs more than 0. Direct bill needs
            // doNotFactor "Yes" and no statement address, and ReDirect Bill needs an amount above
            // 0 and a statement address. An unknown whichPart does no work but still returns the
            // prepared summary.
            switch (whichPart)
            {
                case "Create Invoice":
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount == 0 && dd.doNotInvoice != "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled)).ToList();
                    miscInv.doCreateInvoices(mc_number, invs);
                    break;
                case "ReCreate Invoice":
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount > 0 && dd.doNotInvoice != "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled)).ToList();
                    miscInv.doCreateInvoices(mc_number, invs);
                    break;
                case "Factor":
                    // Factoring and direct-bill lists are ordered by invoice number before they
                    // become the data source for the run.
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount > 0 && dd.doNotInvoice != "Yes" && dd.doNotFactor != "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled) && dd.LoadFactoredAmount < 1).OrderBy(dd => dd.LoadInvoiceNumber).ToList();

                    miscInv.invoice_summarized_.invoices  /*Data source*/ = invs;
                    miscInv.doFactorInvoices(miscInv.invoice_summarized_);
                    break;
                case "ReFactor":
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount > 0 && dd.doNotInvoice != "Yes" && dd.doNotFactor != "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled) && dd.LoadFactoredAmount > 0).OrderBy(dd => dd.LoadInvoiceNumber).ToList();

                    miscInv.invoice_summarized_.invoices  /*Data source*/ = invs;
                    miscInv.doFactorInvoices(miscInv.invoice_summarized_);
                    break;
                case "Direct Bill":
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount > 0 && dd.doNotInvoice != "Yes" && dd.doNotFactor == "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled) && dd.DirectBillingAmount < 1 && string.IsNullOrWhiteSpace(dd.DirectBillingStatementAddress)).OrderBy(dd => dd.LoadInvoiceNumber).ToList();

                    miscInv.invoice_summarized_.invoices  /*Data source*/ = invs;
                    miscInv.doDirectBillInvoices(miscInv.invoice_summarized_);
                    break;
                case "ReDirect Bill":
                    invs = invoicesSubset.Where(dd => dd.Select && dd.LoadInvoiceAmount > 0 && dd.doNotInvoice != "Yes" && dd.doNotFactor == "Yes" && string.IsNullOrWhiteSpace(dd.Cancelled) && dd.DirectBillingAmount > 0 && !string.IsNullOrWhiteSpace(dd.DirectBillingStatementAddress)).OrderBy(dd => dd.LoadInvoiceNumber).ToList();

                    miscInv.invoice_summarized_.invoices  /*Data source*/ = invs;
                    miscInv.doDirectBillInvoices(miscInv.invoice_summarized_);
                    break;
            }
            return miscInv.invoice_summarized_;
        }

        /// <summary>
        /// Returns the input list unchanged when it stops early, otherwise the invoices held on the
        /// processInvoices result.
        /// </summary>
        public static List<invoices> createdInvoicesNow(List<invoices> toInv,
            bool ReInvoice = false, bool displayCompletedMessage = true, bool IsRevised = false, object ReInvoiceDate = null)
        {
            List<invoices> invoicesToReturn = toInv;

            invoices.factor_direct_bill_inputs_and_results response;
            int selected_loads_count = toInv.Count;
            string type_of_doc = "Invoiced";
            if (selected_loads_count == 0)
            {
                return invoicesToReturn;
            }

            // The MC number comes from the first load, so every document in the run is tied to
            // that carrier.
            string MC_Number_to_use = toInv.Select(a => a.LoadThisCo).FirstOrDefault(); /*MC GOTTEN FROM THE SELECTED LOAD, TO AVOID MIXING UP DOCS*/

            // Selected loads that already carry an invoice amount, meaning they were invoiced
            // before.
            List<invoices> to_input = toInv.Where(a => a.Select && a.LoadInvoiceAmount > 0).ToList();
            string typeOfInvoicing = "Create Invoice";

            if (ReInvoice == true)
            {
                typeOfInvoicing = "ReCreate Invoice";
            }

            if (typeOfInvoicing == "ReCreate Invoice")
            {
                // Re-invoicing needs every passed load to be selected and already invoiced. For
                // example, with 3 loads of which 2 are invoiced, the message reads "Some, or all
                // the selected loads have not been previously Invoiced". Messages are appended to
                // InvoiceErrorMessages, not shown here.
                if (to_input.Count < selected_loads_count)
                {
                    string errorMessage = (selected_loads_count == 1 ? "S" : "Some, or all the s") + "elected load" + (selected_loads_count == 1 ? " has " : "s have ") + "not been previously " + type_of_doc + ".\nPlease select loads that have previously been " + type_of_doc + ", before you proceed";
                    InvoiceErrorMessages = InvoiceErrorMessages + "\n" + errorMessage;
                    return invoicesToReturn;
                }

                toInv.ForEach(invoice => { invoice.re_Invoice = true; });
                // IsRevised skips the prompt; otherwise loads are marked revised only when the
                // user types REVISED and presses OK.
                if (IsRevised)
                {
                    toInv.ForEach(invoice => { invoice.re_Invoice_As_Revised = true; });
                }
                else
                {
                    (string, string, bool) response_to_mark_reInvoice = validateActions(new input_dialog()
                    {
                        ok_text = "REVISED",
                        msgTitle = "MARK INVOICE AS REVISED?",
                        msgInstructions = "Enter 'REVISED' below, to mark invoice as Revised",
                        msgInputHeader1 = "Your Entry:",
                        msgPlaceHolderPlusInputValue1 = "Type 'REVISED' in capitals here, to proceed"
                    });
                    if (response_to_mark_reInvoice.Item3)
                    {
                        toInv.ForEach(invoice => { invoice.re_Invoice_As_Revised = true; });
                    }
                }

                // Now is the default date. A ReInvoiceDate that parses replaces it only if it is
                // later than noon on 1 Jan 2000, and an earlier parsed date silently keeps Now. A
                // null or unparseable value opens the date prompt instead.
                DateTime reInvoiceDate = DateTime.Now;
                toInv.ForEach(invoice => { invoice.re_Invoice_Date = reInvoiceDate; });
                DateTime _invDate;
                if (ReInvoiceDate != null && DateTime.TryParse(ReInvoiceDate.ToString(), out _invDate))
                {
                    if (_invDate > new DateTime(2000, 1, 1, 12, 0, 0))
                    {
                        toInv.ForEach(invoice => { invoice.re_Invoice_Date = _invDate; });
                    }
                }
                else
                {
                    (string, string, bool) response_to_mark_reInvoice_date = validateActions(new input_dialog()
                    {
                        ok_text = "DATE",
                        msgTitle = "ENTER THE RE-INVOICE DATE",
                        msgInstructions = "To confirm date, enter 'DATE' below",
                        msgInputHeader1 = "Your Entry:",
                        msgPlaceHolderPlusInputValue1 = "Type 'DATE' in capitals here, to proceed",
                        msgInputHeader2 = "Valid Date Here:",
                        dateDefault = DateTime.Today.ToString("yyyy-MM-dd"),
                        control_to_use = "DateTimePicker"
                    });
                    if (response_to_mark_reInvoice_date.Item3)
                    {
                        // The date picker's value comes back as the second text, and it is applied
                        // only if it parses.
                        if (DateTime.TryParse(response_to_mark_reInvoice_date.Item2, out DateTime InvDate))
                        {
                            toInv.ForEach(invoice => { invoice.re_Invoice_Date = InvDate; });
                        }
                    }
                }
            }
            else
            {
                // For a new invoice run, any selected load that was already invoiced stops the
                // whole run.
                if (type_of_doc == "Invoiced" && to_input.Count > 0)
                {
                    string errorMessage = (selected_loads_count == 1 ? "S" : "Some, or all the s") + "elected load" + (selected_loads_count == 1 ? " has " : "s have ") + "been previously " + type_of_doc + ".\nPlease select loads that have not yet been " + type_of_doc + ", before you proceed";
                    InvoiceErrorMessages = InvoiceErrorMessages + "\n" + errorMessage;
                    return invoicesToReturn;
                }
            }

            // The response is seeded with the whole list and labelled "Create Invoice", while
            // processInvoices receives the actual mode in typeOfInvoicing.
            response = new factor_direct_bill_inputs_and_results(MC_Number_to_use, "Create Invoice", toInv);
            response = processInvoices(typeOfInvoicing, toInv, MC_Number_to_use, response);

            // assign the invoices
            string update_SQL = string.Join(";", response.update_SQL_list.ToArray());
            updateData.updateQRY(update_SQL);

            // Each invoice file is queued under its load and carrier, with FileInfo.Name giving
            // just the file name from the full path.
            foreach (invoices ii in response.invoices)
            {
                DocumentStorageService.QueueDocument(ii.full_invoice_path, new FileInfo(ii.full_invoice_path).Name,
                ii.LoadNumber, "", "Invoice", Dept.LOAD_DOCUMENTS, ii.LoadThisCo,  Helper.doc_Destination);
            }

            invoicesToReturn = response.invoices;

            string buttonText = "Click OK to close - OR - Cancel to disregard";
            if (displayCompletedMessage)
            {
                // With showTextBox false, the box shows only the message and the OK and Cancel
                // buttons, widened by 50 pixels.
                Helper.InputBox("Invoicing Complete", "Invoicing completed", ref buttonText, 50, false);
            }
            return invoicesToReturn;
        }

        /// <summary>
        /// Builds one follow-up email per invoice from the carrier's contact details. Only the
        /// first email, plus a list of loads lacking a broker email, is written to invEmails.txt in
        /// the MC folder and opened for manual sending.
        /// </summary>
        public static List<invoiceFollowUp> sendInvoiceFollowUpEmails(List<invoices> invoices,
                                                                      string MC_Number, company carrier, double minimumDays = 25.0, double maximumDays = 27.0)
        {
            List<invoiceFollowUp> followUpEmails = new List<invoiceFollowUp>();

            foreach (invoices invItem in invoices)
            {
                invoiceFollowUp iF = new invoiceFollowUp();

                // Hours 0–11 give "morning", 12–17 "afternoon" and 18–23 "evening"; for example,
                // 14:05 gives "Good afternoon".
                string timeOfDay = DateTime.Now.Hour < 12 ? "morning" : DateTime.Now.Hour < 18 ? "afternoon" : "evening";

                // Replacing All Inputs Variable names with their actual Values to be used in the Email Object.

                string factCompany = invItem.LoadFactoringCompany;
                // The format "$ #,##0.00" renders 1234.5 as "$ 1,234.50".
                string invAmount = invItem.LoadInvoiceAmount.ToString("$ #,##0.00");
                string loadNo = invItem.LoadNumber;
                string invNo = invItem.LoadInvoiceNumber;
                string invDate = invItem.LoadInvoiceDate.ToString("MM/dd/yyyy");
                string CoContact = carrier.CoContactName;
                string CoName = carrier.CoName;
                string CoPhone = carrier.CoContactPhone;
                string MCno = MC_Number;

                string message = "Good " + timeOfDay + "\n\nAccording to our records, and those of the factoring company (" + factCompany + "), it appears that your balance of " + invAmount + " is still outstanding. " +
                    "\n\nIn the event that you have not received these messages and documents, we have provided a summary of your account below." +
                    "\n\nLoad Number: " + loadNo +
                    "\nInvoice Number: " + invNo +
                    "\nInvoice Date: " + invDate +
                    "\nInvoice Amount: " + invAmount +
                     "\n\nWe would much appreciate if you would let us know the status of this payment." +
                     "\nPlease Note: The invoice amount is payable to " + factCompany +
                     "\n\nThank you for your prompt response to this request and for your continued business." +
                     "\n\nSincerely" +
                     "\n\n" + CoContact +
                     "\nAccounts Receivable" +
                     "\n" + CoName +
                     "\nMC# " + MCno +
                     "\n" + CoPhone;

                iF.emailSender = carrier.CoEmail;
                iF.emailReceiver = invItem.LoadBrokerInvoiceEmail;
                iF.emailSubject = "Load Number " + loadNo + " Payment Inquiry";
                iF.emailMessage = message;



                followUpEmails.Add(iF);
            }

            string missingBrokerEmails = "";
            foreach (invoiceFollowUp iF in followUpEmails)
            {
                if (string.IsNullOrWhiteSpace(iF.emailReceiver))
                {
                    if (missingBrokerEmails == "")
                    {
                        // Removing " Payment Inquiry" from the subject leaves "Load Number X",
                        // which lists the load whose broker email is blank.
                        missingBrokerEmails = "\n\nMISSING BROKER EMAIL(S)\n " + iF.emailSubject.Replace(" Payment Inquiry", "") + "\n";
                    }
                    else
                    {
                        missingBrokerEmails += " " + iF.emailSubject.Replace(" Payment Inquiry", "") + "\n";
                    }
                }
            }

            if (followUpEmails.Count > 0)
            {
                string emailsFilePath = Helper.pre_doc_Destination + MC_Number + "/invEmails.txt";
                // The file is overwritten on each call and holds only the first email followed by
                // the missing-email list.
                string emailLines = "FROM: " + followUpEmails[0].emailSender + "\nTO: " + followUpEmails[0].emailReceiver + "\nSUBJECT: " + followUpEmails[0].emailSubject +
                     "\n\nMESSAGE: " + followUpEmails[0].emailMessage + missingBrokerEmails;
                File.WriteAllText(emailsFilePath, emailLines);
                if (File.Exists(emailsFilePath))
                {
                    Helper.openItem(emailsFilePath); // Check the file and send the documents manually.
                }
            }

            return followUpEmails;
        }

        /// <summary>
        /// ACH is the default. The choice switches to wire only when the returned text is exactly
        /// "WIRE"; the test uses the text, not the confirmed flag, and any other entry, "ACH"
        /// included, keeps ACH.
        /// </summary>
        public static settlement_options settle_options()
        {
            settlement_options settl_options = new settlement_options() { ach_ = true };
            (string, string, bool) response = validateActions(new input_dialog()
            {
                ok_text = "WIRE",
                msgTitle = "SELECT WIRE OR ACH FROM FACTORING (ACH IS THE DEFAULT)",
                msgInstructions = "For wire, enter 'WIRE' or for ach enter 'ACH' below",
                msgInputHeader1 = "Your Entry:",
                msgPlaceHolderPlusInputValue1 = "Type 'WIRE' or 'ACH' in capitals here, to proceed",
            });
            if (response.Item1.Equals("WIRE"))
            {
                settl_options.ach_ = false;
                settl_options.wire_ = true;
            }
            return settl_options;
        }

        /// <summary>
        /// Returns both entered texts whatever the user did, plus a flag that is true only for OK
        /// with the first text equal to ok_text. The comparison is case-sensitive, so "revised"
        /// does not match "REVISED". Pressing OK without editing also fails, because the box is
        /// pre-filled with the placeholder text.
        /// </summary>
        public static (string, string, bool) validateActions(input_dialog inputs)
        {
            string input_text1 = inputs.msgPlaceHolderPlusInputValue1,
                    input_text2 = inputs.msgPlaceHolderPlusInputValue2;
            bool confirmed = false;
            if (InputBox(inputs, ref input_text1, ref input_text2, inputs.locationLeft, inputs.locationTop) == DialogResult.OK)
            {
                if (inputs.ok_text.Equals(input_text1))
                {
                    confirmed = true;
                }
            }
            return (input_text1, input_text2, confirmed);
        }

        /// <summary>
        /// Builds a modal fixed-size dialog. extraWidth widens the label and text box and moves
        /// both buttons right by the same amount, Enter maps to OK and Esc to Cancel. value
        /// receives the text box contents whichever button closed the form.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value,
            int extraWidth = 0, bool showTextBox = true)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.TopMost = true;
            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox.TextAlign = HorizontalAlignment.Center;
            if (!showTextBox)
            {
                textBox.Visible = false;
            }
            form.BackColor = appColors.inputs_BackColor2;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 17, 372 + extraWidth, 13);
            textBox.SetBounds(12, 36, 372 + extraWidth, 20);
            buttonOk.SetBounds(228 + extraWidth, 72, 75, 23);
            buttonCancel.SetBounds(309 + extraWidth, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396 + extraWidth, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is the larger of 300 + extraWidth and the auto-sized label's right edge
            // plus 10 + extraWidth, so long prompts are not cut off.
            form.ClientSize = new Size(Math.Max(300 + extraWidth, label.Right + 10 + extraWidth), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            if (extraWidth > 0)
            {
                // Puts the caret after any pre-filled text in the wider boxes.
                textBox.SelectionStart = textBox.Text.Length;
            }

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }
    }
}
