/*
 * Reads a fuel spreadsheet file into a DataTable. It tries a general reader first, then comma
 * splitting, then tab splitting, and can promote a data row to column headers before it trims
 * every column name. The CSV and TSV readers record a failure in errorReadingFile and return
 * whatever rows they gathered. The file also holds a keyword search helper and regular expression
 * pattern strings for dates, statement transaction dates and times. These patterns spell month
 * names and AM/PM in capitals, so lowercase text matches only if the caller matches without regard
 * to case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.SpreadsheetUploads
{
    public partial class ReadFuelFile
    {
        #region READ FUEL FILE TO DATATABLE

        /// <summary>
        /// If the path is blank or names no existing file, the method asks for one on the console
        /// and uses whatever is typed without checking it again. Every exception from the readers
        /// is swallowed, so the caller gets the table last assigned.
        /// </summary>
        public static DataTable ReadSpreadsheetToDataTable(string fileToRead, bool EnsureColumnHeadersAreNotColumnNumbers = false)
        {
            DataTable dtFile = new DataTable();
            try
            {
                if (string.IsNullOrWhiteSpace(fileToRead) || !File.Exists(fileToRead))
                {
                    Console.WriteLine("Please enter full file path for the spreadsheet file");
                    fileToRead = Console.ReadLine();
                }
                // The readers are tried in order: the general reader, then comma-split, then
                // tab-split. A reader's result is kept as soon as it has at least one row, unless
                // it is a single column whose name still holds tabs.
                dtFile = readExcelOrTextFile(fileToRead, "");
                if (dtFile == null || dtFile.Rows.Count < 1)
                {
                    dtFile = ImportCSV(fileToRead, new string[] { "," });
                }
                if (dtFile == null || dtFile.Rows.Count < 1 || (dtFile.Columns.Count == 1 && dtFile.Columns[0].ColumnName.Contains("\t")))
                {
                    dtFile = ImportTSV(fileToRead);
                }
            }
            catch
            {
            }
            if (EnsureColumnHeadersAreNotColumnNumbers)
            {
                // Runs only when some column name contains "Column" plus one or two digits. That
                // is the name a DataTable gives a column added with an empty name, as ImportCSV
                // does for a blank header cell. ImportTSV names its columns Data0, Data1 and so
                // on, so its tables never enter this step.
                if (Regex.Matches(string.Join("|", dtFile.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList()), "Column[0-9]{1,2}").Count > 0)
                {
                    int maximumRowToExpect = Math.Min(dtFile.Rows.Count, 15);
                    // Only the first 15 rows, or fewer if the table is shorter, are searched for a
                    // header row.
                    for (int ir = 0; ir < maximumRowToExpect; ir++)
                    {
                        var rw = dtFile.Rows[ir];
                        // A row qualifies when its first cell is not itself a Column-number name
                        // and no cell is blank. With three columns, a row of "Date", "Litres", ""
                        // fails because one cell is blank.
                        if (rw != null && !Regex.IsMatch(rw[0].ToString(), "Column[0-9]{1,2}") && dtFile.Columns.Cast<DataColumn>().Where(dcc => (string.IsNullOrWhiteSpace(rw[dcc.ColumnName]?.ToString()) == false)).Select(dcc => rw[dcc.ColumnName].ToString()).ToList().Count == dtFile.Columns.Count)
                        {
                            for (int ic = 0; ic < dtFile.Columns.Count; ic++)
                            {
                                // A rename that throws is skipped, such as one that repeats
                                // another column's name, and that column keeps its old name.
                                try
                                {
                                    dtFile.Columns[ic].ColumnName = rw[ic].ToString();
                                }
                                catch
                                {
                                }
                            }
                            // Removes ir+1 rows from the top: the new header row and every row
                            // above it. With ir = 2, rows 0, 1 and 2 are removed and the old row 3
                            // becomes row 0.
                            for (int irr = ir; irr >= 0; irr--)
                            {
                                dtFile.Rows.RemoveAt(0);
                            }
                            // Only the first qualifying row becomes the header.
                            break;
                        }
                    }
                }
            }
            // Runs for every reader's result, including when header promotion is off.
            foreach (DataColumn col in dtFile.Columns)
            {
                col.ColumnName = col.ColumnName.Trim();
            }
            return dtFile;
        }

        /// <summary>
        /// Returns true if any keyword matches the text. Mode 1 tests StartsWith, mode 2 (the
        /// default) tests Contains and mode 3 tests EndsWith. Any other mode value returns false.
        /// </summary>
        static bool SearchTextForKeywordsInAnArray(string text_, string[] keyWordsArray_, List<string> keyWordsList_, bool ignoreCase = false, int StartsWith_As_1_OR_Contains_As_2_OR_EndsWith_As_3 = 2)
        {
            string[] _keyWordsArray_ = keyWordsArray_;
            // The list is consulted only when the array is null or empty, so a non-empty array
            // wins over the list.
            if (_keyWordsArray_ == null || _keyWordsArray_.Length < 1)
            {
                _keyWordsArray_ = keyWordsList_.ToArray();
            }
            if (string.IsNullOrWhiteSpace(text_) || _keyWordsArray_ == null || _keyWordsArray_.Length < 1)
            {
                return false;
            }
            // Case is ignored by upper-casing both sides. For example, "Fuel Card" with keyword
            // "fuel" in mode 1 compares "FUEL CARD" with "FUEL" and returns true.
            if (ignoreCase)
            {
                text_ = text_.ToUpper();
                List<string> upperKeywords = new List<string>();
                foreach (string kwd in _keyWordsArray_)
                {
                    upperKeywords.Add(kwd.ToUpper());
                }
                _keyWordsArray_ = upperKeywords.ToArray();
            }
            if (StartsWith_As_1_OR_Contains_As_2_OR_EndsWith_As_3 == 2)
            {
                return _keyWordsArray_.Where(x => text_.Contains(x)).Count() > 0;
            }
            else
            {
                if (StartsWith_As_1_OR_Contains_As_2_OR_EndsWith_As_3 == 1)
                {
                    return _keyWordsArray_.Where(x => text_.StartsWith(x)).Count() > 0;
                }
                else
                {
                    if (StartsWith_As_1_OR_Contains_As_2_OR_EndsWith_As_3 == 3)
                    {
                        return _keyWordsArray_.Where(x => text_.EndsWith(x)).Count() > 0;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The first line becomes the column names. Fields are split on the given separator strings
        /// with no quote handling. Every double quote is removed before splitting, so a quoted
        /// field that contains a separator becomes two fields.
        /// </summary>
        static DataTable ImportCSV(string fullPath, string[] sepString)
        {
            DataTable dtFile = new DataTable();
            try
            {
                using (StreamReader sr = new StreamReader(fullPath))
                {
                    string[] headers = sr.ReadLine().Replace("\"", "").Split(sepString, StringSplitOptions.None);
                    foreach (string header in headers)
                        dtFile.Columns.Add(header);

                    var headersCount = headers.Count();
                    // The null-conditional call lets a file with only a header line skip the loop
                    // and return a table with columns but no rows.
                    var line = sr.ReadLine()?.Replace("\"", "");
                    while (line != null)
                    {
                        var fields = line.Split(sepString, StringSplitOptions.None);
                        var fieldCount = fields.Count();

                        // A row with too few fields is treated as wrapped. Following lines are
                        // appended with no separator between them until the field count reaches
                        // the header count or the file ends.
                        if (fieldCount < headersCount)
                        {
                            // For example, with headers "a,b,c", the line "1,2" has two fields.
                            // Appending the next line ",3" gives "1,2,3", which has three fields
                            // and stops the loop.
                            while (fieldCount < headersCount)
                            {
                                var nextLine = sr.ReadLine();
                                if (nextLine == null)
                                {
                                    break;
                                }
                                line += nextLine.Replace("\"", "");
                                fieldCount = line.Split(sepString, StringSplitOptions.None).Count();

                            }
                            fields = line.Split(sepString, StringSplitOptions.None);
                        }

                        // A line with more fields than headers is not added; the next line is read
                        // and the loop starts again.
                        if (fieldCount > headersCount)
                        {
                            line = (sr.ReadLine().Replace("\"", ""));
                            continue;
                        }

                        dtFile.Rows.Add(fields);
                        // At end of file ReadLine gives null and the Replace call throws. The
                        // catch turns that into null, which ends the loop.
                        try
                        {
                            line = sr.ReadLine().Replace("\"", "");
                        }
                        catch
                        {
                            line = null;
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                // Any read failure returns the rows gathered so far and sets this message,
                // followed by the reported cause.
                errorReadingFile = "File may be open, please close it before you proceed... " + ex.Message;
            }
            return dtFile;
        }

        /// <summary>
        /// Columns are named Data0, Data1 and so on, all typed as string. Every line, including the
        /// first, is added as a data row.
        /// </summary>
        static DataTable ImportTSV(string fullPath)
        {
            DataTable dtFile = new DataTable();
            try
            {
                var tsvFile = File.ReadAllLines(fullPath);
                // The first line sets the column count. An empty file throws on this index and
                // returns an empty table with errorReadingFile set. A later line with more tabs
                // makes Rows.Add throw, which ends reading at that line.
                int numberOfColumns = tsvFile[0].Split('\t').Length;
                for (int i = 0; i < numberOfColumns; i++)
                {
                    dtFile.Columns.Add(string.Format("Data{0}", i), typeof(string));
                }
                for (int i = 0; i < tsvFile.Length; i++)
                {
                    var fields = tsvFile[i].Split('\t');
                    dtFile.Rows.Add(fields);
                }
            }
            catch (Exception ex)
            {
                errorReadingFile = "File may be open, please close it before you proceed... " + ex.Message;
            }
            return dtFile;
        }

        #endregion

        #region Bank Statement Date & Time REGEX
        /// <summary>
        /// Builds one pattern from four date forms: word month, day and year; word month and day;
        /// numeric day and month with a year; and numeric day and month alone. The separators are
        /// slash, backslash, dot or hyphen. The month-word form allows up to three spaces, hyphens,
        /// commas or dots between its parts.
        /// </summary>
        public static string statementTransactionDateRegexIgnore
        {
            get
            {
                string monthDayYearOrSlashDate = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+[\s\-\,\.]{0,3}[0-9]{1,2}[\s\-\,\.]{0,3}[0-9]{2,4}|[0-9]{1,2}(\\|\/|\.|\-)+[0-9]{1,2}(\\|\/|\.|\-)?[0-9]{2,4}";
                string monthDay = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+[\s\-\,\.]{0,3}[0-9]{1,2}";
                string slashDateWithYear = @"[0-9]{1,2}(\\|\/|\.|\-)+[0-9]{1,2}(\\|\/|\.|\-)?[0-9]{2,4}";
                string slashDate = @"[0-9]{1,2}(\\|\/|\.|\-)+[0-9]{1,2}";
                List<string> patterns = new List<string>();
                patterns.Add(monthDayYearOrSlashDate);
                patterns.Add(monthDay);
                patterns.Add(slashDateWithYear);
                patterns.Add(slashDate);
                // The combined group may repeat and must be followed by whitespace. For example,
                // "12/31/2023 " matches, but "12/31/2023" at the very end of a string does not.
                return "(" + string.Join("|", patterns.ToArray()) + @")+\s";
            }
        }

        #endregion

        #region  Date Regex
        public static string Date_Regex
        {
            get
            {
                // Year accepts four digits from 2000 to 2059 or two digits from 00 to 59. Month
                // accepts 00 to 19 or a single 1 to 9. Day accepts 30, 31, 00 to 29 or a single 1
                // to 9.
                string year = @"(?<Year>([2]{1}[0]{1}[0-5]{1}[0-9]{1}|[0-5]{1}[0-9]{1}))+";
                string month = @"(?<Month>([0-1]{1}[0-9]{1}|[1-9]{1}))+";
                string day = @"(?<Day>([3]{1}[0-1]{1}|[0-2]{1}[0-9]{1}|[1-9]{1}))+";
                string wordMonthDayYear = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\s?\-?\,?\.?" + day + @"\s?\-?\,?\.?" + year;
                string dayWordMonthYear = day + @"\s?\-?\,?\.?(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\s?\-?\,?\.?" + year;
                string wordMonthDayOptionalYear = @"(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\s?" + day + @"\s ?\-?\,?\.?\s?\-?\,?\.?" + year + "?";
                // For "2023-07-15" the year-month-day branch captures Year 2023, Month 07 and Day
                // 15. In the slash and hyphen branches that start with [0-9]{1,2}, that leading
                // number is not captured as Month.
                return "(" + wordMonthDayYear + "|" + dayWordMonthYear + "|" + wordMonthDayOptionalYear + "|[0-9]{1,2}/" + day + "/" + year + "|" + year + @"\-" + month + @"\-" + day + @"|[0-9]{1,2}\/[0-9]{2}|[0-9]{1,2}\-" + day + @"\-" + year + ")";
            }
        }

        #endregion

        #region TIME REGEX

        /// <summary>
        /// The branches cover hour:minute:second, hour:minute, four-digit hhmm with no separator,
        /// and a bare hour with AM or PM. The separator is a colon or a hyphen, and the hour runs
        /// from 01 to 23, or 1 to 9 when written with one digit. For example, "14:30" matches the
        /// two-digit hour:minute branch and "0930" matches the hhmm branch. An hour of 00 matches
        /// no branch.
        /// </summary>
        public static string Time_Regex =>
            @"[0]{1}[1-9]{1}[\-\:]{1}[0-5]{1}[0-9]{1}[\-\:]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[1]{1}[0-9]{1}[\-\:]{1}[0-5]{1}[0-9]{1}[\-\:]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[2]{1}[0-3]{1}[\-\:]{1}[0-5]{1}[0-9]{1}[\-\:]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[0]{1}[1-9]{1}[\-\:]{1}(?<=\:|\-)[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[1]{1}[0-9]{1}[\-\:]{1}(?<=\:|\-)[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[2]{1}[0-3]{1}[\-\:]{1}(?<=\:|\-)[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[1-9]{1}[\-\:]{1}(?<=\:|\-)[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[0]{1}[1-9]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[1]{1}[0-9]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|[2]{1}[0-3]{1}[0-5]{1}[0-9]{1}(\s?(AM|PM))?|\b[1-9]{1}\s?(AM|PM)+\b|\b[1]{1}[0-2]{1}\s?(AM|PM)+\b";

        #endregion
    }
}
