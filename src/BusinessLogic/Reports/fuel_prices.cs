/*
 * Scrapes fuel data from two public web pages and turns it into objects the reports code can use.
 * The diesel half loads a state's price page and groups the lines of its price table into runs. It
 * then takes the last entry of the run carrying each FuelPeriod label.
 * displayDieselPriceForTheState and getDieselPriceList call the two-argument overload, and
 * getDieselPriceList keeps a whole-list result for an hour in a static field. The tax half parses
 * a quarter's rate table into IFTA_Table rows, numbering their slots with a static counter and
 * writing them through a reflection indexer; getAndSaveIFTA_Rates normalises the quarter with
 * formatQuarter and builds INSERT statements for rows whose state, rate and quarter key is not yet
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Dynamic;
using System.Windows.Forms;
using System.Data;
using HtmlAgilityPack;


namespace ELNEBEX.BusinessLogic.Reports
{
    public class fuel_prices
    {
        /// <summary>
        /// Cache shared by all callers of getDieselPriceList. It starts with priceUpdated at
        /// DateTime.MinValue and priceList null, so the first call always takes the refresh branch
        /// before priceList is read.
        /// </summary>
        public static LastDieselPriceUpdate lastDieselPriceUpdate = new LastDieselPriceUpdate();

        ///DIESEL
        public static string dieselPriceAverageFromAAA(string state)
        {
            // Fallback result, returned when no group carries the current-average label or when
            // any step inside the try block throws.
            string dieselAverage = "$ 0.00";
            var Url = Helper.publicSite("gasprices.aaa.com") + "/?state=" + state;
            var web = new HtmlWeb();

            // The page is loaded outside the try block, so a failed download reaches the caller
            // instead of yielding the fallback, unlike in the two-argument overload.
            var doc = web.Load(Url);
            List<List<string>> mainList = new List<List<string>>() { };

            try
            {
                string inXpath = "";
                inXpath = "//*[@id=\"maincontent\"]/div[4]";
                inXpath = "//*[@id=\"maincontent\"]";
                // Selects the element with id maincontent. The null-conditionals make nodes null
                // when the document is missing, and iterating it then throws inside the try, which
                // keeps the fallback.
                var nodes = doc?.DocumentNode?.SelectNodes(inXpath);
                // Nodes() walks the child nodes of every selected element. Only a child whose text
                // holds the Mid-Grade header line and all five period labels is treated as the
                // price table.
                foreach (var node in nodes.Nodes())
                {

                    if (
                         node.InnerText.Contains("Mid-Grade\n")
                                    && node.InnerText.Contains(FuelPeriod.CurrentAverage)
                                    && node.InnerText.Contains(FuelPeriod.YesterdayAverage)
                                    && node.InnerText.Contains(FuelPeriod.WeekAgoAverage)
                                    && node.InnerText.Contains(FuelPeriod.MonthAgoAverage)
                                    && node.InnerText.Contains(FuelPeriod.YearAgoAverage)
                        )
                    {
                        // Consecutive non-blank lines are trimmed and grouped. A blank line closes
                        // a group only when it already holds more than two lines, so a short group
                        // keeps growing across blank lines, and lines after the last blank line
                        // are never added. For example, the lines Current Avg., $3.10, $3.20,
                        // $3.30 and $3.90 followed by a blank line become one group of five.
                        var nodeLines = node.InnerText.Split('\n');
                        if (nodeLines.Length > 0)
                        {
                            List<string> nodeList = new List<string>();
                            for (int i = 0; i < nodeLines.Length; i++)
                            {
                                if (!string.IsNullOrWhiteSpace(nodeLines[i]))
                                {
                                    nodeList.Add(nodeLines[i].Trim());
                                }
                                else
                                {
                                    if (nodeList.Count > 2)
                                    {
                                        mainList.Add(nodeList);

                                        nodeList = new List<string>();

                                    }
                                }
                            }
                        }
                    }
                }
                // List.Contains compares whole entries, so the label must stand alone on its
                // trimmed line. The last entry of the first such group is returned, which is $3.90
                // in the example above. A null group throws here and the fallback is kept.
                List<string> currentArray = mainList.Where(a => a.Contains(FuelPeriod.CurrentAverage)).FirstOrDefault();
                dieselAverage = currentArray[currentArray.Count - 1];
            }
            catch { }

            return dieselAverage;
        }

        /// <summary>
        /// Same scan as the string overload, but it returns every period at once. Both the load and
        /// the parse sit inside try blocks and a missing maincontent element is checked, so
        /// failures come back as a holder whose unfilled fields are null.
        /// </summary>
        public static periodic_prices dieselPriceAverageFromAAA(string state, bool getAllValues)
        {
            var Url = Helper.publicSite("gasprices.aaa.com") + "/?state=" + state;
            periodic_prices periodicPricesHolder = new periodic_prices();
            try
            {
                var web = new HtmlWeb();

                var doc = web.Load(Url);
                List<List<string>> mainList = new List<List<string>>() { };
                try
                {
                    string inXpath = "";
                    inXpath = "//*[@id=\"maincontent\"]/div[4]";
                    inXpath = "//*[@id=\"maincontent\"]";
                    var nodes = doc?.DocumentNode?.SelectNodes(inXpath);
                    if (nodes != null)
                    {
                        foreach (var node in nodes.Nodes())
                        {

                            if (
                                    node.InnerText.Contains("Mid-Grade\n")
                                            && node.InnerText.Contains(FuelPeriod.CurrentAverage)
                                            && node.InnerText.Contains(FuelPeriod.YesterdayAverage)
                                            && node.InnerText.Contains(FuelPeriod.WeekAgoAverage)
                                            && node.InnerText.Contains(FuelPeriod.MonthAgoAverage)
                                            && node.InnerText.Contains(FuelPeriod.YearAgoAverage)
                                )
                            {
                                var nodeLines = node.InnerText.Split('\n');
                                if (nodeLines.Length > 0)
                                {
                                    List<string> nodeList = new List<string>();
                                    for (int i = 0; i < nodeLines.Length; i++)
                                    {
                                        if (!string.IsNullOrWhiteSpace(nodeLines[i]))
                                        {
                                            nodeList.Add(nodeLines[i].Trim());
                                        }
                                        else
                                        {
                                            if (nodeList.Count > 2)
                                            {
                                                mainList.Add(nodeList);
                                                nodeList = new List<string>();
                                                // Every group after the first begins with the state
                                                // code. This adds one entry at the front and leaves
                                                // the last entry, the value read below, unchanged.
                                                nodeList.Add(state);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // state is set only when the element was found. Each period takes the last
                        // entry of the first group whose trimmed lines include its label, or null
                        // when none does.
                        periodicPricesHolder.state = state;
                        periodicPricesHolder.current = mainList.Where(a => a.Contains(FuelPeriod.CurrentAverage)).FirstOrDefault()?.LastOrDefault();
                        periodicPricesHolder.yesterday = mainList.Where(a => a.Contains(FuelPeriod.YesterdayAverage)).FirstOrDefault()?.LastOrDefault();
                        periodicPricesHolder.weekAgo = mainList.Where(a => a.Contains(FuelPeriod.WeekAgoAverage)).FirstOrDefault()?.LastOrDefault();
                        periodicPricesHolder.monthAgo = mainList.Where(a => a.Contains(FuelPeriod.MonthAgoAverage)).FirstOrDefault()?.LastOrDefault();
                        periodicPricesHolder.yearAgo = mainList.Where(a => a.Contains(FuelPeriod.YearAgoAverage)).FirstOrDefault()?.LastOrDefault();

                    }
                }
                catch { }

            }
            catch { }

            return periodicPricesHolder;
        }


        /// <summary>
        /// Row labels as they appear on the price page. They are matched as substrings of the table
        /// text in the node filter and as whole trimmed lines when picking groups, so a change in
        /// spacing or punctuation affects both.
        /// </summary>
        public class FuelPeriod
        {
            public const string CurrentAverage = "Current Avg.";
            public const string YesterdayAverage = "Yesterday Avg.";
            public const string WeekAgoAverage = "Week Ago Avg.";
            public const string MonthAgoAverage = "Month Ago Avg.";
            public const string YearAgoAverage = "Year Ago Avg.";
        }


        /// <summary>
        /// One state's prices as raw page text with the dollar sign included, for example $3.45. A
        /// field is null when its label was not found or the scrape failed.
        /// </summary>
        public class periodic_prices
        {
            public string state { get; set; }
            public string current { get; set; }
            public string yesterday { get; set; }
            public string weekAgo { get; set; }
            public string monthAgo { get; set; }
            public string yearAgo { get; set; }
        }






        /// <summary>
        /// Builds display text and a state-to-price map for the states found in the addresses. Font
        /// is disposable, and the caller receives the bold Font and owns it.
        /// </summary>
        public static (string str, Dictionary<string, Double> stateAndDieselPriceHolder, Font fnt) displayDieselPriceForTheState(List<string> addresses)
        {
            string priceLines = "";
            Dictionary<string, Double> stateAndDieselPriceHolder = new Dictionary<string, double>();
            Font myFontBold = new Font(Helper.font_name, 10, FontStyle.Bold);
            List<string> stateInfo = new List<string>();

            foreach (var add in addresses)
            {
                // Looks for two capitals, whitespace, five or more digits, a comma, whitespace,
                // and two or more of the letters U and S. For Dallas, TX 75201, USA the match is
                // TX 75201, US and the state is TX. Regex.Match never returns null; with no match
                // Value is empty and the address is skipped.
                var match = System.Text.RegularExpressions.Regex.Match(add, @"[A-Z]{2}\s[0-9]{5,}\,\s[US]{2,}");
                if (match != null && match.Value != null && !string.IsNullOrWhiteSpace(match.Value))
                {
                    var dieselPriceState = match.Value.Substring(0, 2);
                    // One page request is made per matching address, before the duplicate check
                    // below, so a repeated state is fetched again and then dropped.
                    var dieselPrice = dieselPriceAverageFromAAA(dieselPriceState, true).current;

                    double d;
                    // The price is parsed in the invariant culture after the dollar sign is
                    // removed, so $3.89 gives 3.89. A missing or unparsable price skips the
                    // address, and stateInfo keeps only the first address for each state.
                    if (
                                dieselPrice != null &&
                                double.TryParse(dieselPrice.Replace("$", "").Trim(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out d) &&
                                dieselPriceState.Length > 1 &&
                                !stateInfo.Contains(dieselPriceState))
                    {
                        priceLines += dieselPriceState + " Average Diesel Price: " + dieselPrice + " / galon" + "\n";

                        try
                        {
                            // This key check follows the same rule as stateInfo, so Add never
                            // meets a duplicate key here.
                            if (!stateAndDieselPriceHolder.ContainsKey(dieselPriceState))
                            {
                                stateAndDieselPriceHolder.Add(dieselPriceState, d);
                            }

                        }
                        catch { }
                        stateInfo.Add(dieselPriceState);
                    }
                }
            }


            return (str: priceLines, stateAndDieselPriceHolder: stateAndDieselPriceHolder, fnt: myFontBold);

        }

        /// <summary>
        /// Returns the cached object when it is under 60 minutes old and its list is non-empty.
        /// Otherwise it scrapes each two-letter code from Helper._states_US_CA one after another
        /// and replaces the cache.
        /// </summary>
        public static LastDieselPriceUpdate getDieselPriceList()
        {
            LastDieselPriceUpdate lastDieselPriceUpdateHolder = new LastDieselPriceUpdate();

            List<periodic_prices> priceList = new List<periodic_prices>();
            // With the initial cache, priceUpdated is DateTime.MinValue, so the first test is true
            // and || short-circuits before the still-null priceList is read. A refresh that yields
            // no states leaves the list empty and forces another refresh on the next call.
            if (lastDieselPriceUpdate.priceUpdated < DateTime.Now.AddMinutes(-60) || lastDieselPriceUpdate.priceList.Count < 1)
            {
                // Entries of the pipe-separated list that are not exactly two characters long are
                // skipped. Each kept code costs one page request.
                foreach (var state in Helper._states_US_CA.Split('|'))
                {
                    if (state.Length == 2)
                    {
                        priceList.Add(dieselPriceAverageFromAAA(state, true));
                    }
                }




                lastDieselPriceUpdateHolder.priceUpdated = DateTime.Now;
                lastDieselPriceUpdateHolder.priceList = priceList;
                // The new holder replaces the static reference and is also returned, so callers
                // share the cached object and its list.
                lastDieselPriceUpdate = lastDieselPriceUpdateHolder;

            }
            else
            {
                // The cached object itself is returned, not a copy.
                lastDieselPriceUpdateHolder = lastDieselPriceUpdate;
            }



            return lastDieselPriceUpdateHolder;

        }


        /// <summary>
        /// Snapshot used by getDieselPriceList: the time the prices were scraped and one
        /// periodic_prices per state.
        /// </summary>
        public class LastDieselPriceUpdate
        {

            public DateTime priceUpdated { get; set; }
            public List<periodic_prices> priceList { get; set; }

        }

        ///IFTA
        private static int columnCounterTracker = (100);
        /// <summary>
        /// Downloads the tax table for a quarter code in page form, as made by formatQuarter with
        /// forDB false, and turns it into IFTA_Table objects. Header rows become objects whose
        /// slots hold the header text with _US and _Can suffixes, and each jurisdiction row becomes
        /// one object with two slots per cell. The static columnCounterTracker numbers the slots
        /// and is reset to 100 at the start of every row, so a row's first cell writes
        /// iftaColumn101 and iftaColumn102.
        /// </summary>
        public static List<IFTA_Table> iftaRatesFromIFTA(string quarterr = "2Q2022")
        {
            var Url = Helper.publicSite("www.iftach.org") + "/taxmatrix4/Taxmatrix.php?QY=" + quarterr;
            var web = new HtmlWeb();
            var doc = web.Load(Url);
            List<List<string>> mainList = new List<List<string>>() { };

            List<string> strValues = new List<string>();
            List<string> strValues2 = new List<string>();
            List<string> strValues3 = new List<string>();
            List<string> strValues4 = new List<string>();
            List<string> strValues5 = new List<string>();
            List<HtmlNode> stateValues = new List<HtmlNode>();

            List<string> strList;
            List<string> strList2;
            List<string> list;
            List<string> stateList;
            List<string> priceList;

            List<IFTA_Table> iftaTableList;
            IFTA_Table iftaTable;

            try
            {
                string inXpath = "";
                inXpath = "//*[@id=\"maincontent\"]/div[4]";
                inXpath = "//*[@id=\"main2\"]";
                inXpath = "//*[@id=\"rwd-table-large\"]";
                // Selects the table with id rwd-table-large. A missing table leaves nodes null,
                // and the first pass then throws into the catch that closes this try.
                var nodes = doc?.DocumentNode?.SelectNodes(inXpath);

                List<string> mainColumns = new List<string>();
                mainColumns.Add("State / Province"); mainColumns.Add("Rate"); mainColumns.Add("Gasoline"); mainColumns.Add("Special Diesel"); mainColumns.Add("Gasohol"); mainColumns.Add("Propane"); mainColumns.Add("LNG");


                // First pass: for each thead or tr that is a direct child of the table, every
                // child node is appended to stateValues in document order. The list thus holds the
                // header tr elements from thead followed by the td cells of each body row; only tr
                // and td entries are used later.
                foreach (var node in nodes.Nodes())
                {
                    try
                    {
                        if (node.Name == "thead")
                        {
                            var innerHTML = node.InnerHtml;
                            strValues.Add(node.OuterHtml);
                            foreach (HtmlNode innerNode in node.ChildNodes)
                            {
                                var innerHTMLInner = innerNode.OuterHtml;
                                strValues2.Add(innerNode.OuterHtml);
                                stateValues.Add(innerNode);

                                foreach (HtmlNode innerNode2 in innerNode.ChildNodes)
                                {
                                    var innerHTMLInner2 = innerNode2.OuterHtml;
                                    strValues3.Add(innerNode2.OuterHtml);
                                    strValues4.Add(innerNode2.InnerHtml);

                                }
                            }
                        }
                        else if (node.Name == "tr")
                        {
                            var innerHTML = node.InnerHtml;
                            strValues.Add(node.OuterHtml);
                            foreach (HtmlNode innerNode in node.ChildNodes)
                            {
                                var innerHTMLInner = innerNode.OuterHtml;
                                strValues2.Add(innerNode.OuterHtml);
                                stateValues.Add(innerNode);

                                foreach (HtmlNode innerNode2 in innerNode.ChildNodes)
                                {
                                    var innerHTMLInner2 = innerNode2.OuterHtml;
                                    strValues3.Add(innerNode2.OuterHtml);
                                    strValues4.Add(innerNode2.InnerHtml);

                                }
                            }
                        }
                    }
                    catch { }


                }


                foreach (var node in nodes.Nodes())
                {
                    if (node.Name == "thead" || node.Name == "tr")
                    {
                        if (node.HasChildNodes)
                        {
                            foreach (HtmlNode innerNode in node.ChildNodes)
                            {
                                if (innerNode.HasChildNodes)
                                {
                                    foreach (HtmlNode innerNode2a in innerNode.ChildNodes)
                                    {
                                        if (innerNode2a.HasChildNodes)
                                        {
                                            foreach (HtmlNode innerNode2 in innerNode2a.ChildNodes)
                                            {


                                                if (innerNode2.HasChildNodes)
                                                {
                                                    strValues5.Add(innerNode2.InnerText);
                                                }
                                                else
                                                {
                                                    strValues5.Add(innerNode2.InnerText);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            strValues5.Add(innerNode2a.InnerText);
                                        }
                                    }
                                }
                                else
                                {
                                    strValues5.Add(innerNode.InnerText);
                                }
                            }
                        }
                        else
                        {
                            strValues5.Add(node.InnerText);
                        }


                    }
                }


            }
            catch { }



            mainList = new List<List<string>>() { };
            strList = new List<string>();
            foreach (string str in strValues5)
            {
                if (!str.Contains("(") && !str.Contains(")"))
                {
                    strList.Add(str.Trim());
                }
                else
                {
                    if (strList.Count > 2)
                    {
                        mainList.Add(strList);
                        strList = new List<string>();
                        strList.Add(str);


                    }
                }
            }

            strList2 = new List<string>();
            list = new List<string>();
            stateList = new List<string>();
            priceList = new List<string>();
            iftaTableList = new List<IFTA_Table>();
            iftaTable = new IFTA_Table();
            // Final pass over the collected nodes. A tr here is a header row. A td whose first
            // text holds parentheses starts a new jurisdiction row, and every other td fills the
            // next two slots of the current row.
            foreach (HtmlNode hn in stateValues)
            {

                if (hn.Name == "tr")
                {
                    iftaTable = new IFTA_Table();
                    // Each header cell with non-blank text writes two slots. With three such cells
                    // A, B and C, slots 101 to 106 receive A_US, A_Can, B_US, B_Can, C_US and
                    // C_Can.
                    columnCounterTracker = (100);
                    foreach (HtmlNode hn2 in hn.ChildNodes)
                    {
                        if (!string.IsNullOrWhiteSpace(hn2.InnerText.Trim()))
                        {
                            strList2.Add(hn2.InnerText);
                            list.Add(hn2.InnerText + "_US");
                            list.Add(hn2.InnerText + "_Can");
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = hn2.InnerText + "_US";
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = hn2.InnerText + "_Can";
                        }
                    }
                    // iftaColumn103 is set only when at least two header cells had text, so a
                    // header row with fewer is not added.
                    if (iftaTable.iftaColumn103 != null)
                    {
                        iftaTableList.Add(iftaTable);
                    }
                    columnCounterTracker = (100);
                }
                if (hn.Name == "td")
                {
                    stateList.Add(hn.InnerText);
                    // Non-blank texts of the cell's child nodes. A cell with one text node yields
                    // one entry, so the first and last used below are the same text. In a cell
                    // with several parts, the first part goes to one slot and the last part to the
                    // next.
                    var currentHolder = hn.ChildNodes.Where(a => !string.IsNullOrWhiteSpace(a.InnerText)).Select(a => a.InnerText).ToList();

                    if (currentHolder != null
                            && currentHolder.Count > 0
                            && currentHolder.First().Contains('(')
                            && currentHolder.First().Contains(')')
                        )
                    {
                        // The row built so far is stored before a new one begins. A row is
                        // therefore added only when the next jurisdiction cell appears, or after
                        // the loop.
                        iftaTableList.Add(iftaTable);
                        iftaTable = new IFTA_Table();
                        // Resetting the shared counter makes the jurisdiction cell write 101 and
                        // 102, the second cell 103 and 104, the third 105 and 106, and the fourth
                        // 107 and 108.
                        columnCounterTracker = (100);
                        priceList.Add(currentHolder.FirstOrDefault());
                        priceList.Add(currentHolder.LastOrDefault());
                        columnCounterTracker++;
                        iftaTable[$"iftaColumn{columnCounterTracker}"] = currentHolder.FirstOrDefault() ?? "";
                        columnCounterTracker++;
                        iftaTable[$"iftaColumn{columnCounterTracker}"] = currentHolder.LastOrDefault() ?? "";

                    }
                    else
                    {
                        // Continues the current row from wherever the counter stands.
                        if (currentHolder.Count > 0)
                        {
                            priceList.Add(currentHolder.FirstOrDefault());
                            priceList.Add(currentHolder.LastOrDefault());
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = currentHolder.FirstOrDefault() ?? "";
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = currentHolder.LastOrDefault() ?? "";
                        }
                        else
                        {
                            // A blank cell still takes two empty slots, so the cells after it keep
                            // their positions, which DieselRate relies on.
                            priceList.Add("");
                            priceList.Add("");
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = "";
                            columnCounterTracker++;
                            iftaTable[$"iftaColumn{columnCounterTracker}"] = "";
                        }


                    }

                }
            }

            // Adds the last row, which no following jurisdiction cell pushed. DieselRate never
            // returns blank, so in effect only a non-blank State is required.
            if (!string.IsNullOrWhiteSpace(iftaTable.DieselRate) && !string.IsNullOrWhiteSpace(iftaTable.State))
            {
                iftaTableList.Add(iftaTable);
            }


            return iftaTableList;

        }

        /// <summary>
        /// Returns the counter's current value and then increments it.
        /// </summary>
        private static int colCounterUse()
        {
            return columnCounterTracker++;
        }

        /// <summary>
        /// Converts a quarter code between page form (digit, Q, year) and database form (Q, digit,
        /// underscore, year). Input of four characters or fewer is returned unchanged. For example,
        /// 3Q2025 with forDB true has marker 3Q, digit 3 from index 0 and year 2025, giving
        /// Q3_2025. Q3_2025 with forDB false takes the digit from index 1 and trims the underscore,
        /// giving 3Q2025.
        /// </summary>
        internal static string formatQuarter(string inputStr, bool forDB = false)
        {
            string myValue = inputStr;
            if (inputStr.Length > 4)
            {
                var quarterMarker = inputStr.Substring(0, 2);
                var qIndex = inputStr.IndexOf('Q');
                var quarterNumber = inputStr.Substring(qIndex == 0 ? 1 : 0, 1);
                // Removing the marker and trimming underscores, hyphens and spaces leaves the
                // year, so both Q3-2025 and 3Q 2025 give 2025.
                var year = inputStr.Replace(quarterMarker, "").Trim('_').Trim('-').Trim();
                // A two-digit year is widened to four digits. For example, "2Q_22" gives year =
                // "2022".
                if (year.Length < 4)
                {
                    year = "20" + year;
                }

                if (forDB)
                {
                    myValue = $"Q{quarterNumber}_{year}";
                }
                else
                {
                    myValue = $"{quarterNumber}Q{year}";
                }

            }
            return myValue;
        }


        /// <summary>
        /// Fetches a quarter's rates and inserts rows that are new. It returns the generated INSERT
        /// text under the name ifta_m_table, the parsed rows, and the quarter in database form.
        /// </summary>
        public static (string ifta_m_table, List<IFTA_Table> iftaTable, string thisQ) getAndSaveIFTA_Rates(string thisQuarterInput)
        {
            // The input is normalised to database form and then back to page form, so either
            // spelling of a quarter gives the same URL and the same stored quarter.
            var quarterNow = formatQuarter(thisQuarterInput,forDB: true);

            var quarterFromDB = formatQuarter(quarterNow,forDB:false);


            // After the round trip, the last four characters are the year, for example 2025 from
            // 3Q2025.
            var yr = quarterFromDB.Substring(quarterFromDB.Length - 4, 4);

            var returnData = fuel_prices.iftaRatesFromIFTA(quarterFromDB);


            string dateRangeString = "";
            // The first two characters select the first and last day of the quarter for
            // IFTA_Dates; 3Q gives the range from yr-07-01 to yr-09-30. An unknown prefix leaves
            // the range empty.
            switch (quarterFromDB.Substring(0, 2))
            {
                case ("Q1"):
                case ("1Q"):
                    dateRangeString = $"BETWEEN '{yr}-01-01' AND '{yr}-03-31'";
                    break;
                case ("Q2"):
                case ("2Q"):
                    dateRangeString = $"BETWEEN '{yr}-04-01' AND '{yr}-06-30'";
                    break;
                case ("Q3"):
                case ("3Q"):
                    dateRangeString = $"BETWEEN '{yr}-07-01' AND '{yr}-09-30'";
                    break;
                case ("Q4"):
                case ("4Q"):
                    dateRangeString = $"BETWEEN '{yr}-10-01' AND '{yr}-12-31'";
                    break;
                default:
                    dateRangeString = "";
                    break;
            }



            // Loads every stored row with a Keyy column made of state, rate rounded to four
            // places, and quarter. It is used below to skip rows already present.
            System.Data.DataTable ifta_m_table = DataAccess.getData.get_dt($@"SELECT *,CONCAT(IFTA_State,ROUND(IFTA_Rate,4),IFTA_Quarter) AS Keyy FROM tblIFTA_Table");
            string insertSQLHolder = "";
            // Single quotes are doubled here and in each value below, so the text can sit inside
            // SQL string literals.
            string quarterSql = quarterNow.Replace("'", "''");

            foreach (IFTA_Table entry in returnData)
            {

                string stateVal = entry.State.Trim().ToUpper();
                string rateVal = string.IsNullOrWhiteSpace(entry.DieselRate) ? "0" : entry.DieselRate;

                // Only two-letter states are stored. This drops header rows and rows whose first
                // cell had no code in parentheses.
                if (stateVal.Trim().Length == 2)
                {

                    // Built in the same order as Keyy, with the rate formatted to four decimals in
                    // the invariant culture. For TX, rate 0.2 and quarter Q3_2025 the key is
                    // TX0.2000Q3_2025.
                    string rowKey = $"{stateVal}{double.Parse(rateVal, System.Globalization.CultureInfo.InvariantCulture).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture)}{quarterNow}";

                    // Rows whose key is already in the loaded table are skipped. The check uses
                    // the table as loaded, so two parsed rows with the same key in one run are
                    // both queued.
                    if (ifta_m_table.Select($"Keyy = '{rowKey.Replace("'", "''")}'").Count() < 1)
                    {
                        var insertRow = $"INSERT IGNORE INTO tblIFTA_Table (" +
                          $"IFTA_TableID," +
                          $"IFTA_State,IFTA_Rate,IFTA_Quarter,IFTA_Dates)" +
                          $" VALUES(NULL,'{stateVal.Replace("'", "''")}',{double.Parse(rateVal, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture)},'{quarterSql}','{ dateRangeString.Replace("'", "''") }');";
                        // All statements are joined into one string, each ending in a semicolon,
                        // and sent in a single call below.
                        insertSQLHolder += insertRow;
                    }

                }
            }
            // Writes only when fewer than ten rows for this quarter were already stored and at
            // least one row is new. Once a quarter has ten or more rows, later runs still build
            // the statements but do not run them.
            if (ifta_m_table.Select($"IFTA_Quarter = '{quarterSql}'").Count() < 10 && insertSQLHolder.Length > 0)
            {
                DataAccess.updateData.updateQRY(insertSQLHolder);
            }


            return (ifta_m_table: insertSQLHolder, iftaTable: returnData, thisQ: quarterNow);

        }
        /// <summary>
        /// Forty text slots, iftaColumn101 to iftaColumn140, are filled two per table cell, so a
        /// row holds up to twenty cells. Slots are read and written by name through the reflection
        /// indexer.
        /// </summary>
        public class IFTA_Table
        {
            public string iftaColumn101 { get; set; }
            public string iftaColumn102 { get; set; }
            public string iftaColumn103 { get; set; }
            public string iftaColumn104 { get; set; }
            public string iftaColumn105 { get; set; }
            public string iftaColumn106 { get; set; }
            public string iftaColumn107 { get; set; }
            public string iftaColumn108 { get; set; }
            public string iftaColumn109 { get; set; }
            public string iftaColumn110 { get; set; }
            public string iftaColumn111 { get; set; }
            public string iftaColumn112 { get; set; }
            public string iftaColumn113 { get; set; }
            public string iftaColumn114 { get; set; }
            public string iftaColumn115 { get; set; }
            public string iftaColumn116 { get; set; }
            public string iftaColumn117 { get; set; }
            public string iftaColumn118 { get; set; }
            public string iftaColumn119 { get; set; }
            public string iftaColumn120 { get; set; }
            public string iftaColumn121 { get; set; }
            public string iftaColumn122 { get; set; }
            public string iftaColumn123 { get; set; }
            public string iftaColumn124 { get; set; }
            public string iftaColumn125 { get; set; }
            public string iftaColumn126 { get; set; }
            public string iftaColumn127 { get; set; }
            public string iftaColumn128 { get; set; }
            public string iftaColumn129 { get; set; }
            public string iftaColumn130 { get; set; }
            public string iftaColumn131 { get; set; }
            public string iftaColumn132 { get; set; }
            public string iftaColumn133 { get; set; }
            public string iftaColumn134 { get; set; }
            public string iftaColumn135 { get; set; }
            public string iftaColumn136 { get; set; }
            public string iftaColumn137 { get; set; }
            public string iftaColumn138 { get; set; }
            public string iftaColumn139 { get; set; }
            public string iftaColumn140 { get; set; }
            /// <summary>
            /// Scans the slots from 140 down to 101 and returns the name of the first non-blank
            /// one, storing its zero-based position in lastColumnWithValidDataIndex, for example 7
            /// for iftaColumn108. Setting i to 100 ends the loop. With all slots blank, it returns
            /// iftaColumn101 and leaves the index as it was.
            /// </summary>
            public string lastColumnWithValidData
            {

                get
                {
                    var myValue = "iftaColumn101";
                    for (int i = 140; i >= 101; i--)
                    {
                        if (!string.IsNullOrWhiteSpace($"{this[$"iftaColumn{i}"]}"))
                        {
                            myValue = $"iftaColumn{i}";
                            lastColumnWithValidDataIndex = i - 101;
                            i = 100;
                        }
                    }
                    return myValue;
                }



            }

            public int lastColumnWithValidDataIndex { get; set; }



            /// <summary>
            /// Strips all whitespace from the first slot and returns the two capitals found inside
            /// parentheses, so New Mexico (NM) gives NM. Without such a pair, Match.Value is empty
            /// and so is the result. A null first slot makes Regex.Replace throw
            /// ArgumentNullException.
            /// </summary>
            public string State
            {

                get
                {
                    var a = System.Text.RegularExpressions.Regex.Replace(iftaColumn101, @"\s", "");
                    var s = System.Text.RegularExpressions.Regex.Match(a, @"\([A-Z]{2}\)")?.Value?.ToString().Replace("(", "").Replace(")", "").Trim();

                    return s;
                }


            }
            /// <summary>
            /// Slot 107 holds the first text of the row's fourth cell. A blank slot reads as 0.
            /// </summary>
            public string DieselRate
            {

                get
                {
                    if (!string.IsNullOrWhiteSpace(this.iftaColumn107))
                    {
                        return this.iftaColumn107;
                    }
                    else
                    {
                        return "0";
                    }
                }


            }

            /// <summary>
            /// Reads or writes a property by name through reflection. For a name that is not a
            /// property, GetProperty returns null and the access throws NullReferenceException,
            /// which is what happens for counter values past 140.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

    }

}
