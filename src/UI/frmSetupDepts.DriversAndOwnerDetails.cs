/*
 * Drives the driver, dispatcher and staff setup panels of the departments form and fills vehicle
 * owner details. Dept_Selected brings one panel to the front by the checked radio button; the
 * dispatcher panel serves both dispatchers and staff, and each case relabels it. The owner combo
 * boxes pass the selected owner number to getOwnerDetails, which searches Helper.master_Owners.
 * Leaving the driver number box runs a database search, stores the match in theDriver and fills
 * the inputs through doDriver. btnDriverSaveData_Click relies on that stored match to choose an
 * update over an insert, so the lookup must run before saving for an update to happen.
 */
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ELNEBEX.UI
{
    public partial class frmSetupDepts : Form
    {
        #region STAFF RELATED
        /// <summary>
        /// To handle the clicking of the radio buttons
        /// </summary>
        private void Dept_Selected(object sender, EventArgs e)
        {
            // The name of the checked radio button picks both the panel and its captions. With no
            // button checked, checkedRadio is null and reading checkedRadio.Name throws.
            Panel panelToShow = new Panel();
            // Takes the first checked button in the order of the radios collection.
            var checkedRadio = radios.Where(rd => rd.Checked == true).FirstOrDefault();
            string titleMessage = "";
            // Buttons are matched by Name. A button with any other name leaves panelToShow as a
            // new Panel that is not on the form, so nothing visible comes to the front and the
            // title gets an empty caption.
            switch (checkedRadio.Name)
            {
                case "radioButtonDrivers":
                    panelToShow = panelDrivers;
                    titleMessage = "New Driver Setup";
                    break;

                // Dispatchers and staff share panelDispatchers, so this case and the staff case
                // each rewrite the notice, number label, group box and button captions to relabel
                // the same inputs.
                case "radioButtonDispatchers":
                    panelToShow = panelDispatchers;
                    titleMessage = "New Dispatcher Setup";
                    lblDispatcherNewNotice.Text = "New Dispatcher";
                    label87.Text = "Dispatcher Number:";
                    groupBox5.Text = "Dispatcher Pay Plan";
                    btnDispatcherSaveData.Text = "Save Dispatcher Data";
                    // Centers the notice across the panel at y = 10, using the label's width at
                    // this moment: a 600 wide panel and a 100 wide label give x = 300 - 50 = 250.
                    lblDispatcherNewNotice.Location = new Point((panelToShow.Width / 2) - (lblDispatcherNewNotice.Width / 2), 10);
                    break;

                case "radioButtonTrucks":
                    panelToShow = panelTrucks;
                    titleMessage = "New Truck Setup";
                    // Resets the tire count to 10 for trucks, as the trailer case resets it to 8,
                    // each time the button is chosen. The owner box and owner detail label are
                    // blanked so that no earlier owner's details stay on screen.
                    txtTruckTireCount.Text = "10";
                    cmbTruckOwner.Text = lblTruckOwner.Text = "";
                    break;

                case "radioButtonTrailers":
                    panelToShow = panelTrailers;
                    titleMessage = "New Trailer Setup";
                    txtTrailerTireCount.Text = "8";
                    cmbTrailerOwner.Text = lblTrailerOwner.Text = "";
                    break;

                case "radioButtonOwners":
                    panelToShow = panelOwners;
                    titleMessage = "New Owner Setup";
                    break;

                case "radioButtonStaff":
                    panelToShow = panelDispatchers;
                    titleMessage = "New Staff Setup";
                    lblDispatcherNewNotice.Text = "New Staff";
                    label87.Text = "Staff Number:";
                    groupBox5.Text = "Staff Pay Plan";
                    btnDispatcherSaveData.Text = "Save Staff Data";
                    lblDispatcherNewNotice.Location = new Point((panelToShow.Width / 2) - (lblDispatcherNewNotice.Width / 2), 10);
                    break;
            }

            // Removing " Setup" shortens the caption, so "New Truck Setup" shows as "New Truck"
            // after the version.
            this.Text = ("ManageTrucksRight(ELNEBEX) ver. " + _version + " : " + titleMessage).Replace(" Setup", "");
            // Hides the user permission box that groupBoxPosition may have placed over the
            // dispatcher panel, since it belongs only there.
            groupBoxUserLoginSetup.Visible = false;
            panelToShow.BringToFront();
        }

        /// <summary>
        /// To turn on a groupbox for User permission setups per user
        /// </summary>
        private bool groupBoxPosition()
        {
            // Returns false on the call that shows the box and true when the box was already
            // visible, in which case nothing is moved.
            bool done = false;
            if (!groupBoxUserLoginSetup.Visible)
            {
                // Adds panelDispatchers' own offsets to the positions of controls inside it, so
                // the box lands at the city box's left edge and the pay plan group's top.
                groupBoxUserLoginSetup.Location = new Point((txtDispatcherCity.Left + panelDispatchers.Left), (groupBox5.Top + panelDispatchers.Top));
                groupBoxUserLoginSetup.BackColor = Color.Orange;
                groupBoxUserLoginSetup.Width = txtDispatcherAddress.Width + 2;
                groupBoxUserLoginSetup.Visible = true;
                groupBoxUserLoginSetup.BringToFront();
            }
            else
            {
                done = true;
            }

            return done;
        }

        /// <summary>
        /// To format a date
        /// </summary>
        private string dateAsStringOrNull(object date_info, bool displayDateFormat = true)
        {
            // A null argument returns null without any parsing.
            string dateReturned = null;

            if (date_info != null)
            {
                // The first format is for display on screen; the second is the year-month-day form
                // the save path writes to the database.
                string format = displayDateFormat ? "MM/dd/yyyy" : "yyyy-MM-dd";

                // Text that fails to parse becomes the default DateTime, year 1.
                DateTime dt = DateTime.TryParse(date_info.ToString().ToUpper() ?? "1500-01-01", out DateTime dtInput) ? dtInput : new DateTime();

                // Any date before 1900, including a failed parse, yields null. Empty or partly
                // typed masked input therefore comes back as null rather than as a date string.
                dateReturned = dt < new DateTime(1900, 1, 1) ? null : (dt).ToString(format);
            }


            return dateReturned;
        }

        /// <summary>
        /// To access owner details
        /// </summary>
        private void getOwnerDetails(Label lblVehicleOwner, string ownerID = "", DataTable dt = null, ComboBox cmbOwnerBox = null)
        {
            try
            {
                // A blank ownerID leaves the label unchanged.
                if (!string.IsNullOrWhiteSpace(ownerID))
                {
                    // Doubling single quotes keeps the DataTable filter literal intact: an owner
                    // number AB'C becomes 'AB''C'.
                    DataRow[] drs = dt.Select("sStaffNumber = '" + ownerID.Replace("'", "''") + "'");
                    if (drs.Count() > 0)
                    {
                        // Only the first matching row is used. Its name, street address, city line
                        // and phone each go on a separate line.
                        lblVehicleOwner.Text = drs[0]["sFirstName"].ToString() + " " + drs[0]["sLastName"].ToString() + "\n" + drs[0]["sAddress"].ToString() + "\n" + drs[0]["sCity"].ToString() + ", " + drs[0]["sState"].ToString() + " " + drs[0]["sZip"].ToString() + "\n" + drs[0]["sPhone"].ToString();
                        if (cmbOwnerBox != null)
                        {
                            cmbOwnerBox.SelectedValue = ownerID;
                        }
                    }
                    else
                    {
                        lblVehicleOwner.Text = "";
                    }
                }
            }
            catch
            {
                // Any failure, such as a null table when an ownerID is given or a missing column,
                // blanks the label instead of raising an error.
                lblVehicleOwner.Text = "";
            }
        }

        /// <summary>
        /// To detect that a combobox changed
        /// </summary>
        private void cmbOwner_SelectedValueChange(object sender, EventArgs e)
        {
            // While doNotValueChanged is set, selection changes are ignored, so code can fill the
            // combo boxes without starting owner lookups.
            if (doNotValueChanged) return;

            // The handler expects a ComboBox as its sender.
            ComboBox cmbBoxObject = sender as ComboBox;
            Label lblVehicleOwnerDetail = new Label();
            switch (cmbBoxObject.Name)
            {
                case "cmbTruckOwner":
                    lblVehicleOwnerDetail = lblTruckOwner;
                    break;

                case "cmbTrailerOwner":
                    lblVehicleOwnerDetail = lblTrailerOwner;
                    break;
            }

            // A null or blank selection leaves the detail label as it was.
            if (cmbBoxObject.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbBoxObject.SelectedValue.ToString()))
            {
                // No combo box is passed here, so the lookup only fills the label and does not set
                // the selection again.
                getOwnerDetails(lblVehicleOwnerDetail, cmbBoxObject.SelectedValue.ToString(), Helper.master_Owners);
            }
        }

        /// <summary>
        /// To format percentage "%"
        /// </summary>
        private string percentFormat(string numberToFormat)
        {
            // A null input gives "0.00%".
            var percent = "0.00%";

            // Text with "%" or a number above 1 is treated as a whole percent, so "12" goes to
            // percentFormat_from_number. "0.12", "1" and unparseable text without "%" are treated
            // as stored fractions and go to percentFormat_from_db. Both calls use the P2 pattern.
            if (numberToFormat != null)
                percent = numberToFormat.Contains("%") || (double.TryParse(numberToFormat.Replace("%", "").Trim(), out double perce) ? perce : 0.0) > 1 ? ELNEBEX.BusinessLogic.formats.format.percentFormat_from_number(numberToFormat, "P2") : ELNEBEX.BusinessLogic.formats.format.percentFormat_from_db(numberToFormat, "P2");

            return percent;
        }

        #region DRIVERS

        #region HELPERS

        /// <summary>
        /// With no argument, builds a driver from the inputs; with one, uses the given driver
        /// unchanged. Both paths then write the driver back into the inputs and labels, so the read
        /// path redisplays its own normalized values. The driver is returned.
        /// </summary>
        Drivers doDriver(Drivers driver = null)
        {
            Drivers thisDriver = new Drivers();
            if (driver == null)
            {
                // DriverID -1 marks a record read from the inputs. The save handler picks INSERT
                // rather than UPDATE for it unless the looked-up driver has the same number.
                thisDriver.DriverID = -1;
                thisDriver.FirstName = txtDriverFirstName.Text.ToUpper().Trim();
                thisDriver.LastName = txtDriverLastName.Text.ToUpper().Trim();
                thisDriver.Address = txtDriverAddress.Text.ToUpper().Trim();
                thisDriver.City = txtDriverCity.Text.ToUpper().Trim();
                thisDriver.State = txtDriverState.Text.ToUpper().Trim();
                thisDriver.Zip = txtDriverZip.Text.ToUpper().Trim();
                thisDriver.CellPhone = phoneFormat(txtDriverCellPhone1.Text.ToUpper().Trim());
                thisDriver.HomePhone = phoneFormat(txtDriverCellPhone2.Text.ToUpper().Trim());
                // Email is lower-cased and every space is removed, not just the outer ones.
                thisDriver.EmailAddress = txtDriverEmail1.Text.ToLower().Replace(" ", "").Trim();
                thisDriver.DriverNumber = Identifier_Number_Formatted(txtDriverNumber.Text.ToUpper().Trim());
                thisDriver.StartDate = mtxtDriverStart.Text.ToUpper().Trim();
                thisDriver.EndDate = mtxtDriverLast.Text.ToUpper().Trim();
                // The percentages are divided by 100, so "12%" is stored as 0.12 and "100" as 1.
                // Blank or unparseable text gets 0.12 for dispatch and 1 for driver pay.
                thisDriver.DispatchPercent = string.IsNullOrWhiteSpace(txtDriverDispatchPercent.Text) ? "0.12" : (double.TryParse(txtDriverDispatchPercent.Text.Replace("%", "").Trim(), out double dispBsePer) ? dispBsePer / 100 : 0.12).ToString();
                thisDriver.DriverPayPercent = string.IsNullOrWhiteSpace(txtDriverPercent.Text) ? "1" : (double.TryParse(txtDriverPercent.Text.Replace("%", "").Trim(), out double drpayPer) ? drpayPer / 100 : 1).ToString();
                // The dollar sign is stripped before parsing, so "$ 0.60" gives 0.6. Blank or
                // unparseable rates fall back to 0.55 loaded and 0.25 empty, and free empty miles
                // fall back to 50.
                thisDriver.HiredMileageRate = string.IsNullOrWhiteSpace(txtDriverLoadedRate.Text) ? "0.55" : (double.TryParse(txtDriverLoadedRate.Text.Replace("$", "").Trim(), out double drmilRate) ? drmilRate : 0.55).ToString();
                thisDriver.DeadHeadMileageRate = string.IsNullOrWhiteSpace(txtDriverEmptyRate.Text) ? "0.25" : (double.TryParse(txtDriverEmptyRate.Text.Replace("$", "").Trim(), out double drdhmilRate) ? drdhmilRate : 0.25).ToString();
                thisDriver.FreeDeadHeadMiles = string.IsNullOrWhiteSpace(txtDriverFreeEmptyMiles.Text) ? "50" : (double.TryParse(txtDriverFreeEmptyMiles.Text.Trim(), out double drdhfreemil) ? drdhfreemil : 50).ToString();
                thisDriver.CurrentPayPlan = cmbDriverPayPlan.Text.Trim();
                thisDriver.FullName = thisDriver.FirstName + " " + thisDriver.LastName;
                thisDriver.AddressSingleLine = thisDriver.Address + ", " + thisDriver.City + ", " + thisDriver.State + " " + thisDriver.Zip;
                thisDriver.MC_Number = _MC;
                // Joins the MC number and driver number with an underscore to form the insert's
                // unique field.
                thisDriver.unik_Field_Added = thisDriver.MC_Number + '_' + thisDriver.DriverNumber;
                // The masked start box still holds its slashes when empty, so they are removed
                // before the blank test. A blank start becomes today.
                if (string.IsNullOrWhiteSpace(thisDriver.StartDate?.Replace("/", "")))
                {
                    thisDriver.StartDate = DateTime.Today.ToString("MM/dd/yyyy");
                }
            }
            else
            {
                // The given driver is used as it is; only its DriverID is shown on the form.
                thisDriver = driver;
                lblDriverID.Text = driver.DriverID.ToString();
            }
            txtDriverFirstName.Text = thisDriver.FirstName;
            txtDriverLastName.Text = thisDriver.LastName;
            txtDriverAddress.Text = thisDriver.Address;
            txtDriverCity.Text = thisDriver.City;
            txtDriverState.Text = thisDriver.State;
            txtDriverZip.Text = thisDriver.Zip;
            txtDriverCellPhone1.Text = thisDriver.CellPhone;
            txtDriverCellPhone2.Text = thisDriver.HomePhone;
            txtDriverEmail1.Text = thisDriver.EmailAddress;
            txtDriverNumber.Text = thisDriver.DriverNumber;
            // The stored start date is converted back to display form. For the end date, the
            // default date text is replaced with an empty box.
            mtxtDriverStart.Text = ELNEBEX.BusinessLogic.formats.format.dateFormat_to_display(thisDriver.StartDate);
            mtxtDriverLast.Text = ELNEBEX.BusinessLogic.formats.format.dateFormat_to_display(thisDriver.EndDate).Replace("01/01/0001", "");
            txtDriverDispatchPercent.Text = percentFormat(thisDriver.DispatchPercent ?? "0");
            txtDriverPercent.Text = percentFormat(thisDriver.DriverPayPercent ?? "1");
            // double.Parse throws on text that is not a number, so a passed-in driver must carry
            // numeric rates; null falls back to 0.55 or 0.25. 0.55 displays as "$ 0.55".
            txtDriverLoadedRate.Text = (double.Parse(thisDriver.HiredMileageRate ?? "0.55")).ToString("$ #,##0.00");
            txtDriverEmptyRate.Text = (double.Parse(thisDriver.DeadHeadMileageRate ?? "0.25")).ToString("$ #,##0.00");
            // Missing free miles and pay plan show as 50 and Percent.
            txtDriverFreeEmptyMiles.Text = thisDriver.FreeDeadHeadMiles ?? "50";
            cmbDriverPayPlan.Text = thisDriver.CurrentPayPlan ?? "Percent";
            lblDriverFullName.Text = thisDriver.FirstName + " " + thisDriver.LastName;
            lblDriverFullAddress.Text = thisDriver.Address + "\n" + thisDriver.City + ", " + thisDriver.State + " " + thisDriver.Zip;

            return thisDriver;
        }

        #endregion HELPERS

        /// <summary>
        /// Change to display the name of a driver has a char is added in the Driver Number textbox
        /// </summary>
        private void Driver_Leave(object sender, EventArgs e)
        {
            // The handler expects a Control as its sender; only its name is checked.
            Control cntl = sender as Control;
            Drivers driverDetail = null;
            string idNumb = txtDriverNumber.Text.ToUpper().Trim();
            string buttonSaveTitle = "Save Driver Data", buttonExistTitle = "Driver Exists Already";

            // Only leaving the number box runs the database search. Leaving any other control
            // re-reads the inputs through doDriver with a null driver.
            if (cntl.Name == "txtDriverNumber")
            {
                // Parameters bind through Dapper. The search is limited to the current MC number
                // and matches the typed text as a substring of the number, names, the phone, or
                // the phone with dashes, brackets and spaces removed.
                List<Drivers> matchingDrivers = ELNEBEX.DataAccess.getDataDapper.LoadList<Drivers, dynamic>("SELECT * FROM tblDrivers WHERE MC_Number = @MC_Number AND (DriverNumber LIKE CONCAT('%',@DriverNumber,'%') OR FirstName LIKE CONCAT('%',@DriverNumber,'%') OR LastName LIKE CONCAT('%',@DriverNumber,'%') OR FullName LIKE CONCAT('%',@DriverNumber,'%') OR CellPhone LIKE CONCAT('%',@DriverNumber,'%') OR REPLACE(REPLACE(REPLACE(REPLACE(CellPhone,'-',''),'(',''),')',''),' ','') LIKE CONCAT('%',@DriverNumber,'%'))", new
                {
                    DriverNumber = idNumb,
                    MC_Number = _MC,
                });

                // An exact number match wins. With a blank entry, only a driver whose number
                // equals the empty string can match.
                driverDetail = matchingDrivers?.Where(a => a.DriverNumber == idNumb)?.FirstOrDefault() ?? null;

                // The fallbacks run in a fixed order: number substring, full name, first name,
                // last name, then the formatted phone, then phone digits only. The first list
                // entry that passes a test is taken.
                if (!string.IsNullOrWhiteSpace(idNumb))
                {
                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.DriverNumber.Contains(idNumb))?.FirstOrDefault() ?? null;

                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.FullName.ToUpper().Contains(idNumb))?.FirstOrDefault() ?? null;

                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.FirstName.ToUpper().Contains(idNumb))?.FirstOrDefault() ?? null;

                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.LastName.ToUpper().Contains(idNumb))?.FirstOrDefault() ?? null;

                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.CellPhone.Contains(phoneFormat(idNumb)))?.FirstOrDefault() ?? null;

                    if (driverDetail == null)
                        driverDetail = matchingDrivers?.Where(a => a.CellPhone.Contains(phoneFormat(idNumb).Replace("-", "").Replace("(", "").Replace(")", "").Replace(" ", "")))?.FirstOrDefault() ?? null;
                }

                // theDriver keeps the match, or null, for the existing-driver check below and for
                // the save handler.
                theDriver = driverDetail;
                // Clears the inputs by writing a driver that has only the typed number and today's
                // start date. Missing rates and percentages show their defaults.
                doDriver(new Drivers()
                {
                    DriverNumber = idNumb,
                    StartDate = DateTime.Now.ToString("MM/dd/yyyy"),
                });
            }

            // With a match, the inputs show that driver. Without one, the cleared inputs are read
            // back, giving a new driver with default values.
            Drivers driver = doDriver(driverDetail);

            idNumb = txtDriverNumber.Text.ToUpper().Trim();
            // The box is re-read after doDriver rewrote it. The driver counts as existing only
            // when theDriver's number equals it exactly.
            if (theDriver?.DriverNumber == idNumb && !string.IsNullOrWhiteSpace(idNumb))
            {
                btnDriverSaveData.Text = buttonExistTitle;
                lblDriverNewNotice.Text = "Existing Driver";
            }
            else
            {
                btnDriverSaveData.Enabled = true;
                btnDriverSaveData.Text = buttonSaveTitle;
                lblDriverNewNotice.Text = "New Driver";
            }
            // An end date that fails to parse counts as a week ahead, so the driver shows Active.
            // An end date of today or earlier shows InActive.
            var status = (DateTime.TryParse(driver.EndDate, out DateTime dtt) ? dtt : DateTime.Today.AddDays(7)) <= DateTime.Today ? "InActive" : "Active";
            lblDriverActiveInActive.Text = status;
            lblDriverActiveInActive.BackColor = status == "InActive" ? Color.Orange : Color.LightGreen;
            // Centers the notice horizontally within the drivers panel.
            lblDriverNewNotice.Left = panelDrivers.Width / 2 - lblDriverNewNotice.Width / 2;
        }

        /// <summary>
        /// To save driver info in database
        /// </summary>
        private void btnDriverSaveData_Click(object sender, EventArgs e)
        {
            // The update matches on DriverID and leaves DriverCode, the compliance dates and
            // ELD_UserName untouched.
            string driverUpdateQuery = "UPDATE tblDrivers SET FirstName = @FirstName,LastName = @LastName,Address = @Address,City = @City,State = @State,Zip = @Zip,CellPhone = @CellPhone,HomePhone = @HomePhone,EmailAddress = @EmailAddress,DriverNumber = @DriverNumber,FullName = @FullName,StartDate = @StartDate,EndDate = @EndDate,DispatchPercent = @DispatchPercent,DriverPayPercent = @DriverPayPercent,HiredMileageRate = @HiredMileageRate,DeadHeadMileageRate = @DeadHeadMileageRate,FreeDeadHeadMiles = @FreeDeadHeadMiles,CurrentPayPlan = @CurrentPayPlan,MC_Number = @MC_Number,AddressSingleLine = @AddressSingleLine WHERE DriverID = @DriverID";
            string driverInsertQuery = "INSERT IGNORE INTO tblDrivers (DriverID,FirstName,LastName,Address,City,State,Zip,CellPhone,HomePhone,EmailAddress,DriverNumber,FullName,DriverCode,StartDate,EndDate,DispatchPercent,DriverPayPercent,HiredMileageRate,DeadHeadMileageRate,FreeDeadHeadMiles,CurrentPayPlan,MC_Number,AddressSingleLine,unik_Field_Added,DOB,ExpDate,MedicalCardExpDate,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,ELD_UserName) VALUES(NULL,@FirstName,@LastName,@Address,@City,@State,@Zip,@CellPhone,@HomePhone,@EmailAddress,@DriverNumber,@FullName,@DriverCode,@StartDate,@EndDate,@DispatchPercent,@DriverPayPercent,@HiredMileageRate,@DeadHeadMileageRate,@FreeDeadHeadMiles,@CurrentPayPlan,@MC_Number,@AddressSingleLine,@unik_Field_Added,@DOB,@ExpDate,@MedicalCardExpDate,@MVR_ExpDate,@CDL_Since,@DrugClearingHouseDate,@CertificationOfViolationsDate,@ELD_UserName)";
            // Reads the inputs, which yields DriverID -1.
            Drivers driver = doDriver();
            // The driver looked up by number keeps his DriverID when the number is unchanged, so
            // he is updated; any other number is inserted as a new driver.
            if (theDriver != null && theDriver.DriverNumber == driver.DriverNumber)
            {
                driver.DriverID = theDriver.DriverID;
            }
            // An empty isMissing lets the save go ahead; otherwise its text is listed to the user
            // and nothing is written.
            if (driver.isMissing == "")
            {
                // INSERT IGNORE skips a row that duplicates a unique key without raising an error.
                var queryUsed = driver.DriverID > -1 ? driverUpdateQuery : driverInsertQuery;
                // An update must be confirmed; No or Cancel returns without saving.
                if (queryUsed == driverUpdateQuery)
                {
                    var msg = System.Windows.Forms.MessageBox.Show("Click 'Yes' to confirm the update of Driver " + driver.DriverNumber + " data", "UPDATING DRIVER DATA", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                    if (msg != DialogResult.Yes) return;
                }

                // Converts each date to year-month-day text or null. The dates the inputs never
                // set, such as DOB, are null on a driver read from the form, so they stay null.
                driver.DOB = dateAsStringOrNull(driver.DOB, false);
                driver.ExpDate = dateAsStringOrNull(driver.ExpDate, false);
                driver.MedicalCardExpDate = dateAsStringOrNull(driver.MedicalCardExpDate, false);
                driver.StartDate = dateAsStringOrNull(driver.StartDate, false);
                driver.EndDate = dateAsStringOrNull(driver.EndDate, false);
                driver.MVR_ExpDate = dateAsStringOrNull(driver.MVR_ExpDate, false);
                driver.CDL_Since = dateAsStringOrNull(driver.CDL_Since, false);
                driver.DrugClearingHouseDate = dateAsStringOrNull(driver.DrugClearingHouseDate, false);
                driver.CertificationOfViolationsDate = dateAsStringOrNull(driver.CertificationOfViolationsDate, false);

                // Null expiry dates default to today; the clearing house and violations dates
                // default to one year back. DOB, CDL_Since and EndDate can still be stored as
                // null.
                if (driver.ExpDate == null) driver.ExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                if (driver.MedicalCardExpDate == null) driver.MedicalCardExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                if (driver.MVR_ExpDate == null) driver.MVR_ExpDate = DateTime.Today.ToString("yyyy-MM-dd");
                if (driver.DrugClearingHouseDate == null) driver.DrugClearingHouseDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                if (driver.CertificationOfViolationsDate == null) driver.CertificationOfViolationsDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
                // A blank ELD user name takes the email address.
                if (string.IsNullOrWhiteSpace(driver.ELD_UserName)) driver.ELD_UserName = driver.EmailAddress;

                /// STORE IN DATABASE
                DataAccess.DapperAccess.updateDataWithParamsMySQL<Drivers>(queryUsed, driver);

                /// Update to the file ///
                Helper.updateDateFields("Drivers");
                // After the write, the driver data on the Helper side is refreshed, the driver app
                // setup runs for this number, email and MC number, and the form is cleared.
                Helper.get_drivers();
                Helper.Get_Drivers_List();
                ELNEBEX.BusinessLogic.Setups.getAndSetDriverCredentialsUser.GetDriverAppSetup(driver.DriverNumber, driver.EmailAddress, driver.MC_Number);
                // Writing an empty driver blanks the text fields and puts the default rates and
                // pay plan back.
                doDriver(new Drivers());
                // The start box is blanked after the reset has written it.
                mtxtDriverStart.Text = "";
            }
            else
            {
                MessageBox.Show("Please make sure to complete all of the missing info\n\n" + driver.isMissing, "MISSING REQUIRED DATA");
            }
        }

        #endregion DRIVERS

        #region DISPATCHERS

        #region HELPERS

        /// <summary>
        /// Works like doDriver for Staff. A null argument builds a record from the inputs with
        /// StaffID -1; both paths then write the record back into the inputs. Unlike the driver
        /// path, the pay percent is kept as the raw upper-cased text rather than divided by 100.
        /// Salary and hourly rate strip "$" and default to 0.
        /// </summary>
        private Staff doDispatcher(Staff staff = null)
        {
            if (staff == null)
            {
                staff = new Staff
                {
                    StaffID = -1,
                    sFirstName = txtDispatcherFirstName.Text.ToUpper().Trim(),
                    sLastName = txtDispatcherLastName.Text.ToUpper().Trim(),
                    sAddress = txtDispatcherAddress.Text.ToUpper().Trim(),
                    sCity = txtDispatcherCity.Text.ToUpper().Trim(),
                    sState = txtDispatcherState.Text.ToUpper().Trim(),
                    sZip = txtDispatcherZip.Text.ToUpper().Trim(),
                    sPhone = phoneFormat(txtDispatcherCellPhone1.Text.ToUpper().Trim()),
                    sPhone2 = phoneFormat(txtDispatcherCellPhone2.Text.ToUpper().Trim()),
                    sStaffNumber = Identifier_Number_Formatted(txtDispatcherNumber.Text.ToUpper().Trim()),
                    sEmailAddress = txtDispatcherEmail1.Text.ToLower().Trim(),
                    sAddressSingleLine = txtDispatcherAddress.Text.ToUpper().Trim() + ", " + txtDispatcherCity.Text.ToUpper().Trim() + ", " + txtDispatcherState.Text.ToUpper().Trim() + " " + txtDispatcherZip.Text.ToUpper().Trim(),
                    sStartDate = dateAsStringOrNull(mtxtDispatcherStart.Text),
                    sEndDate = dateAsStringOrNull(mtxtDispatcherLast.Text),
                    sStaffWorkEmail = txtDispatcherEmail2.Text.ToLower().Trim(),
                    sStaffPayPercent = txtDispatcherPercent.Text.ToUpper(),
                    sStaffPayPlan = cmbDispatcherPayPlan.Text.Trim(),
                    sStaffSalary = double.TryParse(txtDispatcherSalary.Text.Replace("$", "").Trim(), out double salary) ? salary : 0,
                    sStaffHourlyRate = double.TryParse(txtDispatcherHourlyRate.Text.Replace("$", "").Trim(), out double hourlyRate) ? hourlyRate : 0,
                    MC_Number = _MC
                };
                // Joins the MC number and staff number with an underscore, the same way the driver
                // path does.
                staff.unik_Field_Added = _MC + "_" + staff.sStaffNumber;

                // A blank or unparseable start date becomes today in display form.
                if (staff.sStartDate == null) staff.sStartDate = DateTime.Today.ToString("MM/dd/yyyy");
            }
            txtDispatcherFirstName.Text = staff.sFirstName;
            txtDispatcherLastName.Text = staff.sLastName;
            txtDispatcherAddress.Text = staff.sAddress;
            txtDispatcherCity.Text = staff.sCity;
            txtDispatcherState.Text = staff.sState;
            txtDispatcherZip.Text = staff.sZip;
            txtDispatcherCellPhone1.Text = staff.sPhone;
            txtDispatcherCellPhone2.Text = staff.sPhone2;
            txtDispatcherNumber.Text = staff.sStaffNumber;
            txtDispatcherEmail1.Text = staff.sEmailAddress;
            lblDispatcherFullAddress.Text = staff.sAddress + "\n" + staff.sCity + ", " + staff.sState + " " + staff.sZip;
            // Dates are redisplayed in display form, and a null date shows as an empty box.
            mtxtDispatcherStart.Text = dateAsStringOrNull(staff.sStartDate) ?? "";
            mtxtDispatcherLast.Text = dateAsStringOrNull(staff.sEndDate) ?? "";
            txtDispatcherEmail2.Text = staff.sStaffWorkEmail;
            // The raw percent text goes through percentFormat, so "12" and "0.12" take different
            // formatting paths.
            txtDispatcherPercent.Text = percentFormat(staff.sStaffPayPercent);
            cmbDispatcherPayPlan.Text = staff.sStaffPayPlan;
            // Salary and hourly rate display as currency, so 1500 shows as "$ 1,500.00".
            txtDispatcherSalary.Text = staff.sStaffSalary.ToString("$ #,##0.00");
            txtDispatcherHourlyRate.Text = staff.sStaffHourlyRate.ToString("$ #,##0.00");
            return staff;
        }

        #endregion HELPERS

        #endregion DISPATCHERS
        #endregion STAFF RELATED
    }
}
