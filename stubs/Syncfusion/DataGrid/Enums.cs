// Stand-in for Syncfusion.WinForms.DataGrid.Enums: the enums of the SfDataGrid stand-in that the code sets.
namespace Syncfusion.WinForms.DataGrid.Enums
{
    /// <summary>NotSet (a column's default) takes the grid's mode.</summary>
    public enum AutoSizeColumnsMode { NotSet, None, AllCells, AllCellsExceptHeader, AllCellsWithLastColumnFill, Fill, Custom }
    public enum GridSelectionMode { None, Single, Multiple, Extended }
    public enum SelectionUnit { Row, Cell, Any }
    public enum CopyOptions { None, CopyData }
    public enum EditorSelectionBehavior { Default, SelectAll, MoveLast }
    public enum RowPosition { None, Top, Bottom }
    public enum SortClickAction { SingleClick, DoubleClick }
    public enum RowType { HeaderRow, DefaultRow, AddNewRow }
}
