/*
 * Works out a document title and a load or invoice number for PDF load documents, then checks that
 * number against a loads DataTable to decide whether the file can be uploaded. The constructor
 * picks the title from keywords in the file name. For non-invoice files it asks
 * get_POD_load_number_OCR for candidate loads. That method pulls the PDF text, using an OCR copy
 * when the file has no text, parses addresses and zips from it, and queries Helper.master_Loads
 * for loads whose stops contain those zips. get_load_files builds one instance per selected or
 * supplied file. find_bol_load_number resolves a load number separately from driver, stop and
 * delivery-date hints, and its getter also records the load date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace ELNEBEX.BusinessLogic.read_documents
{
    public class get_load_number_and_pod_title
    {
        private bool _load_matched;
        private string _load_number, _doc_title;
        private bool _doc_previously_processed;
        private string _doc_source_path, _doc_db_name;
        private long _doc_size;
        private string _doc_dept, _invoice_number;
        private string mc_number;

        public bool load_Matched { get => _load_matched; set => _load_matched = value; }
        public string load_Number { get => _load_number; set => _load_number = value; }
        /// <summary>
        /// Only the five listed titles are accepted through this setter; any other value, "Invoice"
        /// included, is stored as an empty string. The constructor writes _doc_title directly, so
        /// it can still hold "Invoice".
        /// </summary>
        public string doc_Title { get => _doc_title; set => _doc_title = new string[] { "Confirmation", "BOL", "POD", "Lumper", "TONU" }.ToList().Contains(value) ? value : ""; }
        public bool doc_previously_Processed { get => _doc_previously_processed; set => _doc_previously_processed = value; }
        public string doc_source_Path => _doc_source_path;
        /// <summary>
        /// Built again on every read and prefixed with the current tick count, so two reads give
        /// different names. With no invoice number, load "88123" and title "BOL", the result is
        /// "&lt;ticks&gt;-88123-BOL.pdf".
        /// </summary>
        public string doc_DB_Name => DateTime.Now.Ticks + "-" + (string.IsNullOrWhiteSpace(invoice_Number) ? load_Number + "-" + doc_Title + ".pdf" : _invoice_number + "-" + doc_Title + ".pdf");
        /// <summary>
        /// Integer division truncates each unit, so 1536 bytes reads as "1KB" and 3145728 bytes as
        /// "3MB". A file that was missing at construction keeps size 0 and shows "0B".
        /// </summary>
        public string doc_Size {
            get {
                if (_doc_size < 1024) return _doc_size + "B";
                if (_doc_size < 1048576) return (_doc_size / 1024) + "KB";
                if (_doc_size < 1073741824) return (_doc_size / 1024 / 1024) + "MB";
                return (_doc_size / 1024 / 1024 / 1024) + "GB";
            }
        }
        public long doc_Size_Number => _doc_size;
        /// <summary>
        /// 3145728 is 3 × 1024 × 1024, so a file of exactly 3 MB still passes.
        /// </summary>
        public bool doc_Size_Too_Large => _doc_size > 3145728;
        public string doc_Dept => _doc_dept;
        /// <summary>
        /// All three conditions are checked at read time: the size must be within the limit, the
        /// constructor must have found a matching row, and the source file must still exist.
        /// </summary>
        public bool okay_to_upload => (doc_Size_Too_Large || !load_Matched || !File.Exists(doc_source_Path)) ? false : true;
        public bool Exclude { get; set; }
        public string invoice_Number => _invoice_number;
        public string MC_Number => mc_number;
        public string Add_New { get; set; } = "<Add New>";
        public string Delete { get; set; } = "<Delete>";

        public get_load_number_and_pod_title(string file_path, DataTable dt_loads_invoice_holder)
        {
            // When the caller passes null, the shared master loads table is used instead. If that
            // is also null, every lookup below is skipped and the document stays unmatched with an
            // empty load number.
            if (dt_loads_invoice_holder == null) dt_loads_invoice_holder = Helper.master_Loads;
            mc_number = Helper.carrier.Item1;

            // Every title the constructor can choose (BOL, Lumper, TONU, Invoice, Confirmation) is
            // in this list, so the department is always set at the end.
            var doc_titles = "Confirmation,BOL,Lumper,TONU,Invoice".Split(new char[] { ',' }).ToList();
            // This marker can appear anywhere in the full path, folder names included, and its
            // presence flags the document as previously processed.
            var processed_file = "_ELNEBEX_Done";

            var lumper_search_expression = @"(LUMPER|LUMP|lumper|Lumper)+";
            var tonu_search_expression = @"(TONU|tonu)+";
            var invoice_search_expression = @"(INVOICE|invoice)+";
            var confirmation_search_expression = @"(ORDER_CONFIRMATION|RATE CONFIRMATION|RATE_CONFIRMATION|LOAD_CONFIRMATION|LOADCONFIRMATION|LOAD AGREEMENT|LOAD_AGREEMENT|RATE AGREEMENT|RATE_AGREEMENT|CONFIRMATION|LOAD_TENDER|LOADTENDER|AGREEMENT|LOAD RATE|LOAD_RATE|RATE CON|RATE_CON|RATECON|TENDER|RATE|LOAD)+";
            // Removes document-type words from the upper-cased file name to leave the number. "."
            // in these patterns matches any character, so ".PDF" removes the extension. Example:
            // "RATECON_88123.pdf" becomes "_88123", and the trims then give "88123".
            var file_type_search_expression = @"(ORDER_CONFIRMATION|RATE CONFIRMATION|RATE_CONFIRMATION|LOAD_CONFIRMATION|PROOF OF DELIVERY|LOADCONFIRMATION|LOAD AGREEMENT|LOAD_AGREEMENT|RATE AGREEMENT|RATE_AGREEMENT|BILL OF LADING|CONFIRMATION|LOAD_TENDER|LOADTENDER|AGREEMENT|LOAD RATE|LOAD_RATE|DETENTION|RATE CON|RATE_CON|T.O.N.U.|RATECON|INVOICE|TENDER|LUMPER|P.O.D.|B.O.L.|P.O.D|B.O.L|RATE|LOAD|.PDF|TONU|LUMP|PDF|BOL|POD)+";
            var load_number = "";

            var invoice_number = "";

            // The trims run once each in order (hyphens, then underscores, then spaces). "-_123"
            // therefore ends as "123", while "_-123" keeps its hyphen.
            var load_number_edit = Regex.Replace(new FileInfo(file_path).Name.ToUpper(), file_type_search_expression, "").Trim(new char[] { '-' }).Trim(new char[] { '_' }).Trim().ToUpper();

            // BOL is the default. The checks below run in a fixed order, so "LUMPER INVOICE 5.pdf"
            // becomes Lumper. Because the confirmation pattern includes LOAD and RATE, any other
            // name containing either word becomes Confirmation.
            var doc_title = "BOL";
            if (Regex.IsMatch(new FileInfo(file_path).Name.ToUpper(), lumper_search_expression))
                doc_title = "Lumper";
            else if (Regex.IsMatch(new FileInfo(file_path).Name.ToUpper(), tonu_search_expression))
                doc_title = "TONU";
            else if (Regex.IsMatch(new FileInfo(file_path).Name.ToUpper(), invoice_search_expression))
                doc_title = "Invoice";
            else if (Regex.IsMatch(new FileInfo(file_path).Name.ToUpper(), confirmation_search_expression))
                doc_title = "Confirmation";


            // Starts as an empty array so the Count checks further down work when no table is
            // available.
            var load_number_search = new DataRow[] { };
            if (dt_loads_invoice_holder != null)
            {
                // The first lookup uses a load number and an invoice number that are still empty,
                // so it is replaced on both branches below; its result only survives when the
                // table is non-null but neither branch reassigns it, which never happens here.
                load_number_search = dt_loads_invoice_holder.Select(@"(LoadNumber = '" + load_number.Replace("'", "''") + "' OR LoadInvoiceNumber = '" + invoice_number.Replace("'", "''") + "') AND Cancelled IS NULL");

                // Non-invoice documents take their load number from the PDF text first, fall back
                // to the file name, and read the invoice number from the matched row. Invoices
                // work the other way round.
                if (doc_title != "Invoice")
                {
                    // Passing empty text makes the method read the file itself. If the file is
                    // missing, this can open a dialog asking for a replacement.
                    var load_finder = get_POD_load_number_OCR("", file_path);
                    if (load_finder.Item3.Count == 1)
                    {
                        load_number = load_finder.Item1;
                    }
                    else
                    {
                        // With several candidates, the first (latest by LoadDate) load that has no
                        // BOL yet is preferred; if every candidate already has one, load_number
                        // stays blank and the fallback below runs.
                        foreach (var OCR_LF in load_finder.Item3)
                            if (!OCR_LF.BOL_Present)
                            {
                                load_number = OCR_LF.load_number;
                                break;
                            }
                    }

                    // The fallback is the first space-separated word of the cleaned file name, so
                    // "88123 JOHN SMITH" yields "88123".
                    if (string.IsNullOrWhiteSpace(load_number)) load_number = load_number_edit.Length > 0 ? load_number_edit.Split(new char[] { ' ' })[0].Trim() : "";

                    // This is an exact match on LoadNumber. When several rows match, the invoice
                    // number comes from the first one.
                    load_number_search = dt_loads_invoice_holder.Select("LoadNumber = '" + load_number.Replace("'", "''") + "' AND NOT LoadNumber IS NULL");
                    if (load_number_search.Count() > 0)
                        invoice_number = load_number_search[0]["LoadInvoiceNumber"].ToString();
                }
                else
                {
                    // The same first-word rule gives the invoice number, which is then matched
                    // exactly to get the load number.
                    invoice_number = load_number_edit.Length > 0 ? load_number_edit.Split(new char[] { ' ' })[0].Trim() : "";
                    load_number_search = dt_loads_invoice_holder.Select("LoadInvoiceNumber = '" + invoice_number.Replace("'", "''") + "' AND NOT LoadInvoiceNumber IS NULL");
                    if (load_number_search.Count() > 0)
                        load_number = load_number_search[0]["LoadNumber"].ToString();
                }
            }
            _load_number = load_number;
            _invoice_number = invoice_number;
            _doc_title = doc_title;
            _doc_previously_processed = false;
            _doc_source_path = file_path;
            _load_matched = false;
            // When the file does not exist, _doc_size keeps its default of 0.
            if (File.Exists(file_path))
                _doc_size = new FileInfo(file_path).Length;

            var db_file_name = doc_Title == "Invoice" && !string.IsNullOrWhiteSpace(_invoice_number) ? (DateTime.Now.Ticks + "-" + _invoice_number + "-" + doc_title + ".pdf") : (DateTime.Now.Ticks + "-" + load_number + "-" + doc_title + ".pdf");
            if (load_number_search.Count() > 0)
            {
                db_file_name = DateTime.Now.Ticks + "-" + load_number + "-" + doc_title + ".pdf";
                if (doc_Title == "Invoice" && !string.IsNullOrWhiteSpace(_invoice_number))
                    db_file_name = DateTime.Now.Ticks + "-" + _invoice_number + "-" + doc_title + ".pdf";
                // The document counts as matched only when the branch's final exact lookup
                // returned at least one row.
                _load_matched = true;
            }
            if (file_path.Contains(processed_file))
                _doc_previously_processed = true;
            _doc_db_name = db_file_name;

            if (doc_titles.Contains(doc_title)) _doc_dept = Dept.LOAD_DOCUMENTS;
        }

        /// <summary>
        /// Set the hint properties first, then read load_number. Each read redoes the lookup and
        /// updates _load_number and _load_date, and it can also overwrite driver_reference.
        /// </summary>
        public class find_bol_load_number
        {
            private string _load_date, _delivery_date;
            private string _load_number;
            public string stop_from { get; set; } = "";
            public string stop_to { get; set; } = "";
            public string delivery_date { get; set; } = "";
            public string driver_reference { get; set; } = "";
            public string load_number_manual_entry { get; set; } = "";
            public string load_number
            {
                get
                {
                    var load_number = "";
                    // Lookups here use the static all_loads_finder_holder table from the rate
                    // confirmation form, not Helper.master_Loads.
                    var loads_table = ELNEBEX.UI.frmRateConsNew.all_loads_finder_holder;
                    if (string.IsNullOrWhiteSpace(load_number_manual_entry))
                    {
                        var drivers_table = Helper.master_Drivers;
                        var delivery_date_parse = DateTime.TryParse(delivery_date, out DateTime delivery_date_test) ? delivery_date_test : default(DateTime);
                        // A date that fails to parse becomes DateTime.MinValue. That, or any date
                        // on or before 2000-01-01, adds no date filter.
                        var delivery_date_string = delivery_date_parse > new DateTime(2000, 01, 01) ? delivery_date_parse.ToString("yyyy-MM-dd") : "";

                        var driver_reference_search = "";
                        // When a stop contains a run of five or more digits, that run (the zip) is
                        // used; otherwise the whole stop text is upper-cased. "Dallas TX 75201"
                        // gives "75201", while "Dallas TX" gives "DALLAS TX".
                        var stop_from_clean = !string.IsNullOrWhiteSpace(stop_from) ? Regex.Match(stop_from, "[0-9]{5,}").Value : "";
                        var stop_to_clean = !string.IsNullOrWhiteSpace(stop_to) ? Regex.Match(stop_to, "[0-9]{5,}").Value : "";
                        stop_from_clean = stop_from_clean == "" ? stop_from.ToUpper() : stop_from_clean;
                        stop_to_clean = stop_to_clean == "" ? stop_to.ToUpper() : stop_to_clean;

                        _load_date = "";
                        if (!string.IsNullOrWhiteSpace(driver_reference))
                        {
                            var driver_reference_safe = driver_reference.Replace("'", "''");
                            // The reference is compared to the driver number, the email as given
                            // and in lower case, the first name and the last name. The driver
                            // filter is used only when exactly one driver matches, so an ambiguous
                            // name adds no filter.
                            var driver_search = drivers_table.Select("DriverNumber = '" + driver_reference_safe + "' OR EmailAddress = '" + driver_reference_safe + "' OR EmailAddress = '" + driver_reference_safe.ToLower() + "' OR FirstName = '" + driver_reference_safe + "' OR LastName = '" + driver_reference_safe + "'");
                            driver_reference_search = driver_search.Count() == 1 ? driver_search[0]["DriverNumber"].ToString() : "";
                        }

                        var sub_searches = new List<string>();
                        if (!string.IsNullOrWhiteSpace(driver_reference_search)) sub_searches.Add("LoadDriver1 = '" + driver_reference_search.Replace("'", "''") + "'");
                        if (!string.IsNullOrWhiteSpace(stop_from_clean)) sub_searches.Add("Stop1 LIKE '%" + stop_from_clean.ToUpper().Replace("'", "''") + "%'");
                        if (!string.IsNullOrWhiteSpace(stop_to_clean)) sub_searches.Add("Last_Stop LIKE '%" + stop_to_clean.ToUpper().Replace("'", "''") + "%'");
                        // Restricts the search to loads dated on or before the delivery date.
                        if (!string.IsNullOrWhiteSpace(delivery_date_string)) sub_searches.Add("LoadDate <= '" + delivery_date_string + "'");

                        // The filters present are joined with AND. With none at all, no search
                        // runs and the result is an empty string.
                        if (sub_searches.Count() > 0)
                        {
                            var search_all = string.Join(" AND ", sub_searches);
                            // Rows are sorted newest first, and only the first one is used.
                            var loads_for_driver = loads_table.Select(search_all, "LoadDate DESC");
                            load_number = loads_for_driver.Count() > 0 ? loads_for_driver[0]["LoadNumber"].ToString() : "";
                            // When no driver reference was given, or both stops were given, the
                            // reference is replaced by the chosen load's driver. It becomes empty
                            // when nothing matched.
                            if (string.IsNullOrWhiteSpace(driver_reference) || (!string.IsNullOrWhiteSpace(stop_from) && !string.IsNullOrWhiteSpace(stop_to))) driver_reference = loads_for_driver.Count() > 0 ? loads_for_driver[0]["LoadDriver1"].ToString() : "";
                            // _load_date ends as the row's Date in MM/dd/yyyy when it parses to a
                            // date after 2000-01-01, and empty otherwise.
                            if (loads_for_driver.Count() > 0)
                            {
                                _load_date = DateTime.TryParse(loads_for_driver[0]["Date"].ToString(), out DateTime date) ? date.ToString("MM/dd/yyyy") : null;
                                _load_date = date > new DateTime(2000, 01, 01) ? date.ToString("MM/dd/yyyy") : "";
                            }
                        }
                    }
                    else
                    {
                        // A manual entry skips all the searching. The load number is taken as
                        // given, and only the date is looked up. A Date that fails to parse is
                        // shown as 01/01/2000.
                        load_number = load_number_manual_entry;
                        _load_number = load_number_manual_entry;
                        var load_select = loads_table.Select("LoadNumber = '" + load_number.Replace("'", "''") + "'");
                        if (load_select != null && load_select.Count() > 0 && load_select[0] != null)
                        {
                            var date = DateTime.TryParse(load_select[0]["Date"].ToString(), out DateTime load_date_parse) ? load_date_parse : new DateTime(2000, 01, 01);
                            _load_date = date.ToString("MM/dd/yyyy");
                        }

                    }
                    _load_number = load_number;
                    return load_number;
                }
            }
            /// <summary>
            /// Holds a value only after load_number has been read, because the getter is what fills
            /// it.
            /// </summary>
            public string load_date => _load_date;

        }

        public static string Load_Number_To_Invoice_Number(out string s, string number)
        {
            var load_number_process = number;
            string load_number_consolidate = "";
            s = load_number_process;
            return load_number_consolidate;
        }

        /// <summary>
        /// Without a supplied list, a multi-select PDF dialog opens. Cancelling shows a message and
        /// returns an empty list.
        /// </summary>
        public static List<get_load_number_and_pod_title> get_load_files(List<string> load_numbers, DataTable dt_loads_holder, List<string> load_documents = null)
        {

            List<get_load_number_and_pod_title> doc_names = new List<get_load_number_and_pod_title>();
            var found_docs = new List<string>();
            if (load_documents == null)
            {
                using (OpenFileDialog dia = new OpenFileDialog() { Filter = "PDF Documents (*.pdf)|*.pdf", Multiselect = true, Title = "Load Documents To Enter"})
                    if (dia.ShowDialog() == DialogResult.OK)
                        foreach (var f in dia.FileNames)
                        {
                            try
                            {
                                found_docs.Add(f);
                            }
                            catch (System.Security.SecurityException ex)
                            {
                                // The user lacks appropriate permissions to read files, discover paths, etc.
                                MessageBox.Show("Security error. Please contact your administrator for details.\n\n" +
                                    "Error message: " + ex.Message + "\n\n" +
                                    "Details (send to Support):\n\n" + ex.StackTrace
                                );
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Cannot display the image: " + f.Substring(f.LastIndexOfAny(new[] { '\\', '/' })) + ". You may not have permission to read the file, or " +
                                    "it may be corrupt.\n\nReported error: " + ex.Message);
                            }
                        }
                    else
                    {
                        MessageBox.Show("No files were selected.", "FILE SELECTION");
                        return doc_names;
                    }
            }
            else { found_docs = load_documents; }

            // One instance is built per file, in the order given. Each construction may read and
            // OCR the PDF and may open a replacement-file dialog.
            foreach (var f in found_docs)
            {
                var load_doc = new get_load_number_and_pod_title(f, dt_loads_holder);
                doc_names.Add(load_doc);
            }
            return doc_names;
        }

        public static List<find_bol_load_number> bol_load_number_finder(find_bol_load_number load_and_driver_info)
        {
            return new List<find_bol_load_number>();
        }


        /// <summary>
        /// One candidate load found from a document's stops, together with whether its BOL column
        /// is already filled.
        /// </summary>
        public class OCR_Load_Number_Finder
        {
            public string load_number { get; set; }
            public bool BOL_Present { get; set; }
        }
        /// <summary>
        /// Returns four values: the first candidate's trimmed load number, its BOL flag, every
        /// candidate newest first, and the path actually read, which can be a replacement chosen by
        /// the user. Page text is appended to any data_text passed in.
        /// </summary>
        public static (string, bool, List<OCR_Load_Number_Finder>, string) get_POD_load_number_OCR(string data_text, string file_path_BOL = "", string driver_number = "")
        {
            var load_number = "";
            var BOL_Present = false;
            var source_docs = new List<OCR_Load_Number_Finder>();
            var driver_number_and = "";
            var file_path_LOG = file_path_BOL;
            if (File.Exists(file_path_LOG))
                using (PdfReader reader = new PdfReader(file_path_LOG))
                {
                    // iTextSharp page numbers start at 1. Any page whose extraction throws is
                    // skipped and contributes no text.
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        try
                        {
                            ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                            string text = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                            text = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(text)));
                            data_text = data_text + text;
                        }
                        catch { }
                    }
                    reader.Close();
                }
            else if (string.IsNullOrWhiteSpace(data_text) && !File.Exists(file_path_LOG))
                using (OpenFileDialog dia = new OpenFileDialog() { Title = "Please Replace File Not Found:  " + new FileInfo(file_path_LOG).Name })
                    if (dia.ShowDialog() == DialogResult.OK)
                    {
                        file_path_LOG = dia.FileName;
                        using (PdfReader reader = new PdfReader(file_path_LOG))
                        {
                            for (int i = 1; i <= reader.NumberOfPages; i++)
                            {
                                ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                                try
                                {
                                    string text = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                                    text = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(text)));
                                    data_text = data_text + text;
                                }
                                catch { }
                            }
                            reader.Close();
                        }
                    }
            // Reached only when neither the passed text nor the file's own pages produced any
            // text.
            if (string.IsNullOrWhiteSpace(data_text) && File.Exists(file_path_LOG))
            {
                // A scan without text: reads the searchable copy that OCR makes of it, then deletes
                // the copy.
                var file_name = file_path_LOG; var new_file_name = ELNEBEX.BusinessLogic.Files.ReadBOL.CleanDocument(file_name);
                if (new_file_name != file_name)
                {
                    using (PdfReader reader = new PdfReader(new_file_name))
                    {
                        for (int i = 1; i <= reader.NumberOfPages; i++)
                        {
                            ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                            string text = PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                            text = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(text)));
                            data_text = data_text + text;
                        }
                        reader.Close();
                    }
                    try { File.Delete(new_file_name); } catch { }
                }
            }
            // With no text at all, the result is an empty number, false, an empty list and the
            // path.
            if (string.IsNullOrWhiteSpace(data_text)) return (load_number, BOL_Present, source_docs, file_path_LOG);

            // Double spaces are collapsed in a single pass, so four spaces end up as two.
            data_text = data_text.Replace("\n", " ").Replace("  ", " ");
            var details_found = new stop_address_date_time(data_text.ToUpper(), true);

            // Keeps only full addresses that contain a letter, each paired with the first run of
            // five or more digits, its zip.
            var zips_found = details_found.info_found_new.Where(found => found._group == "By_Full_Address").Where(found => Regex.IsMatch(found._value, @"[A-Z]{1,}")).Select(found => new { found, found._value, stop_zip = Regex.Match(found._value, @"[0-9]{5,}").Value }).ToList();
            var cities_found = details_found.info_found_new.Where(found => found._group == "Zips").Select(found => new { found, found._value, stop_zip = Regex.Match(found._value, @"[0-9]{5,}").Value }).ToList();
            var dates_found = details_found.info_found_new.Where(found => found._group == "Dates").Select(found => new { found, found._value, stop_date = (DateTime.TryParse(found._value, out DateTime parsed_date) ? parsed_date : default(DateTime)).ToString("yyyy-MM-dd") }).ToList();


            var stops_file = new List<string>();
            var stops_file_cities = new List<string>();
            var stopname_dist = new List<string>();
            var stopname_dist_cities = new List<string>();
            // The optional driver filter is appended to every load query below.
            if (driver_number != "")
            {
                var search_driver = Helper.get_driver(driver_number, Helper.master_Drivers);
                driver_number_and = " AND LoadDriver1 = '" + search_driver.Item1 + "'";
            }
            // At least two addresses are needed. Each zip adds a LIKE test on Stop1 through
            // Stop12, plus a Stop1-only test. With zips 75201 and 30301, the first query requires
            // any stop to contain either zip and Stop1 to contain 75201; it is then retried with
            // 30301 as Stop1.
            if (zips_found.Count() > 1)
            {
                foreach (var foundZip in zips_found)
                    if (!string.IsNullOrWhiteSpace(foundZip.stop_zip))
                    {
                        for (int ss = 1; ss < 13; ss++)
                            stops_file.Add(string.Format("Stop{0} LIKE '%{1}%'", ss, foundZip.stop_zip));
                        stopname_dist.Add("Stop1 LIKE '%" + foundZip.stop_zip + "%'");
                    }
            }
            if (cities_found.Count() > 1)
            {
                // found_now is incremented before the check, so at most 32 city entries are
                // processed before the loop stops.
                var found_end = 30; var found_now = -1;
                foreach (var foundCity in cities_found)
                {
                    found_now++;
                    if (!string.IsNullOrWhiteSpace(foundCity.stop_zip))
                    {
                        for (int ss = 1; ss < 13; ss++)
                            stops_file_cities.Add(string.Format("Stop{0} LIKE '%{1}%'", ss, foundCity.stop_zip));
                        stopname_dist_cities.Add("Stop1 LIKE '%" + foundCity.stop_zip + "%'");
                    }
                    if (found_now > found_end)
                        break;
                }
            }
            var stop_stats = string.Join(" OR ", stops_file.ToArray());
            var stop_citys = string.Join(" OR ", stops_file_cities.ToArray());

            var loads_found = new DataRow[] { };
            // No more than the first four zips are tried as the first stop, and the retries stop
            // at the first query that returns rows.
            if (stops_file.Count() > 0)
            {
                loads_found = Helper.master_Loads.Select("(" + stop_stats + ") AND " + stopname_dist[0] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist.Count() > 1)
                    loads_found = Helper.master_Loads.Select("(" + stop_stats + ") AND " + stopname_dist[1] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist.Count() > 2)
                    loads_found = Helper.master_Loads.Select("(" + stop_stats + ") AND " + stopname_dist[2] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist.Count() > 3)
                    loads_found = Helper.master_Loads.Select("(" + stop_stats + ") AND " + stopname_dist[3] + driver_number_and, "LoadDate DESC");
            }
            // City zips are tried only when the address zips produced no loads.
            if (stops_file_cities.Count() > 0 && loads_found.Count() < 1)
            {
                loads_found = Helper.master_Loads.Select("(" + stop_citys + ") AND " + stopname_dist_cities[0] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist_cities.Count() > 1)
                    loads_found = Helper.master_Loads.Select("(" + stop_citys + ") AND " + stopname_dist_cities[1] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist_cities.Count() > 2)
                    loads_found = Helper.master_Loads.Select("(" + stop_citys + ") AND " + stopname_dist_cities[2] + driver_number_and, "LoadDate DESC");
                if (loads_found.Count() < 1 && stopname_dist_cities.Count() > 3)
                    loads_found = Helper.master_Loads.Select("(" + stop_citys + ") AND " + stopname_dist_cities[3] + driver_number_and, "LoadDate DESC");
            }

            // A load counts as already having a BOL when its BOL column is not blank. Candidates
            // keep the newest-first order of the query.
            source_docs = loads_found.Select(dr => new { dr, bol_present = !string.IsNullOrWhiteSpace(dr["BOL"].ToString()) }).Select(a => new OCR_Load_Number_Finder() { load_number = a.dr["LoadNumber"].ToString(), BOL_Present = a.bol_present }).ToList();
            if (source_docs.Count() > 0)
            {
                load_number = source_docs[0].load_number.Trim();
                BOL_Present = source_docs[0].BOL_Present;
            }
            return (load_number, BOL_Present, source_docs, file_path_LOG);
        }
    }

}
