// Stand-ins for Syncfusion.WinForms.Controls (Syncfusion Essential Studio, not served): SfButton over a Windows Forms
// Button, whose Style.GradientBrush paints the button's background, and the ToolTipInfo/ToolTipItem that SfToolTip shows.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.WinForms.Core;

namespace Syncfusion.WinForms.Controls
{
    public class SfButton : Button
    {
        public SfButton() { Style = new SfButtonStyle(this); }

        /// <summary>
        /// AllowWrapText is only stored in this stub and the caption is drawn as a plain Button
        /// draws it, unlike Syncfusion's SfButton, which wraps the text when it is true.
        /// </summary>
        public bool AllowWrapText { get; set; }
        public SfButtonStyle Style { get; }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            Style?.Repaint();
        }
    }

    public class SfButtonStyle
    {
        private readonly Button button;
        private BrushInfo gradientBrush;

        internal SfButtonStyle(Button button) { this.button = button; }

        public BrushInfo GradientBrush
        {
            get => gradientBrush;
            set { gradientBrush = value; Repaint(); }
        }

        internal void Repaint()
        {
            if (gradientBrush == null) return;
            button.BackgroundImage?.Dispose();
            button.BackgroundImage = gradientBrush.ToImage(button.Size);
            button.BackgroundImageLayout = ImageLayout.Stretch;
        }
    }

    public class ToolTipInfo
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public ToolTipItemStyle Style { get; } = new ToolTipItemStyle();
    }

    public class ToolTipItemStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }
}
