/*
 * Extends the person record with a carrier driver's number, pay plan, company link and compliance
 * dates. From those dates it derives database date strings, years of experience and days to
 * expiry, and it lists required fields left blank. All day counts measure from when the object was
 * created. The second class signs a driver up for the driver web app: it loads the app's page
 * addresses from tblListItems, drives the create and lookup pages in hidden browsers, scrapes the
 * credentials from the reply and writes the password to tblDrivers.
 */
using FluentValidation.Results;
using FluentValidation.Validators;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace ELNEBEX.BusinessLogic.Setups
{
    public class Driver : Person
    {
        /// <summary>
        /// Captured once at construction, so every age and days-to-expiry property measures from
        /// this instant rather than from the time of the read.
        /// </summary>
        private DateTime _rightNow = DateTime.Now;

        /// <summary>
        /// Parses in the current culture and returns yyyy-MM-dd. If parsing fails, parsed stays
        /// DateTime.MinValue and the result is "0001-01-01".
        /// </summary>
        public string toDBFormatt(string dt_to_format)
        {
            DateTime parsed;
            DateTime.TryParse(dt_to_format, out parsed);
            return parsed.ToString("yyyy-MM-dd");
        }

        public string DriverNumber { get; set; }
        public PayPlan PayPlanInfo { get; set; }
        public Company CompanyInfo { get; set; }

        public DateTime LicenseFirstDate { get { return DriverLicenseIssueDate; } }
        public DateTime MedicalCardExpiryDate { get; set; }
        public DateTime LicenseExpiryDate { get { return DriverLicenseExpiryDate; } }
        public DateTime MVRExpiryDate { get; set; }
        public DateTime CertificateOfViolationsDate { get; set; }
        public DateTime DrugAndAlcoholClearingDate { get; set; }

        /// <summary>
        /// Each date goes through ToString and back through toDBFormatt, which drops the time of
        /// day, e.g. March 5, 2024 at 2 PM becomes "2024-03-05".
        /// </summary>
        public string LicenseFirstDate_DB { get { return toDBFormatt(LicenseFirstDate.ToString()); } }
        public string MedicalCardExpiryDate_DB { get { return toDBFormatt(MedicalCardExpiryDate.ToString()); } }
        public string LicenseExpiryDate_DB { get { return toDBFormatt(LicenseExpiryDate.ToString()); } }
        public string MVRExpiryDate_DB { get { return toDBFormatt(MVRExpiryDate.ToString()); } }
        public string CertificateOfViolationsDate_DB { get { return toDBFormatt(CertificateOfViolationsDate.ToString()); } }
        public string DrugAndAlcoholClearingDate_DB { get { return toDBFormatt(DrugAndAlcoholClearingDate.ToString()); } }

        /// <summary>
        /// Splits the days since the license was first issued into whole years of 365.25 days, then
        /// whole months of 30.4375 days from the remainder. For example, 800 days gives 2.19, so 2
        /// years; the remainder of 69.5 days gives 2.28, so 2 months, shown as "2 yrs 2 mos". A
        /// count of exactly 1 drops the "s". Any exception leaves the empty string.
        /// </summary>
        public string YearsAsADriver
        {
            get
            {
                string returned = "";
                try
                {
                    double totalDays = (_rightNow - LicenseFirstDate).TotalDays;
                    int years = (int)(totalDays / 365.25);
                    int months = (int)(totalDays % 365.25 / 30.4375);
                    returned = string.Format("{0} yr{1} {2} mo{3}", years, years == 1 ? "" : "s", months, months == 1 ? "" : "s");
                }
                catch { }
                return returned;
            }
        }

        /// <summary>
        /// Truncates the remaining days toward zero and adds one, so 10.6 days left gives 11. The
        /// MVR count below does not add the one.
        /// </summary>
        public int DaysToExpiration_Licence
        {
            get { return (int)(LicenseExpiryDate - _rightNow).TotalDays + 1; }
        }

        public int DaysToExpiration_Medical
        {
            get { return (int)(MedicalCardExpiryDate - _rightNow).TotalDays + 1; }
        }

        public int DaysToExpiration_MVR
        {
            get { return (int)(MVRExpiryDate - _rightNow).TotalDays; }
        }

        /// <summary>
        /// A date within the past year counts toward its one-year anniversary, so a date 100 days
        /// ago gives about 265 days left. A future date is measured to the date itself, and so is
        /// one more than a year old, which gives a negative count.
        /// </summary>
        public int DaysToExpiration_CertificateOfViolations
        {
            get
            {
                if (CertificateOfViolationsDate < _rightNow && CertificateOfViolationsDate.AddYears(1) > _rightNow)
                {
                    return (int)(CertificateOfViolationsDate.AddYears(1) - _rightNow).TotalDays;
                }
                return (int)(CertificateOfViolationsDate - _rightNow).TotalDays;
            }
        }

        /// <summary>
        /// Same one-year rule as the certificate of violations date.
        /// </summary>
        public int DaysToExpiration_DrugAndAlcoholClearing
        {
            get
            {
                if (DrugAndAlcoholClearingDate < _rightNow && DrugAndAlcoholClearingDate.AddYears(1) > _rightNow)
                {
                    return (int)(DrugAndAlcoholClearingDate.AddYears(1) - _rightNow).TotalDays;
                }
                return (int)(DrugAndAlcoholClearingDate - _rightNow).TotalDays;
            }
        }

        public string AppPassWord { get; set; }
        public string ELD_UserName { get; set; }
        public string ELD_DriverID { get; set; }
        public string fuelCard1 { get; set; }
        public string fuelCard1_By { get; set; }
        public string fuelCard2 { get; set; }
        public string fuelCard2_By { get; set; }
        public string DBA_Name { get; set; }
        public string EIN_Number { get; set; }
        /// <summary>
        /// Joins the inherited MC_Number and DriverNumber with an underscore, e.g. "123456_42".
        /// </summary>
        public string DriverKey
        {
            get { return MC_Number + "_" + DriverNumber; }
        }

        /// <summary>
        /// Collects a newline-ended label for each required field that is blank or out of range; an
        /// empty result means complete. DateTime.ToString is never blank, so the date checks rest
        /// on their lower bounds, which an unset DateTime (year 1) always fails. PayPlanInfo must
        /// be set, because its members are read without a null check.
        /// </summary>
        public string isMissing
        {
            get
            {
                string returned = "";
                if (string.IsNullOrWhiteSpace(DriverNumber)) { returned += "Driver Number\n"; }
                if (string.IsNullOrWhiteSpace(FirstName)) { returned += "First Name\n"; }
                if (string.IsNullOrWhiteSpace(LastName)) { returned += "Last Name\n"; }
                if (string.IsNullOrWhiteSpace(Address)) { returned += "Street Address\n"; }
                if (string.IsNullOrWhiteSpace(City)) { returned += "City\n"; }
                if (string.IsNullOrWhiteSpace(State) || State.Length != 2) { returned += "State e.g. TX\n"; }
                if (string.IsNullOrWhiteSpace(Zip)) { returned += "Zip Code\n"; }
                if (string.IsNullOrWhiteSpace(Email)) { returned += "Email Address\n"; }
                if (string.IsNullOrWhiteSpace(CellPhone)) { returned += "Cell Phone Number\n"; }
                if (string.IsNullOrWhiteSpace(DOB.ToString()) || DOB < new DateTime(1850, 1, 1)) { returned += "Date of Birth\n"; }
                if (string.IsNullOrWhiteSpace(SSN)) { returned += "Social Security Number\n"; }
                if (string.IsNullOrWhiteSpace(StartDate.ToString()) || StartDate < new DateTime(2010, 1, 1)) { returned += "Start Date i.e. when the Driver started with the carrier\n"; }
                if (string.IsNullOrWhiteSpace(DriverLicenseNumber)) { returned += "Driver License Number\n"; }
                if (string.IsNullOrWhiteSpace(DriverLicenseState) || DriverLicenseState.Length != 2) { returned += "Driver License State - the State that issued the License\n"; }
                if (string.IsNullOrWhiteSpace(DriverLicenseIssueDate.ToString()) || DriverLicenseIssueDate < new DateTime(1900, 1, 1)) { returned += "Driver License Issue Date i.e. the date when the Driver first received his/her license\n"; }
                if (string.IsNullOrWhiteSpace(DriverLicenseExpiryDate.ToString()) || DriverLicenseExpiryDate < new DateTime(2010, 1, 1)) { returned += "Driver License Expiration Date \n"; }
                // The pay plan type must match an entry in Person.payPlanOptions after
                // lowercasing.
                if (string.IsNullOrWhiteSpace(PayPlanInfo.PayPlanType) || !Person.payPlanOptions.Contains(PayPlanInfo.PayPlanType.ToLower())) { returned += "Pay Plan Type e.g. Percent pay plan\n"; }
                if (string.IsNullOrWhiteSpace(PayPlanInfo.Carrier_Dispatch_Percent_Charged.ToString())) { returned += "Carrier Fee (Dispatch Fee) charged to the Driver e.g. 12%\n"; }
                if (string.IsNullOrWhiteSpace(PayPlanInfo.PayPlanRate.ToString())) { returned += "Driver Pay Rate\n"; }
                // The compliance fields are required only when the carrier package name contains
                // "Safety".
                if (Helper.carrierPackage.Contains("Safety"))
                {
                    if (string.IsNullOrWhiteSpace(ELD_UserName)) { returned += "ELD User Name i.e. the Driver's user name to log into the ELD service\n"; }
                    if (string.IsNullOrWhiteSpace(MedicalCardExpiryDate.ToString()) || MedicalCardExpiryDate < new DateTime(2010, 1, 1)) { returned += "Medical Card Expiration Date\n"; }
                    if (string.IsNullOrWhiteSpace(MVRExpiryDate.ToString()) || MVRExpiryDate < new DateTime(2010, 1, 1)) { returned += "MVR Report Expiration Date\n"; }
                    if (string.IsNullOrWhiteSpace(CertificateOfViolationsDate.ToString()) || CertificateOfViolationsDate < new DateTime(2010, 1, 1)) { returned += "Certificate of Violations Expiration Date\n"; }
                    if (string.IsNullOrWhiteSpace(DrugAndAlcoholClearingDate.ToString()) || DrugAndAlcoholClearingDate < new DateTime(2010, 1, 1)) { returned += "Drugs And Alcohol Clearing House Report Expiration Date\n"; }
                }
                return returned;
            }
        }
    }

    /// <summary>
    /// Carries the page addresses and one driver's values while GetDriverAppSetup works through the
    /// driver web app.
    /// </summary>
    internal class getAndSetDriverCredentialsUser
    {
        public string url_GetCreds { get; set; }
        public string url_CreateCreds { get; set; }
        public string url_TestCreds { get; set; }
        public string driver_Number { get; set; }
        public string MC_Number { get; set; }
        public string email_Address { get; set; }
        public string pass_word { get; set; }
        public string htmlResult { get; set; }

        /// <summary>
        /// Reads the WebApp-Driver rows of tblListItems and picks each address by Description; the
        /// test address is the row whose Description is null. When any rows come back, all three
        /// must exist, or FirstOrDefault returns null and the indexer throws. With no rows, the
        /// addresses stay null.
        /// </summary>
        public  getAndSetDriverCredentialsUser()
        {
            DataTable urlData = getData.get_dt(@"SELECT * FROM tblListItems WHERE Category = 'WebApp-Driver'");
            if (urlData != null && urlData.Rows.Count > 0)
            {
                url_GetCreds = urlData.Select("Description = 'GetCreds'").FirstOrDefault()["ListItem"].ToString();
                url_CreateCreds = urlData.Select("Description = 'CreateCreds'").FirstOrDefault()["ListItem"].ToString();
                url_TestCreds = urlData.Select("Description IS NULL").FirstOrDefault()["ListItem"].ToString();
            }
        }

        public string pass_wordExt
        {
            get
            {
                string returned = pass_word;
                if (returned == "" && htmlResult != "")
                {
                    bool isgood = htmlResult.Contains("@");
                }
                return returned;
            }
        }

        /// <summary>
        /// The driver must already be saved under the current carrier, or the method shows a
        /// message and returns "Not Done". It submits the driver's number, MC number and email on
        /// the create page, then asks the lookup page for the credentials and parses the reply. If
        /// an MC number and a driver number come back, it writes the password to tblDrivers and
        /// returns "Done Setup". It must run on the UI thread, because the WebBrowser controls are
        /// created here and pumped with Application.DoEvents.
        /// </summary>
        public static async Task<string> GetDriverAppSetup(string driverNumber, string driverEmail, string mcNumber = "")
        {
            string SQLAppPassword = "";
            // A blank mcNumber falls back to the current carrier's number. The existence check
            // below always uses the current carrier.
            if (string.IsNullOrWhiteSpace(mcNumber)) { mcNumber = Helper.carrier.Item1; }
            string thisDriverNumber = driverNumber;
            string thisDriverEmail = driverEmail;
            DataTable checkDriver = getData.get_dt($"SELECT * FROM tblDrivers WHERE MC_Number = '{Helper.carrier.Item1?.Replace("'", "''")}'");
            // Single quotes are doubled so a driver number that contains one does not break the
            // DataTable filter expression.
            if(checkDriver.Select("DriverNumber = '" + thisDriverNumber?.Replace("'", "''") + "'").Count() < 1) { MessageBox.Show("You may only setup a Driver that has already been setup and saved.", "DRIVER MUST BE SETUP FIRST"); return "Not Done"; }
            // A one-row work table: the three inputs, plus PassWord and SQL, which the parse step
            // fills in.
            string[] src_Driver_columns = "DriverNumber,MC_Number,EmailAddress,PassWord,SQL".Split(',');
            DataTable srcDriverData = new DataTable();
            foreach (string driverData in src_Driver_columns)
            {
                srcDriverData.Columns.Add(driverData, typeof(String));
            }

            srcDriverData.Rows.Add(thisDriverNumber, mcNumber, thisDriverEmail, "", "");
            getAndSetDriverCredentialsUser thisDriverCreds = new getAndSetDriverCredentialsUser();
            WebBrowser webBrowserCreateCred = new WebBrowser();
            WebBrowser webBrowserGetCred = new WebBrowser();
            bool PostUpdatePassword = false;
                webBrowserCreateCred.ScriptErrorsSuppressed = true;
                webBrowserCreateCred.Navigate(thisDriverCreds.url_CreateCreds);

                webBrowserGetCred.ScriptErrorsSuppressed = true;
                webBrowserGetCred.Navigate(thisDriverCreds.url_GetCreds);
                webBrowserGetCred.Visible =  webBrowserCreateCred.Visible = false;

                // The driver web app gets 10 seconds to answer each page, as the program's other page waits do.
                DateTime webAppWait = DateTime.Now.AddSeconds(10);
                // Pumps UI messages until the create page finishes loading or ten seconds pass;
                // without DoEvents the browser would not progress on this thread.
                while (webBrowserCreateCred.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < webAppWait) { Application.DoEvents(); }
                 foreach (DataRow dr in srcDriverData.AsEnumerable())
                {
                    thisDriverCreds.driver_Number = dr["DriverNumber"].ToString();
                    thisDriverCreds.MC_Number = dr["MC_Number"].ToString();
                    thisDriverCreds.email_Address = dr["EmailAddress"].ToString();
                    try
                    {
                    // Fills the create form by element id and clicks the fourth input element. Any
                    // failure here, such as a missing element, is swallowed and the lookup still
                    // runs.
                    webBrowserCreateCred.Document.GetElementById("DriverNumber").InnerText = thisDriverCreds.driver_Number;
                    webBrowserCreateCred.Document.GetElementById("MC_Number").InnerText = thisDriverCreds.MC_Number;
                    webBrowserCreateCred.Document.GetElementById("EmailAddress").InnerText = thisDriverCreds.email_Address;
                    webBrowserCreateCred.Document.GetElementsByTagName("input")[3].InvokeMember("Click");
                    // Unlike the page loads, this wait has no time limit.
                    while (webBrowserCreateCred.ReadyState != WebBrowserReadyState.Complete) { Application.DoEvents(); }
                    
                        // Awaits Helper.notice_time(1000) on a worker thread, so the UI keeps
                        // responding before the lookup starts.
                        await Task.Run(() => { Helper.notice_time(1000); });
                    }
                    catch  { }
                    webBrowserGetCred.ScriptErrorsSuppressed = true;
                    webBrowserGetCred.Navigate(thisDriverCreds.url_GetCreds);
                    webAppWait = DateTime.Now.AddSeconds(10);
                    while (webBrowserGetCred.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < webAppWait) { Application.DoEvents(); }

                    try
                    {
                        webBrowserGetCred.Document.GetElementById("DriverNumber").InnerText = thisDriverCreds.driver_Number;
                        webBrowserGetCred.Document.GetElementById("MC_Number").InnerText = thisDriverCreds.MC_Number;
                        // The lookup form is submitted by clicking the third input element.
                        webBrowserGetCred.Document.GetElementsByTagName("input")[2].InvokeMember("Click");
                        while (webBrowserGetCred.ReadyState != WebBrowserReadyState.Complete) { Application.DoEvents(); }

                        await Task.Run(() => { Helper.notice_time(1000); });
                    }
                    catch {  }
                    try
                    {
                        // Takes the page text after the first "Driver Name", splits it at "<br>"
                        // and reads the first five pieces. If "Driver Name" is absent or there are
                        // fewer than five pieces, the code throws, the exception is swallowed and
                        // PostUpdatePassword stays false.
                        string[] arr = Regex.Split(Regex.Split(webBrowserGetCred.DocumentText, "Driver Name")[1], "<br>");

                        string pass_word = "";
                        string MC_Number = "";
                        string DriverNumber = "";
                        string EmailAddress = "";


                    string driverInfo = "Driver Name";

                        for (int i = 0; i < 5; i++)
                        {
                        driverInfo += arr[i] + "\n";
                            // Each piece is read as "label: value", taking the text between the
                            // first and second colons, so "Password: abc1" gives "abc1". Labels
                            // are matched by lowercase substring, and a later matching piece
                            // overwrites an earlier value.
                            if (arr[i].Split(':').Length > 1)
                            {
                                if (arr[i].ToLower().Contains("password"))
                                {
                                    pass_word = arr[i].Split(':')[1].Trim();
                                }
                                if (arr[i].ToLower().Contains("mc_number"))
                                {
                                    MC_Number = arr[i].Split(':')[1].Trim();
                                }
                                if (arr[i].ToLower().Contains("driver number"))
                                {
                                    DriverNumber = arr[i].Split(':')[1].Trim();
                                }
                                if (arr[i].ToLower().Contains("email"))
                                {
                                    EmailAddress = arr[i].Split(':')[1].Trim();
                                }
                            }


                        }

                    driverInfo = $"EmailAddress:  {EmailAddress}\nPassword:  {pass_word}\nMC Number:  {MC_Number}\nDriver Number:  {DriverNumber}";

                        // Doubles single quotes in each value. The update targets the MC and
                        // driver numbers read back from the page, not the ones submitted.
                        SQLAppPassword = $"UPDATE tblDrivers SET AppPassword = '{pass_word.Replace("'", "''")}' WHERE MC_Number = '{MC_Number.Replace("'", "''")}' AND DriverNumber = '{DriverNumber.Replace("'", "''")}'";
                        dr["PassWord"] = pass_word;
                        dr["SQL"] = SQLAppPassword;
                        // Success needs both keys to have been read; the password itself may still
                        // be empty.
                        if (!string.IsNullOrWhiteSpace(MC_Number) && !string.IsNullOrWhiteSpace(DriverNumber))
                        {
                            PostUpdatePassword = true;
                        }
                }
                    catch { }
                }

                // Only the first row's SQL is run, and the browsers are disposed only when the
                // update is posted.
                if (srcDriverData.Rows.Count > 0)
                {
                    if (PostUpdatePassword)
                    {
                        updateData.updateQRY(srcDriverData.Rows[0]["SQL"].ToString());
                        webBrowserGetCred.Dispose();
                        webBrowserCreateCred.Dispose();
                    }
                }
            return PostUpdatePassword ? "Done Setup" : "Not Done";
        }


    }

}
