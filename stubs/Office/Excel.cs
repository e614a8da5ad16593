// Stand-in for Microsoft.Office.Interop.Excel (COM automation of Excel; there is no Excel here).
// The workbook the code builds through Application, Cells and ranges is written with ClosedXML: cell values, number
// formats, fonts, fills, merges, tables, column widths, inserted rows and data validation, saved as .xlsx by SaveCopyAs.
using System;
using System.Collections.Generic;
using System.Drawing;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlDVType { xlValidateInputOnly, xlValidateDecimal, xlValidateDate, xlValidateTime, xlValidateTextLength }
    public enum XlListObjectSourceType { xlSrcRange }
    public enum XlYesNoGuess { xlYes }
    public enum XlInsertShiftDirection { xlShiftDown }

    /// <summary>Application's members; they sit here because a class cannot hold a member named as itself.</summary>
    public class _Application
    {
        public Application Application => (Application)this;
        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public Worksheet ActiveSheet => ActiveWorkbook?.ActiveSheet;
        public Range Cells => ActiveSheet.Cells;
        public Range Columns => ActiveSheet.Columns;

        internal _Application() { Workbooks = new Workbooks((Application)this); }

        public Range get_Range(object cell1, object cell2 = null) => ActiveSheet.Cells.At(cell1, cell2 ?? cell1);

        public void Quit()
        {
            foreach (var book in Workbooks.List) book.Book.Dispose();
            Workbooks.List.Clear();
            ActiveWorkbook = null;
        }
    }

    public class Application : _Application { }

    public class Workbooks
    {
        private readonly Application app;
        internal readonly List<Workbook> List = new List<Workbook>();
        internal Workbooks(Application app) { this.app = app; }

        public Workbook Add(object template = null)
        {
            var book = new Workbook();
            List.Add(book);
            return app.ActiveWorkbook = book;
        }
    }

    public interface _Workbook
    {
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        internal readonly XLWorkbook Book = new XLWorkbook();
        private string path;

        internal Workbook() { ActiveSheet = new Worksheet(Book.Worksheets.Add("Sheet1")); }

        public Worksheet ActiveSheet { get; }
        public bool Saved { get; set; }

        public void SaveCopyAs(string filename) => Book.SaveAs(filename);

        /// <summary>Saves to Filename (or where it was saved before) when SaveChanges is true, then lets the workbook go.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (Filename is string f) path = f;
            if (SaveChanges is bool save && save && path != null) Book.SaveAs(path);
            Book.Dispose();
        }
    }

    public class Worksheet
    {
        internal readonly IXLWorksheet Sheet;
        internal Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        public string Name { get => Sheet.Name; set => Sheet.Name = value; }
        public Range Cells => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);
        public Range Columns => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, columns: true);
        /// <summary>Range[cell1, cell2]: the indexer of a whole-sheet range takes the two corners.</summary>
        public Range Range => Cells;
        public ListObjects ListObjects => new ListObjects(Sheet);
    }

    public class Range
    {
        private readonly IXLWorksheet ws;
        private readonly int r1, c1, r2, c2;
        private readonly bool columns, rows;

        internal Range(IXLWorksheet ws, int r1, int c1, int r2, int c2, bool columns = false, bool rows = false)
        {
            this.ws = ws; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; this.columns = columns; this.rows = rows;
        }

        internal IXLRange Cells_ => ws.Range(r1, c1, r2, c2);
        private bool WholeSheet => columns && c1 == 1 && c2 == XLHelper.MaxColumnNumber;
        private IXLStyle Style => WholeSheet ? ws.Style : columns ? ws.Columns(c1, c2).Style : rows ? ws.Rows(r1, r2).Style : Cells_.Style;

        /// <summary>
        /// [row, column] is one cell, counted from this range's top-left; the column may be a letter. Two addresses or
        /// two ranges, as in Range[cell1, cell2], give the range between those corners. Setting it sets the cell's value.
        /// </summary>
        public dynamic this[object a, object b]
        {
            get => At(a, b);
            set => At(a, b).Value = (object)value;
        }

        internal Range At(object a, object b)
        {
            if (a is Range || a is string)
            {
                var (ra, ca) = Corner(a, false); var (rb, cb) = Corner(b, true);
                return new Range(ws, Math.Min(ra, rb), Math.Min(ca, cb), Math.Max(ra, rb), Math.Max(ca, cb));
            }
            int r = r1 + Convert.ToInt32(a) - 1, c = c1 + (b is string s ? XLHelper.GetColumnNumberFromLetter(s) : Convert.ToInt32(b)) - 1;
            return new Range(ws, r, c, r, c);
        }

        private (int, int) Corner(object o, bool last)
        {
            if (o is Range g) return last ? (g.r2, g.c2) : (g.r1, g.c1);
            var cell = ws.Cell(o.ToString());
            return (cell.Address.RowNumber, cell.Address.ColumnNumber);
        }

        public object Value { set => Cells_.Value = XLCellValue.FromObject(value); }
        public string NumberFormat { set => Style.NumberFormat.Format = value; }
        public Font Font => new Font(Style.Font);
        public Interior Interior => new Interior(Style.Fill);
        public Validation Validation => new Validation(Cells_.GetDataValidation() ?? Cells_.CreateDataValidation());
        public Range EntireColumn => new Range(ws, 1, c1, XLHelper.MaxRowNumber, c2, columns: true);
        public Range EntireRow => new Range(ws, r1, 1, r2, XLHelper.MaxColumnNumber, rows: true);

        public double ColumnWidth
        {
            set { if (WholeSheet) ws.ColumnWidth = value; else ws.Columns(c1, c2).Width = value; }
        }

        public void AutoFit()
        {
            if (WholeSheet) ws.Columns().AdjustToContents(); else ws.Columns(c1, c2).AdjustToContents();
        }

        /// <summary>Across merges each row of the range on its own.</summary>
        public void Merge(bool Across = false)
        {
            if (!Across) { Cells_.Merge(); return; }
            for (int r = r1; r <= r2; r++) ws.Range(r, c1, r, c2).Merge();
        }

        /// <summary>Inserts as many rows above this one as the range spans.</summary>
        public void Insert(object Shift = null, object CopyOrigin = null) => ws.Row(r1).InsertRowsAbove(r2 - r1 + 1);
    }

    /// <summary>A range's data validation: Add takes the limits as Excel does, as text or numbers.</summary>
    public class Validation
    {
        private readonly IXLDataValidation dv;
        internal Validation(IXLDataValidation dv) { this.dv = dv; }

        public string InputTitle { set => dv.InputTitle = value; }
        public string InputMessage { set => dv.InputMessage = value; }
        public string ErrorTitle { set => dv.ErrorTitle = value; }
        public string ErrorMessage { set => dv.ErrorMessage = value; }

        public void Add(XlDVType Type, object AlertStyle = null, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            dv.ShowInputMessage = dv.ShowErrorMessage = true;
            switch (Type)
            {
                case XlDVType.xlValidateDate: dv.Date.Between(Convert.ToDateTime(Formula1), Convert.ToDateTime(Formula2)); break;
                case XlDVType.xlValidateTime: dv.Time.Between(TimeSpan.Parse(Formula1.ToString()), TimeSpan.Parse(Formula2.ToString())); break;
                case XlDVType.xlValidateDecimal: dv.Decimal.Between(Convert.ToDouble(Formula1), Convert.ToDouble(Formula2)); break;
                case XlDVType.xlValidateTextLength: dv.TextLength.Between(Convert.ToInt32(Formula1), Convert.ToInt32(Formula2)); break;
                default: dv.AllowedValues = XLAllowedValues.AnyValue; break;
            }
        }
    }

    public class Font
    {
        private readonly IXLFont font;
        internal Font(IXLFont font) { this.font = font; }

        /// <summary>An OLE colour, as ColorTranslator.ToOle gives.</summary>
        public int Color { set => font.FontColor = XLColor.FromColor(ColorTranslator.FromOle(value)); }
        public double Size { set => font.FontSize = value; }
        public bool Bold { set => font.Bold = value; }
    }

    public class Interior
    {
        private readonly IXLFill fill;
        internal Interior(IXLFill fill) { this.fill = fill; }

        public int Color { set => fill.BackgroundColor = XLColor.FromColor(ColorTranslator.FromOle(value)); }
    }

    public class ListObjects
    {
        private readonly IXLWorksheet ws;
        internal ListObjects(IXLWorksheet ws) { this.ws = ws; }

        public ListObject this[string name] => new ListObject(ws.Table(name));

        /// <summary>Makes the range a table; its first row holds the headers.</summary>
        public ListObject Add(XlListObjectSourceType SourceType, object Source, object LinkSource, XlYesNoGuess XlListObjectHasHeaders, object Destination) =>
            new ListObject(((Range)Source).Cells_.CreateTable());
    }

    public class ListObject
    {
        private readonly IXLTable table;
        internal ListObject(IXLTable table) { this.table = table; }

        public string Name { get => table.Name; set => table.Name = value; }
        public string TableStyle { set => table.Theme = XLTableTheme.FromName(value); }
    }
}
