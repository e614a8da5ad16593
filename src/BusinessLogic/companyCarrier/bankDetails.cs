/*
 * Loads the current carrier's bank settings from tblBankSettings when the object is constructed.
 * Each returned row is copied into the private fields and then into a new bankDetail added to
 * BankDetailList. The list therefore holds one entry per row, while the flat underscore properties
 * end up holding the last row's values. With no rows the list is empty and the flat properties
 * stay null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ELNEBEX.DataAccess;
namespace ELNEBEX.BusinessLogic.companyCarrier
{
    public class bankDetails
    {
        private string bankName;
        private string bankOfficialName;
        private string bankAddress;
        private string bankPhone;
        private string bankRoutingNumber;
        private string bankAccountNumber;
        private string bankLineID;
        private string bankLogo;
        private string bankLogoSettings;
        private string bankAccountType;

        private List<bankDetail> bankDetailList = null;
        /// <summary>
        /// Read from Helper.carrier on every access, so the query uses whichever carrier is current
        /// when the constructor runs.
        /// </summary>
        private static string _MC {
            get { return Helper.carrier.Item1; }
        }
        public string _BankName {
            get { return this.bankName; }
        }
        public string _BankOfficialName
        {
            get { return this.bankOfficialName; }
        }
        public string _BankAddress
        {
            get { return this.bankAddress; }
        }
        public string _BankPhone
        {
            get { return this.bankPhone; }
        }
        public string _BankRoutingNumber
        {
            get { return this.bankRoutingNumber; }
        }
        public string _BankAccountNumber
        {
            get { return this.bankAccountNumber; }
        }
        public string _BankLineID
        {
            get { return this.bankLineID; }
        }
        public string _BankLogo
        {
            get { return this.bankLogo; }
        }
        public string _BankLogoSettings
        {
            get { return this.bankLogoSettings; }
        }
        public string _BankAccountType
        {
            get { return this.bankAccountType; }
        }

        /// <summary>
        /// Assigned once at the end of the constructor and not null afterwards, even when no rows
        /// match.
        /// </summary>
        public List<bankDetail> BankDetailList {
            get { return this.bankDetailList; }
        }
        public bankDetails()
        {
            List<bankDetail> bankDetailListHolder = new List<bankDetail>();
            bankDetail bankDetailHolder = new bankDetail();
            //no need to access it twice
            foreach (DataRow rw in getData.get_dt(@"SELECT * FROM tblBankSettings WHERE MC_Number = '" + _MC + "'").AsEnumerable())
            {
                // ToString turns a database NULL (DBNull) into an empty string, so missing column
                // values appear as "" rather than null.
                this.bankName = rw["BankName"].ToString();
                this.bankOfficialName = rw["BankOfficialName"].ToString();
                this.bankAddress = rw["BankName"].ToString();
                this.bankPhone = rw["BankTelephone"].ToString();
                this.bankRoutingNumber = rw["BankRoutingNumber"].ToString();
                this.bankAccountNumber = rw["BankAccountNumber"].ToString();
                this.bankLineID = rw["BankLineID"].ToString();
                this.bankLogo = rw["BankLogo"].ToString();
                this.bankLogoSettings = rw["BankLogoSettings"].ToString();
                this.bankAccountType = rw["AccountType"].ToString();
                // A fresh bankDetail per row keeps each entry independent of the fields, which the
                // next row overwrites.
                bankDetailListHolder.Add(new bankDetail() {
                    BankName = this._BankName,
                    BankOfficialName = this._BankOfficialName,
                    BankAddress = this._BankAddress,
                    BankPhone = this._BankPhone,
                    BankRoutingNumber = this._BankRoutingNumber,
                    BankAccountNumber = this._BankAccountNumber,
                    BankLineID = this._BankLineID,
                    BankLogo = this._BankLogo,
                    BankLogoSettings = this._BankLogoSettings,
                    BankAccountType = this._BankAccountType
                });
            }
            this.bankDetailList = bankDetailListHolder;
        }

        /// <summary>
        /// Plain settable record for one bank settings row. It holds copies taken by the
        /// constructor and has no link back to the parent's fields.
        /// </summary>
        public class bankDetail {
            public string BankName
            {
                get; set;
            }
            public string BankOfficialName
            {
                get; set;
            }
            public string BankAddress
            {
                get; set;
            }
            public string BankPhone
            {
                get; set;
            }
            public string BankRoutingNumber
            {
                get; set;
            }
            public string BankAccountNumber
            {
                get; set;
            }
            public string BankLineID
            {
                get; set;
            }
            public string BankLogo
            {
                get; set;
            }
            public string BankLogoSettings
            {
                get; set;
            }
            public string BankAccountType
            {
                get; set;
            }
        }
    }
}
