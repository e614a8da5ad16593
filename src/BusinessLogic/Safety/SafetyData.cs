/*
 * Holds nested record classes for trailers, maintenance records, SMS violations, drivers and
 * trucks, plus a builder for a vehicles query string. SafetyTrailers turns its own field values
 * into a list of color flags, MaintenanceRecords joins the display names of blank fields, and
 * VehiclesQuery joins its filters into URL parameters. Each of these getters is recomputed from
 * the current property values on every read, and the trailer checks are measured against today's
 * date. The records share no state with one another. Several classes also expose a string indexer
 * that reads and writes a property by its exact name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using ELNEBEX.BusinessLogic.formats;

namespace ELNEBEX.BusinessLogic.Safety
{
    public partial class Safety
    {
        /// <summary>
        /// One trailer's record. ColorCodes is rebuilt against DateTime.Today on every read, so an
        /// unchanged record can gain or lose flags from one day to the next.
        /// </summary>
        public class SafetyTrailers
        {
            public long TrailerID { get; set; }
            public string TrailNumber { get; set; }
            public string TrailVIN { get; set; }
            public string TrailYear { get; set; }
            public string TrailMake { get; set; }
            public string TrailModel { get; set; }
            public string TrailRegNumber { get; set; }
            public string TrailStateReg { get; set; }
            /// <summary>
            /// These dates are nullable. A missing value formats as an empty string, which the date
            /// checks in ColorCodes treat as missing and flag Red.
            /// </summary>
            public DateTime? TrailRegExpDate { get; set; }
            public DateTime? TrailStartDate { get; set; }
            public DateTime? TrailEndDate { get; set; }
            public DateTime? TrailInspectionDate { get; set; }
            public DateTime? TrailInspectionStateDate { get; set; }
            public DateTime? TrailInsuredThru { get; set; }
            public DateTime? TrailInsuredLiabilityThru { get; set; }
            public string TrailTireSize { get; set; }
            /// <summary>
            /// An int, unlike most of the trailer fields, so it cannot hold text or be null.
            /// </summary>
            public int TrailTireCount { get; set; }
            public DateTime? LastService { get; set; }
            public DateTime? Latest_Violation { get; set; }
            /// <summary>
            /// Starts as the string "0". Neither this property nor Latest_Violation is checked by
            /// ColorCodes.
            /// </summary>
            public string DOT_Inspections { get; set; } = "0";
            


            /// <summary>
            /// Red checks run first, one per field, and the Orange checks at the end only consider
            /// fields that have no Red entry yet. As a result each field gets at most one entry,
            /// and an empty list means every check passed.
            /// </summary>
            public List<ColorCoding> ColorCodes
            {
                get
                {
                    List<ColorCoding> ColorCodes = new List<ColorCoding>();
                    // Today has a midnight time part, so every window below starts at the
                    // beginning of the current day. A value later today already counts as after
                    // currentDate.
                    DateTime currentDate = DateTime.Today;

                    //inactive or old trailer
                    if(TrailEndDate > new DateTime(1900, 1, 1))
                    {
                        // A null end date compares false, so only trailers with an end date after
                        // 1900 land here. They get a single row-level Silver entry with no
                        // FieldName and skip every field check.
                        ColorCodes.Add(new ColorCoding()
                        {
                            ColorCodeRow = true,
                            FieldColor = System.Drawing.Color.Silver
                        });
                    }
                    else
                    {
                        //VIN requires regex
                        string pattern = @"([A-Z]{2}|[0-9]{2})";
                        // Matches are non-overlapping runs of two upper-case letters or two
                        // digits, and a null VIN is searched as an empty string. For example
                        // "12AB" gives the matches "12" and "AB", while an alternating "1A2B3C"
                        // gives none. Lower-case letters never match.
                        MatchCollection tmatches = Regex.Matches(TrailVIN ?? "", pattern);
                        List<string> characterText = new List<string>();
                        // Each match is tagged by its first character. The list only has to show
                        // whether at least one run of each kind occurred.
                        foreach (var m in tmatches)
                        {
                            if (Char.IsDigit(m.ToString(), 0))
                            {
                                characterText.Add("Digit");
                            }
                            else if (Char.IsLetter(m.ToString(), 0))
                            {
                                characterText.Add("Letter");
                            }
                        }

                        // A long always formats to text, so only a negative TrailerID is flagged
                        // here; zero passes.
                        if (string.IsNullOrWhiteSpace(TrailerID.ToString()) || TrailerID < 0)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailerID",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        if (string.IsNullOrWhiteSpace(TrailNumber))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailNumber",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // A VIN passes only with exactly 17 characters, at least one two-digit run
                        // and at least one two-upper-case-letter run. A 17-character VIN whose
                        // digits never sit side by side fails even if it contains many digits.
                        if (string.IsNullOrWhiteSpace(TrailVIN) || TrailVIN.Length != 17 || characterText.Contains("Digit") == false || characterText.Contains("Letter") == false)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailVIN",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Example: "2006" is digit are all 0-9 are digits
                        if (string.IsNullOrWhiteSpace(TrailYear) || TrailYear.All(Char.IsDigit) == false)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailYear",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Make needs at least three characters, so a two-letter make is flagged.
                        if (string.IsNullOrWhiteSpace(TrailMake) || TrailMake.Length < 3)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailMake",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Model needs at least two characters, so a one-character model is
                        // flagged.
                        if (string.IsNullOrWhiteSpace(TrailModel) || TrailModel.Length < 2)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailModel",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Every character must be a letter or digit and there must be at least
                        // four. "AB-123" fails on the dash and "A12" fails on length.
                        if (string.IsNullOrWhiteSpace(TrailRegNumber) || TrailRegNumber.All(Char.IsLetterOrDigit) == false || TrailRegNumber.Length < 4)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailRegNumber",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // No length rule beyond being non-blank: a single letter passes, while
                        // "N1" or a value containing a space fails.
                        if (string.IsNullOrWhiteSpace(TrailStateReg) || TrailStateReg.All(Char.IsLetter) == false)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailStateReg",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Valid only after the start of today and less than 400 days ahead. A date
                        // of today at midnight, or one 400 days out, is Red.
                        if (string.IsNullOrWhiteSpace(TrailRegExpDate.ToString()) || TrailRegExpDate <= currentDate || TrailRegExpDate >= currentDate.AddDays(400))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailRegExpDate",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Red when missing, before 1900, or 14 or more days in the future. A start
                        // 10 days ahead passes, while one 14 days ahead fails.
                        if (string.IsNullOrWhiteSpace(TrailStartDate.ToString()) || TrailStartDate >= currentDate.AddDays(14) || TrailStartDate < new DateTime(1900, 1, 1) || TrailStartDate >= currentDate.AddDays(400))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailStartDate",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        if ((TrailEndDate < TrailStartDate || TrailEndDate >= currentDate.AddDays(14)) && TrailEndDate > new DateTime(1900, 1, 1) || TrailEndDate >= currentDate.AddDays(400))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailEndDate",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // The inspection must fall after exactly one year before today and no
                        // later than the start of today. An inspection dated exactly one year ago,
                        // or one with a time later today, is Red.
                        if (string.IsNullOrWhiteSpace(TrailInspectionDate.ToString()) || TrailInspectionDate <= currentDate.AddYears(-1) || TrailInspectionDate < new DateTime(1900, 1, 1) || TrailInspectionDate > currentDate.AddDays(0))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailInspectionDate",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Applies the same one-year window as the inspection date above.
                        if (string.IsNullOrWhiteSpace(TrailInspectionStateDate.ToString()) || TrailInspectionStateDate <= currentDate.AddYears(-1) || TrailInspectionStateDate < new DateTime(1900, 1, 1) || TrailInspectionStateDate > currentDate.AddDays(0))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailInspectionStateDate",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Coverage must end after the start of today and less than 400 days ahead.
                        // A policy ending today is Red.
                        if (string.IsNullOrWhiteSpace(TrailInsuredThru.ToString()) || TrailInsuredThru <= currentDate.AddDays(0) || TrailInsuredThru < new DateTime(1900, 1, 1) || TrailInsuredThru >= currentDate.AddDays(400))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailInsuredThru",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }



                        // Uses the same window as TrailInsuredThru.
                        if (string.IsNullOrWhiteSpace(TrailInsuredLiabilityThru.ToString()) || TrailInsuredLiabilityThru <= currentDate.AddDays(0) || TrailInsuredLiabilityThru < new DateTime(1900, 1, 1) || TrailInsuredLiabilityThru >= currentDate.AddDays(400))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailInsuredLiabilityThru",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        if (string.IsNullOrWhiteSpace(TrailTireSize))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailTireSize",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // An int formats with digits only unless it is negative. So only a count
                        // such as -4 is flagged, because of the '-', and zero passes.
                        if (string.IsNullOrWhiteSpace(TrailTireCount.ToString()) || TrailTireCount.ToString().All(Char.IsDigit) == false)
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "TrailTireCount",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }

                        // Red when missing, dated tomorrow or later, or more than 30 days before
                        // today. A service 31 days ago is Red.
                        if (string.IsNullOrWhiteSpace(LastService?.ToString()) || string.IsNullOrWhiteSpace(LastService?.ToString()) || LastService >= currentDate.AddDays(1) || LastService < currentDate.AddDays(-30) || LastService < new DateTime(1900, 1, 1))
                        {
                            ColorCodes.Add(new ColorCoding()
                            {
                                FieldName = "LastService",
                                FieldColor = System.Drawing.Color.Red
                            });
                        }
                        else
                        {
                            // Reached only inside the accepted 30-day window. A service 25 days
                            // ago gets Orange, while one 20 days ago gets nothing.
                            if (LastService < currentDate.AddDays(-23))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "LastService",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }

                        //Expiring in 30 days
                        if (ColorCodes.Where(a => a.FieldName == "TrailRegExpDate").Count() < 1)
                        {
                            // Past the Red check, the date is already after today, so Orange here
                            // means expiry within the next 30 days. Expiring in 20 days gives
                            // Orange; expiring in 45 days gives nothing.
                            if (TrailRegExpDate <= currentDate.AddDays(30))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "TrailRegExpDate",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }

                        //Expiring in 30 days
                        if (ColorCodes.Where(a => a.FieldName == "TrailInspectionDate").Count() < 1)
                        {
                            // The cutoff is one year back plus 30 days, about 335 days ago. An
                            // inspection 350 days ago is at or before it and gets Orange, while
                            // one 300 days ago does not.
                            if (TrailInspectionDate <= currentDate.AddYears(-1).AddDays(30))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "TrailInspectionDate",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }

                        //Expiring in 30 days
                        if (ColorCodes.Where(a => a.FieldName == "TrailInspectionStateDate").Count() < 1)
                        {
                            // Uses the same 335-day cutoff for the state inspection.
                            if (TrailInspectionStateDate <= currentDate.AddYears(-1).AddDays(30))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "TrailInspectionStateDate",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }

                        //Expiring in 30 days
                        if (ColorCodes.Where(a => a.FieldName == "TrailInsuredThru").Count() < 1)
                        {
                            // Coverage ending within the next 30 days gets Orange. Coverage ending
                            // today or earlier was already Red, so it is skipped here.
                            if (TrailInsuredThru <= currentDate.AddDays(30))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "TrailInsuredThru",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }

                        //Expiring in 30 days
                        if (ColorCodes.Where(a => a.FieldName == "TrailInsuredLiabilityThru").Count() < 1)
                        {
                            // Uses the same 30-day warning as TrailInsuredThru.
                            if (TrailInsuredLiabilityThru <= currentDate.AddDays(30))
                            {
                                ColorCodes.Add(new ColorCoding()
                                {
                                    FieldName = "TrailInsuredLiabilityThru",
                                    FieldColor = System.Drawing.Color.Orange
                                });
                            }
                        }
                    }

                    // A new list is built on each read, so a caller that changes it does not
                    // affect the trailer or later reads.
                    return ColorCodes;
                }
            }

            /// <summary>
            /// One flag. It is either a whole-row color, with ColorCodeRow true and FieldName
            /// unset, or a single field color whose FieldName equals the property name exactly, so
            /// it can be passed to the indexer.
            /// </summary>
            public class ColorCoding
            {
                public string FieldName { get; set; }
                public System.Drawing.Color FieldColor { get; set; }
                public Boolean ColorCodeRow { get; set; }
            }

            /// <summary>
            /// Looks up a public property by its exact, case-sensitive name. An unknown name makes
            /// GetProperty return null, and the call then throws a NullReferenceException. The
            /// setter also needs a value assignable to the property's type.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }

                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One maintenance entry. Dates other than Date and Next_Service_Date are kept as strings,
        /// and there is no validation beyond the blank check in isMissing.
        /// </summary>
        public class MaintenanceRecords
        {
            public long MaintenanceID { get; set; }
            public DateTime Date { get; set; }
            public string Truck_Number { get; set; }
            public double Odometer { get; set; }
            public string Type_of_Service { get; set; }
            public string Maintenance_Description { get; set; }
            public string Service_Center { get; set; }
            public string City_State { get; set; }
            public DateTime Next_Service_Date { get; set; }
            public string Document { get; set; }
            public string MC_Number { get; set; }
            public string submissionDate { get; set; }
            public string submittedBy { get; set; }
            public double Amount_Paid { get; set; }
            public string Dept { get; set; }
            public string ChartOfAccNumber { get; set; }

            /// <summary>
            /// Returns the display names of the blank fields joined by newlines, in the order
            /// checked, or an empty string when nothing is blank.
            /// </summary>
            public string isMissing
            {
                get
                {
                    List<string> MissingFields = new List<string>();

                    // Each property name is passed through
                    // format.ReplaceCamelCaseUnderScoreWithSpace, and a null result becomes an
                    // empty string, so the joined list never holds null.
                    if (string.IsNullOrWhiteSpace(MaintenanceID.ToString())) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("MaintenanceID") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Date.ToString())) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Date") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Truck_Number)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Truck_Number") ?? ""); }

                    // Odometer, like MaintenanceID, Date, Next_Service_Date and Amount_Paid, is a
                    // value type whose ToString always yields text. So only the string properties
                    // can ever appear in the result.
                    if (string.IsNullOrWhiteSpace(Odometer.ToString())) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Odometer") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Type_of_Service)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Type_of_Service") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Maintenance_Description)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Maintenance_Description") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Service_Center)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Service_Center") ?? ""); }
                    if (string.IsNullOrWhiteSpace(City_State)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("City_State") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Next_Service_Date.ToString())) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Next_Service_Date") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Document)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Document") ?? ""); }
                    if (string.IsNullOrWhiteSpace(MC_Number)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("MC_Number") ?? ""); }
                    if (string.IsNullOrWhiteSpace(submissionDate)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("submissionDate") ?? ""); }
                    if (string.IsNullOrWhiteSpace(submittedBy)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("submittedBy") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Amount_Paid.ToString())) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Amount_Paid") ?? ""); }
                    if (string.IsNullOrWhiteSpace(Dept)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("Dept") ?? ""); }
                    if (string.IsNullOrWhiteSpace(ChartOfAccNumber)) { MissingFields.Add(format.ReplaceCamelCaseUnderScoreWithSpace("ChartOfAccNumber") ?? ""); }

                    return string.Join("\n", MissingFields);
                }

            }

            /// <summary>
            /// Uses the same reflection lookup as the trailer indexer, with the same exception on
            /// an unknown name.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }

                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// One inspection row. Points, InspectionDate and TimeWeight are strings while
        /// SeverityWeight is an int, and ViolationDetail carries its detail rows as a DataTable.
        /// </summary>
        public class SMSViolations
        {
            public int InspID { get; set; }
            public string Points { get; set; }
            public string InspectionDate { get; set; }
            public string Number { get; set; }
            public string State { get; set; }
            public string PlateNumber { get; set; }
            public string PlateState { get; set; }
            public string Type { get; set; }
            public int SeverityWeight { get; set; }
            public string TimeWeight { get; set; }
            public string TruckNumber { get; set; }
            public string DriverNumber { get; set; }
            public string SMSWebDocument { get; set; }
            public bool hasViolation { get; set; }

            public DataTable ViolationDetail { get; set; }

            public string isMissing
            {
                get
                {
                    List<string> MissingFields = new List<string>();

                    return string.Join("\n", MissingFields);
                }

            }

            /// <summary>
            /// Uses the same reflection lookup as the other indexers and fails the same way on an
            /// unknown name.
            /// </summary>
            public object this[string propertyName]
            {
                get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }

                set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
            }
        }

        /// <summary>
        /// A plain record with no logic. MobileLastActive and UpdatedAt are strings, so any date
        /// comparison needs parsing first.
        /// </summary>
        public class DriversFromELD
        {
            public long ELDDriverID { get; set; }
            public string Email { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Phone { get; set; }
            public string CarrierName { get; set; }
            public string Cycle { get; set; }
            public string UserName { get; set; }
            public string DriverNumber { get; set; }
            public string DutyStatus { get; set; }
            public string LicenseNumber { get; set; }
            public string LicenseState { get; set; }
            public bool YardMove { get; set; }
            public bool PersonalConveyance { get; set; }
            public string MobileLastActive { get; set; }
            public string Role { get; set; }
            public string Status { get; set; }
            public string UpdatedAt { get; set; }
        }

        /// <summary>
        /// Every value is a string, including the pay percentages and mileage rates, so callers
        /// must parse them before doing arithmetic.
        /// </summary>
        public class DriversForSetup
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string CellPhone { get; set; }
            public string EmailAddress { get; set; }
            public string DriverLicense { get; set; }
            public string DriverLicenseState { get; set; }
            public string DriverNumber { get; set; }
            public string FullName { get; set; }
            public string DispatchPercent { get; set; }
            public string DriverPayPercent { get; set; }
            public string HiredMileageRate { get; set; }
            public string DeadHeadMileageRate { get; set; }
            public string FreeDeadHeadMiles { get; set; }
            public string CurrentPayPlan { get; set; }
            public string unik_Field_Added { get; set; }
            public string MC_Number { get; set; }
            public string ELD_UserName { get; set; }
            public string ELD_DriverID_Number { get; set; }
            public string showLoadAmount { get; set; }

        }

        /// <summary>
        /// A plain record that carries driver fields (ELDDriverID, DriverNumber and names) beside
        /// the truck's own fields.
        /// </summary>
        public class TrucksFromELD
        {
            public long ELDTruckID { get; set; }
            public string CarrierID { get; set; }
            public string TruckNumber { get; set; }
            public string VIN { get; set; }
            public string Make { get; set; }
            public string Model { get; set; }
            public string Year { get; set; }
            public string PlateNumber { get; set; }
            public string PlateState { get; set; }
            public string ELD_Device { get; set; }
            public string ELD_DeviceModel { get; set; }
            public long ELDDriverID { get; set; }
            public string DriverNumber { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
        }

        /// <summary>
        /// Every value is a string, so TrTireCount can hold text, unlike the int tire count on
        /// SafetyTrailers.
        /// </summary>
        public class TrucksForSetup
        {
            public string TrVIN { get; set; }
            public string TrMake { get; set; }
            public string TrModel { get; set; }
            public string TrRegistration { get; set; }
            public string TrYear { get; set; }
            public string TrNumber { get; set; }
            public string TrMC { get; set; }
            public string TrKey { get; set; }
            public string TrTireSize { get; set; }
            public string TrTireCount { get; set; }

            public string ELD_ID { get; set; }
            public string ELD_Provider { get; set; }
            public string ELD_TruckID_Number { get; set; }
            public string TrStateReg { get; set; }
            public string TrServiceIntervals { get; set; }
        }

        public partial class VehiclesQuery
        {
            /// <summary>
            /// Filter trucks that have been updated after this date-time.
            /// </summary>
            public string updated_after { get; set; }
            /// <summary>
            /// Built fresh from the current properties on each read, with no leading "?" and no URL
            /// encoding of values. For example, driver_ids "12, 34" with per_page 50 and page_no 1
            /// gives "driver_ids=12&amp;driver_ids=34&amp;per_page=50&amp;page_no=1".
            /// </summary>
            public string queryString
            {
                get
                {
                    List<string> queryParts = new List<string>();
                    if (!string.IsNullOrWhiteSpace(driver_ids))
                    {
                        // Each comma-separated entry becomes its own parameter after trimming.
                        // "12,,34" therefore also emits an empty "driver_ids=".
                        string[] driverList = driver_ids.Split(',');
                        foreach (var d in driverList) { queryParts.Add("driver_ids=" + d.Trim()); }
                    }

                    // fuel_type is appended exactly as stored, without trimming.
                    if (!string.IsNullOrWhiteSpace(fuel_type)) { queryParts.Add("fuel_type=" + fuel_type); }
                    if (!string.IsNullOrWhiteSpace(updated_after))
                    {
                        DateTime parsedDate;
                        // TryParse uses the current culture. An unparseable value silently falls
                        // back to seven days before the current UTC time. The yyyyMMdd format
                        // keeps only the eight-digit date and drops any time part.
                        queryParts.Add("updated_after=" + string.Format("{0:yyyyMMdd}", DateTime.TryParse(updated_after, out parsedDate) ? parsedDate : DateTime.UtcNow.AddDays(-7)));
                    }

                    // These two are always appended, so the result is never empty even when every
                    // filter is blank.
                    queryParts.Add("per_page=" + per_page);
                    queryParts.Add("page_no=" + page_no);
                    return string.Join("&", queryParts);
                }
            }
            /// <summary>
            /// OPTIONAL This is the actual timezone for the company.
            /// </summary>
            public string X_Time_Zone { get; set; }

            /// <summary>
            /// Neither API_Key nor X_Time_Zone is written into queryString.
            /// </summary>
            public string API_Key { get; set; }

        }

    }
}
