/*
 * Holds one bank account for a company record, adding account, routing, type, holder name and a
 * default flag to the inherited Company fields. isMissing turns the blank required fields into a
 * readable list of prompts.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

//loan history, finance
using System.Net.Mail;

//Report Viewers that work with PDF Printing

//Application Settings

//data validation
using FluentValidation;

//Sorting





namespace ELNEBEX.BusinessLogic.Setups
{
    public class Bank : Company
    {

        public string BankLineID { get; set; }
        public string BankAccountNumber { get; set; }
        public string BankRoutingNumber { get; set; }
        public string BankAccountType { get; set; }
        public string NameOnAccount { get; set; }
        public bool isDefaultAccount { get; set; }
        /// <summary>
        /// Each blank or whitespace-only field adds one prompt, in a fixed order. With routing
        /// number and type blank the result is "Routing Number e.g. 111000222\nAccount Type (e.g.
        /// Checking)\n"; a complete account returns an empty string.
        /// </summary>
        public string isMissing
        {
            get
            {
                var is_Missing = "";
                if (string.IsNullOrWhiteSpace(this.BankAccountNumber))
                    is_Missing = is_Missing + "Account Number (as it appears on the Bank Statement\n";

                if (string.IsNullOrWhiteSpace(this.BankRoutingNumber))
                    is_Missing = is_Missing + "Routing Number e.g. 111000222\n";

                if (string.IsNullOrWhiteSpace(this.BankAccountType))
                    is_Missing = is_Missing + "Account Type (e.g. Checking)\n";

                // CoName comes from Company and stands for the bank name here.
                if (string.IsNullOrWhiteSpace(this.CoName))
                    is_Missing = is_Missing + "Bank Name (e.g. Chase Bank)\n";

                if (string.IsNullOrWhiteSpace(this.NameOnAccount))
                    is_Missing = is_Missing + "Name On Account - as it appears on the bank account/statement e.g. " + Helper.carrier.Item7;
                
                return is_Missing + "";


            }
        }

    }

}
