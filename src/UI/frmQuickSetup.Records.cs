/*
 * Binds five kinds of carrier records (drivers, staff, owners, trucks and trailers) to their MySQL
 * tables through Rec descriptors that setupRecords builds once, each pairing form controls with
 * table columns. Values move from the database into controls through showValue and back through
 * readValue, which normalizes dates, percents, money, phones, emails and numbers, so typed entry,
 * bulk upload and display all share one conversion path. saveRecord turns the mapped values into
 * one INSERT or UPDATE limited to the carrier in _MC. changeNumber rewrites a record's number in
 * its own table and in every table listed in References. The filling flag is raised while code
 * sets controls, and a non-empty DbId label marks the shown record as one that already exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.time_settings;

namespace ELNEBEX.UI
{
    /// <summary>
    /// The record pages (drivers, dispatchers and staff, trucks, trailers, owners) and the quick
    /// setup pages: each control is tied to a column of the record's table.
    /// </summary>
    partial class frmQuickSetup
    {
        /// <summary>
        /// One kind of record: its table, key columns, document department and the controls
        /// that show it.
        /// </summary>
        private class Rec
        {
            /// <summary>
            /// Id is the primary key column, Number the column holding the record's number, Mc the
            /// carrier column, Key the column that receives _MC + "_" + number on save, End the end
            /// date that decides Active or InActive, and NameSql the SQL expression listed as Name
            /// in the record list; Dept is the department under which documents are filed.
            /// </summary>
            public string Name, Table, Id, Number, Mc, Key, End, Dept, NameSql;
            /// <summary>
            /// List shows the carrier's records and Docs the documents of the shown record; quick
            /// records leave these and the labels below null, so the methods that list, show or
            /// clear records cannot take them.
            /// </summary>
            public DataGridView List, Docs;
            public CheckBox New;
            public Label Notice, DbId, Active, FullName, FullAddress;
            public TextBox NumberBox;
            /// <summary>
            /// Pairs each control with the column it reads and writes; its order is also the column
            /// order of a downloaded template, and the End column must be in it because
            /// refreshSummary looks it up with First.
            /// </summary>
            public (Control c, string col)[] Map;
            /// <summary>
            /// Runs on the values dictionary just before saving, adding derived columns and
            /// defaults for blank ones.
            /// </summary>
            public Action<Dictionary<string, object>> Extra;
            /// <summary>
            /// Triples of (table, column, carrier column) where this record's number is stored
            /// elsewhere; changeNumber rewrites each column from the old number to the new one
            /// within the carrier, and the empty default makes that loop do nothing.
            /// </summary>
            public (string table, string col, string mc)[] References = new (string, string, string)[0];
            public bool Opened;
        }

        /// <summary>
        /// Maps each full-setup tab page to its record, so tab-driven handlers such as the
        /// add-document button can find the record of the selected tab.
        /// </summary>
        private readonly Dictionary<TabPage, Rec> records = new Dictionary<TabPage, Rec>();
        /// <summary>
        /// The quick-setup records reuse a full record's table and key columns, each with a shorter
        /// Map of its own controls.
        /// </summary>
        private Rec quickDispatcher, quickDriver, quickTruck, quickTrailer;
        /// <summary>
        /// Pairs each expiry-date box with the box that shows the days left until that date.
        /// </summary>
        private Dictionary<MaskedTextBox, TextBox> validDays;
        /// <summary>
        /// Pairs labels with the truck control each one belongs to; lblTruckFullName is paired with
        /// the year box.
        /// </summary>
        private Dictionary<Control, Control> labelFor;
        /// <summary>
        /// Columns shown as "$ #,##0.00" and stored as plain numbers.
        /// </summary>
        private static readonly string[] moneyColumns = { "HiredMileageRate", "DeadHeadMileageRate", "sStaffSalary", "sStaffHourlyRate" };
        /// <summary>
        /// Columns stored in the form frmSetupDepts.phoneFormat returns.
        /// </summary>
        private static readonly string[] phoneColumns = { "CellPhone", "HomePhone", "sPhone", "sPhone2" };
        /// <summary>
        /// True while code is filling controls; showRecord, clearRecord and fillOwnerBoxes raise it
        /// around their control updates and lower it right after.
        /// </summary>
        private bool filling;

        /// <summary>
        /// Must run before any other method here, since they all read records, the quick records or
        /// validDays.
        /// </summary>
        private void setupRecords()
        {
            // Builds the Extra of a person record. For example, first name X and last name Y give
            // the full name "X Y", and address parts a, c, s and z give the single line "a, c, s
            // z". A blank start date becomes today as yyyy-MM-dd.
            Action<Dictionary<string, object>> person(string first, string last, string addr, string city, string state, string zip, string singleLine, string start, string fullName = null) => v =>
            {
                // Only drivers pass fullName. A blank part becomes empty text, so Trim turns "X "
                // into "X" when the last name is blank.
                if (fullName != null) v[fullName] = $"{v[first]} {v[last]}".Trim();
                // Skipped when the map has no address column, as on the quick pages; where the
                // address column is present, city, state and zip must be mapped too.
                if (v.ContainsKey(addr)) v[singleLine] = $"{v[addr]}, {v[city]}, {v[state]} {v[zip]}";
                // Quick maps have no start column either, so quick records always get today.
                v[start] = get(v, start) ?? DateTime.Today.ToString("yyyy-MM-dd");
            };
            // Drivers keep the full name in a stored FullName column, filled by Extra on save,
            // which the list reads directly; the other kinds build their list name with CONCAT_WS.
            // Driver numbers also appear in loads, as either of two drivers, and in truck and
            // dispatcher assignments, and changeNumber rewrites all of them.
            Rec drivers = new Rec
            {
                Name = "Driver", Table = "tblDrivers", Id = "DriverID", Number = "DriverNumber", Mc = "MC_Number", Key = "unik_Field_Added", End = "EndDate",
                Dept = Dept.DRIVER_DOCUMENTS, NameSql = "FullName", List = dgvDriverList, Docs = dgvDriverDocuments, New = cbxDriverNewDriver,
                Notice = lblDriverNewNotice, DbId = lblDriverDB_ID, Active = lblDriverActiveInActive, FullName = lblDriverFullName, FullAddress = lblDriverFullAddress, NumberBox = txtDriverNumber,
                Map = new (Control, string)[] { (txtDriverNumber, "DriverNumber"), (txtDriverFirstName, "FirstName"), (txtDriverLastName, "LastName"), (txtDriverAddress, "Address"),
                    (txtDriverCity, "City"), (txtDriverState, "State"), (txtDriverZip, "Zip"), (txtDriverCellPhone1, "CellPhone"), (txtDriverCellPhone2, "HomePhone"),
                    (txtDriverEmail1, "EmailAddress"), (mtxtDriverDOB, "DOB"), (mtxtDriverSSN, "SSN"), (mtxtDriverEIN, "EIN"), (txtDriverDBA_Name, "DBAName"),
                    (mtxtDriverStart, "StartDate"), (mtxtDriverLast, "EndDate"), (txtDriverLicenseNumber, "DriverLicense"), (txtDriverLicenseState, "DriverLicenseState"),
                    (mtxtDriverLicenseExpiryDate, "ExpDate"), (mtxtDriverMedicalCardExpiryDate, "MedicalCardExpDate"), (mtxtDriverMVRExpiry, "MVR_ExpDate"),
                    (mtxtDriverLicenseFirstIssuedDate, "CDL_Since"), (mtxtDriverDrugAndAlcoholClearingExpiry, "DrugClearingHouseDate"),
                    (mtxtDriverCertificateOfViolationsExpiry, "CertificationOfViolationsDate"), (txtDriversACHRouting, "ACHRoutingNumber"), (txtDriversWireRouting, "WireRoutingNumber"),
                    (txtDriversBankAccountNumber, "AccountNumber"), (txtELD_UserName, "ELD_UserName"), (txtAppPassword, "AppPassword"), (cmbDriverPayPlan, "CurrentPayPlan"),
                    (txtDriverPercent, "DriverPayPercent"), (txtDriverDispatchPercent, "DispatchPercent"), (txtDriverLoadedRate, "HiredMileageRate"),
                    (txtDriverEmptyRate, "DeadHeadMileageRate"), (txtDriverFreeEmptyMiles, "FreeDeadHeadMiles") },
                Extra = person("FirstName", "LastName", "Address", "City", "State", "Zip", "AddressSingleLine", "StartDate", "FullName"),
                References = new[] { ("tblLoads1", "LoadDriver1", "LoadThisCo"), ("tblLoads1", "LoadDriver2", "LoadThisCo"), ("tblAssignDriversTrucks", "Driver", "MC_Number"), ("tblAssignDispatchersDrivers", "Driver", "MC_Number") },
            };
            // Dispatchers live in tblStaff with s-prefixed columns, which refreshSummary relies on
            // for the name and address; only tblStaff records also carry a login through showLogin
            // and saveLogin.
            Rec dispatchers = new Rec
            {
                Name = "Dispatcher", Table = "tblStaff", Id = "StaffID", Number = "sStaffNumber", Mc = "MC_Number", Key = "unik_Field_Added", End = "sEndDate",
                Dept = Dept.STAFF_DISPATCHER_DOCUMENTS, NameSql = "CONCAT_WS(' ',sFirstName,sLastName)", List = dgvDispatcherList, Docs = dgvDispatcherDocuments, New = cbxDispatcherNewDispatcher,
                Notice = lblDispatcherNewNotice, DbId = lblDispatcherDB_ID, Active = lblDispatcherActiveInActive, FullName = lblDispatcherFullName, FullAddress = lblDispatcherFullAddress, NumberBox = txtDispatcherNumber,
                Map = new (Control, string)[] { (txtDispatcherNumber, "sStaffNumber"), (txtDispatcherFirstName, "sFirstName"), (txtDispatcherLastName, "sLastName"), (txtDispatcherAddress, "sAddress"),
                    (txtDispatcherCity, "sCity"), (txtDispatcherState, "sState"), (txtDispatcherZip, "sZip"), (txtDispatcherCellPhone1, "sPhone"), (txtDispatcherCellPhone2, "sPhone2"),
                    (txtDispatcherEmail1, "sEmailAddress"), (txtDispatcherEmail2, "sStaffWorkEmail"), (mtxtDispatcherStart, "sStartDate"), (mtxtDispatcherLast, "sEndDate"),
                    (cmbDispatcherPayPlan, "sStaffPayPlan"), (txtDispatcherPercent, "sStaffPayPercent"), (txtDispatcherSalary, "sStaffSalary"), (txtDispatcherHourlyRate, "sStaffHourlyRate") },
                Extra = person("sFirstName", "sLastName", "sAddress", "sCity", "sState", "sZip", "sAddressSingleLine", "sStartDate"),
                References = new[] { ("tblAssignDispatchersDrivers", "Dispatcher", "MC_Number") },
            };
            // Owners use the same s-prefixed column names as staff, but in their own table. Their
            // sStaffNumber is the value the owner boxes on trucks and trailers store, so
            // renumbering an owner rewrites both truck owner columns and the trailer owner column.
            Rec owners = new Rec
            {
                Name = "Owner", Table = "tblOwners", Id = "OwnerID", Number = "sStaffNumber", Mc = "MC_Number", Key = "unik_Field_Added", End = "sEndDate",
                Dept = Dept.OWNER_DOCUMENTS, NameSql = "CONCAT_WS(' ',sFirstName,sLastName)", List = dgvOwnerList, Docs = dgvOwnerDocuments, New = cbxOwnerNewOwner,
                Notice = lblOwnerNewNotice, DbId = lblOwnerDB_ID, Active = lblOwnerActiveInActive, FullName = lblOwnerFullName, FullAddress = lblOwnerFullAddress, NumberBox = txtOwnerNumber,
                Map = new (Control, string)[] { (txtOwnerNumber, "sStaffNumber"), (txtOwnerFirstName, "sFirstName"), (txtOwnerLastName, "sLastName"), (txtOwnerAddress, "sAddress"),
                    (txtOwnerCity, "sCity"), (txtOwnerState, "sState"), (txtOwnerZip, "sZip"), (txtOwnerCellPhone1, "sPhone"), (txtOwnerCellPhone2, "sPhone2"),
                    (txtOwnerEmail1, "sEmailAddress"), (txtOwnerEmail2, "sStaffWorkEmail"), (mtxtOwnerStart, "sStartDate"), (mtxtOwnerLast, "sEndDate"), (textBox33, "DBAName") },
                Extra = person("sFirstName", "sLastName", "sAddress", "sCity", "sState", "sZip", "sAddressSingleLine", "sStartDate"),
                References = new[] { ("tblTrucks", "OwnerID", "TrMC"), ("tblTrucks", "OwnerID2", "TrMC"), ("tblTrailers", "OwnerID", "TrailMC") },
            };
            // Trucks have no name or address labels, so refreshSummary writes their description
            // into lblTruckFullName instead. When blank, Extra fills the start date with today,
            // the tire count with 10 and the tire size with the text given here.
            Rec trucks = new Rec
            {
                Name = "Truck", Table = "tblTrucks", Id = "TruckID", Number = "TrNumber", Mc = "TrMC", Key = "TrKey", End = "TrEndDate",
                Dept = Dept.TRUCK_DOCUMENTS, NameSql = "CONCAT_WS(' ',TrYear,TrMake,TrModel)", List = dgvTruckList, Docs = dgvTruckDocuments, New = cbxTruckNewTruck,
                Notice = lblTruckNewNotice, DbId = lblTruckDB_ID, Active = lblTruckActiveInActive, NumberBox = txtTruckNumber,
                Map = new (Control, string)[] { (txtTruckNumber, "TrNumber"), (txtTruckVIN, "TrVIN"), (txtTruckMake, "TrMake"), (txtTruckModel, "TrModel"), (txtTruckYear, "TrYear"),
                    (txtTruckPlate, "TrRegistration"), (txtTruckState, "TrStateReg"), (txtTruckTireSize, "TrTireSize"), (txtTruckTireCount, "TrTireCount"), (cmbTruckOwner, "OwnerID"),
                    (cmbTruckOwner2, "OwnerID2"), (mtxtTruckStart, "TrStartDate"), (mtxtTruckLast, "TrEndDate"), (mtxtTruckPlateExpirationDate, "TrExpDate"),
                    (mtxtTruckCargoInsuranceExpirationDate, "TrInsuredThru"), (mtxtTruckLiabilityInsuranceExpirationDate, "TrInsuredLiabilityThru"),
                    (mtxtTruckFedInspectionExpirationDate, "TrInspectionDate"), (txtTruckServiceInterval, "TrServiceIntervals"), (txtTruckELD_Number, "ELD_ID"), (cmbTruckELD_Provider, "ELD_Provider") },
                Extra = v => { v["TrStartDate"] = get(v, "TrStartDate") ?? DateTime.Today.ToString("yyyy-MM-dd"); v["TrTireCount"] = get(v, "TrTireCount") ?? "10"; v["TrTireSize"] = get(v, "TrTireSize") ?? "295/75-R22.5"; },
                References = new[] { ("tblLoads1", "LoadTruck", "LoadThisCo"), ("tblAssignDriversTrucks", "Truck", "MC_Number") },
            };
            // Trailers follow the truck layout, with a type instead of a second owner; Extra
            // defaults the start date to today and the tire count to 8.
            Rec trailers = new Rec
            {
                Name = "Trailer", Table = "tblTrailers", Id = "TrailerID", Number = "TrailNumber", Mc = "TrailMC", Key = "TrailKey", End = "TrailEndDate",
                Dept = Dept.TRAILER_DOCUMENTS, NameSql = "CONCAT_WS(' ',TrailYear,TrailMake,TrailType)", List = dgvTrailerList, Docs = dgvTrailerDocuments, New = cbxTrailerNewTrailer,
                Notice = lblTrailerNewNotice, DbId = lblTrailerDB_ID, Active = lblTrailerActiveInActive, NumberBox = txtTrailerNumber,
                Map = new (Control, string)[] { (txtTrailerNumber, "TrailNumber"), (txtTrailerVIN, "TrailVIN"), (txtTrailerMake, "TrailMake"), (txtTrailerModel, "TrailModel"),
                    (txtTrailerYear, "TrailYear"), (txtTrailerPlate, "TrailRegNumber"), (txtTrailerState, "TrailStateReg"), (txtTrailerTireSize, "TrailTireSize"),
                    (txtTrailerTireCount, "TrailTireCount"), (cmbTrailerOwner, "OwnerID"), (cmbTrailerType, "TrailType"), (mtxtTrailerStart, "TrailStartDate"), (mtxtTrailerLast, "TrailEndDate"),
                    (mtxtTrailerPlateExpirationDate, "TrailRegExpDate"), (mtxtTrailerCargoInsuranceExpirationDate, "TrailInsuredThru"),
                    (mtxtTrailerLiabilityInsuranceExpirationDate, "TrailInsuredLiabilityThru"), (mtxtTrailerFedInspectionExpirationDate, "TrailInspectionDate"), (txtTrailerServiceInterval, "TrailServiceIntervals") },
                Extra = v => { v["TrailStartDate"] = get(v, "TrailStartDate") ?? DateTime.Today.ToString("yyyy-MM-dd"); v["TrailTireCount"] = get(v, "TrailTireCount") ?? "8"; },
                References = new[] { ("tblLoads1", "LoadTrailer", "LoadThisCo") },
            };
            // Only these five tab pages are known to records; the add-document button ignores any
            // other tab.
            records[tabPageDrivers] = drivers; records[tabPageDispatchers] = dispatchers; records[tabPageOwners] = owners;
            records[tabPageTrucks] = trucks; records[tabPageTrailers] = trailers;

            // The quick pages save a few columns of the same tables.
            Rec quick(Rec full, params (Control, string)[] map) => new Rec { Name = full.Name, Table = full.Table, Id = full.Id, Number = full.Number, Mc = full.Mc, Key = full.Key, End = full.End, Map = map, Extra = full.Extra };
            // quick copies only the table and column names, Map and Extra, so a quick record saves
            // into the same table with the same derived columns but has no list, labels or
            // documents.
            quickDispatcher = quick(dispatchers, (txtDispatcher_Number, "sStaffNumber"), (txtDispatcher_First_Name, "sFirstName"), (txtDispatcher_Last_Name, "sLastName"), (txtDispatcher_Phone, "sPhone"));
            quickDriver = quick(drivers, (txtDriver_Number, "DriverNumber"), (txtDriver_First_Name, "FirstName"), (txtDriver_Last_Name, "LastName"), (txtDriver_Phone, "CellPhone"));
            quickTruck = quick(trucks, (txtTruck_Number, "TrNumber"), (txtTruck_Make, "TrMake"), (txtTruck_Model, "TrModel"), (txtTruck_Year, "TrYear"));
            quickTrailer = quick(trailers, (txtTrailer_Number, "TrailNumber"), (txtTrailer_Make, "TrailMake"), (txtTrailer_Model, "TrailModel"), (txtTrailer_Year, "TrailYear"));

            // refreshSummary recomputes only the entries whose date box is in the shown record's
            // Map.
            validDays = new Dictionary<MaskedTextBox, TextBox>
            {
                { mtxtTruckPlateExpirationDate, txtTruckPlateValid }, { mtxtTruckCargoInsuranceExpirationDate, txtTruckInsuranceValid },
                { mtxtTruckFedInspectionExpirationDate, txtTruckInspectionValid }, { mtxtTruckLiabilityInsuranceExpirationDate, txtTruckLiabilityInsuranceValid },
                { mtxtTrailerPlateExpirationDate, txtTrailerPlateValid }, { mtxtTrailerCargoInsuranceExpirationDate, txtTrailerInsuranceValid },
                { mtxtTrailerFedInspectionExpirationDate, txtTrailerInspectionValid }, { mtxtTrailerLiabilityInsuranceExpirationDate, txtTrailerLiabilityInsuranceValid },
                { mtxtDriverLicenseExpiryDate, txtDriverLicenseValidDays }, { mtxtDriverMedicalCardExpiryDate, txtDriverMedicalValidDays },
                { mtxtDriverCertificateOfViolationsExpiry, txtDriverCertificateOfViolationsValidDays }, { mtxtDriverMVRExpiry, txtDriverMVRValidDays },
                { mtxtDriverDrugAndAlcoholClearingExpiry, txtDriverDrugAndAlcoholClearingValidDays },
            };
            labelFor = new Dictionary<Control, Control>
            {
                { label102, txtTruckELD_Number }, { label103, cmbTruckOwner }, { label104, cmbTruckOwner }, { label126, txtTruckNumber }, { label130, txtTruckTireCount },
                { label134, txtTruckTireSize }, { label136, txtTruckState }, { label137, txtTruckPlate }, { label138, txtTruckModel }, { label139, txtTruckMake },
                { label141, txtTruckYear }, { label142, txtTruckVIN }, { lblTruckFullName, txtTruckYear },
            };
        }

        #region reading and showing values

        /// <summary>
        /// A missing column gives null instead of throwing, so Extra treats absent and blank
        /// columns alike, since readValue also gives null for blanks.
        /// </summary>
        private static object get(Dictionary<string, object> v, string col) => v.TryGetValue(col, out object o) ? o : null;

        /// <summary>
        /// Percent columns are recognized by name; FactorRate and FactorReserve count as percents
        /// too.
        /// </summary>
        private static bool isPercent(string col) => col.Contains("Percent") || col == "FactorRate" || col == "FactorReserve";

        /// <summary>
        /// Only masked boxes with the mask 00/00/0000 count as dates; other masked boxes are read
        /// as text, and only when their mask is complete.
        /// </summary>
        private static bool isDate(Control c) => c is MaskedTextBox m && m.Mask == "00/00/0000";

        /// <summary>
        /// Parses with the current culture and gives null for unparsable text or any year up to
        /// 1900, so a value such as 01/01/1900 counts as no date; other dates are written in the
        /// given format with the invariant culture.
        /// </summary>
        private static string dateText(object value, string format) =>
            DateTime.TryParse(value?.ToString(), out DateTime d) && d.Year > 1900 ? d.ToString(format, CultureInfo.InvariantCulture) : null;

        /// <summary>
        /// The value a control holds, in the form the column is stored: dates as yyyy-MM-dd,
        /// percents as fractions, amounts as plain numbers, blanks as null.
        /// </summary>
        private static object readValue(Control c, string col)
        {
            // The date check comes first, so a date box is never uppercased or number-formatted;
            // an incomplete or invalid date saves as null.
            if (isDate(c)) return dateText(c.Text, "yyyy-MM-dd");
            if (c is CheckBox check) return check.Checked ? "Yes" : "No";
            // Bound combo boxes give their SelectedValue (for owner boxes, the owner's
            // sStaffNumber), unbound ones give their text, and a masked box whose mask is not
            // complete counts as blank.
            string s = (c is ComboBox cb && cb.DataSource != null ? cb.SelectedValue?.ToString() : c is MaskedTextBox m ? (m.MaskCompleted ? m.Text : "") : c.Text) ?? "";
            s = s.Trim();
            // Every blank value is stored as null, which Extra then replaces where it has a
            // default.
            if (s == "") return null;
            // A percent sign or a value above 1 means the text is divided by 100: "25%" and "25"
            // both give 0.25, "0.3" stays 0.3, and "1" stays 1. Text that is not a number saves as
            // null.
            if (isPercent(col))
                return double.TryParse(s.Replace("%", ""), out double p) ? (s.Contains("%") || p > 1 ? p / 100 : p).ToString(CultureInfo.InvariantCulture) : null;
            // Example: "$ 1,234.50" gives 1234.5; the invariant culture keeps the decimal point
            // the same whatever the user's settings are.
            if (moneyColumns.Contains(col)) return double.TryParse(s.Replace("$", "").Replace(",", ""), out double v) ? v.ToString(CultureInfo.InvariantCulture) : null;
            if (phoneColumns.Contains(col)) return frmSetupDepts.phoneFormat(s);
            // Emails and the ELD user name are lowercased, with all spaces removed.
            if (col.Contains("Email") || col == "ELD_UserName") return s.ToLower().Replace(" ", "");
            // The app password keeps its case and inner spaces; only its ends are trimmed.
            if (col == "AppPassword") return s;
            // Every other column is uppercased. Columns whose names end in Number, which here
            // include the record numbers, account and routing numbers and TrailRegNumber, also go
            // through frmSetupDepts.Identifier_Number_Formatted, the same formatting changeNumber
            // applies to new numbers.
            return col.EndsWith("Number") || col == "TrNumber" || col == "TrailNumber" ? frmSetupDepts.Identifier_Number_Formatted(s.ToUpper()) : s.ToUpper();
        }

        /// <summary>
        /// Reverse of readValue. A bound combo is set by value and falls back to its first item
        /// (the blank owner row on owner boxes), or to no selection, when the value is not in its
        /// list. A percent stored as 0.25 shows as "25%" and one stored as 30 as "30%"; the amount
        /// 1234.5 shows as "$ 1,234.50", which readValue turns back into 1234.5.
        /// </summary>
        private static void showValue(Control c, string col, object value)
        {
            // Null and DBNull both show as empty.
            string s = value == null || value == DBNull.Value ? "" : value.ToString();
            // Dates show as MM/dd/yyyy to fit the 00/00/0000 mask; years up to 1900 show blank.
            if (isDate(c)) c.Text = dateText(s, "MM/dd/yyyy") ?? "";
            else if (c is CheckBox check) check.Checked = s.ToLower() == "yes" || s.ToLower() == "true" || s == "1";
            else if (c is ComboBox cb && cb.DataSource != null) { cb.SelectedValue = s; if (cb.SelectedValue == null) cb.SelectedIndex = cb.Items.Count > 0 ? 0 : -1; }
            else if (s != "" && isPercent(col) && double.TryParse(s.Replace("%", ""), out double p)) c.Text = (p > 1 ? p : p * 100).ToString("0.##") + "%";
            else if (s != "" && moneyColumns.Contains(col) && double.TryParse(s, out double v)) c.Text = v.ToString("$ #,##0.00");
            else c.Text = s;
        }

        #endregion

        #region lists, showing and clearing records

        /// <summary>
        /// Lists the carrier's records ordered by number. A record is Active when its End date is
        /// empty or after today, otherwise InActive.
        /// </summary>
        private void loadList(Rec r)
        {
            // Truck and trailer pages refill the owner boxes first, so owners added since the last
            // fill can be picked.
            if (r.Table == "tblTrucks" || r.Table == "tblTrailers") fillOwnerBoxes();
            r.List.DataSource = query($"SELECT {r.Number} AS Number, {r.NameSql} AS Name, IF({r.End} IS NULL OR {r.End} > CURDATE(), 'Active', 'InActive') AS Status FROM {r.Table} WHERE {r.Mc} = @mc ORDER BY {r.Number}", new { mc = _MC });
            r.List.ReadOnly = true; r.List.AllowUserToAddRows = false;
            r.List.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Every label directly inside the grid's parent gets the caption, e.g. "Driver List".
            foreach (Label l in r.List.Parent.Controls.OfType<Label>()) l.Text = r.Name + " List";
            if (r.Table == "tblOwners") loadOwnerTrucks();
        }

        /// <summary>
        /// Rebinds the three owner boxes to the carrier's owners, keeping each box's current choice
        /// when that owner still exists.
        /// </summary>
        private void fillOwnerBoxes()
        {
            foreach (ComboBox cb in new[] { cmbTruckOwner, cmbTruckOwner2, cmbTrailerOwner })
            {
                // Each box gets its own DataTable, so a selection in one box does not move the
                // others.
                DataTable dt = query("SELECT sStaffNumber AS ID, CONCAT_WS(' ', sStaffNumber, '-', sFirstName, sLastName) AS Owner FROM tblOwners WHERE MC_Number = @mc ORDER BY sFirstName", new { mc = _MC });
                // Row 0 is a blank owner. It is how a truck or trailer is saved with no owner
                // (readValue gives null for it) and what showValue falls back to.
                DataRow none = dt.NewRow(); none["ID"] = ""; none["Owner"] = ""; dt.Rows.InsertAt(none, 0);
                // Read before rebinding clears the selection; it is null on the first fill, which
                // then selects the blank row.
                object owner = cb.DataSource != null ? cb.SelectedValue : null;
                filling = true;
                // Items can only be cleared once DataSource is null.
                cb.DataSource = null; cb.Items.Clear();
                cb.DisplayMember = "Owner"; cb.ValueMember = "ID"; cb.DataSource = dt;
                showValue(cb, "OwnerID", owner);
                filling = false;
            }
        }

        /// <summary>
        /// Finds one record of the carrier by number, or null when there is none; it also serves to
        /// check that a number is free.
        /// </summary>
        private DataRow findRecord(Rec r, string number) =>
            query($"SELECT * FROM {r.Table} WHERE {r.Mc} = @mc AND {r.Number} = @n LIMIT 1", new { mc = _MC, n = number }).AsEnumerable().FirstOrDefault();

        private void showRecord(Rec r, DataRow row)
        {
            filling = true;
            // Expects a row from findRecord; columns the row lacks show blank.
            foreach (var (c, col) in r.Map) showValue(c, col, row.Table.Columns.Contains(col) ? row[col] : null);
            // Done while filling is still raised, like the control updates above.
            if (r.New.Checked) r.New.Checked = false;
            filling = false;
            // A non-empty DbId marks the shown record as existing: saveShownRecord then updates
            // it, and changeNumber and the document button accept it.
            r.DbId.Text = row[r.Id].ToString();
            r.Notice.Text = "Existing " + r.Name;
            r.Notice.Visible = true;
            refreshSummary(r);
            // Documents are found by the number now in the number box, so the controls must be
            // filled first.
            loadDocuments(r);
            if (r.Table == "tblStaff") showLogin(r.NumberBox.Text.Trim());
            // Ticks the second-owner box only when the second owner box holds a non-blank owner.
            if (r.Table == "tblTrucks") checkBoxAddSecondOwner.Checked = !string.IsNullOrEmpty(cmbTruckOwner2.SelectedValue?.ToString());
        }

        /// <summary>
        /// Resets the page for a new record; number pre-fills the number box.
        /// </summary>
        private void clearRecord(Rec r, string number = "")
        {
            filling = true;
            // Bound combos go back to their first item, which is the blank owner on owner boxes;
            // other controls have their text emptied.
            foreach (var (c, col) in r.Map)
                if (c is ComboBox cb && cb.DataSource != null) cb.SelectedIndex = cb.Items.Count > 0 ? 0 : -1; else c.Text = "";
            filling = false;
            // Set after the loop, because the loop also blanked the number box.
            r.NumberBox.Text = number;
            // An empty DbId makes the next save an INSERT.
            r.DbId.Text = "";
            r.Notice.Text = "New " + r.Name;
            r.Notice.Visible = true;
            r.Docs.DataSource = null;
            if (r.Table == "tblStaff") showLogin(null);
            refreshSummary(r);
        }

        /// <summary>
        /// Shows the computed parts of a record: name and address lines, age, active status,
        /// days left on each expiry date, the owner cards and the truck description.
        /// </summary>
        private void refreshSummary(Rec r)
        {
            // Reads the trimmed text of the control mapped to a column, or "" when the column is
            // not in this Map.
            string v(string col) => r.Map.Where(m => m.col == col).Select(m => m.c.Text.Trim()).FirstOrDefault() ?? "";
            // Driver columns have no prefix, while staff and owner columns start with s; trucks
            // and trailers also get "s", but they have no name or address labels to use it.
            string p = r.Table == "tblDrivers" ? "" : "s";
            if (r.FullName != null) r.FullName.Text = $"{v(p == "" ? "FirstName" : "sFirstName")} {v(p == "" ? "LastName" : "sLastName")}".Trim();
            if (r.FullAddress != null)
            {
                // Two lines: the street, then "city, state zip".
                r.FullAddress.Text = $"{v(p + "Address")}\n{v(p + "City")}, {v(p + "State")} {v(p + "Zip")}";
            }
            // The end date goes through readValue, so only a complete date after 1900 counts; a
            // blank gives null, and the record stays active.
            DateTime? last = DateTime.TryParse(readValue(r.Map.First(m => m.col == r.End).c, r.End) as string, out DateTime l) ? l : (DateTime?)null;
            // Example: an end date of today gives InActive and one of tomorrow gives Active, the
            // same rule the list's status uses.
            bool active = last == null || last > DateTime.Today;
            r.Active.Text = active ? "Active" : "InActive";
            r.Active.BackColor = active ? Color.LightGreen : Color.Orange;
            // Only the expiry boxes of this record are refreshed.
            foreach (var pair in validDays.Where(d => r.Map.Any(m => m.c == d.Key))) showDaysValid(pair.Key);
            if (r.Table == "tblDrivers") showAge(mtxtDriverDOB, txtDriverAge, lblDriverAdultMinor);
            if (r.Table == "tblOwners") showAge(mtxtOwnerDOB, txtOwnerAge, lblOwnerAdultMinor);
            if (r.Table == "tblTrucks")
            {
                // A two-line description built from the truck boxes.
                lblTruckFullName.Text = $"{txtTruckYear.Text} {txtTruckMake.Text} {txtTruckModel.Text}  VIN {txtTruckVIN.Text}\nPlate {txtTruckPlate.Text} {txtTruckState.Text}  Tires {txtTruckTireCount.Text} x {txtTruckTireSize.Text}".Trim();
                showOwner(cmbTruckOwner, lblTruckOwner); showOwner(cmbTruckOwner2, lblTruckOwner2);
            }
            if (r.Table == "tblTrailers")
            {
                lblTrailerFullName.Text = $"{txtTrailerYear.Text} {txtTrailerMake.Text} {txtTrailerModel.Text} {cmbTrailerType.Text}  VIN {txtTrailerVIN.Text}".Trim();
                showOwner(cmbTrailerOwner, lblTrailerOwner);
            }
        }

        /// <summary>
        /// Example: an expiry 20 days from today shows 20 on orange, since every date before today
        /// plus 30 days is flagged. Past dates are flagged too and show a negative count. A blank
        /// or invalid date shows nothing, on the normal background.
        /// </summary>
        private void showDaysValid(MaskedTextBox date)
        {
            var d = dateText(date.Text, "yyyy-MM-dd");
            TextBox days = validDays[date];
            // d is yyyy-MM-dd text, which DateTime.Parse reads back.
            days.Text = d == null ? "" : ((DateTime.Parse(d) - DateTime.Today).TotalDays).ToString("0");
            days.BackColor = d != null && DateTime.Parse(d) < DateTime.Today.AddDays(30) ? Color.Orange : SystemColors.Window;
        }

        private static void showAge(MaskedTextBox dob, TextBox age, Label adultMinor)
        {
            if (!DateTime.TryParse(dateText(dob.Text, "yyyy-MM-dd"), out DateTime born)) { age.Text = ""; adultMinor.Text = ""; return; }
            // Subtracts one year while this year's day number is still below the day number of the
            // birth date. Example: born on day 200, with today day 150 of a year 24 years later,
            // gives 23.
            int years = DateTime.Today.Year - born.Year - (DateTime.Today.DayOfYear < born.DayOfYear ? 1 : 0);
            age.Text = years.ToString();
            // 18 and over counts as Adult.
            adultMinor.Text = years >= 18 ? "Adult" : "Minor";
        }

        /// <summary>
        /// Shows the owner picked in the box as a card: name, street, city line and phone.
        /// </summary>
        private void showOwner(ComboBox box, Label card)
        {
            // The value is the owner's sStaffNumber from fillOwnerBoxes; the blank row or no
            // selection gives an empty card.
            string id = box.SelectedValue?.ToString();
            DataRow o = string.IsNullOrWhiteSpace(id) ? null : query("SELECT * FROM tblOwners WHERE MC_Number = @mc AND sStaffNumber = @id LIMIT 1", new { mc = _MC, id }).AsEnumerable().FirstOrDefault();
            card.Text = o == null ? "" : $"{o["sFirstName"]} {o["sLastName"]}\n{o["sAddress"]}\n{o["sCity"]}, {o["sState"]} {o["sZip"]}\n{o["sPhone"]}";
        }

        #endregion

        #region saving, renumbering and documents

        /// <summary>
        /// Inserts a new record, or updates the one shown; the number must be given and may not
        /// belong to another record of the carrier.
        /// </summary>
        private bool saveRecord(Rec r, string dbId)
        {
            var values = new Dictionary<string, object>();
            // Every mapped control is read, so the statement below writes every mapped column,
            // with blanks as null unless Extra gives them a default.
            foreach (var (c, col) in r.Map) values[col] = readValue(c, col);
            // Read through readValue, so the number is already uppercased and formatted.
            string number = values[r.Number] as string;
            if (string.IsNullOrWhiteSpace(number))
            {
                showAlert.msg_Info($"Please enter the {r.Name} Number", "MISSING REQUIRED DATA");
                return false;
            }
            // findRecord searches only this carrier's records.
            DataRow existing = findRecord(r, number);
            // The shown record's number box now holds an unused number. The save is refused here,
            // and renumbering goes through changeNumber, which also rewrites References.
            if (existing == null && !string.IsNullOrEmpty(dbId))
            {
                showAlert.msg_Info($"To give this {r.Name} another number, please use 'Change {r.Name} Number'", "CHANGE " + r.Name.ToUpper() + " NUMBER");
                return false;
            }
            // The number belongs to a different record (or, with an empty dbId, to any record), so
            // nothing is saved over it.
            if (existing != null && existing[r.Id].ToString() != dbId)
            {
                showAlert.msg_Info($"{r.Name} {number} exists already.\nPlease select it from the list to update it, or use another number.", r.Name.ToUpper() + " EXISTS");
                return false;
            }
            // Extra runs after the checks and before Mc and Key are set, so it cannot override
            // them.
            r.Extra?.Invoke(values);
            values[r.Mc] = _MC;
            // Example: _MC "123" and number "T5" give "123_T5".
            values[r.Key] = _MC + "_" + number;
            var param = new DynamicParameters(values);
            // _id and _mc start with an underscore so they stay apart from the column parameters.
            param.Add("_id", dbId); param.Add("_mc", _MC);
            // INSERT when dbId is empty; otherwise an UPDATE of every mapped column plus Mc and
            // Key, limited to that id within the carrier. For the quick truck, the INSERT columns
            // are TrNumber, TrMake, TrModel, TrYear, TrStartDate, TrTireCount, TrTireSize, TrMC
            // and TrKey.
            string sql = string.IsNullOrEmpty(dbId)
                ? $"INSERT INTO {r.Table} ({string.Join(",", values.Keys)}) VALUES ({string.Join(",", values.Keys.Select(k => "@" + k))})"
                : $"UPDATE {r.Table} SET {string.Join(",", values.Keys.Select(k => k + " = @" + k))} WHERE {r.Id} = @_id AND {r.Mc} = @_mc";
            // A database error is shown and reported as false, and nothing is refreshed then.
            try { execute(sql, param); }
            catch (Exception ex)
            {
                showAlert.msg_Info($"{r.Name} {number} was not saved:\n{ex.Message}", "NOT SAVED");
                return false;
            }
            refreshMasters(r);
            return true;
        }

        /// <summary>
        /// Calls the Helper loader that matches the table; any other table calls none.
        /// </summary>
        private static void refreshMasters(Rec r)
        {
            switch (r.Table)
            {
                case "tblDrivers": Helper.get_drivers(); break;
                case "tblStaff": Helper.get_dispatchers(); break;
                case "tblOwners": Helper.get_owners(); break;
                case "tblTrucks": Helper.get_trucks(); break;
                case "tblTrailers": Helper.get_trailers(); break;
            }
        }

        private void saveShownRecord(Rec r)
        {
            // Updating an existing record asks for confirmation first; a new record is saved
            // without a question.
            if (!string.IsNullOrEmpty(r.DbId.Text) &&
                showAlert.msg_Question($"Click 'Yes' to confirm the update of {r.Name} {r.NumberBox.Text} data", $"UPDATING {r.Name.ToUpper()} DATA") != "Yes") return;
            if (!saveRecord(r, r.DbId.Text)) return;
            string number = readValue(r.NumberBox, r.Number) as string;
            // For staff, the login is saved after the record; if the login fails, the record stays
            // saved but the page is not reloaded.
            if (r.Table == "tblStaff" && !saveLogin(number, txtDispatcher_Username2.Text, txtDispatcher_Password2.Text, cmbDispatcher_UserLevel2.Text, checkBoxUserLocked.Checked)) return;
            loadList(r);
            // Reloads the saved row by number, which also fills DbId after an insert.
            showRecord(r, findRecord(r, number));
            showAlert.msg_Info($"{r.Name} {number} is saved", "SAVED");
        }

        /// <summary>
        /// Saves the login of a staff member in tblPwaosrsd: a new user name must be free within
        /// the carrier; a blank user name leaves the logins as they are.
        /// </summary>
        private bool saveLogin(string staffNumber, string userName, string password, string level, bool locked)
        {
            // Trimmed before the blank check, so a name of spaces alone counts as blank.
            userName = userName.Trim();
            if (userName == "") return true;
            // The staff member's own login row, if there is one, decides between UPDATE and
            // INSERT.
            DataRow mine = query("SELECT * FROM tblPwaosrsd WHERE MC = @mc AND staffNum = @s LIMIT 1", new { mc = _MC, s = staffNumber }).AsEnumerable().FirstOrDefault();
            // A name held by another staff member of the carrier, or by a login with no staff
            // number, is taken; the member's own login may keep its name.
            if (query("SELECT UserName FROM tblPwaosrsd WHERE MC = @mc AND UserName = @u AND (staffNum IS NULL OR staffNum <> @s)", new { mc = _MC, u = userName, s = staffNumber }).Rows.Count > 0)
            {
                showAlert.msg_Info($"The user name {userName} is in use already, please select a different one", "USER NAME EXISTS");
                return false;
            }
            // Checked after the name, so a taken name is reported first.
            if (string.IsNullOrWhiteSpace(password) || string.IsNullOrWhiteSpace(level))
            {
                showAlert.msg_Info("Login password and user level are required", "MISSING REQUIRED DATA");
                return false;
            }
            // by holds time.getUserName() and goes into SetupIP; key is _MC + "_" + userName.
            var p = new { mc = _MC, s = staffNumber, u = userName, pw = password.Trim(), lv = level.Trim(), lk = locked ? "Yes" : "No", by = time.getUserName(), key = _MC + "_" + userName };
            // An update changes the name, password, level, lock and key but keeps SetupIP and
            // DateSetup.
            execute(mine != null
                ? "UPDATE tblPwaosrsd SET UserName = @u, Password = @pw, UserLevel = @lv, Locked = @lk, unik_User_ID = @key WHERE MC = @mc AND staffNum = @s"
                : "INSERT INTO tblPwaosrsd (UserName,Password,UserLevel,MC,Locked,SetupIP,DateSetup,unik_User_ID,staffNum) VALUES(@u,@pw,@lv,@mc,@lk,@by,CURDATE(),@key,@s)", p);
            return true;
        }

        /// <summary>
        /// Gives the record shown a new number, in its own table and where the carrier's loads
        /// and assignments name it.
        /// </summary>
        private void changeNumber(Rec r)
        {
            // old is the number shown, which also serves as the InputBox default.
            string old = r.NumberBox.Text.Trim(), newNumber = old;
            // Only a record loaded from the list, with a DbId, can be renumbered.
            if (string.IsNullOrEmpty(r.DbId.Text)) { showAlert.msg_Info($"Please select the {r.Name} from the list first", "SELECT " + r.Name.ToUpper()); return; }
            if (Helper.InputBox($"Change {r.Name} Number", $"Enter the new number for {r.Name} {old}", ref newNumber) != DialogResult.OK) return;
            // Formatted the way readValue formats number columns, so the new number matches what
            // saveRecord would store.
            newNumber = frmSetupDepts.Identifier_Number_Formatted(newNumber.ToUpper().Trim());
            // A blank or unchanged number does nothing.
            if (newNumber == "" || newNumber == old) return;
            if (findRecord(r, newNumber) != null) { showAlert.msg_Info($"{r.Name} {newNumber} exists already", r.Name.ToUpper() + " EXISTS"); return; }
            var p = new { mc = _MC, old, n = newNumber, key = _MC + "_" + newNumber, id = r.DbId.Text };
            execute($"UPDATE {r.Table} SET {r.Number} = @n, {r.Key} = @key WHERE {r.Id} = @id AND {r.Mc} = @mc", p);
            // Each reference is limited to the carrier through that table's own carrier column;
            // for a driver, LoadDriver1 and LoadDriver2 in tblLoads1 are both rewritten wherever
            // they hold the old number.
            foreach (var (table, col, mc) in r.References) execute($"UPDATE {table} SET {col} = @n WHERE {mc} = @mc AND {col} = @old", p);
            refreshMasters(r);
            loadList(r);
            showRecord(r, findRecord(r, newNumber));
        }

        private void loadDocuments(Rec r)
        {
            // Shows this department's documents for the number in the box, newest (highest Doc_ID)
            // first, with Doc_Date as MM/dd/yyyy.
            r.Docs.DataSource = query("SELECT Doc_Title, DATE_FORMAT(Doc_Date, '%m/%d/%Y') AS Doc_Date, Doc_Name FROM tblTestDocs WHERE Doc_MC = @mc AND Doc_Dept = @d AND OtherIDNumber = @n ORDER BY Doc_ID DESC",
                new { mc = _MC, d = r.Dept, n = r.NumberBox.Text.Trim() });
        }

        /// <summary>
        /// Formats a documents grid after its data changes.
        /// </summary>
        private void documentsChanged(DataGridView docs)
        {
            docs.ReadOnly = true; docs.AllowUserToAddRows = false;
            docs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Hidden, but openDocument still reads the file name from the hidden cell.
            if (docs.Columns.Contains("Doc_Name")) docs.Columns["Doc_Name"].Visible = false;
            // Only the driver grid shows a count, in label61.
            if (docs == dgvDriverDocuments) { label61.Text = $"Documents: {docs.Rows.Count}"; label61.Visible = true; }
        }

        /// <summary>
        /// Opens the document in the row clicked in the viewer.
        /// </summary>
        private void openDocument(DataGridView docs, DataGridViewCellEventArgs e)
        {
            // The grid tells which kind of record it belongs to, and that kind's Dept supplies the
            // folder in the path.
            Rec r = records.Values.FirstOrDefault(x => x.Docs == docs);
            // RowIndex is -1 when the header is clicked.
            if (r == null || e.RowIndex < 0 || !docs.Columns.Contains("Doc_Name")) return;
            string name = docs.Rows[e.RowIndex].Cells["Doc_Name"].Value?.ToString();
            // The file path is Helper.doc_Destination, then Dept, then Doc_Name.
            if (!string.IsNullOrWhiteSpace(name))
                ManageDocuments.docViewerNewDoc(Helper.doc_Destination + "/" + r.Dept + "/" + name, r.Dept, _MC, Helper.doc_Destination, "No");
        }

        private void btnSetupAddNewDocument_Click(object sender, EventArgs e)
        {
            // Works on the selected full-setup tab; any other tab does nothing.
            if (tabControlFullSetup.SelectedTab == null || !records.TryGetValue(tabControlFullSetup.SelectedTab, out Rec r)) return;
            string number = r.NumberBox.Text.Trim();
            // The record must be saved first, because documents are filed under its number.
            if (string.IsNullOrEmpty(r.DbId.Text)) { showAlert.msg_Info($"Please select or save the {r.Name} before you add documents", "SELECT " + r.Name.ToUpper()); return; }
            // The choices come from tblListItems in the category Name + "Docs", e.g. "TruckDocs";
            // "Other" is always offered.
            var options = query("SELECT ListItem FROM tblListItems WHERE Category = @c ORDER BY ListItem", new { c = r.Name + "Docs" }).AsEnumerable().Select(x => x["ListItem"].ToString()).ToList();
            if (!options.Contains("Other")) options.Add("Other");
            ManageDocuments.getNewDocument(new ManageDocuments.documentDisplaySetup
            {
                deptNumber = r.Dept, deptName = r.Name, id_number = number, docTitle = $"{r.Name} {number} Document",
                dropDownOptions = options, showDocSelectionControls = "Yes",
            });
        }

        #endregion

        #region bulk templates

        /// <summary>
        /// Matches the template selector's text to a kind by its plural name, e.g. "Trailers";
        /// gives null when nothing matches.
        /// </summary>
        private Rec templateRecord() =>
            records.Values.FirstOrDefault(r => r.Name + "s" == cmbTemplateSelect.Text || (r.Table == "tblStaff" && cmbTemplateSelect.Text == "Dispatchers"));

        /// <summary>
        /// Saves a CSV template whose header row names the columns of the selected kind.
        /// </summary>
        private void btnTemplateDownload_Click(object sender, EventArgs e)
        {
            Rec r = templateRecord();
            if (r == null) { showAlert.msg_Info("Please select Dispatchers, Drivers, Owners, Trailers or Trucks first", "SELECT OPTION"); return; }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = cmbTemplateSelect.Text + "_Template.csv" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // Writes only a header row, in Map order; uploadTemplate matches these names
                // exactly.
                File.WriteAllText(dialog.FileName, string.Join(",", r.Map.Select(m => m.col)) + Environment.NewLine);
                // A failure to open the saved file is ignored; the file has been written by then.
                try { Helper.openItem(dialog.FileName); } catch { }
            }
        }

        /// <summary>
        /// Adds the rows of a filled template (CSV or Excel): each new number is saved as a new
        /// record; numbers that exist already are left as they are.
        /// </summary>
        private void btnTemplateUpload_Click(object sender, EventArgs e)
        {
            Rec r = templateRecord();
            if (r == null) { showAlert.msg_Info("Please select Dispatchers, Drivers, Owners, Trailers or Trucks first", "SELECT OPTION"); return; }
            string file;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "CSV or Excel (*.csv;*.xlsx;*.xls)|*.csv;*.xlsx;*.xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                file = dialog.FileName;
            }
            // The dialog is closed before the upload starts.
            uploadTemplate(r, file);
        }

        /// <summary>
        /// Each data row is written into the page's controls and read back through readValue, so
        /// uploaded values get the same formatting and checks as typed ones.
        /// </summary>
        private void uploadTemplate(Rec r, string file)
        {
            int added = 0; var skipped = new List<string>();
            // Chooses the CSV reader by file extension; any other file goes through the Excel
            // reader.
            using (var stream = File.OpenRead(file))
            using (var reader = file.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) ? ExcelDataReader.ExcelReaderFactory.CreateCsvReader(stream) : ExcelDataReader.ExcelReaderFactory.CreateReader(stream))
            {
                // An empty file changes nothing and shows no message.
                if (!reader.Read()) return;
                // The first row is the header; its names are trimmed.
                var header = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i)?.ToString().Trim()).ToList();
                while (reader.Read())
                {
                    foreach (var (c, col) in r.Map)
                    {
                        // A column missing from the header, or a header name that does not match
                        // exactly, leaves its control blank for that row.
                        int i = header.IndexOf(col);
                        object cell = i < 0 ? null : reader.GetValue(i);
                        // Excel date cells become yyyy-MM-dd text, which showValue parses into the
                        // date mask.
                        showValue(c, col, cell is DateTime d ? d.ToString("yyyy-MM-dd") : cell);
                    }
                    string number = readValue(r.NumberBox, r.Number) as string;
                    // Rows with no number are skipped without being counted.
                    if (string.IsNullOrEmpty(number)) continue;
                    // Existing numbers are only listed, never updated.
                    if (findRecord(r, number) != null) { skipped.Add(number); continue; }
                    // saveRecord with an empty id inserts; a row it rejects shows its own alert
                    // and is not counted.
                    if (saveRecord(r, "")) added++;
                }
            }
            // The last row stays in the controls until the page is cleared here.
            clearRecord(r);
            loadList(r);
            showAlert.msg_Info($"{added} {r.Name}(s) added." + (skipped.Count > 0 ? $"\nAlready set up, left as they are: {string.Join(", ", skipped)}" : ""), "BULK UPLOAD");
        }

        #endregion
    }
}
