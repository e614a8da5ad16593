/*
 * Builds one email that sends a driver a link to a single load in the driver web app. The
 * constructor first refreshes the shared app base URL from the list-items table. It then looks up
 * the load's first driver in the drivers table. From there it either records an error text or
 * fills a send_this_message with the address, subject, link key and load identifiers. Callers read
 * Error_Reporting or Send_This_Message afterwards. The nested message builds its link and body on
 * each read from the shared URL and the current carrier.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;

namespace ELNEBEX.BusinessLogic.emails
{
    public class sendLoadInfo
    {
        /// <summary>
        /// Null unless the driver is missing or has a blank AppPassword; then it holds the reason
        /// and Send_This_Message stays null.
        /// </summary>
        private string _error_reporting;
        private send_this_message _send_This_Message;
        public string Error_Reporting { get { return _error_reporting; } }
        public send_this_message Send_This_Message { get { return _send_This_Message; } }
        /// <summary>
        /// Read on every access, so a link built later uses whatever the static holds at that
        /// moment, not the value from construction.
        /// </summary>
        private static string appBaseUrl { get { return Helper.webAppDriverAuto; } }

        /// <summary>
        /// A null loadInfoRow leaves both results null. dtDrivers needs DriverNumber, AppPassword
        /// and EmailAddress columns. The row needs LoadDriver1, LoadThisCo, LoadNumber, LoadID,
        /// LoadBroker, LoadDate and Stop1, plus Stop2 through Stop12 when the last-stop scan runs.
        /// </summary>
        public sendLoadInfo(DataRow loadInfoRow, DataTable dtDrivers, string emailFrom = "")
        {
            var dtAutoUrl = DataAccess.getData.get_dt(@"SELECT ListItem FROM tblListItems WHERE Category = 'WebApp-Driver' AND Description = 'Auto'");
            // Keeps the previous URL when the query returns no row, so a missing setting does not
            // blank out an earlier value.
            Helper.webAppDriverAuto = (dtAutoUrl != null && dtAutoUrl.Rows.Count > 0 ? dtAutoUrl.Rows[0]["ListItem"].ToString() : Helper.webAppDriverAuto);

            send_this_message _message = new send_this_message();
            if (loadInfoRow != null)
            {
                #region get inputs
                var driver_number = loadInfoRow["LoadDriver1"].ToString();
                #endregion

                #region check to see if the driver is setup
                // Single quotes are doubled so a driver number containing one still forms a valid
                // DataTable filter literal; only the first matching row is used below.
                var this_driver = dtDrivers.Select($"DriverNumber = '{driver_number.Replace("'", "''")}'");
                if (this_driver.Count() < 1)
                {
                    _error_reporting = $@"Driver {driver_number} was not found";
                    return;
                }

                if (this_driver.Count() > 0 && string.IsNullOrWhiteSpace(this_driver[0]["AppPassword"].ToString()))
                {
                    _error_reporting = $@"Driver {driver_number} is not setup to use this function, please ask the system administrator to set this driver up, before you proceed";
                    return;
                }
                #endregion

                #region setup link for the driver app - one load per email
                // The leftmost 0 in the format forces at least eight digits: 12345 becomes
                // 00012345, which splits into 000, 123 and 45. A longer number keeps all its
                // digits, but only the first eight feed the key.
                var thisCompanyNumber_padLeft_Zero = double.Parse(loadInfoRow["LoadThisCo"].ToString()).ToString("00######");
                var mcFirstThree = thisCompanyNumber_padLeft_Zero.Substring(0, 3);
                var mcMiddleThree = thisCompanyNumber_padLeft_Zero.Substring(3, 3);
                var mcLastTwo = thisCompanyNumber_padLeft_Zero.Substring(6, 2);
                var keyBytes = new byte[8];
                using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(keyBytes);
                // Masking with long.MaxValue clears the sign bit, so the random part is never
                // negative. For company 12345 the key is elnebex, the random digits, then
                // _45bg000OnO123.
                var keyString = "elnebex" + (BitConverter.ToInt64(keyBytes, 0) & long.MaxValue).ToString() + "_" + mcLastTwo + "bg" + mcFirstThree + "OnO" + mcMiddleThree;
                #endregion

                #region assign values for the email message array
                var driver_email = this_driver[0]["EmailAddress"].ToString();
                var load_number = loadInfoRow["LoadNumber"].ToString();
                var load_ID = loadInfoRow["LoadID"].ToString();
                var broker_name = loadInfoRow["LoadBroker"].ToString();

                string first_stop = loadInfoRow["Stop1"].ToString().Replace("*,", "").Trim();
                // The destination is taken from LoadLastStop, then LoadLastDelivery, then the
                // highest-numbered non-blank stop. Each value has *, removed and is trimmed.
                string last_stop = "";

                if (loadInfoRow.Table.Columns.Contains("LoadLastStop"))
                {
                    last_stop = loadInfoRow["LoadLastStop"].ToString().Replace("*,", "").Trim();
                }

                if (string.IsNullOrWhiteSpace(last_stop))
                {
                    if (loadInfoRow.Table.Columns.Contains("LoadLastDelivery"))
                    {
                        last_stop = loadInfoRow["LoadLastDelivery"].ToString().Replace("*,", "").Trim();
                    }
                }

                if (string.IsNullOrWhiteSpace(last_stop))
                {
                    // Scans from Stop12 down; setting i to 0 ends the loop at the first non-blank
                    // stop, so a load with Stop1 to Stop3 filled uses Stop3.
                    for (int i = 12; i > 0; i--)
                    {
                        if (!string.IsNullOrWhiteSpace(loadInfoRow[$"Stop{i}"].ToString()))
                        {
                            last_stop = loadInfoRow[$"Stop{i}"].ToString().Replace("*,", "").Trim();
                            i = 0;
                        }
                    }
                }

                // Parsed with the current culture's date rules and rewritten as month/day/year.
                string pickup_date = DateTime.Parse(loadInfoRow["LoadDate"].ToString()).ToString("MM/dd/yyyy");
                // Apostrophes are dropped from the broker name only.
                string emailHyperlinkText_ = $@"Click here for {pickup_date} {broker_name.Replace("'", "")} Load Number {load_number} from {first_stop} to {last_stop}";
                // The subject is the link text without its leading phrase, so both always describe
                // the same load.
                string subjectMessage_ = emailHyperlinkText_.Replace("Click here for ", "");
                #endregion

                #region return email message array
                                
                _message.emailFromCompanyEmail = emailFrom;
                _message.emailAddress = driver_email;
                _message.emailSubject = subjectMessage_;
                _message.email_URL_HyperLink_Text = emailHyperlinkText_;
                _message.load_web_key = keyString;
                _message.load_number = load_number;
                _message.load_ID = load_ID;
                // The MC value is read from the current carrier at construction time, unlike the
                // link and signature, which are read when accessed.
                _message.load_MC = Helper.carrier.MC;
                _message.driver_number = driver_number;
                _send_This_Message = _message;
                #endregion
            }
        }

        public class send_this_message
        {
            public string load_number { get; set; }
            public string load_ID { get; set; }
            public string load_web_key { get; set; }
            public string load_MC { get; set; }
            public string driver_number { get; set; }
            public string emailAddress { get; set; }
            public string emailSubject { get; set; }
            /// <summary>
            /// Base URL plus the generated key; an empty base URL yields just the key.
            /// </summary>
            public string email_URL_Link { get { return appBaseUrl + load_web_key; } }
            public string email_URL_HyperLink_Text { get; set; }
            public string email_URL_Link_Hyperlink { get { return $@"<a href='{email_URL_Link}'><b>{email_URL_HyperLink_Text}</b></a>"; } }
            /// <summary>
            /// The signature uses the carrier's company phone, read on each access.
            /// </summary>
            public string emailFromCompany { get { return Helper.carrier.carrEx.compPhone; } }
            public string emailFromCompanyEmail { get; set; }
            public string emailBody {
                get
                {
                    // The body is the bold link, a sign-off and the company phone, separated by
                    // blank lines. Only the anchor is HTML; the line breaks are plain newlines.
                    return $@"{email_URL_Link_Hyperlink}

Drive safely

Dispatch
{emailFromCompany}";
                }
            }
        }
    }
}
