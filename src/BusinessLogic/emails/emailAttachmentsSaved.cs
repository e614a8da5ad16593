/*
 * Describes one received email attachment, with derived file-name and key values, plus keyword
 * lists and download folders shared across the process. doc_name and autoUpdaterKey are computed
 * on every read from the stored fields.
 */
using System;
using System.Collections.Generic;

namespace ELNEBEX.BusinessLogic.emails {
    public class emailAttachmentsSaved
    {
        public string receiverEml { get; set; }
        public string senderEml { get; set; }
        public string senderName { get; set; }
        public string emlSubject { get; set; }
        public string emlBodyMessage { get; set; }
        public string emlAttachment { get; set; }
        public string emlReceivedTime { get; set; }

        /// <summary>
        /// Throws FormatException when emlReceivedTime cannot be parsed as a date.
        /// </summary>
        public DateTime emlReceivedTimeCalc
        {
            get
            {
                return DateTime.Parse(this.emlReceivedTime);
            }
        }

        public string load_number { get; set; }
        public string doc_title { get; set; }

        public string doc_name
        {
            get 
            { 
                // Prefixed with the current ticks, so each read returns a new name; read it once
                // per file.
                return DateTime.Now.Ticks + "-" + this.load_number + "-" + this.doc_title + ".pdf";
            }
        }
        /// <summary>
        /// The time is rewritten in one fixed format, and the attachment name and sender are
        /// lowercased. The same attachment from the same sender therefore gives one key regardless
        /// of case or how the time text was written.
        /// </summary>
        public string autoUpdaterKey
        {
            get
            {
                return emlReceivedTimeCalc.ToString("yyyy-MM-dd HH:mm:ss") + "_" + this.emlAttachment.ToLower() + "_" + this.senderEml.ToLower(); ;
            }
        }

        /// <summary>
        /// Static lists shared by all instances and threads in the process.
        /// </summary>
        public static List<emailAttachmentsSaved> email_BOL_AttachmentsToProcess = new List<emailAttachmentsSaved>();
        public static List<emailAttachmentsSaved> email_RateCon_AttachmentsToProcess = new List<emailAttachmentsSaved>();

        public static List<string> emailDocument_BOL_SubjectKeyWords = new List<string> { "BOL","bol","Bol","Bill of L","POD","pod","proof of delivery","proof of d" };
        public static List<string> emailDocument_Lumper_SubjectKeyWords = new List<string> { "LUMPER", "LUMBER", "LUM", "LAM", "Lum", "Lumper", "Lum", "lam" };
        /// <summary>
        /// Built once from Helper.doc_Destination when the class is first used.
        /// </summary>
        public static string bol_downloadFolder = $"{Helper.doc_Destination}/1001/BOL_Downloads/";
        public static string rateCon_downloadFolder = $"{Helper.doc_Destination}/1001/RateCon_Downloads/";

        /// <summary>
        /// Returns a new empty list.
        /// </summary>
        public static List<emailAttachmentsSaved> get_BOLs_Thru_Outlook()
        {
            List<emailAttachmentsSaved> bolAttachments = new List<emailAttachmentsSaved>();
            return bolAttachments;
        }
    }
}
