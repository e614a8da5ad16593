/*
 * Updates a saved load row in tblLoads1 from a saveLoadMini snapshot and then rewrites that load's
 * per-stop records. getToUpdateLoadPartTwo builds one parameterized UPDATE. Its SET text, its list
 * of parameter names and its list of values grow together: first the fixed load fields and first
 * stop, then the optional dispatch fee and percent, stops 2 to 12, the last dated stop and finally
 * the LoadID. After updateData.update_with_Parameters runs that statement, each StopMini becomes a
 * numbered Stops record, and saveLoad.update_stops_and_IFTA is awaited before "Saved" is returned.
 * Stops also derives a combined date-time text and value from its own date and time strings.
 */
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.read_documents
{
    public class saveLoadMini
    {

        public string LoadID { get; set; }
        public string LoadAmount { get; set; }
        public string LoadLumper { get; set; }
        public string LoadDetention { get; set; }
        public string LoadTONU { get; set; }


        /// <summary>
        /// LoadStops must hold at least one stop, because index 0 is read with no check. Only
        /// indexes 0 to 11 are written to Stop columns, but the foreach below passes every entry on
        /// to the stop records.
        /// </summary>
        public List<StopMini> LoadStops { get; set; }
        public class StopMini
        {
            public string Stop_Address { get; set; }
            public string Stop_Date { get; set; }
            public string Stop_Time { get; set; }
            public string Stop_TimeZone { get; set; }
            public string Stop_LatLon { get; set; }
        }


        public string LoadDriver1 { get; set; }
        public string LoadDriver2 { get; set; }
        public string LoadDispatcher { get; set; }
        public string LoadTruck { get; set; }
        public string LoadTrailer { get; set; }
        public string BrName { get; set; }




        public string LoadDispatchFee { get; set; }
        public string LoadDispatchPercent { get; set; }
        public string LoadOther { get; set; }
        public string LoadOtherTitle { get; set; }

        public string LoadNumber { get; set; }





        /// <summary>
        /// Reads only its argument, and returns the constant "Saved" once the row update and the
        /// awaited stop update have finished.
        /// </summary>
        public static string getToUpdateLoadPartTwo(saveLoadMini saveStop)
        {
            // The dispatch fee and percent are written only when not null, so a null leaves the
            // stored column as it was. An empty string is not null and is still written.
            string xtraFees = ", LoadDispatchFee = @LoadDispatchFee";
            string xtraFees1 = ", LoadDispatchPercent = @LoadDispatchPercent";

            string xtraFees2 = ",@LoadDispatchFee";
            string xtraFees3 = ",@LoadDispatchPercent";

            List<object> paramValues = new List<object>();
            string placePart = "";


            List<string> str1_list;

            string stmt = "UPDATE tblLoads1 SET LoadDriver1 = @LoadDriver1, LoadDriver2 = @LoadDriver2, LoadDispatcher = @LoadDispatcher, LoadTruck = @LoadTruck, LoadTrailer = @LoadTrailer, LoadBroker = @LoadBroker, LoadAmount = @LoadAmount, LoadLumper = @LoadLumper, LoadDetention = @LoadDetention, LoadTONU = @LoadTONU, LoadDate = @LoadDate, LoadTime = @LoadTime, Stop1_Date = @Stop1_Date, Stop1_Time = @Stop1_Time, Stop1 = @Stop1";
            if (saveStop.LoadDispatchFee != null)
            {
                stmt += xtraFees;
            }
            if (saveStop.LoadDispatchPercent != null)
            {
                stmt += xtraFees1;
            }

            placePart = "@LoadDriver1,@LoadDriver2,@LoadDispatcher,@LoadTruck,@LoadTrailer,@LoadBroker,@LoadAmount,@LoadLumper,@LoadDetention,@LoadTONU,@LoadDate,@LoadTime,@Stop1_Date,@Stop1_Time,@Stop1";
            if (saveStop.LoadDispatchFee != null)
            {
                placePart += xtraFees2;
            }
            if (saveStop.LoadDispatchPercent != null)
            {
                placePart += xtraFees3;
            }
            paramValues.Add(saveStop.LoadDriver1);
            // A blank or whitespace second driver is stored as NULL; the other fields are passed
            // as they are.
            paramValues.Add(string.IsNullOrWhiteSpace(saveStop.LoadDriver2) ? (object)null : saveStop.LoadDriver2);
            paramValues.Add(saveStop.LoadDispatcher);
            paramValues.Add(saveStop.LoadTruck);
            paramValues.Add(saveStop.LoadTrailer);
            paramValues.Add(saveStop.BrName);
            paramValues.Add(saveStop.LoadAmount);
            paramValues.Add(saveStop.LoadLumper);
            paramValues.Add(saveStop.LoadDetention);
            paramValues.Add(saveStop.LoadTONU);
            // Stop 0's date and time fill both LoadDate/LoadTime and Stop1_Date/Stop1_Time, so the
            // load date matches the first stop.
            paramValues.Add(saveStop.LoadStops[0].Stop_Date);
            paramValues.Add(saveStop.LoadStops[0].Stop_Time);
            paramValues.Add(saveStop.LoadStops[0].Stop_Date);
            paramValues.Add(saveStop.LoadStops[0].Stop_Time);
            paramValues.Add(saveStop.LoadStops[0].Stop_Address);
            // These values must come after the fixed fifteen, because their names are appended
            // after @Stop1 in placePart.
            if (saveStop.LoadDispatchFee != null)
            {
                paramValues.Add(saveStop.LoadDispatchFee);
            }
            if (saveStop.LoadDispatchPercent != null)
            {
                paramValues.Add(saveStop.LoadDispatchPercent);
            }


            // Covers Stop2 to Stop12. With 3 stops, i=1 and i=2 bind Stop2 and Stop3. Then i=3..11
            // set Stop4 to Stop12 to literal NULL, which adds no names or values, so stops removed
            // since the last save are cleared.
            for (int i = 1; i < 12; i++)
            {
                if (i < saveStop.LoadStops.Count)
                {
                    stmt += string.Format(", Stop{0}_Date = @Stop{1}_Date", i + 1, i + 1);
                    stmt += string.Format(", Stop{0}_Time = @Stop{1}_Time", i + 1, i + 1);
                    stmt += string.Format(", Stop{0} = @Stop{1}", i + 1, i + 1);

                    placePart = placePart + string.Format(",@Stop{0}_Date", i + 1) + string.Format(",@Stop{0}_Time", i + 1) + string.Format(",@Stop{0}", i + 1);
                    paramValues.Add(saveStop.LoadStops[i].Stop_Date);
                    paramValues.Add(saveStop.LoadStops[i].Stop_Time);
                    paramValues.Add(saveStop.LoadStops[i].Stop_Address);

                    // This clause is appended only when the list's last stop has index 1 to 11,
                    // that is, when there are two to twelve stops.
                    if (i == saveStop.LoadStops.Count - 1)
                    {
                        stmt += ", LoadLastStopDate = @LoadLastStopDate, LoadLastStopTime = @LoadLastStopTime";
                    }
                }
                else
                {
                    stmt += string.Format(", Stop{0}_Date = NULL", i + 1);
                    stmt += string.Format(", Stop{0}_Time = NULL", i + 1);
                    stmt += string.Format(", Stop{0} = NULL", i + 1);

                }
            }

            // CONCAT_WS adds the recorder value to the existing tracker text with a '|' separator
            // and skips NULL arguments. The statement also resets is_new to NULL.
            stmt += ", LoadSaveAmountTracker = CONCAT_WS('|',LoadSaveAmountTracker," + Helper.LoadAmountAndDataSaveRecorder + "), is_new = NULL WHERE LoadID = @LoadID";


            List<saveLoadMini.StopMini> doneStops;

            placePart += ",@LoadLastStopDate,@LoadLastStopTime";
            // Takes the last stop that has a non-null date, whatever its place in the list. For
            // dates d1, d2, null it binds d2 and its time. At least one stop must have a non-null
            // date, or indexing Count - 1 throws ArgumentOutOfRangeException.
            doneStops = saveStop.LoadStops.Where(x => x.Stop_Date != null).ToList();
            paramValues.Add(doneStops[doneStops.Count - 1].Stop_Date);
            paramValues.Add(doneStops[doneStops.Count - 1].Stop_Time);


            placePart += ",@LoadID";
            paramValues.Add(saveStop.LoadID);

            // Each name in placePart must line up by position with the same-index entry in
            // paramValues, so every conditional add to one is mirrored by an add to the other in
            // the same order.
            str1_list = placePart.Split(new char[] { ',' }).ToList<string>();
            updateData.update_with_Parameters(stmt, str1_list, paramValues, null, null);


            List<Stops> stops_all = new List<Stops>();


            int j = 0;
            // j numbers stops from 1 in list order. Blank fields become null. Apostrophes in
            // addresses are doubled. Dates and times go through formatMy's DateToDB and TimeToDB.
            foreach (saveLoadMini.StopMini el in saveStop.LoadStops)
            {
                j += 1;
                stops_all.Add(new Stops()
                {
                    Stop_Number = j,
                    Stop_Address = (string.IsNullOrWhiteSpace(el.Stop_Address) ? (string)null : el.Stop_Address.Replace("'", "''")),
                    Stop_Date = (string.IsNullOrWhiteSpace(el.Stop_Date) ? (string)null : new formatMy(el.Stop_Date, 1, 2).DateToDB),
                    Stop_Time = (string.IsNullOrWhiteSpace(el.Stop_Time) ? (string)null : new formatMy(el.Stop_Time, 1, 2).TimeToDB),
                    Time_Zone = (string.IsNullOrWhiteSpace(el.Stop_TimeZone) ? (string)null : el.Stop_TimeZone),
                    LatLon = (string.IsNullOrWhiteSpace(el.Stop_LatLon) ? (string)null : el.Stop_LatLon),
                    Load_Number = saveStop.LoadNumber,
                    MC_Number = ELNEBEX.Helper.carrier.Item1
                });
            }

            // The work runs on a pool thread, but Wait blocks until it ends, so the call is in
            // effect synchronous. Any exception it throws reaches the caller wrapped in an
            // AggregateException.
            Task.Factory.StartNew(() =>
    {
        saveLoad.update_stops_and_IFTA(ELNEBEX.Helper.carrier.Item1, saveStop.LoadNumber, stops_all, saveStop.LoadDriver1, "");
    }).Wait();


            return "Saved";



        }
    }

    /// <summary>
    /// A stop record for one load and MC number. It also combines its string date and time into one
    /// database-style timestamp.
    /// </summary>
    public class Stops
    {
        public long StopsID { get; set; }
        public int Stop_Number { get; set; }
        public string Stop_Address { get; set; }
        public string Stop_Date { get; set; }
        public string Stop_Time { get; set; }
        public string Time_Zone { get; set; }
        public string LatLon { get; set; }

        public DateTime Stop_DateTime { get; set; }

        /// <summary>
        /// Returns 2020-01-01 12:00:00 when either part is blank. When both are present, each is
        /// parsed on its own: an unparsable date becomes 2020-01-01 and an unparsable time becomes
        /// 12:00:00. For example, a date that parses to 5 March 2021 with the time "bad" gives
        /// "2021-03-05 12:00:00". Parsing follows the current culture.
        /// </summary>
        public string Stop_DateTime_To_DB
        {
            get
            {
                string dateTimeText = new DateTime(2020, 1, 1, 12, 0, 0).ToString("yyyy-MM-dd HH:mm:ss");

                if (!string.IsNullOrWhiteSpace(Stop_Date) && !string.IsNullOrWhiteSpace(Stop_Time))
                {
                    DateTime date;
                    string datePart = (DateTime.TryParse(Stop_Date, out date) ? date : new DateTime(2020, 1, 1)).ToString("yyyy-MM-dd");
                    string timePart;

                    DateTime date2;
                    timePart = (DateTime.TryParse(Stop_Time, out date2) ? date2 : new DateTime(2020, 1, 1, 12, 0, 0)).ToString("HH:mm:ss");

                    dateTimeText = datePart + " " + timePart;
                }

                return dateTimeText;
            }
        }

        /// <summary>
        /// Parses the text from Stop_DateTime_To_DB back into a DateTime and returns
        /// default(DateTime) if parsing fails. This is separate from Stop_DateTime, which nothing
        /// here sets.
        /// </summary>
        public DateTime Stop_DateTime_DateTime
        {
            get
            {
                if (!DateTime.TryParse(Stop_DateTime_To_DB, out var dt))
                {
                    return default(DateTime);
                }
                return dt;
            }
        }


        public string Load_Number { get; set; }
        public string MC_Number { get; set; }
    }
}
