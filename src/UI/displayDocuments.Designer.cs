namespace ELNEBEX.UI
{
    partial class displayDocuments
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings1 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(displayDocuments));
            Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
            this.btnDisplayEmailDocument = new System.Windows.Forms.Button();
            this.btnDisplayDeleteDocument = new System.Windows.Forms.Button();
            this.btnDisplayExit = new System.Windows.Forms.Button();
            this.lblDisplayDoc_Path = new System.Windows.Forms.Label();
            this.lblDisplayDoc_Dept = new System.Windows.Forms.Label();
            this.btnDisplaySaveDocument = new System.Windows.Forms.Button();
            this.cmbDisplaySaveDocument = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDisplaySaveDocumentLoadNumber = new System.Windows.Forms.Label();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.btnSignRateCon = new System.Windows.Forms.Button();
            this.btnDisplayGetNewDocument = new System.Windows.Forms.Button();
            this.lblDisplayDeptName = new System.Windows.Forms.Label();
            this.timerDocs = new System.Windows.Forms.Timer(this.components);
            this.lblDocumentTitle = new System.Windows.Forms.Label();
            this.btnSplitDocuments = new System.Windows.Forms.Button();
            this.lblDocSize = new System.Windows.Forms.Label();
            this.groupBoxNewTitle = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnDisplaySaveDocumentNew = new System.Windows.Forms.Button();
            this.cmbDisplaySaveDocumentNew = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDocExpiryDate = new System.Windows.Forms.DateTimePicker();
            this.labelDocExpiryDate = new System.Windows.Forms.Label();
            this.pdfViewerControlViewer = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxNewTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisplayEmailDocument
            // 
            this.btnDisplayEmailDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisplayEmailDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplayEmailDocument.Location = new System.Drawing.Point(12, 717);
            this.btnDisplayEmailDocument.Name = "btnDisplayEmailDocument";
            this.btnDisplayEmailDocument.Size = new System.Drawing.Size(136, 23);
            this.btnDisplayEmailDocument.TabIndex = 1;
            this.btnDisplayEmailDocument.Text = "Email Document";
            this.btnDisplayEmailDocument.UseVisualStyleBackColor = true;
            this.btnDisplayEmailDocument.Click += new System.EventHandler(this.btnDisplayEmailDocument_Click);
            // 
            // btnDisplayDeleteDocument
            // 
            this.btnDisplayDeleteDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisplayDeleteDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplayDeleteDocument.Location = new System.Drawing.Point(150, 717);
            this.btnDisplayDeleteDocument.Name = "btnDisplayDeleteDocument";
            this.btnDisplayDeleteDocument.Size = new System.Drawing.Size(115, 23);
            this.btnDisplayDeleteDocument.TabIndex = 1;
            this.btnDisplayDeleteDocument.Text = "Delete Document";
            this.btnDisplayDeleteDocument.UseVisualStyleBackColor = true;
            this.btnDisplayDeleteDocument.Click += new System.EventHandler(this.btnDisplayDeleteDocument_Click);
            // 
            // btnDisplayExit
            // 
            this.btnDisplayExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDisplayExit.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplayExit.Location = new System.Drawing.Point(629, 717);
            this.btnDisplayExit.Name = "btnDisplayExit";
            this.btnDisplayExit.Size = new System.Drawing.Size(158, 23);
            this.btnDisplayExit.TabIndex = 1;
            this.btnDisplayExit.Text = "Close Document Viewer";
            this.btnDisplayExit.UseVisualStyleBackColor = true;
            this.btnDisplayExit.Click += new System.EventHandler(this.btnDisplayExit_Click);
            // 
            // lblDisplayDoc_Path
            // 
            this.lblDisplayDoc_Path.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblDisplayDoc_Path.AutoSize = true;
            this.lblDisplayDoc_Path.Location = new System.Drawing.Point(5, 691);
            this.lblDisplayDoc_Path.Name = "lblDisplayDoc_Path";
            this.lblDisplayDoc_Path.Size = new System.Drawing.Size(49, 13);
            this.lblDisplayDoc_Path.TabIndex = 2;
            this.lblDisplayDoc_Path.Text = "DocPath";
            this.lblDisplayDoc_Path.Visible = false;
            // 
            // lblDisplayDoc_Dept
            // 
            this.lblDisplayDoc_Dept.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblDisplayDoc_Dept.AutoSize = true;
            this.lblDisplayDoc_Dept.Location = new System.Drawing.Point(215, 691);
            this.lblDisplayDoc_Dept.Name = "lblDisplayDoc_Dept";
            this.lblDisplayDoc_Dept.Size = new System.Drawing.Size(50, 13);
            this.lblDisplayDoc_Dept.TabIndex = 2;
            this.lblDisplayDoc_Dept.Text = "DocDept";
            this.lblDisplayDoc_Dept.Visible = false;
            // 
            // btnDisplaySaveDocument
            // 
            this.btnDisplaySaveDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplaySaveDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplaySaveDocument.Location = new System.Drawing.Point(238, 46);
            this.btnDisplaySaveDocument.Name = "btnDisplaySaveDocument";
            this.btnDisplaySaveDocument.Size = new System.Drawing.Size(110, 23);
            this.btnDisplaySaveDocument.TabIndex = 3;
            this.btnDisplaySaveDocument.Text = "Save Document";
            this.btnDisplaySaveDocument.UseVisualStyleBackColor = true;
            this.btnDisplaySaveDocument.Click += new System.EventHandler(this.btnDisplaySaveDocument_Click);
            // 
            // cmbDisplaySaveDocument
            // 
            this.cmbDisplaySaveDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmbDisplaySaveDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbDisplaySaveDocument.FormattingEnabled = true;
            this.cmbDisplaySaveDocument.Items.AddRange(new object[] {
            "BOL",
            "Confirmation",
            "Lumper",
            "TONU"});
            this.cmbDisplaySaveDocument.Location = new System.Drawing.Point(114, 19);
            this.cmbDisplaySaveDocument.Name = "cmbDisplaySaveDocument";
            this.cmbDisplaySaveDocument.Size = new System.Drawing.Size(233, 25);
            this.cmbDisplaySaveDocument.TabIndex = 4;
            this.cmbDisplaySaveDocument.SelectedIndexChanged += new System.EventHandler(this.cmbDisplaySaveDocument_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Document Title";
            // 
            // lblDisplaySaveDocumentLoadNumber
            // 
            this.lblDisplaySaveDocumentLoadNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblDisplaySaveDocumentLoadNumber.AutoSize = true;
            this.lblDisplaySaveDocumentLoadNumber.BackColor = System.Drawing.Color.Yellow;
            this.lblDisplaySaveDocumentLoadNumber.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDisplaySaveDocumentLoadNumber.Location = new System.Drawing.Point(630, 688);
            this.lblDisplaySaveDocumentLoadNumber.Name = "lblDisplaySaveDocumentLoadNumber";
            this.lblDisplaySaveDocumentLoadNumber.Size = new System.Drawing.Size(90, 19);
            this.lblDisplaySaveDocumentLoadNumber.TabIndex = 6;
            this.lblDisplaySaveDocumentLoadNumber.Text = "LoadNumber";
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxDisplay.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBoxDisplay.Controls.Add(this.btnSignRateCon);
            this.groupBoxDisplay.Controls.Add(this.btnDisplayGetNewDocument);
            this.groupBoxDisplay.Controls.Add(this.btnDisplaySaveDocument);
            this.groupBoxDisplay.Controls.Add(this.cmbDisplaySaveDocument);
            this.groupBoxDisplay.Controls.Add(this.label1);
            this.groupBoxDisplay.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.groupBoxDisplay.Location = new System.Drawing.Point(271, 667);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(353, 75);
            this.groupBoxDisplay.TabIndex = 7;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = "Document Title Selection";
            // 
            // btnSignRateCon
            // 
            this.btnSignRateCon.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSignRateCon.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSignRateCon.Location = new System.Drawing.Point(6, 46);
            this.btnSignRateCon.Name = "btnSignRateCon";
            this.btnSignRateCon.Size = new System.Drawing.Size(105, 23);
            this.btnSignRateCon.TabIndex = 7;
            this.btnSignRateCon.Text = "Sign Rate Con";
            this.btnSignRateCon.UseVisualStyleBackColor = true;
            this.btnSignRateCon.Visible = false;
            this.btnSignRateCon.Click += new System.EventHandler(this.btnSignRateCon_Click);
            // 
            // btnDisplayGetNewDocument
            // 
            this.btnDisplayGetNewDocument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplayGetNewDocument.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplayGetNewDocument.Location = new System.Drawing.Point(113, 46);
            this.btnDisplayGetNewDocument.Name = "btnDisplayGetNewDocument";
            this.btnDisplayGetNewDocument.Size = new System.Drawing.Size(123, 23);
            this.btnDisplayGetNewDocument.TabIndex = 6;
            this.btnDisplayGetNewDocument.Text = "Get New Document";
            this.btnDisplayGetNewDocument.UseVisualStyleBackColor = true;
            this.btnDisplayGetNewDocument.Click += new System.EventHandler(this.btnDisplayGetNewDocument_Click);
            // 
            // lblDisplayDeptName
            // 
            this.lblDisplayDeptName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblDisplayDeptName.AutoSize = true;
            this.lblDisplayDeptName.BackColor = System.Drawing.Color.Yellow;
            this.lblDisplayDeptName.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDisplayDeptName.Location = new System.Drawing.Point(630, 670);
            this.lblDisplayDeptName.Name = "lblDisplayDeptName";
            this.lblDisplayDeptName.Size = new System.Drawing.Size(90, 19);
            this.lblDisplayDeptName.TabIndex = 8;
            this.lblDisplayDeptName.Text = "LoadNumber";
            // 
            // timerDocs
            // 
            this.timerDocs.Interval = 25;
            this.timerDocs.Tick += new System.EventHandler(this.timerDocs_Tick);
            // 
            // lblDocumentTitle
            // 
            this.lblDocumentTitle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblDocumentTitle.AutoSize = true;
            this.lblDocumentTitle.BackColor = System.Drawing.Color.Yellow;
            this.lblDocumentTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDocumentTitle.Location = new System.Drawing.Point(13, 669);
            this.lblDocumentTitle.Name = "lblDocumentTitle";
            this.lblDocumentTitle.Size = new System.Drawing.Size(106, 19);
            this.lblDocumentTitle.TabIndex = 9;
            this.lblDocumentTitle.Text = "Document Title";
            // 
            // btnSplitDocuments
            // 
            this.btnSplitDocuments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSplitDocuments.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.btnSplitDocuments.Location = new System.Drawing.Point(12, 690);
            this.btnSplitDocuments.Name = "btnSplitDocuments";
            this.btnSplitDocuments.Size = new System.Drawing.Size(136, 27);
            this.btnSplitDocuments.TabIndex = 1;
            this.btnSplitDocuments.Text = "Split Document";
            this.btnSplitDocuments.UseVisualStyleBackColor = true;
            this.btnSplitDocuments.Click += new System.EventHandler(this.btnSplitDocuments_Click);
            // 
            // lblDocSize
            // 
            this.lblDocSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblDocSize.AutoSize = true;
            this.lblDocSize.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblDocSize.Location = new System.Drawing.Point(154, 695);
            this.lblDocSize.Name = "lblDocSize";
            this.lblDocSize.Size = new System.Drawing.Size(42, 19);
            this.lblDocSize.TabIndex = 10;
            this.lblDocSize.Text = "0 MB";
            this.lblDocSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxNewTitle
            // 
            this.groupBoxNewTitle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxNewTitle.BackColor = System.Drawing.Color.LightSkyBlue;
            this.groupBoxNewTitle.Controls.Add(this.button1);
            this.groupBoxNewTitle.Controls.Add(this.button2);
            this.groupBoxNewTitle.Controls.Add(this.btnDisplaySaveDocumentNew);
            this.groupBoxNewTitle.Controls.Add(this.cmbDisplaySaveDocumentNew);
            this.groupBoxNewTitle.Controls.Add(this.label2);
            this.groupBoxNewTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.groupBoxNewTitle.Location = new System.Drawing.Point(271, 572);
            this.groupBoxNewTitle.Name = "groupBoxNewTitle";
            this.groupBoxNewTitle.Size = new System.Drawing.Size(353, 75);
            this.groupBoxNewTitle.TabIndex = 8;
            this.groupBoxNewTitle.TabStop = false;
            this.groupBoxNewTitle.Text = "New Document Title Selection";
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.button1.Location = new System.Drawing.Point(6, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Sign Rate Con";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.button2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.button2.Location = new System.Drawing.Point(97, 46);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "Get New Document";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // btnDisplaySaveDocumentNew
            // 
            this.btnDisplaySaveDocumentNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDisplaySaveDocumentNew.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnDisplaySaveDocumentNew.Location = new System.Drawing.Point(114, 46);
            this.btnDisplaySaveDocumentNew.Name = "btnDisplaySaveDocumentNew";
            this.btnDisplaySaveDocumentNew.Size = new System.Drawing.Size(234, 23);
            this.btnDisplaySaveDocumentNew.TabIndex = 3;
            this.btnDisplaySaveDocumentNew.Text = "Save New Renamed Document Title";
            this.btnDisplaySaveDocumentNew.UseVisualStyleBackColor = true;
            this.btnDisplaySaveDocumentNew.Click += new System.EventHandler(this.btnDisplaySaveDocumentNew_Click);
            // 
            // cmbDisplaySaveDocumentNew
            // 
            this.cmbDisplaySaveDocumentNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmbDisplaySaveDocumentNew.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbDisplaySaveDocumentNew.FormattingEnabled = true;
            this.cmbDisplaySaveDocumentNew.Items.AddRange(new object[] {
            "BOL",
            "Confirmation",
            "Lumper",
            "TONU"});
            this.cmbDisplaySaveDocumentNew.Location = new System.Drawing.Point(114, 19);
            this.cmbDisplaySaveDocumentNew.Name = "cmbDisplaySaveDocumentNew";
            this.cmbDisplaySaveDocumentNew.Size = new System.Drawing.Size(233, 25);
            this.cmbDisplaySaveDocumentNew.TabIndex = 4;
            this.cmbDisplaySaveDocumentNew.SelectedIndexChanged += new System.EventHandler(this.cmbDisplaySaveDocumentNew_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Rename Title To:";
            // 
            // dtpDocExpiryDate
            // 
            this.dtpDocExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.dtpDocExpiryDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.dtpDocExpiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDocExpiryDate.Location = new System.Drawing.Point(180, 670);
            this.dtpDocExpiryDate.Name = "dtpDocExpiryDate";
            this.dtpDocExpiryDate.Size = new System.Drawing.Size(85, 23);
            this.dtpDocExpiryDate.TabIndex = 11;
            this.dtpDocExpiryDate.Visible = false;
            // 
            // labelDocExpiryDate
            // 
            this.labelDocExpiryDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelDocExpiryDate.AutoSize = true;
            this.labelDocExpiryDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.labelDocExpiryDate.Location = new System.Drawing.Point(134, 673);
            this.labelDocExpiryDate.Name = "labelDocExpiryDate";
            this.labelDocExpiryDate.Size = new System.Drawing.Size(47, 15);
            this.labelDocExpiryDate.TabIndex = 12;
            this.labelDocExpiryDate.Text = "Expires:";
            this.labelDocExpiryDate.Visible = false;
            // 
            // pdfViewerControlViewer
            // 
            this.pdfViewerControlViewer.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            this.pdfViewerControlViewer.EnableContextMenu = true;
            this.pdfViewerControlViewer.EnableNotificationBar = true;
            this.pdfViewerControlViewer.HorizontalScrollOffset = 0;
            this.pdfViewerControlViewer.IsBookmarkEnabled = true;
            this.pdfViewerControlViewer.IsTextSearchEnabled = true;
            this.pdfViewerControlViewer.IsTextSelectionEnabled = true;
            this.pdfViewerControlViewer.Location = new System.Drawing.Point(12, 12);
            messageBoxSettings1.EnableNotification = true;
            this.pdfViewerControlViewer.MessageBoxSettings = messageBoxSettings1;
            this.pdfViewerControlViewer.MinimumZoomPercentage = 50;
            this.pdfViewerControlViewer.Name = "pdfViewerControlViewer";
            this.pdfViewerControlViewer.PageBorderThickness = 1;
            pdfViewerPrinterSettings1.Copies = 1;
            pdfViewerPrinterSettings1.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
            pdfViewerPrinterSettings1.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
            pdfViewerPrinterSettings1.PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings1.PrintLocation")));
            pdfViewerPrinterSettings1.ShowPrintStatusDialog = true;
            this.pdfViewerControlViewer.PrinterSettings = pdfViewerPrinterSettings1;
            this.pdfViewerControlViewer.ReferencePath = null;
            this.pdfViewerControlViewer.ScrollDisplacementValue = 0;
            this.pdfViewerControlViewer.ShowHorizontalScrollBar = true;
            this.pdfViewerControlViewer.ShowToolBar = true;
            this.pdfViewerControlViewer.ShowVerticalScrollBar = true;
            this.pdfViewerControlViewer.Size = new System.Drawing.Size(789, 649);
            this.pdfViewerControlViewer.SpaceBetweenPages = 8;
            this.pdfViewerControlViewer.TabIndex = 13;
            this.pdfViewerControlViewer.Text = "pdfViewerControl1";
            textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(127, 255, 171, 64);
            textSearchSettings1.HighlightAllInstance = true;
            textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(127, 254, 255, 0);
            this.pdfViewerControlViewer.TextSearchSettings = textSearchSettings1;
            this.pdfViewerControlViewer.ThemeName = "Default";
            this.pdfViewerControlViewer.VerticalScrollOffset = 0;
            this.pdfViewerControlViewer.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            this.pdfViewerControlViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // displayDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(813, 743);
            this.Controls.Add(this.pdfViewerControlViewer);
            this.Controls.Add(this.labelDocExpiryDate);
            this.Controls.Add(this.dtpDocExpiryDate);
            this.Controls.Add(this.groupBoxNewTitle);
            this.Controls.Add(this.lblDocSize);
            this.Controls.Add(this.lblDocumentTitle);
            this.Controls.Add(this.lblDisplayDeptName);
            this.Controls.Add(this.groupBoxDisplay);
            this.Controls.Add(this.lblDisplaySaveDocumentLoadNumber);
            this.Controls.Add(this.lblDisplayDoc_Dept);
            this.Controls.Add(this.lblDisplayDoc_Path);
            this.Controls.Add(this.btnDisplayExit);
            this.Controls.Add(this.btnSplitDocuments);
            this.Controls.Add(this.btnDisplayDeleteDocument);
            this.Controls.Add(this.btnDisplayEmailDocument);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "displayDocuments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELNEBEX - Document Display";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.displayDocuments_FormClosing);
            this.Load += new System.EventHandler(this.displayDocuments_Load);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupBoxNewTitle.ResumeLayout(false);
            this.groupBoxNewTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnDisplayEmailDocument;
        private System.Windows.Forms.Button btnDisplayDeleteDocument;
        private System.Windows.Forms.Button btnDisplayExit;
        private System.Windows.Forms.Label lblDisplayDoc_Path;
        private System.Windows.Forms.Label lblDisplayDoc_Dept;
        private System.Windows.Forms.Button btnDisplaySaveDocument;
        private System.Windows.Forms.ComboBox cmbDisplaySaveDocument;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDisplaySaveDocumentLoadNumber;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.Button btnDisplayGetNewDocument;
        private System.Windows.Forms.Label lblDisplayDeptName;
        private System.Windows.Forms.Button btnSignRateCon;
        private System.Windows.Forms.Timer timerDocs;
        private System.Windows.Forms.Label lblDocumentTitle;
        private System.Windows.Forms.Button btnSplitDocuments;
        private System.Windows.Forms.Label lblDocSize;
        private System.Windows.Forms.GroupBox groupBoxNewTitle;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnDisplaySaveDocumentNew;
        private System.Windows.Forms.ComboBox cmbDisplaySaveDocumentNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpDocExpiryDate;
        private System.Windows.Forms.Label labelDocExpiryDate;
        public Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControlViewer;
    }
}
