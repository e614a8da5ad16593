/*
 * Defines the record classes that the setup form fills for drivers, staff, trucks, trailers and
 * owners, along with two static text cleaners and two static selection fields that every form
 * instance shares. Each record keeps most of its values as strings. Each one reports itself active
 * while its end date is blank. Each one builds, through isMissing, a newline-separated list of
 * required fields that are blank or fail a simple rule. The owner save handler compares that list
 * with an empty string and writes the row only when it is empty. A string indexer on every class
 * reads and writes properties by name through reflection.
 */
namespace ELNEBEX.UI
{
    using BusinessLogic.formats;
    using System;
    using System.Windows.Forms;

    public partial class frmSetupDepts : Form
    {
        /// <summary>
        /// Shared by every instance of the form, so a change made from one screen is seen by all
        /// the others. Starts on the Drivers department with no record chosen.
        /// </summary>
        public static string deptSelected = "Drivers";
        /// <summary>
        /// Holds the chosen record's ID as text and starts empty. Being static, it keeps its value
        /// across form instances until some code changes it, so a screen opened later sees whatever
        /// an earlier one left here.
        /// </summary>
        public static string idSelected = "";
        /// <summary>
        /// Turns free-typed phone text into a dashed ten-digit form such as 555-123-4567, or
        /// returns an empty string when that form cannot be reached. Null, empty or whitespace
        /// input also comes back empty. Non-digit characters are dropped, and a leading 1 (country
        /// code) is skipped. Only the first ten remaining digits are kept. Example: "+1 (555)
        /// 123-4567 ext 89" gives 555-123-4567, since the extension digits fall past the tenth.
        /// </summary>
        public static Func<string, string> phoneFormat = (z) =>
        {
            // The result is built up one digit at a time. Because it starts empty, input with no
            // usable digits ends at the length test below and comes back as an empty string.
            string formattedPhone = "";
            // digitCount counts the digits kept so far (1 to 10), and it also decides where the
            // dashes go.
            int digitCount = 0;
            // groupCount counts completed three-digit groups. It stops the dash after the third
            // group, so the ninth digit gets none.
            int groupCount = 0;
            // Null, empty or all-space input skips the loop entirely. formattedPhone then has
            // length 0, which fails the 12-character test, so the caller gets an empty string
            // rather than an exception.
            if (!string.IsNullOrWhiteSpace(z))
            {
                //check that the phone has digits and save it
                char[] cp = z.ToCharArray();
                // Characters are read in their original order, so the digits keep their order and
                // letters, spaces, brackets and plus signs simply drop out without shifting
                // anything.
                foreach (char cg in cp)
                {
                    // char.IsDigit accepts any Unicode decimal digit, not only 0 to 9. Such digits
                    // are kept as typed and count toward the ten, so the output may contain
                    // non-ASCII digit characters.
                    if (char.IsDigit(cg))
                    {
                        // The digit is turned into a one-character string so it can be compared
                        // with "1" and appended to formattedPhone.
                        string g = cg.ToString();
                        // The count is raised before the checks below, so the first digit seen is
                        // tested as position 1. That is what lets the leading-1 rule spot it.
                        digitCount++;
                        // A 1 is dropped whenever it would be the first kept digit. After the
                        // reset, digitCount is 0 again, so "11555..." loses both ones. A 1 in any
                        // later position is kept.
                        if (g == "1" && digitCount == 1)
                        {
                            // Undoes the increment above, so the skipped 1 does not use up a
                            // position.
                            digitCount = 0;
                        }
                        else if (digitCount < 11)
                        {
                            // Positions 3, 6 and 9 end a group. groupCount goes to 1, 2, then 3.
                            if (digitCount % 3 == 0)
                            {
                                // groupCount goes up only at positions 3, 6 and 9. Position 12 is
                                // never reached, because the branch above stops taking digits once
                                // digitCount passes 10.
                                groupCount++;
                            }
                            // A dash is added only after positions 3 and 6, because at position 9
                            // groupCount is already 3. Example: digits 5551234567 give "555-" then
                            // "123-" then "4567".
                            formattedPhone += g + (digitCount % 3 == 0 && groupCount < 3 ? "-" : "");
                        }
                    }
                }
            }
            //before we return the phone, check that it holds 10 digits and two dashes
            if (formattedPhone.Length != 12)
            {
                // Digits are capped at ten, so the result can never be longer than 12 characters.
                // This test therefore rejects only short input. Example: "555-1234" keeps seven
                // digits, builds "555-123-4", which is nine characters long, and returns "".
                return "";
            }
            // Reached only with exactly ten kept digits in the shape ddd-ddd-dddd. Example:
            // "15551234567" drops the leading 1 and returns 555-123-4567.
            return formattedPhone;
        };
        /// <summary>
        /// Cleans an identifier by keeping only letters, digits, '-' and '.'. Spaces, slashes and
        /// other symbols are removed, and null or blank input gives an empty string.
        /// char.IsLetterOrDigit also accepts non-ASCII letters and digits, so those are kept.
        /// </summary>
        public static Func<string, string> Identifier_Number_Formatted = (z) =>
        {
            // Collects the allowed characters in their input order. Case is left as typed, and
            // nothing is uppercased or trimmed.
            string formattedInput = "";

            // Null or blank input skips the loop, and the Replace calls below then run on an empty
            // string and return it unchanged.
            if (!string.IsNullOrWhiteSpace(z))
            {
                //check that the input only has letters digits - and save it
                char[] inputCharArray = z.ToCharArray();
                // Example trace: "AB 12/3--4..5" keeps A, B, 1, 2, 3, -, -, 4, ., . and 5, giving
                // "AB123--4..5". The Replace calls below then turn it into "AB123-4.5".
                foreach (char cg in inputCharArray)
                {
                    // Checking '-' and '.' apart from IsLetterOrDigit is what lets separators
                    // survive. Removing these checks would also strip dashes and dots.
                    if (cg == '-' || char.IsLetterOrDigit(cg) || cg == '.')
                    {
                        // Each allowed character is added as typed, so a value such as "a-1" stays
                        // lowercase and is not changed to match other stored identifiers.
                        formattedInput += cg.ToString();
                    }
                }
            }

            // Each Replace makes one left-to-right pass over pairs that do not overlap, so doubled
            // separators collapse only once. "A--B" gives "A-B", but "A---B" gives "A--B".
            // Separators at the start or end are not trimmed.
            return formattedInput.Replace("--", "-").Replace("..", ".");
        };

        /// <summary>
        /// One driver record. Almost every field is stored as text, including dates, percents,
        /// rates and amounts, so parsing happens wherever the value is used.
        /// </summary>
        public class Drivers
        {
            /// <summary>
            /// Backing field for the numeric key. A new Drivers starts with 0 here until a value is
            /// set.
            /// </summary>
            private long driverID;
            public long DriverID
            {
                get { return driverID; }
                set { driverID = value; }
            }
            private String firstName;
            public String FirstName
            {
                get { return firstName; }
                set { firstName = value; }
            }

            private String lastName;
            public String LastName
            {
                get { return lastName; }
                set { lastName = value; }
            }

            private String address;
            public String Address
            {
                get { return address; }
                set { address = value; }
            }

            private String city;
            public String City
            {
                get { return city; }
                set { city = value; }
            }

            private String state;
            public String State
            {
                get { return state; }
                set { state = value; }
            }

            private String zip;
            public String Zip
            {
                get { return zip; }
                set { zip = value; }
            }

            private String cellPhone;
            public String CellPhone
            {
                get { return cellPhone; }
                set { cellPhone = value; }
            }

            private String homePhone;
            public String HomePhone
            {
                get { return homePhone; }
                set { homePhone = value; }
            }

            private String emailAddress;
            public String EmailAddress
            {
                get { return emailAddress; }
                set { emailAddress = value; }
            }

            /// <summary>
            /// The date of birth is text. Nothing in this class checks that it parses as a date.
            /// </summary>
            private String dOB;
            public String DOB
            {
                get { return dOB; }
                set { dOB = value; }
            }

            private String ssn;
            public String SSN
            {
                get { return ssn; }
                set { ssn = value; }
            }

            private String driverLicense;
            public String DriverLicense
            {
                get { return driverLicense; }
                set { driverLicense = value; }
            }

            private String driverLicenseState;
            public String DriverLicenseState
            {
                get { return driverLicenseState; }
                set { driverLicenseState = value; }
            }

            /// <summary>
            /// ExpDate, like MedicalCardExpDate and MVR_ExpDate, is plain text, so any comparison
            /// with today's date needs a parse wherever the value is used.
            /// </summary>
            private String expDate;
            public String ExpDate
            {
                get { return expDate; }
                set { expDate = value; }
            }

            private String medicalCardExpDate;
            public String MedicalCardExpDate
            {
                get { return medicalCardExpDate; }
                set { medicalCardExpDate = value; }
            }

            private String dbaName;
            public String DBAName
            {
                get { return dbaName; }
                set { dbaName = value; }
            }

            private String ein;
            public String EIN
            {
                get { return ein; }
                set { ein = value; }
            }

            private String driverNumber;
            public String DriverNumber
            {
                get { return driverNumber; }
                set { driverNumber = value; }
            }

            private String truckID;
            public String TruckID
            {
                get { return truckID; }
                set { truckID = value; }
            }

            private String fuelCard;
            public String FuelCard
            {
                get { return fuelCard; }
                set { fuelCard = value; }
            }

            private String fullName;
            public String FullName
            {
                get { return fullName; }
                set { fullName = value; }
            }

            private String driverCode;
            public String DriverCode
            {
                get { return driverCode; }
                set { driverCode = value; }
            }

            private String startDate;
            public String StartDate
            {
                get { return startDate; }
                set { startDate = value; }
            }

            private String endDate;
            public String EndDate
            {
                get { return endDate; }
                set { endDate = value; }
            }

            private String maritalStatus;
            public String MaritalStatus
            {
                get { return maritalStatus; }
                set { maritalStatus = value; }
            }

            private String dependents;
            public String Dependents
            {
                get { return dependents; }
                set { dependents = value; }
            }

            private String aCHRoutingNumber;
            public String ACHRoutingNumber
            {
                get { return aCHRoutingNumber; }
                set { aCHRoutingNumber = value; }
            }

            private String wireRoutingNumber;
            public String WireRoutingNumber
            {
                get { return wireRoutingNumber; }
                set { wireRoutingNumber = value; }
            }

            private String accountNumber;
            public String AccountNumber
            {
                get { return accountNumber; }
                set { accountNumber = value; }
            }

            private String cellPhoneProvider;
            public String CellPhoneProvider
            {
                get { return cellPhoneProvider; }
                set { cellPhoneProvider = value; }
            }

            /// <summary>
            /// An auto-property with no explicit backing field, unlike most members of this class.
            /// Its lowercase name must be used exactly as written with the indexer, because
            /// GetProperty matches case.
            /// </summary>
            public String lastEntryID { get; set; }

            private String addressSingleLine;
            public String AddressSingleLine
            {
                get { return addressSingleLine; }
                set { addressSingleLine = value; }
            }

            /// <summary>
            /// The fee fields form four numbered sets: FeeTitle, FeeAmount, FeeCycle, FeeStartDate
            /// and FeeEndDate, each with suffixes 1 to 4. All of them are text and none is required
            /// by isMissing.
            /// </summary>
            private String feeTitle1;
            public String FeeTitle1
            {
                get { return feeTitle1; }
                set { feeTitle1 = value; }
            }

            private String feeTitle2;
            public String FeeTitle2
            {
                get { return feeTitle2; }
                set { feeTitle2 = value; }
            }

            private String feeTitle3;
            public String FeeTitle3
            {
                get { return feeTitle3; }
                set { feeTitle3 = value; }
            }

            private String feeTitle4;
            public String FeeTitle4
            {
                get { return feeTitle4; }
                set { feeTitle4 = value; }
            }

            /// <summary>
            /// Fee amounts are stored as strings, so "12.50" and "12.5" are different values here
            /// until parsed.
            /// </summary>
            private String feeAmount1;
            public String FeeAmount1
            {
                get { return feeAmount1; }
                set { feeAmount1 = value; }
            }

            private String feeAmount2;
            public String FeeAmount2
            {
                get { return feeAmount2; }
                set { feeAmount2 = value; }
            }

            private String feeAmount3;
            public String FeeAmount3
            {
                get { return feeAmount3; }
                set { feeAmount3 = value; }
            }

            private String feeAmount4;
            public String FeeAmount4
            {
                get { return feeAmount4; }
                set { feeAmount4 = value; }
            }

            private String effectiveDate;
            public String EffectiveDate
            {
                get { return effectiveDate; }
                set { effectiveDate = value; }
            }

            /// <summary>
            /// The percent and rate fields are text. isMissing only checks that they are not blank,
            /// so a value such as "abc" passes validation.
            /// </summary>
            private String dispatchPercent;
            public String DispatchPercent
            {
                get { return dispatchPercent; }
                set { dispatchPercent = value; }
            }

            private String driverPayPercent;
            public String DriverPayPercent
            {
                get { return driverPayPercent; }
                set { driverPayPercent = value; }
            }

            private String hiredMileageRate;
            public String HiredMileageRate
            {
                get { return hiredMileageRate; }
                set { hiredMileageRate = value; }
            }

            private String deadHeadMileageRate;
            public String DeadHeadMileageRate
            {
                get { return deadHeadMileageRate; }
                set { deadHeadMileageRate = value; }
            }

            private String freeDeadHeadMiles;
            public String FreeDeadHeadMiles
            {
                get { return freeDeadHeadMiles; }
                set { freeDeadHeadMiles = value; }
            }

            private String currentPayPlan;
            public String CurrentPayPlan
            {
                get { return currentPayPlan; }
                set { currentPayPlan = value; }
            }

            private String feeCycle1;
            public String FeeCycle1
            {
                get { return feeCycle1; }
                set { feeCycle1 = value; }
            }

            private String feeCycle2;
            public String FeeCycle2
            {
                get { return feeCycle2; }
                set { feeCycle2 = value; }
            }

            private String feeCycle3;
            public String FeeCycle3
            {
                get { return feeCycle3; }
                set { feeCycle3 = value; }
            }

            private String feeCycle4;
            public String FeeCycle4
            {
                get { return feeCycle4; }
                set { feeCycle4 = value; }
            }

            private String feeStartDate1;
            public String FeeStartDate1
            {
                get { return feeStartDate1; }
                set { feeStartDate1 = value; }
            }

            private String feeStartDate2;
            public String FeeStartDate2
            {
                get { return feeStartDate2; }
                set { feeStartDate2 = value; }
            }

            private String feeStartDate3;
            public String FeeStartDate3
            {
                get { return feeStartDate3; }
                set { feeStartDate3 = value; }
            }

            private String feeStartDate4;
            public String FeeStartDate4
            {
                get { return feeStartDate4; }
                set { feeStartDate4 = value; }
            }

            private String feeEndDate1;
            public String FeeEndDate1
            {
                get { return feeEndDate1; }
                set { feeEndDate1 = value; }
            }

            private String feeEndDate2;
            public String FeeEndDate2
            {
                get { return feeEndDate2; }
                set { feeEndDate2 = value; }
            }

            private String feeEndDate3;
            public String FeeEndDate3
            {
                get { return feeEndDate3; }
                set { feeEndDate3 = value; }
            }

            private String feeEndDate4;
            public String FeeEndDate4
            {
                get { return feeEndDate4; }
                set { feeEndDate4 = value; }
            }

            /// <summary>
            /// Auto-property whose name is used as it stands. With the indexer, look it up as
            /// "unik_Field_Added" with exactly this case.
            /// </summary>
            public String unik_Field_Added { get; set; }

            private String mC_Number;
            public String MC_Number
            {
                get { return mC_Number; }
                set { mC_Number = value; }
            }

            private String fuelCard_2;
            public String FuelCard_2
            {
                get { return fuelCard_2; }
                set { fuelCard_2 = value; }
            }

            private String fuelCard_By;
            public String FuelCard_By
            {
                get { return fuelCard_By; }
                set { fuelCard_By = value; }
            }

            private String fuelCard_2_By;
            public String FuelCard_2_By
            {
                get { return fuelCard_2_By; }
                set { fuelCard_2_By = value; }
            }

            private String mVR_ExpDate;
            public String MVR_ExpDate
            {
                get { return mVR_ExpDate; }
                set { mVR_ExpDate = value; }
            }

            private String cDL_Since;
            public String CDL_Since
            {
                get { return cDL_Since; }
                set { cDL_Since = value; }
            }

            private String drugClearingHouseDate;
            public String DrugClearingHouseDate
            {
                get { return drugClearingHouseDate; }
                set { drugClearingHouseDate = value; }
            }

            private String certificationOfViolationsDate;
            public String CertificationOfViolationsDate
            {
                get { return certificationOfViolationsDate; }
                set { certificationOfViolationsDate = value; }
            }

            private String appPassword;
            public String AppPassword
            {
                get
                {
                    return appPassword;
                }

                set
                {
                    appPassword = value;
                }
            }

            private String eLD_UserName;
            public String ELD_UserName
            {
                get { return eLD_UserName; }
                set { eLD_UserName = value; }
            }

            private String eLD_DriverID_Number;
            public String ELD_DriverID_Number
            {
                get { return eLD_DriverID_Number; }
                set { eLD_DriverID_Number = value; }
            }

            /// <summary>
            /// Another lowercase auto-property. The indexer finds it only by the exact name
            /// "showLoadAmount".
            /// </summary>
            public String showLoadAmount { get; set; }

            /// <summary>
            /// A driver counts as active only while EndDate is null, empty or whitespace. Any text
            /// at all, even text that is not a date, makes the driver inactive. A future end date
            /// also counts as inactive.
            /// </summary>
            public bool isActive
            {
                get
                {
                    var active = false;
                    // IsNullOrWhiteSpace treats null, "" and "   " the same, so clearing the end
                    // date to spaces makes the driver active again.
                    if (string.IsNullOrWhiteSpace(EndDate))
                    {
                        active = true;
                    }
                    return active;
                }
            }

            /// <summary>
            /// Builds a list of required fields that are blank, one per line, each with a newline
            /// in front. The result is empty when nothing is missing, so callers can test for an
            /// empty string. Example: with only City and Zip blank, the result is "\nCity\nZip"
            /// after the names are reformatted.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // Checks run in a fixed order, so the message lists fields in that order. The
                    // order does not follow the order in which the properties are declared.
                    var missing = "";
                    // DriverNumber is checked only for being blank. Unlike the staff, truck and
                    // trailer numbers, no minimum length applies here.
                    if (string.IsNullOrWhiteSpace(DriverNumber))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("DriverNumber");
                    }
                    if (string.IsNullOrWhiteSpace(FirstName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("FirstName");
                    }
                    if (string.IsNullOrWhiteSpace(LastName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("LastName");
                    }
                    if (string.IsNullOrWhiteSpace(Address))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Address");
                    }
                    if (string.IsNullOrWhiteSpace(City))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("City");
                    }
                    if (string.IsNullOrWhiteSpace(State))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("State");
                    }
                    if (string.IsNullOrWhiteSpace(Zip))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Zip");
                    }
                    // Only blank is rejected here. phoneFormat is not applied, so "12" counts as a
                    // phone number for this check.
                    if (string.IsNullOrWhiteSpace(CellPhone))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("CellPhone");
                    }

                    // Drivers get only a blank check on email. The regex used for Staff and Owners
                    // is not applied here, so "x" passes.
                    if (string.IsNullOrWhiteSpace(EmailAddress))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("EmailAddress");
                    }
                    // StartDate must also parse as a date, not just be non-blank.
                    // DateTime.TryParse follows the current culture, so the same text can pass on
                    // one machine and fail on another.
                    if (string.IsNullOrWhiteSpace(StartDate) || !DateTime.TryParse(StartDate, out _))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StartDate");
                    }
                    if (string.IsNullOrWhiteSpace(DispatchPercent))
                    {
                        // The label shown here is CarrierDispatchPercent, although the property
                        // checked is DispatchPercent. Keep that in mind when matching messages
                        // back to fields.
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("CarrierDispatchPercent");
                    }
                    if (string.IsNullOrWhiteSpace(DriverPayPercent))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("DriverPayPercent");
                    }
                    // The mileage fields are also checked only for blank text, so "0" and "n/a"
                    // both pass.
                    if (string.IsNullOrWhiteSpace(HiredMileageRate))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("HiredMileageRate");
                    }
                    if (string.IsNullOrWhiteSpace(DeadHeadMileageRate))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("DeadHeadMileageRate");
                    }
                    if (string.IsNullOrWhiteSpace(FreeDeadHeadMiles))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("FreeDeadHeadMiles");
                    }
                    if (string.IsNullOrWhiteSpace(CurrentPayPlan))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("CurrentPayPlan");
                    }
                    // Returns "" when every check passes. Any non-empty result starts with "\n",
                    // so a message built with it gets a line break before the first field name.
                    return missing;
                }
            }

            /// <summary>
            /// Gets or sets a property by its name through reflection. The name must match a public
            /// property exactly, including case. An unknown name makes GetProperty return null, so
            /// the next call throws NullReferenceException. The value set must fit the property's
            /// type, for example a long for DriverID, or SetValue throws. The same rules hold for
            /// the indexers of the other record classes.
            /// </summary>
            public object this[string propertyName]
            {
                // The lookup runs on every read. Reading "isActive" or "isMissing" through this
                // indexer computes those values fresh.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                // isActive and isMissing have no setter, so assigning them through this indexer
                // makes SetValue throw instead of storing anything.
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One office staff record. Most fields use an "s" prefix. Salary and hourly rate are
        /// doubles, while pay percent and pay plan are text.
        /// </summary>
        public class Staff
        {
            /// <summary>
            /// The numeric key for a staff row. A new Staff starts with 0 here.
            /// </summary>
            private long staffID;
            public long StaffID
            {
                get { return staffID; }
                set { staffID = value; }
            }

            /// <summary>
            /// The "s" prefix marks most staff fields. The indexer needs these exact names, for
            /// example "sFirstName" and not "FirstName".
            /// </summary>
            public String sFirstName { get; set; }

            public String sLastName { get; set; }

            public String sAddress { get; set; }

            public String sCity { get; set; }

            public String sState { get; set; }

            public String sZip { get; set; }

            public String sPhone { get; set; }

            public String sPhone2 { get; set; }

            public String sStaffNumber { get; set; }

            public String sEmailAddress { get; set; }

            /// <summary>
            /// cellPhoneProvider has no "s" prefix and begins in lowercase, so its indexer name
            /// differs in style from its neighbours.
            /// </summary>
            public String cellPhoneProvider { get; set; }

            public String sAddressSingleLine { get; set; }

            public String sStartDate { get; set; }

            public String sEndDate { get; set; }

            public String sStaffWorkEmail { get; set; }

            /// <summary>
            /// Five numbered spare text fields. No check in this class reads them.
            /// </summary>
            public String sStaffOther1 { get; set; }

            public String sStaffOther2 { get; set; }

            public String sStaffOther3 { get; set; }

            public String sStaffOther4 { get; set; }

            public String sStaffOther5 { get; set; }

            public String unik_Field_Added { get; set; }

            private String mC_Number;
            public String MC_Number
            {
                get { return mC_Number; }
                set { mC_Number = value; }
            }

            private String sSN;
            public String SSN
            {
                get { return sSN; }
                set { sSN = value; }
            }

            private String eIN;
            public String EIN
            {
                get { return eIN; }
                set { eIN = value; }
            }

            private String dateOfBirth;
            public String DateOfBirth
            {
                get { return dateOfBirth; } set { dateOfBirth = value; }
            }

            /// <summary>
            /// Pay percent and pay plan are strings, while salary and hourly rate below are
            /// doubles. Numeric text from the form must be converted before it reaches the double
            /// properties.
            /// </summary>
            public String sStaffPayPercent { get; set; }

            public String sStaffPayPlan { get; set; }

            /// <summary>
            /// A double that defaults to 0.0. isMissing does not check salary or hourly rate, so a
            /// record with both at 0 still passes.
            /// </summary>
            public double sStaffSalary { get; set; }

            public double sStaffHourlyRate { get; set; }

            /// <summary>
            /// Active only while sEndDate is blank. Any text in it, parseable or not, makes the
            /// record inactive.
            /// </summary>
            public bool isActive
            {
                get
                {
                    var active = false;
                    if (string.IsNullOrWhiteSpace(sEndDate))
                    {
                        active = true;
                    }
                    return active;
                }
            }

            /// <summary>
            /// Same output as the driver check: newline-prefixed labels, and an empty string when
            /// complete.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // Validation starts from an empty string and adds one "\n" + label entry for
                    // each failed rule, in the order checked.
                    var missing = "";
                    // The label is FirstName, without the "s" prefix, so the message does not use
                    // the property name.
                    if (string.IsNullOrWhiteSpace(sFirstName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("FirstName");
                    }
                    if (string.IsNullOrWhiteSpace(sLastName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("LastName");
                    }
                    if (string.IsNullOrWhiteSpace(sAddress))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Address");
                    }
                    if (string.IsNullOrWhiteSpace(sCity))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("City");
                    }
                    if (string.IsNullOrWhiteSpace(sState))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("State");
                    }
                    if (string.IsNullOrWhiteSpace(sZip))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Zip");
                    }
                    // Only sPhone is required. sPhone2 is never checked.
                    if (string.IsNullOrWhiteSpace(sPhone))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Phone");
                    }
                    // The length test counts every character in the string, not just
                    // alphanumerics. Whitespace alone is caught earlier by IsNullOrWhiteSpace, but
                    // a value such as "A " has length 2 and passes.
                    if (string.IsNullOrWhiteSpace(sStaffNumber) || sStaffNumber.Length < 2)
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StaffNumber") + " : At least 2 alphanumeric characters";
                    }

                    if (string.IsNullOrWhiteSpace(sEmailAddress) || !System.Text.RegularExpressions.Regex.IsMatch(sEmailAddress.ToLower(), @"[a-z0-9\.\-\+]{2,}\@[a-z0-9\.\-]{2,}\.[a-z0-9]{2,}"))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("EmailAddress") + " : Valid email address required";
                    }

                    // Must be a date the current culture can parse.
                    if (string.IsNullOrWhiteSpace(sStartDate) || !DateTime.TryParse(sStartDate, out _))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StartDate");
                    }

                    // The pay plan must not be blank, but its value is not compared with any list
                    // of allowed plans.
                    if (string.IsNullOrWhiteSpace(sStaffPayPlan))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StaffPayPlan");
                    }

                    // An empty return means every rule passed. Otherwise each failed rule adds one
                    // line, and some lines carry a " : ..." hint.
                    return missing;
                }
            }

            public object this[string propertyName]
            {
                // Reflection works the same way as on Drivers. The name must match exactly, for
                // example "sStaffSalary", and any value set must be a double.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One truck record. Dates, year, tire count and other values are kept as text.
        /// </summary>
        public class Trucks
        {
            /// <summary>
            /// Key of the truck row. It is a long, while the owner references below are strings.
            /// </summary>
            private long truckID;

            public long TruckID
            {
                get { return truckID; }
                set { truckID = value; }
            }

            private String tRVIN;

            public String TrVIN
            {
                get { return tRVIN; }
                set { tRVIN = value; }
            }

            private String tRMake;

            public String TrMake
            {
                get { return tRMake; }
                set { tRMake = value; }
            }

            private String tRModel;

            public String TrModel
            {
                get { return tRModel; }
                set { tRModel = value; }
            }

            private String tRRegistration;

            public String TrRegistration
            {
                get { return tRRegistration; }
                set { tRRegistration = value; }
            }

            private String tRExpDate;

            public String TrExpDate
            {
                get { return tRExpDate; }
                set { tRExpDate = value; }
            }

            private String tRYear;

            public String TrYear
            {
                get { return tRYear; }
                set { tRYear = value; }
            }

            private String tRNumber;

            public String TrNumber
            {
                get { return tRNumber; }
                set { tRNumber = value; }
            }

            /// <summary>
            /// The owner reference is text here, while Owners.OwnerID is a long. Matching a truck
            /// to its owner needs a conversion between the two types.
            /// </summary>
            private String ownerID;

            public String OwnerID
            {
                get { return ownerID; }
                set { ownerID = value; }
            }

            /// <summary>
            /// A second owner reference, also text. isMissing checks neither owner reference.
            /// </summary>
            private String ownerID2;

            public String OwnerID2
            {
                get { return ownerID2; }
                set { ownerID2 = value; }
            }

            private String truckCode;

            public String TruckCode
            {
                get { return truckCode; }
                set { truckCode = value; }
            }

            private String tRInsuredThru;

            public String TrInsuredThru
            {
                get { return tRInsuredThru; }
                set { tRInsuredThru = value; }
            }

            private String tRInsuredLiabilityThru;

            public String TrInsuredLiabilityThru
            {
                get { return tRInsuredLiabilityThru; }
                set { tRInsuredLiabilityThru = value; }
            }

            /// <summary>
            /// YearVer is a plain text field separate from TrYear, and no check in this class reads
            /// it.
            /// </summary>
            private String yearVer;

            public String YearVer
            {
                get { return yearVer; }
                set { yearVer = value; }
            }

            /// <summary>
            /// Service intervals are stored as free text, so their unit and format are not fixed by
            /// this class.
            /// </summary>
            private String tRServiceIntervals;

            public String TrServiceIntervals
            {
                get { return tRServiceIntervals; }
                set { tRServiceIntervals = value; }
            }

            private String tRMC;

            public String TrMC
            {
                get { return tRMC; }
                set { tRMC = value; }
            }

            private String tRKey;

            public String TrKey
            {
                get { return tRKey; }
                set { tRKey = value; }
            }

            private String tRStartDate;

            public String TrStartDate
            {
                get { return tRStartDate; }
                set { tRStartDate = value; }
            }

            private String tREndDate;

            public String TrEndDate
            {
                get { return tREndDate; }
                set { tREndDate = value; }
            }

            private String tRInspectionDate;

            public String TrInspectionDate
            {
                get { return tRInspectionDate; }
                set { tRInspectionDate = value; }
            }

            private String tRInspectionStateDate;

            public String TrInspectionStateDate
            {
                get { return tRInspectionStateDate; }
                set { tRInspectionStateDate = value; }
            }

            private String tRTireSize;

            public String TrTireSize
            {
                get { return tRTireSize; }
                set { tRTireSize = value; }
            }

            private String tRTireCount;

            public String TrTireCount
            {
                get { return tRTireCount; }
                set { tRTireCount = value; }
            }

            /// <summary>
            /// The ELD fields are all text and optional. isMissing checks none of them.
            /// </summary>
            private String eLD_ID;

            public String ELD_ID
            {
                get { return eLD_ID; }
                set { eLD_ID = value; }
            }

            private String eLD_Provider;

            public String ELD_Provider
            {
                get { return eLD_Provider; }
                set { eLD_Provider = value; }
            }

            private String eLD_TruckID_Number;

            public String ELD_TruckID_Number
            {
                get { return eLD_TruckID_Number; }
                set { eLD_TruckID_Number = value; }
            }

            private String tRStateReg;

            public String TrStateReg
            {
                get { return tRStateReg; }
                set { tRStateReg = value; }
            }

            /// <summary>
            /// Active only while TrEndDate is blank.
            /// </summary>
            public bool isActive
            {
                // Same rule as the other records: TrEndDate blank means active, and any text means
                // inactive.
                get
                {
                    var active = false;
                    if (string.IsNullOrWhiteSpace(TrEndDate))
                    {
                        active = true;
                    }
                    return active;
                }
            }

            /// <summary>
            /// The labels say Truck... or TruckPlate..., which differ from the Tr... property
            /// names; TrRegistration is reported as TruckPlateNumber.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // The labels use "Truck" names, which differ from the Tr... property names, so
                    // a message cannot be turned back into a property name by text alone.
                    var missing = "";
                    // The year is checked only for blank text. A non-numeric year such as "new"
                    // passes.
                    if (string.IsNullOrWhiteSpace(TrYear))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckYear");
                    }

                    // The VIN must be exactly 17 characters by string length. The characters
                    // themselves are not checked, so spaces or symbols still count toward the 17.
                    if (string.IsNullOrWhiteSpace(TrVIN) || TrVIN.Length != 17)
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckVIN") + " : 17 alphanumeric characters";
                    }
                    if (string.IsNullOrWhiteSpace(TrMake))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckMake");
                    }
                    if (string.IsNullOrWhiteSpace(TrModel))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckModel");
                    }
                    // Counts all characters, so at least two characters of any kind pass.
                    if (string.IsNullOrWhiteSpace(TrNumber) || TrNumber.Length < 2)
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckNumber") + " : At least 2 alphanumeric characters";
                    }
                    // The start date must parse under the current culture. "31/12/2020" fails
                    // where the culture expects month first, so the same record can pass on one
                    // machine and fail on another.
                    if (string.IsNullOrWhiteSpace(TrStartDate) || !DateTime.TryParse(TrStartDate, out _))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckStartDate");
                    }
                    if (string.IsNullOrWhiteSpace(TrTireSize))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckTireSize");
                    }

                    // Tire count is text and is checked only for blank, so "four" passes.
                    if (string.IsNullOrWhiteSpace(TrTireCount))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckTireCount");
                    }
                    if (string.IsNullOrWhiteSpace(TrRegistration))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckPlateNumber");
                    }
                    if (string.IsNullOrWhiteSpace(TrStateReg))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TruckPlateState");
                    }
                    // Returns "" when complete. Otherwise it returns "\n"-separated labels, with
                    // length hints on the VIN and truck number lines.
                    return missing;
                }
            }

            public object this[string propertyName]
            {
                // Works the same way as the other indexers. TruckID takes a long, and every Tr...
                // property takes a string.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One trailer record, with the same shape and text-typed fields as a truck.
        /// </summary>
        public class Trailers
        {
            /// <summary>
            /// Key of the trailer row. It is a long, while OwnerID below is text.
            /// </summary>
            private long trailerID;

            public long TrailerID
            {
                get { return trailerID; }
                set { trailerID = value; }
            }

            private String trailVIN;

            public String TrailVIN
            {
                get { return trailVIN; }
                set { trailVIN = value; }
            }

            private String trailRegNumber;

            public String TrailRegNumber
            {
                get { return trailRegNumber; }
                set { trailRegNumber = value; }
            }

            private String trailRegExpDate;

            public String TrailRegExpDate
            {
                get { return trailRegExpDate; }
                set { trailRegExpDate = value; }
            }

            private String trailNumber;

            public String TrailNumber
            {
                get { return trailNumber; }
                set { trailNumber = value; }
            }

            /// <summary>
            /// Text owner reference, as on Trucks. Trailers has only one owner reference, while
            /// Trucks has two.
            /// </summary>
            private String ownerID;

            public String OwnerID
            {
                get { return ownerID; }
                set { ownerID = value; }
            }

            private String trailModel;

            public String TrailModel
            {
                get { return trailModel; }
                set { trailModel = value; }
            }

            private String trailCode;

            public String TrailCode
            {
                get { return trailCode; }
                set { trailCode = value; }
            }

            private String trailMake;

            public String TrailMake
            {
                get { return trailMake; }
                set { trailMake = value; }
            }

            private String trailYear;

            public String TrailYear
            {
                get { return trailYear; }
                set { trailYear = value; }
            }

            private String trailInsuredThru;

            public String TrailInsuredThru
            {
                get { return trailInsuredThru; }
                set { trailInsuredThru = value; }
            }

            private String trailInsuredLiabilityThru;

            public String TrailInsuredLiabilityThru
            {
                get { return trailInsuredLiabilityThru; }
                set { trailInsuredLiabilityThru = value; }
            }

            private String trailServiceIntervals;

            public String TrailServiceIntervals
            {
                get { return trailServiceIntervals; }
                set { trailServiceIntervals = value; }
            }

            private String trailMC;

            public String TrailMC
            {
                get { return trailMC; }
                set { trailMC = value; }
            }

            private String trailKey;

            public String TrailKey
            {
                get { return trailKey; }
                set { trailKey = value; }
            }

            /// <summary>
            /// Trailer type is free text and is required by isMissing only to be non-blank.
            /// </summary>
            private String trailType;

            public String TrailType
            {
                get { return trailType; }
                set { trailType = value; }
            }

            private String trailStartDate;

            public String TrailStartDate
            {
                get { return trailStartDate; }
                set { trailStartDate = value; }
            }

            private String trailEndDate;

            public String TrailEndDate
            {
                get { return trailEndDate; }
                set { trailEndDate = value; }
            }

            private String trailInspectionDate;

            public String TrailInspectionDate
            {
                get { return trailInspectionDate; }
                set { trailInspectionDate = value; }
            }

            private String trailInspectionStateDate;

            public String TrailInspectionStateDate
            {
                get { return trailInspectionStateDate; }
                set { trailInspectionStateDate = value; }
            }

            private String trailTireSize;

            public String TrailTireSize
            {
                get { return trailTireSize; }
                set { trailTireSize = value; }
            }

            private String trailTireCount;

            public String TrailTireCount
            {
                get { return trailTireCount; }
                set { trailTireCount = value; }
            }

            private String trailStateReg;

            public String TrailStateReg
            {
                get { return trailStateReg; }
                set { trailStateReg = value; }
            }

            /// <summary>
            /// Active only while TrailEndDate is blank.
            /// </summary>
            public bool isActive
            {
                // Active while TrailEndDate is null, empty or whitespace. Any other text makes the
                // trailer inactive.
                get
                {
                    var active = false;
                    if (string.IsNullOrWhiteSpace(TrailEndDate))
                    {
                        active = true;
                    }
                    return active;
                }
            }

            public string isMissing
            {
                get
                {
                    // Checks follow this order: VIN, plate, plate state, number, make, model,
                    // year, type, start date, tire size, tire count. The message lines appear in
                    // the same order.
                    var missing = "";
                    // This test rejects only a blank VIN. The 17-character text is added to the
                    // message, but the length is not checked here.
                    if (string.IsNullOrWhiteSpace(TrailVIN))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerVIN") + " : 17 alphanumeric characters";
                    }
                    if (string.IsNullOrWhiteSpace(TrailRegNumber))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerPlateNumber");
                    }
                    if (string.IsNullOrWhiteSpace(TrailStateReg))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerPlateState");
                    }
                    // The length counts every character, as on Trucks, so "A1" passes and "A"
                    // fails with the two-character hint.
                    if (string.IsNullOrWhiteSpace(TrailNumber) || TrailNumber.Length < 2)
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerNumber") + " : At least 2 alphanumeric characters";
                    }
                    if (string.IsNullOrWhiteSpace(TrailMake))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerMake");
                    }
                    if (string.IsNullOrWhiteSpace(TrailModel))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerModel");
                    }
                    // The year is checked only for blank text, as on Trucks.
                    if (string.IsNullOrWhiteSpace(TrailYear))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerYear");
                    }
                    if (string.IsNullOrWhiteSpace(TrailType))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerType");
                    }
                    // The trailer start date must parse as a date under the current culture.
                    if (string.IsNullOrWhiteSpace(TrailStartDate) || !DateTime.TryParse(TrailStartDate, out _))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerStartDate");
                    }
                    if (string.IsNullOrWhiteSpace(TrailTireSize))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerTireSize");
                    }

                    if (string.IsNullOrWhiteSpace(TrailTireCount))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("TrailerTireCount");
                    }

                    // Returns "" when every required trailer field is present. Otherwise it
                    // returns one "\n"-prefixed line for each failure.
                    return missing;
                }
            }

            public object this[string propertyName]
            {
                // Property names here start with "Trail", for example "TrailVIN", and the indexer
                // needs them exactly as written.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One owner-operator record. It has the same "s"-prefixed fields as Staff, plus submission
        /// details, a DBA name and tax identifiers.
        /// </summary>
        public class Owners
        {
            private long ownerID;
            public long OwnerID
            {
                get { return ownerID; }
                set { ownerID = value; }
            }

            public String sFirstName { get; set; }

            public String sLastName { get; set; }

            public String sAddress { get; set; }

            public String sCity { get; set; }

            public String sState { get; set; }

            public String sZip { get; set; }

            public String sPhone { get; set; }

            public String sPhone2 { get; set; }

            public String sStaffNumber { get; set; }

            public String sEmailAddress { get; set; }

            public String cellPhoneProvider { get; set; }

            public String sAddressSingleLine { get; set; }

            /// <summary>
            /// Start and end dates are strings. The save handler passes them through
            /// dateAsStringOrNull before writing.
            /// </summary>
            public String sStartDate { get; set; }

            public String sEndDate { get; set; }

            public String sStaffWorkEmail { get; set; }

            public String sStaffOther1 { get; set; }

            public String sStaffOther2 { get; set; }

            public String sStaffOther3 { get; set; }

            public String sStaffOther4 { get; set; }

            public String sStaffOther5 { get; set; }

            public String unik_Field_Added { get; set; }

            private String mC_Number;
            public String MC_Number
            {
                get { return mC_Number; }
                set { mC_Number = value; }
            }

            /// <summary>
            /// Submission time and source address are both plain text, and no check in this class
            /// reads them.
            /// </summary>
            public String submittedOn { get; set; }

            public String submittedFromIP { get; set; }

            /// <summary>
            /// The DBA name is optional text and is not part of isMissing.
            /// </summary>
            private String dBAName;
            public String DBAName
            {
                get { return dBAName; }
                set { dBAName = value; }
            }

            private String sSN;
            public String SSN
            {
                get { return sSN; }
                set { sSN = value; }
            }

            private String eIN;
            public String EIN
            {
                get { return eIN; }
                set { eIN = value; }
            }

            /// <summary>
            /// The save handler passes this through dateAsStringOrNull along with the start and end
            /// dates.
            /// </summary>
            private String dateOfBirth;
            public String DateOfBirth
            {
                get { return dateOfBirth; }
                set { dateOfBirth = value; }
            }

            /// <summary>
            /// Active only while sEndDate is blank.
            /// </summary>
            public bool isActive
            {
                get
                {
                    var active = false;
                    // Same rule as Staff: a blank sEndDate means active, and any text in it means
                    // inactive.
                    if (string.IsNullOrWhiteSpace(sEndDate))
                    {
                        active = true;
                    }
                    return active;
                }
            }

            /// <summary>
            /// Same required fields and rules as Staff, except that no pay plan is required.
            /// </summary>
            public string isMissing
            {
                get
                {
                    // Uses the same labels and rules as Staff, in the same order, but stops after
                    // the start date. The message for an owner never mentions a pay plan.
                    var missing = "";
                    if (string.IsNullOrWhiteSpace(sFirstName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("FirstName");
                    }
                    if (string.IsNullOrWhiteSpace(sLastName))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("LastName");
                    }
                    if (string.IsNullOrWhiteSpace(sAddress))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Address");
                    }
                    if (string.IsNullOrWhiteSpace(sCity))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("City");
                    }
                    if (string.IsNullOrWhiteSpace(sState))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("State");
                    }
                    if (string.IsNullOrWhiteSpace(sZip))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Zip");
                    }
                    // Only sPhone is required. sPhone2 may stay blank.
                    if (string.IsNullOrWhiteSpace(sPhone))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("Phone");
                    }
                    // The length counts every character, as in the staff check.
                    if (string.IsNullOrWhiteSpace(sStaffNumber) || sStaffNumber.Length < 2)
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StaffNumber") + " : At least 2 alphanumeric characters";
                    }

                    // This is the same unanchored, lowercased pattern used for staff, so a
                    // valid-looking address anywhere in the text passes.
                    if (string.IsNullOrWhiteSpace(sEmailAddress) || !System.Text.RegularExpressions.Regex.IsMatch(sEmailAddress.ToLower(), @"[a-z0-9\.\-\+]{2,}\@[a-z0-9\.\-]{2,}\.[a-z0-9]{2,}"))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("EmailAddress") + " : Valid email address required";
                    }

                    // Must parse under the current culture, as for the other records. A blank or
                    // unparseable value adds the StartDate line.
                    if (string.IsNullOrWhiteSpace(sStartDate) || !DateTime.TryParse(sStartDate, out _))
                    {
                        missing = missing + "\n" + format.ReplaceCamelCaseUnderScoreWithSpace("StartDate");
                    }

                    // An empty string here is the signal the owner save handler waits for before
                    // it runs the INSERT or UPDATE.
                    return missing;
                }
            }

            public object this[string propertyName]
            {
                // Same reflection indexer. OwnerID takes a long, and the other properties take
                // strings.
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }

        }
    }
}
