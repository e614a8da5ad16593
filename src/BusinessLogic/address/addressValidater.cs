/*
 * Turns free-text stop addresses into geocoded locations, and lists of stops into per-state
 * mileage and driving-time tables. Two HTTP geocoders are used. One returns XML formatted
 * addresses and is reached through the static simple lookup and the two-argument constructor. The
 * other returns JSON locations and is reached through ALK_AddressFinder, which caches successful
 * answers in a shared static dictionary. The single-string constructor geocodes one stop; the list
 * constructor runs it for every stop, routes through the resulting coordinates and fills both
 * tables. Every request uses the shared timeout, and most network and parse failures are swallowed
 * into empty or fallback values.
 */
namespace ELNEBEX.BusinessLogic.address {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.Odbc;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.IO;
    using System.Xml;
    using Newtonsoft.Json;
    using ELNEBEX.BusinessLogic.Diagnostics;
    using ELNEBEX.DataAccess;
    using Newtonsoft.Json.Linq;
    using Dapper;
    /// <summary>
    /// Which properties are filled depends on the constructor. The two-argument one sets only
    /// address_Valid. The single-string one sets address_Valid and thisLoc. The list one sets
    /// thisLocExtended and both tables. Whatever a constructor does not set stays null.
    /// </summary>
    public class addressValidater {
        /// <summary>
        /// Size cap for ALK_AddressFinder's cache; when the count reaches it, the whole cache is
        /// emptied at once rather than single entries being evicted.
        /// </summary>
        private const int MaximumCachedAddresses = 5000;

        /// <summary>
        /// Per-state miles followed by a driving-times section, built only by the list constructor.
        /// </summary>
        public DataTable stopsMiles => this._stopsMiles;

        /// <summary>
        /// Arrival time per stop: the first row holds the start time, and further rows are added
        /// only for loaded runs.
        /// </summary>
        public DataTable stopsMilesExtended => this._stopsMilesExtended;

        public string address_Valid => this._address_Valid;

        /// <summary>
        /// The lat_long list inside holds longitude first, then latitude.
        /// </summary>
        public location_ thisLoc => this._thisLoc;

        /// <summary>
        /// Stops that produced coordinates, in the caller's order with failed stops removed.
        /// </summary>
        public List<addressValidater> thisLocExtended => this._thisLocExtended;

        /// <summary>
        /// Applied as HttpWebRequest.Timeout to each outgoing request; it is static and writable,
        /// so a change affects every later request in the process.
        /// </summary>
        public static int my_Http_Timeout_In_MilliSeconds = 2000;

        /// <summary>
        /// Appends the URL-encoded address to the configured base URL, adds the configured key and
        /// reads the XML reply. Each non-blank formatted_address element overwrites the one before,
        /// so the last one in the document wins, and InnerXml keeps any XML escapes in the text.
        /// Returns "" when none is found, and the fixed "Could not validate the address" text on
        /// any exception, which callers test for.
        /// </summary>
        public static string addressFinderGoog_Simple(string Addr_Input) {
            try {
                string message = "";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ConfigurationManager.ConnectionStrings["googlMaps_Url"].ConnectionString + WebUtility.UrlEncode(Addr_Input) + "&sensor=false&key=" + ConfigurationManager.ConnectionStrings["googlMaps_API"].ConnectionString);
                httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(httpWebResponse.GetResponseStream());
                foreach (XmlNode addressNode in xmlDocument.GetElementsByTagName("formatted_address")) {
                    if (!string.IsNullOrWhiteSpace(addressNode.InnerXml)) {
                        message = addressNode.InnerXml;
                    }
                }
                return message;
            } catch (Exception ex) {
                return "Could not validate the address";
            }
        }

        /// <summary>
        /// Re-attaches a PO box line that geocoding leaves out of the formatted address. When the
        /// geocoded text is "" it looks the address up itself, so a lookup that returned "" is
        /// repeated once here. Results whose comma split gives other than three or four parts come
        /// back unchanged.
        /// </summary>
        public string addressFinderGoog_Simple_PO_Box(string entered_Address, string googl_Validated_Address = "") {
            try {
                if (googl_Validated_Address == "") {
                    googl_Validated_Address = addressFinderGoog_Simple(entered_Address);
                }
                string result = googl_Validated_Address;
                // Four parts: entered "PO BOX 12 SPRINGFIELD IL 62701" and geocoded "123 Main St,
                // Springfield, IL 62701, USA". The first six stripped characters "POBOX1" hold
                // BOX, and the city part " SPRINGFIELD" starts at index 9, so the box line is "PO
                // BOX 12". Dropping the street part then gives "PO BOX 12, Springfield, IL 62701,
                // USA". Input shorter than six characters after stripping makes Substring throw,
                // and the outer catch returns the geocoded text.
                if (googl_Validated_Address.Split(',').Length == 4) {
                    if (entered_Address.ToUpper().Replace(".", "").Replace(",", "").Replace(" ", "").Substring(0, 6).Contains("BOX")) {
                        string geocodedCity = googl_Validated_Address.Split(',')[1].ToUpper();
                        string poBoxLine = "";
                        // IndexOf returns -1 when the city is not in the entered text, which makes
                        // Substring throw. The empty catch leaves the line blank, so the next step
                        // falls back to the first comma part.
                        try {
                            poBoxLine = entered_Address.ToUpper().Substring(0, entered_Address.ToUpper().IndexOf(geocodedCity)).ToUpper();
                        } catch {
                        }
                        if (poBoxLine == "") {
                            poBoxLine = entered_Address.Split(',')[0].Trim();
                        }
                        result = (poBoxLine.Trim().Trim(',').Replace(",", "") + ", " + googl_Validated_Address.Replace(googl_Validated_Address.Split(',')[0], "").TrimStart(',').Trim()).Replace(",,", ",").Trim();
                    } else {
                        // Without a box, the geocoded address is only upper-cased.
                        result = googl_Validated_Address.ToUpper() ?? "";
                    }
                } else if (googl_Validated_Address.Split(',').Length == 3) {
                    // Unlike the four-part branch, this looks for " BOX", with a leading space,
                    // anywhere in the upper-cased input.
                    if (entered_Address.ToUpper().Contains(" BOX")) {
                        string geocodedCity = googl_Validated_Address.Split(',')[0].ToUpper();
                        string poBoxLine = "";
                        try {
                            poBoxLine = entered_Address.ToUpper().Substring(0, entered_Address.ToUpper().IndexOf(geocodedCity)).ToUpper();
                        } catch {
                        }
                        if (poBoxLine == "") {
                            poBoxLine = entered_Address.Split(',')[0].Trim();
                        }
                        result = (poBoxLine.Trim() + ", " + googl_Validated_Address).Replace(",,", ",");
                    } else {
                        // Without a box, the "*," marker fills the street slot and gives four
                        // comma parts, e.g. "*,SPRINGFIELD, IL 62701, USA", which is the count the
                        // constructor's retries check for.
                        result = "*," + googl_Validated_Address.ToUpper();
                    }
                }
                return result;
            } catch {
                return googl_Validated_Address;
            }
        }

        /// <summary>
        /// Normalizes before geocoding: upper case, a space after each comma, "#" turned into " STE
        /// ", and one pass that collapses double spaces. For example "12 Main St #4,Dallas" becomes
        /// "12 MAIN ST STE 4, DALLAS".
        /// </summary>
        public addressValidater(string addressToValidate, int googleVal) {
            string validAddress = "";
            string addressToValidate2 = addressToValidate.ToUpper().Replace(",", ", ").Replace("#", " STE ").Trim();
            addressToValidate2 = addressToValidate2.Replace("  ", " ");
            string foundAddress = addressFinderGoog_Simple_PO_Box(addressToValidate2, addressFinderGoog_Simple(addressToValidate2));
            // Up to three attempts until the result has four comma parts (street or marker, city,
            // state-zip, country). Both 150 ms sleeps run whatever the outcome, so this
            // constructor blocks for at least 300 ms plus the HTTP calls.
            Thread.Sleep(150);
            if (foundAddress.Split(',').Length != 4) {
                foundAddress = addressFinderGoog_Simple_PO_Box(addressToValidate2, addressFinderGoog_Simple(addressToValidate2));
            }
            Thread.Sleep(150);
            if (foundAddress.Split(',').Length != 4) {
                foundAddress = addressFinderGoog_Simple_PO_Box(addressToValidate2, addressFinderGoog_Simple(addressToValidate2));
            }
            // A failed lookup carries the fixed error text, caught by its "Could not " prefix, and
            // the normalized input is kept instead; an empty result is stored as "".
            validAddress = (foundAddress.Contains("Could not ") ? addressToValidate2.ToUpper() : foundAddress.ToUpper());
            this._address_Valid = validAddress;
        }

        /// <summary>
        /// Geocodes one stop into thisLoc and a display line. A leading phrase ending in the
        /// lowercase word " of " is stripped first, so "2 miles north of Dallas TX" is looked up as
        /// "Dallas TX".
        /// </summary>
        public addressValidater(string address_) {
            this._address_Valid = "";
            this._thisLoc = new location_();
            List<double> coordinates = new List<double>();
            string address_Valid = address_;
            if (System.Text.RegularExpressions.Regex.IsMatch(address_, "[0-9A-Za-z\\.\\s]{1,}( of )+")) {
                address_Valid = System.Text.RegularExpressions.Regex.Replace(address_, "[0-9A-Za-z\\.\\s]{1,}( of )+", "").Trim();
            }
            // When nothing matches, Address is null and nothing below runs. address_Valid then
            // stays "" and lat_long stays null, and that null is how the list constructor drops
            // the stop.
            ALK_Addr aLK_Addr = ALK_AddressFinder(address_Valid);
            try {
                if (aLK_Addr.Address != null) {
                    this._thisLoc.city_ = aLK_Addr.Address.City;
                    this._thisLoc.state_ = aLK_Addr.Address.StateAbbreviation;
                    this._thisLoc.zip_ = aLK_Addr.Address.Zip;
                    this._thisLoc.country_ = aLK_Addr.Address.CountryAbbreviation;
                    // Longitude goes in before latitude, the lon,lat order used for route
                    // coordinates elsewhere in this class.
                    coordinates.Add(double.Parse(aLK_Addr.Coords.Lon));
                    coordinates.Add(double.Parse(aLK_Addr.Coords.Lat));
                    this._thisLoc.lat_long = coordinates;
                    // Display format is "*, CITY, ST ZIP, COUNTRY", with "US" shown as "USA", e.g.
                    // "*, DALLAS, TX 75201, USA"; the "*" takes the street slot.
                    this._address_Valid = ("*, " + this._thisLoc.city_ + ", " + this._thisLoc.state_ + " " + this._thisLoc.zip_ + ", " + ((this._thisLoc.country_ == "US") ? "USA" : this._thisLoc.country_)).ToUpper();
                    this._thisLoc._timeZone = aLK_Addr.TimeZone;
                }
            } catch (Exception e) {
                string errorText = "";
                try {
                    errorText = aLK_Addr.Errors[0].ToString();
                } catch {
                }
                this._address_Valid = "Please enter a valid Zip Code/Address\n\n" + errorText + "\nError input: " + address_;
            }
        }

        private string _address_Valid;

        private location_ _thisLoc;

        private List<addressValidater> _thisLocExtended;

        /// <summary>
        /// Shared by all instances and threads; keys are compared ignoring case, and
        /// ALK_AddressFinder upper-cases them as well.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ALK_Addr> AddressLookupCache = new ConcurrentDictionary<string, ALK_Addr>(StringComparer.OrdinalIgnoreCase);

        private DataTable _stopsMiles;

        private DataTable _stopsMilesExtended;

        /// <summary>
        /// Keeps only ASCII letters, digits, space, underscore, hyphen and slash, so no quote
        /// character from the route response reaches the SQL text built below; null becomes "".
        /// </summary>
        private static string sqlValue(string value) {
            return Regex.Replace(value ?? "", "[^0-9A-Za-z _\\-/]", "");
        }

        /// <summary>
        /// Validates every raw stop, routes through the stops that geocoded, and builds the mileage
        /// and stop-time tables. startDateTime must parse with DateTime.Parse and at least one stop
        /// must geocode, or an exception escapes. loadedOrEmpty labels diagnostics and, when it
        /// equals "loaded" in any case, turns on per-stop arrival rows.
        /// </summary>
        public addressValidater(List<string> ifta_Stops_Raw, string startDateTime, string loadedOrEmpty) {
            List<string> stopCoordinates = new List<string>();
            List<string> stopAddresses = new List<string>();
            try {
                _thisLocExtended = new List<addressValidater>();
                // Results are written by index, so the array keeps the caller's order although
                // lookups finish out of order; a stop whose constructor throws stays null.
                var validatedStops = new addressValidater[ifta_Stops_Raw.Count];
                using (PipelineDiagnostics.Measure("Mileage.AddressValidationBatch", loadedOrEmpty + ":" + ifta_Stops_Raw.Count))
                {
                    // At most three lookups run at once; Math.Max keeps the degree at 1 for an
                    // empty list, since ParallelOptions rejects zero.
                    Parallel.For(
                        0,
                        ifta_Stops_Raw.Count,
                        new ParallelOptions { MaxDegreeOfParallelism = Math.Min(3, Math.Max(1, ifta_Stops_Raw.Count)) },
                        index =>
                        {
                            try
                            {
                                validatedStops[index] = new addressValidater(ifta_Stops_Raw[index]);
                            }
                            catch (Exception ex)
                            {
                                PipelineDiagnostics.Error("Mileage.AddressValidation", ex, ifta_Stops_Raw[index]);
                            }
                        });
                }

                // Stops without coordinates are dropped here, so stopCoordinates, stopAddresses and _thisLocExtended
                // stay aligned with each other but not with the caller's raw list.
                foreach (var validatedStop in validatedStops)
                {
                    try
                    {
                        // Coordinates are formatted "lon,lat" from lat_long[0] and [1], e.g.
                        // "-96.8,32.78".
                        string latLong = validatedStop != null && validatedStop.thisLoc != null && validatedStop.thisLoc.lat_long != null
                            ? string.Format("{0},{1}", validatedStop.thisLoc.lat_long[0], validatedStop.thisLoc.lat_long[1])
                            : "";

                        if (latLong != "")
                        {
                            stopAddresses.Add(validatedStop.address_Valid);
                            stopCoordinates.Add(latLong);
                            _thisLocExtended.Add(validatedStop);
                        }
                    }
                    catch
                    {
                    }
                }
            } catch {
            }
            string st_Address = "";
            string mileage_Response = "";
            DataTable stateMiles = new DataTable();
            // Six string columns, so the two-value state lines and the six-value driving-time
            // lines fit in the same table.
            stateMiles.Columns.AddRange(new DataColumn[6] {
                new DataColumn("State", typeof(string)),
                new DataColumn("Miles", typeof(string)),
                new DataColumn("Other1", typeof(string)),
                new DataColumn("Other2", typeof(string)),
                new DataColumn("Other3", typeof(string)),
                new DataColumn("Other4", typeof(string))
            });
            DataTable stopTimes = new DataTable();
            stopTimes.Columns.AddRange(new DataColumn[4] {
                new DataColumn("Stop", typeof(int)),
                new DataColumn("Stop Address", typeof(string)),
                new DataColumn("Stop Date", typeof(DateTime)),
                new DataColumn("Stop Time", typeof(DateTime))
            });
            DateTime startTime = DateTime.Parse(startDateTime);
            List<string> stateTollFreeMiles = new List<string>();
            // stopAddresses holds only stops that produced coordinates, so if none did, indexing [0]
            // throws before any request is made.
            stopTimes.Rows.Add(1, stopAddresses[0], startTime, startTime);
            // Stops are joined with %3B and each comma becomes %2C, so "-96.8,32.78" and
            // "-97.3,32.75" give "-96.8%2C32.78%3B-97.3%2C32.75". The result replaces the token in
            // the configured route URI, and every "+" in that URI becomes "&".
            string routing_Stop_Coords = string.Join("%3B", stopCoordinates.ToArray()).Replace(",", "%2C");
            string routeUri = ConfigurationManager.ConnectionStrings["ALK_Full_Uri"].ConnectionString.Replace("XkumiwaLaphaX", routing_Stop_Coords).Replace("+", "&");
            HttpWebRequest httpWebRequest = WebRequest.Create(new Uri(routeUri)) as HttpWebRequest;
            // The authorization header value is read from the connection-strings section, like the
            // URLs.
            httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
            // A failed request leaves mileage_Response as "". Every regex below then finds nothing
            // and deserialization yields null, so stateMiles stays empty and stopTimes keeps only
            // its first row.
            try
            {
                using (PipelineDiagnostics.Measure("Mileage.RouteRequest", loadedOrEmpty + ":" + ifta_Stops_Raw.Count))
                    using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            mileage_Response = streamReader.ReadToEnd();
                        }
                    }
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Mileage.RouteRequest", ex, loadedOrEmpty);
            }
            // Time zones and zips are pulled from the raw JSON text by regex and paired by
            // position, so the k-th time zone goes with the k-th zip found.
            MatchCollection matchCollection = Regex.Matches(mileage_Response, "(\\\"(TimeZone)\\\"\\:)\\\"[A-Z]{3,}\\\"");
            MatchCollection matchCollection2 = Regex.Matches(mileage_Response, "(\\\"(Zip)\\\"\\:)\\\"[0-9]{5,}\\\"");
            // Trimming the outer brackets lets a one-element JSON array be read as a single
            // object.
            ALK_Miles mileageInfo = JsonConvert.DeserializeObject<ALK_Miles>(mileage_Response.Trim('[').Trim(']'));
            if (mileageInfo != null && mileageInfo.MileageReportLines != null && mileageInfo.StateReportLines != null)
            {
                List<string> zipCodesAndTimeZones = new List<string>();
                for (int k = 0; k < matchCollection.Count; k++)
                {
                    var _zip =
                        sqlValue(matchCollection2[k].Value.Replace("\"", "").Replace("Zip:", ""));


                    var _time_zone =
                        sqlValue(matchCollection[k].Value.Replace("\"", "").Replace("TimeZone:", ""));

                    // Each statement pairs a zip with a time zone under the key "zip_zone"; INSERT
                    // IGNORE lets the database skip rows it would reject, such as duplicate keys.
                    zipCodesAndTimeZones.Add("INSERT IGNORE INTO tblTimeZones (TimeZoneID,Address,TimeZone,TimeZoneKey) VALUES(NULL,'" + _zip + "','" + _time_zone + "','" + _zip + "_" + _time_zone + "')");

                }

                int m;
                // The report lines add a second set of zip and time-zone rows, one per stop, so
                // the same pair can appear twice in one batch.
                for (m = 0; m < mileageInfo.MileageReportLines.Length; m++)
                {
                    string _zip =
                        sqlValue(mileageInfo.MileageReportLines[m].Stop.Address.Zip);

                    string _time_zone =
                        sqlValue(mileageInfo.MileageReportLines[m].Stop.TimeZone);


                    zipCodesAndTimeZones.Add("INSERT IGNORE INTO tblTimeZones (TimeZoneID,Address,TimeZone,TimeZoneKey) VALUES(NULL,'" + _zip + "','" + _time_zone + "','" + _zip + "_" + _time_zone + "')");

                }

                // The constructor does not wait for this write, and its failures only reach
                // diagnostics; all statements go as one ';'-joined string.
                Task.Run(() =>
                {
                    try
                    {
                        updateData.updateQRY(string.Join(";", zipCodesAndTimeZones.ToArray()));
                    }
                    catch (Exception ex)
                    {
                        PipelineDiagnostics.Error("Mileage.TimeZoneCacheUpdate", ex, null);
                    }
                });


                // State and leg figures are read by regex from the raw text, not from the
                // deserialized arrays, and the collections are indexed together by position.
                MatchCollection matchCollection3 = Regex.Matches(mileage_Response, "(\\\"(StCntry)\\\"\\:)\\\"[a-zA-Z\\.\\-]{2,}\\\"");
                MatchCollection matchCollection4 = Regex.Matches(mileage_Response, "(\\\"(Total)\\\"\\:)\\\"[0-9\\.\\-]{2,}\\\"");
                var _toll = Regex.Matches(mileage_Response, "(\\\"(Toll)\\\"\\:)\\\"[0-9\\.\\-]{2,}\\\"");
                var _free = Regex.Matches(mileage_Response, "(\\\"(Free)\\\"\\:)\\\"[0-9\\.\\-]{2,}\\\"");
                MatchCollection matchCollection5 = Regex.Matches(mileage_Response, "(\\\"(LHours)\\\"\\:)\\\"[0-9\\.\\-]{1,}\\:?([0-9\\.\\-]{1,})?\\\"");
                MatchCollection matchCollection6 = Regex.Matches(mileage_Response, "(\\\"(THours)\\\"\\:)\\\"[0-9\\.\\-]{1,}\\:?([0-9\\.\\-]{1,})?\\\"");
                MatchCollection matchCollection7 = Regex.Matches(mileage_Response, "(\\\"(LMiles)\\\"\\:)\\\"[0-9\\.\\-]{2,}\\\"");
                MatchCollection matchCollection8 = Regex.Matches(mileage_Response, "(\\\"(TMiles)\\\"\\:)\\\"[0-9\\.\\-]{2,}\\\"");
                for (int i = 0; i < matchCollection3.Count; i++)
                {
                    // The pipe-joined "ST|miles" string is split into the first two columns of the
                    // table; the toll and free breakdown goes only into stateTollFreeMiles.
                    string stateMilesLine = Regex.Match(matchCollection3[i].Value, "[A-Z]{2}").Value + "|" + Regex.Match(matchCollection4[i].Value, "\\d{1,}\\.\\d{1,}").Value;
                    // Free, toll and total miles per state in "ST|free|toll|total" order, e.g.
                    // "TX|230.1|15.2|245.3". In the key "StCntry" no two capitals touch, so
                    // [A-Z]{2} takes the first two capitals of the value, and "TOTAL" yields "TO".
                    string st_Toll_Free = Regex.Match(matchCollection3[i].Value, "[A-Z]{2}").Value + "|" + Regex.Match(_free[i].Value, "\\d{1,}\\.\\d{1,}").Value + "|" + Regex.Match(_toll[i].Value, "\\d{1,}\\.\\d{1,}").Value + "|" + Regex.Match(matchCollection4[i].Value, "\\d{1,}\\.\\d{1,}").Value;
                    st_Address = st_Address + stateMilesLine + "\n";
                    stateMiles.Rows.Add(stateMilesLine.Split('|'));
                    stateTollFreeMiles.Add(st_Toll_Free);
                }
                st_Address += "\nDRIVING TIMES\n";
                // A blank spacer row, a heading row and a column-title row split the state section
                // from the driving-time section in the same table.
                stateMiles.Rows.Add("");
                stateMiles.Rows.Add("DRIVING TIMES");
                stateMiles.Rows.Add("Stop\nNumber", "Leg\nMiles", "Leg\nHours", "Total\nMiles", "Total\nHours", "ETA");
                // One row per LHours match; the leg and total hours are "h:mm" text.
                for (int i = 0; i < matchCollection5.Count; i++)
                {
                    // Fields are "To Stop n|leg miles|leg hours|total miles|total hours", and the
                    // ETA is appended as the sixth.
                    var legText = string.Format("To Stop {0}|{1}|{2}|{3}|{4}", i + 1, Regex.Match(matchCollection7[i].Value, "\\d{1,}\\.\\d{1,}").Value, Regex.Match(matchCollection5[i].Value, "\\d{1,}\\:\\d{1,}").Value, Regex.Match(matchCollection8[i].Value, "\\d{1,}\\.\\d{1,}").Value, Regex.Match(matchCollection6[i].Value, "\\d{1,}\\:\\d{1,}").Value);
                    // Total hours "5:30" give 5*60+30 = 330 minutes, so a start at 08:00 gives an
                    // ETA of 13:30 on the start day.
                    double totalMinutes = double.Parse(legText.Split('|')[4].Split(':')[0]) * 60.0 + double.Parse(legText.Split('|')[4].Split(':')[1]);
                    double legMinutes = double.Parse(legText.Split('|')[2].Split(':')[0]) * 60.0 + double.Parse(legText.Split('|')[2].Split(':')[1]);
                    string eta = startTime.AddMinutes(totalMinutes).ToString("yyyy-MM-dd HH:mm:ss") ?? "";
                    string drivingTimesLine = legText + "|" + eta;
                    stateMiles.Rows.Add(drivingTimesLine.Split('|'));
                    // Loaded runs only, from the second leg on. Each stop time is the previous
                    // row's date plus this leg's minutes, so the rows chain forward from the start
                    // row, and stopAddresses[i] is the stop this leg reaches.
                    if (loadedOrEmpty.ToLower() == "loaded" && i != 0 && i > 0)
                    {
                        DateTime previousStopTime = DateTime.Parse(stopTimes.Rows[i - 1]["Stop Date"].ToString());
                        DateTime stopTime = previousStopTime.AddMinutes(legMinutes);
                        try
                        {
                            stopTimes.Rows.Add(i + 1, stopAddresses[i], stopTime, stopTime);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // Both tables are assigned even when the route request failed, so once the constructor
            // completes the properties are non-null.
            _stopsMiles = stateMiles;
            _stopsMilesExtended = stopTimes;
        }

        /// <summary>
        /// Looks one address up in the JSON geocoder by postcode, or by city and state when there
        /// is none. If that finds nothing, it tries again with city and state parsed from the raw
        /// input. Only answers with both Address and Coords are cached, so misses are retried on
        /// every call. When every attempt fails it returns a new ALK_Addr whose Address is null,
        /// which callers test for.
        /// </summary>
        public static ALK_Addr ALK_AddressFinder(string address_) {
            // Whitespace runs fold to one space and the text is trimmed and upper-cased, so "
            // dallas   tx" and "DALLAS TX" share one cache entry.
            string addressCacheKey = Regex.Replace(address_ ?? "", @"\s+", " ").Trim().ToUpperInvariant();
            if (!string.IsNullOrWhiteSpace(addressCacheKey)
                && AddressLookupCache.TryGetValue(addressCacheKey, out ALK_Addr cachedAddress))
            {
                return cachedAddress;
            }

            ALK_Addr aLK_Addr = new ALK_Addr();
            // The last five digits are taken as the postcode, so a street number like 12345
            // before it is skipped.
            string value = Regex.Match(address_, "\\s*[0-9]{5}", RegexOptions.RightToLeft).ToString();
            string query = "postcode=" + value;
            // With no five-digit run, the query uses a city and a two-letter state instead.
            if (string.IsNullOrWhiteSpace(value)) {
                string cityState = address_.Trim();
                // Without a comma, a trailing two-letter word is treated as the state: "Dallas TX"
                // becomes "Dallas , TX" so the state regex below can find it. Only the last word is
                // changed.
                if (!address_.Contains(",")) {
                    string[] words = address_.Trim().Split(' ');
                    string lastWord = words[words.Length - 1];
                    if (words.Length > 1 && lastWord.Length == 2) {
                        cityState = cityState.Substring(0, cityState.Length - lastWord.Length) + ", " + lastWord;
                    }
                }
                // Tracing "Dallas TX": it becomes "Dallas , TX", the city pattern takes "Dallas "
                // up to the comma, and the state pattern takes ", TX" with the comma removed,
                // giving "city=Dallas &state= TX".
                query = "city=" + Regex.Match(cityState, "\\s*[a-zA-Z\\s*\\.\\-\\'\\`]{3,}").ToString() + "&state=" + Regex.Match(cityState, ",\\s*[a-zA-Z]{2}").ToString().Replace(",", "");
            }
            string response = "";
            string requestUriString = "locations";
            // Each query carries the fixed postcodeFilter, region and dataset parameters.
            string requestUriString2 = "?" + query + "&postcodeFilter=us&region=NA&dataset=Current";
            string connectionString = ConfigurationManager.ConnectionStrings["ALK_Uri"].ConnectionString;
            HttpWebRequest httpWebRequest = WebRequest.Create(new Uri(connectionString + requestUriString + requestUriString2)) as HttpWebRequest;
            httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
            try {
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream())) {
                        response = streamReader.ReadToEnd();
                    }
                }
                // The first match of the array is kept; with no match the empty object stays.
                ALK_Addr[] aLK_Addrs = JsonConvert.DeserializeObject<ALK_Addr[]>(response);
                if (aLK_Addrs != null && aLK_Addrs.Length > 0) {
                    aLK_Addr = aLK_Addrs[0];
                }
            } catch (Exception e) {
            }
            // The retry parses the untouched input, not cityState, and trims each piece, so
            // "Dallas, TX" gives "city=Dallas&state=TX".
            if (aLK_Addr.Address == null) {
                query = "city=" + Regex.Match(address_.Trim(), "\\s*[a-zA-Z\\s*\\.\\-\\'\\`]{3,}").ToString().Trim() + "&state=" + Regex.Match(address_.Trim(), ",\\s*[a-zA-Z]{2}").ToString().Replace(",", "")
                    .Trim();
                requestUriString2 = "?" + query + "&postcodeFilter=us&region=NA&dataset=Current";
                httpWebRequest = (WebRequest.Create(new Uri(connectionString + requestUriString + requestUriString2)) as HttpWebRequest);
                httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
                try {
                    using (HttpWebResponse httpWebResponse2 = (HttpWebResponse)httpWebRequest.GetResponse()) {
                        using (StreamReader streamReader2 = new StreamReader(httpWebResponse2.GetResponseStream())) {
                            response = streamReader2.ReadToEnd();
                        }
                    }
                    // The first match of the array is kept; with no match the empty object stays.
                    ALK_Addr[] aLK_Addrs = JsonConvert.DeserializeObject<ALK_Addr[]>(response);
                    if (aLK_Addrs != null && aLK_Addrs.Length > 0) {
                        aLK_Addr = aLK_Addrs[0];
                    }
                } catch (Exception ex) {
                }
            }
            if (!string.IsNullOrWhiteSpace(addressCacheKey) && aLK_Addr.Address != null && aLK_Addr.Coords != null)
            {
                if (AddressLookupCache.Count >= MaximumCachedAddresses)
                {
                    AddressLookupCache.Clear();
                }

                // TryAdd keeps an entry a concurrent caller may already have added for the same
                // key.
                AddressLookupCache.TryAdd(addressCacheKey, aLK_Addr);
            }

            return aLK_Addr;
        }

        /// <summary>
        /// Routes through stops already in "lon,lat" form and returns the parsed report; a failed
        /// request or parse returns a new ALK_Miles whose arrays are null.
        /// </summary>
        public static ALK_Miles ALK_Miler(List<string> loadStops_LatLong) {
            ALK_Miles aLK_Miles = new ALK_Miles();
            // The coordinates are joined and the route URI is built the same way as in the list
            // constructor.
            string routing_Stop_Coords = string.Join("%3B", loadStops_LatLong.ToArray()).Replace(",", "%2C");
            string routeUri = ConfigurationManager.ConnectionStrings["ALK_Full_Uri"].ConnectionString.Replace("XkumiwaLaphaX", routing_Stop_Coords).Replace("+", "&");
            HttpWebRequest httpWebRequest = WebRequest.Create(new Uri(routeUri)) as HttpWebRequest;
            httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
            try {
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream())) {
                        string mileage_Response = streamReader.ReadToEnd();
                        aLK_Miles = JsonConvert.DeserializeObject<ALK_Miles>(mileage_Response.Trim('[').Trim(']'));
                    }
                }
            } catch (Exception ex) {
            }
            return aLK_Miles;
        }

        /// <summary>
        /// Accepts a mix of coordinate strings and addresses, and geocodes only the entries that do
        /// not look like coordinates.
        /// </summary>
        public static ALK_Miles ALK_Miler(List<string> loadStops_Addresses, string convertToLatLon) {
            List<string> stopCoordinates = new List<string>();
            ALK_Miles aLK_Miles = new ALK_Miles();
            foreach (string item in loadStops_Addresses) {
                string stopCoordinate = "";
                // The pattern is unanchored and allows a minus only after the comma; "-96.8,32.78"
                // still matches through its "96.8,32.78" part, so the entry is passed on as
                // written.
                if (Regex.IsMatch(item, "[0-9]{1,}\\.[0-9]{1,}\\,(\\-)?[0-9]{1,}\\.[0-9]{1,}")) {
                    stopCoordinate = item;
                } else {
                    ALK_Addr aLK_Addr = ALK_AddressFinder(item);
                    try {
                        // A failed lookup adds "", so the list still holds one entry per stop.
                        if (aLK_Addr.Coords != null) {
                            stopCoordinate = aLK_Addr.Coords.Lon + "," + aLK_Addr.Coords.Lat;
                        }
                    } catch {
                        stopCoordinate = "";
                    }
                }
                stopCoordinates.Add(stopCoordinate);
            }
            string routing_Stop_Coords = string.Join("%3B", stopCoordinates.ToArray()).Replace(",", "%2C");
            string routeUri = ConfigurationManager.ConnectionStrings["ALK_Full_Uri"].ConnectionString.Replace("XkumiwaLaphaX", routing_Stop_Coords).Replace("+", "&");
            HttpWebRequest httpWebRequest = WebRequest.Create(new Uri(routeUri)) as HttpWebRequest;
            httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
            try {
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream())) {
                        string mileage_Response = streamReader.ReadToEnd();
                        aLK_Miles = JsonConvert.DeserializeObject<ALK_Miles>(mileage_Response.Trim('[').Trim(']'));
                    }
                }
            } catch (Exception ex) {
                // Unlike the other overload, this one also writes failures to the console.
                Console.WriteLine(ex.Message);
            }
            return aLK_Miles;
        }

        /// <summary>
        /// Returns the "*, CITY, ST ZIP, COUNTRY" line used elsewhere in this class. When the
        /// lookup yields no city, it returns a message naming the first five-digit run in the
        /// input, or naming the whole upper-cased input if there is none.
        /// </summary>
        public static string getFormattedAddress(string addressEntry) {
            ALK_Addr aLK_Addr = addressValidater.ALK_AddressFinder(addressEntry);
            string str = "";
            if (aLK_Addr.Address != null && !string.IsNullOrWhiteSpace(aLK_Addr.Address.City)) {
                str = ("*, " + aLK_Addr.Address.City + ", " + aLK_Addr.Address.StateAbbreviation + " " + aLK_Addr.Address.Zip + ", " + ((aLK_Addr.Address.CountryAbbreviation.ToLower() == "us") ? "USA" : aLK_Addr.Address.CountryAbbreviation)).ToUpper();
            } else {
                string zipCode = "";
                try {
                    // Unlike ALK_AddressFinder, this takes the first five-digit run from the left.
                    zipCode = Regex.Match(addressEntry, "[0-9]{5}").Value;
                } catch {
                }
                if (zipCode != "") {
                    str = zipCode + " is not a valid routing Zip Code";
                } else {
                    str = addressEntry.ToUpper() + " is not a valid routing Address";
                }
            }
            return str;
        }
        /// <summary>
        /// Reverse-geocodes one point at a given time into a Stop; on any failure the returned Stop
        /// is new and empty.
        /// </summary>
        public static Stop addressValidaterFromLatLon(double longitude, double latitude, DateTime time_stamp_at_address) {
            Stop stop = new Stop();
            // Longitude comes first, matching the lon,lat order of route stops, and the pair is
            // encoded with %2C like a route stop.
            string routing_Stop_Coords = longitude.ToString() + "," + latitude.ToString();
            List<string> coordinates = new List<string>() {
                routing_Stop_Coords
            };
            string coordinatesText = string.Join("%3B", coordinates.ToArray()).Replace(",", "%2C");
            // A space becomes "+" and a colon "%3A", so a time part of 14:05 is sent as
            // "+14%3A05"; seconds are dropped.
            string timestampText = time_stamp_at_address.ToString("yyyy-MM-dd HH:mm").Replace(" ", "+").Replace(":", "%3A");
            HttpWebRequest httpWebRequest = (WebRequest.Create(new Uri("https://pcmiler.alk.com/apis/rest/v1.0/Service.svc/locations/reverse?Coords=" + coordinatesText + "&matchNamedRoadsOnly=true&maxCleanupMiles=20&region=NA&dataset=Current&timestamp=" + timestampText)) as HttpWebRequest);
            httpWebRequest.Headers["Authorization"] = ConfigurationManager.ConnectionStrings["ALK"].ConnectionString;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Timeout = my_Http_Timeout_In_MilliSeconds;
            try {
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse()) {
                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream())) {
                        string mileage_Response = streamReader.ReadToEnd();
                        // The bracket trim reads the element of a one-element array as a single
                        // object.
                        stop = JsonConvert.DeserializeObject<Stop>(mileage_Response.Trim('[').Trim(']'));
                    }
                }
            } catch (Exception ex) {
            }
            return stop;
        }

        public class ALK_Miles_Query {
            public ALK_Miles Property1 {
                get;
                set;
            }
        }

        /// <summary>
        /// Shape of the route response as read by JsonConvert. The list constructor uses
        /// MileageReportLines for zips and time zones and reads all other figures from the raw
        /// text.
        /// </summary>
        public class ALK_Miles {
            public string __type {
                get;
                set;
            }
            public object RouteID {
                get;
                set;
            }
            public Mileagereportline[] MileageReportLines {
                get;
                set;
            }
            public Statereportline[] StateReportLines {
                get;
                set;
            }
        }

        /// <summary>
        /// The computed members below are read-only views over Stop and tolerate nulls. A missing
        /// Stop gives "" for every view except the two time-zone ones, which give null.
        /// </summary>
        public class Mileagereportline {
            // The stop of the line read as the route screens use it.
            public string Description => Stop?.Label ?? "";
            public string Time => Stop?.TimeZone;
            public string ToTimeZone => Time;
            /// <summary>
            /// Latitude comes first here, the reverse of the lon,lat order used to build route
            /// requests.
            /// </summary>
            public string LatLon => Stop?.Coords == null ? "" : Stop.Coords.Lat + "," + Stop.Coords.Lon;
            public string MapLatLong_To => LatLon;
            /// <summary>
            /// Trim(' ', ',') removes the separators that empty parts leave at either end, so a
            /// null street gives "Dallas, TX 75201" rather than ", Dallas, TX 75201".
            /// </summary>
            public string Address => Stop?.Address == null ? "" : $"{Stop.Address.StreetAddress}, {Stop.Address.City}, {Stop.Address.State} {Stop.Address.Zip}".Trim(' ', ',');
            public string ToAddress => Address;
            public Stop Stop {
                get;
                set;
            }
            public string LMiles {
                get;
                set;
            }
            public string TMiles {
                get;
                set;
            }
            public string LCostMile {
                get;
                set;
            }
            public string TCostMile {
                get;
                set;
            }
            public string LHours {
                get;
                set;
            }
            public string THours {
                get;
                set;
            }
            public object LTolls {
                get;
                set;
            }
            public object TTolls {
                get;
                set;
            }
            public string LEstghg {
                get;
                set;
            }
            public string TEstghg {
                get;
                set;
            }
            public object EtaEtd {
                get;
                set;
            }
        }

        /// <summary>
        /// Same shape as ALK_Addr except that DistanceFromRoad is a float here; it is filled by
        /// reverse lookups and by route report lines.
        /// </summary>
        public class Stop {
            public Address Address {
                get;
                set;
            }
            public Coords Coords {
                get;
                set;
            }
            public int Region {
                get;
                set;
            }
            public string Label {
                get;
                set;
            }
            public string PlaceName {
                get;
                set;
            }
            public string TimeZone {
                get;
                set;
            }
            public object[] Errors {
                get;
                set;
            }
            public object SpeedLimitInfo {
                get;
                set;
            }
            public string ConfidenceLevel {
                get;
                set;
            }
            public float DistanceFromRoad {
                get;
                set;
            }
            public object CrossStreet {
                get;
                set;
            }
        }

        public class Address {
            public string StreetAddress {
                get;
                set;
            }
            public string City {
                get;
                set;
            }
            public string State {
                get;
                set;
            }
            public string Zip {
                get;
                set;
            }
            public string County {
                get;
                set;
            }
            public string Country {
                get;
                set;
            }
            public object SPLC {
                get;
                set;
            }
            public int CountryPostalFilter {
                get;
                set;
            }
            public int AbbreviationFormat {
                get;
                set;
            }
            public string StateName {
                get;
                set;
            }
            public string StateAbbreviation {
                get;
                set;
            }
            public string CountryAbbreviation {
                get;
                set;
            }
        }

        public class Coords {
            public string Lat {
                get;
                set;
            }
            public string Lon {
                get;
                set;
            }
        }

        public class Statereportline {
            // The state column as ELNEBEX Light reads it, where the route's TOTAL line is named "All".
            public string State => StCntry == "TOTAL" ? "All" : StCntry;
            public string StCntry {
                get;
                set;
            }
            public string Total {
                get;
                set;
            }
            public string Toll {
                get;
                set;
            }
            public string Free {
                get;
                set;
            }
            public string Ferry {
                get;
                set;
            }
            public string Loaded {
                get;
                set;
            }
            public string Empty {
                get;
                set;
            }
            public object Tolls {
                get;
                set;
            }
            public string Energy {
                get;
                set;
            }
        }

        /// <summary>
        /// Filled by the single-string constructor, with longitude at lat_long[0] and latitude at
        /// lat_long[1].
        /// </summary>
        public class location_ {
            public string city_ {
                get;
                set;
            }
            public string state_ {
                get;
                set;
            }
            public string zip_ {
                get;
                set;
            }
            public string country_ {
                get;
                set;
            }
            public List<double> lat_long {
                get;
                set;
            }
            public string _timeZone {
                get;
                set;
            }
        }

        public class dist_time_rate {
            public string _loadDollar {
                get;
                set;
            }
            public string _addresses {
                get;
                set;
            }
            public string _miles {
                get;
                set;
            }
            public string _time {
                get;
                set;
            }
            public string _rate {
                get;
                set;
            }
            public double[] myVals {
                get;
                set;
            }

        }

        /// <summary>
        /// One element of the geocoder's JSON array; Address and Coords stay null when nothing
        /// matched, the case the callers in this class check for.
        /// </summary>
        public class ALK_Addr {
            public Address Address {
                get;
                set;
            }
            public Coords Coords {
                get;
                set;
            }
            public int Region {
                get;
                set;
            }
            public string Label {
                get;
                set;
            }
            public string PlaceName {
                get;
                set;
            }
            public string TimeZone {
                get;
                set;
            }
            public object[] Errors {
                get;
                set;
            }
            public object SpeedLimitInfo {
                get;
                set;
            }
            public string ConfidenceLevel {
                get;
                set;
            }
            public object DistanceFromRoad {
                get;
                set;
            }
            public object CrossStreet {
                get;
                set;
            }
        }
    }
}
