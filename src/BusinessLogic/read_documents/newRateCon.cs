/*
 * Turns text read from rate-confirmation PDFs into load data: a broker guess, a load number, a pay
 * amount, emails, phones and ordered stops. rateCon normalises the raw text with
 * format_text_read_for_load_number and upper-cases it into raw_data. The instance properties then
 * rerun their regexes over cleaned copies of that text on each read, returning matches with their
 * positions. Broker candidates come from a lazily filled broker cache, or from parameterised SQL
 * when the cache attempt returns false. load_Just_Read and load_Just_Read2 vote on the broker,
 * choose a load number using typical number lengths from the shared static all_loads_comparer
 * table, and choose the largest labelled dollar amount. getRateConsProcessed collects PDF paths,
 * hands extraction and parsing to RateConParsingService and fills driver and equipment fields from
 * master tables, while getStopData turns stop_address_date_time output into de-duplicated stops.
 */
using Dapper;
using ELNEBEX.BusinessLogic.Diagnostics;
using ELNEBEX.BusinessLogic.emails;
using static ELNEBEX.BusinessLogic.emails.EmailData;
using static ELNEBEX.BusinessLogic.emails.readEmailFromOutlook;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using ELNEBEX.UI;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static ELNEBEX.BusinessLogic.read_documents.stop_address_date_time;
using System.Windows.Forms;
using System.Security;

namespace ELNEBEX.BusinessLogic.read_documents
{
    public class newRateCon
    {
        /// <summary>
        /// Shared by all callers, it holds every load's broker, number and number length, ordered
        /// by broker and then newest load first. It is reloaded only when it is null or has fewer
        /// than three columns, so the empty table created here counts as not yet loaded. Being
        /// public and static, any code can replace it, and load_Just_Read, load_Just_Read2 and
        /// getRateConsProcessed all fill it the same way.
        /// </summary>
        public static DataTable all_loads_comparer = new DataTable();
        /// <summary>
        /// Lock object taken by EnsureBrokerCaches while it fills the two broker cache tables, so
        /// concurrent first calls do not both start loading a table.
        /// </summary>
        private static readonly object BrokerCacheLock = new object();
        /// <summary>
        /// In-memory copy of the broker table, including the phone, email and address columns that
        /// TryApplyBrokerMatchesFromCache searches. Null means it has not been loaded yet; no code
        /// in this class clears it once it is set.
        /// </summary>
        private static DataTable brokerCacheTable;
        /// <summary>
        /// Distinct broker names from past loads with their invoice and contact emails, lower-cased
        /// in SQL so that substring tests against the lower-case domains from emailsFoundDomains
        /// compare like with like.
        /// </summary>
        private static DataTable loadBrokerEmailCacheTable;

        /// <summary>
        /// Pairs a distinct string with its number of occurrences; FindDuplicateLinQ produces these
        /// and load_Just_Read sorts them by _count to vote on a broker.
        /// </summary>
        public class regex_read
        { 
            public int _count { get; set; }
            public string _value { get; set; }
        }


        /// <summary>
        /// Accepts tokens such as "8:30 AM", "8-10" or a bare one- or two-digit number with an
        /// optional AM or PM. time_formatted_from_raw uses it to decide when DateTime.Parse should
        /// be tried on a raw value. Because the group may repeat, a plain four-digit run such as
        /// "0800" matches as well.
        /// </summary>
        private static string time_extra_regex = @"\b([0-9]{1,2}\:+[0-9]{1,2}|[0-9]{1,2}\-+[0-9]{1,2}|[0-9]{1,2})+\s?(AM|PM)?\b";
        /// <summary>
        /// Label words that can precede a confirmation or reference number. Longer phrases come
        /// before their shorter parts, because in a regex alternation the earliest listed option
        /// that matches at a position is the one used: "RATE CONFIRMATION" is taken whole rather
        /// than stopping at "RATE". The dots are unescaped, so each one matches any character.
        /// </summary>
        public static string Confirmation_Number_Regex
        {
            get
            {
               return "ORDER_CONFIRMATION|ORDER CONFIRMATION|RATE_CONFIRMATION|RATE CONFIRMATION|LOAD_CONFIRMATION|REFERENCE_NUMBER|REFERENCE NUMBER|LOADCONFIRMATION|RATE_AGREEMENT|RATE AGREEMENT|LOAD_AGREEMENT|LOAD AGREEMENT|CONFIRMATION|LOAD_TENDER|LOADTENDER|REFERENCE|LOAD_RATE|LOAD RATE|AGREEMENT|RATE_CON|RATE CON|RATECON|TENDER|P.R.O.|NUMBER|RATE|LOAD|.PDF|REF|PRO|PDF";
            }
        }
        public static string BOL_Number_Regex
        {
            get
            {
                return "PROOF OF DELIVERY|BILL OF LADING|P.O.D.|B.O.L.|P.O.D|B.O.L|POD|BOL";
            }
        }
        public static string Lumper_Number_Regex
        {
            get
            {            
                return "LUMPER|LUMP";
            }
        }
        public static string TONU_Number_Regex
        {
            get
            {            
                return "T.O.N.U.|T.O.N.U|TONU";
            }
        }
        public static string Invoice_Number_Regex
        {
            get
            {
                return "INVOICE";
            }
        }
        /// <summary>
        /// Splits the five label lists and joins them into one alternation. load_Just_Read and
        /// load_Just_Read2 accept a load-number candidate only when one of these words appears in
        /// the text window around it, so "LOAD 123456" keeps "123456" while an unlabelled digit run
        /// does not.
        /// </summary>
        public static string Load_Number_Regex
        {
            get
            {
                List<string> all_regexes = new List<string>();
                all_regexes.AddRange(Confirmation_Number_Regex.Split('|').ToArray());
                all_regexes.AddRange(BOL_Number_Regex.Split('|').ToArray());
                all_regexes.AddRange(Lumper_Number_Regex.Split('|').ToArray());
                all_regexes.AddRange(TONU_Number_Regex.Split('|').ToArray());
                all_regexes.AddRange(Invoice_Number_Regex.Split('|').ToArray());

                all_regexes.OrderByDescending(a => a.Length);

                return string.Join("|", all_regexes.ToArray());
            }
        }



        /// <summary>
        /// A fresh list is built on every read by splitting the literal. Full state and province
        /// names come before the two-letter codes, so in a joined alternation "NEW YORK" is tried
        /// before "NE". Callers that read it inside a loop, such as getStopData, pay for the split
        /// on each pass.
        /// </summary>
        public static List<string> full_States
        {
            get
            {
                return "ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING|WASHINGTON DC|PUERTO RICO|U.S. VIRGIN ISLANDS|AMERICAN SAMOA|GUAM|NORTHERN MARIANA ISLANDS|ALBERTA|BRITISH COLUMBIA|MANITOBA|NEW BRUNSWICK|NEWFOUNDLAND AND LABRADOR|NOVA SCOTIA|ONTARIO|PRINCE EDWARD ISLAND|QUEBEC|SASKATCHEWAN|NORTHWEST TERRITORIES|NUNAVUT|YUKON TERRITORY|AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC|PR|VI|AS|GU|MP|AB|BC|MB|NB|NL|NS|ON|PE|QC|SK|NT|NU|YT".Split('|').ToList();
            }
        }
        public static List<string> full_Months
        {
            get
            {
                return "JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC|1|2|3|4|5|6|7|8|9|10|11|12".Split('|').ToList();
            }
        }
        /// <summary>
        /// Combined date pattern used by infoFound to tag "Dates". It covers a month name followed
        /// by day and year, a day followed by a month name and year, slash dates with a year, dash
        /// or space separated digit triples, and shorter forms such as "D/MM" or "D-MM-" with an
        /// optional four-digit year. Month names are written in capitals and callers pass
        /// IgnoreCase.
        /// </summary>
        public static string date_regex
        {
            get
            {
                string January_date_regex = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\s?\-?\,?\.?[0-9]{1,2}\s?\-?\,?\.?[0-9]{2,4}";
                string DecemberJanuary_date_regex = @"[0-9]{1,2}\s?\-?\,?\.?(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\s?\-?\,?\.?[0-9]{2,4}";
                return @"(" + January_date_regex + "|" + DecemberJanuary_date_regex + @"|[0-9]{1,2}/[0-9]{1,2}(/[0-9]{2,4})|[0-9]{2,4}\-[0-9]{2}\-[0-9]{2}|[0-9]{2,4}\s[0-9]{2}\s[0-9]{2}|[0-9]{2}\s[0-9]{2}\s([0-9]{2,4})?|[0-9]{1,2}\/[0-9]{2}|[0-9]{1,2}\-[0-9]{2}\-([0-9]{4})?)";
            }
        }
        /// <summary>
        /// Time pattern used by infoFound. It accepts "10:30 AM", "9PM", "8-10" with an optional
        /// meridiem, a bare "HH:MM", and a four-digit group next to a space such as " 1430 ". The
        /// four-digit forms also catch years and parts of zip codes, which is why infoFound
        /// afterwards drops Times matches that time_formatted_from_raw rejects.
        /// </summary>
        public static string time_regex
        {
            get
            {
                return @"(\b[0-9]{1,2}\:[0-9]{1,2}\s?(AM|PM)+\b|\b[0-9]{1,2}\s?(AM|PM)+\b|\b[0-9]{1,2}\-[0-9]{1,2}\b(AM|PM)?|[0-9]{1,2}:[0-9]{2}|\b\s[0-9]{4}\s\b|\b\s[0-9]{4}\b)";
            }
        }

        /// <summary>
        /// One stop as returned by getStopData: address text plus date and time strings, which
        /// Helper.get_time and Helper.get_address later reformat.
        /// </summary>
        public class load_stop
        {
            public int StopNumber { get; set; } = 0;
            public string Address { get; set; } = "";
            public string Date { get; set; } = "";
            public string Time { get; set; } = "";
            /// <summary>
            /// Date and time joined with "_" make the identity that getStopData uses to remove
            /// duplicate stops, so two stops with the same date and time count as one even when
            /// their addresses differ.
            /// </summary>
            public string stop_key { get { return string.Join("_", new List<string>() { Date, Time }); } }
            /// <summary>
            /// Parses the date and time joined by a space with the current culture. When TryParse
            /// fails it writes DateTime.MinValue, which the next line swaps for the fixed sentinel
            /// built at the top, so callers receive that sentinel rather than year 1. The initial
            /// value is always overwritten by TryParse, so the ternary is what produces the
            /// sentinel.
            /// </summary>
            public DateTime DateTime
            {
                get
                {
                    DateTime dd = new DateTime(2000, 01, 01);
                    DateTime.TryParse(String.Join(" ", new List<string>() { Date, Time }), out dd);
                    dd = dd == new DateTime(1, 1, 1) ? new DateTime(2000, 01, 01) : dd;
                    return dd;
                }
            }
            public string Add_New { get; set; } = "<Add New>";
            public string Delete { get; set; } = "<Delete>";
        }
        /// <summary>
        /// One candidate stop address with the nearest date and time found before and after it in
        /// the text, each stored with its character position. Date_To_Use and Time_To_Use choose
        /// the closer neighbour, and getStopData turns the choices into load_stop objects.
        /// </summary>
        public class load_stop_calculator
        {
            /// <summary>
            /// Distance limit in characters: a neighbour is used only when at least one side lies
            /// closer than 250 characters to the address.
            /// </summary>
            private int look_around_index_range = 250;
            public string Address { get; set; }
            public string Date_Before { get; set; }
            public string Date_After { get; set; }
            public string Time_Before { get; set; }
            public string Time_After { get; set; }
            /// <summary>
            /// An index of -1 means nothing was found on that side. The difference getters then
            /// give a large or negative number; for example, with Address_Index 100 and
            /// Date_After_Index -1, Date_After_Difference is -101 and its absolute value 101
            /// competes as a distance.
            /// </summary>
            public int Address_Index { get; set; } = -1;
            public int Date_Before_Index { get; set; } = -1;
            public int Date_After_Index { get; set; } = -1;
            public int Time_Before_Index { get; set; } = -1;
            public int Time_After_Index { get; set; } = -1;
            public int Date_Before_Difference
            {
                get
                {
                    return Address_Index - Date_Before_Index;
                }
            }
            public int Time_Before_Difference
            {
                get
                {
                    return Address_Index - Time_Before_Index;
                }
            }
            public int Date_After_Difference
            {
                get
                {
                    return Date_After_Index - Address_Index;
                }
            }
            public int Time_After_Difference
            {
                get
                {
                    return Time_After_Index - Address_Index;
                }
            }
            /// <summary>
            /// Both differences are made positive because a "before" value can sit after the
            /// address. Worked case: with address at 500, before-date at 420 and after-date at 530,
            /// the distances are 80 and 30; 80 is under 250 so a choice is made, and since 80 &gt;
            /// 30 Date_After wins. Equal distances pick Date_Before. When both distances are 250 or
            /// more the result is "", and getStopData then skips the address.
            /// </summary>
            public string Date_To_Use
            {
                get
                {

                    string date_to_use = "";
                    int actual_date_before_difference = Date_Before_Difference < 0 ? -1 * Date_Before_Difference : Date_Before_Difference;
                    int actual_date_after_difference = Date_After_Difference < 0 ? -1 * Date_After_Difference : Date_After_Difference;
                    if (actual_date_before_difference < look_around_index_range || actual_date_after_difference < look_around_index_range)
                    {

                        if (actual_date_before_difference > actual_date_after_difference)
                        {
                            date_to_use = Date_After;
                        }
                        else
                        {
                            date_to_use = Date_Before;
                        }
                    }
                    return date_to_use;
                }
            }
            /// <summary>
            /// Same nearest-neighbour rule as Date_To_Use, applied to times. A result of "" lets
            /// getStopData add the stop without a time, subject to its limit of two such stops.
            /// </summary>
            public string Time_To_Use
            {
                get
                {
                    string time_to_use = "";
                    int actual_time_before_difference = Time_Before_Difference < 0 ? -1 * Time_Before_Difference : Time_Before_Difference;
                    int actual_time_after_difference = Time_After_Difference < 0 ? -1 * Time_After_Difference : Time_After_Difference;
                    if (actual_time_before_difference < look_around_index_range || actual_time_after_difference < look_around_index_range)
                    {

                        if (actual_time_before_difference > actual_time_after_difference)
                        {
                            time_to_use = Time_After;
                        }
                        else
                        {
                            time_to_use = Time_Before;
                        }
                    }
                    return time_to_use;
                }
            }
        }
        /// <summary>
        /// Result object of load_Just_Read and load_Just_Read2. The defaults are empty strings,
        /// zeros and empty lists, so callers can read every field without null checks when nothing
        /// is found. Those two methods set load_number, load_broker, load_amount, load_emails and
        /// load_phones; the other fields keep their defaults there.
        /// </summary>
        public class load_just_read
        {
            public string load_number { get; set; } = "";
            public string load_broker { get; set; } = "";
            public double load_amount { get; set; } = 0d;
            public double load_lumper { get; set; } = 0d;
            public double load_detention { get; set; } = 0d;
            public List<load_stop> load_stops { get; set; } = new List<load_stop>();
            public List<string> load_emails { get; set; } = new List<string>() { };
            public List<string> load_phones { get; set; } = new List<string>() { };
            public List<matchesExtended> info_found { get; set; } = new List<matchesExtended>() { };
            public List<load_stop_calculator> loads_calculator { get; set; } = new List<load_stop_calculator>() { };
            public bool Exclude { get; set; } = false;
        }

        /// <summary>
        /// Wraps a found phone string; phoneFormatted is recomputed through format.phoneFormat on
        /// each read, and the phones property uses it to de-duplicate and to sort.
        /// </summary>
        public class phone
        {
            public string phoneRaw { get; set; }
            public string phoneFormatted
            {
                get
                {
                    return format.phoneFormat(phoneRaw);
                }
            }
        }

        public class email
        { 
        }
        public class address
        {
        }
        /// <summary>
        /// Broker candidate. In rateCon the SQL aliases columns to these property names so Dapper
        /// can map rows, and BrokerFromRow fills the same properties from cache rows.
        /// </summary>
        public class broker
        {
            public string brokerName { get; set; }
            public string brokerNickName { get; set; }
            public string brokerNumber { get; set; }
            public string brokerDBA { get; set; }
            /// <summary>
            /// Keeps only the letters and digits of brokerName, in their original case, for example
            /// "Q-R S, T." becomes "QRST". AddBrokerOptions and rateCon compare brokers by this
            /// value, so names that differ only in spacing or punctuation count as the same broker.
            /// A null or blank name gives "".
            /// </summary>
            public string brokerAlphaNumeric
            {
                get
                {
                    string digOut = "";
                    if (!String.IsNullOrWhiteSpace(brokerName))
                    {
                        char[] datToBeChecked = brokerName.ToCharArray();
                        foreach (char cc in datToBeChecked)
                        {
                            if (char.IsLetterOrDigit(cc))
                            {
                                digOut = digOut + cc.ToString();
                            }
                        }
                    }
                    return digOut;
                }
            }
        }
        /// <summary>
        /// Upper-cased, normalised text set by rateCon. None of the extraction properties below
        /// caches anything: each read rebuilds the cleaned copies and reruns its regexes from this
        /// value.
        /// </summary>
        public string raw_data { get; set; }

        /// <summary>
        /// A regex hit together with the exact string it was found in and its index in that string.
        /// raw_data_source must be that same string for the context windows to line up, which is
        /// why each producer stores the variant it searched (cleaned, address-finder, upper-cased
        /// or comma-stripped).
        /// </summary>
        public class matchesExtended
        {
            public string raw_data_source { get; set; }
            public string _group { get; set; }
            public string _value { get; set; }
            public int _index { get; set; }
            /// <summary>
            /// Context window sizes: 15 characters before the match and 20 after. The setters are
            /// public, so a caller can widen either window for one match.
            /// </summary>
            public int string_before_value_length { get; set; } = 15;
            public int string_after_value_length { get; set; } = 20;

            /// <summary>
            /// Returns up to 15 characters ending just before the match. Near the start it takes
            /// everything from position 0 instead; for example, _index 6 returns the first six
            /// characters. There is no try block here, so a null raw_data_source throws.
            /// </summary>
            public string string_before_value
            {
                get
                {
                    string str = "";
                    if (_index - string_before_value_length >= 0)
                    {
                        str = raw_data_source.Substring(_index - string_before_value_length, string_before_value_length);
                    }
                    else
                    {
                        str = raw_data_source.Substring(0, _index);
                    }

                    return str;
                }
            }
            /// <summary>
            /// Starts right after the match (_index plus the match length) and takes 20 characters,
            /// or the rest of the text when _index + 20 is beyond the end. When the requested span
            /// still runs past the end, Substring throws and the empty catch returns "".
            /// </summary>
            public string string_after_value
            {
                get
                {
                    string str = "";
                    try
                    {
                        if (_index + string_after_value_length <= raw_data_source.Length)
                        {
                            str = raw_data_source.Substring(_index + _value.Length, string_after_value_length);
                        }
                        else
                        {
                            str = raw_data_source.Substring(_index + _value.Length);
                        }
                    }
                    catch { }
                    return str;
                }
            }
            /// <summary>
            /// Returns the 15 characters before, the match and the 20 after. Example: in a
            /// 100-character text, a 5-character match at index 30 gives Substring(15, 40),
            /// covering indexes 15 to 54. At index 90 the second branch returns everything from 75
            /// to the end; at index 5 the third branch returns the first 25 characters. When a case
            /// cannot be cut, the catch yields "".
            /// </summary>
            public string string_before_during_after_value
            {
                get
                {
                    string str = "";
                    try
                    {
                        if (_index + string_after_value_length <= raw_data_source.Length && _index - string_before_value_length >= 0)
                        {
                            str = raw_data_source.Substring(_index - string_before_value_length, string_before_value_length + _value.Length + string_after_value_length);
                        }
                        else if (_index + string_after_value_length > raw_data_source.Length)
                        {
                            str = raw_data_source.Substring(_index - string_before_value_length);
                        }
                        else if (_index - string_before_value_length < 0)
                        {
                            str = raw_data_source.Substring(0, _index + string_after_value_length);
                        }
                    }
                    catch { }
                    return str;
                }
            }
        }
        /// <summary>
        /// Turns newlines, carriage returns and asterisks into spaces, then replaces runs of spaces
        /// from 19 down to 2 with a single space. Longer runs are handled first, so most gaps end
        /// as one space after one pass down the chain. Matches from properties that search this
        /// string carry positions in this string, not in raw_data.
        /// </summary>
        public string raw_data_cleaned_up
        {
            get
            {
                //remove multiple spaces
                return raw_data.Replace("\n", " ")
                    .Replace("*", " ")
                    .Replace("\r", " ")
                    .Replace("                   ", " ")
                    .Replace("                  ", " ")
                    .Replace("                 ", " ")
                    .Replace("                ", " ")
                    .Replace("               ", " ")
                    .Replace("              ", " ")
                    .Replace("             ", " ")
                    .Replace("            ", " ")
                    .Replace("           ", " ")
                    .Replace("          ", " ")
                    .Replace("         ", " ")
                    .Replace("        ", " ")
                    .Replace("       ", " ")
                    .Replace("      ", " ")
                    .Replace("     ", " ")
                    .Replace("    ", " ")
                    .Replace("   ", " ")
                    .Replace("  ", " ");
            }
        }
        /// <summary>
        /// Also turns commas and slashes into spaces and collapses double spaces, so "CITY,ST" and
        /// "CITY/ST" both become "CITY ST", the shape the state and zip patterns expect. Because
        /// characters are removed, positions here differ from positions in raw_data_cleaned_up.
        /// </summary>
        public string raw_data_addressFinder
        {
            get
            {
                return raw_data_cleaned_up.Replace(",", " ").Replace("  ", " ").Replace("/", " ").Replace("  ", " ");
            }
        }

        /// <summary>
        /// Builds phone objects from phonesFound and skips one when a phone with the same formatted
        /// value is already in the list. The result is then sorted by formatted text, with null
        /// values first.
        /// </summary>
        public List<phone> phones
        {
            get
            {
                List<phone> ph = new List<phone> { };
                foreach (string phoneNumber in phonesFound)
                {
                    phone phh = new phone() { phoneRaw = phoneNumber };
                    if (ph.Where(a => a.phoneFormatted == phh.phoneFormatted).Select(a => a).Count() < 1)
                    {
                        ph.Add(phh);
                    }
                }
                ph.Sort(delegate (phone x, phone y)
                {
                    if (x.phoneFormatted == null && y.phoneFormatted == null) return 0;
                    else if (x.phoneFormatted == null) return -1;
                    else if (y.phoneFormatted == null) return 1;
                    else return x.phoneFormatted.CompareTo(y.phoneFormatted);
                });
                return ph;
            }
        }
        /// <summary>
        /// The pattern allows an optional leading 1, optional parentheses, and spaces or dashes
        /// between the digit groups. A match is kept when its trimmed length is 10 to 13
        /// characters: "1234567890" (10) and "123 456-7890" (12) pass. Text from rateCon has its
        /// parentheses turned into spaces, which keeps those forms within the limit. Each kept
        /// value is stored after format.phoneFormat.
        /// </summary>
        public List<string> phonesFound
        {
            get
            {
                List<string> phones = new List<string> { };
                string regex_for_phone = @"\b([1]{1})?\-?\s?\(?\d{3}\)?\s?\-?\d{3}\-?\s?\d{4}\b";

                foreach (Object ee in Regex.Matches(raw_data_cleaned_up, regex_for_phone))
                {
                    if (!phones.Contains(ee.ToString().ToLower().TrimEnd('.')) && ee.ToString().TrimEnd('.').Trim().Length > 9 && ee.ToString().TrimEnd('.').Trim().Length < 14)
                    {
                        phones.Add(format.phoneFormat(ee.ToString().ToLower().TrimEnd('.')));
                    }
                }
                return phones;
            }
        }

        /// <summary>
        /// Every five-digit run, non-overlapping and regardless of word boundaries, so "1234567890"
        /// yields "12345" and "67890". rateCon sends these to the broker zip lookups.
        /// </summary>
        public List<string> zipCodesFound
        {
            get
            {
                return Regex.Matches(raw_data_cleaned_up, @"[0-9]{5}").Cast<Match>().Select(str => str.Value.TrimEnd('.')).ToList();
            }
        }

        /// <summary>
        /// Addresses are lower-cased and a trailing dot is trimmed; the five-second timeout throws
        /// RegexMatchTimeoutException when exceeded. Text from rateCon has passed
        /// format_text_read_for_load_number, which keeps only letters, digits and a few symbols, so
        /// characters such as apostrophes that the pattern allows are no longer present.
        /// </summary>
        public List<string> emailsFound
        {
            get
            {
                string regex_for_email = @"[a-zA-Z0-9_\-\.\']{2,}@([a-zA-Z0-9_\-\.\']{2,})+\.[a-zA-Z\.]{2,}";
                return Regex.Matches(raw_data_cleaned_up, regex_for_email, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Select(str => str.Value
                .TrimEnd('.')
                .ToLower()
                ).ToList();
            }
        }
        public List<string> emailsFoundDomains
        {
            get
            {
                return emailsFound.Where(str => !str.ToLower().Contains("@gmail.com")).Select(str => str.Substring(str.IndexOf('@') + 1).TrimEnd('.').ToLower()).ToList();
            }
        }
        public List<string> dollarAmountsFound
        {
            get
            {
                string regex_for_amount = @"[\$]?\s?([0-9]+)?\,?\.?([0-9]{1,3})+\.?([0-9]{2})?";
                return Regex.Matches(raw_data_cleaned_up, regex_for_amount, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Where(str => str.Value.Contains(".")).Select(str => str.Value.TrimEnd('.')).ToList();
            }
        }
        /// <summary>
        /// Candidate pay amounts: up to six digit or comma characters with an optional dollar sign
        /// and cents. Only matches containing '.' are kept, so "1250.00" is a candidate while
        /// "1250" is not. Positions are in raw_data_cleaned_up, which the context windows in
        /// load_Just_Read rely on.
        /// </summary>
        public List<matchesExtended> dollarAmountsFoundExtended
        {
            get
            {
                string regex_for_amount = @"\b[\$]?\s?([0-9\,]{1,6})+\.?([0-9]{2})?\b";
                return Regex.Matches(raw_data_cleaned_up, regex_for_amount, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Where(str => str.Value.Contains(".")).Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> datesFoundExtended
        {
            get
            {
                string regex_for_dates = @"([0-9]{1,2}/[0-9]{1,2}(/[0-9]{2,4})|[0-9]{2,4}\-[0-9]{2}\-[0-9]{2}|[0-9]{2,4}\s[0-9]{2}\s[0-9]{2}|[0-9]{2}\s[0-9]{2}\s([0-9]{2,4})?|[0-9]{1,2}\/[0-9]{2}|[0-9]{1,2}\-[0-9]{2}\-([0-9]{4})?)";
                return Regex.Matches(raw_data_cleaned_up, regex_for_dates, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> datesFoundExtendedMonthName
        {
            get
            {
                string regex_for_dates = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER)+";
                // Searches the comma-stripped, upper-cased text and stores that same string as the
                // source, so the indexes and context windows refer to the text the search ran on.
                return Regex.Matches(raw_data_cleaned_up.Replace(",", "").ToUpper(), regex_for_dates, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source =raw_data_cleaned_up.Replace(",", "").ToUpper(),
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> timesFoundExtended
        {
            get
            {
                string regex_for_times = @"([0-9]{1,2}:[0-9]{2}|\b\s[0-9]{4}\s\b|\b\s[0-9]{4}\b)";
                return Regex.Matches(raw_data_cleaned_up, regex_for_times, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> dateTimesFoundExtended
        {
            get
            {
                string regex_for_dates = @"[0-9]{1,2}/[0-9]{1,2}/[0-9]{2,4}";
                return Regex.Matches(raw_data_cleaned_up, regex_for_dates, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> loadNumbersFoundExtended
        {
            get
            {
                // Tokens of four or more letters, digits or dashes between word boundaries, kept
                // only when they contain a digit: "ABC-1234" qualifies, "FREIGHT" does not.
                // load_Just_Read relies on this digit rule when it checks candidates.
                string regex_for_loadnumber = @"\b[A-Z0-9\-]{4,}\b";
                List<string> numbers = "1,2,3,4,5,6,7,8,9,0".Split(',').ToList();
                return Regex.Matches(raw_data_cleaned_up, regex_for_loadnumber, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Where(str => Regex.IsMatch(str.Value, @"[0-9]{1,}")).Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }

        public List<matchesExtended> addressesFoundExtended
        {
            get
            {
                // Matches an optional one-character word, a word, an optional comma, a state name
                // or code, then an optional zip or zip+4, for example "CITYNAME TX 12345". It
                // searches the upper-cased address-finder text and stores that same string as the
                // source.
                string regex_for_address =
                    @"\w?\s?\w+\,?\s?(" + String.Join("|", full_States.ToArray()) + @")\b\/?.(\b[0-9]{5}\b|[0-9]{5}.[0-9]{4})?";
                return Regex.Matches(raw_data_addressFinder.ToUpper(), regex_for_address, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_addressFinder.ToUpper(),
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        //Checking for zip code        
        public List<matchesExtended> addressesFoundExtendedZipCodeBased
        {
            get
            {
                // The leading space is part of the match, so _value starts with a space and _index
                // points at that space, one character before the digits.
                string regex_for_address =
                    @"\s[0-9]{5}";
                return Regex.Matches(raw_data_addressFinder, regex_for_address, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        //checking for full state name and zip code
        public List<matchesExtended> addressesFoundExtendedZipCodeAndStateBased
        {
            get
            {
                string States = "(ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING|WASHINGTON DC|PUERTO RICO|U.S. VIRGIN ISLANDS|AMERICAN SAMOA|GUAM|NORTHERN MARIANA ISLANDS|ALBERTA|BRITISH COLUMBIA|MANITOBA|NEW BRUNSWICK|NEWFOUNDLAND AND LABRADOR|NOVA SCOTIA|ONTARIO|PRINCE EDWARD ISLAND|QUEBEC|SASKATCHEWAN|NORTHWEST TERRITORIES|NUNAVUT|YUKON TERRITORY|AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC|PR|VI|AS|GU|MP|AB|BC|MB|NB|NL|NS|ON|PE|QC|SK|NT|NU|YT)+";
                // A space, a state, any single character, then five digits, such as " TX 12345".
                // The state list puts full names before codes, so "NEW YORK 12345" is taken whole.
                string regex_for_address =
                    @"\s" + States + @".[0-9]{5}";
                return Regex.Matches(raw_data_addressFinder, regex_for_address, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        //checking for full state name
        public List<matchesExtended> addressesFoundExtendedZipCodeAndStateBased2
        {
            get
            {
                string States = "(ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING|WASHINGTON DC|PUERTO RICO|U.S. VIRGIN ISLANDS|AMERICAN SAMOA|GUAM|NORTHERN MARIANA ISLANDS|ALBERTA|BRITISH COLUMBIA|MANITOBA|NEW BRUNSWICK|NEWFOUNDLAND AND LABRADOR|NOVA SCOTIA|ONTARIO|PRINCE EDWARD ISLAND|QUEBEC|SASKATCHEWAN|NORTHWEST TERRITORIES|NUNAVUT|YUKON TERRITORY|AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC|PR|VI|AS|GU|MP|AB|BC|MB|NB|NL|NS|ON|PE|QC|SK|NT|NU|YT)+";
                // A state name or code with whitespace on both sides, found anywhere in the
                // address-finder text, with or without a zip.
                string regex_for_address =
                    @"\s" + States + @"\s";
                return Regex.Matches(raw_data_addressFinder, regex_for_address, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        public List<matchesExtended> pickUpAndLoadAmountKeys
        {
            get
            {
                string States = "(ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING|WASHINGTON DC|PUERTO RICO|U.S. VIRGIN ISLANDS|AMERICAN SAMOA|GUAM|NORTHERN MARIANA ISLANDS|ALBERTA|BRITISH COLUMBIA|MANITOBA|NEW BRUNSWICK|NEWFOUNDLAND AND LABRADOR|NOVA SCOTIA|ONTARIO|PRINCE EDWARD ISLAND|QUEBEC|SASKATCHEWAN|NORTHWEST TERRITORIES|NUNAVUT|YUKON TERRITORY|AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC|PR|VI|AS|GU|MP|AB|BC|MB|NB|NL|NS|ON|PE|QC|SK|NT|NU|YT)+";
                // Runs the same whitespace-bounded state search as
                // addressesFoundExtendedZipCodeAndStateBased2; no pick-up or amount keywords are
                // involved.
                string regex_for_address =
                    @"\s" + States + @"\s";
                return Regex.Matches(raw_data_addressFinder, regex_for_address, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1)).Cast<Match>().Select(str => new matchesExtended()
                {
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
            }
        }
        /// <summary>
        /// Runs nine regexes, tags each hit with a group name, merges them into one list ordered by
        /// position, then removes redundant date and time hits. The three source strings
        /// (address-finder, cleaned, and cleaned without commas) differ, so each match stores the
        /// string it was found in for its context windows.
        /// </summary>
        public List<matchesExtended> infoFound
        {
            get
            {
                string States = @"\b(ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING|WASHINGTON DC|PUERTO RICO|U.S. VIRGIN ISLANDS|AMERICAN SAMOA|GUAM|NORTHERN MARIANA ISLANDS|ALBERTA|BRITISH COLUMBIA|MANITOBA|NEW BRUNSWICK|NEWFOUNDLAND AND LABRADOR|NOVA SCOTIA|ONTARIO|PRINCE EDWARD ISLAND|QUEBEC|SASKATCHEWAN|NORTHWEST TERRITORIES|NUNAVUT|YUKON TERRITORY|AL|AK|AZ|AR|CA|CO|CT|DE|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|DC|PR|VI|AS|GU|MP|AB|BC|MB|NB|NL|NS|ON|PE|QC|SK|NT|NU|YT)+\b";

                // "Number" candidates: a label word, any single character, then at least three
                // letters, digits or dashes, for example "LOAD 12345" or "PO 4567".
                MatchCollection loadNumberMatches = Regex.Matches(raw_data_addressFinder, @"(LOAD|LOAD NUMBER|REFERENCE|PO|ORDER|P.O.|REF|CONFIRMATION)+.[A-Z0-9\-]{3,}\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                // "Rates" candidates: a dollar sign or a pay word, any single character, then two
                // or more digits, dots or commas, for example "RATE 1250.00".
                MatchCollection amountMatches = Regex.Matches(raw_data_addressFinder, @"(\$|RATE|AMOUNT|LINE HAUL|TOTAL|PAY)+.[0-9\.\,]{2,}", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                // Whole-word keywords that mark stop sections, such as SHIPPER, CONSIGN, ORIGIN,
                // STOP or PU; these become the "Pick_Up" group.
                MatchCollection pickUpKeys = Regex.Matches(raw_data_addressFinder, @"\b(PICK|SHIPPER|STOP|CONSIGN|ORIGIN|SHIP|PU)+\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                MatchCollection zipCodesFound = Regex.Matches(raw_data_addressFinder, @"\b[0-9]{5}\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                MatchCollection statesOnlyFound = Regex.Matches(raw_data_addressFinder, States, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                // A state followed by any one character and a five-digit zip, for example "TX
                // 12345"; here the state is not required to follow a space.
                MatchCollection zipCodesAndStateFound = Regex.Matches(raw_data_addressFinder, States + @".\b[0-9]{5}\b", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                MatchCollection fullAddressFound = Regex.Matches(raw_data_addressFinder.ToUpper(), @"\w?\s?\w+\,?\s?" + States + @"\/?.(\b[0-9]{5}\b|[0-9]{5}.[0-9]{4})?", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                MatchCollection datesFound = Regex.Matches(raw_data_cleaned_up, date_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));
                // Commas are removed before the time search, and the matching Times entries store
                // that comma-free string so their indexes line up.
                MatchCollection timesFound = Regex.Matches(raw_data_cleaned_up.Replace(",", ""), time_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(5));


                List<matchesExtended> matches = loadNumberMatches.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Number",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> matchesAmount = amountMatches.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Rates",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> pickUps = pickUpKeys.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Pick_Up",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> zipCodesOnly = zipCodesFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Zip_Codes",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> statesOnly = statesOnlyFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "By_States",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> statesAndZip = zipCodesAndStateFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "By_States_ZipCodes",
                    raw_data_source = raw_data_addressFinder,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> fullAddress = fullAddressFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "By_Full_Address",
                    raw_data_source = raw_data_addressFinder.ToUpper(),
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> datesFoundExtended = datesFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Dates",
                    raw_data_source = raw_data_cleaned_up,
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                List<matchesExtended> timesFoundExtended = timesFound.Cast<Match>().Select(str => new matchesExtended()
                {
                    _group = "Times",
                    raw_data_source = raw_data_cleaned_up.Replace(",", ""),
                    _value = str.Value,
                    _index = str.Index
                }).ToList();
                // Groups are appended in a fixed order (numbers, rates, pick-ups, zips, states,
                // state+zip, full address, dates, times); the sort below then reorders them by
                // position.
                List<matchesExtended> allMatches = new List<matchesExtended> { };

                allMatches.AddRange(matches);
                allMatches.AddRange(matchesAmount);
                allMatches.AddRange(pickUps);
                allMatches.AddRange(zipCodesOnly);
                allMatches.AddRange(statesOnly);
                allMatches.AddRange(statesAndZip);
                allMatches.AddRange(fullAddress);
                allMatches.AddRange(datesFoundExtended);
                allMatches.AddRange(timesFoundExtended);

                //order by position in the text
                allMatches.Sort(delegate (matchesExtended x, matchesExtended y)
                {
                    // List.Sort is not stable, so matches from different groups that start at the
                    // same index can end up in either order.
                    return x._index.CompareTo(y._index);
                });
                // First pass: for each Dates match, if the next match's trimmed value is contained
                // in the date text, that next match's index is queued for removal. For example, a
                // four-digit year inside a date that the time pattern also caught is dropped, so
                // it is not mistaken for a time. Only the immediate neighbour is checked.
                List<int> duplicate_dates = new List<int> { };
                for (int i = 0; i < allMatches.Count; i++)
                {
                    if (allMatches[i]._group == "Dates")
                    {
                        string str_on = allMatches[i]._value;
                        if (i + 1 < allMatches.Count)
                        {
                            string str_val_next = allMatches[i + 1]._value.Trim();
                            if (str_on.Contains(str_val_next))
                            {
                                duplicate_dates.Add(allMatches[i + 1]._index);
                            }
                        }
                    }
                }


                // Second pass: each Times match that time_formatted_from_raw rejects is queued as
                // well. A four-digit value such as "1999" becomes "19:99", fails to parse and is
                // removed, while "1430" becomes "14:30" and stays.
                for (int i = 0; i < allMatches.Count; i++)
                {
                    if (allMatches[i]._group == "Times")
                    {
                        if (time_formatted_from_raw(allMatches[i]._value.Trim()) == false)
                        {
                            if (!duplicate_dates.Contains(allMatches[i]._index))
                            {
                                duplicate_dates.Add(allMatches[i]._index);
                            }
                        }
                    }
                }

                // For each queued index, the first match at that position is removed.
                foreach (int id in duplicate_dates)
                {
                    matchesExtended result =
                    (from a in allMatches
                     where a._index == id
                     select a).First();
                    allMatches.Remove(result);
                }


                return allMatches;
            }
        }

        public List<string> potentialBrokers { get; set; }
        public List<broker> brokers_by_phone { get; set; }
        public List<broker> brokers_by_email { get; set; }
        public List<broker> brokers_by_zip { get; set; }
        public List<broker> brokers_from_loads { get; set; }
        public List<broker> brokers_from_brokerAlphaNum { get; set; }
        public List<broker> brokers_optionsList { get; set; }
        /// <summary>
        /// Groups identical strings and returns every distinct value with its count, so
        /// ["A","B","A"] gives A:2 and B:1. GroupBy keeps the order in which values first appear,
        /// and OrderByDescending is stable, so in load_Just_Read the earlier source list wins ties
        /// in count.
        /// </summary>
        static List<regex_read> FindDuplicateLinQ(string[] arr)
        {
            List<regex_read> duplicates = new List<regex_read> { };
            var q = from item in arr
                    group item by item into g
                    select g;
            foreach (var item in q)
            {
                if (item.Count() > 0)
                {
                    duplicates.Add(new regex_read() { _count = item.Count(), _value = item.Key });
                }
            }
            return duplicates;
        }

        /// <summary>
        /// Double-checked lazy load. The quick check skips the lock once both tables exist; inside
        /// the lock each table is loaded only if it is still null, so a thread that waited does not
        /// repeat a load that another thread just finished. If get_dt returns null, the next call
        /// tries again.
        /// </summary>
        private static void EnsureBrokerCaches()
        {
            if (brokerCacheTable != null && loadBrokerEmailCacheTable != null)
            {
                return;
            }

            lock (BrokerCacheLock)
            {
                if (brokerCacheTable == null)
                {
                    brokerCacheTable = getData.get_dt(@"SELECT BrName,BrNameAlphaNumeric,BrokerNickName,BrokerNumber,BrDBA_Name,BrTelephone,BrFax,BrEmailAddress,BrInvoiceEmailAddress,BrokerLineAddress,BrokerLineAddressInvoice FROM tblBrokers");
                }
                if (loadBrokerEmailCacheTable == null)
                {
                    loadBrokerEmailCacheTable = getData.get_dt(@"SELECT DISTINCT LoadBroker,LOWER(LoadBrokerInvoiceEmail) AS InvoiceEmail,LOWER(LoadBrokerEmail) AS BrokerEmail FROM tblLoads1 WHERE LoadBroker IS NOT NULL");
                }
            }
        }

        /// <summary>
        /// BrName is always read. The other three columns are read only when the row's table has
        /// them and become "" otherwise, so rows from tables without those columns still convert.
        /// </summary>
        private static broker BrokerFromRow(DataRow row)
        {
            return new broker()
            {
                brokerName = row["BrName"].ToString(),
                brokerNickName = row.Table.Columns.Contains("BrokerNickName") ? row["BrokerNickName"].ToString() : "",
                brokerNumber = row.Table.Columns.Contains("BrokerNumber") ? row["BrokerNumber"].ToString() : "",
                brokerDBA = row.Table.Columns.Contains("BrDBA_Name") ? row["BrDBA_Name"].ToString() : ""
            };
        }

        /// <summary>
        /// Appends each candidate whose brokerAlphaNumeric is not already in brokers_optionsList.
        /// Earlier calls therefore take priority, and the options keep the order in which they were
        /// first seen.
        /// </summary>
        private static void AddBrokerOptions(newRateCon rc, IEnumerable<broker> brokers)
        {
            foreach (broker candidate in brokers)
            {
                if (rc.brokers_optionsList.Where(a => a.brokerAlphaNumeric == candidate.brokerAlphaNumeric).Count() < 1)
                {
                    rc.brokers_optionsList.Add(candidate);
                }
            }
        }

        /// <summary>
        /// Returns true only after filling all five lists and the options list from the in-memory
        /// tables. It returns false when the broker table is missing or empty, or when any step
        /// throws (the error is logged); rateCon then falls back to the SQL queries. The five lists
        /// are reset first so that results from an earlier call are not mixed in.
        /// </summary>
        private static bool TryApplyBrokerMatchesFromCache(newRateCon rc, List<string> phones, List<string> emailDomains, List<string> zips, string brokerQueryAssist)
        {
            try
            {
                EnsureBrokerCaches();
                if (brokerCacheTable == null || brokerCacheTable.Rows.Count < 1)
                {
                    return false;
                }

                rc.brokers_by_phone = new List<broker> { };
                rc.brokers_by_email = new List<broker> { };
                rc.brokers_by_zip = new List<broker> { };
                rc.brokers_from_loads = new List<broker> { };
                rc.brokers_from_brokerAlphaNum = new List<broker> { };

                EnumerableRowCollection<DataRow> brokerRows = brokerCacheTable.AsEnumerable();
                // Stored telephone and fax values have their dashes removed and are compared for
                // exact equality with the found numbers, which rateCon has already stripped of
                // dashes. Any other difference in the stored format, such as spaces, stops a
                // match.
                rc.brokers_by_phone = brokerRows
                    .Where(row => phones.Any(ph => row["BrTelephone"].ToString().Replace("-", "") == ph || row["BrFax"].ToString().Replace("-", "") == ph))
                    .Select(BrokerFromRow)
                    .ToList();

                rc.brokers_by_email = brokerRows
                    .Where(row => emailDomains.Any(domain =>
                        row["BrInvoiceEmailAddress"].ToString().ToLower().Contains(domain) ||
                        row["BrEmailAddress"].ToString().ToLower().Contains(domain)))
                    .Select(BrokerFromRow)
                    .ToList();

                // A found five-digit run matches when it appears anywhere in either stored address
                // line, while the SQL path compares a fixed slice of the address.
                rc.brokers_by_zip = brokerRows
                    .Where(row => zips.Any(zip =>
                        row["BrokerLineAddressInvoice"].ToString().Contains(zip) ||
                        row["BrokerLineAddress"].ToString().Contains(zip)))
                    .Select(BrokerFromRow)
                    .ToList();

                // A broker matches when its stored compact name occurs in the compact page text
                // passed as brokerQueryAssist (the first 1000 or so letters and digits).
                // string.Contains is ordinal and case-sensitive. Longer names are listed first, so
                // a more specific name ranks ahead of a shorter one it contains.
                rc.brokers_from_brokerAlphaNum = brokerRows
                    .Where(row => !String.IsNullOrWhiteSpace(row["BrNameAlphaNumeric"].ToString()) &&
                                  brokerQueryAssist.Contains(row["BrNameAlphaNumeric"].ToString()))
                    .OrderByDescending(row => row["BrNameAlphaNumeric"].ToString().Length)
                    .Select(BrokerFromRow)
                    .ToList();

                // Past-load matches set only brokerName, so BrokerFromRow's other fields stay null
                // for these candidates.
                if (loadBrokerEmailCacheTable != null)
                {
                    rc.brokers_from_loads = loadBrokerEmailCacheTable.AsEnumerable()
                        .Where(row => emailDomains.Any(domain =>
                            row["InvoiceEmail"].ToString().Contains(domain) ||
                            row["BrokerEmail"].ToString().Contains(domain)))
                        .Select(row => new broker() { brokerName = row["LoadBroker"].ToString() })
                        .ToList();
                }

                // The call order sets priority in the options list: phone, email, zip, past loads,
                // then name. This path also merges the name matches, whereas the SQL path below
                // merges only the first four lists.
                AddBrokerOptions(rc, rc.brokers_by_phone);
                AddBrokerOptions(rc, rc.brokers_by_email);
                AddBrokerOptions(rc, rc.brokers_by_zip);
                AddBrokerOptions(rc, rc.brokers_from_loads);
                AddBrokerOptions(rc, rc.brokers_from_brokerAlphaNum);

                return true;
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("RateCon.BrokerCache", ex);
                return false;
            }
        }

        private static string AddInParameters(DynamicParameters parameters, string prefix, List<string> values)
        {
            if (values == null || values.Count == 0)
            {
                return "''";
            }
            List<string> names = new List<string> { };
            for (int i = 0; i < values.Count; i++)
            {
                names.Add("@" + prefix + i);
                parameters.Add(prefix + i, values[i]);
            }
            return String.Join(",", names);
        }

        /// <summary>
        /// The result depends only on the final DateTime.Parse; earlier assignments to isValidTime
        /// are overwritten. Worked cases: "1430" contains four digits, becomes "14:30" and returns
        /// true; "2:15 PM" fails that test, matches time_extra_regex, parses and returns true;
        /// "1999" becomes "19:99" and returns false. Any input containing four digits is cut at its
        /// first four characters, so "12345" is checked as "12:34". A null argument throws at Trim.
        /// </summary>
        public static bool time_formatted_from_raw(string time_to_check_on)
        {
            DateTime dtime = new DateTime(01, 01, 01, 00, 00, 00);
            bool isValidTime = false;
            time_to_check_on = time_to_check_on.Trim();
            string time_formatted = time_to_check_on;

            if (Regex.IsMatch(time_to_check_on, @"\d{4}"))
            {
                time_formatted = time_to_check_on.Substring(0, 2) + ":" + time_to_check_on.Substring(2, 2);
            }
            else if (Regex.IsMatch(time_to_check_on, time_extra_regex))
            {
                try
                {
                    time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                    isValidTime = true;
                }
                catch
                {
                    isValidTime = false;
                    time_formatted = time_to_check_on;
                }
            }
            else
            {
                if (time_to_check_on.Length == 4 && !time_to_check_on.Contains(":"))
                {
                    time_formatted = time_to_check_on.Substring(0, 2) + ":" + time_to_check_on.Substring(2, 2);
                    isValidTime = true;
                }
                else
                {
                    try
                    {
                        time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                        isValidTime = true;
                    }
                    catch
                    {
                        isValidTime = false;
                        time_formatted = time_to_check_on;
                    }
                }
            }
            try
            {
                System.DateTime d = DateTime.Parse(time_formatted);
                isValidTime = true;
            }
            catch
            {
                isValidTime = false;
                time_formatted = "00:00";
            }
            return isValidTime;
        }
        /// <summary>
        /// A four-character value without a colon is split into "HH:MM"; anything else is parsed
        /// with the current culture and written in 24-hour "HH:mm". The final parse decides the
        /// result, and on failure formatted_time is "00:00". For example, "7:05 PM" gives "19:05"
        /// and true, while "ABCD" gives "AB:CD", fails, and returns "00:00" and false.
        /// </summary>
        public static bool time_formatted_from_raw(string time_to_check_on, out string formatted_time)
        {
            DateTime dtime = new DateTime(01, 01, 01, 00, 00, 00);
            bool isValidTime = false;
            time_to_check_on = time_to_check_on.Trim();
            string time_formatted = time_to_check_on;
            if (time_to_check_on.Length == 4 && !time_to_check_on.Contains(":"))
            {
                time_formatted = time_to_check_on.Substring(0, 2) + ":" + time_to_check_on.Substring(2, 2);
            }

            else
            {
                try
                {
                    time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                }
                catch
                {
                    isValidTime = false;
                    time_formatted = time_to_check_on;
                }
            }
            try
            {
                System.DateTime d = DateTime.Parse(time_formatted);
                isValidTime = true;
            }
            catch
            {
                isValidTime = false;
                time_formatted = "00:00";
            }
            formatted_time = time_formatted;
            return isValidTime;
        }
        /// <summary>
        /// Same steps as the previous overload, but it returns the formatted time and reports
        /// validity through the out parameter: "0930" returns "09:30" with true, and an unparsable
        /// value returns "00:00" with false.
        /// </summary>
        public static string time_formatted_from_raw(string time_to_check_on, out bool isValidTime)
        {
            DateTime dtime = new DateTime(01, 01, 01, 00, 00, 00);
            isValidTime = true;
            time_to_check_on = time_to_check_on.Trim();
            string time_formatted = time_to_check_on;
            if (time_to_check_on.Length == 4 && !time_to_check_on.Contains(":"))
            {

                time_formatted = time_to_check_on.Substring(0, 2) + ":" + time_to_check_on.Substring(2, 2);
            }
            else
            {
                try
                {
                    time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                }
                catch
                {
                    isValidTime = false;
                    time_formatted = time_to_check_on;
                }
            }
            try
            {
                System.DateTime d = DateTime.Parse(time_formatted);
                isValidTime = true;
            }
            catch
            {
                isValidTime = false;
                time_formatted = "00:00";
            }
            return time_formatted;
        }
        /// <summary>
        /// Tries each candidate in order. Inside the loop, isValidTime is reset per candidate and
        /// settled by the final parse of that candidate.
        /// </summary>
        public static string time_formatted_from_raw(List<string> times_to_check_on, out bool isValidTime)
        {
            string time_formatted = "00:00";
            List<string> time_valid_pass = new List<string> { };
            isValidTime = false;
            foreach (string time in times_to_check_on)
            {
                DateTime dtime = new DateTime(01, 01, 01, 00, 00, 00);
                isValidTime = false;
                string time_to_check_on = time.Trim();
                time_formatted = time_to_check_on;
                if (Regex.IsMatch(time_to_check_on, time_extra_regex))
                {
                    try
                    {
                        time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                        isValidTime = true;
                    }
                    catch
                    {
                        isValidTime = false;
                        time_formatted = time_to_check_on;
                    }

                }
                else if (time_to_check_on.Length == 4 && !time_to_check_on.Contains(":"))
                {
                    time_formatted = time_to_check_on.Substring(0, 2) + ":" + time_to_check_on.Substring(2, 2);
                }
                else
                {
                    try
                    {
                        time_formatted = DateTime.Parse(time_to_check_on).ToString("HH:mm");
                        isValidTime = true;
                    }
                    catch
                    {
                        isValidTime = false;
                        time_formatted = time_to_check_on;
                    }
                }

                try
                {
                    System.DateTime d = DateTime.Parse(time_formatted);
                    isValidTime = true;
                    // The first candidate that parses ends the loop here, before the record line,
                    // so it is not included in the returned text; only isValidTime = true reports
                    // the success.
                    break;
                }
                catch
                {
                    isValidTime = false;
                    time_formatted = "00:00";
                }
                // Each rejected candidate is recorded as "formatted|raw|False", and its formatted
                // part is "00:00" because the catch above reset it.
                time_valid_pass.Add(time_formatted + "|" + time_to_check_on + "|" + isValidTime.ToString());

            }
            // Returns the records of the rejected candidates joined by commas. An empty input list
            // returns "" with isValidTime false; so does a list whose first candidate is valid,
            // though then isValidTime is true.
            return string.Join(",", time_valid_pass.ToArray());
        }
        public static newRateCon rateCon(string rawData)
        {
            // Builds a throw-away instance whose properties do the text extraction; the static
            // broker lookups fill its broker lists.
            newRateCon rc = new newRateCon();
            string raw_data_all_cleaned = format_text_read_for_load_number(rawData);
            // Every extraction property reads from raw_data. The state, month and label patterns
            // are written in capitals, so upper-casing here matters for the searches that do not
            // pass IgnoreCase.
            rc.raw_data = raw_data_all_cleaned.ToUpper();
            rc.brokers_optionsList = new List<broker> { };

            // Column aliases match the broker property names so Dapper can map the query results
            // directly.
            string brokerSelect = "SELECT BrName AS brokerName,BrokerNickName AS brokerNickName,BrokerNumber AS brokerNumber,BrDBA_Name AS brokerDBA ";

            // Dashes are removed so that the values compare equal with REPLACE(BrTelephone,'-','')
            // in SQL and with the dash-free strings in the cache path.
            List<string> phones = rc.phonesFound.Select(phone => phone.Replace("-", "")).ToList();
            DynamicParameters phoneParameters = new DynamicParameters();
            string phoneList = AddInParameters(phoneParameters, "phone", phones);
            // The same @phone names are used in both IN lists, and a row must have both a
            // telephone and a fax value to be returned.
            string broker_by_phone = brokerSelect + " FROM tblBrokers WHERE (REPLACE(BrTelephone,'-','') IN(" + phoneList + ") OR REPLACE(BrFax,'-','') IN(" + phoneList + ")) AND BrTelephone IS NOT NULL AND BrFax IS NOT NULL";

            List<string> emails = rc.emailsFoundDomains;
            DynamicParameters emailParameters = new DynamicParameters();
            string emailList = AddInParameters(emailParameters, "domain", emails);
            string broker_by_email = brokerSelect + " FROM tblBrokers WHERE (SUBSTRING_INDEX(LOWER(BrInvoiceEmailAddress), '@', -1) IN(" + emailList + ") AND BrInvoiceEmailAddress IS NOT NULL) OR (SUBSTRING_INDEX(LOWER(BrEmailAddress), '@', -1) IN(" + emailList + ") AND BrEmailAddress IS NOT NULL) ";

            List<string> zips = rc.zipCodesFound;
            DynamicParameters zipParameters = new DynamicParameters();
            string zipList = AddInParameters(zipParameters, "zip", zips);

            // SUBSTRING_INDEX(addr, ',', -2) keeps the text after the second-to-last comma, and
            // SUBSTR(..., 5, 5) takes characters 5 to 9 of that. Traced on "STREET, CITY, ST
            // 12345, COUNTRY", the first step gives " ST 12345, COUNTRY" and the second gives
            // "12345", so a zip is found only when it sits in that slot of the stored line.
            string broker_by_zip = brokerSelect + " FROM tblBrokers WHERE (SUBSTR(SUBSTRING_INDEX(BrokerLineAddressInvoice, ',', -2), 5,5) IN(" + zipList + ") OR SUBSTR(SUBSTRING_INDEX(BrokerLineAddress, ',', -2), 5,5) IN(" + zipList + ")) AND BrTelephone IS NOT NULL AND BrFax IS NOT NULL";
            // Brokers named on past loads whose invoice or contact email domain matches. It reuses
            // emailParameters because it uses the same @domain names.
            string broker_from_loads = brokerSelect + " FROM tblBrokers WHERE BrName IN(SELECT DISTINCT LoadBroker FROM tblLoads1 WHERE SUBSTRING_INDEX(LOWER(LoadBrokerInvoiceEmail), '@', -1) IN(" + emailList + ") OR SUBSTRING_INDEX(LOWER(LoadBrokerEmail), '@', -1) IN(" + emailList + "))";



            // Collects the letters and digits of the cleaned text and stops once more than 1000
            // are gathered, so at most 1001 are kept. Stored compact broker names are searched
            // inside this string, which has no spaces or punctuation.
            string raw_data_dig_out = "";
            string raw_data_right_now = rc.raw_data_cleaned_up;
            if (!String.IsNullOrWhiteSpace(raw_data_right_now))
            {
                char[] datToBeChecked = raw_data_right_now.ToCharArray();
                foreach (char cc in datToBeChecked)
                {
                    if (char.IsLetterOrDigit(cc))
                    {
                        raw_data_dig_out = raw_data_dig_out + cc.ToString();
                        if (raw_data_dig_out.Length > 1000)
                        {
                            break;
                        }
                    }
                }
            }

            DynamicParameters alphaNumParameters = new DynamicParameters();
            // The "@" prefix puts the page text at position 2 or later, so LOCATE(...) > 1 still
            // accepts a broker name found at the very start of the page. The cache path passes the
            // text without the prefix and uses Contains, which has the same effect.
            alphaNumParameters.Add("rawDataDigOut", "@" + raw_data_dig_out);
            string broker_by_brokerAlphaNumName = brokerSelect + " FROM tblBrokers WHERE LOCATE(BrNameAlphaNumeric, @rawDataDigOut, 1) > 1 ORDER BY LENGTH(BrNameAlphaNumeric) DESC";

            // When the cache path succeeds, the method returns here without opening a connection;
            // the SQL strings built above are used only when it returns false.
            if (TryApplyBrokerMatchesFromCache(rc, phones, emails, zips, raw_data_dig_out))
            {
                return rc;
            }

            using (IDbConnection cnn = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (cnn.State == ConnectionState.Closed)
                    {
                        cnn.Open();
                    }
                    // Each query runs with only its own parameter set; Dapper maps the aliased
                    // columns onto broker properties by name.
                    rc.brokers_by_phone = cnn.Query<broker>(broker_by_phone, phoneParameters, commandType: CommandType.Text).ToList();
                    rc.brokers_by_email = cnn.Query<broker>(broker_by_email, emailParameters, commandType: CommandType.Text).ToList();
                    rc.brokers_by_zip = cnn.Query<broker>(broker_by_zip, zipParameters, commandType: CommandType.Text).ToList();
                    rc.brokers_from_loads = cnn.Query<broker>(broker_from_loads, emailParameters, commandType: CommandType.Text).ToList();
                    rc.brokers_from_brokerAlphaNum = cnn.Query<broker>(broker_by_brokerAlphaNumName, alphaNumParameters, commandType: CommandType.Text).ToList();


                    // Options are merged in the order phone, email, zip, past loads. The
                    // name-based matches stay in brokers_from_brokerAlphaNum but are not merged
                    // into options on this path.
                    foreach (broker candidate in rc.brokers_by_phone)
                    {
                        if (rc.brokers_optionsList.Where(a => a.brokerAlphaNumeric == candidate.brokerAlphaNumeric).Select(a => a).ToList().Count() < 1)
                        {
                            rc.brokers_optionsList.Add(candidate);
                        }
                    }
                    foreach (broker candidate in rc.brokers_by_email)
                    {
                        if (rc.brokers_optionsList.Where(a => a.brokerAlphaNumeric == candidate.brokerAlphaNumeric).Select(a => a).ToList().Count() < 1)
                        {
                            rc.brokers_optionsList.Add(candidate);
                        }
                    }
                    foreach (broker candidate in rc.brokers_by_zip)
                    {
                        if (rc.brokers_optionsList.Where(a => a.brokerAlphaNumeric == candidate.brokerAlphaNumeric).Select(a => a).ToList().Count() < 1)
                        {
                            rc.brokers_optionsList.Add(candidate);
                        }
                    }
                    foreach (broker candidate in rc.brokers_from_loads)
                    {
                        if (rc.brokers_optionsList.Where(a => a.brokerAlphaNumeric == candidate.brokerAlphaNumeric).Select(a => a).ToList().Count() < 1)
                        {
                            rc.brokers_optionsList.Add(candidate);
                        }
                    }
                    cnn.Close();


                }
                catch (Exception ex)
                {
                    // Logs the failure, then gives every list that was not yet assigned an empty
                    // list, so load_Just_Read's Select calls do not meet null. Lists filled before
                    // the failure, and any options already added, are kept.
                    PipelineDiagnostics.Error("RateCon.BrokerQuery", ex);
                    rc.brokers_by_phone = rc.brokers_by_phone ?? new List<broker> { };
                    rc.brokers_by_email = rc.brokers_by_email ?? new List<broker> { };
                    rc.brokers_by_zip = rc.brokers_by_zip ?? new List<broker> { };
                    rc.brokers_from_loads = rc.brokers_from_loads ?? new List<broker> { };
                    rc.brokers_from_brokerAlphaNum = rc.brokers_from_brokerAlphaNum ?? new List<broker> { };
                }
            }



            return rc;
        }


        /// <summary>
        /// Prepares text for every later regex. It upper-cases, puts a space after a comma that
        /// precedes a letter, joins "A - 1" into "A 1" and "TX, 7" into "TX 7", and turns
        /// parentheses, asterisks, tabs and line breaks into spaces. After that only letters,
        /// digits, spaces and / : - _ . @ $ survive, so commas, '#' and quotes are dropped and
        /// "1,250.00" becomes "1250.00".
        /// </summary>
        public static string format_text_read_for_load_number(string rawData)
        {
            string rawDataFormatted = Regex.Replace(rawData.ToUpper(), @",([A-Z]{1})", ", $1");
            rawDataFormatted = Regex.Replace(rawDataFormatted, @"([A-Z]{1})\s\-\s([0-9]{1})", "$1 $2");
            rawDataFormatted = Regex.Replace(rawDataFormatted, @"([A-Z]{2})\,\s([0-9]{1})", "$1 $2");
            rawDataFormatted = rawDataFormatted.Replace("(", " ").Replace(")", " ");
            rawDataFormatted = rawDataFormatted.Replace("  ", " ");
            rawDataFormatted = rawDataFormatted.Replace("*", " ");
            rawDataFormatted = rawDataFormatted.Replace("\n", " ");
            rawDataFormatted = rawDataFormatted.Replace("\r", " ");
            rawDataFormatted = rawDataFormatted.Replace("\t", " ");
            string digOut = "";
            if (!String.IsNullOrWhiteSpace(rawDataFormatted))
            {
                char[] datToBeChecked = rawDataFormatted.ToCharArray();
                foreach (char cc in datToBeChecked)
                {
                    // Doubled dashes, underscores, spaces and slashes are reduced right after each
                    // character is appended, so a run of any length ends as one; for example
                    // "----" becomes "-". The string is rebuilt by concatenation for each kept
                    // character.
                    if (char.IsLetterOrDigit(cc) || cc.ToString() == "/" || cc.ToString() == ":" || cc.ToString() == "-" || cc.ToString() == "_" || cc.ToString() == "." || cc.ToString() == "@" || cc.ToString() == " " || cc.ToString() == "$")
                    {
                        digOut = digOut + cc.ToString();

                        //deal with dashes and double dashes
                        digOut = digOut.Replace("--", "-");
                        digOut = digOut.Replace("__", "_");
                        digOut = digOut.Replace("  ", " ");
                        digOut = digOut.Replace("//", "/");
                    }
                };
            }
            rawDataFormatted = digOut;            


            return rawDataFormatted;
        }

        /// <summary>
        /// Null or blank input returns the default result without touching the database.
        /// </summary>
        public static load_just_read load_Just_Read(string rawData)
        {
            load_just_read ar_read = new load_just_read();

            if (String.IsNullOrWhiteSpace(rawData))
            {
                return ar_read;
            }

            newRateCon rate_con = rateCon(rawData);
            List<string> load_broker_outPuts = new List<string> { };
            // Despite its name, this list holds the name matches (brokers_from_brokerAlphaNum).
            // The votes are added in the order email, phone, name, zip; past-load matches do not
            // vote.
            List<string> load_brokers_from_loads = rate_con.brokers_from_brokerAlphaNum.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_emails = rate_con.brokers_by_email.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_phones = rate_con.brokers_by_phone.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_zip = rate_con.brokers_by_zip.Select(str => str.brokerName).ToList();
            load_broker_outPuts.AddRange(load_brokers_from_emails.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_phones.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_loads.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_zip.ToArray());

            // Broker vote. With X found by email and phone and Y by zip, the counts are X:2 and
            // Y:1, and X wins because its count is above 1 and differs from the runner-up. When
            // the top two counts tie, or the top count is 1, the longer of the two names wins, and
            // the first listed wins on equal length. One candidate is taken as is; none gives "".
            List<regex_read> load_brokers_DisP = FindDuplicateLinQ(load_broker_outPuts.ToArray()).OrderByDescending(a => a._count).ToList();

            if (load_brokers_DisP.Count > 1)
            {
                if (load_brokers_DisP[0]._count > 1 && load_brokers_DisP[1]._count != load_brokers_DisP[0]._count)
                {
                    ar_read.load_broker = load_brokers_DisP[0]._value;
                }
                else
                {
                    ar_read.load_broker = load_brokers_DisP[0]._value.Length >= load_brokers_DisP[1]._value.Length ? load_brokers_DisP[0]._value : load_brokers_DisP[1]._value;
                }
            }
            else
            {
                List<regex_read> load_brokers_sorted = load_brokers_DisP.OrderByDescending(a => a._value.Length).ToList();
                ar_read.load_broker = load_brokers_sorted.Count > 0 ? load_brokers_sorted[0]._value : "";
            }

            // Load-number candidates are tokens from loadNumbersFoundExtended whose
            // 15-before/20-after window contains any label word from Load_Number_Regex; for
            // example, "LOAD 123456" keeps "123456".
            List<string> load_numbers = rate_con.loadNumbersFoundExtended.Where(am => Regex.IsMatch(am.string_before_during_after_value, "(" + Load_Number_Regex + ")+")).Select(am => am._value).ToList();

            // A table of "BROKER||pattern" rules, with one entry here. When the chosen broker
            // equals a rule's name, the named group LoadNumber is taken from the first candidate;
            // "PRO-1234567" yields "1234567". If that first candidate does not fit the pattern,
            // the value is "" and the length-based search below runs.
            string regexOnForBroker = (from a in new List<string>() { "ITS LOGISTICS LLC||^(PRO)+.{0,5}(?<LoadNumber>1[0-9]{6})+" } where a.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() == ar_read.load_broker.ToUpper() select a).FirstOrDefault();

            if (regexOnForBroker?.Length > 2)
            {
                string[] broker_regex = regexOnForBroker?.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (broker_regex.Length > 1)
                {
                    ar_read.load_number = (from a in load_numbers
                                           select Regex.Match(a.ToUpper(), broker_regex[1])?.Groups["LoadNumber"]?.Value ?? "").FirstOrDefault();
                }
            }
            if (String.IsNullOrWhiteSpace(ar_read.load_number))
            {
                // Loads the shared history table if needed; the condition treats a table with
                // fewer than three columns as unloaded.
                if(all_loads_comparer == null || all_loads_comparer.Columns.Count < 3)
                {
                    all_loads_comparer = new DataTable();
                    all_loads_comparer = getData.get_dt("SELECT LoadBroker,LoadNumber,LENGTH(LoadNumber) AS LoadNumberLen FROM tblLoads1 ORDER BY LoadBroker ASC, LoadDate DESC");
                }
                // Filters the history to the chosen broker, doubling single quotes so that names
                // containing apostrophes do not break the DataView filter expression.
                DataTable alloadComp = new DataView(all_loads_comparer, "LoadBroker = '" + ar_read.load_broker.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows).ToTable();
                int minLoadNumberLength = -1;
                int alloadCount = alloadComp.Rows.Count;
                if (alloadCount > 0)
                {
                    
                    minLoadNumberLength = Convert.ToInt32(alloadComp.Rows[alloadCount - 1]["LoadNumberLen"].ToString());
                    List<int> allloads_loadNumberLength = new List<int> { };
                    int rowIndex = -1;
                    foreach (DataRow dr in alloadComp.AsEnumerable())
                    {
                        rowIndex++;
                        allloads_loadNumberLength.Add(Convert.ToInt32(dr["LoadNumberLen"].ToString()));
                    }
                    // The average stored number length, truncated, is the length used for
                    // matching: lengths 7, 7 and 8 average 7.33, which becomes 7, so candidates of
                    // 7 or 8 characters are accepted.
                    minLoadNumberLength = (int)allloads_loadNumberLength.Average();
                }
                // The first candidate whose length falls within the average to average + 1 wins.
                // loadNumbersFoundExtended keeps only tokens containing a digit, so the digit, dot
                // or dash test passes for every candidate that reaches it.
                if (load_numbers.Count > 0 && minLoadNumberLength > -1)
                {
                    foreach (string str in load_numbers)
                    {
                        if (str.Length >= minLoadNumberLength && str.Length <= (minLoadNumberLength + 1))
                        {
                            if(Regex.Match(str, "[0-9]{1,}").Success || str.Contains(".") || str.Contains("-"))
                            {
                                ar_read.load_number = str;
                                break;
                            }                            
                        }
                    }
                    if (String.IsNullOrWhiteSpace(ar_read.load_number))
                    {
                        // Fallback over the whole cleaned text: with an average of 7 the pattern
                        // becomes \b[0-9A-Z\-\.]{7,8}\b. Phone-like runs such as "123-456-7890 "
                        // are removed first so they are not taken as load numbers, and the first
                        // token containing a digit, dot or dash wins.
                        string reqRegex = @"\b[0-9A-Z\-\.]{" + minLoadNumberLength.ToString() + "," + (minLoadNumberLength + 1).ToString() + "}\\b";
                        
                        foreach (Match m in Regex.Matches(Regex.Replace(rate_con.raw_data_cleaned_up, "[0-9]{3}\\-?\\s?[0-9]{3,}\\-[0-9]{4}\\s", ""), reqRegex))
                        {
                            if (Regex.Match(m.Value, "[0-9]{1,}").Success || m.Value.Contains(".") || m.Value.Contains("-"))
                            {
                                ar_read.load_number = m.Value;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Used when the broker has no history or there are no candidates: the first
                    // labelled candidate, or "" when there is none.
                    if(load_numbers == null || load_numbers.Count == 0)
                    {
                        ar_read.load_number = "";
                    }
                    else
                    {
                        if (load_numbers.Count > 0)
                        {
                            ar_read.load_number = load_numbers[0];
                        }
                        else
                        {
                            ar_read.load_number = "";
                        }
                    }
                }

            }

            // A candidate amount must have cents, pass the label pattern on its full window, and
            // have $, FLAT, TOTAL, RATE, AMOUNT, PAY or LINE HAUL in the 15 characters before it.
            // It must also parse, once commas and $ are removed, to less than 20000. The largest
            // survivor wins: "LINE HAUL $2300.00 TOTAL $2550.00" gives 2550. Double.Parse throws
            // on a value it cannot read.
            var dollarParse = (from am in rate_con.dollarAmountsFoundExtended.Where(am => Regex.IsMatch(am.string_before_during_after_value, "(PAY|RATE|AMOUNT|$|TOTAL|LINE HAUL|FLAT)+")).Select(am => new { am = am, amount = Double.Parse(am._value.Replace(",", "").Replace("$", "")) }).Where(a => a.am.string_before_value.Contains("$") || a.am.string_before_value.Contains("FLAT") || a.am.string_before_value.Contains("TOTAL") || a.am.string_before_value.Contains("RATE") || a.am.string_before_value.Contains("AMOUNT") || a.am.string_before_value.Contains("PAY") || a.am.string_before_value.Contains("LINE HAUL")).Where(a => a.amount < 20000).OrderByDescending(a => a.amount).Select(a => new { amtt = a.amount, indxx = a.am._index }).ToList()
                               select am).ToList();
            if (dollarParse.Count > 0)
            {
                ar_read.load_amount = dollarParse[0].amtt;
            }

            // Addresses are returned in order of appearance, lower-cased, and duplicates are not
            // removed.
            ar_read.load_emails = rate_con.emailsFound;

            List<string> phones = new List<string> { };
            if (rate_con.phones != null)
            {
                // Reading phones reruns the phone regex and formatting on each access; the list
                // holds distinct formatted numbers in sorted order.
                phones = rate_con.phones.Where(ss => rate_con.phones != null).Select(ss => ss.phoneFormatted).ToList();
            }
            ar_read.load_phones = phones;

            return ar_read;
        }

        /// <summary>
        /// A variant of load_Just_Read. When the input is blank it asks for a PDF through a dialog,
        /// which needs a WinForms STA thread, and reads the text of each page. It has no
        /// broker-specific rule, does not remove phone-like runs in the fallback scan, caps amounts
        /// at 15000, and picks a load number without first checking whether one is already set.
        /// </summary>
        public static load_just_read load_Just_Read2(string rawData)
        {
            load_just_read ar_read = new load_just_read();

            string output = String.Empty;
            string file_path = String.Empty;
            if (String.IsNullOrWhiteSpace(rawData))
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        file_path = openFileDialog.FileName;
                    }
                }
                // A cancelled dialog leaves the path empty, so PdfReader fails; that failure, like
                // any read error, is shown in a message box and the default result is returned.
                try
                {
                    using (PdfReader reader = new PdfReader(file_path))
                    {
                        for (int page = 1; page <= reader.NumberOfPages; page++)
                        {
                            // A new LocationTextExtractionStrategy is created for each page, so
                            // text collected from earlier pages is not carried into the next one.
                            ITextExtractionStrategy its = new LocationTextExtractionStrategy();
                            string data_text = PdfTextExtractor.GetTextFromPage(reader, page, its);
                            // Encodes the page text with the Encoding.Default code page, converts
                            // those bytes to UTF-8 and decodes them; characters that code page
                            // cannot represent come back as '?'.
                            data_text = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(data_text)));
                            output = output + data_text;
                        }
                        reader.Close();
                        rawData = output;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return ar_read;
                }
            }

            newRateCon rate_con = rateCon(rawData);
            List<string> load_broker_outPuts = new List<string> { };
            List<string> load_brokers_from_loads = rate_con.brokers_from_brokerAlphaNum.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_emails = rate_con.brokers_by_email.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_phones = rate_con.brokers_by_phone.Select(str => str.brokerName).ToList();
            List<string> load_brokers_from_zip = rate_con.brokers_by_zip.Select(str => str.brokerName).ToList();
            load_broker_outPuts.AddRange(load_brokers_from_emails.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_phones.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_loads.ToArray());
            load_broker_outPuts.AddRange(load_brokers_from_zip.ToArray());

            List<regex_read> load_brokers_DisP = FindDuplicateLinQ(load_broker_outPuts.ToArray()).OrderByDescending(a => a._count).ToList();

            if (load_brokers_DisP.Count > 1)
            {
                if (load_brokers_DisP[0]._count > 1 && load_brokers_DisP[1]._count != load_brokers_DisP[0]._count)
                {
                    ar_read.load_broker = load_brokers_DisP[0]._value;
                }
                else
                {
                    ar_read.load_broker = load_brokers_DisP[0]._value.Length >= load_brokers_DisP[1]._value.Length ? load_brokers_DisP[0]._value : load_brokers_DisP[1]._value;
                }
            }
            else
            {
                List<regex_read> load_brokers_sorted = load_brokers_DisP.OrderByDescending(a => a._value.Length).ToList();
                ar_read.load_broker = load_brokers_sorted.Count > 0 ? load_brokers_sorted[0]._value : "";
            }

            List<string> load_numbers = rate_con.loadNumbersFoundExtended.Where(am => Regex.IsMatch(am.string_before_during_after_value, "(" + Load_Number_Regex + ")+")).Select(am => am._value).ToList();

            if (all_loads_comparer == null || all_loads_comparer.Columns.Count < 3)
            {
                all_loads_comparer = new DataTable();
                all_loads_comparer = getData.get_dt("SELECT LoadBroker,LoadNumber,LENGTH(LoadNumber) AS LoadNumberLen FROM tblLoads1 ORDER BY LoadBroker ASC, LoadDate DESC");
            }
            DataTable alloadComp = new DataView(all_loads_comparer, "LoadBroker = '" + ar_read.load_broker.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows).ToTable();
            int minLoadNumberLength = -1;
            int alloadCount = alloadComp.Rows.Count;
            if (alloadCount > 0)
            {

                minLoadNumberLength = Convert.ToInt32(alloadComp.Rows[alloadCount - 1]["LoadNumberLen"].ToString());
                List<int> allloads_loadNumberLength = new List<int> { };
                int rowIndex = -1;
                foreach (DataRow dr in alloadComp.AsEnumerable())
                {
                    rowIndex++;
                    allloads_loadNumberLength.Add(Convert.ToInt32(dr["LoadNumberLen"].ToString()));
                }
                minLoadNumberLength = (int)allloads_loadNumberLength.Average();
            }


            // Same length-window choice as load_Just_Read, except that the fallback scan runs on
            // the cleaned text as is. When there is no history or no candidate, the first
            // candidate or "" is used.
            if (load_numbers.Count > 0 && minLoadNumberLength > -1)
            {
                foreach (string str in load_numbers)
                {
                    if (str.Length >= minLoadNumberLength && str.Length <= (minLoadNumberLength + 1))
                    {
                        if (Regex.Match(str, "[0-9]{1,}").Success || str.Contains(".") || str.Contains("-"))
                        {
                            ar_read.load_number = str;
                            break;
                        }
                    }
                }
                if (String.IsNullOrWhiteSpace(ar_read.load_number))
                {
                    string reqRegex = @"\b[0-9A-Z\-\.]{" + minLoadNumberLength.ToString() + "," + (minLoadNumberLength + 1).ToString() + "}\\b";
                    foreach (Match m in Regex.Matches(rate_con.raw_data_cleaned_up, reqRegex))
                    {
                        if (Regex.Match(m.Value, "[0-9]{1,}").Success || m.Value.Contains(".") || m.Value.Contains("-"))
                        {
                            ar_read.load_number = m.Value;
                            break;
                        }
                    }
                }
            }
            else if (load_numbers == null || load_numbers.Count == 0)
            {
                ar_read.load_number = "";
            }
            else
            {
                ar_read.load_number = load_numbers[0];
            }

            // Same amount rule as load_Just_Read but with a lower cap: amounts of 15000 or more
            // are discarded here.
            var dollarParse = (from am in rate_con.dollarAmountsFoundExtended.Where(am => Regex.IsMatch(am.string_before_during_after_value, "(PAY|RATE|AMOUNT|$|TOTAL|LINE HAUL|FLAT)+")).Select(am => new { am = am, amount = Double.Parse(am._value.Replace(",", "").Replace("$", "")) }).Where(a => a.am.string_before_value.Contains("$") || a.am.string_before_value.Contains("FLAT") || a.am.string_before_value.Contains("TOTAL") || a.am.string_before_value.Contains("RATE") || a.am.string_before_value.Contains("AMOUNT") || a.am.string_before_value.Contains("PAY") || a.am.string_before_value.Contains("LINE HAUL")).Where(a => a.amount < 15000).OrderByDescending(a => a.amount).Select(a => new { amtt = a.amount, indxx = a.am._index }).ToList()
                               select am).ToList();
            if (dollarParse.Count > 0)
            {
                ar_read.load_amount = dollarParse[0].amtt;
            }
            ar_read.load_emails = rate_con.emailsFound;

            List<string> phones = new List<string> { };
            if (rate_con.phones != null)
            {
                phones = rate_con.phones.Where(ss => rate_con.phones != null).Select(ss => ss.phoneFormatted).ToList();
            }
            ar_read.load_phones = phones;

            return ar_read;
        }
        /// <summary>
        /// Batch entry point. Paths come from the downloaded email documents first, then from the
        /// caller's list (used as the same list object), and otherwise from a multi-select PDF
        /// dialog; cancelling the dialog shows a message and returns an empty list. Each path is
        /// parsed, optionally matched to a driver and broker contact from email metadata, and added
        /// to the result in input order.
        /// </summary>
        public static List<rate_con_read> getRateConsProcessed(List<string> preSelectedRateConsToProcess = null, List<files_downloaded> downloadedEmailDocuments = null, List<EmailAttachments> downloadedEmailAttachments = null)
        {
            // The master loads table is passed to the batch context and later searched for each
            // driver's latest load.
            DataTable tbl = Helper.master_Loads;
            List<rate_con_read> rateCons_final = new List<rate_con_read> { };
            List<string> load_docs_selected = new List<string>();
            rate_con_read cRateRead = new rate_con_read();
            // Loads the shared history table before the batch starts, using the same condition as
            // load_Just_Read.
            if (all_loads_comparer == null || all_loads_comparer.Columns.Count < 3)
            {

                all_loads_comparer = new DataTable();
                all_loads_comparer = getData.get_dt("SELECT LoadBroker,LoadNumber,LENGTH(LoadNumber) AS LoadNumberLen FROM tblLoads1 ORDER BY LoadBroker ASC, LoadDate DESC");
            }

            if (downloadedEmailDocuments != null && downloadedEmailDocuments.Count > 0)
            {
                downloadedEmailDocuments.ForEach(e => { load_docs_selected.Add(e.SavedFileName); });
            }
            else if (preSelectedRateConsToProcess != null && preSelectedRateConsToProcess.Count > 0)
            {
                load_docs_selected = preSelectedRateConsToProcess;
            }
            else
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "PDF Documents (*.pdf)|*.pdf";
                    openFileDialog.Multiselect = true;
                    openFileDialog.Title = "Load Documents To Enter";


                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (string file in openFileDialog.FileNames)
                        {
                            try
                            {
                                load_docs_selected.Add(file);
                            }
                            catch (SecurityException ex)
                            {
                                // The user lacks appropriate permissions to read files, discover paths, etc.
                                MessageBox.Show("Security error. Please contact your administrator for details.\n\n" +
                                    "Error message: " + ex.Message + "\n\nDetails (send to Support):\n\n" + ex.StackTrace
                                );
                            }
                            catch (Exception ex)
                            {
                                // Could not load the file - probably related to Windows file system permissions.
                                MessageBox.Show("Cannot display the image: " + file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }))
                                    + ". You may not have permission to read the file, or " +
                                    "it may be corrupt.\n\nReported error: " + ex.Message);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No files were selected.", "FILE SELECTION");
                        return rateCons_final;
                    }
                }
            }

            // Progress is reported through static fields on frmRateConsNew: the counter is reset
            // here and incremented with the status text for each file.
            frmRateConsNew.rate_con_counter = 0;
            DateTime timerStart = DateTime.Now;
            frmRateConsNew.load_docs_selected = load_docs_selected.Count;
            // One batch context built from the loads table is shared by every ParseRateConText
            // call in this run.
            RateConParsingService.BatchContext rateConBatchContext = RateConParsingService.CreateBatchContext(tbl);
            // Times the whole loop, tagged with the file count, and ends the measurement when the
            // using block exits.
            using (PipelineDiagnostics.Measure("RateCon.ProcessBatch", load_docs_selected.Count.ToString()))
            {
                foreach (string file_read in load_docs_selected)
                {
                    frmRateConsNew.rate_con_counter = frmRateConsNew.rate_con_counter + 1;
                    frmRateConsNew.rateConProcessingText = String.Format("Processing {0} of {1} Rate Confirmations...", frmRateConsNew.rate_con_counter, load_docs_selected.Count);

                    // The download record for this path, or null when the batch did not come from
                    // downloaded documents or no record has this saved name.
                    files_downloaded fileDownloadedMatch = downloadedEmailDocuments != null && downloadedEmailDocuments.Count > 0 ? (from a in downloadedEmailDocuments
                                                                                                                                     where a.SavedFileName == file_read
                                                                                                                                     select a).FirstOrDefault() : null;

                    string reading = "";
                    cRateRead = new rate_con_read();
                    // Text extraction failures are logged with the file path, and parsing still
                    // runs on the empty text, so the file still produces an entry.
                    try
                    {
                        reading = RateConParsingService.ExtractPdfText(file_read);
                    }
                    catch (Exception ex)
                    {
                        PipelineDiagnostics.Error("RateCon.ExtractPdfText", ex, file_read);
                    }
                    cRateRead = RateConParsingService.ParseRateConText(reading, file_read, rateConBatchContext);

                    // Driver assignment runs when the download record carries a driver number or
                    // when attachments were supplied; otherwise the driver and equipment fields
                    // stay as ParseRateConText left them.
                    if ((fileDownloadedMatch != null && !String.IsNullOrWhiteSpace(fileDownloadedMatch.DriverNumber)) || (downloadedEmailAttachments != null && downloadedEmailAttachments.Count > 0))
                    {
                        //there are two ways to get the driver number. one is by looking up the file, which we added in a new way. and the other is by looking up the file. the first one is the most accurate one
                        string DriverNumberString = fileDownloadedMatch?.DriverNumber;

                        // When the path matches an attachment, its email addresses replace the
                        // number from the download record. The search order is: the To address
                        // equal to a driver email (the highest DriverID as text wins), the To
                        // address containing a driver email, then the same two tests on the From
                        // address.
                        if (downloadedEmailAttachments != null)
                        {
                            EmailAttachments relevantAttach = (from a in downloadedEmailAttachments where a.EmailAttachPath == file_read select a).FirstOrDefault();
                            if (relevantAttach != null)
                            {
                                DriverNumberString = new List<string>((from a in Helper.master_Drivers.AsEnumerable()
                                                                       where relevantAttach.EmailTo.ToLower() == a["EmailAddress"].ToString().ToLower() && !String.IsNullOrWhiteSpace(a["EmailAddress"].ToString())
                                                                       orderby a["DriverID"].ToString() descending
                                                                       select a["DriverNumber"].ToString()).ToList()).FirstOrDefault();

                                if (DriverNumberString == null)
                                {
                                    DriverNumberString = (from a in Helper.master_Drivers.AsEnumerable()
                                                          where relevantAttach.EmailTo.ToLower().Contains(a["EmailAddress"].ToString().ToLower()) && !String.IsNullOrWhiteSpace(a["EmailAddress"].ToString())
                                                          select a["DriverNumber"].ToString()).FirstOrDefault();
                                }
                                if (DriverNumberString == null)
                                {
                                    DriverNumberString = (from a in Helper.master_Drivers.AsEnumerable()
                                                          where relevantAttach.EmailFrom.ToLower() == a["EmailAddress"].ToString().ToLower() && !String.IsNullOrWhiteSpace(a["EmailAddress"].ToString())
                                                          select a["DriverNumber"].ToString()).FirstOrDefault();
                                }
                                if (DriverNumberString == null)
                                {
                                    DriverNumberString = (from a in Helper.master_Drivers.AsEnumerable()
                                                          where relevantAttach.EmailFrom.ToLower().Contains(a["EmailAddress"].ToString().ToLower()) && !String.IsNullOrWhiteSpace(a["EmailAddress"].ToString())
                                                          select a["DriverNumber"].ToString()).FirstOrDefault();
                                }

                                // The broker contact is the From address of the first attachment
                                // of this file (same path, or a path ending with its file name)
                                // whose To address contains one of the carrier's own emails; it is
                                // "" when none matches.
                                List<emailClass> carr_emails = Helper.carrier.Item4.companyEmailList;
                                string broker_from = "";
                                foreach (emailClass eml in carr_emails)
                                {
                                    var broker_accounting_Email = (from a in downloadedEmailAttachments
                                                                   where a.EmailTo.ToLower().Trim().Contains(eml.email.ToLower().Trim()) && (a.EmailAttachPath == relevantAttach.EmailAttachPath || a.EmailAttachPath.EndsWith(relevantAttach.EmailFilename))
                                                                   select a.EmailFrom).FirstOrDefault();
                                    if (broker_accounting_Email != null && !String.IsNullOrWhiteSpace(broker_accounting_Email))
                                    {
                                        broker_from = broker_accounting_Email;
                                        break;
                                    }
                                }
                                cRateRead.broker_contact_email = broker_from;

                                if (String.IsNullOrWhiteSpace(DriverNumberString))
                                {
                                    var driver_emails_left_over = Helper.master_Drivers.AsEnumerable()
                                        .Select(row => new { DriverNumber = row["DriverNumber"].ToString(), Email = row["EmailAddress"].ToString().ToLower().Trim() }).ToList();

                                    List<EmailAttachments> realRelevantEmails = downloadedEmailAttachments.Where(a => a.EmailAttachPath == relevantAttach.EmailAttachPath || a.EmailAttachPath.EndsWith(relevantAttach.EmailFilename)).ToList();
                                    // Last resort, used only when more than one email carries this
                                    // file: keep the emails sent from a carrier address, then take
                                    // the first driver, in master-table order, whose email appears
                                    // in one of their To lines.
                                    if (realRelevantEmails != null && realRelevantEmails.Count > 1)
                                    {
                                        List<EmailAttachments> newRelevantEmails = new List<EmailAttachments>();
                                        foreach (EmailAttachments relevantEmail in realRelevantEmails)
                                        {
                                            foreach (emailClass carrierEmail in carr_emails)
                                            {
                                                if (relevantEmail.EmailFrom.ToLower().Trim().Contains(carrierEmail.email.ToLower().Trim()))
                                                {
                                                    newRelevantEmails.Add(relevantEmail);
                                                }
                                            }
                                        }
                                        foreach (var dr_eml in driver_emails_left_over)
                                        {
                                            foreach (EmailAttachments fromCarrierEmail in newRelevantEmails)
                                            {
                                                if (!String.IsNullOrWhiteSpace(dr_eml.Email) && fromCarrierEmail.EmailTo.ToLower().Trim().Contains(dr_eml.Email.ToLower().Trim()))
                                                {
                                                    DriverNumberString = dr_eml.DriverNumber;
                                                    break;
                                                }
                                            }
                                            if (!String.IsNullOrWhiteSpace(DriverNumberString))
                                            {
                                                break;
                                            }
                                        }
                                    }


                                }

                            }
                        }

                        // A driver still not found becomes "UNASSIGNED". The driver's most recent
                        // load, with quotes doubled for DataTable.Select, supplies dispatcher,
                        // truck and trailer; for "UNASSIGNED" those fields stay "UNASSIGNED" even
                        // when such a load exists.
                        cRateRead.driver_number = String.IsNullOrWhiteSpace(DriverNumberString) ? "UNASSIGNED" : DriverNumberString;
                        System.Data.DataRow foundRows = (from a in tbl.Select("LoadDriver1 = '" + cRateRead.driver_number.Replace("'", "''") + "'", "LoadDate DESC") select a).FirstOrDefault();

                        if (foundRows != null)
                        {
                            cRateRead.dispatcher_number = cRateRead.driver_number == "UNASSIGNED" ? "UNASSIGNED" : foundRows["LoadDispatcher"].ToString();
                            cRateRead.truck_number = cRateRead.driver_number == "UNASSIGNED" ? "UNASSIGNED" : foundRows["LoadTruck"].ToString();
                            cRateRead.trailer_number = cRateRead.driver_number == "UNASSIGNED" ? "UNASSIGNED" : foundRows["LoadTrailer"].ToString();
                            // Values that cannot be parsed fall back to 0.03 for the dispatch fee
                            // and 0.12 for the dispatch percent.
                            cRateRead.dispatcherPay = (double.TryParse((foundRows["LoadDispatchFee"].ToString()), out double pay1)) ? pay1 : 0.03;
                            cRateRead.carrierPay = (double.TryParse((foundRows["LoadDispatchPercent"].ToString()), out double pay2)) ? pay2 : 0.12;
                        }
                    }
                    // The invoice email is the first parsed address containing one of these
                    // keywords, for example "billing@..." matches "bill". It is null when there is
                    // none or when the parsed load or its email list is null.
                    List<string> emailComps = new List<string> { "bill", "invoice", "doc", "carrier", "paperwork", "ap@", "pay" };
                    cRateRead.broker_invoice_email = cRateRead?.load?.load_emails?.Where(email => emailComps.Where(a => email.ToLower().Contains(a)).ToList().Count > 0).FirstOrDefault();
                    rateCons_final.Add(cRateRead);

                }
            }
            // Stores a start, end and duration summary for the form, with the duration rounded to
            // one decimal place.
            frmRateConsNew.time_span_rate_con = string.Format("\nStarted: {0}\n Completed: {1}\n Duration:\t\t{2} seconds", timerStart, DateTime.Now, Math.Round(DateTime.Now.Subtract(timerStart).TotalSeconds, 1));
            return rateCons_final;

        }

        /// <summary>
        /// Builds stops from stop_address_date_time's tagged matches on the upper-cased text, and
        /// hands those matches to the caller through the out parameter. It drops stops that lie
        /// before the first pick-up keyword, picks each address's closest date and time, removes
        /// duplicate date and time pairs, and returns the stops in text order with formatted time
        /// and address.
        /// </summary>
        public static List<load_stop> getStopData(string data_text,out List<stop_address_date_time.date_based_time_address> info_found_new_data)
        {
            stop_address_date_time saddtime = new stop_address_date_time(data_text.ToUpper(), true);
            List<stop_address_date_time.date_based_time_address> info_found_new = saddtime.info_found_new;

            info_found_new_data = saddtime.info_found_new;

            List<stop_address_date_time.all_address_data> all_stops = stop_address_date_time.get_all_stops_new(info_found_new);

            List<stop_address_date_time.all_address_data> all_stops_adjusted = new List<stop_address_date_time.all_address_data> { };

            List<stop_address_date_time.date_based_time_address> pick_ups = info_found_new
                .Where(a => a._group == "Pick_Up")
                .OrderBy(a => a._index)
                .Select(a => a)
                .ToList();

            // Worked trace: with the first pick-up keyword at 300 and the first stop's address at
            // 250, index_to_use is 250; with the keyword at 100 it stays 100. Stops whose address
            // index is lower, or whose address is null, are dropped. With no pick-up keyword every
            // stop is kept.
            if (pick_ups != null && pick_ups.Count > 0)
            {
                int first_pick = all_stops.FirstOrDefault()?.Stop_Address?.data_index ?? -1;
                int pickUpKeywordIndex = pick_ups[0]._index;
                int index_to_use = pickUpKeywordIndex;
                if (pickUpKeywordIndex > first_pick)
                {
                    index_to_use = first_pick;
                }
                all_stops_adjusted = (from a in all_stops
                                      where a.Stop_Address != null && a.Stop_Address.data_index >= index_to_use
                                      select a).ToList();
            }
            else
            {
                all_stops_adjusted = all_stops;
            }



            List < load_stop_calculator > lsc = new List<load_stop_calculator>();
            foreach (var adjustedStop in all_stops_adjusted)
            {
                bool isGood = true;
                string stop_address = adjustedStop.Stop_Address.data_value.Trim();
                // A five-character address containing four or five zeros is skipped, so "00000"
                // and "10000" are rejected while "12345" is kept.
                if (stop_address.Length == 5 && Regex.IsMatch(stop_address, @"(00000|0000)+")){
                    isGood = false;
                }
                if (isGood)
                {
                    lsc.Add(new load_stop_calculator()
                    {
                        Address = stop_address,
                        Address_Index = adjustedStop.Stop_Address.data_index,
                        Date_Before = adjustedStop.Stop_Date_Before.data_value,
                        Date_Before_Index = adjustedStop.Stop_Date_Before.data_index,
                        Date_After = adjustedStop.Stop_Date_After.data_value,
                        Date_After_Index = adjustedStop.Stop_Date_After.data_index,
                        Time_Before = adjustedStop.Stop_Time_Before.data_value,
                        Time_Before_Index = adjustedStop.Stop_Time_Before.data_index,
                        Time_After = adjustedStop.Stop_Time_After.data_value,
                        Time_After_Index = adjustedStop.Stop_Time_After.data_index,
                    });
                }
            }
            List<load_stop> lss = new List<load_stop> { };
            List<load_stop> lss_extended = new List<load_stop> { };
            // Walks the candidates from last to first. A candidate needs a date and a state name
            // or code in its address (both tests are the same). With a time it is added unless its
            // date and time key is already present; without a time it is added only while fewer
            // than two stops have been collected.
            for (int i = lsc.Count - 1; i > -1; i--)
            {
                string statesPattern = string.Join("|", full_States.ToArray());
                if (!string.IsNullOrWhiteSpace(lsc[i].Date_To_Use))
                {
                    if (Regex.IsMatch(lsc[i].Address, "\\b(" + statesPattern + ")+\\b") || Regex.IsMatch(lsc[i].Address, "\\b(" + statesPattern + ")+\\b"))
                    {
                        load_stop ld_stop2 = new load_stop()
                        {
                            Address = lsc[i].Address,
                            Date = lsc[i].Date_To_Use,
                            Time = lsc[i].Time_To_Use,
                        };
                        if (!string.IsNullOrWhiteSpace(lsc[i].Time_To_Use))
                        {
                            if ((from l in lss where l.stop_key == ld_stop2.stop_key select l).Count() < 1)
                            {
                                lss.Add(ld_stop2);
                            }
                        }
                        else if (string.IsNullOrWhiteSpace(lsc[i].Time_To_Use) && lss.Count < 2)
                        {
                            lss.Add(ld_stop2);
                        }
                    }
                }
            }
            // Builds date and time keys for every candidate, including rejected ones; a candidate
            // with neither date nor time gives the key "_".
            List<string> date_time_keys = (from d_t in lsc select d_t.Date_To_Use + "_" + d_t.Time_To_Use).ToList();
            List<string> date_time_key_duplicates = new List<string> { };
            // This local function hides the static FindDuplicateLinQ and records only keys seen
            // more than once.
            void FindDuplicateLinQ(List<string> arr)
            {
                var q = from item in arr
                        group item by item into g
                        select g;

                foreach (var item in q)
                {
                    if (item.Count() > 1)
                    {
                        date_time_key_duplicates.Add(item.Key);
                    }
                }
            }

            FindDuplicateLinQ(date_time_keys);

            List<string> stop_keys = new List<string> { };
            // Iterates lss backwards, which restores text order because lss was built from the
            // end. A stop whose key is in date_time_key_duplicates is always dropped, so two
            // addresses sharing the same closest date and time both disappear. Once two stops are
            // kept and the last one's date parses, keys already visited are skipped as well.
            for (int j = lss.Count - 1; j > -1; j--)
            {
                if (lss_extended.Count > 1 && DateTime.TryParse(lss_extended[lss_extended.Count - 1].Date, out DateTime extended_date))
                {
                    if (!stop_keys.Contains(lss[j].stop_key) && !date_time_key_duplicates.Contains(lss[j].stop_key))
                    {
                        lss_extended.Add(lss[j]);
                    }
                }
                else
                {
                    if (!date_time_key_duplicates.Contains(lss[j].stop_key))
                    {
                        lss_extended.Add(lss[j]);
                    }
                }

                stop_keys.Add(lss[j].stop_key);
            }

            foreach (newRateCon.load_stop loadStop in lss_extended)
            {
                // When a kept stop has no five-digit run but another candidate with the same date
                // and time does, that candidate's address is used instead.
                List<load_stop_calculator> sameTimeStops = (lsc.Select(a => a).Where(a => a.Date_To_Use == loadStop.Date && a.Time_To_Use == loadStop.Time).Select(a => a).ToList());

                if (sameTimeStops.Count > 0 && Regex.IsMatch(sameTimeStops[0].Address, "[0-9]{5}") && !Regex.IsMatch(loadStop.Address, "[0-9]{5}"))
                {
                    loadStop.Address = sameTimeStops[0].Address;
                }
                // Times are rewritten by Helper.get_time in its "Display" mode.
                loadStop.Time = Helper.get_time(loadStop.Time, "Display", false);
                string original_addr = "";
                string formattedAddress = Helper.get_address(loadStop.Address, out original_addr, true, false);
                // The formatted address is used only when it splits into exactly four
                // comma-separated parts; otherwise the original text stays.
                loadStop.Address = formattedAddress?.Split(',').Length == 4 ? formattedAddress : loadStop.Address;
            }
            return lss_extended;
        }
    }
}
