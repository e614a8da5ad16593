/*
 * Handles looking up a load on the form and parsing the extracted text of a rate confirmation.
 * When the load textbox loses focus, GetLoad_Leave relabels and recolors the save button by
 * whether the load exists, ignores repeat leaves, and either resets the form through Load_Loaded
 * or runs a BackgroundWorker while pumping UI messages until it ends. GetRateCon builds a
 * rate_con_read, guesses the broker from email domains counted in getAllLoads, and rebuilds the
 * stops from the most frequent address/date/time order. GetLoad reads one load and its documents
 * from MySQL into MiniLoad.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.read_documents;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.Drawing;
using System.ComponentModel;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Dapper;
using MySql.Data.MySqlClient;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {
        /// <summary>
        /// Runs when the load textbox is left. The button state is set before any early return, so
        /// it reflects the current load number even when the reload itself is skipped.
        /// </summary>
        private void GetLoad_Leave(object sender, EventArgs e)
        {
            #region load_changes_loading
            var MC = textBoxMC.Text.Trim();
            var load_number = textBoxLoad.Text.Trim();
            var invoice_number = "";
            var columns = sfDataGridStops.Columns;
            // Looked up once here and reused in the finally block, so the label there reflects
            // existence at the moment of leaving, not after the reload.
            var bool_does_load_exist = Helper.DoesLoadExist(load_number);

            // An "Add_New" column in the stops grid is the signal this method uses to treat the
            // form as entering a new load rather than editing one.
            var addnew_column = columns.Where(a => a.MappingName == "Add_New").Count();
            buttonSaveLoad.Enabled = true;
            // A new-load entry whose number is already stored is blocked: the save button is
            // disabled and turned red, and the duplicate label is shown.
            if (addnew_column > 0 && bool_does_load_exist == true)
            {
                gradientLabelDuplicateLoad.Visible = true;
                buttonSaveLoad.Text = "Duplicate Load";
                buttonSaveLoad.Enabled = false;
                buttonSaveLoad.BackColor = System.Drawing.Color.Red;
                buttonSaveLoad.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                if (bool_does_load_exist)
                {
                    buttonSaveLoad.Text = "Save Load Changes";
                    buttonSaveLoad.BackColor = System.Drawing.Color.Orange;
                    buttonSaveLoad.ForeColor = System.Drawing.Color.Black;
                    gradientLabelDuplicateLoad.Visible = false;
                }
                else
                {
                    gradientLabelDuplicateLoad.Visible = false;
                    buttonSaveLoad.Text = "Save New Load";
                    buttonSaveLoad.BackColor = System.Drawing.Color.Yellow;
                    buttonSaveLoad.ForeColor = System.Drawing.Color.Black;
                }
            }

            // A new load that is not stored yet has nothing to fetch, so the lookup is skipped and
            // only the button state set above applies.
            if (addnew_column > 0 && bool_does_load_exist == false)
            {
                return;
            }
            var this_leave_date_check = DateTime.Now;

            // Debounce: a leave within 1.5 seconds of the last accepted one is ignored. For
            // example, with an accepted leave at 10:00:00.000, a leave at 10:00:01.000 returns
            // here and one at 10:00:01.600 proceeds. The timestamp moves only when a leave is
            // accepted.
            if (this_leave_date_check < GetLoad_LeaveDate.AddMilliseconds(1500))
            {
                return;
            }
            GetLoad_LeaveDate = this_leave_date_check;
            // Set for the duration of the reload and cleared in finally, which runs also for the
            // early return inside the try.
            CurrentlyChangingLoads = true;
            try
            {
                invoice_number = textBoxInvoice.Text;
                // Falls back to an empty Load when no package has been loaded yet, so Load_Loaded
                // always receives an object.
                var ld = (MiniLoad == null || MiniLoad.Load == null ? new BusinessLogic.Load() : MiniLoad.Load);
                var stops = new List<Load.Stop>();
                // Without an MC, or with neither a load number nor an invoice number, the form is
                // reset to the current or an empty load with no stops instead of being looked up.
                if ((string.IsNullOrWhiteSpace(MC)) || (string.IsNullOrWhiteSpace(load_number) && (string.IsNullOrWhiteSpace(invoice_number))))
                {
                    Load_Loaded(ld, stops);
                    return;
                }
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += Bw_DoWork;
                bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
                bw.RunWorkerAsync();
                // The worker runs off the UI thread, but this loop keeps the handler from
                // returning until it finishes. DoEvents keeps the form responsive meanwhile, and
                // the completed handler can run while this method is still on the stack.
                while (bw.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            finally
            {
                #endregion load_changes_loading
                CurrentlyChangingLoads = false;
                // The grid's columns are read again because they may have changed while the worker
                // ran.
                var addnew_column_again = sfDataGridStops.Columns.Where(a => a.MappingName == "Add_New").Count();
                if (addnew_column_again > 0 && bool_does_load_exist == true)
                {
                    gradientLabelDuplicateLoad.Visible = true;
                }
                else
                {
                    gradientLabelDuplicateLoad.Visible = false;
                }
            }
        }

        #region proccess_rate_con
        /// <summary>
        /// Builds a rate_con_read from text extracted from a document. The source file's path is
        /// stored alongside it. The stop list from getStopData is kept unless at least two matching
        /// address/date/time triples are found, in which case those triples replace it.
        /// </summary>
        private rate_con_read GetRateCon(string extractedText, string rateConPath)
        {
            rate_con_read rate_Con = new rate_con_read();

            string source_data_read = extractedText;


            var load_just_read = newRateCon.load_Just_Read(extractedText);
            var source_data_formatted = newRateCon.format_text_read_for_load_number(extractedText);
            var info_found = new List<stop_address_date_time.date_based_time_address>();
            var stops_found = newRateCon.getStopData(extractedText, out info_found);
            #region setting_rate_Con_vars
            rate_Con.source_data_read = source_data_read;
            rate_Con.source_data_formatted = source_data_formatted;
            rate_Con.rate_con_path = rateConPath;
            rate_Con.load = load_just_read;
            rate_Con.stops = stops_found;
            rate_Con.info_found = info_found;
            var missingItems = rate_Con.isMissing; ;
            var valid = rate_Con.is_valid;
            List<string> broker_domain_name_check_list = new List<string>()
                    {
                        "bill",
                        "invoice",
                        "doc",
                        "ap"
                    };
            rate_Con.broker_invoice_email = rate_Con?.load?.load_emails?.Where(email => broker_domain_name_check_list.Where(a => email.ToLower().Contains(a)).ToList().Count > 0).FirstOrDefault();

            #endregion setting_rate_Con_vars


            // Yields the distinct domains, each with its leading '@', of the non-null load emails.
            // The broker loop below iterates these domains, not whole addresses.
            var _emails_used = (from str in rate_Con?.load?.load_emails where str != null select new { str = str, _domain = str.Substring(str.IndexOf('@')) }).GroupBy(a => a._domain, a => a.str, (key, g) => key).ToList();
            // Keeps tokens that look like "WORD WORD 12345" or like h:mm, plus every "Dates"
            // token, then drops the raw "Times" group.
            var _addresses_used_to_check = rate_Con.info_found.Where(st => Regex.IsMatch(st._value, @"[A-Z]{2,}\s[A-Z]{2,}\s[0-9]{5}") || Regex.IsMatch(st._value, @"[0-9]{1,2}\:[0-9]{1,2}") || st._group == "Dates").Where(st => st._group != "Times").ToList();
            // When no kept token has a group containing "Times", the raw "Times" tokens are added
            // back and everything is re-sorted by _index so the text order holds.
            if (_addresses_used_to_check.Where(a => a._group.Contains("Times")).ToList().Count < 1)
            {
                var _this_addresees_used_to_check = rate_Con.info_found.Where(st => st._group == "Times").ToList();
                _addresses_used_to_check.AddRange(_this_addresees_used_to_check.ToArray());
                _addresses_used_to_check = _addresses_used_to_check.OrderBy(a => a._index).ToList();
            }
            // Lists the token groups in text order, joined by dashes, for example
            // "By_Full_Address-Dates-Times_Formatted-By_Full_Address-Dates-Times_Formatted". The
            // candidate orders below are matched against this string.
            var _orders_used = string.Join("-", _addresses_used_to_check.Select(a => a._group).ToArray());
            List<string> possible_orders = new List<string>();

            // The Contains guards keep each order once, so the list ends with the six orderings of
            // By_Full_Address, Dates and Times_Formatted.
            if (!possible_orders.Contains("By_Full_Address-Dates-Times_Formatted")) { possible_orders.Add("By_Full_Address-Dates-Times_Formatted"); }
            if (!possible_orders.Contains("By_Full_Address-Times_Formatted-Dates")) { possible_orders.Add("By_Full_Address-Times_Formatted-Dates"); }
            if (!possible_orders.Contains("By_Full_Address-Times_Formatted-Dates")) { possible_orders.Add("By_Full_Address-Times_Formatted-Dates"); }
            if (!possible_orders.Contains("Dates-Times_Formatted-By_Full_Address")) { possible_orders.Add("Dates-Times_Formatted-By_Full_Address"); }
            if (!possible_orders.Contains("Dates-By_Full_Address-Times_Formatted")) { possible_orders.Add("Dates-By_Full_Address-Times_Formatted"); }
            if (!possible_orders.Contains("Dates-Times_Formatted-By_Full_Address")) { possible_orders.Add("Dates-Times_Formatted-By_Full_Address"); }
            if (!possible_orders.Contains("Times_Formatted-By_Full_Address-Dates")) { possible_orders.Add("Times_Formatted-By_Full_Address-Dates"); }
            if (!possible_orders.Contains("Dates-Times_Formatted-By_Full_Address")) { possible_orders.Add("Dates-Times_Formatted-By_Full_Address"); }
            if (!possible_orders.Contains("By_Full_Address-Dates-Times_Formatted")) { possible_orders.Add("By_Full_Address-Dates-Times_Formatted"); }
            if (!possible_orders.Contains("Times_Formatted-By_Full_Address-Dates")) { possible_orders.Add("Times_Formatted-By_Full_Address-Dates"); }
            if (!possible_orders.Contains("Times_Formatted-By_Full_Address-Dates")) { possible_orders.Add("Times_Formatted-By_Full_Address-Dates"); }
            if (!possible_orders.Contains("Times_Formatted-Dates-By_Full_Address")) { possible_orders.Add("Times_Formatted-Dates-By_Full_Address"); }
            if (!possible_orders.Contains("Times_Formatted-Dates-By_Full_Address")) { possible_orders.Add("By_Full_Address-Dates-Times_Formatted-"); }


            // Counts the occurrences of each escaped order in the group sequence. In the example
            // above, "By_Full_Address-Dates-Times_Formatted" matches twice, and
            // "Dates-Times_Formatted-By_Full_Address" matches once across the stop boundary.
            var Possible_Orders = (from _order in possible_orders
                                   select new { _order = _order, regexExp = Regex.Escape(_order) }
                                   into a select new { a = a, _match = Regex.Matches(_orders_used, "(" + a.regexExp + ")+") }
            into a
                                   select new { StopCount = a._match.Count, StopDataOrder = a.a._order, StopCollecton = a._match }).ToList();

            string brokerr = "";
            int counterBroker = 0;
            string exact_broker_address = "";
            string exact_broker_email = "";
            // Chooses the broker from the domain that appears in the most stored loads. The strict
            // ">" keeps the earlier domain on a tie. Each time a domain takes the lead, the
            // address and email found for the previous leader are cleared.
            foreach (string email in _emails_used)
            {
                string eml = email;

                if (eml == null)  // Skip null strings
                    continue;


                if (string.IsNullOrWhiteSpace(eml))
                    continue;

                // Gmail domains are skipped because such a shared domain would match loads from
                // unrelated brokers.
                if (eml.Contains("@gmail.com"))
                    continue;

                // Single quotes are doubled so the domain can sit inside the DataTable filter
                // literal.
                DataRow[] found_email_DataRow = getAllLoads.Select("EmailsETC LIKE '%" + eml.Replace("'", "''") + "%'");
                var count_found_email_DataRow = found_email_DataRow.Count();
                if (count_found_email_DataRow > counterBroker)
                {
                    // The broker name is read from the first matching row, which exists because
                    // the count exceeds counterBroker, which is at least 0.
                    brokerr = found_email_DataRow[0]["LoadBroker"].ToString();
                    exact_broker_address = "";
                    exact_broker_email = "";
                    // Collects the distinct non-blank invoice addresses among the rows whose
                    // EmailsETC contains the domain.
                    var invoiceAddress_broker = (from row in getAllLoads.AsEnumerable().Where(a => a["EmailsETC"].ToString().Contains(eml) && !string.IsNullOrWhiteSpace(a["LoadBrokerInvoiceAddress"].ToString())) select row["LoadBrokerInvoiceAddress"].ToString()).GroupBy(a => a, a => a, (key, g) => key).ToList();
                    if (invoiceAddress_broker.Count > 0)
                    {
                        try
                        {
                            foreach (string str in invoiceAddress_broker)
                            {
                                var _str_invoice = str.Split(',').ToList();
                                if (_str_invoice.Count == 4)
                                {
                                    try
                                    {
                                        // Uses the second comma part and the first two words of
                                        // the third part. For example, "A, B, ST 12345, C" gives
                                        // "B, ST 12345", which is looked for as "B ST 12345" in
                                        // the formatted text. A third part with one word throws,
                                        // and the catch skips that address.
                                        string str_address_city_state = _str_invoice[1].Trim() + ", " + _str_invoice[2].Trim().Split(' ')[0].Trim() + " " + _str_invoice[2].Trim().Split(' ')[1].Trim();
                                        if (rate_Con.source_data_formatted.Contains(str_address_city_state.Replace(",", "")))
                                        {
                                            exact_broker_address = str;
                                            break;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // When no address appears in the document, the first stored address is
                        // used.
                        if (exact_broker_address == "" && invoiceAddress_broker.Count > 0)
                        {
                            exact_broker_address = invoiceAddress_broker[0].Trim();
                        }
                    }

                    // Candidate invoice emails are taken the same way. The first one containing
                    // '@' that appears case-insensitively in the text wins, lowercased. Otherwise
                    // the first stored one is used, trimmed, with its case kept.
                    var invoiceEmail_broker = (from row in getAllLoads.AsEnumerable().Where(a => a["EmailsETC"].ToString().Contains(eml) && !string.IsNullOrWhiteSpace(a["LoadBrokerInvoiceEmail"].ToString())) select row["LoadBrokerInvoiceEmail"].ToString()).GroupBy(a => a, a => a, (key, g) => key).ToList();
                    if (invoiceEmail_broker.Count > 0)
                    {

                        foreach (string str in invoiceEmail_broker)
                        {
                            try
                            {
                                string str_email = str.ToLower();
                                if (str_email.Contains("@"))
                                {
                                    if (rate_Con.source_data_formatted.ToLower().Contains(str_email))
                                    {
                                        exact_broker_email = str.ToLower();
                                        break;
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        if (exact_broker_email == "" && invoiceEmail_broker.Count > 0)
                        {
                            exact_broker_email = invoiceEmail_broker[0].Trim();
                        }
                    }

                    counterBroker = count_found_email_DataRow;
                }
            }
            if (string.IsNullOrWhiteSpace(brokerr) == false)
            {
                #region latestBroker_checks
                rate_Con.Load_To_Save.LoadBroker = brokerr;
                // The address is saved only when it has a ", XX YYY" state-and-code tail such as
                // ", ST 12345". The email is saved even when empty.
                var exact_broker_address_has_state_and_zip = Regex.IsMatch(exact_broker_address, @"\,\s[A-Z]{2}\s[A-Z0-9]{3,}");
                if (exact_broker_address_has_state_and_zip)
                {
                    rate_Con.Load_To_Save.LoadBrokerInvoiceAddress = exact_broker_address;
                }
                rate_Con.Load_To_Save.LoadBrokerInvoiceEmail = exact_broker_email;
                #endregion
            }


            // Takes the order with the most occurrences. OrderByDescending is stable, so on a tie
            // the order listed first wins.
            var exact_order_stops = Possible_Orders.Where(a => a.StopCount > 0).OrderByDescending(a => a.StopCount).FirstOrDefault();
            List<newRateCon.load_stop> Stops = new List<newRateCon.load_stop>();
            System.Collections.Generic.List<object> StopssDuplicates = new System.Collections.Generic.List<object>();
            if (exact_order_stops != null)
            {
                // With a single occurrence, the stops from getStopData are kept.
                if (exact_order_stops.StopCount > 1)
                {
                    string order_of_stops = exact_order_stops.StopDataOrder;
                    for (int i = 0; i < _addresses_used_to_check.Count; i++)
                    {
                        List<string> order_of_stop_broken = order_of_stops.Split('-').ToList();
                        if (order_of_stop_broken.Count > 2)
                        {
                            if (i + 2 < _addresses_used_to_check.Count)
                            {
                                // When three consecutive tokens match the chosen order, they form
                                // one stop. The index then advances past all three (i + 2 here,
                                // plus the loop's increment).
                                if (_addresses_used_to_check[i]._group == order_of_stop_broken[0] &&
                                    _addresses_used_to_check[i + 1]._group == order_of_stop_broken[1] &&
                                    _addresses_used_to_check[i + 2]._group == order_of_stop_broken[2])
                                {
                                    var StopThis = new List<stop_address_date_time.date_based_time_address> { _addresses_used_to_check[i], _addresses_used_to_check[i + 1], _addresses_used_to_check[i + 2] };
                                    // Each field is taken from the token whose group name contains
                                    // "address", "date" or "time". A field with no matching token
                                    // becomes empty.
                                    var stop_address = StopThis.Where(a => a._group.ToLower().Contains("address")).Select(a => a._value).FirstOrDefault() ?? "";
                                    var stop_date = StopThis.Where(a => a._group.ToLower().Contains("date")).Select(a => a._value).FirstOrDefault() ?? "";
                                    var stop_time = StopThis.Where(a => a._group.ToLower().Contains("time")).Select(a => a._value).FirstOrDefault() ?? "";

                                    newRateCon.load_stop _stopThis = new newRateCon.load_stop { Address = stop_address, Date = stop_date, Time = stop_time };
                                    if (Stops.Where(a => a.stop_key + a.Address == _stopThis.stop_key + _stopThis.Address).Count() > 0)
                                    {
                                        StopssDuplicates.Add(_stopThis.stop_key + _stopThis.Address);
                                    }
                                    Stops.Add(_stopThis);
                                    i = i + 2;
                                }
                            }
                        }
                    }
                    if (StopssDuplicates.Count > 0)
                    {
                        // Every stop whose stop_key plus Address repeats is removed, including its
                        // first occurrence, not only the extra copies.
                        Stops = Stops.Where(a => !StopssDuplicates.Contains(a.stop_key + a.Address)).ToList();
                    }
                    rate_Con.stops = Stops;
                }
            }

            // Renumbers the stops 1, 2, 3… in list order, whichever source they came from.
            for (int i = 0; i < rate_Con.stops.Count; i++)
            {
                rate_Con.stops[i].StopNumber = i + 1;
            }

            return rate_Con;
        }
        #endregion proccess_rate_con

        #region MiniLoading
        /// <summary>
        /// Fetches one load and its documents for an MC. It returns them and also stores them in
        /// MiniLoad. A non-blank invoice number replaces the load number as the filter, and the
        /// documents are then matched through a subquery on the loads carrying that invoice number.
        /// </summary>
        private Form1.selectedLoadPackage GetLoad(string MC, string load_number, string invoice_number = "")
        {


            string where_clause = "LoadNumber = @LoadNumber";
            string where_clause_docs = "LoadNumber = @LoadNumber";
            if (!string.IsNullOrWhiteSpace(invoice_number))
            {
                where_clause = "LoadInvoiceNumber = @InvoiceNumber";
                where_clause_docs = "LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = @MC AND " + where_clause + ")";
            }
            string sqlLoad = "SELECT " + Helper.masterSelectLoad + " FROM tblLoads1 WHERE LoadThisCo = @MC AND " + where_clause;
            // Only documents whose Doc_Dept is '1001' and whose Doc_MC equals the MC are read.
            string sqlDocs = "SELECT Doc_ID,Doc_Name,Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time,Doc_Expiry_Date FROM tblTestDocs WHERE Doc_MC = @MC AND Doc_Dept = '1001' AND " + where_clause_docs;
            // Null arguments become empty strings before they are bound as Dapper parameters.
            var sqlParameters = new { MC = MC ?? "", LoadNumber = load_number ?? "", InvoiceNumber = invoice_number ?? "" };
            Load load = new Load();
            List<Doc_ELNEBEX> docs = new List<Doc_ELNEBEX>();
            // MiniLoad is reset to an empty package first. A failed query therefore returns that
            // empty package rather than the previously loaded one.
            MiniLoad = new Form1.selectedLoadPackage()
            {
                Load = load,
                Docs = docs,
            };
            using (IDbConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    // Only the first row is used. With no rows, indexing throws, the catch below
                    // absorbs it, and the empty package is returned.
                    load = conn.Query<Load>(sqlLoad, sqlParameters).ToList()[0];
                    docs = conn.Query<Doc_ELNEBEX>(sqlDocs, sqlParameters).ToList();
                    // MiniLoad is replaced only when the row carries a non-blank LoadNumber.
                    if (load.LoadNumber != null && !string.IsNullOrWhiteSpace(load.LoadNumber))
                    {
                        MiniLoad = new Form1.selectedLoadPackage()
                        {
                            Load = load,
                            Docs = docs,
                        };
                    }
                }
                catch (Exception e)
                {

                }
            }
            return MiniLoad;
        }
        #endregion
        #region UIChanges
        /// <summary>
        /// Shared by both close buttons. The sender decides which viewer panel is hidden.
        /// </summary>
        private void buttonCloseDocViewer_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            if (button == buttonCloseDocViewer)
            {
                gradientPanelExtDocDisplay.Visible = false;
            }
            if (button == buttonCloseBOLViewer)
            {
                gradientPanelExtDocDisplayBOL.Visible = false;
            }

        }

        /// <summary>
        /// Shared by both viewer panels. Entering a panel stretches it to the tab control's height.
        /// </summary>
        private void gradientPanelExtDocDisplay_MouseEnter(object sender, EventArgs e)
        {
            var _grad = (GradientPanelExt)sender;
            if (_grad == gradientPanelExtDocDisplay)
            {
                gradientPanelExtDocDisplay.Height = tabControlAdv1.Height;
            }
            if (_grad == gradientPanelExtDocDisplayBOL)
            {
                gradientPanelExtDocDisplayBOL.Height = tabControlAdv1.Height;
            }
        }
        #endregion
    }
}
