/*
 * WinForms helpers for padding strings and for a type-ahead search box. getNameChoices filters a
 * DataTable by what was typed in a TextBox, binds the matches to a DataGridView and places it just
 * below the box; enterNameChoice copies the top grid row back into the box, and in its broker form
 * also sets Helper.selectedBrokerBrokerID. The two lookups turn a driver or staff number into a
 * "number - name - phone" line taken from either a DataTable or a list.
 */
using System;
using System.Collections.Generic;
using ELNEBEX.BusinessLogic.classes;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace ELNEBEX.BusinessLogic.formats
{
    /// <summary>
    /// retSpace starts as one space and gains one per missing character, so it holds max minus
    /// length plus one spaces, never fewer than one. Example: "12.50" (5 characters) with max 8
    /// gives 4 spaces and PreStr "    12.50". A string longer than max leaves retSpace at one
    /// space.
    /// </summary>
    public class spaceFormat
    {
        string retSpace = " ";
        string retStringWithSpaces, retStringWithSpaces_PreStr, retStringWithSpaces_PostStr;
        public string RetSpace { get { return retSpace; } }
        public string RetStringWithSpaces { get { return retStringWithSpaces; } }
        public string RetStringWithSpaces_PreStr { get { return retStringWithSpaces_PreStr; } }
        public string RetStringWithSpaces_PostStr { get { return retStringWithSpaces_PostStr; } }

        public spaceFormat(string FormattedDollarLENstring, int maxFormattedDollarLEN)
        {
            // Null or blank input counts as empty, so the padding becomes max plus one spaces.
            string str_ = String.IsNullOrWhiteSpace(FormattedDollarLENstring) ? "" : FormattedDollarLENstring;
            int len = 0;
            try { len = str_.Length; } catch { }
            for (int j=0; j < maxFormattedDollarLEN - len; j++)
            {
                retSpace += " ";
            }
            // Every inner space is replaced by the whole padding run, rather than padding being
            // added at an end.
            retStringWithSpaces = str_.Replace(" ", retSpace);
            retStringWithSpaces_PreStr = retSpace + str_;
            retStringWithSpaces_PostStr = str_ + retSpace;
        }
    }

    public class Searches
    {
        //Keep a reference to current selection when searching for nameSearch
        //Generally, you type the Driver nameSearch and select the Driver.  Then Edit mode.
        //If it happens that a Driver nameSelection contains a part of another Driver Full nameSelection,
        //then you don't get the option to "select any of the nameSelection availables"
        //If it is an Edit, you can select the current value.
        public static string currentSelectionText = "  (Current Selection)";

        public class nameSearch
        {
            public string displayedStr { get; set; }
        }
        /// <summary>
        /// When displayFieldName contains "driver" in any case, first looks for a driver number
        /// contained in the typed text, shortest numbers first; each hit replaces the list, so the
        /// last and longest match wins. Example: numbers "12" and "125" with "125" typed both
        /// match, and "125 - NAME" is shown. Otherwise it builds a filter requiring every typed
        /// word. Any exception is swallowed, and the grid is then shown with whatever list exists.
        /// </summary>
        public static void getNameChoices(string searchStringEntered, DataGridView dgvSearchDisplayer, DataTable dtMasterSourceData, TextBox idNumberHolder, string displayFieldName)
        {
            List<nameSearch> searchList = new List<nameSearch>();

            try
            {
                if (displayFieldName.ToLower().Contains("driver"))
                {
                    //Give priority to a findByID when searching for "DriverName"
                    foreach (string _DriverID in dtMasterSourceData.AsEnumerable().Cast<DataRow>().OrderBy(dr => dr["DriverNumber"].ToString().Length).Select(dr => dr["DriverNumber"].ToString()).ToList())
                    {
                        if (searchStringEntered.ToUpper().Contains(_DriverID.ToUpper())==true)
                        {
                            DataRow[] foundDrRow = dtMasterSourceData.Select("DriverNumber = '" + _DriverID + "'");
                            if (foundDrRow.Count() > 0)
                            {
                                foreach (DataRow dr in foundDrRow)
                                {
                                    string fullNameToShow = dr["FullName"].ToString().ToUpper();
                                    searchList = new List<nameSearch>();
                                    searchList.Add(new Searches.nameSearch { displayedStr = _DriverID.ToUpper() + " - " + fullNameToShow });
                                    // Only the first row for a number is shown, even if the table
                                    // holds several.
                                    break;
                                }
                            }

                        }

                    }
                }
                
                if (searchList.Count < 1)
                {
                    // Returning here hides the grid without running the layout code below when the
                    // box does not have focus.
                    if (!idNumberHolder.ContainsFocus)
                    {
                        dgvSearchDisplayer.Visible = false;
                        return;
                    }

                    string searchStringEntered_ = formatMy.alphaNumericPlusThreeOther(searchStringEntered);
                    char[] AlphaOrNumberic = searchStringEntered_.ToCharArray();
                    
                    try
                    {
                        // Runs only when the first character is a letter; an empty string makes
                        // the index throw, and the empty catch skips the split. Only the first run
                        // of two or more digits is split off, and the second Replace collapses the
                        // double space that appears when a space already preceded the digits, so
                        // "Name 2000" stays "Name 2000".
                        if (char.IsLetter(AlphaOrNumberic[0]))
                        {
                            //If name contains numbers after a word with letters, make sure to create a word with it.
                            //Ex: Name2000
                            //becomes:
                            //Name 2000
                            string digitRun = "";
                            digitRun = System.Text.RegularExpressions.Regex.Match(searchStringEntered_, @"[0-9]{2,}").Value;
                            if (digitRun != "")
                            {
                                searchStringEntered_ = searchStringEntered_.Replace(digitRun, " " + digitRun).Replace("  ", " ");
                            }

                        }
                    }
                    catch
                    {

                    }

                    string hasNumber_withName = "";
                    var searchWords = searchStringEntered_.Split(' ').ToList();
                    // A single word holding digits is split into its letters and its first digit
                    // run, so "Smith7" becomes "Smith" and "7", each matched separately.
                    if (searchWords.Count == 1 && string.IsNullOrWhiteSpace(searchWords[0]) == false)
                    {
                        hasNumber_withName = System.Text.RegularExpressions.Regex.Match(searchWords[0], @"[0-9]{1,}").Value;
                        if (string.IsNullOrWhiteSpace(hasNumber_withName) == false)
                        {
                            searchWords = new List<string>() { searchWords[0].Replace(hasNumber_withName, ""), hasNumber_withName};
                        }
                    }

                    // Example: field "FullName" and words "Jo" and "Sm" give "FullName LIKE '%Jo%'
                    // AND FullName LIKE '%Sm%'".
                    var setStrSearch = string.Join("%' AND " + displayFieldName + " LIKE '%", searchWords);
                    String finalFilterStr = displayFieldName + " LIKE '%" + setStrSearch + "%'";
                    string additionalFilter = "";
                    // For brokers an OR clause also matches the BrNameAlphaNumeric column; AND
                    // binds tighter than OR in DataTable expressions, so a row matches either all
                    // words or that column. The digit run found above is removed from that
                    // pattern.
                    if (displayFieldName.Contains("Broker"))
                    {
                        //Also match brokers on their alphanumeric-only name
                        string retChars = format.getAlphaNumericOnly(searchStringEntered_);
                        if (!string.IsNullOrWhiteSpace(hasNumber_withName))
                        {
                            additionalFilter = " OR BrNameAlphaNumeric LIKE '%" + retChars.ToUpper().Replace(hasNumber_withName, "") + "%'";
                        }
                        else
                        {
                            additionalFilter = " OR BrNameAlphaNumeric LIKE '%" + retChars.ToUpper() + "%'";
                        }
                       
                    }


                    // Rows with a blank display value are dropped; each entry shows the raw field
                    // value.
                    searchList = dtMasterSourceData.Select(finalFilterStr + additionalFilter).AsEnumerable().Cast<DataRow>().Where(dr => !String.IsNullOrWhiteSpace(dr[displayFieldName].ToString())).Select(dr => new nameSearch { displayedStr = dr[displayFieldName].ToString() }).ToList();

                }


                // Appended marker is stripped again by enterNameChoice before the text is written
                // back.
                if (searchList.Count > 0)
                {
                    searchList[0].displayedStr = searchList[0].displayedStr + currentSelectionText;
                }


            }
            catch
            {

            }

            // The broker grid is wider and shifted 112 pixels left; every grid is 150 pixels tall
            // and placed 3 pixels below the box.
            int overallWidth = 398, borderLeft = idNumberHolder.Left;
            if (displayFieldName.Contains("Broker"))
            {
                overallWidth = 600;
                borderLeft = idNumberHolder.Left - 112;
            }

            dgvSearchDisplayer.Size = new Size(overallWidth, 150);
            dgvSearchDisplayer.Location = new Point(borderLeft, idNumberHolder.Top + idNumberHolder.Height + 3);

            
            // Binding a List of nameSearch yields one column from displayedStr, which is then set
            // to fill the width. Disabling the grid stops clicks, so a choice is taken only
            // through enterNameChoice.
            dgvSearchDisplayer.DataSource = searchList;
            dgvSearchDisplayer.Visible = true;
            dgvSearchDisplayer.ColumnHeadersVisible = false;
            dgvSearchDisplayer.RowHeadersVisible = false;

            if (dgvSearchDisplayer.Columns.Count > 0)
            {
                dgvSearchDisplayer.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            dgvSearchDisplayer.Enabled = false;
            dgvSearchDisplayer.BringToFront();

            dgvSearchDisplayer.DefaultCellStyle.BackColor = Color.Yellow;
            dgvSearchDisplayer.BackgroundColor = Color.Yellow;

        }
        /// <summary>
        /// Copies the top row into the box only when that row is not the new-row placeholder and
        /// the box is not blank. With enter_id true the text minus the current-selection marker is
        /// written. With false the cell must hold "id - name: rest"; the part before the first ':'
        /// is split on '-', the name goes to the box and the id to Helper.selectedBrokerBrokerID.
        /// Example: "45 - NORTH: x" gives text "NORTH" and id "45". An empty grid makes Rows[0]
        /// throw, which the empty catch absorbs.
        /// </summary>
        public static void enterNameChoice(TextBox idNumberHolder, DataGridView dgvSearchDisplayer, bool enter_id=true)
        {
            // Cleared first so a pick that fails or uses enter_id true leaves no stale broker id.
            Helper.selectedBrokerBrokerID = "";
            try
            {
                string qStr = idNumberHolder.Text;
                if (dgvSearchDisplayer.Rows != null)
                {
                    if (!dgvSearchDisplayer.Rows[0].IsNewRow && !String.IsNullOrWhiteSpace(qStr))
                    {
                        if (enter_id == false)
                        {
                            //There are some instances (i.e. Broker) where we need to retain the BrNAme
                            var choiceParts = dgvSearchDisplayer[0, 0].Value.ToString().Split(':');
                            if (choiceParts.Length > 1)
                            {
                                var idAndName = choiceParts[0].Trim().Split('-');
                                if (idAndName.Length > 1)
                                {
                                    idNumberHolder.Text = idAndName[1].Trim();
                                    Helper.selectedBrokerBrokerID = idAndName[0].Trim();
                                }
                            }

                        }
                        else
                        {
                            idNumberHolder.Text = dgvSearchDisplayer[0, 0].Value.ToString().Replace(currentSelectionText,"");
                        }
                       
                        dgvSearchDisplayer.Visible = false;
                    }

                    // A blank box hides the grid whatever the top row holds.
                    if (String.IsNullOrWhiteSpace(qStr))
                    {
                        dgvSearchDisplayer.Visible = false;
                    }
                }
            }
            catch { }
        }
  
        /// <summary>
        /// Exactly one source must be supplied: the list is used only when the table is null and
        /// the list has items, the table only when the list is null and the table has rows; both or
        /// neither yield "". The first matching driver wins, formatted as "number - full name -
        /// cell phone".
        /// </summary>
        public static string driverNameAndContactPhone(string driverNumber, DataTable dt_drivers, List<Drivers> class_drivers)
        {         
            string numberNameAndPhone = "";
            if (dt_drivers == null && class_drivers != null && class_drivers.Count > 0)
            {               
                var matchingDrivers = class_drivers.Where(a => a.DriverNumber == driverNumber).Select(a => a).ToList();
                if (matchingDrivers.Count > 0)
                {
                    numberNameAndPhone = matchingDrivers[0].DriverNumber + " - " + matchingDrivers[0].FullName + " - " + matchingDrivers[0].CellPhone;
                }
            }
            else if(dt_drivers != null && dt_drivers.Rows.Count > 0  && class_drivers == null)
            {                
                var driverRows = dt_drivers.Select("DriverNumber = '" + driverNumber + "'");

                if (driverRows.Count() > 0)
                {
                    numberNameAndPhone = driverRows[0]["DriverNumber"].ToString() + " - " + driverRows[0]["FullName"].ToString() + " - " + driverRows[0]["CellPhone"].ToString();
                }
            }
            else
            {
                numberNameAndPhone = "";
            }

            return numberNameAndPhone;

        }

        /// <summary>
        /// Same source rule as driverNameAndContactPhone, matching on sStaffNumber and joining
        /// first and last name with a space before the phone.
        /// </summary>
        public static string dispatcherNameAndContactPhone(string dispatcherNumber, DataTable dt_dispatchers, List<Staff> class_dispatchers)
        {
            string numberNameAndPhone = "";
            if (dt_dispatchers == null && class_dispatchers != null && class_dispatchers.Count > 0)
            {
                var matchingDispatchers = class_dispatchers.Where(a => a.sStaffNumber == dispatcherNumber).Select(a => a).ToList();
                if (matchingDispatchers.Count > 0)
                {
                    numberNameAndPhone = matchingDispatchers[0].sStaffNumber + " - " + matchingDispatchers[0].sFirstName + " " + matchingDispatchers[0].sLastName + " - " + matchingDispatchers[0].sPhone;
                }
            }
            else if (dt_dispatchers != null && dt_dispatchers.Rows.Count > 0 && class_dispatchers == null)
            {

                var dispatcherRows = dt_dispatchers.Select("sStaffNumber = '" + dispatcherNumber + "'");

                if (dispatcherRows.Count() > 0)
                {
                    numberNameAndPhone = dispatcherRows[0]["sStaffNumber"].ToString() + " - " + dispatcherRows[0]["sFirstName"].ToString() + " " + dispatcherRows[0]["sLastName"].ToString() + " - " + dispatcherRows[0]["sPhone"].ToString();
                }
            }
            else
            {
                numberNameAndPhone = "";
            }

            return numberNameAndPhone;
        }
    }
}
