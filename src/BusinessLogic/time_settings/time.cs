/*
 * Collects small time and environment helpers used by the forms: a greeting chosen by hour, second
 * counts or time spans formatted as hh:mm:ss or words, colour toggling once per clock second,
 * caption and user-identity strings, and conversions between UTC, Central and zone-local times.
 * Several methods read and fill static caches on Helper, namely the IP addresses, the database
 * date and the time-zone table. The first call pays for the query or web request, and later calls
 * reuse the stored value. The flasher methods need the caller to keep the returned second and pass
 * it back on the next tick.
 */
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.time_settings
{
    class time
    {
        /// <summary>
        /// Bundles the grid, the two colours and the column name whose header cell the second
        /// controlFlasher overload toggles.
        /// </summary>
        public class flashThisControl
        {
            public DataGridView dgvToFlash { get; set; }
            public System.Drawing.Color foreColor1 { get; set; }
            public System.Drawing.Color backColor2 { get; set; }
            public string columnHeaderName { get; set; }
        }

        private DateTime _now_CST_from_db_update;
        public DateTime now_CST_from_db_update { get { return this._now_CST_from_db_update; } }

        private DateTime _now_Computer;
        public DateTime now_Computer { get { return this._now_Computer; } }

        private DateTime _now_CST;
        public DateTime now_CST { get { return this._now_CST; } }

        public static string salutation()
        {
            // Uses the machine's local clock: hours 0–11 give "morning", 12–17 "afternoon" and
            // 18–23 "evening".
            int timeNow = DateTime.Now.Hour;
            string salutation_ = "morning";
            if (timeNow >= 12)
            {
                if (timeNow < 18)
                {
                    salutation_ = "afternoon";
                }
                else
                {
                    salutation_ = "evening";
                }
            }
            return salutation_;
        }

        public static string get_duration_from_seconds_2(int _duration, bool showHoursMinutesSeconds = false)
        {
            string duration_timeFormatted = "";
            // Splits the count into whole hours, whole minutes and leftover seconds. For example,
            // 3725 gives 1 hour, (3725 % 3600) / 60 = 2 minutes and 3725 − 3600 − 120 = 5 seconds,
            // which formats as "01:02:05". Hours are not capped at 24, so 90000 gives "25:00:00".
            int numHours = _duration / 3600;
            int numMinutes = (_duration % 3600) / 60;
            int numSeconds = _duration - (numHours * 60 * 60) - (numMinutes * 60);
            duration_timeFormatted = numHours.ToString("0#") + ":" + numMinutes.ToString("0#") + ":" + numSeconds.ToString("0#");

            // With the flag set, zero parts are dropped and the singular or plural word is chosen.
            // 3725 gives "1 hour 2 minutes 5 seconds", 60 gives "1 minute", and 0 gives an empty
            // string after Trim.
            if (showHoursMinutesSeconds)
            {
                duration_timeFormatted = ((numHours > 0 ? $"{numHours}{(numHours == 1 ? " hour" : " hours")}" : "") + (numMinutes > 0 ? $" {numMinutes}{(numMinutes == 1 ? " minute" : " minutes")}" : "") + (numSeconds > 0 ? $" {numSeconds}{(numSeconds == 1 ? " second" : " seconds")}" : "")).Trim();
            }
            return duration_timeFormatted;
        }

        public static string get_duration_from_seconds_2(string start_time, string end_time)
        {
            // DateTime.Parse throws on text it cannot read. The span is cut to whole seconds by
            // the int cast and then formatted like the first overload.
            DateTime _start_time = DateTime.Parse(start_time);
            DateTime _end_time = DateTime.Parse(end_time);
            var _duration = (int)_end_time.Subtract(_start_time).TotalSeconds;
            int numHours = _duration / 3600;
            int numMinutes = (_duration % 3600) / 60;
            int numSeconds = _duration - (numHours * 60 * 60) - (numMinutes * 60);
            return numHours.ToString("0#") + ":" + numMinutes.ToString("0#") + ":" + numSeconds.ToString("0#");
        }

        public static string get_duration_from_seconds_2(DateTime start_time, DateTime end_time)
        {
            DateTime _start_time = start_time;
            DateTime _end_time = end_time;
            // Same computation as the string overload, on values that are already parsed.
            var _duration = (int)_end_time.Subtract(_start_time).TotalSeconds;
            int numHours = _duration / 3600;
            int numMinutes = (_duration % 3600) / 60;
            int numSeconds = _duration - (numHours * 60 * 60) - (numMinutes * 60);
            return numHours.ToString("0#") + ":" + numMinutes.ToString("0#") + ":" + numSeconds.ToString("0#");
        }

        public static double controlFlasher(Control ctrlToFlash, System.Drawing.Color foreColor, System.Drawing.Color backColor, double currTimeLast)
        {
            // Only the seconds field of the current time is kept. The caller stores the return
            // value and passes it back, so several timer ticks inside one second change nothing
            // until the second changes.
            double todaysSeconds = DateTime.Now.Second;
            if (ctrlToFlash.Visible)
            {
                if (todaysSeconds != currTimeLast)
                {
                    // If the back colour currently equals foreColor, the pair goes back to
                    // back=backColor and fore=foreColor. Otherwise it goes to the inverse, so the
                    // control alternates between the two states. A hidden control keeps its
                    // colours, and the passed-in second is returned unchanged.
                    if (ctrlToFlash.BackColor == foreColor)
                    {
                        ctrlToFlash.BackColor = backColor;
                        ctrlToFlash.ForeColor = foreColor;
                    }
                    else
                    {
                        ctrlToFlash.BackColor = foreColor;
                        ctrlToFlash.ForeColor = backColor;
                    }
                    currTimeLast = todaysSeconds;
                }
            }
            return currTimeLast;
        }

        public static double controlFlasher(flashThisControl flashDGV, double currTimeLast)
        {
            var ctrlToFlash = flashDGV.dgvToFlash;
            System.Drawing.Color foreColor = flashDGV.foreColor1;
            System.Drawing.Color backColor = flashDGV.backColor2;
            // The header cell style of the column found by name is toggled instead of the grid
            // itself, using the same once-per-second rule as the overload above.
            var cellStyle = ctrlToFlash.Columns[flashDGV.columnHeaderName].HeaderCell.Style;

            double todaysSeconds = DateTime.Now.Second;
            if (ctrlToFlash.Visible)
            {
                if (todaysSeconds != currTimeLast)
                {
                    if (cellStyle.BackColor == foreColor)
                    {
                        cellStyle.BackColor = backColor;
                        cellStyle.ForeColor = foreColor;
                    }
                    else
                    {
                        cellStyle.BackColor = foreColor;
                        cellStyle.ForeColor = backColor;
                    }
                    currTimeLast = todaysSeconds;
                }
            }
            return currTimeLast;
        }

        public static string coNameCaption(string company_c = "")
        {
            return "TalneVik : Version " + Helper.version_ + " |  " + Helper.carrier.Item1 + " - " + Helper.carrier.Item1 + " | ELNEBEX_User : " + Helper.user_Name;
        }

        public static string getUserName()
        {
            string local_ip_address = "Not Found";
            if (string.IsNullOrWhiteSpace(Helper.ip_address) || string.IsNullOrWhiteSpace(Helper.local_ip_address))
            {
                Helper.ip_address = GetPublicIpAddress(out local_ip_address);
                Helper.local_ip_address = local_ip_address;
            }
            string computerName = " MachineName: " + System.Environment.MachineName + " |MachineUserName: " + System.Environment.UserName + " | Local IP " + Helper.local_ip_address;
            // The timestamp uses the local clock in 12-hour form with AM/PM.
            return "IP: " + Helper.ip_address + " Software: " + Helper.version_ + " " + computerName + " ELNEBEX_User: " + Helper.user_Name + " Time: " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt");
        }

        public static string todaysDateFromUTC()
        {
            // The database server supplies today's date, so the value follows the server's clock
            // rather than this machine's. It is cached in Helper as yyyy-MM-dd.
            var currentDateRows = getData.get_dt("SELECT CURDATE() FROM tblThisCo LIMIT 1");
            if (currentDateRows.Rows.Count > 0)
            {
                Helper._now_CST_fromDB = DateTime.Parse(currentDateRows.Rows[0][0].ToString()).ToString("yyyy-MM-dd");
            }
            // With no carrier in tblThisCo yet the query returns no row: today's local date stands in.
            else if (string.IsNullOrWhiteSpace(Helper._now_CST_fromDB)) Helper._now_CST_fromDB = DateTime.Now.ToString("yyyy-MM-dd");
            // When no row comes back and a value was cached earlier, that earlier value is
            // returned unchanged.
            return Helper._now_CST_fromDB;
        }

        public static string GetPublicIpAddress(out string local_ip_address)
        {
            string _ip_address = "Not Found";
            local_ip_address = _ip_address;
            try
            {
                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create(Helper.publicSite("ifconfig.me"));


                request.UserAgent = "curl"; // this simulate a cURL request

                request.Method = "GET";
                string publicIPString;
                using (WebResponse response = request.GetResponse())
                using (StreamReader stream = new StreamReader(response.GetResponseStream()))
                {
                    // The whole response body is taken as the public address; newlines are
                    // stripped before it is returned.
                    publicIPString = stream.ReadToEnd();
                }

                bool isConn = InternetGetConnectedState(out int conn, 0);
                // Resolving the empty host name gives this machine's own DNS entry. Its host name
                // and each address are joined as "host|addr1|addr2|".
                var ipAddresses = System.Net.Dns.GetHostEntry("");
                var addressList = ipAddresses.AddressList;
                string addressListString = ipAddresses.HostName.ToString() + "|";
                foreach (var ip in addressList)
                {
                    addressListString = addressListString + ip.ToString() + "|";
                }

                try
                {
                    // The first dotted-quad in that joined text becomes the local address, so IPv6
                    // entries are passed over. If nothing matches, Value is an empty string and
                    // that is what gets stored.
                    _ip_address = Regex.Match(addressListString, @"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}").Value;
                }
                catch { }

                local_ip_address = _ip_address;
                return publicIPString.Replace("\n", "");
            }
            catch (Exception e)
            {
                string k = e.Message;
                local_ip_address = _ip_address;
                return "10.1.1.1";
            }
        }

        /// <summary>
        /// Win32 import from wininet.dll that reports whether the machine has an internet
        /// connection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int conn, int val);

        /// <summary>
        /// Shape for IP and location details. times_and_ip only returns a new instance, with every
        /// property null.
        /// </summary>
        public class IP_TimeZone_Info
        {
            public string ip { get; set; }
            public string hostname { get; set; }
            public string city { get; set; }
            public string region { get; set; }
            public string country { get; set; }
            public string loc { get; set; }
            public string org { get; set; }
            public string postal { get; set; }
            public string timezone { get; set; }
            public string readme { get; set; }
        }
        public static IP_TimeZone_Info times_and_ip()
        {
            return new IP_TimeZone_Info();
        }

        public static DateTime toDateTime(string _date_time)
        {
            // First try uses the current culture. A failed TryParse leaves DateTime.MinValue,
            // which is why the check is against "0001-01-01".
            DateTime.TryParse(_date_time, out DateTime date_time);
            if (date_time.ToString("yyyy-MM-dd") == "0001-01-01" && Regex.IsMatch(_date_time, @"[0-9]{1,2}/[0-9]{1,2}/[0-9]{2,4}"))
            {
                try
                {
                    // Swaps the first two slash-separated parts and retries, so a day-first value
                    // whose day exceeds 12 parses on the second try. Text with fewer than three
                    // parts throws inside the try, and MinValue is returned.
                    string[] dmy = _date_time.Split('/');
                    DateTime.TryParse(dmy[1] + "/" + dmy[0] + "/" + dmy[2], out date_time);
                }
                catch { }
            }
            return date_time;
        }

        public static string time_Str(string t_Time)
        {
            // Turns typed times into an hh:mm or am/pm string. The branches are tested in order
            // and the first match wins. Any exception, such as null input or a number that cannot
            // be parsed, yields "00:00".
            string time_24Hr = "";
            string _time = "";
            try
            {
                _time = t_Time;
                //time_24Hr does NOT have  [AM? or PM?]
                if (_time.Contains("/") || _time.Contains("-"))
                {
                    _time = formats.format.timeFormat_to_display(_time);
                }

                // A four-digit run with no a or p is read as hhmm. The "0#:00" format places the
                // colon between digit pairs, so "830" or "0830" gives "08:30" and "1745" gives
                // "17:45".
                if (Regex.IsMatch(_time, @"\b\d{4}\b") && !_time.ToLower().Contains("p") && !_time.ToLower().Contains("a"))
                {
                    time_24Hr = double.Parse(_time).ToString("0#:00");
                }
                else if (_time.Length < 3 && Regex.IsMatch(_time, @"\b\d{1,2}\b") && !_time.ToLower().Contains("p") && !_time.ToLower().Contains("a"))
                {
                    double hour = double.Parse(_time);
                    if (hour > -1 && hour < 24)
                    {
                        time_24Hr = double.Parse(_time).ToString("0#") + ":00";
                    }
                    else
                    {
                        time_24Hr = "08:00";
                    }
                }
                else if (_time.ToLower().Contains("pm") || _time.ToLower().Contains("am"))
                {
                    // Text that already holds "am" or "pm" only has its dots turned into colons:
                    // "9.30pm" becomes "9:30pm".
                    time_24Hr = _time.Replace(".", ":");
                }
                else if (_time.ToLower().Contains("p") || _time.ToLower().Contains("a"))
                {
                    // A lone lowercase a or p is widened, so "9.30p" becomes "9:30pm".
                    time_24Hr = _time.Replace(".", ":").Replace("a", "am").Replace("p", "pm");
                }
                else if (!_time.ToLower().Contains(":"))
                {
                    // Without a colon, dots become colons: "1.30" becomes "1:30".
                    time_24Hr = _time.Replace(".", ":").Replace("a", "am").Replace("p", "pm"); /// this is a "1h dot 30m"
                }
                else
                {
                    time_24Hr = _time;
                }
            }
            catch { time_24Hr = "00:00"; }

            return time_24Hr;
        }

        public static DateTime localTimeFromUTC(string dateTimeUTC, string timeZone)
        {
            // Returns the fixed fallback 2010-01-01 when either argument is blank.
            DateTime rVal = new DateTime(2010, 1, 1);
            if (!string.IsNullOrWhiteSpace(dateTimeUTC) && !string.IsNullOrWhiteSpace(timeZone))
            {
                DateTime.TryParse(dateTimeUTC, out DateTime _dateTimeUTC);
                // The TimeZones list items are loaded once into Helper.timeZones and reused on
                // later calls.
                if (Helper.timeZones.Rows.Count < 1) { Helper.timeZones = getData.get_dt("SELECT * FROM tblListItems WHERE Category = 'TimeZones'"); }
                // Quotes are doubled for DataTable filter syntax, and the zone is matched
                // upper-cased against ListItem, with Amount giving the hours offset. An unknown
                // zone or unreadable Amount leaves the offset at 0, so the time comes back
                // unchanged. For example, 18:00 UTC with Amount −6 gives 12:00.
                double.TryParse(Helper.timeZones.Select("ListItem = '" + timeZone.ToUpper().Replace("'", "''") + "'").FirstOrDefault()?["Amount"].ToString(), out double timeZoneHrs);
                rVal = _dateTimeUTC.AddHours(timeZoneHrs);
            }
            return rVal;
        }

        public static DateTime localTimeToUTC(string dateTimeLocal, string timeZone)
        {
            DateTime rVal = new DateTime(2010, 1, 1);
            if (!string.IsNullOrWhiteSpace(dateTimeLocal) && !string.IsNullOrWhiteSpace(timeZone))
            {
                DateTime.TryParse(dateTimeLocal, out DateTime _dateTimeLocal);
                if (Helper.timeZones.Rows.Count < 1) { Helper.timeZones = getData.get_dt("SELECT * FROM tblListItems WHERE Category = 'TimeZones'"); }
                double.TryParse(Helper.timeZones.Select("ListItem = '" + timeZone.ToUpper().Replace("'", "''") + "'").FirstOrDefault()?["Amount"].ToString(), out double timeZoneHrs);
                // Reverses localTimeFromUTC by subtracting the offset: 12:00 local with Amount −6
                // gives 18:00 UTC.
                rVal = _dateTimeLocal.AddHours(timeZoneHrs * -1);
            }
            return rVal;
        }


        /// <summary>
        /// One record per US zone abbreviation, pairing its UTC offset in hours with whether it is
        /// the daylight-saving variant.
        /// </summary>
        public class TIME_ZONES
        {
            public string time_zone { get; set; }
            public int time_zone_offset { get; set; }

            public bool dayLightSavings { get; set; }

            public static string TimeZoneNameFromOffSet(int offSet, object Date)
            {
                string rVal = "CST";

                DateTime date = DateTime.Parse(Date.ToString());
                // IsDaylightSavingTime judges the parsed date by the local machine's time-zone
                // rules. That flag picks between the standard and daylight rows below.
                bool isDayTimeSavingss = date.IsDaylightSavingTime();
                var tz = new List<TIME_ZONES>() {
                        new TIME_ZONES(){ dayLightSavings =  false, time_zone = "EST", time_zone_offset = -5 },
                        new TIME_ZONES(){ dayLightSavings =  true, time_zone = "EDT", time_zone_offset = -4 },
                        new TIME_ZONES(){ dayLightSavings =  false, time_zone = "CST", time_zone_offset = -6 },
                        new TIME_ZONES(){ dayLightSavings =  true, time_zone = "CDT", time_zone_offset = -5 },
                        new TIME_ZONES(){ dayLightSavings =  false, time_zone = "MST", time_zone_offset = -7 },
                        new TIME_ZONES(){ dayLightSavings =  true, time_zone = "MDT", time_zone_offset = -6 },
                        new TIME_ZONES(){ dayLightSavings =  false, time_zone = "PST", time_zone_offset = -8 },
                        new TIME_ZONES(){ dayLightSavings =  true, time_zone = "PDT", time_zone_offset = -7 }
                    };

                // Offsets repeat across rows, so the DST flag settles the name. An offset of −5
                // gives "CDT" in summer and "EST" in winter. An offset with no row, such as −9,
                // keeps "CST".
                IEnumerable<TIME_ZONES> matchingZones = tz.Where(a => a.dayLightSavings == isDayTimeSavingss && a.time_zone_offset == offSet);
                string timeZoneName = matchingZones.Select(a => a.time_zone).FirstOrDefault();

                if (timeZoneName != null) { rVal = timeZoneName; }
                return rVal;
            }

        }

        /// <summary>
        /// Holds a shifted time as text, plus ways to read it back in other forms.
        /// </summary>
        public class timeZoneTimeAdjusted
        {
            public object time_in { get; set; }
            public string time_zone_in { get; set; }
            public DateTime time_output
            {
                get
                {
                    // Re-parses time_in on every read. Text that cannot be parsed reads as
                    // 0001-01-01, and both string properties build on this value.
                    if (DateTime.TryParse(time_in.ToString(), out DateTime _timeV))
                    {
                        return _timeV;
                    }
                    else
                    {
                        return new DateTime(1, 1, 1);
                    }
                }
            }
            public string time_output_str
            {
                get
                {
                    return time_output.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            public string time_output_str2
            {
                get
                {
                    return time_output.ToString("MM/dd/yyyy hh:mm tt");
                }
            }
        }

        public static timeZoneTimeAdjusted fromCentralTime(string time_zone, object destinationTimeStringOrDate)
        {
            timeZoneTimeAdjusted output = new timeZoneTimeAdjusted();
            DateTime _time_zone_time = new DateTime(1, 1, 1);
            // Text that cannot be parsed leaves the value at DateTime.MinValue.
            DateTime.TryParse(destinationTimeStringOrDate.ToString(), out _time_zone_time);
            // The hour shift from Central comes from the first letter test that hits, in the order
            // e, c, m, p. "EST" and "EDT" give +1, "CST" and "CDT" give 0, "MST" and "MDT" give
            // −1, "PST" and "PDT" give −2. A blank zone is renamed "CST" with no shift, and text
            // matching none of the letters also gets 0.
            int  adjUnits = 0;
            if (string.IsNullOrWhiteSpace(time_zone))
            {
                time_zone = "CST";
            }
            else if(time_zone.ToLower().Contains("e"))
            {
                adjUnits = 1;
            }
            else if (time_zone.ToLower().Contains("c"))
            {
                adjUnits = 0;
            }
            else if(time_zone.ToLower().Contains("m"))
            {
                adjUnits = -1;
            }
            else if(time_zone.ToLower().Contains("p"))
            {
                adjUnits = -2;
            }

            // The result is stored as text and re-parsed by time_output. 14:00 with "EST" gives
            // 15:00, and with "PDT" gives 12:00.
            output.time_in = _time_zone_time.AddHours(adjUnits).ToString();
            output.time_zone_in = time_zone;
            return output;
        }
   }
}
