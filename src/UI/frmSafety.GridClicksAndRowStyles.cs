/*
 * Handles the safety screen's grid clicks and row shading. Clicking a driver, truck or trailer row
 * fills the violations grid (trucks only, matched by plate), the documents-on-file grid and the
 * missing-documents grid, then restyles the violation grids and the main grid. Clicking a
 * violation loads its detail table through formatSfDataGrid and shows its inspection report page
 * for a few seconds. The handlers share the ViolationsData list, the selected-ID labels (the
 * missing-document query filters on the label text) and the KeepViolationDisplayed flag. The
 * row-style handlers shade ended units and violations that carry points.
 */
using ELNEBEX.BusinessLogic.Safety;
using Renci.SshNet.Security;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.Safety.Safety;

namespace ELNEBEX.UI
{
    public partial class frmSafety : MetroForm
    {
        private void sfDataGridDriverTruck_CellClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            // Both labels are cleared first, so a click that matches no branch or throws leaves
            // them blank instead of showing the previous row's IDs.
            labelSelectedID.Text = labelSelectedDeptMemberNumber.Text = "";
            try
            {
                // The grid's current contents are detected by its columns, not by the row type. A
                // TrRegistration column means trucks, so the violation lookup runs. The TrNumber
                // document branch below can run for the same click.
                if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrRegistration").Count() > 0)
                {
                    Safety.SafetyTrucks _data = e.DataRow.RowData as Safety.SafetyTrucks;

                    // Each tab-separated entry is "mapping name, header text, width", for example
                    // "Points,Points,79".
                    List<string> colNamesAKAAndWidths = "InspID,InspID,0\tPoints,Points,79\tInspectionDate,Inspection Date,80\tNumber,Number,119\tState,State,49\tPlateNumber,Plate Number,76\tPlateState,Plate State,53\tType,Type,172\tSeverityWeight,Severity Weight,80\tTimeWeight,Time Weight,71\tTruckNumber,Truck Number,73\tDriverNumber,Driver Number,69\tSMSWebDocument,SMSWebDocument,1\thasViolation,Has Violation,57\tisMissing,isMissing,1".Split('\t').ToList();
                    // All three lists use the same three-part filter, so index i in each list
                    // refers to the same column.
                    List<string> colNames = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
                    List<string> akaName = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
                    List<int> sfDGWidths = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

                    sfDataGridSelectedViolations.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridSelectedViolations, colNames, sfDGWidths);
                    sfDataGridSelectedViolations.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Custom;

                    string TruckNum = _data?.TrNumber;
                    string PlateNum = _data?.TrRegistration;
                    string PlateState = _data?.TrStateReg;

                    // Violations are matched to the truck by plate number and plate state
                    // together. If ViolationsData is null, the result is null and becomes an empty
                    // list below.
                    List<SMSViolations> ViolationsForThisTruck = ViolationsData?.Where(a => a.PlateNumber == PlateNum && a.PlateState == PlateState).ToList();

                    // Each matched violation gets the clicked truck's number, so the TruckNumber
                    // column shows it.
                    ViolationsForThisTruck?.ForEach(a => a.TruckNumber = TruckNum);
                    if (ViolationsForThisTruck == null)
                        ViolationsForThisTruck = new List<SMSViolations>();

                    sfDataGridSelectedViolations.DataSource = ViolationsForThisTruck;

                    foreach (string colName in colNames)
                    {
                        // Headers are renamed only when the grid has generated more than two
                        // columns. An exception from a missing column name is swallowed by the
                        // outer catch, which also skips setting labelSelectedID.
                        if (sfDataGridSelectedViolations.Columns.Count > 2)
                        {
                            sfDataGridSelectedViolations.Columns[colName].HeaderText = akaName[colNames.IndexOf(colName)];
                            sfDataGridSelectedViolations.Columns[colName].AllowHeaderTextWrapping = true;
                        }
                    }
                    // The inspection date width is set in its own try, so a failure here does not
                    // stop the label update that follows.
                    try
                    {
                        sfDataGridSelectedViolations.Columns["InspectionDate"].Width = sfDGWidths[colNames.IndexOf("InspectionDate")];
                    }
                    catch { }
                    labelSelectedID.Text = TruckNum;

                }
            }
            catch
            {

            }

            try
            {
                List<DeptDocuments> _DeptDocs = new List<DeptDocuments>();

                // Only the first matching branch runs, in the order driver, trailer, truck. The
                // check is the same column-presence test used above.
                if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "DriverNumber").Count() > 0)
                {
                    Safety.SafetyDrivers _data = e.DataRow.RowData as Safety.SafetyDrivers;

                    labelSelectedDeptMemberNumber.Text = _data?.DriverNumber ?? "";

                    try
                    {
                        // Documents are limited to the driver department and this driver's number.
                        // Maintenance documents are excluded, and the newest come first. If
                        // DocumentList throws, the empty list stays bound.
                        _DeptDocs = DocumentList().Where(a => a.Doc_Dept == Dept.DRIVER_DOCUMENTS && a.OtherIDNumber == _data?.DriverNumber && a.Doc_Title != "Maintenance Document").OrderByDescending(a => a.Doc_Date).ToList();
                    }
                    catch (Exception ex)
                    {
                        string _x = ex.Message;
                    }

                    sfDataGridSafetyDocuments.DataSource = _DeptDocs;

                    // The label set above is the ID filter, so the label must be assigned before
                    // this query. A required document is listed as missing only if no document on
                    // file has exactly its title. For example, a requirement titled X is dropped
                    // once any fetched document is titled X.
                    List<MissingDoc> missingDocs = Safety.GetMissingDocs().Where(a => a.ID_Number == labelSelectedDeptMemberNumber.Text && a.Dept == "DriverDocs" && _DeptDocs.Count(c => c.Doc_Title == a.Missing_Document) < 1).ToList();
                    sfDataGridMissingDocuments.DataSource = missingDocs;
                }
                else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrailNumber").Count() > 0)
                {
                    Safety.SafetyTrailers _data = e.DataRow.RowData as Safety.SafetyTrailers;

                    labelSelectedDeptMemberNumber.Text = _data?.TrailNumber ?? "";

                    try
                    {
                        // Unlike the driver and truck branches, this one also drops documents that
                        // have no Doc_Date.
                        _DeptDocs = DocumentList().Where(a => a.Doc_Date != null && a?.Doc_Dept == Dept.TRAILER_DOCUMENTS && a?.OtherIDNumber == _data?.TrailNumber && a?.Doc_Title != "Maintenance Document").OrderByDescending(a => a.Doc_Date).ToList();
                    }
                    catch (Exception ex)
                    {
                        string _x = ex.Message;
                    }
                    sfDataGridSafetyDocuments.DataSource = _DeptDocs;

                    List<MissingDoc> missingDocs = Safety.GetMissingDocs().Where(a => a.ID_Number == labelSelectedDeptMemberNumber.Text && a.Dept == "TrailerDocs" && _DeptDocs.Count(c => c.Doc_Title == a.Missing_Document) < 1).ToList();
                    sfDataGridMissingDocuments.DataSource = missingDocs;

                    // This branch also shows the trailer number in labelSelectedID. The driver and
                    // truck branches leave that label as the violation block set it.
                    labelSelectedID.Text = _data?.TrailNumber;
                }
                else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrNumber").Count() > 0)
                {
                    Safety.SafetyTrucks _data = e.DataRow.RowData as Safety.SafetyTrucks;

                    labelSelectedDeptMemberNumber.Text = _data?.TrNumber ?? "";

                    try
                    {
                        _DeptDocs = DocumentList().Where(a => a?.Doc_Dept == Dept.TRUCK_DOCUMENTS && a?.OtherIDNumber == _data?.TrNumber && a?.Doc_Title != "Maintenance Document").OrderByDescending(a => a.Doc_Date).ToList();
                    }
                    catch (Exception ex)
                    {
                        string _x = ex.Message;
                    }
                    sfDataGridSafetyDocuments.DataSource = _DeptDocs;

                    List<MissingDoc> missingDocs = Safety.GetMissingDocs().Where(a => a.ID_Number == labelSelectedDeptMemberNumber.Text && a.Dept == "TruckDocs" && _DeptDocs.Count(c => c.Doc_Title == a.Missing_Document) < 1).ToList();
                    sfDataGridMissingDocuments.DataSource = missingDocs;
                }

                // The trailing CRLF ends up in the last entry. Trim removes it before the width
                // "200" is converted.
                List<string> colNamesAKAAndWidths = "Doc_ID,Doc ID,30\tDoc_Name,Doc Name,30\tDoc_Size,Doc Size,30\tDoc_Date,Doc Date,85\tLoadNumber,Load Number,0\tOtherIDNumber,OtherIDNumber,0\tDoc_Dept,Doc Dept,0\tDoc_MC,Doc MC,0\tDoc_Title,Doc Title,200\r\n".Split('\t').ToList();
                List<string> colNames = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
                List<string> akaName = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
                List<int> sfDGWidths = colNamesAKAAndWidths.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

                // This reads back whichever document list a branch bound. If no branch matched and
                // the data source is not such a list, this throws and the catch skips the rest of
                // the block.
                int _docCount = (sfDataGridSafetyDocuments.DataSource as List<DeptDocuments>).Count;

                sfDataGridSafetyDocuments.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Custom;
                sfDataGridSafetyDocuments.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridSafetyDocuments, colNames, sfDGWidths);

                foreach (string colName in colNames)
                {
                    if (sfDataGridSafetyDocuments.Columns.Count > 2)
                    {
                        sfDataGridSafetyDocuments.Columns[colName].HeaderText = akaName[colNames.IndexOf(colName)];
                        if (colName == "Doc_Title")
                        {
                            // The title header carries the count. For example, 1 gives "Document
                            // On File (1)" and 3 gives "Documents On File (3)". This column fills
                            // the remaining width.
                            sfDataGridSafetyDocuments.Columns[colName].HeaderText = string.Format("Document{0} On File ({1})", _docCount == 1 ? "" : "s", _docCount);
                            sfDataGridSafetyDocuments.Columns[colName].AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
                        }
                        sfDataGridSafetyDocuments.Columns[colName].AllowHeaderTextWrapping = true;
                    }
                }

                sfDataGridSafetyDocuments.BringToFront();

                int _missingDocCount = (sfDataGridMissingDocuments.DataSource as List<MissingDoc>).Count;

                // In the missing-documents grid, only the Missing_Document column stays visible.
                // Its header shows the count, with the plural chosen the same way as the documents
                // header.
                foreach (Syncfusion.WinForms.DataGrid.GridColumn miss in sfDataGridMissingDocuments.Columns)
                {
                    if (miss.MappingName == "Missing_Document")
                    {
                        miss.Visible = true;
                        miss.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
                        miss.HeaderText = string.Format("Missing Document{0} ({1})", _missingDocCount == 1 ? "" : "s", _missingDocCount);
                    }
                    else
                        miss.Visible = false;
                }
                sfDataGridMissingDocuments.BringToFront();
            }
            catch
            {
            }


            // The detail grid is emptied on every main-grid click, because its contents belonged
            // to a violation of the previously selected row.
            sfDataGridViolationDetail.DataSource = null;
            List<Syncfusion.WinForms.DataGrid.SfDataGrid> allSFDG = new List<Syncfusion.WinForms.DataGrid.SfDataGrid>();
            allSFDG.Add(sfDataGridSelectedViolations);
            allSFDG.Add(sfDataGridViolationDetail);
            allSFDG.Add(sfDataGridAllViolations);
            allSFDG.Add(sfDataGridDriverTruck);
            // This styling runs after both try blocks, whatever happened in them. It gives all
            // four grids a bold gradient header, a light gray background and gray cell
            // backgrounds, then repaints them.
            foreach (var sfDG in allSFDG)
            {
                sfDG.Style.HeaderStyle.Font.Bold = true;
                sfDG.Style.HeaderStyle.BackColor = appColors.inputs_BackColor;
                sfDG.Style.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Horizontal, appColors.inputs_BackColor, appColors.lightLightGray);
                sfDG.BackColor = appColors.lightLightGray;

                foreach (var cols in sfDG.Columns)
                    cols.CellStyle.BackColor = appColors.lightLightGrayText;

                sfDG.Refresh();
            }

        }

        private void sfDataGridDriverTruck_QueryRowStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventArgs e)
        {
            // Each row query copies the main grid's style object to the documents and
            // inspection-stats grids.
            sfDataGridSafetyDocuments.Style = this.sfDataGridDriverTruck.Style;
            sfDataGridInspectionStats.Style = this.sfDataGridDriverTruck.Style;

            // The end-date column is chosen by which one the grid has: EndDate for drivers,
            // TrEndDate for trucks, TrailEndDate for trailers. If none is present, TrEndDate is
            // used.
            string _colName = "TrEndDate";

            if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "EndDate").Count() > 0)
                _colName = "EndDate";
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrEndDate").Count() > 0)
                _colName = "TrEndDate";
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrailEndDate").Count() > 0)
                _colName = "TrailEndDate";

            string _end = sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, e.RowIndex, _colName);
            // A row turns dark slate gray only when its end date parses and falls after the
            // cutoff. A blank or unparseable value, or an earlier date, leaves the default style.
            if (DateTime.TryParse(_end, out DateTime _enddate) && _enddate > new DateTime(2000, 1, 1))
            {
                e.Style.BackColor = Color.DarkSlateGray;
            }
        }

        /// <summary>
        /// Binds a DataTable to a grid and sets column sizes and headers from a tab-separated list
        /// of "name,header,width" entries. Any entry without exactly three comma parts is ignored.
        /// For example, "Column5,Points,43" maps Column5 to the header "Points" with width 43. The
        /// sizer is attached before the data source is set, and headers are renamed only once more
        /// than two columns exist.
        /// </summary>
        private void formatSfDataGrid(Syncfusion.WinForms.DataGrid.SfDataGrid sfDG, System.Data.DataTable dataSource, string colNamesAKAAndWidths)
        {
            List<string> columnSpecs = colNamesAKAAndWidths.Split('\t').ToList();
            List<string> colNames = columnSpecs.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
            List<string> akaName = columnSpecs.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
            List<int> sfDGWidths = columnSpecs.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

            sfDG.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDG, colNames, sfDGWidths);
            sfDG.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Custom;
            sfDG.DataSource = dataSource;

            foreach (string colName in colNames)
            {
                if (sfDG.Columns.Count > 2)
                {
                    sfDG.Columns[colName].HeaderText = akaName[colNames.IndexOf(colName)];
                    sfDG.Columns[colName].AllowHeaderTextWrapping = true;
                }
            }

        }

        private void sfDataGridSelectedViolations_CellClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            // Clicks on the header row or outside a data column have index -1 and are ignored.
            if (e.DataRow.Index > -1 && e.DataColumn.ColumnIndex > -1)
            {
                sfDataGridViolationDetail.DataSource = null;
                Syncfusion.WinForms.DataGrid.SfDataGrid detailGrid = sfDataGridViolationDetail;

                string _dotNumber = gradientLabelDOT_Number.Text;
                string _inspNumber = sfDataGridHelper.GetCellValue(sfDataGridSelectedViolations, e.DataRow.Index, "Number");
                // The clicked row's inspection Number selects the first matching violation, and
                // that violation's ViolationDetail table is shown. If none matches, FirstOrDefault
                // gives null and the grid is bound to nothing.
                formatSfDataGrid(detailGrid, ViolationsData.Where(a => a.Number == _inspNumber).Select(a => a.ViolationDetail).FirstOrDefault(),
                    "Column0,Date,88\tColumn1,Inspection Number,113\tColumn2,BASIC,124\tColumn3,Description2,2\tColumn4,Violation,522\tColumn5,Points,43\tColumn6,OOS,2"
                    );

                // Column3 and Column6 are hidden only when the detail table produced more than six
                // columns, so a smaller or empty table is not indexed by those names.
                if (detailGrid.Columns.Count > 6)
                {
                    detailGrid.Columns["Column3"].Visible = false;
                    detailGrid.Columns["Column6"].Visible = false;
                }
                string _url = Safety.getSAFERInspectionReportUrl(_inspNumber);
                if (!string.IsNullOrWhiteSpace(_url))
                {
                    webBrowserShowViolation.ScriptErrorsSuppressed = true;
                    webBrowserShowViolation.Navigate(_url);
                    webBrowserShowViolation.Height = tabControlAdv1.Height;
                    webBrowserShowViolation.BringToFront();
                    webBrowserShowViolation.Visible = true;
                    // The worker only waits about five seconds. Its completion handler then hides
                    // the browser unless KeepViolationDisplayed is set.
                    BackgroundWorker WorkerClass = new BackgroundWorker();
                    WorkerClass.DoWork += (s, ee) =>
                    {
                        System.Threading.Thread.Sleep(5000);
                    };
                    WorkerClass.RunWorkerCompleted += (s, ee) =>
                    {
                        if (!KeepViolationDisplayed)
                            webBrowserShowViolation.Visible = false;
                    };
                    WorkerClass.RunWorkerAsync();
                    // The handler does not return until the worker finishes. Application.DoEvents
                    // keeps processing window messages meanwhile, so the page can load and the
                    // form stays responsive during the wait.
                    while (WorkerClass.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                detailGrid.Refresh();
            }
        }

        private void sfDataGridSelectedViolations_QueryRowStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventArgs e)
        {
            // A violation row turns orange when its Points cell holds any non-blank text.
            if (!string.IsNullOrWhiteSpace(sfDataGridHelper.GetCellValue(sfDataGridSelectedViolations, e.RowIndex, "Points")))
            {
                e.Style.BackColor = Color.Orange;
            }
        }
    }
}
