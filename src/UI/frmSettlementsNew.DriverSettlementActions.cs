/*
 * Event handlers for the driver settlement screen: changing the carrier percentage on a driver's
 * unsettled loads, marking selected loads or expenses as settled with no payment, opening the
 * expense form, building a list of expenses to move to an owner, and previewing, deleting or
 * finalizing settlement statements. Most write actions build a MySQL UPDATE string from the
 * current carrier (Helper.carrier.Item1) and the selected driver, escape every value through
 * sqlSafe, run it through updateData.updateQRY, then call btnGetSettlementDriver_Click to reload
 * the screen. Other forms get their input through static fields set before the form is created,
 * and the handlers share driverSettle, driver_SelectedForSettlement and Helper's cached master
 * tables.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.Expenses;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.settlements;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using MySql.Data.MySqlClient;
using Syncfusion.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
	public partial class frmSettlementsNew : MetroForm
	{
		/// <summary>
		/// Applies the percentage in txtPercentage to the driver's loads, either all unsettled
		/// loads or only the ticked rows, after a typed 'CHANGE' confirmation. Whatever path is
		/// taken, including early returns, a declined confirmation or an exception, the finally
		/// block restores the button, hides the edit box and reloads the driver settlement.
		/// </summary>
		private void btnUpdatePercentages_Click(object sender, EventArgs e)
		{
			string dispatchFeeDB = format.percentFormat_to_db(txtPercentage.Text);
			string driverNumber = "";
			string type = "Driver";
			string percent = txtPercentage.Text;
			// The caption is saved so it can be put back after the button shows "Saving...".
			string btnText = btnUpdatePercentages.Text;
			try
			{
				if (txtDriverNumber.Text != "")
				{
					driverNumber = txtDriverNumber.Text;
					DataTable dtDrivers = Helper.master_Drivers;
					DataTable dtDispatchers = Helper.master_Dispatchers;
					bool updateSelectedLoadsOnly = false;
					if (checkBoxUpdateSelectedLoadsOnly.Checked)
					{
						updateSelectedLoadsOnly = true;
					}
					// The checkbox is cleared right after it is read, so every later update has to
					// opt in to selected-only mode again.
					checkBoxUpdateSelectedLoadsOnly.Checked = false;
					List<string> loadSelect = new List<string>();
					// If this is on but no rows are ticked, loadSelect stays empty and nothing is
					// updated.
					if (updateSelectedLoadsOnly)
					{
						loadSelect = (from dr in (from DataGridViewRow dr in driverSettleLoads.Rows
								where !dr.IsNewRow
								select dr).Where(delegate(DataGridViewRow dr)
							{
								// The Select cell value is compared as text, so only a value whose
								// string form is exactly "True" counts as ticked.
								return dr.Cells["Select"].Value.ToString() == "True";
							})
							select dr.Cells["Load_Number"].Value.ToString()).ToList();
						if (loadSelect.Count == 0)
						{
							return;
						}
					}
					// The cached driver table is reloaded from the database when it is missing or
					// empty, so the lookup below has rows to search.
					if (dtDrivers == null || dtDrivers.Rows.Count < 1)
					{
						Helper.master_Drivers = new getData.getDataInputs("Drivers", null, "").OutPutTable;
						dtDrivers = Helper.master_Drivers;
					}
					DataRow[] filteredDrivers = dtDrivers.Select("DriverNumber = '" + driverNumber + "'");
					// All four conditions must hold: the DB form of the percent must contain "0."
					// followed by at least one digit (for example "0.12" passes, "12" does not),
					// the driver number must match exactly one driver row, the number must not be
					// blank, and the user must type the confirmation word.
					if (System.Text.RegularExpressions.Regex.IsMatch(dispatchFeeDB, "[0]{1}\\.[0-9]{1,}") && filteredDrivers.Count() == 1 && !string.IsNullOrWhiteSpace(driverNumber) && showAlert.confirmActionWithResponseData("CHANGE", "Change " + type + "'s Carrier Percentage", "Type 'CHANGE' in caps to make the change to " + percent, "Type 'change' here").answer_ == "Yes")
					{
						// Targets loads of the current carrier where the driver is driver 1 or
						// driver 2 and neither driver's settle address is filled in (NULL, or
						// shorter than 4 characters for driver 1 and 3 for driver 2). When
						// loadSelect has entries, an IN list limits the update to those load
						// numbers.
						string qry_ = "UPDATE tblLoads1 SET LoadDispatchPercent = '" + sqlSafe(dispatchFeeDB) + "' WHERE LoadThisCo = '" + sqlSafe(Helper.carrier.Item1) + "' " + ((loadSelect.Count > 0) ? ("AND LoadNumber IN('" + string.Join("','", loadSelect.Select(v => sqlSafe(v)).ToArray()) + "') ") : "") + "AND (LoadDriver1 = '" + sqlSafe(driverNumber) + "' OR LoadDriver2 =  '" + sqlSafe(driverNumber) + "') AND (LoadDriver1SettleAddress IS NULL OR LENGTH(LoadDriver1SettleAddress) < 4) AND (LoadDriver2SettleAddress IS NULL OR LENGTH(LoadDriver2SettleAddress) < 3)";
						if (type == "Dispatcher")
						{
							// With type "Dispatcher", LoadDispatchFee is set instead, filtered on
							// LoadDispatcher and on the dispatcher settle date and address being
							// empty.
							qry_ = "UPDATE tblLoads1 SET LoadDispatchFee = '" + sqlSafe(dispatchFeeDB) + "' WHERE LoadThisCo = '" + sqlSafe(Helper.carrier.Item1) + "' " + ((loadSelect.Count > 0) ? ("AND LoadNumber IN('" + string.Join("','", loadSelect.Select(v => sqlSafe(v)).ToArray()) + "') ") : "") + "AND LoadDispatcher = '" + sqlSafe(driverNumber) + "' AND (LoadDispatcherSettleDate IS NULL OR LENGTH(LoadDispatcherSettleDate) < 4) AND (LoadDispatcherSettleAddress IS NULL OR LENGTH(LoadDispatcherSettleAddress) < 3)";
						}
						btnUpdatePercentages.Text = "Saving...";
						btnUpdatePercentages.BackColor = Color.Orange;
						btnUpdatePercentages.ForeColor = Color.Black;
						btnUpdatePercentages.Enabled = false;
						// The update and the reload of Helper.master_Loads run on a worker thread;
						// the completion handler puts the button back on the UI thread.
						System.ComponentModel.BackgroundWorker backWorkTableFetch = new System.ComponentModel.BackgroundWorker();
						backWorkTableFetch.DoWork += delegate(object s, System.ComponentModel.DoWorkEventArgs ee)
						{
							ELNEBEX.DataAccess.updateData.updateQRY(qry_);
							Helper.master_Loads = new getData.getDataInputs("Loads", null, "").OutPutTable;
						};
						backWorkTableFetch.RunWorkerCompleted += delegate(object s, System.ComponentModel.RunWorkerCompletedEventArgs ee)
						{
							btnUpdatePercentages.Text = btnText;
							btnUpdatePercentages.BackColor = appColors.lightNavy2;
							btnUpdatePercentages.ForeColor = appColors.lightLightGrayText;
							btnUpdatePercentages.Enabled = true;
							groupBoxEditDriverPercentage.Visible = false;
						};
						backWorkTableFetch.RunWorkerAsync();
						// Pumping messages here keeps the form responsive and lets
						// RunWorkerCompleted run, and the handler does not reach finally until the
						// worker is done, so the refresh there reads the updated loads.
						while (backWorkTableFetch.IsBusy)
						{
							Application.DoEvents();
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				btnUpdatePercentages.Text = btnText;
				btnUpdatePercentages.BackColor = appColors.lightNavy2;
				btnUpdatePercentages.ForeColor = appColors.lightLightGrayText;
				btnUpdatePercentages.Enabled = true;
				groupBoxEditDriverPercentage.Visible = false;
				// The reload happens even when nothing was saved, so the grids always reflect the
				// database after the edit box closes.
				btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
			}
		}

		/// <summary>
		/// Reformats the typed value into percent display form when focus leaves; a blank box is
		/// left as it is.
		/// </summary>
		private void txtPercentage_Leave(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(txtPercentage.Text))
			{
				txtPercentage.Text = format.percentFormat_from_number(txtPercentage.Text);
			}
		}

		/// <summary>
		/// Toggles the percentage edit box. On opening it fills in the upper-cased selected driver
		/// and a default of "12.0%", and lines the box up with the top of the settle menu.
		/// </summary>
		private void btnEditDriverPercentage_Click(object sender, EventArgs e)
		{
			if (groupBoxEditDriverPercentage.Visible)
			{
				groupBoxEditDriverPercentage.Visible = false;
				return;
			}
			groupBoxEditDriverPercentage.Visible = true;
			groupBoxEditDriverPercentage.BringToFront();
			txtDriverNumber.Text = driver_SelectedForSettlement.ToUpper();
			txtPercentage.Text = "12.0%";
			groupBoxEditDriverPercentage.BackColor = Color.Yellow;
			groupBoxEditDriverPercentage.Top = groupBoxDriverSettleMenu.Top;
			txtPercentage.BackColor = Color.LightSkyBlue;
			btnUpdatePercentages.BackColor = appColors.lightNavy2;
			btnUpdatePercentages.ForeColor = appColors.lightLightGrayText;
			btnUpdatePercentages.Height = txtPercentage.Height + 4;
		}

		private void btnViewAllLoadsAndExpenses_Click(object sender, EventArgs e)
		{
			// The driver number is handed over through the shared Helper field, set before the
			// form is created and shown.
			Helper.selectedDriverNumber = lblDriverNumberSettle2.Text;
			frmAllLoadsAllExpenses allLoadsExpenses = new frmAllLoadsAllExpenses();
			allLoadsExpenses.Show();
		}

		private void btnViewDepositBalance2_Click(object sender, EventArgs e)
		{
			// The deposit form takes driver, department and truck through static fields, so they
			// are assigned before the instance is created.
			frmDriverTruckDeposit.driverNumberForDeposits = lblDriverNumberSettle2.Text;
			frmDriverTruckDeposit.deptNumberForDeposits = Dept.DRIVER_DOCUMENTS;
			frmDriverTruckDeposit.truckNumberForDeposits = lblTruckNumberSettle2.Text;
			frmDriverTruckDeposit depositScreen = new frmDriverTruckDeposit
			{
				TopMost = true,
				StartPosition = FormStartPosition.CenterScreen
			};
			depositScreen.Show();
		}

		/// <summary>
		/// Removes the ticked loads from the driver settlement with no payment by filling in their
		/// driver 1 settle fields. Nothing happens if no rows are ticked, and an info message is
		/// shown if the user does not type 'REMOVE'.
		/// </summary>
		private void btnMarkLoadSettled_Click(object sender, EventArgs e)
		{
			List<string> selectedLoads = (from dg in (from DataGridViewRow dg in driverSettleLoads.Rows
					where !dg.IsNewRow && dg.Cells["Select"].Value.ToString() == "True"
					select dg).ToList()
				select dg.Cells["Load_Number"].Value.ToString()).ToList();
			if (selectedLoads.Count <= 0)
			{
				return;
			}
			string userName = time.getUserName();
			int count = selectedLoads.Count;
			// Singular or plural wording follows the count, for example 3 loads gives "PERMANENTLY
			// REMOVING 3 LOADS FROM SETTLEMENT".
			if (showAlert.confirmActionWithResponseData("REMOVE", $"PERMANENTLY REMOVING {count} LOAD{((count == 1) ? "" : "S")} FROM SETTLEMENT", $"Removing {count} load{((count == 1) ? "" : "s")} from the driver settlement (no payment), type 'REMOVE'", "Type 'REMOVE' here").answer_ != "Yes")
			{
				showAlert.msg_Info("No action was taken - no loads removed", "NO LOADS WERE REMOVED");
				return;
			}
			string mcNumber = Helper.carrier.Item1;
			string driverNumber = driver_SelectedForSettlement;
			string loadNumberString = string.Join("','", selectedLoads.Select(v => sqlSafe(v)).ToArray());
			// The settle address is a marker naming the user, and the date is today in yyyy-MM-dd
			// form.
			string settleAddress = "NOT RECORDED by " + userName;
			string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
			// Only loads where the selected driver is LoadDriver1 are changed. CONCAT_WS puts
			// "SETTLED - user" in front of the existing capture text with a '|-|' separator and
			// skips a NULL capture, so the first entry is stored alone.
			string qry_ = "UPDATE tblLoads1 SET  LoadDriver1SettleAddress = '" + sqlSafe(settleAddress) + "', LoadDriver1SettleDate = '" + settleDate + "', driver1_Capture = CONCAT_WS('|-|', 'SETTLED - " + sqlSafe(userName) + "',driver1_Capture) WHERE LoadThisCo = '" + sqlSafe(mcNumber) + "'  AND LoadNumber IN ('" + loadNumberString + "')  AND LoadDriver1 = '" + sqlSafe(driverNumber) + "'";
			try
			{
				ELNEBEX.DataAccess.updateData.updateQRY(qry_);
			}
			catch
			{
			}
			// The reload runs whether or not the update threw, because the exception is swallowed
			// above.
			btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
		}

		/// <summary>
		/// Same flow as the load version but for ticked expense rows, keyed by EntryID in
		/// tblExpenseForm and limited to the selected driver's DriverID.
		/// </summary>
		private void btnMarkExpenseSettled_Click(object sender, EventArgs e)
		{
			List<string> selectedExpenses = (from dg in (from DataGridViewRow dg in driverSettleExpenses.Rows
					where !dg.IsNewRow && dg.Cells["Select"].Value.ToString() == "True"
					select dg).ToList()
				select dg.Cells["EntryID"].Value.ToString()).ToList();
			if (selectedExpenses.Count <= 0)
			{
				return;
			}
			string userName = time.getUserName();
			int count = selectedExpenses.Count;
			if (showAlert.confirmActionWithResponseData("REMOVE", $"PERMANENTLY REMOVING {count} EXPENSE{((count == 1) ? "" : "S")} FROM SETTLEMENT", $"Removing {count} expense{((count == 1) ? "" : "s")} from the driver settlement (no collection), type 'REMOVE'", "Type 'REMOVE' here").answer_ != "Yes")
			{
				showAlert.msg_Info("No action was taken - no expenses removed", "NO EXPENSES WERE REMOVED");
				return;
			}
			string mcNumber = Helper.carrier.Item1;
			string driverNumber = driver_SelectedForSettlement;
			string expenseIDString = string.Join("','", selectedExpenses.Select(v => sqlSafe(v)).ToArray());
			string settleAddress = "NOT RECORDED by " + userName;
			string settleDate = DateTime.Now.ToString("yyyy-MM-dd");
			// SettleDocNameString and SettleDate mark the expense as settled, and a "SETTLED -
			// user" note is put in front of dNotes in the same way as the load capture field.
			string qry_ = "UPDATE tblExpenseForm SET  SettleDocNameString = '" + sqlSafe(settleAddress) + "', SettleDate = '" + settleDate + "', dNotes = CONCAT_WS('|-|', 'SETTLED - " + sqlSafe(userName) + "',dNotes) WHERE MC_Number = '" + sqlSafe(mcNumber) + "' AND EntryID IN ('" + expenseIDString + "')  AND DriverID = '" + sqlSafe(driverNumber) + "'";
			try
			{
				ELNEBEX.DataAccess.updateData.updateQRY(qry_);
			}
			catch
			{
			}
			btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
		}

		/// <summary>
		/// Double-clicking an expense cell opens the expense form filled with that expense's data.
		/// </summary>
		private void driverSettleExpenses_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || driverSettleExpenses.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}
			// The driver number is the first space-separated token of the driver text, for example
			// "D101 NAME" gives "D101".
			string driver = txtSettleDriver2.Text.Split(' ')[0].Trim();
			// The row's EntryID is matched against the loaded settlement expenses; if none
			// matches, nothing opens.
			List<ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses> selectedDriverExpense = ((IEnumerable<ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses>)driverSettle.Expenses).Where((ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses dd) => dd.EntryID == driverSettleExpenses["EntryID", e.RowIndex].Value.ToString()).ToList();
			if (selectedDriverExpense.Count <= 0)
			{
				return;
			}
			ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses dssExpense = selectedDriverExpense[0];
			expensesDriver ee = new expensesDriver();
			// EntryID must be a whole number here, since long.Parse throws on anything else.
			ee.expID = long.Parse(dssExpense.EntryID);
			ee.ExpTitle = dssExpense.Expense;
			ee.ExpCode = dssExpense.Chart_of_Acc;
			ee.ExpAmount = dssExpense.Amount;
			ee.ExpRefundableAmount = dssExpense.Refund;
			ee.ExpVendor = dssExpense.Vendor_Name;
			ee.ExpVendorAddress = dssExpense.Vendor_Location;
			ee.ExpOwner = driver;
			ee.ExpOwnerDepartment = "Driver Expense";
			// A settlement expense has a single date, used as both start and end.
			ee.expStartDate = dssExpense.Date;
			ee.expEndDate = dssExpense.Date;
			isDriverSettlement = true;
			// The form reads its input from this static field, so it has to be set before the form
			// is constructed.
			frmAddExpenseNew.incomingExpense = ee;
			frmAddExpenseNew updateScreen = new frmAddExpenseNew(null);
			try
			{
				updateScreen.Show();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Responds only to clicks in the Edit, Delete, Add_New and ToOwner columns. ToOwner adds
		/// the expense to the transfer panel; the other three open the expense form.
		/// </summary>
		private void driverSettleExpenses_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || driverSettleExpenses.Rows[e.RowIndex].IsNewRow)
			{
				return;
			}
			List<string> columnNames = new List<string>
			{
				"Edit",
				"Delete",
				"Add_New",
				"ToOwner"
			};
			if (!columnNames.Contains(driverSettleExpenses.Columns[e.ColumnIndex].Name))
			{
				return;
			}
			string driver = txtSettleDriver2.Text.Split(' ')[0].Trim();
			List<ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses> selectedDriverExpense = ((IEnumerable<ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses>)driverSettle.Expenses).Where((ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses dd) => dd.EntryID == driverSettleExpenses["EntryID", e.RowIndex].Value.ToString()).ToList();
			if (selectedDriverExpense.Count <= 0)
			{
				return;
			}
			ELNEBEX.BusinessLogic.settlements.newSettleDriver.driverSettleExpenses dssExpense = selectedDriverExpense[0];
			expensesDriver ee = new expensesDriver
			{
				expID = long.Parse(dssExpense.EntryID),
				ExpTitle = dssExpense.Expense,
				ExpCode = dssExpense.Chart_of_Acc,
				ExpAmount = dssExpense.Amount,
				ExpRefundableAmount = dssExpense.Refund,
				ExpVendor = dssExpense.Vendor_Name,
				ExpVendorAddress = dssExpense.Vendor_Location,
				ExpOwner = driver,
				ExpOwnerDepartment = "Driver Expense",
				expStartDate = dssExpense.Date,
				expEndDate = dssExpense.Date
			};
			isDriverSettlement = true;
			if (driverSettleExpenses.Columns[e.ColumnIndex].Name == "ToOwner")
			{
				// The transfer grid's bound list holds the expenses gathered so far. A new list is
				// started when none is bound, and an expense already in the list is not added
				// twice.
				List<expensesDriver> listToOwner = dgvTransferToOwner.DataSource as List<expensesDriver>;
				if (listToOwner == null)
				{
					listToOwner = new List<expensesDriver>();
					listToOwner.Add(ee);
				}
				else if (!listToOwner.Contains(ee))
				{
					listToOwner.Add(ee);
				}
				int count = listToOwner.Count;
				// The three lists line up by position: each shown column gets the fill weight and
				// header at its own index, for example ExpVendor gets weight 40 and header
				// "Vendor".
				List<string> columnsC2 = ("ExpTitle,ExpVendor,ExpAmount,expStartDate".Split(',')?.ToList());
				List<int> columnWidthsC = new List<int>
				{
					20,
					40,
					12,
					15
				};
				List<string> columnHeadersC = ("Title,Vendor,Amount,Date".Split(',')?.ToList());
				// Binding an empty list first means the next assignment is a different object, so
				// the grid rebinds and shows the newly added row.
				dgvTransferToOwner.DataSource = new List<expensesDriver>();
				dgvTransferToOwner.DataSource = listToOwner;
				dgvTransferToOwner.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				dgvTransferToOwner.EnableHeadersVisualStyles = false;
				dgvTransferToOwner.RowHeadersVisible = false;
				dgvTransferToOwner.ReadOnly = true;
				foreach (DataGridViewColumn dgvc in dgvTransferToOwner.Columns)
				{
					if (columnsC2.Contains(dgvc.Name))
					{
						dgvc.Visible = true;
						dgvc.FillWeight = columnWidthsC[columnsC2.IndexOf(dgvc.Name)];
						dgvc.HeaderText = columnHeadersC[columnsC2.IndexOf(dgvc.Name)];
						dgvc.HeaderCell.Style.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);
						if (dgvc.Name == "ExpAmount")
						{
							dgvc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
							dgvc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
							// Amounts are right-aligned and shown in currency format with two
							// decimals.
							dgvc.DefaultCellStyle.Format = "C2";
						}
					}
					else
					{
						dgvc.Visible = false;
					}
				}
				panelTransferToOwner.BackColor = (dgvTransferToOwner.BackgroundColor = appColors.signatureStampColor);
				panelTransferToOwner.Visible = true;
				// The panel is placed 3 pixels to the right of the expense grid, level with its
				// top.
				panelTransferToOwner.Left = driverSettleExpenses.Left + driverSettleExpenses.Width + 3;
				panelTransferToOwner.Top = driverSettleExpenses.Top;
				panelTransferToOwner.BringToFront();
				labelSelectLoads.Visible = (labelSelectExpenses.Visible = true);
				// The label totals the listed amounts; for example two expenses of 50 and 25.5
				// give "Expenses To Transfer To Owner (Owner Only Expenses) : $ 75.50".
				labelTransferToOwner.Text = $"Expense{((count == 1) ? "" : "s")} To Transfer To Owner (Owner Only Expense{((count == 1) ? "" : "s")}) : {listToOwner.Sum((expensesDriver a) => a.ExpAmount):$ #,##0.00}";
				buttonTransferToOwner.Text = "Click To Transfer Expense" + ((count == 1) ? "" : "s");
			}
			else
			{
				if (driverSettleExpenses.Columns[e.ColumnIndex].Name == "Add_New")
				{
					// Add_New throws away the clicked expense and opens a blank one for the same
					// driver, dated today.
					ee = new expensesDriver
					{
						ExpOwner = driver,
						ExpOwnerDepartment = "Driver Expense",
						expStartDate = DateTime.Today,
						expEndDate = DateTime.Today
					};
				}
				frmAddExpenseNew.incomingExpense = ee;
				frmAddExpenseNew updateScreen = new frmAddExpenseNew(null);
				try
				{
					updateScreen.Show();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Opens or deletes the clicked statement. The previous selection is then recorded from the
		/// label that displayStatement fills in, and this also runs for header clicks.
		/// </summary>
		private void driverSettleStatements_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex > -1 && e.ColumnIndex > -1 && !driverSettleStatements.Rows[e.RowIndex].IsNewRow)
			{
				displayStatement(e, "", "");
			}
			previouslySelectedStatement = lblDriverSettleDelete2.Text;
		}

		/// <summary>
		/// Shows a statement either from a grid click, in which case name and date come from the
		/// clicked row, or from the given name and date when e is null.
		/// </summary>
		private void displayStatement(DataGridViewCellEventArgs e, string docname, string docdate)
		{
			docname = ((e == null) ? docname : driverSettleStatements["Doc_Name", e.RowIndex].Value.ToString());
			docdate = ((e == null) ? docdate : DateTime.Parse(driverSettleStatements["Doc_Date", e.RowIndex].Value.ToString()).ToString("MM/dd/yyyy"));
			string department = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
			btnDriverSettleDelete2.Text = "Delete Selected Statement For " + docdate;
			// The label stores "MM/dd/yyyy|document name", which the delete handling reads back.
			lblDriverSettleDelete2.Text = docdate + "|" + docname;
			if (!btnDriverSettleDelete2.Visible)
			{
				btnDriverSettleDelete2.Visible = true;
			}
			if (!btnViewDepositBalance2.Visible)
			{
				btnViewDepositBalance2.Visible = true;
			}
			if (groupBoxEditDriverPercentage.Visible)
			{
				groupBoxEditDriverPercentage.Visible = false;
			}
			// A click in the Delete column goes to the delete handler instead of opening the
			// viewer; a call with e null always opens the viewer.
			if (e != null && driverSettleStatements.Columns[e.ColumnIndex].Name == "Delete")
			{
				btnDriverSettleDelete2_Click(btnDriverSettleDelete2, null);
			}
			else
			{
				ManageDocuments.docViewerNewDoc(docname, department, Helper.carrier.Item1, Helper.doc_Destination, "No", "No", "No", showDocRenameControls: false);
			}
		}

		/// <summary>
		/// Moves the listed expenses to an owner. The owner and truck come from the only truck
		/// involved, or from input boxes when there are zero or several trucks. Both numbers must
		/// exist in the cached master tables before the transfer runs.
		/// </summary>
		private void buttonTransferToOwner_Click(object sender, EventArgs e)
		{
			List<expensesDriver> transferList = dgvTransferToOwner.DataSource as List<expensesDriver>;
			string ownerNumber = "";
			string truckNumber = "";
			List<get_owner_info_from_truck_number> truckInfo = dgvTrucksInvolved.DataSource as List<get_owner_info_from_truck_number>;
			string wronginputs = "";
			if (truckInfo.Count == 1)
			{
				ownerNumber = truckInfo.First().owner_number;
				truckNumber = truckInfo.First().tr_number;
			}
			else
			{
				string input = "Enter Owner Number Here";
				invoices.InputBox("Owner Number", "Enter a valid Owner number that has already been setup", ref input);
				ownerNumber = input;
				input = "Enter Truck Number Here";
				invoices.InputBox("Truck Number", "Enter a valid Truck number that has already been setup", ref input);
				truckNumber = input;
			}
			DataRow[] owners = Helper.master_Owners.Select("sStaffNumber = '" + ownerNumber + "'");
			DataRow[] trucks = Helper.master_Trucks.Select("TrNumber = '" + truckNumber + "'");
			if (owners == null || owners.Count() < 1)
			{
				wronginputs = "Owner# " + ownerNumber + " was not found";
			}
			if (trucks == null || trucks.Count() < 1)
			{
				// Both lookups are checked so that one message can report a missing owner and a
				// missing truck together.
				wronginputs = wronginputs + "Truck# " + truckNumber + " was not found";
			}
			if (wronginputs != "")
			{
				showAlert.msg_Info(wronginputs + "\n\nPlease enter a valid number before you proceed.\nYou may also setup a new number on the setup page", "DATA INPUT ERROR");
			}
			else if (newSettleDriver.settlementExpensesToOwnerOnly(transferList, ownerNumber, truckNumber))
			{
				btnGetSettlementDriver_Click(btnGetSettlementDriver, null);
				dgvTransferToOwner.DataSource = new List<expensesDriver>();
				labelTransferToOwner.Text = "Expenses To Transfer To Owner (Owner Only Expenses) : $ 0.00";
				buttonTransferToOwner.Text = "Click To Transfer Expenses";
				panelTransferToOwner.Visible = false;
			}
		}

		/// <summary>
		/// Empties the transfer list and resets its captions but keeps the panel open.
		/// </summary>
		private void buttonTransferToOwnerClear_Click(object sender, EventArgs e)
		{
			dgvTransferToOwner.DataSource = new List<expensesDriver>();
			labelTransferToOwner.Text = "Expenses To Transfer To Owner (Owner Only Expenses) : $ 0.00";
			buttonTransferToOwner.Text = "Click To Transfer Expenses";
		}

		/// <summary>
		/// Same reset as Clear, and the panel is hidden as well.
		/// </summary>
		private void buttonTransferToOwnerClose_Click(object sender, EventArgs e)
		{
			dgvTransferToOwner.DataSource = new List<expensesDriver>();
			labelTransferToOwner.Text = "Expenses To Transfer To Owner (Owner Only Expenses) : $ 0.00";
			buttonTransferToOwner.Text = "Click To Transfer Expenses";
			panelTransferToOwner.Visible = false;
		}

		/// <summary>
		/// Assigns the chosen owner to this driver's unpaid statements in department '1009' whose
		/// address contains "-driver-Settlement Statement", after a typed 'UPDATING' confirmation,
		/// then reloads the settlement. A blank owner or driver skips everything.
		/// </summary>
		private void buttonUpdateOwner_Click(object sender, EventArgs e)
		{
			string mcNumber = Helper.carrier.Item1;
			string driverNumber = driver_SelectedForSettlement;
			string ownerNumber = ((comboBoxOwners.SelectedValue != null) ? comboBoxOwners.SelectedValue.ToString() : "");
			if (!string.IsNullOrWhiteSpace(ownerNumber) && !string.IsNullOrWhiteSpace(driverNumber) && showAlert.confirmActionWithResponseData("UPDATING", "UPDATING DRIVER STATEMENTS TO OWNER# " + ownerNumber, "Will affect Only the Statements that have not been finalized to any Owner", "Please type the word 'UPDATING' to proceed").answer_ == "Yes")
			{
				updateData.updateQRY("UPDATE tblDispatcherAndOwnerSettle SET IDNumber = '" + sqlSafe(ownerNumber) + "' WHERE SettleStatementAddress LIKE '%-" + sqlSafe(driverNumber) + "-Settlement Statement%' AND MC_Number = '" + sqlSafe(mcNumber) + "' AND Paid = 0 AND Department = '1009'");
				get_driverSettle();
			}
		}

		/// <summary>
		/// Works out the statement date and refreshes the driver's year-to-date gross. The date is
		/// now, unless the chosen end date is in December of a different year and the user answers
		/// Yes; then it is December 31 of that year. No or Cancel keeps now.
		/// </summary>
		private DateTime SettleDateManual()
		{
			DateTime statementEndDate = DateTime.Now;
			if (dtpDriverSettleEndDate.Value.Year != DateTime.Now.Year && dtpDriverSettleEndDate.Value.Month == 12 && MessageBox.Show("If you want to make this the FINAL settlement for the year, please select 'Yes'", "YEAR END SETTLEMENT", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				statementEndDate = new DateTime(dtpDriverSettleEndDate.Value.Year, 12, 31);
			}
			int yearNumber = statementEndDate.Year;
			string driverNumber = driverSettle?.driver?.DriverNumber;
			// Sums the driver's YTDAmount for that year, carrier and department '1007', leaving
			// out rows whose SettleDocName starts with DELETE. IFNULL makes the total 0 when there
			// are no rows.
			string qry_ytd = $"SELECT ROUND(IFNULL(SUM(YTDAmount),0),2) AS YTD_Gross FROM tblYTD WHERE tblYTD.staffID = '{sqlSafe(driverNumber)}' AND tblYTD.MC_Number = '{sqlSafe(Helper.carrier.Item1)}' AND YEAR(dateAdjusted) = '{yearNumber}' AND NOT(SettleDocName) LIKE 'DELETE%' AND Dept = '{"1007"}'";
			DataTable dt_ytd = getData.get_dt(qry_ytd);
			if (dt_ytd != null && dt_ytd.Rows.Count > 0)
			{
				// A value that does not parse is treated as 0.00 before it is stored as a double.
				decimal data = ((!decimal.TryParse(dt_ytd.Rows[0]["YTD_Gross"].ToString(), out var result)) ? 0.00m : result);
				driverSettle.driver.YTD = (double)data;
			}
			return statementEndDate;
		}

		/// <summary>
		/// Builds a preview of the driver settlement document for the chosen date range and opens
		/// it in the document viewer with delete, rename and selection controls hidden.
		/// </summary>
		private void btnDriverSettlementView_Click(object sender, EventArgs e)
		{
			// SettleDateManual has to run first, because it sets the statement date and updates
			// driverSettle.driver.YTD, which the document is built from.
			driverSettle.SettlementStatementDateToUse = SettleDateManual();
			string department = Dept.DRIVER_FINAL_SETTLEMENT_DOCUMENTS;
			driverSettle.companyInfo = new ELNEBEX.BusinessLogic.settlements.newSettleDriver.Carrier();
			driverSettle.companyInfo.statementStartDate = dtpDriverSettleStartDate.Value.ToString("MM/dd/yyyy");
			driverSettle.companyInfo.statementEndDate = dtpDriverSettleEndDate.Value.ToString("MM/dd/yyyy");
			// The "Preview" mode passed to the document builder separates this from the email and
			// finalize runs.
			driverSettle.companyInfo.statePreviewOrEmailOrFinalize = "Preview";
			string file_path = newSettleDriver.settleDriverDocument(driverSettle, truckInfo);
			string docViewerWord = file_path;
			ManageDocuments.documentDisplaySetup docSetup = new ManageDocuments.documentDisplaySetup
			{
				deptNumber = department,
				deptName = "Driver Settlement",
				MC_Number = Helper.carrier.Item1,
				docDestination = Helper.doc_Destination,
				file_path = docViewerWord,
				showDeleteButton = "No",
				showDocRenameControls = false,
				showDocSelectionControls = "No",
				id_number = driverSettle.driver.DriverNumber
			};
			ManageDocuments.docViewerNewDoc(docSetup);
		}

		private void btnDriverSettlementFinalize_Click(object sender, EventArgs e)
		{
			// The exclude-YTD choice is copied into shared Helper state before finalizing so the
			// finalize path can read it.
			Helper.ExcludeYearToDate = checkBoxExcludeYTD.Checked;
			driverEmailOrFinalize("Finalized");
		}

		/// <summary>
		/// Escapes a value for use inside a single-quoted MySQL literal. Null comes back as null,
		/// which string concatenation then writes as empty text.
		/// </summary>
		private static string sqlSafe(string value)
		{
			return (value == null) ? null : MySqlHelper.EscapeString(value);
		}
	}
}
