/*
 * Looks up one load for the current carrier, along with its documents, and fills the load screen's
 * grids, labels, notices and buttons from it. Leaving the load-number or invoice text box calls
 * showLoadAndInvoiceInfo. It runs the load and document queries at the same time, stores both in
 * currentLoad and writes the load number to lastLoadOpenedFile. From the load it builds the driver
 * and dispatcher summary, the stop list, the money and invoice-age tables and the warning notices.
 * If no load matches, it resets the tables instead. The smaller methods close named open forms,
 * look up a typed broker name in the master broker table, and start invoicing for currentLoad.
 */
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Media;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELNEBEX.BusinessLogic;
using ELNEBEX.UI;
using ELNEBEX;
using Syncfusion.Licensing;
using Syncfusion.XlsIO;
using Syncfusion.WinForms.Controls;
using FluentValidation;
using FluentValidation.Results;
using RestSharp;
using System.Speech.Synthesis;
using CoreWebView2 = Microsoft.Web.WebView2.Core.CoreWebView2;
using Microsoft.Web.WebView2.Core;
using System.Xml.Serialization;
using Squirrel;
using System.Xml.Linq;
using ExcelDataReader;
using System.IO.Compression;
using System.Net.Http;
using static ELNEBEX.Helper;
using System.Diagnostics;
using System.Threading.Tasks;

namespace ELNEBEX
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Declared async void so it can serve as an event handler; an exception from
		/// showLoadAndInvoiceInfo therefore goes to the UI synchronization context instead of to a
		/// caller.
		/// </summary>
		private async void txtLoadAndInvoiceInfo_Leave(object sender, EventArgs e) => await showLoadAndInvoiceInfo(sender, e);

		/// <summary>The load opened as txtLoadAndInvoiceInfo_Leave opens it, for callers that read currentLoad after it.</summary>
		private async Task showLoadAndInvoiceInfo(object sender, EventArgs e)
		{
			// Dims the form while the load is fetched. Opacity goes back to 1 further down, after
			// both the found and the not-found branches.
			this.Opacity = 0.7;
			string load_number = txtLoadInfoLoadNumber.Text.ToUpper().Trim();

			//invoice
			string invoice = txtLoadInfoInvoice2.Text.Trim();
			// Single quotes are doubled so a typed value with an apostrophe stays inside the SQL
			// string literal, e.g. O'NEIL becomes O''NEIL.
			string where_load_condition = $"LoadNumber = '{load_number.Replace("'", "''")}'";
			string doc_info_filter = $"LoadNumber = '{load_number.Replace("'", "''")}'";


			// When the event comes from the invoice box, the load is searched by invoice number
			// instead. Documents are keyed by load number, so their filter becomes a subquery that
			// finds the load numbers carrying that invoice number.
			if ((sender as TextBox) == txtLoadInfoInvoice2)
			{
				where_load_condition = $"LoadInvoiceNumber = '{invoice.Replace("'", "''")}'";
				doc_info_filter = $"LoadNumber IN(SELECT LoadNumber FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.MC}' AND {where_load_condition})";
			}

			string queryLoad = $"SELECT {masterSelectLoad} FROM tblLoads1 WHERE LoadThisCo = '{Helper.carrier.MC}' AND {where_load_condition}";
			string queryDoc = $"SELECT Doc_ID,Doc_Name,Doc_Size,Doc_Date,LoadNumber,OtherIDNumber,Doc_Dept,Doc_MC,Doc_Title,submittedBy,Other1,Other2,Other3,DocKey,dateSubmitted,System_Time,Doc_Expiry_Date FROM tblTestDocs WHERE Doc_MC = '{Helper.carrier.MC}' AND Doc_Dept = '1001' AND {doc_info_filter}";

			var ld = new Load();
			var docs = new List<Doc_ELNEBEX>();

			var sw = Stopwatch.StartNew();

			// Both queries start before either is awaited, so they run concurrently. WhenAll waits
			// for both, and the two awaits after it only take the finished results (rethrowing if
			// one faulted).
			var loadTask = getLoad(queryLoad);
			var documentsTask = getLoadDocs(queryDoc);

			await Task.WhenAll(loadTask, documentsTask);

			ld = await loadTask;
			docs = await documentsTask;

			sw.Stop();
			var ex_time = sw.ElapsedMilliseconds;

			// A load counts as found only when its LoadNumber is non-blank; otherwise the else
			// branch resets the screen.
			if (ld != null && ld.LoadNumber != null && !string.IsNullOrWhiteSpace(ld.LoadNumber))
			{
				currentLoad = new selectedLoadPackage
				{
					Load = ld,
					Docs = docs
				};
				// Overwrites the file's previous contents with just this load number.
				System.IO.File.WriteAllText(lastLoadOpenedFile, ld.LoadNumber);

				txtLoadInfoInvoice2.Visible = lblLoadInfoInvoice2.Visible = false;

				// Replaced by the number from the database, so the title bar shows the real load
				// number even when the search was by invoice.
				load_number = ld.LoadNumber;

				//driver info
				if (Helper.master_Dispatchers.Columns.Count < 1 || !Helper.master_Dispatchers.Columns.Contains("sStaffNumber"))
				{
					Helper.get_dispatchers();
				}

				if (Helper.master_Drivers.Columns.Count < 1 || !Helper.master_Drivers.Columns.Contains("DriverNumber"))
				{
					Helper.get_drivers();
				}


				var driverRows = Helper.master_Drivers.Select("DriverNumber = '" + ld.LoadDriver1 + "'").ToList();
				var dispatcherRows = Helper.master_Dispatchers.Select("sStaffNumber = '" + ld.LoadDispatcher + "'").ToList();

				// Starts at 0 because it is read later outside the driver branch. With no driver
				// row, TryParse never runs and the value stays 0; a failed parse also leaves 0.
				var payRatePercent = 0.00;
				double dispatcherPayRatePercent;
				// The P2 format multiplies by 100, so a stored 0.25 shows as a 25.00 percent rate.
				var driverInfo = "Driver: " + ld.LoadDriver1 + ((driverRows.Count > 0) ? "  " + driverRows[0]["FullName"] + "  " + driverRows[0]["CellPhone"] + "  " + driverRows[0]["EmailAddress"] + "  Rate: " + (double.TryParse(driverRows[0]["DriverPayPercent"].ToString(), out payRatePercent) ? payRatePercent : 0).ToString("P2") : "");
				var dispatcherInfo = "Dispatcher: " + ld.LoadDispatcher + ((dispatcherRows.Count > 0) ? "  " + dispatcherRows[0]["sFirstName"] + " " + dispatcherRows[0]["sLastName"] + "  " + dispatcherRows[0]["sPhone"] + "  " + dispatcherRows[0]["sEmailAddress"] + "  Rate: " + (double.TryParse(dispatcherRows[0]["sStaffPayPercent"].ToString(), out dispatcherPayRatePercent) ? dispatcherPayRatePercent : 0).ToString("P2") : "");


				//verify truck has an owner
				if (payRatePercent < 1) //we don't want to trigger the assigned owner if the driver is owner operator. their pay is already 100% rate per mile
				{
					// Runs only for a pay rate below 1. If the truck is not in master_Trucks,
					// neither branch runs, so the panel colour and notice text stay as the
					// previous load left them.
					var truckRows = Helper.master_Trucks.Select("TrNumber = '" + ld.LoadTruck + "'").ToList();
					if (truckRows.Count > 0)
					{
						if (string.IsNullOrWhiteSpace(truckRows[0]["OwnerID"].ToString()))
						{
							panelLoads.BackColor = Color.Orange;
							labelAssignOwnerToTruckNotice.Text = "*** Please make sure to assign an Owner to Truck# " + ld.LoadTruck + " ***";
							labelAssignOwnerToTruckNotice.BackColor = Color.DarkRed;
							labelAssignOwnerToTruckNotice.ForeColor = Color.White;
							labelAssignOwnerToTruckNotice.Font = new Font(Helper.font_name_semibold, 14, FontStyle.Bold);
							labelAssignOwnerToTruckNotice.AutoSize = true;
							// The label's Width is read after Text and AutoSize are set, so the
							// centring over the stops grid uses the new text's width.
							labelAssignOwnerToTruckNotice.Location = new Point(this.dgvLoadStops.Width / 2 - labelAssignOwnerToTruckNotice.Width / 2, 10);
							labelAssignOwnerToTruckNotice.BringToFront();
						}
						else
						{
							panelLoads.BackColor = this.panelLoadNumberCarrier.BackColor;
							labelAssignOwnerToTruckNotice.Text = "";
						}
					}
				}
				else
				{
					panelLoads.BackColor = this.panelLoadNumberCarrier.BackColor;
					labelAssignOwnerToTruckNotice.Text = "";
				}

				// Cancelled counts as true for any non-blank value, while the two flags must equal
				// "Yes". Each notice is added below any existing text, with a newline only if text
				// is already there. Example: no owner notice, cancelled and do-not-factor gives
				// "THIS LOAD IS CANCELLED", a newline, then "DO NOT FACTOR THIS LOAD".
				if (ld.doNotFactor == "Yes" || ld.doNotInvoice == "Yes" || !string.IsNullOrWhiteSpace(ld.Cancelled))
				{
					var NoticeText = labelAssignOwnerToTruckNotice.Text;
					NoticeText = NoticeText + (!string.IsNullOrWhiteSpace(ld.Cancelled) ? (!string.IsNullOrWhiteSpace(NoticeText) ? "\n" : "") + "THIS LOAD IS CANCELLED" : "");
					NoticeText = NoticeText + (ld.doNotInvoice == "Yes" ? (!string.IsNullOrWhiteSpace(NoticeText) ? "\n" : "") + "DO NOT INVOICE THIS LOAD" : "");
					NoticeText = NoticeText + (ld.doNotFactor == "Yes" ? (!string.IsNullOrWhiteSpace(NoticeText) ? "\n" : "") + "DO NOT FACTOR THIS LOAD" : "");


					panelLoads.BackColor = Color.Orange;
					labelAssignOwnerToTruckNotice.Text = NoticeText;
					labelAssignOwnerToTruckNotice.BackColor = Color.DarkRed;
					labelAssignOwnerToTruckNotice.ForeColor = Color.White;
					labelAssignOwnerToTruckNotice.Font = new Font(Helper.font_name_semibold, 14, FontStyle.Bold);
					labelAssignOwnerToTruckNotice.AutoSize = true;
					// Unlike the owner-only notice, which sits at y 10, this combined notice lines
					// up with the top of the other-info grid.
					labelAssignOwnerToTruckNotice.Location = new Point(this.dgvLoadStops.Width / 2 - labelAssignOwnerToTruckNotice.Width / 2, this.dgvLoadOtherInfoOnLoad.Top);
					labelAssignOwnerToTruckNotice.BringToFront();
					labelAssignOwnerToTruckNotice.TextAlign = ContentAlignment.MiddleCenter;
				}

				//load info
				txtLoadInfoLoadNumber.Text = ld.LoadNumber;
				txtLoadInfoLoadID.Text = ld.LoadID;

				txtLoadInfoBrokerName.Text = ld.LoadBroker;

				//driver dispatcher truck trailer info
				richTextBoxInstructions.Text = dispatcherInfo + "\n" + driverInfo;
				txtLoadInfoDispatcher.Text = ld.LoadDispatcher;
				txtLoadInfoDriver1.Text = ld.LoadDriver1;
				txtLoadInfoDriver2.Text = ld.LoadDriver2;
				txtLoadInfoTruck.Text = ld.LoadTruck;
				txtLoadInfoTrailer.Text = ld.LoadTrailer;

				txtLoadInfoInvoice2.Text = ld.LoadInvoiceNumber;

				//load stops
				var ld_stops = new List<Load.Stop>();
				// Reads Stop1 through Stop12 through the load's string indexer and stops at the
				// first blank stop, so stops after a gap are not shown.
				for (var ii = 1; ii <= 12; ii++)
				{
					var field = ld[string.Format("Stop{0}", ii)];
					if (field == null || string.IsNullOrWhiteSpace(field.ToString()))
					{
						break;
					}
					else
					{
						string newAddress = field.ToString(); //ensure this is part of the conditions
						string[] newAddressRaw = field.ToString().Split(',');
						//For the next set of conditions to work, we should only run it for spot cited addresses, not keep processing complete addresses after a load is saved/closed/removed(from ELNEBEX) and reopened.
						//This process will also involve geocoding.
						if(newAddressRaw.Length > 1 && newAddressRaw.Length != 4)
						{
							// Text with more than one comma-separated part, but not exactly four,
							// is passed to Helper.get_address. A single part or exactly four parts
							// is shown unchanged.
							string dummy = "";
							newAddress = Helper.get_address(field.ToString(), out dummy, true, false);
						}
							

						// Only values containing a minus sign are treated as numeric UTC offsets;
						// any other text is shown as stored.
						string stopTimeZone = ld[string.Format("Stop{0}_TimeZone", ii)]?.ToString();
						if (stopTimeZone != null && stopTimeZone.Contains("-"))
						{
							// A value that fails to parse becomes -16. Any offset at or below -15
							// then falls back to "CST". Example: "-5" is looked up with the stop
							// date; "-x" gives -16 and so "CST".
							int utcOffset = int.TryParse(stopTimeZone, out int parsedOffset) ? parsedOffset : -16;

							var tzAbbreviation = ELNEBEX.BusinessLogic.time_settings.time.TIME_ZONES.TimeZoneNameFromOffSet(utcOffset, ld[string.Format("Stop{0}_Date", ii)]?.ToString().Replace("00:00:00", ""));

							stopTimeZone = utcOffset > -15 ? tzAbbreviation : "CST";
						}


						ld_stops.Add(new Load.Stop
						{
							Stop_Number = ii.ToString(),
							Stop_Address = newAddress,
							Stop_Date = ld[string.Format("Stop{0}_Date", ii)]?.ToString().Replace("00:00:00", ""),
							Stop_Time = ld[string.Format("Stop{0}_Time", ii)]?.ToString(),
							Time_Zone = stopTimeZone,
							LatLon = ld[string.Format("Stop{0}_LatLon", ii)]?.ToString(),
						});
					}
				}

				//add extra row to get the multi selection
				if (ld_stops.Count == 0 || !string.IsNullOrWhiteSpace(ld_stops[ld_stops.Count - 1].Stop_Address))
				{
					// Appends an empty Stop as a trailing blank grid row; with no stops at all the
					// grid still gets that one row.
					ld_stops.Add(new Load.Stop());
				}

				dgvLoadStops.DataSource = ld_stops;

				var load_table_ColumnVisibleOrHide = "Stop_Number|Stop_Address|Stop_Date|Stop_Time|Time_Zone";

				//we hide some of the load columns that we are not displaying
				foreach (DataGridViewColumn col in dgvLoadStops.Columns)
				{
					// Only the five named columns are shown; LatLon and any other Stop property
					// columns are hidden.
					if (load_table_ColumnVisibleOrHide.Split('|').ToList().Contains(col.Name))
					{
						col.Visible = true;
					}
					else
					{
						col.Visible = false;
					}
				}

				//uncheck selection made
				dgvLoadStops.ClearSelection();

				// The cast needs the grid to be bound already to a DataTable whose column order
				// matches the Rows.Add arguments. Old rows are cleared, so the grid always holds
				// just this load's one row.
				var load_money_table = (DataTable)dgvLoadAmounts.DataSource;
				if (load_money_table.Rows.Count > 0) load_money_table.Rows.Clear();

				load_money_table.Rows.Add(ld.LoadAmount, ld.LoadLumper, ld.LoadDetention, ld.LoadTONU, ld.LoadOtherTitle1, ld.LoadOther1, ld.LoadDispatchPercent, ld.LoadDispatchFee);
				dgvLoadAmounts.DataSource = load_money_table;

				//uncheck selection made
				dgvLoadAmounts.ClearSelection();

				// double.Parse throws FormatException if an amount is present but not numeric;
				// only null becomes 0.
				var moreLoadInfo = (DataTable)dgvLoadMoreInfo.DataSource;
				if (moreLoadInfo.Rows.Count > 0) moreLoadInfo.Rows.Clear();

				// A NULL amount (not invoiced or factored yet) shows as 0.
				moreLoadInfo.Rows.Add(ld.LoadInvoiceDate?.Replace("00:00:00", ""), ld.LoadInvoiceNumber, double.Parse(ld.LoadInvoiceAmount ?? "0"), ld.LoadFactoredDate?.Replace("00:00:00", ""), double.Parse(ld.LoadFactoredAmount ?? "0"), ld.LoadFactoredAmountReceiptDate?.Replace("00:00:00", ""), double.Parse(ld.LoadFactoredAmountReceipt ?? "0"));
				dgvLoadMoreInfo.DataSource = moreLoadInfo;

				// The currency format is set only when the bound table has that column name.
				if (dgvLoadMoreInfo.Columns.Contains("Invoice Amount"))
					dgvLoadMoreInfo.Columns["Invoice Amount"].DefaultCellStyle.Format = "C2";

				if (dgvLoadMoreInfo.Columns.Contains("Factored Amount"))
					dgvLoadMoreInfo.Columns["Factored Amount"].DefaultCellStyle.Format = "C2";

				if (dgvLoadMoreInfo.Columns.Contains("Factoring Receipt Amount"))
					dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].DefaultCellStyle.Format = "C2";


				//uncheck selection made
				dgvLoadMoreInfo.ClearSelection();

				var moreLoadInfo2 = (DataTable)dgvLoadMoreInfo2.DataSource;
				if (moreLoadInfo2.Rows.Count > 0) moreLoadInfo2.Rows.Clear();

				var invoice_days = 0;

				// Invoice age in whole days: from invoice date to broker receipt date when both
				// exist, otherwise from invoice date to today, cut to an int. Example: invoiced
				// the 1st, paid the 31st of the same month gives 30. With no invoice date it stays
				// 0.
				if (ld.LoadInvoiceDate != null && ld.LoadBrokerAmountReceiptDate != null)
				{
					invoice_days = (int)DateTime.Parse(ld.LoadBrokerAmountReceiptDate).Subtract(DateTime.Parse(ld.LoadInvoiceDate)).TotalDays;
				}
				else if (ld.LoadInvoiceDate != null)
				{
					invoice_days = (int)DateTime.Today.Subtract(DateTime.Parse(ld.LoadInvoiceDate)).TotalDays;
				}

				// With both flags "Yes" the status reads "Do Not Invoice/Factor"; otherwise it
				// shows whichever one is set, or blank.
				moreLoadInfo2.Rows.Add(ld.LoadDriver1SettleDate?.Replace("00:00:00", ""), ld.LoadDriver2SettleDate?.Replace("00:00:00", ""), ld.LoadDispatcherSettleDate?.Replace("00:00:00", ""), ld.LoadOwnerSettleDate?.Replace("00:00:00", ""), (ld.doNotInvoice == "Yes" && ld.doNotFactor == "Yes" ? "Do Not Invoice/Factor" : (ld.doNotInvoice == "Yes" ? "Do Not Invoice" : (ld.doNotFactor == "Yes" ? "Do Not Factor" : ""))), invoice_days, ld.LoadBrokerAmountReceiptDate?.Replace("00:00:00", ""), double.Parse(ld.LoadBrokerAmountReceipt ?? "0"));
				dgvLoadMoreInfo2.DataSource = moreLoadInfo2;

				if (dgvLoadMoreInfo2.Columns.Contains("Broker Receipt Amount"))
					dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].DefaultCellStyle.Format = "C2";


				//uncheck selection made
				dgvLoadMoreInfo2.ClearSelection();

				var extra_load_info = (DataTable)dgvLoadOtherInfoOnLoad.DataSource;
				if (extra_load_info.Rows.Count > 0) extra_load_info.Rows.Clear();

				//load_amount_rate, deadhead, DH RPM, Loaded Miles, Loaded RPM, Total Miles, RPM Total
				extra_load_info.Rows.Add(ld.LoadAmount, ld.deadHeadStartStop, "", (ld.LoadMappedDeadHeadMileage ?? "0"), (ld.LoadMappedMileage ?? "0"), Math.Round(double.Parse(ld.LoadAmount ?? "0") / double.Parse(ld.LoadMappedMileage ?? "0"), 2), (Math.Round(double.Parse(ld.LoadAmount ?? "0") / (double.Parse(ld.LoadMappedMileage ?? "0") + double.Parse(ld.LoadMappedDeadHeadMileage ?? "0")), 2)));

				dgvLoadOtherInfoOnLoad.DataSource = extra_load_info;

				//uncheck selection made
				dgvLoadOtherInfoOnLoad.ClearSelection();

				//Load Documents
				var tb_load_docs = (DataTable)dgvLoadDocuments.DataSource;

				// Only the document date and title stay visible in the documents grid.
				List<string> load_doc_columns = "Doc_Date,Doc_Title".Split(',').ToList();

				if (tb_load_docs.Rows.Count > 0) tb_load_docs.Rows.Clear();

				// A new table is built from the fetched docs and bound in place of the old one, so
				// the Clear above affects only the old table.
				tb_load_docs = Helper.CreateDataTable(docs);

				dgvLoadDocuments.DataSource = tb_load_docs;

				//we hide some of the docuemnts columns that we are not displaying
				foreach (DataGridViewColumn col in dgvLoadDocuments.Columns)
				{
					if (load_doc_columns.Contains(col.Name))
						col.Visible = true;
					else
						col.Visible = false;
				}

				//uncheck selection made
				dgvLoadDocuments.ClearSelection();

				var additionalColumns = "Title|Additional Broker Info";

				if (additionalColumns.Split('|').ToList().Count > 0)
				{
					// A fresh two-column title/value table of broker contact details is bound each
					// time a load is shown.
					var dt = new System.Data.DataTable();
					foreach (var column in additionalColumns.Split('|').ToList())
					{
						dt.Columns.Add(column, typeof(string));
					}

					dt.Rows.Add("Contact Name", ld.LoadBrokerContact);
					dt.Rows.Add("Contact Phone", ld.LoadBrokerPhone);
					dt.Rows.Add("Contact Email", ld.LoadBrokerEmail);
					dt.Rows.Add("Invoice Email", ld.LoadBrokerInvoiceEmail);
					// When the invoice address is blank and the broker name contains a particular
					// lower-case name, a fixed address is shown instead of the stored one.
					dt.Rows.Add("Invoice Address", ( (string.IsNullOrWhiteSpace(ld.LoadBrokerInvoiceAddress) && ld.LoadBroker.ToLower().Contains("amazon")) ? "2302 MARIETTA BLVD NW, ATLANTA, GA 30318, USA" : ld.LoadBrokerInvoiceAddress) );

					this.dgvLoadAdditionalInfo.DataSource = dt;

					if (this.dgvLoadAdditionalInfo.Columns.Contains("Title")) this.dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.BackColor = this.panelLoadNumberCarrier.BackColor;


					//de-select current row
					this.dgvLoadAdditionalInfo.ClearSelection();
				}

				//load info ...
				var filledStops = ld_stops.Where(a => !string.IsNullOrWhiteSpace(a.Stop_Address)).ToList();
				// When no stop has an address the dates are left blank. With 3 stops this shows "Stops:
				// 3 : first date - last date"; with one stop the "s" is dropped.
				lblLoadInfoLoadDates.Text = string.Format("Stop{0}: {1} : {2} - {3}", filledStops.Count == 1 ? "" : "s", filledStops.Count, filledStops.FirstOrDefault()?.Stop_Date, filledStops.LastOrDefault()?.Stop_Date);

				lblLoadEnteredBy.Text = ld.dispatcher_Capture;

				// The third and fourth tables are clones with the Value column removed, so they
				// show single-column lines; the first two get titled rows with blank values.
				var dtHoursOfService = new DataTable();
				dtHoursOfService.Columns.Add("Title", typeof(string));
				dtHoursOfService.Columns.Add("Value", typeof(string));

				var dtHoursOfService2 = dtHoursOfService.Clone();

				var dtHoursOfService3 = dtHoursOfService.Clone();
				dtHoursOfService3.Columns.Remove("Value");

				var dtHoursOfService4 = dtHoursOfService3.Clone();

				dgvHoursOfService.DataSource = dtHoursOfService;
				dgvHoursOfService2.DataSource = dtHoursOfService2;
				dgvHoursOfService3.DataSource = dtHoursOfService3;
				dgvHoursOfService4.DataSource = dtHoursOfService4;



				// Fixed sample figures used only in the rows marked "(Example)"; the time shown is
				// always two minutes before now.
				var exampleMiles = 10.2;
				var time_until = "00:15";
				var at_from = "from"; //from or at
				var last_stop = ld.LoadLastStop ?? "";

				var time_until_missed_34_hrs = DateTime.Now.AddMinutes(-2).ToString("M/d/yyyy hh:mm tt");

				dtHoursOfService.Rows.Add("Time Till Break", "");
				dtHoursOfService.Rows.Add("Driving Time Left", "");
				dtHoursOfService.Rows.Add("Shift Time Left", "");
				dtHoursOfService.Rows.Add("Cycle Time Left", "");
				dtHoursOfService2.Rows.Add("Last Cycle Reset Ended", "");
				dtHoursOfService2.Rows.Add("Duty Status", "");
				dtHoursOfService2.Rows.Add("Speed", "");

				// The regex removes a trailing space, five-digit code, comma, space and country
				// code (e.g. " 12345, USA") from the last stop. Any "*, " prefix is also removed.
				dtHoursOfService3.Rows.Add("Driver Location: " + exampleMiles.ToString("#0.0") + " mi N of " + Regex.Replace(last_stop.Replace("*, ", "").Trim(), @"\s[0-9]{5}\,\s(USA|US|CAN|CA|CN|MX)+", "") + " @ " + time_until_missed_34_hrs + "  -  (Example)");
				dtHoursOfService3.Rows.Add(exampleMiles.ToString("#0.0") + " miles (" + time_until + " driving time) " + at_from + " " + last_stop.Replace("*,", "").Trim() + "  -  (Example)");

				dtHoursOfService4.Rows.Add("Driver 1: " + (driverRows.Count > 0 ? driverRows[0]["FullName"] : ld.LoadDriver1) + " " + (driverRows.Count > 0 ? driverRows[0]["CellPhone"] : ld.LoadDriver1) + " " + (driverRows.Count > 0 ? driverRows[0]["EmailAddress"] : ld.LoadDriver1));

				//hide the column headers
				dgvHoursOfService.ColumnHeadersVisible = dgvHoursOfService3.ColumnHeadersVisible = dgvHoursOfService4.ColumnHeadersVisible = dgvHoursOfService2.ColumnHeadersVisible = false;

				dgvHoursOfService.ClearSelection();
				dgvHoursOfService2.ClearSelection();
				dgvHoursOfService3.ClearSelection();
				dgvHoursOfService4.ClearSelection();

				activeLoadAdditionalControlsVisibleStatus(true);

				// Only the first colour code returned for the load is used; an empty code value is
				// shown as "Completed".
				var getLoadStatus = ELNEBEX.BusinessLogic.formats.format.color_code_load(null, null, ld);
				ELNEBEX.BusinessLogic.formats.format.controlBackColorAndForeColor(lblLoadInfoLoadStatus, getLoadStatus[0].CodeBackColor, getLoadStatus[0].CodeForeColor);
				lblLoadInfoLoadStatus.Text = getLoadStatus[0].CodeValue == "" ? "Completed" : getLoadStatus[0].CodeValue;

				// The clear button's visibility simply follows the save button's.
				btnLoadInfoClearLoad.Visible = btnLoadInfoSaveLoad.Visible;

				//cancel button text
				if (!string.IsNullOrWhiteSpace(ld.Cancelled))
				{
					//if the load is cancelled..we display restore
					btnCancelThisLoad.Text = "Restore This Load";
					btnCancelThisLoad.BackColor = appColors.signatureStampColor;
					btnCancelThisLoad.ForeColor = appColors.lightLightGrayText;
				}
				else
				{
					//if the load is restored then we display the cancel load button.
					btnCancelThisLoad.Text = "Cancel This Load";
					btnCancelThisLoad.BackColor = Color.Orange;
					btnCancelThisLoad.ForeColor = Color.Black;
				}

				//do no invoice text
				if (!string.IsNullOrWhiteSpace(ld.Cancelled))
				{
					// A cancelled load takes precedence over the do-not-invoice flag, and this
					// button then offers deletion.
					btnDoNotInvoice.Text = "Delete This Load";
					btnDoNotInvoice.BackColor = Color.Red;
					btnDoNotInvoice.ForeColor = appColors.lightLightGrayText;
				}
				else if (!string.IsNullOrWhiteSpace(ld.doNotInvoice))
				{
					btnDoNotInvoice.Text = "OK To Invoice";
					btnDoNotInvoice.BackColor = appColors.signatureStampColor;
					btnDoNotInvoice.ForeColor = appColors.lightLightGrayText;
				}
				else
				{
					btnDoNotInvoice.Text = "Do Not Invoice";
					btnDoNotInvoice.BackColor = Color.Orange;
					btnDoNotInvoice.ForeColor = Color.Black;
				}


			}
			else
			{
				// Not found: the tables are reset and the box keeps the searched number,
				// upper-cased and trimmed.
				table_starter();

				txtLoadInfoLoadNumber.Text = load_number;
				lblLoadInfoLoadStatus.Text = "";

			}



			//update the top of form
			this.Text = "ELNEBEX Version " + Helper.version_ + " : " + Helper.carrier.companyName + " : MC : " + Helper.carrier.MC + " : ELNEBEX User : " + Helper.user_Name + " : Load : " + load_number;
			// Uses a null-conditional because ld is null or empty on the not-found path. Only an
			// exact upper-case broker name match sets NoteRequester and reopens the notes form;
			// every other load just closes any open notes form.
			if (ld?.LoadBroker == "AMAZON")
			{
				NoteRequester = "AMAZON";
				Form1.closeForms(new List<string>(new string[] { "frmNotes" }));
				addViewLoadNotesToolStripMenuItem_Click(addViewLoadNotesToolStripMenuItem, null);
			}
			else
			{
				Form1.closeForms(new List<string>(new string[] { "frmNotes" }));
			}

			this.Opacity = 1;



			// Blinks the notice five times at 500 ms each (about 2.5 seconds): visible, hidden,
			// visible, hidden, visible, then forced visible. Application.DoEvents keeps the UI
			// painting while the worker sleeps. The inner check re-reads the text each pass, since
			// pumped events may change it.
			if (!string.IsNullOrWhiteSpace(labelAssignOwnerToTruckNotice.Text))
			{
				var reverse = false;
				for (int i = 0; i < 5; i++)
				{
					if (!string.IsNullOrWhiteSpace(labelAssignOwnerToTruckNotice.Text))
					{
						if (reverse)
							reverse = false;
						else
							reverse = true;

						labelAssignOwnerToTruckNotice.Visible = reverse;

						BackgroundWorker worker = new BackgroundWorker();
						worker.DoWork += (s, ee) =>
						{
							//we wait here
							System.Threading.Thread.Sleep(500);
							return;

						};
						worker.RunWorkerCompleted += (s, ee) =>
						{
							return;

						};


						worker.RunWorkerAsync();
						while (worker.IsBusy)
							Application.DoEvents();
					}
				}

				labelAssignOwnerToTruckNotice.Visible = true;
			}
			else
			{
				labelAssignOwnerToTruckNotice.Visible = false;
			}

			//reset same as the font of the datagridview column header font
			dgvLoadsAll.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);


			// Also runs when no load was found, because ld is then null.
			if (string.IsNullOrWhiteSpace(ld?.LoadBrokerInvoiceAddress))
				LeaveInputs_Leave(txtLoadInfoBrokerName, null);


			// The action combo box and button are hidden unless both the rate confirmation and the
			// BOL are present. The other branch only sets tooltips and leaves Visible as it is.
			if (string.IsNullOrWhiteSpace(currentLoad?.Load?.RateConfirmation) || string.IsNullOrWhiteSpace(currentLoad?.Load?.BOL))
			{
				sfButtonRe.Visible = comboBoxRe.Visible = false;
			}
			else
			{
				toolTip1.SetToolTip(this.comboBoxRe, "Load# " + (currentLoad?.Load?.LoadNumber) + ": Select the Action to take.");
				toolTip1.SetToolTip(this.sfButtonRe, "Load# " + (currentLoad?.Load?.LoadNumber) + ": Click to complete the Action to take.");
			}
		}


		private void InvoiceFactorDirectBillOrTheirRE()
		{
			// Reads currentLoad.Load directly, so it throws if no load has been opened yet.
			SingleInvoiceProcess(currentLoad.Load.LoadNumber, Helper.carrier.MC, "Invoice", true, false);

		}


		/// <summary>
		/// Collects handles first and closes in a second loop, because closing a form while
		/// enumerating Application.OpenForms would change that collection. A form whose Handle
		/// throws is skipped, and each handle is mapped back to its Form before Close.
		/// </summary>
		public static void closeForms(List<string> FormNamesToClose)
		{

			List<IntPtr> formHandles = new List<IntPtr>();

			foreach (var form in Application.OpenForms.OfType<Form>())
			{
				if (FormNamesToClose.Contains(form.Name))
				{
					try
					{
						formHandles.Add(form.Handle);
					}
					catch { }
				}
			}

			foreach (IntPtr handle in formHandles)
			{
				Form form = handle == System.IntPtr.Zero ? null : Control.FromHandle(handle) as Form;
				if (form != null)
				{
					form.Close();
				}
			}
		}

		/// <summary>
		/// Sets the flag even when the name is blank and the method returns early.
		/// </summary>
		private void txtLoadInfoBrokerName_Leave(object sender, EventArgs e)
		{
			Helper.currentlySavingLoad = true;

			if (string.IsNullOrWhiteSpace(txtLoadInfoBrokerName.Text))
				return;

			Helper.txtAffectedByEdit = txtLoadInfoBrokerName;

			var BrokerName = txtLoadInfoBrokerName.Text.ToUpper().Trim();

			var address = BrokerAddress;
			// A name not found in the master brokers by exact upper-case match opens the broker
			// setup dialog, unless it contains "[". Either way the name and address are then read
			// back from Helper.current_broker_name and current_broker_address, with a null address
			// becoming "".
			if (Helper.master_Brokers.Select("BrName = '" + BrokerName.Replace("'", "''") + "'").Count() < 1)
			{
				Helper.current_broker_name = BrokerName;
				if(!Helper.current_broker_name.Contains("["))
				{
					var formSetupBrokers = new frmSetupBrokers();
					formSetupBrokers.TopMost = true;
					formSetupBrokers.ShowDialog();
				}

				txtLoadInfoBrokerName.Text = Helper.current_broker_name;
				address = Helper.current_broker_address ?? "";
			}

			// The invoice-address row is found by its first cell containing "invoice address" in
			// any case; an empty address is written as null.
			var invoiceAddressRows = this.dgvLoadAdditionalInfo.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Where(row => row.Cells[0].Value.ToString().ToLower().Contains("invoice address")).ToList();
			if (invoiceAddressRows.Count > 0)
			{
				this.dgvLoadAdditionalInfo["Additional Broker Info", invoiceAddressRows[0].Index].Value = address == "" ? null : address;
			}

		}

		private void txtLoadInfoBrokerName_Enter(object sender, EventArgs e)
		{
			// Both Enter handlers clear the flag that Leave sets, then call their TextChanged
			// handlers, which have empty bodies.
			Helper.currentlySavingLoad = false;

			txtLoadInfoBrokerName_TextChanged(txtLoadInfoBrokerName, null);
		}

		private void txtLoadInfoBrokerName_TextChanged(object sender, EventArgs e){
		}

		private void txtLoadInfoDriver1_Enter(object sender, EventArgs e)
		{
			Helper.currentlySavingLoad = false;

			txtLoadInfoDriver1.Text = txtLoadInfoDriver1.Text;


			txtLoadInfoDriver1_TextChanged(txtLoadInfoDriver1, null);
		}

		private void txtLoadInfoDriver1_TextChanged(object sender, EventArgs e) {
		}
	}
}
