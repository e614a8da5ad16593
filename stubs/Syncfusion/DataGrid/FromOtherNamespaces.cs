// Minimal declarations of the types from other helpers' namespaces that the SfDataGrid stand-in needs
// (BrushInfo/GradientStyle of Syncfusion.WinForms.Core, the XlsIO workbook the Excel export fills).
// To be merged with, and replaced by, the full stand-ins of those namespaces.
using System.Data;
using System.Drawing;

namespace Syncfusion.WinForms.Core.Enums
{
    public enum GradientStyle { Horizontal, Vertical, ForwardDiagonal }
}

namespace Syncfusion.WinForms.Core
{
    public class BrushInfo
    {
        public BrushInfo(Enums.GradientStyle gradientStyle, Color foreColor, Color backColor)
        {
            GradientStyle = gradientStyle; ForeColor = foreColor; BackColor = backColor;
        }
        public Enums.GradientStyle GradientStyle { get; }
        public Color ForeColor { get; }
        public Color BackColor { get; }
    }
}

namespace Syncfusion.XlsIO
{
    public class ExcelEngine { public IApplication Excel { get; } }
    public interface IApplication { IWorkbooks Workbooks { get; } }
    public interface IWorkbooks { IWorkbook this[int index] { get; } IWorkbook Create(int worksheets); }
    public interface IWorkbook { IWorksheets Worksheets { get; } void SaveAs(string fileName); }
    public interface IWorksheets { IWorksheet this[int index] { get; } }
    public interface IWorksheet
    {
        void SetColumnWidth(int column, int width);
        int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn);
    }
}
