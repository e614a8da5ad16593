/*
 * Connects the form's controls to shared routines that find, show, clear and save records on the
 * driver, dispatcher, truck, trailer and owner pages, and to quick setup pages that save new
 * records, logins and brokers. A record page's controls are reached through records, keyed by the
 * page's TabPage, so one routine serves every page. Handlers check filling so they stay quiet
 * while the code itself fills controls. The owner page also keeps two truck lists in step with
 * tblTrucks. Broker saving runs the address through a lookup before writing to tblBrokers and
 * tblBrokersAddress. Database work goes through query and execute with named parameters taken from
 * anonymous objects.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Handlers of the record pages and the quick setup pages.
    /// </summary>
    partial class frmQuickSetup
    {
        #region shared by the record pages

        /// <summary>
        /// Finds the record by the clicked row's Number cell in r's data through findRecord, rather
        /// than showing the grid row directly, so the shown record always comes from the page's
        /// record set.
        /// </summary>
        private void listClicked(TabPage page, DataGridViewCellEventArgs e)
        {
            Rec r = records[page];
            // Header clicks report RowIndex -1, and a list without a Number column has nothing to
            // look up, so both cases end here.
            if (e.RowIndex < 0 || !r.List.Columns.Contains("Number")) return;
            DataRow row = findRecord(r, r.List.Rows[e.RowIndex].Cells["Number"].Value?.ToString());
            if (row != null) showRecord(r, row);
        }

        /// <summary>
        /// Reacts only when the box becomes checked outside a fill, so unchecking it leaves the
        /// shown record alone. Focus then goes to the number box so the new record's number is
        /// typed first.
        /// </summary>
        private void newChecked(TabPage page)
        {
            Rec r = records[page];
            if (filling || !r.New.Checked) return;
            clearRecord(r);
            r.NumberBox.Focus();
        }

        /// <summary>
        /// A number typed in the number box brings up that record, or starts a new one with it.
        /// </summary>
        private void numberLeft(TabPage page)
        {
            Rec r = records[page];
            string number = readValue(r.NumberBox, r.Number) as string;
            if (filling || number == null) return;
            DataRow row = findRecord(r, number);
            // A found record is shown only when its Id differs from the one on screen, so leaving
            // the box again on the same record keeps unsaved edits. If no record is found while a
            // saved one is shown (DbId not empty), the form is cleared and keeps the typed number;
            // for example, showing a record with DbId 5 and typing an unknown 99 gives a blank
            // record numbered 99. With nothing saved on screen, only the "New" notice appears.
            if (row != null) { if (row[r.Id].ToString() != r.DbId.Text) showRecord(r, row); }
            else if (r.DbId.Text != "") clearRecord(r, number);
            else { r.Notice.Text = "New " + r.Name; r.Notice.Visible = true; }
        }

        /// <summary>
        /// The choice travels through a static field, so it must be set before the form is created;
        /// each call also overwrites it for any later instance.
        /// </summary>
        private void openAssign(string startWith)
        {
            frmAssignDriverDispatchTruckNew.assignDispatcherOrTruck = startWith;
            new frmAssignDriverDispatchTruckNew().Show();
        }

        private void EnterLastDateControl_Enter(object sender, EventArgs e)
        {
            // The hint sits 22 pixels above the control and disappears after 3000 ms.
            toolTip1.Show("A last date makes this record inactive from that date on", (Control)sender, 0, -22, 3000);
        }

        private void daysValidLeave(object sender, EventArgs e) => showDaysValid((MaskedTextBox)sender);

        private void focusInput(object sender, EventArgs e)
        {
            // Labels missing from labelFor do nothing when clicked.
            if (labelFor.TryGetValue((Control)sender, out Control input)) input.Focus();
        }

        #endregion

        #region drivers

        /// <summary>
        /// The save button's Enter handler refreshes the summary, so it is current when focus
        /// arrives on the button before the click that saves.
        /// </summary>
        private void dgvDriverList_CellContentClick(object sender, DataGridViewCellEventArgs e) => listClicked(tabPageDrivers, e);
        private void cbxDriverNewDriver_CheckedChanged(object sender, EventArgs e) => newChecked(tabPageDrivers);
        private void btnDriverSaveData_Click(object sender, EventArgs e) => saveShownRecord(records[tabPageDrivers]);
        private void btnDriverSaveData_Enter(object sender, EventArgs e) => refreshSummary(records[tabPageDrivers]);
        private void btnChangeDriverNumber_Click(object sender, EventArgs e) => changeNumber(records[tabPageDrivers]);
        private void btnAssignTruckDispatcher_Click(object sender, EventArgs e) => openAssign("Dispatcher");
        private void dgvDriverDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e) => openDocument(dgvDriverDocuments, e);
        private void dgvDriverDocuments_DataSourceChanged(object sender, EventArgs e) => documentsChanged(dgvDriverDocuments);

        #endregion

        #region dispatchers and staff

        private void txtDispatcherNumber_Leave(object sender, EventArgs e) => numberLeft(tabPageDispatchers);
        private void cbxDispatcherNewDispatcher_CheckedChanged(object sender, EventArgs e) => newChecked(tabPageDispatchers);
        private void dgvDispatcherList_CellContentClick(object sender, DataGridViewCellEventArgs e) => listClicked(tabPageDispatchers, e);
        private void btnDispatcherSaveData_Click(object sender, EventArgs e) => saveShownRecord(records[tabPageDispatchers]);
        private void btnAssignDispatcherToDriver_Click(object sender, EventArgs e) => openAssign("Dispatcher");
        private void dgvDispatcherDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e) => openDocument(dgvDispatcherDocuments, e);
        private void dgvDispatcherDocuments_DataSourceChanged(object sender, EventArgs e) => documentsChanged(dgvDispatcherDocuments);

        /// <summary>
        /// Shows the login of the staff member shown, or blanks for none.
        /// </summary>
        private void showLogin(string staffNumber)
        {
            // With no match, FirstOrDefault gives null, so every login control below is blanked
            // and Locked is unchecked. A null staff number is queried as an empty string.
            DataRow u = query("SELECT * FROM tblPwaosrsd WHERE MC = @mc AND staffNum = @s LIMIT 1", new { mc = _MC, s = staffNumber ?? "" }).AsEnumerable().FirstOrDefault();
            txtDispatcher_Username2.Text = u?["UserName"].ToString() ?? "";
            txtDispatcher_Password2.Text = u?["Password"].ToString() ?? "";
            cmbDispatcher_UserLevel2.Text = u?["UserLevel"].ToString() ?? "";
            // Only the exact text "Yes" counts as locked.
            checkBoxUserLocked.Checked = u?["Locked"].ToString() == "Yes";
        }

        #endregion

        #region trucks

        private void dgvTruckList_CellContentClick(object sender, DataGridViewCellEventArgs e) => listClicked(tabPageTrucks, e);
        private void cbxTruckNewTruck_CheckedChanged(object sender, EventArgs e) => newChecked(tabPageTrucks);
        private void txtTruckNumber_Leave(object sender, EventArgs e) => numberLeft(tabPageTrucks);
        private void btnTruckSaveData_Click(object sender, EventArgs e) => saveShownRecord(records[tabPageTrucks]);
        private void btnTruckSaveData_Enter(object sender, EventArgs e) => refreshSummary(records[tabPageTrucks]);
        private void btnChangeTruckNumber_Click(object sender, EventArgs e) => changeNumber(records[tabPageTrucks]);
        private void btnAssignToDriver_Click(object sender, EventArgs e) => openAssign("Truck");
        private void dgvTruckDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e) => openDocument(dgvTruckDocuments, e);
        private void dgvTruckDocuments_DataSourceChanged(object sender, EventArgs e) => documentsChanged(dgvTruckDocuments);
        /// <summary>
        /// The filling check keeps showOwner from running while a record is being loaded into the
        /// combos.
        /// </summary>
        private void cmbTruckOwner_SelectedValueChanged(object sender, EventArgs e) { if (!filling) showOwner(cmbTruckOwner, lblTruckOwner); }
        private void cmbTruckOwner2_SelectedValueChanged(object sender, EventArgs e) { if (!filling) showOwner(cmbTruckOwner2, lblTruckOwner2); }

        private void checkBoxAddSecondOwner_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment shows or hides the second owner's combo and both of its
            // labels together.
            cmbTruckOwner2.Visible = label267.Visible = lblTruckOwner2.Visible = checkBoxAddSecondOwner.Checked;
            // Unchecking resets the second owner to the first item. The Count check is needed
            // because setting SelectedIndex 0 on an empty list throws.
            if (!checkBoxAddSecondOwner.Checked && cmbTruckOwner2.Items.Count > 0) cmbTruckOwner2.SelectedIndex = 0;
        }

        private void mtxtTruckPlateExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTruckCargoInsuranceExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTruckFedInspectionExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTruckLiabilityInsuranceExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        /// <summary>
        /// Leaving the last date box refreshes the summary, so a newly entered end date shows there
        /// at once.
        /// </summary>
        private void mtxtTruckLast_Leave(object sender, EventArgs e) => refreshSummary(records[tabPageTrucks]);
        /// <summary>
        /// Recomputes the days shown for each date box in validDays whose direct parent is this
        /// group. Boxes nested one level deeper do not match k.Parent and are skipped.
        /// </summary>
        private void groupBox13_Enter(object sender, EventArgs e) { foreach (var d in validDays.Keys.Where(k => k.Parent == groupBox13)) showDaysValid(d); }

        /// <summary>
        /// The ELD number needs the carrier's Motive API; this shows whether one is on file.
        /// </summary>
        private void groupBox14_Enter(object sender, EventArgs e)
        {
            // Any row for provider 'KT' with a non-null API counts, and LIMIT 1 stops at the first
            // one.
            bool hasApi = query("SELECT API FROM tblAPI WHERE MC_Number = @mc AND Provider = 'KT' AND API IS NOT NULL LIMIT 1", new { mc = _MC }).Rows.Count > 0;
            txtTruckELD_Provider.Text = hasApi ? "MOTIVE API ON FILE" : "REQUEST AN API FROM KT";
        }

        private void truckDescriptionChanged()
        {
            // Every TextChanged handler below rebuilds the whole label. Trim only removes outer
            // spaces, so with all boxes empty the label still reads VIN, Plate, Tires and x with
            // blanks between them.
            lblTruckFullName.Text = $"{txtTruckYear.Text} {txtTruckMake.Text} {txtTruckModel.Text}  VIN {txtTruckVIN.Text}\nPlate {txtTruckPlate.Text} {txtTruckState.Text}  Tires {txtTruckTireCount.Text} x {txtTruckTireSize.Text}".Trim();
        }
        private void txtTruckVIN_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckYear_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckMake_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckModel_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckPlate_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckState_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckTireSize_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();
        private void txtTruckTireCount_TextChanged(object sender, EventArgs e) => truckDescriptionChanged();

        /// <summary>
        /// Each label passes itself to focusInput, so a label has an effect only if labelFor maps
        /// it to an input.
        /// </summary>
        private void label102_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label103_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label104_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label126_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label130_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label134_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label136_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label137_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label138_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label139_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label141_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void label142_Click(object sender, EventArgs e) => focusInput(sender, e);
        private void lblTruckFullName_Click(object sender, EventArgs e) => focusInput(sender, e);

        /// <summary>
        /// Opens the truck's owner on the Owners page.
        /// </summary>
        private void lblTruckOwner_Click(object sender, EventArgs e)
        {
            // An empty selection searches with an empty string. The tab switches only when an
            // owner is found, so a miss leaves the user on the truck page.
            DataRow owner = findRecord(records[tabPageOwners], cmbTruckOwner.SelectedValue?.ToString() ?? "");
            if (owner == null) return;
            tabControlFullSetup.SelectedTab = tabPageOwners;
            showRecord(records[tabPageOwners], owner);
        }

        #endregion

        #region trailers

        /// <summary>
        /// Same wiring as the truck page, keyed by tabPageTrailers, but with no summary refresh and
        /// no second owner.
        /// </summary>
        private void dgvTrailerList_CellContentClick(object sender, DataGridViewCellEventArgs e) => listClicked(tabPageTrailers, e);
        private void cbxTrailerNewTrailer_CheckedChanged(object sender, EventArgs e) => newChecked(tabPageTrailers);
        private void txtTrailerNumber_Leave(object sender, EventArgs e) => numberLeft(tabPageTrailers);
        private void btnTrailerSaveData_Click(object sender, EventArgs e) => saveShownRecord(records[tabPageTrailers]);
        private void btnChangeTrailerNumber_Click(object sender, EventArgs e) => changeNumber(records[tabPageTrailers]);
        private void dgvTrailerDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e) => openDocument(dgvTrailerDocuments, e);
        private void dgvTrailerDocuments_DataSourceChanged(object sender, EventArgs e) => documentsChanged(dgvTrailerDocuments);
        private void cmbTrailerOwner_SelectedValueChanged(object sender, EventArgs e) { if (!filling) showOwner(cmbTrailerOwner, lblTrailerOwner); }
        private void mtxtTrailerPlateExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTrailerCargoInsuranceExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTrailerFedInspectionExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);
        private void mtxtTrailerLiabilityInsuranceExpirationDate_Leave(object sender, EventArgs e) => daysValidLeave(sender, e);

        #endregion

        #region owners

        /// <summary>
        /// Each handler runs the shared routine first and then reloads the truck lists, so the
        /// owner's list follows the number now in txtOwnerNumber.
        /// </summary>
        private void dgvOwnerList_CellContentClick(object sender, DataGridViewCellEventArgs e) { listClicked(tabPageOwners, e); loadOwnerTrucks(); }
        private void cbxOwnerNewOwner_CheckedChanged(object sender, EventArgs e) { newChecked(tabPageOwners); loadOwnerTrucks(); }
        private void txtOwnerNumber_Leave(object sender, EventArgs e) { numberLeft(tabPageOwners); loadOwnerTrucks(); }
        private void btnOwnerSaveData_Click(object sender, EventArgs e) => saveShownRecord(records[tabPageOwners]);
        private void dgvOwnerDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e) => openDocument(dgvOwnerDocuments, e);
        private void dgvOwnerDocuments_DataSourceChanged(object sender, EventArgs e) => documentsChanged(dgvOwnerDocuments);

        /// <summary>
        /// Lists the carrier's active trucks, and those this owner owns.
        /// </summary>
        private void loadOwnerTrucks()
        {
            // Active means TrEndDate is null or later than today. Both lists share this base query
            // and the same parameters; only the second adds an owner filter.
            string sql = "SELECT TrNumber AS Truck, CONCAT_WS(' ', TrYear, TrMake, TrModel) AS Description, OwnerID AS Owner FROM tblTrucks WHERE TrMC = @mc AND (TrEndDate IS NULL OR TrEndDate > CURDATE())";
            var p = new { mc = _MC, o = txtOwnerNumber.Text.Trim() };
            dgvOwnerAllTrucksList.DataSource = query(sql + " ORDER BY TrNumber", p);
            // The @o <> '' test makes an empty owner number return no rows instead of trucks whose
            // owner fields are empty. A truck counts when the owner is either its first or second
            // owner; for example, OwnerID2 = 7 puts the truck in owner 7's list.
            dgvOwnerOwnersTruckList.DataSource = query(sql + " AND @o <> '' AND (OwnerID = @o OR OwnerID2 = @o) ORDER BY TrNumber", p);
            // Applied after each load: the grids become read only, lose the blank new-row line,
            // and stretch their columns to fill.
            foreach (DataGridView g in new[] { dgvOwnerAllTrucksList, dgvOwnerOwnersTruckList }) { g.ReadOnly = true; g.AllowUserToAddRows = false; g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; }
        }

        /// <summary>
        /// Requires a saved owner (lblOwnerDB_ID not empty) and a selected row, whose Truck cell
        /// names the truck to update. Afterwards Helper.get_trucks is called and both lists are
        /// reloaded to show the change.
        /// </summary>
        private void ownerTruck(DataGridView from, string sql)
        {
            string owner = txtOwnerNumber.Text.Trim();
            if (lblOwnerDB_ID.Text == "" || from.CurrentRow == null) { showAlert.msg_Info("Please select a saved owner and a truck first", "SELECT OWNER AND TRUCK"); return; }
            execute(sql, new { mc = _MC, o = owner, t = from.CurrentRow.Cells["Truck"].Value?.ToString() });
            Helper.get_trucks();
            loadOwnerTrucks();
        }

        /// <summary>
        /// Adding writes only OwnerID, replacing any first owner already set, and leaves OwnerID2
        /// as it is.
        /// </summary>
        private void btnOwnerAddTruck_Click(object sender, EventArgs e) =>
            ownerTruck(dgvOwnerAllTrucksList, "UPDATE tblTrucks SET OwnerID = @o WHERE TrMC = @mc AND TrNumber = @t");

        /// <summary>
        /// Removing clears whichever of OwnerID and OwnerID2 equals this owner and keeps the other.
        /// For example, OwnerID 7 and OwnerID2 9, with owner 9 removed, gives OwnerID 7 and
        /// OwnerID2 NULL.
        /// </summary>
        private void btnOwnerRemoveTruck_Click(object sender, EventArgs e) =>
            ownerTruck(dgvOwnerOwnersTruckList, "UPDATE tblTrucks SET OwnerID = IF(OwnerID = @o, NULL, OwnerID), OwnerID2 = IF(OwnerID2 = @o, NULL, OwnerID2) WHERE TrMC = @mc AND TrNumber = @t");

        #endregion

        #region quick setup pages

        /// <summary>
        /// Nothing happens past a failed saveRecord. The number is read from the first mapped
        /// control. On the dispatcher page the login is saved too, and if that fails the method
        /// stops before clearing, so the typed values stay on screen.
        /// </summary>
        private void quickSave(Rec r, TabPage page)
        {
            if (!saveRecord(r, "")) return;
            string number = readValue(r.Map[0].c, r.Number) as string;
            if (r == quickDispatcher && !saveLogin(number, txtDispatcher_Username.Text, txtDispatcher_Password.Text, cmbDispatcher_UserLevel.Text, false)) return;
            // Only TextBox controls placed directly on the page are cleared. Masked boxes, combos
            // and boxes inside containers keep their values.
            foreach (Control c in page.Controls) if (c is TextBox) c.Text = "";
            showAlert.msg_Info($"{r.Name} {number} is saved", "SAVED");
        }

        private void btnDispatcherSave_Click(object sender, EventArgs e) => quickSave(quickDispatcher, tabPageQuickDispatcher);
        private void btnDriverSave_Click(object sender, EventArgs e) => quickSave(quickDriver, tabPageQuickDriver);
        private void btnTruckSave_Click(object sender, EventArgs e) => quickSave(quickTruck, tabPageQuickTruck);
        private void btnTrailerSave_Click(object sender, EventArgs e) => quickSave(quickTrailer, tabPageQuickTrailer);

        private void txtDispatcher_Username_Leave(object sender, EventArgs e)
        {
            string user = txtDispatcher_Username.Text.Trim();
            // An empty name is not checked. A match must be exact and within _MC; focus then goes
            // back to the box so the name can be changed.
            if (user != "" && query("SELECT UserName FROM tblPwaosrsd WHERE MC = @mc AND UserName = @u", new { mc = _MC, u = user }).Rows.Count > 0)
            {
                showAlert.msg_Info($"The user name {user} is in use already, please select a different one", "USER NAME EXISTS");
                txtDispatcher_Username.Focus();
            }
        }

        /// <summary>
        /// Dispatch level users are set up as dispatchers, all other levels as staff.
        /// </summary>
        private void cmbDispatcher_UserLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty level counts as Dispatcher, so the page reads Dispatcher until another
            // level is chosen.
            string kind = cmbDispatcher_UserLevel.Text == ELNEBEX_UserLevel.Dispatch || cmbDispatcher_UserLevel.Text == "" ? "Dispatcher" : "Staff";
            label26.Text = kind;
            label1.Text = kind + " Number: ";
            btnDispatcherSave.Text = "Save New " + kind;
        }

        /// <summary>
        /// A broker that is set up already gets the address typed as a new address.
        /// </summary>
        private void txtBroker_Name_Leave(object sender, EventArgs e)
        {
            // The name is stored back upper-cased and trimmed, so the save reads the same form. A
            // broker already on file has the new-address box checked by default.
            txtBroker_Name.Text = txtBroker_Name.Text.ToUpper().Trim();
            bool exists = brokerNumber(txtBroker_Name.Text) != null;
            checkBoxBrokerNewAddress.Checked = exists;
            label25.Text = exists ? "Broker (on file)" : "Broker";
        }

        /// <summary>
        /// Matches either the name stripped to letters and digits or the exact name, and returns
        /// null when neither is found. For example, "A &amp; B LOGISTICS, INC." is searched as
        /// ABLOGISTICSINC. A null name becomes an empty string for the stripped form. The search is
        /// not limited to _MC.
        /// </summary>
        private static string brokerNumber(string name) =>
            query("SELECT BrokerNumber FROM tblBrokers WHERE BrNameAlphaNumeric = @a OR BrName = @n LIMIT 1", new { a = Regex.Replace(name ?? "", "[^A-Za-z0-9]", "").ToUpper(), n = name })
                .AsEnumerable().Select(r => r["BrokerNumber"].ToString()).FirstOrDefault();

        /// <summary>
        /// Completes city and state from the zip code through the address lookup.
        /// </summary>
        private void txtBrokerZip_Leave(object sender, EventArgs e)
        {
            // Only five digits, or six digits and capital letters with an optional space in the
            // middle, start a lookup; lowercase letters do not match, and any other text ends the
            // handler.
            if (!Regex.IsMatch(txtBrokerZip.Text.Trim(), @"^([0-9]{5}|[0-9A-Z]{3}\s?[0-9A-Z]{3})$")) return;
            try
            {
                // The whole typed address is sent, not only the zip.
                var found = BusinessLogic.address.get_valid_address.easy_address.address_find($"{txtBrokerAddress.Text}, {txtBrokerCity.Text}, {txtBrokerState.Text} {txtBrokerZip.Text}");
                string[] parts = found.formatted_address.Split(',');
                // The result is used only when it has four comma-separated parts and the third
                // holds the zip. For example, "1 Main St, Springfield, IL 62701, USA" gives
                // SPRINGFIELD and IL, the first two letters of the third part.
                if (parts.Length == 4 && parts[2].Contains(txtBrokerZip.Text.Trim()))
                {
                    txtBrokerCity.Text = parts[1].Trim().ToUpper();
                    txtBrokerState.Text = parts[2].Trim().Substring(0, 2).ToUpper();
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves a new broker with its address, or only the new address of a broker on file.
        /// </summary>
        private void btnBrokerSave_Click(object sender, EventArgs e)
        {
            string name = txtBroker_Name.Text.ToUpper().Trim();
            string address = $"{txtBrokerAddress.Text.Trim()}, {txtBrokerCity.Text.Trim()}, {txtBrokerState.Text.Trim()} {txtBrokerZip.Text.Trim()}".ToUpper();
            // The zip and email are not required; the address is checked only for street, city and
            // state.
            if (name == "" || txtBrokerAddress.Text.Trim() == "" || txtBrokerCity.Text.Trim() == "" || txtBrokerState.Text.Trim() == "")
            {
                showAlert.msg_Info("Please enter the broker name, street, city and state", "MISSING REQUIRED DATA");
                return;
            }
            // The address lookup gives the four-part line (street, city, state zip, country) that the loads read.
            try { string found = BusinessLogic.address.get_valid_address.easy_address.address_find(address).formatted_address; if (found.Split(',').Length == 4) address = found.ToUpper(); } catch { }
            // A broker on file can only receive another address, and only when the new-address box
            // is checked.
            string number = brokerNumber(name);
            if (number != null && !checkBoxBrokerNewAddress.Checked)
            {
                showAlert.msg_Info($"{name} is set up already. Check 'Click here for new address' to add this address to it.", "BROKER EXISTS");
                return;
            }
            // A new broker's number is an underscore followed by the name's letters and digits,
            // for example _ABLOGISTICSINC; an existing broker keeps its number. Only A-Z is kept
            // here because the name is already upper case.
            var p = new
            {
                n = number ?? "_" + Regex.Replace(name, "[^A-Z0-9]", ""), name, alpha = Regex.Replace(name, "[^A-Z0-9]", ""), address, a = txtBrokerAddress.Text.ToUpper().Trim(),
                c = txtBrokerCity.Text.ToUpper().Trim(), s = txtBrokerState.Text.ToUpper().Trim(), z = txtBrokerZip.Text.Trim(), email = txtBrokerEmail_For_Invoices.Text.ToLower().Trim(), by = time.getUserName()
            };
            // A broker row is inserted only for a new broker, with the looked-up address as both
            // its line address and its invoice address.
            if (number == null)
                execute("INSERT INTO tblBrokers (BrokerNumber,BrName,BrAddress,BrCity,BrState,BrZip,BrInvoiceEmailAddress,BrokerLineAddress,BrokerLineAddressInvoice,BrNameAlphaNumeric,submittedBy,submittedDateTime) VALUES(@n,@name,@a,@c,@s,@z,@email,@address,@address,@alpha,@by,NOW())", p);
            // An address row is written in both cases, so a new broker also starts with one entry
            // in tblBrokersAddress.
            execute("INSERT INTO tblBrokersAddress (BrNumber,BrAddress,BrAddressInvoice,BrEmailInvoice,submittedBy,submittedDateTime) VALUES(@n,@address,@address,@email,@by,NOW())", p);
            // The saved name and address are set on Helper before Helper.get_brokers is called.
            Helper.current_broker_name = name;
            Helper.current_broker_address = address;
            Helper.get_brokers();
            // As on the other quick pages, only TextBox controls placed directly on the page are
            // cleared; the new-address box is reset separately on the next line.
            foreach (Control c in tabPageQuickBroker.Controls) if (c is TextBox) c.Text = "";
            checkBoxBrokerNewAddress.Checked = false;
            showAlert.msg_Info($"{name} is saved with the address\n{address}", "SAVED");
        }

        #endregion
    }
}
