// Stand-in for Syncfusion.Pdf (with .Graphics and .Grid): the document, page, text, grid and merge members the
// code calls, written out as a real PDF with the served iTextSharp port. Pages are A4 with Syncfusion's 40pt margins,
// and drawing places are measured from the top left of the page inside them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Syncfusion.Pdf.Graphics;
using IText = iTextSharp.text;
using ITextPdf = iTextSharp.text.pdf;

namespace Syncfusion.Pdf
{
    public class PdfDocumentBase
    {
        internal readonly List<PdfPage> pages = new List<PdfPage>();
        readonly List<ITextPdf.PdfReader> readers = new List<ITextPdf.PdfReader>();

        /// <summary>Appends every page of each source document (file paths) to dest.</summary>
        public static void Merge(PdfDocumentBase dest, object[] sourceDocuments)
        {
            foreach (object source in sourceDocuments)
            {
                var reader = new ITextPdf.PdfReader(source.ToString());
                dest.readers.Add(reader);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                    dest.pages.Add(new PdfPage { Source = reader, Number = i });
            }
        }

        public void Save(string fileName)
        {
            var drawn = pages.Where(p => p.Source == null).ToList();
            ITextPdf.PdfReader drawnReader = null;
            if (drawn.Count > 0)
            {
                var stream = new MemoryStream();
                var document = new IText.Document(IText.PageSize.A4);
                ITextPdf.PdfWriter writer = ITextPdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int i = 0; i < drawn.Count; i++)
                {
                    if (i > 0) document.NewPage();
                    writer.PageEmpty = false;
                    foreach (var draw in drawn[i].Graphics.draws) draw(writer.DirectContent);
                }
                document.Close();
                drawnReader = new ITextPdf.PdfReader(stream.ToArray());
            }
            using (var output = new FileStream(fileName, FileMode.Create))
            {
                var document = new IText.Document();
                var copy = new ITextPdf.PdfCopy(document, output);
                document.Open();
                foreach (PdfPage page in pages)
                    copy.AddPage(copy.GetImportedPage(page.Source ?? drawnReader, page.Source == null ? drawn.IndexOf(page) + 1 : page.Number));
                document.Close();
            }
            drawnReader?.Close();
        }

        public void Close(bool completely)
        {
            readers.ForEach(r => r.Close());
            readers.Clear();
            pages.Clear();
        }
    }

    public class PdfDocument : PdfDocumentBase
    {
        public PdfDocument() { Pages = new PdfPageCollection(this); }
        public PdfPageCollection Pages { get; }
    }

    public class PdfPageCollection
    {
        readonly PdfDocumentBase document;
        internal PdfPageCollection(PdfDocumentBase document) { this.document = document; }

        public PdfPage Add()
        {
            var page = new PdfPage();
            document.pages.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal const float Margin = 40;
        internal ITextPdf.PdfReader Source;
        internal int Number;
        public PdfGraphics Graphics { get; } = new PdfGraphics();

        internal static float X(float x) => Margin + x;
        internal static float Y(float y) => IText.PageSize.A4.Height - Margin - y;
    }

    /// <summary>The lines of a page's text, as the PDF viewer's ExtractText gives them.</summary>
    public class TextLines : List<string> { }
}

namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily { Helvetica = IText.Font.HELVETICA }
    public enum PdfTextAlignment { Left = IText.Element.ALIGN_LEFT, Right = IText.Element.ALIGN_RIGHT }
    public enum PdfVerticalAlignment { Top = IText.Element.ALIGN_TOP, Middle = IText.Element.ALIGN_MIDDLE }

    public class PdfGraphics
    {
        internal readonly List<Action<ITextPdf.PdfContentByte>> draws = new List<Action<ITextPdf.PdfContentByte>>();

        /// <summary>Writes text whose top left corner is at point.</summary>
        public void DrawString(string s, PdfStandardFont font, PdfSolidBrush brush, PointF point)
        {
            var phrase = new IText.Phrase(s, new IText.Font((int)font.Family, font.Size, IText.Font.NORMAL, new IText.BaseColor(brush.Color)));
            draws.Add(cb => ITextPdf.ColumnText.ShowTextAligned(cb, IText.Element.ALIGN_LEFT, phrase, PdfPage.X(point.X), PdfPage.Y(point.Y) - font.Size * 0.8f, 0));
        }
    }

    public class PdfStandardFont
    {
        public PdfStandardFont(PdfFontFamily family, float size) { Family = family; Size = size; }
        internal PdfFontFamily Family { get; }
        internal float Size { get; }
    }

    public class PdfSolidBrush
    {
        public PdfSolidBrush(Color color) { Color = color; }
        internal Color Color { get; }
    }

    public class PdfStringFormat
    {
        /// <summary>columnFormat is the .NET format that a column's numbers and dates are written with.</summary>
        public PdfStringFormat(string columnFormat) { ColumnFormat = columnFormat; }
        internal string ColumnFormat { get; }
        public PdfTextAlignment Alignment { get; set; }
        public PdfVerticalAlignment LineAlignment { get; set; }
    }
}

namespace Syncfusion.Pdf.Grid
{
    public enum PdfGridBuiltinStyle { GridTable4Accent1 }

    public class PdfGridBuiltinStyleSettings
    {
        public bool ApplyStyleForBandedRows { get; set; }
        public bool ApplyStyleForHeaderRow { get; set; }
    }

    public class PdfGridColumn
    {
        public float Width { get; set; }
        public PdfStringFormat Format { get; set; }
    }

    /// <summary>A table of the DataSource's columns (a header row of their names) and rows.</summary>
    public class PdfGrid
    {
        DataTable table;
        PdfGridBuiltinStyleSettings style;
        public List<PdfGridColumn> Columns { get; } = new List<PdfGridColumn>();

        public object DataSource
        {
            get => table;
            set
            {
                table = (DataTable)value;
                Columns.Clear();
                foreach (DataColumn c in table.Columns) Columns.Add(new PdfGridColumn());
            }
        }

        /// <summary>GridTable4Accent1: blue header row with white text, light blue bands and borders.</summary>
        public void ApplyBuiltinStyle(PdfGridBuiltinStyle builtinStyle, PdfGridBuiltinStyleSettings settings) { style = settings; }

        /// <summary>
        /// The whole table is written at one place on this page in this stub, so rows that reach
        /// past the bottom margin are not carried onto a new page, unlike Syncfusion's
        /// PdfGrid.Draw, which lays the grid out over further pages and returns a layout result.
        /// </summary>
        public void Draw(PdfPage page, PointF location)
        {
            float[] widths = Columns.Select(c => c.Width > 0 ? c.Width : (IText.PageSize.A4.Width - 2 * PdfPage.Margin - location.X) / Columns.Count).ToArray();
            var pdfTable = new ITextPdf.PdfPTable(widths.Length) { TotalWidth = widths.Sum(), LockedWidth = true };
            pdfTable.SetWidths(widths);
            var border = style == null ? IText.BaseColor.Black : new IText.BaseColor(0x8E, 0xAA, 0xDB);
            bool header = style != null && style.ApplyStyleForHeaderRow;
            foreach (DataColumn c in table.Columns)
                pdfTable.AddCell(new ITextPdf.PdfPCell(new IText.Phrase(c.ColumnName, new IText.Font(IText.Font.HELVETICA, 8, header ? IText.Font.BOLD : IText.Font.NORMAL, header ? IText.BaseColor.White : IText.BaseColor.Black)))
                { BorderColor = border, BackgroundColor = header ? new IText.BaseColor(0x44, 0x72, 0xC4) : null });
            for (int r = 0; r < table.Rows.Count; r++)
                for (int i = 0; i < Columns.Count; i++)
                {
                    object value = table.Rows[r][i];
                    PdfStringFormat format = Columns[i].Format;
                    string text = value is IFormattable f && format != null ? f.ToString(format.ColumnFormat, null) : value.ToString();
                    pdfTable.AddCell(new ITextPdf.PdfPCell(new IText.Phrase(text, new IText.Font(IText.Font.HELVETICA, 8)))
                    {
                        BorderColor = border,
                        BackgroundColor = style != null && style.ApplyStyleForBandedRows && r % 2 == 0 ? new IText.BaseColor(0xD9, 0xE2, 0xF3) : null,
                        HorizontalAlignment = (int)(format?.Alignment ?? PdfTextAlignment.Left),
                        VerticalAlignment = (int)(format?.LineAlignment ?? PdfVerticalAlignment.Top)
                    });
                }
            page.Graphics.draws.Add(cb => pdfTable.WriteSelectedRows(0, -1, PdfPage.X(location.X), PdfPage.Y(location.Y), cb));
        }
    }
}
