/*
 * Finds stop locations in free text, along with the dates, times and pickup or delivery words near
 * them. Each constructor cleans the text, runs regular expressions over it and records accepted
 * matches as date_based_time_address items, each tagged with a group string and a character offset
 * and sorted by offset. The one-argument constructor fills info_found and info_found_noZip, and
 * the two-argument one fills info_found_new. The static methods consume such a list to pair
 * addresses with nearby dates and times, settle one date and time per stop, or list every address
 * with its neighbours. Group strings and offsets are the only link between stages.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using HtmlAgilityPack;
using System.Data.Sql;
using System.Data.SqlClient;
using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.BusinessLogic.read_documents
{
    /// <summary>
    /// Results of one scan live in instance fields, and which ones get filled depends on the
    /// constructor. Under C# overload rules, a call with just a string binds to the one-argument
    /// constructor because it needs no default value filled in. The two-argument constructor
    /// therefore runs only when the bool is passed explicitly.
    /// </summary>
    public class stop_address_date_time
    {
        /// <summary>
        /// Set by the one-argument constructor: dates, times, states, bare zip numbers, keywords
        /// and addresses that carry a zip, in offset order. Stays null after the two-argument
        /// constructor.
        /// </summary>
        private List<date_based_time_address> lst;
        /// <summary>
        /// Set by the one-argument constructor: the same dates, times, states, zips and keywords,
        /// but with city-and-state addresses rewritten from the city file in place of addresses
        /// with a zip. Null after the two-argument constructor.
        /// </summary>
        private List<date_based_time_address> lst_noZip;
        /// <summary>
        /// Set only by the two-argument constructor, which writes nothing to lst or lst_noZip. Null
        /// after the one-argument constructor.
        /// </summary>
        private List<date_based_time_address> list_new_way;
        /// <summary>
        /// These getters hand out the field's list object itself, so callers see and change the
        /// same instance. They return null for lists that the chosen constructor did not fill.
        /// </summary>
        public List<date_based_time_address> info_found
        {
            get { return lst; }
        }
        public List<date_based_time_address> info_found_noZip
        {
            get { return lst_noZip; }
        }
        public List<date_based_time_address> info_found_new
        {
            get { return list_new_way; }
        }
        /// <summary>
        /// Builds lst and lst_noZip in three steps: load a city table, normalise the text, then
        /// collect matches that lie after the lower edge of some date's look-back window. When the
        /// text has no date matches, both lists stay empty.
        /// </summary>
        public stop_address_date_time(string raw_data_addressFinder)
        {
            #region get zip code and city info
            // Tab-separated city file read from a fixed local path. Every line needs at least
            // three fields (city, state, full state name); a shorter or blank line makes the
            // indexing below throw.
            string[] file_data = System.IO.File.ReadAllLines(@"C:/TalneVik/Cities-States.txt");
            DataTable dt = new DataTable();
            dt.Columns.Add("City", typeof(string));
            dt.Columns.Add("State", typeof(string));
            dt.Columns.Add("State_Full", typeof(string));
            foreach (string di_line in file_data)
            {
                string[] line_array = di_line.Split('\t');
                dt.Rows.Add(new object[] { line_array[0], line_array[1].ToString(), line_array[2].ToString() });
            }
            // Rows with a blank city are dropped and the rest are ordered longest city name first.
            // When several rows fit one address later, element [0] is therefore the longest name:
            // for a value containing both "ABC DEF" and "DEF" as city names, "ABC DEF" wins.
            var city_data = (from dr in dt.AsEnumerable().Where(dr => !string.IsNullOrWhiteSpace(dr["City"].ToString())).OrderByDescending(dr => dr["City"].ToString().Length)
                             select new CityAndState<string, string, string>(dr["City"].ToString(), dr["State"].ToString(), dr["State_Full"].ToString())).ToList();
            #endregion get zip code and city info

            #region get raw data and filter it
            string data = "";
            // Upper-casing first lets every pattern below use [A-Z] alone.
            data = raw_data_addressFinder.ToUpper();
            // Puts a space after a comma stuck to a letter, so "ABC,DE" becomes "ABC, DE" and the
            // two words separate.
            data = Regex.Replace(data, @",([A-Z]{1})", @", $1");
            // Joins a letter and a digit around a spaced hyphen: "X - 5" becomes "X 5".
            data = Regex.Replace(data, @"([A-Z]{1})\s\-\s([0-9]{1})", @"$1 $2");
            // Together with the next line, drops the comma between a two-letter code and a
            // following number, with or without a space. "DE, 12345" and "DE,12345" both become
            // "DE 12345", so the state-then-zip patterns below can match.
            data = Regex.Replace(data, @"([A-Z]{2})\,\s([0-9]{1})", @"$1 $2");
            data = Regex.Replace(data, @"([A-Z]{2})\,([0-9]{1})", @"$1 $2");
            // Brackets, asterisks, tabs and line breaks all turn into spaces, so an address split
            // across lines reads as one run of words.
            data = data.Replace("(", " ").Replace(")", " ");
            data = data.Replace("  ", " "); data = data.Replace("*", " "); data = data.Replace("\n", " ");
            data = data.Replace("\r", " "); data = data.Replace("\t", " "); data = data.Replace(",", ", ");
            // Rewrites year-first dates YYYY-MM-DD into MM/DD/YYYY; spaces around the hyphens are
            // allowed.
            data = Regex.Replace(data, @"([0-9]{4})\s?\-\s?([0-9]{2})\s?\-\s?([0-9]{2})", @"$2/$3/$1");
            string pretty_data = "";
            if (!string.IsNullOrWhiteSpace(data))
            {
                // Keeps letters, digits, '/', ':', space and '-' and drops everything else, commas
                // and periods included. After every appended character the whole string is scanned
                // to fold doubled separators, so runs such as "--" or "  " shrink to one.
                // char.IsLetterOrDigit also lets non-ASCII letters and digits through.
                foreach (char cc in data.ToCharArray())
                {
                    if (char.IsLetterOrDigit(cc) || cc.ToString() == "/" || cc.ToString() == ":" || cc.ToString() == " " || cc.ToString() == "-")
                    {
                        string this_char = cc.ToString();
                        pretty_data = pretty_data + this_char;
                        pretty_data = pretty_data.Replace("--", "-"); pretty_data = pretty_data.Replace("__", "_");
                        pretty_data = pretty_data.Replace("  ", " "); pretty_data = pretty_data.Replace("//", "/"); pretty_data = pretty_data.Replace("::", ":");
                    }
                }
            }
            data = pretty_data;
            data = data.Replace("  ", " "); data = data.Replace(",", " ");
            data = data.Replace("  ", " ");
            // Removes a slash and the letters that follow it up to a word end, so
            // "SHIPPER/CONSIGNEE" becomes "SHIPPER ". Slash groups made of digits keep their
            // digits, because the pattern needs letters after the slash.
            data = Regex.Replace(data, @"\/[A-Z]{1,}\b", " ");
            data = data.Replace("  ", " ");
            // Removes a hyphen and four digits that end a word. A five-digit code with a
            // four-digit suffix, such as "12345-6789", becomes "12345 " and then fits
            // \b[0-9]{5}\b.
            data = Regex.Replace(data, @"\-[0-9]{4}\b", " ");
            data = data.Replace("  ", " ");
            // The cleaned text replaces the argument. Every _index stored below is an offset into
            // this cleaned string, not into the caller's original text.
            raw_data_addressFinder = data;
            #endregion get raw data and filter it

            #region find addreses, dates, times and states
            // Matches a word of 3 to 30 letters, an optional comma, a state entry from
            // newRateCon.full_States, whitespace and five digits, as in "CITY ST 12345". All
            // patterns here run on the same cleaned string (upper-casing it again changes
            // nothing), so their indices share one coordinate space. MatchCollection is filled
            // lazily, so a RegexMatchTimeoutException surfaces when a loop below first enumerates
            // the collection, not on this line.
            MatchCollection TheMatches_address = Regex.Matches(raw_data_addressFinder.ToUpper(), @"[A-Z]{3,30}\s?\,?\s?\s?\b(" + String.Join("|", newRateCon.full_States.ToArray()) + @")+\b\s\s?\b[0-9]{5}", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
            // Matches one or two words of letters followed by a state entry, with no zip. The
            // first word is lazy, so the shortest leading word is tried first.
            MatchCollection TheMatches_noZip = Regex.Matches(raw_data_addressFinder.ToUpper(), @"\b[A-Z]{2,30}?\s?[A-Z]{2,30}\s\b(" + String.Join("|", newRateCon.full_States.ToArray()) + ")+", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
            // The date and time patterns come from newRateCon. Times are searched in the same
            // cleaned text, which is already upper case.
            MatchCollection TheMatches_dates = Regex.Matches(raw_data_addressFinder.ToUpper(), newRateCon.date_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_times = Regex.Matches(raw_data_addressFinder, newRateCon.time_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            // Joining with " | " puts literal spaces into the alternatives. The first entry must
            // be followed by a space, the last must be preceded by one, and the entries between
            // must be surrounded by spaces. A match can therefore carry spaces, which is why
            // values are trimmed when stored.
            MatchCollection TheMatches_states = Regex.Matches(raw_data_addressFinder.ToUpper(), @"(" + String.Join(" | ", newRateCon.full_States) + @")+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            // Matches any standalone five-digit number, whether or not it follows a state.
            MatchCollection TheMatches_zips = Regex.Matches(raw_data_addressFinder, @"\b[0-9]{5}\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            // Case-insensitive keyword match. The + lets keywords joined with no separator match
            // as one word.
            MatchCollection TheMatches_pickup = Regex.Matches(raw_data_addressFinder, @"\b(PICK|SHIPPER|STOP|CONSIGN|ORIGIN|SHIP|PU)+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            // DELIVER is tried first, but when the word continues, the trailing \b forces a
            // backtrack to DELIVERY, so both spellings match.
            MatchCollection TheMatches_deliver = Regex.Matches(raw_data_addressFinder, @"\b(DELIVER|DELIVERY|DROP|SO2|DESTINATION)+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            // Dates, times, states, bare zips and keywords go into both lists. Addresses with a
            // zip go only into lst_addresses, and rewritten city-and-state addresses go only into
            // lst_noZip_addresses.
            List<date_based_time_address> lst_addresses = new List<date_based_time_address>();
            List<date_based_time_address> lst_noZip_addresses = new List<date_based_time_address>();

            #region dates
            // Only the lower bound is applied in the filters below: an item is collected when its
            // index is strictly greater than the date's index minus 1000, clamped at 0. For a date
            // at 1500, anything from 501 on is offered. For a date at 300 the bound is 0, so only
            // an item at index 0 is excluded.
            int range_to_look_arround_dates = 1000;
            // Every match list is re-scanned for each date, so an item can be offered once per
            // date, and the index checks below keep it from being stored twice. Regex matches come
            // in text order, so the first date has the lowest bound. In effect, everything after
            // the first date's bound is collected.
            foreach (Match MyMatch in TheMatches_dates)
            {
                int index_date_found = MyMatch.Index;
                int start_look_back_before_index_date_found = index_date_found - range_to_look_arround_dates < 0 ? 0 : index_date_found - range_to_look_arround_dates;
                int start_look_back_after_index_date_found = (index_date_found + range_to_look_arround_dates) > raw_data_addressFinder.Length ? raw_data_addressFinder.Length : (index_date_found + range_to_look_arround_dates);
                date_based_time_address this_date = new date_based_time_address()
                {
                    _group = "Dates",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                // Duplicates are detected by start offset alone, not by group. A later item of
                // another group that starts at an offset already taken is not stored in that list.
                if (lst_addresses.Select(a => a).Where(a => a._index == this_date._index).ToList().Count < 1)
                {
                    lst_addresses.Add(this_date);
                }
                if (lst_noZip_addresses.Select(a => a).Where(a => a._index == this_date._index).ToList().Count < 1)
                {
                    lst_noZip_addresses.Add(this_date);
                }

                #region full address with zip
                foreach (Match MyMatch_address in TheMatches_address)
                {
                    // The comparison is strict, so an address starting exactly at the bound is
                    // skipped for this date.
                    if (MyMatch_address.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address this_add = new date_based_time_address()
                        {
                            _group = "By_Full_Address",
                            _value = MyMatch_address.Value.Trim(),
                            _index = MyMatch_address.Index
                        };
                        // Accepts the address only when a state entry appears inside it with
                        // whitespace on both sides.
                        if (Regex.IsMatch(this_add._value.Trim(), @"\s(" + String.Join("|", newRateCon.full_States) + ")" + @"\s"))
                        {
                            if (lst_addresses.Select(a => a).Where(a => a._index == this_add._index).ToList().Count < 1)
                            {
                                lst_addresses.Add(this_add);
                            }
                        }
                    }
                }
                #endregion full address with zip
                #region full address with no zip
                foreach (Match MyMatch_noZip in TheMatches_noZip)
                {
                    if (MyMatch_noZip.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address this_add = new date_based_time_address()
                        {
                            _group = "By_Full_Address",
                            _value = MyMatch_noZip.Value.Trim(),
                            _index = MyMatch_noZip.Index
                        };
                        if (Regex.IsMatch(this_add._value.Trim(), @"\s(" + String.Join("|", newRateCon.full_States) + ")"))
                        {
                            if (lst_noZip_addresses.Select(a => a).Where(a => a._index == this_add._index).ToList().Count < 1)
                            {
                                // A row fits when its abbreviation or full state name appears in
                                // the value as a whole space-delimited word, and its city name
                                // appears anywhere in the value (as a substring, not a whole
                                // word). Because city_data is sorted longest city first, [0] is
                                // the longest fitting city name.
                                List<CityAndState<string, string, string>> add_line_to_search_city = city_data.Where(a => ((" " + this_add._value + " ").Contains(" " + a.state + " ") || (" " + this_add._value + " ").Contains(" " + a.state_full + " ")) && this_add._value.Contains(a.city)).Select(a => a).ToList();
                                if (add_line_to_search_city.Count() > 0)
                                {
                                    // The value is rewritten from the table as "CITY, ST", using
                                    // the full state name when the row's abbreviation is blank. A
                                    // candidate with no fitting row is discarded, so a city the
                                    // table lacks drops the address.
                                    string city_full = add_line_to_search_city[0].city + ", " + (!string.IsNullOrWhiteSpace(add_line_to_search_city[0].state) ? add_line_to_search_city[0].state : add_line_to_search_city[0].state_full);
                                    this_add._value = city_full;
                                    lst_noZip_addresses.Add(this_add);
                                }
                            }
                        }
                    }
                }
                #endregion full address with no zip
                #region times
                foreach (Match MyMatch_time in TheMatches_times)
                {
                    if (MyMatch_time.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address this_time = new date_based_time_address()
                        {
                            _group = "Times",
                            _value = MyMatch_time.Value.Trim(),
                            _index = MyMatch_time.Index
                        };
                        // A time that starts strictly inside a date match (after the date's first
                        // character and before its end) is taken as part of that date and
                        // rejected. A time starting exactly at the date's first character is not
                        // caught.
                        bool good_time = true;
                        foreach (Match MyMatchDate in TheMatches_dates)
                        {
                            int index_date_f = MyMatchDate.Index;
                            int length_date_f = index_date_f + MyMatchDate.Value.Length;
                            if (this_time._index > index_date_f && this_time._index < length_date_f)
                            {
                                good_time = false;
                                break;
                            }
                        }
                        // newRateCon.time_formatted_from_raw decides whether the text reads as a
                        // time; only then is it stored as "Times".
                        if (good_time && newRateCon.time_formatted_from_raw(this_time._value))
                        {
                            if (lst_addresses.Select(a => a).Where(a => a._index == this_time._index).ToList().Count < 1)
                            {
                                lst_addresses.Add(this_time);
                            }
                            if (lst_noZip_addresses.Select(a => a).Where(a => a._index == this_time._index).ToList().Count < 1)
                            {
                                lst_noZip_addresses.Add(this_time);
                            }
                        }

                        // Any time text containing ':' is also stored as "Times_Formatted",
                        // skipping the date-overlap test, the format check and the offset check.
                        // It is added once for every date whose window covers it and shares its
                        // offset with the matching "Times" entry.
                        if (MyMatch_time.Value.Trim().Contains(":"))
                        {
                            date_based_time_address this_time_formatted_overwrite = new date_based_time_address()
                            {
                                _group = "Times_Formatted",
                                _value = MyMatch_time.Value.Trim(),
                                _index = MyMatch_time.Index
                            };
                            lst_addresses.Add(this_time_formatted_overwrite);
                            lst_noZip_addresses.Add(this_time_formatted_overwrite);
                        }
                    }
                }
                #endregion times
                #region just states
                // States, bare five-digit numbers, pickup words and delivery words are stored in
                // both lists under the same window and offset rules as above.
                foreach (Match MyMatch_state in TheMatches_states)
                {
                    if (MyMatch_state.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address just_state = new date_based_time_address()
                        {
                            _group = "By_States",
                            _value = MyMatch_state.Value.Trim(),
                            _index = MyMatch_state.Index
                        };
                        if (lst_addresses.Select(a => a).Where(a => a._index == just_state._index).ToList().Count < 1)
                        {
                            lst_addresses.Add(just_state);
                        }
                        if (lst_noZip_addresses.Select(a => a).Where(a => a._index == just_state._index).ToList().Count < 1)
                        {
                            lst_noZip_addresses.Add(just_state);
                        }
                    }
                }
                #endregion just states
                #region just zips
                // Zip_Codes entries here include numbers that already sit inside a stored address.
                // date_Based_Time_Address attaches a zip to an address only when the zip's offset
                // lies inside that address's span.
                foreach (Match MyMatch_zip in TheMatches_zips)
                {
                    if (MyMatch_zip.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address just_zips = new date_based_time_address()
                        {
                            _group = "Zip_Codes",
                            _value = MyMatch_zip.Value.Trim(),
                            _index = MyMatch_zip.Index
                        };
                        if (lst_addresses.Select(a => a).Where(a => a._index == just_zips._index).ToList().Count < 1)
                        {
                            lst_addresses.Add(just_zips);
                        }
                        if (lst_noZip_addresses.Select(a => a).Where(a => a._index == just_zips._index).ToList().Count < 1)
                        {
                            lst_noZip_addresses.Add(just_zips);
                        }
                    }
                }
                #endregion just zips
                #region pick up
                // Pick_Up values are the raw keyword text; date_Based_Time_Address compares them,
                // lowercased, against its own keyword list.
                foreach (Match MyMatch_pickup in TheMatches_pickup)
                {
                    if (MyMatch_pickup.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address pickup_add = new date_based_time_address()
                        {
                            _group = "Pick_Up",
                            _value = MyMatch_pickup.Value.Trim(),
                            _index = MyMatch_pickup.Index
                        };
                        if (lst_addresses.Select(a => a).Where(a => a._index == pickup_add._index).ToList().Count < 1)
                        {
                            lst_addresses.Add(pickup_add);
                        }
                        if (lst_noZip_addresses.Select(a => a).Where(a => a._index == pickup_add._index).ToList().Count < 1)
                        {
                            lst_noZip_addresses.Add(pickup_add);
                        }
                    }
                }
                #endregion pick up
                #region drop or delivery
                foreach (Match MyMatch_deliver in TheMatches_deliver)
                {
                    if (MyMatch_deliver.Index > start_look_back_before_index_date_found)
                    {
                        date_based_time_address deliv_add = new date_based_time_address()
                        {
                            _group = "Deliver",
                            _value = MyMatch_deliver.Value.Trim(),
                            _index = MyMatch_deliver.Index
                        };
                        if (lst_addresses.Select(a => a).Where(a => a._index == deliv_add._index).ToList().Count < 1)
                        {
                            lst_addresses.Add(deliv_add);
                        }
                        if (lst_noZip_addresses.Select(a => a).Where(a => a._index == deliv_add._index).ToList().Count < 1)
                        {
                            lst_noZip_addresses.Add(deliv_add);
                        }
                    }
                }
                #endregion drop or delivery
            }
            #endregion dates
            // Sorting restores text order across groups, which last_index in
            // date_Based_Time_Address relies on. List<T>.Sort is not stable, so entries sharing an
            // offset, such as a time and its Times_Formatted copy, may come out in either order.
            lst_addresses.Sort((x, y) => x._index.CompareTo(y._index));
            lst_noZip_addresses.Sort((x, y) => x._index.CompareTo(y._index));
            #endregion find addreses, dates, times and states
            lst = lst_addresses;
            lst_noZip = lst_noZip_addresses;
        }

        /// <summary>
        /// Turns a sorted constructor list into stop candidates, each with the nearest date and
        /// time before and after its address. which_addresses "By_States" selects state mode (3);
        /// "By_Full_Address" or any other string selects address mode (1). Returns an empty list
        /// when the input is empty or its last entry sits at offset 0.
        /// </summary>
        public static List<load_stop_calculator> date_Based_Time_Address(List<date_based_time_address> stop_raw_data, string which_addresses = "By_Full_Address")
        {
            // Lower-case keywords, compared against the lowercased, trimmed Pick_Up values. Of the
            // keywords the constructors' pattern yields as a whole value, "pick", "pu" and "stop"
            // appear here.
            List<string> pick_up_keywords = "pick,pu,stop,ship from,pick up,pick_up,pick-up".Split(',').ToList();
            int address_mode = 1;
            if (which_addresses == "By_Full_Address")
            {
                address_mode = 1;
            }
            else if (which_addresses == "By_States")
            {
                address_mode = 3;
            }
            int stop_counter = -1;
            List<load_stop_calculator> load_stops = new List<load_stop_calculator>();
            var stop_raw_data_ordered = stop_raw_data;
            // Offset of the last entry, which is the largest only if the list is already in offset
            // order. An empty list gives 0, which returns early below.
            int last_index = stop_raw_data_ordered.Count > 0 ? stop_raw_data_ordered[(stop_raw_data_ordered.Count - 1)]._index : 0;
            // 70 is the value the checks below treat as "no pickup position found yet".
            int pick_index = 70;
            // The first matching Pick_Up keyword in list order wins.
            var get_pickup_index = stop_raw_data_ordered.Select(k => k).Where(k => k._group == "Pick_Up" && pick_up_keywords.Contains(k._value.ToLower().Trim())).Select(k => k._index).ToList();
            if (get_pickup_index.Count > 0)
            {
                pick_index = get_pickup_index[0];
            }
            // Without a pickup keyword, the second full address's offset minus 100 is used,
            // provided at least two full addresses exist.
            if (pick_index == 70)
            {
                var full_addresses = stop_raw_data_ordered.Select(k => k).Where(k => k._group == "By_Full_Address").ToList();
                pick_index = full_addresses.Count > 1 ? full_addresses[1]._index - 100 : 70;
            }
            int howmany_zips = stop_raw_data_ordered.Select(k => k).Where(k => k._group == "Zip_Codes").Select(k => k._index).ToList().Count;
            // deliver_index first becomes max(last_index, 1000) only to seed the last fallback for
            // pick_index; it is then reset to pick_index + 500. With no keyword, one full address
            // and the last entry at 800: deliver_index 1000, pick_index 800, deliver_index 1300.
            // With a keyword at 250: pick_index 250, deliver_index 750.
            int deliver_index = last_index > 1000 ? last_index : 1000;
            if (pick_index == 70)
            {
                pick_index = deliver_index - 200;
            }
            deliver_index = pick_index + 500;
            if (last_index == 0)
            {
                return load_stops;
            }
            int loop_counter = 0;
            // Repeats the whole pass, up to six times, until at least two stops exist. Every pass
            // reads the same input, so later passes re-offer the same candidates; only the
            // stop_key limit below and this Count check bound what gets added.
            while (load_stops.Count < 2 && loop_counter < 6)
            {
                loop_counter++;
                foreach (var line in stop_raw_data_ordered)
                {
                    // State mode skips full addresses, and address mode keeps only them. In state
                    // mode a stop can still come only from a "By_States" entry, since get_states
                    // must find an entry with the line's own offset and value.
                    if (address_mode == 3 && line._group == "By_Full_Address")
                    {
                        continue;
                    }
                    if (address_mode == 1 && line._group != "By_Full_Address")
                    {
                        continue;
                    }
                    // Counts Zip_Codes entries strictly between pick_index and deliver_index. When
                    // more than two lie there, a full address without a run of five digits is
                    // skipped. Example: a window from 250 to 750 with zips at 300, 420 and 610
                    // gives 3, so "CITY, ST" lines are dropped while "CITY ST 12345" lines stay.
                    int howmany_zips_in_range = stop_raw_data_ordered.Select(k => k).Where(k => k._group == "Zip_Codes" && k._index > pick_index && k._index < deliver_index).Select(k => k._index).ToList().Count;
                    if (howmany_zips_in_range > 2 && line._group == "By_Full_Address" && !Regex.IsMatch(line._value, @"[0-9]{5,}"))
                    {
                        continue;
                    }
                    stop_counter++;
                    List<date_based_time_address> get_states = new List<date_based_time_address>();
                    List<date_based_time_address> get_zips = new List<date_based_time_address>();
                    if (address_mode == 3)
                    {
                        // In state mode the zip is whichever entry directly follows the state in
                        // offset order, of any group; the branch below uses it only if that entry
                        // is a Zip_Codes one.
                        get_states = stop_raw_data.Select(a => a).Where(a => a._group == "By_States" && newRateCon.full_States.Contains(a._value.Trim()) && line._value == a._value && a._index == line._index).OrderBy(a => a._index).Select(a => a).ToList();
                        get_zips = stop_raw_data.Select(a => a).Where(a => a._index > line._index).OrderBy(a => a._index).Select(a => a).ToList();
                    }
                    else
                    {
                        // In address mode, states and zips must start strictly inside the line's
                        // own span (from its offset to offset plus text length), and their text
                        // must appear in the line. Zip values of ten or more characters are
                        // ignored.
                        get_states = stop_raw_data.Select(a => a).Where(a => a._group == "By_States" && newRateCon.full_States.Contains(a._value.Trim()) && line._value.Contains(a._value) && a._index > line._index && a._index < line._index + line._value.Length).Select(a => a).ToList();
                        get_zips = stop_raw_data.Select(a => a).Where(a => a._group == "Zip_Codes" && a._value.Length < 10 && line._value.Contains(a._value) && a._index > line._index && a._index < line._index + line._value.Length).Select(a => a).ToList();
                        if (get_states.Count < 1)
                        {
                            // Second attempt, with the state value trimmed before the containment
                            // test.
                            get_states = stop_raw_data.Select(a => a).Where(a => a._group == "By_States" && newRateCon.full_States.Contains(a._value.Trim()) && line._value.Contains(a._value.Trim()) && a._index > line._index && a._index < line._index + line._value.Length).Select(a => a).ToList();
                        }
                    }
                    // Nearest dates and times on each side of the line, with no distance limit;
                    // element [0] of each list is the closest.
                    var get_previous_dates = stop_raw_data.Select(a => a).Where(a => a._group == "Dates" && a._index < line._index).OrderByDescending(a => a._index).Select(a => a).ToList();
                    var get_next_dates = stop_raw_data.Select(a => a).Where(a => a._group == "Dates" && a._index > line._index).OrderBy(a => a._index).Select(a => a).ToList();
                    var get_previous_time = stop_raw_data.Select(a => a).Where(a => a._group == "Times" && a._index < line._index).OrderByDescending(a => a._index).Select(a => a).ToList();
                    var get_next_time = stop_raw_data.Select(a => a).Where(a => a._group == "Times" && a._index > line._index).OrderBy(a => a._index).Select(a => a).ToList();
                    // State mode builds the address as "STATE, 12345" from the state entry and the
                    // zip that follows it. No duplicate check applies in this branch.
                    if (get_states.Count() > 0 && address_mode == 3 && get_zips != null && get_zips.Count > 0 && get_zips[0]._group == "Zip_Codes")
                    {
                        string date_before = get_previous_dates == null || get_previous_dates.Count < 1 ? "" : get_previous_dates[0]._value;
                        string date_after = get_next_dates == null || get_next_dates.Count < 1 ? "" : get_next_dates[0]._value;
                        // When the nearest earlier time has no ':' and another earlier time
                        // exists, the second nearest is taken instead, whatever its form. Example:
                        // earlier times "1400" at 120 and "9:30" at 80 give "9:30". The same rule
                        // picks time_after on the other side.
                        string time_before = get_previous_time == null || get_previous_time.Count < 1 ? "" : !get_previous_time[0]._value.Contains(":") && get_previous_time.Count > 1 ? get_previous_time[1]._value : get_previous_time[0]._value;
                        string time_after = get_next_time == null || get_next_time.Count < 1 ? "" : !get_next_time[0]._value.Contains(":") && get_next_time.Count > 1 ? get_next_time[1]._value : get_next_time[0]._value;
                        load_stops.Add(new load_stop_calculator() { Address = line._value + ", " + get_zips[0]._value, Date_Before = date_before, Date_After = date_after, Time_Before = time_before, Time_After = time_after });
                    }
                    else if (get_states.Count() > 0)
                    {
                        string date_before = get_previous_dates == null || get_previous_dates.Count < 1 ? "" : get_previous_dates[0]._value;
                        string date_after = get_next_dates == null || get_next_dates.Count < 1 ? "" : get_next_dates[0]._value;
                        string time_before = get_previous_time == null || get_previous_time.Count < 1 ? "" : !get_previous_time[0]._value.Contains(":") && get_previous_time.Count > 1 ? get_previous_time[1]._value : get_previous_time[0]._value;
                        string time_after = get_next_time == null || get_next_time.Count < 1 ? "" : !get_next_time[0]._value.Contains(":") && get_next_time.Count > 1 ? get_next_time[1]._value : get_next_time[0]._value;
                        // The key joins the four neighbouring values, and at most two stops with
                        // the same key are kept.
                        string this_stop_key = date_before + "_" + date_after + "_" + time_before + "_" + time_after;
                        if (load_stops.Select(a => a).Where(a => a.stop_key == this_stop_key).ToList().Count < 2)
                        {
                            load_stops.Add(new load_stop_calculator() { Address = line._value, Date_Before = date_before, Date_After = date_after, Time_Before = time_before, Time_After = time_after });
                        }
                    }
                }
            }
            return load_stops;
        }

        /// <summary>
        /// Reduces calculator stops to final stops with one date and one time each. Makes up to
        /// four passes while fewer than two final stops exist. load_stops_final carries across
        /// passes, so a later pass appends to what earlier passes found.
        /// </summary>
        public static List<load_stop> stops_to_use(List<load_stop_calculator> load_stops_calculated)
        {
            List<load_stop_calculator> load_stops = new List<load_stop_calculator>();
            List<load_stop> load_stops_final = new List<load_stop>();
            // This is the same list object as the argument; nothing here changes it.
            load_stops = load_stops_calculated;
            int loop_counter = 1;
            while (load_stops_final.Count < 2 && loop_counter < 5)
            {
                loop_counter++;
                // which_date and which_time_assigned are reset at the start of each pass and fixed
                // by the first stop that sets them.
                int which_date = -1;
                int which_time_assigned = -1;
                foreach (var stopp in load_stops)
                {
                    System.DateTime first_date;
                    System.DateTime second_date;
                    List<DateTime> temp_dates = new List<DateTime>();
                    string date = "";
                    string time = "";
                    // TryParse uses the current culture. A failed parse leaves DateTime.MinValue,
                    // which never passes the cutoff tests below.
                    System.DateTime.TryParse(stopp.Date_Before, out first_date);
                    System.DateTime.TryParse(stopp.Date_After, out second_date);
                    // The first stop with a date past the cutoff decides the side. It takes the
                    // earlier of Date_Before and Date_After when both pass, recording 1 for before
                    // or 2 for after. Later stops in the pass use that side without further
                    // checks.
                    if (which_date == -1)
                    {
                        if (first_date > new DateTime(2000, 1, 1))
                        {
                            which_date = 1;
                            date = first_date.ToString("MM/dd/yyyy");
                            if (second_date < first_date && second_date > new DateTime(2000, 1, 1))
                            {
                                date = second_date.ToString("MM/dd/yyyy");
                                which_date = 2;
                            }
                        }
                        else if (second_date > new DateTime(2000, 1, 1))
                        {
                            date = second_date.ToString("MM/dd/yyyy");
                            which_date = 2;
                            if (first_date < second_date && first_date > new DateTime(2000, 1, 1))
                            {
                                date = first_date.ToString("MM/dd/yyyy");
                                which_date = 1;
                            }
                        }
                    }
                    else
                    {
                        if (which_date == 1)
                        {
                            date = first_date.ToString("MM/dd/yyyy");
                        }
                        else if (which_date == 2)
                        {
                            date = second_date.ToString("MM/dd/yyyy");
                        }
                    }
                    bool first_time_good = false;
                    bool second_time_good = false;
                    string correct_time_first = "";
                    string correct_time_second = "";
                    // The out-parameter overload returns the formatted time text and reports
                    // whether the raw text was accepted.
                    correct_time_first = newRateCon.time_formatted_from_raw(stopp.Time_Before, out first_time_good);
                    correct_time_second = newRateCon.time_formatted_from_raw(stopp.Time_After, out second_time_good);
                    System.DateTime first_time;
                    System.DateTime second_time;
                    System.DateTime.TryParse(correct_time_first, out first_time);
                    System.DateTime.TryParse(correct_time_second, out second_time);
                    // Counts stops with a non-blank Time_Before and with a non-blank Time_After.
                    // The before side is chosen when every stop has one or when the counts tie.
                    // The after side is chosen when every stop has one or when it has more.
                    // Otherwise the before side is used.
                    int howmany_first_have_time = load_stops.Select(a => a).Where(a => !string.IsNullOrWhiteSpace(a.Time_Before)).ToList().Count();
                    int howmany_second_have_time = load_stops.Select(a => a).Where(a => !string.IsNullOrWhiteSpace(a.Time_After)).ToList().Count();
                    if (which_time_assigned == -1 && howmany_first_have_time == load_stops.Count)
                    {
                        which_time_assigned = 1;
                    }
                    else if (which_time_assigned == -1 && howmany_second_have_time == load_stops.Count)
                    {
                        which_time_assigned = 2;
                    }
                    else if (which_time_assigned == -1 && howmany_second_have_time == howmany_first_have_time)
                    {
                        which_time_assigned = 1;
                    }
                    else if (which_time_assigned == -1 && howmany_second_have_time > howmany_first_have_time)
                    {
                        which_time_assigned = 2;
                    }
                    else
                    {
                        which_time_assigned = 1;
                    }
                    // On the chosen side, an accepted time containing ':' wins. Next comes the
                    // other side's accepted time with ':', then any accepted time on the chosen
                    // side, then any on the other side. With none, time stays blank and the stop
                    // is skipped.
                    if (which_time_assigned == 1)
                    {
                        if (stopp.Time_Before.Contains(":") && first_time_good != false)
                        {
                            time = correct_time_first;
                        }
                        else if (stopp.Time_After.Contains(":") && second_time_good != false)
                        {
                            time = correct_time_second;
                        }
                        else if (first_time_good)
                        {
                            time = correct_time_first;
                        }
                        else if (second_time_good)
                        {
                            time = correct_time_second;
                        }
                    }
                    else if (which_time_assigned == 2)
                    {
                        if (stopp.Time_After.Contains(":") && second_time_good != false)
                        {
                            time = correct_time_second;
                        }
                        else if (stopp.Time_Before.Contains(":") && first_time_good != false)
                        {
                            time = correct_time_first;
                        }
                        else if (second_time_good)
                        {
                            time = correct_time_second;
                        }
                        else if (first_time_good)
                        {
                            time = correct_time_first;
                        }
                    }
                    // A stop needs both a date and a time. The first such stop is always added. A
                    // later one is added when it is later than the last added stop or, failing
                    // that, when its date and time fall after the second cutoff in the code.
                    // DateTime.Parse throws if the date and time text cannot be read together.
                    if (!string.IsNullOrWhiteSpace(date) && !string.IsNullOrWhiteSpace(time))
                    {
                        if (load_stops_final.Count < 1)
                        {
                            load_stops_final.Add(new load_stop() { Address = stopp.Address, Date = date, Time = time });
                        }
                        else if (System.DateTime.Parse(date + " " + time) > System.DateTime.Parse(load_stops_final[(load_stops_final.Count - 1)].Date + " " + load_stops_final[(load_stops_final.Count - 1)].Time))
                        {
                            load_stops_final.Add(new load_stop() { Address = stopp.Address, Date = date, Time = time });
                        }
                        else if (System.DateTime.Parse(date + " " + time) > new DateTime(2010, 1, 1))
                        {
                            load_stops_final.Add(new load_stop() { Address = stopp.Address, Date = date, Time = time });
                        }
                    }
                }
            }
            return load_stops_final;
        }
        /// <summary>
        /// Builds final stops straight from a constructor list, taking dates and times only from
        /// within 100 characters of each address. It starts from the first Pick_Up or
        /// By_Full_Address entry in list order, or offset 0 when there is none. Full addresses at
        /// or after that offset are used, and By_States_ZipCodes entries are used only when no such
        /// full address exists.
        /// </summary>
        public static List<load_stop> stops_to_use(List<date_based_time_address> stop_raw_data)
        {
            var stop_raw_data_ordered = stop_raw_data;
            int first_pick = 0;
            var get_pickup_index = stop_raw_data_ordered.Select(stopData => stopData).Where(stopData => stopData._group == "Pick_Up" || stopData._group == "By_Full_Address").Select(stopData => stopData._index).ToList();
            if (get_pickup_index != null && get_pickup_index.Count > 0)
            {
                first_pick = get_pickup_index[0];
            }
            List<string> search_cateogires = "Zip_Codes,By_States,By_States_ZipCodes,By_Full_Address,Dates,Dates_Full_Month,Times".Split(',').ToList();
            var grp_address = stop_raw_data_ordered.Select(a => a).Where(dFull => dFull._group == "By_Full_Address" && dFull._index >= first_pick).ToList();
            var grp_address_2 = stop_raw_data_ordered.Select(a => a).Where(dFull => dFull._group == "By_States_ZipCodes" && dFull._index >= first_pick).ToList();
            var grp_address_3 = stop_raw_data_ordered.Select(a => a).Where(dFull => dFull._group == "By_States" && dFull._index >= first_pick).ToList();
            // Look-back and look-ahead distance in characters. Dates and times must start within
            // 100 characters before the line, or after it within its trimmed length plus 100.
            int string_length_LookBackLookAfter_for_DatesTimes = 100;
            List<load_stop> load_stops_final = new List<load_stop>();
            foreach (var line in (grp_address.Count > 0 ? grp_address : grp_address_2))
            {
                // A line becomes a stop only when a By_States entry starts strictly inside its
                // span and that entry's text occurs in the line.
                var get_states = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "By_States" && newRateCon.full_States.Contains(a._value.Trim()) && line._value.Trim().Contains(a._value.Trim()) && a._index > line._index && a._index < (line._index + line._value.Trim().Length)).Select(a => a).ToList();
                var get_zips = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Zip_Codes" && a._value.Trim().Length < 10 && line._value.Trim().Contains(a._value.Trim()) && a._index > line._index && a._index < (line._index + line._value.Trim().Length)).Select(a => a).ToList();
                var get_previous_dates = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index < line._index && a._index > line._index - string_length_LookBackLookAfter_for_DatesTimes).OrderByDescending(a => a._index).Select(a => a).ToList();
                var get_next_dates = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index > line._index && a._index < line._index + line._value.Trim().Length + string_length_LookBackLookAfter_for_DatesTimes).OrderBy(a => a._index).ToList();
                var get_previous_time = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index < line._index && a._index > line._index - string_length_LookBackLookAfter_for_DatesTimes).OrderByDescending(a => a._index).Select(a => a).ToList();
                var get_next_time = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index > line._index && a._index < line._index + line._value.Trim().Length + string_length_LookBackLookAfter_for_DatesTimes).OrderBy(a => a._index).Select(a => a).ToList();
                if (get_states.Count() > 0)
                {
                    string this_date_before = null;
                    string this_date_after = null;
                    // A date is taken only when dates exist on exactly one side, using the nearest
                    // one. Example: a line at 500, 20 characters long, with dates at 430 and 560
                    // has dates on both sides, so no date is set and the stop is dropped. With
                    // only 430, the date comes from 430. DateTime.Parse throws if the stored date
                    // text cannot be parsed.
                    if (get_previous_dates.Count() > 0 && get_next_dates.Count() < 1 || get_next_dates.Count() > 0 && get_previous_dates.Count() < 1)
                    {
                        if (get_previous_dates.Count() > 0)
                        {
                            this_date_before = (System.DateTime.Parse(get_previous_dates[0]._value.Trim()).ToString("MM/dd/yyyy")) ?? "";
                        }
                        else
                        {
                            this_date_before = (System.DateTime.Parse(get_next_dates[0]._value.Trim()).ToString("MM/dd/yyyy")) ?? "";
                        }
                    }
                    // this_date_after holds the time here. When times exist on one side only, that
                    // side's nearest time is used. When both sides have times, the earlier-side
                    // time is taken, because the inner test finds get_previous_time non-empty.
                    if (get_next_time.Count() > 0 && get_previous_time.Count() < 1 || get_previous_time.Count() > 0 && get_next_time.Count() < 1)
                    {
                        if (get_next_time.Count() > 0)
                        {
                            this_date_after = formats.format.timeFormat_to_display(get_next_time[0]._value.Trim());
                        }
                        else
                        {
                            this_date_after = formats.format.timeFormat_to_display(get_previous_time[0]._value.Trim());
                        }
                    }
                    else if (get_next_time.Count() > 0 && get_previous_time.Count() > 0 || get_previous_time.Count() > 0 && get_next_time.Count() > 0)
                    {
                        if (get_previous_time.Count() > 0)
                        {
                            this_date_after = formats.format.timeFormat_to_display(get_previous_time[0]._value.Trim());
                        }
                        else
                        {
                            this_date_after = formats.format.timeFormat_to_display(get_next_time[0]._value.Trim());
                        }
                    }
                    // Stops without a date are dropped, and a missing time becomes "00:00".
                    if (!string.IsNullOrWhiteSpace(this_date_before))
                    {
                        this_date_after = string.IsNullOrWhiteSpace(this_date_after) ? "00:00" : this_date_after;
                        load_stops_final.Add(new load_stop()
                        {
                            Address = line._value,
                            Date = this_date_before,
                            Time = this_date_after
                        });
                    }
                }
            }
            return load_stops_final;
        }
        /// <summary>
        /// Builds list_new_way using the shared zip table in Helper, checking address candidates
        /// against that table. Unlike the one-argument constructor, it applies no date window, so
        /// every match in the text is considered. Dates are kept only if DateTime.TryParse accepts
        /// them.
        /// </summary>
        public stop_address_date_time(string raw_data_addressFinder, bool newStreamlined = true)
        {
            #region get zip code and city inf
            var dt = new DataTable(); if (Helper.master_ZipCodeAndCities == null || Helper.master_ZipCodeAndCities.Columns.Count < 2) { dt = Helper.dt_zip_data; }
            // The filters below read City, State, State_Full and Zip_Code from this table, so it
            // has to carry all four columns and must not be null.
            dt = Helper.master_ZipCodeAndCities;
            #endregion get zip code and city info

            #region get raw data and filter it
            // Same cleaning as the one-argument constructor, shared through
            // format_data_for_stops_calculations.
            raw_data_addressFinder = format_data_for_stops_calculations(raw_data_addressFinder);
            #endregion get raw data and filter it

            #region find addreses, dates, times and states
            // Like the first constructor's address pattern, but with an optional extra word in
            // front, so a two-word city name can be captured along with the state and five digits.
            MatchCollection TheMatches_address = Regex.Matches(raw_data_addressFinder.ToUpper(), @"([A-Z]{3,30})?\s?\,?\s?\s?\b[A-Z]{3,30}\s?\,?\s?\s?\b(" + String.Join("|", newRateCon.full_States.ToArray()) + @")+\b\s\s?\b[0-9]{5}", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
            MatchCollection TheMatches_noZip = Regex.Matches(raw_data_addressFinder.ToUpper(), @"\b[A-Z]{2,}?\b\s?\b[A-Z]+\b\s?\b(" + String.Join("|", newRateCon.full_States.ToArray()) + @")+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
            // Matches a state entry, one character of any kind, then five digits. Accepted pairs
            // are stored under By_Full_Address further down.
            MatchCollection TheMatches_zips = Regex.Matches(raw_data_addressFinder.ToUpper(), @"\b(" + String.Join("|", newRateCon.full_States.ToArray()) + @")+\b.\b[0-9]{5}", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
            MatchCollection TheMatches_dates = Regex.Matches(raw_data_addressFinder.ToUpper(), newRateCon.date_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_times = Regex.Matches(raw_data_addressFinder, newRateCon.time_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_states = Regex.Matches(raw_data_addressFinder.ToUpper(), @"(" + String.Join(" | ", newRateCon.full_States) + @")+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_justzip = Regex.Matches(raw_data_addressFinder, @"\b[0-9]{5}\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_pickup = Regex.Matches(raw_data_addressFinder, @"\b(PICK|SHIPPER|STOP|CONSIGN|ORIGIN|SHIP|PU)+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            MatchCollection TheMatches_deliver = Regex.Matches(raw_data_addressFinder, @"\b(DELIVER|DELIVERY|DROP|SO2|DESTINATION)+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
            List<date_based_time_address> lst_addresses = new List<date_based_time_address>();
            List<date_based_time_address> lst_noZip_addresses = new List<date_based_time_address>();

            #region dates
            // DateTime.TryParse uses the current culture, so which texts count as dates, and how
            // day and month are read, depend on the thread's culture. Accepted dates are stored as
            // MM/dd/yyyy.
            foreach (Match MyMatch in TheMatches_dates)
            {
                System.DateTime date_date;
                if (System.DateTime.TryParse(MyMatch.Value.Trim(), out date_date))
                {
                    lst_addresses.Add(new date_based_time_address()
                    {
                        _group = "Dates",
                        _value = date_date.ToString("MM/dd/yyyy"),
                        _index = MyMatch.Index
                    });
                }
            }
            #endregion dates

            #region full address with zip
            foreach (Match MyMatch in TheMatches_address)
            {
                var this_add = new date_based_time_address()
                {
                    _group = "By_Full_Address",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                var zip_code = Regex.Match(this_add._value.Trim(), @"[0-9]{5,}").Value;
                var city = "";
                var state = "";
                // The city comes from the third-to-last space-separated word and the state from
                // the second-to-last, so only one word of the city is used. Example: "ABC DEF ST
                // 12345" gives city "DEF" and state "ST". With fewer than three words, both stay
                // empty.
                var from_raw_data_address = this_add._value.Trim().Split(' ');
                if (from_raw_data_address.Length > 2)
                {
                    var ci = from_raw_data_address[(from_raw_data_address.Length - 3)].Trim();
                    // Keeps at most the last 25 characters of that word, so a 30-character word
                    // keeps characters 5 to 29.
                    city = ci.Substring(ci.Length - (ci.Length <= 25 ? ci.Length : 25));
                    state = from_raw_data_address[(from_raw_data_address.Length - 2)].Trim();
                }
                // Three lookups, each tried only if the previous one found nothing: city name
                // ending in the extracted word with this zip, then state with this zip, then city
                // with state. LIKE '%word' matches any city name that ends with the word.
                List<DataRow> data_rows_with_match = dt.Select("City LIKE '%" + city + "' AND Zip_Code = '" + zip_code + "'").ToList();
                if (data_rows_with_match.Count() < 1)
                {
                    data_rows_with_match = dt.Select("(State = '" + state + "' OR State_Full = '" + state + "') AND Zip_Code = '" + zip_code + "'").ToList();
                }
                if (data_rows_with_match.Count() < 1)
                {
                    data_rows_with_match = dt.Select("City LIKE '%" + city + "' AND (State = '" + state + "' OR State_Full = '" + state + "')").ToList();
                }
                // The candidate is stored only if it contains a state entry with whitespace on
                // both sides, the zip exists in the table, and one of the lookups found rows.
                if (Regex.IsMatch(this_add._value.Trim(), @"\s(" + String.Join("|", newRateCon.full_States) + ")" + @"\s"))
                {
                    if (dt.Select("Zip_Code = '" + zip_code + "'").Count() > 0)
                    {
                        if (data_rows_with_match.Count > 0)
                        {
                            // Narrows the rows to those whose city name's first three and last
                            // three characters both occur in the untrimmed city word; for example,
                            // row "ABCXYZ" fits the word "ABCXYZ" through "ABC" and "XYZ". If no
                            // row fits, all rows from the lookup are kept.
                            string cityInput = from_raw_data_address[(from_raw_data_address.Length - 3)].Trim();
                            var add_line_to_search_city_v = (from drow in data_rows_with_match
                                                             select new RowAndCity<DataRow, string>(drow, drow["City"].ToString()) into a
                                                             where string.IsNullOrWhiteSpace(a.cityy) == false
                                                             && (cityInput.Contains(a.cityy.Substring(0, a.cityy.Length <= 3 ? a.cityy.Length : 3)) && cityInput.Contains(a.cityy.Substring(a.cityy.Length - (a.cityy.Length <= 3 ? a.cityy.Length : 3))))
                                                             select a.drow).ToList();
                            if (add_line_to_search_city_v.Count > 0)
                            {
                                data_rows_with_match = add_line_to_search_city_v;
                            }
                            // The stored value is rebuilt from the first row as "City State
                            // Zip_Code", so after the third lookup the zip comes from the table
                            // row rather than from the text.
                            this_add._value = data_rows_with_match[0]["City"].ToString().Trim() + " " + data_rows_with_match[0]["State"].ToString().Trim() + " " + data_rows_with_match[0]["Zip_Code"].ToString().Trim();
                            lst_addresses.Add(this_add);
                        }
                    }
                }
            }
            #endregion full address with zip

            #region full address with no zip
            foreach (Match MyMatch in TheMatches_noZip)
            {
                var this_add = new date_based_time_address()
                {
                    _group = "By_Full_Address_NoZip",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                if (Regex.IsMatch(this_add._value.Trim(), @"\s(" + String.Join("|", newRateCon.full_States) + ")"))
                {
                    var city = "";
                    var state = "";
                    // Here the city is the second-to-last word and the state the last word, so a
                    // state written as several words leaves only its last word in state.
                    var from_raw_data_address = this_add._value.Trim().Split(' ');
                    if (from_raw_data_address.Length > 1)
                    {
                        var ci = from_raw_data_address[(from_raw_data_address.Length - 2)].Trim();
                        city = ci.Substring(ci.Length - (ci.Length <= 25 ? ci.Length : 25));
                        state = from_raw_data_address[(from_raw_data_address.Length - 1)].Trim();
                    }

                    // Applies the same LIKE suffix rule to the city plus an exact state or
                    // full-state match; the first row supplies the stored "City State" text.
                    var add_line_to_search_city_v = dt.Select("City LIKE '%" + city + "' AND (State = '" + state + "' OR State_Full = '" + state + "')");
                    string city_full_n = "";
                    if (add_line_to_search_city_v.Count() > 0)
                    {
                        city_full_n = add_line_to_search_city_v[0]["City"].ToString() + " " + add_line_to_search_city_v[0]["State"].ToString();
                    }
                    if (city_full_n != "")
                    {
                        bool good_address = true;
                        // A city-and-state match that starts within five characters before a
                        // with-zip address match, or inside it, belongs to that address and is
                        // discarded. Example: an address match at 100 with 20 characters rejects
                        // starts from 96 through 119.
                        foreach (Match MyMatch_full in TheMatches_address)
                        {
                            if (MyMatch.Index > (MyMatch_full.Index - 5) && MyMatch.Index < (MyMatch_full.Index + MyMatch_full.Value.Length))
                            {
                                good_address = false;
                                break;
                            }
                        }
                        if (good_address)
                        {
                            // Accepted city-and-state entries are relabelled By_Full_Address
                            // before storing, so consumers treat them like addresses with a zip.
                            this_add._group = "By_Full_Address";
                            this_add._value = city_full_n;
                            lst_noZip_addresses.Add(this_add);
                            lst_addresses.Add(this_add);
                        }
                    }
                }
            }
            #endregion full address with no zip
            #region times
            // Same time filtering as the one-argument constructor, applied to every time in the
            // text because there is no date window here.
            foreach (Match MyMatch in TheMatches_times)
            {
                var this_time = new date_based_time_address()
                {
                    _group = "Times",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                bool good_time = true;
                foreach (Match MyMatchDate in TheMatches_dates)
                {
                    int index_date_f = MyMatchDate.Index;
                    int length_date_f = index_date_f + MyMatchDate.Value.Length;
                    if (this_time._index > index_date_f && this_time._index < length_date_f)
                    {
                        good_time = false;
                        break;
                    }
                }
                if (good_time && newRateCon.time_formatted_from_raw(this_time._value))
                {
                    if (lst_addresses.Select(a => a).Where(a => a._index == this_time._index).ToList().Count < 1)
                    {
                        lst_addresses.Add(this_time);
                    }
                    if (lst_noZip_addresses.Select(a => a).Where(a => a._index == this_time._index).ToList().Count < 1)
                    {
                        lst_noZip_addresses.Add(this_time);
                    }
                }

                if (MyMatch.Value.Trim().Contains(":"))
                {
                    date_based_time_address this_time_formatted_overwrite = new date_based_time_address()
                    {
                        _group = "Times_Formatted",
                        _value = MyMatch.Value.Trim(),
                        _index = MyMatch.Index
                    };
                    lst_addresses.Add(this_time_formatted_overwrite);
                    lst_noZip_addresses.Add(this_time_formatted_overwrite);
                }
            }
            #endregion times
            #region just states
            // State-and-zip pairs that do not overlap a with-zip address match (by the same
            // five-character rule) are checked against the table.
            foreach (Match MyMatch in TheMatches_zips)
            {
                var this_zip = new date_based_time_address()
                {
                    _group = "By_Full_Address",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                bool good_zip = true;
                foreach (Match MyMatch_full in TheMatches_address)
                {
                    if (MyMatch.Index > (MyMatch_full.Index - 5) && MyMatch.Index < (MyMatch_full.Index + MyMatch_full.Value.Length))
                    {
                        good_zip = false;
                        break;
                    }
                }
                if (good_zip)
                {
                    var zip_code = Regex.Match(this_zip._value.Trim(), @"[0-9]{5,}").Value;
                    // The state is what remains after removing spaces and the zip digits, so "ST
                    // 12345" gives "ST". A separator other than a space stays attached, as in
                    // "ST-", and the lookup then finds nothing.
                    var state = this_zip._value.Trim().Replace(" ", "").Replace(zip_code, "").Trim();
                    if (dt.Select("Zip_Code = '" + zip_code + "' AND (State = '" + state + "' OR State_Full = '" + state + "')").Count() > 0)
                    {
                        this_zip._group = "By_Full_Address";
                        lst_addresses.Add(this_zip);
                        lst_noZip_addresses.Add(this_zip);
                    }
                }
            }
            // Bare five-digit numbers become address candidates only when the text produced fewer
            // than three with-zip matches and fewer than three city-and-state matches.
            if (TheMatches_address.Count < 3 && TheMatches_noZip.Count < 3)
            {
                foreach (Match MyMatch in TheMatches_justzip)
                {
                    var this_s = new date_based_time_address()
                    {
                        _group = "Zip_Codes",
                        _value = MyMatch.Value.Trim(),
                        _index = MyMatch.Index
                    };
                    bool good_zips = true;
                    foreach (Match mm in TheMatches_address)
                    {
                        if (MyMatch.Index > (mm.Index - 5) && MyMatch.Index < (mm.Index + mm.Value.Length))
                        {
                            good_zips = false;
                            break;
                        }
                    }
                    // Any number containing four zeros in a row is rejected, so "10000" is
                    // rejected as well as "00000".
                    if (Regex.IsMatch(MyMatch.Value.Trim(), @"(0000|00000)+"))
                    {
                        good_zips = false;
                    }
                    if (good_zips)
                    {
                        this_s._group = "By_Full_Address";
                        lst_addresses.Add(this_s);
                        lst_noZip_addresses.Add(this_s);
                    }
                }
            }
            #endregion just states
            #region pick up
            // Keywords are stored in both lists without offset or window checks.
            foreach (Match MyMatch in TheMatches_pickup)
            {
                var pick_up = new date_based_time_address()
                {
                    _group = "Pick_Up",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                lst_addresses.Add(pick_up);
                lst_noZip_addresses.Add(pick_up);
            }
            #endregion pick up
            #region drop or delivery
            foreach (Match MyMatch in TheMatches_deliver)
            {
                var deliver = new date_based_time_address()
                {
                    _group = "Deliver",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                lst_addresses.Add(deliver);
                lst_noZip_addresses.Add(deliver);
            }
            #endregion drop or delivery
            #region zips
            // Every bare five-digit number is also stored under "Zips", in lst_addresses only.
            // Filters on "Zip_Codes" elsewhere do not see these entries.
            foreach (Match MyMatch in TheMatches_justzip)
            {
                var justzip = new date_based_time_address()
                {
                    _group = "Zips",
                    _value = MyMatch.Value.Trim(),
                    _index = MyMatch.Index
                };
                lst_addresses.Add(justzip);
            }
            #endregion zips
            
            // Only lst_addresses is published, as list_new_way; info_found and info_found_noZip
            // stay null after this constructor.
            lst_addresses.Sort((x, y) => x._index.CompareTo(y._index));
            lst_noZip_addresses.Sort((x, y) => x._index.CompareTo(y._index));
            #endregion find addreses, dates, times and states
            list_new_way = lst_addresses;
        }
        /// <summary>
        /// Returns the cleaned upper-case text the constructors match against. Only letters,
        /// digits, '/', ':', space and '-' survive, doubled separators collapse, and year-first
        /// dates become month-first. Hyphenated four-digit suffixes and slash-letter parts are
        /// removed. A null argument throws on ToUpper, and a blank one returns "".
        /// </summary>
        public static string format_data_for_stops_calculations(string raw_data_addressFinder)
        {
            #region more filtering
            // Example: "Abc,de 12345-6789 (Ship)*" becomes "ABC,DE 12345-6789 (SHIP)*" and then
            // "ABC, DE ..." after the comma rule. The brackets and asterisk turn into spaces, the
            // character filter drops the comma and folds spaces, and "-6789" is removed, leaving
            // about "ABC DE 12345 SHIP ".
            string data = "";
            data = raw_data_addressFinder.ToUpper();
            data = Regex.Replace(data, @",([A-Z]{1})", @", $1");
            data = Regex.Replace(data, @"([A-Z]{1})\s\-\s([0-9]{1})", @"$1 $2");
            data = Regex.Replace(data, @"([A-Z]{2})\,\s([0-9]{1})", @"$1 $2");
            data = Regex.Replace(data, @"([A-Z]{2})\,([0-9]{1})", @"$1 $2");
            data = data.Replace("(", " ").Replace(")", " ");
            data = data.Replace("  ", " "); data = data.Replace("*", " "); data = data.Replace("\n", " ");
            data = data.Replace("\r", " "); data = data.Replace("\t", " "); data = data.Replace(",", ", ");
            data = Regex.Replace(data, @"([0-9]{4})\s?\-\s?([0-9]{2})\s?\-\s?([0-9]{2})", @"$2/$3/$1");
            string pretty_data = "";
            if (!string.IsNullOrWhiteSpace(data))
            {
                foreach (char cc in data.ToCharArray())
                {
                    if (char.IsLetterOrDigit(cc) || cc.ToString() == "/" || cc.ToString() == ":" || cc.ToString() == " " || cc.ToString() == "-")
                    {
                        string this_char = cc.ToString();
                        pretty_data = pretty_data + this_char;
                        pretty_data = pretty_data.Replace("--", "-"); pretty_data = pretty_data.Replace("__", "_");
                        pretty_data = pretty_data.Replace("  ", " "); pretty_data = pretty_data.Replace("//", "/"); pretty_data = pretty_data.Replace("::", ":");
                    }
                }
            }
            data = pretty_data;
            data = data.Replace("  ", " "); data = data.Replace(",", " ");
            data = data.Replace("  ", " ");
            data = Regex.Replace(data, @"\/[A-Z]{1,}\b", " ");
            data = data.Replace("  ", " ");
            data = Regex.Replace(data, @"\-[0-9]{4}\b", " ");
            data = data.Replace("  ", " ");
            raw_data_addressFinder = data;
            #endregion more filtering
            return raw_data_addressFinder;
        }
        /// <summary>
        /// Lists every By_Full_Address entry, or every Zip_Codes entry when there is none, with the
        /// nearest date and time on each side and no distance limit. A missing neighbour gets "" as
        /// text and -1 as index.
        /// </summary>
        public static List<all_address_data> get_all_stops(List<date_based_time_address> stop_raw_data)
        {
            //this one is meant to get all possible combinations/options for stop address and time addresses before and after. 

            var stop_raw_data_ordered = stop_raw_data;
            List<all_address_data> lst_all = new List<all_address_data>();
            var full_add = stop_raw_data_ordered.Select(dFull => dFull).Where(dFull => dFull._group == "By_Full_Address").ToList();
            if (full_add.Count < 1)
            {
                full_add = stop_raw_data_ordered.Select(dFull => dFull).Where(dFull => dFull._group == "Zip_Codes").ToList();
            }
            foreach (var line in full_add)
            {
                all_address_data this_line = new all_address_data()
                {
                    Stop_Address = new all_address_data.data_item() { data_value = line._value, data_index = line._index }
                };
                var date_before = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index < this_line.Stop_Address.data_index).OrderByDescending(a => a._index).Select(a => a).ToList();
                this_line.Stop_Date_Before = new all_address_data.data_item() { data_value = (date_before.Count > 0 ? date_before[0]._value.Trim() : ""), data_index = (date_before.Count > 0 ? date_before[0]._index : -1) };
                var date_after = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index > this_line.Stop_Address.data_index).OrderBy(a => a._index).Select(a => a).ToList();
                this_line.Stop_Date_After = new all_address_data.data_item() { data_value = (date_after.Count > 0 ? date_after[0]._value.Trim() : ""), data_index = (date_after.Count > 0 ? date_after[0]._index : -1) };
                var time_before = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index < this_line.Stop_Address.data_index).OrderByDescending(a => a._index).Select(a => a).ToList();
                this_line.Stop_Time_Before = new all_address_data.data_item() { data_value = (time_before.Count > 0 ? time_before[0]._value.Trim() : ""), data_index = (time_before.Count > 0 ? time_before[0]._index : -1) };
                var time_after = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index > this_line.Stop_Address.data_index).OrderBy(a => a._index).Select(a => a).ToList();
                this_line.Stop_Time_After = new all_address_data.data_item() { data_value = (time_after.Count > 0 ? time_after[0]._value.Trim() : ""), data_index = (time_after.Count > 0 ? time_after[0]._index : -1) };
                lst_all.Add(this_line);
            }

            return lst_all;
        }
        /// <summary>
        /// Like get_all_stops, but also offers By_Full_Address_NoZip and Zip_Codes entries,
        /// dropping those that fall within a full address's reach.
        /// </summary>
        public static List<all_address_data> get_all_stops_new(List<date_based_time_address> stop_raw_data)
        {
            //this one is meant to get all possible combinations/options for stop address and time addresses before and after. 

            var stop_raw_data_ordered = stop_raw_data;
            List<all_address_data> lst_all = new List<all_address_data>();
            var full_add = stop_raw_data_ordered.Select(dFull => dFull).Where(dFull => dFull._group == "By_Full_Address" || dFull._group == "By_Full_Address_NoZip" || dFull._group == "Zip_Codes").ToList();
            var just_full_add = stop_raw_data_ordered.Select(dFull => dFull).Where(dFull => dFull._group == "By_Full_Address").ToList();
            //[first make sure if we have full address with zip that the rows with only illegle zip and address without zip is filtered out]
            foreach (var line in full_add)
            {
                all_address_data this_line = new all_address_data()
                {
                    Stop_Address = new all_address_data.data_item() { data_value = line._value, data_index = line._index }
                };
                bool good_to_append = true;
                int counter_good = -1;
                foreach (var add in just_full_add)
                {
                    counter_good++;
                    // Each full address reaches from five characters before its offset up to the
                    // next full address's offset, or to its own end for the last one. Example:
                    // full addresses at 100 and 400 give (95, 400) and (395, end), so a Zip_Codes
                    // entry at 250 lies in the first and is dropped. Full addresses themselves are
                    // never dropped.
                    int from_index_of_address_minus_five_chars = add._index - 5;
                    int to_index_last_chars_of_address = add._index + add._value.Length;
                    to_index_last_chars_of_address = (counter_good < (just_full_add.Count - 1) ? just_full_add[(counter_good + 1)]._index : to_index_last_chars_of_address);

                    if (this_line.Stop_Address.data_index > from_index_of_address_minus_five_chars && this_line.Stop_Address.data_index < to_index_last_chars_of_address)
                    {
                        if (line._group == "By_Full_Address_NoZip" || line._group == "Zip_Codes")
                        {
                            good_to_append = false;
                            break;
                        }
                    }
                }

                // Zip values made only of zeros ("000", "0000", "00000") are dropped.
                if (line._group == "Zip_Codes" && "000,0000,00000".Split(',').ToList().Contains(line._value.Trim()))
                {
                    good_to_append = false;
                }

                if (good_to_append)
                {
                    // Relabelling changes the group on the caller's own entry object, so
                    // afterwards the input list shows By_Full_Address for that entry.
                    if (line._group == "By_Full_Address_NoZip" || line._group == "Zip_Codes")
                    {
                        line._group = "By_Full_Address";
                    }

                    var date_before = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index < this_line.Stop_Address.data_index).OrderByDescending(a => a._index).Select(a => a).ToList();
                    this_line.Stop_Date_Before = new all_address_data.data_item() { data_value = (date_before.Count > 0 ? date_before[0]._value.Trim() : ""), data_index = (date_before.Count > 0 ? date_before[0]._index : -1) };
                    var date_after = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Dates" && a._index > this_line.Stop_Address.data_index).OrderBy(a => a._index).Select(a => a).ToList();
                    this_line.Stop_Date_After = new all_address_data.data_item() { data_value = (date_after.Count > 0 ? date_after[0]._value.Trim() : ""), data_index = (date_after.Count > 0 ? date_after[0]._index : -1) };
                    var time_before = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index < this_line.Stop_Address.data_index).OrderByDescending(a => a._index).Select(a => a).ToList();
                    this_line.Stop_Time_Before = new all_address_data.data_item() { data_value = (time_before.Count > 0 ? time_before[0]._value.Trim() : ""), data_index = (time_before.Count > 0 ? time_before[0]._index : -1) };
                    var time_after = stop_raw_data_ordered.Select(a => a).Where(a => a._group == "Times" && a._index > this_line.Stop_Address.data_index).OrderBy(a => a._index).Select(a => a).ToList();
                    this_line.Stop_Time_After = new all_address_data.data_item() { data_value = (time_after.Count > 0 ? time_after[0]._value.Trim() : ""), data_index = (time_after.Count > 0 ? time_after[0]._index : -1) };
                    lst_all.Add(this_line);
                }
            }
            return lst_all;
        }

        /// <summary>
        /// Final stop: Date is MM/dd/yyyy text and Time is the text chosen by the stop builders.
        /// </summary>
        public class load_stop
        {
            public string Address { get; set; }
            public string Date { get; set; }
            public string Time { get; set; }
        }
        /// <summary>
        /// stop_key is recomputed on each read from the four neighbouring values, so it always
        /// reflects their current text.
        /// </summary>
        public class load_stop_calculator
        {
            public string Address { get; set; }
            public string Date_Before { get; set; }
            public string Date_After { get; set; }
            public string Time_Before { get; set; }
            public string Time_After { get; set; }
            public string stop_key { get { return Date_Before + "_" + Date_After + "_" + Time_Before + "_" + Time_After; } }
        }
        /// <summary>
        /// _group is the tag string consumers filter on, _value the matched or rewritten text, and
        /// _index the start offset in the cleaned text.
        /// </summary>
        public class date_based_time_address
        {
            public string _group { get; set; }
            public string _value { get; set; }
            public int _index { get; set; }
        }
        public class all_address_data
        {
            public data_item Stop_Address { get; set; }
            public data_item Stop_Date_Before { get; set; }
            public data_item Stop_Date_After { get; set; }
            public data_item Stop_Time_Before { get; set; }
            public data_item Stop_Time_After { get; set; }
            /// <summary>
            /// data_index is -1, with data_value "", when no neighbour of that kind was found.
            /// </summary>
            public class data_item
            {
                public string data_value { get; set; }
                public int data_index { get; set; }
            }
        }
    }
}
