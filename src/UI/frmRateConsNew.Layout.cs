using System.Drawing;
using System.Windows.Forms;
using static ELNEBEX.UI.layoutPut;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew
    {
        /// <summary>
        /// The movable group boxes (process documents, load info, the two document viewers, emailed
        /// documents, driver summary, processing status) and the BOL and stamp panels sit on the form
        /// in front; the split containers behind them hold the grids and viewers of the older view,
        /// which the constructor keeps hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.toolTip1 = new ToolTip(this.components);
            this.autoCompleteMain = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.autoCompleteMain2 = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.timer1 = new Timer(this.components);
            this.timer1.Tick += this.timer1_Tick;
            this.timerEmailRefresh = new Timer(this.components);
            this.timerEmailRefresh.Tick += this.timerEmailRefresh_Ticks;

            // Signature stamp, captured from the screen when a rate con is signed
            this.panelStamp = Put(this, new Panel(), nameof(panelStamp), 700, 450, 300, 150);
            this.panelStamp.BorderStyle = BorderStyle.FixedSingle;
            this.lblStampAccepted = Put(this.panelStamp, new Label(), nameof(lblStampAccepted), 5, 5, 288, 22, "ACCEPTED");
            this.lblStampCarrier = Put(this.panelStamp, new Label(), nameof(lblStampCarrier), 5, 29, 288, 20);
            this.lblStampMC = Put(this.panelStamp, new Label(), nameof(lblStampMC), 5, 51, 288, 20);
            this.lblStampDispatch = Put(this.panelStamp, new Label(), nameof(lblStampDispatch), 5, 73, 288, 20);
            this.lblStampDriver = Put(this.panelStamp, new Label(), nameof(lblStampDriver), 5, 95, 288, 20);
            this.lblStampTruck = Put(this.panelStamp, new Label(), nameof(lblStampTruck), 5, 117, 288, 20);

            // BOL data panel, centred and shown by its code
            Control g = this.panelBOLData = Put(this, new Panel(), nameof(panelBOLData), 550, 225, 500, 450);
            this.panelBOLData.Enter += this.panelBOLData_Enter;
            this.panelBOLData.MouseHover += this.panelBOLData_MouseHover;
            this.label20 = Put(g, new Label(), nameof(label20), 10, 13, 60, 20, "Driver:");
            this.textBoxBOLDriver = Put(g, new TextBox(), nameof(textBoxBOLDriver), 75, 10, 120, 23);
            this.textBoxBOLDriver.Enter += this.EnterInputs_Enter;
            this.textBoxBOLDriver.Leave += this.textBoxBOLDriver_Leave;
            this.label21 = Put(g, new Label(), nameof(label21), 200, 13, 55, 20, "Sender:");
            this.textBoxBOLSender = Put(g, new TextBox(), nameof(textBoxBOLSender), 255, 10, 180, 23);
            this.buttonCloseBOLData = Put(g, new Button(), nameof(buttonCloseBOLData), 440, 8, 55, 25, "Close");
            this.buttonCloseBOLData.Click += this.CLOSE_CONTROLS_Click;
            this.label22 = Put(g, new Label(), nameof(label22), 10, 41, 60, 20, "Date:");
            this.dateTimePickerBOLDate = Put(g, new DateTimePicker(), nameof(dateTimePickerBOLDate), 75, 38, 120, 23);
            this.dateTimePickerBOLDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerBOLDate.ValueChanged += this.dateTimePickerBOLDate_ValueChanged;
            this.checkBoxBOLIgnoreDate = Put(g, new CheckBox(), nameof(checkBoxBOLIgnoreDate), 200, 38, 120, 22, "Ignore Date");
            this.checkBoxBOLIgnoreDate.CheckedChanged += this.checkBoxBOLIgnoreDate_CheckedChanged;
            this.label24 = Put(g, new Label(), nameof(label24), 325, 41, 30, 20, "Zip:");
            this.textBoxBOLZip = Put(g, new TextBox(), nameof(textBoxBOLZip), 360, 38, 75, 23);
            this.textBoxBOLZip.Leave += this.textBoxBOLZip_Leave;
            this.labelBOLLoadNumberCount = Put(g, new Label(), nameof(labelBOLLoadNumberCount), 10, 69, 65, 20, "Load #");
            this.comboBoxBOLLoadNumber = Put(g, new ComboBox(), nameof(comboBoxBOLLoadNumber), 75, 66, 200, 23);
            this.comboBoxBOLLoadNumber.SelectedIndexChanged += this.comboBoxBOLLoadNumber_SelectedIndexChanged;
            this.comboBoxBOLLoadNumber.Leave += this.comboBoxBOLLoadNumber_Leave;
            this.buttonBOLSelectLoad = Put(g, new Button(), nameof(buttonBOLSelectLoad), 280, 64, 155, 27, "Select This Load");
            this.buttonBOLSelectLoad.Click += this.buttonBOLSelectLoad_Click;
            this.richTextBoxBOLLoadData = Put(g, new RichTextBox(), nameof(richTextBoxBOLLoadData), 10, 96, 480, 250);
            this.labelBOLDocumentPath = Put(g, new Label(), nameof(labelBOLDocumentPath), 10, 405, 480, 36);

            // Processing status, shown by the timer while rate cons are read
            this.groupBoxFileProcessingStatus = Put(this, new GroupBox(), nameof(groupBoxFileProcessingStatus), 1180, 5, 400, 80, "Processing");
            this.groupBoxFileProcessingStatus.Visible = false;
            this.label53 = Put(this.groupBoxFileProcessingStatus, new Label(), nameof(label53), 8, 20, 384, 52);

            // Emailed documents
            g = this.groupBoxEmailDocuments = Put(this, new GroupBox(), nameof(groupBoxEmailDocuments), 370, 265, 862, 370, "Emailed Documents");
            this.groupBoxEmailDocuments.Visible = false;
            this.groupBoxEmailDocuments.Enter += this.groupBoxEmailDocuments_Enter;
            this.groupBoxEmailDocuments.MouseHover += this.groupBoxEmailDocuments_MouseHover;
            this.label17 = Put(g, new Label(), nameof(label17), 8, 23, 42, 20, "From:");
            this.dateTimePicker2 = Put(g, new DateTimePicker(), nameof(dateTimePicker2), 50, 20, 110, 23);
            this.label18 = Put(g, new Label(), nameof(label18), 165, 23, 25, 20, "To:");
            this.dateTimePicker3 = Put(g, new DateTimePicker(), nameof(dateTimePicker3), 190, 20, 110, 23);
            this.dateTimePicker2.Format = this.dateTimePicker3.Format = DateTimePickerFormat.Short;
            this.label19 = Put(g, new Label(), nameof(label19), 305, 23, 42, 20, "Email:");
            this.textBox1 = Put(g, new TextBox(), nameof(textBox1), 347, 20, 178, 23);
            this.dateTimePicker2.Leave += this.GET_FILTERED_EMAILS_Leave;
            this.dateTimePicker3.Leave += this.GET_FILTERED_EMAILS_Leave;
            this.textBox1.Leave += this.GET_FILTERED_EMAILS_Leave;
            this.buttonViewAttachments = Put(g, new Button(), nameof(buttonViewAttachments), 530, 17, 110, 28, "Last 2 Days");
            this.buttonViewAttachments.Click += this.buttonViewAttachments_Click;
            this.buttonView1000Attachments = Put(g, new Button(), nameof(buttonView1000Attachments), 645, 17, 110, 28, "Latest");
            this.buttonView1000Attachments.Click += this.buttonViewAttachments_Click;
            this.buttonCloseEmails = Put(g, new Button(), nameof(buttonCloseEmails), 799, 15, 55, 25, "Close");
            this.buttonCloseEmails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCloseEmails.Click += this.CLOSE_CONTROLS_Click;
            this.buttonViewEmailsToDrivers = Put(g, new Button(), nameof(buttonViewEmailsToDrivers), 8, 50, 160, 25, "Emails To Drivers");
            this.buttonViewEmailsToDrivers.Click += this.buttonViewEmailsToDrivers_Click;
            this.buttonViewEmailsFromDrivers = Put(g, new Button(), nameof(buttonViewEmailsFromDrivers), 173, 50, 160, 25, "Emails From Drivers");
            this.buttonViewEmailsFromDrivers.Click += this.buttonViewEmailsFromDrivers_Click;
            this.sfDataGridDriverDocs = Put(g, new Syncfusion.WinForms.DataGrid.SfDataGrid(), nameof(sfDataGridDriverDocs), 8, 80, 846, 282);
            this.sfDataGridDriverDocs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.sfDataGridDriverDocs.CellDoubleClick += this.sfDataGridDriverDocs_CellDoubleClick;
            this.dataGridViewDriverDocs = Put(g, new DataGridView(), nameof(dataGridViewDriverDocs), 8, 80, 846, 282);
            this.dataGridViewDriverDocs.Visible = false;

            // Driver load summary
            g = this.groupBoxDriverLoadSummary = Put(this, new GroupBox(), nameof(groupBoxDriverLoadSummary), 20, 60, 700, 420, "Driver Load Summary");
            this.groupBoxDriverLoadSummary.Visible = false;
            this.label16 = Put(g, new Label(), nameof(label16), 8, 23, 47, 20, "Driver:");
            this.textBoxSummaryDriver = Put(g, new TextBox(), nameof(textBoxSummaryDriver), 55, 20, 120, 23);
            this.textBoxSummaryDriver.Enter += this.EnterInputs_Enter;
            this.textBoxSummaryDriver.Leave += this.BOL_ENTRIES_LEAVE;
            this.labelDriverInfo = Put(g, new Label(), nameof(labelDriverInfo), 180, 23, 445, 20);
            this.buttonCloseSummary = Put(g, new Button(), nameof(buttonCloseSummary), 637, 15, 55, 25, "Close");
            this.buttonCloseSummary.Click += this.CLOSE_CONTROLS_Click;
            this.sfDataGridDriverSummary = Put(g, new Syncfusion.WinForms.DataGrid.SfDataGrid(), nameof(sfDataGridDriverSummary), 8, 50, 684, 362);
            this.sfDataGridDriverSummary.CellDoubleClick += this.sfDataGridDriverSummary_CellDoubleClick;
            this.sfDataGridDriverSummary.QueryCellStyle += this.sfDataGridDriverSummary_QueryCellStyle;
            this.sfDataGridDriverSummary.QueryRowStyle += this.sfDataGridDriverSummary_QueryRowStyle;

            // Document viewers, sized and placed by ViewerAndGroupBox
            this.groupBoxDocViewer1 = Put(this, new GroupBox(), nameof(groupBoxDocViewer1), 300, 0, 590, 775, "Document");
            this.groupBoxDocViewer2 = Put(this, new GroupBox(), nameof(groupBoxDocViewer2), 5, 5, 590, 775, "Document");
            this.pdfViewerControl1 = Put(this.groupBoxDocViewer1, new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl(), nameof(pdfViewerControl1), 3, 30, 584, 742);
            this.pdfViewerControl2 = Put(this.groupBoxDocViewer2, new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl(), nameof(pdfViewerControl2), 3, 30, 584, 742);
            foreach (var (box, viewer) in new[] { (this.groupBoxDocViewer1, this.pdfViewerControl1), (this.groupBoxDocViewer2, this.pdfViewerControl2) })
            {
                box.Enter += this.groupBoxEmailDocuments_Enter;
                box.MouseHover += this.groupBoxEmailDocuments_MouseHover;
                viewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                viewer.AllowDrop = true;
                viewer.DragDrop += this.pdfViewerControl_DragDrop;
                viewer.DoubleClick += this.pdfViewerControl1_DoubleClick;
            }

            // Load info: the rate con read, its stops and its broker, edited before saving
            g = this.groupBoxLoadInfo = Put(this, new GroupBox(), nameof(groupBoxLoadInfo), 960, 30, 620, 615, "Load Info");
            this.dgvSearchResults = Put(g, new DataGridView(), nameof(dgvSearchResults), 0, 0, 400, 200);
            this.dgvSearchResults.Visible = false;
            this.label58 = Put(g, new Label(), nameof(label58), 10, 18, 150, 18, "Load Number");
            this.textBoxLoadNumber = Put(g, new TextBox(), nameof(textBoxLoadNumber), 10, 38, 150, 30);
            this.label59 = Put(g, new Label(), nameof(label59), 165, 18, 270, 18, "Broker");
            this.txtLoadInfoBrokerName = Put(g, new TextBox(), nameof(txtLoadInfoBrokerName), 165, 38, 270, 30);
            this.label60 = Put(g, new Label(), nameof(label60), 440, 18, 165, 18, "Amount");
            this.txtLoadInfoAmount = Put(g, new TextBox(), nameof(txtLoadInfoAmount), 440, 38, 165, 30);
            this.label61 = Put(g, new Label(), nameof(label61), 10, 75, 100, 18, "Lumper");
            this.txtLoadInfoLumper = Put(g, new TextBox(), nameof(txtLoadInfoLumper), 10, 93, 100, 23);
            this.label62 = Put(g, new Label(), nameof(label62), 115, 75, 100, 18, "Detention");
            this.txtLoadInfoDetention = Put(g, new TextBox(), nameof(txtLoadInfoDetention), 115, 93, 100, 23);
            this.label1 = Put(g, new Label(), nameof(label1), 220, 75, 120, 18, "Pick Up Date");
            this.dateTimePicker1 = Put(g, new DateTimePicker(), nameof(dateTimePicker1), 220, 93, 120, 23);
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.lblLoadNumberHolder = Put(g, new Label(), nameof(lblLoadNumberHolder), 345, 96, 120, 20);
            this.lblLoadNumberHolder.Visible = false;
            this.lblNotValidIndicator = Put(g, new Label(), nameof(lblNotValidIndicator), 345, 75, 155, 40);
            this.lblAddLastStop = Put(g, new Label(), nameof(lblAddLastStop), 505, 98, 100, 20, "Add Next Stop");
            this.label61.Click += this.label61_Click;
            this.label62.Click += this.label62_Click;
            this.label60.Click += this.label60_Click;
            this.label59.Click += this.label59_Click;
            this.lblNotValidIndicator.TextChanged += this.lblNotValidIndicator_TextChanged;
            this.lblAddLastStop.Click += this.lblAddLastStop_Click;
            this.lblDuplicateLoadIndicator = Put(g, new Label(), nameof(lblDuplicateLoadIndicator), 15, 225, 300, 23);
            this.lblDuplicateLoadIndicator.TextChanged += this.lblDuplicateLoadIndicator_TextChanged;
            this.dgvLoadStops2 = Put(g, new DataGridView(), nameof(dgvLoadStops2), 10, 120, 595, 128);
            this.dgvLoadStops2.CellContentClick += this.dgvLoadStops2_CellContentClick;
            this.dgvLoadStops2.CellEndEdit += this.dgvLoadStops2_CellEndEdit;
            this.dgvLoadStops2.DataSourceChanged += this.dgvLoadStops2_DataSourceChanged;
            this.dgvLoadStops2.DataError += this.dgvLoadStops2_DataError;
            this.dgvLoadStops2.Leave += this.dgvLoadStops2_Leave;
            this.label54 = Put(g, new Label(), nameof(label54), 10, 255, 110, 18, "Dispatcher");
            this.txtLoadInfoDispatcher = Put(g, new TextBox(), nameof(txtLoadInfoDispatcher), 10, 273, 110, 23);
            this.label55 = Put(g, new Label(), nameof(label55), 125, 255, 110, 18, "Driver");
            this.txtLoadInfoDriver1 = Put(g, new TextBox(), nameof(txtLoadInfoDriver1), 125, 273, 110, 23);
            this.label9 = Put(g, new Label(), nameof(label9), 240, 255, 110, 18, "Driver 2");
            this.txtLoadInfoDriver2 = Put(g, new TextBox(), nameof(txtLoadInfoDriver2), 240, 273, 110, 23);
            this.label56 = Put(g, new Label(), nameof(label56), 355, 255, 110, 18, "Truck");
            this.txtLoadInfoTruck = Put(g, new TextBox(), nameof(txtLoadInfoTruck), 355, 273, 110, 23);
            this.label57 = Put(g, new Label(), nameof(label57), 470, 255, 135, 18, "Trailer");
            this.txtLoadInfoTrailer = Put(g, new TextBox(), nameof(txtLoadInfoTrailer), 470, 273, 135, 23);
            foreach (var t in new[] { this.textBoxLoadNumber, this.txtLoadInfoBrokerName, this.txtLoadInfoDispatcher, this.txtLoadInfoDriver1, this.txtLoadInfoDriver2, this.txtLoadInfoTruck, this.txtLoadInfoTrailer }) t.Enter += this.EnterInputs_Enter;
            foreach (var t in new[] { this.txtLoadInfoBrokerName, this.txtLoadInfoDispatcher, this.txtLoadInfoDriver1, this.txtLoadInfoDriver2, this.txtLoadInfoTruck, this.txtLoadInfoTrailer }) t.Leave += this.LeaveInputs_Leave;
            this.textBoxLoadNumber.Leave += this.textBoxLoadNumber_Leave;
            this.txtLoadInfoAmount.Leave += this.txtLoadInfoAmount_Leave;
            this.txtLoadInfoLumper.Leave += this.txtLoadInfoLumper_Leave;
            this.txtLoadInfoDetention.Leave += this.txtLoadInfoDetention_Leave;
            this.txtLoadInfoBrokerName.TextChanged += this.txtLoadInfoBrokerName_TextChanged;
            this.txtLoadInfoDispatcher.TextChanged += this.txtLoadInfoDispatcher_TextChanged;
            this.txtLoadInfoDriver1.TextChanged += this.txtLoadInfoDriver1_TextChanged;
            this.txtLoadInfoDriver2.TextChanged += this.txtLoadInfoDriver2_TextChanged;
            this.txtLoadInfoTruck.TextChanged += this.txtLoadInfoTruck_TextChanged;
            this.txtLoadInfoTrailer.TextChanged += this.txtLoadInfoTrailer_TextChanged;
            var b = this.groupBox1 = Put(g, new GroupBox(), nameof(groupBox1), 10, 305, 595, 160, "Broker Contact");
            this.label3 = Put(b, new Label(), nameof(label3), 8, 23, 115, 20, "Contact Name:");
            this.txtBrokerContactName = Put(b, new TextBox(), nameof(txtBrokerContactName), 125, 20, 305, 23);
            this.txtBrokerContactName.Leave += this.txtBrokerContactName_Leave;
            this.label4 = Put(b, new Label(), nameof(label4), 8, 49, 115, 20, "Contact Phone:");
            this.cmbBrokerContactPhone = Put(b, new ComboBox(), nameof(cmbBrokerContactPhone), 125, 46, 305, 23);
            this.cmbBrokerContactPhone.Leave += this.cmbBrokerContactPhone_Leave;
            this.label5 = Put(b, new Label(), nameof(label5), 8, 75, 115, 20, "Contact Email:");
            this.cmbBrokerContactEmail = Put(b, new ComboBox(), nameof(cmbBrokerContactEmail), 125, 72, 305, 23);
            this.cmbBrokerContactEmail.SelectedIndexChanged += this.cmbBrokerContactEmail_SelectedIndexChanged;
            this.cmbBrokerContactEmail.Leave += this.cmbBrokerContactEmail_Leave;
            this.label6 = Put(b, new Label(), nameof(label6), 8, 101, 115, 20, "Invoice Email:");
            this.cmbBrokerInvoiceEmail = Put(b, new ComboBox(), nameof(cmbBrokerInvoiceEmail), 125, 98, 305, 23);
            this.cmbBrokerInvoiceEmail.Leave += this.cmbBrokerInvoiceEmail_Leave;
            this.label2 = Put(b, new Label(), nameof(label2), 8, 127, 115, 20, "Invoice Address:");
            this.txtBrokerInvoiceAddress = Put(b, new TextBox(), nameof(txtBrokerInvoiceAddress), 125, 124, 462, 23);
            this.checkBoxAddNewBroker = Put(b, new CheckBox(), nameof(checkBoxAddNewBroker), 437, 20, 150, 22, "Add New Broker");
            this.checkBoxAddNewBroker.CheckedChanged += this.checkBoxAddNewBroker_CheckedChanged;
            this.checkBoxAddBrokerAddress = Put(b, new CheckBox(), nameof(checkBoxAddBrokerAddress), 437, 46, 150, 22, "Add Broker Address");
            this.checkBoxAddBrokerAddress.CheckedChanged += this.checkBoxAddBrokerAddress_CheckedChanged;
            this.comboBoxFromToCCBcc = Put(b, new ComboBox(), nameof(comboBoxFromToCCBcc), 437, 72, 150, 23);
            this.lblBrokerAddress = Put(g, new Label(), nameof(lblBrokerAddress), 10, 468, 310, 50);
            this.labelFuelPrice = Put(g, new Label(), nameof(labelFuelPrice), 330, 458, 275, 18);
            this.richTextBoxFuelPrices = Put(g, new RichTextBox(), nameof(richTextBoxFuelPrices), 330, 476, 135, 45);
            var v = this.panelViewMissingInfo = Put(g, new Panel(), nameof(panelViewMissingInfo), 79, 524, 425, 35);
            this.panelViewMissingInfo.Click += this.panelViewMissingInfo_Click;
            this.lblClickToViewMissingInfo = Put(v, new Label(), nameof(lblClickToViewMissingInfo), 5, 8, 250, 20, "Click here to View Message");
            this.lblClickToViewMissingInfo.Click += this.lblClickToViewMissingInfo_Click;
            this.labelLoadReady = Put(v, new Label(), nameof(labelLoadReady), 300, 8, 120, 20);
            this.richTextBox1 = Put(v, new RichTextBox(), nameof(richTextBox1), 3, 35, 419, 10);
            this.richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btnSaveLoadData = Put(g, new Button(), nameof(btnSaveLoadData), 10, 565, 180, 35, "Save Load");
            this.btnSaveLoadData.Click += this.btnSaveLoadData_Click;
            this.btnSignRateCon = Put(g, new Button(), nameof(btnSignRateCon), 195, 565, 150, 35, "Sign Rate Con");
            this.btnSignRateCon.Click += this.btnSignRateCon_Click;
            this.lblSignatureDate = Put(g, new Label(), nameof(lblSignatureDate), 350, 563, 120, 18, "Signature Date");
            this.dtpSignatureDate = Put(g, new DateTimePicker(), nameof(dtpSignatureDate), 350, 581, 120, 23);
            this.dtpSignatureDate.Format = DateTimePickerFormat.Short;

            // Process documents: rate cons, BOLs and the email report
            g = this.groupBoxProcessDocs = Put(this, new GroupBox(), nameof(groupBoxProcessDocs), 960, 655, 620, 370, "Process Documents");
            this.comboBoxDocumentDept = Put(g, new ComboBox(), nameof(comboBoxDocumentDept), 10, 22, 170, 23);
            this.comboBoxDocumentDept.SelectedIndexChanged += this.comboBoxDocumentDept_SelectedIndexChanged;
            this.buttonGetDocuments = Put(g, new Button(), nameof(buttonGetDocuments), 185, 15, 90, 40, "Get\nRate Cons");
            this.buttonGetDocuments.AllowDrop = true;
            this.buttonGetDocuments.Click += this.buttonGetDocuments_Click;
            this.buttonGetDocuments.DragOver += this.buttonGetDocuments_DragOver;
            this.buttonGetDocuments.DragDrop += this.buttonGetDocuments_DragDrop;
            this.buttonSaveDocuments = Put(g, new Button(), nameof(buttonSaveDocuments), 280, 15, 90, 40, "Save\nRate Cons");
            this.buttonSaveDocuments.Click += this.buttonSaveDocuments_Click;
            this.buttonClearData = Put(g, new Button(), nameof(buttonClearData), 375, 15, 70, 40, "Clear");
            this.buttonViewSummary = Put(g, new Button(), nameof(buttonViewSummary), 450, 15, 80, 40, "Driver\nSummary");
            this.buttonViewEmails = Put(g, new Button(), nameof(buttonViewEmails), 535, 15, 75, 40, "Emails");
            this.buttonClearData.Click += this.buttonGetDocuments_Click;
            this.buttonViewSummary.Click += this.buttonGetDocuments_Click;
            this.buttonViewEmails.Click += this.buttonGetDocuments_Click;
            this.sfDataGridLoadDocuments = Put(g, new Syncfusion.WinForms.DataGrid.SfDataGrid(), nameof(sfDataGridLoadDocuments), 10, 60, 600, 180);
            this.sfDataGridLoadDocuments.CellClick += this.sfDataGridLoadDocuments_CellClick;
            this.label15 = Put(g, new Label(), nameof(label15), 10, 248, 50, 20, "Load #");
            this.textBoxDocLoadNumber = Put(g, new TextBox(), nameof(textBoxDocLoadNumber), 60, 245, 120, 23);
            this.label14 = Put(g, new Label(), nameof(label14), 185, 248, 90, 20, "Delivery Date");
            this.textBoxDeliveryDate = Put(g, new TextBox(), nameof(textBoxDeliveryDate), 275, 245, 100, 23);
            this.label13 = Put(g, new Label(), nameof(label13), 380, 248, 50, 20, "Driver");
            this.textBoxDriver = Put(g, new TextBox(), nameof(textBoxDriver), 430, 245, 180, 23);
            this.label8 = Put(g, new Label(), nameof(label8), 10, 276, 50, 20, "From");
            this.textBoxAddressFrom = Put(g, new TextBox(), nameof(textBoxAddressFrom), 60, 273, 255, 23);
            this.label12 = Put(g, new Label(), nameof(label12), 320, 276, 25, 20, "To");
            this.textBoxAddressTo = Put(g, new TextBox(), nameof(textBoxAddressTo), 345, 273, 265, 23);
            this.textBoxDocLoadNumber.Enter += this.EnterInputs_Enter;
            this.textBoxDriver.Enter += this.EnterInputs_Enter;
            foreach (var t in new[] { this.textBoxDocLoadNumber, this.textBoxDeliveryDate, this.textBoxDriver, this.textBoxAddressFrom, this.textBoxAddressTo }) t.Leave += this.BOL_ENTRIES_LEAVE;
            this.labelLoadNumberMatched = Put(g, new Label(), nameof(labelLoadNumberMatched), 10, 301, 195, 62);
            this.labelLoadDate = Put(g, new Label(), nameof(labelLoadDate), 210, 301, 195, 62);
            this.labelLoadDriver = Put(g, new Label(), nameof(labelLoadDriver), 410, 301, 200, 62);

            // Older view: new loads and new PODs/BOLs on the left, the rate con read on the right
            this.splitContainer1 = Put(this, new SplitContainer(), nameof(splitContainer1), 0, 30, 1600, 870);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainerNewLoadsNewBOLs = Put(this.splitContainer1.Panel1, new SplitContainer(), nameof(splitContainerNewLoadsNewBOLs), 0, 0, 600, 870);
            this.splitContainerNewLoadsNewBOLs.Dock = DockStyle.Fill;
            this.splitContainerNewLoadsNewBOLs.Orientation = Orientation.Horizontal;
            this.splitContainerNewLoadsNewBOLs.SplitterMoved += this.splitContainerNewLoadsNewBOLs_SplitterMoved;
            var s = this.splitContainerNewLoadsNewBOLs.Panel1;
            this.labelNewLoads = Put(s, new Label(), nameof(labelNewLoads), 0, 0, 600, 25, "New Loads");
            this.labelNewLoads.Dock = DockStyle.Top;
            this.labelNewLoads.Click += this.labelNewLoads_Click;
            this.btnGetMultiRateCon2 = Put(s, new Button(), nameof(btnGetMultiRateCon2), 5, 30, 150, 40, "Get Rate Cons");
            this.btnGetMultiRateCon2.Click += this.btnGetMultiRateCon2_Click;
            this.buttonBOLPODRateCon = Put(s, new Button(), nameof(buttonBOLPODRateCon), 160, 30, 150, 40, "Switch To\nNew PODs/BOLs");
            this.buttonBOLPODRateCon.Click += this.buttonBOLPODRateCon_Click;
            this.lblExistingLoadFiles = Put(s, new Label(), nameof(lblExistingLoadFiles), 315, 30, 200, 18, "Existing Load Files");
            this.cmbExistingLoadFiles = Put(s, new ComboBox(), nameof(cmbExistingLoadFiles), 315, 48, 200, 23);
            this.cmbExistingLoadFiles.SelectedValueChanged += this.cmbExistingLoadFiles_SelectedValueChanged;
            this.dgvLoadsData2 = Put(s, new DataGridView(), nameof(dgvLoadsData2), 5, 75, 590, 300);
            this.dgvLoadsData2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvLoadsData2.CellContentClick += this.dgvLoadsData2_CellContentClick;
            s = this.splitContainerNewLoadsNewBOLs.Panel2;
            this.labelNewPODs = Put(s, new Label(), nameof(labelNewPODs), 0, 0, 600, 25, "New PODs/BOLs");
            this.labelNewPODs.Dock = DockStyle.Top;
            this.labelNewPODs.Click += this.labelNewPODs_Click;
            this.btnGetMultiBOL2 = Put(s, new Button(), nameof(btnGetMultiBOL2), 5, 30, 150, 40, "Get BOLs");
            this.btnGetMultiBOL2.Click += this.btnGetMultiBOL2_Click;
            this.btnSaveBOLData = Put(s, new Button(), nameof(btnSaveBOLData), 160, 30, 150, 40, "Save BOLs");
            this.btnSaveBOLData.Click += this.btnSaveBOLData_Click;
            this.label465 = Put(s, new Label(), nameof(label465), 315, 30, 200, 18, "Selected BOLs");
            this.cmbSelectedBOLs = Put(s, new ComboBox(), nameof(cmbSelectedBOLs), 315, 48, 200, 23);
            this.cmbSelectedBOLs.SelectedValueChanged += this.cmbSelectedBOLs_SelectedValueChanged;
            this.dgvBOLs = Put(s, new DataGridView(), nameof(dgvBOLs), 5, 75, 590, 200);
            this.dgvBOLs.CellEndEdit += this.dgvBOLs_CellEndEdit;
            this.dgvBOLs.DataError += this.dgvBOLs_DataError;
            this.dgvBOLs.Click += this.dgvBOLs_Click;
            this.label7 = Put(s, new Label(), nameof(label7), 5, 280, 590, 18, "Find The Load Number");
            this.dgvLoadNumberFinder = Put(s, new DataGridView(), nameof(dgvLoadNumberFinder), 5, 298, 590, 50);
            this.dgvLoadNumberFinder.CellEndEdit += this.dgvLoadNumberFinder_CellEndEdit;
            this.dgvLoadNumberFinder.CellContentDoubleClick += this.dgvLoadNumberFinder_CellContentDoubleClick;
            this.dgvLoadNumberFinder.Leave += this.dgvLoadNumberFinder_Leave;
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            foreach (var (item, text, click) in new (ToolStripMenuItem, string, System.EventHandler)[] {
                (this.getRateConfirmationsToolStripMenuItem = new ToolStripMenuItem(), "Get Rate Confirmations", this.getRateConfirmationsToolStripMenuItem_Click),
                (this.getBOLsToolStripMenuItem = new ToolStripMenuItem(), "Get BOLs", this.getBOLsToolStripMenuItem_Click),
                (this.saveLoadsToolStripMenuItem = new ToolStripMenuItem(), "Save Loads", this.saveLoadsToolStripMenuItem_Click),
                (this.saveBOLsToolStripMenuItem = new ToolStripMenuItem(), "Save BOLs", this.saveBOLsToolStripMenuItem_Click) })
            {
                item.Text = text;
                item.Click += click;
                this.contextMenuStrip1.Items.Add(item);
            }
            this.splitContainerNewLoadsNewBOLs.ContextMenuStrip = this.contextMenuStrip1;
            s = this.splitContainer1.Panel2;
            this.pdfViewer1 = Put(s, new PdfViewerNet.PdfViewer(), nameof(pdfViewer1), 0, 0, 490, 860);
            this.splitContainer3 = Put(s, new SplitContainer(), nameof(splitContainer3), 495, 0, 500, 860);
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.label52 = Put(this.splitContainer3.Panel1, new Label(), nameof(label52), 0, 0, 500, 40);
            this.label52.Dock = DockStyle.Top;
            this.dgvInfoFoundDetail = Put(this.splitContainer3.Panel1, new DataGridView(), nameof(dgvInfoFoundDetail), 0, 40, 500, 300);
            this.dgvInfoFoundDetail.Dock = DockStyle.Fill;
            s = this.splitContainer3.Panel2;
            this.label466 = Put(s, new Label(), nameof(label466), 5, 5, 90, 18, "Page Range");
            this.txtManageDocumentsPageRange = Put(s, new TextBox(), nameof(txtManageDocumentsPageRange), 5, 23, 90, 23);
            this.txtManageDocumentsPageRange.Leave += this.txtManageDocumentsPageRange_Leave;
            this.label10 = Put(s, new Label(), nameof(label10), 100, 5, 140, 18, "Document Title");
            this.cmbDisplaySaveDocument = Put(s, new ComboBox(), nameof(cmbDisplaySaveDocument), 100, 23, 140, 23);
            this.cmbDisplaySaveDocument.Items.AddRange(new object[] { "BOL", "Lumper", "TONU", "Confirmation", "Invoice" });
            this.label11 = Put(s, new Label(), nameof(label11), 245, 5, 140, 18, "Load Number");
            this.comboBox1 = Put(s, new ComboBox(), nameof(comboBox1), 245, 23, 140, 23);
            this.lblGetThisFileAsSourceDoc = Put(s, new Label(), nameof(lblGetThisFileAsSourceDoc), 5, 50, 490, 18);
            this.richTextBox4 = Put(s, new RichTextBox(), nameof(richTextBox4), 5, 70, 243, 150);
            this.richTextBox10 = Put(s, new RichTextBox(), nameof(richTextBox10), 252, 70, 243, 150);
            foreach (var (i, lbl, rtb, caption) in new (int, Label, RichTextBox, string)[] {
                (0, this.label63 = new Label(), this.richTextBox5 = new RichTextBox(), "Load Number Read From"),
                (1, this.label64 = new Label(), this.richTextBox6 = new RichTextBox(), "Amount Read From"),
                (2, this.label65 = new Label(), this.richTextBox7 = new RichTextBox(), "First Stop Read From"),
                (3, this.label66 = new Label(), this.richTextBox8 = new RichTextBox(), "First Date Read From"),
                (4, this.label67 = new Label(), this.richTextBox9 = new RichTextBox(), "First Time Read From") })
            {
                Put(s, lbl, "label" + (63 + i), 5, 225 + 60 * i, 490, 16, caption);
                Put(s, rtb, "richTextBox" + (5 + i), 5, 241 + 60 * i, 490, 40);
            }

            // Older view: second viewer and its side panel
            this.splitContainer2 = Put(this, new SplitContainer(), nameof(splitContainer2), 0, 30, 1600, 870);
            this.splitContainer2.Dock = DockStyle.Fill;
            this.pdfViewer2 = Put(this.splitContainer2.Panel1, new PdfViewerNet.PdfViewer(), nameof(pdfViewer2), 0, 0, 590, 860);
            this.pdfViewer2.DoubleClick += this.pdfViewer2_DoubleClick;
            this.panel1 = Put(this.splitContainer2.Panel2, new Panel(), nameof(panel1), 5, 5, 500, 40);

            // Title bar of the older view
            this.panelMenuHolder = Put(this, new Panel(), nameof(panelMenuHolder), 0, 0, 1600, 30);
            this.panelMenuHolder.Dock = DockStyle.Top;
            this.panelMenuHolder.DoubleClick += this.panelMenuHolder_DoubleClick;
            this.labelELNEBEXVersion = Put(this.panelMenuHolder, new Label(), nameof(labelELNEBEXVersion), 5, 7, 700, 18);
            this.menuStripMain = Put(this.panelMenuHolder, new MenuStrip(), nameof(menuStripMain), 710, 3, 600, 24);
            this.menuStripMain.Dock = DockStyle.None;
            this.buttonMinimize = Put(this.panelMenuHolder, new Button(), nameof(buttonMinimize), 1496, 3, 32, 24, "_");
            this.buttonMaximize = Put(this.panelMenuHolder, new Button(), nameof(buttonMaximize), 1530, 3, 32, 24, "[ ]");
            this.buttonClose = Put(this.panelMenuHolder, new Button(), nameof(buttonClose), 1564, 3, 32, 24, "X");
            this.buttonMinimize.Anchor = this.buttonMaximize.Anchor = this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonMinimize.Click += this.buttonMinimize_Click;
            this.buttonMaximize.Click += this.buttonMaximize_Click;
            this.buttonClose.Click += this.buttonClose_Click;

            this.ClientSize = new Size(1600, 900);
            this.Name = "frmRateConsNew";
            this.Text = "RateCons & BOLs";
            this.Load += this.frmRateConsNew_Load;
            this.ResumeLayout(false);
        }
    }
}
