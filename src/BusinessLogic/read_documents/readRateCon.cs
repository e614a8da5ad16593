/*
 * Reads a rate confirmation into a loadData_RateCon holding the load number, broker, amount,
 * stops, phones and emails; the input is a PDF path or text that was already extracted. The
 * constructor first asks RateConParsingService, and it keeps that result through ToLegacyRateCon
 * when it has a load number or at least two stops. Otherwise it extracts page text with
 * iTextSharp, normalizes it and runs regexes stored in the database. That fallback picks a broker
 * template from tblBrokersOCR by email domain or phone; when none matches, it pairs addresses with
 * nearby dates and times by their positions. In the fallback, phones and invoice-like emails are
 * attached last, and callers read the result through This_RateCon.
 */
using iTextSharp.text.pdf.parser;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.address.addressValidater;

namespace ELNEBEX.BusinessLogic.read_documents {
    /// <summary>
    /// Each instance parses one document in its constructor; the result lives in this_RateCon, and
    /// the helper methods and lambdas below serve that parse.
    /// </summary>
    public class readRateCon {
        /// <summary>
        /// Starts as an empty load with only the path set. It is then replaced whole by the shared
        /// parser result or by the second fallback path, or filled field by field by the template
        /// path.
        /// </summary>
        loadData_RateCon this_RateCon;
        /// <summary>
        /// Read-only view of the parse result, holding whatever the constructor managed to fill.
        /// </summary>
        public loadData_RateCon This_RateCon {
            get {
                return this_RateCon;
            }
        }
        /// <summary>
        /// Translates the shared RateCon parse output into the legacy class so the rest of the app stays unchanged.
        /// </summary>
        static loadData_RateCon ToLegacyRateCon(rate_con_read parsed, string rateConPath) {
            var legacyRateCon = new loadData_RateCon();
            // Stops start as an empty list so callers can count them even when the parsed result
            // is null.
            legacyRateCon.load_stops = new List<stopData_RateCon>();
            legacyRateCon.rateConPath = rateConPath;
            // A null parse, or a parse without a load section, yields an empty load that carries
            // only the path.
            if (parsed?.load == null)
                return legacyRateCon;
            legacyRateCon.load_number = parsed.load.load_number;
            legacyRateCon.load_broker = parsed.load.load_broker;
            // Converted with ToString, so the text is whatever the parsed amount's own ToString
            // produces.
            legacyRateCon.load_amount = parsed.load.load_amount.ToString();
            // Null phone or email lists become empty lists so later code can iterate them without
            // null checks.
            legacyRateCon.phoneNumbers = parsed.load.load_phones ?? new List<string>();
            legacyRateCon.emails = parsed.load.load_emails ?? new List<string>();
            // The parser exposes a single invoice email: a blank one gives an empty list,
            // otherwise a one-item list.
            legacyRateCon.emailsInvoice = string.IsNullOrWhiteSpace(parsed.broker_invoice_email) ? new List<string>() : new List<string> { parsed.broker_invoice_email };
            if (parsed.stops != null) {
                foreach (var stop in parsed.stops) {
                    // Stops are copied in the parser's order and keep the parser's stop numbers
                    // rather than being renumbered.
                    legacyRateCon.load_stops.Add(new stopData_RateCon {
                        stop_number = stop.StopNumber,
                        stop_address = stop.Address,
                        stop_date = stop.Date,
                        stop_time = stop.Time
                    });
                }
            }
            return legacyRateCon;
        }
        /// <summary>
        /// Runs the shared RateCon parser and keeps its result when it yields a load number or at least two stops.
        /// </summary>
        bool TryUseSharedParser(string rateConPath, string rawReadData) {
            try {
                // Text passed in by the caller is used as is; the PDF at rateConPath is read
                // through the shared extractor only when that text is blank.
                string raw = string.IsNullOrWhiteSpace(rawReadData)
                    ? RateConParsingService.ExtractPdfText(rateConPath)
                    : rawReadData;
                var shared = RateConParsingService.ParseRateConText(raw, rateConPath);
                var converted = ToLegacyRateCon(shared, rateConPath);
                // Acceptance rule: the result is rejected only when the load number is blank and
                // fewer than two stops came out. For example, no number with one stop returns
                // false, while a number with zero stops is accepted.
                if (string.IsNullOrWhiteSpace(converted.load_number) && converted.load_stops.Count < 2)
                    return false;
                // this_RateCon is replaced only on acceptance, so a rejected result leaves the
                // constructor's empty load in place for the regex pipeline.
                this_RateCon = converted;
                return true;
            } catch (Exception ex) {
                // Any exception from extraction or parsing is logged under the
                // RateCon.SharedParserFallback key with the path, then treated like a rejected
                // result.
                ELNEBEX.BusinessLogic.Diagnostics.PipelineDiagnostics.Error("RateCon.SharedParserFallback", ex, rateConPath);
                return false;
            }
        }
        /// <summary>
        /// Runs a query on the MySQL connection in Helper.ConnectionString and returns the filled
        /// table. Any error is swallowed and an empty table comes back, so callers that index
        /// Select(...)[0] on the result throw instead.
        /// </summary>
        public DataTable get_dt(string QRY) {
            DataTable dt = new DataTable();
            try {
                using (var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(QRY, Helper.ConnectionString)) {
                    adapter.Fill(dt);
                }
            } catch (Exception) {

            }
            return dt;
        }
        /// <summary>
        /// Returns the text after the first occurrence of firstWord, up to the next secondWord
        /// after it. Example: with ORIGIN and DEST in 'ORIGIN A B DEST', it returns ' A B '. When
        /// secondWord is absent after the start, the slice ends one character before the end of
        /// str. Any exception, such as one from a null argument, gives an empty string.
        /// </summary>
        public static string GetBetweenTwoWords(string firstWord, string secondWord, string str) {
            try {
                // When firstWord is not found, IndexOf gives -1, so the start becomes
                // firstWord.Length - 1.
                int intPositionOne = str.IndexOf(firstWord) + firstWord.Length;
                if (intPositionOne < 0)
                    intPositionOne = 0;

                int intPositionTwo = str.IndexOf(secondWord, intPositionOne);
                if (intPositionTwo < intPositionOne)
                    intPositionTwo = str.Length - 1;

                return str.Substring(intPositionOne, intPositionTwo - intPositionOne);
            } catch {
                return "";
            }

        }
        /// <summary>
        /// Strips dollar signs and parses. Commas are left for double.Parse, whose default number
        /// style accepts thousands separators. Null or unparseable input returns 0; for example,
        /// 'N/A' gives 0.
        /// </summary>
        private double toDouble_string(string string_for_double) {
            try {
                return double.Parse(string_for_double.Replace("$", "").Trim());
            } catch {
                return 0;
            }
        }
        /// <summary>
        /// Also removes commas and spaces before parsing, so '$ 1,250.00' gives 1250. Failures give
        /// 0.
        /// </summary>
        private double toDouble_from_Dollar_string(string string_for_double) {
            try {
                return double.Parse(string_for_double.Replace("$", "").Replace(",", "").Replace(" ", "").Trim());
            } catch {
                return 0;
            }
        }
        /// <summary>
        /// Parses loosely with the current culture. A failed parse leaves DateTime.MinValue, which
        /// the other methods see as the text 01/01/0001 or 0001-01-01.
        /// </summary>
        private DateTime toDateTime(string _date_time) {
            DateTime dtm;
            DateTime.TryParse(_date_time, out dtm);

            // When the first parse failed and the text looks like a slashed date, it retries with
            // the first two parts swapped. For example, 25/12/2023 becomes 12/25/2023 for a
            // month-first culture. A second failure still leaves MinValue.
            if (dtm.ToString("yyyy-MM-dd") == "0001-01-01" && Regex.IsMatch(_date_time, @"[0-9]{1,2}/[0-9]{1,2}/[0-9]{2,4}")) {
                try {
                    var arr = _date_time.Split('/');
                    DateTime.TryParse(arr[1] + "/" + arr[0] + "/" + arr[2], out dtm);
                } catch {

                }
            }

            return dtm;
        }
        /// <summary>
        /// Month/day/year display text; unparseable input shows as 01/01/0001.
        /// </summary>
        private string dateFormat_to_display(string date_string) {
            return toDateTime(date_string).ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// 12-hour display: '14:30' gives '02:30 PM', while empty or unparseable input gives '12:00
        /// AM', taken from MinValue.
        /// </summary>
        private string timeFormat_to_display(string time_string) {
            return toDateTime(time_string).ToString("hh:mm tt");
        }
        /// <summary>
        /// 24-hour storage form; for example, '2:30 PM' gives '14:30:00'.
        /// </summary>
        private string timeFormat_to_db(string time_string) {
            return toDateTime(time_string).ToString("HH:mm:ss");
        }
        /// <summary>
        /// Returns the display date only when it is later than the cutoff, which defaults to
        /// 2000-01-01 when cut_off_date is blank. Otherwise it returns an empty string, so
        /// unparseable dates (MinValue) come back empty.
        /// </summary>
        private string dateFormat_to_display_after_cut_off_date(string date_string, string cut_off_date) {
            string to_return = "";
            string cutoff = "2000-01-01";
            if (!string.IsNullOrWhiteSpace(cut_off_date))
                cutoff = cut_off_date;

            // DateTime.Parse throws to the caller when cut_off_date is non-blank but not a valid
            // date.
            if (toDateTime(date_string) > DateTime.Parse(cutoff))
                to_return = toDateTime(date_string).ToString("MM/dd/yyyy");

            return to_return;
        }
        /// <summary>
        /// Same cutoff rule as the display variant, but the result is yyyy-MM-dd, or the literal
        /// text NULL when the date is not later than the cutoff.
        /// </summary>
        private string dateFormat_to_db_after_cut_off_date(string date_string, string cut_off_date) {
            string to_return = "";
            string cutoff = "2000-01-01";
            if (!string.IsNullOrWhiteSpace(cut_off_date))
                cutoff = cut_off_date;

            if (toDateTime(date_string) > DateTime.Parse(cutoff)) {
                to_return = toDateTime(date_string).ToString("yyyy-MM-dd");
            } else {
                to_return = "NULL";
            }
            return to_return;
        }
        /// <summary>
        /// yyyy-MM-dd with no cutoff, so unparseable input gives 0001-01-01.
        /// </summary>
        private string dateFormat_to_db(string date_string) {
            return toDateTime(date_string).ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Plain number text for storage; for example, '$1,250.50' gives '1250.5', and bad input
        /// gives '0'.
        /// </summary>
        private string moneyFormat_to_db(string money_string) {
            return toDouble_from_Dollar_string(money_string).ToString();
        }
        /// <summary>
        /// Display form with a dollar sign, a space and two decimals. For example, '1250.5' gives
        /// '$ 1,250.50', and unparseable text gives '$ 0.00'.
        /// </summary>
        public string moneyFormat_to_display(string money_string) {
            return toDouble_from_Dollar_string(money_string).ToString("$ #,##0.00");
        }
        /// <summary>
        /// Fills the static fields of frmRateConReadMessage for the chosen driver, truck and
        /// trailer, and records the document in Helper.theRateCon. If every value is present it
        /// shows frmSignatureStamp for about one second; otherwise it shows a message listing the
        /// required selections. Any exception is swallowed.
        /// </summary>
        public static void signRateConfirmation(string rateConToSign, string driverNumber, string truckNumber, string trailerNumber) {

            try {
                frmRateConReadMessage.driverNum = driverNumber.Trim();
                frmRateConReadMessage.driverNumCellPhone = "";
                // The driver is found by number in the in-memory master_Drivers table. With no
                // match, the cell phone keeps the empty value set just before, so the check below
                // fails.
                var driverRow_rows = Helper.master_Drivers.Select("DriverNumber = '" + frmRateConReadMessage.driverNum + "'");

                if (driverRow_rows.Count() > 0) {
                    frmRateConReadMessage.driverFirstName = driverRow_rows[0]["FirstName"].ToString();
                    frmRateConReadMessage.driverNumCellPhone = ELNEBEX.BusinessLogic.formats.format.phoneFormat(driverRow_rows[0]["CellPhone"].ToString());
                }
                frmRateConReadMessage.truckNum = truckNumber.Trim();
                frmRateConReadMessage.trailerNum = trailerNumber.Trim();
                // One assignment sets both the shared Helper value and the form's copy to the same
                // document path.
                frmRateConReadMessage.rateConJustRead = (Helper.theRateCon = rateConToSign);
                // All four values must be non-empty. Truck and trailer arrive trimmed, so
                // whitespace-only selections also fail.
                if (frmRateConReadMessage.driverFirstName != "" && frmRateConReadMessage.driverNumCellPhone != "" && frmRateConReadMessage.truckNum != "" && frmRateConReadMessage.trailerNum != "") {
                    frmSignatureStamp frm_Sign = new frmSignatureStamp();
                    try {
                        frm_Sign.Show();
                        // The worker only sleeps one second off the UI thread. Meanwhile the
                        // DoEvents loop keeps the form painting until the worker finishes, and the
                        // completed handler closes the form.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += delegate

                        {
                            Thread.Sleep(1000);
                        };
                        worker.RunWorkerCompleted += delegate

                        {
                            frm_Sign.Close();
                        };
                        worker.RunWorkerAsync();
                        while (worker.IsBusy) {
                            System.Windows.Forms.Application.DoEvents();
                        }
                    } finally {
                        // Closing again in finally makes the form go away even if Show or the
                        // worker setup throws.
                        frm_Sign.Close();
                    }
                } else {
                    MessageBox.Show("Please make sure that you have selected the following:\nDriver\nTruck\nTrailer\nfor this load, before you proceed", "REQUIRED INFORMATION IS MISSING");
                }
            } catch {
            }

        }
        /// <summary>
        /// Builds a regex from a sample load number. Each digit becomes [0-9]{1}, each letter
        /// [A-Z]{1} and each hyphen [\-]{1}; other characters are dropped, and the result is
        /// wrapped in word boundaries. Example: 'AB-12' gives
        /// \b[A-Z]{1}[A-Z]{1}[\-]{1}[0-9]{1}[0-9]{1}\b. Letters map to uppercase only, matching the
        /// upper-cased fullText the regex runs against.
        /// </summary>
        public Func<string, string> Regex_Builder_Formatted = z => {
            string to_return = @"\b";
            foreach (char chr in z.ToCharArray()) {
                if (char.IsDigit(chr)) {
                    var convert = chr.ToString();
                    to_return = to_return + @"[0-9]{1}";
                } else if (char.IsLetter(chr)) {
                    var convert = chr.ToString();
                    to_return = to_return + @"[A-Z]{1}";
                } else if (chr == '-') {
                    to_return = to_return + @"[\-]{1}";
                }
            }
            return to_return.Replace(@"--", "-").Replace(@"..", ".") + @"\b";
        };
        /// <summary>
        /// Keeps letters, digits, hyphens and dots and drops everything else, then collapses
        /// doubled hyphens and doubled dots in one pass. For example, 'A--B..C!' gives 'A-B.C'.
        /// Null or blank input gives an empty string.
        /// </summary>
        public Func<string, string> Identifier_Number_Formatted = z => {
            string to_return = "";
            if (!string.IsNullOrWhiteSpace(z)) {
                var chars = z.ToCharArray();
                foreach (char chr in chars) {
                    if (chr == '-' || char.IsLetterOrDigit(chr) || chr == '.') {
                        var convert = chr.ToString();
                        to_return = to_return + convert;
                    }
                }
            }
            return to_return.Replace(@"--", "-").Replace(@"..", ".");
        };
        /// <summary>
        /// Formats a phone string as ddd-ddd-dddd or returns 'Not Valid'. A 1 arriving as the first
        /// counted digit is dropped and the count reset. Hyphens then follow the 3rd and 6th
        /// digits, and digits past the tenth are ignored. Example: '1 (555) 123-4567' gives
        /// '555-123-4567', while seven digits such as 5551234 give '555-123-4', which is 'Not
        /// Valid'.
        /// </summary>
        public Func<string, string> phoneFormat = z => {
            string to_return = "";
            int digit_count = 0;
            int slash_count = 0;
            foreach (char chr in z.ToCharArray()) {
                if (char.IsDigit(chr)) {
                    var convert = chr.ToString();
                    digit_count++;
                    if (convert == "1" && digit_count == 1) {
                        digit_count = 0;
                    } else if (digit_count < 11) {
                        // slash_count limits the hyphens to two: the third multiple of three,
                        // digit 9, adds none.
                        if (digit_count % 3 == 0) {
                            slash_count++;
                        }
                        to_return = to_return + convert + (((digit_count % 3 == 0) && slash_count < 3) ? "-" : "");
                    }
                }
            }
            // Only a full 12-character result, ten digits plus two hyphens, counts as valid.
            if (to_return.Length != 12) {
                return "Not Valid";
            }

            return to_return;
        };
        /// <summary>
        /// Parses the document at newRateConToRead, or RawReadData when given, into this_RateCon.
        /// With no file and no text, the empty load stays. Otherwise the shared parser runs first,
        /// and the regex pipeline below runs only if that result is rejected; the pipeline swallows
        /// all of its failures.
        /// </summary>
        public readRateCon(string newRateConToRead, string RawReadData = "") {
            this_RateCon = new loadData_RateCon();
            this_RateCon.load_stops = new List<stopData_RateCon>();
            rateConDataCaptured rc = new rateConDataCaptured();
            string loadAmount = "", loadNumber = "";
            string foundResult = "", fullText = "";

            List<string> emailsFound = new List<string>();
            List<string> phonesFound = new List<string>();

            // Broker names and load-number formats, longest alphanumeric name first, so the broker
            // search in the second path prefers the longest name that appears in the text.
            var brokerRegExs = get_dt("SELECT BrName,BrNameAlphaNumeric,BrLoadNumberRegexFormat FROM tblBrokers ORDER BY LENGTH(BrNameAlphaNumeric) DESC,BrNameAlphaNumeric DESC");
            var regexs = new DataTable();
            var brokerOCRs = new DataTable();
            var formattedStops = new rateConData_Captured();


            var filename = newRateConToRead;
            this_RateCon.rateConPath = filename;
            // Text passed in is enough on its own; the file only needs to exist when no text is
            // given.
            if (!File.Exists(newRateConToRead) && string.IsNullOrWhiteSpace(RawReadData)) {
                return;
            }
            // Try the shared RateCon parser first; fall back to the regex pipeline when it yields nothing usable.
            if (TryUseSharedParser(filename, RawReadData)) {
                return;
            }
            // Shows the shared processing counter, then pumps UI messages during a 300 ms worker
            // sleep so the counter can paint before the synchronous extraction below.
            ELNEBEX.BusinessLogic.messages.showAlert.getProcessingCounter("New Rate Con...", "Processing 1 of 1", 50);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate {
                Thread.Sleep(300);
            };
            worker.RunWorkerCompleted += delegate {
            };
            worker.RunWorkerAsync();
            while (worker.IsBusy) {
                System.Windows.Forms.Application.DoEvents();
            }
            string rawData = string.Empty;
            try {
                try {
                    if (string.IsNullOrWhiteSpace(RawReadData))
                        using (iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(filename)) {

                            // iTextSharp numbers pages from 1. Each page's text is appended with
                            // no separator between pages.
                            for (int i = 1; i <= reader.NumberOfPages; i++) {
                                ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                                string currentText = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                                currentText = Encoding.UTF8.GetString(Encoding.Convert(
                                                                        Encoding.Default,
                                                                        Encoding.UTF8,
                                                                        Encoding.Default.GetBytes(currentText)));
                                rawData = rawData + currentText;


                            }
                            reader.Close();
                        }
                    else rawData = RawReadData;
                    Thread.Sleep(500);
                    // Broker templates and the named regexes are loaded for each document. A
                    // failed query yields empty tables, and the named lookups below then throw
                    // into the outer catch.
                    brokerOCRs = get_dt("SELECT * FROM tblBrokersOCR");
                    regexs = get_dt("SELECT * FROM tblRegEx");

                    // Normalizes the upper-cased text. ',A' becomes ', A', 'A - 1' becomes 'A 1'
                    // and 'TX, 7' becomes 'TX 7'; parentheses vanish, and newlines get a space on
                    // each side. Example: 'DALLAS,TX, 75201' becomes 'DALLAS, TX 75201'. The
                    // single pass over double spaces only shortens runs of spaces, for example
                    // four to two.
                    fullText = Regex.Replace(rawData.ToUpper(), @",([A-Z]{1})", @", $1");
                    fullText = Regex.Replace(fullText, @"([A-Z]{1})\s\-\s([0-9]{1})", @"$1 $2");
                    fullText = Regex.Replace(fullText, @"([A-Z]{2})\,\s([0-9]{1})", @"$1 $2");
                    fullText = fullText.Replace("(", "").Replace(")", "");
                    fullText = fullText.Replace("\n", " \n ");
                    fullText = fullText.Replace("  ", " ");
                    fullText = fullText.Replace("\n", " \n ");

                    List<string> emailsFound_TEMP = new List<string>();
                    // Emails are taken from the raw text rather than fullText, so the upper-casing
                    // and punctuation edits do not affect them. Matching is case-insensitive with
                    // a one-second timeout, and the collection is enumerated inside try because a
                    // timeout is raised during enumeration.
                    var brokerEmail_regex = @"[a-zA-Z0-9_\-\.\']{2,}@([a-zA-Z0-9_\-\.\']{2,})+\.[a-zA-Z\.]{2,}";
                    MatchCollection emailAddresses = Regex.Matches(rawData, brokerEmail_regex, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1));
                    try {
                        foreach (var email in emailAddresses) {
                            string _email = email.ToString().ToLower().TrimEnd('.');
                            if (!emailsFound_TEMP.Contains(_email)) {
                                emailsFound_TEMP.Add(_email);
                            }
                        }
                    } catch {
                    }
                    emailsFound = emailsFound_TEMP;

                    List<string> phonesFound_TEMP = new List<string>();
                    // Phones are matched on fullText, where parentheses are already gone. A match
                    // is kept only if its trimmed raw length is 10 to 13 characters and its
                    // formatted form is new, so 'Not Valid' can enter the list at most once.
                    string phoneRegex = @"\b[\(]?([0-9]{3})+[\.\-\s\)]?[\s]?([0-9]{3})+[\.\-\s]?([0-9]{4})+\b";
                    MatchCollection phones = Regex.Matches(fullText, phoneRegex);
                    foreach (var phone in phones) {
                        string _phone = phoneFormat(phone.ToString().ToLower().TrimEnd('.'));
                        if ((!phonesFound_TEMP.Contains(_phone)) && (phone.ToString().TrimEnd('.').Trim().Length > 9 && phone.ToString().TrimEnd('.').Trim().Length < 14)) {
                            phonesFound_TEMP.Add(_phone);
                        }
                    }

                    phonesFound = phonesFound_TEMP;
                    var brokerOCRs_data = new DataRow[] { };
                    // Looks up a broker template by the '@domain' part of each email, taking the
                    // first email that matches any tblBrokersOCR emailDomain.
                    foreach (string e in emailsFound_TEMP) {
                        var emailDomain = e.Substring(e.IndexOf('@'));
                        if (brokerOCRs.Select(@"emailDomain LIKE '%" + emailDomain + @"%'").Count() > 0) {
                            brokerOCRs_data = brokerOCRs.Select(@"emailDomain LIKE '%" + emailDomain + @"%'");
                            break;
                        }
                    }
                    // The phone lookup runs afterward and overwrites any email match, so a phone
                    // hit decides the template when both match.
                    foreach (string p in phonesFound_TEMP) {
                        if (brokerOCRs.Select(@"phoneDomain LIKE '%" + p + @"%'").Count() > 0) {
                            brokerOCRs_data = brokerOCRs.Select(@"phoneDomain LIKE '%" + p + @"%'");
                            break;
                        }
                    }
                    rc.EmailsWebsitesFound = string.Join("|", emailsFound_TEMP);
                    var websiteMatch = brokerOCRs.Select(@"NOT emailDomain LIKE '%@%'");

                    if (emailsFound_TEMP.Count < 1 && websiteMatch.Count() > 0) {
                        emailsFound_TEMP = websiteMatch.Where(drw => !string.IsNullOrWhiteSpace(drw["emailDomain"].ToString())).Select(drw => drw["emailDomain"].ToString()).ToList();
                    }

                    // Template path: runs only when an email or phone picked a tblBrokersOCR row.
                    // It uses that row's markers, ordering and limits together with the named
                    // regexes from tblRegEx.
                    if (brokerOCRs_data.Count() > 0) {
                        var brokerOCR_row = brokerOCRs_data[0];
                        formattedStops = new rateConData_Captured();
                        // Each named regex must exist in tblRegEx; a missing title makes [0] throw
                        // and ends the whole parse in the outer catch.
                        string loadamount_regex = regexs.Select("RegExTitle = 'LoadAmount'")[0]["RegExValue"].ToString();
                        string loadaddresses_regex = regexs.Select("RegExTitle = 'LoadAddress'")[0]["RegExValue"].ToString();
                        string loaddates_regex = regexs.Select("RegExTitle = 'LoadDate'")[0]["RegExValue"].ToString();
                        string loadtimes_regex = regexs.Select("RegExTitle = 'LoadTime'")[0]["RegExValue"].ToString();
                        string loadnumbers_regex = regexs.Select("RegExTitle = 'LoadNumber'")[0]["RegExValue"].ToString();
                        string tell_if_address_has_zip = "";
                        try {
                            // A blank StopHasZipCode counts as YES. Reading the column is guarded,
                            // so a table without it leaves the value empty, which also keeps the
                            // zip part required.
                            tell_if_address_has_zip = (string.IsNullOrWhiteSpace(brokerOCR_row["StopHasZipCode"].ToString().ToUpper()) ? "YES" : brokerOCR_row["StopHasZipCode"].ToString().ToUpper());
                        } catch {
                        }
                        // The literal two-letter state token in the stored address regex is
                        // replaced by an alternation of every US and Canadian abbreviation and
                        // full name.
                        loadaddresses_regex = loadaddresses_regex.Replace(@"\b[A-Z]{2}\b", @"\b(" + string.Join("|", _states_US_CA.Split('|').ToList()) + "|" + string.Join("|", _states_US_CA_Full.Split('|').ToList()) + @")+\b");
                        // For brokers whose stops have no zip, a trailing '+' is removed and '?'
                        // appended, making the regex's last element optional.
                        if (tell_if_address_has_zip == "NO") {
                            loadaddresses_regex = loadaddresses_regex.TrimEnd('+') + @"?";
                        }
                        string broker_name = brokerOCR_row["BrokerName"].ToString();
                        string stopsbetween_start = brokerOCR_row["StopsBetweenStart"].ToString().ToUpper();
                        string stopsbetween_end = brokerOCR_row["StopBetweenEnd"].ToString().ToUpper();
                        // Pipe-separated order in which address, date and time appear in this
                        // broker's stop blocks, for example address|date|time.
                        string addr_datetime_order = brokerOCR_row["addrDateTimeOrder"].ToString().ToLower();
                        // Load number and amount each come as a start|end marker pair. A pair
                        // without a pipe makes [1] throw inside the guarded calls below, which
                        // leaves that window empty.
                        string[] loadNumberBetween = brokerOCR_row["loadNumberBetween"].ToString().ToUpper().Split('|');
                        string[] loadAmountBetween = brokerOCR_row["loadAmountBetween"].ToString().ToUpper().Split('|');
                        // Minimum load-number length from the template. Values under 4 or over 25,
                        // including unparseable ones read as 0, fall back to 4. Example: a minimum
                        // of 7 turns a stored '{4,}\b' into '{7,}\b'.
                        string loadnumber_length_min = toDouble_string(brokerOCR_row["LoadNumberLengthMin"].ToString()) < 4 || toDouble_string(brokerOCR_row["LoadNumberLengthMin"].ToString()) > 25 ? "4" : brokerOCR_row["LoadNumberLengthMin"].ToString();
                        loadnumbers_regex = loadnumbers_regex.Replace(@"{4,}\b", "{" + loadnumber_length_min + @",}\b");
                        //Get between stops START
                        string between_stops = "";
                        string between_loadamounts = "";
                        string between_loadnumbers = "";

                        try {
                            // Stop search window between the template's start and end markers; see
                            // GetBetweenTwoWords for the result when a marker is missing.
                            between_stops = GetBetweenTwoWords(stopsbetween_start, stopsbetween_end, fullText);
                        } catch {
                        }
                        try {
                            between_loadamounts = GetBetweenTwoWords(loadAmountBetween[0].ToUpper(), loadAmountBetween[1].ToUpper(), fullText);
                        } catch {
                        }
                        try {
                            between_loadnumbers = GetBetweenTwoWords(loadNumberBetween[0].ToUpper(), loadNumberBetween[1].ToUpper(), fullText);
                        } catch {
                        }

                        // Matches are first tried inside the stop window, then with the '(^'
                        // anchor relaxed to '('. Failing that, the address regex alone runs over
                        // fullText, while dates and times stay limited to the window.
                        MatchCollection Addresses = Regex.Matches(between_stops, loadaddresses_regex);
                        MatchCollection Dates = Regex.Matches(between_stops, loaddates_regex);
                        MatchCollection Times = Regex.Matches(between_stops, loadtimes_regex);
                        if (Addresses.Count < 1) {
                            Addresses = Regex.Matches(between_stops, loadaddresses_regex.Replace(@"(^", "("));
                            Dates = Regex.Matches(between_stops, loaddates_regex);
                            Times = Regex.Matches(between_stops, loadtimes_regex);
                        }
                        if (Addresses.Count < 1) {
                            Addresses = Regex.Matches(fullText, loadaddresses_regex);
                            Dates = Regex.Matches(between_stops, loaddates_regex);
                            Times = Regex.Matches(between_stops, loadtimes_regex);
                        }

                        DataTable addresses_formatted = new DataTable();
                        addresses_formatted.Columns.Add("Stop", typeof(string));
                        addresses_formatted.Columns.Add("Stop_Address", typeof(string));
                        addresses_formatted.Columns.Add("Stop_Date", typeof(string));
                        addresses_formatted.Columns.Add("Stop_Time", typeof(string));
                        // Positions 0, 1 and 2 of this array line up with the address, date and
                        // time values in addrStops.
                        MatchCollection[] matchCollections = new MatchCollection[] { Addresses, Dates, Times };
                        Dictionary<string, int> addrStops = new Dictionary<string, int>();
                        addrStops.Add("address", 0);
                        addrStops.Add("date", 1);
                        addrStops.Add("time", 2);


                        // Each order name is mapped to its collection. An unknown name leaves 0,
                        // the addresses, and fewer than three names make addrOrder[2] throw into
                        // the outer catch.
                        List<string> addrOrder = addr_datetime_order.ToLower().Split('|').ToList();
                        int dateTimeOrder_a = 0, dateTimeOrder_d = 0, dateTimeOrder_t = 0;
                        addrStops.TryGetValue(addrOrder[0], out dateTimeOrder_a);
                        addrStops.TryGetValue(addrOrder[1], out dateTimeOrder_d);
                        addrStops.TryGetValue(addrOrder[2], out dateTimeOrder_t);

                        DataTable final_stops = new DataTable();
                        final_stops.Columns.Add("Index", typeof(int));
                        final_stops.Columns.Add("Category", typeof(string));
                        final_stops.Columns.Add("Value", typeof(string));

                        // All three collections go into one table with their text positions, so
                        // the view sorted by Index yields the matches in reading order.
                        foreach (Match m in matchCollections[dateTimeOrder_a]) {
                            final_stops.Rows.Add(m.Index, addrOrder[0], m.Value);
                        }
                        foreach (Match m in matchCollections[dateTimeOrder_d]) {
                            final_stops.Rows.Add(m.Index, addrOrder[1], m.Value);
                        }
                        foreach (Match m in matchCollections[dateTimeOrder_t]) {
                            final_stops.Rows.Add(m.Index, addrOrder[2], m.Value);
                        }
                        DataView dataView = new DataView(final_stops, "", "Index", DataViewRowState.CurrentRows);
                        // Candidate lists by shape: dates with or without slashes, and times
                        // either with colons or as plain values that sort below '2400' as text.
                        var valid_dates_slash = dataView.ToTable().Select("Category = 'date' AND Value LIKE '%/%'", "Index ASC");
                        var valid_dates = dataView.ToTable().Select("Category = 'date' AND NOT Value LIKE '%/%'", "Index ASC");
                        var valid_times_colon = dataView.ToTable().Select("Category = 'time' AND Value LIKE '%:%'", "Index ASC");
                        var valid_times = dataView.ToTable().Select("Category = 'time' AND Value < '2400' AND NOT Value LIKE '%:%'", "Index ASC");
                        int test_order = 1;
                        int test_index = 0;

                        List<string> usedCategory = new List<string>();
                        List<string> outputCategory = new List<string>();
                        string test_cat = addrOrder[0];


                        // Walks the matches in reading order and fills one stop at a time in
                        // addrOrder sequence. A row is used only when its category is the one
                        // expected next; other rows are skipped. Example with address|date|time:
                        // address@100, date@140 and time@150 form stop 1, and the next address
                        // starts stop 2.
                        foreach (DataRow dr in dataView.ToTable().Rows) {
                            var cat = dr["Category"].ToString();
                            string CategoryValue = "";

                            test_index = Convert.ToInt32(dr["Index"]);
                            // usedCategory keeps a stop from taking two values of the same
                            // category.
                            if ((cat == test_cat) && (!usedCategory.Contains(cat))) {
                                if (cat == "time") {
                                    // A time is the first colon time at or after the current row,
                                    // then the first plain time under 2400, and otherwise 00:00.
                                    foreach (DataRow i in valid_times_colon) {
                                        if (i["Value"].ToString().Contains(":") && (Convert.ToInt32(i["Index"]) >= Convert.ToInt32(dr["Index"]) && Convert.ToInt32(i["Index"]) >= test_index)) {
                                            test_index = Convert.ToInt32(i["Index"]);
                                            CategoryValue = i["Value"].ToString().Trim();
                                            break;
                                        }
                                    }
                                    if (CategoryValue == "") {
                                        foreach (DataRow i in valid_times) {
                                            // Convert.ToInt32 throws on a plain time that is not
                                            // an integer, which ends the whole parse in the outer
                                            // catch.
                                            if (Convert.ToInt32(i["Value"].ToString().Trim()) < 2400 && (Convert.ToInt32(i["Index"]) >= Convert.ToInt32(dr["Index"]) && Convert.ToInt32(i["Index"]) >= test_index)) {
                                                test_index = Convert.ToInt32(i["Index"]);
                                                CategoryValue = i["Value"].ToString().Trim();
                                                break;
                                            }
                                        }
                                    }
                                    CategoryValue = (CategoryValue == "" ? "00:00" : CategoryValue);
                                } else if (cat == "date") {
                                    // A date is the first slashed value at or after the current
                                    // row that parses, then the first unslashed value that parses,
                                    // and otherwise today's date. Values are trimmed of hyphens
                                    // and slashes before the parse test.
                                    foreach (DataRow i in valid_dates_slash) {
                                        if (dateFormat_to_display(i["Value"].ToString().Trim('-').Trim('/').Trim()) != "01/01/0001" && i["Value"].ToString().Contains("/") && (Convert.ToInt32(i["Index"]) >= Convert.ToInt32(dr["Index"]) && Convert.ToInt32(i["Index"]) >= test_index)) {
                                            test_index = Convert.ToInt32(i["Index"]);
                                            CategoryValue = dateFormat_to_display(i["Value"].ToString().Trim());
                                            break;
                                        }
                                    }
                                    if (CategoryValue == "" || CategoryValue == "01/01/0001") {
                                        foreach (DataRow i in valid_dates) {
                                            var _tempDate = dateFormat_to_display(i["Value"].ToString().Trim('-').Trim('/').Trim());
                                            if (_tempDate != "01/01/0001"
                                                && (Convert.ToInt32(i["Index"]) >= Convert.ToInt32(dr["Index"]) && Convert.ToInt32(i["Index"]) >= test_index)) {
                                                test_index = Convert.ToInt32(i["Index"]);
                                                CategoryValue = _tempDate;
                                                break;
                                            }
                                        }
                                    }
                                    CategoryValue = (CategoryValue == "" ? System.DateTime.Now.ToString("MM/dd/yyyy") : CategoryValue);
                                } else {
                                    // Addresses are taken as matched, with commas trimmed from
                                    // both ends.
                                    CategoryValue = dr["Value"].ToString().Trim(',').Trim();
                                }

                                usedCategory.Add(cat);
                                outputCategory.Add(cat + "|" + CategoryValue);


                                // After the third category, the stop row is built from the first
                                // collected value of each category and numbered by the row count.
                                // The expected category then restarts at addrOrder[0].
                                if (test_order % 3 == 0) {
                                    DataRow addressRow = addresses_formatted.NewRow();
                                    addressRow["Stop"] = addresses_formatted.Rows.Count + 1;
                                    addressRow["Stop_Address"] = outputCategory.Select(str => new LineAndCategory<string, string>(str, str.Split('|')[0])).Where(a => a._row == "address").Select(a => a.str.Split('|')[1]).ToList()[0];
                                    addressRow["Stop_Date"] = outputCategory.Select(str => new LineAndCategory<string, string>(str, str.Split('|')[0])).Where(a => a._row == "date").Select(a => a.str.Split('|')[1]).ToList()[0];
                                    addressRow["Stop_Time"] = outputCategory.Select(str => new LineAndCategory<string, string>(str, str.Split('|')[0])).Where(a => a._row == "time").Select(a => a.str.Split('|')[1]).ToList()[0];
                                    addresses_formatted.Rows.Add(addressRow);
                                    usedCategory = new List<string>();
                                    outputCategory = new List<string>();
                                    test_order = 1;
                                    test_cat = addrOrder[test_order - 1];
                                } else {
                                    test_order = test_order + 1;
                                    test_cat = addrOrder[test_order - 1];
                                }
                            }
                        }
                        // Looks up the template broker name in tblBrokers for a load-number
                        // format. A value containing '[' is used as a regex; anything else, such
                        // as 'AB-1234', is treated as a sample for Regex_Builder_Formatted. With
                        // no row, the LoadNumber regex from tblRegEx stays in force.
                        var brokerOCR_rows = brokerRegExs.Select("BrName = '" + broker_name + "'");
                        if (brokerOCR_rows.Count() > 0) {
                            var regX_number = brokerOCR_rows[0]["BrLoadNumberRegexFormat"].ToString();
                            loadnumbers_regex = regX_number;
                            if (!regX_number.Contains("[")) {
                                loadnumbers_regex = Regex_Builder_Formatted(regX_number);
                            }
                        }
                        // Searched first in the load-number window, and in the whole text when
                        // that finds nothing.
                        loadNumber = Regex.Match(between_loadnumbers, loadnumbers_regex).Value;
                        if(string.IsNullOrWhiteSpace(loadNumber))
                            loadNumber = Regex.Match(fullText, loadnumbers_regex).Value;
                        string minAmt = "";
                        MatchCollection LoadAmounts = Regex.Matches(between_loadamounts, loadamount_regex);

                        // Amount candidates in the amount window are kept only if they show digits
                        // with two decimals, then sorted largest first, so minAmt ends up holding
                        // the largest. With no such match, the first raw match is used; with none
                        // at all, the amount shows '$ 0.00'.
                        var LoadAmounts_List_Needed = LoadAmounts.Cast<Match>().Select(st => new { st, amt = toDouble_string(st.Value) }).Where(a => Regex.IsMatch(a.st.Value, @"[0-9]{1,}\.[0-9]{2}")).OrderByDescending(a => a.amt).Select(a => a.st.Value).ToList();
                        if (LoadAmounts_List_Needed.Count < 1 && LoadAmounts.Count > 0) {
                            LoadAmounts_List_Needed.Add(LoadAmounts[0].Value);
                        }
                        try {
                            minAmt = LoadAmounts_List_Needed[0];
                        } catch {
                        }

                        try {
                            loadAmount = moneyFormat_to_display(minAmt);
                        } catch {
                        }
                        formattedStops.loadNumber = loadNumber;
                        formattedStops.loadBroker = broker_name;
                        formattedStops.loadAmount = loadAmount;
                        formattedStops.loadStops = addresses_formatted;

                        // Stops are renumbered from 1 in the order they were built.
                        var loadStops = new List<stopData_RateCon>();
                        this_RateCon.load_amount = loadAmount;
                        this_RateCon.load_number = loadNumber;
                        this_RateCon.load_broker = broker_name;

                        int loadStops_count = 1;
                        foreach (DataRow dr in addresses_formatted.Rows) {
                            stopData_RateCon sdc = new stopData_RateCon();
                            sdc.stop_number = loadStops_count;
                            sdc.stop_address = dr["Stop_Address"].ToString();
                            sdc.stop_date = dr["Stop_Date"].ToString();
                            sdc.stop_time = dr["Stop_Time"].ToString();
                            loadStops.Add(sdc);
                            loadStops_count = loadStops_count + 1;
                        }
                        this_RateCon.load_stops = loadStops;


                        // Marks success so the second path below is skipped.
                        foundResult = "Yes";
                    }
                    /*SECOND CLUE */
                    if (foundResult.ToLower() != "yes") {
                        loadData_RateCon loadData_rate = new loadData_RateCon();
                        stopData_RateCon loadStop_rate = new stopData_RateCon();
                        List<stopData_RateCon> loadStops_rates = new List<stopData_RateCon>();


                        string testString_query = "SELECT * FROM tblRegEx";

                        string testString = rawData;
                        var _tempdt = get_dt(testString_query);
                        string dateRegex = _tempdt.Select("RegExTitle = 'LoadDate'")[0]["RegExValue"].ToString();
                        string timeRegex = _tempdt.Select("RegExTitle = 'LoadTime'")[0]["RegExValue"].ToString();
                        // Here the address regex loses every '^' and its trailing '+' becomes '?',
                        // so it matches anywhere with its last element optional. The same state
                        // substitution follows.
                        string addressRegex = _tempdt.Select("RegExTitle = 'LoadAddress'")[0]["RegExValue"].ToString().Replace("^", "").TrimEnd('+') + @"?";
                        addressRegex = addressRegex.Replace(@"\b[A-Z]{2}\b", @"\b(" + string.Join("|", _states_US_CA.Split('|').ToList()) + "|" + string.Join("|", _states_US_CA_Full.Split('|').ToList()) + @")+\b");
                        string rgx = "";
                        string amountRegex = _tempdt.Select("RegExTitle = 'LoadAmount'")[0]["RegExValue"].ToString();

                        // Normalization restarts from the raw text and goes further than the first
                        // path: ' TX 75201' becomes ', TX 75201', '$1' becomes '$ 1', '#5' becomes
                        // '# 5' and ',,' becomes ','.
                        fullText = System.Text.RegularExpressions.Regex.Replace(testString.ToUpper(), @",([A-Z]{1})", @", $1");
                        fullText = Regex.Replace(fullText, @"([A-Z]{1})\s\-\s([0-9]{1})", @"$1 $2");
                        fullText = Regex.Replace(fullText, @"([A-Z]{2})\,\s([0-9]{1})", @"$1 $2");
                        fullText = Regex.Replace(fullText, @"\s([A-Z]{2})\s([0-9]{5})", @", $1 $2");
                        fullText = Regex.Replace(fullText, @"([\$]{1})([0-9]{1})", @"$1 $2");
                        fullText = fullText.Replace(",,", ",");
                        fullText = fullText.Replace("(", "").Replace(")", "");
                        fullText = Regex.Replace(fullText, @"([\#]{1})([0-9]{1})", @"$1 $2");
                        fullText = fullText.Replace("  ", " ");
                        fullText = fullText.Replace("\n", " \n ");
                        fullText = fullText.Replace("  ", " ");
                        MatchCollection dates = Regex.Matches(fullText, dateRegex);
                        MatchCollection times = Regex.Matches(fullText, timeRegex);
                        MatchCollection Addresses = Regex.Matches(fullText, addressRegex);

                        string pick_shipper_stop_consign_origin_ship = @"(PICK|SHIPPER|STOP|CONSIGN|ORIGIN|SHIP|PU)";
                        // Position of the first section keyword; with no keyword, Match returns
                        // Index 0. A keyword after the first date is replaced by 200. With no
                        // dates at all, dates[0] throws and the parse ends in the outer catch.
                        int pick_index = Regex.Match(fullText, pick_shipper_stop_consign_origin_ship).Index;
                        if (pick_index > dates[0].Index) {
                            pick_index = 200; //Ignore PICK, SHIPPER, STOP, CONSIGN, ORIGIN, SHIP, PU  
                        }

                        DataTable final_stops = new DataTable();
                        final_stops.Columns.Add("Category", typeof(string));
                        final_stops.Columns.Add("Indexer", typeof(int));
                        final_stops.Columns.Add("Value", typeof(string));

                        // Each match is stored with its category, chosen by its collection's
                        // position in temp, and with its text position.
                        List<MatchCollection> temp = new List<MatchCollection>() { dates, times, Addresses };
                        List<string> temp_cat = new List<string>() { "date", "time", "address" };
                        foreach (MatchCollection mc in temp) {
                            foreach (Match m in mc) {
                                final_stops.Rows.Add(temp_cat[temp.IndexOf(mc)], m.Index, m.Value.Trim());
                            }
                        }
                        var address_with_commas = final_stops.Select("Category = 'address' AND Value LIKE '%,%'", "Indexer");
                        var address_without_commas = final_stops.Select("Category = 'address' AND NOT Value LIKE '%,%'", "Indexer");
                        var date_with_slashs = final_stops.Select("Category = 'date' AND Value LIKE '%/%'", "Indexer ASC");
                        var date_without_slashs = final_stops.Select("Category = 'date' AND NOT Value LIKE '%/%'", "Indexer ASC");
                        var time_with_colons = final_stops.Select("Category = 'time' AND Value LIKE '%:%'", "Indexer ASC");
                        var time_without_colons = final_stops.Select("Category = 'time' AND Value < '2400' AND NOT Value LIKE '%:%'", "Indexer ASC");

                        // Preferred shapes are addresses with commas, dates with slashes, and
                        // colon times only when there are at least two; otherwise plain times
                        // sorting below '2400' as text are used. An empty preferred set falls back
                        // to the other shape, and both empty give an empty table.
                        var stops_addresses = address_with_commas.Count() > 0 ? address_with_commas.CopyToDataTable() : (address_without_commas.Count() > 0 ? address_without_commas.CopyToDataTable() : final_stops.Clone());
                        var stops_dates = date_with_slashs.Count() > 0 ? date_with_slashs.CopyToDataTable() : (date_without_slashs.Count() > 0 ? date_without_slashs.CopyToDataTable() : final_stops.Clone());
                        var stops_times = time_with_colons.Count() > 1 ? time_with_colons.CopyToDataTable() : (time_without_colons.Count() > 0 ? time_without_colons.CopyToDataTable() : final_stops.Clone());
                        foreach (DataRow timeToUpdate in stops_times.AsEnumerable()) {
                            string timeValue = timeToUpdate["Value"].ToString();
                            // Four-digit times become hh:mm through the '0#:00' format; for
                            // example, '1430' gives '14:30' and '0930' gives '09:30'.
                            if (Regex.IsMatch(timeValue, @"\d{4}")) {
                                timeToUpdate["Value"] = double.Parse(timeValue).ToString("0#:00");
                            }
                        }

                        // Works on a copy of the addresses so that four extra columns can hold the
                        // dates and times found before and after each one.
                        DataTable tstStop = stops_addresses.Clone();
                        foreach (DataRow row in stops_addresses.Rows) {
                            var nrow = tstStop.NewRow();
                            nrow["Indexer"] = Convert.ToInt16(row["Indexer"]);
                            nrow["Category"] = row["Category"];
                            nrow["Value"] = row["Value"];
                            tstStop.Rows.Add(nrow);
                        }
                        tstStop.Columns.Add("DateBeforeAddress", typeof(string));
                        tstStop.Columns.Add("TimeBeforeAddress", typeof(string));
                        tstStop.Columns.Add("DateAfterAddress", typeof(string));
                        tstStop.Columns.Add("TimeAfterAddress", typeof(string));

                        List<string> indexes_used_before = new List<string>();
                        List<string> indexes_used_after = new List<string>();

                        // Each address gets the closest earlier date and time past pick_index, if
                        // the date lies within 500 characters before it and no earlier address
                        // already took that index. The time is added under that same date-distance
                        // test. With no earlier date, date_val[0] throws and both fields stay
                        // null.
                        foreach (DataRow row in tstStop.Rows) {
                            row["DateBeforeAddress"] = null;
                            row["TimeBeforeAddress"] = null;
                            try {

                                var date_val = stops_dates.Select(string.Format("Indexer < {0} AND Indexer > {1}", row["Indexer"].ToString(), pick_index), "Indexer DESC");
                                var time_val = stops_times.Select(string.Format("Indexer < {0} AND Indexer > {1}", row["Indexer"].ToString(), pick_index), "Indexer DESC");
                                if (!indexes_used_before.Contains((date_val)[0]["Indexer"].ToString()) && Convert.ToInt16(date_val[0]["Indexer"]) > Convert.ToInt16(row["Indexer"]) - 500) {
                                    try {
                                        row["DateBeforeAddress"] = (date_val)[0]["Value"].ToString();
                                    } catch {
                                    }
                                    indexes_used_before.Add((date_val)[0]["Indexer"].ToString());
                                }
                                if (!indexes_used_before.Contains((time_val)[0]["Indexer"].ToString()) && Convert.ToInt16(date_val[0]["Indexer"]) > Convert.ToInt16(row["Indexer"]) - 500) {
                                    try {
                                        row["TimeBeforeAddress"] = (time_val)[0]["Value"].ToString();
                                    } catch {
                                    }
                                    indexes_used_before.Add((time_val)[0]["Indexer"].ToString());
                                }

                            } catch {

                            }

                            row["DateAfterAddress"] = null;
                            row["TimeAfterAddress"] = null;
                            // The same search looks forward: the closest later date and time, with
                            // the date within 500 characters after the address. Each index is used
                            // once across all addresses.
                            try {
                                var date_val = stops_dates.Select(string.Format("Indexer > {0} AND Indexer > {1}", row["Indexer"].ToString(), pick_index), "Indexer ASC");
                                var time_val = stops_times.Select(string.Format("Indexer > {0} AND Indexer > {1}", row["Indexer"].ToString(), pick_index), "Indexer ASC");
                                if (!indexes_used_after.Contains((date_val)[0]["Indexer"].ToString()) && Convert.ToInt16(date_val[0]["Indexer"]) < Convert.ToInt16(row["Indexer"]) + 500) {
                                    try {
                                        row["DateAfterAddress"] = (date_val)[0]["Value"].ToString();
                                    } catch {
                                    }
                                    indexes_used_after.Add((date_val)[0]["Indexer"].ToString());
                                }
                                if (!indexes_used_after.Contains((time_val)[0]["Indexer"].ToString()) && Convert.ToInt16(date_val[0]["Indexer"]) < Convert.ToInt16(row["Indexer"]) + 500) {
                                    try {
                                        row["TimeAfterAddress"] = (time_val)[0]["Value"].ToString();
                                    } catch {
                                    }
                                    indexes_used_after.Add((time_val)[0]["Indexer"].ToString());
                                }
                            } catch (Exception) {
                            }
                        }
                        string minAmt = "";
                        string amount_display = "";
                        MatchCollection LoadAmounts = Regex.Matches(fullText, amountRegex);
                        // Amounts are normalized with moneyFormat_to_db and kept only if they show
                        // two or more digits before two decimals and lie strictly between 99 and
                        // 15000; the largest comes first. Example: '$ 1,850.00' and '$ 75.00' keep
                        // only 1850. With no qualifying match, the first raw match is used.
                        var LoadAmounts_List_Needed = LoadAmounts.Cast<Match>().Select(st => new { st, amt = toDouble_string(moneyFormat_to_db(st.Value)) }).Where(a => Regex.IsMatch(a.st.Value, @"[0-9]{2,}\.[0-9]{2}") && a.amt < 15000 && a.amt > 99.00).OrderByDescending(a => a.amt).Select(a => moneyFormat_to_db(a.st.Value)).ToList();
                        if (LoadAmounts_List_Needed.Count < 1 && LoadAmounts.Count > 0) {
                            LoadAmounts_List_Needed.Add(LoadAmounts[0].Value);
                        }
                        try {
                            minAmt = LoadAmounts_List_Needed[0];
                        } catch {
                        }

                        try {
                            amount_display = moneyFormat_to_display(minAmt);
                        } catch {
                        }
                        string selected_broker = "";
                        try {
                            // Broker search: the text is stripped of commas, dots, newlines,
                            // backslashes, spaces and the word CONFIRMATION, then reduced to
                            // letters, digits and hyphens. Each BrNameAlphaNumeric is then looked
                            // for in it. A name only counts from position 1 on, and the
                            // longest-first table order makes broker[0] the longest hit.
                            var allBrokers = brokerRegExs.AsEnumerable().Select(a => a["BrNameAlphaNumeric"].ToString()).ToList();
                            var brokerFinder = fullText.ToUpper().Replace(",", "").Replace(".", "").Replace("\n", "").Replace(@"\", "").Replace(" ", "").Replace("CONFIRMATION", "");
                            brokerFinder = Identifier_Number_Formatted(brokerFinder);
                            var broker = allBrokers.Where(brokerName => brokerFinder.IndexOf(brokerName) > 0).ToList();
                            // With no hit, broker[0] throws, so selected_broker and rgx stay
                            // empty. The empty pattern below then matches an empty string, so the
                            // load number comes out empty.
                            selected_broker = broker[0];
                            var brokerData = brokerRegExs.Select("BrNameAlphaNumeric = '" + broker[0] + "'");
                            if (brokerData.Count() > 0) {
                                var brokerData_single_record = brokerData[0];
                                selected_broker = brokerData_single_record["BrName"].ToString();
                                var brokerNumber_regex_format = brokerData_single_record["BrLoadNumberRegexFormat"].ToString();
                                rgx = brokerNumber_regex_format;
                                if (!brokerNumber_regex_format.Contains("[")) {
                                    rgx = Regex_Builder_Formatted(brokerNumber_regex_format);
                                }
                            }
                        } catch {

                        }

                        loadData_rate.load_broker = selected_broker;
                        loadData_rate.load_number = Regex.Match(fullText, rgx).Value;
                        loadData_rate.load_amount = amount_display;
                        // Picks whichever direction attached a date to more addresses; a tie goes
                        // to dates before the address.
                        var with_1st_address = tstStop.Select("DateBeforeAddress IS NOT NULL");
                        var with_2nd_address = tstStop.Select("DateAfterAddress IS NOT NULL");
                        int option_to_use = 1;
                        if (with_1st_address.Count() >= with_2nd_address.Count())
                            option_to_use = 0;

                        int stop_count = 1;
                        foreach (DataRow dr in (option_to_use == 0 ? with_1st_address : with_2nd_address)) {
                            loadStop_rate = new stopData_RateCon();
                            loadStop_rate.stop_number = stop_count;
                            loadStop_rate.stop_address = dr["Value"].ToString();
                            // A missing time is null in the table, reads as empty text, and so
                            // displays as 12:00 AM.
                            loadStop_rate.stop_date = dateFormat_to_display(dr["Date" + (option_to_use == 0 ? "Before" : "After") + "Address"].ToString());
                            loadStop_rate.stop_time = timeFormat_to_display(dr["Time" + (option_to_use == 0 ? "Before" : "After") + "Address"].ToString());
                            loadStops_rates.Add(loadStop_rate);
                            stop_count = stop_count + 1;
                        }
                        loadData_rate.load_stops = loadStops_rates;
                        this_RateCon = loadData_rate;
                    }
                } catch {
                }

                rc.RawData = rawData;
                rc.FormattedData = fullText;
                List<string> formattedPhoneNumbers = new List<string>();
                // Post-processing runs even when a path above failed. Each found phone is reduced
                // to digits and kept only if it has exactly ten, so 'Not Valid' entries drop out.
                foreach (string phNumber in phonesFound) {
                    if (!string.IsNullOrWhiteSpace(phNumber)) {
                        var phoneNumber_ToChar = phNumber.ToCharArray();
                        string phoneNumberFormatted = "";
                        foreach (char chr in phoneNumber_ToChar) {
                            if (char.IsDigit(chr)) {
                                var convert = chr.ToString();
                                phoneNumberFormatted = phoneNumberFormatted + convert;
                            }
                        }
                        if (phoneNumberFormatted.Length == 10)
                            formattedPhoneNumbers.Add(phoneFormat(phoneNumberFormatted));
                    }
                }
                // Assigned to whichever load object this_RateCon now refers to, including the one
                // built by the second path.
                this_RateCon.phoneNumbers = formattedPhoneNumbers;
                // Invoice candidates are emails whose lower-cased part up to and including '@'
                // contains any of these words and does not contain 'quick'. An email is added once
                // per word it contains; for example, billing@ matches both bill and billing and is
                // added twice.
                List<string> emails_Invoice = new List<string> { "account", "bill", "billing", "invoice", "pay", "ap", "payable", "load", "doc" };
                List<string> formattedEmailsInvoice = new List<string>();
                foreach (var email in emailsFound) {
                    try {
                        var emailDomain = email.Substring(0, (email.IndexOf("@") + 1)).ToLower();
                        foreach (var eachEmail in emails_Invoice) {
                            if ((emailDomain.Replace(eachEmail, "").Length != emailDomain.Length) && (!emailDomain.Contains("quick")))
                                formattedEmailsInvoice.Add(email);
                        }
                    } catch {

                    }
                }
                this_RateCon.emails = emailsFound;
                this_RateCon.emailsInvoice = formattedEmailsInvoice;
            } catch {
            } finally {
                // Clears the processing counter's text whatever the outcome.
                ELNEBEX.UI.frmProcessCounter.processingStatement = "";
            }
        }
        /// <summary>
        /// Pipe-separated US state and Canadian province codes, spliced into the address regexes in
        /// place of the two-letter state token.
        /// </summary>
        public static string _states_US_CA = @"AB|AL|AR|AZ|BC|CA|CO|CT|DE|FL|GA|IA|ID|IL|IN|KS|KY|LA|MA|MB|MD|ME|MI|MN|MO|MS|MT|NB|NC|ND|NE|NH|NJ|NL|NM|NS|NV|NY|OH|OK|ON|OR|PA|PE|QC|RI|SC|SD|SK|TN|TX|UT|VA|VT|WA|WI|WV|WY";
        /// <summary>
        /// Full names in the same pipe form. The Washington DC variants come before plain
        /// WASHINGTON so the alternation tries the longer forms first.
        /// </summary>
        public static string _states_US_CA_Full = @"ALABAMA|ALASKA|ARIZONA|ARKANSAS|CALIFORNIA|COLORADO|CONNECTICUT|DELAWARE|DISTRICT OF COLUMBIA|FLORIDA|GEORGIA|HAWAII|IDAHO|ILLINOIS|INDIANA|IOWA|KANSAS|KENTUCKY|LOUISIANA|MAINE|MARYLAND|MASSACHUSETTS|MICHIGAN|MINNESOTA|MISSISSIPPI|MISSOURI|MONTANA|NEBRASKA|NEVADA|NEW HAMPSHIRE|NEW JERSEY|NEW MEXICO|NEW YORK|NORTH CAROLINA|NORTH DAKOTA|OHIO|OKLAHOMA|OREGON|PENNSYLVANIA|RHODE ISLAND|SOUTH CAROLINA|SOUTH DAKOTA|TENNESSEE|TEXAS|UTAH|VERMONT|VIRGINIA|WASHINGTON DC|WASHINGTON D.C.|WASHINGTON D.C|WASHINGTON|WEST VIRGINIA|WISCONSIN|WYOMING";
        /// <summary>
        /// One stop on a load; its time zone and coordinates are looked up on demand from the
        /// address.
        /// </summary>
        public class stopData_RateCon {
            public int stop_number { get; set; }
            public string stop_address { get; set; }
            public string stop_date { get; set; }
            public string stop_time { get; set; }

            public double distanceToIt { get; set; }

            /// <summary>
            /// Each read calls addressValidater.ALK_AddressFinder, so latLong and timeZone each
            /// trigger their own lookup. The text has the form 'zone|lon,lat', longitude first. A
            /// blank address, a null result or any reported error gives the default '|,'.
            /// </summary>
            string timeZoneAndLatLon {
                get {
                    string zoneAndCoords = @"|,";
                    if (!string.IsNullOrWhiteSpace(stop_address)) {
                        addressValidater.ALK_Addr found = addressValidater.ALK_AddressFinder(stop_address);
                        if (found != null && (found.Errors.Count() < 1)) {
                            zoneAndCoords = found.TimeZone + @"|" + found.Coords.Lon + @"," + found.Coords.Lat;
                        }
                    }
                    return zoneAndCoords;
                }
            }
            /// <summary>
            /// Second part of the lookup text; the default value gives ',' rather than an empty
            /// string.
            /// </summary>
            public string latLong {
                get {
                    var parts = timeZoneAndLatLon.Split('|');
                    string latLon = "";
                    if (parts.Count() > 1) {
                        latLon = parts[1].Trim();
                    }
                    return latLon;
                }
            }

            /// <summary>
            /// First part of the lookup text; it is empty when the lookup fails.
            /// </summary>
            public string timeZone {
                get {
                    var parts = timeZoneAndLatLon.Split('|');
                    string zone = "";
                    if (parts.Count() > 1) {
                        zone = parts[0].Trim();
                    }
                    return zone;
                }
            }
        }

        /// <summary>
        /// Parse result exposed through This_RateCon; nothing in this class sets load_truck or
        /// rateConPath_Signed.
        /// </summary>
        public class loadData_RateCon {
            public string load_number { get; set; }
            public string load_amount { get; set; }
            public string load_broker { get; set; }
            public string load_truck { get; set; }
            /// <summary>
            /// Stops in the order the parser built them; the fallback paths number them from 1.
            /// </summary>
            public List<stopData_RateCon> load_stops { get; set; }

            public List<string> phoneNumbers { get; set; }
            public List<string> emails { get; set; }
            public List<string> emailsInvoice { get; set; }
            public string rateConPath { get; set; }
            public string rateConPath_Signed { get; set; }
        }
        /// <summary>
        /// A date or time match's text paired with its position.
        /// </summary>
        public class stop_dateTime {
            public string Value { get; set; }
            public int Index { get; set; }
        }
        /// <summary>
        /// Capture record; the constructor fills RawData, FormattedData and EmailsWebsitesFound.
        /// </summary>
        public class rateConDataCaptured {
            public string LoadNumber { get; set; }
            public string LoadBroker { get; set; }
            public string LoadMC { get; set; }

            public string RawData { get; set; }

            public string FormattedData { get; set; }

            public string EmailsWebsitesFound { get; set; }

            public string dateTimeSubmitted { get; set; }

            public string submittedByUser { get; set; }

            public string submittedByIP { get; set; }

        }
        /// <summary>
        /// Address text with its position and length in the source text.
        /// </summary>
        public class addressFinder {
            public string _address { get; set; }
            public int _index { get; set; }
            public int _length { get; set; }
        }

        /// <summary>
        /// Template-path snapshot whose stops are a table with Stop, Stop_Address, Stop_Date and
        /// Stop_Time columns.
        /// </summary>
        public class rateConData_Captured {
            public string loadNumber { get; set; }
            public string loadBroker { get; set; }
            public string loadAmount { get; set; }
            public DataTable loadStops { get; set; }
        }
    }
}
