/*
 * Handles leaving the lookup fields and saving for the dispatcher (staff) and truck sections of
 * this form. Each Leave handler searches the current carrier's rows by what was typed, pushes the
 * match into the controls, then sets the new/existing notice, the save button and an
 * Active/InActive badge. The fields theDispatcher and thisTruck keep the record from the last
 * lookup, and the save handlers check against them to choose UPDATE over INSERT. doTruck works
 * both ways: with no argument it reads and normalizes the truck controls into a Trucks object, and
 * in every case it writes the resulting object back to the controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;
using Setups = ELNEBEX.BusinessLogic.Setups;

namespace ELNEBEX.UI
{
    public partial class frmSetupDepts : Form
    {
        #region Dispatcher Data

        /// <summary>
        /// Shared Leave handler for the dispatcher fields. A full search runs only when focus
        /// leaves txtDispatcherNumber; leaving any other field just re-runs doDispatcher and
        /// recomputes the labels and button state.
        /// </summary>
        void Dispatcher_Leave(object sender, EventArgs e)
        {
            // Local aliases of the controls keep the body parallel with Truck_Leave, which uses
            // the same pattern.
            Label lblDispatcherNewNotice2 = lblDispatcherNewNotice;
            Label lblDispatcherActiveInActive2 = lblDispatcherActiveInActive;
            TextBox txtDispatcherNumber2 = txtDispatcherNumber;
            Button btnDispatcherSaveData2 = btnDispatcherSaveData;
            Panel panelDispatchers2 = panelDispatchers;
            string NewDispatcherText = "New Dispatcher";
            string ExistDispatcherText = "Existing Dispatcher";

            Control snd = (Control)sender;
            Staff staff_ = null;
            string idNumb = txtDispatcherNumber2.Text.ToUpper().Trim();
            string btnText = "Save Dispatcher Data";
            string btnExistText = "Dispatcher Exists Already";

            // The notice label doubles as a mode flag. If it already mentions "staff", every
            // caption below uses Staff wording instead of Dispatcher, so the mode persists across
            // leaves.
            if (lblDispatcherNewNotice2.Text.ToLower().Contains("staff"))
            {
                btnText = "Save Staff Data";
                btnExistText = "Staff Exists Already";
                NewDispatcherText = "New Staff";
                ExistDispatcherText = "Existing Staff";
            }
            doDispatcher(theDispatcher);

            // Compared by Name rather than by reference, so any control sharing that name also
            // triggers the search.
            if (snd.Name == txtDispatcherNumber.Name)
            {
                // The SQL filter is broad: a substring match on number, first name, last name, raw
                // phone or phone with '-', '(', ')' and spaces stripped, all within the carrier
                // _MC. The C# cascade below then picks one row from it.
                var theDispatchers =
                getDataDapper.LoadList<Staff, dynamic>
                ("SELECT * FROM tblStaff WHERE MC_Number = @MC_Number AND (sStaffNumber LIKE CONCAT('%',@sStaffNumber,'%') OR sFirstName LIKE CONCAT('%',@sStaffNumber,'%') OR sLastName LIKE CONCAT('%',@sStaffNumber,'%') OR sPhone LIKE CONCAT('%',@sStaffNumber,'%') OR REPLACE(REPLACE(REPLACE(REPLACE(sPhone,'-',''),'(',''),')',''),' ','') LIKE CONCAT('%',@sStaffNumber,'%'))",
                new { sStaffNumber = idNumb, MC_Number = _MC });
                // Priority order: an exact staff number wins, then a number substring, first name,
                // last name, formatted phone and finally a digits-only phone. Input "SMI" finds no
                // exact or number match, so the first row whose uppercased first name contains SMI
                // is taken before any last name is checked.
                staff_ = theDispatchers?.Where(a => a.sStaffNumber == idNumb).FirstOrDefault() ?? null;
                if (!String.IsNullOrWhiteSpace(idNumb))
                {
                    if (staff_ == null)
                    {
                        staff_ = theDispatchers?.Where(a => a.sStaffNumber.Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                    if (staff_ == null)
                    {
                        // The names are uppercased because idNumb was uppercased on read, so the
                        // name matches ignore case. The number and phone matches are not
                        // uppercased.
                        staff_ = theDispatchers?.Where(a => a.sFirstName.ToUpper().Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                    if (staff_ == null)
                    {
                        staff_ = theDispatchers?.Where(a => a.sLastName.ToUpper().Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                    if (staff_ == null)
                    {
                        staff_ = theDispatchers?.Where(a => a.sPhone.Contains(phoneFormat(idNumb))).FirstOrDefault() ?? null;
                    }
                    if (staff_ == null)
                    {
                        // Strips the same four characters the SQL REPLACE chain removes, so a
                        // stored "(555) 123-4567" can match the input 5551234567.
                        staff_ = theDispatchers?.Where(a => a.sPhone.Contains(phoneFormat(idNumb).Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", ""))).FirstOrDefault() ?? null;
                    }
                }
                // Stores the lookup result, which may be null, in the form field. The
                // existing-record test below and btnDispatcherSaveData_Click depend on this value.
                theDispatcher = staff_;
                doDispatcher(new Staff() { sStaffNumber = idNumb, sStartDate = DateTime.Now.ToString("MM/dd/yyyy") });
            }
            Staff theActualDispatcher = doDispatcher(staff_);
            // Re-read because the doDispatcher calls above may have rewritten the number box.
            idNumb = txtDispatcherNumber2.Text.ToUpper().Trim();
            // The record counts as existing only when the looked-up number equals the box exactly.
            // A row found through a name or phone match has a different number, so it leaves the
            // button enabled as "New".
            if (theDispatcher?.sStaffNumber == idNumb && !String.IsNullOrWhiteSpace(idNumb))
            {
                btnDispatcherSaveData2.Enabled = false;
                btnDispatcherSaveData2.Text = btnExistText;
                lblDispatcherNewNotice2.Text = ExistDispatcherText;
            }
            else
            {
                btnDispatcherSaveData2.Enabled = true;
                btnDispatcherSaveData2.Text = btnText;
                lblDispatcherNewNotice2.Text = NewDispatcherText;
            }
            // A missing or unparseable end date is treated as a week from today, which makes it
            // Active. An end date of today or earlier gives InActive: an end date of yesterday
            // shows an orange InActive badge, and an empty one shows a green Active badge.
            string lblText = ((DateTime.TryParse(theActualDispatcher.sEndDate, out DateTime ectd) ? ectd : DateTime.Today.AddDays(7)) <= DateTime.Today ? "InActive" : "Active");
            lblDispatcherActiveInActive2.Text = lblText;
            lblDispatcherActiveInActive2.BackColor = (lblText == "InActive" ? Color.Orange : Color.LightGreen);
            // Recentres the notice in its panel after its text changed. With a panel width of 400
            // and a label width of 120, Left = 200 - 60 = 140.
            lblDispatcherNewNotice2.Left = panelDispatchers2.Width / 2 - lblDispatcherNewNotice2.Width / 2;
        }

        /// <summary>
        /// Saves the staff row, then creates its login row in tblPwaosrsd. Both require the staff
        /// data and all three login fields to be complete.
        /// </summary>
        private void btnDispatcherSaveData_Click(object sender, EventArgs e)
        {
            // groupBoxPosition() acts as a gate. When it returns false, nothing is read or saved.
            if (!groupBoxPosition())
            {
                return;
            }
            string loginName = txtDispatcher_Username2.Text.Trim();
            string loginPassword = txtDispatcher_Password2.Text.Trim();
            string loginLevel = cmbDispatcher_UserLevel2.Text;
            string isItLocked = (checkBoxUserLocked.Checked ? "Yes" : "No");
            Staff theActualDispatcher = doDispatcher();
            // Collects one newline-prefixed line per missing login value. An empty string means
            // all three were supplied.
            string loginMissing = "";
            if (loginName == "" || loginPassword == "" || loginLevel == "")
            {
                if (loginName == "")
                    loginMissing += "\nLogin UserName";
                if (loginPassword == "")
                    loginMissing += "\nLogin Password";
                if (loginLevel == "")
                    loginMissing += "\nLogin User Level e.g. Dispatch";
            }

            // Blocks the save when this login name already exists for the carrier
            // Helper.carrier.Item1. The name is passed through MySqlHelper.EscapeString before
            // being spliced into the query text.
            if (ELNEBEX.DataAccess.getData.get_dt($"SELECT UserName FROM tblPwaosrsd WHERE MC = '{Helper.carrier.Item1}' AND UserName = '{MySql.Data.MySqlClient.MySqlHelper.EscapeString(loginName)}'").
                Rows.Count > 0)
            {
                loginMissing += "\nUserName already exists, please select a different one";
            }
            // isMissing comes from the Staff object, and an empty string means its required data
            // is present. Both lists must be empty to reach the save.
            if (theActualDispatcher.isMissing == "" && loginMissing == "")
            {
                string Insert_tblStaff = "INSERT INTO tblStaff (StaffID,sFirstName,sLastName,sAddress,sCity,sState,sZip,sPhone,sPhone2,sStaffNumber,sEmailAddress,sAddressSingleLine,sStartDate,sEndDate,sStaffWorkEmail,unik_Field_Added,MC_Number,sStaffPayPercent,sStaffPayPlan,sStaffSalary,sStaffHourlyRate) VALUES(NULL,@sFirstName,@sLastName,@sAddress,@sCity,@sState,@sZip,@sPhone,@sPhone2,@sStaffNumber,@sEmailAddress,@sAddressSingleLine,@sStartDate,@sEndDate,@sStaffWorkEmail,@unik_Field_Added,@MC_Number,@sStaffPayPercent,@sStaffPayPlan,@sStaffSalary,@sStaffHourlyRate)";
                string Update_tblStaff = "UPDATE tblStaff SET sFirstName = @sFirstName,sLastName = @sLastName,sAddress = @sAddress,sCity = @sCity,sState = @sState,sZip = @sZip,sPhone = @sPhone,sPhone2 = @sPhone2,sStaffNumber = @sStaffNumber,sEmailAddress = @sEmailAddress,sAddressSingleLine = @sAddressSingleLine,sStartDate = @sStartDate,sEndDate = @sEndDate,sStaffWorkEmail = @sStaffWorkEmail,unik_Field_Added = @unik_Field_Added,MC_Number = @MC_Number,sStaffPayPercent = @sStaffPayPercent,sStaffPayPlan = @sStaffPayPlan,sStaffSalary = @sStaffSalary,sStaffHourlyRate = @sStaffHourlyRate WHERE StaffID = @StaffID";
                // A StaffID of -1 or lower selects INSERT, with StaffID sent as NULL. Any other
                // value updates that row by StaffID.
                string strSQLForDispatcher = (theActualDispatcher.StaffID > -1 ? Update_tblStaff : Insert_tblStaff);
                // The false variant of dateAsStringOrNull is used before writing to the database,
                // while doTruck uses the true variant when filling controls.
                theActualDispatcher.sStartDate = dateAsStringOrNull(theActualDispatcher.sStartDate, false);
                theActualDispatcher.sEndDate = dateAsStringOrNull(theActualDispatcher.sEndDate, false);
                theActualDispatcher.DateOfBirth = dateAsStringOrNull(theActualDispatcher.DateOfBirth, false);
                DapperAccess.updateDataWithParamsMySQL(strSQLForDispatcher, theActualDispatcher);
                Helper.updateDateFields("Staff");
                int? IP_ID = null;
                string tblPwaosrsd_columns = "IP_ID,UserName,Password,UserLevel,MC,Locked,LockingIP,SetupIP,DateSetup,LoggedIn,unik_User_ID,staffNum";
                // Values are positional and must stay aligned with the 12 names in
                // tblPwaosrsd_columns. LockingIP and LoggedIn are null. DateSetup is the start
                // date reformatted to yyyy-MM-dd, so DateTime.Parse requires a parseable
                // sStartDate. unik_User_ID is MC_Number, an underscore and the login name: MC 55
                // with login jdoe gives 55_jdoe.
                List<object> values = new List<object>() { IP_ID, loginName, loginPassword, loginLevel,
                    theActualDispatcher.MC_Number, isItLocked, null, BusinessLogic.time_settings.time.getUserName(),
                    DateTime.Parse(theActualDispatcher.sStartDate).ToString("yyyy-MM-dd"), null,
                    theActualDispatcher.MC_Number + "_" + loginName, theActualDispatcher.sStaffNumber };
                // IP_ID is the key column passed to insertUpdateSQL, and its value is null here.
                updateData.insertUpdateSQL(tblPwaosrsd_columns, "tblPwaosrsd", "IP_ID", values);
                groupBoxUserLoginSetup.Visible = false;
                txtDispatcher_Username2.Text = "";
                txtDispatcher_Password2.Text = "";
                cmbDispatcher_UserLevel2.Text = "";
                checkBoxUserLocked.Checked = false;
                // After a successful save, refreshes the dispatcher list through
                // Helper.get_dispatchers() and resets the form with an empty Staff.
                Helper.get_dispatchers();
                doDispatcher(new Staff());
                return;
            }
            // Reached when either list has entries. Staff gaps are shown first, then the login
            // gaps.
            MessageBox.Show("Please make sure to complete all of the missing info\n\n" +
                theActualDispatcher.isMissing + "\n" + loginMissing,
                "MISSING REQUIRED DATA");
        }
        #endregion

        #region Trucks Data

        /// <summary>
        /// Reads and writes the truck controls. With null, it builds a new Trucks from the
        /// controls, normalizes it and applies defaults. Either way, the chosen truck is then
        /// copied back into the controls, so the visible form always matches the returned object.
        /// </summary>
        Trucks doTruck(Trucks truck = null)
        {
            Trucks thisTruck;
            if (truck == null)
            {
                thisTruck = new Trucks();
                // A TruckID of -1 marks the truck as new. btnTruckSaveData_Click replaces it when
                // the number matches the looked-up truck.
                thisTruck.TruckID = -1;
                thisTruck.TrVIN = txtTruckVIN.Text.ToUpper().Trim();
                // A trimmed 17-character VIN fills the year through VINyear. Any other non-empty
                // length clears the VIN and the year in both the object and the box, while an
                // empty VIN is left as is.
                if (thisTruck.TrVIN.Length == 17)
                {
                    txtTruckYear.Text = VINyear(thisTruck.TrVIN);
                }
                else if (thisTruck.TrVIN.Length > 0)
                {
                    txtTruckYear.Text = "";
                    txtTruckVIN.Text = "";
                    thisTruck.TrVIN = "";
                }
                thisTruck.TrMake = txtTruckMake.Text.ToUpper().Trim();
                thisTruck.TrModel = txtTruckModel.Text.ToUpper().Trim();
                // The plate has all inner spaces removed, so "ABC 123" becomes "ABC123".
                thisTruck.TrRegistration = txtTruckPlate.Text.Replace(" ", "").ToUpper().Trim();
                thisTruck.TrYear = txtTruckYear.Text.ToUpper().Trim();
                thisTruck.TrNumber = Identifier_Number_Formatted(txtTruckNumber.Text.ToUpper().Trim());
                // The owner comes from SelectedValue only when the combo shows text. A blank combo
                // gives a null OwnerID.
                thisTruck.OwnerID = (!String.IsNullOrWhiteSpace(cmbTruckOwner.Text) ? cmbTruckOwner.SelectedValue?.ToString() : null);
                thisTruck.TrStartDate = dateAsStringOrNull(mtxtTruckStart.Text, true);
                thisTruck.TrEndDate = dateAsStringOrNull(mtxtTruckLast.Text, true);
                thisTruck.TrTireSize = txtTruckTireSize.Text.ToUpper().Trim();
                // The tire count must parse as an integer from 1 to 18. Anything else, such as
                // "22", "0" or "x", becomes "10".
                thisTruck.TrTireCount = (Int32.TryParse(txtTruckTireCount.Text.ToUpper().Trim(), out int tireCount ) && tireCount > 0 && tireCount < 19 ? 
                    txtTruckTireCount.Text.ToUpper().Trim() : "10");
                thisTruck.TrStateReg = txtTruckState.Text.ToUpper().Trim();
                thisTruck.TrMC = _MC;
                // The key joins the carrier and the formatted truck number: MC 55 and truck 101
                // give 55_101.
                thisTruck.TrKey = _MC + "_" + thisTruck.TrNumber;
                if (String.IsNullOrWhiteSpace(thisTruck.TrTireSize))
                {
                    thisTruck.TrTireSize = tireSize;
                }
                if (String.IsNullOrWhiteSpace(thisTruck.TrTireCount))
                {
                    thisTruck.TrTireCount = "10";
                }
                // Slashes are removed before the blank test, so an empty date mask such as "  /
                // /" counts as blank and the start date defaults to today.
                if (String.IsNullOrWhiteSpace(thisTruck.TrStartDate?.Replace("/", "")))
                {
                    thisTruck.TrStartDate = DateTime.Today.ToString("MM/dd/yyyy");
                }
            }
            else
            {
                thisTruck = truck;
            }
            // This write-back shows the normalized values, so a rejected VIN or an out-of-range
            // tire count is corrected on screen.
            txtTruckVIN.Text = thisTruck.TrVIN;
            txtTruckMake.Text = thisTruck.TrMake;
            txtTruckModel.Text = thisTruck.TrModel;
            txtTruckPlate.Text = thisTruck.TrRegistration;
            txtTruckYear.Text = thisTruck.TrYear;
            txtTruckNumber.Text = thisTruck.TrNumber;
            if (thisTruck.OwnerID != null && !String.IsNullOrWhiteSpace(thisTruck.OwnerID))
            {
                // If assigning an OwnerID throws, the owner combo and lblTruckOwner are cleared
                // rather than left showing a stale owner.
                try { cmbTruckOwner.SelectedValue = thisTruck.OwnerID; } catch { cmbTruckOwner.Text = lblTruckOwner.Text = ""; }
            }
            else
            {
                cmbTruckOwner.Text = lblTruckOwner.Text = "";
            }
            mtxtTruckStart.Text = dateAsStringOrNull(thisTruck.TrStartDate, true) ?? "";
            mtxtTruckLast.Text = dateAsStringOrNull(thisTruck.TrEndDate, true) ?? "";
            txtTruckTireSize.Text = thisTruck.TrTireSize;
            txtTruckTireCount.Text = thisTruck.TrTireCount;
            txtTruckState.Text = thisTruck.TrStateReg;
            return thisTruck;
        }

        /// <summary>
        /// Shared Leave handler for the truck fields. Leaving the VIN box first tries a VIN lookup;
        /// leaving the number box runs the number search. Every path ends with the same label and
        /// button update as Dispatcher_Leave, unless the early return fires.
        /// </summary>
        void Truck_Leave(object sender, EventArgs e)
        {
            string txtTruckVINText = txtTruckVIN.Text.Trim().ToUpper();
            // The length test counts only A–Z and 0–9, so a VIN typed with dashes or spaces still
            // qualifies when 17 alphanumerics remain.
            if ((sender as TextBox) == txtTruckVIN && !String.IsNullOrWhiteSpace(txtTruckVINText) && Regex.Replace(txtTruckVINText, "[^A-Z0-9]", "").Length == 17)
            {
                Setups.VehicleInfo vehicle_ = Setups.VehicleInfo.checkForVIN(txtTruckVINText);
                if (vehicle_ != null)
                {
                    // A null make or model means the VIN was not resolved to a vehicle, so the
                    // user is asked to check it and nothing is filled.
                    if (vehicle_.Make == null || vehicle_.Model == null)
                    {
                        MessageBox.Show("We could not associate VIN# " + vehicle_.VIN + " with a Truck. \nPlease check the VIN and try again",
                            "CORRECT TRUCK VIN REQUIRED");
                    }
                    else if (!(vehicle_.VehicleType.ToLower().Contains("truck") || vehicle_.BodyClass.ToLower().Contains("tractor")))
                    {
                        // Rejects vehicles whose type does not contain "truck" and whose body
                        // class does not contain "tractor", and clears the descriptive fields
                        // while keeping the VIN.
                        MessageBox.Show("VIN# " + vehicle_.VIN + " seems to belong to a (" + vehicle_.BodyClass + " " +
                            vehicle_.VehicleType + ") " + vehicle_.Make + " " + vehicle_.Model + ", not a Truck",
                            "TRUCK VIN REQUIRED");
                        txtTruckYear.Text = txtTruckMake.Text = txtTruckModel.Text = txtTruckPlate.Text = txtTruckState.Text = txtTruckNumber.Text = "";
                    }
                    else
                    {
                        DateTime PlateDate = BusinessLogic.formats.format.toDateTime(vehicle_.PlateDate);
                        txtTruckYear.Text = vehicle_.Year;
                        txtTruckMake.Text = vehicle_.Make;
                        txtTruckModel.Text = vehicle_.Model;
                        txtTruckPlate.Text = vehicle_.Plate;
                        txtTruckState.Text = vehicle_.State;
                        // The default truck number is the last five VIN characters: a VIN ending
                        // in 4A12345 gives 12345.
                        txtTruckNumber.Text = vehicle_.VIN.Substring(vehicle_.VIN.Length - 5);

                        // Looks for an existing truck with this VIN for the carrier. The
                        // exact-match filter leaves thisTruck null when none is found.
                        var theTruck_ = DataAccess.getDataDapper.LoadList<Trucks, dynamic>(
                        "SELECT * FROM tblTrucks WHERE TrMC = @TrMC AND TrVIN = @VIN",
                        new { VIN = vehicle_.VIN, TrMC = _MC });

                        thisTruck = theTruck_?.Where(a => a.TrVIN == vehicle_.VIN).FirstOrDefault() ?? null;
                    }
                }
            }
            Label lblTruckNewNotice2 = lblTruckNewNotice;
            Label lblTruckActiveInActive2 = lblTruckActiveInActive;
            TextBox txtTruckNumber2 = txtTruckNumber;
            Button btnTruckSaveData2 = btnTruckSaveData;
            Panel panelTrucks2 = panelTrucks;
            string NewTruckText = "New Truck";
            string ExistTruckText = "Existing Truck";

            Control snd = (Control)sender;
            Trucks truck_ = null;
            string idNumb = txtTruckNumber2.Text.ToUpper().Trim();
            string btnText = "Save Truck Data";
            string btnExistText = "Truck Exists Already";

            // Uses the same label-based mode switch as Dispatcher_Leave.
            if (lblTruckNewNotice2.Text.ToLower().Contains("staff"))
            {
                btnText = "Save Staff Data";
                btnExistText = "Staff Exists Already";
                NewTruckText = "New Staff";
                ExistTruckText = "Existing Staff";
            }
            // With thisTruck null, this reads the current controls into a normalized Trucks.
            // Otherwise it shows the truck found by the VIN lookup.
            doTruck(thisTruck);

            if (snd.Name == txtTruckNumber.Name)
            {
                // A substring match on number, VIN or registration within the carrier. The cascade
                // below chooses a single row.
                var theTrucks =
                getDataDapper.LoadList<Trucks, dynamic>
                ("SELECT * FROM tblTrucks WHERE TrMC = @TrMC AND (TrNumber LIKE CONCAT('%',@TrNumber,'%') OR TrVIN LIKE CONCAT('%',@TrNumber,'%') OR TrRegistration LIKE CONCAT('%',@TrNumber,'%'))",
                new { TrNumber = idNumb, TrMC = _MC });

                truck_ = theTrucks?.Where(a => a.TrNumber == idNumb).FirstOrDefault() ?? null;
                // When no truck has this exact number but a VIN is present, the handler stops
                // here, leaving the VIN-derived fields and the current labels untouched.
                if (truck_ == null && !String.IsNullOrWhiteSpace(txtTruckVINText))
                {
                    return;
                }
                if (truck_ != null)
                {
                    // Only the exact-number match gets its dates normalized. A date before
                    // 2000-01-01 or an unparseable one becomes null, so "0001-01-01" is shown
                    // empty, and valid dates become MM/dd/yyyy.
                    truck_.TrEndDate = (DateTime.TryParse(truck_.TrEndDate ?? "", out DateTime trEnd) && trEnd >= new DateTime(2000, 1, 1) ? trEnd.ToString("MM/dd/yyyy") : null);
                    truck_.TrStartDate = (DateTime.TryParse(truck_.TrStartDate ?? "", out DateTime trStart) && trStart >= new DateTime(2000, 1, 1) ? trStart.ToString("MM/dd/yyyy") : null);
                }
                if (!String.IsNullOrWhiteSpace(idNumb))
                {
                    if (truck_ == null)
                    {
                        // Fallback order: number substring, then VIN substring, then registration
                        // substring.
                        truck_ = theTrucks?.Where(a => a.TrNumber.Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                    if (truck_ == null)
                    {
                        truck_ = theTrucks?.Where(a => a.TrVIN.Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                    if (truck_ == null)
                    {
                        truck_ = theTrucks?.Where(a => a.TrRegistration.Contains(idNumb)).FirstOrDefault() ?? null;
                    }
                }
                thisTruck = truck_;
                // Clears the other fields while keeping the typed number and setting today as the
                // start date. The doTruck(truck_) call below then shows the found truck, or
                // rebuilds a new one from this cleared form when nothing matched.
                doTruck(new Trucks() { TrNumber = idNumb, TrStartDate = DateTime.Now.ToString("MM/dd/yyyy") });

                // The hidden owner ID label is cleared first so a non-match does not keep the
                // previous truck's owner. getOwnerDetails then fills lblTruckOwner from this ID
                // and Helper.master_Owners.
                labelTruckOwnerIDGet.Text = "";
                if (truck_ != null)
                {
                    labelTruckOwnerIDGet.Text = truck_.OwnerID ?? "";
                }
                getOwnerDetails(lblTruckOwner, labelTruckOwnerIDGet.Text, Helper.master_Owners);
            }
            // When the sender was not the number box, truck_ is still null, so this re-reads and
            // normalizes whatever the user has edited.
            Trucks theActualTruck = doTruck(truck_);
            idNumb = txtTruckNumber2.Text.ToUpper().Trim();
            // The truck counts as existing only when the looked-up truck's number equals the box
            // exactly.
            if (thisTruck?.TrNumber == idNumb && !String.IsNullOrWhiteSpace(idNumb))
            {
                btnTruckSaveData2.Enabled = false;
                btnTruckSaveData2.Text = btnExistText;
                lblTruckNewNotice2.Text = ExistTruckText;
            }
            else
            {
                btnTruckSaveData2.Enabled = true;
                btnTruckSaveData2.Text = btnText;
                lblTruckNewNotice2.Text = NewTruckText;
            }
            // Uses the same Active/InActive rule as Dispatcher_Leave: no end date means Active,
            // and an end date of today or earlier means InActive.
            string lblText = ((DateTime.TryParse(theActualTruck.TrEndDate, out DateTime ectd) ? ectd : DateTime.Today.AddDays(7)) <= DateTime.Today ? "InActive" : "Active");
            lblTruckActiveInActive2.Text = lblText;
            lblTruckActiveInActive2.BackColor = (lblText == "InActive" ? Color.Orange : Color.LightGreen);
            lblTruckNewNotice2.Left = panelTrucks2.Width / 2 - lblTruckNewNotice2.Width / 2;
        }

        /// <summary>
        /// Builds a truck from the controls and inserts it, or updates the looked-up truck after
        /// confirmation.
        /// </summary>
        private void btnTruckSaveData_Click(object sender, EventArgs e)
        {
            string Update_tblTrucks = "UPDATE tblTrucks SET TrVIN = @TrVIN,TrMake = @TrMake,TrModel = @TrModel,TrRegistration = @TrRegistration,TrYear = @TrYear,TrNumber = @TrNumber,OwnerID = @OwnerID,TrMC = @TrMC,TrKey = @TrKey,TrStartDate = @TrStartDate,TrEndDate = @TrEndDate,TrTireSize = @TrTireSize,TrTireCount = @TrTireCount,TrStateReg = @TrStateReg WHERE TruckID = @TruckID";
            string Insert_tblTrucks = "INSERT INTO tblTrucks (TruckID,TrVIN,TrMake,TrModel,TrRegistration,TrYear,TrNumber,OwnerID,TrMC,TrKey,TrStartDate,TrEndDate,TrTireSize,TrTireCount,TrStateReg,TrExpDate,TrInsuredThru,TrInsuredLiabilityThru,TrInspectionDate,TrInspectionStateDate,TrServiceIntervals) VALUES(NULL,@TrVIN,@TrMake,@TrModel,@TrRegistration,@TrYear,@TrNumber,@OwnerID,@TrMC,@TrKey,@TrStartDate,@TrEndDate,@TrTireSize,@TrTireCount,@TrStateReg,@TrExpDate,@TrInsuredThru,@TrInsuredLiabilityThru,@TrInspectionDate,@TrInspectionStateDate,@TrServiceIntervals)";
            // The local thisTruck shadows the field. this.thisTruck is the looked-up record, and
            // the local is the form's current content with TruckID -1.
            Trucks thisTruck = doTruck();
            // The stored TruckID is reused only when the form's number still equals the looked-up
            // truck's number. Renaming the number therefore leads to an INSERT.
            if (this.thisTruck != null && this.thisTruck.TrNumber == thisTruck.TrNumber)
            {
                thisTruck.TruckID = this.thisTruck.TruckID;
            }
            if (thisTruck.isMissing == "")
            {
                string strSQLForTruck = (thisTruck.TruckID > -1 ? Update_tblTrucks : Insert_tblTrucks);
                if (strSQLForTruck == Update_tblTrucks)
                {
                    // Updates need an explicit Yes; No, Cancel or closing the dialog aborts
                    // without saving.
                    if (MessageBox.Show("Click 'Yes' to confirm the update of Truck " + thisTruck.TrNumber + " data",
                        "UPDATING TRUCK DATA", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // doTruck does not fill these expiry and inspection dates from the controls, so
                // they are normalized here and given defaults when null.
                thisTruck.TrExpDate = dateAsStringOrNull(thisTruck.TrExpDate, false);
                thisTruck.TrInsuredThru = dateAsStringOrNull(thisTruck.TrInsuredThru, false);
                thisTruck.TrInsuredLiabilityThru = dateAsStringOrNull(thisTruck.TrInsuredLiabilityThru, false);
                thisTruck.TrStartDate = dateAsStringOrNull(thisTruck.TrStartDate, false);
                thisTruck.TrEndDate = dateAsStringOrNull(thisTruck.TrEndDate, false);
                thisTruck.TrInspectionDate = dateAsStringOrNull(thisTruck.TrInspectionDate, false);
                thisTruck.TrInspectionStateDate = dateAsStringOrNull(thisTruck.TrInspectionStateDate, false);
                // Expiry and both insurance dates default to today, and the inspection dates to
                // one year ago, in yyyy-MM-dd form. Update_tblTrucks does not set these columns or
                // TrServiceIntervals, so the defaults reach the database only through the INSERT.
                if (thisTruck.TrExpDate == null)
                {
                    thisTruck.TrExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                }
                if (thisTruck.TrInsuredThru == null)
                {
                    thisTruck.TrInsuredThru = DateTime.Today.ToString("yyyy-MM-dd");
                }
                if (thisTruck.TrInspectionDate == null)
                {
                    thisTruck.TrInspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                }
                if (thisTruck.TrInspectionStateDate == null)
                {
                    thisTruck.TrInspectionStateDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                }
                if (thisTruck.TrInsuredLiabilityThru == null)
                {
                    thisTruck.TrInsuredLiabilityThru = DateTime.Today.ToString("yyyy-MM-dd");
                }
                // A blank service interval defaults to "12000".
                if (String.IsNullOrWhiteSpace(thisTruck.TrServiceIntervals))
                {
                    thisTruck.TrServiceIntervals = "12000";
                }
                // After the write, the date fields are updated through Helper and the truck list
                // is reloaded, then doTruck(new Trucks()) blanks the controls for the next entry.
                DapperAccess.updateDataWithParamsMySQL(strSQLForTruck, thisTruck);
                Helper.updateDateFields("Trucks");
                Helper.get_trucks();
                doTruck(new Trucks());
                return;
            }
            // Lists the gaps reported by the truck's isMissing, and nothing is written.
            MessageBox.Show("Please make sure to complete all of the missing info\n\n" +
                thisTruck.isMissing,
                "MISSING REQUIRED DATA");
        }
        #endregion
    }
}
