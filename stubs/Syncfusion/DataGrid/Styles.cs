// Stand-in for Syncfusion.WinForms.DataGrid.Styles: cell and header styles of the SfDataGrid stand-in,
// each a live view of a DataGridViewCellStyle of the hosted DataGridView. Interior is painted as a gradient.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Syncfusion.WinForms.Core;

namespace Syncfusion.WinForms.DataGrid.Styles
{
    public class CellStyleInfo
    {
        internal readonly DataGridViewCellStyle style;
        readonly Font fallback;

        internal CellStyleInfo(DataGridViewCellStyle style, Font fallback) { this.style = style; this.fallback = fallback; }

        public Color BackColor { get => style.BackColor; set => style.BackColor = value; }
        public Color TextColor { get => style.ForeColor; set => style.ForeColor = value; }
        public GridFontInfo Font { get => new GridFontInfo(this, style.Font ?? fallback); set => style.Font = value?.font; }
        public BrushInfo Interior { get => style.Tag as BrushInfo; set => style.Tag = value; }
        public bool HasInterior => style.Tag is BrushInfo;

        // DataGridViewContentAlignment is 1 << (4 * row + column), rows top/middle/bottom, columns left/center/right.
        int Cell => style.Alignment == DataGridViewContentAlignment.NotSet ? 4 : (int)Math.Round(Math.Log((int)style.Alignment, 2));
        void Align(int h, int v) => style.Alignment = (DataGridViewContentAlignment)(1 << (4 * (v < 0 ? Cell / 4 : v) + (h < 0 ? Cell % 4 : h)));

        public HorizontalAlignment HorizontalAlignment
        {
            get => Cell % 4 == 1 ? HorizontalAlignment.Center : Cell % 4 == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            set => Align(value == HorizontalAlignment.Center ? 1 : value == HorizontalAlignment.Right ? 2 : 0, -1);
        }
        public VerticalAlignment VerticalAlignment { get => (VerticalAlignment)(Cell / 4); set => Align(-1, (int)value); }
    }

    /// <summary>The grid-wide styles: HeaderStyle for the column headers, CellStyle for the cells.</summary>
    public class DataGridStyle
    {
        readonly DataGridView table;
        internal DataGridStyle(DataGridView table) { this.table = table; }
        internal DataGridViewCellStyle Header => table.ColumnHeadersDefaultCellStyle;
        internal DataGridViewCellStyle Cell => table.DefaultCellStyle;
        public CellStyleInfo HeaderStyle => new CellStyleInfo(Header, table.Font);
        public CellStyleInfo CellStyle => new CellStyleInfo(Cell, table.Font);
    }

    public class GridFontInfo
    {
        static readonly Dictionary<(Font, FontStyle), Font> styled = new Dictionary<(Font, FontStyle), Font>();
        readonly CellStyleInfo owner;
        internal Font font;

        public GridFontInfo(Font font) { this.font = font; }
        internal GridFontInfo(CellStyleInfo owner, Font font) { this.owner = owner; this.font = font; }

        public bool Bold
        {
            get => font.Bold;
            set
            {
                var st = value ? font.Style | FontStyle.Bold : font.Style & ~FontStyle.Bold;
                if (st == font.Style) return;
                if (!styled.TryGetValue((font, st), out var f)) styled[(font, st)] = f = new Font(font, st);
                font = f;
                if (owner != null) owner.style.Font = f;
            }
        }
    }
}
