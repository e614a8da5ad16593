/*
 * Record of one tracked email: carrier and client addresses, time, attachment, body, department,
 * submitter, MC number and system time. The nested emailDept holds the allowed department labels
 * as constants.
 */
using System;

namespace ELNEBEX.BusinessLogic.emails
{
    public class emailsChecked
    {
        public long AutoEmailTrackerID { get; set; }
        public string CarrierEmailAddress { get; set; }
        public DateTime EmailTime { get; set; }
        public string EmailAttachment { get; set; }
        public string ClientEmailAddress { get; set; }
        public string EmailBody { get; set; }
        public string EmailDept { get; set; }
        public string submittedBy { get; set; }
        public string MC_Number { get; set; }
        public DateTime System_Time { get; set; }

        public class emailDept
        {
            public const string EmailedRateCon = "Emailed Rate Con Outbound";
            public const string EmailedBOL = "Emailed BOL Inbound";

        }
    }
}
