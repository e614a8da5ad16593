/*
 * Validates a driver record with FluentValidation: the constructor registers one rule chain per
 * field, and each chain calls one of the predicate methods below for checks that built-in
 * validators can't express. Every chain uses stop cascading, so a field reports at most one
 * message, and emptiness is tested before the predicate runs. BeAValidDriver also reads the shared
 * Helper.master_Drivers table, loading it on demand.
 */
using FluentValidation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ELNEBEX.BusinessLogic.validate
{
    class DriverValidater : AbstractValidator<Setups.Driver>
    {
        /// <summary>
        /// Strips hyphens and dots, then needs only letters or digits, so "AB-12.3" becomes "AB123"
        /// and passes; an empty result also passes, which is why NotEmpty runs first.
        /// </summary>
        protected bool BeAValidLoadOrIDNumber(string loadNumber)
        {
            loadNumber = loadNumber.Replace("-", "");
            loadNumber = loadNumber.Replace(".", "");

            return loadNumber.All(char.IsLetterOrDigit);
        }

        /// <summary>
        /// Rejects any double space, then strips single spaces and hyphens and needs only letters,
        /// so "Mary-Ann" passes and "Anne2" fails.
        /// </summary>
        protected bool BeAValidName(string nameEntry)
        {
            if (nameEntry.Contains("  "))
                return false;

            nameEntry = nameEntry.Replace(" ", "");
            nameEntry = nameEntry.Replace("-", "");

            return nameEntry.All(char.IsLetter);
        }

        /// <summary>
        /// Blank input passes; otherwise it needs exactly three commas, so the text splits into
        /// four parts.
        /// </summary>
        protected bool BeAValidFullAddress(string addressEntry)
        {
            if (string.IsNullOrWhiteSpace(addressEntry))
                return true;

            else if (addressEntry.Split(',').Length != 4)
                return false;

            return true;
        }

        /// <summary>
        /// Checks characters as BeAValidName does but also allows digits, then accepts the
        /// unstripped value if it matches a DriverNumber in the driver table or equals "unassigned"
        /// in any case.
        /// </summary>
        protected bool BeAValidDriver(string nameEntry)
        {
            if (nameEntry.Contains("  "))
                return false;

            string strippedName = nameEntry.Replace(" ", "").Replace("-", "");

            if (strippedName.All(char.IsLetterOrDigit))
            {
                DataTable recordsTab = Helper.master_Drivers;

                // The table is loaded from Helper only when it is missing or has no rows.
                if (recordsTab == null || recordsTab.Rows.Count < 1)
                {
                    Helper.get_drivers();
                    recordsTab = Helper.master_Drivers;
                }

                if (recordsTab.Select($"DriverNumber = '{nameEntry}'").Count() > 0)
                    return true;
                if (nameEntry.ToLower() == "unassigned")
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Matching is exact against the listed spellings, so "pErcent" fails.
        /// </summary>
        protected bool BeAValidDriverPayPlan(string payPlan)
        {
            List<string> payPlanTypes = new List<string>() { "Percent", "Mileage", "percent", "mileage" , "PERCENT", "MILEAGE"};
            if (payPlanTypes.Contains(payPlan))
                return true;

            return false;
        }

        /// <summary>
        /// Only needs an "@" and a "." anywhere in the text.
        /// </summary>
        protected bool BeAValidEmail(string email)
        {
            if (email.Contains("@") && email.Contains("."))
                return true;

            return false;
        }
       

        public DriverValidater()
        {
            #region Setups.Driver numbers

            // Length is checked before characters, so "A" fails on length and never reaches
            // BeAValidLoadOrIDNumber.
            RuleFor(l => l.DriverNumber).Cascade(CascadeMode.Stop)
                   .NotEmpty().WithMessage("{PropertyName} is empty")
                   .Length(2, 50).WithMessage("Length ({TotalLength}) of {PropertyName} is not valid")
                   .Must(BeAValidLoadOrIDNumber).WithName("Driver Number")
                   .WithMessage("{PropertyName} contains invalid characters.\n Allowed characters are letters, numbers and [.-]\n\n");
            RuleFor(l => l.PayPlanInfo.PayPlanType).Cascade(CascadeMode.Stop)
                  .NotEmpty().WithName("Driver Pay Plan").WithMessage("{PropertyName} is empty")
                  .Must(BeAValidDriverPayPlan).WithName("Driver Pay Plan")
                  .WithMessage("{PropertyName} should either be 'Percent' or 'Mileage'.\n\n");
            RuleFor(l => l.Email).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Driver Email").WithMessage("{PropertyName} is empty")
                .Must(BeAValidEmail).WithName("Driver Email")
                .WithMessage("{PropertyName} should either be a valid email.\n\n");
            RuleFor(l => l.FirstName).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Driver First Name").WithMessage("{PropertyName} is empty")
                .Must(BeAValidName).WithName("Driver First Name")
                .WithMessage("{PropertyName} should be letters only.\n\n");
            RuleFor(l => l.LastName).Cascade(CascadeMode.Stop)
                .NotEmpty().WithName("Driver Last Name").WithMessage("{PropertyName} is empty")
                .Must(BeAValidName).WithName("Driver Last Name")
                .WithMessage("{PropertyName} should be letters only.\n\n");

            #endregion

        }
    }
}
