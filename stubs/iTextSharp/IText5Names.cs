// Stand-in: the iTextSharp 5 names that the code uses and the served port (iTextSharp.LGPLv2.Core, a port of
// iTextSharp 4) spells otherwise or lacks, as C# 14 extension members that hand on to the port.
using System.Reflection;
using iTextSharp.text.pdf;

namespace iTextSharp.text
{
    /// <summary>The iTextSharp 5 enum Font.FontFamily, as the port's int family constants.</summary>
    public sealed class FontFamilyNames
    {
        public int COURIER => Font.COURIER;
        public int HELVETICA => Font.HELVETICA;
        public int TIMES_ROMAN => Font.TIMES_ROMAN;
    }

    public static class IText5Names
    {
        static readonly FontFamilyNames families = new FontFamilyNames();
        static bool unethical;

        extension(Font)
        {
            public static FontFamilyNames FontFamily => families;
        }

        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
            public static BaseColor WHITE => BaseColor.White;
            public static BaseColor DARK_GRAY => BaseColor.DarkGray;
            public static BaseColor LIGHT_GRAY => BaseColor.LightGray;
            public static BaseColor GRAY => BaseColor.Gray;
            public static BaseColor YELLOW => BaseColor.Yellow;
            public static BaseColor RED => BaseColor.Red;
            public static BaseColor ORANGE => BaseColor.Orange;
            public static BaseColor BLUE => BaseColor.Blue;
            public static BaseColor CYAN => BaseColor.Cyan;
            public static BaseColor GREEN => BaseColor.Green;
        }

        extension(PageSize)
        {
            public static Rectangle LETTER => PageSize.Letter;
        }

        extension(PdfReader)
        {
            /// <summary>When set, readers added with AddDocument are copied even if the PDF restricts copying.</summary>
            public static bool unethicalreading { get => unethical; set => unethical = value; }
        }

        extension(PdfCopy copy)
        {
            /// <summary>Appends every page of the reader.</summary>
            public void AddDocument(PdfReader reader)
            {
                if (unethical && !reader.IsOpenedWithFullPermissions)
                    typeof(PdfReader).GetField("_ownerPasswordUsed", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(reader, true);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                    copy.AddPage(copy.GetImportedPage(reader, i));
            }
        }
    }
}
