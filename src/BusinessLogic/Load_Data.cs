/*
 * Holds lists of load-related records (loads, stop activities, documents, notes, adjustments and
 * IFTA rows) as plain, mostly string-typed classes, and derives values only from the first entry
 * of Load_All. Stop_All merges that load's twelve fixed stop slots with its open-ended
 * stops_unlimited list and keeps whichever list is longer. previousLoadNumber looks for the same
 * driver's nearest earlier load, first in the cached Helper.master_Loads table and then in the
 * database. Several getters here and in Load write LoadLastStopDate, LoadLastStopTime and
 * LoadLastDelivery as a side effect, so values read later depend on which stop getter ran last.
 * Load_All must be assigned before Stop_All or previousLoadNumber is read.
 */
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic
{
    /// <summary>
    /// The *_All lists are assigned from outside; only Load_All is read by the members of this
    /// class, and of it only index 0.
    /// </summary>
    public class Load_Data
    {
        static string _loadTime;

        /// <summary>
        /// Only Load_All[0] is used by Stop_All, previousLoadNumber and loadFound; any further
        /// loads in the list are ignored by them.
        /// </summary>
        public List<Load> Load_All { get; set; }
        public List<Accepts> Accepts_All { get; set; }
        public List<Documents> Documents_All { get; set; }
        public List<Notes> Notes_All { get; set; }
        public List<Adjustments> Adjustments_All { get; set; }
        public List<IFTA> IFTA_All { get; set; }

        /// <summary>
        /// Builds the stop list for Load_All[0] and writes its last stop back into that load.
        /// Returns an empty list and touches nothing when Load_All is empty; Load_All itself must
        /// not be null, because its Count is read without a check.
        /// </summary>
        public List<Stop> Stop_All
        {
            get
            {
                List<Stop> stops1 = new List<Stop>();
                List<Stop> stops2 = new List<Stop>();

                if (Load_All.Count > 0)
                {
                    // The five lists below are parallel: entry i of each belongs to fixed slot
                    // i+1, so they must keep the same length and order or dates, times, zones and
                    // positions get paired with the wrong address.
                    List<string> stopAddresses = new List<string>()
          {
            Load_All[0].Stop1,
            Load_All[0].Stop2,
            Load_All[0].Stop3,
            Load_All[0].Stop4,
            Load_All[0].Stop5,
            Load_All[0].Stop6,
            Load_All[0].Stop7,
            Load_All[0].Stop8,
            Load_All[0].Stop9,
            Load_All[0].Stop10,
            Load_All[0].Stop11,
            Load_All[0].Stop12
          };
                    List<string> stopDates = new List<string>()
          {
            Load_All[0].Stop1_Date,
            Load_All[0].Stop2_Date,
            Load_All[0].Stop3_Date,
            Load_All[0].Stop4_Date,
            Load_All[0].Stop5_Date,
            Load_All[0].Stop6_Date,
            Load_All[0].Stop7_Date,
            Load_All[0].Stop8_Date,
            Load_All[0].Stop9_Date,
            Load_All[0].Stop10_Date,
            Load_All[0].Stop11_Date,
            Load_All[0].Stop12_Date
          };
                    List<string> stopTimes = new List<string>()
          {
            Load_All[0].Stop1_Time,
            Load_All[0].Stop2_Time,
            Load_All[0].Stop3_Time,
            Load_All[0].Stop4_Time,
            Load_All[0].Stop5_Time,
            Load_All[0].Stop6_Time,
            Load_All[0].Stop7_Time,
            Load_All[0].Stop8_Time,
            Load_All[0].Stop9_Time,
            Load_All[0].Stop10_Time,
            Load_All[0].Stop11_Time,
            Load_All[0].Stop12_Time
          };
                    List<string> stopZones = new List<string>()
          {
            Load_All[0].Stop1_TimeZone,
            Load_All[0].Stop2_TimeZone,
            Load_All[0].Stop3_TimeZone,
            Load_All[0].Stop4_TimeZone,
            Load_All[0].Stop5_TimeZone,
            Load_All[0].Stop6_TimeZone,
            Load_All[0].Stop7_TimeZone,
            Load_All[0].Stop8_TimeZone,
            Load_All[0].Stop9_TimeZone,
            Load_All[0].Stop10_TimeZone,
            Load_All[0].Stop11_TimeZone,
            Load_All[0].Stop12_TimeZone
          };
                    List<string> stopLatLons = new List<string>()
          {
            Load_All[0].Stop1_LatLon,
            Load_All[0].Stop2_LatLon,
            Load_All[0].Stop3_LatLon,
            Load_All[0].Stop4_LatLon,
            Load_All[0].Stop5_LatLon,
            Load_All[0].Stop6_LatLon,
            Load_All[0].Stop7_LatLon,
            Load_All[0].Stop8_LatLon,
            Load_All[0].Stop9_LatLon,
            Load_All[0].Stop10_LatLon,
            Load_All[0].Stop11_LatLon,
            Load_All[0].Stop12_LatLon,
          };

                    // A slot is used only if its address is non-blank; its date, time, zone and
                    // position are copied as they are, even when empty. Stop_Number keeps the slot
                    // position, so with only Stop1 and Stop3 filled the stops are numbered 1 and
                    // 3, not 1 and 2.
                    for (int index = 0; index < stopAddresses.Count; ++index)
                    {
                        if (!string.IsNullOrWhiteSpace(stopAddresses[index] + ""))
                            stops1.Add(new Stop()
                            {
                                Stop_Number = index + 1,
                                Stop_Address = stopAddresses[index] + "",
                                Stop_Date = stopDates[index],
                                Stop_Time = stopTimes[index],
                                Stop_TimeZone = stopZones[index],
                                Stop_LatLon = stopLatLons[index]
                            });
                    }

                    // Each unlimited stop keeps its own Stop_Number, and its single DateTime is
                    // split into an MM/dd/yyyy date string and a 24-hour HH:mm:ss time string to
                    // match the string fields of Stop.
                    foreach (read_documents.Stops unlimitedStop in Load_All[0].stops_unlimited)
                    {
                        stops2.Add(new Stop()
                        {
                            Stop_Number = unlimitedStop.Stop_Number,
                            Stop_Address = unlimitedStop.Stop_Address,
                            Stop_Date = unlimitedStop.Stop_DateTime_DateTime.ToString("MM/dd/yyyy"),
                            Stop_Time = unlimitedStop.Stop_DateTime_DateTime.ToString("HH:mm:ss"),
                            Stop_LatLon = unlimitedStop.LatLon,
                            Stop_TimeZone = unlimitedStop.Time_Zone
                        });
                    }
                    // Strictly greater, so a tie keeps the fixed slots: 3 fixed with 3 unlimited
                    // returns the fixed list, while 3 fixed with 4 unlimited switches to the
                    // unlimited one. The two sources are never mixed.
                    if (stops2.Count > stops1.Count)
                    {
                        stops1.Clear();
                        stops1 = stops2;
                    }
                    // Runs on every read of Stop_All and always overwrites LoadLastDelivery on
                    // Load_All[0], even when it already held a value; an empty result leaves the
                    // three fields as they were.
                    if (stops1.Count > 0)
                    {
                        Load_All[0].LoadLastStopDate = stops1[stops1.Count - 1].Stop_Date;
                        Load_All[0].LoadLastStopTime = stops1[stops1.Count - 1].Stop_Time;
                        Load_All[0].LoadLastDelivery = stops1[stops1.Count - 1].Stop_Address;
                    }
                }
                return stops1;
            }
        }

        /// <summary>
        /// Returns the LoadNumber of the same LoadDriver1's closest load that starts strictly
        /// before this one, or an empty string when Load_All is empty, the cached master table is
        /// null or has no rows, or no earlier load is found. LoadDate of Load_All[0] must parse,
        /// otherwise DateTime.Parse throws.
        /// </summary>
        public string previousLoadNumber
        {
            get
            {
                string str = "";
                if (Load_All.Count > 0 && Helper.master_Loads != null && Helper.master_Loads.Rows.Count > 0)
                {
                    Load load = Load_All[0];
                    // The date is rewritten as yyyy-MM-dd so the cache filter and the SQL query
                    // both compare against one fixed format, whatever format LoadDate was stored
                    // in.
                    string p_LoadDate = DateTime.Parse(load.LoadDate).ToString("yyyy-MM-dd");

                    // The first pass searches only the in-memory table, newest first. Its filter
                    // uses <= on the date, so same-day loads stay in; the time check in the loop
                    // later drops any that start at or after this load. Driver and load number go
                    // through EscapeFilter because they sit inside single-quoted filter literals.
                    DataRow[] dataRows = Helper.master_Loads.Select("LoadDriver1 = '" + EscapeFilter(load.LoadDriver1) + "' AND LoadDate <= '" + p_LoadDate + "' AND NOT LoadNumber = '" + EscapeFilter(load.LoadNumber) + "'", "LoadDate DESC, LoadTime DESC");

                    // Only when the cache gives no candidate does it query tblLoads1, limited to
                    // the current carrier from Helper.carrier and to the two newest rows, then
                    // applies the same filter and sort to the returned table. So at most two
                    // candidates reach the loop from this path.
                    if (dataRows.Count() < 1)
                    {
                        dataRows = ELNEBEX.DataAccess.getData.get_dt("SELECT " + Helper.masterSelectLoad + " FROM tblLoads1 WHERE LoadThisCo = '" + EscapeSql(Helper.carrier.Item1 + "") + "' AND LoadDriver1 = '" + EscapeSql(load.LoadDriver1) + "' AND LoadDate <= '" + p_LoadDate + "' AND NOT(LoadNumber) = '" + EscapeSql(load.LoadNumber) + "' ORDER BY LoadDate DESC, LoadTime DESC LIMIT 2").Select("LoadDriver1 = '" + EscapeFilter(load.LoadDriver1) + "' AND LoadDate <= '" + p_LoadDate + "' AND NOT LoadNumber = '" + EscapeFilter(load.LoadNumber) + "'", "LoadDate DESC, LoadTime DESC");
                    }
                    if (dataRows.Count() > 0)
                    {
                        // This load's start is its date joined with its time, or midnight when
                        // LoadTime is blank. Example: the current load starts at 14:00 and the
                        // candidates are the same day at 16:00 and 09:00; the 16:00 row is not
                        // earlier and is skipped, so the 09:00 row's LoadNumber is returned.
                        DateTime dateTime = DateTime.Parse(DateTime.Parse(load.LoadDate).ToString("yyyy-MM-dd") + " " + (string.IsNullOrWhiteSpace(load.LoadTime) ? "00:00:00" : DateTime.Parse(load.LoadTime).ToString("HH:mm:ss")));
                        foreach (DataRow dataRow in dataRows)
                        {
                            // Rows arrive newest first, so the first row earlier than this load is
                            // the nearest previous one, and the loop stops there. Every candidate
                            // row needs a parseable LoadDate; a blank LoadTime counts as midnight.
                            if (DateTime.Parse(DateTime.Parse(dataRow["LoadDate"].ToString()).ToString("yyyy-MM-dd") + " " + (string.IsNullOrWhiteSpace(dataRow["LoadTime"].ToString()) ? "00:00:00" : DateTime.Parse(dataRow["LoadTime"].ToString()).ToString("HH:mm:ss"))) < dateTime)
                            {
                                str = dataRow["LoadNumber"].ToString();
                                break;
                            }
                        }
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal: null becomes an empty string, each
        /// backslash is doubled, then each single quote is doubled, so a'b becomes a''b.
        /// </summary>
        static string EscapeSql(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Same null handling as EscapeSql but only doubles single quotes, which is how
        /// DataTable.Select filter expressions escape a quote inside a string literal; backslashes
        /// pass through unchanged.
        /// </summary>
        static string EscapeFilter(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// True only when Load_All holds at least one load whose LoadID is not null; an
        /// empty-string LoadID still counts as found. Unlike Stop_All and previousLoadNumber, it
        /// returns false for a null Load_All instead of throwing.
        /// </summary>
        public bool loadFound
        {
            get
            {
                if (Load_All != null && Load_All.Count > 0 && Load_All[0].LoadID != null)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Plain holder for the values of a trip sheet: every field except the ShowRate flag and
        /// the loadStops list is text, including amount, date, time and miles.
        /// </summary>
        public class tripSheet_Load
        {
            public string companyName { get; set; }
            public string brokerName { get; set; }
            public string dispatcherNumber { get; set; }
            public string loadNumber { get; set; }
            public string pickUpNumber { get; set; }
            public string driverNumber { get; set; }
            public string loadAmount { get; set; }
            public string truckNumber { get; set; }
            public string trailerNumber { get; set; }
            public string loadDate { get; set; }
            public string loadTime { get; set; }
            public string loadStop1_FullAddress { get; set; }
            public string loadMiles { get; set; }
            public bool ShowRate { get; set; }
            public List<Stop> loadStops { get; set; }
        }

        /// <summary>
        /// One load row with almost every column typed as string, including amounts, dates and
        /// mileage, so any parsing happens in the computed getters below or in callers. Stops come
        /// in two shapes: twelve numbered fixed slots, each spread over Stop{n}, Stop{n}_Date,
        /// Stop{n}_Time, Stop{n}_LatLon and Stop{n}_TimeZone, and the open-ended stops_unlimited
        /// list.
        /// </summary>
        public class Load
        {
            public string LoadID { get; set; }
            public string LoadBroker { get; set; }
            public string LoadNumber { get; set; }
            public string LoadAmount { get; set; }
            public string LoadLumper { get; set; }
            public string LoadDetention { get; set; }
            public string LoadLabor { get; set; }
            public string LoadGateFee { get; set; }
            public string LoadTONU { get; set; }
            public string LoadOther1 { get; set; }
            public string LoadOtherTitle1 { get; set; }
            public string LoadOther2 { get; set; }
            public string LoadOtherTitle2 { get; set; }
            public string LoadOther3 { get; set; }
            public string LoadOtherTitle3 { get; set; }
            public string LoadDate { get; set; }
            public string LoadTime { get; set; }
            public string Stop1 { get; set; }
            public string Stop2 { get; set; }
            public string Stop3 { get; set; }
            public string Stop4 { get; set; }
            public string Stop5 { get; set; }
            public string Stop6 { get; set; }
            public string Stop7 { get; set; }
            public string Stop8 { get; set; }
            public string Stop9 { get; set; }
            public string Stop10 { get; set; }
            public string Stop11 { get; set; }
            public string Stop12 { get; set; }
            /// <summary>
            /// Overwritten together with LoadLastStopTime by LoadLastStopAddress and by both
            /// Stop_All getters, so its value depends on which of them ran last.
            /// </summary>
            public string LoadLastStopDate { get; set; }
            public string LoadLastStopTime { get; set; }
            public string LoadDriver1 { get; set; }
            public string LoadDriver2 { get; set; }
            public string LoadTruck { get; set; }
            public string LoadTrailer { get; set; }
            public string LoadDispatcher { get; set; }
            public string LoadDispatchFee { get; set; }
            public string LoadBrokerContact { get; set; }
            public string LoadBrokerPhone { get; set; }
            public string LoadBrokerEmail { get; set; }
            public string LoadPickUpNumber { get; set; }
            public string LoadMappedMileage { get; set; }
            public string LoadMileage { get; set; }
            public string LoadMappedDeadHeadMileage { get; set; }
            public string LoadDeadHeadMileage { get; set; }
            public string LoadDispatchPercent { get; set; }
            public string LoadThisCo { get; set; }
            public string LoadFreight { get; set; }
            public string LoadShipper { get; set; }
            public string LoadShipperPhone { get; set; }
            public string LoadShipperContact { get; set; }
            public string LoadInvoiceNumber { get; set; }
            public string LoadInvoiceDate { get; set; }
            public string LoadInvoiceAmount { get; set; }

            /// <summary>
            /// Whole days since invoicing: receipt date minus invoice date when both
            /// LoadInvoiceDate and LoadBrokerAmountReceiptDate parse, otherwise today minus the
            /// invoice date. Example: invoiced on the 1st and paid on the 31st of the same month
            /// gives 30. The int cast truncates toward zero, and a receipt dated before the invoice
            /// gives a negative age. A blank or unparseable LoadInvoiceDate yields 0.
            /// </summary>
            public int LoadInvoiceAge
            {
                get
                {
                    int age = 0;
                    if (!string.IsNullOrWhiteSpace(this.LoadInvoiceDate))
                    {
                        if (!string.IsNullOrWhiteSpace(this.LoadBrokerAmountReceiptDate))
                        {
                            DateTime invoiceDate;
                            DateTime receiptDate;
                            if (DateTime.TryParse(this.LoadInvoiceDate, out invoiceDate) && DateTime.TryParse(this.LoadBrokerAmountReceiptDate, out receiptDate))
                            {
                                age = (int)receiptDate.Subtract(invoiceDate).TotalDays;
                            }
                            else
                            {
                                // Reached when either date fails to parse: an unparseable receipt
                                // date falls back to counting up to today, while an unparseable
                                // invoice date fails here too and leaves age at 0.
                                DateTime invoiceDateAlone;
                                if (DateTime.TryParse(this.LoadInvoiceDate, out invoiceDateAlone))
                                    age = (int)DateTime.Today.Subtract(invoiceDateAlone).TotalDays;
                            }
                        }
                        else
                        {
                            DateTime invoiceDate;
                            if (DateTime.TryParse(this.LoadInvoiceDate, out invoiceDate))
                                age = (int)DateTime.Today.Subtract(invoiceDate).TotalDays;
                        }
                    }
                    return age;
                }
            }

            public string MarkedForFactoring { get; set; }
            public string LoadInvoiceAddress { get; set; }
            public string LoadBrokerInvoiceAddress { get; set; }
            public string ReadyToInvoice { get; set; }
            public string LoadFactoredDate { get; set; }
            public string LoadFactoredAmount { get; set; }
            public string LoadFactoringCompany { get; set; }
            public string LoadFactoringStatementAddress { get; set; }
            public string LoadOwnerSettleDate { get; set; }
            public string LoadOwnerSettleAddress { get; set; }
            public string LoadDriver1SettleDate { get; set; }
            public string LoadDriver1SettleAddress { get; set; }
            public string LoadDriver2SettleDate { get; set; }
            public string LoadDriver2SettleAddress { get; set; }
            public string LoadDispatcherSettleDate { get; set; }
            public string LoadDispatcherSettleAddress { get; set; }
            public string LoadNotes { get; set; }
            public string LoadWeight { get; set; }
            public string RateConfirmation { get; set; }
            public string BOL { get; set; }
            public string LumperDoc { get; set; }
            public string OtherDoc { get; set; }
            public string loadSubmissionTimes { get; set; }
            public string driver1_Capture { get; set; }
            public string driver2_Capture { get; set; }
            public string dispatcher_Capture { get; set; }
            public string doNotInvoice { get; set; }
            public string doNotFactor { get; set; }
            public string loadKey { get; set; }
            public string Stop1_Date { get; set; }
            public string Stop1_Time { get; set; }
            public string Stop2_Date { get; set; }
            public string Stop2_Time { get; set; }
            public string Stop3_Date { get; set; }
            public string Stop3_Time { get; set; }
            public string Stop4_Date { get; set; }
            public string Stop4_Time { get; set; }
            public string Stop5_Date { get; set; }
            public string Stop5_Time { get; set; }
            public string Stop6_Date { get; set; }
            public string Stop6_Time { get; set; }
            public string Stop7_Date { get; set; }
            public string Stop7_Time { get; set; }
            public string Stop8_Date { get; set; }
            public string Stop8_Time { get; set; }
            public string Stop9_Date { get; set; }
            public string Stop9_Time { get; set; }
            public string Stop10_Date { get; set; }
            public string Stop10_Time { get; set; }
            public string Stop11_Date { get; set; }
            public string Stop11_Time { get; set; }
            public string Stop12_Date { get; set; }
            public string Stop12_Time { get; set; }
            public string deadHeadStartStop { get; set; }
            public string LoadBrokerInvoiceEmail { get; set; }
            public string LoadFactoredAmountReceipt { get; set; }
            public string LoadBrokerAmountReceipt { get; set; }
            public string LoadFactoredAmountReceiptDate { get; set; }
            public string LoadBrokerAmountReceiptDate { get; set; }
            public string LoadDriverPaidLumper { get; set; }
            public string LoadDetentionToDriver { get; set; }
            public string LoadFactoredAmountFee { get; set; }
            public string LoadReserveAmountReceipt { get; set; }
            public string LoadReserveAmountReceiptDate { get; set; }
            public string LoadBrokerPaidLumper { get; set; }
            public string Stop1_LatLon { get; set; }
            public string Stop2_LatLon { get; set; }
            public string Stop3_LatLon { get; set; }
            public string Stop4_LatLon { get; set; }
            public string Stop5_LatLon { get; set; }
            public string Stop6_LatLon { get; set; }
            public string Stop7_LatLon { get; set; }
            public string Stop8_LatLon { get; set; }
            public string Stop9_LatLon { get; set; }
            public string Stop10_LatLon { get; set; }
            public string Stop11_LatLon { get; set; }
            public string Stop12_LatLon { get; set; }
            public string Stop1_TimeZone { get; set; }
            public string Stop2_TimeZone { get; set; }
            public string Stop3_TimeZone { get; set; }
            public string Stop4_TimeZone { get; set; }
            public string Stop5_TimeZone { get; set; }
            public string Stop6_TimeZone { get; set; }
            public string Stop7_TimeZone { get; set; }
            public string Stop8_TimeZone { get; set; }
            public string Stop9_TimeZone { get; set; }
            public string Stop10_TimeZone { get; set; }
            public string Stop11_TimeZone { get; set; }
            public string Stop12_TimeZone { get; set; }
            public string System_Time { get; set; }
            public string Cancelled { get; set; }
            public string LoadDriver1SettleAmounts { get; set; }
            public string LoadDriver2SettleAmounts { get; set; }
            public string LoadDispatcherSettleAmounts { get; set; }
            public string LoadOwnerSettleAmounts { get; set; }
            public string is_new { get; set; }
            public string is_duplicate { get; set; }
            public string DirectBillingDate { get; set; }
            public string DirectBillingAmount { get; set; }
            public string DirectBillingStatementAddress { get; set; }
            public string BillingAccountNumber { get; set; }
            public string LoadInvoiceSettleAmounts { get; set; }
            public string LoadSaveAmountTracker { get; set; }

            /// <summary>
            /// Returns the address of the highest-numbered non-blank fixed slot, skipping gaps, so
            /// with Stop1, Stop2 and Stop5 filled the result comes from Stop5. As a side effect it
            /// stores that slot's date and time into LoadLastStopDate and LoadLastStopTime, and
            /// stores empty strings there when no slot is filled.
            /// </summary>
            public string LoadLastStopAddress
            {
                get
                {
                    List<string> stopAddresses = new List<string>()
          {
            Stop1,
            Stop2,
            Stop3,
            Stop4,
            Stop5,
            Stop6,
            Stop7,
            Stop8,
            Stop9,
            Stop10,
            Stop11,
            Stop12
          };
                    List<string> stopDates = new List<string>()
          {
            Stop1_Date,
            Stop2_Date,
            Stop3_Date,
            Stop4_Date,
            Stop5_Date,
            Stop6_Date,
            Stop7_Date,
            Stop8_Date,
            Stop9_Date,
            Stop10_Date,
            Stop11_Date,
            Stop12_Date
          };
                    List<string> stopTimes = new List<string>()
          {
            Stop1_Time,
            Stop2_Time,
            Stop3_Time,
            Stop4_Time,
            Stop5_Time,
            Stop6_Time,
            Stop7_Time,
            Stop8_Time,
            Stop9_Time,
            Stop10_Time,
            Stop11_Time,
            Stop12_Time
          };
                    List<string> stopZones = new List<string>();
                    stopZones.Add(Stop1_TimeZone);
                    stopZones.Add(Stop2_TimeZone);
                    stopZones.Add(Stop3_TimeZone);
                    stopZones.Add(Stop4_TimeZone);
                    stopZones.Add(Stop5_TimeZone);
                    stopZones.Add(Stop6_TimeZone);
                    stopZones.Add(Stop7_TimeZone);
                    stopZones.Add(Stop8_TimeZone);
                    stopZones.Add(Stop9_TimeZone);
                    stopZones.Add(Stop10_TimeZone);
                    stopZones.Add(Stop11_TimeZone);
                    stopZones.Add(Stop12_TimeZone);
                    List<string> stopLatLons = new List<string>();
                    stopLatLons.Add(Stop1_LatLon);
                    stopLatLons.Add(Stop2_LatLon);
                    stopLatLons.Add(Stop3_LatLon);
                    stopLatLons.Add(Stop4_LatLon);
                    stopLatLons.Add(Stop5_LatLon);
                    stopLatLons.Add(Stop6_LatLon);
                    stopLatLons.Add(Stop7_LatLon);
                    stopLatLons.Add(Stop8_LatLon);
                    stopLatLons.Add(Stop9_LatLon);
                    stopLatLons.Add(Stop10_LatLon);
                    stopLatLons.Add(Stop11_LatLon);
                    stopLatLons.Add(Stop12_LatLon);
                    string lastStopAddress = "";
                    string lastStopDate = "";
                    string lastStopTime = "";
                    // Later slots overwrite earlier ones, so after the loop the three locals hold
                    // the last non-blank slot.
                    for (int index = 0; index < stopAddresses.Count; ++index)
                    {
                        if (!string.IsNullOrWhiteSpace(stopAddresses[index]))
                        {
                            lastStopAddress = stopAddresses[index];
                            lastStopDate = stopDates[index];
                            lastStopTime = stopTimes[index];
                        }
                    }
                    LoadLastStopDate = lastStopDate;
                    LoadLastStopTime = lastStopTime;

                    // With two or more unlimited stops, the last one replaces the fixed-slot
                    // result for address, date and time alike; a single unlimited stop does not
                    // override. Its Stop_Date and Stop_Time are copied as stored, without the
                    // reformatting that Stop_All applies.
                    if (stops_unlimited != null && stops_unlimited.Count > 1)
                    {
                        Stops stop = stops_unlimited[stops_unlimited.Count - 1];
                        lastStopAddress = stop.Stop_Address;
                        LoadLastStopDate = stop.Stop_Date;
                        LoadLastStopTime = stop.Stop_Time;
                    }

                    return lastStopAddress;
                }
            }

            /// <summary>
            /// Alias of LoadLastStopAddress, so reading it also rewrites LoadLastStopDate and
            /// LoadLastStopTime.
            /// </summary>
            public string LoadLastStop
            {
                get
                {
                    return LoadLastStopAddress;
                }
            }

            /// <summary>
            /// Plain settable field; Load.Stop_All fills it only while it is blank, whereas
            /// Load_Data.Stop_All always overwrites it on Load_All[0].
            /// </summary>
            public string LoadLastDelivery { get; set; }

            /// <summary>
            /// Same merge as Load_Data.Stop_All, but for this load and with no Load_All involved.
            /// The five lists are parallel by slot index, so entry i of each belongs to Stop(i+1).
            /// stops_unlimited must not be null here, since it is iterated without a check; it
            /// starts as an empty list.
            /// </summary>
            public List<Load_Data.Stop> Stop_All
            {
                get
                {
                    List<Stop> stops = new List<Stop>();
                    List<Stop> stopsUnLtd = new List<Stop>();
                    List<string> stopAddresses = new List<string>()
          {
            Stop1,
            Stop2,
            Stop3,
            Stop4,
            Stop5,
            Stop6,
            Stop7,
            Stop8,
            Stop9,
            Stop10,
            Stop11,
            Stop12
          };
                    List<string> stopDates = new List<string>()
          {
            Stop1_Date,
            Stop2_Date,
            Stop3_Date,
            Stop4_Date,
            Stop5_Date,
            Stop6_Date,
            Stop7_Date,
            Stop8_Date,
            Stop9_Date,
            Stop10_Date,
            Stop11_Date,
            Stop12_Date
          };
                    List<string> stopTimes = new List<string>()
          {
            Stop1_Time,
            Stop2_Time,
            Stop3_Time,
            Stop4_Time,
            Stop5_Time,
            Stop6_Time,
            Stop7_Time,
            Stop8_Time,
            Stop9_Time,
            Stop10_Time,
            Stop11_Time,
            Stop12_Time
          };
                    List<string> stopZones = new List<string>()
          {
            Stop1_TimeZone,
            Stop2_TimeZone,
            Stop3_TimeZone,
            Stop4_TimeZone,
            Stop5_TimeZone,
            Stop6_TimeZone,
            Stop7_TimeZone,
            Stop8_TimeZone,
            Stop9_TimeZone,
            Stop10_TimeZone,
            Stop11_TimeZone,
            Stop12_TimeZone
          };
                    List<string> stopLatLons = new List<string>()
          {
            Stop1_LatLon,
            Stop2_LatLon,
            Stop3_LatLon,
            Stop4_LatLon,
            Stop5_LatLon,
            Stop6_LatLon,
            Stop7_LatLon,
            Stop8_LatLon,
            Stop9_LatLon,
            Stop10_LatLon,
            Stop11_LatLon,
            Stop12_LatLon
          };
                    for (int index = 0; index < stopAddresses.Count; ++index)
                    {
                        // Non-blank fixed slots keep their slot number as Stop_Number, so gaps in
                        // the slots show up as gaps in the numbering.
                        if (!string.IsNullOrWhiteSpace(stopAddresses[index] + ""))
                            stops.Add(new Stop()
                            {
                                Stop_Number = index + 1,
                                Stop_Address = stopAddresses[index] + "",
                                Stop_Date = stopDates[index],
                                Stop_Time = stopTimes[index],
                                Stop_TimeZone = stopZones[index],
                                Stop_LatLon = stopLatLons[index]
                            });
                    }

                    // Each unlimited stop's Stop_DateTime_DateTime is split into an MM/dd/yyyy
                    // date and a 24-hour HH:mm:ss time, so whatever format the stop's own strings
                    // used is not carried over.
                    foreach (read_documents.Stops unlimitedStop in stops_unlimited)
                    {
                        stopsUnLtd.Add(new Stop()
                        {
                            Stop_Number = unlimitedStop.Stop_Number,
                            Stop_Address = unlimitedStop.Stop_Address,
                            Stop_Date = unlimitedStop.Stop_DateTime_DateTime.ToString("MM/dd/yyyy"),
                            Stop_Time = unlimitedStop.Stop_DateTime_DateTime.ToString("HH:mm:ss"),
                            Stop_LatLon = unlimitedStop.LatLon,
                            Stop_TimeZone = unlimitedStop.Time_Zone
                        });
                    }

                    // Strictly greater: 2 fixed and 2 unlimited stops return the fixed pair, and
                    // the two lists are never combined.
                    if (stopsUnLtd.Count > stops.Count)
                    {
                        stops.Clear();
                        stops = stopsUnLtd;
                    }

                    // Updates the last-stop date and time on every read, but fills
                    // LoadLastDelivery only while it is blank, so an address set earlier is kept.
                    if (stops.Count > 0)
                    {
                        LoadLastStopDate = stops[stops.Count - 1].Stop_Date;
                        LoadLastStopTime = stops[stops.Count - 1].Stop_Time;
                        if (string.IsNullOrWhiteSpace(LoadLastDelivery))
                            LoadLastDelivery = stops[stops.Count - 1].Stop_Address;
                    }

                    return stops;
                }
            }

            /// <summary>
            /// The variable-length alternative to the twelve fixed slots; its empty-list default
            /// lets Stop_All iterate it without a null check.
            /// </summary>
            public List<read_documents.Stops> stops_unlimited { get; set; } = new List<read_documents.Stops>();

            /// <summary>
            /// Joins the date part of LoadDate with the time part of LoadTime, so any time carried
            /// inside LoadDate is dropped. If either is blank, the result is a fixed fallback at
            /// midnight. Non-blank values must parse, or DateTime.Parse throws FormatException.
            /// </summary>
            public DateTime LoadDateTime
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(LoadDate) && !string.IsNullOrWhiteSpace(LoadTime) ? DateTime.Parse(DateTime.Parse(LoadDate).ToString("yyyy-MM-dd") + " " + DateTime.Parse(LoadTime).ToString("HH:mm:ss")) : new DateTime(2000, 1, 1);
                }
            }

            /// <summary>
            /// Same joining for the last stop, with the fallback at 08:00 instead of midnight. It
            /// only reads the stored LoadLastStopDate and LoadLastStopTime, so read
            /// LoadLastStopAddress or Stop_All first if those must reflect the current stops.
            /// </summary>
            public DateTime LoadLastStopDateTime
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(LoadLastStopDate) && !string.IsNullOrWhiteSpace(LoadLastStopTime) ? DateTime.Parse(DateTime.Parse(LoadLastStopDate).ToString("yyyy-MM-dd") + " " + DateTime.Parse(LoadLastStopTime).ToString("HH:mm:ss")) : new DateTime(2000, 1, 1, 8, 0, 0);
                }
            }

            public string broker_emails_phones_from_rate_con { get; set; }

            /// <summary>
            /// Reads or writes a public property by its exact name through reflection. For an
            /// unknown name GetProperty returns null and the access throws NullReferenceException.
            /// Setting a get-only property such as LoadInvoiceAge or Stop_All, or assigning a value
            /// of the wrong type, makes SetValue throw. Reading a computed property runs its
            /// getter, side effects included.
            /// </summary>
            public object this[string propertyName]
            {
                get
                {
                    return this.GetType().GetProperty(propertyName).GetValue(this, null);
                }
                set
                {
                    this.GetType().GetProperty(propertyName).SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// Record of one activity at a stop, linked to a load and a driver by LoadNumber and
        /// DriverID; every value is text, including StopNumber and ActivityDateTime.
        /// </summary>
        public class Accepts
        {
            public string AcceptPickUpDeliveryID { get; set; }
            public string LoadNumber { get; set; }
            public string DriverID { get; set; }
            public string StopNumber { get; set; }
            public string Activity { get; set; }
            public string ActivityDateTime { get; set; }
            public string MC_Number { get; set; }
            public string entryKey { get; set; }
            public string dateSubmitted { get; set; }
            public string submittedBy { get; set; }
            public string GeoLocation { get; set; }
            public string StopAddress { get; set; }
        }

        /// <summary>
        /// Stored document record linked to a load by LoadNumber; Doc_BLOB keeps the content as a
        /// string, and size and dates are text as well.
        /// </summary>
        public class Documents
        {
            public string Doc_ID { get; set; }
            public string Doc_Name { get; set; }
            public string Doc_Size { get; set; }
            public string Doc_BLOB { get; set; }
            public string Doc_Date { get; set; }
            public string LoadNumber { get; set; }
            public string OtherIDNumber { get; set; }
            public string Doc_Dept { get; set; }
            public string Doc_MC { get; set; }
            public string Doc_Title { get; set; }
            public string submittedBy { get; set; }
            public string Other1 { get; set; }
            public string Other2 { get; set; }
            public string Other3 { get; set; }
            public string DocKey { get; set; }
            public string dateSubmitted { get; set; }
            public string System_Time { get; set; }
        }

        /// <summary>
        /// Note linked to a load by LoadNumber; forPrint is kept as a string, not a bool.
        /// </summary>
        public class Notes
        {
            public string NoteID { get; set; }
            public string NoteText { get; set; }
            public string LoadNumber { get; set; }
            public string MC_Number { get; set; }
            public string dateSubmitted { get; set; }
            public string submittedBy { get; set; }
            public string Other_ID { get; set; }
            public string Dept { get; set; }
            public string forPrint { get; set; }
            public string System_Time { get; set; }
        }

        /// <summary>
        /// Unlike the other records, this one carries typed values: amounts as double and dates as
        /// DateTime.
        /// </summary>
        public class Adjustments
        {
            public string IncomeAdjustmentsID { get; set; }
            public string StaffID { get; set; }
            public string LedgerAcc { get; set; }
            public string LoadNumber { get; set; }
            public string OtherNumber { get; set; }
            /// <summary>
            /// Defaults to DateTime.MinValue, as DatePaid does, so an unset date can be detected by
            /// comparing against that value.
            /// </summary>
            public DateTime Date { get; set; } = new DateTime(1, 1, 1);
            public double Amount { get; set; }
            public double AmountPaid { get; set; }
            public DateTime DatePaid { get; set; } = new DateTime(1, 1, 1);
            public string submittedBy { get; set; }
            public string submittedTime { get; set; }
            public string IPsubmitted { get; set; }
            public string MC_Number { get; set; }
            public string SettleAddress { get; set; }
            public string Staff_Dept { get; set; }
            public string ChartOfAccNumber { get; set; }
            public string elnebex_Notes { get; set; }
        }

        /// <summary>
        /// Per-state mileage row for a load, with non-toll, toll and total miles all held as
        /// strings.
        /// </summary>
        public class IFTA
        {
            public string IFTAID { get; set; }
            public string MC_Number { get; set; }
            public string LoadNumber { get; set; }
            public string State { get; set; }
            public string Miles_NonToll { get; set; }
            public string Miles_Toll { get; set; }
            public string Miles_Total { get; set; }
            public string AddressChange { get; set; }
            public string submittedAt { get; set; }
            public string ifta_Key { get; set; }
        }

        /// <summary>
        /// Common stop shape that both Stop_All getters produce, from either the fixed slots or
        /// stops_unlimited.
        /// </summary>
        public class Stop
        {
            public int Stop_Number { get; set; }
            public string Stop_Address { get; set; }
            public string Stop_Date { get; set; }
            /// <summary>
            /// Both Stop_All getters always assign Stop_Time, null included, so this 08:00 AM
            /// default applies only to Stop objects created without setting it.
            /// </summary>
            public string Stop_Time { get; set; } = "08:00 AM";
            public string Stop_TimeZone { get; set; }
            public string Stop_LatLon { get; set; }
        }

        /// <summary>
        /// Groups one DataTable per record list of Load_Data plus dtStopsUnLtd for the open-ended
        /// stops; no member of Load_Data reads it.
        /// </summary>
        public class DataTables
        {
            public DataTable dtLoads { get; set; }
            public DataTable dtAccepts { get; set; }
            public DataTable dtDocuments { get; set; }
            public DataTable dtNotes { get; set; }
            public DataTable dtAdjustments { get; set; }
            public DataTable dtIFTA { get; set; }
            public DataTable dtStopsUnLtd { get; set; }
        }
    }
}
