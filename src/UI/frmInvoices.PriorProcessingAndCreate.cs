/*
 * Lets users view invoices processed on earlier dates, switch between invoicing, factoring and
 * direct-billing modes, search invoices, and create invoices from the rows ticked in
 * dgvProcessInvoices. Most paths end in get_invoices, which receives a WHERE fragment built here,
 * with text values spliced in after passing through sqlEscape. The gettingPriorActivities flag is
 * raised while a prior-date click checks a radio button, so the radio handler does not replace the
 * date-filtered list with the default one. In direct-billing mode only one broker's invoices stay
 * selected, and that broker's count, total and email are shown. Invoice creation takes the next
 * number from a text box, can first mark the selected loads as not to be factored, then hands the
 * selected items to invoices.createdInvoicesNow and restores the form state in a finally block.
 */
namespace ELNEBEX.UI
{
    using ELNEBEX.BusinessLogic.invoices;
    using ELNEBEX.BusinessLogic.messages;
    using ELNEBEX.DataAccess;
    using Microsoft.Win32;
    using MySql.Data.MySqlClient;
    using Syncfusion.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;
    using Dapper;
    using AE.Net.Mail;
    using Azure.Storage.Blobs;
    using HtmlAgilityPack;
    using IronOcr;
    using MimeKit;
    using Newtonsoft.Json;
    using Renci.SshNet;
    using Syncfusion.Data.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// This is the user interface class to allow the users to
    /// interact with the data
    /// </summary>
    public partial class frmInvoices : MetroForm
    {
        /// <summary>
        /// Shows or hides the prior-processing panel together with its three grids and their
        /// labels. btnPriorViewPanel_Click reads dgvPriorInvoicing.Visible to decide the next
        /// toggle, so the assignment at the end must run on both branches to keep all six controls
        /// equal to viewStatus.
        /// </summary>
        private void ViewHidePriorInvoiceProcessing(bool viewStatus)
        {

            if (viewStatus)
            {
                panelPriorActions.BringToFront();
                btnPriorViewPanel.Text = "Hide Prior Invoice Processing";

                //Clear selection(s) from report
                dgvPriorInvoicing.ClearSelection();
                dgvPriorFactoring.ClearSelection();
                dgvPriorDirectBilling.ClearSelection();
            }

            else
            {
                panelPriorActions.SendToBack();
                btnPriorViewPanel.Text = "View Prior Invoice Processing";

            }

            dgvPriorInvoicing.Visible = dgvPriorFactoring.Visible = dgvPriorDirectBilling.Visible = lblPriorInvoicing.Visible = lblPriorFactoring.Visible = lblPriorDirectBilling.Visible = viewStatus;



        }

        #region panel: Prior INVOICE DATA

        private void btnPriorViewPanel_Click(object sender, EventArgs e)
        {
            // The invoicing grid's visibility stands for the whole panel's state, because
            // ViewHidePriorInvoiceProcessing always sets all three grids together.
            if (dgvPriorInvoicing.Visible)
            {
                ViewHidePriorInvoiceProcessing(false);
            }
            else
            {
                ViewHidePriorInvoiceProcessing(true);
            }
        }

        /// <summary>
        /// Reloads the invoices that were invoiced on the date in the clicked row. An empty or
        /// unparsable Date cell falls back to the sentinel date, and only dates strictly later than
        /// the sentinel pass the check, so such rows do nothing. Header clicks, with index -1, and
        /// the new-row placeholder are ignored.
        /// </summary>
        private void dgvPriorInvoicing_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvPriorInvoicing.Rows[e.RowIndex].IsNewRow)
                {
                    // Raised before the radio button is checked, so
                    // radioButtonInvoice_CheckedChanged skips its own unfiltered get_invoices
                    // call. The finally block lowers the flag even if get_invoices throws.
                    gettingPriorActivities = true;

                    DateTime dtDefault = new DateTime(2000, 1, 1);
                    DateTime processedDate = DateTime.TryParse(dgvPriorInvoicing["Date", e.RowIndex].Value?.ToString(), out DateTime dtParsed) ? dtParsed : dtDefault;

                    if (processedDate > dtDefault)
                    {
                        radioButtonInvoice.Checked = true;
                        // The date is formatted as yyyy-MM-dd to compare against LoadInvoiceDate.
                        // The company value goes through sqlEscape because it is spliced straight
                        // into the SQL text.
                        get_invoices($" WHERE LoadThisCo = '{sqlEscape(_MC)}' AND LoadInvoiceDate = '{processedDate.ToString("yyyy-MM-dd")}'", true, processedDate);
                    }
                }
            }

            finally
            {
                gettingPriorActivities = false;
            }
        }

        /// <summary>
        /// Same flow as the invoicing grid, but it switches to factoring mode and filters on
        /// LoadFactoredDate.
        /// </summary>
        private void dgvPriorFactoring_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvPriorFactoring.Rows[e.RowIndex].IsNewRow)
                {
                    gettingPriorActivities = true;

                    DateTime dtDefault = new DateTime(2000, 1, 1);
                    DateTime processedDate = DateTime.TryParse(dgvPriorFactoring["Date", e.RowIndex].Value?.ToString(), out DateTime dtParsed) ? dtParsed : dtDefault;

                    if (processedDate > dtDefault)
                    {
                        radioButtonFactor.Checked = true;
                        get_invoices($" WHERE LoadThisCo = '{sqlEscape(_MC)}' AND LoadFactoredDate = '{processedDate.ToString("yyyy-MM-dd")}'", true, processedDate);
                    }
                }
            }
            finally
            {
                gettingPriorActivities = false;
            }
        }

        /// <summary>
        /// Same flow as the invoicing grid, but it switches to direct-billing mode and filters on
        /// DirectBillingDate.
        /// </summary>
        private void dgvPriorDirectBilling_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvPriorDirectBilling.Rows[e.RowIndex].IsNewRow)
                {
                    gettingPriorActivities = true;

                    DateTime dtDefault = new DateTime(2000, 1, 1);
                    DateTime processedDate = DateTime.TryParse(dgvPriorDirectBilling["Date", e.RowIndex].Value?.ToString(), out DateTime dtParsed) ? dtParsed : dtDefault;

                    if (processedDate > dtDefault)
                    {
                        radioButtonDirectBill.Checked = true;
                        get_invoices($" WHERE LoadThisCo = '{sqlEscape(_MC)}' AND DirectBillingDate = '{processedDate.ToString("yyyy-MM-dd")}'", true, processedDate);
                    }
                }
            }
            finally
            {
                gettingPriorActivities = false;
            }
        }




        #endregion panel: Prior INVOICE DATA

        #region Invoicing, Factoring, DirectBilling change


        /// <summary>
        /// Relabels the refresh button for the newly chosen mode and reloads that mode's default
        /// list, unless a prior-date click is driving the change.
        /// </summary>
        private void radioButtonInvoice_CheckedChanged(object sender, EventArgs e)
        {
            btnGetTemplateInvoices.Text = "Refresh Invoicing List";
            if (!gettingPriorActivities)
            { get_invoices(); }
        }

        private void radioButtonFactor_CheckedChanged(object sender, EventArgs e)
        {
            btnGetTemplateInvoices.Text = "Refresh Factoring List";
            if (!gettingPriorActivities)
            { get_invoices(); }
        }

        private void radioButtonDirectBill_CheckedChanged(object sender, EventArgs e)
        {
            btnGetTemplateInvoices.Text = "Refresh Direct-Billing List";
            if (!gettingPriorActivities)
            { get_invoices(); }

            // Pins the broker panel 50 pixels in from the right edge of the invoices tab. This
            // also runs when the button is unchecked, and updateDirectBillDisplays then hides the
            // panel because direct billing is no longer checked.
            panelSelectDirectBillingBroker.Left = tabPageInvoices.Width - panelSelectDirectBillingBroker.Width - 50;
            updateDirectBillDisplays();
        }

        /// <summary>
        /// Picking another broker only resets the email and summary labels. They are refilled when
        /// buttonGetDirectBillBrokerData is pressed.
        /// </summary>
        private void cmbSelectBroker_SelectedValueChanged(object sender, EventArgs e)
        {
            labelDirectBillingEmail.Text = "Email Address: ";
            labelDirectBillingData.Text = "Selected Broker Info";
        }

        /// <summary>
        /// The typed name is upper-cased and trimmed before use. Matching in
        /// updateDirectBillDisplays is an exact string comparison with LoadBroker, so the name must
        /// equal a stored broker value in that form. A blank combo does nothing.
        /// </summary>
        private void buttonGetDirectBillBrokerData_Click(object sender, EventArgs e)
        {
            if (cmbSelectBroker.Text != "")
            {
                updateDirectBillDisplays(cmbSelectBroker.Text.ToUpper().Trim());
            }
        }

        /// <summary>
        /// In direct-billing mode this keeps the broker combo in step with the brokers in the
        /// grid's list. It selects every invoice of one broker: the one passed in, else the combo
        /// text, else the alphabetically first. It then ticks the matching grid rows and shows the
        /// count, total and billing email. dgvProcessInvoices.DataSource must be a
        /// List&lt;invoices&gt;; if it is not, the as cast gives null and the LINQ call throws.
        /// </summary>
        private void updateDirectBillDisplays(string selectedBroker = "")
        {
            if (radioButtonDirectBill.Checked)
            {
                List<invoices> invoiceList = dgvProcessInvoices.DataSource as List<invoices>;
                // Sorting before grouping leaves the distinct broker names in alphabetical order,
                // so uniqueBrokers[0] is the first broker alphabetically.
                List<string> uniqueBrokers = invoiceList.OrderBy(dr => dr["LoadBroker"].ToString()).GroupBy(dr => dr["LoadBroker"].ToString()).Select(g => g.Key).ToList();

                // && binds tighter than ||. The list is rebuilt when the combo is empty, when the
                // number of current brokers already in the combo differs from the item count, or
                // when the number of current brokers itself differs from it, as when a new broker
                // joins all the old ones.
                // For example, items {A,B} with brokers {A,C} gives 1 != 2, so the list is
                // rebuilt.
                if (uniqueBrokers.Where(a => cmbSelectBroker.Items.Contains(a)).Count() != cmbSelectBroker.Items.Count && cmbSelectBroker.Items.Count > 0 || cmbSelectBroker.Items.Count == 0 || uniqueBrokers.Count != cmbSelectBroker.Items.Count)
                {
                    // Example where the combo is kept: items {A,B} with brokers {A,B} give 2 == 2,
                    // a non-empty combo and 2 == 2, so the items are left as they are.
                    cmbSelectBroker.Items.Clear();
                    cmbSelectBroker.Items.AddRange(uniqueBrokers.ToArray());
                }

                // uniqueBrokers[0] below is only safe because the list is known to be non-empty
                // here.
                if (invoiceList.Count > 0)
                {
                    // When a broker name is passed in, the combo text is left alone and the passed
                    // name wins. From buttonGetDirectBillBrokerData_Click that name is the
                    // upper-cased combo text.
                    if (cmbSelectBroker.Text == "" && selectedBroker == "")
                    {
                        selectedBroker = uniqueBrokers[0]; //set to first broker
                        cmbSelectBroker.Text = selectedBroker;
                    }
                    else if (selectedBroker == "")
                    {
                        selectedBroker = cmbSelectBroker.Text;
                    }

                    invoiceList.ForEach(a =>
                    {
                        // Every item in the list is set, so any other broker's invoices selected
                        // earlier are cleared and only one broker stays selected.
                        a.Select = a.LoadBroker == selectedBroker ? true : false;
                    });

                    // The grid cells are set directly as well, using each row's own LoadBroker
                    // cell rather than the list item, so the visible check boxes agree with the
                    // list.
                    foreach (DataGridViewRow row in dgvProcessInvoices.Rows)
                    {
                        if (!row.IsNewRow)
                        {
                            if (row.Cells["LoadBroker"].Value.ToString() == selectedBroker)
                            {
                                row.Cells["Select"].Value = true;
                            }
                            else
                            {
                                row.Cells["Select"].Value = false;
                            }
                        }
                    }

                    // Totals come from the list, not from the grid. For example, selected amounts
                    // 100, 250.5 and 49.5 give "3 selected ($ 400.00)". The #,##0.00 format turns
                    // 1234.5 into 1,234.50.
                    List<invoices> filterList = invoiceList.Where(a => a.Select).ToList();
                    double totalBalance = filterList.Sum(a => a.LoadInvoiceAmount);
                    int totalRows = filterList.Count();

                    #region display databased on selected broker

                    labelDirectBillingData.Text = string.Format("{0} selected ($ {1})\n", totalRows, totalBalance.ToString("#,##0.00")) +
                    "Invoicing Amount: $ " + totalBalance.ToString("#,##0.00") +
                    "\nInvoice To Broker: " + selectedBroker.ToUpper();

                    // The email shown is taken from the first selected item of that broker. If no
                    // item matches, FirstOrDefault gives null and the label shows the prefix
                    // alone.
                    string loadBroker_email_invoices = invoiceList.Where(a => a.Select && a.LoadBroker == selectedBroker).Select(a => a.LoadBrokerInvoiceEmail).FirstOrDefault();
                    labelDirectBillingEmail.Text = "Email Address: " + loadBroker_email_invoices;
                    #endregion display databased on selected broker

                    // Makes the LoadNumber cell of that broker's first row the current cell. If no
                    // row matches, the current cell is left unchanged.
                    List<int> selectedDGVrowIndexes = dgvProcessInvoices.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells["LoadBroker"].Value.ToString() == selectedBroker).Select(row => row.Index).ToList();
                    if (selectedDGVrowIndexes.Count > 0)
                    {
                        dgvProcessInvoices.CurrentCell = dgvProcessInvoices["LoadNumber", selectedDGVrowIndexes[0]];
                    }

                }

                // The panel is shown even when the list is empty, and in that case the labels keep
                // their earlier text.
                panelSelectDirectBillingBroker.Visible = true;
                panelSelectDirectBillingBroker.BringToFront();
            }
            else
            {
                panelSelectDirectBillingBroker.Visible = false;
            }
        }



        #endregion Invoicing, Factoring, DirectBilling change


        #region search items

        /// <summary>
        /// Doubles backslashes and then single quotes, so A'B\C becomes A''B\\C. A null input
        /// returns null, which interpolates as empty text.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Builds a WHERE clause from the search box and the chosen search department. _MC is taken
        /// from comboBoxMC only when that box is not blank; otherwise the previous company stays in
        /// use.
        /// </summary>
        private void btnSearchNow_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(comboBoxMC.Text))
                _MC = comboBoxMC.Text;

            // searchText has its tabs and newlines turned into spaces and is used whole for the
            // broker pattern. pageRangeSearchText is the raw text that is split into terms for the
            // IN lists.
            string searchText = richTextBoxSearchText.Text.Replace("\t", " ").Replace("\n", " ");
            string pageRangeSearchText = richTextBoxSearchText.Text;
            string searchDept = cmbSearchDepartment.Text;

            if (searchDept == "Invoice Number(s)")
            {
                // Invoice-number text first passes through invoices.PageRange, and its result is
                // split like the other lists.
                pageRangeSearchText = invoices.PageRange(pageRangeSearchText);
            }

            // Splits on line breaks, tabs, spaces and commas, dropping empty entries. For example,
            // "1001, 1002\n1003" gives three terms.
            List<string> searchTerms = pageRangeSearchText.Split(new string[] { "\t\n", "\r\n", "\n", "\r", "\t", " ", "," }, StringSplitOptions.RemoveEmptyEntries).ToList();

            List<string> escapedTerms = searchTerms.Select(s => sqlEscape(s)).ToList();

            string whrClause = " WHERE LoadThisCo = '" + sqlEscape(_MC) + "'";

            if (searchDept == "Invoice Number(s)")
            {
                // Terms are quoted and joined, so 1001 and 1002 become IN('1001','1002'). With no
                // terms at all the clause becomes IN('').
                whrClause +=
                    " AND LoadInvoiceNumber IN('" + string.Join("','", escapedTerms.ToArray()) + "') ORDER BY LoadDate DESC";
            }

            else if (searchDept == "Load Number(s)")
            {
                whrClause +=
                    " AND LoadNumber IN('" + string.Join("','", escapedTerms.ToArray()) + "') ORDER BY LoadDate DESC";
            }

            else if (searchDept == "Broker(s)")
            {
                // The whole search text is used as a single substring pattern, so FREIGHT matches
                // any broker whose name contains it.
                whrClause +=
                    " AND LoadBroker LIKE '%" + sqlEscape(searchText) + "%' ORDER BY LoadDate DESC";
            }


            // For any other department value only the company filter is sent, with no ORDER BY.
            get_invoices(whrClause);


        }

        private void btnGetTemplateInvoices_Click(object sender, EventArgs e)
        {
            get_invoices();
        }

        #endregion search items


        #region invoicing process

        /// <summary>
        /// TopMost and the close button are restored in the finally block on every exit, including
        /// the early returns. The finally block also refills the next-number box from
        /// invoices.next_invoice_number_calculate.
        /// </summary>
        private void btnCreateInvoices_Click(object sender, EventArgs e)
        {
            TopMost = false;

            bool doNotFactor = checkBoxDoNotFactorNewInvoices.Checked;

            try
            {
                // The static timestamp is set before any check, so it is updated even when the run
                // stops at the invoice-number check.
                invoices.FactorSubmittedTime = DateTime.Now; //timestamp these invoices to be factored


                btnCloseInvoicing.Enabled = false;

                _MC = comboBoxMC.Text.Trim();

                invoices.PaymentInstructions = checkBoxUsePaymentInstructions.Checked ? getCarrierPaymentInstructions() : new invoices.invoicePaymentInstructions();

                //First load the next invoice number i.e. from the textbox
                invoices.NEXT_INVOICE_NUMBER_OVERIDE = integerTextBox1.IntegerValue;
                // Length is counted on the numeric value's digits. 1001 has four digits and
                // passes. An entry of 0999 becomes 999, which has three digits and is rejected, so
                // the number cannot start with a zero.
                invoices.InvoiceNumberLength = invoices.NEXT_INVOICE_NUMBER_OVERIDE.ToString().Length;

                if (invoices.InvoiceNumberLength < 4 || invoices.InvoiceNumberLength > 10)
                {
                    MessageBox.Show("Invoice number should have between 4 and 10 digits and cannot start with a '0'\nPlease enter a valid invoice number e.g. '1001'", "INVOICE NUMBER REQUIRED", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only items with Select set go on. totalCheck keeps this count from before the
                // do-not-factor step.
                List<invoices> invoiceList = (dgvProcessInvoices.DataSource as List<invoices>).Where(a => a.Select).ToList();

                int totalCheck = invoiceList.Count;


                if (doNotFactor && invoiceList.Count > 0)
                {
                    string okText = "DO_NOT_FACTOR";

                    invoices.input_dialog input = new invoices.input_dialog();
                    input.ok_text = okText;
                    input.msgTitle = $"MARK {invoiceList.Count} LOAD{(invoiceList.Count == 1 ? "" : "S")} AS {okText}?";
                    input.msgInstructions = $"Enter '{okText}' below, to mark load" + (invoiceList.Count == 1 ? "" : "s") + " as " + okText;
                    input.msgInputHeader1 = "Your Entry:";
                    input.msgPlaceHolderPlusInputValue1 = $"Type '{okText}' in capitals here, to proceed";

                    // Item3 of the result decides whether the loads are marked. If it is false,
                    // nothing is updated, but the checkbox is still cleared below and invoicing
                    // goes on for the same items.
                    if (invoices.validateActions(input).Item3) //create invoices but vacate unwanted factoring
                    {

                        List<string> loadIDs = new List<string>();

                        foreach (invoices invoice in invoiceList)
                        {
                            // IDs are collected into one quoted list for a single UPDATE.
                            // doNotFactor is also set on the in-memory items, which are the same
                            // objects later passed to createdInvoicesNow.
                            loadIDs.Add("'" + invoice.LoadID + "'");
                            invoice.doNotFactor = "Yes";
                        }

                        // Clears every factoring field in the same statement that sets
                        // doNotFactor.
                        string updateLoadTable = $"LoadFactoredDate = NULL," + //reset the factoring date to null
                            $"LoadFactoredAmount = '0'," +
                            $"LoadFactoringStatementAddress = NULL," +
                            $"MarkedForFactoring = NULL";

                        updateData.updateQRY($"UPDATE tblLoads1 SET doNotFactor = 'Yes', {updateLoadTable} WHERE LoadID IN({string.Join(",", loadIDs)})");
                    }

                    checkBoxDoNotFactorNewInvoices.Checked = false;
                }

                if (totalCheck == 0)
                    return;

                // The same handler recognises a re-invoice run by the sending button's name.
                // sender must be a Button; otherwise the as cast gives null and reading Name
                // throws.
                bool reInvoicing = (sender as Button).Name == "btnReInvoice" ? true : false;

                showAlert.showNotifyIcon(notifyIconInvoices, "ELNEBEX_Invoices", $"{(reInvoicing ? "Re-" : "")}Invoicing {invoiceList.Count} load{(invoiceList.Count == 1 ? "" : "s")}, please wait...", $"{(reInvoicing ? "Re-" : "")}Invoicing Started", ToolTipIcon.Info, 2000);

                //values are also updated in the list
                List<invoices> invoicesUpdated = invoices.createdInvoicesNow(invoiceList, reInvoicing, false, false);


                btnCloseInvoicing.Enabled = true;

                // Reloads the grid and sets Helper.updateLoadsNow once invoices.createdInvoicesNow
                // returns.
                get_invoices();

                Helper.updateLoadsNow = "Yes";//trigger updating of outStanding AR

                // Errors collected by createdInvoicesNow are shown and then cleared for the next
                // run. The completion notice is skipped, but the finally block still runs.
                if (invoices.InvoiceErrorMessages.Trim() != "") { showAlert.msg_Info(invoices.InvoiceErrorMessages.Trim(), "NO ACTION TAKEN"); invoices.InvoiceErrorMessages = ""; return; }
                showAlert.showNotifyIcon(notifyIconInvoices, "ELNEBEX_Invoices", $"Invoicing completed: {invoicesUpdated.Count}", "Invoicing Complete", ToolTipIcon.Info, 2000);
            }
            finally
            {
                TopMost = true;
                btnCloseInvoicing.Enabled = true;
                this.integerTextBox1.Text = invoices.next_invoice_number_calculate().ToString();
            }

        }

        /// <summary>
        /// Looks up the bank accounts for the current _MC with a parameterised query. It prefers
        /// the default account, then the first account, then an empty object.
        /// EnterPaymentInstructions is true only when bank name, account name, routing number and
        /// account number are all non-blank. Any exception yields an empty object.
        /// </summary>
        private invoices.invoicePaymentInstructions getCarrierPaymentInstructions()
        {
            try
            {
                List<invoices.invoicePaymentInstructions> invoicePaymentInstructionsList = DapperAccess.getDataSimpleMySQL<invoices.invoicePaymentInstructions, object>("SELECT BankName,BankRoutingNumber AS RoutingNumber,BankAccountNumber AS AccountNumber,NameOnAccount AS AccountName,isDefaultAccount AS DefaultAccount FROM tblBankSettings WHERE MC_Number = @MC_Number AND BankAccountNumber IS NOT NULL AND NameOnAccount IS NOT NULL", new { MC_Number = _MC }, "");
                invoices.invoicePaymentInstructions paymentInstructions = (invoicePaymentInstructionsList.Where(a => a.DefaultAccount).FirstOrDefault()) ?? (invoicePaymentInstructionsList.FirstOrDefault()) ?? new invoices.invoicePaymentInstructions();
                paymentInstructions.EnterPaymentInstructions = !string.IsNullOrWhiteSpace(paymentInstructions.BankName) && !string.IsNullOrWhiteSpace(paymentInstructions.AccountName) && !string.IsNullOrWhiteSpace(paymentInstructions.RoutingNumber) && !string.IsNullOrWhiteSpace(paymentInstructions.AccountNumber);
                return paymentInstructions;
            }
            catch
            {
                return new invoices.invoicePaymentInstructions();
            }
        }


        #endregion invoicing process


        #region factoring process

        private void btnReFactor_Click(object sender, EventArgs e)
        {

        }
        #endregion factoring process

        #region factoring file integration test mode

        /// <summary>
        /// Turning test mode on saves the department label text for restoring later, sets the
        /// static test flag and colours the tab and panel orange. Turning it off restores the label
        /// and clears the flag. The factoring colour is put back only when factoring mode is active
        /// and the tab does not already have it.
        /// </summary>
        private void checkBoxTestFactoringFileIntegration_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTestFactoringFileIntegration.Checked)
            {
                originalDepartmentActiveText = lblDepartmentActive.Text;
                lblDepartmentActive.Text = "Testing File Integration";

                invoices.TestFactoringFileIntegration = true;
                tabPageInvoices.BackColor = panelPriorActions.BackColor = Color.Orange;
            }
            else
            {

                lblDepartmentActive.Text = originalDepartmentActiveText;

                invoices.TestFactoringFileIntegration = false;

                if (radioButtonFactor.Checked && tabPageInvoices.BackColor != factoringColor)
                {

                    tabPageInvoices.BackColor = panelPriorActions.BackColor = factoringColor;
                }
            }
        }
        #endregion factoring file integration test mode



        /// <summary>
        /// Toggles the factored-info group box. Each time it is shown, its colours are reapplied,
        /// it is brought to the front and buttonFactorButDoNotSend is enabled.
        /// </summary>
        private void buttonMarkAsFactoredOnly_Click(object sender, EventArgs e)
        {
            if (groupBoxUpdateFactoredInfo.Visible)
            {
                groupBoxUpdateFactoredInfo.Visible = false;
            }
            else
            {
                groupBoxUpdateFactoredInfo.Visible = true;
                groupBoxUpdateFactoredInfo.ForeColor = appColors.lightLightGrayText;
                groupBoxUpdateFactoredInfo.BackColor = appColors.lightNavy2;
                groupBoxUpdateFactoredInfo.BringToFront();
                buttonFactorButDoNotSend.Enabled = true;

            }
        }
    }








}
