using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>The one placing step shared by the forms that lay out their controls in code.</summary>
    internal static class layoutPut
    {
        /// <summary>
        /// Adds c to parent at the given bounds, with its name, text and the next tab index.
        /// </summary>
        internal static T Put<T>(Control parent, T c, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            c.TabIndex = parent.Controls.Count;
            parent.Controls.Add(c);
            return c;
        }
    }
}
