// Stand-in for Syncfusion.XlsIO: the workbook members the code calls (and the grid's Excel export fills),
// over ClosedXML, which writes the .xlsx.
using System.Collections.Generic;
using System.Data;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Unlike Syncfusion's ExcelEngine, which is disposable and releases its workbooks when
    /// disposed, this one has no Dispose, so its workbooks simply stay in the application's list.
    /// </summary>
    public class ExcelEngine
    {
        public IApplication Excel { get; } = new XlsApplication();
    }

    public interface IApplication { IWorkbooks Workbooks { get; } }

    public interface IWorkbooks
    {
        IWorkbook this[int index] { get; }
        IWorkbook Create(int worksheets);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(string fileName);
    }

    public interface IWorksheets { IWorksheet this[int index] { get; } }

    public interface IWorksheet
    {
        /// <summary>Sets the width (in characters) of column (from 1).</summary>
        void SetColumnWidth(int column, int width);
        /// <summary>Writes the table from firstRow/firstColumn (from 1), under a row of its column names if isFieldNameShown; returns the rows written.</summary>
        int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn);
    }

    class XlsApplication : IApplication, IWorkbooks
    {
        readonly List<IWorkbook> books = new List<IWorkbook>();
        public IWorkbooks Workbooks => this;
        public IWorkbook this[int index] => books[index];

        public IWorkbook Create(int worksheets)
        {
            var book = new XlsWorkbook(worksheets);
            books.Add(book);
            return book;
        }
    }

    class XlsWorkbook : IWorkbook, IWorksheets
    {
        readonly XLWorkbook book = new XLWorkbook();

        public XlsWorkbook(int worksheets)
        {
            for (int i = 1; i <= worksheets; i++) book.AddWorksheet("Sheet" + i);
        }

        public IWorksheets Worksheets => this;
        public IWorksheet this[int index] => new XlsWorksheet(book.Worksheet(index + 1));
        public void SaveAs(string fileName) => book.SaveAs(fileName);
    }

    class XlsWorksheet : IWorksheet
    {
        readonly IXLWorksheet sheet;
        public XlsWorksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public void SetColumnWidth(int column, int width) => sheet.Column(column).Width = width;

        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            int row = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) sheet.Cell(row, firstColumn + c).Value = dataTable.Columns[c].ColumnName;
                row++;
            }
            foreach (DataRow r in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) sheet.Cell(row, firstColumn + c).Value = XLCellValue.FromObject(r[c] == System.DBNull.Value ? null : r[c]);
                row++;
            }
            return dataTable.Rows.Count;
        }
    }
}
