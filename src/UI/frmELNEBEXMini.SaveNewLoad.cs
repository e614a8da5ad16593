/*
 * Saves a new load entered on the form. It reads the text boxes, combo boxes and stops grid,
 * passes the stop addresses to ALK_Miler for times, coordinates and per-state miles, and fills a
 * one_Load object. That object goes to addNewLoadFromDT. Only when that call returns true are the
 * rate confirmation and BOL files stored, the per-state miles inserted into tblIFTA, the Loads
 * view shown and the PDF viewers cleared. Cached load data is then refreshed on a background task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.Windows.Forms;
using ELNEBEX.DataAccess;
using System.IO;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.PdfViewer;


namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {

        #region Methods

        #region Button Press

        private void SaveNewLoad(bool hasRateCon, bool hasBOL)
        {
            BusinessLogic.read_documents.rate_con_read rcr = new BusinessLogic.read_documents.rate_con_read();
            var now = DateTime.Now;
            // One timestamp in local time and "yyyy-MM-dd HH:mm:ss" form is taken at the start, so
            // the same value goes into dispatch.loadSubmissionTimes and into the addNewLoadFromDT
            // call.
            string loadSubmissionTimesThis = now.ToString("yyyy-MM-dd HH:mm:ss");

            var docviewRateCon = pdfViewerControl1;
            var docviewBOL = pdfViewerControl2;

            // The document path joins the viewer's folder with its file name. It is kept so the
            // same file can be stored after the load is saved.
            string rateConPath = Path.Combine(docviewRateCon.DocumentInformation.FilePath,
                            docviewRateCon.DocumentInformation.FileName);
            // The passed-in hasRateCon value is replaced by whether the file exists on disk, so
            // the caller's flag has no effect. The same holds for hasBOL below.
            hasRateCon = File.Exists(rateConPath) ? true : false;
            string bolPath = Path.Combine(docviewBOL.DocumentInformation.FilePath,
                            docviewBOL.DocumentInformation.FileName);
            hasBOL = File.Exists(bolPath) ? true : false;

            // Only grid rows with a non-blank address, date and time count as stops. A row missing
            // any of the three is dropped before the mileage lookup.
            List<BusinessLogic.read_documents.newRateCon.load_stop> ValidStops = (sfDataGridStops.DataSource as List<BusinessLogic.read_documents.newRateCon.load_stop>)
              .Where(stpp => !string.IsNullOrWhiteSpace(stpp.Address) && !string.IsNullOrWhiteSpace(stpp.Date) && !string.IsNullOrWhiteSpace(stpp.Time)).ToList();

            string userName = BusinessLogic.time_settings.time.getUserName();
            List<string> brokerEmails = new List<string>();
            List<string> brokerPhones = new List<string>();
            // All items of the two combo boxes are kept, not just the selected text, and are later
            // joined into broker_emails_phones_from_rate_con.
            brokerEmails = comboBox2.Items.Cast<string>().ToList();
            brokerPhones = comboBox3.Items.Cast<string>().ToList();


            #region Load Values from Textboxes on frmELNEBEX into Variables

            var LoadMC = MCNumber;
            var loadNumber = textBoxLoad.Text;
            String BrokerName = textBoxBroker.Text;
            String BrokerAddress = textBoxBrokerAddress.Text;
            string doNotFactor = null;
            // Dollar signs and thousands separators are stripped before parsing, so "$1,250.00"
            // becomes "1250.00" and then 1250. Text that still fails to parse, including an empty
            // box, gives 0. The same rule holds for detention, lumper and TONU.
            double LoadAmount = Double.TryParse(textBoxAmount.Text.Replace("$", "").Trim().Replace(",", ""), out double amountTextDub) ? amountTextDub : 0;
            double LoadDetention = Double.TryParse(textBoxDetention.Text.Replace("$", "").Trim().Replace(",", ""), out double detentionTextDub) ? detentionTextDub : 0;
            double LoadLumper = Double.TryParse(textBoxLumper.Text.Replace("$", "").Trim().Replace(",", ""), out double lumperTextDub) ? lumperTextDub : 0;
            double LoadTONU = Double.TryParse(textBoxTONU.Text.Replace("$", "").Trim().Replace(",", ""), out double tonuTextDub) ? tonuTextDub : 0;
            // The dispatch percent is fixed text. It is parsed at the financial step, after any
            // "%" is removed, into 0.12.
            String DispatchPercent = "0.12";
            String LoadDriver1 = textBoxDriver1.Text;
            // A blank second driver is stored as null rather than "UNASSIGNED".
            String LoadDriver2 = string.IsNullOrWhiteSpace(textBoxDriver2.Text) ? null : textBoxDriver2.Text;

            //-----------------                      Geocode check for valid address's using LINQ                     ---------------------
            var AddressesOnly = ValidStops.Select(a => a.Address).ToList();
            var DatesOnly = ValidStops.Select(a => a.Date).ToList();
            var TimesOnly = ValidStops.Select(a => a.Time).ToList();


            // ALK_Miler receives the addresses in stop order. Its results replace the grid
            // addresses and supply the time zone and coordinates for each stop.
            BusinessLogic.address.addressValidater.ALK_Miles alkmiles = ELNEBEX.BusinessLogic.address.addressValidater.ALK_Miler(AddressesOnly, "Yes");
            // Report lines whose description starts with "subtotal", in any case, are skipped so
            // that each remaining line stands for one stop. If the result or its line list is
            // null, the grid addresses are used with null time and coordinates, so the stops can
            // still be saved.
            var FindZones = alkmiles?.MileageReportLines?.Where(line => !line.Description.ToLower().StartsWith("subtotal"))
                 .Select(line => new kv<string, string, string>
                 {
                     kv1 = line.Time,
                     kv2 = line.LatLon,
                     kv3 = line.Address
                 })
                .ToList() ?? ValidStops.Select(s => new kv<string, string, string> { kv1 = null, kv2 = null, kv3 = s.Address }).ToList();



            // These three lists are read by the same index in the stops loop as DatesOnly and
            // TimesOnly, which come from the grid. An ALK entry is therefore matched to a date and
            // time purely by position.
            var timezonesOnly = FindZones.Where(stt => stt != null)
                .Select(stt => stt.kv1).ToList();
            var LatLonFromAlk = FindZones.Where(stt => stt != null)
                .Select(stt => stt.kv2).ToList();

            AddressesOnly = FindZones.Where(stt => stt != null)
                .Select(stt => stt.kv3).ToList();

            // The trip total comes from the line whose State is "All". With no such line or no ALK
            // result, the text "0" is used, which later parses to 0 mapped miles.
            string totalMilesAlk = alkmiles?.StateReportLines?.Where(stt => stt.State == "All")
                .Select(stt => stt.Total).FirstOrDefault() ?? "0";


            //-----------------                      Allocated miles from alk broken into states (e.g. "State": "OH")                     ---------------------
            var allState = alkmiles?.StateReportLines
                ?.Where(stt => stt.State != null && stt.State != "" && stt.State != "All" && stt.State != "TOLL")
                .Select(stt => new kw<string, string>
                {
                    kv1 = stt.Total,
                    kv2 = stt.State
                })
                .ToList() ?? new List<kw<string, string>>();
            //----------------------------------------------------------------

            #endregion








            BusinessLogic.read_documents.one_Load dispatch = new BusinessLogic.read_documents.one_Load();

            //-----------------                      if not parsed, use 'UNASSIGNED'                    ---------------------
            dispatch.LoadNumber = loadNumber;
            // A blank dispatcher, first driver, truck or trailer becomes "UNASSIGNED". Non-blank
            // values are stored trimmed, except the first driver, which is kept as typed.
            dispatch.Dispatcher = string.IsNullOrWhiteSpace(textBoxDispatcher.Text.Trim()) ? "UNASSIGNED" : textBoxDispatcher.Text.Trim();
            dispatch.BrokerName = BrokerName;
            dispatch.LoadDriver1 = string.IsNullOrWhiteSpace(LoadDriver1) ? "UNASSIGNED" : LoadDriver1;
            dispatch.LoadDriver2 = string.IsNullOrWhiteSpace(LoadDriver2) ? null : LoadDriver2;
            dispatch.LoadTruck = string.IsNullOrWhiteSpace(textBoxTruck.Text.Trim()) ? "UNASSIGNED" : textBoxTruck.Text.Trim();
            dispatch.LoadTrailer = string.IsNullOrWhiteSpace(textBoxTrailer.Text.Trim()) ? "UNASSIGNED" : textBoxTrailer.Text.Trim();

            //-----------------                 Financial Stuff 1                   ---------------------
            dispatch.LoadAmount = LoadAmount;
            dispatch.LoadLumper = LoadLumper;
            dispatch.LoadDetention = LoadDetention;
            dispatch.LoadOtherDollars = 0;
            dispatch.LoadOtherTitle = null;
            dispatch.LoadTONU = LoadTONU;
            dispatch.LoadLabor = 0;
            //-----------------                 Financial Stuff 2                   ---------------------
            double.TryParse(DispatchPercent.Replace("%", "").Trim(), out double DispatchPercentDob);
            dispatch.DispatchPercent = DispatchPercentDob;
            //---------------------------------------------------------

            dispatch.BrokerInvoiceEmail = comboBox2.Text;
            dispatch.LoadBrokerInvoiceAddress = BrokerAddress;


            //-----------------          some stuff that only matters for saving final logic on the sql tables          ---------------------

            dispatch.RateConfirmation = hasRateCon ? "Confirmation" : null;
            // The document markers come from the existence checks made at the start, before the
            // files are stored further down.
            dispatch.BOL = hasBOL ? "BOL" : null;
            dispatch.doNotFactor = doNotFactor;
            // For example, "1234.5" from the "All" line becomes 1234.5, while non-numeric text
            // becomes 0.
            dispatch.LoadMappedMileage = double.TryParse(totalMilesAlk, out double totalMilesAlkDub) ? totalMilesAlkDub : 0;

            // while it is it's own class ... this logic in saveNew... is for filling in data needed in the wrapper class for saving to the tables
            if (true)
            {
                dispatch.Broker_Contact_Name = null;
                // The contact phone and email come from the selected text of comboBox3 and
                // comboBox1, while the invoice email above uses comboBox2's text.
                dispatch.Broker_Contact_Phone = comboBox3.Text;
                dispatch.Broker_Contact_Email = comboBox1.Text;
                dispatch.BrokerRateConEmail = null;
                dispatch.Shipper_Name = null;
                dispatch.Shipper_Contact_Name = null;
                dispatch.Shipper_Contact_Phone = null;
                dispatch.Load_Freight = null;
                dispatch.Load_Weight = null;
                dispatch.Load_Instructions = null;
            }

            // Add the LOAD STOPS to the json class, then the sql tables as well (addNewLoadFromDT last function in this block)


            #region STOPS Stuff
            BusinessLogic.read_documents.one_Load.load_stop stop = new BusinessLogic.read_documents.one_Load.load_stop();
            // Each kept stop is numbered from the count already kept. Numbering therefore stays 1,
            // 2, 3 with no gaps when a repeat is dropped.
            List<BusinessLogic.read_documents.one_Load.load_stop> load_Stops = new List<BusinessLogic.read_documents.one_Load.load_stop>();
            for (int i = 0; i < AddressesOnly.Count; i++)
            {

                // DateTime.Parse reads the grid's date and time strings with the current culture
                // and throws if either cannot be read. That ends the save before the load is
                // stored.
                var load_stop = new BusinessLogic.read_documents.one_Load.load_stop
                {
                    StopNumber = (load_Stops.Count + 1),
                    StopAddress = AddressesOnly[i],
                    StopDate = DateTime.Parse(DatesOnly[i]),
                    StopTime = DateTime.Parse(TimesOnly[i]),
                    Time_Zone = timezonesOnly[i],
                    LatLon = LatLonFromAlk[i],
                };
                // A stop is added only if it is the first, or if its address or its time differs
                // from the previous kept stop. A repeat of the previous stop is dropped.
                if ((load_Stops.Count < 1)
                    || (load_Stops[load_Stops.Count - 1].StopAddress != load_stop.StopAddress
                    || load_Stops[load_Stops.Count - 1].StopTime != load_stop.StopTime))
                {
                    load_Stops.Add(load_stop);
                }
            }


            // the last stop is kept as the last delivery (for logic in grid)
            dispatch.stops = load_Stops;
            // The last kept stop becomes the last delivery. This needs at least one stop: with an
            // empty list the index is -1 and the access throws.
            dispatch.LoadLastDelivery = load_Stops[load_Stops.Count - 1].StopAddress;
            dispatch.is_new = "Yes";
            dispatch.loadSubmissionTimes = loadSubmissionTimesThis;
            // Emails and phones go into one pipe-separated string, emails first. Emails E1 and E2
            // with phone P1 give "E1|E2|P1", and with both lists empty the result is "|".
            dispatch.broker_emails_phones_from_rate_con = string.Join("|", brokerEmails.ToArray()) + "|" + string.Join("|", brokerPhones.ToArray());
            //-----------------                    lastly but most largely add the load to mysql                  ---------------------
            if (!addNewLoadFromDT(false, true, userName, loadSubmissionTimesThis, dispatch, LoadMC)) return;
            #endregion

            #region Look at the RateCon and BOL and decide what to do afterward.
            // Document storage, the IFTA insert and the UI reset are reached only when
            // addNewLoadFromDT returned true. Each file is checked again here, so a file removed
            // since the start is not stored.
            if (File.Exists(rateConPath))
            {
                SaveLoadDocument("Confirmation", rateConPath);
            }
            if (File.Exists(bolPath))
            {
                SaveLoadDocument("BOL", bolPath);
            }
            #endregion


            //-------------------- Add to tbliFTA statewise break downs from ALK miles report ---------------------
            var sqlFinal = "INSERT IGNORE INTO tblIFTA (IFTAID,MC_Number,LoadNumber,State,Miles_NonToll,Miles_Toll,Miles_Total,AddressChange,submittedAt,ifta_Key) VALUES(NULL,@MC_Number,@LoadNumber,@State,@Miles_NonToll,@Miles_Toll,@Miles_Total,@AddressChange,@submittedAt,@ifta_Key)";
            // Each per-state entry from the ALK report becomes one IFTA row. INSERT IGNORE makes
            // MySQL skip rows that would break a unique key instead of failing the batch.
            List<BusinessLogic.classes.IFTA> iftaValues = allState.Select(ToIftaRow).ToList();
            DapperAccess.updateDataWithParamsMySQL(sqlFinal, iftaValues);

            // The department selection is set and its handler is called directly with a null event
            // argument, so the Loads view is shown at once.
            comboBoxSelectDept.SelectedValue = "Loads";
            DeptComboBox_Changed(comboBoxSelectDept, null);



            //------------------------------------------------------------------------

            // Unload the viewer and close the viewer
            if (docviewRateCon.IsDocumentLoaded)
            {
                // Each viewer is unloaded only when it holds a document, and both document panels
                // are hidden afterwards.
                docviewRateCon.Unload();
            }

            if (docviewBOL.IsDocumentLoaded)
            {
                docviewBOL.Unload();
            }

            this.gradientPanelExtDocDisplayBOL.Visible = false;
            this.gradientPanelExtDocDisplay.Visible = false;



            // now resfresh the data and update the internal use  dictionaries for use immediately...
            Task.Factory.StartNew(() =>
            {
                // The refresh runs on a background task that is not awaited, so the method returns
                // before the cached loads and load numbers are updated.
                Helper.get_loads_all();
                Helper.GetMaster_AllLoadNumbersOnly();
            });




        }


        #endregion Button Press
        #endregion MEthods




    }
}
