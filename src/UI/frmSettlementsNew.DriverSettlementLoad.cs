/*
 * Builds the driver settlement tab for the driver in driver_SelectedForSettlement. It fetches a
 * settlement object through driverSettlement and marks which loads and expenses fall inside the
 * chosen date range. It then finds the driver's truck and that truck's owner, binds eight grids to
 * the settlement's lists, and styles and lays out those grids. The truckInfo field and the
 * lblSelectedDriverAndStatementDates label hold state between calls, and the result is kept in
 * driverSettle. isUpdatingOrGettingData stays true for the whole run and is reset in the finally
 * block, which also shows or hides controls depending on whether the driver was found.
 */
using Azure;
using HtmlAgilityPack;
using IronOcr;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ELNEBEX.BusinessLogic.formats;
using static ELNEBEX.BusinessLogic.settlements.newSettleDriver;
using ELNEBEX.DataAccess;
using PdfPrintingNet;
using Syncfusion.Data.Extensions;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Speech.Synthesis;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.settlements.newSettleDriver.recurringExpense;
using Microsoft.Web.WebView2.WinForms;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace ELNEBEX.UI
{
    public partial class frmSettlementsNew : MetroForm
    {
        /// <summary>
        /// Loads and displays the settlement for the driver in driver_SelectedForSettlement. Any
        /// exception is shown in a message box and ends the method, but the finally block still
        /// runs. That block reapplies visibility, row colours and the isUpdatingOrGettingData
        /// reset, so the tab ends in a consistent state whether the load succeeded, found no
        /// driver, or failed.
        /// </summary>
        public void get_driverSettle()
        {
            // Every grid on the tab. The list is walked several times: to make grids editable
            // before rebinding, to apply the shared style, and to clear selections, both in the
            // body and in the finally block.
            List<DataGridView> allDgvs = new List<DataGridView> { driverSettleLoads, driverSettleExpenses, driverSettleStatements, driverSettleRecurringExpenses, driverSettleFuelCards, driverSettleNotes, dgvDriverSettleSummary, dgvTrucksInvolved };
            try
            {
                // Held true for the whole load and cleared only at the end of the finally block,
                // so it resets even when an exception ends the method early.
                isUpdatingOrGettingData = true;

                if (!isDriverSettlement) { isDriverSettlement = true; }

                string driverNumber = "";
                string owner_number = "";

                // The owner number comes from textBox36 only when that box is visible and holds
                // non-blank text. In every other case the carrier's first item is used.
                if (textBox36.Visible && !string.IsNullOrWhiteSpace(textBox36.Text))
                {
                    owner_number = textBox36.Text;
                }
                else
                {
                    owner_number = Helper.carrier.Item1;
                }

                // The driver number always comes from the driver_SelectedForSettlement field, not
                // from any control on this tab.
                driverNumber = driver_SelectedForSettlement;

                List<Button> buttons = new List<Button>();
                buttons.Add(btnDriverSettlementView);
                buttons.Add(btnDriverSettlementFinalize);
                buttons.Add(btnEditDriverPercentage);
                buttons.Add(btnViewAllLoadsAndExpenses);
                buttons.Add(btnAddNewExpense);
                buttons.Add(btnLoadAdjustmentEnter);
                buttons.Add(btnCalculateLoanPayments);
                buttons.Add(btnViewDepositBalance2);
                buttons.Add(btnDriverSettleDelete2);

                // The same navy and light-grey colour pair is applied to each of the nine menu
                // buttons on every load.
                foreach (var Button in buttons)
                {
                    Button.BackColor = appColors.lightNavy2;
                    Button.ForeColor = appColors.lightLightGrayText;
                }

                groupBoxDriverSettleMenu.BackColor = appColors.lightLightGray;

                // A placeholder summary table with 21 zero-valued rows and a label, possible value
                // and selected value per row. It is bound only when the driver is not found. In
                // the found branch it is bound briefly and then replaced by the settlement's own
                // summary.
                DataTable loaded = new DataTable();
                loaded.Columns.Add("Headers",typeof(string));
                loaded.Columns.Add("Values", typeof(Double));
                loaded.Columns.Add("ValuesSelected", typeof(Double));
                loaded.Rows.Add("Gross Amount: (0 Loads)", 0, 0);
                loaded.Rows.Add("Income Adjustments: (0)", 0, 0);
                loaded.Rows.Add("ADJUSTED GROSS AMOUNT:", 0, 0);
                loaded.Rows.Add("Carrier Fee:", 0, 0);
                loaded.Rows.Add("GROSS PAYABLE:", 0, 0);
                loaded.Rows.Add("less Fuel (0):", 0, 0);
                loaded.Rows.Add("less DEF (0):", 0, 0);
                loaded.Rows.Add("less Insurance (0):", 0, 0);
                loaded.Rows.Add("less ELD (0):", 0, 0);
                loaded.Rows.Add("less Transaction Fee (0):", 0, 0);
                loaded.Rows.Add("less Other:", 0, 0);
                loaded.Rows.Add("INCOME OVER EXPENSES", 0, 0);
                loaded.Rows.Add("Owner's Share (50.00%)", 0, 0);
                loaded.Rows.Add("Owner Only", 0, 0);
                loaded.Rows.Add("Owner Only_Refund", 0, 0);
                loaded.Rows.Add("Driver Only", 0, 0);
                loaded.Rows.Add("Driver Only_Refund", 0, 0);
                loaded.Rows.Add("less Driver Advances:", 0, 0);
                loaded.Rows.Add("add Driver Refunds:", 0, 0);
                loaded.Rows.Add("OWNER NET SETTLEMENT", 0, 0);
                loaded.Rows.Add("DRIVER NET SETTLEMENT", 0, 0);

                List<driverSettleLoads> loadsData = new List<driverSettleLoads>();
                List<driverSettleExpenses> expensesData = new List<driverSettleExpenses>();
                List<driverSettlements> stmData = new List<driverSettlements>();
                List<recurringExpense> recExpenses = new List<recurringExpense>();
                List<fuelCards> fuelCards = new List<fuelCards>();
                List<driverNotes> driverNotes = new List<driverNotes>();

                // One timestamp is taken once and used both for the lookup and as the statement
                // date stored on the result, so the two cannot differ by the time the call takes.
                DateTime nowStatementDate = DateTime.Now;

                var driver = driverSettlement(driverNumber, owner_number, nowStatementDate);
                driver.SettlementStatementDateToUse = nowStatementDate;
                string driverOwnerNumber = "";
                string driverOwnersName = "";
                string driverOwnersPhone = "";

                // isFound decides between the full build below and the empty-grid branch, which
                // labels the tab "Driver Not Found!". The finally block later checks for that
                // label text.
                if (driver.isFound)
                {
                    // Only loads whose status equals "delivered", ignoring case, count here. A
                    // load with a null status is skipped because the null-conditional call yields
                    // null, which never equals the string.
                    List<string> uniqueLoadsTrucks = driver.Loads.Where(load => load.Status?.ToLower() == "delivered").Select(load => load.Load_Number).ToList();

                    // Groups the rows of all_loads_now for those delivered loads by LoadTruck,
                    // giving one entry per distinct truck with only tr_number filled. For example,
                    // five delivered loads spread over two trucks give two rows in the trucks
                    // grid.
                    var loadInfo = all_loads_now.AsEnumerable().Where(loadRow => uniqueLoadsTrucks.Contains(loadRow["LoadNumber"].ToString())).GroupBy(loadRow => loadRow["LoadTruck"].ToString()).Select(g => new get_owner_info_from_truck_number { tr_number = g.Key }).ToList();

                    // truckInfo is kept between calls, so it is filled from the first involved
                    // truck only when it is still blank. A truck set earlier is kept.
                    if (loadInfo.Count > 0 && string.IsNullOrWhiteSpace(truckInfo))
                    {
                        truckInfo = loadInfo[0].tr_number;
                    }

                    dgvTrucksInvolved.EnableHeadersVisualStyles = false;
                    dgvTrucksInvolved.DataSource = loadInfo;
                    dgvTrucksInvolved.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    // Each header tweak is guarded because the grid's columns are generated from
                    // whatever properties the bound type exposes. The fill weights 15, 15 and 70
                    // split the grid's width in those proportions.
                    if (dgvTrucksInvolved.Columns.Contains("tr_number"))
                    {
                        dgvTrucksInvolved.Columns["tr_number"].HeaderText = "Truck Number";
                        dgvTrucksInvolved.Columns["tr_number"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvTrucksInvolved.Columns["tr_number"].FillWeight = 15;
                    }
                    if (dgvTrucksInvolved.Columns.Contains("owner_number"))
                    {
                        dgvTrucksInvolved.Columns["owner_number"].HeaderText = "Owner Number";
                        dgvTrucksInvolved.Columns["owner_number"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvTrucksInvolved.Columns["owner_number"].FillWeight = 15;
                    }
                    if (dgvTrucksInvolved.Columns.Contains("owner_info"))
                    {
                        dgvTrucksInvolved.Columns["owner_info"].HeaderText = "Owner Contact Info";
                        dgvTrucksInvolved.Columns["owner_info"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgvTrucksInvolved.Columns["owner_info"].FillWeight = 70;
                    }

                    // The label holds "driver|start|end". Once it has three parts, the existing
                    // date pickers define the selection. If it is empty or shorter, the else
                    // branch seeds the pickers and writes the label.
                    string[] dates = lblSelectedDriverAndStatementDates.Text.Split('|');

                    if (lblSelectedDriverAndStatementDates.Text != "" && dates.Length > 2)
                    {
                        // Marks each load as selected when its LoadDate lies inside the picker
                        // range, both ends included. The comparison uses the full DateTime values,
                        // including any time of day the pickers carry.
                        foreach (var v in driver.Loads)
                        {
                            if (v.LoadDate >= dtpDriverSettleStartDate.Value && v.LoadDate <= dtpDriverSettleEndDate.Value)
                            {
                                v.Select = true;
                            }
                            else
                            {
                                v.Select = false;
                            }
                        }
                        // Expenses use the same inclusive range rule on their Date, so loads and
                        // expenses are selected consistently.
                        foreach (var v in driver.Expenses)
                        {
                            if (v.Date >= dtpDriverSettleStartDate.Value && v.Date <= dtpDriverSettleEndDate.Value)
                            {
                                v.Select = true;
                            }
                            else
                            {
                                v.Select = false;
                            }
                        }


                    }

                    else
                    {
                        // On the first load for a driver, the range runs from the driver's last
                        // settlement date to yesterday. Writing the label here makes later calls
                        // take the branch above and keep any range the user has changed.
                        dtpDriverSettleStartDate.Value = driver.Last_Settlement_Date;
                        dtpDriverSettleEndDate.Value = DateTime.Now.AddDays(-1);
                        lblSelectedDriverAndStatementDates.Text = driver.driver.DriverNumber + "|" + dtpDriverSettleStartDate.Value.ToString("yyyy-MM-dd") + "|" + dtpDriverSettleEndDate.Value.ToString("yyyy-MM-dd");
                    }

                    dgvDriverSettleSummary.DataSource = loaded;

                    dgvDriverSettleSummary.DataSource = driver.settlementSummary;                    

                    // The found settlement becomes the form-wide driverSettle that the grids below
                    // bind to and the finally block inspects.
                    driverSettle = driver;

                    // Fallback search for a truck when none came from all_loads_now. It checks
                    // master loads for this driver's loads whose status contains "deliver", newest
                    // first, and takes the first truck that is neither blank nor "UNASSIGNED".
                    if (string.IsNullOrWhiteSpace(truckInfo))
                    {
                        List<string> loadNumbers = driver.Loads.Where(a => a.Status?.ToLower().Contains("deliver") == true).Select(a => a.Load_Number).ToList();

                        foreach (DataRow row in Helper.master_Loads.Select($"LoadNumber IN('{string.Join("','", loadNumbers)}')", "LoadDate DESC"))
                        {
                            string lTruck = row["LoadTruck"].ToString();
                            if (!string.IsNullOrWhiteSpace(lTruck) && lTruck != "UNASSIGNED")
                            {
                                truckInfo = lTruck;
                                break;
                            }
                        }
                        // If the cached loads yield no truck, the database is asked for this
                        // carrier's and this driver's most recent load with an assigned truck.
                        // Single quotes in both values are doubled before they are placed in the
                        // SQL text.
                        if (truckInfo == "")
                        {
                            DataTable defResult = getData.get_dt("SELECT LoadTruck FROM tblLoads1 WHERE LoadThisCo" +
                            $" = '{Helper.carrier.Item1?.Replace("'", "''")}' AND LoadDriver1 = '" +
                            $"{driver_SelectedForSettlement?.Replace("'", "''")}' AND NOT(LoadTruck) = 'UNASSIGNED' ORDER BY LoadDate DESC LIMIT 1");
                            if (defResult.Rows.Count > 0)
                            {
                                truckInfo = defResult.Rows[0]["LoadTruck"].ToString();
                            }
                        }
                    }

                    // A pay rate below 1 (shown by P2 as under 100.00%) triggers the owner lookup:
                    // the truck's OwnerID row in master_Trucks, then that owner's name and
                    // formatted phone from master_Owners. A rate of exactly 1 hides the
                    // assign-owner box.
                    if (driver.driver.DriverPayPercent < 1)
                    {
                        DataRow[] rows = Helper.master_Trucks.Select($"TrNumber = '{truckInfo}'");
                        if (rows.Count() > 0)
                        {
                            driverOwnerNumber = rows[0]["OwnerID"].ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(driverOwnerNumber))
                        {
                            DataRow[] ownerData = Helper.master_Owners.Select($"sStaffNumber = '{driverOwnerNumber}'");
                            if (ownerData.Count() > 0)
                            {

                                DataRow ownerDatum = ownerData[0];
                                driverOwnersName = ownerDatum["sFirstName"].ToString() + " " + ownerDatum["sLastName"].ToString();
                                driverOwnersPhone = format.phoneFormat(ownerDatum["sPhone"].ToString());
                            }
                        }

                        // Setting SelectedValue is wrapped so that an exception clears the combo's
                        // text instead of ending the load. The assign-owner box is then shown on
                        // top.
                        try
                        {
                            comboBoxOwners.SelectedValue = driverOwnerNumber;
                        }
                        catch
                        {
                            comboBoxOwners.Text = "";
                        }
                        groupBoxAssignOwner.Visible = true;
                        groupBoxAssignOwner.BringToFront();
                    }
                    else
                    {
                        groupBoxAssignOwner.Visible = false;
                    }

                    // Grids and their columns are made editable and allowed to add rows before
                    // rebinding. The styling loop later sets AllowUserToAddRows back to false and
                    // makes every column except Select read-only.
                    foreach (DataGridView item in allDgvs)
                    {
                        try
                        {
                            item.ReadOnly = false;
                            item.AllowUserToAddRows = true;
                            foreach (DataGridViewColumn column in item.Columns)
                            {
                                column.ReadOnly = false;
                            }
                        }
                        catch { }

                    }

                    // Each grid is first bound to an empty list and then to the settlement's own
                    // list, so the second assignment is what the user sees and what columns are
                    // generated from.
                    driverSettleLoads.DataSource = loadsData;
                    driverSettleExpenses.DataSource = expensesData;
                    driverSettleStatements.DataSource = stmData;
                    driverSettleRecurringExpenses.DataSource = recExpenses;
                    driverSettleFuelCards.DataSource = fuelCards;
                    driverSettleNotes.DataSource = driverNotes;
                    driverSettleLoads.DataSource = driverSettle.Loads;
                    driverSettleExpenses.DataSource = driverSettle.Expenses;
                    driverSettleStatements.DataSource = driverSettle.Settlements;
                    // Only recurring expenses whose EndDate is today or later are listed. An
                    // expense that ended yesterday is dropped from the grid, while
                    // driverSettle.recurring_expenses itself keeps it.
                    driverSettleRecurringExpenses.DataSource = driverSettle.recurring_expenses.Where(a => a.EndDate.Date >= DateTime.Today.Date).ToList();
                    driverSettleFuelCards.DataSource = driverSettle.fuel_cards;
                    driverSettleNotes.DataSource = driverSettle.Notes;
                    lblTruckNumberSettle2.Text = truckInfo;
                    // The header line shows status, name, email and phone, then the pay plan and
                    // the pay rate as a percentage. For example, 0.5 shows as 50.00%.
                    lblDriverAdditionalInfoSettle.Text = $"{driver.driver.status} | {driver.driver.FullName} | {driver.driver.EmailAddress} | {driver.driver.CellPhone}\nPay Plan: {driver.driver.CurrentPayPlan}  |  Pay Rate:  {driver.driver.DriverPayPercent.ToString("P2")}";
                    // Sums Net_To_Driver over every load of the settlement, selected or not, and
                    // shows the load count beside it, e.g. "$ 1,250.00 (3)".
                    labelDriverSettleOtherInfo.Text = $"{driver.Loads.Sum(a => a.Net_To_Driver).ToString("$ #,##0.00")} ({driver.Loads.Count()})";
                    labelDriverSettleNetAfterFee.Text = driver.Next_Statement_YTD_Count_Number.ToString();

                }//end if(driver.isFound)

                else
                {
                    driverSettleLoads.DataSource = loadsData;
                    driverSettleExpenses.DataSource = expensesData;
                    driverSettleStatements.DataSource = stmData;
                    driverSettleRecurringExpenses.DataSource = recExpenses;
                    driverSettleFuelCards.DataSource = fuelCards;
                    driverSettleNotes.DataSource = driverNotes;
                    dgvDriverSettleSummary.DataSource = loaded;
                    // A fresh, empty settlement replaces the previous driver's data, so later code
                    // reading driverSettle does not show stale values.
                    driverSettle = new ELNEBEX.BusinessLogic.settlements.newSettleDriver();
                    lblDriverAdditionalInfoSettle.Text = "Driver Not Found!";
                    labelDriverSettleOtherInfo.Text = "";
                }


                // driverOwnerNumber is only set in the found branch when the pay rate is below 1
                // and the truck has an owner row. Otherwise a newline and space are appended
                // instead of the owner line.
                if (!string.IsNullOrWhiteSpace(driverOwnerNumber))
                {
                    lblDriverAdditionalInfoSettle.Text += $"\nTRUCK OWNER:  #: {driverOwnerNumber}   Name: {driverOwnersName}   Phone: {driverOwnersPhone}";
                }
                else
                {
                    lblDriverAdditionalInfoSettle.Text += "\n ";
                }

                if (driverSettleRecurringExpenses.Columns.Contains("EndDate"))
                { driverSettleRecurringExpenses.Columns["EndDate"].DefaultCellStyle.Format = "M/d/yyyy"; }

                // Every grid gets a 40-pixel header that cannot be resized. The layout arithmetic
                // at the end of the method adds fixed row space to this header height.
                int colHeaderHeight = 40;
                foreach (DataGridView driverSettleDGV in allDgvs)
                {
                    driverSettleDGV.EnableHeadersVisualStyles = false;
                    driverSettleDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                    driverSettleDGV.ColumnHeadersHeight = colHeaderHeight;
                    driverSettleDGV.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                    driverSettleDGV.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                    driverSettleDGV.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                    driverSettleDGV.DefaultCellStyle.BackColor = Color.LightSkyBlue;
                    driverSettleDGV.GridColor = Color.WhiteSmoke;

                    driverSettleDGV.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                    driverSettleDGV.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                    driverSettleDGV.BackgroundColor = Color.LightSkyBlue;
                    driverSettleDGV.AllowUserToAddRows = false;
                    driverSettleDGV.RowHeadersVisible = false;
                    driverSettleDGV.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                    driverSettleDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    driverSettleDGV.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                    driverSettleDGV.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                    driverSettleDGV.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
                    driverSettleDGV.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    driverSettleDGV.ReadOnly = false;

                    //expense columns
                    foreach (DataGridViewColumn cd in driverSettleDGV.Columns)
                    {
                        format_dgv_column_for_click_actions(cd, driverSettleDGV.DefaultCellStyle.ForeColor, driverSettleDGV.DefaultCellStyle.BackColor);
                        if (cd.Name == "Select")
                        {
                            cd.ReadOnly = false;
                        }
                        else
                        {
                            cd.ReadOnly = true;
                        }
                    }
                }//end {-foreach for styling the dgvs}

                //styling driver summary dgv
                if (dgvDriverSettleSummary.Rows != null && dgvDriverSettleSummary.Rows.Count > 0)
                {
                    dgvDriverSettleSummary.Height = dgvDriverSettleSummary.ColumnHeadersHeight + (dgvDriverSettleSummary.Rows[0].Height * 22);
                }
                else
                {
                    dgvDriverSettleSummary.Height = dgvDriverSettleSummary.ColumnHeadersHeight + 484;
                }
                dgvDriverSettleSummary.AllowUserToAddRows = false;
                // The summary is assumed to have exactly three columns: label, possible value and
                // selected value. Both amount columns are formatted as currency and right-aligned.
                dgvDriverSettleSummary.Columns[0].FillWeight = 185;
                dgvDriverSettleSummary.Columns[1].DefaultCellStyle.Format = dgvDriverSettleSummary.Columns[2].DefaultCellStyle.Format = "C2";
                dgvDriverSettleSummary.Columns[1].DefaultCellStyle.Alignment = dgvDriverSettleSummary.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvDriverSettleSummary.ReadOnly = true;
                dgvDriverSettleSummary.Columns[2].DefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                dgvDriverSettleSummary.Columns[0].DefaultCellStyle.Font = new Font(Helper.font_name, 9.5f, FontStyle.Bold);
                dgvDriverSettleSummary.Columns[0].HeaderText = "";
                dgvDriverSettleSummary.Columns[1].HeaderText = "Possible Settlement";
                dgvDriverSettleSummary.Columns[2].HeaderText = "Selected Settlement";
                // Fill weights that match loadColumnsToShow by index, 17 entries each. For
                // example, Load_Number is at index 2 there, so it gets colWidths[2], which is 40.
                string strColWidths = "20,50,40,70,70,70,20,20,25,20,20,20,30,30,18,25,15";
                List<int> colWidths = strColWidths.Split(',').Select(c => int.Parse(c)).ToList();


                List<string> loadColumnsToShow = "Select,Load_Dates,Load_Number,Broker_Name,Pick_Up,Delivery,Loaded_Miles,Empty_Miles,Status,Load_Detention,Load_TONU,Invoice_Number,Invoice_Amount,Load_Amount,Dispatch_Percent,Net_To_Driver,Edit".Split(',').ToList();

                List<string> loadColumnsToStyleMoney = "Load_Amount,Load_Detention,Load_TONU,Load_Total,Net_To_Driver,Invoice_Amount".Split(',').ToList();
                List<string> loadColumnsToStylePercent = "Dispatch_Percent".Split(',').ToList();

                // Expense columns and their fill weights are parallel lists of 13. For example,
                // Expense is at index 4 and gets 47, and Amount is at index 5 and gets 24.
                List<string> expenseColumnsToShow = "Select,Driver_Only,Date,Card_Number,Expense,Amount,Refund,Vendor_Name,Vendor_Location,Chart_of_Acc,Edit,Delete,ToOwner".Split(',').ToList();
                List<int> expenseColumnsWidths = "20,20,26,20,47,24,24,50,50,15,18,22,24".Split(',').Select(c => int.Parse(c)).ToList();
                List<string> expenseColumnsToStyleMoney = "Amount,Claims,Refund".Split(',').ToList();



                for (int i = 0; i < driverSettleLoads.Columns.Count; i++)
                {
                    var col = driverSettleLoads.Columns[i];
                    // Headers come from property names with underscores replaced, so
                    // "Net_To_Driver" is shown as "Net To Driver".
                    col.HeaderText = col.Name.Replace("_", " ");
                    if (loadColumnsToStyleMoney.Contains(col.Name))
                    {
                        col.DefaultCellStyle.Format = "C2";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    // Any column whose name contains "Empty_", such as Empty_Miles, is
                    // right-aligned without a currency format.
                    if (col.Name.Contains("Empty_"))
                    {
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    // Dispatch_Percent is shown as a percentage with two decimals, so 0.1 is
                    // displayed as 10.00%.
                    if (loadColumnsToStylePercent.Contains(col.Name))
                    {
                        col.DefaultCellStyle.Format = "P2";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    // Columns not named in the show list are hidden. Their fill weight is never
                    // set, so it does not affect the width split among the visible ones.
                    if (loadColumnsToShow.Contains(col.Name))
                    {
                        col.Visible = true;
                        col.FillWeight = colWidths[loadColumnsToShow.IndexOf(col.Name)];
                    }
                    else { col.Visible = false; }
                    format_dgv_column_for_click_actions(col, driverSettleLoads.DefaultCellStyle.ForeColor, driverSettleLoads.DefaultCellStyle.BackColor);

                }
                for (int i = 0; i < driverSettleExpenses.Columns.Count; i++)
                {
                    var col = driverSettleExpenses.Columns[i];
                    col.HeaderText = col.Name.Replace("_", " ");
                    if (expenseColumnsToStyleMoney.Contains(col.Name))
                    {
                        col.DefaultCellStyle.Format = "C2";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    if (expenseColumnsToShow.Contains(col.Name))
                    {
                        col.FillWeight = expenseColumnsWidths[expenseColumnsToShow.IndexOf(col.Name)];

                        // ToOwner and Driver_Only appear only when the pay rate is below 1, and
                        // then Driver_Only is made editable. At exactly 1 both are hidden. Any
                        // other case, including a null driver, leaves them visible.
                        List<string> colsFornotOwnerOperator = new List<string> { "ToOwner", "Driver_Only" };
                        if (driver?.driver?.DriverPayPercent < 1 && colsFornotOwnerOperator.Contains(col.Name))
                        {
                            col.Visible = true;
                            if (col.Name == "Driver_Only")
                            {
                                col.ReadOnly = false;
                            }
                        }
                        else if (driver?.driver?.DriverPayPercent == 1 && colsFornotOwnerOperator.Contains(col.Name))
                        {
                            col.Visible = false;
                        }
                        else
                        {
                            col.Visible = true;
                        }
                    }
                    else
                    {
                        col.Visible = false;

                    }
                    format_dgv_column_for_click_actions(col, driverSettleExpenses.DefaultCellStyle.ForeColor, driverSettleExpenses.DefaultCellStyle.BackColor);
                }

                List<string> driverSettleStmtColumnsToShow = "Doc_Title,Doc_Date,Delete,View".Split(',').ToList();
                // Headers match driverSettleStmtColumnsToShow by index. The trailing commas give
                // Delete and View empty headers, so "Doc_Date" is shown as "Doc Date" with a fill
                // weight of 55.
                List<string> driverSettleStmtInfo = "Doc Title,Doc Date,,".Split(',').ToList();
                List<int> driverSettleStmtWidths = "90,55,50,50".Split(',').Select(i => int.Parse(i)).ToList();

                for (int i = 0; i < driverSettleStatements.Columns.Count; i++)
                {
                    var col = driverSettleStatements.Columns[i];
                    if (driverSettleStmtColumnsToShow.Contains(col.Name))
                    {
                        col.Visible = true;
                        col.HeaderText = driverSettleStmtInfo[driverSettleStmtColumnsToShow.IndexOf(col.Name)];
                        col.FillWeight = driverSettleStmtWidths[driverSettleStmtColumnsToShow.IndexOf(col.Name)];
                    }
                    else
                    {
                        col.Visible = false;

                    }
                    format_dgv_column_for_click_actions(col, driverSettleStatements.DefaultCellStyle.ForeColor, driverSettleStatements.DefaultCellStyle.BackColor);

                }

                List<string> driverSettleFuelColumnsToShow = "Card_Number,Card_By,Edit,Refresh".Split(',').ToList();

                // Whenever any listed column is met, all four named fuel-card columns are
                // configured by name. So each of Card_Number, Card_By, Edit and Refresh must
                // exist, or the indexing throws.
                foreach (DataGridViewColumn col in driverSettleFuelCards.Columns)
                {
                    if (driverSettleFuelColumnsToShow.Contains(col.Name))
                    {
                        col.Visible = true;

                        driverSettleFuelCards.Columns["Card_Number"].FillWeight = 90;
                        driverSettleFuelCards.Columns["Card_By"].FillWeight = 200;
                        // The provider header shows the card count with a plural only when needed:
                        // one card gives "(1 card)", three give "(3 cards)", and a null list
                        // counts as zero.
                        int countCards = driverSettle.fuel_cards == null ? 0 : driverSettle.fuel_cards.Count;
                        driverSettleFuelCards.Columns["Card_By"].HeaderText = $"Card Provider \n({countCards} card{(countCards == 1 ? "" : "s")})";
                        driverSettleFuelCards.Columns["Card_Number"].HeaderText = "Card Number";


                        driverSettleFuelCards.Columns["Edit"].HeaderText = "";
                        driverSettleFuelCards.Columns["Edit"].FillWeight = 60;

                        driverSettleFuelCards.Columns["Refresh"].HeaderText = "";
                        driverSettleFuelCards.Columns["Refresh"].FillWeight = 85;
                    }
                    else
                    {
                        col.Visible = false;

                    }
                }

                // Notes get fixed fill weights of 80, 14, 5 and 10 and friendlier headers. The
                // click-action formatting is applied only to these visible columns.
                List<string> driverSettleNoteColumnsToShows = "NoteText,dateSubmitted,forPrint,Add_New".Split(',').ToList();


                foreach (DataGridViewColumn col in driverSettleNotes.Columns)
                {

                    if (driverSettleNoteColumnsToShows.Contains(col.Name))
                    {
                        col.Visible = true;
                        if (col.Name == "NoteText")
                        {
                            col.FillWeight = 80;
                            col.HeaderText = "Notes";
                        }

                        if (col.Name == "dateSubmitted")
                        {
                            col.FillWeight = 14;
                            col.HeaderText = "Date Entered";
                        }
                        if (col.Name == "forPrint")
                        {
                            col.FillWeight = 5;
                            col.HeaderText = "Print";
                        }
                        if (col.Name == "Add_New")
                        {
                            col.FillWeight = 10;
                            col.HeaderText = "";
                        }
                        format_dgv_column_for_click_actions(col, driverSettleNotes.DefaultCellStyle.ForeColor, driverSettleNotes.DefaultCellStyle.BackColor);

                    }
                    else
                    {
                        col.Visible = false;

                    }
                }
                // When the settlement has an empty notes list, a yellow "add new" label is placed
                // inside the notes grid. Its right edge sits 2 pixels left of the grid's right
                // edge, just below the header row.
                if (driverSettle.Notes != null && driverSettle.Notes.Count < 1)
                {
                    lblNotesAddNew.Visible = true;

                    lblNotesAddNew.Left = (driverSettleNotes.Left - 2) - (lblNotesAddNew.Width) + driverSettleNotes.Width;
                    lblNotesAddNew.Top = driverSettleNotes.Top + driverSettleNotes.ColumnHeadersHeight + 2;
                    lblNotesAddNew.Font = new Font(Helper.font_name_black, 8, FontStyle.Bold);
                    lblNotesAddNew.ForeColor = Color.DarkRed;
                    lblNotesAddNew.BackColor = Color.Yellow;
                    lblNotesAddNew.BorderStyle = BorderStyle.None;


                }
                else
                {
                    lblNotesAddNew.Visible = false;
                }

                List<string> recurringToShow = "DueDate,dSelectExpenseType,dExpenseFor,dExpenseAmount,ExpenseFrequency,StartDate,EndDate,Edit".Split(',').ToList();
                List<string> recurringColNames = "Due Date,Recurring Expense Description,Vendor,Amount,Frequency,Start Date,End Date,".Split(',').ToList();
                List<int> recurringColWidths = "40,140,120,66,66,70,70,45".Split(',').Select(c => int.Parse(c)).ToList();

                // Headers and fill weights come from the parallel lists by index. For example,
                // dExpenseAmount at index 3 gets the header "Amount" and a weight of 66, and Edit
                // gets an empty header from the trailing comma.
                for (int i = 0; i < recurringToShow.Count; i++)
                {
                    string toShow = recurringToShow[i];

                    if (driverSettleRecurringExpenses.Columns.Contains(toShow))
                    {
                        driverSettleRecurringExpenses.Columns[toShow].HeaderText = recurringColNames[i];
                    }
                    if (driverSettleRecurringExpenses.Columns.Contains(toShow))
                    {
                        driverSettleRecurringExpenses.Columns[toShow].FillWeight = recurringColWidths[i];
                    }

                    // Unlike the two lines above, this call is not guarded by Columns.Contains, so
                    // every name in recurringToShow is expected to be a column of the bound type.
                    format_dgv_column_for_click_actions(driverSettleRecurringExpenses.Columns[toShow], driverSettleRecurringExpenses.DefaultCellStyle.ForeColor, driverSettleRecurringExpenses.DefaultCellStyle.BackColor);
                }

                // Visibility is decided by this second list, which holds the same eight names,
                // while the loop above only set headers and widths.
                List<string> driverSettleRecurringExpensesColumns = "dSelectExpenseType,dExpenseFor,dExpenseAmount,DueDate,StartDate,EndDate,ExpenseFrequency,Edit".Split(',').ToList();
                foreach (DataGridViewColumn col in driverSettleRecurringExpenses.Columns)
                {
                    if (driverSettleRecurringExpensesColumns.Contains(col.Name))
                    {
                        col.Visible = true;
                    }
                    else
                    {
                        col.Visible = false;
                    }
                    if (col.Name == "dExpenseAmount")
                    {
                        col.DefaultCellStyle.Format = "C2";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    if (col.Name == "DueDate")
                    {
                        // Due days are zero-padded to two digits, so 5 shows as "05" and 12 as
                        // "12".
                        col.DefaultCellStyle.Format = "0#";
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }

                // Clearing the selection after binding stops each grid from opening with its first
                // cell highlighted.
                foreach (DataGridView dgv in allDgvs)
                {
                    dgv.ClearSelection();
                }

                labelDriverSettleStartDate.ForeColor = labelDriverSettleEndDate.ForeColor = appColors.lightLightGrayText;

                groupBoxDateRangeDriver.BackColor = appColors.lightNavy2;
                lblDriverAdditionalInfoSettle.BackColor = appColors.lightNavy2;
                lblDriverAdditionalInfoSettle.ForeColor = appColors.lightLightGrayText;

                tabPageDriverSettlement.BackColor = appColors.lightLightGray;

                // Stacks the grids vertically with 3-pixel gaps: loads, then expenses, notes and
                // recurring expenses. With a 40-pixel header, the loads grid is 262 pixels tall
                // and expenses start 265 pixels below its top.
                driverSettleLoads.Height = driverSettleLoads.ColumnHeadersHeight + 220 + 2;
                driverSettleExpenses.Top = driverSettleLoads.Top + driverSettleLoads.Height + 3;
                driverSettleExpenses.Height = driverSettleExpenses.ColumnHeadersHeight + 308 + 2;
                // The statements grid sits beside the expenses grid at the same top and height.
                // Fuel cards likewise share the top and height of recurring expenses.
                driverSettleStatements.Height = driverSettleExpenses.Height;
                driverSettleStatements.Top = driverSettleExpenses.Top;

                driverSettleNotes.Top = driverSettleExpenses.Top + driverSettleExpenses.Height + 3;
                driverSettleNotes.Height = driverSettleNotes.ColumnHeadersHeight + 110 + 2;

                driverSettleRecurringExpenses.Top = driverSettleNotes.Top + driverSettleNotes.Height + 3;
                driverSettleRecurringExpenses.Height = driverSettleRecurringExpenses.ColumnHeadersHeight + 88 + 2;

                driverSettleFuelCards.Top = driverSettleRecurringExpenses.Top;
                driverSettleFuelCards.Height = driverSettleRecurringExpenses.Height;

                // Horizontal layout works leftward from the summary grid. Statements end 3 pixels
                // before the summary, and expenses stretch to end 3 pixels before statements. The
                // menu's Left is assigned twice, and only the second value stays.
                driverSettleStatements.Left = dgvDriverSettleSummary.Left - driverSettleStatements.Width - 3;
                driverSettleExpenses.Width = driverSettleStatements.Left - driverSettleExpenses.Left - 3;
                groupBoxDriverSettleMenu.Left = dgvDriverSettleSummary.Left - 3 - groupBoxDriverSettleMenu.Width;
                groupBoxDriverSettleMenu.Left = dgvDriverSettleSummary.Left - 1 - (groupBoxDriverSettleMenu.Width - dgvDriverSettleSummary.Width);

                dgvDriverSettleSummary.Top = 3 + driverSettleLoads.Top + driverSettleLoads.Height;
                groupBoxDriverSettleMenu.Top = driverSettleFuelCards.Top;

                driverSettleNotes.Width = driverSettleExpenses.Width;
                driverSettleFuelCards.Width = driverSettleNotes.Width - driverSettleFuelCards.Left + 7;

                // The trucks grid takes the statements grid's column and lines up with the top of
                // the notes grid.
                dgvTrucksInvolved.Top = driverSettleNotes.Top;
                dgvTrucksInvolved.Left = driverSettleStatements.Left;
                dgvTrucksInvolved.Width = driverSettleStatements.Width;

            }
            catch (Exception ex)
            {
                MessageBox.Show("The driver settlement could not be loaded:\n" + ex.Message, "Driver Settlement", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // The outcome is read back from the label text, so both the not-found branch and
                // any failure that left that text in place hide the settlement controls.
                if (lblDriverAdditionalInfoSettle.Text.Contains("Driver Not Found!"))
                {
                    showOrHideControlsDriverSettle(false);
                    lblDriverAdditionalInfoSettle.Visible = true;
                }
                else
                {
                    // Only a found driver gets the controls shown, the on-hold loads fetched, the
                    // selection colouring applied and the notes hint recomputed.
                    showOrHideControlsDriverSettle(true);
                    getLoadsOnHoldNow();

                    color_code_selection(driverSettleLoads, driverSettleExpenses);

                    foreach (DataGridView dgv in allDgvs)
                    {
                        dgv.ClearSelection();
                    }
                    if (driverSettle != null && driverSettle.Notes != null && driverSettle.Notes.Count < 1)
                    {
                        lblNotesAddNew.Visible = true;
                    }
                    else
                    {
                        lblNotesAddNew.Visible = false;
                    }

                    // The assign-owner box is hidden again when the driver is paid 1 (100%) or has
                    // no pay plan, overriding what the body set.
                    if (driverSettle.driver.DriverPayPercent == 1 || string.IsNullOrWhiteSpace(driverSettle.driver.CurrentPayPlan))
                    {
                        groupBoxAssignOwner.Visible = false;
                    }
                }

                // Runs in every case. Any load whose status is not "delivered" gets a light-green
                // status cell, and delivered ones keep the grid's default background.
                foreach (DataGridViewRow row in driverSettleLoads.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        if (row.Cells["Status"].Value.ToString().ToLower() != "delivered")
                        {
                            row.Cells["Status"].Style.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            row.Cells["Status"].Style.BackColor = driverSettleLoads.DefaultCellStyle.BackColor;
                        }
                    }
                }

                // Cleared last, after all restyling, so the flag stays true for everything this
                // method does.
                isUpdatingOrGettingData = false;
            }
        }//end of get_driverSettle
    }
}
