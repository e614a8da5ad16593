/*
 * Loads the Drivers, Trucks or Trailers grid of the safety form for the current MC number, chosen
 * by the department combo box text. A MySQL update first clears zero-like end dates and records
 * the current month as active. The chosen list is then fetched off the UI thread, and the shared
 * grid is built from a "mapping,header,width" column spec. The Trucks path also pulls FMCSA and
 * ELD data to fill the inspection stats, the all-violations grid and each truck's DOT_Inspections
 * and Latest_Violation. A busy flag, the Get button and the wait cursor are restored in finally,
 * so every exit leaves the form usable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic.Safety;
using ELNEBEX.DataAccess;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Styles;

namespace ELNEBEX.UI
{
	public partial class frmSafety : MetroForm
	{
		private async Task LoadDriverTruckTrailerDataAsync()
		{
			// A second call while a load is running returns at once, so repeated clicks cannot
			// start overlapping loads into the same grid.
			if (isLoadingDriverTruckData)
			{
				return;
			}
			isLoadingDriverTruckData = true;
			buttonDriverTruckTrailerGet.Enabled = false;
			UseWaitCursor = true;
			try
			{
				string MC = MCNumber;
				string dept = comboBoxDriverTruckTrailerGetDept.Text.Trim();
				// The label is added to the tab only once; later loads reuse and restyle it.
				if (!tabPageAdvDriversAndTrucks.Controls.OfType<GradientLabel>().Contains(gradientLabelDeptSelected))
				{
					tabPageAdvDriversAndTrucks.Controls.Add(gradientLabelDeptSelected);
				}
				gradientLabelDeptSelected.Size = gradientLabelDOT_Number.Size;
				gradientLabelDeptSelected.Font = new Font("Segoe UI", 14f, FontStyle.Bold);
				gradientLabelDeptSelected.BackColor = gradientLabelDOT_Number.BackColor;
				// Centers the label at the top of the tab: a tab 1000 wide and a label 300 wide
				// give X = 500 - 150 = 350.
				gradientLabelDeptSelected.Location = new Point(tabPageAdvDriversAndTrucks.Width / 2 - gradientLabelDeptSelected.Width / 2, 0);
				gradientLabelDeptSelected.Text = "Loading " + dept + ", please wait...";
				// Yields once, so the method returns control to its caller before the database
				// work starts.
				await Task.Yield();

				// Mapping names whose cells are locked in the final grid loop; that check is a
				// substring test on this joined string.
				string readOnlyColumns = "CurrentPayPlan,DriverPayPercent,DispatchPercent,LastService,DOT_Inspections,Latest_Violation" + "".Split(',').ToList()?.ToString();

				// Text other than "Drivers" or "Trailers" falls to the truck table, so an
				// unexpected department still runs the truck update while no branch below loads a
				// grid.
				string table = dept == "Drivers" ? "tblDrivers" : dept == "Trailers" ? "tblTrailers" : "tblTrucks";
				string endDateColumn = dept == "Drivers" ? "EndDate" : dept == "Trailers" ? "TrailEndDate" : "TrEndDate";
				string mcColumn = dept == "Drivers" ? "MC_Number" : dept == "Trailers" ? "TrailMC" : "TrMC";
				// Only table and column names are spliced in, from the three fixed choices above;
				// MC goes in as a parameter. The first statement nulls end dates whose text starts
				// like a zero date. The second appends the current year-month number to
				// MonthsActive unless FIND_IN_SET already finds it, for rows with no real end date
				// or one in this month; CONCAT_WS skips NULL, so an empty list becomes just that
				// month.
				string sql = "UPDATE " + table + " SET " + endDateColumn + " = NULL\n                WHERE " + mcColumn + " = @MC AND (CONVERT(" + endDateColumn + ", CHAR) LIKE '0001-0%' OR CONVERT(" + endDateColumn + ", CHAR) LIKE '0000-0%');\n                UPDATE " + table + " SET MonthsActive = CASE\n                    WHEN FIND_IN_SET(EXTRACT(YEAR_MONTH FROM CURDATE()), MonthsActive) > 0 THEN MonthsActive\n                    ELSE CONCAT_WS(',', MonthsActive, EXTRACT(YEAR_MONTH FROM CURDATE())) END\n                WHERE " + mcColumn + " = @MC AND (" + endDateColumn + " IS NULL OR LENGTH(" + endDateColumn + ") < 4\n                    OR CONVERT(" + endDateColumn + ", CHAR) = '0001-01-01 00:00:00'\n                    OR EXTRACT(YEAR_MONTH FROM " + endDateColumn + ") = EXTRACT(YEAR_MONTH FROM CURDATE()));";
				// Runs before the fetch, so the lists read back already carry the cleared end
				// dates.
				await DapperAccess.updateDataWithParamsMySQL(sql, new { MC }, "");

				if (dept == "Trailers")
				{
					// The fetch runs on a pool thread; a null result returns early with the
					// "Loading" text left in the label, while finally still re-enables the button.
					List<Safety.SafetyTrailers> trailers = await Task.Run(() => Safety.GetSafetyTrailers(MC));
					if (trailers == null)
					{
						return;
					}
					// Each line is "mapping name,header text,width"; the three lists below are
					// parallel, so index i in each describes the same column.
					List<string> trailerColumnSpec = "TrailerID,TrailerID,100\r\nTrailNumber,Trailer Number,80\r\nTrailVIN,VIN,150\r\nTrailYear,Year,60\r\nTrailMake,Make,150\r\nTrailModel,Model,150\r\nTrailRegNumber,Plate Number,100\r\nTrailStateReg,Plate State,60\r\nTrailRegExpDate,Plate Expires,80\r\nTrailStartDate,Trailer Start Date,80\r\nTrailEndDate,Trailer End Date,80\r\nTrailInspectionDate,Federal Inspection Date,80\r\nTrailInspectionStateDate,State Inspection Date,80\r\nTrailInsuredThru,Insurance Expires,80\r\nTrailInsuredLiabilityThru,Liability Insurance Expires,80\r\nTrailTireSize,Tire Size,95\r\nTrailTireCount,Tire Count,60\r\nLastService,Last Maintenance Date,80\r\nDOT_Inspections,DOT Inspections,100\r\nLatest_Violation,Latest Violation,80".Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
					// Lines that do not split into exactly three parts drop out of all three lists
					// alike, which keeps the indexes aligned.
					List<string> trailerMappingNames = trailerColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
					List<string> trailerHeaders = trailerColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
					List<int> trailerWidths = trailerColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

					sfDataGridDriverTruck.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridDriverTruck, trailerMappingNames, trailerWidths);
					sfDataGridDriverTruck.AutoSizeColumnsMode = AutoSizeColumnsMode.Fill;
					// The columns configured below are generated from this data source, so they
					// are set up after it is assigned.
					sfDataGridDriverTruck.DataSource = trailers;
					sfDataGridDriverTruck.Style.HeaderStyle.BackColor = Color.LightSlateGray;
					sfDataGridDriverTruck.Style.CellStyle.BackColor = Color.AliceBlue;
					// The empty catch ignores a missing column, so the load goes on.
					try
					{
						sfDataGridDriverTruck.Columns["TrailerID"].Visible = false;
					}
					catch
					{
					}
					foreach (GridColumn column in sfDataGridDriverTruck.Columns)
					{
						// Every grid column's mapping name must be in the spec: IndexOf returns -1
						// for an unknown name, and the list indexer then throws and ends the load.
						column.HeaderText = trailerHeaders[trailerMappingNames.IndexOf(column.MappingName)];
						column.AllowHeaderTextWrapping = true;
					}
					try
					{
						// Reapplies the spec widths to these three columns; a missing column is
						// swallowed by the catch.
						sfDataGridDriverTruck.Columns["TrailNumber"].Width = trailerWidths[trailerMappingNames.IndexOf("TrailNumber")];
					}
					catch
					{
					}
					try
					{
						sfDataGridDriverTruck.Columns["TrailYear"].Width = trailerWidths[trailerMappingNames.IndexOf("TrailYear")];
					}
					catch
					{
					}
					try
					{
						sfDataGridDriverTruck.Columns["TrailVIN"].Width = trailerWidths[trailerMappingNames.IndexOf("TrailVIN")];
					}
					catch
					{
					}
					// A missing end date, or one before 1900, counts as active, and a later one as
					// inactive; a date of exactly 1900-01-01 fails both tests and is counted in
					// neither.
					gradientLabelActiveCount.Text = string.Format("Active: {0}   InActive: {1}",
						trailers.Count(a => !a.TrailEndDate.HasValue || a.TrailEndDate < new DateTime(1900, 1, 1)),
						trailers.Count(a => a.TrailEndDate > new DateTime(1900, 1, 1)));
					gradientLabelDeptSelected.Text = "Trailer Page";
				}
				else if (dept == "Trucks")
				{
					List<Safety.SafetyTrucks> trucks = await Task.Run(() => Safety.GetSafetyTrucks(MC));
					if (trucks == null)
					{
						return;
					}
					// A null ELD record becomes an empty one, so its MC can be set and its API
					// field tested below.
					Safety.ELD_API_Data apiData = await Task.Run(() => Safety.GetELD_API_Data(MC));
					Safety.ELD_API_Data APIInfo = apiData ?? new Safety.ELD_API_Data();
					APIInfo.MC = MC;
					string dot_number = "";
					string mc_number = MC;
					// The DOT number stays empty except for this one MC value, which is sent as
					// both numbers.
					if (mc_number == "3887711")
					{
						dot_number = mc_number;
					}
					dtSet_FMCSA = await Task.Run(() => Safety.GetFMCSA_Data(dot_number, mc_number));
					// When the file exists, its text replaces CarrierFoundInfo, which the
					// condition below tests and the two labels at the end show.
					if (File.Exists(Safety.CarrierFoundInfoTXT))
					{
						Safety.CarrierFoundInfo = File.ReadAllText(Safety.CarrierFoundInfoTXT);
					}
					// The inspection, ELD and violation steps run only when FMCSA returned tables
					// and CarrierFoundInfo, in any case, lacks "found"; otherwise trucks keep the
					// DOT_Inspections and Latest_Violation they were fetched with.
					if (dtSet_FMCSA != null && dtSet_FMCSA?.Tables?.Count > 0 && !Safety.CarrierFoundInfo.ToLower().Contains("found"))
					{
						DataTable safetyRatesTable;
						{
							List<string> SafetyRatesHeaders = new List<string> { "Type", "OOS %", "National Avg %" };
							// Picks the first non-empty table whose trimmed column names include
							// all three headers, since "Count() > 2" of three means each is
							// present; null when none match.
							safetyRatesTable = (from dtTab in dtSet_FMCSA.Tables.Cast<DataTable>()
								where dtTab.Columns.Count > 0 && dtTab.Rows.Count > 0
								let columnNames = dtTab.Columns.Cast<DataColumn>().Select(dCol => dCol.ColumnName.Trim()).ToList()
								where SafetyRatesHeaders.Where(h => columnNames.Contains(h)).Count() > 2
								select dtTab).FirstOrDefault();
						}
						List<object> rowValues = new List<object>();
						List<object> inspectionRows = new List<object>();
						// This first row acts as a title with blank value cells, standing in for
						// the header row that is hidden below.
						inspectionRows.Add(new { Type = "INSPECTIONS", OOS = "", National_Average = "" });
						if (safetyRatesTable != null)
						{
							foreach (DataRow row in safetyRatesTable.AsEnumerable())
							{
								foreach (DataColumn column in safetyRatesTable.Columns)
								{
									// Blank cells are skipped, so the first three non-blank values
									// fill Type, OOS and National Average. A row with fewer than
									// three non-blank values is left out.
									string value = row[column.ColumnName].ToString();
									if (!string.IsNullOrWhiteSpace(value))
									{
										rowValues.Add(value);
									}
								}
								if (rowValues.Count >= 3)
								{
									inspectionRows.Add(new { Type = rowValues[0].ToString(), OOS = rowValues[1].ToString(), National_Average = rowValues[2].ToString() });
								}
								// Reset so the next row's values start again at index 0.
								rowValues = new List<object>();
							}
						}
						// The anonymous type's property names become the mapping names, which is
						// why "OOS" and "National_Average" are looked up by those names next.
						sfDataGridInspectionStats.DataSource = inspectionRows;
						sfDataGridInspectionStats.HeaderRowHeight = 0;
						sfDataGridInspectionStats.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCellsWithLastColumnFill;
						sfDataGridInspectionStats.AllowEditing = false;
						sfDataGridInspectionStats.Columns["OOS"].CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
						sfDataGridInspectionStats.Columns["National_Average"].CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
						sfDataGridInspectionStats.Columns["OOS"].HeaderStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
						sfDataGridInspectionStats.Columns["National_Average"].HeaderStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
						gradientLabel1.TextAlign = ContentAlignment.MiddleLeft;
						try
						{
							// Reads the first row's "Value" cell of the "Carrier Info" table; a
							// missing table, row or column lands in the catch and shows the
							// fallback text.
							gradientLabelDOT_Number.Text = dtSet_FMCSA.Tables["Carrier Info"].Rows[0]["Value"].ToString();
						}
						catch
						{
							gradientLabelDOT_Number.Text = "FMCSA SAFER Data is currently not available";
						}

						(List<Safety.DriversFromELD>, List<Safety.TrucksFromELD>) eldData;
						// ELD drivers and trucks are fetched only when an API value is set;
						// otherwise both lists are empty.
						if (APIInfo != null && !string.IsNullOrWhiteSpace(APIInfo.API))
						{
							eldData = await Task.Run(() => Safety.GetDriversAndTrucksFromELD(APIInfo));
						}
						else
						{
							eldData = (new List<Safety.DriversFromELD>(), new List<Safety.TrucksFromELD>());
						}
						// Item2 of this tuple, the ELD truck list, feeds the violation lookup
						// next.
						DriversAndTrucksActiveFromELD = eldData;

						// Called directly rather than through Task.Run, so it runs on the calling
						// thread.
						List<Safety.SMSViolations> violations = Safety.GetSMSViolations(DriversAndTrucksActiveFromELD.Item2, dtSet_FMCSA);
						ViolationsData = violations;
						// This query is deferred and runs only when the grid enumerates it. The
						// digit and parse tests keep header, summary and blank rows out, so only
						// rows whose two counts are whole numbers are parsed.
						var allViolations = from dt in dtSet_FMCSA.Tables.Cast<DataTable>()
							where dt.Rows.Count > 0 && dt.Columns.Contains("Violations") && dt.Columns.Contains("Description") && dt.Columns.Contains("# Violations") && dt.Columns.Contains("# OOS Violations")
							let dtViol = dt
							from row in dtViol.Rows.Cast<DataRow>()
							where row["# OOS Violations"].ToString().Trim().All(char.IsDigit) && int.TryParse(row["# OOS Violations"].ToString(), out _) && int.TryParse(row["# Violations"].ToString(), out _)
							select new
							{
								Violations = row["Violations"].ToString(),
								Description = row["Description"].ToString(),
								BASIC = row["BASIC"].ToString(),
								Violations_Count = int.Parse(row["# Violations"].ToString()),
								OOS_Violations_Count = int.Parse(row["# OOS Violations"].ToString())
							};
						// With no violations, trucks keep their fetched DOT_Inspections and
						// Latest_Violation.
						if (violations != null && violations.Count > 0)
						{
							foreach (Safety.SafetyTrucks item in trucks)
							{
								// A truck matches an inspection when both plate number and plate
								// state are equal; only inspections flagged hasViolation are kept,
								// newest first by parsed InspectionDate.
								List<Safety.SMSViolations> truckViolations = violations
									.Where(a => a.PlateNumber == item.TrRegistration && a.PlateState == item.TrStateReg && a.hasViolation)
									.OrderByDescending(a => DateTime.Parse(a.InspectionDate))
									.ToList();
								int withViolationCount = truckViolations.Count;
								// Counts every matching inspection, not just those with
								// violations: 5 inspections of which 2 had violations give "5 (2
								// with V)", and 3 clean ones give "3".
								item.DOT_Inspections = violations.Count(a => a.PlateNumber == item.TrRegistration && a.PlateState == item.TrStateReg).ToString() + (withViolationCount > 0 ? string.Format(" ({0} with V)", withViolationCount) : "");
								// With no violations the 1900 fallback is used, which the cutoff
								// below turns into null.
								item.Latest_Violation = truckViolations.Count > 0 ? DateTime.Parse(truckViolations[0]?.InspectionDate ?? "1900-01-01") : new DateTime(1900, 1, 1);
								// Dates before the cutoff are cleared so the cell shows empty
								// rather than a placeholder date.
								if (item.Latest_Violation < new DateTime(2000, 2, 1))
								{
									item.Latest_Violation = null;
								}
							}
						}
						// Binding the deferred query makes the grid run it, so the FMCSA tables
						// are scanned at this point.
						sfDataGridAllViolations.DataSource = allViolations;
						sfDataGridAllViolations.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCells;
					}

					// Same format as the trailer spec, with truck property names plus ELD_ID.
					List<string> truckColumnSpec = "TruckID,TruckID,100\r\nTrNumber,Truck Number,60\r\nTrVIN,VIN,150\r\nTrYear,Year,60\r\nTrMake,Make,150\r\nTrModel,Model,150\r\nTrRegistration,Plate Number,100\r\nTrStateReg,Plate State,60\r\nTrExpDate,Plate Expires,80\r\nTrStartDate,Truck Start Date,80\r\nTrEndDate,Truck End Date,80\r\nTrInspectionDate,Federal Inspection Date,80\r\nTrInspectionStateDate,State Inspection Date,80\r\nTrInsuredThru,Insurance Expires,80\r\nTrInsuredLiabilityThru,Liability Insurance Expires,80\r\nTrTireSize,Tire Size,85\r\nTrTireCount,Tire Count,60\r\nELD_ID,ELD Device ID,125\r\nLastService,Last Maintenance Date,80\r\nDOT_Inspections,DOT Inspections,100\r\nLatest_Violation,Latest Violation,80".Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
					List<string> truckMappingNames = truckColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
					List<string> truckHeaders = truckColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
					List<int> truckWidths = truckColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

					sfDataGridDriverTruck.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridDriverTruck, truckMappingNames, truckWidths);
					sfDataGridDriverTruck.AutoSizeColumnsMode = AutoSizeColumnsMode.Fill;
					sfDataGridDriverTruck.DataSource = trucks;
					sfDataGridDriverTruck.Style.HeaderStyle.BackColor = Color.LightSlateGray;
					sfDataGridDriverTruck.Style.CellStyle.BackColor = Color.AliceBlue;
					try
					{
						sfDataGridDriverTruck.Columns["TruckID"].Visible = false;
					}
					catch
					{
					}
					foreach (GridColumn column in sfDataGridDriverTruck.Columns)
					{
						// As with trailers, a grid column missing from the spec makes IndexOf
						// return -1 and the indexer throw.
						column.HeaderText = truckHeaders[truckMappingNames.IndexOf(column.MappingName)];
						column.AllowHeaderTextWrapping = true;
					}
					try
					{
						sfDataGridDriverTruck.Columns["TrNumber"].Width = truckWidths[truckMappingNames.IndexOf("TrNumber")];
					}
					catch
					{
					}
					try
					{
						sfDataGridDriverTruck.Columns["TrYear"].Width = truckWidths[truckMappingNames.IndexOf("TrYear")];
					}
					catch
					{
					}
					try
					{
						sfDataGridDriverTruck.Columns["TrVIN"].Width = truckWidths[truckMappingNames.IndexOf("TrVIN")];
					}
					catch
					{
					}
					gradientLabelActiveCount.Text = string.Format("Active: {0}   InActive: {1}",
						trucks.Count(a => !a.TrEndDate.HasValue || a.TrEndDate < new DateTime(1900, 1, 1)),
						trucks.Count(a => a.TrEndDate > new DateTime(1900, 1, 1)));
					gradientLabelDeptSelected.Text = "Truck Page";
				}
				else if (dept == "Drivers")
				{
					List<Safety.SafetyDrivers> drivers = await Task.Run(() => Safety.GetSafetyDrivers(MC));
					if (drivers == null)
					{
						return;
					}
					// Unlike the other specs, entries are separated by tabs rather than line
					// breaks; DriverID has width 0 and is also hidden below.
					List<string> driverColumnSpec = "DriverID,DriverID,0\tDriverNumber,Driver Number,75\tFullName,Full Name,200\tDriverLicense,Driver License,150\tDriverLicenseState,License State,60\tCDL_Since,CDL Since,100\tExpDate,License Expires,100\tMedicalCardExpDate,Medical Card Expires,100\tStartDate,Driver Start Date,100\tEndDate,Driver Last Date,100\tMVR_ExpDate,MVR Date,100\tDrugClearingHouseDate,Drug & Alcohol Cleared,100\tCertificationOfViolationsDate,Certificate Of Violation Date,100\tCurrentPayPlan,Current Pay Plan,100\tDriverPayPercent,Driver Pay Percent,75\tDispatchPercent,Carrier Percent,75\tELD_UserName,ELD User Name,200".Split('\t').ToList();
					List<string> driverMappingNames = driverColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',').First().Trim()).ToList();
					List<string> driverHeaders = driverColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => a.Split(',')[1].Trim()).ToList();
					List<int> driverWidths = driverColumnSpec.Where(a => a.Split(',').Length == 3).Select(a => Convert.ToInt32(a.Split(',')[2].Trim())).ToList();

					sfDataGridDriverTruck.AutoSizeController = new sfDataGridHelper.CustomGridColumnSizer(sfDataGridDriverTruck, driverMappingNames, driverWidths);
					sfDataGridDriverTruck.DataSource = drivers;
					sfDataGridDriverTruck.Style.HeaderStyle.BackColor = Color.LightSlateGray;
					sfDataGridDriverTruck.Style.CellStyle.BackColor = Color.AliceBlue;
					try
					{
						sfDataGridDriverTruck.Columns["DriverID"].Visible = false;
					}
					catch
					{
					}
					// Here the fill mode is set after DataSource, the reverse of the truck and
					// trailer paths.
					sfDataGridDriverTruck.AutoSizeColumnsMode = AutoSizeColumnsMode.Fill;
					foreach (GridColumn column in sfDataGridDriverTruck.Columns)
					{
						column.HeaderText = driverHeaders[driverMappingNames.IndexOf(column.MappingName)];
						column.AllowHeaderTextWrapping = true;
						// P2 shows these fractions as percentages with two decimals, so 0.25 shows
						// as 25.00 with the culture's percent sign.
						if (new List<string> { "DriverPayPercent", "DispatchPercent" }.Contains(column.MappingName))
						{
							column.Format = "P2";
						}
					}
					sfDataGridSelectedViolations.DataSource = sfDataGridViolationDetail.DataSource = null;
					// Same active and inactive rule as trailers, applied to EndDate.
					gradientLabelActiveCount.Text = string.Format("Active: {0}   InActive: {1}",
						drivers.Count(a => !a.EndDate.HasValue || a.EndDate < new DateTime(1900, 1, 1)),
						drivers.Count(a => a.EndDate > new DateTime(1900, 1, 1)));
					gradientLabelDeptSelected.Text = "Driver Page";
				}

				// Puts the counts label 5 pixels right of the centered department label, on the
				// same top line.
				gradientLabelActiveCount.Left = gradientLabelDeptSelected.Right + 5;
				gradientLabelActiveCount.Top = gradientLabelDeptSelected.Top;
				// A 60 pixel header row leaves room for the wrapped header text turned on in the
				// column loops.
				sfDataGridDriverTruck.HeaderRowHeight = 60;
				sfDataGridDriverTruck.AllowSelectionOnMouseDown = true;
				// On the driver and trailer paths this method does not set CarrierFoundInfo, so
				// the labels show whatever value it already holds.
				label2.Text = Safety.CarrierFoundInfo;
				gradientLabel1.Text = Safety.CarrierFoundInfo;
				gradientLabel1.TextAlign = ContentAlignment.MiddleLeft;
				// Shared settings go to all five grids, including ones this load did not rebind.
				foreach (SfDataGrid grid in new List<SfDataGrid> { sfDataGridSelectedViolations, sfDataGridViolationDetail, sfDataGridAllViolations, sfDataGridDriverTruck, sfDataGridInspectionStats })
				{
					grid.AllowResizingColumns = true;
					// Editing is turned on for each of these grids, sfDataGridInspectionStats
					// included, after the truck path set it read-only; only columns matched below
					// are locked again.
					grid.AllowEditing = true;
					grid.AllowSorting = true;
					grid.Style.CellStyle.Font = new GridFontInfo(new Font("Segoe UI", 9f, FontStyle.Bold));
					foreach (GridColumn column in grid.Columns)
					{
						// Both gradient colours are the same, so the header fills with one solid
						// colour.
						column.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.ForwardDiagonal, appColors.inputs_BackColor, appColors.inputs_BackColor);
						column.HeaderStyle.Font.Bold = true;
						column.CellStyle.BackColor = appColors.lightLightGrayText;
						// Any mapping name that appears inside the joined string, not only as a
						// whole entry, is made read-only.
						if (readOnlyColumns.Contains(column.MappingName))
						{
							column.AllowEditing = false;
						}
					}
				}
			}
			finally
			{
				// Runs on every exit, including early null returns and exceptions, so the cursor,
				// button and busy flag are always restored.
				UseWaitCursor = false;
				buttonDriverTruckTrailerGet.Enabled = true;
				isLoadingDriverTruckData = false;
			}
		}
	}
}
