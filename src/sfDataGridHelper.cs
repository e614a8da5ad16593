/*
 * Extends the Syncfusion SfDataGrid with a weighted fill-width sizer and with helpers that read or
 * write a cell's bound property. The helpers share one path: they resolve the grid column to a
 * visible column index and the grid row to a record index. They then take the bound object from
 * the top-level group's display elements when grouping is active, or from View.Records otherwise.
 * Reads use reflection on the column's MappingName and return an empty string for an unresolved
 * index or a caught exception.
 */
using Syncfusion.Data;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX
{
    public static class sfDataGridHelper
    {

        /// <summary>
        /// Sizes fill columns in proportion to integer weights. columnWidths[i] is the weight of
        /// the column whose MappingName is columnNames[i], so the two lists must be parallel, and a
        /// name listed twice uses its first weight.
        /// </summary>
        public class CustomGridColumnSizer : AutoSizeController
        {
            public static List<string> columnNames1;
            public static List<int> columnWidths1;
            private readonly List<string> ownColumnNames;
            private readonly List<int> ownColumnWidths;
            public CustomGridColumnSizer(SfDataGrid sfDataGrid, List<string> columnNames, List<int> columnWidths) : base(sfDataGrid)
            {
                // The static fields hold the lists of whichever sizer was built last; each
                // instance sizes with its own copy.
                columnNames1 = columnNames;
                columnWidths1 = columnWidths;
                ownColumnNames = columnNames;
                ownColumnWidths = columnWidths;

            }


            /// <summary>
            /// Shares out remainingColumnWidth by weight, one column at a time, and recomputes the
            /// unit from what is left after each column. Columns not named in the list get no width
            /// from this override.
            /// </summary>
            protected override void SetFillWidth(double remainingColumnWidth, IEnumerable<GridColumn> remainingColumns)
            {
                List<string> columnNames1 = ownColumnNames;
                List<int> columnWidths1 = ownColumnWidths;
                List<GridColumn> columnsThatCannotBeWidened = new List<GridColumn>();
                List<GridColumn> remainingColumnsList = remainingColumns.Where(a => columnNames1.Contains(a.MappingName)).ToList();
                double currentRemainingColumnWidth = remainingColumnWidth;
                double totalWidthDeducted = 0;

                // Sizing runs only when at least columnNames1.Count - 2 listed columns are among
                // the remaining ones. With five names, three or more must be present; otherwise no
                // width is set.
                if (remainingColumnsList.Where(a => columnNames1.Contains(a.MappingName)).Select(a=> a.MappingName).Count() > (columnNames1.Count -3)) 
                { 
                   
                    // Each pass removes one column. Settled columns come back only after another
                    // column is dropped for good, and a dropped column is never settled, so the
                    // number of restarts is limited by the number of columns.
                    while (remainingColumnsList.Count > 0)
                    {
                        bool widthDeducted = false;

                        totalWidthDeducted = 0;
                        int totalWeight = 0;
                        // Sum of the weights of the columns still being sized. Only columns
                        // listed in columnNames1 are in the list.
                        remainingColumnsList.ForEach(col => { totalWeight+= columnWidths1[ columnNames1.IndexOf(col.MappingName) ]; } );
                        
                        //keep in mind , this applies to remaining columns , 
                        // NOT THE ENTIRE LIST OF COLUMNS
                        // so remaining columns must first be filtered
                        double idealColumnWidthDistribution = Math.Floor(currentRemainingColumnWidth / totalWeight);

                        GridColumn remainingColumn = remainingColumnsList.First();

                        // The floored unit times this column's weight gives its share, so leftover
                        // pixels stay unassigned. With 301 across weights 1 and 2, the first
                        // column gets 100, then 201 across weight 2 gives the second column 200,
                        // leaving 1.
                        idealColumnWidthDistribution = idealColumnWidthDistribution * columnWidths1[columnNames1.IndexOf(remainingColumn.MappingName)];

                        // The returned width is what gets deducted from the pool below, so it is
                        // treated as the width the column actually took.
                        double widthDeductedFromTotalRemainingWidth = SetColumnWidth(remainingColumn, (int)idealColumnWidthDistribution);

                        // A mismatch means the column did not take its share. With 300 across
                        // weights 1 and 2, if the first column asks for 100 but SetColumnWidth
                        // returns 50, that column is dropped, 250 remains, and the second column
                        // then gets 250. A share of zero or less never counts as a mismatch.
                        if (idealColumnWidthDistribution != widthDeductedFromTotalRemainingWidth && idealColumnWidthDistribution>0)
                        {
                            widthDeducted = true;
                            remainingColumnsList.Remove(remainingColumn);


                            //get the total width we deducted from the remaining columns so far
                            foreach (GridColumn column in columnsThatCannotBeWidened)
                            {
                                //only get the widths of columns not shrinked already
                                if (!remainingColumnsList.Contains(column))
                                {
                                    // Each settled column's ActualWidth goes back into the pool,
                                    // and the column is reopened so its share can be recomputed
                                    // without the dropped column.
                                    totalWidthDeducted += column.ActualWidth;
                                    remainingColumnsList.Add(column);
                                }
                            }

                            columnsThatCannotBeWidened.Clear();


                            //add the deducted width back to the remaining column width and repeat process again
                            currentRemainingColumnWidth += totalWidthDeducted;
                        }

                        currentRemainingColumnWidth -= widthDeductedFromTotalRemainingWidth;

                        // The column took the width it asked for, so it is set aside as settled
                        // until some later column is dropped.
                        if (!widthDeducted)
                        {
                            remainingColumnsList.Remove(remainingColumn);

                            if (!columnsThatCannotBeWidened.Contains(remainingColumn))
                            {
                                columnsThatCannotBeWidened.Add(remainingColumn);
                            }
                         
                        }
                    }
                }
            }

            

        }

        /// <summary>
        /// Both indexes are grid indexes. If the resolver turns either of them into a negative
        /// visible column index or record index, an empty string is returned.
        /// </summary>
        public static string GetCellValue(this SfDataGrid sfDG, int _rowIndex, int _columnIndex)
        {
            string cellValue = "";

            int rowIndex = _rowIndex;
            int columnIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToGridVisibleColumnIndex(sfDG.TableControl, _columnIndex);

            if (columnIndex < 0) { return cellValue; }

            string columnName = sfDG.Columns[columnIndex].MappingName;
            int recordIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToRecordIndex(sfDG.TableControl, rowIndex);

            if (recordIndex < 0) { return cellValue; }

            // With grouping active, recordIndex indexes the group's DisplayElements, and entries
            // there that are not records return an empty string.
            if (sfDG.View.TopLevelGroup != null)
            { 
                 NodeEntry grpRow = sfDG.View.TopLevelGroup.DisplayElements[recordIndex];
                if (!grpRow.IsRecords) { return cellValue; }
                object recordData = (grpRow as RecordEntry).Data;

                try
                {
                    // A null property value makes ToString throw inside the try, so a grouped null
                    // cell reads as an empty string. The ungrouped branch below returns null for
                    // the same value.
                    if (recordData.GetType().GetProperty(columnName) != null && recordData.GetType().GetProperty(columnName).GetValue(recordData, null).ToString() != null)
                    {
                        cellValue = recordData.GetType().GetProperty(columnName)?.GetValue(recordData, null)?.ToString();
                    }
                }
                catch { }
            }
            else
            {
                object rowData = sfDG.View.Records.GetItemAt(recordIndex);
                if (rowData.GetType().GetProperty(columnName) != null)
                {
                    try
                    {
                        cellValue = rowData.GetType().GetProperty(columnName)?.GetValue(rowData, null)?.ToString();
                    }
                    catch { }
                }
            }

            return cellValue;
        }
        /// <summary>
        /// Works like the index overload, but the column is found by MappingName, and the property
        /// is read by _columnName itself whenever it is not blank.
        /// </summary>
        public static string GetCellValue(this SfDataGrid sfDG, int _rowIndex, string _columnName)
        {
            string cellValue = "";

            int rowIndex = _rowIndex;
            int columnIndex = -1;
            // The loop does not stop at the first hit, so with duplicate mapping names the last
            // matching column wins. With no match, columnIndex stays -1 when it is resolved.
            for (int i = 0; i < (sfDG.Columns.Count); i++)
            {
                if (sfDG.Columns[i].MappingName == _columnName) { columnIndex = i; }
            }
            columnIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToGridVisibleColumnIndex(sfDG.TableControl, columnIndex);

            if (columnIndex < 0) { return cellValue; }
            string columnName = sfDG.Columns[columnIndex].MappingName;
            if (!string.IsNullOrWhiteSpace(_columnName)) { columnName = _columnName; }
            int recordIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToRecordIndex(sfDG.TableControl, rowIndex);

            if (recordIndex < 0) { return cellValue; }

            if (sfDG.View.TopLevelGroup != null)
            {
                NodeEntry grpRow = sfDG.View.TopLevelGroup.DisplayElements[recordIndex];
                if ( grpRow == null) { return cellValue; }
                if (!grpRow.IsRecords) { return cellValue; }

                object recordData = (grpRow as RecordEntry).Data;

                try
                {
                    if (recordData.GetType().GetProperty(columnName) != null && recordData.GetType().GetProperty(columnName).GetValue(recordData, null).ToString() != null)
                    {
                        cellValue = recordData.GetType().GetProperty(columnName)?.GetValue(recordData, null)?.ToString();
                    }
                }
                catch
                {

                }
            }
            else
            {
                object rowData = sfDG.View.Records.GetItemAt(recordIndex);
                if (rowData.GetType().GetProperty(columnName) != null)
                {
                    try
                    {
                        cellValue = rowData.GetType().GetProperty(columnName)?.GetValue(rowData, null)?.ToString();

                    }
                    catch
                    { }
                }
            }

            return cellValue;
        }

        /// <summary>
        /// Reads the clicked cell through the view's property access provider. When ColumnName is
        /// not empty, that column of the clicked row replaces the clicked column's value. A null
        /// result falls back to the row-index overload with e.DataRow.Index.
        /// </summary>
        public static string GetCellValue(SfDataGrid sfDG, CellClickEventArgs e, string ColumnName = "")
        {
            string cellValue = "";
            if (cellValue == "")
            { 
                object cData = "";
                try
                {
                    cData = sfDG.View.GetPropertyAccessProvider().GetValue(e.DataRow.RowData, e.DataColumn?.GridColumn?.MappingName);
                    var LoadAmount = sfDG.View.GetPropertyAccessProvider().GetValue(e.DataRow.RowData, "LoadAmount");
                    var LoadNumber = sfDG.View.GetPropertyAccessProvider().GetValue(e.DataRow.RowData, "LoadNumber");
                    if (ColumnName != "")  { try { cData = sfDG.View.GetPropertyAccessProvider().GetValue(e.DataRow.RowData, ColumnName); } catch { } }

                    if(cData != null)
                    {
                        cellValue = cData.ToString();
                    }
                    else {
                        cellValue = GetCellValue(sfDG, e.DataRow.Index, ColumnName);
                    } 
                }
                catch(Exception err)
                {

                }
                
            }

            return cellValue;
        }


  


        /// <summary>
        /// Writes to the bound record of one row. A _columnIndex of zero or more picks the column
        /// and overrides _columnName; otherwise _columnName is used. Returns false when the
        /// resolved column is negative and no name is given, when the row has no record index, or
        /// when a grouped row is not a record.
        /// </summary>
        public static bool SetCellValue(this SfDataGrid sfDG, object ModifiedValue, int _rowIndex, string _columnName = "", int _columnIndex= -1)
        {

            bool wasChanged = false;

            int rowIndex = _rowIndex;
            int columnIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToGridVisibleColumnIndex(sfDG.TableControl, _columnIndex);
            if (columnIndex < 0 && string.IsNullOrWhiteSpace(_columnName)) { return wasChanged; }

            string columnName = _columnName;
            if (_columnIndex > -1)
            {
                columnName = sfDG.Columns[columnIndex].MappingName;
            }

            int recordIndex = Syncfusion.WinForms.DataGrid.DataGridIndexResolver.ResolveToRecordIndex(sfDG.TableControl, rowIndex);
            if (recordIndex < 0) { return wasChanged; }



            object record;
            if (sfDG.View.TopLevelGroup != null)
            {
                NodeEntry grpRow = sfDG.View.TopLevelGroup.DisplayElements[recordIndex];
                if (!grpRow.IsRecords) { return wasChanged; }
                      record = (grpRow as RecordEntry).Data;

            }
            else
            {
                record = sfDG.View.Records.GetItemAt(recordIndex);
            }

            // The value is passed as ModifiedValue.ToString(), so a null ModifiedValue throws
            // here. True is returned whether or not the stored value changed.
            sfDG.View.GetPropertyAccessProvider().SetValue(record, columnName, ModifiedValue.ToString());

            wasChanged = true;

            return wasChanged;
        }
      

    }


}
