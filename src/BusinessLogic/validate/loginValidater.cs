/*
 * Validates a login in stages, each running only if the previous one passed. It checks credentials
 * against tblPwaosrsd, then the carrier's status in tblAuthorizedMC, then that this machine is
 * registered for the MC in tblComputers. If the machine is not registered, it offers a
 * registration-code dialog. On success it loads the carriers registered to this machine into the
 * static MCs_Setup and marks the user logged in. Results leave through the return value,
 * lg.userLevel, the static is_authorized message and Helper's dialog fields.
 */
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.BusinessLogic.validate
{
    public class loginValidater
    {
        public const string unauthorized_text = "Carrier Is Not Authorized for ELNEBEX";
        /// <summary>
        /// Captured at construction; machine name, OS user and runtime version together identify
        /// one registered computer row.
        /// </summary>
        private string machine_Name = System.Environment.MachineName;
        private string machine_UserDomainName = System.Environment.UserDomainName;
        private string machine_UserName = System.Environment.UserName;
        private string machine_Version = System.Environment.Version.ToString();

        public string login_valid = "";


        /// <summary>
        /// Login input; userLevel is filled in by loginCheck when the credentials match.
        /// </summary>
        public class loginLL
        {
            public string mc_number { get; set; }
            public string username { get; set; }
            public string password { get; set; }
            public string regCode { get; set; }
            public string userLevel { get; set; }
        }

        /// <summary>
        /// Runs one parameterized query and returns the filled table. Any exception is swallowed
        /// and yields an empty table, which callers read as no rows.
        /// </summary>
        private static DataTable get_dt_safe(string qry, Dictionary<string, object> prms)
        {
            DataTable dt = new DataTable();
            try
            {
                using (var con = new MySqlConnection(Helper.ConnectionString))
                using (var cmd = new MySqlCommand(qry, con))
                {
                    foreach (var p in prms) { cmd.Parameters.AddWithValue(p.Key, p.Value); }
                    using (var da = new MySqlDataAdapter(cmd)) { da.Fill(dt); }
                }
            }
            catch { }
            return dt;
        }

        /// <summary>
        /// Opens its own connection and runs a single parameterized statement; unlike get_dt_safe,
        /// exceptions reach the caller.
        /// </summary>
        private static void update_safe(string qry, Dictionary<string, object> prms)
        {
            using (var con = new MySqlConnection(Helper.ConnectionString))
            using (var cmd = new MySqlCommand(qry, con))
            {
                foreach (var p in prms) { cmd.Parameters.AddWithValue(p.Key, p.Value); }
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public bool loginCheck(loginLL lg)
        {
            bool rVal = false;
            // Cleared so that a registration prompt shown later starts without leftover values.
            Helper.msgPlaceHolderNewValue = "";
            Helper.msgPlaceHolderNewHeader = "";
            using (var con = new MySqlConnection(Helper.ConnectionString))
            {
                using (var cmd = new MySqlCommand("SELECT * FROM tblPwaosrsd WHERE MC = @MC AND UserName = @UserName AND Password = @Password", con))
                {
                    try
                    {
                        // The three trimmed values must all match one row. The first row's
                        // UserLevel is then copied back into lg.
                        cmd.Parameters.AddWithValue("@MC", lg.mc_number.Trim());
                        cmd.Parameters.AddWithValue("@UserName", lg.username.Trim());
                        cmd.Parameters.AddWithValue("@Password", lg.password.Trim());
                        DataTable dt = new DataTable();
                        using (var da = new MySqlDataAdapter(cmd)) { da.Fill(dt); }
                        if (dt.Rows.Count > 0)
                        {
                            rVal = true;
                            lg.userLevel = dt.Rows[0]["UserLevel"].ToString();
                        }
                        else { rVal = false; }
                    }
                    catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
                }
            }
            if (rVal)
            {
                // Reset on each successful credential check so that text from an earlier failed
                // attempt does not linger.
                is_authorized = "";
                var get_carrirs_status = get_dt_safe("SELECT MC_Status FROM tblAuthorizedMC WHERE MC_Number = @MC_Number",
                    new Dictionary<string, object> { { "@MC_Number", lg.mc_number } });
                //CHECK AUTHORIZATION
                if (get_carrirs_status.Rows.Count > 0)
                {
                    // A missing row, or any status other than "authorized" in any letter case,
                    // fails the login and sets is_authorized to unauthorized_text.
                    if (get_carrirs_status.Rows[0]["MC_Status"].ToString().ToLower() != "authorized")
                    {
                        rVal = false;
                        is_authorized = unauthorized_text;
                    }
                }
                else
                {
                    rVal = false;
                    is_authorized = unauthorized_text;
                }
            }

            if (rVal)
            {
                var thisMC = get_dt_safe("SELECT * FROM tblComputers WHERE " +
                    "ComputerName = @ComputerName AND " +
                    "ComputerUserName = @ComputerUserName AND " +
                    "ComputerVersion = @ComputerVersion AND " +
                    "MC_Number = @MC_Number",
                    new Dictionary<string, object> {
                        { "@ComputerName", machine_Name },
                        { "@ComputerUserName", machine_UserName },
                        { "@ComputerVersion", machine_Version },
                        { "@MC_Number", lg.mc_number } });

                string regCode = "";
                // Only rows with Removed NULL count, so a computer marked as removed must be
                // registered again.
                if ((thisMC.Select("Removed IS NULL")).Count() < 1)
                {
                    rVal = false;
                    Helper.msgHeader = "New MC For This Computer";
                    Helper.msgInstruction = "To register this computer, please enter your Registration Code below";
                    Helper.msgPlaceHolder = "Type your registration code here";
                    Helper.msgPlaceHolderNewValue = "";
                    Helper.msgPlaceHolderNewHeader = "";
                    using (var f = new frmInputCommands())
                    {
                        // After OK, the dialog leaves the typed code in Helper.msgPlaceHolder.
                        // Cancelling keeps the login failed.
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            regCode = Helper.msgPlaceHolder.ToUpper();
                            string insert_qry = "INSERT IGNORE INTO tblComputers (ComputerID,ComputerName,MC_Number,ComputerUserName,submittingIP,ComputerVersion) VALUES(NULL,@ComputerName,@MC_Number,@ComputerUserName,@submittingIP,@ComputerVersion)";
                            // The code must contain five hyphen-joined groups of four upper-case
                            // letters or digits, matched anywhere in the text. Any other input
                            // leaves the login failed with no message.
                            if (System.Text.RegularExpressions.Regex.IsMatch(regCode, @"[A-Z0-9]{4}\-[A-Z0-9]{4}\-[A-Z0-9]{4}\-[A-Z0-9]{4}\-[A-Z0-9]{4}"))
                            {
                                var checkRegDex = get_dt_safe("SELECT MC,RegCode FROM tblRegCodes WHERE RegCode = @RegCode AND MC = @MC",
                                    new Dictionary<string, object> { { "@RegCode", regCode }, { "@MC", lg.mc_number } });
                                string publicIpAddress = time.GetPublicIpAddress(out string local_ip_addy);
                                // The insert runs only when the code is listed in tblRegCodes for
                                // this MC. INSERT IGNORE turns a duplicate-key conflict into a
                                // no-op rather than an error, so that case still sets rVal to
                                // true.
                                if (checkRegDex.Rows.Count > 0)
                                {
                                    using (var _con = new MySqlConnection(Helper.ConnectionString))
                                    {
                                        _con.Open();
                                        using (var cmd = new MySqlCommand(insert_qry, _con))
                                        {
                                            cmd.Parameters.AddWithValue("@ComputerName", machine_Name);
                                            cmd.Parameters.AddWithValue("@MC_Number", lg.mc_number);
                                            cmd.Parameters.AddWithValue("@ComputerUserName", machine_UserName);
                                            // Stored as an audit line holding the public IP, the
                                            // local time and the app user.
                                            cmd.Parameters.AddWithValue("@submittingIP", "IP: " + publicIpAddress + " at " + DateTime.Now.ToString() + " by ELNEBEX User: " + lg.username);
                                            cmd.Parameters.AddWithValue("@ComputerVersion", machine_Version);
                                            try
                                            {
                                                cmd.ExecuteNonQuery();
                                                rVal = true;
                                            }
                                            catch { }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            rVal = false;
                        }
                    }
                }
            }


            if (rVal)
            {
                // Lists every tblThisCo carrier registered, and not removed, for this machine,
                // labelled as "MC - CoName" and ordered by MC number.
                string mc_setup_qry = "SELECT CONCAT_WS(' - ',MC_Number,CoName) AS CarrierName,MC_Number,CoName FROM tblThisCo WHERE tblThisCo.MC_Number IN(SELECT tblComputers.MC_Number FROM tblComputers WHERE " +
                    "ComputerName = @ComputerName AND " +
                    "ComputerUserName = @ComputerUserName AND " +
                    "ComputerVersion = @ComputerVersion AND " +
                    "Removed IS NULL) ORDER BY MC_Number";

                try
                {
                    MCs_Setup = get_dt_safe(mc_setup_qry,
                        new Dictionary<string, object> {
                            { "@ComputerName", machine_Name },
                            { "@ComputerUserName", machine_UserName },
                            { "@ComputerVersion", machine_Version } });
                }
                catch { }

                // Marks the user as logged in; a failure here is ignored and does not change the
                // result.
                string logged_in = "UPDATE tblPwaosrsd SET LoggedIn = 'Yes' WHERE UserName = @UserName AND MC = @MC";
                try
                {
                    update_safe(logged_in, new Dictionary<string, object> { { "@UserName", lg.username }, { "@MC", lg.mc_number } });
                }
                catch { }
            }
            return rVal;
        }
        /// <summary>
        /// Static, so the values are shared by every instance and remain readable after loginCheck
        /// returns.
        /// </summary>
        public static string is_authorized = "";
        public static DataTable MCs_Setup = new DataTable();
    }
}
