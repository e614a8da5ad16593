/*
 * Builds two compliance texts for a carrier MC number. getMissingDocumentsReport loads the
 * required document titles per unit category, the uploaded documents and the active drivers,
 * trucks and trailers. For each unit it lists every required, non-optional title with no matching
 * upload and adds the same entries to the shared static MissingDocs list. Unless only that list is
 * asked for, it also writes the text to a file and opens it. GET_SAFETY_NOTICES loads driver and
 * truck records through parameterized queries and keeps fields flagged Orange or Red on active
 * units that a settings list does not exclude. It then sums those fields up in a short notice
 * string.
 */
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// Returns the report text in both modes. When getClassListOnly is true, only MissingDocs
        /// and the return value are produced, and no file is written or opened. Each call replaces
        /// MissingDocs with a new list, so callers must read it after this method returns and
        /// before the next call.
        /// </summary>
        public static string getMissingDocumentsReport(bool getClassListOnly = false)
        {
            MissingDocs = new List<MissingDoc>();
            // The output path is built only while missingDocumentList is still blank, so a path
            // set earlier is kept across calls.
            if (string.IsNullOrWhiteSpace(Safety.missingDocumentList))
            {
                Safety.missingDocumentList = string.Format(@"{0}/{1}/{2}", Helper.doc_Destination, Dept.FMCSA_AUDIT_DOCUMENTS, "MissingDocs.txt");
            }

            var missingDocFile = new System.IO.FileInfo(Safety.missingDocumentList);
            // The folder is created even when getClassListOnly is true, so the later WriteAllText
            // call finds its directory in place.
            if (!string.IsNullOrWhiteSpace(Safety.missingDocumentList) && !missingDocFile.Directory.Exists)
            {
                missingDocFile.Directory.Create();
            }

            var missingDocList = "MISSING DOCUMENTS.\n\n";
            // Item1 of Helper.carrier is the MC number that filters every carrier query and is
            // stamped onto each MissingDoc entry. A null value becomes an empty string in the SQL
            // text but stays null in the entries.
            var mcCarrierNumber = Helper.carrier.Item1;
            // Backslashes and single quotes are doubled so the value can sit inside a quoted SQL
            // literal; for example AB'1 becomes AB''1.
            var mcCarrierSql = (mcCarrierNumber ?? "").Replace("\\", "\\\\").Replace("'", "''");
            // Required titles come from tblListItems for the three unit categories, leaving out
            // the item 'Other'. The Description column marks some of these titles as optional.
            var getListItems_sql = "SELECT ListItem,Category,Description FROM tblListItems WHERE Category IN('DriverDocs','TruckDocs','TrailerDocs') AND NOT(ListItem) IN('Other') ORDER BY Category ASC, ListItem ASC";
            // Uploads are matched later only by OtherIDNumber and Doc_Title, so this department
            // filter decides which uploads can satisfy a requirement. A trailer's document counts
            // only if it carries one of these two department codes.
            var getIdDocs_sql = "SELECT OtherIDNumber,Doc_Title,Doc_Dept FROM tblTestDocs WHERE Doc_MC = '" + mcCarrierSql + "' AND Doc_Dept IN('1002','1003') AND NOT(Doc_Title) IN('Truck Maintenance','Trailer Maintenance') ORDER BY Doc_Dept ASC";
            // A unit counts as active when its end date is null or shorter than two characters, so
            // an empty or one-character end date is treated as not ended; the truck and trailer
            // queries use the same test.
            var getActiveDriver_sql = "SELECT DriverNumber,FullName,CellPhone FROM tblDrivers WHERE MC_Number = '" + mcCarrierSql + "' AND (LENGTH(EndDate) < 2 OR EndDate IS NULL)";
            var getActiveTrucks_sql = "SELECT TrNumber,CONCAT(TrYear,' ',TrMake,' ',TrModel) AS Truck FROM tblTrucks WHERE TrMC = '" + mcCarrierSql + "' AND (LENGTH(TrEndDate) < 2 OR TrEndDate IS NULL)";
            var getActiveTrailers_sql = "SELECT TrailNumber,CONCAT(TrailYear,' ',TrailMake,' ',TrailModel) AS Trailer FROM tblTrailers WHERE TrailMC = '" + mcCarrierSql + "' AND (LENGTH(TrailEndDate) < 2 OR TrailEndDate IS NULL)";

            var carrierListItems = getData.get_dt(getListItems_sql);
            // Optional titles are matched case-insensitively on Description and kept together with
            // their category. The same title can therefore be optional in one category and
            // required in another.
            var optionalListItems = carrierListItems.AsEnumerable().Where(drr => drr["Description"].ToString().ToLower() == "optional").OrderBy(drr => drr["ListItem"].ToString()).Select(drr => new { doc_title_name = drr["ListItem"].ToString(), doc_dept = drr["Category"].ToString() }).ToList();
            var uploadedDocs = getData.get_dt(getIdDocs_sql);
            var activeDrivers = getData.get_dt(getActiveDriver_sql);
            var activeTrucks = getData.get_dt(getActiveTrucks_sql);
            var activeTrailers = getData.get_dt(getActiveTrailers_sql);

            foreach (DataRow drr in activeDrivers.AsEnumerable())
            {
                var driverNumber = drr["DriverNumber"].ToString();
                var doc_dept_name = "DriverDocs";
                missingDocList += "DRIVER: " + driverNumber + " - " + drr["FullName"].ToString() + "\n\n";

                // DataTable.Select filters the in-memory list of required titles down to this
                // category, and it runs again for every driver.
                foreach (DataRow listItem in carrierListItems.Select("Category = '" + doc_dept_name + "'"))
                {
                    var doc_title = listItem["ListItem"].ToString();
                    // A title is reported when it is not optional for this category and no
                    // uploaded row has this driver's number as OtherIDNumber with the same title.
                    // Quotes in both values are doubled for the DataTable filter expression. For
                    // example, driver 12 with required titles A and B and only an upload for A
                    // gets B listed.
                    if (optionalListItems.Where(a => a.doc_title_name == doc_title && a.doc_dept == doc_dept_name).Select(a => a).ToList().Count < 1
                        && uploadedDocs.Select("OtherIDNumber = '" + driverNumber.Replace("'", "''") + "' AND Doc_Title = '" + doc_title.Replace("'", "''") + "'").Count() < 1)
                    {
                        missingDocList += doc_title + "\n";
                        MissingDocs.Add(new MissingDoc { Missing_Document = doc_title, ID_Number = driverNumber, MC_Number = mcCarrierNumber, Dept = doc_dept_name });
                    }
                }
                // The separator is added even when nothing was missing, so every active unit
                // appears in the report, possibly with an empty list.
                missingDocList += "\n*****    *****\n\n";
            }

            // Trucks go through the same steps as drivers, matched against uploads by truck number
            // and checked against the TruckDocs titles.
            foreach (DataRow drr in activeTrucks.AsEnumerable())
            {
                var truckNumber = drr["TrNumber"].ToString();
                var doc_dept_name = "TruckDocs";
                missingDocList += "TRUCK: " + truckNumber + " - " + drr["Truck"].ToString() + "\n\n";

                foreach (DataRow listItem in carrierListItems.Select("Category = '" + doc_dept_name + "'"))
                {
                    var doc_title = listItem["ListItem"].ToString();
                    if (optionalListItems.Where(a => a.doc_title_name == doc_title && a.doc_dept == doc_dept_name).Select(a => a).ToList().Count < 1
                        && uploadedDocs.Select("OtherIDNumber = '" + truckNumber.Replace("'", "''") + "' AND Doc_Title = '" + doc_title.Replace("'", "''") + "'").Count() < 1)
                    {
                        missingDocList += doc_title + "\n";
                        MissingDocs.Add(new MissingDoc { Missing_Document = doc_title, ID_Number = truckNumber, MC_Number = mcCarrierNumber, Dept = doc_dept_name });
                    }
                }
                missingDocList += "\n*****    *****\n\n";
            }

            // Trailers repeat the same steps, matched by trailer number against the TrailerDocs
            // titles.
            foreach (DataRow drr in activeTrailers.AsEnumerable())
            {
                var trailerNumber = drr["TrailNumber"].ToString();
                var doc_dept_name = "TrailerDocs";
                missingDocList += "TRAILER: " + trailerNumber + " - " + drr["Trailer"].ToString() + "\n\n";

                foreach (DataRow listItem in carrierListItems.Select("Category = '" + doc_dept_name + "'"))
                {
                    var doc_title = listItem["ListItem"].ToString();
                    if (optionalListItems.Where(a => a.doc_title_name == doc_title && a.doc_dept == doc_dept_name).Select(a => a).ToList().Count < 1
                        && uploadedDocs.Select("OtherIDNumber = '" + trailerNumber.Replace("'", "''") + "' AND Doc_Title = '" + doc_title.Replace("'", "''") + "'").Count() < 1)
                    {
                        missingDocList += doc_title + "\n";
                        MissingDocs.Add(new MissingDoc { Missing_Document = doc_title, ID_Number = trailerNumber, MC_Number = mcCarrierNumber, Dept = doc_dept_name });
                    }
                }
                missingDocList += "\n*****    *****\n\n";
            }
            // On a full run the file is overwritten each time, and it is opened only if it exists
            // after the write.
            if (!getClassListOnly)
            {
                System.IO.File.WriteAllText(missingDocFile.FullName, missingDocList);
                if (missingDocFile.Exists)
                {
                    Helper.openItem(missingDocFile.FullName);
                }
            }
            return missingDocList;
        }

        public static void getSelectedDeptMaintenanceRecordsAndFiles(string whichGroup, string whichID)
        {
            try
            {

            }
            catch { }
        }

        /// <summary>
        /// Returns an empty string when no active driver or truck has a flagged field. Otherwise it
        /// returns one paragraph per unit kind, drivers first, joined by a newline.
        /// </summary>
        public static string GET_SAFETY_NOTICES(string MC)
        {
            // Only the first column of the first row is read, as one comma-separated list of field
            // names. Entries are compared exactly, so a space after a comma becomes part of the
            // name.
            var getFieldsToExclude_dt = ELNEBEX.DataAccess.DapperAccess.dt_getMySQL("SELECT ListItem FROM tblListItems WHERE Category = 'Safety_Notices_Fields_To_Exclude'", "");
            var FieldsToExclude = new List<string>();

            if (getFieldsToExclude_dt != null && getFieldsToExclude_dt.Rows.Count > 0 && getFieldsToExclude_dt.Columns.Count > 0)
            {
                // With no settings row, FieldsToExclude stays empty and every flagged field is
                // reported.
                FieldsToExclude = getFieldsToExclude_dt.Rows[0][0].ToString().Split(',').ToList();
            }
            // Each entry has the form column name, display name, width. Driver entries are joined
            // with tabs and split on tabs, while the truck and trailer texts below are split on
            // CRLF pairs inside their verbatim strings.
            var driverHeaders = ("DriverID,DriverID,0" +
                    "\tDriverNumber,Driver Number,75" +
                    "\tFullName,Full Name,200" +
                    "\tDriverLicense,Driver License Number,150" +
                    "\tDriverLicenseState,Driver License State,60" +
                    "\tCDL_Since,CDL Start Date,100" +
                    "\tExpDate,Driver License Expiration Date,100" +
                    "\tMedicalCardExpDate,Medical Card Expiration Date,100" +
                    "\tStartDate,Driver Start Date,100" +
                    "\tEndDate,Driver Last Date,100" +
                    "\tMVR_ExpDate,MVR Report Date,100" +
                    "\tDrugClearingHouseDate,Driver's Drug & Alcohol Cleared Date,100" +
                    "\tCertificationOfViolationsDate,Certificate Of Violation Date,100" +
                    "\tCurrentPayPlan,Current Pay Plan,100" +
                    "\tDriverPayPercent,Driver Pay Percent,75" +
                    "\tDispatchPercent,Carrier Percent,75" +
                    "\tELD_UserName,E.L.D. User Name,200").Split('\t').ToList();
            var truckHeaders = @"TruckID,TruckID,100
TrNumber,Truck Number,60
TrVIN,VIN,150
TrYear,Truck Year,60
TrMake,Truck Make,150
TrModel,Truck Model,150
TrRegistration,Plate Number,100
TrStateReg,Plate State,60
TrExpDate,Plate Expiration Date,80
TrStartDate,Truck Start Date,80
TrEndDate,Truck End Date,80
TrInspectionDate,Last Federal Inspection Date,80
TrInspectionStateDate,Last State Inspection Date,80
TrInsuredThru,Cargo Insurance Expiration Date,80
TrInsuredLiabilityThru,Liability Insurance Expiration Date,80
TrTireSize,Tire Size,85
TrTireCount,Number Of Tires,60
ELD_ID,E.L.D. Device ID,125
LastService,Last Maintenance Date,80
DOT_Inspections,DOT Inspections,100
Latest_Violation,Latest Violation Date,80".Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var trailerHeaders = @"TrailerID,TrailerID,100
TrailNumber,Trailer Number,80
TrailVIN,VIN,150
TrailYear,Year,60
TrailMake,Make,150
TrailModel,Model,150
TrailRegNumber,Plate Number,100
TrailStateReg,Plate State,60
TrailRegExpDate,Plate Expires,80
TrailStartDate,Trailer Start Date,80
TrailEndDate,Trailer End Date,80
TrailInspectionDate,Federal Inspection Date,80
TrailInspectionStateDate,State Inspection Date,80
TrailInsuredThru,Insurance Expires,80
TrailInsuredLiabilityThru,Liability Insurance Expires,80
TrailTireSize,Tire Size,95
TrailTireCount,Tire Count,60
LastService,Last Maintenance Date,80
DOT_Inspections,DOT Inspections,100
Latest_Violation,Latest Violation,80".Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // Only entries with more than two comma-separated parts are kept. Each is cut down to
            // its column name and display name, which are used to label flagged fields; the widths
            // are dropped.
            var driverHeadersDataList = driverHeaders.Select(str => new { list = str.Split(',') }).Where(a => a.list.Length > 2).Select(a => new { dbname = a.list[0], displayName = a.list[1] }).ToList();
            var truckHeadersDataList = truckHeaders.Select(str => new { list = str.Split(',') }).Where(a => a.list.Length > 2).Select(a => new { dbname = a.list[0], displayName = a.list[1] }).ToList();

            // MC is passed as a query parameter here. Rows are ordered by end date and then by
            // start date.
            var all_drivers = DapperAccess.getDataSimpleMySQL<SafetyDrivers, object>("SELECT DriverID,DriverLicense,DriverLicenseState,ExpDate,MedicalCardExpDate,DriverNumber,FullName,StartDate,EndDate,DispatchPercent,DriverPayPercent,CurrentPayPlan,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,ELD_UserName,ELD_DriverID_Number FROM tblDrivers WHERE MC_Number = @MC_Number ORDER BY EndDate,StartDate", new { MC_Number = MC });
            // A tire count is kept only when the ASCII code of its first character lies between 48
            // and 56; otherwise '10' is returned. LastService is the latest maintenance date on or
            // before today in Dept 1003 for this truck number under the same MC.
            var all_trucks = DapperAccess.getDataSimpleMySQL<SafetyTrucks, object>("SELECT TruckID,TrNumber,TrVIN,TrYear,TrMake,TrModel,TrRegistration,TrExpDate,TrInsuredThru,TrInsuredLiabilityThru,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrTireSize,CASE WHEN ASCII(TrTireCount) BETWEEN 48 AND 56 THEN TrTireCount ELSE '10' END AS TrTireCount,ELD_ID,TrStateReg,(SELECT Date FROM tblTruckMaintenance WHERE Dept = '1003' AND MC_Number = @TrMC AND Truck_Number = TrNumber AND Date <= CURDATE() ORDER BY Date DESC LIMIT 1) AS LastService FROM tblTrucks WHERE TrMC = @TrMC ORDER BY TrEndDate,TrStartDate", new { TrMC = MC });
            // Trailers use the same tire-count test with '8' as the fallback, and take LastService
            // from Dept 1004 rows matched on the trailer number.
            var all_trailers = DapperAccess.getDataSimpleMySQL<SafetyTrailers, object>("SELECT TrailerID,TrailNumber,TrailVIN,TrailYear,TrailMake,TrailModel,TrailRegNumber,TrailStateReg,TrailRegExpDate,TrailStartDate,TrailEndDate,TrailInspectionDate,TrailInspectionStateDate,TrailInsuredThru,TrailInsuredLiabilityThru,TrailTireSize,CASE WHEN ASCII(TrailTireCount) BETWEEN 48 AND 56 THEN TrailTireCount ELSE '8' END AS TrailTireCount,TrailStateReg,(SELECT Date FROM tblTruckMaintenance WHERE Dept = '1004' AND MC_Number = @TrailMC AND Truck_Number = TrailNumber AND Date <= CURDATE() ORDER BY Date DESC LIMIT 1) AS LastService FROM tblTrailers WHERE TrailMC = @TrailMC ORDER BY TrailEndDate,TrailStartDate", new { TrailMC = MC });

            // Only drivers with a null EndDate are checked. Each ColorCodes entry colored Orange
            // or Red becomes one row, with Orange described as expiring within 30 days and Red as
            // expired. Its label comes from the driver header list and is null when the field has
            // no header.
            var driverCodes = all_drivers.Where(sd => sd.EndDate == null)
                .SelectMany(sd => sd.ColorCodes, (sd, fld) => new { sd, fld })
                .Where(a => a.fld.FieldColor == Color.Orange || a.fld.FieldColor == Color.Red)
                .Where(a => !FieldsToExclude.Contains(a.fld.FieldName))
                .Select(a => new { DriverNumber = a.sd.DriverNumber, DriverName = a.sd.FullName, ExpiringFieldName = a.fld.FieldName, ExpiringFieldDisplayName = driverHeadersDataList.Where(c => c.dbname == a.fld.FieldName).Select(c => c.displayName).FirstOrDefault(), FieldColor = a.fld.FieldColor, DiscriptionString = a.fld.FieldColor == Color.Orange ? "Expires within the next 30 days" : "Has expired" }).ToList();
            // The result for driver numbers supplies the driver count in the notice, through its
            // Count. The result for field names supplies the lines listed under it, one Item1
            // each.
            var drivers_dup_count = ELNEBEX.BusinessLogic.formats.format.FindDuplicateLinQTuple(driverCodes.Select(a => a.DriverNumber).ToArray(), 0);
            var expiring_drivers_dup_count = ELNEBEX.BusinessLogic.formats.format.FindDuplicateLinQTuple(driverCodes.Select(a => a.ExpiringFieldName).ToArray(), 0);

            // Trucks are flagged the same way, but only those with a null TrEndDate, and they are
            // labeled from the truck header list.
            var trucksCodes = all_trucks.Where(sd => sd.TrEndDate == null)
                .SelectMany(sd => sd.ColorCodes, (sd, fld) => new { sd, fld })
                .Where(a => a.fld.FieldColor == Color.Orange || a.fld.FieldColor == Color.Red)
                .Where(a => !FieldsToExclude.Contains(a.fld.FieldName))
                .Select(a => new { TruckNumber = a.sd.TrNumber, TruckYearMakeModel = a.sd.TrYear + " " + a.sd.TrMake + " " + a.sd.TrModel, ExpiringFieldName = a.fld.FieldName, ExpiringFieldDisplayName = truckHeadersDataList.Where(c => c.dbname == a.fld.FieldName).Select(c => c.displayName).FirstOrDefault(), FieldColor = a.fld.FieldColor, DiscriptionString = a.fld.FieldColor == Color.Orange ? "Expires within the next 30 days" : "Has expired" }).ToList();
            var trucks_dup_count = ELNEBEX.BusinessLogic.formats.format.FindDuplicateLinQTuple(trucksCodes.Select(a => a.TruckNumber).ToArray(), 0);
            var expiring_trucks_dup_count = ELNEBEX.BusinessLogic.formats.format.FindDuplicateLinQTuple(trucksCodes.Select(a => a.ExpiringFieldName).ToArray(), 0);

            var driverExpiringDocuments = "";
            var truckExpiringDocuments = "";

            // Drivers are summed up only when the count is above zero. A count of 1 gives the
            // singular wording, while 3 gives "There are 3 drivers that have" followed by the
            // field names, one per line.
            if (drivers_dup_count.Count > 0)
            {
                driverExpiringDocuments = (drivers_dup_count.Count == 1 ? "There is 1 driver that has" : "There are " + drivers_dup_count.Count + " drivers that have") + " 1 or more of the following, either outstanding, expiring or expired: \n" + string.Join("\n", expiring_drivers_dup_count.Select(a => a.Item1).ToArray());
            }
            if (trucks_dup_count.Count > 0)
            {
                truckExpiringDocuments = (trucks_dup_count.Count == 1 ? "There is 1 truck that has" : "There are " + trucks_dup_count.Count + " trucks that have") + " 1 or more of the following, either outstanding, expiring or expired: \n" + string.Join("\n", expiring_trucks_dup_count.Select(a => a.Item1).ToArray());
            }
            var driversAndTrucksString = "";
            // The two paragraphs are joined with a newline only when both exist. Otherwise
            // whichever one is not blank is returned alone.
            if (!string.IsNullOrWhiteSpace(driverExpiringDocuments) && !string.IsNullOrWhiteSpace(truckExpiringDocuments))
            {
                driversAndTrucksString = driverExpiringDocuments + "\n" + truckExpiringDocuments;
            }
            else if (!string.IsNullOrWhiteSpace(driverExpiringDocuments))
            {
                driversAndTrucksString = driverExpiringDocuments;
            }
            else if (!string.IsNullOrWhiteSpace(truckExpiringDocuments))
            {
                driversAndTrucksString = truckExpiringDocuments;
            }

            return driversAndTrucksString;
        }
    }
}
