/*
 * Record of one sent email or text for a load: staff, addresses, send time, department, subject,
 * body, attachments and MC number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ELNEBEX.BusinessLogic.emails
{
    public class emailsSent
    {
        public string AutoSentEmailsTextsID { get; set; }
        public string staffID { get; set; }
        public string LoadNumber { get; set; }
        public string sentTo { get; set; }
        public string sentFrom { get; set; }

        public DateTime timeSent { get; set; }

        public string deptName { get; set; }
        public string deptNumber { get; set; }

        public string subject { get; set; }
        public string bodyMessage { get; set; }

        public string attachments { get; set; }

        /// <summary>
        /// Splits the stored comma-separated string without trimming, e.g. "a.pdf,b.pdf" gives two
        /// items and "a.pdf, b.pdf" keeps a leading space. A blank value gives null.
        /// </summary>
        public List<string> attachmentsList
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(this.attachments))
                {
                    return this.attachments.Split(',').ToList();
                }

                else
                {
                    return null;
                }
            }
        }

        public List<string> attachmentsListSource { get; set; }


        /// <summary>
        /// Builds the value to store from attachmentsListSource, not from attachments, by joining
        /// it with commas. A null source gives null.
        /// </summary>
        public string attachments_to_db
        {
            get
            {
                if (this.attachmentsListSource != null)
                {
                    return string.Join(",", this.attachmentsListSource.ToArray());
                }

                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Defaults to "email" when not set.
        /// </summary>
        public string emailOrText { get; set; } = "email";
        public string MC_Number { get; set; }

        public string sentBy { get; set; }

    }

}
