/*
 * Applies one fixed look and column layout to seven DataGridView controls that together form a
 * load view, all in a single static method on the shared Helper class. Each grid gets its own
 * block. The block makes the grid visible, places it at a fixed pixel position and size, and gives
 * it the same colors, fonts and border scheme as the others. It then finds each expected column by
 * name and shows or hides it, weights it for width, retitles it and sets its display format and
 * alignment. The only value the blocks share is the font_name_semibold font name. Only columns
 * that already exist are styled, so the method must run after each grid has been bound and its
 * columns generated; names missing at that moment are skipped without error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX
{
    public static partial class Helper
    {
        /// <summary>
        /// The grids are styled in a fixed order, starting with dgvLoadMoreInfo2, and a null
        /// argument throws as soon as its block is reached. Their positions stack down one page
        /// column. Amounts start at y 115 and, being 70 tall, end at 185, where stops begin. Stops
        /// run 130 pixels to 315, where documents and additional info sit side by side down to 450.
        /// Other info spans 515 to 579. More info spans 755 to 830, where more info 2 begins and
        /// runs to 905.
        /// </summary>
        public static void formatStartPageLoadDGV(DataGridView dgvLoadAmounts, DataGridView dgvLoadStops, DataGridView dgvLoadDocuments, DataGridView dgvLoadAdditionalInfo, DataGridView dgvLoadOtherInfoOnLoad, DataGridView dgvLoadMoreInfo, DataGridView dgvLoadMoreInfo2)
        {
            // Visibility is forced on here and for every other grid, so a grid hidden elsewhere
            // appears again whenever this method runs.
            dgvLoadMoreInfo2.Visible = true;
            // Placed directly under dgvLoadMoreInfo, whose top is 755 and whose height is 75, so
            // the two meet at y 830 with no gap. Moving or resizing either one means changing the
            // other to keep them flush.
            dgvLoadMoreInfo2.Location = new Point(3, 830);
            dgvLoadMoreInfo2.Size = new Size(672, 75);
            // In Fill mode the visible columns share the grid's client width in proportion to
            // their FillWeight values. The weights set below are therefore relative shares, not
            // pixel widths. Changing one weight changes the width of every other visible column in
            // the same grid.
            dgvLoadMoreInfo2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // With the empty new-row placeholder turned off, the bound rows alone fill the
            // 75-pixel height, and no blank editing row is added after them.
            dgvLoadMoreInfo2.AllowUserToAddRows = false;
            // With no row headers, the whole 672-pixel width goes to the data columns that the
            // fill weights divide.
            dgvLoadMoreInfo2.RowHeadersVisible = false;
            dgvLoadMoreInfo2.EnableHeadersVisualStyles = false; // allows you to edit headers
            // The header height is 47 pixels for both more info grids. Stops, amounts and other
            // info use 40, and documents and additional info use 21. In this 75-pixel grid the
            // header leaves 28 pixels for the rows area.
            dgvLoadMoreInfo2.ColumnHeadersHeight = 47;
            // These header colors take effect only because EnableHeadersVisualStyles was switched
            // off on the line above. With it on, the system theme draws the headers and BackColor
            // and ForeColor here are ignored.
            dgvLoadMoreInfo2.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadMoreInfo2.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            // Header text uses font_name_semibold at 9 points in both more info grids, one point
            // smaller than their 10-point cells. The other five grids use 10 points for headers
            // and cells alike. Each call builds new Font objects for every grid rather than
            // sharing one instance.
            dgvLoadMoreInfo2.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 9, FontStyle.Regular);
            dgvLoadMoreInfo2.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            // The cell background and the grid's BackgroundColor are the same value, so the empty
            // area below the last row blends with the rows instead of showing a separate fill.
            dgvLoadMoreInfo2.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadMoreInfo2.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadMoreInfo2.BackgroundColor = Color.FromArgb(135, 206, 250);
            // GridColor is the color of the single cell border kept below, the top edge of each
            // cell.
            dgvLoadMoreInfo2.GridColor = Color.FromArgb(242, 242, 242);
            // The control has no outer frame. Together with the cell border settings that follow,
            // the only lines drawn inside the grid are the top edges of its cells.
            dgvLoadMoreInfo2.BorderStyle = BorderStyle.None;
            // Only the top edge of each cell keeps a single line; the left, right and bottom edges
            // are cleared. Rows are therefore separated by one horizontal rule each, with no
            // vertical lines between columns.
            dgvLoadMoreInfo2.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadMoreInfo2.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadMoreInfo2.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadMoreInfo2.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadMoreInfo2.Columns.Contains("Driver1 Settled"))
            {
                // Each column block is guarded by Columns.Contains because the string indexer
                // yields no column for a missing name, and setting a property on that would throw.
                // With the guard, a grid bound to a source that lacks the field simply skips it.
                // Every column block in this method sets the same six things in the same order:
                // visibility, fill weight, header text, cell format, cell alignment and header
                // alignment.
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].Visible = true;
                // FillWeight is a share, not a width. This grid's seven visible columns weigh 90,
                // 89, 90, 90, 90, 90 and 90, a total of 619. A weight of 90 therefore gets 90/619
                // of the client width, about 98 of 672 pixels, and Driver2 Settled at 89 gets
                // about one pixel less.
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].HeaderText = "Driver1 Settled";
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Driver1 Settled"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            // Driver2 Settled differs from its neighbors only in its weight of 89, which makes it
            // slightly narrower than the 90-weight columns.
            if (dgvLoadMoreInfo2.Columns.Contains("Driver2 Settled"))
            {
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].Visible = true;
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].FillWeight = 89;
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].HeaderText = "Driver2 Settled";
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Driver2 Settled"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            // Dispatcher Settled and Owner Settled repeat the same setup with a weight of 90, so
            // all settled columns share the width almost evenly.
            if (dgvLoadMoreInfo2.Columns.Contains("Dispatcher Settled"))
            {
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].Visible = true;
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].HeaderText = "Dispatcher Settled";
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Dispatcher Settled"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo2.Columns.Contains("Owner Settled"))
            {
                dgvLoadMoreInfo2.Columns["Owner Settled"].Visible = true;
                dgvLoadMoreInfo2.Columns["Owner Settled"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Owner Settled"].HeaderText = "Owner Settled";
                dgvLoadMoreInfo2.Columns["Owner Settled"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Owner Settled"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Owner Settled"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo2.Columns.Contains("Do Not Invoice/Factor"))
            {
                // This column is hidden, so it takes no share of the fill width even though its
                // weight is 100. Its values stay in the bound rows but are not drawn, and the
                // weight only matters if the column is made visible again.
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].Visible = false;
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].FillWeight = 100;
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].HeaderText = "Do Not Invoice/Factor";
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Do Not Invoice/Factor"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo2.Columns.Contains("Invoice Age (Days)"))
            {
                // Invoice Age (Days) has no numeric format, so a number here shows in its default
                // form, with no fixed count of decimals and no currency symbol.
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].Visible = true;
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].HeaderText = "Invoice Age (Days)";
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Invoice Age (Days)"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo2.Columns.Contains("Broker Receipt Date"))
            {
                // The empty Format means that a DateTime value in Broker Receipt Date shows in the
                // culture's default form, which includes the time of day. A text value is shown
                // exactly as stored.
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].Visible = true;
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].HeaderText = "Broker Receipt Date";
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Broker Receipt Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo2.Columns.Contains("Broker Receipt Amount"))
            {
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].Visible = true;
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].FillWeight = 90;
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].HeaderText = "Broker Receipt Amount";
                // C2 applies only when the cell value is numeric. It renders the value in the
                // current culture's currency form with two decimals, so 1234.5 appears as
                // $1,234.50 under a US English culture. A value stored as text is shown unchanged.
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo2.Columns["Broker Receipt Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            // This grid is styled second but sits above dgvLoadMoreInfo2 on screen.
            dgvLoadMoreInfo.Visible = true;
            // Placed at y 755 with height 75, so it ends at 830, where dgvLoadMoreInfo2 begins.
            // The space between 579, where dgvLoadOtherInfoOnLoad ends, and 755 is left empty by
            // this method.
            dgvLoadMoreInfo.Location = new Point(3, 755);
            dgvLoadMoreInfo.Size = new Size(672, 75);
            dgvLoadMoreInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLoadMoreInfo.AllowUserToAddRows = false;
            dgvLoadMoreInfo.RowHeadersVisible = false;
            dgvLoadMoreInfo.EnableHeadersVisualStyles = false; // allows you to edit headers
            // It uses the same 47-pixel header and 9-point header font as dgvLoadMoreInfo2, so the
            // two stacked grids show matching header rows.
            dgvLoadMoreInfo.ColumnHeadersHeight = 47;
            dgvLoadMoreInfo.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadMoreInfo.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadMoreInfo.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 9, FontStyle.Regular);
            dgvLoadMoreInfo.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadMoreInfo.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadMoreInfo.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadMoreInfo.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadMoreInfo.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadMoreInfo.BorderStyle = BorderStyle.None;
            dgvLoadMoreInfo.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadMoreInfo.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadMoreInfo.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadMoreInfo.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers

            if (dgvLoadMoreInfo.Columns.Contains("Invoice Date"))
            {
                // The invoice and factoring columns are all shown. None of them is hidden, so all
                // seven take part in the fill sizing.
                dgvLoadMoreInfo.Columns["Invoice Date"].Visible = true;
                // The weights here are 76, 61, 77, 76, 76, 76 and 77, a total of 519. Invoice Date
                // at 76 gets about 76/519 of 672, roughly 98 pixels. Invoice Number at 61 gets
                // about 79 pixels, the narrowest column in this grid.
                dgvLoadMoreInfo.Columns["Invoice Date"].FillWeight = 76;
                dgvLoadMoreInfo.Columns["Invoice Date"].HeaderText = "Invoice Date";
                dgvLoadMoreInfo.Columns["Invoice Date"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo.Columns["Invoice Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Invoice Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Invoice Number"))
            {
                dgvLoadMoreInfo.Columns["Invoice Number"].Visible = true;
                dgvLoadMoreInfo.Columns["Invoice Number"].FillWeight = 61;
                dgvLoadMoreInfo.Columns["Invoice Number"].HeaderText = "Invoice Number";
                dgvLoadMoreInfo.Columns["Invoice Number"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo.Columns["Invoice Number"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Invoice Number"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Invoice Amount"))
            {
                dgvLoadMoreInfo.Columns["Invoice Amount"].Visible = true;
                dgvLoadMoreInfo.Columns["Invoice Amount"].FillWeight = 77;
                dgvLoadMoreInfo.Columns["Invoice Amount"].HeaderText = "Invoice Amount";
                // Invoice Amount, Factored Amount and Factoring Receipt Amount use C2 currency
                // formatting. The three date columns keep an empty Format, so a DateTime value
                // there shows with the default date and time text, not the fixed date pattern the
                // stops grid uses.
                dgvLoadMoreInfo.Columns["Invoice Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadMoreInfo.Columns["Invoice Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Invoice Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Factored Date"))
            {
                dgvLoadMoreInfo.Columns["Factored Date"].Visible = true;
                dgvLoadMoreInfo.Columns["Factored Date"].FillWeight = 76;
                dgvLoadMoreInfo.Columns["Factored Date"].HeaderText = "Factored Date";
                dgvLoadMoreInfo.Columns["Factored Date"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo.Columns["Factored Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Factored Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Factored Amount"))
            {
                dgvLoadMoreInfo.Columns["Factored Amount"].Visible = true;
                dgvLoadMoreInfo.Columns["Factored Amount"].FillWeight = 76;
                dgvLoadMoreInfo.Columns["Factored Amount"].HeaderText = "Factored Amount";
                dgvLoadMoreInfo.Columns["Factored Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadMoreInfo.Columns["Factored Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Factored Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Factoring Receipt Date"))
            {
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].Visible = true;
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].FillWeight = 76;
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].HeaderText = "Factoring Receipt Date";
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].DefaultCellStyle.Format = "";
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Factoring Receipt Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadMoreInfo.Columns.Contains("Factoring Receipt Amount"))
            {
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].Visible = true;
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].FillWeight = 77;
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].HeaderText = "Factoring Receipt Amount";
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadMoreInfo.Columns["Factoring Receipt Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            //dgvLoadAdditionalInfo
            dgvLoadAdditionalInfo.Visible = true;
            // Sits to the right of dgvLoadDocuments in the same band from 315 to 450. Documents
            // spans x 3 to 260 and this grid spans x 258 to 675.
            dgvLoadAdditionalInfo.Location = new Point(258, 315);
            // A height of 135 matches dgvLoadDocuments, so both grids in the band end at y 450
            // together.
            dgvLoadAdditionalInfo.Size = new Size(417, 135);
            dgvLoadAdditionalInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLoadAdditionalInfo.AllowUserToAddRows = false;
            dgvLoadAdditionalInfo.RowHeadersVisible = false;
            dgvLoadAdditionalInfo.EnableHeadersVisualStyles = false; // allows you to edit headers
            // The header height drops to 21 pixels for this grid and dgvLoadDocuments. That is a
            // single header line at the 10-point header font and leaves 114 of the 135 pixels for
            // rows.
            dgvLoadAdditionalInfo.ColumnHeadersHeight = 21;
            dgvLoadAdditionalInfo.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadAdditionalInfo.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadAdditionalInfo.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadAdditionalInfo.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadAdditionalInfo.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadAdditionalInfo.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadAdditionalInfo.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadAdditionalInfo.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadAdditionalInfo.BorderStyle = BorderStyle.None;
            dgvLoadAdditionalInfo.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadAdditionalInfo.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadAdditionalInfo.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadAdditionalInfo.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadAdditionalInfo.Columns.Contains("Title"))
            {
                dgvLoadAdditionalInfo.Columns["Title"].Visible = true;
                dgvLoadAdditionalInfo.Columns["Title"].FillWeight = 128;
                // The Title column keeps its width share but shows an empty header, so only
                // Additional Broker Info is labeled. Weights 128 and 316 total 444, giving Title
                // about 29 percent of 417 pixels, roughly 120, and the broker info column about
                // 297.
                dgvLoadAdditionalInfo.Columns["Title"].HeaderText = "";
                dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.Format = "";
                dgvLoadAdditionalInfo.Columns["Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAdditionalInfo.Columns["Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAdditionalInfo.Columns.Contains("Additional Broker Info"))
            {
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].Visible = true;
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].FillWeight = 316;
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].HeaderText = "Additional Broker Info";
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].DefaultCellStyle.Format = "";
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAdditionalInfo.Columns["Additional Broker Info"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            //dgvLoadDocuments
            dgvLoadDocuments.Visible = true;
            // This grid takes the left part of the band from 315 to 450, 257 pixels wide, beside
            // dgvLoadAdditionalInfo.
            dgvLoadDocuments.Location = new Point(3, 315);
            dgvLoadDocuments.Size = new Size(257, 135);
            dgvLoadDocuments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLoadDocuments.AllowUserToAddRows = false;
            dgvLoadDocuments.RowHeadersVisible = false;
            dgvLoadDocuments.EnableHeadersVisualStyles = false; // allows you to edit headers
            // Both grids in this band use the same 21-pixel header and 10-point header font, so
            // their header rows line up across the shared band.
            dgvLoadDocuments.ColumnHeadersHeight = 21;
            dgvLoadDocuments.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadDocuments.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadDocuments.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadDocuments.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadDocuments.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadDocuments.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadDocuments.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadDocuments.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadDocuments.BorderStyle = BorderStyle.None;
            dgvLoadDocuments.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadDocuments.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadDocuments.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadDocuments.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadDocuments.Columns.Contains("Doc_ID"))
            {
                // Doc_ID and most other document columns are hidden. They remain in each row's
                // bound data and can still be read through the row's cells, but only Doc_Date and
                // Doc_Title are drawn. Hidden columns take no part in fill sizing, so their weight
                // of 100 has no effect unless they are made visible.
                dgvLoadDocuments.Columns["Doc_ID"].Visible = false;
                dgvLoadDocuments.Columns["Doc_ID"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_ID"].HeaderText = "Doc_ID";
                dgvLoadDocuments.Columns["Doc_ID"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_ID"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_Name"))
            {
                dgvLoadDocuments.Columns["Doc_Name"].Visible = false;
                dgvLoadDocuments.Columns["Doc_Name"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_Name"].HeaderText = "Doc_Name";
                dgvLoadDocuments.Columns["Doc_Name"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_Name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_Name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_Size"))
            {
                dgvLoadDocuments.Columns["Doc_Size"].Visible = false;
                dgvLoadDocuments.Columns["Doc_Size"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_Size"].HeaderText = "Doc_Size";
                dgvLoadDocuments.Columns["Doc_Size"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_Size"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_Size"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_BLOB"))
            {
                // Doc_BLOB is hidden like Doc_ID, Doc_Name and Doc_Size, so whatever content the
                // bound source supplies for it is never rendered as a cell.
                dgvLoadDocuments.Columns["Doc_BLOB"].Visible = false;
                dgvLoadDocuments.Columns["Doc_BLOB"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_BLOB"].HeaderText = "Doc_BLOB";
                dgvLoadDocuments.Columns["Doc_BLOB"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_BLOB"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_BLOB"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_Date"))
            {
                dgvLoadDocuments.Columns["Doc_Date"].Visible = true;
                // With the hidden columns left out, the two visible weights 141 and 101 total 242.
                // Date therefore gets about 58 percent of 257 pixels, roughly 150, and Title about
                // 107.
                dgvLoadDocuments.Columns["Doc_Date"].FillWeight = 141;
                // The header reads Date, but the column keeps its Doc_Date name, which the
                // Contains checks and any lookup by name still use.
                dgvLoadDocuments.Columns["Doc_Date"].HeaderText = "Date";
                dgvLoadDocuments.Columns["Doc_Date"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("LoadNumber"))
            {
                // LoadNumber and OtherIDNumber stay hidden in this grid, so a row's link to its
                // load is kept in the data without taking screen width.
                dgvLoadDocuments.Columns["LoadNumber"].Visible = false;
                dgvLoadDocuments.Columns["LoadNumber"].FillWeight = 100;
                dgvLoadDocuments.Columns["LoadNumber"].HeaderText = "LoadNumber";
                dgvLoadDocuments.Columns["LoadNumber"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["LoadNumber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["LoadNumber"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("OtherIDNumber"))
            {
                dgvLoadDocuments.Columns["OtherIDNumber"].Visible = false;
                dgvLoadDocuments.Columns["OtherIDNumber"].FillWeight = 100;
                dgvLoadDocuments.Columns["OtherIDNumber"].HeaderText = "OtherIDNumber";
                dgvLoadDocuments.Columns["OtherIDNumber"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["OtherIDNumber"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["OtherIDNumber"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_Dept"))
            {
                dgvLoadDocuments.Columns["Doc_Dept"].Visible = false;
                dgvLoadDocuments.Columns["Doc_Dept"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_Dept"].HeaderText = "Doc_Dept";
                dgvLoadDocuments.Columns["Doc_Dept"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_Dept"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_Dept"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_MC"))
            {
                dgvLoadDocuments.Columns["Doc_MC"].Visible = false;
                dgvLoadDocuments.Columns["Doc_MC"].FillWeight = 100;
                dgvLoadDocuments.Columns["Doc_MC"].HeaderText = "Doc_MC";
                dgvLoadDocuments.Columns["Doc_MC"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_MC"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_MC"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Doc_Title"))
            {
                dgvLoadDocuments.Columns["Doc_Title"].Visible = true;
                dgvLoadDocuments.Columns["Doc_Title"].FillWeight = 101;
                // The header text starts with a space, and that space is part of the displayed
                // string.
                dgvLoadDocuments.Columns["Doc_Title"].HeaderText = " Title";
                dgvLoadDocuments.Columns["Doc_Title"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Doc_Title"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Doc_Title"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("submittedBy"))
            {
                // submittedBy, Other1 to Other3, DocKey, dateSubmitted and System_Time are all
                // hidden with a neutral weight of 100 and header text equal to their names. If any
                // is turned visible, it starts with the same share as a default column.
                dgvLoadDocuments.Columns["submittedBy"].Visible = false;
                dgvLoadDocuments.Columns["submittedBy"].FillWeight = 100;
                dgvLoadDocuments.Columns["submittedBy"].HeaderText = "submittedBy";
                dgvLoadDocuments.Columns["submittedBy"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["submittedBy"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["submittedBy"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Other1"))
            {
                dgvLoadDocuments.Columns["Other1"].Visible = false;
                dgvLoadDocuments.Columns["Other1"].FillWeight = 100;
                dgvLoadDocuments.Columns["Other1"].HeaderText = "Other1";
                dgvLoadDocuments.Columns["Other1"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Other1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Other1"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Other2"))
            {
                dgvLoadDocuments.Columns["Other2"].Visible = false;
                dgvLoadDocuments.Columns["Other2"].FillWeight = 100;
                dgvLoadDocuments.Columns["Other2"].HeaderText = "Other2";
                dgvLoadDocuments.Columns["Other2"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Other2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Other2"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("Other3"))
            {
                dgvLoadDocuments.Columns["Other3"].Visible = false;
                dgvLoadDocuments.Columns["Other3"].FillWeight = 100;
                dgvLoadDocuments.Columns["Other3"].HeaderText = "Other3";
                dgvLoadDocuments.Columns["Other3"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["Other3"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["Other3"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("DocKey"))
            {
                dgvLoadDocuments.Columns["DocKey"].Visible = false;
                dgvLoadDocuments.Columns["DocKey"].FillWeight = 100;
                dgvLoadDocuments.Columns["DocKey"].HeaderText = "DocKey";
                dgvLoadDocuments.Columns["DocKey"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["DocKey"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["DocKey"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("dateSubmitted"))
            {
                dgvLoadDocuments.Columns["dateSubmitted"].Visible = false;
                dgvLoadDocuments.Columns["dateSubmitted"].FillWeight = 100;
                dgvLoadDocuments.Columns["dateSubmitted"].HeaderText = "dateSubmitted";
                dgvLoadDocuments.Columns["dateSubmitted"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["dateSubmitted"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["dateSubmitted"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadDocuments.Columns.Contains("System_Time"))
            {
                dgvLoadDocuments.Columns["System_Time"].Visible = false;
                dgvLoadDocuments.Columns["System_Time"].FillWeight = 100;
                dgvLoadDocuments.Columns["System_Time"].HeaderText = "System_Time";
                dgvLoadDocuments.Columns["System_Time"].DefaultCellStyle.Format = "";
                dgvLoadDocuments.Columns["System_Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadDocuments.Columns["System_Time"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            // dgvLoadStops
            dgvLoadStops.Visible = true;
            // Stops sit at y 185, exactly where dgvLoadAmounts ends (115 plus 70), and run 130
            // pixels down to 315, where the documents and additional info grids start.
            dgvLoadStops.Location = new Point(3, 185);
            dgvLoadStops.Size = new Size(672, 130);
            dgvLoadStops.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Unlike the other six grids, this block does not set AllowUserToAddRows, so the
            // control keeps whatever value it already has. When that value is true and the bound
            // source allows adding, an empty new row is shown below the stops.
            dgvLoadStops.RowHeadersVisible = false;
            dgvLoadStops.EnableHeadersVisualStyles = false; // allows you to edit headers
            // A 40-pixel header in a 130-pixel grid leaves 90 pixels for the rows area.
            dgvLoadStops.ColumnHeadersHeight = 40;
            dgvLoadStops.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadStops.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadStops.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadStops.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadStops.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadStops.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadStops.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadStops.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadStops.BorderStyle = BorderStyle.None;
            dgvLoadStops.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadStops.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadStops.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadStops.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadStops.Columns.Contains("Stop_Number"))
            {
                // Stop number, date, time and time zone are centered with MiddleCenter in both
                // cells and headers, while the address keeps NotSet.
                dgvLoadStops.Columns["Stop_Number"].Visible = true;
                // With one time-zone column present, the visible weights 54, 380, 110, 110 and 74
                // total 728. The address then gets about 380/728 of 672, roughly 351 pixels. If
                // both time-zone columns exist, the total becomes 802 and the address shrinks to
                // about 318.
                dgvLoadStops.Columns["Stop_Number"].FillWeight = 54;
                dgvLoadStops.Columns["Stop_Number"].HeaderText = "Stop";
                dgvLoadStops.Columns["Stop_Number"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["Stop_Number"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvLoadStops.Columns["Stop_Number"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dgvLoadStops.Columns.Contains("Stop_Address"))
            {
                dgvLoadStops.Columns["Stop_Address"].Visible = true;
                dgvLoadStops.Columns["Stop_Address"].FillWeight = 380;
                dgvLoadStops.Columns["Stop_Address"].HeaderText = "Stop Address";
                dgvLoadStops.Columns["Stop_Address"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["Stop_Address"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadStops.Columns["Stop_Address"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadStops.Columns.Contains("Stop_Date"))
            {
                dgvLoadStops.Columns["Stop_Date"].Visible = true;
                dgvLoadStops.Columns["Stop_Date"].FillWeight = 110;
                dgvLoadStops.Columns["Stop_Date"].HeaderText = "Stop Date";
                // MM/dd/yyyy applies only when the cell holds a DateTime. It gives a two-digit
                // month and day and a four-digit year. In .NET custom formats the slash is the
                // current culture's date separator, so a culture that uses dots shows dots
                // instead. Text values are shown unchanged.
                dgvLoadStops.Columns["Stop_Date"].DefaultCellStyle.Format = "MM/dd/yyyy";
                dgvLoadStops.Columns["Stop_Date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvLoadStops.Columns["Stop_Date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dgvLoadStops.Columns.Contains("Stop_Time"))
            {
                dgvLoadStops.Columns["Stop_Time"].Visible = true;
                dgvLoadStops.Columns["Stop_Time"].FillWeight = 110;
                dgvLoadStops.Columns["Stop_Time"].HeaderText = "Stop Time";
                // hh:mm tt is a 12-hour clock with the culture's AM/PM designator, so a time of
                // 14:05 displays as 02:05 PM under a US English culture. The colon is likewise the
                // culture's time separator. As with the date, this format applies only to DateTime
                // cell values.
                dgvLoadStops.Columns["Stop_Time"].DefaultCellStyle.Format = "hh:mm tt";
                dgvLoadStops.Columns["Stop_Time"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvLoadStops.Columns["Stop_Time"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dgvLoadStops.Columns.Contains("Stop_TimeZone"))
            {
                // Stop_TimeZone and Time_Zone get identical settings and the same Time Zone
                // header, so whichever name the bound source uses gets the same look. If both are
                // present, both are shown, each with weight 74.
                dgvLoadStops.Columns["Stop_TimeZone"].Visible = true;
                dgvLoadStops.Columns["Stop_TimeZone"].FillWeight = 74;
                dgvLoadStops.Columns["Stop_TimeZone"].HeaderText = "Time Zone";
                dgvLoadStops.Columns["Stop_TimeZone"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["Stop_TimeZone"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvLoadStops.Columns["Stop_TimeZone"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dgvLoadStops.Columns.Contains("Stop_LatLon"))
            {
                // Stop_LatLon and LatLon are both hidden, which covers either column name.
                dgvLoadStops.Columns["Stop_LatLon"].Visible = false;
                dgvLoadStops.Columns["Stop_LatLon"].FillWeight = 100;
                dgvLoadStops.Columns["Stop_LatLon"].HeaderText = "Stop_LatLon";
                dgvLoadStops.Columns["Stop_LatLon"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["Stop_LatLon"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadStops.Columns["Stop_LatLon"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadStops.Columns.Contains("Time_Zone"))
            {
                dgvLoadStops.Columns["Time_Zone"].Visible = true;
                dgvLoadStops.Columns["Time_Zone"].FillWeight = 74;
                dgvLoadStops.Columns["Time_Zone"].HeaderText = "Time Zone";
                dgvLoadStops.Columns["Time_Zone"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["Time_Zone"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvLoadStops.Columns["Time_Zone"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dgvLoadStops.Columns.Contains("LatLon"))
            {
                dgvLoadStops.Columns["LatLon"].Visible = false;
                dgvLoadStops.Columns["LatLon"].FillWeight = 100;
                // LatLon is given the header text Stop_LatLon, which is not seen while the column
                // stays hidden.
                dgvLoadStops.Columns["LatLon"].HeaderText = "Stop_LatLon";
                dgvLoadStops.Columns["LatLon"].DefaultCellStyle.Format = "";
                dgvLoadStops.Columns["LatLon"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadStops.Columns["LatLon"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            // dgvLoadAmounts
            dgvLoadAmounts.Visible = true;
            // This is the top grid of the stack, at y 115 and 70 pixels tall, ending at 185 where
            // dgvLoadStops begins.
            dgvLoadAmounts.Location = new Point(3, 115);
            dgvLoadAmounts.Size = new Size(672, 70);
            dgvLoadAmounts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLoadAmounts.AllowUserToAddRows = false;
            dgvLoadAmounts.RowHeadersVisible = false;
            dgvLoadAmounts.EnableHeadersVisualStyles = false; // allows you to edit headers
            // A 40-pixel header leaves 30 pixels of the 70-pixel height for rows.
            dgvLoadAmounts.ColumnHeadersHeight = 40;
            dgvLoadAmounts.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadAmounts.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadAmounts.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadAmounts.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadAmounts.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadAmounts.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadAmounts.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadAmounts.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadAmounts.BorderStyle = BorderStyle.None;
            dgvLoadAmounts.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadAmounts.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadAmounts.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadAmounts.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadAmounts.Columns.Contains("Load Amount"))
            {
                dgvLoadAmounts.Columns["Load Amount"].Visible = true;
                // The eight visible weights 100, 77, 78, 77, 103, 88, 78 and 80 total 681. Load
                // Amount therefore gets about 100/681 of 672, roughly 99 pixels, and
                // LoadOtherTitle at 103 is the widest column.
                dgvLoadAmounts.Columns["Load Amount"].FillWeight = 100;
                dgvLoadAmounts.Columns["Load Amount"].HeaderText = "Load Amount";
                // Load Amount, Lumper, Detention, TONU and LoadOther all use C2, so each numeric
                // value shows as currency with two decimals in the current culture.
                dgvLoadAmounts.Columns["Load Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadAmounts.Columns["Load Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["Load Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("Lumper"))
            {
                dgvLoadAmounts.Columns["Lumper"].Visible = true;
                dgvLoadAmounts.Columns["Lumper"].FillWeight = 77;
                dgvLoadAmounts.Columns["Lumper"].HeaderText = "Lumper";
                dgvLoadAmounts.Columns["Lumper"].DefaultCellStyle.Format = "C2";
                dgvLoadAmounts.Columns["Lumper"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["Lumper"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("Detention"))
            {
                dgvLoadAmounts.Columns["Detention"].Visible = true;
                dgvLoadAmounts.Columns["Detention"].FillWeight = 78;
                dgvLoadAmounts.Columns["Detention"].HeaderText = "Detention";
                dgvLoadAmounts.Columns["Detention"].DefaultCellStyle.Format = "C2";
                dgvLoadAmounts.Columns["Detention"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["Detention"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("TONU"))
            {
                dgvLoadAmounts.Columns["TONU"].Visible = true;
                dgvLoadAmounts.Columns["TONU"].FillWeight = 77;
                dgvLoadAmounts.Columns["TONU"].HeaderText = "TONU";
                dgvLoadAmounts.Columns["TONU"].DefaultCellStyle.Format = "C2";
                dgvLoadAmounts.Columns["TONU"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["TONU"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("LoadOtherTitle"))
            {
                dgvLoadAmounts.Columns["LoadOtherTitle"].Visible = true;
                dgvLoadAmounts.Columns["LoadOtherTitle"].FillWeight = 103;
                // LoadOtherTitle holds the label for the other amount and keeps an empty Format,
                // while the amount columns around it use C2.
                dgvLoadAmounts.Columns["LoadOtherTitle"].HeaderText = "Other Title";
                dgvLoadAmounts.Columns["LoadOtherTitle"].DefaultCellStyle.Format = "";
                dgvLoadAmounts.Columns["LoadOtherTitle"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["LoadOtherTitle"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("LoadOther"))
            {
                dgvLoadAmounts.Columns["LoadOther"].Visible = true;
                dgvLoadAmounts.Columns["LoadOther"].FillWeight = 88;
                dgvLoadAmounts.Columns["LoadOther"].HeaderText = "Other Amount";
                dgvLoadAmounts.Columns["LoadOther"].DefaultCellStyle.Format = "C2";
                dgvLoadAmounts.Columns["LoadOther"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["LoadOther"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("Dispatch Percent"))
            {
                dgvLoadAmounts.Columns["Dispatch Percent"].Visible = true;
                dgvLoadAmounts.Columns["Dispatch Percent"].FillWeight = 78;
                // The header shown is Carrier Percent, although the column is named Dispatch
                // Percent. Code that finds this column must use the name, not the header text.
                dgvLoadAmounts.Columns["Dispatch Percent"].HeaderText = "Carrier Percent";
                // P2 multiplies the numeric value by 100 and adds the culture's percent symbol
                // with two decimals. A stored 0.125 shows as 12.50 with a percent sign, while a
                // stored 12.5 would show as 1,250.00 with a percent sign, so values here display
                // as intended only as fractions.
                dgvLoadAmounts.Columns["Dispatch Percent"].DefaultCellStyle.Format = "P2";
                dgvLoadAmounts.Columns["Dispatch Percent"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["Dispatch Percent"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadAmounts.Columns.Contains("Dispatcher Pay"))
            {
                dgvLoadAmounts.Columns["Dispatcher Pay"].Visible = true;
                dgvLoadAmounts.Columns["Dispatcher Pay"].FillWeight = 80;
                dgvLoadAmounts.Columns["Dispatcher Pay"].HeaderText = "Dispatcher Pay";
                // Dispatcher Pay also uses P2, so its value likewise displays as a fraction times
                // 100: 0.1 shows as 10.00 with a percent sign.
                dgvLoadAmounts.Columns["Dispatcher Pay"].DefaultCellStyle.Format = "P2";
                dgvLoadAmounts.Columns["Dispatcher Pay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadAmounts.Columns["Dispatcher Pay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }

            // dgvLoadOtherInfoOnLoad - Other Info on Start Page Load Tab
            dgvLoadOtherInfoOnLoad.Visible = true;
            // Placed at y 515 and 64 pixels tall, ending at 579. The 65-pixel gap above it, from
            // 450 where the documents band ends, is left free by this method.
            dgvLoadOtherInfoOnLoad.Location = new Point(3, 515);
            dgvLoadOtherInfoOnLoad.Size = new Size(672, 64);
            dgvLoadOtherInfoOnLoad.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLoadOtherInfoOnLoad.AllowUserToAddRows = false;
            dgvLoadOtherInfoOnLoad.RowHeadersVisible = false;
            dgvLoadOtherInfoOnLoad.EnableHeadersVisualStyles = false; // allows you to edit headers
            // With a 40-pixel header in a 64-pixel grid, 24 pixels remain for rows.
            dgvLoadOtherInfoOnLoad.ColumnHeadersHeight = 40;
            dgvLoadOtherInfoOnLoad.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(159, 172, 190);
            dgvLoadOtherInfoOnLoad.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadOtherInfoOnLoad.ColumnHeadersDefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadOtherInfoOnLoad.DefaultCellStyle.Font = new Font(font_name_semibold, 10, FontStyle.Regular);
            dgvLoadOtherInfoOnLoad.DefaultCellStyle.BackColor = Color.FromArgb(135, 206, 250);
            dgvLoadOtherInfoOnLoad.DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            dgvLoadOtherInfoOnLoad.BackgroundColor = Color.FromArgb(135, 206, 250);
            dgvLoadOtherInfoOnLoad.GridColor = Color.FromArgb(242, 242, 242);
            dgvLoadOtherInfoOnLoad.BorderStyle = BorderStyle.None;
            dgvLoadOtherInfoOnLoad.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadOtherInfoOnLoad.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgvLoadOtherInfoOnLoad.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.Single;
            dgvLoadOtherInfoOnLoad.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

            //Change the column headers
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Load_Amount"))
            {
                // This grid matches Load_Amount, with an underscore, while dgvLoadAmounts checks
                // Load Amount, with a space. The two grids look up different column names even
                // though both show the header Load Amount.
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].FillWeight = 100;
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].HeaderText = "Load Amount";
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].DefaultCellStyle.Format = "C2";
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Load_Amount"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Empty_From"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].Visible = true;
                // The weights 100, 250, 100, 65, 75, 80 and 80 total 750. Empty From at 250 takes
                // exactly one third of the width, 224 of 672 pixels, and Empty Miles at 65 gets
                // about 58.
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].FillWeight = 250;
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].HeaderText = "Empty From";
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].DefaultCellStyle.Format = "";
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Empty_From"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Previous_Load"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].FillWeight = 100;
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].HeaderText = "Previous Load";
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].DefaultCellStyle.Format = "";
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Previous_Load"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Empty_Miles"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].FillWeight = 65;
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].HeaderText = "Empty Miles";
                // For numeric values, #0.0 always shows at least one integer digit and exactly one
                // decimal, rounding the rest. So 12.345 displays as 12.3 and 0.04 as 0.0. There is
                // no thousands separator, so 1234.5 shows as 1234.5.
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].DefaultCellStyle.Format = "#0.0";
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Empty_Miles"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Loaded_Miles"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].FillWeight = 75;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].HeaderText = "Loaded Miles";
                // Loaded Miles uses the same one-decimal pattern as Empty Miles, so the two
                // distances line up with matching precision.
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].DefaultCellStyle.Format = "#0.0";
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Miles"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Loaded_Rate"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].FillWeight = 80;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].HeaderText = "Loaded Rate";
                // Loaded Rate and Total Rate use C2 like the load amount, so a rate of 2.5 prints
                // as $2.50 under a US English culture. Text values in these columns are shown as
                // stored.
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].DefaultCellStyle.Format = "C2";
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Loaded_Rate"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
            if (dgvLoadOtherInfoOnLoad.Columns.Contains("Total_Rate"))
            {
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].Visible = true;
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].FillWeight = 80;
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].HeaderText = "Total Rate";
                // Total Rate is the last column block, and after it the method returns with no
                // further layout call. Each column's width comes from the Fill mode set earlier,
                // recomputed from these weights.
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].DefaultCellStyle.Format = "C2";
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                dgvLoadOtherInfoOnLoad.Columns["Total_Rate"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.NotSet;
            }
        }
    }
}
