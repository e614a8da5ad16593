// Stand-ins for Syncfusion.Windows.Forms (Syncfusion Essential Studio, not served): MetroForm, MessageBoxAdv, SfToolTip and
// BaseComponent, over the matching Windows Forms classes. The window manager draws the caption here, so the caption
// settings of MetroForm are kept and have no effect on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public class MetroForm : Form
    {
        public Color CaptionBarColor { get; set; }
        public Color CaptionForeColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionBarHeight { get; set; }
        public bool AllowRoundedCorners { get; set; }
    }

    public static class MessageBoxAdv
    {
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
    }

    /// <summary>A tool tip that also shows the items of a ToolTipInfo, one line each.</summary>
    public class SfToolTip : ToolTip
    {
        public SfToolTip() { }
        public SfToolTip(IContainer container) : base(container) { }

        public void SetToolTipInfo(Control control, Syncfusion.WinForms.Controls.ToolTipInfo info) =>
            SetToolTip(control, string.Join(Environment.NewLine, info.Items.Select(i => i.Text)));
    }
}

namespace Syncfusion.Windows.Forms.Core
{
    public class BaseComponent : Component
    {
        public string ThemeName { get; set; }
    }
}
