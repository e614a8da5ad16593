/*
 * Validates the load-entry text boxes when they lose focus and binds autocomplete lists to them
 * when they gain it. Each Leave handler trims and upper-cases the typed code and looks it up with
 * a DataTable.Select filter on one of the Helper master tables. On no match it clears the box and
 * opens frmSetupDepts, passing the code and a department name through that form's static fields.
 * Leaving the first driver box also copies truck, trailer and possibly dispatcher from that
 * driver's latest complete load. Enter handlers project master rows into autocomplete lists, and
 * browsing or choosing a broker writes its invoice address into the additional-info grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Validates the first driver code, then fills dispatcher, truck and trailer from that
        /// driver's newest usable load. LeaveInputs_Leave repeats these steps for whichever box is
        /// its sender, so a change here usually needs the same change there.
        /// </summary>
        private void txtLoadInfoDriver1_Leave(object sender, EventArgs e)
        {
            // These shared statics are set first, so they already describe this box when the setup
            // dialog below opens.
            Helper.currentlySavingLoad = true;
            Helper.txtAffectedByEdit = txtLoadInfoDriver1;
            // Normalised form used for lookups, so '  d12 ' becomes 'D12'. The box itself keeps
            // the typed text unless it is cleared below.
            var txt = txtLoadInfoDriver1.Text.Trim().ToUpper();
            var itsgood = true;

            if (String.IsNullOrWhiteSpace(txtLoadInfoDriver1.Text) && !String.IsNullOrWhiteSpace(txt) &&
                !txt.Contains("["))
            {
                itsgood = false;
            }

            // Single quotes are doubled so a code like A'B becomes 'A''B' inside the filter
            // string. Zero matching rows marks the code as unknown.
            if (Helper.master_Drivers.Select("DriverNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            // UNASSIGNED overrides the lookup result, so it is accepted whether or not a driver
            // row carries that number.
            if (txt == "UNASSIGNED") itsgood = true;

            // Only a non-empty unknown code opens setup, and an empty box passes silently. The box
            // is cleared first, and the code and department are placed in frmSetupDepts' static
            // fields before the form is created and shown.
            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtLoadInfoDriver1.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                ELNEBEX.UI.frmSetupDepts.deptSelected = "Drivers";

                var f = new ELNEBEX.UI.frmSetupDepts();
                // ShowDialog blocks until the setup form closes, so the prefill below runs
                // afterward on whatever the box then holds.
                f.ShowDialog();
            }

            // Fill Truck And Trailer From The Driver's Latest Load
            string driver1 = txtLoadInfoDriver1.Text.Replace("'", "''");
            // Selects this driver's loads whose truck, trailer and dispatcher are all something
            // other than UNASSIGNED, sorted by LoadDate descending, so row 0 is the most recent
            // usable load.
            var pullTruckAndTrailer = Helper.master_Loads
                .Select(
                    $"LoadDriver1 = '{driver1}' " +
                    $"AND NOT LoadTruck = 'UNASSIGNED' " +
                    $"AND NOT LoadTrailer = 'UNASSIGNED' " +
                    $"AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");

            // With no earlier load, the dispatcher, truck and trailer boxes keep their current
            // values.
            if (pullTruckAndTrailer.Count() > 0)
            {
                // The dispatcher is copied only when it is blank or UNASSIGNED, so a dispatcher
                // already chosen survives. Truck and trailer are overwritten whenever a load is
                // found.
                if (string.IsNullOrWhiteSpace(txtLoadInfoDispatcher.Text) ||
                    txtLoadInfoDispatcher.Text == "UNASSIGNED")
                    try
                    {
                        txtLoadInfoDispatcher.Text = pullTruckAndTrailer[0]["LoadDispatcher"].ToString();
                    }
                    catch
                    {
                    }

                // Each copy has its own empty catch, so a failing column read leaves only that box
                // unchanged and the next copy still runs.
                try
                {
                    txtLoadInfoTruck.Text = pullTruckAndTrailer[0]["LoadTruck"].ToString();
                }
                catch
                {
                }

                try
                {
                    txtLoadInfoTrailer.Text = pullTruckAndTrailer[0]["LoadTrailer"].ToString();
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Clears the saving flag on entry and calls the TextChanged handler directly with null
        /// event arguments, which that handler does not read.
        /// </summary>
        private void txtLoadInfoDriver2_Enter(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = false;
            txtLoadInfoDriver2.Text = txtLoadInfoDriver2.Text;
            txtLoadInfoDriver2_TextChanged(txtLoadInfoDriver2, null);
        }

        private void txtLoadInfoDriver2_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Uses the same validation as the first driver box, but with no truck, trailer or
        /// dispatcher prefill.
        /// </summary>
        private void txtLoadInfoDriver2_Leave(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = true;
            Helper.txtAffectedByEdit = txtLoadInfoDriver2;
            var txt = txtLoadInfoDriver2.Text.Trim().ToUpper();
            var itsgood = true;

            if (String.IsNullOrWhiteSpace(txtLoadInfoDriver2.Text) && !String.IsNullOrWhiteSpace(txt) &&
                !txt.Contains("["))
            {
                itsgood = false;
            }

            if (Helper.master_Drivers.Select("DriverNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            if (txt == "UNASSIGNED") itsgood = true;

            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtLoadInfoDriver2.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                ELNEBEX.UI.frmSetupDepts.deptSelected = "Drivers";

                var f = new ELNEBEX.UI.frmSetupDepts();
                f.ShowDialog();
            }
        }


        /// <summary>
        /// Clears the saving flag on entry, like the other per-box Enter handlers.
        /// </summary>
        private void txtLoadInfoDispatcher_Enter(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = false;
            txtLoadInfoDispatcher.Text = txtLoadInfoDispatcher.Text;
            txtLoadInfoDispatcher_TextChanged(txtLoadInfoDispatcher, null);
        }

        private void txtLoadInfoDispatcher_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates a dispatcher code against sStaffNumber. An unknown code opens the setup form
        /// on its Dispatchers list.
        /// </summary>
        private void txtLoadInfoDispatcher_Leave(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = true;
            Helper.txtAffectedByEdit = txtLoadInfoDispatcher;
            var txt = txtLoadInfoDispatcher.Text.Trim().ToUpper();
            var itsgood = true;

            if (String.IsNullOrWhiteSpace(txtLoadInfoDispatcher.Text) && !String.IsNullOrWhiteSpace(txt) &&
                !txt.Contains("["))
            {
                itsgood = false;
            }

            // Same quote doubling as the driver lookup, so the filter string stays well-formed for
            // codes that contain apostrophes.
            if (Helper.master_Dispatchers.Select("sStaffNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            if (txt == "UNASSIGNED") itsgood = true;

            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtLoadInfoDispatcher.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                ELNEBEX.UI.frmSetupDepts.deptSelected = "Dispatchers";

                var f = new ELNEBEX.UI.frmSetupDepts();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the saving flag on entry, like the other per-box Enter handlers.
        /// </summary>
        private void txtLoadInfoTruck_Enter(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = false;
            txtLoadInfoTruck.Text = txtLoadInfoTruck.Text;
            txtLoadInfoTruck_TextChanged(txtLoadInfoTruck, null);
        }

        private void txtLoadInfoTruck_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates a truck code against TrNumber in the truck table. An unknown code opens the
        /// setup form on its Trucks list.
        /// </summary>
        private void txtLoadInfoTruck_Leave(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = true;
            Helper.txtAffectedByEdit = txtLoadInfoTruck;
            var txt = txtLoadInfoTruck.Text.Trim().ToUpper();
            var itsgood = true;

            if (String.IsNullOrWhiteSpace(txtLoadInfoTruck.Text) && !String.IsNullOrWhiteSpace(txt) &&
                !txt.Contains("["))
            {
                itsgood = false;
            }

            if (Helper.master_Trucks.Select("TrNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            if (txt == "UNASSIGNED") itsgood = true;

            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtLoadInfoTruck.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                ELNEBEX.UI.frmSetupDepts.deptSelected = "Trucks";

                var f = new ELNEBEX.UI.frmSetupDepts();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the saving flag on entry, like the other per-box Enter handlers.
        /// </summary>
        private void txtLoadInfoTrailer_Enter(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = false;
            txtLoadInfoTrailer.Text = txtLoadInfoTrailer.Text;
            txtLoadInfoTrailer_TextChanged(txtLoadInfoTrailer, null);
        }

        private void txtLoadInfoTrailer_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates a trailer code against TrailNumber and lets codes containing HOOK through in a
        /// normalised form.
        /// </summary>
        private void txtLoadInfoTrailer_Leave(object sender, EventArgs e)
        {
            Helper.currentlySavingLoad = true;
            Helper.txtAffectedByEdit = txtLoadInfoTrailer;
            var txt = txtLoadInfoTrailer.Text.Trim().ToUpper();
            var itsgood = true;

            if (String.IsNullOrWhiteSpace(txtLoadInfoTrailer.Text) && !String.IsNullOrWhiteSpace(txt) &&
                !txt.Contains("["))
            {
                itsgood = false;
            }

            if (Helper.master_Trailers.Select("TrailNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            // Any code containing HOOK is accepted even without a trailer match, and HOOK is moved
            // to a dash-joined tail. So 'HOOK123' gives '123-HOOK', 'T5-HOOK' passes through
            // 'T5--HOOK' to 'T5-HOOK', and a bare 'HOOK' gives '-HOOK', trimmed to 'HOOK'.
            if (txt.Contains("HOOK"))
            {
                txt = (txt.Replace("HOOK", "") + "-HOOK").Trim(new char[] { '-' }).Replace("--", "-");
                itsgood = true;
                // The rewritten code is written back to the box, so the normalised form is what
                // remains after leaving.
                txtLoadInfoTrailer.Text = txt;
            }

            if (txt == "UNASSIGNED") itsgood = true;

            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtLoadInfoTrailer.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                ELNEBEX.UI.frmSetupDepts.deptSelected = "Trailers";

                var f = new ELNEBEX.UI.frmSetupDepts();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Shared Leave handler that validates whichever load box raised the event. It picks the
        /// lookup table and department by comparing the sender with each field, and the cast throws
        /// if the sender is not a TextBox. It adds broker handling on top of the per-box steps.
        /// </summary>
        private void LeaveInputs_Leave(object sender, EventArgs e)
        {
            TextBox txtbox = (TextBox)sender;

            // Local aliases for the boxes that the driver and trailer branches write into.
            TextBox txtLoadInfoDispatcher1 = txtLoadInfoDispatcher;
            TextBox txtLoadInfoTruck1 = txtLoadInfoTruck;
            TextBox txtLoadInfoTrailer1 = txtLoadInfoTrailer;

            // When the sender matches no branch, this stays empty and itsgood stays true, so no
            // setup form opens.
            string DeptSelected = "";

            string txt = txtbox.Text.Trim().ToUpper();
            bool itsgood = true;

            // The Logic To Determine Is Str Is Good
            if (String.IsNullOrWhiteSpace(txtbox.Text) && !String.IsNullOrWhiteSpace(txt) && !txt.Contains("[")) itsgood = false;
            // Nothing on the broker path sets itsgood to false, so the generic setup form at the
            // end does not open for brokers. frmSetupBrokers takes that role here.
            if (txtbox == txtLoadInfoBrokerName)
            {
                DeptSelected = "Broker";

                // Save Address
                string BrokerAddress = Form1.BrokerAddress;
                // Looks up brokers by exact name. If matches exist but none carries the current
                // Form1.BrokerAddress, the first match's invoice address replaces it. If a
                // same-named broker already has that address, it is kept, so an address set
                // earlier by browsing or selection survives.
                var BrokerLook = Helper.master_Brokers.Select("BrName = '" + txt.Replace("'", "''") + "'");
                if (BrokerLook.Count() > 0 && BrokerLook.Where(a => a["BrokerLineAddressInvoice"].ToString() == BrokerAddress).Count() <= 0)
                {
                    BrokerAddress = BrokerLook[0]["BrokerLineAddressInvoice"].ToString();
                    Form1.BrokerAddress = BrokerAddress;
                }

                // Open Setup If None Exist
                if (Helper.master_Brokers.Select("BrName = '" + txt.Replace("'", "''") + "'").Count() < 1)
                {
                    // For an unknown broker name, the name goes to Helper.current_broker_name, and
                    // the setup form opens unless the name contains '['. Afterward the box takes
                    // Helper.current_broker_name, and the address takes
                    // Helper.current_broker_address, with null becoming empty.
                    Helper.current_broker_name = txt;
                    if (!Helper.current_broker_name.Contains("["))
                    {
                        ELNEBEX.UI.frmSetupBrokers f = new ELNEBEX.UI.frmSetupBrokers() { TopMost = true };
                        f.ShowDialog();
                    }
                    txtLoadInfoBrokerName.Text = Helper.current_broker_name;
                    BrokerAddress = Helper.current_broker_address ?? "";
                }

                // Change Broker Address Box Value
                List<DataGridViewRow> rows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>()
                                     .Where(row => !row.IsNewRow)
                                     .Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
                // Rows are chosen when their first cell contains 'invoice address' in any case,
                // skipping the new-row placeholder. Only the first such row is written, and an
                // empty address is stored as null so the cell shows blank.
                if (rows.Count > 0)
                {
                    dgvLoadAdditionalInfo["Additional Broker Info", rows[0].Index].Value = (BrokerAddress == "" ? null : BrokerAddress);
                }
            }
            else if (txtbox == txtLoadInfoDriver1)
            {
                // Unlike txtLoadInfoDriver1_Leave, this prefill runs before the final setup check
                // and uses the box text as typed, so even an unknown code can pull truck and
                // trailer if loads carry it.
                DeptSelected = "Drivers";
                if (Helper.master_Drivers.Select("DriverNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

                // Fill Truck And Trailer From The Driver's Latest Load
                string driver1 = txtbox.Text.Replace("'", "''");
                var pullTruckAndTrailer = Helper.master_Loads
                    .Select(
                        $"LoadDriver1 = '{driver1}' " +
                        $"AND NOT LoadTruck = 'UNASSIGNED' " +
                        $"AND NOT LoadTrailer = 'UNASSIGNED' " +
                        $"AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");

                if (pullTruckAndTrailer.Count() > 0)
                {
                    if (string.IsNullOrWhiteSpace(txtLoadInfoDispatcher1.Text) ||
                        txtLoadInfoDispatcher1.Text == "UNASSIGNED")
                    {
                        try
                        {
                            txtLoadInfoDispatcher1.Text = pullTruckAndTrailer[0]["LoadDispatcher"].ToString();
                        }
                        catch
                        {
                        }
                    }

                    try
                    {
                        txtLoadInfoTruck1.Text = pullTruckAndTrailer[0]["LoadTruck"].ToString();
                    }
                    catch
                    {
                    }

                    try
                    {
                        // A trailer box already holding a HOOK code is kept rather than replaced
                        // by the earlier load's trailer.
                        txtLoadInfoTrailer1.Text = txtLoadInfoTrailer1.Text.ToUpper().Contains("HOOK") ? txtLoadInfoTrailer1.Text : pullTruckAndTrailer[0]["LoadTrailer"].ToString();
                    }
                    catch
                    {
                    }
                }
            }
            else if (txtbox == txtLoadInfoDriver2)
            {
                // Second driver: only the lookup, with no prefill.
                DeptSelected = "Drivers";
                if (Helper.master_Drivers.Select("DriverNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;
            }
            else if (txtbox == txtLoadInfoDispatcher)
            {
                // Dispatcher codes are matched against sStaffNumber.
                DeptSelected = "Dispatchers";
                if (Helper.master_Dispatchers.Select("sStaffNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;
            }
            else if (txtbox == txtLoadInfoTruck)
            {
                // Truck codes are matched against TrNumber.
                DeptSelected = "Trucks";
                if (Helper.master_Trucks.Select("TrNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

            }
            else if (txtbox == txtLoadInfoTrailer)
            {
                // Trailer codes are matched against TrailNumber, then the HOOK rule below
                // overrides the result.
                DeptSelected = "Trailers";
                if (Helper.master_Trailers.Select("TrailNumber = '" + txt.Replace("'", "''") + "'").Count() < 1) itsgood = false;

                if (txt.Contains("HOOK"))
                {
                    // Same rewrite as in txtLoadInfoTrailer_Leave, so 'HOOK9' becomes '9-HOOK'.
                    // The sender here is the trailer box, so the alias writes back to the sender.
                    txt = (txt.Replace("HOOK", "") + "-HOOK").Trim(new char[] { '-' }).Replace("--", "-");
                    itsgood = true;

                    txtLoadInfoTrailer1.Text = txt;
                }
            }

            // The UNASSIGNED override runs after every branch, so it applies to each box type,
            // including brokers.
            if (txt == "UNASSIGNED") itsgood = true;

            if (!itsgood && !string.IsNullOrWhiteSpace(txt))
            {
                txtbox.Text = "";
                ELNEBEX.UI.frmSetupDepts.idSelected = txt;
                // The department names match the ones the per-box Leave handlers pass to
                // frmSetupDepts.
                ELNEBEX.UI.frmSetupDepts.deptSelected = DeptSelected;

                ELNEBEX.UI.frmSetupDepts f = new ELNEBEX.UI.frmSetupDepts();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Picks the autocomplete source for the load search box from the chosen category. Brokers
        /// use autoCompleteMain, and drivers, loads, invoices and trucks use autoCompleteMain2.
        /// Each branch sets the other component to None on the box so only one list attaches, and
        /// any other category detaches both.
        /// </summary>
        private void EnterSearchComboBox_Enter(object sender, EventArgs e)
        {
            if (new List<string>() { "Driver 1", "Driver 2" }.Contains(cmbShowFilteredLoadsCategory.Text))
            {
                Helper.SetupDriverAutoComplete(cmbShowFilteredLoadsSearchItem, autoCompleteMain2);
                autoCompleteMain.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
            else if (cmbShowFilteredLoadsCategory.Text == "By Load Number")
            {
                Helper.SetupLoadAutoComplete(cmbShowFilteredLoadsSearchItem, autoCompleteMain2);
                autoCompleteMain.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
            else if (cmbShowFilteredLoadsCategory.Text == "By Invoice Number")
            {
                Helper.SetupInvoiceAutoComplete(cmbShowFilteredLoadsSearchItem, autoCompleteMain2);
                autoCompleteMain.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
            else if (cmbShowFilteredLoadsCategory.Text == "Truck")
            {
                Helper.SetupTruckAutoComplete(cmbShowFilteredLoadsSearchItem, autoCompleteMain2);
                autoCompleteMain.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
            else if (cmbShowFilteredLoadsCategory.Text == "Broker")
            {
                Helper.SetupBrokerAutoComplete(cmbShowFilteredLoadsSearchItem, autoCompleteMain);
                autoCompleteMain2.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
            else
            {
                autoCompleteMain2.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
                autoCompleteMain.SetAutoComplete(cmbShowFilteredLoadsSearchItem, AutoCompleteModes.None);
            }
        }
        /// <summary>
        /// Runs when a load box gains focus. It takes MCNumber from Helper.carrier.Item1, with a
        /// fixed fallback when that is blank, and raises currentlySavingLoad. It then records the
        /// active box in the DeptSelected field before binding that box's autocomplete list.
        /// </summary>
        private void EnterInputs_Enter(object sender, EventArgs e)
        {
            MCNumber = Helper.carrier.Item1;
            if (string.IsNullOrWhiteSpace(MCNumber))
            {
                MCNumber = "010104";
            }

            TextBox txtbox = (TextBox)sender;

            Helper.currentlySavingLoad = true;
            // The broker handlers below act only while this field is 'Broker', so broker
            // suggestions do not touch the grid once another box has focus. These field values
            // differ from the department names used by the Leave handlers.
            if (txtbox == txtLoadInfoBrokerName)
            {
                DeptSelected = "Broker";
                Helper.SetupBrokerAutoComplete(txtbox, autoCompleteMain);
            }
            else if (txtbox == txtLoadInfoDriver1)
            {
                DeptSelected = "Driver1";
                Helper.SetupDriverAutoComplete(txtbox, autoCompleteMain2);
            }
            else if (txtbox == txtLoadInfoDriver2)
            {
                DeptSelected = "Driver2";
                Helper.SetupDriverAutoComplete(txtbox, autoCompleteMain2);
            }
            else if (txtbox == txtLoadInfoTruck)
            {
                DeptSelected = "Truck";
                Helper.SetupTruckAutoComplete(txtbox, autoCompleteMain2);
            }
            else if (txtbox == txtLoadInfoTrailer)
            {
                DeptSelected = "Trailer";
                Helper.SetupTrailerAutoComplete(txtbox, autoCompleteMain2);
            }
            else if (txtbox == txtLoadInfoDispatcher)
            {
                DeptSelected = "Dispatcher";
                Helper.SetupDispatcherAutoComplete(txtbox, autoCompleteMain2);
            }
            else if (txtbox == txtLoadInfoLoadNumber)
            {
                DeptSelected = "Load";
                Helper.SetupLoadAutoComplete(txtbox, autoCompleteMain2);
            }
        }

        /// <summary>
        /// Fires as the user moves through broker suggestions, so the invoice-address cell follows
        /// the highlighted item before a choice is made. Index 2 is the Address member of the
        /// broker projection, hence the check for more than two values.
        /// </summary>
        private void autoComplete1_AutoCompleteItemBrowsed(object sender, AutoCompleteItemEventArgs args)
        {
            if (DeptSelected == "Broker" && args.ItemArray.Count() > 2)
            {
                // Change Broker Address Box Value
                string BrAddress = args.ItemArray[2].ToString();
                // Updating the BrokerAddress field lets LeaveInputs_Leave keep this address when
                // several brokers share the typed name.
                BrokerAddress = BrAddress;
                // This row search skips the new row, as the Leave handler does.
                List<DataGridViewRow> rows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>()
                                     .Where(row => !row.IsNewRow)
                                     .Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
                if (rows.Count > 0)
                {
                    dgvLoadAdditionalInfo["Additional Broker Info", rows[0].Index].Value = (BrAddress == "" ? null : BrAddress);
                }
            }
        }

        /// <summary>
        /// Repeats the browsed update on final selection, so the chosen broker's address is what
        /// remains in BrokerAddress and in the grid.
        /// </summary>
        public void autoCompleteBroker_AutoCompleteItemSelected(object sender, AutoCompleteItemEventArgs args)
        {
            if (DeptSelected == "Broker" && args.ItemArray.Count() > 2)
            {
                // Change Broker Address Box Value
                string BrAddress = args.ItemArray[2].ToString();
                BrokerAddress = BrAddress;
                List<DataGridViewRow> rows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>()
                                     .Where(row => !row.IsNewRow)
                                     .Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
                if (rows.Count > 0)
                {
                    dgvLoadAdditionalInfo["Additional Broker Info", rows[0].Index].Value = (BrAddress == "" ? null : BrAddress);
                }
            }
        }

        /// <summary>
        /// Builds a name-sorted broker list and binds it to the given box. Columns follow
        /// projection order: Name, DBA, Address, then three hidden variants. These are the
        /// alphanumeric name, the name with dots as spaces, and the name with dots removed, so
        /// 'A.B. INC' also yields 'A B  INC' and 'AB INC'.
        /// </summary>
        private void SetupBrokerAutoComplete(TextBox BrokerTextBox, AutoComplete autoCompleteBroker)
        {
            // Setup Broker AutoComplete
            var brokers = Helper.master_Brokers
                          .AsEnumerable()
                          .OrderBy(row => row["BrName"].ToString())
                          .Select(row => new
                          {
                              Name = row["BrName"].ToString(), // Column A Value
                              DBA = row["BrDBA_Name"].ToString(),
                              Address = row["BrokerLineAddressInvoice"].ToString(),
                              DBA_1 = row["BrNameAlphaNumeric"].ToString(),
                              DBA_2 = row["BrName"].ToString().Replace(".", " "),
                              DBA_3 = row["BrName"].ToString().Replace(".", "")

                          }).ToList();
            autoCompleteBroker.EnableDuplicateValues = true;
            autoCompleteBroker.DataSource = brokers;
            autoCompleteBroker.SetAutoComplete(BrokerTextBox, AutoCompleteModes.All);
            // Columns are built from the data source here. Styling runs only if columns exist, and
            // the index 5 access relies on all six projected members becoming columns.
            autoCompleteBroker.RefreshColumns();
            if (autoCompleteBroker.Columns.Count > 0)
            {
                // The name column is the one compared with the typed text.
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteBroker.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteBroker.PreferredWidth = 650;

                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;

                autoCompleteBroker.Columns[0].MinColumnWidth = 175;
                autoCompleteBroker.Columns[1].MinColumnWidth = 175;
                autoCompleteBroker.Columns[2].MinColumnWidth = 300;
                autoCompleteBroker.Style = AutoCompleteStyle.Simple;
            }

            // Attaches the address handlers to whichever component is passed in, so the grid
            // updates come from this list's browse and select events.
            autoCompleteBroker.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
            autoCompleteBroker.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
        }
        /// <summary>
        /// Lists only drivers whose EndDate is blank, sorted by FullName. DriverNumber is the
        /// matched first column, and the member named Address holds the full name.
        /// </summary>
        private void SetupDriverAutoComplete(TextBox DriverTextBox, AutoComplete autoCompleteDriver)
        {
            // Setup Driver AutoComplete
            var drivers = Helper.master_Drivers
                          .AsEnumerable()
                          .Where(row => string.IsNullOrWhiteSpace(row["EndDate"].ToString()))
                          .OrderBy(row => row["FullName"].ToString())
                          .Select(row => new
                          {
                              Name = row["DriverNumber"].ToString(), // Column A Value
                              Address = row["FullName"].ToString(),
                              Cell = row["CellPhone"].ToString(),
                              Email = row["EmailAddress"].ToString(),
                          }).ToList();
            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = drivers;
            autoCompleteDriver.SetAutoComplete(DriverTextBox, AutoCompleteModes.All);
            autoCompleteDriver.RefreshColumns();
            // The phone and email columns are set visible and the full-name column is widened.
            // These steps run only once RefreshColumns has produced columns.
            if (autoCompleteDriver.Columns.Count > 0)
            {
                autoCompleteDriver.Columns[0].MatchingColumn = true;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.ShowColumnHeader = true;
                autoCompleteDriver.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteDriver.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteDriver.PreferredWidth = 500;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[1].MinColumnWidth = 200;
                autoCompleteDriver.Style = AutoCompleteStyle.Simple;
            }
        }

        /// <summary>
        /// Lists trucks with a blank TrEndDate, sorted by TrNumber. Description joins year, make
        /// and model with single spaces, so Y, M and D give 'Y M D', and Reg joins registration and
        /// state the same way.
        /// </summary>
        private void SetupTruckAutoComplete(TextBox TruckTextBox, AutoComplete autoCompleteTruck)
        {
            // Setup Truck AutoComplete
            var trucks = Helper.master_Trucks
                          .AsEnumerable()
                          .Where(row => string.IsNullOrWhiteSpace(row["TrEndDate"].ToString()))
                          .OrderBy(row => row["TrNumber"].ToString())
                          .Select(row => new
                          {
                              Name = row["TrNumber"].ToString(), // Column A Value
                              Description = row["TrYear"].ToString() + " " + row["TrMake"].ToString() + " " + row["TrModel"].ToString(), // Column B Value
                              Reg = row["TrRegistration"].ToString() + " " + row["TrStateReg"].ToString(),
                              VIN = row["TrVIN"].ToString(),
                          }).ToList();
            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = trucks;
            autoCompleteTruck.SetAutoComplete(TruckTextBox, AutoCompleteModes.All);
            autoCompleteTruck.RefreshColumns();
            if (autoCompleteTruck.Columns.Count > 0)
            {
                // The truck number column is matched against typed text, and the other three
                // columns are shown for context.
                autoCompleteTruck.Columns[0].MatchingColumn = true;
                autoCompleteTruck.ShowColumnHeader = true;
                autoCompleteTruck.HeaderFont = new Font("Segoe UI Semibold", 9.25f);
                autoCompleteTruck.ItemFont = new Font("Segoe UI", 8.25f);
                autoCompleteTruck.PreferredWidth = 500;
                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[1].MinColumnWidth = 200;
                autoCompleteTruck.Style = AutoCompleteStyle.Simple;
            }
        }
    }
}
