// Stand-in for IronOcr (not served): IronTesseract, OcrInput, OcrResult and License, the members the program calls.
// It reads for real with Debian's tesseract (packages tesseract-ocr, tesseract-ocr-eng); PDF pages are counted with
// pdfinfo and rendered with pdftoppm (poppler-utils). License.LicenseKey keeps the key it is given and unlocks nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace IronOcr
{
    public static class License
    {
        public static string LicenseKey { get; set; }
    }

    public sealed class OcrLanguage
    {
        internal readonly string Code;
        private OcrLanguage(string code) { Code = code; }
        public static OcrLanguage EnglishBest { get; } = new OcrLanguage("eng");
    }

    /// <summary>Values are tesseract's --psm numbers.</summary>
    public enum TesseractPageSegmentationMode { AutoOsd = 1 }

    public class TesseractConfiguration
    {
        /// <summary>Barcodes are not read here; tesseract reads text only.</summary>
        public bool ReadBarCodes { get; set; }
        public string BlackListCharacters { get; set; }
        public bool RenderSearchablePdfsAndHocr { get; set; } = true;
        /// <summary>3 is tesseract's own default, fully automatic page segmentation.</summary>
        public TesseractPageSegmentationMode PageSegmentationMode { get; set; } = (TesseractPageSegmentationMode)3;
    }

    /// <summary>The pages to read: a file and a zero-based page number (-1 for an image file).</summary>
    public class OcrInput : IDisposable
    {
        internal readonly List<(string file, int page)> Pages = new List<(string, int)>();

        public OcrInput() { }

        public OcrInput(string file)
        {
            if (Path.GetExtension(file).Equals(".pdf", StringComparison.OrdinalIgnoreCase)) AddPdf(file);
            else Pages.Add((file, -1));
        }

        public void AddPdf(string file)
        {
            string info = Ocr.Run("pdfinfo", Ocr.Quote(file));
            int count = int.Parse(Regex.Match(info, @"^Pages:\s*(\d+)", RegexOptions.Multiline).Groups[1].Value);
            AddPdfPages(file, Enumerable.Range(0, count));
        }

        public void AddPdfPages(string file, IEnumerable<int> pageNumbers)
        {
            foreach (int p in pageNumbers) Pages.Add((file, p));
        }

        /// <summary>Tesseract's page layout analysis copes with skewed scans itself, so the angle is not used.</summary>
        public void Deskew(int maxAngle = 15) { }

        public int PageCount() => Pages.Count;

        public void Dispose() => Pages.Clear();
    }

    public class OcrResult
    {
        internal byte[] Pdf;
        public string Text { get; internal set; }

        public void SaveAsSearchablePdf(string path)
        {
            if (Pdf == null) throw new InvalidOperationException("No searchable PDF was rendered for this result.");
            File.WriteAllBytes(path, Pdf);
        }
    }

    public class IronTesseract
    {
        public OcrLanguage Language { get; set; } = OcrLanguage.EnglishBest;
        public TesseractConfiguration Configuration { get; set; } = new TesseractConfiguration();

        /// <summary>Renders the PDF pages at 300 dpi and reads all pages in one tesseract run (text, and the searchable PDF).</summary>
        public OcrResult Read(OcrInput input)
        {
            var result = new OcrResult { Text = "" };
            if (input.Pages.Count == 0) return result;
            string dir = Path.Combine(Path.GetTempPath(), "ocr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var images = new List<string>();
                foreach (var (file, page) in input.Pages)
                {
                    if (page < 0) { images.Add(Path.GetFullPath(file)); continue; }
                    string prefix = Path.Combine(dir, "p" + images.Count);
                    Ocr.Run("pdftoppm", $"-r 300 -png -singlefile -f {page + 1} -l {page + 1} {Ocr.Quote(file)} {Ocr.Quote(prefix)}");
                    images.Add(prefix + ".png");
                }
                string list = Path.Combine(dir, "pages.txt"), outBase = Path.Combine(dir, "out");
                File.WriteAllLines(list, images);
                var c = Configuration ?? new TesseractConfiguration();
                string args = $"{Ocr.Quote(list)} {Ocr.Quote(outBase)} -l {(Language ?? OcrLanguage.EnglishBest).Code} --psm {(int)c.PageSegmentationMode}";
                if (!string.IsNullOrEmpty(c.BlackListCharacters)) args += " -c " + Ocr.Quote("tessedit_char_blacklist=" + c.BlackListCharacters);
                Ocr.Run("tesseract", args + " txt" + (c.RenderSearchablePdfsAndHocr ? " pdf" : ""));
                result.Text = File.ReadAllText(outBase + ".txt").Replace("\f", "\n").Trim();
                if (File.Exists(outBase + ".pdf")) result.Pdf = File.ReadAllBytes(outBase + ".pdf");
                return result;
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }

    internal static class Ocr
    {
        internal static string Quote(string s) => "\"" + s.Replace("\"", "\\\"") + "\"";

        /// <summary>Runs a tool and returns its output; a non-zero exit throws with the tool's own message.</summary>
        internal static string Run(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true };
            using (var p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(exe + ": " + err.Result.Trim());
                return output;
            }
        }
    }
}
