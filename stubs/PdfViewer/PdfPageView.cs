// Stand-in core shared by the PDF viewer controls (Syncfusion's PdfViewerControl/PdfDocumentView and PdfViewerNet's
// PdfViewer): shows the document's pages as images rendered by Debian's pdftoppm (poppler-utils), one under the other,
// with a toolbar for page navigation, zoom and printing; printing hands the file to the system's lp (cups-client).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Stubs.PdfViewer
{
    public class PdfPageView : UserControl
    {
        const int Dpi = 120;
        protected enum Fit { None, Width, Page }

        readonly List<Image> pages = new List<Image>();
        readonly List<Rectangle> places = new List<Rectangle>();
        readonly Panel view = new DoubleBufferedPanel { Dock = DockStyle.Fill, AutoScroll = true };
        readonly ToolStripLabel pageLabel = new ToolStripLabel();
        protected readonly ToolStrip toolbar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        protected readonly ToolStripButton zoomOutButton, zoomInButton, fitWidthButton, fitPageButton, printButton;
        string folder;
        Fit fit;
        float zoom = 100;

        public PdfPageView()
        {
            toolbar.Items.Add(new ToolStripButton("<", null, (s, e) => GoTo(CurrentPage - 1)));
            toolbar.Items.Add(pageLabel);
            toolbar.Items.Add(new ToolStripButton(">", null, (s, e) => GoTo(CurrentPage + 1)));
            toolbar.Items.Add(zoomOutButton = new ToolStripButton("-", null, (s, e) => SetZoom(Fit.None, Percent / 1.25f)));
            toolbar.Items.Add(zoomInButton = new ToolStripButton("+", null, (s, e) => SetZoom(Fit.None, Percent * 1.25f)));
            toolbar.Items.Add(fitWidthButton = new ToolStripButton("Fit width", null, (s, e) => SetZoom(Fit.Width, zoom)));
            toolbar.Items.Add(fitPageButton = new ToolStripButton("Fit page", null, (s, e) => SetZoom(Fit.Page, zoom)));
            toolbar.Items.Add(printButton = new ToolStripButton("Print", null, (s, e) => Print()));
            view.Paint += PaintPages;
            view.Resize += (s, e) => Arrange();
            view.Scroll += (s, e) => ShowPage(CurrentPage);
            view.MouseWheel += (s, e) => ShowPage(CurrentPage);
            view.DragEnter += (s, e) => OnDragEnter(e);
            view.DragOver += (s, e) => OnDragOver(e);
            view.DragDrop += (s, e) => OnDragDrop(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(view);
            Controls.Add(toolbar);
        }

        /// <summary>Drops and double clicks on the pages are the viewer's own.</summary>
        public override bool AllowDrop { get => base.AllowDrop; set => base.AllowDrop = view.AllowDrop = value; }
        public bool IsDocumentLoaded => pages.Count > 0;
        public int PageCount => pages.Count;
        protected string FileName { get; private set; }
        /// <summary>The viewer's own copy of the loaded file, kept until it is unloaded.</summary>
        protected string DocumentCopy => Path.Combine(folder, "document.pdf");
        protected int MinimumZoom { get; set; } = 10;
        protected int Gap { get; set; } = 8;
        protected Color PageBorderColor { get; set; } = Color.Gray;
        protected Color PagesBackColor { get => view.BackColor; set => view.BackColor = value; }
        protected virtual int Copies => 1;
        protected virtual bool ShowMessages => true;

        /// <summary>Renders every page of a copy of the file; a file that is missing or no PDF, or no pdftoppm, leaves nothing loaded.</summary>
        protected void Open(string path)
        {
            Close();
            folder = Path.Combine(Path.GetTempPath(), "pdfpages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.Copy(path, DocumentCopy);
                // Pages are kept only as 120 dpi images, so unlike Syncfusion's viewer their text
                // cannot be selected or searched. Zooming past that resolution only enlarges
                // pixels.
                var start = new ProcessStartInfo("pdftoppm", $"-r {Dpi} -png document.pdf p") { UseShellExecute = false, CreateNoWindow = true, WorkingDirectory = folder };
                using (Process process = Process.Start(start)) process.WaitForExit();
                foreach (string png in Directory.GetFiles(folder, "p-*.png").OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal))
                {
                    using (Image image = Image.FromFile(png)) pages.Add(new Bitmap(image));
                    File.Delete(png);
                }
            }
            catch (IOException) { }
            catch (System.ComponentModel.Win32Exception) { }
            if (pages.Count == 0) Close();
            else FileName = Path.GetFullPath(path);
            view.AutoScrollPosition = Point.Empty;
            Arrange();
        }

        protected void Close()
        {
            pages.ForEach(p => p.Dispose());
            pages.Clear();
            if (folder != null) Directory.Delete(folder, true);
            folder = FileName = null;
            Arrange();
        }

        protected void SetZoom(Fit fit, float percent)
        {
            this.fit = fit;
            zoom = Math.Max(MinimumZoom, percent);
            Arrange();
        }

        float Percent => PageScale() * Dpi / 96f * 100;

        float PageScale()
        {
            if (pages.Count == 0) return 1;
            float width = (view.ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth) / (float)pages.Max(p => p.Width);
            if (fit == Fit.Width) return Math.Max(0.05f, width);
            if (fit == Fit.Page) return Math.Max(0.05f, Math.Min(width, (view.ClientSize.Height - 2 * Gap) / (float)pages.Max(p => p.Height)));
            return zoom / 100 * 96f / Dpi;
        }

        void Arrange()
        {
            float scale = PageScale();
            places.Clear();
            int y = Gap, width = 0;
            foreach (Image page in pages)
            {
                var size = new Size((int)(page.Width * scale), (int)(page.Height * scale));
                places.Add(new Rectangle(Math.Max(Gap, (view.ClientSize.Width - size.Width) / 2), y, size.Width, size.Height));
                y += size.Height + Gap;
                width = Math.Max(width, size.Width + 2 * Gap);
            }
            view.AutoScrollMinSize = new Size(width, y);
            ShowPage(CurrentPage);
            view.Invalidate();
        }

        int CurrentPage => Math.Max(0, places.FindLastIndex(r => r.Top - Gap <= -view.AutoScrollPosition.Y));

        void GoTo(int page)
        {
            if (page < 0 || page >= places.Count) return;
            view.AutoScrollPosition = new Point(-view.AutoScrollPosition.X, places[page].Top - Gap);
            ShowPage(page);
        }

        void ShowPage(int page) => pageLabel.Text = pages.Count == 0 ? "" : (page + 1) + " / " + pages.Count;

        void PaintPages(object sender, PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(view.AutoScrollPosition.X, view.AutoScrollPosition.Y);
            using (var pen = new Pen(PageBorderColor))
                for (int i = 0; i < places.Count; i++)
                {
                    e.Graphics.DrawImage(pages[i], places[i]);
                    e.Graphics.DrawRectangle(pen, places[i]);
                }
        }

        /// <summary>Sends the file to the default printer with lp; says so when that cannot be done.</summary>
        protected void Print()
        {
            if (FileName == null) return;
            string error;
            try
            {
                var start = new ProcessStartInfo("lp", $"-n {Copies} \"{DocumentCopy}\"") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
                using (Process process = Process.Start(start))
                {
                    error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode == 0) return;
                }
            }
            catch (System.ComponentModel.Win32Exception) { error = "There is no print command (lp) on this system."; }
            if (ShowMessages) MessageBox.Show("The document could not be printed.\n" + error, "PRINT");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel() { DoubleBuffered = true; ResizeRedraw = true; }
        }
    }
}
