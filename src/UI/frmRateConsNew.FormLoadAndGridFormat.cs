/*
 * Sets up the rate confirmation form when it loads: it styles buttons, inputs and the WinForms
 * grids, binds the grids to empty typed lists, and maps their property columns to display headings
 * and fill weights through parallel lists. FORMAT_SFDATAGRID does the same for the Syncfusion
 * documents grid per document kind, converting relative weights to pixel widths.
 * FORMAT_DATAGRIDVIEW reapplies the loads and stops column mapping. During load, a background
 * worker fetches drivers and load documents while the UI thread keeps pumping messages. Email
 * refresh and the driver log fetch run on the thread pool, and the timers start.
 */
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using ELNEBEX.DataAccess;
using ELNEBEX.BusinessLogic.emails;
using ELNEBEX.BusinessLogic.read_documents;
using static ELNEBEX.BusinessLogic.read_documents.newRateCon;
using ELNEBEX.BusinessLogic.LogBooks.KeepTruckin;
using Syncfusion.WinForms.DataGrid.Styles;
using Syncfusion.WinForms.DataGrid;
using System.Media;
using System.Threading.Tasks;
using System.ComponentModel.Design;
using Syncfusion.WinForms.DataGrid.Events;
using System.Speech.Recognition;
using System.Threading;
using System.Diagnostics.Eventing.Reader;
using System.Net.NetworkInformation;
using System.Net.Mime;
using System.Linq.Expressions;
using static ELNEBEX.BusinessLogic.read_documents.get_load_number_and_pod_title;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        private void frmRateConsNew_Load(object sender, EventArgs e)
        {
            // Raises the search results grid to the top of the z-order so overlapping sibling
            // controls don't cover it.
            dgvSearchResults.BringToFront();
            List<Button> AllButtons = new List<Button>()
            {
                btnSaveLoadData,
                btnSignRateCon
            };
            foreach (Button MyButton in AllButtons)
            {
                // Both action buttons share the header colours used by the grids below, so buttons
                // and grid headers match.
                MyButton.BackColor = appColors.lightNavy2;
                MyButton.ForeColor = appColors.lightLightGrayText;
            }

            // Local aliases used again for the tooltips further down.
            TextBox txtPageRange = txtManageDocumentsPageRange;
            ComboBox cmbDocTitle = cmbDisplaySaveDocument;
            Color InpColor;
            comboBox1.BackColor = cmbExistingLoadFiles.BackColor = InpColor = appColors.inputs_BackColor;
            cmbDocTitle.BackColor = txtPageRange.BackColor = InpColor;

            // Any exception in this block is caught by the empty catch, which skips the rest of
            // the block; the finally block still runs the remaining startup steps.
            try
            {
                // Pixel splitter positions set while the split containers exist; the containers
                // are hidden later in this method.
                splitContainer1.SplitterDistance = 600;
                splitContainer2.SplitterDistance = 590;


                panel1.BackColor = appColors.lightNavy2;
                panel1.Visible = false;
                // Anchoring to both sides makes the panel stretch horizontally when the form is
                // resized.
                panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;

                List<DataGridView> AllDataView = new List<DataGridView>();
                AllDataView.Add(dgvLoadsData2);
                AllDataView.Add(dgvLoadStops2);
                AllDataView.Add(dgvBOLs);
                AllDataView.Add(dgvLoadNumberFinder);

                // Applies one shared look to all four WinForms grids before any per-grid column
                // mapping.
                foreach (DataGridView dataGridView in AllDataView)
                {
                    dataGridView.EnableHeadersVisualStyles = false;
                    dataGridView.RowHeadersVisible = false;
                    // True only for the stops grid and the BOL grid, which gives those two grids
                    // the blank new-row line; the loads grid and the finder grid get no such row.
                    dataGridView.AllowUserToAddRows = ((dataGridView.Name == "dgvLoadStops2" || dataGridView.Name == "dgvBOLs") != false ? true : false);
                    dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    dataGridView.GridColor = Color.SteelBlue;
                    dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 10, FontStyle.Bold);
                    dataGridView.ColumnHeadersDefaultCellStyle.BackColor = appColors.lightNavy2;
                    dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = appColors.lightLightGrayText;
                    dataGridView.BackgroundColor = appColors.inputs_BackColor;
                    dataGridView.DefaultCellStyle.Font = new Font(Helper.font_name_semibold, 9, FontStyle.Regular);
                    dataGridView.DefaultCellStyle.BackColor = appColors.inputs_BackColor;
                    // Only a grid that has a LoadInvoiceAmount column gets the bold font for it;
                    // other grids skip this step.
                    if (dataGridView.Columns.Contains("LoadInvoiceAmount"))
                    {
                        dataGridView.Columns["LoadInvoiceAmount"].DefaultCellStyle.Font = new Font(Helper.font_name, 9, FontStyle.Bold);

                    }

                    // Removes header borders and the right border of each cell, so only the
                    // SteelBlue grid lines separate cells.
                    dataGridView.AdvancedColumnHeadersBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
                    dataGridView.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                }

                //START SETUP LOAD RATE CON SPECIFIC DATAGRIDVIEW(S)
                List<load_just_read> load_Just_Reads = new List<load_just_read>();
                // Binding an empty list of the row type still creates one column per public
                // property, which the header mapping below depends on.
                dgvLoadsData2.DataSource = load_Just_Reads;

                List<load_stop> load_stops = new List<load_stop>();
                dgvLoadStops2.DataSource = load_stops;
       



                
                // The same list instance feeds both the WinForms loads grid and the Syncfusion
                // grid; the format call comes after binding so the Syncfusion grid already has
                // columns to style.
                sfDataGridLoadDocuments.DataSource = load_Just_Reads;
                FORMAT_SFDATAGRID("Rate Confirmation");
                //END SETUP LOAD RATE CON SPECIFIC DATAGRIDVIEW(S)

                //START SETUP BOL SPECIFIC DATAGRIDVIEW(S)
                List<get_load_number_and_pod_title> LoadDocuments = new List<get_load_number_and_pod_title>();
                dgvBOLs.DataSource = LoadDocuments;
                dgvBOLs.Visible = true;
                // The loads grid selects whole rows, while the BOL and stops grids select single
                // cells so that individual values can be edited.
                dgvLoadsData2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvBOLs.SelectionMode = dgvLoadStops2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                //END SETUP BOL SPECIFIC DATAGRIDVIEW(S) 


                //START SETUP BOL AND LOAD RATE CON SPECIFIC DATAGRIDVIEW(S)
                List<find_bol_load_number> finders = new List<find_bol_load_number>();
                // Seeds one row with an empty stop_from, so the finder grid shows a single blank
                // line for the user to type search values into.
                finders.Add(new find_bol_load_number()
                {
                    stop_from = ""
                });
                dgvLoadNumberFinder.DataSource = finders;

                // Parallel lists: the property name at index i gets the heading and fill weight at
                // index i. Example: stop_from is index 2, giving "Pick Up City State Or Zip" and
                // weight 30.
                List<string> allHeaders2 = "driver_reference,delivery_date,stop_from,stop_to,load_number,load_date".Split(',').ToList();
                List<string> allRealHeaders2 = "Driver,Delivery Date,Pick Up City State Or Zip,Delivery City State Or Zip,Load Number,Load Date".Split(',').ToList();
                List<int> columnSizes2 = new List<int>() { 13, 18, 30, 30, 26, 20 };
                foreach (DataGridViewColumn Dcol in dgvLoadNumberFinder.Columns)
                {
                    // If a column name is missing from allHeaders2, IndexOf returns -1 and the
                    // indexer throws; the outer catch then skips the rest of the setup.
                    Dcol.HeaderText = allRealHeaders2[allHeaders2.IndexOf(Dcol.Name)];
                    Dcol.FillWeight = columnSizes2[allHeaders2.IndexOf(Dcol.Name)];
                }
                try
                {

                    // Sizes the grid to its header plus exactly one row, with 2 extra pixels, so
                    // only the seeded input row shows. The empty catch covers the case where there
                    // is no row 0.
                    dgvLoadNumberFinder.Height = dgvLoadNumberFinder.ColumnHeadersHeight + dgvLoadNumberFinder.Rows[0].Height + 2;
                }
                catch (Exception ex)
                {
                }
                //END SETUP BOL AND LOAD RATE CON SPECIFIC DATAGRIDVIEW(S)
                List<string> allHeaders = "load_number,load_broker,load_amount,load_lumper,load_detention,Exclude".Split(',').ToList();
                List<string> allRealHeaders = "Load Number,Broker,Amount,Lumper,Detention,Exclude".Split(',').ToList();
                // Fill weights are relative, not pixels: Broker at 60 out of a total of 152 gets
                // about 39% of the grid width.
                List<int> columnSizes = new List<int>() { 24, 60, 17, 17, 19, 15 };
                List<string> money_columns = "load_amount,load_lumper,load_detention".Split(',').ToList();

                foreach (DataGridViewColumn Dcol in dgvLoadsData2.Columns)
                {
                    Dcol.HeaderText = allRealHeaders[allHeaders.IndexOf(Dcol.Name)];
                    Dcol.FillWeight = columnSizes[allHeaders.IndexOf(Dcol.Name)];
                    if (money_columns.Contains(Dcol.Name))
                    {
                        Dcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // "C2" shows these values as currency with two decimals in the current
                        // culture, right aligned like their headings.
                        Dcol.DefaultCellStyle.Format = "C2";
                    }
                }
                // The whole loads grid is display only; editing happens in the stops and BOL
                // grids.
                dgvLoadsData2.ReadOnly = true;



                var HideableColumns = "StopNumber,Address,Date,Time,Add_New,Delete".Split(',').ToList();
                // Splitting this string gives six entries, and the last two are empty, so Add_New
                // and Delete get blank headings.
                var NewHeaders = "Stop,Address,Date,Time,,".Split(',').ToList();
                var ColSizes = new List<int>() { 9, 50, 18, 15, 18, 15 };

                var CenteredHeaders = "Stop,Date,Time,Add_New,Delete".Split(',').ToList();
                var PictureBoxHeaders = "Add_New,Delete".Split(',').ToList();

                DataGridView dgv = dgvLoadStops2;
                dgv.ReadOnly = false;

                // Columns in the list are shown and relabelled; every other property column of the
                // stop type is hidden.
                foreach (DataGridViewColumn Dcol in dgv.Columns)
                {
                    if (HideableColumns.Contains(Dcol.Name))
                    {
                        Dcol.Visible = true;
                        Dcol.HeaderText = NewHeaders[HideableColumns.IndexOf(Dcol.Name)];
                        Dcol.FillWeight = ColSizes[HideableColumns.IndexOf(Dcol.Name)];

                        if (CenteredHeaders.Contains(Dcol.Name))
                        {
                            Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            Dcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        }

                        // Add_New and Delete act as button-like cells: blank heading, bold dark
                        // red text on yellow, and read-only so a click does not open an editor.
                        if (PictureBoxHeaders.Contains(Dcol.Name))
                        {
                            Dcol.HeaderText = "";
                            Dcol.DefaultCellStyle.Font = new Font(Helper.font_name_black, 8, FontStyle.Bold);
                            Dcol.DefaultCellStyle.ForeColor = Color.DarkRed;
                            Dcol.DefaultCellStyle.BackColor = Color.Yellow;
                            Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            Dcol.ReadOnly = true;
                        }
                    }
                    else
                    {
                        Dcol.Visible = false;
                    }
                }


                //START SETUP BOL SPECIFIC DATAGRIDVIEW(S)
                List<string> allHeaders3 = "load_Matched,load_Number,doc_Title,doc_previously_Processed,doc_Size,doc_Size_Too_Large,okay_to_upload".Split(',').ToList();
                List<string> allRealHeaders3 = "Matched,Load Number,Title,Previously Processed,Size,Large Size,OK To Save".Split(',').ToList();
                List<int> columnSizes3 = new List<int>() { 22, 40, 30, 27, 20, 20, 20 };
                // Only load_Number and doc_Title can be edited in the BOL grid; every other listed
                // column is read-only, and unlisted columns are hidden.
                List<string> AllowEditableColumns = "load_Number,doc_Title".Split(',').ToList();
                DataGridView dgv3 = dgvBOLs;
                dgv3.ReadOnly = false;

                foreach (DataGridViewColumn Dcol in dgv3.Columns)
                {
                    if (allHeaders3.Contains(Dcol.Name))
                    {
                        Dcol.Visible = true;
                        Dcol.HeaderText = allRealHeaders3[allHeaders3.IndexOf(Dcol.Name)];
                        Dcol.FillWeight = columnSizes3[allHeaders3.IndexOf(Dcol.Name)];
                        if (AllowEditableColumns.Contains(Dcol.Name))
                        {
                            Dcol.ReadOnly = false;
                        }
                        else
                        {
                            Dcol.ReadOnly = true;
                        }
                    }
                    else
                    {
                        Dcol.Visible = false;
                    }
                }

                // Enlarges the three main load info boxes to 14 pt bold so load number, broker and
                // amount stand out.
                List<TextBox> largeFontBoxes = new List<TextBox>();
                largeFontBoxes.Add(textBoxLoadNumber);
                largeFontBoxes.Add(txtLoadInfoBrokerName);
                largeFontBoxes.Add(txtLoadInfoAmount);
                foreach (TextBox t in largeFontBoxes)
                {
                    t.Font = new Font(Helper.font_name, 14, FontStyle.Bold);
                }
                //END SETUP BOL SPECIFIC DATAGRIDVIEW(S) 

                toolTip1.SetToolTip(txtPageRange, "To split the above document, enter your selected page numbers here e.g 1,3,5");
                toolTip1.SetToolTip(cmbDocTitle, "Select the document Title here");
                toolTip1.SetToolTip(dtpSignatureDate, "Enter the date for the Signature Stamp");

                toolTip1.SetToolTip(comboBox1, "Enter the document Load Number");
                // The \n in this text breaks the tooltip into two lines.
                toolTip1.SetToolTip(dgvLoadNumberFinder, "After selecting and displaying a load document above, you may start to enter the delivery date as shown on the document.\nYou may also enter the 'Ship From' and 'Ship To' addresses in order to search for the load and match it with this document");

                lblSignatureDate.ForeColor = Color.Black;
                lblAddLastStop.Text = "Add Next Stop";
                label466.ForeColor = label10.ForeColor = label11.ForeColor = Color.Black;
                lblAddLastStop.ForeColor = appColors.lightLightGrayText;
                lblAddLastStop.BackColor = dgvLoadStops2.ColumnHeadersDefaultCellStyle.BackColor;
                // A single space instead of an empty string gives the form a blank title.
                this.Text = " ";
            }
            catch { }
            finally
            {

                // Runs even if setup failed, so neither grid starts with a preselected row.
                dgvLoadsData2.ClearSelection();
                dgvLoadStops2.ClearSelection();
                label53.Text = lblNotValidIndicator.Text = "";
                // Set in finally, so the flag becomes true even when the styling block threw part
                // way through.
                form_completely_started = true;
                lblDuplicateLoadIndicator.Location = new Point(15, 225);


                update_load_numbers();

                pdfViewer2.Visible = false;
                panelViewMissingInfo.Size = new Size(425, 35);
                panelViewMissingInfo.BackColor = Color.Orange;
                richTextBox1.BackColor = panelViewMissingInfo.BackColor;
                lblClickToViewMissingInfo.Text = "Click here to View Message";
                ViewerAndGroupBox("", pdfViewerControl1, groupBoxDocViewer1, true, false);
                ViewerAndGroupBox("", pdfViewerControl2, groupBoxDocViewer2, true, false);
                groupBoxDocViewer1.Visible = groupBoxDocViewer2.Visible = false;
                
                // Pins the load info group box 20 px from the form's right edge and 30 px from the
                // top. The process docs box goes 10 px below it at the same right margin.
                groupBoxLoadInfo.Location = new Point(this.Width - groupBoxLoadInfo.Width - 20, 30);
                groupBoxProcessDocs.Location = new Point(this.Width - groupBoxProcessDocs.Width - 20, groupBoxLoadInfo.Top + groupBoxLoadInfo.Height + 10);
                groupBoxLoadInfo.Visible = false;
                //START GET THE LOADS CURRENTLY PRESENT FOR DRIVERS
                BackgroundWorker _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.DoWork += (object s, DoWorkEventArgs ee) =>
                {
                    Helper.Get_Drivers_List("");
                    Helper.get_loadDocuments();
                    Thread.Sleep(10);
                    // Passes both email table definitions in one call.
                    DapperAccess.create_base_tables(new List<string>()
                            {
                                ELNEBEX.BusinessLogic.emails.EmailData.CREATETABLE,
                                ELNEBEX.BusinessLogic.emails.EmailData.CREATETABLEATTACHMENTS,
                            });
                };

                _backgroundWorker.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs ee) =>
                {

                };

                _backgroundWorker.RunWorkerAsync();

                // Busy-waits until the worker ends, calling DoEvents so the UI thread keeps
                // processing messages. Load does not continue until the data fetch and table
                // creation are done.
                while (_backgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                

            }
            dgvLoadNumberFinder.Visible = false;
            label7.Visible = false;


            // Chained assignment puts both the split container and the PDF viewer directly below
            // the menu panel.
            splitContainerNewLoadsNewBOLs.Top = pdfViewer1.Top = panelMenuHolder.Top + panelMenuHolder.Height;

            richTextBoxFuelPrices.Location = new Point(330, 476);
            panelViewMissingInfo.Location = new Point(79, 524);


            // The click handler is called directly, with the button as sender and null event args,
            // so it must not rely on e. It runs twice in a row.
            buttonBOLPODRateCon_Click(buttonBOLPODRateCon, null);
            buttonBOLPODRateCon_Click(buttonBOLPODRateCon, null);
            autoCompleteMain.AutoCompleteItemBrowsed += autoComplete1_AutoCompleteItemBrowsed;
            autoCompleteMain.AutoCompleteItemSelected += autoCompleteBroker_AutoCompleteItemSelected;
            // Started on the thread pool and not awaited, so the email update runs while Load
            // continues.
            Task.Factory.StartNew(() =>
            {
                EmailData.UpdateEmails(false, 1000);
            });

            // Reapplies the loads and stops column headings, weights and alignment after the click
            // handler calls above.
            FORMAT_DATAGRIDVIEW();
            splitContainer1.Visible = false;
            splitContainer2.Visible = false;
            groupBoxProcessDocs.Visible = true;
            

            // Starts both timers, then sets timer1 to 10 ms.
            timerEmailRefresh.Start();
            timer1.Start();
            timer1.Interval = 10;

            //START SET AND POPULATE LOG EVENTS AS SOON AS THE APP LOADS, BUT NOT BEFORE THEN, SO AS TO SPEED UP APP LAUNCH
            Task.Factory.StartNew(() =>
            {
                // Builds a range from seven days before today to the start of tomorrow, both
                // passed as culture-dependent ToString text, with an empty third argument.
                DateTime startDT = DateTime.Today;
                startDT = startDT.AddDays(-7);
                string jsonFormatedStartTime = startDT.ToString();
                startDT = DateTime.Today;
                startDT = startDT.AddDays(1);

                // The result is written to a static field on Form1 from a pool thread; until this
                // task completes, readers see whatever value the field held before.
                Form1.MasterLogEvents = get_Driver_Logs.getLogEventsForDateRange(jsonFormatedStartTime, startDT.ToString(), "");
            });
            //END SET AND POPULATE LOG EVENTS AS SOON AS THE APP LOADS

            CREATE_VIEWER_CLOSE_BUTTONS(); 


           

            // The load info box is shown but disabled, so its inputs are visible and cannot be
            // used until enabled elsewhere.
            groupBoxLoadInfo.Visible = true;
            groupBoxLoadInfo.Enabled = false;
        }



        /// <summary>
        /// Formats the Syncfusion documents grid for one document kind chosen by an exact string
        /// match. Any other string skips the column formatting, but the grid-wide settings at the
        /// end still apply.
        /// </summary>
        private void FORMAT_SFDATAGRID(string DeptToFormat)
        {
            SfDataGrid documentsGrid = sfDataGridLoadDocuments;
            if (DeptToFormat == "Rate Confirmation")
            {


                List<string> allHeaders = "load_number,load_broker,load_amount,load_lumper,load_detention,Exclude".Split(',').ToList();
                List<string> allRealHeaders = "Load Number,Broker,Amount,Lumper,Detention,Exclude".Split(',').ToList();
                List<int> columnSizes = new List<int>() { 24, 60, 17, 17, 19, 15 };
                List<string> money_columns = "load_amount,load_lumper,load_detention".Split(',').ToList();
                List<string> allowediting_columns = "Exclude".Split(',').ToList();
                // Turns relative weights into pixel widths: each width is weight times grid width
                // divided by the weight total, using integer division. Example: total 152, grid
                // 760 px, Load Number at 24 gives 24*760/152 = 120 px.
                int sum = columnSizes.Sum();
                int totalSize = documentsGrid.Width;

                List<int> InnerColumnSizes = new List<int>();
                for (int b = 0; b < columnSizes.Count; b++)
                {
                    InnerColumnSizes.Add((columnSizes[b] * totalSize) / sum);
                }



                // Columns are matched by MappingName, the bound property name; unmatched columns
                // are hidden.
                foreach (GridColumn Dcol in documentsGrid.Columns)
                {
                    if (allHeaders.Contains(Dcol.MappingName))
                    {
                        Dcol.Visible = true;
                        Dcol.HeaderText = allRealHeaders[allHeaders.IndexOf(Dcol.MappingName)];
                        Dcol.Width = InnerColumnSizes[allHeaders.IndexOf(Dcol.MappingName)];
                        Dcol.HeaderStyle.Font = new GridFontInfo(new Font("Segoe UI", 10, FontStyle.Bold));
                        Dcol.HeaderStyle.BackColor = appColors.lightNavy2;
                        Dcol.HeaderStyle.TextColor = appColors.lightLightGrayText;

                        // Only Exclude is editable in this mode, so the user can mark a rate
                        // confirmation to leave out while the values stay fixed.
                        if (!allowediting_columns.Contains(Dcol.MappingName))
                        {
                            Dcol.AllowEditing = false;
                        }
                        else
                        {
                            Dcol.AllowEditing = true;
                        }

                        if (money_columns.Contains(Dcol.MappingName))
                        {
                            Dcol.HeaderStyle.HorizontalAlignment = HorizontalAlignment.Right;
                            Dcol.CellStyle.HorizontalAlignment = HorizontalAlignment.Right;
                            Dcol.Format = "C2";
                        }

                        // The two text columns get left-aligned headings, while money headings are
                        // right aligned above.
                        if (Dcol.MappingName == "load_broker" || Dcol.MappingName == "load_number")
                        {
                            Dcol.HeaderStyle.HorizontalAlignment = HorizontalAlignment.Left;
                        }

                    }
                    else
                    {
                        Dcol.Visible = false;
                    }


                }



            }
            else if (DeptToFormat == "Bill Of Lading")
            {
                List<string> allHeaders = "load_Matched,load_Number,doc_Title,doc_previously_Processed,doc_Size,doc_Size_Too_Large,okay_to_upload,Exclude".Split(',').ToList();
                List<string> allRealHeaders = "Matched,Load Number,Title,Previously Processed,Size,Large Size,OK To Save,Exclude".Split(',').ToList();
                List<int> columnSizes = new List<int>() { 22, 40, 30, 27, 20, 20, 20, 15 };
                List<string> AllowEditableColumns = "load_Number,doc_Title,Exclude".Split(',').ToList();
                // Weights here total 194, so on a 970 px grid, Matched at 22 gets 22*970/194 = 110
                // px; truncation can leave a few pixels unused.
                int sum = columnSizes.Sum();
                int totalSize = documentsGrid.Width;

                List<int> InnerColumnSizes = new List<int>();
                for (int b = 0; b < columnSizes.Count; b++)
                {
                    InnerColumnSizes.Add((columnSizes[b] * totalSize) / sum);
                }



                // Restricts the BOL view to selecting one whole row at a time.
                documentsGrid.SelectionUnit = Syncfusion.WinForms.DataGrid.Enums.SelectionUnit.Row;
                documentsGrid.SelectionMode = Syncfusion.WinForms.DataGrid.Enums.GridSelectionMode.Single;

                foreach (GridColumn Dcol in documentsGrid.Columns)
                {
                    if (allHeaders.Contains(Dcol.MappingName))
                    {
                        Dcol.Visible = true;
                        Dcol.HeaderText = allRealHeaders[allHeaders.IndexOf(Dcol.MappingName)];
                        Dcol.Width = InnerColumnSizes[allHeaders.IndexOf(Dcol.MappingName)];
                        Dcol.HeaderStyle.Font = new GridFontInfo(new Font("Segoe UI", 10, FontStyle.Bold));
                        Dcol.HeaderStyle.BackColor = appColors.lightNavy2;
                        Dcol.HeaderStyle.TextColor = appColors.lightLightGrayText;

                        if (AllowEditableColumns.Contains(Dcol.MappingName))
                        {
                            Dcol.AllowEditing = true;
                        }
                        else
                        {
                            Dcol.AllowEditing = false;
                        }
                    }
                    else
                    {
                        Dcol.Visible = false;
                    }

                }
            }
            else if (DeptToFormat == "Email Report")
            {
                // Email Report keeps every generated column visible and only styles the headings,
                // leaving widths to Fill mode below.
                foreach (GridColumn Dcol in documentsGrid.Columns)
                {
                    Dcol.HeaderStyle.Font = new GridFontInfo(new Font("Segoe UI", 10, FontStyle.Bold));
                    Dcol.HeaderStyle.BackColor = appColors.lightNavy2;
                    Dcol.HeaderStyle.TextColor = appColors.lightLightGrayText;
                }
                documentsGrid.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.Fill;
            }



            // These settings apply to every mode, including an unrecognised one: users can drag,
            // group by, sort and resize columns, and the group drop area is shown.
            documentsGrid.BackColor = appColors.inputs_BackColor;
            documentsGrid.AllowDraggingColumns = true;
            documentsGrid.AllowGrouping = true;
            documentsGrid.AllowSorting = true;
            documentsGrid.AllowResizingColumns = true;
            documentsGrid.ShowGroupDropArea = true;
        }


        /// <summary>
        /// Applies the same heading, weight and alignment mapping for the loads and stops grids as
        /// the load handler does. It is not wrapped in try, so a loads grid column whose Name is
        /// not in allHeaders throws here.
        /// </summary>
        private void FORMAT_DATAGRIDVIEW()
        {



            List<string> allHeaders = "load_number,load_broker,load_amount,load_lumper,load_detention,Exclude".Split(',').ToList();
            List<string> allRealHeaders = "Load Number,Broker,Amount,Lumper,Detention,Exclude".Split(',').ToList();
            List<int> columnSizes = new List<int>() { 24, 60, 17, 17, 19, 15 };
            List<string> money_columns = "load_amount,load_lumper,load_detention".Split(',').ToList();

            foreach (DataGridViewColumn Dcol in dgvLoadsData2.Columns)
            {
                Dcol.HeaderText = allRealHeaders[allHeaders.IndexOf(Dcol.Name)];
                Dcol.FillWeight = columnSizes[allHeaders.IndexOf(Dcol.Name)];
                if (money_columns.Contains(Dcol.Name))
                {
                    Dcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Dcol.DefaultCellStyle.Format = "C2";
                }
            }
            dgvLoadsData2.ReadOnly = true;



            var HideableColumns = "StopNumber,Address,Date,Time,Add_New,Delete".Split(',').ToList();
            // As in the load handler, the two trailing empty entries give Add_New and Delete blank
            // headings.
            var NewHeaders = "Stop,Address,Date,Time,,".Split(',').ToList();
            var ColSizes = new List<int>() { 9, 50, 18, 15, 18, 15 };

            var CenteredHeaders = "Stop,Date,Time,Add_New,Delete".Split(',').ToList();
            var PictureBoxHeaders = "Add_New,Delete".Split(',').ToList();

            DataGridView dgv = dgvLoadStops2;
            dgv.ReadOnly = false;

            // Shows and styles only the listed stop columns and hides every other property column.
            foreach (DataGridViewColumn Dcol in dgv.Columns)
            {
                if (HideableColumns.Contains(Dcol.Name))
                {
                    Dcol.Visible = true;
                    Dcol.HeaderText = NewHeaders[HideableColumns.IndexOf(Dcol.Name)];
                    Dcol.FillWeight = ColSizes[HideableColumns.IndexOf(Dcol.Name)];

                    if (CenteredHeaders.Contains(Dcol.Name))
                    {
                        Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        Dcol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }

                    if (PictureBoxHeaders.Contains(Dcol.Name))
                    {
                        Dcol.HeaderText = "";
                        Dcol.DefaultCellStyle.Font = new Font(Helper.font_name_black, 8, FontStyle.Bold);
                        Dcol.DefaultCellStyle.ForeColor = Color.DarkRed;
                        Dcol.DefaultCellStyle.BackColor = Color.Yellow;
                        Dcol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        Dcol.ReadOnly = true;
                    }
                }
                else
                {
                    Dcol.Visible = false;
                }
            }

        }


        #region DEFAULT IDE GENERATED METHODS

        /// <summary>
        /// Empty handler: text changes in this box trigger no action.
        /// </summary>
        private void textBox22_TextChanged(object sender, EventArgs e)
        {

        }






        #endregion




    }
}
