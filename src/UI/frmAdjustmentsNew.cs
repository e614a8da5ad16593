/*
 * Looks up one load's income adjustments, shows them in a grid, and lets the user add, edit or
 * delete entries. getLoadAdjustments is the single refresh point: it fetches the load, its
 * adjustments and ledger choices into loadAdjustments, rebinds both grids, refills the ledger list
 * and resets the inputs. Clicking a grid row copies that adjustment into the inputs and remembers
 * it in selectedAdjustment. Saving builds an adjustment from the inputs, writes it through
 * insertUpdateAdjustments, then refreshes. Every save or delete ends with a refresh, so the
 * selection never outlives the data it came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using adjustment = ELNEBEX.BusinessLogic.classes.IncomeAdjustmentsNew.incomeAdjustment;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Income adjustments of one load (tblIncomeAdjustments): lists them, enters new ones, edits
    /// or deletes the ones not settled yet. Callers preset the load through load_number_adjust.
    /// </summary>
    public partial class frmAdjustmentsNew : Form
    {
        /// <summary>
        /// Static hand-off from the opener; the constructor reads it once and blanks it.
        /// </summary>
        public static string load_number_adjust = "";

        /// <summary>
        /// Result of the last lookup; null before the first one, and Save does nothing unless its
        /// Load is set.
        /// </summary>
        private IncomeAdjustmentsNew loadAdjustments;
        /// <summary>
        /// Row last clicked in the adjustments grid; every refresh sets it back to null, so a save
        /// right after a reload always creates a new entry.
        /// </summary>
        private adjustment selectedAdjustment;

        public frmAdjustmentsNew()
        {
            InitializeComponent();
            // The preset is used once, so a later open without a load starts empty.
            txtAdjustLoadNumber.Text = load_number_adjust ?? "";
            load_number_adjust = "";
            // The load is fetched at once only when a preset arrived; otherwise the user types a
            // load number and presses the button.
            if (!string.IsNullOrWhiteSpace(txtAdjustLoadNumber.Text)) getLoadAdjustments();
        }

        private void btnGetLoadAdjustments_Click(object sender, EventArgs e)
        {
            getLoadAdjustments();
        }

        private void getLoadAdjustments()
        {
            // Input is normalised before the lookup, so " ab12 " is searched as "AB12".
            string loadNumber = txtAdjustLoadNumber.Text.Trim().ToUpper();
            loadAdjustments = IncomeAdjustmentsNew._adjustments(loadNumber, Helper.carrier.Item1);
            selectedAdjustment = null;
            // On a miss, loadAdjustments still holds the new empty result, so a later Save returns
            // early instead of writing against the previous load.
            if (loadAdjustments.Load == null)
            {
                dgvLoadSummary.DataSource = dgvAdjustments.DataSource = null;
                showAlert.msg_Info($"Load# {loadNumber} was not found", "LOAD NOT FOUND");
                return;
            }
            this.Text = "Load Adjustments : Load# " + loadNumber;
            // The single load record is wrapped in a one-item list so the summary grid has a list
            // to bind to.
            dgvLoadSummary.DataSource = new List<IncomeAdjustmentsNew.load>() { loadAdjustments.Load };
            dgvAdjustments.DataSource = loadAdjustments.adjustments ?? new List<adjustment>();
            // Only the named columns stay visible; matching is by exact column name, so any other
            // property of the adjustment is hidden.
            foreach (DataGridViewColumn col in dgvAdjustments.Columns)
                col.Visible = "Date,StaffID,LedgerAcc,Amount,IncomeOrCharge,OtherNumber,elnebex_Notes,DatePaid,SettleAddress,AdjustmentDispatchPercent".Split(',').Contains(col.Name);
            cmbLedger.Items.Clear();
            // Ledger choices come from the same lookup; a null list leaves the combo empty rather
            // than failing.
            cmbLedger.Items.AddRange((loadAdjustments.ledgerOptions ?? new List<IncomeAdjustmentsNew.ledgers>()).Select(l => (object)l.ledger).ToArray());
            // Resets the inputs to new-entry mode, with the driver and dispatch percent taken from
            // the load just fetched.
            clearInputs();
        }

        private void clearInputs()
        {
            chkNewAdjustment.Checked = true;
            chkSecondDriver.Checked = false;
            dtpAdjustmentDate.Value = DateTime.Today;
            txtDriver.Text = loadAdjustments?.Load?.Driver ?? "";
            txtDriver2.Text = txtAmount.Text = txtOtherNumber.Text = cmbLedger.Text = "";
            cmbIncomeOrCharge.Text = "Charge";
            txtDispatchPercent.Text = loadAdjustments?.Load?.Dispatch_Percent ?? "";
        }

        private void dgvAdjustments_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex < 0) return;
            selectedAdjustment = dgvAdjustments.Rows[e.RowIndex].DataBoundItem as adjustment;
            if (selectedAdjustment == null) return;
            chkNewAdjustment.Checked = false;
            chkSecondDriver.Checked = false;
            // A date at or below the picker's minimum (such as an unset default date) would be
            // rejected by the picker, so today is shown instead.
            dtpAdjustmentDate.Value = selectedAdjustment.Date > DateTimePicker.MinimumDateTime ? selectedAdjustment.Date : DateTime.Today;
            txtDriver.Text = selectedAdjustment.StaffID;
            cmbLedger.Text = selectedAdjustment.LedgerAcc;
            cmbIncomeOrCharge.Text = selectedAdjustment.IncomeOrCharge;
            // The amount is shown unsigned, so a stored -125.5 appears as "125.50"; Save restores
            // the sign from the Income/Charge choice.
            txtAmount.Text = Math.Abs(selectedAdjustment.Amount).ToString("0.00");
            txtOtherNumber.Text = selectedAdjustment.OtherNumber;
            txtDispatchPercent.Text = selectedAdjustment.AdjustmentDispatchPercent.ToString();
        }

        private void btnSaveAdjustment_Click(object sender, EventArgs e)
        {
            if (loadAdjustments?.Load == null) return;
            // Dollar signs and thousands separators are stripped first, so "$1,250.00" parses as
            // 1250; unparsable text leaves 0.
            double.TryParse(txtAmount.Text.Replace("$", "").Replace(",", ""), out double amount);
            double.TryParse(txtDispatchPercent.Text, out double dispatchPercent);
            // A new entry starts empty; otherwise the selected row is updated in place.
            adjustment adj = chkNewAdjustment.Checked || selectedAdjustment == null ? new adjustment() : selectedAdjustment;
            adj.Date = dtpAdjustmentDate.Value.Date;
            adj.StaffID = txtDriver.Text.Trim().ToUpper();
            // The second driver is recorded only while its checkbox is ticked; otherwise it is
            // null.
            adj.StaffID2 = chkSecondDriver.Checked ? txtDriver2.Text.Trim().ToUpper() : null;
            adj.LedgerAcc = cmbLedger.Text.Trim();
            adj.LoadNumber = loadAdjustments.Load.Load_Number;
            adj.OtherNumber = txtOtherNumber.Text.Trim();
            // Any text other than exactly "Income" is treated as a charge, so 40 entered with a
            // blank type is stored as -40.
            adj.IncomeOrCharge = cmbIncomeOrCharge.Text == "Income" ? "Income" : "Charge";
            // A charge lowers what the driver is paid, so it is stored as a negative amount.
            adj.Amount = adj.IncomeOrCharge == "Charge" ? -Math.Abs(amount) : Math.Abs(amount);
            adj.AdjustmentDispatchPercent = dispatchPercent;
            adj.MC_Number = Helper.carrier.Item1;
            adj.Staff_Dept = "Driver";
            adj.submittedBy = time.getUserName();
            adj.submittedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            adj.isSecondDriverSelected = chkSecondDriver.Checked;
            adj.isNewAdjustmentSelected = chkNewAdjustment.Checked;

            // isMissing returns the text naming the missing fields; when it has any, nothing is
            // written and the inputs stay as typed.
            string missing = adj.isMissing;
            if (!string.IsNullOrWhiteSpace(missing))
            {
                showAlert.msg_Info(missing, "ADJUSTMENT NOT SAVED");
                return;
            }
            // Insert or update is decided by insertUpdateAdjustments; the refresh afterwards
            // rebinds the grid and clears the selection.
            IncomeAdjustmentsNew.insertUpdateAdjustments(adj);
            getLoadAdjustments();
        }

        private void btnDeleteAdjustment_Click(object sender, EventArgs e)
        {
            // Rows without an ID have never been stored, so there is nothing to delete.
            if (selectedAdjustment == null || string.IsNullOrWhiteSpace(selectedAdjustment.IncomeAdjustmentsID)) return;
            // A settle address marks the adjustment as settled, and settled rows are kept.
            if (!string.IsNullOrWhiteSpace(selectedAdjustment.SettleAddress))
            {
                showAlert.msg_Info("This adjustment has been settled and may not be edited or deleted here", "SETTLED ADJUSTMENT");
                return;
            }
            // Only an answer of exactly "Yes" lets the delete go ahead.
            if (showAlert.msg_Question($"Delete the {selectedAdjustment.LedgerAcc} of {selectedAdjustment.Amount:$ #,##0.00} for driver# {selectedAdjustment.StaffID}?", "DELETE ADJUSTMENT") != "Yes") return;
            // The WHERE clause repeats the carrier and not-settled conditions, so a row settled by
            // someone else after this grid was loaded is left in place.
            updateData.updateQRY("DELETE FROM tblIncomeAdjustments WHERE IncomeAdjustmentsID = @id AND MC_Number = @mc AND SettleAddress IS NULL",
                new { id = selectedAdjustment.IncomeAdjustmentsID, mc = Helper.carrier.Item1 });
            getLoadAdjustments();
        }

        private void chkSecondDriver_CheckedChanged(object sender, EventArgs e)
        {
            // The second-driver box and its label are usable only while the checkbox is ticked.
            txtDriver2.Enabled = lblDriver2.Enabled = chkSecondDriver.Checked;
        }
    }
}
