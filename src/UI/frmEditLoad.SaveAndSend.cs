/*
 * Handles editing a load on the form: a timer keeps the load number combo in step with
 * Helper.load_number_for_edit and locks or unlocks the group boxes, and buttons open the document,
 * adjustment and trip sheet tools, send emails, change driver or dispatcher percentages across
 * loads, and save edits. this_load is the shared step that turns the combo boxes and grids into a
 * validated saveLoadMini, and an empty result tells the save and trip sheet handlers to stop. The
 * percentage change and the save each run a BackgroundWorker while pumping messages with
 * Application.DoEvents. Afterwards they reload the form through cmbEditLoadNumber_Leave or
 * refreshAfterAction and refresh the settlements form for whichever kind it is showing. Grid rows
 * are read by fixed position throughout.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.DataAccess;
using System.IO;
using System.Text.RegularExpressions;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.saveLoadMini;

namespace ELNEBEX.UI
{
    public partial class frmEditLoad : Form
    {
        /// <summary>
        /// Each tick does three independent jobs; none of them stops the others.
        /// </summary>
        private void timerEditLoads_Tick(object sender, EventArgs e)
        {
            // The combo is only overwritten while the form has focus and the combo itself does
            // not, so text the user is typing there is not replaced mid-edit.
            if (ContainsFocus && cmbEditLoadNumber.Text != Helper.load_number_for_edit && !cmbEditLoadNumber.ContainsFocus)
            {
                cmbEditLoadNumber.Text = Helper.load_number_for_edit;
                // Calling the Leave handler directly loads the newly selected load through the
                // same path as when the user tabs out of the combo.
                cmbEditLoadNumber_Leave(cmbEditLoadNumber, null);
            }

            // Any non-empty value in editingDisableButtons locks all three group boxes, and
            // setting it back to an empty string re-enables them on a later tick.
            if (editingDisableButtons != "")
            {
                groupBox1.Enabled = groupBox2.Enabled = groupBox3.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = groupBox2.Enabled = groupBox3.Enabled = true;
            }

            List<DataGridView> datas = new List<DataGridView>();
            datas.Add(dgvFactorStops);
            datas.Add(dgvFactorAmounts);
            datas.Add(dgvFactorDocuments);
            datas.Add(dgvFactorPeople);
            datas.Add(dgvFactorVehicles);
            // Grids without focus lose their selection on every tick, so only the grid the user is
            // working in shows highlighted cells.
            foreach (var dgv in datas)
            {
                if (!dgv.ContainsFocus)
                {
                    dgv.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Passes the current driver, truck and trailer numbers to frmRateConReadMessage through
        /// static fields before opening the document manager for this load number.
        /// </summary>
        private void btnManageDocuments_Click(object sender, EventArgs e)
        {
            // People row 1 is the first driver, matching the row order this_load uses. A missing
            // row or null cell throws, and the catch leaves the static field holding its earlier
            // value.
            try
            {
                frmRateConReadMessage.driverNum = dgvFactorPeople["Number", 1].Value.ToString().ToUpper();
            }
            catch { }
            try
            {
                frmRateConReadMessage.truckNum = dgvFactorVehicles["Vehicle_Number", 0].Value.ToString().ToUpper();
            }
            catch { }
            try
            {
                frmRateConReadMessage.trailerNum = dgvFactorVehicles["Vehicle_Number", 1].Value.ToString().ToUpper();
            }
            catch { }
            // The display setup carries only the load number typed in the combo; it is not checked
            // against a saved load here.
            BusinessLogic.formats.ManageDocuments.getNewDocument(new BusinessLogic.formats.ManageDocuments.documentDisplaySetup { id_number = cmbEditLoadNumber.Text });
        }

        private void btnLoadInfoNewRateCon_Click(object sender, EventArgs e)
        {
            // A fresh setup object is assigned first, so the rate confirmation reader does not
            // start with settings left over from an earlier document call.
            BusinessLogic.formats.ManageDocuments.document_display_setup = new BusinessLogic.formats.ManageDocuments.documentDisplaySetup();
            BusinessLogic.formats.ManageDocuments.getNewDocumentRateCon();
        }

        private void btnLoadInfoAmazonLoads_Click(object sender, EventArgs e)
        {
            BusinessLogic.formats.ManageDocuments.getNewDocumentAmazonLoads();
        }

        /// <summary>
        /// Fills the from, to and person boxes for the chosen role;
        /// btnLoadInfoChangeCarrierPercent_Click later reads these boxes.
        /// </summary>
        private void cmbChangePercentageForID_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboText = cmbChangePercentageForID.Text;
            var originalValue = "0.0 %";
            var newValue = "0.0 %";
            var driverPerson = "";

            // The placeholder entry disables the change button and resets the boxes. Any other
            // text that is neither Driver nor Dispatcher still enables the button but keeps the
            // "0.0 %" defaults and an empty person.
            if (comboText != "--Select Driver Or Dispatcher--")
            {
                label48.Text = comboText + " #";
                btnLoadInfoChangeCarrierPercent.Enabled = true;
                btnLoadInfoChangeCarrierPercent.Text = "Change Carrier Percent For " + comboText;

                if (comboText == "Driver")
                {
                    double percentage;
                    // The Driver choice reads LoadDispatchPercent. If parsing fails, the value is
                    // 0.
                    double.TryParse(currLoad.Load_All[0].LoadDispatchPercent, out percentage);
                    originalValue = percentage.ToString().percentFormat_from_db();
                    // The proposed new value is the stored value plus 0.01, so a stored 0.10
                    // proposes 0.11 before percentFormat_from_db turns it into display text.
                    newValue = (percentage + 0.01).ToString().percentFormat_from_db();
                    driverPerson = currLoad.Load_All[0].LoadDriver1;
                }
                else if (comboText == "Dispatcher")
                {
                    double percentage;
                    // A missing or unparsable LoadDispatchFee leaves percentage at 0, so the boxes
                    // show 0 and 0.01 in formatted form.
                    double.TryParse(currLoad.Load_All[0].LoadDispatchFee, out percentage);
                    originalValue = percentage.ToString().percentFormat_from_db();
                    newValue = (percentage + 0.01).ToString().percentFormat_from_db();
                    driverPerson = currLoad.Load_All[0].LoadDispatcher;
                }

                txtLoadInfoChangeCarrierPercentFrom.Text = originalValue;
                txtLoadInfoChangeCarrierPercentTo.Text = newValue;
                txtLoadInfoChangeCarrierPercentDriverNumber.Text = driverPerson;
            }
            else
            {
                label48.Text = "";
                btnLoadInfoChangeCarrierPercent.Enabled = false;
                btnLoadInfoChangeCarrierPercent.Text = "Change Percentage";

                txtLoadInfoChangeCarrierPercentFrom.Text = originalValue;
                txtLoadInfoChangeCarrierPercentTo.Text = newValue;
                txtLoadInfoChangeCarrierPercentDriverNumber.Text = driverPerson;
            }
        }

        /// <summary>
        /// Once the user types CHANGE to confirm, the new percentage is written to every matching
        /// load of the current carrier, not just the load on screen.
        /// </summary>
        private void btnLoadInfoChangeCarrierPercent_Click(object sender, EventArgs e)
        {
            // The To box is converted back to database form, and the regex below decides whether
            // the result is accepted.
            var newValue = txtLoadInfoChangeCarrierPercentTo.Text.percentFormat_to_db();
            var driverPerson = txtLoadInfoChangeCarrierPercentDriverNumber.Text;
            var masterDrivers = Helper.master_Drivers;
            var masterDispatchers = Helper.master_Dispatchers;
            var comboText = cmbChangePercentageForID.Text;

            if (!cmbChangePercentageForID.Items.Contains(comboText))
            {
                showAlert.msg_Info("Please make a valid selection from the dropdown list.", "VALID SELECTIO REQUIRED");
            }

            if (comboText == "--Select Driver Or Dispatcher--")
            {
                return;
            }

            // The driver list is fetched on demand when it was never loaded or is empty, because
            // the lookup below needs it.
            if (masterDrivers == null || masterDrivers.Rows.Count < 1)
            {
                Helper.get_drivers();
                masterDrivers = Helper.master_Drivers;
            }

            // Single quotes are doubled so a number containing an apostrophe stays inside the
            // DataTable.Select string literal. The lookup yields one entry per matching row.
            var pers = (from dr in masterDrivers.Select($"DriverNumber = '{txtLoadInfoChangeCarrierPercentDriverNumber.Text.Replace("'", "''")}'")
                        select new
                        {
                            driver_number = dr["DriverNumber"].ToString()
                        }).ToList();
            // For dispatchers the driver result is replaced by a lookup on sStaffNumber in the
            // dispatcher list. It builds the same anonymous shape, so pers keeps one type.
            if (comboText == "Dispatcher")
            {
                if (masterDispatchers == null || masterDispatchers.Rows.Count < 1)
                {
                    Helper.get_dispatchers();
                    masterDispatchers = Helper.master_Dispatchers;
                }
                pers = (from dr in masterDispatchers.Select($"sStaffNumber = '{txtLoadInfoChangeCarrierPercentDriverNumber.Text.Replace("'", "''")}'")
                        select new
                        {
                            driver_number = dr["sStaffNumber"].ToString()
                        }).ToList();

            }

            // All three must hold. The value must contain "0." followed by at least one digit; the
            // pattern is not anchored, so "0.12" and "10.5" match but "12" does not. The person
            // number must match exactly one record, and a person must be filled in.
            if (Regex.IsMatch(newValue, "[0]{1}\\.[0-9]{1,}") && pers.Count() == 1 && !string.IsNullOrWhiteSpace(driverPerson))
            {
                // Only a "Yes" answer from the confirmation dialog runs the update. Any other
                // answer skips it, but the settlement refresh at the end still runs.
                if (showAlert.confirmActionWithResponseData("CHANGE", $"Change {comboText}'s Carrier Percentage", $"Type 'CHANGE' in caps to make the change from {txtLoadInfoChangeCarrierPercentFrom.Text} to {txtLoadInfoChangeCarrierPercentTo.Text}", "Type 'change' here", "", "").answer_ == "Yes")
                {
                    var safeValue = newValue.Replace("'", "''");
                    var safePerson = driverPerson.Replace("'", "''");
                    // Matches rows where the person is driver 1 or driver 2 and both driver
                    // settle-address fields are null or short: under 4 characters for driver 1,
                    // under 3 for driver 2. The value and the person have their single quotes
                    // doubled.
                    string qry_ = $"UPDATE tblLoads1 SET LoadDispatchPercent = '{safeValue}' WHERE LoadThisCo = '{Helper.carrier.Item1}' AND (LoadDriver1 = '{safePerson}' OR LoadDriver2 =  '{safePerson}') AND (LoadDriver1SettleAddress IS NULL OR LENGTH(LoadDriver1SettleAddress) < 4) AND (LoadDriver2SettleAddress IS NULL OR LENGTH(LoadDriver2SettleAddress) < 3)";
                    if (comboText == "Dispatcher")
                    {
                        // Dispatcher rows are matched on LoadDispatcher. They must also have a
                        // dispatcher settle date that is null or under 4 characters and a settle
                        // address that is null or under 3.
                        qry_ = $"UPDATE tblLoads1 SET LoadDispatchFee = '{safeValue}' WHERE LoadThisCo = '{Helper.carrier.Item1}' AND LoadDispatcher = '{safePerson}' AND (LoadDispatcherSettleDate IS NULL OR LENGTH(LoadDispatcherSettleDate) < 4) AND (LoadDispatcherSettleAddress IS NULL OR LENGTH(LoadDispatcherSettleAddress) < 3)";
                    }
                    // The original caption is kept so the completion handler can restore it after
                    // the "Saving..." state.
                    var buttonText_ = btnLoadInfoChangeCarrierPercent.Text;
                    btnLoadInfoChangeCarrierPercent.Text = "Saving...";
                    btnLoadInfoChangeCarrierPercent.BackColor = System.Drawing.Color.Yellow;
                    btnLoadInfoChangeCarrierPercent.ForeColor = System.Drawing.Color.Black;
                    btnLoadInfoChangeCarrierPercent.Enabled = false;
                    BackgroundWorker bgworker = new BackgroundWorker();
                    // The update, the reload of Helper's load data and a 1.5 second pause run off
                    // the UI thread. The pause comes last, so the Saving state stays visible for
                    // at least that long after the reload.
                    bgworker.DoWork += delegate
                    {
                        updateData.updateQRY(qry_);
                        Helper.get_loads();
                        Thread.Sleep(1500);
                    };
                    // The worker was started from the UI thread, so this handler runs there and
                    // may touch controls. It restores the button, resets the role choice to the
                    // placeholder and reloads the current load.
                    bgworker.RunWorkerCompleted += delegate
                    {
                        btnLoadInfoChangeCarrierPercent.Text = buttonText_;
                        btnLoadInfoChangeCarrierPercent.BackColor = appColors.lightNavy2;
                        btnLoadInfoChangeCarrierPercent.ForeColor = appColors.lightLightGrayText;
                        btnLoadInfoChangeCarrierPercent.Enabled = true;
                        cmbChangePercentageForID.Text = "--Select Driver Or Dispatcher--";
                        cmbEditLoadNumber_Leave(cmbEditLoadNumber, null);
                    };
                    // The loop pumps Windows messages until the worker finishes, so the window
                    // keeps painting while this method waits. The disabled button blocks a second
                    // click during the wait.
                    bgworker.RunWorkerAsync();
                    while (bgworker.IsBusy)
                        Application.DoEvents();
                }
            }

            // The open settlements view is refreshed for the kind it shows, whether or not an
            // update ran.
            if (frmSettlementsNew.isDriverSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Driver");
            }
            else if (frmSettlementsNew.isDispatcherSettlement)
            {
                Helper.frm_Settlements.refresh_Settlement("Dispatcher");
            }
        }

        /// <summary>
        /// Text starting with "0" is treated as a stored fraction and formatted as such. Any other
        /// start is treated as a number the user typed.
        /// </summary>
        private void txtLoadInfoChangeCarrierPercentFrom_Leave(object sender, EventArgs e)
        {
            // The guard keeps Substring(0, 1) from running on empty text, where it would throw.
            if (!string.IsNullOrWhiteSpace(txtLoadInfoChangeCarrierPercentFrom.Text) && txtLoadInfoChangeCarrierPercentFrom.Text.Length > 0)
            {
                if (txtLoadInfoChangeCarrierPercentFrom.Text.Substring(0, 1) == "0")
                {
                    txtLoadInfoChangeCarrierPercentFrom.Text = txtLoadInfoChangeCarrierPercentFrom.Text.percentFormat_from_db();
                }
                else
                {
                    txtLoadInfoChangeCarrierPercentFrom.Text = txtLoadInfoChangeCarrierPercentFrom.Text.percentFormat_from_number();
                }
            }
        }

        private void txtLoadInfoChangeCarrierPercentTo_Leave(object sender, EventArgs e)
        {
            // Unlike the From box, the To box is always treated as a typed number, even when it
            // starts with "0".
            txtLoadInfoChangeCarrierPercentTo.Text = txtLoadInfoChangeCarrierPercentTo.Text.percentFormat_from_number();

        }

        /// <summary>
        /// Both static fields are set before the adjustments form is built, so it opens on this
        /// load number in upper case.
        /// </summary>
        private void btnLoadInfoAddEditAdjustments_Click(object sender, EventArgs e)
        {
            Helper.load_number_for_edit = cmbEditLoadNumber.Text.ToUpper();
            frmAdjustmentsNew.load_number_adjust = cmbEditLoadNumber.Text.ToUpper();
            frmAdjustmentsNew addLoadAdjustmentForm = new frmAdjustmentsNew();
            addLoadAdjustmentForm.StartPosition = FormStartPosition.CenterScreen;
            try
            {
                // The form is shown modeless, and any exception from Show is swallowed so the edit
                // form stays usable.
                addLoadAdjustmentForm.Show();
            }
            catch { }
        }

        /// <summary>
        /// Builds a trip sheet from the validated load and exports it through
        /// saveExcelToPdf_Trip_Sheet_Instructions.
        /// </summary>
        private void btnLoadInfoSendDriverTripSheet_Click(object sender, EventArgs e)
        {
            var the_load = this_load();
            // After showing its errors, this_load returns an empty load, so a null or blank number
            // means validation failed and nothing is built.
            if (string.IsNullOrWhiteSpace(the_load.LoadNumber))
            {
                return;
            }

            Load_Data.tripSheet_Load tripSheetLoad = new Load_Data.tripSheet_Load();
            if (!string.IsNullOrWhiteSpace(the_load.LoadNumber))
            {
                tripSheetLoad.companyName = Helper.carrier.Item7;
                tripSheetLoad.dispatcherNumber = the_load.LoadDispatcher;
                tripSheetLoad.driverNumber = the_load.LoadDriver1;
                tripSheetLoad.loadNumber = the_load.LoadNumber;
                tripSheetLoad.brokerName = the_load.BrName;
                tripSheetLoad.loadAmount = the_load.LoadAmount;
                // The first stop's time and date go through DateTime.Parse, so those strings must
                // parse in the current culture or this throws.
                tripSheetLoad.loadTime = DateTime.Parse(the_load.LoadStops[0].Stop_Time).ToString("hh:mm tt");
                tripSheetLoad.loadDate = DateTime.Parse(the_load.LoadStops[0].Stop_Date).ToString("MM/dd/yyyy");
                tripSheetLoad.loadStop1_FullAddress = the_load.LoadStops[0].Stop_Address;
                tripSheetLoad.truckNumber = the_load.LoadTruck;
                tripSheetLoad.trailerNumber = the_load.LoadTrailer;
                // The miles label is split on colons and the third part is used. For example,
                // "Total: Miles: 412.5" gives "412.5", and text with fewer than two colons gives
                // "0.0".
                tripSheetLoad.loadMiles = lblLoadMiles.Text.Split(':').Length > 2 ? lblLoadMiles.Text.Split(':')[2].Trim() : "0.0";

                List<Load_Data.Stop> tripStops = new List<Load_Data.Stop>();

                // Stops with a blank address are skipped, including the padding this_load adds,
                // and the kept stops are renumbered from 1 without gaps. Three filled stops among
                // twelve become stops 1 to 3.
                var whichFound = 0;
                foreach (var lStop in the_load.LoadStops)
                {
                    if (!string.IsNullOrWhiteSpace(lStop.Stop_Address))
                    {
                        whichFound++;
                        tripStops.Add(new Load_Data.Stop
                        {
                            Stop_Number = whichFound,
                            Stop_Address = lStop.Stop_Address,
                            Stop_Date = lStop.Stop_Date,
                            Stop_Time = lStop.Stop_Time
                        });
                    }
                }

                tripSheetLoad.loadStops = tripStops;
                tripSheetLoad.ShowRate = true;

                BusinessLogic.formats.ManageDocuments.saveExcelToPdf_Trip_Sheet_Instructions(tripSheetLoad);

                // Searches the 1001 folder under the document destination for PDFs whose names end
                // with "-", the load number and "-Trip Instructions.pdf".
                var tripFolderPath = Directory.GetFiles($@"{Helper.doc_Destination}/1001", "*-" + tripSheetLoad.loadNumber + "-Trip Instructions.pdf").ToList();
            }
        }

        /// <summary>
        /// Prepares an email to the driver whose number is in the change-percentage box, not the
        /// driver in the people grid.
        /// </summary>
        private void btnLoadInfoSendDriverEmail_Click(object sender, EventArgs e)
        {
            var driverEmail = "Please Enter Driver Email Here";
            var driverName = "";

            // Email and first name are filled only when exactly one driver matches. Otherwise the
            // placeholder address and an empty greeting name stay.
            var driverMatch = Helper.master_Drivers.Select($"DriverNumber = '{txtLoadInfoChangeCarrierPercentDriverNumber.Text.Replace("'", "''")}'");
            if (driverMatch.Count() == 1)
            {
                driverEmail = driverMatch[0]["EmailAddress"].ToString();
                driverName = driverMatch[0]["FirstName"].ToString();
            }

            var companyName_ = Helper.carrier.Item7;
            // Uses the company address as sender and the driver as the only recipient, with two
            // empty address lists. The subject names the load number and the body greets the
            // driver.
            var email_1 = new emailThru_Outlook(Helper.carrier.Item4.compEmail, new List<string>() { driverEmail }, new List<string>(), new List<string>(), $"About Load Number {cmbEditLoadNumber.Text}", $"{driverName},\n\n\n\n\nThank you,\n{companyName_}");
        }

        /// <summary>
        /// Collects the load from the combo boxes and grids and validates it. It returns the filled
        /// load, or an empty one after showing every error in a single alert.
        /// </summary>
        private saveLoadMini this_load()
        {
            var the_load = new saveLoadMini();
            the_load.LoadID = lblEditLoadID.Text == "" ? null : lblEditLoadID.Text;
            the_load.LoadNumber = cmbEditLoadNumber.Text;
            // Rows are read by position. People row 0 is the dispatcher and rows 1 and 2 the
            // drivers; vehicle rows 0 and 1 are the truck and trailer; amount rows 0 to 3 are
            // amount, lumper, detention and TONU. Each cell must hold a value, since ToString on a
            // null Value throws.
            the_load.LoadDriver1 = dgvFactorPeople["Number", 1].Value.ToString().ToUpper();
            the_load.LoadDriver2 = dgvFactorPeople["Number", 2].Value.ToString().ToUpper();
            the_load.LoadDispatcher = dgvFactorPeople["Number", 0].Value.ToString().ToUpper();
            the_load.LoadTruck = dgvFactorVehicles["Vehicle_Number", 0].Value.ToString().ToUpper();
            the_load.LoadTrailer = dgvFactorVehicles["Vehicle_Number", 1].Value.ToString().ToUpper();
            // Of these fields, only the broker name has its single quotes doubled here.
            the_load.BrName = cmbEditLoadBroker.Text.Replace("'", "''").ToUpper();
            the_load.LoadAmount = dgvFactorAmounts["Amount", 0].Value.ToString().moneyFormat_to_db();
            the_load.LoadLumper = dgvFactorAmounts["Amount", 1].Value.ToString().moneyFormat_to_db();
            the_load.LoadDetention = dgvFactorAmounts["Amount", 2].Value.ToString().moneyFormat_to_db();
            the_load.LoadTONU = dgvFactorAmounts["Amount", 3].Value.ToString().moneyFormat_to_db();
            // The stop grid must be bound to a DataTable. Each row becomes a StopMini whose date
            // and time are converted to database form.
            the_load.LoadStops = (from dr in ((DataTable)dgvFactorStops.DataSource).AsEnumerable()
                                  select new StopMini
                                  {
                                      Stop_Address = dr["Stop_Address"].ToString().ToUpper(),
                                      Stop_Date = dr["Stop_Date"].ToString().dateFormat_to_db(),
                                      Stop_Time = dr["Stop_Time"].ToString().timeFormat_to_db(),
                                  }).ToList();

            // Pads the list to 12 stops so the fixed index checks below never go out of range; a
            // grid with 3 rows gets 9 empty stops. A grid with more than 12 rows gets no padding,
            // and only its first 12 stops are date-checked.
            for (var moreStops = the_load.LoadStops.Count; moreStops < 12; moreStops++)
            {
                the_load.LoadStops.Add(new StopMini
                {
                    Stop_Address = null,
                    Stop_Date = null,
                    Stop_Time = null
                });
            }

            var errors = new BindingList<string>();
            // Failures from LoadValidaterMini are collected rather than shown one at a time, so
            // they can be joined with the date check result.
            var results = new LoadValidaterMini().Validate(the_load);
            if (!results.IsValid)
            {
                foreach (var failure in results.Errors)
                {
                    errors.Add(failure.ErrorMessage);
                }
            }

            List<string> completeDate = new List<string>();
            // Only stops with an address contribute a "date time" string, which keeps the padding
            // stops out of the date range check.
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[0].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[0].Stop_Date} {the_load.LoadStops[0].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[1].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[1].Stop_Date} {the_load.LoadStops[1].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[2].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[2].Stop_Date} {the_load.LoadStops[2].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[3].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[3].Stop_Date} {the_load.LoadStops[3].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[4].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[4].Stop_Date} {the_load.LoadStops[4].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[5].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[5].Stop_Date} {the_load.LoadStops[5].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[6].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[6].Stop_Date} {the_load.LoadStops[6].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[7].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[7].Stop_Date} {the_load.LoadStops[7].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[8].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[8].Stop_Date} {the_load.LoadStops[8].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[9].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[9].Stop_Date} {the_load.LoadStops[9].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[10].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[10].Stop_Date} {the_load.LoadStops[10].Stop_Time}");
            }
            if (!string.IsNullOrWhiteSpace(the_load.LoadStops[11].Stop_Address))
            {
                completeDate.Add($"{the_load.LoadStops[11].Stop_Date} {the_load.LoadStops[11].Stop_Time}");
            }


            // An empty string from validDateRangeAndCurrent means the dates pass; any other text
            // becomes one more error message.
            var dateCheck = validateActions.validDateRangeAndCurrent(completeDate);
            if (dateCheck != "")
            {
                errors.Add(dateCheck);
            }

            if (errors.Count > 0)
            {
                showAlert.msg_Info(string.Join("\n", errors), "LOAD ERRORS OR MISSING INFO");
                // On error a new empty load is returned instead of null, and callers check its
                // LoadNumber to detect the failure.
                return new saveLoadMini();
            }

            return the_load;
        }

        /// <summary>
        /// Validates the load, shows a Saving state on the button, runs the save, and restores the
        /// button whatever happens.
        /// </summary>
        private void btnEditSaveLoadChanges_Click(object sender, EventArgs e)
        {
            var the_load = this_load();
            if (string.IsNullOrWhiteSpace(the_load.LoadNumber))
            {
                return;
            }

            // The button's colors and text are saved so the finally block can put them back
            // exactly.
            System.Drawing.Color saveBtnColor = btnEditSaveLoadChanges.ForeColor;
            System.Drawing.Color saveBtnBackColor = btnEditSaveLoadChanges.BackColor;
            string saveBtnText = btnEditSaveLoadChanges.Text;
            btnEditSaveLoadChanges.Enabled = false;
            btnEditSaveLoadChanges.ForeColor = System.Drawing.Color.Black;
            btnEditSaveLoadChanges.BackColor = System.Drawing.Color.Orange;
            btnEditSaveLoadChanges.Text = "Saving...";

            try
            {
                BackgroundWorker bgworker = new BackgroundWorker();
                // The worker only sleeps 100 ms, and the save itself runs in the completion
                // handler on the UI thread. The DoEvents loop pumps messages during that pause, so
                // the Saving caption can paint before the save begins.
                bgworker.DoWork += delegate
                {
                    Thread.Sleep(100);
                };
                bgworker.RunWorkerCompleted += delegate
                {
                    // After getToUpdateLoadPartTwo, the settlements view is refreshed for the
                    // first active kind among driver, dispatcher and owner.
                    saveLoadMini.getToUpdateLoadPartTwo(the_load);
                    if (frmSettlementsNew.isDriverSettlement)
                    {
                        Helper.frm_Settlements.refresh_Settlement("Driver");
                    }
                    else if (frmSettlementsNew.isDispatcherSettlement)
                    {
                        Helper.frm_Settlements.refresh_Settlement("Dispatcher");
                    }
                    else if (frmSettlementsNew.isOwnerSettlement)
                    {
                        Helper.frm_Settlements.refresh_Settlement("Owner");
                    }
                };
                bgworker.RunWorkerAsync();
                while (bgworker.IsBusy)
                    Application.DoEvents();
            }
            finally
            {
                // The refresh and the button reset run even if starting the worker or pumping
                // messages throws.
                refreshAfterAction();
                btnEditSaveLoadChanges.Enabled = true;
                btnEditSaveLoadChanges.ForeColor = saveBtnColor;
                btnEditSaveLoadChanges.BackColor = saveBtnBackColor;
                btnEditSaveLoadChanges.Text = saveBtnText;
            }
        }

        /// <summary>
        /// Sends the current load to its driver, taking the sender address from the company email
        /// list.
        /// </summary>
        private void btnLoadInfoSendLoadToDriver_Click(object sender, EventArgs e)
        {
            // Clears Helper's automatic rate-con sending flag before the manual send.
            Helper.rateConAutoSender = false;
            // Addresses whose department contains "ratecon" in any letter case are candidates, and
            // the first is used. With none, the general company address is the sender.
            var companyEmailList = Helper.carrier.Item4.companyEmailList.Where(a => a.emailDept != null && a.emailDept.ToLower().Contains("ratecon")).Select(a => a.email).ToList();
            var the_loadNumber = cmbEditLoadNumber.Text;
            var emailFrom = companyEmailList == null || companyEmailList.Count < 1 ? Helper.carrier.Item4.compEmail : companyEmailList.First();

            // A credential is looked up only when the chosen sender is a gmail.com address. For
            // any other address, or a gmail one with no stored credential, this yields an empty
            // string.
            var emailFrom_cred = Helper.carrier.Item4.companyEmailList.Where(a => a.email.ToLower() == emailFrom.ToLower() && a.email.ToLower().Contains("@gmail.com")).Select(a => a.emailCredentials).FirstOrDefault() ?? "";
            // With a credential the gmail variant of sendLoadToDriver is used; otherwise only the
            // load number and sender are passed.
            if (!string.IsNullOrWhiteSpace(emailFrom) && !string.IsNullOrWhiteSpace(emailFrom_cred))
            {
                emailDataFunction.sendLoadToDriver(the_loadNumber, emailFrom, "gmail", emailFrom_cred);
            }
            else
            {
                emailDataFunction.sendLoadToDriver(the_loadNumber, emailFrom);
            }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, then the base form
        /// does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
