/*
 * Builds one payee list from the driver, owner and dispatcher tables and fills the bank and
 * payment-method choices. On the button click it checks the input, passes every field to
 * CheckWriter.writeThisCheckNow, opens the resulting document if the file exists, and clears the
 * per-check fields. The payees list is shared state: the constructor fills it, and both handlers
 * look entries up by their display text. Bank items are built in Helper.banks order, so the
 * combo's SelectedIndex is an index into that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.writeChecks;
using ELNEBEX.DataAccess;
using Syncfusion.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Accounting > Write Checks: writes and prints one check or payment to a driver, owner,
    /// dispatcher or any other payee through CheckWriter, then shows the check document.
    /// </summary>
    public partial class frmWriteChecks : MetroForm
    {
        // Payee shown in the combo, with its id number and address.
        private readonly List<(string Display, string Number, string Address)> payees = new List<(string, string, string)>();

        public frmWriteChecks()
        {
            InitializeComponent();
            // The order of these calls sets the combo order: drivers, then owners, then
            // dispatchers.
            addPayees(Helper.master_Drivers, "DriverNumber", "FullName", "AddressSingleLine", "Driver");
            addPayees(Helper.master_Owners, "sStaffNumber", "DBAName", "sAddressSingleLine", "Owner");
            addPayees(Helper.master_Dispatchers, "sStaffNumber", "sLastName", "sAddressSingleLine", "Dispatcher");
            cmbCheckPayee.Items.AddRange(payees.Select(p => (object)p.Display).ToArray());

            // A null Helper.banks gives an empty combo, which the click handler then rejects.
            cmbCheckBank.Items.AddRange((Helper.banks ?? new List<BusinessLogic.companyCarrier.bankDetails.bankDetail>())
                .Select(b => (object)$"{b.BankName} - {b.BankAccountNumber}").ToArray());
            if (cmbCheckBank.Items.Count > 0) cmbCheckBank.SelectedIndex = 0;

            var methods = getData.get_dt("SELECT ListItem FROM tblListItems WHERE Category = 'PaymentOption' ORDER BY ListItem").AsEnumerable().Select(r => r["ListItem"].ToString()).ToList();
            // With no PaymentOption rows, Check, ACH and Wire are offered instead. The combo is
            // editable, so "Check" shows even if it is not in the list.
            cmbCheckPaymentMethod.Items.AddRange((methods.Count > 0 ? methods : new List<string> { "Check", "ACH", "Wire" }).Cast<object>().ToArray());
            cmbCheckPaymentMethod.Text = "Check";
            dtpCheckDate.Value = DateTime.Today;
        }

        private void addPayees(DataTable table, string numberColumn, string nameColumn, string addressColumn, string dept)
        {
            // A table without the number or name column adds no payees; a missing address column
            // only leaves the address empty.
            if (table == null || !table.Columns.Contains(numberColumn) || !table.Columns.Contains(nameColumn)) return;
            // A row with name Smith and number 12 in the Driver call shows as "Smith (Driver#
            // 12)".
            foreach (DataRow row in table.Rows)
                payees.Add(($"{row[nameColumn]} ({dept}# {row[numberColumn]})", row[numberColumn].ToString(), table.Columns.Contains(addressColumn) ? row[addressColumn].ToString() : ""));
        }

        private void cmbCheckPayee_SelectedIndexChanged(object sender, EventArgs e)
        {
            var payee = payees.FirstOrDefault(p => p.Display == cmbCheckPayee.Text);
            // A typed name that matches no entry returns the default tuple, whose Display is null,
            // so the ID and address fields are left as they are.
            if (payee.Display == null) return;
            txtCheckPayeeID.Text = payee.Number;
            txtCheckPayeeAddress.Text = payee.Address;
        }

        private void btnWriteCheck_Click(object sender, EventArgs e)
        {
            // "$" and "," are stripped before parsing, so "$1,250.50" parses to 1250.5; zero,
            // negative or unparsable amounts are rejected.
            if (string.IsNullOrWhiteSpace(cmbCheckPayee.Text) || !double.TryParse(txtCheckAmount.Text.Replace("$", "").Replace(",", ""), out double amount) || amount <= 0
                || string.IsNullOrWhiteSpace(txtCheckNumber.Text) || cmbCheckBank.SelectedIndex < 0)
            {
                showAlert.msg_Info("Please enter the payee, an amount above $ 0.00, the check number and the bank account", "CHECK NOT WRITTEN");
                return;
            }
            var payee = payees.FirstOrDefault(p => p.Display == cmbCheckPayee.Text);
            // For a listed payee the " (" suffix is cut, so "Smith (Driver# 12)" becomes "Smith";
            // a typed name is used as typed.
            string payeeName = payee.Display == null ? cmbCheckPayee.Text.Trim() : cmbCheckPayee.Text.Substring(0, cmbCheckPayee.Text.LastIndexOf(" (")).Trim();
            var bank = Helper.banks[cmbCheckBank.SelectedIndex];

            // The amount is sent as text with two decimals (1250.5 becomes "1250.50"), and the
            // date as MM/dd/yyyy.
            CheckWriter.checkToWrite check = CheckWriter.writeThisCheckNow(payeeName, txtCheckPayeeAddress.Text.Trim(), amount.ToString("0.00"), cmbCheckPayFor.Text.Trim(),
                txtCheckMemo.Text.Trim(), txtCheckReference.Text.Trim(), "", dtpCheckDate.Value.ToString("MM/dd/yyyy"), txtCheckNumber.Text.Trim(), cmbCheckPaymentMethod.Text.Trim(),
                bank.BankAccountNumber, txtCheckPayeeID.Text.Trim(), Helper.banks, Helper.carrier.Item4, new List<CheckWriter.pdfTable_And_Location>(), "",
                Helper.getChartOfAccountNumber(cmbCheckPayFor.Text.Trim(), "EXPENSES", txtCheckChartOfAccount.Text.Trim()));

            // File.Exists is false for a null path, so a null result opens nothing.
            if (File.Exists(check?.checkDocument_FullPath))
                ManageDocuments.docViewerNewDoc(check.checkDocument_FullPath, "1021", Helper.carrier.Item1, $"{Helper.doc_Destination}/1021/", "No", "No", "No", false, false, "");
            // Payee, bank, date and method are kept for the next check.
            txtCheckAmount.Text = txtCheckMemo.Text = txtCheckReference.Text = txtCheckNumber.Text = "";
        }
    }
}
