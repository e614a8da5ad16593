/*
 * Loads the loads ready for processing for the current company and view, binds them to the
 * processing grid, and fills the summary and prior-processing grids. get_invoices reads the radio
 * buttons to pick a view and builds MySQL query strings around the escaped company value. It then
 * runs three Dapper queries on one connection: the loads, the per-submission totals, and the
 * documents for those loads. In prior mode it keeps only the loads whose address field matches a
 * document name with the prior title, and it attaches documents to each load by load number. It
 * stores its results in form fields (invss, allProcessInvoices and the column lists) before
 * calling applyInvoiceFilter and hide_show_columns, then styles whatever columns and rows the grid
 * holds. Finally it starts a document fetch on a background task without awaiting it and restores
 * the form's opacity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using APP = ELNEBEX.BusinessLogic.invoices;

namespace ELNEBEX.UI
{
    public partial class frmInvoices : Syncfusion.Windows.Forms.MetroForm
    {
        //================================================================== 
        // MANIPULATE THE DATA AND COLUMNS
        //==================================================================
        private void get_invoices(string where_string = "", bool calling_prior_actions = false, DateTime _date = new DateTime())
        {
            //==================================================================
            // INTIAL VARIABLE DETERMINATION AND STYLING
            //==================================================================

            Opacity = 0.8;

            // Checks run in the order Invoice, Factor, Direct, and the first checked button wins.
            // With none checked, view_opt is empty: the where string and the department label then
            // fall to their direct-billing branches, but the per-view column hiding and the button
            // font changes are skipped.
            var view_opt = (radioButtonInvoice.Checked) ? "Invoice" : (radioButtonFactor.Checked) ? "Factor" : (radioButtonDirectBill.Checked) ? "Direct" : "";

            // A blank combo leaves _MC at its previous value, so the company filter carries over
            // between refreshes until another value is entered.
            if (!string.IsNullOrWhiteSpace(comboBoxMC.Text))
            {
                _MC = comboBoxMC.Text;
            }

            // Every query below places this value inside single quotes, so it is escaped once here
            // and reused. A null _MC is replaced by an empty string before escaping.
            var mcSql = MySql.Data.MySqlClient.MySqlHelper.EscapeString(_MC ?? "");

            // The test-integration checkbox is shown only in the factoring view when factoring
            // credentials exist. Both branches uncheck it, so every refresh clears an earlier test
            // choice.
            if (view_opt == "Factor" && Helper.factoring_company.hasFactoringCredentials)
            {
                checkBoxTestFactoringFileIntegration.Visible = true;
                checkBoxTestFactoringFileIntegration.Checked = false;
            }
            else
            {
                checkBoxTestFactoringFileIntegration.Visible = false;
                checkBoxTestFactoringFileIntegration.Checked = false;
            }
            //==================================================================
            // IN MEMORY TABLES
            //==================================================================
            var getDocTitlesL = "SELECT dateSubmitted,Doc_Title,Doc_Name,Doc_Dept,Doc_MC FROM tblTestDocs WHERE Doc_MC = '" + mcSql + "'" + " AND Doc_Dept IN('1022','1001') GROUP BY CONCAT(dateSubmitted,Doc_Title,Doc_Name)";
            // Derived table of this company's documents in the two listed department codes. It is
            // grouped on the concatenation of date, title and name, so each distinct submission
            // appears once. It joins to loads only on company; the department queries below narrow
            // the match by comparing a load's address field with Doc_Name.
            var joinTableDocs = "INNER JOIN (" + getDocTitlesL + ") as tbl ON LoadThisCo = Doc_MC";
            //==================================================================
            var _tblTestDocs = DataAccess.DapperAccess.dt_getMySQL("SELECT dateSubmitted,Doc_Title,Doc_Name,Doc_Dept,Doc_MC FROM tblTestDocs WHERE Doc_MC = '" + mcSql + "'" + " AND Doc_Dept IN('1022','1001')", "");
            var getPriorDates = "SELECT LoadInvoiceDate AS Date,ROUND(SUM(LoadInvoiceAmount),2) AS Amount,COUNT(LoadInvoiceDate) AS Count,'Invoice' AS Dept FROM tblLoads1 WHERE LoadThisCo = '" + mcSql + "' GROUP BY LoadInvoiceDate UNION SELECT LoadFactoredDate,ROUND(SUM(LoadFactoredAmount),2),COUNT(LoadFactoredDate),'Factor'" + "  FROM tblLoads1 WHERE LoadThisCo = '" + mcSql + "' GROUP BY LoadFactoredDate UNION SELECT DirectBillingDate,ROUND(SUM(DirectBillingAmount),2),COUNT(DirectBillingDate),'Direct_Bill' FROM tblLoads1 WHERE LoadThisCo = '" + mcSql + "' GROUP BY DirectBillingDate  ORDER BY 1 DESC";
            // Totals for the prior-processing grids. Each UNION branch sums and counts one
            // department's amounts for the loads whose invoice, factoring or direct-billing
            // address equals a document name. It groups by dateSubmitted and tags the rows
            // 'Invoice', 'Factor' or 'Direct_Bill', and those tags are matched exactly when the
            // grids are bound near the end. COUNT includes only loads whose date column for that
            // department is non-null, and ORDER BY 1 DESC lists the newest submission first.
            getPriorDates = "SELECT dateSubmitted AS Date,ROUND(SUM(LoadInvoiceAmount),2) AS Amount,COUNT(LoadInvoiceDate) AS Count,'Invoice' AS Dept FROM tblLoads1" + " " + joinTableDocs + " WHERE LoadThisCo = '" + mcSql + "'" + " AND LoadInvoiceAddress = Doc_Name GROUP BY 1 UNION SELECT dateSubmitted,ROUND(SUM(LoadFactoredAmount),2),COUNT(LoadFactoredDate),'Factor'" + "  FROM tblLoads1" + " " + joinTableDocs + " WHERE LoadThisCo = '" + mcSql + "'" + " AND LoadFactoringStatementAddress = Doc_Name GROUP BY 1 UNION SELECT dateSubmitted,ROUND(SUM(DirectBillingAmount),2),COUNT(DirectBillingDate),'Direct_Bill' FROM tblLoads1" + " " + joinTableDocs + " WHERE LoadThisCo = '" + mcSql + "'" + " AND DirectBillingStatementAddress = Doc_Name GROUP BY 1  ORDER BY 1 DESC";

            //==================================================================
            //BROKER CALCULATED BALANCES 
            //==================================================================
            var query_with_broker_balances = "SELECT LoadID,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,CASE WHEN LoadBrokerInvoiceAddress IS NULL THEN (SELECT BrokerLineAddressInvoice FROM tblBrokers WHERE BrName = LoadBroker LIMIT 1) ELSE LoadBrokerInvoiceAddress END AS LoadBrokerInvoiceAddress,LoadFactoringStatementAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,CASE WHEN LENGTH(LoadLastDelivery) > 4 THEN LoadLastDelivery ELSE COALESCE(Stop12,Stop11,Stop10,Stop9,Stop8,Stop7,Stop6,Stop5,Stop4,Stop3,Stop2,Stop1) END AS LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadInvoiceAddress,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate,DirectBillingStatementAddress,LoadThisCo,LoadBrokerPaidLumper FROM tblLoads1 ";
            // Uses the same FROM clause and filter text as the main load query. It becomes the IN
            // subquery of brokerDocs, so documents are fetched only for the load numbers this
            // refresh returns.
            var getLoadNumbersToExcludeFromDocs = "SELECT LoadNumber FROM tblLoads1 ";
            var sql_with_broker_balances = "WHERE LoadBrokerAmountReceipt = 0 AND LoadThisCo = '" + mcSql + "' AND LoadDate > '" + DateTime.Today.AddMonths(-6).ToString("yyyy-MM-01") + "'";

            // A caller-supplied where_string replaces the ready-to-process filter entirely. It is
            // appended verbatim after "FROM tblLoads1 ", so it must be text that is valid at that
            // point, such as a full WHERE clause.
            if (where_string != "")
            {
                query_with_broker_balances += where_string;
                getLoadNumbersToExcludeFromDocs += where_string;
            }
            else
            {
                // Because of operator precedence, the ORDER BY is attached only to the
                // direct-billing string, which is also used when no view is selected; the invoice
                // and factor strings get no ordering added here. The ?? "" turns a null invoice or
                // factor string into no filter, while the direct branch can never be null because
                // of the concatenation.
                var whereString = (view_opt == "Invoice" ? readyToInvoiceWhereStr : view_opt == "Factor" ? readyToFactorWhereStr : readyToDirectBillWhereStr + " ORDER BY LoadBroker,LoadDate DESC") ?? "";
                query_with_broker_balances += whereString;
                // The ORDER BY is stripped because this text ends up inside IN(...) in brokerDocs.
                // For strings that lack that exact text, the Replace changes nothing.
                getLoadNumbersToExcludeFromDocs += whereString.Replace(" ORDER BY LoadBroker,LoadDate DESC", "");
            }
            // Only documents in department '1001' for the current company are fetched, and they
            // are later matched to loads by LoadNumber.
            var brokerDocs = "SELECT Doc_ID,LoadNumber,Doc_MC,Doc_Name,Doc_Dept,Doc_Title,OtherIDNumber FROM tblTestDocs WHERE " + "Doc_MC = '" + mcSql + "' AND LoadNumber IN(" + getLoadNumbersToExcludeFromDocs + ")" + " AND Doc_Dept = '1001'";
            //==================================================================
            // DEPARTMENT TITLE DETERMINATION
            //==================================================================
            //Set Department Being Worked On Management Screen
            if (!calling_prior_actions)
            {
                lblDepartmentActive.Text = view_opt == "Invoice" ? "Invoicing" : view_opt == "Factor" ? "Factoring" : "Direct Billing";
            }
            else
            {
                // _date is used only for this label text and is not checked, so a caller that
                // omits it still gets a label built from the default DateTime.
                lblDepartmentActive.Text = view_opt == "Invoice" ? "Prior Invoicing on " + _date.ToString("MM/dd/yyyy") : view_opt == "Factor" ? "Prior Factoring on " + _date.ToString("MM/dd/yyyy") : "Prior Direct Billing on " + _date.ToString("MM/dd/yyyy");
            }

            //==================================================================
            // TABLES TO STORE
            //==================================================================
            invss = new List<APP.invoices>();
            // Each result list starts empty. If the connection or a query throws and the catch
            // below ignores the exception, the loops and bindings later in the method see an empty
            // list rather than null.
            var incPriorProcessTable = new List<APP.invoices.prior_processing>();
            invss_with_broker_balances = new List<APP.invoices>();
            var loadDocs = new List<APP.invoices.load_docs>();

            //============================================
            //GET BROKER BALANCES
            //============================================
            using (IDbConnection connection = new MySql.Data.MySqlClient.MySqlConnection(Helper.ConnectionString))
            {
                // All three queries share one open connection. An exception from any of them is
                // ignored: lists filled by earlier queries keep their rows, and later ones stay
                // empty.
                try
                {
                    if (connection.State == ConnectionState.Closed) { connection.Open(); }

                    // Dapper fills APP.invoices members whose names match the result columns.
                    // LoadBrokerInvoiceAddress falls back to the broker's invoice address line
                    // when the load's own value is null. LoadLastDelivery uses the stored value
                    // when it is longer than 4 characters, and otherwise the highest-numbered
                    // non-null stop; for example, with Stop1 to Stop3 set and later stops null, it
                    // takes Stop3.
                    invss = connection.Query<APP.invoices>(sql: query_with_broker_balances, buffered: true, commandType: CommandType.Text).ToList();

                    // Prior totals are queried on every call, in live and prior mode alike,
                    // because the three prior grids are rebound at the end of every call.
                    incPriorProcessTable = connection.Query<APP.invoices.prior_processing>(sql: getPriorDates, buffered: true, commandType: CommandType.Text).ToList();

                    loadDocs = connection.Query<APP.invoices.load_docs>(sql: brokerDocs, buffered: true, commandType: CommandType.Text).ToList();
                }
                catch (Exception) { }
            }
            //==================================================================
            //POST PROCESS
            //==================================================================
            if (calling_prior_actions)
            {
                List<APP.invoices> pr = new List<APP.invoices>();

                // Built from the company's documents read earlier through DataAccess. It collects
                // the Doc_Name of every row whose Doc_Title exactly equals prior_invoicing_Title;
                // DataRow values are turned into strings, so a database null becomes an empty
                // string.
                List<string> invoicesInvolved = _tblTestDocs.AsEnumerable()
                    .Select(row => new
                    {
                        row = row,
                        sentDate = DateTime.TryParse(row["dateSubmitted"].ToString(), out DateTime parsedDate) ? parsedDate : DateTime.MinValue
                    })
                    .Select(a => new
                    {
                        a.row,
                        a.sentDate,
                        docTitle = a.row["Doc_Title"].ToString()
                    })
                    .Select(a => new
                    {
                        a.row,
                        a.sentDate,
                        a.docTitle,
                        docDept = a.row["Doc_Dept"].ToString()
                    })
                    .Select(a => new
                    {
                        a.sentDate,
                        a.docTitle,
                        a.docDept,
                        docName = a.row["Doc_Name"].ToString()
                    })
                    .Where(x => x.docTitle == prior_invoicing_Title)
                    .Select(x => x.docName)
                    .ToList();
                // Each view keeps the loads whose own address field appears in that name list. For
                // example, with names "a.pdf" and "b.pdf", the Factor view keeps a load whose
                // LoadFactoringStatementAddress is "b.pdf" and drops one whose address is null or
                // "c.pdf". The match is exact and case-sensitive.
                if (view_opt == "Invoice") { pr = invss.Where(a => invoicesInvolved.Contains(a.LoadInvoiceAddress)).ToList(); }
                else if (view_opt == "Factor") { pr = invss.Where(a => invoicesInvolved.Contains(a.LoadFactoringStatementAddress)).ToList(); }
                else if (view_opt == "Direct") { pr = invss.Where(a => invoicesInvolved.Contains(a.DirectBillingStatementAddress)).ToList(); }
                else { pr = invss; }
                // With no view selected, pr is invss itself, so prior mode leaves the list
                // unchanged.
                invss = pr;
            }

            foreach (var i in invss)
            {
                // Each load gets a new list of the fetched documents with its LoadNumber; a load
                // with no match gets an empty list. This scans all of loadDocs once per load.
                i.Docs = loadDocs.Where(d => d.LoadNumber == i.LoadNumber).ToList();

                //If Amazon Has No Money For Load, Set To No Select
                if (i.LoadBroker == "AMAZON" && i.LoadBrokerAmountReceipt < 1)
                {
                    // Loads from the broker named in this check that show less than 1 in broker
                    // receipts are marked as not selected. Every other load keeps the Select value
                    // it was created with.
                    i.Select = false;
                }
            }

            //==================================================================
            // COLUMNS TO SEE 
            //==================================================================
            visible = new List<string>();
            // visible, visibleAKA and visibleWeight are parallel lists: the column name at
            // position n takes the header text and fill weight at position n. They are reset here
            // and filled below, either from the factor lists or by hide_show_columns.
            visibleAKA = new List<string>();
            visibleWeight = new List<int>();

            //COLUMNS CURRENCY
            var currencyCols = "LoadInvoiceAmount,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadBrokerAmountReceipt,LoadFactoredAmountFee,LoadReserveAmountReceipt,DirectBillingAmount".Split(',').ToList();

            ////INVOICE VISIBILITY/WIDTH
            invoiceVisible = "Select,LoadDate,LoadNumber,LoadBroker,LoadBrokerInvoiceAddress,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,LoadLastDelivery,LoadBrokerInvoiceEmail".Split(',').ToList();
            invoiceVisibleAKA = "Select,Load Date,Load Number,Load Broker,Broker Invoice Address,Load Amount,Load Lumper,Load Detention,Load TONU,Other Amount,Other Amount Title,Driver,Truck,Trailer,Do Not Factor,Do Not Invoice,Load Pick Up,Load Last Delivery,Broker Invoice Email".Split(',').ToList();
            // Holds 19 entries, matching the 19 names and 19 headers above. If these counts ever
            // differ, the column loop skips setting headers or widths.
            invoiceVisibleWeight = invoiceVisibleWeight = new List<int> { 22, 40, 75, 85, 125, 40, 35, 35, 35, 35, 55, 35, 35, 35, 27, 27, 100, 100, 80 };

            //FACTOR VISIBILITY/WIDTH    
            factorVisible = "Select,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,LoadBrokerInvoiceAddress,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,LoadLastDelivery,LoadBrokerInvoiceEmail".Split(',').ToList();
            factorVisibleAKA = "Select,Load Date,Load Number,Load Invoice Number,Load Invoice Date,Load Invoice Amount,Load Broker,Broker Invoice Address,Load Amount,Load Lumper,Load Detention,Load TONU,Other Amount,Other Amount Title,Driver,Truck,Trailer,Do Not Factor,Do Not Invoice,Load Pick Up,Load Last Delivery,Broker Invoice Email".Split(',').ToList();
            // Holds 22 entries, matching the 22 factor names and headers, for the same reason as
            // the invoice lists.
            factorVisibleWeight = new List<int> { 24, 40, 75, 35, 40, 40, 125, 135, 40, 35, 37, 35, 35, 75, 35, 35, 35, 27, 27, 100, 100, 80 };

            //DIRECT VISIBILITY/WIDTH
            directVisible = "Select,LoadDate,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,LoadBrokerInvoiceAddress,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,LoadLastDelivery,LoadBrokerInvoiceEmail".Split(',').ToList();

            var originalCols = "Select,LoadNumber,LoadInvoiceNumber,LoadInvoiceDate,LoadInvoiceAmount,LoadBroker,LoadBrokerInvoiceAddress,LoadFactoringCompany,LoadAmount,LoadLumper,LoadDetention,LoadTONU,LoadOther1,LoadOtherTitle1,LoadDriver1,LoadTruck,LoadTrailer,doNotFactor,doNotInvoice,Stop1,LoadLastDelivery,LoadBrokerInvoiceEmail,Cancelled,LoadFactoredDate,LoadFactoredAmount,LoadFactoredAmountReceipt,LoadFactoredAmountReceiptDate,LoadBrokerAmountReceipt,LoadBrokerAmountReceiptDate,LoadFactoredAmountFee,LoadReserveAmountReceipt,LoadReserveAmountReceiptDate,DirectBillingAmount,DirectBillingDate".Split(',').ToList();

            //==================================================================
            //FILTER COLUMN FOR GRID
            //==================================================================
            allProcessInvoices = invss;

            //Filtering Columns Dropdown
            var incCurrentSel = cmbInvoiceFilterColumn.SelectedItem?.ToString();
            // The dropdown is rebuilt on every refresh.
            cmbInvoiceFilterColumn.Items.Clear();
            cmbInvoiceFilterColumn.Items.AddRange(new object[] { "LoadNumber", "LoadInvoiceNumber", "LoadBroker", "LoadDriver1", "LoadTruck", "LoadBrokerInvoiceEmail" });
            // The previous choice is restored only if it is still one of the listed items; on the
            // first call or otherwise, LoadBroker is selected.
            cmbInvoiceFilterColumn.SelectedItem = !string.IsNullOrWhiteSpace(incCurrentSel) && cmbInvoiceFilterColumn.Items.Contains(incCurrentSel) ? incCurrentSel : "LoadBroker";

            // The grid is unbound before applyInvoiceFilter, with allProcessInvoices already
            // pointing at the loaded list. The column and row passes below act on whatever the
            // grid holds after that call.
            dgvProcessInvoices.DataSource = null;

            applyInvoiceFilter();

            //==================================================================
            // SET COLUMN VISIBILITY 
            //==================================================================
            dgvProcessInvoices.EnableHeadersVisualStyles = false;
            dgvProcessInvoices.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Bold);
            dgvProcessInvoices.DefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Regular);
            // In Fill mode, the FillWeight values set below work as relative widths: a column of
            // weight 125 gets 125 parts of the sum of the visible columns' weights.
            dgvProcessInvoices.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvProcessInvoices.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
            dgvProcessInvoices.RowHeadersWidth = 50;
            dgvProcessInvoices.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;

            //For Filtering Data On Grid
            if (where_string != "")
            {
                // Any caller-supplied where_string uses the factor column set, whichever view is
                // selected.
                visible = factorVisible;
                visibleAKA = factorVisibleAKA;
                visibleWeight = factorVisibleWeight;
            }
            else
            {
                //Shows And Hides Grid Columns
                hide_show_columns(view_opt);
            }

            //Set To Show
            foreach (DataGridViewColumn col in dgvProcessInvoices.Columns)
            {
                // Visibility is decided by column name, so a bound column missing from visible is
                // hidden. Header text and width come from the column's index in visible. For
                // example, LoadBroker is at index 3 of invoiceVisible, which gives the header
                // "Load Broker" and weight 85.
                if (visible.Contains(col.Name))
                {
                    //Set Column Names To Show And Matching Names
                    if (visibleAKA.Count == visible.Count) { col.HeaderText = visibleAKA[visible.IndexOf(col.Name)]; }

                    // Columns named in currencyCols are then right-aligned, header included, and
                    // displayed with the C2 format: currency in the current culture with two
                    // decimals.
                    col.Visible = true;

                    //Set Width To Show
                    if (visibleWeight.Count == visible.Count) { col.FillWeight = visibleWeight[visible.IndexOf(col.Name)]; }

                    //Set Currency Cols
                    if (currencyCols.Contains(col.Name)) { col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight; col.DefaultCellStyle.Format = "C2"; }
                }
                else
                {
                    col.Visible = false;
                }

                // In any of the three named views, these four columns are hidden after the
                // visibility pass, overriding visible. With no view selected, they follow the
                // list.
                if (view_opt == "Invoice" || view_opt == "Factor" || view_opt == "Direct")
                {
                    if (col.Name == "LoadBrokerInvoiceAddress" || col.Name == "doNotFactor" || col.Name == "doNotInvoice" || col.Name == "LoadTrailer")
                    { col.Visible = false; }
                }
            }

            //Set Header Differences
            foreach (DataGridViewRow row in dgvProcessInvoices.Rows)
            {
                //Check Last Row
                if (!row.IsNewRow)
                {
                    //Check If Factor_Balance if Broker Balance Has Balance
                    if (string.IsNullOrWhiteSpace(row.Cells["Cancelled"].Value?.ToString()) == false)
                    {
                        // A non-blank Cancelled value takes precedence: the header turns red,
                        // shows X, and the balances are not read. Every other row needs
                        // Factor_Balance and Broker_Balance cells with non-null values that
                        // double.Parse accepts.
                        row.HeaderCell.Style.BackColor = Color.Red;
                        row.HeaderCell.Value = "X";
                    }
                    else if (double.Parse(row.Cells["Factor_Balance"].Value.ToString()) == 0 && double.Parse(row.Cells["Broker_Balance"].Value.ToString()) == 0)
                    {
                        // A green header with no text means both balances are exactly zero.
                        row.HeaderCell.Style.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        // The header text lists the non-zero balances: for example, Factor_Balance
                        // 120.50 with Broker_Balance 0 gives "F", and two non-zero balances give
                        // "FB". These headers are colored orange.
                        string flagString = "";
                        if (double.Parse(row.Cells["Factor_Balance"].Value.ToString()) != 0) { flagString = "F"; }
                        if (double.Parse(row.Cells["Broker_Balance"].Value.ToString()) != 0) { flagString += "B"; }
                        if (row.Cells["Cancelled"].Value?.ToString() == "Cancelled") { row.HeaderCell.Style.BackColor = Color.Red; } else { row.HeaderCell.Style.BackColor = Color.Orange; }
                        row.HeaderCell.Value = flagString;
                    }
                }
            }

            List<Button> lstInvFactorButtons = new List<Button>();
            lstInvFactorButtons.Add(btnCreateInvoices);
            lstInvFactorButtons.Add(btnFactorInvoices);
            lstInvFactorButtons.Add(btnReInvoice);
            lstInvFactorButtons.Add(btnReFactor);

            Font nonBoldFont = new Font(Helper.font_name, 10, FontStyle.Regular);
            Font boldFont = new Font(Helper.font_name, 12, FontStyle.Bold);

            if (view_opt == "Invoice")
            {
                // The active view's two buttons use the 12-point bold font and the other pair the
                // 10-point regular font. With no view selected, the fonts stay as the previous
                // call left them.
                btnCreateInvoices.Font = btnReInvoice.Font = boldFont;
                btnFactorInvoices.Font = btnReFactor.Font = nonBoldFont;
            }
            else if (view_opt == "Factor" || view_opt == "Direct")
            {
                btnCreateInvoices.Font = btnReInvoice.Font = nonBoldFont;
                btnFactorInvoices.Font = btnReFactor.Font = boldFont;
            }


            // The summary is built from invss as narrowed in prior mode, so it reflects the same
            // loads handed to the processing grid.
            dgvInvoicesSummary.DataSource = APP.invoices.get_summary(invss);

            dgvInvoicesSummary.EnableHeadersVisualStyles = false;
            dgvInvoicesSummary.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Bold);
            dgvInvoicesSummary.DefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Regular);
            dgvInvoicesSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvInvoicesSummary.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;

            foreach (DataGridViewColumn col in dgvInvoicesSummary.Columns)
            {
                // Underscores in column names become spaces in the headers, so a name like
                // Load_Count is shown as Load Count.
                col.HeaderText = col.Name.Replace("_", " ");

                // Amount is tested before Count, so a column whose name contains both gets the
                // currency style.
                if (col.Name.Contains("Amount"))
                {
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.DefaultCellStyle.Format = "C2";
                    col.FillWeight = 30;
                }
                else if (col.Name.Contains("Count"))
                {
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.FillWeight = 22;

                    col.DefaultCellStyle.BackColor = Color.AntiqueWhite;
                }
            }

            dgvProcessInvoices.ClearSelection();
            dgvInvoicesSummary.ClearSelection();

            //==================================================================
            // BIND DATA GRID VIEWS
            //==================================================================
            dgvPriorInvoicing.DataSource = incPriorProcessTable.Where(a => a.Dept == "Invoice" && a.Amount > 0).ToList();

            dgvPriorFactoring.DataSource = incPriorProcessTable.Where(a => a.Dept == "Factor" && a.Amount > 0).ToList();

            dgvPriorDirectBilling.DataSource = incPriorProcessTable.Where(a => a.Dept == "Direct_Bill" && a.Amount > 0).ToList();

            //SET COLUMNS
            var dgvgrid = new List<DataGridView>();
            dgvgrid.Add(dgvPriorInvoicing);
            dgvgrid.Add(dgvPriorFactoring);
            dgvgrid.Add(dgvPriorDirectBilling);

            foreach (var dg in dgvgrid)
            {
                dg.EnableHeadersVisualStyles = false;
                dg.ColumnHeadersDefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Bold);
                dg.DefaultCellStyle.Font = new Font(Helper.font_name, 8, FontStyle.Regular);
                dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dg.ColumnHeadersDefaultCellStyle.BackColor = Color.Silver;
                // Columns are looked up by the names Dept, Amount, Count and Date, which come from
                // the prior_processing members filled by the aliases in getPriorDates; if a name
                // is missing, the indexer throws.
                dg.Columns["Dept"].Visible = false;
                dg.Columns["Amount"].DefaultCellStyle.Format = "C2";
                dg.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dg.Columns["Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dg.Columns["Count"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dg.Columns["Count"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dg.Columns["Count"].FillWeight = 65;
                dg.Columns["Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The format includes hours and minutes on a 12-hour clock, because totals are
                // grouped by each full dateSubmitted value rather than by day.
                dg.Columns["Date"].DefaultCellStyle.Format = "MM/dd/yyyy hh:mm tt";
                dg.Columns["Date"].FillWeight = 200;
                dg.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
                dg.RowHeadersVisible = false;
                dg.ReadOnly = true;
                dg.AllowUserToAddRows = false;
                dg.ClearSelection();
            }

            //Kickoff Prior Invoice Processing Function Doc Loads With Title PimaryInfo
            //====================
            Task.Factory.StartNew(() => fetch_invoice_docs_for_priorprocessing(true, false));
            //====================

            //Hide Prior Processing
            ViewHidePriorInvoiceProcessing(true);

            // Full opacity is restored only after all binding and styling, ending the 0.8 set at
            // the start. The background document fetch started above is not awaited and may still
            // be running at this point.
            Opacity = 1;
        }
    }
}
