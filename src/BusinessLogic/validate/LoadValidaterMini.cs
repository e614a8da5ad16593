/*
 * Validates a saveLoadMini record with FluentValidation rules built once in the constructor, each
 * property chain stopping at its first failing check. Text checks strip allowed extra characters
 * and require letters or digits to remain. Broker, dispatcher, driver, truck and trailer values
 * are then looked up by exact match in master DataTables, which are reloaded through the get_
 * methods when found null or empty. Stop addresses are checked only for a count of four
 * comma-separated parts. Failures carry the display names and message templates set in the
 * constructor, with FluentValidation filling the {PropertyName}, {PropertyValue} and {TotalLength}
 * placeholders.
 */
using FluentValidation;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic.read_documents;
using System;
using System.Data;
using System.Linq;
using static ELNEBEX.Helper;

namespace ELNEBEX.BusinessLogic.validate
{
    public class LoadValidaterMini : AbstractValidator<saveLoadMini>
    {

        /// <summary>
        /// Removes every occurrence of each string in
        /// load_and_other_number_allowed_additional_characters, then requires each remaining char
        /// to be a letter or digit. All is true on an empty sequence, so an input made only of
        /// allowed extras passes. If the list holds "-", "AB-12" becomes "AB12" and passes, while
        /// "AB 12" fails on the space unless a space is listed.
        /// </summary>
        protected bool BeAValidLoadOrIDNumber(string loadNumber)
        {
            foreach (string item in load_and_other_number_allowed_additional_characters)
            {
                loadNumber = loadNumber.Replace(item, "");
            }

            return loadNumber.All(Char.IsLetterOrDigit);
        }

        /// <summary>
        /// Rejects any run of two spaces, drops single spaces and hyphens, and requires letters
        /// only, so "North-East Side" reduces to "NorthEastSide" and passes, while an apostrophe or
        /// a digit fails it.
        /// </summary>
        protected bool BeAValidName(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            nameEntry = nameEntry.Replace(" ", "");
            nameEntry = nameEntry.Replace("-", "");

            return nameEntry.All(Char.IsLetter);
        }

        /// <summary>
        /// A shape check on a stripped copy comes first, then an exact lookup of the unstripped
        /// entry in master_Brokers by BrName; both must pass for true.
        /// </summary>
        protected bool BeAValidBrokerName(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            string strippedEntry = nameEntry;
            foreach (string item in broker_name_allowed_additional_characters)
            {
                strippedEntry = strippedEntry.Replace(item, "");
            }

            if (strippedEntry.All(Char.IsLetterOrDigit))
            {
                // The table is loaded lazily: when it is null or has no rows, get_brokers is
                // called and master_Brokers is read again, so the first validation may trigger the
                // load.
                var broker_table = master_Brokers;
                if (broker_table == null || broker_table.Rows.Count < 1)
                {
                    get_brokers();
                    broker_table = master_Brokers;
                }

                // Single quotes are doubled to fit DataTable filter syntax, so X'Y is searched as
                // BrName = 'X''Y'. The original entry, not strippedEntry, is compared, so any
                // allowed extra characters must match the stored name too.
                if (broker_table.Select("BrName = '" + nameEntry.Replace("'", "''") + "'").Count() > 0)
                {
                    return true;
                }

                //if nothing has returned yet
                return false;
            }

            //if it is not valid

            return false;
        }

        /// <summary>
        /// Blank or null addresses pass, which leaves optional stops free. Otherwise only the
        /// number of comma-separated parts is checked, not their content. "120 MAIN ST STE 200,
        /// DALLAS, TX 75242, USA" splits into 4 parts and passes. "DALLAS, TX 75242" gives 2 and
        /// fails, and an extra comma inside the street gives 5 and fails.
        /// </summary>
        protected bool BeAValidFullAddress(string addressEntry)
        {
            if (string.IsNullOrWhiteSpace(addressEntry))
            {
                return true;
            }
            if (addressEntry.Split(',').Length != 4)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same shape check as BeAValidDriver and BeAValidTruck, with the load-number
        /// character list, then looks the entry up by sStaffNumber in master_Dispatchers.
        /// </summary>
        protected bool BeAValidDispatcher(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            string strippedEntry = nameEntry;
            foreach (string item in load_and_other_number_allowed_additional_characters)
            {
                strippedEntry = strippedEntry.Replace(item, "");
            }

            if (strippedEntry.All(Char.IsLetterOrDigit))
            {
                var disp_table = master_Dispatchers;
                if (disp_table == null || disp_table.Rows.Count < 1)
                {
                    get_dispatchers();
                    disp_table = master_Dispatchers;
                }

                if (disp_table.Select("sStaffNumber = '" + nameEntry.Replace("'", "''") + "'").Count() > 0)
                {
                    return true;
                }
                // This is checked after the table lookup, so the word unassigned in any letter
                // case passes even when no staff row holds it.
                if(nameEntry.ToLower() == "unassigned")
                {
                    return true;
                }
                //if nothing has returned yet
                return false;
            }

            //if it is not valid

            return false;
        }
        /// <summary>
        /// Accepts a driver number present in master_Drivers under DriverNumber, or the word
        /// unassigned in any case. The entry must first pass the double-space and character checks.
        /// </summary>
        protected bool BeAValidDriver(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            string strippedEntry = nameEntry;
            foreach (string item in load_and_other_number_allowed_additional_characters)
            {
                strippedEntry = strippedEntry.Replace(item, "");
            }

            if (strippedEntry.All(Char.IsLetterOrDigit))
            {
                var dr_table = master_Drivers;
                if (dr_table == null || dr_table.Rows.Count < 1)
                {
                    get_drivers();
                    dr_table = master_Drivers;
                }

                if (dr_table.Select("DriverNumber = '" + nameEntry.Replace("'", "''") + "'").Count() > 0)
                {
                    return true;
                }
                if (nameEntry.ToLower() == "unassigned")
                {
                    return true;
                }
                //if nothing has returned yet
                return false;
            }

            //if it is not valid

            return false;
        }

        /// <summary>
        /// Matches the entry against TrNumber in master_Trucks, loading the table through
        /// get_trucks when it is null or empty; unassigned in any case also passes.
        /// </summary>
        protected bool BeAValidTruck(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            string strippedEntry = nameEntry;
            foreach (string item in load_and_other_number_allowed_additional_characters)
            {
                strippedEntry = strippedEntry.Replace(item, "");
            }

            if (strippedEntry.All(Char.IsLetterOrDigit))
            {
                var tr_table = master_Trucks;
                if (tr_table == null || tr_table.Rows.Count < 1)
                {
                    get_trucks();
                    tr_table = master_Trucks;
                }

                if (tr_table.Select("TrNumber = '" + nameEntry.Replace("'", "''") + "'").Count() > 0)
                {
                    return true;
                }
                if (nameEntry.ToLower() == "unassigned")
                {
                    return true;
                }
                //if nothing has returned yet
                return false;
            }

            //if it is not valid

            return false;
        }

        protected bool BeAValidTrailer(string nameEntry)
        {
            if (nameEntry.Contains("  "))
            {
                return false;
            }
            string strippedEntry = nameEntry;
            foreach (string item in load_and_other_number_allowed_additional_characters)
            {
                strippedEntry = strippedEntry.Replace(item, "");
            }

            if (strippedEntry.All(Char.IsLetterOrDigit))
            {
                var trailer_table = master_Trailers;
                if (trailer_table == null || trailer_table.Rows.Count < 1)
                {
                    get_trailers();
                    trailer_table = master_Trailers;
                }

                if (trailer_table.Select("TrailNumber = '" + nameEntry.Replace("'", "''") + "'").Count() > 0)
                {
                    return true;
                }
                // Any entry containing hook in any case passes without a table match. HOOK-123 or
                // 123-HOOK is accepted provided its other characters passed the earlier character
                // check.
                if (nameEntry.ToLower().Contains("hook") || nameEntry.ToLower() == "unassigned")
                {
                    return true;
                }
                //if nothing has returned yet
                return false;
            }

            //if it is not valid

            return false;
        }

        /// <summary>
        /// The result depends only on otherAmount1Title and otherAmount1, not on the title
        /// argument. It is false when the title has non-blank text and the amount is zero, and true
        /// otherwise, including a blank title with a zero amount.
        /// </summary>
        protected bool BeNotZeroOtherAmountAndTitle(string title)
        {
            if (!string.IsNullOrWhiteSpace(otherAmount1Title))
            {
                if (otherAmount1 == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public LoadValidaterMini()
        {
            // The address message is a plain string whose braces are not interpolation holes, so
            // FluentValidation still receives {PropertyName} and {PropertyValue} to fill. The
            // $"{custom_sub_message}" uses below pass it through unchanged.
            var custom_sub_message = "\n*********** {PropertyName} ***********\n\n" +
                                "Address of {PropertyValue} is not a recognized address or is not formatted as required.\n\n" +
                                " The address should be in the format of: \n\n" +
                                " 120 MAIN ST STE 200, DALLAS, TX 75242, USA\n" +
                                "    or \n" +
                                $" *, DALLAS, TX 75242, USA\n\n";

            // CascadeMode.Stop runs validators in order and halts at the first failure. An empty
            // load number reports only the empty message, and "AB" fails Length(3, 50) without
            // reaching the character check.
            RuleFor(l => l.LoadNumber).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("{PropertyName} is empty").Length(3, 50).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidLoadOrIDNumber).WithMessage("{PropertyName} contains invalid characters.\n" +
                                " Allowed characters are letters, numbers and [.-]\n\n");

            // WithName sets the display name "Broker" used for {PropertyName}. The broker must
            // exist in master_Brokers, so an unknown but well-formed name still fails.
            RuleFor(l => l.BrName).Cascade(CascadeMode.Stop).NotEmpty().WithName("Broker").WithMessage("{PropertyName} is empty").Length(3, 75).WithName("Broker").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
               .Must(BeAValidBrokerName).WithName("Broker").WithMessage("{PropertyName}  {PropertyValue} is not setup.\n" +
               " Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");

            // The stop rules index LoadStops from 0 to 11, so the collection needs twelve entries
            // for them to evaluate. Stops 1 and 2 require 3 to 100 characters in four comma parts.
            RuleFor(l => l.LoadStops[0].Stop_Address).Cascade(CascadeMode.Stop).NotEmpty().WithName("Stop 1").WithMessage("{PropertyName} is empty.\n A load should have at least 2 stops").Length(3, 100).WithName("Stop 1").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 1").WithMessage($"{ custom_sub_message}");

            RuleFor(l => l.LoadStops[1].Stop_Address).Cascade(CascadeMode.Stop).NotEmpty().WithName("Stop 2").WithMessage("{PropertyName} is empty.\n A load should have at least 2 stops").Length(3, 100).WithName("Stop 2").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 2").WithMessage($"{ custom_sub_message}");

            // From stop 3 on, Length(0, 100) lets an empty or null address through, and
            // BeAValidFullAddress also accepts blanks. These stops are therefore optional but must
            // have four parts when filled.
            RuleFor(l => l.LoadStops[2].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 3").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 3").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[3].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 4").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 4").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[4].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 5").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 5").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[5].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 6").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 6").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[6].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 7").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 7").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[7].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 8").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 8").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[8].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 9").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 9").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[9].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 10").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 10").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[10].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 11").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 11").WithMessage($"{ custom_sub_message}");
            RuleFor(l => l.LoadStops[11].Stop_Address).Cascade(CascadeMode.Stop).Length(0, 100).WithName("Stop 12").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                .Must(BeAValidFullAddress).WithName("Stop 12").WithMessage($"{ custom_sub_message}");

            // Dispatcher, driver, truck and trailer numbers allow 2 to 75 characters before the
            // table lookup.
            RuleFor(l => l.LoadDispatcher).Cascade(CascadeMode.Stop).NotEmpty().WithName("Dispatcher Number").WithMessage("{PropertyName} is empty").Length(2, 75).WithName("Dispatcher Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid.\n The number is either too short or too long")
              .Must(BeAValidDispatcher).WithName("Dispatcher Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");

            RuleFor(l => l.LoadDriver1).Cascade(CascadeMode.Stop).NotEmpty().WithName("Driver 1 Number").WithMessage("{PropertyName} is empty").Length(2, 75).WithName("Driver 1 Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
              .Must(BeAValidDriver).WithName("Driver 1 Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");
            // Driver 2 is optional because each When applies to the validators before it in the
            // chain. An empty-string LoadDriver2 skips both the length and lookup checks, while
            // any other value must be 2 to 75 characters and exist as a driver or be unassigned.
            RuleFor(l => l.LoadDriver2).Cascade(CascadeMode.Stop).Length(2, 75).When(a => a.LoadDriver2 != "").WithName("Driver 2 Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
              .Must(BeAValidDriver).When(a => a.LoadDriver2 != "").WithName("Driver 2 Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");

            RuleFor(l => l.LoadTruck).Cascade(CascadeMode.Stop).NotEmpty().WithName("Truck Number").WithMessage("{PropertyName} is empty").Length(2, 75).WithName("Truck Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
              .Must(BeAValidTruck).WithName("Truck Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n Please make sure to use a {PropertyName} that has already been setup or setup a new one\n\n");
            // The trailer message points users to the hook form that BeAValidTrailer accepts
            // without a table match.
            RuleFor(l => l.LoadTrailer).Cascade(CascadeMode.Stop).NotEmpty().WithName("Trailer Number").WithMessage("{PropertyName} is empty").Length(2, 75).WithName("Trailer Number").WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
              .Must(BeAValidTrailer).WithName("Trailer Number").WithMessage("{PropertyName} {PropertyValue} is not setup.\n Please make sure to use a {PropertyName} that has already been setup or setup a new one.\n If you are using different trailers e.g. for Power only, you can enter the trailer number {PropertyValue} as HOOK-{PropertyValue} or {PropertyValue}-HOOK i.e. include the word HOOK for the trailer number\n\n");

        }
    }
}
