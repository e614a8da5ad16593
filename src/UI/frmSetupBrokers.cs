/*
 * Runs a Windows Forms dialog that looks up carriers and brokers on the public FMCSA SAFER site
 * (safer.fmcsa.dot.gov) and saves the chosen one to the broker tables. Pages are read with
 * HtmlAgilityPack and parsed with string splitting and regular expressions. A name search fills
 * the results grid. Clicking a row loads that entity's snapshot by DOT number and shows the
 * details. The user may then build an address line and save. Helper.current_broker_name is read
 * and cleared on load and set again on save, so the steps must run in order: search, click a row,
 * optionally edit the address, then save.
 */
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.formats.format;
using static ELNEBEX.BusinessLogic.time_settings.time;

namespace ELNEBEX.UI
{
	public partial class frmSetupBrokers : Form
    {
		/// <summary>
		/// Base color for the form, the panel and the grid headers, and the color restored when the
		/// selected entity is not a broker; the constructor replaces this initial value.
		/// </summary>
		Color formBackColor = Color.AliceBlue;
		string _version = "";

		/// <summary>
		/// Replaced by a new list on every name search and returned as the results grid's data
		/// source.
		/// </summary>
		List<carrierBrokerList> fmcsaList = new List<carrierBrokerList>();
		public frmSetupBrokers()
        {            
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
			formBackColor = Color.FromArgb(255, 153, 180, 209);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			_version = Helper.version_;
		}
        #region attributes
		/// <summary>
		/// Row shape for name-search results; displaySelection finds columns by these property
		/// names as strings, so renaming a property hides its column.
		/// </summary>
		public class carrierBrokerList
		{
			public string carrierName { get; set; }
			public string carrierCity { get; set; }
			public string carrierState { get; set; }	
			public string carrierDOT { get; set; }

		}
		/// <summary>
		/// Filled by the snapshot parse and bound as a one-item list to the hidden drill-down grid,
		/// which the save handler reads back as its source of truth.
		/// </summary>
		public class carrierBrokerListExtended : carrierBrokerList
		{
			public string DBA_Name { get; set; }
			public string addressPhysical { get; set; }
			public string addressMailing { get; set; }
			public string phone { get; set; }
			public string trucks { get; set; }
			public string drivers { get; set; }
			public string BrokerOrCarrier { get; set; }
			public string carrierMC { get; set; }
        }
        #endregion 

        #region loader setup and other events
		#region formload
        /// <summary>
        /// Fixes the window size by making minimum and maximum equal. A broker name left in Helper
        /// seeds the search box and both Helper fields are then cleared, so a passed-in name is
        /// used only once.
        /// </summary>
        private void frmSetupBrokers_Load(object sender, EventArgs e)
        {           
			this.Size = new Size(570, 500);
			this.MaximumSize = this.Size;
			this.MinimumSize = this.Size;
			this.BackColor = formBackColor;
			panelBrokerSearchAndSetup.BackColor= formBackColor;
			checkBoxDoNotFactor.Visible = false;
			this.Text = "ManageTrucksRight(ELNEBEX) ver. " + _version + " : Broker Setup";
			labelAddressSingleLine.Text = "";
			dataGridViewSearchResults.BorderStyle = BorderStyle.None;
			// Runs before the grid has a data source; displaySelection assigns an empty list
			// itself when it finds none.
			displaySelection(null);
			dataGridViewSearchResults.DataSource = new List<carrierBrokerList>();
			dataGridViewSearchDrillDown.Visible = false;
			if (!string.IsNullOrWhiteSpace(Helper.current_broker_name)) 
			{ 
				textBoxAgilitySearchName.Text = Helper.current_broker_name;
			}			
			Helper.current_broker_name = "";
			Helper.current_broker_address = "";

		}

       
        #endregion

        #region web searches
        /// <summary>
        /// Loads the page synchronously on the UI thread and reads only tables whose text contains
        /// "Possible Keyword Matches". Their text lines alternate between a name and a "city,
        /// state" line. Example: lines "ACME LOGISTICS", "DALLAS, TX" give one row with name ACME
        /// LOGISTICS, city DALLAS and state TX.
        /// </summary>
        private List<carrierBrokerList> FMCSA_SearchName(string url)
		{
			fmcsaList = new List<carrierBrokerList>();
			var Web = new HtmlWeb();
			var doc = Web.Load(url);
			var tables = doc.DocumentNode.SelectNodes("//table");
			var th = doc.DocumentNode.SelectNodes("//th");


			// SelectNodes returns null rather than an empty collection when nothing matches, so
			// this branch empties the grid and zeroes the count.
			if (tables == null)
			{
				dataGridViewSearchResults.DataSource = fmcsaList;
				labelSearchResultCount.Text = "0";
				return fmcsaList;
			}

			foreach (var item in tables)
			{

			
			string snipSearch = "Possible Keyword Matches";
            string snipSearchLocator = "LOCATION";
            if (item.InnerText.Contains(snipSearch))
            {
                // Starts 10 characters past the start of "LOCATION", which skips the header word
                // and two more characters. It keeps the non-blank lines, trimmed.
                var txtInner = item.InnerText.Substring(item.InnerText.IndexOf(snipSearchLocator) + 10).Split('\n').ToList().Where(tx => !string.IsNullOrWhiteSpace(tx)).Select(tx => tx.Trim()).ToList();
                // Keeps the raw HTML lines that contain "rpw" or "<td width="; the DOT number is
                // read from these lines, not from the plain text.
                var txtOuter = item.OuterHtml.Split('\n').ToList().Where(
                    txO => !string.IsNullOrWhiteSpace(txO) &&
                    (txO.Contains("rpw")
                    || txO.Contains("<td width="))).Select(txO => txO.Trim()).ToList();

                if (txtInner.Count > 0)
                {
                    // Steps two lines at a time, with the name at i and the location at i+1; an
                    // unpaired last line ends the loop.
                    for (int i = 0; i < txtInner.Count; i += 2)
                    {
                        if (i + 1 < txtInner.Count)
                        {
                            // Only a location line with a comma is treated as "city, state". Other
                            // pairs are skipped, but the index still advances by two, so the
                            // pairing is not shifted.
                            if (txtInner[i + 1].Trim().Split(',').Length > 1)
                            {
                                var inp = txtInner[i + 1];

                                carrierBrokerList carrierFound = new carrierBrokerList
                                {
                                    carrierName = txtInner[i],
                                    carrierCity = inp.Split(',')[0].Trim(),
                                    carrierState = inp.Split(',')[1].Trim()
                                };


                                // Looks for an HTML line containing the location whose previous
                                // line contains the name, then takes the digits after "string="
                                // (five or more). When several lines match, the last one wins;
                                // with no match carrierDOT stays null.
                                for (int t = 0; t < txtOuter.Count; t++)
                                {
                                    if (txtOuter[t].Contains(inp) &&
                                        txtOuter[t - 1].Contains(carrierFound.carrierName)
                                        )
                                    {
                                        carrierFound.carrierDOT = Regex.Match(txtOuter[t - 1], @"(string=)+[0-9]{5,}").Value.Replace("string=", "");
                                    }
                                }
                                fmcsaList.Add(carrierFound);
                            }
                        }
                        else { break; }
                    }
                }
            }
			}
			return fmcsaList;
		}

		/// <summary>
		/// Static, and always returns an object: an empty one when no table has a DOT match. Only
		/// the first table with a "DOT Number:" match is used.
		/// </summary>
		private static carrierBrokerListExtended FMCSA_SearchMCorDOT(string url, string mcORdot)
		{
			carrierBrokerListExtended carrier_broker = new carrierBrokerListExtended 
			{ 
			
			};
			var Web = new HtmlWeb();
			var doc = Web.Load(url);
			var tables = doc.DocumentNode.SelectNodes("//table");

			if (tables == null) { return carrier_broker; }
			foreach (var item in tables)
			{

				// Leading zeros are removed before the containment test, so a key of "00123456"
				// matches page text showing "123456".
				if (item.InnerText.Contains(mcORdot.TrimStart('0')))
				{
					var DOT =				Regex.Matches(item.InnerText, @"(DOT Number:)+\s?[0-9]{4,}");
					var MC =				Regex.Matches(item.InnerText, @"(MC-)+[0-9]{4,}");
					// Each label pattern needs a minimum run of allowed characters after the
					// label. A shorter or differently punctuated value gives no match, and the
					// field later becomes null.
					var EntityType =		Regex.Matches(item.InnerText, @"(Entity Type:)+[0-9A-Za-z\s\,\.\-\#]{6,}");
					var OperatingStatus =	Regex.Matches(item.InnerText, @"(Operating Status:)+[0-9A-Za-z\s\,\.\-\#]{6,}");
					var LegalName =			Regex.Matches(item.InnerText, @"(Legal Name:)+[0-9A-Za-z\s\,\.\-\#\&]{6,}");
					var DBA_Name =			Regex.Matches(item.InnerText, @"(DBA Name:)+[0-9A-Za-z\s\,\.\-\#]{4,}");
					// Before matching, &nbsp; becomes a space and runs of spaces are collapsed.
					// The match must end in either a five-digit zip or three alphanumerics, an
					// optional space or hyphen, and three more.
					var PhysicalAddress =	Regex.Matches(item.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Physical Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
					var mailingAddress =	Regex.Matches(item.InnerText.Replace("&nbsp;", " ").Replace("    ", " ").Replace("   ", " ").Replace("  ", " "), @"(Mailing Address:)+[0-9A-Za-z\s\,\.\r\&\;\n\#\-]{7,}\s{1,3}([0-9]{5}|[0-9A-Z]{3}\s?\-?[0-9A-Z]{3})+");
					var phone =				Regex.Matches(item.InnerText, @"(Phone:)+[0-9\-\(\)\s]{10,}");
					var trucks =			Regex.Matches(item.InnerText, @"(Power Units:)+[0-9\s]{1,}");
					var drivers =			Regex.Matches(item.InnerText, @"(Drivers:)+[0-9\s]{1,}");

					if (DOT.Count > 0)
					{	
						// Takes the digits after "MC-" and pads them to six places, so "MC-1234"
						// becomes "001234". A missing or unparsable MC is formatted from 0. The
						// other fields strip their labels; the physical address turns line breaks
						// into commas and trims 'P' characters and commas from its ends.
						string  MCnumber = (int.TryParse(MC.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("MC-", "") , out int mcnumOut) ? mcnumOut : 0).ToString("00000#"),
								DOTnumber = DOT.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("DOT Number:", "")?.Trim(),
								legalName = LegalName.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Legal Name:", "").Trim(),
								dbaName = DBA_Name.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("DBA Name:", "").Trim(),
								PhysicalAddr = PhysicalAddress.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Physical Address:","").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " ").Trim('P').Trim(',').Trim(),
								MailingAdd = mailingAddress.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Mailing Address:", "").Trim().Replace("\r\n", ",").Replace("\r", ",").Replace("\n", ",").Replace("   ", " ").Replace("  ", " "),
								phoneOut = phone.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Phone:", "")?.Trim(),
								powerunit = trucks.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Power Units:", "")?.Trim(),
								driversOut = drivers.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Drivers:", "")?.Trim(),
								entityType = EntityType.Cast<Match>().Select(dd => dd.Value)?.FirstOrDefault()?.Replace("Entity Type:", "").Trim();

						// City and state are derived only when the address has more than two comma
						// parts. Example: "123 MAIN ST,DALLAS,TX 75201" gives city DALLAS from the
						// second-to-last part and state TX from the first word of the last part.
						List<string> split_address = (PhysicalAddr ?? "").Split(',').ToList().Count > 2 ? PhysicalAddr.Split(',').ToList() : new List<string>();
						
						carrier_broker.carrierMC = MCnumber;
						carrier_broker.carrierDOT = DOTnumber;
						carrier_broker.carrierName = (legalName ?? "").Replace("&nbsp", "");
						carrier_broker.DBA_Name = (dbaName ?? "").Replace("&nbsp", "");
						carrier_broker.addressPhysical = PhysicalAddr;
						carrier_broker.addressMailing = MailingAdd;
						carrier_broker.phone = phoneOut;
						carrier_broker.trucks = powerunit;
						carrier_broker.drivers = driversOut;
						// Any entity type containing "broker", in any case, is labelled Broker;
						// everything else is labelled Carrier.
						carrier_broker.BrokerOrCarrier = entityType.ToLower().Contains("broker") ? "Broker" : "Carrier";
						carrier_broker.carrierCity = split_address.Count > 0 ? split_address[split_address.Count - 2].Trim() : "";
						carrier_broker.carrierState = split_address.Count > 1 ? split_address[split_address.Count-1].Trim().Split(' ')[0].Trim() : "";
						break;
					}								
				}
			}
			return carrier_broker;
		}

		/// <summary>
		/// Reapplies fonts and grid column layout on every call. When the entity has a non-blank
		/// name it fills the value label; otherwise it clears that label and the address and email
		/// boxes.
		/// </summary>
		private void displaySelection(carrierBrokerListExtended carrierList)
		{
			var fontRegular = "Segoe UI Semibold";
			var fontSameAsELNEBEXMain = "Segoe UI";

			panelBrokerSearchAndSetup.Font = new Font(fontSameAsELNEBEXMain, 9f, FontStyle.Regular); 
			foreach (Control con in this.panelBrokerSearchAndSetup.Controls)
			{
				// Compares the runtime type name, so only controls whose exact type is Button keep
				// their own font.
				if (con.GetType().Name != "Button") 
					{ 
					con.Font = panelBrokerSearchAndSetup.Font;
					}

			}

			labelCarrierInfo.Text = "Entity Type:\nLegal Name:\nDBA Name:\nPhysical Address:\nMailing Address:\nPhone Number:\n";
			if (carrierList != null && !string.IsNullOrWhiteSpace(carrierList.carrierName))
			{
				// The ampersand is doubled so the label shows a literal & instead of treating it
				// as a mnemonic. Line order must match the captions in labelCarrierInfo.
				labelCarrierInfo2.Text =
					carrierList.BrokerOrCarrier + "\n" +
					carrierList.carrierName.Replace("&nbsp", "").Replace("&", "&&") + "\n" +
					carrierList.DBA_Name + "\n" +
					carrierList.addressPhysical + "\n" +
					carrierList.addressMailing + "\n" +
					carrierList.phone + "\n"
					;
			}
			else
			{
				labelCarrierInfo2.Text = "";
				textBoxNewAddress.Text = textBoxNewEmailAddress.Text = "";
			}
			

			if (dataGridViewSearchResults.DataSource == null) { dataGridViewSearchResults.DataSource = new List<carrierBrokerList>(); }
			dataGridViewSearchResults.BackgroundColor = appColors.lightLightGrayText;
			dataGridViewSearchResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

			var ColumnsToShow = new List<string> 
			{ 
				"carrierName", 
				"carrierCity", 
				"carrierState", 
				"carrierDOT" 
			};
			var ColumnsRenamed = new List<string> 
			{ 
				"Carrier/Broker Name", 
				"City", 
				"State", 
				"DOT" 
			};
			var ColumnsTheirWeightedWidths = new List<int>
			{
				150, 70, 25, 45
			};

			
			dataGridViewSearchResults.EnableHeadersVisualStyles = false;
			dataGridViewSearchResults.AllowUserToAddRows = false;
			dataGridViewSearchResults.RowHeadersVisible = false;
			dataGridViewSearchResults.BackgroundColor = appColors.lightLightGrayText;
			dataGridViewSearchResults.ColumnHeadersDefaultCellStyle.Font = new Font(fontRegular, 9f, FontStyle.Regular);
			dataGridViewSearchResults.ColumnHeadersDefaultCellStyle.BackColor = formBackColor;
			dataGridViewSearchResults.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
			// Sizes the grid to the header plus five rows, assuming 22 pixels when there are no
			// rows. Example: a 23-pixel header gives 23 + 22×5 + 3 = 136.
			dataGridViewSearchResults.Height = dataGridViewSearchResults.ColumnHeadersHeight + (dataGridViewSearchResults.Rows.Count > 0 ? dataGridViewSearchResults.Rows[0].Height : 22) * 5 + 3;
			

			// Columns are generated from the bound type's property names. Listed ones are shown,
			// renamed and weighted; with weights 150:70:25:45 out of 290, the name column takes
			// about 52% of the width.
			foreach (DataGridViewColumn col in dataGridViewSearchResults.Columns)
            {
				if (ColumnsToShow.Contains(col.Name))
				{
					col.Visible = true;
					col.HeaderText = ColumnsRenamed[ColumnsToShow.IndexOf(col.Name)];
					col.FillWeight = ColumnsTheirWeightedWidths[ColumnsToShow.IndexOf(col.Name)];
				}
				else
				{ col.Visible = false; }
            }

			labelCarrierInfo2.Top = labelCarrierInfo.Top;
			labelCarrierInfo2.Left = (labelCarrierInfo.Left + labelCarrierInfo.Width) + 4;

			dataGridViewSearchDrillDown.Visible = false;

			labelBrokerSearchHeader.Font = new Font(fontRegular, 15f, FontStyle.Bold);
			labelCarrierInfo.Font = labelCarrierInfo2.Font = new Font(fontSameAsELNEBEXMain, 8f, FontStyle.Bold);
			labelBrokerSearchHeader.AutoSize = false;
			labelBrokerSearchHeader.Width = panelBrokerSearchAndSetup.Width;
			labelBrokerSearchHeader.Height = 35; 
			labelBrokerSearchHeader.TextAlign = ContentAlignment.MiddleCenter;
			labelBrokerSearchHeader.Top = 1;
		}
		#endregion

		#region carrier and broker directory load
		/// <summary>
		/// Leaving the search box resets results, drill-down data, address fields, labels and the
		/// form color. Leave fires before a button's Click, so clicking Search starts from this
		/// cleared state.
		/// </summary>
		private void textBoxAgilitySearchName_Leave(object sender, EventArgs e)
		{
			List<carrierBrokerListExtended> drillDown = new List<carrierBrokerListExtended> { };
			dataGridViewSearchDrillDown.DataSource = drillDown;
			dataGridViewSearchResults.DataSource = new List<carrierBrokerList>() { };
			labelCarrierInfo.Text = 
			textBoxNewAddress.Text = 
			textBoxSuite.Text = textBoxZip.Text = textBoxCity.Text = textBoxState.Text = 
			textBoxNewEmailAddress.Text = "";
			checkBoxDoNotFactor.Checked = false;
			labelCarrierInfo.Text = "Entity Type:\nLegal Name:\nDBA Name:\nPhysical Address:\nMailing Address:\nPhone Number:\n";
			labelCarrierInfo2.Text = "";
			labelAddressSingleLine.Text = "";
			labelSearchResultCount.Text = "0";
			BackColor = panelBrokerSearchAndSetup.BackColor = formBackColor;
		}

        /// <summary>
        /// Uppercases the typed name and encodes spaces as %20 and &amp; as %26 for the query
        /// string. A blank name resets the display and stops; otherwise only the name URL is
        /// queried.
        /// </summary>
        private void buttonSearchGet_Click(object sender, EventArgs e)
        {
			var fontRegular = "Segoe UI Semibold";

			labelSearchResultCount.Text = "0";
            string carrierMC = "062837";
			string carrierDOT = "";
			string carrierNAME = textBoxAgilitySearchName.Text.ToUpper().Replace(" ", "%20").Replace("&", "%26");
            if (string.IsNullOrWhiteSpace(carrierNAME)) 
			{
				displaySelection(null);
				dataGridViewSearchResults.DataSource = new List<carrierBrokerList>();
				dataGridViewSearchDrillDown.Visible = false;
				

				return; }
			string url_byMC = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string={carrierMC}";
			string url_byDOT = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string={carrierDOT}";
			string url_byNAME = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/keywordx.asp?searchstring={carrierNAME}&SEARCHTYPE=ANY";

			var searchResults = FMCSA_SearchName(url_byNAME); 
			dataGridViewSearchResults.DataSource = new List<carrierBrokerList>();
			dataGridViewSearchResults.DataSource = searchResults;
			labelSearchResultCount.Text = searchResults.Count.ToString();
			// Called after binding so the column renaming and hiding apply to the columns just
			// generated for the new results.
			displaySelection(null);
		}

		#endregion
		#region carrier and broker save 
        /// <summary>
        /// The clicked row's DOT value drives the snapshot query; an empty DOT cell gives a URL
        /// with an empty query string.
        /// </summary>
        private void dataGridViewSearchResults_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
			// Check if the clicked cell is in the correct row and column
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || dataGridViewSearchResults.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}

			string carrierMC = "062837";
			string carrierDOT = dataGridViewSearchResults["carrierDOT", e.RowIndex].Value?.ToString() ?? "";
			string carrierNAME = textBoxAgilitySearchName.Text.ToUpper().Replace(" ", "%20").Replace("&", "%26");
			string url_byMC = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=MC_MX&query_string={carrierMC}";
			string url_byDOT = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/query.asp?searchtype=ANY&query_type=queryCarrierSnapshot&query_param=USDOT&query_string={carrierDOT}";
			string url_byNAME = $"{Helper.publicSite("safer.fmcsa.dot.gov")}/keywordx.asp?searchstring={carrierNAME}&SEARCHTYPE=ANY";
			List<carrierBrokerListExtended> drillDown = new List<carrierBrokerListExtended> { };
			dataGridViewSearchDrillDown.DataSource = drillDown;
			var carrier_broker = FMCSA_SearchMCorDOT(url_byDOT, carrierDOT);
			// The result is wrapped in a one-item list, so drillDown[0] below always exists.
			drillDown = new List<carrierBrokerListExtended> { carrier_broker };
			dataGridViewSearchDrillDown.DataSource = drillDown;
			dataGridViewSearchDrillDown.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

			if (drillDown[0].BrokerOrCarrier?.ToLower() == "broker")
			{
				// A broker turns the form and panel light green; any other entity restores the
				// base color.
				this.BackColor = panelBrokerSearchAndSetup.BackColor = Color.LightGreen;
			}
			else
			{
				this.BackColor = panelBrokerSearchAndSetup.BackColor = formBackColor;
			}

			// The drill-down grid stays hidden; it only holds the selected entity for the save
			// handler.
			dataGridViewSearchDrillDown.Visible = false;
			displaySelection(drillDown.FirstOrDefault());
			
		}

		/// <summary>
		/// Uses the sender's name, so the zip and city lookup runs only when the box being left is
		/// textBoxZip or textBoxCity. In every case the single-line address label is rebuilt.
		/// </summary>
		private void textBoxNewAddress_Leave(object sender, EventArgs e)
		{
			TextBox focusedControl = (sender as TextBox);
			var zipOfAddress = getAlphaOnly.Invoke(textBoxNewAddress.Text.Trim());
			string eP = "";
			// The fourth comma part of the current label is kept, so it survives a rebuild when no
			// lookup runs.
			eP = labelAddressSingleLine.Text.Split(',').Length == 4 ? labelAddressSingleLine.Text.Split(',')[3].Trim().ToUpper() : "";
            if (zipOfAddress.ToLower().StartsWith("pobox"))
            {
				string upperAddress = textBoxNewAddress.Text.ToUpper().Replace(",", "").Replace(".", "");
				// Rewrites a PO box line. Example: "p.o. box 77" becomes "P O BOX 77", the text
				// after "BOX" is " 77", and the result "PO BOX  77" collapses to "PO BOX 77".
				string poBoxLine = "PO BOX " + upperAddress.Substring(upperAddress.IndexOf("BOX") + 3);
				textBoxNewAddress.Text = poBoxLine.Replace("  ", " ").Trim();
            }
			var newAddressString = textBoxNewAddress.Text.Trim() + ", " + textBoxCity.Text.Trim() + ", " + textBoxState.Text.Trim() + " " + textBoxZip.Text.Trim();
			if (!string.IsNullOrWhiteSpace(newAddressString))
			{
				if (focusedControl.Name == "textBoxZip" || focusedControl.Name == "textBoxCity")
				{
					// Collects five-digit or six-to-seven character runs from the typed address,
					// to check against the lookup result.
					var regexZipCodes = Regex.Matches(newAddressString, @"(\b[0-9]{5}\b|\b[0-9A-Z\s]{6,7}\b)+");
					var collectLocalStoredAddresses = ELNEBEX.BusinessLogic.address.get_valid_address.easy_address.address_find(newAddressString);

					(ELNEBEX.BusinessLogic.address.get_valid_address.easy_address.address validAddress, string addrFormatted, string addrLine1, string addrState, string eP)
						easyAddress = collectLocalStoredAddresses;

					var addrFound = easyAddress.addrFormatted.Split(',');
					// A found address must have four comma parts. City and state, the first two
					// characters of part 2, are taken only when a zip-like value from the typed
					// text appears in part 2.
					if (addrFound.Length == 4)
					{
						if (regexZipCodes.Cast<Match>().Where(z => addrFound[2].Contains(z.Value ?? "")).Select(z => z.Value)?.ToList().Count > 0)
						{ 
							textBoxCity.Text = addrFound.Length == 4 ? addrFound[1].Trim().ToUpper() : "";
							textBoxState.Text = addrFound.Length == 4 ? addrFound[2].Trim().ToUpper().Substring(0, 2) : "";

						}
					} // these update fields

					eP = addrFound.Length == 4 ? addrFound[3].Trim().ToUpper() : "";
					// A PO box line keeps the typed text and clears the suite; other lines take
					// the street from the lookup when it returned four parts.
					if (!textBoxNewAddress.Text.StartsWith("PO BOX "))
					{
						textBoxNewAddress.Text = addrFound.Length == 4 ? addrFound[0].Trim().ToUpper() : textBoxNewAddress.Text;
					}
					else
                    {
						textBoxSuite.Text = "";
                    }


					// Produces for example "123 MAIN ST #4, DALLAS, TX 75201, " followed by the
					// fourth part. Four comma parts is what the save handler requires before it
					// uses this line.
					newAddressString = textBoxNewAddress.Text.Trim() + (!string.IsNullOrWhiteSpace(textBoxSuite.Text) ? " #" + textBoxSuite.Text.Trim() : "") + ", " + textBoxCity.Text.Trim() + ", " + textBoxState.Text.Trim() + " " + textBoxZip.Text.Trim() + ", " + eP;
					labelAddressSingleLine.Text = newAddressString.ToUpper().Trim(',');

				}
			}

			if (textBoxNewAddress.Text.StartsWith("PO BOX "))
            {
				textBoxSuite.Text = "";
            }

			// Rebuilt here as well, so edits to any box are reflected even when no lookup ran.
			newAddressString = textBoxNewAddress.Text.Trim() + (!string.IsNullOrWhiteSpace(textBoxSuite.Text) ? " #" + textBoxSuite.Text.Trim() : "") + ", " + textBoxCity.Text.Trim() + ", " + textBoxState.Text.Trim() + " " + textBoxZip.Text.Trim() + ", " + eP;
			labelAddressSingleLine.Text = newAddressString.Trim(',').ToUpper();
		}

		/// <summary>
		/// Requires a snapshot result in the drill-down grid. The address handed back through
		/// Helper is chosen in this order: the four-part edited line, then the mailing address,
		/// then the physical address.
		/// </summary>
		private void buttonBrokerSearchedSave_Click(object sender, EventArgs e)
        {           
			//display warning if no broker has been searched by fmscsa
			if ((dataGridViewSearchDrillDown.DataSource as List<carrierBrokerListExtended>) == null ||
				(dataGridViewSearchDrillDown.DataSource as List<carrierBrokerListExtended>).Count < 1
				)
            {
				MessageBox.Show("No Broker data was found, please make sure to select a valid broker before you proceed", "BROKER DATA REQUIRED");
				return;
            }
			carrierBrokerListExtended brokerSelected = (dataGridViewSearchDrillDown.DataSource as List<carrierBrokerListExtended>).FirstOrDefault();
			string addressLatest = labelAddressSingleLine.Text.Trim();
			string emailLatest = textBoxNewEmailAddress.Text.Trim().ToLower();
			string addressMailingForNewBroker = ""; 
			

			if (!string.IsNullOrWhiteSpace(addressLatest) && addressLatest.Split(',').Length == 4)
			{
				addressMailingForNewBroker = addressLatest;
			}
			else if(!string.IsNullOrWhiteSpace(brokerSelected.addressMailing))
			{
				addressMailingForNewBroker = brokerSelected.addressMailing;
			} 
			else if(!string.IsNullOrWhiteSpace(brokerSelected.addressPhysical))
			{
				addressMailingForNewBroker = brokerSelected.addressPhysical;
			}

			Helper.current_broker_name = brokerSelected.carrierName;
			Helper.current_broker_address = addressMailingForNewBroker;

			carrierBrokerListExtended brokerDetails = brokerSelected;

			var BrNameAlphaNumeric = getAlphaNumericOnly.Invoke(brokerDetails.carrierName);
			string insertFields = "BrokerID,BrokerNumber,BrName,BrDBA_Name,BrokerLineAddress,BrokerLineAddressInvoice,myBrokerOther1,BrNameAlphaNumeric,submittedBy,submittedDateTime";
			string insertValues = "@BrokerID,@BrokerNumber,@BrName,@BrDBA_Name,@BrokerLineAddress,@BrokerLineAddressInvoice,@myBrokerOther1,@BrNameAlphaNumeric,@submittedBy,@submittedDateTime";
			// Values must stay in the same order as insertFields; BrokerID is passed as null.
			List<object> insertAs = new List<object>
				{ 
					null,// BrokerID 
					brokerDetails.carrierDOT + "_" + brokerDetails.carrierMC,	// BrokerNumber
					brokerDetails.carrierName,									// BrName
					brokerDetails.DBA_Name,										// DBA
					brokerDetails.addressPhysical,								// BrokerLineAddress
					brokerDetails.addressMailing,								// BrokerLineAddressInvoice
					brokerDetails.carrierMC,									// myBrokerOther1
					BrNameAlphaNumeric,											// BrNameAlphaNumeric
					getUserName(),// submittedBy
					DateTime.Now
				};
			var arrayOfInsertValues = insertValues.Split(',');
			var arrayOfinsertFields = insertFields.Split(',');




			string insertFields_address = "BrokersAddressID,BrNumber,BrAddress,BrAddressInvoice,BrEmailInvoice,submittedBy,submittedDateTime";
			string insertValues_address = "@BrokersAddressID,@BrNumber,@BrAddress,@BrAddressInvoice,@BrEmailInvoice,@submittedBy,@submittedDateTime";
			List<object> insertAs_Address = new List<object>
				{
					null,
					brokerDetails.carrierDOT + "_" + brokerDetails.carrierMC,	// BrokerNumber
					addressLatest,												// BrAddress
					addressLatest,												// BrAddressInvoice
					emailLatest,                                                // BrEmailInvoice	
					getUserName(),	// submittedBy
					DateTime.Now
				};
			var arrayOfInsertValues_address = insertValues_address.Split(',');
			var arrayOfinsertFields_address = insertFields_address.Split(',');

			// An existing broker requires a match on the alphanumeric name and then an exact match
			// on the trimmed BrName.
			var carriersBrokersOnDB = Helper.master_Brokers.Select("BrNameAlphaNumeric = '" + BrNameAlphaNumeric + "'").ToList();
			if (carriersBrokersOnDB.Count > 0 && carriersBrokersOnDB.Where(a => a["BrName"].ToString().Trim() == brokerSelected.carrierName.Trim()).Count() > 0)
			{
				// For an existing broker, nothing is written unless the address line has four
				// parts. In that case an address row is added and BrokerNumber is set on every
				// matched BrokerID.
				if (!string.IsNullOrWhiteSpace(addressLatest) && addressLatest.Split(',').Length == 4)
                {
					updateData.insertUpdateSQL(insertFields_address, "tblBrokersAddress" , "BrokersAddressID", insertAs_Address);
					var _brokerIDS = carriersBrokersOnDB.Select(x => x["BrokerID"].ToString()).ToList();

					var _NumberOfBroker = brokerDetails.carrierDOT + "_" + brokerDetails.carrierMC;
					updateData.updateQRY("UPDATE tblBrokers SET BrokerNumber = '" + _NumberOfBroker + "' WHERE BrokerID IN('" + string.Join("','", _brokerIDS.ToArray()) + "')");
				}
			}
			else
            {
				// A new broker always gets a broker row; its address row is added only when the
				// address line has four parts.
				updateData.insertUpdateSQL(insertFields, "tblBrokers", "BrokerID", insertAs);
				if (!string.IsNullOrWhiteSpace(addressLatest) && addressLatest.Split(',').Length == 4)
				{ 
					updateData.insertUpdateSQL(insertFields_address, "tblBrokersAddress", "BrokersAddressID", insertAs_Address); 
				}
				
			}

			this.TopMost = false;
			// Reloads the broker list through Helper before closing, so callers see the saved
			// entry.
			Helper.get_brokers();
			checkBoxDoNotFactor.Checked = false;
			this.Close();
		}
        #endregion
		#endregion
	}
}
