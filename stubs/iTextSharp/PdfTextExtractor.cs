// Stand-in for iTextSharp 5's text extraction (iTextSharp.text.pdf.parser), which the served port lacks:
// the page's text is read with PdfPig from the reader's own bytes, as lines in reading order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy { }

    /// <summary>Orders the text by its place on the page: lines top to bottom, words left to right.</summary>
    public class LocationTextExtractionStrategy : ITextExtractionStrategy { }

    public static class PdfTextExtractor
    {
        static readonly ConditionalWeakTable<PdfReader, byte[]> files = new ConditionalWeakTable<PdfReader, byte[]>();

        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            return PageText(files.GetValue(reader, Bytes), pageNumber);
        }

        static byte[] Bytes(PdfReader reader)
        {
            RandomAccessFileOrArray file = reader.SafeFile;
            bool wasOpen = file.IsOpen();
            file.ReOpen();
            byte[] bytes = new byte[file.Length];
            file.ReadFully(bytes);
            if (!wasOpen) file.Close();
            return bytes;
        }

        /// <summary>The text of page pageNumber (from 1), one line per row of words.</summary>
        internal static string PageText(byte[] pdf, int pageNumber)
        {
            using (var document = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                var lines = new List<List<Word>>();
                foreach (Word word in document.GetPage(pageNumber).GetWords().OrderByDescending(w => w.Letters[0].StartBaseLine.Y))
                {
                    List<Word> line = lines.LastOrDefault();
                    if (line == null || line[0].Letters[0].StartBaseLine.Y - word.Letters[0].StartBaseLine.Y > Math.Max(1, line[0].BoundingBox.Height / 2))
                        lines.Add(line = new List<Word>());
                    line.Add(word);
                }
                return string.Join("\n", lines.Select(l => string.Join(" ", l.OrderBy(w => w.BoundingBox.Left).Select(w => w.Text))));
            }
        }
    }
}
