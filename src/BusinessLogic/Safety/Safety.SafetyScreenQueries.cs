/*
 * Reads one carrier's safety records for the safety screen, keyed on the MC number. The driver,
 * truck, trailer and ELD account queries go through DapperAccess.getDataSimpleMySQL, with the MC
 * in an anonymous object whose property names match the @ placeholders. The last two methods run
 * no query themselves and hand their arguments to GetDOT_DataSet and getDriversAndTrucks.
 */
using ELNEBEX.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Safety
{
    /// <summary>The carrier's safety records as the safety screen loads them, one department at a time.</summary>
    public partial class Safety
    {
        /// <summary>
        /// In ascending order MySQL puts NULL first, so drivers with no EndDate come before those
        /// with one.
        /// </summary>
        public static List<SafetyDrivers> GetSafetyDrivers(string MC) =>
            DapperAccess.getDataSimpleMySQL<SafetyDrivers, object>("SELECT DriverID,DriverLicense,DriverLicenseState,ExpDate,MedicalCardExpDate,DriverNumber,FullName,StartDate,EndDate,DispatchPercent,DriverPayPercent,CurrentPayPlan,MVR_ExpDate,CDL_Since,DrugClearingHouseDate,CertificationOfViolationsDate,ELD_UserName,ELD_DriverID_Number FROM tblDrivers WHERE MC_Number = @MC_Number ORDER BY EndDate,StartDate", new { MC_Number = MC });

        /// <summary>
        /// ASCII() reads the first character's code, and 48 to 56 are the digits 0 to 8, so '12' is
        /// kept on its leading '1' while '9', a letter or NULL becomes '10'. LastService is the
        /// newest tblTruckMaintenance date up to today for this MC and truck number in department
        /// '1003', or NULL.
        /// </summary>
        public static List<SafetyTrucks> GetSafetyTrucks(string MC) =>
            DapperAccess.getDataSimpleMySQL<SafetyTrucks, object>("SELECT TruckID,TrNumber,TrVIN,TrYear,TrMake,TrModel,TrRegistration,TrExpDate,TrInsuredThru,TrInsuredLiabilityThru,TrStartDate,TrEndDate,TrInspectionDate,TrInspectionStateDate,TrTireSize,CASE WHEN ASCII(TrTireCount) BETWEEN 48 AND 56 THEN TrTireCount ELSE '10' END AS TrTireCount,ELD_ID,TrStateReg,(SELECT Date FROM tblTruckMaintenance WHERE Dept = '1003' AND MC_Number = @TrMC AND Truck_Number = TrNumber AND Date <= CURDATE() ORDER BY Date DESC LIMIT 1) AS LastService FROM tblTrucks WHERE TrMC = @TrMC ORDER BY TrEndDate,TrStartDate", new { TrMC = MC });

        /// <summary>
        /// Same rules as the truck query, with '8' as the fallback tire count and department '1004'
        /// for LastService.
        /// </summary>
        public static List<SafetyTrailers> GetSafetyTrailers(string MC) =>
            DapperAccess.getDataSimpleMySQL<SafetyTrailers, object>("SELECT TrailerID,TrailNumber,TrailVIN,TrailYear,TrailMake,TrailModel,TrailRegNumber,TrailStateReg,TrailRegExpDate,TrailStartDate,TrailEndDate,TrailInspectionDate,TrailInspectionStateDate,TrailInsuredThru,TrailInsuredLiabilityThru,TrailTireSize,CASE WHEN ASCII(TrailTireCount) BETWEEN 48 AND 56 THEN TrailTireCount ELSE '8' END AS TrailTireCount,(SELECT Date FROM tblTruckMaintenance WHERE Dept = '1004' AND MC_Number = @TrailMC AND Truck_Number = TrailNumber AND Date <= CURDATE() ORDER BY Date DESC LIMIT 1) AS LastService FROM tblTrailers WHERE TrailMC = @TrailMC ORDER BY TrailEndDate,TrailStartDate", new { TrailMC = MC });

        /// <summary>The carrier's ELD account (tblAPI), or null when it has none.</summary>
        public static ELD_API_Data GetELD_API_Data(string MC) =>
            DapperAccess.getDataSimpleMySQL<ELD_API_Data, object>("SELECT MC_Number AS MC,API,Provider AS ELD_Provider FROM tblAPI WHERE MC_Number = @MC LIMIT 1", new { MC }).FirstOrDefault();

        public static DataSet GetFMCSA_Data(string dot_number, string mc_number) => GetDOT_DataSet(dot_number, mc_number);

        /// <summary>
        /// apiData is dereferenced without a check, so a null from GetELD_API_Data must be handled
        /// before this call.
        /// </summary>
        public static (List<DriversFromELD>, List<TrucksFromELD>) GetDriversAndTrucksFromELD(ELD_API_Data apiData) => getDriversAndTrucks(apiData.API);
    }
}
