// Stand-ins for the controls of Syncfusion.Windows.Forms.Tools (Syncfusion Essential Studio, not served), each over the
// matching Windows Forms control: gradient label and panel, tab control and pages, radio button, the text boxes that
// parse and format a currency, percent or integer value, the drop-down, the image streamer and the tab splitter.
// Touch sizes, metro colours and theme switches only style the originals and are kept as plain settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public class GradientLabel : Label
    {
        private BrushInfo backgroundColor;

        public BrushInfo BackgroundColor { get => backgroundColor; set { backgroundColor = value; Invalidate(); } }
        public Border3DSide BorderSides { get; set; }
        public new Border3DStyle BorderStyle { get; set; } = Border3DStyle.Flat;
        public Color BorderColor { get; set; }
        public Size BeforeTouchSize { get; set; }

        /// <summary>
        /// A styled label paints its border, then its gradient inside it, then its text: Mono's Label and 3D border
        /// fill over what was painted before them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (backgroundColor == null && BorderSides == 0) { base.OnPaint(e); return; }
            var r = ClientRectangle;
            if (BorderSides != 0)
            {
                ControlPaint.DrawBorder3D(e.Graphics, r, BorderStyle, BorderSides);
                // The single-edge styles (RaisedOuter, SunkenOuter, RaisedInner, SunkenInner: 1, 2, 4, 8) are one pixel wide.
                int w = (int)BorderStyle <= 8 && ((int)BorderStyle & ((int)BorderStyle - 1)) == 0 ? 1 : 2;
                Func<Border3DSide, int> side = s => (BorderSides & s) != 0 ? w : 0;
                r = Rectangle.FromLTRB(r.Left + side(Border3DSide.Left), r.Top + side(Border3DSide.Top),
                    r.Right - side(Border3DSide.Right), r.Bottom - side(Border3DSide.Bottom));
            }
            if (backgroundColor != null) backgroundColor.Fill(e.Graphics, r);
            int a = (int)TextAlign;
            var flags = TextFormatFlags.WordBreak | (AutoEllipsis ? TextFormatFlags.EndEllipsis : 0)
                | ((a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : (a & 0x444) != 0 ? TextFormatFlags.Right : 0)
                | ((a & 0x070) != 0 ? TextFormatFlags.VerticalCenter : (a & 0x700) != 0 ? TextFormatFlags.Bottom : 0);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, flags);
        }
    }

    public class GradientPanelExt : Panel, ISupportInitialize
    {
        private BrushInfo backgroundColor;

        public BrushInfo BackgroundColor { get => backgroundColor; set { backgroundColor = value; Invalidate(); } }
        public Padding Border { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backgroundColor == null) base.OnPaintBackground(e);
            else backgroundColor.Fill(e.Graphics, ClientRectangle);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class TabControlAdv : TabControl, ISupportInitialize
    {
        public TabControlAdv() { ShowToolTips = true; }

        public Size BeforeTouchSize { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class TabPageAdv : TabPage
    {
        private ToolTipInfo superTooltip;

        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ThemesEnabled { get; set; }
        public Font TabFont { get; set; }
        public Color TabBackColor { get; set; }

        /// <summary>Shown as the tab's tool tip: the body text.</summary>
        public ToolTipInfo SuperTooltip { get => superTooltip; set { superTooltip = value; ToolTipText = value?.Body.Text ?? ""; } }
    }

    public class ToolTipInfo
    {
        public ToolTipPart Header { get; } = new ToolTipPart();
        public ToolTipPart Body { get; } = new ToolTipPart();
        public ToolTipPart Footer { get; } = new ToolTipPart();
    }

    public class ToolTipPart
    {
        public Size Size { get; set; }
        public string Text { get; set; }
    }

    public enum CheckBoxAdvBackStyle { GradientTileReflected }

    public class RadioButtonAdv : RadioButton, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }
        public Color MetroColor { get; set; }
        public CheckBoxAdvBackStyle BackgroundStyle { get; set; }
        public Color GradientStart { get; set; }
        public Color GradientEnd { get; set; }

        /// <summary>Raised on every RadioButtonAdv of a container when one of them becomes checked.</summary>
        public event EventHandler GroupCheckChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && Parent != null)
                foreach (var radio in Parent.Controls.OfType<RadioButtonAdv>().ToList())
                    radio.GroupCheckChanged?.Invoke(radio, e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class TextBoxExt : TextBox, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ComboDropDown : ComboBox, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A bordered box around a CurrencyTextBox; its Text is the box's text.</summary>
    public class CurrencyEdit : UserControl, ISupportInitialize
    {
        public CurrencyEdit()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(TextBox);
        }

        public CurrencyTextBox TextBox { get; } = new CurrencyTextBox();
        public Size BeforeTouchSize { get; set; }
        public int SelectionLength { get => TextBox.SelectionLength; set => TextBox.SelectionLength = value; }
        public override string Text { get => TextBox.Text; set => TextBox.Text = value; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Holds a money amount, shown in the current culture's currency format once edited or set.</summary>
    public class CurrencyTextBox : TextBox, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }

        public decimal DecimalValue
        {
            get => decimal.TryParse(Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out var d) ? d : 0m;
            set => Text = value.ToString("C2", CultureInfo.CurrentCulture);
        }

        protected override void OnValidated(EventArgs e)
        {
            DecimalValue = DecimalValue;
            base.OnValidated(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Holds a fraction (0.03) shown as a percent (3.00%). Text with a percent sign is read as a percent, a bare number
    /// as the fraction itself.
    /// </summary>
    public class PercentTextBox : TextBox, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }

        public double DoubleValue
        {
            get
            {
                string pct = CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, text = base.Text ?? "";
                return double.TryParse(text.Replace(pct, "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var v)
                    ? (text.Contains(pct) ? v / 100 : v) : 0;
            }
        }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; base.Text = DoubleValue.ToString("P2", CultureInfo.CurrentCulture); }
        }

        protected override void OnValidated(EventArgs e)
        {
            Text = base.Text;
            base.OnValidated(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class IntegerTextBox : TextBox, ISupportInitialize
    {
        public Size BeforeTouchSize { get; set; }
        public long MinValue { get; set; } = long.MinValue;

        /// <summary>The whole number in Text (thousands separators allowed), never below MinValue.</summary>
        public long IntegerValue
        {
            get => Math.Max(MinValue, long.TryParse(Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var v) ? v : 0);
            set => Text = value.ToString("N0", CultureInfo.CurrentCulture);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Streams its text across the control.</summary>
    public class ImageStreamer : Control
    {
        public enum TextStreamDirection { Right }

        private readonly Timer timer = new Timer { Interval = 40 };
        private int offset;

        public ImageStreamer()
        {
            DoubleBuffered = true;
            timer.Tick += (s, e) => { offset += 2; Invalidate(); };
        }

        public bool AllowDragging { get; set; }
        public Color InternalBackColor { get; set; }
        public TextStreamDirection TextAnimationDirection { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!InternalBackColor.IsEmpty)
                using (var b = new SolidBrush(InternalBackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
            int w = TextRenderer.MeasureText(Text, Font).Width;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(offset % (Width + w) - w, (Height - Font.Height) / 2), ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class TabSplitterContainer : SplitContainer
    {
        public TabSplitterContainer() { Panel1MinSize = Panel2MinSize = 0; }

        public Color SplitterBackColor { get => BackColor; set => BackColor = value; }
        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = value; }
    }
}
