/*
 * Saves edits to an existing load: complete stops are read from the stops grid and the charges and
 * assignments from the form's text boxes. The stop addresses are routed through
 * addressValidater.ALK_Miler, which supplies the saved addresses, time zones, coordinates and
 * total mileage. A one_Load is built, consecutive duplicate stops are dropped and required fields
 * are checked. Then one UPDATE on tblLoads1 rewrites the load's columns, including all twelve stop
 * slots. Each failed check shows a message box and returns before the database is touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.address;
using static ELNEBEX.BusinessLogic.Load;
using static ELNEBEX.BusinessLogic.address.addressValidater;
using Task = System.Threading.Tasks.Task;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Returns early, with a message, when routing finds no lines, a required field is missing
        /// or the load number is not already saved. A stop date or time that DateTime.Parse cannot
        /// read throws out of the method uncaught.
        /// </summary>
        void SaveLoadChanges()
        {
            // The grid's data source must be a List of Stop, since `as` yields null otherwise and
            // Where then throws. A stop is kept only if its address, date and time are all
            // non-blank, so half-filled grid rows are ignored silently.
            List<BusinessLogic.Load.Stop> non_Empty_Stops = (sfDataGridStops.DataSource as List<BusinessLogic.Load.Stop>).Where(stpp => !String.IsNullOrWhiteSpace(stpp.Stop_Address) && !string.IsNullOrWhiteSpace((stpp.Stop_Date)) && !string.IsNullOrWhiteSpace((stpp.Stop_Time))).ToList();

            // These three lists share the index order of non_Empty_Stops, and the loop further
            // down pairs them by index.
            var l_stop_Addresses = non_Empty_Stops.Select(a => a.Stop_Address).ToList();
            var l_stopDates = non_Empty_Stops.Select(a => a.Stop_Date).ToList();


            var l_stopTimes = non_Empty_Stops.Select(a => a.Stop_Time).ToList();



            // The addresses are passed in grid order, and each report line is matched back to a
            // stop by its position.
            var mileageReport = addressValidater.ALK_Miler(l_stop_Addresses, "Yes");

            // Null lines are dropped here. If the report itself or its line list is null, the
            // null-conditional makes mileageReportLines null.
            var mileageReportLines = mileageReport?.MileageReportLines?.Where(a => a != null).ToList();
            // A stop the routing service cannot place gives no report lines; nothing is saved then.
            if (mileageReportLines == null)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show("The miles for these stops could not be found. Check the stop addresses and try again.", "MILES NOT FOUND");
                return;
            }

            // Time zones and coordinates come from the report, one per line, in the same order as
            // the addresses set just below.
            var loadTimeZOne_codes = mileageReportLines.Where(stt => stt != null).Select(a => a.ToTimeZone).ToList();
            var l_LatLon_codes = mileageReportLines.Where(stt => stt != null).Select(a => a.MapLatLong_To).ToList();

            // The saved address is the one the routing report returns for each line, not the text
            // typed in the grid. The loop below iterates over these lines but indexes the grid's
            // date and time lists, so the report must not have more lines than there are complete
            // stops.
            l_stop_Addresses = mileageReportLines.Where(stt => stt != null).Select(a => a.ToAddress).ToList();
            addressValidater.Mileagereportline lastReportLine;
            // This reads the unfiltered line list, so the last element can be null; the null check
            // on the next line covers that.
            lastReportLine = mileageReport?.MileageReportLines.LastOrDefault();

            // Total miles are read from the last report line's TMiles. For example, "1234.5" gives
            // 1234.5, while a missing line or unparseable text gives 0.
            double parsedMiles, l_standard_clean_Miles = lastReportLine != null ? double.TryParse(lastReportLine.TMiles, out parsedMiles) ? parsedMiles : 0 : 0;


            // The MC number is also used as LoadThisCo in the UPDATE's WHERE clause, so it decides
            // which company's row is changed.
            string l_mc_Num = MCNumber;
            string l_Load_Number = textBoxLoad.Text;
            string l_Broker_Name = textBoxBroker.Text;
            string l_Broker_Address = textBoxBrokerAddress.Text;


            double parsedAmount, l_Amount;
            // Dollar signs and thousands separators are stripped before parsing, so "$1,250.00"
            // becomes "1250.00" and then 1250. Blank or non-numeric text becomes 0 rather than
            // stopping the save.
            l_Amount = Double.TryParse(textBoxAmount.Text.Replace("$", "").Trim().Replace(",", ""), out parsedAmount) ? parsedAmount : 0;

            double parsedDetention;
            double l_Detention;
            // Detention, lumper and TONU use the same strip-and-parse rule as the amount, each
            // defaulting to 0.
            l_Detention = Double.TryParse(textBoxDetention.Text.Replace("$", "").Trim().Replace(",", ""), out parsedDetention) ? parsedDetention : 0;

            double parsedLumper;
            double l_Lumper;
            l_Lumper = Double.TryParse(textBoxLumper.Text.Replace("$", "").Trim().Replace(",", ""), out parsedLumper) ? parsedLumper : 0;

            double parsedTONU;
            double l_TONU;
            l_TONU = Double.TryParse(textBoxTONU.Text.Replace("$", "").Trim().Replace(",", ""), out parsedTONU) ? parsedTONU : 0;


            string l_Driver_1 = textBoxDriver1.Text;
            // A blank second driver is stored as null, so the column is cleared rather than set to
            // an empty string.
            string l_Driver_2 = String.IsNullOrWhiteSpace(textBoxDriver2.Text) ? null : textBoxDriver2.Text;

            


            // A blank dispatcher, first driver, truck or trailer is replaced by "UNASSIGNED".
            // comboBox1 supplies both the broker contact email and the rate-confirmation email,
            // comboBox3 the phone and comboBox2 the invoice email.
            BusinessLogic.read_documents.one_Load load = new BusinessLogic.read_documents.one_Load(null)
            {
                MC_Number = l_mc_Num
            ,
                LoadNumber = l_Load_Number
            ,
                Dispatcher = String.IsNullOrWhiteSpace(textBoxDispatcher.Text.Trim()) ? "UNASSIGNED" : textBoxDispatcher.Text.Trim()
            ,
                BrokerName = l_Broker_Name
            ,
                LoadDriver1 = String.IsNullOrWhiteSpace(l_Driver_1) ? "UNASSIGNED" : l_Driver_1,
                LoadDriver2 = String.IsNullOrWhiteSpace(l_Driver_2)?null:l_Driver_2,
                LoadTruck = String.IsNullOrWhiteSpace(textBoxTruck.Text.Trim()) ? "UNASSIGNED" : textBoxTruck.Text.Trim(),


                LoadTrailer = String.IsNullOrWhiteSpace(textBoxTrailer.Text.Trim()) ? "UNASSIGNED" : textBoxTrailer.Text.Trim(),
                LoadAmount = l_Amount,
                LoadLumper = l_Lumper,
                LoadDetention = l_Detention,
                LoadTONU = l_TONU,
                BrokerInvoiceEmail = comboBox2.Text,
                LoadBrokerInvoiceAddress = l_Broker_Address,
                LoadMappedMileage = l_standard_clean_Miles,
                
                Broker_Contact_Phone = comboBox3.Text,
                Broker_Contact_Email = comboBox1.Text,
                BrokerRateConEmail = comboBox1.Text,
                is_new = null
            };

            // Stops are added one at a time below, so that StopNumber can follow the count of
            // stops kept so far.
            load.stops = new List<BusinessLogic.read_documents.one_Load.load_stop>() { };


            //add a load stop
            for (int i = 0; i < l_stop_Addresses.Count; i++)
            {
                // StopNumber is count + 1, so numbering stays gapless when a duplicate is skipped.
                // A time-only string such as "14:30" parses to today's date at that time, and only
                // the time of day is saved later.
                var load_stop = new BusinessLogic.read_documents.one_Load.load_stop()
                {
                    StopNumber = load.stops.Count + 1,
                    StopAddress = l_stop_Addresses[i],
                    StopDate = DateTime.Parse(l_stopDates[i]),
                    StopTime = DateTime.Parse(l_stopTimes[i]),
                    Time_Zone = loadTimeZOne_codes[i],
                    LatLon = l_LatLon_codes[i],
                };

                // The first stop is always kept.
                if (load.stops.Count < 1)
                {
                    load.stops.Add(load_stop);
                }
                else if (load.stops[load.stops.Count - 1].StopAddress != load_stop.StopAddress || load.stops[load.stops.Count - 1].StopTime != load_stop.StopTime)
                {
                    load.stops.Add(load_stop);

                }
            }



            // The last kept stop's address becomes LoadLastDelivery, or null when no stop
            // survived.
            load.LoadLastDelivery = load.stops.Count > 0 ? load.stops[load.stops.Count - 1].StopAddress : null;
            

            //check for missing fields
            List<string> missings = new List<string>();

            // The stop count is checked after duplicates are removed, so two identical grid rows
            // count as one stop and fail this check.
            if (load.stops.Count < 2) { missings.Add("At least 2 stops are required"); }
            if (String.IsNullOrWhiteSpace(load.LoadNumber)) { missings.Add("Load Number"); }
            if (String.IsNullOrWhiteSpace(load.BrokerName)) { missings.Add("Broker Name"); }
            if (String.IsNullOrWhiteSpace(load.Dispatcher)) { missings.Add("Dispatcher Number"); }
            if (String.IsNullOrWhiteSpace(load.LoadBrokerInvoiceAddress)) { missings.Add("Broker's Invoice Address"); }

            // All missing items are gathered and shown together in one message, so the user can
            // fix them in one pass.
            if (missings.Count > 0)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show("Please attend to the following before you proceed\n\n" + String.Join("\n", missings.ToArray()), "MISSING REQUIRED DATA"); 
                return;

            }
            else if (!Helper.DoesLoadExist(load.LoadNumber))
            {
                // The statement only updates, so the load number must already be saved. The
                // missings list is empty at this point, so the joined text adds nothing to the
                // message.
                Syncfusion.Windows.Forms.MessageBoxAdv.Show("Please make sure to use a valid and previously saved Load Number before you proceed\n\n" + String.Join("\n", missings.ToArray()), "AN EXISTING LOAD NUMBER IS REQUIRED"); return;
            }

            // Every stop slot from 1 to 12 is assigned on each save. A load saved with fewer stops
            // than before has its later slots cleared to NULL. The row is matched on both the load
            // number and the company's MC number.
            string queryString = "UPDATE tblLoads1 SET " +
                "LoadBroker = @LoadBroker," +
                "LoadDispatcher = @LoadDispatcher," +
                "LoadAmount = @LoadAmount," +
                "LoadLumper = @LoadLumper," +
                "LoadDetention = @LoadDetention," +
                "LoadTONU = @LoadTONU," +
                "LoadDriver1 = @LoadDriver1," +
                "LoadDriver2 = @LoadDriver2," +
                "LoadTruck = @LoadTruck," +
                "LoadTrailer = @LoadTrailer," +
                "Stop1 = @Stop1," +
                "Stop1_Date = @Stop1_Date," +
                "Stop1_Time = @Stop1_Time," +
                "Stop2 = @Stop2," +
                "Stop2_Date = @Stop2_Date," +
                "Stop2_Time = @Stop2_Time," +
                "Stop3 = @Stop3," +
                "Stop3_Date = @Stop3_Date," +
                "Stop3_Time = @Stop3_Time," +
                "Stop4 = @Stop4," +
                "Stop4_Date = @Stop4_Date," +
                "Stop4_Time = @Stop4_Time," +
                "Stop5 = @Stop5," +
                "Stop5_Date = @Stop5_Date," +
                "Stop5_Time = @Stop5_Time," +
                "Stop6 = @Stop6," +
                "Stop6_Date = @Stop6_Date," +
                "Stop6_Time = @Stop6_Time," +
                "Stop7 = @Stop7," +
                "Stop7_Date = @Stop7_Date," +
                "Stop7_Time = @Stop7_Time," +
                "Stop8 = @Stop8," +
                "Stop8_Date = @Stop8_Date," +
                "Stop8_Time = @Stop8_Time," +
                "Stop9 = @Stop9," +
                "Stop9_Date = @Stop9_Date," +
                "Stop9_Time = @Stop9_Time," +
                "Stop10 = @Stop10," +
                "Stop10_Date = @Stop10_Date," +
                "Stop10_Time = @Stop10_Time," +
                "Stop11 = @Stop11," +
                "Stop11_Date = @Stop11_Date," +
                "Stop11_Time = @Stop11_Time," +
                "Stop12 = @Stop12," +
                "Stop12_Date = @Stop12_Date," +
                "Stop12_Time = @Stop12_Time," +
                "LoadMappedMileage = @LoadMappedMileage," +
                "LoadDate = @LoadDate," +
                "LoadTime = @LoadTime," +
                "LoadLastStopDate = @LoadLastStopDate," +
                "LoadLastStopTime = @LoadLastStopTime," +
                "Stop1_TimeZone = @Stop1_TimeZone," +
                "Stop2_TimeZone = @Stop2_TimeZone," +
                "Stop3_TimeZone = @Stop3_TimeZone," +
                "Stop4_TimeZone = @Stop4_TimeZone," +
                "Stop5_TimeZone = @Stop5_TimeZone," +
                "Stop6_TimeZone = @Stop6_TimeZone," +
                "Stop7_TimeZone = @Stop7_TimeZone," +
                "Stop8_TimeZone = @Stop8_TimeZone," +
                "Stop9_TimeZone = @Stop9_TimeZone," +
                "Stop10_TimeZone = @Stop10_TimeZone," +
                "Stop11_TimeZone = @Stop11_TimeZone," +
                "Stop12_TimeZone = @Stop12_TimeZone," +
                "Stop1_LatLon = @Stop1_LatLon," +
                "Stop2_LatLon = @Stop2_LatLon," +
                "Stop3_LatLon = @Stop3_LatLon," +
                "Stop4_LatLon = @Stop4_LatLon," +
                "Stop5_LatLon = @Stop5_LatLon," +
                "Stop6_LatLon = @Stop6_LatLon," +
                "Stop7_LatLon = @Stop7_LatLon," +
                "Stop8_LatLon = @Stop8_LatLon," +
                "Stop9_LatLon = @Stop9_LatLon," +
                "Stop10_LatLon = @Stop10_LatLon," +
                "Stop11_LatLon = @Stop11_LatLon," +
                "Stop12_LatLon = @Stop12_LatLon," +
                "LoadBrokerPhone = @LoadBrokerPhone," +
                "LoadBrokerEmail = @LoadBrokerEmail," +
                "LoadBrokerInvoiceEmail = @LoadBrokerInvoiceEmail," +
                "LoadLastDelivery = @LoadLastDelivery " +
                "WHERE LoadNumber = @LoadNumber AND LoadThisCo = @LoadThisCo";


            //update the load
            using (MySqlConnection conn = new MySqlConnection(Helper.ConnectionString))
            {
                // The using blocks close the connection and dispose the command even if
                // ExecuteNonQuery throws.
                conn.Open();

                using (MySqlCommand comm = new MySqlCommand(queryString, conn))
                {
                    comm.Parameters.AddWithValue("@LoadNumber", load.LoadNumber);
                    // A null MC number is sent as an empty string, so the WHERE clause then only
                    // matches rows whose LoadThisCo is empty.
                    comm.Parameters.AddWithValue("@LoadThisCo", l_mc_Num ?? "");
                    comm.Parameters.AddWithValue("@LoadBroker", load.BrokerName);
                    comm.Parameters.AddWithValue("@LoadDispatcher", load.Dispatcher);
                    comm.Parameters.AddWithValue("@LoadAmount", load.LoadAmount);
                    comm.Parameters.AddWithValue("@LoadLumper", load.LoadLumper);
                    comm.Parameters.AddWithValue("@LoadDetention", load.LoadDetention);
                    comm.Parameters.AddWithValue("@LoadTONU", load.LoadTONU);
                    comm.Parameters.AddWithValue("@LoadDriver1", load.LoadDriver1);
                    comm.Parameters.AddWithValue("@LoadDriver2", load.LoadDriver2);
                    comm.Parameters.AddWithValue("@LoadTruck", load.LoadTruck);
                    comm.Parameters.AddWithValue("@LoadTrailer", load.LoadTrailer);

                    // i runs from 1 to 12, matching the twelve stop columns. Kept stops beyond the
                    // twelfth are not saved.
                    for (int i = 1; i < 13; i++)
                    {
                        // The parameter names are built to match the @StopN placeholders in
                        // queryString exactly. A change to either side must be mirrored in the
                        // other.
                        string stopField = $"@Stop{i}";
                        string stopDateField = $"@Stop{i}_Date";
                        string stopTimeField = $"@Stop{i}_Time";

                        string stopTimeZoneField = $"@Stop{i}_TimeZone";
                        string stopLatLondField = $"@Stop{i}_LatLon";

                        try
                        {
                            // Slot i holds stops[i - 1], so the list order after de-duplication is
                            // the order saved.
                            if (i <= load.stops.Count)
                            {
                                comm.Parameters.AddWithValue(stopField, load.stops[i - 1].StopAddress);
                                // Dates are sent as yyyy-MM-dd text and times as 24-hour HH:mm:ss
                                // text. For example, a 2:30 PM stop is sent as 14:30:00.
                                comm.Parameters.AddWithValue(stopDateField, load.stops[i - 1].StopDate.ToString("yyyy-MM-dd"));
                                comm.Parameters.AddWithValue(stopTimeField, load.stops[i - 1].StopTime.ToString("HH:mm:ss"));

                                comm.Parameters.AddWithValue(stopTimeZoneField, load.stops[i - 1].Time_Zone);
                                comm.Parameters.AddWithValue(stopLatLondField, load.stops[i - 1].LatLon);
                            }
                            else
                            {
                                // Slots past the last kept stop are bound to null so that old stop
                                // data in those columns is erased.
                                comm.Parameters.AddWithValue(stopField, null);
                                comm.Parameters.AddWithValue(stopDateField, null);
                                comm.Parameters.AddWithValue(stopTimeField, null);

                                comm.Parameters.AddWithValue(stopTimeZoneField, null);
                                comm.Parameters.AddWithValue(stopLatLondField, null);
                            }
                        }
                        catch
                        {
                            comm.Parameters.AddWithValue(stopField, null);
                            comm.Parameters.AddWithValue(stopDateField, null);
                            comm.Parameters.AddWithValue(stopTimeField, null);

                            comm.Parameters.AddWithValue(stopTimeZoneField, null);
                            comm.Parameters.AddWithValue(stopLatLondField, null);
                        }
                    }


                    // Only null or empty strings become null. A whitespace-only combo box value is
                    // saved as typed.
                    comm.Parameters.AddWithValue("@LoadBrokerPhone", String.IsNullOrEmpty(load.Broker_Contact_Phone) ? null : load.Broker_Contact_Phone);
                    comm.Parameters.AddWithValue("@LoadBrokerEmail", String.IsNullOrEmpty(load.Broker_Contact_Email) ? null : load.Broker_Contact_Email);
                    comm.Parameters.AddWithValue("@LoadBrokerInvoiceEmail", String.IsNullOrEmpty(load.BrokerInvoiceEmail) ? null : load.BrokerInvoiceEmail);
                    // The mileage stored is the report's total from the last line, or 0 when it
                    // could not be parsed.
                    comm.Parameters.AddWithValue("@LoadMappedMileage", load.LoadMappedMileage);

                    comm.Parameters.AddWithValue("@LoadDate", load.Stop1_Date_toDB);
                    comm.Parameters.AddWithValue("@LoadTime", load.Stop1_Time_toDB);
                    comm.Parameters.AddWithValue("@LoadLastStopDate", load.LastStopDate_toDB);
                    comm.Parameters.AddWithValue("@LoadLastStopTime", load.LastStopTime_toDB);
                    comm.Parameters.AddWithValue("@LoadLastDelivery", load.LoadLastDelivery);

                    comm.Parameters.AddWithValue("@is_new", load.is_new);
                    comm.Parameters.AddWithValue("@LoadBrokerInvoiceAddress", load.LoadBrokerInvoiceAddress);

                    // The returned row count is not checked. If no row matches the load number and
                    // MC number, nothing changes and no message is shown.
                    comm.ExecuteNonQuery();
                }
            }
        }

    }
}
