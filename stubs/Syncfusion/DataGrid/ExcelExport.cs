// Stand-in for Syncfusion.WinForms.DataGridConverter: exports the SfDataGrid stand-in's visible columns and
// displayed records to a one-sheet XlsIO workbook (the XlsIO stand-in writes it with ClosedXML).
using System;
using System.Data;
using System.Linq;
using Syncfusion.Data;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.XlsIO;

namespace Syncfusion.WinForms.DataGridConverter
{
    public class ExcelExportingOptions { }

    public static class GridExcelExportExtension
    {
        /// <summary>Header row of the column header texts, then one row per record of the view.</summary>
        public static ExcelEngine ExportToExcel(this SfDataGrid grid, CollectionViewAdv view, ExcelExportingOptions options)
        {
            var columns = grid.Columns.Where(c => c.Visible).ToList();
            var table = new DataTable();
            foreach (var c in columns)
                table.Columns.Add(table.Columns.Contains(c.HeaderText) || string.IsNullOrEmpty(c.HeaderText) ? c.MappingName : c.HeaderText, typeof(object));
            var access = view.GetPropertyAccessProvider();
            foreach (var record in view.Records)
                table.Rows.Add(columns.Select(c => access.GetValue(record.Data, c.MappingName) ?? DBNull.Value).ToArray());
            var engine = new ExcelEngine();
            engine.Excel.Workbooks.Create(1).Worksheets[0].ImportDataTable(table, true, 1, 1);
            return engine;
        }
    }
}
