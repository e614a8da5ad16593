/*
 * Calls three web services and maps their JSON onto the nested classes here with Newtonsoft.Json.
 * These are a mileage report from the URL under ALK_Full_Uri, a geocode lookup from googlMaps_Url,
 * and a location lookup from the locations endpoint under ALK_Uri. addressFinderGoog_Simple and
 * ALK_AddressFinder each turn one address into a result, and ALK_Miler turns a list of stops into
 * a mileage report; its second overload first runs each plain address through ALK_AddressFinder to
 * get a "Lon,Lat" pair. Service URLs and the Authorization value come from connection strings in
 * the application config. Errors while sending, reading or parsing are caught inside each method,
 * which then returns its freshly created object with null or zero members.
 */
using Newtonsoft.Json;

using System;
using System.IO;
using System.Net;

using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.address
{
    class addressDistanceTime
    {
        #region Payload ALK_MILES

        public class ALK_Miles_Query   ////// THIS WAS CREATED TO PULL THE SUM OF MILES INFORMATION  Property1
        {
            public ALK_Miles Property1 { get; set; }
        }

        public class ALK_Miles             //THIS WAS CREATED TO PULL THE SUM OF MILES INFORMATION
        {
            public string __type { get; set; }
            public object RouteID { get; set; }
            public Mileagereportline[] MileageReportLines { get; set; }
            public Statereportline[] StateReportLines { get; set; }
        }

        /// <summary>
        /// The mileage figures arrive as strings and must be parsed by the caller; the toll and
        /// EtaEtd fields stay untyped objects.
        /// </summary>
        public class Mileagereportline
        {
            public Stop Stop { get; set; }
            public string LMiles { get; set; }
            public string TMiles { get; set; }
            public string LCostMile { get; set; }
            public string TCostMile { get; set; }
            public string LHours { get; set; }
            public string THours { get; set; }
            public object LTolls { get; set; }
            public object TTolls { get; set; }
            public string LEstghg { get; set; }
            public string TEstghg { get; set; }
            public object EtaEtd { get; set; }
        }

        public class Stop
        {
            public Address Address { get; set; }
            public Coords Coords { get; set; }
            public int Region { get; set; }
            public string Label { get; set; }
            public string PlaceName { get; set; }
            public string TimeZone { get; set; }
            public object[] Errors { get; set; }
            public object SpeedLimitInfo { get; set; }
            public string ConfidenceLevel { get; set; }
            public float DistanceFromRoad { get; set; }
            public object CrossStreet { get; set; }
        }

        public class Address
        {
            public string StreetAddress { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string Zip { get; set; }
            public string County { get; set; }
            public string Country { get; set; }
            public object SPLC { get; set; }
            public int CountryPostalFilter { get; set; }
            public int AbbreviationFormat { get; set; }
            public string StateName { get; set; }
            public string StateAbbreviation { get; set; }
            public string CountryAbbreviation { get; set; }
        }

        /// <summary>
        /// Kept as text; the address overload of ALK_Miler joins them as Lon then Lat without
        /// converting.
        /// </summary>
        public class Coords
        {
            public string Lat { get; set; }
            public string Lon { get; set; }
        }

        public class Statereportline
        {
            public string StCntry { get; set; }
            public string Total { get; set; }
            public string Toll { get; set; }
            public string Free { get; set; }
            public string Ferry { get; set; }
            public string Loaded { get; set; }
            public string Empty { get; set; }
            public object Tolls { get; set; }
            public string Energy { get; set; }
        }

        #endregion Payload ALK_MILES

        #region Payload GOOGLE_Addr
        /// <summary>
        /// Root of the geocode response; when the request or parse fails, the caller gets an
        /// instance with null results and status.
        /// </summary>
        public class Google_Addr
        {
            public Result[] results { get; set; }
            public string status { get; set; }
        }

        public class Result
        {
            public Address_Components[] address_components { get; set; }
            public string formatted_address { get; set; }
            public Geometry geometry { get; set; }
            public string place_id { get; set; }
            public string[] postcode_localities { get; set; }
            public string[] types { get; set; }
        }

        public class Geometry
        {
            public Bounds bounds { get; set; }
            public Location location { get; set; }
            public string location_type { get; set; }
            public Viewport viewport { get; set; }
        }

        public class Bounds
        {
            public Northeast northeast { get; set; }
            public Southwest southwest { get; set; }
        }

        public class Northeast
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public class Southwest
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public class Location
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        /// <summary>
        /// Viewport uses its own Northeast1 and Southwest1 types, which have the same lat and lng
        /// shape as those in Bounds.
        /// </summary>
        public class Viewport
        {
            public Northeast1 northeast { get; set; }
            public Southwest1 southwest { get; set; }
        }

        public class Northeast1
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public class Southwest1
        {
            public float lat { get; set; }
            public float lng { get; set; }
        }

        public class Address_Components
        {
            public string long_name { get; set; }
            public string short_name { get; set; }
            public string[] types { get; set; }
        }
        #endregion Payload GOOGLE_Addr

        #region Payload ALK_Addr
        /// <summary>
        /// Same wrapping as for mileage; ALK_AddressFinder reads the array and keeps its first
        /// ALK_Addr.
        /// </summary>
        public class Rootobject
        {
            public ALK_Addr[] Property1 { get; set; }
        }

        public class ALK_Addr
        {
            public Address Address { get; set; }
            public Coords Coords { get; set; }
            public int Region { get; set; }
            public string Label { get; set; }
            public string PlaceName { get; set; }
            public string TimeZone { get; set; }
            public object[] Errors { get; set; }
            public object SpeedLimitInfo { get; set; }
            public string ConfidenceLevel { get; set; }
            public object DistanceFromRoad { get; set; }
            public object CrossStreet { get; set; }
        }
        #endregion Payload ALK_Addr

        #region address_functions

        //ADDRESS FINDER GOOGLE
        public static addressDistanceTime.Google_Addr addressFinderGoog_Simple(string Addr_Input)
        {
            // A failed request or parse leaves this empty instance as the result.
            addressDistanceTime.Google_Addr Addr_Check = new addressDistanceTime.Google_Addr();

            // The address is URL encoded before it is appended, so spaces and symbols stay in the address value.
            string urlAddress = System.Configuration.ConfigurationManager.ConnectionStrings["googlMaps_Url"].ConnectionString + WebUtility.UrlEncode(Addr_Input) + "&sensor=false&key=" + System.Configuration.ConfigurationManager.ConnectionStrings["googlMaps_API"].ConnectionString;

            try
            {

                // An error status from the service surfaces as a WebException from GetResponse and
                // ends in the catch below.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAddress);

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    Addr_Check = JsonConvert.DeserializeObject<addressDistanceTime.Google_Addr>(reader.ReadToEnd());
                }

            }
            catch (Exception)
            {
            }

            return Addr_Check;

        }

        //ADDRESS FINDER PCMILER ALK
        public static addressDistanceTime.ALK_Addr ALK_AddressFinder(string address_)
        {
            // Returned unchanged when the lookup fails or finds no location.
            addressDistanceTime.ALK_Addr alkAddr = new addressDistanceTime.ALK_Addr();

            // Takes the last run of five digits as the postal code, so a five-digit house number
            // before it is skipped.
            string postal_code_to_Search = System.Text.RegularExpressions.Regex.Match(address_, @"\s*[0-9]{5}", RegexOptions.RightToLeft).ToString(); //Check if it has a postal code in it...

            // The match keeps any whitespace before the digits, e.g. "Dallas TX 75201" gives "
            // 75201" and the query "postcode= 75201"; five digits inside a longer number also
            // match, e.g. "123456" yields "23456".
            string query_to_search = "postcode=" + postal_code_to_Search;

            if (string.IsNullOrWhiteSpace(postal_code_to_Search)) //none found, do city state search
            {
                string address_trimmed = address_.Trim();
                query_to_search = "";

                // Without a comma, a last word of two letters is taken as the state and a comma is
                // put before it, e.g. "Dallas TX" becomes "Dallas, TX". Only the last word is
                // changed.
                if (!address_.Contains(","))
                {
                    string[] address_parts = address_.Trim().Split(' ');
                    string last_part = address_parts[address_parts.Length - 1];

                    // The length check keeps a one-word input unchanged. This branch only
                    // reformats address_trimmed and leaves query_to_search empty, so input without
                    // a comma always goes to the fallback below.
                    if (address_parts.Length > 1 && last_part.Length == 2)
                    {
                        address_trimmed = address_trimmed.Substring(0, address_trimmed.Length - last_part.Length) + ", " + last_part;
                    }
                }
                else
                {
                    // The state is the first standalone two-capital-letter word, and the city is
                    // the last comma-separated piece before it. For example, "100 Main St, Dallas,
                    // TX" gives state "TX", the text before it "100 Main St, Dallas," and city
                    // "Dallas", so the query is "city=Dallas&state=TX".
                    string state_to_Search = System.Text.RegularExpressions.Regex.Match(address_trimmed, @"\b[A-Z]{2}\b").Value;
                    string city_to_Search = state_to_Search != "" ? address_trimmed.Substring(0, System.Text.RegularExpressions.Regex.Match(address_trimmed, @"\b[A-Z]{2}\b").Index).Trim() : "";

                    string[] city_to_Search_S = city_to_Search.Trim().Trim(',').Split(',');
                    string city_to_Search_ = city_to_Search_S[city_to_Search_S.Length - 1].Trim();

                    // With no capitalized state, both parts are empty and the query is
                    // "city=&state=". That string is not empty, so the fallback below is skipped.
                    query_to_search = "city=" + city_to_Search_ + "&state=" + state_to_Search;
                }

                if (query_to_search == "")
                {//Try another method
                    // The city is the first run of four or more letters, spaces or . - ' `
                    // characters, and the state is the two letters after a comma, with the comma
                    // removed but the space kept: "Dallas, TX" gives "city=Dallas&state= TX".
                    query_to_search = "city=" + System.Text.RegularExpressions.Regex.Match(address_trimmed, @"\s*[a-zA-Z\s*\.\-\'\`]{4,}").ToString() + "&state=" + System.Text.RegularExpressions.Regex.Match(address_trimmed, @",\s*[a-zA-Z]{2}").ToString().Replace(",", "");
                }

            }

            String responseRead = "";

            string endPt = "locations";
            string algQuery = "?" + query_to_search + "&postcodeFilter=us&region=NA&dataset=Current";

            // The request is built outside the try, so a missing config key or a string the Uri
            // constructor rejects throws to the caller instead of returning the empty object.
            HttpWebRequest endPoint = WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.ConnectionStrings["ALK_Uri"].ConnectionString + endPt + algQuery)) as HttpWebRequest;
            endPoint.Headers["Authorization"] = System.Configuration.ConfigurationManager.ConnectionStrings["ALK"].ConnectionString; //AUTH
            endPoint.ContentType = "application/json";

            try
            {
                using (HttpWebResponse endPoint_response = (HttpWebResponse)endPoint.GetResponse())
                using (StreamReader reader = new StreamReader(endPoint_response.GetResponseStream()))
                {
                    responseRead = reader.ReadToEnd();
                }

                // The first match of the array is kept; with no match the empty object stays.
                addressDistanceTime.ALK_Addr[] alkAddrs = JsonConvert.DeserializeObject<addressDistanceTime.ALK_Addr[]>(responseRead);
                if (alkAddrs != null && alkAddrs.Length > 0)
                {
                    alkAddr = alkAddrs[0];
                }
            }
            catch (Exception)
            {
            }

            return alkAddr;
        }

        //ALK MILES
        public static addressDistanceTime.ALK_Miles ALK_Miler(List<string> loadStops_LatLong)
        {
            // Returned unchanged when the request or parse fails.
            addressDistanceTime.ALK_Miles alkMiles = new addressDistanceTime.ALK_Miles();
            // Each stop is one "x,y" string. Commas become %2C and stops are joined with %3B, the
            // encoded forms of , and ;, e.g. ["-96.8,32.7","-97.3,32.7"] gives
            // "-96.8%2C32.7%3B-97.3%2C32.7".
            string stops = string.Join("%3B", loadStops_LatLong.ToArray()).Replace(",", "%2C");

            // The configured URL must contain the token XkumiwaLaphaX, which is replaced by the
            // stops. Then every + in the whole URL, stops included, becomes &, so query separators
            // can be stored as + in the config.
            HttpWebRequest endPoint = WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.ConnectionStrings["ALK_Full_Uri"].ConnectionString.Replace("XkumiwaLaphaX", stops).Replace("+", "&"))) as HttpWebRequest;
            endPoint.Headers["Authorization"] = System.Configuration.ConfigurationManager.ConnectionStrings["ALK"].ConnectionString; //AUTH
            endPoint.ContentType = "application/json";

            try
            {
                using (HttpWebResponse endPoint_response = (HttpWebResponse)endPoint.GetResponse())
                using (StreamReader reader = new StreamReader(endPoint_response.GetResponseStream()))
                {
                    // The body is stripped of leading [ and trailing ] characters so a one-element
                    // array parses as a single ALK_Miles.
                    alkMiles = JsonConvert.DeserializeObject<addressDistanceTime.ALK_Miles>(reader.ReadToEnd().Trim('[').Trim(']'));
                }
            }
            catch (Exception)
            {
            }

            return alkMiles;
        }

        //ALK MILES OVERLOAD
        public static addressDistanceTime.ALK_Miles ALK_Miler(List<string> loadStops_Addresses, string convertToLatLon)
        {
            List<string> loadStops_LatLong = new List<string>();
            addressDistanceTime.ALK_Miles alkMiles = new addressDistanceTime.ALK_Miles();

            foreach (var address in loadStops_Addresses)
            {
                string latLon = "";
                // Input already holding a decimal pair like "-96.79,32.78" is passed through as
                // written. The pattern is not anchored, so any text containing such a pair counts,
                // and both parts need a decimal point, so "-96,32" is geocoded instead.
                if (System.Text.RegularExpressions.Regex.IsMatch(address, @"(\-)?[0-9]{1,}\.[0-9]{1,}\,(\-)?[0-9]{1,}\.[0-9]{1,}"))
                {
                    latLon = address;
                }
                else
                {
                    // ALK_AddressFinder can still throw while building its request, and that error
                    // is not caught here; the try below only guards reading Coords.
                    addressDistanceTime.ALK_Addr addr_converted = ALK_AddressFinder(address);

                    try
                    {
                        if (addr_converted.Coords != null)
                        {
                            // Longitude comes first, e.g. Lat "32.78" and Lon "-96.79" give
                            // "-96.79,32.78".
                            latLon = addr_converted.Coords.Lon + "," + addr_converted.Coords.Lat;
                        }
                    }
                    catch
                    {
                        latLon = "";
                    }
                }
                // An address that did not resolve adds an empty entry. This keeps the stop count
                // and order but leaves an empty slot between separators, e.g. "a%3B%3Bb".
                loadStops_LatLong.Add(latLon);


            }

            string stops = string.Join("%3B", loadStops_LatLong.ToArray()).Replace(",", "%2C");

            // Same URL building and request as the first overload.
            HttpWebRequest endPoint = WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.ConnectionStrings["ALK_Full_Uri"].ConnectionString.Replace("XkumiwaLaphaX", stops).Replace("+", "&"))) as HttpWebRequest;
            endPoint.Headers["Authorization"] = System.Configuration.ConfigurationManager.ConnectionStrings["ALK"].ConnectionString; //AUTH
            endPoint.ContentType = "application/json";

            try
            {
                using (HttpWebResponse endPoint_response = (HttpWebResponse)endPoint.GetResponse())
                using (StreamReader reader = new StreamReader(endPoint_response.GetResponseStream()))
                {
                    alkMiles = JsonConvert.DeserializeObject<addressDistanceTime.ALK_Miles>(reader.ReadToEnd().Trim('[').Trim(']'));
                }
            }
            catch (Exception e)
            {
                // The error message goes to the console, and the empty alkMiles is returned.
                Console.WriteLine(e.Message);
            }

            return alkMiles;
        }
        #endregion address_functions
    }
}
