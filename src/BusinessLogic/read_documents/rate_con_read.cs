/*
 * Turns the text extracted from a rate confirmation into a load record and checks it. GetRateCon
 * is the entry point. It parses the text through newRateCon into a load and its stops, then reads
 * isMissing and is_valid so that a Load is built and validated. It then matches the rate con's
 * email domains against earlier loads to fill in the broker name, invoice address and invoice
 * email, and finally regroups the parsed address, date and time tokens into stops by the layout
 * they most often repeat in. The instance state is shared: is_valid writes load_to_save and
 * errors_, so Load_To_Save stays null and isMissing shows no validation messages until is_valid
 * has been read.
 */
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using static ELNEBEX.BusinessLogic.Load_Data;

namespace ELNEBEX.BusinessLogic.read_documents
{
    using Load = ELNEBEX.BusinessLogic.Load_Data.Load;
    public class rate_con_read
    {
        #region "-->   Variables"

        /// <summary>
        /// Validation messages from the latest read of is_valid, which replaces this list each
        /// time; isMissing joins them with newlines.
        /// </summary>
        private BindingList<string> errors_ = new BindingList<string>();

        /// <summary>
        /// Expression-bodied, so every access builds a fresh one-column table and each instance
        /// starts with its own empty LoadNumber table rather than a shared one.
        /// </summary>
        private static DataTable dtTable => new DataTable
        {
            Columns = { { "LoadNumber", typeof(string) } }
        };

        /// <summary>
        /// Load assembled by is_valid and exposed through Load_To_Save; GetRateCon edits its broker
        /// fields after is_valid has filled it.
        /// </summary>
        Load load_to_save;

        /// <summary>
        /// Known load numbers that is_duplicate_load searches; it starts empty, so nothing counts
        /// as a duplicate until a caller fills the LoadNumber column.
        /// </summary>
        public DataTable all_load_numbers { get; set; } = dtTable;

        public string source_data_read { get; set; }

        /// <summary>
        /// Formatted text searched by the *_string_before properties and by the broker address and
        /// email matching in GetRateCon.
        /// </summary>
        public string source_data_formatted { get; set; }

        /// <summary>
        /// rate_con_path, bol_path and lumper_path are only checked for file existence in is_valid,
        /// which decides RateConfirmation, BOL, LumperDoc and ReadyToInvoice.
        /// </summary>
        public string rate_con_path { get; set; }

        public string bol_path { get; set; }

        public string lumper_path { get; set; }

        /// <summary>
        /// Parsed load; while null, is_valid returns false and the *_string_before properties
        /// return empty strings.
        /// </summary>
        public newRateCon.load_just_read load { get; set; }
        /// <summary>
        /// Stops in document order; GetRateCon may replace this list with stops rebuilt from
        /// info_found and then numbers them from 1.
        /// </summary>
        public List<newRateCon.load_stop> stops { get; set; } = new List<newRateCon.load_stop>();

        /// <summary>
        /// Each read takes DateTime.Now.Ticks afresh, so two reads give two different names of the
        /// form &lt;ticks&gt;-12345-Confirmation.pdf; read once and keep the value when the same
        /// name is needed twice. Requires load to be set.
        /// </summary>
        public String rate_con_db_name => 
            ((DateTime.Now.Ticks.ToString() + "-" + load.load_number + "-Confirmation.pdf"));

        /// <summary>
        /// Same ticks-based naming as rate_con_db_name, ending in -BOL.pdf.
        /// </summary>
        public String bol_db_name =>
            ((DateTime.Now.Ticks.ToString() + "-" + load.load_number + "-BOL.pdf"));

        /// <summary>
        /// Same ticks-based naming, ending in -Lumper.pdf.
        /// </summary>
        public String lumper_db_name =>
            ((DateTime.Now.Ticks.ToString() + "-" + load.load_number + "-Lumper.pdf"));

        /// <summary>
        /// Address, date and time tokens found by getStopData, each with a _group, a _value and an
        /// _index giving its position; GetRateCon filters and reorders them into stops.
        /// </summary>
        public List<stop_address_date_time.date_based_time_address> info_found { get; set; }

        /// <summary>
        /// Driver, truck, trailer and dispatcher default to UNASSIGNED and are copied into the Load
        /// by is_valid; previous_load_number_and_address filters on driver and truck.
        /// </summary>
        public string dispatcher_number { get; set; } = "UNASSIGNED";

        public string driver_number { get; set; } = "UNASSIGNED";

        public string truck_number { get; set; } = "UNASSIGNED";

        public string trailer_number { get; set; } = "UNASSIGNED";

        /// <summary>
        /// Broker fields default to empty strings and feed the Load built in is_valid;
        /// broker_invoice_email is set by keyword matching in GetRateCon.
        /// </summary>
        public string broker_address { get; set; } = "";

        public string broker_contact_name { get; set; } = "";

        public string broker_contact_phone { get; set; } = "";

        public string broker_contact_email { get; set; } = "";

        public string broker_invoice_email { get; set; } = "";

        public double dispatcherPay { get; set; } = 0.03;

        public double carrierPay { get; set; } = 0.12;

        /// <summary>
        /// Returns the 30 characters right before the first place the load number appears in the
        /// upper-cased formatted text, followed by the number itself. The dot does not match a
        /// newline, so those 30 characters must sit on the same line; with fewer than 30 before it,
        /// or no occurrence, Match.Value is an empty string.
        /// </summary>
        public string load_number_string_before
        {
            get
            {
                string tmpResult = "";

                if (load != null)
                {
                    // The (...)+ group also takes back-to-back repeats, so text showing 12345
                    // twice in a row is returned with both copies.
                    tmpResult = Regex.Match(source_data_formatted.ToUpper(), (".{30}(" + load.load_number + ")+")).Value;

                }
                return tmpResult;
            }
        }

        /// <summary>
        /// Same 30-character lookback, searching for load_amount as ToString prints it, so the text
        /// must show the amount that way: 1500 is not found in text that reads 1,500.00.
        /// </summary>
        public string load_amount_string_before
        {
            get
            {
                string tmpResult = "";

                if (load != null)
                {
                    tmpResult = Regex.Match(source_data_formatted.ToUpper(), (".{30}(" + load.load_amount.ToString() + ")+")).Value;

                }

                return tmpResult;
            }

        }

        /// <summary>
        /// Lookback for the first stop's address; needs at least one stop, otherwise empty.
        /// </summary>
        public string load_Stop1_string_before
        {
            get
            {
                string tmpResult = "";

                if (load != null && stops != null && stops.Count > 0)
                {
                    tmpResult = Regex.Match(source_data_formatted.ToUpper(), (".{30}(" + stops[0].Address + ")+")).Value;

                }
                return tmpResult;

            }

        }

        /// <summary>
        /// Lookback for the first stop's Date string exactly as stored on the stop, not a
        /// reformatted date.
        /// </summary>
        public string load_Date1_string_before
        {
            get
            {
                string tmpResult = "";

                if (load != null && stops != null && stops.Count > 0)
                {

                    tmpResult = Regex.Match(source_data_formatted.ToUpper(), (".{30}(" + stops[0].Date + ")+")).Value;

                }
                return tmpResult;
            }
        }

        /// <summary>
        /// Lookback for the first stop's Time string exactly as stored on the stop.
        /// </summary>
        public string load_Time1_string_before
        {
            get
            {
                string tmpResult = "";

                if (load != null && stops != null && stops.Count > 0)
                {

                    tmpResult = Regex.Match(source_data_formatted.ToUpper(), (".{30}(" + stops[0].Time + ")+")).Value;

                }
                return tmpResult;
            }
        }

        /// <summary>
        /// True when all_load_numbers already holds a row with the parsed load number. Single
        /// quotes are doubled so a number containing one stays inside the filter's string literal,
        /// and a null number is searched as an empty string. load must be set before reading this.
        /// </summary>
        public bool is_duplicate_load
        {
            get
            {
                return (all_load_numbers.Select("LoadNumber = '" + (load.load_number ?? "").Replace("'", "''") + "'").Count() > 0);
            }
        }

        /// <summary>
        /// Combines validation messages and date problems into one text; an empty string means
        /// neither source reported anything.
        /// </summary>
        public string isMissing
        {
            get
            {
                string tmpResult = "";

                List<string> dates = new List<string>();

                // A null stop list short-circuits with a fixed message and skips date validation.
                if (stops == null) return "Missing Stops";

                // Only stops with an address contribute; each becomes MM/dd/yyyy HH:mm:ss built
                // from the stop's DateTime rather than its Date and Time strings, so half past two
                // in the afternoon ends in 14:30:00.
                foreach (newRateCon.load_stop stop in stops)
                {
                    if (!string.IsNullOrWhiteSpace(stop.Address))
                    {
                        string date_msg = stop.DateTime.ToString("MM/dd/yyyy");
                        string time_msg = stop.DateTime.ToString("HH:mm:ss");
                        dates.Add((date_msg + " " + time_msg).Trim());
                    }
                }

                // Check all dates
                string validate_result_for_dates = ELNEBEX.BusinessLogic.validate.validateActions.validDateRangeAndCurrent(dates);
                // errors_ holds only what the last is_valid read produced; the date-range result
                // follows after a blank line.
                tmpResult = errors_.Count > 0 ? string.Join("\n", errors_) : tmpResult;
                tmpResult += (string.IsNullOrWhiteSpace(validate_result_for_dates) ? "" : "\n\n" + validate_result_for_dates);

                return tmpResult;
            }
        }

        public bool Exclude { get; set; } = false;

        /// <summary>
        /// Builds a Load from the parsed load, the assignment fields and the stops, stores it in
        /// load_to_save, runs LoadValidater on it and returns true only when no messages come back.
        /// Reading it has side effects: errors_ is replaced and load_to_save overwritten every
        /// time. With no load or no load_stops it returns false and leaves both untouched.
        /// </summary>
        public bool is_valid
        {
            get
            {
                bool tmpResult = false;
                if (load != null && load?.load_stops != null)
                {
                    // Amounts, lumper and detention are stored as strings, LoadDriver2 is left
                    // null and LoadTONU starts at 0.
                    Load load_setup = new Load
                    {
                        LoadNumber = load.load_number,
                        LoadDriver1 = driver_number,
                        LoadDriver2 = null,
                        LoadDispatcher = dispatcher_number,
                        LoadTruck = truck_number,
                        LoadTrailer = trailer_number,
                        LoadBroker = load.load_broker,
                        LoadAmount = load.load_amount.ToString(),
                        LoadBrokerContact = broker_contact_name,
                        LoadBrokerPhone = broker_contact_phone,
                        LoadBrokerEmail = broker_contact_email,
                        LoadBrokerInvoiceEmail = broker_invoice_email,
                        LoadThisCo = Helper.carrier.Item1,
                        LoadLumper = load.load_lumper.ToString(),
                        LoadDetention = load.load_detention.ToString(),
                        LoadTONU = ((0).ToString()),
                    };

                    // Emails then phones found in the text, joined with |, such as
                    // billing@<domain>|<phone>; GetRateCon later searches this column, lowercased
                    // as EmailsETC, to find the broker for new loads.
                    load_setup.broker_emails_phones_from_rate_con = string.Join("|", load.load_emails.ToArray().Concat(load.load_phones.ToArray()));

                    // Copies up to twelve stops into the fixed Stop1..Stop12 slots, converting
                    // Date and Time through formatMy; stops past the twelfth are not stored on the
                    // Load.
                    if (this.stops != null)
                    {
                        if (this.stops.Count > 0)
                        {
                            load_setup.Stop1 = this.stops[0].Address;
                            load_setup.Stop1_Date = (new formats.formatMy(this.stops[0].Date, 1, 2)).DateToDB;
                            load_setup.Stop1_Time = (new formats.formatMy(this.stops[0].Time, 1, 2)).TimeToDB;

                        }
                        if (this.stops.Count > 1)
                        {
                            load_setup.Stop2 = this.stops[1].Address;
                            load_setup.Stop2_Date = (new formats.formatMy(this.stops[1].Date, 1, 2)).DateToDB;
                            load_setup.Stop2_Time = (new formats.formatMy(this.stops[1].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 2)
                        {
                            load_setup.Stop3 = this.stops[2].Address;
                            load_setup.Stop3_Date = (new formats.formatMy(this.stops[2].Date, 1, 2)).DateToDB;
                            load_setup.Stop3_Time = (new formats.formatMy(this.stops[2].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 3)
                        {
                            load_setup.Stop4 = this.stops[3].Address;
                            load_setup.Stop4_Date = (new formats.formatMy(this.stops[3].Date, 1, 2)).DateToDB;
                            load_setup.Stop4_Time = (new formats.formatMy(this.stops[3].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 4)
                        {
                            load_setup.Stop5 = this.stops[4].Address;
                            load_setup.Stop5_Date = (new formats.formatMy(this.stops[4].Date, 1, 2)).DateToDB;
                            load_setup.Stop5_Time = (new formats.formatMy(this.stops[4].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 5)
                        {
                            load_setup.Stop6 = this.stops[5].Address;
                            load_setup.Stop6_Date = (new formats.formatMy(this.stops[5].Date, 1, 2)).DateToDB;
                            load_setup.Stop6_Time = (new formats.formatMy(this.stops[5].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 6)
                        {
                            load_setup.Stop7 = this.stops[6].Address;
                            load_setup.Stop7_Date = (new formats.formatMy(this.stops[6].Date, 1, 2)).DateToDB;
                            load_setup.Stop7_Time = (new formats.formatMy(this.stops[6].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 7)
                        {
                            load_setup.Stop8 = this.stops[7].Address;
                            load_setup.Stop8_Date = (new formats.formatMy(this.stops[7].Date, 1, 2)).DateToDB;
                            load_setup.Stop8_Time = (new formats.formatMy(this.stops[7].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 8)
                        {
                            load_setup.Stop9 = this.stops[8].Address;
                            load_setup.Stop9_Date = (new formats.formatMy(this.stops[8].Date, 1, 2)).DateToDB;
                            load_setup.Stop9_Time = (new formats.formatMy(this.stops[8].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 9)
                        {
                            load_setup.Stop10 = this.stops[9].Address;
                            load_setup.Stop10_Date = (new formats.formatMy(this.stops[9].Date, 1, 2)).DateToDB;
                            load_setup.Stop10_Time = (new formats.formatMy(this.stops[9].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 10)
                        {
                            load_setup.Stop11 = this.stops[10].Address;
                            load_setup.Stop11_Date = (new formats.formatMy(this.stops[10].Date, 1, 2)).DateToDB;
                            load_setup.Stop11_Time = (new formats.formatMy(this.stops[10].Time, 1, 2)).TimeToDB;
                        }
                        if (this.stops.Count > 11)
                        {
                            load_setup.Stop12 = this.stops[11].Address;
                            load_setup.Stop12_Date = (new formats.formatMy(this.stops[11].Date, 1, 2)).DateToDB;
                            load_setup.Stop12_Time = (new formats.formatMy(this.stops[11].Time, 1, 2)).TimeToDB;
                        }
                    }

                    // Load date and time are copied from the first stop; with no stops, Stop1_Date
                    // and Stop1_Time are never assigned here.
                    load_setup.LoadDate = load_setup.Stop1_Date;
                    load_setup.LoadTime = load_setup.Stop1_Time;
                    // Fee and percent are fixed strings here, independent of dispatcherPay and
                    // carrierPay.
                    load_setup.LoadDispatchFee = ("0.03");
                    load_setup.LoadDispatchPercent = ("0.1");
                    // Last stop date and time come from the final stop's DateTime as yyyy-MM-dd
                    // and HH:mm:ss; both are empty when there are no stops.
                    load_setup.LoadLastStopDate = ((this.stops == null || this.stops.Count <= 0) ? "" : this.stops[this.stops.Count - 1]?.DateTime.ToString("yyyy-MM-dd"));
                    load_setup.LoadLastStopTime = ((this.stops == null || this.stops.Count <= 0) ? "" : this.stops[this.stops.Count - 1]?.DateTime.ToString("HH:mm:ss"));
                    // ReadyToInvoice further down needs both the rate confirmation and the BOL
                    // file to exist.
                    load_setup.RateConfirmation = (File.Exists(rate_con_path) ? "Confirmation" : null);
                    load_setup.BOL = (File.Exists(bol_path) ? "BOL" : null);
                    load_setup.LumperDoc = ((File.Exists(lumper_path) ? "Lumper" : null));
                    // Key is the carrier's first tuple item, an underscore and the load number, as
                    // <carrier>_12345.
                    load_setup.loadKey = (Helper.carrier.Item1 + "_" + load?.load_number);
                    load_setup.is_new = "NEW";
                    load_setup.ReadyToInvoice = (File.Exists(rate_con_path) && File.Exists(bol_path)) ? "Yes" : null;
                    load_setup.LoadBrokerInvoiceAddress = broker_address;
                    load_to_save = load_setup;

                    // A fresh list on each read, so messages from an earlier read never pile up.
                    errors_ = new BindingList<string>();

                    var results = new LoadValidater().Validate(load_setup);

                    if (!results.IsValid)
                    {
                        foreach (var failure in results.Errors)
                        {

                            errors_.Add(failure.ErrorMessage);

                        }
                    }

                    if (errors_.Count < 1)
                    {
                        tmpResult = true;
                    }

                }
                return tmpResult;
            }
        }

        /// <summary>
        /// Finds the most recent earlier load for the same driver and truck, returning its load
        /// number and its last stop.
        /// </summary>
        public (string load_number, string address) previous_load_number_and_address
        {
            get
            {
                string tmpResult = "", tmpAddress = "";

                DataTable LoadDates = global::ELNEBEX.Helper.master_Loads;

                // Same driver and truck, a LoadDateTime earlier than the first stop, not
                // cancelled, and not the UNASSIGNED placeholder; quotes in driver and truck are
                // doubled. Needs at least one stop.
                string sql_pre_load = "LoadDriver1 = '" + (driver_number ?? "").Replace("'", "''") + "' AND LoadTruck = '" + (truck_number ?? "").Replace("'", "''") + "' AND LoadDateTime < '" + stops[0].DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "' AND Cancelled IS NULL AND NOT(LoadDriver1) IN('UNASSIGNED',NULL)";
                // Newest LoadDate first, so the loop takes the most recent qualifying load.
                DataRow[] findDates = LoadDates.Select(sql_pre_load, "LoadDate DESC");

                foreach (DataRow stop_ in findDates)
                {
                    // A value that does not parse becomes DateTime.MinValue and fails the
                    // year-2000 floor, so rows with unreadable dates are passed over.
                    DateTime attempt_2 = DateTime.TryParse(stop_["LoadDateTime"].ToString(), out DateTime attempt_1) ? attempt_1 : default(DateTime);
                    if (attempt_2 > new DateTime(2000, 1, 1) && attempt_2 < this.stops[0].DateTime)
                    {
                        tmpResult = stop_["LoadNumber"].ToString();
                        tmpAddress = stop_["LoadLastStop"].ToString();
                        break;
                    }
                }


                // Both parts are empty strings when no earlier load qualifies.
                return (tmpResult, tmpAddress);
            }
        }



        /// <summary>
        /// Null until is_valid has been read with a load that has load_stops.
        /// </summary>
        public Load Load_To_Save
        {
            get => load_to_save;
        }

        #endregion

        /// <summary>
        /// Builds and fills a rate_con_read from extracted text. getAllLoads, when given with rows,
        /// serves as the history of past loads; otherwise it is read from tblLoads1, limited to
        /// rows with a stored email and phone string, which is lowercased into EmailsETC for the
        /// domain matching below.
        /// </summary>
        public static rate_con_read GetRateCon(string extractedText, string rateConPath, DataTable getAllLoads = null)
        {
            if(getAllLoads == null || getAllLoads?.Rows.Count < 1)
            {
                getAllLoads = getData.get_dt("SELECT LoadBroker,LoadBrokerInvoiceAddress,LoadBrokerInvoiceEmail,LoadBrokerEmail,LOWER(broker_emails_phones_from_rate_con) AS EmailsETC FROM tblLoads1 WHERE broker_emails_phones_from_rate_con IS NOT NULL");
            }

            rate_con_read rateConRead = new rate_con_read();

            string source_data = extractedText;
            // Three passes over the same text: the load fields, a formatted copy for searching,
            // and the stop list plus every address, date and time token found.
            newRateCon.load_just_read load_r = newRateCon.load_Just_Read(source_data);
            string source_data_f = newRateCon.format_text_read_for_load_number(source_data);

            List<stop_address_date_time.date_based_time_address> addr_date_time_found_master;
            List <newRateCon.load_stop> stops = newRateCon.getStopData(source_data, out addr_date_time_found_master);

            rateConRead.source_data_read = source_data;
            rateConRead.source_data_formatted = source_data_f;
            rateConRead.rate_con_path = rateConPath;
            rateConRead.load = load_r;
            rateConRead.stops = stops;
            rateConRead.info_found = addr_date_time_found_master;
            // Read for their side effects: is_valid builds Load_To_Save and fills errors_, and the
            // broker lookup below writes into that Load. isMissing is read first, so at that point
            // it sees errors_ still empty.
            var is_misssing = rateConRead.isMissing;
            var is_valid = rateConRead.is_valid;

            // An email counts as an invoice address if it contains any keyword,
            // case-insensitively, so billing@<domain> matches bill; the first such email wins, and
            // the result is null when none match.
            List<string> broker_invoice_email_keywords = new List<string> { "bill", "invoice", "doc", "ap" };

            rateConRead.broker_invoice_email =
                rateConRead?.load?.load_emails?.Where(email => broker_invoice_email_keywords.Where(a => email.ToLower().Contains(a)).ToList().Count > 0).FirstOrDefault();

            // Distinct domains of the found emails, each kept with its @, so ops@<domain> and
            // billing@<domain> both give @<domain>; null entries are dropped.
            List<string> emls_filtered_and_grouped =
                rateConRead?.load?.load_emails.Where(str => str != null).Select(str => new EmailAndDomain<string,string>(str, str.Substring(str.IndexOf('@')))).GroupBy(a => a._domain, a => a.str).Select(g => g.Key).ToList();

            // Keeps tokens that look like a city, state and ZIP (two upper-case words then five
            // digits, as in CITY ST 12345), a clock time such as 9:30, or a Dates token, then
            // drops the raw Times group.
            List<stop_address_date_time.date_based_time_address> _date_time_address = rateConRead.info_found.
                        Where(st => Regex.IsMatch(st._value, @"[A-Z]{2,}\s[A-Z]{2,}\s[0-9]{5}") || Regex.IsMatch(st._value, @"[0-9]{1,2}\:[0-9]{1,2}") || st._group == "Dates").
                        Where(st => st._group != "Times").ToList();

            // After that drop only Times_Formatted tokens can still contain Times; when none are
            // left, the raw Times tokens are put back and everything is re-sorted by _index to
            // restore document order.
            if (_date_time_address.Where(a => a._group.Contains("Times")).ToList().Count < 1)
            {
                List<stop_address_date_time.date_based_time_address> tmpResult_time = rateConRead.info_found.Where(st => st._group == "Times").ToList();
                _date_time_address.AddRange(tmpResult_time.ToArray());
                _date_time_address = _date_time_address.OrderBy(a => a._index).ToList();
            }

            // Group names in document order, such as
            // By_Full_Address-Dates-Times_Formatted-By_Full_Address-Dates-Times_Formatted for two
            // stops.
            string address_date_time_order_string = String.Join("-", _date_time_address.Select(a => a._group).ToArray());

            // Candidate orders in which one stop's address, date and time can appear; the Contains
            // checks keep each order in the list once.
            List<string> stopLayouts = new List<string>();

            if(!stopLayouts.Contains("By_Full_Address-Dates-Times_Formatted"))
            {
                stopLayouts.Add("By_Full_Address-Dates-Times_Formatted");
            }
            if (!stopLayouts.Contains("By_Full_Address-Times_Formatted-Dates"))
            {
                stopLayouts.Add("By_Full_Address-Times_Formatted-Dates");
            }
            
            
            if (!stopLayouts.Contains("By_Full_Address-Times_Formatted-Dates"))
            {
                stopLayouts.Add("By_Full_Address-Times_Formatted-Dates");
            }

            if (!stopLayouts.Contains("Dates-Times_Formatted-By_Full_Address"))
            {
                stopLayouts.Add("Dates-Times_Formatted-By_Full_Address");
            }

            if (!stopLayouts.Contains("Dates-By_Full_Address-Times_Formatted"))
            {
                stopLayouts.Add("Dates-By_Full_Address-Times_Formatted");
            }
            if (!stopLayouts.Contains("Dates-Times_Formatted-By_Full_Address"))
            {
                stopLayouts.Add("Dates-Times_Formatted-By_Full_Address");
            }

            if (!stopLayouts.Contains("Times_Formatted-By_Full_Address-Dates"))
            {
                stopLayouts.Add("Times_Formatted-By_Full_Address-Dates");
            }
            if (!stopLayouts.Contains("Dates-Times_Formatted-By_Full_Address"))
            {
                stopLayouts.Add("Dates-Times_Formatted-By_Full_Address");
            }
            if (!stopLayouts.Contains("By_Full_Address-Dates-Times_Formatted"))
            {
                stopLayouts.Add("By_Full_Address-Dates-Times_Formatted");
            }
            if (!stopLayouts.Contains("Times_Formatted-By_Full_Address-Dates"))
            {
                stopLayouts.Add("Times_Formatted-By_Full_Address-Dates");
            }

            if (!stopLayouts.Contains("Times_Formatted-By_Full_Address-Dates"))
            {
                stopLayouts.Add("Times_Formatted-By_Full_Address-Dates");
            }

            if (!stopLayouts.Contains("Times_Formatted-Dates-By_Full_Address"))
            {
                stopLayouts.Add("Times_Formatted-Dates-By_Full_Address");
            }
            if (!stopLayouts.Contains("Times_Formatted-Dates-By_Full_Address"))
            {
                stopLayouts.Add("Times_Formatted-Dates-By_Full_Address");
            }

            if (!stopLayouts.Contains("Times_Formatted-Dates-By_Full_Address"))
            {
                stopLayouts.Add("By_Full_Address-Dates-Times_Formatted-");
            }

            // Counts how often each order occurs in the group string, using the escaped order
            // wrapped as (order)+. In the two-stop example, By_Full_Address-Dates-Times_Formatted
            // matches twice, because the dash between the stops keeps them from joining into one
            // match, giving StopCount 2.
            List<StopOrderMatches<int, string, MatchCollection>> match_findings =
                stopLayouts.Select(a => new OrderAndPattern<string, string>(a, Regex.Escape(a)))
                    .Select(a => new PatternMatches<OrderAndPattern<string, string>, MatchCollection>(a, Regex.Matches(address_date_time_order_string, @"(" + a.regexExp + @")+")))
                    .Select(a => new StopOrderMatches<int, string, MatchCollection>(a._match.Count, a.getPattern()._order, a._match))
                    .ToList();

            // Best broker match so far: join_count is the number of history rows for the winning
            // domain, and a later domain replaces the results only when it matches more rows, so
            // ties keep the earlier domain.
            string findBroker = "";
            int join_count = 0;
            string address_find = "", email_for_broker = "";
            foreach (string em in emls_filtered_and_grouped)
            {
                string eml = em;
                // Domains containing @gmail.com are never used for the lookup.
                if (eml != null && !string.IsNullOrWhiteSpace(eml) && !eml.Contains("@gmail.com"))
                {
                    // History rows whose EmailsETC contains the domain; quotes are doubled for the
                    // filter literal.
                    DataRow[] emailFilteredjoined = getAllLoads.Select("EmailsETC LIKE '%" + eml.Replace("'", "''") + "%'");


                    if (emailFilteredjoined.Count() > join_count)
                    {
                        address_find = ""; email_for_broker = "";
                        // Broker name comes from the first matching row whose LoadBroker does not
                        // carry an underscore followed by 18 digits; if every row does, findBroker
                        // keeps its earlier value.
                        var findBroker_ = emailFilteredjoined
                                .Where(a => Regex.IsMatch(a["LoadBroker"].ToString(), @"(_|_)+[0-9]{18}").Equals(false)).FirstOrDefault();
                        if(findBroker_ != null)
                        {
                            findBroker = findBroker_["LoadBroker"].ToString();

                        }


                        // Distinct, non-blank invoice addresses stored with loads that share this
                        // domain.
                        List<string> addListToFind =
                            getAllLoads.AsEnumerable().Where(a => a["EmailsETC"].ToString().Contains(eml)
                                && !string.IsNullOrWhiteSpace(a["LoadBrokerInvoiceAddress"].ToString())).
                                Select (a => a["LoadBrokerInvoiceAddress"].ToString()).GroupBy(a => a.ToString()).Select(a => a.Key.ToString()).ToList();
                        if (addListToFind.Count > 0)
                        {
                            try
                            {
                                foreach (string add in addListToFind)
                                {
                                    // For an address with exactly four comma parts, the second
                                    // part plus the first two words of the third form a city,
                                    // state and ZIP key. CO, CITY, ST 12345, USA gives CITY, ST
                                    // 12345, searched in the formatted text as CITY ST 12345. A
                                    // third part with a single word throws, and the inner catch
                                    // skips that address.
                                    List<string> address_parts = add.Split(',').ToList();
                                    if (address_parts.Count == 4)
                                    {
                                        try
                                        {
                                            string comp = address_parts[1].Trim() + ", " + address_parts[2].Trim().Split(' ')[0].Trim() + " " + address_parts[2].Trim().Split(' ')[1].Trim();
                                            if (rateConRead.source_data_formatted.Contains(comp.Replace(",", "")))
                                            {
                                                address_find = add;
                                                break;
                                            }

                                        }
                                        catch { }

                                    }
                                }
                            }
                            catch { }

                            // With no address found in the text, the first stored address is used.
                            if (address_find == "" && addListToFind.Count > 0)
                            {
                                address_find = addListToFind[0].Trim();
                            }


                        }

                        // Distinct, non-blank invoice emails stored with loads sharing this
                        // domain; one that also appears in the text, compared in lowercase, is
                        // preferred and stored lowercase, otherwise the first is taken trimmed but
                        // not lowercased.
                        List<string> emlsToFind =
                            getAllLoads.AsEnumerable().Where(a => a["EmailsETC"].ToString().Contains(eml)
                                && !string.IsNullOrWhiteSpace(a["LoadBrokerInvoiceEmail"].ToString())).
                                Select(a => a["LoadBrokerInvoiceEmail"].ToString()).GroupBy(a => a.ToString()).Select(a => a.Key.ToString()).ToList();


                        if (emlsToFind.Count > 0)
                        {
                            foreach (string emailToFind in emlsToFind)
                            {
                                try
                                {
                                    string lowerEmail = emailToFind.ToLower();
                                    if (lowerEmail.Contains("@") && rateConRead.source_data_formatted.ToLower().Contains(lowerEmail))
                                    {
                                        email_for_broker = emailToFind.ToLower();
                                        break;
                                    }
                                }
                                catch { }

                            }

                            if (email_for_broker == "" && emlsToFind.Count > 0)
                            {
                                email_for_broker = emlsToFind[0].Trim();
                            }
                        }
                            // Records this domain's row count, so only a domain with more rows can
                            // replace these results.
                            join_count = emailFilteredjoined.Count();
                    }
                }
            }
            

            // Results are applied only when a broker name was found, overwriting fields on the
            // Load that is_valid built. The address is kept only if it shows a comma, a two-letter
            // state and a code of three or more characters, as in , ST 12345; the email is written
            // even when empty.
            if (!string.IsNullOrWhiteSpace(findBroker))
            {
                rateConRead.Load_To_Save.LoadBroker = findBroker;
                if (Regex.IsMatch(address_find, @"\,\s[A-Z]{2}\s[A-Z0-9]{3,}"))
                {
                    rateConRead.Load_To_Save.LoadBrokerInvoiceAddress = address_find;
                }
                rateConRead.Load_To_Save.LoadBrokerInvoiceEmail = email_for_broker;
            }


            // Order with the most occurrences; OrderByDescending is stable, so a tie goes to the
            // order listed first in stopLayouts. Null when no order occurs at all.
            StopOrderMatches<int, string, MatchCollection> max_2 = match_findings.Where(a => a.StopCount > 0 ).OrderByDescending(a => a.StopCount).FirstOrDefault();

            List<newRateCon.load_stop> stopss = new List<newRateCon.load_stop> { };
            List<object> StopssDuplicates = new List<object> { };
            // Stops are rebuilt only when the best order occurs at least twice; otherwise the
            // stops from getStopData stay.
            if (max_2 != null && max_2.StopCount > 1)
            {
                string best_stop_order = max_2.StopDataOrder;
                for (int i = 0; i < _date_time_address.Count; i++)
                {
                    List<string> stop_order = best_stop_order.Split('-').ToList();

                    // A stop is read only from three consecutive tokens whose groups match the
                    // order exactly; after a hit, i moves past all three (i += 2 plus the loop
                    // step), and tokens that fit no triple are passed one at a time.
                    if(stop_order.Count > 2 && 
                        (i + 2) < _date_time_address.Count && 
                        _date_time_address[i]._group == stop_order[0] &&
                        _date_time_address[i+1]._group == stop_order[1] &&
                        _date_time_address[i+2]._group == stop_order[2]

                        )
                    {
                        List<stop_address_date_time.date_based_time_address> three_tmp = new List<stop_address_date_time.date_based_time_address>
                        {
                            _date_time_address[i],
                            _date_time_address[i+1],
                            _date_time_address[i+2],
                        };

                        // Fields are picked by group name: By_Full_Address contains address, Dates
                        // contains date and Times_Formatted contains time; a missing one becomes
                        // an empty string.
                        string __add = three_tmp.Where(a => a._group.ToLower().Contains("address")).Select(a => a._value).FirstOrDefault() ?? "";
                        string __date = three_tmp.Where(a => a._group.ToLower().Contains("date")).Select(a => a._value).FirstOrDefault() ?? "";
                        string __time = three_tmp.Where(a => a._group.ToLower().Contains("time")).Select(a => a._value).FirstOrDefault() ?? "";

                        newRateCon.load_stop thisStop = new newRateCon.load_stop
                        {
                           Address = __add,
                           Date = __date,
                           Time = __time,
                        };

                        // When a stop repeats an earlier stop_key plus Address, that key is
                        // recorded; below, every stop with the key is removed, the first copy
                        // included.
                        if (stopss.Where(a => (a.stop_key + a.Address) == (thisStop.stop_key + thisStop.Address) ).Count() > 0)
                        {
                            StopssDuplicates.Add(thisStop.stop_key + thisStop.Address);

                        }
                        

                        stopss.Add(thisStop); i += 2;

                    }
                }

                if (StopssDuplicates.Count > 0)
                {
                    stopss = stopss.Where(a => !StopssDuplicates.Contains(a.stop_key + a.Address)).ToList();
                }
                
                // Load_To_Save was built before this from the original stops and is not rebuilt
                // here.
                rateConRead.stops = stopss;

            }

            // Stop numbers are 1-based and follow list order, whichever list ended up in stops.
            for(int i = 0; i < rateConRead.stops.Count; i++)
            {
                rateConRead.stops[i].StopNumber = (i + 1);
            }

            return rateConRead;
        }
    }
}
