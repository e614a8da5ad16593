/*
 * Backs the company, bank, factoring company, broker search, settings, user and service status
 * pages of the quick setup form, all keyed by the carrier's _MC. Each page has a load method that
 * queries its tables and fills controls, and save handlers that validate, write with parameterized
 * SQL through query and execute, then reload the page. The company and factoring pages share one
 * pattern: a control-to-column map drives both showing a row and building the UPDATE or INSERT
 * text. The shared filling flag is raised while controls are filled so that change handlers which
 * write to the database stay quiet. Broker search runs in two steps: a search loads a page into
 * the embedded browser, and the parsed result arrives later through DocumentCompleted and sets
 * selectedCompany for the broker save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dapper;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Handlers of the company, bank, factoring company, broker search and settings pages.
    /// </summary>
    partial class frmQuickSetup
    {
        /// <summary>
        /// Cached control-to-column maps, built on first use by mapCompany and mapFactor and kept
        /// for the life of the form.
        /// </summary>
        private (Control c, string col)[] companyMap, factorMap;

        /// <summary>
        /// Each column name becomes both an SQL column and a parameter name in the save statements,
        /// so every entry must be a real column of tblThisCo. A column listed twice would make
        /// ToDictionary throw on save.
        /// </summary>
        private (Control c, string col)[] mapCompany() => companyMap ?? (companyMap = new (Control, string)[] {
            (txtCompanyName, "CoName"), (txtCompanyDBA_Name, "CoDBA_Name"), (txtCompanyAddress1, "CoAddress"), (txtCompanyCity1, "CoCity"), (txtCompanyState1, "CoState"),
            (txtCompanyZip1, "CoZip"), (txtCompanyAddress2, "CoAddress2"), (txtCompanyCity2, "CoCity2"), (txtCompanyState2, "CoState2"), (txtCompanyZip2, "CoZip2"),
            (txtCompanyPhone1, "CoTelephone"), (txtCompanyPhone2, "CoTelephone2"), (txtCompanyEmail1, "CoEmail"), (txtCompanyEmail2, "CoEmail2"), (txtCompanyWebsite, "CoWebsite"),
            (txtCompanyContactName, "CoContactName"), (txtCompanyContactTitle, "CoContactTitle"), (txtCompanyContactPhone, "CoContactPhone"), (txtCompanyContactEmail, "CoContactEmail"),
            (mtxtCompanyEIN, "CoEIN"), (txtCompanyStateEIN, "CoStateEIN"), (txtCompanyDOT, "CoDOT"), (txtCompanyIRP, "CoIRP"), (txtCompanyIFTA, "IFTA_Number"),
            (txtCompanyIFTA_Jurisdiction, "CoIFTA_Jurisdiction"), (txtCompanyKentuckyNumber, "CoKentuckyNumber"), (txtCompanyNewMexicoNumber, "CoNewMexicoNumber"),
            (txtCompanyNewYorkNumber, "CoNewYorkNumber"), (txtCompanyOregonNumber, "CoOregonNumber") });

        /// <summary>
        /// The same rule holds here for tblFactoringCompany. The three check boxes are saved like
        /// the text boxes but are skipped when a configured company is copied in.
        /// </summary>
        private (Control c, string col)[] mapFactor() => factorMap ?? (factorMap = new (Control, string)[] {
            (txtFactoringCompanyName, "FName"), (txtFactoringCompanyAddress, "FAddress"), (txtFactoringCompanyCity, "FCity"), (txtFactoringCompanyState, "FState"),
            (txtFactoringCompanyZip, "FZip"), (txtFactoringCompanyPhone1, "FTelephone"), (txtFactoringCompanyPhone2, "FFax"), (txtFactoringCompanyEmail, "FEmail"),
            (txtFactoringCompanyNumber, "FNumber"), (txtFactoringCompanyContactName, "FContactName"), (txtFactoringCompanyContactTitle, "FContactTitle"),
            (txtFactoringCompanyContactPhone, "FContactPhone"), (txtFactoringCompanyContactEmail, "FContactEmail"), (txtFactoringCompanyFactoringRate, "FactorRate"),
            (txtFactoringCompanyReserveRate, "FactorReserve"), (txtFactoringCompanyIntergrationSite, "ftpWebPath"), (txtFactoringCompanyIntergrationCompanyCode, "CompanyIDCode"),
            (txtFactoringCompanyIntergrationUserName, "ftpUserName"), (txtFactoringCompanyIntergrationPassword, "ftpPassword"), (txtFactoringCompanyNOA_Address, "FAddressCo"),
            (txtFactoringCompanyNOA_City, "FCityCo"), (txtFactoringCompanyNOA_State, "FStateCo"), (txtFactoringCompanyNOA_Zip, "FZipCo"), (txtFactoringCompanyNOA_Email, "FEmailCo"),
            (checkBoxIncludeCarriersEmail, "IncludeCarrierEmail"), (checkBoxIncludeRepsEmail, "IncludeRepEmail"), (chkBoxAutoSendFactoredInvoices, "useIntergrationToSubmit") });

        /// <summary>
        /// Raising filling stops change handlers from treating the fill as user edits. When row is
        /// null, or its table lacks a column, that control is given null, so loading with no record
        /// clears the page.
        /// </summary>
        private void showValues((Control c, string col)[] map, DataRow row)
        {
            filling = true;
            foreach (var (c, col) in map) showValue(c, col, row != null && row.Table.Columns.Contains(col) ? row[col] : null);
            filling = false;
        }

        /// <summary>
        /// Sends an email drafted for the user to complete and send.
        /// </summary>
        private static void draftEmail(string to, string subject, string message)
        {
            // The frmEmail static fields are set before the form is built and shown. A second
            // draft opened later overwrites them, so each draft must be opened right after its
            // fields are set.
            frmEmail.emailTo = string.IsNullOrWhiteSpace(to) ? new List<string>() : new List<string> { to };
            frmEmail.emailFrom = Helper.carrier.Item4?.compEmail;
            frmEmail.emailCC = new List<string>(); frmEmail.emailBCC = new List<string>(); frmEmail.emailAttachments = new List<string>();
            frmEmail.emailSubject = subject;
            frmEmail.emailMessage = message;
            // The caption is Helper.carrier.Item7 with the MC and the phone on separate lines. The
            // phone part is empty when Item4 is null.
            frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\nMC: " + _MC + "\nPhone: " + Helper.carrier.Item4?.compPhone;
            new frmEmail().Show();
        }

        /// <summary>
        /// Built from the company page's text boxes. It is blank unless loadCompany has filled
        /// them, which is why the DAT request loads the company first when the name is empty.
        /// </summary>
        private string carrierSignature => $"{txtCompanyName.Text}\nMC: {_MC}\nDOT: {txtCompanyDOT.Text}\n{txtCompanyContactName.Text} {txtCompanyContactPhone.Text}";

        #region company

        private void loadCompany()
        {
            // FirstOrDefault gives null when the carrier has no tblThisCo row. showValues then
            // clears the mapped controls, and the ID label falls back to "".
            DataRow co = query("SELECT * FROM tblThisCo WHERE MC_Number = @mc LIMIT 1", new { mc = _MC }).AsEnumerable().FirstOrDefault();
            showValues(mapCompany(), co);
            txtCompanyMC.Text = _MC;
            lblCompanyDB_ID.Text = co?["CompanyID"].ToString() ?? "";
            // The MCS-150 summary is written only when the row has a NumberOfTrucks column.
            // Otherwise richTextBox5 keeps whatever it showed before.
            if (co != null && co.Table.Columns.Contains("NumberOfTrucks"))
                richTextBox5.Text = $"FMCSA MCS-150 Information\n\nTrucks:  {co["NumberOfTrucks"]}\nDrivers: {(co.Table.Columns.Contains("NumberOfDrivers") ? co["NumberOfDrivers"] : "")}";
            DataRow reg = query("SELECT AccountNumber, BillingAccountNumber FROM tblRegCodes WHERE MC = @mc LIMIT 1", new { mc = _MC }).AsEnumerable().FirstOrDefault();
            txtELNEBEX_Account.Text = reg?["AccountNumber"].ToString() ?? "";
            txtELNEBEX_AccountBilling.Text = reg?["BillingAccountNumber"].ToString() ?? "";
            labelCurrentBillingAccount.Text = "Current Billing Account: " + txtELNEBEX_AccountBilling.Text;
            // Removing a carrier from a billing group only makes sense when a billing account
            // exists and differs from its own account, for example account 100 billed on 250. When
            // the two values are equal the button stays disabled.
            buttonRemoveCarrierFromBillingGroup.Enabled = txtELNEBEX_AccountBilling.Text != "" && txtELNEBEX_AccountBilling.Text != txtELNEBEX_Account.Text;
            dgvCompanyAdditionalEmails.DataSource = companyEmails();
        }

        /// <summary>
        /// Shared by the company page grid and the settings page grid. The column aliases give both
        /// grids the headings Email and Department.
        /// </summary>
        private DataTable companyEmails() => query("SELECT email AS Email, emailDept AS Department FROM tblThisCoEmail WHERE MC_Number = @mc ORDER BY email", new { mc = _MC });

        private void btnCompanySaveData_Click(object sender, EventArgs e)
        {
            // Reads every mapped control into a col-to-value dictionary. The same dictionary feeds
            // validation and the UPDATE.
            var v = mapCompany().ToDictionary(m => m.col, m => readValue(m.c, m.col));
            // Any value that is not a string, such as a null, reads as "" for validation.
            string s(string col) => v[col] as string ?? "";
            // The Company object is used only to run its isMissing checks. The save itself writes
            // every mapped column from v, including those not listed here.
            var co = new BusinessLogic.Setups.Company
            {
                CoName = s("CoName"), CoDBA_Name = s("CoDBA_Name"), CoAddress = s("CoAddress"), CoCity = s("CoCity"), CoState = s("CoState"), CoZip = s("CoZip"),
                CoEmail = s("CoEmail"), CoPhone = s("CoTelephone"), CoEIN = s("CoEIN"), CoDOTNumber = s("CoDOT"), Contact_Person_Name = s("CoContactName"),
                Contact_Person_Title = s("CoContactTitle"), Contact_Person_Phone = s("CoContactPhone"), Contact_Person_Email = s("CoContactEmail"),
            };
            // When the Company object ends up holding a state different from the one typed, that
            // state value is added to the missing list. This blocks the save.
            string missing = co.isMissing + (co.CoState != s("CoState") ? co.CoState + "\n" : "");
            if (missing != "") { showAlert.msg_Info("Please make sure to complete all of the missing info\n\n" + missing, "MISSING REQUIRED DATA"); return; }
            // The carrier key is added as _mc so it cannot collide with any column key from the
            // map.
            var p = new DynamicParameters(v); p.Add("_mc", _MC);
            // The SET list is built from the map keys, for example "CoName = @CoName,CoDBA_Name =
            // @CoDBA_Name,...". This is only an UPDATE, so it changes nothing when the carrier has
            // no tblThisCo row.
            execute($"UPDATE tblThisCo SET {string.Join(",", v.Keys.Select(k => k + " = @" + k))} WHERE MC_Number = @_mc", p);
            loadCompany();
            showAlert.msg_Info("The company data is saved", "SAVED");
        }

        private void buttonSetupNewCompanyWithELNEBEX_Click(object sender, EventArgs e) => new frmRegisterNewCarrier().Show();

        /// <summary>
        /// Bills this carrier on its own account again instead of the group's billing account.
        /// </summary>
        private void buttonRemoveCarrierFromBillingGroup_Click(object sender, EventArgs e)
        {
            // Same test as the one that enables the button: an empty own account, or a billing
            // account equal to it, means there is nothing to remove.
            if (txtELNEBEX_Account.Text == "" || txtELNEBEX_AccountBilling.Text == txtELNEBEX_Account.Text) { showAlert.msg_Info("This carrier is billed on its own account already", "BILLING GROUP"); return; }
            if (showAlert.msg_Question($"Remove MC {_MC} from billing group {txtELNEBEX_AccountBilling.Text}?\nIt will be billed on its own account {txtELNEBEX_Account.Text}.", "BILLING GROUP") != "Yes") return;
            // Pointing BillingAccountNumber back at the row's own AccountNumber takes the carrier
            // out of the group. Reloading then disables the button.
            execute("UPDATE tblRegCodes SET BillingAccountNumber = AccountNumber WHERE MC = @mc", new { mc = _MC });
            loadCompany();
        }

        #endregion

        #region bank

        private void loadBank()
        {
            // The list is ordered by bank name. The same table fills both the grid and the account
            // number combo box.
            DataTable banks = query("SELECT BankName, BankAccountNumber, BankRoutingNumber, AccountType, NameOnAccount, isDefaultAccount FROM tblBankSettings WHERE MC_Number = @mc ORDER BY BankName", new { mc = _MC });
            dgvBankAccountList.DataSource = banks;
            dgvBankAccountList.ReadOnly = true; dgvBankAccountList.AllowUserToAddRows = false;
            // filling is held while the combo items are replaced, so SelectedValueChanged does not
            // query for each item.
            filling = true;
            cmbBankAccountNumber.Items.Clear();
            cmbBankAccountNumber.Items.AddRange(banks.AsEnumerable().Select(r => (object)r["BankAccountNumber"].ToString()).ToArray());
            filling = false;
            // Selecting the first account fires SelectedValueChanged, which loads its details.
            // With no accounts the page switches to new-account mode instead.
            if (cmbBankAccountNumber.Items.Count > 0) cmbBankAccountNumber.SelectedIndex = 0; else checkBoxNewAccount.Checked = true;
        }

        private void cmbBankAccountNumber_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignores fills and clears. SelectedItem is null after new-account mode sets the index
            // to -1.
            if (filling || cmbBankAccountNumber.SelectedItem == null) return;
            DataRow b = query("SELECT * FROM tblBankSettings WHERE MC_Number = @mc AND BankAccountNumber = @a LIMIT 1", new { mc = _MC, a = cmbBankAccountNumber.SelectedItem.ToString() }).AsEnumerable().FirstOrDefault();
            if (b == null) return;
            txtBankRoutingNumber.Text = b["BankRoutingNumber"].ToString(); txtBankLineID.Text = b["BankLineID"].ToString();
            txtBankName.Text = b["BankName"].ToString(); txtBankNameOnAccount.Text = b["NameOnAccount"].ToString();
            cmbBankAccountType.Text = b["AccountType"].ToString();
            // Accepts either 1 or true in any case as the default flag, so the check box works
            // whichever form the column returns.
            checkBoxSetAsDefault.Checked = b["isDefaultAccount"].ToString() == "1" || b["isDefaultAccount"].ToString().ToLower() == "true";
            // lblBankDB_ID keeps the account number as loaded. Save uses it as the old key, so an
            // edited account number renames the row instead of adding one.
            lblBankDB_ID.Text = b["BankAccountNumber"].ToString();
            // Unchecking new-account mode under filling keeps its handler from running.
            filling = true; checkBoxNewAccount.Checked = false; filling = false;
        }

        private void checkBoxNewAccount_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only when the box is checked by the user. Unchecking does nothing, so the
            // fields keep what was typed.
            if (filling || !checkBoxNewAccount.Checked) return;
            cmbBankAccountNumber.SelectedIndex = -1;
            // An empty lblBankDB_ID is what makes save insert a new row instead of updating one.
            cmbBankAccountNumber.Text = txtBankRoutingNumber.Text = txtBankLineID.Text = txtBankName.Text = cmbBankAccountType.Text = lblBankDB_ID.Text = "";
            // Defaults the name on the account to the company name, or to Helper.carrier.Item7
            // when the company page is empty.
            txtBankNameOnAccount.Text = txtCompanyName.Text != "" ? txtCompanyName.Text : Helper.carrier.Item7;
            // The first account a carrier adds is proposed as its default.
            checkBoxSetAsDefault.Checked = cmbBankAccountNumber.Items.Count == 0;
            cmbBankAccountNumber.Focus();
        }

        private void dgvBankAccountList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Setting SelectedItem to the account text selects the matching combo entry, and its
            // change handler loads that account's details.
            if (e.RowIndex >= 0) cmbBankAccountNumber.SelectedItem = dgvBankAccountList.Rows[e.RowIndex].Cells["BankAccountNumber"].Value?.ToString();
        }

        /// <summary>
        /// A routing number passes the ABA check digit: 3, 7 and 1 weights summing to a
        /// multiple of 10.
        /// </summary>
        private static bool validRouting(string rtn) =>
            Regex.IsMatch(rtn, "^[0-9]{9}$") && Enumerable.Range(0, 9).Sum(i => (rtn[i] - '0') * new[] { 3, 7, 1 }[i % 3]) % 10 == 0;

        private void txtBankRoutingNumber_Leave(object sender, EventArgs e)
        {
            string rtn = txtBankRoutingNumber.Text.Trim();
            // Orange means nothing is entered, green means valid, red means invalid. For example,
            // 123456780 weighs to 3+14+3+12+35+6+21+56+0 = 150 and passes, while 123456789 gives
            // 159 and turns red.
            bool ok = validRouting(rtn);
            lblBankRTNNotifier.BackColor = rtn == "" ? Color.Orange : ok ? Color.LightGreen : Color.Red;
            // Only a valid routing number looks up a bank name, and only when the name box is
            // still empty, so a typed name is never replaced.
            if (ok && txtBankName.Text.Trim() == "") txtBankName.Text = getBankInfo("", rtn);
        }

        private void txtBankLineID_Leave(object sender, EventArgs e)
        {
            string id = txtBankLineID.Text.Trim();
            // Accepts forms like 12-345 or 12-345/6789. An empty ID counts as valid but shows
            // orange as a hint.
            bool ok = id == "" || Regex.IsMatch(id, "^[0-9]{1,5}-[0-9]{1,5}(/[0-9]{3,5})?$");
            lblBankLineIDNotifier.BackColor = id == "" ? Color.Orange : ok ? Color.LightGreen : Color.Red;
        }

        /// <summary>
        /// Bank names are kept upper case. Save upper-cases again in case the field never lost
        /// focus.
        /// </summary>
        private void txtBankName_Leave(object sender, EventArgs e) => txtBankName.Text = txtBankName.Text.Trim().ToUpper();
        private void txtBankNameOnAccount_Leave(object sender, EventArgs e) => txtBankNameOnAccount.Text = txtBankNameOnAccount.Text.Trim().ToUpper();

        private void btnBankSaveData_Click(object sender, EventArgs e)
        {
            var bank = new BusinessLogic.Setups.Bank
            {
                BankAccountNumber = cmbBankAccountNumber.Text.Trim(), BankRoutingNumber = txtBankRoutingNumber.Text.Trim(), BankAccountType = cmbBankAccountType.Text.Trim(),
                CoName = txtBankName.Text.Trim().ToUpper(), NameOnAccount = txtBankNameOnAccount.Text.Trim().ToUpper(), BankLineID = txtBankLineID.Text.Trim(), isDefaultAccount = checkBoxSetAsDefault.Checked,
            };
            // The routing number is checked only when one is entered. An empty one is left for
            // Bank.isMissing to report.
            string missing = bank.isMissing + (bank.BankRoutingNumber != "" && !validRouting(bank.BankRoutingNumber) ? "\nA valid 9 digit Bank Routing Number" : "");
            // The account number notifier turns red when the account number is empty and orange
            // otherwise.
            lblBankAccNumNotifier.BackColor = bank.BankAccountNumber == "" ? Color.Red : Color.Orange;
            // Trimmed so that a list made only of line breaks does not block the save.
            if (missing.Trim() != "") { showAlert.msg_Info("Please make sure to complete all of the missing info\n\n" + missing, "MISSING REQUIRED DATA"); return; }
            // old is the account number the form was loaded with, and it is "" for a new account.
            // d stores the default flag as 1 or 0.
            var p = new { mc = _MC, old = lblBankDB_ID.Text, a = bank.BankAccountNumber, r = bank.BankRoutingNumber, t = bank.BankAccountType, n = bank.CoName, o = bank.NameOnAccount, l = bank.BankLineID, d = bank.isDefaultAccount ? 1 : 0 };
            // Refuses a number the carrier already has on another row. Excluding @old lets an
            // unchanged account be saved again.
            if (query("SELECT BankAccountNumber FROM tblBankSettings WHERE MC_Number = @mc AND BankAccountNumber = @a AND BankAccountNumber <> @old", p).Rows.Count > 0)
            { showAlert.msg_Info($"Account {bank.BankAccountNumber} is set up already", "ACCOUNT EXISTS"); return; }
            // Clears every default flag for the carrier before writing, so the saved account is
            // left as its only default.
            if (bank.isDefaultAccount) execute("UPDATE tblBankSettings SET isDefaultAccount = 0 WHERE MC_Number = @mc", p);
            // A new account inserts directly. An edit updates the row found by the old number, and
            // if no row matched it is inserted instead.
            if (p.old == "" || execute("UPDATE tblBankSettings SET BankAccountNumber = @a, BankRoutingNumber = @r, AccountType = @t, BankName = @n, NameOnAccount = @o, BankLineID = @l, isDefaultAccount = @d WHERE MC_Number = @mc AND BankAccountNumber = @old", p) == 0)
                execute("INSERT INTO tblBankSettings (MC_Number,BankAccountNumber,BankRoutingNumber,AccountType,BankName,NameOnAccount,BankLineID,isDefaultAccount) VALUES(@mc,@a,@r,@t,@n,@o,@l,@d)", p);
            // Refreshes the shared bank list used elsewhere by settlements.
            Helper.settlements_master_BankList = DataAccess.getData.get_dt($"SELECT * FROM tblBankSettings WHERE MC_Number = '{Helper.carrier.Item1}'");
            loadBank();
            // loadBank selects the first account, so the saved account is selected again here and
            // its details reloaded.
            cmbBankAccountNumber.SelectedItem = bank.BankAccountNumber;
            showAlert.msg_Info($"Account {bank.BankAccountNumber} is saved", "SAVED");
        }

        #endregion

        #region factoring company

        private void loadFactoringCompany()
        {
            // A carrier has at most one factoring company row here, found by MC.
            DataRow f = query("SELECT * FROM tblFactoringCompany WHERE MC = @mc LIMIT 1", new { mc = _MC }).AsEnumerable().FirstOrDefault();
            showValues(mapFactor(), f);
            lblFactoringCompanyDB_ID.Text = f?["FactoringCompanyID"].ToString() ?? "";
            // With no saved row the details stay hidden and only the list button shows.
            showFactorDetails(f != null);
            // The caption is set here because loading a value equal to the current one raises no
            // CheckedChanged event.
            chkBoxAutoSendFactoredInvoices.Text = "Auto Send Factored Invoices " + (chkBoxAutoSendFactoredInvoices.Checked ? "On" : "Off");
        }

        /// <summary>
        /// Saves the factoring company of the carrier; values are taken from the page.
        /// </summary>
        private bool saveFactoringCompany()
        {
            // Reads all mapped controls, including the three check boxes, into a col-to-value
            // dictionary.
            var v = mapFactor().ToDictionary(m => m.col, m => readValue(m.c, m.col));
            // A factoring company name is the only required value. Without it nothing is written
            // and false is returned.
            if (string.IsNullOrWhiteSpace(v["FName"] as string)) { showAlert.msg_Info("Please enter or select the Factoring Company", "MISSING REQUIRED DATA"); return false; }
            // Adding MC to the keys makes an INSERT set the carrier key. An UPDATE rewrites MC
            // with the same value.
            v["MC"] = _MC;
            var p = new DynamicParameters(v); p.Add("_mc", _MC);
            // Updates the carrier's row, or inserts one when no row was updated. Both statements
            // share the same keys and parameters, for example "(FName,FAddress,...,MC) VALUES
            // (@FName,@FAddress,...,@MC)".
            if (execute($"UPDATE tblFactoringCompany SET {string.Join(",", v.Keys.Select(k => k + " = @" + k))} WHERE MC = @_mc", p) == 0)
                execute($"INSERT INTO tblFactoringCompany ({string.Join(",", v.Keys)}) VALUES ({string.Join(",", v.Keys.Select(k => "@" + k))})", p);
            // Reloading shows the details and sets the ID label, which enables the auto-send check
            // box to write directly.
            loadFactoringCompany();
            return true;
        }

        private void btnFactoringCompanySaveData_Click(object sender, EventArgs e)
        {
            if (saveFactoringCompany()) showAlert.msg_Info($"{txtFactoringCompanyName.Text} is saved as the factoring company", "SAVED");
        }

        private void btnViewFactoringCompanyList_Click(object sender, EventArgs e)
        {
            // Lists the configured factoring companies the user can pick from.
            dgvPartnerFactoringCompany.DataSource = query("SELECT * FROM tblConfiguredFactoringCo ORDER BY FName");
            dgvPartnerFactoringCompany.ReadOnly = true; dgvPartnerFactoringCompany.AllowUserToAddRows = false;
            // Only name, city and state show, but the full rows stay in the DataTable for
            // useConfiguredFactor to copy.
            foreach (DataGridViewColumn c in dgvPartnerFactoringCompany.Columns) c.Visible = c.Name == "FName" || c.Name == "FCity" || c.Name == "FState";
            // groupBox37 holds the pick list and is brought over the details until a row is
            // picked.
            groupBox37.Visible = true;
            groupBox37.BringToFront();
        }

        /// <summary>
        /// Fills the page from a configured factoring company, to be checked and saved.
        /// </summary>
        private void useConfiguredFactor(DataRow row)
        {
            // Copies only the columns that exist in the configured row and never the check boxes,
            // so the carrier's own email and auto-send options are kept. Nothing is saved until
            // the user saves.
            foreach (var (c, col) in mapFactor().Where(m => row.Table.Columns.Contains(m.col) && !(m.c is CheckBox))) showValue(c, col, row[col]);
            groupBox37.Visible = false;
            showFactorDetails(true);
        }

        /// <summary>
        /// The factoring company's details show once it has one; until then only the list to
        /// pick it from.
        /// </summary>
        private void showFactorDetails(bool show)
        {
            // One list drives both states, so a control added to the details must be listed here
            // to hide and show with them.
            foreach (Control c in new Control[] { groupBox29, groupBox33, groupBox34, groupBox35, chkBoxAutoSendFactoredInvoices, label226, txtFactoringCompanyNumber,
                label245, txtFactoringCompanyName, label244, txtFactoringCompanyDBA_Name, label243, txtFactoringCompanyAddress, label242, txtFactoringCompanyCity,
                label241, txtFactoringCompanyState, label181, txtFactoringCompanyZip, label240, txtFactoringCompanyPhone1, label236, txtFactoringCompanyPhone2,
                label230, txtFactoringCompanyEmail, button1 })
                c.Visible = show;
            btnViewFactoringCompanyList.Visible = !show;
        }

        private void dgvPartnerFactoringCompany_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Works only when the grid is bound to a DataTable, as btnViewFactoringCompanyList
            // sets it.
            if (e.RowIndex < 0 || !(dgvPartnerFactoringCompany.DataSource is DataTable dt)) return;
            useConfiguredFactor(dt.Rows[e.RowIndex]);
            showAlert.msg_Info("Please review the factoring company details and click 'Save Factoring Company Data'", "FACTORING COMPANY SELECTED");
        }

        /// <summary>
        /// Sets the carrier up as not factoring: its factoring company becomes number 0001,
        /// which invoicing treats as do-not-factor.
        /// </summary>
        private void buttonDoNotFactorSetup_Click(object sender, EventArgs e)
        {
            if (showAlert.msg_Question("Set this company up as not factoring its invoices?", "DO NOT FACTOR") != "Yes") return;
            // When no configured row has FNumber 0001, the typed details are kept and only the
            // number and name are forced.
            DataRow none = query("SELECT * FROM tblConfiguredFactoringCo WHERE FNumber = '0001' LIMIT 1").AsEnumerable().FirstOrDefault();
            if (none != null) useConfiguredFactor(none);
            txtFactoringCompanyNumber.Text = "0001";
            // A name is filled in because saveFactoringCompany refuses to save without one.
            if (txtFactoringCompanyName.Text.Trim() == "") txtFactoringCompanyName.Text = "DO NOT FACTOR";
            if (saveFactoringCompany()) showAlert.msg_Info("Invoices of this company will not be factored", "DO NOT FACTOR");
        }

        private void checkBoxAddressIsTheSame_CheckedChanged(object sender, EventArgs e)
        {
            bool same = checkBoxAddressIsTheSame.Checked;
            if (same)
            {
                // Copies the main address and email into the notice of assignment fields when they
                // are the same.
                txtFactoringCompanyNOA_Address.Text = txtFactoringCompanyAddress.Text; txtFactoringCompanyNOA_City.Text = txtFactoringCompanyCity.Text;
                txtFactoringCompanyNOA_State.Text = txtFactoringCompanyState.Text; txtFactoringCompanyNOA_Zip.Text = txtFactoringCompanyZip.Text;
                txtFactoringCompanyNOA_Email.Text = txtFactoringCompanyEmail.Text;
            }
            // Locked while the box is checked. Unchecking only unlocks the fields and leaves the
            // copied values.
            foreach (TextBox t in new[] { txtFactoringCompanyNOA_Address, txtFactoringCompanyNOA_City, txtFactoringCompanyNOA_State, txtFactoringCompanyNOA_Zip, txtFactoringCompanyNOA_Email }) t.ReadOnly = same;
        }

        private void chkBoxAutoSendFactoredInvoices_CheckedChanged(object sender, EventArgs e)
        {
            chkBoxAutoSendFactoredInvoices.Text = "Auto Send Factored Invoices " + (chkBoxAutoSendFactoredInvoices.Checked ? "On" : "Off");
            // Writes at once only for a saved record, shown by the ID label, and never during a
            // load. A change made before the first save is stored by the next save.
            if (!filling && lblFactoringCompanyDB_ID.Text != "")
                execute("UPDATE tblFactoringCompany SET useIntergrationToSubmit = @v WHERE MC = @mc", new { mc = _MC, v = chkBoxAutoSendFactoredInvoices.Checked ? "Yes" : "No" });
        }

        private void btnGetFileTransferSetup_Click(object sender, EventArgs e)
        {
            // Loads the saved factoring company when the page has not been filled, so the draft
            // has a name and contacts.
            if (txtFactoringCompanyName.Text == "") loadFactoringCompany();
            // Sends to the contact email when one is set, otherwise to the company email. When
            // both are empty the draft opens with no recipient.
            string to = txtFactoringCompanyContactEmail.Text.Trim() != "" ? txtFactoringCompanyContactEmail.Text.Trim() : txtFactoringCompanyEmail.Text.Trim();
            draftEmail(to, $"File transfer credentials for MC {_MC}",
                $"Hello {txtFactoringCompanyContactName.Text},\n\nPlease send us the file transfer (integration) credentials to submit our factored invoices to {txtFactoringCompanyName.Text}: site, user name, password and our company code.\n\nThank you,\n{Helper.carrier.Item7}\nMC: {_MC}");
        }

        private void buttonUploadNoticeOfAssignment_Click(object sender, EventArgs e)
        {
            // The Notice Of Assignment is filed under the factoring company documents department
            // with the carrier's MC as its ID.
            ManageDocuments.getNewDocument(new ManageDocuments.documentDisplaySetup
            {
                deptNumber = Dept.FACTORING_COMPANY_DOCUMENTS, deptName = "Factoring Company", id_number = _MC, docTitle = "Notice Of Assignment",
                dropDownOptions = new List<string> { "Notice Of Assignment" }, SelectedOption = "Notice Of Assignment",
            });
        }

        private void buttonViewLatestNoticeOfAssignment_Click(object sender, EventArgs e)
        {
            // The highest Doc_ID is taken as the most recent upload whose title contains Notice Of
            // Assignment.
            DataRow d = query("SELECT Doc_Name FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept = @d AND Doc_Title LIKE '%Notice Of Assignment%' ORDER BY Doc_ID DESC LIMIT 1",
                new { mc = _MC, d = Dept.FACTORING_COMPANY_DOCUMENTS }).AsEnumerable().FirstOrDefault();
            if (d == null) { showAlert.msg_Info("No Notice Of Assignment has been uploaded yet", "NO NOTICE OF ASSIGNMENT"); return; }
            // The file path is the document destination, then the department number, then the
            // stored file name.
            ManageDocuments.docViewerNewDoc(Helper.doc_Destination + "/" + Dept.FACTORING_COMPANY_DOCUMENTS + "/" + d["Doc_Name"], Dept.FACTORING_COMPANY_DOCUMENTS, _MC, Helper.doc_Destination, "No");
        }

        #endregion

        #region broker search (FMCSA)

        /// <summary>
        /// Set by showSafer when a single company page is parsed, and read by
        /// buttonBrokerSaveData_Click. It stays null until a company has been shown.
        /// </summary>
        private FMCSA_Carrier_Or_Broker_Data.carrierBrokerData selectedCompany;

        /// <summary>
        /// A name uses the keyword search. MC and DOT use the snapshot query, with MC_MX for an MC
        /// number and USDOT for anything else, and the value is URL-escaped in both cases.
        /// </summary>
        private static string saferUrl(string by, string value) => by == "Name"
            ? Helper.publicSite("safer.fmcsa.dot.gov") + "/keywordx.asp?searchstring=" + Uri.EscapeDataString(value) + "&SEARCHTYPE=ANY"
            : Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=" + (by == "MC" ? "MC_MX" : "USDOT") + "&query_string=" + Uri.EscapeDataString(value);

        /// <summary>
        /// Loads the registry page in the page's browser; the result is read when it completes.
        /// </summary>
        private void searchSafer(string url)
        {
            // Navigate returns before the page loads, and the result is handled in
            // DocumentCompleted. When navigation throws, showSafer gets a result built from the
            // URL with empty page text instead.
            try { webBrowserCompanySearchResults.ScriptErrorsSuppressed = true; webBrowserCompanySearchResults.Navigate(url); }
            catch { showSafer(new FMCSA_Carrier_Or_Broker_Data(url, "")); }
        }

        private void btnUrlForHTMLTable_Click(object sender, EventArgs e)
        {
            string text = txtUrlForHTMLTable.Text.Trim();
            if (text == "") return;
            // The radio buttons, set while typing, choose the search type. Name is the fallback.
            string by = radioButtonSearchMC.Checked ? "MC" : radioButtonSearchDOT.Checked ? "DOT" : "Name";
            // MC and DOT searches keep digits only, so "MC-123456" is searched as 123456. A name
            // is searched as typed.
            searchSafer(saferUrl(by, by == "Name" ? text : Regex.Replace(text, "[^0-9]", "")));
            // Also lists brokers already on file whose name contains the typed text, using the
            // text as typed.
            dgvBrokerSearchResults.DataSource = query("SELECT BrName, BrokerNumber, BrokerLineAddress FROM tblBrokers WHERE BrName LIKE CONCAT('%', @n, '%') ORDER BY BrName", new { n = text });
        }

        private void webBrowserCompanySearchResults_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) =>
            showSafer(new FMCSA_Carrier_Or_Broker_Data("", webBrowserCompanySearchResults.DocumentText ?? ""));

        private void showSafer(FMCSA_Carrier_Or_Broker_Data data)
        {
            // Returns null for a table the parsed result does not have, so each part below can be
            // missing on its own.
            DataTable t(string name) => data.DtQuery != null && data.DtQuery.Tables.Contains(name) ? data.DtQuery.Tables[name] : null;
            // The results list is replaced only when the new result has rows. Loading a company's
            // own page leaves the previous list in place to pick from again.
            if (t("Search_Results")?.Rows.Count > 0) dgvCompanySearchResults.DataSource = t("Search_Results");
            // A page with no company info is treated as a list. It shows the count, which is 0
            // when nothing parsed, and leaves selectedCompany as it was.
            if (t("Company_Info") == null) { lblCompanySearchResults.Text = $"Broker or Carrier: {t("Search_Results")?.Rows.Count ?? 0} found"; return; }
            dgvCompanySelectedData.DataSource = t("Company_Info");
            dgvCompanyInspections.DataSource = t("Company_Inspections");
            dgvCompanyCrashes.DataSource = t("Company_Crashes");
            selectedCompany = data.FMCSA_Data;
            lblCompanySearchResults.Text = $"{selectedCompany.isCarrierOrBroker}: {selectedCompany.Legal_Name}";
            lblAddressInfo.Text = $"Physical: {selectedCompany.Physical_Address_Formatted}\nMailing: {selectedCompany.Mailing_Address_Formatted}\nPhone: {selectedCompany.Phone}";
            // Only a broker can be saved from here, so the save button is hidden for carriers.
            buttonBrokerSaveData.Visible = selectedCompany.isCarrierOrBroker.ToLower().Contains("broker");
            // Keeps an address the user typed. dgvCompanySearchResults_CellContentClick clears it
            // first, so a new selection gets its own mailing address.
            if (txtBrokerInvoiceMailingAddress.Text == "") txtBrokerInvoiceMailingAddress.Text = selectedCompany.Mailing_Address_Formatted;
        }

        private void dgvCompanySearchResults_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Needs a DOT_Number column, which only a parsed results list provides.
            if (e.RowIndex < 0 || !dgvCompanySearchResults.Columns.Contains("DOT_Number")) return;
            string dot = dgvCompanySearchResults.Rows[e.RowIndex].Cells["DOT_Number"].Value?.ToString();
            txtBrokerInvoiceMailingAddress.Text = txtBrokerInvoiceE_MailingAddress.Text = "";
            if (!string.IsNullOrWhiteSpace(dot)) searchSafer(saferUrl("DOT", dot));
        }

        private void txtUrlForHTMLTable_TextChanged(object sender, EventArgs e)
        {
            string text = txtUrlForHTMLTable.Text.Trim().ToUpper();
            // After upper-casing, "MC 12345" picks MC, "DOT 1234567" or "1234567" with five or
            // more digits picks DOT, and anything else, such as "1234", picks Name.
            if (Regex.IsMatch(text, @"^MC[- ]?[0-9]+$")) radioButtonSearchMC.Checked = true;
            else if (Regex.IsMatch(text, @"^(DOT[- ]?)?[0-9]{5,}$")) radioButtonSearchDOT.Checked = true;
            else radioButtonSearchName.Checked = true;
        }

        private void txtUrlForHTMLTable_Leave(object sender, EventArgs e) => txtUrlForHTMLTable.Text = txtUrlForHTMLTable.Text.Trim().ToUpper();

        /// <summary>
        /// Opens the broker setup for brokers only, searching the name typed.
        /// </summary>
        private void btnCompanyBrokerSave_Click(object sender, EventArgs e)
        {
            // The typed name is handed to the broker setup form through
            // Helper.current_broker_name.
            Helper.current_broker_name = txtUrlForHTMLTable.Text.Trim();
            // ShowDialog blocks until the setup form closes, so the broker list below is refreshed
            // after any save made there.
            new frmSetupBrokers { TopMost = true }.ShowDialog();
            dgvBrokerSearchResults.DataSource = query("SELECT BrName, BrokerNumber, BrokerLineAddress FROM tblBrokers WHERE BrName LIKE CONCAT('%', @n, '%') ORDER BY BrName", new { n = txtUrlForHTMLTable.Text.Trim() });
        }

        private void txtBrokerInvoiceMailingAddress_Leave(object sender, EventArgs e)
        {
            string typed = txtBrokerInvoiceMailingAddress.Text.Trim();
            if (typed == "") return;
            try
            {
                // The found address replaces the typed one only when it has exactly four
                // comma-separated parts. Otherwise, or when the lookup throws, the typed text is
                // kept in upper case.
                string found = BusinessLogic.address.get_valid_address.easy_address.address_find(typed).formatted_address;
                txtBrokerInvoiceMailingAddress.Text = (found.Split(',').Length == 4 ? found : typed).ToUpper();
            }
            catch { txtBrokerInvoiceMailingAddress.Text = typed.ToUpper(); }
        }

        private void txtBrokerInvoiceE_MailingAddress_Leave(object sender, EventArgs e)
        {
            string email = txtBrokerInvoiceE_MailingAddress.Text.Trim().ToLower();
            txtBrokerInvoiceE_MailingAddress.Text = email;
            // An email that does not match turns orange as a warning only. Save still accepts it.
            txtBrokerInvoiceE_MailingAddress.BackColor = email == "" || Regex.IsMatch(email, @"^[\w-\.]+@([\w-]+\.)+[\w-]{2,}$") ? SystemColors.Window : Color.Orange;
        }

        /// <summary>
        /// Saves the broker found in the registry with its invoice address and email; a broker on
        /// file gets the address added.
        /// </summary>
        private void buttonBrokerSaveData_Click(object sender, EventArgs e)
        {
            // Needs a company page loaded through the search with a legal name.
            if (selectedCompany == null || string.IsNullOrWhiteSpace(selectedCompany.Legal_Name)) { showAlert.msg_Info("Please search and select a broker first", "BROKER DATA REQUIRED"); return; }
            string name = selectedCompany.Legal_Name.Trim().ToUpper();
            // Takes the first run of four or more digits from MC_MX_FF_Numbers, or "" when there
            // is none.
            string mc = Regex.Match(selectedCompany.MC_MX_FF_Numbers ?? "", "[0-9]{4,}").Value;
            // The typed invoice address wins. Otherwise the registry's mailing address is used.
            string address = txtBrokerInvoiceMailingAddress.Text.Trim() != "" ? txtBrokerInvoiceMailingAddress.Text.Trim().ToUpper() : selectedCompany.Mailing_Address_Formatted;
            // A null from brokerNumber is treated as a broker not on file, which gets a new row
            // below.
            string number = brokerNumber(name);
            var p = new
            {
                n = number ?? (selectedCompany.USDOT_Number + "_" + mc), name, dba = selectedCompany.DBA_Name, phys = selectedCompany.Physical_Address_Formatted, address, mc,
                alpha = Regex.Replace(name, "[^A-Z0-9]", ""), email = txtBrokerInvoiceE_MailingAddress.Text.Trim().ToLower(), by = time.getUserName()
            };
            if (number == null)
                execute("INSERT INTO tblBrokers (BrokerNumber,BrName,BrDBA_Name,BrokerLineAddress,BrokerLineAddressInvoice,myBrokerOther1,BrNameAlphaNumeric,submittedBy,submittedDateTime) VALUES(@n,@name,@dba,@phys,@address,@mc,@alpha,@by,NOW())", p);
            // Runs for new and existing brokers alike, so each save with an address adds another
            // tblBrokersAddress row.
            if (!string.IsNullOrWhiteSpace(address))
                execute("INSERT INTO tblBrokersAddress (BrNumber,BrAddress,BrAddressInvoice,BrEmailInvoice,submittedBy,submittedDateTime) VALUES(@n,@address,@address,@email,@by,NOW())", p);
            // Reloads the shared broker list so the broker can be picked elsewhere without
            // restarting.
            Helper.get_brokers();
            showAlert.msg_Info($"{name} is saved" + (string.IsNullOrWhiteSpace(address) ? "" : $" with the invoice address\n{address}"), "SAVED");
        }

        #endregion

        #region settings

        private void loadSettings()
        {
            // Held for the whole fill so that the user combo and the two settle check boxes write
            // nothing while values are set.
            filling = true;
            DataTable users = query("SELECT IP_ID, UserName, UserLevel, Locked, LoggedIn, staffNum FROM tblPwaosrsd WHERE MC = @mc ORDER BY UserName", new { mc = _MC });
            // The data source is detached first because a bound ComboBox does not allow
            // Items.Clear.
            cmbSelectUser.DataSource = null; cmbSelectUser.Items.Clear();
            cmbSelectUser.DisplayMember = "UserName"; cmbSelectUser.ValueMember = "IP_ID"; cmbSelectUser.DataSource = users;
            // Starts with no user selected, so the user fields keep their values until a user is
            // picked.
            cmbSelectUser.SelectedIndex = -1;
            // The grid gets a copy so it does not share the combo's table and current row.
            dgvStaffUserNames.DataSource = users.Copy();
            dgvStaffUserNames.ReadOnly = true; dgvStaffUserNames.AllowUserToAddRows = false;
            var emails = query("SELECT email, emailDept FROM tblThisCoEmail WHERE MC_Number = @mc ORDER BY email", new { mc = _MC }).AsEnumerable().ToList();
            foreach (var (box, dept) in emailBoxes())
            {
                box.Items.Clear();
                box.Items.AddRange(emails.Select(r => (object)r["email"].ToString()).ToArray());
                // Every department box lists all emails and shows the first email whose emailDept
                // contains the department name, compared without case. With no match the box is
                // empty.
                box.Text = emails.Where(r => (r["emailDept"].ToString()).ToLower().Contains(dept.ToLower())).Select(r => r["email"].ToString()).FirstOrDefault() ?? "";
            }
            dataGridView2.DataSource = companyEmails();
            DataRow co = query("SELECT CoWebsite, invoiceBeforeSettle, factorBeforeSettle FROM tblThisCo WHERE MC_Number = @mc LIMIT 1", new { mc = _MC }).AsEnumerable().FirstOrDefault();
            textBox3.Text = co?["CoWebsite"].ToString() ?? "";
            checkBoxInvoiceBeforeSettle.Checked = co?["invoiceBeforeSettle"].ToString().ToLower() == "yes";
            checkBoxFactorBeforeSettle.Checked = co?["factorBeforeSettle"].ToString().ToLower() == "yes";
            // Reads the key stored in tblAPI under provider KT, which buttonSaveMotiveAPI_Click
            // writes.
            textBoxMotiveAPI.Text = query("SELECT API FROM tblAPI WHERE MC_Number = @mc AND Provider = 'KT' LIMIT 1", new { mc = _MC }).AsEnumerable().Select(r => r["API"].ToString()).FirstOrDefault() ?? "";
            filling = false;
            // Runs after filling is cleared. A missing logo file, or any error while finding it,
            // leaves the picture as it was.
            try { string logo = Helper.get_logo(); if (File.Exists(logo)) pictureBoxLogo.ImageLocation = logo; } catch { }
        }

        /// <summary>
        /// These department names are both matched by loadSettings and written into emailDept by
        /// saveDepartmentEmail, so they must agree.
        /// </summary>
        private (ComboBox box, string dept)[] emailBoxes() => new[] { (cmbSelectPOD_Email, "POD"), (cmbSelectRateCon_Email, "RateCon"), (cmbSelectSafety_Email, "Safety"), (cmbSelectAccount_Email, "Accounts") };

        /// <summary>
        /// Makes the email picked the one used for the department's automated mail.
        /// </summary>
        private void saveDepartmentEmail(ComboBox box, string dept)
        {
            string email = box.Text.Trim();
            if (email == "") { showAlert.msg_Info("Please select an email set up for automation", "SELECT EMAIL"); return; }
            var p = new { mc = _MC, dept, email };
            // Removes the department from every email of the carrier. The list is wrapped in
            // commas so that only whole names match, so ",POD,Safety," without POD gives "Safety",
            // and a list left empty becomes NULL.
            execute("UPDATE tblThisCoEmail SET emailDept = NULLIF(TRIM(BOTH ',' FROM REPLACE(CONCAT(',', IFNULL(emailDept, ''), ','), CONCAT(',', @dept, ','), ',')), '') WHERE MC_Number = @mc", p);
            // Appends the department to the chosen email. CONCAT_WS skips a NULL list, giving
            // "POD" rather than ",POD". Zero rows changed means the email is not in
            // tblThisCoEmail.
            if (execute("UPDATE tblThisCoEmail SET emailDept = CONCAT_WS(',', NULLIF(emailDept, ''), @dept) WHERE MC_Number = @mc AND email = @email", p) == 0)
            { showAlert.msg_Info($"{email} is not set up for automation yet; please use 'Click here to setup emails for automation' first", "EMAIL NOT SET UP"); return; }
            // The carrier's email list read at login takes the change at once.
            foreach (var m in Helper.carrier.Item4?.companyEmailList ?? new List<BusinessLogic.emails.emailClass>())
            {
                // Applies the same change to the in-memory email list: the department is dropped
                // from every entry, added back to the chosen email, and an empty list becomes
                // null.
                var depts = (m.emailDept ?? "").Split(',').Where(d => d != "" && d != dept).ToList();
                if (m.email == email) depts.Add(dept);
                m.emailDept = depts.Count > 0 ? string.Join(",", depts) : null;
            }
            loadSettings();
            showAlert.msg_Info($"{email} is used for {dept} emails", "SAVED");
        }

        private void btnSavePOD_Email_Click(object sender, EventArgs e) => saveDepartmentEmail(cmbSelectPOD_Email, "POD");
        private void btnSaveRateCon_Email_Click(object sender, EventArgs e) => saveDepartmentEmail(cmbSelectRateCon_Email, "RateCon");
        private void btnSaveSafety_Email_Click(object sender, EventArgs e) => saveDepartmentEmail(cmbSelectSafety_Email, "Safety");
        private void btnSaveAccounts_Email_Click(object sender, EventArgs e) => saveDepartmentEmail(cmbSelectAccount_Email, "Accounts");

        private void btnEmailCredentialsSetup_Click(object sender, EventArgs e)
        {
            frmEmailSetup setup = new frmEmailSetup();
            // Settings are reloaded when the email setup form closes, so new emails appear in the
            // department boxes.
            setup.FormClosed += (s, a) => loadSettings();
            setup.Show();
        }

        private void buttonSaveMotiveAPI_Click(object sender, EventArgs e)
        {
            string api = textBoxMotiveAPI.Text.Trim();
            // Keys shorter than four characters are refused before anything is written.
            if (api.Length < 4) { showAlert.msg_Info("Please enter the Motive API from the Motive portal", "MOTIVE API"); return; }
            var p = new { mc = _MC, api };
            // Updates the KT key, or inserts one when the carrier has none.
            if (execute("UPDATE tblAPI SET API = @api WHERE MC_Number = @mc AND Provider = 'KT'", p) == 0)
                execute("INSERT INTO tblAPI (MC_Number,API,Provider) VALUES(@mc,@api,'KT')", p);
            showAlert.msg_Info("The Motive API is saved", "SAVED");
        }

        private void btnRequestMotiveAPI_Click(object sender, EventArgs e) =>
            draftEmail(txtCompanyContactEmail.Text, "Motive API for ELNEBEX",
                $"Hello,\n\nPlease create an API key in the Motive (KeepTruckin) portal under Admin > API Keys for {Helper.carrier.Item7} (MC {_MC}) and send it to us, so the log books can be read into ELNEBEX.\n\nThank you");

        private void buttonRequestDAT_API_Portal_Click(object sender, EventArgs e)
        {
            // Fills the company page first so carrierSignature has values.
            if (txtCompanyName.Text == "") loadCompany();
            draftEmail("", "DAT API access request", $"Hello,\n\nPlease set up DAT API access for our company:\n\n{carrierSignature}\nEmail: {txtCompanyEmail1.Text}\n\nThank you");
        }

        private void checkBoxInvoiceBeforeSettle_CheckedChanged(object sender, EventArgs e)
        {
            if (filling) return;
            // One handler serves both settle check boxes. The sender chooses which tblThisCo
            // column gets Yes or No.
            bool invoice = sender == checkBoxInvoiceBeforeSettle;
            string value = ((CheckBox)sender).Checked ? "Yes" : "No";
            execute(invoice ? "UPDATE tblThisCo SET invoiceBeforeSettle = @v WHERE MC_Number = @mc" : "UPDATE tblThisCo SET factorBeforeSettle = @v WHERE MC_Number = @mc", new { mc = _MC, v = value });
            // Mirrors the value in Helper.carrier.Item4 so the change applies without signing in
            // again.
            if (Helper.carrier.Item4 != null) { if (invoice) Helper.carrier.Item4.invoiceBeforeSettle = value; else Helper.carrier.Item4.factorBeforeSettle = value; }
        }

        private void btnUploadLatestCompanyLogo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif", Title = "Select the company logo" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // The tick count makes the name unique per upload, in the form ticks-MC-Logo plus
                // the picked file's extension.
                string name = $"{DateTime.Now.Ticks}-{_MC}-Logo{Path.GetExtension(dialog.FileName)}";
                // The document row is recorded only after QueueDocument reports success.
                if (!BusinessLogic.Files.DocumentStorageService.QueueDocument(dialog.FileName, name, "", _MC, "Logo", Dept.COMPANY_DOCUMENTS, _MC, Helper.doc_Destination))
                { showAlert.msg_Info("The logo could not be saved, please try again", "NOT SAVED"); return; }
                execute("INSERT INTO tblTestDocs (Doc_Name,Doc_Size,Doc_Date,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,dateSubmitted,DocKey) VALUES(@n,@size,NOW(),@mc,@d,@mc,'Logo',@by,NOW(),@key)",
                    new { n = name, size = new FileInfo(dialog.FileName).Length, mc = _MC, d = Dept.COMPANY_DOCUMENTS, by = time.getUserName(), key = $"{name}_{Dept.COMPANY_DOCUMENTS}_{_MC}_Logo" });
                pictureBoxLogo.ImageLocation = dialog.FileName;
                // The stored path joins the document destination, the company documents department
                // and the new file name.
                Helper.manageTrucksClientLogo = Helper.doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + name;
            }
        }

        private void btnViewBrokerPacket_Click(object sender, EventArgs e)
        {
            // Files missing on disk are skipped. One remaining file is shown as it is, and several
            // are combined into one document first.
            List<string> files = ManageDocuments.getBrokerPacketFiles().Where(File.Exists).ToList();
            if (files.Count == 0) { showAlert.msg_Info("The broker packet has no documents yet", "BROKER PACKET"); return; }
            string packet = files.Count == 1 ? files[0] : ManageDocuments.combineDocuments(files);
            ManageDocuments.docViewerNewDoc(packet, Dept.COMPANY_DOCUMENTS, _MC, Helper.doc_Destination, "No");
        }

        /// <summary>
        /// Authority letters, W-9 forms and insurance certificates are filed under company
        /// documents with the carrier's MC.
        /// </summary>
        private void addPacketDocument(string title) =>
            ManageDocuments.getNewDocument(new ManageDocuments.documentDisplaySetup
            {
                deptNumber = Dept.COMPANY_DOCUMENTS, deptName = "Company", id_number = _MC, docTitle = title,
                dropDownOptions = new List<string> { title }, SelectedOption = title,
            });

        private void btnAddNewAuthorityLetter_Click(object sender, EventArgs e) => addPacketDocument("Authority Letter");
        private void btnAddNewFormW9_Click(object sender, EventArgs e) => addPacketDocument("Form W-9");
        private void btnAddInsuranceCertificate_Click(object sender, EventArgs e) => addPacketDocument("Insurance Certificate");

        #endregion

        #region users

        private void showUser(object id)
        {
            // A null id becomes "", so nothing is found and the fields keep their values.
            DataRow u = query("SELECT * FROM tblPwaosrsd WHERE MC = @mc AND IP_ID = @id LIMIT 1", new { mc = _MC, id = id?.ToString() ?? "" }).AsEnumerable().FirstOrDefault();
            if (u == null) return;
            lblUser_ID_ID.Text = u["IP_ID"].ToString();
            txtUserName.Text = u["UserName"].ToString(); txtUserPassword.Text = u["Password"].ToString();
            // Any Locked value other than Yes shows as No.
            txtUserLevel.Text = u["UserLevel"].ToString(); cmbUserActive.Text = u["Locked"].ToString() == "Yes" ? "Yes" : "No";
        }

        /// <summary>
        /// Skips loads and the empty selection. SelectedValue is the IP_ID bound in loadSettings.
        /// </summary>
        private void cmbSelectUser_SelectedIndexChanged(object sender, EventArgs e) { if (!filling && cmbSelectUser.SelectedValue != null) showUser(cmbSelectUser.SelectedValue); }

        private void btnUserGetData_Click(object sender, EventArgs e)
        {
            loadSettings();
            dgvStaffUserNames.Visible = true;
            // loadSettings clears the selection, so the user being edited is selected again by
            // name.
            if (txtUserName.Text != "") cmbSelectUser.Text = txtUserName.Text;
        }

        private void btnUserDataClear_Click(object sender, EventArgs e)
        {
            txtUserName.Text = txtUserPassword.Text = txtUserLevel.Text = cmbUserActive.Text = "";
            // "ID" does not parse as a number, which makes the next save insert a new user.
            lblUser_ID_ID.Text = "ID";
            cmbSelectUser.SelectedIndex = -1;
        }

        private void btnUserSaveData_Click(object sender, EventArgs e)
        {
            string user = txtUserName.Text.Trim(), password = txtUserPassword.Text.Trim(), level = txtUserLevel.Text.Trim();
            if (user == "" || password == "" || level == "") { showAlert.msg_Info("UserName, Password and User Level are required", "MISSING REQUIRED DATA"); return; }
            // Only a numeric ID label means an existing user. Anything else leaves id empty and
            // the save inserts.
            string id = long.TryParse(lblUser_ID_ID.Text, out long n) ? n.ToString() : "";
            var p = new { mc = _MC, id, u = user, pw = password, lv = level, lk = cmbUserActive.Text == "Yes" ? "Yes" : "No", by = time.getUserName(), key = _MC + "_" + user };
            // A user name must be unique within the MC. Excluding the user's own IP_ID allows it
            // to be saved unchanged. For a new user, id is "", which matches no IP_ID, so every
            // same-name row counts.
            if (query("SELECT IP_ID FROM tblPwaosrsd WHERE MC = @mc AND UserName = @u AND IP_ID <> @id", p).Rows.Count > 0) { showAlert.msg_Info($"The user name {user} is in use already", "USER NAME EXISTS"); return; }
            // Updates by IP_ID, or inserts. unik_User_ID is always the MC and the user name joined
            // by an underscore.
            execute(id != "" ? "UPDATE tblPwaosrsd SET UserName = @u, Password = @pw, UserLevel = @lv, Locked = @lk, unik_User_ID = @key WHERE MC = @mc AND IP_ID = @id"
                : "INSERT INTO tblPwaosrsd (UserName,Password,UserLevel,MC,Locked,SetupIP,DateSetup,unik_User_ID) VALUES(@u,@pw,@lv,@mc,@lk,@by,CURDATE(),@key)", p);
            loadSettings();
            showAlert.msg_Info($"User {user} is saved", "SAVED");
        }

        private void dgvStaffUserNames_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) showUser(dgvStaffUserNames.Rows[e.RowIndex].Cells["IP_ID"].Value);
        }

        /// <summary>
        /// Logs the user double clicked out, so the user name can sign in again.
        /// </summary>
        private void dgvStaffUserNames_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var row = dgvStaffUserNames.Rows[e.RowIndex];
            if (showAlert.msg_Question($"Log out user {row.Cells["UserName"].Value}?", "LOG OUT USER") != "Yes") return;
            // Clearing LoggedIn is what logs the user out here.
            execute("UPDATE tblPwaosrsd SET LoggedIn = NULL WHERE MC = @mc AND IP_ID = @id", new { mc = _MC, id = row.Cells["IP_ID"].Value?.ToString() });
            loadSettings();
        }

        private void btnUserAdminReset_Click(object sender, EventArgs e)
        {
            string password = txtUserAdminReset.Text.Trim();
            if (password.Length < 4) { showAlert.msg_Info("Please enter the new Admin password (4 characters or more)", "ADMIN PASSWORD"); return; }
            // Sets the password of every user of this MC at the Admin level. The count returned
            // decides which message is shown.
            int n = execute("UPDATE tblPwaosrsd SET Password = @pw WHERE MC = @mc AND UserLevel = @lv", new { mc = _MC, pw = password, lv = ELNEBEX_UserLevel.Admin });
            txtUserAdminReset.Text = "";
            showAlert.msg_Info(n > 0 ? "The Admin password is reset" : "No Admin user is set up for this company", "ADMIN PASSWORD");
        }

        #endregion

        #region base settings and the ELNEBEX account

        private void showLoadOptions(bool show)
        {
            foreach (Control c in new Control[] { label210, txtEditLoadsUpTo_Days, label227, label291, dateTimeLoadDisplayStartDate }) c.Visible = show;
            btnShowHideLoadsControls.Text = show ? "Hide More Load Options" : "Show More Load Options";
        }

        /// <summary>
        /// The date picker's visibility stands for the current state, and the button flips it.
        /// </summary>
        private void btnShowHideLoadsControls_Click(object sender, EventArgs e) => showLoadOptions(!dateTimeLoadDisplayStartDate.Visible);

        private void txtEditLoadsUpTo_Days_Leave(object sender, EventArgs e)
        {
            // Only a whole number above zero is kept. Anything else is replaced with the current
            // value, so "0" or "abc" shows Helper.daysBeforeToday again.
            if (int.TryParse(txtEditLoadsUpTo_Days.Text.Trim(), out int days) && days > 0) Helper.daysBeforeToday = days;
            txtEditLoadsUpTo_Days.Text = Helper.daysBeforeToday.ToString("0");
        }

        private void dateTimeLoadDisplayStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (filling) return;
            // The start date is stored as yyyy-MM-dd text, and the loads are refreshed at once.
            Helper.current_period_starts_on = dateTimeLoadDisplayStartDate.Value.ToString("yyyy-MM-dd");
            Helper.updateLoadsAndClearLoadDisplay();
        }

        private void textBoxAdobeReaderLink_Click(object sender, EventArgs e)
        {
            try { Helper.openItem(textBoxAdobeReaderLink.Text.Trim()); } catch { }
        }

        private void comboBoxRefreshRate_Leave(object sender, EventArgs e)
        {
            // Accepts 1 to 60 minutes. For example, "90" is refused and the box shows the current
            // rate again.
            if (int.TryParse(comboBoxRefreshRate.Text.Trim(), out int minutes) && minutes > 0 && minutes <= 60) Helper.refreshRateInMinutes = minutes;
            comboBoxRefreshRate.Text = Helper.refreshRateInMinutes.ToString();
            buttonRefreshRate.Text = $"Refresh Every {Helper.refreshRateInMinutes} Minutes";
        }

        private void buttonRefreshRate_Click(object sender, EventArgs e)
        {
            // Applies the typed rate first, so a rate not yet left by focus is used for the
            // refresh.
            comboBoxRefreshRate_Leave(sender, e);
            Helper.updateLoadsAndClearLoadDisplay();
        }

        /// <summary>
        /// Sets this carrier's own service status; it can only take the service away, and
        /// paying for it again is what authorizes it.
        /// </summary>
        private void setServiceStatus(string status, string keyword)
        {
            // Passes the keyword, such as SUSPEND, to confirmActionWithResponseData. Only an
            // answer_ of Yes goes on.
            var answer = showAlert.confirmActionWithResponseData(keyword, status.ToUpper() + " ELNEBEX",
                $"MC {_MC} will be {status.ToLower()}: no user of this company can sign in until the account is paid and authorized again.", "");
            if (answer.answer_ != "Yes") return;
            // MC_Status in tblAuthorizedMC is set to the chosen status.
            execute("UPDATE tblAuthorizedMC SET MC_Status = @s WHERE MC_Number = @mc", new { mc = _MC, s = status });
            // Records a note of who changed the status, under company documents.
            new BusinessLogic.Notes.enterNotes(_MC, "", _MC, Dept.COMPANY_DOCUMENTS, $"ELNEBEX service {status.ToLower()} by {time.getUserName()}", time.getUserName());
            showAlert.msg_Info($"ELNEBEX service is {status.ToLower()} for MC {_MC}", status.ToUpper());
        }

        private void buttonSuspendELNEBEXAuthorization_Click(object sender, EventArgs e) => setServiceStatus("Suspended", "SUSPEND");

        private void buttonCancelELNEBEXAuthorization_Click(object sender, EventArgs e)
        {
            // Cancelling shows the panel's message first. The status is only set once Continue is
            // clicked.
            panelCancelMessage.Visible = true;
            panelCancelMessage.BringToFront();
        }

        private void buttonCancelMsgContinue_Click(object sender, EventArgs e)
        {
            panelCancelMessage.Visible = false;
            // The panel is hidden before the confirmation, so declining leaves the service as it
            // was.
            setServiceStatus("Cancelled", "CANCEL");
        }

        #endregion
    }
}
