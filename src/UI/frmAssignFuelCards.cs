/*
 * Loads the current carrier's fuel cards, drivers and unsettled fuel expense lines into a grid so
 * each card, identified by number plus provider, can be given to a driver, moved to another driver
 * or taken away. getCardInfo rebuilds everything: it fills the hidden driver table, builds the
 * shared cardMatch list of driver-card links, and adds one row per distinct card with six-month
 * amounts and the driver found for it. Picking a driver in a row runs getFuelCard, which asks for
 * confirmation when the card already has a driver and paints changed rows with
 * cardAssignmentBackColor. Saving reads only painted rows, turns them into add, transfer or remove
 * actions for assignOrRemoveCard, and then calls getCardInfo again. A movable delete panel works
 * from the cached masterFuelTransactions table, shows one card's transactions and deletes them
 * from both expense tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using HtmlAgilityPack;
using DataTable = System.Data.DataTable;
using System.Threading.Tasks;
using System.Web;
using static ELNEBEX.BusinessLogic.files.uploadSpreadsheetTemplates;
using System.Data;
using System.Drawing;
using Renci.SshNet;
using System.Runtime.InteropServices;
using Dapper;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.files;
using Syncfusion.XlsIO;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Diagnostics.Eventing.Reader;
using ELNEBEX.BusinessLogic.Fuel;
using ELNEBEX.BusinessLogic.messages;
using System.Reflection.Emit;

namespace ELNEBEX.UI
{
    public partial class frmAssignFuelCards : System.Windows.Forms.Form
    {
        /// <summary>
        /// Replaced by getCardInfo with a template whose spreadSheetDept is "Fuel Cards"; the
        /// delete-panel and card-search buttons check that value and do nothing unless it matches.
        /// </summary>
        uploadSpreadsheetTemplates template = new uploadSpreadsheetTemplates();

        /// <summary>
        /// Builds the designer controls, then locks the size and draws its own border and title bar
        /// from four docked panels, because the system border is turned off at the end.
        /// </summary>
        public frmAssignFuelCards()
        {
            InitializeComponent();

            BackColor = appColors.inputs_BackColor2;

            // The three labels start empty; getCardInfo writes the totals, and getFuelCard writes
            // the other-card message.
            lblotherCardInfo.Text = "";
            lblAssignmentUnAssigned.Text = "";
            lblAssignmentUnSettled.Text = "";

            this.TopMost = true;

            // Maximum and minimum sizes both equal the designer size, so dragging an edge cannot
            // change it; WindowState changes go through the title bar buttons instead.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            labelCardSearch.ForeColor = appColors.inputs_ForeColor;

            // The panel name decides each panel's dock side and thickness in the checks below: 7
            // pixels for bottom, left and right, and 29 for the top bar.
            List<string> pNames = new List<string>() { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };

            foreach (string pName in pNames)
            {
                System.Windows.Forms.Panel panelM = new System.Windows.Forms.Panel();
                panelM.Name = pName;
                panelM.Visible = true;
                panelM.BackColor = appColors.lightLightGrayText;
                if (panelM.Name == "panelBottomBorder")
                {
                    panelM.Height = 7;
                    panelM.Dock = DockStyle.Bottom;
                }
                if (panelM.Name == "panelLeftBorder")
                {
                    panelM.Width = 7;
                    panelM.Dock = DockStyle.Left;
                }
                if (panelM.Name == "panelRightBorder")
                {
                    panelM.Width = 7;
                    panelM.Dock = DockStyle.Right;
                }
                // The top panel is the title bar: it holds the version label and the minimize,
                // maximize and close buttons, and a double-click on it toggles maximized state.
                if (panelM.Name == "panelTopBorder")
                {
                    panelM.Height = 29;
                    panelM.Dock = DockStyle.Top;
                    panelM.BackColor = appColors.lightNavy2;
                    panelM.Location = new System.Drawing.Point(0, 0);

                    System.Windows.Forms.Label labelELNEBEXVer = new System.Windows.Forms.Label();

                    labelELNEBEXVer.Name = "labelELNEBEXVersion2";
                    // Helper.version_ is appended as text, so the label reads the fixed prefix
                    // followed by that value.
                    labelELNEBEXVer.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    labelELNEBEXVer.Location = new System.Drawing.Point(3, 7);
                    labelELNEBEXVer.AutoSize = true;
                    labelELNEBEXVer.Size = new System.Drawing.Size(263, 17);
                    labelELNEBEXVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Regular);

                    labelELNEBEXVer.ForeColor = appColors.lightLightGrayText;

                    panelM.DoubleClick += panelMain_DoubleClick;

                    System.Windows.Forms.Button buttonCloseTop = new System.Windows.Forms.Button();
                    System.Windows.Forms.Button buttonMaximizeTop = new System.Windows.Forms.Button();
                    System.Windows.Forms.Button buttonMinimizeTop = new System.Windows.Forms.Button();

                    buttonCloseTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonCloseTop.BackColor = appColors.closeExitButton;
                    buttonCloseTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonCloseTop.ForeColor = Color.White;
                    // These starting positions are overwritten at the end of this block, once the
                    // panel is docked and its real width is known.
                    buttonCloseTop.Location = new System.Drawing.Point(816, 1);
                    buttonCloseTop.Name = "buttonClose";
                    buttonCloseTop.Size = new System.Drawing.Size(37, 26);
                    buttonCloseTop.TabIndex = 2;
                    buttonCloseTop.Text = "X";
                    buttonCloseTop.UseVisualStyleBackColor = false;
                    buttonCloseTop.Click += buttonClose_Click;

                    buttonMaximizeTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximizeTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMaximizeTop.Location = new System.Drawing.Point(779, 1);
                    buttonMaximizeTop.Name = "buttonMaximize";
                    buttonMaximizeTop.Size = new System.Drawing.Size(37, 26);
                    buttonMaximizeTop.TabIndex = 1;
                    buttonMaximizeTop.Text = "[_]";
                    buttonMaximizeTop.UseVisualStyleBackColor = true;
                    buttonMaximizeTop.Click += buttonMaximize_Click;

                    buttonMinimizeTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimizeTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonMinimizeTop.Location = new System.Drawing.Point(742, 1);
                    buttonMinimizeTop.Name = "buttonMinimize";
                    buttonMinimizeTop.Size = new System.Drawing.Size(37, 26);
                    buttonMinimizeTop.TabIndex = 0;
                    buttonMinimizeTop.Text = "--";
                    buttonMinimizeTop.UseVisualStyleBackColor = true;
                    buttonMinimizeTop.Click += buttonMinimize_Click;

                    buttonCloseTop.Visible = buttonMaximizeTop.Visible = buttonMinimizeTop.Visible = true;

                    panelM.Controls.Add(buttonCloseTop);
                    panelM.Controls.Add(buttonMaximizeTop);
                    panelM.Controls.Add(buttonMinimizeTop);
                    panelM.Controls.Add(labelELNEBEXVer);
                    labelELNEBEXVer.BringToFront();
                    labelELNEBEXVer.Visible = true;
                    // The panel is added to the form before the buttons are placed, because their
                    // positions are computed from panelM.Width, which docking sets.
                    this.Controls.Add(panelM);
                    panelM.BringToFront();

                    // Hands the title panel and the form to moveControl.moveOtherWithMouse, the
                    // same helper family used at load for the delete group box.
                    moveControl.moveOtherWithMouse(panelM, this);

                    buttonCloseTop.BringToFront();
                    buttonMaximizeTop.BringToFront();
                    buttonMinimizeTop.BringToFront();
                    // Buttons sit flush right, 3 pixels from the edge; with a panel width of 1090
                    // and a button width of 37, minimize lands at x 976, maximize at 1013 and
                    // close at 1050.
                    buttonMinimizeTop.Location = new System.Drawing.Point(panelM.Width - buttonCloseTop.Width * 3 - 3, 1);
                    buttonMaximizeTop.Location = new System.Drawing.Point(panelM.Width - buttonCloseTop.Width * 2 - 3, 1);
                    buttonCloseTop.Location = new System.Drawing.Point(panelM.Width - buttonCloseTop.Width - 3, 1);
                }
                else
                {
                    // Side and bottom panels are brought to the front so they draw over any
                    // designer control that reaches the form edge.
                    this.Controls.Add(panelM);
                    panelM.BringToFront();
                }

            }

            // With the system border removed, the top panel buttons are the form's only minimize,
            // maximize and close controls.
            this.FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Toggles between maximized and normal, the same as the maximize button.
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
        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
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

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Driver-card-provider links taken from driver records and from active rows in
        /// tblFuelCardsAssigned; getCardInfo rebuilds it, row building uses it to find a card's
        /// driver, and getFuelCard uses it to list a driver's other cards.
        /// </summary>
        List<fuelCardAndDriver> cardMatch = new List<fuelCardAndDriver>();

        /// <summary>
        /// Value of the driver combo column that means "no driver chosen"; it is appended to the
        /// combo list so the cell accepts it, new rows start with it, and on save a row holding it
        /// with a previous driver becomes a remove action.
        /// </summary>
        string matchVerbiage_Spreadsheet = "Click Here To Allocate Card";

        /// <summary>
        /// Row back color doubles as the "changed" flag: btnSaveAssignments_Click only turns rows
        /// with exactly this color into actions, so every path that cancels a change resets the
        /// color.
        /// </summary>
        Color cardAssignmentBackColor = Color.LightGreen;

        /// <summary>
        /// Prefix put before a driver number that is not in the carrier's driver list; those rows
        /// are painted dark red, and saving strips the prefix to get the number back, e.g.
        /// "Not_Recognized_Not_Setup_105" gives "105".
        /// </summary>
        string not_recognized_verbiage = "Not_Recognized_Not_Setup_";

        /// <summary>
        /// The grid is filled before the delete group box is handed to
        /// moveControl.moveItselfWithMouse, the group box that buttonDeleteSelectedCard_Click later
        /// shows.
        /// </summary>
        private void frmAssignFuelCards_Load(object sender, EventArgs e)
        {
            this.getCardInfo();

            moveControl.moveItselfWithMouse(groupBoxDeleteSelectedCard);
        }

        /// <summary>
        /// One link between a driver and a card from a given provider; the provider is stored
        /// upper-cased by every place that fills it here.
        /// </summary>
        public class fuelCardAndDriver
        {
            public string driver_number { get; set; }
            public string card_number { get; set; }
            public string card_by { get; set; }
            /// <summary>
            /// Joins the three parts with "_", e.g. driver "105", card "7788", provider "ABC" gives
            /// "105_7788_ABC"; null parts become empty strings, so a driver with no second card
            /// gives "105__". Lists compare it lower-cased to skip duplicates.
            /// </summary>
            public string cardDriverKey { get { return string.Join("_", new[] { driver_number, card_number, card_by }); } }
        }

        /// <summary>
        /// One pending change for assignOrRemoveCard: addRemoveTransfer is "add", "transfer" or
        /// "remove", and driverNumberReceivingTransfer is set only for "transfer", where
        /// driverNumber is the driver giving the card up.
        /// </summary>
        public class cardAssignments
        {
            public string addRemoveTransfer { get; set; }
            public string driverNumber { get; set; }
            public string cardNumber { get; set; }
            public string cardProvider { get; set; }
            public string driverNumberReceivingTransfer { get; set; }
        }

        /// <summary>
        /// Turns null into an empty string and escapes it with MySqlHelper.EscapeString; used for
        /// the carrier number and unique ids placed inside quoted literals of the MySQL statements
        /// built here.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value ?? "");
        }

        /// <summary>
        /// Rebuilds the whole grid for Helper.carrier.Item1: reads drivers, card usage, active
        /// assignments and six months of unsettled lines, rebuilds cardMatch, recreates the
        /// columns, and adds one row per card number and provider pair. Recreating the columns also
        /// drops every row, so all pending green flags are lost on each call.
        /// </summary>
        private void getCardInfo()
        {
            // Only spreadSheetDept and isMissing of this template are read in this form; the
            // column strings describe the grid layout.
            uploadSpreadsheetTemplates iv = new uploadSpreadsheetTemplates()
            {
                spreadSheetDept = "Fuel Cards",
                spreadSheetBaseColumns = "FuelCardNumber,FuelCardBy,Card_NotAssigned,Card_NotSettled,DriverNumber,DriverName",
                spreadSheetBaseColumnsAKA = "Card Number,Card Provider,Not Assigned,Not Settled,Driver Number,Driver Name",
                spreadSheetBaseColumnsDataType = "string,string,string,string,string,string",
                spreadSheetBaseColumnsFillWeightWidth = "20,30,20,20,20,40"
            };

            template = iv;


            // Driver joins number, name and status with " - ", e.g. "105 - Name -  (Active) "; a
            // driver counts as active when EndDate is null or shorter than 4 characters. Saving
            // and getFuelCard take the driver number back from the text before the first space or
            // hyphen.
            DataTable drivers = DataAccess.getData.get_dt(@"SELECT CONCAT_WS(' - ',DriverNumber,FullName,IF(EndDate IS NULL OR LENGTH(EndDate) < 4, ' (Active) ', ' (InActive) ')) AS Driver,DriverNumber,FuelCard,FuelCard_By,FuelCard_2,FuelCard_2_By FROM tblDrivers WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' ORDER BY FullName ASC");
            // The combo list holds every Driver display string plus the placeholder at the end, so
            // both kinds of value pass the combo column's check.
            List<string> driversList = drivers.AsEnumerable().Select(dr => dr["Driver"].ToString()).ToList();
            driversList.Add(matchVerbiage_Spreadsheet);
            // The hidden grid keeps the driver table; textBoxDriverSearch_TextChanged filters it
            // and dataGridViewDriverSearch_CellContentClick looks drivers up in it.
            dataGridViewDriverDB.DataSource = drivers;

            // One row per trimmed card, upper-cased provider and driver seen in tblExpensesMain,
            // ordered by card number as a number, then provider, then latest use first, so for
            // each card and provider the first row carries the driver who used it most recently.
            DataTable fuelCards = DataAccess.getData.get_dt("SELECT TRIM(Card_Number) AS Card_Number,UPPER(TRIM(Card_By)) AS Card_By,TRIM(Driver_Number) AS Driver_Number FROM tblExpensesMain WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' GROUP BY TRIM(Card_Number),UPPER(TRIM(Card_By)),TRIM(Driver_Number) ORDER BY CONVERT(TRIM(Card_Number), UNSIGNED) ASC, UPPER(TRIM(Card_By)) ASC,MAX(Date) DESC,MAX(CONCAT(Date,' ',Time)) DESC");
            // Active assignments only: a row counts as removed once Removed_By has 2 or more
            // characters.
            DataTable cardsAssigned = DataAccess.getData.get_dt("SELECT UPPER(TRIM(Card_By)) AS Card_By,DriverNumber,Card_Number FROM tblFuelCardsAssigned WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND (Removed_By IS NULL OR LENGTH(Removed_By) < 2) ORDER BY CONVERT(Card_Number, UNSIGNED) ASC, Card_By ASC");

            // Expense lines for the carrier with no settlement document (SettleDocNameString null
            // or under 2 characters), a TruckNumber, and a date from the same day six months back
            // through today; TruckNumber is later compared with the card number. Card_By starts as
            // the literal 'No Provider' and is filled in by the loop below, and dOther9 is
            // lower-cased to match the lower-cased UniqueID.
            string lastSixMonthsTransactionsQuery2 = $@"SELECT DriverID,TruckNumber,dExpenseAmount,'No Provider' AS Card_By,LOWER(dOther9) AS dOther9 FROM tblExpenseForm WHERE tblExpenseForm.MC_Number = '{sqlEscape(Helper.carrier.Item1)}' AND (SettleDocNameString IS NULL OR LENGTH(SettleDocNameString) < 2) AND tblExpenseForm.TruckNumber IS NOT NULL AND dExpenseDate BETWEEN '{DateTime.Today.AddMonths(-6):yyyy-MM-dd}' AND '{DateTime.Today:yyyy-MM-dd}'";


            string driverCardInfoQ = "SELECT LOWER(UniqueID) AS UniqueID,UPPER(Card_By) AS Card_By FROM tblExpensesMain WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "'";

            DataTable lastSixMonthsTransactions = DataAccess.getData.get_dt(lastSixMonthsTransactionsQuery2);
            DataTable driverCardInfo = DataAccess.getData.get_dt(driverCardInfoQ);

            // Each line's provider comes from the tblExpensesMain record whose UniqueID equals the
            // line's dOther9; a line with no such record gets an empty provider and so adds to no
            // card row.
            foreach (DataRow dr in lastSixMonthsTransactions.AsEnumerable())
            {
                string dOther9 = dr["dOther9"].ToString();

                // Quotes are doubled because the id is placed inside a quoted DataTable.Select
                // filter.
                DataRow[] cardInfoRows = driverCardInfo.Select("UniqueID = '" + dOther9.Replace("'", "''") + "'");

                dr["Card_By"] = cardInfoRows != null && cardInfoRows.Count() > 0 ? cardInfoRows[0]["Card_By"].ToString().ToUpper() : "";
            } //end of populating lastSixMonthsTransactions

            // Starts a new list so a repeated load or a save does not keep links from the last
            // load.
            cardMatch = new List<fuelCardAndDriver>();

            // Each driver offers two links, FuelCard and FuelCard_2, added even when the card is
            // empty; getFuelCard skips links with a blank card number.
            foreach (DataRow dr in drivers.AsEnumerable())
            {
                fuelCardAndDriver fuelCardAndDriverInfo = new fuelCardAndDriver()
                {
                    driver_number = dr["DriverNumber"].ToString(),
                    card_number = dr["FuelCard"].ToString(),
                    card_by = dr["FuelCard_By"].ToString().ToUpper()
                };
                fuelCardAndDriver fuelCardAndDriverInfo2 = new fuelCardAndDriver()
                {
                    driver_number = dr["DriverNumber"].ToString(),
                    card_number = dr["FuelCard_2"].ToString(),
                    card_by = dr["FuelCard_2_By"].ToString().ToUpper()
                };

                // Case-insensitive key check, so "105_7788_abc" and "105_7788_ABC" count as one
                // link.
                if (cardMatch.Where(a => a.cardDriverKey.ToLower() == fuelCardAndDriverInfo.cardDriverKey.ToLower()).Select(a => a).ToList().Count < 1)
                {
                    cardMatch.Add(fuelCardAndDriverInfo);
                }

                if (cardMatch.Where(a => a.cardDriverKey.ToLower() == fuelCardAndDriverInfo2.cardDriverKey.ToLower()).Select(a => a).ToList().Count < 1)
                {
                    cardMatch.Add(fuelCardAndDriverInfo2);
                }
            }

            // Assignment-table links come after driver-record links, so when both name a driver
            // for the same card, the driver record's link is first and row building picks it.
            foreach (DataRow dr in cardsAssigned.AsEnumerable())
            {
                fuelCardAndDriver fuelCardAndDriverInfo = new fuelCardAndDriver()
                {
                    driver_number = dr["DriverNumber"].ToString(),
                    card_number = dr["Card_Number"].ToString(),
                    card_by = dr["Card_By"].ToString().ToUpper()
                };

                if (cardMatch.Where(a => a.cardDriverKey.ToLower() == fuelCardAndDriverInfo.cardDriverKey.ToLower()).Select(a => a).ToList().Count < 1)
                {
                    cardMatch.Add(fuelCardAndDriverInfo);
                }
            }


            // Values are checked against driversList; a value outside it raises the grid's
            // DataError event, handled by dgvAssignFuelCards_DataError.
            DataGridViewComboBoxColumn driverNumberColumn = new DataGridViewComboBoxColumn();
            driverNumberColumn.DataSource = driversList;
            driverNumberColumn.Name = "Driver_Number";
            driverNumberColumn.HeaderText = "Driver Number To Assign";

            DataGridViewTextBoxColumn cardNumberColumn = new DataGridViewTextBoxColumn();
            cardNumberColumn.Name = "Card_Number";
            cardNumberColumn.HeaderText = "Card Number";
            cardNumberColumn.ReadOnly = true;

            DataGridViewTextBoxColumn cardProviderColumn = new DataGridViewTextBoxColumn();
            cardProviderColumn.Name = "Card_Provider";
            cardProviderColumn.HeaderText = "Card Provider";
            cardProviderColumn.ReadOnly = true;

            DataGridViewTextBoxColumn driverNameColumn = new DataGridViewTextBoxColumn();
            driverNameColumn.Name = "Driver_Name";
            driverNameColumn.HeaderText = "Driver Name (Already Assigned)";
            driverNameColumn.ReadOnly = true;

            DataGridViewTextBoxColumn cardUnAssignedColumn = new DataGridViewTextBoxColumn();
            cardUnAssignedColumn.Name = "Card_UnAssigned";
            cardUnAssignedColumn.HeaderText = "Not Assigned";

            DataGridViewTextBoxColumn cardNotSettledColumn = new DataGridViewTextBoxColumn();
            cardNotSettledColumn.Name = "Card_NotSettled";
            cardNotSettledColumn.HeaderText = "Not Settled";

            // Clearing the columns also removes every existing row, so reloads start empty.
            dgvAssignFuelCards.Columns.Clear();
            // This column order must match the value order in the Rows.Add call below: card,
            // provider, not assigned, not settled, driver name, driver combo.
            dgvAssignFuelCards.Columns.AddRange(new DataGridViewColumn[]
            {
                cardNumberColumn, cardProviderColumn,cardUnAssignedColumn,cardNotSettledColumn, driverNameColumn,driverNumberColumn
            });


            dgvAssignFuelCards.EnableHeadersVisualStyles = false;
            dgvAssignFuelCards.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10.0F, FontStyle.Regular);
            dgvAssignFuelCards.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name, 9.0F, FontStyle.Regular);
            dgvAssignFuelCards.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(1, 61, 127);
            dgvAssignFuelCards.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(192, 192, 192);
            dgvAssignFuelCards.RowHeadersVisible = false;
            dgvAssignFuelCards.AllowUserToAddRows = false;
            dgvAssignFuelCards.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            dgvAssignFuelCards.GridColor = appColors.lightNavy2;
            dgvAssignFuelCards.DefaultCellStyle.BackColor = appColors.lightLightGrayText;
            dgvAssignFuelCards.DefaultCellStyle.ForeColor = appColors.lightNavy2;
            dgvAssignFuelCards.BackgroundColor = appColors.lightNavy2;
            dgvAssignFuelCards.BorderStyle = BorderStyle.Fixed3D;

            // Sets fill weights used by Fill mode to share width: 25 for card, 30 for provider, 18
            // for each amount column, 50 for the two driver columns.
            foreach (DataGridViewColumn dgvColumn in dgvAssignFuelCards.Columns)
            {
                if (dgvAssignFuelCards.Columns.Contains(dgvColumn.Name) && dgvColumn.Name == "Template_Headers_Name") { dgvColumn.Visible = false; }

                if (dgvAssignFuelCards.Columns.Contains(dgvColumn.Name))
                {
                    if (dgvColumn.Name == "Card_Number" || dgvColumn.Name == "Card_Provider")
                    {
                        if (dgvColumn.Name == "Card_Number") { dgvColumn.ReadOnly = true; dgvColumn.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 9.0F, FontStyle.Regular); dgvColumn.DividerWidth = 3; dgvColumn.FillWeight = 25; }
                        if (dgvColumn.Name == "Card_Provider") { dgvColumn.ReadOnly = true; dgvColumn.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 9.0F, FontStyle.Regular); dgvColumn.DividerWidth = 3; dgvColumn.FillWeight = 30; }
                    }
                    else if (dgvColumn.Name == "Card_UnAssigned" || dgvColumn.Name == "Card_NotSettled")
                    {
                        dgvColumn.ReadOnly = true; dgvColumn.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name_semibold, 10.0F, FontStyle.Regular);
                        dgvColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvColumn.DividerWidth = 3; dgvColumn.FillWeight = 18;
                    }
                    else
                    {
                        dgvColumn.FillWeight = 50;
                        dgvColumn.DefaultCellStyle.Font = new System.Drawing.Font(Helper.font_name, 9.0F, FontStyle.Regular);
                    }
                }
            }

            // The columns are already built here, so on this path the grid shows headers with no
            // rows.
            if (iv.isMissing == true)
            {
                MessageBox.Show("Column count mismatch", "MISSING COLUMNS DATA - COLUMN NUMBER MISMATCH");
                return;
            }

            // Clone copies only the schema, giving an empty table to collect one row per card and
            // provider.
            DataTable fuelCardsIndividuals = fuelCards.Clone();

            foreach (DataRow dr in fuelCards.AsEnumerable())
            {
                // Keeps the first row seen for each provider and card number; given the query
                // order, that row holds the most recently used driver.
                if (fuelCardsIndividuals.Select("Card_By = '" + dr["Card_By"].ToString() + "' AND Card_Number = '" + dr["Card_Number"].ToString() + "'").Count() < 1)
                {
                    fuelCardsIndividuals.Rows.Add(new object[]
                    {
                        dr["Card_Number"].ToString(),dr["Card_By"].ToString(),dr["Driver_Number"].ToString()
                    });
                }
            }

            foreach (DataRow dr in fuelCardsIndividuals.AsEnumerable())
            {
                string card_numberStr = dr["Card_Number"].ToString();
                string card_byStr = dr["Card_By"].ToString().ToUpper();
                string driverStrApply = "";
                string driverAssignedStr = null;
                string driverNumberFromMain = dr["Driver_Number"].ToString();

                // Links are matched by exact card number and case-insensitive provider; only the
                // first match is used to name the driver.
                List<string> driversNumbersMatched = cardMatch.Where(a => a.card_number == card_numberStr && a.card_by.ToLower() == card_byStr.ToLower()).Select(a => a.driver_number).ToList();

                if (driversNumbersMatched.Count > 0)
                {
                    driverStrApply = driversNumbersMatched[0].Trim();

                    // Looks up the display string; when the number is missing from the carrier's
                    // drivers, e.g. "105", the row shows "Not_Recognized_Not_Setup_105".
                    DataRow[] driverRR = drivers.Select("DriverNumber = '" + driverStrApply + "'");
                    if (driverRR.Count() > 0)
                    {
                        driverAssignedStr = driverRR[0]["Driver"].ToString();
                    }
                    else
                    {
                        driverAssignedStr = not_recognized_verbiage + driverStrApply;
                    }
                }
                else
                {
                    // With no link, the driver on the card's latest expense record is shown,
                    // always with the prefix, even if that number exists in the driver list.
                    if (!string.IsNullOrWhiteSpace(driverNumberFromMain))
                    {
                        driverAssignedStr = not_recognized_verbiage + driverNumberFromMain;
                    }
                }

                // Lines are matched by TruckNumber equal to the card number and by provider,
                // ignoring case; a blank DriverID puts the amount under Not Assigned, any DriverID
                // under Not Settled. Lines of 50.00 and 25.50 with no DriverID and 10.00 with one
                // give "$ 75.50" and "$ 10.00".
                List<double> last6MonthsTransactionsAmountUnSettled = lastSixMonthsTransactions.AsEnumerable().Where(drr => (drr["TruckNumber"].ToString() == card_numberStr && string.IsNullOrWhiteSpace(drr["DriverID"].ToString()) && drr["Card_By"].ToString().ToLower() == card_byStr.ToLower())).Select(drr => Convert.ToDouble(drr["dExpenseAmount"].ToString())).ToList();
                List<double> last6MonthsTransactionsAmountSettled = lastSixMonthsTransactions.AsEnumerable().Where(drr => (drr["TruckNumber"].ToString() == card_numberStr && !string.IsNullOrWhiteSpace(drr["DriverID"].ToString()) && drr["Card_By"].ToString().ToLower() == card_byStr.ToLower())).Select(drr => Convert.ToDouble(drr["dExpenseAmount"].ToString())).ToList();

                // Every row starts with the placeholder in the driver combo, so a row only changes
                // once a driver is picked.
                this.dgvAssignFuelCards.Rows.Add(new object[] { card_numberStr, card_byStr, last6MonthsTransactionsAmountUnSettled.Sum().ToString("$ #,##0.00"), last6MonthsTransactionsAmountSettled.Sum().ToString("$ #,##0.00"), driverAssignedStr, matchVerbiage_Spreadsheet });
            }

            // Header totals use every six-month line, including lines whose provider or card
            // matches no grid row, so they can exceed the sum of the column values.
            List<double> notAssignedSixMonths = lastSixMonthsTransactions.AsEnumerable().Where(drr => string.IsNullOrWhiteSpace(drr["DriverID"].ToString())).Select(drr => Convert.ToDouble(drr["dExpenseAmount"].ToString())).ToList();
            List<double> notSettledSixMonths = lastSixMonthsTransactions.AsEnumerable().Where(drr => !string.IsNullOrWhiteSpace(drr["DriverID"].ToString())).Select(drr => Convert.ToDouble(drr["dExpenseAmount"].ToString())).ToList();

            groupBoxAssignCards.Text = "";
            lblAssignmentHeader.ForeColor = lblAssignmentUnAssigned.ForeColor = lblAssignmentUnSettled.ForeColor = appColors.inputs_ForeColor;
            lblAssignmentUnAssigned.Text = "Not Assigned: " + notAssignedSixMonths.Sum().ToString("$ #,##0.00");
            lblAssignmentUnSettled.Text = "Not Settled: " + notSettledSixMonths.Sum().ToString("$ #,##0.00");
            lblAssignmentHeader.Text = "Assign Fuel Cards To Drivers";


            List<Button> bItems = new List<Button>() { btnSaveAssignments, btnClose };

            foreach (Button b in bItems)
            {
                b.BackColor = appColors.lightLightGrayText;
                b.ForeColor = appColors.lightNavy2;
            }

            // Rows whose driver carries the prefix are shown in dark red; all others get the
            // grid's default text color.
            foreach (DataGridViewRow dr in dgvAssignFuelCards.Rows)
            {
                if (!dr.IsNewRow)
                {
                    if (dr.Cells["Driver_Name"].Value != null && dr.Cells["Driver_Name"].Value.ToString().Contains(not_recognized_verbiage))
                    {
                        dr.DefaultCellStyle.ForeColor = Color.DarkRed;
                    }
                    else
                    {
                        dr.DefaultCellStyle.ForeColor = dgvAssignFuelCards.DefaultCellStyle.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Turns each green row into one action, runs them all, then reloads the grid. The new
        /// driver comes from the combo cell and the previous driver from Driver_Name.
        /// </summary>
        private void btnSaveAssignments_Click(object sender, EventArgs e)
        {
            List<cardAssignments> assignmentsSQL = new List<cardAssignments>();

            foreach (DataGridViewRow dr in dgvAssignFuelCards.Rows)
            {
                if (!dr.IsNewRow)
                {
                    if (dr.DefaultCellStyle.BackColor == cardAssignmentBackColor)
                    {
                        string driver_number = "";
                        string driver_number_previous = "";
                        string card_number = "";
                        string card_provider = "";
                        string driver_name = "";
                        string driver_number_value = dr.Cells["Driver_Number"].Value.ToString();

                        if (dr.Cells["Card_Number"].Value != null) { card_number = dr.Cells["Card_Number"].Value.ToString().Trim(); }
                        if (dr.Cells["Card_Provider"].Value != null) { card_provider = dr.Cells["Card_Provider"].Value.ToString().Trim(); }

                        // The combo holds a display string such as "105 - Name -  (Active) "; its
                        // first space-separated token, "105", is the new driver number.
                        if (!string.IsNullOrWhiteSpace(driver_number_value) && driver_number_value != matchVerbiage_Spreadsheet)
                        {
                            string[] driver_numberArr = driver_number_value.Split(' ');
                            if (driver_numberArr.Length > 0)
                            {
                                driver_number = driver_numberArr[0].Trim();
                            }
                        }
                        // The previous driver comes from Driver_Name: the prefix is stripped if
                        // present, otherwise the first token is used.
                        if (dr.Cells["Driver_Name"].Value != null && !string.IsNullOrWhiteSpace(dr.Cells["Driver_Name"].Value.ToString()))
                        {
                            driver_name = dr.Cells["Driver_Name"].Value.ToString();
                            string[] driver_numberMetaArr = driver_name.Split(' ');
                            if (driver_name.Contains(not_recognized_verbiage))
                            {
                                driver_number_previous = driver_name.Replace(not_recognized_verbiage, "").Trim();
                            }
                            else
                            {
                                if (driver_numberMetaArr.Length > 0)
                                {
                                    driver_number_previous = driver_numberMetaArr[0].Trim();
                                }
                            }
                        }


                        // A new driver with card and provider known gives "add" when there was no
                        // previous driver and "transfer" from the previous driver to the new one
                        // otherwise.
                        if ((!string.IsNullOrWhiteSpace(driver_number) && !string.IsNullOrWhiteSpace(card_number) && !string.IsNullOrWhiteSpace(card_provider)))
                        {
                            if (string.IsNullOrWhiteSpace(driver_number_previous))
                            {
                                assignmentsSQL.Add(new cardAssignments()
                                {
                                    addRemoveTransfer = "add",
                                    driverNumber = driver_number,
                                    cardNumber = card_number,
                                    cardProvider = card_provider

                                });
                            }
                            else
                            {
                                assignmentsSQL.Add(new cardAssignments()
                                {
                                    addRemoveTransfer = "transfer",
                                    driverNumber = driver_number_previous,
                                    cardNumber = card_number,
                                    cardProvider = card_provider,
                                    driverNumberReceivingTransfer = driver_number

                                });
                            }
                        }
                        else if (driver_number_value == matchVerbiage_Spreadsheet && !string.IsNullOrWhiteSpace(driver_number_previous) && dr.DefaultCellStyle.BackColor == cardAssignmentBackColor && !string.IsNullOrWhiteSpace(card_number) && !string.IsNullOrWhiteSpace(card_provider))
                        {
                            //remove this card from this driver
                            assignmentsSQL.Add(new cardAssignments()
                            {
                                addRemoveTransfer = "remove",
                                driverNumber = driver_number_previous,
                                cardNumber = card_number,
                                cardProvider = card_provider

                            });
                        }
                        else if (driver_number_value == matchVerbiage_Spreadsheet)
                        {
                            if (string.IsNullOrWhiteSpace(driver_number_previous) || driver_name.Contains(not_recognized_verbiage))
                            {
                                //remove this card from this driver
                                if (dr.DefaultCellStyle.BackColor == cardAssignmentBackColor && !string.IsNullOrWhiteSpace(card_number) && !string.IsNullOrWhiteSpace(card_provider))
                                {
                                    assignmentsSQL.Add(new cardAssignments()
                                    {
                                        addRemoveTransfer = "remove",
                                        driverNumber = driver_number_previous,
                                        cardNumber = card_number,
                                        cardProvider = card_provider

                                    });
                                }
                            }
                        }
                    }
                }
            }


            // Each action is carried out by the assignOrRemoveCard constructor. An exception is
            // reported, and one failed action does not stop the rest.
            foreach (cardAssignments ca in assignmentsSQL)
            {
                try
                {
                    assignOrRemoveCard Card = new assignOrRemoveCard(ca.addRemoveTransfer, ca.driverNumber, ca.cardNumber, ca.cardProvider, false, ca.driverNumberReceivingTransfer);
                }
                catch (Exception ex)
                {
                    // The message names the card and provider, so the user can tell which row
                    // failed while the others still run.
                    MessageBox.Show("Card " + ca.cardNumber + " (" + ca.cardProvider + ") was not saved: " + ex.Message, "CARD ASSIGNMENT NOT SAVED");
                }
            }

            // Reloads so saved assignments show as the current driver and all rows lose their
            // green flag.
            getCardInfo();
            lblotherCardInfo.Text = "";
        }

        /// <summary>
        /// Cache of the carrier's tblExpensesMain records that are not tied to a settled expense
        /// line; filled by GetMasterFuelTransactions, also assigned from a background task, and
        /// filtered per card by the delete panel.
        /// </summary>
        public DataTable masterFuelTransactions = new DataTable();

        /// <summary>
        /// Runs the query only when the cache is empty, when its first row's MC_Number differs from
        /// the current carrier (e.g. cached "123", carrier now "456"), or when getNewTable is true.
        /// A carrier with no such records leaves the cache empty, so each call queries again.
        /// </summary>
        private DataTable GetMasterFuelTransactions(bool getNewTable = false)
        {
            // A record is left out when its UniqueID appears as dOther9 of an expense line whose
            // SettleDocNameString is longer than 4 characters.
            string q = "SELECT ExpenseMainID,Date,Time,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Name,Truck_Diesel_Galons,UniqueID,OtherExp1,OtherExp2,OtherExp3,OtherExp4,expKey,Card_By,submittedDateTime,ChartOfAcc,MC_Number FROM tblExpensesMain WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND NOT(UniqueID) IN(SELECT dOther9 FROM tblExpenseForm WHERE tblExpenseForm.MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND (SettleDocNameString IS NOT NULL AND LENGTH(SettleDocNameString) > 4) AND dOther9 IS NOT NULL) ORDER BY Date DESC, Time DESC, ExpenseMainID DESC";
            if (masterFuelTransactions.Rows.Count < 1 || Helper.carrier.Item1 != masterFuelTransactions.Rows[0]["MC_Number"].ToString() || getNewTable)
            {
                masterFuelTransactions = DapperAccess.dt_getMySQL(q);
            }
            return masterFuelTransactions;
        }

        /// <summary>
        /// Opens the delete panel: fills the card combo from the grid rows, binds the grid to the
        /// cache as it stands, and refreshes the cache in the background.
        /// </summary>
        private void buttonDeleteSelectedCard_Click(object sender, EventArgs e)
        {
            if (template.spreadSheetDept != "Fuel Cards") { return; }

            // The nested selects build one entry per grid row with card number, provider, the two
            // amounts added together, the assigned driver and the display text "card - provider";
            // amounts are parsed after removing "," and "$", so "$ 1,234.50" becomes 1234.50.
            var list = dgvAssignFuelCards.Rows.Cast<DataGridViewRow>()
                      .Where(row => !row.IsNewRow)
                      .Select(row => new { row = row, card_number = row.Cells["Card_Number"].Value.ToString() ?? "" })
                      .Select(a => new { a = a, card_provider = a.row.Cells["Card_Provider"].Value.ToString() ?? "" })
                      .Select(a => new { a = a, card_amount = double.Parse(a.a.row.Cells["Card_UnAssigned"].Value?.ToString().Replace(",", "").Replace("$", "").Trim() ?? "0") + double.Parse(a.a.row.Cells["Card_NotSettled"].Value?.ToString().Replace(",", "").Replace("$", "").Trim() ?? "0") })
                      .Select(a => new { a = a, driver_assignedTo = a.a.a.row.Cells["Driver_Name"].Value?.ToString() })
                      .Select(a => new { cardNumber = a.a.a.a.card_number, cardProvider = a.a.a.card_provider, amount = a.a.card_amount, driverAssignedTo = a.driver_assignedTo, cdDisplay = a.a.a.a.card_number + " - " + a.a.a.card_provider }).ToList();

            // Only cdDisplay is used, as both display and value; binding selects the first entry,
            // which normally raises SelectedIndexChanged and shows that card's transactions.
            comboBoxDeleteSelectedCard.DataSource = list;
            comboBoxDeleteSelectedCard.DisplayMember = "cdDisplay";
            comboBoxDeleteSelectedCard.ValueMember = "cdDisplay";

            // Until a card is chosen, the grid shows the unfiltered cache, which may still be
            // empty.
            dataGridViewDeleteSelectedCard.DataSource = masterFuelTransactions;

            // The background call reloads only when the cache is empty or belongs to another
            // carrier; otherwise it returns the same table.
            Task.Run(() =>
            {
                masterFuelTransactions = GetMasterFuelTransactions();
            });

            groupBoxDeleteSelectedCard.BackColor = appColors.lightLightGray;
            groupBoxDeleteSelectedCard.Visible = true;
        }

        /// <summary>
        /// Deletes every transaction shown in the panel grid, but only when all shown rows belong
        /// to one card number and provider pair; a grid with no DataTable or no rows does nothing.
        /// </summary>
        private void buttonDeleteSelectedCard2_Click(object sender, EventArgs e)
        {
            DataTable dt = dataGridViewDeleteSelectedCard.DataSource as DataTable;

            if (dt != null && dt.Rows.Count > 0)
            {
                List<string> UniqueIds_to_delete = dt.AsEnumerable().Select(row => row["UniqueID"].ToString()).ToList();

                // Counts distinct "card_provider" keys, e.g. rows for "7788_ABC" and "7790_ABC"
                // give 2 and the delete is refused; the unfiltered cache shown when the panel
                // opens usually holds many cards.
                List<string> group_card_count = dt.AsEnumerable().Select(row => new { row = row, card_key = row["Card_Number"].ToString() + "_" + row["Card_By"].ToString() }).GroupBy(a => a.card_key, a => a.row).Select(g => g.Key.ToString()).ToList();

                if (group_card_count.Count != 1)
                {
                    MessageBox.Show($"Please select one card only ({group_card_count.Count} currently selected)", "ONE CARD IS REQUIRED");
                    return;
                }

                string[] uniqueIdsEscaped = UniqueIds_to_delete.Select(id => sqlEscape(id)).ToArray();

                // Expense lines pointing at the records through dOther9 are removed first, then
                // the records themselves; both statements are limited to the current carrier and
                // sent as one ";"-joined string.
                string deleteExpenseLinesSql = "DELETE FROM tblExpenseForm WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND dOther9 IN('" + string.Join("','", uniqueIdsEscaped) + "')";
                string deleteExpensesMainSql = "DELETE FROM tblExpensesMain WHERE MC_Number = '" + sqlEscape(Helper.carrier.Item1) + "' AND UniqueID IN('" + string.Join("','", uniqueIdsEscaped) + "')";

                DapperAccess.updateDataSQLMySQL(deleteExpenseLinesSql + ";" + deleteExpensesMainSql);

                // Rebuilds the main grid, forces a fresh cache, and refilters for the same combo
                // text; with no rows left the label shows "$ 0.00 (0)".
                getCardInfo();
                GetMasterFuelTransactions(true);
                ComboBoxDeleteSelectedCard_SelectedIndexChanged(comboBoxDeleteSelectedCard, null);
            }
        }

        private void buttonDeleteSelectedCardClose_Click(object sender, EventArgs e)
        {
            groupBoxDeleteSelectedCard.Visible = false;
        }

        /// <summary>
        /// Shows the transactions of the card named in the combo text and writes their total and
        /// count into the stats label. The text "7788 - ABC" splits on "-" into card "7788" and
        /// provider "ABC"; the provider is the text between the first and second hyphen.
        /// </summary>
        private void ComboBoxDeleteSelectedCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] combboxMeta = comboBoxDeleteSelectedCard.Text.Trim().Split(new[] { '-' });

            string cardNumber = combboxMeta[0].Trim();
            string cardBy = combboxMeta.Length > 1 ? combboxMeta[1].Trim() : "";
            double amt = 0.00;
            int rows = 0;

            // Makes sure the cache belongs to the current carrier before filtering it.
            GetMasterFuelTransactions();

            // With no card, no provider or an empty cache, the grid keeps its current content and
            // the label shows "$ 0.00 (0)".
            if (!string.IsNullOrWhiteSpace(cardNumber) && !string.IsNullOrWhiteSpace(cardBy) && masterFuelTransactions.Rows.Count > 0)
            {
                // Exact match on card number and provider; ToTable copies the rows, so later cache
                // reloads do not change what the panel shows.
                DataTable masterFuelTransactionsFiltered = new DataView(masterFuelTransactions, "Card_Number = '" + cardNumber + "' AND Card_By = '" + cardBy.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows).ToTable();

                dataGridViewDeleteSelectedCard.DataSource = masterFuelTransactionsFiltered;

                // The two lists run in parallel: a column's header is the entry at the same index,
                // so OtherExp1, OtherExp2 and OtherExp3 appear as Product, Location and Amount.
                string[] visibleColumns = "Date,Time,Card_Number,Driver_Number,TruckOrTrailer_Number,Vendor_Name,Card_By,OtherExp1,OtherExp2,OtherExp3".Split(',');

                string[] readableHeaders = "Date,Time,Card Number,Driver Number,Truck Number,Vendor Name,Card By,Product,Location,Amount".Split(',');

                foreach (DataGridViewColumn column in dataGridViewDeleteSelectedCard.Columns)
                {
                    if (visibleColumns.Contains(column.Name))
                    {
                        column.Visible = true;
                        column.HeaderText = readableHeaders[Array.IndexOf(visibleColumns, column.Name)];

                        if (column.Name == "OtherExp3")
                        {
                            column.DefaultCellStyle.Format = "C2";
                            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }

                foreach (DataRow dr in masterFuelTransactionsFiltered.AsEnumerable())
                {
                    // Each row is counted, but a non-numeric OtherExp3 adds 0; amounts 40.00,
                    // 60.25 and "abc" give "$ 100.25 (3)".
                    amt += double.TryParse(dr["OtherExp3"].ToString() ?? "0", out double result) ? result : 0.00; rows++;
                }
            }

            labelDeleteSelectedCardStats.Text = string.Format("$ {0:#,##0.00} ({1})", amt, rows);
        }

        /// <summary>
        /// Finds the first grid row whose card number contains the search text, moves the current
        /// cell there, and highlights the row yellow for about 1.5 seconds. Empty text matches the
        /// first row.
        /// </summary>
        private void btnCardSearch_Click(object sender, EventArgs e)
        {
            if (template.spreadSheetDept != "Fuel Cards") { return; }

            Color dgvBack = dgvAssignFuelCards.DefaultCellStyle.BackColor;

            try
            {
                string cardNumSearch = textBox1.Text.Trim();

                foreach (DataGridViewRow drw in dgvAssignFuelCards.Rows)
                {
                    if (!drw.IsNewRow && drw.Cells["Card_Number"].Value.ToString().Contains(cardNumSearch))
                    {
                        btnCardSearch.Enabled = false;
                        // The row's own color is kept so a green, changed row turns green again
                        // afterward and stays in the next save.
                        dgvBack = drw.DefaultCellStyle.BackColor;
                        dgvAssignFuelCards.CurrentCell = drw.Cells["Card_Number"];

                        drw.DefaultCellStyle.BackColor = Color.Yellow;
                        BackgroundWorker bw = new BackgroundWorker();

                        bw.DoWork += (s, ee) =>
                        {
                            System.Threading.Thread.Sleep(1500);
                        };

                        bw.RunWorkerCompleted += (s, ee) =>
                        {
                            drw.DefaultCellStyle.BackColor = dgvBack;
                            dgvAssignFuelCards.CurrentCell = drw.Cells["Card_Number"];
                        };

                        // The worker only sleeps; the completion handler restores the color and
                        // current cell.
                        bw.RunWorkerAsync();

                        // DoEvents keeps the UI pumping so the completion handler can run on the
                        // UI thread while this loop waits.
                        while (bw.IsBusy)
                        {
                            Application.DoEvents();
                        }

                        break;
                    }
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs on every exit, including no match or an exception, so the button is always
                // enabled again.
                btnCardSearch.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the clicked row's card number into the card search box;
        /// dataGridViewDriverSearch_CellContentClick uses that text to find the row to assign.
        /// </summary>
        private void dgvAssignFuelCards_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || (dgvAssignFuelCards.Rows[e.RowIndex]).IsNewRow == true) { return; }

            textBox1.Text = dgvAssignFuelCards["Card_Number", e.RowIndex].Value.ToString();
        }

        /// <summary>
        /// Writes the clicked driver into the Driver_Number cell of every row whose card number
        /// equals the card search text, then runs getFuelCard for the last such row.
        /// </summary>
        private void dataGridViewDriverSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView curr_dgv = (DataGridView)sender;

            if (e.RowIndex < 0 || e.ColumnIndex < 0 || (curr_dgv.Rows[e.RowIndex]).IsNewRow == true) { return; }

            // Setting the text raises textBoxDriverSearch_TextChanged, which rebuilds the popup
            // and shows it; it is hidden again below.
            textBoxDriverSearch.Text = curr_dgv["DriverNumber", e.RowIndex].Value.ToString();
            string selectedDriverExtra = textBoxDriverSearch.Text.ToUpper().Trim();
            string cardNumberSelectClickedOn = textBox1.Text;
            string common_columnName = "Card_Number";

            int rowIndexToUse = -1;
            int columnIndexToCheck = -1;

            foreach (DataGridViewRow dr in dgvAssignFuelCards.Rows)
            {
                if (!dr.IsNewRow)
                {
                    if (dr.Cells[common_columnName].Value.ToString() == cardNumberSelectClickedOn)
                    {
                        // A driver number missing from the driver table gives a null lookup, so
                        // the cell is set to null.
                        DataRow matchingRow = ((DataTable)dataGridViewDriverDB.DataSource).Select("DriverNumber = '" + selectedDriverExtra + "'").FirstOrDefault();

                        dr.Cells["Driver_Number"].Value = matchingRow?["Driver"].ToString();
                        rowIndexToUse = dr.Index;
                    }
                }
            }

            dataGridViewDriverSearch.Visible = false;

            if (!string.IsNullOrWhiteSpace(selectedDriverExtra) && !string.IsNullOrWhiteSpace(cardNumberSelectClickedOn))
            {
                // Setting the value from code does not raise CellEndEdit, so getFuelCard is called
                // here to apply the same confirmation and coloring as a manual edit.
                columnIndexToCheck = dgvAssignFuelCards.Columns["Driver_Number"].Index;

                if (rowIndexToUse > -1 && columnIndexToCheck > -1)
                {
                    string cardByForRow = dgvAssignFuelCards["Card_Provider", rowIndexToUse].Value.ToString();
                    getFuelCard(rowIndexToUse, columnIndexToCheck);
                }
            }
        }

        /// <summary>
        /// Filters the hidden driver table into the yellow popup grid with Driver LIKE '%text%',
        /// sorted by DriverNumber; quotes are doubled for the filter syntax, and empty text lists
        /// every driver. Only the Driver column stays visible.
        /// </summary>
        private void textBoxDriverSearch_TextChanged(object sender, EventArgs e)
        {
            DataTable dgvOrigin = (DataTable)dataGridViewDriverDB.DataSource;

            string selectedDriverExtra = textBoxDriverSearch.Text.ToUpper().Trim();

            dataGridViewDriverSearch.DataSource = new DataView(dgvOrigin, "Driver LIKE " + ("'%" + selectedDriverExtra.Replace("'", "''") + "%'"), "DriverNumber ASC", DataViewRowState.CurrentRows).ToTable();
            dataGridViewDriverSearch.RowHeadersVisible = false;
            dataGridViewDriverSearch.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewDriverSearch.ColumnHeadersVisible = false;
            dataGridViewDriverSearch.AllowUserToAddRows = false;
            dataGridViewDriverSearch.DefaultCellStyle.Font = dgvAssignFuelCards.DefaultCellStyle.Font;
            dataGridViewDriverSearch.DefaultCellStyle.BackColor = dataGridViewDriverSearch.BackgroundColor = Color.Yellow;

            foreach (DataGridViewColumn dgvC in dataGridViewDriverSearch.Columns)
            {
                if (dgvC.Name != "Driver")
                {
                    dgvC.Visible = false;
                }
            }

            dataGridViewDriverSearch.Visible = true;
        }

        /// <summary>
        /// Handling the event with an empty body stops the grid's default error dialog, for example
        /// when a Driver_Number cell gets a value not in the combo list.
        /// </summary>
        private void dgvAssignFuelCards_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Runs after any cell edit; getFuelCard ignores every column except Driver_Number.
        /// </summary>
        private void dgvAssignFuelCards_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !(dgvAssignFuelCards.Rows[e.RowIndex]).IsNewRow)
            {
                getFuelCard(e.RowIndex, e.ColumnIndex);
            }
        }
        /// <summary>
        /// Reacts to a new value in the Driver_Number cell. A card with a current driver needs a
        /// typed confirmation for a transfer or removal; a cancel puts back the placeholder and
        /// default color, and a confirm paints the row green. A card without a driver is painted
        /// green when a real driver is picked, and that driver's other cards are listed in the
        /// orange label.
        /// </summary>
        private void getFuelCard(int rowIndex, int columnIndex)
        {
            string driversWithOtherCards_Msg = "";

            lblotherCardInfo.Text = "";

            if (dgvAssignFuelCards.Columns["Driver_Number"].Index == columnIndex)
            {
                string driverNumberByUser = "";
                string card_numberByUser = "";

                if (dgvAssignFuelCards["Driver_Number", rowIndex].Value != null) { driverNumberByUser = dgvAssignFuelCards["Driver_Number", rowIndex].Value.ToString(); }

                if (dgvAssignFuelCards["Card_Number", rowIndex].Value != null) { card_numberByUser = dgvAssignFuelCards["Card_Number", rowIndex].Value.ToString(); }

                if (dgvAssignFuelCards["Card_Provider", rowIndex].Value != null) { dgvAssignFuelCards["Card_Provider", rowIndex].Value.ToString(); };

                if (dgvAssignFuelCards["Driver_Name", rowIndex].Value != null && !string.IsNullOrWhiteSpace(dgvAssignFuelCards["Driver_Name", rowIndex].Value.ToString()))
                {
                    // First token of the current driver, "105" from "105 - Name -  (Active) "; a
                    // prefixed value has no spaces, so the whole prefixed string is shown in the
                    // dialog.
                    string driverFromDgv = dgvAssignFuelCards["Driver_Name", rowIndex].Value.ToString().Split(' ')[0].Trim();
                    string selectedDriverFromDg = driverNumberByUser.Split(new[] { '-' })[0].Trim();

                    // Only an answer_ of "Yes" lets the change stand; any other answer resets the
                    // row so saving skips it.
                    if (driverNumberByUser != matchVerbiage_Spreadsheet && ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("TRANSFER", "TRANSFER CARD " + card_numberByUser + " FROM DRIVER " + driverFromDgv + " TO DRIVER " + selectedDriverFromDg, "Transferring transactions that have not yet been settled", "Type 'TRANSFER' here").answer_ != "Yes")
                    {
                        dgvAssignFuelCards.Rows[rowIndex].DefaultCellStyle.BackColor = dgvAssignFuelCards.DefaultCellStyle.BackColor;
                        dgvAssignFuelCards.Rows[rowIndex].Cells["Driver_Number"].Value = matchVerbiage_Spreadsheet;
                        return;
                    }
                    else if (driverNumberByUser == matchVerbiage_Spreadsheet && ELNEBEX.BusinessLogic.messages.showAlert.confirmActionWithResponseData("REMOVE", "REMOVE CARD " + card_numberByUser + " FROM DRIVER " + driverFromDgv, "Removing transactions that have not yet been settled", "Type 'REMOVE' here").answer_ != "Yes")
                    {
                        dgvAssignFuelCards.Rows[rowIndex].DefaultCellStyle.BackColor = dgvAssignFuelCards.DefaultCellStyle.BackColor;
                        dgvAssignFuelCards.Rows[rowIndex].Cells["Driver_Number"].Value = matchVerbiage_Spreadsheet;
                        return;
                    }


                    // Returning here skips the other-card message, and the label stays empty as
                    // cleared above.
                    dgvAssignFuelCards.Rows[rowIndex].DefaultCellStyle.BackColor = cardAssignmentBackColor;
                    return;
                }
                else
                {
                    string selectedDriverExtra = "";

                    if (driverNumberByUser != "")
                    {
                        selectedDriverExtra = driverNumberByUser.Split(new[] { '-' })[0].Trim();
                        // Lists only links with a card number, so the empty second-card links
                        // added for every driver are left out.
                        List<fuelCardAndDriver> cardsAssignedToDriver = cardMatch.Where(a => a.driver_number == selectedDriverExtra && !string.IsNullOrWhiteSpace(a.card_number)).Select(a => a).ToList();

                        driversWithOtherCards_Msg = "";
                        foreach (fuelCardAndDriver fcd in cardsAssignedToDriver)
                        {
                            driversWithOtherCards_Msg += "Card: " + fcd.card_number + " by " + fcd.card_by + "\n";
                        }

                        if (driversWithOtherCards_Msg != "")
                        {
                            // One card gives "Other Card Assigned To Driver", more give "Other
                            // Cards"; the label closes when clicked.
                            driversWithOtherCards_Msg = "Other Card" + (cardsAssignedToDriver.Count == 1 ? "" : "s") + " Assigned To Driver\n" + driverNumberByUser + "\n\n" + driversWithOtherCards_Msg + "\n\n  Click here to close this message";
                        }
                    }

                    if (driverNumberByUser != matchVerbiage_Spreadsheet)
                    {
                        dgvAssignFuelCards.Rows[rowIndex].DefaultCellStyle.BackColor = cardAssignmentBackColor;
                    }
                    else
                    {
                        // Choosing the placeholder for a card with no driver leaves nothing to
                        // save, so the row goes back to its default state.
                        dgvAssignFuelCards.Rows[rowIndex].DefaultCellStyle.BackColor = dgvAssignFuelCards.DefaultCellStyle.BackColor;
                        dgvAssignFuelCards.Rows[rowIndex].Cells["Driver_Number"].Value = matchVerbiage_Spreadsheet;
                    }
                }

                // When the driver has no other cards the message is empty, so the orange label
                // shows nothing.
                lblotherCardInfo.Text = driversWithOtherCards_Msg;
                lblotherCardInfo.BackColor = Color.Orange;
                lblotherCardInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
        }
        private void lblotherCardInfo_Click(object sender, EventArgs e)
        {
            lblotherCardInfo.Text = "";
        }

        /// <summary>
        /// The combo is hidden by the designer; leaving it resets its text to the current carrier
        /// number and reloads the grid when that number is not empty, discarding any exception from
        /// the reload.
        /// </summary>
        private void cmbMC_Leave(object sender, EventArgs e)
        {
            cmbMC.Text = Helper.carrier.Item1;
            if (cmbMC.Text != "")
            {
                try
                {
                    getCardInfo();
                }
                catch
                {
                }
            }
        }
    }
}
