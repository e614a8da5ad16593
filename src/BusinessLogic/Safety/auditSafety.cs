/*
 * Builds four safety audit lists for the current carrier and exports each one to Excel, all inside
 * the constructor. Each list pairs a name with a MySQL query. Every query runs with @MCNumber
 * bound to MCNumber and is filled into one shared DataSet, one table per list, named by listName.
 * A new folder under the desktop is then created, and every table in the DataSet is passed with
 * its table name and that folder to ManageDocuments.saveAsExcel.
 */
using ELNEBEX.BusinessLogic.formats;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
namespace ELNEBEX.BusinessLogic.Safety
{
    public class auditSafety
    {
        /// <summary>
        /// One audit list: listName becomes the DataSet table name that is later passed to the
        /// Excel export, and listSQL is the query run to fill that table.
        /// </summary>
        public class safetyLists
        {
            public string listName { get; set; }
            public string listSQL { get; set; }
            public string listReportTitle { get; set; }
            public string listTemplateName { get; set; }
        }
        private static string MCNumber
        {
            get
            {
                return ELNEBEX.Helper.carrier.Item1;
            }
        }
        /// <summary>
        /// All the work happens on construction: creating the object queries the database, creates
        /// a folder and writes the files. There is no try/catch here, so any database or file error
        /// propagates out of the constructor.
        /// </summary>
        public auditSafety()
        {

            List<safetyLists> safetyList = new List<safetyLists>();
            // A driver is kept if EndDate is null, shorter than four characters, or later than 365
            // days before today. Anyone who left within the last year therefore still appears. CDL
            // is the fixed text 'Yes' on every row.
            safetyList.Add(new safetyLists()
            {
                listName = "Drivers List",
                listSQL =
                    "SELECT "
                    + "" + "FirstName AS Driver_First_Name"
                    + "," + "LastName AS Driver_Last_Name"
                    + "," + "DOB AS Date_of_Birth"
                    + "," + "DriverLicense AS License_Number"
                    + "," + "DriverLicenseState AS License_State"
                    + "," + "'Yes' AS CDL"
                    + "," + "CellPhone AS Phone_Number"
                    + "," + "StartDate AS Date_of_Hire"
                    + "," + "EndDate AS Date_of_Termination"
                    + " FROM tblDrivers"
                    + " WHERE MC_Number = @MCNumber"
                    + " AND (EndDate is NULL OR LENGTH(EndDate) < 4 OR EndDate > DATE_ADD(CURDATE(), INTERVAL -365 DAY))",
                listReportTitle = "Drivers List",
            });
            // Uses the same one-year rule on TrEndDate. Vehicle type, weight rating and leased
            // status are literals, not table columns.
            safetyList.Add(new safetyLists()
            {
                listName = "Vehicle List",
                listSQL =
                " SELECT "
                    + "" + "TrNumber AS Unit_Number"
                    + "," + "'Truck Tractors' AS Vehicle_Type"
                    + "," + "TrYear AS Year"
                    + "," + "TrMake AS Make"
                    + "," + "TrModel AS Model"
                    + "," + "'80,000' AS Gross_Vehicle_Weight_Rating"
                    + "," + "TrVIN AS VIN_Number"
                    + "," + "TrRegistration AS License_Plate_Number"
                    + "," + "TrStateReg AS License_Plate_State"
                    + "," + "'Leased' AS Leased_Owned"
                    + "," + "ELD_Provider AS ELD_Provider"
                    + "," + "ELD_ID AS ELD_Device_Number"
                    + "," + "TrEndDate AS Last_Date"
                   +" FROM tblTrucks"
                   +" WHERE TrMC = @MCNumber"
                    + " AND (TrEndDate is NULL OR LENGTH(TrEndDate) < 4 OR TrEndDate > DATE_ADD(CURDATE(), INTERVAL -365 DAY))",
                listReportTitle = "Trucks List",
            });
            // Uses the same column aliases as the truck list, with blank ELD columns, so the two
            // vehicle lists share one layout.
            safetyList.Add(new safetyLists()
            {
                listName = "Trailers List",
                listSQL =
                " SELECT "
                    + "" + "TrailNumber AS Unit_Number"
                    + "," + "'Trailers' AS Vehicle_Type"
                    + "," + "TrailYear AS Year"
                    + "," + "TrailMake AS Make"
                    + "," + "TrailModel AS Model"
                    + "," + "'80,000' AS Gross_Vehicle_Weight_Rating"
                    + "," + "TrailVIN AS VIN_Number"
                    + "," + "TrailRegNumber AS License_Plate_Number"
                    + "," + "TrailStateReg AS License_Plate_State"
                    + "," + "'Leased' AS Leased_Owned"
                    + "," + "' ' AS ELD_Provider"
                    + "," + "' ' AS ELD_Device_Number"
                    + "," + "TrailEndDate AS Last_Date"
                   + " FROM tblTrailers"
                   + " WHERE TrailMC = @MCNumber"
                    + " AND (TrailEndDate is NULL OR LENGTH(TrailEndDate) < 4 OR TrailEndDate > DATE_ADD(CURDATE(), INTERVAL -365 DAY))",
                listReportTitle = "Trailers List",
            });
            // The three-year window is computed when the constructor runs and inserted into the
            // SQL as yyyy-MM-dd text. BETWEEN includes both end dates, and only rows whose
            // TypeOfIncident is 'Accident' are kept.
            safetyList.Add(new safetyLists() { 
            listName = "Accident Register",
                listSQL =  "SELECT AccidentRegisterID,Date,Time,DriverNumber,TruckNumber,TrailerNumber,StreetAddress,ZipCode,FMCSA_Crash_Report_Number,Police_Report_Number,Number_of_Deaths,Number_of_Non_Fatal_Injuries,Tow_Aways,HM,MC_Number,TypeOfIncident FROM tblAccidentRegister WHERE MC_Number = @MCNumber AND TypeOfIncident = 'Accident' AND Date BETWEEN '" + DateTime.Now.AddYears(-3).ToString("yyyy-MM-dd") + "' AND '" + DateTime.Now.ToString("yyyy-MM-dd") + "'",
                listReportTitle = "Accident Register",
            });
            DataSet ds = new DataSet();
            foreach (safetyLists safetyCollection in safetyList)
            {
                // Each list gets a new connection. The data adapter opens and closes it during
                // Fill, and the using block disposes of it.
                using (MySqlConnection myConnection = new MySqlConnection(ELNEBEX.Helper.ConnectionString))

                {
                    MySqlDataAdapter mySqlDA = new MySqlDataAdapter(safetyCollection.listSQL, myConnection);
                    // A null MCNumber is sent as an empty string, so the query then matches only
                    // rows whose carrier column equals ''.
                    mySqlDA.SelectCommand.Parameters.AddWithValue("@MCNumber", MCNumber ?? "");
                    // Fill creates a table named after listName, or adds rows to one that already
                    // exists, so each distinct list name ends up as its own table.
                    mySqlDA.Fill(ds, safetyCollection.listName);
                }
            }

            Random rnd_num = new Random();
            // Next(1000, 5000) yields 1000 to 4999. The suffix tells apart folders created in the
            // same minute; for example, the minute stamp followed by "-2731".
            int rnd_number = rnd_num.Next(1000, 5000);
            string outputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/ManageTrucksRight/ExcelFiles/" + DateTime.Now.ToString("MM.dd.yyyy hh.mm tt") + "-" + rnd_number;

            // CreateDirectory also creates the ManageTrucksRight and ExcelFiles parent folders
            // when they are missing.
            if (!Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
            }

            foreach (DataTable dt in ds.Tables)
            {
                ManageDocuments.saveAsExcel(dt, dt.TableName, outputFolder);
            }

            List<string> allSafetyLstReports = new List<string>();
            
        }
    }
}
