/*
 * Event handlers and helpers for the safety form. When a driver, truck or trailer combo box gains
 * focus, it gets an auto-complete list built from the matching master DataTable. Other handlers
 * start a vehicle maintenance record, show the missing-documents report, total revenue and miles
 * for a date range, and build one combined audit file per driver. That file holds a summary
 * followed by each load's Confirmation and BOL documents. Some results travel through static
 * fields, so a value must be set or produced before it is read: ManageDocuments.getNewDocument
 * runs before document_display_setup.file_path is read, and saveExcelToPdf_Audit_Loads runs before
 * SavedExcelOrPDFDocument is read.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using ExcelDataReader;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.Safety;
namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// Builds one "MappingName,HeaderText,ActualWidth" entry per grid column. Two columns would
        /// give something like "No,Number,75\tName,Full Name,200".
        /// </summary>
        private void getColumnWidths(SfDataGrid sfDG)
        {
            List<string> colProp = new List<string>();
            foreach (GridColumn col in sfDG.Columns)
            {
                colProp.Add(string.Format("{0},{1},{2}",
                    col.MappingName,
                    col.HeaderText,
                    col.ActualWidth));
            }

            // Commas separate the fields inside an entry and tabs separate the entries.
            var propString = string.Join("\t", colProp);
        }

        private void calcDistanceBetweenTwoPoints()
        {
            double lat1 = 37.7749;
            double lat2 = 37.3363;
            double long1 = -122.4194;
            double long2 = -121.8947;
            var R = 3959; // Radius of the Earth in miles
            // Spherical law of cosines. The π/180 factors turn degrees into radians, and cos(π/2 −
            // lat) is the sine of the latitude. Acos returns radians in [0, π], so the result is
            // at most about π × 3959 ≈ 12,437 miles.
            var centralAngle = Math.Acos(Math.Cos(Math.PI / 2 - lat1 * Math.PI / 180) * Math.Cos(Math.PI / 2 - lat2 * Math.PI / 180) + Math.Sin(Math.PI / 2 - lat1 * Math.PI / 180) * Math.Sin(Math.PI / 2 - lat2 * Math.PI / 180) * Math.Cos((long1 - long2) * Math.PI / 180));
            var distance = R * centralAngle;
            Console.WriteLine("The distance is: " + distance);
        }

        private void btnSafetyAddNewMaintenance_Click(object sender, EventArgs e)
        {
            // Trim('s') strips 's' from both ends, so "Trucks" becomes "Truck" and "Trailers"
            // becomes "Trailer". Any other department, such as "Drivers", fails the check below
            // and the click does nothing.
            string dept = this.comboBoxDriverTruckTrailerGetDept.Text.Trim('s');
            string id = this.labelSelectedID.Text;
            if (new List<string>() { "truck", "trailer" }.Contains(dept.ToLower().Trim()))
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    ShowMessageForm($"Please make sure to select a {dept} above, before you enter a Maintenance Record", $"{dept} Selection Is Required", 400, 300);
                    return;
                }
                // The static path is cleared first. After getNewDocument returns, it is set from
                // ManageDocuments.document_display_setup, not from the local setup object.
                frmMaintenanceInput.newVehicleMaintenanceDocument = "";
                // Any value that does not start with "truck" can only be "trailer" here, because
                // of the check above.
                string dept_number = dept.ToLower().StartsWith("truck") ? Dept.TRUCK_DOCUMENTS : Dept.TRAILER_DOCUMENTS;
                ManageDocuments.documentDisplaySetup setup = new ManageDocuments.documentDisplaySetup();
                setup.deptName = dept.Trim('s');
                setup.deptNumber = dept_number;
                setup.showDeleteButton = "No";
                setup.showDocSelectionControls = "No";
                setup.id_number = id;
                setup.docTitle = "Maintenance Document";
                ManageDocuments.getNewDocument(setup);
                frmMaintenanceInput.newVehicleMaintenanceDocument = ManageDocuments.document_display_setup.file_path;
                // The static number and truck/trailer kind are assigned before the maintenance
                // form is created and shown.
                frmMaintenanceInput.newVehicleMaintenanceNumber = id;
                frmMaintenanceInput.newVehicleMaintenanceIsTruckOrTrailer = dept;
                frmMaintenanceInput f = new frmMaintenanceInput();
                f.Show();
            }
        }

        private void btnSafetyMissingDocuments_Click(object sender, EventArgs e)
        {
            // The report text is shown as-is in a 600 × 900 message form.
            string text = Safety.getMissingDocumentsReport(false);
            ShowMessageForm(text, "MISSING DOCUMENTS", 600, 900);
        }

        private void FixUp()
        {
        }

        #region SETUP AUTO-COMPLETES

        /// <summary>
        /// Picks the auto-complete setup from the combo box that gained focus. Each matching group
        /// returns after setup, and combo boxes not listed are left unchanged.
        /// </summary>
        private void Cmb_Enter(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            if (cb != null)
            {
                if (new List<ComboBox>() { cmbLoadDocumentDriver, cmbSettlementDocumentDriver, cmbFuelDocumentDriver,
                cmbGetDriverDocuments}.Contains(cb))
                {
                    // Drivers use the default "Drivers" department. They get minimum widths on
                    // columns 0–2, while trucks and trailers set only column 2.
                    List<AutoCompleteParams.AutoCompleteDataSource> autoCompleteSources = getAutoCompleteSources(Helper.master_Drivers);
                    AutoCompleteParams.SetupAutoComplete(new AutoCompleteParams()
                    {
                        comboBox = cb,
                        matchingColumn = 1,
                        SQL = "",
                        visibleColumns = new List<int>() { 0, 1, 2, 3, 4 },
                        minimumColumnWiths = new List<AutoCompleteParams.MinimumColumnWidth>()
                        {
                            new AutoCompleteParams.MinimumColumnWidth(){columnNumber = 0,columnWidth = 75},
                            new AutoCompleteParams.MinimumColumnWidth(){columnNumber = 1,columnWidth = 100},
                            new AutoCompleteParams.MinimumColumnWidth(){columnNumber = 2,columnWidth = 200}
                        },
                        classDataSource = autoCompleteSources
                    }, autoCompleteSafety);
                    return;
                }

                if (new List<ComboBox>() { cmbTruckDocumentTruck, cmbGetTruckDocuments }.Contains(cb))
                {
                    // Trucks and trailers share the same layout and differ only in their source
                    // table and department key.
                    List<AutoCompleteParams.AutoCompleteDataSource> autoCompleteSources = getAutoCompleteSources(Helper.master_Trucks, "Trucks");
                    AutoCompleteParams.SetupAutoComplete(new AutoCompleteParams()
                    {
                        comboBox = cb,
                        matchingColumn = 1,
                        SQL = "",
                        visibleColumns = new List<int>() { 0, 1, 2, 3, 4 },
                        minimumColumnWiths = new List<AutoCompleteParams.MinimumColumnWidth>()
                        {
                            new AutoCompleteParams.MinimumColumnWidth(){columnNumber = 2,columnWidth = 200}
                        },
                        classDataSource = autoCompleteSources
                    }, autoCompleteSafety);
                    return;
                }

                if (new List<ComboBox>() { cmbTrailerDocumentTrailer,cmbGetTrailerDocuments }.Contains(cb))
                {
                    List<AutoCompleteParams.AutoCompleteDataSource> autoCompleteSources = getAutoCompleteSources(Helper.master_Trailers, "Trailers");
                    AutoCompleteParams.SetupAutoComplete(new AutoCompleteParams()
                    {
                        comboBox = cb,
                        matchingColumn = 1,
                        SQL = "",
                        visibleColumns = new List<int>() { 0, 1, 2, 3, 4 },
                        minimumColumnWiths = new List<AutoCompleteParams.MinimumColumnWidth>()
                        {
                            new AutoCompleteParams.MinimumColumnWidth(){columnNumber = 2,columnWidth = 200}
                        },
                        classDataSource = autoCompleteSources
                    }, autoCompleteSafety);
                    return;
                }
            }
        }

        /// <summary>
        /// Turns master rows into auto-complete entries. A row's status is "" when its end-date
        /// column is blank and "Not Active" otherwise. The final sort is by status, then by name or
        /// description, so active entries come first: Baker with no end date is listed before Adams
        /// with one. The earlier OrderBy is overridden by this final sort. An unrecognised
        /// department returns an empty list.
        /// </summary>
        private List<AutoCompleteParams.AutoCompleteDataSource> getAutoCompleteSources(DataTable dataTable, string dept = "Drivers")
        {
            List<AutoCompleteParams.AutoCompleteDataSource> autoCompleteDataSources =
                new List<AutoCompleteParams.AutoCompleteDataSource>();
            if (dept == "Drivers")
            {
                autoCompleteDataSources = dataTable.AsEnumerable().Cast<DataRow>()
                    .Select(row => new RowAndStatus<DataRow, string>(row, string.IsNullOrWhiteSpace(row["EndDate"].ToString()) ? "" : "Not Active")).OrderBy(a => a.row["FullName"].ToString()).ToList().Select(a => new AutoCompleteParams.AutoCompleteDataSource()
                    {
                        Status = a._Status,
                        Number = a.row["DriverNumber"].ToString(),
                        Name = a.row["FullName"].ToString(),
                        CellPhone = a.row["CellPhone"].ToString(),
                        EmailAddress = a.row["EmailAddress"].ToString()
                    }).OrderBy(a => a.Status).ThenBy(a => a.Name).Select(a => a).ToList();
            }
            else if (dept == "Trucks")
            {
                autoCompleteDataSources = dataTable.AsEnumerable().Cast<DataRow>()
                    .Select(row => new RowAndStatus<DataRow, string>(row, string.IsNullOrWhiteSpace(row["TrEndDate"].ToString()) ? "" : "Not Active")).OrderBy(a => a.row["TrNumber"].ToString()).ToList().Select(a =>
                    {
                        AutoCompleteParams.AutoCompleteDataSource ac = new AutoCompleteParams.AutoCompleteDataSource();
                        ac.Status = a._Status;
                        ac.Number = a.row["TrNumber"].ToString();
                        // The description joins year, make and model with single spaces. Blank
                        // fields still leave their spaces.
                        ac.Description = a.row["TrYear"].ToString() + " " + a.row["TrMake"].ToString() + " " + a.row["TrModel"].ToString();
                        // The plate joins the registration and state, so "ABC123" and "TX" become
                        // "ABC123 TX".
                        ac.Plate_Number = a.row["TrRegistration"].ToString() + " " + a.row["TrStateReg"].ToString();
                        ac.VIN = a.row["TrVIN"].ToString();
                        return ac;
                    }).OrderBy(a => a.Status).ThenBy(a => a.Description).Select(a => a).ToList();
            }
            if (dept == "Trailers")
            {
                autoCompleteDataSources = dataTable.AsEnumerable().Cast<DataRow>()
                    .Select(row => new RowAndStatus<DataRow, string>(row, string.IsNullOrWhiteSpace(row["TrailEndDate"].ToString()) ? "" : "Not Active")).OrderBy(a => a.row["TrailNumber"].ToString()).ToList().Select(a =>
                    {
                        AutoCompleteParams.AutoCompleteDataSource ac = new AutoCompleteParams.AutoCompleteDataSource();
                        ac.Status = a._Status;
                        ac.Number = a.row["TrailNumber"].ToString();
                        ac.Description = a.row["TrailYear"].ToString() + " " + a.row["TrailMake"].ToString() + " " + a.row["TrailModel"].ToString();
                        ac.Plate_Number = a.row["TrailRegNumber"].ToString() + " " + a.row["TrailStateReg"].ToString();
                        ac.VIN = a.row["TrailVIN"].ToString();
                        return ac;
                    }).OrderBy(a => a.Status).ThenBy(a => a.Description).Select(a => a).ToList();
            }
            return autoCompleteDataSources;
        }

        #endregion

        #region EVENTS


        private void btnGetMilesAndRevenue_Click(object sender, EventArgs e)
        {
            // Picker text is reformatted to yyyy-MM-dd for the SQL string. BETWEEN includes both
            // end dates.
            string startDate = DateTime.Parse(this.dtpPeriodicStartDate.Text).ToString("yyyy-MM-dd");
            string endDate = DateTime.Parse(this.dtpPeriodicEndDate.Text).ToString("yyyy-MM-dd");
            // An aggregate query without GROUP BY returns one row even when no loads match. In
            // that case SUM gives NULL, its text is empty, and TryParse leaves each value at 0.
            DataTable dt = getData.get_dt("SELECT SUM(IFNULL(LoadAmount,0)) AS LineHaul,SUM(IFNULL(LoadDetention,0)) AS Detention,SUM(IFNULL(LoadTONU,0)) AS TONU, SUM(IFNULL(LoadMappedMileage,0)) AS LoadedMiles, SUM(IFNULL(LoadMappedDeadHeadMileage,0)) AS EmptyMiles FROM tblLoads1 WHERE LoadThisCo = '" + MCNumber + "' AND LoadDate BETWEEN '" + startDate + "' AND '" + endDate + "' AND Cancelled IS NULL");
            double revenue = 0, miles = 0, ave = 0;
            if (dt.Rows.Count > 0)
            {
                double lh, dt1, tonu, loaded, empty;
                _ = double.TryParse(dt.Rows[0]["LineHaul"].ToString(), out lh);
                _ = double.TryParse(dt.Rows[0]["Detention"].ToString(), out dt1);
                _ = double.TryParse(dt.Rows[0]["TONU"].ToString(), out tonu);
                _ = double.TryParse(dt.Rows[0]["LoadedMiles"].ToString(), out loaded);
                _ = double.TryParse(dt.Rows[0]["EmptyMiles"].ToString(), out empty);
                // Example: line haul 1800 + detention 150 + TONU 50 gives revenue 2000. Loaded 900
                // + empty 100 gives 1000 miles, so the average is 2.00 per mile.
                miles = loaded + empty;
                revenue = lh + dt1 + tonu;
                // When there are no miles, the average is 0 instead of dividing by zero.
                ave = miles != 0 ? revenue / miles : 0;
            }

            this.txtPeriodicMiles.Text = miles.ToString("#,##0.0");
            this.txtPeriodicRevenue.Text = revenue.ToString("$ #,##0.00");
            // With the example above, the form shows "1,000.0", "$ 2,000.00" and "Average rate: $
            // 2.00/mile".
            this.lblPeriodicAveRate.Text = "Average rate: " + ave.ToString("$ #,##0.00") + "/mile";
        }

        private void btnGetAuditLists_Click(object sender, EventArgs e)
        {
            auditSafety a = new auditSafety();
        }

        private void btnLoadDocumentGet_Click(object sender, EventArgs e)
        {
            string startDate = DateTime.Parse(this.dtpLoadDocumentFrom.Text).ToString("yyyy-MM-dd");
            string endDate = DateTime.Parse(this.dtpLoadDocumentTo.Text).ToString("yyyy-MM-dd");
            // The selected value is used when there is one. Otherwise the typed text is used, and
            // a blank result ends the click with no message.
            string driverNumber = this.cmbLoadDocumentDriver.SelectedValue?.ToString() is string driverNum ? driverNum : this.cmbLoadDocumentDriver.Text.Trim();
            if (string.IsNullOrWhiteSpace(driverNumber))
            {
                return;
            }
            string escapedDriverNumber = MySql.Data.MySqlClient.MySqlHelper.EscapeString(driverNumber);
            // COALESCE walks from Stop12 down to Stop1, so the delivery is the highest-numbered
            // stop that is not null. Loads come back in date and time order, which sets the page
            // order later.
            DataTable dt = getData.get_dt($"SELECT LoadNumber,LoadDriver1 AS Driver,LoadDate AS Pick_Up_Date,LoadLastStopDate AS Delivery_Date,Stop1 AS Pick_Up,COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) AS Delivery FROM tblLoads1 WHERE LoadThisCo = '{MCNumber}' AND LoadDriver1 = '{escapedDriverNumber}' AND (Cancelled IS NULL OR LENGTH(Cancelled) < 2) AND LoadDate BETWEEN '{startDate}' AND '{endDate}' ORDER BY LoadDate ASC,LoadTime ASC");

            List<string> loadNumbers = dt.AsEnumerable().Select(d => d["LoadNumber"].ToString()).ToList();
            // If no loads match, the IN list is just '' and no documents are found.
            DataTable dt1 = getData.get_dt($"SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Title FROM tblTestDocs WHERE Doc_MC = '{MCNumber}' AND Doc_Title IN('Confirmation','BOL') AND LoadNumber IN('{string.Join("','", loadNumbers.Select(n => MySql.Data.MySqlClient.MySqlHelper.EscapeString(n)).ToArray())}')");
            // Every driver row for the MC is fetched and passed to the summary builder along with
            // the chosen driver number.
            DataTable driverFullName = DapperAccess.dt_getMySQL($"SELECT * FROM tblDrivers WHERE MC_Number = '{MCNumber}'", "");
            try
            {
                ManageDocuments.saveExcelToPdf_Audit_Loads(dt, startDate, endDate, driverFullName, driverNumber);
            }
            catch (Exception ex)
            {
                ShowMessageForm("The audit summary could not be saved: " + ex.Message, "Audit Summary", 400, 300);
                return;
            }
            // The audit summary sheet always goes first in the combined file. If saving it fails,
            // no combined file is made.
            List<string> docsToCombine = new List<string>() { ManageDocuments.SavedExcelOrPDFDocument };
            foreach (string loadNumber in loadNumbers)
            {
                // Quotes are doubled for DataTable filter syntax. Sorting Doc_Title descending
                // puts each load's Confirmation before its BOL.
                foreach (DataRow row in dt1.Select($"LoadNumber = '{loadNumber.Replace("'", "''")}'", "Doc_Title DESC"))
                {
                    // Documents are expected under Doc_Destination/department/name.
                    string path = Doc_Destination + @"/" + row["Doc_Dept"].ToString() + @"/" + row["Doc_Name"].ToString();
                    if (!File.Exists(path))
                    {
                        // A file missing locally triggers the download object's constructor, and
                        // the check below tests again. Files still missing are skipped without
                        // notice.
                        ELNEBEX.BusinessLogic.files_ftp.ftp_Download_Doc docDownload = new BusinessLogic.files_ftp.ftp_Download_Doc(row["Doc_Name"].ToString(), row["Doc_Dept"].ToString());
                    }
                    if (File.Exists(path))
                    {
                        docsToCombine.Add(path);
                    }
                }
            }
            // The viewer opens only if the combined file actually exists on disk.
            string doc = ManageDocuments.combineDocuments(docsToCombine);
            if (File.Exists(doc))
            {
                ManageDocuments.docViewerNewDoc(doc, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "Yes", "No", false, false, "");
            }
        }

        #endregion
    }
}
