/*
 * Builds the form's three-page tab control and two hidden PDF viewer panels stacked over it, and
 * routes control events to handlers in this class.
 */
using Microsoft.Web.WebView2.WinForms;
using Syncfusion.WinForms.Core;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.Windows.PdfViewer;
using System.Windows.Forms;
using System.Drawing;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : Syncfusion.Windows.Forms.MetroForm
    {

        /// <summary>
        /// Layout stays suspended until every property is set, so each control lays out once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmELNEBEXMini));
            tabControlAdv1 = new TabControlAdv();
            tabPageAdv1 = new TabPageAdv();
            gradientPanelExt2 = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            dateTimePicker1 = new DateTimePicker();
            gradientLabel3 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            comboDropDown1 = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            gradientLabel2 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            currencyEdit1 = new Syncfusion.Windows.Forms.Tools.CurrencyEdit();
            percentTextBox1 = new Syncfusion.Windows.Forms.Tools.PercentTextBox();
            textBoxExt1 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            buttonSaveChanges = new Button();
            comboBoxMultiEdits = new ComboBox();
            gradientPanelExtDept = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            labelDept = new Label();
            gradientLabelDept = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            radioButtonAdv5 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv4 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv3 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv2 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            comboBoxSelectDept = new ComboBox();
            sfDataGridDept = new global::Syncfusion.WinForms.DataGrid.SfDataGrid();
            richTextBox1 = new RichTextBox();
            gradientPanelExt1 = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            gradientLabelDuplicateLoad = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            gradientLabelCarrierName = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            sfButtonGetNewRateCon = new Syncfusion.WinForms.Controls.SfButton();
            gradientLabel1 = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            labelCancelledLoad = new Label();
            labelCarrierName = new Label();
            label5 = new Label();
            label4 = new Label();
            buttonCreateDirectBill = new Button();
            comboBoxDocuments = new ComboBox();
            buttonCreateFactoring = new Button();
            buttonCreateInvoices = new Button();
            buttonSaveLoad = new Button();
            label3 = new Label();
            label2 = new Label();
            textBoxInvoice = new TextBox();
            label1 = new Label();
            comboBox3 = new ComboBox();
            comboBox2 = new ComboBox();
            comboBox1 = new ComboBox();
            buttonGetRateCon = new Button();
            sfDataGridStops = new global::Syncfusion.WinForms.DataGrid.SfDataGrid();
            label22 = new Label();
            textBoxTONU = new TextBox();
            label23 = new Label();
            textBoxDetention = new TextBox();
            label24 = new Label();
            textBoxLumper = new TextBox();
            label25 = new Label();
            textBoxAmount = new TextBox();
            label21 = new Label();
            textBoxMC = new TextBox();
            label20 = new Label();
            textBoxLoad = new TextBox();
            label19 = new Label();
            textBoxDispatcher = new TextBox();
            label17 = new Label();
            textBoxTrailer = new TextBox();
            label18 = new Label();
            textBoxTruck = new TextBox();
            label16 = new Label();
            textBoxDriver2 = new TextBox();
            label15 = new Label();
            textBoxDriver1 = new TextBox();
            label14 = new Label();
            textBoxBrokerAddress = new TextBox();
            label13 = new Label();
            textBoxBroker = new TextBox();
            tabPageAdv2 = new TabPageAdv();
            gradientPanelExtSettleDispatchers = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            gradientPanelExtSettleDrivers = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            tabPageAdv3 = new TabPageAdv();
            imageStreamer1 = new global::Syncfusion.Windows.Forms.Tools.ImageStreamer();
            pdfViewerControl1 = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            autoCompleteMain = new global::Syncfusion.Windows.Forms.Tools.AutoComplete(components);
            autoCompleteMain2 = new global::Syncfusion.Windows.Forms.Tools.AutoComplete(components);
            gradientPanelExtDocDisplay = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            buttonCloseDocViewer = new Button();
            gradientPanelExtDocDisplayBOL = new Syncfusion.Windows.Forms.Tools.GradientPanelExt();
            buttonCloseBOLViewer = new Button();
            pdfViewerControl2 = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            autoCompleteForEdits = new global::Syncfusion.Windows.Forms.Tools.AutoComplete(components);
            ((System.ComponentModel.ISupportInitialize)tabControlAdv1).BeginInit();
            tabControlAdv1.SuspendLayout();
            tabPageAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExt2).BeginInit();
            gradientPanelExt2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboDropDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)currencyEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)currencyEdit1.TextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)percentTextBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxExt1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDept).BeginInit();
            gradientPanelExtDept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridDept).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExt1).BeginInit();
            gradientPanelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridStops).BeginInit();
            tabPageAdv2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtSettleDispatchers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtSettleDrivers).BeginInit();
            tabPageAdv3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)autoCompleteMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)autoCompleteMain2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDocDisplay).BeginInit();
            gradientPanelExtDocDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDocDisplayBOL).BeginInit();
            gradientPanelExtDocDisplayBOL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)autoCompleteForEdits).BeginInit();
            SuspendLayout();
            // 
            // tabControlAdv1
            // 
            tabControlAdv1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControlAdv1.BackColor = Color.Gainsboro;
            tabControlAdv1.BeforeTouchSize = new Size(1364, 770);
            tabControlAdv1.Controls.Add(tabPageAdv1);
            tabControlAdv1.Controls.Add(tabPageAdv2);
            tabControlAdv1.Controls.Add(tabPageAdv3);
            tabControlAdv1.Location = new Point(12, 23);
            tabControlAdv1.Name = "tabControlAdv1";
            tabControlAdv1.Size = new Size(1364, 770);
            tabControlAdv1.TabIndex = 0;
            // 
            // tabPageAdv1
            // 
            tabPageAdv1.Controls.Add(gradientPanelExt2);
            tabPageAdv1.Controls.Add(gradientPanelExtDept);
            tabPageAdv1.Controls.Add(richTextBox1);
            tabPageAdv1.Controls.Add(gradientPanelExt1);
            tabPageAdv1.Image = null;
            tabPageAdv1.ImageSize = new Size(16, 16);
            tabPageAdv1.Location = new Point(1, 29);
            tabPageAdv1.Name = "tabPageAdv1";
            tabPageAdv1.ShowCloseButton = true;
            tabPageAdv1.Size = new Size(1361, 739);
            tabPageAdv1.TabBackColor = Color.LightGreen;
            tabPageAdv1.TabFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tabPageAdv1.TabIndex = 1;
            tabPageAdv1.Text = "Loads   ";
            tabPageAdv1.ThemesEnabled = false;
            // 
            // gradientPanelExt2
            // 
            gradientPanelExt2.BackColor = Color.Transparent;
            gradientPanelExt2.Border = new Padding(12);
            gradientPanelExt2.BorderStyle = BorderStyle.None;
            gradientPanelExt2.Controls.Add(dateTimePicker1);
            gradientPanelExt2.Controls.Add(gradientLabel3);
            gradientPanelExt2.Controls.Add(comboDropDown1);
            gradientPanelExt2.Controls.Add(gradientLabel2);
            gradientPanelExt2.Controls.Add(currencyEdit1);
            gradientPanelExt2.Controls.Add(percentTextBox1);
            gradientPanelExt2.Controls.Add(textBoxExt1);
            gradientPanelExt2.Controls.Add(buttonSaveChanges);
            gradientPanelExt2.Controls.Add(comboBoxMultiEdits);
            gradientPanelExt2.Location = new Point(614, 28);
            gradientPanelExt2.Name = "gradientPanelExt2";
            gradientPanelExt2.Size = new Size(445, 147);
            gradientPanelExt2.TabIndex = 74;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(99, 102);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(223, 23);
            dateTimePicker1.TabIndex = 8;
            dateTimePicker1.Visible = false;
            // 
            // gradientLabel3
            // 
            gradientLabel3.AutoEllipsis = true;
            gradientLabel3.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.White, Color.LightSlateGray);
            gradientLabel3.BeforeTouchSize = new Size(400, 23);
            gradientLabel3.BorderColor = Color.Transparent;
            gradientLabel3.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabel3.FlatStyle = FlatStyle.Popup;
            gradientLabel3.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabel3.ForeColor = Color.Black;
            gradientLabel3.Location = new Point(23, 24);
            gradientLabel3.Name = "gradientLabel3";
            gradientLabel3.Size = new Size(400, 23);
            gradientLabel3.TabIndex = 73;
            gradientLabel3.Text = "Make Changes To Selected Loads Above";
            gradientLabel3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // comboDropDown1
            // 
            comboDropDown1.BeforeTouchSize = new Size(148, 23);
            comboDropDown1.Location = new Point(140, 78);
            comboDropDown1.Name = "comboDropDown1";
            comboDropDown1.Size = new Size(148, 23);
            comboDropDown1.TabIndex = 5;
            comboDropDown1.Visible = false;
            // 
            // gradientLabel2
            // 
            gradientLabel2.AutoEllipsis = true;
            gradientLabel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.DarkOrange);
            gradientLabel2.BeforeTouchSize = new Size(33, 28);
            gradientLabel2.BorderColor = Color.Transparent;
            gradientLabel2.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabel2.FlatStyle = FlatStyle.Popup;
            gradientLabel2.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabel2.ForeColor = Color.Black;
            gradientLabel2.Location = new Point(225, 47);
            gradientLabel2.Name = "gradientLabel2";
            gradientLabel2.Size = new Size(33, 28);
            gradientLabel2.TabIndex = 71;
            gradientLabel2.Text = "=";
            gradientLabel2.TextAlign = ContentAlignment.MiddleCenter;
            gradientLabel2.Visible = false;
            // 
            // currencyEdit1
            // 
            currencyEdit1.BeforeTouchSize = new Size(95, 26);
            currencyEdit1.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            currencyEdit1.Location = new Point(23, 70);
            currencyEdit1.Name = "currencyEdit1";
            currencyEdit1.SelectionLength = 5;
            currencyEdit1.Size = new Size(95, 26);
            currencyEdit1.TabIndex = 6;
            // 
            // currencyEdit1.TextBox
            // 
            currencyEdit1.TextBox.BeforeTouchSize = new Size(159, 25);
            currencyEdit1.TextBox.BorderStyle = BorderStyle.None;
            currencyEdit1.TextBox.DecimalValue = new decimal(new int[] { 100, 0, 0, 131072 });
            currencyEdit1.TextBox.Location = new Point(3, 4);
            currencyEdit1.TextBox.Name = "";
            currencyEdit1.TextBox.Size = new Size(65, 18);
            currencyEdit1.TextBox.TabIndex = 0;
            currencyEdit1.TextBox.Text = "$1.00";
            currencyEdit1.TextBox.TextAlign = HorizontalAlignment.Center;
            currencyEdit1.Visible = false;
            // 
            // percentTextBox1
            // 
            percentTextBox1.BeforeTouchSize = new Size(159, 25);
            percentTextBox1.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            percentTextBox1.Location = new Point(23, 94);
            percentTextBox1.Name = "percentTextBox1";
            percentTextBox1.Size = new Size(69, 25);
            percentTextBox1.TabIndex = 55;
            percentTextBox1.Text = "0.00%";
            percentTextBox1.TextAlign = HorizontalAlignment.Center;
            percentTextBox1.Visible = false;
            // 
            // textBoxExt1
            // 
            textBoxExt1.BeforeTouchSize = new Size(159, 25);
            textBoxExt1.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            textBoxExt1.Location = new Point(264, 47);
            textBoxExt1.Name = "textBoxExt1";
            textBoxExt1.Size = new Size(159, 25);
            textBoxExt1.TabIndex = 7;
            textBoxExt1.Text = "Driver Number Here";
            textBoxExt1.Visible = false;
            // 
            // buttonSaveChanges
            // 
            buttonSaveChanges.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonSaveChanges.Location = new Point(338, 86);
            buttonSaveChanges.Name = "buttonSaveChanges";
            buttonSaveChanges.Size = new Size(85, 43);
            buttonSaveChanges.TabIndex = 54;
            buttonSaveChanges.Text = "Save Changes";
            buttonSaveChanges.UseVisualStyleBackColor = true;
            buttonSaveChanges.Click += buttonSaveChanges_Click;
            // 
            // comboBoxMultiEdits
            // 
            comboBoxMultiEdits.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            comboBoxMultiEdits.FormattingEnabled = true;
            comboBoxMultiEdits.Location = new Point(23, 47);
            comboBoxMultiEdits.Name = "comboBoxMultiEdits";
            comboBoxMultiEdits.Size = new Size(199, 25);
            comboBoxMultiEdits.TabIndex = 9;
            comboBoxMultiEdits.SelectedIndexChanged += comboBoxMultiEdits_SelectedIndexChanged;
            // 
            // gradientPanelExtDept
            // 
            gradientPanelExtDept.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanelExtDept.BackColor = Color.Transparent;
            gradientPanelExtDept.Border = new Padding(12);
            gradientPanelExtDept.BorderStyle = BorderStyle.None;
            gradientPanelExtDept.Controls.Add(labelDept);
            gradientPanelExtDept.Controls.Add(gradientLabelDept);
            gradientPanelExtDept.Controls.Add(radioButtonAdv5);
            gradientPanelExtDept.Controls.Add(radioButtonAdv4);
            gradientPanelExtDept.Controls.Add(radioButtonAdv3);
            gradientPanelExtDept.Controls.Add(radioButtonAdv2);
            gradientPanelExtDept.Controls.Add(radioButtonAdv1);
            gradientPanelExtDept.Controls.Add(comboBoxSelectDept);
            gradientPanelExtDept.Controls.Add(sfDataGridDept);
            gradientPanelExtDept.Location = new Point(6, 519);
            gradientPanelExtDept.Name = "gradientPanelExtDept";
            gradientPanelExtDept.Size = new Size(1341, 203);
            gradientPanelExtDept.TabIndex = 4;
            // 
            // labelDept
            // 
            labelDept.AutoSize = true;
            labelDept.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            labelDept.Location = new Point(25, 19);
            labelDept.Name = "labelDept";
            labelDept.Size = new Size(64, 25);
            labelDept.TabIndex = 58;
            labelDept.Text = "Loads";
            labelDept.Visible = false;
            // 
            // gradientLabelDept
            // 
            gradientLabelDept.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gradientLabelDept.AutoEllipsis = true;
            gradientLabelDept.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.White, Color.LightSlateGray);
            gradientLabelDept.BeforeTouchSize = new Size(1299, 28);
            gradientLabelDept.BorderColor = Color.Transparent;
            gradientLabelDept.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabelDept.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabelDept.FlatStyle = FlatStyle.Popup;
            gradientLabelDept.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            gradientLabelDept.ForeColor = Color.Black;
            gradientLabelDept.Location = new Point(20, 18);
            gradientLabelDept.Name = "gradientLabelDept";
            gradientLabelDept.Size = new Size(1299, 28);
            gradientLabelDept.TabIndex = 71;
            gradientLabelDept.Text = "gradientLabel2";
            gradientLabelDept.TextAlign = ContentAlignment.MiddleCenter;
            gradientLabelDept.Visible = false;
            gradientLabelDept.TextChanged += gradientLabelDept_TextChanged;
            // 
            // radioButtonAdv5
            // 
            radioButtonAdv5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAdv5.BeforeTouchSize = new Size(95, 21);
            radioButtonAdv5.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            radioButtonAdv5.Location = new Point(517, 162);
            radioButtonAdv5.MetroColor = Color.FromArgb(88, 89, 91);
            radioButtonAdv5.Name = "radioButtonAdv5";
            radioButtonAdv5.Size = new Size(95, 21);
            radioButtonAdv5.TabIndex = 64;
            radioButtonAdv5.Text = "Missing BOL";
            // 
            // radioButtonAdv4
            // 
            radioButtonAdv4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAdv4.BeforeTouchSize = new Size(140, 21);
            radioButtonAdv4.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            radioButtonAdv4.Location = new Point(370, 162);
            radioButtonAdv4.MetroColor = Color.FromArgb(88, 89, 91);
            radioButtonAdv4.Name = "radioButtonAdv4";
            radioButtonAdv4.Size = new Size(140, 21);
            radioButtonAdv4.TabIndex = 63;
            radioButtonAdv4.Text = "Ready To Direct Bill";
            // 
            // radioButtonAdv3
            // 
            radioButtonAdv3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAdv3.BeforeTouchSize = new Size(115, 21);
            radioButtonAdv3.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            radioButtonAdv3.Location = new Point(248, 162);
            radioButtonAdv3.MetroColor = Color.FromArgb(88, 89, 91);
            radioButtonAdv3.Name = "radioButtonAdv3";
            radioButtonAdv3.Size = new Size(115, 21);
            radioButtonAdv3.TabIndex = 62;
            radioButtonAdv3.Text = "Ready To Factor";
            // 
            // radioButtonAdv2
            // 
            radioButtonAdv2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAdv2.BeforeTouchSize = new Size(125, 21);
            radioButtonAdv2.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            radioButtonAdv2.Location = new Point(116, 162);
            radioButtonAdv2.MetroColor = Color.FromArgb(88, 89, 91);
            radioButtonAdv2.Name = "radioButtonAdv2";
            radioButtonAdv2.Size = new Size(125, 21);
            radioButtonAdv2.TabIndex = 61;
            radioButtonAdv2.Text = "Ready To Invoice";
            // 
            // radioButtonAdv1
            // 
            radioButtonAdv1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            radioButtonAdv1.BeforeTouchSize = new Size(80, 21);
            radioButtonAdv1.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            radioButtonAdv1.Location = new Point(29, 162);
            radioButtonAdv1.MetroColor = Color.FromArgb(88, 89, 91);
            radioButtonAdv1.Name = "radioButtonAdv1";
            radioButtonAdv1.Size = new Size(80, 21);
            radioButtonAdv1.TabIndex = 60;
            radioButtonAdv1.Text = "Loads All";
            radioButtonAdv1.GroupCheckChanged += radioButtonAdv_GroupCheckChanged;
            // 
            // comboBoxSelectDept
            // 
            comboBoxSelectDept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            comboBoxSelectDept.FormattingEnabled = true;
            comboBoxSelectDept.Location = new Point(1101, 161);
            comboBoxSelectDept.Name = "comboBoxSelectDept";
            comboBoxSelectDept.Size = new Size(218, 23);
            comboBoxSelectDept.TabIndex = 59;
            // 
            // sfDataGridDept
            // 
            sfDataGridDept.AccessibleName = "Table";
            sfDataGridDept.AllowResizingColumns = true;
            sfDataGridDept.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            sfDataGridDept.Location = new Point(20, 47);
            sfDataGridDept.Name = "sfDataGridDept";
            sfDataGridDept.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Extended;
            sfDataGridDept.SelectionUnit = Syncfusion.WinForms.DataGrid.Enums.SelectionUnit.Any;
            sfDataGridDept.Size = new Size(1299, 113);
            sfDataGridDept.SortClickAction = Syncfusion.WinForms.DataGrid.Enums.SortClickAction.DoubleClick;
            sfDataGridDept.TabIndex = 0;
            sfDataGridDept.Text = "sfDataGrid1";
            sfDataGridDept.QueryCellStyle += sfDataGridDept_QueryCellStyle;
            sfDataGridDept.FilterChanged += OnSfDataGridFilterChanged;
            // 
            // richTextBox1
            // 
            richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            richTextBox1.Location = new Point(614, 329);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.Size = new Size(543, 184);
            richTextBox1.TabIndex = 3;
            richTextBox1.Text = "Access invoicing\nSettlements\nvia click to pop up screen\n\nExpose Filter and Group and inline editing of loads";
            // 
            // gradientPanelExt1
            // 
            gradientPanelExt1.BackColor = Color.Transparent;
            gradientPanelExt1.Border = new Padding(12);
            gradientPanelExt1.BorderStyle = BorderStyle.None;
            gradientPanelExt1.Controls.Add(gradientLabelDuplicateLoad);
            gradientPanelExt1.Controls.Add(gradientLabelCarrierName);
            gradientPanelExt1.Controls.Add(sfButtonGetNewRateCon);
            gradientPanelExt1.Controls.Add(gradientLabel1);
            gradientPanelExt1.Controls.Add(labelCancelledLoad);
            gradientPanelExt1.Controls.Add(labelCarrierName);
            gradientPanelExt1.Controls.Add(label5);
            gradientPanelExt1.Controls.Add(label4);
            gradientPanelExt1.Controls.Add(buttonCreateDirectBill);
            gradientPanelExt1.Controls.Add(comboBoxDocuments);
            gradientPanelExt1.Controls.Add(buttonCreateFactoring);
            gradientPanelExt1.Controls.Add(buttonCreateInvoices);
            gradientPanelExt1.Controls.Add(buttonSaveLoad);
            gradientPanelExt1.Controls.Add(label3);
            gradientPanelExt1.Controls.Add(label2);
            gradientPanelExt1.Controls.Add(textBoxInvoice);
            gradientPanelExt1.Controls.Add(label1);
            gradientPanelExt1.Controls.Add(comboBox3);
            gradientPanelExt1.Controls.Add(comboBox2);
            gradientPanelExt1.Controls.Add(comboBox1);
            gradientPanelExt1.Controls.Add(buttonGetRateCon);
            gradientPanelExt1.Controls.Add(sfDataGridStops);
            gradientPanelExt1.Controls.Add(label22);
            gradientPanelExt1.Controls.Add(textBoxTONU);
            gradientPanelExt1.Controls.Add(label23);
            gradientPanelExt1.Controls.Add(textBoxDetention);
            gradientPanelExt1.Controls.Add(label24);
            gradientPanelExt1.Controls.Add(textBoxLumper);
            gradientPanelExt1.Controls.Add(label25);
            gradientPanelExt1.Controls.Add(textBoxAmount);
            gradientPanelExt1.Controls.Add(label21);
            gradientPanelExt1.Controls.Add(textBoxMC);
            gradientPanelExt1.Controls.Add(label20);
            gradientPanelExt1.Controls.Add(textBoxLoad);
            gradientPanelExt1.Controls.Add(label19);
            gradientPanelExt1.Controls.Add(textBoxDispatcher);
            gradientPanelExt1.Controls.Add(label17);
            gradientPanelExt1.Controls.Add(textBoxTrailer);
            gradientPanelExt1.Controls.Add(label18);
            gradientPanelExt1.Controls.Add(textBoxTruck);
            gradientPanelExt1.Controls.Add(label16);
            gradientPanelExt1.Controls.Add(textBoxDriver2);
            gradientPanelExt1.Controls.Add(label15);
            gradientPanelExt1.Controls.Add(textBoxDriver1);
            gradientPanelExt1.Controls.Add(label14);
            gradientPanelExt1.Controls.Add(textBoxBrokerAddress);
            gradientPanelExt1.Controls.Add(label13);
            gradientPanelExt1.Controls.Add(textBoxBroker);
            gradientPanelExt1.Location = new Point(8, 9);
            gradientPanelExt1.Name = "gradientPanelExt1";
            gradientPanelExt1.Size = new Size(597, 520);
            gradientPanelExt1.TabIndex = 1;
            // 
            // gradientLabelDuplicateLoad
            // 
            gradientLabelDuplicateLoad.AutoEllipsis = true;
            gradientLabelDuplicateLoad.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.DarkOrange);
            gradientLabelDuplicateLoad.BeforeTouchSize = new Size(280, 28);
            gradientLabelDuplicateLoad.BorderColor = Color.Transparent;
            gradientLabelDuplicateLoad.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabelDuplicateLoad.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabelDuplicateLoad.FlatStyle = FlatStyle.Popup;
            gradientLabelDuplicateLoad.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            gradientLabelDuplicateLoad.ForeColor = Color.Black;
            gradientLabelDuplicateLoad.Location = new Point(129, 70);
            gradientLabelDuplicateLoad.Name = "gradientLabelDuplicateLoad";
            gradientLabelDuplicateLoad.Size = new Size(280, 28);
            gradientLabelDuplicateLoad.TabIndex = 73;
            gradientLabelDuplicateLoad.Text = "Duplicate Load Number";
            gradientLabelDuplicateLoad.TextAlign = ContentAlignment.MiddleCenter;
            gradientLabelDuplicateLoad.Visible = false;
            // 
            // gradientLabelCarrierName
            // 
            gradientLabelCarrierName.AutoEllipsis = true;
            gradientLabelCarrierName.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.White, Color.LightSlateGray);
            gradientLabelCarrierName.BeforeTouchSize = new Size(265, 23);
            gradientLabelCarrierName.BorderColor = Color.Transparent;
            gradientLabelCarrierName.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabelCarrierName.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabelCarrierName.FlatStyle = FlatStyle.Popup;
            gradientLabelCarrierName.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            gradientLabelCarrierName.ForeColor = Color.Black;
            gradientLabelCarrierName.Location = new Point(166, 15);
            gradientLabelCarrierName.Name = "gradientLabelCarrierName";
            gradientLabelCarrierName.Size = new Size(265, 23);
            gradientLabelCarrierName.TabIndex = 72;
            gradientLabelCarrierName.Text = "Carrier Name";
            gradientLabelCarrierName.TextAlign = ContentAlignment.MiddleCenter;
            gradientLabelCarrierName.Visible = false;
            // 
            // sfButtonGetNewRateCon
            // 
            sfButtonGetNewRateCon.AccessibleName = "Button";
            sfButtonGetNewRateCon.Font = new Font("Segoe UI Semibold", 9F);
            sfButtonGetNewRateCon.Location = new Point(281, 411);
            sfButtonGetNewRateCon.Name = "sfButtonGetNewRateCon";
            sfButtonGetNewRateCon.Size = new Size(114, 28);
            sfButtonGetNewRateCon.TabIndex = 71;
            sfButtonGetNewRateCon.Text = "sfButton1";
            // 
            // gradientLabel1
            // 
            gradientLabel1.AutoEllipsis = true;
            gradientLabel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(237, 240, 247), Color.DarkOrange);
            gradientLabel1.BeforeTouchSize = new Size(170, 28);
            gradientLabel1.BorderColor = Color.Transparent;
            gradientLabel1.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;
            gradientLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            gradientLabel1.FlatStyle = FlatStyle.Popup;
            gradientLabel1.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            gradientLabel1.ForeColor = Color.Black;
            gradientLabel1.Location = new Point(399, 408);
            gradientLabel1.Name = "gradientLabel1";
            gradientLabel1.Size = new Size(170, 28);
            gradientLabel1.TabIndex = 70;
            gradientLabel1.Text = "gradientLabel1";
            gradientLabel1.TextAlign = ContentAlignment.MiddleCenter;
            gradientLabel1.Visible = false;
            // 
            // labelCancelledLoad
            // 
            labelCancelledLoad.BackColor = Color.DarkOrange;
            labelCancelledLoad.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            labelCancelledLoad.Location = new Point(398, 380);
            labelCancelledLoad.Name = "labelCancelledLoad";
            labelCancelledLoad.Size = new Size(171, 25);
            labelCancelledLoad.TabIndex = 69;
            labelCancelledLoad.Text = "Cancelled Load";
            labelCancelledLoad.Visible = false;
            // 
            // labelCarrierName
            // 
            labelCarrierName.AutoSize = true;
            labelCarrierName.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelCarrierName.Location = new Point(165, 19);
            labelCarrierName.Name = "labelCarrierName";
            labelCarrierName.Size = new Size(89, 17);
            labelCarrierName.TabIndex = 68;
            labelCarrierName.Text = "Carrier Name";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new Point(464, 188);
            label5.Name = "label5";
            label5.Size = new Size(91, 17);
            label5.TabIndex = 67;
            label5.Text = "Broker Phone";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(231, 188);
            label4.Name = "label4";
            label4.Size = new Size(134, 17);
            label4.TabIndex = 66;
            label4.Text = "Broker Invoice Email";
            // 
            // buttonCreateDirectBill
            // 
            buttonCreateDirectBill.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCreateDirectBill.Location = new Point(24, 439);
            buttonCreateDirectBill.Name = "buttonCreateDirectBill";
            buttonCreateDirectBill.Size = new Size(121, 43);
            buttonCreateDirectBill.TabIndex = 65;
            buttonCreateDirectBill.Text = "Create Direct Bill\r\n$133,365.56 (123)";
            buttonCreateDirectBill.UseVisualStyleBackColor = true;
            buttonCreateDirectBill.Click += buttonCreateDirectBill_Click;
            // 
            // comboBoxDocuments
            // 
            comboBoxDocuments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            comboBoxDocuments.BackColor = Color.LightSkyBlue;
            comboBoxDocuments.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            comboBoxDocuments.FormattingEnabled = true;
            comboBoxDocuments.Location = new Point(27, 411);
            comboBoxDocuments.Name = "comboBoxDocuments";
            comboBoxDocuments.Size = new Size(257, 23);
            comboBoxDocuments.TabIndex = 64;
            comboBoxDocuments.Text = "3 Documents Found - Select To View";
            comboBoxDocuments.SelectedIndexChanged += LoadDocument_Changing;
            // 
            // buttonCreateFactoring
            // 
            buttonCreateFactoring.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCreateFactoring.Location = new Point(147, 439);
            buttonCreateFactoring.Name = "buttonCreateFactoring";
            buttonCreateFactoring.Size = new Size(121, 43);
            buttonCreateFactoring.TabIndex = 63;
            buttonCreateFactoring.Text = "Create Factoring";
            buttonCreateFactoring.UseVisualStyleBackColor = true;
            buttonCreateFactoring.Click += buttonCreateFactoring_Click;
            // 
            // buttonCreateInvoices
            // 
            buttonCreateInvoices.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCreateInvoices.Location = new Point(271, 439);
            buttonCreateInvoices.Name = "buttonCreateInvoices";
            buttonCreateInvoices.Size = new Size(121, 43);
            buttonCreateInvoices.TabIndex = 62;
            buttonCreateInvoices.Text = "Create Invoices";
            buttonCreateInvoices.UseVisualStyleBackColor = true;
            buttonCreateInvoices.Click += buttonCreateInvoices_Click;
            // 
            // buttonSaveLoad
            // 
            buttonSaveLoad.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonSaveLoad.Location = new Point(399, 439);
            buttonSaveLoad.Name = "buttonSaveLoad";
            buttonSaveLoad.Size = new Size(76, 43);
            buttonSaveLoad.TabIndex = 61;
            buttonSaveLoad.Text = "Save New Load";
            buttonSaveLoad.UseVisualStyleBackColor = true;
            buttonSaveLoad.Click += buttonSaveLoad_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new Point(30, 188);
            label3.Name = "label3";
            label3.Size = new Size(147, 17);
            label3.TabIndex = 60;
            label3.Text = "Broker/Rate Con Email";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(269, 47);
            label2.Name = "label2";
            label2.Size = new Size(60, 17);
            label2.TabIndex = 59;
            label2.Text = "Invoice#";
            // 
            // textBoxInvoice
            // 
            textBoxInvoice.BackColor = Color.LightSkyBlue;
            textBoxInvoice.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxInvoice.Location = new Point(332, 43);
            textBoxInvoice.Name = "textBoxInvoice";
            textBoxInvoice.Size = new Size(63, 25);
            textBoxInvoice.TabIndex = 58;
            textBoxInvoice.TextAlign = HorizontalAlignment.Center;
            textBoxInvoice.Leave += GetLoad_Leave;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            label1.Location = new Point(188, 306);
            label1.Name = "label1";
            label1.Size = new Size(207, 25);
            label1.TabIndex = 57;
            label1.Text = "Reading, please wait...";
            // 
            // comboBox3
            // 
            comboBox3.BackColor = Color.LightSkyBlue;
            comboBox3.FormattingEnabled = true;
            comboBox3.Location = new Point(466, 208);
            comboBox3.Name = "comboBox3";
            comboBox3.Size = new Size(103, 23);
            comboBox3.TabIndex = 56;
            // 
            // comboBox2
            // 
            comboBox2.BackColor = Color.LightSkyBlue;
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new Point(234, 208);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new Size(220, 23);
            comboBox2.TabIndex = 55;
            // 
            // comboBox1
            // 
            comboBox1.BackColor = Color.LightSkyBlue;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(27, 208);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(195, 23);
            comboBox1.TabIndex = 54;
            // 
            // buttonGetRateCon
            // 
            buttonGetRateCon.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonGetRateCon.Location = new Point(485, 439);
            buttonGetRateCon.Name = "buttonGetRateCon";
            buttonGetRateCon.Size = new Size(85, 43);
            buttonGetRateCon.TabIndex = 53;
            buttonGetRateCon.Text = "Get New RateCon";
            buttonGetRateCon.UseVisualStyleBackColor = true;
            buttonGetRateCon.Click += buttonGetRateCon_Click;
            // 
            // sfDataGridStops
            // 
            sfDataGridStops.AccessibleName = "Table";
            sfDataGridStops.BackColor = Color.LightSkyBlue;
            sfDataGridStops.Location = new Point(27, 255);
            sfDataGridStops.Name = "sfDataGridStops";
            sfDataGridStops.Size = new Size(543, 150);
            sfDataGridStops.TabIndex = 52;
            sfDataGridStops.Text = "sfDataGrid6";
            sfDataGridStops.CellClick += sfDataGridStops_CellClick;
            sfDataGridStops.CurrentCellEndEdit += sfDataGridStops_CurrentCellEndEdit;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label22.Location = new Point(449, 160);
            label22.Name = "label22";
            label22.Size = new Size(45, 17);
            label22.TabIndex = 51;
            label22.Text = "TONU";
            // 
            // textBoxTONU
            // 
            textBoxTONU.BackColor = Color.LightSkyBlue;
            textBoxTONU.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxTONU.Location = new Point(496, 156);
            textBoxTONU.Name = "textBoxTONU";
            textBoxTONU.Size = new Size(75, 25);
            textBoxTONU.TabIndex = 47;
            textBoxTONU.TextAlign = HorizontalAlignment.Center;
            textBoxTONU.Leave += TextBoxAmountFormat_Leave;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label23.Location = new Point(301, 158);
            label23.Name = "label23";
            label23.Size = new Size(70, 17);
            label23.TabIndex = 50;
            label23.Text = "Detention";
            // 
            // textBoxDetention
            // 
            textBoxDetention.BackColor = Color.LightSkyBlue;
            textBoxDetention.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxDetention.Location = new Point(373, 154);
            textBoxDetention.Name = "textBoxDetention";
            textBoxDetention.Size = new Size(75, 25);
            textBoxDetention.TabIndex = 46;
            textBoxDetention.TextAlign = HorizontalAlignment.Center;
            textBoxDetention.Leave += TextBoxAmountFormat_Leave;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label24.Location = new Point(166, 158);
            label24.Name = "label24";
            label24.Size = new Size(55, 17);
            label24.TabIndex = 49;
            label24.Text = "Lumper";
            // 
            // textBoxLumper
            // 
            textBoxLumper.BackColor = Color.LightSkyBlue;
            textBoxLumper.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxLumper.Location = new Point(224, 154);
            textBoxLumper.Name = "textBoxLumper";
            textBoxLumper.Size = new Size(75, 25);
            textBoxLumper.TabIndex = 45;
            textBoxLumper.TextAlign = HorizontalAlignment.Center;
            textBoxLumper.Leave += TextBoxAmountFormat_Leave;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label25.Location = new Point(426, 47);
            label25.Name = "label25";
            label25.Size = new Size(58, 17);
            label25.TabIndex = 48;
            label25.Text = "Amount";
            // 
            // textBoxAmount
            // 
            textBoxAmount.BackColor = Color.LightSkyBlue;
            textBoxAmount.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            textBoxAmount.Location = new Point(484, 43);
            textBoxAmount.Name = "textBoxAmount";
            textBoxAmount.Size = new Size(85, 25);
            textBoxAmount.TabIndex = 44;
            textBoxAmount.Text = "$ 2,000.00";
            textBoxAmount.TextAlign = HorizontalAlignment.Center;
            textBoxAmount.Leave += TextBoxAmountFormat_Leave;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label21.Location = new Point(41, 18);
            label21.Name = "label21";
            label21.Size = new Size(36, 17);
            label21.TabIndex = 43;
            label21.Text = "MC#";
            // 
            // textBoxMC
            // 
            textBoxMC.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            textBoxMC.Location = new Point(82, 14);
            textBoxMC.Name = "textBoxMC";
            textBoxMC.Size = new Size(82, 25);
            textBoxMC.TabIndex = 0;
            textBoxMC.Enter += EnterInputs_Enter;
            textBoxMC.Leave += textBoxMC_Leave;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label20.Location = new Point(23, 47);
            label20.Name = "label20";
            label20.Size = new Size(50, 17);
            label20.TabIndex = 41;
            label20.Text = "Load #";
            // 
            // textBoxLoad
            // 
            textBoxLoad.BackColor = Color.LightSkyBlue;
            textBoxLoad.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            textBoxLoad.Location = new Point(79, 43);
            textBoxLoad.Name = "textBoxLoad";
            textBoxLoad.Size = new Size(183, 25);
            textBoxLoad.TabIndex = 1;
            textBoxLoad.Enter += EnterInputs_Enter;
            textBoxLoad.Leave += GetLoad_Leave;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label19.Location = new Point(429, 18);
            label19.Name = "label19";
            label19.Size = new Size(74, 17);
            label19.TabIndex = 39;
            label19.Text = "Dispatcher";
            // 
            // textBoxDispatcher
            // 
            textBoxDispatcher.BackColor = Color.LightSkyBlue;
            textBoxDispatcher.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxDispatcher.Location = new Point(506, 14);
            textBoxDispatcher.Name = "textBoxDispatcher";
            textBoxDispatcher.Size = new Size(63, 25);
            textBoxDispatcher.TabIndex = 2;
            textBoxDispatcher.TextAlign = HorizontalAlignment.Center;
            textBoxDispatcher.Enter += EnterInputs_Enter;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label17.Location = new Point(448, 133);
            label17.Name = "label17";
            label17.Size = new Size(47, 17);
            label17.TabIndex = 37;
            label17.Text = "Trailer";
            // 
            // textBoxTrailer
            // 
            textBoxTrailer.BackColor = Color.LightSkyBlue;
            textBoxTrailer.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxTrailer.Location = new Point(495, 129);
            textBoxTrailer.Name = "textBoxTrailer";
            textBoxTrailer.Size = new Size(75, 25);
            textBoxTrailer.TabIndex = 7;
            textBoxTrailer.TextAlign = HorizontalAlignment.Center;
            textBoxTrailer.Enter += EnterInputs_Enter;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label18.Location = new Point(316, 131);
            label18.Name = "label18";
            label18.Size = new Size(41, 17);
            label18.TabIndex = 35;
            label18.Text = "Truck";
            // 
            // textBoxTruck
            // 
            textBoxTruck.BackColor = Color.LightSkyBlue;
            textBoxTruck.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxTruck.Location = new Point(373, 127);
            textBoxTruck.Name = "textBoxTruck";
            textBoxTruck.Size = new Size(75, 25);
            textBoxTruck.TabIndex = 6;
            textBoxTruck.TextAlign = HorizontalAlignment.Center;
            textBoxTruck.Enter += EnterInputs_Enter;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new Point(165, 131);
            label16.Name = "label16";
            label16.Size = new Size(57, 17);
            label16.TabIndex = 33;
            label16.Text = "Driver 2";
            // 
            // textBoxDriver2
            // 
            textBoxDriver2.BackColor = Color.LightSkyBlue;
            textBoxDriver2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxDriver2.Location = new Point(223, 127);
            textBoxDriver2.Name = "textBoxDriver2";
            textBoxDriver2.Size = new Size(75, 25);
            textBoxDriver2.TabIndex = 5;
            textBoxDriver2.TextAlign = HorizontalAlignment.Center;
            textBoxDriver2.Enter += EnterInputs_Enter;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label15.Location = new Point(21, 131);
            label15.Name = "label15";
            label15.Size = new Size(57, 17);
            label15.TabIndex = 31;
            label15.Text = "Driver 1";
            // 
            // textBoxDriver1
            // 
            textBoxDriver1.BackColor = Color.LightSkyBlue;
            textBoxDriver1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxDriver1.Location = new Point(79, 127);
            textBoxDriver1.Name = "textBoxDriver1";
            textBoxDriver1.Size = new Size(85, 25);
            textBoxDriver1.TabIndex = 4;
            textBoxDriver1.TextAlign = HorizontalAlignment.Center;
            textBoxDriver1.Enter += EnterInputs_Enter;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label14.Location = new Point(21, 75);
            label14.Name = "label14";
            label14.Size = new Size(57, 17);
            label14.TabIndex = 29;
            label14.Text = "Address";
            // 
            // textBoxBrokerAddress
            // 
            textBoxBrokerAddress.Enabled = false;
            textBoxBrokerAddress.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxBrokerAddress.Location = new Point(79, 71);
            textBoxBrokerAddress.Name = "textBoxBrokerAddress";
            textBoxBrokerAddress.Size = new Size(491, 25);
            textBoxBrokerAddress.TabIndex = 28;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label13.Location = new Point(21, 101);
            label13.Name = "label13";
            label13.Size = new Size(48, 17);
            label13.TabIndex = 27;
            label13.Text = "Broker";
            // 
            // textBoxBroker
            // 
            textBoxBroker.BackColor = Color.LightSkyBlue;
            textBoxBroker.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            textBoxBroker.Location = new Point(79, 97);
            textBoxBroker.Name = "textBoxBroker";
            textBoxBroker.Size = new Size(491, 25);
            textBoxBroker.TabIndex = 3;
            textBoxBroker.Enter += EnterInputs_Enter;
            // 
            // tabPageAdv2
            // 
            tabPageAdv2.Controls.Add(gradientPanelExtSettleDispatchers);
            tabPageAdv2.Controls.Add(gradientPanelExtSettleDrivers);
            tabPageAdv2.Image = null;
            tabPageAdv2.ImageSize = new Size(16, 16);
            tabPageAdv2.Location = new Point(1, 29);
            tabPageAdv2.Name = "tabPageAdv2";
            tabPageAdv2.ShowCloseButton = true;
            tabPageAdv2.Size = new Size(1361, 739);
            tabPageAdv2.TabIndex = 2;
            tabPageAdv2.Text = "Settlements   ";
            tabPageAdv2.ThemesEnabled = false;
            // 
            // gradientPanelExtSettleDispatchers
            // 
            gradientPanelExtSettleDispatchers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanelExtSettleDispatchers.BackColor = Color.Transparent;
            gradientPanelExtSettleDispatchers.Border = new Padding(12);
            gradientPanelExtSettleDispatchers.BorderStyle = BorderStyle.None;
            gradientPanelExtSettleDispatchers.Location = new Point(16, 314);
            gradientPanelExtSettleDispatchers.Name = "gradientPanelExtSettleDispatchers";
            gradientPanelExtSettleDispatchers.Size = new Size(1331, 410);
            gradientPanelExtSettleDispatchers.TabIndex = 1;
            // 
            // gradientPanelExtSettleDrivers
            // 
            gradientPanelExtSettleDrivers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gradientPanelExtSettleDrivers.BackColor = Color.Transparent;
            gradientPanelExtSettleDrivers.Border = new Padding(12);
            gradientPanelExtSettleDrivers.BorderStyle = BorderStyle.None;
            gradientPanelExtSettleDrivers.Location = new Point(16, 25);
            gradientPanelExtSettleDrivers.Name = "gradientPanelExtSettleDrivers";
            gradientPanelExtSettleDrivers.Size = new Size(1331, 283);
            gradientPanelExtSettleDrivers.TabIndex = 0;
            // 
            // tabPageAdv3
            // 
            tabPageAdv3.Controls.Add(imageStreamer1);
            tabPageAdv3.Image = null;
            tabPageAdv3.ImageSize = new Size(16, 16);
            tabPageAdv3.Location = new Point(1, 29);
            tabPageAdv3.Name = "tabPageAdv3";
            tabPageAdv3.ShowCloseButton = true;
            tabPageAdv3.Size = new Size(1361, 739);
            tabPageAdv3.TabIndex = 3;
            tabPageAdv3.Text = "Invoices   ";
            tabPageAdv3.ThemesEnabled = false;
            // 
            // imageStreamer1
            // 
            imageStreamer1.AllowDragging = true;
            imageStreamer1.InternalBackColor = Color.Transparent;
            imageStreamer1.Location = new Point(251, 86);
            imageStreamer1.Name = "imageStreamer1";
            imageStreamer1.Size = new Size(440, 339);
            imageStreamer1.TabIndex = 5;
            imageStreamer1.Text = "imageStreamer1";
            imageStreamer1.TextAnimationDirection = Syncfusion.Windows.Forms.Tools.ImageStreamer.TextStreamDirection.Right;
            // 
            // pdfViewerControl1
            // 
            pdfViewerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewerControl1.BackColor = Color.LightSkyBlue;
            pdfViewerControl1.BackgroundImageLayout = ImageLayout.Zoom;
            pdfViewerControl1.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            pdfViewerControl1.EnableContextMenu = true;
            pdfViewerControl1.EnableNotificationBar = true;
            pdfViewerControl1.HorizontalScrollOffset = 0;
            pdfViewerControl1.IsBookmarkEnabled = true;
            pdfViewerControl1.IsTextSearchEnabled = true;
            pdfViewerControl1.IsTextSelectionEnabled = true;
            pdfViewerControl1.Location = new Point(20, 44);
            pdfViewerControl1.MessageBoxSettings = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings() { EnableNotification = true };
            pdfViewerControl1.MinimumZoomPercentage = 50;
            pdfViewerControl1.Name = "pdfViewerControl1";
            pdfViewerControl1.PageBorderThickness = 1;
            pdfViewerControl1.PrinterSettings = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings() { Copies = 1, PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto, PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize, PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings3.PrintLocation"))), ShowPrintStatusDialog = true };
            pdfViewerControl1.ReferencePath = null;
            pdfViewerControl1.ScrollDisplacementValue = 0;
            pdfViewerControl1.ShowHorizontalScrollBar = true;
            pdfViewerControl1.ShowToolBar = true;
            pdfViewerControl1.ShowVerticalScrollBar = true;
            pdfViewerControl1.Size = new Size(648, 614);
            pdfViewerControl1.SpaceBetweenPages = 8;
            pdfViewerControl1.TabIndex = 2;
            pdfViewerControl1.Text = "pdfViewerControl1";
            pdfViewerControl1.TextSearchSettings = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings() { CurrentInstanceColor = Color.FromArgb(127, 255, 171, 64), HighlightAllInstance = true, OtherInstanceColor = Color.FromArgb(127, 254, 255, 0) };
            pdfViewerControl1.ThemeName = "Default";
            pdfViewerControl1.VerticalScrollOffset = 0;
            pdfViewerControl1.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            pdfViewerControl1.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.FitPage;
            // 
            // autoCompleteMain
            // 
            autoCompleteMain.HeaderFont = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.World);
            autoCompleteMain.ItemFont = new Font("Segoe UI", 8.25F);
            autoCompleteMain.MetroColor = Color.FromArgb(17, 158, 218);
            autoCompleteMain.ParentForm = this;
            autoCompleteMain.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            autoCompleteMain.ThemeName = "Default";
            // 
            // autoCompleteMain2
            // 
            autoCompleteMain2.HeaderFont = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.World);
            autoCompleteMain2.ItemFont = new Font("Segoe UI", 8.25F);
            autoCompleteMain2.MetroColor = Color.FromArgb(17, 158, 218);
            autoCompleteMain2.ParentForm = this;
            autoCompleteMain2.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            autoCompleteMain2.ThemeName = "Default";
            // 
            // gradientPanelExtDocDisplay
            // 
            gradientPanelExtDocDisplay.BackColor = Color.Transparent;
            gradientPanelExtDocDisplay.Border = new Padding(12);
            gradientPanelExtDocDisplay.BorderStyle = BorderStyle.None;
            gradientPanelExtDocDisplay.Controls.Add(buttonCloseDocViewer);
            gradientPanelExtDocDisplay.Controls.Add(pdfViewerControl1);
            gradientPanelExtDocDisplay.Location = new Point(624, 8);
            gradientPanelExtDocDisplay.Name = "gradientPanelExtDocDisplay";
            gradientPanelExtDocDisplay.Size = new Size(689, 677);
            gradientPanelExtDocDisplay.TabIndex = 4;
            gradientPanelExtDocDisplay.Visible = false;
            gradientPanelExtDocDisplay.MouseEnter += gradientPanelExtDocDisplay_MouseEnter;
            // 
            // buttonCloseDocViewer
            // 
            buttonCloseDocViewer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCloseDocViewer.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCloseDocViewer.Location = new Point(615, 20);
            buttonCloseDocViewer.Name = "buttonCloseDocViewer";
            buttonCloseDocViewer.Size = new Size(53, 25);
            buttonCloseDocViewer.TabIndex = 54;
            buttonCloseDocViewer.Text = "Close";
            buttonCloseDocViewer.UseVisualStyleBackColor = true;
            buttonCloseDocViewer.Click += buttonCloseDocViewer_Click;
            // 
            // gradientPanelExtDocDisplayBOL
            // 
            gradientPanelExtDocDisplayBOL.BackColor = Color.Transparent;
            gradientPanelExtDocDisplayBOL.Border = new Padding(12);
            gradientPanelExtDocDisplayBOL.BorderStyle = BorderStyle.None;
            gradientPanelExtDocDisplayBOL.Controls.Add(buttonCloseBOLViewer);
            gradientPanelExtDocDisplayBOL.Controls.Add(pdfViewerControl2);
            gradientPanelExtDocDisplayBOL.Location = new Point(292, 4);
            gradientPanelExtDocDisplayBOL.Name = "gradientPanelExtDocDisplayBOL";
            gradientPanelExtDocDisplayBOL.Size = new Size(689, 677);
            gradientPanelExtDocDisplayBOL.TabIndex = 5;
            gradientPanelExtDocDisplayBOL.Visible = false;
            gradientPanelExtDocDisplayBOL.MouseEnter += gradientPanelExtDocDisplay_MouseEnter;
            // 
            // buttonCloseBOLViewer
            // 
            buttonCloseBOLViewer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCloseBOLViewer.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonCloseBOLViewer.Location = new Point(615, 20);
            buttonCloseBOLViewer.Name = "buttonCloseBOLViewer";
            buttonCloseBOLViewer.Size = new Size(53, 25);
            buttonCloseBOLViewer.TabIndex = 54;
            buttonCloseBOLViewer.Text = "Close";
            buttonCloseBOLViewer.UseVisualStyleBackColor = true;
            buttonCloseBOLViewer.Click += buttonCloseDocViewer_Click;
            // 
            // pdfViewerControl2
            // 
            pdfViewerControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pdfViewerControl2.BackColor = Color.LightSkyBlue;
            pdfViewerControl2.BackgroundImageLayout = ImageLayout.Zoom;
            pdfViewerControl2.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            pdfViewerControl2.EnableContextMenu = true;
            pdfViewerControl2.EnableNotificationBar = true;
            pdfViewerControl2.HorizontalScrollOffset = 0;
            pdfViewerControl2.IsBookmarkEnabled = true;
            pdfViewerControl2.IsTextSearchEnabled = true;
            pdfViewerControl2.IsTextSelectionEnabled = true;
            pdfViewerControl2.Location = new Point(20, 44);
            pdfViewerControl2.MessageBoxSettings = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings() { EnableNotification = true };
            pdfViewerControl2.MinimumZoomPercentage = 50;
            pdfViewerControl2.Name = "pdfViewerControl2";
            pdfViewerControl2.PageBorderThickness = 1;
            pdfViewerControl2.PrinterSettings = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings() { Copies = 1, PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto, PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize, PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings4.PrintLocation"))), ShowPrintStatusDialog = true };
            pdfViewerControl2.ReferencePath = null;
            pdfViewerControl2.ScrollDisplacementValue = 0;
            pdfViewerControl2.ShowHorizontalScrollBar = true;
            pdfViewerControl2.ShowToolBar = true;
            pdfViewerControl2.ShowVerticalScrollBar = true;
            pdfViewerControl2.Size = new Size(648, 614);
            pdfViewerControl2.SpaceBetweenPages = 8;
            pdfViewerControl2.TabIndex = 2;
            pdfViewerControl2.Text = "pdfViewerControl2";
            pdfViewerControl2.TextSearchSettings = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings() { CurrentInstanceColor = Color.FromArgb(127, 255, 171, 64), HighlightAllInstance = true, OtherInstanceColor = Color.FromArgb(127, 254, 255, 0) };
            pdfViewerControl2.ThemeName = "Default";
            pdfViewerControl2.VerticalScrollOffset = 0;
            pdfViewerControl2.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            pdfViewerControl2.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // autoCompleteForEdits
            // 
            autoCompleteForEdits.HeaderFont = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.World);
            autoCompleteForEdits.ItemFont = new Font("Segoe UI", 8.25F);
            autoCompleteForEdits.MetroColor = Color.FromArgb(17, 158, 218);
            autoCompleteForEdits.ParentForm = this;
            autoCompleteForEdits.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            autoCompleteForEdits.ThemeName = "Default";
            // 
            // frmELNEBEXMini
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1388, 805);
            Controls.Add(tabControlAdv1);
            Controls.Add(gradientPanelExtDocDisplayBOL);
            Controls.Add(gradientPanelExtDocDisplay);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(4, 3, 4, 3);
            Name = "frmELNEBEXMini";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ELNEBEX Light";
            Load += frmELNEBEXMini_Load;
            ((System.ComponentModel.ISupportInitialize)tabControlAdv1).EndInit();
            tabControlAdv1.ResumeLayout(false);
            tabPageAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gradientPanelExt2).EndInit();
            gradientPanelExt2.ResumeLayout(false);
            gradientPanelExt2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboDropDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)currencyEdit1.TextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)currencyEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)percentTextBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxExt1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDept).EndInit();
            gradientPanelExtDept.ResumeLayout(false);
            gradientPanelExtDept.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv5).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv4).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv3).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv2).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv1).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGridDept).EndInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExt1).EndInit();
            gradientPanelExt1.ResumeLayout(false);
            gradientPanelExt1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)sfDataGridStops).EndInit();
            tabPageAdv2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtSettleDispatchers).EndInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtSettleDrivers).EndInit();
            tabPageAdv3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)autoCompleteMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)autoCompleteMain2).EndInit();
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDocDisplay).EndInit();
            gradientPanelExtDocDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gradientPanelExtDocDisplayBOL).EndInit();
            gradientPanelExtDocDisplayBOL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)autoCompleteForEdits).EndInit();
            ResumeLayout(false);
        }
    }
}
