/*
 * Imports spreadsheets of fuel card transactions, factoring receipts or broker receipts for the
 * current carrier through one WinForms screen, whose department is fixed by
 * InvoiceReceipts.SPREADSHEET_DEPT_SELECTED before it loads. A chosen or downloaded file goes to
 * InvoiceReceipts.GET_FILE_PROCESSED on a worker thread. Fuel files that yield no transactions get
 * a second pass through the universal reader. Files that match no saved layout open a setup panel,
 * where template fields are paired with raw columns and saved before the file is processed again.
 * Fuel results also show a per-card summary where drivers are assigned and saved, and a
 * prior-uploads panel lists fuel batches, shows their rows and deletes the unsettled ones. Static
 * fields carry the department, the selected card and the downloaded-file list between handlers,
 * and a timer shows files that a background email check has downloaded.
 */
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.Fuel;
using ELNEBEX.BusinessLogic.Reports;
using ELNEBEX.BusinessLogic.SpreadsheetUploads;
using static ELNEBEX.BusinessLogic.SpreadsheetUploads.ReadFuelFile;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts;


namespace ELNEBEX.UI
{
    /// <summary>
    /// The constructor fills the provider, quarter and department lists. Load fixes the department
    /// and starts the timer. Each upload then runs through GetProcessFile, whose finally block
    /// restores the caption, colour and buttons after a normal end, an early return or a caught
    /// exception.
    /// </summary>
    public class frmUploadSpreadsheetNew : Syncfusion.Windows.Forms.MetroForm
    {
        public static string dept = "";  //used to place Broker Factor or Fuel on templates
        /// <summary>
        /// Holds the template-to-source pairs last saved by buttonMatchCompleted_Click. It is
        /// static, so every instance of this form sees the same list, and it stays null until a
        /// mapping with more than two pairs has been saved.
        /// </summary>
        public static List<TemplateSourceRelationship> NEW_SPREADSHEET_COLUMNS;
        /// <summary>
        /// Card number of the card-summary row last selected. textBoxCardDriver_Leave assigns the
        /// typed driver to every summary row with this card number, and because the field is static
        /// the value outlives the form instance.
        /// </summary>
        public static string FuelCardSelected = "";
        /// <summary>
        /// Polled by the timer. Setting it true makes the next tick rebuild the downloaded-files
        /// grid even when UpdatedTransactionFiles is empty, and the tick resets it to false before
        /// doing so.
        /// </summary>
        public static bool UpdateLatestTransactions = false;
        /// <summary>
        /// Receives the paths returned by GetLatestTransactions from a background task. The timer
        /// tick hands a non-empty list to ProcessLatestTransactions and then replaces it with a new
        /// empty list, so each batch is shown once.
        /// </summary>
        public static List<string> UpdatedTransactionFiles = new List<string>();

        /// <summary>
        /// MC number and card provider are captured from the form at the start of each upload.
        /// TryUniversalFuelFallback and the card reassignment in GetProcessFile reuse them, so
        /// editing the combo boxes does not change an upload already running.
        /// </summary>
        public string _MCNumber = "";
        public string _card_by = "";

        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridAssignments;
        private Syncfusion.Windows.Forms.Tools.GradientPanelExt gradientPanelExtAssignments;
        private System.Windows.Forms.TextBox textBoxAssignDriver;
        private System.Windows.Forms.Button buttonAssignDriver;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxSelectFuelCardProvider;
        private System.Windows.Forms.Label labelSpreadsheetCardProvider;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelLastUpdateText;
        private System.Windows.Forms.DataGridView dataGridViewFactoredDates;
        private System.Windows.Forms.Label labelSelectFuelQuarter;
        private System.Windows.Forms.ComboBox comboBoxSelectFuelQuarter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonGetBlankTemplate;
        private System.Windows.Forms.Button buttonViewSetup;
        private System.Windows.Forms.DataGridView dataGridViewRawDataDisplay;
        private System.Windows.Forms.CheckBox checkBoxTestMode;
        private System.Windows.Forms.Label labelDeptHeader;
        private System.Windows.Forms.Label labelSpreadsheetMC;
        private System.Windows.Forms.ComboBox comboBoxSpreadsheetMC;
        private System.Windows.Forms.ComboBox comboBoxSelectBrokerFactorFuel;
        private System.Windows.Forms.Button buttonGetFile;
        private System.Windows.Forms.Panel panelSpreadsheetSetupColumns;
        private System.Windows.Forms.Label labelSetupScreen;
        private System.Windows.Forms.CheckBox checkBoxNoDatePaidColumn;
        private System.Windows.Forms.Button buttonCloseSetup;
        private System.Windows.Forms.Button buttonMatchCompleted;
        private System.Windows.Forms.DataGridView dataGridViewRawData;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridViewSpreadsheetColumns;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelUploadInstructions;
        private System.Windows.Forms.Timer timerUploadSpreadsheet;
        private System.Windows.Forms.Label labelELNEBEX;
        private System.Windows.Forms.GroupBox groupBoxTemplates;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteSpreadsheets;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridCardSummary;
        private System.Windows.Forms.Label labelSelectedCard;
        private System.Windows.Forms.TextBox textBoxCardDriver;
        private Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteCardDrivers;
        private System.Windows.Forms.Button buttonSaveAssignments;
        private System.Windows.Forms.ToolTip toolTipSpreadsheet;
        private System.Windows.Forms.GroupBox groupBoxDeleteFuelTransactions;
        private System.Windows.Forms.DataGridView dgvFuelUploads;
        private System.Windows.Forms.Button btnFuelUploadDelete;
        private System.Windows.Forms.Button btnDisplayTransactionDeleter;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGridTransactions;
        private System.Windows.Forms.CheckBox checkBoxFuelIsNotForSettlements;

        /// <summary>
        /// Sets size, caption styling and version text, then fills the provider, quarter and
        /// department lists. Provider names come from the distinct non-null Card_By values in
        /// tblExpensesMain and replace the list set in InitializeComponent. The first name becomes
        /// the default text, or an empty string when the query returns no rows.
        /// </summary>
        public frmUploadSpreadsheetNew()
        {
            InitializeComponent();
            this.Size = new Size(1840, 820);
            this.StartPosition = FormStartPosition.CenterScreen;

            this.CaptionBarHeight = 40;
            this.CaptionBarColor = appColors.lightNavy2;
            this.CaptionForeColor = appColors.lightLightGrayText;
            this.CaptionFont = new Font("Segoe UI", 12f, FontStyle.Bold);
            this.Text = "ELNEBEX Version " + Helper.version_ + "   :   Upload Spreadsheet Data";
            this.BackColor = appColors.inputs_BackColor;
            buttonGetFile.BackColor = appColors.lightNavy2;
            buttonGetFile.ForeColor = appColors.lightLightGrayText;


            List<card_bys> cardBys = new List<card_bys>();
            cardBys = DapperAccess.getDataSimpleMySQL<card_bys, dynamic>(@"SELECT DISTINCT Card_By AS card_provider FROM tblExpensesMain WHERE Card_By IS NOT NULL ORDER BY Card_By", new { }, "");

            comboBoxSelectFuelCardProvider.Items.Clear();
            comboBoxSelectFuelCardProvider.Items.AddRange(cardBys.Select(a => a.card_provider).ToList().ToArray());
            comboBoxSelectFuelCardProvider.Text = comboBoxSelectFuelCardProvider.Items.Cast<object>().FirstOrDefault()?.ToString() ?? "";

            // The raw-data display grid takes the setup panel's size and location, so both occupy
            // the same area and the panel covers the grid when it is brought to the front.
            dataGridViewRawDataDisplay.Size = this.panelSpreadsheetSetupColumns.Size;
            dataGridViewRawDataDisplay.Location = this.panelSpreadsheetSetupColumns.Location;
            dataGridViewRawData.BackgroundColor = dataGridViewRawDataDisplay.BackgroundColor = this.BackColor;

            // The default template quarter is the one that held the date three months ago.
            // Example: in May, minus three months is February, month 2 is below 4, so the text is
            // Q1 of that year. In January it gives October of the prior year, which is Q4.
            var prevQuarter = DateTime.Today.AddMonths(-3);
            int quarterNumber = prevQuarter.Month < 4 ? 1 : (prevQuarter.Month < 7 ? 2 : (prevQuarter.Month < 10 ? 3 : 4));

            comboBoxSelectFuelQuarter.Text = $"Q{quarterNumber}_{prevQuarter.Year.ToString()}";
            List<string> quarters = new List<string>();

            // Walks back from today in three-month steps, adding one label per step, until the
            // step date falls before 1 January 2020. The year variable only follows the step date;
            // the break ends the loop. Example: starting in May, the labels run Q2, Q1, then Q4 of
            // the prior year and so on, newest first.
            for (int year = DateTime.Now.Year, iter = 0; year >= /*Start Year*/2020; )
            {
                var setQuarterDate = DateTime.Now.AddMonths(-1 * iter);
                if (setQuarterDate < new DateTime(2020, 1, 1))
                {
                    break;
                }
                year = setQuarterDate.Year;
                quarters.Add($"Q{(setQuarterDate.Month < 4 ? 1 : (setQuarterDate.Month < 7 ? 2 : (setQuarterDate.Month < 10 ? 3 : 4)))}_{year}");


                iter += 3;

            }

            comboBoxSelectFuelQuarter.Items.Clear();
            comboBoxSelectFuelQuarter.Items.AddRange(quarters.ToArray());

            comboBoxSelectBrokerFactorFuel.Items.Clear();
            comboBoxSelectBrokerFactorFuel.Items.Add("Fuel Transactions");
            comboBoxSelectBrokerFactorFuel.Items.Add("Factor Receipts");
            comboBoxSelectBrokerFactorFuel.Items.Add("Broker Receipts");

            // The factored-dates grid stays hidden until a factor department is shown. label2 and
            // the date picker are aligned to its left edge, with the picker 135 px further right.
            dataGridViewFactoredDates.Visible = false;
            this.dataGridViewFactoredDates.BackgroundColor = this.BackColor;
            label2.Left = dataGridViewFactoredDates.Left;
            dateTimePicker1.Left = dataGridViewFactoredDates.Left + 135;

            // Test mode starts unchecked and hidden. A double click on labelELNEBEX shows the box,
            // and its value is passed to every processing call and skips the card saves in
            // buttonSaveAssignments_Click.
            checkBoxTestMode.Checked = false;
            checkBoxTestMode.Visible = false;
            SetupCardByAutoComplete(comboBoxSelectFuelCardProvider, autoCompleteSpreadsheets, cardBys);
            AllowRoundedCorners = true;
        }
        /// <summary>
        /// Alternative intake for a fuel file that the regular parser could not read. Maps the raw
        /// columns (remembered per template), asks which fuel GL account each unmapped product is
        /// posted under and processes the built fuel transactions. Returns null when the user
        /// cancels or nothing usable is found, so the normal outcome is reported.
        /// </summary>
        async Task< FILE_PROCESS_RESULTS> TryUniversalFuelFallback(FileInfo file, bool testMode, bool expenseForIFTAOnly)
        {
            labelDeptHeader.Text = "Trying the universal fuel reader...";

            DataTable rawData;
            try
            {
                // Reading runs on the thread pool so the form keeps painting. A read failure is
                // reported and null is returned, which leaves GetProcessFile with the regular
                // parser's result.
                rawData = await Task.Run(() => UniversalFuelFallback.ReadRaw(file));
            }
            catch (Exception ex)
            {
                MessageBox.Show("ELNEBEX could not read the raw spreadsheet data.\n\n" + ex.Message, "Fuel Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // A file with no rows or no columns gives nothing to map, so it returns null without a
            // message.
            if (rawData.Rows.Count == 0 || rawData.Columns.Count == 0)
            {
                return null;
            }

            // A column mapping is remembered per template key, built from the MC number, the card
            // provider and the raw data. A stored mapping is reused without asking only when it
            // covers every required field. Otherwise an automatic guess opens in the mapping
            // dialog for the user to correct, and cancelling returns null.
            var templateKey = UniversalFuelFallback.TemplateKey(_MCNumber, _card_by, rawData);
            var mapping = UniversalFuelFallback.LoadMapping(templateKey);
            var hasSavedMapping = UniversalFuelFallback.HasRequiredMappings(mapping);

            if (!hasSavedMapping)
            {
                var guess = UniversalFuelFallback.AutoMap(rawData);
                using (var mappingDialog = new frmUniversalFuelMapping(rawData, guess))
                {
                    if (mappingDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return null;
                    }

                    mapping = mappingDialog.Mapping;
                }
            }

            // GetUnmappedProducts receives the stored GL mappings, and only the products it
            // returns are shown in the GL dialog. The answers go into a case-insensitive
            // dictionary, so product names differing only in letter case share one choice. With no
            // GL accounts at all the import stops with a warning.
            var glMappings = UniversalFuelFallback.LoadGlMappings();
            var glChoices = UniversalFuelFallback.GetGlChoices(glMappings);
            if (glChoices.Count == 0)
            {
                MessageBox.Show("No fuel GL accounts were found in the database.", "Fuel Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            var selectedGl = new Dictionary<string, UniversalFuelFallback.GlChoice>(StringComparer.OrdinalIgnoreCase);
            var unmapped = UniversalFuelFallback.GetUnmappedProducts(rawData, mapping, glMappings);
            if (unmapped.Count > 0)
            {
                using (var glDialog = new frmUniversalFuelGlMapping(unmapped, glChoices))
                {
                    if (glDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return null;
                    }

                    selectedGl = glDialog.Mapping;
                }
            }

            // Building transactions also runs off the UI thread, using the column mapping, the
            // stored and newly chosen GL accounts, the provider and the MC number. An empty result
            // stops the import with a warning and returns null.
            var transactions = await Task.Run(() => UniversalFuelFallback.BuildTransactions(
                rawData, mapping, glMappings, selectedGl, _card_by, _MCNumber));

            if (transactions.Count == 0)
            {
                MessageBox.Show("The universal reader could not produce any valid transactions. Please review the file values and mappings.",
                    "Fuel Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // The || short-circuits. A mapping loaded from storage is not saved again, and GL
            // choices are saved only when the dialog produced some. A failed save only warns;
            // processing continues with the transactions already built.
            var mappingSaved = hasSavedMapping || await UniversalFuelFallback.SaveMapping(templateKey, mapping);
            var glSaved = selectedGl.Count == 0 || await UniversalFuelFallback.SaveGlMappings(selectedGl);
            if (!mappingSaved || !glSaved)
            {
                MessageBox.Show("The transactions can continue, but ELNEBEX could not save all mapping choices for future files. Please notify support if this repeats.",
                    "Fuel Mapping", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            labelDeptHeader.Text = $"Universal reader found {transactions.Count} transactions. Saving...";
            // The built transactions go to the fallback entry of InvoiceReceipts together with the
            // same file, user, test-mode, driver table and IFTA-only values the regular path used.
            // GetProcessFile then uses this result in place of the regular one.
            return await Task.Run(() => InvoiceReceipts.GET_FILE_PROCESSED_FROM_FUEL_FALLBACK(
                file, _MCNumber, _card_by, dept, null,
                time.getUserName(), testMode, Helper.master_Drivers, expenseForIFTAOnly,
                transactions));
        }

        /// <summary>
        /// Driver table shared through Helper. textBoxCardDriver_Leave filters it by DriverNumber
        /// and reads FullName from the matching row.
        /// </summary>
        public DataTable DRIVER_TABLE
        {
            get { return Helper.master_Drivers; }
        }

        /// <summary>
        /// Current carrier's MC number, taken from the first item of Helper.carrier. Queries on
        /// this form use it to limit rows to that carrier.
        /// </summary>
        public string MC_NUMBER
        {
            get { return Helper.carrier.Item1; }
        }

        /// <summary>
        /// Prepares a value for a single-quoted MySQL string literal by doubling backslashes and
        /// single quotes; null becomes an empty string. Example: O'Hare\East becomes O''Hare\\East,
        /// which MySQL reads back as the original text. The queries on this form that embed an MC
        /// number in their text pass it through here.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Configures the form for the department already chosen in
        /// InvoiceReceipts.SPREADSHEET_DEPT_SELECTED. The MC and department boxes are filled, then
        /// disabled and hidden, so one form instance handles only that department.
        /// </summary>
        private void frmUploadSpreadsheetNew_Load(object sender, EventArgs e)
        {
            comboBoxSpreadsheetMC.Text = MC_NUMBER;
            comboBoxSpreadsheetMC.Enabled = false;
            checkBoxFuelIsNotForSettlements.Visible = false;
            checkBoxFuelIsNotForSettlements.Checked = false;
            comboBoxSelectBrokerFactorFuel.Text = InvoiceReceipts.SPREADSHEET_DEPT_SELECTED;
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Fuel Transactions")
            {
                // For fuel, the provider box starts on the provider of this carrier's most
                // recently submitted expense row. With no rows it shows the placeholder, which the
                // timer treats as no choice and so hides the Get-file button.
                var cardBy = DapperAccess.dt_getMySQL($"SELECT Card_By FROM tblExpensesMain WHERE MC_Number = '{SqlText(MC_NUMBER)}' ORDER BY submittedDateTime DESC LIMIT 1", "");
                if (cardBy != null && cardBy.Rows.Count > 0)
                {
                    comboBoxSelectFuelCardProvider.Text = cardBy.Rows[0]["Card_By"].ToString();
                }
                else
                {
                    comboBoxSelectFuelCardProvider.Text = "--Select Card Provider Name Here--";
                }
                this.textBoxCardDriver.Text = "--Select Driver Name Here--";
                checkBoxFuelIsNotForSettlements.Visible = true;
                CREATE_ASSIGNMENTS();
            }
            else
            {
                comboBoxSelectFuelCardProvider.Text = "";
            }
            // Called directly to set the button captions, the visibility of the fuel or factor
            // controls and the last-update text for the department set above.
            comboBoxSelectBrokerFactorFuel_SelectedIndexChanged(comboBoxSelectBrokerFactorFuel, null);
            comboBoxSelectBrokerFactorFuel.Enabled = false;
            this.Text = this.Text.Replace("Upload Spreadsheet Data", "Upload " + InvoiceReceipts.SPREADSHEET_DEPT_SELECTED + " Spreadsheet Data");
            labelDeptHeader.Text = InvoiceReceipts.SPREADSHEET_DEPT_SELECTED ?? "";
            // Centres the header horizontally. The instructions label further down is centred the
            // same way and lifted 200 px above the vertical centre.
            labelDeptHeader.Left = this.Width / 2 - labelDeptHeader.Width / 2;
            labelDeptHeader.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            labelSpreadsheetMC.Visible = comboBoxSpreadsheetMC.Visible = comboBoxSelectBrokerFactorFuel.Visible = false;

            string label = "";
            // The instruction text quotes the current captions of the Get-file, template and
            // provider controls. It therefore has to be built after
            // comboBoxSelectBrokerFactorFuel_SelectedIndexChanged has renamed those buttons.
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Fuel Transactions")
            {
                label = "\nNOTE:" +
                    "\nYou may use a spreadsheet downloaded from your Fuel card provider's transaction report.\n The transaction report also needs to have the Transaction Date and Time as part of the columns." +
                    "\n\nAlternatively, you may also download the Blank Template by clicking the '" + buttonGetBlankTemplate.Text + "' and entering the transaction data on that template." +
                    "\n  (If you use the Template, the '" + labelSpreadsheetCardProvider.Text.Replace("\r\n", " ").Replace("  ", " ") + "' should be 'SOFTWARE TEMPLATE')" +
                    "\n\nTo proceed, please select the Card Provider Name, then click the '" + buttonGetFile.Text + "' button and follow the prompts";
            }
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Factor Receipts")
            {
                label = "\nNOTE:" +
                        "\nYou may use a spreadsheet downloaded from your Factoring company funding reports" +
                        "\n\nAlternatively, you may also download the Blank Template by clicking the '" + buttonGetBlankTemplate.Text + "' and entering the funding data on that template." +
                        "\n\nTo proceed, please select the 'Factoring Payment Receipt Date', click the '" + buttonGetFile.Text + "' button and follow the prompts";
            }
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Broker Receipts")
            {
                label = "\nNOTE:" +
                        "\nYou may use a spreadsheet downloaded from your Factoring company report that shows when and how much the Broker paid them back" +
                        "\n\nAlternatively, you may also download the Blank Template by clicking the '" + buttonGetBlankTemplate.Text + "' and entering the Broker payment data on that template." +
                        "\n\nTo proceed, please click the '" + buttonGetFile.Text + "' button and follow the prompts";
            }
            labelUploadInstructions.Text = label;

            var BackColorPanel = Color.LightYellow;
            this.labelUploadInstructions.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            this.labelUploadInstructions.BackColor = BackColorPanel;
            labelUploadInstructions.BringToFront();

            labelUploadInstructions.Left = (this.Width / 2) - (labelUploadInstructions.Width / 2);
            labelUploadInstructions.Top = (this.Height / 2) - (labelUploadInstructions.Height / 2) - 200;

            this.labelLastUpdateText.BackColor = BackColorPanel;

            this.groupBoxTemplates.Text = InvoiceReceipts.SPREADSHEET_DEPT_SELECTED + " Template Dialog";
            // Driver autocomplete is attached to textBoxCardDriver. For fuel, the Leave handler
            // runs once to format the card grid before any upload, and the prior-uploads button is
            // shown.
            Helper.SetupDriverAutoComplete(textBoxCardDriver, this.autoCompleteCardDrivers);
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Fuel Transactions")
            {
                textBoxCardDriver_Leave(this.textBoxCardDriver, null);
                buttonSaveAssignments.BackColor = appColors.lightNavy2;
                buttonSaveAssignments.ForeColor = appColors.lightLightGrayText;
                btnDisplayTransactionDeleter.Visible = true;
            }

            // The timer starts for every department. UpdatedTransactionFiles is reset before the
            // fuel-only email check, so paths left by an earlier instance of this form are
            // dropped.
            timerUploadSpreadsheet.Start();
            UpdatedTransactionFiles = new List<string>();
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Fuel Transactions")
            {
                // The task's return value is assigned to the static list. The timer tick, on the
                // UI thread, then sees a non-empty list and shows it through
                // ProcessLatestTransactions.
                Task.Factory.StartNew(() => UpdatedTransactionFiles = GetLatestTransactions()); // not awaited so UI stays rendered while Task is processed
            }
        }

        /// <summary>
        /// The handler detaches itself first and reattaches at the end, so setting Checked back to
        /// false when the user declines does not run it again. It acts only when InvoiceReceipts
        /// holds expense keys to exclude and the box is checked. Typing the confirmation phrase
        /// removes those expenses from settlements and empties the list. With an empty list the
        /// check simply stays, and GetProcessFile reads it as the IFTA-only flag.
        /// </summary>
        private void checkBoxFuelIsNotForSettlements_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxFuelIsNotForSettlements.CheckedChanged -= new System.EventHandler(this.checkBoxFuelIsNotForSettlements_CheckedChanged);
            if (InvoiceReceipts.excludeTheseExpensesFromSettlements.Count > 0 && checkBoxFuelIsNotForSettlements.Checked == true)
            {
                var agree = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("EXPENSE NOT", "DO NOT USE FOR SETTLEMENTS", "To exclude this fuel from driver settlements, type 'EXPENSE NOT' below.", "Type 'EXPENSE NOT' here, to proceed", "", "");

                if (agree.answer_ == "Yes")
                {
                    InvoiceReceipts.REMOVE_FUEL_EXPENSES_FROM_SETTLEMENT(InvoiceReceipts.excludeTheseExpensesFromSettlements, time.getUserName());
                    InvoiceReceipts.excludeTheseExpensesFromSettlements = new List<string>();
                }
                else
                {
                    checkBoxFuelIsNotForSettlements.Checked = false;
                }
            }
            this.checkBoxFuelIsNotForSettlements.CheckedChanged += new System.EventHandler(this.checkBoxFuelIsNotForSettlements_CheckedChanged);
        }

        /// <summary>
        /// Runs on each timer tick. For fuel, the Get-file button is shown only when a provider is
        /// named: the placeholder, or fewer than three non-blank characters, hides it, so AB hides
        /// the button and ABC shows it. Files downloaded by the background email check are then
        /// handed to ProcessLatestTransactions once, and the shared list is replaced.
        /// </summary>
        private void timerUploadSpreadsheet_Tick(object sender, EventArgs e)
        {
            if (InvoiceReceipts.SPREADSHEET_DEPT_SELECTED == "Fuel Transactions")
            {
                if (comboBoxSelectFuelCardProvider.Text == "--Select Card Provider Name Here--")
                {
                    buttonGetFile.Visible = false;
                }
                else if (comboBoxSelectFuelCardProvider.Text.Trim().Length < 3)
                {
                    buttonGetFile.Visible = false;
                }
                else
                {
                    buttonGetFile.Visible = true;
                }
            }

            if (UpdateLatestTransactions || UpdatedTransactionFiles.Count > 0)
            {
                UpdateLatestTransactions = false;
                ProcessLatestTransactions(UpdatedTransactionFiles);
                UpdatedTransactionFiles = new List<string>();
            }
        }

        /// <summary>
        ///setup AutoComplete suggestions 
        ///</summary>
        public void SetupCardByAutoComplete(System.Windows.Forms.ComboBox cardByComboBox, Syncfusion.Windows.Forms.Tools.AutoComplete autoCompleteCardBy, List<card_bys> cardBys)
        {
            // Binds the card_bys list as the suggestion source for the provider box, allowing
            // duplicate values and the multi-column suggestion list. Columns exist only after
            // RefreshColumns reads the data source; when there are none, the styling is skipped.
            // The single column, card_provider, is matched against the typed text.
            autoCompleteCardBy.EnableDuplicateValues = true;
            autoCompleteCardBy.DataSource = cardBys;
            autoCompleteCardBy.SetAutoComplete(cardByComboBox, Syncfusion.Windows.Forms.Tools.AutoCompleteModes.MultiSuggestExtended);
            autoCompleteCardBy.RefreshColumns();
            if (autoCompleteCardBy.Columns.Count > 0)
            {
                autoCompleteCardBy.Columns[0].MatchingColumn = true;
                autoCompleteCardBy.ShowColumnHeader = true;
                autoCompleteCardBy.HeaderFont = new System.Drawing.Font("Segoe UI Semibold", 9.25F);
                autoCompleteCardBy.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
                autoCompleteCardBy.PreferredWidth = 650;
                autoCompleteCardBy.Columns[0].Visible = true;
                autoCompleteCardBy.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Metro;
            }
        }

        /// <summary>
        /// Runs when any mapping combo box changes, and re-checks every pair in the setup panel
        /// rather than only the sender. For each pair with a chosen source column, the template
        /// field's alias entry sets the test applied to every raw row. That entry is the one whose
        /// classType appears in dept, such as Fuel inside Fuel Transactions. The test is a DateTime
        /// parse, a double or int parse after removing $ and trimming, or a non-blank check.
        /// </summary>
        private void CMB_ValueChanged(object sender, EventArgs e)
        {
            var txtBxCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<TextBox>();
            var cmbCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<ComboBox>();
            var fieldNames = txtBxCtrls.Select(a => a.Text).ToList();
            var templAKA = InvoiceReceipts.SortBases();
            var rawDataTable = (DataTable)dataGridViewRawData.DataSource;
            var cmb = (ComboBox)sender;
            for (int i = 0; i < txtBxCtrls.Count(); i++)
            {
                TextBox txtBx = txtBxCtrls.Where(a => a.Name == $"txt{i}").FirstOrDefault();
                ComboBox cmbBx = cmbCtrls.Where(a => a.Name == $"cmb{i}").FirstOrDefault();

                if (cmbBx != null && !string.IsNullOrWhiteSpace(cmbBx.Text))
                {
                    var validMessages = new List<bool>();
                    // When no alias entry matches, no test runs and validMessages stays empty; an
                    // empty raw table has the same effect. In both cases the pair is treated as
                    // valid below.
                    var matchedAka = templAKA.Where(a => a.classAKA == txtBx.Text && (dept.Contains(a.classType))).FirstOrDefault();
                    if (matchedAka != null)
                    {
                        if (matchedAka.classDataType == "DateTime")
                        {
                            foreach (DataRow dr in rawDataTable.AsEnumerable())
                            {
                                if (DateTime.TryParse(dr[cmbBx.Text].ToString(), out _))
                                {
                                    validMessages.Add(true);
                                }
                                else
                                {
                                    validMessages.Add(false);
                                }
                            }
                        }
                        else if (matchedAka.classDataType == "double")
                        {
                            foreach (DataRow dr in rawDataTable.AsEnumerable())
                            {
                                // Example: $12.50 becomes 12.50 and passes. A blank cell or N/A
                                // fails, and a single failure marks the whole column invalid.
                                if (double.TryParse(dr[cmbBx.Text].ToString().Replace("$", "").Trim(), out _))
                                {
                                    validMessages.Add(true);
                                }
                                else
                                {
                                    validMessages.Add(false);
                                }
                            }
                        }
                        else if (matchedAka.classDataType == "int")
                        {
                            foreach (DataRow dr in rawDataTable.AsEnumerable())
                            {
                                if (int.TryParse(dr[cmbBx.Text].ToString().Replace("$", "").Trim(), out _))
                                {
                                    validMessages.Add(true);
                                }
                                else
                                {
                                    validMessages.Add(false);
                                }
                            }
                        }
                        else
                        {
                            foreach (DataRow dr in rawDataTable.AsEnumerable())
                            {
                                if (!string.IsNullOrWhiteSpace(dr[cmbBx.Text].ToString()))
                                {
                                    validMessages.Add(true);
                                }
                                else
                                {
                                    validMessages.Add(false);
                                }
                            }
                        }
                    }
                    // A valid pair turns its raw column light green. One failing row is enough to
                    // reject the pair.
                    if (!validMessages.Contains(false))
                    {
                        // Removing a field from fieldNames shrinks the list in the rich text box, which
                        // shows the template fields still unmatched.
                        fieldNames.Remove(txtBx.Text);
                        dataGridViewRawData.Columns[cmbBx.Text].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        dataGridViewRawData.Columns[cmbBx.Text].DefaultCellStyle.BackColor = dataGridViewRawData.DefaultCellStyle.BackColor;
                        // On failure the column colour returns to the grid default and the
                        // sender's text is cleared, so the user must pick again.
                        MessageBox.Show("Some data for " + txtBx.Text + " from data source column '" + cmbBx.Text + "' is not valid. " +
                                        "Please make sure you have selected a valid column which has valid data.\n" +
                                        "Blank spaces in your spreadsheet will also cause this error.\n\n" +
                                        "Make sure there are no blank records.", "SOME DATA IS NOT VALID");
                        cmb.Text = "";
                        cmb.Text = string.Empty;
                    }

                }
            }

            // fieldNames starts with every template name and loses one for each valid pair. The
            // fields still left are listed here, one per line.
            this.richTextBox1.Text = string.Join("\n", fieldNames.ToArray());

        }

        private async void buttonGetFile_Click(object sender, EventArgs e)
        {
            // Starts the upload without awaiting it. GetProcessFile catches its own exceptions and
            // restores the form in its finally block.
            GetProcessFile();
        }

        /// <summary>
        /// Runs one upload in this order: get a file, process it off the UI thread, and try the
        /// universal fuel reader when the regular parser yields no fuel rows. It then shows either
        /// the setup panel or the results. filePath is filled when a downloaded report is picked
        /// from the grid built by ProcessLatestTransactions; an empty value means the user is asked
        /// for a file.
        /// </summary>
        private async void GetProcessFile(string filePath = "")
        {
            // RESULTS starts as an empty result so the finally block can read its fields even
            // after an early return or an exception.
            var RESULTS = new InvoiceReceipts.FILE_PROCESS_RESULTS();
            var PDF_UPLOAD = false;
            // Checkbox states are read once here. The worker completion in the finally block
            // reuses the IFTA-only value, so changing the box during the upload does not affect
            // this run.
            var ExpenseForIFTAOnly = checkBoxFuelIsNotForSettlements.Checked;
            var TestMode = checkBoxTestMode.Checked;
            var backColorFRM = this.BackColor;
            var origText = this.Text;
            try
            {
                buttonGetFile.Enabled = false;
                // buttonMatchCompleted_Click reprocesses the file held in
                // InvoiceReceipts.SpreadsheetFileCurrent, so the previous upload's file is cleared
                // before a new one is chosen.
                InvoiceReceipts.SpreadsheetFileCurrent = null;
                // These fields are shared state. dept is assigned only here and is also read by
                // CMB_ValueChanged, buttonMatchCompleted_Click and Get_Blank_Template_Click.
                dept = comboBoxSelectBrokerFactorFuel.Text;
                _MCNumber = comboBoxSpreadsheetMC.Text;
                _card_by = comboBoxSelectFuelCardProvider.Text;
                // The header takes the first word of the department. Example: Fuel Transactions
                // gives Fuel Spreadsheet Upload, and an empty department gives Spreadsheet Upload.
                labelDeptHeader.Text = (string.IsNullOrWhiteSpace(dept) ? "" : dept.Split(' ').First() + " ") + "Spreadsheet Upload";
                this.Opacity = 0.7;
                this.labelUploadInstructions.Visible = false;

                string factoringCompanyName = Helper.factoring_company.factorCompName;
                var PDF_UPDATE_COMPANIES = new List<string>();
                PDF_UPDATE_COMPANIES.Add($"{frmUploadSpreadsheetNew.PDF_UPDATE_COMPANIES.PHOENIX_CAPITAL}");
                PDF_UPDATE_COMPANIES.Add($"{frmUploadSpreadsheetNew.PDF_UPDATE_COMPANIES.LOVES_SOLUTIONS}");
                // PDF intake applies only to Factor Receipts, and only when the carrier's
                // factoring company name equals one of the names in the local list. Otherwise, or
                // when the typed confirmation is not given, the spreadsheet path below runs.
                if (dept == "Factor Receipts" && PDF_UPDATE_COMPANIES.Contains(factoringCompanyName))
                {
                    var agree = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("PDF", "UPLOAD DAILY FACTORING PAYMENTS", "Uploading factoring payments from a .pdf document", "Type 'PDF' here to continue", "", "");
                    if (agree.answer_ == "Yes")
                    {
                        this.BackColor = Color.Orange;
                        this.Text = "Uploading...";
                        if (factoringCompanyName == $"{frmUploadSpreadsheetNew.PDF_UPDATE_COMPANIES.PHOENIX_CAPITAL}")
                        {
                            // PDF_UPLOAD is set before awaiting so the finally block shows PDF
                            // Upload Processed instead of checking spreadsheet results. The upload
                            // list is then refreshed and the method returns, and the finally block
                            // still runs.
                            PDF_UPLOAD = true;
#pragma warning disable CS0618 // Type or member is obsolete
                         await  ELNEBEX.BusinessLogic.files.uploadSpreadsheetTemplates.GetPhoenixFunding("");
#pragma warning restore CS0618 // Type or member is obsolete
                            getUploadDateData();
                            return;
                        }
                        if (factoringCompanyName == $"{frmUploadSpreadsheetNew.PDF_UPDATE_COMPANIES.LOVES_SOLUTIONS}")
                        {
                            PDF_UPLOAD = true;
                            await ELNEBEX.BusinessLogic.files.uploadSpreadsheetTemplates.GetLovesFunding("");
                            getUploadDateData();
                            return;
                        }
                        if (factoringCompanyName == $"{frmUploadSpreadsheetNew.PDF_UPDATE_COMPANIES.INTEGRA_FUNDING}")
                        {
                            PDF_UPLOAD = true;
                            await ELNEBEX.BusinessLogic.files.uploadSpreadsheetTemplates.GetIntegraFunding("");
                            getUploadDateData();
                            return;
                        }
                    }
                }

                FileInfo file;


                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    file = new FileInfo(filePath);
                }
                else
                {
                    file = InvoiceReceipts.GetDataFile(null);
                }

                // A missing file ends the upload here. The finally block still resets the buttons
                // and captions.
                if (!file.Exists) return;
                this.BackColor = Color.Orange;
                this.Text = "Uploading...";
                // The processing call blocks on .Result inside Task.Run, so only a thread-pool
                // thread waits and the form stays responsive. The awaited task assigns RESULTS
                // before the next line reads it.
                await Task.Run(() => RESULTS = InvoiceReceipts.GET_FILE_PROCESSED(file, _MCNumber, _card_by, dept, null, time.getUserName(), TestMode, Helper.master_Drivers, ExpenseForIFTAOnly).Result);


                // The universal reader is tried only for fuel, and only when no DB-ready fuel
                // transactions came back. When it returns null, the regular result is kept along
                // with its setup flag and statement.
                if (dept == "Fuel Transactions" &&
                    (RESULTS.FUEL_TRANSACTIONS_ForDB == null || RESULTS.FUEL_TRANSACTIONS_ForDB.Count == 0))
                {
                    var fallbackResult = await TryUniversalFuelFallback(file, TestMode, ExpenseForIFTAOnly);
                    if (fallbackResult != null)
                    {
                        RESULTS = fallbackResult;
                    }
                }

                // When the file matches no saved template, both raw grids show the unmapped rows
                // and the mapping row is built. The method then leaves the setup panel on top, and
                // the user continues with the Match button.
                if (RESULTS.NeedsSetup)
                {
                    if (dept == "Fuel Transactions")
                    {
                        dataGridViewRawDataDisplay.DataSource = RESULTS.RawFuelData;
                        dataGridViewRawData.DataSource = RESULTS.RawFuelData;
                    }
                    else if (dept == "Factor Receipts")
                    {
                        dataGridViewRawDataDisplay.DataSource = RESULTS.RawFactorData;
                        dataGridViewRawData.DataSource = RESULTS.RawFactorData;
                    }
                    else if (dept == "Broker Receipts")
                    {
                        dataGridViewRawDataDisplay.DataSource = RESULTS.RawBrokerData;
                        dataGridViewRawData.DataSource = RESULTS.RawBrokerData;
                    }

                    // Called for its side effects: it lays out one text box and one combo box per
                    // template field in the setup panel.
                    var RawDataStatement = dtELNEBEXColumns(RESULTS.TableColumnList);
                    labelDeptHeader.Text = (string.IsNullOrWhiteSpace(dept) ? "" : dept.Split(' ').First() + " ") + "Spreadsheet Setup";
                    panelSpreadsheetSetupColumns.Visible = true;
                    panelSpreadsheetSetupColumns.BringToFront();
                    return;
                }

                // Fuel results fill the raw grids with the parsed rows and the card summary with
                // per-card totals. The summary, driver box and save button are shown only when a
                // summary came back.
                if (dept == "Fuel Transactions")
                {
                    dataGridViewRawDataDisplay.DataSource = RESULTS.RawFuelData2;
                    dataGridViewRawData.DataSource = RESULTS.RawFuelData2;
                    sfDataGridCardSummary.DataSource = RESULTS.FuelCardSummary;
                    FuelSummaryTableFormat();
                    if (RESULTS.FuelCardSummary != null)
                    {
                        sfDataGridCardSummary.Visible = true;
                        textBoxCardDriver.Visible = true;
                        buttonSaveAssignments.Visible = true;
                    }
                    else
                    {
                        sfDataGridCardSummary.Visible = false;
                        textBoxCardDriver.Visible = false;
                        buttonSaveAssignments.Visible = false;
                    }

                    if (RESULTS.RawFuelData2 != null)
                    {
                        dataGridViewRawDataDisplay.Visible = true;
                        dataGridViewRawData.Visible = true;
                    }
                    else
                    {
                        dataGridViewRawDataDisplay.Visible = false;
                        dataGridViewRawData.Visible = false;
                    }
                }
                else if (dept == "Factor Receipts")
                {
                    dataGridViewRawDataDisplay.DataSource = RESULTS.RawFactorData;
                    dataGridViewRawData.DataSource = RESULTS.RawFactorData;
                }
                else if (dept == "Broker Receipts")
                {
                    dataGridViewRawDataDisplay.DataSource = RESULTS.RawBrokerData;
                    dataGridViewRawData.DataSource = RESULTS.RawBrokerData;
                }

                // The mapping controls are rebuilt even after a successful import, so View Setup
                // shows the columns this file used. The department handler then refreshes the
                // last-update text.
                var PrevUploadStatement = dtELNEBEXColumns(RESULTS.TableColumnList);

                labelDeptHeader.Text = (string.IsNullOrWhiteSpace(dept) ? "" : dept.Split(' ').First() + " ") + "Spreadsheet Setup";
                comboBoxSelectBrokerFactorFuel_SelectedIndexChanged(comboBoxSelectBrokerFactorFuel, null);
                return;
            }
            catch (Exception exc)
            {
                labelDeptHeader.Text = "The transaction file could not be imported.";
                MessageBox.Show("ELNEBEX could not complete this transaction import.\n\n" + exc.Message, "Spreadsheet Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Sets the status line. For a non-PDF run, a null or empty raw list for the
                // department gives No Valid Transactions Were Found. Any ResultsStatement returned
                // by processing replaces that text.
                if (PDF_UPLOAD == false)
                {
                    if (dept == "Fuel Transactions")
                    {
                        if (RESULTS.RawFuelData == null || RESULTS.RawFuelData?.Count < 1)
                        {
                            labelDeptHeader.Text = "No Valid Transactions Were Found!";
                        }
                    }
                    if (dept == "Factor Receipts")
                    {
                        if (RESULTS.RawFactorData == null || RESULTS.RawFactorData?.Count < 1)
                        {
                            labelDeptHeader.Text = "No Valid Transactions Were Found!";
                        }
                    }
                    if (dept == "Broker Receipts")
                    {
                        if (RESULTS.RawBrokerData == null || RESULTS.RawBrokerData?.Count < 1)
                        {
                            labelDeptHeader.Text = "No Valid Transactions Were Found!";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(RESULTS.ResultsStatement))
                    {
                        labelDeptHeader.Text = RESULTS.ResultsStatement;
                    }
                }
                else
                {
                    labelDeptHeader.Text = "PDF Upload Processed";
                }
                this.buttonGetFile.Enabled = true;
                this.Opacity = 1;
                // Rerun so the save-assignments caption counts the cards in the new summary.
                textBoxCardDriver_Leave(this.textBoxCardDriver, null);
                buttonViewSetup.Visible = true;
                this.dataGridViewRawDataDisplay.EnableHeadersVisualStyles = false;
                this.dataGridViewRawDataDisplay.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.dataGridViewRawData.EnableHeadersVisualStyles = false;
                this.dataGridViewRawData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.dataGridViewRawData.BackgroundColor = this.dataGridViewRawDataDisplay.BackgroundColor = this.BackColor;
                if (dept == "Fuel Transactions")
                {
                    // For each summary card that already carries a driver number, the worker
                    // builds two requests 10 ms apart. The first is a remove request for the card
                    // under its recorded provider; the second is an add request under the provider
                    // chosen on this form.
                    if (RESULTS.FuelCardSummary?.Count > 0)
                    {
                        var bw1 = new BackgroundWorker();
                        bw1.DoWork += (s, ee) => {
                            foreach (var card in RESULTS.FuelCardSummary)
                            {
                                if (!string.IsNullOrWhiteSpace(card.DriverNumber))
                                {
                                    var remove = new assignOrRemoveCard("remove", card.DriverNumber, card.CardNumber, card.CardProvider);
                                    Thread.Sleep(10);
                                    var add = new assignOrRemoveCard("add", card.DriverNumber, card.CardNumber, _card_by);
                                }

                            }
                        };
                        // After the card loop, when the IFTA-only box was checked at the start,
                        // every expense key of the uploaded fuel transactions is removed from
                        // settlements.
                        bw1.RunWorkerCompleted += (s, ee) => {
                            var expenseKeys = RESULTS.FUEL_TRANSACTIONS_ForDB.Select(a => a.exp_key).ToList();
                            if (expenseKeys != null && expenseKeys.Count > 0)
                            {
                                if (ExpenseForIFTAOnly == true)
                                {
                                    InvoiceReceipts.REMOVE_FUEL_EXPENSES_FROM_SETTLEMENT(expenseKeys, ELNEBEX.BusinessLogic.time_settings.time.getUserName());
                                }
                            }
                        };

                        bw1.RunWorkerAsync();
                        // The DoEvents loop keeps the form painting while this finally block waits
                        // for the worker. As a result, the saved banner appears only after both
                        // worker steps have ended.
                        while (bw1.IsBusy)
                        {
                            Application.DoEvents();
                        }
                    }

                }

                // Shows the saved banner in green for three seconds, then restores the colour and
                // caption captured before the upload.
                this.Text = "SAVED!!!";
                this.BackColor = Color.LightGreen;

                await Task.Delay(3000);
                this.BackColor = backColorFRM;
                this.Text = origText;
            }
        }

        /// <summary>
        /// Shows the ELNEBEX template columns and adds a ComboBox for each of them, so the user
        /// can select the spreadsheet column that holds the matching data.
        /// </summary>
        private DataTable dtELNEBEXColumns(List<string> columns)
        {
            var dtRes = new DataTable();
            // A null or empty list returns an empty table and leaves the setup controls as they
            // were.
            if (columns == null || columns?.Count < 1) return dtRes;
            for (int i = 0; i < columns.Count; i++)
            {
                // The table has one row holding the template field names in columns Column0
                // onward. It feeds a grid that is hidden at the end, while the text boxes show the
                // same names.
                dtRes.Columns.Add(string.Format("Column{0}", i), typeof(string));
            }
            dtRes.Rows.Add(columns.ToArray());
            dataGridViewSpreadsheetColumns.DataSource = dtRes;
            dataGridViewSpreadsheetColumns.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewSpreadsheetColumns.ColumnHeadersVisible = false;
            dataGridViewSpreadsheetColumns.RowHeadersVisible = false;

            // The raw grid is bound to InvoiceReceipts.RawDataDataTable. CMB_ValueChanged reads
            // this grid's DataSource back to validate the user's choices.
            dataGridViewRawData.DataSource = InvoiceReceipts.RawDataDataTable;


            var first_left = this.dataGridViewSpreadsheetColumns.Left;
            var cmbCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<ComboBox>().ToList();
            var txtBxCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<TextBox>().ToList();
            // Existing pairs are hidden and blanked first, so pairs beyond the current field count
            // stay out of view.
            foreach (var cmbCtrl in cmbCtrls)
            {
                cmbCtrl.Visible = false;
                cmbCtrl.Text = "";
            }
            foreach (var txtBxCtrl in txtBxCtrls)
            {
                txtBxCtrl.Visible = false;
                txtBxCtrl.Text = "";
            }
            // One pair is placed per field, each 87 px wide and 89 px right of the previous one.
            // The combo sits on label6's row and the text box 27 px above it; for example, field 3
            // sits at first_left + 267. New pairs are added when none exist, when the combo at
            // that index is not named cmb{i}, or when the index passes the existing count.
            // Otherwise the pair at that index is reused and relabelled.
            for (int i = 0; i < columns.Count; i++)
            {
                int wid = 87;
                if (cmbCtrls.Count < 1 || (i + 1 <= cmbCtrls.Count && cmbCtrls[i].Name != $"cmb{i}"))
                {
                    panelSpreadsheetSetupColumns.Controls.Add(new System.Windows.Forms.ComboBox
                    {
                        Name = string.Format("cmb{0}", i),
                        Width = wid,
                        Visible = true,
                        Location = new Point(first_left, label6.Top)
                    });
                    panelSpreadsheetSetupColumns.Controls.Add(new System.Windows.Forms.TextBox
                    {
                        Name = string.Format("txt{0}", i),
                        Width = wid,
                        Visible = true,
                        Location = new Point(first_left, label6.Top - 27),
                        Text = columns[i],
                        Enabled = false
                    });
                }
                else if (cmbCtrls.Count > 0 && cmbCtrls.Count < columns.Count && i + 1 > cmbCtrls.Count)
                {
                    panelSpreadsheetSetupColumns.Controls.Add(new ComboBox
                    {
                        Name = string.Format("cmb{0}", i),
                        Width = wid,
                        Visible = true,
                        Location = new Point(first_left, label6.Top)
                    });
                    panelSpreadsheetSetupColumns.Controls.Add(new TextBox
                    {
                        Name = string.Format("txt{0}", i),
                        Width = wid,
                        Visible = true,
                        Location = new Point(first_left, label6.Top - 27),
                        Text = columns[i],
                        Enabled = false
                    });
                }
                else
                {
                    cmbCtrls[i].Visible = true;
                    txtBxCtrls[i].Visible = true;
                    txtBxCtrls[i].Text = columns[i];
                }
                first_left += wid + 2;
            }
            // Every combo in the panel, hidden ones included, gets the raw column names. Its field
            // name is read from the text box whose name ends with the same index, and that name is
            // used for its tooltip.
            foreach (ComboBox cmb in panelSpreadsheetSetupColumns.Controls.OfType<ComboBox>())
            {
                {
                    cmb.Items.Clear();
                    cmb.Items.AddRange(InvoiceReceipts.RawDataColumnList.ToArray());
                    cmb.DropDownWidth = 200;
                    string columnAffected = panelSpreadsheetSetupColumns.Controls.OfType<TextBox>()
                        .Where(a => a.Name.EndsWith(cmb.Name.Replace("cmb", "")))
                        .First().Text;
                    if (Controls.OfType<System.Windows.Forms.ToolTip>()
                        .Where(a => a.GetToolTip(cmb).Contains(columnAffected)).Count() < 1)
                    {
                        System.Windows.Forms.ToolTip tt1 = new System.Windows.Forms.ToolTip();
                        tt1.InitialDelay = 0;
                        tt1.AutoPopDelay = 5000;
                        tt1.ToolTipTitle = columnAffected;
                        tt1.SetToolTip(cmb, $"Select the column that has data \nmatching {columnAffected} Column \nfrom the Spreadsheet columns below");
                    }
                }
                // CMB_ValueChanged is attached only after the item list has been filled.
                cmb.SelectedValueChanged += new System.EventHandler(this.CMB_ValueChanged);
            }
            this.dataGridViewSpreadsheetColumns.Visible = false;
            return dtRes;
        }

        /// <summary>
        /// Styles the card-summary grid by column name. Only DriverNameExt is editable and shaded
        /// orange; a driver number typed there is handled by
        /// sfDataGridCardSummary_CurrentCellEndEdit. With no columns bound, only the fill mode is
        /// set.
        /// </summary>
        private void FuelSummaryTableFormat()
        {
            var sfDataGrid = sfDataGridCardSummary;
            sfDataGrid.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
            if (sfDataGrid != null && sfDataGrid.Columns.Count > 0)
            {
                // HadDriver stays bound but hidden. sfDataGrid_QueryRowStyle still reads it
                // alongside HasDriver to colour the rows.
                sfDataGrid.Columns["DriverNumber"].Visible = false;
                sfDataGrid.Columns["HadDriver"].Visible = false;
                sfDataGrid.Columns["DriverName"].Visible = false;

                sfDataGrid.Columns["CardProvider"].Width = 135;
                sfDataGrid.Columns["CardProvider"].HeaderText = "Card Provider";
                sfDataGrid.Columns["CardProvider"].AllowHeaderTextWrapping = true;
                sfDataGrid.Columns["CardProvider"].HeaderStyle.BackColor = appColors.lightNavy2;
                sfDataGrid.Columns["CardProvider"].HeaderStyle.TextColor = appColors.lightLightGrayText;
                sfDataGrid.Columns["CardProvider"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;

                sfDataGrid.Columns["CardNumber"].Width = 65;
                sfDataGrid.Columns["CardNumber"].HeaderText = "Card Number";
                sfDataGrid.Columns["CardNumber"].AllowHeaderTextWrapping = true;
                sfDataGrid.Columns["CardNumber"].HeaderStyle.BackColor = appColors.lightNavy2;
                sfDataGrid.Columns["CardNumber"].HeaderStyle.TextColor = appColors.lightLightGrayText;
                sfDataGrid.Columns["CardNumber"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
                sfDataGrid.Columns["CardNumber"].CellStyle.HorizontalAlignment = HorizontalAlignment.Center;

                sfDataGrid.Columns["TransactionsTotalAmount"].Width = 85;
                sfDataGrid.Columns["TransactionsTotalAmount"].HeaderText = "Total Amount";
                sfDataGrid.Columns["TransactionsTotalAmount"].AllowHeaderTextWrapping = true;
                sfDataGrid.Columns["TransactionsTotalAmount"].Format = "C2";
                sfDataGrid.Columns["TransactionsTotalAmount"].HeaderStyle.BackColor = appColors.lightNavy2;
                sfDataGrid.Columns["TransactionsTotalAmount"].HeaderStyle.TextColor = appColors.lightLightGrayText;

                sfDataGrid.Columns["HasDriver"].Width = 60;
                sfDataGrid.Columns["HasDriver"].HeaderText = "Driver Assigned";
                sfDataGrid.Columns["HasDriver"].AllowHeaderTextWrapping = true;
                sfDataGrid.Columns["HasDriver"].HeaderStyle.BackColor = appColors.lightNavy2;
                sfDataGrid.Columns["HasDriver"].HeaderStyle.TextColor = appColors.lightLightGrayText;

                sfDataGrid.Columns["DriverNameExt"].HeaderText = "Driver Name";
                sfDataGrid.Columns["DriverNameExt"].AllowHeaderTextWrapping = true;
                sfDataGrid.Columns["DriverNameExt"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;
                sfDataGrid.Columns["DriverNameExt"].HeaderStyle.BackColor = appColors.lightNavy2;
                sfDataGrid.Columns["DriverNameExt"].HeaderStyle.TextColor = appColors.lightLightGrayText;

                sfDataGrid.BackColor = appColors.lightLightGrayText;

                sfDataGrid.AllowEditing = true;
                // Any failure while setting up the DriverNameExt and DriverNameForDisplay columns
                // is ignored, and the editing rules below still run.
                try
                {
                    sfDataGrid.Columns["DriverNameExt"].AllowEditing = true;
                    sfDataGrid.Columns["DriverNameExt"].HeaderText = "Assign To Driver#";
                    sfDataGrid.Columns["DriverNameExt"].Width = sfDataGridCardSummary.Columns["HasDriver"].Width;
                    sfDataGrid.Columns["DriverNameForDisplay"].AllowEditing = false;
                    sfDataGrid.Columns["DriverNameForDisplay"].HeaderText = "Driver Info (If Red, please assign)";
                    sfDataGrid.Columns["DriverNameForDisplay"].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;
                    sfDataGrid.Columns["DriverNameForDisplay"].AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
                }
                catch
                {
                }
                // The last pass makes every column read-only except DriverNameExt.
                foreach (Syncfusion.WinForms.DataGrid.GridColumn column in sfDataGrid.Columns)
                {
                    if (column.MappingName == "DriverNameExt")
                    {
                        column.AllowEditing = true;
                        column.CellStyle.BackColor = Color.Orange;
                    }
                    else
                    {
                        column.AllowEditing = false;
                    }
                }
            }
        }

        private void GET_FILE_AND_READ()
        {
        }

        /// <summary>
        /// Turns the setup panel's pairs into template rows, checks the department's required
        /// fields, saves the rows to tblSpreadsheetKnownFields and reprocesses the current file
        /// with them. When required fields are missing, their combo boxes turn red, the message is
        /// shown and the method stops before anything is saved.
        /// </summary>
        private async void buttonMatchCompleted_Click(object sender, EventArgs e)
        {
            var RESULTS = new InvoiceReceipts.FILE_PROCESS_RESULTS();
            var templateSourceRelationship = new List<TemplateSourceRelationship>();
            var templAKA = InvoiceReceipts.SortBases();
            _card_by = comboBoxSelectFuelCardProvider.Text;
            var templFields = new List<string>();
            var expectedBrokerFields = new List<string>() { "Load Number", "Invoice Number", "Broker", "Invoice Age", "Date Paid", "Amount Paid" };
            var expectedFactorFields = new List<string>() { "Load Number", "Invoice Number", "Broker", "Date Paid", "Fee Amount", "Net Amount Paid" };
            var expectedFuelFields = new List<string>() { "Date", "Time", "Card Number", "Vendor Name", "Vendor City", "Vendor State", "Fuel Galons", "Fuel Dollars" };
            var DatePaid_Column_Checked = checkBoxNoDatePaidColumn.Checked;
            string invoiceSavePrefix = $"{comboBoxSelectFuelCardProvider.Text}";
            string invoiceSuffix = $"_";
            // The template name is the provider text, an underscore and the tick count; for factor
            // and broker files it is Factor_ or Broker_ plus the ticks. All rows saved together
            // share this name and one submission time.
            string invoiceSave = $"{invoiceSavePrefix}{invoiceSuffix}{DateTime.Now.Ticks.ToString()}";

            DateTime tempDateTime = DateTime.Now;
            // Only controls named txt or cmb followed by digits take part. The RichTextBox does
            // not derive from TextBox, so it is not picked up.
            var txtCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<TextBox>().Where(a => System.Text.RegularExpressions.Regex.IsMatch(a.Name, @"(txt)+[0-9]{1,}")).ToList();
            var cmbCtrls = this.panelSpreadsheetSetupColumns.Controls.OfType<ComboBox>().Where(a => System.Text.RegularExpressions.Regex.IsMatch(a.Name, @"(cmb)+[0-9]{1,}")).ToList();

            string dept_name = "";
            if (dept == "Fuel Transactions")
            {
                dept_name = "Fuel";
                invoiceSavePrefix = $"{comboBoxSelectFuelCardProvider.Text}";
                invoiceSave = $"{invoiceSavePrefix}{invoiceSuffix}{tempDateTime.Ticks.ToString()}";
            }
            else if (dept == "Factor Receipts")
            {
                dept_name = "Factor";
                invoiceSavePrefix = "Factor_";
                invoiceSave = $"{invoiceSavePrefix}{tempDateTime.Ticks.ToString()}";
            }
            else if (dept == "Broker Receipts")
            {
                dept_name = "Broker";
                invoiceSavePrefix = "Broker_";
                invoiceSave = $"{invoiceSavePrefix}{tempDateTime.Ticks.ToString()}";
            }

            for (int i = 0; i < txtCtrls.Count(); i++)
            {
                TextBox txtBx = txtCtrls.Where(a => a.Name == $"txt{i}").FirstOrDefault();
                ComboBox cmbBx = cmbCtrls.Where(a => a.Name == $"cmb{i}").FirstOrDefault();

                // A pair counts only when the combo text is one of its items, so typed text that
                // names no raw column is ignored. The template field is stored under its class
                // name from the alias table for the matching class type, or as an empty string
                // when none is found.
                if (cmbBx != null && !string.IsNullOrWhiteSpace(cmbBx.Text) && cmbBx.Items.Contains(cmbBx.Text))
                {
                    var templateField = txtBx.Text;
                    string sourceField = cmbBx.Text;
                    templFields.Add(templateField);
                    string templateFieldName = "";
                    if (dept == "Fuel Transactions")
                    {
                        templateFieldName = templAKA.Where(a => a.classAKA == templateField && a.classType == "Fuel").Select(a => a.className).FirstOrDefault() ?? "";
                    }
                    else if (dept == "Factor Receipts")
                    {
                        templateFieldName = templAKA.Where(a => a.classAKA == templateField && a.classType == "Factor").Select(a => a.className).FirstOrDefault() ?? "";
                    }
                    else if (dept == "Broker Receipts")
                    {
                        templateFieldName = templAKA.Where(a => a.classAKA == templateField && a.classType == "Broker").Select(a => a.className).FirstOrDefault() ?? "";
                    }
                    // The ID of -1 exists only in the object. The INSERT passes NULL, so the
                    // database assigns the key.
                    templateSourceRelationship.Add(new TemplateSourceRelationship { SpreadsheetKnownFieldsID = -1, Template = invoiceSave, TemplateField = templateFieldName, SourceField = sourceField, Dept = dept_name, submissionTime = tempDateTime });
                }
            }
            var FuelCardLimitParams = new List<ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.FuelCardParameters>();
            var TableDataRaw = InvoiceReceipts.RawDataDataTable;
            if (dept == "Fuel Transactions")
            {
                // The required-fields object is filled through its string indexer, and names it
                // rejects are ignored by the empty catch. isMissing is non-empty while any
                // required field is absent.
                FUEL_REQUIREDS requiredFuelFields = new FUEL_REQUIREDS();
                foreach (string ffAka in templFields)
                {
                    // Names become indexer keys by dropping " &" and turning spaces into
                    // underscores; for example, "Vendor City" becomes "Vendor_City".
                    if (expectedFuelFields.Contains(ffAka))
                    {
                        try
                        {
                            requiredFuelFields[ffAka.Replace(" &", "").Replace(" ", "_")] = ffAka;
                        }
                        catch
                        {
                        }
                    }
                }

                if (requiredFuelFields.isMissing != "")
                {
                    foreach (ComboBox cmb in cmbCtrls)
                    {
                        cmb.BackColor = System.Drawing.Color.White;
                    }
                    // The red marks rely on text boxes and combo boxes sharing indexes, because
                    // they were added to the panel in pairs.
                    foreach (string missingField in requiredFuelFields.MissingFields)
                    {
                        for (int i = 0; i < txtCtrls.Count; i++)
                        {
                            if (txtCtrls[i].Text == missingField)
                            {
                                cmbCtrls[i].BackColor = System.Drawing.Color.Red;
                            }
                        }
                    }

                    MessageBox.Show(requiredFuelFields.isMissing);
                    return;
                }

                // Card parameters are read up to twice. If the list is still empty, the user is
                // asked to retry and nothing is saved.
                if (FuelCardLimitParams.Count() < 1)
                {
                    FuelCardLimitParams = DBtoCardParameters();
                }
                if (FuelCardLimitParams.Count() < 1)
                {
                    FuelCardLimitParams = DBtoCardParameters();
                }

                if (FuelCardLimitParams.Count() < 1)
                {
                    MessageBox.Show("Please try again...", "MATCHING NOT COMPLETED");
                    return;
                }

                var keys = new List<string>();
                var exceptionKeys = new List<string>();
                // Each raw cell equal to a parameter's ExpenseCode, either exactly or ignoring
                // case, adds its column name to keys. When the hits reach the row count, the
                // column hit most often becomes the TransactionDescription source. Example: 40
                // rows with 38 hits in column Item and 3 in Notes give 41 keys, and Item is chosen
                // because the duplicate counts are sorted in descending order.
                foreach (DataRow Drow in TableDataRaw.AsEnumerable())
                {
                    foreach (DataColumn Dcolumn in TableDataRaw.Columns)
                    {
                        if (FuelCardLimitParams.Where(a => a.ExpenseCode == Drow[Dcolumn.ColumnName].ToString()).Count() > 0)
                        {
                            if (Drow[Dcolumn.ColumnName] != null)
                            {
                                keys.Add(Dcolumn.ColumnName);
                            }
                            else
                            {
                                exceptionKeys.Add(Dcolumn.ColumnName);
                            }

                        }
                        else if (FuelCardLimitParams.Where(a => a.ExpenseCode != null && a.ExpenseCode.ToLower() == Drow[Dcolumn.ColumnName].ToString().ToLower()).Count() > 0)
                        {
                            if (Drow[Dcolumn.ColumnName] != null)
                            {
                                keys.Add(Dcolumn.ColumnName);
                            }
                            else
                            {
                                exceptionKeys.Add(Dcolumn.ColumnName);
                            }
                        }
                    }
                }
                if (keys.Count >= TableDataRaw.Rows.Count)
                {
                    var duplicateColumn = InvoiceReceipts.FindDuplicateLinQList(keys.ToArray(), 0).OrderByDescending(a => a.Count).ToList();
                    templateSourceRelationship.Add(new TemplateSourceRelationship { SpreadsheetKnownFieldsID = -1, Template = invoiceSave, TemplateField = "TransactionDescription", SourceField = duplicateColumn[0].Title, Dept = "Fuel", submissionTime = tempDateTime });
                }
            }
            else if (dept == "Broker Receipts")
            {
                var InvoiceExpectedFields = templFields.Where(a => a == "Load Number" || a == "Invoice Number").Count();
                var BrokerExpectedFields = templFields.Where(a => a == "Broker").Count();
                var AgeExpectedFields = templFields.Where(a => a == "Invoice Age" || a == "Date Paid").Count();
                var AmountExpectedFields = templFields.Where(a => a == "Amount Paid").Count();

                BROKER_REQUIREDS requiredBrokerFields = new BROKER_REQUIREDS();

                foreach (string ffAka in templFields)
                {
                    if (expectedBrokerFields.Contains(ffAka))
                    {
                        try
                        {
                            requiredBrokerFields[ffAka.Replace(" ", "_")] = ffAka;
                        }
                        catch
                        {
                        }
                    }
                }

                if (requiredBrokerFields.isMissing != "")
                {
                    foreach (ComboBox cmb in cmbCtrls)
                    {
                        cmb.BackColor = System.Drawing.Color.White;
                    }
                    foreach (string missingField in requiredBrokerFields.MissingFields)
                    {
                        for (int i = 0; i < txtCtrls.Count; i++)
                        {
                            if (txtCtrls[i].Text == missingField)
                            {
                                cmbCtrls[i].BackColor = System.Drawing.Color.Red;
                            }
                        }
                    }
                    MessageBox.Show(requiredBrokerFields.isMissing);
                    return;
                }
            }
            else if (dept == "Factor Receipts")
            {
                FACTOR_REQUIREDS requiredFactorFields = new FACTOR_REQUIREDS();

                foreach (string ffAka in templFields)
                {
                    if (expectedFactorFields.Contains(ffAka))
                    {
                        try
                        {
                            requiredFactorFields[ffAka.Replace(" ", "_")] = ffAka;
                        }
                        catch
                        {
                        }
                    }
                }

                if (requiredFactorFields.isMissing != "")
                {
                    foreach (ComboBox cmb in cmbCtrls)
                    {
                        cmb.BackColor = System.Drawing.Color.White;
                    }
                    foreach (string missingField in requiredFactorFields.MissingFields)
                    {
                        for (int i = 0; i < txtCtrls.Count; i++)
                        {
                            if (txtCtrls[i].Text == missingField)
                            {
                                cmbCtrls[i].BackColor = System.Drawing.Color.Red;
                            }
                        }
                    }

                    // For factor files with No Date Paid Column checked, a missing Date Paid on
                    // its own is accepted: its combo box goes back to white and saving continues.
                    // Any other missing field shows the message and stops.
                    if (DatePaid_Column_Checked == true && requiredFactorFields.MissingFields.Count == 1 && requiredFactorFields.MissingFields[0] == "Date Paid")
                    {
                        var Date_Paid_TXT = txtCtrls.Where(a => a.Text == "Date Paid").Select(a => a.Name).FirstOrDefault();
                        if (Date_Paid_TXT != null)
                        {
                            var cmbToColor = cmbCtrls.Where(a => a.Name.EndsWith("cmb" + Date_Paid_TXT.Replace("txt", ""))).FirstOrDefault();
                            if (cmbToColor != null)
                            {
                                cmbToColor.BackColor = System.Drawing.Color.White;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(requiredFactorFields.isMissing);
                        return;
                    }
                }
            }


            // Rows are saved only when more than two pairs were collected; with two or fewer,
            // nothing is stored and no message is shown. After saving, NEW_SPREADSHEET_COLUMNS
            // holds the pairs, and the current file is processed again using the checkbox values
            // at this moment.
            if (templateSourceRelationship.Count > 2)
            {
                NEW_SPREADSHEET_COLUMNS = templateSourceRelationship;
                DapperAccess.updateDataWithParamsMySQL
                    ("INSERT INTO tblSpreadsheetKnownFields (SpreadsheetKnownFieldsID,Template,TemplateField,SourceField,Dept,submissionTime) " +
                     "VALUES(NULL,@Template,@TemplateField,@SourceField,@Dept,@submissionTime)", templateSourceRelationship, "");

                //EXTRACT DATA WITH NEW SETTINGS
                RESULTS = new InvoiceReceipts.FILE_PROCESS_RESULTS();
                await Task.Run(() => RESULTS = InvoiceReceipts.GET_FILE_PROCESSED(InvoiceReceipts.SpreadsheetFileCurrent, _MCNumber, _card_by, dept, null, time.getUserName(), checkBoxTestMode.Checked, Helper.master_Drivers, checkBoxFuelIsNotForSettlements.Checked).Result);

                // The driver box is reset and its Leave handler rerun to refresh the assignment
                // caption.
                textBoxCardDriver.Text = "--Select Driver Name Here--";
                textBoxCardDriver_Leave(this.textBoxCardDriver, null);
            }
        }

        /// <summary>
        /// View Setup reopens the mapping panel as the last upload left it; Close only hides the
        /// panel and keeps its choices.
        /// </summary>
        private void buttonViewSetup_Click(object sender, EventArgs e)
        {
            panelSpreadsheetSetupColumns.Visible = true;
            panelSpreadsheetSetupColumns.BringToFront();
        }

        private void buttonCloseSetup_Click(object sender, EventArgs e)
        {
            panelSpreadsheetSetupColumns.Visible = false;
        }

        /// <summary>
        /// Renames buttons after the first word of the department and shows the fuel or factor
        /// controls. It also fills the last-update text from the database for the MC number in the
        /// combo box. Example: Factor Receipts gives Factor, so the file button reads Get Factor
        /// Transactions File.
        /// </summary>
        private void comboBoxSelectBrokerFactorFuel_SelectedIndexChanged(object sender, EventArgs e)
        {
            string _MCNumber = comboBoxSpreadsheetMC.Text.Trim();
            bool fuelBool = false;
            bool factorBool = false;
            string _SelectedDept = comboBoxSelectBrokerFactorFuel.Text ?? "";
            string _SelectedFormat = string.IsNullOrWhiteSpace(_SelectedDept) ? "" : " " + _SelectedDept.Split(' ')[0];
            string latestUploadText = "";
            buttonViewSetup.Text = $"View{_SelectedFormat} Setup Screen";
            buttonGetFile.Text = $"Get{_SelectedFormat} Transactions File";
            buttonGetBlankTemplate.Text = $"Get Blank{_SelectedFormat} Template";

            labelSpreadsheetMC.Visible = comboBoxSpreadsheetMC.Visible = true;

            if (_SelectedFormat.Contains("Factor") || _SelectedFormat.Contains("Broker"))
            {
                // Factor and broker dates use the latest receipt date that is not after today.
                // With no row, 0001-01-01 is parsed instead; the replacement just before the label
                // is set turns its formatted text 01/01/0001 into None.
                var latestFactorUpdateDate = $@"SELECT LoadFactoredAmountReceiptDate AS _Date FROM tblLoads1 WHERE LoadThisCo = '{SqlText(_MCNumber)}' AND LoadFactoredAmountReceiptDate IS NOT NULL AND LoadFactoredAmountReceiptDate <= CURDATE() ORDER BY LoadFactoredAmountReceiptDate DESC LIMIT 1";
                var latestBrokerUpdateDate = $@"SELECT LoadBrokerAmountReceiptDate AS _Date FROM tblLoads1 WHERE LoadThisCo = '{SqlText(_MCNumber)}' AND LoadBrokerAmountReceiptDate IS NOT NULL AND LoadBrokerAmountReceiptDate <= CURDATE() ORDER BY LoadBrokerAmountReceiptDate DESC LIMIT 1";
                var factorDt = DapperAccess.dt_getMySQL(latestFactorUpdateDate, "");
                var brokerDt = DapperAccess.dt_getMySQL(latestBrokerUpdateDate, "");
                latestUploadText = $"Last Factor Receipts Update: {DateTime.Parse((factorDt.Rows.Count == 1 && !string.IsNullOrWhiteSpace(factorDt.Rows[0]["_Date"].ToString())) ? factorDt.Rows[0]["_Date"].ToString() : "0001-01-01"):MM/dd/yyyy}\n" +
                    $"Last Broker Receipts Update: {DateTime.Parse((brokerDt.Rows.Count == 1 && !string.IsNullOrWhiteSpace(brokerDt.Rows[0]["_Date"].ToString())) ? brokerDt.Rows[0]["_Date"].ToString() : "0001-01-01"):MM/dd/yyyy}";
            }

            if (_SelectedFormat.Contains("Fuel"))
            {
                fuelBool = true;
                var latestFuelUpdateDateDT = DapperAccess.dt_getMySQL($@"SELECT submittedDateTime AS _Date FROM tblExpensesMain WHERE MC_Number = '{SqlText(_MCNumber)}' AND DATE(submittedDateTime) <= CURDATE() ORDER BY submittedDateTime DESC LIMIT 1", "");
                // For fuel, the latest submission time is shown to the second. When no row is
                // found, the parsed date is 1 January of year 1, which falls before year 2 and
                // shows as None.
                DateTime lastFuelUpdateDateDT = DateTime.Parse((latestFuelUpdateDateDT.Rows.Count == 1 && !string.IsNullOrWhiteSpace(latestFuelUpdateDateDT.Rows[0]["_Date"].ToString())) ? latestFuelUpdateDateDT.Rows[0]["_Date"].ToString() : "0001-01-01");
                latestUploadText = "Last Fuel Transactions Update:\n" + ((lastFuelUpdateDateDT < new DateTime(2, 1, 1)) ? "None" : lastFuelUpdateDateDT.ToString("MM/dd/yyyy HH:mm:ss"));
            }
            else if (_SelectedFormat.Contains("Factor"))
            {
                factorBool = true;
            }
            labelSpreadsheetCardProvider.Visible = comboBoxSelectFuelCardProvider.Visible = fuelBool;
            labelSelectFuelQuarter.Visible = comboBoxSelectFuelQuarter.Visible = fuelBool;

            if (_SelectedFormat.Contains("Factor"))
            {
                dataGridViewFactoredDates.DataSource = null;
                // Lists each factored date since 1 January of the previous year with its total
                // amount and load count, newest first. The yyyy-01-01 format keeps only the year
                // of today minus one, so in year Y the range starts on the first day of Y-1.
                var factoredDates = DapperAccess.dt_getMySQL($"SELECT LoadFactoredDate AS Factored, SUM(LoadFactoredAmount) AS _Amount,COUNT(LoadFactoredAmount) AS _Count FROM tblLoads1 WHERE LoadThisCo = '{SqlText(_MCNumber)}' AND LoadFactoredDate >= '{DateTime.Today.AddYears(-1):yyyy-01-01}' GROUP BY LoadFactoredDate ORDER BY LoadFactoredDate DESC", "");
                dataGridViewFactoredDates.DataSource = factoredDates;
                dataGridViewFactoredDates.EnableHeadersVisualStyles = false;
                this.dataGridViewFactoredDates.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.dataGridViewFactoredDates.RowHeadersVisible = false;
                dataGridViewFactoredDates.Columns["_Amount"].DefaultCellStyle.Alignment = dataGridViewFactoredDates.Columns["_Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewFactoredDates.Columns["_Amount"].DefaultCellStyle.Format = "C2";

                dataGridViewFactoredDates.Columns["_Count"].DefaultCellStyle.Alignment = dataGridViewFactoredDates.Columns["_Count"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewFactoredDates.Columns["_Count"].FillWeight = 50;
                checkBoxNoDatePaidColumn.Checked = false;
            }
            // The factor-only controls, including the No Date Paid Column box, are shown only for
            // Factor Receipts.
            dataGridViewFactoredDates.Visible = factorBool;
            checkBoxNoDatePaidColumn.Visible = factorBool;
            label2.Visible = dateTimePicker1.Visible = factorBool;
            latestUploadText = latestUploadText.Replace("01/01/0001", "None");
            labelLastUpdateText.Text = latestUploadText;
        }

        /// <summary>
        /// Downloads the blank template for dept, which GetProcessFile sets. A background worker
        /// does the download while the DoEvents loop keeps the form responsive. The button shows a
        /// progress caption while disabled and is restored in finally.
        /// </summary>
        private void Get_Blank_Template_Click(object sender, EventArgs e)
        {
            var buttonSender = (Button)sender;
            var _SelectedDept = dept;
            var _SelectedFormat = string.IsNullOrWhiteSpace(_SelectedDept) ? "" : " " + _SelectedDept.Split(' ')[0];
            var defaultButtonText = $"Get Blank{_SelectedFormat} Template";
            var originalButtonText = buttonGetBlankTemplate.Text;
            buttonGetBlankTemplate.Text = "Getting the spreadsheet...";
            var originalButtonBackColor = buttonGetBlankTemplate.BackColor;
            buttonGetBlankTemplate.Enabled = false;
            try
            {
                if (dept == "Fuel Transactions")
                {
                    try
                    {
                        var quarterText = comboBoxSelectFuelQuarter.Text;
                        if (!string.IsNullOrWhiteSpace(quarterText) && comboBoxSelectFuelQuarter.Items.Contains(comboBoxSelectFuelQuarter.Text))
                        {
                            // The quarter text splits on a space or underscore and becomes the
                            // first day of the quarter's last month. Example: Q3_Y gives Y-09-01
                            // (3 × 3 = 9, padded by 0#), and Q1_Y gives Y-03-01. Text not in the
                            // quarter list is ignored, and failures in this branch are swallowed.
                            var splitThis = quarterText.Split(new string[] { " ", "_" }, StringSplitOptions.None);
                            if (splitThis.Length > 1)
                            {
                                var dateToDetermineQuarter = $"{splitThis[1]}-{(int.Parse(splitThis[0].Replace("Q", "")) * 3).ToString("0#")}-01";
                                var bwTemplate = new BackgroundWorker();
                                bwTemplate.DoWork += (s, ee) => {
                                    templates.getFuelTemplate(dateToDetermineQuarter, "Fuel");
                                };
                                bwTemplate.RunWorkerCompleted += (s, ee) => {
                                };

                                bwTemplate.RunWorkerAsync();
                                while (bwTemplate.IsBusy)
                                {
                                    Application.DoEvents();
                                }
                            }

                        }

                    }
                    catch
                    {
                    }
                }


                else if (dept == "Factor Receipts")
                {
                    var bwTemplate = new BackgroundWorker();
                    bwTemplate.DoWork += (s, ee) => {
                        templates.getFactoringFundingTemplate(null, "Factoring Template");
                    };
                    bwTemplate.RunWorkerCompleted += (s, ee) => {
                    };

                    bwTemplate.RunWorkerAsync();
                    while (bwTemplate.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
                else if (dept == "Broker Receipts")
                {
                    var bwTemplate = new BackgroundWorker();
                    bwTemplate.DoWork += (s, ee) => {
                        templates.getBrokerFundingTemplate(null, "Broker Template");
                    };
                    bwTemplate.RunWorkerCompleted += (s, ee) => {
                    };

                    bwTemplate.RunWorkerAsync();
                    while (bwTemplate.IsBusy)
                    {
                        Application.DoEvents();
                    }
                }
            }
            finally
            {
                buttonGetBlankTemplate.Enabled = true;
                buttonGetBlankTemplate.Text = originalButtonText;
            }
        }

        /// <summary>
        /// Double-clicking the label toggles the test-mode box's visibility; the box keeps its
        /// checked value.
        /// </summary>
        private void labelELNEBEX_DoubleClick(object sender, EventArgs e)
        {
            if (checkBoxTestMode.Visible)
            {
                checkBoxTestMode.Visible = false;
            }
            else
            {
                checkBoxTestMode.Visible = true;
            }
        }

        /// <summary>
        /// Colours card-summary rows. On first use it also moves the summary grid to the raw grid's
        /// top and height, and shrinks the raw grid so it stops 20 px left of the summary. The card
        /// label, driver box and save button are stacked beside it, 5 px apart.
        /// </summary>
        private void sfDataGrid_QueryRowStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventArgs e)
        {
            var sfDataGrid = sender as Syncfusion.WinForms.DataGrid.SfDataGrid;
            if (sfDataGrid == sfDataGridCardSummary)
            {
                if (sfDataGrid.Top != this.dataGridViewRawDataDisplay.Top)
                {
                    sfDataGrid.Top = this.dataGridViewRawDataDisplay.Top;
                    sfDataGrid.Height = this.dataGridViewRawDataDisplay.Height;
                    this.dataGridViewRawDataDisplay.Width = sfDataGrid.Left - this.dataGridViewRawDataDisplay.Left - 20;
                    labelSelectedCard.Top = dataGridViewRawDataDisplay.Top;
                    textBoxCardDriver.Top = labelSelectedCard.Top + labelSelectedCard.Height + 5;
                    buttonSaveAssignments.Top = textBoxCardDriver.Top + textBoxCardDriver.Height + 5;

                    labelSelectedCard.Visible = true;
                    textBoxCardDriver.Visible = true;
                    buttonSaveAssignments.Visible = true;

                }
                // Both flags are compared as cell strings. A non-blank HasDriver that differs from
                // HadDriver, such as False then True, marks a change since the last save and is
                // shown yellow. HasDriver equal to False marks a card without a driver and is
                // shown red. All other rows take the grid colour.
                var hadDriver = sfDataGridHelper.GetCellValue(sfDataGrid, e.RowIndex, "HadDriver");
                var hasDriver = sfDataGridHelper.GetCellValue(sfDataGrid, e.RowIndex, "HasDriver");
                if (hasDriver != hadDriver && !string.IsNullOrWhiteSpace(hasDriver))
                {
                    e.Style.BackColor = Color.Yellow;
                    e.Style.TextColor = Color.Black;
                }
                else if (hasDriver == false.ToString())
                    {
                    e.Style.BackColor = Color.Red;
                    e.Style.TextColor = Color.White;
                }
                else
                {
                    e.Style.BackColor = sfDataGridCardSummary.BackColor;
                    e.Style.TextColor = Color.Black;
                }
                e.Style.Font.Bold = true;
            }
        }

        /// <summary>
        /// Applies the driver number in the box to every summary row whose card number equals
        /// FuelCardSelected, provided the number exists in DRIVER_TABLE. The DataTable.Select
        /// filter doubles single quotes so that a number containing one still matches. The list is
        /// then re-sorted by driver name and card, and rebound through null so the grid redraws.
        /// </summary>
        private void textBoxCardDriver_Leave(object sender, EventArgs e)
        {
            var Card_Data = sfDataGridCardSummary.DataSource as List<FuelUploadSummary>;
            string driverNumber = textBoxCardDriver.Text.Trim();
            if (Card_Data != null && !string.IsNullOrWhiteSpace(driverNumber) && driverNumber != "--Select Driver Name Here--" && DRIVER_TABLE.Select($"DriverNumber = '{driverNumber.Replace("'", "''")}'").Count() > 0)
            {
                foreach (var fuelCard in Card_Data)
                {
                    if (fuelCard.CardNumber == FuelCardSelected)
                    {
                        fuelCard.DriverNumber = driverNumber;
                        fuelCard.DriverName = DRIVER_TABLE.AsEnumerable().Where(a => a["DriverNumber"].ToString() == driverNumber).FirstOrDefault()?["FullName"].ToString();
                    }
                }

                Card_Data = Card_Data.OrderBy(a => a.DriverName).ThenBy(a => a.CardNumber).ToList();
                sfDataGridCardSummary.DataSource = null;
                sfDataGridCardSummary.DataSource = Card_Data;
            }
            FuelSummaryTableFormat();
            // The save button's caption counts the cards. Newly assigned cards had no driver
            // before and have one now; ignored cards have neither. Example: 3 and 2 give Click To
            // Save 3 Assigned & Ignore 2 UnAssigned Cards. The doubled ampersand shows as one
            // because a single ampersand marks a mnemonic.
            if (Card_Data != null)
            {
                Int32 newlyAssigned = Card_Data.Where(a => a.HadDriver == false && a.HasDriver == true).Count();
                Int32 ignore = Card_Data.Where(a => a.HadDriver == false && a.HasDriver == false).Count();
                string buttonText = "";
                if (newlyAssigned > 0 && ignore > 0)
                {
                    buttonText = $"Click To\nSave {newlyAssigned} Assigned &&\nIgnore {ignore} UnAssigned\nCards";
                }
                else if (newlyAssigned > 0 && ignore == 0)
                {
                    buttonText = $"Click To\nSave {newlyAssigned} Assigned\nCards";
                }
                else if (ignore > 0)
                {
                    buttonText = $"Ignore {ignore} UnAssigned\nCards";
                }
                else if (ignore == 0 && newlyAssigned == 0)
                {
                    buttonText = $"No UnAssigned\nCards";
                }
                buttonSaveAssignments.Text = buttonText;
                // While a summary is bound, the box is reset to the placeholder after each pass.
                textBoxCardDriver.Text = "--Select Driver Name Here--";
            }
        }

        private void buttonSaveAssignments_Click(object sender, EventArgs e)
        {
            var TestMode = checkBoxTestMode.Checked;
            var assignedCards = new List<frmAssignFuelCards.cardAssignments>();
            var Card_Data = sfDataGridCardSummary.DataSource as List<FuelUploadSummary>;
            //saves the driver numbers for those cards which have not uploaded with files i.e. show in yellow
            var UnsavedDriverAssignments = Card_Data.Where(a => a.HadDriver == false && a.HasDriver == true)
                                                    .ToList();
            // Only cards newly assigned since the last save are sent, each as an add request with
            // its driver, card and provider. When there are none, the click does nothing.
            if (UnsavedDriverAssignments.Count > 0)
            {
                foreach (var driversCard in UnsavedDriverAssignments)
                {

                    var driverNumber = driversCard.DriverNumber;
                    var CardNumber = driversCard.CardNumber;
                    var CardProvider = driversCard.CardProvider;

                    assignedCards.Add(new frmAssignFuelCards.cardAssignments { addRemoveTransfer = "add", driverNumber = driverNumber, cardNumber = CardNumber, cardProvider = CardProvider });
                }

                var BW1 = new BackgroundWorker();
                BW1.DoWork += (s, ee) =>
                {

                    if (assignedCards.Count > 0)
                    {
                        foreach (var x in assignedCards)
                        {
                            // In test mode no request is made, yet the flags below are still
                            // updated. A card whose request fails is skipped, and the rest are
                            // still sent.
                            if (!TestMode)
                            {
                                {
                                    try
                                    {
                                        var saveResults = new ELNEBEX.BusinessLogic.Fuel.assignOrRemoveCard(x.addRemoveTransfer, x.driverNumber, x.cardNumber, x.cardProvider, false, x.driverNumberReceivingTransfer);

                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }
                    }

                    // Copying HasDriver into HadDriver marks every card as saved. This clears the
                    // yellow rows and drops the newly-assigned count in the caption to zero.
                    foreach (var card in Card_Data)
                    {
                        card.HadDriver = card.HasDriver;
                    }
                };
                // The completion handler rebinds the list so the grid repaints with the new flags,
                // then resets the driver box and refreshes the caption.
                BW1.RunWorkerCompleted += (s, ee) =>
                {
                    sfDataGridCardSummary.DataSource = null;                  
                        sfDataGridCardSummary.DataSource = Card_Data;
                        FuelSummaryTableFormat();
                        this.textBoxCardDriver.Text = "";
                        textBoxCardDriver_Leave(this.textBoxCardDriver, null);                 
                };
                BW1.RunWorkerAsync();
                while (BW1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
        }

        private void sfDataGrid_QueryRowStyle(object sender, Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventArgs e)
        {
            var sfDataGrid = sender as Syncfusion.WinForms.DataGrid.SfDataGrid;
            if (sfDataGrid == sfDataGridCardSummary)
            {
            }
        }
        /// <summary>
        /// The grid's setup in InitializeComponent also attaches sfDataGrid_QueryRowStyle, so
        /// removing the copy added on Enter leaves row colouring on. The end-edit handler is
        /// therefore active only while the grid has focus. The selected row's card number is
        /// recorded for the driver box.
        /// </summary>
        private void sfDataGridCardSummary_Leave(object sender, EventArgs e)
        {
            sfDataGridCardSummary.QueryRowStyle -= sfDataGrid_QueryRowStyle;
            sfDataGridCardSummary.CurrentCellEndEdit -= sfDataGridCardSummary_CurrentCellEndEdit;
            var selected = sfDataGridCardSummary.SelectedItems.OfType<object>().FirstOrDefault();
            if (selected != null)
            {
                FuelCardSelected = (selected as FuelUploadSummary).CardNumber;
                labelSelectedCard.Text = "Assign Driver to card# " + FuelCardSelected;
            }
        }

        private void sfDataGridCardSummary_Enter(object sender, EventArgs e)
        {
            sfDataGridCardSummary.QueryRowStyle += new Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventHandler(this.sfDataGrid_QueryRowStyle);
            sfDataGridCardSummary.CurrentCellEndEdit += sfDataGridCardSummary_CurrentCellEndEdit;
        }

        /// <summary>
        /// After an edit of the DriverNameExt cell, a number that matches exactly one driver in
        /// Helper.master_DriverList goes through the driver box and its Leave handler, which assign
        /// it to the card in FuelCardSelected. Any other value shows a message and clears the cell.
        /// </summary>
        private void sfDataGridCardSummary_CurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs e)
        {
            string sfDataGridCardSummary = e.OriginalSender.ToString();
            var columnAffected = e.DataColumn.GridColumn;
            var Card_Data = e.DataRow.RowData as FuelUploadSummary;
            if (columnAffected != null && columnAffected.MappingName == "DriverNameExt")
            {
                var currDriver = Card_Data.DriverNameExt;
                if (Helper.master_DriverList.Where(a => a.DriverNumber == currDriver).Count() == 1)
                {
                    textBoxCardDriver.Text = currDriver;
                    textBoxCardDriver_Leave(this.textBoxCardDriver, null);
                }
                else
                {
                    MessageBox.Show($"Driver# {currDriver} was not found, please enter a valid number or you can search from the yellow search box besides this table", "VALID DRIVER NUMBER IS REQUIRED");
                    Card_Data.DriverNameExt = "";
                }
            }
        }

        /// <summary>
        /// Records the selected card for driver assignment. It also applies the same one-time
        /// layout as the row-style handler, so the assignment controls appear even before any row
        /// has been styled.
        /// </summary>
        private void sfDataGridCardSummary_SelectionChanged(object sender, Syncfusion.WinForms.DataGrid.Events.SelectionChangedEventArgs e)
        {
            var selected = sfDataGridCardSummary.SelectedItems.OfType<object>().FirstOrDefault();
            if (selected != null)
            {
                FuelCardSelected = (selected as FuelUploadSummary).CardNumber;
                labelSelectedCard.Text = "Assign Driver to card# " + FuelCardSelected;
            }
            var sfDataGrid = sfDataGridCardSummary;
            if (sfDataGrid.Top != this.dataGridViewRawDataDisplay.Top)
            {
                sfDataGrid.Top = this.dataGridViewRawDataDisplay.Top;
                sfDataGrid.Height = this.dataGridViewRawDataDisplay.Height;
                this.dataGridViewRawDataDisplay.Width = sfDataGrid.Left - this.dataGridViewRawDataDisplay.Left - 20;
                labelSelectedCard.Top = dataGridViewRawDataDisplay.Top;
                textBoxCardDriver.Top = labelSelectedCard.Top + labelSelectedCard.Height + 5;
                buttonSaveAssignments.Top = textBoxCardDriver.Top + textBoxCardDriver.Height + 5;

                labelSelectedCard.Visible = true;
                textBoxCardDriver.Visible = true;
                buttonSaveAssignments.Visible = true;
            }
        }

        /// <summary>
        /// Lists this carrier's fuel upload batches in the prior-uploads grid. The button that
        /// opens the panel is disabled while loading and re-enabled in finally.
        /// </summary>
        private void getUploadDateData()
        {
            try
            {
                btnDisplayTransactionDeleter.Enabled = false;

                // Rows are grouped by submission time joined with provider, and by the IFTA-only
                // flag, so one row stands for one upload. Amount sums OtherExp3 and CardCount
                // counts distinct cards.
                var dataString = $@"SELECT ExpenseMainID,Date,Time,Authorization_Number,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,Truck_Diesel_Dollars,Trailer_Diesel_Galons,Trailer_Diesel_Dollars,Cash_Advance,Other_Expense,Transaction_Fee,Total,UniqueID,OtherExp1,OtherExp2,OtherExp3,OtherExp4,MC_Number,expKey,Card_By,submittedDateTime,submittedBy,SUM(OtherExp3) AS Amount,COUNT(DISTINCT Card_Number) AS CardCount,For_IFTA_Only FROM tblExpensesMain WHERE MC_Number = '{SqlText(MC_NUMBER)}' GROUP BY CONCAT(submittedDateTime,Card_By),For_IFTA_Only ORDER BY submittedDateTime DESC ";
                var uploadsTable = DapperAccess.dt_getMySQL(dataString, "");
                // Batches without a submission time or provider are dropped. For_IFTA_Only is true
                // only for yes in any letter case, and Distinct on the anonymous type removes
                // identical rows.
                var uploadBatches = uploadsTable.AsEnumerable().Where(uploadRow => !string.IsNullOrWhiteSpace(uploadRow["submittedDateTime"].ToString()) && !string.IsNullOrWhiteSpace(uploadRow["Card_By"].ToString()))
                    .Select(uploadRow => new { Date_Uploaded = uploadRow["submittedDateTime"].ToString(), Card_By = uploadRow["Card_By"].ToString(), Amount = double.Parse(uploadRow["Amount"].ToString()), CardCount = double.Parse(uploadRow["CardCount"].ToString()), For_IFTA_Only = uploadRow["For_IFTA_Only"].ToString().ToLower()=="yes"?true:false }).Distinct().ToList();

                dgvFuelUploads.EnableHeadersVisualStyles = false;
                this.dgvFuelUploads.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSlateGray;
                this.dgvFuelUploads.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10f, FontStyle.Bold);
                this.dgvFuelUploads.RowHeadersVisible = false;
                dgvFuelUploads.DataSource = uploadBatches;
                dgvFuelUploads.Visible = true;

                this.dgvFuelUploads.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Fill weights set the relative column widths: date 320, provider 300, amount 170,
                // cards 150 and IFTA flag 90.
                this.dgvFuelUploads.Columns["Date_Uploaded"].FillWeight = 320;
                this.dgvFuelUploads.Columns["Card_By"].FillWeight = 300;
                this.dgvFuelUploads.Columns["Date_Uploaded"].DefaultCellStyle.Format = "MM/dd/yyyy HH:mm:ss";
                dgvFuelUploads.Columns["Date_Uploaded"].HeaderText = "Date Uploaded";
                this.dgvFuelUploads.Columns["Card_By"].HeaderText = "Card Provider";
                this.dgvFuelUploads.Columns["Amount"].HeaderText = "Total Amount";
                dgvFuelUploads.Columns["Amount"].FillWeight = 170;
                dgvFuelUploads.Columns["Amount"].DefaultCellStyle.Format = "C2";
                dgvFuelUploads.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvFuelUploads.Columns["Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvFuelUploads.Columns["For_IFTA_Only"].HeaderText = "For IFTA Only";
                dgvFuelUploads.Columns["For_IFTA_Only"].FillWeight = 90;
                this.dgvFuelUploads.Columns["CardCount"].HeaderText = "Number of Cards";
                this.dgvFuelUploads.Columns["CardCount"].FillWeight = 150;
                this.dgvFuelUploads.Columns["CardCount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dgvFuelUploads.Columns["CardCount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dgvFuelUploads.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
                this.dgvFuelUploads.DefaultCellStyle.ForeColor = appColors.lightNavy2;
                this.dgvFuelUploads.BackgroundColor = appColors.inputs_BackColor;
                this.dgvFuelUploads.GridColor = appColors.lightNavy2;
                this.dgvFuelUploads.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;
            }
            finally
            {
                btnDisplayTransactionDeleter.Enabled = true;
            }
        }

        private void btnDisplayTransactionDeleter_Click(object sender, EventArgs e)
        {
            // Toggles the prior-uploads panel, reloading the batch list each time it opens.
            if (groupBoxDeleteFuelTransactions.Visible == true)
            {
                groupBoxDeleteFuelTransactions.Visible = false;
                btnDisplayTransactionDeleter.Text = "View Prior Uploads";
            }
            else
            {
                getUploadDateData();
                this.groupBoxDeleteFuelTransactions.BackColor = appColors.lightNavy2;
                this.btnFuelUploadDelete.BackColor = appColors.lightNavy2;
                this.btnFuelUploadDelete.ForeColor = appColors.lightLightGrayText;
                groupBoxDeleteFuelTransactions.Visible = true;
                groupBoxDeleteFuelTransactions.BringToFront();
                btnDisplayTransactionDeleter.Text = "Close Prior Uploads";
            }
        }

        /// <summary>
        /// Deletes the unsettled fuel transactions of the selected upload batch after the user
        /// types DELETE. The batch is identified by its submission time formatted as yyyy-MM-dd
        /// HH:mm:ss, the same shape MySQL's %Y-%m-%d %T produces; a cell showing 7:05:09 PM becomes
        /// 19:05:09.
        /// </summary>
        private void btnFuelUploadDelete_Click(object sender, EventArgs e)
        {
            var buttonBack = this.btnFuelUploadDelete.BackColor;
            try
            {
                btnFuelUploadDelete.BackColor = Color.Orange;
                string deleteFromtblExpens;
                string deleteFromtblMain;
                string upd;
                if (dgvFuelUploads.SelectedCells.Count > 0)
                {
                    var selectedDate = DateTime.Parse(dgvFuelUploads.SelectedCells[0].OwningRow.Cells["Date_Uploaded"].Value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    var agree = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("DELETE", "DELETING FUEL TRANSACTIONS PREVIOUSLY UPLOADED", $"Deleting selected transactions uploaded on {selectedDate}...(Not Settled)", "Type 'DELETE' here, to proceed", "", "");
                    if (agree.answer_ == "Yes")
                    {
                        if (dgvFuelUploads.SelectedCells.Count > 0)
                        {
                            // The first query keeps rows whose expense key appears on an
                            // expense-form row with no settlement document name, meaning the name
                            // is null, under 8 characters or contains NOT RECORDED. The second
                            // keeps rows whose key is on no form row that has such a document.
                            var unsettledRowsQry = $@"SELECT ExpenseMainID,expKey FROM tblExpensesMain WHERE DATE_FORMAT(submittedDateTime, '%Y-%m-%d %T') = '{selectedDate}' AND MC_Number = '{SqlText(Helper.carrier.Item1)}' AND expKey IN(SELECT dOther9 FROM tblExpenseForm WHERE (SettleDocNameString IS NULL OR LENGTH(SettleDocNameString) < 8 OR SettleDocNameString LIKE '%NOT RECORDED%') AND MC_Number = '{SqlText(Helper.carrier.Item1)}' AND NOT(dOther9) IS NULL)";
                            var secondQry = $@"SELECT ExpenseMainID,expKey FROM tblExpensesMain WHERE DATE_FORMAT(submittedDateTime, '%Y-%m-%d %T') = '{selectedDate}' AND MC_Number = '{SqlText(Helper.carrier.Item1)}' AND expKey NOT IN(SELECT dOther9 FROM tblExpenseForm WHERE NOT(SettleDocNameString IS NULL OR LENGTH(SettleDocNameString) < 8 OR SettleDocNameString LIKE '%NOT RECORDED%') AND MC_Number = '{SqlText(Helper.carrier.Item1)}' AND NOT(dOther9) IS NULL)";
                            var dt = ELNEBEX.DataAccess.getData.get_dt(unsettledRowsQry);
                            var dt2 = ELNEBEX.DataAccess.getData.get_dt(secondQry);
                            
                            // When no unsettled rows match, the code falls back to the rows of
                            // that upload that no settled expense-form row holds, so settled
                            // transactions are never deleted.
                            var selectedTbl = dt; 
                            if (selectedTbl == null || selectedTbl.Rows.Count < 1)
                            {
                                selectedTbl = dt2;
                            }
                            // The IDs are joined into a quoted list; for example, 5 and 9 give
                            // IN('5','9').
                            var expMainIDs = selectedTbl.AsEnumerable().Select(dr => dr["ExpenseMainID"].ToString()).ToList();
                            string expMainIDList = string.Join("','", expMainIDs.ToArray());
                            var expKeyMains = $@"SELECT expKey FROM tblExpensesMain WHERE ExpenseMainID IN('{expMainIDList}') AND MC_Number = '{SqlText(Helper.carrier.Item1)}'";

                            // Expense-form rows are deleted first, because their delete finds
                            // expense keys through tblExpensesMain. The main rows are deleted only
                            // when the first result text starts with Update, and the grid is then
                            // reloaded. When no IDs match, nothing is deleted.
                            deleteFromtblExpens = $@"DELETE FROM tblExpenseForm WHERE dOther9 IN({expKeyMains}) AND MC_Number = '{SqlText(Helper.carrier.Item1)}'";
                            deleteFromtblMain = $@"DELETE FROM tblExpensesMain WHERE ExpenseMainID IN('{expMainIDList}') AND MC_Number = '{SqlText(Helper.carrier.Item1)}'";
                            if (expMainIDs.Count() > 0)
                        {
                            upd = "";
                            var BW1 = new BackgroundWorker();
                            BW1.DoWork += (s, ee) => {

                                upd = ELNEBEX.DataAccess.updateData.updateQRY(deleteFromtblExpens);
                            };
                            BW1.RunWorkerCompleted += (s, ee) => {
                                if (upd.Length > 5 && upd.Substring(0, 6) == "Update")
                                {
                                    var upd2 = updateData.updateQRY(deleteFromtblMain);
                                        getUploadDateData();
                                }
                            };
                            BW1.RunWorkerAsync();
                            while (BW1.IsBusy)
                            {
                                Application.DoEvents();
                            }

                        }
                    }
                }
                }

            }
            catch
            {
            }
            finally
            {
                btnFuelUploadDelete.BackColor = buttonBack;
            }
        }

        /// <summary>
        /// Shows the transactions of the clicked batch, matched on carrier and exact submission
        /// time through query parameters. A date that cannot be parsed falls back to today.
        /// </summary>
        private async void dgvFuelUploads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvFuelUploads.Rows[e.RowIndex].IsNewRow)
            {
                var selectedFuelDate = DateTime.TryParse(dgvFuelUploads.Rows[e.RowIndex].Cells["Date_Uploaded"].Value.ToString(),out var uploadedDate) ? uploadedDate : DateTime.Today;
                var fuelUploaded = await DapperAccess.getDataMySQL<FUEL_DB_FIELDS, dynamic>("SELECT * FROM tblExpensesMain WHERE MC_Number = @MC_Number AND submittedDateTime = @submittedDateTime", new { MC_Number = Helper.carrier.Item1, submittedDateTime = selectedFuelDate }, "");

                string formattedFuel = "Date,Time,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Name,Vendor_City,Vendor_State,OtherExp1,OtherExp2,OtherExp3";
                string formattedFuelName = "Date,Time,Card,Driver,Truck,Vendor,City,State,OtherExp1,Ledger,Amount";
                var formattedFuelList = new List<string>(formattedFuel.Split(','));
                var formattedFuelNameList = new List<string>(formattedFuelName.Split(','));

                // Headers come from the last pair of lists, matched by index, so OtherExp1 shows
                // as Ledger, OtherExp2 as Location and OtherExp3 as Amount in right-aligned
                // currency. All other columns are hidden.
                formattedFuel = "Date,Time,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Name,OtherExp1,OtherExp2,OtherExp3";
                formattedFuelName = "Date,Time,Card,Driver,Truck,Vendor,Ledger,Location,Amount";
                formattedFuelList = new List<string>(formattedFuel.Split(','));
                formattedFuelNameList = new List<string>(formattedFuelName.Split(','));

                sfDataGridTransactions.DataSource = fuelUploaded;
                sfDataGridTransactions.AllowFiltering = true;
                sfDataGridTransactions.AllowSorting = true;
                sfDataGridTransactions.AllowResizingColumns = true;
                sfDataGridTransactions.AllowGrouping = true;
                sfDataGridTransactions.ShowGroupDropArea = true;
                sfDataGridTransactions.SelectionUnit = SelectionUnit.Any;
                sfDataGridTransactions.SelectionMode = GridSelectionMode.Extended;
                foreach (Syncfusion.WinForms.DataGrid.GridColumn column in sfDataGridTransactions.Columns)
                {
                    if (formattedFuelList.Contains(column.MappingName))
                    {
                        column.Visible = true;
                        column.HeaderText = formattedFuelNameList[formattedFuelList.IndexOf(column.MappingName)];
                        if (column.MappingName == "OtherExp3")
                        {
                            column.CellStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Right;
                            column.HeaderStyle.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Right;
                            column.Format = "C2";
                        }
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Finds report emails newer than the carrier's latest fuel row, downloads the linked files
        /// and returns their save paths. The work runs on a background worker while DoEvents keeps
        /// the caller responsive. Any exception ends the search and returns the paths gathered so
        /// far.
        /// </summary>
        private List<string> GetLatestTransactions()
        {
            List<string> FuelFileList = new List<string>();

            string emailFrom = "emanager@efsllc.com";
            string emailSubject = "Your job 'Fuel Transactions'";
            string emailBody = $@"Download at: https://emgr.efsllc.com/cards/CardsJob.action?getJobFile&fileId=00000000-0000-0000-0000-000000000000.0000000000000.jobdata
                                Please do not reply to this email. If you have questions or concerns, please contact your account manager.";
            try
            {
                var baseWorker1 = new BackgroundWorker();
                baseWorker1.DoWork += (s, ee) =>
                {
                    var lastFuelUpdate = DateTime.Now;

                    // The latest transaction Date for this carrier sets the cut-off; with no rows,
                    // the current time is used.
                    var lastKnownFuelUpload = DapperAccess.dt_getMySQL($@"SELECT Date FROM tblExpensesMain WHERE MC_Number = '{SqlText(Helper.carrier.Item1)}' ORDER BY Date DESC LIMIT 2", "");
                    if (lastKnownFuelUpload != null && lastKnownFuelUpload.Rows.Count > 0)
                    {
                        lastFuelUpdate = DateTime.TryParse(lastKnownFuelUpload.Rows[0]["Date"].ToString(), out var d) ? d : DateTime.Now;
                    }


                    var emailData = DapperAccess.DAccess.getDataSimple<EmailData, dynamic>($@"SELECT * FROM tblEmail WHERE MC_Number = @MC_Number ORDER BY Sent DESC", new { MC_Number = MC_NUMBER }, "");
                    // Collects the sent times of emails with the fixed subject and sender. A null
                    // email result gives a list holding now, which skips the refresh. When no
                    // email matches, the first date is the default year-1 value, which is older
                    // than today, so the mailbox is refreshed through EmailData.UpdateEmails and
                    // read again.
                    var sent = emailData?.Where(a => a.Subject == emailSubject && a.Sender == emailFrom)?.Select(a => a.Sent)?.ToList() ?? null;
                    if (sent == null)
                    {
                        sent = new List<DateTime>();
                        sent.Add(DateTime.Now);
                    }
                    if (sent.FirstOrDefault().Date < DateTime.Today.Date)
                    {
                        EmailData.UpdateEmails(false, 250);
                        emailData = DapperAccess.DAccess.getDataSimple<EmailData, dynamic>($@"SELECT * FROM tblEmail WHERE MC_Number = @MC_Number ORDER BY Sent DESC", new { MC_Number = MC_NUMBER }, "");
                    }
                    if (emailData != null && emailData.Count > 0)
                    {
                        // Only emails sent at least two days after the cut-off day are used,
                        // because Sent.Date must exceed the cut-off date plus one day. Example: a
                        // latest fuel row on day D takes emails from D+2 onward.
                        var FuelFiles = emailData.Where(a => a.Subject == emailSubject && a.Sender == emailFrom && a.Sent.Date > lastFuelUpdate.Date.AddDays(1)).ToList();
                        if (FuelFiles != null && FuelFiles.Count > 0)
                        {
                            foreach (var f in FuelFiles)
                            {
                                emailBody = f.Body;

                                // The file name combines the day before the email was sent with
                                // the current time to the second, so each run gives a new name.
                                // Files go into folder 1019 under Helper.doc_Destination.
                                var formattedFileName = $"{f.Sent.AddDays(-1):MM-dd-yyyy}-Fuel-{DateTime.Now:yyyy-MM-dd HH mm ss}.xlsx";

                                var FileSaveTo = $@"{Helper.doc_Destination}/1019/{formattedFileName}";
                                var FileWorthyOfSave = $@"https://emgr.efsllc.com/cards/CardsJob.action?getJobFile&fileId=00000000-0000-0000-0000-000000000000.0000000000000.jobdata";
                                // The link is taken from the email body. With no match the value
                                // is empty, the host check rejects it, and that email is skipped.
                                FileWorthyOfSave = System.Text.RegularExpressions.Regex.Match(emailBody, @"(https://emgr.efsllc.com/cards|mina)+[A-Za-z0-9\.\=\-\&\?\/]{2,}(mina|.jobdata)+")?.Value ?? FileWorthyOfSave;

                                if (!IsFuelReportLink(FileWorthyOfSave))
                                {
                                    continue;
                                }

                                // The path is listed first, then DOWNLOAD_FROM_LINK writes the
                                // file to it.
                                FuelFileList.Add(FileSaveTo);

                                DOWNLOAD_FROM_LINK(FileWorthyOfSave, FileSaveTo);

                            }

                        }
                    }
                };
                baseWorker1.RunWorkerCompleted += (s, ee) =>
                {
                };
                baseWorker1.RunWorkerAsync();
                while (baseWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {

            }
            return FuelFileList;
        }

        /// <summary>
        /// Builds a new read-only grid listing the given files by name, with the full path in a
        /// hidden column. It sits 3 px above the prior-uploads button, at the factored-dates grid's
        /// height, and can be dragged with the mouse. Example header: one file gives 1 Fuel File
        /// For Upload, three give 3 Fuel Files For Upload. With no files the grid is still added
        /// but hidden.
        /// </summary>
        private void ProcessLatestTransactions(List<string> FuelFileList)
        {
            DataGridView dgvFuel = new DataGridView();
            var dtFuelFiles = new DataTable();
            dtFuelFiles.Columns.Add("FileName", typeof(string));

            dtFuelFiles.Columns.Add("FilePath", typeof(string));

            foreach (var file in FuelFileList)
            {
                FileInfo fileInfo = new FileInfo(file);
                dtFuelFiles.Rows.Add(fileInfo.Name, fileInfo.FullName);
            }
            dgvFuel.DataSource = dtFuelFiles;
            if (dgvFuel.Columns.Contains("FilePath"))
            {
                dgvFuel.Columns["FilePath"].Visible = false;
            }
            if (dgvFuel.Columns.Contains("FileName"))
            {
                dgvFuel.Columns["FileName"].HeaderText = $"{dtFuelFiles.Rows.Count} Fuel File({((dtFuelFiles.Rows.Count == 1) ? "" : "s")}) For Upload";
            }

            dgvFuel.EnableHeadersVisualStyles = false;
            dgvFuel.ReadOnly = true;
            dgvFuel.BackgroundColor = Color.Yellow;
            dgvFuel.DefaultCellStyle.BackColor = Color.Yellow;
            dgvFuel.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvFuel.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;

            dgvFuel.Size = new Size(btnDisplayTransactionDeleter.Width, dataGridViewFactoredDates.Height);
            dgvFuel.Location = new Point(btnDisplayTransactionDeleter.Location.X, btnDisplayTransactionDeleter.Location.Y - dataGridViewFactoredDates.Height - 3);
            dgvFuel.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(dgvFuel);
            dgvFuel.CellContentClick += DgvFuel_CellContentClick;
            moveControl.moveItselfWithMouse(dgvFuel);
            if (dtFuelFiles.Rows.Count < 1)
            {
                dgvFuel.Visible = false;
            }
        }

        /// <summary>
        /// Clicking a file row starts GetProcessFile with its path, removes the row and recounts
        /// the header. GetProcessFile is not awaited, so the row is removed once the upload reaches
        /// its first await. The catch here covers only this handler's own steps.
        /// </summary>
        private void DgvFuel_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgv.Rows[e.RowIndex].IsNewRow)
            {

                var theFilePath = dgv["FilePath", e.RowIndex].Value.ToString();
                try
                {
                    GetProcessFile(theFilePath);
                    // Remove the row from the DataGridView.
                    dgv.Rows.RemoveAt(e.RowIndex);
                    var dt1 = dgv.DataSource as DataTable;
                    dgv.Columns["FileName"].HeaderText = $"{dt1.Rows.Count} Fuel File({((dt1.Rows.Count == 1) ? "" : "s")}) For Upload";
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Accepts only an absolute HTTPS address whose host equals the card provider's report
        /// host, ignoring letter case. An http link or any other host returns false.
        /// </summary>
        private static bool IsFuelReportLink(string link)
        {
            return Uri.TryCreate(link, UriKind.Absolute, out var source)
                && source.Scheme == Uri.UriSchemeHttps
                && string.Equals(source.Host, "emgr.efsllc.com", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks the link again before downloading and throws InvalidOperationException for any
        /// other address. The WebClient is disposed after the file has been written to dldTo.
        /// </summary>
        private void DOWNLOAD_FROM_LINK(string dldFrom, string dldTo)
        {
            if (!IsFuelReportLink(dldFrom))
            {
                throw new InvalidOperationException("The fuel report link is not a fuel card provider download address.");
            }

            using (var wc = new WebClient())
            {
                wc.DownloadFile(new Uri(dldFrom, UriKind.Absolute), dldTo);
            }
        }

        private void CREATE_ASSIGNMENTS()
        {
        }
        private void ButtonAssignDriver_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Are we saving some thing e.g. Assigning Card# XXXXX By EFS", "CARD ASSIGNMENT");
        }

        private void SfDataGridAssignments_CellClick(object sender, Syncfusion.WinForms.DataGrid.Events.CellClickEventArgs e)
        {
            var CurrRow = e.DataRow.RowData as FuelCardBalances.CardBalance;
            if (CurrRow != null)
            {
                if (e.DataColumn.GridColumn.MappingName == "DRIVER_NAME")
                {
                    MessageBox.Show($"Assigning Card# {CurrRow.CARD_NUMBER} By {CurrRow.CARD_BY}", "CARD ASSIGNMENT");
                }
            }
        }

        /// <summary>
        /// Reads every row of tblFuelCardParameters. A null result becomes an empty list, so
        /// callers can test Count.
        /// </summary>
        internal static List<ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.FuelCardParameters> DBtoCardParameters()
        {
            var cardParameters = new List<ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.FuelCardParameters>();
            cardParameters = DapperAccess.getDataSimpleMySQL<ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.FuelCardParameters, dynamic>("SELECT * FROM tblFuelCardParameters", new { }, "");
            if (cardParameters == null)
            {
                cardParameters = new List<ELNEBEX.BusinessLogic.SpreadsheetUploads.InvoiceReceipts.FuelCardParameters>();
            }
            return cardParameters;
        }

        /// <summary>
        /// Disposes the component container, which holds the timer, tooltip and autocomplete
        /// components created with it, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls and wires their events. Some values set here are
        /// overridden at runtime: the constructor replaces the provider list and unchecks and hides
        /// test mode, and Load sets the department captions. The card grid's QueryCellStyle and
        /// QueryRowStyle are both wired to overloads of sfDataGrid_QueryRowStyle.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadSpreadsheetNew));
            this.comboBoxSelectFuelCardProvider = new System.Windows.Forms.ComboBox();
            this.labelSpreadsheetCardProvider = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.labelLastUpdateText = new System.Windows.Forms.Label();
            this.dataGridViewFactoredDates = new System.Windows.Forms.DataGridView();
            this.labelSelectFuelQuarter = new System.Windows.Forms.Label();
            this.comboBoxSelectFuelQuarter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonGetBlankTemplate = new System.Windows.Forms.Button();
            this.buttonViewSetup = new System.Windows.Forms.Button();
            this.dataGridViewRawDataDisplay = new System.Windows.Forms.DataGridView();
            this.checkBoxTestMode = new System.Windows.Forms.CheckBox();
            this.labelDeptHeader = new System.Windows.Forms.Label();
            this.labelSpreadsheetMC = new System.Windows.Forms.Label();
            this.comboBoxSpreadsheetMC = new System.Windows.Forms.ComboBox();
            this.comboBoxSelectBrokerFactorFuel = new System.Windows.Forms.ComboBox();
            this.buttonGetFile = new System.Windows.Forms.Button();
            this.panelSpreadsheetSetupColumns = new System.Windows.Forms.Panel();
            this.labelSetupScreen = new System.Windows.Forms.Label();
            this.checkBoxNoDatePaidColumn = new System.Windows.Forms.CheckBox();
            this.buttonCloseSetup = new System.Windows.Forms.Button();
            this.buttonMatchCompleted = new System.Windows.Forms.Button();
            this.dataGridViewRawData = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridViewSpreadsheetColumns = new System.Windows.Forms.DataGridView();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelUploadInstructions = new System.Windows.Forms.Label();
            this.timerUploadSpreadsheet = new System.Windows.Forms.Timer(this.components);
            this.labelELNEBEX = new System.Windows.Forms.Label();
            this.groupBoxTemplates = new System.Windows.Forms.GroupBox();
            this.autoCompleteSpreadsheets = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.sfDataGridCardSummary = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.textBoxCardDriver = new System.Windows.Forms.TextBox();
            this.labelSelectedCard = new System.Windows.Forms.Label();
            this.autoCompleteCardDrivers = new Syncfusion.Windows.Forms.Tools.AutoComplete(this.components);
            this.buttonSaveAssignments = new System.Windows.Forms.Button();
            this.toolTipSpreadsheet = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDeleteFuelTransactions = new System.Windows.Forms.GroupBox();
            this.sfDataGridTransactions = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.dgvFuelUploads = new System.Windows.Forms.DataGridView();
            this.btnFuelUploadDelete = new System.Windows.Forms.Button();
            this.btnDisplayTransactionDeleter = new System.Windows.Forms.Button();
            this.checkBoxFuelIsNotForSettlements = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactoredDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawDataDisplay)).BeginInit();
            this.panelSpreadsheetSetupColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpreadsheetColumns)).BeginInit();
            this.groupBoxTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteSpreadsheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridCardSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteCardDrivers)).BeginInit();
            this.groupBoxDeleteFuelTransactions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFuelUploads)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxSelectFuelCardProvider
            // 
            this.comboBoxSelectFuelCardProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSelectFuelCardProvider.BackColor = System.Drawing.Color.Yellow;
            this.comboBoxSelectFuelCardProvider.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSelectFuelCardProvider.FormattingEnabled = true;
            this.comboBoxSelectFuelCardProvider.Items.AddRange(new object[] {
            "EFS",
            "FLEET ONE",
            "SOFTWARE TEMPLATE",
            "MULTI SERVICES"});
            this.comboBoxSelectFuelCardProvider.Location = new System.Drawing.Point(767, 635);
            this.comboBoxSelectFuelCardProvider.Name = "comboBoxSelectFuelCardProvider";
            this.comboBoxSelectFuelCardProvider.Size = new System.Drawing.Size(177, 25);
            this.comboBoxSelectFuelCardProvider.TabIndex = 34;
            this.comboBoxSelectFuelCardProvider.Text = "EFS";
            // 
            // labelSpreadsheetCardProvider
            // 
            this.labelSpreadsheetCardProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpreadsheetCardProvider.AutoSize = true;
            this.labelSpreadsheetCardProvider.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelSpreadsheetCardProvider.Location = new System.Drawing.Point(704, 630);
            this.labelSpreadsheetCardProvider.Name = "labelSpreadsheetCardProvider";
            this.labelSpreadsheetCardProvider.Size = new System.Drawing.Size(62, 34);
            this.labelSpreadsheetCardProvider.TabIndex = 36;
            this.labelSpreadsheetCardProvider.Text = "Card \r\nProvider";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(593, 636);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(105, 23);
            this.dateTimePicker1.TabIndex = 47;
            this.dateTimePicker1.Visible = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(458, 630);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 34);
            this.label2.TabIndex = 46;
            this.label2.Text = "Factoring Payment\r\nReceipt Date";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // labelLastUpdateText
            // 
            this.labelLastUpdateText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLastUpdateText.AutoSize = true;
            this.labelLastUpdateText.BackColor = System.Drawing.Color.Yellow;
            this.labelLastUpdateText.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelLastUpdateText.Location = new System.Drawing.Point(222, 519);
            this.labelLastUpdateText.Name = "labelLastUpdateText";
            this.labelLastUpdateText.Size = new System.Drawing.Size(96, 17);
            this.labelLastUpdateText.TabIndex = 45;
            this.labelLastUpdateText.Text = "Card Provider";
            // 
            // dataGridViewFactoredDates
            // 
            this.dataGridViewFactoredDates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewFactoredDates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFactoredDates.Location = new System.Drawing.Point(704, 508);
            this.dataGridViewFactoredDates.Name = "dataGridViewFactoredDates";
            this.dataGridViewFactoredDates.Size = new System.Drawing.Size(240, 117);
            this.dataGridViewFactoredDates.TabIndex = 44;
            // 
            // labelSelectFuelQuarter
            // 
            this.labelSelectFuelQuarter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectFuelQuarter.AutoSize = true;
            this.labelSelectFuelQuarter.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelSelectFuelQuarter.Location = new System.Drawing.Point(20, 39);
            this.labelSelectFuelQuarter.Name = "labelSelectFuelQuarter";
            this.labelSelectFuelQuarter.Size = new System.Drawing.Size(132, 34);
            this.labelSelectFuelQuarter.TabIndex = 43;
            this.labelSelectFuelQuarter.Text = "Select Fuel Quarter\r\nFor The Template";
            this.labelSelectFuelQuarter.Visible = false;
            // 
            // comboBoxSelectFuelQuarter
            // 
            this.comboBoxSelectFuelQuarter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSelectFuelQuarter.BackColor = System.Drawing.Color.Yellow;
            this.comboBoxSelectFuelQuarter.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSelectFuelQuarter.FormattingEnabled = true;
            this.comboBoxSelectFuelQuarter.Location = new System.Drawing.Point(156, 46);
            this.comboBoxSelectFuelQuarter.Name = "comboBoxSelectFuelQuarter";
            this.comboBoxSelectFuelQuarter.Size = new System.Drawing.Size(115, 25);
            this.comboBoxSelectFuelQuarter.TabIndex = 42;
            this.toolTipSpreadsheet.SetToolTip(this.comboBoxSelectFuelQuarter, "Select the relevant Quarter for the Fuel expense Template");
            this.comboBoxSelectFuelQuarter.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(170, 633);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 17);
            this.label1.TabIndex = 41;
            this.label1.Text = "Select Department Here";
            this.label1.Visible = false;
            // 
            // buttonGetBlankTemplate
            // 
            this.buttonGetBlankTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetBlankTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonGetBlankTemplate.Location = new System.Drawing.Point(17, 72);
            this.buttonGetBlankTemplate.Name = "buttonGetBlankTemplate";
            this.buttonGetBlankTemplate.Size = new System.Drawing.Size(254, 27);
            this.buttonGetBlankTemplate.TabIndex = 40;
            this.buttonGetBlankTemplate.Text = "Get Blank Broker Template";
            this.buttonGetBlankTemplate.UseVisualStyleBackColor = true;
            this.buttonGetBlankTemplate.Click += new System.EventHandler(this.Get_Blank_Template_Click);
            // 
            // buttonViewSetup
            // 
            this.buttonViewSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonViewSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonViewSetup.Location = new System.Drawing.Point(1048, 652);
            this.buttonViewSetup.Name = "buttonViewSetup";
            this.buttonViewSetup.Size = new System.Drawing.Size(226, 27);
            this.buttonViewSetup.TabIndex = 39;
            this.buttonViewSetup.Text = "View Factor Setup Menu";
            this.buttonViewSetup.UseVisualStyleBackColor = true;
            this.buttonViewSetup.Visible = false;
            this.buttonViewSetup.Click += new System.EventHandler(this.buttonViewSetup_Click);
            // 
            // dataGridViewRawDataDisplay
            // 
            this.dataGridViewRawDataDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRawDataDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRawDataDisplay.Location = new System.Drawing.Point(94, 37);
            this.dataGridViewRawDataDisplay.Name = "dataGridViewRawDataDisplay";
            this.dataGridViewRawDataDisplay.Size = new System.Drawing.Size(960, 0);
            this.dataGridViewRawDataDisplay.TabIndex = 30;
            // 
            // checkBoxTestMode
            // 
            this.checkBoxTestMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxTestMode.AutoSize = true;
            this.checkBoxTestMode.Checked = true;
            this.checkBoxTestMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTestMode.Location = new System.Drawing.Point(10, 520);
            this.checkBoxTestMode.Name = "checkBoxTestMode";
            this.checkBoxTestMode.Size = new System.Drawing.Size(94, 17);
            this.checkBoxTestMode.TabIndex = 38;
            this.checkBoxTestMode.Text = "Test Mode On";
            this.checkBoxTestMode.UseVisualStyleBackColor = true;
            // 
            // labelDeptHeader
            // 
            this.labelDeptHeader.AutoSize = true;
            this.labelDeptHeader.Font = new System.Drawing.Font("Franklin Gothic Medium", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeptHeader.Location = new System.Drawing.Point(605, 8);
            this.labelDeptHeader.Name = "labelDeptHeader";
            this.labelDeptHeader.Size = new System.Drawing.Size(138, 26);
            this.labelDeptHeader.TabIndex = 37;
            this.labelDeptHeader.Text = "Transactions";
            // 
            // labelSpreadsheetMC
            // 
            this.labelSpreadsheetMC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpreadsheetMC.AutoSize = true;
            this.labelSpreadsheetMC.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpreadsheetMC.Location = new System.Drawing.Point(173, 609);
            this.labelSpreadsheetMC.Name = "labelSpreadsheetMC";
            this.labelSpreadsheetMC.Size = new System.Drawing.Size(26, 17);
            this.labelSpreadsheetMC.TabIndex = 35;
            this.labelSpreadsheetMC.Text = "MC";
            this.labelSpreadsheetMC.Visible = false;
            // 
            // comboBoxSpreadsheetMC
            // 
            this.comboBoxSpreadsheetMC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSpreadsheetMC.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSpreadsheetMC.FormattingEnabled = true;
            this.comboBoxSpreadsheetMC.Location = new System.Drawing.Point(201, 605);
            this.comboBoxSpreadsheetMC.Name = "comboBoxSpreadsheetMC";
            this.comboBoxSpreadsheetMC.Size = new System.Drawing.Size(94, 25);
            this.comboBoxSpreadsheetMC.TabIndex = 33;
            this.comboBoxSpreadsheetMC.Visible = false;
            // 
            // comboBoxSelectBrokerFactorFuel
            // 
            this.comboBoxSelectBrokerFactorFuel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSelectBrokerFactorFuel.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSelectBrokerFactorFuel.FormattingEnabled = true;
            this.comboBoxSelectBrokerFactorFuel.Items.AddRange(new object[] {
            "Fuel Transactions",
            "Factor Receipts",
            "Broker Receipts"});
            this.comboBoxSelectBrokerFactorFuel.Location = new System.Drawing.Point(173, 654);
            this.comboBoxSelectBrokerFactorFuel.Name = "comboBoxSelectBrokerFactorFuel";
            this.comboBoxSelectBrokerFactorFuel.Size = new System.Drawing.Size(254, 25);
            this.comboBoxSelectBrokerFactorFuel.TabIndex = 32;
            this.comboBoxSelectBrokerFactorFuel.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectBrokerFactorFuel_SelectedIndexChanged);
            // 
            // buttonGetFile
            // 
            this.buttonGetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGetFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonGetFile.Location = new System.Drawing.Point(704, 670);
            this.buttonGetFile.Name = "buttonGetFile";
            this.buttonGetFile.Size = new System.Drawing.Size(240, 27);
            this.buttonGetFile.TabIndex = 31;
            this.buttonGetFile.Text = "Get Broker Payment File";
            this.buttonGetFile.UseVisualStyleBackColor = true;
            this.buttonGetFile.Click += new System.EventHandler(this.buttonGetFile_Click);
            // 
            // panelSpreadsheetSetupColumns
            // 
            this.panelSpreadsheetSetupColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSpreadsheetSetupColumns.Controls.Add(this.labelSetupScreen);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.checkBoxNoDatePaidColumn);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.buttonCloseSetup);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.buttonMatchCompleted);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.dataGridViewRawData);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.label6);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.label5);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.dataGridViewSpreadsheetColumns);
            this.panelSpreadsheetSetupColumns.Controls.Add(this.richTextBox1);
            this.panelSpreadsheetSetupColumns.Location = new System.Drawing.Point(7, 68);
            this.panelSpreadsheetSetupColumns.Name = "panelSpreadsheetSetupColumns";
            this.panelSpreadsheetSetupColumns.Size = new System.Drawing.Size(1274, 434);
            this.panelSpreadsheetSetupColumns.TabIndex = 29;
            this.panelSpreadsheetSetupColumns.Visible = false;
            // 
            // labelSetupScreen
            // 
            this.labelSetupScreen.AutoSize = true;
            this.labelSetupScreen.Font = new System.Drawing.Font("Franklin Gothic Medium", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSetupScreen.Location = new System.Drawing.Point(598, 7);
            this.labelSetupScreen.Name = "labelSetupScreen";
            this.labelSetupScreen.Size = new System.Drawing.Size(143, 26);
            this.labelSetupScreen.TabIndex = 19;
            this.labelSetupScreen.Text = "Setup Screen";
            // 
            // checkBoxNoDatePaidColumn
            // 
            this.checkBoxNoDatePaidColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxNoDatePaidColumn.AutoSize = true;
            this.checkBoxNoDatePaidColumn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.checkBoxNoDatePaidColumn.Location = new System.Drawing.Point(789, 480);
            this.checkBoxNoDatePaidColumn.Name = "checkBoxNoDatePaidColumn";
            this.checkBoxNoDatePaidColumn.Size = new System.Drawing.Size(162, 21);
            this.checkBoxNoDatePaidColumn.TabIndex = 12;
            this.checkBoxNoDatePaidColumn.Text = "No Date Paid Column";
            this.checkBoxNoDatePaidColumn.UseVisualStyleBackColor = true;
            this.checkBoxNoDatePaidColumn.Visible = false;
            // 
            // buttonCloseSetup
            // 
            this.buttonCloseSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.buttonCloseSetup.Location = new System.Drawing.Point(1184, 474);
            this.buttonCloseSetup.Name = "buttonCloseSetup";
            this.buttonCloseSetup.Size = new System.Drawing.Size(82, 30);
            this.buttonCloseSetup.TabIndex = 11;
            this.buttonCloseSetup.Text = "Close";
            this.buttonCloseSetup.UseVisualStyleBackColor = true;
            this.buttonCloseSetup.Click += new System.EventHandler(this.buttonCloseSetup_Click);
            // 
            // buttonMatchCompleted
            // 
            this.buttonMatchCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMatchCompleted.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.buttonMatchCompleted.Location = new System.Drawing.Point(957, 474);
            this.buttonMatchCompleted.Name = "buttonMatchCompleted";
            this.buttonMatchCompleted.Size = new System.Drawing.Size(208, 30);
            this.buttonMatchCompleted.TabIndex = 11;
            this.buttonMatchCompleted.Text = "Match Completed && Save";
            this.buttonMatchCompleted.UseVisualStyleBackColor = true;
            this.buttonMatchCompleted.Click += new System.EventHandler(this.buttonMatchCompleted_Click);
            // 
            // dataGridViewRawData
            // 
            this.dataGridViewRawData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewRawData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRawData.Location = new System.Drawing.Point(3, 125);
            this.dataGridViewRawData.Name = "dataGridViewRawData";
            this.dataGridViewRawData.Size = new System.Drawing.Size(1268, 211);
            this.dataGridViewRawData.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(103, 26);
            this.label6.TabIndex = 9;
            this.label6.Text = "Match Spreadsheet \r\nColumns";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "ELNEBEX Columns";
            // 
            // dataGridViewSpreadsheetColumns
            // 
            this.dataGridViewSpreadsheetColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewSpreadsheetColumns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSpreadsheetColumns.Location = new System.Drawing.Point(108, 36);
            this.dataGridViewSpreadsheetColumns.Name = "dataGridViewSpreadsheetColumns";
            this.dataGridViewSpreadsheetColumns.Size = new System.Drawing.Size(1148, 40);
            this.dataGridViewSpreadsheetColumns.TabIndex = 7;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(957, 342);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(208, 127);
            this.richTextBox1.TabIndex = 6;
            this.richTextBox1.Text = "";
            // 
            // labelUploadInstructions
            // 
            this.labelUploadInstructions.AutoSize = true;
            this.labelUploadInstructions.Location = new System.Drawing.Point(357, 646);
            this.labelUploadInstructions.Name = "labelUploadInstructions";
            this.labelUploadInstructions.Size = new System.Drawing.Size(118, 13);
            this.labelUploadInstructions.TabIndex = 48;
            this.labelUploadInstructions.Text = "Department instructions";
            // 
            // timerUploadSpreadsheet
            // 
            this.timerUploadSpreadsheet.Tick += new System.EventHandler(this.timerUploadSpreadsheet_Tick);
            // 
            // labelELNEBEX
            // 
            this.labelELNEBEX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelELNEBEX.AutoSize = true;
            this.labelELNEBEX.Location = new System.Drawing.Point(11, 684);
            this.labelELNEBEX.Name = "labelELNEBEX";
            this.labelELNEBEX.Size = new System.Drawing.Size(31, 13);
            this.labelELNEBEX.TabIndex = 49;
            this.labelELNEBEX.Text = "ELNEBEX";
            this.labelELNEBEX.DoubleClick += new System.EventHandler(this.labelELNEBEX_DoubleClick);
            // 
            // groupBoxTemplates
            // 
            this.groupBoxTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxTemplates.Controls.Add(this.buttonGetBlankTemplate);
            this.groupBoxTemplates.Controls.Add(this.comboBoxSelectFuelQuarter);
            this.groupBoxTemplates.Controls.Add(this.labelSelectFuelQuarter);
            this.groupBoxTemplates.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.groupBoxTemplates.Location = new System.Drawing.Point(48, 589);
            this.groupBoxTemplates.Name = "groupBoxTemplates";
            this.groupBoxTemplates.Size = new System.Drawing.Size(286, 108);
            this.groupBoxTemplates.TabIndex = 50;
            this.groupBoxTemplates.TabStop = false;
            this.groupBoxTemplates.Text = "Broker Template Menu";
            // 
            // autoCompleteSpreadsheets
            // 
            this.autoCompleteSpreadsheets.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteSpreadsheets.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteSpreadsheets.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteSpreadsheets.ParentForm = this;
            this.autoCompleteSpreadsheets.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            this.autoCompleteSpreadsheets.ThemeName = "Default";
            // 
            // sfDataGridCardSummary
            // 
            this.sfDataGridCardSummary.AccessibleName = "Table";
            this.sfDataGridCardSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sfDataGridCardSummary.Location = new System.Drawing.Point(427, 508);
            this.sfDataGridCardSummary.Name = "sfDataGridCardSummary";
            this.sfDataGridCardSummary.Size = new System.Drawing.Size(627, 118);
            this.sfDataGridCardSummary.TabIndex = 51;
            this.sfDataGridCardSummary.Text = "sfDataGrid1";
            this.sfDataGridCardSummary.Visible = false;
            this.sfDataGridCardSummary.QueryCellStyle += new Syncfusion.WinForms.DataGrid.Events.QueryCellStyleEventHandler(this.sfDataGrid_QueryRowStyle);
            this.sfDataGridCardSummary.QueryRowStyle += new Syncfusion.WinForms.DataGrid.Events.QueryRowStyleEventHandler(this.sfDataGrid_QueryRowStyle);
            this.sfDataGridCardSummary.SelectionChanged += new Syncfusion.WinForms.DataGrid.Events.SelectionChangedEventHandler(this.sfDataGridCardSummary_SelectionChanged);
            this.sfDataGridCardSummary.Enter += new System.EventHandler(this.sfDataGridCardSummary_Enter);
            this.sfDataGridCardSummary.Leave += new System.EventHandler(this.sfDataGridCardSummary_Leave);
            // 
            // textBoxCardDriver
            // 
            this.textBoxCardDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCardDriver.BackColor = System.Drawing.Color.Yellow;
            this.textBoxCardDriver.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.textBoxCardDriver.Location = new System.Drawing.Point(1071, 535);
            this.textBoxCardDriver.Name = "textBoxCardDriver";
            this.textBoxCardDriver.Size = new System.Drawing.Size(207, 23);
            this.textBoxCardDriver.TabIndex = 52;
            this.textBoxCardDriver.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipSpreadsheet.SetToolTip(this.textBoxCardDriver, "Select the Card from the list on the left\r\n and then Select the Driver here");
            this.textBoxCardDriver.Visible = false;
            this.textBoxCardDriver.Leave += new System.EventHandler(this.textBoxCardDriver_Leave);
            // 
            // labelSelectedCard
            // 
            this.labelSelectedCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectedCard.AutoSize = true;
            this.labelSelectedCard.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelSelectedCard.Location = new System.Drawing.Point(1068, 514);
            this.labelSelectedCard.Name = "labelSelectedCard";
            this.labelSelectedCard.Size = new System.Drawing.Size(152, 17);
            this.labelSelectedCard.TabIndex = 53;
            this.labelSelectedCard.Text = "Assign Driver to card#";
            this.labelSelectedCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSelectedCard.Visible = false;
            // 
            // autoCompleteCardDrivers
            // 
            this.autoCompleteCardDrivers.HeaderFont = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.autoCompleteCardDrivers.ItemFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.autoCompleteCardDrivers.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.autoCompleteCardDrivers.ParentForm = this;
            this.autoCompleteCardDrivers.Style = Syncfusion.Windows.Forms.Tools.AutoCompleteStyle.Default;
            this.autoCompleteCardDrivers.ThemeName = "Default";
            // 
            // buttonSaveAssignments
            // 
            this.buttonSaveAssignments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveAssignments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.buttonSaveAssignments.Location = new System.Drawing.Point(1071, 561);
            this.buttonSaveAssignments.Name = "buttonSaveAssignments";
            this.buttonSaveAssignments.Size = new System.Drawing.Size(207, 85);
            this.buttonSaveAssignments.TabIndex = 54;
            this.buttonSaveAssignments.Text = "Save 3 Assigned &&\r\nIgnore 2 UnAssigned\r\nCards";
            this.toolTipSpreadsheet.SetToolTip(this.buttonSaveAssignments, "Make sure to save the assignments by clicking here");
            this.buttonSaveAssignments.UseVisualStyleBackColor = true;
            this.buttonSaveAssignments.Visible = false;
            this.buttonSaveAssignments.Click += new System.EventHandler(this.buttonSaveAssignments_Click);
            // 
            // groupBoxDeleteFuelTransactions
            // 
            this.groupBoxDeleteFuelTransactions.Controls.Add(this.sfDataGridTransactions);
            this.groupBoxDeleteFuelTransactions.Controls.Add(this.dgvFuelUploads);
            this.groupBoxDeleteFuelTransactions.Controls.Add(this.btnFuelUploadDelete);
            this.groupBoxDeleteFuelTransactions.Font = new System.Drawing.Font("Calibri", 10F);
            this.groupBoxDeleteFuelTransactions.ForeColor = System.Drawing.Color.White;
            this.groupBoxDeleteFuelTransactions.Location = new System.Drawing.Point(171, 237);
            this.groupBoxDeleteFuelTransactions.Name = "groupBoxDeleteFuelTransactions";
            this.groupBoxDeleteFuelTransactions.Size = new System.Drawing.Size(1208, 308);
            this.groupBoxDeleteFuelTransactions.TabIndex = 468;
            this.groupBoxDeleteFuelTransactions.TabStop = false;
            this.groupBoxDeleteFuelTransactions.Text = "Select An Upload Date To Delete Or View";
            this.groupBoxDeleteFuelTransactions.Visible = false;
            // 
            // sfDataGridTransactions
            // 
            this.sfDataGridTransactions.AccessibleName = "Table";
            this.sfDataGridTransactions.Location = new System.Drawing.Point(534, 23);
            this.sfDataGridTransactions.Name = "sfDataGridTransactions";
            this.sfDataGridTransactions.Size = new System.Drawing.Size(668, 274);
            this.sfDataGridTransactions.TabIndex = 463;
            this.sfDataGridTransactions.Text = "sfDataGrid1";
            // 
            // dgvFuelUploads
            // 
            this.dgvFuelUploads.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFuelUploads.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFuelUploads.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFuelUploads.Location = new System.Drawing.Point(6, 60);
            this.dgvFuelUploads.Name = "dgvFuelUploads";
            this.dgvFuelUploads.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFuelUploads.Size = new System.Drawing.Size(509, 237);
            this.dgvFuelUploads.TabIndex = 428;
            this.dgvFuelUploads.Visible = false;
            this.dgvFuelUploads.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFuelUploads_CellContentClick);
            // 
            // btnFuelUploadDelete
            // 
            this.btnFuelUploadDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFuelUploadDelete.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnFuelUploadDelete.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnFuelUploadDelete.Location = new System.Drawing.Point(6, 22);
            this.btnFuelUploadDelete.Name = "btnFuelUploadDelete";
            this.btnFuelUploadDelete.Size = new System.Drawing.Size(510, 34);
            this.btnFuelUploadDelete.TabIndex = 462;
            this.btnFuelUploadDelete.Text = "Delete Selected Fuel Transactions";
            this.btnFuelUploadDelete.UseVisualStyleBackColor = false;
            this.btnFuelUploadDelete.Click += new System.EventHandler(this.btnFuelUploadDelete_Click);
            // 
            // btnDisplayTransactionDeleter
            // 
            this.btnDisplayTransactionDeleter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisplayTransactionDeleter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.btnDisplayTransactionDeleter.Location = new System.Drawing.Point(1048, 619);
            this.btnDisplayTransactionDeleter.Name = "btnDisplayTransactionDeleter";
            this.btnDisplayTransactionDeleter.Size = new System.Drawing.Size(226, 27);
            this.btnDisplayTransactionDeleter.TabIndex = 469;
            this.btnDisplayTransactionDeleter.Text = "View Prior Uploads";
            this.btnDisplayTransactionDeleter.UseVisualStyleBackColor = true;
            this.btnDisplayTransactionDeleter.Visible = false;
            this.btnDisplayTransactionDeleter.Click += new System.EventHandler(this.btnDisplayTransactionDeleter_Click);
            // 
            // checkBoxFuelIsNotForSettlements
            // 
            this.checkBoxFuelIsNotForSettlements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxFuelIsNotForSettlements.AutoSize = true;
            this.checkBoxFuelIsNotForSettlements.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.checkBoxFuelIsNotForSettlements.Location = new System.Drawing.Point(950, 673);
            this.checkBoxFuelIsNotForSettlements.Name = "checkBoxFuelIsNotForSettlements";
            this.checkBoxFuelIsNotForSettlements.Size = new System.Drawing.Size(207, 21);
            this.checkBoxFuelIsNotForSettlements.TabIndex = 470;
            this.checkBoxFuelIsNotForSettlements.Text = "Fuel Is For IFTA Or Audit";
            this.checkBoxFuelIsNotForSettlements.UseVisualStyleBackColor = true;
            this.checkBoxFuelIsNotForSettlements.CheckedChanged += new System.EventHandler(this.checkBoxFuelIsNotForSettlements_CheckedChanged);
            // 
            // frmUploadSpreadsheetNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1288, 704);
            this.Controls.Add(this.checkBoxFuelIsNotForSettlements);
            this.Controls.Add(this.btnDisplayTransactionDeleter);
            this.Controls.Add(this.groupBoxDeleteFuelTransactions);
            this.Controls.Add(this.buttonSaveAssignments);
            this.Controls.Add(this.dataGridViewFactoredDates);
            this.Controls.Add(this.labelSelectedCard);
            this.Controls.Add(this.textBoxCardDriver);
            this.Controls.Add(this.sfDataGridCardSummary);
            this.Controls.Add(this.groupBoxTemplates);
            this.Controls.Add(this.labelELNEBEX);
            this.Controls.Add(this.labelUploadInstructions);
            this.Controls.Add(this.comboBoxSelectFuelCardProvider);
            this.Controls.Add(this.labelSpreadsheetCardProvider);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelLastUpdateText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonViewSetup);
            this.Controls.Add(this.dataGridViewRawDataDisplay);
            this.Controls.Add(this.checkBoxTestMode);
            this.Controls.Add(this.labelDeptHeader);
            this.Controls.Add(this.labelSpreadsheetMC);
            this.Controls.Add(this.comboBoxSpreadsheetMC);
            this.Controls.Add(this.comboBoxSelectBrokerFactorFuel);
            this.Controls.Add(this.buttonGetFile);
            this.Controls.Add(this.panelSpreadsheetSetupColumns);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUploadSpreadsheetNew";
            this.Text = "Upload Spreadsheet";
            this.Load += new System.EventHandler(this.frmUploadSpreadsheetNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFactoredDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawDataDisplay)).EndInit();
            this.panelSpreadsheetSetupColumns.ResumeLayout(false);
            this.panelSpreadsheetSetupColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRawData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpreadsheetColumns)).EndInit();
            this.groupBoxTemplates.ResumeLayout(false);
            this.groupBoxTemplates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteSpreadsheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridCardSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCompleteCardDrivers)).EndInit();
            this.groupBoxDeleteFuelTransactions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGridTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFuelUploads)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Row shape for the distinct provider query. Dapper maps the card_provider alias to this
        /// property, and the autocomplete uses it as its single column.
        /// </summary>
        public class card_bys
        {
            public string card_provider { get; set; }
        }

        /// <summary>
        /// Factoring company names that GetProcessFile compares for equality with
        /// Helper.factoring_company.factorCompName. They must match that stored name exactly,
        /// including letter case and punctuation.
        /// </summary>
        public class PDF_UPDATE_COMPANIES{
           public  const string PHOENIX_CAPITAL = "PHOENIX CAPITAL GROUP, LLC";
            public const string LOVES_SOLUTIONS = "LOVE'S SOLUTIONS, LLC";
            public const string INTEGRA_FUNDING = "INTEGRA FUNDING SOLUTIONS LLC";
        }
    }
}
