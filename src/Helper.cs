/*
 * Holds application-wide static state for the WinForms client, such as open form instances, window
 * handles, layout sizes, note and load keepers, payment tables and the current carrier. It also
 * provides helpers that work from that state: date and time regex sources, a carrier authorization
 * check, a MySQL update of each load's last delivery stop, a scrape of the FMCSA SAFER carrier
 * snapshot, and setup of Syncfusion autocomplete lists for brokers and drivers. The SQL helpers
 * filter by Helper.carrier.MC, so that tuple must be filled before they are called. The
 * autocomplete helpers read master_Brokers and master_Drivers and expect those tables to hold the
 * columns they index by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.companyCarrier;
using static ELNEBEX.BusinessLogic.companyCarrier.bankDetails;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;

namespace ELNEBEX
{
    public static partial class Helper
    {
        #region Expandable Window Forms

        //Form Settlements
        public static frmSettlementsNew frm_Settlements;

        //Form Expense
        public static frmAddExpenseNew frm_Expenses;

        //Form Adjustments
        public static frmAdjustmentsNew frm_Adjustments;

        //Form Deposits
        public static frmDriverTruckDeposit frm_Deposits;

        public static Control txtAffectedByEdit;

        #endregion

        //make a list of us states
        public static System.Data.DataTable us_states = new System.Data.DataTable();

        //Regex for dates
        public static string date_regex
        {
            // Builds one alternation covering three kinds of date text. The first is a month name
            // followed by day and year, or day, month name and year. The second is slash forms
            // such as d/m/yy. The third is dashed or spaced numeric forms such as yyyy-mm-dd, or
            // day and month with an optional year. Month names appear only in upper case, so
            // lower-case input matches only if the caller upper-cases it or passes a
            // case-insensitive option.
            get
            {
                // Full month names come before their three-letter forms, so the full name is tried
                // first. The separators are an optional space, hyphen, comma and period, allowed
                // only in that fixed order. The year is two to four digits.
                string date1 = "(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\\s?\\-?\\,?\\.?[0-9]{1,2}\\s?\\-?\\,?\\.?[0-9]{2,4}";
                string date2 = "[0-9]{1,2}\\s?\\-?\\,?\\.?(JANUARY|FEBRUARY|MARCH|APRIL|MAY|JUNE|JULY|AUGUST|SEPTEMBER|OCTOBER|NOVEMBER|DECEMBER|JAN|FEB|MAR|APR|MAY|JUN|JUL|AUG|SEP|OCT|NOV|DEC)+\\s?\\-?\\,?\\.?[0-9]{2,4}";
                // The order of the alternatives matters for leftmost-first matching. The slash
                // form with a required year is tried before the shorter d/mm form, so a full slash
                // date is not cut short to its first two parts.
                return "(" + date1 + "|" + date2 + "|[0-9]{1,2}/[0-9]{1,2}(/[0-9]{2,4})|[0-9]{2,4}\\-[0-9]{2}\\-[0-9]{2}|[0-9]{2,4}\\s[0-9]{2}\\s[0-9]{2}|[0-9]{2}\\s[0-9]{2}\\s([0-9]{2,4})?|[0-9]{1,2}\\/[0-9]{2}|[0-9]{1,2}\\-[0-9]{2}\\-([0-9]{4})?)";
            }
        }

        //regex for time
        public static string time_regex
        {
            // Alternatives accept hh:mm with AM or PM, an hour with AM or PM, a dashed hour range
            // with an optional AM or PM, plain h:mm or hh:mm, and a four-digit block set off by
            // whitespace, such as " 1430 ".
            get
            {
                return "(\\b[0-9]{1,2}\\:[0-9]{1,2}\\s?(AM|PM)+\\b|\\b[0-9]{1,2}\\s?(AM|PM)+\\b|\\b[0-9]{1,2}\\-[0-9]{1,2}\\b(AM|PM)?|[0-9]{1,2}:[0-9]{2}|\\b\\s[0-9]{4}\\s\\b|\\b\\s[0-9]{4}\\b)";
            }
        }

        /// <summary>
        /// Returns true only when tblAuthorizedMC has a row for the current carrier MC whose
        /// MC_Status is exactly "Authorized". When there is no row, or the status is anything else,
        /// it returns false.
        /// </summary>
        public static bool IsCarrierAuthorized()
        {
            bool isCarrierAuthorized = false;

            // Only the first returned row is examined, so if the table holds duplicate MC rows,
            // the other rows are ignored.
            System.Data.DataTable thisMCdt = getData.get_dt($"SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = '{Helper.carrier.MC}'");
            if (thisMCdt.Rows.Count > 0)
            {
                if (thisMCdt.Rows[0]["MC_Status"].ToString() == "Authorized")
                {
                    isCarrierAuthorized = true;
                }
                else
                {
                    isCarrierAuthorized = false;
                }
            }
            // The result is also written to Form1.still_authorized on every call, including when
            // no row was found, so that flag always reflects the latest check.
            Form1.still_authorized = isCarrierAuthorized;
            return isCarrierAuthorized;
        }

        //master data tables
        public static System.Data.DataTable MCs_Setup = new System.Data.DataTable();

        public static string updateLoadsNow = "";
        public static string updateLoadsNowTime = "";
        public static string clearLoadDisplay = "";

        public static string note_dept = "";
        public static string note_owner_id_number = "";
        public static string note_elnebex_user_id = "";
        public static System.Data.DataTable dt_Notes_Notes = new System.Data.DataTable();
        public static string user_to_view_all_notes = "";
        /// <summary>
        /// Starts as an empty list and two empty strings, so readers can use the parts before
        /// anything assigns this holder.
        /// </summary>
        public static (List<string> users, string showmoretext, string showlesstext) getPendingStatementsHolder = (new List<string>(), "", "");

        public static string theRateCon = "";

        public static string loadNumberKeeper = "";
        public static string load_number_for_edit = "";

        //global control for windows layout of expandables
        public static int formHeight;
        public static int formWidth;
        /// <summary>
        /// This is a relative path, so it resolves against the process working directory and not
        /// the executable's folder.
        /// </summary>
        public static string formHeightWidthFile = @"Resources/frmExpandable.txt";
        public static int rateConLeft;
        public static int rateConWidth;
        //window handles
        public static IntPtr displayHandle;
        public static IntPtr displayHandleNewBOL;
        public static IntPtr displayHandleNewRateCon;
        public static IntPtr expense_new_handle;
        public static IntPtr driverTruckDeposit_new_handle;
        public static IntPtr frmLogin_handle;
        public static IntPtr settlement_handle;

        public static BusinessLogic.Load_Data current_load;

        //global data access variables for stored procedures
        public static string thisCompName;
        public static string thisCompNameEmail;

        public static string selectedDriverNumber;
        public static string ip_address;
        public static string local_ip_address;
        public static string webAppDriverAuto;

        public static BusinessLogic.writeChecks.payment_Input pmtData;

        //payment master values
        public static System.Data.DataTable settlements_master_BankList;
        public static System.Data.DataTable settlements_master_FeeOptions;
        public static System.Data.DataTable settlements_master_PaymentMethods;

        //carrier & banking infomaion for payments
        public static (string MC, string dot_number, string Reference_Number, company carrEx, string accountNumber, string billingAccountNumber, string companyName) carrier;
        public static factoringCompany factoring_company;
        public static List<bankDetail> banks;



        /// <summary>
        /// Plain holder for fields scraped from the SAFER snapshot. Each property starts as an
        /// empty string, but the parser assigns the results of null-conditional calls, so a field
        /// whose pattern found no match ends up null.
        /// </summary>
        public class FMCSACarrierInfo
        {
            public string MC { get; set; } = "";
            public string DOT { get; set; } = "";
            public string LegalName { get; set; } = "";
            public string DBA_Name { get; set; } = "";
            public string AddressPhysical { get; set; } = "";
            public string AddressMailing { get; set; } = "";
            public string Phone { get; set; } = "";
            public string Trucks { get; set; } = "";
            public string Drivers { get; set; } = "";
            public string MCS_150_Form_Date { get; set; } = "";
        }

        /// <summary>
        /// Sets LoadLastDelivery to the highest-numbered stop that is not NULL. COALESCE checks
        /// Stop12 down to Stop1, so a load with Stop1 to Stop3 filled and the rest NULL gets Stop3.
        /// An empty string is not NULL, so a blank higher stop would still win.
        /// </summary>
        public static void UpdateLoadLastDeliveryAddress(bool updateAllLoads = false)
        {
            string sqlLoadUpdate = "";

            // In the default mode, the update is limited to this carrier's loads selected by a
            // pattern test on LoadLastDelivery against two commas. The matching load numbers are
            // fetched first and then fed into an IN list.
            if (!updateAllLoads)
            {
                List<string> loadNumbers = DataAccess.DapperAccess.dt_getMySQL($"SELECT LoadNumber FROM tblLoads1 WHERE NOT(LoadLastDelivery) LIKE '%,%,%' AND LoadThisCo = '{Helper.carrier.MC}'", "").AsEnumerable().Select(row => row["LoadNumber"].ToString()).ToList();
                if (loadNumbers.Count > 0)
                {
                    // Quotes and joins the numbers, so loads A1 and B2 become 'A1','B2' for the IN
                    // clause.
                    string loadNumberString = "'" + string.Join("','", loadNumbers.ToArray()) + "'";

                    sqlLoadUpdate = $"UPDATE tblLoads1 SET LoadLastDelivery = COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) WHERE LoadThisCo = '{Helper.carrier.MC}' AND LoadNumber IN({loadNumberString})";
                }
            }
            else if (updateAllLoads)
            {
                // With updateAllLoads, every load of the current carrier is rewritten with no
                // pre-selection.
                sqlLoadUpdate = $"UPDATE tblLoads1 SET LoadLastDelivery = COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) WHERE LoadThisCo = '{Helper.carrier.MC}'";
            }

            // Stays empty when the default mode finds no loads, so no UPDATE is sent in that case.
            if (!string.IsNullOrWhiteSpace(sqlLoadUpdate))
                DataAccess.DapperAccess.updateDataSQLMySQL(sqlLoadUpdate, "");
        }



        /// <summary>
        /// Looks up a carrier on SAFER by MC, or by DOT when a DOT is given, since the DOT URL
        /// replaces the MC one. It then regex-parses the text of the first matching HTML table into
        /// an FMCSACarrierInfo. If both inputs are blank, or the page has no tables, it returns an
        /// info object with every field empty.
        /// </summary>
        public static FMCSACarrierInfo GetCarrierDataFromFMCSA(string mc_number, string dot_number)
        {
            FMCSACarrierInfo info = new FMCSACarrierInfo();

            var url = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string={mc_number}";

            if (!string.IsNullOrWhiteSpace(mc_number) || !string.IsNullOrWhiteSpace(dot_number))
            {
                if (!string.IsNullOrWhiteSpace(dot_number))
                    url = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string={dot_number}";

                var web = new HtmlWeb();
                var doc = web.Load(url);


                // HtmlAgilityPack's SelectNodes returns null rather than an empty collection when
                // nothing matches, which is why the next check exists.
                var tables = doc.DocumentNode.SelectNodes("//table");

                if (tables == null)
                    return info;

                // Tables come in document order, and an outer table's InnerText includes any
                // nested tables. So an enclosing table can satisfy the tests before the inner
                // table does.
                foreach (HtmlNode table in tables)
                {
                    // Leading zeros are stripped so that 012345 still matches page text showing
                    // 12345. A null or empty mc_number becomes an empty string, which every table
                    // contains, so a DOT-only lookup takes the first table with a DOT match.
                    if(table.InnerText.Contains((mc_number ?? "").TrimStart('0')))
                    {
                        var dot = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(DOT Number:)+\s?[0-9]{4,}");
                        var mc = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(MC-)+[0-9]{4,}");
                        var legalName = System.Text.RegularExpressions.Regex.Matches(table.InnerText.Replace("&nbsp;", ""), @"(Legal Name:)+[0-9A-Za-z\s\,\.\-\#\&]{6,}");
                        var dbaName = System.Text.RegularExpressions.Regex.Matches(table.InnerText.Replace("&nbsp;", ""), @"(DBA Name:)+[0-9A-Za-z\s\,\.\-\#\&]{4,}");
                        // Non-breaking spaces and runs of two to four spaces are first collapsed
                        // to single spaces. The address match then has to end at a five-digit code
                        // or at two three-character alphanumeric groups.
                        var physicalAddress = System.Text.RegularExpressions.Regex.Matches(table.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Physical Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        var mailingAddress = System.Text.RegularExpressions.Regex.Matches(table.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Mailing Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        var phone = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(Phone:)+[0-9\-\(\)\s]{10,}");
                        var trucks = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(Power Units:)+[0-9\s]{1,}");
                        var drivers = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(Drivers:)+[0-9\s]{1,}");
                        var formDate = System.Text.RegularExpressions.Regex.Matches(table.InnerText, @"(MCS-150 Form Date:)+\s?[0-9A-Z\-\\]{4,}");

                        // Fields are read only from a table whose text has a "DOT Number:" label
                        // with at least four digits. The break below stops the scan at the first
                        // such table.
                        if(dot.Count > 0)
                        {
                            dot_number = dot.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault().Replace("DOT Number:", "").Trim();
                            int mcDigits; 
                            // Strips "MC-", parses the digits and formats them as six digits, so
                            // MC-12345 becomes 012345. When there is no MC match, null goes to
                            // TryParse, which fails, so the value formatted is 0.
                            info.MC = (int.TryParse(mc.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("MC-", ""), out mcDigits) ? mcDigits : 0).ToString("00000#");
                            info.DOT = dot.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("DOT Number:", "").Trim();
                            info.LegalName = legalName.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Legal Name:", "").Trim();
                            info.DBA_Name = dbaName.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("DBA Name:", "").Trim();
                            // Line breaks become commas and doubled spaces are reduced. Any 'P'
                            // characters and commas at either end are then trimmed off the
                            // physical address.
                            info.AddressPhysical = physicalAddress.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Physical Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ").Trim('P').Trim(',').Trim();
                            info.AddressMailing = mailingAddress.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Mailing Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ");
                            info.Phone = phone.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Phone:", "").Trim();
                            info.Trucks = trucks.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Power Units:", "").Trim();
                            info.Drivers = drivers.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("Drivers:", "").Trim();
                            info.MCS_150_Form_Date = formDate.Cast<System.Text.RegularExpressions.Match>().Select(dd => dd.Value).FirstOrDefault()?.Replace("MCS-150 Form Date:", "").Trim();

                            break;
                        }
                    }                    
                }
            }

            return info; 
        }

        //function to support broker autocomplete
        public static void SetupBrokerAutoComplete(System.Windows.Forms.TextBox BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteBroker)
        {
            // Projects each broker row, sorted by name, into six columns. The first three are
            // name, DBA name and invoice address. The other three are name variants: an
            // alphanumeric form, the name with periods turned into spaces, and the name with
            // periods removed, so A.B. Co gives "A B  Co" and "AB Co".
            var sourceBroker = DataTableExtensions.AsEnumerable(master_Brokers)
            .OrderBy(row => row["BrName"].ToString())
            .Select(row => new { 
                              BrName = row["BrName"].ToString(), 
                              BrDBA_Name = row["BrDBA_Name"].ToString(), 
                              BrAddress = row["BrokerLineAddressInvoice"].ToString(), 
                              BrMatchingCol4 = row["BrNameAlphaNumeric"].ToString(), 
                              BrMatchingCol5 = row["BrName"].ToString().Replace(".", " "),
                              BrMatchingCol6 = row["BrName"].ToString().Replace(".", "")
                    })
            .ToList();
            autoCompleteBroker.EnableDuplicateValues = true;
            autoCompleteBroker.DataSource = sourceBroker;
            autoCompleteBroker.SetAutoComplete(BrokerTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.AutoSuggest | Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteBroker.RefreshColumns();
            // The index numbers below follow the order of the six projected properties. Columns 3
            // to 5, which hold the name variants, are hidden, and only column 0 is marked as the
            // matching column.
            if (autoCompleteBroker.Columns.Count > 0)
            {
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteBroker.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteBroker.PreferredWidth = 650;
                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;
                autoCompleteBroker.Columns[0].MinColumnWidth = 175;
                autoCompleteBroker.Columns[1].MinColumnWidth = 175;
                autoCompleteBroker.Columns[2].MinColumnWidth = 300;
                autoCompleteBroker.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
            }
        }

        //function to support broker autocomplete
        public static void SetupBrokerAutoComplete(System.Windows.Forms.ComboBox BrokerComboBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteBroker)
        {
            // Uses the same projection, column layout and styling as the TextBox overload; the
            // only difference is that the suggestions are attached to a ComboBox.
            var sourceBroker = DataTableExtensions.AsEnumerable(master_Brokers)
            .OrderBy(row => row["BrName"].ToString())
            .Select(row => new {
                              BrName = row["BrName"].ToString(),
                              BrDBA_Name = row["BrDBA_Name"].ToString(),
                              BrAddress = row["BrokerLineAddressInvoice"].ToString(),
                              BrMatchingCol4 = row["BrNameAlphaNumeric"].ToString(),
                              BrMatchingCol5 = row["BrName"].ToString().Replace(".", " "),
                              BrMatchingCol6 = row["BrName"].ToString().Replace(".", "")
                    })
            .ToList();
            autoCompleteBroker.EnableDuplicateValues = true;
            autoCompleteBroker.DataSource = sourceBroker;
            autoCompleteBroker.SetAutoComplete(BrokerComboBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.AutoSuggest | Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteBroker.RefreshColumns();
            if (autoCompleteBroker.Columns.Count > 0)
            {
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteBroker.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteBroker.PreferredWidth = 650;
                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;
                autoCompleteBroker.Columns[0].MinColumnWidth = 175;
                autoCompleteBroker.Columns[1].MinColumnWidth = 175;
                autoCompleteBroker.Columns[2].MinColumnWidth = 300;
                autoCompleteBroker.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
            }
        }

        //function to support driver autocomplete
        public static void SetupDriverAutoComplete(System.Windows.Forms.TextBox DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteDriver)
        {
            // Holds active drivers only, meaning rows whose EndDate is blank, ordered by full
            // name.
            var sourceDriver = DataTableExtensions.AsEnumerable(master_Drivers)
            .Where(row => string.IsNullOrWhiteSpace(row["EndDate"].ToString()))
             .OrderBy(row => row["FullName"].ToString())
             .Select(row => new
             {
                 ColumnDriverNumber = row["DriverNumber"].ToString(),
                 ColumnFullName = row["FullName"].ToString(),
                 ColumnCell = row["CellPhone"].ToString(),
                 ColumnEmail = row["EmailAddress"].ToString()
             })
             .ToList();

            // Lists every driver with a Status of "" when EndDate is blank and "Not Active"
            // otherwise. Sorting by Status and then Name puts all active drivers first, so active
            // Zed is listed before inactive Amy.
            var driversByStatus = DataTableExtensions.AsEnumerable(master_Drivers)
            .Select(row => new {
                row,
                _Status = String.IsNullOrWhiteSpace(row["EndDate"].ToString()) ? "" : "Not Active"
            })
            .OrderBy(row => row.row["FullName"].ToString())
            .Select(a => new
            {
                Status = a._Status,
                Number = a.row["DriverNumber"].ToString(),
                Name = a.row["FullName"].ToString(),
                Phone = a.row["CellPhone"].ToString(),
                Email = a.row["EmailAddress"].ToString()
            })
            .ToList()
            .OrderBy(a => a.Status)
             .ThenBy(a => a.Name)
             .Select(a => a)
             .ToList();

            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = driversByStatus;
            autoCompleteDriver.SetAutoComplete(DriverTextBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.AutoSuggest | Syncfusion.Windows.Forms.Tools.AutoCompleteModes.SuggestAppend);
            autoCompleteDriver.RefreshColumns();
            // Automatic sorting is turned off so the active-first order built above is kept in the
            // popup.
            autoCompleteDriver.AutoSortList = false;
            if (autoCompleteDriver.Columns.Count > 0)
            {
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[4].Visible = true;
                // The columns are Status, Number, Name, Phone and Email, so index 1 makes the
                // driver number the matching column, and index 2 gives Name the widest minimum
                // width.
                autoCompleteDriver.Columns[1].MatchingColumn = true;
                autoCompleteDriver.ShowColumnHeader = true;
                autoCompleteDriver.HeaderFont = new Font("Segoe UI Semibold", 9.25F);
                autoCompleteDriver.ItemFont = new Font("Segoe UI", 8.25F);
                autoCompleteDriver.PreferredWidth = 500;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[2].MinColumnWidth = 200;
                autoCompleteDriver.Columns[0].MinColumnWidth = 75;
                autoCompleteDriver.Columns[1].MinColumnWidth = 100;
            }
            // This style is set outside the column check, so it is applied even when the list
            // produced no columns.
            autoCompleteDriver.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Office2016Colorful;
        }

    }
}
