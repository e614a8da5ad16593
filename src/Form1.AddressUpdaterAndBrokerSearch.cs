/*
 * Handles the loads tab's rate confirmation drops, reopening the last viewed load, starting
 * invoice or factoring runs, and a pop-up panel that saves a new broker invoice address, then
 * gathers the tab's controls into a Load record. The address panel works in order:
 * BtnNewBrokerAddress_Click finds the broker and fills labelBrokerID, the street and zip Leave
 * handlers normalise input and fill city, state and the hidden one-line label, and
 * ButtonBrokerSearchedSave_Click validates, inserts a tblBrokersAddress row and writes the new
 * values into the additional-info grid. SetupNewBrokerAddress wires these handlers and must run
 * before the panel is used. getUserInput reads the grids and text boxes into a new Load, filling
 * both the fixed Stop1 to Stop12 fields and a numbered list of filled stops.
 */
using AuthorizeNet;
using HtmlAgilityPack;
using IronOcr;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Syncfusion.Data;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Windows.Forms;



namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        //-----------------------------loads tab ---------------------------





        private void btnLoadInfoNewRateCon_DragDrop(object sender, DragEventArgs e)
        {

            // GetData returns null when the drop carries no file list, so other kinds of drag data
            // fall through with no action.
            var filePaths = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (filePaths != null)
            {
                // Only the first path is checked for existence, so if it is missing the whole drop
                // is ignored even when later files exist.
                var path = filePaths[0];
                if (!File.Exists(path)) return;

                if (filePaths.Length > 1)
                {
                    //just look for existing carrier pkgs
                    var pdfsToOcr = new List<string>();
                    // Paths that no longer exist are dropped, so the list can be shorter than the
                    // drop.
                    foreach (var a in filePaths)
                        if (File.Exists(a))
                            pdfsToOcr.Add(a);

                    // The batch window is given its files through this static list, so the list is
                    // set before the window is created and shown.
                    Helper.newRateConFilesToProcess = pdfsToOcr;
                    var newRateConwindow = new frmRateConsNew();
                    newRateConwindow.Show();
                }
                else
                {
                    // A new documentDisplaySetup replaces the shared static one before the single
                    // file is opened.
                    ManageDocuments.document_display_setup = new ManageDocuments.documentDisplaySetup();
                    ManageDocuments.getNewDocumentRateCon(path);
                }
            }
        }

        private void btnLoadInfoViewLastLoad_Click(object sender, EventArgs e)
        {
            var lastLoadFile = lastLoadOpenedFile;

            var data = dgvLoadsAll.DataSource as DataTable;
            var LoadNumber = "";
            if (File.Exists(lastLoadFile))
            {
                // The remembered file's first line is taken as the load number, and an empty file
                // gives null, which the ?? below turns into an empty filter value.
                LoadNumber = File.ReadAllLines(lastLoadFile).Select(str => str).FirstOrDefault();
                // Quotes are doubled for DataTable filter syntax, and a number not present in the
                // loads grid is discarded.
                if (data.Select("LoadNumber = '" + (LoadNumber ?? "").Replace("'", "''") + "'").Count() < 1)
                    LoadNumber = "";
            }
            // Fallback is the grid's first row, so with an empty grid and no usable file the box
            // is cleared and nothing is loaded.
            if (string.IsNullOrWhiteSpace(LoadNumber) && data.Rows.Count > 0) LoadNumber = data.Rows[0]["LoadNumber"].ToString();

            txtLoadInfoLoadNumber.Text = LoadNumber;

            // Calling the Leave handler directly runs the same lookup as when the user tabs out of
            // the box.
            if (!string.IsNullOrWhiteSpace(LoadNumber)) txtLoadInfoLoadNumber_Leave(txtLoadInfoLoadNumber, null);
        }
        private void buttonCreateInvoices_Click(object sender, EventArgs e)
        {
            // Set before calling the shared menu handler, and this mode string is the only thing
            // that differs between the invoice and factoring buttons.
            frmInvoices.InvoiceOrFactorOrDirectBill = "Invoices";
            invoicesToolStripMenuItem_Click(invoicesToolStripMenuItem, null);
        }

        private void buttonCreateFactoring_Click(object sender, EventArgs e)
        {
            frmInvoices.InvoiceOrFactorOrDirectBill = "Factor";
            invoicesToolStripMenuItem_Click(invoicesToolStripMenuItem, null);
        }

        #region Invoice update address area
        void SetupNewBrokerAddress()
        {
            btnNewBrokerAddress.Size = new Size(91, 27);
            // Right-aligns the button with the broker name box at its top edge, so it overlays
            // that box's right end.
            btnNewBrokerAddress.Location = new Point(txtLoadInfoBrokerName.Right - btnNewBrokerAddress.Width, txtLoadInfoBrokerName.Top);
            btnNewBrokerAddress.Text = "New Address";
            btnNewBrokerAddress.Visible = true;
            panelLoadNumberCarrier.Controls.Add(btnNewBrokerAddress);
            // Brought to front because it overlaps the broker name box inside the same panel.
            btnNewBrokerAddress.BringToFront();
            // Each call adds another subscription with +=, so running this more than once makes
            // every handler fire that many times per event.
            btnNewBrokerAddress.Click += BtnNewBrokerAddress_Click;

            buttonBrokerSearchedSave.Click += ButtonBrokerSearchedSave_Click;
            buttonAddressUpdaterClose.Click += ButtonAddressUpdaterClose_Click;

            textBoxZip.Leave += TextBoxZip_Leave;
            textBoxNewAddress.Leave += TextBoxNewAddress_Leave;
        }

        private void TextBoxNewAddress_Leave(object sender, EventArgs e)
        {
            // A blank street is left alone, so tabbing through the empty panel gives no warning.
            if (string.IsNullOrWhiteSpace(textBoxNewAddress.Text))
                return;
            textBoxNewAddress.Text = textBoxNewAddress.Text.ToUpper();
            // After upper-casing, the first character must be a digit or P: "123 MAIN ST" and "PO
            // BOX 45" pass, "MAIN ST" fails.
            var isAddr = Regex.IsMatch(textBoxNewAddress.Text, "^[P0-9]{1}");
            if (!isAddr)
            {
                // Only a warning: the text stays, focus moves on, and Save still accepts it as
                // long as it is not blank.
                MessageBoxAdv.Show("Please enter a valid street address or PO Box", "REQUIRED ADDRESS INFO IS MISSING");
                return;
            }
        }

        private void TextBoxZip_Leave(object sender, EventArgs e)
        {
            var zip = textBoxZip.Text.Trim();
            // The lookup starts only once the zip has at least five characters.
            if (string.IsNullOrWhiteSpace(zip) || zip.Length <= 4)
                return;
            var address = "";
            // Helper.get_address fills address through the out parameter and returns a
            // comma-separated one-line address, and only the returned line is split below.
            var address_oneline = Helper.get_address(zip, out address);
            var addr_array = address_oneline.Split(',');
            var suite = (string.IsNullOrWhiteSpace(textBoxSuite.Text) ? "" : " STE " + textBoxSuite.Text);
            var new_address = textBoxNewAddress.Text + suite;
            // When the out value is empty, the label shows the returned line with each '*'
            // replaced by the typed street and suite, upper-cased; otherwise it shows the out
            // value.
            labelAddressSingleLine.Text = (address == "") ? address_oneline.Replace("*", new_address.ToUpper()) : address;
            // Only a four-part line fills city and state: for a third part such as " TX 75001",
            // Substring(0, 3) gives " TX" and Trim leaves "TX".
            if (addr_array.Length == 4)
            {
                textBoxCity.Text = addr_array[1].Trim();
                textBoxState.Text = addr_array[2].Substring(0, 3).Trim();
            }
        }

        private void ButtonAddressUpdaterClose_Click(object sender, EventArgs e)
        {
            panelAddressUpdater.Visible = false;
        }

        private void ButtonBrokerSearchedSave_Click(object sender, EventArgs e)
        {
            var itemsToValidate = new string[] { textBoxNewAddress.Text, textBoxCity.Text, textBoxState.Text, textBoxZip.Text };
            var names = new string[] { "Address", "City", "State", "Zip" };
            List<string> list_of_missing = new List<string>();
            // Address, city, state and zip are required while suite and email may be blank, and
            // every blank field is listed in one message.
            for (int i = 0; i < names.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(itemsToValidate[i])) list_of_missing.Add(names[i]);
            }
            if (list_of_missing.Count > 0)
            {
                MessageBoxAdv.Show("Missing:\n" + string.Join("\n", list_of_missing), "REQUIRED INFO IS MISSING");
                return;
            }

            // The hidden labelBrokerID holds the broker number found by BtnNewBrokerAddress_Click,
            // which becomes BrNumber in the new row.
            var brID = labelBrokerID.Text;
            // Country is the last comma part of the hidden one-line label that the zip lookup
            // fills, e.g. "1 A ST, CITY, TX 75001, USA" gives "USA".
            var country = labelAddressSingleLine.Text.Split(',').LastOrDefault().Trim();
            // Rebuilt in the four-part shape street and suite, city, state and zip, country, which
            // getUserInput checks by counting commas.
            var addressSingleLine = textBoxNewAddress.Text + (string.IsNullOrWhiteSpace(textBoxSuite.Text) ? "" : " STE " + textBoxSuite.Text) + ", " + textBoxCity.Text + ", " + textBoxState.Text + " " + textBoxZip.Text + ", " + country;
            var emailAddress = textBoxNewEmailAddress.Text.Trim().ToLower();
            addressSingleLine = addressSingleLine.ToUpper();
            string fields = "BrokersAddressID,BrNumber,BrAddress,BrAddressInvoice,BrEmailInvoice,submittedBy,submittedDateTime";

            // The values must stay in the same order as the field names, with null for the
            // BrokersAddressID key column and the same line stored as both BrAddress and
            // BrAddressInvoice.
            var values = new List<object>() { null, brID, addressSingleLine, addressSingleLine, emailAddress, BusinessLogic.time_settings.time.getUserName(), DateTime.Now };
            try
            {
                // A failed insert is reported by a negative id rather than thrown.
                if (updateData.insertUpdateSQL(fields, "tblBrokersAddress", "BrokersAddressID", values) < 0)
                {
                    MessageBoxAdv.Show("The new address could not be saved.", "ADDRESS NOT SAVED");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show("The new address could not be saved:\n" + ex.Message, "ADDRESS NOT SAVED");
                return;
            }
            // Set after the insert so the grid update below shows the new address only once it
            // has been saved.
            Helper.current_broker_address = addressSingleLine;
            panelAddressUpdater.Visible = false;
            // Helper.get_brokers runs only after a successful insert, so anything it reads from
            // the database can include the new row.
            Helper.get_brokers();

            // Rows are found by a case-insensitive "invoice address" or "invoice email" match in
            // the first column, not by position, and only the first match of each is updated.
            var invoiceAddressRows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
            var invoiceEmailRows = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice email")).ToList();
            if (invoiceAddressRows.Count > 0)
            {
                dgvLoadAdditionalInfo["Additional Broker Info", invoiceAddressRows[0].Index].Value = Helper.current_broker_address == "" ? null : Helper.current_broker_address;
            }
            else
            {
                dgvLoadAdditionalInfo["Additional Broker Info", invoiceAddressRows[0].Index].Value = null;
            }
            if (invoiceEmailRows.Count > 0)
            {
                dgvLoadAdditionalInfo["Additional Broker Info", invoiceEmailRows[0].Index].Value = emailAddress == "" ? null : emailAddress;
            }
            else
            {
                dgvLoadAdditionalInfo["Additional Broker Info", invoiceEmailRows[0].Index].Value = null;
            }
        }

        private void BtnNewBrokerAddress_Click(object sender, EventArgs e)
        {
            var brName = txtLoadInfoBrokerName.Text;

            var oldAddr = "";

            var dgvOldAddrRow = dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
            // The current invoice address comes from the first grid row whose label contains
            // "invoice address".
            oldAddr = dgvOldAddrRow[0].Cells["Additional Broker Info"].Value.ToString();

            // Clears every entry box so values from an earlier update do not carry over.
            textBoxNewAddress.Text = textBoxCity.Text = textBoxState.Text = textBoxZip.Text = textBoxSuite.Text = textBoxNewEmailAddress.Text = "";

            // First tries a broker with this name whose normal or invoice address equals the
            // current one, then falls back to any broker with the name, and the first row wins.
            var query = Helper.master_Brokers.Select("BrName = '" + brName.Replace("'", "''") + "' AND (BrokerLineAddress = '" + oldAddr.Replace("'", "''") + "' OR BrokerLineAddressInvoice = '" + oldAddr.Replace("'", "''") + "')");
            if (query.Count() < 1) query = Helper.master_Brokers.Select("BrName = '" + brName.Replace("'", "''") + "'");
            if (query.Count() > 0)
            {
                // This number goes into labelBrokerID for the save handler, while Helper's current
                // broker name and address are set to the values on screen.
                var newBrNumber = query[0]["BrokerNumber"].ToString();
                Helper.current_broker_name = brName;
                Helper.current_broker_address = oldAddr;
                // The header shows the broker name and, when present, a second line with the DBA
                // name.
                labelBrokerSearchHeader.Text = query[0]["BrName"].ToString() + (!string.IsNullOrWhiteSpace(query[0]["BrDBA_Name"].ToString()) ? "\n DBA " + query[0]["BrDBA_Name"].ToString() : "");
                labelBrokerID.Text = newBrNumber;
                panelAddressUpdater.BackColor = Color.FromArgb(40, 100, 40);
                panelAddressUpdater.Location = new Point(750, 100);

                foreach (Label control in panelAddressUpdater.Controls.OfType<Label>()) control.ForeColor = appColors.lightLightGrayText;
                // Both labels are hidden here and, in this code, only carry values between the
                // handlers.
                labelAddressSingleLine.Visible = labelBrokerID.Visible = false;
                panelAddressUpdater.Visible = true;
            }
            else
            {
                MessageBoxAdv.Show("For an address update, please select a valid Broker that has already been setup, before you proceed.", "EXISTING BROKER REQUIRED");
            }
        }
        #endregion end invoice update address area

        #region get user input for system to save in db
        ELNEBEX.BusinessLogic.Load_Data.Load getUserInput()
        {
            var thisLoad = new ELNEBEX.BusinessLogic.Load_Data.Load();
            // With no load open an empty Load is returned, so callers get an object rather than
            // null.
            if (currentLoad == null || currentLoad.Load == null) { return thisLoad; }
            var currentLoadNumber = currentLoad.Load.LoadNumber;
            string confirmationDocTitle = "Confirmation";
            string haulBolDocTitle = "BOL";
            string lumperDocTitle = "Lumper";

            // Only the presence of each document title matters, and these lists are used just for
            // their counts below.
            var confirmationDoc = currentLoad.Docs.Where(a => a.Doc_Title == confirmationDocTitle).Select(b => b.Doc_Title).ToList();
            var bolDoc = currentLoad.Docs.Where(a => a.Doc_Title == haulBolDocTitle).Select(b => b.Doc_Title).ToList();
            var lumperDoc = currentLoad.Docs.Where(a => a.Doc_Title == lumperDocTitle).Select(b => b.Doc_Title).ToList();



            //Invoice Amounts



            string loadDispatchPayText = "Dispatcher Pay";
            string loadAmountText = "Load Amount";
            string loadLumperText = "Lumper";
            string loadDetentionText = "Detention";
            string loadTonuText = "TONU";
            string loadOtherText1 = "LoadOther";
            string loadOtherTitle1 = "LoadOtherTitle";
            string dispatchPercentageGivenVal = "Dispatch Percent";


            thisLoad.LoadNumber = txtLoadInfoLoadNumber.Text.Trim();
            thisLoad.LoadThisCo = Helper.carrier.Item1;
            thisLoad.LoadDispatcher = txtLoadInfoDispatcher.Text;
            // A blank dispatcher pay cell is treated as "0.00%" before conversion.
            thisLoad.LoadDispatchFee = new formatMy((dgvLoadAmounts[loadDispatchPayText, 0].Value.ToString() == "" ? "0.00%" : dgvLoadAmounts[loadDispatchPayText, 0].Value.ToString()), 2).PercentToDB;
            thisLoad.LoadBroker = txtLoadInfoBrokerName.Text;
            thisLoad.LoadDriver1 = txtLoadInfoDriver1.Text;
            thisLoad.LoadDriver2 = txtLoadInfoDriver2.Text;
            thisLoad.LoadTruck = txtLoadInfoTruck.Text;
            thisLoad.LoadTrailer = txtLoadInfoTrailer.Text;
            // Amount cells are read by column name in row 0 and converted by formatMy to the
            // database money form.
            thisLoad.LoadAmount = new formatMy(dgvLoadAmounts[loadAmountText, 0].Value.ToString(), 2).MoneyToDB;
            thisLoad.LoadLumper = new formatMy(dgvLoadAmounts[loadLumperText, 0].Value.ToString(), 2).MoneyToDB;
            thisLoad.LoadDetention = new formatMy(dgvLoadAmounts[loadDetentionText, 0].Value.ToString(), 2).MoneyToDB;
            thisLoad.LoadTONU = new formatMy(dgvLoadAmounts[loadTonuText, 0].Value.ToString(), 2).MoneyToDB;
            thisLoad.LoadOther1 = new formatMy(dgvLoadAmounts[loadOtherText1, 0].Value.ToString(), 2).MoneyToDB;
            thisLoad.LoadOtherTitle1 = dgvLoadAmounts[loadOtherTitle1, 0].Value.ToString();
            // double.Parse needs the converted string to be numeric, and the Other amount and its
            // title are also kept in Helper.
            Helper.otherAmount1 = double.Parse(thisLoad.LoadOther1);
            Helper.otherAmount1Title = thisLoad.LoadOtherTitle1;


            //Additional Broker info
            thisLoad.LoadBrokerContact = string.IsNullOrWhiteSpace(dgvLoadAdditionalInfo["Additional Broker Info", 0].Value.ToString()) ? null : dgvLoadAdditionalInfo["Additional Broker Info", 0].Value.ToString();
            thisLoad.LoadBrokerPhone = string.IsNullOrWhiteSpace(dgvLoadAdditionalInfo["Additional Broker Info", 1].Value.ToString()) ? null : dgvLoadAdditionalInfo["Additional Broker Info", 1].Value.ToString();
            thisLoad.LoadBrokerEmail = string.IsNullOrWhiteSpace(dgvLoadAdditionalInfo["Additional Broker Info", 2].Value.ToString()) ? null : dgvLoadAdditionalInfo["Additional Broker Info", 2].Value.ToString();
            thisLoad.LoadBrokerInvoiceEmail = string.IsNullOrWhiteSpace(dgvLoadAdditionalInfo["Additional Broker Info", 3].Value.ToString()) ? null : dgvLoadAdditionalInfo["Additional Broker Info", 3].Value.ToString();
            thisLoad.LoadBrokerInvoiceAddress = string.IsNullOrWhiteSpace(dgvLoadAdditionalInfo["Additional Broker Info", 4].Value.ToString()) ? null : dgvLoadAdditionalInfo["Additional Broker Info", 4].Value.ToString();
            // A phone not already 12 characters, such as "5551234567", is passed to
            // format.phoneFormat, while a 12-character value like "555-123-4567" is kept.
            if (thisLoad.LoadBrokerPhone != null && thisLoad.LoadBrokerPhone.Length != 12) thisLoad.LoadBrokerPhone = format.phoneFormat(thisLoad.LoadBrokerPhone);
            // An invoice address without four comma parts is replaced by the second item from
            // address_find, and this value is overwritten further down when the broker number
            // matches a broker.
            if (thisLoad.LoadBrokerInvoiceAddress != null && thisLoad.LoadBrokerInvoiceAddress.Split(',').Length != 4)
                thisLoad.LoadBrokerInvoiceAddress = ELNEBEX.BusinessLogic.address.get_valid_address.easy_address.address_find(thisLoad.LoadBrokerInvoiceAddress).Item2;

            // Any exception while reading or converting the dispatch percent is swallowed, and the
            // field keeps its default.
            try { thisLoad.LoadDispatchPercent = new formatMy(dgvLoadAmounts[dispatchPercentageGivenVal, 0].Value.ToString(), 2).PercentToDB; }
            catch (Exception) { }


            //Stops
            var Stop_Address = "Stop_Address";
            var Stop_Date = "Stop_Date";
            var Stop_Time = "Stop_Time";
            var Time_Zone = "Time_Zone";
            var LatLon = "LatLon";

            // Fills the fixed stop fields by grid row through the Load's string indexer, e.g. row
            // index 2 writes Stop3, Stop3_Date and so on, and rows past the grid's count or the
            // new-row placeholder leave their fields unset.
            for (int i = 0; i < 12; i++)
            {
                if ((dgvLoadStops.Rows.Count > i) && !dgvLoadStops.Rows[i].IsNewRow)
                {

                    if (!string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Address, i]?.Value?.ToString()) || !string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Date, i]?.Value?.ToString()) || !string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Time, i]?.Value?.ToString()))
                    {
                        // Blank cells give null, and dates and times are converted by formatMy's
                        // DateToDB and TimeToDB.
                        thisLoad[string.Format("Stop{0}", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Address, i]?.Value?.ToString()) ? null : dgvLoadStops[Stop_Address, i].Value.ToString();
                        thisLoad[string.Format("Stop{0}_Date", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Date, i]?.Value?.ToString()) ? null : new formatMy(dgvLoadStops[Stop_Date, i].Value.ToString(), 1).DateToDB;
                        thisLoad[string.Format("Stop{0}_Time", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Time, i]?.Value?.ToString()) ? null : new formatMy(dgvLoadStops[Stop_Time, i].Value.ToString(), 1).TimeToDB;
                        thisLoad[string.Format("Stop{0}_TimeZone", i + 1)] =  string.IsNullOrWhiteSpace(dgvLoadStops[Time_Zone, i]?.Value?.ToString()) ? null : dgvLoadStops[Time_Zone, i].Value.ToString();
                        thisLoad[string.Format("Stop{0}_LatLon", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[LatLon, i]?.Value?.ToString()) ? null : dgvLoadStops[LatLon, i].Value.ToString();
                    }
                    else
                    {
                        thisLoad[string.Format("Stop{0}", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Address, i]?.Value?.ToString())? null:dgvLoadStops[Stop_Address, i].Value.ToString();
                        thisLoad[string.Format("Stop{0}_Date", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Date, i]?.Value?.ToString()) ? null : new formatMy(dgvLoadStops[Stop_Date, i].Value.ToString(), 1).DateToDB;
                        thisLoad[string.Format("Stop{0}_Time", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Stop_Time, i]?.Value?.ToString()) ? null : new formatMy(dgvLoadStops[Stop_Time, i].Value.ToString(), 1).TimeToDB;
                        thisLoad[string.Format("Stop{0}_TimeZone", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[Time_Zone, i]?.Value?.ToString()) ? null : dgvLoadStops[Time_Zone, i].Value.ToString();
                        thisLoad[string.Format("Stop{0}_LatLon", i + 1)] = string.IsNullOrWhiteSpace(dgvLoadStops[LatLon, i]?.Value?.ToString()) ? null : dgvLoadStops[LatLon, i].Value.ToString();
                    }
                }
            }

            //load's load date time = stop1's load datetime
            thisLoad.LoadDate = thisLoad.Stop1_Date;
            thisLoad.LoadTime = thisLoad.Stop1_Time;


            //list<stops>
            List<Stops> allStops = new List<Stops>();
            int count = 0;
            // Reads the grid's bound list of Load.Stop and keeps only stops with an address, date
            // or time.
            var filledStops = (dgvLoadStops.DataSource as List<ELNEBEX.BusinessLogic.Load.Stop>).Where(stop => !string.IsNullOrWhiteSpace(stop.Stop_Address) || !string.IsNullOrWhiteSpace(stop.Stop_Date) || !string.IsNullOrWhiteSpace(stop.Stop_Time)).ToList();
            foreach (DataRow stopRow in Helper.CreateDataTable<ELNEBEX.BusinessLogic.Load.Stop>(filledStops).AsEnumerable())
            {
                count++;
                // Stops are numbered among filled stops only: with rows 1 and 3 filled they get
                // Stop_Number 1 and 2, while the fixed fields keep Stop1 and Stop3. Quotes in the
                // address are doubled here, unlike in the fixed fields.
                allStops.Add(new Stops
                {
                    Stop_Number = count,
                    Stop_Address = stopRow[Stop_Address].ToString().Replace("'", "''"),
                    Stop_Date = new formatMy(stopRow[Stop_Date].ToString(), 1).DateToDB,
                    Stop_Time = new formatMy(stopRow[Stop_Time].ToString(), 1).TimeToDB,
                    Time_Zone = stopRow[Time_Zone].ToString(),
                    LatLon = stopRow[LatLon].ToString(),
                    Load_Number = thisLoad.LoadNumber,
                    MC_Number = Helper.carrier.Item1
                });
            }





            thisLoad.stops_unlimited = allStops;





            // Document flags are title strings or null, and ReadyToInvoice is "Yes" only when both
            // the rate confirmation and the BOL are attached.
            thisLoad.RateConfirmation = (confirmationDoc.Count > 0) ? "Confirmation" : null;
            thisLoad.BOL = (bolDoc.Count > 0) ? "BOL" : null;
            thisLoad.LumperDoc = (lumperDoc.Count > 0) ? "Lumper" : null;
            thisLoad.ReadyToInvoice = (thisLoad.RateConfirmation != null && thisLoad.BOL != null) ? "Yes" : null;




            //BrokersAddressID
            Helper.selectedBrokerBrokerID = lblLoadInfoBrokerNumber.Text;
            // With a broker number shown, the invoice address comes from the master broker row,
            // preferring BrokerLineAddressInvoice and then BrokerLineAddress, and replaces the
            // grid value; with no number or no matching row the grid value stands.
            if (!string.IsNullOrWhiteSpace(Helper.selectedBrokerBrokerID))
            {
                string addr = "";
                var query = Helper.master_Brokers.Select("BrokerNumber = '" + Helper.selectedBrokerBrokerID.Replace("'", "''") + "'");
                if (query.Count() > 0)
                {
                    addr = query[0]["BrokerLineAddressInvoice"].ToString();
                    if (string.IsNullOrWhiteSpace(addr))
                        addr = query[0]["BrokerLineAddress"].ToString();
                    thisLoad.LoadBrokerInvoiceAddress = addr;
                }
            }



            var lastStopAddress = thisLoad.LoadLastStopAddress;



            return thisLoad;
        }
        #endregion
    }


}
