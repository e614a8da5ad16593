/*
 * Runs the trailer and owner panels of the setup form. For each panel, one builder method either
 * reads the input controls into a new record or takes a record it is given, and in both cases
 * writes that record back into the controls. The Leave handlers call these builders and search
 * tblTrailers or tblOwners by the typed number; for trailers they also look up a 17-character VIN
 * through checkForVIN. The handlers then set the save button, the new/existing notice and the
 * active/inactive badge, and the form fields thisTrailer and thisOwner carry the last matched
 * record from one call to the next. The save handler and the static bulk insert write rows to
 * tblTrailers with default dates, then reload the list through get_trailers.
 */
using AuthorizeNet.Api.Contracts.V1;
using Dapper;
using ELNEBEX.BusinessLogic.Setups;
using ELNEBEX.DataAccess;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ELNEBEX.DataAccess.DapperAccess;
using static ELNEBEX.DataAccess.getDataDapper;
using static ELNEBEX.Helper;
using static ELNEBEX.BusinessLogic.Setups.VehicleInfo;

namespace ELNEBEX.UI
{
    public partial class frmSetupDepts : Form
    {
        #region Trailers
        /// <summary>
        /// With no argument, reads every trailer input, cleans and defaults the values, and sets
        /// TrailerID to -1; with an argument, uses that record unchanged. Either way it then writes
        /// the record back into the inputs, so the returned object is what the panel shows. Passing
        /// new Trailers() clears the panel.
        /// </summary>
        private Trailers doTrailer(Trailers trailer = null)
        {
            var TrailerUpload = new Trailers();
            if (trailer == null)
            {
                TrailerUpload.TrailerID = -1;

                #region Pull Details from Inputs
                TrailerUpload.TrailVIN = txtTrailerVIN.Text.ToUpper().Trim();
                // A 17-character VIN fills the year from VINyear. Any other non-empty length
                // blanks the VIN input, the year input and the record's VIN, so a partial VIN is
                // not kept in the record.
                if (TrailerUpload.TrailVIN.Length == 17) { txtTrailerYear.Text = VINyear(TrailerUpload.TrailVIN); }
                else { if (TrailerUpload.TrailVIN.Length > 0) { txtTrailerYear.Text = ""; txtTrailerVIN.Text = ""; TrailerUpload.TrailVIN = ""; } }
                TrailerUpload.TrailRegNumber = txtTrailerPlate.Text.ToUpper().Trim();
                TrailerUpload.TrailNumber = Identifier_Number_Formatted(txtTrailerNumber.Text.ToUpper().Trim());
                // OwnerID is null when the combo text is blank, even if a SelectedValue is still
                // set; otherwise it is the selected value as a string, or null if nothing is
                // selected.
                TrailerUpload.OwnerID = string.IsNullOrWhiteSpace(cmbTrailerOwner.Text) ? null : cmbTrailerOwner.SelectedValue?.ToString() ?? null;
                TrailerUpload.TrailModel = txtTrailerModel.Text.ToUpper().Trim();
                TrailerUpload.TrailMake = txtTrailerMake.Text.ToUpper().Trim();
                TrailerUpload.TrailYear = txtTrailerYear.Text.ToUpper().Trim();
                TrailerUpload.TrailMC = _MC;
                // The key joins the carrier _MC and the number as formatted above; for example, MC
                // "123456" and number "T101" give "123456_T101".
                TrailerUpload.TrailKey = _MC + "_" + TrailerUpload.TrailNumber;
                TrailerUpload.TrailType = cmbTrailerType.Text.ToUpper().Trim();
                TrailerUpload.TrailStartDate = dateAsStringOrNull(mtxtTrailerStart.Text, true);
                TrailerUpload.TrailEndDate = dateAsStringOrNull(mtxtTrailerLast.Text, true);
                TrailerUpload.TrailTireSize = txtTrailerTireSize.Text.ToUpper().Trim();
                // The typed count is kept only if it parses to a whole number from 1 to 18; for
                // example, "12" stays "12", while "22", "0" or "abc" become "8".
                TrailerUpload.TrailTireCount = (int.TryParse(txtTrailerTireCount.Text.ToUpper().Trim(), out int tirecount) && tirecount > 0 && tirecount < 19) ? txtTrailerTireCount.Text.ToUpper().Trim() : "8";
                TrailerUpload.TrailStateReg = txtTrailerState.Text.ToUpper().Trim();
                // A blank tire size falls back to the form's tireSize value.
                if (string.IsNullOrWhiteSpace(TrailerUpload.TrailTireSize)) { TrailerUpload.TrailTireSize = tireSize; }
                if (string.IsNullOrWhiteSpace(TrailerUpload.TrailTireCount)) { TrailerUpload.TrailTireCount = "8"; }
                if (string.IsNullOrWhiteSpace(TrailerUpload.TrailType)) { TrailerUpload.TrailType = "DRY VAN"; }
                // Slashes are stripped before the blank test, so a masked box that holds only
                // separators counts as empty and gets today's date in MM/dd/yyyy.
                if (string.IsNullOrWhiteSpace(TrailerUpload.TrailStartDate?.Replace("/", ""))) { TrailerUpload.TrailStartDate = DateTime.Today.ToString("MM/dd/yyyy"); }
                #endregion
            }
            else { TrailerUpload = trailer; }



            #region Fill-in Details
            // Writing back means a record passed in from a search, or an empty record, replaces
            // whatever the user had typed in every input below.
            txtTrailerVIN.Text = TrailerUpload.TrailVIN;
            txtTrailerPlate.Text = TrailerUpload.TrailRegNumber;
            txtTrailerNumber.Text = TrailerUpload.TrailNumber;
            if (TrailerUpload.OwnerID != null && !string.IsNullOrWhiteSpace(TrailerUpload.OwnerID))
            {
                // Setting SelectedValue is wrapped in a try; if it throws, both the combo text and
                // the owner label are cleared. A blank OwnerID clears them as well.
                try { cmbTrailerOwner.SelectedValue = TrailerUpload.OwnerID; }
                catch { cmbTrailerOwner.Text = "";lblTrailerOwner.Text= "";  }
            }
            else { cmbTrailerOwner.Text = ""; lblTrailerOwner.Text = ""; }
            txtTrailerModel.Text = TrailerUpload.TrailModel;
            txtTrailerMake.Text = TrailerUpload.TrailMake;
            txtTrailerYear.Text = TrailerUpload.TrailYear;
            cmbTrailerType.Text = TrailerUpload.TrailType;
            // Dates go through dateAsStringOrNull again for display, and ?? "" leaves the masked
            // box empty when the result is null.
            mtxtTrailerStart.Text = dateAsStringOrNull(TrailerUpload.TrailStartDate, true) ?? "";
            mtxtTrailerLast.Text = dateAsStringOrNull(TrailerUpload.TrailEndDate, true) ?? "";
            txtTrailerTireSize.Text = TrailerUpload.TrailTireSize;
            txtTrailerTireCount.Text = TrailerUpload.TrailTireCount;
            txtTrailerState.Text = TrailerUpload.TrailStateReg;
            #endregion


            return TrailerUpload;
        }
        /// <summary>
        /// Shared Leave handler for the trailer inputs. Leaving the VIN box with a valid VIN
        /// decodes it and loads any saved row for that VIN into thisTrailer. Leaving the number box
        /// searches by number, VIN or plate. The handler then redraws the panel and sets the
        /// button, the notice and the badge.
        /// </summary>
        private void Trailer_Leave(object sender, EventArgs e)
        {
            #region VarsFor Trailer VIN
            string vin = txtTrailerVIN.Text.Trim().ToUpper();
            // The lookup runs only when the VIN has exactly 17 letters or digits once other
            // characters are removed; a VIN typed in lower case counts as upper case.
            bool doVinLookup = !string.IsNullOrWhiteSpace(vin) && Regex.Replace(vin, "[^A-Z0-9]", "").Length == 17;
            #endregion

            #region Process VIN Look up
            // The VIN lookup runs only when the control being left is the VIN box itself.
            if (sender is TextBox tb && tb == txtTrailerVIN && doVinLookup)
            {
                // When checkForVIN returns null, the inputs are left as typed.
                VehicleInfo vehicle = checkForVIN(vin, "");
                if (vehicle != null)
                {
                    // VehicleType must contain "trailer" in any letter case. Otherwise the user is
                    // warned and the descriptive inputs are blanked; the VIN input itself is kept.
                    if (!vehicle.VehicleType.ToLower().Contains("trailer"))
                    {
                        MessageBox.Show($"VIN# {vehicle.VIN} seems to belong to a ({vehicle.BodyClass} {vehicle.VehicleType}) {vehicle.Make} {vehicle.Model}, not a Trailer", "TRAILER VIN REQUIRED");
                        txtTrailerYear.Text = txtTrailerMake.Text = txtTrailerModel.Text = cmbTrailerType.Text = txtTrailerPlate.Text = txtTrailerState.Text = txtTrailerNumber.Text = "";
                    }
                    else
                    {
                        var trailerPlateExpiration = vehicle.PlateDate;
                        txtTrailerYear.Text = vehicle.Year;
                        txtTrailerMake.Text = vehicle.Make;
                        txtTrailerModel.Text = vehicle.Model;
                        txtTrailerPlate.Text = vehicle.Plate;
                        txtTrailerState.Text = vehicle.State;
                        cmbTrailerType.Text = vehicle.TrailerBodyType;
                        // The number defaults to the VIN's last five characters; for example, a
                        // VIN ending in "A12345" gives "12345".
                        txtTrailerNumber.Text = vehicle.VIN.Substring(vehicle.VIN.Length - 5);
                        // Loads this carrier's saved row for the VIN into thisTrailer. If there is
                        // no such row it stays null, so the check further down reports a new
                        // trailer.
                        thisTrailer = getDataDapper.LoadList<Trailers, object>("SELECT * FROM tblTrailers WHERE TrailMC = @TrailMC AND TrailVIN = @VIN",
                        new { VIN = vehicle.VIN, TrailMC = _MC })?.Where(a => a.TrailVIN == vehicle.VIN).FirstOrDefault();
                    }
                }
            }
            #endregion


            var NewTrailer_Notice_Label = lblTrailerNewNotice;
            var ActiveInActive_Label = lblTrailerActiveInActive;
            var TrailerNumber_Input = txtTrailerNumber;
            var SaveData_Button = btnTrailerSaveData;
            var TrailerDetails_Panel = panelTrailers;
            var NewStaff_Status = $"New Trailer";
            var ExistStaff_Status = $"Existing Trailer";
            var _source = sender as Control;
            Trailers foundTrailer = null;
            var idNumb = TrailerNumber_Input.Text.ToUpper().Trim();
            var SaveButtonText = "Save Trailer Data";
            var ExistingText = "Trailer Exists Already";
            // When the notice label currently mentions "staff", the button and notice texts switch
            // to staff wording.
            if (NewTrailer_Notice_Label.Text.ToLower().Contains("staff"))
            {
                SaveButtonText = "Save Staff Data";
                ExistingText = "Staff Exists Already";
                NewStaff_Status = "New Staff";
                ExistStaff_Status = "Existing Staff";
            }


            // Redraws the inputs from thisTrailer; when that is null, doTrailer reads and
            // normalizes the current inputs in place.
            doTrailer(thisTrailer);

            // The database search by number runs only when the number box is the control being
            // left.
            if (_source.Name == TrailerNumber_Input.Name)
            {
                // A wide LIKE search within the carrier over number, VIN and plate; from its
                // results, only an exact number match is picked.
                var foundTrailers = getDataDapper.LoadList<Trailers, object>("SELECT * FROM tblTrailers WHERE TrailMC = @TrailMC AND (TrailNumber LIKE CONCAT('%',@TrailNumber,'%') OR TrailVIN LIKE CONCAT('%',@TrailNumber,'%') OR TrailRegNumber LIKE CONCAT('%',@TrailNumber,'%'))",
                    new { TrailNumber = idNumb, TrailMC = _MC });
                foundTrailer = foundTrailers?.Where(a => a.TrailNumber == idNumb).FirstOrDefault();
                // With no exact match and a VIN present, the handler returns here. The button,
                // notice and badge then keep the state they already had.
                if (foundTrailer == null && !string.IsNullOrWhiteSpace(vin)) { return; }
                if (foundTrailer != null)
                {
                    // End and start dates that can't be parsed fall to DateTime's default (year
                    // 1). These, and any date before the year 2000, become null; the rest are
                    // re-written as MM/dd/yyyy.
                    foundTrailer.TrailEndDate = (DateTime.TryParse(foundTrailer.TrailEndDate, out DateTime expdate) ? expdate : new DateTime()) < new DateTime(2000, 1, 1) ? null : expdate.ToString("MM/dd/yyyy");
                    foundTrailer.TrailStartDate = (DateTime.TryParse(foundTrailer.TrailStartDate, out DateTime startdate) ? startdate : new DateTime()) < new DateTime(2000, 1, 1) ? null : startdate.ToString("MM/dd/yyyy");

                    if (!string.IsNullOrWhiteSpace(idNumb))
                    {
                        if (foundTrailer == null) { foundTrailer = foundTrailers?.Where(a => a.TrailNumber.Contains(idNumb))?.FirstOrDefault(); }
                        if (foundTrailer == null) { foundTrailer = foundTrailers?.Where(a => a.TrailVIN.Contains(idNumb))?.FirstOrDefault(); }
                        if (foundTrailer == null) { foundTrailer = foundTrailers?.Where(a => a.TrailRegNumber.Contains(idNumb))?.FirstOrDefault(); }
                    }
                }
                // thisTrailer becomes the match or null. The panel is then reset to just the typed
                // number and today's start date, so fields from an earlier trailer don't linger.
                thisTrailer = foundTrailer;
                doTrailer(new Trailers() { TrailNumber = idNumb, TrailStartDate = DateTime.Now.ToString("MM/dd/yyyy") });

                // The hidden label holds the match's OwnerID, or "" if there is none.
                // getOwnerDetails fills lblTrailerOwner from master_Owners using that id.
                labelTrailerOwnerIDGet.Text = $"{foundTrailer?.OwnerID ?? ""}";
                getOwnerDetails(lblTrailerOwner, labelTrailerOwnerIDGet.Text, master_Owners, null);
            }
            var trailer = doTrailer(foundTrailer);
            // The number is read again after the redraw, so it now shows the matched trailer's own
            // number. A search by VIN or plate text therefore compares the match's number against
            // itself and is reported as existing.
            idNumb = TrailerNumber_Input.Text.ToUpper().Trim();
            if (thisTrailer?.TrailNumber == idNumb && !string.IsNullOrWhiteSpace(idNumb))
            {
                // A known trailer disables saving and shows the existing text; otherwise saving is
                // enabled and the notice reads new.
                SaveData_Button.Enabled = false;
                SaveData_Button.Text = $"{ExistingText}";
                NewTrailer_Notice_Label.Text = $"{ExistStaff_Status}";
            }
            else
            {
                SaveData_Button.Enabled = true;
                SaveData_Button.Text = $"{SaveButtonText}";
                NewTrailer_Notice_Label.Text = $"{NewStaff_Status}";
            }

            // An end date that is missing or can't be parsed counts as a week ahead, so it shows
            // Active. An end date of today or earlier shows InActive in orange.
            var expDate = DateTime.TryParse(trailer.TrailEndDate, out DateTime expirydate) ? expirydate : (DateTime.Today).AddDays(7);
            var activeText = expDate <= DateTime.Today ? "InActive" : "Active";
            ActiveInActive_Label.Text = $"{activeText}";
            ActiveInActive_Label.BackColor = activeText == "InActive" ? Color.Orange : Color.LightGreen;

            // Centres the notice in the panel; for example, a 400-wide panel and a 120-wide label
            // give Left = 200 - 60 = 140.
            NewTrailer_Notice_Label.Left = (TrailerDetails_Panel.Width / 2) - (NewTrailer_Notice_Label.Width / 2);
            getOwnerDetails(lblTrailerOwner, labelTrailerOwnerIDGet.Text, master_Owners, null);
        }
        /// <summary>
        /// Saves the panel's trailer. doTrailer() with no argument sets TrailerID to -1, so the
        /// INSERT below is the query chosen here. Its NULL TrailerID leaves the id to the database.
        /// </summary>
        private void btnTrailerSaveData_Click(object sender, EventArgs e)
        {

            var _query = "UPDATE tblTrailers SET TrailerID = @TrailerID,TrailVIN = @TrailVIN,TrailRegNumber = @TrailRegNumber,TrailNumber = @TrailNumber,OwnerID = @OwnerID,TrailModel = @TrailModel,TrailMake = @TrailMake,TrailYear = @TrailYear,TrailMC = @TrailMC,TrailKey = @TrailKey,TrailType = @TrailType,TrailStartDate = @TrailStartDate,TrailEndDate = @TrailEndDate,TrailTireSize = @TrailTireSize,TrailTireCount = @TrailTireCount,TrailStateReg = @TrailStateReg " +
                "WHERE TrailerID = @TrailerID";
            var _newquery = "INSERT INTO tblTrailers (TrailerID,TrailVIN,TrailRegNumber,TrailNumber,OwnerID,TrailModel,TrailMake,TrailYear,TrailMC,TrailKey,TrailType,TrailStartDate,TrailEndDate,TrailTireSize,TrailTireCount,TrailStateReg,TrailRegExpDate,TrailInsuredThru,TrailInspectionDate,TrailInspectionStateDate,TrailInsuredLiabilityThru,TrailServiceIntervals) VALUES" +
                "(NULL,@TrailVIN,@TrailRegNumber,@TrailNumber,@OwnerID,@TrailModel,@TrailMake,@TrailYear,@TrailMC,@TrailKey,@TrailType,@TrailStartDate,@TrailEndDate,@TrailTireSize,@TrailTireCount,@TrailStateReg,@TrailRegExpDate,@TrailInsuredThru,@TrailInspectionDate,@TrailInspectionStateDate,@TrailInsuredLiabilityThru,@TrailServiceIntervals)";
            var _trailer = doTrailer();
            // An empty isMissing means every required field is present; otherwise its text is
            // listed in the warning.
            if (_trailer.isMissing == "")
            {
                var _sendQuery = _trailer.TrailerID > -1 ? _query : _newquery;
                // Dates are converted with the false mode of dateAsStringOrNull before writing,
                // unlike the true mode used for display. Any that come back null get the
                // yyyy-MM-dd defaults below.
                _trailer.TrailRegExpDate = dateAsStringOrNull(_trailer.TrailRegExpDate, false);
                _trailer.TrailInsuredThru = dateAsStringOrNull(_trailer.TrailInsuredThru, false);
                _trailer.TrailInsuredLiabilityThru = dateAsStringOrNull(_trailer.TrailInsuredLiabilityThru, false);
                _trailer.TrailStartDate = dateAsStringOrNull(_trailer.TrailStartDate, false);
                _trailer.TrailEndDate = dateAsStringOrNull(_trailer.TrailEndDate, false);
                _trailer.TrailInspectionDate = dateAsStringOrNull(_trailer.TrailInspectionDate, false);
                _trailer.TrailInspectionStateDate = dateAsStringOrNull(_trailer.TrailInspectionStateDate, false);

                // Registration and insurance dates default to today, and both inspection dates to
                // one year before today. A blank service interval becomes "12000".
                if (_trailer.TrailRegExpDate == null) { _trailer.TrailRegExpDate = DateTime.Today.ToString("yyyy-MM-dd"); }
                if (_trailer.TrailInsuredThru == null) { _trailer.TrailInsuredThru = DateTime.Today.ToString("yyyy-MM-dd"); }
                if (_trailer.TrailInspectionDate == null) { _trailer.TrailInspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd"); }
                if (_trailer.TrailInspectionStateDate == null) { _trailer.TrailInspectionStateDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd"); }
                if (_trailer.TrailInsuredLiabilityThru == null) { _trailer.TrailInsuredLiabilityThru = DateTime.Today.ToString("yyyy-MM-dd"); }
                if (string.IsNullOrWhiteSpace(_trailer.TrailServiceIntervals)) { _trailer.TrailServiceIntervals = "12000"; }

                // After the write, the date fields for "Trailers" are refreshed, the trailer list
                // is reloaded, and the panel is cleared by drawing an empty record.
                updateDataWithParamsMySQL(_sendQuery, _trailer, "");
                Helper.updateDateFields("Trailers");
                get_trailers();
                doTrailer(new Trailers());
            }
            else { MessageBox.Show("Please make sure to complete all of the missing info\n\n" + _trailer.isMissing, "MISSING REQUIRED DATA"); }
        }
        /// <summary>
        /// Builds one insert record per VehicleInfo with fixed defaults and passes the whole list
        /// in a single updateDataWithParamsMySQL call. It then refreshes the dates and the list and
        /// returns "Done". The method has no await, so it completes before returning its task.
        /// </summary>
        public static async Task<string> InsertTrailers(List<VehicleInfo> TrailerVehicles)
        {
            var _newquery = "INSERT INTO tblTrailers (TrailerID,TrailVIN,TrailRegNumber,TrailNumber,OwnerID,TrailModel,TrailMake,TrailYear,TrailMC,TrailKey,TrailType,TrailStartDate,TrailEndDate,TrailTireSize,TrailTireCount,TrailStateReg,TrailRegExpDate,TrailInsuredThru,TrailInspectionDate,TrailInspectionStateDate,TrailInsuredLiabilityThru,TrailServiceIntervals) VALUES" +
                "(NULL,@TrailVIN,@TrailRegNumber,@TrailNumber,@OwnerID,@TrailModel,@TrailMake,@TrailYear,@TrailMC,@TrailKey,@TrailType,@TrailStartDate,@TrailEndDate,@TrailTireSize,@TrailTireCount,@TrailStateReg,@TrailRegExpDate,@TrailInsuredThru,@TrailInspectionDate,@TrailInspectionStateDate,@TrailInsuredLiabilityThru,@TrailServiceIntervals)";
            // Being static, the method can't use the form's _MC, so the carrier comes from
            // Helper.carrier.Item1.
            var _MC = Helper.carrier.Item1;
            var _trailers = new List<Trailers>();

            foreach (var trailerVehicle in TrailerVehicles)
            {
                var _trailer = new Trailers();
                #region Pull Details from Inputs
                _trailer.TrailVIN = trailerVehicle.VIN;
                // Plate, VehicleNumber, Model, Make, Year, TrailerBodyType and State are
                // upper-cased directly, so each must be non-null. The VIN is copied as given.
                _trailer.TrailRegNumber = trailerVehicle.Plate.ToUpper().Trim();
                _trailer.TrailNumber = trailerVehicle.VehicleNumber.ToUpper().Trim();
                _trailer.OwnerID = null;
                _trailer.TrailModel = trailerVehicle.Model.ToUpper().Trim();
                _trailer.TrailMake = trailerVehicle.Make.ToUpper().Trim();
                _trailer.TrailYear = trailerVehicle.Year.ToUpper().Trim();
                _trailer.TrailMC = _MC;
                _trailer.TrailKey = _MC + "_" + _trailer.TrailNumber;
                _trailer.TrailType = trailerVehicle.TrailerBodyType.ToUpper().Trim();
                _trailer.TrailStateReg = trailerVehicle.State.ToUpper().Trim();
                // Imported trailers get no owner, a fixed tire size and count of 8, and the same
                // date defaults as the save handler. Unlike the save handler, these values don't
                // pass through dateAsStringOrNull.
                _trailer.TrailTireSize = "295/75-R22.5";
                _trailer.TrailTireCount = "8";
                _trailer.TrailStartDate = DateTime.Today.ToString("MM/dd/yyyy");

                _trailer.TrailRegExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                _trailer.TrailInsuredThru = DateTime.Today.ToString("yyyy-MM-dd");
                _trailer.TrailInspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                _trailer.TrailInspectionStateDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                _trailer.TrailInsuredLiabilityThru = DateTime.Today.ToString("yyyy-MM-dd");
                _trailer.TrailServiceIntervals = "12000";
                #endregion

                _trailers.Add(_trailer);
            }
            updateDataWithParamsMySQL(_newquery, _trailers, "");
            updateDateFields("Trailers");
            get_trailers();
            return "Done";
        }
        #endregion Trailer

        #region Owner

        /// <summary>
        /// Owner counterpart of doTrailer. With no argument it reads the inputs with OwnerID -1;
        /// with a record it uses that record. In both cases it writes the values back, including
        /// the full-name label and the two-line address label.
        /// </summary>
        private Owners doOwner(Owners _owner = null)
        {
            Owners ownerToUpload = new Owners();
            if (_owner == null)
            {
                ownerToUpload.OwnerID = -1;
                #region Pull Details from Inputs
                ownerToUpload.sFirstName = txtOwnerFirstName.Text.ToUpper().Trim();
                ownerToUpload.sLastName = txtOwnerLastName.Text.ToUpper().Trim();
                ownerToUpload.sAddress = txtOwnerAddress.Text.ToUpper().Trim();
                ownerToUpload.sCity = txtOwnerCity.Text.ToUpper().Trim();
                ownerToUpload.sState = txtOwnerState.Text.ToUpper().Trim();
                ownerToUpload.sZip = txtOwnerZip.Text.ToUpper().Trim();
                // Both phones are stored in phoneFormat's form. Owner_Leave also matches stripped
                // digits, so a search can find them either way.
                ownerToUpload.sPhone = phoneFormat(txtOwnerCellPhone1.Text.ToUpper().Trim());
                ownerToUpload.sPhone2 = phoneFormat(txtOwnerCellPhone2.Text.ToUpper().Trim());
                ownerToUpload.sStaffNumber = Identifier_Number_Formatted(txtOwnerNumber.Text.ToUpper().Trim());
                ownerToUpload.sEmailAddress = txtOwnerEmail1.Text.ToUpper().Trim();
                // The single-line address joins the parts as "address, city, state zip".
                ownerToUpload.sAddressSingleLine = $"{ownerToUpload.sAddress}, {ownerToUpload.sCity}, {ownerToUpload.sState} {ownerToUpload.sZip}";
                ownerToUpload.sStartDate = dateAsStringOrNull(mtxtOwnerStart.Text.ToUpper().Trim(), true);
                ownerToUpload.sEndDate = dateAsStringOrNull(mtxtOwnerLast.Text.ToUpper().Trim(), true);
                ownerToUpload.sStaffWorkEmail = txtOwnerEmail2.Text.ToUpper().Trim();
                // The unique field joins the carrier and the formatted staff number with "_", as
                // TrailKey does for trailers.
                ownerToUpload.unik_Field_Added = _MC + "_" + ownerToUpload.sStaffNumber;
                ownerToUpload.MC_Number = _MC;
                // Only a null start date is replaced by today's date.
                if (ownerToUpload.sStartDate == null) { ownerToUpload.sStartDate = DateTime.Today.ToString("MM/dd/yyyy"); }

                #endregion
            }
            else { ownerToUpload = _owner; }



            #region Fill Details
            txtOwnerFirstName.Text = ownerToUpload.sFirstName;
            txtOwnerLastName.Text = ownerToUpload.sLastName;
            txtOwnerAddress.Text = ownerToUpload.sAddress;
            txtOwnerCity.Text = ownerToUpload.sCity;
            txtOwnerState.Text = ownerToUpload.sState;
            txtOwnerZip.Text = ownerToUpload.sZip;
            txtOwnerCellPhone1.Text = ownerToUpload.sPhone;
            txtOwnerCellPhone2.Text = ownerToUpload.sPhone2;
            txtOwnerNumber.Text = ownerToUpload.sStaffNumber;
            txtOwnerEmail1.Text = ownerToUpload.sEmailAddress;
            mtxtOwnerStart.Text = dateAsStringOrNull(ownerToUpload.sStartDate, true) ?? "";
            mtxtOwnerLast.Text = dateAsStringOrNull(ownerToUpload.sEndDate, true) ?? "";
            txtOwnerEmail2.Text = ownerToUpload.sStaffWorkEmail;
            lblOwnerFullAddress.Text = $"{ownerToUpload.sAddress}\n{ownerToUpload.sCity}, {ownerToUpload.sState} {ownerToUpload.sZip}";
            lblOwnerFullName.Text = $"{ownerToUpload.sFirstName} {ownerToUpload.sLastName}";
            #endregion


            return ownerToUpload;
        }
        /// <summary>
        /// Owner counterpart of Trailer_Leave, without a VIN step. Leaving the number box searches
        /// the carrier's owners by number, name or phone, then redraws the panel and sets the
        /// button, notice and badge.
        /// </summary>
        private void Owner_Leave(object sender, EventArgs e)
        {
            var NewOwner_Notice_Label = lblOwnerNewNotice;
            var ActiveInActive_Label = lblOwnerActiveInActive;
            var OwnerNumber_Input = txtOwnerNumber;
            var SaveData_Button = btnOwnerSaveData;
            var OwnerDetails_Panel = panelOwners;
            var NewStaff_Status = $"New Owner";
            var ExistStaff_Status = $"Existing Owner";
            var _source = sender as Control;
            Owners foundOwner = null;
            var idNumb = OwnerNumber_Input.Text.ToUpper().Trim();
            var SaveButtonText = "Save Owner Data";
            var ExistingText = "Owner Exists Already";
            if (NewOwner_Notice_Label.Text.ToLower().Contains("staff"))
            {
                SaveButtonText = "Save Staff Data";
                ExistingText = "Staff Exists Already";
                NewStaff_Status = "New Staff";
                ExistStaff_Status = "Existing Staff";
            }


            doOwner(thisOwner);

            if (_source.Name == OwnerNumber_Input.Name)
            {
                // The phone is matched both as stored and with "-", "(", ")" and spaces removed in
                // SQL, so typing digits only still finds a formatted number.
                var foundData = getDataDapper.LoadList<Owners, object>("SELECT * FROM tblOwners WHERE MC_Number = @MC_Number AND (sStaffNumber LIKE CONCAT('%',@sStaffNumber,'%') OR sFirstName LIKE CONCAT('%',@sStaffNumber,'%') OR sLastName LIKE CONCAT('%',@sStaffNumber,'%') OR sPhone LIKE CONCAT('%',@sStaffNumber,'%') OR REPLACE(REPLACE(REPLACE(REPLACE(sPhone,'-',''),'(',''),')',''),' ','') LIKE CONCAT('%',@sStaffNumber,'%'))",
                    new { sStaffNumber = idNumb, MC_Number = _MC });
                // An exact staff-number match wins. The fallbacks then try, in order: number
                // contains, first name, last name, formatted phone, then that phone stripped to
                // digits.
                foundOwner = foundData?.Where(a => a.sStaffNumber == idNumb).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(idNumb))
                {
                    if (foundOwner == null) { foundOwner = foundData?.Where(a => a.sStaffNumber.Contains(idNumb))?.FirstOrDefault(); }
                    // Names are upper-cased before comparing because idNumb was upper-cased when
                    // read.
                    if (foundOwner == null) { foundOwner = foundData?.Where(a => a.sFirstName.ToUpper().Contains(idNumb))?.FirstOrDefault(); }
                    if (foundOwner == null) { foundOwner = foundData?.Where(a => a.sLastName.ToUpper().Contains(idNumb))?.FirstOrDefault(); }
                    // The typed text goes through phoneFormat to match the stored form; the next
                    // line strips that form to digits.
                    if (foundOwner == null) { foundOwner = foundData?.Where(a => a.sPhone.Contains(phoneFormat(idNumb)))?.FirstOrDefault(); }
                    if (foundOwner == null) { foundOwner = foundData?.Where(a => a.sPhone.Contains(phoneFormat(idNumb).Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", "")))?.FirstOrDefault(); }
                }
                thisOwner = foundOwner;
                // As for trailers, the panel is reset to the typed number and today's start date
                // before the match is drawn.
                doOwner(new Owners() { sStaffNumber = idNumb, sStartDate = DateTime.Now.ToString("MM/dd/yyyy") });

            }
            var owner = doOwner(foundOwner);

            // Re-reading the number after the redraw means a match found by name or phone now
            // shows its own staff number and is reported as existing. For example, typing a last
            // name loads that owner and disables saving.
            idNumb = OwnerNumber_Input.Text.ToUpper().Trim();
            if (thisOwner?.sStaffNumber == idNumb && !string.IsNullOrWhiteSpace(idNumb))
            {
                SaveData_Button.Enabled = false;
                SaveData_Button.Text = $"{ExistingText}";
                NewOwner_Notice_Label.Text = $"{ExistStaff_Status}";
            }
            else
            {
                SaveData_Button.Enabled = true;
                SaveData_Button.Text = $"{SaveButtonText}";
                NewOwner_Notice_Label.Text = $"{NewStaff_Status}";
            }

            // Same badge rule as for trailers: a missing end date counts as Active, and a date of
            // today or earlier counts as InActive.
            var expDate = (DateTime.TryParse(owner.sEndDate, out DateTime expirydate) ? expirydate : DateTime.Today.AddDays(7));
            var activeText = expDate <= DateTime.Today ? "InActive" : "Active";
            ActiveInActive_Label.Text = $"{activeText}";
            ActiveInActive_Label.BackColor = activeText == "InActive" ? Color.Orange : Color.LightGreen;

            NewOwner_Notice_Label.Left = (OwnerDetails_Panel.Width / 2) - (NewOwner_Notice_Label.Width / 2);
        }

        #endregion Owner
    }
}
