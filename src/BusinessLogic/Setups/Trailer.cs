/*
 * Describes one trailer on top of the shared Vehicle fields, adding plate, insurance and
 * inspection dates, tire and service defaults, and a key built from MC_Number and TrailerNumber.
 * The DaysToExpiration properties count days from the moment the instance was created, and
 * isMissing builds a newline-separated list of fields still needing values, with extra items only
 * when the carrier package includes Safety.
 */
using System;
using ELNEBEX.BusinessLogic.messages;

namespace ELNEBEX.BusinessLogic.Setups
{
    public class Trailer : Vehicle
    {
        //normal fields
        #region normal fields
        public string toDBFormatt(string dt_to_format)
        {
            // If parsing fails formattedVal stays at its default, so the result is "0001-01-01";
            // otherwise a parsed date such as 5 March 2021 becomes "2021-03-05". Parsing follows
            // the current culture.
            bool formatted = DateTime.TryParse(dt_to_format, out DateTime formattedVal);
            return (formattedVal.ToString("yyyy-MM-dd"));
        }

        public string TrailerNumber { get; set; }
        public string OwnerNumber { get; set; }

        public DateTime Plate_Expiration_Date { get; set; }
        public DateTime Cargo_Insured_Thru_Date { get; set; }
        public DateTime Liability_Insured_Thru_Date { get; set; }
        public DateTime Federal_Inspection_Date { get; set; }
        public DateTime State_Inspection_Date { get; set; }
        public DateTime Internal_Inspection_Date { get; set; }


        //other attributes used for trailer setup
        DateTime _rightNow = DateTime.Now;
        /// <summary>
        /// Each count uses _rightNow, fixed when the instance was created, truncates the day
        /// difference toward zero and adds 1: an expiry 10.5 days ahead gives 11, and one half a
        /// day past gives 1.
        /// </summary>
        public int DaysToExpiration_Plate { get { return (int)(Plate_Expiration_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_CargoInsurance { get { return (int)(Cargo_Insured_Thru_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_FedInspection { get { return (int)(Federal_Inspection_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_LiabilityInsurance { get { return (int)(Liability_Insured_Thru_Date - _rightNow).TotalDays + 1; } }

        public string Trailer_Type { get; set; }
        public string Tire_Size { get; set; } = "295/75-R22.5";
        public string Tire_Count { get; set; } = "8";
        public double Service_Interval { get; set; } = 12000;

        /// <summary>
        /// Null parts concatenate as empty, e.g. "123" and "T45" give "123_T45".
        /// </summary>
        public string TrailerKey { get { return MC_Number + "_" + TrailerNumber; } }
        /// <summary>
        /// An empty result means nothing is missing. Reading Year here can raise the VIN alert from
        /// Vehicle. Date fields count as missing when before 2010, which covers the 0001-01-01
        /// sentinel.
        /// </summary>
        public string isMissing
        {
            get
            {
                string ret = "";
                if (string.IsNullOrWhiteSpace(TrailerNumber)) { ret += "Trailer Number\n"; }
                if (string.IsNullOrWhiteSpace(Year)) { ret += "Vehicle Year\n"; }
                if (string.IsNullOrWhiteSpace(VIN)) { ret += "VIN Number\n"; }
                if (string.IsNullOrWhiteSpace(Make)) { ret += "Trailer Make\n"; }
                if (string.IsNullOrWhiteSpace(Model)) { ret += "Trailer Model\n"; }
                if (string.IsNullOrWhiteSpace(Trailer_Type)) { ret += "Trailer Type e.g. DRY VAN, REEFER etc." + "\n"; }
                if (string.IsNullOrWhiteSpace(StartDate.ToString()) || StartDate < new DateTime(2010, 1, 1)) { ret += "Start Date i.e. when the Trailer was first entered into the business" + "\n"; }

                // Tire fields start with defaults, so they are listed only if cleared;
                // Service_Interval is listed when it is zero.
                if (Helper.carrierPackage.Contains("Safety"))
                {
                    if (string.IsNullOrWhiteSpace(Plate_Number)) { ret += "Trailer Plate Number i.e. the Plate or Registration number for the Trailer\n"; }
                    if (string.IsNullOrWhiteSpace(Plate_State)) { ret += "Trailer Plate State i.e. the State where the Trailer is registered\n"; }
                    if (string.IsNullOrWhiteSpace(Plate_Expiration_Date.ToString()) || Plate_Expiration_Date < new DateTime(2010, 1, 1)) { ret += "Plate Expiration Date i.e. when the Trailer license plate expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Cargo_Insured_Thru_Date.ToString()) || Cargo_Insured_Thru_Date < new DateTime(2010, 1, 1)) { ret += "Cargo Insurance Expiration Date i.e. when the Trailer Insurance for Cargo or Interchange expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Liability_Insured_Thru_Date.ToString()) || Liability_Insured_Thru_Date < new DateTime(2010, 1, 1)) { ret += "Liability Insurance Expiration Date i.e. when the Trailer Liability  Insurance expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Federal_Inspection_Date.ToString()) || Federal_Inspection_Date < new DateTime(2010, 1, 1)) { ret += "Federal Inspection Expiration Date i.e. when the inspection expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Service_Interval.ToString()) || Service_Interval == 0) { ret += "Trailer Service Interval i.e. after how many miles should the trailer be serviced (the default setting is 12,000 miles)\n"; }
                    if (string.IsNullOrWhiteSpace(Tire_Size.ToString())) { ret += "Tire Size for the trailer e.g. 295/75-R22.5 (normally required for audit purposes)\n"; }
                    if (string.IsNullOrWhiteSpace(Tire_Count.ToString())) { ret += "Tire Count - number of tires for the trailer and is normally required for audit purposes\n"; }
                }
                return ret;
            }
        }
        #endregion | normal fields
    }
}
