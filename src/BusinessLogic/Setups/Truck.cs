/*
 * Describes one truck on top of Vehicle, with owner numbers, plate, insurance and inspection
 * dates, tire and service defaults (ten tires), ELD identifiers and a key of MC_Number and
 * TruckNumber. Day counts run from the moment the instance was created, and isMissing returns a
 * newline-separated list of missing items, adding plate, insurance, inspection, service and tire
 * items only when the carrier package includes Safety.
 */
using System;
using ELNEBEX.BusinessLogic.messages;

namespace ELNEBEX.BusinessLogic.Setups
{

    public class Truck : Vehicle
    {
        //normal fields
        #region normal fields

        public string toDBFormatt(string dt_to_format)
        {
            // A failed parse leaves formattedVal at its default, so the result is "0001-01-01"; a
            // parsed date is written as yyyy-MM-dd after parsing under the current culture.
            bool formatted = DateTime.TryParse(dt_to_format, out DateTime formattedVal);
            return (formattedVal.ToString("yyyy-MM-dd"));
        }

        public string TruckNumber { get; set; }
        public string OwnerNumber { get; set; }
        public string OwnerNumber2 { get; set; }

        public DateTime Plate_Expiration_Date { get; set; }
        public DateTime Cargo_Insured_Thru_Date { get; set; }
        public DateTime Liability_Insured_Thru_Date { get; set; }
        public DateTime Federal_Inspection_Date { get; set; }
        public DateTime State_Inspection_Date { get; set; }
        public DateTime Internal_Inspection_Date { get; set; }


        //other attributes used for truck setup
        DateTime _rightNow = DateTime.Now;
        /// <summary>
        /// Uses _rightNow from construction, truncates toward zero and adds 1: an expiry 2.9 days
        /// ahead gives 3, and one 2.9 days past gives -1.
        /// </summary>
        public int DaysToExpiration_Plate { get { return (int)(Plate_Expiration_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_CargoInsurance { get { return (int)(Cargo_Insured_Thru_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_FedInspection { get { return (int)(Federal_Inspection_Date - _rightNow).TotalDays + 1; } }
        public int DaysToExpiration_LiabilityInsurance { get { return (int)(Liability_Insured_Thru_Date - _rightNow).TotalDays + 1; } }

        public string Tire_Size { get; set; } = "295/75-R22.5";
        public string Tire_Count { get; set; } = "10";
        public double Service_Interval { get; set; } = 12000;
        public string ELD_ID_Number { get; set; }
        public string ELD_Provider { get; set; }
        public string ELD_Truck_ID_Number { get; set; }

        /// <summary>
        /// Null parts become empty, so a truck with no MC_Number gives a key such as "_T7".
        /// </summary>
        public string TruckKey { get { return MC_Number + "_" + TruckNumber; } }

        /// <summary>
        /// Unlike the trailer list it has no type item. Empty means complete; the Year check reads
        /// Vehicle.Year, which can show the VIN alert, and dates before 2010, including the
        /// sentinel, count as missing.
        /// </summary>
        public string isMissing
        {
            get
            {
                string ret = "";
                if (string.IsNullOrWhiteSpace(TruckNumber)) { ret += "Truck Number\n"; }
                if (string.IsNullOrWhiteSpace(Year)) { ret += "Vehicle Year\n"; }
                if (string.IsNullOrWhiteSpace(VIN)) { ret += "VIN Number\n"; }
                if (string.IsNullOrWhiteSpace(Make)) { ret += "Truck Make\n"; }
                if (string.IsNullOrWhiteSpace(Model)) { ret += "Truck Model\n"; }

                if (string.IsNullOrWhiteSpace(StartDate.ToString()) || StartDate < new DateTime(2010, 1, 1)) { ret += "Start Date i.e. when the Truck was first entered into the business\n"; }

                // Helper.carrierPackage decides whether the compliance items are checked;
                // Tire_Size and Tire_Count start non-empty, so they appear only once cleared.
                if (Helper.carrierPackage.Contains("Safety"))
                {

                    if (string.IsNullOrWhiteSpace(Plate_Number)) { ret += "Truck Plate Number i.e. the Plate or Registration number for the Trailer\n"; }
                    if (string.IsNullOrWhiteSpace(Plate_State)) { ret += "Truck Plate State i.e. the State where the Trailer is registered\n"; }
                    if (string.IsNullOrWhiteSpace(Plate_Expiration_Date.ToString()) || Plate_Expiration_Date < new DateTime(2010, 1, 1)) { ret += "Plate Expiration Date i.e. when the Truck license plate expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Cargo_Insured_Thru_Date.ToString()) || Cargo_Insured_Thru_Date < new DateTime(2010, 1, 1)) { ret += "Cargo Insurance Expiration Date i.e. when the Truck Insurance for Cargo needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Liability_Insured_Thru_Date.ToString()) || Liability_Insured_Thru_Date < new DateTime(2010, 1, 1)) { ret += "Liability Insurance Expiration Date i.e. when the Truck Liability Insurance expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Federal_Inspection_Date.ToString()) || Federal_Inspection_Date < new DateTime(2010, 1, 1)) { ret += "Federal Inspection Expiration Date i.e. when the inspection expires or needs to be renewed\n"; }
                    if (string.IsNullOrWhiteSpace(Service_Interval.ToString()) || Service_Interval == 0) { ret += "Truck Service Interval i.e. after how many miles should the Truck be serviced (the default setting is 12,000 miles)\n"; }
                    if (string.IsNullOrWhiteSpace(Tire_Size.ToString())) { ret += "Tire Size for the truck e.g. 295/75-R22.5 (normally required for audit purposes)\n"; }
                    if (string.IsNullOrWhiteSpace(Tire_Count.ToString())) { ret += "Tire Count - e.g. 10 (normally required for audit purposes)\n"; }
                }
                return ret;
            }
        }
        #endregion | normal fields
    }
}
