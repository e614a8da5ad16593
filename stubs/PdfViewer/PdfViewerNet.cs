// Stand-in for the PdfViewerNet viewer control and PdfPrintingNet's print scale names, over the page-image viewer
// in PdfPageView.cs.
using System.Drawing;
using System.Drawing.Printing;
using Stubs.PdfViewer;

namespace PdfViewerNet
{
    public enum PageViewType { Continuous, FitV }

    public class PdfViewer : PdfPageView
    {
        PageViewType viewType;
        float zoomValue = 100;

        /// <summary>Shows the file; IsDocumentLoaded tells whether it could be read.</summary>
        public void OpenDocument(string fileName) => Open(fileName);
        public void OpenDocument(string fileName, string password, bool addToRecent, bool showErrors) => Open(fileName);
        public void CloseDocument() => Close();

        /// <summary>FitV fits each page to the view's height; Continuous shows them at ZoomValue.</summary>
        public PageViewType ViewType
        {
            get => viewType;
            set { viewType = value; SetZoom(value == PageViewType.FitV ? Fit.Page : Fit.None, zoomValue); }
        }

        public float ZoomValue
        {
            get => zoomValue;
            set { zoomValue = value; SetZoom(viewType == PageViewType.FitV ? Fit.Page : Fit.None, value); }
        }

        public Color BackgroundColor { get => PagesBackColor; set => PagesBackColor = value; }
        public Color BorderColor { get => PageBorderColor; set => PageBorderColor = value; }
        public bool IsToolbarVisible { get => toolbar.Visible; set => toolbar.Visible = value; }
        public Color ToolbarBackgroundColor { get => toolbar.BackColor; set => toolbar.BackColor = value; }
        public bool ToolbarPrintVisible { get => printButton.Available; set => printButton.Available = value; }
        public bool ToolbarZoomVisible { get => zoomInButton.Available; set => zoomInButton.Available = zoomOutButton.Available = value; }
        public bool DisablePrinting { get => !printButton.Enabled; set => printButton.Enabled = !value; }
        public bool SupressErrorMessageInPrint { get; set; }
        public bool AutoPageSize { get; set; }
        public bool ContextMenuDisabled { get; set; }
        public bool DisableParentShortcuts { get; set; }
        public bool DisablePdfViewerShortcuts { get; set; }
        public bool ImageSelectionDisabled { get; set; }
        public bool IsCalledFromWPF { get; set; }
        public bool IsPrintAutoRotate { get; set; }
        public bool IsPrintContentCentered { get; set; }
        public bool OverridePrinterResolution { get; set; }
        public PrinterResolution PrinterResolution { get; set; }
        public PdfPrintingNet.PdfPrint.ScaleTypes PrintScale { get; set; }
        public string InitialOpenDirectory { get; set; }
        public string InitialOpenFileName { get; set; }
        public Color SelectionColor { get; set; }
        public bool SelectionDisabled { get; set; }
        public bool TextSelectionDisabled { get; set; }
        public bool ShowBookmarks { get; set; }
        public string Watermark { get; set; }
        public bool ToolbarBookmarkVisible { get; set; }
        public bool ToolbarDocumentInfoVisible { get; set; }
        public bool ToolbarEmailVisible { get; set; }
        public bool ToolbarOpenVisible { get; set; }
        public bool ToolbarPageViewTypeVisible { get; set; }
        public bool ToolbarPageVisible { get; set; }
        public bool ToolbarRotateVisible { get; set; }
        public bool ToolbarSaveVisible { get; set; }
        public bool ToolbarSearchVisible { get; set; }
        public bool ToolbarTooltipVisible { get; set; }
        public bool ToolbarVisitedPagesVisible { get; set; }

        protected override bool ShowMessages => !SupressErrorMessageInPrint;
    }
}

namespace PdfPrintingNet
{
    public class PdfPrint
    {
        public enum ScaleTypes { None, Fitted, ShrinkToMargin, ShrinkToMargins }
    }
}
