/*
 * Holds a carrier company's profile: legal and trade names, a primary and a second address,
 * emails, phones, a contact person and regulatory numbers. Both state setters check input against
 * one list of US state and Canadian province codes. The full-address and formatted-phone getters
 * rebuild their text from the stored fields on every read. isMissing walks the required fields and
 * returns labels for the blank ones, so a caller can show what still needs entering.
 */
using ELNEBEX.BusinessLogic.formats;
using System;
using FluentValidation;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace ELNEBEX.BusinessLogic.Setups
{
    public class Company : INotifyPropertyChanged
    {
        /// <summary>
        /// Pipe-separated two-letter codes for US states and Canadian provinces, shared by all
        /// instances because it is static.
        /// </summary>
        public static string _states_US_CA_List = @"AB|AL|AR|AZ|BC|CA|CO|CT|DE|FL|GA|IA|ID|IL|IN|KS|KY|LA|MA|MB|MD|ME|MI|MN|MO|MS|MT|NB|NC|ND|NE|NH|NJ|NL|NM|NS|NV|NY|OH|OK|ON|OR|PA|PE|QC|RI|SC|SD|SK|TN|TX|UT|VA|VT|WA|WI|WV|WY";
        /// <summary>
        /// Each instance splits the list once when it is built. Both state setters look up the
        /// uppercased input here, so the check ignores case.
        /// </summary>
        List<string> states = _states_US_CA_List.Split('|').ToList();

        private string _state;
        private string _state2;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local first means a subscriber that is removed between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public string ID_CompanyAssigned { get; set; }
        public string ID_DatabaseAssigned { get; set; }
        public string CoName { get; set; }
        public string CoDBA_Name { get; set; }

        public string CoCity { get; set; }

        /// <summary>
        /// Null clears the state. Any other value is uppercased and kept only if it is in the list,
        /// so "tx" is stored as "TX". An unknown value such as "Texas" stores the prompt text
        /// instead. That text then shows up in CoFullAddress, and because it is not blank,
        /// isMissing does not report State.
        /// </summary>
        public string CoState
        {
            get { return _state; }
            set
            {
                if (value == null)
                {
                    _state = null;
                    return;
                }
                if (!states.Contains(value.ToUpper()))
                {
                    _state = "Please enter a valid 2-Letter State/Province";
                    return;
                }
                else
                {
                    _state = value.ToUpper();
                }
            }
        }

        public string CoZip { get; set; }
        public string CoAddress { get; set; }
        /// <summary>
        /// Built on every read, e.g. "12 Oak St, Austin, TX 78701". Blank parts still leave their
        /// commas and spaces.
        /// </summary>
        public string CoFullAddress
        {
            get
            {
                return $"{CoAddress}, {CoCity}, {CoState} {CoZip}";
            }
        }

        public string CoCity2 { get; set; }
        /// <summary>
        /// Same rules as CoState, kept in its own field so the second address is checked on its
        /// own.
        /// </summary>
        public string CoState2
        {
            get { return _state2; }
            set
            {
                if (value == null)
                {
                    _state2 = null;
                    return;
                }
                if (!states.Contains(value.ToUpper()))
                {
                    _state2 = "Please enter a valid 2-Letter State/Province";
                    return;
                }
                else
                {
                    _state2 = value.ToUpper();
                }
            }
        }
        public string CoZip2 { get; set; }
        public string CoAddress2 { get; set; }

        public string CoFullAddress2
        {
            get
            {
                return $"{CoAddress2}, {CoCity2}, {CoState2} {CoZip2}";
            }
        }
        public string CoEmail { get; set; }
        public string CoEmail2 { get; set; }
        public string CoEmail_POD { get; set; }
        public string CoPhone { get; set; }
        /// <summary>
        /// Formatted on each read through format.phoneFormat; the raw value stays in CoPhone.
        /// </summary>
        public string CoPhoneFormatted { get { return format.phoneFormat(CoPhone); } }
        public string CoPhone2 { get; set; }
        public string CoPhone2Formatted { get { return format.phoneFormat(CoPhone2); } }
        public string CoEIN { get; set; }
        public string CoDOTNumber { get; set; }
        public string CoIRPNumber { get; set; }
        public string CoIFTANumber { get; set; }
        public string CoIFTA_Durisdiction { get; set; }
        public string CoStateNumber { get; set; }
        public string CoWebsite { get; set; }
        public string CoKentuckyNumber { get; set; }
        public string CoNewMexicoNumber { get; set; }
        public string CoNewYorkNumber { get; set; }
        public string CoOregonNumber { get; set; }
        public string MC_Number { get; set; }
        public string Contact_Person_Name { get; set; }
        public string Contact_Person_Title { get; set; }
        public string Contact_Person_Phone { get; set; }
        public string Contact_Person_PhoneFormatted { get { return format.phoneFormat(Contact_Person_Phone); } }
        public string Contact_Person_Email { get; set; }

        /// <summary>
        /// Adds one newline-ended label for each required field that is null, empty or whitespace,
        /// in the order checked. An empty result means nothing required is missing. Emails and
        /// phones are only checked for blankness, not format.
        /// </summary>
        public string isMissing
        {
            get
            {
                string returned = "";
                if (string.IsNullOrWhiteSpace(CoName)) { returned += "Carrier Name\n"; }
                if (string.IsNullOrWhiteSpace(CoDBA_Name)) { returned += ""; }
                if (string.IsNullOrWhiteSpace(CoAddress)) { returned += "Address\n"; }
                if (string.IsNullOrWhiteSpace(CoCity)) { returned += "City\n"; }
                if (string.IsNullOrWhiteSpace(CoState)) { returned += "State\n"; }
                if (string.IsNullOrWhiteSpace(CoZip)) { returned += "Zip\n"; }
                if (string.IsNullOrWhiteSpace(CoEmail)) { returned += "Company Email\n"; }
                if (string.IsNullOrWhiteSpace(CoPhone)) { returned += "Company Phone\n"; }
                if (string.IsNullOrWhiteSpace(CoEIN)) { returned += "EIN Number\n"; }
                if (string.IsNullOrWhiteSpace(CoDOTNumber)) { returned += "DOT Number\n"; }
                if (string.IsNullOrWhiteSpace(Contact_Person_Name)) { returned += "Contact Person\n"; }
                if (string.IsNullOrWhiteSpace(Contact_Person_Title)) { returned += "Contact Title\n"; }
                if (string.IsNullOrWhiteSpace(Contact_Person_Phone)) { returned += "Contact Phone\n"; }
                if (string.IsNullOrWhiteSpace(Contact_Person_Email)) { returned += "Contact Email\n"; }
                return returned;
            }
        }
    }
}
