/*
 * Builds and styles the maintenance grid, runs form startup, responds to the department selector,
 * imports driver and vehicle spreadsheets, and colors cells in the driver/truck/trailer grid. On
 * load, each listed grid gets a shared header style. The department combo is then filled and set
 * to Trucks, and the Get button handler runs once. A background task calls the Helper fetch
 * methods before the remaining handlers are attached. The combo's change handler is attached after
 * the initial Text assignment and Get call, so that assignment does not invoke it. The cell-style
 * handler checks which ID column the grid currently shows to decide whether its DataSource is a
 * list of SafetyTrucks, SafetyDrivers or SafetyTrailers.
 */
using Microsoft.Web.WebView2.Core;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.Core;
using Syncfusion.WinForms.Core.Enums;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;
using Syncfusion.Windows.Forms.Tools;
using MessageBoxAdv = Syncfusion.Windows.Forms.MessageBoxAdv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;
using Dapper;
using MySql.Data.MySqlClient;
using static ELNEBEX.BusinessLogic.Safety.Safety;
using System.Speech.Synthesis;

namespace ELNEBEX.UI
{
    public partial class frmSafety : Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Binds maintenance records for one group to sfDataGridMaintenance and then formats the
        /// grid. whichGroup picks the Dept value. When dataSource is null, records are read from
        /// tblTruckMaintenance for the current MCNumber and that Dept. A caller-supplied list is
        /// filtered by Dept here instead. A non-blank id further limits rows to those whose
        /// Truck_Number equals id.
        /// </summary>
        private void getMaintenanceRecords(string whichGroup, string id = "", List<MaintenanceRecords> dataSource = null)
        {


            // Any whichGroup other than "Trucks" or "Trailers", including "Drivers", keeps the
            // driver documents dept.
            string doc_dept = Dept.DRIVER_DOCUMENTS;

            if (whichGroup == "Trucks")
            {
                doc_dept = Dept.TRUCK_DOCUMENTS;
            }
            else if (whichGroup == "Trailers")
            {
                doc_dept = Dept.TRAILER_DOCUMENTS;
            }


            // GET DATA FROM THE DB
            if (dataSource == null)
            {
                // Values go in as Dapper parameters from the anonymous object, and the SQL already
                // orders newest first.
                dataSource = DataAccess.getDataDapper.LoadList<MaintenanceRecords, dynamic>("SELECT * FROM tblTruckMaintenance WHERE MC_Number = @MC_Number AND Dept = @Dept ORDER BY Date DESC", new { MC_Number = MCNumber, Dept = doc_dept });
            }


            List<MaintenanceRecords> data = new List<MaintenanceRecords>();
            // The Drivers group gets no rows: data stays an empty list, and both this binding and
            // the one further down show nothing.
            if (whichGroup == "Drivers")
            {
                sfDataGridMaintenance.DataSource = data;
            }
            else if (string.IsNullOrWhiteSpace(id))
            {
                // The list is sorted by Date descending again because a caller-supplied list may
                // come in any order.
                data = dataSource.Where(a => a.Dept == doc_dept).OrderByDescending(a => a.Date).ToList();
            }
            else if (!string.IsNullOrWhiteSpace(id))
            {
                data = dataSource.Where(a => a.Truck_Number == id && a.Dept == doc_dept).OrderByDescending(a => a.Date).ToList();
            }

            if (sfDataGridMaintenance.DataSource == null)
            {
                sfDataGridMaintenance.DataSource = data;
            }

            // Each tab-separated entry is "MappingName,Header Text,Width". For example,
            // "Date,Date,90" maps column Date to header "Date" and width 90. RemoveEmptyEntries
            // drops the empty piece after the trailing tab.
            var customColumns = @"MaintenanceID,Maintenance I D,0	Date,Date,90	Truck_Number,Truck Number,78	Odometer,Odometer,90	Type_of_Service,Type Of Service,227	Maintenance_Description,Maintenance Description,329	Service_Center,Service Center,168	City_State,City State,177	Next_Service_Date,Next Service Date,115	Document,Document,0	MC_Number,M C Number,0	submissionDate,Submission Date,0	submittedBy,Submitted By,0	Amount_Paid,Amount Paid,107	Dept,Dept,96	ChartOfAccNumber,Chart Of Acc Number,96	isMissing,Is Missing,96	"
            .Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            // All three lists skip the same entries (those without exactly three comma parts), so
            // index i in columnList lines up with headerList[i] and colSizes[i].
            var columnList = customColumns.Where(a => a.Split(new char[] { ',' }).Length == 3).Select(a => a.Split(new char[] { ',' }).First().Trim()).ToList();
            var headerList = customColumns.Where(a => a.Split(new char[] { ',' }).Length == 3).Select(a => a.Split(new char[] { ',' })[1].Trim()).ToList();
            // Convert.ToInt32 throws if a third part is not numeric, so each width in the table
            // must be an integer.
            var colSizes = customColumns.Where(a => a.Split(new char[] { ',' }).Length == 3).Select(a => Convert.ToInt32(a.Split(new char[] { ',' })[2].Trim())).ToList();



            SfDataGrid sfDataGridDriver = sfDataGridMaintenance;
            // With AutoSizeColumnsMode.Custom, the grid sizes columns through this sizer, which
            // receives the name and width lists built above.
            sfDataGridDriver.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridMaintenance, columnList, colSizes);
            sfDataGridDriver.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Custom;
            // This bind is unconditional, so the grid shows this call's rows even when a previous
            // call already bound it and the null check above was skipped.
            sfDataGridDriver.DataSource = data;
            sfDataGridDriver.Style.HeaderStyle.BackColor = Color.LightSlateGray;
            sfDataGridDriver.Style.CellStyle.BackColor = Color.AliceBlue;


            sfDataGridDriver.AllowFiltering = true;
            sfDataGridDriver.AllowSorting = true;
            sfDataGridDriver.AllowGrouping = true;
            sfDataGridDriver.ShowGroupDropArea = true;
            sfDataGridDriver.AllowResizingColumns = true;


            // Type_of_Service and Truck_Number cannot be edited in the grid. Each column is set in
            // its own try, so a missing column's exception is swallowed and the loop continues.
            List<string> readOnlyCols = new List<string>();
            readOnlyCols.Add("Type_of_Service");
            readOnlyCols.Add("Truck_Number");


            foreach (var col in readOnlyCols)
            {
                try
                {
                    sfDataGridDriver.Columns[col].AllowEditing = false;
                }
                catch
                {

                }
            }


            // ChartOfAccNumber, Dept and isMissing are hidden, each in a separate try, so one
            // missing column does not stop the others being hidden.
            try
            {
                sfDataGridDriver.Columns["ChartOfAccNumber"].Visible = false;
            }
            catch
            {

            }
            try
            {
                sfDataGridDriver.Columns["Dept"].Visible = false;
            }
            catch
            {

            }


            try
            {
                sfDataGridDriver.Columns["isMissing"].Visible = false;
            }
            catch
            {

            }



            // Amount_Paid and Odometer share one try, so a failure on Amount_Paid skips the
            // Odometer formatting too. "C2" follows the current culture: under en-US, 1234.5 shows
            // as $1,234.50.
            try
            {
                sfDataGridDriver.Columns["Amount_Paid"].CellStyle.HorizontalAlignment = HorizontalAlignment.Right;
                sfDataGridDriver.Columns["Amount_Paid"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Right;
                sfDataGridDriver.Columns["Amount_Paid"].Format = "C2";


                sfDataGridDriver.Columns["Odometer"].CellStyle.HorizontalAlignment = HorizontalAlignment.Right;
                sfDataGridDriver.Columns["Odometer"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Right;
                // "#,##0.0" keeps one decimal with group separators. For example, 12345.67 shows
                // as 12,345.7.
                sfDataGridDriver.Columns["Odometer"].Format = "#,##0.0";
            }
            catch
            {

            }


            // Both date columns share one try and show as month/day/year, e.g. 03/07/2024.
            try
            {
                sfDataGridDriver.Columns["Date"].CellStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGridDriver.Columns["Date"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGridDriver.Columns["Date"].Format = "MM/dd/yyyy";

                sfDataGridDriver.Columns["Next_Service_Date"].CellStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGridDriver.Columns["Next_Service_Date"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGridDriver.Columns["Next_Service_Date"].Format = "MM/dd/yyyy";
            }
            catch
            {

            }


            // Precondition: every bound column's MappingName must appear in columnList. Otherwise
            // IndexOf returns -1, the headerList lookup throws, and nothing here catches it.
            foreach (Syncfusion.WinForms.DataGrid.GridColumn col in sfDataGridDriver.Columns)
            {
                col.HeaderText = headerList[columnList.IndexOf(col.MappingName)];
                col.AllowHeaderTextWrapping = true;

            }


            try
            {
                // The widths come from the table: Date gets 90 and Truck_Number gets 78.
                sfDataGridDriver.Columns["Date"].Width = colSizes[columnList.IndexOf("Date")];
            }
            catch
            {

            }
            try
            {
                sfDataGridDriver.Columns["Truck_Number"].Width = colSizes[columnList.IndexOf("Truck_Number")];
            }
            catch
            {

            }

            // These trailer and truck branches have no try, so Truck_Number, Odometer and Date
            // must exist in the grid.
            if (doc_dept == Dept.TRAILER_DOCUMENTS)
            {
                sfDataGridDriver.Columns["Truck_Number"].HeaderText = "Trailer Number";
                sfDataGridDriver.Columns["Odometer"].HeaderStyle.BackColor = appColors.lightLightGray;
                sfDataGridDriver.Columns["Odometer"].CellStyle.BackColor = appColors.lightLightGray;
                // Setting the text color to the same light gray as the background makes Odometer
                // values unreadable for trailers, and the header reads "Reserved".
                sfDataGridDriver.Columns["Odometer"].CellStyle.TextColor = sfDataGridDriver.Columns["Odometer"].CellStyle.BackColor;
                sfDataGridDriver.Columns["Odometer"].HeaderText = "Reserved";

            }
            else
            {
                // For trucks and drivers, Odometer takes its text, cell and header colors from the
                // Date column, so it matches the other columns.
                sfDataGridDriver.Columns["Odometer"].CellStyle.TextColor = sfDataGridDriver.Columns["Date"].CellStyle.TextColor;
                sfDataGridDriver.Columns["Odometer"].CellStyle.BackColor = sfDataGridDriver.Columns["Date"].CellStyle.BackColor;
                sfDataGridDriver.Columns["Odometer"].HeaderStyle.BackColor = sfDataGridDriver.Columns["Date"].HeaderStyle.BackColor;

            }
        }



        /// <summary>
        /// The Load handler styles the grids, fills the department selector, loads the initial
        /// Trucks view, starts the background fetch, and attaches the remaining handlers.
        /// </summary>
        private void frmSafety_Load(object sender, EventArgs e)
        {
            List<SfDataGrid> sfDataGrids = new List<SfDataGrid>();
            sfDataGrids.Add(sfDataGridSelectedViolations);
            sfDataGrids.Add(sfDataGridViolationDetail);
            sfDataGrids.Add(sfDataGridAllViolations);
            sfDataGrids.Add(sfDataGridDriverTruck);
            sfDataGrids.Add(sfDataGridInspectionStats);
            sfDataGrids.Add(sfDataGridMaintenance);

            foreach (var sfDataGride in sfDataGrids)
            {
                // Each of the six grids gets bold headers and a vertical gradient from
                // inputs_BackColor to lightLightGray.
                sfDataGride.Style.HeaderStyle.Font.Bold = true;
                sfDataGride.Style.HeaderStyle.BackColor = appColors.inputs_BackColor;
                sfDataGride.Style.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, appColors.inputs_BackColor, appColors.lightLightGray);
                sfDataGride.BackColor = appColors.lightLightGray;
            }


            comboBoxDriverTruckTrailerGetDept.Items.Clear();
            comboBoxDriverTruckTrailerGetDept.Items.AddRange(new object[] {
            "Drivers",
            "Trucks",
            "Trailers"});
            // Trucks is the startup selection, and the Get handler below reads it.
            comboBoxDriverTruckTrailerGetDept.Text = "Trucks";

            // The Get handler is called directly with null EventArgs to fill the grid for the
            // startup selection.
            buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);

            // THIS IS FOR STARTUP/LOAD
            // INITIATE GETTING DATA FROM THE WEB AND ELNEBEX SERVER
            Task.Factory.StartNew(() =>
            {
                // The five fetches run in order on a thread-pool thread. The task is neither
                // awaited nor stored, so the form finishes loading while they run.
                Helper.get_drivers();  // gets any new driver records
                Helper.get_trucks(); // gets any new truck records
                Helper.get_trailers(); // gets any new trailer records
                Helper.get_loads();
                Helper.get_loads_all();
            });

            // This is attached only now, so the Text assignment above did not raise it.
            comboBoxDriverTruckTrailerGetDept.SelectedValueChanged += ComboBoxDriverTruckTrailerGetDept_SelectedValueChanged;

            getDataForCMB();
            sfDataGridAllViolations.CellClick += sfDataGridAllViolations_CellClick;


            // Insurance setup controls are prepared after the grids and combo data are in place.
            UpdateInsuranceForTrucksAndTrailersSetupControls();


            // The inspection stats grid takes the Style of sfDataGridDriverTruck. The change
            // handler repeats this after each reload.
            sfDataGridInspectionStats.Style = sfDataGridDriverTruck.Style;

        }

        /// <summary>
        /// On a department change, this clears the selected ID labels, reloads the grid for the new
        /// group, restyles the stats grid, and refreshes the document list.
        /// </summary>
        private void ComboBoxDriverTruckTrailerGetDept_SelectedValueChanged(object sender, EventArgs e)
        {
            labelSelectedID.Text = labelSelectedDeptMemberNumber.Text = "";
            buttonDriverTruckTrailerGet_Click(buttonDriverTruckTrailerGet, null);
            sfDataGridInspectionStats.Style = sfDataGridDriverTruck.Style;

            // if doc list is open change this
            DocumentList(true);
        }

        private async void buttonDriversAndTrucksFromMotive_Click(object sender, EventArgs e)
        {
            // The button's text and color are saved here and restored in finally, so they come
            // back even if the import throws.
            var senderControl = sender as Button;
            var senderControl_Text = senderControl.Text;
            var senderControl_BackColor = senderControl.BackColor;
            senderControl.Text = "Updating data, please wait...";
            senderControl.BackColor = System.Drawing.Color.Yellow;
            try
            {
                string driverSpreadsheetPath = ""; string truckSpreadsheetPath = "";
                string title = "";
                // Two passes: i = 0 asks for the driver file and i = 1 for the vehicle file, each
                // in its own dialog.
                for (int i=0;i<2;i++)
                {




                    if (i == 0)
                    {
                        title = "Select Driver Detail File";
                    }
                    else if (i == 1)
                    {
                        title = "Select Vehicle Detail File";
                    }


                    string filePath = "";
                    using (OpenFileDialog fileDialog = new OpenFileDialog())
                    {
                        fileDialog.Filter = "Files XLSX,CSV,TSV,TXT (*.xls;*.xlsx;*.csv;*.tsv;*.txt)|*.xls;*.xlsx;*.csv;*.tsv;*.txt";
                        fileDialog.Title = title;

                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            filePath = fileDialog.FileName;
                        }
                        else
                        {
                            // On cancel, filePath stays empty, the message is stored in
                            // Helper.errorReadingFile, and the loop still moves on to the next
                            // dialog.
                            Helper.errorReadingFile = "No file was selected";
                        }
                    }




                    if (i==0)
                    {
                        // File.Exists("") is false, so a cancelled or missing file passes this
                        // fixed literal on instead of a path.
                        driverSpreadsheetPath = System.IO.File.Exists(filePath) ? filePath : "Akulalutho";
                    }
                    else if (i==1)
                    {
                        truckSpreadsheetPath = System.IO.File.Exists(filePath) ? filePath : "Akulalutho";
                    }
                }


                
                // Task.Run keeps the import off the UI thread. The await resumes on the UI thread,
                // so the message form and the finally block touch controls safely.
                var data = await Task.Run(() => ELNEBEX.BusinessLogic.Safety.Safety.setupDriverAndTrucksFromELD("", Helper.carrier.Item1, true, true, driverSpreadsheetPath, truckSpreadsheetPath));
                // Singular only for exactly one. For example, 1 gives "1 Truck added" and 0 or 3
                // gives "Trucks added". resultsMessage lines are joined with newlines.
                ShowMessageForm($"{data.newTrucks} Truck{(data.newTrucks == 1 ? "" : "s")} added" +
                    $"\n{data.newDrivers} Driver{(data.newDrivers == 1 ? "" : "s")} added" +
                    "\n" + string.Join("\n", data.resultsMessage),
                "UPDATE STATUS", 400, 300);
            }
            finally
            {
                senderControl.Text = senderControl_Text;
                senderControl.BackColor = senderControl_BackColor;
            }
        }

        /// <summary>
        /// Colors cells of sfDataGridDriverTruck. Whichever ID column the grid shows (TruckID,
        /// DriverID or TrailerID, checked in that order) decides which list type DataSource is cast
        /// to.
        /// </summary>
        private void SfDataGridDriverTruck_QueryCellStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventArgs e)
        {
            if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TruckID").Count() > 0)
            {
                var trksData = sfDataGridDriverTruck.DataSource as List<SafetyTrucks>;
                var rowIdx = e.RowIndex;
                // GetCellValue returns text, so TruckID is parsed with Int32.Parse before
                // comparing.
                var num = sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIdx, "TruckID");
                var item = trksData.Where(a => a.TruckID == Int32.Parse(num)).FirstOrDefault();
                if (item != null)
                {
                    // Each ColorCode whose FieldName matches this column paints a gradient from
                    // FieldColor to lightLightGray with black text. A later matching code
                    // overrides an earlier one.
                    foreach (var coding in item.ColorCodes)
                    {
                        if (e.Column.MappingName == coding.FieldName)
                        {
                            e.Style.TextColor = Color.Black;
                            e.Style.Interior = new Syncfusion.WinForms.Core.BrushInfo(
                                Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, coding.FieldColor, appColors.lightLightGray);

                        }
                    }

                }


                // Trucks only: a DOT_Inspections cell containing "V" gets an orange gradient. This
                // runs after the color codes, so it wins for that column.
                if (e.Column.MappingName == "DOT_Inspections" && e.DisplayText.Contains("V"))
                {
                    e.Style.Interior = new Syncfusion.WinForms.Core.BrushInfo(
                                Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, Color.Orange, appColors.lightLightGray);
                }
            }
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "DriverID").Count() > 0)
            {
                var drvrData = sfDataGridDriverTruck.DataSource as List<SafetyDrivers>;
                var rowIdx = e.RowIndex;
                var num = sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIdx, "DriverID");
                // DriverID is compared as a string, with no parsing.
                var item = drvrData.Where(a => a.DriverID == num).FirstOrDefault();
                if (item != null)
                {
                    foreach (var coding in item.ColorCodes)
                    {
                        if (e.Column.MappingName == coding.FieldName)
                        {
                            e.Style.TextColor = Color.Black;
                            e.Style.Interior = new Syncfusion.WinForms.Core.BrushInfo(
                                Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, coding.FieldColor, appColors.lightLightGray);

                        }
                    }

                }
            }
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrailerID").Count() > 0)
            {
                var trlrData = sfDataGridDriverTruck.DataSource as List<SafetyTrailers>;
                var rowIdx = e.RowIndex;
                var num = sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIdx, "TrailerID");
                var item = trlrData.Where(a => a.TrailerID == Int32.Parse(num)).FirstOrDefault();
                if (item != null)
                {
                    foreach (var coding in item.ColorCodes)
                    {
                        if (e.Column.MappingName == coding.FieldName)
                        {
                            e.Style.TextColor = Color.Black;
                            e.Style.Interior = new Syncfusion.WinForms.Core.BrushInfo(
                                Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, coding.FieldColor, appColors.lightLightGray);
                        }
                    }

                }

                // Trailers get the same orange DOT_Inspections rule as trucks.
                if (e.Column.MappingName == "DOT_Inspections" && e.DisplayText.Contains("V"))
                {
                    e.Style.Interior = new Syncfusion.WinForms.Core.BrushInfo(
                                Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, Color.Orange, appColors.lightLightGray);
                }


            }



            // Date styling runs for every grid type, after the ID-based coloring above.
            var rowIndex = e.RowIndex;
            var valueInCell = sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIndex, e.ColumnIndex);
            // The row's end date comes from whichever end-date column the grid has. A null cell
            // falls back to "1/1/1900", which parses back to the same default.
            var earliestDate = new DateTime(1900, 01, 01);
            if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "EndDate").Count() > 0)
            {
                earliestDate = DateTime.TryParse(sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIndex, "EndDate") ?? "1/1/1900", out var x) ? x : new DateTime(1900, 01, 01);
            }
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrEndDate").Count() > 0)
            {
                earliestDate = DateTime.TryParse(sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIndex, "TrEndDate") ?? "1/1/1900", out var x3) ? x3 : new DateTime(1900, 01, 01);
            }
            else if (sfDataGridDriverTruck.Columns.Where(a => a.MappingName == "TrailEndDate").Count() > 0)
            {
                earliestDate = DateTime.TryParse(sfDataGridHelper.GetCellValue(sfDataGridDriverTruck, rowIndex, "TrailEndDate") ?? "1/1/1900", out var x4) ? x4 : new DateTime(1900, 01, 01);
            }
            // Cells whose text parses as a date of 1900-01-01 or earlier get a text color equal to
            // their background, so "1/1/1900" becomes invisible. The interior's color is used when
            // one was set above.
            if (DateTime.TryParse(valueInCell, out var dateObjInCell))
            {
                if (dateObjInCell <= new DateTime(1900, 01, 01))
                {
                    if (e.Style.HasInterior)
                    {
                        e.Style.TextColor = e.Style.Interior.BackColor;
                    }
                    else
                    {
                        e.Style.TextColor = e.Style.BackColor;
                    }

                }
                else if (dateObjInCell > new DateTime(1900, 01, 01) && e.Column.MappingName.Contains("EndDate") && earliestDate > new DateTime(1900, 01, 01))
                {
                    e.Style.TextColor = Color.White;
                    e.Style.BackColor = Color.DarkSlateGray;
                }
            }
            else
            {
                // Cells that are not dates get black text.
                e.Style.TextColor = Color.Black;

            }


        }
    }
}
