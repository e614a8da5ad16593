/*
 * A Windows form for registering a new carrier, built around a vertical input grid whose rows pair
 * a "class" field name with an "Input" value. Finishing an edit on row index 1 loads the public
 * carrier snapshot page from safer.fmcsa.dot.gov for the typed MC number, pulls fields out of the
 * matching HTML table with regular expressions, and rejects numbers that are not found or are
 * already in tblThisCo. Otherwise it writes the fetched values back into the grid. Each edit
 * rebuilds the shared _client from the grid and mirrors it into the text boxes. Saving generates a
 * random registration code, checks required fields and the factoring company against the side
 * list, inserts _client into tblNewClient, writes the setup details to a text file and resets the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.Setups;
using ELNEBEX.DataAccess;

namespace ELNEBEX.UI
{
    public partial class frmRegisterNewCarrier : Form
    {
        /// <summary>
        /// Shared state for the whole form: the lookup, the edit handler, the factoring click and
        /// the save handler all replace it, and SaveInfo inserts whatever it holds at the moment it
        /// runs.
        /// </summary>
        public NewClient _client = new NewClient();

        /// <summary>
        /// Starts with a fixed value and is overwritten each time the MC row is edited;
        /// GetCarrierInfoFromFMCSA takes its own mc_number parameter instead of reading this field.
        /// </summary>
        string mc_number = "062837";
        /// <summary>
        /// Query prefix only; the MC number is appended when the request is made.
        /// </summary>
        string url_MC = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string=";
        static bool ROWS_AFTER_INSERT = false;
        public frmRegisterNewCarrier()
        {
            InitializeComponent();
            // Integer arithmetic, so a 1040 px working area gives 1040 * 2 / 3 = 693 px.
            Height = Screen.PrimaryScreen.WorkingArea.Height * 2 / 3;
            StartPosition = FormStartPosition.CenterScreen;
            var bpp = Screen.PrimaryScreen.BitsPerPixel;
            //Set Background color
            BackColor = appColors.inputs_BackColor2;


        }

        private void frmRegisterNewCarrier_Load(object sender, EventArgs e)
        {
            // The loops below expect every non-new row to have a non-null "class" cell naming a
            // NewClient property, plus an "Input" cell holding its value.
            NewClient.setupInputDataDGV_Vertical(dataGridViewNewCarrier, string.Empty, string.Empty, null);

            // Field names are compared exactly and case-sensitively against the "class" cell, so a
            // renamed property silently loses its lock.
            List<string> disabled = "NewClient_ID,CompanyName,FactoringCompany,Reg_Code,submittedBy,DOT_Number".Split(',').ToList();
            foreach (DataGridViewRow dr in dataGridViewNewCarrier.Rows)
            {
                if (dr.IsNewRow) { continue; }
                string field = dr.Cells["class"].Value.ToString();
                // Locking, the factoring placeholder and the user name are applied only when
                // Helper.carrier.Item1 differs from "010104"; otherwise the rows stay as the setup
                // call left them.
                if(Helper.carrier.Item1 != "010104" && disabled.Contains(field))
                {
                    dr.Cells["Input"].ReadOnly = true;
                    // The placeholder is what the save handler later searches for in the factoring
                    // list, so saving passes only if that list contains a row with exactly this
                    // name or the user picks another.
                    if(field == "FactoringCompany" && string.IsNullOrWhiteSpace(dr.Cells["Input"].Value.ToString()))
                    {
                        dr.Cells["Input"].Value = "NO FACTORING COMPANY";
                    }
                    if (field == "submittedBy")
                    {
                        dr.Cells["Input"].Value = BusinessLogic.time_settings.time.getUserName();
                    }
                }
            }

            lblNewClientID.Text = "New Client I D";
            lblMCNumber.Text = "M C Number";
            lblEINNumber.Text = "E I N Number";
            lblCompanyName.Text = "Company Name";
            lblCompanyAddress.Text = "Company Address";
            lblCompanyCity.Text = "Company City";
            lblCompanyState.Text = "Company State";
            lblCompanyZip.Text = "Company Zip";
            lblCompanyEmail.Text = "Company Email";
            lblCompanyTelephone.Text = "Company Telephone";
            lblCompanyContactName1.Text = "Company Contact Name1";
            lblContactFirstName.Text = "Contact First Name";
            lblContactLastName.Text = "Contact Last Name";
            lblContactEmail.Text = "Contact Email";
            lblContactTelephone.Text = "Contact Telephone";
            lblRegCode.Text = "Reg Code";
            lblReferredBy.Text = "Referred By";
            lblInfoSource.Text = "Info Source";
            lblSubmittedBy.Text = "Submitted By";
            lblPromotionCode.Text = "Promotion Code";
            lblNumberOfTrucks.Text = "Number Of Trucks";
            lblFactoringCompany.Text = "Factoring Company";
            lblNumberOfDrivers.Text = "Number Of Drivers";
            lblDOTNumber.Text = "D O T Number";
            // FName is the only visible column; it is what the click handler copies into the grid
            // and what the save check matches against.
            dataGridViewFactoringCompanies.DataSource = getData.get_dt("SELECT FName,FNumber FROM tblConfiguredFactoringCo ORDER BY FName ASC");
            dataGridViewFactoringCompanies.EnableHeadersVisualStyles = false;
            dataGridViewFactoringCompanies.Columns["FNumber"].Visible = false;
            dataGridViewFactoringCompanies.Columns["FName"].HeaderText = "FACTORING COMPANIES";
            dataGridViewFactoringCompanies.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewFactoringCompanies.AllowUserToAddRows = false;
            dataGridViewFactoringCompanies.BackgroundColor = BackColor;
            dataGridViewFactoringCompanies.BorderStyle = BorderStyle.None;
            // Reuses the input grid's default cell style so both grids' headers look alike.
            dataGridViewFactoringCompanies.ColumnHeadersDefaultCellStyle = dataGridViewNewCarrier.DefaultCellStyle;
        }

        /// <summary>
        /// Resets _client first, so every early exit (load exception, no tables, no matching table,
        /// no DOT number) leaves it with an empty MC_Number, which the caller reads as "not found".
        /// </summary>
        private void GetCarrierInfoFromFMCSA(string mc_number, string url_url)
        {
            _client = new NewClient();

            string url_MC = Helper.publicSite("safer.fmcsa.dot.gov") + "/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string=" + mc_number;

            // The request actually goes to url_url followed by the MC number.
            url_MC = url_url + mc_number;

            var doc = new HtmlAgilityPack.HtmlWeb();
            HtmlAgilityPack.HtmlDocument document;
            // Network or parse failures are swallowed, and the method returns with the fresh empty
            // _client.
            try { document = doc.Load(url_MC); }
            catch (Exception) { return; }
            var tables = document.DocumentNode.SelectNodes("//table");
            if(tables == null)
            {
                return;
            }

            foreach (var n in tables)
            {
                if (n != null)
                {
                    // A table is chosen when its text contains the MC number without leading
                    // zeros, for example "062837" is searched as "62837".
                    if (n.InnerText.Contains(mc_number.TrimStart('0')))
                    {
                        // Each pattern anchors on a label in the table text and then takes a
                        // minimum run of allowed characters; the phone pattern, for instance,
                        // needs at least 10 digits, dashes, parentheses or spaces.
                        var dot_number = Regex.Matches(n.InnerText, @"(DOT Number:)+\s?[0-9]{4,}");
                        var one2six = Regex.Matches(n.InnerText, @"(MC-)+[0-9]{4,}");
                        var company_name = Regex.Matches(n.InnerText, @"(Legal Name:)+[0-9A-Za-z\s\,\.\-\#]{6,}");
                        var dba_name = Regex.Matches(n.InnerText, @"(DBA Name:)+[0-9A-Za-z\s\,\.\-\#]{4,}");
                        // Before matching, &nbsp; entities become spaces and runs of 4, 3 and then
                        // 2 spaces are collapsed. The match ends at a five-digit zip such as
                        // "62701" or at a 3+3 postal code such as "K1A 0B1".
                        var phyiscal_address = Regex.Matches(n.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Physical Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        var mailing_address = Regex.Matches(n.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Mailing Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
                        var phone = Regex.Matches(n.InnerText, @"(Phone:)+[0-9\-\(\)\s]{10,}");
                        var fleetsize = Regex.Matches(n.InnerText, @"(Power Units:)+[0-9\s]{1,}");
                        var driversize = Regex.Matches(n.InnerText, @"(Drivers:)+[0-9\s]{1,}");

                        // Only a table that yields a DOT number fills _client; other tables are
                        // skipped and the scan continues.
                        if (dot_number.Count > 0)
                        {
                            // Takes the first "MC-" match, strips the prefix and parses it as an
                            // int, falling back to 0, so leading zeros are dropped here.
                            var mc_num = int.TryParse(one2six.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("MC-", ""), out int i) ? i : 0;
                            var dot_num = dot_number.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("DOT Number:", "").Trim();
                            
                            var comp_name = company_name.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Legal Name:", "").Trim();
                            var dba = dba_name.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("DBA Name:", "").Trim();
                            
                            // Line breaks become commas and doubled spaces shrink, then stray 'P'
                            // characters and commas are trimmed from both ends. For example "12
                            // MAIN ST\nSPRINGFIELD, IL 62701" becomes "12 MAIN ST,SPRINGFIELD, IL
                            // 62701", which the edit handler later splits.
                            var phys_add = phyiscal_address.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Physical Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ").Trim('P').Trim(',').Trim();
                            var mail_add = mailing_address.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Mailing Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ");
                            
                            var phones = phone.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Phone:", "").Trim();
                            
                            
                            var num_of_trucks = fleetsize.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Power Units:", "").Trim();
                            var num_of_drivers = driversize.Cast<Match>().Select(dd => dd.Value.ToString())?.FirstOrDefault()?.Replace("Drivers:", "").Trim();
                           


                            // Pads the number to at least six digits: 62837 gives "062837", while
                            // 1234567 stays "1234567".
                            _client.MC_Number = mc_num.ToString("00000#");
                            _client.DOT_Number = dot_num;
                            
                            _client.CompanyName = comp_name;
                            _client.CompanyAddress = phys_add;
                            _client.CompanyTelephone = phones;
                            
                            _client.NumberOfTrucks = num_of_trucks;
                            _client.NumberOfDrivers = num_of_drivers;


                            // The first table with a DOT number wins; any later tables are not
                            // examined.
                            break;

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs after every cell edit. Row index 1 is treated as the MC number row by position, not
        /// by its class; other rows only get phone formatting, and then the text boxes are
        /// refreshed.
        /// </summary>
        private void dataGridViewNewCarrier_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            List<string> class_types2check = new List<string>() { "CompanyTelephone","ContactTelephone" };

            DataGridView dv = (DataGridView)sender;

            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // Read here only to get the MC number the user just typed.
                var info = NewClient.getUserInput(dv);
                if(e.RowIndex == 1)
                {
                    mc_number = info.MC_Number;
                    GetCarrierInfoFromFMCSA(mc_number, url_MC);
                    // On "not found" the typed entry is cleared, and the return skips the text-box
                    // refresh at the end.
                    if(_client == null || string.IsNullOrWhiteSpace(_client.MC_Number))
                    {
                        BusinessLogic.messages.showAlert.msg_Info("MC# " + mc_number + " was not found. \nPlease enter a valid MC Number","VALID MC# IS REQUIRED");
                        dv["Input", e.RowIndex].Value = "";
                        return;
                    }
                    // From here on, mc_number holds the zero-padded form produced by the lookup.
                    mc_number = _client.MC_Number;

                    // Checks the number with zero to four extra leading zeros, so "062837" also
                    // matches stored values such as "0000062837" and "0062837".
                    var dt_result = getData.get_dt("SELECT MC_Number FROM tblThisCo WHERE MC_Number IN('0000" + mc_number + "','000" + mc_number + "','00" + mc_number + "','0" + mc_number + "','" + mc_number + "')");
                    if(dt_result.Rows.Count > 0)
                    {
                        BusinessLogic.messages.showAlert.msg_Info("MC# " + mc_number + " has previously been setup. \nPlease refer to the one already setup", "MC# IS ALREADY SETUP");
                        dv["Input", e.RowIndex].Value = "";
                        return;
                    }

                    // With "12 MAIN ST,SPRINGFIELD, IL 62701", the parts are street "12 MAIN ST",
                    // city "SPRINGFIELD" and "IL 62701", giving state "IL" and zip "62701". If
                    // there are fewer than three parts, the whole string stays as the address.
                    // State and zip are left blank when the third part is 3 characters or shorter.
                    string[] physical_address = _client?.CompanyAddress?.Split(',') ?? new string[0];
                    if (physical_address.Length > 2)
                    {
                        _client.CompanyCity = physical_address[1].Trim();
                        _client.CompanyState = physical_address[2].Trim().Length > 3 ? physical_address[2].Trim().Substring(0,2).Trim() : "";
                        _client.CompanyZip = physical_address[2].Trim().Length > 3 ? physical_address[2].Trim().Substring(3).Trim() : "";
                        _client.CompanyAddress = physical_address[0].Trim();
                    }
                    // These defaults are set on every successful lookup, so a factoring company
                    // chosen earlier is reset to the placeholder.
                    _client.PromotionCode = "ELNEBEX User";
                    _client.InfoSource = "ELNEBEX";
                    _client.FactoringCompany = "NO FACTORING COMPANY";
                    _client.submittedBy = BusinessLogic.time_settings.time.getUserName();

                    // Only the listed classes are overwritten; EIN, contact and referral rows keep
                    // whatever the user typed.
                    foreach (DataGridViewRow dr in dv.Rows)
                    { 
                        if(dr.IsNewRow) { continue; }
                        if(dr.Cells["class"].Value.ToString() == "MC_Number") { dr.Cells["Input"].Value = _client.MC_Number; }
                        if(dr.Cells["class"].Value.ToString() == "CompanyName") { dr.Cells["Input"].Value = _client.CompanyName; }
                        if(dr.Cells["class"].Value.ToString() == "DOT_Number") { dr.Cells["Input"].Value = _client.DOT_Number; }
                        if(dr.Cells["class"].Value.ToString() == "NumberOfDrivers") { dr.Cells["Input"].Value = _client.NumberOfDrivers; }
                        if(dr.Cells["class"].Value.ToString() == "NumberOfTrucks") { dr.Cells["Input"].Value = _client.NumberOfTrucks; }
                        if(dr.Cells["class"].Value.ToString() == "CompanyTelephone") { dr.Cells["Input"].Value = BusinessLogic.formats.format.phoneFormat(_client.CompanyTelephone); }
                        if(dr.Cells["class"].Value.ToString() == "CompanyAddress") { dr.Cells["Input"].Value = _client.CompanyAddress; }
                        if(dr.Cells["class"].Value.ToString() == "CompanyCity") { dr.Cells["Input"].Value = _client.CompanyCity; }
                        if(dr.Cells["class"].Value.ToString() == "CompanyState") { dr.Cells["Input"].Value = _client.CompanyState; }
                        if(dr.Cells["class"].Value.ToString() == "CompanyZip") { dr.Cells["Input"].Value = _client.CompanyZip; }
                        if(dr.Cells["class"].Value.ToString() == "InfoSource") { dr.Cells["Input"].Value = _client.InfoSource; }
                        if(dr.Cells["class"].Value.ToString() == "PromotionCode") { dr.Cells["Input"].Value = _client.PromotionCode; }
                        if(dr.Cells["class"].Value.ToString() == "FactoringCompany") { dr.Cells["Input"].Value = _client.FactoringCompany; }
                        if (dr.Cells["class"].Value.ToString() == "submittedBy") { dr.Cells["Input"].Value = _client.submittedBy; }
                    }
                }
                else if(class_types2check.Contains(dv["class",e.RowIndex].Value.ToString()))
                {
                    dv["Input", e.RowIndex].Value = BusinessLogic.formats.format.phoneFormat(dv["Input", e.RowIndex].Value.ToString());
                }
            }

            // Reached for every edit, including failed header clicks, so _client always reflects
            // the grid rather than the raw lookup result.
            _client = NewClient.getUserInput(dv);
            var getdata = _client;
            txtNewClientID.Text = getdata.NewClient_ID.ToString();
            txtMCNumber.Text = getdata.MC_Number;
            txtEINNumber.Text = getdata.EIN_Number;
            txtCompanyName.Text = getdata.CompanyName;
            txtCompanyAddress.Text = getdata.CompanyAddress;
            txtCompanyCity.Text = getdata.CompanyCity;
            txtCompanyState.Text = getdata.CompanyState;
            txtCompanyZip.Text = getdata.CompanyZip;
            txtCompanyEmail.Text = getdata.CompanyEmail;
            txtCompanyTelephone.Text = getdata.CompanyTelephone;
            txtCompanyContactName1.Text = getdata.CompanyContactName1;
            txtContactFirstName.Text = getdata.ContactFirstName;
            txtContactLastName.Text = getdata.ContactLastName;
            txtContactEmail.Text = getdata.ContactEmail;
            txtContactTelephone.Text = getdata.ContactTelephone;
            txtRegCode.Text = getdata.Reg_Code;
            txtReferredBy.Text = getdata.ReferredBy;
            txtInfoSource.Text = getdata.InfoSource;
            txtSubmittedBy.Text = getdata.submittedBy;
            txtPromotionCode.Text = getdata.PromotionCode;
            txtNumberOfTrucks.Text = getdata.NumberOfTrucks;
            txtFactoringCompany.Text = getdata.FactoringCompany;
            txtNumberOfDrivers.Text = getdata.NumberOfDrivers;
            txtDOTNumber.Text = getdata.DOT_Number;
        }

        private void dataGridViewNewCarrier_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// The button stays disabled for the whole run, including the 3-second wait, and the
        /// finally block re-enables it even after an exception.
        /// </summary>
        private async void btnSaveNewELNEBEXClient_Click(object sender, EventArgs e)
        {
            btnSaveNewELNEBEXClient.Enabled = false;
            bool ClientSaved = false;
            try
            {
                bool exists;

                // If the first code already exists, the inner loop draws 30 more codes and exists
                // keeps only the result of the last one. ccc reaches 30 after that single pass, so
                // the while loop does not repeat.
                string new_reg = GetNewRegCode();
                exists = getData.get_dt("SELECT RegCode FROM tblRegCodes WHERE RegCode = '"+new_reg+"'").Rows.Count > 0;
                int ccc = 0;
                while (exists && ccc < 30)
                {
                    for (int i = 0; i < 30; i++)
                    {
                        ccc += 1;
                        new_reg = GetNewRegCode();
                        exists = getData.get_dt("SELECT RegCode FROM tblRegCodes WHERE RegCode = '" + new_reg + "'").Rows.Count > 0;
                    }
                }
                _client = NewClient.getUserInput(dataGridViewNewCarrier);
                // When the last code drawn is still taken, Reg_Code keeps whatever the grid
                // supplied.
                if (!exists)
                {
                    _client.Reg_Code = new_reg;
                }


                // Quotes are doubled for the DataTable filter syntax, so "O'Brien" becomes
                // 'O''Brien'. A match needs an exact FName, so the placeholder passes only if the
                // list contains it.
                var find_factoring_co = (dataGridViewFactoringCompanies.DataSource as DataTable).Select("FName = '" + _client.FactoringCompany.Replace("'", "''") + "'").Count();
                // An empty isMissing string is treated as "all required fields present".
                if (_client.isMissing == "" && find_factoring_co > 0)
                {
                    await SaveInfo();
                    // Shows the registration code, a fixed user name and a password built from the
                    // MC number.
                    richTextBox1.Text = "Registration Setup Info:\n\n" +
                        "Registration Code: " + _client.Reg_Code +
                        "\nUserName:    Admin" +
                        "\nPassword:  Manage_" + _client.MC_Number;
                    // Set only after SaveInfo completes, so a failed insert lands in catch with
                    // ClientSaved still false and no file is written.
                    ClientSaved = true;
                }
                else
                {
                    BusinessLogic.messages.showAlert.msg_Info("MISSING OR INCOMPLETE:\n\n"
                    + _client.isMissing + ((find_factoring_co > 0) ? "" : "\nPlease select a Factoring Company from the adjacent list"), "REQUIRED INFO IS MISSING");
                    ClientSaved = false;
                }
                // Both branches wait 3 seconds before the button comes back; the await keeps the
                // UI thread free meanwhile.
                await Task.Run(()=> Task.Delay(3000));
            }
            catch (Exception ex)
            {
                // Lookup, filter and insert failures all end here with the exception message.
                BusinessLogic.messages.showAlert.msg_Info("The new carrier could not be saved.\n\n" + ex.Message, "SAVE FAILED");
            }
            finally
            {
                btnSaveNewELNEBEXClient.Enabled = true;
                // The file step, the opening of the file and the grid reset run only after a
                // successful insert; write and open errors are ignored so the reset still happens.
                if (ClientSaved)
                {
                    var info = "Registration Setup Info:\n\n" +
                        "Registration Code: " + _client.Reg_Code +
                        "\nUserName:    Admin" +
                        "\nPassword:  Manage_" + _client.MC_Number;

                    //check folder and create it if it dosnt exist for the text file containing registration info
                    string file_location = Path.Combine("C:/TalneVik/Carriers", "NewSetup.txt");
                    // The folder is created first because File.WriteAllText does not create
                    // missing directories.
                    if (!Directory.Exists(new FileInfo(file_location).DirectoryName))
                    {
                        Directory.CreateDirectory(new FileInfo(file_location).Directory.FullName);
                    }
                    //save file
                    try { File.WriteAllText(file_location, info); } catch { }

                    //open the file
                    try { Helper.openItem(file_location); } catch { }

                    //reset the datagrieview

                    NewClient.setupInputDataDGV_Vertical(dataGridViewNewCarrier, string.Empty, string.Empty, null);
                    // Repeats the Load logic, so both places must change together when locked
                    // fields change.
                    List<string> disabled = "NewClient_ID,CompanyName,FactoringCompany,Reg_Code,submittedBy,DOT_Number".Split(',').ToList();
                    foreach (DataGridViewRow dr in dataGridViewNewCarrier.Rows)
                    {
                        if (dr.IsNewRow) { continue; }
                        string field = dr.Cells["class"].Value.ToString();
                        if (Helper.carrier.Item1 != "010104" && disabled.Contains(field))
                        {
                            dr.Cells["Input"].ReadOnly = true;
                            if (field == "FactoringCompany" && string.IsNullOrWhiteSpace(dr.Cells["Input"].Value.ToString()))
                            {
                                dr.Cells["Input"].Value = "NO FACTORING COMPANY";
                            }
                            if (field == "submittedBy")
                            {
                                dr.Cells["Input"].Value = BusinessLogic.time_settings.time.getUserName();
                            }
                        }
                    }

                }

            }

        }


        /// <summary>
        /// The @-named parameters match NewClient property names, so the values come from the
        /// current _client; call it only after _client has been rebuilt from the grid.
        /// </summary>
        private async Task SaveInfo()
        {
            //save in tblNewClient to pull back later when setting up the actual thiscompany info
            await DapperAccess.updateDataWithParamsMySQL<NewClient>(
                    "INSERT INTO tblNewClient (NewClient_ID,MC_Number,EIN_Number,CompanyName,CompanyAddress,CompanyCity,CompanyState,CompanyZip,CompanyEmail,CompanyTelephone,CompanyContactName1,ContactFirstName,ContactLastName,ContactEmail,ContactTelephone,Reg_Code,ReferredBy,InfoSource,submittedBy,PromotionCode,NumberOfTrucks,FactoringCompany,NumberOfDrivers,DOT_Number) " +
                    "VALUES(@NewClient_ID,@MC_Number,@EIN_Number,@CompanyName,@CompanyAddress,@CompanyCity,@CompanyState,@CompanyZip,@CompanyEmail,@CompanyTelephone,@CompanyContactName1,@ContactFirstName,@ContactLastName,@ContactEmail,@ContactTelephone,@Reg_Code,@ReferredBy,@InfoSource,@submittedBy,@PromotionCode,@NumberOfTrucks,@FactoringCompany,@NumberOfDrivers,@DOT_Number)", _client, ""
                    );
        }
        /// <summary>
        /// Clicking a name copies it into the FactoringCompany row and rebuilds _client. The text
        /// boxes catch up on the next edit end.
        /// </summary>
        private void dataGridViewFactoringCompanies_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dv = (DataGridView)sender;
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                var fName = dv["FName", e.RowIndex].Value.ToString();
                var selected = dataGridViewNewCarrier.Rows.Cast<DataGridViewRow>().Where(drow => !drow.IsNewRow).Where(drow=>drow.Cells["class"].Value.ToString() == "FactoringCompany").FirstOrDefault();
                if (selected != null) 
                { 
                    selected.Cells["Input"].Value = fName;
                    _client = NewClient.getUserInput(dataGridViewNewCarrier);
                }
            }
        }
        /// <summary>
        /// Builds five random groups joined by dashes; each group is 1000 + (value % 8998), which
        /// ranges from 1000 to 9997. For example, 20000 % 8998 = 2004 gives "3004". The result is
        /// always 24 characters long.
        /// </summary>
        private static string GetNewRegCode()
        {

            string new_reg = "";
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                for (int i = 0; i < 5; i++)
                {
                    rng.GetBytes(bytes);
                    new_reg = new_reg + string.Format("{0}-", 1000 + (int)(BitConverter.ToUInt32(bytes, 0) % 8998));
                }
            }

            // Removes the trailing dash left by the last group.
            return new_reg.Trim('-');
        }
    }
}
