/*
 * Loads a carrier's active drivers and trucks from an ELD provider's web API or, when no API key
 * is given, from two exported spreadsheets, and offers a helper that sends keyed GET requests to
 * that API. getDriversAndTrucks tries the API first: it runs the vehicle and user queries with the
 * key and maps each active record into DriversFromELD and TrucksFromELD. Without a key it reads
 * whichever spreadsheets the flags ask for, checks that every expected header is present, and maps
 * rows the same way, filling fields the export lacks with fixed values. Both result lists start
 * with one default entry, so a path that yields nothing returns that single placeholder, not an
 * empty list.
 */
using Dapper;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using ELNEBEX.BusinessLogic.read_documents;
using MySql.Data.MySqlClient;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// Builds a slash-separated folder path from Helper.doc_Destination, the FMCSA audit
        /// documents department and a fixed "DOT_Tables" leaf; as an expression-bodied property it
        /// is rebuilt on every read, so it follows any later change to those values.
        /// </summary>
        public static string DOTTables => String.Format("{0}/{1}/{2}", Helper.doc_Destination, Dept.FMCSA_AUDIT_DOCUMENTS, "DOT_Tables");
        #region odiseeyTrack

        /// <summary>
        /// Sends a GET to the given full URL with the key in the x-api-key header and returns the
        /// raw response body as text. Any exception is caught and its message discarded, so the
        /// caller receives an empty string in that case.
        /// </summary>
        public static string get_ResponseHttp_KT(string deptAndQuery, string API_Key)
        {
            string response_Str = "";
            try
            {
                // Only the exact public v1 base prefix is swapped for Helper.KT_Url; a URL that
                // does not start with that text is requested unchanged.
                RestClient client = new RestClient(deptAndQuery.Replace("https://api.keeptruckin.com/v1/", Helper.KT_Url));
                var request = new RestRequest(Method.GET);
                request.AddHeader("postman-token", "d7bf1edd-5468-1093");
                // no-cache asks any cache between client and server not to answer with a stored
                // response.
                request.AddHeader("cache-control", "no-cache");
                request.AddHeader("x-api-key", API_Key);
                IRestResponse response = client.Execute(request);
                response_Str = response.Content.ToString();
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }

            // Still "" here if anything in the try block threw, including before the request was
            // sent.
            return response_Str;
        }

        #endregion
        /// <summary>
        /// Gets drivers and trucks
        /// </summary>
        public static (List<DriversFromELD> DriversFromELD, List<TrucksFromELD> TrucksFromELD) getDriversAndTrucks(string ELD_API, Boolean GetDriversFromCSV = false, Boolean GetTrucksFromCSV = false, string DriverCSVFilePath = "", string TruckCSVFilePath = "")
        {
            // Read once up front; only the spreadsheet driver path uses it, because API users
            // carry their own carrier_name.
            var carrierNameStr = Helper.carrier.Item4.compThisName;
            // Seeded with one default item: if the API has no users, the sheet is rejected, or
            // neither source is chosen, the caller gets this one-element list.
            List<DriversFromELD> addUpdateDriversFromELD = new List<DriversFromELD> { new DriversFromELD() };
            List<TrucksFromELD> addUpdateTrucksFromELD = new List<TrucksFromELD> { new TrucksFromELD() };
            // Exact headers each export must contain: 17 for drivers, 18 for trucks. The checks
            // below count how many table columns appear in the list, so extra columns pass but any
            // missing or renamed header fails; for example, a truck sheet with all 18 headers plus
            // "Notes" passes, one with 17 of them is rejected.
            var DriverColumnsCSV = "Driver|Driver ID|Email|Phone|License Number|License State|Groups|Vehicle Gateway Enabled|Last Activity|Recent Vehicle|Vehicle Gateway S/N|Last Drive Time|Cycle Rule|Device Platform|App Version|App Up To Date|Time Zone".Split('|').ToList();
            var TruckColumnsCSV = "Vehicle|VIN|Year|Make|Model|Fuel|License Number|License State|Group|Vehicle Gateway SN|WIFI Password|Current Driver Name|Current Driver ID|Dashcam|Last Drive Time|Odometer (mi)|Engine Hours|Last Location".Split('|').ToList();

            // First check for API
            if (!String.IsNullOrWhiteSpace(ELD_API))
            {
                // Both queries run before either result is checked; a non-empty key means the CSV
                // flags and paths are ignored.
                var vehicleLists = VehiclesQuery.get_Data(new VehiclesQuery()
                {
                    API_Key = ELD_API
                });

                var driverLists = UsersQuery.get_Data(new UsersQuery()
                {
                    API_Key = ELD_API
                });

                // Drivers
                if (driverLists?.users != null && driverLists?.pagination?.total > 0)
                {
                    // Keeps users whose role is exactly "driver" and status exactly "active"
                    // (case-sensitive comparisons); the anonymous step only aliases dr.user as
                    // driver for the mapping.
                    addUpdateDriversFromELD = driverLists.users
                      .Where(user => user.user.role == "driver")
                      .Where(user => user.user.status == "active").Select(dr => new { dr, driver = dr.user })
                      .Select(a => new DriversFromELD
                      {
                          ELDDriverID = a.driver.id,
                          Email = a.driver.email,
                          FirstName = a.driver.first_name,
                          LastName = a.driver.last_name,
                          Phone = a.driver.phone,
                          CarrierName = a.driver.carrier_name,
                          Cycle = a.driver.cycle,
                          UserName = a.driver.username,
                          DriverNumber = a.driver.driver_company_id,
                          DutyStatus = a.driver.duty_status,
                          LicenseNumber = a.driver.drivers_license_number,
                          LicenseState = a.driver.drivers_license_state,
                          YardMove = a.driver.yard_moves_enabled,
                          PersonalConveyance = a.driver.personal_conveyance_enabled,
                          MobileLastActive = a.driver.mobile_last_active_at,
                          Role = a.driver.role,
                          Status = a.driver.status,
                          UpdatedAt = a.driver.updated_at
                      }).ToList();
                }

                // Trucks
                if (vehicleLists?.vehicles != null && vehicleLists?.pagination?.total > 0)
                    addUpdateTrucksFromELD = vehicleLists.vehicles.Where(vehicle => vehicle.vehicle.status == "active")
                        .Where(vehicle => vehicle.vehicle.eld_device_id != null && vehicle.vehicle.eld_device_id != "")
                        .Select(vehicleList => new { vehicleList, truck = vehicleList.vehicle })
                        .Select(a => new TrucksFromELD
                        {
                            ELDTruckID = a.truck.id,
                            CarrierID = a.truck?.company_id,
                            TruckNumber = a.truck?.number,
                            VIN = a.truck?.vin,
                            Make = a.truck?.make,
                            Model = a.truck?.model,
                            Year = a.truck?.year,
                            PlateNumber = a.truck?.license_plate_number,
                            PlateState = a.truck?.license_plate_state,
                            ELD_Device = a.truck?.eld_device?.identifier,
                            ELD_DeviceModel = a.truck?.eld_device?.model,
                            ELDDriverID = a.truck?.current_driver?.id ?? -1,
                            DriverNumber = a.truck?.current_driver?.driver_company_id,
                            FirstName = a.truck?.current_driver?.first_name,
                            LastName = a.truck?.current_driver?.last_name,
                        }).ToList();
            }
            // but If there is no API we check the CSVs
            else if (GetDriversFromCSV || GetTrucksFromCSV)
            {
                // Get TrucksFromELD from 'Vehicles Details' spreadsheet
                if (GetTrucksFromCSV)
                {
                    // A null or row-less table shows a message and leaves the placeholder truck
                    // list in place.
                    var truckCSVDataTable = readExcelAndCSV.ReadSpreadSheet(TruckCSVFilePath, "", "SELECT 'Vehicles Detail' Spreadsheet From Motive");
                    if (truckCSVDataTable != null && truckCSVDataTable.Rows.Count > 0)
                    {
                        var cols = truckCSVDataTable?.Columns?.Cast<DataColumn>()?.Where(dc => TruckColumnsCSV.Contains(dc.ColumnName)).Select(dc => dc.ColumnName)?.ToList();
                        // cols can match at most every listed name once, since a DataTable cannot
                        // hold two columns with the same name, so equal counts means every
                        // required header was found.
                        if (cols != null && TruckColumnsCSV.Count == cols.Count)
                        {
                            // Rows with a blank gateway serial are skipped. The driver name is
                            // split into runs of two or more ASCII letters: the first run becomes
                            // FirstName and the second LastName, both uppercased. For example "A.
                            // B. Carter" yields only "Carter", giving FirstName CARTER and
                            // LastName null.
                            addUpdateTrucksFromELD = truckCSVDataTable.AsEnumerable().Where(tr => !string.IsNullOrWhiteSpace(tr["Vehicle Gateway SN"].ToString()))
                              .Select(tr => new { tr, driverNameList = Regex.Matches(tr["Current Driver Name"].ToString() ?? "", @"[a-zA-Z]{2,}") })
                              .Select(a => new { a, firstName = a.driverNameList.Count > 0 ? a.driverNameList[0].Value.ToUpper() : null })
                              .Select(a => new { a, lastName = a.a.driverNameList.Count > 1 ? a.a.driverNameList[1].Value.ToUpper() : null })
                              .Select(a => new TrucksFromELD
                              {
                                  ELDTruckID = -1,
                                  CarrierID = "-1",
                                  TruckNumber = a.a.a.tr["Vehicle"].ToString().ToUpper(),
                                  VIN = a.a.a.tr["VIN"].ToString().ToUpper(),
                                  Make = a.a.a.tr["Make"].ToString().ToUpper(),
                                  Model = a.a.a.tr["Model"].ToString().ToUpper(),
                                  Year = a.a.a.tr["Year"].ToString(),
                                  PlateNumber = a.a.a.tr["License Number"].ToString().ToUpper(),
                                  PlateState = a.a.a.tr["License State"].ToString().ToUpper(),
                                  ELD_Device = a.a.a.tr["Vehicle Gateway SN"].ToString(),
                                  ELD_DeviceModel = null,
                                  ELDDriverID = -1,
                                  DriverNumber = a.a.a.tr["Current Driver ID"].ToString().ToUpper() ?? null,
                                  FirstName = a.a.firstName,
                                  LastName = a.lastName,
                              }).ToList();
                        }
                        else
                        {
                            // The method still returns normally after this message, with the
                            // placeholder truck list.
                            MessageBox.Show("Incorrect spreadsheet for the 'Vehicles Detail' from Motive");
                        }
                    }
                    else
                    {
                        MessageBox.Show("No 'Vehicles Detail' spreadsheet was found");
                    }
                }

                // Get DriversFromELD from 'Drivers Details' spreadsheet
                if (GetDriversFromCSV)
                {
                    // Same checks as the truck sheet; the two sheets are handled independently, so
                    // one can load while the other is rejected.
                    var driverCSVDataTable = readExcelAndCSV.ReadSpreadSheet(DriverCSVFilePath, "", "SELECT 'Drivers Detail' Spreadsheet From Motive");
                    if (driverCSVDataTable != null && driverCSVDataTable.Rows.Count > 0)
                    {
                        var cols = driverCSVDataTable?.Columns?.Cast<DataColumn>()?.Where(dc => DriverColumnsCSV.Contains(dc.ColumnName)).Select(dc => dc.ColumnName)?.ToList();
                        if (cols != null && DriverColumnsCSV.Count == cols.Count)
                        {
                            // Last Activity text that does not parse becomes DateTime.MinValue and
                            // is dropped by the filter below; only dates strictly later than today
                            // minus two calendar months are kept.
                            addUpdateDriversFromELD = driverCSVDataTable.AsEnumerable()
                            .Select(tr => new { tr, lastActiveDate = DateTime.TryParse(tr["Last Activity"].ToString() ?? "2000-01-01", out DateTime d) ? d : DateTime.MinValue })
                            .Where(a => a.lastActiveDate > DateTime.Today.AddMonths(-2)) // only add those drivers that have been active in the last two months
                            .Select(a => new { a, driverList = Regex.Matches(a.tr["Driver"].ToString() ?? "C", @"[a-zA-Z]{2,}") })
                            .Select(a => new { a, firstName = a.driverList.Count > 0 ? a.driverList[0].Value.ToUpper() : null })
                            .Select(a => new { a, lastName = a.a.driverList.Count > 1 ? a.a.driverList[1].Value.ToUpper() : null })
                            .Select(a => new DriversFromELD
                            {
                                ELDDriverID = -1,
                                Email = a.a.a.a.tr["Email"]?.ToString(),
                                FirstName = a.a.firstName,
                                LastName = a.lastName,
                                Phone = a.a.a.a.tr["Phone"]?.ToString(),
                                CarrierName = carrierNameStr,
                                Cycle = a.a.a.a.tr["Cycle Rule"]?.ToString(),
                                UserName = null,
                                DriverNumber = a.a.a.a.tr["Driver ID"]?.ToString().ToUpper(),
                                DutyStatus = null,
                                LicenseNumber = a.a.a.a.tr["License Number"]?.ToString().ToUpper(),
                                LicenseState = a.a.a.a.tr["License State"]?.ToString().ToUpper(),
                                YardMove = false,
                                PersonalConveyance = false,
                                MobileLastActive = a.a.a.a.tr["Last Drive Time"]?.ToString(),
                                Role = "Driver",
                                Status = "active",
                                UpdatedAt = a.a.a.a.tr["Last Drive Time"]?.ToString()
                            }).ToList();
                        }
                        else
                        {
                            // The method still returns normally after this message, with the
                            // placeholder driver list.
                            MessageBox.Show("Incorrect spreadsheet for the 'Drivers Detail' from Motive");
                        }
                    }
                    else
                    {
                        MessageBox.Show("No 'Drivers Detail' spreadsheet was found");
                    }
                }
            }
            // The tuple element names match the declared return names, so callers can read
            // result.DriversFromELD and result.TrucksFromELD.
            return (DriversFromELD: addUpdateDriversFromELD, TrucksFromELD: addUpdateTrucksFromELD);
        }
    }
}
