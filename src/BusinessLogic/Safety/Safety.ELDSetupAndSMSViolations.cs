/*
 * Turns ELD or CSV driver and truck data into new rows in an MC's driver and truck tables, and
 * builds SMS inspection summaries from FMCSA data. setupDriverAndTrucksFromELD loads the source
 * lists and reports entries that lack a truck or driver number. It then inserts the entries not
 * yet stored under the MC, with fixed default values, and sets their date fields with follow-up
 * UPDATE statements. getSAFERInspectionReportUrl finds an inspection report path inside the page
 * text held in SAFER_OuterHtml. GetSMSViolations walks an inspections table from a DataSet, joins
 * each row to its violations by inspection number, totals weights and OOS marks, and matches the
 * plate to a truck and driver.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using static ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// Returns the report lines plus the sizes of the filtered new-driver and new-truck lists.
        /// These are counts of rows sent to INSERT IGNORE, which can differ from the rows the
        /// database actually kept.
        /// </summary>
        public static (List<string> resultsMessage, int newDrivers, int newTrucks) setupDriverAndTrucksFromELD(string API, string MC, bool GetDriversFromCSV = false, bool GetTrucksFromCSV = false, string DriverCSV_FilePath = "", string TruckCSV_FilePath = "")
        {
            (List<Safety.DriversFromELD>, List<Safety.TrucksFromELD>) driversAndTrucks;

            // The ELD API is used only when both the API key and MC are non-blank. Otherwise the
            // CSV flags and paths choose the source, and an empty API string is passed.
            if (!string.IsNullOrWhiteSpace(API) && !string.IsNullOrWhiteSpace(MC))
            {
                driversAndTrucks = Safety.getDriversAndTrucks(API);
            }
            else
            {
                driversAndTrucks = Safety.getDriversAndTrucks("", GetDriversFromCSV, GetTrucksFromCSV, DriverCSV_FilePath, TruckCSV_FilePath);
            }

            // MC is escaped for use inside the quoted SQL literals below. A null MC becomes an
            // empty string, so the lookups then match rows with an empty MC.
            string safeMC = MySqlHelper.EscapeString(MC ?? "");

            // VINs and driver numbers are upper-cased in SQL. The DataTable.Select checks below
            // also upper-case the incoming value, so the comparison ignores case.
            DataTable existingTrucks = ELNEBEX.DataAccess.getData.get_dt("SELECT UPPER(TrVIN) AS TrVIN FROM tblTrucks WHERE TrMC = '" + safeMC + "' AND TrVIN IS NOT NULL");
            DataTable existingDrivers = ELNEBEX.DataAccess.getData.get_dt("SELECT UPPER(DriverNumber) AS DriverNumber FROM tblDrivers WHERE MC_Number = '" + safeMC + "' AND DriverNumber IS NOT NULL");

            List<Safety.TrucksFromELD> trucksfromELD = driversAndTrucks.Item2;
            List<Safety.DriversFromELD> driversfromELD = driversAndTrucks.Item1;

            // Trucks without a number are only reported here; the newTrucks filter drops them from
            // the insert as well.
            List<string> trucksWithNoNumber = trucksfromELD.Where(tr => string.IsNullOrWhiteSpace(tr.TruckNumber)).Select(tr => "VIN: " + tr.VIN + " - Description: " + tr.Year + " " + tr.Make + " " + tr.Model).ToList();
            List<string> result = new List<string>();
            // Each section starts with a heading prefixed by a newline, then lists either its
            // entries or a single "**  None" line.
            result.Add("\nTRUCKS MISSING TRUCK NUMBER");
            if (trucksWithNoNumber.Count > 0)
                result.AddRange(trucksWithNoNumber);
            else
                result.Add("**  None");

            List<string> driversWithNoNumber = driversfromELD.Where(dr => string.IsNullOrWhiteSpace(dr.DriverNumber)).Select(dr => "License: " + dr.LicenseNumber + " - Name: " + dr.FirstName + " " + dr.LastName + "  Email: " + dr.Email).ToList();
            result.Add("\nDRIVERS MISSING DRIVER NUMBER");
            if (driversWithNoNumber.Count > 0)
                result.AddRange(driversWithNoNumber);
            else
                result.Add("**  None");
            // TrStartDate, the inspection dates and MonthsActive are written into the SQL text as
            // literals of today, with MonthsActive as six digits of year then month. TruckID is
            // NULL so the database assigns it. INSERT IGNORE skips rows that hit a duplicate key
            // instead of failing the batch.
            string cmdTextT = "INSERT IGNORE INTO tblTrucks (TruckID,TrVIN,TrMake,TrModel,TrRegistration,TrYear,TrNumber,TrServiceIntervals,TrMC,TrKey,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrTireSize,TrTireCount,ELD_ID,ELD_Provider,ELD_TruckID_Number,TrStateReg,MonthsActive) " +
                                                           string.Format(@"VALUES(NULL,@TrVIN,@TrMake,@TrModel,@TrRegistration,@TrYear,@TrNumber,@TrServiceIntervals,@TrMC,@TrKey,'{0:yyyy-MM-dd}',NULL,'{1:yyyy-MM-dd}','{2:yyyy-MM-dd}',@TrTireSize,@TrTireCount,@ELD_ID,@ELD_Provider,@ELD_TruckID_Number,@TrStateReg,'{3:yyyyMM}')", DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today);

            // Driver rows get today's StartDate and MonthsActive. MVR, CDL, clearing-house and
            // violation-certification dates and AppPassword start as NULL; the MVR, clearing-house
            // and certification dates are filled by the UPDATE after the insert.
            string cmdTextD = "INSERT IGNORE INTO tblDrivers (DriverID,FirstName,LastName,CellPhone,EmailAddress,DriverLicense,DriverLicenseState,DriverNumber,FullName,StartDate,EndDate,DispatchPercent,DriverPayPercent,HiredMileageRate,DeadHeadMileageRate,FreeDeadHeadMiles,CurrentPayPlan,unik_Field_Added,MC_Number,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,AppPassword,ELD_UserName,ELD_DriverID_Number,showLoadAmount, MonthsActive) " +
                                                           string.Format(@"VALUES(NULL,@FirstName,@LastName,@CellPhone,@EmailAddress,@DriverLicense,@DriverLicenseState,@DriverNumber,@FullName,'{0:yyyy-MM-dd}',NULL,@DispatchPercent,@DriverPayPercent,@HiredMileageRate,@DeadHeadMileageRate,@FreeDeadHeadMiles,@CurrentPayPlan,@unik_Field_Added,@MC_Number,NULL,NULL,NULL,NULL,NULL,@ELD_UserName,@ELD_DriverID_Number,@showLoadAmount,'{1:yyyyMM}')", DateTime.Today, DateTime.Today);

            // A truck counts as new only if it has a number, its upper-cased VIN is absent from
            // this MC's VINs, and it has an ELD device id. VIN, make, model, plate number and
            // plate state must be non-null, since each is upper-cased. The key joins MC and
            // number, e.g. MC 123 and truck t5 give TrKey 123_T5. Tire, service-interval and
            // provider values are fixed defaults.
            List<Safety.TrucksForSetup> newTrucks = trucksfromELD
                .Where(tr => !string.IsNullOrWhiteSpace(tr.TruckNumber))
                .Where(tr => existingTrucks.Select("TrVIN = '" + tr.VIN.ToUpper() + "'").Count() < 1)
                .Where(tr => !string.IsNullOrWhiteSpace(tr.ELD_Device))
                .Select(tr => new Safety.TrucksForSetup()
                {
                    TrVIN = tr.VIN.ToUpper(),
                    TrMake = tr.Make.ToUpper(),
                    TrModel = tr.Model.ToUpper(),
                    TrRegistration = tr.PlateNumber.ToUpper(),
                    TrYear = tr.Year,
                    TrNumber = tr.TruckNumber.ToUpper(),
                    TrMC = MC,
                    TrKey = MC + "_" + tr.TruckNumber.ToUpper(),
                    TrTireSize = "295/75-R22.5",
                    TrTireCount = "10",
                    ELD_ID = tr.ELD_Device,
                    ELD_Provider = "Motive",
                    ELD_TruckID_Number = tr.ELDTruckID.ToString(),
                    TrStateReg = tr.PlateState.ToUpper(),
                    TrServiceIntervals = "12000"
                }).ToList();

            // A driver counts as new only with a number absent from this MC (compared upper-cased)
            // and a status of "active" in any case. DriverNumber itself is stored unchanged, so
            // unik_Field_Added keeps its case, e.g. MC 123 and driver d7 give 123_d7. Pay fields
            // are fixed defaults stored as strings.
            List<Safety.DriversForSetup> newDrivers = driversfromELD
                .Where(dr => !string.IsNullOrWhiteSpace(dr.DriverNumber))
                .Where(dr => existingDrivers.Select("DriverNumber = '" + dr.DriverNumber.ToUpper() + "'").Count() < 1)
                .Where(dr => dr.Status.ToLower() == "active")
                .Select(dr => new Safety.DriversForSetup()
                {
                    FirstName = dr.FirstName.ToUpper(),
                    LastName = dr.LastName.ToUpper(),
                    CellPhone = dr.Phone,
                    EmailAddress = dr.Email,
                    DriverLicense = dr.LicenseNumber,
                    DriverLicenseState = dr.LicenseState.ToUpper(),
                    DriverNumber = dr.DriverNumber,
                    FullName = dr.FirstName.ToUpper() + " " + dr.LastName.ToUpper(),
                    DispatchPercent = "0.12",
                    DriverPayPercent = "1",
                    HiredMileageRate = "0.5",
                    DeadHeadMileageRate = "0.24",
                    FreeDeadHeadMiles = "50",
                    CurrentPayPlan = "Percent",
                    unik_Field_Added = MC + "_" + dr.DriverNumber,
                    MC_Number = MC,
                    ELD_UserName = dr.UserName,
                    ELD_DriverID_Number = dr.ELDDriverID.ToString(),
                    showLoadAmount = "1"
                }).ToList();

            // expDate is today and inspectionDate is one year earlier. Both are plain yyyy-MM-dd
            // strings spliced into the UPDATE statements.
            string expDate = DateTime.Today.ToString("yyyy-MM-dd"),
                   inspectionDate = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");


            if (newTrucks.Count > 0)
            {
                // The whole list goes in with one call; the TrucksForSetup property names match
                // the @ parameter names in cmdTextT.
                DataAccess.updateData.updateQRY(cmdTextT, newTrucks);
                // This UPDATE selects trucks by number, VIN and MC. The VINs were not stored under
                // this MC before the INSERT, so only the new rows are reset. The statement
                // runs after the INSERT, so each new row gets these dates.
                DataAccess.updateData.updateQRY("UPDATE tblTrucks SET TrExpDate = '" + expDate +
                    "',TrInsuredThru = '" + expDate + "',TrInsuredLiabilityThru = '" + expDate + "',TrInspectionDate = '" + inspectionDate +
                    "',TrInspectionStateDate = '" + inspectionDate + "' WHERE TrNumber IN('" + string.Join("','", newTrucks.Select(a => MySqlHelper.EscapeString(a.TrNumber ?? "")).ToArray()) + "') AND TrMC = '" + safeMC + "' AND TrVIN IN @TrVINs",
                    new { TrVINs = newTrucks.Select(a => a.TrVIN).ToList() });
            }

            if (newDrivers.Count > 0)
            {
                // Unlike the truck UPDATE, this one matches only by driver number and MC. It
                // relies on the earlier filter, which left out numbers already stored under this
                // MC.
                DataAccess.updateData.updateQRY(cmdTextD, newDrivers);
                DataAccess.updateData.updateQRY("UPDATE tblDrivers SET ExpDate = '" + expDate +
                    "',MedicalCardExpDate = '" + expDate + "',MVR_ExpDate = '" + inspectionDate + "',DrugClearingHouseDate = '" + inspectionDate + "',CertificationOfViolationsDate = '" + inspectionDate +
                    "' WHERE DriverNumber IN('" + string.Join("','", newDrivers.Select(a => MySqlHelper.EscapeString(a.DriverNumber ?? "")).ToArray()) + "') AND MC_Number = '" + safeMC + "'");
            }

            // These calls run after both the inserts and the updates, so whatever they load
            // includes the new rows.
            Helper.get_driver_and_truck_lists();
            Helper.get_drivers();
            Helper.get_trucks();
            Helper.Get_Drivers_List();

            return (result, newDrivers.Count, newTrucks.Count);
        }

        /// <summary>
        /// Returns an empty string for a blank number. When the number occurs in SAFER_OuterHtml,
        /// it takes a 130-character window starting 100 characters before the first occurrence.
        /// From that window it pulls the first match of /SMS/Event/Inspection/, at least five
        /// digits and aspx. The window must fit inside the text, so the number needs at least 100
        /// characters before it and 30 from its start to the end.
        /// </summary>
        public static string getSAFERInspectionReportUrl(string inspNumber)
        {
            string url = "";
            if (string.IsNullOrWhiteSpace(inspNumber))
            {
                return url;
            }
            if (SAFER_OuterHtml.Contains(inspNumber))
            {
                string inspectionPath = Regex.Match(SAFER_OuterHtml.Substring(SAFER_OuterHtml.IndexOf(inspNumber) - 100, 130), @"(\/SMS\/Event\/Inspection\/)+[0-9]{5,}(.aspx)+").Value;
                // If the window holds no path, Value is empty and the result is just the
                // publicSite base for ai.fmcsa.dot.gov. A number not found at all yields an empty
                // string.
                url = string.Format("{0}{1}", Helper.publicSite("ai.fmcsa.dot.gov"), inspectionPath);
            }
            return url;
        }


        /// <summary>
        /// Builds one SMSViolations per inspection row. TrucksActive is the fallback source for
        /// truck and driver numbers when trucks_all gives no truck number for the plate.
        /// </summary>
        public static List<Safety.SMSViolations> GetSMSViolations(List<Safety.TrucksFromELD> TrucksActive, DataSet dtSet_FMCSA)
        {
            (List<Safety.DriversFromELD> DriversFromELDList, List<Safety.TrucksFromELD> TrucksFromELDList) activeDriversAndTrucks;

            // The driver list holds one blank entry and is not read below; only the truck list is
            // used.
            activeDriversAndTrucks.DriversFromELDList = new List<DriversFromELD>() { new DriversFromELD() };
            activeDriversAndTrucks.TrucksFromELDList = TrucksActive;
            List<Safety.SMSViolations> violationsList = new List<SMSViolations>();

            // The inspections table is the first one that has all five listed columns. Its rows
            // also need a State column, which is read further down.
            DataTable dtInspections = dtSet_FMCSA.Tables.Cast<DataTable>().Where
                                      (
                                        dtInsp => dtInsp.Columns.Contains("Inspection Date")
                                                    && dtInsp.Columns.Contains("Plate State")
                                                    && dtInsp.Columns.Contains("Plate Number")
                                                    && dtInsp.Columns.Contains("Number")
                                                    && dtInsp.Columns.Contains("Type")
                                      ).FirstOrDefault();
            // Violations come from the table named Violations. Column1 holds the inspection
            // number, Column5 the OOS text and Column6 the severity weight.
            DataTable dtViolations = dtSet_FMCSA.Tables["Violations"];
            string colInspNum = "Column1";
            string colOOS = "Column5";
            string colViolationSeverityWeight = "Column6";

            if (dtInspections != null)
            {
                foreach (DataRow rowInspection in dtInspections?.Rows)
                {
                    SMSViolations newInspection = new SMSViolations();

                    string inspectionNumber = rowInspection["Number"].ToString();

                    // When there is no Violations table this gives null, which is treated the same
                    // as no violations.
                    DataRow[] inspectionViolation = dtViolations?.Select(colInspNum + " = '" + inspectionNumber + "'");


                    if (inspectionViolation != null && inspectionViolation.Count() > 0)
                    {
                        newInspection.hasViolation = true;

                        newInspection.ViolationDetail = inspectionViolation.CopyToDataTable();

                        int OOS = 0, severityWeight = 0;

                        // For each violation, OOS counts matches of the text OOS across both
                        // columns. The weight adds every digit run in Column6, or in Column5 when
                        // Column6 has none. E.g. one violation with Column6 "7" and another with
                        // Column6 empty and Column5 "OOS 3" give a weight of 7+3=10, OOS 1 and
                        // Points "2 + (OOS)".
                        foreach (DataRow v in inspectionViolation)
                        {
                            MatchCollection severityNumbers = Regex.Matches(v[colViolationSeverityWeight].ToString(), "[0-9]{1,}");
                            MatchCollection oosNumbers = Regex.Matches(v[colOOS].ToString(), "[0-9]{1,}");
                            MatchCollection oosString = Regex.Matches(v[colOOS].ToString() + " " + v[colViolationSeverityWeight].ToString(), @"((OOS))+");

                            OOS = OOS + oosString.Count;

                            if (severityNumbers.Count > 0)
                            {
                                foreach (Match m in severityNumbers)
                                {
                                    severityWeight = severityWeight + int.Parse(m.Value);
                                }
                            }
                            else
                            {
                                foreach (Match m in oosNumbers)
                                {
                                    severityWeight = severityWeight + int.Parse(m.Value);
                                }
                            }
                        }

                        newInspection.Points = inspectionViolation.Count().ToString() + (OOS > 0 ? " + (OOS)" : "");
                        newInspection.SeverityWeight = severityWeight;
                    }
                    else
                    {
                        // Inspections without violations keep hasViolation at its default and
                        // leave Points and ViolationDetail unset.
                        newInspection.SeverityWeight = 0;
                    }
                    newInspection.InspectionDate = rowInspection["Inspection Date"].ToString();
                    newInspection.Number = rowInspection["Number"].ToString();
                    newInspection.State = rowInspection["State"].ToString();
                    newInspection.PlateNumber = rowInspection["Plate Number"].ToString().Trim();
                    newInspection.PlateState = rowInspection["Plate State"].ToString().Trim();
                    newInspection.Type = rowInspection["Type"].ToString();
                    newInspection.TimeWeight = "";
                    // The truck number comes from the first trucks_all vehicle whose number equals
                    // the plate number, ignoring case. The driver number comes from the first such
                    // vehicle that has a current driver. Each falls back to an empty string.
                    newInspection.TruckNumber = trucks_all.vehicles?.Where(a => a?.vehicle?.number?.ToLower() == rowInspection["Plate Number"].ToString().ToLower())?.Select(a => a?.vehicle?.company_id ?? "")?.FirstOrDefault() ?? "";
                    newInspection.DriverNumber = trucks_all.vehicles?.Where(a => a?.vehicle?.number?.ToLower() == rowInspection["Plate Number"].ToString().ToLower())?.Where(a => a?.vehicle?.current_driver != null)?.Select(a => a?.vehicle?.current_driver?.driver_company_id ?? "")?.FirstOrDefault() ?? "";
                    newInspection.SMSWebDocument = "";

                    // The fallback matches PlateNumber exactly, with case and surrounding spaces
                    // significant. It replaces both truck and driver numbers, including any driver
                    // number found above.
                    if (string.IsNullOrWhiteSpace(newInspection.TruckNumber) && activeDriversAndTrucks.TrucksFromELDList != null && activeDriversAndTrucks.TrucksFromELDList.Count > 0)
                    {
                        newInspection.TruckNumber = activeDriversAndTrucks.TrucksFromELDList.Where(a => a.PlateNumber == rowInspection["Plate Number"].ToString()).Select(a => a.TruckNumber).FirstOrDefault() ?? "";
                        newInspection.DriverNumber = activeDriversAndTrucks.TrucksFromELDList.Where(a => a.PlateNumber == rowInspection["Plate Number"].ToString()).Select(a => a.DriverNumber).FirstOrDefault() ?? "";
                    }

                    violationsList.Add(newInspection);
                }
            }

            return violationsList;
        }

    }
}
