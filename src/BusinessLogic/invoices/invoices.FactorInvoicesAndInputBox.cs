/*
 * Builds and submits factoring or direct-bill invoice packages for selected loads, and provides a
 * modal input prompt plus small formatting helpers. FACTOR_INVOICES loads the invoices (from the
 * caller or from tblLoads1), checks whether the selected loads were already factored or direct
 * billed, and runs a factorWorker or directBillWorker on a BackgroundWorker. After the worker
 * finishes, it applies the collected SQL updates, queues the prepared statements for storage, and
 * uploads files or fills emailDataFunction.Email_List. The static PaymentInstructions and
 * DirectBillOptions objects are shared state that decide email recipients, subjects and bodies.
 * InputBox is independent of that flow and returns the user's entries through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.invoices
{
    public partial class invoices
    {
        /// <summary>
        /// Settings for direct-bill emails, read through the static DirectBillOptions field.
        /// </summary>
        public class directBillOptions
        {
            /// <summary>
            /// When true and the run is a direct bill, FACTOR_INVOICES queues one email per invoice
            /// with that invoice's combined PDF, instead of one email per package folder.
            /// </summary>
            public bool SendIndividualEmails { get; set; }
            /// <summary>
            /// Receiver for individual direct-bill emails. When blank or whitespace, the receiver
            /// becomes the placeholder text "Enter Broker Invoice Email Here".
            /// </summary>
            public string EmailTo { get; set; } = "";
            /// <summary>
            /// When true, an individual email's subject is the bare load number; otherwise it is
            /// "Invoice " followed by the invoice number.
            /// </summary>
            public bool UseLoadNumberSubject { get; set; }
            public bool NamePackageWithLoadNumber { get; set; }
            public bool IncludeRemittance { get; set; }
        }
        /// <summary>
        /// Bank details and broker email used for direct billing, read through the static
        /// PaymentInstructions field.
        /// </summary>
        public class invoicePaymentInstructions
        {
            /// <summary>
            /// Only when true does InvoiceEmailMessage append the bank block below the standard
            /// text.
            /// </summary>
            public bool EnterPaymentInstructions { get; set; }

            public string AccountName { get; set; }

            public string RoutingNumber { get; set; }

            public string AccountNumber { get; set; }

            public string BankName { get; set; }

            public bool DefaultAccount { get; set; }

            /// <summary>
            /// Receiver for per-folder direct-bill emails. When blank, the placeholder text is used
            /// instead.
            /// </summary>
            public string BrokerEmail { get; set; }
        }

        public class invoiceFollowUp
        {
            public string emailSender { get; set; }

            public string emailReceiver { get; set; }

            public string emailSubject { get; set; }

            public string emailMessage { get; set; }
        }



        /// <summary>
        /// One document row from tblTestDocs, attached to an invoice's Docs list during
        /// re-factoring or re-direct-billing.
        /// </summary>
        public class load_docs
        {
            public long Doc_ID { get; set; }

            public string LoadNumber { get; set; }

            public string Doc_MC { get; set; }

            public string Doc_Name { get; set; }

            public string Doc_Dept { get; set; }

            public string Doc_Title { get; set; }

            public string OtherIDNumber { get; set; }


            /// <summary>
            /// Holds no value until file_exists has been read once, because that getter is what
            /// assigns it.
            /// </summary>
            public string doc_full_path { get; set; }

            /// <summary>
            /// Reading this property changes the object: it may shorten Doc_Name and it always
            /// overwrites doc_full_path before testing for the file on disk.
            /// </summary>
            public bool file_exists
            {
                get
                {
                    string documentDestination = Helper.pre_doc_Destination + Doc_MC;
                    // Strips the stored prefix so the name matches the file under the department
                    // folder. For example, with Doc_MC "500", Doc_Dept "7" and Doc_Name
                    // "500-7-bol.pdf", Doc_Name becomes "bol.pdf" and the path ends in
                    // "500/7/bol.pdf".
                    if (Doc_Name.StartsWith(Doc_MC + "-"))
                    {
                        // Replace removes every occurrence of "MC-Dept-". If the department in the
                        // name differs, nothing matches and the name stays unchanged.
                        Doc_Name = Doc_Name.Replace(Doc_MC + "-" + Doc_Dept + "-", "");
                    }
                    var detPath = documentDestination + "/" + Doc_Dept + "/" + Doc_Name;
                    this.doc_full_path = detPath;
                    if (System.IO.File.Exists(detPath))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Computed from the current Doc_Name, so it matches doc_full_path only after
            /// file_exists has already stripped any prefix.
            /// </summary>
            public string doc_full_path_build => Helper.pre_doc_Destination + Doc_MC + "/" + Doc_Dept + "/" + Doc_Name;
        }


        public partial class loadDocServer
        {
            public string server_name { get; set; }
        }



        /// <summary>
        /// Defaults to true, so rows Dapper creates from the load query count as selected.
        /// FACTOR_INVOICES processes only invoices where this is true.
        /// </summary>
        public bool Select { get; set; } = true;

        public DateTime re_Invoice_Date { get; set; } = new DateTime(2000, 1, 1);
        private string Loves_Schedule_Done = "";

        /// <summary>
        /// Shows a modal prompt whose labels and initial texts come from inputMsg. The second entry
        /// uses a text box, a DateTimePicker or a ComboBox, depending on control_to_use. Entries
        /// are written back through the ref parameters whatever button closed the form, so callers
        /// must check the returned DialogResult. A location of -1 on an axis centers the form on
        /// that axis.
        /// </summary>
        public static DialogResult InputBox(input_dialog inputMsg, ref string input_value1, ref string input_value2, int locationLeft = -1, int locationTop = -1)
        {
            Form form = new Form();
            // Reading Handle forces creation of the window handle and records it in inputBoxHandle
            // before the form is shown.
            inputBoxHandle = form.Handle;
            form.Text = "ManageTrucksRight (ELNEBEX)    Event Confirmation";
            form.Font = new Font(Helper.font_name_black, 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            form.TopMost = true;

            var txtTitle = new System.Windows.Forms.TextBox();
            var txtInstructions = new System.Windows.Forms.TextBox();
            var txtInput = new System.Windows.Forms.TextBox();
            var txtInput2 = new System.Windows.Forms.TextBox();
            var txtHeader1 = new System.Windows.Forms.TextBox();
            var txtHeader2 = new System.Windows.Forms.TextBox();
            var comboBoxEntry = new System.Windows.Forms.ComboBox();
            var dtpDate = new System.Windows.Forms.DateTimePicker();
            var btnOK = new System.Windows.Forms.Button();
            var btnCancel = new System.Windows.Forms.Button();


            comboBoxEntry.FormattingEnabled = true;
            comboBoxEntry.Font = new Font(Helper.font_name_black, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);

            dtpDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dtpDate.Font = new Font(Helper.font_name_semibold, 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;

            btnOK.Font = new Font(Helper.font_name_black, 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular, GraphicsUnit.Point, 0);

            txtTitle.BackColor = appColors.inputs_BackColor2;
            txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtTitle.Enabled = false;
            txtTitle.Font = new Font(Helper.font_name_black, 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTitle.Location = new Point(3, 3);
            txtTitle.Name = "txtConfirmActionHeader";
            txtTitle.Size = new Size(592, 26);
            txtTitle.TabIndex = 0;
            txtTitle.Text = "Create Invoice";
            txtTitle.TextAlign = HorizontalAlignment.Center;

            txtInstructions.BackColor = appColors.inputs_BackColor2;
            txtInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtInstructions.Enabled = false;
            txtInstructions.Font = new Font(Helper.font_name_semibold, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtInstructions.Location = new Point(3, 42);
            txtInstructions.Name = "txtConfirmActionInstructions";
            txtInstructions.Size = new Size(592, 22);
            txtInstructions.TabIndex = 1;
            txtInstructions.Text = "To create an invoice, please type 'INVOICE' in caps, below";

            txtHeader1.BackColor = appColors.inputs_BackColor2;
            txtHeader1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtHeader1.Enabled = false;
            txtHeader1.Font = new Font(Helper.font_name_black, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtHeader1.Location = new Point(3, 73);
            txtHeader1.Name = "txtConfirmActionHeaderValue";
            txtHeader1.Size = new Size(166, 22);
            txtHeader1.TabIndex = 7;
            txtHeader1.Text = "Your Entry:";

            txtInput.BackColor = SystemColors.Info;
            txtInput.Font = new Font(Helper.font_name_semibold, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtInput.Location = new Point(175, 70);
            txtInput.Name = "txtConfirmActionInputValue";
            txtInput.Size = new Size(420, 29);
            txtInput.TabIndex = 2;
            txtInput.Text = "Type 'INVOICE' in caps, here";
            txtInput.TextAlign = HorizontalAlignment.Center;

            txtHeader2.BackColor = appColors.inputs_BackColor2;
            txtHeader2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtHeader2.Enabled = false;
            txtHeader2.Font = new Font(Helper.font_name_black, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtHeader2.Location = new Point(3, 105);
            txtHeader2.Name = "txtConfirmActionHeader2Value";
            txtHeader2.Size = new Size(166, 22);
            txtHeader2.TabIndex = 5;
            txtHeader2.Text = "New Load Number:";

            txtInput2.BackColor = SystemColors.Info;
            txtInput2.Font = new Font(Helper.font_name_semibold, 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtInput2.Location = new Point(175, 102);
            txtInput2.Name = "txtConfirmActionInput2Value";
            txtInput2.Size = new Size(420, 29);
            txtInput2.TabIndex = 6;
            txtInput2.Text = "New Load Number here";
            txtInput2.TextAlign = HorizontalAlignment.Center;

            btnOK.Location = new Point(467, 137);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(61, 38);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new Point(534, 137);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(61, 38);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            // The date picker, the combo box and txtInput2 share one position, size and tab index.
            // The visibility switches below must keep exactly one of them showing.
            dtpDate.Location = new Point(175, 102);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(420, 29);
            dtpDate.TabIndex = 6;

            comboBoxEntry.Location = new Point(175, 102);
            comboBoxEntry.Name = "comboBoxEntry";
            comboBoxEntry.Size = new Size(420, 29);
            comboBoxEntry.TabIndex = 6;

            // These assignments replace the default texts set above, so those defaults never reach
            // the screen.
            txtTitle.Text = inputMsg.msgTitle;
            txtInstructions.Text = inputMsg.msgInstructions;
            txtHeader1.Text = inputMsg.msgInputHeader1;
            txtInput.Text = inputMsg.msgPlaceHolderPlusInputValue1;
            txtHeader2.Text = inputMsg.msgInputHeader2;
            txtInput2.Text = inputMsg.msgPlaceHolderPlusInputValue2;

            // Starts with the second row hidden. It becomes visible only for a date picker, a
            // combo box, or a non-blank second header.
            txtHeader2.Visible = txtInput2.Visible = false;
            dtpDate.Visible = comboBoxEntry.Visible = false;

            if (inputMsg.control_to_use == "DateTimePicker")
            {
                txtHeader2.Visible = dtpDate.Visible = true;
                DateTime inDate;
                // A failed parse leaves inDate at its default. It is then set to 2000-01-01, which
                // fails the next check, so the picker keeps its own initial value.
                DateTime.TryParse(inputMsg.dateDefault, out inDate);
                if (inDate == default)
                    inDate = new DateTime(2000, 1, 1);
                // Only dates after 2000-01-02 and earlier than five years from now are applied.
                // For example, a default date ten years ahead is ignored.
                if (inDate > new DateTime(2000, 1, 2))
                {
                    if (inDate < DateTime.Now.AddYears(5))
                    {
                        dtpDate.Value = inDate;
                    }
                }
                txtInput2.Visible = comboBoxEntry.Visible = false;
            }
            else if (inputMsg.control_to_use == "ComboBox")
            {
                txtHeader2.Visible = comboBoxEntry.Visible = true;
                txtInput2.Visible = dtpDate.Visible = false;
                // The first item becomes the initial text. With a null or empty list the box keeps
                // whatever items it had and shows no text.
                if (inputMsg.comboBoxItems != null && inputMsg.comboBoxItems.Count > 0)
                {
                    comboBoxEntry.Items.Clear();
                    comboBoxEntry.Items.AddRange(inputMsg.comboBoxItems.ToArray());
                    comboBoxEntry.Text = comboBoxEntry.Items[0].ToString();
                }
            }
            else if (!string.IsNullOrWhiteSpace(inputMsg.msgInputHeader2))
            {
                txtHeader2.Visible = txtInput2.Visible = true;
                dtpDate.Visible = comboBoxEntry.Visible = false;
            }

            form.BackColor = appColors.inputs_BackColor2;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Fixed client size that fits the hard-coded control positions, whose buttons sit at y
            // 137 with height 38.
            form.ClientSize = new Size(615, 196);

            form.Controls.AddRange(new Control[2]
            {
                    txtTitle,
                    txtInstructions
            });
            form.Controls.AddRange(new Control[3]
            {
                txtInput,
                txtInput2,
                txtHeader1
            });
            form.Controls.AddRange(new Control[3]
            {
                txtHeader2,
                dtpDate,
                comboBoxEntry
            });
            form.Controls.AddRange(new Control[2]
            {
                btnOK,
                btnCancel
            });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
            // Both values at -1 lets Windows center the form. If only one is given, the other axis
            // is centered on the primary screen's working area.
            if (locationTop == -1 && locationLeft == -1)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                // Form.Width and Height include the borders and are read after ClientSize is set.
                // For example, a 1920-wide working area and a 640-wide form give a centered left
                // of 960 - 320 = 640.
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                int centeredLeft = workingArea.Width / 2 - form.Width / 2;
                int centeredTop = workingArea.Height / 2 - form.Height / 2;
                form.Top = ((locationTop <= -1) ? centeredTop : locationTop);
                form.Left = ((locationLeft <= -1) ? centeredLeft : locationLeft);
            }
            DialogResult result = form.ShowDialog();
            // The first value always comes from txtInput. The second comes from whichever control
            // was shown, and the picker's Text is a short date string.
            input_value1 = txtInput.Text;
            if (inputMsg.control_to_use == "DateTimePicker")
            {
                input_value2 = dtpDate.Text;
                return result;
            }

            if (inputMsg.control_to_use == "ComboBox")
            {
                input_value2 = comboBoxEntry.Text;
                return result;
            }

            input_value2 = txtInput2.Text;
            return result;
        }

        /// <summary>
        /// Contains no await, so it runs to completion on the caller's thread. The UI stays
        /// responsive through Application.DoEvents while the worker runs. Invoice_Activity decides
        /// the path: any value containing "Factor" goes to the factoring worker, and any other
        /// value containing "Direct" goes to the direct-bill worker.
        /// </summary>
        public static async Task FACTOR_INVOICES(string Invoice_Activity, DateTime submissionDate, List<invoices> AllInvoices, List<string> LoadNumbers, List<string> InvoiceNumbers, string MaxFileSize = "20")
        {
            var submission = new factorSubmission();
            submission.MaxFileSize = MaxFileSize;
            submission.mcNum = Helper.carrier.Item1;
            FactorSubmittedTime = submissionDate;
            // The database is queried only when no invoices are passed in and load or invoice
            // numbers are given. Load numbers take priority over invoice numbers.
            if ((AllInvoices == null || AllInvoices.Count < 1) && ((LoadNumbers?.Count > 0) || InvoiceNumbers?.Count > 0))
            {
                string condition = "";
                if (LoadNumbers?.Count > 0)
                {
                    condition = "LoadNumber IN @LoadNumbers";
                }
                else if (InvoiceNumbers?.Count > 0)
                {
                    condition = "LoadInvoiceNumber IN @InvoiceNumbers";
                }
                // Falls back to the broker's stored invoice address when the load has none. It
                // uses the last non-null stop as the last delivery when LoadLastDelivery is null
                // or at most four characters long. Dapper expands the IN list parameters.
                string SQL = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadThisCo = @mcNum AND " + condition;
                AllInvoices = DapperAccess.getDataSimpleMySQL<invoices, object>(SQL, new { mcNum = submission.mcNum, LoadNumbers, InvoiceNumbers }, "");

            }
            // "Factor But Do Not Send" is treated as a factoring run that may also skip
            // integration uploads.
            bool IsRefactoringProcess = false;
            string Invoice_ActivityCorrect = "";
            if (Invoice_Activity == "Factor But Do Not Send")
            {
                IsRefactoringProcess = true;
                Invoice_ActivityCorrect = "Factor";
            }
            submission.SUBMIT_TIME = FactorSubmittedTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Only selected invoices go forward, and an empty selection ends the method with no
            // message.
            submission.toInv = AllInvoices.Where((invoices a) => a.Select).ToList();
            var LoadCount = submission.toInv.Count;
            if (LoadCount == 0) return;
            string directbilled = "Direct Billed";
            string factoered = "Factored";
            // Previously done is judged by a positive factored amount or a positive direct-billing
            // amount on the load.
            var allPrevFactored = submission.toInv.Where(a => a.Select && a.LoadFactoredAmount > 0).ToList();
            var allPrevDirectBilled = submission.toInv.Where(a => a.Select && a.DirectBillingAmount > 0).ToList();
            // For a "Factor But Do Not Send" run, the worker gets "ReFactor" if any selected load
            // was factored before; otherwise it gets "Factor".
            if (IsRefactoringProcess && allPrevFactored.Count > 0)
            {
                Invoice_ActivityCorrect = "ReFactor";
            }
            // Any activity containing "Factor", including "Factor But Do Not Send", is checked
            // against factoring history; every other activity is checked against direct-billing
            // history.
            var PreviousActvitity = Invoice_Activity.Contains("Factor") ? factoered : directbilled;
            if (Invoice_Activity == "ReFactor" || Invoice_Activity == "ReDirect Bill" || IsRefactoringProcess)
            {
                if (!IsRefactoringProcess)
                {
                    // A re-run needs every selected load to have the matching history. For
                    // example, 3 selected loads with only 2 previously factored gives 2 < 3, so
                    // the run stops.
                    if ((PreviousActvitity == factoered && allPrevFactored.Count < LoadCount) || (PreviousActvitity == directbilled && allPrevDirectBilled.Count < LoadCount))
                    {
                        // The error is appended to InvoiceErrorMessages rather than shown, so the
                        // caller must read and display it.
                        string msg = ((LoadCount == 1) ? "S" : "Some, or all the s") + "elected load" + ((LoadCount == 1) ? " has " : "s have ") + "not been previously " + PreviousActvitity + ".\nPlease select loads that have previously been " + PreviousActvitity + ", before you proceed";
                        InvoiceErrorMessages += "\n" + msg;
                        return;
                    }
                }
                // Re-runs attach the loads' existing documents from department '1001' to each
                // invoice, matched by load number.
                List<string> loadNumbers = submission.toInv.Select(a => a.LoadNumber).ToList();
                string document_sql = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE Doc_MC = @mcNum AND LoadNumber IN @loadNumbers AND Doc_Dept = '1001'";
                var documents = DapperAccess.getDataSimpleMySQL<load_docs, object>(document_sql, new { mcNum = submission.mcNum, loadNumbers }, "");

                // The nested loop compares every invoice with every document. An invoice with no
                // matching document keeps Docs as it was, which may be null.
                foreach (var InvoiceItem in submission.toInv)
                {
                    foreach (var doc in documents)
                    {
                        if (doc.LoadNumber == InvoiceItem.LoadNumber)
                        {
                            if (InvoiceItem.Docs == null)
                                InvoiceItem.Docs = new List<load_docs>();
                            InvoiceItem.Docs.Add(doc);
                        }
                    }
                }
            }
            else if ((PreviousActvitity == factoered && allPrevFactored.Count > 0) || (PreviousActvitity == directbilled && allPrevDirectBilled.Count > 0))
            {
                // A first-time run is blocked if even one selected load already has the matching
                // history, and an alert is shown.
                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info(((LoadCount == 1) ? "S" : "Some, or all the s") + "elected load" + ((LoadCount == 1) ? " has " : "s have ") + "been previously " + PreviousActvitity + ".\nPlease select loads that have not yet been " + PreviousActvitity + ", before you proceed", "NO ACTION TAKEN - VALID LOADS FOR " + ((PreviousActvitity == factoered) ? "FACTORING" : "DIRECT BILLING") + " REQUIRED");
                return;
            }
            // Cleared so that only the worker branch that runs below creates the factor object
            // read by the steps after it.
            submission.factor = null;
            if (Invoice_Activity.Contains("Factor"))
            {

                var worker = new factorWorker();
                worker.submission = submission;
                worker.FactorOrReFactor = Invoice_Activity;
                if (Invoice_Activity == "Factor But Do Not Send")
                {
                    worker.FactorOrReFactor = Invoice_ActivityCorrect;
                }


                // The inputs-and-results object carries the MC number, the activity and the
                // invoices into the worker. It also returns its results: missing-docs flag, SQL
                // list, statement paths and upload documents.
                worker.submission.factor = new factor_direct_bill_inputs_and_results(worker.submission.mcNum, worker.FactorOrReFactor, worker.submission.toInv);
                var factorBackgroundWorker = new BackgroundWorker();
                factorBackgroundWorker.DoWork += worker.doFactorWork;
                factorBackgroundWorker.RunWorkerCompleted += worker.submission.factorCompleted;
                factorBackgroundWorker.RunWorkerAsync();
                // Blocks until the worker stops while pumping UI messages, so the screen keeps
                // repainting and posted completion handling can run.
                while (factorBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            else if (Invoice_Activity.Contains("Direct"))
            {
                var worker = new directBillWorker();
                worker.submission = submission;
                worker.DirectBillOrReDirectBill = Invoice_Activity;
                if (Invoice_Activity == "Factor But Do Not Send")
                {
                    worker.DirectBillOrReDirectBill = Invoice_ActivityCorrect;
                }

                worker.submission.factor = new factor_direct_bill_inputs_and_results(worker.submission.mcNum, worker.DirectBillOrReDirectBill, worker.submission.toInv);
                var directBillBackgroundWorker = new BackgroundWorker();
                directBillBackgroundWorker.DoWork += worker.doDirectBillWork;
                directBillBackgroundWorker.RunWorkerCompleted += worker.submission.directBillCompleted;
                directBillBackgroundWorker.RunWorkerAsync();
                while (directBillBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            // When the worker reports missing documents, nothing is saved or emailed. Only the
            // load display is refreshed.
            if (submission.factor.hasMissingDocs)
            {
                Helper.updateLoadsAndClearLoadDisplay();
                return;
            }
            // When TestFactoringFileIntegration is true, database updates and statement storage
            // are skipped, but uploads and email queueing still happen.
            if (!TestFactoringFileIntegration)
            {
                // All update statements are sent as one semicolon-joined batch.
                updateData.updateQRY(string.Join(";", submission.factor.update_SQL_list.ToArray()));
                foreach (string statementPath in submission.factor.statements_prepared_path_list)
                {
                    // Each prepared statement file is queued as a factoring-statement document for
                    // the factor's MC number.
                    ELNEBEX.BusinessLogic.Files.DocumentStorageService.QueueDocument(statementPath, new FileInfo(statementPath).Name, "", "", "Factoring Statement", Dept.FACTORING_STATEMENT_DOCUMENTS, submission.factor.mc_number, Helper.doc_Destination);
                }
            }
            if (!submission.factor.isDirectBilling || submission.factor.isDirectBilling)
            {
                // If the worker listed no upload documents, the files are gathered from the
                // desktop package folder instead.
                if (submission.factor.documentsForUpload.Count < 1)
                {
                    submission.factor.documentsForUpload = filesForFTPFactoringCompany(submission.factor.desk_top_package_folder);
                }
                var docsForUpload = submission.factor.documentsForUpload;
                // Reset on every run, so only emails from this submission are in the list. This
                // method only collects them; it does not send them.
                emailDataFunction.Email_List = new List<emailDataFunction.emailThru>();
                // The integration upload runs only for factoring, when the factor company has
                // integration set to "Yes" and has credentials, and not for "Factor But Do Not
                // Send".
                if (!submission.factor.isDirectBilling && submission.factor.factorComp.useIntergrationToSubmit == "Yes" && submission.factor.factorComp.hasFactoringCredentials && !IsRefactoringProcess)
                {
                    // Each file is described with its own extension as the permanent one and
                    // ".tmp" as the temporary one. For one specific carrier number, the target
                    // folder gets "Archive/" appended.
                    List<ELNEBEX.BusinessLogic.files_ftp.uploadFiles.sftpFiles> source = new List<ELNEBEX.BusinessLogic.files_ftp.uploadFiles.sftpFiles>();
                    foreach (string item in docsForUpload)
                    {
                        source.Add(new ELNEBEX.BusinessLogic.files_ftp.uploadFiles.sftpFiles
                        {
                            sftpFile = new FileInfo(item).Name,
                            sourceFile = item,
                            sftpFolder = ((Helper.carrier.Item1 == "010104") ? (submission.factor.ftpFolderPath + "Archive/") : submission.factor.ftpFolderPath),
                            sftpPermanentExtension = Path.GetExtension(item),
                            sftpTemporaryExtension = ".tmp"
                        });
                    }

                    // The factor company's FNumber picks the upload method. A code with no
                    // matching branch, or a blank required field, leaves the value at -1 and
                    // uploads nothing.
                    var ftpReturn = -1;

                    if (!string.IsNullOrWhiteSpace(submission.factor.factorComp.CompanyIDCode) && submission.factor.factorComp.FNumber == "1014")
                    {
                        ftpReturn = ELNEBEX.BusinessLogic.files_ftp.uploadFiles.SendFileToServer.SendLOVES(docsForUpload, submission.factor.factorComp.ftpWebPath, submission.factor.factorComp.ftpUserName, submission.factor.factorComp.ftpPassword, submission.factor.factorComp.CompanyIDCode, "");
                    }
                    else if (!string.IsNullOrWhiteSpace(submission.factor.factorComp.ftpWebPath) && submission.factor.factorComp.FNumber == "1002")
                    {
                        ftpReturn = ELNEBEX.BusinessLogic.files_ftp.uploadFiles.SendFileToServer.SendTRIUMPH(source, submission.factor.factorComp.ftpWebPath, submission.factor.factorComp.ftpUserName, submission.factor.factorComp.ftpPassword);
                    }
                    else if (!string.IsNullOrWhiteSpace(submission.factor.factorComp.ftpWebPath) && submission.factor.factorComp.FNumber == "1004")
                    {
                        ftpReturn = ELNEBEX.BusinessLogic.files_ftp.uploadFiles.SendFileToServer.SendRTS(source, submission.factor.factorComp.ftpWebPath, submission.factor.factorComp.ftpUserName, submission.factor.factorComp.ftpPassword);
                    }

                    // With integration in use, emails go only to the carrier itself, one per
                    // package folder, as a copy of what was factored.
                    if (Helper.factoring_company.IncludeCarrierEmail)
                    {
                        var email_folders = Directory.GetDirectories(submission.factor.desk_top_package_folder, "For_Email_Number_*");
                        foreach (var email_folder in email_folders)
                        {
                            var files_for_email = Directory.GetFiles(email_folder, "*.*");
                            // Builds the subject from the folder name. For example,
                            // "For_Email_Number_2" becomes "Invoice Email_Number_2" and then
                            // "Invoice Email Number 2".
                            var email_sub = Path.GetFileName(email_folder)?.Replace("For_", "Invoice ").Replace("_", " ");
                            var attach_list = files_for_email.ToList();
                            string email_msg = "Attached are our invoices factored today.";
                            emailDataFunction.Email_List.Add(new emailDataFunction.emailThru
                            {
                                emailSender = Helper.carrier.Item4.compEmail,
                                emailReceiver = new List<string>() { Helper.carrier.Item4.compEmail },
                                emailCC = Helper.factoring_company.IncludeRepEmail ? new List<string>() { Helper.factoring_company.factorCompRepEmail } : new List<string>(),
                                emailBCC = new List<string>() { },
                                emailSubject = email_sub,
                                emailBody = email_msg,
                                emailAttachments = attach_list,
                                isHTML_Body = true
                            });
                        }
                    }
                }
                else if (submission.factor.isDirectBilling && ELNEBEX.BusinessLogic.invoices.invoices.DirectBillOptions.SendIndividualEmails)
                {
                    foreach (var invs in submission.factor.invoices)
                    {
                        // Invoices whose combined PDF does not exist on disk are skipped without
                        // any message.
                        string pdf_path = invs.combinedLoadDocumentPath;
                        if (!File.Exists(pdf_path))
                            continue;
                        emailDataFunction.Email_List.Add(new emailDataFunction.emailThru
                        {
                            emailSender = Helper.carrier.Item4.compEmail,
                            emailReceiver = new List<string>() { string.IsNullOrWhiteSpace(DirectBillOptions.EmailTo) ? "Enter Broker Invoice Email Here" : DirectBillOptions.EmailTo },
                            emailCC = new List<string>(),
                            emailBCC = new List<string>() { },
                            emailSubject = (DirectBillOptions.UseLoadNumberSubject ? invs.LoadNumber : ("Invoice " + invs.LoadInvoiceNumber)),
                            emailBody = InvoiceEmailMessage(),
                            emailAttachments = new List<string>() { pdf_path },
                            isHTML_Body = true
                        });
                    }
                }
                else
                {
                    // This branch covers factoring without integration, "Factor But Do Not Send",
                    // and direct billing without individual emails. Each "For_Email_Number_*"
                    // folder becomes one email with all of that folder's files attached.
                    var email_folders = Directory.GetDirectories(submission.factor.desk_top_package_folder, "For_Email_Number_*");
                    foreach (var email_folder in email_folders)
                    {
                        var files_for_email = Directory.GetFiles(email_folder, "*.*");
                        var email_sub = Path.GetFileName(email_folder)?.Replace("For_", "Invoice ").Replace("_", " ");
                        var attach_list = files_for_email.ToList();
                        // Direct-bill emails may carry bank instructions from InvoiceEmailMessage.
                        // Factoring emails use the fixed text.
                        string email_msg = submission.factor.isDirectBilling ? InvoiceEmailMessage() : "Attached are our invoices.\n\nKindly process as per our arrangement.";
                        var emailReceiver = new List<string>();
                        // Direct bills go to the broker email from PaymentInstructions, or to the
                        // placeholder text when it is blank. Factoring emails go to the factor
                        // company's address.
                        if (submission.factor.isDirectBilling)
                        {
                            if (!string.IsNullOrWhiteSpace(PaymentInstructions.BrokerEmail))
                                emailReceiver.Add(PaymentInstructions.BrokerEmail);
                            else
                                emailReceiver.Add("Enter Broker Invoice Email Here");
                        }
                        else
                        {
                            emailReceiver.Add(Helper.factoring_company.factorCompEmail);
                        }
                        // The factor representative is copied only on factoring emails. The
                        // carrier is blind-copied on either kind when IncludeCarrierEmail is set.
                        emailDataFunction.Email_List.Add(new emailDataFunction.emailThru
                        {
                            emailSender = Helper.carrier.Item4.compEmail,
                            emailReceiver = emailReceiver,
                            emailCC = !submission.factor.isDirectBilling ? (Helper.factoring_company.IncludeRepEmail ? new List<string>() { Helper.factoring_company.factorCompRepEmail } : new List<string>()) : new List<string>() { },
                            emailBCC = Helper.factoring_company.IncludeCarrierEmail ? new List<string>() { Helper.carrier.Item4.compEmail } : new List<string>(),
                            emailSubject = email_sub,
                            emailBody = email_msg,
                            emailAttachments = attach_list,
                            isHTML_Body = true
                        });
                    }
                }
            }

            // Runs after every path that gets past the selection and history checks, so the load
            // list reflects the new amounts and dates.
            Helper.updateLoadsAndClearLoadDisplay();
        }


        public static int InvoiceNumberLength = 4;
        public static long NEXT_INVOICE_NUMBER_OVERIDE = 1001;
        /// <summary>
        /// Static, so every caller in the process shares one instance. Its values at the time
        /// FACTOR_INVOICES runs decide the direct-bill recipients and the email bodies.
        /// </summary>
        public static invoicePaymentInstructions PaymentInstructions = new invoicePaymentInstructions();
        /// <summary>
        /// Shared static options read by FACTOR_INVOICES when it builds direct-bill emails.
        /// </summary>
        public static directBillOptions DirectBillOptions = new directBillOptions();
        /// <summary>
        /// Accumulates messages across calls with a leading newline each time. It is never cleared
        /// here, so the caller must clear it.
        /// </summary>
        public static string InvoiceErrorMessages = "";
        /// <summary>
        /// When true, FACTOR_INVOICES skips the database update batch and statement storage.
        /// </summary>
        public static bool TestFactoringFileIntegration = false;
        /// <summary>
        /// Formats a US-style number as "ddd-ddd-dddd", or returns an empty string if fewer than
        /// ten usable digits remain. For example, "1 (555) 123-4567" drops the leading 1 and yields
        /// "555-123-4567". Digits after the tenth are ignored, so longer inputs are cut to their
        /// first ten.
        /// </summary>
        public static Func<string, string> phoneFormat = delegate (string phoneNumber)
        {
            string formatted = "";
            int digitCount = 0;
            int dashCount = 0;
            if (!string.IsNullOrWhiteSpace(phoneNumber))
            {
                foreach (char c in phoneNumber.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        string digit = c.ToString();
                        digitCount++;
                        // Resetting the count drops a leading 1. Because the count is back at 1 on
                        // the next digit, every 1 at the start is dropped, not just the first.
                        if (digit == "1" && digitCount == 1)
                        {
                            digitCount = 0;
                        }
                        else if (digitCount < 11)
                        {
                            // Dashes go after the 3rd and 6th digits only. The 9th digit also
                            // raises dashCount, to 3, but dashCount < 3 then blocks a third dash.
                            if (digitCount % 3 == 0)
                            {
                                dashCount++;
                            }
                            formatted = formatted + digit + ((digitCount % 3 == 0 && dashCount < 3) ? "-" : "");
                        }
                    }
                }
            }
            // Exactly ten kept digits give 10 digits plus 2 dashes, 12 characters. Nine digits
            // give "555-123-456", 11 characters, so the result is empty.
            if (formatted.Length != 12)
            {
                return "";
            }
            return formatted;
        };

        /// <summary>
        /// Returns the standard invoice email text. Bank details are added only when
        /// EnterPaymentInstructions is set.
        /// </summary>
        internal static string InvoiceEmailMessage()
        {
            StringBuilder res = new StringBuilder("Attached are our invoices.\n\nKindly process as per our arrangement.");
            if (PaymentInstructions.EnterPaymentInstructions)
            {
                // Two AppendLine calls end the base sentence and leave one blank line before the
                // bank block.
                res.AppendLine().AppendLine();
                res.AppendLine("Make remittances payable to:");
                res.AppendLine("Bank Name: " + PaymentInstructions.BankName);
                res.AppendLine("Account Name: " + PaymentInstructions.AccountName);
                res.AppendLine("Routing Number: " + PaymentInstructions.RoutingNumber);
                res.AppendLine("Account Number: " + PaymentInstructions.AccountNumber);
            }
            return res.ToString();
        }
    }
}
