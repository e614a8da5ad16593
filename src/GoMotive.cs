/*
 * Wraps a fleet telematics REST API and analyses what it returns. get_ResponseHttp_KT sends a
 * keyed GET request. Each nested *Query class builds a query string, then its get_Data fetches the
 * first page and deserializes it with Newtonsoft.Json after renaming keys that clash with C#
 * keywords. get_Data then fetches the remaining pages and merges them into one result, changing
 * the caller's page_no as it goes. AnalyzeLogBooks combines six of these fetches to report each
 * recently seen active driver's connection and hours-of-service state and to check each daily log
 * for notes, break time and mileage. DRIVER_AND_TRUCK_CURRENT_LOCATIONS.Get reads a carrier's key
 * from a local JSON file, runs five fetches in parallel and stores the results in the shared
 * static DRIVER_AND_TRUCK_LOCATIONS.
 */
using ELNEBEX.BusinessLogic.formats;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ELNEBEX
{
    public class GoMotive
    {
        /// <summary>
        /// Every get_Data method fetches its pages through this method. It returns the raw response
        /// body, or an empty string when anything throws. The caller passes the complete address,
        /// including the query string.
        /// </summary>
        public static async Task<string> get_ResponseHttp_KT(string deptAndQuery, string apikey, string URL_ext = "", string userName = "", string passWord = "")
        {
            // The fixed v1 prefix is swapped for the base address held in Helper.KT_Url, so the
            // literal prefixes used by the query classes only mark the endpoint path. Text that
            // does not start with that prefix is sent unchanged.
            string URL = deptAndQuery.Replace("https://api.keeptruckin.com/v1/", Helper.KT_Url);

            string responseString = "";
            // The result starts as an empty string, so any failure inside this block reaches the
            // caller as an empty body rather than an exception.
            try
            {
                var client = new RestClient(URL);
                var request = new RestRequest(Method.GET);
                request.AddHeader("postman-token", "${process.env.POSTMAN_TOKEN}");
                request.AddHeader("cache-control", "no-cache");
                // The API key goes in the x-api-key header. No other credential is added to the
                // request.
                request.AddHeader("x-api-key", apikey);

                // Execute is the synchronous RestSharp call and nothing in this method is awaited,
                // so the returned task is already complete when callers read .Result.
                IRestResponse response = client.Execute(request);

                responseString = response.Content.ToString();

            }
            catch (Exception ef)
            {
                // The exception is caught and only its message is read, so a failed request or an
                // unreadable body is indistinguishable from an empty reply.
                var er = ef.Message;
            }
            return responseString;
        }


        /// <summary>
        /// Paging block that the API returns beside every list. Each get_Data uses total and
        /// per_page to work out how many more pages to request, then overwrites both with the
        /// merged item count.
        /// </summary>
        public class Pagination
        {
            public int per_page { get; set; }
            public int page_no { get; set; }
            public int total { get; set; }
        }

        /// <summary>
        /// Filter for the users endpoint. Blank optional fields are left out of the query string,
        /// while per_page and page_no are always sent as text.
        /// </summary>
        public class UsersQuery
        {
            public string role { get; set; } = "";
            public string duty_status { get; set; } = "";
            public string status { get; set; } = "";
            public string name { get; set; } = "";
            public string updated_after { get; set; } = "";
            /// <summary>
            /// Page size and page number are strings because they are concatenated straight into
            /// the query. get_Data rewrites page_no while it walks the pages.
            /// </summary>
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";

            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            /// <summary>
            /// Builds the query by joining name=value pairs with "&amp;" in a fixed order. For
            /// example, with role "driver" and status "active" and the defaults, the result is
            /// "role=driver&amp;status=active&amp;per_page=100&amp;page_no=1". Values are appended
            /// exactly as stored.
            /// </summary>
            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(role))
                    {
                        qp.Add("role=" + role);
                    }
                    if (!string.IsNullOrWhiteSpace(duty_status))
                    {
                        qp.Add("duty_status=" + duty_status);
                    }
                    if (!string.IsNullOrWhiteSpace(status))
                    {
                        qp.Add("status=" + status);
                    }
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        qp.Add("name=" + name);
                    }
                    if (!string.IsNullOrWhiteSpace(updated_after))
                    {
                        qp.Add("updated_after=" + updated_after);
                    }
                    // These two pairs are added unconditionally, so even a query with no filters
                    // still asks for a specific page of a specific size.
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Returns every page of users merged into one Users_Get. The query object must not be
            /// null. Its page_no is left at the last page fetched, so reusing the same object for a
            /// new search would start from that page.
            /// </summary>
            public static Users_Get get_Data(UsersQuery qry)
            {
                Users_Get GA = new Users_Get();
                // A missing key, or one shorter than four characters, returns an empty Users_Get
                // without any request, so its users and pagination are both null.
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return GA; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/users?" + qry.queryString, qry.API_Key, "", "", "").Result;
                // The JSON key "event" is renamed to "eventt" before deserializing because event
                // is a C# keyword. The same substitution is used for logs, where Events.eventt
                // receives it.
                var ev = "\"event\":";
                var evt = "\"eventt\":";

                if (qry.API_Key.Length > 3)
                {
                    // A parse failure is swallowed and GA keeps the empty object created above. If
                    // DeserializeObject returns null instead, the null check near the end returns
                    // a fresh empty result.
                    try { GA = Newtonsoft.Json.JsonConvert.DeserializeObject<Users_Get>(resString.Replace(ev, evt)); } catch { }
                }

                var returnData_Users_Get = GA;
                // The first page's items seed the merge list. It is null when the first page had
                // no users array.
                var returnData = GA?.users?.ToList();

                // The number of pages is the ceiling of total divided by per_page. For example,
                // total 250 and per_page 100 give 2 with remainder 50, so 3 pages. A zero or
                // missing value for either leaves pages at 0 and no further page is fetched.
                var total = GA?.pagination?.total ?? 0;
                var perPage = GA?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                // Page 1 has already been read, so the loop starts at 2. With 3 pages it requests
                // pages 2 and 3.
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    // The caller's query object is modified here, and queryString is rebuilt from
                    // it on the next line.
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/users?" + qry.queryString, qry.API_Key, "", "", "").Result;

                    // A page that fails to parse sets GA to null, so its users are skipped and the
                    // loop simply moves on to the next page.
                    try { GA = Newtonsoft.Json.JsonConvert.DeserializeObject<Users_Get>(resString.Replace(ev, evt)); } catch { GA = null; }
                    if (GA != null && GA.users != null)
                    {
                        returnData.AddRange(GA.users);
                    }
                    pageNo += 1;
                }
                // GA was reassigned inside the loop, so the first page's object was saved before
                // the loop. That saved object is returned, and only a null first page leads to a
                // fresh empty result.
                if (returnData_Users_Get == null) { return (new Users_Get()); }
                returnData_Users_Get.users = returnData?.ToArray();
                if (returnData_Users_Get.pagination != null)
                {
                    // After merging, total and per_page both equal the merged count. For example,
                    // 250 users arrive as one page of 250, which tells any reader of the result
                    // that nothing is left to fetch.
                    returnData_Users_Get.pagination.total = returnData.Count();
                    returnData_Users_Get.pagination.per_page = returnData.Count();
                }

                return returnData_Users_Get;
            }

        }

        /// <summary>
        /// Response shape of the users endpoint: an array of wrapped users plus the paging block.
        /// </summary>
        public class Users_Get
        {
            public User1[] users { get; set; }
            public Pagination pagination { get; set; }
        }

        /// <summary>
        /// Each array element is an object with a single "user" member, so this wrapper sits
        /// between the array and the User fields.
        /// </summary>
        public class User1
        {
            public User user { get; set; }
        }

        /// <summary>
        /// Fields are mapped by name from the JSON user object. Timestamps stay strings, and
        /// properties with no matching JSON key keep their default value.
        /// </summary>
        public class User
        {
            public int id { get; set; }
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string phone { get; set; }
            public string phone_ext { get; set; }
            public string time_zone { get; set; }
            public bool metric_units { get; set; }
            public string carrier_name { get; set; }
            public string carrier_street { get; set; }
            public string carrier_city { get; set; }
            public string carrier_state { get; set; }
            public string carrier_zip { get; set; }
            public string violation_alerts { get; set; }
            public string terminal_street { get; set; }
            public string terminal_city { get; set; }
            public string terminal_state { get; set; }
            public string terminal_zip { get; set; }
            public string cycle { get; set; }
            public bool exception_24_hour_restart { get; set; }
            public bool exception_8_hour_break { get; set; }
            public bool exception_wait_time { get; set; }
            public bool exception_short_haul { get; set; }
            public bool exception_ca_farm_school_bus { get; set; }
            public object cycle2 { get; set; }
            public bool exception_24_hour_restart2 { get; set; }
            public bool exception_8_hour_break2 { get; set; }
            public bool exception_wait_time2 { get; set; }
            public bool exception_short_haul2 { get; set; }
            public bool exception_ca_farm_school_bus2 { get; set; }
            public bool export_combined { get; set; }
            public bool export_recap { get; set; }
            public bool export_odometers { get; set; }
            public string username { get; set; }
            public string driver_company_id { get; set; }
            public bool minute_logs { get; set; }
            public string duty_status { get; set; }
            public string eld_mode { get; set; }
            public string drivers_license_number { get; set; }
            public string drivers_license_state { get; set; }
            public bool yard_moves_enabled { get; set; }
            public bool personal_conveyance_enabled { get; set; }
            public bool manual_driving_enabled { get; set; }
            public string mobile_last_active_at { get; set; }
            public string mobile_current_sign_in_at { get; set; }
            public string mobile_last_sign_in_at { get; set; }
            public string web_last_active_at { get; set; }
            public string role { get; set; }
            public string status { get; set; }
            public string web_current_sign_in_at { get; set; }
            public string web_last_sign_in_at { get; set; }
            public object[] external_ids { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
        }

        /// <summary>
        /// Filter for the vehicles endpoint. updated_after has no default, so it is left out until
        /// it is set to non-blank text.
        /// </summary>
        public class VehiclesQuery
        {
            public string driver_ids { get; set; } = "";
            public string fuel_type { get; set; } = "";
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";
            public string updated_after { get; set; }


            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        // A comma-separated id list becomes one repeated key per id, trimmed. For
                        // example, "12, 34" adds "driver_ids=12" and "driver_ids=34".
                        qp.AddRange(driver_ids.Split(',').Select(a => "driver_ids=" + a.Trim()));
                    }
                    if (!string.IsNullOrWhiteSpace(fuel_type))
                    {
                        qp.Add("fuel_type=" + fuel_type);
                    }
                    if (!string.IsNullOrWhiteSpace(updated_after))
                    {
                        DateTime tip;
                        // Text that does not parse as a date falls back to seven days before the
                        // current UTC time. Either way the value is sent as eight digits, year
                        // then month then day, with no time part.
                        DateTime dtu1 = DateTime.TryParse(updated_after, out tip) ? tip : DateTime.UtcNow.AddDays(-7);
                        qp.Add($"updated_after={dtu1:yyyyMMdd}");
                    }
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Same paging and merge procedure as UsersQuery.get_Data. The one difference is the
            /// text substitution done before deserializing. The query object's page_no is left at
            /// the last page requested.
            /// </summary>
            public static Vehicles_Get get_Data(VehiclesQuery qry)
            {
                var returnData = new Vehicles_Get();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return returnData; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/vehicles?" + qry.queryString, qry.API_Key, "", "", "").Result;

                if (qry.API_Key.Length > 3)
                {
                    // Every occurrence of the text "break" in the body, in keys or values alike,
                    // becomes "_break" before deserializing. On failure, the empty Vehicles_Get
                    // created above is kept.
                    try { returnData = Newtonsoft.Json.JsonConvert.DeserializeObject<Vehicles_Get>(resString.Replace("break", "_break")); } catch { }
                }

                var returnData_Vehicles_Get = returnData;
                // The list is null when the first page had no vehicles array, in which case the
                // merged result's vehicles is also null.
                var vehicles = returnData?.vehicles?.ToList();

                var total = returnData?.pagination?.total ?? 0;
                var perPage = returnData?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/vehicles?" + qry.queryString, qry.API_Key, "", "", "").Result;

                    // A page that fails to parse is dropped and the loop continues. Only pages
                    // that deserialize with a vehicles array add to the list.
                    try { returnData = Newtonsoft.Json.JsonConvert.DeserializeObject<Vehicles_Get>(resString.Replace("break", "_break")); } catch { returnData = null; }
                    if (returnData != null && returnData.vehicles != null)
                    {
                        vehicles.AddRange(returnData.vehicles);
                    }
                    pageNo += 1;
                }
                if (returnData_Vehicles_Get == null) { return (new Vehicles_Get()); }
                returnData_Vehicles_Get.vehicles = vehicles?.ToArray();
                if (returnData_Vehicles_Get.pagination != null)
                {
                    returnData_Vehicles_Get.pagination.total = vehicles.Count();
                    returnData_Vehicles_Get.pagination.per_page = vehicles.Count();
                }

                return returnData_Vehicles_Get;
            }

        }

        /// <summary>
        /// Response shape of the vehicles endpoint. Log also reuses Vehicle1 for the vehicles
        /// attached to a daily log.
        /// </summary>
        public class Vehicles_Get
        {
            public Vehicle1[] vehicles { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Vehicle1
        {
            public Vehicle vehicle { get; set; }
        }

        /// <summary>
        /// Vehicle record mapped by JSON name. The id is numeric, while year and the other
        /// descriptive fields stay strings.
        /// </summary>
        public class Vehicle
        {
            public int id { get; set; }
            public string company_id { get; set; }
            public string number { get; set; }
            public string status { get; set; }
            public bool ifta { get; set; }
            public string vin { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string year { get; set; }
            public string license_plate_state { get; set; }
            public string license_plate_number { get; set; }
            public bool metric_units { get; set; }
            public string fuel_type { get; set; }
            public bool prevent_auto_odometer_entry { get; set; }
            /// <summary>
            /// Nested device and driver objects that are embedded in a vehicle. Either may be null
            /// when the vehicle has none.
            /// </summary>
            public vList_Eld_Device eld_device { get; set; }
            public vList_Current_Driver current_driver { get; set; }
            public External_Ids[] external_ids { get; set; }
        }

        /// <summary>
        /// ELD device attached to a vehicle. Only id, identifier and model are mapped.
        /// </summary>
        public class vList_Eld_Device
        {
            public int id { get; set; }
            public string identifier { get; set; }
            public string model { get; set; }
        }

        /// <summary>
        /// Driver currently assigned to a vehicle, as embedded in the vehicles response.
        /// </summary>
        public class vList_Current_Driver
        {
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }

        /// <summary>
        /// One external id entry of a vehicle: the external value and the integration it belongs
        /// to.
        /// </summary>
        public class External_Ids
        {
            public string external_id { get; set; }
            public string integration_name { get; set; }
        }

        /// <summary>
        /// Filter for the vehicle locations endpoint. AnalyzeLogBooks and Get use it with no
        /// filter, which asks for every vehicle.
        /// </summary>
        public class VehicleLocationQuery
        {
            public string vehicle_ids { get; set; } = "";
            public string vehicle_status { get; set; } = "";
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";

            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(vehicle_ids))
                    {
                        // As with driver ids, "5,6" becomes "vehicle_ids=5&vehicle_ids=6".
                        qp.AddRange(vehicle_ids.Split(',').Select(a => "vehicle_ids=" + a.Trim()));
                    }
                    if (!string.IsNullOrWhiteSpace(vehicle_status))
                    {
                        qp.Add("vehicle_status=" + vehicle_status);
                    }
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Same paging and merge procedure as UsersQuery.get_Data, including the "event" to
            /// "eventt" rename, applied to the vehicle locations endpoint.
            /// </summary>
            public static VehicleLocation_Get get_Data(VehicleLocationQuery qry)
            {
                VehicleLocation_Get VLG = new VehicleLocation_Get();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return VLG; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/vehicle_locations?" + qry.queryString, qry.API_Key, "", "", "").Result;
                var ev = "\"event\":";
                var evt = "\"eventt\":";

                if (qry.API_Key.Length > 3)
                {
                    try { VLG = Newtonsoft.Json.JsonConvert.DeserializeObject<VehicleLocation_Get>(resString.Replace(ev, evt)); } catch { }
                }

                var returnData_VehicleLocation_Get = VLG;
                // The list is null if the first page lacked a vehicles array.
                var returnData = VLG?.vehicles?.ToList();

                var total = VLG?.pagination?.total ?? 0;
                var perPage = VLG?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/vehicle_locations?" + qry.queryString, qry.API_Key, "", "", "").Result;
                    try { VLG = Newtonsoft.Json.JsonConvert.DeserializeObject<VehicleLocation_Get>(resString.Replace(ev, evt)); } catch { VLG = null; }
                    if (VLG != null && VLG.vehicles != null)
                    {
                        returnData.AddRange(VLG.vehicles);
                    }
                    pageNo += 1;
                }
                if (returnData_VehicleLocation_Get == null) { return (new VehicleLocation_Get()); }
                returnData_VehicleLocation_Get.vehicles = returnData?.ToArray();
                if (returnData_VehicleLocation_Get.pagination != null)
                {
                    returnData_VehicleLocation_Get.pagination.total = returnData.Count();
                    returnData_VehicleLocation_Get.pagination.per_page = returnData.Count();
                }

                return returnData_VehicleLocation_Get;
            }

        }

        /// <summary>
        /// Response shape of the vehicle locations endpoint. Its array is named vehicles, even
        /// though each item carries a location.
        /// </summary>
        public class VehicleLocation_Get
        {
            public Vehicle_Vehicle[] vehicles { get; set; }
            public Pagination pagination { get; set; }
        }

        /// <summary>
        /// Single-member wrapper matching the JSON object that holds one "vehicle".
        /// </summary>
        public class Vehicle_Vehicle
        {
            public Vehicle_Location vehicle { get; set; }
        }

        /// <summary>
        /// Vehicle with its last known location and current driver. AnalyzeLogBooks matches id
        /// against the driver's current_vehicle.id after converting it to text.
        /// </summary>
        public class Vehicle_Location
        {
            public int id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public Current_Location current_location { get; set; }
            public Current_Driver current_driver { get; set; }
        }

        /// <summary>
        /// Every field is a string, including lat, lon, speed and fuel. AnalyzeLogBooks parses
        /// speed and fuel to doubles and uses 0 when parsing fails.
        /// </summary>
        public class Current_Location
        {
            public string id { get; set; }
            public string lat { get; set; }
            public string lon { get; set; }
            public string description { get; set; }
            public string located_at { get; set; }
            public string bearing { get; set; }
            public string type { get; set; }
            public string speed { get; set; }
            public string engine_hours { get; set; }
            public string fuel { get; set; }
            public string odometer { get; set; }
        }

        /// <summary>
        /// Driver embedded in a vehicle location record.
        /// </summary>
        public class Current_Driver
        {
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }


        /// <summary>
        /// Filter for the driver locations endpoint. Only driver ids and paging can be set.
        /// </summary>
        public class DriverLocationQuery
        {
            public string driver_ids { get; set; } = "";
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";

            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        qp.AddRange(driver_ids.Split(',').Select(a => "driver_ids=" + a.Trim()));
                    }
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Same paging and merge procedure as UsersQuery.get_Data, applied to the driver
            /// locations endpoint.
            /// </summary>
            public static DriverLocation_Get get_Data(DriverLocationQuery qry)
            {
                DriverLocation_Get DLG = new DriverLocation_Get();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return DLG; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/driver_locations?" + qry.queryString, qry.API_Key, "", "", "").Result;
                var ev = "\"event\":";
                var evt = "\"eventt\":";

                if (qry.API_Key.Length > 3)
                {
                    try { DLG = Newtonsoft.Json.JsonConvert.DeserializeObject<DriverLocation_Get>(resString.Replace(ev, evt)); } catch { }
                }

                var returnData_DriverLocation_Get = DLG;
                // The driver locations response lists its items under "users", so the merge list
                // comes from DLG.users.
                var returnData = DLG?.users?.ToList();

                var total = DLG?.pagination?.total ?? 0;
                var perPage = DLG?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/driver_locations?" + qry.queryString, qry.API_Key, "", "", "").Result;
                    try { DLG = Newtonsoft.Json.JsonConvert.DeserializeObject<DriverLocation_Get>(resString.Replace(ev, evt)); } catch { DLG = null; }
                    if (DLG != null && DLG.users != null)
                    {
                        returnData.AddRange(DLG.users);
                    }
                    pageNo += 1;
                }
                if (returnData_DriverLocation_Get == null) { return (new DriverLocation_Get()); }
                returnData_DriverLocation_Get.users = returnData?.ToArray();
                if (returnData_DriverLocation_Get.pagination != null)
                {
                    returnData_DriverLocation_Get.pagination.total = returnData.Count();
                    returnData_DriverLocation_Get.pagination.per_page = returnData.Count();
                }

                return returnData_DriverLocation_Get;
            }

        }

        /// <summary>
        /// Response shape of the driver locations endpoint: wrapped drivers under "users", plus the
        /// paging block.
        /// </summary>
        public class DriverLocation_Get
        {
            public Driver_Driver[] users { get; set; }
            public Pagination pagination { get; set; }
        }

        /// <summary>
        /// Wrapper matching the JSON object that holds one "user".
        /// </summary>
        public class Driver_Driver
        {
            public Driver_Location user { get; set; }
        }
        /// <summary>
        /// Last position reported for a driver. AnalyzeLogBooks parses located_at to decide whether
        /// the driver counts as connected.
        /// </summary>
        public class current_location
        {
            public string id { get; set; }
            public string lat { get; set; }
            public string lon { get; set; }
            public string located_at { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// Vehicle the driver is using. Its id is a string, which AnalyzeLogBooks compares as text
        /// with the numeric vehicle-location id.
        /// </summary>
        public class current_vehicle
        {
            public string id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
        }

        /// <summary>
        /// The id is long here but int in several sibling classes. AnalyzeLogBooks compares ids as
        /// strings, so the type difference does not affect matching.
        /// </summary>
        public class Driver_Location
        {
            public long id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
            public current_location current_location { get; set; }
            public current_vehicle current_vehicle { get; set; }
        }

        /// <summary>
        /// Filter for the driving periods endpoint. Unlike the other queries it has no default
        /// values, so unset paging fields produce "per_page=" and "page_no=" with nothing after the
        /// equals sign.
        /// </summary>
        public class DrivingPeriodQuery
        {
            public string driver_ids { get; set; }
            public string vehicle_ids { get; set; }
            public string type { get; set; }
            public string status { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string per_page { get; set; }
            public string page_no { get; set; }

            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            /// <summary>
            /// Builds the query string. Start and end dates are always included, even when they are
            /// not set.
            /// </summary>
            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        qp.AddRange(driver_ids.Split(',').Select(a => "driver_ids=" + a.Trim()));
                    }
                    if (!string.IsNullOrWhiteSpace(vehicle_ids))
                    {
                        qp.AddRange(vehicle_ids.Split(',').Select(a => "vehicle_ids=" + a.Trim()));
                    }
                    if (!string.IsNullOrWhiteSpace(type))
                    {
                        qp.Add("type=" + type);
                    }
                    if (!string.IsNullOrWhiteSpace(status))
                    {
                        qp.Add("status=" + status);
                    }

                    DateTime tip;
                    // An unparseable or null start_date falls back to seven days before now in
                    // UTC. An unparseable or null end_date falls back to now. Both are sent as
                    // eight-digit year, month, day values.
                    DateTime sdt = DateTime.TryParse(start_date, out tip) ? tip : DateTime.UtcNow.AddDays(-7);
                    DateTime edt = DateTime.TryParse(end_date, out tip) ? tip : DateTime.UtcNow.AddDays(0);
                    qp.Add($"start_date={sdt:yyyyMMdd}");
                    qp.Add($"end_date={edt:yyyyMMdd}");
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Same paging and merge procedure as VehiclesQuery.get_Data, including the "break" to
            /// "_break" text substitution, applied to driving periods.
            /// </summary>
            public static get_Driving_Periods get_Data(DrivingPeriodQuery qry)
            {
                var returnData = new get_Driving_Periods();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return returnData; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/driving_periods?" + qry.queryString, qry.API_Key, "", "", "").Result;

                if (qry.API_Key.Length > 3)
                {
                    try { returnData = Newtonsoft.Json.JsonConvert.DeserializeObject<get_Driving_Periods>(resString.Replace("break", "_break")); } catch { }
                }

                var returnData_get_Driving_Periods = returnData;
                // Merge list of driving periods. It is null when the first page had none.
                var drvPeriods = returnData?.driving_periods?.ToList();

                var total = returnData?.pagination?.total ?? 0;
                var perPage = returnData?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/driving_periods?" + qry.queryString, qry.API_Key, "", "", "").Result;

                    try { returnData = Newtonsoft.Json.JsonConvert.DeserializeObject<get_Driving_Periods>(resString.Replace("break", "_break")); } catch { returnData = null; }
                    if (returnData != null && returnData.driving_periods != null)
                    {
                        drvPeriods.AddRange(returnData.driving_periods);
                    }
                    pageNo += 1;
                }
                if (returnData_get_Driving_Periods == null) { return (new get_Driving_Periods()); }
                returnData_get_Driving_Periods.driving_periods = drvPeriods?.ToArray();
                if (returnData_get_Driving_Periods.pagination != null)
                {
                    returnData_get_Driving_Periods.pagination.total = drvPeriods.Count();
                    returnData_get_Driving_Periods.pagination.per_page = drvPeriods.Count();
                }

                return returnData_get_Driving_Periods;
            }
        }

        /// <summary>
        /// Response shape of the driving periods endpoint.
        /// </summary>
        public class get_Driving_Periods
        {
            public Driving_Periods[] driving_periods { get; set; }
            public Pagination pagination { get; set; }
        }

        /// <summary>
        /// Wrapper matching the JSON object that holds one "driving_period".
        /// </summary>
        public class Driving_Periods
        {
            public Driving_Period driving_period { get; set; }
        }

        /// <summary>
        /// One driving period. Distance and the coordinates are strings.
        /// EventsWithStateMiles.EventDistance strips the distance text down to a number.
        /// </summary>
        public class Driving_Period
        {
            public string id { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
            public string status { get; set; }
            public string type { get; set; }
            public string annotation_status { get; set; }
            public string notes { get; set; }
            public string duration { get; set; }
            public string start_kilometers { get; set; }
            public string end_kilometers { get; set; }
            public string source { get; set; }
            public dPeriods_Driver driver { get; set; }
            public dPeriods_Vehicle vehicle { get; set; }
            public string origin { get; set; }
            public string destination { get; set; }
            public string distance { get; set; }
            public string origin_lat { get; set; }
            public string origin_lon { get; set; }
            public string destination_lat { get; set; }
            public string destination_lon { get; set; }
        }

        /// <summary>
        /// Driver inside a driving period. Here id is a string, unlike most other driver classes.
        /// </summary>
        public class dPeriods_Driver
        {
            public string id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }

        /// <summary>
        /// Vehicle inside a driving period. metric_units is a string here, while other classes map
        /// it as a bool.
        /// </summary>
        public class dPeriods_Vehicle
        {
            public int id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public string metric_units { get; set; }
        }

        #region EventWithState Miles 
        /// <summary>
        /// Pairs one driving period with a per-state mileage breakdown, so that the period's total
        /// distance can be compared with the sum of its state miles.
        /// </summary>
        public class EventsWithStateMiles
        {
            public DateTime StartDate { get; set; }
            public string TruckNumber { get; set; }
            public string TruckVIN { get; set; }
            public dPeriods_Vehicle Truck { get; set; }
            public string DriverNumber { get; set; }
            public dPeriods_Driver Driver { get; set; }
            public string Origin { get; set; }
            public string Origin_LonLat { get; set; }
            public string Destination { get; set; }
            public string Destination_LonLat { get; set; }
            public Driving_Period DrivingPeriod { get; set; }
            public List<StateAndMiles> StateByStateMiles { get; set; }

            /// <summary>
            /// The distance string is reduced to digits, dots and commas and then parsed with the
            /// current culture. For example, "123.4 mi" gives 123.4. Text that leaves nothing
            /// parseable gives 0. DrivingPeriod and its distance must both be non-null, because
            /// Regex.Replace rejects null input.
            /// </summary>
            public double EventDistance
            {
                get
                {
                    if (double.TryParse(Regex.Replace(DrivingPeriod.distance, "[^0-9\\.\\,]", ""), out var d)) return d;
                    else return 0;
                }
            }

            public double StateByStateDistance
            {
                get
                {
                    // A null or empty breakdown counts as 0 miles. Otherwise the Miles values of
                    // all entries are added together.
                    if (StateByStateMiles == null || StateByStateMiles.Count <= 0) return 0;
                    return StateByStateMiles.Sum(a => a.Miles);
                }
            }

            /// <summary>
            /// One state's share of the miles for an event.
            /// </summary>
            public class StateAndMiles
            {
                public string State { get; set; }
                public double Miles { get; set; }
            }
        }
        #endregion
        /// <summary>
        /// Filter for the available time endpoint. status defaults to "active", but queryString
        /// does not include it in the request.
        /// </summary>
        public class AvailableTimesQuery
        {
            public string driver_ids { get; set; } = "";
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";
            public string status { get; set; } = "active";

            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }
            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        qp.AddRange(driver_ids.Split(',').Select(a => "driver_ids=" + a.Trim()));
                    }
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }
            /// <summary>
            /// Fetches hours-of-service availability for every page of drivers and merges them into
            /// one result. Integer fields that the API sends as null are rewritten before
            /// deserializing.
            /// </summary>
            public static available_times get_Data(AvailableTimesQuery qry)
            {
                available_times GA = new available_times();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return GA; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/available_time?" + qry.queryString, qry.API_Key, "", "", "").Result;

                try
                {
                    // Json.NET cannot put a JSON null into a non-nullable int or bool, so each of
                    // these keys is rewritten from null to 0 or false first. The "break":null
                    // replacement must come before the final rename of "break" to "_break",
                    // because afterwards its pattern would no longer match. The rename exists
                    // because break is a C# keyword.
                    GA = Newtonsoft.Json.JsonConvert.DeserializeObject<available_times>(resString
                        .Replace("\"cycle\":null", "\"cycle\":0")
                        .Replace("\"shift\":null", "\"shift\":0")
                        .Replace("\"drive\":null", "\"drive\":0")
                        .Replace("\"break\":null", "\"break\":0")
                        .Replace("\"split_in_progress\":null", "\"split_in_progress\":false")
                        .Replace("\"split_shift\":null", "\"split_shift\":0")
                        .Replace("\"split_cycle\":null", "\"split_cycle\":0")
                        .Replace("\"split_break\":null", "\"split_break\":0")
                        .Replace("\"split_drive\":null", "\"split_drive\":0")
                        .Replace("\"seconds_available\":null", "\"seconds_available\":0").Replace("\"seconds_tomorrow\":null", "\"seconds_tomorrow\":0").Replace("\"break\":", "\"_break\":"));
                }
                catch { }
                // From here on the steps match UsersQuery.get_Data. Save the first page, count the
                // pages, fetch pages 2 and later, merge, and set both paging counts to the merged
                // total.
                var returnData_available_times = GA;
                var returnData = GA?.users?.ToList();

                var total = GA?.pagination?.total ?? 0;
                var perPage = GA?.pagination?.per_page ?? 0;
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/available_time?" + qry.queryString, qry.API_Key, "", "", "").Result;

                    // Later pages go through the same null rewrites and rename as the first. A
                    // page that fails to parse is skipped.
                    try
                    {
                        GA = Newtonsoft.Json.JsonConvert.DeserializeObject<available_times>(resString
                            .Replace("\"cycle\":null", "\"cycle\":0")
                            .Replace("\"shift\":null", "\"shift\":0")
                            .Replace("\"drive\":null", "\"drive\":0")
                            .Replace("\"break\":null", "\"break\":0")
                            .Replace("\"split_in_progress\":null", "\"split_in_progress\":false")
                            .Replace("\"split_shift\":null", "\"split_shift\":0")
                            .Replace("\"split_cycle\":null", "\"split_cycle\":0")
                            .Replace("\"split_break\":null", "\"split_break\":0")
                            .Replace("\"split_drive\":null", "\"split_drive\":0")
                            .Replace("\"seconds_available\":null", "\"seconds_available\":0").Replace("\"seconds_tomorrow\":null", "\"seconds_tomorrow\":0").Replace("\"break\":", "\"_break\":"));
                    }
                    catch { GA = null; }
                    if (GA != null && GA.users != null)
                    {
                        returnData.AddRange(GA.users);
                    }
                    pageNo += 1;
                }
                if (returnData_available_times == null) { return (new available_times()); }
                returnData_available_times.users = returnData?.ToArray();
                if (returnData_available_times.pagination != null)
                {
                    returnData_available_times.pagination.total = returnData.Count();
                    returnData_available_times.pagination.per_page = returnData.Count();
                }

                return returnData_available_times;
            }

        }

        /// <summary>
        /// Response shape of the available time endpoint.
        /// </summary>
        public class available_times
        {
            public User_available_times[] users { get; set; }
            public Pagination pagination { get; set; }
        }

        public class User_available_times
        {
            public User_Times user { get; set; }
        }

        /// <summary>
        /// Driver with current duty status, remaining hours, recap and last status. AnalyzeLogBooks
        /// matches this id against driver locations as text.
        /// </summary>
        public class User_Times
        {
            public string duty_status { get; set; }
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
            public Available_Time available_time { get; set; }
            public Recap recap { get; set; }
            public Last_Hos_Status last_hos_status { get; set; }
            public Last_Cycle_Reset last_cycle_reset { get; set; }
        }

        /// <summary>
        /// Remaining time per limit, used by AnalyzeLogBooks as seconds for
        /// get_duration_from_seconds_2. _break receives the JSON "break" key after the rename. Null
        /// values arrive as 0 because of the rewrites in get_Data.
        /// </summary>
        public class Available_Time
        {
            private int _cycle;

            public int cycle { get; set; }
            public int shift { get; set; }
            public int drive { get; set; }
            public int _break { get; set; }
            public bool split_in_progress { get; set; }
            public int split_shift { get; set; }
            public int split_cycle { get; set; }
            public int split_break { get; set; }
            public int split_drive { get; set; }
        }
        /// <summary>
        /// Daily on-duty and driving durations, plus seconds available today and tomorrow. Both
        /// integers default to 0 when the API sends null.
        /// </summary>
        public class Recap
        {
            public On_Duty_Duration[] on_duty_duration { get; set; }
            public Driving_Duration[] driving_duration { get; set; }
            public int seconds_available { get; set; }
            public int seconds_tomorrow { get; set; }
        }

        /// <summary>
        /// Duration entry for one date. The same shape is used for driving durations.
        /// </summary>
        public class On_Duty_Duration
        {
            public string date { get; set; }
            public double duration { get; set; }
        }

        public class Driving_Duration
        {
            public string date { get; set; }
            public double duration { get; set; }
        }

        public class Last_Hos_Status
        {
            public string status { get; set; }
            public string time { get; set; }
        }

        public class Last_Cycle_Reset
        {
            public string type { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
        }

        //---------------------------- LOGS
        public class LogsQuery
        {
            /// <summary>
            /// Filter for the logs endpoint. The fields have no defaults, so AnalyzeLogBooks fills
            /// only the key and the dates.
            /// </summary>
            public string driver_ids { get; set; }
            public string status { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string updated_after { get; set; }
            public string per_page { get; set; }
            public string page_no { get; set; }


            public string X_Time_Zone { get; set; }
            public string API_Key { get; set; }

            /// <summary>
            /// Builds the query string. Start and end dates are always included. updated_after is
            /// included only when set.
            /// </summary>
            public string queryString
            {
                get
                {
                    List<string> qp = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        qp.AddRange(driver_ids.Split(',').Select(a => "driver_ids=" + a.Trim()));
                    }
                    if (!string.IsNullOrWhiteSpace(status))
                    {
                        qp.Add("status=" + status);
                    }

                    DateTime tip;
                    // Missing or unparseable dates fall back to the last seven days through today,
                    // in UTC. For example, AnalyzeLogBooks passes null when its dates do not
                    // parse, which gives that default window.
                    DateTime sdt = DateTime.TryParse(start_date, out tip) ? tip : DateTime.UtcNow.AddDays(-7);
                    DateTime edt = DateTime.TryParse(end_date, out tip) ? tip : DateTime.UtcNow.AddDays(0);
                    qp.Add($"start_date={sdt:yyyyMMdd}");
                    qp.Add($"end_date={edt:yyyyMMdd}");
                    if (!string.IsNullOrWhiteSpace(updated_after))
                    {
                        // An updated_after that does not parse also falls back to seven days ago
                        // rather than being left out.
                        DateTime dtu1 = DateTime.TryParse(updated_after, out tip) ? tip : DateTime.UtcNow.AddDays(-7);
                        qp.Add($"updated_after={dtu1:yyyyMMdd}");
                    }
                    qp.Add("per_page=" + per_page);
                    qp.Add("page_no=" + page_no);
                    return string.Join("&", qp);
                }
            }

            /// <summary>
            /// Same paging and merge procedure as UsersQuery.get_Data, applied to daily logs.
            /// </summary>
            public static LogBooks_Get get_Data(LogsQuery qry)
            {
                LogBooks_Get GA = new LogBooks_Get();
                if (string.IsNullOrWhiteSpace(qry.API_Key) || qry.API_Key.Length < 4) { return GA; };

                string resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/logs?" + qry.queryString, qry.API_Key, "", "", "").Result;
                var ev = "\"event\":";
                var evt = "\"eventt\":";

                if (qry.API_Key.Length > 3)
                {
                    // The "event" keys inside each log's events array become "eventt" so that they
                    // bind to Events.eventt.
                    try { GA = Newtonsoft.Json.JsonConvert.DeserializeObject<LogBooks_Get>(resString.Replace(ev, evt)); } catch { }
                }

                var returnData_Users_Get = GA;
                var returnData = GA?.logs?.ToList();

                var total = GA?.pagination?.total ?? 0;
                var perPage = GA?.pagination?.per_page ?? 0;
                // A null first page returns at once, before any paging arithmetic. The other
                // get_Data methods reach the same result after their loop.
                if (returnData_Users_Get == null) { return (new LogBooks_Get()); }
                var pages = 0;
                if (total != 0 && perPage != 0)
                {
                    pages = total / perPage;
                    if (total % perPage != 0)
                    {
                        pages += 1;
                    }
                }
                var pageNo = 2;
                while (pageNo <= pages)
                {
                    qry.page_no = pageNo.ToString();
                    resString = get_ResponseHttp_KT("https://api.keeptruckin.com/v1/logs?" + qry.queryString, qry.API_Key, "", "", "").Result;

                    try { GA = Newtonsoft.Json.JsonConvert.DeserializeObject<LogBooks_Get>(resString.Replace(ev, evt)); } catch { GA = null; }
                    if (GA != null && GA.logs != null)
                    {
                        returnData.AddRange(GA.logs);
                    }
                    pageNo += 1;
                }
                returnData_Users_Get.logs = returnData?.ToArray();
                if (returnData_Users_Get.pagination != null)
                {
                    // Here a null merge list, from a first page without logs, sets both paging
                    // counts to 0 instead of reading Count from null.
                    returnData_Users_Get.pagination.total = returnData == null ? 0 : returnData.Count();
                    returnData_Users_Get.pagination.per_page = returnData == null ? 0 : returnData.Count();
                }

                return returnData_Users_Get;
            }

        }

        /// <summary>
        /// Response shape of the logs endpoint.
        /// </summary>
        public class LogBooks_Get
        {
            public Log1[] logs { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Log1
        {
            public Log log { get; set; }
        }

        /// <summary>
        /// One driver's daily log, including durations, participants, violations, events and
        /// inspection reports. AnalyzeLogBooks reads total_miles, driving_duration, the notes in
        /// events and several text fields to build its checks.
        /// </summary>
        public class Log
        {
            public long id { get; set; }
            public string date { get; set; }
            public string total_miles { get; set; }
            public bool metric_units { get; set; }
            public string driver_signed_at { get; set; }
            public string driver_signature_url { get; set; }
            public string time_zone { get; set; }
            public string cycle { get; set; }
            public string driver_first_name { get; set; }
            public string driver_last_name { get; set; }
            public string carrier_name { get; set; }
            public string carrier_street { get; set; }
            public string carrier_city { get; set; }
            public string carrier_state { get; set; }
            public string carrier_zip { get; set; }
            public string terminal_street { get; set; }
            public string terminal_city { get; set; }
            public string terminal_state { get; set; }
            public string terminal_zip { get; set; }
            public string notes { get; set; }
            public string driver_company_id { get; set; }
            public string origin { get; set; }
            public string destination { get; set; }
            public bool exception_24_hour_restart { get; set; }
            public bool exception_8_hour_break { get; set; }
            public bool exception_wait_time { get; set; }
            public bool exception_short_haul { get; set; }
            public bool short_haul { get; set; }
            public string eld_mode { get; set; }
            public object[] co_driver_full_names { get; set; }
            /// <summary>
            /// The JSON odometers object binds to an empty class, so none of its contents are kept.
            /// </summary>
            public Odometers odometers { get; set; }
            public string trailer_numbers { get; set; }
            public string vehicle_numbers { get; set; }
            public int off_duty_duration { get; set; }
            public int on_duty_duration { get; set; }
            public int sleeper_duration { get; set; }
            public int driving_duration { get; set; }
            public int waiting_duration { get; set; }
            public Driver driver { get; set; }
            /// <summary>
            /// The vehicles in a log reuse the Vehicle1 wrapper from the vehicles endpoint.
            /// </summary>
            public Vehicle1[] vehicles { get; set; }
            public Co_Drivers[] co_drivers { get; set; }
            public Remark[] remarks { get; set; }
            public Cycle_Restarts[] cycle_restarts { get; set; }
            public string shipping_docs { get; set; }
            public object[] form_and_manner_errors { get; set; }
            public Hos_Violations[] hos_violations { get; set; }
            /// <summary>
            /// The events array is deserialized only because get_Data renames each "event" key to
            /// "eventt".
            /// </summary>
            public Events[] events { get; set; }
            public Inspection_Reports[] inspection_reports { get; set; }
        }

        /// <summary>
        /// Has no members, so whatever the odometers object contains is ignored during
        /// deserialization.
        /// </summary>
        public class Odometers
        {
        }

        /// <summary>
        /// Driver attached to a daily log. AnalyzeLogBooks treats a log as having a driver when
        /// first_name is not blank.
        /// </summary>
        public class Driver
        {
            public long id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }

        /// <summary>
        /// Wrapper matching the JSON object that holds one "co_driver".
        /// </summary>
        public class Co_Drivers
        {
            public Co_Driver co_driver { get; set; }
        }

        public class Co_Driver
        {
            public long id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public string driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }

        public class Remark
        {
            public Remark1 remark { get; set; }
        }

        public class Remark1
        {
            public long id { get; set; }
            public string time { get; set; }
            public string notes { get; set; }
            public string location { get; set; }
        }

        public class Cycle_Restarts
        {
            public Cycle_Restart cycle_restart { get; set; }
        }

        public class Cycle_Restart
        {
            public long id { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
            public string type { get; set; }
            public string name { get; set; }
        }

        public class Hos_Violations
        {
            public Hos_Violation hos_violation { get; set; }
        }

        public class Hos_Violation
        {
            public long id { get; set; }
            public string type { get; set; }
            public string name { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
        }

        /// <summary>
        /// The member is named eventt because event is a C# keyword. It matches the renamed key
        /// produced in LogsQuery.get_Data.
        /// </summary>
        public class Events
        {
            public Eventt eventt { get; set; }
        }

        /// <summary>
        /// One duty-status event. AnalyzeLogBooks turns it into a LogBookEvent, reading type as the
        /// duty status and searching notes for keywords.
        /// </summary>
        public class Eventt
        {
            public long id { get; set; }
            public string type { get; set; }
            public string notes { get; set; }
            public string location { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
        }

        public class Inspection_Reports
        {
            public Inspection_Report inspection_report { get; set; }
        }

        /// <summary>
        /// Vehicle inspection report. Its defects are wrapped the same way as the other nested
        /// arrays.
        /// </summary>
        public class Inspection_Report
        {
            public long id { get; set; }
            public string date { get; set; }
            public string time { get; set; }
            public string odometer { get; set; }
            public string carrier_name { get; set; }
            public string vehicle_number { get; set; }
            public string[] trailer_nums { get; set; }
            public string location { get; set; }
            public string city { get; set; }
            public string state { get; set; }
            public string status { get; set; }
            public string mechanic_signed_at { get; set; }
            public string mechanic_signature_url { get; set; }
            public string driver_signed_at { get; set; }
            public string driver_signature_url { get; set; }
            public string reviewer_signed_at { get; set; }
            public string reviewer_signature_url { get; set; }
            public Defect[] defects { get; set; }
        }

        public class Defect
        {
            public Defect1 defect { get; set; }
        }

        public class Defect1
        {
            public long id { get; set; }
            public string area { get; set; }
            public string category { get; set; }
            public string notes { get; set; }
        }

        #region Analyze Log Books 
        /// <summary>
        /// Result of checking one daily log. The flags and messages are filled by AnalyzeLogBooks.
        /// Message properties that are never assigned stay null.
        /// </summary>
        public class AnalyzeLogBook
        {
            public Log LOG { get; set; }
            public bool HasDriver { get; set; }
            public bool HasCoDriver { get; set; }
            public bool HasTruck { get; set; }
            public bool HasTrailer { get; set; }
            public bool HasOrigin { get; set; }
            public bool HasDestination { get; set; }
            public bool HasShipNumber { get; set; }
            public bool IsBreakNeeded { get; set; }
            public bool WasBreakTaken { get; set; }
            public bool HasRequiredBreakDuration { get; set; }
            public bool HasHOSViolations { get; set; }
            public bool HasFormAndMannerViolations { get; set; }
            public double MilesToday { get; set; }
            /// <summary>
            /// Derived rather than stored: any log with more than zero miles calls for a pre-trip
            /// inspection.
            /// </summary>
            public bool IsPreTripInspectionRequired => MilesToday > 0;
            public bool HasPreTripInspection { get; set; }
            public string PreTripMessage { get; set; }
            public bool HasFuelNote { get; set; }
            public string FuelMessage { get; set; }
            public bool HasPickUpNote { get; set; }
            public bool HasDeliveryNote { get; set; }
            public bool HasSignature { get; set; }
            public List<LogBookEvent> LogEvents { get; set; }
            public List<string> EnteredNotes { get; set; }
            public string BreakTimeMessage { get; set; }
            public string GeneralMessage { get; set; }
            public string PickUpMessage { get; set; }
            public string DeliveryMessage { get; set; }
            public string FuelingMessage { get; set; }
            public string PreTripInspectionMessage { get; set; }
            public string OriginMessage { get; set; }
            public string DestinationMessage { get; set; }
            public string ShippingNumberMessage { get; set; }
            public string TrailerNumberMessage { get; set; }
            public string MileageDailyMessage { get; set; }
            public string PersonalConveyMessage { get; set; }
            /// <summary>
            /// One row per driver who is active, was located within the last 30 days and has an
            /// available-time entry. AnalyzeLogBooks fills it from the driver location, available
            /// time and vehicle location results.
            /// </summary>
            public class LAST_DETECTED_STATS
            {
                public string DriverID { get; set; }
                public string Driver { get; set; }
                public string Email { get; set; }
                public string DriverNumber { get; set; }
                public string Duty_Status { get; set; }
                public string HOS_Till_Break { get; set; }
                public string HOS_Driving { get; set; }
                public string HOS_Shift { get; set; }
                public string HOS_Cycle { get; set; }
                public string DriverLocationAddress { get; set; }
                public string DriverLocationLonLat { get; set; }
                public DateTime? Driver_Last_Detected_Time { get; set; }

                public string TruckID { get; set; }
                public string TruckNumber { get; set; }
                public string TruckVIN { get; set; }
                public string Description { get; set; }
                public double Speed { get; set; }
                public string TruckLocationAddress { get; set; }
                public string TruckLocationLonLat { get; set; }
                public double TruckFuel { get; set; }

                public bool IsDriverConnected { get; set; }
                public bool IsTruckConnected { get; set; }
                public string MessageLocation { get; set; }
            }

            /// <summary>
            /// One log event flattened for analysis. durationInMinutes is end minus start, or 0
            /// when the end time is missing or unparseable.
            /// </summary>
            public class LogBookEvent
            {
                public long logBookID { get; set; }
                public string duty_status { get; set; }
                public DateTime start_time { get; set; }
                public DateTime? end_time { get; set; }
                public string notesEntered { get; set; }
                public double durationInMinutes { get; set; }
                public string location { get; set; }
                public string timeZone { get; set; }
            }
        }



        #endregion


        #region GeoBoundaries 

        /// <summary>
        /// Holds origin and destination details with dates and the related driver and truck.
        /// Nothing here computes anything. IsOrigin starts as true.
        /// </summary>
        public class AddressMatcher
        {
            public bool IsOrigin { get; set; } = true;
            public string LocationOrigin { get; set; }
            public string LocationDestination { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public string Type_ { get; set; }
            public string Notes { get; set; }
            public string StartDateOriginalData { get; set; }
            public string EndDateOriginalData { get; set; }
            public string Distance { get; set; }
            public string OriginFormatted { get; set; }
            public string DestinationFormatted { get; set; }
            public dPeriods_Driver Driver { get; set; }
            public dPeriods_Vehicle Truck { get; set; }
        }
        #endregion

        /// <summary>
        /// Shared across all callers. DRIVER_AND_TRUCK_CURRENT_LOCATIONS.Get writes each of its
        /// non-null results here, so readers see whatever the latest call stored.
        /// </summary>
        public static DRIVER_AND_TRUCK_CURRENT_LOCATIONS DRIVER_AND_TRUCK_LOCATIONS = new DRIVER_AND_TRUCK_CURRENT_LOCATIONS();
        /// <summary>
        /// Produces the driver connection report and the daily log checks, and also returns the
        /// driver and vehicle lists it fetched. The method awaits nothing, so all six fetches run
        /// synchronously before the task is returned. startDate and endDate must be non-null
        /// because ToString is called on them.
        /// </summary>
        public static async Task<(List<AnalyzeLogBook> analyzeLogBooks,
            List<string> messages,
            List<AnalyzeLogBook.LAST_DETECTED_STATS> lastDetectedStats,
            Users_Get users, Vehicles_Get trucks)>
            AnalyzeLogBooks(string mc, string api, object startDate, object endDate)
        {

            List<AnalyzeLogBook> logs = new List<AnalyzeLogBook>();
            List<string> messages = new List<string>();
            List<AnalyzeLogBook.LAST_DETECTED_STATS> lastDetectedStats = new List<AnalyzeLogBook.LAST_DETECTED_STATS>();
            // The connection threshold in minutes. A driver located longer ago than this is
            // reported as not detected.
            int mins_ = 10;

            // A blank mc or api returns empty lists and empty user and vehicle results without any
            // request. Apart from this check, mc is not used.
            if (string.IsNullOrWhiteSpace(mc) || string.IsNullOrWhiteSpace(api))
            {
                return (logs, messages, lastDetectedStats,
                    new Users_Get(), new Vehicles_Get()
                    );
            }

            // Keywords are matched case-insensitively as substrings of event notes. A note only
            // needs to contain one of them, so "Fuel stop" satisfies the fuel check.
            List<string> PreTripKeywords = "Pre-Trip Inspection,PTI,PreTrip,Pre Trip".Split(',').ToList();
            List<string> FuelKeywords = "Fuel,Gas".Split(',').ToList();
            List<string> PickUpKeywords = "PickUp,Pick Up,Pick,Load,Shipper".Split(',').ToList();
            List<string> DeliveryKeywords = "Delivery,Drop,Receiver,Unload".Split(',').ToList();

            // Dates that parse are normalised to year-month-day text. LogsQuery then parses them
            // again. A value that fails to parse becomes null, which makes LogsQuery use its
            // default seven-day window.
            string start_date = DateTime.TryParse((startDate).ToString(), out var s1) ? s1.ToString("yyyy-MM-dd") : null;
            string end_date = DateTime.TryParse((endDate).ToString(), out var e1) ? e1.ToString("yyyy-MM-dd") : null;
            // The six fetches run one after another, each paging through its own endpoint. Users
            // are limited to active drivers, while the other queries are unfiltered.
            LogBooks_Get logBooks = LogsQuery.get_Data(new LogsQuery() { API_Key = api, start_date = start_date, end_date = end_date });
            DriverLocation_Get driverLocationsGet = DriverLocationQuery.get_Data(new DriverLocationQuery() { API_Key = api });
            VehicleLocation_Get vehicleLocation_Get = VehicleLocationQuery.get_Data(new VehicleLocationQuery() { API_Key = api });
            available_times availableTimes_Get = AvailableTimesQuery.get_Data(new AvailableTimesQuery() { API_Key = api });
            Users_Get users1 = UsersQuery.get_Data(new UsersQuery() { API_Key = api, role = "driver", status = "active" });
            Vehicles_Get vehicles1 = VehiclesQuery.get_Data(new VehiclesQuery() { API_Key = api });
            // Without any drivers or vehicles the method returns empty results. A missing
            // pagination block does not trigger this exit, because a lifted comparison with null,
            // as in null < 1, is false.
            if (users1 == null || (users1?.users == null) || (users1?.pagination?.total < 1) || vehicles1 == null || (vehicles1?.vehicles == null) || (vehicles1?.pagination?.total < 1))
            {
                return (logs, messages, lastDetectedStats,
                    new Users_Get() , new Vehicles_Get()
                    );
            }

            // All time comparisons below are made in UTC against this single reading.
            DateTime utcNow = DateTime.Now.ToUniversalTime();
            if (driverLocationsGet.users != null)
            {

                foreach (var driverLocationsUg in driverLocationsGet.users)
                {
                    Driver_Location thisDrivr = driverLocationsUg.user;
                    // Only active drivers with a reported location are considered.
                    if (thisDrivr != null && thisDrivr.status == "active" && thisDrivr.current_location != null)
                    {
                        // A located_at that does not parse becomes DateTime.MinValue. Such a
                        // driver fails the 30-day check on the next line and is left out.
                        DateTime locAt = DateTime.TryParse(thisDrivr.current_location.located_at, out var s4) ? s4.ToUniversalTime() : DateTime.MinValue;
                        if (locAt>utcNow.AddDays(-30.00))
                        {
                            // The available-time entry is found by comparing ids as text, which
                            // works across the long and int id types. A driver without an entry
                            // produces no message and no stats row.
                            var Drivr = availableTimes_Get?.users?.Where(a => a != null && a?.user != null && a?.user.id != null && !string.IsNullOrWhiteSpace(a?.user.id.ToString()) && !string.IsNullOrWhiteSpace(thisDrivr.id.ToString()) && a?.user.id.ToString() == thisDrivr.id.ToString()).FirstOrDefault();

                            if (Drivr != null && Drivr?.user != null && Drivr?.user.id > 0)
                            {
                                string driverMessage = "";
                                
                                // Located more than 10 minutes before utcNow means not connected.
                                // For example, a fix 25 minutes old gives the "has not been
                                // detected" message with that elapsed time, while a fix 4 minutes
                                // old gives the CONNECTED message.
                                if (locAt < utcNow.AddMinutes(-(mins_))) 
                                {
                                    // The elapsed time is passed to
                                    // format.get_duration_from_seconds_2 as whole seconds. The HOS
                                    // lines read available_time, which must be present, because
                                    // .Value on a null result throws InvalidOperationException.
                                    driverMessage = $"Driver {thisDrivr.id} {thisDrivr.first_name + " " + thisDrivr.last_name} has not been detected in the last " + format.get_duration_from_seconds_2((int)(utcNow).Subtract(locAt).TotalSeconds, true) +
                                   $"\n   Email: {thisDrivr.email}" +
                                   $"\n   Number: {thisDrivr.driver_company_id}" +
                                   $"\n   Duty Status:  {Drivr?.user?.duty_status}" +
                                   $"\n   HOS: Till Break: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?._break).Value, true)}" +
                                   $"\n   HOS: Driving: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.drive).Value, true)}" +
                                   $"\n   HOS: Shift: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.shift).Value, true)}" +
                                   $"\n   HOS: Cycle: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.cycle).Value, true)}" +
                                   $"\n  It's important to note that even when switching to the sleeper berth, the ELD must remain connected and operational to accurately record the driver's HOS. Disconnecting the ELD would still be a violation of the regulations";
                                }
                                else
                                {
                                    driverMessage = $"CONNECTED: Driver {thisDrivr.id} {thisDrivr.first_name + " " + thisDrivr.last_name}" +
                                   $"\n   Email: {thisDrivr.email}" +
                                   $"\n   Number: {thisDrivr.driver_company_id}" +
                                   $"\n   Duty Status:  {Drivr?.user?.duty_status}" +
                                   $"\n   HOS: Till Break: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?._break).Value, true)}" +
                                   $"\n   HOS: Driving: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.drive).Value, true)}" +
                                   $"\n   HOS: Shift: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.shift).Value, true)}" +
                                   $"\n   HOS: Cycle: {format.get_duration_from_seconds_2((Drivr?.user?.available_time?.cycle).Value, true)}";
                                }
                                // Exactly one message is added for each driver who passed the
                                // filters, whether connected or not.
                                messages.Add(driverMessage);
                                // The truck is found through the driver's current vehicle id.
                                // Without one, truck_id is empty, the filter on the next line
                                // matches nothing and trck is null.
                                var truck_id = thisDrivr.current_vehicle?.id ?? "";
                                var trck = vehicleLocation_Get?.vehicles?.Where(a => !string.IsNullOrWhiteSpace(truck_id) && a?.vehicle?.id.ToString() == truck_id).FirstOrDefault();
                                double speed_ = 0;
                                if (trck != null)
                                {
                                    // A missing speed reads as "0". Text that does not parse also
                                    // gives 0.
                                    speed_ = double.TryParse(trck.vehicle?.current_location?.speed ?? "0", out var speedReading) ? speedReading : 0;
                                }
                                string notFnd = "Not Found";
                                // Fields that depend on the truck fall back to "Not Found" or 0
                                // when no truck matched. The HOS durations use the same formatter
                                // as the message above.
                                lastDetectedStats.Add(new AnalyzeLogBook.LAST_DETECTED_STATS
                                {
                                    DriverID = thisDrivr.id.ToString(),
                                    Driver = $"{thisDrivr.id} {thisDrivr.first_name + " " + thisDrivr.last_name}".ToUpper(),
                                    Email = thisDrivr.email?.ToLower(),
                                    DriverNumber = thisDrivr.driver_company_id?.ToUpper(),
                                    Duty_Status = Drivr?.user?.duty_status,
                                    HOS_Till_Break = format.get_duration_from_seconds_2((Drivr?.user?.available_time?._break).Value, true),
                                    HOS_Driving = format.get_duration_from_seconds_2((Drivr?.user?.available_time?.drive).Value, true),
                                    HOS_Shift = format.get_duration_from_seconds_2((Drivr?.user?.available_time?.shift).Value, true),
                                    HOS_Cycle = format.get_duration_from_seconds_2((Drivr?.user?.available_time?.cycle).Value, true),
                                    DriverLocationAddress = thisDrivr.current_location?.description?.ToUpper(),
                                    DriverLocationLonLat = thisDrivr.current_location?.lon + "," + thisDrivr.current_location?.lat,
                                    Driver_Last_Detected_Time = locAt,
                                    TruckID = trck?.vehicle?.id == null ? null : trck?.vehicle?.id.ToString(),
                                    TruckNumber = trck?.vehicle?.number ?? notFnd,
                                    TruckVIN = trck?.vehicle?.vin ?? notFnd,
                                    Description = !string.IsNullOrWhiteSpace(trck?.vehicle?.make) ? (trck?.vehicle?.year + " " + trck?.vehicle?.make + " " + trck?.vehicle?.model).ToUpper() : notFnd,
                                    Speed = speed_,
                                    TruckLocationAddress = trck?.vehicle?.current_location?.description?.ToUpper(),
                                    TruckLocationLonLat = trck?.vehicle?.current_location?.lon + "," + trck?.vehicle?.current_location?.lat,
                                    TruckFuel = double.TryParse(trck?.vehicle?.current_location?.fuel ?? notFnd, out var fuelReading) ? fuelReading : 0 ,
                                    IsDriverConnected = locAt < utcNow.AddMinutes(-(mins_)) ? false : true,
                                    MessageLocation = $"{thisDrivr.first_name.ToUpper()} {thisDrivr.last_name.ToUpper()} has not been detected in the last {format.get_duration_from_seconds_2((int)(utcNow).Subtract(locAt).TotalSeconds, true)}"
                                });
                            }
                        }
                    }
                }

            }
            // The two console lines only frame the section. Nothing is printed between them.
            Console.WriteLine("******************************************\nELD CONNECTION STATUS");
            Console.WriteLine("***************** END *****************");
            if (logBooks != null)
            {
                if (logBooks?.logs != null)
                {
                    // One AnalyzeLogBook is produced per log entry. A new object replaces this one
                    // for each entry with a non-null log.
                    AnalyzeLogBook analyzeLogBook = new AnalyzeLogBook();
                    foreach (var lg in logBooks.logs)
                    {
                        var dailyLog = lg.log;
                        if (dailyLog != null)
                        {
                            analyzeLogBook = new AnalyzeLogBook
                            {
                                LOG = dailyLog
                            };
                            // Each flag checks for the presence of a field, judged by blank or
                            // non-blank text or by a non-empty array.
                            analyzeLogBook.HasDriver = dailyLog.driver != null && !string.IsNullOrWhiteSpace(dailyLog.driver.first_name);
                            analyzeLogBook.HasCoDriver = (dailyLog.co_drivers != null && dailyLog.co_drivers.Where(a => !string.IsNullOrWhiteSpace(a.co_driver?.first_name)).Count() > 0);
                            // Only vehicles with an id above 1000 count as a truck. A null vehicle
                            // or id compares as false.
                            analyzeLogBook.HasTruck = (dailyLog.vehicles != null && dailyLog.vehicles.Where(a => a.vehicle?.id > 1000).Count() > 0);
                            analyzeLogBook.HasTrailer = !string.IsNullOrWhiteSpace(dailyLog.trailer_numbers);
                            analyzeLogBook.HasOrigin = !string.IsNullOrWhiteSpace(dailyLog.origin);
                            analyzeLogBook.HasDestination = !string.IsNullOrWhiteSpace(dailyLog.destination);
                            analyzeLogBook.HasShipNumber = !string.IsNullOrWhiteSpace(dailyLog.shipping_docs);
                            // Strictly greater than 28799, so a driving_duration of 28800 or more
                            // marks a break as needed.
                            analyzeLogBook.IsBreakNeeded = dailyLog.driving_duration > 28799;
                            // Starts false and is set again below from the event notes, but only
                            // when the log has events.
                            analyzeLogBook.WasBreakTaken = false;
                            // total_miles that is missing or does not parse counts as 0 miles,
                            // which also makes IsPreTripInspectionRequired false.
                            analyzeLogBook.MilesToday = double.TryParse(dailyLog.total_miles, out var ml) ? ml : 0;
                            analyzeLogBook.HasHOSViolations = dailyLog.hos_violations != null && dailyLog.hos_violations.Count() > 0;
                            analyzeLogBook.HasFormAndMannerViolations = dailyLog.form_and_manner_errors != null && dailyLog.form_and_manner_errors.Count() > 0;
                            analyzeLogBook.HasSignature = !string.IsNullOrWhiteSpace(dailyLog.driver_signature_url);

                            // The driver label for the message, for example "#7 A B" in upper
                            // case. Null parts become empty text.
                            var driver = ("#" + dailyLog.driver_company_id + " " + dailyLog.driver_first_name + " " + dailyLog.driver_last_name).ToUpper();
                            // A null co-driver or vehicle array is treated as empty. Each
                            // remaining entry becomes one upper-case line, joined with newlines.
                            string codrivers = string.Join("\n", (dailyLog.co_drivers ?? new Co_Drivers[0]).Where(coDriv => coDriv != null)
                                .Select(coDriv => ("#" + coDriv.co_driver?.driver_company_id + " " + coDriv.co_driver?.first_name + " " + coDriv.co_driver?.last_name).ToUpper()).ToList());
                            string trucks_ = string.Join("\n", (dailyLog.vehicles ?? new Vehicle1[0]).Where(coTruck => coTruck != null)
                                .Select(coTruck => ("#" + coTruck.vehicle?.number + " VIN# " + coTruck.vehicle?.vin + " " + coTruck.vehicle?.year + " " + coTruck.vehicle?.make + " " + coTruck.vehicle?.model).ToUpper()).ToList());
                            // The note, break, keyword and mileage checks all sit inside this
                            // block. A log without an events array keeps them false or null and
                            // gets no GeneralMessage.
                            if (dailyLog.events != null)
                            {
                                // The raw notes text of every event that has notes, in order. It
                                // becomes EnteredNotes.
                                var evnts = dailyLog.events.Where(a => !string.IsNullOrWhiteSpace(a.eventt?.notes)).Select(a => a.eventt?.notes).ToList();
                                // Times that do not parse become DateTime.MinValue. An event with
                                // no end time, such as one still in progress, gets zero, as does
                                // an event with neither time.
                                var eventsList = dailyLog.events.Select(nt => new { nt, start_time = DateTime.TryParse(nt?.eventt?.start_time, out var tip) ? tip : DateTime.MinValue }).Select(a => new { a, end_time = DateTime.TryParse(a.nt?.eventt?.end_time, out var tip) ? tip : DateTime.MinValue }).Select(a => new { a, durationInMinutes_ = a.end_time == DateTime.MinValue ? 0 : a.end_time.Subtract(a.a.start_time).TotalMinutes })
                                    .Select(a => new AnalyzeLogBook.LogBookEvent
                                    {
                                        logBookID = lg.log?.id ?? 0,
                                        duty_status = a.a.a.nt?.eventt?.type,
                                        start_time = a.a.a.start_time,
                                        end_time = a.a.end_time,
                                        notesEntered = a.a.a.nt?.eventt?.notes,
                                        durationInMinutes = a.durationInMinutes_,
                                        location = a.a.a.nt?.eventt?.location,
                                        timeZone = lg.log?.time_zone
                                    }).ToList();


                                // Adds up the minutes of every event whose notes contain "break"
                                // in any case. For example, two break events of 20 and 15 minutes
                                // give 35.
                                var breakTimes = eventsList.Where(a => a.notesEntered?.ToLower().Contains("break") ?? false).Sum(a => a.durationInMinutes);
                                analyzeLogBook.LogEvents = eventsList;
                                analyzeLogBook.EnteredNotes = evnts;
                                // Any break note counts as a break taken, even one of zero
                                // minutes, so WasBreakTaken can be true while
                                // HasRequiredBreakDuration is false.
                                analyzeLogBook.WasBreakTaken = (eventsList.Where(a => a.notesEntered?.ToLower().Contains("break") ?? false).Count() > 0);
                                // Thirty minutes is the threshold. With the 35-minute example this
                                // is true.
                                analyzeLogBook.HasRequiredBreakDuration = breakTimes >= 30;

                                // Pairs each event with each keyword and keeps the matches. An
                                // event whose note contains two keywords appears twice. For
                                // example, "pickup" contains both "pickup" and "pick", so that
                                // event's minutes count twice in any sum over the list.
                                var LogEventsThatContainKeyWords = analyzeLogBook.LogEvents.SelectMany(ev => PreTripKeywords, (ev, keyWord) => new { ev, keyWord })
                                                         .Where(a => !string.IsNullOrWhiteSpace(a.ev.notesEntered) && a.ev.notesEntered.ToLower().Contains(a.keyWord.ToLower()))
                                                         .Select(a => a.ev).ToList();
                                var LogEventsThatContainKeyWords_Fuel = analyzeLogBook.LogEvents.SelectMany(ev => FuelKeywords, (ev, keyWord) => new { ev, keyWord })
                                                         .Where(a => !string.IsNullOrWhiteSpace(a.ev.notesEntered) && a.ev.notesEntered.ToLower().Contains(a.keyWord.ToLower()))
                                                         .Select(a => a.ev).ToList();
                                var LogEventsThatContainKeyWords_PickUps = analyzeLogBook.LogEvents.SelectMany(ev => PickUpKeywords, (ev, keyWord) => new { ev, keyWord })
                                                         .Where(a => !string.IsNullOrWhiteSpace(a.ev.notesEntered) && a.ev.notesEntered.ToLower().Contains(a.keyWord.ToLower()))
                                                         .Select(a => a.ev).ToList();
                                var LogEventsThatContainKeyWords_Deliveries = analyzeLogBook.LogEvents.SelectMany(ev => DeliveryKeywords, (ev, keyWord) => new { ev, keyWord })
                                                         .Where(a => !string.IsNullOrWhiteSpace(a.ev.notesEntered) && a.ev.notesEntered.ToLower().Contains(a.keyWord.ToLower()))
                                                         .Select(a => a.ev).ToList();
                                // The note flags only need one matching event each.
                                analyzeLogBook.HasPreTripInspection = LogEventsThatContainKeyWords.Count() > 0;
                                analyzeLogBook.HasFuelNote = LogEventsThatContainKeyWords_Fuel.Count() > 0;
                                analyzeLogBook.HasPickUpNote = LogEventsThatContainKeyWords_PickUps.Count() > 0;
                                analyzeLogBook.HasDeliveryNote = LogEventsThatContainKeyWords_Deliveries.Count() > 0;
                                // Shows the recommendation whenever the matched minutes total less
                                // than 15. This includes logs with no pre-trip note at all, where
                                // the total is 0.
                                analyzeLogBook.PreTripMessage = LogEventsThatContainKeyWords.Sum(a => a.durationInMinutes) < 15 ? $"Generally, Pre-Trip Inspection, is recommended to be at least 15:00 minutes ({LogEventsThatContainKeyWords.Sum(a => a.durationInMinutes):0:00} minutes on the log)" : "";
                                // The same rule as the pre-trip check, with a 7-minute threshold
                                // for fueling notes.
                                analyzeLogBook.FuelMessage = LogEventsThatContainKeyWords_Fuel.Sum(a => a.durationInMinutes) < 7 ? $"Generally, Fueling, is recommended to be at least 7:00 minutes ({LogEventsThatContainKeyWords_Fuel.Sum(a => a.durationInMinutes):0:00} minutes on the log)" : "";
                                // A break shortfall is reported only when a break was needed by
                                // the driving-duration rule.
                                analyzeLogBook.BreakTimeMessage = breakTimes < 30 && analyzeLogBook.IsBreakNeeded ? $"Break should be at least 30 minutes long ({breakTimes:0:00} minutes on the log)" : "";
                                // Built fresh for each log with date, driver, co-drivers and
                                // trucks. The checks below then append one line per missing item.
                                analyzeLogBook.GeneralMessage = $"\nDATE: {dailyLog.date}\nDRIVER: {driver}\nCo-DRIVERS: {codrivers}\nTRUCKS: {trucks_}\n";
                                // Each missing note adds to GeneralMessage and also fills its own
                                // specific message property, so callers can use either form.
                                if (!analyzeLogBook.HasPickUpNote)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nLoading note is required. \nPlease use any of the following: {string.Join(", ", PickUpKeywords)}";
                                    analyzeLogBook.PickUpMessage = $"Loading note is required. \nPlease use any of the following: {string.Join(", ", PickUpKeywords)}";
                                }
                                if (!analyzeLogBook.HasDeliveryNote)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nUnloading note is required. \n  Please use any of the following: {string.Join(", ", DeliveryKeywords)}";
                                    analyzeLogBook.DeliveryMessage = $"Unloading note is required. \n  Please use any of the following: {string.Join(", ", DeliveryKeywords)}";
                                }
                                if (!analyzeLogBook.HasFuelNote)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nFueling note is required. \n  Please use any of the following: {string.Join(", ", FuelKeywords)}";
                                    analyzeLogBook.FuelingMessage = $"Fueling note is required. \n  Please use any of the following: {string.Join(", ", FuelKeywords)}";
                                }

                                if (!analyzeLogBook.HasPreTripInspection)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nPre-Trip Inspection note is required. \n  Please use any of the following: {string.Join(", ", PreTripKeywords)}";
                                    analyzeLogBook.PreTripInspectionMessage = $"Pre-Trip Inspection note is required. \n  Please use any of the following: {string.Join(", ", PreTripKeywords)}";
                                }
                                if (!analyzeLogBook.HasOrigin)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nOrigin address is required.";
                                    analyzeLogBook.OriginMessage = $"Origin address is required.";
                                }
                                if (!analyzeLogBook.HasDestination)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nDestination address is required.";
                                    analyzeLogBook.DestinationMessage = $"Destination address is required.";
                                }
                                if (!analyzeLogBook.HasShipNumber)
                                {
                                    analyzeLogBook.GeneralMessage += $"\nBill of Lading or Load Number is required.";
                                    analyzeLogBook.ShippingNumberMessage = $"Bill of Lading or Load Number is required.";
                                }

                                // Mileage warnings apply only to logs above 500 miles with no
                                // co-driver. The bands are checked from highest down. For example,
                                // 650 miles gives "likely", 720 gives VIOLATION and 520 gives
                                // "possible".
                                if (analyzeLogBook.MilesToday > 500 && !analyzeLogBook.HasCoDriver)
                                {
                                    if (analyzeLogBook.MilesToday > 700)
                                    {
                                        analyzeLogBook.MileageDailyMessage = $"{analyzeLogBook.MilesToday:0.00} miles would generally be viewed as a VIOLATION";
                                    }
                                    else if (analyzeLogBook.MilesToday > 600)
                                    {
                                        analyzeLogBook.MileageDailyMessage = $"{analyzeLogBook.MilesToday:0.00} miles would generally be viewed as a likely VIOLATION";
                                    }
                                    else if (analyzeLogBook.MilesToday > 500)
                                    {
                                        analyzeLogBook.MileageDailyMessage = $"{analyzeLogBook.MilesToday:0.00} miles would generally be viewed as a possible VIOLATION";
                                    }
                                }
                            }
                        }
                        // Runs for every log entry, so the result has one element per entry in the
                        // merged log list.
                        logs.Add(analyzeLogBook);
                    }
                }
            }

            // users1 and vehicles1 are returned as fetched, with their paging counts already set
            // to the merged totals.
            return (logs, messages, lastDetectedStats, users1, vehicles1);
        }


        /// <summary>
        /// Snapshot of drivers, available times, driver locations, trucks and truck locations for
        /// one carrier.
        /// </summary>
        public class DRIVER_AND_TRUCK_CURRENT_LOCATIONS
        {
            public Users_Get Drivers { get; set; }
            public available_times AvailableTimes { get; set; }
            public DriverLocation_Get DriverLocations { get; set; }
            public Vehicles_Get Trucks { get; set; }
            public VehicleLocation_Get TruckLocations { get; set; }
            /// <summary>
            /// Finds the carrier whose MC number starts with MC, runs five fetches in parallel and
            /// returns the results. It also copies each non-null result into the shared static
            /// DRIVER_AND_TRUCK_LOCATIONS. If no carrier matches, it returns an empty snapshot and
            /// changes nothing.
            /// </summary>
            public static async Task<DRIVER_AND_TRUCK_CURRENT_LOCATIONS> Get(string MC)
            {
                DRIVER_AND_TRUCK_CURRENT_LOCATIONS locs = new DRIVER_AND_TRUCK_CURRENT_LOCATIONS();

                // Carriers are read from the local Carriers.txt file on every call. The first
                // entry in file order whose MC_Number starts with the given text wins.
                var carrier = TestData.Carrier.GetCarriers().Where(a => a.MC_Number.StartsWith(MC)).FirstOrDefault();
                if (carrier == null) { return locs; }
                var api = carrier.API;
                available_times availableTimes = new available_times();
                DriverLocation_Get locationDrivers = new DriverLocation_Get();
                Users_Get allDrivers = new Users_Get();
                VehicleLocation_Get locationTrucks = new VehicleLocation_Get();
                Vehicles_Get allTrucks = new Vehicles_Get();
                // Each Task.Run assigns its result to a captured local, and WhenAll guarantees all
                // assignments are finished before they are read below. Each task builds its own
                // query object, so the page_no changes made during paging do not interfere. If any
                // fetch throws, the await rethrows and nothing is stored.
                await Task.WhenAll(new List<Task>()
                {
                    Task.Run(() => 
                    
                    availableTimes = AvailableTimesQuery.get_Data(new AvailableTimesQuery() { API_Key = api }) ),
                    Task.Run(() => 
                    
                    locationDrivers = DriverLocationQuery.get_Data(new DriverLocationQuery() { API_Key = api }) ),
                     Task.Run(() => 
                   
                    allDrivers = UsersQuery.get_Data(new UsersQuery() { API_Key = api, role = "driver" }) ),
                      Task.Run(() =>
                
                    locationTrucks = VehicleLocationQuery.get_Data(new VehicleLocationQuery() { API_Key = api }) ),
                      Task.Run(() => 
          
                    allTrucks = VehiclesQuery.get_Data(new VehiclesQuery() { API_Key = api }) ),
                    
                } );

                // A null result leaves the previous value in the shared snapshot in place instead
                // of clearing it.
                if(availableTimes != null)
                {
                    DRIVER_AND_TRUCK_LOCATIONS.AvailableTimes = availableTimes;
                }

                if(locationDrivers != null)
                {
                    DRIVER_AND_TRUCK_LOCATIONS.DriverLocations = locationDrivers;
                }

                if(allDrivers != null)
                {
                    DRIVER_AND_TRUCK_LOCATIONS.Drivers = allDrivers;
                }

                if (allTrucks != null)
                {
                    DRIVER_AND_TRUCK_LOCATIONS.Trucks = allTrucks;
                }

                if (locationTrucks != null)
                {
                    DRIVER_AND_TRUCK_LOCATIONS.TruckLocations = locationTrucks;
                }

                // The returned snapshot gets every result, null or not, unlike the shared static
                // one above.
                locs.AvailableTimes = availableTimes;
                locs.DriverLocations = locationDrivers;
                locs.Drivers = allDrivers;
                locs.Trucks = allTrucks;
                locs.TruckLocations = locationTrucks;

                return locs;
            }



        }

        /// <summary>
        /// Shapes for locally stored records, plus the folder that GetCarriers reads its file from.
        /// </summary>
        public class TestData
        {
            /// <summary>
            /// Root folder for the local data files. GetCarriers combines it with the carriers file
            /// name.
            /// </summary>
            public static string baseFolder = @"C:/Users/Jane Doe/OneDrive/Desktop/Loads Test Data";
            /// <summary>
            /// Locally stored driver record. All fields are strings except the numeric DriverID.
            /// </summary>
            public class Driver
            {
                public long DriverID { get; set; }
                public string FirstName { get; set; }
                public string LastName { get; set; }
                public string Address { get; set; }
                public string City { get; set; }
                public string State { get; set; }
                public string Zip { get; set; }
                public string CellPhone { get; set; }
                public string HomePhone { get; set; }
                public string EmailAddress { get; set; }
                public string DOB { get; set; }
                public string SSN { get; set; }
                public string DriverLicense { get; set; }
                public string DriverLicenseState { get; set; }
                public string ExpDate { get; set; }
                public string MedicalCardExpDate { get; set; }
                public string DBAName { get; set; }
                public string EIN { get; set; }
                public string DriverNumber { get; set; }
                public string TruckID { get; set; }
                public string FuelCard { get; set; }
                public string FullName { get; set; }
                public string DriverCode { get; set; }
                public string StartDate { get; set; }
                public string EndDate { get; set; }
                public string MaritalStatus { get; set; }
                public string Dependents { get; set; }
                public string ACHRoutingNumber { get; set; }
                public string WireRoutingNumber { get; set; }
                public string AccountNumber { get; set; }
                public string CellPhoneProvider { get; set; }
                public string lastEntryID { get; set; }
                public string AddressSingleLine { get; set; }
                public string FeeTitle1 { get; set; }
                public string FeeTitle2 { get; set; }
                public string FeeTitle3 { get; set; }
                public string FeeTitle4 { get; set; }
                public string FeeAmount1 { get; set; }
                public string FeeAmount2 { get; set; }
                public string FeeAmount3 { get; set; }
                public string FeeAmount4 { get; set; }
                public string EffectiveDate { get; set; }
                public string DispatchPercent { get; set; }
                public string DriverPayPercent { get; set; }
                public string HiredMileageRate { get; set; }
                public string DeadHeadMileageRate { get; set; }
                public string FreeDeadHeadMiles { get; set; }
                public string CurrentPayPlan { get; set; }
                public string FeeCycle1 { get; set; }
                public string FeeCycle2 { get; set; }
                public string FeeCycle3 { get; set; }
                public string FeeCycle4 { get; set; }
                public string FeeStartDate1 { get; set; }
                public string FeeStartDate2 { get; set; }
                public string FeeStartDate3 { get; set; }
                public string FeeStartDate4 { get; set; }
                public string FeeEndDate1 { get; set; }
                public string FeeEndDate2 { get; set; }
                public string FeeEndDate3 { get; set; }
                public string FeeEndDate4 { get; set; }
                public string unik_Field_Added { get; set; }
                public string MC_Number { get; set; }
                public string FuelCard_2 { get; set; }
                public string FuelCard_By { get; set; }
                public string FuelCard_2_By { get; set; }
                public string MVR_ExpDate { get; set; }
                public string CDL_Since { get; set; }
                public string DrugClearingHouseDate { get; set; }
                public string CertificationOfViolationsDate { get; set; }
                public string AppPassword { get; set; }
                public string ELD_UserName { get; set; }
                public string ELD_DriverID_Number { get; set; }
                public string showLoadAmount { get; set; }

                /// <summary>
                /// A driver counts as active only while EndDate is blank. Any text in EndDate makes
                /// it inactive, whatever that text says.
                /// </summary>
                public bool isActive
                {
                    get
                    {
                        bool act = false;


                        if (string.IsNullOrWhiteSpace(EndDate)) { act = true; }


                        return act;
                    }
                }

                /// <summary>
                /// Gets or sets a property by name through reflection. A name that matches no
                /// public property makes GetProperty return null, so the access throws. A value of
                /// the wrong type makes SetValue throw.
                /// </summary>
                public object this[string propertyName]
                {
                    get
                    {
                        return GetType().GetProperty(propertyName).GetValue(this, null);
                    }
                    set
                    {
                        GetType().GetProperty(propertyName).SetValue(this, value, null);
                    }
                }

            }

            /// <summary>
            /// Locally stored truck record with registration, inspection and ELD fields, all text
            /// except TruckID.
            /// </summary>
            public class Truck
            {
                public long TruckID { get; set; }
                public string TrVIN { get; set; }
                public string TrMake { get; set; }
                public string TrModel { get; set; }
                public string TrRegistration { get; set; }
                public string TrExpDate { get; set; }
                public string TrYear { get; set; }
                public string TrNumber { get; set; }
                public string OwnerID { get; set; }
                public string OwnerID2 { get; set; }
                public string TruckCode { get; set; }
                public string TrInsuredThru { get; set; }
                public string YearVer { get; set; }
                public string TrServiceIntervals { get; set; }
                public string TrMC { get; set; }
                public string TrKey { get; set; }
                public string TrStartDate { get; set; }
                public string TrEndDate { get; set; }
                public string TrInspectionDate { get; set; }
                public string TrInspectionStateDate { get; set; }
                public string TrTireSize { get; set; }
                public string TrTireCount { get; set; }
                public string ELD_ID { get; set; }
                public string ELD_Provider { get; set; }
                public string ELD_TruckID_Number { get; set; }
                public string TrStateReg { get; set; }

                /// <summary>
                /// Active when TrEndDate is blank, or when it parses to a value earlier than the
                /// fixed DateTime in the check. Any later parseable date, or text that does not
                /// parse, makes the truck inactive.
                /// </summary>
                public bool isActive
                {
                    get
                    {
                        bool act = false;
                        if (string.IsNullOrWhiteSpace(TrEndDate)) { act = true; }
                        if (DateTime.TryParse(TrEndDate, out var ed) && ed < new DateTime(2010, 1, 1)) { act = true; }
                        return act;
                    }
                }

                public object this[string propertyName]
                {
                    get
                    {
                        return GetType().GetProperty(propertyName).GetValue(this, null);
                    }
                    set
                    {
                        GetType().GetProperty(propertyName).SetValue(this, value, null);
                    }
                }

            }

            /// <summary>
            /// One fuel purchase. Amount is a decimal, while the card, driver and vehicle numbers
            /// are text.
            /// </summary>
            public class FuelStop
            {
                public DateTime Date { get; set; }
                public string Time { get; set; }
                public string Card_Number { get; set; }
                public string Driver_Number { get; set; }
                public string TruckOrTrailer_Number { get; set; }
                public string Description { get; set; }
                public string Location { get; set; }
                public string VendorName { get; set; }
                public decimal Amount { get; set; }
                public string ChartOfAcc { get; set; }
                /// <summary>
                /// Joins the date, formatted as month/day/year, with the Time text and parses the
                /// result with DateTime.Parse under the current culture. A Time that cannot be
                /// parsed makes this property, and FuelStopKey, throw.
                /// </summary>
                public DateTime DateTimeFuel => DateTime.Parse(Date.ToString("MM/dd/yyyy") + " " + Time);
                /// <summary>
                /// The key is the card number, an underscore and the fuel time down to the minute.
                /// For example, card "C1" at 14:05 gives "C1_" followed by the date and " 1405".
                /// Two stops on the same card in the same minute get the same key.
                /// </summary>
                public string FuelStopKey => Card_Number + "_" + DateTimeFuel.ToString("yyyy-MM-dd HHmm");

                public object this[string propertyName]
                {
                    get
                    {
                        return GetType().GetProperty(propertyName).GetValue(this, null);
                    }
                    set
                    {
                        GetType().GetProperty(propertyName).SetValue(this, value, null);
                    }
                }
            }

            /// <summary>
            /// Locally stored load record with up to twelve stops, settlement, invoice and
            /// factoring fields, mostly kept as text. Its nested Stop class uses
            /// ReplaceCamelCaseUnderScoreWithSpace.
            /// </summary>
            public class Load
            {
                public string LoadID { get; set; }
                public string LoadBroker { get; set; }
                public string LoadNumber { get; set; }
                public string LoadAmount { get; set; }
                public string LoadLumper { get; set; }
                public string LoadDetention { get; set; }
                public string LoadLabor { get; set; }
                public string LoadGateFee { get; set; }
                public string LoadTONU { get; set; }
                public string LoadOther1 { get; set; }
                public string LoadOtherTitle1 { get; set; }
                public string LoadOther2 { get; set; }
                public string LoadOtherTitle2 { get; set; }
                public string LoadOther3 { get; set; }
                public string LoadOtherTitle3 { get; set; }
                public string LoadDate { get; set; }
                public string LoadTime { get; set; }
                public string Stop1 { get; set; }
                public string Stop2 { get; set; }
                public string Stop3 { get; set; }
                public string Stop4 { get; set; }
                public string Stop5 { get; set; }
                public string Stop6 { get; set; }
                public string Stop7 { get; set; }
                public string Stop8 { get; set; }
                public string Stop9 { get; set; }
                public string Stop10 { get; set; }
                public string Stop11 { get; set; }
                public string Stop12 { get; set; }
                public string LoadLastStopDate { get; set; }
                public string LoadLastStopTime { get; set; }
                public string LoadLastDelivery { get; set; }
                public string LoadDriver1 { get; set; }
                public string LoadDriver2 { get; set; }
                public string LoadTruck { get; set; }
                public string LoadTrailer { get; set; }
                public string LoadDispatcher { get; set; }
                public string LoadDispatchFee { get; set; }
                public string LoadBrokerContact { get; set; }
                public string LoadBrokerPhone { get; set; }
                public string LoadBrokerEmail { get; set; }
                public string LoadPickUpNumber { get; set; }
                public string LoadMappedMileage { get; set; }
                public string LoadMileage { get; set; }
                public string LoadMappedDeadHeadMileage { get; set; }
                public string LoadDeadHeadMileage { get; set; }
                public string LoadDispatchPercent { get; set; }
                public string LoadThisCo { get; set; }
                public string LoadFreight { get; set; }
                public string LoadShipper { get; set; }
                public string LoadShipperPhone { get; set; }
                public string LoadShipperContact { get; set; }
                public string LoadInvoiceNumber { get; set; }
                public string LoadInvoiceDate { get; set; }
                public string LoadInvoiceAmount { get; set; }
                public string MarkedForFactoring { get; set; }
                public string LoadInvoiceAddress { get; set; }
                public string LoadBrokerInvoiceAddress { get; set; }
                public string ReadyToInvoice { get; set; }
                public string LoadFactoredDate { get; set; }
                public string LoadFactoredAmount { get; set; }
                public string LoadFactoringCompany { get; set; }
                public string LoadFactoringStatementAddress { get; set; }
                public string LoadOwnerSettleDate { get; set; }
                public string LoadOwnerSettleAddress { get; set; }
                public string LoadDriver1SettleDate { get; set; }
                public string LoadDriver1SettleAddress { get; set; }
                public string LoadDriver2SettleDate { get; set; }
                public string LoadDriver2SettleAddress { get; set; }
                public string LoadDispatcherSettleDate { get; set; }
                public string LoadDispatcherSettleAddress { get; set; }
                public string LoadNotes { get; set; }
                public string LoadWeight { get; set; }
                public string RateConfirmation { get; set; }
                public string BOL { get; set; }
                public string LumperDoc { get; set; }
                public string OtherDoc { get; set; }
                public string loadSubmissionTimes { get; set; }
                public string driver1_Capture { get; set; }
                public string driver2_Capture { get; set; }
                public string dispatcher_Capture { get; set; }
                public string doNotInvoice { get; set; }
                public string doNotFactor { get; set; }
                public string loadKey { get; set; }
                public string Stop1_Date { get; set; }
                public string Stop1_Time { get; set; }
                public string Stop2_Date { get; set; }
                public string Stop2_Time { get; set; }
                public string Stop3_Date { get; set; }
                public string Stop3_Time { get; set; }
                public string Stop4_Date { get; set; }
                public string Stop4_Time { get; set; }
                public string Stop5_Date { get; set; }
                public string Stop5_Time { get; set; }
                public string Stop6_Date { get; set; }
                public string Stop6_Time { get; set; }
                public string Stop7_Date { get; set; }
                public string Stop7_Time { get; set; }
                public string Stop8_Date { get; set; }
                public string Stop8_Time { get; set; }
                public string Stop9_Date { get; set; }
                public string Stop9_Time { get; set; }
                public string Stop10_Date { get; set; }
                public string Stop10_Time { get; set; }
                public string Stop11_Date { get; set; }
                public string Stop11_Time { get; set; }
                public string Stop12_Date { get; set; }
                public string Stop12_Time { get; set; }
                public string deadHeadStartStop { get; set; }
                public string LoadBrokerInvoiceEmail { get; set; }
                public string LoadFactoredAmountReceipt { get; set; }
                public string LoadBrokerAmountReceipt { get; set; }
                public string LoadFactoredAmountReceiptDate { get; set; }
                public string LoadBrokerAmountReceiptDate { get; set; }
                public string LoadDriverPaidLumper { get; set; }
                public string LoadDetentionToDriver { get; set; }
                public string LoadFactoredAmountFee { get; set; }
                public string LoadReserveAmountReceipt { get; set; }
                public string LoadReserveAmountReceiptDate { get; set; }
                public string LoadBrokerPaidLumper { get; set; }
                public string Stop1_LatLon { get; set; }
                public string Stop2_LatLon { get; set; }
                public string Stop3_LatLon { get; set; }
                public string Stop4_LatLon { get; set; }
                public string Stop5_LatLon { get; set; }
                public string Stop6_LatLon { get; set; }
                public string Stop7_LatLon { get; set; }
                public string Stop8_LatLon { get; set; }
                public string Stop9_LatLon { get; set; }
                public string Stop10_LatLon { get; set; }
                public string Stop11_LatLon { get; set; }
                public string Stop12_LatLon { get; set; }
                public string Stop1_TimeZone { get; set; }
                public string Stop2_TimeZone { get; set; }
                public string Stop3_TimeZone { get; set; }
                public string Stop4_TimeZone { get; set; }
                public string Stop5_TimeZone { get; set; }
                public string Stop6_TimeZone { get; set; }
                public string Stop7_TimeZone { get; set; }
                public string Stop8_TimeZone { get; set; }
                public string Stop9_TimeZone { get; set; }
                public string Stop10_TimeZone { get; set; }
                public string Stop11_TimeZone { get; set; }
                public string Stop12_TimeZone { get; set; }
                public string System_Time { get; set; }
                public string Cancelled { get; set; }
                public string LoadDriver1SettleAmounts { get; set; }
                public string LoadDriver2SettleAmounts { get; set; }
                public string LoadDispatcherSettleAmounts { get; set; }
                public string LoadOwnerSettleAmounts { get; set; }
                public string LoadInvoiceSettleAmounts { get; set; }
                public string LoadSaveAmountTracker { get; set; }
                public string is_new { get; set; }
                public string is_duplicate { get; set; }
                public string DirectBillingDate { get; set; }
                public string DirectBillingAmount { get; set; }
                public string DirectBillingStatementAddress { get; set; }
                public string broker_emails_phones_from_rate_con { get; set; }
                public string LoadLastStop { get; set; }
                public string LoadLastStopAddress { get; set; }
                public DateTime LoadDateTime { get; set; }
                public DateTime LoadLastStopDateTime { get; set; }
                public DateTime NowTime { get; set; }

                public object this[string propertyName]
                {
                    get
                    {
                        return GetType().GetProperty(propertyName).GetValue(this, null);
                    }
                    set
                    {
                        GetType().GetProperty(propertyName).SetValue(this, value, null);
                    }
                }

                /// <summary>
                /// Turns a property name into spaced title case. Blank or null input returns an
                /// empty string.
                /// </summary>
                public static Func<string, string> ReplaceCamelCaseUnderScoreWithSpace = new Func<string, string>(wordToFormat =>
                {
                    string result = "";
                    if (!string.IsNullOrWhiteSpace(wordToFormat))
                    {
                        // Puts a space before every upper-case letter. For example, "Stop_Address"
                        // becomes " Stop_ Address" and "MC_Number" becomes " M C_ Number".
                        foreach (char c in wordToFormat.Trim().ToCharArray())
                        {
                            if (char.IsUpper(c))
                            {
                                result += " " + c;
                            }

                            if (!char.IsUpper(c))
                            {
                                result += "" + c;
                            }
                        }
                        // Underscores become spaces, and then each double space is collapsed once.
                        // So " Stop_ Address" becomes " Stop Address" and " M C_ Number" becomes "
                        // M C Number".
                        result = result.Replace("_", " ");
                        result = result.Replace("  ", " ");
                        if (result.Length < 1) { return null; }
                        // Lower-casing and then upper-casing the first letter of each
                        // space-separated word gives "Stop Address" and "M C Number". Runs of
                        // capitals such as "ID" come out letter by letter, so "StopsID" becomes
                        // "Stops I D".
                        result = result.Trim().ToLower();
                        string[] wrds = result.Split(' ');
                        string lstWrd = "";
                        foreach (string wrd in wrds)
                        {
                            lstWrd += wrd.Substring(0, 1).ToUpper() + wrd.Substring(1) + " ";
                        }
                        result = lstWrd.Trim();
                    }

                    return result;

                });

                #region Stop 
                /// <summary>
                /// One stop of a load, with its date and time, time zone, coordinates and the load
                /// and MC numbers it belongs to.
                /// </summary>
                public class Stop
                {
                    public string StopsID { get; set; }
                    public string Stop_Number { get; set; }
                    public string Stop_Address { get; set; }
                    public string Stop_Date { get; set; }
                    public string Stop_Time { get; set; }
                    public string Time_Zone { get; set; }
                    public string LatLon { get; set; }
                    public string Stop_DateTime { get; set; }
                    public string Load_Number { get; set; }
                    public string MC_Number { get; set; }
                    /// <summary>
                    /// Lists the readable names of blank fields, one per line, for example "Stop
                    /// Address" and then "Lat Lon". It returns an empty string when every field has
                    /// a value.
                    /// </summary>
                    public string isMissing
                    {
                        get
                        {
                            List<string> reqd = new List<string>();
                            if (string.IsNullOrWhiteSpace(StopsID?.ToString())) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.StopsID)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Stop_Number)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Number)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Stop_Address)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Address)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Stop_Date)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Date)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Stop_Time)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Stop_Time)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Time_Zone)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Time_Zone)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(LatLon)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.LatLon)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(Load_Number)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.Load_Number)) ?? ""); }
                            if (string.IsNullOrWhiteSpace(MC_Number)) { reqd.Add(Load.ReplaceCamelCaseUnderScoreWithSpace(nameof(this.MC_Number)) ?? ""); }

                            return string.Join("\n", reqd);
                        }
                    }
                    /// <summary>
                    /// Reflection-based access by property name, with the same rules as the other
                    /// indexers in this file.
                    /// </summary>
                    public object this[string propertyName]
                    {
                        get
                        {
                            return GetType().GetProperty(propertyName).GetValue(this, null);
                        }
                        set
                        {
                            GetType().GetProperty(propertyName).SetValue(this, value, null);
                        }
                    }
                }
                #endregion

            }

            #region Carrier (MC)
            /// <summary>
            /// Maps an MC number to the API key and provider used for that carrier.
            /// DRIVER_AND_TRUCK_CURRENT_LOCATIONS.Get reads API from here.
            /// </summary>
            public class Carrier
            {
                public string MC_Number { get; set; }
                public string API { get; set; }
                public string Provider { get; set; }
                public string CoName { get; set; }

                /// <summary>
                /// Reads and deserializes the whole carriers file on each call, without caching.
                /// File.ReadAllText throws if the file is missing, and the list is null if the file
                /// holds only JSON null.
                /// </summary>
                public static List<Carrier> GetCarriers()
                {
                    List<Carrier> carrs = new List<Carrier>();
                    string carriersFile = Path.Combine(baseFolder, "Carriers.txt");
                    carrs = JsonConvert.DeserializeObject<List<Carrier>>(File.ReadAllText(carriersFile));
                    return carrs;
                }
            }
            #endregion

        }

        /// <summary>
        /// Endpoint prefixes for the API. They match the literal prefixes used in the get_Data
        /// methods, which get_ResponseHttp_KT then rebases onto Helper.KT_Url.
        /// </summary>
        public static class KT_QueryDepts
        {
            public const string driving_periods = "https://api.keeptruckin.com/v1/driving_periods?";
            public const string driver_locations = "https://api.keeptruckin.com/v1/driver_locations?";
            public const string vehicle_locations = "https://api.keeptruckin.com/v1/vehicle_locations?";
            public const string logs = "https://api.keeptruckin.com/v1/logs?";
            public const string available_time = "https://api.keeptruckin.com/v1/available_time?";
            public const string hours_of_service = "https://api.keeptruckin.com/v1/hours_of_service?";
            public const string vehicles = "https://api.keeptruckin.com/v1/vehicles?";
            public const string users = "https://api.keeptruckin.com/v1/users?";
            public const string hos_violations = "https://api.keeptruckin.com/v1/hos_violations?";
            public const string fault_codes = "https://api.keeptruckin.com/v1/fault_codes?";
            public const string driver_performance_events = "https://api.keeptruckin.com/v1/driver_performance_events?";
            public const string scorecard_summary = "https://api.keeptruckin.com/v1/scorecard_summary?";
        }

        /// <summary>
        /// Accepted values for the query fields above, grouped by endpoint and field in each name.
        /// The X_Time_Zone entries are zone names for the X_Time_Zone properties.
        /// </summary>
        public static class KT_QueryParameters
        {
            public const string DRIVING_PERIODS_type_PersonalConveyance = "pc";
            public const string DRIVING_PERIODS_type_YardMove = "ym";
            public const string DRIVING_PERIODS_type_Driving = "driving";
            public const string DRIVING_PERIODS_status_Interrupted = "interrupted";
            public const string DRIVING_PERIODS_status_InProgress = "in_progress";
            public const string DRIVING_PERIODS_status_Complete = "complete";
            public const string LOGS_status_All = "all";
            public const string LOGS_status_Compliant = "compliant";
            public const string LOGS_status_HOS = "hos";
            public const string LOGS_status_FormAndManner = "form_and_manner";
            public const string LOGS_status_MissingDVIRs = "missing_dvirs";
            public const string VEHICLE_LOCATION_vehicle_status_Active = "active";
            public const string VEHICLE_LOCATION_vehicle_status_DeActivared = "deactivated";
            public const string USERS_role_Driver = "driver";
            public const string USERS_role_FleetUser = "fleet_user";
            public const string USERS_role_Admin = "admin";
            public const string USERS_duty_status_OffDuty = "off_duty";
            public const string USERS_duty_status_OnDuty = "on_duty";
            public const string USERS_duty_status_Sleeper = "sleeper";
            public const string USERS_duty_status_Driving = "driving";
            public const string USERS_duty_status_Waiting = "waiting";
            public const string USERS_status_Active = "active";
            public const string USERS_status_DeActivated = "deactivated";
            /// <summary>
            /// These entries, and the other *_UpdatedAfter and DriverIDs constants, hold
            /// descriptions of a parameter rather than a value to send.
            /// </summary>
            public const string USERS_name_Name = "Can either be first name, last name or both of a user";
            public const string USERS_updated_after_UpdatedAfter = "Return users updated after given time.";
            public const string VEHICLES_driver_ids_DriverIDs = "Current driver IDs of the vehicles.";
            public const string VEHICLES_fuel_type_Diesel = "diesel";
            public const string VEHICLES_fuel_type_Gasoline = "gasoline";
            public const string VEHICLES_fuel_type_Propane = "propane";
            public const string VEHICLES_fuel_type_Lng = "lng";
            public const string VEHICLES_fuel_type_Cng = "cng";
            public const string VEHICLES_fuel_type_Ethanol = "ethanol";
            public const string VEHICLES_fuel_type_Methanol = "methanol";
            public const string VEHICLES_fuel_type_E85 = "e85";
            public const string VEHICLES_fuel_type_M85 = "m85";
            public const string VEHICLES_fuel_type_A55 = "a55";
            public const string VEHICLES_fuel_type_Biodiesel = "biodiesel";
            public const string VEHICLES_fuel_type_Other = "other";
            public const string VEHICLES_updated_after_UpdatedAfter = "Return vehicles updated after given time.";
            public const string X_Time_Zone_EASTERN = "Eastern Time (US & Canada)";
            public const string X_Time_Zone_CENTRAL = "Central Time (US & Canada)";
            public const string X_Time_Zone_MOUNTAIN = "Mountain Time (US & Canada)";
            public const string X_Time_Zone_PACIFIC = "Pacific Time (US & Canada)";
            public const string X_Time_Zone_ATLANTIC = "Atlantic Time (Canada)";
            public const string X_Time_Zone_INDIANA_EAST = "Indiana (East)";
            public const string X_Time_Zone_SASKATCHEWAN = "Saskatchewan";
            public const string X_Time_Zone_ARIZONA = "Arizona";
            public const string X_Time_Zone_ALASKA = "Alaska";
        }
    }
}
