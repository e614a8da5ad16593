/*
 * Turns one loosely typed input string into normalized text for storage and display. The mode
 * number given to the constructor picks the job: 1 parses a date and time, 2 parses a money or
 * percent amount, and 3 reshapes digits into phone, SSN and EIN patterns. The constructor does all
 * the work once and fills private fields, which are then read through get-only properties, so one
 * instance holds the results for one input and one mode. Outputs of the other modes stay null or
 * zero. Failures in modes 1 and 2 are reported through DataError instead of being thrown. The
 * static Func fields are standalone string filters: mode 3 calls three of them, and all of them
 * can be used without an instance.
 */
using System;
using System.Linq;

namespace ELNEBEX.BusinessLogic.formats
{
    public class formatMy
    {
        /// <summary>
        /// Empty after construction unless a step in mode 1 or mode 2 threw. A null input in mode 1
        /// also leaves it empty.
        /// </summary>
        private string dataError;
        public string DataError
        {
            get { return dataError; }
        }
        //---------------------------------------------------------------------
        private string dateToDB;
        /// <summary>
        /// Date as yyyy-MM-dd, or 0001-01-01 when the input had no date part that could be
        /// recognized.
        /// </summary>
        public string DateToDB
        {
            get { return dateToDB; }
        }
        //---------------------------------------------------------------------
        private string dateToDisplay;
        public string DateToDisplay
        {
            get { return dateToDisplay; }
        }
        //---------------------------------------------------------------------
        private string timeToDB;
        /// <summary>
        /// Time in 24-hour HH:mm:ss form, falling back to 00:00:00 when the normalized time text
        /// cannot be parsed.
        /// </summary>
        public string TimeToDB
        {
            get { return timeToDB; }
        }
        //---------------------------------------------------------------------
        private string timeToDisplay;
        /// <summary>
        /// Falls back to 12:00 AM on its own, independently of TimeToDB.
        /// </summary>
        public string TimeToDisplay
        {
            get { return timeToDisplay; }
        }
        //---------------------------------------------------------------------
        private string dateTimeToDB;
        public string DateTimeToDB
        {
            get { return dateTimeToDB; }
        }
        //---------------------------------------------------------------------
        private string dateTimeToDisplay;
        public string DateTimeToDisplay
        {
            get { return dateTimeToDisplay; }
        }
        //---------------------------------------------------------------------
        private string dateToDisplayInWords;
        /// <summary>
        /// Full month-name form of the date. The error paths of mode 1 never assign it, so it stays
        /// null there.
        /// </summary>
        public string DateToDisplayInWords
        {
            get { return dateToDisplayInWords; }
        }
        //---------------------------------------------------------------------
        private string moneyToDB;
        public string MoneyToDB
        {
            get { return moneyToDB; }
        }
        //---------------------------------------------------------------------
        private string moneyToDisplay;
        public string MoneyToDisplay
        {
            get { return moneyToDisplay; }
        }
        //---------------------------------------------------------------------
        private double doubleDouble;
        /// <summary>
        /// The amount parsed in mode 2 after symbols are stripped, or 0 when the text could not be
        /// parsed.
        /// </summary>
        public double DoubleDouble
        {
            get { return doubleDouble; }
        }
        //---------------------------------------------------------------------
        private DateTime dateDate;
        /// <summary>
        /// Combined date and time from mode 1, or 0001-01-01 00:00 for a null input or after an
        /// error.
        /// </summary>
        public DateTime DateDate
        {
            get { return dateDate; }
        }
        //---------------------------------------------------------------------
        private string percentToDisplay_1;
        public string PercentToDisplay_1
        {
            get { return percentToDisplay_1; }
        }
        //---------------------------------------------------------------------
        private string percentToDisplay_2;
        /// <summary>
        /// The raw amount times 100, shown in P format, which multiplies by 100 again. It is set
        /// only when the input has % or exceeds 1.
        /// </summary>
        public string PercentToDisplay_2
        {
            get { return percentToDisplay_2; }
        }
        //---------------------------------------------------------------------
        private string percentToDisplay_3;
        /// <summary>
        /// Computed the same way as PercentToDisplay_1 in the branches that set it. It stays null
        /// for plain amounts of 1 or less.
        /// </summary>
        public string PercentToDisplay_3
        {
            get { return percentToDisplay_3; }
        }
        //---------------------------------------------------------------------
        private string percentToDB;
        public string PercentToDB
        {
            get { return percentToDB; }
        }
        //---------------------------------------------------------------------
        private double percentToDouble;
        /// <summary>
        /// Fraction form of the percent. Input marked with % or above 1 is divided by 100; anything
        /// else is taken as already a fraction.
        /// </summary>
        public double PercentToDouble
        {
            get { return percentToDouble; }
        }
        //---------------------------------------------------------------------
        private string phone;
        public string Phone
        {
            get { return phone; }
        }
        //---------------------------------------------------------------------
        private string ssn;
        public string SSN
        {
            get { return ssn; }
        }
        //---------------------------------------------------------------------
        private string ein;
        public string EIN
        {
            get { return ein; }
        }
        //---------------------------------------------------------
        // Function 
        // 1=Calendar & Time
        // 2=Money & Percentage
        // 3=Phone & SSN & EIN
        public static Func<string, string> phoneFormat = (z) =>
        {
            // Builds NNN-NNN-NNNN from the first ten kept digits and ignores every non-digit, so
            // (555) 123-4567 and 555.123.4567 both give 555-123-4567. Fewer than ten kept digits
            // leave the text under 12 characters, and the result is Not Valid.
            string returnValue = "";
            // Counts kept digits. It is reset to 0 to drop a leading 1, so each 1 met while no
            // digit has been kept yet is discarded; +1 555 123 4567 therefore loses the country
            // code.
            int theDigitEnding = 0;
            // Counts completed groups of three. A dash is written only after the first two groups,
            // so the ninth digit gets none.
            int Count_Dashes = 0;

            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (char.IsDigit(item))
                    {
                        string itemString = item.ToString();
                        theDigitEnding += 1;

                        if (itemString == "1" && theDigitEnding == 1)
                        {
                            theDigitEnding = 0;
                        }
                        else
                        {
                            // Digits after the tenth kept one are ignored, so extra trailing
                            // digits do not make the result invalid.
                            if (theDigitEnding < 11)
                            {
                                if ((theDigitEnding % 3) == 0)
                                {
                                    Count_Dashes += 1;
                                }
                                returnValue += itemString + ((theDigitEnding % 3) == 0 && Count_Dashes < 3 ? "-" : "");
                            }
                        }
                    }
                }
            }
            return returnValue.Length == 12 ? returnValue : "Not Valid";
        };
        //---------------------------------------------------------
        // Function 
        // 1=Calendar & Time
        // 2=Money & Percentage
        // 3=Phone & SSN & EIN
        public static Func<string, string> ssnFormat = (z) =>
        {
            // Keeps the first nine digits, ignores all other characters, and puts dashes after the
            // third and fifth digit, so 123 45 6789 gives 123-45-6789. Fewer than nine digits fall
            // short of 11 characters and return Not Valid; digits beyond the ninth are dropped.
            string returnValue = "";
            int theDigitEnding = 0;

            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (char.IsDigit(item))
                    {
                        string itemString = item.ToString();

                        if (theDigitEnding < 9)
                        {
                            if (theDigitEnding == 2 || theDigitEnding == 4)
                            {
                                returnValue += itemString + "-";
                            }
                            else
                            {
                                returnValue += itemString;
                            }
                        }

                        // Incremented only after the checks above, so they see zero-based
                        // positions: 2 is the third digit and 4 the fifth.
                        theDigitEnding += 1;
                    }
                }
            }
            return returnValue.Length == 11 ? returnValue : "Not Valid";
        };
        //---------------------------------------------------------
        // Function 
        // 1=Calendar & Time
        // 2=Money & Percentage
        // 3=Phone & SSN & EIN
        public static Func<string, string> einFormat = (z) =>
        {
            // Same scheme as ssnFormat but with one dash after the second digit, so 123456789
            // gives 12-3456789, which is 10 characters. Fewer than nine digits return Not Valid.
            string returnValue = "";
            int theDigitEnding = 0;

            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (char.IsDigit(item))
                    {
                        string itemString = item.ToString();

                        if (theDigitEnding < 9)
                        {
                            if (theDigitEnding == 1)
                            {
                                returnValue += itemString + "-";
                            }
                            else
                            {
                                returnValue += itemString;
                            }
                        }

                        theDigitEnding += 1;
                    }
                }
            }
            return returnValue.Length == 10 ? returnValue : "Not Valid";
        };
        //---------------------------------------------------------
        
        public static Func<string, string> Identifier_Number_Formatted = (z) =>
        {
            // Keeps letters and digits (by char.IsLetterOrDigit, so non-Latin letters count too),
            // dashes and dots, and drops everything else. Null or whitespace input gives an empty
            // string.
            string returnValue = "";
            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (item == '-' || char.IsLetterOrDigit(item) || item == '.')
                    {
                        returnValue += item.ToString();
                    }
                }
            }
            // Each Replace makes one left-to-right pass, so a pair collapses to one character but
            // a run of three becomes two; a---b gives a--b.
            return returnValue.Replace("--", "-").Replace("..", ".");
        };

        public static Func<string, string> alphaNumericPlusThreeOther = (z) =>
        {
            // Same filter as Identifier_Number_Formatted but also keeps spaces. Double spaces are
            // collapsed with the same single-pass behavior.
            string returnValue = "";
            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (item == '-' || char.IsLetterOrDigit(item) || item == '.' || item == ' ')
                    {
                        returnValue += item.ToString();
                    }
                }
            }
            return returnValue.Replace("--", "-").Replace("..", ".").Replace("  ", " ");
        };
        public static Func<string, string> alphaOnly = (z) =>
        {
            // Keeps only characters that char.IsLetter accepts, in order. Null or whitespace input
            // gives an empty string.
            string returnValue = "";
            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (char.IsLetter(item))
                    {
                        returnValue += item.ToString();
                    }
                }
            }
            return returnValue.Replace("--", "-").Replace("..", ".").Replace("  ", " ");
        };
        public static Func<string, string> numericOnly = (z) =>
        {
            // Keeps only characters that char.IsDigit accepts, which means any Unicode decimal
            // digit, in order. Null or whitespace input gives an empty string.
            string returnValue = "";
            if (!(string.IsNullOrWhiteSpace(z)))
            {
                foreach (char item in z.ToCharArray())
                {
                    if (char.IsDigit(item))
                    {
                        returnValue += item.ToString();
                    }
                }
            }
            return returnValue.Replace("--", "-").Replace("..", ".").Replace("  ", " ");
        };

        /// <summary>
        /// Runs the chosen mode once. A mode number other than 1, 2 or 3 leaves every output at its
        /// default and DataError empty. decimalPlaces affects only the percent strings of mode 2.
        /// </summary>
        public formatMy(string toFormat, int functionToOutPut, int decimalPlaces = 2)
        {
            dataError = "";
            switch (functionToOutPut)
            {
                case 1:
                    try
                    {
                        // Kept when DateTime.Parse rejects the input and the input is not a long
                        // digit string. DateTime.Parse accepts a time-only string and fills in
                        // today's date, so such input never needs this default.
                        DateTime format_Date = DateTime.Parse("0001-01-01");

                        try
                        {
                            // A null input makes Parse throw, which is how the null case reaches
                            // the catch below.
                            format_Date = DateTime.Parse(toFormat);
                        }
                        catch
                        {
                            //inspiration: https://docs.microsoft.com/en-us/dotnet/standard/base-types/custom-date-and-time-format-strings
                            if (toFormat == null)
                            {
                                dateToDB = null;
                                dateToDisplay = null;
                                timeToDB = null;
                                timeToDisplay = null;
                                dateTimeToDB = null;
                                dateTimeToDisplay = null;
                                dateDate = new DateTime(1, 1, 1);
                                // Leaves the whole switch, so the time steps are skipped,
                                // DataError stays empty and DateToDisplayInWords stays null.
                                break;
                            }
                            else
                            {
                                double dateToValidate_DayMyDays;

                                // A run longer than six characters with no colon that reads as a
                                // number is regrouped by the ####-##-## pattern, so yyyyMMdd
                                // digits become yyyy-MM-dd before parsing. If the result is not a
                                // real date, the throw lands in the outer catch.
                                if (toFormat.Length > 6 && !toFormat.Contains(":") && double.TryParse(toFormat, out dateToValidate_DayMyDays))
                                {
                                    format_Date = DateTime.Parse(dateToValidate_DayMyDays.ToString("####-##-##"));
                                }
                                else
                                {
                                    format_Date = DateTime.Parse("0001-01-01");
                                }
                            }
                        }

                        // Starts as the raw input. The branches below replace it only when they
                        // recognize a shorthand; otherwise it is parsed as given, which covers
                        // ordinary text with a colon.
                        string format_Time = toFormat;
                        dateToDB = format_Date.ToString("yyyy-MM-dd");
                        dateToDisplay = format_Date.ToString("MM/dd/yyyy");

                        try
                        {
                            string dt = toFormat;

                            // A null input has already left the switch above, so this default only
                            // guards the string calls that follow.
                            if (dt == null)
                            {
                                dt = "00:00:00";
                            }

                            //this checks for full military time... 
                            if (System.Text.RegularExpressions.Regex.IsMatch(dt, @"^\s*\d{4}\s*$")
                                && !dt.ToLower().Contains("p") && !dt.ToLower().Contains("a"))
                            {
                                // Four digits alone with no a or p count as military time. The
                                // number is formatted with 0#:00, where the colon is a literal, so
                                // 1430 becomes 14:30 and 0930 becomes 930 and then 09:30.
                                try
                                {
                                    Double time_militaryToDouble;
                                    Double.TryParse(dt, out time_militaryToDouble);

                                    format_Time = time_militaryToDouble.ToString("0#:00");
                                }
                                catch
                                {
                                    format_Time = "00:00:00";
                                }
                            }
                            //this is just regular minutes... e.g. 5 for 5 after then hour
                            else if (dt.Length < 3 && System.Text.RegularExpressions.Regex.IsMatch(dt, @"\b\d{1,2}\b")
                                   && !dt.ToLower().Contains("p") && !dt.ToLower().Contains("a"))
                            {
                                // One or two digits alone are taken as an hour, so 5 becomes
                                // 05:00. Values of 24 and above fall back to 08:00.
                                Double theHour = Double.Parse(System.Text.RegularExpressions.Regex.Match(dt, @"\b\d{1,2}\b").Value);

                                if (theHour > -1 && theHour < 24)
                                {
                                    format_Time = theHour.ToString("0#") + ":00";
                                }
                                else
                                {
                                    format_Time = "08:00";
                                }
                            }
                            else if (dt.ToLower().Contains("pm") || dt.ToLower().Contains("am"))
                            {
                                // A time already carrying am or pm only has its dots turned into
                                // colons, so 7.30pm becomes 7:30pm. Digits with dots and no
                                // letters, such as 22.30, become 22:30 in the last branch.
                                format_Time = dt.Replace(".", ":");
                            }
                            else if (dt.ToLower().Contains("p") || dt.ToLower().Contains("a"))
                            {
                                // A bare a or p is expanded, so 7p becomes 7pm and 7.30a becomes
                                // 7:30am. Replace is case-sensitive, so only lowercase letters are
                                // expanded.
                                format_Time = dt.Replace(".", ":").Replace("a", "am").Replace("p", "pm");
                            }
                            else if (!dt.ToLower().Contains(":"))
                            {
                                //miltary givin 22.30 or 22:30
                                format_Time = dt.Replace(".", ":").Replace("a", "am").Replace("p", "pm");
                            }
                        }
                        catch (Exception ex)
                        {
                            string exMessage = ex.Message;
                            // Any failure in the shorthand handling, such as the hour Parse
                            // throwing, resets to midnight instead of aborting the date.
                            format_Time = "00:00:00";
                        }

                        try
                        {
                            // Parsing again normalizes every accepted shape to 24-hour text. Only
                            // the time of day is kept, whatever date Parse attaches.
                            timeToDB = DateTime.Parse(format_Time).ToString("HH:mm:ss");
                        }
                        catch
                        {
                            timeToDB = "00:00:00";
                        }

                        try
                        {
                            timeToDisplay = DateTime.Parse(format_Time).ToString("hh:mm tt");
                        }
                        catch
                        {
                            timeToDisplay = "12:00 AM";
                        }

                        dateTimeToDB = dateToDB + " " + timeToDB;
                        dateTimeToDisplay = dateToDisplay + " " + timeToDisplay;

                        // DateDate is rebuilt from the joined storage text. This Parse sits under
                        // the outer catch, so an unparsable combination sets DataError.
                        dateDate = DateTime.Parse(dateTimeToDB);

                        dateToDisplayInWords = dateDate.ToString("MMMM d, yyyy");

                        string dateTimeToDisplayInWords = dateDate.ToString("MMMM d, yyyy hh:mm tt");

                    }
                    catch
                    {
                        // Reached when any step above throws without its own handler, for example
                        // a long digit string that regroups into an impossible date.
                        dataError = "DateTime error with value: '" + toFormat + "' - not recognized as a date or time";
                        dateToDB = null;
                        dateToDisplay = null;
                        timeToDB = null;
                        timeToDisplay = null;
                        dateTimeToDB = null;
                        dateTimeToDisplay = null;
                        dateDate = new DateTime(1, 1, 1);
                    }

                    break;
                case 2:
                    try
                    {
                        // Stays 0 for empty input and also for text that still fails to parse
                        // after stripping. Such input therefore gives $ 0.00 instead of an error.
                        double format_Double = 0;
                        if (!string.IsNullOrWhiteSpace(toFormat))
                        {
                            // Currency signs, percent signs, thousands separators and spaces are
                            // removed first, so $1,234.50 and 15 % both reach Double.Parse as
                            // plain numbers.
                            string stringToDouble = toFormat.Replace("$", "")
                                .Replace("%", "")
                                .Replace(",", "")
                                .Replace(" ", "")
                                .Trim();

                            try
                            {
                                format_Double = Double.Parse(stringToDouble);
                            }
                            catch
                            {
                                format_Double = 0;
                            }
                        }

                        // Under a culture with comma grouping and a dot decimal, 1234.5 gives
                        // 1234.50 here and $ 1,234.50 for display.
                        moneyToDB = format_Double.ToString("#0.00");
                        moneyToDisplay = format_Double.ToString("$ #,##0.00");

                        doubleDouble = format_Double;

                        string isPercent = "No";
                        try
                        {
                            // The % sign is checked on the original text because it was stripped
                            // from the parsed copy.
                            if (toFormat != null && toFormat.Trim().Contains("%"))
                            {
                                isPercent = "Yes";
                            }
                        }
                        catch
                        {
                        }

                        // Amounts marked with % or greater than 1 are treated as whole percents
                        // and divided by 100; otherwise the amount is taken as already a fraction.
                        // P multiplies by 100, so 15% gives 0.15 and displays as 15.00%, and 0.15
                        // without a sign displays the same.
                        if (isPercent == "Yes")
                        {
                            percentToDouble = format_Double / 100;
                            percentToDB = percentToDouble.ToString();
                            percentToDisplay_1 = percentToDouble.ToString(String.Format("P{0}", decimalPlaces));
                            // Multiplies by 100 before P multiplies again, so 15 shows as
                            // 150,000.00%.
                            percentToDisplay_2 = (format_Double * 100).ToString(String.Format("P{0}", decimalPlaces));
                            percentToDisplay_3 = (format_Double / 100).ToString(String.Format("P{0}", decimalPlaces));
                        }
                        else if (format_Double > 1)
                        {
                            percentToDouble = format_Double / 100;
                            percentToDB = percentToDouble.ToString();
                            percentToDisplay_1 = percentToDouble.ToString(String.Format("P{0}", decimalPlaces));
                            percentToDisplay_2 = (format_Double * 100).ToString(String.Format("P{0}", decimalPlaces));
                            percentToDisplay_3 = (format_Double / 100).ToString(String.Format("P{0}", decimalPlaces));
                        }
                        else
                        {
                            // Values of 1 or less land here, including exactly 1 and negatives.
                            // PercentToDisplay_2 and _3 are not assigned in this branch and stay
                            // null.
                            percentToDouble = format_Double;
                            percentToDB = percentToDouble.ToString();
                            percentToDisplay_1 = percentToDouble.ToString(String.Format("P{0}", decimalPlaces));
                            percentToDisplay_1 = format_Double.ToString(String.Format("P{0}", decimalPlaces));
                        }
                    }
                    catch
                    {
                        // Parse failures are already absorbed above, so this records only
                        // exceptions from the later steps. Outputs keep whatever was set before
                        // the throw.
                        dataError = "Money error with value: '" + toFormat + "' - not recognized as money/double amount";
                    }

                    break;
                case 3:
                    // The same input is tried against all three patterns, and each property holds
                    // its formatted text or Not Valid. Nine digits, for example, give a valid SSN
                    // and EIN but an invalid phone.
                    phone = phoneFormat(toFormat);
                    ssn = ssnFormat(toFormat);
                    ein = einFormat(toFormat);
                    break;
            }
        }
    }
}
