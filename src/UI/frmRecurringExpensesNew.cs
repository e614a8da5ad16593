/*
 * Shows the current carrier's active recurring expenses in an editable grid, checks cell edits,
 * and saves or ends a group of expenses when its Edit or Delete cell is clicked. Loading and every
 * save run the same refresh, which queries the rows, binds them and sets which columns show and
 * their headers. The begin-edit handler records a row index for the validation handler to use. The
 * validation handler records failed cells in a shared dictionary, and the style handler paints
 * those cells red. Cell edits change only the bound row objects, so nothing reaches the database
 * until that row's Edit cell is clicked.
 */
using static ELNEBEX.BusinessLogic.settlements.newSettleDriver;
using ELNEBEX.DataAccess;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmRecurringExpensesNew : Syncfusion.Windows.Forms.MetroForm
    {
        /// <summary>
        /// Keys are (grid row index minus one, column mapping name). Only a key's presence counts:
        /// the style handler checks ContainsKey, and every stored value is true.
        /// </summary>
        private Dictionary<(int, string), bool> invalidCells;
        private IContainer components;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridRecurringExpenses;
        /// <summary>
        /// Stays -1 until the first edit begins, so failures recorded before then are keyed to row
        /// -1.
        /// </summary>
        private int RowIndex_ = -1;
        public frmRecurringExpensesNew()
        {
            this.InitializeComponent();
            this.CaptionBarHeight = 40;
            this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new Font("Segoe UI", 12, FontStyle.Bold);
            this.Text = "ELNEBEX Version " + Helper.version_ + "   :   Recurring Expenses";
            this.BackColor = Color.LightSlateGray;
            sfDataGridRecurringExpenses.CurrentCellValidating += SfDataGridRecurringExpenses_CurrentCellValidating;
            sfDataGridRecurringExpenses.QueryCellStyle += SfDataGridRecurringExpenses_QueryCellStyle;
            sfDataGridRecurringExpenses.CurrentCellBeginEdit += SfDataGridRecurringExpenses_CurrentCellBeginEdit;
            this.invalidCells = new Dictionary<(int, string), bool>();
        }

        private void SfDataGridRecurringExpenses_CurrentCellBeginEdit(object sender, CurrentCellBeginEditEventArgs e)
        {
            // Subtracting one gives the same row numbering as the style handler's e.RowIndex - 1,
            // so keys written here match the cells painted there.
            RowIndex_ = e.DataRow.Index - 1;
        }

        private void frmRecurringExpensesNew_Load(object sender, EventArgs e)
        {
            // The grid gets its data before clicks are handled, because CellClick is only
            // subscribed after the first refresh.
            UpdateAndRefreshSFDG();
            sfDataGridRecurringExpenses.CellClick += SfDataGridRecurringExpenses_CellClick;
        }

        private void SfDataGridRecurringExpenses_CurrentCellValidating(object sender, CurrentCellValidatingEventArgs e)
        {
            // Flag to indicate if the validation passes
            bool valid = true;
            string errorMessage = String.Empty;

            // The row object supplies the other field's value for the cross-field DriverID and
            // AllDrivers checks.
            recurringExpense rowData = (e.RowData as recurringExpense);

            int rowIndex = RowIndex_;
            string columnMappingName = e.Column.MappingName;

            (int, string) cell;

            if (columnMappingName == "dExpenseAmount")
            {
                // Text that doesn't parse fails, and so does zero. For example, "-5" parses to -5,
                // which is not above 0, so the cell fails.
                if (!double.TryParse(e.NewValue?.ToString(), out double expenseAmount) || expenseAmount <= 0)
                {
                    valid = false;
                    errorMessage = "Expense Amount must be a positive number.";
                }
            }
            else if (columnMappingName == "dExpenseDate")
            {
                if (DateTime.TryParse(e.NewValue?.ToString(), out DateTime expenseDate))
                {
                    // The value is compared with the full current time, so a later time today also
                    // counts as the future.
                    if (expenseDate > DateTime.Now)
                    {
                        valid = false;
                        errorMessage = "Expense Date cannot be in the future.";
                    }
                }
                else
                {
                    valid = false;
                    errorMessage = "Invalid date format.";
                }
            }
            else if (columnMappingName == "DriverID")
            {
                // When the value is null, IsNullOrWhiteSpace is true and short-circuits, so the
                // second ToString call is never reached. A missing driver passes only when the
                // row's AllDrivers is "Yes".
                if ((string.IsNullOrWhiteSpace(e.NewValue?.ToString()) || e.NewValue.ToString() == "Not Valid") && rowData.AllDrivers != "Yes")
                {
                    valid = false;
                    errorMessage = "Driver ID is required.";
                }
            }
            else if (columnMappingName == "AllDrivers")
            {
                // This checks the driver stored in the row, not a new value. AllDrivers is free to
                // change while a driver is set, but without a driver it must become "Yes".
                if (string.IsNullOrWhiteSpace(rowData.DriverID) || rowData.DriverID == "Not Valid")
                {
                    if(e.NewValue?.ToString() != "Yes")
                    {
                        valid = false;
                        errorMessage = "If Driver ID Not Valid, 'Yes' is required.";
                    }
                }
            }

            // The key uses the row recorded at begin-edit, not a row taken from this event.
            cell = (rowIndex, columnMappingName);
            if (!valid)
            {
                invalidCells[cell] = true;
                // A failed amount or date is rejected; any other failed value is replaced with the
                // text "Not Valid". The DriverID and AllDrivers checks treat that text the same as
                // an empty driver.
                if (columnMappingName == "dExpenseAmount" || columnMappingName == "dExpenseDate")
                    e.IsValid = false;
                else
                    e.NewValue = "Not Valid";

                MessageBox.Show(errorMessage, "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // A passing value clears only this cell's flag.
                invalidCells.Remove(cell);
            }

            // After every validation, the row's DriverID cell is flagged again whenever it has no
            // usable driver and AllDrivers isn't "Yes". This loop only adds flags, so that flag
            // clears only when the DriverID cell itself passes.
            foreach (var column in sfDataGridRecurringExpenses.Columns)
            {
                var validCell = (rowIndex, column.MappingName);

                if (column.MappingName == "DriverID" )
                {
                    if(string.IsNullOrWhiteSpace(rowData.DriverID) || rowData.DriverID == "Not Valid")
                    {
                        if(rowData.AllDrivers != "Yes")
                        {
                            invalidCells[validCell] = true;
                        }
                    }
                }
            }
        }

        private void SfDataGridRecurringExpenses_QueryCellStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventArgs e)
        {
            // A key's presence gives white text on red, even after the value has been corrected in
            // another column.
            var cell = (e.RowIndex-1, e.Column.MappingName);

            if (invalidCells.ContainsKey(cell))
            {
                // Highlight invalid cells: red background, white text
                e.Style.BackColor = Color.Red;
                e.Style.TextColor = Color.White;
            }
        }
        private void UpdateAndRefreshSFDG()
        {
            // Only rows for the current carrier whose EndDate is today or later are loaded.
            // Grouping on the joined five fields gives one grid row per group, and Edit and Delete
            // use that same key to reach every row in the group.
            var recurringExpenses = DapperAccess.getDataSimpleMySQL<recurringExpense, dynamic>("SELECT * FROM tblRecurringExpenses WHERE MC_Number = @MC_Number AND EndDate >= CURDATE() GROUP BY CONCAT_WS('_',submittedDateTime,dSelectExpenseType,dExpenseAmount,submittedBy,ChartOfAccNumber)", new { MC_Number = Helper.carrier.Item1 });

            // Flags are keyed by row position, so they are dropped when new data is bound.
            invalidCells.Clear();

            sfDataGridRecurringExpenses.DataSource = recurringExpenses;

            List<Syncfusion.WinForms.DataGrid.SfDataGrid> grids = new List<Syncfusion.WinForms.DataGrid.SfDataGrid>() { sfDataGridRecurringExpenses };

            // Header names come from the display list at the same position. For example,
            // "dExpenseAmount" is at index 3, which gives "Amount". The two trailing commas in the
            // display list leave Edit and Delete with empty headers. Any column not listed here is
            // hidden.
            List<string> columnsVisible = "DriverID,dSelectExpenseType,dExpenseFor,dExpenseAmount,dExpenseAmountRefundable,dExpenseLocation,submittedDateTime,ChartOfAccNumber,DueDate,StartDate,EndDate,AllDrivers,ExpenseFrequency,ExpenseWeekDay,LastPostingUpdate,NextPostingDate,Edit,Delete".Split(',').ToList();
            List<string> columnNamesDisplay = "Driver,Expense Title,Vendor,Amount,Refund,Location,Date Setup,GL Code,Due Date,Start Date,End Date,All Drivers,Frequency,Week Day,Last Posted,Next Posting,,".Split(',').ToList();


            foreach (var grid in grids)
            {
                grid.Style.HeaderStyle.Font.Bold = true;
                grid.Style.HeaderStyle.BackColor = appColors.inputs_BackColor;

                Color color1 = appColors.inputs_BackColor;
                grid.Style.HeaderStyle.Interior = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.ForwardDiagonal, color1, appColors.lightLightGray);

                grid.BackColor = appColors.lightLightGray;
                // This replaces the header back color set a few lines above.
                grid.Style.HeaderStyle.BackColor = Color.LightSlateGray;

                grid.Style.CellStyle.BackColor = Color.AliceBlue;

                grid.AllowFiltering = true;
                grid.AllowSorting = true;
                grid.AllowGrouping = true;
                grid.ShowGroupDropArea = true;

                grid.AllowResizingColumns = true;

                foreach (var column in grid.Columns)
                {
                    if (columnsVisible.Contains(column.MappingName))
                    {
                        column.Visible = true;
                        column.HeaderText = columnNamesDisplay[columnsVisible.IndexOf(column.MappingName)];
                        column.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
            }
        }

        private void SfDataGridRecurringExpenses_CellClick(object sender, CellClickEventArgs e)
        {
            // Retrieve the clicked row data
            var clickedRowData = e.DataRow.RowData as recurringExpense;

            if (clickedRowData != null)
            {
                if (e.DataColumn.GridColumn.MappingName == "Delete")
                {
                    // The row's EndDate becomes the current time and is passed as @EndDate, so
                    // every active row in the clicked row's group gets that end date.
                    clickedRowData.EndDate = DateTime.Now;
                    // MC_Number in the WHERE clause limits the change to the current carrier's rows
                    // that the grid row with this EntryID represents.
                    DapperAccess.updateDataWithParamsMySQL<recurringExpense>("UPDATE tblRecurringExpenses t JOIN (SELECT CONCAT_WS('_',submittedDateTime,dSelectExpenseType,dExpenseAmount,submittedBy,ChartOfAccNumber) AS GroupKey FROM tblRecurringExpenses WHERE EntryID = @EntryID AND MC_Number = @MC_Number) g ON CONCAT_WS('_',t.submittedDateTime,t.dSelectExpenseType,t.dExpenseAmount,t.submittedBy,t.ChartOfAccNumber) = g.GroupKey SET t.EndDate = @EndDate WHERE t.MC_Number = @MC_Number AND t.EndDate >= CURDATE()", clickedRowData);
                    // Refreshing rebinds the grid, so the clicked row object is no longer shown.
                    UpdateAndRefreshSFDG();
                    return;
                }
                else if (e.DataColumn.GridColumn.MappingName == "Edit")
                {
                    // Copies the listed fields from the clicked row object, including any in-grid
                    // edits, to every active row of the current carrier that shares its group key.
                    // Columns such as the frequency and week day are not written.
                    DapperAccess.updateDataWithParamsMySQL<recurringExpense>(@"UPDATE tblRecurringExpenses t JOIN (SELECT CONCAT_WS('_',submittedDateTime,dSelectExpenseType,dExpenseAmount,submittedBy,ChartOfAccNumber) AS GroupKey FROM tblRecurringExpenses WHERE EntryID = @EntryID AND MC_Number = @MC_Number) g
ON CONCAT_WS('_',t.submittedDateTime,t.dSelectExpenseType,t.dExpenseAmount,t.submittedBy,t.ChartOfAccNumber) = g.GroupKey SET 
t.StartDate = @StartDate,
t.EndDate = @EndDate, 
t.AllDrivers = @AllDrivers,
t.dExpenseAmount = @dExpenseAmount,
t.dExpenseAmountRefundable = @dExpenseAmountRefundable,
t.DueDate = @DueDate,
t.TruckNumber = @TruckNumber,
t.dExpenseFor = @dExpenseFor,
t.dExpenseLocation = @dExpenseLocation
WHERE t.MC_Number = @MC_Number AND t.EndDate >= CURDATE()", clickedRowData);
                    UpdateAndRefreshSFDG();

                    return;
                }

            }

        }

    }
}
