/*
 * Shows factored invoices one factoring statement at a time and gives the tools to search them,
 * inspect one load, resend invoices and manage uploaded payments. The constructor refreshes the
 * shared Helper master tables on a worker thread and pumps messages until that work ends.
 * frmFactorAndBroker_Load then reads the factor records, builds the list of statements with the
 * newest first, and shows the newest one. Every search button ends in getAndShowData, which
 * filters factorDetails into the main grid and rebuilds the one-row summary from the matching
 * factors entries. Clicking a grid row stores load_number and fills the detail sub-grids; the
 * text-message button reads that field later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using ELNEBEX;
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.companyCarrier;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.files_ftp;
using ELNEBEX.BusinessLogic.formats;
using ELNEBEX.BusinessLogic.invoices;
using ELNEBEX.BusinessLogic.messages;
using ELNEBEX.BusinessLogic.Notes;
using ELNEBEX.BusinessLogic.validate;
using ELNEBEX.DataAccess;
using invoices = ELNEBEX.BusinessLogic.invoices;

namespace ELNEBEX.UI
{
    public partial class frmFactorAndBroker : Form
    {
        /// <summary>
        /// A table copy of factors made by Helper.CreateDataTable in Load. It is the source that
        /// getAndShowData filters through a DataView, so its column names must match the names used
        /// in those filter strings and in the cell lookups that follow.
        /// </summary>
        public DataTable factorDetails = new DataTable();
        /// <summary>
        /// The factor records read once in Load. getAndShowData runs LINQ over this list in
        /// parallel with the DataView over factorDetails, so the summary row and the grid only
        /// agree while both are built from the same data.
        /// </summary>
        public List<invoices._type> factors = new List<invoices._type>();

        /// <summary>
        /// Holds the schema for the summary grid. getAndShowData clones it each time, so it never
        /// has more than one row.
        /// </summary>
        DataTable dttSummary = new DataTable();
        /// <summary>
        /// One row for each distinct pair of factored date and statement. DocName is hidden in the
        /// grid and is used as the key when the user clicks a date.
        /// </summary>
        DataTable dtFactorTimes = new DataTable();
        /// <summary>
        /// The load number of the row last clicked in the main grid. btnSendTextMessage_Click puts
        /// it into the message subject, so a message sent before any row is clicked carries an
        /// empty load number.
        /// </summary>
        string load_number = "";

        int tbpggSelected = 0;

        DrawItemEventArgs gg;

        /// <summary>
        /// Sets up the form, switches both tab strips to owner drawing, and then blocks in
        /// getTableUpdates until the shared master tables are fresh. The form is therefore built
        /// before any of its data is loaded.
        /// </summary>
        public frmFactorAndBroker()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            InitializeComponent();
            // With OwnerDrawFixed the tab captions are painted only by the DrawItem handlers
            // attached below; the Text set in the designer is not drawn by the control.
            this.tabControlFactoring.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlFactoring.DrawItem += new DrawItemEventHandler(this.tabControlFactoring_DrawItem);

            tabControlFactoringFunctions.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlFactoringFunctions.DrawItem += new DrawItemEventHandler(this.tabControlFactoringFunctions_DrawItem);

            // The caption is set to a single space and the control box is removed, so the form can
            // only be closed through btnFactoringAndBrokerPmtsExit.
            this.Text = " ";
            this.MinimumSize = new Size(1810, 800);

            FormBorderStyle = FormBorderStyle.Fixed3D;
            this.ControlBox = false;
            this.BackColor = appColors.lightLightGray;
            // The form starts on top of other windows. The worker at the end of Load clears this
            // after 250 ms, and btnResendDisplayedInvoicesForFactoring_Click turns it back on when
            // it finishes.
            TopMost = true;
            tabPage1.BackColor = appColors.lightLightGray;

            // Runs before Load, so Helper.master_Loads and the other master tables that the
            // row-detail and balance handlers read have been refreshed by the time the form is
            // shown.
            getTableUpdates();
        }

        /// <summary>
        /// Paints each header of the main tab strip as a navy block. The caption comes from the tab
        /// index rather than from TabPage.Text, so index 0 reads "Factoring Page 1" and index 1
        /// reads "Factoring Page 2".
        /// </summary>
        private void tabControlFactoring_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage tabPage = tabControlFactoring.TabPages[e.Index];

            Color color_ = appColors.lightNavy2;

            e.Graphics.FillRectangle(new SolidBrush(color_), e.Bounds);

            Rectangle paddedBounds = e.Bounds;
            // The selected tab's caption is moved 2 pixels up and the other captions 1 pixel down,
            // which makes the active tab look raised.
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);

            TextRenderer.DrawText(
                e.Graphics,
                string.Format("Factoring Page {0}", e.Index + 1),
                new Font(Helper.font_name_semibold, 10f, FontStyle.Regular),
                paddedBounds,
                appColors.lightLightGrayText);
        }
        /// <summary>
        /// Uses the same painting as the main strip, but draws each page's own Text at 12 points.
        /// The leading spaces in the designer captions therefore act as left padding.
        /// </summary>
        private void tabControlFactoringFunctions_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage tabPage = tabControlFactoringFunctions.TabPages[e.Index];

            Color color_ = appColors.lightNavy2;

            e.Graphics.FillRectangle(new SolidBrush(color_), e.Bounds);

            Rectangle paddedBounds = e.Bounds;
            int yOffset = (e.State == DrawItemState.Selected) ? -2 : 1;
            paddedBounds.Offset(1, yOffset);

            TextRenderer.DrawText(
                e.Graphics,
                tabPage.Text,
                new Font(Helper.font_name_semibold, 12f, FontStyle.Regular),
                paddedBounds,
                appColors.lightLightGrayText);
        }

        /// <summary>
        /// Resets Helper.factoring_company and reloads the master tables, loads and load documents
        /// on a BackgroundWorker. The caller waits in a DoEvents loop, so the window stays
        /// responsive while the code still runs in strict order.
        /// </summary>
        private void getTableUpdates()
        {
            // The completed handler is empty; finishing is detected only by IsBusy turning false
            // in the wait loop below.
            BackgroundWorker bg_Init = new BackgroundWorker();
            bg_Init.DoWork += delegate (object s, DoWorkEventArgs ee)
            {
                DateTime pdStart = format.toDateTime(Helper.current_period_starts_on);
                DateTime pdEnd = format.toDateTime(Helper.current_period_ends_on);

                // These Helper calls run on the worker thread. Anything they touch must not be a
                // UI control.
                Helper.factoring_company = new factoringCompany();
                Helper.get_all_master_tables_updated();
                Helper.get_loads();
                Helper.get_loadDocuments();
            };
            bg_Init.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
            {
            };
            // Any exception thrown inside DoWork is only stored in the completed event arguments,
            // which the empty handler ignores, so this method returns normally even if the refresh
            // fails.
            bg_Init.RunWorkerAsync();
            while (bg_Init.IsBusy) System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Reads the factor data, builds the list of statement dates, shows the newest statement,
        /// styles the grids and tab pages, places the two invoice buttons, and finally releases
        /// TopMost after a short pause. The order matters: getAndShowData must bind the main grid
        /// before the column settings below can find its columns.
        /// </summary>
        private void frmFactorAndBroker_Load(object sender, EventArgs e)
        {
            // The data is read once here. Later searches filter this in-memory list and do not
            // query again.
            factors = ELNEBEX.DataAccess.getData.getFactorData();

            // Per-column display settings for the main grid, applied further down by column name.
            List<invoices._type.dgvSettings> factorBrokerDgvSettings = invoices._type.dgvList();

            lblLastReconciledStatement.Text = Helper.get_last_reconciled_statement;

            // Date is typed as DateTime, so the text date coming from the key split below is
            // converted when the row is added, and the grid can format it with "MM/dd/yyyy".
            dtFactorTimes = new DataTable();
            dtFactorTimes.Columns.Add("Date", typeof(DateTime));
            dtFactorTimes.Columns.Add("DocName", typeof(string));

            // The column order must match the order of the values in summaryRow inside
            // getAndShowData, because rows are added by position.
            dttSummary = new DataTable();
            dttSummary.Columns.Add("Count", typeof(int));
            dttSummary.Columns.Add("Invoiced", typeof(double));
            dttSummary.Columns.Add("Factored", typeof(double));
            dttSummary.Columns.Add("Factoring Fee", typeof(double));
            dttSummary.Columns.Add("Received From Factoring", typeof(double));
            dttSummary.Columns.Add("Received From Broker", typeof(double));
            dttSummary.Columns.Add("Received From Reserve", typeof(double));
            dttSummary.Columns.Add("Factoring Receivable", typeof(double));
            dttSummary.Columns.Add("Broker Receivable", typeof(double));

            // Skips factors whose factored date is blank or whose text contains "0001", which is
            // how an unset DateTime prints. It keys each remaining record as "date|statement",
            // sorts newest first and groups by key. LINQ's GroupBy keeps the order in which each
            // key first appears, so the distinct keys come out newest first. Two invoices on the
            // same date and statement give one row.
            foreach (string dateAndStatementKey in factors.Where(factored => !string.IsNullOrWhiteSpace(factored.LoadFactoredDate.ToString()) && !factored.LoadFactoredDate.ToString().Contains("0001"))
                .Select(factored => new { factored, docKey = string.Format("{0}|{1}", factored.LoadFactoredDate, factored.LoadFactoringStatementAddress) })
                .Select(a => new { keyed = a, factor_date = DateTime.Parse(a.factored.LoadFactoredDate.ToString()) })
                .OrderByDescending(a => a.factor_date)
                .GroupBy(a => a.keyed.docKey, a => a.keyed.factored)
                .Select(g => g.Key)
                .ToList())
            {
                // The two parts fill Date and DocName in column order.
                string[] keyParts = dateAndStatementKey.Split('|').ToArray();
                dtFactorTimes.Rows.Add(keyParts);
            }

            // Built after the statement list, but before the first getAndShowData call, which
            // filters this table.
            factorDetails = Helper.CreateDataTable(factors);

            // An empty statem makes getAndShowData fall through all of its filters. The grid is
            // then left unbound and the summary totals are zero.
            string statem = "";
            if (dtFactorTimes.Rows.Count > 0) statem = dtFactorTimes.Rows[0]["DocName"].ToString();
            getAndShowData(statem);

            //************************** View Factored Invoices ***************************************
            Font font2 = new Font(Helper.font_name, 10f, FontStyle.Regular);
            Font font = new Font(Helper.font_name, 10f, FontStyle.Regular);

            dgvFactorDates.DataSource = dtFactorTimes;

            dgvFactorDates.EnableHeadersVisualStyles = false;
            dgvFactorDates.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The statement key is kept as a hidden column so that dgvFactorDates_CellContentClick
            // can read it from the clicked row.
            if (dgvFactorDates.Columns.Contains("DocName")) dgvFactorDates.Columns["DocName"].Visible = false;
            dgvFactorDates.ColumnHeadersDefaultCellStyle.Font = font2;
            dgvFactorDates.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvFactorDates.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            dgvFactorDates.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFactorDates.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgvFactorDates.BackgroundColor = appColors.inputs_BackColor;
            dgvFactorDates.GridColor = appColors.lightLightGrayText;
            dgvFactorDates.DefaultCellStyle.Font = font;

            dgvFactorDates.RowHeadersVisible = false;
            dgvFactorDates.AllowUserToAddRows = false;

            // This checks for DocName but changes Date. Both columns come from the same
            // dtFactorTimes schema, so when one is present the other is too.
            if (dgvFactorDates.Columns.Contains("DocName"))
            {
                dgvFactorDates.Columns["Date"].DefaultCellStyle.Format = "MM/dd/yyyy";
                dgvFactorDates.Columns["Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvFactorDates.Columns["Date"].HeaderText = "Date Factored";
            }

            DataGridView dgv = dgvFactorAndBrokerPmtsFactoredInvoices;

            dgv.EnableHeadersVisualStyles = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // First hides every column except factorAndBrokerString. Only the columns that the
            // settings list marks as visible are shown again below.
            foreach (DataGridViewColumn dg in dgv.Columns)
                if (dg.Name != "factorAndBrokerString") dg.Visible = false;

            // Settings that name a column missing from the bound table are skipped, so the list
            // may describe more columns than the grid has.
            foreach (invoices._type.dgvSettings dgs in factorBrokerDgvSettings)
            {
                bool foundColumn = dgv.Columns.Contains(dgs.columnName);
                if (foundColumn)
                {
                    bool foundVal = dgs.columnVisible;
                    if (foundVal)
                    {
                        dgv.Columns[dgs.columnName].Visible = dgs.columnVisible;
                        dgv.Columns[dgs.columnName].HeaderText = dgs.columnHeaderText;
                        dgv.Columns[dgs.columnName].FillWeight = dgs.columnFillWeight;
                        // Any alignment other than "center" or "left" becomes right-aligned, so an
                        // empty or unknown value right-aligns the column.
                        dgv.Columns[dgs.columnName].DefaultCellStyle.Alignment = dgs.columnAlign == "center" ? DataGridViewContentAlignment.MiddleCenter : dgs.columnAlign == "left" ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleRight;

                        // Turns the setting's keyword into a .NET format string: "money" gives
                        // "C2" (so 1234.5 shows as a currency value with two decimals), "date"
                        // gives "MM/dd/yyyy", "time" gives "HH:mm tt", "percent" gives "P2" (0.035
                        // shows as 3.50 %), and any other keyword gives "@".
                        if (!string.IsNullOrWhiteSpace(dgs.columnFormat))
                            dgv.Columns[dgs.columnName].DefaultCellStyle.Format = dgs.columnFormat.Equals("money") ? "C2" : dgs.columnFormat.Equals("date") ? "MM/dd/yyyy" : dgs.columnFormat.Equals("time") ? "HH:mm tt" : dgs.columnFormat.Equals("percent") ? "P2" : "@";
                    }
                    else
                    {
                        dgv.Columns[dgs.columnName].Visible = dgs.columnVisible;
                    }
                }
            }

            // Forced visible after the settings loop, so a setting that hides this column has no
            // effect.
            if (dgv.Columns.Contains("factorAndBrokerString"))
            {
                dgv.Columns["factorAndBrokerString"].Visible = true;
                dgv.Columns["factorAndBrokerString"].FillWeight = 110;
            }

            dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            dgv.BackgroundColor = appColors.inputs_BackColor;
            dgv.GridColor = appColors.lightLightGrayText;
            dgv.DefaultCellStyle.Font = font;
            dgv.ColumnHeadersDefaultCellStyle.Font = font2;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;

            dgv.AllowUserToAddRows = false;
            dgv.RowHeadersVisible = false;

            dgvFactoringSummary.EnableHeadersVisualStyles = false;
            dgvFactoringSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvFactoringSummary.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name_semibold, 12f, FontStyle.Regular);
            dgvFactoringSummary.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
            dgvFactoringSummary.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
            dgvFactoringSummary.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFactoringSummary.DefaultCellStyle.BackColor = Color.Orange;
            dgvFactoringSummary.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 12f, FontStyle.Regular);
            dgvFactoringSummary.RowHeadersVisible = false;
            dgvFactoringSummary.AllowUserToAddRows = false;
            dgvFactoringSummary.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Every summary column except Count is shown as currency, because each of them is a
            // sum of money amounts.
            foreach (DataGridViewColumn dg in dgvFactoringSummary.Columns)
                if (dg.Name != "Count") dg.DefaultCellStyle.Format = "C2";

            // Both grids start 80 pixels down, leaving room for the summary grid above them.
            dgvFactorDates.Top = dgvFactorAndBrokerPmtsFactoredInvoices.Top = 80;

            int transparentRowHeight = 22;

            // Finds how many whole 22-pixel rows fit below the header. For example, with a page
            // height of 465 and a 23-pixel header, (465 - 80 - 23) / 22 = 16 rows, because the
            // integer division drops the remainder.
            int rowCount = (tabPage1.Height - dgvFactorAndBrokerPmtsFactoredInvoices.Top - dgvFactorAndBrokerPmtsFactoredInvoices.ColumnHeadersHeight) / transparentRowHeight;

            // Sets the grid to exactly the header plus that whole number of rows, plus 2 pixels
            // for the border: 23 + 22 × 16 + 2 = 377 in the example above. The date list is given
            // the same height.
            dgvFactorAndBrokerPmtsFactoredInvoices.Height = dgvFactorAndBrokerPmtsFactoredInvoices.ColumnHeadersHeight + transparentRowHeight * rowCount + 2;
            dgvFactorDates.Height = dgvFactorAndBrokerPmtsFactoredInvoices.Height;

            // The summary grid is sized to show its header and its single row.
            dgvFactoringSummary.Height = dgvFactoringSummary.ColumnHeadersHeight + transparentRowHeight + 2;

            tabControlFactoringFunctions.Visible = true;
            // Recolors only the direct children of each function tab page that are buttons, group
            // boxes or nested tab controls, plus one level inside those. Controls nested deeper
            // keep their designer colors.
            foreach (TabPage tbp in tabControlFactoringFunctions.Controls.OfType<TabPage>())
            {
                tbp.BackColor = appColors.inputs_BackColor;
                foreach (Control ctrl1 in tbp.Controls.OfType<Button>())
                {
                    ctrl1.BackColor = appColors.lightNavy2;
                    ctrl1.ForeColor = appColors.lightLightGrayText;
                }

                foreach (Control ctrl1 in tbp.Controls.OfType<GroupBox>())
                {
                    ctrl1.BackColor = appColors.inputs_BackColor;
                    foreach (Control ctrl in ctrl1.Controls.OfType<Button>())
                    {
                        ctrl.BackColor = appColors.lightNavy2;
                        ctrl.ForeColor = appColors.lightLightGrayText;
                    }
                }

                foreach (TabControl ctrl in tbp.Controls.OfType<TabControl>())
                {
                    ctrl.BackColor = appColors.inputs_BackColor;
                    foreach (TabPage tbp2 in ctrl.Controls.OfType<TabPage>())
                    {
                        tbp2.BackColor = appColors.inputs_BackColor;
                        foreach (Control ctrl2 in tbp2.Controls.OfType<Button>())
                        {
                            ctrl2.BackColor = appColors.lightNavy2;
                            ctrl2.ForeColor = appColors.lightLightGrayText;
                        }
                    }
                }
            }

            tabControlFactoringFunctions.Left = tabControlFactoring.Left;

            // Only buttons and group boxes placed directly on the form are recolored here. The
            // controls inside the tab pages were handled above.
            foreach (Button bt in this.Controls.OfType<Button>())
            {
                bt.BackColor = appColors.lightNavy2;
                bt.ForeColor = appColors.lightLightGrayText;
            }

            foreach (GroupBox ctrl1 in this.Controls.OfType<GroupBox>())
            {
                ctrl1.BackColor = appColors.inputs_BackColor;
                foreach (Control ctrl in ctrl1.Controls.OfType<Button>())
                {
                    ctrl.BackColor = appColors.lightNavy2;
                    ctrl.ForeColor = appColors.lightLightGrayText;
                }
            }

            // Helper.invoiceAndfactorTexts is read as '|'-separated "Department: caption" entries.
            // Nothing is changed unless there are at least two entries, so a single entry without
            // a '|' is ignored.
            string[] invoiceAndFactorTextEntries = Helper.invoiceAndfactorTexts.Split('|');
            if (invoiceAndFactorTextEntries.Length > 1)
            {
                // An entry is kept only when it splits on ':' into exactly two parts. For example,
                // "Invoices: Bill Now|Factoring: Send Batch" sets the create button to "Bill Now"
                // and the factor button to "Send Batch". A caption that itself contains ':' is
                // dropped. When several entries share a department, the first one wins.
                List<string> invTexts = invoiceAndFactorTextEntries.Select(str => new { str, parts = str.Split(':') }).Select(a => new { a, dept = a.parts[0].Trim() }).Where(a => a.a.parts.Length == 2).Where(a => a.dept == "Invoices").Select(a => a.a.parts[1].Trim()).ToList();
                List<string> facTexts = invoiceAndFactorTextEntries.Select(str => new { str, parts = str.Split(':') }).Select(a => new { a, dept = a.parts[0].Trim() }).Where(a => a.a.parts.Length == 2).Where(a => a.dept == "Factoring").Select(a => a.a.parts[1].Trim()).ToList();
                if (invTexts.Count > 0) btnCreateNewInvoices.Text = invTexts[0];
                if (facTexts.Count > 0) btnFactorNewInvoices.Text = facTexts[0];
            }

            // Both buttons are given the same size, placed at a fixed x of 1481, and stacked 1
            // pixel apart, with the top button 5 pixels above the Notes button.
            btnCreateNewInvoices.Size = btnFactorNewInvoices.Size = new Size(215, 60);
            int buttonsTop = btnFactoringAndBrokerPmtsNotes.Top;
            btnCreateNewInvoices.Location = new Point(1481, buttonsTop - 5);
            btnFactorNewInvoices.Location = new Point(btnCreateNewInvoices.Left, buttonsTop - 5 + btnCreateNewInvoices.Height + 1);

            // After a 250 ms pause this clears TopMost, so the form first opens in front of other
            // windows and then behaves like a normal window. Load does not return until the pause
            // is over.
            BackgroundWorker pauseWorker = new BackgroundWorker();
            pauseWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
            {
                Thread.Sleep(250);
            };
            pauseWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
            {
                TopMost = false;
            };
            pauseWorker.RunWorkerAsync();
            while (pauseWorker.IsBusy) Application.DoEvents();
        }
        /// <summary>
        /// Decides which invoices to show. Only the first filter that applies is used, checked in
        /// this order: statement, load numbers, invoice numbers, factored date, invoiced date. The
        /// grid is filtered from factorDetails, while the summary totals come from the same
        /// selection in factors. The method then colors each row by the status colors of its
        /// invoice.
        /// </summary>
        private void getAndShowData(string statem, List<string> load_numbers = null, List<string> invoice_numbers = null, string factored_date = "", string invoiced_date = "")
        {
            List<invoices._type> invs_ = new List<invoices._type>();

            // A statement key that matches no row, such as the one
            // btnFactoringAndBrokerPmtsClearInvoices_Click passes, binds an empty table and clears
            // the grid.
            if (!string.IsNullOrWhiteSpace(statem))
            {
                dgvFactorAndBrokerPmtsFactoredInvoices.DataSource = new DataView(factorDetails, "LoadFactoringStatementAddress = '" + statem + "'", "", DataViewRowState.CurrentRows).ToTable();
                invs_ = factors.Where(a => a.LoadFactoringStatementAddress == statem).Select(a => a).ToList();
            }
            else if (load_numbers != null)
            {
                // The numbers are joined into an IN list. For example, ["A1","B2"] becomes
                // LoadNumber IN('A1','B2'), and an empty list becomes IN('') and matches only rows
                // whose load number is empty.
                dgvFactorAndBrokerPmtsFactoredInvoices.DataSource = new DataView(factorDetails, "LoadNumber IN('" + string.Join("','", load_numbers) + "')", "", DataViewRowState.CurrentRows).ToTable();
                invs_ = factors.Where(a => load_numbers.Contains(a.LoadNumber)).Select(a => a).ToList();
            }
            else if (invoice_numbers != null)
            {
                dgvFactorAndBrokerPmtsFactoredInvoices.DataSource = new DataView(factorDetails, "LoadInvoiceNumber IN('" + string.Join("','", invoice_numbers) + "')", "", DataViewRowState.CurrentRows).ToTable();
                invs_ = factors.Where(a => invoice_numbers.Contains(a.LoadInvoiceNumber)).Select(a => a).ToList();
            }
            else if (!string.IsNullOrWhiteSpace(factored_date))
            {
                // A date that cannot be parsed, or that is not later than 1 January 2000, leaves
                // the grid as it was, while the summary below is built from an empty list and
                // shows zero.
                DateTime asOf;
                if (DateTime.TryParse(factored_date, out asOf))
                {
                    string fD = asOf.ToString("yyyy-MM-dd");
                    // The DataView compares against the date as "yyyy-MM-dd" text, but the LINQ
                    // side compares the full DateTime. A factored date that carries a time of day
                    // can therefore appear in one side and not the other.
                    if (asOf > new DateTime(2000, 1, 1))
                    {
                        dgvFactorAndBrokerPmtsFactoredInvoices.DataSource = new DataView(factorDetails, "LoadFactoredDate = '" + fD + "'", "", DataViewRowState.CurrentRows).ToTable();
                        invs_ = factors.Where(a => a.LoadFactoredDate == asOf).Select(a => a).ToList();
                    }
                }
            }
            else if (!string.IsNullOrWhiteSpace(invoiced_date))
            {
                DateTime asOf;
                if (DateTime.TryParse(invoiced_date, out asOf))
                {
                    string fD = asOf.ToString("yyyy-MM-dd");
                    if (asOf > new DateTime(2000, 1, 1))
                    {
                        dgvFactorAndBrokerPmtsFactoredInvoices.DataSource = new DataView(factorDetails, "LoadInvoiceDate = '" + fD + "'", "", DataViewRowState.CurrentRows).ToTable();
                        invs_ = factors.Where(a => a.LoadInvoiceDate == asOf).Select(a => a).ToList();
                    }
                }
            }

            // The values must be in the same order as the dttSummary columns. The two receivables
            // are worked out per invoice and then added up: Factored − (Received From Factoring +
            // Fee + Reserve), and Factored − Received From Broker. For example, factored 1000 with
            // receipt 900, fee 30 and reserve 70 leaves 0 on the factor side, and a broker receipt
            // of 600 leaves 400 on the broker side.
            List<object> summaryRow = new List<object> {
                invs_.Count(),
                invs_.Sum(a => a.LoadInvoiceAmount),
                invs_.Sum(a => a.LoadFactoredAmount),
                invs_.Sum(a => a.LoadFactoredAmountFee),
                invs_.Sum(a => a.LoadFactoredAmountReceipt),
                invs_.Sum(a => a.LoadBrokerAmountReceipt),
                invs_.Sum(a => a.LoadReserveAmountReceipt),
                invs_.Sum(a => a.LoadFactoredAmount - (a.LoadFactoredAmountReceipt + a.LoadFactoredAmountFee + a.LoadReserveAmountReceipt)),
                invs_.Sum(a => a.LoadFactoredAmount - a.LoadBrokerAmountReceipt),
            };

            // Clone copies only the columns, so the summary table always holds just this new row.
            dttSummary = dttSummary.Clone();
            dttSummary.Rows.Add(summaryRow.ToArray());

            // The row styling happens after the DataSource is set, because it addresses the grid's
            // cells by column name.
            foreach (DataGridViewRow drow in dgvFactorAndBrokerPmtsFactoredInvoices.Rows)
            {
                if (drow.IsNewRow) continue;

                // Each grid row is matched back to its factors entry by LoadID. If several entries
                // share a LoadID, the first one decides the colors, and a row with no match keeps
                // the default styling.
                List<invoices._type> matchingInvoices = factors.Where(a => a.LoadID == drow.Cells["LoadID"].Value.ToString()).Select(a => a).ToList();
                if (matchingInvoices.Count > 0)
                {
                    invoices._type invoice = matchingInvoices[0];
                    drow.Cells["factorAndBrokerString"].Style.BackColor = invoice.factorAndBrokerColor;

                    drow.Cells["LoadBrokerAmountReceipt"].Style.BackColor = invoice.brokerColor;
                    // A red background gets the light text color so the amount stays readable. Any
                    // other background keeps the grid's default text color.
                    drow.Cells["LoadBrokerAmountReceipt"].Style.ForeColor = (invoice.brokerColor == Color.Red ? appColors.lightLightGrayText : dgvFactorAndBrokerPmtsFactoredInvoices.DefaultCellStyle.ForeColor);

                    drow.Cells["LoadBrokerAmountReceiptDate"].Style.BackColor = invoice.brokerColor;
                    drow.Cells["LoadBrokerAmountReceiptDate"].Style.ForeColor = (invoice.brokerColor == Color.Red ? appColors.lightLightGrayText : dgvFactorAndBrokerPmtsFactoredInvoices.DefaultCellStyle.ForeColor);

                    drow.Cells["LoadFactoredAmountReceipt"].Style.BackColor = invoice.factorColor;
                    drow.Cells["LoadFactoredAmountReceipt"].Style.ForeColor = (invoice.factorColor == Color.Red ? appColors.lightLightGrayText : dgvFactorAndBrokerPmtsFactoredInvoices.DefaultCellStyle.ForeColor);

                    drow.Cells["LoadFactoredAmountReceiptDate"].Style.BackColor = invoice.factorColor;
                    drow.Cells["LoadFactoredAmountReceiptDate"].Style.ForeColor = (invoice.factorColor == Color.Red ? appColors.lightLightGrayText : dgvFactorAndBrokerPmtsFactoredInvoices.DefaultCellStyle.ForeColor);

                    drow.Cells["LoadFactoredAmountFee"].Style.BackColor = invoice.factorColor;
                    drow.Cells["LoadFactoredAmountFee"].Style.ForeColor = (invoice.factorColor == Color.Red ? appColors.lightLightGrayText : dgvFactorAndBrokerPmtsFactoredInvoices.DefaultCellStyle.ForeColor);

                    // Date cells whose text contains "0001", which is how an unset DateTime
                    // prints, are emptied so the grid shows a blank instead of that default date.
                    if (drow.Cells["LoadInvoiceDate"].Value.ToString().Contains("0001")) drow.Cells["LoadInvoiceDate"].Value = DBNull.Value;
                    if (drow.Cells["LoadFactoredDate"].Value.ToString().Contains("0001")) drow.Cells["LoadFactoredDate"].Value = DBNull.Value;
                    if (drow.Cells["LoadFactoredAmountReceiptDate"].Value.ToString().Contains("0001")) drow.Cells["LoadFactoredAmountReceiptDate"].Value = DBNull.Value;
                    if (drow.Cells["LoadBrokerAmountReceiptDate"].Value.ToString().Contains("0001")) drow.Cells["LoadBrokerAmountReceiptDate"].Value = DBNull.Value;
                    if (drow.Cells["LoadReserveAmountReceiptDate"].Value.ToString().Contains("0001")) drow.Cells["LoadReserveAmountReceiptDate"].Value = DBNull.Value;
                }
            }

            // Rebound after the row styling, so the summary always reflects the last filter that
            // was applied.
            dgvFactoringSummary.DataSource = dttSummary;

            dgvFactorAndBrokerPmtsFactoredInvoices.ClearSelection();
            dgvFactoringSummary.ClearSelection();
        }
        /// <summary>
        /// Clicking a date shows that date's statement, using the hidden DocName value of the
        /// clicked row as the key.
        /// </summary>
        private void dgvFactorDates_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvFactorDates.Rows[e.RowIndex].IsNewRow)
            {
                string statem = dgvFactorDates["DocName", e.RowIndex].Value.ToString();
                getAndShowData(statem);
            }
        }

        private void tabControlFactoringFunctions_Selected(object sender, TabControlEventArgs e)
        {
        }
        /// <summary>
        /// Runs on any click in the main grid. It records the current row's load number, opens
        /// notes when the Notes column was clicked, and fills the four detail grids on the edit tab
        /// from the shared master tables. Nothing is filled when the load is not found in
        /// Helper.master_Loads.
        /// </summary>
        private void dgvFactorAndBrokerPmtsFactoredInvoices_Click(object sender, EventArgs e)
        {
            if (dgvFactorAndBrokerPmtsFactoredInvoices.CurrentCell != null)
            {
                if (dgvFactorAndBrokerPmtsFactoredInvoices.CurrentCell.ColumnIndex > -1 && dgvFactorAndBrokerPmtsFactoredInvoices.CurrentCell.RowIndex > -1)
                {
                    int col_index = dgvFactorAndBrokerPmtsFactoredInvoices.CurrentCell.ColumnIndex;
                    int rowIndex = dgvFactorAndBrokerPmtsFactoredInvoices.CurrentCell.RowIndex;

                    if (!dgvFactorAndBrokerPmtsFactoredInvoices.Rows[rowIndex].IsNewRow)
                    {
                        // Stored in the field so that btnSendTextMessage_Click can use the last
                        // load clicked.
                        load_number = dgvFactorAndBrokerPmtsFactoredInvoices["LoadNumber", rowIndex].Value.ToString();
                        // Clicking the Notes column opens the notes first, and the detail grids
                        // are still refreshed afterwards.
                        if (dgvFactorAndBrokerPmtsFactoredInvoices.Columns[col_index].Name == "Notes" && load_number != "")
                        {
                            enterNotes.displayNotesStatic(Dept.FACTORING_STATEMENT_DOCUMENTS, load_number, Helper.master_Notes);
                        }

                        DataTable dtT = new DataTable();

                        // These are the shared Helper tables themselves, not copies, so the
                        // Full_Name columns added below stay on them for the rest of the program.
                        DataTable dtLoad = Helper.master_Loads;
                        DataTable dtDriver = Helper.master_Drivers;
                        DataTable dtDisp = Helper.master_Dispatchers;
                        DataTable dtOwner = Helper.master_Owners;
                        DataTable dtDoc = Helper.master_LoadDocuments;

                        // Each expression column is added only once. Checking first stops a second
                        // click from adding a duplicate column, which DataTable would refuse.
                        if (!dtDisp.Columns.Contains("Full_Name")) dtDisp.Columns.Add("Full_Name", typeof(string), "sFirstName + ' ' + sLastName");
                        if (!dtOwner.Columns.Contains("Full_Name")) dtOwner.Columns.Add("Full_Name", typeof(string), "sFirstName + ' ' + sLastName");
                        if (!dtDriver.Columns.Contains("Full_Name")) dtDriver.Columns.Add("Full_Name", typeof(string), "FullName");

                        DataTable dtStops = new DataTable();
                        DataTable dtAmounts = new DataTable();
                        DataTable dtPeople = new DataTable();
                        DataTable dtDocsAttached = new DataTable();

                        dtStops.Columns.Add("Stop", typeof(string));
                        dtStops.Columns.Add("Stop_Address", typeof(string));
                        dtStops.Columns.Add("Stop_Date", typeof(string));
                        dtStops.Columns.Add("Stop_Time", typeof(string));

                        dtAmounts.Columns.Add("Title", typeof(string));
                        dtAmounts.Columns.Add("Amount", typeof(double));

                        dtPeople.Columns.Add("Department", typeof(string));
                        dtPeople.Columns.Add("Number", typeof(string));
                        dtPeople.Columns.Add("Name", typeof(string));
                        dtPeople.Columns.Add("Phone", typeof(string));
                        dtPeople.Columns.Add("Email", typeof(string));

                        dtDocsAttached.Columns.Add("Title", typeof(string));
                        dtDocsAttached.Columns.Add("Date", typeof(string));
                        dtDocsAttached.Columns.Add("Doc_Name", typeof(string));

                        // The detail tables are filled only if the load is present in the master
                        // loads table. Otherwise the four detail grids keep what they showed
                        // before.
                        DataRow[] drr = dtLoad.Select("LoadNumber = '" + load_number + "'");
                        DataRow drLoad = null;
                        if (drr.Count() > 0)
                        {
                            drLoad = drr[0];

                            // Checks stops 1 to 12 and keeps only those whose address column is
                            // not blank. Each kept stop must have a date and a time that
                            // DateTime.Parse can read, or the click throws.
                            for (int i = 1; i < 13; i++)
                            {
                                if (!string.IsNullOrWhiteSpace(drLoad[string.Format("Stop{0}", i)].ToString()))
                                {
                                    dtStops.Rows.Add(new object[] {
                                    i,
                                    drLoad[string.Format("Stop{0}", i)].ToString(),
                                    DateTime.Parse(drLoad[string.Format("Stop{0}_Date", i)].ToString()).ToString("MM/dd/yyyy"),
                                    DateTime.Parse(drLoad[string.Format("Stop{0}_Time", i)].ToString()).ToString("hh:mm tt"),
                                });
                                }
                            }

                            // A blank or unreadable amount is taken as 0, so the amounts grid
                            // always has its four fixed rows.
                            double loadAmount = 0, loadLumper = 0, loadDetention = 0, loadTONU = 0, LoadOther1 = 0;
                            double.TryParse(string.IsNullOrWhiteSpace(drLoad["LoadAmount"].ToString()) ? "0" : drLoad["LoadAmount"].ToString(), out loadAmount);
                            double.TryParse(string.IsNullOrWhiteSpace(drLoad["LoadLumper"].ToString()) ? "0" : drLoad["LoadLumper"].ToString(), out loadLumper);
                            double.TryParse(string.IsNullOrWhiteSpace(drLoad["LoadDetention"].ToString()) ? "0" : drLoad["LoadDetention"].ToString(), out loadDetention);
                            double.TryParse(string.IsNullOrWhiteSpace(drLoad["LoadTONU"].ToString()) ? "0" : drLoad["LoadTONU"].ToString(), out loadTONU);
                            double.TryParse(string.IsNullOrWhiteSpace(drLoad["LoadOther1"].ToString()) ? "0" : drLoad["LoadOther1"].ToString(), out LoadOther1);

                            dtAmounts.Rows.Add(new object[] { "Amount", loadAmount });
                            dtAmounts.Rows.Add(new object[] { "Lumper", loadLumper });
                            dtAmounts.Rows.Add(new object[] { "Detention", loadDetention });
                            dtAmounts.Rows.Add(new object[] { "TONU", loadTONU });
                            // The extra charge is listed only when it has a title, and that title
                            // is used as the row's label.
                            if (!string.IsNullOrWhiteSpace(drLoad["LoadOtherTitle1"].ToString()))
                                dtAmounts.Rows.Add(new object[] { drLoad["LoadOtherTitle1"].ToString(), LoadOther1 });

                            string loadDispatcherNumber = drLoad["LoadDispatcher"].ToString();
                            string loadDriver1Number = drLoad["LoadDriver1"].ToString();
                            string loadDriver2Number = drLoad["LoadDriver2"].ToString();
                            string loadBroker = drLoad["LoadBroker"].ToString();

                            string chk_loadOwnerOperatorNumber = "";
                            string personName = "", personPhone = "", personEmail = "";

                            // When the dispatcher is not found, a row is still added with blank
                            // name and phone. The email is always blank for dispatchers, because
                            // the lookup never sets it.
                            DataRow[] drDisWho = dtDisp.Select("sStaffNumber = '" + loadDispatcherNumber + "'");
                            if (drDisWho.Count() > 0)
                            {
                                personName = drDisWho[0]["Full_Name"].ToString();
                                personPhone = drDisWho[0]["sPhone"].ToString();
                            }
                            // People rows are added in a fixed order: Dispatcher at index 0,
                            // Driver1 at index 1, Driver2, then Owner. btnSendTextMessage_Click
                            // reads row index 1.
                            dtPeople.Rows.Add(new object[] { "Dispatcher", loadDispatcherNumber, personName, personPhone, personEmail });

                            DataRow[] drDriver1Who = dtDriver.Select("DriverNumber = '" + loadDriver1Number + "'");
                            personName = "";
                            personEmail = personPhone = personName;
                            if (drDriver1Who.Count() > 0)
                            {
                                personName = drDriver1Who[0]["Full_Name"].ToString();
                                personPhone = drDriver1Who[0]["CellPhone"].ToString();
                                personEmail = drDriver1Who[0]["EmailAddress"].ToString();
                            }
                            dtPeople.Rows.Add(new object[] { "Driver1", loadDriver1Number, personName, personPhone, personEmail });

                            DataRow[] drDriver2Who = dtDriver.Select("DriverNumber = '" + loadDriver2Number + "'");
                            personName = "";
                            personEmail = personPhone = personName;
                            if (drDriver2Who.Count() > 0)
                            {
                                personName = drDriver2Who[0]["Full_Name"].ToString();
                                personPhone = drDriver2Who[0]["CellPhone"].ToString();
                                personEmail = drDriver2Who[0]["EmailAddress"].ToString();
                            }
                            dtPeople.Rows.Add(new object[] { "Driver2", loadDriver2Number, personName, personPhone, personEmail });

                            try
                            {
                                // The owner is looked up by chk_loadOwnerOperatorNumber as set
                                // above. Any error in this block is swallowed, so the owner row
                                // may be missing while the other people rows remain.
                                if (dtOwner != null)
                                {
                                    DataRow[] drOwnWho = dtOwner.Select("sStaffNumber = '" + chk_loadOwnerOperatorNumber + "'");
                                    personName = "";
                                    personEmail = personPhone = personName;
                                    if (drOwnWho.Count() > 0)
                                    {
                                        personName = drOwnWho[0]["sFirstName"].ToString() + " " + drOwnWho[0]["sLastName"].ToString();
                                        personPhone = drOwnWho[0]["sPhone"].ToString();
                                        personEmail = drOwnWho[0]["sEmail"].ToString();
                                    }
                                    dtPeople.Rows.Add(new object[] { "Owner", chk_loadOwnerOperatorNumber, personName, personPhone, personEmail });
                                }
                            }
                            catch { }

                            // The attached documents are listed sorted by title. Doc_Name is kept
                            // so that dgvFactorDocuments_CellContentClick can find the file.
                            DataRow[] drDocs = dtDoc.Select("LoadNumber = '" + load_number + "'", "Doc_Title ASC");
                            foreach (DataRow docRow in drDocs)
                            {
                                dtDocsAttached.Rows.Add(new object[] { docRow["Doc_Title"].ToString(), docRow["Doc_Date"].ToString(), docRow["Doc_Name"].ToString() });
                            }

                            lblFactorSelectedBrokerName.Text = loadBroker == null ? "" : loadBroker;

                            dgvFactorAmounts.DataSource = dtAmounts;
                            dgvFactorStops.DataSource = dtStops;
                            dgvFactorPeople.DataSource = dtPeople;
                            dgvFactorDocuments.DataSource = dtDocsAttached;

                            // These column settings need the DataSource to be bound first, because
                            // the columns are created when it is bound.
                            dgvFactorDocuments.Columns["Doc_Name"].Visible = false;

                            dgvFactorAmounts.Columns["Amount"].DefaultCellStyle.Format = "C2";
                            dgvFactorAmounts.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                            // Gives all four detail grids the same styling and clears their
                            // default selection.
                            List<DataGridView> dgvList = new List<DataGridView>() { dgvFactorAmounts, dgvFactorStops, dgvFactorPeople, dgvFactorDocuments };
                            foreach (DataGridView dgv in dgvList)
                            {
                                dgv.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
                                dgv.RowHeadersVisible = false;
                                dgv.EnableHeadersVisualStyles = false;
                                dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.LightSlateGray;
                                dgv.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
                                dgv.BackgroundColor = appColors.inputs_BackColor;
                                dgv.GridColor = appColors.borderColor();
                                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                                dgv.AllowUserToAddRows = false;
                                dgv.ClearSelection();
                            }

                            // The header shows the number of stops, so two stops read
                            // "Stop_Address   (2)".
                            dgvFactorStops.Columns["Stop_Address"].HeaderText = string.Format("Stop_Address   ({0})", dtStops.Rows.Count);

                            dgvFactorAmounts.Columns["Amount"].FillWeight = 91;
                            dgvFactorAmounts.Columns["Title"].FillWeight = 86;

                            dgvFactorStops.Columns["Stop"].FillWeight = 45;
                            dgvFactorStops.Columns["Stop_Address"].FillWeight = 299;
                            dgvFactorStops.Columns["Stop_Date"].FillWeight = 84;
                            dgvFactorStops.Columns["Stop_Time"].FillWeight = 85;

                            dgvFactorPeople.Columns["Department"].FillWeight = 76;
                            dgvFactorPeople.Columns["Number"].FillWeight = 72;
                            dgvFactorPeople.Columns["Name"].FillWeight = 154;
                            dgvFactorPeople.Columns["Phone"].FillWeight = 87;
                            dgvFactorPeople.Columns["Email"].FillWeight = 122;

                            dgvFactorDocuments.Columns["Title"].FillWeight = 85;
                            dgvFactorDocuments.Columns["Date"].FillWeight = 119;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clicking a cell's content opens the load editor for that row. The load number is placed
        /// in Helper.load_number_for_edit before the editor is created.
        /// </summary>
        private void dgvFactorAndBrokerPmtsFactoredInvoices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && !dgvFactorAndBrokerPmtsFactoredInvoices.Rows[e.RowIndex].IsNewRow)
            {
                // This shared value is how the chosen load reaches frmEditLoad; the editor is
                // constructed with null.
                Helper.load_number_for_edit = dgvFactorAndBrokerPmtsFactoredInvoices["LoadNumber", e.RowIndex].Value.ToString();
                showAlert.getProcessingCounter("LOAD EDITOR", "Opening, please wait...", 1000);

                frmEditLoad ce = new frmEditLoad(null);

                try
                {
                    // An error while showing the editor is swallowed, and the processing counter
                    // below is still cleared.
                    ce.Show();
                }
                catch { }

                showAlert.getProcessingCounter("", "");
            }
        }

        /// <summary>
        /// Opens the text-message form with a subject and body already filled in for the load last
        /// clicked in the main grid.
        /// </summary>
        private void btnSendTextMessage_Click(object sender, EventArgs e)
        {
            string number = "";
            if (dgvFactorPeople != null)
                if (dgvFactorPeople.Rows != null)
                    if (dgvFactorPeople.Rows.Count > 1)
                    {
                        number = dgvFactorPeople["Phone", 1].Value.ToString() + " " + dgvFactorPeople["Name", 1].Value.ToString();
                    }
            // The message is handed over through a static field on frmTextMessages, so it must be
            // set before the form is created.
            frmTextMessages.textMsg = new emailsSent()
            {
                subject = "Load Number: " + load_number,
                bodyMessage = "Please send a clearer BOL",
                LoadNumber = load_number
            };
            frmTextMessages frm = new frmTextMessages();
            frm.Show();
        }
        private void btnFactoringAndBrokerPmtsExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the invoice form between a one-second processing notice and the call that clears
        /// it.
        /// </summary>
        private void btnCreateNewInvoices_Click(object sender, EventArgs e)
        {
            showAlert.getProcessingCounter("INVOICE PROCESSOR", "Opening, please wait...", 1000);

            frmInvoices frm = new frmInvoices();
            frm.Show();

            showAlert.getProcessingCounter("", "");
        }

        /// <summary>
        /// Asks for a typed confirmation, then builds a new factoring package on a worker thread
        /// while the button shows that factoring is in progress. The finally block always restores
        /// the button's colors and sets Helper.updateLoadsNow to "Yes", whether or not the package
        /// was built.
        /// </summary>
        private void btnFactorNewInvoices_Click(object sender, EventArgs e)
        {
            // confirmAction returns "Yes" only when the confirmation succeeds. Any other result
            // leaves the method before anything changes.
            string response_ = validateActions.confirmAction("FACTOR", "SUBMITTING INVOICES FOR FACTORING", "To factor invoices, please enter 'FACTOR' below", "Type 'FACTOR' here, to proceed", "", "");

            if (response_ != "Yes") return;

            // The original colors are saved so that the finally block can put them back.
            Color color_ = btnFactorNewInvoices.ForeColor;
            Color backColor_ = btnFactorNewInvoices.BackColor;

            protectFiles.mcGet("");

            try
            {
                showAlert.getProcessingCounter("Factoring", "Currently Factoring...");
                btnFactorNewInvoices.Text = "Factoring...";
                btnFactorNewInvoices.ForeColor = Color.Yellow;

                // The 300 ms pause lets the "Factoring..." caption and yellow text repaint before
                // the long job starts, because the DoEvents loop keeps processing paint messages.
                BackgroundWorker paintWorker = new BackgroundWorker();
                paintWorker.DoWork += delegate (object sb, DoWorkEventArgs eeb)
                {
                    Thread.Sleep(300);
                };
                paintWorker.RunWorkerCompleted += delegate (object sb, RunWorkerCompletedEventArgs eeb)
                {
                    btnFactorNewInvoices.Enabled = false;
                };
                paintWorker.RunWorkerAsync();
                while (paintWorker.IsBusy) { Application.DoEvents(); }

                btnFactorNewInvoices.Enabled = false;

                string creatFact = "";
                // The package is built off the UI thread, while the loop below keeps the window
                // responsive. The method waits here until createFactoringPackageNew returns.
                BackgroundWorker pauseWorker = new BackgroundWorker();
                pauseWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                {
                    creatFact = invoices.createFactoringPackage.createFactoringPackageNew();
                };
                pauseWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                {
                };
                pauseWorker.RunWorkerAsync();
                while (pauseWorker.IsBusy) { Application.DoEvents(); }
            }
            catch
            {

            }
            finally
            {
                // The button is enabled again and reads "Factoring Complete" even when the work
                // above threw, because the exception is swallowed.
                btnFactorNewInvoices.Enabled = true;
                btnFactorNewInvoices.Text = "Factoring Complete";
                btnFactorNewInvoices.ForeColor = color_;
                btnFactorNewInvoices.BackColor = backColor_;

                frmProcessCounter.processingStatement = "";
                // The flag is set in the finally block, so it is raised on every path once the
                // confirmation has passed.
                Helper.updateLoadsNow = "Yes";
            }
        }

        /// <summary>
        /// Resubmits every invoice shown in the main grid. Invoices with a factored amount above
        /// zero are sent again for factoring. If there are none, the invoices with an invoice
        /// amount above zero are sent instead under a direct-billing notice. Both buttons that call
        /// this handler are disabled while it runs.
        /// </summary>
        private void btnResendDisplayedInvoicesForFactoring_Click(object sender, EventArgs e)
        {
            // The typed word is "YES", but the check below compares the returned answer with
            // "Yes", so the returned answer is a status value and not the typed text.
            var d = showAlert.confirmActionWithResponseData("YES", "RE-SUBMITTING INVOICES FOR FACTORING", "To re-submit invoices, please enter 'YES' below", "Type 'YES' here, to proceed", "", "");
            string response_ = d.answer_;

            if (response_ != "Yes") return;

            // TopMost is turned off during the long job so the processing notice and other windows
            // can appear above the form. It is set back to true in the finally block.
            this.TopMost = false;
            try
            {
                btnResendDisplayedInvoicesForFactoring.Enabled = false;
                btnResendDisplayedInvoicesForFactoring2.Enabled = false;

                // This cast needs the grid to be bound to a DataTable, which getAndShowData always
                // does when it binds. If the grid was never bound, the resulting exception is
                // caught below.
                DataTable dt = (DataTable)dgvFactorAndBrokerPmtsFactoredInvoices.DataSource;
                if (dt.Rows.Count > 0)
                {
                    // For example, three shown rows with factored amounts 500, 0 and 250 give a
                    // list of two invoices and the caption "Re-Factoring 2 Invoices". One invoice
                    // gives "Invoice" with no "s".
                    List<string> reFactorInvoiceList = dt.AsEnumerable().Where(dr => format.toDouble_string(dr["LoadFactoredAmount"].ToString()) > 0).Select(dr => dr["LoadInvoiceNumber"].ToString()).ToList();
                    if (reFactorInvoiceList.Count > 0)
                        showAlert.getProcessingCounter("Re-Factoring " + reFactorInvoiceList.Count + " Invoice" + (reFactorInvoiceList.Count == 1 ? "" : "s") + "", "Currently Factoring, please wait...", 500);
                    else
                    {
                        // This fallback runs only when no shown row has been factored, so a grid
                        // that mixes factored and unfactored invoices resends only the factored
                        // ones.
                        reFactorInvoiceList = dt.AsEnumerable().Where(dr => format.toDouble_string(dr["LoadInvoiceAmount"].ToString()) > 0).Select(dr => dr["LoadInvoiceNumber"].ToString()).ToList();
                        showAlert.getProcessingCounter("Direct Billing " + reFactorInvoiceList.Count + " Invoice" + (reFactorInvoiceList.Count == 1 ? "" : "s") + "", "Currently Billing, please wait...", 500);
                    }

                    string reFact = "";
                    // createFactoringPackageReFactor is called with null as its first argument and
                    // the collected invoice numbers, and it runs on a worker thread while the
                    // window stays responsive.
                    BackgroundWorker pauseWorker = new BackgroundWorker();
                    pauseWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                    {
                        reFact = invoices.createFactoringPackage.createFactoringPackageReFactor(null, reFactorInvoiceList);
                    };
                    pauseWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                    {
                    };
                    pauseWorker.RunWorkerAsync();
                    while (pauseWorker.IsBusy) { Application.DoEvents(); }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                btnResendDisplayedInvoicesForFactoring.Enabled = true;
                btnResendDisplayedInvoicesForFactoring2.Enabled = true;
                showAlert.getProcessingCounter("", "");
                // Turns TopMost back on, even though Load cleared it earlier, so the form stays in
                // front after any resend.
                this.TopMost = true;
            }
        }
        /// <summary>
        /// Opens a document from the detail tab. It strips the carrier prefix from the stored name,
        /// downloads the file if it is not already on disk, and works out a title and an id from
        /// the file name before handing it to the document viewer.
        /// </summary>
        private void dgvFactorDocuments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgvFactorDocuments.Rows[e.RowIndex].IsNewRow)
            {
                string doc_docName = dgvFactorDocuments["Doc_Name", e.RowIndex].Value.ToString();

                // When the stored name starts with the carrier value followed by "-1001-", that
                // prefix is removed. Any other name is used as it stands.
                string rem = Helper.carrier.Item1 + "-1001-";
                string file = doc_docName.Substring(0, rem.Length) == rem ? doc_docName.Substring(rem.Length) : doc_docName;

                string path = Helper.doc_Destination + "/1001/" + file;

                // The download is done by constructing ftp_Download_Doc. Its result is not checked
                // before the path is shown.
                if (!File.Exists(path))
                {
                    ftp_Download_Doc ftp = new ftp_Download_Doc(file, Dept.LOAD_DOCUMENTS);
                }

                string title_ = "Confirmation";
                // The id is the part of the file name from character 18 up to, but not including,
                // the last hyphen, so the name must be longer than 18 characters with its last
                // hyphen after that point.
                string idNumber = file.Substring(18, (file.LastIndexOf('-') - 18));
                string deptName_ = "Load";

                // Any name containing "invoice", in any letter case, is shown as an invoice. Any
                // other name takes as its title the text from the last hyphen onward, with ".pdf"
                // or ".PDF" removed.
                if (file.ToLower().Contains("invoice"))
                {
                    title_ = "Invoice";
                    deptName_ = "Invoice";
                }
                else
                {
                    title_ = file.Substring(file.LastIndexOf('-')).Replace(".pdf", "").Replace(".PDF", "");
                }

                // The viewer is set up to offer a delete button and no document selection
                // controls.
                ManageDocuments.documentDisplaySetup display = new ManageDocuments.documentDisplaySetup()
                {
                    file_path = path,
                    deptName = deptName_,
                    deptNumber = Dept.LOAD_DOCUMENTS,
                    showDeleteButton = "Yes",
                    showDocSelectionControls = "No",
                    id_number = idNumber,
                    docTitle = title_
                };

                try
                {
                    ELNEBEX.BusinessLogic.formats.ManageDocuments.getNewDocument(display, "");
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Exports the main grid as it is currently filtered, under the name "InvoicesFactored".
        /// </summary>
        private void btnFactorSaveAsExcel_Click(object sender, EventArgs e)
        {
            ManageDocuments.saveAsExcel(dgvFactorAndBrokerPmtsFactoredInvoices, "InvoicesFactored", null);
        }
        /// <summary>
        /// Opens notes for one load. It uses the first selected row; if no whole row is selected,
        /// it uses the row of the first selected cell. Nothing opens when nothing is selected, and
        /// any error is swallowed.
        /// </summary>
        private void btnFactoringAndBrokerPmtsNotes_Click(object sender, EventArgs e)
        {
            try
            {
                string load = "";
                // With the grid's default cell selection, SelectedRows is usually empty, so the
                // selected-cell branch below is the one that normally runs.
                DataGridViewSelectedRowCollection selectedRows = dgvFactorAndBrokerPmtsFactoredInvoices.SelectedRows;
                if (selectedRows.Count > 0)
                    load = selectedRows[0].Cells["LoadNumber"].Value.ToString();
                else if (dgvFactorAndBrokerPmtsFactoredInvoices.SelectedCells.Count > 0)
                {
                    int rowInd = dgvFactorAndBrokerPmtsFactoredInvoices.SelectedCells[0].RowIndex;
                    load = dgvFactorAndBrokerPmtsFactoredInvoices["LoadNumber", rowInd].Value.ToString();
                }

                if (load != "")
                    enterNotes.displayNotesStatic(Dept.FACTORING_STATEMENT_DOCUMENTS, load, Helper.master_Notes);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Turns free text into a list of ids. Separators are whitespace, tabs, newlines and
        /// commas; hyphens stay inside an id. The text comes from the TextBox if one is given,
        /// otherwise from the RichTextBox, otherwise it is empty.
        /// </summary>
        private List<string> loadListToQuery(TextBox srcTextBox = null, RichTextBox srcRichTextBox = null)
        {
            List<string> ids = new List<string>(); 

            string strToParse = "";
            if (srcTextBox != null)
                strToParse = srcTextBox.Text;
            else if (srcRichTextBox != null) 
            {
                strToParse = srcRichTextBox.Text;
            }

            // Keeps runs of uppercase letters, digits, whitespace, hyphens and commas. Any other
            // character, including lowercase letters, ends a run and is dropped. For example,
            // "A12, b34\nC-5" gives the runs "A12, " and "34\nC-5".
            MatchCollection mc = Regex.Matches(strToParse, @"[A-Z0-9\r\n\t\-\,\s]{1,}");
            string str2Parse = "";
            if (mc.Count > 0)
            {
                foreach (Match match in mc)
                {
                    str2Parse = str2Parse + match.Value + ",";
                }

                // The runs are joined with commas, and each group of commas and whitespace is
                // collapsed into one comma. Continuing the example, the result is
                // ["A12","34","C-5"]. Text made only of spaces gives a list holding one empty
                // string.
                ids = Regex.Replace(str2Parse.Trim(','), @"[\,\s\r\n\t]{1,}", ",").Trim(',').Split(',').ToList();
            }

            return ids;
        }
        /// <summary>
        /// Shows the loads or invoices typed in the box, read according to the radio buttons. When
        /// the box is empty, it shows the loads of the selected grid rows instead. It then displays
        /// a found/not-found notice that clears itself after 2 seconds, or 4 seconds when nothing
        /// was found.
        /// </summary>
        private void btnFactoringAndBrokerPmtsGetLoad_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();

            string loadsOrInvoices = "Load";
            labelLoadsOrInvoicesFoundNotice.Text = "";
            labelLoadsOrInvoicesFoundNotice.Visible = true;

            try
            {
                // The empty-box branch below only re-filters the grid to the loads already
                // selected in it.
                if (txtFactoringAndBrokerPmtsLoadNumber.Text != "")
                {
                    // The parsed ids are replaced in the invoice branch, but they are still used
                    // for the notice count when loads are chosen.
                    ids = loadListToQuery(txtFactoringAndBrokerPmtsLoadNumber, null);
                    if (radioButtonLoads.Checked == true)
                    {
                        labelLoadsOrInvoices.Text = "Enter the Load \nNumber(s) ==>>>";
                        getAndShowData("", ids);
                    }
                    else
                    {
                        // In invoice mode the text goes to ManageDocuments.PageRange with tabs,
                        // spaces and newlines replaced by commas, and its result is split on
                        // commas to get the invoice numbers.
                        var invoiceRange = ManageDocuments.PageRange(txtFactoringAndBrokerPmtsLoadNumber.Text.Replace("\t", ",").Replace(" ", ",").Replace("\n", ","));

                        loadsOrInvoices = "Invoice";
                        labelLoadsOrInvoices.Text = "Enter the Invoice \nNumber(s) ==>>>";
                        ids = invoiceRange.Split(',').ToList();
                        getAndShowData("", null, ids);
                    }

                    // The factoring receipt date picker is set to the first shown row's factored
                    // date, so that it is ready when a factoring receipt is entered.
                    if (dgvFactorAndBrokerPmtsFactoredInvoices.Rows.Count > 0 && dgvFactorAndBrokerPmtsFactoredInvoices["LoadFactoredDate", 0].Value != null)
                        dtpFactoringAndBrokerPmtsReceiptDateFactor.Value = format.toDateTime(dgvFactorAndBrokerPmtsFactoredInvoices["LoadFactoredDate", 0].Value.ToString());
                }
                else
                {
                    // Only whole selected rows count here. If only cells are selected, the list is
                    // empty and the grid is filtered with an empty IN list.
                    foreach (DataGridViewRow drow in dgvFactorAndBrokerPmtsFactoredInvoices.SelectedRows)
                    {
                        if (!drow.IsNewRow) ids.Add(drow.Cells["LoadNumber"].Value.ToString());
                    }

                    getAndShowData("", ids);
                }
            }
            catch
            {
            }
            finally
            {
                // The count shown is the number of grid rows, which can be higher than the number
                // of ids when several rows share one number. For example, five ids that match
                // three rows read "3 of 5 Loads were found...".
                int foundItems = dgvFactorAndBrokerPmtsFactoredInvoices.Rows.Count;
                if (dgvFactorAndBrokerPmtsFactoredInvoices.Rows.Count < 1)
                {
                    if (ids.Count > 1)
                        labelLoadsOrInvoicesFoundNotice.Text = string.Format("None of the {0} {1}s were found...\nTry selecting {2} instead", ids.Count, loadsOrInvoices, (loadsOrInvoices == "Load" ? "Invoices" : "Loads"));
                    else
                        labelLoadsOrInvoicesFoundNotice.Text = loadsOrInvoices + " was not found...\nTry selecting " + (loadsOrInvoices == "Load" ? "Invoices" : "Loads") + " instead";
                }
                else
                {
                    if (ids.Count == 1)
                        labelLoadsOrInvoicesFoundNotice.Text = string.Format("{0} of {1} {2} was found...", foundItems, ids.Count, loadsOrInvoices);
                    else
                        labelLoadsOrInvoicesFoundNotice.Text = string.Format("{0} of {1} {2}s were found...", foundItems, ids.Count, loadsOrInvoices);
                }

                // The notice stays up for 2 seconds, or 4 seconds when nothing was found, and is
                // then cleared. The DoEvents loop holds the handler until then while keeping the
                // window responsive.
                BackgroundWorker pauseWorker = new BackgroundWorker();
                pauseWorker.DoWork += delegate (object s, DoWorkEventArgs ee)
                {
                    if (foundItems < 1)
                    {
                        Thread.Sleep(4000);
                    }
                    else
                        Thread.Sleep(2000);
                };
                pauseWorker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs ee)
                {
                    labelLoadsOrInvoicesFoundNotice.Text = "";
                };
                pauseWorker.RunWorkerAsync();
                while (pauseWorker.IsBusy) { Application.DoEvents(); }
            }
        }

        /// <summary>
        /// Shows every load in the master table whose factored date lies between the two pickers,
        /// with both ends included, by passing those load numbers to getAndShowData.
        /// </summary>
        private void btnFactoringAndBrokerPmtsViewAllBalancesRange_Click(object sender, EventArgs e)
        {
            try
            {
                showAlert.getProcessingCounter("View All Balances By Date Range", "Getting balances, please wait...", 500);

                DataTable dt = Helper.master_Loads;
                // The pickers use the Short format, so their text parses to midnight. A factored
                // date that carries a later time on the end day falls outside the range.
                DateTime start_Date = DateTime.Parse(dtpFactoringAndBrokerPmtsViewAllBalancesRangeStart.Text);
                DateTime end_Date = DateTime.Parse(dtpFactoringAndBrokerPmtsViewAllBalancesRangeEnd.Text);
                // Unlike the Load list, this reads Helper.master_Loads, so the range covers every
                // load in the shared master table, and getAndShowData then keeps only those
                // present in factorDetails.
                List<string> loadNumsX = dt.AsEnumerable().Select(dt2 => new { dt2, factorDate = format.toDateTime(dt2["LoadFactoredDate"].ToString()) }).Where(a => a.factorDate >= start_Date && a.factorDate <= end_Date).Select(a => a.dt2["LoadNumber"].ToString()).ToList();
                getAndShowData("", loadNumsX);
            }
            finally
            {
                frmProcessCounter.processingStatement = "";
            }
        }

        /// <summary>
        /// Delegates to createInvoices.sendInvoiceFollowUpEmails with the fixed arguments 25 and
        /// 35.
        /// </summary>
        private void btnSendPmtReminder_Click(object sender, EventArgs e)
        {
            createInvoices.sendInvoiceFollowUpEmails(25, 35);
        }
        /// <summary>
        /// Passes every load number from the master table to getAndShowData, so the grid shows all
        /// factor records whose load appears there.
        /// </summary>
        private void btnFactoringAndBrokerPmtsViewAllBalances_Click(object sender, EventArgs e)
        {
            try
            {
                showAlert.getProcessingCounter("View All Balances", "Getting balances, please wait...", 500);

                DataTable dt = Helper.master_Loads;

                // For many loads this builds a long IN list for the DataView filter.
                List<string> loadNums = dt.AsEnumerable().Select(dt2 => dt2["LoadNumber"].ToString()).ToList();
                getAndShowData("", loadNums);
            }
            finally
            {
                frmProcessCounter.processingStatement = "";
            }
        }
        /// <summary>
        /// With rows selected, this deletes those prior uploads after a confirmation; with none
        /// selected, it just lists the uploads. It then styles the list grid. The Pmt_Date and
        /// Uploaded_Time values of each selected row are collected in matching order.
        /// </summary>
        private void btnAmazonPriorUploads_Click(object sender, EventArgs e)
        {
            List<string> paymentDates = new List<string>();
            List<string> uploadTimes = new List<string>();
            // Both lists stay empty when nothing is selected, and paymentDatesToView then only
            // reloads the grid.
            if (dgvAmazonPriorUploads.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow drow in dgvAmazonPriorUploads.SelectedRows)
                {
                    paymentDates.Add(drow.Cells["Pmt_Date"].Value.ToString());
                    uploadTimes.Add(drow.Cells["Uploaded_Time"].Value.ToString());
                }
            }

            // This also rebinds the grid, which creates the columns that the settings below refer
            // to.
            paymentDatesToView(paymentDates, uploadTimes);

            dgvAmazonPriorUploads.EnableHeadersVisualStyles = false;
            dgvAmazonPriorUploads.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10f, FontStyle.Regular);
            dgvAmazonPriorUploads.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
            dgvAmazonPriorUploads.DefaultCellStyle.Font = new Font(Helper.font_name, 9f, FontStyle.Regular);
            dgvAmazonPriorUploads.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The upload time gets twice the weight of each of the other two columns, because its
            // values are longer.
            dgvAmazonPriorUploads.Columns["Pmt_Date"].FillWeight = 100;
            dgvAmazonPriorUploads.Columns["Total_Pmt"].FillWeight = 100;
            dgvAmazonPriorUploads.Columns["Uploaded_Time"].FillWeight = 200;
            dgvAmazonPriorUploads.Columns["Total_Pmt"].DefaultCellStyle.Format = "C2";
            dgvAmazonPriorUploads.Columns["Total_Pmt"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            dgvAmazonPriorUploads.AllowUserToAddRows = false;

            dgvAmazonPriorUploads.ClearSelection();
        }
        /// <summary>
        /// When payment dates are given, asks for a typed confirmation, then recalculates the
        /// affected loads and deletes the selected uploads in one command. In every case except a
        /// declined confirmation, it reloads the list of uploads for the current carrier, grouped
        /// by upload time and newest first.
        /// </summary>
        private void paymentDatesToView(List<string> datesAffected = null, List<string> datesAffected_for_uploadTimes = null)
        {
            string dates = "";
            string dates_for_uploadTimes = "";
            string mcNumber = sqlText(Helper.carrier.Item1);

            // Only the first upload time is shown in the confirmation text, even when several
            // uploads are selected.
            if (datesAffected != null && datesAffected.Count > 0)
            {
                // If the confirmation is declined, the method returns before the grid is reloaded,
                // so the list keeps its current contents.
                string response = showAlert.confirmActionWithResponseData("DELETE", "DELETING AMAZON PAYMENTS PREVIOUSLY UPLOADED", "Deleting selected payments uploaded on " + datesAffected_for_uploadTimes[0] + "...", "Type 'DELETE' here, to proceed", "", "").answer_;
                if (response != "Yes") return;

                // Each date is reformatted as quoted "yyyy-MM-dd" text and joined with commas, and
                // the trailing comma is trimmed. Two selected rows therefore give two quoted
                // values separated by one comma.
                foreach (string date_ in datesAffected)
                {
                    dates = dates + "'" + DateTime.Parse(date_).ToString("yyyy-MM-dd") + "',";
                }
                dates = dates.Trim(',');

                // Upload times are quoted as "yyyy-MM-dd HH:mm:ss" so that they match the stored
                // submittedLocalTime values to the second.
                foreach (string date_ in datesAffected_for_uploadTimes)
                {
                    dates_for_uploadTimes = dates_for_uploadTimes + "'" + DateTime.Parse(date_).ToString("yyyy-MM-dd HH:mm:ss") + "',";
                }
                dates_for_uploadTimes = dates_for_uploadTimes.Trim(',');

                string q1 = "DELETE FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '" + mcNumber + "' AND Date IN(" + dates + ") AND submittedLocalTime IN(" + dates_for_uploadTimes + ")";
                // This runs before the delete in the same batch, so every load paid on those dates
                // is found, and LoadAmount and the broker receipt are recomputed from its payments
                // on those dates outside the selected uploads. A load with no other payment gets a
                // null SUM.
                string q = "UPDATE tblLoads1 SET LoadAmount = (SELECT SUM(pmtAmount) FROM tblBrokerFactoringPmtsMain WHERE MC_Number = LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Date IN(" + dates + ") AND submittedLocalTime NOT IN(" + dates_for_uploadTimes + ")), LoadBrokerAmountReceipt = LoadAmount, LoadBrokerAmountReceiptDate = (SELECT Date FROM tblBrokerFactoringPmtsMain WHERE MC_Number = LoadThisCo AND tblBrokerFactoringPmtsMain.LoadNumber = tblLoads1.LoadNumber AND Date IN(" + dates + ") AND submittedLocalTime NOT IN(" + dates_for_uploadTimes + ") ORDER BY Date DESC LIMIT 1) WHERE LoadThisCo = '" + mcNumber + "' AND LoadNumber IN (select LoadNumber from tblBrokerFactoringPmtsMain WHERE MC_Number = '" + mcNumber + "' AND Date IN(" + dates + "))";

                // The update and the delete are sent together as one command, separated by ';'.
                ELNEBEX.DataAccess.updateData.updateQRY(q + ";" + q1);
            }

            // Each row of the list is one upload batch, because the query groups by upload time.
            // Total_Pmt is the sum of that batch's payments.
            dgvAmazonPriorUploads.DataSource = ELNEBEX.DataAccess.getData.get_dt("SELECT Date AS Pmt_Date,SUM(pmtAmount) AS Total_Pmt, submittedLocalTime AS Uploaded_Time FROM tblBrokerFactoringPmtsMain WHERE MC_Number = '" + mcNumber + "' GROUP BY submittedLocalTime ORDER BY submittedTime DESC");
        }
        /// <summary>
        /// Makes a value safe to embed in SQL text by doubling each single quote, so A'B becomes
        /// A''B. A null value becomes an empty string.
        /// </summary>
        private static string sqlText(object value)
        {
            return (Convert.ToString(value) ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Passes a statement key that matches no record, which leaves the grid empty and the
        /// summary at zero.
        /// </summary>
        private void btnFactoringAndBrokerPmtsClearInvoices_Click(object sender, EventArgs e)
        {
            getAndShowData("None What So Ever");
        }

        /// <summary>
        /// Keeps the prompt label and the search button's caption in step with the chosen mode.
        /// </summary>
        private void radioButtonLoads_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLoads.Checked==true)
            {
                labelLoadsOrInvoices.Text = "Enter the Load \nNumber(s) ==>>>";
                btnFactoringAndBrokerPmtsGetLoad.Text = "Click To Show Selected Loads";
            }
            else
            {
                labelLoadsOrInvoices.Text = "Enter the Invoice \nNumber(s) ==>>>";
                btnFactoringAndBrokerPmtsGetLoad.Text = "Click To Show Selected Invoices";
            }
        }

        /// <summary>
        /// Updates the search button's caption as the user types, using the singular form when
        /// exactly one id has been entered.
        /// </summary>
        private void txtFactoringAndBrokerPmtsLoadNumber_TextChanged(object sender, EventArgs e)
        {
            string loadsInvoices = "";
            if (radioButtonLoads.Checked==true) 
            {
                loadsInvoices = "Load";
            }
            else
            {
                loadsInvoices = "Invoice";
            }
            List<string> ids = new List<string>();
            // Load parsing is used for the count in both modes, so the count in invoice mode can
            // differ from what PageRange later produces.
            ids = loadListToQuery(txtFactoringAndBrokerPmtsLoadNumber, null);

            // For example, "A1 A2" gives "Click To Show Selected Loads", while "A1" gives "Click
            // To Show Selected Load". An empty box counts as zero and also reads as plural.
            btnFactoringAndBrokerPmtsGetLoad.Text = "Click To Show Selected " + loadsInvoices + (ids.Count == 1 ? "" : "s");
        }
    }
}
