namespace ELNEBEX.UI
{
    partial class frmViewDocumentsSideBySide
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainerDocs;
        private System.Windows.Forms.Label lblRateCon;
        private System.Windows.Forms.Label lblBOL;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControlRateCon;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControlBOL;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerDocs = new System.Windows.Forms.SplitContainer();
            this.lblRateCon = new System.Windows.Forms.Label();
            this.lblBOL = new System.Windows.Forms.Label();
            this.pdfViewerControlRateCon = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            this.pdfViewerControlBOL = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            this.splitContainerDocs.Panel1.SuspendLayout();
            this.splitContainerDocs.Panel2.SuspendLayout();
            this.splitContainerDocs.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerDocs
            // 
            this.splitContainerDocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDocs.Name = "splitContainerDocs";
            this.splitContainerDocs.Panel1.Controls.Add(this.pdfViewerControlRateCon);
            this.splitContainerDocs.Panel1.Controls.Add(this.lblRateCon);
            this.splitContainerDocs.Panel2.Controls.Add(this.pdfViewerControlBOL);
            this.splitContainerDocs.Panel2.Controls.Add(this.lblBOL);
            this.splitContainerDocs.Size = new System.Drawing.Size(1200, 800);
            this.splitContainerDocs.SplitterDistance = 600;
            // 
            // lblRateCon
            // 
            this.lblRateCon.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRateCon.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.lblRateCon.ForeColor = appColors.lightLightGrayText;
            this.lblRateCon.Name = "lblRateCon";
            this.lblRateCon.Size = new System.Drawing.Size(600, 24);
            // 
            // lblBOL
            // 
            this.lblBOL.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBOL.Font = new System.Drawing.Font(Helper.font_name, 10F, System.Drawing.FontStyle.Bold);
            this.lblBOL.ForeColor = appColors.lightLightGrayText;
            this.lblBOL.Name = "lblBOL";
            this.lblBOL.Size = new System.Drawing.Size(596, 24);
            // 
            // pdfViewerControlRateCon
            // 
            this.pdfViewerControlRateCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewerControlRateCon.Name = "pdfViewerControlRateCon";
            // 
            // pdfViewerControlBOL
            // 
            this.pdfViewerControlBOL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewerControlBOL.Name = "pdfViewerControlBOL";
            // 
            // frmViewDocumentsSideBySide
            // 
            this.BackColor = appColors.lightNavy2;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.splitContainerDocs);
            this.Name = "frmViewDocumentsSideBySide";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.splitContainerDocs.Panel1.ResumeLayout(false);
            this.splitContainerDocs.Panel2.ResumeLayout(false);
            this.splitContainerDocs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
