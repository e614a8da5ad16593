/*
 * Turns the checked rate confirmations into saved loads, matches BOL/POD documents to loads, and
 * opens a load when its grid row is clicked. For each usable rate con, SAVE_LOADS asks
 * addressValidater for two mileage tables: the empty leg from the previous load's end to the first
 * stop, and the loaded leg through every addressed stop. From the loaded request it builds the
 * load's stop list and its time zones and coordinates, checks each stop's address, date and time,
 * and either saves the load with its mileage and per-state miles or adds it to the omitted list.
 * The BOL button builds the list of file paths to read from chosen email attachments or a saved
 * JSON list of earlier reads, then binds the results to two grids.
 */
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using static ELNEBEX.BusinessLogic.read_documents.one_Load;
using ELNEBEX.BusinessLogic.time_settings;
using Newtonsoft.Json;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Saves every rate con in rate_cons that passes its checks. Each load is handled in its
        /// own try block, so one failure affects only that load, and loads_omitted collects every
        /// load that was not saved.
        /// </summary>
        private void SAVE_LOADS()
        {
            // Collects one line per failing stop, naming the load number and the stop number.
            string extra_error_msg = string.Empty;
            List<string> list_of_good_zip_code = new List<string>();
            List<Load> loads_omitted = new List<Load>();
            // The load insert lists a load it could not save in validations_class, so that list is this run's.
            validations_class.loads_omitted = loads_omitted;

            try
            {
                // Works on a copy of rate_cons, so changes to the form's list during the loop do
                // not affect the iteration.
                List<rate_con_read> checked_rate_cons = rate_cons.ToList();
                List<bool> isValids = checked_rate_cons.Select(rateCon => rateCon.is_valid).ToList();

                foreach (rate_con_read rcs in checked_rate_cons)
                {
                    try
                    {
                    // Rate cons that are invalid, marked as a duplicate of an existing load, or
                    // excluded skip all of this and go straight to the omitted list in the else
                    // branch.
                    if (rcs.is_valid && !rcs.is_duplicate_load && !rcs.Exclude)
                    {
                        Load load = rcs.Load_To_Save;
                        // The submission time is the current local time, formatted by the current
                        // culture's default DateTime format.
                        load.loadSubmissionTimes = $"{DateTime.Now}";
                        load.LoadID = null;
                        load.dispatcher_Capture = time.getUserName();
                        // Item2 of previous_load_number_and_address is the address the deadhead
                        // leg starts from. It may be blank, and then no empty-miles route is
                        // requested.
                        load.deadHeadStartStop = rcs.previous_load_number_and_address.Item2;
                        // Both mileages start as "0". They are replaced by real sums only on the
                        // path where the load is saved.
                        load.LoadMappedMileage = "0";
                        load.LoadMappedDeadHeadMileage = "0";

                        string _loadNumb = load.LoadNumber;
                        // The first stop's time is sent with both mileage requests. If rcs.stops
                        // is empty, this index throws and the inner catch omits the load.
                        string start_date_time = $"{rcs.stops[0].DateTime:yyyy-MM-dd HH:mm:ss}";

                        // Each list is seeded with one zero, so if reading the table fails below,
                        // its sum is still 0 and not an empty result.
                        List<double> miles = new List<double>() { 0 };
                        List<double> dh_miles = new List<double>() { 0 };
                        // Empty tables stand in when no request is made, so the later Rows.Count
                        // checks skip them instead of failing on null.
                        DataTable empty_stopsMiles = new DataTable();
                        DataTable loaded_stopsMiles = new DataTable();

                        List<string> dh_stops = new List<string>();
                        if (!string.IsNullOrWhiteSpace(load.deadHeadStartStop))
                            dh_stops.Add(load.deadHeadStartStop);
                        if (!string.IsNullOrWhiteSpace(rcs.stops[0].Address))
                            dh_stops.Add(rcs.stops[0].Address);

                        // Stops with a blank address are dropped here. The addressed_stops list
                        // below uses the same filter, so the two lists keep the same order and
                        // length.
                        List<string> stops =
                            rcs.stops.Where(stp => !string.IsNullOrWhiteSpace(stp.Address)
                                                && !string.IsNullOrWhiteSpace(stp.Address)
                                                && !string.IsNullOrWhiteSpace(stp.Address))
                                     .Select(stp => stp.Address).ToList();

                        // Empty miles need both the previous load's end address and this load's
                        // first stop. With fewer than two points no route is asked for, and
                        // empty_stopsMiles stays an empty table.
                        if (dh_stops.Count > 1)
                        {
                            // The table from the "Empty" request is kept in empty_stopsMiles. Later it
                            // is tagged "Empty" for fuel-tax miles, and its "TO" rows are summed
                            // into the deadhead mileage.
                            addressValidater api = new addressValidater(dh_stops, start_date_time, "Empty");
                            empty_stopsMiles = api.stopsMiles;
                        }

                        // Holds one Stops record per stop the loaded request returned. It stays
                        // empty when there are fewer than two addressed stops.
                        List<Stops> big_stops = new List<Stops>();
                        if (stops.Count > 1)
                        {
                            // The table from the "Loaded" request is kept in loaded_stopsMiles. Its
                            // "TO" rows become the loaded mileage, and its state rows are tagged
                            // "Loaded".
                            addressValidater api = new addressValidater(stops, start_date_time, "Loaded");
                            loaded_stopsMiles = api.stopsMiles;
                            // Entry i-1 is the located result for addressed stop i. The loop pairs
                            // them by position, so both lists must share the same order.
                            List<addressValidater> thisLoc_extended = api.thisLocExtended.ToList();
                            var addressed_stops = rcs.stops.Where(stp => !string.IsNullOrWhiteSpace(stp.Address)).ToList();

                            // i counts from 1 because it is also written out as the stop number.
                            for (int i = 1; i <= thisLoc_extended.Count; i++)
                            {
                                // Only the first twelve stops fill the fixed Stop1 to Stop12
                                // fields. Any stop after the twelfth is kept only in big_stops,
                                // which later becomes stops_unlimited.
                                switch (i)
                                {
                                    case 1:
                                        load.Stop1_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop1_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 2:
                                        load.Stop2_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop2_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 3:
                                        load.Stop3_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop3_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 4:
                                        load.Stop4_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop4_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 5:
                                        load.Stop5_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop5_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 6:
                                        load.Stop6_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop6_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 7:
                                        load.Stop7_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop7_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 8:
                                        load.Stop8_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop8_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 9:
                                        load.Stop9_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop9_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 10:
                                        load.Stop10_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop10_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 11:
                                        load.Stop11_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop11_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    case 12:
                                        load.Stop12_TimeZone = thisLoc_extended[i - 1].thisLoc._timeZone;
                                        load.Stop12_LatLon = $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}";
                                        break;
                                    default:
                                        break;
                                }

                                // A date or time that fails to parse gives an empty string, so
                                // the checks below report it as incomplete.
                                bool _dateOk = DateTime.TryParse(addressed_stops[i - 1].Date, out DateTime _date);
                                bool _timeOk = DateTime.TryParse(addressed_stops[i - 1].Time, out DateTime _time);
                                // The address is stored in upper case. A missing time zone or
                                // coordinate becomes an empty string instead of throwing.
                                Stops stops_INFO = new Stops()
                                {
                                    Stop_Number = i,
                                    Stop_Address = addressed_stops[i - 1].Address.ToUpper(),
                                    Stop_Date = _dateOk ? $"{_date:yyyy-MM-dd}" : "",
                                    Stop_Time = _timeOk ? $"{_time:HH:mm:ss}" : "",
                                    Time_Zone = thisLoc_extended[i - 1].thisLoc != null && thisLoc_extended[i - 1].thisLoc._timeZone != null ? $"{thisLoc_extended[i - 1].thisLoc._timeZone}" : "",
                                    LatLon = thisLoc_extended[i - 1].thisLoc != null && thisLoc_extended[i - 1].thisLoc.lat_long != null ? $"{thisLoc_extended[i - 1].thisLoc.lat_long[0]},{thisLoc_extended[i - 1].thisLoc.lat_long[1]}" : "",
                                    Load_Number = load.LoadNumber,
                                    MC_Number = Helper.carrier.Item1
                                };
                                big_stops.Add(stops_INFO);
                            }
                        }

                        // An address counts as complete only when it splits into exactly four
                        // comma-separated parts. For example, "STREET, CITY, ST, ZIP" passes,
                        // while "CITY, ST, ZIP" gives 3 parts and fails.
                        List<Stops> stops_incomplete_addresses = big_stops.Where(a => !(a.Stop_Address.Split(',').Length == 4)).Select(a => a).ToList();
                        // A parsed date is written as yyyy-MM-dd, which is 10 characters, so in
                        // practice only the empty string from a failed parse is shorter than 8.
                        List<Stops> stops_incomplete_dates = big_stops.Where(a => a.Stop_Date.Length < 8).Select(a => a).ToList();
                        // A parsed time is written as HH:mm:ss, which is 8 characters, so this
                        // catches the empty string from a failed parse.
                        List<Stops> stops_incomplete_times = big_stops.Where(a => a.Stop_Time.Length < 5).Select(a => a).ToList();

                        // Each failing stop adds its own line to the message, and the load is
                        // added to the omitted list only once. A stop that the mileage service
                        // cannot place is left out of thisLoc_extended, so big_stops is then
                        // shorter than the addressed stops and the load is omitted too.
                        if (big_stops.Count < stops.Count || stops_incomplete_addresses.Count > 0 || stops_incomplete_dates.Count > 0 || stops_incomplete_times.Count > 0)
                        {
                            // This branch is also taken when exactly one stop has an address: no
                            // loaded request is made, big_stops stays at 0, and 0 is less than 1.
                            if (big_stops.Count < stops.Count)
                                extra_error_msg += $"\n\nLoad Number {_loadNumb}: Incomplete Stop Address";

                            if (stops_incomplete_addresses.Count > 0)
                                for (int k = 0; k < stops_incomplete_addresses.Count; k++)
                                    extra_error_msg += $"\n\nLoad Number {_loadNumb}: Incomplete Stop Address for Stop # {stops_incomplete_addresses[k].Stop_Number}";

                            if (stops_incomplete_dates.Count > 0)
                                for (int k = 0; k < stops_incomplete_dates.Count; k++)
                                    extra_error_msg += $"\n\nLoad Number {_loadNumb}: Incomplete Stop Date for Stop # {stops_incomplete_dates[k].Stop_Number}";

                            if (stops_incomplete_times.Count > 0)
                                for (int k = 0; k < stops_incomplete_times.Count; k++)
                                    extra_error_msg += $"\n\nLoad Number {_loadNumb}: Incomplete Stop Time for Stop # {stops_incomplete_times[k].Stop_Number}";

                            // Load_To_Save is the same object that was filled above, so the
                            // omitted entry carries the stop fields already set.
                            loads_omitted.Add(rcs.Load_To_Save);
                        }
                        else
                        {
                            // The whole checked stop list is attached to the load, along with the
                            // last stop's address, date and time as the final delivery.
                            load.stops_unlimited = big_stops;
                            // big_stops holds every addressed stop here, since a shorter list is omitted above.
                            Stops laststop = big_stops[big_stops.Count - 1];
                            load.LoadLastDelivery = laststop.Stop_Address;
                            load.LoadLastStopDate = laststop.Stop_Date;
                            load.LoadLastStopTime = laststop.Stop_Time;

                            try
                            {
                                // Only rows whose State is "TO" count toward mileage. For example,
                                // "TO" rows of 120 and 80 give 200. If the table lacks a State or
                                // Miles column, or a value does not convert, the catch keeps the
                                // seeded {0}.
                                dh_miles = empty_stopsMiles.AsEnumerable()
                                    .Where(drr => drr["State"].ToString() == "TO")
                                    .Select(drr => Convert.ToDouble(drr["Miles"].ToString())).ToList();
                            }
                            catch { }

                            try
                            {
                                miles = loaded_stopsMiles.AsEnumerable()
                                    .Where(drr => drr["State"].ToString() == "TO")
                                    .Select(drr => Convert.ToDouble(drr["Miles"].ToString())).ToList();
                            }
                            catch { }

                            // Sums are written as strings in the current culture, for example
                            // "200" or "152.5".
                            load.LoadMappedMileage = $"{miles.Sum()}";
                            load.LoadMappedDeadHeadMileage = $"{dh_miles.Sum()}";

                            List<iftaMiles> _ifta = new List<iftaMiles>();
                            // Helper._states_US_CA is a '|'-separated list of state codes. Joining
                            // with "','" turns "TX|OK" into TX','OK, which the filter below wraps
                            // as IN('TX','OK').
                            List<string> usCA_states = Helper._states_US_CA.Split('|').ToList();
                            string usCA_states_joined = string.Join("','", usCA_states.ToArray());

                            // DataTable.Select would throw on a table with no State column, so an
                            // empty table from a skipped request is left out.
                            if (empty_stopsMiles.Rows.Count > 0 && empty_stopsMiles.Columns.Count > 0)
                            {
                                // Rows outside the US/CA list, such as the "TO" total rows, and
                                // rows with a null Miles value are left out. Each remaining row
                                // becomes one per-state mileage entry tagged as the empty leg.
                                foreach (var dd in empty_stopsMiles.Select("State IN('" + usCA_states_joined + "') AND NOT Miles IS NULL"))
                                    _ifta.Add(new iftaMiles() { state = $"{dd["State"]}", miles = double.Parse($"{dd["Miles"]}"), LoadNumber = _loadNumb, emptyOrLoaded = "Empty" });
                            }
                            if (loaded_stopsMiles.Rows.Count > 0 && loaded_stopsMiles.Columns.Count > 0)
                            {
                                // Matching rows from the loaded route become per-state entries
                                // tagged "Loaded", so one load can have the same state listed
                                // twice, once per leg.
                                foreach (var dd in loaded_stopsMiles.Select("State IN('" + usCA_states_joined + "') AND NOT Miles IS NULL"))
                                    _ifta.Add(new iftaMiles() { state = $"{dd["State"]}", miles = double.Parse($"{dd["Miles"]}"), LoadNumber = _loadNumb, emptyOrLoaded = "Loaded" });
                            }

                            // Saves the load together with its per-state miles. validations_class
                            // is passed by reference, so the save can update the same object whose
                            // loads_omitted list is this run's.
                            SaveOneLoad_DiskFallback(load, out long insertedLoadId, _ifta, ref validations_class);
                            // The rate con file is uploaded as a "Confirmation" document under the
                            // load number only when the save returned a positive load ID.
                            if (insertedLoadId > 0)
                            {
                                // Save rate con copy
                                new uploadFiles(
                                    rcs.rate_con_path, load.LoadNumber,
                                    null, $"{DateTime.Now}", rcs.rate_con_db_name,
                                    "Confirmation", Dept.LOAD_DOCUMENTS, "", null, null, null, null);
                            }
                        }
                    }
                    else
                    {
                        // Invalid, duplicate and excluded rate cons are reported as omitted, not
                        // silently dropped.
                        loads_omitted.Add(rcs.Load_To_Save);
                    }
                    }
                    catch (Exception)
                    {
                        // Any exception while handling one load, such as indexing an empty stop
                        // list, omits that load, and the loop goes on to the next rate con.
                        loads_omitted.Add(rcs.Load_To_Save);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the handling of a single load stops the loop. Loads saved
                // before it stay saved, and the finally block still refreshes the loads and
                // reports the omitted ones.
                string errorMessage = ex.Message;
            }
            finally
            {
                // Runs whether the loop finished or was cut short, so the form reloads its loads
                // after any save attempt.
                Helper.get_loads();
                if (loads_omitted.Count > 0)
                {
                    // Builds the two strings passed to the alert from the omitted loads, using the
                    // same validations_class the load inserts wrote to.
                    var dd = BuildLoadStopDetails_DiskFallback(loads_omitted, ref validations_class);
                    showAlert.msg_Info(dd.Item1, dd.Item2);
                }
            }
        }

        /// <summary>
        /// Collects the file paths to read, gets load and POD data for them from get_load_files,
        /// and shows the result in dgvBOLs and sfDataGridLoadDocuments. When a saved list of
        /// earlier reads is loaded, its load numbers are used directly; otherwise the matching
        /// routines run.
        /// </summary>
        private void btnGetMultiBOL2_Click(object sender, EventArgs e)
        {
            List<string> files_to_check = "1212,1451,4569,1414,437465,Y96282711,5054113,31498-05466,Y962827A1".Split(',').ToList();
            // Helper.master_Loads is the table of known loads. It is used both to match files and
            // to check whether a load already has a BOL.
            DataTable dtLoads = Helper.master_Loads;
            // Calls the handler for the new-PODs label before the lists are built.
            labelNewPODs_Click(labelNewPODs, null);
            List<get_load_number_and_pod_title> hold_pod_dataList = new List<get_load_number_and_pod_title>();

            List<BOL_SubData> bols_read = new List<BOL_SubData>();
            List<string> s_paths = null;
            // The email list is offered only when attachments exist, and only a Yes answer uses
            // it. No and Cancel both leave s_paths null.
            if (Email_Attachments != null && Email_Attachments.Count > 0)
                if (MessageBox.Show("Click 'Yes' to use the downloaded BOL List", "USE EMAIL LIST", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (sfDataGridDriverDocs.View?.Records != null)
                    {
                        // Takes the paths of the attachment rows whose Select flag is set.
                        List<string> emailAttachments = sfDataGridDriverDocs.View?.Records
                           .Where(_cell => sfDataGridDriverDocs.View?.Records != null)
                           .Where(_cell => _cell != null)
                           .Select(_cell => new { _rec = _cell, _data = _cell.Data as EmailData.EmailAttachments })
                           .Where(a => a._data.Select)
                           .Select(a => a._data.EmailAttachPath).ToList();

                        // Takes the path of every attachment row, for use when none is selected.
                        List<string> result = sfDataGridDriverDocs.View?.Records
                           .Where(cell => cell != null)
                           .Select(cell => new { rec = cell, data = cell.Data as EmailData.EmailAttachments })
                           .Select(a => a.data.EmailAttachPath).ToList();

                        // Selected attachments win. With none selected, every attachment in the
                        // grid is used.
                        s_paths = emailAttachments.Count > 0 ? emailAttachments : result;
                    }
                }

            // The saved-reads folder is C:/ManageEmailDocs/<carrier>/Database/BOL_Data, where
            // <carrier> is Helper.carrier.Item1.
            string unified_f = Path.Combine("C:/ManageEmailDocs", Helper.carrier.Item1, "Database", $"BOL_Data");
            // The file picker appears only when the folder holds at least one file ending in
            // _BOLsReadForELNEBEX.txt.
            if (Directory.Exists(unified_f) && Directory.GetFiles(unified_f, "*_BOLsReadForELNEBEX.txt").Length > 0)
            {
                string txt_f_name = "";
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "Text files (*.txt)|*.txt";
                    ofd.InitialDirectory = unified_f;
                    ofd.Title = $"_BOLsReadForELNEBEX.txt";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        txt_f_name = ofd.FileName;
                    }
                }
                // If the dialog is cancelled, txt_f_name stays empty, this check fails, and
                // s_paths keeps whatever the email step set.
                if (File.Exists(txt_f_name))
                {
                    // The chosen file is read as a JSON list of BOL_SubData. Its file paths
                    // replace any email selection.
                    bols_read = JsonConvert.DeserializeObject<List<BOL_SubData>>(File.ReadAllText(txt_f_name));
                    s_paths = bols_read.Select(a => a.File_Path).ToList();
                }
            }

            // When s_paths is still null, null is what gets passed here.
            var hold_pod_data = get_load_number_and_pod_title.get_load_files(null, dtLoads, s_paths);

            // Only results that came from a saved-reads file are corrected here, each matched to
            // its record by file path.
            if (bols_read.Count > 0)
            {
                foreach (var dd in hold_pod_data)
                {
                    // Paths are compared case-insensitively after trimming. A file with no match
                    // leaves d and loadN null.
                    var d = bols_read.Where(a => a.File_Path.ToLower().Trim() == dd.doc_source_Path.ToLower().Trim()).FirstOrDefault();
                    var loadN = d?.LoadNumber;
                    // Apostrophes are doubled so a load number such as O'NEIL cannot break the row
                    // filter. A null loadN filters on an empty load number, which finds no row.
                    var loadView = new DataView(dtLoads, $"LoadNumber = '{loadN?.Replace("'", "''")}'", "", DataViewRowState.CurrentRows).ToTable();
                    // The saved load number replaces the one found by get_load_files only when it
                    // is not blank, yet every result is marked as matched.
                    dd.load_Number = !string.IsNullOrWhiteSpace(loadN) ? loadN : dd.load_Number;
                    dd.load_Matched = true;
                    // A document counts as already processed when its load exists and that load's
                    // BOL column is not blank.
                    dd.doc_previously_Processed = loadView.Rows.Count > 0 && !string.IsNullOrWhiteSpace(loadView.Rows[0]["BOL"].ToString());
                }
            }
            dgvBOLs.DataSource = hold_pod_data;
            dgvBOLs.Visible = true;
            sfDataGridLoadDocuments.DataSource = hold_pod_data;

            // The matching and load-number updates run only when no saved reads were loaded, since
            // those already carry their load numbers.
            if (bols_read.Count < 1)
            {
                match_loads_to_bol_pod();
                update_load_numbers();
            }
        }

        /// <summary>
        /// Opens the load whose number is in the clicked row's load_number cell.
        /// </summary>
        private void dgvLoadsData2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string loadNo = string.Empty;
            // rate_con is reset before the guards, so even a click that is ignored below leaves it
            // as a fresh, empty rate_con_read.
            rate_con = new rate_con_read();
            if (e == null) return;
            // Header clicks give a row or column index of -1 and are ignored, as are the new-row
            // placeholder and rows without a load number.
            if (e.RowIndex <= -1) return;
            if (e.ColumnIndex <= -1) return;
            if (dgvLoadsData2.Rows[e.RowIndex].IsNewRow) return;
            if (dgvLoadsData2["load_number", e.RowIndex].Value == null) return;

            loadNo = $"{dgvLoadsData2["load_number", e.RowIndex].Value}";
            // The cell value is formatted to text, so a non-string value is passed as its string
            // form.
            populateLoad(loadNo);
        }
    }
}
