using System.Drawing;

namespace ELNEBEX
{
    /// <summary>
    /// Palette shared by the desktop screens. Every member builds a new Color on each read, so
    /// callers may hold or compare values freely.
    /// </summary>
    public static class appColors
    {
        public static Color lightNavy
        {
            get { return Color.FromArgb(51, 77, 190); }
        }
        public static Color lightNavy2
        {
            get { return Color.FromArgb(40, 60, 100); }
        }

        public static Color lightLightGray
        {
            get { return Color.FromArgb(159, 172, 190); }
        }
        public static Color lightLightGray2
        {
            get { return Color.FromArgb(192, 192, 192); }
        }



        public static Color lightLightGrayText
        {
            get { return Color.FromArgb(242, 242, 242); }
        }

        public static Color likeMaterialBackColor
        {
            get { return Color.FromArgb(40, 50, 180); }
        }

        public static Color inputs_BackColor
        {
            get { return Color.LightSkyBlue; }
        }

        public static Color inputs_BackColor2
        {
            // Four-argument form with alpha 255, so this is fully opaque; the other FromArgb calls
            // use three arguments and are opaque too.
            get { return Color.FromArgb(255, 153, 180, 209); }
        }

        public static Color inputs_ForeColor
        {
            get { return Color.Black; }
        }

        public static Color CancelledBackColor
        {
            get { return Color.LightSlateGray; }
        }

        public static Color SelectedColorAppMode
        {
            get { return Color.FromArgb(40, 55, 90); }
        }

        public static Color signatureStampColor
        {
            get { return Color.DarkGreen; }
        }

        public static Color msg_BackColor
        {
            get { return Color.FromArgb(120, 10, 50); }
        }

        public static Color msg_ForeColor
        {
            get { return Color.FromArgb(242, 242, 242); }
        }

        public static Color closeExitButton
        {
            get { return Color.Red; }
        }

        /// <summary>
        /// Only this entry is a method rather than a property, so it is called as borderColor() and
        /// cannot be bound like the others.
        /// </summary>
        public static Color borderColor()
        {
            return Color.White;
        }



    }
}
