namespace ELNEBEX.UI
{
    partial class frm1099
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings2 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm1099));
            Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
            this.tabControlAdv1 = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdv1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.buttonViewAllInfo = new System.Windows.Forms.Button();
            this.gradientPanelExt1099Completed = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.gradientLabel3 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.sfDataGrid4 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.checkBoxAcceptTerms = new System.Windows.Forms.CheckBox();
            this.gradientPanelExt1099Summary = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            this.gradientLabel2 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.sfDataGrid3 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.gradientLabel7 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.gradientLabel1 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.sfDataGrid1 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.sfDataGrid2 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.pdfDocumentView1 = new Syncfusion.Windows.Forms.PdfViewer.PdfDocumentView();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientLabel4 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.tabPageAdv3 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gradientLabel5 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.tabSplitterContainer1 = new Syncfusion.Windows.Forms.Tools.TabSplitterContainer();
            this.buttonCreate1099 = new System.Windows.Forms.Button();
            this.notifyIcon1099 = new System.Windows.Forms.NotifyIcon(this.components);
            this.sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxIncludeSettlements = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeExpenses = new System.Windows.Forms.CheckBox();
            this.checkBoxEdit1099Amount = new System.Windows.Forms.CheckBox();
            this.panelStart = new System.Windows.Forms.Panel();
            this.labelProcessingInformer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).BeginInit();
            this.tabControlAdv1.SuspendLayout();
            this.tabPageAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1099Completed)).BeginInit();
            this.gradientPanelExt1099Completed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1099Summary)).BeginInit();
            this.gradientPanelExt1099Summary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid2)).BeginInit();
            this.tabPageAdv2.SuspendLayout();
            this.tabPageAdv3.SuspendLayout();
            this.panelStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv1
            // 
            this.tabControlAdv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlAdv1.BeforeTouchSize = new System.Drawing.Size(1547, 648);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv1);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv2);
            this.tabControlAdv1.Controls.Add(this.tabPageAdv3);
            this.tabControlAdv1.Location = new System.Drawing.Point(12, 12);
            this.tabControlAdv1.Name = "tabControlAdv1";
            this.tabControlAdv1.Size = new System.Drawing.Size(1547, 648);
            this.tabControlAdv1.TabIndex = 0;
            // 
            // tabPageAdv1
            // 
            this.tabPageAdv1.Controls.Add(this.buttonViewAllInfo);
            this.tabPageAdv1.Controls.Add(this.gradientPanelExt1099Completed);
            this.tabPageAdv1.Controls.Add(this.checkBoxAcceptTerms);
            this.tabPageAdv1.Controls.Add(this.gradientPanelExt1099Summary);
            this.tabPageAdv1.Controls.Add(this.gradientLabel7);
            this.tabPageAdv1.Controls.Add(this.gradientLabel1);
            this.tabPageAdv1.Controls.Add(this.sfDataGrid1);
            this.tabPageAdv1.Controls.Add(this.sfDataGrid2);
            this.tabPageAdv1.Controls.Add(this.pdfDocumentView1);
            this.tabPageAdv1.Controls.Add(this.richTextBox1);
            this.tabPageAdv1.Image = null;
            this.tabPageAdv1.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv1.Location = new System.Drawing.Point(1, 29);
            this.tabPageAdv1.Name = "tabPageAdv1";
            this.tabPageAdv1.ShowCloseButton = true;
            this.tabPageAdv1.Size = new System.Drawing.Size(1544, 617);
            this.tabPageAdv1.TabIndex = 1;
            this.tabPageAdv1.Text = "Driver 1099s   ";
            this.tabPageAdv1.ThemesEnabled = false;
            // 
            // buttonViewAllInfo
            // 
            this.buttonViewAllInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonViewAllInfo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.buttonViewAllInfo.Location = new System.Drawing.Point(952, 581);
            this.buttonViewAllInfo.Name = "buttonViewAllInfo";
            this.buttonViewAllInfo.Size = new System.Drawing.Size(177, 30);
            this.buttonViewAllInfo.TabIndex = 80;
            this.buttonViewAllInfo.Text = "View 1099 Summary";
            this.buttonViewAllInfo.UseVisualStyleBackColor = true;
            this.buttonViewAllInfo.Click += new System.EventHandler(this.buttonViewAllInfo_Click);
            // 
            // gradientPanelExt1099Completed
            // 
            this.gradientPanelExt1099Completed.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanelExt1099Completed.Border = new System.Windows.Forms.Padding(12);
            this.gradientPanelExt1099Completed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanelExt1099Completed.Controls.Add(this.gradientLabel3);
            this.gradientPanelExt1099Completed.Controls.Add(this.sfDataGrid4);
            this.gradientPanelExt1099Completed.Location = new System.Drawing.Point(1014, 217);
            this.gradientPanelExt1099Completed.Name = "gradientPanelExt1099Completed";
            this.gradientPanelExt1099Completed.Size = new System.Drawing.Size(512, 368);
            this.gradientPanelExt1099Completed.TabIndex = 79;
            // 
            // gradientLabel3
            // 
            this.gradientLabel3.AutoEllipsis = true;
            this.gradientLabel3.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel3.BeforeTouchSize = new System.Drawing.Size(475, 28);
            this.gradientLabel3.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel3.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel3.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel3.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel3.Location = new System.Drawing.Point(17, 31);
            this.gradientLabel3.Name = "gradientLabel3";
            this.gradientLabel3.Size = new System.Drawing.Size(475, 28);
            this.gradientLabel3.TabIndex = 78;
            this.gradientLabel3.Text = "1099-NEC Already Completed";
            this.gradientLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sfDataGrid4
            // 
            this.sfDataGrid4.AccessibleName = "Table";
            this.sfDataGrid4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sfDataGrid4.Location = new System.Drawing.Point(19, 62);
            this.sfDataGrid4.Name = "sfDataGrid4";
            this.sfDataGrid4.Size = new System.Drawing.Size(475, 276);
            this.sfDataGrid4.TabIndex = 77;
            this.sfDataGrid4.Text = "sfDataGrid4";
            this.sfDataGrid4.CellClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.sfDataGrid1_CellClick);
            // 
            // checkBoxAcceptTerms
            // 
            this.checkBoxAcceptTerms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAcceptTerms.AutoSize = true;
            this.checkBoxAcceptTerms.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxAcceptTerms.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxAcceptTerms.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxAcceptTerms.Location = new System.Drawing.Point(16, 591);
            this.checkBoxAcceptTerms.Name = "checkBoxAcceptTerms";
            this.checkBoxAcceptTerms.Size = new System.Drawing.Size(373, 23);
            this.checkBoxAcceptTerms.TabIndex = 78;
            this.checkBoxAcceptTerms.Text = "Check here if you have read and accept these terms";
            this.checkBoxAcceptTerms.UseVisualStyleBackColor = false;
            this.checkBoxAcceptTerms.CheckedChanged += new System.EventHandler(this.checkBoxAcceptTerms_CheckedChanged);
            // 
            // gradientPanelExt1099Summary
            // 
            this.gradientPanelExt1099Summary.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanelExt1099Summary.Border = new System.Windows.Forms.Padding(12);
            this.gradientPanelExt1099Summary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanelExt1099Summary.Controls.Add(this.gradientLabel2);
            this.gradientPanelExt1099Summary.Controls.Add(this.sfDataGrid3);
            this.gradientPanelExt1099Summary.Location = new System.Drawing.Point(18, 85);
            this.gradientPanelExt1099Summary.Name = "gradientPanelExt1099Summary";
            this.gradientPanelExt1099Summary.Size = new System.Drawing.Size(673, 515);
            this.gradientPanelExt1099Summary.TabIndex = 77;
            // 
            // gradientLabel2
            // 
            this.gradientLabel2.AutoEllipsis = true;
            this.gradientLabel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel2.BeforeTouchSize = new System.Drawing.Size(607, 204);
            this.gradientLabel2.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel2.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel2.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel2.Location = new System.Drawing.Point(29, 24);
            this.gradientLabel2.Name = "gradientLabel2";
            this.gradientLabel2.Size = new System.Drawing.Size(607, 204);
            this.gradientLabel2.TabIndex = 75;
            this.gradientLabel2.Text = "Driver 1099";
            this.gradientLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sfDataGrid3
            // 
            this.sfDataGrid3.AccessibleName = "Table";
            this.sfDataGrid3.Location = new System.Drawing.Point(29, 236);
            this.sfDataGrid3.Name = "sfDataGrid3";
            this.sfDataGrid3.Size = new System.Drawing.Size(607, 251);
            this.sfDataGrid3.TabIndex = 76;
            this.sfDataGrid3.Text = "sfDataGrid3";
            // 
            // gradientLabel7
            // 
            this.gradientLabel7.AutoEllipsis = true;
            this.gradientLabel7.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel7.BeforeTouchSize = new System.Drawing.Size(674, 28);
            this.gradientLabel7.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel7.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel7.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel7.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel7.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel7.Location = new System.Drawing.Point(18, 25);
            this.gradientLabel7.Name = "gradientLabel7";
            this.gradientLabel7.Size = new System.Drawing.Size(674, 28);
            this.gradientLabel7.TabIndex = 73;
            this.gradientLabel7.Text = "Driver 1099";
            this.gradientLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gradientLabel1
            // 
            this.gradientLabel1.AutoEllipsis = true;
            this.gradientLabel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel1.BeforeTouchSize = new System.Drawing.Size(240, 28);
            this.gradientLabel1.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel1.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel1.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel1.Location = new System.Drawing.Point(698, 25);
            this.gradientLabel1.Name = "gradientLabel1";
            this.gradientLabel1.Size = new System.Drawing.Size(240, 28);
            this.gradientLabel1.TabIndex = 74;
            this.gradientLabel1.Text = "Total: $ 0.00";
            this.gradientLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sfDataGrid1
            // 
            this.sfDataGrid1.AccessibleName = "Table";
            this.sfDataGrid1.Location = new System.Drawing.Point(19, 56);
            this.sfDataGrid1.Name = "sfDataGrid1";
            this.sfDataGrid1.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Extended;
            this.sfDataGrid1.SelectionUnit = Syncfusion.WinForms.DataGrid.Enums.SelectionUnit.Any;
            this.sfDataGrid1.Size = new System.Drawing.Size(673, 544);
            this.sfDataGrid1.TabIndex = 0;
            this.sfDataGrid1.Text = "sfDataGrid1";
            this.sfDataGrid1.CellClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.sfDataGrid1_CellClick);
            // 
            // sfDataGrid2
            // 
            this.sfDataGrid2.AccessibleName = "Table";
            this.sfDataGrid2.Location = new System.Drawing.Point(698, 56);
            this.sfDataGrid2.Name = "sfDataGrid2";
            this.sfDataGrid2.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Extended;
            this.sfDataGrid2.SelectionUnit = Syncfusion.WinForms.DataGrid.Enums.SelectionUnit.Any;
            this.sfDataGrid2.Size = new System.Drawing.Size(240, 544);
            this.sfDataGrid2.TabIndex = 4;
            this.sfDataGrid2.Text = "sfDataGrid2";
            this.sfDataGrid2.CellClick += new Syncfusion.WinForms.DataGrid.Events.CellClickEventHandler(this.sfDataGrid1_CellClick);
            // 
            // pdfDocumentView1
            // 
            this.pdfDocumentView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pdfDocumentView1.AutoScroll = true;
            this.pdfDocumentView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.pdfDocumentView1.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            this.pdfDocumentView1.EnableContextMenu = true;
            this.pdfDocumentView1.HorizontalScrollOffset = 0;
            this.pdfDocumentView1.IsTextSearchEnabled = true;
            this.pdfDocumentView1.IsTextSelectionEnabled = true;
            this.pdfDocumentView1.Location = new System.Drawing.Point(1047, 25);
            messageBoxSettings1.EnableNotification = true;
            this.pdfDocumentView1.MessageBoxSettings = messageBoxSettings1;
            this.pdfDocumentView1.MinimumZoomPercentage = 50;
            this.pdfDocumentView1.Name = "pdfDocumentView1";
            this.pdfDocumentView1.PageBorderThickness = 1;
            pdfViewerPrinterSettings2.Copies = 1;
            pdfViewerPrinterSettings2.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
            pdfViewerPrinterSettings2.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
            pdfViewerPrinterSettings2.PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings2.PrintLocation")));
            pdfViewerPrinterSettings2.ShowPrintStatusDialog = true;
            this.pdfDocumentView1.PrinterSettings = pdfViewerPrinterSettings2;
            this.pdfDocumentView1.ReferencePath = null;
            this.pdfDocumentView1.ScrollDisplacementValue = 0;
            this.pdfDocumentView1.ShowHorizontalScrollBar = true;
            this.pdfDocumentView1.ShowVerticalScrollBar = true;
            this.pdfDocumentView1.Size = new System.Drawing.Size(494, 575);
            this.pdfDocumentView1.SpaceBetweenPages = 8;
            this.pdfDocumentView1.TabIndex = 3;
            textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(171)))), ((int)(((byte)(64)))));
            textSearchSettings1.HighlightAllInstance = true;
            textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.pdfDocumentView1.TextSearchSettings = textSearchSettings1;
            this.pdfDocumentView1.ThemeName = "Default";
            this.pdfDocumentView1.VerticalScrollOffset = 0;
            this.pdfDocumentView1.Visible = false;
            this.pdfDocumentView1.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            this.pdfDocumentView1.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBox1.BackColor = System.Drawing.Color.Yellow;
            this.richTextBox1.Location = new System.Drawing.Point(16, 16);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(930, 569);
            this.richTextBox1.TabIndex = 77;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // tabPageAdv2
            // 
            this.tabPageAdv2.Controls.Add(this.gradientLabel4);
            this.tabPageAdv2.Image = null;
            this.tabPageAdv2.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv2.Location = new System.Drawing.Point(1, 29);
            this.tabPageAdv2.Name = "tabPageAdv2";
            this.tabPageAdv2.ShowCloseButton = true;
            this.tabPageAdv2.Size = new System.Drawing.Size(1544, 617);
            this.tabPageAdv2.TabIndex = 2;
            this.tabPageAdv2.Text = "Dispatcher 1099s   ";
            this.tabPageAdv2.ThemesEnabled = false;
            // 
            // gradientLabel4
            // 
            this.gradientLabel4.AutoEllipsis = true;
            this.gradientLabel4.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel4.BeforeTouchSize = new System.Drawing.Size(674, 28);
            this.gradientLabel4.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel4.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel4.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel4.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel4.Location = new System.Drawing.Point(435, 294);
            this.gradientLabel4.Name = "gradientLabel4";
            this.gradientLabel4.Size = new System.Drawing.Size(674, 28);
            this.gradientLabel4.TabIndex = 74;
            this.gradientLabel4.Text = "Dispatcher 1099 Calculations Are Currently Not Available";
            this.gradientLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPageAdv3
            // 
            this.tabPageAdv3.Controls.Add(this.gradientLabel5);
            this.tabPageAdv3.Controls.Add(this.tabSplitterContainer1);
            this.tabPageAdv3.Image = null;
            this.tabPageAdv3.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdv3.Location = new System.Drawing.Point(1, 29);
            this.tabPageAdv3.Name = "tabPageAdv3";
            this.tabPageAdv3.ShowCloseButton = true;
            this.tabPageAdv3.Size = new System.Drawing.Size(1544, 617);
            this.tabPageAdv3.TabIndex = 3;
            this.tabPageAdv3.Text = "Owner 1099s   ";
            this.tabPageAdv3.ThemesEnabled = false;
            // 
            // gradientLabel5
            // 
            this.gradientLabel5.AutoEllipsis = true;
            this.gradientLabel5.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.PathRectangle, System.Drawing.Color.White, System.Drawing.Color.LightSlateGray);
            this.gradientLabel5.BeforeTouchSize = new System.Drawing.Size(674, 28);
            this.gradientLabel5.BorderColor = System.Drawing.Color.Transparent;
            this.gradientLabel5.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.gradientLabel5.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientLabel5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gradientLabel5.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel5.ForeColor = System.Drawing.Color.Black;
            this.gradientLabel5.Location = new System.Drawing.Point(435, 294);
            this.gradientLabel5.Name = "gradientLabel5";
            this.gradientLabel5.Size = new System.Drawing.Size(674, 28);
            this.gradientLabel5.TabIndex = 75;
            this.gradientLabel5.Text = "Owner 1099 Calculations Are Currently Not Available";
            this.gradientLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabSplitterContainer1
            // 
            this.tabSplitterContainer1.Location = new System.Drawing.Point(428, 508);
            this.tabSplitterContainer1.Name = "tabSplitterContainer1";
            this.tabSplitterContainer1.Size = new System.Drawing.Size(504, 36);
            this.tabSplitterContainer1.SplitterBackColor = System.Drawing.Color.White;
            this.tabSplitterContainer1.SplitterPosition = 12;
            this.tabSplitterContainer1.TabIndex = 1;
            this.tabSplitterContainer1.Text = "tabSplitterContainer1";
            this.tabSplitterContainer1.Visible = false;
            // 
            // buttonCreate1099
            // 
            this.buttonCreate1099.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCreate1099.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.buttonCreate1099.Location = new System.Drawing.Point(1210, 670);
            this.buttonCreate1099.Name = "buttonCreate1099";
            this.buttonCreate1099.Size = new System.Drawing.Size(145, 30);
            this.buttonCreate1099.TabIndex = 1;
            this.buttonCreate1099.Text = "Create 1099";
            this.buttonCreate1099.UseVisualStyleBackColor = true;
            this.buttonCreate1099.Click += new System.EventHandler(this.buttonCreate1099_Click);
            // 
            // notifyIcon1099
            // 
            this.notifyIcon1099.Text = "notifyIcon1";
            this.notifyIcon1099.Visible = true;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(1361, 673);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(81, 25);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(1094, 676);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "Tax Year:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(1164, 676);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 19);
            this.label2.TabIndex = 4;
            this.label2.Text = "2022";
            // 
            // checkBoxIncludeSettlements
            // 
            this.checkBoxIncludeSettlements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxIncludeSettlements.AutoSize = true;
            this.checkBoxIncludeSettlements.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxIncludeSettlements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxIncludeSettlements.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeSettlements.Location = new System.Drawing.Point(697, 674);
            this.checkBoxIncludeSettlements.Name = "checkBoxIncludeSettlements";
            this.checkBoxIncludeSettlements.Size = new System.Drawing.Size(230, 23);
            this.checkBoxIncludeSettlements.TabIndex = 79;
            this.checkBoxIncludeSettlements.Text = "Include Settlement Statements";
            this.checkBoxIncludeSettlements.UseVisualStyleBackColor = false;
            // 
            // checkBoxIncludeExpenses
            // 
            this.checkBoxIncludeExpenses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxIncludeExpenses.AutoSize = true;
            this.checkBoxIncludeExpenses.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxIncludeExpenses.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxIncludeExpenses.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxIncludeExpenses.Location = new System.Drawing.Point(948, 674);
            this.checkBoxIncludeExpenses.Name = "checkBoxIncludeExpenses";
            this.checkBoxIncludeExpenses.Size = new System.Drawing.Size(140, 23);
            this.checkBoxIncludeExpenses.TabIndex = 80;
            this.checkBoxIncludeExpenses.Text = "Include Expenses";
            this.checkBoxIncludeExpenses.UseVisualStyleBackColor = false;
            // 
            // checkBoxEdit1099Amount
            // 
            this.checkBoxEdit1099Amount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxEdit1099Amount.AutoSize = true;
            this.checkBoxEdit1099Amount.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxEdit1099Amount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.checkBoxEdit1099Amount.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxEdit1099Amount.Location = new System.Drawing.Point(538, 673);
            this.checkBoxEdit1099Amount.Name = "checkBoxEdit1099Amount";
            this.checkBoxEdit1099Amount.Size = new System.Drawing.Size(146, 23);
            this.checkBoxEdit1099Amount.TabIndex = 81;
            this.checkBoxEdit1099Amount.Text = "Edit 1099 Amount";
            this.checkBoxEdit1099Amount.UseVisualStyleBackColor = false;
            // 
            // panelStart
            // 
            this.panelStart.Controls.Add(this.labelProcessingInformer);
            this.panelStart.Location = new System.Drawing.Point(271, 676);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(174, 24);
            this.panelStart.TabIndex = 82;
            // 
            // labelProcessingInformer
            // 
            this.labelProcessingInformer.AutoSize = true;
            this.labelProcessingInformer.Location = new System.Drawing.Point(37, 5);
            this.labelProcessingInformer.Name = "labelProcessingInformer";
            this.labelProcessingInformer.Size = new System.Drawing.Size(45, 19);
            this.labelProcessingInformer.TabIndex = 0;
            this.labelProcessingInformer.Text = "label3";
            // 
            // frm1099
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1571, 703);
            this.Controls.Add(this.panelStart);
            this.Controls.Add(this.checkBoxEdit1099Amount);
            this.Controls.Add(this.checkBoxIncludeExpenses);
            this.Controls.Add(this.checkBoxIncludeSettlements);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.buttonCreate1099);
            this.Controls.Add(this.tabControlAdv1);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frm1099";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form 1099";
            this.Load += new System.EventHandler(this.frm1099_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv1)).EndInit();
            this.tabControlAdv1.ResumeLayout(false);
            this.tabPageAdv1.ResumeLayout(false);
            this.tabPageAdv1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1099Completed)).EndInit();
            this.gradientPanelExt1099Completed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanelExt1099Summary)).EndInit();
            this.gradientPanelExt1099Summary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid2)).EndInit();
            this.tabPageAdv2.ResumeLayout(false);
            this.tabPageAdv3.ResumeLayout(false);
            this.panelStart.ResumeLayout(false);
            this.panelStart.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv2;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdv3;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid1;
        private Syncfusion.Windows.Forms.Tools.TabSplitterContainer tabSplitterContainer1;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel7;
        private Syncfusion.Windows.Forms.PdfViewer.PdfDocumentView pdfDocumentView1;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid2;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel1;
        private System.Windows.Forms.Button buttonCreate1099;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel2;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid3;
        private System.Windows.Forms.NotifyIcon notifyIcon1099;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExt1099Summary;
        private System.Windows.Forms.CheckBox checkBoxAcceptTerms;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExt1099Completed;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel3;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxIncludeSettlements;
        private System.Windows.Forms.CheckBox checkBoxIncludeExpenses;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel4;
        private Syncfusion.Windows.Forms.Tools.GradientLabel gradientLabel5;
        private System.Windows.Forms.CheckBox checkBoxEdit1099Amount;
        private System.Windows.Forms.Button buttonViewAllInfo;
        private System.Windows.Forms.Panel panelStart;
        private System.Windows.Forms.Label labelProcessingInformer;
    }
}
