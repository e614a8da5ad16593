/*
 * Talks to an electronic-logging-device provider's REST API for the current carrier and turns its
 * JSON into the nested classes declared below. getAPI_KT resolves the carrier's key from tblAPI
 * and caches it on Helper. Every fetch goes through getResponseHttp, which adds default paging and
 * the key header. Most fetchers catch parse failures and return an empty or null object instead of
 * throwing. updateELNEBEX_ELD_IDs copies provider vehicle and driver ids into tblTrucks and
 * tblDrivers, and getELD_ID reads them back, falling back to matching against provider lists.
 * get_logDataETC combines per-driver fetches, the driving-period table from get_Driving_Period,
 * and local loads and fuel expenses to estimate ELD arrival and departure times at each stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using RestSharp;
using ELNEBEX.UI;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.LogBooks.KeepTruckin
{
    /// <summary>
    /// All behaviour is static, and the nested classes are plain DTOs whose property names mirror
    /// JSON keys so Newtonsoft binds them by name. State shared between calls lives on Helper: the
    /// cached key string, the current carrier tuple, the base URL, and the master driver and truck
    /// tables.
    /// </summary>
    public class KeepTruckingAPI
    {
        public static string mainAPI = "YOUR_KEEPTRUCKIN_API_KEY";

        /// <summary>
        /// Escapes a value for placing between single quotes in the SQL built here: backslashes are
        /// doubled, single quotes are doubled, and null becomes an empty string. Example: O'Hara
        /// becomes O''Hara, and a\b becomes a\\b.
        /// </summary>
        private static string sqlSafe ( string _value )
        {
            return ( _value ?? "" ).Replace ( "\\", "\\\\" ).Replace ( "'", "''" );
        }

        /// <summary>
        /// Returns the carrier's key for provider "KT" and reads tblAPI only while the cache does
        /// not already hold it for this carrier. Helper.API_Key_MC holds "key|MC". When that text
        /// is shorter than five characters, or does not contain a pipe followed by the current MC,
        /// the database is queried. Otherwise the key part is split off the cache. When no row
        /// exists, the literal "api" is returned, and callers treat it as "no key".
        /// </summary>
        public static string getAPI_KT()
        {

            // "api" is the sentinel returned when no key row exists. getELD_ID compares against it
            // case-insensitively, and the fetchers that test API_Key.Length > 3 skip parsing for
            // it.
            string _API_Key1_MC = "api";
            //ELD API: Key 1
            if (Helper.API_Key_MC.Length < 5 || !Helper.API_Key_MC.Contains ( "|" + Helper.carrier.Item1 ) )
            {
                // Only the first matching row is read because of LIMIT 1, and the MC passes
                // through sqlSafe before being placed in the literal.
                var _API_KT = DataAccess.getData.get_dt("SELECT API FROM tblAPI WHERE MC_Number = '" + sqlSafe ( Helper.carrier.Item1 ) + "' AND Provider = 'KT' LIMIT 1");
                if (_API_KT.Rows.Count > 0)
                {
                    _API_Key1_MC = _API_KT.Rows[0]["API"].ToString();
                    // The cache is the key, a pipe, then the MC. For example, key K1 and MC 123
                    // give "K1|123", which passes both checks above on the next call, so no
                    // further query runs for that carrier.
                    Helper.API_Key_MC = (_API_Key1_MC + "|" + Helper.carrier.Item1);
                    // Helper.API_Key is set only on a database hit. getELD_ID's fallback lookups
                    // read this field rather than the value this method returns.
                    Helper.API_Key = _API_Key1_MC;
                }
                else
                {
                    // Storing the three-character "api" keeps the cache under the five-character
                    // threshold, so the next call queries tblAPI again instead of treating the
                    // miss as cached. Helper.API_Key keeps whatever value it held before.
                    Helper.API_Key_MC = "api";
                }
            }
            else
            {
                // Splitting on the pipe yields the key portion. The MC portion was already
                // confirmed by the Contains test in the condition above.
                _API_Key1_MC = Helper.API_Key_MC.Split('|')[0];
            }
            return _API_Key1_MC;
        }
    
        /// <summary>
        /// Flattened per-driver snapshot holding identity, last cycle and HOS status, remaining
        /// available times and last known location. The four avail_ fields are seconds. Their
        /// _Formatted twins render them as HH:MM:SS through get_duration_from_seconds each time
        /// they are read.
        /// </summary>
        public class driver_current_location
        {
            public string drivEmail { get; set; }
            public string drivNumber { get; set; }
            public string drivFirstName { get; set; }
            public string drivLastName { get; set; }
            public string drivLastCycleEnd { get; set; }
            public string drivLastCycleType { get; set; }
            public string drivLastHOSstatus { get; set; }
            public string drivLastHOStime { get; set; }
            public string drivDutyStatus { get; set; }
            public int avail_Break { get; set; }
            public int avail_Cycle { get; set; }
            public int avail_Drive { get; set; }
            public int avail_Shift { get; set; }
            public string userLocationDescription { get; set; }
            public string userLocationTime { get; set; }
            public string userLocationLatLon { get; set; }
            public string userLocationSpeed { get; set; }
            public string userLocationTypeFinder { get; set; }
            public string userTruckNumber { get; set; }
            public string avail_Break_Formatted => get_duration_from_seconds(avail_Break);
            public string avail_Cycle_Formatted => get_duration_from_seconds(avail_Cycle);
            public string avail_Drive_Formatted => get_duration_from_seconds(avail_Drive);
            public string avail_Shift_Formatted => get_duration_from_seconds(avail_Shift);
        }

        /// <summary>
        /// Formats a second count as hours, minutes and seconds, each padded to at least two digits
        /// by the "0#" format. Example: 3725 gives hour 1, minute 2 and second 3725 - 3600 - 120 =
        /// 5, so the result is "01:02:05". Hours are neither wrapped at 24 nor capped at 99, so
        /// 360000 gives "100:00:00".
        /// </summary>
        public static string get_duration_from_seconds(int _duration)
        {
            var hour = _duration / 3600;
            var minute = (_duration % 3600) / 60;
            // Subtracting the whole hours and minutes leaves the same value as _duration % 60 for
            // non-negative input.
            var second = _duration - (hour * 60 * 60) - (minute * 60);
            return hour.ToString("0#") + ":" + minute.ToString("0#") + ":" + second.ToString("0#");
        }

        /// <summary>
        /// Parses both timestamps with DateTime.Parse under the current culture, so unreadable text
        /// throws FormatException to the caller. The cast to int drops fractional seconds: an end
        /// of 09:30:15.9 after a start of 08:00:00 gives 5415 seconds and "01:30:15". An end before
        /// the start gives negative parts; 65 seconds backwards prints as "00:-01:-05".
        /// </summary>
        public static string get_duration_from_seconds(string start_time, string end_time)
        {
            var _start_time = DateTime.Parse(start_time);
            var _end_time = DateTime.Parse(end_time);
            var _duration = (int)(_end_time.Subtract(_start_time).TotalSeconds);
            var hour = _duration / 3600;
            var minute = (_duration % 3600) / 60;
            var second = _duration - (hour * 60 * 60) - (minute * 60);
            return hour.ToString("0#") + ":" + minute.ToString("0#") + ":" + second.ToString("0#");
        }

        /// <summary>
        /// Same arithmetic as the string overload, but on DateTime values already parsed, so no
        /// culture or format errors arise here. DateTime.Subtract ignores DateTime.Kind, so both
        /// values need the same time base for the result to mean elapsed time.
        /// </summary>
        public static string get_duration_from_seconds(DateTime start_time, DateTime end_time)
        {
            var _start_time = start_time;
            var _end_time = end_time;
            var _duration = (int)(_end_time.Subtract(_start_time).TotalSeconds);
            var hour = _duration / 3600;
            var minute = (_duration % 3600) / 60;
            var second = _duration - (hour*60*60) - (minute*60);
            return hour.ToString("0#") + ":" + minute.ToString("0#") + ":" + second.ToString("0#");
        }

        /// <summary>
        /// Turns a seconds string into "N hrs MM mins SS secs" text. Example: "3725" gives hours 1,
        /// minutes 2 and seconds 5, producing "1 hr 02 mins 05 secs". Hours are not padded, while
        /// minutes and seconds are padded to two digits. The singular form is used only when a part
        /// equals exactly 1. Text that double.TryParse rejects, including null, gives the fixed
        /// zero string.
        /// </summary>
        public static string displayTimeLeft(string timeInSeconds)
        {
        	var timeLeftStr = "";
        	if (double.TryParse(timeInSeconds, out var timeConvert))
        	{
        		// Convert time in seconds into hours, minutes, and seconds.
        		var hours = (int)(timeConvert / 60 / 60);
        		// Dividing by 60 gives total minutes as a fraction, % 60 keeps the part below an
        		// hour, and the int cast truncates. Example: 3725 / 60 = 62.08, then % 60 = 2.08,
        		// cast to 2.
        		var minutes = (int)(timeConvert / 60 % 60);
        		// Seconds stay a double, so an input such as 65.4 keeps its fraction here and is
        		// rounded only by the "0#" format when printed.
        		var seconds = timeConvert % 60;

        		timeLeftStr = hours.ToString() + " hr" + (hours == 1 ? "" : "s") + " " + minutes.ToString("0#") + " min" + (minutes == 1 ? "" : "s") + " " + seconds.ToString("0#") + " sec" + (seconds == 1 ? "" : "s");
        	}
        	else
        	{
        		timeLeftStr = "0 hrs 0 mins 0 secs";
        	}

        	return timeLeftStr;
        }

        /// <summary>
        /// Sends a GET to Helper.KT_Url plus the given path and returns the raw body as text, with
        /// the key carried in the x-api-key header. Any exception during the call is caught and an
        /// empty string is returned, so callers see every failure as an empty body.
        /// </summary>
        public static string getResponseHttp(string apikey, string URL_ext, string userName, string passWord)
        {
            // Default paging is 25 items on page 1, added only when the path does not already
            // carry per_page. Examples: "vehicles" becomes "vehicles?per_page=25&page_no=1", and
            // "users?role=driver" becomes "users?role=driver&per_page=25&page_no=1". Any path
            // containing "per_page=" is left as is.
            string per_page = "?per_page=25&page_no=1";
            if (URL_ext.Contains("per_page=")) { per_page = ""; }
            // The connector depends on whether a query string already exists: "?" starts one and
            // "&" extends one.
            if (URL_ext.Contains("?") && URL_ext.Contains("per_page=") == false ) { per_page = "&per_page=25&page_no=1"; }
            // No separator is inserted between the base URL and the path, so Helper.KT_Url has to
            // end where a relative path can follow directly.
            var URL = Helper.KT_Url + URL_ext + per_page;
            string respStr = "";
            try
            {
                var client = new RestClient(URL);
                var request = new RestRequest(Method.GET);
                request.AddHeader("postman-token", "POSTMAN_TOKEN");
                // Fixed headers go out with every request. no-cache asks intermediaries not to
                // answer from a stored copy.
                request.AddHeader("cache-control", "no-cache");
                request.AddHeader("x-api-key", apikey);
                // RestSharp's Execute reports transport failures and HTTP error statuses through
                // the response object rather than by throwing. The content returned may therefore
                // be an error message or empty instead of JSON, which is why get_Driving_Period
                // screens the text before parsing.
                IRestResponse response = client.Execute(request);
                // A null Content makes ToString throw, and the catch turns that into an empty
                // result as well.
                respStr = response.Content.ToString();
            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
            }
            return respStr;
        }

        public static string postResponseHttp()
        {


            return "";
        }

        #region UPDATE ELNEBEX LIST OF 'ELD ID' VALUES FOR DRIVERS AND TRUCKS

        /// <summary>
        /// Synchronises provider ids into the local tables for one carrier. It fetches page 1, up
        /// to 100 rows each, of active vehicles and active drivers. It then builds UPDATE
        /// statements that attach each provider vehicle or user to a local truck or driver of the
        /// given MC and runs each group as one batched call. Any exception aborts the rest and
        /// returns "Error Updating...". Truck statements may already be applied when driver
        /// processing fails.
        /// </summary>
        public static string updateELNEBEX_ELD_IDs ( string _MC, string API_Key )
        {

            try
            {
                // Both lists are fetched and parsed before any database work. Invalid JSON throws
                // straight into the outer catch, while a payload of JSON null leaves the object
                // null and that half is skipped by the null checks below.
                var _ktV = JsonConvert.DeserializeObject<get_Vehicle_Lists> ( getResponseHttp ( API_Key, "vehicles?status=active&per_page=100&page_no=1", "string userName", "string passWord" ) );
                var _ktU = JsonConvert.DeserializeObject<Users_Get> ( getResponseHttp ( API_Key, "users?role=driver&status=active&per_page=100&page_no=1", "string userName", "string passWord" ) );

                var _ktVTable       = new DataTable ( );
                var _ktUTable       = new DataTable ( );

                // Receives the filtered and sorted copy of the user table built further down.
                var _ktUDataTable   = new DataTable ( );


                // Truck synchronisation runs only when the vehicle payload parsed to an object.
                if ( _ktV != null )
                {
                    // Only vehicles whose status is "active" become rows, matching the status
                    // filter already in the request.
                    _ktVTable       = Helper.CreateDataTable ( from a in _ktV.vehicles where a.vehicle.status == "active" select a.vehicle );

                    // The device identifier lives in a nested eld_device object, so a flat string
                    // column is added. Each row is then matched back to its source vehicle by id
                    // to fill it. When a column with that name already exists, the fill loop is
                    // skipped.
                    if ( !_ktVTable.Columns.Contains ( "eld_device_calc" ) )
                    {
                    _ktVTable.Columns.Add ( "eld_device_calc", typeof ( string ) );
                    foreach ( DataRow dr in _ktVTable.AsEnumerable ( ) )
                    {
                        // Errors for a single row are swallowed, so one unusual vehicle leaves
                        // only its own cell empty.
                        try
                        {
                            // Vehicles without an eld_device are excluded. A truck with no device,
                            // or an id matching more than one vehicle, leaves the cell as DBNull,
                            // which reads back as an empty string.
                            var _eldId_Cur  = ( from     a in _ktV.vehicles where a.vehicle.status == "active" 
                                                        where a.vehicle.id.ToString ( ) == dr [ "id" ].ToString ( ) &&
                                                        a.vehicle.eld_device != null
                                                select a.vehicle.eld_device.identifier ).ToList ( );

                            if ( _eldId_Cur.Count == 1 )
                            {
                            // Trimmed so stray spaces do not defeat the ELD_ID comparisons made
                            // against the local table below.
                            dr [ "eld_device_calc" ] = _eldId_Cur [ 0 ].Trim ( );
                            }
                        }
                        catch
                        {

                        }
                    }      
                    }

                    // Active local trucks for this MC are those with no end date or an end date
                    // shorter than three characters.
                    var _elnebexTrucks      = DataAccess.getData.get_dt ( "SELECT * FROM tblTrucks WHERE TrMC = '" + sqlSafe ( _MC ) + "' AND ( TrEndDate IS NULL OR LENGTH ( TrEndDate ) < 3 )" );
                    
                    // Statements are collected and sent together after the loop, so nothing is
                    // written until every vehicle has been examined.
                    var _sql            = new List<string> ( );
                    foreach ( DataRow dr in _ktVTable.AsEnumerable ( ) )
                    {
                        var _e_id       = dr [ "id" ].ToString ( );             
                        var _e_vin      = dr [ "vin" ].ToString ( );
                        var _e_plate    = dr [ "license_plate_number" ].ToString ( );
                        var _e_state    = dr [ "license_plate_state" ].ToString ( );
                        // Empty when the vehicle had no device identifier.
                        var _e_eld      = dr [ "eld_device_calc" ].ToString ( );
                        
                        // A vehicle is skipped only when a local truck already carries both its
                        // device identifier and its provider id and the identifier is non-empty.
                        // Example: provider id 42 with device ABC is skipped when a local row has
                        // ELD_ID ABC and ELD_TruckID_Number 42. If that row instead has 7, the
                        // next branch rewrites it to 42.
                        if ( _elnebexTrucks.Select ( "ELD_ID = '" + _e_eld + "' AND ELD_TruckID_Number = '" + _e_id + "'" ).Count ( ) <= 0 || string.IsNullOrWhiteSpace ( _e_eld ) )
                        {
                            var _elnebexRow     = _elnebexTrucks.Select ( "ELD_ID = '" + _e_eld + "'" );
                            // When some local truck already holds this device identifier, only its
                            // provider id is refreshed, keyed by the first matching row's TruckID.
                            if ( _elnebexRow.Count ( ) > 0 && !string.IsNullOrWhiteSpace ( _e_eld ) )
                            {
                                var _truckId    = _elnebexRow [ 0 ][ "TruckID" ].ToString ( );
                                _sql.Add ( "UPDATE tblTrucks SET ELD_TruckID_Number = '" + sqlSafe ( _e_id ) + "' WHERE TrMC = '" + sqlSafe ( _MC ) + "' AND TruckID = '" + sqlSafe ( _truckId ) + "'" );
                            }
                            else
                            {
                                // Fallback when no local truck knows the device: match by VIN
                                // substring, uppercased on both sides, and also copy the plate
                                // number and plate state. NULL is written for either when it has
                                // one character or none. Example: provider VIN 1ABC matches a
                                // local TrVIN of X1ABCY.
                                var _sqlStr     = "UPDATE tblTrucks SET ELD_TruckID_Number = '" + sqlSafe ( _e_id ) + "', " +
                                                        "TrRegistration = IF ( LENGTH ( '" + sqlSafe ( _e_plate ) + "' ) > 1, '" + sqlSafe ( _e_plate ) + "', NULL ), " +
                                                        "TrStateReg = IF ( LENGTH ( '" + sqlSafe ( _e_state ) + "' ) > 1, '" + sqlSafe ( _e_state ) + "', NULL ) " +
                                                "WHERE UPPER ( TrVIN ) LIKE '%" + sqlSafe ( _e_vin.ToUpper ( ) ) + "%' AND TrVIN IS NOT NULL AND TrMC = '" + sqlSafe ( _MC ) + "'";
                                // A blank VIN would turn the pattern into '%%' and match every
                                // truck of the carrier, so the statement is added only when the
                                // provider VIN has text.
                                if ( !string.IsNullOrWhiteSpace ( _e_vin ) )
                                {
                                    _sql.Add ( _sqlStr );
                                }
                            }
                        }                  
                    }

                    if ( _sql.Count > 0 )
                    {
                        // One call carries all statements joined by semicolons, so updateQRY has
                        // to accept several statements in one command. When no vehicle needs a
                        // change, no call is made.
                        DataAccess.updateData.updateQRY ( string.Join ( ";", _sql.ToArray ( ) ) );
                    }
                }

                // Driver synchronisation mirrors the truck logic, but it keys on ELD_UserName
                // instead of a device identifier.
                if ( _ktU != null )
                {
                    _ktUTable           = Helper.CreateDataTable ( from a in _ktU.users select a.user );
                    // Users without a first_name are dropped, and the rest are ordered by
                    // mobile_last_active_at ascending. Statements run in list order, so when two
                    // provider users map to the same local driver, the one active most recently
                    // (for sortable timestamp text) is written last and its id remains.
                    _ktUDataTable       = new DataView ( _ktUTable, "NOT first_name IS NULL", "mobile_last_active_at ASC", DataViewRowState.CurrentRows ).ToTable ( );

                    // Active local drivers for this MC are those with no EndDate or an EndDate
                    // shorter than three characters.
                    var _elnebexDrivers     = DataAccess.getData.get_dt ( "SELECT * FROM tblDrivers WHERE MC_Number = '" + sqlSafe ( _MC ) + "' AND ( EndDate IS NULL OR LENGTH ( EndDate ) < 3 )" );
                    
                    var _sql            = new List<string> ( );
                    // Iterates the filtered and sorted copy, not _ktUTable.
                    foreach ( DataRow dr in _ktUDataTable.AsEnumerable ( ) )
                    {
                        var _e_id       = dr [ "id" ].ToString ( );  
                        var _e_mail     = dr [ "email" ].ToString ( ).Trim ( );
                        var _e_phone    = dr [ "phone" ].ToString ( ).Trim ( );
                        var _e_uName    = dr [ "username" ].ToString ( ).Trim ( );
                        var _e_first    = dr [ "first_name" ].ToString ( ).Trim ( );
                        var _e_last     = dr [ "last_name" ].ToString ( ).Trim ( );
                        
                        // A user is skipped only when a local driver already carries both this
                        // username and this provider id and the username is non-empty.
                        if ( _elnebexDrivers.Select ( "ELD_UserName = '" + _e_uName + "' AND ELD_DriverID_Number = '" + _e_id + "'" ).Count ( ) <= 0 || string.IsNullOrWhiteSpace ( _e_uName ) )
                        {
                            var _elnebexRow     = _elnebexDrivers.Select ( "ELD_UserName = '" + _e_uName + "'" );
                            // A known username only needs its provider id refreshed, keyed by the
                            // first matching row's DriverID.
                            if ( _elnebexRow.Count ( ) > 0 && !string.IsNullOrWhiteSpace ( _e_uName ) )
                            {
                                var _driverID   = _elnebexRow [ 0 ][ "DriverID" ].ToString ( );
                                _sql.Add ( "UPDATE tblDrivers SET ELD_DriverID_Number = '" + sqlSafe ( _e_id ) + "' WHERE MC_Number = '" + sqlSafe ( _MC ) + "' AND DriverID = '" + sqlSafe ( _driverID ) + "'" );
                            }
                            else
                            {
                                // Fallback match on contact details. CellPhone and the provider
                                // phone are both stripped of parentheses, dashes and spaces before
                                // a substring LIKE, or the lowercased email is matched as a
                                // substring. Either way, the local first and last names must
                                // contain the provider's uppercased names. Example: "(555)
                                // 010-2000" and "555-010-2000" both reduce to 5550102000.
                                // ELD_UserName becomes the username when longer than one
                                // character, else the email when longer than three, else stays
                                // EmailAddress.
                                var _sqlStr     = "UPDATE tblDrivers SET ELD_DriverID_Number = '" + sqlSafe ( _e_id ) + "', " +
                                                    "ELD_UserName = IF ( LENGTH ( '" + sqlSafe ( _e_uName ) + "' ) > 1, '" + sqlSafe ( _e_uName ) + "', IF ( LENGTH ( '" + sqlSafe ( _e_mail ) + "' ) > 3, '" + sqlSafe ( _e_mail ) + "', EmailAddress ) ) " +
                                                "WHERE  ( TRIM ( REPLACE ( REPLACE ( REPLACE ( REPLACE ( CellPhone, '(', '' ), ')', '' ), '-', '' ), ' ', '' ) ) LIKE '%" + sqlSafe ( _e_phone.Replace ( "(", "" ).Replace ( ")", "" ).Replace ( "-", "" ).Replace ( " ", "" ).Trim ( ) ) + "%' OR LOWER ( EmailAddress ) LIKE '%" + sqlSafe ( _e_mail.ToLower ( ).Trim ( ) ) + "%' ) AND ( FirstName LIKE '%" + sqlSafe ( _e_first.ToUpper ( ).Trim ( ) ) + "%' AND LastName LIKE '%" + sqlSafe ( _e_last.ToUpper ( ).Trim ( ) ) + "%' ) AND EmailAddress IS NOT NULL AND CellPhone IS NOT NULL AND FirstName IS NOT NULL AND LastName IS NOT NULL AND MC_Number = '" + sqlSafe ( _MC ) + "'";

                                // Phone and both names must be non-blank, since an empty value
                                // reduces its LIKE pattern to '%%', which matches any row.
                                if ( !string.IsNullOrWhiteSpace ( _e_phone ) && !string.IsNullOrWhiteSpace ( _e_first ) && !string.IsNullOrWhiteSpace ( _e_last ) )
                                {
                                    _sql.Add ( _sqlStr );
                                }
                            }
                        }                            
                    }

                    if ( _sql.Count > 0 )
                    {
                        // Same single batched call as for trucks.
                        DataAccess.updateData.updateQRY ( string.Join ( ";", _sql.ToArray ( ) ) );
                    }
                }

                // Returned even when either payload was null and nothing was written.
                return "Updated.";
            }
            catch  ( Exception ex )
            {
                var _exMsg = ex.Message;

                // Any exception in fetching, parsing or writing lands here. Statements already run
                // by updateQRY are not undone by this method.
                return "Error Updating...";
            }            
        }
        #endregion

        #region GET ELD DATA

        /// <summary>
        /// Looks up one user by company driver number when one is given, and by email otherwise. A
        /// parse failure returns the empty user created at the start.
        /// </summary>
        public static user getKT_User ( string userEmail, string userDriverNumber, string sr_user, string API_Key, string MC )
        {
            var _user               = new user ( );
            var _byDriverNumber     = "users/lookup?driver_company_id=" + userDriverNumber;
            var _lookup             = "users/lookup?email=" + userEmail;
            // An empty string selects the email lookup. A null driver number is not equal to "",
            // so it selects the driver-number path and produces "users/lookup?driver_company_id="
            // with no value.
            if ( userDriverNumber != "" )
            {
                _lookup             = _byDriverNumber;
            }

            var response            = getResponseHttp ( API_Key, _lookup, "string userName", "string passWord" );
            try
            {
                _user               = JsonConvert.DeserializeObject<user> ( response );
            }
            catch
            {
            }

            return _user;
        }

        /// <summary>
        /// Requests one page of active drivers, 100 per page. Unlike most fetchers here it starts
        /// from null, so a body that fails to parse yields null, and callers such as getELD_ID test
        /// for that.
        /// </summary>
        public static Users_Get getKT_Users ( string str_user, string API_Key, string MC, string page_number = "1" )
        {
            Users_Get _users        = null;
            var response            = getResponseHttp ( API_Key, "users?role=driver&status=active&per_page=100&page_no=" + page_number, "", "" );
            try
            {
                _users              = JsonConvert.DeserializeObject<Users_Get> ( response );
            }
            catch
            {
            }

            return _users;
        }

        /// <summary>
        /// Fetches daily logs. The driver filter and the preformatted date-range fragment are
        /// inserted only when non-empty, each followed by &amp;. Example: driver "77", range
        /// "start_date=A&amp;end_date=B" and page "2" give
        /// logs?driver_ids=77&amp;start_date=A&amp;end_date=B&amp;per_page=100&amp;page_no=2.
        /// </summary>
        public static LogBooks_Get getKT_Log ( string userEmailOrELD_id, string sr_log, string API_Key, string MC, string page_number = "1", string logsDateRange = "" )
        {
            var response            = getResponseHttp ( API_Key, "logs?" + ( userEmailOrELD_id != "" ? "driver_ids=" + userEmailOrELD_id + "&" : "" ) + ( logsDateRange != "" ? logsDateRange + "&" : "" ) + "per_page=100&page_no=" + page_number, "string userName", "string passWord" );
            // The JSON key event is renamed to eventt before parsing, because event is a C#
            // keyword. The Events wrapper class exposes an eventt property that receives each
            // entry.
            string _eventJsonKey      = "\"event\":";
            string _eventtJsonKey   = "\"eventt\":";
            var _logs               = new LogBooks_Get ( );

            // The request has already been sent at this point. A key of three characters or fewer,
            // such as the "api" sentinel, only skips parsing and returns an empty LogBooks_Get
            // whose arrays are null.
            if ( API_Key.Length > 3 )
            {
                try
                {
                    _logs           = JsonConvert.DeserializeObject<LogBooks_Get> ( response.Replace ( _eventJsonKey, _eventtJsonKey ) );
                }
                catch
                {
                }
            }

            return _logs;
        }

        /// <summary>
        /// Three-argument calls bind to this overload, because C# prefers a candidate that needs no
        /// default arguments over the four-parameter version below. Both fetch up to 100 vehicle
        /// locations from one page.
        /// </summary>
        public static VehicleLocation_Get getKT_CurrentLocation ( string str_currLoc, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "vehicle_locations?per_page=100&page_no=1", "", "" );
            var _locations          = new VehicleLocation_Get ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _locations      = JsonConvert.DeserializeObject<VehicleLocation_Get> ( response );
                }
                catch
                {
                }
            }

            return _locations;
        }

        /// <summary>
        /// Reached only when a page number is passed explicitly.
        /// </summary>
        public static VehicleLocation_Get getKT_CurrentLocation ( string str_currLoc, string API_Key, string MC, string pageNumber = "1" )
        {
            var response            = getResponseHttp ( API_Key, "vehicle_locations?per_page=100&page_no=" + pageNumber, "", "" );
            var _locations          = new VehicleLocation_Get ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _locations      = JsonConvert.DeserializeObject<VehicleLocation_Get> ( response );
                }
                catch
                {
                }
            }

            return _locations;
        }

        /// <summary>
        /// Fetches one page of remaining drive, shift, cycle and break times per driver.
        /// </summary>
        public static available_times getKT_AvailableTimes ( string str_availTimes, string API_Key, string MC, string pageNumber = "1" )
        {
            var response            = getResponseHttp ( API_Key, "available_time?per_page=100&page_no=" + pageNumber, "", "" );
            var _available          = new available_times ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    // The payload carries a break field. Replacing the text break with _break lets
                    // it bind to Available_Time._break, since break is a C# keyword.
                    _available      = JsonConvert.DeserializeObject<available_times> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _available;
        }

        /// <summary>
        /// First page of daily hours-of-service totals, 100 per page, with no driver filter. Parse
        /// failures leave the empty object created above.
        /// </summary>
        public static get_hours_of_service getKT_HoursOfService ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "hours_of_service?per_page=100&page_no=1", "", "" );
            var _hos                = new get_hours_of_service ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _hos            = JsonConvert.DeserializeObject<get_hours_of_service> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _hos;
        }

        /// <summary>
        /// First page of HOS violations for all drivers. Timestamps bind to DateTime, so an
        /// unreadable value makes parsing fail and the empty object is returned.
        /// </summary>
        public static get_HOS_Violations getKT_HOSViolations ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "hos_violations?per_page=100&page_no=1", "", "" );
            var _hov                = new get_HOS_Violations ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _hov            = JsonConvert.DeserializeObject<get_HOS_Violations> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _hov;
        }

        /// <summary>
        /// First page of vehicle fault codes. Paging for this response binds from root-level fields
        /// rather than a Pagination object.
        /// </summary>
        public static get_Fault_Codes getKT_FaultCodes ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "fault_codes?per_page=100&page_no=1", "", "" );
            var _faults             = new get_Fault_Codes ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _faults         = JsonConvert.DeserializeObject<get_Fault_Codes> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _faults;
        }

        /// <summary>
        /// First page of fuel purchases, returned as parsed or as the empty object on failure.
        /// </summary>
        public static get_Fuel_Purchases getKT_FuelPurchases ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "fuel_purchases?per_page=100&page_no=1", "", "" );
            var _fuel               = new get_Fuel_Purchases ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _fuel           = JsonConvert.DeserializeObject<get_Fuel_Purchases> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _fuel;
        }

        /// <summary>
        /// First page of per-driver scorecard rollups from the scorecard_summary endpoint.
        /// </summary>
        public static get_Driver_Performance getKT_DriverPerformance ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "scorecard_summary?per_page=100&page_no=1", "", "" );
            var _performance        = new get_Driver_Performance ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _performance    = JsonConvert.DeserializeObject<get_Driver_Performance> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _performance;
        }

        public static get_Driver_Performance_Events getKT_DriverPerformanceEvents ( string str_availTimes, string API_Key, string MC )
        {
            // The query string is constant: hard-brake events only, blank driver and vehicle
            // filters, and a fixed date window.
            var response            = getResponseHttp ( API_Key, "driver_performance_events?driver_ids=&vehicle_ids=&event_types=hard_brake&start_date=20201201&end_date=20201228&per_page=100&page_no=1", "", "" );
            var _events             = new get_Driver_Performance_Events ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _events         = JsonConvert.DeserializeObject<get_Driver_Performance_Events> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _events;
        }

        /// <summary>
        /// First page of driving periods for all drivers. get_Driving_Period is the paginated,
        /// per-driver version used by the log analysis.
        /// </summary>
        public static get_Driving_Periods getKT_Driving_Periods ( string str_availTimes, string API_Key, string MC )
        {
            var response            = getResponseHttp ( API_Key, "driving_periods?per_page=100&page_no=1", "", "" );
            var _periods            = new get_Driving_Periods ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _periods        = JsonConvert.DeserializeObject<get_Driving_Periods> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _periods;
        }

        /// <summary>
        /// Unlike the synchronisation method, this request has no status filter, so inactive
        /// vehicles are included. getELD_ID uses it to match trucks.
        /// </summary>
        public static get_Vehicle_Lists getKT_Vehicle_Lists ( string str_availTimes, string API_Key, string MC, string page_number = "1" )
        {
            var response            = getResponseHttp ( API_Key, "vehicles?per_page=100&page_no=" + page_number, "", "" );
            var _vehicles           = new get_Vehicle_Lists ( );

            if ( API_Key.Length > 3 )
            {
                try
                {
                    _vehicles       = JsonConvert.DeserializeObject<get_Vehicle_Lists> ( response.Replace ( "break", "_break" ) );
                }
                catch
                {
                }
            }

            return _vehicles;
        }

        #endregion
       
        #region CLASSES

        /// <summary>
        /// Catch-all shape: JsonExtensionData gathers every JSON property into the dictionary,
        /// since no other members are declared.
        /// </summary>
        public class get_data
        {
            [JsonExtensionData]
            public Dictionary<string, object> ExtensionData { get; set; }
        }

        //USERS
        #region GET USERS

        public class Pagination
        {
            /// <summary>
            /// Paging block shared by most list responses. get_Driving_Period reads per_page and
            /// total from it to work out how many pages to request.
            /// </summary>
            public int per_page { get; set; }
            public int page_no { get; set; }
            public int total { get; set; }
        }

        #region GET SINGLE USER

        /// <summary>
        /// Flat shape for the single-user lookup. Every field is a string, so booleans and numbers
        /// bind as text. external_ids is excluded from binding by JsonIgnore.
        /// </summary>
        public class user
        {
            public string id { get; set; }
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string phone { get; set; }
            public string phone_ext { get; set; }
            public string time_zone { get; set; }
            public string metric_units { get; set; }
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
            public string exception_24_hour_restart { get; set; }
            public string exception_8_hour_break { get; set; }
            public string exception_wait_time { get; set; }
            public string exception_short_haul { get; set; }
            public string exception_ca_farm_school_bus { get; set; }
            public string cycle2 { get; set; }
            public string exception_24_hour_restart2 { get; set; }
            public string exception_8_hour_break2 { get; set; }
            public string exception_wait_time2 { get; set; }
            public string exception_short_haul2 { get; set; }
            public string exception_ca_farm_school_bus2 { get; set; }
            public string export_combined { get; set; }
            public string export_recap { get; set; }
            public string export_odometers { get; set; }
            public string username { get; set; }
            public string driver_company_id { get; set; }
            public string minute_logs { get; set; }
            public string duty_status { get; set; }
            public string eld_mode { get; set; }
            public string drivers_license_number { get; set; }
            public string drivers_license_state { get; set; }
            public string yard_moves_enabled { get; set; }
            public string personal_conveyance_enabled { get; set; }
            public string role { get; set; }
            public string mobile_last_active_at { get; set; }
            public string mobile_current_sign_in_at { get; set; }
            public string mobile_last_sign_in_at { get; set; }
            public string web_last_active_at { get; set; }
            public string status { get; set; }
            public string web_current_sign_in_at { get; set; }
            public string web_last_sign_in_at { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            [JsonIgnore]
            public string external_ids { get; set; }
        }

        /// <summary>
        /// List wrapper in which each array element is an object with a single user property, hence
        /// the User class wrapping User1.
        /// </summary>
        public class Users_Get
        {
            public User [ ] users { get; set; }
            public Pagination pagination { get; set; }
        }

        public class User
        {
            public User1 user { get; set; }
        }

        /// <summary>
        /// Typed version of the user record. id is an int here, so getELD_ID converts it to text
        /// before storing it.
        /// </summary>
        public class User1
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
            /// <summary>
            /// Typed as object so any JSON value, including null, can bind.
            /// </summary>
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
            /// <summary>
            /// Elements stay untyped objects.
            /// </summary>
            public object[] external_ids { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
        }
        #endregion

        #endregion

        //LOGBOOKS
        #region GET LOGBOOKS
        public class LogBooks_Get
        {
            /// <summary>
            /// Each element wraps one day's log under a log key, and paging arrives alongside.
            /// </summary>
            public Log [ ] logs { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Log
        {
            public Log1 log { get; set;}
        }
        
        /// <summary>
        /// One day's log for a driver. Duration fields are ints, and events bind only after
        /// getKT_Log or getKT_per_driver_Log rename the JSON event keys.
        /// </summary>
        public class Log1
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
            /// Odometers declares no members, so whatever the odometers object holds is dropped
            /// during deserialization.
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
            public Vehicle[] vehicles { get; set; }
            public Co_Drivers[] co_drivers { get; set; }
            public Remark[] remarks { get; set; }
            public Cycle_Restarts[] cycle_restarts { get; set; }
            public string shipping_docs { get; set; }
            public object[] form_and_manner_errors { get; set; }
            public Hos_Violations[] hos_violations { get; set; }
            /// <summary>
            /// Filled from the renamed eventt keys. Without that rename, each Events.eventt would
            /// stay null.
            /// </summary>
            public Events[] events { get; set; }
            public Inspection_Reports[] inspection_reports { get; set; }
        }

        public class Odometers
        {
        }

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

        public class Vehicle
        {
            public Vehicle1 vehicle { get; set; }
        }

        public class Vehicle1
        {
            public long id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public bool metric_units { get; set; }
        }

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
        /// Wrapper whose property name matches the renamed key "eventt".
        /// </summary>
        public class Events
        {
            public Eventt eventt { get; set; }
        }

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
        #endregion
        
        //VEHICLE LOCATION
        #region VEHICLE LOCATIONS
        public class VehicleLocation_Get
        {
            /// <summary>
            /// Response of the vehicle_locations endpoint: wrappers around vehicles, each carrying
            /// its latest location and current driver.
            /// </summary>
            public Vehicle_Vehicle [ ] vehicles { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Vehicle_Vehicle
        {
            public Vehicle_Location vehicle { get; set; }
        }

        public class Vehicle_Location
        {
            public long id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public Current_Location current_location { get; set; }
            public Current_Driver current_driver { get; set; }
        }

        /// <summary>
        /// All location fields are strings, including lat, lon, speed and odometer, so any numeric
        /// work needs explicit parsing.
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

        public class Current_Driver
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


        //DRIVER LOCATION
        public class DriverLocation_Get
        {
            /// <summary>
            /// Response of driver_locations, where each user carries a current location and current
            /// vehicle.
            /// </summary>
            public Driver_Driver [ ] users { get; set; }
            public Pagination pagination { get; set; }        
        }

        public class Driver_Driver
        {
            public Driver_Location user { get; set; }
        }

        /// <summary>
        /// Distinct from Current_Location above because C# names are case-sensitive. This
        /// lower-case shape has fewer fields and belongs to the driver-location response.
        /// </summary>
        public class current_location
        {
            public string id { get; set; }
            public string lat { get; set; }
            public string lon { get; set; }
            public string located_at { get; set; }
            public string description { get; set; }
        }

        public class current_vehicle
        {
            public string id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
        }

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



        #endregion

        //AVAILABLE TIMES
        #region AVAILABLE TIMES

        public class available_times
        {
            public User_available_times [ ] users { get; set; }
            public Pagination pagination { get; set; }
        }
        
        /// <summary>
        /// Wrapper holding one driver's available-time record under a user key.
        /// </summary>
        public class User_available_times
        {
            public User_Times user { get; set; }
        }

        /// <summary>
        /// Per-driver snapshot: duty status, remaining times, a recap of recent days, the last HOS
        /// status and the last cycle reset.
        /// </summary>
        public class User_Times
        {
            public string duty_status { get; set; }
            public long id { get; set; }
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
        
        public class Available_Time
        {
            public int cycle { get; set; }
            public int shift { get; set; }
            public int drive { get; set; }
            /// <summary>
            /// Receives the JSON break field only because the fetchers rewrite that text to _break
            /// before parsing.
            /// </summary>
            public int _break { get; set; }
        }

        public class Recap
        {
            public On_Duty_Duration[] on_duty_duration { get; set; }
            public Driving_Duration[] driving_duration { get; set; }
            /// <summary>
            /// Whole seconds as ints, while the per-day recap durations above are doubles.
            /// </summary>
            public int seconds_available { get; set; }
            public int seconds_tomorrow { get; set; }
        }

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
        #endregion

        //HOURS OF SERVICE
        #region HOURS OF SERVICE
        public class get_hours_of_service
        {
            /// <summary>
            /// Daily hours-of-service records with paging.
            /// </summary>
            public Hours_Of_Services[] hours_of_services { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Hours_Of_Services
        {
            public Hours_Of_Service hours_of_service { get; set; }
        }

        /// <summary>
        /// One day's totals per duty status for one driver, as int durations, together with the
        /// driver's identity.
        /// </summary>
        public class Hours_Of_Service
        {
            public long id { get; set; }
            public string date { get; set; }
            public int off_duty_duration { get; set; }
            public int on_duty_duration { get; set; }
            public int sleeper_duration { get; set; }
            public int driving_duration { get; set; }
            public int waiting_duration { get; set; }
            public Driver driver { get; set; }
        }

        #endregion

        //HOS VIOLATIONS
        #region HOS VIOLATIONS
        public class get_HOS_Violations
        {
            public hos_Hos_Violations[] hos_violations { get; set; }
            public Pagination pagination { get; set; }
        }

        public class hos_Hos_Violations
        {
            public hos_Hos_Violation hos_violation { get; set; }
        }

        public class hos_Hos_Violation
        {
            public long id { get; set; }
            public string type { get; set; }
            /// <summary>
            /// Both times are DateTime, so Newtonsoft must be able to parse the timestamp text. A
            /// value it cannot parse throws, and the fetcher returns its fallback object.
            /// </summary>
            public DateTime start_time { get; set; }
            public DateTime end_time { get; set; }
            public string name { get; set; }
            public hos_User user { get; set; }
        }

        public class hos_User
        {
            public long id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            /// <summary>
            /// email and driver_company_id are typed object so null or non-string values bind.
            /// </summary>
            public object email { get; set; }
            public object driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }
        #endregion

        //FAULT CODES
        #region FAULT CODES
        public class get_Fault_Codes
        {
            /// <summary>
            /// Paging fields sit at the root here rather than in a Pagination object, so they bind
            /// only if the JSON carries them at top level.
            /// </summary>
            public Fault_Codes [ ] fault_codes { get; set; }
            public int per_page { get; set; }
            public int page_no { get; set; }
            public int total { get; set; }
        }
           
        public class Fault_Codes
        {
            public Fault_Code fault_code { get; set; }
        }

        /// <summary>
        /// One diagnostic fault report. fmi is an int, and the first and last observed times parse
        /// to DateTime.
        /// </summary>
        public class Fault_Code
        {
            public long id { get; set; }
            public string code_label { get; set; }
            public string code_description { get; set; }
            public string source_address_label { get; set; }
            public string status { get; set; }
            public DateTime first_observed_at { get; set; }
            public DateTime last_observed_at { get; set; }
            public string type { get; set; }
            public int fmi { get; set; }
            public Eld_Device eld_device { get; set; }
            public fault_Vehicle vehicle { get; set; }
        }

        public class Eld_Device
        {
            public long id { get; set; }
            public string identifier { get; set; }
            public string model { get; set; }
        }

        public class fault_Vehicle
        {
            public long id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public bool metric_units { get; set; }
        }

        
        #endregion

        //FUEL PURCHASES
        #region FUEL PURCHASES
        public class get_Fuel_Purchases
        {
            /// <summary>
            /// Fuel purchases with paging.
            /// </summary>
            public Fuel_Purchases [ ] fuel_purchases { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Fuel_Purchases
        {
            public Fuel_Purchase fuel_purchase{ get; set; }
        }

        /// <summary>
        /// total_cost and fuel are ints, so they bind only from whole-number JSON values.
        /// </summary>
        public class Fuel_Purchase
        {
            public long id { get; set; }
            public string offline_id { get; set; }
            public DateTime purchased_at { get; set; }
            public string jurisdiction { get; set; }
            public string fuel_type { get; set; }
            public string ref_no { get; set; }
            public string vendor { get; set; }
            public int total_cost { get; set; }
            public string currency { get; set; }
            public int fuel { get; set; }
            public string fuel_unit { get; set; }
            public object odometer { get; set; }
            public string odometer_unit { get; set; }
            public object receipt_upload_url { get; set; }
            public object receipt_filename { get; set; }
            public Uploader uploader { get; set; }
            public fuel_Vehicle vehicle { get; set; }
            public fuel_Driver driver { get; set; }
        }
        
        public class Uploader
        {
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string email { get; set; }
            public string role { get; set; }
            public object deactivated_at { get; set; }
        }

        public class fuel_Vehicle
        {
            public int id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public bool metric_units { get; set; }
        }

        public class fuel_Driver
        {
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public string email { get; set; }
            public object driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }
        #endregion

        // DRIVER PERFORMANCE (AKA DRIVER SCORECARD)
        #region DRIVER PERFORMANCE
        public class get_Driver_Performance
        {
            /// <summary>
            /// Scorecard response: one rollup per driver, with paging.
            /// </summary>
            public Driver_Performance_Rollups[] driver_performance_rollups { get; set; }
            public Pagination pagination { get; set; }
        }

        public class Driver_Performance_Rollups
        {
            public Driver_Performance_Rollup driver_performance_rollup { get; set; }
        }
        
        /// <summary>
        /// Counts of coached events and of hard accelerations, brakes and corners, plus a float
        /// score and the distance driven.
        /// </summary>
        public class Driver_Performance_Rollup
        {
            public int num_coached_events { get; set; }
            public int num_hard_accels { get; set; }
            public int num_hard_brakes { get; set; }
            public int num_hard_corners { get; set; }
            public float score { get; set; }
            public int total_kilometers { get; set; }
            public perf_Driver driver { get; set; }
        }

        public class perf_Driver
        {
            public int id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public object username { get; set; }
            public string email { get; set; }
            public object driver_company_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }
        #endregion

        //DRIVING PERIODS
        #region DRIVING PERIODS
        
        #region GET DRIVING PERIOD FOR ALL DRIVERS (THIS LIST CAN BE FILTERED BY DRIVER TYPE
        public class get_Driving_Periods
        {
            /// <summary>
            /// Driving periods with paging, as consumed by get_Driving_Period.
            /// </summary>
            public Driving_Periods [ ] driving_periods { get; set; }
            public Pagination pagination { get; set; } 
        }

        public class Driving_Periods
        {
            public Driving_Period driving_period { get; set; }
        }
        
        /// <summary>
        /// Every field is a string, including id, duration and kilometers. get_Driving_Period
        /// parses duration itself and matches table rows back to these objects by comparing id and
        /// start_time text.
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
            /// <summary>
            /// Seconds as text. get_Driving_Period accepts decimals here and truncates them.
            /// </summary>
            public string duration { get; set; }
            public string start_kilometers { get; set; }
            public string end_kilometers { get; set; }
            public string source { get; set; }
            public dPeriods_Driver driver { get; set; }
            public dPeriods_Vehicle vehicle { get; set; }
            public string origin { get; set; }
            public string destination { get; set; }
            public string distance { get; set; }
        }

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

        public class dPeriods_Vehicle
        {
            public long id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public string metric_units { get; set; }
        }
        #endregion
        #endregion

        //VEHICLE_LISTS
        #region VEHICLE LISTS
        public class get_Vehicle_Lists
        {
             /// <summary>
             /// Vehicle list response used by the synchronisation method and by getELD_ID.
             /// </summary>
             public vList_Vehicle [ ] vehicles { get; set; }
             public Pagination pagination { get; set; }
        }

        public class vList_Vehicle
        {
            public vList_Vehicle1 vehicle { get; set; }
        }

        /// <summary>
        /// Vehicle record with plate, fuel type, nested device and current driver.
        /// </summary>
        public class vList_Vehicle1
        {
            public long id { get; set; }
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
            public vList_Eld_Device eld_device { get; set; }
            /// <summary>
            /// Read-only shortcut to the device identifier. It is null when eld_device is null,
            /// thanks to the ?. operator.
            /// </summary>
            public string eld_device_id => eld_device?.identifier;
            public vList_Current_Driver current_driver { get; set; }
            public External_Ids [ ] external_ids { get; set; }
        }

        public class vList_Eld_Device
        {
            public long id { get; set; }
            public string identifier { get; set; }
            public string model { get; set; }
        }

        public class vList_Current_Driver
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

        public class External_Ids
        {
            public string external_id { get; set; }
            public string integration_name { get; set; }
        }

        #endregion

        //DRIVER PERFORMANCE EVENTS
        #region DRIVER PERFORMANCE EVENTS
        public class get_Driver_Performance_Events
        {
            /// <summary>
            /// Paging fields at root level, as in get_Fault_Codes.
            /// </summary>
            public Driver_Performance_Events[] driver_performance_events { get; set; }
            public int per_page { get; set; }
            public int page_no { get; set; }
            public int total { get; set; }
        }

        public class Driver_Performance_Events
        {
            public Driver_Performance_Event driver_performance_event { get; set; }
        }

        /// <summary>
        /// One driving event with per-sample arrays of GPS and vehicle readings. The _str
        /// properties produce display text on demand.
        /// </summary>
        public class Driver_Performance_Event
        {
            public long id { get; set; }
            public double acceleration { get; set; }
            public double duration { get; set; }
            public double end_bearing { get; set; }
            public double end_speed { get; set; }
            public DateTime end_time { get; set; }
            /// <summary>
            /// Computed on every read. It converts end_time to local time for the event's location
            /// through time_settings and formats it as yyyy-MM-dd HH:mm:ss. Each read resolves
            /// location_timeZone again, which repeats the lat/lon lookup.
            /// </summary>
            public string end_time_str => ELNEBEX.BusinessLogic.time_settings.time.localTimeFromUTC(end_time.ToString(), location_timeZone).ToString("yyyy-MM-dd HH:mm:ss");
            public object lat { get; set; }
            public object lon { get; set; }
            public float[] m_gps_heading { get; set; }
            public float[] m_gps_lat { get; set; }
            public float[] m_gps_lon { get; set; }
            public float[] m_veh_odo { get; set; }
            public float[] m_veh_spd { get; set; }
            public double start_bearing { get; set; }
            public double start_speed { get; set; }
            public DateTime start_time { get; set; }
            /// <summary>
            /// Same conversion as end_time_str, applied to start_time.
            /// </summary>
            public string start_time_str => ELNEBEX.BusinessLogic.time_settings.time.localTimeFromUTC(start_time.ToString(), location_timeZone).ToString("yyyy-MM-dd HH:mm:ss");
            public string type { get; set; }
            public perf_Events_Driver driver { get; set; }
            /// <summary>
            /// Driver id as text, or empty when there is no driver or the driver has no first name.
            /// </summary>
            public string driver_str
            {
                get
                {
                    if (driver == null || driver.first_name == null) { return ""; }
                    else { return driver.id.ToString(); }
                }
            }
            public perf_Events_Vehicle vehicle { get; set; }
            /// <summary>
            /// Same rule, using the vehicle's make as the presence test.
            /// </summary>
            public string vehicle_str
            {
                get
                {
                    if (vehicle == null || vehicle.make == null) { return ""; }
                    else { return vehicle.id.ToString(); }
                }
            }
            public perf_Events_Eld_Device eld_device { get; set; }
            /// <summary>
            /// Device identifier, or empty when either the device or its identifier is missing.
            /// </summary>
            public string eld_device_str
            {
                get
                {
                    if (eld_device == null || eld_device.identifier == null) { return ""; }
                    else { return eld_device.identifier.ToString(); }
                }
            }
            public string location { get; set; }
            /// <summary>
            /// Parses lon and lat from their object values with Double.Parse and passes them, in
            /// that order, with start_time to the address lookup, returning its TimeZone. A null
            /// coordinate fails on ToString, and unreadable text fails on Parse.
            /// </summary>
            public string location_timeZone => ELNEBEX.BusinessLogic.address.addressValidater.addressValidaterFromLatLon(Double.Parse(lon.ToString()), Double.Parse(lat.ToString()), start_time).TimeZone;
            public string intensity { get; set; }
            /// <summary>
            /// Reads the leading number from intensity text. Example: "0.42 g" splits into "0.42"
            /// and "g" and yields 0.42. A first token that does not parse yields 0, because
            /// TryParse sets its output to zero on failure, and blank text yields 0 directly.
            /// </summary>
            public double intensity_double
            {
                get
                {
                    double intVal = 0.0;
                    if (!string.IsNullOrWhiteSpace(intensity))
                    {
                        var _parts = intensity.Split(' ');
                        if (_parts.Length > 0)
                        {
                            Double.TryParse(_parts[0], out intVal);
                        }
                    }
                    return intVal;
                }
            }
            public string coaching_status { get; set; }
        }
        
        public class perf_Events_Driver
        {
            public long id { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string username { get; set; }
            public object email { get; set; }
            public string driver_company_id { get; set; }
            public object mcleod_id { get; set; }
            public string status { get; set; }
            public string role { get; set; }
        }

        public class perf_Events_Vehicle
        {
            public long id { get; set; }
            public string number { get; set; }
            public string year { get; set; }
            public string make { get; set; }
            public string model { get; set; }
            public string vin { get; set; }
            public bool metric_units { get; set; }
            public object mcleod_id { get; set; }
        }

        public class perf_Events_Eld_Device
        {
            public long id { get; set; }
            public string identifier { get; set; }
            public string model { get; set; }
        }
        #endregion
        #endregion
        
        #region CALCULATE ARRIVAL AND DEPARTURE FOR LOADS AND STOPS

        /// <summary>
        /// One stop's scheduled time and its ELD-derived arrival and departure times, all as text.
        /// get_logDataETC fills these for both load stops and fuel stops.
        /// </summary>
        public class arrivalDepartureTimes
        {
            public string loadNumber { get; set; }
            public string stopNumber { get; set; }
            public string stopAddress { get; set; }
            public string stopDateTimeScheduled { get; set; }
            public string stopDateTimeArrivalELD { get; set; }
            public string stopDateTimeDepartELD { get; set; }
            /// <summary>
            /// Minutes from arrival to departure when both parse and both fall after a fixed
            /// cutoff, otherwise 0. Example: arrival 10:15 and departure 11:05 on the same day give
            /// 50. A departure earlier than the arrival gives a negative value.
            /// </summary>
            public double timeAtStop
            {
                get
                {
                    double _timeAtStop  = 0.0;
                    if ( DateTime.TryParse ( stopDateTimeArrivalELD, out DateTime arrivalTime ) && DateTime.TryParse ( stopDateTimeDepartELD, out DateTime departureTime ) )
                    {
                        // The cutoff screens out unset values such as DateTime.MinValue.
                        if ( arrivalTime > new DateTime ( 2020, 01, 01 ) && departureTime > new DateTime ( 2020, 01, 01 ) )
                        {
                        _timeAtStop     = departureTime.Subtract ( arrivalTime ).TotalMinutes;
                        }
                    }

                    return _timeAtStop;
                }
            }
        }
        
        #endregion

        #region GET AND ANALYZE LOG
        /// <summary>
        /// Inputs for get_Driving_Period. Both dates are strings that DateTime.Parse must accept,
        /// and the status type selects the period type to query.
        /// </summary>
        public class get_driving_period_inputs
        {
            public string _start_date { get; set; }
            public string _end_date { get; set; }
            public string _api { get; set; }
            public string _status_type { get; set; }
            public string _eld_driver_id { get; set; }
            public string _eld_truck_id { get; set; }
        }

        /// <summary>
        /// Bundle returned by get_logDataETC: raw fetch results, the driving-period table, the stop
        /// and fuel reports as text, and their structured lists. A field left null means its fetch
        /// failed or the analysis stopped before reaching it.
        /// </summary>
        public class get_logDataETC_response
        {
            public LogBooks_Get         logs { get; set; }
            public DataTable            driving_periods { get; set; }
            public get_HOS_Violations   hos_violations { get; set; }
            public get_hours_of_service hours_of_service { get; set; }
            public VehicleLocation_Get  vehicle_location { get; set; }
            public DriverLocation_Get   driver_location { get; set; }
            public get_Fault_Codes      fault_codes { get; set; }
            public available_times      available_time { get; set; }
            public string               stops_times { get; set; }
            public string               fuel_times { get; set; }
            public string               service_times { get; set; }
            /// <summary>
            /// Analysis reads these rates, and get_logDataETC leaves them at these defaults.
            /// </summary>
            public double               internalPenaltyRate { get; set; } = 10.00;
            public double               externalPenaltyRate { get; set; } = 100.00;

            public List<arrivalDepartureTimes> arrival_departure_times_Stops { get; set; }
            public List<arrivalDepartureTimes> arrival_departure_times_Fuel { get; set; }
            public List<arrivalDepartureTimes> arrival_departure_times_Service { get; set; }

            /// <summary>
            /// Expression-bodied, so every read runs getAndAnalyseLogBooks_KT again on the current
            /// logs, with the carrier MC taken from Helper at that moment.
            /// </summary>
            public get_Driver_Logs.logs_After_Analysis Logs_after_analysis => get_Driver_Logs.getAndAnalyseLogBooks_KT( logs, Helper.carrier.Item1, internalPenaltyRate, externalPenaltyRate );  
        
            /// <summary>
            /// Builds a one-column table with one row per analysed entry. A read evaluates
            /// Logs_after_analysis up to three times, once per reference below, so the analysis may
            /// run three times. Null results or an empty list give an empty table.
            /// </summary>
            public DataTable dt_after_analysis
            {
                get
                {
                    var _dt     = new DataTable ( );
                    _dt.Columns.Add ( new DataColumn ( "Entry", typeof ( string ) ) );

                    List<string> _logEntries = new List<string>();
                    
                    if ( Logs_after_analysis != null && Logs_after_analysis.analysed_List != null )
                    {
                        _logEntries     = Logs_after_analysis.analysed_List;

                        if ( _logEntries.Count > 0 )
                        {
                            foreach ( string logEntry in _logEntries )
                            {
                                _dt.Rows.Add ( new object [ ] { logEntry } );
                            }
                        }
                    }

                    return _dt;
                }
            }

        }

        /// <summary>
        /// Fetches every page of driving periods for one driver and status type over a date range.
        /// When the type is "driving", it also merges personal-conveyance and yard-move periods.
        /// The result is a DataTable with extra display columns. Early failures return an empty
        /// table with no columns.
        /// </summary>
        public static DataTable get_Driving_Period(get_driving_period_inputs _inputs)
        {
            DataTable _dt = new DataTable(); // Initialize the result DataTable

            //Set the input variables
            var start_date = DateTime.Parse(_inputs._start_date);
            // Both dates are parsed and reformatted as yyyyMMdd for the query. Unreadable input
            // throws before any request is made.
            var end_date = DateTime.Parse(_inputs._end_date);
            var originalApi = _inputs._api;
            var driver_id = _inputs._eld_driver_id;
            var drv_id = driver_id;
            var sdate = start_date.ToString("yyyyMMdd");
            var edate = end_date.ToString("yyyyMMdd");
            var statusType = _inputs._status_type;
            var personalConveyanceType = "pc";
            var yardMoveType = "ym";

            string page_no = "1";
            // First-page request with 100 per page. Later pages reuse the same query with a
            // different page_no.
            var response = getResponseHttp(originalApi, "driving_periods?driver_ids=" + drv_id + "&type=" + statusType + "&start_date=" + sdate + "&end_date=" + edate + "&per_page=100&page_no=" + page_no + "", "", "");
            string personalConveyanceResponse = "";
            string yardMoveResponse = "";

            // Handle errors in the response
            if (response.ToLower().Contains("server error") || response.ToLower().Contains("connection failure") || originalApi.Length < 4)
            {
                // The request has already been sent by now. An empty table comes back when the
                // body mentions a server error or connection failure, or when the key is under
                // four characters.
                return _dt; // Return an empty table on failure
            }

            // Deserialize the main response
            get_Driving_Periods _dps = new get_Driving_Periods();
            // Invalid JSON returns the empty table rather than throwing.
            try
            {
                _dps = JsonConvert.DeserializeObject<get_Driving_Periods>(response);
            }
            catch
            {
                return _dt; // Return an empty table on deserialization error
            }

            // A response without periods or paging data, such as an error object that still
            // parses, also yields the empty table.
            if (_dps == null || _dps.driving_periods == null || _dps.pagination == null)
            {
                return _dt; // Return an empty table if no data
            }

            int totalCount = _dps.pagination.total;
            int perPage = _dps.pagination.per_page;
            int currentPage = _dps.pagination.page_no;
            // Ceiling division. Example: total 250 with per_page 100 gives 2 plus 1 for the
            // remainder, so 3 pages, while a total of 200 gives exactly 2. A per_page of 0 throws
            // DivideByZeroException, which is not caught here.
            int totalPages = (totalCount / perPage) + (totalCount % perPage > 0 ? 1 : 0);

            // Collect driving periods from all pages
            var allResults = _dps.driving_periods.Select(t => t.driving_period).ToList();

            // Handle pagination if there are multiple pages
            if (totalPages > 1)
            {
                // Pages 2 onward are fetched one at a time. A page that fails is skipped and the
                // loop moves on.
                for (int i = 2; i <= totalPages; i++)
                {
                    page_no = i.ToString();
                    try
                    {
                        var _dpsPage = JsonConvert.DeserializeObject<get_Driving_Periods>(getResponseHttp(originalApi, "driving_periods?driver_ids=" + drv_id + "&type=" + statusType + "&start_date=" + sdate + "&end_date=" + edate + "&per_page=100&page_no=" + page_no + "", "", "").ToString());
                        if (_dpsPage != null)
                        {
                            // A parsed page without a driving_periods array makes Select throw,
                            // and the catch skips that page.
                            var _pageRes = _dpsPage.driving_periods.Select(t => t.driving_period);
                            allResults.AddRange(_pageRes.ToList());
                        }
                    }
                    catch
                    {
                        // Skip pagination errors
                    }
                }
            }

            // Fetch additional moving and personal driving periods if applicable
            if (statusType == "driving")
            {
                // Personal conveyance ("pc") and yard move ("ym") periods are fetched only for
                // "driving", so they end up alongside driving periods in the same table.
                page_no = "1";
                personalConveyanceResponse = getResponseHttp(originalApi, "driving_periods?driver_ids=" + drv_id + "&type=" + personalConveyanceType + "&start_date=" + sdate + "&end_date=" + edate + "&per_page=100&page_no=" + page_no + "", "", "");
                yardMoveResponse = getResponseHttp(originalApi, "driving_periods?driver_ids=" + drv_id + "&type=" + yardMoveType + "&start_date=" + sdate + "&end_date=" + edate + "&per_page=100&page_no=" + page_no + "", "", "");

                var resultsToMerge = new List<string> { personalConveyanceResponse, yardMoveResponse };
                var dTypesToMerge = new List<string> { personalConveyanceType, yardMoveType };

                // Zip pairs each first-page response with its type name, so later pages of that
                // type can be requested.
                foreach (var (dData, dType) in resultsToMerge.Zip(dTypesToMerge, (d, t) => (d, t)))
                {
                    try
                    {
                        // _dps and the page counters are overwritten for each extra type. A
                        // failure anywhere in one type's processing abandons that type's remaining
                        // pages, while periods already added stay.
                        _dps = JsonConvert.DeserializeObject<get_Driving_Periods>(dData);
                        totalCount = _dps.pagination.total;
                        perPage = _dps.pagination.per_page;
                        currentPage = _dps.pagination.page_no;
                        totalPages = (totalCount / perPage) + (totalCount % perPage > 0 ? 1 : 0);

                        var _typeRes = _dps.driving_periods.Select(t => t.driving_period);
                        allResults.AddRange(_typeRes.ToList());

                        for (int i = 2; i <= totalPages; i++)
                        {
                            page_no = i.ToString();
                            // Extra pages of these types are requested only when a driver id was
                            // given.
                            if (!string.IsNullOrWhiteSpace(drv_id))
                            {
                                var _dpsTypePage = JsonConvert.DeserializeObject<get_Driving_Periods>(getResponseHttp(originalApi, "driving_periods?driver_ids=" + drv_id + "&type=" + dType + "&start_date=" + sdate + "&end_date=" + edate + "&per_page=100&page_no=" + page_no + "", "", "").ToString());
                                var _typePageRes = _dpsTypePage.driving_periods.Select(t => t.driving_period);
                                allResults.AddRange(_typePageRes.ToList());
                            }
                        }
                    }
                    catch
                    {
                        // Skip pagination errors for additional types
                    }
                }
            }

            // Convert results to DataTable
            var _dpDt = Helper.CreateDataTable(allResults);

            // These columns are filled row by row below. That loop also reads id, start_time,
            // end_time, duration, origin and destination, so those columns have to come from the
            // table built from allResults.
            _dpDt.Columns.AddRange ( new DataColumn [ ]
            {
                new      DataColumn ( "_start_time_CST", typeof ( string ) )  
                ,new     DataColumn ( "_end_time_CST", typeof ( string ) )
                ,new     DataColumn ( "How_Long", typeof ( string ) ) 
                ,new     DataColumn ( "driverELD_IDNum", typeof ( string ) ) 
                ,new     DataColumn ( "driverNum", typeof ( string ) )   
                ,new     DataColumn ( "vehicleELD_IDNum", typeof ( string ) )                
                ,new     DataColumn ( "vehicleNum", typeof ( string ) )   
                ,new     DataColumn ( "vehicleVINNum", typeof ( string ) )       
                ,new     DataColumn ( "driver_First_Name", typeof ( string ) )    
                ,new     DataColumn ( "driver_Last_Name", typeof ( string ) )     
                ,new     DataColumn ( "driver_Email", typeof ( string ) )         
                ,new     DataColumn ( "driver_UserName", typeof ( string ) )      

            } );
            
            //Remove any rows with null id parameter
            _dpDt = new DataView ( _dpDt, "NOT id IS NULL", "start_time DESC", DataViewRowState.CurrentRows ).ToTable ( ); 

            // Calculate durations and map associated driver and vehicle information
            foreach ( DataRow dr in _dpDt.AsEnumerable( ) )
            {
                // Calculate the duration
                var _dur = get_duration_from_seconds(string.IsNullOrWhiteSpace(dr["duration"].ToString()) ? 0 : (int)double.Parse(dr["duration"].ToString()));
                // Rows were already reduced to those with an id and ordered by start_time
                // descending. Each remaining row is enriched from its source object.
                var _dpId       = dr [ "id" ].ToString ( );
                // Get associated driver and vehicle data
                var _dpDetails = (from    dp in allResults 
                             where   dp.start_time == dr [ "start_time" ].ToString()
                               &&    dp.id         == dr [ "id" ].ToString ( )
                             select  new 
                             {                              
                                 // Driver and vehicle details are nested objects, so the source
                                 // period is found by matching id and start_time text. The row
                                 // came from allResults, so a match is expected, and [0] takes the
                                 // first of any duplicates. Missing driver or vehicle objects fall
                                 // back to "" or 0.
                                 driver_ELD_ID = dp.driver != null ? dp.driver.id : "",
                                 driverNumber = dp.driver != null ? dp.driver.driver_company_id : "",
                                 truckELD_ID = dp.vehicle != null ? dp.vehicle.id : 0,
                                 truckNumber = dp.vehicle != null ? dp.vehicle.number : "",
                                 truckVINNumber = dp.vehicle != null ? dp.vehicle.vin : "",                                 
                                 driverFirstName = dp.driver != null? dp.driver.first_name : "",
                                 driverLastName = dp.driver != null ? dp.driver.last_name : "", 
                                 driverEmail = dp.driver != null ? dp.driver.email : "", 
                                 driverUserName = dp.driver != null ? dp.driver.username : "" 
                             }).ToList ( );

                // Update the row with formatted data
                dr [ "_start_time_CST" ] = string.IsNullOrWhiteSpace(dr["start_time"].ToString()) ? "" : DateTime.Parse(dr["start_time"].ToString()).AddHours(0).ToString("MM/dd/yyyy HH:mm:ss");
                // DateTime.Parse converts timestamps carrying a UTC designator or offset to the
                // machine's local time, and AddHours(0) leaves that unchanged. The _CST columns
                // therefore hold local-time text as MM/dd/yyyy HH:mm:ss, and blank times stay
                // blank.
                dr [ "_end_time_CST" ] = string.IsNullOrWhiteSpace(dr["end_time"].ToString()) ? "" : DateTime.Parse(dr["end_time"].ToString()).AddHours(0).ToString("MM/dd/yyyy HH:mm:ss");
                // Duration text is truncated to whole seconds and formatted as HH:MM:SS. Example:
                // "5415.7" becomes 5415 and then "01:30:15", while a blank duration gives
                // "00:00:00".
                dr [ "How_Long" ] = _dur;
                dr [ "driverNum" ] = _dpDetails [ 0 ].driverNumber;
                dr [ "vehicleNum" ] = _dpDetails [ 0 ].truckNumber;
                dr [ "driverELD_IDNum" ] = _dpDetails [ 0 ].driver_ELD_ID;
                dr [ "vehicleELD_IDNum" ] = _dpDetails [ 0 ].truckELD_ID;
                dr [ "vehicleVINNum" ] = _dpDetails[0].truckVINNumber;
                dr [ "driver_First_Name" ] = _dpDetails[0].driverFirstName;
                dr [ "driver_Last_Name" ] = _dpDetails[0].driverLastName;
                dr [ "driver_Email" ] = _dpDetails[0].driverEmail;
                dr [ "driver_UserName" ] = _dpDetails[0].driverUserName;
            }

            _dt = _dpDt;

            return _dt;
        }
        
        /// <summary>
        /// HOS violations for the given driver ids between two dates converted to yyyyMMdd.
        /// Unreadable dates throw before any request is made. Only the first page of 100 is read,
        /// and parse errors return an empty object.
        /// </summary>
        public static get_HOS_Violations getKT_per_driver_HOSViolations(string driver_ids, string min_start_time, string max_start_time, string API_Key, string MC)
        {
            var min_start_date      = DateTime.Parse(min_start_time).ToString("yyyyMMdd");
            var max_start_date      = DateTime.Parse(max_start_time).ToString("yyyyMMdd");

            var response            = getResponseHttp ( API_Key, "hos_violations?driver_ids=" + driver_ids + "&min_start_time=" + min_start_date + "&max_start_time=" + max_start_date + "&per_page=100&page_no=1", "", "");
            var _hov                = new get_HOS_Violations();
            try
            {
                _hov = JsonConvert.DeserializeObject<get_HOS_Violations>(response.Replace ( "break", "_break" ) );
            }
            catch 
            {
                
            }
            
            return _hov;
        }

        /// <summary>
        /// Same pattern for daily hours of service: first page only, and an empty object on parse
        /// failure.
        /// </summary>
        public static get_hours_of_service getKT_per_driver_HoursOfService(string driver_ids, string start_date, string end_date, string API_Key, string MC)
        {
            var _dt_sdate           = DateTime.Parse ( start_date ).ToString ( "yyyyMMdd" );
            var _dt_edate           = DateTime.Parse ( end_date ).ToString ( "yyyyMMdd" );

            var response            = getResponseHttp(API_Key, "hours_of_service?driver_ids=" + driver_ids + "&start_date=" + _dt_sdate + "&end_date=" + _dt_edate + "&per_page=100&page_no=1", "", "");
            var _hos                = new get_hours_of_service();
            try
            {
                 _hos = JsonConvert.DeserializeObject<get_hours_of_service>(response.Replace ( "break", "_break" ) );
            }
            catch 
            {
                
            }

            return _hos;
        }

        /// <summary>
        /// Current location of the given vehicle ids. A parse error returns an empty object rather
        /// than null.
        /// </summary>
        public static VehicleLocation_Get getKT_per_vehicle_CurrentLocation(string vehicle_ids, string API_Key, string MC)
        {
            var response            = getResponseHttp ( API_Key, "vehicle_locations?vehicle_ids=" + vehicle_ids +"&per_page=100&page_no=1", "", "" );
            try
            {
            return JsonConvert.DeserializeObject<VehicleLocation_Get> ( response );
            }
            catch
            {
                return new VehicleLocation_Get ( );
            }
        }

        /// <summary>
        /// Same for driver locations, where each user carries its current vehicle.
        /// </summary>
        public static DriverLocation_Get getKT_per_driver_CurrentLocation(string driver_ids, string API_Key, string MC)
        {
            var response            = getResponseHttp ( API_Key, "driver_locations?driver_ids=" + driver_ids + "&per_page=100&page_no=1", "", "" );
            try
            {
                return JsonConvert.DeserializeObject <DriverLocation_Get> ( response );
            }
            catch
            {
                return new DriverLocation_Get ( );
            }
        }

        /// <summary>
        /// Logs for the given drivers and date range, with the same event-key rename as getKT_Log
        /// so that Events.eventt is filled.
        /// </summary>
        public static LogBooks_Get getKT_per_driver_Log(string driver_ids, string start_date, string end_date, string API_Key, string MC)
        {
            var _dt_sdate           = DateTime.Parse ( start_date ).ToString ( "yyyyMMdd" );
            var _dt_edate           = DateTime.Parse ( end_date ).ToString ( "yyyyMMdd" );

            var response            = getResponseHttp(API_Key, "logs?driver_ids=" + driver_ids + "&start_date=" + _dt_sdate + "&end_date=" + _dt_edate +"&per_page=100&page_no=1", "", "");
            string _eventJsonKey      = "\"event\":";
            string _eventtJsonKey   = "\"eventt\":";
            
            try
            {
                return JsonConvert.DeserializeObject<LogBooks_Get> ( response.Replace ( _eventJsonKey, _eventtJsonKey ) );
            }
            catch 
            {
                return new LogBooks_Get ( );
            }
            
        }

        /// <summary>
        /// First page of fault codes for the given vehicle ids, with an empty object on failure.
        /// </summary>
        public static get_Fault_Codes getKT_per_vehicle_FaultCodes(string vehicle_ids, string API_Key, string MC)
        {
            var response            = getResponseHttp ( API_Key, "fault_codes?vehicle_ids=" + vehicle_ids + "&per_page=100&page_no=1", "", "" );

            try
            {
                return JsonConvert.DeserializeObject<get_Fault_Codes> ( response.Replace ( "break", "_break" ) );
            }
            catch 
            {
                return new get_Fault_Codes ( );
            }
        }

        /// <summary>
        /// Available times for the given driver ids. The break rename lets Available_Time._break
        /// bind.
        /// </summary>
        public static available_times getKT_per_driver_AvailableTimes (string driver_ids, string API_Key, string MC)
        {
            var response            = getResponseHttp ( API_Key, "available_time?driver_ids=" + driver_ids + "&per_page=100&page_no=1", "", "" );
            try
            {
                return JsonConvert.DeserializeObject<available_times> ( response.Replace ( "break", "_break" ) );
            }
            catch
            {
                return new available_times ( );
            }
        }

        /// <summary>
        /// Builds the full log analysis for one driver and truck over a date range. It resolves the
        /// carrier key and the provider ids, then runs eight fetches that each fail independently.
        /// It then matches fuel expenses and load stops to driving periods to estimate arrival and
        /// departure times, storing both lists and a pipe-separated report of each. An exception
        /// after setup is shown as an alert, and the partly filled result is still returned.
        /// </summary>
        public static get_logDataETC_response get_logDataETC ( string driverNumber, string truckNumber, string startDate, string endDate, double internalPenaltyRate = 10.00, double externalPenaltyRate = 100.00 )
        {
            var _result                 = new get_logDataETC_response ( );

            try
            {
                // Starts the processing indicator with a driver-specific title. A null
                // driverNumber throws here on ToUpper and goes to the catch.
                ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter ( "LOG ANALYSIS: DRIVER " + driverNumber.ToUpper ( ), "Please wait while we analyse the selected logs.", 500 );    

                // Both initial ids are always replaced by getELD_ID's result before any request
                // uses them.
                var _driver_id      = "1989504";
                var _truck_id       = "506870";

                var _start_date     = startDate;
                var _end_date       = endDate;

                var _api            = getAPI_KT ( );

                // The ids come back as "" when there is no local match, or as null when getELD_ID
                // returns early because no number or no key is available. Null concatenates as
                // empty text into the query strings.
                var _eldIDs         = getELD_ID ( driverNumber, truckNumber);
           
               _driver_id   = _eldIDs.driver_id;
               _truck_id    = _eldIDs.truck_id;
   
                // Each result starts as null, except the driving-period table, which starts empty.
                // Each fetch has its own try, so one failure leaves only its own slot unset.
                get_HOS_Violations        _hos_violations     = null;
                get_hours_of_service      _hours_of_service   = null;
                VehicleLocation_Get       _vehicle_location   = null;
                DriverLocation_Get        _driver_location    = null;
                LogBooks_Get              _logs               = null;
                get_Fault_Codes           _fault_codes        = null;
                DataTable                 _driving_periods    = new DataTable ( );
                available_times           _available          = null;
  
                try 
                {
                _hos_violations     = getKT_per_driver_HOSViolations ( _driver_id, _start_date, _end_date, _api, "" );
                }
                catch
                {
                }
                try 
                {
                _hours_of_service   = getKT_per_driver_HoursOfService ( _driver_id, _start_date, _end_date, _api, "" );
                }
                catch 
                {
                }
                try 
                {
                _vehicle_location   = getKT_per_vehicle_CurrentLocation ( _truck_id, _api, "" );
                }
                catch 
                {
                }
                try 
                {
                _driver_location    = getKT_per_driver_CurrentLocation ( _driver_id, _api, "" );
                }
                catch 
                {
                }
                try 
                {
                _logs               = getKT_per_driver_Log ( _driver_id, _start_date, _end_date, _api, "" );
                }
                catch 
                {
                }
                try 
                {
                _fault_codes        = getKT_per_vehicle_FaultCodes ( _truck_id, _api, "" );
                }
                catch 
                {
                }
                try 
                {
                // The "driving" status also pulls personal conveyance and yard moves. This table
                // is the only source for the fuel and stop matching below.
                _driving_periods    = get_Driving_Period ( new get_driving_period_inputs ( ) { _eld_driver_id = _driver_id, _start_date = _start_date, _end_date = _end_date, _api = _api, _status_type = "driving" } );
                }
                catch 
                {
                }
                try 
                {
                _available          = getKT_per_driver_AvailableTimes ( _driver_id, _api, "" );
                }
                catch 
                {
                }
                    
                // Fetch results are stored before the matching starts, so they survive an
                // exception later in the method.
                _result.hours_of_service= _hours_of_service;
                _result.hos_violations  = _hos_violations;
                _result.vehicle_location= _vehicle_location;
                _result.driver_location = _driver_location;
                _result.logs            = _logs;
                _result.fault_codes     = _fault_codes;
                _result.driving_periods = _driving_periods;
                _result.available_time  = _available;
                
                // Local loads and expenses for this driver and the same date range come from the
                // database.
                var _gLoads_List           = DataAccess.getData.getLoads_List ( _start_date, _end_date, driverNumber );
                var _gLoads_Exp            = DataAccess.getData.getExpenses_List ( _start_date, _end_date, driverNumber );
                
                var _stopsLS        = new List<arrivalDepartureTimes> ( );
                var _fuelsLS        = new List<arrivalDepartureTimes> ( );
                
                // Lower bound for arrival and departure searches. It starts early enough that the
                // first stop considers every period, and it moves forward as stops are resolved.
                // thisStopArrivalTime likewise carries over between stops and loads.
                DateTime lastStopDepartureTime      = new DateTime ( 2010, 01, 01 );
                DateTime thisStopArrivalTime        = new DateTime ( 2010, 01, 01 );
                
                var _fuelString     = "***  FUEL INFO ***\n";
                
                foreach ( var expense in _gLoads_Exp )
                {
                    // Only expenses whose type text contains "Fuel", case-sensitively, are
                    // examined. Others and blank types are skipped.
                    if ( string.IsNullOrWhiteSpace ( expense.dSelectExpenseType ) || !expense.dSelectExpenseType.Contains ( "Fuel" ) ) continue;
                    
                    string fuelAddress          = expense.dExpenseLocation.ToUpper ( ).Trim ( );
                    // Parsed even when the expense has no time, so an unreadable date throws to
                    // the outer catch.
                    DateTime fuelDate           = DateTime.Parse ( expense.dExpenseDate );

                    // Expenses without a time produce no fuel entry at all.
                    if ( !string.IsNullOrWhiteSpace ( expense.dExpenseTime ) )
                    {
                        // Combines the expense's date part and time of day into one value.
                        var fuelDateTime        = DateTime.Parse ( DateTime.Parse ( expense.dExpenseDate ).ToString ( "yyyy-MM-dd" ) + " " + DateTime.Parse ( expense.dExpenseTime ).ToString ( "HH:mm:ss" ) );
                        
                        // Arrival candidates are periods whose uppercased destination contains the
                        // fuel location, or is contained in it, and that end inside a window from
                        // 160 minutes before to 100 minutes after the expense, with both bounds
                        // excluded. Example: an expense at 14:00 accepts end times after 11:20 and
                        // before 15:40. A blank end time counts as the current time.
                        var fuelArrivalTimes    = ( from lg in _driving_periods.AsEnumerable ( ) 
                                            select new  
                                            { 
                                                lg, 
                                                logEndTime = string.IsNullOrWhiteSpace ( lg [ "_end_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( lg [ "_end_time_CST" ].ToString ( ) ) 
                                            } 
                                            into a
                                            select new 
                                            { 
                                                a, 
                                                logAddress = a.lg [ "destination" ].ToString ( ).ToUpper ( ) 
                                            } 
                                                into a
                                                where ( a.logAddress.Trim ( ).Contains ( fuelAddress ) || fuelAddress.Contains ( a.logAddress.Trim ( ) ) )
                                                && ( a.a.logEndTime < fuelDateTime.AddMinutes ( 100 ) && a.a.logEndTime > fuelDateTime.AddMinutes ( -160 ) )
                                            select a.a.logEndTime.ToString ( ) ).ToList ( );
                    
                        // Departure candidates use the same window and location test, applied to
                        // each period's origin and start time.
                        var fuelDepartureTimes    = ( from lg in _driving_periods.AsEnumerable ( ) 
                                            select new  
                                            { 
                                                lg, 
                                                logStartTime = string.IsNullOrWhiteSpace ( lg [ "_start_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( lg [ "_start_time_CST" ].ToString ( ) ) 
                                            } 
                                            into a
                                            select new 
                                            { 
                                                a, 
                                                logAddress  = a.lg [ "origin" ].ToString ( ).ToUpper ( ) 
                                            } 
                                                into a
                                                where ( a.logAddress.Trim ( ).Contains ( fuelAddress ) || fuelAddress.Contains ( a.logAddress.Trim ( ) ) )
                                                && ( a.a.logStartTime < fuelDateTime.AddMinutes ( 100 ) && a.a.logStartTime > fuelDateTime.AddMinutes ( -160 ) )
                                            select a.a.logStartTime.ToString ( ) ).ToList ( );
                
                        // The latest candidate wins for both arrival and departure. With no
                        // candidate the field is "", and timeAtStop then reports 0.
                        var fuelArrivalTimeCalculated   = new arrivalDepartureTimes ( )
                        {
                            stopNumber                  = "Fuel Stop",
                            stopAddress                 = fuelAddress,
                            stopDateTimeScheduled       = fuelDateTime.ToString ( ),
                            stopDateTimeArrivalELD      = fuelArrivalTimes.Count > 0 ? fuelArrivalTimes.OrderBy ( t => DateTime.Parse ( t ) ).Last ( ) : "",
                            stopDateTimeDepartELD       = fuelDepartureTimes.Count > 0 ? fuelDepartureTimes.OrderBy ( t => DateTime.Parse ( t ) ).Last ( ) : ""
                        };

                        _fuelsLS.Add ( fuelArrivalTimeCalculated );
                    }
                }

                // Stored even when empty, so callers get a list rather than null once the fuel
                // pass finishes.
                _result.arrival_departure_times_Fuel = _fuelsLS;

                foreach ( var fuelStop in _fuelsLS )
                {
                    // One pipe-separated line per fuel stop: label, location, expense time,
                    // arrival, departure, and minutes at the stop with a thousands separator, e.g.
                    // ending "| 50 minutes".
                    _fuelString += fuelStop.stopNumber + " | " + fuelStop.stopAddress + " | " + fuelStop.stopDateTimeScheduled + " | " + fuelStop.stopDateTimeArrivalELD + " | " + fuelStop.stopDateTimeDepartELD + " | " + fuelStop.timeAtStop.ToString ( "#,##0" ) + " minutes\n";
                }
                
                _fuelString                 += "*** END ***";
                
                // Each load is turned into a one-row table, so its Stop1 to Stop12 columns and
                // their _Date and _Time companions can be read by name.
                foreach ( var loadNo in _gLoads_List )
                {
                    var  loadDS = Helper.CreateDataTable ( new List<Load_Data.Load> ( ) { loadNo } );

                    // Stop numbers run from 1 to 12. Blank addresses are skipped without changing
                    // the search bounds.
                    for ( int i = 1; i <= 12; i++ )
                    {
                      var stopAdrr              = loadDS.Rows [ 0 ] [ string.Format ( "Stop{0}", i ) ].ToString ( );

                        if ( !string.IsNullOrWhiteSpace ( stopAdrr ) )
                        { 
                           // The stop date must parse. A filled stop without a readable date
                           // throws to the outer catch, which ends the analysis for all remaining
                           // loads.
                           var stopDate         = DateTime.Parse ( loadDS.Rows [ 0 ] [ string.Format ( "Stop{0}_Date", i ) ].ToString ( ) ).ToString ( "yyyy-MM-dd" );
                           var stopTime         = loadDS.Rows [ 0 ] [ string.Format ( "Stop{0}_Time", i ) ].ToString ( );

                           // The city is the second comma-separated part, so "100 MAIN ST,
                           // SPRINGFIELD, IL 62701" gives SPRINGFIELD. An address with no comma
                           // throws IndexOutOfRangeException, which the outer catch reports.
                           var loadCity         = stopAdrr.Split ( ',' ) [ 1 ].Trim ( );

                           // For the first stop of each load, the lower bound is re-anchored to
                           // this stop. Later stops keep the bound advanced by the stop before
                           // them.
                           if ( i == 1 )
                           {
                                // Matches periods whose destination splits into exactly three
                                // comma parts and whose middle part contains, or is contained in,
                                // the stop city, or whose first five-digit run equals the stop
                                // address's. The period must also end on the stop date. The
                                // earliest match minus 60 minutes becomes the new bound, so an end
                                // at 08:30 sets it to 07:30.
                                var _stopLoadTimeOrigin
                                    = ( from lg in _driving_periods.AsEnumerable ( ) 
                                    select new  
                                    { 
                                        lg, 
                                        logAddressAsArray   = lg [ "destination" ].ToString ( ).ToUpper ( ).Split ( ',' ) 
                                    } 
                                    into a 
                                    where a.logAddressAsArray.Length == 3 
                                    select new
                                    {
                                        a,
                                        logEndTime          = string.IsNullOrWhiteSpace ( a.lg [ "_end_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( a.lg [ "_end_time_CST" ].ToString ( ) )
                                    } 
                                    into a                                     
                                    where a.a.logAddressAsArray.Length == 3 &&
                                          ( a.a.logAddressAsArray [ 1 ].Trim ( ).Contains ( loadCity )  || 
                                          loadCity.Contains ( a.a.logAddressAsArray [ 1 ].Trim ( ) ) ||
                                          System.Text.RegularExpressions.Regex.Match ( a.a.lg [ "destination" ].ToString ( ).ToUpper ( ), @"\d{5}" ).Value ==  System.Text.RegularExpressions.Regex.Match (  stopAdrr, @"\d{5}" ).Value  ) 
                                          && a.logEndTime.ToString("yyyy-MM-dd") == DateTime.Parse ( stopDate ).ToString ( "yyyy-MM-dd" )
                                    select a.logEndTime.ToString ( ) ).ToList ( );                                 
                                                                    
                                if ( _stopLoadTimeOrigin.Count > 0 )
                                {
                                    lastStopDepartureTime    = _stopLoadTimeOrigin.Min ( t => DateTime.Parse ( t ) ).AddMinutes ( -60 );
                                }
                           }

                           // Primary arrival search: the destination's first five-digit run must
                           // equal the stop address's, and the period must end after the current
                           // lower bound.
                           var stopArrivalTimes                = ( from   lg in _driving_periods.AsEnumerable ( )                             
                           select new                     
                                   {                           
                                       lg, 
                                       logEndTime       = string.IsNullOrWhiteSpace ( lg [ "_end_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( lg [ "_end_time_CST" ].ToString ( ) ) 
                                   }    into a                           
                           where  System.Text.RegularExpressions.Regex.Match ( a.lg [ "destination" ].ToString ( ).ToUpper ( ), @"\d{5}" ).Value ==  System.Text.RegularExpressions.Regex.Match (  stopAdrr, @"\d{5}" ).Value
                            && a.logEndTime > lastStopDepartureTime
                           select a.logEndTime.ToString ( ) ).ToList ( );

                           // Check see if any load addresses matches this one
                           if ( stopArrivalTimes.Count < 1)
                            {
                                // Fallback when nothing matched by five-digit run: compare the
                                // middle part of a three-part destination with the stop city,
                                // still requiring an end after the lower bound.
                                stopArrivalTimes = ( from   lg in _driving_periods.AsEnumerable ( ) 
                                            select new  
                                            { 
                                                lg, 
                                                logAddress  = lg [ "destination" ].ToString ( ).ToUpper ( ).Split ( ',' ) 
                                            }    into a
                                            where a.logAddress.Length == 3
                                            select new 
                                            { 
                                                a, 
                                                logEndTime  = string.IsNullOrWhiteSpace ( a.lg [ "_end_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( a.lg [ "_end_time_CST" ].ToString ( ) )  
                                            }    into a
                                            where ( a.a.logAddress [ 1 ].Trim ( ).Contains ( loadCity )  || loadCity.Contains ( a.a.logAddress [ 1 ].Trim ( ) ) ) 
                                            && a.logEndTime > lastStopDepartureTime
                                            select a.logEndTime.ToString ( ) ).ToList ( );
                            }
                                                                     
                           if ( stopArrivalTimes.Count > 0 )
                           {
                                // The latest arrival becomes thisStopArrivalTime, which departure
                                // candidates must follow. With no candidates, it keeps its value
                                // from the previous stop.
                                thisStopArrivalTime      = stopArrivalTimes.Max ( t => DateTime.Parse ( t ) );
                           }

                           // Departures are periods starting from the stop by five-digit match on
                           // origin, later than both the lower bound and the arrival time. The
                           // stored start text is selected rather than the parsed value.
                           var stopDepartureTimes                = ( from   lg in _driving_periods.AsEnumerable ( ) 
                                                             select new  
                                                             { 
                                                                lg, 
                                                                logStartTime = string.IsNullOrWhiteSpace ( lg [ "_start_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( lg [ "_start_time_CST" ].ToString ( ) ) 
                                                             }    into a
                                                             where   System.Text.RegularExpressions.Regex.Match ( a.lg [ "origin" ].ToString ( ).ToUpper ( ), @"\d{5}" ).Value ==  System.Text.RegularExpressions.Regex.Match (  stopAdrr, @"\d{5}" ).Value
                                                               && a.logStartTime > lastStopDepartureTime
                                                               && a.logStartTime > thisStopArrivalTime
                                                             select a.lg [ "_start_time_CST" ].ToString ( ) ).ToList ( );            
                            // Check to see if there are any further matches.
                            if ( stopDepartureTimes.Count < 1 )
                            {
                                // Fallback city match on the origin, with the same two time
                                // bounds.
                                stopDepartureTimes = ( from lg in _driving_periods.AsEnumerable ( ) 
                                               select new  
                                               { 
                                                   lg, 
                                                   logAddressAsArray    = lg [ "origin" ].ToString ( ).ToUpper ( ).Split ( ',' ) 
                                               }    into a
                                               where a.logAddressAsArray.Length == 3
                                               select new 
                                               { 
                                                   a, 
                                                   logStartTime         = string.IsNullOrWhiteSpace ( a.lg [ "_start_time_CST" ].ToString ( ) ) ? DateTime.Now : DateTime.Parse ( a.lg [ "_start_time_CST" ].ToString ( ) ) }    into a
                                                where (  a.a.logAddressAsArray [ 1 ].Trim ( ).Contains ( loadCity )  || loadCity.Contains ( a.a.logAddressAsArray [ 1 ].Trim ( ) ) ) 
                                                && a.logStartTime > lastStopDepartureTime
                                                && a.logStartTime > thisStopArrivalTime
                                                select a.a.lg [ "_start_time_CST" ].ToString ( )
                                                ).ToList ( );
                            }  
                    
                            // The scheduled time is the reformatted date, a space, and the stored
                            // time text. Arrival and departure take the latest candidate, or null
                            // when none was found.
                            var stopTimeArrivalTimeCalculated   = new arrivalDepartureTimes ( )
                            {
                                loadNumber                      = loadNo.LoadNumber,
                                stopNumber                      = string.Format("Stop {0}", i.ToString ( )),
                                stopAddress                     = stopAdrr,
                                stopDateTimeScheduled           = stopDate + ' ' + stopTime,
                                stopDateTimeArrivalELD          = stopArrivalTimes.OrderBy ( t => DateTime.Parse ( t ) ).LastOrDefault ( ),
                                stopDateTimeDepartELD           = stopDepartureTimes.OrderBy ( t => DateTime.Parse ( t ) ).LastOrDefault ( )
                            };

                            _stopsLS.Add ( stopTimeArrivalTimeCalculated );

                            // Advancing the bound to this stop's departure, or to its arrival when
                            // there is no departure, keeps later stops from matching periods
                            // already attributed to this one. With neither, the bound stays where
                            // it was.
                            if ( !string.IsNullOrWhiteSpace ( stopTimeArrivalTimeCalculated.stopDateTimeDepartELD ) )
                            {
                                lastStopDepartureTime       = DateTime.Parse(stopTimeArrivalTimeCalculated.stopDateTimeDepartELD);
                            }
                            else if ( !string.IsNullOrWhiteSpace ( stopTimeArrivalTimeCalculated.stopDateTimeArrivalELD ) )
                            {
                                lastStopDepartureTime       = DateTime.Parse(stopTimeArrivalTimeCalculated.stopDateTimeArrivalELD);
                            }
                        }
                    }
                }
  
                var _loadString     = "***  LOAD INFO ***\n";
                // Stored only after every load was processed without an exception.
                _result.arrival_departure_times_Stops = _stopsLS;

                foreach ( var loadStop in _stopsLS )
                {
                    // One pipe-separated line per stop, led by the load number, in the same layout
                    // as the fuel report.
                    _loadString     += loadStop.loadNumber + " | " + loadStop.stopNumber + " | " + loadStop.stopAddress + " | " + loadStop.stopDateTimeScheduled + " | " + loadStop.stopDateTimeArrivalELD + " | " + loadStop.stopDateTimeDepartELD + " | " + loadStop.timeAtStop.ToString ( "#,##0" ) + " minutes\n";
                }
                
               _loadString         += "*** END ***";

                // Both reports are assigned only at the end. After an exception they stay null,
                // while the fetch results stored earlier remain in _result.
                _result.stops_times     = _loadString; 
                _result.fuel_times      = _fuelString;
            }
            catch ( Exception ex )
            {
                // Any exception from id resolution, the local reads or the stop matching shows an
                // informational alert with the message and a request to check driver and truck
                // settings.
                showAlert.msg_Info ( ex.Message + "\n\nPlease make sure that your settings for both the Driver and Truck are accurate on ELNEBEX.", "LOG ANALYSIS ERROR" );
            }
            finally
            {
                // Runs on success and on failure, clearing the processing text.
                frmProcessCounter.processingStatement   = "";
            }

            // Returned in every case. Callers tell a partial result apart by its null fields.
            return _result;
        }

        #endregion

        /// <summary>
        /// Provider ids for a driver and a truck, held as text. Both are null when getELD_ID
        /// returns early, and "" when nothing matched.
        /// </summary>
        public class KT_ID
        {
            public string driver_id { get; set; }
            public string truck_id { get; set; }
        }

        /// <summary>
        /// Maps local driver and truck numbers to provider ids. Stored ids are read from
        /// Helper.master_Drivers and Helper.master_Trucks. When a row exists but its stored id is
        /// blank, page 1 of the provider's users or vehicles is scanned and compared with that row.
        /// </summary>
        public static KT_ID getELD_ID ( string driverNumber = "", string truckNumber = "" )
        {
            var _result                 = new KT_ID ( );

            // With neither number given, both ids stay null.
            if ( string.IsNullOrWhiteSpace ( driverNumber ) && string.IsNullOrWhiteSpace ( truckNumber ) ) return _result;

            // Both initial values are overwritten by the if/else blocks below before any use.
            var _driver_id          = "1989504";
            var _truck_id           = "506870";

            var _api                = getAPI_KT ( );

            // A blank key, or the "api" sentinel from getAPI_KT, returns null ids without touching
            // the master tables.
            if ( string.IsNullOrWhiteSpace ( _api ) || _api.ToLower ( ) == "api" ) return _result;
            

            var _drivers_list       = ELNEBEX.Helper.master_Drivers;
            var _trucks_list        = ELNEBEX.Helper.master_Trucks;
            
            // Only the first matching row of each is used below. A number that is not found leaves
            // an empty row array and an id of "".
            var _driverDataRow      = _drivers_list.Select ( "DriverNumber = '" + driverNumber + "'" );
            var _truckDataRow       = _trucks_list.Select ( "TrNumber = '" + truckNumber + "'" );

            if ( _driverDataRow.Count ( ) > 0 )
            {
                // DBNull in ELD_DriverID_Number reads as "", which triggers the provider lookup
                // further down.
                _driver_id          = _driverDataRow [ 0 ] [ "ELD_DriverID_Number" ].ToString ( );
            }
            else
            {
                _driver_id          = "";
            }

            if ( _truckDataRow.Count ( ) > 0 )
            {
                _truck_id           = _truckDataRow [ 0 ] [ "ELD_TruckID_Number" ].ToString ( );                
            }
            else
            {
                _truck_id           = "";
            }


            // Working copies for the fallback comparisons. Stored ids that are non-blank pass
            // through unchanged.
            var _check_truck_id     = _truck_id;
            var _check_driver_id    = _driver_id;
            var _check_t_rows       = _truckDataRow;
            var _check_d_rows       = _driverDataRow;
            // If driver id is blank and we have a driver datarow then we need to compare settings with ELD provider values
            if ( _check_driver_id == "" && _check_d_rows.Count ( ) > 0 )
            {
                // Get eld list of drivers and compare them to the drivers data row
                var _driversFromEld = getKT_Users ( "", Helper.API_Key, Helper.carrier.Item1, "1" );
                // The list is fetched with Helper.API_Key, the field getAPI_KT sets on a database
                // hit, and only the first 100 active drivers are compared.
                if ( _driversFromEld != null && _driversFromEld.users != null )
                {
                    // The loop does not stop at the first match, so when several provider users
                    // match, the last one in the list supplies the id.
                    foreach ( var driver in _driversFromEld.users )
                    {
                        if ( driver.user != null )
                        {
                            int     _drvr_driver_id     = driver.user.id;
                            string  _drvr_frstName      = driver.user.first_name.ToUpper ( ).Trim ( );
                            string  _drvr_lastName      = driver.user.last_name.ToUpper ( ).Trim ( );
                            string  _drvr_email         = driver.user.email != null ? driver.user.email.ToLower ( ).Trim ( ) : "";
                            string  _drvr_driverNumber  = driver.user.driver_company_id != null ? driver.user.driver_company_id.ToUpper ( ).Trim ( ) : "";

                            var     _dataR_drNumber     = _check_d_rows [ 0 ] [ "DriverNumber" ].ToString ( ).ToUpper ( ).Trim ( );
                            var     _dataR_frstName     = _check_d_rows [ 0 ] [ "FirstName" ].ToString ( ).ToUpper ( ).Trim ( );
                            var     _dataR_lastName     = _check_d_rows [ 0 ] [ "LastName" ].ToString ( ).ToUpper ( ).Trim ( );
                            var     _dataR_email        = _check_d_rows [ 0 ] [ "EmailAddress" ].ToString ( ).ToLower ( ).Trim ( );
                            // A user matches when the company driver number equals the local
                            // DriverNumber, or the local FullName contains both the provider's
                            // first and last names, or the local email contains the provider's
                            // email. A blank provider number or email never matches on that test
                            // alone. Names are uppercased and emails lowercased on both sides.
                            // Example: local FullName "FIRST MIDDLE LAST" matches provider names
                            // "First" and "Last".
                            var     _dataR_fullName     = _check_d_rows [ 0 ] [ "FullName" ].ToString ( ).ToUpper ( ).Trim ( );

                        // Check to see if ELD driver number, name or email matches settings
                            if ( ( _dataR_drNumber == _drvr_driverNumber && _drvr_driverNumber != "" ) || ( ( _dataR_fullName.Contains ( _drvr_frstName ) && _dataR_fullName.Contains ( _drvr_lastName ) ) || ( _dataR_email.Contains ( _drvr_email ) && _drvr_email != "" ) ) )
                            {
                                _check_driver_id    = _drvr_driver_id.ToString ( );
                            }
                        }
                    }
                }
            }
             // If truck id is blank and we have a truck datarow then we need to compare settings with ELD provider values
            if ( _check_truck_id == "" && _check_t_rows.Count ( ) > 0 )
            {
                // Get eld list of trucks and compare them to the trucks data row
                var _trucksFromEld = getKT_Vehicle_Lists ( "", Helper.API_Key, Helper.carrier.Item1, "1" );
                // Vehicle list with no status filter: page 1, up to 100 vehicles, fetched with
                // Helper.API_Key.
                if ( _trucksFromEld != null && _trucksFromEld.vehicles != null )
                {
                    foreach ( var truck in _trucksFromEld.vehicles )
                    {
                        if ( truck.vehicle != null )
                        {
                            long    _trk_deviceId       = truck.vehicle.id;
                            // The provider VIN is reduced to letters and digits and uppercased
                            // before comparison.
                            string  _trk_vin            = ELNEBEX.BusinessLogic.formats.format.getAlphaNumericOnly ( truck.vehicle.vin ).ToUpper ( ).Trim ( );
                            string  _trk_truckNum       = truck.vehicle.number != null ? truck.vehicle.number.ToUpper ( ).Trim ( ) : "";

                            // A vehicle matches when its number equals TrNumber, or when the local
                            // TrVIN, only uppercased and trimmed, contains the cleaned provider
                            // VIN. As with drivers, the last matching vehicle wins.
                            var     _dataR_trckNum      = _check_t_rows [ 0 ] [ "TrNumber" ].ToString ( ).ToUpper ( ).Trim ( );
                            var     _dataR_vin          = _check_t_rows [ 0 ] [ "TrVIN" ].ToString ( ).ToUpper ( ).Trim ( );
                    
                            // First check to see if ELD truck number or vin matches settings             
                            if ( ( _dataR_trckNum == _trk_truckNum && _trk_truckNum != "" ) || ( _dataR_vin.Contains ( _trk_vin ) && _trk_vin != "" ) )
                            {
                                // The provider vehicle id, a long, is stored as text.
                                _check_truck_id = _trk_deviceId.ToString ( );
                            }
                        }
                    }
                }
            }

            _result.driver_id           = _check_driver_id;
            _result.truck_id            = _check_truck_id;                     

            return _result;
        }




        #region CLASSES USED TO TRANSLATE CONTENT IN KEEPTRUCKIN FILES FOR LOCAL EVENTS
        /// <summary>
        /// Flattened provider driver record with local-style property names. ELDDriverID holds the
        /// provider's numeric id.
        /// </summary>
        public class DriversFromELD
        {
            public long     ELDDriverID         { get; set; }
            public string   Email               { get; set; }
            public string   FirstName           { get; set; }
            public string   LastName            { get; set; }
            public string   Phone               { get; set; }
            public string   CarrierName         { get; set; }
            public string   Cycle               { get; set; }
            public string   UserName            { get; set; }
            public string   DriverNumber        { get; set; }
            public string   DutyStatus          { get; set; }
            public string   LicenseNumber       { get; set; }
            public string   LicenseState        { get; set; }
            public bool     YardMove            { get; set; }
            public bool     PersonalConveyance  { get; set; }
            public string   MobileLastActive    { get; set; }
            public string   Role                { get; set; }
            public string   Status              { get; set; }
            public string   UpdatedAt           { get; set; }
        }

        /// <summary>
        /// Flattened provider truck record pairing vehicle and device details with the current
        /// driver's provider id, number and names.
        /// </summary>
        public class TrucksFromELD
        {
            public long     ELDTruckID          { get; set; }
            public string   CarrierID           { get; set; }
            public string   TruckNumber         { get; set; }
            public string   VIN                 { get; set; }
            public string   Make                { get; set; }
            public string   Model               { get; set; }
            public string   Year                { get; set; }
            public string   PlateNumber         { get; set; }
            public string   PlateState          { get; set; }
            public string   ELD_Device          { get; set; }
            public string   ELD_DeviceModel     { get; set; }
            public long     ELDDriverID         { get; set; }
            public string   DriverNumber        { get; set; }
            public string   FirstName           { get; set; }
            public string   LastName            { get; set; }
        }
       #endregion
    }

}
