/*
 * Displays one load, picked by Helper.load_number_for_edit, in a fixed-size window that stays on
 * top. frmViewLoad_Load fetches the load once into ld, binds its lists to the grids, fills the
 * labels from the first row of Load_All, and builds a small amounts table. formatTheDGV then
 * restyles each grid and keeps only the listed columns. Clicking a document row or the
 * driver-settled label opens that file in the shared document viewer. A timer keeps clearing the
 * selection in any visible grid the user is not working in.
 */
namespace ELNEBEX.UI
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Data;
    using System.Collections.Generic;
    using static BusinessLogic.formats.format;
    using BusinessLogic;
    using System.Drawing;

    public partial class frmViewLoad : Form
    {
        /// <summary>
        /// Holds the load fetched in frmViewLoad_Load. The labels, grids and both click handlers
        /// read from it. Load_All is indexed at [0] throughout, so the fetched data must hold at
        /// least one load row.
        /// </summary>
        Load_Data ld = new Load_Data();
        /// <summary>
        /// Final client-independent form size. Load applies it and locks it as both the minimum and
        /// the maximum.
        /// </summary>
        int formHeight = 527, formWidth = 826;

        public frmViewLoad()
        {
            InitializeComponent();
            this.TopMost = true;
            // Setting MaximumSize and MinimumSize to the same Size stops the user from resizing
            // the window.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            // The timer starts before the form is shown. No Interval is set in the designer, so
            // the WinForms default of 100 ms applies.
            this.timer1.Start();
        }

        private void frmViewLoad_Load(object sender, EventArgs e)
        {
            #region Labels
            // Load Number Label
            this.lblLoadNumberTitle.Text = "Load#";
            // The load number is read from shared Helper state, so the caller must set it before
            // this form loads.
            this.lblLoadNumber.Text = Helper.load_number_for_edit;
            // Places the number 3 pixels right of the title. With the title at Left 3 and width
            // 55, the number lands at 61.
            this.lblLoadNumber.Left = this.lblLoadNumberTitle.Left+3 + this.lblLoadNumberTitle.Width;

            //Getting the load data...
            this.ld = DataAccess.getData.get_load_data(Helper.load_number_for_edit);

            #region Paid Info and Labels
            
            // Load amounts and detail

            this.dgvLoads.DataSource = this.ld.Load_All;
            // These DataSource assignments must come before the formatTheDGV calls below. Those
            // calls only style and hide columns that already exist on the grid.
            this.dgvDocs.DataSource = this.ld.Documents_All;
            this.dgvAdjust.DataSource = this.ld.Adjustments_All;
            this.dgvIFTA.DataSource = this.ld.IFTA_All;
            this.dgvNotes.DataSource = this.ld.Notes_All;
            this.dgvStops.DataSource = this.ld.Stop_All;

            // Broker and Factor paid
            this.lblBrokerPaid.Text = "Broker Pd: " + moneyFormat_to_display(this.ld.Load_All[0].LoadBrokerAmountReceipt)
                + (string.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadBrokerAmountReceiptDate)
                    ? ""
                    : " on " + dateFormat_to_display(this.ld.Load_All[0].LoadBrokerAmountReceiptDate));

            // The " on date" suffix is added only when the receipt date is not blank. Otherwise
            // just the amount is shown.
            this.lblFactorPaid.Text = "Factor Pd: " + moneyFormat_to_display(this.ld.Load_All[0].LoadFactoredAmountReceipt)
                + (string.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadFactoredAmountReceiptDate)
                    ? ""
                    : " on " + dateFormat_to_display(this.ld.Load_All[0].LoadFactoredAmountReceiptDate));
            // Font
            this.lblBrokerPaid.Font = this.lblFactorPaid.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);

            // Load Amounts

            this.lblLoadAmt.Text = "Load Amount: " + moneyFormat_to_display(this.ld.Load_All[0].LoadAmount);
            this.lblInvoiceAmt.Text = "Invoice Amount: " + moneyFormat_to_display(this.ld.Load_All[0].LoadInvoiceAmount);
            
            // Broker
            this.lblBroker.Text = this.ld.Load_All[0].LoadBroker ?? "";

            // Driver/Dispatcher settle
            this.lblDriverSettled.Text = !String.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadDriver1SettleDate)
                    ? "Driver Settled: " + dateFormat_to_display(this.ld.Load_All[0].LoadDriver1SettleDate)
                    : "";
            // When no settle date exists, the label text is set to empty rather than being hidden.
            this.lblDispatcherSettled.Text = !String.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadDispatcherSettleDate)
                    ? "Dispatcher Settled: " + dateFormat_to_display(this.ld.Load_All[0].LoadDispatcherSettleDate)
                    : "";

            // Direct/Factored
            if (string.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadFactoredDate) && !string.IsNullOrWhiteSpace(this.ld.Load_All[0].DirectBillingDate))
            {
                // Four cases are chosen by which of LoadFactoredDate and DirectBillingDate are
                // blank. This branch covers direct billing only: no factored date, but a billing
                // date exists.
                this.lblFactoredOrDirectBilled.Text = "Direct Billed " + moneyFormat_to_display(this.ld.Load_All[0].DirectBillingAmount) 
                    + " on " + dateFormat_to_display(this.ld.Load_All[0].DirectBillingDate);
            }
            else if
                (!string.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadFactoredDate) && string.IsNullOrWhiteSpace(this.ld.Load_All[0].DirectBillingDate))
            {
                // Factored only: a factored date exists and there is no direct billing date.
                this.lblFactoredOrDirectBilled.Text = "Factored " + moneyFormat_to_display(this.ld.Load_All[0].LoadFactoredAmount) 
                    + " on " + dateFormat_to_display(this.ld.Load_All[0].LoadFactoredDate);
            }
            else if
                (!string.IsNullOrWhiteSpace(this.ld.Load_All[0].LoadFactoredDate) && !string.IsNullOrWhiteSpace(this.ld.Load_All[0].DirectBillingDate))
            {
                // Both dates exist, so both lines are shown, separated by a newline.
                this.lblFactoredOrDirectBilled.Text = "Factored " + moneyFormat_to_display(this.ld.Load_All[0].LoadFactoredAmount) 
                    + " on " + dateFormat_to_display(this.ld.Load_All[0].LoadFactoredDate)
                    + "\nDirect Billed " + moneyFormat_to_display(this.ld.Load_All[0].DirectBillingAmount) 
                    + " on " + dateFormat_to_display(this.ld.Load_All[0].DirectBillingDate);
            }
            else
            {
                // Neither date is set, so nothing is shown.
                this.lblFactoredOrDirectBilled.Text = "";
            }


            // Driver and Dispatcher and Dates
            this.lblDriver.Text = "Driver: "+ this.ld.Load_All[0].LoadDriver1;
            this.lblDispatcher.Text = "Dispatcher: " + this.ld.Load_All[0].LoadDispatcher;

            #endregion


            #region Load Amounts Data GridView
            // Create a data table based on database load amounts

            //load table
            DataTable amountsTbl = new DataTable();
            // A two-column table is built by hand so the separate amount fields of the load appear
            // as rows in one grid.
            amountsTbl.Columns.Add("Title", typeof(string));
            amountsTbl.Columns.Add("Amount", typeof(double));

            // The rows are added in a fixed order. Exactly five rows are always present, which the
            // height calculation below relies on.
            amountsTbl.Rows.Add("Load Amount", this.ld.Load_All[0].LoadAmount);
            amountsTbl.Rows.Add("Load Lumper", this.ld.Load_All[0].LoadLumper);
            amountsTbl.Rows.Add("Load Detention", this.ld.Load_All[0].LoadDetention);
            amountsTbl.Rows.Add("Load TONU", this.ld.Load_All[0].LoadTONU);
            // Only an exact empty string falls back to the caption "Other". Any other title,
            // including null, is used as it stands.
            amountsTbl.Rows.Add(this.ld.Load_All[0].LoadOtherTitle1=="" ? "Other" : this.ld.Load_All[0].LoadOtherTitle1, this.ld.Load_All[0].LoadOther1);

            this.dgvLoadAmounts.DataSource = amountsTbl;

            // Format the data grid view

            List<string> fields = "Title,Amount".Split(',').ToList();
            // Splitting ",Amount" gives an empty string and "Amount", so the Title column shows a
            // blank header.
            List<string> aka = ",Amount".Split(',').ToList();
            // These are fill weights, not pixels. Title gets 50 of 80 parts of the width and
            // Amount gets 30.
            List<int> widths = new List<int> { 50, 30 };

            formatTheDGV(this.dgvLoadAmounts, fields, aka, widths, 195, 300);

            // Specific columns to format to money

            this.dgvLoadAmounts.Columns["Title"].ReadOnly = true;

            // C2 formats the double values as currency with two decimals, using the current
            // culture.
            this.dgvLoadAmounts.Columns["Amount"].DefaultCellStyle.Format = "C2";
            this.dgvLoadAmounts.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dgvLoadAmounts.Columns["Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;


            this.dgvLoadAmounts.BackgroundColor = appColors.lightLightGray;

            // The height is the header plus six row heights for five rows, which leaves one spare
            // row of space. Rows[0] always exists here because five rows were added.
            this.dgvLoadAmounts.Height = this.dgvLoadAmounts.ColumnHeadersHeight + (6 * this.dgvLoadAmounts.Rows[0].Height);
            #endregion

            #region Documents DataGridView
            // Format the data grid view

            List<string> fields2 = "Doc_Date,Doc_Title,OtherIDNumber".Split(',').ToList();
            // Doc_Name is not listed here, so formatTheDGV hides it. The click handler still reads
            // its value from the hidden column.
            List<string> aka2 = "Date,Title,Invoice".Split(',').ToList();
            // Fill weights 90, 65 and 40 share the 250-pixel width passed below.
            List<int> widths2 = new List<int> { 90, 65, 40 };

            formatTheDGV(this.dgvDocs, fields2, aka2, widths2, 250, 300);

            #endregion

            #region Stops DataGridView
            // Format the data grid view

            List<string> fields3 = "Stop_Number,Stop_Address,Stop_Date,Stop_Time,Stop_TimeZone".Split(',').ToList();
            // T_Zone is shown as the header of Stop_TimeZone.
            List<string> aka3 = "Stop,Stop Address,Date,Time,T_Zone".Split(',').ToList();
            List<int> widths3 = new List<int> { 20, 85, 40, 35, 25 };

            // The stops grid gets a width of 463. Its Left is moved later so it lines up with the
            // notes box.
            formatTheDGV(this.dgvStops, fields3, aka3, widths3, 463, 300);
            
            #endregion

            #region Adjustments DataGridView
            // Format the data grid view

            List<string> fields4 = "Date,LedgerAcc,Amount,DatePaid,AmountPaid,ChartOfAccNumber".Split(',').ToList();
            // The adjustments grid is formatted here but hidden further down.
            List<string> aka4 = "Date,Ledger Account,Amount,Date Paid,Amount Paid,Chart Of Acc Number".Split(',').ToList();
            List<int> widths4 = new List<int> { 40, 75, 40, 65, 40, 40 };

            formatTheDGV(this.dgvAdjust, fields4, aka4, widths4, 463, 300);
            
            #endregion

            #region Notes RichTextBox

            List<string> fields5 = "NoteText,dateSubmitted".Split(',').ToList();
            // Splitting at the comma leaves a leading space, so the second header reads " Date".
            List<string> aka5 = "Notes, Date".Split(',').ToList();
            List<int> widths5 = new List<int> { 100, 45 };

            formatTheDGV(this.dgvNotes, fields5, aka5, widths5, 200, 300);

            // Each note becomes a date and submitter line followed by the text, with notes
            // separated by a blank line. When submittedBy contains "ELNEBEX_User: ", everything
            // before that marker is dropped and the marker is kept. For example, "x ELNEBEX_User:
            // jo" becomes "ELNEBEX_User: jo".
            this.richTextBoxNotes.Text = string.Join("\n\n", (this.ld.Notes_All.Select(a=> a.dateSubmitted + "  "
            + (a.submittedBy.IndexOf("ELNEBEX_User: ") >= 0 ? a.submittedBy.Substring(a.submittedBy.IndexOf("ELNEBEX_User: ")) : a.submittedBy)
            + "\n" + a.NoteText)).ToList());

            #endregion

            #region IFTA DGV

            List<string> fields6 = "NoteText,dateSubmitted".Split(',').ToList();
            List<string> aka6 = "Notes, Date".Split(',').ToList();
            List<int> widths6 = new List<int> { 100, 45 };

            // The IFTA grid is given the same field names as the notes grid.
            formatTheDGV(this.dgvIFTA, fields6, aka6, widths6, 150, 300);

            // These three grids are bound and formatted but not shown. The notes text appears in
            // richTextBoxNotes instead.
            this.dgvIFTA.Visible = this.dgvNotes.Visible = this.dgvAdjust.Visible = false;

            #endregion
            #endregion
            #region Form Colors

            // lightNavy2 is used for the form background, while the panel and its labels use
            // lightLightGray with navy text.
            this.BackColor = appColors.lightNavy2;
            this.panel1.BackColor = appColors.lightLightGray;
            // This replaces the size locked in the constructor with formWidth by formHeight, and
            // the following two lines lock it again.
            this.Size = new Size(this.formWidth, this.formHeight); // width, height
            this.MaximumSize = new Size(this.formWidth, this.formHeight); // width, height
            this.MinimumSize = new Size(this.formWidth, this.formHeight); // width, height

            // Only Labels that sit directly in panel1 are recolored. Controls outside the panel
            // keep their designer colors.
            foreach (var label in this.panel1.Controls.OfType<Label>())
            {
                label.BackColor = appColors.lightLightGray;
                label.ForeColor = appColors.lightNavy2;
            }
            #endregion
            #region Size/Lay/Clear Selection Stuff

            #region Setting the stops dgv height 
            // Aligns the stops grid with the left edge of the notes box, which is 318 in the
            // designer layout.
            this.dgvStops.Left = this.richTextBoxNotes.Left;

            // The guard avoids reading Rows[0] when there are no stops or no columns. With no
            // stops, both grids keep their current heights.
            if (this.dgvStops.Columns.Count > 0 && this.dgvStops.Rows.Count > 0)
            {
                // Sizes the grid for five stop rows below the header. The documents grid is then
                // matched to the same height.
                this.dgvStops.Height = this.dgvStops.ColumnHeadersHeight + (5 * this.dgvStops.Rows[0].Height);
                this.dgvDocs.Height = this.dgvStops.Height;
            }

            #endregion
            #region Clear Selection

            this.dgvLoadAmounts.ClearSelection();
            this.dgvStops.ClearSelection();
            this.dgvLoadAmounts.ClearSelection();
            this.dgvDocs.ClearSelection();
            // The raw load grid is bound but hidden. The labels read ld directly instead.
            this.dgvLoads.Visible = false;

            // The amounts grid is matched to the documents grid, whose width is now 250, and moved
            // under it.
            this.dgvLoadAmounts.Width = this.dgvDocs.Width;
            this.dgvLoadAmounts.Left = this.dgvDocs.Left;
            #endregion
            #endregion
        }
        /// <summary>
        /// tblFields, tblAKAs and tblFill are parallel lists. Each shown column takes its header
        /// and fill weight from the index of its name in tblFields. Any column not listed is
        /// hidden. The other two lists must be at least as long as tblFields, or the lookup throws.
        /// </summary>
        private void formatTheDGV(DataGridView dgv, List<string> tblFields, List<string> tblAKAs, List<int> tblFill, int width, int height = 300)
        {
            dgv.EnableHeadersVisualStyles = false;
                    // Fill mode spreads the width by FillWeight, so the values in tblFill act as
                    // proportions.
                    dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dgv.AllowUserToAddRows = false;
                    dgv.RowHeadersVisible = false;
                    // Only the width is set here. Callers set heights themselves after binding.
                    dgv.Width = width;

                    // Set up grid lines and colors for the data grid view
                    dgv.GridColor = Color.SteelBlue;
                    dgv.BackgroundColor = appColors.lightNavy2;
                    dgv.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2; // Set header back color
                    dgv.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText; // Set header text color


                    // Set visible and aka
                    foreach (DataGridViewColumn col in dgv.Columns)
                    {
                        // Matches on the column Name, which is case-sensitive. For bound grids
                        // this is the data property name.
                        if (tblFields.Contains(col.Name))
                        {
                            col.Visible = true;
                            // With duplicate names in tblFields, IndexOf always returns the first
                            // match.
                            col.HeaderText = tblAKAs[tblFields.IndexOf(col.Name)];
                            col.FillWeight = tblFill[tblFields.IndexOf(col.Name)];
                        }
                        else
                        {
                            col.Visible = false;
                        }

                    }
        }
        private void dgvDocs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = this.dgvDocs;
            // Clicks on header cells have index -1 and are ignored. So are clicks on the
            // placeholder new row.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                // Select the doc info:
                string id = this.lblLoadNumber.Text;
                // This value is used both as the folder under doc_Destination and as the
                // deptNumber given to the viewer.
                string deptNum = "1001";
                string docName = dgv["Doc_Name", e.RowIndex].Value.ToString();
                // Stored names may carry a carrier-plus-department prefix, which is removed. For
                // example, with Item1 "123", the name "123-1001-bol.pdf" becomes "bol.pdf", while
                // a name without the prefix is kept whole.
                string carrierDocumentName = (Helper.carrier.Item1 + "-" + deptNum + "-");
                string justName = docName.StartsWith(carrierDocumentName)
                                    ? docName.Substring(carrierDocumentName.Length) 
                                    : docName;
                // The path is joined with forward slashes: doc_Destination/1001/name.
                string fullfilepath = Helper.doc_Destination + "/" + deptNum + "/" + justName;
                string docTitle = dgv["Doc_Title", e.RowIndex].Value.ToString();

                // The viewer is opened read-only: the delete button and the selection controls are
                // both switched off with the string "No".
                BusinessLogic.formats.ManageDocuments.docViewerNewDoc(new BusinessLogic.formats.ManageDocuments.documentDisplaySetup
                {
                    file_path = fullfilepath,
                    id_number = id,
                    deptName = "Load",
                    docDestination = Helper.doc_Destination,
                    MC_Number = Helper.carrier.Item1,
                    docTitle = docTitle,
                    showDeleteButton = "No",
                    showDocSelectionControls = "No",
                    deptNumber = deptNum
                });
            }
        }

        /// <summary>
        /// Opens the settlement file whose path is stored on the load. When that path is blank, the
        /// click does nothing.
        /// </summary>
        private void lblDriverSettled_Click(object sender, EventArgs e)
        {
            string fullfilepath = this.ld.Load_All[0].LoadDriver1SettleAddress;
            if (!string.IsNullOrWhiteSpace(fullfilepath))
            {
                // The id here comes from the load record, not from the label text that the
                // documents handler uses.
                string id = this.ld.Load_All[0].LoadNumber;
                string deptNum = "1007";
                string docTitle = "Driver Settlement";

                BusinessLogic.formats.ManageDocuments.docViewerNewDoc(new BusinessLogic.formats.ManageDocuments.documentDisplaySetup
                {
                    file_path = fullfilepath,
                    id_number = id,
                    deptName = "Load",
                    docDestination = Helper.doc_Destination,
                    MC_Number = Helper.carrier.Item1,
                    docTitle = docTitle,
                    showDeleteButton = "No",
                    showDocSelectionControls = "No",
                    deptNumber = deptNum
                });
            }
        }

        /// <summary>
        /// Runs on every tick. It removes the highlight from visible grids the user is not in, so
        /// the automatic first-row selection does not stay shown. Hidden grids are skipped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (var dgv in this.panel1.Controls.OfType<DataGridView>())
            {
                if (dgv.Visible && !dgv.ContainsFocus)
                {
                    dgv.ClearSelection();
                }
            }
        }
    }
}
