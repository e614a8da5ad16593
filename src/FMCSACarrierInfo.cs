using System;
using System.Linq;
using HtmlAgilityPack;
using System.Text.RegularExpressions;

namespace ELNEBEX
{
    /// <summary>
    /// Snapshot of one carrier as scraped from the public SAFER page. Every field is text as found;
    /// a field not matched stays null.
    /// </summary>
    public class FMCSACarrierInfo
    {
        public string Entity_Type { get; set; }
        public string MC { get; set; }
        public string DOT { get; set; }
        public string LegalName { get; set; }
        public   string DBA_Name { get; set; }
        public   string AddressPhysical { get; set; }
        public   string AddressMailing { get; set; }
        public   string Phone { get; set; }
        public   string Trucks { get; set; }
        public   string Drivers { get; set; }
        public   string MCS_150_Form_Date { get; set; }
        public   string Rating_Date { get; set; }
        public   string Review_Date { get; set; }
        public   string Rating { get; set; }
        public   string Type_Rating { get; set; }

        /// <summary>
        /// A non-blank DOT number wins over the MC number. If both are blank, no request is made
        /// and an empty object comes back. The page is loaded synchronously and network failures
        /// propagate to the caller.
        /// </summary>
        public static FMCSACarrierInfo GetCarrierDataFromFMCSA(string mc_number, string dot_number = "")
        {
            FMCSACarrierInfo data = new FMCSACarrierInfo();
            string url = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string=" + mc_number;
            

            if (!string.IsNullOrWhiteSpace(mc_number) || !string.IsNullOrWhiteSpace(dot_number))
            {
                if (!string.IsNullOrWhiteSpace(dot_number))
                {
                    url = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string=" + dot_number;
                }



                var web = new HtmlWeb();
                var doc = web.Load(url);

               


                HtmlAgilityPack.HtmlNodeCollection tblnode = doc.DocumentNode.SelectNodes("//table");
                if (tblnode == null)
                {
                    return data;
                }



                foreach (HtmlAgilityPack.HtmlNode val in tblnode)
                {
                    // With no MC number this is Contains(""), which is true for every table, so
                    // the first table holding a DOT match is used.
                    if (val.InnerText.Contains((mc_number ?? "").TrimStart('0')))
                    {
                        MatchCollection dotCollection = Regex.Matches(val.InnerText, @"(DOT Number:)+\s?[0-9]{4,}");
                        MatchCollection mcCollection = Regex.Matches(val.InnerText, @"(MC-)+[0-9]{4,}");
                        // The {6,} and {4,} minimums mean names shorter than that are not captured
                        // at all.
                        MatchCollection legalNameCollection = Regex.Matches(val.InnerText.Replace("&nbsp;", ""), @"(Legal Name:)+[0-9A-Za-z\s\,\.\-\#\&]{6,}");
                        MatchCollection dbaNameCollection = Regex.Matches(val.InnerText.Replace("&nbsp;", ""), @"(DBA Name:)+[0-9A-Za-z\s\,\.\-\#\&]{4,}");
                        // Runs of spaces are folded so the \s{1,3} gap before the postal code can
                        // match. The tail accepts a five-digit ZIP or a six-character alphanumeric
                        // code with an optional space or hyphen.
                        MatchCollection physicalAddressCollection = Regex.Matches(val.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Physical Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        MatchCollection mailingAddressCollection = Regex.Matches(val.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Mailing Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        MatchCollection phoneCollection = Regex.Matches(val.InnerText, @"(Phone:)+[0-9\-\(\)\s]{10,}");

                        MatchCollection trucksCollection = Regex.Matches(val.InnerText, @"(Power Units:)+[0-9\s]{1,}");
                        MatchCollection driversCollection = Regex.Matches(val.InnerText, @"(Drivers:)+[0-9\s]{1,}");
                        // Whitespace runs and line breaks are removed first, so the label and a
                        // date like 01/02/2020 become adjacent.
                        MatchCollection mcs150Collection = Regex.Matches(Regex.Replace(val.InnerText, @"([\s]{2,}|[\r\n])",""), @"(MCS-150 Form Date:)+[\r\n.]*?[0-9]{2}\/[0-9]{2}\/[0-9]{4}");
                        MatchCollection mcs150MileageCollection = Regex.Matches(val.InnerText, @"(MCS-150 Mileage \(Year\):)+[\s]{0,}[0-9\s\,\.\(\)]{5,}");

                        MatchCollection ratingDateCollection  = Regex.Matches(val.InnerText, @"(Rating Date:)+[\s]{0,}[0-9\s]{1,2}/[0-9]{1,2}/[0-9]{4,}");
                        MatchCollection reviewDateCollection = Regex.Matches(val.InnerText, @"(Review Date:)+[\s]{0,}[0-9\s]{1,2}/[0-9]{1,2}/[0-9]{4,}");

                        MatchCollection entityTypeCollection = Regex.Matches(val.InnerText, @"(Entity Type:)+[0-9A-Za-z\s\,\.\-\#]{4,}");
                        MatchCollection ratingCollection = Regex.Matches(val.InnerText, @"(Rating:)+[0-9A-Za-z\s\,\.\-\#]{4,}");
                        MatchCollection typeCollection = Regex.Matches(val.InnerText, @"(Type:)+[0-9A-Za-z\s\,\.\-\#]{4,}");

                        // Fields are filled only from a table that contains a DOT number.
                        // Otherwise the loop moves on to the next table.
                        if (dotCollection.Count > 0)
                        {
                            // Without ?. here, but guarded by the Count check above, so
                            // FirstOrDefault is never null.
                            dot_number = dotCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault().Replace("DOT Number:", "").Trim();
                            data.Entity_Type = entityTypeCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Entity Type:", "").Trim();
                            // The MC number is reparsed as int and padded to six digits; e.g.
                            // "MC-1234" gives "001234". A missing or unparsable value gives
                            // "000000", not null.
                            data.MC = (int.TryParse(mcCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("MC-", ""), out int mcDigits) ? mcDigits : default(int)).ToString("00000#");
                            data.DOT = dotCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("DOT Number:", "").Trim();
                            // Text after the first double space is dropped so trailing labels are
                            // not kept. If the trimmed match is empty, [0] throws.
                            data.LegalName = legalNameCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Legal Name:", "").Trim().Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
                            data.DBA_Name =  dbaNameCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("DBA Name:", "").Trim().Replace("Physical Address", "").Trim();
                            // Line breaks become commas; a stray leading or trailing 'P' from the
                            // next label is trimmed, then commas and spaces.
                            data.AddressPhysical = physicalAddressCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Physical Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ").Trim('P').Trim(',').Trim();
                            data.AddressMailing = mailingAddressCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Mailing Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ");
                            data.Phone = phoneCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Phone:", "").Trim();
                            data.Trucks = trucksCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Power Units:", "").Trim();
                            data.Drivers = driversCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Drivers:", "").Trim();
                            data.MCS_150_Form_Date = mcs150Collection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("MCS-150 Form Date:", "").Trim();
                            data.Rating_Date = ratingDateCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Rating Date:", "").Trim();
                            data.Review_Date        = reviewDateCollection.Cast<Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Review Date:", "").Trim();
                            // LastOrDefault is used because "Rating:" also matches inside "Rating
                            // Date:" text and similar labels earlier on the page; the last hit is
                            // taken as the rating itself.
                            data.Rating = ratingCollection.Cast<Match>().Select(dd => dd.Value).LastOrDefault()?.Replace("Rating:", "").Replace("Type", "").Trim();
                            data.Type_Rating = typeCollection.Cast<Match>().Select(dd => dd.Value).LastOrDefault()?.Replace("Type:", "").Trim();

                            return data;
                        }


                    }
                }
            }


            // Also reached when no table matched, returning an object with all fields null.
            return data;
        }
    }
}
