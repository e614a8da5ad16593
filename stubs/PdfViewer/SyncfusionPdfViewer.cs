// Stand-in for Syncfusion's Windows Forms PDF viewer (PdfViewerControl, PdfDocumentView and their settings),
// over the page-image viewer in PdfPageView.cs; ExtractText reads the page's text with PdfPig.
using System.Drawing;
using System.IO;
using Stubs.PdfViewer;
using Syncfusion.Pdf;
using Syncfusion.Windows.PdfViewer;

namespace Syncfusion.Windows.Forms.PdfViewer
{
    public enum ZoomMode { Default, FitPage, FitWidth }
    public enum PdfViewerCursorMode { SelectTool }
    public enum VisualStyle { Default }

    public class MessageBoxSettings
    {
        public bool EnableNotification { get; set; } = true;
    }

    public class TextSearchSettings
    {
        public Color CurrentInstanceColor { get; set; }
        public bool HighlightAllInstance { get; set; }
        public Color OtherInstanceColor { get; set; }
    }

    public class PdfDocumentInformation
    {
        /// <summary>The file's name, and the folder it is in.</summary>
        public string FileName { get; internal set; }
        public string FilePath { get; internal set; }
    }

    /// <summary>The view of the document's pages, with no toolbar.</summary>
    public class PdfDocumentView : PdfPageView
    {
        ZoomMode zoomMode;

        public PdfDocumentView() { toolbar.Visible = false; }

        public new void Load(string filePath) => Open(filePath);
        public void Unload() => Close();

        /// <summary>The open file's name and folder; both empty when nothing is open.</summary>
        public PdfDocumentInformation DocumentInformation => FileName == null ? new PdfDocumentInformation { FileName = "", FilePath = "" }
            : new PdfDocumentInformation { FileName = Path.GetFileName(FileName), FilePath = Path.GetDirectoryName(FileName) };

        /// <summary>The text of the page at pageIndex (from 0), and its lines.</summary>
        public string ExtractText(int pageIndex, out TextLines textLines)
        {
            string text = iTextSharp.text.pdf.parser.PdfTextExtractor.PageText(File.ReadAllBytes(DocumentCopy), pageIndex + 1);
            textLines = new TextLines();
            textLines.AddRange(text.Split('\n'));
            return text;
        }

        public ZoomMode ZoomMode
        {
            get => zoomMode;
            set { zoomMode = value; SetZoom(value == ZoomMode.FitWidth ? Fit.Width : value == ZoomMode.FitPage ? Fit.Page : Fit.None, 100); }
        }

        public int MinimumZoomPercentage { get => MinimumZoom; set => MinimumZoom = value; }
        public int SpaceBetweenPages { get => Gap; set => Gap = value; }
        public int PageBorderThickness { get; set; }
        public PdfViewerCursorMode CursorMode { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool IsTextSearchEnabled { get; set; }
        public bool IsTextSelectionEnabled { get; set; }
        public int HorizontalScrollOffset { get; set; }
        public int VerticalScrollOffset { get; set; }
        public int ScrollDisplacementValue { get; set; }
        /// <summary>
        /// ShowHorizontalScrollBar and ShowVerticalScrollBar are only stored here and leave the
        /// scroll bars as they are, while in Syncfusion's viewer setting them false hides those
        /// bars.
        /// </summary>
        public bool ShowHorizontalScrollBar { get; set; }
        public bool ShowVerticalScrollBar { get; set; }
        public string ReferencePath { get; set; }
        public MessageBoxSettings MessageBoxSettings { get; set; } = new MessageBoxSettings();
        public PdfViewerPrinterSettings PrinterSettings { get; set; } = new PdfViewerPrinterSettings();
        public TextSearchSettings TextSearchSettings { get; set; } = new TextSearchSettings();
        public VisualStyle VisualStyle { get; set; }
        public string ThemeName { get; set; }

        protected override int Copies => PrinterSettings?.Copies ?? 1;
        protected override bool ShowMessages => MessageBoxSettings?.EnableNotification ?? true;
    }

    /// <summary>The document view with its toolbar.</summary>
    public class PdfViewerControl : PdfDocumentView
    {
        public PdfViewerControl()
        {
            toolbar.Visible = true;
            ToolbarSettings = new ToolbarSettings
            {
                ZoomInButton = new ToolbarItem(zoomInButton),
                ZoomOutButton = new ToolbarItem(zoomOutButton),
                FitPageButton = new ToolbarItem(fitPageButton),
                FitWidthButton = new ToolbarItem(fitWidthButton)
            };
        }

        public bool ShowToolBar { get => toolbar.Visible; set => toolbar.Visible = value; }
        public bool EnableNotificationBar { get; set; }
        /// <summary>
        /// IsBookmarkEnabled is only stored here and no bookmark pane is ever shown, while
        /// Syncfusion's PdfViewerControl shows the document's bookmarks in a pane when it is true.
        /// </summary>
        public bool IsBookmarkEnabled { get; set; }
        public ToolbarSettings ToolbarSettings { get; }
    }

    public class ToolbarSettings
    {
        public ToolbarItem ZoomInButton { get; internal set; }
        public ToolbarItem ZoomOutButton { get; internal set; }
        public ToolbarItem FitPageButton { get; internal set; }
        public ToolbarItem FitWidthButton { get; internal set; }
    }

    public class ToolbarItem
    {
        readonly System.Windows.Forms.ToolStripItem item;
        internal ToolbarItem(System.Windows.Forms.ToolStripItem item) { this.item = item; }
        public bool IsVisible { get => item.Available; set => item.Available = value; }
    }
}

namespace Syncfusion.Windows.PdfViewer
{
    public enum PdfViewerPrintOrientation { Auto }
    public enum PdfViewerPrintSize { ActualSize }

    public class PdfViewerPrinterSettings
    {
        public int Copies { get; set; } = 1;
        public PdfViewerPrintOrientation PageOrientation { get; set; }
        public PdfViewerPrintSize PageSize { get; set; }
        public PointF PrintLocation { get; set; }
        public bool ShowPrintStatusDialog { get; set; }
    }
}
