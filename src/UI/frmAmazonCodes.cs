/*
 * Lists stop codes on the current carrier's AMAZON loads that have no comma-separated address,
 * lets the user enter an address or zip for each, and saves them. The shared static
 * EvaluateCodesSinceDate sets how far back loads are read; the constructor and the date picker set
 * it, and the Close button resets it. getCodes fills the grid, either from the preloaded
 * AmazonLoads.dtAmazonCodesToUpdate table or from a query, then autofills zips from
 * tblBrokerCodes. Saving passes the edited rows to AmazonLoads and calls getCodes again. A second
 * grid shows earlier uploads grouped by submission time and can delete one of them.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.read_documents;
using ELNEBEX.BusinessLogic.address;
using ELNEBEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace ELNEBEX.UI
{
    public partial class frmAmazonCodes : Form
    {
        public static List<string> amazonCodes = new List<string>();
        /// <summary>
        /// Static, so it lasts across openings of the form; default(DateTime) means "not chosen
        /// yet". The Close button sets it back to that value.
        /// </summary>
        public static DateTime EvaluateCodesSinceDate;
        public frmAmazonCodes()
        {
            this.InitializeComponent();
            this.TopMost = true;
            // new DateTime(1, 1, 1) equals default(DateTime), so this branch runs on the first
            // opening and after a reset by the Close button.
            if (EvaluateCodesSinceDate == new DateTime(1, 1, 1))
            {   // default is 2 months ago
                // The ValueChanged handler is attached in InitializeComponent, so assigning a
                // different Value here runs it, and through it getCodes, before the form is shown.
                dateTimePickerCodesSince.Value = DateTime.Today.AddMonths(-2);
                EvaluateCodesSinceDate = dateTimePickerCodesSince.Value;
            }
            else
            {   // update date last used
                // .Date drops the time of day, so the window starts at midnight of the stored day.
                dateTimePickerCodesSince.Value = EvaluateCodesSinceDate.Date;
            }
            // After this step the window never starts later than 14 days ago, the same limit the
            // date picker handler applies. A 2-month default, about 60 days back, is kept.
            if (dateTimePickerCodesSince.Value > DateTime.Today.AddDays(-14))
            {
                // The picker and the shared field are both set so they agree; the picker
                // assignment also runs the ValueChanged handler, which stores the same value.
                dateTimePickerCodesSince.Value = DateTime.Today.AddDays(-14);
                EvaluateCodesSinceDate = DateTime.Today.AddDays(-14);
            }


            // These four panels draw the frame and title bar that replace the standard border,
            // which is removed at the end of the constructor.
            List<string> panelNames = new List<string> { "panelBottomBorder", "panelLeftBorder", "panelRightBorder", "panelTopBorder" };
            foreach (string PanelName in panelNames)
            {
                Panel newPanel = new Panel();
                newPanel.Name = PanelName;
                newPanel.Visible = true;
                // Side and bottom panels keep this color; the top panel overrides it below.
                newPanel.BackColor = appColors.lightLightGrayText;
                if (newPanel.Name == "panelBottomBorder")
                {
                    newPanel.Height = 7;
                    newPanel.Dock = DockStyle.Bottom;
                }
                if (newPanel.Name == "panelLeftBorder")
                {
                    newPanel.Width = 7;
                    newPanel.Dock = DockStyle.Left;
                }
                if (newPanel.Name == "panelRightBorder")
                {
                    newPanel.Width = 7;
                    newPanel.Dock = DockStyle.Right;
                }
                if (newPanel.Name == "panelTopBorder")
                {
                    // The top panel is the title bar; 29 pixels leaves room for the 26-pixel
                    // buttons at y = 1.
                    newPanel.Height = 29;
                    newPanel.Dock = DockStyle.Top;
                    newPanel.BackColor = appColors.lightNavy2;
                    newPanel.Location = new Point(0, 0);

                    // Create a new Label control
                    Label myLabel = new Label();

                    // Set the name of the control
                    myLabel.Name = "labelELNEBEXVersion2";

                    // Set the text of the control
                    myLabel.Text = "ManageTrucksRight(ELNEBEX) ver. " + Helper.version_;
                    // AutoSize is true, so the label sizes itself to its text and the Size set
                    // below does not hold.
                    myLabel.Location = new Point(3, 7);
                    myLabel.AutoSize = true;
                    myLabel.Size = new Size(263, 17);
                    myLabel.Font = new Font(Helper.font_name, 10);
                    myLabel.ForeColor = appColors.lightLightGrayText;

                    // Double-clicking the title bar toggles between maximized and normal, the same
                    // as the [_] button.
                    newPanel.DoubleClick += panelMain_DoubleClick;


                    Button buttonClose = new Button();
                    Button buttonMaximize = new Button();
                    Button buttonMinimize = new Button();

                    buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClose.BackColor = System.Drawing.Color.Red;
                    buttonClose.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonClose.ForeColor = System.Drawing.Color.White;
                    buttonClose.Location = new System.Drawing.Point(816, 1);
                    buttonClose.Name = "buttonClose";
                    buttonClose.Size = new Size(37, 26);
                    buttonClose.TabIndex = 2;
                    buttonClose.Text = "X";
                    buttonClose.UseVisualStyleBackColor = false;
                    buttonClose.Click += buttonClose_Click;

                    buttonMaximize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMaximize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMaximize.Location = new System.Drawing.Point(779, 1);
                    buttonMaximize.Name = "buttonMaximize";
                    buttonMaximize.Size = new Size(37, 26);
                    buttonMaximize.TabIndex = 1;
                    buttonMaximize.Text = "[_]";
                    buttonMaximize.UseVisualStyleBackColor = true;
                    buttonMaximize.Click += buttonMaximize_Click;

                    buttonMinimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonMinimize.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
                    buttonMinimize.Location = new System.Drawing.Point(742, 1);
                    buttonMinimize.Name = "buttonMinimize";
                    buttonMinimize.Size = new Size(37, 26);
                    buttonMinimize.TabIndex = 0;
                    buttonMinimize.Text = "--";
                    buttonMinimize.UseVisualStyleBackColor = true;
                    buttonMinimize.Click += buttonMinimize_Click;

                    // The buttons are added before the label, and the label is then brought to the
                    // front, so it draws above the buttons if the two overlap.
                    buttonClose.Visible = buttonMaximize.Visible = buttonMinimize.Visible = true;
                    newPanel.Controls.Add(buttonClose);
                    newPanel.Controls.Add(buttonMaximize);
                    newPanel.Controls.Add(buttonMinimize);
                    newPanel.Controls.Add(myLabel);
                    myLabel.BringToFront();
                    myLabel.Visible = true;

                    this.Controls.Add(newPanel);
                    newPanel.BringToFront();

                    moveControl.moveOtherWithMouse(newPanel, this);// allows this control to move the whole form too.

                    buttonClose.BringToFront();
                    buttonMaximize.BringToFront();
                    buttonMinimize.BringToFront();
                    // The panel has been added and docked, so its width now follows the form. The
                    // buttons are placed right to left with a 3-pixel margin; for a panel 756 wide
                    // this gives minimize at 642, maximize at 679 and close at 716. The Top|Right
                    // anchor then keeps them at the right edge when the form resizes.
                    buttonMinimize.Location = new Point(newPanel.Width - (buttonClose.Width * 3) - 3, 1);
                    buttonMaximize.Location = new Point(newPanel.Width - (buttonClose.Width * 2) - 3, 1);
                    buttonClose.Location = new Point(newPanel.Width - buttonClose.Width - 3, 1);
                }
                else
                {
                    this.Controls.Add(newPanel);
                    newPanel.BringToFront();
                }

            }


            // The form is set borderless only after the replacement frame exists.
            FormBorderStyle = FormBorderStyle.None;
        }


        /// <summary>
        /// Toggles maximized and normal; any other state, such as minimized, goes to maximized.
        /// </summary>
        private void panelMain_DoubleClick(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else WindowState = FormWindowState.Maximized;
        }


        private void buttonMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void buttonMaximize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized) this.WindowState = FormWindowState.Normal;
            else this.WindowState = FormWindowState.Maximized;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The grid is filled each time the form loads.
        /// </summary>
        private void frmAmazonCodes_Load(object sender, EventArgs e)
        {

            getCodes();

        }

        /// <summary>
        /// async void, so callers do not wait for it: the Load handler, the save button and the
        /// date picker each start a refill and go on. The query runs on a pool thread. The code
        /// after the await goes back to the UI thread, where the grid is bound.
        /// </summary>
        private async void getCodes()
        {
            // A preloaded table is used as-is when it has at least one row and one column; in that
            // case the date window is not applied.
            DataTable codesNoAddress = AmazonLoads.dtAmazonCodesToUpdate;// global variable that already has codes to be updated.



            await Task.Run(() =>
            {
                if (codesNoAddress == null || codesNoAddress.Rows.Count < 1 || codesNoAddress.Columns.Count < 1)
                {
                    // get loads that have codes ---but no Addresses
                    string qry = @"SELECT LoadDate,LoadNumber,Stop1,Stop2,Stop3,Stop4,Stop5,Stop6,Stop7,Stop8,Stop9,Stop10,Stop11,Stop12 FROM tblLoads1 WHERE LoadThisCo = '" + sqlText(Helper.carrier.Item1) + @"' AND LoadBroker = 'AMAZON' AND (NOT(Stop1) LIKE '%,%' OR NOT(Stop2) LIKE '%,%'OR NOT(Stop3) LIKE '%,%' OR NOT(Stop4) LIKE '%,%' OR NOT(Stop5) LIKE '%,%' OR NOT(Stop6) LIKE '%,%' OR NOT(Stop7) LIKE '%,%' OR NOT(Stop8) LIKE '%,%' OR NOT(Stop9) LIKE '%,%' OR NOT(Stop10) LIKE '%,%' OR NOT(Stop11) LIKE '%,%' OR NOT(Stop12) LIKE '%,%') ORDER BY LoadDate DESC";
                    // The query selects whole loads for this carrier, and the LINQ below then
                    // picks out the individual stop values that lack a comma.
                    DataTable dtStp = getData.get_dt(qry);


                    // Turns each load into one row per stop code. LoadDate values that do not
                    // parse become DateTime.MinValue and fall outside the date window. Each kept
                    // load is paired with every column except LoadNumber and LoadDate, so Stop1 to
                    // Stop12. Values that are blank or contain a comma are dropped. For example, a
                    // load with Stop1 = "ABC1", a comma value in Stop2 and an empty Stop3 yields
                    // one row with Code "ABC1". A code used on several loads appears once per
                    // load.
                    var CodeList = dtStp.AsEnumerable().Select(row => new
                    {
                        row,
                        LoadNumber = row["LoadNumber"].ToString()
                    })
                        .Select(a => new
                        {
                            a.row,
                            a.LoadNumber,
                            loadDate = DateTime.TryParse(a.row["LoadDate"].ToString(), out DateTime parsedDate) ? parsedDate : DateTime.MinValue  // Parse here
                        })
                        .Where(a => a.loadDate >= EvaluateCodesSinceDate)
                        .SelectMany(a => dtStp.Columns.Cast<DataColumn>()
                            .Select(dc => new { a, dc }))
                        .Where(a => a.dc.ColumnName != "LoadNumber" && a.dc.ColumnName != "LoadDate")
                        .Select(a => new
                        {
                            a,
                            CodeValue = a.a.row[a.dc.ColumnName].ToString()
                        })
                        .Where(a => !string.IsNullOrWhiteSpace(a.CodeValue) && !a.CodeValue.Contains(","))
                        .Select(a => new
                        {
                            LoadDate = a.a.a.loadDate.ToString("MM/dd/yyyy"),
                            LoadNumber = a.a.a.row["LoadNumber"].ToString(),
                            Code = a.CodeValue,
                            AddressOrZip = ""
                        }).ToArray();
                    // The grid code below expects the columns LoadDate, LoadNumber, Code and
                    // AddressOrZip, matching the anonymous type's property names.
                    codesNoAddress = Helper.CreateDataTable(CodeList);
                }
            });


            List<Button> buttonsToColor = new List<Button>() { btnUpdateAmazonCodesNow, btnUpdateAmazonCodesClose };

            foreach (Button button in buttonsToColor)
            {
                BusinessLogic.formats.format.controlBackColorAndForeColor(button, appColors.lightNavy2, appColors.lightLightGrayText);
            }
            this.BackColor = appColors.lightNavy2;


            // The grid edits this DataTable directly, and the save handler reads the edits back
            // through DataSource.
            this.dataGridView14.DataSource = codesNoAddress;
            this.dataGridView14.BackgroundColor = appColors.inputs_BackColor;
            this.dataGridView14.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
            this.dataGridView14.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // If a column is missing, for example in a preloaded table with other names, the empty
            // catch skips the rest of this layout and the grid shows default headers.
            try
            {
                this.dataGridView14.Columns["LoadDate"].FillWeight = 85;
                this.dataGridView14.Columns["LoadDate"].HeaderText = "Load Date";
                this.dataGridView14.Columns["LoadNumber"].HeaderText = "Load Number";
                this.dataGridView14.Columns["AddressOrZip"].FillWeight = 185;
                this.dataGridView14.Columns["Code"].FillWeight = 135;
                this.dataGridView14.Columns["AddressOrZip"].HeaderText = "Zip Code Or Address";
                this.dataGridView14.Columns["Code"].HeaderText = "Amazon Address Code";
            }
            catch { }






            // See if the gridview codeslist addresses can be autofilled
            DataTable dt_Codes = DapperAccess.dt_getMySQL("SELECT * FROM tblBrokerCodes WHERE BrokerName = 'AMAZON'", "");

            // Autofill: each grid row takes the Zip of the first tblBrokerCodes row whose Code
            // matches, ignoring case. Rows with no match keep what they had. Writing to the
            // DataRow updates the bound grid.
            foreach (DataRow row in codesNoAddress.AsEnumerable())
            {
                string address = dt_Codes.AsEnumerable()
                    .Where(a => a["Code"].ToString().ToLower() == row["Code"].ToString().ToLower())
                    .Select(a => a["Zip"].ToString()).FirstOrDefault();
                if (address != null)
                {
                    row["AddressOrZip"] = address;

                }
            }


            labelEvaluateCodesSince.BackColor = groupBoxUpdateAmazonCodes.BackColor;
        }
        private void btnUpdateAmazonCodesNow_Click(object sender, EventArgs e)
        {
            // The dimmed form is the only busy signal while the update runs on the UI thread.
            this.Opacity = 0.7;
            try
            {
                // Amazon codes to update
                List<AmazonLoads.amazonCodeAndAddress> AmazonCodes = new List<AmazonLoads.amazonCodeAndAddress>();


                // Every row is sent, including rows whose AddressOrZip is still empty; each
                // address goes through addressValidater.getFormattedAddress first.
                foreach (DataRow row in ((DataTable)this.dataGridView14.DataSource).AsEnumerable())
                {
                    AmazonLoads.amazonCodeAndAddress thisRec = new AmazonLoads.amazonCodeAndAddress();
                    thisRec.amazonCode = row["Code"].ToString();
                    thisRec.amazonAddress = addressValidater.getFormattedAddress(row["AddressOrZip"].ToString());
                    AmazonCodes.Add(thisRec);
                }

                // The current broker codes are read again so AmazonLoads gets them as they are
                // now.
                DataTable dt_Codes = getData.get_dt("SELECT * FROM tblBrokerCodes WHERE BrokerName = 'AMAZON'");

                // now run the amazon broker loads function with the items selected
                if (AmazonCodes.Count > 0)
                {
                    // The work is only this constructor call; the object is not kept.
                    AmazonLoads amazonLoads = new AmazonLoads(AmazonCodes, dt_Codes, Helper.carrier.Item1);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The Amazon codes could not be updated: " + ex.Message, "Update Amazon Codes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Opacity = 1.0;
                // Runs after both success and failure, so the grid always reloads from the
                // database; getCodes is not awaited.
                getCodes();// refresh to get the NEW "load not updated" items.
            }
        }

        /// <summary>
        /// Whether the uploads grid is visible selects the mode, and the button text shows which
        /// one is active.
        /// </summary>
        private void buttonViewPreviousUploads_Click(object sender, EventArgs e)
        {   // first click view previous uploads,  second click delete selected row from last pressing the button.
            if (!dataGridViewViewPreviousUploads.Visible)
            {
                // The uploads grid is laid exactly over the codes group box, hiding it while
                // shown.
                dataGridViewViewPreviousUploads.Size = this.groupBoxUpdateAmazonCodes.Size;
                dataGridViewViewPreviousUploads.Location = this.groupBoxUpdateAmazonCodes.Location;

                // One row per distinct loadSubmissionTimes for this carrier, with the total amount
                // and load count, newest first.
                DataTable dt = getData.get_dt("SELECT loadSubmissionTimes AS Upload_Date,SUM(LoadAmount) AS Load_Amount,COUNT(LoadNumber) AS Load_Count FROM tblLoads1 WHERE LoadBroker = 'AMAZON' AND LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "' GROUP BY loadSubmissionTimes ORDER BY loadSubmissionTimes DESC");

                dataGridViewViewPreviousUploads.DataSource = dt;
                dataGridViewViewPreviousUploads.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dataGridViewViewPreviousUploads.Columns["Upload_Date"].FillWeight = 300;
                dataGridViewViewPreviousUploads.Columns["Load_Count"].FillWeight = 90;
                dataGridViewViewPreviousUploads.Columns["Load_Count"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewViewPreviousUploads.Columns["Load_Count"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridViewViewPreviousUploads.Columns["Load_Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewViewPreviousUploads.Columns["Load_Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridViewViewPreviousUploads.Columns["Load_Amount"].DefaultCellStyle.Format = "C2";
                dataGridViewViewPreviousUploads.EnableHeadersVisualStyles = false;
                dataGridViewViewPreviousUploads.ColumnHeadersDefaultCellStyle = this.dataGridView14.ColumnHeadersDefaultCellStyle;
                dataGridViewViewPreviousUploads.DefaultCellStyle = this.dataGridView14.DefaultCellStyle;
                dataGridViewViewPreviousUploads.Visible = true;
                buttonViewPreviousUploads.Text = "Delete Selected Upload";
                dataGridViewViewPreviousUploads.BringToFront();
            }
            else
            {   // ask to delete the row selected
                // Uses the row of the first selected cell. With nothing selected it returns, and
                // the uploads grid stays open.
                int rowIndex = dataGridViewViewPreviousUploads.SelectedCells.Count > 0 ? dataGridViewViewPreviousUploads.SelectedCells[0].RowIndex : -1;
                if (rowIndex == -1) return;

                // If the date text does not parse, a fixed fallback date is used, and the lookup
                // below then finds only loads stamped with that time.
                DateTime thisDateValue = DateTime.TryParse(dataGridViewViewPreviousUploads["Upload_Date", rowIndex].Value.ToString(), out DateTime parsedDate) ? parsedDate : new DateTime(2020, 1, 1);

                // Get list of load numbers
                List<string> LoadNumbers = getDataDapper.LoadList<Load, object>(@"SELECT LoadNumber FROM tblLoads1 WHERE LoadBroker = 'AMAZON' AND LoadThisCo = @loadThisCo AND DATE_FORMAT(loadSubmissionTimes, '%m %d %Y %T') = DATE_FORMAT(@loadSubmissionTimes, '%m %d %Y %T')", new { loadSubmissionTimes = thisDateValue.ToString("yyyy-MM-dd HH:mm:ss"), loadThisCo = Helper.carrier.Item1 }).Select(a => a.LoadNumber).ToList();

                // Load numbers are escaped and joined into a quoted IN list. Both deletes are
                // limited to this carrier: one removes the loads, the other removes tblTestDocs
                // rows for those loads that carry the department value in the query.
                string[] loadNumberTexts = LoadNumbers.Select(n => sqlText(n)).ToArray();
                string qry1 = "DELETE FROM tblLoads1 WHERE LoadThisCo = '" + sqlText(Helper.carrier.Item1) + "' AND LoadNumber IN('" + String.Join("','", loadNumberTexts) + "')";
                string qry2 = "DELETE FROM tblTestDocs WHERE Doc_MC = '" + sqlText(Helper.carrier.Item1) + "' AND LoadNumber IN('" + String.Join("','", loadNumberTexts) + "') AND Doc_Dept = '1001'";
                string input_password = "";
                // TopMost is turned off so the confirmation box is not covered by this form; it is
                // turned back on below.
                this.TopMost = false;

                if (BusinessLogic.invoices.invoices.InputBox("DELETE SELECTED AMAZON LOAD UPLOAD", "Please type 'DELETE' in caps, to proceed...", ref input_password, 0, true) == DialogResult.OK)
                {
                    // The comparison is exact and case-sensitive, so only "DELETE" goes ahead.
                    // Cancel or any other text skips the delete, but the grid is still closed
                    // below.
                    if (input_password.Equals("DELETE"))
                    {
                        // Both statements are sent in a single call, and Helper.updateLoadsOnly
                        // runs only after a confirmed delete.
                        updateData.updateQRY(qry1 + "; " + qry2);
                        Helper.updateLoadsOnly();
                    }
                }
                this.TopMost = true;
                this.BringToFront();
                dataGridViewViewPreviousUploads.Visible = false;
                buttonViewPreviousUploads.Text = "View Previous Uploads";
            }
        }


        /// <summary>
        /// Turns any value into text, with null becoming "", and escapes it with
        /// MySqlHelper.EscapeString so it can sit inside single quotes in the concatenated queries.
        /// </summary>
        private static string sqlText(object value)
        {
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(value) ?? "");
        }

        /// <summary>
        /// With the uploads grid open, this only closes that grid. Otherwise it resets the date so
        /// the next opening starts again at the 2-month default; closing with the title bar's X
        /// keeps the date.
        /// </summary>
        private void btnUpdateAmazonCodesClose_Click(object sender, EventArgs e)
        {
            if (dataGridViewViewPreviousUploads.Visible)
            {
                dataGridViewViewPreviousUploads.Visible = false;
                buttonViewPreviousUploads.Text = "View Previous Uploads";
            }
            else
            {
                EvaluateCodesSinceDate = new DateTime(1, 1, 1);
                this.Close();
            }
        }


        /// <summary>
        /// Keeps the window start at least 14 days back. Choosing a later day, such as 3 days ago,
        /// sets the picker to midnight 14 days ago. That raises ValueChanged again, the nested call
        /// takes the first branch and runs getCodes, and this call then runs getCodes a second
        /// time.
        /// </summary>
        private void dateTimePickerCodesSince_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerCodesSince.Value <= DateTime.Today.AddDays(-14))
            {
                EvaluateCodesSinceDate = dateTimePickerCodesSince.Value;
            }
            else
            { // max 2 weeks ago
                EvaluateCodesSinceDate = DateTime.Today.AddDays(-14);
                dateTimePickerCodesSince.Value = EvaluateCodesSinceDate;
            }
            getCodes();
        }
    }
}
