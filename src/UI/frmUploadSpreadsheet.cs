/*
 * Imports a fuel-transaction, factoring-receipt or broker-receipt spreadsheet for the current
 * carrier (Helper.carrier.Item1). The user picks a provider and loads a file, each template field
 * is matched to a file header in dgvHeaderMatchingVertical, and the data is then saved. The upload
 * handler builds the matching grid and tries stored layouts, so a recognised file can be matched,
 * and sometimes saved, without manual work. CellEndEdit and isUploadReady recolour rows and decide
 * whether Save is shown. btnViewFormattedEntries_Click converts each file row into a typed table,
 * fills invoice and broker values from matching loads, and hands department objects to
 * uploadSpreadsheetTemplates.isDataUpdated on a BackgroundWorker before storing the layout. The
 * remaining handlers show upload history, delete an upload's unsettled fuel rows and produce blank
 * templates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.time_settings;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.Reports;

using System.Data;
using System.Drawing;

using ELNEBEX.BusinessLogic.files;
using MySql.Data.MySqlClient;

using static ELNEBEX.BusinessLogic.read_documents.DataReaderModel;
using static ELNEBEX.BusinessLogic.files.uploadSpreadsheetTemplates;

namespace ELNEBEX.UI;

public partial class frmUploadSpreadsheet : Form
{
    /// <summary>
    /// Static, so the value outlives each form instance. The provider combo, the new-provider box
    /// and the upload handler write it. The save handler, the stored layout key and Load's check
    /// for '--' read it, so it must hold the provider before saving starts.
    /// </summary>
    public static string cardProviderOrFactoringCompany = "";
    /// <summary>
    /// Static department name. Load reads it to pick the department, the controls and the fixed
    /// window size, and isUploadReady reads it to pick the required fields. Empty means Fuel
    /// Transactions in Load and the fuel list in isUploadReady.
    /// </summary>
    public static string department = "";

    /// <summary>
    /// Placeholder put in every unmatched drop-down cell and added as the last choice of the
    /// drop-down. Wherever a header choice is read, a cell holding this text counts as unmatched.
    /// </summary>
    private string matchVerbiage_Spreadsheet = "Click Here To Match Column";
    /// <summary>
    /// Rebuilt on each department change. It maps a department name to 'fields|labels', and the
    /// upload handler looks up the current department here, so that name must be a key.
    /// </summary>
    private Dictionary<string, string> deptSelector = new();

    /// <summary>
    /// Column templates, one per department plus one used only by the upload-history view.
    /// cmbSpreadsheetDepartment_SelectedIndexChanged rebuilds them, and the upload, save and
    /// history handlers pick an entry by spreadSheetDept.
    /// </summary>
    private List<uploadSpreadsheetTemplates> uploadTemplateOptions = new();
    /// <summary>
    /// Layout strings used as the first choice during upload. For fuel these are the SOFTWARE
    /// TEMPLATE card settings, and for factoring or broker receipts the report column of the row
    /// whose FNumber is '0001'.
    /// </summary>
    private DataTable dtColumnMatchesTemplates = new();
    /// <summary>
    /// Layouts already saved for this carrier or factoring company, read at upload time. The upload
    /// handler uses them to pre-match headers, and the save worker checks them so the same fuel
    /// layout key is not inserted twice.
    /// </summary>
    private DataTable dtColumnMatchesFromDB = new();
    /// <summary>
    /// Distinct factoring company names, loaded once in Load and turned into provider items by the
    /// department handler for receipt departments.
    /// </summary>
    private DataTable dtFactoringCompanies = new();
    /// <summary>
    /// Fuel card provider names, loaded in Load through a three-step fallback and turned into
    /// provider items by the department handler for fuel transactions.
    /// </summary>
    private DataTable dtFuelCardProviders = new();

    /// <summary>
    /// Department and provider captured when a file is chosen. Later branches test deptName by
    /// lower-case substring ('fuel', 'factoring', 'broker') and look deptValue up in
    /// configuredFactor.
    /// </summary>
    public uploadSpreadsheetTemplates.spreadSheetDepartment processThisUpload = new();
    /// <summary>
    /// All configured factoring companies, loaded in the constructor. A provider counts as
    /// configured when its FName is found here, and that switches layout reading and saving to the
    /// company's own report columns instead of only the '0001' row.
    /// </summary>
    public DataTable configuredFactor = new DataTable();

    /// <summary>
    /// Builds a borderless window. It sets the colours, seeds the hidden comboBox1 with the carrier
    /// number and adds four docked panels: three thin borders and a title bar with its own
    /// minimize, maximize and close buttons. TopMost stays on until Load finishes, and the border
    /// style is dropped only after the custom bar exists.
    /// </summary>
    public frmUploadSpreadsheet()
    {
        InitializeComponent();

        btnViewFormattedEntries.ForeColor = appColors.lightNavy2;
        btnViewFormattedEntries.BackColor = appColors.lightLightGrayText;
        btnSaveSpreadsheetSettings.ForeColor = appColors.lightLightGrayText;
        btnSaveSpreadsheetSettings.BackColor = appColors.lightNavy2;
        this.BackColor = appColors.inputs_BackColor2;

        // comboBox1 is hidden and disabled, so the upload handler later writes this same value
        // back to Helper.carrier.Item1.
        comboBox1.Text = Helper.carrier.Item1;
        cmbSpreadsheetDepartment.Text = department;

        TopMost = true;
        FormBorderStyle = FormBorderStyle.FixedToolWindow;

        configuredFactor = getData.get_dt("SELECT * FROM tblConfiguredFactoringCo");

        #region add borders (panel) for no top/menu and support moving around

        // Each name gets one docked panel: three borders 7 pixels thick and a title bar 29 pixels
        // high. Load later moves the group box and split container to Top 35 so they sit below
        // that bar.
        var panelsToAdd = new List<string> { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };

        foreach (var c in panelsToAdd)
        {
            Panel panel = new();
            panel.Name = c;
            panel.Visible = true;

            panel.BackColor = appColors.lightLightGrayText;
            if (panel.Name == "panelBottomBorder")
            {
                panel.Height = 7;
                panel.Dock = DockStyle.Bottom;
            }
            if (panel.Name == "panelLeftBorder")
            {
                panel.Width = 7;
                panel.Dock = DockStyle.Left;
            }
            if (panel.Name == "panelRightBorder")
            {
                panel.Width = 7;
                panel.Dock = DockStyle.Right;
            }
            if (panel.Name == "panelTopBorder")
            {
                panel.Height = 29;
                panel.Dock = DockStyle.Top;
                panel.BackColor = appColors.lightNavy2;
                panel.Location = new Point(0, 0);

                #region appName
                Label lblAppName = new()
                {
                    Name = "labelELNEBEXVersion2",
                    Text = "TalneVik(ELNEBEX) ver. " + Helper.version_,
                    Location = new Point(3, 7),
                    AutoSize = true,
                    Size = new System.Drawing.Size(263, 17),
                    Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular),
                    ForeColor = appColors.lightLightGrayText
                };
                // Double-clicking the title bar toggles between maximized and normal through
                // panelMain_DoubleClick.
                panel.DoubleClick += new EventHandler(panelMain_DoubleClick);
                #endregion

                #region Buttons
                // Inside this block the local btnClose hides the designer's btnClose field. This
                // title-bar button closes through buttonClose_Click, while the designer button
                // uses btnClose_Click; both end in Close().
                Button btnClose = new()
                {
                    Anchor = (AnchorStyles.Top | AnchorStyles.Right),
                    BackColor = appColors.closeExitButton,
                    Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                    ForeColor = Color.White,
                    Location = new System.Drawing.Point(816, 1),
                    Name = "buttonClose",
                    Size = new System.Drawing.Size(37, 26),
                    TabIndex = 2,
                    Text = "X",
                    UseVisualStyleBackColor = false
                };
                btnClose.Click += new EventHandler(buttonClose_Click);

                Button btnMaximize = new()
                {
                    Anchor = (AnchorStyles.Top | AnchorStyles.Right),
                    Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                    Location = new System.Drawing.Point(779, 1),
                    Name = "buttonMaximize",
                    Size = new System.Drawing.Size(37, 26),
                    TabIndex = 1,
                    Text = "[_]",
                    UseVisualStyleBackColor = true
                };
                btnMaximize.Click += new EventHandler(buttonMaximize_Click);

                Button btnMinimize = new()
                {
                    Anchor = (AnchorStyles.Top | AnchorStyles.Right),
                    Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold),
                    Location = new System.Drawing.Point(742, 1),
                    Name = "buttonMinimize",
                    Size = new Size(37, 26),
                    TabIndex = 0,
                    Text = "--",
                    UseVisualStyleBackColor = true
                };
                btnMinimize.Click += new EventHandler(buttonMinimize_Click);

                btnMinimize.Visible = btnMaximize.Visible = btnClose.Visible = true;

                #endregion

                panel.Controls.Add(btnClose);
                panel.Controls.Add(btnMaximize);
                panel.Controls.Add(btnMinimize);
                panel.Controls.Add(lblAppName);
                lblAppName.BringToFront();
                lblAppName.Visible = true;

                this.Controls.Add(panel);
                panel.BringToFront();

                #region MoveForm
                moveControl.moveOtherWithMouse(panel, this);
                moveControl.moveOtherWithMouse(lblAppName, this);
        
                btnClose.BringToFront();
                btnMaximize.BringToFront();
                btnMinimize.BringToFront();
                // The title buttons are laid out right to left from the panel width W, using the
                // close button's width of 37. Minimize goes at W-114, maximize at W-77 and close
                // at W-40, so the three touch and end 3 pixels from the edge. The Locations set in
                // the initializers are replaced here.
                btnMinimize.Location = new Point(
                    (panel.Width - btnClose.Width * 3) - 3,
                    1
                );
                btnMaximize.Location = new Point(
                    (panel.Width - btnClose.Width * 2) - 3,
                    1
                );
                btnClose.Location = new Point(
                    (panel.Width - btnClose.Width) - 3,
                    1
                );
                #endregion
            }
            else
            {
                // Border panels are brought to the front so the designer controls near the edges
                // do not cover them.
                this.Controls.Add(panel);
                panel.BringToFront();
            }
        }

        #endregion

        // Only now, with the custom bar in place, is the system border removed. From here the
        // custom bar and its buttons are the only way to move, resize or close the window.
        FormBorderStyle = FormBorderStyle.None;
    }

    #region move Panel

    #region Panel Border -> maximize and trace mouse position to move

    /// <summary>
    /// Same toggle as the maximize button, raised by double-clicking the custom title bar.
    /// </summary>
    private void panelMain_DoubleClick(object sender, EventArgs e)
    {
        if (WindowState == FormWindowState.Maximized)
        {
            WindowState = FormWindowState.Normal;
        }
        else
        {
            WindowState = FormWindowState.Maximized;
        }
    }

    #region Mimimizing / Maximizing / Closing App

    private void buttonMinimize_Click(object sender, System.EventArgs e)
    {
        WindowState = FormWindowState.Minimized;
    }

    private void buttonMaximize_Click(object sender, System.EventArgs e)
    {
        if (WindowState == FormWindowState.Maximized)
            this.WindowState = FormWindowState.Normal;
        else
            WindowState = FormWindowState.Maximized;
    }

    private void buttonClose_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    #endregion

    #endregion

    #endregion

    /// <summary>
    /// Fills the upload-history grid for the current carrier. It reads the carrier's expense rows,
    /// keeps those with both a submission time and a card provider, and reduces them to distinct
    /// pairs of Date_Uploaded and Card_By. Distinct relies on the anonymous type's value equality,
    /// so all transactions of one upload from one provider collapse to a single line, and the
    /// query's newest-first order is kept. It is called from Load, after a PDF import and after a
    /// successful save, and it resets the uploaded-amount label to $ 0.00.
    /// </summary>
    private void getUploadDateData()
    {
        var uploadDates_CardProviders = getData.get_dt("SELECT ExpenseMainID,Date,Time,Authorization_Number,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,Truck_Diesel_Dollars,Trailer_Diesel_Galons,Trailer_Diesel_Dollars,Cash_Advance,Other_Expense,Transaction_Fee,Total,UniqueID,OtherExp1,OtherExp2,OtherExp3,OtherExp4,MC_Number,expKey,Card_By,submittedDateTime,submittedBy FROM tblExpensesMain WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "' ORDER BY submittedDateTime DESC ")
            .AsEnumerable().Where(uploadRow => !string.IsNullOrWhiteSpace(uploadRow["submittedDateTime"].ToString())
            && !string.IsNullOrWhiteSpace(uploadRow["Card_By"].ToString()))
            .Select(uploadRow => new
            {
                Date_Uploaded = uploadRow["submittedDateTime"].ToString(),
                Card_By = uploadRow["Card_By"].ToString()
            })
            .Distinct()
            .ToList();

        dgvFuelUploads.EnableHeadersVisualStyles = false;
        dgvFuelUploads.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSlateGray;
        lblSumUploadedTransactions.Text = "$ 0.00";
        dgvFuelUploads.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10F, FontStyle.Bold);
        dgvFuelUploads.RowHeadersVisible = false;
        // Date_Uploaded is the anonymous type's first property, so it becomes column 0, and
        // dgvFuelUploads_CellContentClick reads that column as the upload time.
        dgvFuelUploads.DataSource = uploadDates_CardProviders;
        dgvFuelUploads.Visible = true;
        dgvFuelUploads.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dgvFuelUploads.Columns["Date_Uploaded"].FillWeight = 300f;
        dgvFuelUploads.Columns["Card_By"].FillWeight = 240f;
        dgvFuelUploads.Columns["Date_Uploaded"].DefaultCellStyle.Format = "MM/dd/yyyy HH:mm:ss";
        dgvFuelUploads.Columns["Date_Uploaded"].HeaderText = "Date Uploaded";
        dgvFuelUploads.Columns["Card_By"].HeaderText = "Card Provider";

        dgvFuelUploads.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
        dgvFuelUploads.DefaultCellStyle.ForeColor = appColors.lightNavy2;
        dgvFuelUploads.BackgroundColor = appColors.inputs_BackColor;
        dgvFuelUploads.GridColor = appColors.lightNavy2;
        dgvFuelUploads.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;
    }

    /// <summary>
    /// Loads the provider lists and applies the department (default Fuel Transactions). It then
    /// builds the quarter choices, styles the controls and fixes the window size for that
    /// department. It ends by showing the startup instructions through isUploadReady(true) and
    /// turning TopMost off.
    /// </summary>
    private void frmUploadSpreadsheet_Load(object sender, EventArgs e)
    {
        dtFactoringCompanies = getData.get_dt("SELECT DISTINCT FName AS FName FROM tblConfiguredFactoringCo ORDER BY FName ASC");
        // Fuel providers fall back in three steps: cards assigned to this carrier, then card
        // settings saved for this carrier, then card settings of any carrier. Each step keeps only
        // names longer than two characters.
        dtFuelCardProviders = getData.get_dt("SELECT DISTINCT Card_By AS Card_By FROM tblFuelCardsAssigned WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "' AND Card_By IS NOT NULL AND LENGTH(Card_By) > 2 ORDER BY Card_By ASC");
        if (dtFuelCardProviders.Rows.Count < 1)
        {
            dtFuelCardProviders = getData.get_dt("SELECT DISTINCT Card_By AS Card_By FROM tblCardSettings WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "' AND Card_By IS NOT NULL AND LENGTH(Card_By) > 2 ORDER BY Card_By ASC");

            if (dtFuelCardProviders.Rows.Count < 1)
            {
                dtFuelCardProviders = getData.get_dt("SELECT DISTINCT Card_By AS Card_By FROM tblCardSettings WHERE Card_By IS NOT NULL AND LENGTH(Card_By) > 2 ORDER BY Card_By ASC");
            }
        }

        string uploadDepartment = "Fuel Transactions";
        
        if (department != "")
        {
            uploadDepartment = department;
        }
        
        cmbSpreadsheetDepartment.Text = uploadDepartment;
        
        if (uploadDepartment == "Fuel Transactions")
        {
            lblSpreadsheetProvider.Text = "Fuel Card Provider:";
            lblLastReconciledStatement.Visible = false;
        }
        else
        {
            // For receipt departments the provider is the factoring company from
            // Helper.factoring_company and the last reconciliation text is shown. Further down the
            // provider combo is disabled, so the user cannot change it.
            lblLastReconciledStatement.Text = Helper.get_last_reconciled_statement;
            lblSpreadsheetProvider.Text = "Factoring Company:";
            cmbSpreadsheetProvider.Text = Helper.factoring_company.factorCompName;
            lblLastReconciledStatement.Visible = true;
        }
        
        // Called directly so the templates, the department map and the provider items exist for
        // uploadDepartment before the rest of Load and the first upload use them.
        cmbSpreadsheetDepartment_SelectedIndexChanged(cmbSpreadsheetDepartment, null);

        // A preset provider name containing '--' is put back into the combo after the department
        // handler has rebuilt its items.
        if (cardProviderOrFactoringCompany.ToLower().Contains("--") == true)
        {
            cmbSpreadsheetProvider.Text = cardProviderOrFactoringCompany;
        }
        btnViewFormattedEntries.Enabled = true;
        getUploadDateData();

        #region Quarters to display on dropdown
        // Lists quarters newest first, down to Q1 2019. The current year has only quarters up to
        // the current one; earlier years have all four. For example, in month 5 of year Y
        // currentQuarter is 2, so the list runs Q2 Y, Q1 Y, Q4 of Y-1, Q3 of Y-1 and so on.
        List<string> quarters = new List<string>();
        int StartingYear = 2019;
        var currentMonth = DateTime.Now.Month;
        var currentQuarter = currentMonth <= 3 ? 1 : currentMonth <= 6 ? 2 : currentMonth <= 9 ? 3 : 4;
        var currentYear = DateTime.Now.Year;
        for (int year = currentYear; year >= StartingYear; year--)
        {
            for (var quarter = 4; quarter > 0; quarter--)
            {
                if (year == DateTime.Now.Year)
                {
                    if (currentQuarter >= quarter)
                        quarters.Add($"Q{quarter} {year}");
                }
                else
                {
                    // add ALL
                    quarters.Add($"Q{quarter} {year}");
                }
            }
        }

        cmbFuelDataTemplateQuarter.Items.Clear();
        cmbFuelDataTemplateQuarter.Items.AddRange(quarters.ToArray());
        #endregion
        splitContainerUploads.Panel1.BackColor = splitContainerUploads.Panel2.BackColor = appColors.lightLightGray;
        List<DataGridView> dgvsToUpdateBackColor = new List<DataGridView>();
        dgvsToUpdateBackColor.Add(dgvValuesHighlighted);
        dgvsToUpdateBackColor.Add(dgvFormattedValues);

        foreach (var dgv in dgvsToUpdateBackColor)
        {
            dgv.BackgroundColor = appColors.inputs_BackColor;
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
        }

        var buttonsToFix = new List<Button>();
        buttonsToFix.Add(btnBlankFuelDataTemplate);
        buttonsToFix.Add(btnFuelUploadDelete);
        buttonsToFix.Add(btnClose);
        buttonsToFix.Add(btnAssignFuelCards);
        buttonsToFix.Add(btnDisplayTransactionDeleter);
        buttonsToFix.Add(btnFactoringFundingTemplate);
        buttonsToFix.Add(btnBrokerFundingTemplate);

        foreach (var b in buttonsToFix)
        {
            b.BackColor = appColors.lightNavy2;
            b.ForeColor = appColors.lightLightGrayText;
        }

        btnViewFormattedEntries.Enabled = true;
        label1.ForeColor = labelCardFormatNotice.ForeColor = appColors.lightNavy2;
        cmbFuelDataTemplateQuarter.BackColor = cmbSpreadsheetProvider.BackColor = cmbSpreadsheetDepartment.BackColor = appColors.lightLightGrayText;
        cmbFuelDataTemplateQuarter.ForeColor = cmbSpreadsheetProvider.ForeColor = cmbSpreadsheetDepartment.ForeColor = appColors.lightNavy2;
        
        // The department is fixed for the life of the form. Only the provider can change, and only
        // for fuel transactions.
        cmbSpreadsheetProvider.Focus();
        cmbSpreadsheetDepartment.Enabled = false;
        if (uploadDepartment == "Fuel Transactions")
        {
            cmbSpreadsheetProvider.Enabled = true;
            // Fuel uploads get a taller fixed size to fit the history, card-assignment and
            // template controls shown on this branch. Minimum and maximum are pinned to that size,
            // so the window keeps it even when maximized.
            this.Size = new Size(1540, 811);
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            groupBoxDeleteFuelTransactions.Visible = btnAssignFuelCards.Visible = btnBlankFuelDataTemplate.Visible = cmbFuelDataTemplateQuarter.Visible = labelCardFormatNotice.Visible = btnDisplayTransactionDeleter.Visible = true;
            this.txtNewProverName.Visible = lblNewProverName.Visible = false;
            panelReadyToSave.Visible = false;
            this.groupBoxDeleteFuelTransactions.BackColor = appColors.lightNavy2;
            this.label93.ForeColor = this.lblSumUploadedTransactions.ForeColor = this.label92.ForeColor = appColors.lightNavy2;
            // For fuel, labelCardFormatNotice ends hidden with no text, and panelReadyToSave ends
            // visible. The save button stays hidden until isUploadReady decides the data is ready.
            labelCardFormatNotice.Visible = false;
            labelCardFormatNotice.Text = "";
            panelReadyToSave.Visible = true;
            btnViewFormattedEntries.Visible = false;
        }
        else
        {
            cmbSpreadsheetProvider.Enabled = false;
            
            this.Size = new Size(1540, 778);
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;

            groupBoxDeleteFuelTransactions.Visible = btnAssignFuelCards.Visible = btnBlankFuelDataTemplate.Visible = cmbFuelDataTemplateQuarter.Visible = labelCardFormatNotice.Visible = btnDisplayTransactionDeleter.Visible = false;
        }
        TopMost = false;
        isUploadReady(true);
        // Receipt departments show only their own template button, moved to the fuel template
        // button's place. Fuel keeps the fuel template button and the quarter list instead.
        if (cmbSpreadsheetDepartment.Text.ToLower().Contains("fuel"))
        {
            btnBrokerFundingTemplate.Visible = btnFactoringFundingTemplate.Visible = false;
        }
        else if (cmbSpreadsheetDepartment.Text.ToLower().Contains("factor"))
        {
            btnBrokerFundingTemplate.Visible = btnFactoringFundingTemplate.Visible = false;
            btnFactoringFundingTemplate.Visible = true;
            btnFactoringFundingTemplate.Location = btnBlankFuelDataTemplate.Location;
        }
        else if (cmbSpreadsheetDepartment.Text.ToLower().Contains("broker"))
        {
            btnBrokerFundingTemplate.Visible = btnFactoringFundingTemplate.Visible = false;
            btnBrokerFundingTemplate.Visible = true;
            btnBrokerFundingTemplate.Location = btnBlankFuelDataTemplate.Location;
        }
        btnAssignFuelCards.Top = btnDisplayTransactionDeleter.Top = btnBlankFuelDataTemplate.Top;
        groupBoxUploadSpreadSheet.Top = splitContainerUploads.Top = 35;
        // The three display grids are read-only. dgvHeaderMatchingVertical stays editable because
        // its drop-down column is where the user matches headers.
        var dgvsTaToUpdateReadOnly = new List<DataGridView>();
        dgvsTaToUpdateReadOnly.Add(dgvFuelUploads);
        dgvsTaToUpdateReadOnly.Add(dgvValuesHighlighted);
        dgvsTaToUpdateReadOnly.Add(dgvFormattedValues);
        foreach (var dgv in dgvsTaToUpdateReadOnly)
        {
            dgv.ReadOnly = true;
        }

    }

    #region cmbStuff
    /// <summary>
    /// Restyles the matching box, rebuilds every column template and the department map, and
    /// refills cmbSpreadsheetProvider for the selected department. The templates are built fresh on
    /// each call, so a change to the lists below takes effect the next time the department is set.
    /// </summary>
    private void cmbSpreadsheetDepartment_SelectedIndexChanged(object sender, EventArgs e)
    {
        groupBoxUploadSpreadSheet.ForeColor = appColors.lightLightGrayText;
        groupBoxUploadSpreadSheet.BackColor = appColors.lightNavy2;
        dgvHeaderMatchingVertical.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
        dgvHeaderMatchingVertical.BackgroundColor = dgvHeaderMatchingVertical.GridColor = groupBoxUploadSpreadSheet.BackColor;
        dgvHeaderMatchingVertical.BorderStyle = BorderStyle.None;
        btnUploadSpreadsheet.ForeColor = appColors.lightNavy2;
        btnUploadSpreadsheet.BackColor = appColors.lightLightGrayText;

        dgvHeaderMatchingVertical.DefaultCellStyle.ForeColor = appColors.lightNavy2;
        uploadTemplateOptions = new List<uploadSpreadsheetTemplates>();

            #region fuelCards
            // Each template holds four comma-separated lists: field name, label shown to the user,
            // type name and grid fill weight. Code in this form reads the type, label, format and
            // width of a field at the position fieldNames.IndexOf(field), so the four lists must
            // stay aligned entry by entry.
            var fuelCards = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Fuel Cards",

                spreadSheetBaseColumns = "FuelCardNumber,FuelCardBy,DriverNumber,DriverName",

                spreadSheetBaseColumnsAKA = "Card Number,Card Provider,Driver Number,Driver Name",

                spreadSheetBaseColumnsDataType = "string,string,string,string",

                spreadSheetBaseColumnsFillWeightWidth = "20,30,20,40"
            };
            uploadTemplateOptions.Add(fuelCards);
            #endregion

            #region fuelTransactions
            // The type names here are what the save handler compares with 'double', 'money' and
            // 'percent' to pick a value conversion. Date and time handling is chosen by field name
            // instead, so Date and Time are recognised because their names contain those words.
            var fuelTransactions = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Fuel Transactions",

                spreadSheetBaseColumns = "Date,Time,Authorization_Number,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,Vendor_City_State,Transaction_Description,Truck_Diesel_Galons,Truck_Diesel_Dollars,Trailer_Diesel_Galons,Trailer_Diesel_Dollars,DEF_Galons,DEF_Dollars,Oil_Quantity,Oil_Dollars,Cash_Advance,Other_Expense,Transaction_Fee,Total",

                spreadSheetBaseColumnsAKA = "Fueling Date*,Fueling Time*,Authorization Number,Card Number*,Driver Number,Vendor Name*,Vendor City**,Vendor State**,Vendor City & State**,Transaction Description*,Galons Or Quantity*,Dollar Amount*,Trailer Galons Or Quantity,Trailer Dollar Amount,DEF Galons Or Quantity,DEF Dollar Amount,Oil Quantity,Oil Dollars,Cash Advance,Other Expense,Transaction Fee,Total",

                spreadSheetBaseColumnsDataType = "date,time,string,string,string,string,string,string,string,string,double,money,double,money,double,money,double,money,money,money,money,money",

                spreadSheetBaseColumnsFillWeightWidth = "30,30,30,30,30,70,50,20,50,30,30,30,30,30,30,30,30,30,30,30,30,30"
            };
            uploadTemplateOptions.Add(fuelTransactions);
            #endregion

            #region factoringReceipts
            // When factoring receipts are built for saving, only rows whose FactoringNetAmount
            // converts to a non-zero amount are kept.
            var factoringReceipts = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Factoring Receipts",

                spreadSheetBaseColumns = "Date,pmtRefNumber,LoadNumber,InvoiceNumber,BrokerName,FactoringCompanyName,FactoringRate,FactoringAmount,FactoringFeeAmount,ReserveRate,ReserveAmount,FactoringNetAmount",

                spreadSheetBaseColumnsAKA = "Payment Date*,Reference/Check Number,Load Number**,Invoice Number**,Broker Name,Factoring Company Name,Factoring Rate (%),Factoring Amount*,Factoring Fee Amount*,Reserve Rate (%),Reserve Amount,Factoring Net Amount*",

                spreadSheetBaseColumnsDataType = "date,string,string,string,string,string,percent,money,money,percent,money,money",

                spreadSheetBaseColumnsFillWeightWidth = "30,30,30,30,30,70,50,20,30,30,20,30"
            };
            uploadTemplateOptions.Add(factoringReceipts);
            #endregion

            #region brokerReceipts
            // InvoiceDays is the one int field. If a broker row's payment date cannot be read, the
            // save handler can derive it from a matched load's dates plus the file's Invoice_Days
            // value. Rows whose pmtAmount converts to 0 are dropped.
            var brokerReceipts = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Broker Receipts",

                spreadSheetBaseColumns = "Date,InvoiceDays,BrokerName,pmtRefNumber,pmtAmount,LoadNumber,InvoiceNumber",

                spreadSheetBaseColumnsAKA = "Payment Date**,Invoice Days**,Broker Name,Reference/Check Number,Payment Amount*,Load Number**,Invoice Number**",

                spreadSheetBaseColumnsDataType = "date,int,string,string,money,string,string",

                spreadSheetBaseColumnsFillWeightWidth = "30,20,70,30,30,30,30"
            };
            uploadTemplateOptions.Add(brokerReceipts);
            #endregion

        // Not offered as a department. dgvFuelUploads_CellContentClick uses it to choose which
        // columns of a past upload are shown and how they are labelled, sized and formatted.
        var uploadedFuelCards = new uploadSpreadsheetTemplates
            {
                spreadSheetDept = "Uploaded Fuel Card Transactions",

                spreadSheetBaseColumns = "Date,Time,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,OtherExp1,Amount",

                spreadSheetBaseColumnsAKA = "Date,Time,Card Number,Driver Number,Vendor Name,Vendor City,Vendor State,Galons / Quantity,Charge For,Amount",

                spreadSheetBaseColumnsDataType = "date,time,string,string,string,string,string,double,string,money",


                spreadSheetBaseColumnsFillWeightWidth = "30,20,30,30,70,45,25,30,35,30"
            };
            uploadTemplateOptions.Add(uploadedFuelCards);


        // Each value is 'fields|labels' for one department. The upload handler only looks up the
        // current department here; the matching grid itself is built from uploadTemplateOptions.
        deptSelector = new Dictionary<string, string>
        {
            { "Fuel Cards", "FuelCardNumber,FuelCardBy,DriverNumber,DriverName|Card Number,Card Provider,Driver Number,Driver Name" },
            { "Fuel Transactions", "Date,Time,Authorization_Number,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,TransactionDescription,Truck_Diesel_Galons,Truck_Diesel_Dollars,Cash_Advance,Other_Expense,Transaction_Fee,Total,Card_By|Fuel Date,Fuel Time,Authorization Number,Card Number,Driver Number,Vendor Name,Vendor City,Vendor State,Transaction Description,Galons Or Quantity,Dollar Amount,Cash Advance,Other Expense,Transaction Fee,Total,Card Provider" },
            { "Factoring Receipts", "Date,pmtRefNumber,LoadNumber,InvoiceNumber,BrokerName,InvoiceNumberFactoringCo,FactoringRate,FactoringAmount,FactoringFeeAmount,ReserveRate,ReserveAmount,FactoringNetAmount|Payment Date,Reference/Check Number,Load Number,Invoice Number,Broker Name,Factoring Company,Factoring Rate (%),Factoring Amount,Factoring Fee Amount,Reserve Rate (%),Reserve Amount,Factoring Net Amount" },
            { "Broker Receipts", "Date,InvoiceDays,BrokerName,pmtRefNumber,pmtAmount,LoadNumber,InvoiceNumber|Payment Date,Invoice Days,Broker Name,Reference/Check Number,Payment Amount,Load Number,Invoice Number" }
        };

        // Items are cleared on every call, so the provider list always matches the department.
        // Text is not cleared, so a provider set earlier stays visible.
        cmbSpreadsheetProvider.Items.Clear();

        // Fuel choices always start with 'New Card Provider' and 'SOFTWARE TEMPLATE'. Stored
        // providers follow, sorted by their trimmed upper-case form, and a stored SOFTWARE
        // TEMPLATE entry is dropped so it is not listed twice.
        if (cmbSpreadsheetDepartment.Text == "Fuel Transactions")
        {
            cmbSpreadsheetProvider.Items.Add("New Card Provider");
            cmbSpreadsheetProvider.Items.Add("Software Template".ToUpper());
            if (dtFuelCardProviders.Rows.Count > 0)
            {
                cmbSpreadsheetProvider.Items.AddRange(
                    dtFuelCardProviders.AsEnumerable()
                        .Where(dr => !string.IsNullOrWhiteSpace(dr["Card_By"].ToString()) && dr["Card_By"].ToString().ToUpper().Trim() != "SOFTWARE TEMPLATE")
                        .OrderBy(dr => dr["Card_By"].ToString().ToUpper().Trim())
                        .Select(dr => dr["Card_By"].ToString())
                        .ToArray()
                );
            }            
            // A count of 3 means exactly one stored provider, which is then preselected. For
            // example, the two fixed entries plus one stored name give [New Card Provider,
            // SOFTWARE TEMPLATE, name], and Text becomes that name.
            if (cmbSpreadsheetProvider.Items.Count == 3)
            {
                cmbSpreadsheetProvider.Text = cmbSpreadsheetProvider.Items[cmbSpreadsheetProvider.Items.Count - 1].ToString();
            }
        }
        else if (cmbSpreadsheetDepartment.Text == "Factoring Receipts" || cmbSpreadsheetDepartment.Text == "Broker Receipts")
        {
            // Receipt departments list the configured factoring company names, with no fixed
            // entries.
            if (dtFactoringCompanies.Rows.Count > 0)
            {
                cmbSpreadsheetProvider.Items.AddRange(
                    dtFactoringCompanies.AsEnumerable()
                        .Where(dr => !string.IsNullOrWhiteSpace(dr["FName"].ToString()))
                        .OrderBy(dr => dr["FName"].ToString())
                        .Select(dr => dr["FName"].ToString())
                        .ToArray()
                );
            }
        }
    }

    /// <summary>
    /// Reads a file chosen by the user, rebuilds the matching grid with one row per template field
    /// and tries stored layouts to fill in the matches. Template layouts (existingHeaders) are
    /// tried first. The saved layouts (teletracIdea) are tried only if no template layout matched
    /// anything, and the first one that fits also starts the save. Any exception ends the handler
    /// silently, and finally re-enables the button and refreshes the ready-to-save panel.
    /// </summary>
    private async void btnUploadSpreadsheet_Click(object sender, EventArgs e)
    {
        lblLastReconciledStatement.Visible = false;
        try
        {
            // The provider comes from the new-provider box while it is showing, otherwise from the
            // combo. Either way it ends in the static cardProviderOrFactoringCompany, which the
            // save step reads.
            if (string.IsNullOrWhiteSpace(cmbSpreadsheetProvider.Text) || cmbSpreadsheetProvider.Text.ToLower().Contains("--select"))
            {
                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Select or enter a Fuel card  provider name.", "FUEL CARD PROVIDER IS REQUIRED");
                return;
            }
            if (txtNewProverName.Visible == true)
            {
                txtNewProverName.Visible = lblNewProverName.Visible = false;
                cardProviderOrFactoringCompany = txtNewProverName.Text.Trim();
                txtNewProverName.Text = "";
                // A blank typed name stops the upload with the same prompt; the box has already
                // been hidden and cleared at this point.
                if (string.IsNullOrWhiteSpace(cardProviderOrFactoringCompany))
                {
                    ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Select or enter a Fuel card  provider name.", "FUEL CARD PROVIDER IS REQUIRED");
                    return;
                }
            }
            else
            {
                cardProviderOrFactoringCompany = cmbSpreadsheetProvider.Text;
                txtNewProverName.Text = "";
                txtNewProverName.Visible = lblNewProverName.Visible = false;
            }
            // The button stays disabled until the finally block, which runs on every exit path.
            btnUploadSpreadsheet.Enabled = false;
            label1.Visible = false;
            Helper.carrier.Item1 = comboBox1.Text;
            panelReadyToSave.Visible = true;

            // Captured here so later branches and the save worker see the department and provider
            // as they were when the file was chosen.
            processThisUpload = new spreadSheetDepartment
            {
                deptName = cmbSpreadsheetDepartment.Text,
                deptValue = cardProviderOrFactoringCompany
            };

            groupBoxDeleteFuelTransactions.Visible = false;
            dgvFormattedValues.DataSource = null;
            var dept = cmbSpreadsheetDepartment.Text;
            // For these two provider names the user may choose a PDF import by typing PDF. On Yes
            // the matching PDF routine runs, history is refreshed and the form closes. Any other
            // answer falls through to the spreadsheet path below.
            if (cardProviderOrFactoringCompany == "PHOENIX CAPITAL GROUP, LLC" || cardProviderOrFactoringCompany == "LOVE'S SOLUTIONS, LLC")
            {
                var result = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("PDF", "UPLOAD DAILY FACTORING PAYMENTS", "Uploading factoring payments from a .pdf document", "Type 'PDF' here to continue", "", "");
                if (result.answer_ == "Yes")
                {
                    labelProcessingPleaseWait.Visible = true;
                    if (cardProviderOrFactoringCompany == "PHOENIX CAPITAL GROUP, LLC")
                    {
                        await GetPhoenixFunding("");
                        btnUploadSpreadsheet.Enabled = true;
                        labelSavingNotice.Visible = false;
                        btnUploadSpreadsheet.Enabled = true;
                        getUploadDateData();
                        Close();
                        return;
                    }
                    else if (cardProviderOrFactoringCompany == "LOVE'S SOLUTIONS, LLC")
                    {
                        await GetLovesFunding("");
                        btnUploadSpreadsheet.Enabled = true;
                        labelSavingNotice.Visible = false;
                        btnUploadSpreadsheet.Enabled = true;
                        getUploadDateData();
                        Close();
                        return;
                    }
                }
            }
            // The file is read first and then passed to LoadDataExcelFile. The table used below is
            // read back from the shared DataReaderModel.ExcelReadOutputTable, so the await must
            // complete before that read.
            var dataFromExcel = readExcelAndCSV.readDataToTable("", "", true, "Select Data Source File");

            await LoadDataExcelFile(null, null, dataFromExcel, 4);

            var dataFromUser = ELNEBEX.BusinessLogic.read_documents.DataReaderModel.ExcelReadOutputTable;

            #region need column headers
            // The layout source depends on department and provider. Fuel reads every card setting
            // of the carrier plus the SOFTWARE TEMPLATE rows. A configured factoring company reads
            // its own report column and the '0001' row's. Any other company reads only the '0001'
            // row.
            if (processThisUpload.deptName.ToLower().Contains("fuel"))
            {
                dtColumnMatchesFromDB = getData.get_dt("SELECT CardSettingID,settings_Key,dateSubmitted,submittedBy,Card_By,CardSettings FROM tblCardSettings WHERE MC_Number = '"+MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "")+"'");
                dtColumnMatchesTemplates = getData.get_dt("SELECT CardSettingID,settings_Key,dateSubmitted,submittedBy,Card_By,CardSettings FROM tblCardSettings WHERE Card_By = 'SOFTWARE TEMPLATE'");
            }
            else if (configuredFactor.Select("FName = '" + processThisUpload.deptValue.Replace("'", "''") + "'").Count() > 0)
            {
                if (processThisUpload.deptName.ToLower().Contains("factoring"))
                {
                    dtColumnMatchesTemplates = getData.get_dt("SELECT PurchasePaymentReport FROM tblConfiguredFactoringCo WHERE FNumber = '0001'");
                    dtColumnMatchesFromDB = getData.get_dt("SELECT PurchasePaymentReport FROM tblConfiguredFactoringCo WHERE FName = '" + MySqlHelper.EscapeString(cardProviderOrFactoringCompany ?? "") + "'");
                }
                else if (processThisUpload.deptName.ToLower().Contains("broker"))
                {
                    dtColumnMatchesTemplates = getData.get_dt("SELECT BrokerPaymentReport FROM tblConfiguredFactoringCo WHERE FNumber = '0001'");
                    dtColumnMatchesFromDB = getData.get_dt("SELECT BrokerPaymentReport FROM tblConfiguredFactoringCo WHERE FName = '" + MySqlHelper.EscapeString(cardProviderOrFactoringCompany ?? "") + "'");
                }
            }else if (processThisUpload.deptName.ToLower().Contains("factoring"))
            {
                dtColumnMatchesTemplates = getData.get_dt("SELECT PurchasePaymentReport FROM tblConfiguredFactoringCo WHERE FNumber = '0001'");
            }
            else if (processThisUpload.deptName.ToLower().Contains("broker"))
            {
                dtColumnMatchesTemplates = getData.get_dt("SELECT BrokerPaymentReport FROM tblConfiguredFactoringCo WHERE FNumber = '0001'");
            }
            #endregion


            // dept must be a key of deptSelector. Otherwise headers is null, and the Split throws
            // into the silent outer catch.
            deptSelector.TryGetValue(dept, out string headers);
            _ = headers.Split(new char[] { '|' }).ToList();
            dgvValuesHighlighted.DataSource = null;

            var dtFromExcel = new DataTable();
            dtFromExcel = dataFromUser;
            dgvValuesHighlighted.DataSource = dtFromExcel;
            dgvValuesHighlighted.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            dgvValuesHighlighted.EnableHeadersVisualStyles = false;
            dgvValuesHighlighted.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightLightGray;
            dgvValuesHighlighted.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
            var dtColumns = dtFromExcel.Columns.Cast<DataColumn>()
                            .Select(dc => dc.ColumnName).ToList();

            // The placeholder is the last drop-down choice, so every row can start unmatched and
            // the user can set a row back to unmatched.
            dtColumns.Add(matchVerbiage_Spreadsheet);

            // If no template carries this department name, deptInfo stays empty and no matching
            // rows are added. If several do, the last one in the list wins.
            uploadSpreadsheetTemplates deptInfo = new();
            foreach (var c in uploadTemplateOptions)
            {
                if (c.spreadSheetDept == dept)
                {
                    deptInfo = c;
                }
            }   

            // The grid columns are label, hidden field name and the drop-down. isUploadReady,
            // CellEndEdit and the save handler find these cells by the Name values set here, so
            // renaming one breaks those lookups.
            var cmbToPopulateInDGV = new DataGridViewComboBoxColumn()
            {
                DataSource = dtColumns,
                Name = "SpreadSheet_Headers",
                HeaderText = "SpreadSheet Headers To Match"
            };
            var col3 = new DataGridViewTextBoxColumn()
            {
                Name = "Template_Headers_AKA",
                HeaderText = "Template Headers"
            };
            var col5 = new DataGridViewTextBoxColumn()
            {
                Name = "Template_Headers_Name",
                HeaderText = "Template Headers Name"
            };

            // Clearing the columns also clears the previous file's rows, so each upload starts
            // with an empty matching grid.
            dgvHeaderMatchingVertical.Columns.Clear();
            dgvHeaderMatchingVertical.Columns.AddRange(new DataGridViewColumn[] { col3, col5, cmbToPopulateInDGV });
            dgvHeaderMatchingVertical.EnableHeadersVisualStyles = false;
            dgvHeaderMatchingVertical.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
            dgvHeaderMatchingVertical.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
            dgvHeaderMatchingVertical.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(1, 61, 127);
            dgvHeaderMatchingVertical.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(192, 192, 192);
            dgvHeaderMatchingVertical.RowHeadersVisible = false;
            dgvHeaderMatchingVertical.AllowUserToAddRows = false;
            dgvHeaderMatchingVertical.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (DataGridViewColumn c in dgvHeaderMatchingVertical.Columns)
            {
                c.FillWeight = 50;
                if (dgvHeaderMatchingVertical.Columns.Contains(c.Name))
                {
                    if (c.Name == "Template_Headers_Name")
                        c.Visible = false;
                    if (c.Name == "Template_Headers_AKA")
                    {
                        c.ReadOnly = true;
                        c.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
                        c.DividerWidth = 10;
                    }
                }
            }

            // isMissing stops the upload before any rows are added, which leaves the matching grid
            // with columns but no rows.
            if (deptInfo.isMissing)
            {
                MessageBox.Show("Column count mismatch", "MISSING COLUMNS DATA - COLUMN NUMBER MISMATCH");
                return;
            }

            var allowNull = new List<Type>() { typeof(double) };

            if (!string.IsNullOrWhiteSpace(deptInfo.spreadSheetDept))
            {
                var fieldNames = deptInfo.columns;
                var fieldNamesAKA = deptInfo.columnsAKA;
                var fieldTypes = new List<DataGridViewComboBoxColumn>();
                var fieldNamesToUse = new List<object>();
                var fieldTypesToUse = new DataTable();
                // One row per template field: its label, its field name and the placeholder as the
                // first choice. For example, the broker template gives seven rows, from Payment
                // Date** to Invoice Number**.
                if (fieldNames.Count > 0 && fieldNamesAKA.Count > 0)
                {
                    foreach (var t in fieldNames)
                    {
                        dgvHeaderMatchingVertical.Rows.Add(new object[] { fieldNamesAKA[fieldNames.IndexOf(t)], t, matchVerbiage_Spreadsheet });
                    }
                }
            }

            #region old excel/csv files columns

            #region idea exports
            var teletracIdea = new List<string>
            {
                "Date|DATE|||Time|DATE|||Card_Number|CARD|||Vendor_Name|FUEL STOP|||Vendor_City_State|LOCATION|||Transaction_Description|PRODUCT|||Truck_Diesel_Galons|QUANTITY|||Truck_Diesel_Dollars|TOTAL EXP", //ideaHeaders1
                "Date|Date|||Time|Time|||Card_Number|Card|||Driver_Number|Driver|||Vendor_Name|Truckstop|||Vendor_City_State|Location|||Transaction_Description|Product|||Truck_Diesel_Galons|Quantity|||Truck_Diesel_Dollars|Amount|||DEF_Galons|DEF Galons|||DEF_Dollars|DEF Amount|||Transaction_Fee|Fee", //ideaHeaders2
                "Date|Trans Date|||Time|Trans Time|||Card_Number|Card No|||Driver_Number|Driver Name|||Vendor_Name|TS Name|||Vendor_City|TS City|||Vendor_State|TS State|||Truck_Diesel_Galons|Fuel Qty|||Truck_Diesel_Dollars|Fuel Total|||Trailer_Diesel_Galons|Fuel2 Qty|||Trailer_Diesel_Dollars|Fuel2 Total|||Oil_Quantity|Oil Qty|||Oil_Dollars|Oil Total|||Cash_Advance|Cash Total|||Other_Expense|Misc. Total|||Transaction_Fee|Cust Fee" //ideaHeaders3
            };
            #endregion

            // From here teletracIdea holds layouts saved for this carrier or company, and
            // existingHeaders holds template layouts. Both are filled from the tables read earlier
            // in this handler.
            teletracIdea = new List<string>();
            var existingHeaders = new List<string>();

            #endregion

            if (processThisUpload.deptName.ToLower().Contains("fuel"))
            {
                // For fuel, every card setting saved for the carrier is a candidate, whatever its
                // provider.
                teletracIdea = dtColumnMatchesFromDB.AsEnumerable().Select(colsRow => colsRow["CardSettings"].ToString()).ToList();
                existingHeaders = dtColumnMatchesTemplates.AsEnumerable().Select(colsRow => colsRow["CardSettings"].ToString()).ToList();
            }
            else if (configuredFactor.Select("FName = '" + processThisUpload.deptValue.Replace("'", "''") + "'").Count() > 0)
            {
                if(processThisUpload.deptName.ToLower().Contains("factoring"))
                {
                    // Rows[0] needs the company's row to have been found. If the query returned
                    // none, the exception ends the upload through the outer catch.
                    teletracIdea.Add(dtColumnMatchesFromDB.Rows[0]["PurchasePaymentReport"].ToString());
                    existingHeaders.Add(dtColumnMatchesTemplates.Rows[0]["PurchasePaymentReport"].ToString());
                }
                else if (processThisUpload.deptName.ToLower().Contains("broker"))
                {
                    teletracIdea.Add(dtColumnMatchesFromDB.Rows[0]["BrokerPaymentReport"].ToString());
                    existingHeaders.Add(dtColumnMatchesTemplates.Rows[0]["BrokerPaymentReport"].ToString());
                }
            }
            else if (processThisUpload.deptName.ToLower().Contains("factoring"))
            {
                existingHeaders.Add(dtColumnMatchesTemplates.Rows[0]["PurchasePaymentReport"].ToString());
            }
            else if (processThisUpload.deptName.ToLower().Contains("broker"))
            {
                existingHeaders.Add(dtColumnMatchesTemplates.Rows[0]["BrokerPaymentReport"].ToString());
            }
            bool isData = false;
            // A layout applies only if every spreadsheet header it names is a column of the file.
            // For example, a layout with 8 pairs where the file lacks one header gives okToProceed
            // 7, not 8, so that layout is skipped. Every template layout that fits is applied in
            // turn, so a later fit overwrites earlier matches.
            foreach (var existingHeader in existingHeaders)
            {
                var cc = new columnMatchTemplateAndSpreadsheet() { matchedColumnsFromDB_String = existingHeader }.matchedColumnsFromDB;
                var ccHeaders = cc.Select(colM => colM.spreadsheetHeader).ToList();
                var okToProceed = 0;
                foreach (var e1 in ccHeaders)
                {
                    if (dtFromExcel.Columns.Contains(e1))
                    {
                        okToProceed++;
                    }
                }
                if (okToProceed == cc.Count)
                {
                    dgvValuesHighlighted.DefaultCellStyle.BackColor = dgvValuesHighlighted.DefaultCellStyle.BackColor;
                    foreach (DataGridViewRow dgvRow in dgvHeaderMatchingVertical.Rows)
                    {
                        if (!dgvRow.IsNewRow)
                        {
                            // Each grid row is matched first by the layout's templateHeader and,
                            // if that fails, by a spreadsheetHeader equal to the field name, both
                            // after trimming. A match selects that header and paints the row and
                            // the file column green; no match puts back the grid's default colour.
                            var dgvRowValue = dgvRow.Cells["Template_Headers_Name"].Value.ToString();

                            var newColumns = cc.Where(a => a.templateHeader.Trim() == dgvRowValue.Trim()).Select(a => a.spreadsheetHeader).ToList();
                            if(newColumns.Count() < 1)
                            {
                                newColumns = cc.Where(a => a.spreadsheetHeader.Trim() == dgvRowValue.Trim()).Select(a => a.spreadsheetHeader).ToList();
                            }
                            if (newColumns.Count > 0)
                            {
                                isData = true;
                                dgvRow.Cells["SpreadSheet_Headers"].Value = newColumns[0];
                                dgvRow.DefaultCellStyle.BackColor = Color.LightGreen;
                                if (dgvValuesHighlighted.Columns.Contains(newColumns[0]))
                                {
                                    dgvValuesHighlighted.Columns[newColumns[0]].DefaultCellStyle.BackColor = Color.LightGreen;
                                }
                            }
                            else
                            {
                                dgvRow.DefaultCellStyle.BackColor = dgvHeaderMatchingVertical.DefaultCellStyle.BackColor;
                            }
                        }
                    }
                }
            }
            // Saved layouts are tried only when no template layout produced a match. Here
            // templateHeader is compared exactly, without trimming and without the
            // spreadsheet-header fallback.
            if (!isData)
            {
                foreach (var t in teletracIdea)
                {
                    var ii = new columnMatchTemplateAndSpreadsheet() { matchedColumnsFromDB_String = t }.matchedColumnsFromDB;
                    var ccHeaders = ii.Select(colM => colM.spreadsheetHeader).ToList();
                    var okToProceed = 0;
                    foreach (var e1 in ccHeaders)
                    {
                        if (dtFromExcel.Columns.Contains(e1))
                        {
                            okToProceed++;
                        }
                    }
                    if (okToProceed == ii.Count)
                    {
                        dgvValuesHighlighted.DefaultCellStyle.BackColor = dgvValuesHighlighted.DefaultCellStyle.BackColor;
                        foreach (DataGridViewRow dgvRow in dgvHeaderMatchingVertical.Rows)
                        {
                            if (!dgvRow.IsNewRow)
                            {
                                var dgvRowValue = dgvRow.Cells["Template_Headers_Name"].Value.ToString();

                                var newColumns = ii.Where(a => a.templateHeader == dgvRowValue).Select(a => a.spreadsheetHeader).ToList();

                                if (newColumns.Count > 0)
                                {
                                    isData = true;
                                    dgvRow.Cells["SpreadSheet_Headers"].Value = newColumns[0];
                                    dgvRow.DefaultCellStyle.BackColor = Color.LightGreen;
                                    if (dgvValuesHighlighted.Columns.Contains(newColumns[0]))
                                    {
                                        dgvValuesHighlighted.Columns[newColumns[0]].DefaultCellStyle.BackColor = Color.LightGreen;
                                    }
                                }
                                else
                                {
                                    dgvRow.DefaultCellStyle.BackColor = dgvHeaderMatchingVertical.DefaultCellStyle.BackColor;
                                }
                            }
                        }
                        // After the first saved layout that fits, the save runs at once and the
                        // loop stops, whether the save returns or throws.
                        try
                        {
                            if (isData)
                                btnViewFormattedEntries_Click(btnViewFormattedEntries, null);
                            break;
                        }
                        catch { break; }
                    }
                }
            }

            dgvHeaderMatchingVertical.ClearSelection();
        }
        catch
        {
        }
        finally
        {
            // Runs on every exit, including the early returns above, so the upload button works
            // again and the panel reflects the current row colours.
            btnUploadSpreadsheet.Enabled = true;
            labelProcessingPleaseWait.Visible = false;
            isUploadReady();
        }
    }

    #endregion

    private void btnSaveSpreadsheetSettings_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Decides whether the Save button shows, reading readiness from row colours. Required fields
    /// come from the static department, not the combo. A required row that is not LightGreen is
    /// painted red and its label added to the missing list. The startup flag always shows the
    /// instructions. Otherwise missing fields are shown in orange, more than two rows with nothing
    /// missing means ready, and anything else shows the instructions again.
    /// </summary>
    private void isUploadReady(bool isStartupMessage = false)
    {
        #region notes
        var missingColumns = "";

        // Each joined list is split into its separate required column names. The Contains checks
        // below use these lists exactly as built.
        var columnsFactorImport = new List<string>("LoadNumber|InvoiceNumber|Date|BrokerName|FactoringAmount|ReserveAmount|FactoringFeeAmount|FactoringNetAmount".Split(new char[] { '|' }));
        var columnsBrokerImport = new List<string>("Date|BrokerName|pmtRefNumber|pmtAmount|LoadNumber|InvoiceNumber".Split(new char[] { '|' }));
        var columnsFuelImport = new List<string>("Date,Time,Card_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,Truck_Diesel_Dollars".Split(new char[] { ',' }));


        var columns = new List<string>();
        // 'Fuel' also matches Fuel Cards, which therefore uses the fuel-transaction list. A
        // department matching no branch leaves columns empty, so nothing is reported missing.
        if (department == "" || department.Contains("Fuel"))
        {
            columns = columnsFuelImport;
        }
        else if (department.Contains("Broker"))
        {
            columns = columnsBrokerImport;
        }
        else if (department.Contains("Factor"))
        {
            columns = columnsFactorImport;
        }

        foreach (DataGridViewRow row in dgvHeaderMatchingVertical.Rows)
        {
            if (!row.IsNewRow)
            {
                if (row.Cells["Template_Headers_Name"].Value != null)
                {
                    var thisDBColumn = row.Cells["Template_Headers_Name"].Value.ToString();
                    if (!string.IsNullOrWhiteSpace(thisDBColumn))
                    {
                        if (columns.Contains(thisDBColumn))
                        {
                            // Only LightGreen counts as matched, so any code that matches a row
                            // must paint it LightGreen. A red row is listed again on each call
                            // until it turns green.
                            if (row.DefaultCellStyle.BackColor != Color.LightGreen)
                            {
                                missingColumns = missingColumns + "\n" + row.Cells["Template_Headers_AKA"].Value.ToString();
                                row.DefaultCellStyle.BackColor = Color.Red;
                            }

                        }
                    }
                }
            }
        }
        #endregion

        var message = "Make sure that your spreadsheet contains, only the relevant data.\nThe first row should contain headers.\n   Do not skip a row or column!!!\n\nFuel Card numbers will be formatted to the last 5 digits. \n\nYou may also download and use the Excel Templates by clicking the buttons below.";
        
        if(isStartupMessage)
        {
            btnViewFormattedEntries.Visible = false;
            lblReadyToSave.Text = "Not Ready To Save";
            lblReadyToSave.BackColor = rtxtReadyToSave.BackColor = panelReadyToSave.BackColor = appColors.lightLightGray;
            rtxtReadyToSave.Text = message;
        }
        else if (!string.IsNullOrWhiteSpace(missingColumns)) // required fields are empty
        {
            btnViewFormattedEntries.Visible = false;
            lblReadyToSave.Text = "Not Ready To Save";
            lblReadyToSave.BackColor = rtxtReadyToSave.BackColor = panelReadyToSave.BackColor = Color.Orange;
            rtxtReadyToSave.Text = "MISSING INFO\n\n" + missingColumns;
        }
        else if(dgvHeaderMatchingVertical.Rows.Count > 2)
        {
            btnViewFormattedEntries.Visible = true;
            lblReadyToSave.Text = "Ready To Save";
            lblReadyToSave.BackColor = rtxtReadyToSave.BackColor = panelReadyToSave.BackColor = Color.LightGreen;
            rtxtReadyToSave.Text = "The minimum data appears to have been entered and you may now Save this data";
        }
        else
        {
            btnViewFormattedEntries.Visible = false;
            lblReadyToSave.Text = "Not Ready To Save";
            lblReadyToSave.BackColor = rtxtReadyToSave.BackColor = panelReadyToSave.BackColor = appColors.lightLightGray;
            rtxtReadyToSave.Text = message;
        }
        rtxtReadyToSave.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Bold);
    }

    #region Column Matching DGV
    private void dgvHeaderMatchingVertical_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Entering the grid resets the panel to the startup instructions; the real check runs after
    /// each edit in CellEndEdit.
    /// </summary>
    private void dgvHeaderMatchingVertical_Enter(object sender, EventArgs e)
    {
        panelReadyToSave.Visible = true;
        isUploadReady(true);
    }

    /// <summary>
    /// Reacts to a new choice in the drop-down column. A real file header paints that file column
    /// and the row green. The placeholder or a blank restores the row's default colour and unpaints
    /// every file column that no row still uses. isUploadReady then checks the required fields
    /// again.
    /// </summary>
    private void dgvHeaderMatchingVertical_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        var dept = cmbSpreadsheetDepartment.Text;
        panelReadyToSave.Visible = true;
        if (e.RowIndex > -1)
        {
            if (e.ColumnIndex > -1)
            {
                if (!dgvHeaderMatchingVertical.Rows[e.RowIndex].IsNewRow)
                {
                    if (dgvHeaderMatchingVertical[e.ColumnIndex, e.RowIndex].Value == null)
                        return;
                    var fieldName = dgvHeaderMatchingVertical.Columns[e.ColumnIndex].Name;

                    if (fieldName == "SpreadSheet_Headers")
                    {
                        // Collected before the branch, so the placeholder case knows which file
                        // columns must stay green. Every row starts with the placeholder, so its
                        // Value is never null here.
                        var takenColumns = new List<string>();
                        foreach (DataGridViewRow dgvRow in dgvHeaderMatchingVertical.Rows)
                        {
                            if (!dgvRow.IsNewRow)
                            {
                                var ts = dgvRow.Cells[fieldName].Value.ToString();
                                if (!string.IsNullOrWhiteSpace(ts))
                                {
                                    if (ts != matchVerbiage_Spreadsheet)
                                        takenColumns.Add(ts);
                                }
                            }
                        }
                        // The drop-down offers only the file's column names plus the placeholder,
                        // so a real choice is always a column of dgvValuesHighlighted.
                        var selectedColumn = dgvHeaderMatchingVertical[fieldName, e.RowIndex].Value.ToString();

                        if (!string.IsNullOrWhiteSpace(selectedColumn) && selectedColumn != matchVerbiage_Spreadsheet)
                        {
                            if (selectedColumn != matchVerbiage_Spreadsheet)
                            {
                                dgvValuesHighlighted.Columns[selectedColumn].DefaultCellStyle.BackColor = Color.LightGreen;
                                dgvHeaderMatchingVertical.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                        else
                        {
                            foreach (DataGridViewRow dgvRow in dgvHeaderMatchingVertical.Rows)
                            {
                                if (!dgvRow.IsNewRow)
                                {
                                    if (dgvRow.Cells["SpreadSheet_Headers"].Value != null)
                                    {
                                        var ts = dgvRow.Cells["SpreadSheet_Headers"].Value.ToString();
                                        if (string.IsNullOrWhiteSpace(ts) || ts == matchVerbiage_Spreadsheet)
                                        {
                                            dgvHeaderMatchingVertical.Rows[e.RowIndex].DefaultCellStyle.BackColor = dgvHeaderMatchingVertical.DefaultCellStyle.BackColor;
                                        }
                                    }
                                }
                            }
                            foreach (DataGridViewColumn dgvCol in dgvValuesHighlighted.Columns)
                            {
                                try
                                {
                                    if (!takenColumns.Contains(dgvCol.Name))
                                    {
                                        dgvValuesHighlighted.Columns[dgvCol.Name].DefaultCellStyle.BackColor = dgvValuesHighlighted.DefaultCellStyle.BackColor;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    isUploadReady();
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Every rebinding of dgvFormattedValues, whether by the save step or the history view, hides
    /// the ready-to-save panel.
    /// </summary>
    private void dgvFormattedValues_DataSourceChanged(object sender, EventArgs e)
    {
        panelReadyToSave.Visible = false;
        var worker = new BackgroundWorker();
        worker.DoWork += new DoWorkEventHandler((s, ee) =>
        {
            return;
        });
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
        {
            return;
        });
        worker.RunWorkerAsync();
        while (worker.IsBusy)
        {
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Turns the matched file into a typed table and saves it. It returns early when no provider is
    /// set, when the grid already shows every template column under its label, or when any cell
    /// failed to convert. Otherwise each file row becomes an object for its department, and
    /// isDataUpdated runs on a BackgroundWorker while the UI keeps pumping messages. After a
    /// successful save the layout is stored and a notice file is written and opened, and the form
    /// closes.
    /// </summary>
    private void btnViewFormattedEntries_Click(object sender, EventArgs e)
    {
        var uploadNotice = "";
        var dept = cmbSpreadsheetDepartment.Text;
        var cardProvider = cardProviderOrFactoringCompany;
        try
        {
            if (string.IsNullOrWhiteSpace(cardProvider) || cardProvider.ToLower().Contains("--select"))
            {
                ELNEBEX.BusinessLogic.messages.showAlert.msg_Info("Select or enter a Fuel card  provider name.", "FUEL CARD PROVIDER IS REQUIRED");
                return;
            }

            // Throws when the department has no template; the outer catch then shows the message
            // in a box.
            var deptInfo = uploadTemplateOptions.Where(a => a.spreadSheetDept == dept).ToList()[0];

            var numMatching = 0;

            // Counts template columns already in dgvFormattedValues that carry their label as
            // header. The completion handler below sets those labels after a save, so clicking
            // again on the same data returns here instead of saving twice.
            foreach (var col in deptInfo.columns)
            {
                if (dgvFormattedValues.Columns.Contains(col))
                {
                    if (dgvFormattedValues.Columns[col].HeaderText == deptInfo.columnsAKA[deptInfo.columns.IndexOf(col)])
                        numMatching++;
                }
            }
            if (numMatching == deptInfo.columns.Count || dgvHeaderMatchingVertical.Rows.Count < 1)
                return;

            var dtt = new DataTable();

            var allowColumnDataTypes = new List<Type>() { typeof(double), typeof(int), typeof(decimal) };
            var rightAlignOnDGV = new List<Type>() { typeof(double) };


            var fieldNames = deptInfo.columns;
            var fieldTypes = deptInfo.columnsDataType;
            var fieldTypeFormats = deptInfo.columnsDataTypeFormat;
            var fieldTypesNames = deptInfo.columnsDataTypeStringDescription;

            var columnMatchesToDB = new columnMatchTemplateAndSpreadsheet()
            {
                MC_Number = Helper.carrier.Item1,
                templateName = dept,
                sourceProviderName = cardProvider
            };
            var columnsMatchedToReturn = new List<columnMatches>();
            var columnMatchItem = new columnMatches();

            

            var desColumnsSaved = new Dictionary<string, string>();

            #region get all columns and data adn save to db

            // Each matched row adds a typed dtt column named after the template field. It also
            // adds a template-to-spreadsheet header pair, kept in desColumnsSaved for value lookup
            // and in columnsMatchedToReturn for the stored layout. Unmatched rows add nothing, so
            // dtt holds only matched fields, in grid order.
            if (desColumnsSaved.Count < 3)
            {
                foreach (DataGridViewRow row in dgvHeaderMatchingVertical.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        if (row.Cells["SpreadSheet_Headers"].Value != null)
                        {
                            var templateHeader = row.Cells["Template_Headers_Name"].Value.ToString();
                            var spreadSheetHeader = row.Cells["SpreadSheet_Headers"].Value.ToString();
                            columnMatchItem = new columnMatches();
                            if (!string.IsNullOrWhiteSpace(spreadSheetHeader))
                            {
                                if (spreadSheetHeader != matchVerbiage_Spreadsheet)
                                {
                                    desColumnsSaved.Add(templateHeader, spreadSheetHeader);

                                    // The column type is the template's type at the field's
                                    // position, so the values given to Rows.Add later must convert
                                    // to it.
                                    dtt.Columns.Add(templateHeader, fieldTypes[fieldNames.IndexOf(templateHeader)]);

                                    columnMatchItem.templateHeader = templateHeader;
                                    columnMatchItem.spreadsheetHeader = spreadSheetHeader;

                                    columnsMatchedToReturn.Add(columnMatchItem);
                                }
                            }
                        }
                    }
                }
            }

            var cellErrors = "";
            labelSavingNotice.Text = "Saving, please wait...";
            labelSavingNotice.Visible = true;
            labelSavingNotice.BackColor = Color.Orange;
            labelSavingNotice.ForeColor = Color.Black;
            labelSavingNotice.Font = new Font(Helper.font_name, 14f, FontStyle.Bold);

            // The file table bound to dgvValuesHighlighted supplies the rows. Invoice_Number and
            // Load_Number are file column names, not template fields, and they feed the load
            // lookup only when the file has them.
            var dgv_v = (DataTable)dgvValuesHighlighted.DataSource;

            var invoices = dgv_v.Columns.Contains("Invoice_Number")
                ? dgv_v.AsEnumerable()
                    .Select(row => row["Invoice_Number"]?.ToString())
                    .Where(value => !string.IsNullOrWhiteSpace(value))
                    .Distinct()
                    .ToList()
                : new List<string>();

            var loads = dgv_v.Columns.Contains("Load_Number")
                ? dgv_v.AsEnumerable()
                    .Select(row => row["Load_Number"]?.ToString())
                    .Where(value => !string.IsNullOrWhiteSpace(value))
                    .Distinct()
                    .ToList()
                : new List<string>();

            // An empty list becomes '1 = 0' so the combined WHERE stays valid. Load numbers match
            // as case-insensitive suffixes. For '123' and 'A45' the clause is
            // RIGHT(UPPER(LoadNumber),3) = UPPER('123') OR RIGHT(UPPER(LoadNumber),3) =
            // UPPER('A45'), so a stored 'X-123' also qualifies.
            string whereClauseInvoices = invoices.Count == 0
                ? "1 = 0"
                : $"LoadInvoiceNumber IN('{string.Join("','", invoices.Select(MySqlHelper.EscapeString))}')";

            string whereClauseLoads = loads.Count == 0
                ? "1 = 0"
                : string.Join(" OR ", loads.Select(number =>
                    $"RIGHT(UPPER(LoadNumber),{number.Length}) = UPPER('{MySqlHelper.EscapeString(number)}')"
                ));

            // One query fetches all candidate loads for the carrier. The lookups below search this
            // table in memory instead of querying once per row.
            var allDBLoads = getData.get_dt(
                $"SELECT LoadNumber,LoadInvoiceNumber,LoadBroker,LoadInvoiceDate,LoadFactoredDate,DirectBillingDate FROM tblLoads1 WHERE LoadThisCo = '{MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "")}' AND ({whereClauseInvoices} OR {whereClauseLoads})"
            );

            try
            {

                // For each file row, every dtt column is filled from its mapped file column. A
                // failure in one cell records the exception text in cellErrors and moves on to the
                // next cell, and the values collected form one dtt row.
                foreach (var drr in dgv_v.AsEnumerable())
                {
                    try
                    {
                        var addWhichColumnsToDB = new List<object>();

                        foreach (DataColumn dcCol in dtt.Columns)
                        {
                            try
                            {
                                var kv = "";
                                desColumnsSaved.TryGetValue(dcCol.ColumnName, out kv);  // get the spreadsheet column mapped to this template column

                                var desValue = drr[kv].ToString();

                                var columnDataType = fieldTypes[fieldNames.IndexOf(dcCol.ColumnName)];

                                // The load lookup repeats for each column of the row. It tries an
                                // exact invoice match, then an exact load match, then a stored
                                // load number ending with the file's value. Each step is wrapped,
                                // so a missing file column or a quote in the value leaves findLoad
                                // null.
                                DataRow findLoad = null;
                                try
                                {
                                    findLoad = allDBLoads
                                    .Select($"LoadInvoiceNumber = '{drr["Invoice_Number"]}'")
                                    .FirstOrDefault();
                                }
                                catch { }
                                try
                                {
                                    if (findLoad == null)
                                        findLoad = allDBLoads
                                        .Select($"LoadNumber = '{drr["Load_Number"]}'")
                                        .FirstOrDefault();
                                }
                                catch { }
                                try
                                {
                                    if (findLoad == null && !string.IsNullOrWhiteSpace(drr["Load_Number"].ToString()))
                                        findLoad = allDBLoads
                                        .AsEnumerable()
                                        .Where(a => a["LoadNumber"].ToString().ToUpper().EndsWith(drr["Load_Number"].ToString().ToUpper()) )
                                        .FirstOrDefault();
                                }
                                catch{ }

                                // A found load overwrites the file row's Invoice_Number and Broker
                                // cells before later columns are read, so later template fields
                                // mapped to those file columns take the stored values. Both writes
                                // need those columns in the file; otherwise the cell's catch
                                // records the error.
                                if (findLoad != null)
                                {
                                    drr["Invoice_Number"] = (findLoad["LoadInvoiceNumber"]).ToString();
                                }
                                if (findLoad != null)
                                {
                                    drr["Broker"] = (findLoad["LoadBroker"]).ToString();
                                }


                                // check for empty, look up data, for the template
                                if (allowColumnDataTypes.Contains(columnDataType))
                                {
                                    // In a double, int or decimal column a blank cell becomes 0,
                                    // so the typed column accepts it.
                                    if (string.IsNullOrWhiteSpace(desValue))
                                    {
                                        desValue = "0";
                                    }
                                    else
                                    {
                                        if (fieldTypesNames[fieldNames.IndexOf(dcCol.ColumnName)] == "double")
                                        {
                                            if (!double.TryParse(desValue, out double tt))
                                                desValue = format.toDouble_string(desValue).ToString();
                                        }
                                        else if (fieldTypesNames[fieldNames.IndexOf(dcCol.ColumnName)] == "money")
                                        {
                                            desValue = format.moneyFormat_to_db(desValue);
                                        }
                                        else if (fieldTypesNames[fieldNames.IndexOf(dcCol.ColumnName)] == "percent")
                                        {
                                            desValue = format.percentFormat_to_db(desValue);
                                        }
                                    }
                                }

                                // Any field whose name contains 'date', in any case, goes through
                                // Helper.getDates and is stored in its military form when valid.
                                if (dcCol.ColumnName.ToLower().Contains("date"))
                                {
                                    var dateInfo = ELNEBEX.Helper.getDates(desValue);

                                    // An unreadable date is not rejected here. Its cell is
                                    // replaced with a message naming the row, and rows are counted
                                    // from 1 from dtt's current size. Adding that text to a
                                    // date-typed column then throws, and the error ends up in cellErrors.
                                    desValue = dateInfo.is_valid_date ? dateInfo.military : "Invalid date on row " + (dtt.Rows.Count + 1) + ". \nPlease correct this, on your spreadsheet before you proceed.";

                                    // Fallback for broker receipts. When the payment date is
                                    // unreadable, a load was found and the file's Invoice_Days is
                                    // a positive integer, the date becomes a date from the load
                                    // plus that many days, also written to the file row's
                                    // Date_Paid.
                                    if (dtt.Columns.Contains("InvoiceDays") && desValue.Contains("Invalid date on") && findLoad != null)
                                    {
                                        var invoiceDays = int.TryParse(drr["Invoice_Days"].ToString() ?? "", out var tmp) ? tmp : -1;
                                        if (invoiceDays > 0)
                                        {
                                            var baseDate = DateTime.Now;
                                            DateTime dtInvoiceDate, dtFactoredDate, dtDirectBillingDate;

                                            DateTime tmpInvoiceDate = DateTime.TryParse(findLoad["LoadInvoiceDate"].ToString() ?? "1900-01-01", out dtInvoiceDate) ? dtInvoiceDate : default;

                                            DateTime tmpFactoredDate = DateTime.TryParse(findLoad["LoadFactoredDate"].ToString() ?? "1900-01-01", out dtFactoredDate) ? dtFactoredDate : default;

                                            DateTime tmpDirectBillDate = DateTime.TryParse(findLoad["DirectBillingDate"].ToString() ?? "1900-01-01", out dtDirectBillingDate) ? dtDirectBillingDate : default;

                                            // Base date order: factored date, then direct-billing
                                            // date, each used only if it parses to a value later
                                            // than the cutoff parsed here; otherwise the invoice
                                            // date as parsed. For example, an unparseable factored
                                            // date, a valid direct-billing date and Invoice_Days
                                            // 30 give the direct-billing date plus 30 days as
                                            // yyyy-MM-dd. If none parses, the base is DateTime's
                                            // default value.
                                            if (tmpFactoredDate > DateTime.Parse("1900-01-01"))
                                            {
                                                baseDate = tmpFactoredDate; // Prefer FactoredDate if valid
                                            }
                                            else if (tmpDirectBillDate > DateTime.Parse("1900-01-01"))
                                            {
                                                baseDate = tmpDirectBillDate; // Fallback to DirectBillingDate
                                            }
                                            else
                                            {
                                                baseDate = tmpInvoiceDate;    // Fallback to InvoiceDate
                                            }

                                            // Add calculated date to the result
                                            var newCalculatedDate = baseDate.AddDays(invoiceDays);

                                            desValue = newCalculatedDate.ToString("yyyy-MM-dd");

                                            drr["Date_Paid"] = desValue;
                                        }
                                        // This runs whenever the fallback branch is entered, even
                                        // when Invoice_Days was not positive and the date text was
                                        // left unchanged.
                                        drr["Invoice_Number"] = (findLoad["LoadInvoiceNumber"]).ToString();
                                    }
                                }
                                // Fields whose name contains 'time' go through Helper.getTimes; an
                                // unreadable time is replaced by a row-numbered message, as for
                                // dates.
                                if (dcCol.ColumnName.ToLower().Contains("time"))
                                {
                                    var timeInfo = Helper.getTimes(desValue);
                                    desValue = timeInfo.is_valid_time ? timeInfo.military : "Invalid time on row " + (dtt.Rows.Count + 1) + ". \nPlease correct this, on your spreadsheet before you proceed.";
                                }
                                addWhichColumnsToDB.Add(desValue);  // save the value
                            }
                            catch (Exception ex)
                            {
                                string errorInsideForeachRow = ex.Message;
                                cellErrors += errorInsideForeachRow + "\n\n";
                            }
                        }

                        // A row is added only if at least one value was collected. Values are
                        // positional, so they fill dtt's columns in order.
                        if (addWhichColumnsToDB.Count > 0)
                            dtt.Rows.Add(addWhichColumnsToDB.ToArray());
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // An error outside a single cell stops the save. It shows the collected errors
                // plus the row reached, counted from 1, in orange.
                var errorOutsideOfForeach = ex.Message;
                labelSavingNotice.Visible = false;
                cellErrors += $"ROW {dtt.Rows.Count + 1} DATA ERROR => {errorOutsideOfForeach}\n\n";
                rtxtReadyToSave.Text = cellErrors + "\n\nPlease correct this, on your spreadsheet before proceeding";
                rtxtReadyToSave.BackColor = Color.Orange;
                return;
            }
            // Binding dtt shows the converted rows and, through DataSourceChanged, hides the
            // ready-to-save panel.
            dgvFormattedValues.DataSource = dtt;
            #endregion

            // No rows, or any cell error, stops here with the errors in orange, so nothing is
            // saved unless every cell converted. The finally block then leaves the form open
            // because uploadNotice is still empty.
            if (dgvFormattedValues.Rows.Count < 1)
            {
                rtxtReadyToSave.Text = cellErrors;
                rtxtReadyToSave.BackColor = Color.Orange;
                labelSavingNotice.Visible = false;
                return;
            }
            else if (!string.IsNullOrWhiteSpace(cellErrors))
            {
                labelSavingNotice.Visible = false;
                rtxtReadyToSave.Text = cellErrors;
                rtxtReadyToSave.BackColor = Color.Orange;
                return;
            }
            #region read dataGrid into templates -classes
            var importFuelTransactions = new List<fuelTransactionTemplate>();
            var importFuelTransaction = new fuelTransactionTemplate();

            var columnsToImportFuelTransactions = "Date,Time,Card_Number,Vendor_Name,Transaction_Description,Truck_Diesel_Galons,Truck_Diesel_Dollars".Split(new char[] { ',' }).ToList();
            var columnsToImportFuelTransactionsSaved = new List<string>();

            var importBrokerPayments = new List<brokerPmtTemplate>();
            var importBrokerPayment = new brokerPmtTemplate();


            var columnsToImportBrokerPayments = "Date,BrokerName,pmtRefNumber,pmtAmount,LoadNumber,InvoiceNumber".Split(new char[] { ',' }).ToList();
            var columnsToImportBrokerPaymentsSaved = new List<string>();


            var importFactorPayments = new List<factoringPmtTemplate>();
            var importFactorPayment = new factoringPmtTemplate();


            var columnsToImportFactorPayments = "Date,LoadNumber,InvoiceNumber,BrokerName,pmtRefNumber,FactoringAmount,FactoringFeeAmount,ReserveAmount,FactoringNetAmount".Split(new char[] { ',' }).ToList();
            var columnsToImportFactorPaymentsSaved = new List<string>();

            // Each dtt row is copied field by field into the object for the current department, so
            // the department string decides which of the three lists grows.
            foreach (DataRow row in dtt.AsEnumerable())
            {
                #region fuelTransactions
                if (dept == "Fuel Transactions")
                {
                    importFuelTransaction = new fuelTransactionTemplate();
                    foreach (DataColumn column in dtt.Columns)
                    {
                        if (column.ColumnName == "Date")
                        importFuelTransaction.Date = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Time")
                        importFuelTransaction.Time = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Authorization_Number")
                        importFuelTransaction.Authorization_Number = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Card_Number")
                        importFuelTransaction.Card_Number = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Driver_Number")
                        importFuelTransaction.Driver_Number = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Vendor_Name")
                        importFuelTransaction.Vendor_Name = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Vendor_City")
                        importFuelTransaction.Vendor_City = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Vendor_State")
                        importFuelTransaction.Vendor_State = row[column.ColumnName].ToString().Trim();
                        else if (column.ColumnName == "Vendor_City_State")
                        importFuelTransaction.Vendor_City_State = row[column.ColumnName].ToString().Trim();
                        else if (column.ColumnName == "Transaction_Description")
                        importFuelTransaction.Transaction_Description = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Truck_Diesel_Galons")
                        importFuelTransaction.Truck_Diesel_Galons = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Truck_Diesel_Dollars")
                        importFuelTransaction.Truck_Diesel_Dollars = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Trailer_Diesel_Galons")
                        importFuelTransaction.Trailer_Diesel_Galons = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Trailer_Diesel_Dollars")
                        importFuelTransaction.Trailer_Diesel_Dollars = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "DEF_Galons")
                        importFuelTransaction.DEF_Galons = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "DEF_Dollars")
                        importFuelTransaction.DEF_Dollars = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Oil_Quantity")
                        importFuelTransaction.Oil_Quantity = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Oil_Dollars")
                        importFuelTransaction.Oil_Dollars = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Cash_Advance")
                        importFuelTransaction.Cash_Advance = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Other_Expense")
                        importFuelTransaction.Other_Expense = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Transaction_Fee")
                        importFuelTransaction.Transaction_Fee = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "Total")
                        importFuelTransaction.Total = row[column.ColumnName].ToString();

                    }
                        // Rows from the SOFTWARE TEMPLATE provider get the description FUEL,
                        // whatever the file said.
                        if (cardProvider.ToUpper() == "SOFTWARE TEMPLATE")
                        {
                            importFuelTransaction.Transaction_Description = "FUEL";
                        }
                        importFuelTransactions.Add(importFuelTransaction);
                }
                #endregion
                #region brokerReceipts
                if (dept == "Broker Receipts")
                {
                    importBrokerPayment = new brokerPmtTemplate();
                    foreach (DataColumn column in dtt.Columns)
                    {
                        if (column.ColumnName == "Date")
                            importBrokerPayment.Date = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "InvoiceDays")
                            importBrokerPayment.InvoiceDays = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "BrokerName")
                            importBrokerPayment.BrokerName = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "pmtRefNumber")
                            importBrokerPayment.pmtRefNumber = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "pmtAmount")
                            importBrokerPayment.pmtAmount = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "LoadNumber")
                            importBrokerPayment.LoadNumber = row[column.ColumnName].ToString();
                        else if (column.ColumnName == "InvoiceNumber")
                            importBrokerPayment.InvoiceNumber = row[column.ColumnName].ToString();
                    }
                    // Broker rows whose payment converts to 0 through moneyFormat_to_db and
                    // double.Parse are not sent.
                    if (double.Parse(ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_db(importBrokerPayment.pmtAmount)) != 0)
                    {
                        importBrokerPayments.Add(importBrokerPayment);
                    }

                }
                #endregion
                #region factoringReceipts
                if (dept == "Factoring Receipts")
                {
                        importFactorPayment = new factoringPmtTemplate();
                        foreach (DataColumn column in dtt.Columns)
                        {
                            if (column.ColumnName == "Date")
                                importFactorPayment.Date = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "pmtRefNumber")
                                importFactorPayment.pmtRefNumber = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "LoadNumber")
                                importFactorPayment.LoadNumber = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "InvoiceNumber")
                                importFactorPayment.InvoiceNumber = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "BrokerName")
                                importFactorPayment.BrokerName = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "FactoringCompanyName")
                                importFactorPayment.FactoringCompanyName = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "FactoringRate")
                                importFactorPayment.FactoringRate = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "FactoringAmount")
                                importFactorPayment.FactoringAmount = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "FactoringFeeAmount")
                                importFactorPayment.FactoringFeeAmount = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "ReserveRate")
                                importFactorPayment.ReserveRate = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "ReserveAmount")
                                importFactorPayment.ReserveAmount = row[column.ColumnName].ToString();
                            else if (column.ColumnName == "FactoringNetAmount")
                                importFactorPayment.FactoringNetAmount = row[column.ColumnName].ToString();
                        }
                        // Factoring rows are kept only when the net amount converts to a non-zero
                        // value.
                        if (double.Parse(ELNEBEX.BusinessLogic.formats.format.moneyFormat_to_db(importFactorPayment.FactoringNetAmount)) != 0)
                        {
                            importFactorPayments.Add(importFactorPayment);
                        }
                }
                #endregion
            }


            // The matched pairs are attached here, so the layout string read as
            // matchedColumnsToDB_String below describes this upload's matches.
            columnMatchesToDB.matchedColumns = columnsMatchedToReturn;

            var allColumnsInDBTable = (dtt.Columns.Cast<DataColumn>().ToList().Select(column => column.ColumnName)).ToList();
            if (!allColumnsInDBTable.Contains("Vendor_City") || !allColumnsInDBTable.Contains("Vendor_State"))
            {
                var checkForCombined = allColumnsInDBTable.Contains("Vendor_City_State");
            }
            #endregion

            var importSpreadSheetData_fuelTransaction = new spreadSheetData();
            importSpreadSheetData_fuelTransaction.columnMatchesForDB = columnMatchesToDB.matchedColumnsToDB_String;
            importSpreadSheetData_fuelTransaction.cardProviderOrFactoringCompany = cardProvider;

            // Only one list is sent, checked in the order fuel, broker, factoring; the department
            // decides which list can be non-empty.
            if (importFuelTransactions.Count > 0)
            {
                importSpreadSheetData_fuelTransaction.fuelTransactions = importFuelTransactions;
            }
            else if (importBrokerPayments.Count > 0)
            {
                importSpreadSheetData_fuelTransaction.brokerPayments = importBrokerPayments;
            }
            else if (importFactorPayments.Count > 0)
            {
                importSpreadSheetData_fuelTransaction.factorPayments = importFactorPayments;
            }


            uploadResults isUpdated = new uploadResults();

            // isDataUpdated runs off the UI thread while the loop below pumps messages with
            // Application.DoEvents. The form stays responsive, but this method does not go on
            // until the work and its completion handler have finished.
            var importFromExcel = new BackgroundWorker();
            importFromExcel.DoWork += new DoWorkEventHandler((s, ee) =>
            {
                isUpdated = uploadSpreadsheetTemplates.isDataUpdated(
                    importSpreadSheetData_fuelTransaction
                );
                // The layout is stored only after a successful save that reported processed items,
                // so a failed or empty upload leaves stored layouts unchanged.
                if (isUpdated.success_ == true && isUpdated.justProcessed != "")
                {
                    if (processThisUpload.deptName.ToLower().Contains("fuel"))
                    {
                        var spreadSheetColumns = importSpreadSheetData_fuelTransaction.columnMatchesForDB;

                        // Fuel layouts are keyed by carrier, provider and layout string joined
                        // with underscores; carrier C, provider P and layout L give 'C_P_L'. The
                        // key is compared as given and upper-cased against the carrier's rows read
                        // at upload time. A tblCardSettings row is inserted only when neither form
                        // is found.
                        var settingsKey = $"{Helper.carrier.Item1}_{importSpreadSheetData_fuelTransaction.cardProviderOrFactoringCompany}_{importSpreadSheetData_fuelTransaction.columnMatchesForDB}";

                        if (dtColumnMatchesFromDB.Select($"settings_Key = '{settingsKey}' OR settings_Key = '{settingsKey.ToUpper()}'").Length < 1)
                        {
                            updateData.insertUpdateSQL(
                                "CardSettingID,settings_Key,dateSubmitted,submittedBy,Card_By,CardSettings,MC_Number",
                                "tblCardSettings",
                                "CardSettingID",
                                new List<object>()
                                {
                                    null,
                                    settingsKey,
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    time.getUserName(),
                                    importSpreadSheetData_fuelTransaction.cardProviderOrFactoringCompany,
                                    spreadSheetColumns,
                                    Helper.carrier.Item1
                                }
                            );
                        }
                    }
                    else if(configuredFactor.Select("FName = '" + processThisUpload.deptValue.Replace("'", "''") + "'").Count() > 0)
                    {
                        // For a configured company the layout is written only while its report
                        // column is empty, so the first stored layout stays and later uploads do
                        // not replace it.
                        if(processThisUpload.deptName.ToLower().Contains("factoring"))
                        {
                            if(string.IsNullOrWhiteSpace(configuredFactor.Select("FName = '" + processThisUpload.deptValue.Replace("'", "''") + "'")[0]["PurchasePaymentReport"].ToString()))
                            {
                                updateData.updateQRY($"UPDATE tblConfiguredFactoringCo SET PurchasePaymentReport = '{MySqlHelper.EscapeString(importSpreadSheetData_fuelTransaction.columnMatchesForDB ?? "")}' WHERE FName = '{MySqlHelper.EscapeString(cardProviderOrFactoringCompany ?? "")}'");
                            }
                        } 
                        else if (processThisUpload.deptName.ToLower().Contains("broker"))
                        {
                            if (string.IsNullOrWhiteSpace(configuredFactor.Select("FName = '" + processThisUpload.deptValue.Replace("'", "''") + "'")[0]["BrokerPaymentReport"].ToString()))
                            {
                                updateData.updateQRY($"UPDATE tblConfiguredFactoringCo SET BrokerPaymentReport = '{MySqlHelper.EscapeString(importSpreadSheetData_fuelTransaction.columnMatchesForDB ?? "")}' WHERE FName = '{MySqlHelper.EscapeString(cardProviderOrFactoringCompany ?? "")}'");
                            }
                        }
                    }
                }
                return;
            });

            // Runs on the UI thread after the save. An error message or a failure is shown in a
            // box and leaves uploadNotice empty, so the form stays open. On success each of the
            // three result texts is written to its own file in the carrier's folder and opened.
            // uploadNotice collects all three sections, with 'None processed!!!' for empty ones.
            importFromExcel.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
            {
                var newInfoFilePath = Helper.doc_Destination + "/" + Helper.carrier.Item1 + "/justProcessed.txt";
                var oldInfoFilePath = Helper.doc_Destination + "/" + Helper.carrier.Item1 + "/previouslyProcessed.txt";
                var notFoundInfoFilePath = Helper.doc_Destination + "/" + Helper.carrier.Item1 + "/not_found.txt";

                if (!string.IsNullOrWhiteSpace(isUpdated.errorMessage))
                {
                    MessageBox.Show(isUpdated.errorMessage, "Error Uploading");
                }
                else if (!isUpdated.success_)
                {
                    MessageBox.Show(isUpdated.errorMessage, "Error Uploading");
                }
                else if (isUpdated.success_)
                {

                    uploadNotice = uploadNotice + "*** NEW TRANSACTIONS PROCESSED *** \n\n";
                    if (!string.IsNullOrWhiteSpace(isUpdated.justProcessed))
                    {
                        try { File.WriteAllText(newInfoFilePath, isUpdated.justProcessed); } catch { }
                        try { if (File.Exists(newInfoFilePath)) Helper.openItem(newInfoFilePath); } catch { }

                        uploadNotice = uploadNotice + isUpdated.justProcessed + "\n\n";
                    }
                    else
                    {
                        uploadNotice = uploadNotice + "None processed!!!" + "\n\n";
                    }

                    uploadNotice = uploadNotice + "*** TRANSACTIONS PREVIOUSLY PROCESSED *** \n\n";
                    if (!string.IsNullOrWhiteSpace(isUpdated.previouslyProcessed))
                    {
                        try { File.WriteAllText(oldInfoFilePath, isUpdated.previouslyProcessed); } catch { }
                        try { if (File.Exists(oldInfoFilePath)) Helper.openItem(oldInfoFilePath); } catch { }

                        uploadNotice = uploadNotice + isUpdated.previouslyProcessed + "\n\n";
                    }
                    else
                    {
                        uploadNotice = uploadNotice + "None processed!!!" + "\n\n";
                    }


                    uploadNotice = uploadNotice + "*** TRANSACTIONS NOT FOUND *** \n\n";
                    if (!string.IsNullOrWhiteSpace(isUpdated.notFoundLoads))
                    {
                        try { File.WriteAllText(notFoundInfoFilePath, isUpdated.notFoundLoads); } catch { }
                        try { if (File.Exists(notFoundInfoFilePath)) Helper.openItem(notFoundInfoFilePath); } catch { }

                        uploadNotice = uploadNotice + isUpdated.notFoundLoads + "\n\n";
                    }
                    else
                    {
                        uploadNotice = uploadNotice + "None processed!!!" + "\n\n";
                    }
                }

                // The saved rows are relabelled from the template. Width, format and header come
                // from the field's position, and double columns are right-aligned. These labels
                // are what the check near the start of this method compares.
                dgvFormattedValues.AllowUserToAddRows = false;
                dgvFormattedValues.EnableHeadersVisualStyles = false;
                dgvFormattedValues.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvFormattedValues.GridColor = appColors.lightNavy2;
                dgvFormattedValues.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
                dgvFormattedValues.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
                dgvFormattedValues.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                dgvFormattedValues.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                foreach (DataGridViewColumn c in dgvFormattedValues.Columns)
                {
                    c.FillWeight = deptInfo.columnsFillWeightWidths[fieldNames.IndexOf(c.Name)];
                    c.DefaultCellStyle.Format = deptInfo.columnsDataTypeFormat[fieldNames.IndexOf(c.Name)];
                    c.HeaderText = deptInfo.columnsAKA[fieldNames.IndexOf(c.Name)];
                    if (rightAlignOnDGV.Contains(deptInfo.columnsDataType[fieldNames.IndexOf(c.Name)]))
                    {
                        c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
                labelSavingNotice.Visible = false;
                return;
            });
            importFromExcel.RunWorkerAsync();

            // IsBusy turns false in the same UI-thread callback that raises RunWorkerCompleted, so
            // when this loop ends the completion handler has already filled uploadNotice.
            while (importFromExcel.IsBusy)
            {
                Application.DoEvents();
            }
        }
        catch (Exception ex)
        {
            labelSavingNotice.Visible = false;
            MessageBox.Show(ex.Message, "Error Uploading");
        }
        finally
        {
            // Only a successful save fills uploadNotice. Only then is the combined notice written
            // and opened, history refreshed and the form closed; the notice is then cleared.
            if (!string.IsNullOrWhiteSpace(uploadNotice))
            {
                var noticeFilePath = Helper.doc_Destination + "/upload_notice_file.txt";
                try { File.WriteAllText(noticeFilePath, uploadNotice); } catch { }
                try { if (File.Exists(noticeFilePath)) Helper.openItem(noticeFilePath); } catch { }

                labelSavingNotice.Visible = false;

                btnUploadSpreadsheet.Enabled = true;
                getUploadDateData();

                Close();
            }
            uploadNotice = "";
        }
    }

    /// <summary>
    /// Keeps the shared provider name in step with the box while it is showing.
    /// </summary>
    private void txtNewProverName_TextChanged(object sender, EventArgs e)
    {
        if (txtNewProverName.Visible == true)
        {
            cardProviderOrFactoringCompany = txtNewProverName.Text.Trim();
        }
    }
    /// <summary>
    /// 'New Card Provider' empties the provider name and shows the box for a new one. Any other
    /// choice hides and clears the box and uses the combo text as the provider.
    /// </summary>
    private void cmbSpreadsheetProvider_SelectedIndexChanged(object sender, EventArgs e)
    {
        cardProviderOrFactoringCompany = cmbSpreadsheetProvider.Text;
        if (cmbSpreadsheetProvider.Text == "New Card Provider")
        {
            cardProviderOrFactoringCompany = "";
            txtNewProverName.BackColor = appColors.inputs_BackColor;
            lblNewProverName.Visible = txtNewProverName.Visible = true;
        }
        else
        {
            lblNewProverName.Visible = txtNewProverName.Visible = false;
            txtNewProverName.Text = "";
        }
    }

    private void btnDisplayTransactionDeleter_Click(object sender, EventArgs e)
    {
        if(groupBoxDeleteFuelTransactions.Visible == true)
        {
            groupBoxDeleteFuelTransactions.Visible = false;
        }
        else
        {
            groupBoxDeleteFuelTransactions.Visible = true;
        }
    }

    private void btnAssignFuelCards_Click(object sender, EventArgs e)
    {
        var newF = new frmAssignFuelCards();
        newF.Show();
    }
    /// <summary>
    /// Builds the blank factoring template on a BackgroundWorker while the loop pumps UI messages,
    /// so the handler returns only after the template call finishes.
    /// </summary>
    private void btnFactoringFundingTemplate_Click(object sender, EventArgs e)
    {
        var worker = new BackgroundWorker();
        worker.DoWork += new DoWorkEventHandler((s, ee) =>
        {
            templates.getFactoringFundingTemplate(null, "Factoring Template");
            return;
        });
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
        {
            return;
        });
        worker.RunWorkerAsync();
        while (worker.IsBusy)
        {
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Same wait-and-pump pattern as the factoring template button, for the broker funding
    /// template.
    /// </summary>
    private void btnBrokerFundingTemplate_Click(object sender, EventArgs e)
    {
        var worker = new BackgroundWorker();
        worker.DoWork += new DoWorkEventHandler((s, ee) =>
        {
            templates.getBrokerFundingTemplate(null, "Broker Template");
            return;
        });
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
        {
            return;
        });
        worker.RunWorkerAsync();
        while (worker.IsBusy)
        {
            Application.DoEvents();
        }
    }
    /// <summary>
    /// Turns the chosen quarter into a date for templates.getFuelTemplate: the quarter number times
    /// three gives the quarter's last month, padded by '0#'. For example, 'Q3 Y' splits into 'Q3'
    /// and 'Y', 3 × 3 = 9, so the date is 'Y-09-01'; 'Q1 Y' gives 'Y-03-01'. Only text that is one
    /// of the listed quarters is used, and any error is swallowed.
    /// </summary>
    private void btnBlankFuelDataTemplate_Click(object sender, EventArgs e)
    {
        try
        {
            var selectedQuarter = cmbFuelDataTemplateQuarter.Text;
            if (!string.IsNullOrWhiteSpace(selectedQuarter))
            {
                if (cmbFuelDataTemplateQuarter.Items.Contains(cmbFuelDataTemplateQuarter.Text))
                {
                    var quarterParts = selectedQuarter.Split(new char[] { ' ' });
                    if (quarterParts.Length > 1)
                    {
                        string dateToDetermineQuarter = quarterParts[1] + "-" + ((int.Parse(quarterParts[0].Replace("Q", "")) * 3).ToString("0#")) + "-01";
                        var worker = new BackgroundWorker();
                        worker.DoWork += new DoWorkEventHandler((s, ee) =>
                        {
                            templates.getFuelTemplate(dateToDetermineQuarter, "Fuel");
                            return;
                        });
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
                        {
                            return;
                        });
                        worker.RunWorkerAsync();
                        while (worker.IsBusy)
                        {
                            Application.DoEvents();
                        }
                    }
                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Deletes one past fuel upload for the current carrier after the user types DELETE. The upload
    /// is identified by the selected row's time. Transactions linked to a settled expense form are
    /// left out of the list, so only unsettled ones are removed.
    /// </summary>
    private void btnFuelUploadDelete_Click(object sender, EventArgs e)
    {
        var deleteFromtblExpens = "";
        var deleteFromtblMain = "";

        var upd = "";

        var withBackColor = btnFuelUploadDelete.BackColor;
        try
        {
            btnFuelUploadDelete.BackColor = Color.Orange;
            if (dgvFuelUploads.SelectedCells.Count > 0)
            {
                var selectedDate_Uploaded = DateTime.Parse(dgvFuelUploads.SelectedCells[0].OwningRow.Cells["Date_Uploaded"].Value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                var result = ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("DELETE", "DELETING FUEL TRANSACTIONS PREVIOUSLY UPLOADED", "Deleting selected transactions uploaded on " + selectedDate_Uploaded + "...(Not Settled)", "Type 'DELETE' here, to proceed", "", "");
                if (result.answer_ == "Yes")
                {
                    var mcNumber = MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "");
                    // An expense form row blocks deletion when its SettleDocNameString is set. Its
                    // dOther9 holds the expKey of the tblExpensesMain row it belongs to.
                    var singleExpensesTable = getData.get_dt("SELECT ExpenseMainID,expKey FROM tblExpensesMain WHERE submittedDateTime = '" + MySqlHelper.EscapeString(selectedDate_Uploaded) + "' AND MC_Number = '" + mcNumber + "' AND NOT(expKey) IN(SELECT dOther9 FROM tblExpenseForm WHERE (NOT(SettleDocNameString) IS NULL OR LENGTH(SettleDocNameString) > 8) AND MC_Number = '" + mcNumber + "' AND NOT(dOther9) IS NULL)");
                    var removeRecords = singleExpensesTable.AsEnumerable().Select(dr => dr["ExpenseMainID"].ToString()).ToList();
                    var removeRecords2 = string.Join("','", removeRecords.Select(MySqlHelper.EscapeString).ToArray());

                    // Expense form rows are deleted first, through a subquery on
                    // tblExpensesMain.expKey; deleting the main rows first would leave that
                    // subquery empty. The main rows go only when the first delete's result text
                    // begins with 'Update'.
                    var luKey = "SELECT expKey FROM tblExpensesMain WHERE ExpenseMainID IN('" + removeRecords2 + "') AND MC_Number = '" + mcNumber + "'";
                    deleteFromtblExpens = "DELETE FROM tblExpenseForm WHERE dOther9 IN(" + luKey + ") AND MC_Number = '" + mcNumber + "'";
                    deleteFromtblMain = "DELETE FROM tblExpensesMain WHERE ExpenseMainID IN('" + removeRecords2 + "') AND MC_Number = '" + mcNumber + "'";


                    // With no deletable rows nothing runs and the history grid is left as is.
                    if (removeRecords.Count > 0)
                    {
                        var background1 = new BackgroundWorker();
                        background1.DoWork += new DoWorkEventHandler((s, ee) =>
                        {
                            upd = updateData.updateQRY(deleteFromtblExpens);
                            return;
                        });
                        background1.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, ee) =>
                        {
                            if (upd.Length > 5)
                            {
                                if (upd.Substring(0, 6) == "Update")
                                {
                                    updateData.updateQRY(deleteFromtblMain);

                                    // The refreshed history is grouped by submittedDateTime and
                                    // keeps the Date_Uploaded and Card_By column names that the
                                    // grid already uses.
                                    var dt1 = getData.get_dt("SELECT submittedDateTime AS Date_Uploaded,Card_By FROM tblExpensesMain WHERE MC_Number = '" + mcNumber + "' GROUP BY submittedDateTime ORDER BY submittedDateTime DESC ");
                                    dgvFuelUploads.DataSource = dt1;
                                }
                            }
                            return;
                        });
                        background1.RunWorkerAsync();
                        while (background1.IsBusy)
                        {
                            Application.DoEvents();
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
            btnFuelUploadDelete.BackColor = withBackColor;
        }
    }

    /// <summary>
    /// Shows the transactions of the clicked past upload in dgvFormattedValues. The newest 3000
    /// carrier rows by Date are loaded into the hidden dgvFuelRawData, then filtered to the clicked
    /// upload time and sorted by date and time, so only rows among those 3000 can appear.
    /// </summary>
    private void dgvFuelUploads_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        panelReadyToSave.Visible = false;
        try
        {
            var columnMatch = new uploadSpreadsheetTemplates();
            var uploadTemplateOptionsFuelTransactions = uploadTemplateOptions.Where(a => a.spreadSheetDept == "Uploaded Fuel Card Transactions").ToList();
            if (uploadTemplateOptionsFuelTransactions.Count > 0)
            {
                columnMatch = uploadTemplateOptionsFuelTransactions[0];
            }
            var columnsToImport = "Date,Time,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,OtherExp1,OtherExp3".Split(new char[] { ',' }).ToList();
            var columnsToImportSaved = "Date,Time,Card_Number,Driver_Number,Vendor_Name,Vendor_City,Vendor_State,Truck_Diesel_Galons,OtherExp1,Amount".Split(new char[] { ',' }).ToList();

            var fieldTypes = new List<Type>();
            fieldTypes.Add(typeof(double));
            fieldTypes.Add(typeof(int));
            fieldTypes.Add(typeof(decimal));
            var allowColumnDataTypes = new List<Type>() { typeof(double) };
            var dgvFormattedValuesThis = dgvFormattedValues;

            var dtAll = getData.get_dt("SELECT * FROM tblExpensesMain WHERE MC_Number = '" + MySqlHelper.EscapeString(Helper.carrier.Item1 ?? "") + "' ORDER BY Date DESC LIMIT 3000");

            dgvFuelRawData.DataSource = dtAll;
            // Column 0 is Date_Uploaded, reformatted to the yyyy-MM-dd HH:mm:ss form used in the
            // filter. A header click gives RowIndex -1, which throws here and is swallowed.
            var selectedDate_Uploaded = DateTime.Parse(dgvFuelUploads[0, e.RowIndex].Value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            var view = new DataView(dgvFuelRawData.DataSource as DataTable, "submittedDateTime = '" + selectedDate_Uploaded + "'", "Date ASC, Time ASC", DataViewRowState.CurrentRows);
            var filteredTable = view.ToTable();
            // Amount is an expression column copying OtherExp3, matching the Amount field of the
            // history template. The total below parses OtherExp3 in every row, and a non-numeric
            // value ends the handler before formatting.
            filteredTable.Columns.Add("Amount", typeof(double), "OtherExp3");
            dgvFormattedValuesThis.DataSource = filteredTable;
            
            lblSumUploadedTransactions.Text = "Uploaded Amount " + filteredTable.AsEnumerable().Sum(a => double.Parse(a["OtherExp3"].ToString())).ToString("$ #,##0.00");

            var fields = columnMatch.columns;

            #region formatting
            dgvFormattedValuesThis.AlternatingRowsDefaultCellStyle.BackColor = appColors.lightLightGrayText;
            dgvFormattedValuesThis.AllowUserToAddRows = false;
            dgvFormattedValuesThis.EnableHeadersVisualStyles = false;
            dgvFormattedValuesThis.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvFormattedValuesThis.BackgroundColor = appColors.inputs_BackColor;
            dgvFormattedValuesThis.DefaultCellStyle.ForeColor = appColors.lightNavy2;
            dgvFormattedValuesThis.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgvFormattedValuesThis.GridColor = appColors.lightNavy2;
            dgvFormattedValuesThis.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 10f, FontStyle.Regular);
            dgvFormattedValuesThis.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
            dgvFormattedValuesThis.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvFormattedValuesThis.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            // Only columns named in the history template are shown, each with the template's
            // width, format and label; double fields are right-aligned.
            foreach (DataGridViewColumn c in dgvFormattedValuesThis.Columns)
            {
                if (!fields.Contains(c.Name))
                {
                    c.Visible = false;
                }
                else
                {
                    c.Visible = true;
                    c.FillWeight = columnMatch.columnsFillWeightWidths[fields.IndexOf(c.Name)];
                    c.DefaultCellStyle.Format = columnMatch.columnsDataTypeFormat[fields.IndexOf(c.Name)];
                    c.HeaderText = columnMatch.columnsAKA[fields.IndexOf(c.Name)];
                    if (allowColumnDataTypes.Contains(columnMatch.columnsDataType[fields.IndexOf(c.Name)]))
                    {
                        c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            #endregion


        }
        catch { }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }
}
