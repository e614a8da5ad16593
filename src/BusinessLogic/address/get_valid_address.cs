/*
 * Turns a coordinate pair, or failing that a free-text address, into a reverse-geocoded location
 * with address, time zone and posted speed limit from a remote REST service. address_data formats
 * the coordinates and a timestamp into URL-encoded query values, then calls its local _location
 * helper, which sends the request with the API key from configuration and deserializes the reply
 * into the nested location classes. When the coordinates do not parse to non-zero numbers,
 * easy_address.address_find first searches the text for coordinates, and the same reverse lookup
 * then runs on those. Inside address_data, network, parsing and lookup failures end in an empty
 * location rather than an exception.
 */
using ELNEBEX.BusinessLogic.address;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace ELNEBEX.BusinessLogic.address
{
	public class get_valid_address
	{
		/// <summary>
		/// Coordinates take priority over the address, and the timestamp defaults to the local
		/// current time. With neither usable coordinates nor an address, the result is a new
		/// location whose properties are all null or zero.
		/// </summary>
		static public location address_data(string longitude, string latitude, string address_, bool get_speed_limit = false, string the_time_stamp_for_this_address="")
		{
			// Both branches share this helper. Any exception from the response or from
			// deserializing, such as a timeout or a non-success status, leaves location_ as an
			// empty location, and a JSON null reply is replaced by one as well.
			location _location (string code_url)
			{
				location location_ = new location ();
				var request = WebRequest.Create (new Uri (code_url)) as HttpWebRequest;
				request.Headers ["Authorization"] = System.Configuration.ConfigurationManager.ConnectionStrings ["ALK_API"].ConnectionString;
				request.ContentType = "application/json";
				request.Timeout = 3000;
				try
				{
					using (var response = (HttpWebResponse)request.GetResponse ())
					{
						using (var reader = new StreamReader (response.GetResponseStream ()))
						{
							// Trim strips every leading '[' and trailing ']', so a one-element
							// JSON array reply deserializes as a single object.
							var jsonToTest = reader.ReadToEnd ().Trim (new char[] { '[' }).Trim (new char[] { ']' });
							location_ = JsonConvert.DeserializeObject<location> (jsonToTest) ?? new location ();
						}
					}
				} catch (Exception )
				{
				}
				return location_;
			}
			location location = new location ();
			// Example: longitude " -87.63 " and latitude "41.88" give "-87.63,41.88", which is
			// then encoded as "-87.63%2C41.88". The "%3B" join only adds separators when the list
			// holds more than one pair.
			var coords = (longitude ?? "").Trim () + "," + (latitude ?? "").Trim ();
			var list = new List<string>() { coords};
			var joinedCoords = string.Join("%3B", list.ToArray()).Replace(",", "%2C");
			var theDateNow = "2020-12-12+17%3A43";
			DateTime date_now = DateTime.Now;
			// A timestamp that fails to parse becomes DateTime.MinValue, not the current time.
			if (!string.IsNullOrWhiteSpace (the_time_stamp_for_this_address))
				date_now = (DateTime.TryParse (the_time_stamp_for_this_address, out var parsedTimestamp) ? parsedTimestamp : new DateTime ());
			// The space and colon are encoded by hand: 2021-03-05 14:07 becomes
			// "2021-03-05+14%3A07".
			theDateNow = date_now.ToString ("yyyy-MM-dd HH:mm").Replace (" ", "+").Replace (":", "%3A");
			try
			{
				// text_to_double yields 0 for text that does not parse. So a missing or
				// non-numeric coordinate, or one equal to exactly 0, sends control to the address
				// branch.
				if ((text_to_double (longitude).value != 0 && text_to_double (latitude).value != 0))
					location = _location ($"https://pcmiler.alk.com/apis/rest/v1.0/Service.svc/locations/reverse?Coords={joinedCoords}&matchNamedRoadsOnly=true&maxCleanupMiles=20&region=NA&dataset=Current&timestamp={theDateNow}&includePostedSpeedLimit=true");
				else
				if (address_ != "")
				{
					// A null address_ also reaches this call, and address_find then searches for
					// an empty string. When the search finds nothing, both coordinates come back
					// empty and the reverse lookup is sent with a bare "%2C" pair.
					var address_findins = easy_address.address_find (address_);
					coords = address_findins.longitude.Trim () + "," + address_findins.latitude.Trim ();
					list = new List<string>() { coords };
					joinedCoords = string.Join ("%3B", list.ToArray ()).Replace (",", "%2C");
					location = _location ($"https://pcmiler.alk.com/apis/rest/v1.0/Service.svc/locations/reverse?Coords={joinedCoords}&matchNamedRoadsOnly=true&maxCleanupMiles=20&region=NA&dataset=Current&timestamp={theDateNow}&includePostedSpeedLimit=true");
				}
			}
			catch { }

			return location;
		}
		/// <summary>
		/// Passes TryParse's output through unchanged, parsed with the current culture, so a
		/// failure gives (0, false). The caller above tests only the value.
		/// </summary>
		static internal (double value, bool found) text_to_double(string text_to_double)
		{
			bool success = double.TryParse (text_to_double, out var converted);
			return (converted, success);
		}

		/// <summary>
		/// Shape of one reverse-geocode reply. Newtonsoft matches JSON keys to these property names
		/// without regard to case and skips keys that have no property.
		/// </summary>
		public class location
		{
			public Address Address { get; set; }
			public Coords Coords { get; set; }
			public int Region { get; set; }
			public string Label { get; set; }
			public string PlaceName { get; set; }
			public string TimeZone { get; set; }
			public object[] Errors { get; set; }
			/// <summary>
			/// Replies can carry this because every request built above sets
			/// includePostedSpeedLimit=true.
			/// </summary>
			public Speedlimitinfo SpeedLimitInfo { get; set; }
			public string ConfidenceLevel { get; set; }
			public string DistanceFromRoad { get; set; }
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

		public class Coords
		{
			public string Lat { get; set; }
			public string Lon { get; set; }
		}

		public class Speedlimitinfo
		{
			public double Speed { get; set; }
			public int SpeedType { get; set; }
			public string SpeedTypeString { get; set; }
			public object LinkIds { get; set; }
			public string RoadClass { get; set; }
			public string Units { get; set; }
		}

		/// <summary>
		/// Forward search from free text to the first matching place. Its nested address, Location,
		/// Address and Coords classes are separate from the outer types with the same names, and
		/// only the nested ones are used here.
		/// </summary>
		public class easy_address
		{
			static public (address address, string formatted_address, string longitude, string latitude, string time_zone) address_find(string address_)
			{
				var address_found = new easy_address.address();
				string formatted_address = "";
				string longitude = "";
				string latitude = "";
				string time_zone = "";

				// The base address and key come from configuration connection strings, and the
				// query text is escaped with EscapeDataString. Request creation sits outside the
				// try, so a missing setting throws to the caller.
				var request = WebRequest.Create(new Uri(System.Configuration.ConfigurationManager.ConnectionStrings["ALK_SingleSearch_Uri"].ConnectionString + "api/search?authToken=" + System.Configuration.ConfigurationManager.ConnectionStrings["ALK_API"].ConnectionString + "&query=" + Uri.EscapeDataString(address_ ?? ""))) as HttpWebRequest;
				request.Timeout = 2000; 
				try
				{
					using (var response = (HttpWebResponse)request.GetResponse())
					{
						using (var reader = new StreamReader(response.GetResponseStream()))
						{
							var jsonToTest = reader.ReadToEnd().Trim(new char[] { '[' }).Trim(new char[] { ']' });
							address_found = JsonConvert.DeserializeObject<easy_address.address>(jsonToTest);
						}
					}
				}
				catch (Exception)
				{
				}
				// Only the first location is used. A failed request or a null reply leaves all
				// four strings empty, and address_found may then be null.
				var firstAddress = address_found?.Locations?.Count() > 0 ? address_found?.Locations?[0]?.Address : null;
				if (firstAddress != null)
				{ 
					// Example: no street, City "Chicago", State "il", Zip "60601" and Country "us"
					// give "*, CHICAGO, IL 60601, US". The zip is the only part that is not
					// upper-cased.
					var formattedStreet = string.IsNullOrWhiteSpace(firstAddress.StreetAddress) ? "*" : firstAddress.StreetAddress.ToUpper();
					formatted_address = $"{formattedStreet}, " + firstAddress.City.ToUpper() + ", " + firstAddress.State.ToUpper() + " " + firstAddress.Zip + ", " + firstAddress.Country.ToUpper();
					longitude = address_found?.Locations?[0]?.Coords?.Lon;
					latitude = address_found?.Locations?[0]?.Coords?.Lat;
					time_zone = address_found?.Locations?[0]?.TimeZone;
				} 
				return (address_found, formatted_address, longitude, latitude, time_zone);
			}
			
			public class address
			{
				public int Err { get; set; }
				public Location[] Locations { get; set; }
			}

			public class Location
			{
				public Address Address { get; set; }
				public Coords Coords { get; set; }
				public int Region { get; set; }
				public int POITypeID { get; set; }
				public int PersistentPOIID { get; set; }
				public int SiteID { get; set; }
				public int ResultType { get; set; }
				public string ShortString { get; set; }
				public string TimeZone { get; set; }
			}

			public class Address
			{
				public string StreetAddress { get; set; }
				public string City { get; set; }
				public string State { get; set; }
				public string StateName { get; set; }
				public string Zip { get; set; }
				public string County { get; set; }
				public string Country { get; set; }
				public string CountryFullName { get; set; }
				public object SPLC { get; set; }
			}

			public class Coords
			{
				public string Lat { get; set; }
				public string Lon { get; set; }
			}
		}
	}
}
