namespace ELNEBEX.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ELNEBEX.UI;

    public partial class frmRateConReadMessage
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRateConReadMessage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStripRateCon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.signRateConfirmationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailRateConfirmationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getNewRateConfirmationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getNewBOLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLoadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pickDeliveryDaysApartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBoxEmailCopyToDriver = new System.Windows.Forms.CheckBox();
            this.txtNewLoadLoadAmountConfirmation = new System.Windows.Forms.TextBox();
            this.lblNewLoadLoadAmountConfirmation = new System.Windows.Forms.Label();
            this.richTextBoxFuelPrices = new System.Windows.Forms.RichTextBox();
            this.labelFuelPrices = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pdfViewerNewRateCon = new PdfViewerNet.PdfViewer();
            this.pdfViewerNewRateCon2 = new PdfViewerNet.PdfViewer();
            this.label5 = new System.Windows.Forms.Label();
            this.dgvSearchBroker = new System.Windows.Forms.DataGridView();
            this.btnDeleteStopData = new System.Windows.Forms.Button();
            this.panelViewMissingInfo = new System.Windows.Forms.Panel();
            this.labelLoadReady = new System.Windows.Forms.Label();
            this.lblClickToViewMissingInfo = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.lblBrokerNumber = new System.Windows.Forms.Label();
            this.btnEnterNewBrokerInfo = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNewLoadDispatcherPercent = new System.Windows.Forms.TextBox();
            this.lblNewLoadEntryLoadDrivingTime = new System.Windows.Forms.Label();
            this.btnNewLoadBOL = new System.Windows.Forms.Button();
            this.btnNewLoadRateCon = new System.Windows.Forms.Button();
            this.btnLoadInfoAmazonLoads = new System.Windows.Forms.Button();
            this.btnNewLoadClose = new System.Windows.Forms.Button();
            this.btnNewLoadEmailRateCon = new System.Windows.Forms.Button();
            this.btnLoadSignRateCon = new System.Windows.Forms.Button();
            this.lblNewLoadsRateTotal = new System.Windows.Forms.Label();
            this.lblNewLoadsRateLoaded = new System.Windows.Forms.Label();
            this.lblNewLoadsEmptyFromMiles = new System.Windows.Forms.Label();
            this.lblNewLoadsEmptyFromAddress = new System.Windows.Forms.Label();
            this.btnNewLoadSave = new System.Windows.Forms.Button();
            this.richTextBoxNewLoad = new System.Windows.Forms.RichTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.richTextBoxAddInfo = new System.Windows.Forms.RichTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNewLoadTruck = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNewLoadDispatchFee = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNewLoadDispatcher = new System.Windows.Forms.TextBox();
            this.txtNewLoadDriver1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNewLoadTrailer = new System.Windows.Forms.TextBox();
            this.txtNewLoadDriver2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxDaysLookBack = new System.Windows.Forms.TextBox();
            this.labelBrokerInvoiceAddress = new System.Windows.Forms.Label();
            this.cmbNewLoadBrokerInvoiceEmail = new System.Windows.Forms.ComboBox();
            this.txtNewLoadBrokerContact = new System.Windows.Forms.TextBox();
            this.cmbNewLoadBrokerContactPhoneExtension = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbNewLoadBrokerContactPhone = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbNewLoadBrokerContactEmail = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lblNewLoadEntryLoadMiles = new System.Windows.Forms.Label();
            this.dgvNewLoadMiles = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvNewLoadStops = new System.Windows.Forms.DataGridView();
            this.txtNewLoadLoadAmount = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNewLoadLoadBroker = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewLoadLoadNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipRateCon = new System.Windows.Forms.ToolTip(this.components);
            this.autoCompleteMain = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.autoCompleteMain2 = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.panel1.SuspendLayout();
            this.contextMenuStripRateCon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearchBroker)).BeginInit();
            this.panelViewMissingInfo.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewLoadMiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewLoadStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.ContextMenuStrip = this.contextMenuStripRateCon;
            this.panel1.Controls.Add(this.checkBoxEmailCopyToDriver);
            this.panel1.Controls.Add(this.txtNewLoadLoadAmountConfirmation);
            this.panel1.Controls.Add(this.lblNewLoadLoadAmountConfirmation);
            this.panel1.Controls.Add(this.richTextBoxFuelPrices);
            this.panel1.Controls.Add(this.labelFuelPrices);
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.dgvSearchBroker);
            this.panel1.Controls.Add(this.btnDeleteStopData);
            this.panel1.Controls.Add(this.panelViewMissingInfo);
            this.panel1.Controls.Add(this.lblBrokerNumber);
            this.panel1.Controls.Add(this.btnEnterNewBrokerInfo);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.txtNewLoadDispatcherPercent);
            this.panel1.Controls.Add(this.lblNewLoadEntryLoadDrivingTime);
            this.panel1.Controls.Add(this.btnNewLoadBOL);
            this.panel1.Controls.Add(this.btnNewLoadRateCon);
            this.panel1.Controls.Add(this.btnLoadInfoAmazonLoads);
            this.panel1.Controls.Add(this.btnNewLoadClose);
            this.panel1.Controls.Add(this.btnNewLoadEmailRateCon);
            this.panel1.Controls.Add(this.btnLoadSignRateCon);
            this.panel1.Controls.Add(this.lblNewLoadsRateTotal);
            this.panel1.Controls.Add(this.lblNewLoadsRateLoaded);
            this.panel1.Controls.Add(this.lblNewLoadsEmptyFromMiles);
            this.panel1.Controls.Add(this.lblNewLoadsEmptyFromAddress);
            this.panel1.Controls.Add(this.btnNewLoadSave);
            this.panel1.Controls.Add(this.richTextBoxNewLoad);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lblNewLoadEntryLoadMiles);
            this.panel1.Controls.Add(this.dgvNewLoadMiles);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dgvNewLoadStops);
            this.panel1.Controls.Add(this.txtNewLoadLoadAmount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtNewLoadLoadBroker);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtNewLoadLoadNumber);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1457, 947);
            this.panel1.TabIndex = 0;
            // 
            // contextMenuStripRateCon
            // 
            this.contextMenuStripRateCon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signRateConfirmationToolStripMenuItem,
            this.emailRateConfirmationToolStripMenuItem,
            this.getNewRateConfirmationToolStripMenuItem,
            this.getNewBOLToolStripMenuItem,
            this.saveLoadToolStripMenuItem,
            this.pickDeliveryDaysApartToolStripMenuItem});
            this.contextMenuStripRateCon.Name = "contextMenuStripRateCon";
            this.contextMenuStripRateCon.Size = new System.Drawing.Size(220, 136);
            // 
            // signRateConfirmationToolStripMenuItem
            // 
            this.signRateConfirmationToolStripMenuItem.Name = "signRateConfirmationToolStripMenuItem";
            this.signRateConfirmationToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.signRateConfirmationToolStripMenuItem.Text = "Sign Rate Confirmation";
            this.signRateConfirmationToolStripMenuItem.Click += new System.EventHandler(this.signRateConfirmationToolStripMenuItem_Click);
            // 
            // emailRateConfirmationToolStripMenuItem
            // 
            this.emailRateConfirmationToolStripMenuItem.Name = "emailRateConfirmationToolStripMenuItem";
            this.emailRateConfirmationToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.emailRateConfirmationToolStripMenuItem.Text = "Email Rate Confirmation";
            this.emailRateConfirmationToolStripMenuItem.Click += new System.EventHandler(this.emailRateConfirmationToolStripMenuItem_Click);
            // 
            // getNewRateConfirmationToolStripMenuItem
            // 
            this.getNewRateConfirmationToolStripMenuItem.Name = "getNewRateConfirmationToolStripMenuItem";
            this.getNewRateConfirmationToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.getNewRateConfirmationToolStripMenuItem.Text = "Get New Rate Confirmation";
            this.getNewRateConfirmationToolStripMenuItem.Click += new System.EventHandler(this.getNewRateConfirmationToolStripMenuItem_Click);
            // 
            // getNewBOLToolStripMenuItem
            // 
            this.getNewBOLToolStripMenuItem.Name = "getNewBOLToolStripMenuItem";
            this.getNewBOLToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.getNewBOLToolStripMenuItem.Text = "Get New BOL";
            this.getNewBOLToolStripMenuItem.Click += new System.EventHandler(this.getNewBOLToolStripMenuItem_Click);
            // 
            // saveLoadToolStripMenuItem
            // 
            this.saveLoadToolStripMenuItem.Name = "saveLoadToolStripMenuItem";
            this.saveLoadToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.saveLoadToolStripMenuItem.Text = "Save Load";
            this.saveLoadToolStripMenuItem.Click += new System.EventHandler(this.saveLoadToolStripMenuItem_Click);
            // 
            // pickDeliveryDaysApartToolStripMenuItem
            // 
            this.pickDeliveryDaysApartToolStripMenuItem.Name = "pickDeliveryDaysApartToolStripMenuItem";
            this.pickDeliveryDaysApartToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.pickDeliveryDaysApartToolStripMenuItem.Text = "Pick && Delivery Days Apart";
            this.pickDeliveryDaysApartToolStripMenuItem.Click += new System.EventHandler(this.pickDeliveryDaysApartToolStripMenuItem_Click);
            // 
            // checkBoxEmailCopyToDriver
            // 
            this.checkBoxEmailCopyToDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxEmailCopyToDriver.AutoSize = true;
            this.checkBoxEmailCopyToDriver.BackColor = System.Drawing.Color.LightGreen;
            this.checkBoxEmailCopyToDriver.Location = new System.Drawing.Point(297, 917);
            this.checkBoxEmailCopyToDriver.Name = "checkBoxEmailCopyToDriver";
            this.checkBoxEmailCopyToDriver.Size = new System.Drawing.Size(277, 22);
            this.checkBoxEmailCopyToDriver.TabIndex = 88;
            this.checkBoxEmailCopyToDriver.Text = "Email Rate Confirmation Copy To Driver";
            this.toolTipRateCon.SetToolTip(this.checkBoxEmailCopyToDriver, "If checked, will also send an email to the driver with the Rate Confirmation");
            this.checkBoxEmailCopyToDriver.UseVisualStyleBackColor = false;
            // 
            // txtNewLoadLoadAmountConfirmation
            // 
            this.txtNewLoadLoadAmountConfirmation.BackColor = System.Drawing.Color.LightGreen;
            this.txtNewLoadLoadAmountConfirmation.Font = new System.Drawing.Font("Franklin Gothic Demi", 16F);
            this.txtNewLoadLoadAmountConfirmation.Location = new System.Drawing.Point(523, 759);
            this.txtNewLoadLoadAmountConfirmation.Name = "txtNewLoadLoadAmountConfirmation";
            this.txtNewLoadLoadAmountConfirmation.Size = new System.Drawing.Size(150, 32);
            this.txtNewLoadLoadAmountConfirmation.TabIndex = 86;
            this.txtNewLoadLoadAmountConfirmation.Text = "0.00";
            this.txtNewLoadLoadAmountConfirmation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadLoadAmountConfirmation.Visible = false;
            this.txtNewLoadLoadAmountConfirmation.Leave += new System.EventHandler(this.txtNewLoadLoadAmountConfirmation_Leave);
            // 
            // lblNewLoadLoadAmountConfirmation
            // 
            this.lblNewLoadLoadAmountConfirmation.AutoSize = true;
            this.lblNewLoadLoadAmountConfirmation.BackColor = System.Drawing.Color.LightGreen;
            this.lblNewLoadLoadAmountConfirmation.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadLoadAmountConfirmation.Location = new System.Drawing.Point(524, 716);
            this.lblNewLoadLoadAmountConfirmation.Name = "lblNewLoadLoadAmountConfirmation";
            this.lblNewLoadLoadAmountConfirmation.Size = new System.Drawing.Size(148, 42);
            this.lblNewLoadLoadAmountConfirmation.TabIndex = 87;
            this.lblNewLoadLoadAmountConfirmation.Text = "Confirm\r\nLoad Amount Here";
            this.lblNewLoadLoadAmountConfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewLoadLoadAmountConfirmation.Visible = false;
            // 
            // richTextBoxFuelPrices
            // 
            this.richTextBoxFuelPrices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.richTextBoxFuelPrices.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxFuelPrices.Location = new System.Drawing.Point(7, 887);
            this.richTextBoxFuelPrices.Name = "richTextBoxFuelPrices";
            this.richTextBoxFuelPrices.Size = new System.Drawing.Size(287, 52);
            this.richTextBoxFuelPrices.TabIndex = 85;
            this.richTextBoxFuelPrices.Text = "";
            // 
            // labelFuelPrices
            // 
            this.labelFuelPrices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFuelPrices.AutoSize = true;
            this.labelFuelPrices.Location = new System.Drawing.Point(221, 846);
            this.labelFuelPrices.Name = "labelFuelPrices";
            this.labelFuelPrices.Size = new System.Drawing.Size(35, 18);
            this.labelFuelPrices.TabIndex = 84;
            this.labelFuelPrices.Text = "Fuel";
            this.labelFuelPrices.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(695, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pdfViewerNewRateCon);
            this.splitContainer1.Panel1.Controls.Add(this.pdfViewerNewRateCon2);
            this.splitContainer1.Size = new System.Drawing.Size(754, 940);
            this.splitContainer1.SplitterDistance = 700;
            this.splitContainer1.TabIndex = 83;
            // 
            // pdfViewerNewRateCon
            // 
            this.pdfViewerNewRateCon.AllowDrop = true;
            this.pdfViewerNewRateCon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pdfViewerNewRateCon.AutoPageSize = false;
            this.pdfViewerNewRateCon.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pdfViewerNewRateCon.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pdfViewerNewRateCon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.pdfViewerNewRateCon.ContextMenuDisabled = false;
            this.pdfViewerNewRateCon.DisableParentShortcuts = true;
            this.pdfViewerNewRateCon.DisablePdfViewerShortcuts = false;
            this.pdfViewerNewRateCon.DisablePrinting = false;
            this.pdfViewerNewRateCon.ImageSelectionDisabled = false;
            this.pdfViewerNewRateCon.InitialOpenDirectory = null;
            this.pdfViewerNewRateCon.InitialOpenFileName = null;
            this.pdfViewerNewRateCon.IsCalledFromWPF = false;
            this.pdfViewerNewRateCon.IsPrintAutoRotate = false;
            this.pdfViewerNewRateCon.IsPrintContentCentered = true;
            this.pdfViewerNewRateCon.IsToolbarVisible = true;
            this.pdfViewerNewRateCon.Location = new System.Drawing.Point(12, 0);
            this.pdfViewerNewRateCon.Margin = new System.Windows.Forms.Padding(4);
            this.pdfViewerNewRateCon.Name = "pdfViewerNewRateCon";
            this.pdfViewerNewRateCon.OverridePrinterResolution = false;
            this.pdfViewerNewRateCon.PrinterResolution = null;
            this.pdfViewerNewRateCon.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.None;
            this.pdfViewerNewRateCon.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.pdfViewerNewRateCon.SelectionDisabled = false;
            this.pdfViewerNewRateCon.ShowBookmarks = false;
            this.pdfViewerNewRateCon.Size = new System.Drawing.Size(676, 916);
            this.pdfViewerNewRateCon.SupressErrorMessageInPrint = false;
            this.pdfViewerNewRateCon.TabIndex = 84;
            this.pdfViewerNewRateCon.TextSelectionDisabled = false;
            this.pdfViewerNewRateCon.ToolbarBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.pdfViewerNewRateCon.ToolbarBookmarkVisible = true;
            this.pdfViewerNewRateCon.ToolbarDocumentInfoVisible = true;
            this.pdfViewerNewRateCon.ToolbarEmailVisible = true;
            this.pdfViewerNewRateCon.ToolbarOpenVisible = true;
            this.pdfViewerNewRateCon.ToolbarPageViewTypeVisible = true;
            this.pdfViewerNewRateCon.ToolbarPageVisible = true;
            this.pdfViewerNewRateCon.ToolbarPrintVisible = true;
            this.pdfViewerNewRateCon.ToolbarRotateVisible = true;
            this.pdfViewerNewRateCon.ToolbarSaveVisible = true;
            this.pdfViewerNewRateCon.ToolbarSearchVisible = true;
            this.pdfViewerNewRateCon.ToolbarTooltipVisible = false;
            this.pdfViewerNewRateCon.ToolbarVisitedPagesVisible = true;
            this.pdfViewerNewRateCon.ToolbarZoomVisible = true;
            this.pdfViewerNewRateCon.ViewType = PdfViewerNet.PageViewType.Continuous;
            this.pdfViewerNewRateCon.Watermark = null;
            this.pdfViewerNewRateCon.ZoomValue = 100F;
            // 
            // pdfViewerNewRateCon2
            // 
            this.pdfViewerNewRateCon2.AllowDrop = true;
            this.pdfViewerNewRateCon2.AutoPageSize = false;
            this.pdfViewerNewRateCon2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pdfViewerNewRateCon2.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.pdfViewerNewRateCon2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.pdfViewerNewRateCon2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pdfViewerNewRateCon2.ContextMenuDisabled = false;
            this.pdfViewerNewRateCon2.DisableParentShortcuts = true;
            this.pdfViewerNewRateCon2.DisablePdfViewerShortcuts = false;
            this.pdfViewerNewRateCon2.DisablePrinting = false;
            this.pdfViewerNewRateCon2.ImageSelectionDisabled = false;
            this.pdfViewerNewRateCon2.InitialOpenDirectory = null;
            this.pdfViewerNewRateCon2.InitialOpenFileName = null;
            this.pdfViewerNewRateCon2.IsCalledFromWPF = false;
            this.pdfViewerNewRateCon2.IsPrintAutoRotate = false;
            this.pdfViewerNewRateCon2.IsPrintContentCentered = true;
            this.pdfViewerNewRateCon2.IsToolbarVisible = false;
            this.pdfViewerNewRateCon2.Location = new System.Drawing.Point(12, 10);
            this.pdfViewerNewRateCon2.Name = "pdfViewerNewRateCon2";
            this.pdfViewerNewRateCon2.OverridePrinterResolution = false;
            this.pdfViewerNewRateCon2.Padding = new System.Windows.Forms.Padding(3);
            this.pdfViewerNewRateCon2.PrinterResolution = null;
            this.pdfViewerNewRateCon2.PrintScale = PdfPrintingNet.PdfPrint.ScaleTypes.None;
            this.pdfViewerNewRateCon2.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.pdfViewerNewRateCon2.SelectionDisabled = false;
            this.pdfViewerNewRateCon2.ShowBookmarks = false;
            this.pdfViewerNewRateCon2.Size = new System.Drawing.Size(676, 911);
            this.pdfViewerNewRateCon2.SupressErrorMessageInPrint = false;
            this.pdfViewerNewRateCon2.TabIndex = 0;
            this.pdfViewerNewRateCon2.TextSelectionDisabled = false;
            this.pdfViewerNewRateCon2.ToolbarBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.pdfViewerNewRateCon2.ToolbarBookmarkVisible = true;
            this.pdfViewerNewRateCon2.ToolbarDocumentInfoVisible = true;
            this.pdfViewerNewRateCon2.ToolbarEmailVisible = true;
            this.pdfViewerNewRateCon2.ToolbarOpenVisible = true;
            this.pdfViewerNewRateCon2.ToolbarPageViewTypeVisible = true;
            this.pdfViewerNewRateCon2.ToolbarPageVisible = true;
            this.pdfViewerNewRateCon2.ToolbarPrintVisible = true;
            this.pdfViewerNewRateCon2.ToolbarRotateVisible = true;
            this.pdfViewerNewRateCon2.ToolbarSaveVisible = true;
            this.pdfViewerNewRateCon2.ToolbarSearchVisible = true;
            this.pdfViewerNewRateCon2.ToolbarTooltipVisible = false;
            this.pdfViewerNewRateCon2.ToolbarVisitedPagesVisible = true;
            this.pdfViewerNewRateCon2.ToolbarZoomVisible = true;
            this.pdfViewerNewRateCon2.ViewType = PdfViewerNet.PageViewType.Continuous;
            this.pdfViewerNewRateCon2.Watermark = null;
            this.pdfViewerNewRateCon2.ZoomValue = 100F;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Heavy", 16F);
            this.label5.Location = new System.Drawing.Point(343, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(204, 28);
            this.label5.TabIndex = 2;
            this.label5.Text = "Rate Confirmation";
            this.label5.Visible = false;
            // 
            // dgvSearchBroker
            // 
            this.dgvSearchBroker.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearchBroker.Location = new System.Drawing.Point(16, 188);
            this.dgvSearchBroker.Name = "dgvSearchBroker";
            this.dgvSearchBroker.Size = new System.Drawing.Size(240, 109);
            this.dgvSearchBroker.TabIndex = 82;
            this.dgvSearchBroker.Visible = false;
            this.dgvSearchBroker.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSearchBroker_CellContentClick);
            this.dgvSearchBroker.Leave += new System.EventHandler(this.dgvSearchBroker_Leave);
            // 
            // btnDeleteStopData
            // 
            this.btnDeleteStopData.BackColor = System.Drawing.Color.Orange;
            this.btnDeleteStopData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDeleteStopData.Location = new System.Drawing.Point(190, 132);
            this.btnDeleteStopData.Name = "btnDeleteStopData";
            this.btnDeleteStopData.Size = new System.Drawing.Size(356, 50);
            this.btnDeleteStopData.TabIndex = 80;
            this.btnDeleteStopData.Text = "Click here to delete Stop 2\r\n*, FORT LAUDERDALE, FL 12345, USA";
            this.btnDeleteStopData.UseVisualStyleBackColor = false;
            this.btnDeleteStopData.Visible = false;
            this.btnDeleteStopData.Click += new System.EventHandler(this.btnDeleteStopData_Click);
            // 
            // panelViewMissingInfo
            // 
            this.panelViewMissingInfo.Controls.Add(this.labelLoadReady);
            this.panelViewMissingInfo.Controls.Add(this.lblClickToViewMissingInfo);
            this.panelViewMissingInfo.Controls.Add(this.richTextBox1);
            this.panelViewMissingInfo.Location = new System.Drawing.Point(241, 887);
            this.panelViewMissingInfo.Name = "panelViewMissingInfo";
            this.panelViewMissingInfo.Size = new System.Drawing.Size(449, 34);
            this.panelViewMissingInfo.TabIndex = 79;
            // 
            // labelLoadReady
            // 
            this.labelLoadReady.AutoSize = true;
            this.labelLoadReady.Font = new System.Drawing.Font("Franklin Gothic Heavy", 16F);
            this.labelLoadReady.Location = new System.Drawing.Point(5, 4);
            this.labelLoadReady.Name = "labelLoadReady";
            this.labelLoadReady.Size = new System.Drawing.Size(119, 28);
            this.labelLoadReady.TabIndex = 2;
            this.labelLoadReady.Text = "Not Ready";
            // 
            // lblClickToViewMissingInfo
            // 
            this.lblClickToViewMissingInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClickToViewMissingInfo.AutoSize = true;
            this.lblClickToViewMissingInfo.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.lblClickToViewMissingInfo.Location = new System.Drawing.Point(203, 8);
            this.lblClickToViewMissingInfo.Name = "lblClickToViewMissingInfo";
            this.lblClickToViewMissingInfo.Size = new System.Drawing.Size(229, 21);
            this.lblClickToViewMissingInfo.TabIndex = 1;
            this.lblClickToViewMissingInfo.Text = "Click here to view Missing Info";
            this.lblClickToViewMissingInfo.Click += new System.EventHandler(this.lblClickToViewMissingInfo_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(3, 46);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(443, 29);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // lblBrokerNumber
            // 
            this.lblBrokerNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBrokerNumber.AutoSize = true;
            this.lblBrokerNumber.Location = new System.Drawing.Point(478, 921);
            this.lblBrokerNumber.Name = "lblBrokerNumber";
            this.lblBrokerNumber.Size = new System.Drawing.Size(58, 18);
            this.lblBrokerNumber.TabIndex = 78;
            this.lblBrokerNumber.Text = "Broker#";
            // 
            // btnEnterNewBrokerInfo
            // 
            this.btnEnterNewBrokerInfo.Location = new System.Drawing.Point(536, 15);
            this.btnEnterNewBrokerInfo.Name = "btnEnterNewBrokerInfo";
            this.btnEnterNewBrokerInfo.Size = new System.Drawing.Size(155, 27);
            this.btnEnterNewBrokerInfo.TabIndex = 77;
            this.btnEnterNewBrokerInfo.Text = "Enter New Broker \r\nOr New Broker Address";
            this.toolTipRateCon.SetToolTip(this.btnEnterNewBrokerInfo, "Enter New Broker \r\nOr New Broker Address\r\n");
            this.btnEnterNewBrokerInfo.UseVisualStyleBackColor = true;
            this.btnEnterNewBrokerInfo.Click += new System.EventHandler(this.btnEnterNewBrokerInfo_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(433, 515);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(86, 18);
            this.label20.TabIndex = 76;
            this.label20.Text = "Dispatcher%";
            this.label20.Visible = false;
            // 
            // txtNewLoadDispatcherPercent
            // 
            this.txtNewLoadDispatcherPercent.Location = new System.Drawing.Point(523, 513);
            this.txtNewLoadDispatcherPercent.Name = "txtNewLoadDispatcherPercent";
            this.txtNewLoadDispatcherPercent.Size = new System.Drawing.Size(50, 23);
            this.txtNewLoadDispatcherPercent.TabIndex = 75;
            this.txtNewLoadDispatcherPercent.Visible = false;
            // 
            // lblNewLoadEntryLoadDrivingTime
            // 
            this.lblNewLoadEntryLoadDrivingTime.AutoSize = true;
            this.lblNewLoadEntryLoadDrivingTime.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F);
            this.lblNewLoadEntryLoadDrivingTime.Location = new System.Drawing.Point(2, 474);
            this.lblNewLoadEntryLoadDrivingTime.Name = "lblNewLoadEntryLoadDrivingTime";
            this.lblNewLoadEntryLoadDrivingTime.Size = new System.Drawing.Size(162, 18);
            this.lblNewLoadEntryLoadDrivingTime.TabIndex = 74;
            this.lblNewLoadEntryLoadDrivingTime.Text = "Estimated Driving Time: ";
            // 
            // btnNewLoadBOL
            // 
            this.btnNewLoadBOL.AllowDrop = true;
            this.btnNewLoadBOL.Location = new System.Drawing.Point(577, 808);
            this.btnNewLoadBOL.Name = "btnNewLoadBOL";
            this.btnNewLoadBOL.Size = new System.Drawing.Size(114, 35);
            this.btnNewLoadBOL.TabIndex = 73;
            this.btnNewLoadBOL.Text = "Get New BOL";
            this.btnNewLoadBOL.UseVisualStyleBackColor = true;
            this.btnNewLoadBOL.Click += new System.EventHandler(this.btnNewLoadBOL_Click);
            this.btnNewLoadBOL.DragDrop += new System.Windows.Forms.DragEventHandler(this.btnNewLoadBOL_DragDrop);
            this.btnNewLoadBOL.DragOver += new System.Windows.Forms.DragEventHandler(this.btnNewLoadBOL_DragOver);
            // 
            // btnNewLoadRateCon
            // 
            this.btnNewLoadRateCon.AllowDrop = true;
            this.btnNewLoadRateCon.Location = new System.Drawing.Point(457, 808);
            this.btnNewLoadRateCon.Name = "btnNewLoadRateCon";
            this.btnNewLoadRateCon.Size = new System.Drawing.Size(116, 35);
            this.btnNewLoadRateCon.TabIndex = 72;
            this.btnNewLoadRateCon.Text = "New Rate Con";
            this.btnNewLoadRateCon.UseVisualStyleBackColor = true;
            this.btnNewLoadRateCon.Click += new System.EventHandler(this.btnNewLoadRateCon_Click);
            this.btnNewLoadRateCon.DragDrop += new System.Windows.Forms.DragEventHandler(this.btnNewLoadRateCon_DragDrop);
            this.btnNewLoadRateCon.DragOver += new System.Windows.Forms.DragEventHandler(this.btnNewLoadRateCon_DragOver);
            // 
            // btnLoadInfoAmazonLoads
            // 
            this.btnLoadInfoAmazonLoads.AllowDrop = true;
            this.btnLoadInfoAmazonLoads.BackColor = System.Drawing.Color.Navy;
            this.btnLoadInfoAmazonLoads.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadInfoAmazonLoads.ForeColor = System.Drawing.Color.White;
            this.btnLoadInfoAmazonLoads.Location = new System.Drawing.Point(6, 808);
            this.btnLoadInfoAmazonLoads.Name = "btnLoadInfoAmazonLoads";
            this.btnLoadInfoAmazonLoads.Size = new System.Drawing.Size(211, 73);
            this.btnLoadInfoAmazonLoads.TabIndex = 71;
            this.btnLoadInfoAmazonLoads.Text = "Enter Amazon Loads";
            this.btnLoadInfoAmazonLoads.UseVisualStyleBackColor = false;
            this.btnLoadInfoAmazonLoads.Click += new System.EventHandler(this.btnLoadInfoAmazonLoads_Click);
            // 
            // btnNewLoadClose
            // 
            this.btnNewLoadClose.Location = new System.Drawing.Point(577, 846);
            this.btnNewLoadClose.Name = "btnNewLoadClose";
            this.btnNewLoadClose.Size = new System.Drawing.Size(114, 35);
            this.btnNewLoadClose.TabIndex = 39;
            this.btnNewLoadClose.Text = "Close";
            this.btnNewLoadClose.UseVisualStyleBackColor = true;
            this.btnNewLoadClose.Click += new System.EventHandler(this.btnNewLoadClose_Click);
            // 
            // btnNewLoadEmailRateCon
            // 
            this.btnNewLoadEmailRateCon.Location = new System.Drawing.Point(265, 846);
            this.btnNewLoadEmailRateCon.Name = "btnNewLoadEmailRateCon";
            this.btnNewLoadEmailRateCon.Size = new System.Drawing.Size(186, 35);
            this.btnNewLoadEmailRateCon.TabIndex = 38;
            this.btnNewLoadEmailRateCon.Text = "Email Rate Confirmation";
            this.toolTipRateCon.SetToolTip(this.btnNewLoadEmailRateCon, "Click here to email the Rate Confirmation (signed/stamped) to the Broker\r\n\r\nIf \'E" +
        "mail Rate Confirmation Copy To Driver\' is checked, a copy of the Rate Confirmati" +
        "on will also be emailed to the Driver");
            this.btnNewLoadEmailRateCon.UseVisualStyleBackColor = true;
            this.btnNewLoadEmailRateCon.Click += new System.EventHandler(this.btnNewLoadEmailRateCon_Click);
            // 
            // btnLoadSignRateCon
            // 
            this.btnLoadSignRateCon.Location = new System.Drawing.Point(265, 808);
            this.btnLoadSignRateCon.Name = "btnLoadSignRateCon";
            this.btnLoadSignRateCon.Size = new System.Drawing.Size(186, 35);
            this.btnLoadSignRateCon.TabIndex = 38;
            this.btnLoadSignRateCon.Text = "Sign Rate Confirmation";
            this.toolTipRateCon.SetToolTip(this.btnLoadSignRateCon, "Click here to sign (stamp) the Rate Confirmation before you send it back to the B" +
        "roker and then to the Driver");
            this.btnLoadSignRateCon.UseVisualStyleBackColor = true;
            this.btnLoadSignRateCon.Click += new System.EventHandler(this.btnLoadSignRateCon_Click);
            // 
            // lblNewLoadsRateTotal
            // 
            this.lblNewLoadsRateTotal.AutoSize = true;
            this.lblNewLoadsRateTotal.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadsRateTotal.ForeColor = System.Drawing.Color.Orange;
            this.lblNewLoadsRateTotal.Location = new System.Drawing.Point(255, 517);
            this.lblNewLoadsRateTotal.Name = "lblNewLoadsRateTotal";
            this.lblNewLoadsRateTotal.Size = new System.Drawing.Size(94, 21);
            this.lblNewLoadsRateTotal.TabIndex = 35;
            this.lblNewLoadsRateTotal.Text = "1,234.4 mls";
            // 
            // lblNewLoadsRateLoaded
            // 
            this.lblNewLoadsRateLoaded.AutoSize = true;
            this.lblNewLoadsRateLoaded.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadsRateLoaded.ForeColor = System.Drawing.Color.Orange;
            this.lblNewLoadsRateLoaded.Location = new System.Drawing.Point(255, 496);
            this.lblNewLoadsRateLoaded.Name = "lblNewLoadsRateLoaded";
            this.lblNewLoadsRateLoaded.Size = new System.Drawing.Size(94, 21);
            this.lblNewLoadsRateLoaded.TabIndex = 34;
            this.lblNewLoadsRateLoaded.Text = "1,234.4 mls";
            // 
            // lblNewLoadsEmptyFromMiles
            // 
            this.lblNewLoadsEmptyFromMiles.AutoSize = true;
            this.lblNewLoadsEmptyFromMiles.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadsEmptyFromMiles.ForeColor = System.Drawing.Color.Orange;
            this.lblNewLoadsEmptyFromMiles.Location = new System.Drawing.Point(591, 117);
            this.lblNewLoadsEmptyFromMiles.Name = "lblNewLoadsEmptyFromMiles";
            this.lblNewLoadsEmptyFromMiles.Size = new System.Drawing.Size(94, 21);
            this.lblNewLoadsEmptyFromMiles.TabIndex = 33;
            this.lblNewLoadsEmptyFromMiles.Text = "1,234.4 mls";
            // 
            // lblNewLoadsEmptyFromAddress
            // 
            this.lblNewLoadsEmptyFromAddress.AutoSize = true;
            this.lblNewLoadsEmptyFromAddress.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadsEmptyFromAddress.ForeColor = System.Drawing.Color.Orange;
            this.lblNewLoadsEmptyFromAddress.Location = new System.Drawing.Point(186, 117);
            this.lblNewLoadsEmptyFromAddress.Name = "lblNewLoadsEmptyFromAddress";
            this.lblNewLoadsEmptyFromAddress.Size = new System.Drawing.Size(245, 21);
            this.lblNewLoadsEmptyFromAddress.TabIndex = 32;
            this.lblNewLoadsEmptyFromAddress.Text = "Empty From:  DALLAS, TX 75243";
            // 
            // btnNewLoadSave
            // 
            this.btnNewLoadSave.Font = new System.Drawing.Font("Franklin Gothic Demi", 14F);
            this.btnNewLoadSave.Location = new System.Drawing.Point(457, 846);
            this.btnNewLoadSave.Name = "btnNewLoadSave";
            this.btnNewLoadSave.Size = new System.Drawing.Size(116, 35);
            this.btnNewLoadSave.TabIndex = 19;
            this.btnNewLoadSave.Text = "Save Load";
            this.btnNewLoadSave.UseVisualStyleBackColor = true;
            this.btnNewLoadSave.Click += new System.EventHandler(this.btnNewLoadSave_Click);
            this.btnNewLoadSave.Enter += new System.EventHandler(this.btnNewLoadSave_Enter);
            // 
            // richTextBoxNewLoad
            // 
            this.richTextBoxNewLoad.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBoxNewLoad.Location = new System.Drawing.Point(6, 684);
            this.richTextBoxNewLoad.Name = "richTextBoxNewLoad";
            this.richTextBoxNewLoad.Size = new System.Drawing.Size(685, 123);
            this.richTextBoxNewLoad.TabIndex = 18;
            this.richTextBoxNewLoad.Text = "";
            this.toolTipRateCon.SetToolTip(this.richTextBoxNewLoad, "Information pane");
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Franklin Gothic Heavy", 16F);
            this.label18.Location = new System.Drawing.Point(153, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(172, 28);
            this.label18.TabIndex = 29;
            this.label18.Text = "New Load Entry";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(63, 518);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(122, 21);
            this.label17.TabIndex = 28;
            this.label17.Text = "Assign To Load";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel3.Controls.Add(this.richTextBoxAddInfo);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Controls.Add(this.txtNewLoadTruck);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.txtNewLoadDispatchFee);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.txtNewLoadDispatcher);
            this.panel3.Controls.Add(this.txtNewLoadDriver1);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.txtNewLoadTrailer);
            this.panel3.Controls.Add(this.txtNewLoadDriver2);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Location = new System.Drawing.Point(4, 543);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(406, 139);
            this.panel3.TabIndex = 11;
            // 
            // richTextBoxAddInfo
            // 
            this.richTextBoxAddInfo.Location = new System.Drawing.Point(89, 4);
            this.richTextBoxAddInfo.Name = "richTextBoxAddInfo";
            this.richTextBoxAddInfo.Size = new System.Drawing.Size(308, 36);
            this.richTextBoxAddInfo.TabIndex = 12;
            this.richTextBoxAddInfo.Text = "";
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 11);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 18);
            this.label19.TabIndex = 23;
            this.label19.Text = "Load Notes";
            // 
            // txtNewLoadTruck
            // 
            this.txtNewLoadTruck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadTruck.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoadTruck.Location = new System.Drawing.Point(9, 109);
            this.txtNewLoadTruck.Name = "txtNewLoadTruck";
            this.txtNewLoadTruck.Size = new System.Drawing.Size(115, 23);
            this.txtNewLoadTruck.TabIndex = 16;
            this.txtNewLoadTruck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadTruck.TextChanged += new System.EventHandler(this.txtNewLoadTruck_TextChanged);
            this.txtNewLoadTruck.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadTruck.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(285, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 18);
            this.label6.TabIndex = 10;
            this.label6.Text = "Dispatcher #";
            // 
            // txtNewLoadDispatchFee
            // 
            this.txtNewLoadDispatchFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadDispatchFee.Location = new System.Drawing.Point(285, 109);
            this.txtNewLoadDispatchFee.Name = "txtNewLoadDispatchFee";
            this.txtNewLoadDispatchFee.Size = new System.Drawing.Size(112, 23);
            this.txtNewLoadDispatchFee.TabIndex = 18;
            this.txtNewLoadDispatchFee.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadDispatchFee.Leave += new System.EventHandler(this.txtNewLoadDispatchFee_Leave);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 18);
            this.label7.TabIndex = 13;
            this.label7.Text = "Driver 1 #";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(285, 87);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 18);
            this.label11.TabIndex = 21;
            this.label11.Text = "Dispatch Fee";
            // 
            // txtNewLoadDispatcher
            // 
            this.txtNewLoadDispatcher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadDispatcher.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoadDispatcher.Location = new System.Drawing.Point(285, 62);
            this.txtNewLoadDispatcher.Name = "txtNewLoadDispatcher";
            this.txtNewLoadDispatcher.Size = new System.Drawing.Size(112, 23);
            this.txtNewLoadDispatcher.TabIndex = 15;
            this.txtNewLoadDispatcher.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadDispatcher.TextChanged += new System.EventHandler(this.txtNewLoadDispatcher_TextChanged);
            this.txtNewLoadDispatcher.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadDispatcher.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // txtNewLoadDriver1
            // 
            this.txtNewLoadDriver1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadDriver1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoadDriver1.Location = new System.Drawing.Point(12, 62);
            this.txtNewLoadDriver1.Name = "txtNewLoadDriver1";
            this.txtNewLoadDriver1.Size = new System.Drawing.Size(112, 23);
            this.txtNewLoadDriver1.TabIndex = 13;
            this.txtNewLoadDriver1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadDriver1.TextChanged += new System.EventHandler(this.txtNewLoadDriver1_TextChanged);
            this.txtNewLoadDriver1.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadDriver1.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(146, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 18);
            this.label8.TabIndex = 15;
            this.label8.Text = "Driver 2 #";
            // 
            // txtNewLoadTrailer
            // 
            this.txtNewLoadTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadTrailer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoadTrailer.Location = new System.Drawing.Point(146, 109);
            this.txtNewLoadTrailer.Name = "txtNewLoadTrailer";
            this.txtNewLoadTrailer.Size = new System.Drawing.Size(112, 23);
            this.txtNewLoadTrailer.TabIndex = 17;
            this.txtNewLoadTrailer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadTrailer.TextChanged += new System.EventHandler(this.txtNewLoadTrailer_TextChanged);
            this.txtNewLoadTrailer.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadTrailer.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // txtNewLoadDriver2
            // 
            this.txtNewLoadDriver2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNewLoadDriver2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoadDriver2.Location = new System.Drawing.Point(146, 62);
            this.txtNewLoadDriver2.Name = "txtNewLoadDriver2";
            this.txtNewLoadDriver2.Size = new System.Drawing.Size(112, 23);
            this.txtNewLoadDriver2.TabIndex = 14;
            this.txtNewLoadDriver2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadDriver2.TextChanged += new System.EventHandler(this.txtNewLoadDriver2_TextChanged);
            this.txtNewLoadDriver2.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadDriver2.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 88);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 18);
            this.label9.TabIndex = 17;
            this.label9.Text = "Truck #";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(146, 87);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 18);
            this.label10.TabIndex = 19;
            this.label10.Text = "Trailer #";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(212, 330);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(215, 21);
            this.label14.TabIndex = 27;
            this.label14.Text = "Broker Contact Information";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.textBoxDaysLookBack);
            this.panel2.Controls.Add(this.labelBrokerInvoiceAddress);
            this.panel2.Controls.Add(this.cmbNewLoadBrokerInvoiceEmail);
            this.panel2.Controls.Add(this.txtNewLoadBrokerContact);
            this.panel2.Controls.Add(this.cmbNewLoadBrokerContactPhoneExtension);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.cmbNewLoadBrokerContactPhone);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.cmbNewLoadBrokerContactEmail);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Location = new System.Drawing.Point(1, 350);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(690, 121);
            this.panel2.TabIndex = 5;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(318, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(40, 54);
            this.label21.TabIndex = 77;
            this.label21.Text = "Days\r\nLook\r\nBack";
            // 
            // textBoxDaysLookBack
            // 
            this.textBoxDaysLookBack.Location = new System.Drawing.Point(314, 65);
            this.textBoxDaysLookBack.Name = "textBoxDaysLookBack";
            this.textBoxDaysLookBack.Size = new System.Drawing.Size(50, 23);
            this.textBoxDaysLookBack.TabIndex = 76;
            this.textBoxDaysLookBack.Text = "270";
            this.textBoxDaysLookBack.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDaysLookBack.Leave += new System.EventHandler(this.textBoxDaysLookBack_Leave);
            // 
            // labelBrokerInvoiceAddress
            // 
            this.labelBrokerInvoiceAddress.AutoSize = true;
            this.labelBrokerInvoiceAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelBrokerInvoiceAddress.Location = new System.Drawing.Point(8, 94);
            this.labelBrokerInvoiceAddress.Name = "labelBrokerInvoiceAddress";
            this.labelBrokerInvoiceAddress.Size = new System.Drawing.Size(148, 18);
            this.labelBrokerInvoiceAddress.TabIndex = 32;
            this.labelBrokerInvoiceAddress.Text = "Broker Contact Email:";
            // 
            // cmbNewLoadBrokerInvoiceEmail
            // 
            this.cmbNewLoadBrokerInvoiceEmail.FormattingEnabled = true;
            this.cmbNewLoadBrokerInvoiceEmail.Location = new System.Drawing.Point(395, 63);
            this.cmbNewLoadBrokerInvoiceEmail.Name = "cmbNewLoadBrokerInvoiceEmail";
            this.cmbNewLoadBrokerInvoiceEmail.Size = new System.Drawing.Size(287, 25);
            this.cmbNewLoadBrokerInvoiceEmail.TabIndex = 10;
            this.toolTipRateCon.SetToolTip(this.cmbNewLoadBrokerInvoiceEmail, "Enter the Broker\'s invoice email address (if the Broker receives, or requires tha" +
        "t you send, some documents via the email)");
            // 
            // txtNewLoadBrokerContact
            // 
            this.txtNewLoadBrokerContact.Location = new System.Drawing.Point(6, 21);
            this.txtNewLoadBrokerContact.Name = "txtNewLoadBrokerContact";
            this.txtNewLoadBrokerContact.Size = new System.Drawing.Size(287, 23);
            this.txtNewLoadBrokerContact.TabIndex = 6;
            this.toolTipRateCon.SetToolTip(this.txtNewLoadBrokerContact, "Enter the Broker contact person\'s name here.");
            // 
            // cmbNewLoadBrokerContactPhoneExtension
            // 
            this.cmbNewLoadBrokerContactPhoneExtension.FormattingEnabled = true;
            this.cmbNewLoadBrokerContactPhoneExtension.Location = new System.Drawing.Point(549, 22);
            this.cmbNewLoadBrokerContactPhoneExtension.Name = "cmbNewLoadBrokerContactPhoneExtension";
            this.cmbNewLoadBrokerContactPhoneExtension.Size = new System.Drawing.Size(133, 25);
            this.cmbNewLoadBrokerContactPhoneExtension.TabIndex = 8;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(395, 44);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(142, 18);
            this.label16.TabIndex = 31;
            this.label16.Text = "Broker Invoice Email:";
            // 
            // cmbNewLoadBrokerContactPhone
            // 
            this.cmbNewLoadBrokerContactPhone.FormattingEnabled = true;
            this.cmbNewLoadBrokerContactPhone.Location = new System.Drawing.Point(395, 22);
            this.cmbNewLoadBrokerContactPhone.Name = "cmbNewLoadBrokerContactPhone";
            this.cmbNewLoadBrokerContactPhone.Size = new System.Drawing.Size(142, 25);
            this.cmbNewLoadBrokerContactPhone.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(6, -1);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(148, 18);
            this.label12.TabIndex = 23;
            this.label12.Text = "Broker Contact Name:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(6, 44);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(148, 18);
            this.label15.TabIndex = 29;
            this.label15.Text = "Broker Contact Email:";
            // 
            // cmbNewLoadBrokerContactEmail
            // 
            this.cmbNewLoadBrokerContactEmail.FormattingEnabled = true;
            this.cmbNewLoadBrokerContactEmail.Location = new System.Drawing.Point(6, 63);
            this.cmbNewLoadBrokerContactEmail.Name = "cmbNewLoadBrokerContactEmail";
            this.cmbNewLoadBrokerContactEmail.Size = new System.Drawing.Size(287, 25);
            this.cmbNewLoadBrokerContactEmail.TabIndex = 9;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(395, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(233, 18);
            this.label13.TabIndex = 25;
            this.label13.Text = "Broker Contact Phone:    Extension:";
            // 
            // lblNewLoadEntryLoadMiles
            // 
            this.lblNewLoadEntryLoadMiles.AutoSize = true;
            this.lblNewLoadEntryLoadMiles.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.lblNewLoadEntryLoadMiles.Location = new System.Drawing.Point(431, 480);
            this.lblNewLoadEntryLoadMiles.Name = "lblNewLoadEntryLoadMiles";
            this.lblNewLoadEntryLoadMiles.Size = new System.Drawing.Size(95, 21);
            this.lblNewLoadEntryLoadMiles.TabIndex = 9;
            this.lblNewLoadEntryLoadMiles.Text = "Load Miles:";
            // 
            // dgvNewLoadMiles
            // 
            this.dgvNewLoadMiles.BackgroundColor = System.Drawing.Color.SteelBlue;
            this.dgvNewLoadMiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvNewLoadMiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewLoadMiles.Location = new System.Drawing.Point(416, 542);
            this.dgvNewLoadMiles.Name = "dgvNewLoadMiles";
            this.dgvNewLoadMiles.Size = new System.Drawing.Size(275, 140);
            this.dgvNewLoadMiles.TabIndex = 8;
            this.dgvNewLoadMiles.Leave += new System.EventHandler(this.dgvNewLoadMiles_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.label4.Location = new System.Drawing.Point(5, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 21);
            this.label4.TabIndex = 7;
            this.label4.Text = "Load Stops:";
            // 
            // dgvNewLoadStops
            // 
            this.dgvNewLoadStops.BackgroundColor = System.Drawing.Color.SteelBlue;
            this.dgvNewLoadStops.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvNewLoadStops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNewLoadStops.Location = new System.Drawing.Point(3, 146);
            this.dgvNewLoadStops.Name = "dgvNewLoadStops";
            this.dgvNewLoadStops.Size = new System.Drawing.Size(688, 181);
            this.dgvNewLoadStops.TabIndex = 4;
            this.dgvNewLoadStops.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewLoadStops_CellDoubleClick);
            this.dgvNewLoadStops.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewLoadStops_CellEndEdit);
            this.dgvNewLoadStops.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvNewLoadStops_DataError);
            this.dgvNewLoadStops.Leave += new System.EventHandler(this.dgvNewLoadStops_Leave);
            // 
            // txtNewLoadLoadAmount
            // 
            this.txtNewLoadLoadAmount.Font = new System.Drawing.Font("Franklin Gothic Demi", 16F);
            this.txtNewLoadLoadAmount.Location = new System.Drawing.Point(536, 45);
            this.txtNewLoadLoadAmount.Name = "txtNewLoadLoadAmount";
            this.txtNewLoadLoadAmount.Size = new System.Drawing.Size(155, 32);
            this.txtNewLoadLoadAmount.TabIndex = 2;
            this.txtNewLoadLoadAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadLoadAmount.Leave += new System.EventHandler(this.txtNewLoadLoadAmount_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.label3.Location = new System.Drawing.Point(404, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 21);
            this.label3.TabIndex = 4;
            this.label3.Text = "Load Amount:";
            // 
            // txtNewLoadLoadBroker
            // 
            this.txtNewLoadLoadBroker.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F);
            this.txtNewLoadLoadBroker.Location = new System.Drawing.Point(129, 82);
            this.txtNewLoadLoadBroker.Name = "txtNewLoadLoadBroker";
            this.txtNewLoadLoadBroker.Size = new System.Drawing.Size(562, 26);
            this.txtNewLoadLoadBroker.TabIndex = 3;
            this.txtNewLoadLoadBroker.TextChanged += new System.EventHandler(this.txtNewLoadLoadBroker_TextChanged);
            this.txtNewLoadLoadBroker.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadLoadBroker.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.label2.Location = new System.Drawing.Point(5, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "Broker Name:";
            // 
            // txtNewLoadLoadNumber
            // 
            this.txtNewLoadLoadNumber.Font = new System.Drawing.Font("Franklin Gothic Demi", 16F);
            this.txtNewLoadLoadNumber.Location = new System.Drawing.Point(129, 45);
            this.txtNewLoadLoadNumber.Name = "txtNewLoadLoadNumber";
            this.txtNewLoadLoadNumber.Size = new System.Drawing.Size(230, 32);
            this.txtNewLoadLoadNumber.TabIndex = 1;
            this.txtNewLoadLoadNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNewLoadLoadNumber.Enter += new System.EventHandler(this.EnterInputs_Enter);
            this.txtNewLoadLoadNumber.Leave += new System.EventHandler(this.LeaveInputs_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Heavy", 12F);
            this.label1.Location = new System.Drawing.Point(5, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Load Number:";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTipRateCon
            // 
            this.toolTipRateCon.ToolTipTitle = "New Load Tip";
            // 
            // autoCompleteMain
            // 
            this.autoCompleteMain.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteMain.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteMain.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteMain.ParentForm = this;
            this.autoCompleteMain.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            this.autoCompleteMain.ThemeName = "Default";
            // 
            // autoCompleteMain2
            // 
            this.autoCompleteMain2.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteMain2.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteMain2.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteMain2.ParentForm = this;
            this.autoCompleteMain2.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            this.autoCompleteMain2.ThemeName = "Default";
            // 
            // frmRateConReadMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(1456, 960);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Franklin Gothic Demi", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmRateConReadMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "New Load Info";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRateConReadMessage_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRateConReadMessage_FormClosed);
            this.Load += new System.EventHandler(this.frmRateConReadMessage_Load);
            this.Enter += new System.EventHandler(this.frmRateConReadMessage_Enter);
            this.MouseHover += new System.EventHandler(this.frmRateConReadMessage_MouseHover);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStripRateCon.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSearchBroker)).EndInit();
            this.panelViewMissingInfo.ResumeLayout(false);
            this.panelViewMissingInfo.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewLoadMiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewLoadStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteMain2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
