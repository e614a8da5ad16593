/*
 * Sets up a maximized Syncfusion window for entering and reviewing loads: a load form with a stops
 * grid, a department grid, document viewers and lookup text boxes. The constructor and Load
 * handler apply colors, grid options and combo box sources. Load also starts two background tasks,
 * one that fills getAllLoads with broker rows and one that calls Helper.get_loads_all. When a
 * lookup box gets focus, EnterInputs_Enter records the active field in DeptSelected and rebinds an
 * AutoComplete to a query for that field. The driver and truck queries are filtered by MCNumber,
 * which is read from the MC box first and escaped by EscapeSqlText.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.DataAccess;
using ELNEBEX.UI;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ELNEBEX.UI
{
    public partial class frmELNEBEXMini : MetroForm
    {
        /// <summary>
        /// Controls created in InitializeComponent, which the constructor calls before it touches
        /// any of them.
        /// </summary>
        private IContainer components;
        private TabControlAdv tabControlAdv1;
        private TabPageAdv tabPageAdv1;
        private GradientPanelExt gradientPanelExt1;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridStops;
        private Label label22;
        private TextBox textBoxTONU;
        private Label label23;
        private TextBox textBoxDetention;
        private Label label24;
        private TextBox textBoxLumper;
        private Label label25;
        private TextBox textBoxAmount;
        private Label label21;
        private TextBox textBoxMC;
        private Label label20;
        private TextBox textBoxLoad;
        private Label label19;
        private TextBox textBoxDispatcher;
        private Label label17;
        private TextBox textBoxTrailer;
        private Label label18;
        private TextBox textBoxTruck;
        private Label label16;
        private TextBox textBoxDriver2;
        private Label label15;
        private TextBox textBoxDriver1;
        private Label label14;
        private TextBox textBoxBrokerAddress;
        private Label label13;
        private TextBox textBoxBroker;
        private AutoComplete autoCompleteMain;
        private AutoComplete autoCompleteMain2;
        private TabPageAdv tabPageAdv2;
        private PdfViewerControl pdfViewerControl1;
        private Button buttonGetRateCon;
        private RichTextBox richTextBox1;
        private ComboBox comboBox3;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private Label label1;
        private GradientPanelExt gradientPanelExtSettleDispatchers;
        private GradientPanelExt gradientPanelExtSettleDrivers;
        private TabPageAdv tabPageAdv3;
        private Label label2;
        private TextBox textBoxInvoice;
        private GradientPanelExt gradientPanelExtDocDisplay;
        private Label label3;
        private Button buttonCloseDocViewer;
        private GradientPanelExt gradientPanelExtDept;
        private Label labelDept;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridDept;
        private Button buttonCreateFactoring;
        private Button buttonCreateInvoices;
        private Button buttonSaveLoad;
        private ComboBox comboBoxSelectDept;
        private ComboBox comboBoxDocuments;
        private Button buttonCreateDirectBill;
        private Label labelCarrierName;
        private Label label5;
        private Label label4;
        private Label labelCancelledLoad;
        private GradientLabel gradientLabel1;
        private Syncfusion.WinForms.Controls.SfButton sfButtonGetNewRateCon;
        private ImageStreamer imageStreamer1;
        private RadioButtonAdv radioButtonAdv5;
        private RadioButtonAdv radioButtonAdv4;
        private RadioButtonAdv radioButtonAdv3;
        private RadioButtonAdv radioButtonAdv2;
        private RadioButtonAdv radioButtonAdv1;
        private GradientLabel gradientLabelDept;
        private GradientLabel gradientLabelCarrierName;
        private GradientPanelExt gradientPanelExtDocDisplayBOL;
        private Button buttonCloseBOLViewer;
        private PdfViewerControl pdfViewerControl2;
        private ComboDropDown comboDropDown1;
        private GradientLabel gradientLabelDuplicateLoad;
        private DateTimePicker dateTimePicker1;
        private TextBoxExt textBoxExt1;
        private CurrencyEdit currencyEdit1;
        private ComboBox comboBoxMultiEdits;
        private Button buttonSaveChanges;
        private PercentTextBox percentTextBox1;
        private GradientLabel gradientLabel2;
        private GradientLabel gradientLabel3;
        private AutoComplete autoCompleteForEdits;
        private GradientPanelExt gradientPanelExt2;

        public frmELNEBEXMini()
        {
            InitializeComponent();
            BackColor = appColors.lightNavy2;
            tabPageAdv1.BackColor = appColors.inputs_BackColor2;

            // Passes the document display panel to moveControl.moveItselfWithMouse so that helper
            // can attach its mouse handling to the panel.
            moveControl.moveItselfWithMouse(gradientPanelExtDocDisplay);

            // The width only matters when the window is restored, because the window state is then
            // set to Maximized and the form opens filling the screen.
            this.Width = 1562;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.CaptionBarHeight = 30;
            this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new Font("Segoe UI", 12, FontStyle.Bold);
        }
        /// <summary>
        /// Runs once before the form is first shown, so every style, event subscription and data
        /// source below is in place before the user can interact.
        /// </summary>
        private void frmELNEBEXMini_Load(object sender, EventArgs e)
        {
            label1.Visible = false;
            richTextBox1.Text = "";
            richTextBox1.Visible = false;

            // The first four gradient panels get a transparent back color with a vertical gradient
            // from ControlText down to inputs_BackColor2. Their direct Label children are
            // recolored so the text stays readable on the dark gradient.
            List<GradientPanelExt> gradientPanels = new List<GradientPanelExt>();
            gradientPanels.Add(gradientPanelExt1);
            gradientPanels.Add(gradientPanelExtSettleDrivers);
            gradientPanels.Add(gradientPanelExtSettleDispatchers);
            gradientPanels.Add(gradientPanelExtDocDisplay);

            foreach (GradientPanelExt pane in gradientPanels)
            {
                pane.BackColor = Color.Transparent;
                pane.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, SystemColors.ControlText, appColors.inputs_BackColor2);
                foreach (Label label in pane.Controls.OfType<Label>())
                {
                    label.ForeColor = appColors.lightLightGrayText;
                }
            }

            // The stops grid gets its editing and row validation handlers here, not in the
            // designer, so those handlers fire only after Load has run.
            sfDataGridStops.EditingControlShowing += SfDataGrid_EditingControlShowing;
            sfDataGridStops.CurrentCellEndEdit += sfDataGrid_CurrentCellEndEdit;
            sfDataGridStops.RowValidating += sfDataGrid_RowValidating;

            sfDataGridStops.Style.HeaderStyle.Font.Bold = true;
            sfDataGridDept.Style.HeaderStyle.Font.Bold = true;
            sfDataGridDept.Style.HeaderStyle.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Top;
            sfDataGridDept.RowHeaderWidth = 100;
            sfDataGridDept.ShowRowHeader = true;

            sfDataGridDept.QueryRowStyle += ChildDataGrid_QueryRowStyle;

            sfDataGridStops.BackColor = appColors.inputs_BackColor;
            sfDataGridStops.Style.HeaderStyle.BackColor = System.Drawing.Color.LightSlateGray;
            sfDataGridStops.Style.HeaderStyle.TextColor = appColors.lightLightGrayText;
            // New stops are typed into a row at the bottom of the grid, and that row's placeholder
            // text tells the user this.
            sfDataGridStops.AddNewRowPosition = Syncfusion.WinForms.DataGrid.Enums.RowPosition.Bottom;
            sfDataGridStops.AddNewRowText = "Add Next Stop Here";
            sfDataGridStops.AddNewRowInitiating += dataGrid_AddNewRowInitiating;

            sfDataGridDept.BackColor = appColors.inputs_BackColor;
            sfDataGridDept.Style.HeaderStyle.BackColor = System.Drawing.Color.LightSlateGray;
            sfDataGridDept.Style.HeaderStyle.TextColor = appColors.lightLightGrayText;
            sfDataGridDept.AllowFiltering = true;
            sfDataGridDept.AllowGrouping = true;
            sfDataGridDept.AllowSorting = true;
            sfDataGridDept.ShowGroupDropArea = true;
            sfDataGridDept.AllowTriStateSorting = true;

            // The currency formats are applied only when the department grid already has more than
            // ten columns. This means the named columns exist and indexing them by name will not
            // fail on an empty grid.
            if (sfDataGridDept.Columns.Count > 10)
            {
                sfDataGridDept.Columns["LoadID"].Visible = false;
                sfDataGridDept.Columns["LoadAmount"].Format = "C2";
                sfDataGridDept.Columns["LoadDetention"].Format = "C2";
                sfDataGridDept.Columns["LoadInvoiceAmount"].Format = "C2";
                sfDataGridDept.Columns["LoadFactoredAmount"].Format = "C2";
                sfDataGridDept.Columns["LoadTONU"].Format = "C2";
                sfDataGridDept.Columns["LoadLumper"].Format = "C2";
            }

            // Each label's last word becomes its value and the full label is shown. For example,
            // "View All Loads" gives value "Loads" and "Ready To Direct Bill" gives value "Bill".
            System.Collections.Generic.List<ValueAndDisplay<string, string>> deptDisplayValue = "View All Loads,View Missing BOL,View Ready To Invoice,View Ready To Factor,Ready To Direct Bill"
                .Split(',').ToList().Select(str => new ValueAndDisplay<string, string>(str.Split(' ').Last(), str)).ToList();

            comboBoxSelectDept.DataSource = deptDisplayValue;
            comboBoxSelectDept.DisplayMember = "_display";
            comboBoxSelectDept.ValueMember = "_value";
            // Selecting index 0 starts the department combo on "View All Loads".
            comboBoxSelectDept.SelectedIndex = 0;

            comboBoxSelectDept.BackColor = appColors.inputs_BackColor;
            sfButtonGetNewRateCon.Text = "Get New RateCon";

            sfButtonGetNewRateCon.Style.GradientBrush = new Syncfusion.WinForms.Core.BrushInfo(Syncfusion.WinForms.Core.Enums.GradientStyle.Vertical, appColors.lightNavy2, appColors.inputs_BackColor);
            // The Syncfusion button copies the size and location of buttonGetRateCon and shares
            // its click handler. It therefore sits where that button is and behaves the same when
            // clicked.
            sfButtonGetNewRateCon.Size = buttonGetRateCon.Size;
            sfButtonGetNewRateCon.Paint += sfButtonGetNewRateCon_Paint;
            sfButtonGetNewRateCon.ForeColor = appColors.lightLightGrayText;
            sfButtonGetNewRateCon.AllowWrapText = true;
            sfButtonGetNewRateCon.Location = buttonGetRateCon.Location;
            sfButtonGetNewRateCon.Click += buttonGetRateCon_Click;

            var sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip();
            sfToolTip1.SetToolTip(sfButtonGetNewRateCon, "Click to get New Rate Con");

            List<RadioButtonAdv> radioButtons = new List<RadioButtonAdv>();
            radioButtons.Add(radioButtonAdv1);
            radioButtons.Add(radioButtonAdv2);
            radioButtons.Add(radioButtonAdv3);
            radioButtons.Add(radioButtonAdv4);
            radioButtons.Add(radioButtonAdv5);
            foreach (RadioButtonAdv radioButtonAdv in radioButtons)
            {
                radioButtonAdv.BackgroundStyle = CheckBoxAdvBackStyle.GradientTileReflected;
                radioButtonAdv.GradientStart = appColors.lightNavy2;
                radioButtonAdv.GradientEnd = appColors.inputs_BackColor;
                radioButtonAdv.ForeColor = appColors.lightLightGrayText;
            }
            // The MC box, the MCNumber field and the carrier label are all seeded from
            // Helper.carrier. Item1 is used as the MC number and Item7 as the carrier name.
            textBoxMC.Text = Helper.carrier.Item1;
            gradientLabelCarrierName.Text = Helper.carrier.Item7;
            gradientLabelCarrierName.ForeColor = appColors.inputs_ForeColor;
            gradientLabelCarrierName.Visible = true;
            MCNumber = Helper.carrier.Item1;
            // Calls the MC box's leave handler directly with a null EventArgs, so the carrier
            // setup runs once at startup without a focus change. That handler must not dereference
            // its event args.
            textBoxMC_Leave(textBoxMC, null);
            gradientLabelDuplicateLoad.ForeColor = System.Drawing.Color.Black;
            // The broker query runs on a thread pool task and nothing waits for it. Code that
            // reads getAllLoads soon after Load may find it not yet assigned.
            Task.Factory.StartNew(() =>
            {
                getAllLoads = ELNEBEX.DataAccess.getData.get_dt("SELECT LoadBroker,LoadBrokerInvoiceAddress,LoadBrokerInvoiceEmail,LoadBrokerEmail,LOWER(broker_emails_phones_from_rate_con) AS EmailsETC FROM tblLoads1 WHERE broker_emails_phones_from_rate_con IS NOT NULL");
            });
            this.Text = "ELNEBEX Light" + " - Version " + Helper.get_version_info();

            // Each entry is "column|label". Only columns listed in MultiSaveList become rows of
            // the multi-edit combo. For example, "LoadTruck|Truck" adds Display "Truck" and Value
            // "LoadTruck" only if MultiSaveList contains "LoadTruck".
            var props = ("LoadBroker|Broker Name" + "," +
             "LoadBrokerInvoiceAddress|Broker Invoice Address" + "," +
             "LoadBrokerContact|Broker Contact" + "," +
             "LoadBrokerPhone|Broker Phone" + "," +
             "LoadBrokerEmail|Broker Email" + "," +
             "LoadDriver1|First Driver" + "," +
             "LoadDriver2|Second Driver" + "," +
             "LoadTruck|Truck" + "," +
             "LoadTrailer|Trailer" + "," +
             "LoadDispatcher|Dispatcher" + "," +
             "LoadDispatchFee|Dispatch Fee" + "," +
             "LoadDispatchPercent|Carrier Fee" + "," +
             "doNotInvoice|Do Not Invoice" + "," +
             "doNotFactor|Do Not Factor" + "," +
             "Cancelled|Cancel Load" + "," +
             "LoadAmount|Load Amount" + "," +
             "LoadLumper|Load Lumper" + "," +
             "LoadDetention|Load Detention" + "," +
             "LoadTONU|Load TONU").Split(',').ToList();

            var tableProps = new System.Data.DataTable();
            tableProps.Columns.Add("Display", typeof(string));
            tableProps.Columns.Add("Value", typeof(string));
            foreach (string prop in props)
            {
                string[] keyValue = prop.Split('|');
                // Entries without a '|' separator have a single element after Split, so the length
                // check skips them.
                if (keyValue != null && keyValue.Length > 1 && MultiSaveList.Contains(keyValue[0]))
                {
                    tableProps.Rows.Add(keyValue[1], keyValue[0]);
                }
            }
            // The combo shows the friendly label and returns the table column name as
            // SelectedValue.
            comboBoxMultiEdits.DataSource = tableProps;
            comboBoxMultiEdits.DisplayMember = "Display";
            comboBoxMultiEdits.ValueMember = "Value";
            // Helper.get_loads_all runs on a background task without being awaited, so Load
            // returns and the form appears while it is still working.
            Task.Factory.StartNew(() =>
            {
                Helper.get_loads_all();
            });
        }

        /// <summary>
        /// Clips the button to a rounded rectangle inset by one pixel and draws a black rounded
        /// border a further pixel inside the clip. For a 100x40 button the region rectangle is
        /// (1,1,98,38) and the drawn border is (2,2,96,36), so the outline is not cut off by the
        /// region edge.
        /// </summary>
        private void sfButtonGetNewRateCon_Paint(object sender, PaintEventArgs e)
        {
            var button = sender as Syncfusion.WinForms.Controls.SfButton;
            var cornerRadius = 5;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var borderRect = new Rectangle(button.ClientRectangle.X + 1, button.ClientRectangle.Y + 1,
                button.ClientRectangle.Width - 2, button.ClientRectangle.Height - 2);
            // The Region is reassigned on every paint, so the rounded clip follows any change in
            // the button's size.
            button.Region = new Region(Syncfusion.Drawing.DrawingUtils.GetRoundedRectangle(borderRect, cornerRadius));
            // Here 1px is the pen width.
            borderRect = new Rectangle(borderRect.X + 1, borderRect.Y + 1, borderRect.Width - 2, borderRect.Height - 2);
            e.Graphics.DrawPath(new Pen(Color.Black), Syncfusion.Drawing.DrawingUtils.GetRoundedRectangle(borderRect, cornerRadius));
        }

        /// <summary>
        /// Instance state shared by the form's event handlers. The DateTime fields start at the
        /// moment the form object is constructed, and tRateConHere stays null until something
        /// assigns it.
        /// </summary>
        private System.DateTime GetLoad_LeaveDate = System.DateTime.Now;
        string CheckedRadio = "";
        Form1.selectedLoadPackage MiniLoad;
        DateTime lastCheckedMillisecond = DateTime.Now;
        DateTime DeptComboBox_ChangedDate = DateTime.Now;
        DateTime OnSfDataGridCellClickDate = DateTime.Now;
        bool CurrentlyChangingLoads = false;
        bool MCStartUp = false;
        ELNEBEX.BusinessLogic.read_documents.readRateCon tRateConHere = null;

        /// <summary>
        /// Shared Enter handler for the lookup text boxes. It casts sender to TextBox, so wiring it
        /// to any other control type throws InvalidCastException.
        /// </summary>
        private void EnterInputs_Enter(object sender, EventArgs e)
        {
            // MCNumber is refreshed from the MC box before the lookup setup below, because the
            // driver and truck queries filter on it. A blank or whitespace box falls back to a
            // fixed default value.
            MCNumber = textBoxMC.Text;
            if (string.IsNullOrWhiteSpace(MCNumber)) { MCNumber = "010104"; }
            TextBox txt = (TextBox)sender;
            comboBoxSelectDept.Enabled = true;
            // DeptSelected records which field has focus so the AutoComplete browse and select
            // handlers know how to use the chosen row. Broker uses autoCompleteMain. All other
            // fields share autoCompleteMain2, which gets a new data source each time one of them
            // is entered.
            if (txt == textBoxBroker)
            {
                DeptSelected = "Broker";
                Helper.SetupBrokerAutoComplete(textBoxBroker, autoCompleteMain);
                autoCompleteMain.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
                autoCompleteMain.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
            }
            else if (txt == textBoxDriver1)
            {
                DeptSelected = "Driver1";
                SetupDriverAutoComplete(textBoxDriver1, autoCompleteMain2);
            }
            else if (txt == textBoxDriver2)
            {
                DeptSelected = "Driver2";
                SetupDriverAutoComplete(textBoxDriver2, autoCompleteMain2);
            }
            else if (txt == textBoxTruck)
            {
                DeptSelected = "Truck";
                SetupTruckAutoComplete(textBoxTruck, autoCompleteMain2);
            }
            else if (txt == textBoxTrailer)
            {
                DeptSelected = "Trailer";
                SetupTrailerAutoComplete(textBoxTrailer, autoCompleteMain2);
            }
            else if (txt == textBoxDispatcher)
            {
                DeptSelected = "Dispatcher";
                SetupDispatcherAutoComplete(textBoxDispatcher, autoCompleteMain2);
            }
            else if (txt == textBoxLoad)
            {
                DeptSelected = "Load";
                SetupLoadAutoComplete(textBoxLoad, autoCompleteMain2);
                // Entering the load number box clears the invoice box, so no invoice number from a
                // previous load stays in place.
                textBoxInvoice.Text = "";
            }
            else if (txt == textBoxMC)
            {
                DeptSelected = "Carrier";
                SetupCarrierAutoComplete(textBoxMC, autoCompleteMain2);
            }
        }
        /// <summary>
        /// Previews a highlighted row while the user browses the list. The count checks guard the
        /// index reads, so rows with too few values change nothing.
        /// </summary>
        private void autoComplete1_AutoCompleteItemBrowsed(object sender, AutoCompleteItemEventArgs args)
        {
            if (DeptSelected == "Broker" && args.ItemArray.Count() > 2)
            {
                // For brokers, the third value of the browsed row is copied into the broker
                // address box.
                textBoxBrokerAddress.Text = (args.ItemArray)[2].ToString();
            }
            else if (DeptSelected == "Carrier" && args.ItemArray.Count() > 1)
            {
                // For carriers, the second value of the browsed row becomes the carrier name
                // label.
                gradientLabelCarrierName.Text = (args.ItemArray)[1].ToString();
                gradientLabelCarrierName.ForeColor = appColors.inputs_ForeColor;
            }
        }
        /// <summary>
        /// Does the same copying as the browse handler when the user commits a row, so the final
        /// values match what was previewed.
        /// </summary>
        private void autoCompleteBroker_AutoCompleteItemSelected(object sender, AutoCompleteItemEventArgs args)
        {
            if (DeptSelected == "Broker" && args.ItemArray.Count() > 2)
            {
                textBoxBrokerAddress.Text = (args.ItemArray)[2].ToString();
            }
            else if (DeptSelected == "Carrier" && args.ItemArray.Count() > 1)
            {
                gradientLabelCarrierName.Text = (args.ItemArray)[1].ToString();
                gradientLabelCarrierName.ForeColor = appColors.inputs_ForeColor;
            }
        }
        /// <summary>
        /// Binds the AutoComplete to every broker from tblBrokers, ordered by name, and matches
        /// typed text against the first column. The column indexes up to 5 assume the six columns
        /// of this query. Only Broker and Invoice_Address stay visible, and the other four are
        /// hidden.
        /// </summary>
        private void SetupBrokerAutoComplete(TextBox BrokerTextBox, AutoComplete autoCompleteBroker)
        {
            DataSet dataSet = new DataSet();
            DataTable dt = ELNEBEX.DataAccess.getData.get_dt("SELECT BrName AS Broker, BrokerLineAddressInvoice AS Invoice_Address,BrNameAlphaNumeric,BrDBA_Name,REPLACE(BrName,'.',' ') AS AlphaNumericAlt,REPLACE(BrName,'.','') AS AlphaNumericAlt2 FROM tblBrokers ORDER BY BrName");
            dataSet.Tables.Add(dt);
            // The AutoComplete is bound to a DataView over the table rather than to the table
            // itself.
            DataView dataView = new DataView(dt);

            autoCompleteBroker.DataSource = dataView;
            // AutoCompleteModes.Both is passed so the box both suggests and fills in text as the
            // user types.
            autoCompleteBroker.SetAutoComplete(BrokerTextBox, AutoCompleteModes.Both);
            autoCompleteBroker.RefreshColumns();
            if (autoCompleteBroker.Columns.Count > 0)
            {
                autoCompleteBroker.Columns[0].MatchingColumn = true;
                autoCompleteBroker.ShowColumnHeader = true;
                autoCompleteBroker.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteBroker.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteBroker.PreferredWidth = 500;
                autoCompleteBroker.Columns[2].Visible = false;
                autoCompleteBroker.Columns[3].Visible = false;
                autoCompleteBroker.Columns[4].Visible = false;
                autoCompleteBroker.Columns[5].Visible = false;
                autoCompleteBroker.Columns[1].MinColumnWidth = 300;
            }
            autoCompleteBroker.Style = AutoCompleteStyle.AllBorders;
            // Every call adds another subscription to these events on the given AutoComplete.
            autoCompleteBroker.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
            autoCompleteBroker.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
        }
        /// <summary>
        /// Lists the drivers whose MC_Number equals the current MCNumber, ordered by full name, and
        /// matches typed text on the driver number. Indexes 2 and 3 are CellPhone and EmailAddress,
        /// which are kept visible.
        /// </summary>
        private void SetupDriverAutoComplete(TextBox DriverTextBox, AutoComplete autoCompleteDriver)
        {
            DataSet dataSet = new DataSet();
            // MCNumber is escaped with EscapeSqlText before it is inserted between the quotes of
            // the WHERE clause.
            DataTable dt = ELNEBEX.DataAccess.getData.get_dt("SELECT DriverNumber AS Number, FullName AS Name,CellPhone,EmailAddress FROM tblDrivers WHERE MC_Number = '" + EscapeSqlText(MCNumber) + "' ORDER BY FullName");
            dataSet.Tables.Add(dt);
            DataView dataView = new DataView(dt);

            // EnableDuplicateValues is turned on so rows that share a matching value are still
            // listed separately.
            autoCompleteDriver.EnableDuplicateValues = true;
            autoCompleteDriver.DataSource = dataView;
            autoCompleteDriver.SetAutoComplete(DriverTextBox, AutoCompleteModes.Both);
            autoCompleteDriver.RefreshColumns();
            if (autoCompleteDriver.Columns.Count > 0)
            {
                autoCompleteDriver.Columns[0].MatchingColumn = true;
                autoCompleteDriver.ShowColumnHeader = true;
                autoCompleteDriver.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteDriver.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteDriver.PreferredWidth = 500;
                autoCompleteDriver.Columns[2].Visible = true;
                autoCompleteDriver.Columns[3].Visible = true;
                autoCompleteDriver.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteDriver.Style = AutoCompleteStyle.AllBorders;
        }
        /// <summary>
        /// Lists the trucks for the current MCNumber, ordered by truck number, and matches typed
        /// text on that number. Year, make and model are joined with spaces into Name, and
        /// registration and state into Plate_Number.
        /// </summary>
        private void SetupTruckAutoComplete(TextBox TruckTextBox, AutoComplete autoCompleteTruck)
        {
            DataSet dataSet = new DataSet();
            // CONCAT_WS puts a single space between the parts it joins, for example year, make and
            // model becoming "2019 Make Model".
            DataTable dt = ELNEBEX.DataAccess.getData.get_dt("SELECT TrNumber AS Number, CONCAT_WS(' ',TrYear,TrMake,TrModel) AS Name,CONCAT_WS(' ',TrRegistration,TrStateReg) AS Plate_Number,TrVIN AS VIN FROM tblTrucks WHERE TrMC = '" + EscapeSqlText(MCNumber) + "' ORDER BY TrNumber");
            dataSet.Tables.Add(dt);
            DataView dataView = new DataView(dt);

            autoCompleteTruck.EnableDuplicateValues = true;
            autoCompleteTruck.DataSource = dataView;
            autoCompleteTruck.SetAutoComplete(TruckTextBox, AutoCompleteModes.Both);
            autoCompleteTruck.RefreshColumns();
            if (autoCompleteTruck.Columns.Count > 0)
            {
                autoCompleteTruck.Columns[0].MatchingColumn = true;
                autoCompleteTruck.ShowColumnHeader = true;
                autoCompleteTruck.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteTruck.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteTruck.PreferredWidth = 500;
                autoCompleteTruck.Columns[2].Visible = true;
                autoCompleteTruck.Columns[3].Visible = true;
                autoCompleteTruck.Columns[1].MinColumnWidth = 200;
            }
            autoCompleteTruck.Style = AutoCompleteStyle.AllBorders;
        }
        /// <summary>
        /// Doubles each backslash and each single quote so the value can be placed inside a quoted
        /// SQL string literal. For example, a\b'c becomes a\\b''c. Null is returned unchanged, and
        /// an empty string stays empty.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null) { return null; }
            // Backslashes are replaced before quotes, so the quotes added in the second step are
            // not changed by the first.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
