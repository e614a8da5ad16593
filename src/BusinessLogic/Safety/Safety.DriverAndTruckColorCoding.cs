/*
 * Builds, for driver and truck safety records, a list of highlight instructions, where each entry
 * either names a property and a color or colors the whole row. Each ColorCodes getter rebuilds its
 * list on every read from the object's current property values and today's date, and nothing is
 * cached. A record whose end date is later than the 1900 cutoff in the code gets one silver row
 * entry and no field checks. Otherwise every field that breaks its rule gets a red entry, and then
 * date fields close to a limit get an orange entry if that field has no entry yet. A string
 * indexer on each class reads and writes properties by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Linq;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        #region Safety
        public partial class SafetyDrivers
        {
            /// <summary>
            /// One highlight instruction for a driver row: either a field, with FieldName holding a
            /// property name, plus a color, or, with ColorCodeRow true and FieldName left null, a
            /// color for the whole row.
            /// </summary>
            public class ColorCoding
            {
                public string FieldName { get; set; }
                public Color FieldColor { get; set; }
                /// <summary>
                /// Only the ended-record branch below sets this to true; every field entry leaves
                /// it false.
                /// </summary>
                public bool ColorCodeRow { get; set; }
            }

            /// <summary>
            /// Red checks run first and orange checks second. Each orange check is skipped when the
            /// field already has an entry, so a field appears at most once and red wins over
            /// orange.
            /// </summary>
            public List<ColorCoding> ColorCodes
            {
                get
                {
                    List<ColorCoding> CodingCodes = new List<ColorCoding>();

                    // An ended driver gets only the silver row entry, so none of the field rules
                    // are applied and a caller finds no per-field entries.
                    if (EndDate > new DateTime(1900, 1, 1))
                    {
                        CodingCodes.Add(new ColorCoding { ColorCodeRow = true, FieldColor = System.Drawing.Color.Silver });
                    }
                    else
                    {
                        // IsNullOrWhiteSpace treats null, empty and blank-only text alike as
                        // missing.
                        if (string.IsNullOrWhiteSpace(DriverID))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DriverID", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(DriverNumber))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DriverNumber", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(FullName))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "FullName", FieldColor = System.Drawing.Color.Red });
                        }
                        // Hyphens are stripped only for the character test, while the length test
                        // counts them. For example, "AB-1" becomes "AB1", which is all letters and
                        // digits, and its length of 4 passes. "A-1" fails on length, and "AB 12"
                        // fails because of the space.
                        if (string.IsNullOrWhiteSpace(DriverLicense) || !DriverLicense.Replace("-", "").All(char.IsLetterOrDigit) || DriverLicense.Length < 4)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DriverLicense", FieldColor = System.Drawing.Color.Red });
                        }
                        // The state must be exactly two letters, so "TX" passes, while "T1" and
                        // "TEX" are flagged.
                        if (string.IsNullOrWhiteSpace(DriverLicenseState) || !(DriverLicenseState.All(char.IsLetter) && DriverLicenseState.Length == 2))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DriverLicenseState", FieldColor = System.Drawing.Color.Red });
                        }
                        // Valid CDL dates are strictly before today and no more than 70 years
                        // back. A date of today or later is red.
                        if (string.IsNullOrWhiteSpace(CDL_Since.ToString()) || CDL_Since >= DateTime.Today || CDL_Since < DateTime.Today.AddYears(-70))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "CDL_Since", FieldColor = System.Drawing.Color.Red });
                        }
                        // The license expiry must be after today and at most 12 years ahead. An
                        // expiry of today already counts as red.
                        if (string.IsNullOrWhiteSpace(ExpDate.ToString()) || ExpDate <= DateTime.Today || ExpDate > DateTime.Today.AddYears(12))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "ExpDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // The medical card expiry must be after today and at most 2 years ahead.
                        if (string.IsNullOrWhiteSpace(MedicalCardExpDate.ToString()) || MedicalCardExpDate <= DateTime.Today || MedicalCardExpDate > DateTime.Today.AddYears(2))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "MedicalCardExpDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // The start date may be up to 30 days in the future and no more than 70
                        // years back.
                        if (string.IsNullOrWhiteSpace(StartDate.ToString()) || StartDate > DateTime.Today.AddDays(30) || StartDate < DateTime.Today.AddYears(-70))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "StartDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // The MVR date must fall within the past year: after the date one year ago
                        // and not after today. A future date is red as well as an old one.
                        if (string.IsNullOrWhiteSpace(MVR_ExpDate.ToString()) || MVR_ExpDate <= DateTime.Today.AddYears(-1) || MVR_ExpDate > DateTime.Today)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "MVR_ExpDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // Same one-year window as the MVR date.
                        if (string.IsNullOrWhiteSpace(DrugClearingHouseDate.ToString()) || DrugClearingHouseDate <= DateTime.Today.AddYears(-1) || DrugClearingHouseDate > DateTime.Today)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DrugClearingHouseDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // Same one-year window as the MVR date.
                        if (string.IsNullOrWhiteSpace(CertificationOfViolationsDate.ToString()) || CertificationOfViolationsDate <= DateTime.Today.AddYears(-1) || CertificationOfViolationsDate > DateTime.Today)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "CertificationOfViolationsDate", FieldColor = System.Drawing.Color.Red });
                        }

                        if (string.IsNullOrWhiteSpace(CurrentPayPlan))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "CurrentPayPlan", FieldColor = System.Drawing.Color.Red });
                        }
                        // The entry is added only when the value's text is empty or blank, so any
                        // value with printable text passes.
                        if (string.IsNullOrWhiteSpace(DriverPayPercent.ToString()))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DriverPayPercent", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(DispatchPercent.ToString()))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "DispatchPercent", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(ELD_UserName))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "ELD_UserName", FieldColor = System.Drawing.Color.Red });
                        }
                        // Orange covers expiries in the next 30 days. Anything on or before today
                        // was already red, so in practice this marks dates from tomorrow through
                        // 30 days ahead.
                        if (!string.IsNullOrWhiteSpace(ExpDate.ToString()) && ExpDate <= DateTime.Today.AddDays(30))//>if false text red
                        {
                            // Skips the orange entry when a red entry for ExpDate exists, keeping
                            // one entry per field.
                            if (CodingCodes.Where(a => a.FieldName == "ExpDate").Count() < 1)
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "ExpDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(MedicalCardExpDate.ToString()) && MedicalCardExpDate <= DateTime.Today.AddDays(30))//>if false text red
                        {
                            if (CodingCodes.Where(a => a.FieldName == "MedicalCardExpDate").Count() < 1)
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "MedicalCardExpDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        // For the one-year-window dates, the warning cutoff is one year back plus
                        // 30 days, roughly 335 days ago. A date 340 days old becomes orange, a
                        // date 300 days old gets nothing, and one older than a year was already
                        // red.
                        if (!string.IsNullOrWhiteSpace(MVR_ExpDate.ToString()) && MVR_ExpDate <= DateTime.Today.AddYears(-1).AddDays(30))//>if false text red
                        {
                            if (CodingCodes.Where(a => a.FieldName == "MVR_ExpDate").Count() < 1)
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "MVR_ExpDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(DrugClearingHouseDate.ToString()) && DrugClearingHouseDate <= DateTime.Today.AddYears(-1).AddDays(30))//>if false text red
                        {
                            if (CodingCodes.Where(a => a.FieldName == "DrugClearingHouseDate").Count() < 1)
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "DrugClearingHouseDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(CertificationOfViolationsDate.ToString()) && CertificationOfViolationsDate <= DateTime.Today.AddYears(-1).AddDays(30))//>if false text red
                        {
                            if (CodingCodes.Where(a => a.FieldName == "CertificationOfViolationsDate").Count() < 1)
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "CertificationOfViolationsDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                    }

                    return CodingCodes;
                }
            }
            /// <summary>
            /// Reads or writes a property by its name through reflection. GetProperty returns null
            /// for a name with no matching public property, so such a name throws a
            /// NullReferenceException instead of returning null. Set also needs a value of the
            /// property's type.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }
        /// <summary>
        /// Truck safety record holding the raw fields that its ColorCodes getter checks.
        /// </summary>
        public class SafetyTrucks
        {
            /// <summary>
            /// Same shape as the driver ColorCoding, declared separately, so a list of one type
            /// cannot be used as a list of the other.
            /// </summary>
            public class ColorCoding
            {
                public string FieldName { get; set; }
                public Color FieldColor { get; set; }
                public bool ColorCodeRow { get; set; }
            }
            public long TruckID { get; set; }
            public string TrNumber { get; set; }
            public string TrVIN { get; set; }
            public string TrYear { get; set; }
            public string TrMake { get; set; }
            public string TrModel { get; set; }
            public string TrRegistration { get; set; }
            public string TrStateReg { get; set; }
            /// <summary>
            /// The dates are nullable. A null Nullable&lt;DateTime&gt; turns into an empty string
            /// through ToString, which the IsNullOrWhiteSpace tests below catch, and any comparison
            /// with null is false.
            /// </summary>
            public DateTime? TrExpDate { get; set; }
            public DateTime? TrStartDate { get; set; }
            public DateTime? TrEndDate { get; set; }
            public DateTime? TrInspectionDate { get; set; }
            public DateTime? TrInspectionStateDate { get; set; }
            public DateTime? TrInsuredThru { get; set; }
            public DateTime? TrInsuredLiabilityThru { get; set; }
            public string TrTireSize { get; set; }
            public int TrTireCount { get; set; }
            public string ELD_ID { get; set; }
            public DateTime? LastService { get; set; }
            public DateTime? Latest_Violation { get; set; }
            /// <summary>
            /// Starts as "0" and is not checked by ColorCodes.
            /// </summary>
            public string DOT_Inspections { get; set; } = "0";
            /// <summary>
            /// Like the driver version, this builds a new list on each read. Red checks come first
            /// and orange checks follow, and each orange check runs only if the field has no entry
            /// yet.
            /// </summary>
            public List<ColorCoding> ColorCodes
            {
                get
                {
                    List<ColorCoding> CodingCodes = new List<ColorCoding>();

                    // Today is read once, so every comparison in this getter uses the same day
                    // even if the read crosses midnight.
                    DateTime BeginDate = DateTime.Today;

                    // A null TrEndDate compares false here, so an open-ended truck goes through
                    // the field checks.
                    if (TrEndDate > new DateTime(1900, 1, 1))
                    {
                        CodingCodes.Add(new ColorCoding { ColorCodeRow = true, FieldColor = System.Drawing.Color.Silver });
                    }
                    else
                    {
                        // Finds non-overlapping pairs of two uppercase A–Z letters or two ASCII
                        // digits. Lowercase letters never form a pair.
                        string pattern = "([A-Z]{2}|[0-9]{2})";
                        MatchCollection matches = Regex.Matches(TrVIN ?? "", pattern);
                        List<string> listMatchingGroups = new List<string>();

                        // Every match is either two digits or two uppercase letters, so each one
                        // is recorded as "Digit" or "Letter" according to its first character.
                        foreach (Match m in matches)
                        {
                            if (Char.IsDigit(m.ToString(), 0))
                            {
                                listMatchingGroups.Add("Digit");
                            }
                            else if (Char.IsLetter(m.ToString(), 0))
                            {
                                listMatchingGroups.Add("Letter");
                            }
                        }

                        // A long's text is never blank, so only a negative TruckID is flagged.
                        if (string.IsNullOrWhiteSpace(TruckID.ToString()) || TruckID < 0)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TruckID", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(TrNumber))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrNumber", FieldColor = System.Drawing.Color.Red });
                        }
                        // A VIN passes only if it has 17 characters and contains at least one
                        // adjacent digit pair and one adjacent uppercase-letter pair. For example,
                        // "1HGCM82633A004352" passes through the pairs "HG" and "82". A
                        // 17-character value in lowercase fails because no letter pair matches.
                        if (string.IsNullOrWhiteSpace(TrVIN) || TrVIN.Length != 17 || !listMatchingGroups.Contains("Digit") || !listMatchingGroups.Contains("Letter"))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrVIN", FieldColor = System.Drawing.Color.Red });
                        }
                        // Only the characters are checked, so "19" and "20245" both pass, while
                        // "2O24" with a letter O is flagged.
                        if (string.IsNullOrWhiteSpace(TrYear) || !TrYear.All(char.IsDigit))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrYear", FieldColor = System.Drawing.Color.Red });
                        }
                        // The length counts spaces, so a make must be at least 3 characters long,
                        // including any spaces.
                        if (string.IsNullOrWhiteSpace(TrMake) || TrMake.Length < 3)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrMake", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(TrModel) || TrModel.Length < 2)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrModel", FieldColor = System.Drawing.Color.Red });
                        }
                        // Unlike the driver license, hyphens are not stripped here, so "AB-12" is
                        // flagged while "AB12" passes.
                        if (string.IsNullOrWhiteSpace(TrRegistration) || !TrRegistration.All(char.IsLetterOrDigit) || TrRegistration.Length < 4)//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrRegistration", FieldColor = System.Drawing.Color.Red });
                        }
                        // Any number of letters is allowed, unlike the two-letter rule for the
                        // driver license state.
                        if (string.IsNullOrWhiteSpace(TrStateReg) || !TrStateReg.All(char.IsLetter))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrStateReg", FieldColor = System.Drawing.Color.Red });
                        }
                        // A registration expiry must be after today and less than 400 days ahead.
                        if (string.IsNullOrWhiteSpace(TrExpDate.ToString()) || TrExpDate <= BeginDate || TrExpDate >= BeginDate.AddDays(400))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrExpDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // The start date must be before 14 days from today. The 1900 lower bound
                        // applies too.
                        if (string.IsNullOrWhiteSpace(TrStartDate.ToString()) || TrStartDate >= BeginDate.AddDays(14) || TrStartDate < new DateTime(1900, 1, 1) || TrStartDate >= BeginDate.AddDays(400))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrStartDate", FieldColor = System.Drawing.Color.Red });
                        }

                        if (((TrEndDate < TrStartDate || TrEndDate >= BeginDate.AddDays(14)) && TrEndDate > new DateTime(1900, 1, 1)) || TrEndDate >= BeginDate.AddDays(400))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrEndDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // An inspection must lie within the past year: after the date one year ago
                        // and not after today.
                        if (string.IsNullOrWhiteSpace(TrInspectionDate.ToString()) || TrInspectionDate <= BeginDate.AddYears(-1) || TrInspectionDate < new DateTime(1900, 1, 1) || TrInspectionDate > BeginDate.AddDays(0))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrInspectionDate", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(TrInspectionStateDate.ToString()) || TrInspectionStateDate <= BeginDate.AddYears(-1) || TrInspectionStateDate < new DateTime(1900, 1, 1) || TrInspectionStateDate > BeginDate.AddDays(0))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrInspectionStateDate", FieldColor = System.Drawing.Color.Red });
                        }
                        // Insurance dates must be after today and less than 400 days ahead. The
                        // liability date below uses the same rule.
                        if (string.IsNullOrWhiteSpace(TrInsuredThru.ToString()) || TrInsuredThru <= BeginDate.AddDays(0) || TrInsuredThru < new DateTime(1900, 1, 1) || TrInsuredThru >= BeginDate.AddDays(400))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrInsuredThru", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(TrInsuredLiabilityThru.ToString()) || TrInsuredLiabilityThru <= BeginDate.AddDays(0) || TrInsuredLiabilityThru < new DateTime(1900, 1, 1) || TrInsuredLiabilityThru >= BeginDate.AddDays(400))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrInsuredLiabilityThru", FieldColor = System.Drawing.Color.Red });
                        }

                        if (string.IsNullOrWhiteSpace(TrTireSize))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrTireSize", FieldColor = System.Drawing.Color.Red });
                        }
                        // Negative counts are flagged because the minus sign is not a digit. For
                        // example, -4 becomes "-4", which fails All(char.IsDigit), while 0 passes.
                        if (string.IsNullOrWhiteSpace(TrTireCount.ToString()) || !TrTireCount.ToString().All(char.IsDigit))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "TrTireCount", FieldColor = System.Drawing.Color.Red });
                        }
                        if (string.IsNullOrWhiteSpace(ELD_ID))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "ELD_ID", FieldColor = System.Drawing.Color.Red });
                        }
                        // The last service must fall between 30 days ago and today inclusive. A
                        // date tomorrow or later, or 31 or more days back, is red.
                        if (string.IsNullOrWhiteSpace(LastService.ToString()) || LastService >= BeginDate.AddDays(1) || LastService < BeginDate.AddDays(-30) || LastService < new DateTime(1900, 1, 1))//>if false text red
                        {
                            CodingCodes.Add(new ColorCoding { FieldName = "LastService", FieldColor = System.Drawing.Color.Red });
                        }
                        else if (!string.IsNullOrWhiteSpace(LastService.ToString()) && LastService < BeginDate.AddDays(-23))//>if false text red
                        {
                            // This is reached only when the red test passed, so orange marks a
                            // service 24 to 30 days ago. For example, 25 days ago gives orange, 10
                            // days gives nothing, and 31 days gives red.
                            CodingCodes.Add(new ColorCoding { FieldName = "LastService", FieldColor = System.Drawing.Color.Orange });
                        }

                        // The guard comes before the date test here, but the effect matches the
                        // driver version: no orange entry when a red one exists.
                        if (CodingCodes.Where(a => a.FieldName == "TrExpDate").Count() < 1)
                        {
                            // Red already covers dates on or before today, so orange marks
                            // expiries from tomorrow through 30 days ahead.
                            if (!string.IsNullOrWhiteSpace(TrExpDate.ToString()) && TrExpDate <= BeginDate.AddDays(30))//>if false text red
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "TrExpDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (CodingCodes.Where(a => a.FieldName == "TrInspectionDate").Count() < 1)
                        {
                            // As with the driver dates, an inspection older than about 335 days
                            // but within the past year becomes orange.
                            if (!string.IsNullOrWhiteSpace(TrInspectionDate.ToString()) && TrInspectionDate <= BeginDate.AddYears(-1).AddDays(30))//>if false text red
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "TrInspectionDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (CodingCodes.Where(a => a.FieldName == "TrInspectionStateDate").Count() < 1)
                        {
                            if (!string.IsNullOrWhiteSpace(TrInspectionStateDate.ToString()) && TrInspectionStateDate <= BeginDate.AddYears(-1).AddDays(30))//>if false text red
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "TrInspectionStateDate", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (CodingCodes.Where(a => a.FieldName == "TrInsuredThru").Count() < 1)
                        {
                            // A policy ending within the next 30 days becomes orange. The
                            // liability check below uses the same window.
                            if (!string.IsNullOrWhiteSpace(TrInsuredThru.ToString()) && TrInsuredThru <= BeginDate.AddDays(30))//>if false text red
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "TrInsuredThru", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                        if (CodingCodes.Where(a => a.FieldName == "TrInsuredLiabilityThru").Count() < 1)
                        {
                            if (!string.IsNullOrWhiteSpace(TrInsuredLiabilityThru.ToString()) && TrInsuredLiabilityThru <= BeginDate.AddDays(30))//>if false text red
                            {
                                CodingCodes.Add(new ColorCoding { FieldName = "TrInsuredLiabilityThru", FieldColor = System.Drawing.Color.Orange });
                            }
                        }
                    }

                    return CodingCodes;
                }
            }
            /// <summary>
            /// Each FieldName produced above is the exact name of a property on this class, so it
            /// can be passed here to read or set that field. A name that matches no public property
            /// throws.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }

        }
        #endregion
    }
}
