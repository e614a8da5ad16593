/*
 * Builds document views and reports for a carrier's drivers, trucks and trailers, and shows
 * regulation and guidance text for safety violations. getDataForCMB loads the picker lists and the
 * violation table from the database, filtered by the carrier number. Picking an entry in a picker,
 * or leaving one, fills the matching grid with that item's document titles and dates. The report
 * buttons run the same document query, write a PDF through scheduleFile and open it in the
 * document viewer. MCNumber, Doc_Destination and the master_ tables are shared form state, and the
 * pickers stay empty until getDataForCMB has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.DataAccess;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling backslashes and single
        /// quotes, so O'Neil becomes O''Neil and a\b becomes a\\b. Null gives an empty string, so
        /// callers never need their own null check.
        /// </summary>
        private static string sqlValue(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        // Get MC Driver, Truck, and Trailer Documents
        private void btnGetDriverDocuments_Click(object sender, EventArgs e)
        {
            // The picker text is parsed back into a date and reformatted as yyyy-MM-dd. This range
            // is used only for the report's file name and header dates, not for the document
            // query, which is not filtered by date.
            string strDateStart = DateTime.Parse(dtpSettlementDocumentFrom.Text).ToString("yyyy-MM-dd");
            string strDateEnd = DateTime.Parse(dtpSettlementDocumentTo.Text).ToString("yyyy-MM-dd");
            // SelectedValue is null when no list item is selected, for example when a number is
            // typed that matches no item. The trimmed text is used instead, so a typed " 42 "
            // becomes "42".
            string numberID = (cmbGetDriverDocuments.SelectedValue == null) ? cmbGetDriverDocuments.Text.Trim() : cmbGetDriverDocuments.SelectedValue.ToString();
            // The query takes this driver's department 1002 documents for the current carrier,
            // oldest first. Both the carrier number and the ID pass through sqlValue before they
            // are placed between quotes.
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Title,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1002' AND OtherIDNumber = '" + sqlValue(numberID) + "' ORDER BY Doc_Date ASC";

            // A blank ID ends the click before any query runs or any file is written.
            if (string.IsNullOrWhiteSpace(numberID)) { return; }

            DataTable dt_Docs = getData.get_dt(sqlDocs);
            // Each document row becomes one string made of its date as yyyy-MM-dd, a pipe and its
            // title. There is one entry for each of the two headers defined below. An empty result
            // gives an empty list.
            List<string> drowArray = dt_Docs.AsEnumerable().Select(drow => { return DateTime.Parse(drow["Doc_Date"].ToString()).ToString("yyyy-MM-dd") + "|" + drow["Doc_Title"].ToString(); }).ToList();
            // Example: for driver 42 the file is written to Doc_Destination/COMPANY_DOCUMENTS
            // folder/<start> - <end>_Driver_42 DriverFileReport.pdf. Both dates go through
            // format.dateFormat_to_db first.
            string saveToLocation = Doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + format.dateFormat_to_db(strDateStart) + " - " + format.dateFormat_to_db(strDateEnd) + "_Driver_" + numberID + " DriverFileReport.pdf";
            string driverAddress = "";
            // The lookup uses the in-memory driver table, not the database. Only the first
            // matching row is used. With no match, the name and phone line stays empty, but the
            // header still shows the driver number.
            DataRow[] foundAddress = master_Drivers.Select("DriverNumber = '" + numberID + "'");
            if (foundAddress.Count() > 0)
            {
                driverAddress = " " + foundAddress[0]["FullName"].ToString() + "\n" + foundAddress[0]["CellPhone"].ToString();
            }
            string titleInfo = "\nDriver File Report" + "\n" + "Driver#  " + numberID + "\n" + driverAddress;
            // The headers, the item lists and the width pairs are parallel lists. Each has one
            // group here: the two column titles, the date|title strings, and one width for each
            // column.
            List<List<string>> groupingHeaders = new List<List<string>>()
            {
                new List<string>() { "Document Date", "Document Title", }
            };
            List<List<string>> groupingItems = new List<List<string>>()
            {
                drowArray
            };
            List<float[]> inches = new List<float[]>()
            {
                new float[] { 10f, 15f }
            };
            // The comma split gives the three section names that this report includes.
            List<string> includedSectionNamesList = "DRIVER FILE DATA,ELD DISCONNECTS,DRIVER LOGGED NOTES".Split(',').ToList();
            // scheduleFile returns the path of the report it produced. The viewer opens only if a
            // file really exists at that path, so a report that was not written shows nothing
            // instead of failing in the viewer.
            string saveReportLocation = scheduleFile(strDateStart, strDateEnd, saveToLocation, dt_Docs, titleInfo, groupingHeaders, groupingItems, inches, includedSectionNamesList);
            if (File.Exists(saveReportLocation))
            {
                ManageDocuments.docViewerNewDoc(saveReportLocation, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "No", "No", false, false, "");
            }
        }
        private void btnGetTruckDocuments_Click(object sender, EventArgs e)
        {
            string numberID = (cmbGetTruckDocuments.SelectedValue == null) ? cmbGetTruckDocuments.Text.Trim() : cmbGetTruckDocuments.SelectedValue.ToString();
            // Truck reports use today's date for both start and end, so the same date appears
            // twice in the file name. The driver report uses the picker range instead.
            string strDateStart = DateTime.Now.ToString("yyyy-MM-dd");
            string strDateEnd = DateTime.Now.ToString("yyyy-MM-dd");
            // Department 1003 documents for this truck, leaving out rows titled Truck Maintenance.
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Title,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1003' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Truck Maintenance' ORDER BY Doc_Date ASC";
            if (string.IsNullOrWhiteSpace(numberID)) { return; }

            DataTable dt_Docs = getData.get_dt(sqlDocs);
            List<string> drowArray = dt_Docs.AsEnumerable().Select(drow => { return DateTime.Parse(drow["Doc_Date"].ToString()).ToString("yyyy-MM-dd") + "|" + drow["Doc_Title"].ToString(); }).ToList();
            // Same file name pattern as the driver report, with _Truck_ and TruckFileReport. For
            // truck 7: <today> - <today>_Truck_7 TruckFileReport.pdf.
            string saveToLocation = Doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + format.dateFormat_to_db(strDateStart) + " - " + format.dateFormat_to_db(strDateEnd) + "_Truck_" + numberID + " TruckFileReport.pdf";
            string truckAddress = "";
            DataRow[] foundAddress = master_Trucks.Select("TrNumber = '" + numberID + "'");
            if (foundAddress.Count() > 0)
            {
                // From the first matching truck row, the header gets three lines: the VIN, then
                // year, make and model, then tire size and tire count.
                truckAddress = " VIN# " + foundAddress[0]["TrVIN"].ToString() + "\n" + foundAddress[0]["TrYear"].ToString() + " " + foundAddress[0]["TrMake"].ToString() + " " + foundAddress[0]["TrModel"].ToString() + "\nTire Size: " + foundAddress[0]["TrTireSize"].ToString() + "  Tire Count: " + foundAddress[0]["TrTireCount"].ToString();
            }
            string titleInfo = "\nTruck File Report" + "\n" + "Truck#  " + numberID + "\n" + truckAddress;
            List<List<string>> groupingHeaders = new List<List<string>>()
            {
                new List<string>() { "Document Date", "Document Title", }
            };
            List<List<string>> groupingItems = new List<List<string>>()
            {
                drowArray
            };
            List<float[]> inches = new List<float[]>()
            {
                new float[] { 10f, 15f }
            };
            List<string> includedSectionNamesList = "TRUCK FILE DATA,ELD DISCONNECTS,DRIVER LOGGED NOTES".Split(',').ToList();
            string saveReportLocation = scheduleFile(strDateStart, strDateEnd, saveToLocation, dt_Docs, titleInfo, groupingHeaders, groupingItems, inches, includedSectionNamesList);
            if (File.Exists(saveReportLocation))
            {
                ManageDocuments.docViewerNewDoc(saveReportLocation, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "No", "No", false, false, "");
            }
        }
        private void btnGetTrailerDocuments_Click(object sender, EventArgs e)
        {
            string numberID = (cmbGetTrailerDocuments.SelectedValue == null) ? cmbGetTrailerDocuments.Text.Trim() : cmbGetTrailerDocuments.SelectedValue.ToString();
            string strDateStart = DateTime.Now.ToString("yyyy-MM-dd");
            string strDateEnd = DateTime.Now.ToString("yyyy-MM-dd");
            // Department 1004 documents for this trailer, leaving out rows titled Trailer
            // Maintenance. Apart from this filter, the report flow matches the truck report.
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Title,Doc_Date FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1004' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Trailer Maintenance' ORDER BY Doc_Date ASC";
            if (string.IsNullOrWhiteSpace(numberID)) { return; }

            DataTable dt_Docs = getData.get_dt(sqlDocs);
            List<string> drowArray = dt_Docs.AsEnumerable().Select(drow => { return DateTime.Parse(drow["Doc_Date"].ToString()).ToString("yyyy-MM-dd") + "|" + drow["Doc_Title"].ToString(); }).ToList();
            string saveToLocation = Doc_Destination + "/" + Dept.COMPANY_DOCUMENTS + "/" + format.dateFormat_to_db(strDateStart) + " - " + format.dateFormat_to_db(strDateEnd) + "_Trailer_" + numberID + " TrailerFileReport.pdf";
            string trailerAddress = "";
            // The trailer row is found by TrailNumber in the in-memory trailer table. Its VIN,
            // model and tire fields fill the header in the same layout as the truck report.
            DataRow[] foundAddress = master_Trailers.Select("TrailNumber = '" + numberID + "'");
            if (foundAddress.Count() > 0)
            {
                trailerAddress = " VIN# " + foundAddress[0]["TrailVIN"].ToString() + "\n" + foundAddress[0]["TrailYear"].ToString() + " " + foundAddress[0]["TrailMake"].ToString() + " " + foundAddress[0]["TrailModel"].ToString() + "\nTire Size: " + foundAddress[0]["TrailTireSize"].ToString() + "  Tire Count: " + foundAddress[0]["TrailTireCount"].ToString();
            }
            string titleInfo = "\nTrailer File Report" + "\n" + "Trailer#  " + numberID + "\n" + trailerAddress;
            List<List<string>> groupingHeaders = new List<List<string>>()
            {
                new List<string>() { "Document Date", "Document Title", }
            };
            List<List<string>> groupingItems = new List<List<string>>()
            {
                drowArray
            };
            List<float[]> inches = new List<float[]>()
            {
                new float[] { 10f, 15f }
            };
            // Only the first section name differs from the truck and driver lists.
            List<string> includedSectionNamesList = "TRAILER FILE DATA,ELD DISCONNECTS,DRIVER LOGGED NOTES".Split(',').ToList();
            string saveReportLocation = scheduleFile(strDateStart, strDateEnd, saveToLocation, dt_Docs, titleInfo, groupingHeaders, groupingItems, inches, includedSectionNamesList);
            if (File.Exists(saveReportLocation))
            {
                ManageDocuments.docViewerNewDoc(saveReportLocation, Dept.OTHER_FUNCTIONS, MCNumber, Doc_Destination, "No", "No", "No", false, false, "");
            }
        }
        // These are DataGridView methods for selecting a document location ( Please Try to Use DGV Methods to Eliminate Load Time of Browser Rendering)
        private void formatDocDGVs(DataGridView dgv)
        {
            // Turning off the visual styles is what lets the custom header colours set below take
            // effect.
            dgv.EnableHeadersVisualStyles = false;
            dgv.RowHeadersVisible = false;
            // In Fill mode the visible columns share the grid width by FillWeight. With only title
            // (200) and date (130) visible, the title gets 200/330, about 61 percent of the width.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The checks let this run on a grid that has no such column, where it would otherwise
            // throw on the missing name.
            if (dgv.Columns.Contains("Doc_Title"))
            {
                dgv.Columns["Doc_Title"].HeaderText = "Document Title";
                dgv.Columns["Doc_Title"].FillWeight = 200;
            }
            if (dgv.Columns.Contains("Doc_Date"))
            {
                dgv.Columns["Doc_Date"].HeaderText = "Date Uploaded";
                dgv.Columns["Doc_Date"].FillWeight = 130;
            }
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10.0f, FontStyle.Bold);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            dgv.GridColor = appColors.lightNavy2;
            dgv.BackgroundColor = appColors.lightNavy2;
            // The grid is display-only: there is no blank new row, and the cells cannot be edited.
            dgv.AllowUserToAddRows = false;
            dgv.ReadOnly = true;
        }
        private void cmbGetDriverDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a driver runs the same department 1002 query as the driver report, but binds
            // the result to the grid instead of writing a PDF.
            string numberID = (cmbGetDriverDocuments.SelectedValue == null) ? cmbGetDriverDocuments.Text.Trim() : cmbGetDriverDocuments.SelectedValue.ToString();
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1002' AND OtherIDNumber = '" + sqlValue(numberID) + "' ORDER BY Doc_Date ASC";
            DataTable dt_Docs = getData.get_dt(sqlDocs);
            if (string.IsNullOrWhiteSpace(numberID)) { return; }

            // Setting DataSource rebuilds the grid's columns from the table. That is why the
            // visibility loop and formatDocDGVs must run after this line on each refresh.
            dgvGetDriverDocuments.DataSource = dt_Docs;
            List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
            // Only the title and date columns stay visible. Doc_Name, Doc_Dept and LoadNumber
            // remain in the bound table but are hidden.
            foreach (DataGridViewColumn dgvColumn in dgvGetDriverDocuments.Columns)
            {
                if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                else { dgvColumn.Visible = false; }
            }
            formatDocDGVs(dgvGetDriverDocuments);
        }
        private void cmbGetTruckDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            string numberID = (cmbGetTruckDocuments.SelectedValue == null) ? cmbGetTruckDocuments.Text.Trim() : cmbGetTruckDocuments.SelectedValue.ToString();
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1003' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Truck Maintenance' ORDER BY Doc_Date ASC";
            // For trucks and trailers the blank-ID check comes before the query, so a blank picker
            // leaves the grid as it was.
            if (string.IsNullOrWhiteSpace(numberID)) { return; }
            DataTable dt_Docs = getData.get_dt(sqlDocs);

            dgvGetTruckDocuments.DataSource = dt_Docs;
            List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
            foreach (DataGridViewColumn dgvColumn in dgvGetTruckDocuments.Columns)
            {
                if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                else { dgvColumn.Visible = false; }
            }
            formatDocDGVs(dgvGetTruckDocuments);
        }
        private void cmbGetTrailerDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            string numberID = (cmbGetTrailerDocuments.SelectedValue == null) ? cmbGetTrailerDocuments.Text.Trim() : cmbGetTrailerDocuments.SelectedValue.ToString();
            string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1004' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Trailer Maintenance' ORDER BY Doc_Date ASC";
            if (string.IsNullOrWhiteSpace(numberID)) { return; }
            DataTable dt_Docs = getData.get_dt(sqlDocs);

            dgvGetTrailerDocuments.DataSource = dt_Docs;
            List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
            foreach (DataGridViewColumn dgvColumn in dgvGetTrailerDocuments.Columns)
            {
                if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                else { dgvColumn.Visible = false; }
            }
            formatDocDGVs(dgvGetTrailerDocuments);
        }
        private void cmb_Leave(object sender, EventArgs e)
        {
            // One handler serves all three pickers. The pattern match ignores any sender that is
            // not a ComboBox, and the identity checks pick which query and grid to use.
            if (!(sender is ComboBox cmb)) { return; }
            // Each branch repeats the matching SelectedIndexChanged refresh, so a number typed
            // into the box without picking a list item still loads its documents once focus
            // leaves.
            if (cmb == cmbGetDriverDocuments)
            {
                string numberID = (cmbGetDriverDocuments.SelectedValue == null) ? cmbGetDriverDocuments.Text.Trim() : cmbGetDriverDocuments.SelectedValue.ToString();
                string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1002' AND OtherIDNumber = '" + sqlValue(numberID) + "' ORDER BY Doc_Date ASC";
                DataTable dt_Docs = getData.get_dt(sqlDocs);
                if (string.IsNullOrWhiteSpace(numberID)) { return; }
                dgvGetDriverDocuments.DataSource = dt_Docs;
                List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
                foreach (DataGridViewColumn dgvColumn in dgvGetDriverDocuments.Columns)
                {
                    if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                    else { dgvColumn.Visible = false; }
                }
                formatDocDGVs(dgvGetDriverDocuments);
            }
            else if (cmb == cmbGetTruckDocuments)
            {
                string numberID = (cmbGetTruckDocuments.SelectedValue == null) ? cmbGetTruckDocuments.Text.Trim() : cmbGetTruckDocuments.SelectedValue.ToString();
                if (string.IsNullOrWhiteSpace(numberID)) { return; }
                string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1003' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Truck Maintenance' ORDER BY Doc_Date ASC";
                DataTable dt_Docs = getData.get_dt(sqlDocs);

                dgvGetTruckDocuments.DataSource = dt_Docs;
                List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
                foreach (DataGridViewColumn dgvColumn in dgvGetTruckDocuments.Columns)
                {
                    if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                    else { dgvColumn.Visible = false; }
                }
                formatDocDGVs(dgvGetTruckDocuments);
            }
            else if (cmb == cmbGetTrailerDocuments)
            {
                string numberID = (cmbGetTrailerDocuments.SelectedValue == null) ? cmbGetTrailerDocuments.Text.Trim() : cmbGetTrailerDocuments.SelectedValue.ToString();
                if (string.IsNullOrWhiteSpace(numberID)) { return; }
                string sqlDocs = "SELECT Doc_Name,Doc_Dept,LoadNumber,Doc_Date,Doc_Title FROM tblTestDocs WHERE Doc_MC = '" + sqlValue(MCNumber) + "' AND Doc_Dept = '1004' AND OtherIDNumber = '" + sqlValue(numberID) + "' AND NOT(Doc_Title) = 'Trailer Maintenance' ORDER BY Doc_Date ASC";
                DataTable dt_Docs = getData.get_dt(sqlDocs);

                dgvGetTrailerDocuments.DataSource = dt_Docs;
                List<string> whatColumnsToShow = "Doc_Title,Doc_Date".Split(',').ToList();
                foreach (DataGridViewColumn dgvColumn in dgvGetTrailerDocuments.Columns)
                {
                    if (whatColumnsToShow.Contains(dgvColumn.Name)) { dgvColumn.Visible = true; }
                    else { dgvColumn.Visible = false; }
                }
                formatDocDGVs(dgvGetTrailerDocuments);
            }
        }
        // Email Prewritted For Motive API
        private void btnRequestMotiveAPI_Click(object sender, EventArgs e)
        {
            string timeOfDay = "morning";
            // The greeting follows the clock hour: before 12 gives morning, 12 to 17 gives
            // afternoon, and 18 or later gives evening. For example, hour 15 gives "Good
            // afternoon". The starting value is always replaced by one of the branches.
            if (DateTime.Now.Hour < 12)
            {
                timeOfDay = "morning";
            }
            else if (DateTime.Now.Hour < 18)
            {
                timeOfDay = "afternoon";
            }
            else
            {
                timeOfDay = "evening";
            }
            string message = "Good " + timeOfDay + "\n\nWould you kindly assign us an API Key for our internal use.\n\nThank you for your assistance.";
            string sendEmail_to = "apisupport@gomotive.com";
            // The subject and the signature caption take the carrier name and number from
            // Helper.carrier items 7 and 1, and the sender address and phone come from item 4.
            string sendEmail_subject = "Motive API - " + Helper.carrier.Item7 + " - MC# " + Helper.carrier.Item1;
            // The email window's static fields are all set before the window is created, including
            // empty CC, BCC and attachment lists, so no values from an earlier email carry over.
            frmEmail.emailTo = new List<string> { sendEmail_to };
            frmEmail.emailFrom = Helper.carrier.Item4.compEmail;
            frmEmail.emailCC = new List<string>();
            frmEmail.emailBCC = new List<string>();
            frmEmail.emailSubject = sendEmail_subject;
            frmEmail.emailAttachments = new List<string>();
            frmEmail.emailMessage = message;
            frmEmail.emailCompanyCaption = Helper.carrier.Item7 + "\n" + "MC: " + Helper.carrier.Item1 + "\n" + "Phone: " + Helper.carrier.Item4.compPhone;
            frmEmail frm = new frmEmail();
            frm.Show();
        }

        #region Refreshing or Fetching Data for Form

        private void getDataForCMB()
        {
            // The carrier number is escaped once here and reused in every query below.
            string mc = sqlValue(Helper.carrier.Item1);
            // Every picker query renames its columns to ID_Number, Full_Name and Last_Date, so
            // each picker can be bound the same way. CONCAT_WS joins the parts with spaces and
            // skips NULLs, giving text such as "101 - Make Model Plate: ABC123".
            string sql_owner = "SELECT sStaffNumber AS ID_Number,CONCAT_WS(' ',sStaffNumber,'-',sFirstName,sLastName) AS Full_Name,sEndDate AS Last_Date FROM tblOwners WHERE MC_Number = '" + mc + "' ORDER BY sFirstName";
            string sql_supervisor = "SELECT sStaffNumber AS ID_Number,CONCAT_WS(' ',sStaffNumber,'-',sFirstName,sLastName) AS Full_Name,sEndDate AS Last_Date FROM tblStaff WHERE MC_Number = '" + mc + "' ORDER BY sFirstName";
            string sql_drivers = "SELECT DriverNumber AS ID_Number,CONCAT_WS(' ',DriverNumber,'-',FullName) AS Full_Name,EndDate AS Last_Date FROM tblDrivers WHERE MC_Number = '" + mc + "' ORDER BY FullName";
            string sql_trucks = "SELECT TrNumber AS ID_Number,CONCAT_WS(' ',TrNumber,'-',TrMake,TrModel,'Plate:',TrRegistration) AS Full_Name,TrEndDate AS Last_Date FROM tblTrucks WHERE TrMC = '" + mc + "' ORDER BY TrNumber";
            string sql_trailers = "SELECT TrailNumber AS ID_Number,CONCAT_WS(' ',TrailNumber,'-',TrailMake,TrailModel,'Plate:',TrailRegNumber) AS Full_Name,TrailEndDate AS Last_Date FROM tblTrailers WHERE TrailMC = '" + mc + "' ORDER BY TrailNumber";
            string sql_EmailsInfo = "SELECT ListItem FROM tblListItems WHERE Category = 'CompanyEmail' AND MC_Number = '" + mc + "'";
            string sql_ComEmailsInfo = "SELECT CoEmail,CoEmail2,CoContactEmail,CoEmail_POD FROM tblThisCo WHERE MC_Number = '" + mc + "'";
            string sql_docuSignTemplates = "SELECT * FROM tblDocuSignTemplates WHERE MC_Number IS NULL OR MC_Number = '" + mc + "' ORDER BY docNameForDropDownList";

            // UNION stacks the violation rows from six tables and drops exact duplicate rows. The
            // result columns take their names from the first SELECT, and ORDER BY 4 sorts the
            // whole set by severity weight, highest first.
            string sql_violations = "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 AS Violation_Severity_Weight FROM tblSMS_VehicleMaintenanceBASIC "
            + "UNION "
            + "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight FROM tblSMS_UnsafeDrivingBASIC "
            + "UNION "
            + "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_HoursOfServiceComplianceBASIC "
            + "UNION "
            + "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_HazardousMaterialsComplianceBASIC "
            + "UNION "
            + "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight2 FROM tblSMS_DriverFitnessBASIC "
            + "UNION "
            + "SELECT Section,Violation_Description_Shown_On_Examination_Report,Violation_Group_Description,Violation_Severity_Weight FROM tblSMS_ControlledSubstancesAlcoholBASIC ORDER BY 4 DESC";

            DataTable dt_owners = getData.get_dt(sql_owner);
            DataTable dt_supervisors = getData.get_dt(sql_supervisor);
            DataTable dt_drivers = getData.get_dt(sql_drivers);
            DataTable dt_trucks = getData.get_dt(sql_trucks);
            DataTable dt_trailers = getData.get_dt(sql_trailers);
            DataTable dt_EmailContactsInfo = getData.get_dt(sql_EmailsInfo);
            DataTable dt_ComEmailsInfo = getData.get_dt(sql_ComEmailsInfo);
            DataTable dt_docuSignTemplates = getData.get_dt(sql_docuSignTemplates);
            DataTable dt_violations = getData.get_dt(sql_violations);

            List<string> emailsConstruct = new List<string>();
            if (dt_EmailContactsInfo.Rows.Count > 0)
            {
                emailsConstruct = dt_EmailContactsInfo.AsEnumerable().Select(dtt => { return dtt["ListItem"].ToString(); }).ToList();
            }
            foreach (DataColumn dc in dt_ComEmailsInfo.Columns)
            {
                if (dc.ColumnName.ToLower().Contains("email") && dt_ComEmailsInfo.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dt_ComEmailsInfo.Rows[0][dc.ColumnName].ToString()))
                {
                    emailsConstruct.Add(dt_ComEmailsInfo.Rows[0][dc.ColumnName].ToString());
                }
            }
            if (emailsConstruct.Count > 0)
            {
                emailsConstruct.Sort();
            }

            // The violation table is bound to a grid, where it is kept for other code to read.
            dgvSMS_ViolationsHolder.DataSource = dt_violations;

            // All four driver pickers share the same list of drivers.
            List<ComboBox> docDriverCMBs = new List<ComboBox>()
            {
                cmbLoadDocumentDriver,cmbSettlementDocumentDriver,cmbFuelDocumentDriver,
                cmbGetDriverDocuments
            };
            foreach (ComboBox cmb in docDriverCMBs)
            {
                // Each picker gets its own copy of the table. Pickers bound to one shared table
                // would share a binding position, so choosing a driver in one picker would move
                // all the others too.
                cmb.DataSource = dt_drivers.Copy();
                // The visible text is Full_Name, while SelectedValue returns ID_Number. The
                // document handlers read SelectedValue to use as OtherIDNumber.
                cmb.ValueMember = "ID_Number";
                cmb.DisplayMember = "Full_Name";
            }

            List<ComboBox> docTruckCMBs = new List<ComboBox>()
            {
                cmbTruckDocumentTruck,
                cmbGetTruckDocuments
            };
            foreach (ComboBox cmb in docTruckCMBs)
            {
                cmb.DataSource = dt_trucks.Copy();
                cmb.ValueMember = "ID_Number";
                cmb.DisplayMember = "Full_Name";
            }

            List<ComboBox> docTrailerCMBs = new List<ComboBox>()
            {
                cmbTrailerDocumentTrailer,
                cmbGetTrailerDocuments
            };
            foreach (ComboBox cmb in docTrailerCMBs)
            {
                cmb.DataSource = dt_trailers.Copy();
                cmb.ValueMember = "ID_Number";
                cmb.DisplayMember = "Full_Name";
            }
        }

        // Fetch SMS Violation Text Information for Enforcement
        private void getSectionAndSendEmail(string RegulationOrGuidance, string driverInfo = "", string senderInfo = "")
        {
            if (driverInfo == "") { driverInfo = "Please Enter A Valid Email Address"; }
            if (RegulationOrGuidance == "Regulation")
            {
                string parthRet = @"<p class=""fp""><a href=""#_top""><img src=""../images/ret-arrow-generic-grey.gif"" alt=""return arrow"" /> Back to Top</a></p>";
                // The holder page is split at each Back to Top paragraph, so each piece is roughly
                // one section of the page. Regex.Split treats the marker as a pattern; its dots
                // match any character, which still includes the literal dots.
                string[] getRegulations = Regex.Split(webBrowserViolationRegulationSearchHolder.DocumentText, parthRet);
                List<string> theOne = new List<string>();
                // The search key is the form fields sectionMain, the text _1 and sectionPart
                // joined together. For example, sections X and Y give X_1Y.
                string findTheRegulation = sectionMain + "_1" + sectionPart;
                foreach (string s in getRegulations)
                {
                    if (s.Contains(findTheRegulation))
                    {
                        theOne.Add(s);
                    }
                }
                // One match alone is not enough to fill the holder. With zero or one match, the
                // holder is cleared, so the default page is shown below.
                if (theOne.Count > 1)
                {
                    // The text shown starts from the second match, because the first match is
                    // skipped.
                    string theRegulationFound = theOne[1]; //Should only be one true found result, but it does capture 2 in the list, the one with the correct match is the second so it is easy to locate
                    for (int i = 2; i < theOne.Count - 1; i++)
                    {
                        theRegulationFound = theRegulationFound + theOne[i];
                    }
                    richTextBoxSafetyRegulationHolder.Text = theRegulationFound;
                }
                else
                {
                    richTextBoxSafetyRegulationHolder.Text = "";
                }
                // This default page is used when nothing was extracted.
                string getRegulation_Restrictive = "<!DOCTYPE html><html><head><title> Page Title </title> </head> <body> <br><br><h1 style='color: blue; text-align:center; font-size:300%;'> No additional information at this time. </h1> </body> </html> ";
                // The holder's text wins over the default page whenever it has any non-blank
                // content.
                if (!string.IsNullOrWhiteSpace(richTextBoxSafetyRegulationHolder.Text))
                {
                    getRegulation_Restrictive = richTextBoxSafetyRegulationHolder.Text;
                }
                // The chosen content is wrapped in a page with a light background and placed in
                // the visible browser, while the holder browser keeps the full source page.
                string sendHTML = @"<!DOCTYPE html><html><head><title> Page Title </title> </head> <body style='background-color: aliceblue;font-family: calibri;'> <br><br>" + getRegulation_Restrictive + " </body> </html> ";
                webBrowserViolationRegulationSearch.DocumentText = sendHTML; // This Is to Show what has been captured as "Simplified Information"
            }
            else if (RegulationOrGuidance == "Guidance")
            {
                // The guidance page is split on the exact, case-sensitive text <P><B>. This
                // removes the marker, so each kept piece gets it added back below.
                string[] getQuestions = Regex.Split(webBrowserViolationQuestionSearchHolder.DocumentText, "<P><B>");
                List<string> theQuestion = new List<string>();
                foreach (string s in getQuestions)
                {
                    // Requiring more than 11 characters makes sure the 12-character Substring
                    // below cannot throw on short pieces.
                    if (!string.IsNullOrWhiteSpace(s) && s.Length > 11)
                    {
                        // A piece is kept only if its first 12 characters contain question or
                        // guidance, in any case. For example, Question 3: is kept, while a plain
                        // paragraph is not.
                        if (s.Substring(0, 12).ToLower().Contains("question") || s.Substring(0, 12).ToLower().Contains("guidance"))
                        {
                            theQuestion.Add("<P><B> " + s);
                        }
                    }
                }
                string getQuestion_Restrictive = "";
                if (theQuestion.Count > 0)
                {
                    // Every kept piece except the last is added whole, with runs of four newlines
                    // removed. The last piece is cut at its first </P>, so whatever follows the
                    // final paragraph on the page is dropped.
                    for (int i = 0; i < theQuestion.Count; i++)
                    {
                        if (i < theQuestion.Count - 1)
                        {
                            getQuestion_Restrictive += theQuestion[i].Replace("\n\n\n\n", "");
                        }
                        else
                        {
                            string partSecond = "</P>";
                            string[] getSplit_FinalCast = Regex.Split(theQuestion[i].Replace("\n\n\n\n", ""), partSecond);
                            if (getSplit_FinalCast.Length > 0)
                            {
                                // The split removes the </P>, so it is added back to close the
                                // final paragraph.
                                getQuestion_Restrictive = getQuestion_Restrictive + getSplit_FinalCast[0] + partSecond;
                            }
                        }
                    }
                }
                // The extracted text is stored in the holder box first. The display below reads it
                // back from there, which leaves the box holding the latest extraction.
                richTextBoxSafetyGuidanceHolder.Text = getQuestion_Restrictive;
                getQuestion_Restrictive = "<!DOCTYPE html><html><head><title> Page Title </title> </head> <body> <br><br><h1 style='color: blue; text-align:center; font-size:300%;'> No additional information at this time. </h1> </body> </html> ";
                if (!string.IsNullOrWhiteSpace(richTextBoxSafetyGuidanceHolder.Text))
                {
                    getQuestion_Restrictive = richTextBoxSafetyGuidanceHolder.Text;
                }
                string sendHTML = @"<!DOCTYPE html><html><head><title> Page Title </title> </head> <body style='background-color: aliceblue;font-family: calibri;'> <br><br>" + getQuestion_Restrictive + " </body> </html> ";
                webBrowserViolationQuestionSearch.DocumentText = sendHTML; // This Is to Show what has been captured as "Simplified Information"
            }
        }
        #endregion

        private void btnGetLogBookViolationsGet_Click(object sender, EventArgs e)
        {
        }

        private void webBrowserViolationRegulationSearchHolder_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void webBrowserViolationQuestionSearchHolder_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void webBrowserViolationQuestionSearch_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }
    }
}
