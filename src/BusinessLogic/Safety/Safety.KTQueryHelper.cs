/*
 * Holds the fixed string values used as query parameter options, nested in the partial Safety
 * class so callers reach them as Safety.KT_QueryParameters. Each name reads as group, parameter,
 * then value, so DRIVING_PERIODS_type_YardMove is the value "ym" for the type parameter of the
 * driving periods group. There is no state or logic here.
 */
namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// Because these are const fields, any other assembly that uses them copies the literal at
        /// build time and must be rebuilt to see a changed value.
        /// </summary>
        public static class KT_QueryParameters
        {
            /// <summary>
            /// Short codes for the kind of driving period, such as "pc" for personal conveyance.
            /// </summary>
            public const string DRIVING_PERIODS_type_PersonalConveyance = "pc";
            public const string DRIVING_PERIODS_type_YardMove = "ym";
            public const string DRIVING_PERIODS_type_Driving = "driving";

            public const string DRIVING_PERIODS_status_Interrupted = "interrupted";
            public const string DRIVING_PERIODS_status_InProgress = "in_progress";
            public const string DRIVING_PERIODS_status_Complete = "complete";

            /// <summary>
            /// Filter values for log status, where "all" sits beside the specific compliance
            /// categories.
            /// </summary>
            public const string LOGS_status_All = "all";
            public const string LOGS_status_Compliant = "compliant";
            public const string LOGS_status_HOS = "hos";
            public const string LOGS_status_FormAndManner = "form_and_manner";
            public const string LOGS_status_MissingDVIRs = "missing_dvirs";

            /// <summary>
            /// These equal USERS_status_Active and USERS_status_DeActivated but are separate
            /// constants, so editing one pair leaves the other unchanged.
            /// </summary>
            public const string VEHICLE_LOCATION_vehicle_status_Active = "active";
            public const string VEHICLE_LOCATION_vehicle_status_DeActivared = "deactivated";

            public const string USERS_role_Driver = "driver";
            public const string USERS_role_FleetUser = "fleet_user";
            public const string USERS_role_Admin = "admin";

            public const string USERS_duty_status_OffDuty = "off_duty";
            public const string USERS_duty_status_OnDuty = "on_duty";
            public const string USERS_duty_status_Sleeper = "sleeper";
            /// <summary>
            /// Same text as DRIVING_PERIODS_type_Driving, yet the two constants are independent.
            /// </summary>
            public const string USERS_duty_status_Driving = "driving";
            public const string USERS_duty_status_Waiting = "waiting";

            public const string USERS_status_Active = "active";
            public const string USERS_status_DeActivated = "deactivated";

            /// <summary>
            /// This holds a sentence describing the name parameter rather than a value to send, as
            /// do the updated-after and driver IDs constants below.
            /// </summary>
            public const string USERS_name_Name = "Can either be first name, last name or both of a user";

            public const string USERS_updated_after_UpdatedAfter = "Return users updated after given time.";


            public const string VEHICLES_driver_ids_DriverIDs = "Current driver IDs of the vehicles.";

            /// <summary>
            /// Fuel type values are all lowercase, including the blend codes e85, m85 and a55.
            /// </summary>
            public const string VEHICLES_fuel_type_Diesel = "diesel";
            public const string VEHICLES_fuel_type_Gasoline = "gasoline";
            public const string VEHICLES_fuel_type_Propane = "propane";
            public const string VEHICLES_fuel_type_Lng = "lng";
            public const string VEHICLES_fuel_type_Cng = "cng";
            public const string VEHICLES_fuel_type_Ethanol = "ethanol";
            public const string VEHICLES_fuel_type_Methanol = "methanol";
            public const string VEHICLES_fuel_type_E85 = "e85";
            public const string VEHICLES_fuel_type_M85 = "m85";
            public const string VEHICLES_fuel_type_A55 = "a55";
            public const string VEHICLES_fuel_type_Biodiesel = "biodiesel";
            public const string VEHICLES_fuel_type_Other = "other";


            public const string VEHICLES_updated_after_UpdatedAfter = "Return vehicles updated after given time.";

            /// <summary>
            /// Zone values are full names with spaces, ampersands and parentheses, not offsets or
            /// abbreviations, so a string match against them must use the exact text.
            /// </summary>
            public const string X_Time_Zone_EASTERN = "Eastern Time (US & Canada)";
            public const string X_Time_Zone_CENTRAL = "Central Time (US & Canada)";
            public const string X_Time_Zone_MOUNTAIN = "Mountain Time (US & Canada)";
            public const string X_Time_Zone_PACIFIC = "Pacific Time (US & Canada)";
            public const string X_Time_Zone_ATLANTIC = "Atlantic Time (Canada)";
            public const string X_Time_Zone_INDIANA_EAST = "Indiana (East)";
            public const string X_Time_Zone_SASKATCHEWAN = "Saskatchewan";
            public const string X_Time_Zone_ARIZONA = "Arizona";
            public const string X_Time_Zone_ALASKA = "Alaska";
        }



    }
}
