/*
 * Holds one load's fields and derives stop dates, deadhead start, IFTA miles by state, payouts and
 * profitability from them. The constructor fills dt_AllLoads with this carrier's recent loads.
 * deadHeadStartStopAddress_toDB searches that table for the same truck's previous load and records
 * that load's number and dispatch percent. DispatchPercentFraction reads that percent, so it
 * reflects the previous load only after that property has run. IFTA_Info gets loaded and empty
 * miles through addressDistanceTime.ALK_Miler, caching the list in the shared
 * Helper.ifta_miles_for_this_load; Loaded_Miles, Empty_Miles and Load_Profitability build on it.
 */
using AE.Net.Mail;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using MimeKit;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.BusinessLogic.Diagnostics;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;


namespace ELNEBEX.BusinessLogic.read_documents
{
    public class one_Load
    {
        // DataTables:
        System.Data.DataTable dt_AllLoads = null;
        System.Data.DataTable dt_fuelExpenses = null;
        System.Data.DataTable dt_drivers = null;




        // Stops Data: [!!!All stops are in the Stops class!!!]
        public string MC_Number { get; set; }
        public string LoadID { get; set; }
        public string LoadNumber { get; set; }  //YES This is a string!!!! Some companies have lettesr in their load numbers
        public string BrokerName { get; set; }
        public string Dispatcher { get; set; }
        /// <summary>
        /// May hold a fraction such as 0.12 or a whole percent such as 12; DispatchPercentFraction
        /// normalizes both.
        /// </summary>
        public double DispatchPercent { get; set; } = 0.12;
        /// <summary>
        /// Values above 1 are divided by 100. Once a previous load's percent is recorded, meaning
        /// anything but the -1 sentinel, it replaces DispatchPercent entirely. Example:
        /// DispatchPercent 12 gives 0.12; a recorded 10 then gives 0.10, and a recorded 0.08 gives
        /// 0.08.
        /// </summary>
        public double DispatchPercentFraction
        {
            get
            {
                double retVal = DispatchPercent;
                if(DispatchPercent > 1)
                {
                    retVal = DispatchPercent / 100;
                }
                if (_last_dispatch_company_percent != -1)
                {
                    if (_last_dispatch_company_percent > 1)
                    {
                        retVal = _last_dispatch_company_percent / 100;
                    }
                    else
                    {
                        retVal = _last_dispatch_company_percent; 
                    }
                }
                return retVal;
            }
        }
        public double DispatcherPay { get; set; }
        public string LoadDriver1 { get; set; }
        public string LoadDriver2 { get; set; }
        public string LoadTruck { get; set; }
        public string LoadTrailer { get; set; }
        public double LoadAmount { get; set; }
        public double LoadLumper { get; set; } //money given to driver
        public double LoadDetention { get; set; }
        public double LoadLabor { get; set; }
        public double LoadTONU { get; set; }
        public string LoadOtherTitle { get; set; } = null;
        public double LoadOtherDollars { get; set; } = 0.0;
        public List<Stops> stops_unlimited { get; set; } = new List<Stops>();
        /// <summary>
        /// With more than one Stops entry, every read rebuilds the list from stops_unlimited and
        /// caches it in stops_local; otherwise the last assigned list is returned, which can be
        /// null. StopDate and StopTime both come from the same DateTime, and the _toDB properties
        /// take its date or time part.
        /// </summary>
        public List<load_stop> stops { 
            get 
            {
                if (stops_unlimited.Count > 1)
                {
                    List<load_stop> stops_loc = new List<load_stop>();
                    foreach (Stops this_one in stops_unlimited)
                    {
                        stops_loc.Add(new load_stop()
                        {
                            StopNumber = this_one.Stop_Number,
                            StopAddress = this_one.Stop_Address,
                            StopDate = this_one.Stop_DateTime_DateTime,
                            StopTime = this_one.Stop_DateTime_DateTime,
                            LatLon = this_one.LatLon,
                            Time_Zone = this_one.Time_Zone
                        });
                    }
                    stops_local = stops_loc;
                }
                return stops_local;
            }
            set
            {
                // An assigned list shorter than stops_unlimited is ignored and the list is rebuilt
                // from stops_unlimited instead.
                if (value.Count < stops_unlimited.Count)
                {
                    List<load_stop> stops_loc = new List<load_stop>();
                    foreach (Stops this_one in stops_unlimited) 
                    {
                        stops_loc.Add(new load_stop()
                        {
                            StopNumber = this_one.Stop_Number,
                            StopAddress = this_one.Stop_Address,
                            StopDate = this_one.Stop_DateTime_DateTime,
                            StopTime = this_one.Stop_DateTime_DateTime,
                            LatLon = this_one.LatLon,
                            Time_Zone = this_one.Time_Zone
                        });
                    }
                    stops_local = stops_loc;
                }
                else
                { 
                    stops_local = value;
                }
            }
        }
        private List<load_stop> stops_local { get; set; } //(Defined later in the class under public class load_stop{} )

        /// <summary>
        /// uses the first stop of the load to get the date
        /// </summary>
        public DateTime Stop1_Date
        {
            get
            {
                // Any failure, such as an empty or null stops list, gives the 2010-01-01
                // placeholder, which then also shows in Stop1_Date_toDB.
                try { return stops[0].StopDate; } catch { return new DateTime(2010, 01, 01); }
            }
        }
        /// <summary>
        /// The date from the first stop (please use "Stop1_Date" for the dateTime Variable)
        /// </summary>
        public string Stop1_Date_toDB
        {
            get
            {
                return Stop1_Date.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Gets the time of the first stop (please use "Stop1_Time" for the dateTime Variable)
        /// </summary>
        public DateTime Stop1_Time
        {
            get
            {
                try { return stops[0].StopTime; } catch { return new DateTime(2010, 01, 01, 00, 00, 00); }
            }
        }
        /// <summary>
        /// Gets the TIME of the first stop
        /// </summary>
        public string Stop1_Time_toDB
        {
            get
            {
                return Stop1_Time.ToString("HH:mm:ss");
            }
        }

        //Stop Info
        //if null then use new DateTime(2010, 01, 01);
        public DateTime LastStopDate
        {
            get 
            {
                // The last stop is the final list entry; the same 2010-01-01 placeholder is
                // returned on failure.
                try { return stops[stops.Count - 1].StopDate;  }catch {return new DateTime(2010, 01, 01);}
            }
        }
        public string LastStopDate_toDB
        {
            get
            {
                return LastStopDate.ToString("yyyy-MM-dd");
            }
        }
        public DateTime LastStopTime
        {
            get 
            {
                try { return stops[stops.Count - 1].StopTime; } catch { return new DateTime(2010, 01, 01, 00, 00, 00); } 
            }
        }
        public string LastStopTime_toDB
        {
            get
            {
                return LastStopTime.ToString("HH:mm:ss");
            }
        }
        public string LastStopAddress
        {
            get
            {
                // Empty string when there are no stops.
                try { return stops[stops.Count - 1].StopAddress; } catch { return ""; }
            }
        }

        //dead head data
        public string deadHeadStartStop { get; set; } 
        /// <summary>
        /// Starts from the first stop's address. When dt_AllLoads and a truck are set, it finds the
        /// newest non-cancelled load of the same truck that began before this load's first stop and
        /// uses that load's LoadLastStop. Reading it also records that load's number and dispatch
        /// percent for deadHeadStartStopLoadNumber_toDB and DispatchPercentFraction.
        /// </summary>
        public string deadHeadStartStopAddress_toDB
        {
            get
            {
                string retVal = stops[0].StopAddress;
                if (dt_AllLoads != null && !String.IsNullOrWhiteSpace(LoadTruck) && !String.IsNullOrWhiteSpace(LastStopDate_toDB))
                {
                    // Single quotes are doubled so the truck value stays inside the DataTable
                    // filter literal.
                    string truckFilterValue = LoadTruck.Replace("'", "''");
                    string filterExpressionLastLoad = "LoadTruck = '" + truckFilterValue + "' AND LoadDateTime < '" + LastStopDate_toDB + " " + LastStopTime_toDB + "' AND Cancelled IS NULL";
                    // This assignment replaces the one above, so the cutoff is the first stop's
                    // date and time, not the last stop's.
                    filterExpressionLastLoad = "LoadTruck = '" + truckFilterValue + "' AND LoadDateTime < '" + Stop1_Date_toDB + " " + Stop1_Time_toDB + "' AND Cancelled IS NULL";
                    // Sorted newest first so rows[0] is the load just before this one.
                    DataRow[] rows = dt_AllLoads.Select(filterExpressionLastLoad, "LoadDateTime DESC");
                    if (rows.Count() > 0)
                    {
                        retVal = rows[0]["LoadLastStop"].ToString();
                        _last_load_number = rows[0]["LoadNumber"].ToString();
                        // A blank LoadDispatchPercent falls back to this load's DispatchPercent;
                        // otherwise the stored text is parsed with double.Parse, which throws out
                        // of this getter if the text is not numeric.
                        _last_dispatch_company_percent = String.IsNullOrWhiteSpace(rows[0]["LoadDispatchPercent"].ToString()) ? DispatchPercent : double.Parse(rows[0]["LoadDispatchPercent"].ToString()); 
                    }
                }                
                return retVal;
            }
        }
        /// <summary>
        /// Null until deadHeadStartStopAddress_toDB finds a previous load.
        /// </summary>
        public string deadHeadStartStopLoadNumber_toDB { get { return _last_load_number; } }

        //IFTA
        public List<iftaMiles> IFTA_Info { 
            get 
            {
                List<iftaMiles> newVal = new List<iftaMiles>();
                // The shared cache is reused only when its first entry carries this LoadNumber; a
                // list assigned through the setter then takes precedence over it. When the cache
                // belongs to another load, the assigned list is not returned and the miles are
                // recomputed.
                if (Helper.ifta_miles_for_this_load != null && Helper.ifta_miles_for_this_load.Count > 0 && Helper.ifta_miles_for_this_load[0].LoadNumber == LoadNumber)
                {
                    newVal = _IFTA_Info ?? Helper.ifta_miles_for_this_load;
                }
                else
                {
                    var ifta_miles_for_this_load = new List<one_Load.iftaMiles>();
                    try
                    {
                        if (stops.Count > 0)
                        {
                            if (stops[0].LatLon != null || stops[0].StopAddress != null)
                            {
                                addressDistanceTime.ALK_Miles ALK_calcs = null;
                                if (stops.All(a => a.LatLon != null))
                                {
                                    // Stop coordinates are used only when every stop has
                                    // LatLon; otherwise the stop addresses are used.
                                    ALK_calcs = addressDistanceTime.ALK_Miler(stops.Select(a => a.LatLon.ToString()).ToList());
                                }
                                else
                                {
                                    ALK_calcs = addressDistanceTime.ALK_Miler(stops.Select(a => a.StopAddress.ToString()).ToList(), "Yes");
                                }
                                if (ALK_calcs.StateReportLines != null)
                                {
                                    foreach (addressDistanceTime.Statereportline line in ALK_calcs.StateReportLines)
                                    {
                                        double parsed = 0;
                                        // A blank Total counts as 0, and a Total that fails to
                                        // parse also leaves 0. Each report line becomes one Loaded
                                        // entry for its StCntry.
                                        _ = double.TryParse(string.IsNullOrWhiteSpace(line.Total) ? "0" : line.Total, out parsed);
                                        one_Load.iftaMiles ifta_state = new one_Load.iftaMiles();
                                        ifta_state.LoadNumber = this.LoadNumber;
                                        ifta_state.emptyOrLoaded = "Loaded";
                                        ifta_state.state = line.StCntry;
                                        ifta_state.miles = parsed;
                                        ifta_miles_for_this_load.Add(ifta_state);
                                    }
                                }
                                else
                                {
                                    // When no state lines come back, one Loaded entry with 0 miles
                                    // and no state is added; Loaded_Miles skips it because its
                                    // state is null.
                                    one_Load.iftaMiles ifta_state_with_distance = new one_Load.iftaMiles();
                                    ifta_state_with_distance.LoadNumber = this.LoadNumber;
                                    ifta_state_with_distance.emptyOrLoaded = "Loaded";
                                    ifta_state_with_distance.miles = 0;
                                    ifta_miles_for_this_load.Add(ifta_state_with_distance);
                                }

                            }

                        }
                    }
                    catch { }

                    // Any failure in the loaded-miles step is swallowed, so the empty-miles step
                    // still runs with whatever entries were gathered.
                    try
                    {
                        // Empty miles run from the deadhead start to the first stop. Reading
                        // deadHeadStartStopAddress_toDB here is what records the previous load's
                        // number and percent. With no previous load found, the deadhead start is
                        // the first stop itself.
                        if (!String.IsNullOrWhiteSpace(deadHeadStartStopAddress_toDB) && !String.IsNullOrWhiteSpace(stops[0].StopAddress))
                        {
                            addressDistanceTime.ALK_Miles ALK_calcs = null;
                            ALK_calcs = addressDistanceTime.ALK_Miler(new List<string> { deadHeadStartStopAddress_toDB, stops[0].StopAddress }, "Yes");
                            if (ALK_calcs.StateReportLines != null)
                            {
                                foreach (addressDistanceTime.Statereportline line in ALK_calcs.StateReportLines)
                                {
                                    double parsed = 0;
                                    _ = double.TryParse(string.IsNullOrWhiteSpace(line.Total) ? "0" : line.Total, out parsed);
                                    one_Load.iftaMiles ifta_state = new one_Load.iftaMiles();
                                    ifta_state.LoadNumber = this.LoadNumber;
                                    ifta_state.emptyOrLoaded = "Empty";
                                    ifta_state.state = line.StCntry;
                                    ifta_state.miles = parsed;
                                    ifta_miles_for_this_load.Add(ifta_state);
                                }
                            }
                            else
                            {
                                one_Load.iftaMiles ifta_state_with_distance = new one_Load.iftaMiles();
                                ifta_state_with_distance.LoadNumber = this.LoadNumber;
                                ifta_state_with_distance.emptyOrLoaded = "Empty";
                                ifta_state_with_distance.miles = 0;
                                ifta_miles_for_this_load.Add(ifta_state_with_distance);
                            }
                        }
                    }
                    catch { }

                    newVal = ifta_miles_for_this_load;
                    // Stored in the static Helper cache, shared by every one_Load, so the next
                    // read for the same LoadNumber skips the mileage calls.
                    Helper.ifta_miles_for_this_load = ifta_miles_for_this_load;
                }
                return newVal;
                
            }
            set
            {
                _IFTA_Info = value;
            }
        }
        public List<iftaMiles> IFTA_Info_Calc { get; set; } = null;


        //contact info
        public string BrokerInvoiceAddress { get; set; }
        public string LoadBrokerInvoiceAddress { get; set; }
        public string BrokerInvoiceEmail { get; set; }
        public string Broker_Contact_Name { get; set; }
        public string Broker_Contact_Phone { get; set; }
        public string Broker_Contact_Email { get; set; }

        // Other Data:
        public double LoadMappedMileage { get; set; }
        public double LoadMappedMileageEmpty { get; set; }
        public string RateConfirmation { get; set; }
        public string BOL { get; set; }

        // Do not invoice / do not factor
        public string doNotInvoice { get; set; }
        public string doNotFactor { get; set; }

        /// <summary>
        /// Example: MC_Number '123456' and LoadNumber 'A77' give '123456_A77'.
        /// </summary>
        public string loadKey { get { return this.MC_Number + "_" + this.LoadNumber; } }
        public bool isDuplicate { get; set; }
        public string is_duplicate { get; set; }
        public string is_new { get; set; }

        //Factoring
        public string BillingAccountNumber { get; set; }
        /// <summary>
        /// One stop as exposed by stops; StopDate and StopTime hold the same DateTime taken from
        /// Stops.
        /// </summary>
        public class load_stop
        {
            public int StopNumber { get; set; }
            public string StopAddress { get; set; }
            public DateTime StopDate { get; set; }
            public DateTime StopTime { get; set; }
            public string Time_Zone { get; set; }
            public string LatLon { get; set; }

        }
        /// <summary>
        /// One entry per state and leg. IFTA_Info writes 'Loaded' or 'Empty' into emptyOrLoaded,
        /// and Loaded_Miles and Empty_Miles filter on those exact strings.
        /// </summary>
        public class iftaMiles
        {
            public string LoadNumber { get; set; }
            public string state { get; set; }
            public double miles { get; set; }
            public string emptyOrLoaded { get; set; }
        }

        /// <summary>
        /// Defaults passed to load_Profitability for the fuel estimate when not set.
        /// </summary>
        public double averageFuelPrice { get; set; } = 3.0;
        public double averageMilesPerGalon { get; set; } = 6.5;

        public double Loaded_Miles
        {
            get
            {
                double itMiles = 0;
                try
                {
                    // Sums Loaded entries that have a state, leaving out lines whose state is us,
                    // cn, mx or total in any case, then rounds to one decimal. Example: IN 120.44
                    // and OH 80.3 plus a Total line give 200.74, returned as 200.7. Any exception
                    // gives 0.
                    itMiles = IFTA_Info.Where(a => a.emptyOrLoaded == "Loaded").Where(a => a.state != null).Where(a => !("us,cn,mx,total".Split(',').Contains(a.state.ToLower()))).Sum(a => a.miles);
                }
                catch { }
                return Math.Round(itMiles, 1);
            }
        }
        public double Empty_Miles
        {
            get
            {
                double itMiles = 0;
                try
                {
                    // Same rule applied to the Empty entries of the deadhead leg.
                    itMiles = IFTA_Info.Where(a => a.emptyOrLoaded == "Empty").Where(a => a.state != null).Where(a => !("us,cn,mx,total".Split(',').Contains(a.state.ToLower()))).Sum(a => a.miles);
                }
                catch { }
                return Math.Round(itMiles, 1);
            }
        }

        //CANCELED
        public string Cancelled { get; set; }

        public string Load_Profitability_Str
        {
            get
            {
                string retVal = "";
                //                                                                                         miles/mpg * price/gallon
                double dollars_spent_on_fuel = (this.Empty_Miles + this.Loaded_Miles) / averageMilesPerGalon * averageFuelPrice;

                double rateConAmount = this.LoadAmount;
                double detention = this.LoadDetention;
                double OtherDollars = this.LoadOtherDollars;
                double tonu = this.LoadTONU;
                return retVal;
            }
        }

        /// <summary>
        /// Passes DispatchPercentFraction, so a value stored as 12 is treated as 12%.
        /// </summary>
        public load_Profitability Load_Profitability
        {
            get
            {
                // Initializer assignments run in the order written, so DispatchPercentFraction is
                // read before Empty_Miles and Loaded_Miles. On an object whose IFTA list is not
                // cached, those later reads are what record the previous load's percent.
                load_Profitability newVal = new load_Profitability { load_number = this.LoadNumber, load_amount = this.LoadAmount, load_detention = this.LoadDetention
                    , load_TONU = this.LoadTONU, load_other = this.LoadOtherDollars, load_otherTitle = this.LoadOtherTitle
                    , load_dispatchPerc = this.DispatchPercentFraction
                    , load_dispatcherPerc = this.DispatcherPay, load_miles_empty = this.Empty_Miles, load_miles_loaded = this.Loaded_Miles
                    , miles_per_galon = this.averageMilesPerGalon, dollars_per_galon = this.averageFuelPrice
                };
                return newVal;
            }
        }

        

        public double InvoiceAmount { get; set; }
        public double factor_rate { get; set; }
        public double factoring_fee_amount { get; set; }
        /// <summary>
        /// Example: InvoiceAmount 3000 at factor_rate 0.03 gives 90.
        /// </summary>
        public double factoring_fee_amount_calc { get { return this.InvoiceAmount * this.factor_rate; } }

        public double dispatcher_payout_amount
        {
            get
            {
                // DispatcherPay is used as the multiplier exactly as stored, with no percent
                // normalization, and LoadOtherDollars is not included. Example: 2000 plus 100
                // detention plus 0 TONU at 0.05 gives 105.
                return (this.LoadAmount + this.LoadDetention + this.LoadTONU) * this.DispatcherPay;
            }
        }
        public double driver_payout_amount_by_percent
        {
            get
            {
                // The driver keeps what the dispatch fraction leaves: (2000 + 100 + 0) × (1 −
                // 0.12) = 1848.
                return (this.LoadAmount + this.LoadDetention + this.LoadTONU) * (1d - this.DispatchPercentFraction);
            }


        }
        public class load_Profitability
        {
            public string load_number { get; set; }
            public double load_amount { get; set; }
            public double load_detention { get; set; }
            public double load_TONU { get; set; }
            public double load_other { get; set; }
            public string load_otherTitle { get; set; }
            public double load_dispatchPerc { get; set; }
            public double load_dispatcherPerc { get; set; }
            public double load_miles_empty { get; set; }
            public double load_miles_loaded { get; set; }
            public double load_galons { get; set; }
            public double miles_per_galon { get; set; }
            public double dollars_per_galon { get; set; }
            public double load_fuel_dollars
            {
                get
                {
                    double retVal = 0;
                    try
                    {
                        // Total miles divided by miles per gallon, times price per gallon: 650
                        // miles at 6.5 mpg and 3.00 per gallon give 300.
                        retVal = ((this.load_miles_empty + this.load_miles_loaded) / this.miles_per_galon) * this.dollars_per_galon;
                    }
                    catch { }
                    return retVal;
                }
            }

            public double load_Profitability_Calculated
            {
                get//[Load Driver Income Based on Commission to Load] - [Fuel Cost for Driver per Load] - [Dispatcher Commission Expense for Load] = [Dispatch Profit for Load] > ([Dispatch Profit for Load] / [Total Income for Driver per Load] * 100) = [Load Profit Percentage Dispatch]
                {
                    double retVal = 0;
                    try
                    {
                        // Gross here includes load_other. Example: gross 2100 with
                        // load_dispatchPerc 0.12 and load_dispatcherPerc 0.05 gives 1848 − 105,
                        // minus 300 of fuel, so 1443.
                        retVal = ((this.load_amount + this.load_detention + this.load_TONU + this.load_other) * (1 - this.load_dispatchPerc))
                        - ((this.load_amount + this.load_detention + this.load_TONU + this.load_other) * this.load_dispatcherPerc)  
                        - ((this.load_miles_empty + this.load_miles_loaded) / this.miles_per_galon) * this.dollars_per_galon;
                    }
                    catch { }
                    return retVal;
                }
            }
        }

        public class loadFuelStops
        {
            public string fuelStopAddress { get; set; }
            public string fuelStopName { get; set; }
            public string fuelStopDate { get; set; }
            public string fuelStopTime { get; set; }
            public string fuelCardNumber { get; set; }
            public string fuelStopAmount { get; set; }
            public string fuelStopGalons { get; set; }
            public string driverNumber { get; set; }
        }

        /// <summary>
        /// The constructor's query reads tblLoads1 columns of these names, Stop1 to Stop12, to
        /// build LoadLastStop.
        /// </summary>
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
        public string Stop2_Date { get; set; }
        public string Stop3_Date { get; set; }
        public string Stop4_Date { get; set; }
        public string Stop5_Date { get; set; }
        public string Stop6_Date { get; set; }
        public string Stop7_Date { get; set; }
        public string Stop8_Date { get; set; }
        public string Stop9_Date { get; set; }
        public string Stop10_Date { get; set; }
        public string Stop11_Date { get; set; }
        public string Stop12_Date { get; set; }
        public string Stop2_Time { get; set; }
        public string Stop3_Time { get; set; }
        public string Stop4_Time { get; set; }
        public string Stop5_Time { get; set; }
        public string Stop6_Time { get; set; }
        public string Stop7_Time { get; set; }
        public string Stop8_Time { get; set; }
        public string Stop9_Time { get; set; }
        public string Stop10_Time { get; set; }
        public string Stop11_Time { get; set; }
        public string Stop12_Time { get; set; }
        public string lumperToDriver { get; set; }
        public string detentionToDriver { get; set; }
        public string LastStop { get; set; }
        public string LoadLastDelivery { get; set; }
        public string Lumper { get; set; }
        public string LoadOther3Dollars { get; set; }
        public string BrokerRateConEmail { get; set; }
        public string whichBrokerEmail { get; set; }
        public string Shipper_Name { get; set; }
        public string Shipper_Contact_Name { get; set; }
        public string Shipper_Contact_Phone { get; set; }
        public string Load_Freight { get; set; }
        public string Load_Weight { get; set; }
        public string Load_Instructions { get; set; }
        public string RateConfirmation_Document { get; set; }
        public string BOL_Document { get; set; }
        public string PickUpNumberOrAddInfo { get; set; }
        public string LoadNotes { get; set; }
        public string broker_emails_phones_from_rate_con { get; set; }
        public string loadSubmissionTimes { get; set; }

        // Helper Variables:
        private string _last_load_number;
        /// <summary>
        /// -1 means no previous load has been recorded; any other value overrides DispatchPercent
        /// in DispatchPercentFraction.
        /// </summary>
        private double _last_dispatch_company_percent = -1;
        /// <summary>
        /// List assigned through IFTA_Info's setter; returned only while the Helper cache holds
        /// this LoadNumber.
        /// </summary>
        private List<iftaMiles> _IFTA_Info;

        public one_Load(System.Data.DataTable all_loads = null)
        {
            // Set Up Data
            string carrierSqlValue = (Helper.carrier.Item1 ?? "").ToString().Replace("\\", "\\\\").Replace("'", "''");
            // The carrier value has backslashes and single quotes doubled so it stays inside the
            // quoted literal. The query returns this carrier's 1500 most recent loads by LoadDate.
            // It adds LoadLastStop, the highest-numbered non-null Stop column, and LoadDateTime,
            // date and time joined by a space. deadHeadStartStopAddress_toDB filters on
            // LoadDateTime and reads LoadLastStop.
            String s_sql = "select *, COALESCE(Stop12, Stop11, Stop10, Stop9, Stop8, Stop7, Stop6, Stop5, Stop4, Stop3, Stop2, Stop1) AS LoadLastStop, CONCAT_WS(' ', LoadDate, LoadTime) AS LoadDateTime, CONCAT_WS(' ', LoadLastStopDate, LoadLastStopTime) AS LoadLastStopDateTime from tblLoads1 WHERE LoadThisCo = '" + carrierSqlValue + "' ORDER BY LoadDate DESC LIMIT 1500";
            // A table passed in replaces the query, so one table can serve many loads.
            if (all_loads != null)
            {
                dt_AllLoads = all_loads;
            }
            else
            {
                dt_AllLoads = ELNEBEX.DataAccess.getData.get_dt(s_sql);
            }
        }

    }
}
