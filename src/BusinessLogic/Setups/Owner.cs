/*
 * Adds owner-operator details to Person: pay plan and company links, compliance dates, app and
 * fuel card credentials, and an OwnerKey built from the inherited MC_Number. Every driving-time
 * and days-left figure is measured from _rightNow, which is set once when the object is created,
 * so a long-lived instance reports figures as of its creation.
 */
using System;
using ELNEBEX.BusinessLogic.settlements;

namespace ELNEBEX.BusinessLogic.Setups
{
    public class Owner:Person
    {
        public string OwnerNumber { get; set; }
        public settlements.PayPlan PayPlanInfo { get; set; }
        public Company CompanyInfo { get; set; }
        private string yearsAsADriver;
        /// <summary>
        /// Aliases the inherited driver licence issue date, as LicenseExpiryDate does for the
        /// expiry date.
        /// </summary>
        public DateTime LicenseFirstDate { get { return DriverLicenseIssueDate; } }
        private String licenseFirstDate;
        public DateTime MedicalCardExpiryDate { get; set; }
        public DateTime LicenseExpiryDate { get { return DriverLicenseExpiryDate; } }
        public DateTime MVRExpiryDate { get; set; }
        public DateTime CertificateOfViolationsDate { get; set; }
        public DateTime DrugAndAlcoholClearingDate { get; set; }
        public string YearsAsADriver
        {
            get
            {
                string drivingTime = "";
                try
                {
                    // Years use 365.25-day years and months use 30.4375-day months, both
                    // truncated, e.g. 800 days gives 2 years and 69.5 leftover days, which is 2
                    // months, so "2 years 2 months".
                    int years = (int)((_rightNow - LicenseFirstDate).TotalDays / 365.25);
                    int months = (int)(((_rightNow - LicenseFirstDate).TotalDays % 365.25) / 30.4375);
                    drivingTime = string.Format("{0} year{1} {2} month{3}", years, years == 1 ? "" : "s", months, months == 1 ? "" : "s");
                }
                catch { }
                return drivingTime;
            }
        }
        public int DaysToExpiration_Licence 
        {
            get
            {
                // Whole days left, truncated; negative once the date has passed.
                return (int)(LicenseExpiryDate - _rightNow).TotalDays;
            }
        }
        public int DaysToExpiration_Medical
        {
            get
            {
                return (int)(MedicalCardExpiryDate - _rightNow).TotalDays;
            }
        }
        public int DaysToExpiration_MVR
        {
            get
            {
                return (int)(MVRExpiryDate - _rightNow).TotalDays;
            }
        }
        public int DaysToExpiration_CertificateOfViolations
        {
            get
            {
                int daysLeft=0;
                // A date within the past year counts down to its anniversary, e.g. 100 days ago
                // gives about 265; any other date gives plain days to it, so a date 400 days ago
                // gives -400.
                if (CertificateOfViolationsDate < _rightNow && CertificateOfViolationsDate.AddYears(1) > _rightNow)
                {
                    daysLeft = (int)(CertificateOfViolationsDate.AddYears(1) - _rightNow).TotalDays;
                }
                else { daysLeft = (int)(CertificateOfViolationsDate - _rightNow).TotalDays; }

                return daysLeft;
            }
        }
        public int DaysToExpiration_DrugAndAlcoholClearing
        {
            get
            {
                int daysLeft = 0;
                // Same one-year rule as the certificate of violations figure.
                if (DrugAndAlcoholClearingDate < _rightNow && DrugAndAlcoholClearingDate.AddYears(1) > _rightNow)
                {
                    daysLeft = (int)(DrugAndAlcoholClearingDate.AddYears(1) - _rightNow).TotalDays;
                }
                else { daysLeft = (int)(DrugAndAlcoholClearingDate - _rightNow).TotalDays; }

                return daysLeft;
            }
        }
        public string AppPassWord { get; set; }
        public string ELD_UserName { get; set; }
        public string ELD_DriverID { get; set; }
        public string fuelCard1 { get; set; }
        public string fuelCard1_By { get; set; }
        public string fuelCard2 { get; set; }
        public string fuelCard2_By { get; set; }
        public string DBA_Name { get; set; }
        public string EIN_Number { get; set; }
        /// <summary>
        /// Captured once at construction; every computed figure above uses this instant, not the
        /// time of the call.
        /// </summary>
        DateTime _rightNow = DateTime.Now;
        public string OwnerKey
        {
            get
            {
                // Joins the inherited MC_Number and OwnerNumber with an underscore, e.g.
                // "123456_7"; a null part contributes an empty string.
                return this.MC_Number + "_" + OwnerNumber;
            }
        }
        public Owner()
        {

        }
    }
}
