/*
 * Turns rate confirmation text, usually pulled from a PDF by ExtractPdfText, into a rate_con_read
 * by running the newRateCon parsers for load fields, formatted text and stops, then refining the
 * result. A BatchContext, built once per batch, carries past loads' broker emails. With it, the
 * broker is replaced by the one most often seen for the same email domains; without it, that step
 * is skipped. Text quality is scored before parsing and the parsed fields after it, and both only
 * log warnings, never stopping the parse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using ELNEBEX.BusinessLogic.Diagnostics;
using ELNEBEX.DataAccess;

namespace ELNEBEX.BusinessLogic.read_documents
{
    /// <summary>
    /// Stateless rate confirmation parsing. Pass a BatchContext when parsing many files
    /// to avoid repeat DB calls; omit it for a single import.
    /// </summary>
    public static class RateConParsingService
    {
        /// <summary>
        /// Lookup data shared across many parses; building it runs the broker email query once so
        /// each ParseRateConText call can reuse the result.
        /// </summary>
        public sealed class BatchContext
        {
            public DataTable AllLoads { get; private set; }
            public DataTable BrokerEmailLoads { get; private set; }

            public BatchContext(DataTable allLoads = null)
            {
                AllLoads = allLoads ?? Helper.master_Loads;
                BrokerEmailLoads = LoadBrokerEmailLoads();
            }

            private static DataTable LoadBrokerEmailLoads()
            {
                try
                {
                    // Emails are lowercased in the query so the lowercase domains built in
                    // ApplyBrokerFromEmailHistory match with a plain Contains.
                    return getData.get_dt(
                        "SELECT LoadBroker,LOWER(broker_emails_phones_from_rate_con) AS EmailsETC " +
                        "FROM tblLoads1 WHERE broker_emails_phones_from_rate_con IS NOT NULL");
                }
                catch (Exception ex)
                {
                    // A failed query is logged and yields an empty table, which makes
                    // ApplyBrokerFromEmailHistory return without changes instead of failing the
                    // batch.
                    PipelineDiagnostics.Error("RateCon.LoadBrokerEmailLoads", ex, null);
                    return new DataTable();
                }
            }
        }

        private sealed class ParseQuality
        {
            public int Score { get; set; }
            /// <summary>
            /// Five checks in ScoreExtractedText each add one point, so a score of 0 to 2 counts as
            /// low.
            /// </summary>
            public bool IsLowQuality { get { return Score < 3; } }
            public string Detail { get; set; }
        }

        public static BatchContext CreateBatchContext(DataTable allLoads = null)
        {
            return new BatchContext(allLoads);
        }

        public static rate_con_read ParseRateConText(string extractedText, string rateConPath)
        {
            return ParseRateConText(extractedText, rateConPath, null);
        }

        public static rate_con_read ParseRateConText(string extractedText, string rateConPath, BatchContext context)
        {
            rate_con_read rc = new rate_con_read();
            string text = extractedText ?? string.Empty;
            ParseQuality quality = ScoreExtractedText(text);
            if (quality.IsLowQuality)
            {
                PipelineDiagnostics.Warning("RateCon.LowTextQuality", Path.GetFileName(rateConPath) + ";" + quality.Detail);
            }

            // The raw text goes to load_Just_Read and getStopData; the formatted text is only
            // stored on the result.
            newRateCon.load_just_read load = newRateCon.load_Just_Read(text);
            string formattedText = newRateCon.format_text_read_for_load_number(text);
            List<stop_address_date_time.date_based_time_address> info_found;
            List<newRateCon.load_stop> stops = newRateCon.getStopData(text, out info_found);

            rc.source_data_read = text;
            rc.source_data_formatted = formattedText;
            rc.rate_con_path = rateConPath;
            rc.load = load;
            rc.stops = stops;
            rc.info_found = info_found;

            // Runs after load is set because it reads load_emails and may overwrite load_broker;
            // it runs before the confidence check, so a broker found here counts toward that
            // score.
            ApplyBrokerFromEmailHistory(rc, context);

            // The first load email containing any of these words, in any case, becomes the invoice
            // email, e.g. an address starting 'ap@' matches. With no match or no email list it
            // stays null.
            List<string> invoiceWords = new List<string> { "bill", "invoice", "doc", "carrier", "paperwork", "ap@", "pay" };
            rc.broker_invoice_email = rc?.load?.load_emails?
                .Where(email => invoiceWords.Any(word => email.ToLower().Contains(word)))
                .FirstOrDefault();

            WarnIfLowParseConfidence(rc);
            return rc;
        }

        /// <summary>Single-file parse without a batch context.</summary>
        public static rate_con_read ParseRateConFile(string filePath)
        {
            // No BatchContext is passed, so the broker-from-history step does nothing here. A
            // missing file gives empty text, which can score at most 1 and so is logged as low
            // quality.
            string text = ExtractPdfText(filePath);
            return ParseRateConText(text, filePath);
        }

        private static ParseQuality ScoreExtractedText(string text)
        {
            string value = text ?? string.Empty;
            int score = 0;
            // Example: 400 characters holding a date that matches date_regex and '$1500', but no
            // email or state-and-ZIP, score 3, which is not low.
            if (value.Trim().Length > 250) { score++; }
            if (Regex.IsMatch(value, newRateCon.date_regex, RegexOptions.IgnoreCase)) { score++; }
            if (Regex.IsMatch(value, @"[\$]\s?[0-9]{2,}", RegexOptions.IgnoreCase)) { score++; }
            if (Regex.IsMatch(value, @"[a-zA-Z0-9_\-\.\']{2,}@([a-zA-Z0-9_\-\.\']{2,})+\.[a-zA-Z\.]{2,}")) { score++; }
            string upper = value.ToUpper();
            // Runs on uppercased text: any full_States entry as a whole word, then whitespace and
            // five digits.
            if (Regex.IsMatch(upper, @"\b(" + string.Join("|", newRateCon.full_States) + @")\b\s+?[0-9]{5}")) { score++; }
            return new ParseQuality { Score = score, Detail = string.Format("score={0};length={1}", score, value.Length) };
        }

        private static void WarnIfLowParseConfidence(rate_con_read rc)
        {
            // Four checks; fewer than three passing logs a warning. Example: load number and
            // broker found but no amount and one stop gives 2.
            int score = 0;
            if (!string.IsNullOrWhiteSpace(rc?.load?.load_number)) { score++; }
            if (!string.IsNullOrWhiteSpace(rc?.load?.load_broker)) { score++; }
            if ((rc?.load?.load_amount ?? 0) > 0) { score++; }
            if ((rc?.stops?.Count ?? 0) >= 2) { score++; }
            if (score < 3)
            {
                string file = Path.GetFileName(rc?.rate_con_path ?? "");
                PipelineDiagnostics.Warning("RateCon.LowParseConfidence", string.Format("{0};score={1}", file, score));
            }
        }

        private static void ApplyBrokerFromEmailHistory(rate_con_read rc, BatchContext context)
        {
            if (rc?.load?.load_emails == null || rc.load.load_emails.Count < 1)
            {
                return;
            }

            DataTable emailLoads = context?.BrokerEmailLoads;
            if (emailLoads == null || emailLoads.Rows.Count < 1)
            {
                return;
            }

            List<string> domains = rc.load.load_emails
                .Where(email => !string.IsNullOrWhiteSpace(email) && email.Contains("@"))
                .Select(email => "@" + email.ToLower().Split('@').LastOrDefault())
                .Where(domain => !string.IsNullOrWhiteSpace(domain.Replace("@", "")) && domain != "@gmail.com")
                .Distinct()
                .ToList();

            if (domains.Count < 1)
            {
                return;
            }

            // Counts past loads per broker whose stored email text contains any of the domains;
            // the broker with the most loads wins. GroupBy keeps first-seen order and
            // OrderByDescending is stable, so on a tie the broker from the earliest matching row
            // wins.
            var grouped = emailLoads.AsEnumerable()
                .Where(row => domains.Any(domain => row["EmailsETC"].ToString().Contains(domain)))
                .Select(row => row["LoadBroker"].ToString())
                .Where(broker => !string.IsNullOrWhiteSpace(broker))
                .GroupBy(broker => broker)
                .OrderByDescending(group => group.Count())
                .FirstOrDefault();

            if (grouped != null)
            {
                // Overwrites any broker parsed from the text.
                rc.load.load_broker = grouped.Key;
            }
        }

        public static string ExtractPdfText(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return string.Empty;
            }

            try
            {
                using (PipelineDiagnostics.Measure("RateCon.ExtractPdfText", Path.GetFileName(filePath)))
                using (PdfReader reader = new PdfReader(filePath))
                {
                    StringBuilder text = new StringBuilder();
                    // iTextSharp numbers pages from 1; a new LocationTextExtractionStrategy per
                    // page keeps one page's text out of the next and orders each page's text by
                    // position. Pages are joined with no separator.
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                        string pageText = PdfTextExtractor.GetTextFromPage(reader, page, strategy);
                        // Round trip through Encoding.Default bytes: characters that encoding
                        // cannot represent do not come through unchanged.
                        pageText = Encoding.UTF8.GetString(
                            Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(pageText)));
                        text.Append(pageText);
                    }
                    return text.ToString();
                }
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("RateCon.ExtractPdfText", ex, filePath);
                // Logged and rethrown, so callers of ParseRateConFile see the exception.
                throw;
            }
        }

    }
}
