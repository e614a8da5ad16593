/*
 * Sends DocuSign signing requests and training quizzes to a list of drivers, either as prepared
 * emails or by opening a PowerForm link in the browser. sendDocuSignComms turns the chosen
 * template name into a branch code, checks the selection and asks for confirmation. For each
 * driver number it reads name and email from Helper.master_Drivers, builds the PowerForm query
 * string from driver, carrier and safety-contact details, and dispatches on the code. Per-driver
 * failures go into the caller's emailsNotSent list, and after the loop a summary is appended to a
 * text log that is then opened. driverAddresses carries address and contact fields, and
 * docuSignDocs builds and opens a link from role and field lists given to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ELNEBEX;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.companyCarrier;
using static ELNEBEX.BusinessLogic.formats.format;

namespace ELNEBEX.BusinessLogic.signatures
{
    public class docuSign
    {
        /// <summary>
        /// emailsToSend holds driver numbers, not addresses; each is looked up in the driver table.
        /// whichOne is replaced when templateSelected matches one of the seven names, and keeps the
        /// caller's value otherwise. TruckNumber and TrailerNumber are read only by the lease
        /// contract branch, and generalAttach only by the general email branch. emailsNotSent is
        /// appended to, so entries already in it count against the summary.
        /// </summary>
        public static void sendDocuSignComms(List<string> emailsToSend, List<string> emailsNotSent,
            List<string> generalAttach,
            string emailStatus, string whichOne, string safetyName, string safetyEmail, string templateSelected,
            string TruckNumber, string TrailerNumber, driverAddresses thisDrivAddr,
            string violationText, string actionText)
        {
            // Always empty here, so every emailDataFunction call below gets "Outlook" as the mail
            // client and an empty account string.
            string myGmail = "";

            // Declared outside the loop, so each keeps the previous driver's value until
            // reassigned; the unsent entries written by the catch show whatever these hold at that
            // moment.
            string thisDriverNum = "";
            string thisDriverName = "";
            string thisDriverFirstName = "";
            string thisDriverLastName = "";
            string thisDriverEmail = "";

            // Local handles on the shared Helper tables: drivers are read for every recipient,
            // while trucks, trailers and owners are read only by the lease contract branch.
            var MasterDrivers = Helper.master_Drivers;
            var MasterTrucks = Helper.master_Trucks;
            var MasterTrailers = Helper.master_Trailers;
            var MasterOwners = Helper.master_Owners;
            // Maps the template name to the branch code used after the lookups. Names must match
            // exactly, including case; codes 6 and 7 belong to the general email and the lease
            // contract.
            if (templateSelected == "Certification of Violations")
            {
                whichOne = "1";
            }
            else if (templateSelected == "Violation Warning Letter")
            {
                whichOne = "2";
            }
            else if (templateSelected == "Accident Procedure Quiz")
            {
                whichOne = "3";
            }
            else if (templateSelected == "Defensive Driving Quiz")
            {
                whichOne = "4";
            }
            else if (templateSelected == "Hours Of Service Quiz")
            {
                whichOne = "5";
            }
            else if (templateSelected == "Driver Lease Contract")
            {
                whichOne = "7";
            }
            else if (templateSelected == "General Email")
            {
                whichOne = "6";
            }

            // The warning letter carries one violation and one action text, so selecting more than
            // one driver stops the whole run before the confirmation prompt and before any log
            // entry.
            if (emailsToSend.Count > 1 && templateSelected == "Violation Warning Letter")
            {
                showAlert.msg_Info("Please select one driver for the " + templateSelected, "ONLY ONE EMAIL PER VIOLATION");
                return;
            }

            // Anything other than "Yes" ends the method with nothing sent and nothing logged; the
            // prompt reads "... to 1 driver?" or "... to 3 drivers?".
            if (showAlert.msg_Question("Confirm that you are sending the " + templateSelected + " to " +
                                       emailsToSend.Count + " driver" +
                                       (emailsToSend.Count == 1 ? "" : "s") + "?", templateSelected.ToUpper()) != "Yes")
            {
                return;
            }


            // Carrier details are read from Item4 of this value for every driver; a failure there
            // lands in the per-driver catch below.
            var thisCarrier = Helper.carrier;
            // Each driver runs in its own try block, so one bad record adds an entry to
            // emailsNotSent and the loop moves on to the next driver number.
            foreach (string itemDnum in emailsToSend)
            {
                try
                {
                    thisDriverNum = itemDnum;
                    // The driver number is placed in quotes inside a DataTable filter. When no row
                    // matches, Select returns an empty array, indexing [0] throws, and the outer
                    // catch records the driver as unsent.
                    thisDriverName = MasterDrivers.Select("DriverNumber = '" + thisDriverNum + "'", "",
                        DataViewRowState.CurrentRows)[0]["FullName"].ToString();
                    thisDriverEmail = MasterDrivers.Select("DriverNumber = '" + thisDriverNum + "'", "",
                        DataViewRowState.CurrentRows)[0]["EmailAddress"].ToString();
                    try
                    {
                        // Split always returns at least one element, so the first name is the text
                        // before the first space, e.g. "John" from "John Smith"; an empty name
                        // gives an empty first name.
                        thisDriverFirstName = thisDriverName.Split(' ')[0];
                    }
                    catch
                    {
                    }

                    try
                    {
                        thisDriverLastName = thisDriverName.Split(' ')[1];
                    }
                    catch
                    {
                    }
                    
                    // C_city joins city and state, e.g. "Dallas, TX", and is later upper-cased
                    // into the terminal field.
                    var C_city = thisCarrier.Item4.compCity + ", " + thisCarrier.Item4.compState;
                    var C_name = thisCarrier.Item4.compThisName;
                    // Each "#" becomes "STE " and double spaces are collapsed in a single pass, so
                    // "X # 5" turns into "X STE  5" and then "X STE 5".
                    var C_Add = thisCarrier.Item4.compAddressFull.Replace("#", "STE ").Replace("  ", " ");
                    var C_Add_only = thisCarrier.Item4.compAddress.Replace("#", "STE ").Replace("  ", " ");
                    var C_Add_cityStZip = thisCarrier.Item4.compCityStateZip;
                    // In a custom format "/" stands for the current culture's date separator, so
                    // the notice date is two-digit month and day and a four-digit year joined by
                    // that separator.
                    var Notice_Date = DateTime.Now.ToString("MM/dd/yyyy");
                    var C_Phone = phoneFormat(thisCarrier.Item4.compPhone);
                    var C_Email = thisCarrier.Item4.compSafetyEmail;

                    #region "Building weblink for OOS Order"

                    var D_fName = thisDriverFirstName;

                    var D_fullname = thisDriverName;
                    var D_email = thisDriverEmail;

                    // EscapeUriString leaves "&" as it is, so a raw ampersand in the violation or
                    // action text would end its query field early; replacing it with "and" keeps
                    // the text in one field.
                    var Violation = violationText.Replace("&", "and");
                    var Action = actionText.Replace("&", "and");
                    // thisDrivAddr is read here for every driver, so a null value sends each
                    // driver to the catch below as unsent.
                    var D_Add = thisDrivAddr.addressFull;
                    var D_Add_only = thisDrivAddr.addressOnly;
                    var D_Add_cityStZip = thisDrivAddr.addressCityStateZip;

                    #endregion

                    #region "Building info To be forwarded To DocuSign"
                    thisDriverFirstName = D_fName;
                    var thisDriverMiddleName = "";
                    // The last space-separated word is taken as the last name, so "Mary Ann Lee"
                    // gives "Lee" and a one-word name gives that word.
                    var thisDriverLastName1 = thisDriverName.Split(' ')[thisDriverName.Split(' ').Length - 1];
                    // The carrier's city and state, upper-cased, fill the terminal field of the
                    // certification link.
                    var thisDriverTerminal = C_city.ToUpper();
                    var thisDriverCorp = C_name.ToUpper();
                    var thisDriverAddress = C_Add.ToUpper();
                    var thisDriverFullname = thisDriverName;
                    var thisDriverEmailAddress = thisDriverEmail;

                    var safetyDeptName = safetyName;
                    var safetydeptEmail = safetyEmail;


                    #endregion

                    #region "defining url"

                    // A driver without an email is skipped and recorded in emailsNotSent.
                    if (string.IsNullOrWhiteSpace(thisDriverEmail))
                    {
                        emailsNotSent.Add(templateSelected + " for " + thisDriverName + " to emali: " + thisDriverEmail);
                        continue;
                    }

                    // Violation notice PowerForm; every parameter after it is appended with a
                    // leading "&" because the base address already carries a query string.
                    var weblink = "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_VIOLATION_NOTICE&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";


                    // Names are escaped, so an apostrophe, "&" or "#" in them stays inside its
                    // own field.
                    weblink = weblink + "&Driver_UserName=" + Uri.EscapeDataString(D_fullname);
                    weblink = weblink + "&Driver_Email=" + thisDriverEmailAddress;
                    weblink = weblink + "&Safety_UserName=" + Uri.EscapeDataString(safetyDeptName);
                    weblink = weblink + "&Safety_Email=" + safetydeptEmail;

                    // Here key and value are escaped together: EscapeUriString turns spaces into
                    // %20 but keeps "=", "&" and "/", so "CompanyName=ACME TRUCKING" becomes
                    // "CompanyName=ACME%20TRUCKING".
                    weblink = weblink + "&" + Uri.EscapeUriString("CompanyName=" + thisDriverCorp).Replace(" ", "%20");
                    weblink = weblink + "&" + Uri.EscapeUriString("CompanyAddress=" + C_Add_only).Replace(" ", "%20");
                    weblink = weblink + "&" + Uri.EscapeUriString("CompanyCityStateZip=" + C_Add_cityStZip).Replace(" ", "%20");
                    weblink = weblink + "&" + Uri.EscapeUriString("CompanyPhone=" + C_Phone).Replace(" ", "%20");
                    weblink = weblink + "&" + Uri.EscapeUriString("NoticeDate=" + Notice_Date).Replace(" ", "%20");

                    // Only the value goes through EscapeDataString, so "Jo Ann" becomes "Jo%20Ann"
                    // while the key stays literal.
                    weblink = weblink + "&" + "DriverFirstName=" + Uri.EscapeDataString(thisDriverFirstName);

                    weblink = weblink + "&" + Uri.EscapeUriString("DriverViolation=" + Violation).Replace(" ", "%20");
                    weblink = weblink + "&" + Uri.EscapeUriString("DriverDisciplinaryAction=" + Action).Replace(" ", "%20");
                    // DriverFullName repeats the full name already sent as Driver_UserName.
                    weblink = weblink + "&" + "DriverFullName=" + Uri.EscapeDataString(D_fullname);





                    var webLinkToLaunch = "<a href='" + weblink + "'><b>Click Here For Violation Notice For Signature</b></a>";
                    #endregion


                    var weblinkCDV =
                        "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_CERT_VIOLATIONS_PREVIOUS&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";
                    weblinkCDV =
                        "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_CERT_VIOLATIONS&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";


                    // The certification link sends the safety contact under both the Safety_Dept_
                    // and the Safety_ role prefixes.
                    weblinkCDV = weblinkCDV + "&Driver_UserName=" + Uri.EscapeDataString(thisDriverFullname);
                    weblinkCDV = weblinkCDV + "&Driver_Email=" + thisDriverEmailAddress;
                    weblinkCDV = weblinkCDV + "&Safety_Dept_UserName=" + Uri.EscapeDataString(safetyDeptName);
                    weblinkCDV = weblinkCDV + "&Safety_Dept_Email=" + safetydeptEmail;




                    weblinkCDV = weblinkCDV + "&Safety_UserName=" + Uri.EscapeDataString(safetyDeptName);
                    weblinkCDV = weblinkCDV + "&Safety_Email=" + safetydeptEmail;






                    // DriverName is sent as last, first, middle; for "John Smith" with no middle
                    // name the value is "Smith, John " with a trailing space, escaped to
                    // "Smith%2C%20John%20".
                    weblinkCDV = weblinkCDV + "&" +
                                 "DriverName=" + Uri.EscapeDataString(thisDriverLastName1 + ", " + thisDriverFirstName +
                                                     " " + thisDriverMiddleName);
                    weblinkCDV = weblinkCDV + "&" +
                                 Uri.EscapeUriString("DriverTerminal=" + thisDriverTerminal).Replace(" ", "%20");

                    // Carrier name and full address, both upper-cased above.
                    weblinkCDV = weblinkCDV + "&" +
                                 Uri.EscapeUriString("CarrierName=" + thisDriverCorp).Replace(" ", "%20");
                    weblinkCDV = weblinkCDV + "&" +
                                 Uri.EscapeUriString("CarrierAddress=" + thisDriverAddress).Replace(" ", "%20");

                    var webLinkToLaunchCDV =
                        "<a href='" + weblinkCDV + "'><b>Click Here For Annual Driver Certification of Violations</b></a>";


                    // Branches 1, 3, 4, 5 and 6 hand a prepared message to emailDataFunction with
                    // "display"; branches 2 and 7 send nothing by mail and instead open the
                    // signing link in a browser.
                    if (whichOne == "1")
                    {
                        //Annual Driver Certification of Violations
                        var em = new emailDataFunction(safetydeptEmail, new List<string> { thisDriverEmailAddress },
                            new List<string>(), new List<string> { },
                            "Annual Driver Certification of Violations",
                            "Please follow the web link below and complete the Annual review, as discussed." +
                            "\n\n" + webLinkToLaunchCDV +
                            "\n\nThank you\n\nSafety Department\n" +
                            thisDriverCorp, true, new List<string>(), "display", myGmail != "" ? "Gmail" : "Outlook",
                            myGmail);

                        emailStatus = em.Email_Status;

                    }
                    else if (whichOne == "2")
                    {
                        //"Driver Violation Warning Letter"

                        if (Violation == "" || Action == "")
                        {
                            showAlert.msg_Info("Please make sure to enter both, the Violation and the Disciplinary action associated with it",
                                "VIOLATION & DISCIPLINARY ACTION INFO REQUIRED");
                            // This return ends the whole method, not only this driver, so no
                            // summary is logged for the run; the one-driver rule above means no
                            // other recipients are skipped.
                            return;

                        }

                        // Empty violation, action and email are handled before this point, so the
                        // else branch is reached only when the driver's first or full name is
                        // empty.
                        if (D_fName != "" && thisDriverFullname != "" && thisDriverEmailAddress != "" &&
                            Violation != "" && Action != "")
                        {
                            try
                            {
                                // The link goes to Chrome first and, if that fails, to
                                // Helper.openItem; a failure of both is swallowed, so the driver
                                // still counts as sent in the summary.
                                Process.Start("chrome", weblink.Replace(" ", "%20"));
                            }
                            catch
                            {
                                try
                                {
                                    Helper.openItem(weblink.Replace(" ", "%20"));
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            showAlert.msg_Info("Please make sure to enter both, the Violation and the Disciplinary action associated with it",
                                "VIOLATION & DISCIPLINARY ACTION INFO REQUIRED");
                            return;
                        }
                    }
                    else if (whichOne == "3")
                    {
                        // Accident quiz link: names go through EscapeDataString, emails through
                        // EscapeUriString, and both CompanyName fields get the same joined carrier
                        // line, "NAME : street : city, state zip : phone : ".
                        var quizLink =
                            "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_ACCIDENT_QUIZ&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";

                        quizLink = quizLink + "&" +
                             "Driver_UserName=" + Uri.EscapeDataString(D_fullname);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Driver_Email=" + thisDriverEmailAddress).Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             "Safety_UserName=" + Uri.EscapeDataString(safetyDeptName);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Safety_Email=" + safetydeptEmail).Replace(" ", "%20");

                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName1=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName2=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");

                        var webLinkToLaunchCDV1 =
                                   "<a href='" + quizLink + "'><b>Click Here For The Accident Procedure Quiz</b></a>";


                        // The training PDF comes from a fixed folder under Helper.doc_Destination,
                        // and the path is passed on as the attachment.
                        var genAttach = Helper.doc_Destination + "/1029/Accident Procedure Training1.pdf";
                        bool useThisFile = File.Exists(genAttach);

                        var em = new emailDataFunction(safetydeptEmail, new List<string> { thisDriverEmailAddress },
                            new List<string>(), new List<string> { },
                            "Accident Procedure Training Material & Quiz",
                            "Please find attached, some training material for you to read thru and then take the quiz on the following link;" +
                            "\n\n  " + webLinkToLaunchCDV1 +
                            " \n\n Note that the training credit is only granted when you have completed and signed off, on the quiz." +
                            "\n\nThank you\n\nSafety Department\n" +
                            thisDriverCorp, true, new List<string> { genAttach }, "display", myGmail != "" ? "Gmail" : "Outlook",
                            myGmail);

                        emailStatus = em.Email_Status;

                    }
                    else if (whichOne == "4")
                    {
                        // Defensive driving quiz: same parameter layout as the accident quiz, with
                        // its own PowerForm and training PDF.
                        var quizLink =   "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_DEFENSIVE_QUIZ&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";

                        quizLink = quizLink + "&" +
                             "Driver_UserName=" + Uri.EscapeDataString(D_fullname);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Driver_Email=" + thisDriverEmailAddress).Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             "Safety_UserName=" + Uri.EscapeDataString(safetyDeptName);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Safety_Email=" + safetydeptEmail).Replace(" ", "%20");

                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName1=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName2=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");


                        var webLinkToLaunchCDV1 =
                            "<a href='" + quizLink + "'><b>Click Here For The Defensive Driving Quiz</b></a>";


                        var genAttach = Helper.doc_Destination + "/1029/Defensive Driving Training1.pdf";

                        var em = new emailDataFunction(safetydeptEmail, new List<string> { thisDriverEmailAddress },
                            new List<string>(), new List<string> { },
                            "Defensive Driving Training Material & Quiz",
                            "Please find attached, some training material for you to read thru and then take the quiz on the following link;" +
                            "\n\n  " + webLinkToLaunchCDV1 +
                            " \n\n Note that the training credit is only granted when you have completed and signed off, on the quiz." +
                            "\n\nThank you\n\nSafety Department\n" +
                            thisDriverCorp, true, new List<string> { genAttach }, "display", myGmail != "" ? "Gmail" : "Outlook",
                            myGmail);

                        emailStatus = em.Email_Status;

                    }
                    else if (whichOne == "5")
                    {

                        // Hours of service quiz: same layout, but four CompanyName fields carry
                        // the same carrier line and two training PDFs are attached.
                        var quizLink =   "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_HOS_QUIZ&env=na3-eu1&acct=DOCUSIGN_ACCOUNT_ID";

                        quizLink = quizLink + "&" +
                             "Driver_UserName=" + Uri.EscapeDataString(D_fullname);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Driver_Email=" + thisDriverEmailAddress).Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             "Safety_UserName=" + Uri.EscapeDataString(safetyDeptName);
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("Safety_Email=" + safetydeptEmail).Replace(" ", "%20");

                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName1=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName2=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName3=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");
                        quizLink = quizLink + "&" +
                             Uri.EscapeUriString("CompanyName4=" + thisDriverCorp + " : " + C_Add_only + " : " + C_Add_cityStZip + " : " + C_Phone + " : ")
                                 .Replace(" ", "%20");

                        var webLinkToLaunchCDV1 =
                            "<a href='" + quizLink + "'><b>Click Here For The Hours Of Service Quiz</b></a>";

                        var genAttach = Helper.doc_Destination + "/1029/Hours Of Service Training1.pdf";
                        string genAttach1 = Helper.doc_Destination + "/1029/Hours Of Service Training2.pdf";

                        var em = new emailDataFunction(safetydeptEmail, new List<string> { thisDriverEmailAddress },
                            new List<string>(), new List<string> { },
                            "Hours Of Service Training Material & Quiz",
                            "Please find attached, some training material for you to read thru and then take the quiz on the following link;" +
                            "\n\n  " + webLinkToLaunchCDV1 +
                            " \n\n Note that the training credit is only granted when you have completed and signed off, on the quiz." +
                            "\n\nThank you\n\nSafety Department\n" +
                            thisDriverCorp, true, new List<string> { genAttach, genAttach1 }, "display", myGmail != "" ? "Gmail" : "Outlook",
                            myGmail);

                        emailStatus = em.Email_Status;

                    }
                    else if (whichOne == "6")
                    {
                        // The general email uses the raw violationText as the body, without the
                        // "&" replacement since it is not placed in a URL, and attaches the
                        // caller's generalAttach list.
                        var em = new emailDataFunction(safetydeptEmail, new List<string> { thisDriverEmailAddress },
                            new List<string>(), new List<string> { },
                            "From " + thisDriverCorp,
                            violationText +
                            "\n\nThank you\n\n" +
                            thisDriverCorp, true, generalAttach, "display", myGmail != "" ? "Gmail" : "Outlook",
                            myGmail);

                        emailStatus = em.Email_Status;
                    }
                    else if (whichOne == "7")
                    {
                        // monthName is the full month name and monthAndYear adds the four-digit
                        // year, both in the current culture.
                        var monthName = DateTime.Now.ToString("MMMM");
                        var monthAndYear = DateTime.Now.ToString("MMMM yyyy");
                        // Day suffix from today's day of month: 1, 21 and 31 take "st"; 2 and 22
                        // "nd"; 3 and 23 "rd"; everything else, including 11, 12 and 13, takes
                        // "th", so day 22 gives "22nd" and day 12 gives "12th".
                        var ordinalDay = int.Parse(DateTime.Now.ToString("dd")) switch
                        {
                            1 or 21 or 31 => int.Parse(DateTime.Now.ToString("dd")) + "st",
                            2 or 22 => (int.Parse(DateTime.Now.ToString("dd")) + "nd"),
                            3 or 23 => (int.Parse(DateTime.Now.ToString("dd")) + "rd"),
                            _ => (int.Parse(DateTime.Now.ToString("dd")) + "th")
                        };
                        var ownerID = "";


                        // Truck and trailer rows are matched by number in a DataTable filter; an
                        // unmatched number gives an empty array, which only drops the vehicle
                        // fields further down.
                        var myTruck = MasterTrucks.Select("TrNumber = '" + TruckNumber + "'");
                        var myTrailer = MasterTrailers.Select("TrailNumber = '" + TrailerNumber + "'");

                        try
                        {
                            // The owner id comes from the first matching truck row. With no truck,
                            // indexing throws, the empty catch leaves ownerID empty, and the owner
                            // lookup runs with an empty id.
                            ownerID = myTruck[0]["OwnerID"].ToString();
                        }
                        catch
                        {
                        }
                        var owners = MasterOwners.Select("sStaffNumber = '" + ownerID + "'");

                        #region "driver info from drivermaster"

                        // Name is set to the driver's name; when an owner row is found the
                        // whole object is replaced below anyway.
                        thisDrivAddr.Email = thisDriverEmail;
                        thisDrivAddr.Name = thisDriverName;
                        #endregion
                        
                        // With an owner row, the lease signer name, email and address fields come
                        // from the owner's record. Without one, the caller's addresses are used
                        // with the driver's name and email set above.
                        if (owners.Count() > 0)
                        {
                            #region "Owner's Info"
                            var OwnerRow = owners[0];
                            var O_name = OwnerRow["sFirstName"].ToString() + " " + OwnerRow["sLastName"].ToString();
                            var O_email = OwnerRow["sEmailAddress"].ToString();

                            var O_Address = OwnerRow["sAddress"].ToString() + ", " + OwnerRow["sCity"].ToString() + ", " + OwnerRow["sState"].ToString() + " " + OwnerRow["sZip"].ToString();
                            var O_Add_only = OwnerRow["sAddress"].ToString();
                            var O_Add_cityStZip = OwnerRow["sCity"].ToString() + ", " + OwnerRow["sState"].ToString() + " " + OwnerRow["sZip"].ToString();


                            // Assigning a new object only rebinds the local parameter. The
                            // caller's object keeps the email and name written above, and later
                            // drivers in the loop read this owner object.
                            thisDrivAddr = new driverAddresses()
                            {
                                addressOnly = O_Add_only,
                                addressFull = O_Address,
                                addressCityStateZip = O_Add_cityStZip,
                                Name = O_name,
                                Email = O_email,
                            };

                            #endregion
                        }


                        // Lease contract PowerForm; the Driver_ role goes to whoever thisDrivAddr
                        // now holds and the HR_ role to the safety contact.
                        weblink =   "https://na3.docusign.net/Member/PowerFormSigning.aspx?PowerFormId=POWERFORM_ID_LEASE_CONTRACT&env=na3&acct=DOCUSIGN_ACCOUNT_ID";

                        weblink = weblink + "&Driver_UserName=" + Uri.EscapeDataString(thisDrivAddr.Name);
                        weblink = weblink + "&Driver_Email=" + thisDrivAddr.Email;
                        weblink = weblink + "&HR_UserName=" + Uri.EscapeDataString(safetyDeptName);
                        weblink = weblink + "&HR_Email=" + safetydeptEmail;


                        // Field names are sent literally as the form defines them; the space
                        // inside each key is encoded to %20 along with the value by
                        // EscapeUriString.
                        weblink = weblink + "&" + Uri.EscapeUriString("Day_Only ff5039fe-9976-4931-831f-af4a7fc4ac73=" + thisDriverCorp).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("Day_Only 71df26e5-0bc1-4474-8278-cdcabaac2cdd=" + C_Add).Replace(" ", "%20");
                        
                        // This key is written already encoded because only the value goes through
                        // EscapeDataString.
                        weblink = weblink + "&" + "Text%20fa0b1c76-80b1-4416-97e9-f9d7e05cb8bf=" + Uri.EscapeDataString(thisDrivAddr.Name);
                        weblink = weblink + "&" + Uri.EscapeUriString("Text a9e9043d-b115-480b-9dc8-4cd02cacde0d=" + thisDrivAddr.addressFull).Replace(" ", "%20");

                        // The date parts built above fill four form fields: the ordinal day goes
                        // to two of them, month and year to one, and the month name to another.
                        weblink = weblink + "&" + Uri.EscapeUriString("Day_Only=" + ordinalDay).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 0283bde8-9133-4178-aaa6-739d3634fea7=" + ordinalDay).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("Day_Only 7dfa57cd-40bc-40a9-a29b-e1ee8ef4661d=" + monthAndYear).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 6ebf5fb1-997c-44ef-a6d8-e697e014074c=" + monthName).Replace(" ", "%20");

                        // Fixed values, the same for every lease contract and not read from the
                        // carrier record.
                        var CDP_MC_num = "MC 123456, DOT 7654321";
                        var CDP_Insurance = "88%";
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 36c9da4f-c591-4226-8c47-e5046d34d389=" + CDP_Insurance).Replace(" ", "%20");

                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 0cbd0cee-bb43-4f0e-82de-5fa99f1e30ea=" + thisDrivAddr.addressOnly).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 39944303-11ec-40d3-8b54-44d4caef7140=" + thisDrivAddr.addressCityStateZip).Replace(" ", "%20");

                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel d09ae634-4fca-43f2-ad24-2396d17dc48d=" + thisDrivAddr.addressOnly).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel 6eff9d30-3fda-4bf9-93dd-0d9ff0e11362=" + thisDrivAddr.addressCityStateZip).Replace(" ", "%20");
                        weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel c9d652e8-25b1-4218-a7f7-7afa76fe10b6=" + CDP_MC_num).Replace(" ", "%20");


                        // Truck fields are added only when a truck row matched; otherwise the form
                        // receives no truck values.
                        if (myTruck.Count() > 0)
                        {
                            var Truck_Row = myTruck[0];
                            weblink = weblink + "&" + Uri.EscapeUriString("TruckNumber=" + Truck_Row["TrNumber"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TruckYear=" + Truck_Row["TrYear"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TruckMake=" + Truck_Row["TrMake"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TruckModel=" + Truck_Row["TrModel"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TruckVIN=" + Truck_Row["TrVIN"].ToString()).Replace(" ", "%20");

                        }
                        // Trailer fields follow the same rule, using the trailer row.
                        if (myTrailer.Count() > 0)
                        {
                            var Trailer_Row = myTrailer[0];
                            weblink = weblink + "&" + Uri.EscapeUriString("TrailerNumber=" + Trailer_Row["TrailNumber"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TrailerYear=" + Trailer_Row["TrailYear"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TrailerMake=" + Trailer_Row["TrailMake"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TrailerModel=" + Trailer_Row["TrailModel"].ToString()).Replace(" ", "%20");
                            weblink = weblink + "&" + Uri.EscapeUriString("TrailerVIN=" + Trailer_Row["TrailVIN"].ToString()).Replace(" ", "%20");
                        }

                        // Opened the same way as the warning letter link, with failures ignored.
                        try
                        {
                            Process.Start("chrome", weblink.Replace(" ", "%20"));
                        }
                        catch
                        {
                            try
                            {
                                Helper.openItem(weblink.Replace(" ", "%20"));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                    emailsNotSent.Add(templateSelected + " for " + thisDriverName + " to emali: " + thisDriverEmail);
                    continue;
                }
                
            }

            // Summary log under Helper.doc_Destination; each run appends to it.
            var path =      Helper.doc_Destination + "/1030/safetyEmails.txt";

            #region "Log Details in a Text File."

            // File.AppendText creates the file when it does not exist; a missing folder makes it
            // throw, and nothing here catches that.
            using (StreamWriter logWriter = File.AppendText(path))
            {

                // Timestamp in 12-hour form with an AM/PM marker.
                logWriter.WriteLine(System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"));

                // Sent count is total minus failures, so browser-only templates 2 and 7
                // count as sent.
                logWriter.WriteLine(string.Format("{0} of {1} emails sent", (emailsToSend.Count - emailsNotSent.Count),
                        emailsToSend.Count));

                // With 3 drivers and 1 unsent the summary reads "2 of 3 emails sent", then a blank
                // line, the heading "UNSENT EMAIL" and that one entry; with none unsent only the
                // first two lines are written.
                if (emailsNotSent.Count > 0)
                {
                    logWriter.WriteLine(" ");
                    logWriter.WriteLine("UNSENT EMAIL" + (emailsNotSent.Count == 1 ? "" : "S"));
                    foreach (var item in emailsNotSent)
                    {
                        logWriter.WriteLine(item);
                    }
                }


            }

            #endregion

            try
            {
                // Opening the log is best effort; a failure is ignored.
                Helper.openItem(path);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Address and contact for one signer. As the lease branch fills them, addressFull is the
        /// one-line address, addressOnly the street part and addressCityStateZip the rest.
        /// </summary>
        public class driverAddresses
        {
            public string addressOnly { get; set; }
            public string addressFull { get; set; }
            public string addressCityStateZip { get; set; }
            public string Name { get; set; }
            public string Email { get; set; }

        }

        /// <summary>
        /// Builds a PowerForm link from a base address, a list of signers and a field dictionary,
        /// and opens it in the browser as soon as it is constructed; the constructor does not set
        /// the three properties.
        /// </summary>
        public class docuSignDocs
        {
            public string docFormWebLink { get; set; }
            public List<signerOrViewer> signersAndViewersList { get; set; }
            public Dictionary<string, string> fieldAndValue { get; set; }


            /// <summary>
            /// One signer; docRole is the prefix of the _UserName and _Email parameters, e.g.
            /// "Driver" gives Driver_UserName and Driver_Email.
            /// </summary>
            public class signerOrViewer
            {
                public string Name { get; set; }
                public string Email { get; set; }
                public string docSignerOrViewer { get; set; }
                //Driver_UserName ... driverName, docRole = "Driver"
                public string docRole { get; set; }
            }

            /// <summary>
            /// docFormWebLink must already carry a query string, since every parameter is appended
            /// with "&amp;". Signer names and emails are appended unescaped and only spaces are
            /// encoded at launch: role "Driver", name "Jo Lee" becomes
            /// "&amp;Driver_UserName=Jo%20Lee". A null list or dictionary throws from its foreach,
            /// and nothing here catches that.
            /// </summary>
            public docuSignDocs(string docFormWebLink, List<signerOrViewer> signersAndViewersList, Dictionary<string, string> fieldAndValue)
            {
                // monthName, monthAndYear and ordinalDay are computed but never added to the link;
                // date fields must come in through fieldAndValue.
                var monthName = DateTime.Now.ToString("MMMM");
                var monthAndYear = DateTime.Now.ToString("MMMM yyyy");
                var ordinalDay = int.Parse(DateTime.Now.ToString("dd")) switch
                {
                    1 or 21 or 31 => int.Parse(DateTime.Now.ToString("dd")) + "st",
                    2 or 22 => (int.Parse(DateTime.Now.ToString("dd")) + "nd"),
                    3 or 23 => (int.Parse(DateTime.Now.ToString("dd")) + "rd"),
                    _ => (int.Parse(DateTime.Now.ToString("dd")) + "th")
                };

                var weblink = docFormWebLink;
                foreach (var signerOrViewer in signersAndViewersList)
                {
                    //driverName, docRole = "Driver"
                    weblink = weblink + "&" + signerOrViewer.docRole + "_UserName=" + signerOrViewer.Name;
                    weblink = weblink + "&" + signerOrViewer.docRole + "_Email=" + signerOrViewer.Email;
                }

                //Dictionary
                foreach (var fieldValue in fieldAndValue)
                {
                    // Each pair is escaped as one "key=value" string, so spaces in keys and values
                    // become %20; pairs follow the dictionary's enumeration order.
                    weblink = weblink + "&" + Uri.EscapeUriString(fieldValue.Key + "=" + fieldValue.Value).Replace(" ", "%20");
                }

                try
                {
                    // Opened like the links in sendDocuSignComms: Chrome first, then
                    // Helper.openItem, with failures ignored.
                    Process.Start("chrome", weblink.Replace(" ", "%20"));
                }
                catch
                {
                    try
                    {
                        Helper.openItem(weblink.Replace(" ", "%20"));
                    }
                    catch
                    {
                    }
                }

            }



        }

    }

}
