/*
 * Shows a directory panel on the main form with the current carrier's drivers, trucks, trailers,
 * owners and staff, and also holds a sort toggle for the carrier lists and an
 * inspection-violations loader. btnDirectory_Click calls getDirectoryDataSearched to fill the
 * shared master_DirectorySearch data set with five tables, then sizes and shows the panel and
 * displays the Drivers table. The department combo box, the search box and the save button all
 * pick a table from master_DirectorySearch by the position of the combo box item, so the item
 * order must match the order of the five SELECT statements. Column 5 of every table is the end
 * date, and the active/inactive counts are based on it. Saving a typed update query reloads the
 * data set and redisplays the current department.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.Files;
using static ELNEBEX.BusinessLogic.dot_inspections.carrier_inspections;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Toggles the sort of the carrier lists. The button text names the sort that the next
        /// click will apply: a click while it reads "Sort By MC" sorts by MC_Number and relabels
        /// the button "Sort By Name". Rows with a null MC_Number are dropped in both cases.
        /// </summary>
        private void buttonOrderBy_Click(object sender, EventArgs e)
        {
            DataTable dt = carrierMC.DataSource as DataTable;
            DataTable dtCarrierData = new DataTable();
            if (buttonOrderBy.Text == "Sort By MC")
            {
                buttonOrderBy.Text = "Sort By Name";
                dtCarrierData = new DataView(dt, "MC_Number IS NOT NULL", "MC_Number ASC", DataViewRowState.CurrentRows).ToTable();
            }
            else
            {
                buttonOrderBy.Text = "Sort By MC";
                dtCarrierData = new DataView(dt, "MC_Number IS NOT NULL", "CoName ASC", DataViewRowState.CurrentRows).ToTable();
            }
            // Both combo boxes are bound to the same new table object on this form, so they share
            // one position in the form's binding context. SelectedValue is then set again so the
            // current carrier (Helper.carrier.Item1) stays selected after the rebind.
            carrierMC.DataSource = dtCarrierData;
            carrierMC.DisplayMember = "CarrierName";
            carrierMC.ValueMember = "MC_Number";
            carrierMC.SelectedValue = Helper.carrier.Item1;
            comboBoxCarrierData.DataSource = dtCarrierData;
            comboBoxCarrierData.DisplayMember = "CarrierName";
            comboBoxCarrierData.ValueMember = "MC_Number";
            comboBoxCarrierData.SelectedValue = Helper.carrier.Item1;
        }

        private void checkBoxOrderBy_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks for a fixed XML path first and otherwise asks the user to choose an XML file. If
        /// neither gives an existing file, the method returns before any parsing or database work.
        /// </summary>
        private void get_violations()
        {
            var _pathxml = @"C:/Users/user1/Downloads/USDOT_1234567_All_BASICs_Public_05-27-2022.xml";
            if(!File.Exists(_pathxml))
                _pathxml = Files.getFilesThruDialog(false, "XML File", "xml", "XML").FirstOrDefault();
            if (!File.Exists(_pathxml))
                return;

            DataTable dtViolations = new DataTable();
            var lstInspeqPriorityBASIC = new List<inspectionsInspection>();
            var lstInspeqOOS = new List<inspectionsInspection>();
            // read_violations comes from the statically imported carrier_inspections class. It
            // parses the XML into a violations table and two inspection lists through its out
            // parameters.
            read_violations(_pathxml, out dtViolations, out lstInspeqOOS, out lstInspeqPriorityBASIC);
            var jsonInspeqPriorityBASIC = Newtonsoft.Json.JsonConvert.SerializeObject(dtViolations, Newtonsoft.Json.Formatting.Indented);
            var jsonInspeqOOS = Newtonsoft.Json.JsonConvert.SerializeObject(lstInspeqPriorityBASIC, Newtonsoft.Json.Formatting.Indented);

            // The CASE shows the DBA name when BrName begins with the DBA name, then any one
            // character, then anything else. For example, DBA "ABC" with BrName "ABC LLC" is shown
            // as "ABC", while a BrName of exactly "ABC" is not replaced. The UNION adds one row
            // per tblBrokersAddress match and removes rows that are exact duplicates.
            DataTable dt = getData.get_dt("SELECT BrokerID,BrokerNumber,CASE WHEN BrDBA_Name IS NOT NULL AND BrName LIKE CONCAT(BrDBA_Name,'_','%') THEN BrDBA_Name ELSE BrName END AS BrName,BrDBA_Name,BrAddress,BrCity,BrState,BrZip,BrTelephone,BrExtension,BrFax,BrEmailAddress,BrContactName,BrInvoiceAddress,BrInvoiceCity,BrInvoiceState,BrInvoiceZip,BrInvoiceEmailAddress,BrStandardFee,BrStandardFeeAmount,BrokerLineAddress,BrokerLineAddressInvoice,myBrokers,myBrokerOther1,myBrokerOther2,myBrokerOther3,myBrokerOther4,myBrokerOther5,BrokerNickName,BrNameAlphaNumeric,BrLoadNumberAveLength,BrLoadNumberRegexFormat FROM tblBrokers UNION SELECT BrokerID,BrokerNumber,CASE WHEN BrDBA_Name IS NOT NULL AND BrName LIKE CONCAT(BrDBA_Name,'_','%') THEN BrDBA_Name ELSE BrName END AS BrName,BrDBA_Name,tblBrokers.BrAddress,BrCity,BrState,BrZip,BrTelephone,BrExtension,BrFax,BrEmailAddress,BrContactName,BrInvoiceAddress,BrInvoiceCity,BrInvoiceState,BrInvoiceZip,BrInvoiceEmailAddress,BrStandardFee,BrStandardFeeAmount,tblBrokersAddress.BrAddress,tblBrokersAddress.BrAddressInvoice,myBrokers,myBrokerOther1,myBrokerOther2,myBrokerOther3,myBrokerOther4,myBrokerOther5,BrokerNickName,BrNameAlphaNumeric,BrLoadNumberAveLength,BrLoadNumberRegexFormat FROM tblBrokers RIGHT JOIN tblBrokersAddress ON BrNumber = BrokerNumber ORDER BY BrName");
            // Duplicate broker names are found on the display name produced by the CASE. Two
            // brokers can collide here even when their stored BrName values differ.
            var dups = string.Concat(BusinessLogic.formats.format.FindDuplicateLinQ(dt.AsEnumerable().Select(row => row["BrName"].ToString()).ToList().ToArray()), "\n");
            var x = dt.Select("BrName = 'SHEER TRANS SOLUTIONS'");
        }

        /// <summary>
        /// Opens the directory panel for the current carrier, whose id is Helper.carrier.Item1. Any
        /// exception thrown while loading or laying out the panel is caught, and the panel is then
        /// left unshown.
        /// </summary>
        private void btnDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                string _MC = Helper.carrier.Item1;

                // The returned list holds one row count per department table, in query order. It
                // is used below to size the panel for the largest department.
                List<int> counts = getDirectoryDataSearched(_MC);

                dgvDirectory.DataSource = master_DirectorySearch.Tables[0];
                foreach (DataGridViewColumn c in dgvDirectory.Columns)
                {
                    // Removes spaces from each header and then splits the text before "Name". For
                    // example, "Owner Name" becomes "OwnerName" and then "Owner Name" again, and
                    // "DriverName" becomes "Driver Name".
                    c.HeaderText = c.HeaderText.Replace(" ", "").Replace("rName", "r Name");
                }

                labelSearchSelectionStats.BackColor = Color.LightGreen;
                labelSearchSelectionStats.ForeColor = Color.Black;
                label454.ForeColor = appColors.lightLightGrayText;
                label454.BackColor = Color.Transparent;
                txtDirectorySearch.BackColor = Color.FromName("Info");
                dgvDirectory.DefaultCellStyle.BackColor = Color.FromName("Info");

                labelSearchInputHeader.ForeColor = labelSearchGroupHeader.ForeColor = appColors.lightLightGrayText;
                dgvDirectory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvDirectory.Columns[1].FillWeight = 150;
                dgvDirectory.AllowUserToAddRows = dgvDirectoryClickedResults.AllowUserToAddRows = false;
                dgvDirectory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The panel height is the smallest of three limits: the tab height minus 40, the
                // loads panel height minus 80, and the room needed for 25-pixel rows of the
                // largest table. For example, with a tab height of 600, a loads panel height of
                // 700, a query box height of 100, a header height of 23 and a largest table of 10
                // rows, the limits are 560, 620 and 493, so the result is 493.
                int panelHeight = (new List<int>() { tabPageLoads.Height - 40, panelLoads.Height - 80, richTextBoxDirectoryUpdateQRY.Height + 25 + 95 + dgvDirectory.ColumnHeadersHeight + (counts.Max() * 25) }).Min();
                panelDirectory.Size = new Size(700, panelHeight);
                panelDirectory.Location = new Point((tabPageLoads.Width / 2) - 350, 50);
                panelDirectory.BorderStyle = BorderStyle.Fixed3D;
                // The minimum size keeps the panel at least 300 pixels tall even when a carrier
                // has few rows.
                panelDirectory.MinimumSize = new Size(700, 300);
                comboBoxDirectorySearch.Text = "Drivers";
                // Index 0 is assumed to be the Drivers table, the first SELECT in
                // getDirectoryDataSearched.
                displayDirectorySearchData(0, "Drivers");
                richTextBoxDirectoryUpdateQRY.Text = "";
                btnSaveUpdatesFromDirectory.Visible = richTextBoxDirectoryUpdateQRY.Visible = false;
                dgvDirectory.EnableHeadersVisualStyles = dgvDirectoryClickedResults.EnableHeadersVisualStyles = false;
                dgvDirectory.ColumnHeadersDefaultCellStyle.Font = dgvDirectoryClickedResults.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 9.0F, FontStyle.Bold);
                dgvDirectory.ColumnHeadersDefaultCellStyle.BackColor = dgvDirectoryClickedResults.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
                richTextBoxDisplaySelected.BackColor = dgvDirectoryClickedResults.DefaultCellStyle.BackColor = comboBoxDirectorySearch.BackColor = Color.FromName("Info");
                dgvDirectory.BackgroundColor = dgvDirectoryClickedResults.BackgroundColor = panelDirectory.BackColor;
                dgvDirectoryClickedResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                panelDirectory.BringToFront();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Replaces master_DirectorySearch with five result sets for carrier _MC, in this order:
        /// drivers, trucks, trailers, owners, staff. Every SELECT puts the start date in column 4
        /// and the end date in column 5, and the date cleanup below and all the active/inactive
        /// counts rely on those positions.
        /// </summary>
        private List<int> getDirectoryDataSearched(string _MC)
        {
            List<int> directoryDataCounts = new List<int>(); ;
            List<DepartmentQuery<string, string, string, string, string, string>> lstTupleDepartment = new List<DepartmentQuery<string, string, string, string, string, string>>();
            string selectSQL;
            selectSQL = "SELECT DISTINCT LoadDriver1 AS Driver,(SELECT FullName FROM tblDrivers WHERE DriverNumber = LoadDriver1 AND MC_Number = '" + _MC + "') AS DriverName,LoadTruck AS Truck,LoadTrailer AS Trailer,(SELECT OwnerID FROM tblTrucks WHERE TrNumber = LoadTruck AND TrMC = '" + _MC + "' LIMIT 1) AS Owner,(SELECT CONCAT(sFirstName,' ',sLastName) FROM tblOwners WHERE MC_Number = '" + _MC + "' AND sStaffNumber = (SELECT OwnerID FROM tblTrucks WHERE TrNumber = LoadTruck AND TrMC = '" + _MC + "' LIMIT 1)) AS OwnerName FROM tblLoads1 WHERE LoadThisCo = '" + _MC + "' ORDER BY 1";
            var departments = new List<string>() { "Drivers", "Trucks", "Trailers", "Owners", "Dispatchers" };

            lstTupleDepartment = "Drivers|tblDrivers|StartDate|EndDate|MC_Number|DriverNumber,Trucks|tblTrucks|TrStartDate|TrEndDate|TrMC|TrNumber,Trailers|tblTrailers|TrailStartDate|TrailEndDate|TrailMC|TrailNumber,Owners|tblOwners|sStartDate|sEndDate|MC_Number|sStaffNumber,Dispatchers|tblStaff|sStartDate|sEndDate|MC_Number|sStaffNumber"
                .Split(',').ToList().Select(str => new LineAndParts<string, string[]>(str, str.Split('|'))).Select(a => new DepartmentQuery<string, string, string, string, string, string>(a.paramss[0], a.paramss[1], a.paramss[2], a.paramss[3], a.paramss[4], a.paramss[5])).ToList();

            // The five statements are sent as one batch separated by semicolons, so get_DataSet
            // returns one table per statement in the same order.
            selectSQL =
                "SELECT DriverNumber,FullName,CellPhone,EmailAddress,StartDate,EndDate FROM tblDrivers WHERE MC_Number = '" + _MC + "';" +
                "SELECT TrNumber,CONCAT_WS(' ',TrYear,TrMake,TrModel) AS Truck,TrRegistration,TrStateReg,TrStartDate,TrEndDate FROM tblTrucks WHERE TrMC = '" + _MC + "';" +
                "SELECT TrailNumber,CONCAT_WS(' ',TrailYear,TrailMake,TrailModel) AS Trailer,TrailRegNumber,TrailStateReg,TrailStartDate,TrailEndDate FROM tblTrailers WHERE TrailMC = '" + _MC + "';" +
                "SELECT sStaffNumber,CONCAT_WS(' ',sFirstName,sLastName) AS FullName,sPhone,sEmailAddress,sStartDate,sEndDate FROM tblOwners WHERE MC_Number = '" + _MC + "';" +
                "SELECT sStaffNumber,CONCAT_WS(' ',sFirstName,sLastName) AS FullName,sPhone,sEmailAddress,sStartDate,sEndDate FROM tblStaff WHERE MC_Number = '" + _MC + "';";

            master_DirectorySearch = getData.get_DataSet(selectSQL);
            foreach (DataTable dt in master_DirectorySearch.Tables)
            {
                // Counts are recorded before the date cleanup, which changes values but never
                // removes rows.
                directoryDataCounts.Add(dt.Rows.Count);
                foreach (System.Data.DataRow _row in dt.AsEnumerable())
                {
                    // A value that cannot be parsed becomes DateTime's default value, which is
                    // before 2000. As a result, blank and malformed dates are treated the same as
                    // very old dates.
                    DateTime date_end = DateTime.TryParse(_row[5].ToString(), out DateTime parsedEnd) ? parsedEnd : default(DateTime), date_start = DateTime.TryParse(_row[4].ToString(), out DateTime parsedStart) ? parsedStart : default(DateTime);
                    // End dates before 1 January 2000 are blanked, which makes the row count as
                    // active in the status labels. Later dates are rewritten as MM/dd/yyyy text.
                    if (date_end < new DateTime(2000, 01, 01))
                    {
                        _row[5] = DBNull.Value;
                    }
                    else
                    {
                        _row[5] = date_end.ToString("MM/dd/yyyy");
                    }
                    // Start dates follow the same rule: a date before 2000 or an unparseable value
                    // becomes DBNull, and anything else becomes MM/dd/yyyy text.
                    if (date_start < new DateTime(2000, 01, 01))
                    {
                        _row[4] = DBNull.Value;
                    }
                    else
                    {
                        _row[4] = date_start.ToString("MM/dd/yyyy");
                    }
                }
            }
            return directoryDataCounts;
        }

        /// <summary>
        /// Filters the shown department table as the user types. The table is chosen by the
        /// position of the combo box text among the combo box items. If the text is not one of the
        /// items, IndexOf returns -1 and Tables[-1] throws outside the try block.
        /// </summary>
        private void txtDirectorySearch_TextChanged(object sender, EventArgs e)
        {
            string strDept = comboBoxDirectorySearch.Text;
            int indx = comboBoxDirectorySearch.Items.IndexOf(strDept);
            DataTable dt = master_DirectorySearch.Tables[indx];
            DataTable dtFinal = dt;
            string rowFilter = "";
            List<string> lstFields = new List<string>();
            try
            {
                string searchText = txtDirectorySearch.Text;

                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // Date columns are left out of the search, so only the number, name, phone,
                    // email and registration columns are matched.
                    if (!col.ColumnName.Contains("Date"))
                    {
                        // Each non-date column gets a LIKE test, and apostrophes are doubled for
                        // the filter syntax. For example, O'Brien becomes LIKE '%O''Brien%'. The
                        // tests are joined with OR below, so a row matches if any one column
                        // contains the text.
                        lstFields.Add($"{col.ColumnName} LIKE '%{searchText.Replace("'", "''")}%'");
                    }
                }
                if (searchText == "")
                {
                    dgvDirectory.DataSource = dt;
                    dtFinal = dt;

                    // A row counts as active when its end date (column 5) is blank. A row counts
                    // as inactive when its end date is filled in and parses to a date after 1
                    // January 2000. For example, three blank end dates and two real ones give
                    // "Drivers:  3 Active : 2 InActive".
                    labelSearchSelectionStats.Text = $"{strDept}:  {dtFinal.AsEnumerable().Where(a => { if (string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) < new DateTime(2000, 01, 01); } else { return false; } }).Count()}" +
                        $" Active : " + $"{dtFinal.AsEnumerable().Where(a => { if (!string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) > new DateTime(2000, 01, 01); } else { return false; } }).Count()} InActive";
                }
                else
                {
                    rowFilter = string.Join(" OR ", lstFields.ToArray());
                    // DataView.ToTable copies only the matching rows, so the original department
                    // table in master_DirectorySearch stays unfiltered for the next keystroke.
                    var dtResult = new DataView(dt, rowFilter, "", DataViewRowState.CurrentRows).ToTable();
                    dgvDirectory.DataSource = dtResult;
                    dtFinal = dtResult;
                    labelSearchSelectionStats.Text = $"{strDept}:  {dtFinal.AsEnumerable().Where(a => { if (string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) < new DateTime(2000, 01, 01); } else { return false; } }).Count()}" +
                        $" Active : " + $"{dtFinal.AsEnumerable().Where(a => { if (!string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) > new DateTime(2000, 01, 01); } else { return false; } }).Count()} InActive";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The panel is sent behind the other controls rather than hidden. Any pending update query
        /// text is cleared so that it cannot be saved later.
        /// </summary>
        private void btnDirectoryExit_Click(object sender, EventArgs e)
        {
            panelDirectory.SendToBack();
            richTextBoxDirectoryUpdateQRY.Text = "";


        }

        /// <summary>
        /// Clears the detail grid and the selected-item text before showing the new department, so
        /// that details from the previous department do not remain on screen.
        /// </summary>
        private void comboBoxDirectorySearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvDirectoryClickedResults.DataSource = null;
            richTextBoxDisplaySelected.Text = "";
            displayDirectorySearchData(comboBoxDirectorySearch.SelectedIndex, comboBoxDirectorySearch.Text);
            string strDept = comboBoxDirectorySearch.Text;
            toolTip1.SetToolTip(buttonAddMember, $"Click to Add New {strDept}");
        }

        private void buttonAddMember_Click(object sender, EventArgs e)
        {
            string strDept = comboBoxDirectorySearch.Text;
            if (!string.IsNullOrWhiteSpace(strDept))
            {
                // The department is assigned to the static field before the setup form is
                // constructed, so the form can read it from its constructor onward.
                ELNEBEX.UI.frmSetupDepts.deptSelected = strDept;
                ELNEBEX.UI.frmSetupDepts frmSetupDepts = new ELNEBEX.UI.frmSetupDepts();
                frmSetupDepts.ShowDialog();
            }
        }

        /// <summary>
        /// Shows table indx of master_DirectorySearch in the grid, along with its active/inactive
        /// counts and, for Drivers and Trucks, the MCS-150 count. If indx is outside the data set,
        /// the grid and the labels are cleared instead.
        /// </summary>
        private void displayDirectorySearchData(int indx, string deptSelected)
        {
            if (master_DirectorySearch.Tables.Count > indx)
            {
                DataTable dtDirectoryTables = master_DirectorySearch.Tables[indx];
                if (dtDirectoryTables.Columns.Count > 1)
                {
                    // The end-date column is found by name rather than by position. Rows with a
                    // null first column are dropped, and the rest are sorted by end date and then
                    // by name. If no column name contains "enddate", the grid keeps whatever it
                    // was showing before.
                    string colEndDate = dtDirectoryTables.Columns.Cast<System.Data.DataColumn>().Where(dc => dc.ColumnName.ToLower().Contains("enddate")).Select(dc => dc.ColumnName).FirstOrDefault();
                    string col_DriverNumber = dtDirectoryTables.Columns[0].ColumnName, col_FullName = dtDirectoryTables.Columns[1].ColumnName;
                    if(colEndDate != null)
                        dgvDirectory.DataSource = new DataView(dtDirectoryTables, $"NOT {col_DriverNumber} IS NULL", $"{colEndDate} ASC,{col_FullName} ASC", DataViewRowState.CurrentRows).ToTable();
                }
                else
                {
                    dgvDirectory.DataSource = dtDirectoryTables;
                }
                // The name column gets twice the fill weight of the id column, replacing the fixed
                // weight of 150 set when the panel opened.
                dgvDirectory.Columns[1].FillWeight = dgvDirectory.Columns[0].FillWeight * 2;
                // The counts use the same rule as the search box: a blank column 5 means active,
                // and a date after 2000 means inactive. Here the two numbers are split across two
                // labels, and the second label is placed right after the first.
                labelSearchSelectionStats.Text = $"ELNEBEX {deptSelected}:  {dtDirectoryTables.AsEnumerable().Where(a => { if (string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) < new DateTime(2000, 01, 01); } else { return false; } }).Count()}" +
                    $" Active :";
                labelSearchSelectionStats2.Text = $"{dtDirectoryTables.AsEnumerable().Where(a => { if (!string.IsNullOrWhiteSpace(a[5].ToString())) { return (DateTime.TryParse(a[5].ToString(), out DateTime val) ? val : default(DateTime)) > new DateTime(2000, 01, 01); } else { return false; } }).Count()} InActive";
                labelSearchMCS150Count.BackColor = labelSearchSelectionStats.BackColor;
                labelSearchMCS150Count.ForeColor = labelSearchSelectionStats2.ForeColor = labelSearchSelectionStats.ForeColor;
                labelSearchSelectionStats2.BackColor = Color.Orange;
                labelSearchSelectionStats2.Left = labelSearchSelectionStats.Left + labelSearchSelectionStats.Width;

                // The MCS-150 count is shown only for Drivers and Trucks. The carrier id is passed
                // first as the first argument of the lookup and then as the second. Each result is
                // accepted only if its LegalName equals Helper.carrier.Item7.
                if (deptSelected == "Drivers" || deptSelected == "Trucks")
                {
                    var _carrier = FMCSACarrierInfo.GetCarrierDataFromFMCSA(Helper.carrier.Item1, "");
                    if (_carrier.LegalName == Helper.carrier.Item7)
                    {
                        labelSearchMCS150Count.Text = "MCS-150 " + deptSelected + ": " + (deptSelected == "Drivers" ? _carrier.Drivers : _carrier.Trucks);
                    }
                    else 
                    { 
                        _carrier = FMCSACarrierInfo.GetCarrierDataFromFMCSA("", Helper.carrier.Item1);
                        if (_carrier.LegalName == Helper.carrier.Item7)
                        {
                            labelSearchMCS150Count.Text = "MCS-150 " + deptSelected + ": " + (deptSelected == "Drivers" ? _carrier.Drivers : _carrier.Trucks);
                        }
                        else
                        {
                            // When neither lookup matches, the count is read from tblThisCo in
                            // column NumberOfDrivers or NumberOfTrucks, whose name is built from
                            // the department name.
                            DataTable dtCarrier = getData.get_dt($"SELECT NumberOf" + deptSelected + $" FROM tblThisCo WHERE MC_Number = '{Helper.carrier.Item1}'");
                            if (dtCarrier != null && dtCarrier.Rows.Count > 0)
                            {
                                labelSearchMCS150Count.Text = "MCS-150 " + deptSelected + ": " + dtCarrier.Rows[0]["NumberOf" + deptSelected].ToString();
                            }
                        }
                    }
                }
                else
                {
                    labelSearchMCS150Count.Text = "";
                }

                // Only columns whose name contains "date" can be edited in the grid, so start and
                // end dates can be changed there while ids and names stay read-only.
                foreach (DataGridViewColumn c in dgvDirectory.Columns)
                {
                    if (c.Name.ToLower().Contains("date"))
                    {
                        c.ReadOnly = false;
                    }
                    else { c.ReadOnly = true; }
                }
            }
            else
            {
                dgvDirectory.DataSource = null;
                labelSearchSelectionStats.Text = $"0 Active : 0 InActive";
                labelSearchSelectionStats2.Text = labelSearchMCS150Count.Text = "";
            }
        }

        /// <summary>
        /// Runs the query typed in the update box. After it, the date fields are updated for the
        /// first table named in the query, checked in this order: drivers, trucks, trailers,
        /// owners, staff. For example, a query that mentions both tblDrivers and tblTrucks updates
        /// only the Drivers date fields.
        /// </summary>
        private void btnSaveUpdatesFromDirectory_Click(object sender, EventArgs e)
        {
            string strUpdateQry = richTextBoxDirectoryUpdateQRY.Text;
            if (!string.IsNullOrWhiteSpace(strUpdateQry))
            {
                updateData.updateQRY(strUpdateQry);
                if (strUpdateQry.Contains("tblDrivers"))
                {
                    Helper.updateDateFields("Drivers");
                }
                else if (strUpdateQry.Contains("tblTrucks"))
                {
                    Helper.updateDateFields("Trucks");
                }
                else if (strUpdateQry.Contains("tblTrailers"))
                {
                    Helper.updateDateFields("Trailers");
                }
                else if (strUpdateQry.Contains("tblOwners"))
                {
                    Helper.updateDateFields("Owners");
                }
                else if (strUpdateQry.Contains("tblStaff"))
                {
                    Helper.updateDateFields("Staff");
                }

                // The data set is reloaded from the database and the current department is shown
                // again, so the grid reflects the saved change.
                getDirectoryDataSearched(Helper.carrier.Item1);
                string strDept = comboBoxDirectorySearch.Text;
                displayDirectorySearchData(comboBoxDirectorySearch.Items.IndexOf(strDept), strDept);
                richTextBoxDirectoryUpdateQRY.Text = "";
                btnSaveUpdatesFromDirectory.Visible = false;
            }
        }

        /// <summary>
        /// Holds one department's directory settings: the department name, its table, the names of
        /// its start-date, end-date, carrier and id columns, the select list to show, and a
        /// follow-up query.
        /// </summary>
        public class directoryComponents
        {
            public string dept { get; set; }
            public string tbl { get; set; }
            public string startDate { get; set; }
            public string endDate { get; set; }
            public string mcNum { get; set; }
            public string idNum { get; set; }
            public string selectFields { get; set; }
            public string selectFullSQL { get; set; }
        }

        /// <summary>
        /// Builds the five department settings from one string. Records are separated by ';' and
        /// fields by '|', so no embedded select list or query may contain either character, or the
        /// fields would shift. Each follow-up query holds the literal placeholder id_number_replace
        /// where a member id goes. Drivers get the trucks they drove and the trucks' owners. Trucks
        /// get their drivers. Owners get the trucks they own with each truck's latest driver.
        /// Dispatchers get a per-driver count and sum of their loads. The Trailers follow-up query
        /// is empty.
        /// </summary>
        public List<directoryComponents> getDirectoryKeys
        {
            get
            {
                string selectFields = "DriverID,FullName,(SELECT DISTINCT LoadTruck FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDriver1 = DriverNumber AND NOT(LoadTruck) = 'UNASSIGNED' LIMIT 1) AS Truck_Driven";
                // For Drivers, this select list counts the distinct trucks each driver used,
                // ignoring UNASSIGNED. It also builds a "truck on date from stop" text from the
                // driver's most recent load.
                selectFields = "DriverID,FullName,(SELECT COUNT(DISTINCT LoadTruck) FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDriver1 = DriverNumber AND NOT(LoadTruck) = 'UNASSIGNED') AS Truck_Driven,(SELECT CONCAT(LoadTruck,' on ',LoadDate,' from ',Stop1) FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDriver1 = DriverNumber ORDER BY LoadDate DESC LIMIT 1) AS Latest_Truck";
                string selectFields_Truck = "TruckID,TrVIN AS VIN,TrYear AS Year,TrMake AS Make,TrModel AS Model,TrExpDate AS Registered_Till,(SELECT CONCAT(LoadDriver1,' on ',LoadDate,' from ',Stop1) FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadTruck = TrNumber ORDER BY LoadDate DESC LIMIT 1) AS Latest_Driver";
                string selectFields_Trailer = "TrailerID,TrailVIN";
                string selectFields_Owner = "OwnerID,CONCAT_WS(' ',sFirstName,sLastName) AS FullName,(SELECT COUNT(TrNumber) FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "' AND OwnerID = sStaffNumber) AS Trucks_Owned";
                string selectFields_Staff = "StaffID,CONCAT_WS(' ',sFirstName,sLastName) AS FullName";

                string selectFrmTruckSQL = "SELECT DISTINCT LoadTruck AS Trucks_Driven,(SELECT CONCAT(sStaffNumber,' - ',sFirstName,' ',sLastName) FROM tblOwners WHERE tblOwners.MC_Number = LoadThisCo AND sStaffNumber IN(SELECT tblTrucks.OwnerID FROM tblTrucks WHERE TrMC = LoadThisCo AND TrNumber = LoadTruck)) AS Owner FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDriver1 = 'id_number_replace' AND NOT(LoadTruck) = 'UNASSIGNED'";
                string selectFrmTrailerSQL = "SELECT DISTINCT LoadDriver1 AS Truck_Driver FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadTruck = 'id_number_replace' AND NOT(LoadDriver1) = 'UNASSIGNED'";
                string selectFrmOwnerSQL = "", selectFrmStaffSQL = "SELECT TrNumber AS Trucks_Owned,(SELECT CONCAT_WS(' - ',LoadDriver1,(SELECT FullName FROM tblDrivers WHERE MC_Number = '" + Helper.carrier.Item1 + "' AND DriverNumber = LoadDriver1)) FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadTruck = TrNumber ORDER BY LoadDate DESC LIMIT 1) AS Latest_Driver FROM tblTrucks WHERE TrMC = '" + Helper.carrier.Item1 + "' AND OwnerID = 'id_number_replace'";
                string selectFrmDispatchSQL = "SELECT LoadDriver1 AS Drivers_Dispatched,COUNT(LoadNumber) AS Loads_Dispatched,SUM(LoadAmount) AS Amount_Dispatched FROM tblLoads1 WHERE LoadThisCo = '" + Helper.carrier.Item1 + "' AND LoadDispatcher = 'id_number_replace' GROUP BY LoadDriver1";

                // The Trailers record ends with an empty follow-up query, so its eighth field is
                // an empty string after the split. The Dispatchers record has no trailing ';', so
                // the split yields exactly five records.
                return
                    ("Drivers|tblDrivers|StartDate|EndDate|MC_Number|DriverNumber|" + selectFields + "|" + selectFrmTruckSQL +";" +
                    "Trucks|tblTrucks|TrStartDate|TrEndDate|TrMC|TrNumber|" + selectFields_Truck + "|" + selectFrmTrailerSQL + ";" +
                    "Trailers|tblTrailers|TrailStartDate|TrailEndDate|TrailMC|TrailNumber|" + selectFields_Trailer + "|"+ selectFrmOwnerSQL + ";" +
                    "Owners|tblOwners|sStartDate|sEndDate|MC_Number|sStaffNumber|" + selectFields_Owner + "|" + selectFrmStaffSQL + ";" +
                    "Dispatchers|tblStaff|sStartDate|sEndDate|MC_Number|sStaffNumber|" + selectFields_Staff + "|" + selectFrmDispatchSQL)
                 .Split(';')
                 .ToList()
                 .Select(str => new LineAndParts<string, string[]>(str, str.Split('|')))
                 .Select(a => new directoryComponents { dept = a.paramss[0], tbl = a.paramss[1], startDate = a.paramss[2], endDate = a.paramss[3], mcNum = a.paramss[4], idNum = a.paramss[5], selectFields = a.paramss[6],selectFullSQL = a.paramss[7] })
                 .ToList();
            }
        }
    }
}
