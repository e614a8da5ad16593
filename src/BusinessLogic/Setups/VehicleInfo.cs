/*
 * Builds a VehicleInfo record for a VIN or licence plate by scraping label/value tables from a
 * lookup web page, then overlays fields decoded by the NHTSA vPIC DecodeVin JSON API when that
 * decode yields a make. checkForVIN drives the flow: it loads the page with HtmlAgilityPack,
 * collects text chunks from tables that look like vehicle or plate tables, maps them onto
 * properties through the string indexer, and then calls VIN_Searched. The nested
 * VehicleInfoFromNHTSA type holds the JSON result shapes and the blocking HTTP calls. Network and
 * parse failures are caught, so callers get a partly filled object rather than an exception.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;

namespace ELNEBEX.BusinessLogic.Setups
{
    /// <summary>
    /// Flat vehicle record whose string properties are filled by name through the indexer below,
    /// with scraped values first and decoded values laid over them.
    /// </summary>
    public class VehicleInfo
    {
        public string VIN { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Year { get; set; }
        public string VehicleType { get; set; }
        public string BodyClass { get; set; }
        public string ManufacturerName { get; set; }
        public string TrailerBodyType { get; set; }
        public string Plate { get; set; }
        public string State { get; set; }
        public string PlateDate { get; set; }
  /// <summary>
  /// Last five characters of VIN; for a 17-character VIN this is characters 13 to 17. A null VIN or
  /// one shorter than five characters makes Substring throw.
  /// </summary>
  public string VehicleNumber { get { return VIN.Substring(VIN.Length - 5); } }

        /// <summary>
        /// Reflection-based access by property name, which lets checkForVIN fill properties from a
        /// list of names. An unknown name makes GetProperty return null, so the access throws
        /// NullReferenceException; setting the read-only VehicleNumber also throws.
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
        /// <summary>
        /// Decoded view of a VIN plus static helpers that call the DecodeVin endpoint and pick
        /// single fields out of its name/value result list.
        /// </summary>
        public class VehicleInfoFromNHTSA
        {

            private static String NHTSA_API_Site = Helper.publicSite("vpic.nhtsa.dot.gov") + "/api/";
            private static String Base_Url = Helper.publicSite("vpic.nhtsa.dot.gov") + "/api";
            public String Year { get; set; }
            public String Make { get; set; }
            public String Model { get; set; }
            public String VehicleType { get; set; }
            public String BodyClass { get; set; }
            public String Series { get; set; }
            public String VIN { get; set; }
            public String TrailerBodyType { get; set; }
            public String TrailerLength { get; set; }
            public String Axles { get; set; }
            public String FuelType { get; set; }


            /// <summary>
            /// Same reflection indexer as the outer class, with the same failure on unknown
            /// property names.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
            /// <summary>
            /// Shape of the DecodeVin JSON body; Newtonsoft maps the JSON keys onto these
            /// properties by name.
            /// </summary>
            public class VIN_Search_Results
            {
                public int Count { get; set; }
                public String Message { get; set; }
                public String SearchCriteria { get; set; }
                public Result[] Results { get; set; }
            }
            /// <summary>
            /// One decoded variable: Variable is the label that VIN_Searched matches on, and Value
            /// is the text it copies.
            /// </summary>
            public class Result
            {
                public String Value { get; set; }
                public String ValueId { get; set; }
                public String Variable { get; set; }
                public int VariableId { get; set; }
            }

            /// <summary>
            /// Returns the raw DecodeVin JSON text. It returns an empty string on a non-success
            /// status or on any exception. It blocks on .Result.
            /// </summary>
            public static String Data_Searched(String VIN)
            {
                // Trimming slashes from the base keeps the joined path from holding a doubled
                // slash before /vehicles.
                String _Url = Base_Url.Trim('/').Trim('/') + "/vehicles/DecodeVin/" + VIN + "?format=json";

                String _Json = "";
                HttpClient httpClient = new HttpClient();

                httpClient.BaseAddress = new Uri(_Url);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                try
                {
                    var response = httpClient.GetAsync(_Url).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        _Json = response.Content.ReadAsStringAsync().Result;


                    }
                }
                catch (Exception ex)
                {

                }
                return _Json;
            }
            /// <summary>
            /// Calls DecodeVin and returns both the parsed response and a VehicleInfoFromNHTSA
            /// built from it. On failure, the response has an empty Results array, so every picked
            /// field is null, but VIN still echoes the argument.
            /// </summary>
            public static (VIN_Search_Results, VehicleInfoFromNHTSA) VIN_Searched(String VIN)
            {
                VIN_Search_Results vIN_Search_Results = new VIN_Search_Results();
                String _Base_Url = Base_Url.Trim('/');
                string _Url = _Base_Url + "/vehicles/DecodeVin/" + VIN + "?format=json";
                HttpClient httpClient = new HttpClient();

                httpClient.BaseAddress = new Uri(_Url);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                try
                {
                    var response = httpClient.GetAsync(_Url).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        vIN_Search_Results = JsonConvert.DeserializeObject<VIN_Search_Results>(response.Content.ReadAsStringAsync().Result);


                    }
                }
                catch (Exception ex)
                {

                }
                // DeserializeObject can return null, and the JSON may lack Results. Normalising
                // both lets the lookups below run on an empty array instead of throwing.
                if (vIN_Search_Results == null)
                    vIN_Search_Results = new VIN_Search_Results();
                if (vIN_Search_Results.Results == null)
                    vIN_Search_Results.Results = new Result[0];
                // Each field takes the first result whose lower-cased Variable contains the phrase
                // as a substring; for example, a result with Variable "Make" and Value "FORD"
                // gives Make = "FORD".
                VehicleInfoFromNHTSA vehicleInfoFromNHTSA = new VehicleInfoFromNHTSA()
                {
                    Year = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("model year"))?.FirstOrDefault()?.Value,
                    Make = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("make"))?.FirstOrDefault()?.Value,
                    Model = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("model"))?.FirstOrDefault()?.Value,
                    VehicleType = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("vehicle type"))?.FirstOrDefault()?.Value,
                    BodyClass = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("body class"))?.FirstOrDefault()?.Value,
                    Series = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("series"))?.FirstOrDefault()?.Value,
                    TrailerBodyType = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("trailer body type"))?.FirstOrDefault()?.Value,
                    TrailerLength = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("trailer length"))?.FirstOrDefault()?.Value,
                    Axles = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("axles"))?.FirstOrDefault()?.Value,
                    FuelType = vIN_Search_Results.Results.Where(a => a.Variable.ToLower().Contains("fuel type"))?.FirstOrDefault()?.Value,
                    VIN = VIN
                };
                return (vIN_Search_Results, vehicleInfoFromNHTSA);
            }

        }
        /// <summary>
        /// Scrapes by VIN, or by plate only when VIN is blank, and then lets the decoded VIN data
        /// override the scraped make, model and type fields. ManufacturerName, Plate, State and
        /// PlateDate come only from the scrape.
        /// </summary>
        public static VehicleInfo checkForVIN(string VIN, string PlateNumber = "")
        {

            VehicleInfo vehicleInfo = new VehicleInfo() { VIN = VIN };
            string url = $"https://dcontrol.com/vin/{VIN}";
            if (string.IsNullOrWhiteSpace(VIN) && !string.IsNullOrWhiteSpace(PlateNumber))
            {
                url = $"https://dcontrol.com/plate/{PlateNumber}";
            }
            try
            {
                var web = new HtmlWeb();
                var doc = web.Load(url);
                var tableNodes = doc.DocumentNode.SelectNodes("//table");
                // keyWords and keyWordNames are parallel lists: the label at index i on the page
                // fills the property named at index i, so "Model Year" fills Year.
                List<string> keyWords = new List<string>() { "Make", "Model", "Model Year", "Vehicle Type", "Body Class", "Manufacturer Name", "Trailer Body Type" };
                List<string> keyWordNames = new List<string>() { "Make", "Model", "Year", "VehicleType", "BodyClass", "ManufacturerName", "TrailerBodyType" };
                List<string> PlateKeyWords = new List<string>() { "Date", "State", "License Plate" };
                // Expected column headings of the unit table, in page order. A heading's index
                // here is used as the line index inside a matched row, so "Unit State" is index 3
                // and "License Plate" is index 4.
                PlateKeyWords = $"Unit\r\nUnit Type\r\nUnit Make\r\nUnit State\r\nLicense Plate\r\nUnit VIN".Split(new[] { "\r\n" },
                    StringSplitOptions.RemoveEmptyEntries).ToList();
                var rows = new List<string>();
                var rows1 = new List<string>();
                var tagList = new List<string>();
                foreach (var tbl in tableNodes)
                {
                    foreach (var row in tbl.Descendants("tr").Skip(0))
                    {
                        var tds = row.Elements("td");
                        foreach (var tdNode in tds)
                        {
                            tagList.Add($"{tdNode.InnerStartIndex}_{tdNode.InnerText.Trim()}");
                        }
                    }
                    // Label matching is case-insensitive for vehicle details but case-sensitive
                    // for the unit headings.
                    int detailLabelCount = keyWords.Where(a => tbl.InnerText.ToUpper().Contains(a.ToUpper().Trim())).Count();
                    int plateHeadingCount = PlateKeyWords.Where(a => tbl.InnerText.Contains(a)).Count();

                    // A table counts as a detail table when at least five of the seven labels
                    // appear (7 - 2 = 5), which tolerates a page that omits a couple of labels.
                    if (detailLabelCount == keyWords.Count || detailLabelCount >= keyWords.Count - 2)
                    {
                        // A triple newline separates cells in InnerText here, so each chunk
                        // normally starts with its label, as in "Make\n\nFORD".
                        var tableRows = tbl.InnerText.Split(new[] { "\n\n\n" },
                    StringSplitOptions.RemoveEmptyEntries).ToList();
                        rows1.AddRange(tableRows);
                    }
                    // A unit table qualifies only if all six headings appear.
                    if (plateHeadingCount == PlateKeyWords.Count)
                    {
                        var tableRows = tbl.InnerText.Split(new[] { "\n\n\n" },
                    StringSplitOptions.RemoveEmptyEntries).ToList();
                        rows1.AddRange(tableRows);
                    }
                    // Every table's text is kept in rows regardless of match, for the date search
                    // further down.
                    rows.Add(tbl.InnerText);
                }
                foreach (var keyWord in keyWords)
                {
                    var propertyName = keyWordNames[keyWords.IndexOf(keyWord)];
                    // The first chunk starting with the label is taken, with the label removed and
                    // the rest upper-cased. With no match, the property is set to null.
                    vehicleInfo[propertyName] = rows1.Where(a => a.StartsWith(keyWord)).Select(a => a.Replace(keyWord, "").Trim().ToUpper()).FirstOrDefault();
                }
                if (string.IsNullOrWhiteSpace(vehicleInfo.VIN))
                {
                    // In a plate search the VIN comes from the page: the first chunk beginning
                    // with "VIN" in any case, with that prefix stripped.
                    vehicleInfo.VIN = rows1.Where(a => a.ToUpper().StartsWith("VIN")).Select(a => a.Replace("VIN", "").Trim().ToUpper()).FirstOrDefault();
                }
                // A row is matched only when every value it is compared with is present, so a
                // missing Make, VIN or vehicle type leaves the plate unset without ending parsing.
                var plateRow = rows1.Where(a => vehicleInfo.Make != null && vehicleInfo.VIN != null && vehicleInfo.VehicleType != null
                    && a.ToUpper().Contains(vehicleInfo.Make.Split(' ')[0].Trim()) && a.ToUpper().Contains(vehicleInfo.VIN)
                    && a.ToUpper().Contains(vehicleInfo.VehicleType)).FirstOrDefault();
                // Fallback match that drops the make, for rows where the make is written
                // differently.
                if (plateRow == null)
                {
                    plateRow = rows1.Where(a => vehicleInfo.VIN != null && vehicleInfo.VehicleType != null && a.ToUpper().Contains(vehicleInfo.VIN) && a.ToUpper().Contains(vehicleInfo.VehicleType)).FirstOrDefault();

                }
                if (plateRow != null)
                {
                    // Collapsing doubled newlines turns the row into one line per cell, so the
                    // heading indexes line up with the values.
                    var arr = plateRow.Replace("\n\n", "\n").Split('\n');
                    vehicleInfo.Plate = arr[PlateKeyWords.IndexOf("License Plate")].Trim();
                    vehicleInfo.State = arr[PlateKeyWords.IndexOf("Unit State")].Trim();

                }
                // Searches every table, not just the matched ones, for a day-month-year token such
                // as 12-JAN-05 (one or two digits, three capital letters, one or two digits) and
                // keeps the match of each table that has one.
                var plateDates = rows.Where(a => System.Text.RegularExpressions.Regex.IsMatch(a, $"[0-9]{{1,2}}\\-[A-Z]{{3}}\\-[0-9]{{1,2}}")).Select(a => System.Text.RegularExpressions.Regex.Match(a, $"[0-9]{{1,2}}\\-[A-Z]{{3}}\\-[0-9]{{1,2}}").Value).ToList();
                // Only the first match is used. It is parsed with DateTime.TryParse under the
                // current culture and stored as yyyy-MM-dd, or null if none matched or parsing
                // failed.
                vehicleInfo.PlateDate = plateDates != null && plateDates.Count > 0 ? DateTime.TryParse(plateDates[0], out var parsedDate) ? parsedDate.ToString("yyyy-MM-dd") : null : null;

            }
            catch (Exception ex)
            {

            }
            // Decoding uses the VIN argument, not a VIN scraped from the page, and it runs even
            // when the scrape failed.
            var decoded = VehicleInfoFromNHTSA.VIN_Searched(VIN);
            // Decoded values replace scraped ones only when a make was decoded, so an empty decode
            // leaves the scraped fields in place.
            if (decoded.Item2 != null && !string.IsNullOrWhiteSpace(decoded.Item2.Make))
            {
                vehicleInfo.Year = decoded.Item2?.Year;
                vehicleInfo.Make = decoded.Item2?.Make;
                vehicleInfo.Model = decoded.Item2?.Model;
                vehicleInfo.VehicleType = decoded.Item2?.VehicleType;
                vehicleInfo.BodyClass = decoded.Item2?.BodyClass;
                vehicleInfo.TrailerBodyType = decoded.Item2?.TrailerBodyType;
                vehicleInfo.VIN = decoded.Item2?.VIN;
            }
            return vehicleInfo;
        }
    }
}
