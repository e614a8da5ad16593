/*
 * Drives the main form's load save button, the filtered loads grid, PDF load document intake and
 * the main menu items that open other forms. Saving reads the entered load, then validates and
 * audits it against the stored load on a BackgroundWorker. The worker's completed handler writes
 * the queued driver adjustments and the load, and the finally block shows every message that the
 * shared lists collected. When a saved load's new total differs from an amount already invoiced,
 * factored or direct billed, the user must type UPDATE, and the load is then resubmitted on a
 * second worker. Each worker is waited on with an Application.DoEvents loop, so the calling
 * handler returns only after the work and its completed handler are done. Document intake matches
 * PDF file names to the carrier's load numbers, lets a dialog settle unmatched files, uploads the
 * result and renames each uploaded file with a done marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using FluentValidation.Results;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.invoices;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.SpreadsheetUploads;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using static ELNEBEX.BusinessLogic.emails.readEmailFromOutlook;
using static ELNEBEX.BusinessLogic.formats.ManageDocuments;
using static ELNEBEX.BusinessLogic.invoices.invoices;
using static ELNEBEX.BusinessLogic.messages.showAlert;

namespace ELNEBEX
{
    using static ELNEBEX.UI.frmAddMultipleDocuments;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Saves the load shown on the form. The worker lambdas and the finally block share the
        /// state declared below. The finally block runs on every exit, including the early return
        /// when no load is open.
        /// </summary>
        private async void btnLoadInfoSaveLoad_Click(object sender, EventArgs e)
        {
            // Button text and colour are captured so the finally block can restore them after the
            // temporary "Saving..." look.
            var btnText = this.btnLoadInfoSaveLoad.Text;
            var btnBkColor = this.btnLoadInfoSaveLoad.BackColor;

            // Every message for the user goes into otherErrors, whether it blocks the save or is
            // only informative. The finally block shows them all, and a non-empty list also stops
            // Helper.updateLoadsNow from being set.
            var otherErrors = new List<errorMessageLoadSave>();
            // Holds SQL statements produced by the load audit for driver adjustments. They are
            // joined with ';' and run before the load itself is updated.
            var changesUpdatedAsAdjustmentsFromLoadAudit = new List<string>();

            // Previously stored invoiced, factored and direct billed amounts. Each stays 0 when
            // the stored text does not parse.
            double invoicedAmount = 0;
            double factoredAmount = 0;
            double directBilledAmount = 0;

            // Holds the new total from the entered charges. All three are equal, so each stored
            // amount is tested for a change against the same total.
            double invoiceableAmount = 0;
            double factoreableAmount = 0;
            double directBillableAmount = 0;

            bool doNotInvoice = false;
            bool doNotFactor = false;
            bool cancelled = false;
            bool saved = false;

            try
            {
                this.btnLoadInfoSaveLoad.Text = "Saving...";
                this.btnLoadInfoSaveLoad.BackColor = System.Drawing.Color.LightGreen;
                this.btnLoadInfoSaveLoad.Enabled = false;
                var currentSavingLoadNumber = this.txtLoadInfoLoadNumber.Text;

                // With no load open nothing is saved. The finally block still restores the button
                // and, having no messages, sets Helper.updateLoadsNow.
                if (currentLoad == null || currentLoad.Load == null)
                {
                    return;
                }

                // Stored amounts carry a '$' sign, which is stripped before parsing. A text that
                // still fails to parse leaves the amount at 0, and the resubmission prompt treats
                // that as never billed.
                double.TryParse(currentLoad.Load.LoadInvoiceAmount.Replace("$", "").Trim(), out invoicedAmount);
                double.TryParse(currentLoad.Load.LoadFactoredAmount.Replace("$", "").Trim(), out factoredAmount);
                double.TryParse(currentLoad.Load.DirectBillingAmount.Replace("$", "").Trim(), out directBilledAmount);

                var enteredLoad = getUserInput();

                double linehaul;
                double parsedLumper;
                double parsedTonu;
                double parsedDetention;
                double parsedOther;

                // Example: LoadAmount "$1500", LoadLumper "$75" and blank detention, TONU and
                // other give 1500, 75, 0, 0 and 0, so the invoiceable amount is 1575. Blanks count
                // as 0 because TryParse fails and writes 0.
                double.TryParse(enteredLoad.LoadAmount.Replace("$", "").Trim(), out linehaul);
                double.TryParse(enteredLoad.LoadLumper.Replace("$", "").Trim(), out parsedLumper);
                double.TryParse(enteredLoad.LoadTONU.Replace("$", "").Trim(), out parsedTonu);
                double.TryParse(enteredLoad.LoadDetention.Replace("$", "").Trim(), out parsedDetention);
                double.TryParse(enteredLoad.LoadOther1.Replace("$", "").Trim(), out parsedOther);

                invoiceableAmount = linehaul + parsedLumper + parsedDetention + parsedTonu + parsedOther;
                factoreableAmount = invoiceableAmount;
                directBillableAmount = invoiceableAmount;

                // Only the exact text "Yes" sets these flags. Any other value, including "yes",
                // leaves invoicing or factoring allowed.
                if (enteredLoad.doNotInvoice == "Yes")
                {
                    doNotInvoice = true;
                }
                else
                {
                    doNotInvoice = false;
                }
                if (enteredLoad.doNotFactor == "Yes")
                {
                    doNotFactor = true;
                }
                else
                {
                    doNotFactor = false;
                }
                // Any non-blank Cancelled value marks the load as cancelled. A cancelled load
                // never gets the resubmission prompt.
                if (!string.IsNullOrWhiteSpace(enteredLoad.Cancelled))
                {
                    cancelled = true;
                }

                // errors_ is filled on the worker thread and read by the completed handler. A
                // non-empty list blocks every database write.
                BindingList<string> errors_ = new BindingList<string>();
                BackgroundWorker saveWorker = new BackgroundWorker();
                saveWorker.DoWork += (s, ee) =>
                {
                    System.Threading.Thread.Sleep(150);

                    // LoadValidater's FluentValidation rules run first. Each failure message joins
                    // errors_, and the checks below still run, so all problems are reported
                    // together.
                    var val = new ELNEBEX.BusinessLogic.validate.LoadValidater().Validate(enteredLoad);
                    if (!val.IsValid)
                    {
                        foreach (ValidationFailure failure in val.Errors)
                        {
                            errors_.Add(failure.ErrorMessage);
                        }
                    }

                    List<string> listWithAllDates = new List<string>();

                    // Stops 1 to 12 are read through the load's string indexer. For each stop with
                    // a name, a missing date and a missing time each add their own error, so a
                    // stop lacking both produces two messages.
                    for (int ii = 1; ii <= 12; ii++)
                    {
                        if (!string.IsNullOrWhiteSpace(enteredLoad[string.Format("Stop{0}", ii)]?.ToString()))
                        {
                            string stopDateText = enteredLoad[string.Format("Stop{0}_Date", ii)]?.ToString() ?? "";
                            string stopTimeText = enteredLoad[string.Format("Stop{0}_Time", ii)]?.ToString() ?? "";

                            if (!string.IsNullOrWhiteSpace(stopDateText) && !string.IsNullOrWhiteSpace(stopTimeText))
                            {
                                var stopDateTime = stopDateText + " " + stopTimeText;
                                listWithAllDates.Add(stopDateTime);
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(stopDateText))
                                {
                                    errors_.Add(string.Format("Stop{0} Date is missing", ii));
                                }
                                if (string.IsNullOrWhiteSpace(stopTimeText))
                                {
                                    errors_.Add(string.Format("Stop{0} Time is missing", ii));
                                }
                            }
                        }
                    }

                    // The date range validation is given the Stop_DateTime_To_DB value of each
                    // entry in stops_unlimited. A non-empty result string is an error message.
                    listWithAllDates = enteredLoad.stops_unlimited.Select(stop => stop.Stop_DateTime_To_DB).ToList();

                    var validateRange = BusinessLogic.validate.validateActions.validDateRangeAndCurrent(listWithAllDates);

                    if (validateRange != "")
                    {
                        errors_.Add(validateRange);
                    }
                    // This check catches only null; a blank string passes it.
                    if (enteredLoad.LoadBrokerInvoiceAddress == null)
                    {
                        errors_.Add("Full Broker Invoice Address Is Required");
                    }
                    // All collected errors are shown together as one message, one per line.
                    // Returning here skips the audit, and because errors_ is non-empty the
                    // completed handler writes nothing.
                    if (errors_.Count > 0)
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = "LOAD ERRORS OR MISSING INFO",
                            message = string.Join("\n", errors_)
                        });
                        return;
                    }

                    // LoadAudit compares the entered load with the stored one. Each non-empty info
                    // string below is queued for display but does not stop the save.
                    var loadAudit = new LoadAudit(null, enteredLoad, currentLoad.Load);

                    if (loadAudit.DriverSettlementInfo != "")
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD {enteredLoad.LoadNumber} ADDITIONAL INFORMATION",
                            message = loadAudit.DriverSettlementInfo
                        });
                    }
                    if (loadAudit.DispatcherSettlementInfo != "")
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD {enteredLoad.LoadNumber} ADDITIONAL INFORMATION",
                            message = loadAudit.DispatcherSettlementInfo
                        });
                    }
                    if (loadAudit.InvoiceDifferenceInfo != "")
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD {enteredLoad.LoadNumber} ADDITIONAL INFORMATION",
                            message = loadAudit.InvoiceDifferenceInfo
                        });
                    }

                    // A previously settled dispatcher or driver ends the work here, before any
                    // driver adjustment SQL is queued. errors_ stays empty, so the completed
                    // handler still updates the load itself.
                    if (loadAudit.DispatcherHasBeenSettled != "")
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD {enteredLoad.LoadNumber} DISPATCHER PREVIOUSLY SETTLED",
                            message = loadAudit.DispatcherHasBeenSettled
                        });
                        return;

                    }
                    if (loadAudit.DriverHasBeenSettled != "")
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD {enteredLoad.LoadNumber} DRIVER PREVIOUSLY SETTLED",
                            message = loadAudit.DriverHasBeenSettled
                        });
                        return;
                    }

                    // Each of the detention, TONU and other charges that is flagged "Yes" for the
                    // driver contributes one adjustment SQL statement.
                    if (loadAudit.LoadDetentionToDriver == "Yes")
                    {
                        changesUpdatedAsAdjustmentsFromLoadAudit.Add(loadAudit.LoadDetentionToDriverSQL);
                    }
                    if (loadAudit.LoadTONUToDriver == "Yes")
                    {
                        changesUpdatedAsAdjustmentsFromLoadAudit.Add(loadAudit.LoadTONUToDriverSQL);
                    }
                    if (loadAudit.LoadOtherToDriver == "Yes")
                    {
                        changesUpdatedAsAdjustmentsFromLoadAudit.Add(loadAudit.LoadOtherToDriverSQL);
                    }
                };
                // Runs on the UI thread after the work. It makes the database writes and decides
                // whether the save counts as successful.
                saveWorker.RunWorkerCompleted += (s, ee) =>
                {
                    var updateResult = "";

                    // Both database writes run on a pool thread, but Wait() blocks the completion
                    // handler until they finish, so updateResult is set before it is read below.
                    Task.Factory.StartNew(() =>
                    {
                        if (changesUpdatedAsAdjustmentsFromLoadAudit.Count > 0)
                        {
                            // Statements are joined into one batch and sent in a single updateQRY
                            // call; for example, two adjustments give "stmtA;stmtB".
                            var makeQry = string.Join(";", changesUpdatedAsAdjustmentsFromLoadAudit.ToArray());

                            if (errors_.Count < 1)
                            {
                                updateData.updateQRY(makeQry);
                            }
                        }

                        if (errors_.Count < 1)
                        {
                            updateResult = updateData.update_Load_Data(enteredLoad);
                        }
                    }).Wait();



                    // The update result is a text message, and any result containing "not", in any
                    // case, is reported as a failed save. When validation failed, updateResult
                    // stays empty, so this branch is skipped and saved stays false.
                    if (updateResult.ToLower().Contains("not"))
                    {
                        otherErrors.Add(new errorMessageLoadSave
                        {
                            header = $"LOAD NOT SAVED",
                            message = $"Load # {enteredLoad.LoadNumber} was not saved. Please try again"
                        });
                    }
                    else
                    {
                        this.btnLoadInfoSaveLoad.BackColor = btnBkColor;

                        // saved is set only when validation passed and the update did not report
                        // failure. It gates the resubmission prompt in the finally block.
                        if (errors_.Count < 1)
                        {
                            saved = true;
                            table_starter();
                        }
                    }

                };

                // The DoEvents loop keeps the form responsive but holds this handler until the
                // worker finishes. The completed handler runs inside that loop, so saved and
                // otherErrors are final when the finally block reads them.
                saveWorker.RunWorkerAsync();
                while (saveWorker.IsBusy) Application.DoEvents();

            }
            catch (Exception ex)
            {
                // Only exceptions thrown on the UI thread land here. The return still runs the
                // finally block, which shows this message.
                otherErrors.Add(new errorMessageLoadSave
                {
                    header = $"LOAD NOT SAVED",
                    message = $"Load # {this.txtLoadInfoLoadNumber.Text} was not saved. Please try again\n\n{ex.Message}"
                });
                return;
            }
            finally
            {
                this.btnLoadInfoSaveLoad.Text = btnText;
                this.btnLoadInfoSaveLoad.BackColor = btnBkColor;
                this.btnLoadInfoSaveLoad.Enabled = true;

                // Messages are shown one alert at a time, in the order they were added.
                // Helper.updateLoadsNow is set only when there was nothing to show, so informative
                // audit messages also keep it unset.
                if (otherErrors.Count > 0)
                {
                    foreach (var errs in otherErrors)
                    {
                        showAlert.msg_Info(errs.message, errs.header);
                    }
                }
                else
                {
                    Helper.updateLoadsNow = "Yes";
                }

                // Runs in finally, but only prompts after a successful save; a previous amount of
                // zero or less never prompts.
                if (saved && (((invoicedAmount != invoiceableAmount) && (invoicedAmount > 0)) || ((factoredAmount != factoreableAmount) && (factoredAmount > 0)) || ((directBilledAmount != directBillableAmount) && (directBilledAmount > 0))))
                {
                    // A cancelled load never prompts. The work goes ahead only when confirmAction
                    // returns "Yes".
                    if (!cancelled && BusinessLogic.validate.validateActions.confirmAction("UPDATE", "UPDATE THE INVOICE", "Type 'UPDATE' in caps to proceed", "Type 'UPDATE' here") == "Yes")
                    {
                        BackgroundWorker reinvoiceWorker = new BackgroundWorker();
                        reinvoiceWorker.DoWork += (s, ee) =>
                        {
                            // Both lists hold values from currentLoad's stored load. Dapper
                            // expands each list parameter in an IN clause into one parameter per
                            // element.
                            var loadNumbers = new List<string> { currentLoad.Load.LoadNumber };
                            var invoiceNumbers = new List<string> { currentLoad.Load.LoadInvoiceNumber };

                            // FactorSubmittedTime is set to the current time before any
                            // resubmission runs.
                            FactorSubmittedTime = DateTime.Now;
                            string loadFilter = "";

                            // loadNumbers always holds one element, so the load number filter is the
                            // one always chosen; the invoice number branch is not reached.
                            if (loadNumbers?.Count > 0)
                            {
                                loadFilter = "LoadNumber IN @LoadNumbers";
                            }
                            else if (invoiceNumbers?.Count > 0)
                            {
                                loadFilter = "LoadInvoiceNumber IN @LoadInvoiceNumbers";
                            }

                            // The query takes the broker's invoice address from tblBrokers when
                            // the load has none. It uses LoadLastDelivery only when that is longer
                            // than 4 characters, and otherwise the highest-numbered non-null stop
                            // from Stop12 down to Stop1.
                            var reinvoiceQuery = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 WHERE LoadThisCo = @LoadThisCo AND " + loadFilter;

                            // Each resubmission repeats the change test for its own amount and
                            // respects the flags: re-invoicing needs doNotInvoice false,
                            // refactoring needs doNotFactor false, and direct billing is redone
                            // only when doNotFactor is true. Example: a stored invoice of 1500 and
                            // a new total of 1575 re-invoice, but a stored 0 never does.
                            if (invoicedAmount != invoiceableAmount && invoicedAmount > 0 && doNotInvoice == false && cancelled == false)
                            {
                                var reinvoiceLoads = DapperAccess.getDataSimpleMySQL<ELNEBEX.BusinessLogic.invoices.invoices, object>(reinvoiceQuery, new { LoadThisCo = Helper.carrier.Item1, LoadNumbers = loadNumbers, LoadInvoiceNumbers = invoiceNumbers }, "");
                                createdInvoicesNow(reinvoiceLoads, true, false, true, DateTime.Now);
                            }

                            if (factoredAmount != factoreableAmount && factoredAmount > 0 && doNotFactor == false && cancelled == false)
                            {
                                FACTOR_INVOICES("ReFactor", DateTime.Now, null, loadNumbers, null);
                            }

                            if (directBilledAmount != directBillableAmount && directBilledAmount > 0)
                            {
                                if (doNotFactor == true && cancelled == false)
                                {
                                    FACTOR_INVOICES("ReDirect Bill", DateTime.Now, null, loadNumbers, null);
                                }
                            }
                        };
                        reinvoiceWorker.RunWorkerCompleted += (s, ee) =>
                        {
                            // Emails queued in the static emailDataFunction.Email_List during the
                            // work are handled here on the UI thread. One emailDataFunction is
                            // built per queued entry, carrying its sender, recipients, subject,
                            // body and attachments.
                            if (emailDataFunction.Email_List.Count > 0)
                            {
                                foreach (var queuedEmail in emailDataFunction.Email_List)
                                {
                                    new emailDataFunction(queuedEmail.emailSender, queuedEmail.emailReceiver, queuedEmail.emailCC, queuedEmail.emailBCC, queuedEmail.emailSubject, queuedEmail.emailBody, queuedEmail.isHTML_Body, queuedEmail.emailAttachments);
                                }
                            }
                        };

                        // The same DoEvents loop as the save is used, so the click handler returns
                        // only after the queued emails are handled.
                        reinvoiceWorker.RunWorkerAsync();
                        while (reinvoiceWorker.IsBusy) Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Clearing reloads the grid with an unfiltered report and skips the category check.
        /// </summary>
        private void btnShowFilteredLoadsClearFilter_Click(object sender, EventArgs e)
        {
            getOrClearDataFilter(true);
        }

        private void btnShowFilteredLoadsGetData_Click(object sender, EventArgs e)
        {
            getOrClearDataFilter();
        }

        /// <summary>
        /// Loads the mini report into the loads grid on a worker. reportNameSought, when given,
        /// overrides the chosen category, and a blank category falls back to "By Date Load Date".
        /// </summary>
        private void getOrClearDataFilter(bool clearDataFilter = false, string reportNameSought = "")
        {
            try
            {
                var reportName = this.cmbShowFilteredLoadsCategory.Text;
                var valueToFind = this.cmbShowFilteredLoadsSearchItem.Text;
                var startDate = dtpShowFilteredLoadsStartDate.Text;
                var endDate = dtpShowFilteredLoadsEndDate.Text;

                if (!string.IsNullOrWhiteSpace(reportNameSought))
                {
                    reportName = reportNameSought;
                }
                else if (string.IsNullOrWhiteSpace(reportName))
                {
                    reportName = "By Date Load Date";
                }

                // A typed category that is not one of the combo box items is rejected before any
                // data is fetched; clearing skips this check.
                if (!clearDataFilter && !cmbShowFilteredLoadsCategory.Items.Contains(reportName) && !string.IsNullOrWhiteSpace(reportName))
                {
                    showAlert.msg_Info("Please select from the 'Search From' list drop down", "VALID 'Search From' VALUE IS REQUIRED");
                    return;
                }

                this.lblUpdateNotice_Regular.Text = !clearDataFilter ? "Refreshing filtered data..." : "Refreshing data...";
                DataTable dt = new DataTable();
                string statement_ = "";

                BackgroundWorker filterWorker = new BackgroundWorker();
                filterWorker.DoWork += (s, ee) =>
                {
                    // front_MiniReports fills dt and returns a summary text. Clearing passes empty
                    // strings for the report, value and dates.
                    statement_ = !clearDataFilter ? getData.front_MiniReports(out dt, reportName, valueToFind, startDate, endDate) : getData.front_MiniReports(out dt, "", "", "", "");
                };
                filterWorker.RunWorkerCompleted += (s, ee) =>
                {
                    lblReportFilterStats.Text = statement_;
                    this.lblUpdateNotice_Regular.Text = "";

                    // The selected row's load number is remembered before rebinding so the same
                    // load can be reselected afterwards. With no selection, load_number stays
                    // empty.
                    var rowIndex = 0;
                    string load_number = "";

                    if (dgvLoadsAll.SelectedCells.Count > 0)
                    {
                        rowIndex = dgvLoadsAll.SelectedCells[0].RowIndex;
                        load_number = dgvLoadsAll["LoadNumber", rowIndex].Value.ToString();
                    }

                    dgvLoadsAll.DataSource = dt;

                    // Finds rows with the remembered load number, skipping the grid's new-row
                    // placeholder, and makes the first match current. If the load is not in the
                    // new data, the grid keeps its default position.
                    var loadDGV_Rows = dgvLoadsAll.Rows.Cast<DataGridViewRow>().Where(drow => !drow.IsNewRow && drow.Cells["LoadNumber"].Value.ToString() == load_number).Select(drow => drow.Index).ToList();
                    if (loadDGV_Rows.Count > 0)
                    {
                        dgvLoadsAll.CurrentCell = dgvLoadsAll["LoadNumber", loadDGV_Rows[0]];
                    }
                };

                filterWorker.RunWorkerAsync();
                while (filterWorker.IsBusy) Application.DoEvents();

                this.lblUpdateNotice_Regular.Text = "";
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                // Runs on every exit, including a rejected category. It clears the processing
                // statement and refreshes the statistics labels and the two button captions from
                // Helper.getPendingStatementsHolder.
                frmProcessCounter.processingStatement = "";
                this.lblStatsLoads2.Text = Helper.getPendingStatementsHolder.Item2;
                this.lblStatsLoads.Text = Helper.getPendingStatementsHolder.Item3;
                // Item1 is a list of pending statement texts. The first one containing "invoice"
                // (or "factor"), in any case, becomes the caption; otherwise a fixed "No
                // Invoices..." text is used.
                this.btn_LoadsCreateInvoice.Text = Helper.getPendingStatementsHolder.Item1.Where(a => a.ToLower().Contains("invoice")).FirstOrDefault() ?? "No Invoices To Create";
                this.btn_LoadsInvoiceFactor.Text = Helper.getPendingStatementsHolder.Item1.Where(a => a.ToLower().Contains("factor")).FirstOrDefault() ?? "No Invoices To Factor";
            }
        }

        private void loadsAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tabControlELNEBEX.SelectedTab = tabPageLoads;
        }

        private void settlementsAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSettlementsNew frmSettlements = new frmSettlementsNew();
            frmSettlements.StartPosition = FormStartPosition.CenterScreen;
            frmSettlements.Show();
        }

        /// <summary>
        /// Opens the invoices form, keeps its window handle in invoiceHandle and hides the create
        /// invoice and create factoring buttons. Opacity drops to 0.7 while the form opens and
        /// returns to 1.0.
        /// </summary>
        private void openRelevantInvoicing(string InvoiceFactorDirect)
        {
            this.Opacity = 0.7;
            Form inv = new frmInvoices();
            inv.Show();

            invoiceHandle = inv.Handle;

            buttonCreateInvoices.Visible = buttonCreateFactoring.Visible = false;
            this.Opacity = 1.0;
        }

        /// <summary>
        /// Same steps as openRelevantInvoicing.
        /// </summary>
        private void invoicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.7;
            Form inv = new frmInvoices();
            inv.Show();

            invoiceHandle = inv.Handle;

            buttonCreateInvoices.Visible = buttonCreateFactoring.Visible = false;
            this.Opacity = 1.0;
        }

        /// <summary>
        /// Like the other menu handlers below, this dims the main form to 0.7 opacity while the
        /// child form is created and shown, then restores it.
        /// </summary>
        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Opacity = 0.7;
            frmQuickSetup setup = new frmQuickSetup();
            setup.StartPosition = FormStartPosition.CenterScreen;
            setup.Show();
            Opacity = 1.0;
        }

        private void factoringScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the factoring page handler, passing that menu item as sender and null
            // event args.
            factoringPageToolStripMenuItem_Click(factoringPageToolStripMenuItem, null);
        }

        private void factoringPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.7;
            // The invoice and factoring captions are reset to their nothing-pending texts, in the
            // "Invoices:...|Factoring:..." form, before the factoring form opens.
            Helper.invoiceAndfactorTexts = "Invoices:No Invoices To Create|Factoring:No Invoices To Factor";

            frmFactorAndBroker frmF = new frmFactorAndBroker();
            frmF.Show();
            frmF.BringToFront();
            this.Opacity = 1.0;
        }

        private void reportsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.7;
            frmReports frmReports = new frmReports();
            frmReports.Show();
            this.Opacity = 1.0;
        }

        private void fromFolderLocalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Opacity = 0.7;
            frmRateConsNew frmRate = new frmRateConsNew();
            frmRate.Show();
            Opacity = 1.0;
        }

        private void fromFolderLocalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            get_BOLS_from_folder();
        }

        /// <summary>
        /// Uploads PDF load documents. Files come from drag and drop when given, otherwise from a
        /// multi-select dialog. Cancelling the dialog restores opacity and returns without
        /// uploading or setting Helper.updateLoadsNow.
        /// </summary>
        private void get_BOLS_from_folder(List<string> filesFromDragDrop = null)
        {
            Opacity = 0.7;

            // This marker is added before the extension of each uploaded file, e.g.
            // "BOL_12345.pdf" becomes "BOL_12345_ELNEBEX_Done.pdf". Files whose path already
            // contains it are not matched automatically again.
            string appendText = "_ELNEBEX_Done";

            showNoticesForProcess(lblUpdateNotice_Regular, "Processing BOLs...");

            List<string> files = new List<string>();
            // load_docs_selected receives every file with its parsed load number and title.
            // docsFound receives only the files matched automatically.
            load_docs_selected = new List<auto_read_load_docs>();
            List<auto_read_load_docs> docsFound = new List<auto_read_load_docs>();

            if (filesFromDragDrop != null && filesFromDragDrop.Count > 0)
            {
                files = filesFromDragDrop;
            }
            else
            {
                var getPDFResult = new OpenFileDialog();
                getPDFResult.Filter = "PDF Documents (*.pdf)|*.pdf";
                getPDFResult.Multiselect = true;
                getPDFResult.Title = "Load Documents To Enter";
                using (OpenFileDialog openFileDialog1 = getPDFResult)
                {
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        foreach (String file in openFileDialog1.FileNames)
                        {
                            try
                            {
                                files.Add(file);
                            }
                            catch (System.Security.SecurityException ex)
                            {
                                MessageBox.Show("Security error. Please contact your administrator for details.\n\n" +
                                    $"Error message: {ex.Message}\n\n" +
                                    $"Details (send to Support):\n\n{ex.StackTrace}"
                                );
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Cannot display the image: " + file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }))
                                    + ". You may not have permission to read the file, or " +
                                    "it may be corrupt.\n\nReported error: " + ex.Message);
                            }
                        }
                    }
                    else
                    {
                        showAlert.msg_Info("No files were selected.", "FILE SELECTION");
                        Opacity = 1.0;
                        return;
                    }
                }
            }

            try
            {
                // Strips the driver prefix of a file saved from a driver's e-mail ("Dri<number>veR-"),
                // document type words and the pdf extension from the upper-cased file name,
                // leaving the load number, e.g. "BOL_12345.pdf" gives "12345" after the '-' and
                // '_' trims.
                string cleanStr = @"(BOL|LUMPER|LUMP|POD|bol|pod|lumper|Lumper|TONU|tonu|Tonu|.pdf|.PDF|pdf|PDF|Pdf)+";
                // The current carrier's load numbers are read once and searched in memory for each
                // file.
                DataTable dtLoadNumbers = getData.get_dt($"SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.Item1}'");

                foreach (var file in files)
                {
                    var match_ = new Regex(cleanStr);
                    string clean_result = match_.Replace(Regex.Replace(new FileInfo(file).Name, "^Dri.*?veR-", "").ToUpper(), "").Trim('-').Trim('_').Trim().ToUpper();

                    var title = "BOL";

                    // The title is Lumper when the name contains LUMP, else TONU when it contains
                    // TONU, else BOL.
                    if (Regex.IsMatch(new FileInfo(file).Name.ToUpper(), @"(LUMPER|LUMP|lumper|Lumper)+"))
                    {
                        title = "Lumper";
                    }
                    else if (Regex.IsMatch(new FileInfo(file).Name.ToUpper(), @"(TONU|tonu)+"))
                    {
                        title = "TONU";
                    }

                    // Single quotes are doubled for the DataTable filter expression. A matched
                    // file goes into docsFound unless it already carries the done marker, and
                    // every file, matched or not, goes into load_docs_selected.
                    if (dtLoadNumbers.Select($"LoadNumber = '{clean_result.Replace("'", "''")}'").Count() > 0)
                    {
                        if (!file.Contains(appendText))
                        {
                            docsFound.Add(new auto_read_load_docs
                            {
                                fileSource = file,
                                loadNumber = clean_result,
                                docTitle = title
                            });
                        }

                        load_docs_selected.Add(new auto_read_load_docs
                        {
                            fileSource = file,
                            loadNumber = clean_result,
                            docTitleSource = new FileInfo(file).Name,
                            docTitle = title
                        }); ;
                    }
                    else
                    {
                        load_docs_selected.Add(new auto_read_load_docs
                        {
                            fileSource = file,
                            loadNumber = clean_result,
                            docTitleSource = new FileInfo(file).Name,
                            docTitle = title
                        });
                    }

                }

                // load_docs_matched is seeded with the automatic matches before the dialog may
                // open.
                load_docs_matched = docsFound;

                // When any file was not matched automatically, the documents dialog opens modally
                // for the load documents department. docsFound is then reread from
                // load_docs_matched, so the dialog's result decides what is uploaded.
                if (docsFound.Count != files.Count)
                {
                    document_department = Dept.LOAD_DOCUMENTS;
                    frmAddMultipleDocuments frmAD = new frmAddMultipleDocuments();
                    frmAD.ShowDialog();
                    docsFound = load_docs_matched;
                }

                if (docsFound.Count > 0)
                {
                    foreach (var docFound in docsFound)
                    {
                        // Each document is uploaded under the load documents department, stamped
                        // with the current time in "yyyy-MM-dd HH:mm:ss" form.
                        new uploadFiles(docFound.fileSource, docFound.loadNumber, "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), docFound.docName, docFound.docTitle, Dept.LOAD_DOCUMENTS, "", null, null, null, null);

                        try
                        {
                            // After upload the file is renamed with the marker so a later run does
                            // not match it automatically. Files already marked keep their name,
                            // and a failed rename is ignored.
                            if (!new FileInfo(docFound.fileSource).Name.Contains(appendText))
                            {
                                File.Move(docFound.fileSource, docFound.fileSource.Replace(new FileInfo(docFound.fileSource).Extension, appendText + new FileInfo(docFound.fileSource).Extension));
                            }
                        }
                        catch
                        {

                        }
                    }
                }

                if (docsFound.Count != files.Count)
                {
                    string listFilesNotSelected = "";

                    foreach (var fl in files)
                    {
                        if (docsFound.Where(a => a.fileSource == fl).Select(a => a).ToList().Count < 1)
                        {
                            listFilesNotSelected = listFilesNotSelected + new FileInfo(fl).Name + "\n";
                        }
                    }

                    // Example: 5 files chosen and 3 uploaded gives "2 files not processed"
                    // followed by the two file names; a single leftover file uses the singular
                    // wording.
                    int unprocessedCount = files.Count - docsFound.Count;

                    if (unprocessedCount > 0)
                    {
                        showAlert.msg_Info($"{unprocessedCount} file{(unprocessedCount == 1 ? "" : "s")} not processed\n\n{listFilesNotSelected}", $"FILE{(unprocessedCount == 1 ? "" : "S")} NOT PROCESSED");
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs even when processing fails. The loads list is flagged for refresh, and the
                // notice shows the finish time in the short general date format.
                Helper.updateLoadsNow = "Yes";

                showNoticesForProcess(lblUpdateNotice_Regular, DateTime.Now.ToString("g") + " Processed BOLs");

                try
                {
                    this.Opacity = 1.0;
                }
                catch
                {

                }
            }
        }

        private void assignLoadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Opacity = 0.7;

            // A processing counter is shown while the assign loads form is built and is cleared
            // once the form is shown.
            getProcessingCounter("ASSIGN LOADS", "Compiling the loads, please wait...", 1000);
            frmAssignLoads frmAss = new frmAssignLoads();
            frmAss.Show();
            getProcessingCounter("", "");
            Opacity = 1.0;
        }

        private void writeChecksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Opacity = 0.7;
            frmWriteChecks frmWChecks = new frmWriteChecks();
            frmWChecks.Show();
            Opacity = 1.0;
        }

        private void makeAPaymentToELNEBEXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Opacity = 0.7;
            frmPayELNEBEX frmPWM = new frmPayELNEBEX();
            frmPWM.Show();
            this.Opacity = 1.0;
        }

        private void uploadFactoringReceiptsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both receipt uploads refresh the factoring company first. They then set the
            // department text in two static fields, frmUploadSpreadsheetNew.dept and
            // InvoiceReceipts.SPREADSHEET_DEPT_SELECTED, before the upload form is created.
            Helper.get_factoringCompany();

            this.Opacity = 0.7;
            frmUploadSpreadsheetNew.dept = "Factor Receipts";
            ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.SPREADSHEET_DEPT_SELECTED = "Factor Receipts";
            Form frmU = new frmUploadSpreadsheetNew();
            frmU.Show();
            frmU.BringToFront();
            this.Opacity = 1.0;
        }

        private void uploadBrokerReceiptsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Helper.get_factoringCompany();

            this.Opacity = 0.7;
            // Same steps as the factor receipts upload, with "Broker Receipts" as the department
            // text.
            frmUploadSpreadsheetNew.dept = "Broker Receipts";
            ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.SPREADSHEET_DEPT_SELECTED = "Broker Receipts";
            Form frmU = new frmUploadSpreadsheetNew();
            frmU.Show();
            frmU.BringToFront();
            this.Opacity = 1.0;
        }
    }
}
