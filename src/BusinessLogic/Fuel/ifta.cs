/*
 * Computes per-state fuel-tax figures for a carrier, and loads the raw inputs for them from a
 * MySQL database. Each object built by the parameterized constructor is one state row. It clamps
 * and rounds miles, gallons and dollars, derives mileage, taxable gallons and tax or credit, and
 * labels how the state's mileage compares with the expected one. galons_to_adjust and
 * galons_adjusted then read that label. The static get_ifta and getAllMilesAndGalonsForQuarter
 * turn a quarter text into a date range and query rates, fuel purchases and miles for callers to
 * combine into rows. _IFTA_Rates reads the static current_quarter, so that field must be set
 * before the rates are read.
 */
using Dapper;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.Fuel
{
    /// <summary>
    /// Serves two roles: a per-state result row, and (through the parameterless constructor and
    /// get_ifta) a container for a quarter's rate, fuel and mile lists.
    /// </summary>
    public class ifta
    {
        public string MC { get; set; }
        public string ID_Number { get; set; }
        public string DriverOrTruck { get; set; }
        public string ifta_quarter { get; set; }
        /// <summary>
        /// Purchased gallons, rounded and clamped at zero. Unlike Galons, this is kept for
        /// surcharge rows as well, and it is the amount galons_to_adjust subtracts from.
        /// </summary>
        public double galons_original { get; set; }
        public string State { get; set; }
        public double Miles { get; set; }
        public double Galons { get; set; }
        public double Dollars { get; set; }
        public double Tax_Rate { get; set; }
        public double Miles_Per_Galon { get; set; }
        public double Dollars_Per_Galon { get; set; }
        public double Taxable_Galons { get; set; }
        public double Net_Taxable_Galons { get; set; }
        public double TaxOrCredit { get; set; }
        public double Total_Due { get; set; }
        public string Fueling { get; set; }

        /// <summary>
        /// Extra gallons needed to bring an out-of-range state back to the expected mileage.
        /// Nonzero only when Fueling contains Increase or Decrease in any letter case, miles exceed
        /// 50, and the row's MPG is above 10 or below 5.60; rows between those MPG values get zero.
        /// It uses a fixed 8.5 rather than the miles_per_galon passed to the constructor, and
        /// negative results become zero before the final rounding to a whole number.
        /// </summary>
        public double galons_to_adjust
        {
            get
            {
                double result = 0.00;
                if (Fueling != null && this.Miles > 50.0)
                {
                    if (Fueling.ToLower().Contains("increase") || Fueling.ToLower().Contains("decrease"))
                    {
                        if (this.Miles_Per_Galon > 10.0)
                        {
                            // Example: 1000 miles, 80 gallons (MPG 12.5) and factor 1 give 117.65
                            // - 80 = 37.65, which is returned as 38.
                            result = System.Math.Round(this.Miles / 8.5, 2) * this.adjust_by_factor - this.galons_original;
                        }
                        else if (this.Miles_Per_Galon < 5.60)
                        {
                            result = System.Math.Round(this.Miles / 8.5, 2) * this.adjust_by_factor - this.galons_original;
                        }
                    }
                }

                if (result < 0.00)
                {
                    result = 0.00;
                }

                return System.Math.Round(result, 0);
            }
        }

        /// <summary>
        /// Purchased gallons plus the computed top-up. This equals galons_original whenever
        /// galons_to_adjust is zero.
        /// </summary>
        public double galons_adjusted
        {
            get
            {
                return this.galons_original + this.galons_to_adjust;
            }
        }

        /// <summary>
        /// Multiplier on the expected gallons in galons_to_adjust. The constructor overwrites this
        /// default of 1 with its adjust_by argument.
        /// </summary>
        public double adjust_by_factor { get; set; } = 1;

        /// <summary>
        /// Builds one state row. Negative inputs are clamped to zero, and miles and gallons are
        /// rounded to whole numbers before anything is derived from them. For a surcharge row
        /// Galons is forced to zero, so tax is charged on all taxable gallons with no credit for
        /// fuel bought. State is upper-cased and also appears in the Fueling label.
        /// </summary>
        public ifta(string state, double miles, double galons, double dollars, double tax_rate, double miles_per_galon = 8.5, double adjust_by = 1.00, bool isSurcharge=false)
        {
            this.State = state.ToUpper();
            this.Miles = System.Math.Round((miles < 0.00 ? 0.00 : miles), 0);
            this.galons_original = System.Math.Round((galons < 0.00 ? 0.00 : galons), 0);
            this.Galons = isSurcharge ? 0.00 : System.Math.Round((galons < 0.00 ? 0.00 : galons), 0);

            this.Dollars = dollars < 0.00 ? 0.00 : dollars;
            this.Tax_Rate = tax_rate < 0.00 ? 0.00 : tax_rate;
            // Actual MPG comes from the rounded figures when both are positive; otherwise the
            // expected miles_per_galon is used. Because Galons is already zero on surcharge rows,
            // they always get the expected value.
            this.Miles_Per_Galon = System.Math.Round(this.Miles > 0.00 && this.Galons > 0.00 ? this.Miles / this.Galons : miles_per_galon, 2);
            this.Dollars_Per_Galon = System.Math.Round(this.Dollars > 0.00 && this.Galons > 0.00 ? this.Dollars / this.Galons : 0.00, 2);
            // Taxable gallons use the expected MPG, not the actual one. For example, 1000 miles at
            // 8.5 gives 117.65, rounded to 118. A positive Net_Taxable_Galons means tax owed and a
            // negative one a credit; for example, 118 - 130 = -12 gallons.
            this.Taxable_Galons = System.Math.Round(this.Miles > 0.00 && miles_per_galon > 0.00 ? this.Miles / miles_per_galon : 0.00, 0);
            this.Net_Taxable_Galons = isSurcharge ? System.Math.Round((this.Taxable_Galons), 0) : System.Math.Round((this.Taxable_Galons - this.Galons), 0);
            // Net gallons times the rate, rounded to cents: with rate 0.3 and -12 net gallons the
            // result is -3.6. For surcharge rows Taxable_Galons is used, which equals
            // Net_Taxable_Galons there anyway. Total_Due simply copies this value.
            this.TaxOrCredit = isSurcharge ? System.Math.Round(this.Taxable_Galons * this.Tax_Rate, 2) : System.Math.Round(this.Net_Taxable_Galons * this.Tax_Rate, 2);
            this.Total_Due = this.TaxOrCredit;
            this.adjust_by_factor = adjust_by;

            // With positive miles and gallons, an actual MPG more than 1 above the expected one
            // reads Increase, more than 1 below reads Decrease, and anything else reads Within
            // Range; for example, expected 8.5 against actual 12.5 gives Increase. Rows with miles
            // but no gallons (every surcharge row among them) read Increase from 100 miles up.
            // Rows with no miles keep Fueling null, which galons_to_adjust treats as no
            // adjustment.
            if (this.Miles > 0.00 && this.Galons > 0.00)
            {
                if (this.Miles_Per_Galon - miles_per_galon > 1.00 || (this.Miles_Per_Galon - miles_per_galon < -1.00))
                {
                    if (this.Miles_Per_Galon - miles_per_galon > 1.00)
                    {
                        this.Fueling = "Increase in " + this.State;
                    }
                    else
                    {
                        this.Fueling = "Decrease in " + this.State;
                    }
                }
                else if (this.Miles != 0.00)
                {
                    this.Fueling = "Within Range";
                }
            }
            else if (this.Miles > 0.00 && this.Galons == 0.00)
            {
                if (this.Miles >= 100)
                {
                    this.Fueling = "Increase in " + this.State;
                }
                else
                {
                    this.Fueling = "Within Range";
                }
            }
        }

        /// <summary>
        /// These lists are filled only by get_ifta; on rows built by the state-row constructor they
        /// stay null.
        /// </summary>
        public List<ifta_rates> ifta_Rates { get; set; }
        public List<ifta_galons> ifta_Galons { get; set; }
        public List<ifta_miles> ifta_Miles { get; set; }

        public ifta()
        {
        }

        /// <summary>
        /// Loads one carrier's quarter inputs: the quarter's tax rates, fuel gallons and dollars
        /// per vendor state, and miles per state from loads dated in the quarter. A non-empty
        /// truck_number filters by truck and takes precedence over driver_number; with neither, the
        /// whole carrier is summed. ID_Number and DriverOrTruck record which filter applied.
        /// </summary>
        public static ifta get_ifta(string mc_number, string quarter_describe = "Q4_2021", string driver_number = "", string truck_number = "")
        {
            ifta ifta_data = new ifta();

            string DatesBetween = "BETWEEN '2021-10-01' AND '2021-12-31'";

            // The year is the first run of four or more digits, and the quarter is the first two
            // characters. The text must therefore start with Q1 to Q4 and contain a year; with no
            // digit run, indexing Matches at 0 throws. An unrecognized prefix keeps the initial
            // range.
            string year = System.Text.RegularExpressions.Regex.Matches(quarter_describe, @"[0-9]{4,}")[0].Value;
            string quarter = quarter_describe.Substring(0, 2);

            // Each case builds an inclusive SQL BETWEEN over the quarter's three calendar months.
            // That text is spliced into the gallon and mile queries below.
            switch (quarter)
            {
                case "Q4":
                    DatesBetween = "BETWEEN '" + year + "-10-01' AND '" + year + "-12-31'";
                    break;

                case "Q3":
                    DatesBetween = "BETWEEN '" + year + "-07-01' AND '" + year + "-09-30'";
                    break;

                case "Q2":
                    DatesBetween = "BETWEEN '" + year + "-04-01' AND '" + year + "-06-30'";
                    break;

                case "Q1":
                    DatesBetween = "BETWEEN '" + year + "-01-01' AND '" + year + "-03-31'";
                    break;
            }

            var sql_params = new { mc_number, driver_number, truck_number, quarter_describe };

            // Rates are matched on the full quarter text, not on the derived dates.
            string sql_rates = "SELECT * FROM tblIFTA_Table WHERE IFTA_Quarter = @quarter_describe";
            string sql_galons = "select Vendor_State, ROUND(SUM(IFNULL(Truck_Diesel_Galons,0)), 2) AS Galons, ROUND(SUM(IFNULL(Truck_Diesel_Dollars,0)), 2) AS Dollars from tblExpensesMain WHERE MC_Number = @mc_number AND OtherExp1 = 'Fuel - Truck' AND Date " + DatesBetween + " GROUP BY Vendor_State";
            if (truck_number != "")
            {
                sql_galons = "select Vendor_State, ROUND(SUM(IFNULL(Truck_Diesel_Galons,0)), 2) AS Galons, ROUND(SUM(IFNULL(Truck_Diesel_Dollars,0)), 2) AS Dollars from tblExpensesMain WHERE MC_Number = @mc_number AND OtherExp1 = 'Fuel - Truck' AND Date " + DatesBetween + " AND TruckOrTrailer_Number = @truck_number GROUP BY Vendor_State";
            }
            else if (driver_number != "")
            {
                sql_galons = "select Vendor_State, ROUND(SUM(IFNULL(Truck_Diesel_Galons,0)), 2) AS Galons, ROUND(SUM(IFNULL(Truck_Diesel_Dollars,0)), 2) AS Dollars from tblExpensesMain WHERE MC_Number = @mc_number AND OtherExp1 = 'Fuel - Truck' AND Date " + DatesBetween + " AND Driver_Number = @driver_number GROUP BY Vendor_State";
            }
            // Miles are summed per state from tblIFTA rows whose load belongs to this carrier and
            // is dated in the quarter. The truck or driver filter is applied to the load, not to
            // the mile rows.
            string sql_miles = "select State,ROUND(SUM(IFNULL(Miles_Total,0)),3) AS Miles from tblIFTA WHERE MC_Number = @mc_number AND LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadDate " + DatesBetween + " AND LoadThisCo = @mc_number) GROUP BY State";
            if (truck_number != "")
            {
                sql_miles = "select State,ROUND(SUM(IFNULL(Miles_Total,0)),3) AS Miles from tblIFTA WHERE MC_Number = @mc_number AND LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadDate " + DatesBetween + " AND LoadThisCo = @mc_number AND LoadTruck = @truck_number) GROUP BY State";
            }
            else if (driver_number != "")
            {
                sql_miles = "select State,ROUND(SUM(IFNULL(Miles_Total,0)),3) AS Miles from tblIFTA WHERE MC_Number = @mc_number AND LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadDate " + DatesBetween + " AND LoadThisCo = @mc_number AND LoadDriver1 = @driver_number) GROUP BY State";
            }

            using (IDbConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }

                    ifta_data.MC = mc_number;
                    // When no truck is given, the result is tagged Driver even if driver_number is
                    // empty as well.
                    ifta_data.ID_Number = truck_number != "" ? truck_number : driver_number;
                    ifta_data.DriverOrTruck = truck_number != "" ? "Truck" : "Driver";
                    ifta_data.ifta_quarter = quarter_describe;
                    ifta_data.ifta_Rates = conn.Query<ifta_rates>(sql_rates, sql_params, commandType: CommandType.Text).ToList();
                    ifta_data.ifta_Galons = conn.Query<ifta_galons>(sql_galons, sql_params, commandType: CommandType.Text).ToList();
                    ifta_data.ifta_Miles = conn.Query<ifta_miles>(sql_miles, sql_params, commandType: CommandType.Text).ToList();
                }
                catch (Exception)
                {
                }
            }

            return ifta_data;
        }

        /// <summary>
        /// Every read runs the rate query for the static current_quarter and stores the list in
        /// current_IFTA_Rates, so reading this property refreshes that shared cache. If the query
        /// throws, an empty list is cached and returned.
        /// </summary>
        public static List<ifta_rates> _IFTA_Rates
        {
            get
            {
                List<ifta_rates> ifta_Rates = new List<ifta_rates>();

                string sql_rates = "SELECT * FROM tblIFTA_Table WHERE IFTA_Quarter = @current_quarter";

                using (IDbConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
                {
                    try
                    {
                        if (conn.State == ConnectionState.Closed)
                        {
                            conn.Open();
                        }

                        ifta_Rates = conn.Query<ifta_rates>(sql_rates, new { current_quarter }, commandType: CommandType.Text).ToList();
                    }
                    catch (Exception)
                    {
                    }
                }
                current_IFTA_Rates = ifta_Rates;
                return ifta_Rates;
            }
        }

        /// <summary>
        /// Static fields are shared by every caller in the process. current_quarter is the key
        /// _IFTA_Rates queries with.
        /// </summary>
        public static string current_quarter = "";

        public static List<ifta_rates> current_IFTA_Rates;
        public static List<ifta_miles> current_IFTA_Miles;
        public static List<ifta_galons> current_IFTA_Galons;

        /// <summary>
        /// Returns miles and gallons for every driver of a carrier in one quarter, rather than the
        /// single filtered totals that get_ifta gives. Both queries group on a state-plus-driver
        /// key in an inner query and group again on that key outside, giving one row per state and
        /// driver. Queries go through DapperAccess.getDataSimpleMySQL rather than a connection
        /// opened here.
        /// </summary>
        public static (List<ifta_miles>, List<ifta_galons>) getAllMilesAndGalonsForQuarter(string quarter, string mc, List<string> TruckToExclude = null)
        {
            List<ifta_miles> iftaMiles = new List<ifta_miles>();
            List<ifta_galons> iftaGalons = new List<ifta_galons>();
            string DatesBetween = "BETWEEN '2021-10-01' AND '2021-12-31'";

            string year = System.Text.RegularExpressions.Regex.Matches(quarter, @"[0-9]{4,}")[0].Value;
            string quarterPrefix = quarter.Substring(0, 2);

            switch (quarterPrefix)
            {
                case "Q4":
                    DatesBetween = "BETWEEN '" + year + "-10-01' AND '" + year + "-12-31'";
                    break;

                case "Q3":
                    DatesBetween = "BETWEEN '" + year + "-07-01' AND '" + year + "-09-30'";
                    break;

                case "Q2":
                    DatesBetween = "BETWEEN '" + year + "-04-01' AND '" + year + "-06-30'";
                    break;

                case "Q1":
                    DatesBetween = "BETWEEN '" + year + "-01-01' AND '" + year + "-03-31'";
                    break;
            }
            // The inner query sums fuel per state and driver, and the outer query sums those rows
            // per the same key. Only columns whose names match ifta_galons properties are mapped
            // onto the objects.
            string strSqlGalons = "SELECT Driver_Number,TruckOrTrailer_Number,Vendor_State,SUM(Galons) AS Galons,SUM(Dollars) AS Dollars,gal_key FROM (" +
                "select " +
                "TRIM(Vendor_State) AS Vendor_State" +
                ",Driver_Number" +
                ",TruckOrTrailer_Number" +
                ", ROUND(SUM(IFNULL(Truck_Diesel_Galons,0)), 2) AS Galons " +
                ", ROUND(SUM(IFNULL(Truck_Diesel_Dollars,0)), 2) AS Dollars" +
                ",CONCAT(Vendor_State,'_',Driver_Number) AS gal_key " +
                "from tblExpensesMain " +
                "WHERE MC_Number = @mc AND OtherExp1 = 'Fuel - Truck' AND Date " + DatesBetween + " " +
                "GROUP BY CONCAT(Vendor_State,'_',Driver_Number)" +
                ") AS tbl " +
                "GROUP BY gal_key";
            string excludeTruckNumbers = "";
            // When TruckToExclude has entries, a condition on LoadTruck built from that list is
            // added to the miles query only. The gallons query has no truck condition.
            if (TruckToExclude != null)
            {
                if (TruckToExclude.Count > 0)
                {
                    excludeTruckNumbers = " AND NOT(LoadTruck) IN @TruckToExclude";

                }
            }
            // Each tblIFTA row is joined to its load to get driver, truck and load date. Result
            // columns are aliased Driver, Truck, State and Miles to match ifta_miles.
            string strSqlMiles = "SELECT LoadDriver1 AS Driver,LoadTruck AS Truck,TRIM(State) AS State,SUM(Miles) AS Miles FROM (" +
                "select " +
                "LoadDriver1" +
                ",LoadTruck" +
                ",tblIFTA.State" +
                ",ROUND(SUM(IFNULL(Miles_Total,0)),3) AS Miles " +
                ",CONCAT(State,'_',LoadDriver1) AS miles_key from tblIFTA LEFT JOIN tblLoads1 ON MC_Number = LoadThisCo AND tblIFTA.LoadNumber = tblLoads1.LoadNumber " +
                "WHERE MC_Number = @mc AND LoadDate " + DatesBetween + excludeTruckNumbers + " " +
                "GROUP BY CONCAT(tblIFTA.State,'_',LoadDriver1)" +
                ") AS tbl2 GROUP BY miles_key";
            

            iftaGalons = DataAccess.DapperAccess.getDataSimpleMySQL<ifta_galons, object>(strSqlGalons, new { mc }, "");
            iftaMiles = DataAccess.DapperAccess.getDataSimpleMySQL<ifta_miles, object>(strSqlMiles, new { mc, TruckToExclude }, "");

            return (iftaMiles, iftaGalons);
        }

        public class ifta_results
        {
            public double totalMiles { get; set; }
            public double totalGalons { get; set; }
            public double totalDollars { get; set; }
            public double totalMilesPerGalon { get; set; }
            public double totalDollarsPerGalon { get; set; }
            public double totalTax { get; set; }
            public string comment { get; set; }

            public ifta_results()
            {
            }
        }

        /// <summary>
        /// Bundles a carrier and a driver or truck identity with its state rows and a totals
        /// object.
        /// </summary>
        public class ifta_tax_summary
        {
            public string mc { get; set; }
            public string id { get; set; }
            public string driverOrTruck { get; set; }
            public ifta_results tax_summary { get; set; }
            public List<ifta> ifta_table { get; set; }

            public ifta_tax_summary()
            {
            }
        }

        public class ifta_rates
        {
            public string IFTA_TableID { get; set; }
            public string IFTA_State { get; set; }
            public double IFTA_Rate { get; set; }
            public string IFTA_Quarter { get; set; }
            public string IFTA_Dates { get; set; }
            public ifta_rates()
            {
            }
        }

        /// <summary>
        /// Dapper maps result columns onto these properties by name, so the queries' aliases must
        /// match them.
        /// </summary>
        public class ifta_galons
        {
            public string Driver_Number { get; set; }
            public string Truck_Number { get; set; }
            public string Vendor_State { get; set; }
            public double Galons { get; set; }
            public double Dollars { get; set; }
            public ifta_galons()
            {
            }
        }

        public class ifta_miles
        {
            public string Driver { get; set; }
            public string Truck { get; set; }
            public string State { get; set; }
            public double Miles { get; set; }
            public ifta_miles()
            {
            }
        }

        /// <summary>
        /// Reads or writes any public property by name through reflection. An unknown name makes
        /// GetProperty return null, and the call then throws a NullReferenceException. A value of
        /// the wrong type makes SetValue throw.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return GetType().GetProperty(propertyName).GetValue(this, null);
            }
            set { GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }
    }
}
