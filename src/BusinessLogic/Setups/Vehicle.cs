/*
 * Holds the fields shared by Truck and Trailer and checks start and end dates as they are
 * assigned. Year is derived from the VIN's tenth character through VINyear, and reading it raises
 * an alert whenever a non-blank VIN yields no year. Rejected dates become new DateTime(1,1,1),
 * which isActive treats as still active.
 */
using System;
using ELNEBEX.BusinessLogic.messages;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Setups
{
    public class Vehicle
    {
        //normal fields
        #region normal fields

        public string VINyear(string VIN)
        {
            // Only 17-character VINs are decoded; any other length, and null, give null.
            if(VIN == null || VIN.Length != 17) { return null; }


            // Each entry is a code and a year split at the pipe, and Substring(2) returns the
            // year, e.g. a tenth character of K returns "2019". Characters not listed, such as 0,
            // return null.
            string[] vinYears = "S|1995,T|1996,V|1997,W|1998,X|1999,Y|2000,1|2001,2|2002,3|2003,4|2004,5|2005,6|2006,7|2007,8|2008,9|2009,A|2010,B|2011,C|2012,D|2013,E|2014,F|2015,G|2016,H|2017,J|2018,K|2019,L|2020,M|2021,N|2022,P|2023,R|2024".Split(',');

            foreach(string codeAndYear in vinYears)
            {
                if(VIN.Substring(9,1).ToUpper() == codeAndYear.Substring(0,1).ToUpper()) { return codeAndYear.Substring(2); }
            }

            return null;
        }
        
        public string ID_DatabaseAssigned { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        private string vin;
        public string VIN { get; set; }
        public string Vehicle_Color { get; set; }
        /// <summary>
        /// Runs on every read, including through Vehicle_Description and isMissing, so an
        /// undecodable VIN can show the alert more than once.
        /// </summary>
        public string Year { get { string ret = VINyear(VIN); if (string.IsNullOrWhiteSpace(ret) && !string.IsNullOrWhiteSpace(VIN)) { showAlert.msg_Info("Please enter a valid 17 digit VIN", "VALID VIN REQUIRED"); } return ret; } }

        public string Plate_Number { get; set; }
        public string Plate_State { get; set; }
        public string Vehicle_Description { get { return Year + " " + Make + " " + Model; } }
        public string MC_Number { get; set; }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get
            { 
                return _startDate;
            }

            set
            {
                // Same checks as Person.StartDate without the DOB prompt: bad or pre-1900 dates
                // reset silently, and dates more than 14 days ahead reset with an alert.
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}") || value <= new DateTime(1900,1,1)) {
                    _startDate = new DateTime(1, 1, 1);
                    return;
                }

                if (value > DateTime.Today.AddDays(14)) {
                    showAlert.msg_Info("Please enter a date that is not later than " + DateTime.Today.AddDays(14).ToString("MM/dd/yyyy"), "VALID DATE REQUIRED");
                    _startDate = new DateTime(1, 1, 1);
                    return;
                }

                _startDate = value;
            }
        }
        private DateTime _endDate;
        public DateTime EndDate
        {
            get { return _endDate; }

            set
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}") || value <= new DateTime(1900, 1, 1)) { _endDate = new DateTime(1, 1, 1); return; }

                // Compared with the stored StartDate, so StartDate should be set first; a future
                // end date is refused with an alert.
                if (value < StartDate) { showAlert.msg_Info("Please enter a date that is on or after the Start Date of " + StartDate.ToString("MM/dd/yyyy"), "VALID LAST DATE REQUIRED"); _endDate = new DateTime(1, 1, 1); return; }
                if (value > DateTime.Today) { showAlert.msg_Info("Please enter a date that is not a future date", "VALID DATE REQUIRED"); _endDate = new DateTime(1, 1, 1); return; }

                _endDate = value;
            }
        }

        public bool isActive
        { 
            get 
            { 
                // The sentinel and any date up to 1900 count as active; later dates whose
                // MM/dd/yyyy text matches the pattern make the vehicle inactive.
                if (EndDate > new DateTime(1900,1,1)) 
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(EndDate.ToString("MM/dd/yyyy"), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}"))
                    { return false; }
                } 

                return true; 
            } 
        }

        public bool isCompanyVehicle { get; set; }
        #endregion | normal fields
    }
}
