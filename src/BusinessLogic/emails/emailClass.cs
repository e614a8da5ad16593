/*
 * Holds one company email account's settings and validates them. isMissing returns a
 * newline-separated list of problems, which is empty when the account is complete.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ELNEBEX.BusinessLogic.emails
{
    public class emailClass
    {
        public long ThisCoEmailID { get; set; }
        public string email { get; set; }
        public string emailDomain { get; set; }
        public string emailCredentials { get; set; }
        public string emailDept { get; set; }
        public string emailPOPorIMAP { get; set; }
        public string MC_Number { get; set; }
        public string emailIncomingSMTP { get; set; }
        public string emailOutgoingSMTP { get; set; }
        public string emailIncomingPort { get; set; }
        public string emailOutgoingPort { get; set; }
        public string emailSSL_Security { get; set; }

        public string isMissing
        {
            get
            {
                string missingItems = "";
                string domain_ = "";
                if (string.IsNullOrWhiteSpace(email))
                {
                    missingItems += $"Email Address\n";
                }
                // The pattern is unanchored: two or more letters, digits, dots or hyphens, then @,
                // then two or more letters or digits anywhere in the text, so "ab@cd" passes. A
                // null email is tested as empty and fails.
                if (!Regex.IsMatch(email ?? "", (@"[a-zA-Z0-9\.\-]{2,}\@[a-zA-Z0-9]{2,}")))
                {
                    missingItems += $"Email address should be in the format e.g. email@email.com\n";
                }
                if (string.IsNullOrWhiteSpace(emailCredentials))
                {
                    missingItems += $"Email Password\n";
                }
                if (string.IsNullOrWhiteSpace(emailDomain))
                {
                    // The domain is taken from the address only when emailDomain is blank;
                    // otherwise domain_ stays empty.
                    domain_ = email == null ? "" : email.Split('@').Length > 1 ? email.Split('@')[1] : "";
                }
                if ((!domain_.ToLower().Contains("gmail") && domain_.Length > 3) || (!string.IsNullOrWhiteSpace(email) && !email.ToLower().Contains("@gmail")))
                {
                    if (string.IsNullOrWhiteSpace(emailIncomingSMTP))
                    {
                        missingItems += $"Incoming mail server\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailOutgoingSMTP))
                    {
                        missingItems += $"Outgoing mail server (SMTP)\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailIncomingPort))
                    {
                        missingItems += $"Incoming server Port\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailOutgoingPort))
                    {
                        missingItems += $"Outgoing server Port\n";
                    }
                }
                return missingItems;
            }
        }

    }
}
