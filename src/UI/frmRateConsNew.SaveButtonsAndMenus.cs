/*
 * Saves the loads read from rate confirmations and the matched POD/BOL documents, and handles the
 * smaller controls of the rate-con form. btnSaveLoadData_Click walks rate_cons and skips invalid
 * or duplicate loads. For each remaining load it gets empty and loaded mileage tables from
 * addressValidater, builds the stop list with time zones and coordinates, checks every stop, and
 * hands complete loads with their per-state miles to write_load before uploading the rate-con
 * file. Skipped or failing loads collect in loads_omitted, with message lines in extra_error_msg,
 * and are reported in one alert at the end. Both save handlers upload the uploadable rows of the
 * BOL grid on a worker task and rename each source PDF, tinting the panels with saveBackColor and
 * restoring the saved regularBackColorP1/P2 colors in finally, while the menu items call the
 * button and label handlers directly with null event arguments.
 */
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.invoices;
using static ELNEBEX.BusinessLogic.Load_Data;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using static ELNEBEX.BusinessLogic.read_documents.one_Load;
using load_stop = ELNEBEX.BusinessLogic.read_documents.newRateCon.load_stop;
using ELNEBEX.BusinessLogic.time_settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.XPath;
using Syncfusion.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Saves every valid, non-duplicate rate con as a load, then uploads the BOL grid's
        /// documents. Each load has its own try/catch, so one failing load is recorded in
        /// loads_omitted and the loop goes on to the next. The finally block always re-enables the
        /// buttons, restores the panel colors and shows the omitted-load report.
        /// </summary>
        private async void btnSaveLoadData_Click(object sender, EventArgs e)
        {
            // Accumulates one "\n\nLoad Number X: ..." line per problem across all loads; it is
            // passed by ref to write_load and show_extra_msg, which may append to it too.
            string extra_error_msg = "";
            List<Load> loads_omitted = new List<Load>();
            try
            {
                // The current panel colors are stored in form fields so the finally block can put
                // them back after the save tint.
                regularBackColorP1 = splitContainerNewLoadsNewBOLs.Panel1.BackColor;
                regularBackColorP2 = splitContainerNewLoadsNewBOLs.Panel2.BackColor;
                splitContainerNewLoadsNewBOLs.Panel1.BackColor = saveBackColor;
                label53.Text = "Saving, please wait...";
                // Both save buttons are disabled so a second save cannot start while this handler
                // is suspended at its await.
                btnSaveLoadData.Enabled = false;
                btnSaveBOLData.Enabled = false;

                // The projection keeps every rate con, whatever is_valid holds; validity is
                // checked per item at the if below.
                List<rate_con_read> checked_rate_cons = rate_cons.Select(dd => new { dd, dd.is_valid }).Select(a => a.dd).ToList();

                foreach (var rl in checked_rate_cons)
                {
                    try
                    {
                    // Invalid or duplicate rate cons are not written and are only added to
                    // loads_omitted, with no message line of their own.
                    if (rl.is_valid && !rl.is_duplicate_load)
                    {
                        // Load_To_Save is used by reference, so the fields set here are also seen
                        // on the object later added to loads_omitted.
                        Load load_to_save_to_db = rl.Load_To_Save;
                        load_to_save_to_db.loadSubmissionTimes = DateTime.Now.ToString();
                        load_to_save_to_db.LoadID = null;
                        load_to_save_to_db.dispatcher_Capture = time.getUserName();
                        // Item2 of the previous-load tuple is the deadhead start address, which
                        // becomes the first entry of the empty-leg address list.
                        load_to_save_to_db.deadHeadStartStop = rl.previous_load_number_and_address.Item2;

                        // These "0" defaults are replaced by the mileage sums once the stops pass
                        // their checks.
                        load_to_save_to_db.LoadMappedMileage = "0";
                        load_to_save_to_db.LoadMappedDeadHeadMileage = "0";

                        // The first stop's date, in "yyyy-MM-dd HH:mm:ss" form, is passed to both
                        // addressValidater calls along with the address lists.
                        var sch_load_number = load_to_save_to_db.LoadNumber;
                        // This needs at least one stop. An empty stop list throws here, and the
                        // catch at the end of the loop reports this load as not saved.
                        var sch_loadFirstPickDateTime = rl.stops[0].DateTime.ToString("yyyy-MM-dd HH:mm:ss");


                        // The lists start as { 0 } so that, if a mileage query below throws and is
                        // caught, the sum still comes out as 0.
                        var list_deadhead_to_firststop_miles = new List<double>() { 0 };
                        var list_loaded_miles = new List<double>() { 0 };
                        DataTable stopsempty_tbl = new DataTable();
                        DataTable stopsloaded_tbl = new DataTable();

                        //Get Deadhead Address && add it to empty stop-list, before the first stop
                        var emptystop_list = new List<string>();

                        // emptystop_list gets the deadhead start and then the first stop address,
                        // each only if present. Empty-leg miles are requested only when both are
                        // present, giving one leg from the previous position to the first pickup.
                        if (!String.IsNullOrWhiteSpace(load_to_save_to_db.deadHeadStartStop))
                        {
                            emptystop_list.Add(load_to_save_to_db.deadHeadStartStop);
                        }

                        if (!String.IsNullOrWhiteSpace(rl.stops[0].Address))
                        {
                            emptystop_list.Add(rl.stops[0].Address);
                        }

                        //Filter out any empty stop addresses
                        var loadstop_objs = rl.stops.Where(stp =>
                        {
                            // Stops with a blank address are dropped here, so stop numbers below
                            // count only addressed stops in their original order.
                            return !String.IsNullOrWhiteSpace(stp.Address) &&
                            !String.IsNullOrWhiteSpace(stp.Address) && !String.IsNullOrWhiteSpace(stp.Address);
                        }).ToList();
                        var loadstop_list = loadstop_objs.Select(stp => stp.Address).ToList();

                        // With fewer than two addresses there is no leg to measure, so
                        // stopsempty_tbl stays an empty table with no columns.
                        if (emptystop_list.Count > 1)
                        {
                            //this is the empty addresses
                            //Get empty Miles for THIS load, from Load instance
                            addressValidater load_empty_ext_obj = new addressValidater(emptystop_list, sch_loadFirstPickDateTime, "Empty");
                            stopsempty_tbl = load_empty_ext_obj.stopsMiles;
                        }
                        var loaded_stops = new List<Stops>();

                        // A load needs two or more addressed stops to get loaded miles and stop
                        // rows. With zero or one, loaded_stops stays empty and the load is later
                        // skipped with the "Fewer than two Stop Addresses" message.
                        if (loadstop_list.Count > 1)
                        {
                            //this is for the loaded addresses
                            //Get Loaded Miles for THIS load, from Load instance
                            addressValidater load_loaded_ext_obj = new addressValidater(loadstop_list, sch_loadFirstPickDateTime, "Loaded");
                            // stopsMiles is read later by its State and Miles columns: rows whose
                            // State is "TO" give leg totals, and rows holding a state code give
                            // miles per state.
                            stopsloaded_tbl = load_loaded_ext_obj.stopsMiles;

                            //Fetch + set Stop-Specific Timezone values
                            List<addressValidater> stops_ext_obj = load_loaded_ext_obj.thisLocExtended.ToList();

                            // Stop i (1-based) reads stops_ext_obj[i - 1] and loadstop_objs[i - 1].
                            // Only stops 1 to 12 get the flat StopN fields. Every stop still goes
                            // into loaded_stops.
                            for (int i = 1; i <= stops_ext_obj.Count; i++)
                            {
                                //Stop-Specific Timezone values
                                switch (stops_ext_obj[i - 1].thisLoc != null && stops_ext_obj[i - 1].thisLoc.lat_long != null ? i : 0)
                                {
                                    // The switch value is i only when the stop's location and
                                    // lat_long exist; otherwise it is 0 and falls to default. For
                                    // example, lat_long { 32.78, -96.8 } at stop 1 gives
                                    // Stop1_LatLon "32.78,-96.8". Stops past 12 also fall to
                                    // default.
                                    case 1:
                                        load_to_save_to_db.Stop1_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop1_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 2:
                                        load_to_save_to_db.Stop2_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop2_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 3:
                                        load_to_save_to_db.Stop3_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop3_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 4:
                                        load_to_save_to_db.Stop4_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop4_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 5:
                                        load_to_save_to_db.Stop5_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop5_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 6:
                                        load_to_save_to_db.Stop6_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop6_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 7:
                                        load_to_save_to_db.Stop7_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop7_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 8:
                                        load_to_save_to_db.Stop8_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop8_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 9:
                                        load_to_save_to_db.Stop9_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop9_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 10:
                                        load_to_save_to_db.Stop10_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop10_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 11:
                                        load_to_save_to_db.Stop11_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop11_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    case 12:
                                        load_to_save_to_db.Stop12_TimeZone = stops_ext_obj[i - 1].thisLoc._timeZone;
                                        load_to_save_to_db.Stop12_LatLon = string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]);
                                        break;
                                    default:
                                        break;
                                }
                                DateTime stp_dt;
                                // If parsing fails, the stop date or time is written as "", so the
                                // length checks below report it.
                                bool stp_dt_ok = DateTime.TryParse(loadstop_objs[i - 1].Date, out stp_dt);
                                DateTime stp_time;
                                bool stp_time_ok = DateTime.TryParse(loadstop_objs[i - 1].Time, out stp_time);

                                // The stop address is upper-cased before the four-part address
                                // check. A missing time zone or lat_long becomes "" instead of
                                // stopping the build. MC_Number comes from Item1 of
                                // Helper.carrier.
                                Stops loaded_stop = new Stops()
                                {
                                    Stop_Number = i,
                                    Stop_Address = loadstop_objs[i - 1].Address.ToUpper(),
                                    Stop_Date = stp_dt_ok ? stp_dt.ToString("yyyy-MM-dd") : "",
                                    Stop_Time = stp_time_ok ? stp_time.ToString("HH:mm:ss") : "",
                                    Time_Zone = stops_ext_obj[i - 1].thisLoc != null && stops_ext_obj[i - 1].thisLoc._timeZone != null ? stops_ext_obj[i - 1].thisLoc._timeZone : "",
                                    LatLon = stops_ext_obj[i - 1].thisLoc != null && stops_ext_obj[i - 1].thisLoc.lat_long != null ? string.Format("{0},{1}", stops_ext_obj[i - 1].thisLoc.lat_long[0], stops_ext_obj[i - 1].thisLoc.lat_long[1]) : "",
                                    Load_Number = load_to_save_to_db.LoadNumber,
                                    MC_Number = Helper.carrier.Item1
                                };
                                // Stops are added in loop order, so the last element is the final
                                // delivery used for the LoadLast fields.
                                loaded_stops.Add(loaded_stop);
                            }
                        }

                        //Only save stop addresses in the form "City,State,Zip,Country" = 4 comma-separated parts
                        var stops_incomplete_addresses = loaded_stops.Where(a => a.Stop_Address.Split(',').Length != 4).Select(a => a).ToList();
                        // The "yyyy-MM-dd" format gives 10 characters and "HH:mm:ss" gives 8; a
                        // date or time that did not parse is "" and is caught here.
                        var stops_incomplete_dates = loaded_stops.Where(a => a.Stop_Date.Length < 8).Select(a => a).ToList();
                        var stops_incomplete_times = loaded_stops.Where(a => a.Stop_Time.Length < 5).Select(a => a).ToList();

                        // Any incomplete stop skips the whole load. A message line is added for
                        // each failing stop, so one stop can appear under several headings. A stop
                        // that the mileage service cannot place is left out of thisLocExtended, so
                        // loaded_stops is then shorter than loadstop_list and the load is skipped too.
                        if (loaded_stops.Count == 0 || loaded_stops.Count < loadstop_list.Count || stops_incomplete_addresses.Count > 0 || stops_incomplete_dates.Count > 0 || stops_incomplete_times.Count > 0)
                        {
                            // An empty loaded_stops is reported as fewer than two addresses even
                            // when the list was emptied for another reason. A list that is merely
                            // shorter than loadstop_list gets the general incomplete-address line,
                            // and per-stop lines are added after it.
                            if (loaded_stops.Count == 0)
                            {
                                extra_error_msg += string.Format("\n\nLoad Number {0}: Fewer than two Stop Addresses", sch_load_number);
                            }
                            else if (loaded_stops.Count < loadstop_list.Count)
                            {
                                extra_error_msg += string.Format("\n\nLoad Number {0}: Incomplete Stop Address", sch_load_number);
                            }

                            if (stops_incomplete_addresses.Count > 0)
                            {
                                for (int i = 0; i < stops_incomplete_addresses.Count; i++)
                                {
                                    extra_error_msg += string.Format("\n\nLoad Number {0}: Incomplete Stop Address for Stop # {1}", sch_load_number, stops_incomplete_addresses[i].Stop_Number);
                                }
                            }

                            if (stops_incomplete_dates.Count > 0)
                            {
                                for (int i = 0; i < stops_incomplete_dates.Count; i++)
                                {
                                    extra_error_msg += string.Format("\n\nLoad Number {0}: Incomplete Stop Date for Stop # {1}", sch_load_number, stops_incomplete_dates[i].Stop_Number);
                                }
                            }

                            if (stops_incomplete_times.Count > 0)
                            {
                                for (int i = 0; i < stops_incomplete_times.Count; i++)
                                {
                                    extra_error_msg += string.Format("\n\nLoad Number {0}: Incomplete Stop Time for Stop # {1}", sch_load_number, stops_incomplete_times[i].Stop_Number);
                                }
                            }
                            // The load goes to loads_omitted and continue moves to the next rate
                            // con, so nothing for this load is written or uploaded.
                            loads_omitted.Add(rl.Load_To_Save);
                            continue;
                        }
                        else
                        {
                            // stops_unlimited keeps every stop, including any beyond the twelve
                            // flat StopN fields.
                            load_to_save_to_db.stops_unlimited = loaded_stops;

                            //Get Last Stop Details
                            Stops last_stop = loaded_stops[loaded_stops.Count - 1];
                            load_to_save_to_db.LoadLastDelivery = last_stop.Stop_Address;
                            load_to_save_to_db.LoadLastStopDate = last_stop.Stop_Date;
                            load_to_save_to_db.LoadLastStopTime = last_stop.Stop_Time;

                            try
                            {
                                // The leg miles are summed from rows whose State is "TO". For
                                // example, rows of 120 and 45 give LoadMappedDeadHeadMileage
                                // "165". If any Miles value fails to convert, the catch leaves the
                                // list at { 0 }.
                                list_deadhead_to_firststop_miles = (from drr in stopsempty_tbl.AsEnumerable() where drr["State"].ToString() == "TO" select Convert.ToDouble(drr["Miles"].ToString())).ToList();
                            }
                            catch { }

                            //From the miles table, Get & Save individual miles for SERVICE (Distance on Load miles - Empty Legs)

                            try
                            {
                                list_loaded_miles = (from drr in stopsloaded_tbl.AsEnumerable() where drr["State"].ToString() == "TO" select Convert.ToDouble(drr["Miles"].ToString())).ToList();
                            }
                            catch { }

                            // With an empty stops table the query yields an empty list, whose Sum
                            // is 0, so the mileage is written as "0".
                            load_to_save_to_db.LoadMappedMileage = list_loaded_miles.Sum().ToString();
                            load_to_save_to_db.LoadMappedDeadHeadMileage = list_deadhead_to_firststop_miles.Sum().ToString();

                            List<iftaMiles> list_of_how_many_miles_to_write_to_ifta = new List<iftaMiles>();

                            // The US/CA state codes are split on '|' and joined with "','". For
                            // example, "AL|AK" becomes "AL','AK", giving the filter "State
                            // IN('AL','AK') AND NOT Miles IS NULL".
                            List<string> main_states_list = Helper._states_US_CA.Split('|').ToList();
                            string main_State_whereClause = string.Join("','", main_states_list.ToArray());

                            // The column check matters because a table left as new DataTable() has
                            // no State column, and DataTable.Select would throw on the filter.
                            if (stopsempty_tbl.Rows.Count > 0 && stopsempty_tbl.Columns.Count > 0)
                            {
                                foreach (DataRow miles_df_row in stopsempty_tbl.Select("State IN('" + main_State_whereClause + "') AND NOT Miles IS NULL"))
                                {
                                    // Each per-state row becomes one iftaMiles entry tagged
                                    // "Empty". If Double.Parse fails, the exception reaches the
                                    // per-load catch and the whole load is omitted.
                                    list_of_how_many_miles_to_write_to_ifta.Add(new iftaMiles()
                                    {
                                        state = miles_df_row["State"].ToString(),
                                        miles = Double.Parse(miles_df_row["Miles"].ToString()),
                                        LoadNumber = sch_load_number,
                                        emptyOrLoaded = "Empty"
                                    });
                                }
                            }

                            if (stopsloaded_tbl.Rows.Count > 0 && stopsloaded_tbl.Columns.Count > 0)
                            {
                                foreach (DataRow miles_df_row in stopsloaded_tbl.Select("State IN('" + main_State_whereClause + "') AND NOT Miles IS NULL"))
                                {
                                    // Loaded-leg state rows go into the same list, tagged
                                    // "Loaded", so write_load receives both kinds together.
                                    list_of_how_many_miles_to_write_to_ifta.Add(new iftaMiles()
                                    {
                                        state = miles_df_row["State"].ToString(),
                                        miles = Double.Parse(miles_df_row["Miles"].ToString()),
                                        LoadNumber = sch_load_number,
                                        emptyOrLoaded = "Loaded"
                                    });
                                }
                            }

                            //Write Load To Database
                            write_load(load_to_save_to_db, out var loadIdentity, list_of_how_many_miles_to_write_to_ifta, ref loads_omitted, ref extra_error_msg);

                            // write_load returns the new row id through loadIdentity and may
                            // itself add to loads_omitted and extra_error_msg. The rate-con file
                            // is uploaded as "Confirmation" only when that id is positive.
                            if (loadIdentity > 0)
                            {
                                //Save Confirmation
                                new uploadFiles(rl.rate_con_path, load_to_save_to_db.LoadNumber, null, DateTime.Now.ToString(), rl.rate_con_db_name, "Confirmation", Dept.LOAD_DOCUMENTS);
                            }
                        }
                    }
                    else
                    {
                        // These loads failed the is_valid or duplicate test and are reported only
                        // through loads_omitted.
                        loads_omitted.Add(rl.Load_To_Save);
                    }
                    }
                    catch (Exception load_error)
                    {
                        // Any exception while building or writing one load, such as an empty stop
                        // list, ends up here. Load_To_Save?. keeps the message line from throwing
                        // again when the load object is null.
                        loads_omitted.Add(rl.Load_To_Save);
                        extra_error_msg += string.Format("\n\nLoad Number {0}: {1}", rl.Load_To_Save?.LoadNumber, load_error.Message);
                    }

                }

                // After the loads, the BOL grid is processed in the same way as
                // btnSaveBOLData_Click, but its status is shown on labelNewLoads.
                if (dgvBOLs.Rows.Count > 0)
                {
                    // The grid's DataSource is expected to be the
                    // List<get_load_number_and_pod_title> it was bound to.
                    List<get_load_number_and_pod_title> bols = (List<get_load_number_and_pod_title>)dgvBOLs.DataSource;
                    labelNewLoads.Text = string.Format("Processing {0} Loads", bols.Count);
                    labelNewLoads.BackColor = Color.Yellow;
                    btnSaveLoadData.Enabled = false;

                    splitContainerNewLoadsNewBOLs.Panel2.BackColor = saveBackColor;

                    // Uploads run on a worker thread, so the form stays responsive; the handler
                    // resumes on the UI thread before finally touches controls.
                    await Task.Run(() =>
                    {
                        foreach (var bl in bols)
                        {
                            // Only rows marked okay_to_upload, matched to a load, and holding both
                            // a document title and a load number are uploaded; every other row is
                            // left untouched.
                            if (bl.okay_to_upload && bl.load_Matched && !string.IsNullOrWhiteSpace(bl.doc_Title) && !string.IsNullOrWhiteSpace(bl.load_Number))
                            {
                                // An invoice number is passed only when it is non-blank; otherwise
                                // null is passed.
                                new uploadFiles(bl.doc_source_Path, bl.load_Number, !string.IsNullOrWhiteSpace(bl.invoice_Number) ? bl.invoice_Number : null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bl.doc_DB_Name, bl.doc_Title, bl.doc_Dept);

                                try
                                {
                                    // The source file is renamed, for example "a.pdf" to
                                    // "a_ELNEBEX_Done.pdf", to mark it as processed. A failed
                                    // rename is ignored and leaves the file under its old name.
                                    File.Move(bl.doc_source_Path, bl.doc_source_Path.Replace(".pdf", "_ELNEBEX_Done.pdf"));
                                }
                                catch { }
                            }

                        }
                    });
                }
            }
            catch (Exception error)
            {
                // An exception outside the per-load handler stops the rest of the save. Its
                // message stays in this local, and the finally block still runs.
                string error_msg = error.Message;
            }
            finally
            {
                labelNewLoads.Text = "New Loads";
                labelNewLoads.BackColor = Color.Transparent;
                // updateLoadsNow is a shared Helper flag set to "Yes" after every save attempt,
                // whether or not any load was written.
                Helper.updateLoadsNow = "Yes";
                btnSaveLoadData.Enabled = true;
                btnSaveBOLData.Enabled = true;
                splitContainerNewLoadsNewBOLs.Panel1.BackColor = regularBackColorP1;
                splitContainerNewLoadsNewBOLs.Panel2.BackColor = regularBackColorP2;
                // update_load_numbers runs after the controls are restored, even when the save
                // ended early through an exception.
                update_load_numbers();
                if (loads_omitted.Count > 0)
                {
                    // show_extra_msg builds the alert's heading and details from the omitted loads
                    // and the collected message lines.
                    var omittedReport = show_extra_msg(loads_omitted, ref extra_error_msg);
                    showAlert.msg_Info(omittedReport.details, omittedReport.heading);
                }
                // The "Saving, please wait..." text is cleared last, after any alert has been
                // shown.
                label53.Text = "";
            }
        }

        /// <summary>
        /// Uploads the grid's uploadable POD/BOL rows without touching loads. It does nothing, and
        /// leaves the buttons alone, when the grid has no data source or an empty list.
        /// </summary>
        private async void btnSaveBOLData_Click(object sender, EventArgs e)
        {
            if (dgvBOLs.DataSource != null)
            {
                List<get_load_number_and_pod_title> bols = (List<get_load_number_and_pod_title>)dgvBOLs.DataSource;
                if (bols.Count > 0)
                {
                    // Only Panel2 is tinted during this save, so only its color is stored for
                    // restoring.
                    regularBackColorP2 = splitContainerNewLoadsNewBOLs.Panel2.BackColor;
                    try
                    {
                        labelNewPODs.Text = string.Format("Processing {0} PODs", bols.Count);
                        labelNewPODs.BackColor = Color.Yellow;
                        // Disabling both buttons keeps this upload and a load save from
                        // overlapping while the task runs.
                        btnSaveLoadData.Enabled = false;
                        btnSaveBOLData.Enabled = false;

                        splitContainerNewLoadsNewBOLs.Panel2.BackColor = saveBackColor;

                        await Task.Run(() =>
                        {
                            foreach (var bl in bols)
                            {
                                // This uses the same upload rules as the BOL pass in
                                // btnSaveLoadData_Click: okay_to_upload, load_Matched, and a
                                // non-blank title and load number.
                                if (bl.okay_to_upload && bl.load_Matched && !string.IsNullOrWhiteSpace(bl.doc_Title) && !string.IsNullOrWhiteSpace(bl.load_Number))
                                {
                                    new uploadFiles(bl.doc_source_Path, bl.load_Number, !string.IsNullOrWhiteSpace(bl.invoice_Number) ? bl.invoice_Number : null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bl.doc_DB_Name, bl.doc_Title, bl.doc_Dept);

                                    try
                                    {
                                        // This performs the same "_ELNEBEX_Done.pdf" rename as the
                                        // load save, and a failure is ignored in the same way.
                                        File.Move(bl.doc_source_Path, bl.doc_source_Path.Replace(".pdf", "_ELNEBEX_Done.pdf"));
                                    }
                                    catch { }
                                }
                            }
                        });
                    }
                    catch (Exception error)
                    {
                        // A failure in the upload task ends the loop, and the finally block below
                        // still restores the form.
                        string error_msg = error.Message;
                    }
                    finally
                    {
                        labelNewPODs.Text = "New PODs/BOLs";
                        labelNewPODs.BackColor = Color.Transparent;
                        // The flag and update_load_numbers are refreshed after every BOL save
                        // attempt, whether or not any row was uploaded.
                        Helper.updateLoadsNow = "Yes";
                        btnSaveLoadData.Enabled = true;
                        btnSaveBOLData.Enabled = true;
                        splitContainerNewLoadsNewBOLs.Panel2.BackColor = regularBackColorP2;
                        update_load_numbers();
                    }
                }
            }
        }

        /// <summary>
        /// Appends a blank stop row to the stops grid, starting a new list when the grid has none.
        /// </summary>
        private void lblAddLastStop_Click(object sender, EventArgs e)
        {
            List<load_stop> lst = (List<load_stop>)dgvLoadStops2.DataSource;
            if (lst == null || lst.Count < 1)
            {
                lst = new List<load_stop>();
            }
            lst.Add(new load_stop());
            // Binding a different list first makes the grid rebind when lst is assigned back;
            // assigning the same list object again would not refresh the rows.
            dgvLoadStops2.DataSource = new List<load_stop>() { new load_stop() { StopNumber = 1 } };
            dgvLoadStops2.DataSource = lst;
        }
        /// <summary>
        /// Toggles the missing-info panel between a collapsed bar and an expanded view, using the
        /// label's text as the only record of which state it is in.
        /// </summary>
        private void lblClickToViewMissingInfo_Click(object sender, EventArgs e)
        {
            if (lblClickToViewMissingInfo.Text == "Click here to Close this message")
            {
                // Collapsing restores a fixed 425×35 size at a fixed position.
                panelViewMissingInfo.Size = new Size(425, 35);
                lblClickToViewMissingInfo.Text = "Click here to View Message";
                panelViewMissingInfo.Location = new Point(79, 524);
            }
            else
            {
                lblClickToViewMissingInfo.Text = "Click here to Close this message";
                panelViewMissingInfo.Location = dgvLoadStops2.Location;
                // Expanding lays the panel over the stops grid, from the grid's top down to the
                // save button's top, and as wide as the grid.
                panelViewMissingInfo.Height = btnSaveLoadData.Top - dgvLoadStops2.Top;
                panelViewMissingInfo.Width = dgvLoadStops2.Width;
                // The text box fills the expanded panel below its own top, leaving 3 pixels at the
                // bottom.
                richTextBox1.Height = panelViewMissingInfo.Height - richTextBox1.Top - 3;
            }
        }

        private void panelViewMissingInfo_Click(object sender, EventArgs e)
        {
            // Clicking anywhere on the panel has the same toggle effect as clicking its label.
            lblClickToViewMissingInfo_Click(lblClickToViewMissingInfo, null);
        }

        private async void getRateConfirmationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // labelNewLoads_Click runs only after processNewRateCons has completed.
            await processNewRateCons("Yes", false, null);
            labelNewLoads_Click(labelNewLoads, null);
        }

        private void getBOLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two handlers are called one after the other with null event arguments.
            btnGetMultiBOL2_Click(btnGetMultiBOL2, null);
            labelNewPODs_Click(labelNewPODs, null);
        }

        private void saveLoadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The save handler is async void, so this menu handler returns as soon as the save
            // reaches its first await.
            btnSaveLoadData_Click(btnSaveLoadData, null);
        }

        private void saveBOLsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnSaveBOLData_Click(btnSaveBOLData, null);
        }

        private void txtBrokerContactName_Leave(object sender, EventArgs e)
        {
            // The broker contact is normalized to upper case without surrounding spaces before
            // get_user_input runs for the normalized load number.
            txtBrokerContactName.Text = txtBrokerContactName.Text.ToUpper().Trim();
            get_user_input(textBoxLoadNumber.Text.ToUpper().Trim());
        }

        private void checkBoxAddNewBroker_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAddNewBroker.Checked)
            {
                // The box is unchecked at once so it works like a button. The CheckedChanged event
                // this raises skips the branch because Checked is then false.
                checkBoxAddNewBroker.Checked = false;
                var tpl_add_broker = Helper.validate_broker(txtLoadInfoBrokerName.Text, true);
                // The name and invoice address are filled only when validate_broker returns a
                // non-blank name in Item1.
                if (!string.IsNullOrWhiteSpace(tpl_add_broker.Item1))
                {
                    txtLoadInfoBrokerName.Text = tpl_add_broker.Item1;
                    txtBrokerInvoiceAddress.Text = tpl_add_broker.Item2;
                }
            }
        }

        private void checkBoxAddBrokerAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAddBrokerAddress.Checked)
            {
                frmQuickSetup frm = new frmQuickSetup();
                // The broker name is handed over through a static field set before the form is
                // shown. The form opens modeless and on top, and the box is then unchecked so it
                // can be clicked again.
                frmQuickSetup.existing_Broker_Name = txtLoadInfoBrokerName.Text.ToUpper().Trim();
                frm.TopMost = true;
                frm.Show();
                checkBoxAddBrokerAddress.Checked = false;
            }
        }
    }
}
