using System.Drawing;

namespace ELNEBEX.Properties
{
    /// <summary>
    /// The program's images. The art of the three bank-check pictures (where the account number,
    /// the routing number and the line ID stand on a check) is missing: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        static Bitmap blank()
        {
            Bitmap image = new Bitmap(240, 80);
            using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.White);
            return image;
        }

        internal static Bitmap Bank_Account_Number => blank();
        internal static Bitmap Bank_RTN_Number => blank();
        internal static Bitmap Bank_Line_ID2 => blank();
    }
}
