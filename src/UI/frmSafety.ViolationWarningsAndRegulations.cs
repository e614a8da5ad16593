/*
 * Runs the safety form's violation-warning panel and its regulation lookup. Opening the panel
 * binds the driver, violation and action combo boxes to master tables from Helper and fills the
 * safety contact and template lists. Selection and Leave handlers copy each combo's value into a
 * matching info box, and the send button checks the contact and template before passing driver
 * numbers and the info texts to docuSign.sendDocuSignComms. The regulation routines pull a part
 * and section number out of free text, build eCFR and FMCSA guidance addresses from it, and either
 * show the pages in two web browser controls or return them as HTML strings with caption texts.
 * The instance routines overwrite the form fields sectionMain and sectionPart, while the static
 * routine keeps its own local copies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HtmlAgilityPack;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.signatures;
using Syncfusion.Windows.Forms;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using messages = ELNEBEX.BusinessLogic.messages;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// Rebuilds every list on the panel each time it opens, so edits to the Helper master
        /// tables made since the last opening are picked up. The driver combo shows DriverNumber,
        /// but its SelectedValue is the FullName column, which is what the handlers below put in
        /// the driver info box.
        /// </summary>
        private void btnSafetySendDocumentsDocuSign_Click(object sender, EventArgs e)
        {
            lblSafetyViolationWarningStatusUpdate.Text = "";
            DataTable masterListItem = Helper.master_ListItems;
            DataTable masterDispatch = Helper.master_Dispatchers;

            DataTable masterDrivers = Helper.master_Drivers;
            cmbSafetyViolationWarningDriverNumber.DataSource = masterDrivers;
            cmbSafetyViolationWarningDriverNumber.DisplayMember = "DriverNumber";
            cmbSafetyViolationWarningDriverNumber.ValueMember = "FullName";

            // The view lists only rows whose Category is DriverViolation. Its SelectedValue is the
            // Description column, which the selection and Leave handlers copy into the violation
            // info box.
            cmbSafetyViolationWarningViolation.DataSource = new DataView(masterListItem, "Category = 'DriverViolation'", "", System.Data.DataViewRowState.CurrentRows);
            cmbSafetyViolationWarningViolation.DisplayMember = "ListItem";
            cmbSafetyViolationWarningViolation.ValueMember = "Description";

            cmbSafetyViolationWarningAction.DataSource = new DataView(masterListItem, "Category = 'DriverDisciplinaryAction'", "", System.Data.DataViewRowState.CurrentRows);
            cmbSafetyViolationWarningAction.DisplayMember = "ListItem";
            cmbSafetyViolationWarningAction.ValueMember = "Description";

            // Clears the three info boxes after the bindings, so they stay empty until a selection
            // or a Leave event fills them again.
            rtxtSafetyViolationWarningDriverInfo.Text = rtxtSafetyViolationWarningViolationInfo.Text = rtxtSafetyViolationWarningActionInfo.Text = "";

            cmbSafetyViolationWarningSafetyDeptPerson.Items.Clear();
            // Each dispatcher row becomes "first last" with one space between. A DBNull column
            // gives an empty string through ToString, so that row still yields an entry.
            cmbSafetyViolationWarningSafetyDeptPerson.Items.AddRange((from DataRow ds in masterDispatch.AsEnumerable() select (ds["sFirstName"].ToString() + " " + ds["sLastName"].ToString())).ToList().ToArray());
            cmbSafetyViolationWarningSafetyDeptEmail.Items.Clear();
            cmbSafetyViolationWarningSafetyDeptEmail.Items.AddRange(Helper.carrier.Item4.companyEmailList.Select(a => a.email).ToArray());
            // The carrier's stored safety contact and email are the defaults. The user can type
            // over them, and the send handler reads the typed Text rather than a selected item.
            cmbSafetyViolationWarningSafetyDeptPerson.Text = Helper.carrier.Item4.compSafetyContactName;
            cmbSafetyViolationWarningSafetyDeptEmail.Text = Helper.carrier.Item4.compSafetyEmail;

            // These five names and the "General Email" fallback are the only template values the
            // send handler lets through, because it checks the typed text against this Items list.
            cmbSafetyViolationWarningDocumentTemplate.Items.Clear();
            cmbSafetyViolationWarningDocumentTemplate.Items.Add("Accident Procedure Quiz");
            cmbSafetyViolationWarningDocumentTemplate.Items.Add("Defensive Driving Quiz");
            cmbSafetyViolationWarningDocumentTemplate.Items.Add("Certification of Violations");
            cmbSafetyViolationWarningDocumentTemplate.Items.Add("Violation Warning Letter");
            cmbSafetyViolationWarningDocumentTemplate.Items.Add("Hours Of Service Quiz");
                       
            format.controlBackColorAndForeColor(label497, "AliceBlue", "SteelBlue");
            label497.Visible = true;
            label498.Font = label499.Font = label500.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            // The italic font set here is replaced two statements later by bold italic, and the
            // later assignment is the one that shows.
            label501.Font = label502.Font = new Font("Segoe UI", 10F, FontStyle.Italic);
            panelSafetyViolationWarning.Size = new Size(527, 469);
            label501.Font = label502.Font = new Font("Segoe UI", 10F, FontStyle.Bold | FontStyle.Italic);
            label503.Font = label504.Font = label507.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            label501.ForeColor = label502.ForeColor = label503.ForeColor = label504.ForeColor = label507.ForeColor = label498.ForeColor = label499.ForeColor = label500.ForeColor = Color.FromName("Black");
            panelSafetyViolationWarning.BackColor = Color.FromName("Orange");
            panelSafetyViolationWarning.BringToFront();
            panelSafetyViolationWarning.Visible = true;
            // Sets the panel's left edge one pixel past the right edge of the violations search
            // group box.
            panelSafetyViolationWarning.Left = groupBoxViolationsSearch.Left + groupBoxViolationsSearch.Width + 1;
            panelSafetyViolationWarning.Visible = true;
            panelSafetyViolationWarning.BringToFront();
        }
        private void cmbSafetyViolationWarningDriverNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the driver's FullName. Unlike the Leave handlers of the violation
            // and action combos, this uses ToString directly, without Convert.ToString's
            // null-to-empty handling.
            rtxtSafetyViolationWarningDriverInfo.Text = cmbSafetyViolationWarningDriverNumber.SelectedValue.ToString();
        }
        private void cmbSafetyViolationWarningDriverNumber_Leave(object sender, EventArgs e)
        {
            try
            {
                // Looks up the typed driver number in the bound table, doubling single quotes so
                // the filter expression stays valid. For example, O'Neil becomes DriverNumber =
                // 'O''Neil'. If no row matches, indexing [0] throws, the empty catch swallows it,
                // and the info box keeps its previous text.
                rtxtSafetyViolationWarningDriverInfo.Text = ((DataTable)cmbSafetyViolationWarningDriverNumber.DataSource).Select("DriverNumber = '" + cmbSafetyViolationWarningDriverNumber.Text.Replace("'", "''") + "'")[0]["FullName"].ToString();
            }
            catch { }
        }
        private void cmbSafetyViolationWarningViolation_SelectedIndexChanged(object sender, EventArgs e)
        {
            rtxtSafetyViolationWarningViolationInfo.Text = cmbSafetyViolationWarningViolation.SelectedValue.ToString();
        }
        private void cmbSafetyViolationWarningViolation_Leave(object sender, EventArgs e)
        {
            // Convert.ToString turns a null SelectedValue into an empty string, so leaving the
            // combo with typed text that matches no item clears the info box instead of throwing.
            rtxtSafetyViolationWarningViolationInfo.Text = Convert.ToString(cmbSafetyViolationWarningViolation.SelectedValue);
        }
        private void cmbSafetyViolationWarningAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            rtxtSafetyViolationWarningActionInfo.Text = cmbSafetyViolationWarningAction.SelectedValue.ToString();
        }
        private void cmbSafetyViolationWarningAction_Leave(object sender, EventArgs e)
        {
            rtxtSafetyViolationWarningActionInfo.Text = Convert.ToString(cmbSafetyViolationWarningAction.SelectedValue);
        }
        /// <summary>
        /// Checks the safety contact and template, then sends one request covering either the typed
        /// driver number or every active driver. The violation and action ID lists and both address
        /// strings go out empty. The violation and action details travel only as the info box
        /// texts.
        /// </summary>
        private void btnSafetyViolationWarningSendLetter_Click(object sender, EventArgs e)
        {
            string sCompAddress = "";
            lblSafetyViolationWarningStatusUpdate.Text = sCompAddress;
            // The default recipient list holds just the typed driver number, even when it is
            // empty. That list is used when the all-drivers box is unchecked.
            List<string> driverIDNumbers = new List<string>() { cmbSafetyViolationWarningDriverNumber.Text };
            List<string> violationIDNumbers = new List<string>();
            List<string> actionIDNumbers = new List<string>();
            string sDriveraddress = "";
            if (cbxSafetyViolationWarningEmailAllDrivers.Checked)
            {
                // Replaces the single driver with every master_Drivers row whose EndDate is blank
                // or whitespace, taking each row's DriverNumber. A row with an EndDate value is
                // left out.
                driverIDNumbers = (from DataRow driverRow in master_Drivers.AsEnumerable().Where(driverRow => string.IsNullOrWhiteSpace(driverRow["EndDate"].ToString())) select driverRow["DriverNumber"].ToString()).ToList();
            }
            // The person name is sent in upper case, while the email keeps the case it was typed
            // in.
            string strSafetyPerson = cmbSafetyViolationWarningSafetyDeptPerson.Text.ToUpper();
            string strSafetyEmail = cmbSafetyViolationWarningSafetyDeptEmail.Text;
            string strDocType = cmbSafetyViolationWarningDocumentTemplate.Text;

            // Both fields must be non-empty. Whitespace-only text passes this check, because it
            // compares with "" only.
            if (strSafetyPerson == "" || strSafetyEmail == "")
            {
                messages.showAlert.msg_Warning("Please make sure to enter both, the Safety Person name & Email", "SAFETY DEPT INFO REQUIRED");
                return;
            }

            if (string.IsNullOrWhiteSpace(cmbSafetyViolationWarningDocumentTemplate.Text))
            {
                // An empty or whitespace template prompts the user. Only a "Yes" answer turns it
                // into a general email. Any other answer leaves strDocType as typed, and the next
                // check rejects it if it is empty.
                if ((messages.showAlert.msg_Question("Do you want to send a general email?", "SEND A GENERAL EMAIL")) == "Yes") { strDocType = "General Email"; }
            }

            if (strDocType != "General Email")
            {
                // A named template must match one of the Items entries exactly, with the same case
                // and no extra spaces, so freely typed names are refused with a warning.
                if (strDocType == "" || !cmbSafetyViolationWarningDocumentTemplate.Items.Contains(cmbSafetyViolationWarningDocumentTemplate.Text))
                {
                    messages.showAlert.msg_Warning("Please make sure to enter a valid Document Template to use", "VALID DOCUMENT TEMPLATE REQUIRED");
                    return;
                }
            }

            // thisDrivAddr is a form field read as it stands at send time. The two empty literals
            // fill parameters this handler supplies nothing for.
            docuSign.sendDocuSignComms(driverIDNumbers, violationIDNumbers, actionIDNumbers, sCompAddress, sDriveraddress, strSafetyPerson, strSafetyEmail, strDocType, "", "", thisDrivAddr, rtxtSafetyViolationWarningViolationInfo.Text, rtxtSafetyViolationWarningActionInfo.Text);
        }
        private void btnSafetyViolationWarningExit_Click(object sender, EventArgs e)
        {
            // Hides the panel and the driver-safety browser and clears the status text, leaving
            // the combo bindings in place for the next opening.
            panelSafetyViolationWarning.SendToBack();
            panelSafetyViolationWarning.Visible = false;
            webBrowserDriverSafety.Visible = false;
            lblSafetyViolationWarningStatusUpdate.Text = "";
        }
        private void btnSafetyShowFormattedText_Click(object sender, EventArgs e)
        {

        }
        private void btnSearchForSection_Click(object sender, EventArgs e)
        {

        }
        private void btnSearchForText_Click(object sender, EventArgs e)
        {

        }
        private void btnViewFineGuidelines_Click(object sender, EventArgs e)
        {
            string strUrl = ("https://www.fmcsa.dot.gov/information-systems/prism/ufa-fines-table");
            webBrowserViolationQuestionSearch.ScriptErrorsSuppressed = true;
            // Shows the FMCSA fines table page in the question browser, with script error dialogs
            // suppressed.
            webBrowserViolationQuestionSearch.Navigate(strUrl);
        }
        private void btnGetGuidance_Click(object sender, EventArgs e)
        {
            // This two-argument call binds to the instance overload. The static overload would
            // need its third parameter filled by default, and C# prefers the candidate whose
            // parameters all have arguments.
            get_regulation_and_guidance_new(linkLabel1.Text, "");
        }

        /// <summary>
        /// Shows a loading page in both browsers, opens the eCFR page for the section in the
        /// regulation browser, then downloads the same page and replaces the regulation browser's
        /// content with just the section's element.
        /// </summary>
        private void get_regulation_and_guidance(string sectionNumberSource, string strToSearchFor = "")
        {
            // Template page whose heading is the marker token in the h1, swapped out by Replace
            // below. Its body carries a fixed copy of one regulation section's markup.
            string emptyHTMLPage = "<!DOCTYPE html>" +
                            "<html>" +
                                "<head>" +
                                    "<title> Page Title </title> " +
                                "</head> " +
                                "<body> " +
                                "<br><br><h1 style='color: blue; text-align:center; font-size:300%;'> " +
                                "kengidinge_lapha" +
                                " </h1>" +
                                "<div class=\"section\" id=\"393.75\">\r\n<h4 data-hierarchy-metadata='{\"path\":\"/current/title-49/section-393.75\",\"citation\":\"49 CFR 393.75\"}'>§ 393.75 Tires.</h4>\r\n<div id=\"p-393.75(a)\">\r\n<p class=\"indent-1\" data-title=\"393.75(a)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>a<span class=\"paren\">)</span></span> No motor vehicle shall be operated on any tire that— </p>\r\n<div id=\"p-393.75(a)(1)\">\r\n<p class=\"indent-2\" data-title=\"393.75(a)(1)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>1<span class=\"paren\">)</span></span> Has body ply or belt material exposed through the tread or sidewall, </p>\r\n</div>\r\n<div id=\"p-393.75(a)(2)\">\r\n<p class=\"indent-2\" data-title=\"393.75(a)(2)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>2<span class=\"paren\">)</span></span> Has any tread or sidewall separation, </p></div>\r\n<div id=\"p-393.75(a)(3)\">\r\n<p class=\"indent-2\" data-title=\"393.75(a)(3)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>3<span class=\"paren\">)</span></span> Is flat or has an audible leak, or </p>\r\n</div>\r\n<div id=\"p-393.75(a)(4)\">\r\n<p class=\"indent-2\" data-title=\"393.75(a)(4)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>4<span class=\"paren\">)</span></span> Has a cut to the extent that the ply or belt material is exposed. </p>\r\n</div>\r\n</div>\r\n<div id=\"p-393.75(b)\">\r\n<p class=\"indent-1\" data-title=\"393.75(b)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>b<span class=\"paren\">)</span></span> Any tire on the front wheels of a bus, truck, or truck tractor shall have a tread groove pattern depth of at least <span class=\"fraction\"><span class=\"numerator\">4</span>⁄<span class=\"denominator\">32</span></span> of an inch when measured at any point on a major tread groove. The measurements shall not be made where tie bars, humps, or fillets are located. </p>\r\n</div>\r\n<div id=\"p-393.75(c)\">\r\n<p class=\"indent-1\" data-title=\"393.75(c)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>c<span class=\"paren\">)</span></span> Except as provided in <a href=\"/current/title-49/section-393.75#p-393.75(b)\" class=\"cfr external\">paragraph (b)</a> of this section, tires shall have a tread groove pattern depth of at least <span class=\"fraction\"><span class=\"numerator\">2</span>⁄<span class=\"denominator\">32</span></span> of an inch when measured in a major tread groove. The measurement shall not be made where tie bars, humps or fillets are located. </p>\r\n</div>\r\n<div id=\"p-393.75(d)\">\r\n<p class=\"indent-1\" data-title=\"393.75(d)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>d<span class=\"paren\">)</span></span> No bus shall be operated with regrooved, recapped or retreaded tires on the front wheels. </p>\r\n</div>\r\n<div id=\"p-393.75(e)\">\r\n<p class=\"indent-1\" data-title=\"393.75(e)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>e<span class=\"paren\">)</span></span> A regrooved tire with a load-carrying capacity equal to or greater than 2,232 kg (4,920 pounds) shall not be used on the front wheels of any truck or truck tractor. </p>\r\n</div>\r\n<div id=\"p-393.75(f)\">\r\n<p class=\"indent-1\" data-title=\"393.75(f)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>f<span class=\"paren\">)</span></span> No motor vehicle may be operated with speed-restricted tires labeled with a maximum speed of 55 mph or less in accordance with S6.5(e) of FMVSS No. 119 at speeds that exceed the rated limit of the tire. </p>\r\n<a href=\"https://img.federalregister.gov/ER22JY16.007/ER22JY16.007_original_size.png\"><img src=\"https://img.federalregister.gov/ER22JY16.007/ER22JY16.007_large.png\" loading=\"lazy\" style=\"height: 395px; width: 823px;\"></a>\r\n</div>\r\n<div id=\"p-393.75(g)\">\r\n<p class=\"indent-1\" data-title=\"393.75(g)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>g<span class=\"paren\">)</span></span> <em class=\"paragraph-heading\">Tire loading restrictions (except on manufactured homes).</em>  No motor vehicle (except manufactured homes, which are governed by <a href=\"/current/title-49/section-393.75#p-393.75(h)\" class=\"cfr external\">paragraph (h)</a> of this section) shall be operated with tires that carry a weight greater than that marked on the sidewall of the tire or, in the absence of such a marking, a weight greater than that specified for the tires in any of the publications of any of the organizations listed in Federal Motor Vehicle Safety Standard No. 119 (<a href=\"/current/title-49/section-571.119\" class=\"cfr external\">49 CFR 571.119</a>, S5.1(b)) unless: </p>\r\n<div id=\"p-393.75(g)(1)\">\r\n<p class=\"indent-2\" data-title=\"393.75(g)(1)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>1<span class=\"paren\">)</span></span> The vehicle is being operated under the terms of a special permit issued by the State; and </p>\r\n</div>\r\n<div id=\"p-393.75(g)(2)\">\r\n<p class=\"indent-2\" data-title=\"393.75(g)(2)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>2<span class=\"paren\">)</span></span> The vehicle is being operated at a reduced speed to compensate for the tire loading in excess of the manufacturer's rated capacity for the tire. In no case shall the speed exceed 80 km/hr (50 mph). </p>\r\n</div>\r\n</div>\r\n<div id=\"p-393.75(h)\">\r\n<p class=\"indent-1\" data-title=\"393.75(h)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>h<span class=\"paren\">)</span></span> </p>\r\n<div id=\"p-393.75(h)(1)\">\r\n<p class=\"indent-2\" data-title=\"393.75(h)(1)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>1<span class=\"paren\">)</span></span> <em class=\"paragraph-heading\">Tire loading restrictions for manufactured homes built before January 1, 2002.</em>  Manufactured homes that are labeled pursuant to <a href=\"/current/title-24/section-3282.362#p-3282.362(c)(2)(i)\" class=\"cfr external\">24 CFR 3282.362(c)(2)(i)</a> before January 1, 2002, must not be transported on tires that are loaded more than 18 percent over the load rating marked on the sidewall of the tire or, in the absence of such a marking, more than 18 percent over the load rating specified in any of the publications of any of the organizations listed in FMVSS No. 119 (<a href=\"/current/title-49/section-571.119\" class=\"cfr external\">49 CFR 571.119</a>, S5.1(b)). Manufactured homes labeled before January 1, 2002, transported on tires overloaded by 9 percent or more must not be operated at speeds exceeding 80 km/hr (50 mph). </p>\r\n</div>\r\n<div id=\"p-393.75(h)(2)\">\r\n<p class=\"indent-2\" data-title=\"393.75(h)(2)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>2<span class=\"paren\">)</span></span> <em class=\"paragraph-heading\">Tire loading restrictions for manufactured homes built on or after January 1, 2002.</em>  Manufactured homes that are labeled pursuant to <a href=\"/current/title-24/section-3282.362#p-3282.362(c)(2)(i)\" class=\"cfr external\">24 CFR 3282.362(c)(2)(i)</a> on or after January 1, 2002, must not be transported on tires loaded beyond the load rating marked on the sidewall of the tire or, in the absence of such a marking, the load rating specified in any of the publications of any of the organizations listed in FMVSS No. 119 (<a href=\"/current/title-49/section-571.119\" class=\"cfr external\">49 CFR 571.119</a>, S5.1(b)). </p>\r\n</div>\r\n</div>\r\n<div id=\"p-393.75(i)\">\r\n<p class=\"indent-1\" data-title=\"393.75(i)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>i<span class=\"paren\">)</span></span> <em class=\"paragraph-heading\">Tire inflation pressure.</em> </p>\r\n<div id=\"p-393.75(i)(1)\">\r\n<p class=\"indent-2\" data-title=\"393.75(i)(1)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>1<span class=\"paren\">)</span></span> No motor vehicle shall be operated on a tire which has a cold inflation pressure less than that specified for the load being carried. </p>\r\n</div>\r\n<div id=\"p-393.75(i)(2)\"><p class=\"indent-2\" data-title=\"393.75(i)(2)\"><span class=\"paragraph-hierarchy\"><span class=\"paren\">(</span>2<span class=\"paren\">)</span></span> If the inflation pressure of the tire has been increased by heat because of the recent operation of the vehicle, the cold inflation pressure shall be estimated by subtracting the inflation buildup factor shown in Table 1 from the measured inflation pressure. </p></div>\r\n</div>" +
                                " </body>" +
                            " </html> ";

            webBrowserViolationQuestionSearch.Visible = webBrowserViolationRegulationSearch.Visible = true;
            try
            {
                // Takes the first "digits.digits" run of up to three digits on each side. For
                // example, "Sec. 392.2(a)" gives "392.2". If there is no dot form, it falls back
                // to the first run of up to three digits, so "Part 390" gives "390".
                string sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}\\.[0-9]{1,3}").Value;
                if (sectionWholeSource == "")
                {
                    sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}").Value;
                }

                // The first three characters are the part. When the match is shorter than three
                // characters, including an empty match from text with no digits, Substring throws
                // and the empty catch ends the routine with the browsers left as they were.
                sectionMain = sectionWholeSource.Substring(0, 3);
                // Removes every occurrence of the part, then strips dots. "392.2" gives part "392"
                // and section "2", and "390" gives section "". With "395.395", both occurrences
                // are removed and the section comes out empty.
                sectionPart = sectionWholeSource.Replace(sectionMain, "").Trim('.');

                // Shows "Searching for ..." headings right away, so both browsers have content
                // while the blocking download below runs.
                webBrowserViolationQuestionSearch.DocumentText = emptyHTMLPage.Replace("kengidinge_lapha", "Searching for Questions & Guidance for Section " + sectionMain + "." + sectionPart);
                webBrowserViolationRegulationSearch.DocumentText = emptyHTMLPage.Replace("kengidinge_lapha", "Searching for Regulation for Section " + sectionMain + "." + sectionPart);

                // For "392.2" this ends in part-392/section-392.2. With an empty section part it
                // ends in section-390. with a trailing dot.
                string strUrl2 = "https://www.ecfr.gov/current/title-49/subtitle-B/chapter-III/subchapter-B/part-" + sectionMain + "/section-" + sectionMain + "." + sectionPart;

                // A WinForms label with mnemonics enabled shows "&&" as a single ampersand. The
                // ".section" suffix is left off when the section part is empty.
                label2.Text = "Questions && Guidance:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");
                webBrowserViolationQuestionSearch.ScriptErrorsSuppressed = webBrowserViolationQuestionSearchHolder.ScriptErrorsSuppressed = true;

                label1.Text = "Regulation:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");
                webBrowserViolationRegulationSearch.ScriptErrorsSuppressed = webBrowserViolationRegulationSearchHolder.ScriptErrorsSuppressed = true;

                if (string.IsNullOrWhiteSpace(strUrl2) == false)
                {
                    webBrowserViolationRegulationSearch.Navigate(strUrl2);

                    HtmlDocument document1 = new HtmlDocument();
                    HtmlWeb web1 = new HtmlWeb();

                    // Waiting on Result blocks the UI thread until the download finishes. A
                    // network failure throws and goes to the empty catch.
                    document1 = web1.LoadFromWebAsync(strUrl2).Result;
                    // Uses the section's element id, such as "392.2". HtmlAgilityPack returns null
                    // when no element has that id, and reading InnerHtml on it throws into the
                    // catch.
                    string docDiv = document1.GetElementbyId(sectionMain + "." + sectionPart).InnerHtml;


                    string emptyHTMLPage1divs = "<!DOCTYPE html>" +
                        "<html>" +
                            "<head>" +
                                "<title> Page Title </title> " +
                            "</head> " +
                            "<body> " +
                            "<br><br><h1 style='color: blue; text-align:center; font-size:300%;'> " +
                            " Section " + sectionMain + "." + sectionPart +
                            " </h1>" +
                            docDiv +
                            " </body>" +
                        " </html> ";
                    // The question browser gets the template as it stands, still holding its
                    // marker heading and fixed section markup.
                    webBrowserViolationQuestionSearch.DocumentText = emptyHTMLPage;
                    // Replaces the live page that was navigated to above with a page holding only
                    // the extracted section under a "Section part.section" heading.
                    webBrowserViolationRegulationSearch.DocumentText = emptyHTMLPage1divs;
                }
            }
            catch { }
        }
        /// <summary>
        /// Same part and section parsing as the routine above, also writing the sectionMain and
        /// sectionPart fields. Here the question browser shows the FMCSA guidance search for the
        /// section, and the regulation browser shows only the section extracted from the eCFR page.
        /// </summary>
        private void get_regulation_and_guidance_new(string sectionNumberSource, string strToSearchFor = "")
        {
            webBrowserViolationQuestionSearch.Visible = webBrowserViolationRegulationSearch.Visible = true;
            try
            {
                string sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}\\.[0-9]{1,3}").Value;
                if (sectionWholeSource == "")
                {
                    sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}").Value;
                }

                sectionMain = sectionWholeSource.Substring(0, 3);
                sectionPart = sectionWholeSource.Replace(sectionMain, "").Trim('.');

                string strECFRurl = "https://www.ecfr.gov/current/title-49/subtitle-B/chapter-III/subchapter-B/part-" + sectionMain + "/section-" + sectionMain + "." + sectionPart;

                string sectionSelected = sectionMain + "." + sectionPart;
                // Sends "part.section" as the keyword of FMCSA's guidance search. The two date
                // filters are left empty, so the search is not limited by date.
                string strFMCSAurl = "https://www.fmcsa.dot.gov/guidance?keywords=" + sectionSelected + "&issued_date_from=&field_issued_date_value_1=";

                
                label2.Text = "Questions && Guidance:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");
                webBrowserViolationQuestionSearch.ScriptErrorsSuppressed = webBrowserViolationQuestionSearchHolder.ScriptErrorsSuppressed = true;
                if (string.IsNullOrWhiteSpace(strFMCSAurl) == false) 
                {
                    // The guidance browser loads the FMCSA search page directly. Its content is
                    // not parsed or rewritten afterwards.
                    webBrowserViolationQuestionSearch.Navigate(strFMCSAurl);

                    HtmlDocument document1 = new HtmlDocument();
                    HtmlWeb web1 = new HtmlWeb();

                    document1 = web1.LoadFromWebAsync(strECFRurl).Result; 
                }

                label1.Text = "Regulation:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");
                webBrowserViolationRegulationSearch.ScriptErrorsSuppressed = webBrowserViolationRegulationSearchHolder.ScriptErrorsSuppressed = true;

                if (string.IsNullOrWhiteSpace(strECFRurl) == false)
                {
                    HtmlDocument document1 = new HtmlDocument();
                    HtmlWeb web1 = new HtmlWeb();
                    
                    document1 = web1.LoadFromWebAsync(strECFRurl).Result;

                    // When the section is missing, for example because the parsed number does not
                    // match any id on the page, GetElementbyId returns null and the access throws
                    // into the catch. In that case the regulation browser keeps whatever it showed
                    // before.
                    string docDiv = document1.GetElementbyId(sectionMain + "." + sectionPart).InnerHtml;

                    string emptyHTMLPage1divs = "<!DOCTYPE html>" +
                        "<html>" +
                            "<head>" +
                                "<title> Page Title </title> " +
                            "</head> " +
                            "<body> " +
                            "<br><br><h1 style='color: blue; text-align:center; font-size:300%;'> " +
                            " Section " + sectionMain + "." + sectionPart +
                            " </h1>" +
                            docDiv +
                            " </body>" +
                        " </html> ";
                    // The regulation browser receives only the extracted section markup under its
                    // heading. Relative links inside it are not rewritten to the eCFR host.
                    webBrowserViolationRegulationSearch.DocumentText = emptyHTMLPage1divs;
                }
            }
            catch { }
        }

        /// <summary>
        /// Browser-free form of the lookup: it returns the regulation page, the guidance page
        /// markup and the two caption texts instead of setting controls, so it can run without a
        /// form instance. Any exception is swallowed, and the values already set at that point are
        /// returned.
        /// </summary>
        public static (string htmlRegul, string htmlGuide, string sLabelREgul, string sLabelGuidance) get_regulation_and_guidance_new(string sectionNumberSource, string strToSearchFor, string TextOUT = "")
        {
            string emptyHTMLPage = "";
            string htmlRegul = "";
            string htmlGuide = "";
            string sLabelREgul = "";
            string sLabelGuidance = "";

            try
            {
                string sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}\\.[0-9]{1,3}").Value;
                if (sectionWholeSource == "")
                {
                    sectionWholeSource = Regex.Match(sectionNumberSource, "[0-9]{1,3}").Value;
                }

                // Locals with the same names as the form fields, so this static routine does not
                // change the fields the instance routines set.
                string sectionMain = sectionWholeSource.Substring(0, 3);
                string sectionPart = sectionWholeSource.Replace(sectionMain, "").Trim('.');

                string strECFRurl = "https://www.ecfr.gov/current/title-49/subtitle-B/chapter-III/subchapter-B/part-" + sectionMain + "/section-" + sectionMain + "." + sectionPart;

                string sectionSelected = sectionMain + "." + sectionPart;
                string strFMCSAurl = "https://www.fmcsa.dot.gov/guidance?keywords=" + sectionSelected + "&issued_date_from=&field_issued_date_value_1=";


                // Both captions are set before any download, so a network failure still returns
                // filled captions with empty HTML. If parsing fails earlier, at Substring, all
                // four values come back empty.
                sLabelGuidance = "Questions && Guidance:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");

                sLabelREgul = "Regulation:  Section " + sectionMain + ((sectionPart != "") ? "." + sectionPart : "");

                if (string.IsNullOrWhiteSpace(strECFRurl) == false)
                {
                    HtmlDocument document1 = new HtmlDocument();
                    HtmlWeb web1 = new HtmlWeb();

                    document1 = web1.LoadFromWebAsync(strECFRurl).Result;

                    string docDiv = document1.GetElementbyId(sectionMain + "." + sectionPart).InnerHtml;

                    // Same wrapper as the instance routine: a blue centred heading naming the
                    // section, followed by the section element's inner markup.
                    emptyHTMLPage = "<!DOCTYPE html>" +
                                "<html>" +
                                    "<head>" +
                                        "<title> Page Title </title> " +
                                    "</head> " +
                                    "<body> " +
                                    "<br><br><h1 style='color: blue; text-align:center; font-size:300%;'> " +
                                    " Section " + sectionMain + "." + sectionPart +
                                    " </h1>" +
                                    docDiv +
                                    " </body>" +
                                " </html> ";
                    htmlRegul = emptyHTMLPage;
                }

                if (string.IsNullOrWhiteSpace(strFMCSAurl) == false)
                {
                    HtmlDocument document1 = new HtmlDocument();
                    HtmlWeb web1 = new HtmlWeb();

                    // The guidance value is filled from strFMCSAurl and holds the page markup. It is
                    // fetched after the regulation, so a failing guidance site leaves htmlRegul set.
                    document1 = web1.LoadFromWebAsync(strFMCSAurl).Result;

                    htmlGuide = document1.DocumentNode.OuterHtml;
                }
            }
            catch { }

            // Callers can tell which step failed by the empty strings. An empty htmlRegul with
            // filled captions means the eCFR fetch or the section lookup failed.
            return (htmlRegul, htmlGuide, sLabelREgul, sLabelGuidance);
        }
    }
}
