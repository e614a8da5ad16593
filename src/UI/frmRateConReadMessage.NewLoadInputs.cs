/*
 * These handlers set up the stops and miles grids and respond as the user enters and leaves the
 * new-load text boxes. They normalize the load number, amounts and dispatch fee, resolve driver,
 * truck, trailer and broker entries against in-memory DataTables, and fill related boxes from a
 * driver's latest load or from auto-assign settings. Enter handlers attach an autocomplete source
 * and set DeptSelected, which the autocomplete handlers read later to show the broker invoice
 * address. When an entry is not found, several handlers put the typed id in static fields and open
 * frmSetupDepts or frmSetupBrokers modally. Many leave handlers end with isLoadValid(false).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows.Forms;
using HtmlAgilityPack;
using MySql.Data.MySqlClient;
using ExcelDataReader;
using Syncfusion.Drawing;
using Label = System.Windows.Forms.Label;
using System.ComponentModel.Design;
using AE.Net.Mail;
using Google.Protobuf.Reflection;
using MailKit.Net.Imap;
using Syncfusion.Windows.Forms.Tools;
using MimeKit;
using System.Linq.Expressions;

namespace ELNEBEX.UI
{
	public partial class frmRateConReadMessage : Form
	{
		/// <summary>
		/// Styles both grids, sets cell formats, and keeps only the five listed stop columns
		/// visible in a fixed proportion; it expects the grids to already have columns named as
		/// indexed here.
		/// </summary>
		private void stopsAndMilesDGVSetup()
		{
			dgvNewLoadStops.RowHeadersVisible = dgvNewLoadMiles.RowHeadersVisible = false;
			dgvNewLoadStops.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			// This is a one-time resize to current contents, not an ongoing mode, so miles columns
			// keep these widths until the grid is resized again.
			dgvNewLoadMiles.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

			dgvNewLoadStops.Columns["Stop Time"].DefaultCellStyle.Format = "hh:mm tt";
			dgvNewLoadStops.Columns["Stop Date"].DefaultCellStyle.Format = "MM/dd/yyyy";
			dgvNewLoadStops.Columns["Stop Address"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// A value of 1234.56 shows as "1,234.6" and is right-aligned so digits line up.
			dgvNewLoadMiles.Columns["Miles"].DefaultCellStyle.Format = "#,##0.0";
			dgvNewLoadMiles.Columns["Miles"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgvNewLoadMiles.Columns["Miles"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// The miles grid is display-only here, so it shows no blank new-row line.
			dgvNewLoadMiles.AllowUserToAddRows = false;

			dgvNewLoadStops.ClearSelection();
			dgvNewLoadMiles.ClearSelection();

			// WinForms ignores custom header colors while header visual styles are enabled, so
			// this must be off for the header BackColor and ForeColor settings to show.
			dgvNewLoadStops.EnableHeadersVisualStyles = dgvNewLoadMiles.EnableHeadersVisualStyles = false;
			dgvNewLoadStops.ColumnHeadersDefaultCellStyle.BackColor = dgvNewLoadMiles.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
			dgvNewLoadStops.ColumnHeadersDefaultCellStyle.ForeColor = dgvNewLoadMiles.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;


			// desired col order and width
			List<string> colNames = "Stop,Stop Address,Stop Date,Stop Time,Time Zone".Split(',').ToList();
			// These are FillWeight values, not pixels: with a total of 390, "Stop Address" gets
			// about 200/390, roughly half of the fill width. Their order matches colNames by
			// index.
			List<int> colWidth = new List<int>() { 30, 200, 60, 50, 50 };

			foreach (DataGridViewColumn col in dgvNewLoadStops.Columns)
			{
				if (colNames.Contains(col.Name))
				{
					col.Visible = true;
					// The weight is looked up by the column's position in colNames, so both lists
					// must stay the same length and order.
					col.FillWeight = colWidth[colNames.IndexOf(col.Name)];

					// The address stays left-aligned for readability; the other listed columns are
					// centered in both cell and header.
					if (col.Name != "Stop Address")
					{
						col.DefaultCellStyle.Alignment = col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
					}
				}
				else
				{
					// Any data column not in colNames, such as ids, stays in the grid but is
					// hidden.
					col.Visible = false;
				}
			}

			panel3.BackColor = panel2.BackColor = panel1.BackColor = appColors.lightLightGray;
			dgvNewLoadMiles.BackgroundColor = dgvNewLoadStops.BackgroundColor = appColors.lightLightGray;


			List<DataGridView> dgvs = new List<DataGridView>();
			dgvs.Add(dgvNewLoadStops);
			dgvs.Add(dgvNewLoadMiles);

			foreach (DataGridView dgv in dgvs)
			{
				dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
				dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
				dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
				dgv.GridColor = appColors.lightLightGrayText;
			}
		}


		/// <summary>
		/// Formats the typed load number, shares it with the signature form, and warns if the loads
		/// table already holds that number.
		/// </summary>
		private void txtNewLoadLoadNumber_Leave(object sender, EventArgs e)
		{
			string load_Number = txtNewLoadLoadNumber.Text.Trim().ToUpper();
			txtNewLoadLoadNumber.Text = ELNEBEX.BusinessLogic.formats.format.Identifier_Number_Formatted(load_Number);
			// The number is read back after formatting so the duplicate check and the signature
			// stamp both use the formatted value rather than the raw input.
			load_Number = txtNewLoadLoadNumber.Text.Trim().ToUpper();
			frmSignatureStamp.loadNumberForSignature = load_Number;

			// DataTable.Select with an equality filter; any match means the number is already
			// used, and an alert is shown in the message box, but the text is kept.
			int intLoadRows = loads.Select("LoadNumber = '" + load_Number + "'").Count();

			if (intLoadRows > 0) new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, load_Number + " - DUPLICATE LOAD NUMBER!!!");
			isLoadValid(false);
		}

		/// <summary>
		/// Rewrites the amount as currency. For example, "$1234.5" loses the "$", parses to 1234.5
		/// and shows as "$ 1,234.50". Text that does not parse leaves loadAmount at 0 and shows "$
		/// 0.00".
		/// </summary>
		private void txtNewLoadLoadAmount_Leave(object sender, EventArgs e)
		{
			try
			{
				double loadAmount; double.TryParse(txtNewLoadLoadAmount.Text.Replace("$", "").Trim().ToUpper(), out loadAmount);
				txtNewLoadLoadAmount.Text = loadAmount.ToString("$ #,##0.00");
			}
			catch
			{
				new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, "LOAD AMOUNT IS REQUIRED!!!");
			}
			isLoadValid(false);
		}

		private void txtNewLoadLoadAmountConfirmation_Leave(object sender, EventArgs e)
		{

			try
			{
				// Same currency normalization as the load amount, with an explicit fallback to 0.0
				// when parsing fails, but this box does not trigger a validity check.
				double loadAmount = double.TryParse(txtNewLoadLoadAmountConfirmation.Text.Replace("$", "").Trim().ToUpper(), out var d) ? d : 0.0;
				txtNewLoadLoadAmountConfirmation.Text = loadAmount.ToString("$ #,##0.00");
			}
			catch { }
		}

		/// <summary>
		/// Replaces the typed broker with the name returned by Helper.validate_broker and shows the
		/// invoice address it returns. Helper.txtAffectedByEdit and current_broker_name are set
		/// first so the helper knows which box and name it is working on.
		/// </summary>
		private void txtNewLoadLoadBroker_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtNewLoadLoadBroker.Text)) return;
			Helper.txtAffectedByEdit = txtNewLoadLoadBroker;
			Helper.current_broker_name = txtNewLoadLoadBroker.Text;

			var (broker_Name, invoice_Address) = Helper.validate_broker(txtNewLoadLoadBroker.Text);

			txtNewLoadLoadBroker.Text = broker_Name;
			labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + invoice_Address;
			isLoadValid(false);
		}



		/// <summary>
		/// Resolves the second driver from the message text or the drivers table, then applies
		/// auto-assign truck, fee and dispatcher values when that setting is on.
		/// </summary>
		private void txtNewLoadDriver2_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtNewLoadDriver2.Text)) return;
			if (txtNewLoadDriver2.Text == "UNASSIGNED") { isLoadValid(false); return; }

			Helper.txtAffectedByEdit = txtNewLoadDriver2;
			string id = "";
			List<string> words = richTextBoxNewLoad.Text.Split(' ').ToList();

			// A "[" marks a name picked from text such as "Name [X]". The bracket token, closed
			// with "]" if missing, is found among the space-split words of the message, and the
			// word after it is taken as the id.
			if (txtNewLoadDriver2.Text.Length > 1 && txtNewLoadDriver2.Text.Contains("["))
			{
				string splitterOut = txtNewLoadDriver2.Text.Substring(txtNewLoadDriver2.Text.IndexOf('[')) ?? "";
				int idx = words.IndexOf(splitterOut + (splitterOut.Contains("]") ? "" : "]"));
				if (idx + 1 < words.Count)
				{
					id = words[idx + 1].Trim().ToUpper();
					txtNewLoadDriver2.Text = id;
				}
			}
			else if (drivers.Select("DriverNumber = '" + txtNewLoadDriver2.Text + "'").Count() < 1 && !string.IsNullOrWhiteSpace(txtNewLoadDriver2.Text))
			{

				try
				{
					// For an unknown driver with no bracket, the third space-separated word of the
					// message is tried. With fewer than three words the index throws, and the
					// setup dialog opens prefilled with the typed id.
					id = words[2].Trim();
					txtNewLoadDriver2.Text = id.ToUpper();
				}
				catch
				{
					frmSetupDepts.idSelected = txtNewLoadDriver2.Text.Trim().ToUpper();
					frmSetupDepts.deptSelected = "Drivers";
					frmSetupDepts frms = new frmSetupDepts();
					frms.ShowDialog();
				}
			}

			// When a truck, fee or dispatcher comes back empty or zero, the existing box value is
			// left alone. The dispatcher is only set when the second flag is also on.
			if (BusinessLogic.Assign.AssignDispatcherTruckToDriver.enforceAutoAssign)
			{
				var assign = new BusinessLogic.Assign.AssignDispatcherTruckToDriver(id);
				if (!string.IsNullOrWhiteSpace(assign.truck_Number))
				{
					txtNewLoadTruck.Text = assign.truck_Number;
				}
				if (assign.driver_Percent_Fee != 0)
				{
					// driver_Percent_Fee is treated as a fraction, so 0.12 shows as "12.00%".
					txtNewLoadDispatchFee.Text = assign.driver_Percent_Fee.ToString("P2");
				}
				if (BusinessLogic.Assign.AssignDispatcherTruckToDriver.enforceAutoAssignDispatcher)
				{
					if (!string.IsNullOrWhiteSpace(assign.dispatcher_Number))
					{
						txtNewLoadDispatcher.Text = assign.dispatcher_Number;
					}
				}
			}
		}

		/// <summary>
		/// Resolves the first driver the same way as the second, but a known driver number is used
		/// as-is. It then prefills dispatcher, truck, trailer and fees from that driver's latest
		/// fully assigned load, and may refresh stops and miles.
		/// </summary>
		private void txtNewLoadDriver1_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtNewLoadDriver1.Text)) return;
			if (txtNewLoadDriver1.Text == "UNASSIGNED") { isLoadValid(false); return; }

			Helper.txtAffectedByEdit = txtNewLoadDriver1;

			string id = "";

			List<string> words = richTextBoxNewLoad.Text.Split(' ').ToList();

			if (txtNewLoadDriver1.Text.Length > 1 && txtNewLoadDriver1.Text.Contains("["))
			{
				string splitterOut = txtNewLoadDriver1.Text.Substring(txtNewLoadDriver1.Text.IndexOf('[')) ?? "";
				int idx = words.IndexOf(splitterOut + (splitterOut.Contains("]") ? "" : "]"));
				if (idx + 1 < words.Count)
				{
					id = words[idx + 1].Trim().ToUpper();
					txtNewLoadDriver1.Text = id.ToUpper();
				}
			}
			else if (drivers.Select("DriverNumber = '" + txtNewLoadDriver1.Text + "'").Count() < 1 && !string.IsNullOrWhiteSpace(txtNewLoadDriver1.Text))
			{

				try
				{
					id = words[2].Trim();
					txtNewLoadDriver1.Text = id.ToUpper();
				}
				catch
				{
					frmSetupDepts.idSelected = txtNewLoadDriver1.Text.Trim().ToUpper();
					frmSetupDepts.deptSelected = "Drivers";
					frmSetupDepts frms = new frmSetupDepts();
					frms.ShowDialog();
				}
			}
			else
			{
				id = txtNewLoadDriver1.Text;
			}

			if (id != "")
			{
				// Keeps only loads for this driver whose truck, trailer and dispatcher are all
				// assigned, newest first, so index 0 is the most recent usable load.
				DataRow[] matchingLoads = loads.Select("LoadDriver1 = '" + id + "' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");
				DataRow[] matchingDrivers = drivers.Select("DriverNumber = '" + id + "'");
				// Each copy below has its own try so one missing column or an empty result skips
				// just that field. If only matchingDrivers has rows, matchingLoads[0] throws and
				// those fields stay unchanged.
				if (matchingLoads.Count() > 0 || matchingDrivers.Count() > 0)
				{
					// The dispatcher is only filled when the box is empty or UNASSIGNED, so a
					// dispatcher the user already chose is kept, while truck and trailer are
					// always replaced.
					if (string.IsNullOrWhiteSpace(txtNewLoadDispatcher.Text) || txtNewLoadDispatcher.Text == "UNASSIGNED")
					{ //get dispatcher from last load
						try
						{
							txtNewLoadDispatcher.Text = matchingLoads[0]["LoadDispatcher"].ToString();
						}
						catch { }
					}

					//get truck and trailer
					try
					{
						txtNewLoadTruck.Text = matchingLoads[0]["LoadTruck"].ToString();
					}
					catch { }

					try
					{
						txtNewLoadTrailer.Text = matchingLoads[0]["LoadTrailer"].ToString();
					}
					catch { }

					//get dispatchFee
					try
					{
						txtNewLoadDispatchFee.Text = double.Parse(matchingLoads[0]["LoadDispatchPercent"].ToString()).ToString("P2");
					}
					catch { }
					//does the dispatcher have a dispatch percent made by a dispatcher
					try
					{
						//look for a dispatcher made Dispatch fee
						if (matchingLoads.Count() < 1) txtNewLoadDispatchFee.Text = matchingDrivers[0]["DispatchPercent"].ToString(); else txtNewLoadDispatcherPercent.Text = matchingLoads[0]["LoadDispatchFee"].ToString();
					}
					catch { }
				}

				// Reruns the stops leave handler when the first stop has an address that does not
				// yet split into four comma-separated parts.
				if (dgvNewLoadStops.Rows.Count > 0 && dgvNewLoadStops.Columns.Count > 3 && !dgvNewLoadStops.Rows[0].IsNewRow
					&& !string.IsNullOrWhiteSpace(dgvNewLoadStops.Rows[0].Cells["Stop Address"].Value.ToString())
					&& dgvNewLoadStops.Rows[0].Cells["Stop Address"].Value.ToString().Split(',').Length != 4)
				{
					dgvNewLoadStops_Leave(dgvNewLoadStops, null); //auto fill stops and miles
				}
			}

			//auto fill dispatch manager

			if (BusinessLogic.Assign.AssignDispatcherTruckToDriver.enforceAutoAssign)
			{
				// Auto-assign runs after the last-load prefill, so its values win. Each box it
				// fills is disabled so the user cannot change it.
				var assign = new BusinessLogic.Assign.AssignDispatcherTruckToDriver(id);
				if (!string.IsNullOrWhiteSpace(assign.truck_Number))
				{
					txtNewLoadTruck.Text = assign.truck_Number;
					txtNewLoadTruck.Enabled = false;
				}
				if (assign.driver_Percent_Fee != 0)
				{
					txtNewLoadDispatchFee.Text = assign.driver_Percent_Fee.ToString("P2");
					txtNewLoadDispatchFee.Enabled = false;
				}
				if (BusinessLogic.Assign.AssignDispatcherTruckToDriver.enforceAutoAssignDispatcher)
				{
					if (!string.IsNullOrWhiteSpace(assign.dispatcher_Number))
					{
						txtNewLoadDispatcher.Text = assign.dispatcher_Number;
						txtNewLoadDispatcher.Enabled = false;
					}
					if (!string.IsNullOrWhiteSpace(assign.dispatcher_Number) && assign.dispatcher_Percent_Fee != 0)
					{
						// Unlike the dispatch fee, this value is written with plain ToString, so
						// 0.03 shows as "0.03".
						txtNewLoadDispatcherPercent.Text = assign.dispatcher_Percent_Fee.ToString();
					}
				}
			}
			isLoadValid(false);
		}

		private void txtNewLoadDispatcher_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Resolves the truck box from the message text with the same bracket and third-word rules
		/// as the drivers. With no message text it only alerts and leaves the box as typed.
		/// </summary>
		private void txtNewLoadTruck_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtNewLoadTruck.Text)) return;
			if (txtNewLoadTruck.Text == "UNASSIGNED") { isLoadValid(false); return; }


			Helper.txtAffectedByEdit = txtNewLoadTruck;

			if (!string.IsNullOrWhiteSpace(richTextBoxNewLoad.Text))
			{
				List<string> words = richTextBoxNewLoad.Text.Split(' ').ToList();

				string id = "";

				if (txtNewLoadTruck.Text.Length > 1 && txtNewLoadTruck.Text.Contains("["))
				{
					string splitterOut = txtNewLoadTruck.Text.Substring(txtNewLoadTruck.Text.IndexOf('[')) ?? "";
					int idx = words.IndexOf(splitterOut + (splitterOut.Contains("]") ? "" : "]"));
					if (idx + 1 < words.Count)
					{
						id = words[idx + 1].Trim();
						txtNewLoadTruck.Text = id.ToUpper();
					}
				}
				else if (trucks.Select("TrNumber = '" + txtNewLoadTruck.Text + "'").Count() < 1 && !string.IsNullOrWhiteSpace(txtNewLoadTruck.Text))
				{
					try
					{
						id = words[2].Trim();
						txtNewLoadTruck.Text = id.ToUpper();
					}
					catch
					{
						frmSetupDepts.idSelected = txtNewLoadTruck.Text.Trim().ToUpper();
						frmSetupDepts.deptSelected = "Trucks";
						frmSetupDepts frms = new frmSetupDepts();
						frms.ShowDialog();
					}
				}
			}
			else
			{
				new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, "NEW TRUCK?");
			}
		}

		/// <summary>
		/// Resolves the trailer box like the truck box, except that any entry containing "hook" is
		/// kept as a formatted label of at most 20 characters instead of being looked up.
		/// </summary>
		private void txtNewLoadTrailer_Leave(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtNewLoadTrailer.Text)) return;
			if (txtNewLoadTrailer.Text == "UNASSIGNED") { isLoadValid(false); return; }

			Helper.txtAffectedByEdit = txtNewLoadTrailer;
			if (!string.IsNullOrWhiteSpace(richTextBoxNewLoad.Text))
			{
				List<string> words = richTextBoxNewLoad.Text.Split(' ').ToList();

				string id = "";

				if (txtNewLoadTrailer.Text.Length > 1 && txtNewLoadTrailer.Text.Contains("["))
				{
					string splitterOut = txtNewLoadTrailer.Text.Substring(txtNewLoadTrailer.Text.IndexOf('[')) ?? "";
					int idx = words.IndexOf(splitterOut + (splitterOut.Contains("]") ? "" : "]"));
					if (idx + 1 < words.Count)
					{
						id = words[idx + 1].Trim();
						txtNewLoadTrailer.Text = id.ToUpper();
					}
				}
				else if (txtNewLoadTrailer.Text.ToLower().Contains("hook"))
				{
					var tempText = BusinessLogic.formats.format.Identifier_Number_Formatted(txtNewLoadTrailer.Text);
					// Long hook labels are cut to their first 20 characters.
					tempText = tempText.Length > 20 ? tempText.Substring(0, 20) : tempText;
					txtNewLoadTrailer.Text = tempText.ToUpper();
				}
				else if (trailers.Select("TrailNumber = '" + txtNewLoadTrailer.Text + "'").Count() < 1 && !string.IsNullOrWhiteSpace(txtNewLoadTrailer.Text))
				{
					//new trailer
					try
					{
						id = words[2].Trim();
						txtNewLoadTrailer.Text = id.ToUpper();
					}
					catch
					{
						new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, "NEW TRAILER?");
						frmSetupDepts.idSelected = txtNewLoadTrailer.Text.Trim().ToUpper();
						frmSetupDepts.deptSelected = "Trailers";
						frmSetupDepts frms = new frmSetupDepts();
						frms.ShowDialog();
					}
				}
			}
			else
			{
				new ELNEBEX.BusinessLogic.messages.showAlert(richTextBoxNewLoad, "NEW TRAILER?");
			}


		}

		private void txtNewLoadDispatchFee_Leave(object sender, EventArgs e)
		{
			double decPerc = 0.0;
			double.TryParse(txtNewLoadDispatchFee.Text.Replace("%", "").Trim(), out double textVal);
			// A value above 1, or any value with a % sign, is read as a whole percent and divided
			// by 100, so "2.5" becomes 0.025 and shows as 2.50%, and "0.50%" stays 0.50%; a value
			// of 1 or less without a % sign is taken as already a fraction, so "0.5" shows as
			// 50.00%. Unparsable text falls back to 0 and shows as 0.00%.
			if (textVal * 100 > 100 || txtNewLoadDispatchFee.Text.Contains("%")) { decPerc = textVal / 100; }  //handle user entering in 2.5% versus 0.025%
			else { decPerc = textVal; }
			txtNewLoadDispatchFee.Text = decPerc.ToString("P2");
			isLoadValid(false);
		}



		private void txtNewLoadLoadBroker_Enter(object sender, EventArgs e)
		{
			txtNewLoadLoadBroker_TextChanged(txtNewLoadLoadBroker, null);
		}

		private void txtNewLoadLoadBroker_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtNewLoadDriver1_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtNewLoadDriver2_TextChanged(object sender, EventArgs e)
		{

		}

		private void txtNewLoadDispatcher_TextChanged(object sender, EventArgs e)
		{

		}

		private void txtNewLoadTruck_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtNewLoadTrailer_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shared leave handler for the lookup boxes. clear stays true when the entry is accepted;
		/// false means the entry was not found and the matching setup dialog opens at the end.
		/// </summary>
		private void LeaveInputs_Leave(object sender, EventArgs e)
		{
			TextBox txtInput = (TextBox)sender;
			TextBox
				txtDispatcher = txtNewLoadDispatcher,
				txtTruck = txtNewLoadTruck,
				txtTrailer = txtNewLoadTrailer;

			string textboxDepartment = "";
			string input = txtInput.Text.Trim().ToUpper();
			bool clear = true;
			if (string.IsNullOrWhiteSpace(txtInput.Text) && !string.IsNullOrWhiteSpace(input) && !input.Contains("["))
			{
				clear = false;
			}


			if (txtInput == txtNewLoadLoadBroker)
			{
				textboxDepartment = "Broker";
				// broker name checker
				string addy = BrokerAddress;
				// Single quotes are doubled so a broker name containing an apostrophe does not
				// break the DataTable filter expression.
				var broker = Helper.master_Brokers.Select("BrName = '" + input.Replace("'", "''") + "'");
				if (broker.Count() < 1)
				{
					Helper.current_broker_name = input;
					// A typed name with "[" is treated as an autocomplete pick and skips the
					// dialog. After the modal closes, the name and address are read back from
					// Helper, where the setup form is expected to leave them.
					if(!Helper.current_broker_name.Contains("[")) new frmSetupBrokers { TopMost = true }.ShowDialog();
					txtInput.Text = Helper.current_broker_name;
					addy = Helper.current_broker_address ?? "";
				}
				labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + addy;
				// The broker branch returns here, so it skips the setup-dialog step and
				// isLoadValid below.
				return;
			}
			else if (txtInput == txtNewLoadDriver1)
			{
				textboxDepartment = "Drivers";
				DataRow[] matchingDrivers = Helper.master_Drivers.Select("DriverNumber = '" + input + "'");

				if (matchingDrivers.Count() < 1)
				{
					clear = false;
				}

				string driver1 = txtInput.Text;
				// This uses the raw box text rather than the trimmed, uppercased input, so the
				// lookup matches only stored driver ids with the same case and spacing.
				DataRow[] matchingLoads = Helper.master_Loads.Select("LoadDriver1 = '" + driver1 + "' AND NOT LoadTruck = 'UNASSIGNED' AND NOT LoadTrailer = 'UNASSIGNED' AND NOT LoadDispatcher = 'UNASSIGNED'", "LoadDate DESC");

				if (matchingLoads.Count() > 0)
				{
					if (string.IsNullOrWhiteSpace(txtDispatcher.Text) || txtDispatcher.Text == "UNASSIGNED")
					{ //get dispatcher from last load
						try
						{
							txtDispatcher.Text = matchingLoads[0]["LoadDispatcher"].ToString();
						}
						catch { }
					}

					//get truck and trailer of last load with driver
					try
					{
						txtTruck.Text = matchingLoads[0]["LoadTruck"].ToString();
					}
					catch { }
					try
					{
						txtTrailer.Text = matchingLoads[0]["LoadTrailer"].ToString();
					}
					catch { }

					//select dispatch fee from last load with Driver1 and this Dispatcher if possible, otherwise use Dispatcher's free
					#region optimize: select dispatch fee from last load with Driver1 and this Dispatcher if possible, otherwise use Dispatcher's free

					string driver1Match = driver1;
					string dispatcherMatch = txtDispatcher.Text;
					// Prefers the latest load that pairs this driver with the dispatcher now in
					// the box, so fees follow that pairing. Otherwise the fees come from the
					// driver's latest load.
					DataRow[] matchingDispatcherLoads = Helper.master_Loads.Select("LoadDriver1 = '" + driver1Match + "' AND LoadDispatcher = '" + dispatcherMatch + "'", "LoadDate DESC");
					if (matchingDispatcherLoads.Count() > 0)
					{
						//get dispatchFee
						try
						{
							txtNewLoadDispatchFee.Text = double.Parse(matchingDispatcherLoads[0]["LoadDispatchPercent"].ToString()).ToString("P2");
						}
						catch { }
						//does the dispatcher have a dispatch percent made by a dispatcher
						try
						{
							//look for a dispatcher made Dispatch fee
							txtNewLoadDispatcherPercent.Text = matchingDispatcherLoads[0]["LoadDispatchFee"].ToString();
						}
						catch { }
					}
					else
					{
						//get dispatchFee
						try
						{
							txtNewLoadDispatchFee.Text = double.Parse(matchingLoads[0]["LoadDispatchPercent"].ToString()).ToString("P2");
						}
						catch { }
						//does the dispatcher have a dispatch percent made by a dispatcher
						try
						{
							//look for a dispatcher made Dispatch fee
							txtNewLoadDispatcherPercent.Text = matchingLoads[0]["LoadDispatchFee"].ToString();
						}
						catch { }
					}
					#endregion
				}
				else
				{
					// assign dispatcher fee (12%) and dispatcher percentage (3%) from dispatcher table based on driver
					#region optimize: assign dispatcher fee (12%) and dispatcher percentage (3%) from dispatcher table based on driver

					DataRow[] masterDriver = Helper.master_Drivers.Select("DriverNumber = '" + driver1 + "'");
					if (masterDriver != null && masterDriver.Count() > 0) //to find dispatch percent for new driver: open drivers table from db
					{
						// When the driver has no past loads, the fee is the driver's
						// DispatchPercent, falling back to 0.12 if it does not parse, and the
						// dispatcher percent is fixed at 0.030. Both are written unformatted, for
						// example "0.12".
						double dispatchPerc = double.TryParse(masterDriver[0]["DispatchPercent"].ToString(), out var d1) ? d1 : 0.12;
						double dispatcherPercent = 0.030;

						txtNewLoadDispatchFee.Text = dispatchPerc.ToString();
						txtNewLoadDispatcherPercent.Text = dispatcherPercent.ToString();
					}
					#endregion
				}
			}
			else if (txtInput == txtNewLoadDriver2)
			{
				textboxDepartment = "Drivers";
				DataRow[] matchingDrivers = Helper.master_Drivers.Select("DriverNumber = '" + input + "'");
				if (matchingDrivers.Count() < 1)
				{
					clear = false;
				}
			}
			else if (txtInput == txtNewLoadDispatcher)
			{
				textboxDepartment = "Dispatchers";
				DataRow[] matchingDispatchers = Helper.master_Dispatchers.Select("sStaffNumber = '" + input + "'");

				if (matchingDispatchers.Count() < 1)
				{
					clear = false;
				}
			}
			else if (txtInput == txtNewLoadTruck)
			{
				textboxDepartment = "Trucks";
				DataRow[] matchingTrucks = Helper.master_Trucks.Select("TrNumber = '" + input + "'");

				if (matchingTrucks.Count() < 1)
				{
					clear = false;
				}
			}
			else if (txtInput == txtNewLoadTrailer)
			{
				textboxDepartment = "Trailers";
				DataRow[] matchingTrailers = Helper.master_Trailers.Select("TrailNumber = '" + input + "'");

				if (matchingTrailers.Count() < 1)
				{
					clear = false;
				}

				if (input.Contains("HOOK"))
				{
					// Normalizes hook trailers to end in "-HOOK". For example, "53-HOOK" becomes
					// "53--HOOK" and then "53-HOOK", and plain "HOOK" becomes "-HOOK" and then
					// "HOOK". Such entries are always accepted.
					input = (input.Replace("HOOK", "") + "-HOOK").Trim('-').Replace("--", "-");
					clear = true;

					txtTrailer.Text = input;
				}
			}

			// UNASSIGNED is accepted in every box without a lookup.
			if (input == "UNASSIGNED")
			{
				clear = true;
			}

			if (!clear && !string.IsNullOrWhiteSpace(input))
			{
				// The box is cleared before the modal opens, so the user picks or creates the
				// record in frmSetupDepts, which gets the typed id and department through its
				// static fields.
				txtInput.Text = ""; // allow Dispatchers to select for themselves
				frmSetupDepts.idSelected = input;
				frmSetupDepts.deptSelected = textboxDepartment;
				frmSetupDepts frms = new frmSetupDepts();
				frms.ShowDialog();
			}

			isLoadValid(false);
		}

		/// <summary>
		/// Runs when a lookup box gains focus. It sets the carrier MC number, with a fallback when
		/// none is set, marks a load as being saved, and attaches the matching autocomplete list.
		/// </summary>
		private void EnterInputs_Enter(object sender, EventArgs e)
		{
			MCNumber = Helper.carrier.Item1;
			if (string.IsNullOrWhiteSpace(MCNumber)) MCNumber = "010104";

			TextBox txt = (TextBox)sender;

			Helper.currentlySavingLoad = true;

			if (txt == txtNewLoadLoadBroker)
			{
				DeptSelected = "Broker";
				// Brokers use autoCompleteMain, while drivers, trucks, trailers and dispatchers
				// share autoCompleteMain2, so only one of these lists is tied to the box that has
				// focus.
				Helper.SetupBrokerAutoComplete(txt, autoCompleteMain);
			}
			else if (txt == txtNewLoadDriver1)
			{
				DeptSelected = "Driver1";
				Helper.SetupDriverAutoComplete(txt, autoCompleteMain2);
			}
			else if (txt == txtNewLoadDriver2)
			{
				DeptSelected = "Driver2";
				Helper.SetupDriverAutoComplete(txt, autoCompleteMain2);
			}
			else if (txt == txtNewLoadTruck)
			{
				DeptSelected = "Truck";
				Helper.SetupTruckAutoComplete(txt, autoCompleteMain2);
			}
			else if (txt == txtNewLoadTrailer)
			{
				DeptSelected = "Trailer";
				Helper.SetupTrailerAutoComplete(txt, autoCompleteMain2);
			}
			else if (txt == txtNewLoadDispatcher)
			{
				DeptSelected = "Dispatcher";
				Helper.SetupDispatcherAutoComplete(txt, autoCompleteMain2);
			}
			else if (txt == txtNewLoadLoadNumber) {; DeptSelected = "Load"; }
		}



		/// <summary>
		/// Shows the address while the user moves through broker suggestions. The third item column
		/// is read as the invoice address only when DeptSelected is "Broker" and the row has more
		/// than two columns.
		/// </summary>
		private void autoComplete1_AutoCompleteItemBrowsed(object sender, AutoCompleteItemEventArgs args)
		{
			if (DeptSelected == "Broker")
			{
				if (args.ItemArray.Length > 2)
				{
					string addy = args.ItemArray[2].ToString();
					// BrokerAddress is kept so LeaveInputs_Leave can show it again when the broker
					// name is found in the master list.
					BrokerAddress = addy;
					labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + addy;
				}
			}
		}

		/// <summary>
		/// Does the same as the browse handler once a suggestion is chosen, so the label and
		/// BrokerAddress end on the selected broker.
		/// </summary>
		private void autoCompleteBroker_AutoCompleteItemSelected(object sender, AutoCompleteItemEventArgs args)
		{
			if (DeptSelected == "Broker")
			{
				if (args.ItemArray.Length > 2)
				{
					string addy = args.ItemArray[2].ToString();
					BrokerAddress = addy;
					labelBrokerInvoiceAddress.Text = "Broker Invoice Address:  " + addy;
				}
			}
		}
	}
}
