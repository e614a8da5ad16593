using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    /// <summary>
    /// Lets the user drag a control with the left mouse button, or drag another control (a form,
    /// a panel) by holding one of its parts.
    /// </summary>
    public static class moveControl
    {
        public static void moveItselfWithMouse<T>(T controlToMove) where T : Control
        {
            moveOtherWithMouse(controlToMove, controlToMove);
        }

        public static void moveOtherWithMouse<T>(T controlToHold, Control controlToMove) where T : Control
        {
            Point grabbedAt = Point.Empty;
            controlToHold.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) grabbedAt = e.Location; };
            controlToHold.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                    controlToMove.Location = new Point(controlToMove.Left + e.X - grabbedAt.X, controlToMove.Top + e.Y - grabbedAt.Y);
            };
        }
    }
}
