/*
 * Matches text read from a bill of lading against load records from a MySQL table, and turns
 * scanned PDFs into text or a searchable PDF with OCR. PROCESS_BOL normalises the text, then uses
 * regular expressions to find party keywords, lading words, dates and city-state-ZIP patterns. It
 * keeps loads whose pickup or last-delivery date and address both appear in the document. With no
 * loads from the caller, it queries a date window around the given date, and if nothing matches it
 * retries once against the latest 5000 loads. ReadDOC_OCR produces such text from up to five PDF
 * pages, falling back to a file dialog when the path does not exist.
 */
using IronOcr;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.Files
{
    public class ReadBOL
    {
        /// <summary>
        /// Dapper fills this from the load query by column name, and PROCESS_BOL also returns it: a
        /// row with IsMatch false and File_Text set marks a document that matched no load.
        /// </summary>
        public class BOL_Loads
        {
            /// <summary>
            /// Defaults to true, so every load row read from the database and returned counts as a
            /// match without being set explicitly.
            /// </summary>
            public bool IsMatch { get; set; } = true;
            public string LoadDate { get; set; }
            public string LoadLastStopDate { get; set; }
            public string Stop1 { get; set; }
            public string LoadLastDelivery { get; set; }
            public string LoadDriver1 { get; set; }
            public string LoadNumber { get; set; }

            /// <summary>
            /// Neither query selects these two, so they stay null on database rows; only File_Text
            /// is set, and only on the no-match marker.
            /// </summary>
            public string File_Path { get; set; }
            public string File_Text { get; set; }
        }
        /// <summary>
        /// Rows of the states and provinces table; PROCESS_BOL uses them to replace a full state
        /// name in an address with its abbreviation.
        /// </summary>
        public class Load_States
        {
            public string name { get; set; }
            public string abbreviation { get; set; }
            public string country { get; set; }
        }
        /// <summary>
        /// The text is upper-cased before matching, so month names only need capitals, and full
        /// names come before short ones so "JANUARY" is taken whole. It covers month-first and
        /// day-first forms plus slash, dash and space separated numbers; for example "JAN-05-2023"
        /// matches as JAN, hyphen, 05, hyphen, 2023.
        /// </summary>
        public static string date_regex
        {
            get
            {
                var monthFirstDate = "(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\\s?\\-?\\,?\\.?[0-9]{1,2}\\s?\\-?\\,?\\.?[0-9]{2,4}";
                var dayFirstDate = "[0-9]{1,2}\\s?\\-?\\,?\\.?(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\\s?\\-?\\,?\\.?[0-9]{2,4}";
                var rpt = "(" + monthFirstDate + "|" + dayFirstDate + "|[0-9]{1,2}/[0-9]{1,2}(/[0-9]{2,4})|[0-9]{2,4}\\-[0-9]{2}\\-[0-9]{2}|[0-9]{2,4}\\s[0-9]{2}\\s[0-9]{2}|[0-9]{2}\\s[0-9]{2}\\s([0-9]{2,4})?|[0-9]{1,2}\\/[0-9]{2}|[0-9]{1,2}\\-[0-9]{2}\\-([0-9]{4})?)";
                return rpt;
            }
        }
        /// <summary>
        /// Alternatives cover hour:minute with AM or PM, an hour with AM or PM, hour ranges such as
        /// 9-11, plain h:mm, and four-digit numbers set off by whitespace.
        /// </summary>
        public static string time_regex
        {
            get
            {
                var rpt = "(\\b[0-9]{1,2}\\:[0-9]{1,2}\\s?(AM|PM)+\\b|\\b[0-9]{1,2}\\s?(AM|PM)+\\b|\\b[0-9]{1,2}\\-[0-9]{1,2}\\b(AM|PM)?|[0-9]{1,2}:[0-9]{2}|\\b\\s[0-9]{4}\\s\\b|\\b\\s[0-9]{4}\\b)";
                return rpt;
            }
        }
        /// <summary>
        /// DocOrEmailDate anchors the load query window and the fallback dates. Passing null for
        /// _loads or _States makes the method read them from the database.
        /// </summary>
        public static async Task<List<BOL_Loads>> PROCESS_BOL(DateTime DocOrEmailDate, string BOL_Str = "", List<BOL_Loads> _loads = null, List<Load_States> _States = null)
        {
            // Captured before _loads is replaced. The retry below passes a list, so the nested
            // call sees false here and recursion stops after one level.
            bool noLoadsFound = _loads == null;
            // The window runs from 45 days before to 14 days after the date part of
            // DocOrEmailDate, and a load qualifies if either its first or its last stop date falls
            // inside it.
            string query_loaddata = "SELECT LoadDate,LoadLastStopDate,Stop1,LoadLastDelivery,LoadDriver1,LoadNumber\n                FROM tblLoads1 WHERE LoadThisCo = @LoadThisCo\n                AND (LoadDate BETWEEN @WindowStart AND @WindowEnd\n                    OR LoadLastStopDate BETWEEN @WindowStart AND @WindowEnd)\n                ORDER BY loadSubmissionTimes DESC";
            string query_allstates = "SELECT name,abbreviation,country FROM tblstatesandprovinces";

            List<BOL_Loads> BOLmatchList = new List<BOL_Loads>();
            if (_loads == null)
            {
                _loads = DapperAccess.getDataSimpleMySQL<BOL_Loads, dynamic>(query_loaddata, new
                {
                    LoadThisCo = Helper.carrier.Item1,
                    WindowStart = DocOrEmailDate.Date.AddDays(-45),
                    WindowEnd = DocOrEmailDate.Date.AddDays(14)
                });
            }
            if (_States == null)
            {
                _States = DapperAccess.getDataSimpleMySQL<Load_States, dynamic>(query_allstates, new { });
            }
            var read_words_t = BOL_Str.ToUpper().Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            // Splits on every whitespace kind and rejoins with single spaces on the next line, so
            // later patterns and index checks see one upper-case line; "SHIP\r\nTO" becomes "SHIP
            // TO".
            var read_words_ = BOL_Str.ToUpper().Split(new[] { "\r\n", "\t\n", " ", "\t", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            BOL_Str = string.Join(" ", read_words_);
            // Longer phrases come first in the alternation, so "FROM SHIPPER" is taken whole
            // rather than as "SHIPPER".
            var partyKeywords = Regex.Matches(BOL_Str.ToUpper(), "(SHIP FROM|SHIP TO|FROM SHIPPER|SHIPPER|CONSIGNEE|ORIGIN|DESTINATION)");
            var bol = Regex.Matches(BOL_Str.ToUpper(), "(BILL OF LADING|OF LADING|LADING|BILL)");
            var dates = Regex.Matches(BOL_Str.ToUpper(), date_regex);
            var times = Regex.Matches(BOL_Str, time_regex);
            // Joining " ," first lets "DALLAS , TX 75201" match. Trace of "DALLAS, TX 75201":
            // DALLAS is the 3+ letter word, then the comma and space, TX as 2+ capitals, a space,
            // and 75201 as the five digits.
            var address = Regex.Matches(BOL_Str.ToUpper().Replace(" ,", ","), "[A-Za-z]{3,}\\s?\\,?\\s?[A-Z]{2,}\\s?\\,?\\s?\\-?\\s?[0-9]{5}");
            List<string> partyAddresses = new List<string>();
            // Pairs each party keyword with the first address match that starts after it, hyphens
            // removed, giving for example "SHIP TO is DALLAS, TX 75201".
            foreach (Match j in partyKeywords)
            {
                int indx = j.Index;
                string str = address.Cast<Match>().Where(mat => mat.Index > indx).Select(mat => mat.Value.Replace("-", "")).FirstOrDefault();
                if (str != null)
                    partyAddresses.Add(j.Value + " is " + str);
            }

            // Text needs both a party keyword and a lading word; otherwise the result is a single
            // no-match marker.
            if (partyKeywords.Count > 0 && bol.Count > 0)
            {

                // At least one lading word has to start within the first 1000 characters of the
                // normalised text.
                if (bol.Cast<Match>().Where(mt => mt.Index < 1000).Count() > 0)
                {
                    try
                    {
                        // TryParse uses the current culture. Values it cannot parse get the fixed
                        // fallback date, and the strict comparison then drops them along with any
                        // parsed date not later than it.
                        List<DateTime> stop_dates = dates
                            .Cast<Match>()
                            .Select(mat => { DateTime dd; return new { mat, dates = DateTime.TryParse(mat.Value, out dd) ? dd : new DateTime(2000, 1, 1) }; })
                            .Where(a => a.dates > new DateTime(2000, 1, 1))
                            .Select(a => a.dates)
                            .ToList();

                        // Same parse and filter as the exact dates, shifted one day back; the next
                        // list shifts one day forward.
                        List<DateTime> stop_dates_daybefore = dates
                            .Cast<Match>()
                            .Select(mat => { DateTime dd; return new { mat, dates = DateTime.TryParse(mat.Value, out dd) ? dd : new DateTime(2000, 1, 1) }; })
                            .Where(a => a.dates > new DateTime(2000, 1, 1))
                            .Select(a => a.dates.AddDays(-1))
                            .ToList();

                        List<DateTime> stop_dates_dayafter = dates
                            .Cast<Match>()
                            .Select(mat => { DateTime dd; return new { mat, dates = DateTime.TryParse(mat.Value, out dd) ? dd : new DateTime(2000, 1, 1) }; })
                            .Where(a => a.dates > new DateTime(2000, 1, 1))
                            .Select(a => a.dates.AddDays(1))
                            .ToList();

                        // This is the same list object as stop_dates_daybefore, so the AddRange
                        // also extends that list. The result holds each document date shifted one
                        // day back and one day forward, but not the exact date itself.
                        List<DateTime> stop_dates_around = stop_dates_daybefore;
                        stop_dates_around.AddRange(stop_dates_dayafter.ToArray());

                        // Characters other than letters, digits, commas and whitespace become
                        // spaces, then runs of spaces collapse, so "DALLAS, TX - 75201" becomes
                        // "DALLAS, TX 75201".
                        List<string> stop_addresses = address
                            .Cast<Match>()
                            .Select(mat => new { mat, addresss = mat.Value })
                            .Select(a => new { a, addresssFormatted = Regex.Replace(a.addresss, "[^a-zA-Z0-9\\,\\s]", " ") })
                            .Select(a => new { a, addressFormattedFinal = string.Join(" ", a.addresssFormatted.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)) })
                            .Select(a => a.addressFormattedFinal)
                            .ToList();

                        List<string> stop_addresses_withString = new List<string>();

                        // The first state row whose upper-cased name occurs in the address wins.
                        // The address is kept, abbreviated, only when splitting on that name
                        // leaves exactly two non-empty parts: "AUSTIN, TEXAS 78701" splits into
                        // "AUSTIN, " and " 78701" and becomes "AUSTIN, TX 78701". Otherwise it is
                        // dropped.
                        foreach (string stpAddre in stop_addresses)
                        {
                            Load_States matchedState = _States.Where(a => stpAddre.Contains(a.name.ToUpper())).FirstOrDefault();
                            if (matchedState != null)
                            {
                                var stateSplitParts = stpAddre.Split(new string[] { matchedState.name.ToUpper() }, StringSplitOptions.RemoveEmptyEntries);
                                if (stateSplitParts.Length == 2)
                                {
                                    string abbreviatedAddress = stpAddre.Replace(matchedState.name.ToUpper(), matchedState.abbreviation.ToUpper());
                                    stop_addresses_withString.Add(abbreviatedAddress);
                                }
                            }
                            else
                            {
                                stop_addresses_withString.Add(stpAddre);
                            }
                        }

                        // If every address was dropped above, the unabbreviated list stays in use.
                        if (stop_addresses_withString.Count > 0)
                        {
                            stop_addresses = stop_addresses_withString;
                        }

                        // A load date that is empty or unreadable matches no document date.
                        // The comparison uses the full DateTime, so a load date carrying a time
                        // of day never equals a parsed document date.
                        List<BOL_Loads> firstList = _loads
                            .Where(stp => { return stp.Stop1 != null && !String.IsNullOrWhiteSpace(stp.Stop1); })
                            .Select(stp => new { stp, stopDate = DateTime.TryParse(stp.LoadDate, out DateTime loadStopDate) ? loadStopDate : new DateTime() })
                            .Select(a => new { a, stop_address = a.stp.Stop1.Replace(",", "") })
                            .Where(a => (stop_dates.Contains(a.a.stopDate) && stop_addresses.Where(s => a.stop_address.Contains(s.Replace(",", ""))).Count() > 0))
                            .Select(a => a.a.stp)
                            .ToList();

                        // Mirrors the pickup match for the last delivery. Commas are removed from
                        // both sides, so "WAREHOUSE, DALLAS, TX 75201" contains the document
                        // address "DALLAS TX 75201".
                        List<BOL_Loads> secondList = _loads
                            .Where(stp => { return stp.LoadLastDelivery != null && !String.IsNullOrWhiteSpace(stp.LoadLastDelivery); })
                            .Select(stp => new { stp, stopDate = DateTime.TryParse(stp.LoadLastStopDate, out DateTime loadStopDate) ? loadStopDate : new DateTime() })
                            .Select(a => new { a, stop_address = a.stp.LoadLastDelivery.Replace(",", "") })
                            .Where(a => (stop_dates.Contains(a.a.stopDate) && stop_addresses.Where(s => a.stop_address.Contains(s.Replace(",", ""))).Count() > 0))
                            .Select(a => a.a.stp)
                            .ToList();

                        // Only when neither exact-date search found anything are the searches
                        // repeated with the neighbouring days.
                        if (firstList.Count < 1 && secondList.Count < 1)
                        {
                            // This list is empty only when no document date parsed. It then gets
                            // the date of DocOrEmailDate and the nine days before it, ten dates in
                            // all, for i from 0 to 9.
                            if (stop_dates_around.Count < 1)
                            {
                                DateTime now = DocOrEmailDate;
                                for (int i = 0; i < 10; i++)
                                {
                                    // Taking .Date keeps these at midnight so they can equal load
                                    // dates that have no time part.
                                    stop_dates_around.Add(now.AddDays(-i).Date);
                                }
                            }
                            // Same filters as the exact-date searches, now against the shifted or
                            // fallback dates.
                            firstList = _loads
                                .Where(stp => { return stp.Stop1 != null && !String.IsNullOrWhiteSpace(stp.Stop1); })
                                .Select(stp => new { stp, stopDate = DateTime.TryParse(stp.LoadDate, out DateTime loadStopDate) ? loadStopDate : new DateTime() })
                                .Select(a => new { a, stop_address = a.stp.Stop1.Replace(",", "") })
                                .Where(a => (stop_dates_around.Contains(a.a.stopDate) && stop_addresses.Where(s => a.stop_address.Contains(s.Replace(",", ""))).Count() > 0))
                                .Select(a => a.a.stp)
                                .ToList();

                            secondList = _loads
                                .Where(stp => { return stp.LoadLastDelivery != null && !String.IsNullOrWhiteSpace(stp.LoadLastDelivery); })
                                .Select(stp => new { stp, stopDate = DateTime.TryParse(stp.LoadLastStopDate, out DateTime loadStopDate) ? loadStopDate : new DateTime() })
                                .Select(a => new { a, stop_address = a.stp.LoadLastDelivery.Replace(",", "") })
                                .Where(a => (stop_dates_around.Contains(a.a.stopDate) && stop_addresses.Where(s => a.stop_address.Contains(s.Replace(",", ""))).Count() > 0))
                                .Select(a => a.a.stp)
                                .ToList();
                        }

                        // A load whose pickup and delivery both match is added twice, once from
                        // each list.
                        if (firstList.Count > 0)
                        {
                            BOLmatchList.AddRange(firstList);
                        }

                        if (secondList.Count > 0)
                        {
                            BOLmatchList.AddRange(secondList);
                        }

                        // The no-match marker carries the normalised text, not the original input.
                        if (firstList.Count < 1 && secondList.Count < 1)
                        {
                            BOLmatchList.Add(new BOL_Loads() { IsMatch = false, File_Text = BOL_Str });
                        }
                    }
                    catch
                    {
                        // Any exception during matching, such as a state row with a null name,
                        // yields the same no-match marker.
                        BOLmatchList.Add(new BOL_Loads() { IsMatch = false, File_Text = BOL_Str });
                    }
                }
                else
                {
                    BOLmatchList.Add(new BOL_Loads() { IsMatch = false, File_Text = BOL_Str });
                }
            }
            else
            {
                BOLmatchList.Add(new BOL_Loads() { IsMatch = false, File_Text = BOL_Str });
            }
            if (noLoadsFound)
            {
                // The retry runs only on the outer call, and only when no returned entry is a
                // match.
                if (!BOLmatchList.Any(load => load.IsMatch))
                {
                    // Drops the date window and instead takes the 5000 most recent loads for the
                    // same LoadThisCo value.
                    List<BOL_Loads> _loads_ = DapperAccess.getDataSimpleMySQL<BOL_Loads, dynamic>($"SELECT LoadDate,LoadLastStopDate,Stop1,LoadLastDelivery,LoadDriver1,LoadNumber\n                    FROM tblLoads1 WHERE LoadThisCo = @LoadThisCo\n                    ORDER BY loadSubmissionTimes DESC LIMIT 5000", new { LoadThisCo = Helper.carrier.Item1 });
                    // Passes the already loaded states so that table is not read again. The
                    // normalised text is passed on, and normalising it again gives the same
                    // string.
                    return await PROCESS_BOL(DocOrEmailDate, BOL_Str, _loads_, _States);
                }
            }
            return BOLmatchList;
        }
        public static string BOL_Loads_Source = "C:/ManageEmailDocs/859530/1_LoadData.txt";
        public static string BOL_Loads_States = "C:/ManageEmailDocs/859530/1_LoadStateData.txt";
        public class ColumnOrder
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }
        /// <summary>
        /// Reads the PDF with OCR and saves a searchable copy with "_searchable" added before the
        /// extension, so "scan.pdf" becomes "scan_searchable.pdf". It returns the new path if that
        /// file exists, else the input path. OCR exceptions are not caught here.
        /// </summary>
        public static string CleanDocument(string file)
        {
            string new_file = file.Replace(".pdf", "_searchable.pdf");
            var ocrEngine = new IronOcr.IronTesseract();
            using (var ocrInput = new OcrInput())
            {
                ocrInput.AddPdf(file);
                // Straightens skewed pages before the read so text lines are recognised along
                // their true direction.
                ocrInput.Deskew(45);
                var Result = ocrEngine.Read(ocrInput);
                Result.SaveAsSearchablePdf(new_file);
            }
            // If the save produced no file, callers continue with the original PDF.
            if (File.Exists(new_file))
            {
                return new_file;
            }
            else
            {
                return file;
            }
        }
        /// <summary>
        /// Returns the chosen path and its OCR text. The text is empty when the dialog is cancelled
        /// or OCR fails.
        /// </summary>
        public static (string, string) ReadDOC_OCR(string READ_FILE = "")
        {
            // Listed characters are excluded from recognised output. Barcode reading is off, and
            // AutoOsd lets Tesseract detect page orientation and script before segmenting.
            var ocrEngine = new IronOcr.IronTesseract()
            {
                Language = OcrLanguage.EnglishBest,
                Configuration = new TesseractConfiguration()
                {
                    ReadBarCodes = false,
                    BlackListCharacters = "`ë|^",
                    RenderSearchablePdfsAndHocr = true,
                    PageSegmentationMode = TesseractPageSegmentationMode.AutoOsd
                }
            };
            string f_text = "";
            string f_name = READ_FILE;
            // A path that does not exist opens a WinForms file dialog, which has to run on an STA
            // thread.
            if (!File.Exists(READ_FILE))
            {
                using (var fbd = new OpenFileDialog())
                {
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        READ_FILE = fbd.FileName;
                        f_name = fbd.FileName;
                    }
                    else
                    {
                        // On cancel the original path comes back with empty text.
                        return (f_name, f_text);
                    }
                }
            }
            //Setup an input pdf scan by providing a filename or Bitmap
            var ocrInput = new OcrInput();
            try
            {
                int pageCount = 1;

                // Page count comes from a separate input that is disposed before pages are added
                // to the main one.
                using (var CountDoc = new OcrInput(READ_FILE))
                {
                    pageCount = CountDoc.PageCount();
                }

                // These branches add at most the first five pages: a seven-page PDF adds indices 0
                // to 4, and a count of zero adds none.
                if (pageCount == 1)
                {
                    ocrInput.AddPdfPages(READ_FILE, new[] { 0 });
                }
                if (pageCount == 2)
                {
                    ocrInput.AddPdfPages(READ_FILE, new[] { 0, 1 });
                }
                if (pageCount == 3)
                {
                    ocrInput.AddPdfPages(READ_FILE, new[] { 0, 1, 2 });
                }
                if (pageCount == 4)
                {
                    ocrInput.AddPdfPages(READ_FILE, new[] { 0, 1, 2, 3 });
                }
                if (pageCount == 5 || pageCount > 5)
                {
                    ocrInput.AddPdfPages(READ_FILE, new[] { 0, 1, 2, 3, 4 });
                }

                // Same deskew as CleanDocument, applied to all added pages before the read.
                ocrInput.Deskew(45);
                var Result = ocrEngine.Read(ocrInput);
                f_text = Result.Text;
            }
            catch
            {
                // Any failure while counting, loading or reading pages gives empty text, while the
                // path is still returned.
                f_text = "";
            }
            finally
            {
                // Runs on success and failure alike, so the OCR input is released either way.
                ocrInput.Dispose();
            }
            return (f_name, f_text);
        }
    }
}
