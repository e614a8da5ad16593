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
                string missins_ = "";
                string domain_ = "";
                if (string.IsNullOrWhiteSpace(email))
                {
                    missins_ += $"Email Address\n";
                }
                // Matches anywhere in the string and needs no dot after the domain, so "ab@cd"
                // passes; a null email is tested as empty.
                if (!Regex.IsMatch(email ?? "", (@"[a-zA-Z0-9\.\-]{2,}\@[a-zA-Z0-9]{2,}")))
                {
                    missins_ += $"Email address should be in the format e.g. email@email.com\n";
                }
                if (string.IsNullOrWhiteSpace(emailCredentials))
                {
                    missins_ += $"Email Password\n";
                }
                if (string.IsNullOrWhiteSpace(emailDomain))
                {
                    // The domain comes from the address only when emailDomain is blank; otherwise
                    // domain_ stays empty and only the email test below decides.
                    domain_ = email == null ? "" : email.Split('@').Length > 1 ? email.Split('@')[1] : "";
                }
                // Any address without "@gmail" must also supply server names and ports.
                if ((!domain_.ToLower().Contains("gmail") && domain_.Length > 3) || (!string.IsNullOrWhiteSpace(email) && !email.ToLower().Contains("@gmail")))
                {
                    if (string.IsNullOrWhiteSpace(emailIncomingSMTP))
                    {
                        missins_ += $"Incoming mail server\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailOutgoingSMTP))
                    {
                        missins_ += $"Outgoing mail server (SMTP)\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailIncomingPort))
                    {
                        missins_ += $"Incoming server Port\n";
                    }
                    if (string.IsNullOrWhiteSpace(emailOutgoingPort))
                    {
                        missins_ += $"Outgoing server Port\n";
                    }
                }
                return missins_;
            }
        }

    }
}
