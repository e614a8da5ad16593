// Stand-in for Syncfusion.WinForms.DataGrid.Events: the event arguments and handlers of the SfDataGrid
// stand-in, carrying what the code's handlers read. Row indexes count the header row as 0.
using System;
using System.ComponentModel;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Styles;

namespace Syncfusion.WinForms.DataGrid
{
    /// <summary>A displayed row: RowIndex (and Index) is its grid row index, RowData its record.</summary>
    public class DataRowBase
    {
        internal DataRowBase(int rowIndex, object rowData) { RowIndex = rowIndex; RowData = rowData; }
        public int RowIndex { get; }
        public int Index => RowIndex;
        public object RowData { get; }
    }

    /// <summary>A displayed column: ColumnIndex (and Index) counts the row header when it is shown.</summary>
    public class DataColumnBase
    {
        internal DataColumnBase(int columnIndex, GridColumn column) { ColumnIndex = columnIndex; GridColumn = column; }
        public int ColumnIndex { get; }
        public int Index => ColumnIndex;
        public GridColumn GridColumn { get; }
    }
}

namespace Syncfusion.WinForms.DataGrid.Events
{
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
    public delegate void QueryCellStyleEventHandler(object sender, QueryCellStyleEventArgs e);
    public delegate void QueryRowStyleEventHandler(object sender, QueryRowStyleEventArgs e);
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);
    public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs e);
    public delegate void ColumnDraggingEventHandler(object sender, ColumnDraggingEventArgs e);

    public class CellClickEventArgs : EventArgs
    {
        internal CellClickEventArgs(DataRowBase row, DataColumnBase column) { DataRow = row; DataColumn = column; }
        public DataRowBase DataRow { get; }
        public DataColumnBase DataColumn { get; }
    }

    public class CurrentCellBeginEditEventArgs : CancelEventArgs
    {
        internal CurrentCellBeginEditEventArgs(DataRowBase row) { DataRow = row; }
        public DataRowBase DataRow { get; }
    }

    public class CurrentCellEndEditEventArgs : EventArgs
    {
        internal CurrentCellEndEditEventArgs(object sender, DataRowBase row, DataColumnBase column) { OriginalSender = sender; DataRow = row; DataColumn = column; }
        public object OriginalSender { get; }
        public DataRowBase DataRow { get; }
        public DataColumnBase DataColumn { get; }
    }

    /// <summary>NewValue is the edited text; a handler may replace it, and the replacement is committed.
    /// IsValid = false refuses the edit: the cell goes back to its value before the edit.</summary>
    public class CurrentCellValidatingEventArgs : EventArgs
    {
        internal CurrentCellValidatingEventArgs(object newValue, GridColumn column, object rowData) { NewValue = newValue; Column = column; RowData = rowData; }
        public object NewValue { get; set; }
        public bool IsValid { get; set; } = true;
        public GridColumn Column { get; }
        public object RowData { get; }
    }

    /// <summary>IsValid = false keeps the user in the edited row.</summary>
    public class RowValidatingEventArgs : EventArgs
    {
        internal RowValidatingEventArgs(DataRowBase row) { DataRow = row; }
        public DataRowBase DataRow { get; }
        public bool IsValid { get; set; } = true;
        public string ErrorMessage { get; set; }
    }

    /// <summary>NewObject is the record made for the add-new row; a handler fills it in or replaces it.</summary>
    public class AddNewRowInitiatingEventArgs : EventArgs
    {
        internal AddNewRowInitiatingEventArgs(object newObject) { NewObject = newObject; }
        public object NewObject { get; set; }
    }

    public class DataGridEditingControlShowingEventArgs : EventArgs
    {
        internal DataGridEditingControlShowingEventArgs(CellStyleInfo style) { Style = style; }
        public CellStyleInfo Style { get; }
    }

    public class QueryCellStyleEventArgs : EventArgs
    {
        internal QueryCellStyleEventArgs(CellStyleInfo style, GridColumn column, DataRowBase row, int columnIndex, string displayText)
        {
            Style = style; Column = column; DataRow = row; ColumnIndex = columnIndex; DisplayText = displayText;
        }
        public CellStyleInfo Style { get; }
        public GridColumn Column { get; }
        public DataRowBase DataRow { get; }
        public int RowIndex => DataRow.RowIndex;
        public int ColumnIndex { get; }
        public string DisplayText { get; }
    }

    public class QueryRowStyleEventArgs : EventArgs
    {
        internal QueryRowStyleEventArgs(CellStyleInfo style, int rowIndex, RowType rowType, object rowData) { Style = style; RowIndex = rowIndex; RowType = rowType; RowData = rowData; }
        public CellStyleInfo Style { get; }
        public int RowIndex { get; }
        public RowType RowType { get; }
        public object RowData { get; }
    }

    public class SelectionChangedEventArgs : EventArgs { }
    public class FilterChangedEventArgs : EventArgs { }
    public class DataSourceChangedEventArgs : EventArgs { }
    public class ColumnDraggingEventArgs : EventArgs { }
}
