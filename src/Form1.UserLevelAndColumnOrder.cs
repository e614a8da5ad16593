/*
 * Sets up the main form's load screen and keeps the user's column order for the all-loads grid.
 * table_starter gives each load grid an empty, typed DataTable, resets the load text fields and
 * fills the hours-of-service grids with their fixed title rows. userLevelSettings shows or hides
 * menu items and invoice buttons by a user-level string, and switchUserNames brings the login
 * panel back. Column order for dgvLoadsAll moves through one text file:
 * dgvLoadsAll_ColumnDisplayIndexChanged writes it when the user drags a header, and
 * runIndexDisplayForMainLoadDisplay (through getAndSetDisplayIndex) reads it back and applies it.
 */
using ELNEBEX.BusinessLogic;
using ELNEBEX.BusinessLogic.messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Clears the highlight when focus leaves the grid, so a row does not stay selected while
        /// the user works elsewhere; the Leave handlers below do the same for their own grids.
        /// </summary>
        private void dgvLoadStops_Leave(object sender, EventArgs e)
        {
            dgvLoadStops.ClearSelection();
        }

        private void dgvLoadDocuments_Leave(object sender, EventArgs e)
        {
            dgvLoadDocuments.ClearSelection();
        }

        private void dgvLoadOtherInfoOnLoad_Leave(object sender, EventArgs e)
        {
            dgvLoadOtherInfoOnLoad.ClearSelection();
        }

        private void dgvLoadMoreInfo_Leave(object sender, EventArgs e)
        {
            dgvLoadMoreInfo.ClearSelection();
        }

        private void dgvLoadMoreInfo2_Leave(object sender, EventArgs e)
        {
            dgvLoadMoreInfo2.ClearSelection();
        }

        private void dgvLoadAdditionalInfo_Leave(object sender, EventArgs e)
        {
            dgvLoadAdditionalInfo.ClearSelection();
        }

        /// <summary>
        /// Resets the load screen to an empty state. Each grid gets a new DataTable whose column
        /// names and types come from a pipe-separated list. Number columns are typed double, so
        /// values sort and compare as numbers rather than as text. The date label is written here
        /// and then blanked again further down, together with the status and entered-by labels.
        /// </summary>
        private void table_starter()
        {
            string strAllInput = "";

            string dateToday = System.DateTime.Today.ToString("MM/dd/yyyy");
            this.lblLoadInfoLoadDates.Text = "Stops: 2 : " + dateToday + " - " + dateToday;
            this.txtLoadInfoLoadID.Text = "";
            this.txtLoadInfoLoadNumber.Text = "";
            txtLoadInfoBrokerName.Text = "";
            richTextBoxInstructions.Text = "Dispatcher: \nDriver: ";
            this.txtLoadInfoDispatcher.Text = "";
            this.txtLoadInfoDriver1.Text = "";
            this.txtLoadInfoDriver2.Text = "";
            this.txtLoadInfoTruck.Text = "";
            this.txtLoadInfoTrailer.Text = "";

            //**** dataGridView Other Info on Load
            strAllInput = "Load_Amount|Empty_From|Previous_Load|Empty_Miles|Loaded_Miles|Loaded_Rate|Total_Rate";
            // Splitting a non-empty literal always yields at least one item, so each Count > 0
            // check below always passes.
            List<string> displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    // Only the names in the second list become double columns. For example,
                    // Loaded_Miles is typed double, while Empty_From and Previous_Load stay
                    // string.
                    gridTable.Columns.Add(str, "Load_Amount|Empty_Miles|Loaded_Miles|Loaded_Rate|Total_Rate".Split('|').ToList().Contains(str) ? typeof(double) : typeof(string));
                }

                dgvLoadOtherInfoOnLoad.DataSource = gridTable;
            }

            //**** dataGridView More Other Info 2
            strAllInput = "Driver1 Settled|Driver2 Settled|Dispatcher Settled|Owner Settled|Do Not Invoice/Factor|Invoice Age (Days)|Broker Receipt Date|Broker Receipt Amount";
            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    // Broker Receipt Amount is the only numeric column here; the settled flags and
                    // the receipt date are kept as text.
                    if (str == "Broker Receipt Amount")
                    {
                        gridTable.Columns.Add(str, typeof(double));
                    }
                    else
                    {
                        gridTable.Columns.Add(str, typeof(string));
                    }
                }

                dgvLoadMoreInfo2.DataSource = gridTable;
            }

            //**** dataGridView More Other Info
            strAllInput = "Invoice Date|Invoice Number|Invoice Amount|Factored Date|Factored Amount|Factoring Receipt Date|Factoring Receipt Amount";
            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    // Of the seven invoice and factoring columns, only the three amounts are
                    // double; the dates and the invoice number are string.
                    if ("Invoice Amount|Factored Amount|Factoring Receipt Amount".Split('|').ToList().Contains(str))
                    {
                        gridTable.Columns.Add(str, typeof(double));
                    }
                    else
                    {
                        gridTable.Columns.Add(str, typeof(string));
                    }
                }

                dgvLoadMoreInfo.DataSource = gridTable;
            }

            //**** dataGridView Additional Info
            strAllInput = "Title|Additional Broker Info";
            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    gridTable.Columns.Add(str, typeof(string));
                }

                // The Additional Info grid is a fixed list of labels, one row each, with the value
                // column left null for the user to fill in.
                gridTable.Rows.Add("Contact Name", null);
                gridTable.Rows.Add("Contact Phone", null);
                gridTable.Rows.Add("Contact Email", null);
                gridTable.Rows.Add("Invoice Email", null);
                gridTable.Rows.Add("Invoice Address", null);

                dgvLoadAdditionalInfo.DataSource = gridTable;

                // The Contains check avoids an indexer failure if the bound grid has no Title
                // column. The colour set here is replaced near the end of the method by the
                // panelLoadNumberCarrier colour.
                if (dgvLoadAdditionalInfo.Columns.Contains("Title"))
                {
                    dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.BackColor = this.panelLoads.BackColor;
                }
                dgvLoadAdditionalInfo.ClearSelection();
            }

            //**** dataGridView Documents
            strAllInput = "Doc_ID|Doc_Name|Doc_Size|Doc_BLOB|Doc_Date|LoadNumber|OtherIDNumber|Doc_Dept|Doc_MC|Doc_Title|submittedBy|Other1|Other2|Other3|DocKey|dateSubmitted|System_Time";
            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    gridTable.Columns.Add(str, typeof(string));
                }

                dgvLoadDocuments.DataSource = gridTable;

            }

            //**** dataGridView Load Stops
            strAllInput = "Stop_Number|Stop_Address|Stop_Date|Stop_Time|Time_Zone|LatLon";
            // LatLon is kept in the table but is not in this list, so the loop below hides it
            // while the other five columns stay shown.
            string visibleCells = "Stop_Number|Stop_Address|Stop_Date|Stop_Time|Time_Zone";

            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    gridTable.Columns.Add(str, typeof(string));
                }

                dgvLoadStops.DataSource = gridTable;

                foreach (DataGridViewColumn stopsColumn in dgvLoadStops.Columns)
                {
                    if (visibleCells.Split('|').ToList().Contains(stopsColumn.Name))
                    {
                        stopsColumn.Visible = true;
                    }
                    else
                    {
                        stopsColumn.Visible = false;
                    }
                }
            }

            //**** dataGridView Load Amounts
            strAllInput = "Load Amount|Lumper|Detention|TONU|LoadOtherTitle|LoadOther|Dispatch Percent|Dispatcher Pay";
            displayGridControls = strAllInput.Split('|').ToList();
            if (displayGridControls.Count > 0)
            {
                DataTable gridTable = new DataTable();
                foreach (string str in displayGridControls)
                {
                    // Every amount column is double except LoadOtherTitle, which holds the caption
                    // for the LoadOther value.
                    gridTable.Columns.Add(str, str == "LoadOtherTitle" ? typeof(string) : typeof(double));
                }

                dgvLoadAmounts.DataSource = gridTable;

            }

            // The chained assignment blanks all three labels, including the date label set at the
            // top of this method.
            this.lblLoadInfoLoadStatus.Text = lblLoadInfoLoadDates.Text = lblLoadEnteredBy.Text = "";
            dgvLoadAdditionalInfo.ClearSelection();
            // The Title column colour and panelLoads colour both end up as the
            // panelLoadNumberCarrier colour, so the two areas match.
            if (dgvLoadAdditionalInfo.Columns.Contains("Title"))
            {
                dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.BackColor = this.panelLoadNumberCarrier.BackColor;
            }
            this.panelLoads.BackColor = this.panelLoadNumberCarrier.BackColor;
            this.labelAssignOwnerToTruckNotice.Text = "";
            this.labelAssignOwnerToTruckNotice.BackColor = Color.Orange;
            lblLoadInfoInvoice2.Visible = txtLoadInfoInvoice2.Visible = true;
            txtLoadInfoInvoice2.Text = "";

            DataTable dtHoursOfService = new DataTable();
            dtHoursOfService.Columns.Add("Title", typeof(string));
            dtHoursOfService.Columns.Add("Value", typeof(string));

            // Clone copies only the schema, so the second and third tables start with Title and
            // Value columns and no rows.
            DataTable dtHoursOfService2 = dtHoursOfService.Clone();
            DataTable dtHoursOfService3 = dtHoursOfService.Clone();

            // Value is removed before the fourth table is cloned, so tables three and four both
            // have only the Title column; the rows added to them pass a one-item array for that
            // reason.
            dtHoursOfService3.Columns.Remove("Value");

            DataTable dtHoursOfService4 = dtHoursOfService3.Clone();

            // The tables are bound before any rows are added; rows added to a bound DataTable
            // still appear in its grid.
            dgvHoursOfService.DataSource = dtHoursOfService;
            dgvHoursOfService2.DataSource = dtHoursOfService2;
            dgvHoursOfService3.DataSource = dtHoursOfService3;
            dgvHoursOfService4.DataSource = dtHoursOfService4;

            //  BELOW IS THE DATA FOR THE DRIVER - BOTTOM LEFT
            dtHoursOfService.Rows.Add(new string[] { "Time Till Break", "" });
            dtHoursOfService.Rows.Add(new string[] { "Driving Time Left", "" });
            dtHoursOfService.Rows.Add(new string[] { "Shift Time Left", "" });
            dtHoursOfService.Rows.Add(new string[] { "Cycle Time Left", "" });
            dtHoursOfService2.Rows.Add(new string[] { "Last Cycle Reset Ended", "" });
            dtHoursOfService2.Rows.Add(new string[] { "Duty Status", "" });
            dtHoursOfService2.Rows.Add(new string[] { "Speed", "" });

            //                      BELOW IS THE LOCATION OF THE TRUCK
            dtHoursOfService3.Rows.Add(new string[] { "Driver Location: " });
            dtHoursOfService3.Rows.Add(new string[] { " " });

            //                      DRIVER 1
            dtHoursOfService4.Rows.Add(new string[] { "Driver 1: " });

            Helper.formatStartPageHoursOfServiceDGV(this.dgvHoursOfService, this.dgvHoursOfService2, this.dgvHoursOfService3, this.dgvHoursOfService4);


            // One chained assignment removes the column header borders from all seven load grids.
            this.dgvLoadOtherInfoOnLoad.ColumnHeadersBorderStyle = this.dgvLoadMoreInfo.ColumnHeadersBorderStyle = this.dgvLoadMoreInfo2.ColumnHeadersBorderStyle = this.dgvLoadDocuments.ColumnHeadersBorderStyle = this.dgvLoadStops.ColumnHeadersBorderStyle = this.dgvLoadAdditionalInfo.ColumnHeadersBorderStyle = this.dgvLoadAmounts.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            // Passing false hides the active-load buttons and shows View Last Load; it also redoes
            // the grid and button layout.
            this.activeLoadAdditionalControlsVisibleStatus(false);
            lblLoadInfoInvoice2.Font = lblLoadInfoLoadNumber.Font;
            txtLoadInfoInvoice2.Font = txtLoadInfoLoadNumber.Font;
            txtLoadInfoInvoice2.BackColor = txtLoadInfoLoadNumber.BackColor;
        }

        /// <summary>
        /// Compares userLevel with exact, case-sensitive strings, so "dispatch" or an empty string
        /// matches no branch. Dispatch, Safety, Manager and Accounting each keep the same four main
        /// menu items. In the context menu they share eleven items, and Dispatch also gets View
        /// Load On Driver App. All four levels hide the invoice and factoring buttons. Admin shows
        /// every item in both menus and leaves the buttons alone. Every path ends by hiding the
        /// factoring item.
        /// </summary>
        private void userLevelSettings(string userLevel = "")
        {
            if (userLevel == "Dispatch")
            {
                // Every item not in the allowed list is hidden explicitly, so settings left over
                // from a previous user level do not carry over.
                foreach (ToolStripMenuItem tsmi in this.menuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() { this.loadsToolStripMenuItem, this.exitCloseToolStripMenuItem,
                        this.supportToolStripMenuItem, this.changeUserToolStripMenuItem }.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (ToolStripMenuItem tsmi in this.contextMenuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() {this.addViewLoadNotesToolStripMenuItem, this.enterLoadsToolStripMenuItem,
                        this.enterNewBOLToolStripMenuItem, this.enterExpensesToolStripMenuItem, this.payELNEBEXToolStripMenuItem,
                        this.aboutToolStripMenuItem, this.pickDeliveryDaysApartToolStripMenuItem, this.quickEditsToolStripMenuItem,
                        this.sendEmailToolStripMenuItem, this.addToolStripMenuItem, this.displayMoreOptionsToolStripMenuItem,
                        this.viewLoadOnDriverAppToolStripMenuItem }.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                // Hides the Create Invoices and Create Factoring buttons for this level; only the
                // Admin branch leaves them as they were.
                foreach (Control c in new List<Control>() { this.buttonCreateInvoices, this.buttonCreateFactoring })
                {
                    c.Visible = false;
                }
            }

            if (userLevel == "Safety")
            {
                foreach (ToolStripMenuItem tsmi in this.menuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() { this.loadsToolStripMenuItem, this.exitCloseToolStripMenuItem,
                        this.supportToolStripMenuItem, this.changeUserToolStripMenuItem }.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (ToolStripMenuItem tsmi in this.contextMenuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() {this.addViewLoadNotesToolStripMenuItem, this.enterLoadsToolStripMenuItem,
                        this.enterNewBOLToolStripMenuItem, this.enterExpensesToolStripMenuItem, this.payELNEBEXToolStripMenuItem,
                        this.aboutToolStripMenuItem, this.pickDeliveryDaysApartToolStripMenuItem, this.quickEditsToolStripMenuItem,
                        this.sendEmailToolStripMenuItem, this.addToolStripMenuItem, this.displayMoreOptionsToolStripMenuItem}.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (Control c in new List<Control>() { this.buttonCreateInvoices, this.buttonCreateFactoring })
                {
                    c.Visible = false;
                }
            }

            if (userLevel == "Manager")
            {
                foreach (ToolStripMenuItem tsmi in this.menuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() { this.loadsToolStripMenuItem, this.exitCloseToolStripMenuItem,
                        this.supportToolStripMenuItem, this.changeUserToolStripMenuItem }.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (ToolStripMenuItem tsmi in this.contextMenuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() {this.addViewLoadNotesToolStripMenuItem, this.enterLoadsToolStripMenuItem,
                        this.enterNewBOLToolStripMenuItem, this.enterExpensesToolStripMenuItem, this.payELNEBEXToolStripMenuItem,
                        this.aboutToolStripMenuItem, this.pickDeliveryDaysApartToolStripMenuItem, this.quickEditsToolStripMenuItem,
                        this.sendEmailToolStripMenuItem, this.addToolStripMenuItem, this.displayMoreOptionsToolStripMenuItem}.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (Control c in new List<Control>() { this.buttonCreateInvoices, this.buttonCreateFactoring })
                {
                    c.Visible = false;
                }
            }

            if (userLevel == "Accounting")
            {
                foreach (ToolStripMenuItem tsmi in this.menuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() { this.loadsToolStripMenuItem, this.exitCloseToolStripMenuItem,
                        this.supportToolStripMenuItem, this.changeUserToolStripMenuItem }.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (ToolStripMenuItem tsmi in this.contextMenuStripMain.Items)
                {
                    if (new List<ToolStripMenuItem>() {this.addViewLoadNotesToolStripMenuItem, this.enterLoadsToolStripMenuItem,
                        this.enterNewBOLToolStripMenuItem, this.enterExpensesToolStripMenuItem, this.payELNEBEXToolStripMenuItem,
                        this.aboutToolStripMenuItem, this.pickDeliveryDaysApartToolStripMenuItem, this.quickEditsToolStripMenuItem,
                        this.sendEmailToolStripMenuItem, this.addToolStripMenuItem, this.displayMoreOptionsToolStripMenuItem}.Contains(tsmi))
                    {
                        tsmi.Visible = true;
                    }
                    else
                    {
                        tsmi.Visible = false;
                    }
                }

                foreach (Control c in new List<Control>() { this.buttonCreateInvoices, this.buttonCreateFactoring })
                {
                    c.Visible = false;
                }
            }

            // Admin turns every item in both menus visible but does not touch the two invoice
            // buttons, so they keep whatever visibility they already had.
            if (userLevel == "Admin")
            {
                foreach (ToolStripMenuItem tsmi in this.menuStripMain.Items)
                {
                    tsmi.Visible = true;
                }

                foreach (ToolStripMenuItem tsmi in this.contextMenuStripMain.Items)
                {
                    tsmi.Visible = true;
                }
            }

            // Runs after every branch, so the factoring item stays hidden even after the Admin
            // branch has shown all items.
            factoringToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Brings the form back to its login state. Other forms are closed, every control in the
        /// bottom caption panel is hidden except the training-videos button, and the login panel is
        /// centred and cleared.
        /// </summary>
        private void switchUserNames()
        {
            this.panelLogin.Visible = true;
            this.CloseAllOtherThanMainOpenForms();
            foreach (Control c in this.panelBottomCaption.Controls)
            {
                c.Visible = false;
            }

            // Shown again after the loop hid it, because it is one of the bottom caption controls.
            this.btnViewTrainingVideos.Visible = true;

            // Centres the title horizontally in the login panel. For example, a panel 1000 wide
            // and a label 400 wide give a Left of 500 - 200 = 300.
            this.labelELNEBEXStartUpPage.Left = panelLogin.Width / 2 - labelELNEBEXStartUpPage.Width / 2;

            this.panelBaseLogin.Left = this.panelLogin.Width / 2 - this.panelBaseLogin.Width / 2;
            this.panelBaseLogin.Top = this.panelLogin.Height / 2 - this.panelBaseLogin.Height / 2;

            // Clears both login fields and unchecks the terms box, so the next user must type new
            // credentials and accept the terms again.
            txtLoginUserName.Text = txtLoginPassword.Text = "";
            this.checkBoxTermsOfUsePolicies.Checked = false;

            // Makes Enter trigger the login button while the login panel is shown.
            this.AcceptButton = this.btnLogin;

            this.panelLogin.BringToFront();
        }

        /// <summary>
        /// Built fresh on each access from Helper.doc_Destination, so it follows any later change
        /// to that value. Each line has the form "displayIndex|header text", for example
        /// "3|Broker".
        /// </summary>
        private string indxFile { get { return Helper.doc_Destination + "/indexData.txt"; } }

        /// <summary>
        /// Applies the saved column order to dgvLoadsAll. If the index file exists, its lines are
        /// used. If it does not, the lines typed into richTextBoxDefaultColumnOrder are used
        /// instead. Lines without a pipe are skipped.
        /// </summary>
        private void runIndexDisplayForMainLoadDisplay()
        {
            // Creates the folder for the index file if it is missing, so later reads and writes do
            // not fail on the path.
            string directoryName = new FileInfo(indxFile).DirectoryName;
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
            string newText = "";

            string[] values = this.richTextBoxDefaultColumnOrder.Text.Split('\n');
            if (File.Exists(indxFile))
            {
                values = File.ReadAllLines(indxFile);
            }

            foreach (var item in values)
            {
                string[] data_array = item.Split('|');
                if (data_array.Length > 1)
                {
                    // The file stores header text, but the grid's Contains check and indexer need
                    // the column Name. A header of "Load Date" on a column named LoadDate
                    // therefore resolves to "LoadDate". If no header matches, the stored text
                    // itself is tried as a Name.
                    string columnName = dgvLoadsAll.Columns.Cast<DataGridViewColumn>().Where(column => column.HeaderText == data_array[1])
                          .Select(a => a.Name).FirstOrDefault();

                    string newheaderText = data_array[1];

                    if (columnName == null || String.IsNullOrWhiteSpace(columnName))
                    {
                        newheaderText = data_array[1];
                    }
                    else
                    {
                        newheaderText = columnName;
                    }


                    int display_index;
                    // A display index that cannot be parsed falls back to 1. For example,
                    // "x|Broker" would move Broker to position 1.
                    var parsed = Int32.TryParse(data_array[0], out display_index) ? display_index : 1;

                    // Skips indexes outside 0 to Count - 1, which would make setting DisplayIndex
                    // throw. With 10 columns, "12|Broker" leaves Broker where it is.
                    if (dgvLoadsAll.Columns.Contains(newheaderText) && parsed > -1 && parsed < dgvLoadsAll.Columns.Count)
                    {
                        dgvLoadsAll.Columns[newheaderText].DisplayIndex = parsed;
                    }

                    // Builds a line in the same "index|header" form from the column's current
                    // position. This string is not written anywhere by this method.
                    if (dgvLoadsAll.Columns.Contains(newheaderText))
                        newText += "\n" + dgvLoadsAll.Columns[newheaderText].DisplayIndex + "|" + dgvLoadsAll.Columns[newheaderText].HeaderText;

                }
            }
        }

        /// <summary>
        /// When indxData is null and the index file exists, the saved order is applied.
        /// panelColumnOrder is then placed over the grid's top-left corner cell, sized to the
        /// row-header width by the column-header height. The fill weights of the invoice and broker
        /// columns follow the LoadDate column's weight.
        /// </summary>
        private void getAndSetDisplayIndex(string doc_Destination, bool get = true, List<string> indxData = null)
        {
            string directoryName = new FileInfo(indxFile).DirectoryName;
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            if (indxData == null)
            {
                if (File.Exists(indxFile))
                {
                    runIndexDisplayForMainLoadDisplay();

                    panelColumnOrder.Location = dgvLoadsAll.Location;
                    panelColumnOrder.Size = new Size(dgvLoadsAll.RowHeadersWidth, dgvLoadsAll.ColumnHeadersHeight);
                }
            }

            this.panelColumnOrder.BackColor = appColors.lightNavy2;
            // With no index file, the corner panel is still placed, so it appears whether or not
            // an order has been saved.
            if (!File.Exists(indxFile))
            {
                panelColumnOrder.Location = dgvLoadsAll.Location;
                panelColumnOrder.Size = new Size(dgvLoadsAll.RowHeadersWidth, dgvLoadsAll.ColumnHeadersHeight);
            }

            if (dgvLoadsAll.Columns.Contains("LoadDate"))
            {
                // For example, if LoadDate has a FillWeight of 100, the invoice date and number
                // get 100 each and LoadBroker gets 250.
                var fillValue = dgvLoadsAll.Columns["LoadDate"].FillWeight;
                if (dgvLoadsAll.Columns.Contains("LoadInvoiceDate"))
                {
                    dgvLoadsAll.Columns["LoadInvoiceDate"].FillWeight = fillValue;
                }
                if (dgvLoadsAll.Columns.Contains("LoadInvoiceNumber"))
                {
                    dgvLoadsAll.Columns["LoadInvoiceNumber"].FillWeight = fillValue;
                }
                if (dgvLoadsAll.Columns.Contains("LoadBroker"))
                {
                    dgvLoadsAll.Columns["LoadBroker"].FillWeight = (float)(fillValue * 2.5);
                }
            }
        }

        /// <summary>
        /// Writes the visible columns' current order to the index file, sorted by display index. It
        /// writes only while the grid has focus, which is when the user is dragging a header. Index
        /// changes made while the grid is unfocused do not rewrite the file.
        /// </summary>
        private void dgvLoadsAll_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var lines = new List<string>();

            DataGridView dgv = this.dgvLoadsAll;

            string directoryName = new FileInfo(indxFile).DirectoryName;
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }

            if (dgv.ContainsFocus)
            {
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    // Hidden columns are left out, so the file lists only visible columns. Any
                    // column missing from the file keeps its default position when the order is
                    // applied.
                    if (column.Visible)
                    {
                        lines.Add(column.DisplayIndex + "|" + column.HeaderText);
                    }
                }

                // Sorts the entries by display index as a number and rebuilds each one from its
                // first two fields. For example, "2|Broker" and "0|Load Date" are written as
                // "0|Load Date" followed by "2|Broker". Int32.Parse cannot fail here, because
                // every first field came from an int DisplayIndex.
                var newData = lines.Select(str => new LineAndFields<string, List<string>>(str, str.Split('|').ToList()))
                    .Where(a => a._info.Count > 1).OrderBy(a => Int32.Parse(a._info[0])).Select(a => a._info[0] + "|" + a._info[1]).ToList();

                // Replaces the whole file on each change, joined with "\n"; File.ReadAllLines
                // splits on that when the file is read back.
                File.WriteAllText(indxFile, String.Join("\n", newData.ToArray()));
            }
        }

        /// <summary>
        /// Moves the corner panel back to the grid's location and shows instructions for reordering
        /// columns by dragging headers. The button text is saved before the message and restored
        /// after it.
        /// </summary>
        private void btnColumnOrder_Click(object sender, EventArgs e)
        {
            this.panelColumnOrder.Location = dgvLoadsAll.Location;

            string btnColumnOrderText = btnColumnOrder.Text;

            ELNEBEX.BusinessLogic.messages.showAlert.msg_Info(@"To change the column order, click and hold and then drag the column header to the desired location and release the mouse, to save the position/location", "COLUMN ORDER CHANGES");

            btnColumnOrder.Text = btnColumnOrderText;
        }

        /// <summary>
        /// After an edit in the column-order grid, the rows are sorted by col_display_index and
        /// then renumbered from 0 in their new order. For example, values 0, 2, 2, 5 become 0, 1,
        /// 2, 3. Any exception, such as a null cell value, is caught and ignored, leaving the grid
        /// as it was at that point.
        /// </summary>
        private void dgvColumnOrder_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                if ((!dgvColumnOrder.Rows[e.RowIndex].IsNewRow))
                {
                    try
                    {
                        int rowCount = dgvColumnOrder.Rows.Count;

                        string col_name = dgvColumnOrder["col_name", e.RowIndex].Value.ToString();

                        string col_displayindex = dgvColumnOrder["col_display_index", e.RowIndex].Value.ToString();

                        dgvColumnOrder.Sort(dgvColumnOrder.Columns["col_display_index"], ListSortDirection.Ascending);

                        // The loop runs from the last row to the first, writing each row's own
                        // position into its display-index cell.
                        for (int i = rowCount - 1; i > -1; --i)
                        {
                            dgvColumnOrder["col_display_index", i].Value = i;
                        }

                    }
                    catch
                    {

                    }

                }
            }
        }

        /// <summary>
        /// Handling this event stops DataGridView from showing its default error dialog, so invalid
        /// cell input in the column-order grid fails without a message.
        /// </summary>
        private void dgvColumnOrder_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Shows the buttons used for an active load when makeVisible is true. View Last Load
        /// always takes the opposite state and takes over the Save button's position and colours.
        /// The layout of dgvLoadsAll and the two invoice buttons is recalculated on every call.
        /// </summary>
        private void activeLoadAdditionalControlsVisibleStatus(bool makeVisible)
        {
            this.btnLoadInfoClearLoad.Visible = this.btnLoadInfoSaveLoad.Visible = this.btnManageDocuments.Visible = this.btnCancelThisLoad.Visible = this.btnDoNotInvoice.Visible = this.comboBoxRe.Visible = this.sfButtonRe.Visible = makeVisible;

            this.btnLoadInfoViewLastLoad.Visible = !makeVisible;
            this.btnLoadInfoViewLastLoad.Location = this.btnLoadInfoSaveLoad.Location;
            this.btnLoadInfoViewLastLoad.ForeColor = this.btnLoadInfoSaveLoad.ForeColor;
            this.btnLoadInfoViewLastLoad.BackColor = this.btnLoadInfoSaveLoad.BackColor;

            // The grid starts 20 pixels to the right of the broker name box and stretches to 5
            // pixels from the tab's right edge. For example, a box at 10 with width 300 gives Left
            // 330, and a tab 1200 wide gives Width 865.
            this.dgvLoadsAll.Left = this.txtLoadInfoBrokerName.Width + this.txtLoadInfoBrokerName.Left + 20;
            this.dgvLoadsAll.Width = this.tabPageLoads.Width - this.dgvLoadsAll.Left - 5;

            this.panelShowFilteredLoadsReportFilterSelection.Left = this.dgvLoadsAll.Left;

            // The two buttons are 160 wide and stacked with a 1-pixel gap, top-aligned with the
            // filter panel. In a 1200-wide tab their Left is 1200 - 5 - 160 = 1035.
            this.buttonCreateFactoring.Width = this.buttonCreateInvoices.Width = 160;
            this.buttonCreateInvoices.Top = this.panelShowFilteredLoadsReportFilterSelection.Top;
            this.buttonCreateFactoring.Top = this.buttonCreateInvoices.Top + this.buttonCreateInvoices.Height + 1;
            buttonCreateInvoices.Left = buttonCreateFactoring.Left = tabPageLoads.Width - 5 - buttonCreateInvoices.Width;

            updatePendingLabelsAndButtons();
        }

        /// <summary>
        /// Passes the invoice box to the shared leave handler only when it holds non-blank text,
        /// with null event args. Leaving a blank box does nothing.
        /// </summary>
        private void txtLoadInfoInvoice2_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(this.txtLoadInfoInvoice2.Text.Trim()))
            {
                this.txtLoadAndInvoiceInfo_Leave(this.txtLoadInfoInvoice2, null);
            }
        }

        /// <summary>
        /// Same rule for the load number box: it is forwarded to txtLoadAndInvoiceInfo_Leave only
        /// when it holds text that is not just whitespace.
        /// </summary>
        private void txtLoadInfoLoadNumber_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(this.txtLoadInfoLoadNumber.Text))
            {
                this.txtLoadAndInvoiceInfo_Leave(this.txtLoadInfoLoadNumber, null);
            }
        }
    }
}
