/*
 * Validates a load record with FluentValidation: required fields, lengths, allowed characters,
 * four-part stop addresses, and that the broker, dispatcher, driver, truck and trailer values
 * match rows in cached master tables. The constructor registers one rule chain per property. Each
 * chain uses CascadeMode.Stop, so the cheap emptiness and length checks fail first and no table
 * lookup runs for such values. Lookup predicates load their master table into a static Helper
 * field when it is null or empty, then reuse it. Each lookup also stores in an instance flag
 * whether the matched row is active, and the next predicate in the same chain returns that flag,
 * so the two checks must stay adjacent and in that order.
 */
using FluentValidation;
using ELNEBEX.BusinessLogic.formats;
using System;
using System.Linq;

namespace ELNEBEX.BusinessLogic.validate
{
    /// <summary>
    /// Rules are declared in the constructor; callers run them through the Validate methods
    /// inherited from AbstractValidator, which return each failure with the messages defined below.
    /// </summary>
    public class LoadValidater : AbstractValidator<Load_Data.Load>
    {
        /// <summary>
        /// Activity flags written by the BeAValid lookup predicates and read back by the matching
        /// BeAnActive predicates; each holds the result of this instance's latest lookup of that
        /// kind, and the Driver 1 and Driver 2 rules share the same driver flag.
        /// </summary>
        private bool isActiveTrailer, isActiveTruck, isActiveDriver, isActiveDispatcher;

        #region Custom Validators

        #region Predicates

        /// <summary>
        /// In the load number rule this runs only after NotEmpty and Length(3, 50) pass, so the
        /// string it receives there is not null.
        /// </summary>
        protected bool BeAValidLoadOrIDNumber(string loadNumber)
        {
            // Strips each allowed extra character from Helper's list first, so only what remains
            // is tested; if the list holds "-" and ".", then "AB-12.3" becomes "AB123" and passes,
            // while "AB#12" keeps "#" and fails.
            foreach (var character in Helper.load_and_other_number_allowed_additional_characters)
                loadNumber = loadNumber.Replace(character, "");

            // All returns true on an empty sequence, so a value made up only of allowed extra
            // characters also passes.
            return loadNumber.All(char.IsLetterOrDigit);
        }

        /// <summary>
        /// Accepts letters separated by single spaces or hyphens: "Mary-Ann Lee" reduces to
        /// "MaryAnnLee" and passes, while "O'Neil" fails on the apostrophe.
        /// </summary>
        protected bool BeAValidName(string nameEntry)
        {
            // Double spaces are rejected here, before stripping, because once all spaces are
            // removed below they could no longer be detected.
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return false;

            nameEntry = nameEntry.Replace(" ", "");
            nameEntry = nameEntry.Replace("-", "");

            // Unlike the number checks, digits are not allowed here; char.IsLetter also accepts
            // letters outside the Latin alphabet.
            return nameEntry.All(char.IsLetter);
        }

        /// <summary>
        /// The character test runs on a stripped copy, but the table lookup uses the original text,
        /// so a broker must match BrName as typed, punctuation and spacing included.
        /// </summary>
        protected bool BeAValidBrokerName(string nameEntry)
        {
            bool isValid = false;

            // Blank text or any run of two spaces fails before the character test and before the
            // broker table is touched.
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return isValid;

            string pureName = nameEntry;

            // Uses a separate broker list of extra characters, not the one used for load,
            // dispatcher, driver, truck and trailer numbers.
            foreach (var character in Helper.broker_name_allowed_additional_characters)
                pureName = pureName.Replace(character, "");

            // A character outside letters, digits and the broker list ends the check here, so the
            // database is never queried for such a name.
            if (!pureName.All(char.IsLetterOrDigit))
                return isValid;

            // Helper.master_Brokers is a shared cache. When it is null or has no rows it is filled
            // from tblBrokers and stored back, so later calls reuse it. If the broker table is
            // empty, it is queried again on each call.
            var dataTable = Helper.master_Brokers;
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                Helper.master_Brokers = DataAccess.getData.get_dt("SELECT * FROM tblBrokers ORDER BY BrName ASC");
                dataTable = Helper.master_Brokers;
            }

            // Single quotes are doubled because DataTable.Select parses a filter expression whose
            // string literals are quoted with '; "O'Brien Freight" becomes BrName = 'O''Brien
            // Freight'.
            var matchingRows = dataTable.Select("BrName = '" + nameEntry.Replace("'", "''") + "'");

            // Any number of matching rows counts as set up; brokers have no activity flag.
            if (matchingRows.Count() > 0)
            {
                isValid = true;
                return isValid;

            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Checks only the shape of an address: a blank value passes, which lets stops 3 to 12 be
        /// left empty, while Stop1 and Stop2 are caught earlier by NotEmpty.
        /// </summary>
        protected bool BeAValidFullAddress(string addressEntry)
        {
            if (string.IsNullOrWhiteSpace(addressEntry))
                return true;

            // A filled address must split into exactly four comma-separated parts, as in "120 MAIN
            // ST STE 200, DALLAS, TX 75242, USA" or "*, DALLAS, TX 75242, USA"; a street holding
            // its own comma gives five parts and fails. Nothing checks that the parts name real
            // places.
            if (addressEntry.Split(',').Length != 4)
                return false;

            return true;
        }

        /// <summary>
        /// Works in the same three stages as the driver, truck and trailer predicates. It rejects
        /// blank or double-spaced text, then requires letters, digits or allowed extras. Last, it
        /// looks the value up in a cached master table and sets the activity flag as a side effect.
        /// </summary>
        protected bool BeAValidDispatcher(string nameEntry)
        {
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return false;

            string pureName = nameEntry;

            // Shares the load number list of extra characters, so dispatcher numbers allow the
            // same punctuation as load numbers.
            foreach (var character in Helper.load_and_other_number_allowed_additional_characters)
                pureName = pureName.Replace(character, "");

            if (!pureName.All(char.IsLetterOrDigit))
                return false;

            // Lazy cache in a shared Helper field, filled through getDataInputs whenever it is
            // null or has no rows.
            var dataTable = Helper.master_Dispatchers;
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                Helper.master_Dispatchers = new DataAccess.getData.getDataInputs("Dispatchers", null, "").OutPutTable;
                dataTable = Helper.master_Dispatchers;
            }

            // Matched against sStaffNumber, so the rule expects the dispatcher's staff number;
            // quotes are doubled for the DataTable filter syntax.
            var matchingRows = dataTable.Select("sStaffNumber = '" + nameEntry.Replace("'", "''") + "'");

            if (matchingRows.Count() > 0)
            {
                var row = matchingRows[0];

                DateTime endDate;
                // The TryParse result is discarded; when parsing fails, endDate is left as
                // DateTime.MinValue.
                DateTime.TryParse(row["sEndDate"].ToString(), out endDate);

                // A dispatcher counts as active when the end date cell is blank, unparseable, or
                // earlier than the cutoff built as new DateTime(2000, 1, 1); any parsed end date
                // on or after that cutoff makes the flag false. Only the first matching row
                // decides.
                if (string.IsNullOrWhiteSpace(row["sEndDate"].ToString()) || endDate < new DateTime(2000, 1, 1))
                {
                    isActiveDispatcher = true;
                }
                else
                {
                    isActiveDispatcher = false;
                }

                return true;
            }
            else if (nameEntry.ToLower() == "unassigned")
            {
                // The literal "unassigned", in any letter case, is accepted as a placeholder and
                // treated as active, but only when no table row already matched.
                isActiveDispatcher = true;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Driver numbers are matched against DriverNumber in Helper.master_Drivers. The shared
        /// isActiveDriver flag is set here, and the driver rules read it right after this call.
        /// </summary>
        protected bool BeAValidDriver(string nameEntry)
        {
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return false;

            string pureName = nameEntry;

            foreach (var character in Helper.load_and_other_number_allowed_additional_characters)
                pureName = pureName.Replace(character, "");

            if (!pureName.All(char.IsLetterOrDigit))
                return false;

            var dataTable = Helper.master_Drivers;
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                Helper.master_Drivers = new DataAccess.getData.getDataInputs("Drivers", null, "").OutPutTable;
                dataTable = Helper.master_Drivers;
            }

            // Quotes in the driver number are doubled so the DataTable filter expression stays a
            // single string literal.
            var matchingRows = dataTable.Select("DriverNumber = '" + nameEntry.Replace("'", "''") + "'");

            if (matchingRows.Count() > 0)
            {
                var row = matchingRows[0];

                DateTime endDate;
                // A failed parse leaves DateTime.MinValue, which is below the cutoff, so an
                // unreadable EndDate counts as active just like an empty one.
                DateTime.TryParse(row["EndDate"].ToString(), out endDate);

                if (string.IsNullOrWhiteSpace(row["EndDate"].ToString()) || endDate < new DateTime(2000, 1, 1))
                {
                    isActiveDriver = true;
                }
                else
                {
                    isActiveDriver = false;
                }

                return true;
            }
            else if (nameEntry.ToLower() == "unassigned")
            {
                isActiveDriver = true;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Truck numbers are matched against TrNumber in Helper.master_Trucks, and TrEndDate
        /// decides isActiveTruck by the same blank-or-before-cutoff rule as dispatchers and
        /// drivers.
        /// </summary>
        protected bool BeAValidTruck(string nameEntry)
        {
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return false;

            string pureName = nameEntry;

            foreach (var character in Helper.load_and_other_number_allowed_additional_characters)
                pureName = pureName.Replace(character, "");

            if (!pureName.All(char.IsLetterOrDigit))
                return false;

            var dataTable = Helper.master_Trucks;
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                Helper.master_Trucks = new DataAccess.getData.getDataInputs("Trucks", null, "").OutPutTable;
                dataTable = Helper.master_Trucks;
            }

            // A truck number that matches no row and is not "unassigned" fails as not set up.
            var matchingRows = dataTable.Select("TrNumber = '" + nameEntry.Replace("'", "''") + "'");

            if (matchingRows.Count() > 0)
            {
                var row = matchingRows[0];

                DateTime endDate;
                DateTime.TryParse(row["TrEndDate"].ToString(), out endDate);

                if (string.IsNullOrWhiteSpace(row["TrEndDate"].ToString()) || endDate < new DateTime(2000, 1, 1))
                {
                    isActiveTruck = true;
                }
                else
                {
                    isActiveTruck = false;
                }

                return true;
            }
            else if (nameEntry.ToLower() == "unassigned")
            {
                isActiveTruck = true;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Trailer numbers are matched against TrailNumber and TrailEndDate. Besides "unassigned",
        /// any unmatched value that contains "hook" in any letter case is also accepted and treated
        /// as active.
        /// </summary>
        protected bool BeAValidTrailer(string nameEntry)
        {
            if (string.IsNullOrWhiteSpace(nameEntry) || nameEntry.Contains("  "))
                return false;

            string pureName = nameEntry;

            foreach (var character in Helper.load_and_other_number_allowed_additional_characters)
                pureName = pureName.Replace(character, "");

            if (!pureName.All(char.IsLetterOrDigit))
                return false;

            var dataTable = Helper.master_Trailers;
            if (dataTable == null || dataTable.Rows.Count < 1)
            {
                Helper.master_Trailers = new DataAccess.getData.getDataInputs("Trailers", null, "").OutPutTable;
                dataTable = Helper.master_Trailers;
            }

            var matchingRows = dataTable.Select("TrailNumber = '" + nameEntry.Replace("'", "''") + "'");

            if (matchingRows.Count() > 0)
            {
                var row = matchingRows[0];

                DateTime endDate;
                DateTime.TryParse(row["TrailEndDate"].ToString(), out endDate);

                if (string.IsNullOrWhiteSpace(row["TrailEndDate"].ToString()) || endDate < new DateTime(2000, 1, 1))
                {
                    isActiveTrailer = true;
                }
                else
                {
                    isActiveTrailer = false;
                }

                return true;
            }
            else if (nameEntry.ToLower().Contains("hook") || nameEntry.ToLower() == "unassigned")
            {
                // For example "HOOK-4821" or "4821-hook" reach this branch once their characters
                // pass the allowed-character check above, whether or not a trailer with that
                // number exists.
                isActiveTrailer = true;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// The four BeAnActive predicates ignore their argument and return the flag left by the
        /// lookup predicate just before them in the same chain. When that lookup runs and fails,
        /// CascadeMode.Stop ends the chain before the flag is read.
        /// </summary>
        protected bool BeAnActiveDispatcher(string nameEntry)
        {
            return isActiveDispatcher;
        }
        protected bool BeAnActiveDriver(string nameEntry)
        {
            return isActiveDriver;
        }
        protected bool BeAnActiveTruck(string nameEntry)
        {
            return isActiveTruck;
        }
        protected bool BeAnActiveTrailer(string nameEntry)
        {
            return isActiveTrailer;
        }

        /// <summary>
        /// Ignores its argument and reads the static Helper.otherAmount1Title and
        /// Helper.otherAmount1, so these must hold the values of the load being checked before
        /// validation runs.
        /// </summary>
        protected bool BeNotZeroOtherAmountAndTitle(string title)
        {
            // Fails only when a title is present and the amount is exactly 0, such as title
            // "Lumper" with amount 0; a blank title passes whatever the amount.
            if (!string.IsNullOrWhiteSpace(Helper.otherAmount1Title) && Helper.otherAmount1 == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Passes only when the settlement statement is blank; any non-blank statement fails.
        /// </summary>
        protected bool BeSameDriverAsSettled(string driverSettlementStatement)
        {
            if (!string.IsNullOrWhiteSpace(driverSettlementStatement))
                return false;

            return true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Each RuleFor chain is evaluated in declaration order. {PropertyName}, {PropertyValue}
        /// and {TotalLength} in the messages are filled in by FluentValidation when a check fails.
        /// </summary>
        public LoadValidater()
        {
            #region Basic Validations

            #region Load Number

            // The load number must be non-empty, 3 to 50 characters long, and contain only
            // letters, digits and Helper's allowed extras; a two-character value reports only the
            // length error because of the Stop cascade.
            RuleFor(l => l.LoadNumber).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("{PropertyName} is empty")
                .Length(3, 50).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidLoadOrIDNumber).WithMessage("{PropertyName} contains invalid characters.\n"
                                            + " Allowed characters are letters, numbers and [.-]\n\n");

            #endregion

            #region Broker

            // Only a non-empty broker name of 3 to 75 characters reaches BeAValidBrokerName, so
            // the table load and lookup are skipped for shorter or longer input.
            RuleFor(l => l.LoadBroker).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("{PropertyName} is empty")
                .Length(3, 75).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidBrokerName).WithName("Broker").WithMessage("{PropertyName}  {PropertyValue} is not setup.\n"
                                                + " Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");

            #endregion

            #region Stops

            // Stop1 and Stop2 are required, and NotEmpty runs first, so BeAValidFullAddress never
            // sees their blank values.
            RuleFor(l => l.Stop1).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("{PropertyName} is empty.\n A load should have at least 2 stops")
                .Length(3, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop2).Cascade(CascadeMode.Stop)
                .NotEmpty().WithMessage("{PropertyName} is empty.\n A load should have at least 2 stops")
                .Length(3, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            // Stops 3 to 12 are optional: both Length(0, 100) and BeAValidFullAddress accept a
            // blank value, while a filled one must be at most 100 characters and have four comma
            // parts.
            RuleFor(l => l.Stop3).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop4).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop5).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop6).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop7).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop8).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop9).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop10).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop11).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            RuleFor(l => l.Stop12).Cascade(CascadeMode.Stop)
                .Length(0, 100).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithMessage("\n*********** {PropertyName} ***********\n\n"
                                                       + "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n"
                                                       + " The address should be in the format of: \n\n"
                                                       + " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n"
                                                       + "    or \n"
                                                       + " *, DALLAS, TX 75242, USA\n\n");

            #endregion

            #region Dispatchers

            // The lookup and the activity check run back to back, so BeAnActiveDispatcher reads
            // the flag set for this value; a dispatcher that is found but has ended gets the "not
            // Active" message, not "not setup".
            RuleFor(l => l.LoadDispatcher).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Dispatcher Number").WithMessage("{PropertyName} is empty")
                .Length(2, 75)
                .WithName("Dispatcher Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid.\n"
                                                           + " The number is either too short or too long")
                .Must(BeAValidDispatcher)
                .WithName("Dispatcher Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n"
                                                          + " Please make sure to use a {PropertyName} that has already been setup or setup a new one.")
                .Must(BeAnActiveDispatcher)
                .WithName("Dispatcher Number")
                .WithMessage("{PropertyName} {PropertyValue} is not Active and therefore will not be saved.\n"
                             + "Only Active dispatchers can be saved.\n\n");

            #endregion

            #region Drivers

            // Driver 1 is required; its lookup writes isActiveDriver, which BeAnActiveDriver reads
            // immediately afterwards in this chain.
            RuleFor(l => l.LoadDriver1).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Driver 1 Number").WithMessage("{PropertyName} is empty")
                .Length(2, 75)
                .WithName("Driver 1 Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidDriver)
                .WithName("Driver 1 Number")
                .WithMessage("{PropertyName} {PropertyValue} is not setup.\n"
                             + " Please make sure to use a {PropertyName} that has already been setup or setup a new one.")
                .Must(BeAnActiveDriver).WithName("Driver 1 Number")
                .WithMessage("{PropertyName} {PropertyValue} is not Active and therefore will not be saved.\n"
                             + "Only Active drivers can be saved.\n\n");

            // Driver 2 is optional. By default FluentValidation applies a When to each validator
            // declared before it in the chain, so the second When covers both the length check and
            // the lookup, and a blank value skips them.
            RuleFor(l => l.LoadDriver2).Cascade(CascadeMode.Stop)
                .Length(2, 75)
                .When(a => !string.IsNullOrWhiteSpace(a.LoadDriver2))
                .WithName("Driver 2 Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidDriver)
                .When(a => !string.IsNullOrWhiteSpace(a.LoadDriver2))
                .WithName("Driver 2 Number")
                .WithMessage("{PropertyName} {PropertyValue} is not setup.\n"
                             + " Please make sure to use a {PropertyName} that has already been setup or setup a new one.")
                .Must(BeAnActiveDriver)
                .WithName("Driver 2 Number")
                .WithMessage("{PropertyName} {PropertyValue} is not Active and therefore will not be saved.\n"
                             + "Only Active drivers can be saved.\n\n");

            #endregion

            #region Trucks

            // The truck is required; the lookup sets isActiveTruck, and the next Must returns it,
            // so a known but ended truck fails on the activity message.
            RuleFor(l => l.LoadTruck).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Truck Number").WithMessage("{PropertyName} is empty")
                .Length(2, 75).WithName("Truck Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidTruck).WithName("Truck Number")
                .WithMessage("{PropertyName} {PropertyValue} is not setup.\n"
                             + " Please make sure to use a {PropertyName} that has already been setup or setup a new one.")
                .Must(BeAnActiveTruck).WithName("Truck Number")
                .WithMessage("{PropertyName} {PropertyValue} is not Active and therefore will not be saved.\n"
                             + "Only Active trucks can be saved.\n\n");

            // The "not setup" message points users to the HOOK form that BeAValidTrailer accepts
            // for trailers without a table row.
            RuleFor(l => l.LoadTrailer).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Trailer Number").WithMessage("{PropertyName} is empty")
                .Length(2, 75).WithName("Trailer Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidTrailer).WithName("Trailer Number")
                .WithMessage("{PropertyName} {PropertyValue} is not setup.\n"
                             + " Please make sure to use a {PropertyName} that has already been setup or setup a new one.\n"
                             + " If you are using different trailers e.g. for Power only, you can enter the trailer number {PropertyValue} as HOOK-{PropertyValue} or {PropertyValue}-HOOK i.e. include the word HOOK for the trailer number.")
                .Must(BeAnActiveTrailer).WithName("Trailer Number")
                .WithMessage("{PropertyName} {PropertyValue} is not Active and therefore will not be saved.\n"
                             + "Only Active trailers can be saved.\n\n");

            #endregion

            #region Other Amount

            // The Must never inspects LoadOther1 itself; it reads Helper fields instead. Helper's
            // title is joined into the message once, when the constructor runs, so the message
            // shows the title Helper held at that moment.
            RuleFor(l => l.LoadOther1).Cascade(CascadeMode.Stop)
                .Must(BeNotZeroOtherAmountAndTitle).WithName("Other Amount")
                .WithMessage("{PropertyName} should not be $ 0.00"
                             + " when Other Title is '" + Helper.otherAmount1Title + "'.\n"
                             + " Please enter an amount, greater or smaller than $ 0.00"
                             + ", or remove the Other Title info (" + Helper.otherAmount1Title + ").\n\n");


            // A title is required only when LoadOther1, converted by format.moneyFormat_to_db and
            // parsed as a double, is not 0: an amount that converts to 25 needs a title, one that
            // converts to 0 does not. The amount in the message is formatted once, at
            // construction.
            RuleFor(l => l.LoadOtherTitle1).Cascade(CascadeMode.Stop)
                .NotEmpty()
                .When(a => double.Parse(format.moneyFormat_to_db(a.LoadOther1)) != 0)
                .WithName("Other Title")
                .WithMessage("{PropertyName} is not valid or is empty - it needs to have "
                             + "a description of the 'Other Amount' of '"
                             + format.moneyFormat_to_display(Helper.otherAmount1.ToString()) + "'\n\n");

            #endregion

            #endregion
        }
    }
}
