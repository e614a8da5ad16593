/*
 * Holds one person's contact, identity, employment and driver-license details and checks values as
 * they are assigned. The setters validate against the state/province list, today's date, StartDate
 * and DOB, and can show a message box or ask a Yes/No question through msg_Question, so assigning
 * them runs UI code. Rejected dates are stored as new DateTime(1,1,1), and derived properties such
 * as Age, AdultOrMinor and isActive read those stored values. Later checks compare against DOB and
 * StartDate, so those two should be assigned before EndDate and the driver-license dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.Setups
{
    public class Person : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Pipe-separated two-letter codes for US states and Canadian provinces; each instance
        /// splits it into the states list that State and DriverLicenseState check against.
        /// </summary>
        public static string _states_US_CA_List = "AB|AL|AR|AZ|BC|CA|CO|CT|DE|FL|GA|IA|ID|IL|IN|KS|KY|LA|MA|MB|MD|ME|MI|MN|MO|MS|MT|NB|NC|ND|NE|NH|NJ|NL|NM|NS|NV|NY|OH|OK|ON|OR|PA|PE|QC|RI|SC|SD|SK|TN|TX|UT|VA|VT|WA|WI|WV|WY";

        List<string> states = _states_US_CA_List.Split('|').ToList();
        public static List<string> payPlanOptions = "percent,mileage,salary,hourly,peritem".Split(',').ToList();

        // Create the OnPropertyChanged method to raise the event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only the City setter raises this event; the other properties change without notifying
        /// listeners.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Shows a modal Yes/No box with No as the default button and returns the answer as the
        /// text "Yes" or "No"; the date setters compare the result to "Yes".
        /// </summary>
        public string msg_Question(string question, string title)
        {
            string response = "No";
            if (MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                response = "Yes";

            return response;
        }

        public string ID_CompanyAssigned { get; set; }
        public string ID_DatabaseAssigned { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NickName { get; set; }
        /// <summary>
        /// Null parts concatenate as empty, and one Replace collapses the double space a missing
        /// middle name leaves, e.g. "Ann" + " " + "" + " " + "Lee" gives "Ann Lee".
        /// </summary>
        public string FullName { get { return (FirstName + " " + MiddleName + " " + LastName).Replace("  ", " "); } }
        public string Address { get; set; }
        private string _city;
        public string City { get { return _city; } set { _city = value; OnPropertyChanged("City"); } }
        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                // Blank input clears the state without a message; anything else must match a code
                // in states after upper-casing, e.g. "on" is stored as "ON".
                if (string.IsNullOrWhiteSpace(value)) { _state = ""; return; }
                if (!states.Contains(value.ToUpper())) { MessageBox.Show("Please enter a valid 2-Letter State/Province", "VALID STATE/PROVINCE REQUIRED"); _state = ""; return; }

                _state = value.ToUpper();
            }
        }

        public string Zip { get; set; }

        /// <summary>
        /// Parts are joined without null checks, so a missing City still leaves both comma
        /// separators in place.
        /// </summary>
        public string FullAddress { get { return Address + ", " + City + ", " + State + " " + Zip; } }
        public string Email { get; set; }
        public string Email2 { get; set; }
        public string CellPhone { get; set; }
        public string CellPhone2 { get; set; }


        /// <summary>
        /// Keeps only digits, drops any leading 1s because each one resets the count, and groups
        /// the next ten digits as 3-3-4. Tracing "1 (555) 123-4567": the 1 is skipped, dashes
        /// follow the 3rd and 6th digits, groupCount reaches 3 at the 9th so no third dash is
        /// added, giving "555-123-4567". Digits past the tenth are ignored, and fewer than ten
        /// leave a string shorter than 12 characters, which is returned as empty.
        /// </summary>
        public Func<string, string> phoneFormat = phone =>
        {
            string ret = "";
            int digitCount = 0;
            int groupCount = 0;
            foreach (char character in (phone ?? "").ToCharArray())
            {
                if (!char.IsDigit(character)) { continue; }

                string digit = character.ToString();
                digitCount++;
                if (digit == "1" && digitCount == 1) { digitCount = 0; continue; }

                if (digitCount < 11)
                {
                    if (digitCount % 3 == 0) { groupCount++; }
                    ret += digit + (digitCount % 3 == 0 && groupCount < 3 ? "-" : "");
                }
            }

            if(ret.Length != 12) { return ""; }
            return ret;

        };
        public string CellPhoneFormatted
        {
            get
            {
                // phoneFormat treats a null CellPhone as empty and returns an empty string.
                string ret = phoneFormat(CellPhone);
                if (ret.ToLower().Contains("valid")) { ret = ""; }
                return ret;
            }
        }
        public string CellPhone2Formatted
        {
            get
            {
                string ret = phoneFormat(CellPhone2);
                if (ret.ToLower().Contains("valid")) { ret = ""; }
                return ret;
            }
        }

        public DateTime DOB { get; set; }
        public int Age
        {
            get
            {
                // Counts the days since DOB and divides by 365 with integer division. An unset DOB
                // (year 1) gives an age far above 100, which is reported as 0.
                int age = (int)(DateTime.Now - DOB).TotalDays / 365;
                if (age > 100) { return 0; }
                else { return age; }
            }
        }
        public string SSN { get; set; }

        public string MaritalStatus { get; set; }
        private string gender;
        public string Gender
        {
            get { return gender; }
            set
            {
                // A null value is treated as empty; an empty string fails Substring, is caught, and
                // then falls through to the invalid text.
                string properCased = (value ?? "").Trim();
                try
                {
                    // Proper-cases the trimmed input, e.g. " fEMALE " becomes "Female"; only
                    // "Male" and "Female" are kept, and anything else stores the placeholder text.
                    properCased = value.Trim().Substring(0, 1).ToUpper() + value.Trim().Substring(1).ToLower();
                }
                catch { }
                List<string> validValues = new List<string>() { "Male", "Female" };
                if (!validValues.Contains(properCased))
                {
                    gender = "No gender was selected";
                }
                else
                {
                    gender = properCased;
                }
            }
        }
        private string adultOrMinor;

        public string AdultOrMinor
        {
            get
            {
                // Recomputed on each read from Age, so an unset DOB (Age 0) reads as "Minor".
                if (Age < 18) { adultOrMinor = "Minor"; } else { adultOrMinor = "Adult"; }
                return adultOrMinor;
            }
        }
        private DateTime _startDate;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                // The pattern tests the invariant-culture ToString, so the current culture does
                // not matter. Dates on or before 1900-01-01 are stored as
                // DateTime.MinValue, which the rest of the code treats as "not set".
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}") || value <= new DateTime(1900, 1, 1))
                {
                    _startDate = new DateTime(1, 1, 1);
                    return;
                }

                // Dates more than 14 days ahead are rejected; with today at 1 March, 15 March is
                // allowed and 16 March is not.
                if (value > DateTime.Today.AddDays(14))
                {
                    MessageBox.Show("Please enter a date that is not later than " + DateTime.Today.AddDays(14).ToString("MM/dd/yyyy"), "VALID DATE REQUIRED");
                    _startDate = new DateTime(1, 1, 1);
                    return;
                }

                // The prompt appears when the start falls before the person's 16th birthday; with
                // an unset DOB this threshold is year 17, so nothing is asked. Any answer but Yes
                // clears the date.
                if (value < DOB.AddYears(16))
                {
                    if (msg_Question("This date is earlier than the person's date of birth. Is this accurate?", "START DATE IS BEFORE THE DATE OF BIRTH?") != "Yes") { _startDate = new DateTime(1, 1, 1); return; }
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
                // Same pattern and 1900 cutoff as StartDate; dates at or before the cutoff reset
                // to the sentinel without a message.
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}") || value <= new DateTime(1900, 1, 1)) { _endDate = new DateTime(1, 1, 1); return; }

                // Checked against the stored StartDate, so while StartDate is still the sentinel
                // any end date passes this test. Future dates are refused, and a date before DOB
                // needs a Yes to be kept.
                if (value < StartDate) { MessageBox.Show("Please enter a date that is on or after the Start Date of " + StartDate.ToString("MM/dd/yyyy"), "VALID LAST DATE REQUIRED"); _endDate = new DateTime(1, 1, 1); return; }
                if (value > DateTime.Today) { MessageBox.Show("Please enter a date that is not a future date", "VALID DATE REQUIRED"); _endDate = new DateTime(1, 1, 1); return; }
                if (value < DOB)
                {
                    if (msg_Question("This date is earlier than the person's date of birth. Is this accurate?", "LAST DATE IS BEFORE THE DATE OF BIRTH?") != "Yes") { _endDate = new DateTime(1, 1, 1); return; }
                }

                _endDate = value;
            }
        }

        public string DriverLicenseNumber { get; set; }
        private string _stateDrvLicense;
        public string DriverLicenseState
        {
            get { return _stateDrvLicense; }
            // Unlike State, an invalid or null license state stores the warning text itself.
            set { if (!states.Contains((value ?? "").ToUpper())) { _stateDrvLicense = "Please enter a valid 2-Letter State/Province"; } else { _stateDrvLicense = value.ToUpper(); } }
        }
        private DateTime _driverLicenseIssueDate;
        public DateTime DriverLicenseIssueDate
        {
            get { return _driverLicenseIssueDate; }
            set
            {
                // A date failing the pattern leaves the previous value in place rather than
                // resetting it, unlike StartDate and EndDate.
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}")) { return; }

                if (value > DateTime.Today)
                {
                    MessageBox.Show("Please enter a date that is not a future date", "VALID DATE REQUIRED");
                    _driverLicenseIssueDate = new DateTime(1, 1, 1);
                    return;
                }

                // Prompts only for dates after 1900 that fall before the 16th birthday: a date
                // before DOB asks one question, otherwise the under-16 question is asked. With DOB
                // 2000-05-01, an issue date of 2014-06-01 asks the under-16 question; dates at or
                // before 1900 are stored as given.
                if (value < DOB.AddYears(16) && value > new DateTime(1900, 1, 1))
                {
                    if (value < DOB)
                    {
                        if (msg_Question("This date is earlier than the person's date of birth. Is this accurate?", "DRIVER LICENSE DATE IS BEFORE THE DATE OF BIRTH?") != "Yes")
                        {
                            _driverLicenseIssueDate = new DateTime(1, 1, 1);
                            return;
                        }
                    }
                    else
                    {
                        if (msg_Question("Driver License was issued before the person turned 16. Is this accurate?", "LICENSE ISSUED BEFORE THE AGE OF 16") != "Yes")
                        {
                            _driverLicenseIssueDate = new DateTime(1, 1, 1);
                            return;
                        }
                    }
                }

                _driverLicenseIssueDate = value;
            }
        }

        private DateTime _driverLicenseExpiryDate;
        public DateTime DriverLicenseExpiryDate
        {
            get { return _driverLicenseExpiryDate; }
            set
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(System.Globalization.CultureInfo.InvariantCulture), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}")) { return; }

                // Future expiry dates are always stored, with a warning when under 30 days away;
                // exactly today is stored with its own warning, and only earlier dates reach the
                // DOB checks.
                if (value > DateTime.Today)
                {
                    if (value < DateTime.Today.AddDays(30)) { MessageBox.Show("Driver License expires within the next 30 days", "LICENSE EXPIRATION IS WITHIN 30 DAYS"); }

                    _driverLicenseExpiryDate = value;
                    return;
                }

                if (value == DateTime.Today) { MessageBox.Show("Driver License expires today", "LICENSE EXPIRES TODAY"); _driverLicenseExpiryDate = value; return; }

                if (value < DOB.AddYears(16) && value > new DateTime(1900, 1, 1))
                {
                    if (value < DOB)
                    {
                        if (msg_Question("This date is earlier than the person's date of birth. Is this accurate?", "DRIVER LICENSE EXPIRY DATE IS BEFORE THE DATE OF BIRTH?") != "Yes")
                        {
                            _driverLicenseExpiryDate = new DateTime(1, 1, 1);
                            return;
                        }
                    }
                    else
                    {
                        if (msg_Question("Driver License expired before the person turned 16. Is this accurate?", "LICENSE ISSUED BEFORE THE AGE OF 16") != "Yes")
                        {
                            _driverLicenseExpiryDate = new DateTime(1, 1, 1);
                            return;
                        }
                    }
                }

                // Past dates after 1900 that get through the prompts are stored with an expired
                // warning.
                if (value < DateTime.Today && value > new DateTime(1900, 1, 1)) { MessageBox.Show("Driver License has expired", "LICENSE IS EXPIRED"); }

                _driverLicenseExpiryDate = value;
            }
        }

        public string MC_Number { get; set; }
        /// <summary>
        /// False only when EndDate is after 1900 and its MM/dd/yyyy text matches the pattern, so
        /// the sentinel end date counts as active. In a custom format the '/' is the current
        /// culture's date separator, so the match follows that setting.
        /// </summary>
        public bool isActive { get { if (EndDate > new DateTime(1900, 1, 1)) { if (System.Text.RegularExpressions.Regex.IsMatch(EndDate.ToString("MM/dd/yyyy"), @"[0-9]{1,2}\/[0-9]{1,2}\/[0-9]{2,4}")) { return false; } } return true; } }
        public bool isCompanyStaff { get; set; }
    }
}
