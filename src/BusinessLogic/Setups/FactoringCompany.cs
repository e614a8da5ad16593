/*
 * Extends Company with factoring rates and fees, FTP credentials, a statement template location
 * and email-inclusion flags. Its isMissing always returns an empty string and hides Company's
 * version: a FactoringCompany read through a Company reference still runs the Company checks,
 * because the property is not virtual.
 */
namespace ELNEBEX.BusinessLogic.Setups
{
    class FactoringCompany : Company
    {
        public string FactoringCoNumber { get; set; }
        public double FactorRate { get; set; }
        public double FactorReserve { get; set; }
        public double WireFee { get; set; }
        public double OtherFee { get; set; }
        public string ftpUserName { get; set; }
        public string ftpPassword { get; set; }
        public string ftpWebPath { get; set; }
        public string CompanyCode { get; set; }
        public string FStatementTemplateLocation { get; set; }
        public string IncludeRepEmail { get; set; }
        public string IncludeCarrierEmail { get; set; }


        public string isMissing
        {
            get
            {
                string returned = "";
                
                return returned;
            }
        }
    }
}
