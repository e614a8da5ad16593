/*
 * Reacts to the user leaving a BOL entry control and then either summarises a driver's loads or
 * matches a load to the selected document. A driver-number box fills the driver summary grid with
 * that driver's loads, each checked against recent ELD events, and then stops. Any other control
 * resolves the from/to addresses and the load number, builds a find_bol_load_number lookup and
 * copies its result into the text boxes and labels. The result is also written onto the selected
 * row of the documents grid, after which the load's stored documents are fetched. The newest
 * confirmation opens in the PDF viewer, and a combo box lists the load's files with confirmations
 * first.
 */
using HtmlAgilityPack;
using IronOcr;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.classes;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using PdfPrintingNet;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows.Forms;
using AxWMPLib;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Shared Leave handler for text boxes and date pickers; the sender's type and identity
        /// decide which branch runs below.
        /// </summary>
        private void BOL_ENTRIES_LEAVE(object sender, EventArgs e)
        {
            // Make the summary driver textBox visible.
            textBoxSummaryDriver.Visible = true;

            // Create variables to hold text box and date-time picker event sender objects.
            var bol_entries = new TextBox();
            // These placeholders matter: when the sender is a DateTimePicker, bol_entries stays
            // this fresh TextBox, which equals no control on the form, so a date-picker leave
            // always takes the address branch below.
            var _dates_entries = new DateTimePicker();

            // Check if the _bol_entries object can be cast to a text box or a date-time picker.
            try
            {
                // A non-TextBox sender makes this cast throw and the catch retries it as a
                // DateTimePicker; a sender of any other type throws again out of the handler. A
                // blank text box returns early, having only made the summary driver box visible.
                bol_entries = (TextBox)sender;
                if (string.IsNullOrWhiteSpace(bol_entries.Text)) return; // Exit if the text box is empty.
            }
            catch
            {
                _dates_entries = (DateTimePicker)sender;
            }

            // Declare and initialize several string variables.
            var from_address = string.Empty;
            var to_address = string.Empty;
            var from_address_message = string.Empty;
            var to_address_message = string.Empty;
            var delivery_date = string.Empty;
            string doc_dept = Dept.LOAD_DOCUMENTS; // Document Department Number default 1001
            var driver = string.Empty;
            // Stays empty unless the load-number box was the sender, so the lookup below only gets
            // a manual load number in that case.
            var dispLoadNumber = string.Empty; // string value used for a quick record.

            // Format and validate the delivery date entry.
            var (entryDate, entryDateText, entryDateFormattedText, validDate, errMsg) = Helper.getDates(textBoxDeliveryDate.Text);
            if (validDate && entryDate > new DateTime(2020, 1, 1))
            {
                textBoxDeliveryDate.Text = entryDateText;
            }
            else
            {
                textBoxDeliveryDate.Text = "";
            }

            // FIRST:  AUTOMATICALLY ASSIGN LOAD NUMBER, LOAD DATE, ADDRESS TO and ADDRESS FROM.
            if (!bol_entries.Equals(textBoxDocLoadNumber))
            {
                // Leaving the summary driver box fills the driver summary grid instead of matching
                // a document.
                if (bol_entries.Equals(textBoxSummaryDriver))
                {
                    // Show the selected driver's contact details.
                    string theDriver = textBoxSummaryDriver.Text;
                    // The first driver whose DriverNumber equals the entered text wins; with no
                    // match the info label is cleared and the grid is emptied further down.
                    var driverInfo = Helper.master_DriverList.FirstOrDefault(x => x.DriverNumber == theDriver);
                    if (driverInfo != null)
                    {
                        labelDriverInfo.Text = driverInfo.FullName + "  :  " + driverInfo.EmailAddress + "  :  " + driverInfo.CellPhone;
                        textBox1.Text = driverInfo.EmailAddress;
                    }
                    else
                    {
                        labelDriverInfo.Text = "";
                    }

                    var mappingNames = new List<string> { "PickUp_Time", "Load_Number", "Trip", "Broker", "Load_Amount", "Delivery_Time" };
                    var headerTexts = new List<string> { "PickUp Time", "Load Number", "Trip", "Broker", "Load Amount", "Delivery Time" };
                    // Six columns but five fixed widths: Trip takes whatever is left. For a
                    // 600-pixel grid, 590 minus 395 leaves Trip 195 wide, and the order becomes
                    // 75, 75, 195, 85, 85, 75.
                    var fixedWidths = new List<int> { 75, 75, 85, 85, 75 };
                    int gridWidth = sfDataGridDriverSummary.Width - 10;
                    var columnWidths = new List<int> { fixedWidths[0], fixedWidths[1], gridWidth - fixedWidths.Sum(), fixedWidths[2], fixedWidths[3], fixedWidths[4] };

                    if (driverInfo != null)
                    {
                        // Load the driver's ELD events to compare against the delivery stops.
                        var DriverEvents = new DataTable();
                        // The empty table with both columns lets the queries below read
                        // eld_location and eld_end_time even when the driver has no ELD ID, in
                        // which case every log match is false.
                        DriverEvents.Columns.Add("eld_location", typeof(string));
                        DriverEvents.Columns.Add("eld_end_time", typeof(string));
                        if (!string.IsNullOrWhiteSpace(driverInfo.ELD_DriverID_Number))
                        {
                            // Events from 45 days back to one day ahead are fetched for the
                            // driver's ELD ID and replace the empty table.
                            DriverEvents = GetDriverEvents(DateTime.Now.AddDays(-45d), DateTime.Now.AddDays(1d), driverInfo.ELD_DriverID_Number);
                        }

                        // Keeps this driver's loads whose last delivery splits into at least four
                        // comma parts, since parts 1 and 2 are read. For "*, Dallas, TX 75201,
                        // USA" the city-state key is " Dallas TX" and the state key is "TX".
                        // Log_Match needs an event whose location contains the city-state key on
                        // the last stop's date; Log_Match_State needs only the state key on that
                        // date.
                        sfDataGridDriverSummary.DataSource = (from dt in Helper.master_Loads.AsEnumerable()
                                                              where dt != null && dt["LoadDriver1"].ToString() == theDriver
                                                              where dt["LoadLastDelivery"].ToString().Split(',').ToList().Count > 3
                                                              let loadTime = DateTime.Parse(Helper.getDates(dt["LoadDate"].ToString()).Item2 + " " + Helper.getTimes(dt["LoadTime"].ToString()).Item2)
                                                              let OriginDestination = dt["Stop1"].ToString() + "  ===>>>  " + dt["LoadLastDelivery"].ToString()
                                                              let Broker = dt["LoadBroker"].ToString()
                                                              let LoadAmount = double.TryParse(dt["LoadAmount"].ToString(), out var amount) ? amount : 0d
                                                              let LoadTONU = double.TryParse(dt["LoadTONU"].ToString(), out var tonu) ? tonu : 0d
                                                              let LastStopTime = DateTime.Parse(Helper.getDates(dt["LoadLastStopDate"].ToString()).Item2 + " " + Helper.getTimes(dt["LoadLastStopTime"].ToString()).Item2)
                                                              let _hasBOL = !string.IsNullOrWhiteSpace(dt["BOL"].ToString())
                                                              let LastDeliverySplit = dt["LoadLastDelivery"].ToString().Split(',').ToList()
                                                              let LastCityState = LastDeliverySplit[1] + " " + LastDeliverySplit[2].Substring(0, 3).Trim()
                                                              let LastState = LastDeliverySplit[2].Substring(0, 3).Trim()
                                                              let _hasLogMatch = DriverEvents.AsEnumerable()
                                                                  .Where(ev => ev["eld_location"].ToString().Contains(LastCityState))
                                                                  .Where(ev => DateTime.TryParse(ev["eld_end_time"].ToString(), out var endTime) && endTime.Date == LastStopTime.Date)
                                                                  .Count() > 0
                                                              let _hasLogMatchState = DriverEvents.AsEnumerable()
                                                                  .Where(ev => ev["eld_location"].ToString().Contains(LastState) && DateTime.TryParse(ev["eld_end_time"].ToString(), out var endTime) && endTime.Date == LastStopTime.Date)
                                                                  .Count() > 0
                                                              orderby loadTime descending
                                                              select new
                                                              {
                                                                  // Rows are newest pickup first; Trip drops the "*, "
                                                                  // marker, an unparsable amount counts as 0 and the
                                                                  // TONU amount is shown when the load amount is not
                                                                  // above zero.
                                                                  PickUp_Time = loadTime,
                                                                  Load_Number = dt["LoadNumber"].ToString(),
                                                                  Trip = OriginDestination.Replace("*, ", ""),
                                                                  Broker,
                                                                  Load_Amount = LoadAmount > 0d ? LoadAmount : LoadTONU,
                                                                  Delivery_Time = LastStopTime,
                                                                  Has_BOL = _hasBOL,
                                                                  Log_Match = _hasLogMatch,
                                                                  Log_Match_State = _hasLogMatchState
                                                              }).ToList();
                        // The grid's columns follow the anonymous type's properties, so the format
                        // names below match those property names.
                        sfDataGridDriverSummary.AllowResizingColumns = true;
                        sfDataGridDriverSummary.HeaderRowHeight = 30;
                        // Any exception while formatting columns is swallowed so the column layout
                        // loop still runs.
                        try
                        {
                            sfDataGridDriverSummary.Columns["PickUp_Time"].Format = sfDataGridDriverSummary.Columns["Delivery_Time"].Format = "MM/dd/yyyy";
                            sfDataGridDriverSummary.Columns["Load_Amount"].Format = "C2";
                            sfDataGridDriverSummary.Columns["Delivery_Time"].CellStyle.HorizontalAlignment = HorizontalAlignment.Left;
                        }
                        catch
                        {
                        }

                        // Show only the summary columns with their headers and widths.
                        foreach (var column in sfDataGridDriverSummary.Columns)
                        {
                            // Only the six summary columns stay visible; Has_BOL, Log_Match and
                            // Log_Match_State are hidden.
                            if (mappingNames.Contains(column.MappingName))
                            {
                                column.Visible = true;
                                column.HeaderText = headerTexts[mappingNames.IndexOf(column.MappingName)];
                                column.Width = columnWidths[mappingNames.IndexOf(column.MappingName)];
                                column.AllowHeaderTextWrapping = true;
                            }
                            else
                            {
                                column.Visible = false;
                            }
                        }
                        // A found driver ends the handler here, so no address, load or document
                        // lookup takes place.
                        return;
                    }
                    // With no matching driver the grid is cleared and control falls through to the
                    // address resolution below.
                    sfDataGridDriverSummary.DataSource = null;
                }

                // Both addresses are normalised through get_address; blank or whitespace text is
                // passed on as an empty string.
                from_address = Helper.get_address(string.IsNullOrWhiteSpace(textBoxAddressFrom.Text) ? "" : textBoxAddressFrom.Text, out from_address_message, true, true);
                to_address = Helper.get_address(string.IsNullOrWhiteSpace(textBoxAddressTo.Text) ? "" : textBoxAddressTo.Text, out to_address_message, true, true);
                delivery_date = textBoxDeliveryDate.Text;
                driver = textBoxDriver.Text;
                // Clearing the load number makes the lookup depend on addresses, delivery date and
                // driver alone.
                textBoxDocLoadNumber.Text = "";
                RefreshLoadDocuments(doc_dept);
            }
            else
            {
                // Look up the manually entered load number.
                dispLoadNumber = textBoxDocLoadNumber.Text;
                // Single quotes are doubled for the DataTable filter syntax, so "O'Neil" becomes
                // "O''Neil" rather than breaking the expression.
                var foundLoads = Helper.master_Loads.Select("LoadNumber = '" + dispLoadNumber.Replace("'", "''") + "'");
                // Only the first matching load row is used.
                if (foundLoads != null && foundLoads.Count() > 0 && foundLoads[0] != null)
                {
                    var load = foundLoads[0];
                    textBoxDocLoadNumber.Text = dispLoadNumber;
                    textBoxAddressFrom.Text = load["Stop1"].ToString();
                    textBoxAddressTo.Text = load["LoadLastDelivery"].ToString();
                    // Split on a space keeps only the date part of each stored date-time text.
                    labelLoadDate.Text = "Pick Up Date:\n" + load["LoadDate"].ToString().Split(' ')[0] + "\nDelivery Date\n" + load["LoadLastStopDate"].ToString().Split(' ')[0];
                    labelLoadNumberMatched.Text = "Load Number Matched\n" + dispLoadNumber;
                    labelLoadDriver.Text = "Driver#\n" + load["LoadDriver1"].ToString();
                    from_address = textBoxAddressFrom.Text;
                    to_address = textBoxAddressTo.Text;
                    delivery_date = textBoxDeliveryDate.Text;
                    driver = textBoxDriver.Text;
                }
                else
                {
                    // With no matching load, from_address and to_address stay empty, so the
                    // address boxes are cleared just below.
                    RefreshLoadDocuments(doc_dept);
                }
            }

            textBoxAddressFrom.Text = from_address;
            textBoxAddressTo.Text = to_address;

            // Remember the selected file to allow for refresh.
            var selectedFile = lblGetThisFileAsSourceDoc.Text;

            // The lookup gets the driver, the addresses without their "*, " marker, the delivery
            // date and any manual load number; its load_number is read straight after the
            // initializer and its load_date for the label below.
            var foundBolNumber = new get_load_number_and_pod_title.find_bol_load_number
            {
                driver_reference = driver,
                stop_from = string.IsNullOrWhiteSpace(from_address) ? "" : from_address.Replace("*, ", ""),
                stop_to = string.IsNullOrWhiteSpace(to_address) ? "" : to_address.Replace("*, ", ""),
                delivery_date = delivery_date,
                load_number_manual_entry = dispLoadNumber
            };
            dispLoadNumber = foundBolNumber.load_number;
            // Null-safe, quote-escaped load number reused by every later filter and SQL string.
            var loadNumberFilter = (dispLoadNumber ?? "").Replace("'", "''");
            if (!string.IsNullOrWhiteSpace(dispLoadNumber))
            {
                var matchedLoads = Helper.master_Loads.Select("LoadNumber = '" + loadNumberFilter + "'");
                if (matchedLoads != null && matchedLoads.Count() > 0)
                {
                    // When the load exists, its last stop date (date part only) replaces the
                    // lookup's delivery date shown in the label.
                    foundBolNumber.delivery_date = matchedLoads[0]["LoadLastStopDate"].ToString().Split(' ')[0];
                }
            }
            var foundBolNumbers = new List<get_load_number_and_pod_title.find_bol_load_number>();
            foundBolNumbers.Add(foundBolNumber);

            // The boxes now show the lookup's values; an empty load number clears the load number
            // box.
            textBoxDocLoadNumber.Text = dispLoadNumber;
            textBoxAddressFrom.Text = foundBolNumber.stop_from;
            textBoxAddressTo.Text = foundBolNumber.stop_to;
            labelLoadDate.Text = "Pick Up Date:\n" + foundBolNumber.load_date + "\nDelivery Date:\n" + foundBolNumber.delivery_date;
            labelLoadNumberMatched.Text = "Load Number Matched\n" + dispLoadNumber;
            labelLoadDriver.Text = "Driver#\n" + foundBolNumber.driver_reference;

            // Update the selected document's match state in the documents grid.
            foreach (RecordEntry record in sfDataGridLoadDocuments.View.Records)
            {
                // The row is found by comparing its source path with the file name held in the
                // label; rows whose data is not a get_load_number_and_pod_title give null and
                // never match.
                if (selectedFile == (record.Data as get_load_number_and_pod_title)?.doc_source_Path)
                {
                    bool loadMatched = false;
                    bool previouslyProcessed = false;
                    // A non-blank load number marks the document matched, and a non-blank BOL on
                    // that load's row marks it previously processed.
                    if (!string.IsNullOrWhiteSpace(foundBolNumber.load_number))
                    {
                        loadMatched = true;
                        var processedLoads = Helper.master_Loads.Select("LoadNumber = '" + loadNumberFilter + "'");
                        if (processedLoads != null && processedLoads.Count() > 0 && !string.IsNullOrWhiteSpace(processedLoads[0]["BOL"].ToString()))
                        {
                            previouslyProcessed = true;
                        }
                    }
                    // The flags are written onto the bound object itself, so Refresh is needed to
                    // repaint the grid, and the loop stops at the first matching row.
                    var document = (get_load_number_and_pod_title)record.Data;
                    document.load_Number = foundBolNumber.load_number;
                    document.load_Matched = loadMatched;
                    document.doc_previously_Processed = previouslyProcessed;
                    sfDataGridLoadDocuments.Refresh();
                    break;
                }
            }

            // Get the documents stored for this load.
            var loadDocs = Helper.master_LoadDocuments;
            // The cached documents table is used unless it is missing or has fewer than two
            // columns; then the load's BOL, Lumper, TONU, Confirmation and Invoice rows for this
            // carrier and department are queried, newest first.
            if (loadDocs == null || loadDocs.Columns.Count < 2)
            {
                loadDocs = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title IN('BOL','Lumper','TONU','Confirmation','Invoice') AND LoadNumber = '" + loadNumberFilter + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC");
            }
            else if (loadDocs.Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + loadNumberFilter + "'", "Doc_Date DESC").Count() < 1)
            {
                // The database is also queried when the cache holds no confirmation for this load.
                loadDocs = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title IN('BOL','Lumper','TONU','Confirmation','Invoice') AND LoadNumber = '" + loadNumberFilter + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC");
            }

            // Documents are only shown when the lookup produced a load number.
            if (!string.IsNullOrWhiteSpace(foundBolNumber.load_number))
            {
                // Show the load's confirmation in the viewer.
                var confirmations = loadDocs.Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + loadNumberFilter + "'", "Doc_Date DESC");
                // If the table still has no confirmation, a confirmation-only query is tried and
                // its rows replace the empty result only when it returns any.
                if (confirmations.Count() < 1)
                {
                    var confirmationDocs = getData.get_dt("SELECT Doc_Name,Doc_Title,LoadNumber,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + Helper.carrier.Item1 + "' AND Doc_Title = 'Confirmation' AND LoadNumber = '" + loadNumberFilter + "' AND Doc_Dept = '" + doc_dept + "' ORDER BY Doc_Date DESC");
                    if (confirmationDocs != null && confirmationDocs.Rows.Count > 0)
                    {
                        confirmations = confirmationDocs.Select("Doc_Title = 'Confirmation' AND LoadNumber = '" + loadNumberFilter + "'", "Doc_Date DESC");
                    }
                }
                // Rows are sorted by Doc_Date descending, so index 0 is the newest confirmation.
                if (confirmations.Count() > 0)
                {
                    // Stored names carry a carrier and "-1001-" prefix; for carrier "ABC",
                    // "ABC-1001-rc.pdf" becomes the local file "rc.pdf".
                    string fileName = confirmations[0]["Doc_Name"].ToString().Replace(Helper.carrier.Item1 + "-1001-", "").Trim();
                    string fullFilePath = Helper.doc_Destination + "/" + doc_dept + "/" + fileName;
                    if (!File.Exists(fullFilePath))
                    {
                        // A file missing locally is downloaded first, and the second existence
                        // check means the viewer only opens a file that is now on disk.
                        new ftp_Download_Doc(fileName, doc_dept);
                    }
                    if (File.Exists(fullFilePath))
                    {
                        ViewerAndGroupBox(fullFilePath, pdfViewerControl1, groupBoxDocViewer1, false, false);
                    }
                }

                // List the existing load files with the confirmations first.
                var existingFiles = loadDocs.Select("LoadNumber = '" + loadNumberFilter + "'", "Doc_Date DESC")
                    .Select(row => new
                    {
                        Title = row["Doc_Title"].ToString(),
                        doc_path = Helper.doc_Destination + "/" + doc_dept + "/" + row["Doc_Name"].ToString().Replace(Helper.carrier.Item1 + "-1001-", "").Trim()
                    }).ToList();
                // Confirmations go first in date order, then the remaining files are appended in
                // their own date order.
                var orderedFiles = existingFiles.Where(a => a.Title == "Confirmation").Select(a => a).ToList();
                foreach (var existingFile in existingFiles)
                {
                    if (existingFile.Title != "Confirmation")
                    {
                        orderedFiles.Add(existingFile);
                    }
                }
                // Each combo item shows the document title and carries its local path as the
                // value.
                cmbExistingLoadFiles.ValueMember = "doc_path";
                cmbExistingLoadFiles.DisplayMember = "Title";
                cmbExistingLoadFiles.DataSource = orderedFiles;
            }
        }
    }
}
