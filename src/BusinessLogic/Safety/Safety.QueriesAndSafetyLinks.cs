/*
 * Defines query objects that pull vehicle and user lists from a paged remote fleet API, along with
 * a sorted list of safety reference links and the endpoint base URLs. Each get_Data call builds a
 * URL from a KT_QueryDepts constant plus the query object's queryString, then fetches it through
 * get_ResponseHttp_KT, which comes from the static import. It deserializes the first page and
 * works out the page count from its pagination block. It then fetches the remaining pages by
 * rewriting page_no on the same query object and merges every page into the first result.
 * MissingDoc and SAFETY_LINKS are plain data holders, and only SAFETY_LINKS carries a builder
 * method.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

using static ELNEBEX.BusinessLogic.LogBooks.KeepTruckin.KeepTruckingAPI;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        #region Properties
        public partial class VehiclesQuery
        {
            /// <summary>
            /// Filter value for this query; blank by default so the query carries no driver filter
            /// unless set.
            /// </summary>
            public string driver_ids { get; set;} = "";
            public string fuel_type { get; set; } = "";

            /// <summary>
            /// Page size and page number are kept as strings because they are pasted straight into
            /// the query text; get_Data overwrites page_no while it walks the pages.
            /// </summary>
            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";
            /// <summary>
            /// Returns every vehicle across all pages in one get_Vehicle_Lists, with pagination
            /// rewritten to describe a single page holding everything.
            /// </summary>
            public static get_Vehicle_Lists get_Data(VehiclesQuery qry)   // Vehicle List 
            {
                // The first request goes out before the key-length check, so it is issued even
                // when the result will not be parsed.
                string response = get_ResponseHttp_KT($"{KT_QueryDepts.vehicles}{qry.queryString}", qry.API_Key);

                // Starts as an empty object, so a short key or a failed first parse returns it
                // unchanged.
                get_Vehicle_Lists vehicleList = new get_Vehicle_Lists();
                if (qry.API_Key.Length > 3)
                {
                    try
                    {
                        // Every "break" in the response text is renamed to "_break" before parsing
                        // so that the member can bind to a C# property, since break is a reserved
                        // word.
                        vehicleList = JsonConvert.DeserializeObject<get_Vehicle_Lists>(response.Replace("break", "_break"));
                    }
                    catch { }
                }

                var pageList = vehicleList;
                if (pageList?.vehicles != null)
                {
                    List<vList_Vehicle> allVehicles = pageList.vehicles.ToList();
                    int pagination_total = pageList.pagination.total;
                    int pagination_per_page = pageList.pagination.per_page;
                    // Ceiling division for the page count: a total of 250 with 100 per page gives
                    // 2 with remainder 50, so the count becomes 3 and the loop fetches pages 2 and
                    // 3.
                    int pageingTotal = pagination_total / pagination_per_page;
                    int mod_Val = pagination_total % pagination_per_page;

                    if (mod_Val != 0)
                        pageingTotal++;

                    // Page 1 is already in allVehicles, so the loop starts at 2; when the count is
                    // 1 or less it does not run.
                    for (int i = 2; i <= pageingTotal; i++)
                    {
                        // This mutates the caller's query object, so after the call page_no holds
                        // the last page requested.
                        qry.page_no = $"{i}";
                        response = get_ResponseHttp_KT($"{KT_QueryDepts.vehicles}{qry.queryString}", qry.API_Key);
                        try
                        {
                            // A failed parse leaves pageList holding the previous page, so the null
                            // check below does not skip it and that earlier page's vehicles are
                            // appended again.
                            pageList = JsonConvert.DeserializeObject<get_Vehicle_Lists>(response.Replace("break", "_break"));
                        } catch { }
                        
                        if (pageList != null && pageList.vehicles != null)
                            allVehicles.AddRange(pageList.vehicles);
                    }
                    
                    // The merged array replaces the first page's vehicles, and both total and
                    // per_page are set to the merged count; with 250 vehicles both become 250, so
                    // a caller sees a single complete page.
                    vehicleList.vehicles = allVehicles.ToArray();
                    vehicleList.pagination.total = allVehicles.Count;
                    vehicleList.pagination.per_page = allVehicles.Count;
                }
                return vehicleList;
            }
        }
        /// <summary>
        /// Holds the filters and credentials for a user-list request and fetches the complete user
        /// list across all pages.
        /// </summary>
        public class UsersQuery
        {

            /// <summary>
            /// Adds each optional filter only when it is non-blank, and always appends per_page and
            /// page_no; with role set to driver and the defaults, it yields
            /// "role=driver&amp;per_page=100&amp;page_no=1".
            /// </summary>
            public string queryString
            {
                get
                {
                    List<string> queryString = new List<string>();
                    if (!string.IsNullOrWhiteSpace(this.role))
                        queryString.Add($@"role={this.role}");

                    if (!string.IsNullOrWhiteSpace(this.duty_status))
                        queryString.Add($@"duty_status={this.duty_status}");

                    if (!string.IsNullOrWhiteSpace(this.status))
                        queryString.Add($@"status={this.status}");

                    if (!string.IsNullOrWhiteSpace(this.name))
                        queryString.Add($@"name={this.name}");

                    if (!string.IsNullOrWhiteSpace(this.updated_after))
                        queryString.Add($@"updated_after={this.updated_after}");

                    // Paging parameters always come last, so rewriting page_no changes only the
                    // final pair on the next read.
                    queryString.Add($@"per_page={this.per_page}");
                    queryString.Add($@"page_no={this.page_no}");

                    return string.Join(@"&", queryString);
                }
            }
            public string X_Time_Zone { get; set; }

            public string API_Key { get; set; }
            public string role { get; set;} = "";
            public string duty_status { get; set;} = "";
            public string status { get; set;} = "";
            public string name { get; set;} = "";
            public string updated_after { get; set;} = "";

            public string per_page { get; set; } = "100";
            public string page_no { get; set; } = "1";
            /// <summary>
            /// Works like the vehicle version, but all parsing and paging happen only when the key
            /// is longer than three characters, and the first-page parse is not wrapped in a try,
            /// so a parse error there reaches the caller.
            /// </summary>
            public static Users_Get get_Data(UsersQuery qry)     // User List
            {
                string response = get_ResponseHttp_KT($"{KT_QueryDepts.users}{qry.queryString}", qry.API_Key);
                // The JSON key "event" is renamed to "eventt" so that it can bind to a property on
                // the user model, since event is a C# keyword.
                string eventJsonKey = "\"event\":";
                string eventtJsonKey = "\"eventt\":";
                Users_Get userList = new Users_Get();
                if (qry.API_Key.Length > 3)
                {
                    userList = JsonConvert.DeserializeObject<Users_Get>(response.Replace(eventJsonKey,eventtJsonKey));
                    var pageList = userList;
                    
                    if (pageList?.users != null)
                    {
                        List<User> allUsers = pageList.users.ToList();
                        int pagination_total = pageList.pagination.total;
                        int pagination_per_page = pageList.pagination.per_page;
                        // Same ceiling division as for vehicles: 101 users at 100 per page gives 1
                        // with remainder 1, so the count becomes 2 pages.
                        int pageingTotal = pagination_total / pagination_per_page;
                        int mod_Val = pagination_total % pagination_per_page;
                        if (mod_Val != 0) pageingTotal++;

                        for (int i = 2; i <= pageingTotal; i++)
                        {
                            qry.page_no = $"{i}";
                            response = get_ResponseHttp_KT($"{KT_QueryDepts.users}{qry.queryString}", qry.API_Key);
                            try
                            {
                                // Later pages apply the same "event" rename used on page 1.
                                // A failed parse leaves pageList on the previous
                                // page, whose users are then added again.
                                pageList = JsonConvert.DeserializeObject<Users_Get>(response.Replace(eventJsonKey, eventtJsonKey));
                            }
                            catch
                            { 
                            }
                            if (pageList != null && pageList.users != null)
                                allUsers.AddRange(pageList.users);
                        }
                        
                        // Collapses the pagination so that total and per_page both equal the
                        // number of users gathered.
                        userList.users = allUsers.ToArray();
                        userList.pagination.total = allUsers.Count;
                        userList.pagination.per_page = allUsers.Count;
                    }

                }
                return userList;
            }
        }
        /// <summary>
        /// Plain record of a document found missing, identified by department, ID number and MC
        /// number.
        /// </summary>
        public class MissingDoc
        {
            public string Missing_Document { get; set; }
            public string Dept { get; set; }
            public string ID_Number { get; set; }
            public string MC_Number { get; set; }
        }
        /// <summary>
        /// A named reference link with optional contact details; entries that give no email or
        /// phone leave those properties null.
        /// </summary>
        public class SAFETY_LINKS
        {
            public string LinkName { get; set; }
            public string LinkUrl { get; set; }
            public string EmailAddress { get; set; }
            public string PhoneNumber { get; set; }
            /// <summary>
            /// Builds a new list on every call, so callers may change the result without affecting
            /// later calls.
            /// </summary>
            public static List<Safety.SAFETY_LINKS> Safety_Links_List()
            {
                var linkList = new List<Safety.SAFETY_LINKS> {
                    new SAFETY_LINKS {
                        LinkName = "DataQ", LinkUrl = "https://dataqs.fmcsa.dot.gov/", PhoneNumber = "(877) 688-2984 (option 1)" },
                    new SAFETY_LINKS {
                        LinkName = "Clearing House", LinkUrl = "https://clearinghouse.fmcsa.dot.gov/FAQ", PhoneNumber = "(844) 955-0207" },
                    new SAFETY_LINKS {
                        LinkName = "Portal Login", LinkUrl = "https://portal.fmcsa.dot.gov/login", PhoneNumber = "(800) 832-5660" },
                    new SAFETY_LINKS {
                        LinkName = "MCS-150 Renewal", LinkUrl = "https://li-public.fmcsa.dot.gov/LIVIEW/PKG_REGISTRATION.prc_option" },

                        new SAFETY_LINKS
                    {
                        LinkName = "Training Provider", LinkUrl = "https://tpr.fmcsa.dot.gov/FAQ", PhoneNumber = "(877) 688-2984 (option 8)" },

                    new SAFETY_LINKS {
                        LinkName = "Pre-Employment Screening Program (PSP)", LinkUrl = "https://www.psp.fmcsa.dot.gov/psp/", EmailAddress = "PSPhelp@egov.com", PhoneNumber = "1-877-642-9499" },
                        new SAFETY_LINKS {
                        LinkName = "SMS Safety Measurement", LinkUrl = "https://ai.fmcsa.dot.gov/SMS/"},
                        new SAFETY_LINKS {
                        LinkName = "Snap Shot", LinkUrl = "https://safer.fmcsa.dot.gov/CompanySnapshot.aspx"},
                        new SAFETY_LINKS {
                        LinkName = "Driver Resources", LinkUrl = "https://www.fmcsa.dot.gov/resources-for-drivers"},
                        new SAFETY_LINKS {  
                        LinkName = "State By State Medical Certificate Info", LinkUrl = "https://www.fmcsa.dot.gov/registration/commercial-drivers-license/state-state-med-cert-submission-update"},
                        new SAFETY_LINKS {  
                        LinkName = "State By State Medical Certificate PDF", LinkUrl = "https://www.fmcsa.dot.gov/sites/fmcsa.dot.gov/files/2022-11/State-instructions-submitting-med-certificate_1.pdf"}
                };
                // Sorted by LinkName with the default string comparer, so the display order does
                // not depend on the order in the initializer.
                return linkList.OrderBy(x => x.LinkName).ToList();
            }
        }
        #endregion
        #region KT Lists
        /// <summary>
        /// Base endpoint URLs, each ending in "?" so that a query object's queryString can be
        /// appended directly with no separator.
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
        #endregion
    }
}
