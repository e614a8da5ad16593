/*
 * Supports the safety form's violation, insurance and document panels. Clicking a violation row
 * shows its regulation text in a browser control. Selecting a row in the violation search grid
 * turns its severity text into points, dollar fines and a disciplinary message. Typing in the
 * search box filters the holder grid's table into that search grid. The setup routine positions
 * controls at runtime and attaches the handlers for the insurance button and both document grids,
 * so it must run before those controls respond. Document actions build a documentDisplaySetup from
 * the department combo and the selected member label, then pass it to
 * ManageDocuments.getNewDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.Safety;
using ELNEBEX.DataAccess;
using System.Data.SqlClient;
using HtmlAgilityPack;
using System.Speech.Synthesis;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using ELNEBEX.BusinessLogic.formats;
using BizLogic = ELNEBEX.BusinessLogic.formats.ManageDocuments;
namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        /// <summary>
        /// Reads the clicked row's Violation property dynamically and renders only the first tuple
        /// item, an HTML body, in webBrowser1. Any failure, such as a row without that property or
        /// a lookup error, is swallowed, and the browser keeps its previous page.
        /// </summary>
        private void sfDataGridAllViolations_CellClick(object sender, CellClickEventArgs e)
        {
            dynamic a = e.DataRow.RowData;
            if (a != null)
            {
                string violation_group = a.Violation;
                try
                {
                    var (FMCSA_Body, previous, following, text_notice) = get_regulation_and_guidance_new($"{violation_group}", "", "");
                    webBrowser1.ScriptErrorsSuppressed = true;
                    webBrowser1.DocumentText = FMCSA_Body;
                }
                catch
                {

                }
            }
        }

        #region Selected Driver Info        
        /// <summary>
        /// Finds the driver by DriverNumber with a DataTable.Select filter on Helper.master_Drivers
        /// and copies contact fields from the first match. With no match, the returned object keeps
        /// its default fields, and label5 is still updated with them.
        /// </summary>
        private selectedSafetyDriverInfo getSelectedDriverContactInfo(string driverNumb = "")
        {
            //get driver info
            selectedSafetyDriverInfo driver_info = new selectedSafetyDriverInfo();
            var rows = Helper.master_Drivers.Select($@"DriverNumber = '{driverNumb}'");
            if (rows.Count() > 0)
            {
                driver_info.driverNumber = driverNumb;
                driver_info.driverPhone = format.phoneFormat(rows[0]["CellPhone"].ToString());
                driver_info.driverName = rows[0]["FullName"].ToString();
                driver_info.driverEmail = rows[0]["EmailAddress"].ToString();
                // CellPhoneProvider holds a template in which the literal "10digitphonenumber" is
                // replaced by the formatted phone with any dashes removed. For example, a phone of
                // "555-123-4567" puts "5551234567" into the template.
                driver_info.driverPhoneTextFormatted = rows[0]["CellPhoneProvider"].ToString().Replace("10digitphonenumber", driver_info.driverPhone.Replace("-", ""));
            }
            label5.Text = $"Processing: {driver_info.driverNumber} : {driver_info.driverName} : {driver_info.driverPhone} : {driver_info.driverEmail}";
            return driver_info;
        }
        #endregion

        private void btnSafetySendGuidance_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-runs the row computation so the message quotes the fine that matches the newly chosen
        /// action. The null EventArgs is never read by that handler, and any error is discarded.
        /// </summary>
        private void cmbDocuSignSelectDisciplinaryAction_SelectedIndexChanged(object sender, EventArgs e)
        {            
            try { dgvSearchViolation_SelectionChanged(dgvSearchViolation, null); } catch { }
        }

        /// <summary>
        /// Rebuilds the whole fine panel from the current row of dgvSearchViolation: point boxes,
        /// dollar amounts, the section link, the description, the group and the disciplinary text.
        /// </summary>
        private void dgvSearchViolation_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // rI starts at -2, so when there is no current cell, or reading it throws, the
                // method returns before touching any control.
                DataGridView dgv = dgvSearchViolation; int rI = -2;
                try
                {
                    if (dgv.CurrentCell != null)
                    {
                        rI = dgv.CurrentCell.RowIndex;
                    }
                }
                catch
                {
                    return;
                }

                if (rI < 0) { return; }

                double total_weight = 0, total_severity = 0, total_out_service = 0, discount_value = 0;
                // A missing column or a null cell Value throws here, and the outer catch abandons
                // the update with no message.
                string severityWeight = dgvSearchViolation["Violation_Severity_Weight", rI].Value.ToString();
                string section = dgvSearchViolation["Section", rI].Value.ToString();
                string violation = dgvSearchViolation["Violation_Description_Shown_On_Examination_Report", rI].Value.ToString();
                string violation_group = dgvSearchViolation["Violation_Group_Description", rI].Value.ToString();

                // Only the first run of digits in the severity text counts. Text containing "OOS"
                // adds 2 out-of-service points, so "5 OOS" gives severity 5, out-of-service 2 and
                // weight 7. Plain "3" gives 3, 0 and 3, and text with no digits gives 0.
                if (severityWeight.Contains("OOS"))
                {
                    string out_of_service = Regex.Match(severityWeight, "[0-9]{1,}").Value;
                    double.TryParse(string.IsNullOrWhiteSpace(out_of_service) ? "0" : out_of_service, out double n);
                    double outOfServicePoints = 2;
                    total_weight = n + outOfServicePoints;
                    total_severity = n;
                    total_out_service = outOfServicePoints;
                }
                else
                {
                    string severity = Regex.Match(severityWeight, "[0-9]{1,}").Value;
                    double.TryParse(string.IsNullOrWhiteSpace(severity) ? "0" : severity, out double n);
                    total_weight = n;
                    total_severity = n;
                }

                textBox4.Text = total_severity.ToString();
                textBox5.Text = total_out_service.ToString();

                // The adjustment in textBox11 contributes only its first run of digits, so any
                // sign or decimal part is ignored. For example, "1.5" adds 1.
                double.TryParse(Regex.IsMatch(textBox11.Text, "[0-9]{1,}") ? Regex.Match(textBox11.Text, "[0-9]{1,}").Value : "0", out double discount);

                total_weight += discount;
                textBox10.Text = total_weight.ToString();

                // Per-point rates fall back to $10 (textBox7, feeding textBox9) and $100
                // (textBox6, feeding textBox8) when the boxes are blank or hold no digits. The "$"
                // is stripped before parsing.
                if (string.IsNullOrWhiteSpace(textBox7.Text) || !Regex.IsMatch(textBox7.Text, "[0-9]{1,}"))
                {
                    textBox7.Text = "$ 10.00";
                }
                if (string.IsNullOrWhiteSpace(textBox6.Text) || !Regex.IsMatch(textBox6.Text, "[0-9]{1,}"))
                {
                    textBox6.Text = "$ 100.00";
                }

                double.TryParse(textBox7.Text.Replace("$", "").Trim(), out double setup_va);
                double.TryParse(textBox6.Text.Replace("$", "").Trim(), out double setup_os);

                textBox4.TextAlign = textBox5.TextAlign = textBox10.TextAlign = textBox11.TextAlign = HorizontalAlignment.Center;
                textBox7.TextAlign = textBox6.TextAlign = textBox9.TextAlign = textBox8.TextAlign = HorizontalAlignment.Right;

                // With a weight of 7 and the default rates, textBox9 shows "$ 70.00" and textBox8
                // shows "$ 700.00".
                textBox9.Text = (total_weight * setup_va).ToString($"$ #,##0.00");
                textBox8.Text = (total_weight * setup_os).ToString($"$ #,##0.00");

                linkLabel1.Text = $@"Section {section}";

                rtxtDocuSignViolationDescription.Text = violation ?? "";
                cmbDocuSignSelectViolation.Text = violation_group ?? "";

                string disciplinary_action = cmbDocuSignSelectDisciplinaryAction.Text;

                // The message quotes textBox8 unless the action text contains "Internal"
                // (case-sensitive), in which case it quotes textBox9.
                string settlementFine = textBox8.Text;
                if (disciplinary_action.Contains("Internal"))
                {
                    settlementFine = textBox9.Text;
                }

                // The rating impact stated is three times the weight, so a weight of 7 is
                // described as a 21 point impact.
                string reason_for_action = $@"Pursuant to our policy, we are assessing you a fine of {settlementFine} for the above '{violation_group}' violation." +
                    $"\nThis violation carries a {total_weight} point severity weight which would translate to a {total_weight * 3} point negative impact on the company DOT/FMCSA rating." +
                    $"\nWe further require that you take, within the next 48 hours, the required training for this subject (check your emaill for the training link).\n\nThe fine will be deducted from your next settlement";

                rtxtDocuSignDisciplinaryAction.Text = reason_for_action;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Filters the holder grid's table into dgvSearchViolation and restyles the grid on every
        /// keystroke.
        /// </summary>
        private void txtDocuSignSearchViolation_TextChanged(object sender, EventArgs e)
        {
            string searchSelectedViolation = txtDocuSignSearchViolation.Text;         

            // Keeps only the first run of letters, digits, whitespace, commas, periods, hyphens
            // and parentheses. For example, "brake* light" becomes "brake". This also keeps quote
            // characters out of the filter expression.
            searchSelectedViolation = Regex.Match(searchSelectedViolation, @"[A-Za-z0-9\s\,\.\-\(\)]+").Value;

            try
            {
                // Matches the text anywhere in the description, group or section, sorts by
                // Violation_Severity_Weight descending, and copies the result with ToTable, so the
                // holder's own table is left unfiltered.
                DataTable newTable = new DataView((DataTable)dgvSMS_ViolationsHolder.DataSource, $@"Violation_Description_Shown_On_Examination_Report LIKE '%{searchSelectedViolation}%' OR Violation_Group_Description LIKE '%{searchSelectedViolation}%' OR Section LIKE '%{searchSelectedViolation}%'", "Violation_Severity_Weight DESC", DataViewRowState.CurrentRows).ToTable();
                dgvSearchViolation.DataSource = newTable;
                dgvSearchViolation.EnableHeadersVisualStyles = false; // Enable custom header styling
                dgvSearchViolation.RowHeadersVisible = false; // Hide row headers for a cleaner look
                dgvSearchViolation.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSlateGray;
                dgvSearchViolation.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 12, FontStyle.Bold);
                dgvSearchViolation.DefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Regular);

                dgvSearchViolation.Columns["Violation_Description_Shown_On_Examination_Report"].HeaderText = "Description";
                dgvSearchViolation.Columns["Violation_Group_Description"].HeaderText = "Group";
                dgvSearchViolation.Columns["Violation_Severity_Weight"].HeaderText = "Point";

                var dgv = dgvSearchViolation;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgv.AllowUserToAddRows = false;
                dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.LightSkyBlue;
                dgv.BackgroundColor = Color.SteelBlue;

                // Set the dgv height to the height of 8 rows plus the header and padding
                if (newTable.Rows.Count > 0)
                {
                    // The height fits eight rows measured from the first row plus the header,
                    // whatever the actual match count. With no matches the height is left as it
                    // was.
                    dgv.Height = dgv.ColumnHeadersHeight + (8 * dgv.Rows[0].Height) + 2;
                }

                // Fill weights are set by index and split width 200:500:300:100 across the first
                // four columns in the holder table's order. With fewer columns this throws, and
                // the catch reports 0 even though the grid is already bound.
                dgv.Columns[0].FillWeight = 200;
                dgv.Columns[1].FillWeight = 500;
                dgv.Columns[2].FillWeight = 300;
                dgv.Columns[3].FillWeight = 100;

                // Shows the number of matches. The catch sets 0 when the holder source is not a
                // DataTable or a named column is absent.
                textBox3.Text = newTable.Rows.Count.ToString();
            }
            catch
            {
                textBox3.Text = "0";
            }
        }

        #region Insurance
        /// <summary>
        /// Lays out insurance and document controls in code and attaches their handlers. Because
        /// handlers are added with +=, calling this a second time makes each click run its handler
        /// twice.
        /// </summary>
        private void UpdateInsuranceForTrucksAndTrailersSetupControls()
        {
            buttonSetFMCSAInsuranceDate.Size = new Size(205, 27);                       
            buttonSetFMCSAInsuranceDate.Text = "Update Insurance Date Thru";
            buttonSetFMCSAInsuranceDate.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            
            labelInsuredTillDate.Text = "Thru";
            labelInsuredTillDate.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            labelInsuredTillDate.AutoSize = true;

            dateTimeInsuredTillDate.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            dateTimeInsuredTillDate.Size = new Size(100, 25);
            dateTimeInsuredTillDate.Format = DateTimePickerFormat.Short;

            comboBoxDriverTruckTrailerGetDept.BackColor = Color.Yellow;

            // set position of the generate DocuSign Button to the left of the safety button
            this.button1.Left = btnSafetyAddNewMaintenance.Left;

            // set position of the generate DocuSign Button to the top of the safety button
            this.button1.Top = btnSafetyAddNewMaintenance.Top - 2 - this.button1.Height;

            // fix the size of the button
            this.button1.Size = btnSafetyAddNewMaintenance.Size;

            // now for the add new document buttons
            btnSetupAddNewDocument.Font = btnSafetyAddNewMaintenance.Font;
            btnSetupAddNewDocument.Size = btnSafetyAddNewMaintenance.Size;
            btnSetupAddNewDocument.Text = "Add New Document";
            btnSetupAddNewDocument.Anchor = btnSafetyAddNewMaintenance.Anchor;
            btnSetupAddNewDocument.Left = btnSafetyAddNewMaintenance.Left;
            // Stacks the buttons upward from the maintenance button with 2 pixel gaps: button1
            // sits directly above it, and the add-document button sits above button1.
            btnSetupAddNewDocument.Top = this.button1.Top - 2 - this.btnSetupAddNewDocument.Height;

            buttonSetFMCSAInsuranceDate.Click += UpdateInsuranceFromFMCSA_Click;


            btnSetupAddNewDocument.Click += btnSetupAddNewDocument_Click;                                    

            sfDataGridSafetyDocuments.CellClick += SfDataGridSafetyDocuments_CellClick;
            sfDataGridSafetyDocuments.DataSourceChanged += SfDataGridSafetyDocuments_DataSourceChanged;

            sfDataGridMissingDocuments.CellClick += SfDataGridMissingDocuments_CellClick;

            // Adding these controls to the tab page makes them its children, so the positions set
            // below are relative to that page.
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.buttonSetFMCSAInsuranceDate);
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.dateTimeInsuredTillDate);            
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.btnSetupAddNewDocument);
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.labelSelectedDeptMemberNumber);
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.sfDataGridSafetyDocuments);
            this.tabPageAdvDriversAndTrucks.Controls.Add(this.sfDataGridMissingDocuments);


            // Places the insurance button 400 pixels in from the form's right edge at the top, and
            // places the member-number label one button width plus 1 pixel to its left.
            this.buttonSetFMCSAInsuranceDate.Location = new Point(this.Width - 400, 0);
            this.labelInsuredTillDate.Location = new Point(this.buttonSetFMCSAInsuranceDate.Left + this.buttonSetFMCSAInsuranceDate.Width + 1, 0);
            this.dateTimeInsuredTillDate.Location = new Point(this.labelInsuredTillDate.Left + this.labelInsuredTillDate.Width + 3, 0);
            this.dateTimeInsuredTillDate.Location = new Point(this.buttonSetFMCSAInsuranceDate.Left + this.buttonSetFMCSAInsuranceDate.Width + 1, 0);
            this.labelSelectedDeptMemberNumber.Location = new Point(this.buttonSetFMCSAInsuranceDate.Left - this.buttonSetFMCSAInsuranceDate.Width - 1, 0);
            this.labelSelectedDeptMemberNumber.AutoSize = true;


            this.sfDataGridMissingDocuments.Size = new Size(269, 112);
            // Right-aligns the missing-documents grid with gradientLabel1 at the same top. The
            // safety documents grid follows 2 pixels below at the same width, and both are
            // anchored bottom-right.
            this.sfDataGridMissingDocuments.Left = this.gradientLabel1.Left + this.gradientLabel1.Width - this.sfDataGridMissingDocuments.Width;
            this.sfDataGridMissingDocuments.Top = this.gradientLabel1.Top;
            this.sfDataGridMissingDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sfDataGridMissingDocuments.Style = this.sfDataGridDriverTruck.Style;

            this.sfDataGridSafetyDocuments.Left = this.sfDataGridMissingDocuments.Left;
            this.sfDataGridSafetyDocuments.Top = this.sfDataGridMissingDocuments.Top + this.sfDataGridMissingDocuments.Height + 2;
            this.sfDataGridSafetyDocuments.Width = this.sfDataGridMissingDocuments.Width;
            this.sfDataGridSafetyDocuments.Height = 100;            
            this.sfDataGridSafetyDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            (buttonSetFMCSAInsuranceDate.Anchor, dateTimeInsuredTillDate.Anchor, labelSelectedDeptMemberNumber.Anchor, labelInsuredTillDate.Anchor)
                = (AnchorStyles.Top | AnchorStyles.Right, AnchorStyles.Top | AnchorStyles.Right, AnchorStyles.Top | AnchorStyles.Right, AnchorStyles.Top | AnchorStyles.Right);

            this.buttonSetFMCSAInsuranceDate.BackColor = this.dateTimeInsuredTillDate.CalendarTitleBackColor;

            
            // Picks the latest TrInsuredThru among loaded trucks, counting unparseable values as
            // today. An empty table yields DateTime.MinValue, and the check below raises any past
            // date to today, so the picker never starts in the past.
            DateTime fmcsa_insured_thru_date = (from row in Helper.master_Trucks.AsEnumerable().Cast<DataRow>()
                                                select new { row, insDate = DateTime.TryParse(row["TrInsuredThru"].ToString() ?? "", out DateTime dt) ? dt : DateTime.Today} into a
                                                orderby a.insDate descending
                                                select a.insDate).FirstOrDefault();

            if(fmcsa_insured_thru_date <= DateTime.Today) { fmcsa_insured_thru_date = DateTime.Today; }

            this.dateTimeInsuredTillDate.Value = fmcsa_insured_thru_date;
        }


        private void SfDataGridMissingDocuments_CellClick(object sender, CellClickEventArgs e)
        {
            try
            {
                // Only MissingDoc rows open the add-document flow, preselecting the missing
                // document's name. Other rows and any errors are ignored.
                if (e.DataRow.RowData is ELNEBEX.BusinessLogic.Safety.Safety.MissingDoc row_missing_doc)
                {
                    GetNewDocument(row_missing_doc.Missing_Document);
                } 
            }
            catch {
            
            }
        }

        private void SfDataGridSafetyDocuments_DataSourceChanged(object sender, DataSourceChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens an existing document read-only, with no delete button and no selection controls,
        /// built from the clicked DeptDocuments row. Clicks on other row types return at once.
        /// </summary>
        private void SfDataGridSafetyDocuments_CellClick(object sender, CellClickEventArgs e)
        {
            DeptDocuments doc = null;

            doc = e.DataRow.RowData as DeptDocuments;

            if (doc == null)
            {
                return;
            }
            string id_number = "", file_destination = "";

            string doc_dept = doc.Doc_Dept, doc_dept_name = "Drivers";
            // Removes the "{MCNumber}-{doc_dept}-" prefix from the stored name. For example,
            // MCNumber "123", dept "7" and name "123-7-license.pdf" give "license.pdf" and the
            // path "{doc_Destination}/7/license.pdf".
            string match_to_remove = $"{MCNumber}-{doc_dept}-";
            string full_doc_file = doc.Doc_Name.Replace(match_to_remove, "");

            file_destination = $@"{Helper.doc_Destination}/{doc_dept}/{full_doc_file}";
            doc_dept_name = this.comboBoxDriverTruckTrailerGetDept.Text;
            id_number = doc.OtherIDNumber;
            string doc_title = doc.Doc_Title;

            // deptName comes from the combo text with 's' trimmed from both ends, so "Drivers"
            // becomes "Driver". The "Drivers" initial value is always overwritten first.
            var docToDisplay = new BizLogic.documentDisplaySetup
            {
                file_path = file_destination,
                deptName = doc_dept_name.Trim('s'),
                deptNumber = doc_dept,
                showDeleteButton = "No",
                showDocSelectionControls = "No",
                id_number = id_number,
                docTitle = doc_title
            };
            try
            {
                BizLogic.getNewDocument(docToDisplay);
            }
            catch { }
        }

        private void UpdateInsuranceFromFMCSA_Click(object sender, EventArgs e)
        {
            UpdateInsuranceForTrucksAndTrailers(buttonSetFMCSAInsuranceDate);
        }


        /// <summary>
        /// Acts only when called with the FMCSA button. It sets both the insured-thru and the
        /// liability-thru columns to the picked date, formatted yyyy-MM-dd, for every row of the
        /// carrier's MC whose end date is null or shorter than 5 characters.
        /// </summary>
        private void UpdateInsuranceForTrucksAndTrailers(Button btn)
        {
            string mc_number = Helper.carrier.Item1;
            string department_name = comboBoxDriverTruckTrailerGetDept.Text.Trim();

            // Any department text other than exactly "Trucks" or "Trailers" writes nothing and
            // skips the refresh.
            if (btn == this.buttonSetFMCSAInsuranceDate)
            {
                DateTime dtPkr = this.dateTimeInsuredTillDate.Value;
                bool doUpdate = false;

                //update dB
                if (department_name == "Trucks")
                {
                    //update database
                    DapperAccess.updateDataWithParamsMySQL(@$"UPDATE tblTrucks SET TrInsuredThru = @InsuredDate,TrInsuredLiabilityThru = @InsuredDate WHERE TrMC = @MC AND (TrEndDate IS NULL OR LENGTH(TrEndDate) < 5)",
                        new { InsuredDate = dtPkr.ToString("yyyy-MM-dd"), MC = mc_number });

                    doUpdate = true;
                }
                else if (department_name == "Trailers")
                {
                    //update database
                    DapperAccess.updateDataWithParamsMySQL(@$"UPDATE tblTrailers SET TrailInsuredThru = @InsuredDate,TrailInsuredLiabilityThru = @InsuredDate WHERE TrailMC = @MC AND (TrailEndDate IS NULL OR LENGTH(TrailEndDate) < 5)",
                        new { InsuredDate = dtPkr.ToString("yyyy-MM-dd"), MC = mc_number });

                    doUpdate = true;
                }


                // The grid reload runs only after an update, so the displayed insurance dates
                // reflect the database.
                if (doUpdate)
                {
                    //refresh Grid
                    buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);
                }
            }
        }
        #endregion        
        #region Documents
        private void btnSetupAddNewDocument_Click(object sender, EventArgs e)
        {
            GetNewDocument();
        }
        /// <summary>
        /// Starts the add-document flow for the driver, truck or trailer named in the combo and the
        /// member number in labelSelectedDeptMemberNumber. selectedOption preselects a document
        /// type and is empty when called from the add button.
        /// </summary>
        private void GetNewDocument(string selectedOption = "")
        {
            string department_name = "", department_number = "";
            string id_number = labelSelectedDeptMemberNumber.Text.ToUpper().Trim();
            
            // Strips "Setup:" and then 's' from both ends, so "Setup: Trucks" becomes "Truck" and
            // maps to TRUCK_DOCUMENTS. Unrecognized text returns without a message.
            department_name = comboBoxDriverTruckTrailerGetDept.Text.Replace("Setup:","").Trim().Trim('s');
            if(department_name == "Driver")
            {
                department_number = Dept.DRIVER_DOCUMENTS;
            } else if(department_name == "Truck")
            {
                department_number = Dept.TRUCK_DOCUMENTS;
            }
            else if (department_name == "Trailer")
            {
                department_number = Dept.TRAILER_DOCUMENTS;
            }
            else
            {
                //unknown label
                return;
            }
            

            // A member must be selected first. A blank label shows a prompt and stops.
            if (string.IsNullOrWhiteSpace(id_number))
            {
                MessageBox.Show($"Please select a {department_name} before you proceed", $"{department_name} Number Is Required");
                return;
            }


            // List items load lazily. After get_listItems the code reads Helper.master_ListItems
            // again, so whatever table that call left there is used.
            DataTable listItems = Helper.master_ListItems;
            if (listItems.Rows.Count < 1)
            {
                getData.get_listItems();
                listItems = Helper.master_ListItems;
            }



            // All three lists are built on each call from the DriverDocs, TruckDocs and
            // TrailerDocs categories and sorted alphabetically. Only the list matching
            // department_number is passed on.
            List<string> driverDocsList = (from DataRow dt in listItems.AsEnumerable() where dt["Category"].ToString() == "DriverDocs" select dt["ListItem"].ToString()).OrderBy(a => a).Select(a => a).ToList();
            List<string> truckDocsList = (from DataRow dt in listItems.AsEnumerable() where dt["Category"].ToString() == "TruckDocs" select dt["ListItem"].ToString()).OrderBy(a => a).Select(a => a).ToList();
            List<string> trlrDocsList = (from DataRow dt in listItems.AsEnumerable() where dt["Category"].ToString() == "TrailerDocs" select dt["ListItem"].ToString()).OrderBy(a => a).Select(a => a).ToList();

            if(id_number == "")
            {
                return;
            }

            string selected_dept_num = department_number;
            string selected_dept_name = department_name;
            List<string> dropDownOption = new List<string>();

            if(department_number == Dept.DRIVER_DOCUMENTS)
            {
                dropDownOption = driverDocsList;
            }
            if(department_number == Dept.TRUCK_DOCUMENTS)
            {
                dropDownOption = truckDocsList;
            }
            if(department_number == Dept.TRAILER_DOCUMENTS)
            {
                dropDownOption = trlrDocsList;
            }
            // Selection controls are shown so the user can pick the document type. isNewRateCon is
            // "No" for these departments.
            var docToDisplay = new BizLogic.documentDisplaySetup
            {
                id_number = id_number,
                deptNumber = selected_dept_num,
                deptName = selected_dept_name,
                dropDownOptions = dropDownOption,
                showDocSelectionControls = "Yes",                
                isNewRateCon = "No",
                SelectedOption = selectedOption
            };

            BizLogic.getNewDocument(docToDisplay);
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
