/*
 * Sets the layout, appearance, fixed captions and event subscriptions for a group of Form1
 * controls. These are a loads grid with a date and category filter panel below it, a hidden
 * column-order panel, and a scrollable load-detail panel whose tab control holds the log, edit,
 * miles, people and adjustment pages. It only assigns properties to control objects that already
 * exist, so it must run after every field it touches has been constructed. Containers take their
 * children through Controls.Add, and from then on each child's Location is measured from that
 * container's top-left corner, not the form's. User actions reach the rest of Form1 only through
 * the handlers subscribed here, such as the filter buttons, the column-order grid's edit and error
 * events, the loads grid's data-source, click and column-move events, and the invoice box's Leave
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEBEX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every control field must already be constructed; this method only sets properties and
        /// wires events.
        /// </summary>
        private void InitializeLoadPanelAndEditTabs()
        {
            // Configure controls
            this.lblUpdateNotice_Regular.Name = "lblUpdateNotice_Regular";
            // This method gives the label a name, size, tab index and caption but no Location,
            // Font or parent, so it keeps whatever values those properties already hold.
            this.lblUpdateNotice_Regular.Size = new Size(67, 13);
            this.lblUpdateNotice_Regular.TabIndex = 480;
            this.lblUpdateNotice_Regular.Text = "Refreshing...";

            // With Bottom|Left anchoring the label keeps its distance to the parent's bottom edge
            // and its left offset. If the parent grows 100 pixels taller, the label moves down 100
            // pixels and its x of 1207 stays the same.
            this.lblStatsLoads2.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            // Because AutoSize is true, the control recalculates its Size from its text and font.
            // The Size assigned a few lines below is only a starting value, and it is replaced as
            // soon as the caption changes.
            this.lblStatsLoads2.AutoSize = true;
            this.lblStatsLoads2.Font = new Font("Franklin Gothic Demi", 10F);
            // The two statistics labels share x = 1207, font and starting caption, and they sit 59
            // pixels apart (575 − 516). Both are placed just right of the filter panel, whose
            // right edge is at 712 + 489 = 1201.
            this.lblStatsLoads2.Location = new Point(1207, 575);
            this.lblStatsLoads2.Name = "lblStatsLoads2";
            this.lblStatsLoads2.Size = new Size(113, 18);
            this.lblStatsLoads2.TabIndex = 479;
            this.lblStatsLoads2.Text = "Ready To Invoice";

            this.lblStatsLoads.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblStatsLoads.AutoSize = true;
            this.lblStatsLoads.Font = new Font("Franklin Gothic Demi", 10F);
            this.lblStatsLoads.Location = new Point(1207, 516);
            this.lblStatsLoads.Name = "lblStatsLoads";
            this.lblStatsLoads.Size = new Size(113, 18);
            this.lblStatsLoads.TabIndex = 478;
            this.lblStatsLoads.Text = "Ready To Invoice";

            // Anchored Bottom|Left like the statistics labels, the filter panel follows its
            // parent's bottom edge on a vertical resize and keeps its left offset of 712.
            this.panelShowFilteredLoadsReportFilterSelection.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.panelShowFilteredLoadsReportFilterSelection.BackColor = Color.LightSkyBlue;
            this.panelShowFilteredLoadsReportFilterSelection.BorderStyle = BorderStyle.Fixed3D;
            // Controls.Add appends each child to the panel's collection. The child at index 0, the
            // first one added, is frontmost in z-order, and this order also decides which child
            // comes first in the tab cycle when TabIndex values are equal.
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.lblReportFilterStats);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.btnShowFilteredLoadsClearFilter);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.label49);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.dtpShowFilteredLoadsStartDate);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.label50);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.label52);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.dtpShowFilteredLoadsEndDate);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.cmbShowFilteredLoadsSearchItem);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.label53);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.btnShowFilteredLoadsGetData);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.cmbShowFilteredLoadsCategory);
            this.panelShowFilteredLoadsReportFilterSelection.Controls.Add(this.label54);
            // The panel covers x 712–1201 and y 492–602 in its parent. Every child position set
            // below is measured inside this 489 × 110 area.
            this.panelShowFilteredLoadsReportFilterSelection.Location = new Point(712, 492);
            this.panelShowFilteredLoadsReportFilterSelection.Name = "panelShowFilteredLoadsReportFilterSelection";
            this.panelShowFilteredLoadsReportFilterSelection.Size = new Size(489, 110);
            // Labels are never tab stops, so inside this panel Tab moves through the start date
            // (72), end date (74), Get Data (75), category (78), search item (80) and Clear Filter
            // (83), in that order.
            this.panelShowFilteredLoadsReportFilterSelection.TabIndex = 88;

            this.lblReportFilterStats.AutoSize = true;
            this.lblReportFilterStats.Font = new Font("Franklin Gothic Demi", 11F);
            this.lblReportFilterStats.Location = new Point(280, 3);
            this.lblReportFilterStats.Name = "lblReportFilterStats";
            this.lblReportFilterStats.Size = new Size(74, 20);
            this.lblReportFilterStats.TabIndex = 84;
            // This caption is the starting text of the statistics label. It changes only when
            // other code assigns the label a new Text.
            this.lblReportFilterStats.Text = "$ 0.00 (0)";

            this.btnShowFilteredLoadsClearFilter.BackColor = Color.Navy;
            this.btnShowFilteredLoadsClearFilter.Font = new Font("Franklin Gothic Demi", 11F);
            this.btnShowFilteredLoadsClearFilter.ForeColor = Color.White;
            this.btnShowFilteredLoadsClearFilter.Location = new Point(370, 22);
            this.btnShowFilteredLoadsClearFilter.Name = "btnShowFilteredLoadsClearFilter";
            this.btnShowFilteredLoadsClearFilter.Size = new Size(112, 55);
            this.btnShowFilteredLoadsClearFilter.TabIndex = 83;
            // The "\r\n" splits the caption over two lines. The 55-pixel height of this button
            // leaves room for both lines at 11 points, while the 29-pixel Get Data button holds a
            // single line.
            this.btnShowFilteredLoadsClearFilter.Text = "Clear Filter\r\nRefresh Data";
            // BackColor is painted only when UseVisualStyleBackColor is false. With it true, the
            // theme's button colour would replace Navy, and the white text could become hard to
            // read.
            this.btnShowFilteredLoadsClearFilter.UseVisualStyleBackColor = false;
            // Each run of a += line adds another subscription. If this method ran twice, a single
            // click would call btnShowFilteredLoadsClearFilter_Click twice.
            this.btnShowFilteredLoadsClearFilter.Click += new EventHandler(this.btnShowFilteredLoadsClearFilter_Click);

            this.label49.AutoSize = true;
            this.label49.Font = new Font("Franklin Gothic Heavy", 11F);
            this.label49.Location = new Point(2, 1);
            this.label49.Name = "label49";
            this.label49.Size = new Size(217, 20);
            this.label49.TabIndex = 82;
            this.label49.Text = "Report Filter Selection Below";

            this.dtpShowFilteredLoadsStartDate.Font = new Font("Franklin Gothic Demi", 10F);
            // Short format shows only the date in the current culture's short pattern. The
            // picker's Value still carries a time of day, so date-range code has to strip or
            // compare that time itself.
            this.dtpShowFilteredLoadsStartDate.Format = DateTimePickerFormat.Short;
            this.dtpShowFilteredLoadsStartDate.Location = new Point(135, 24);
            this.dtpShowFilteredLoadsStartDate.Name = "dtpShowFilteredLoadsStartDate";
            // The row is laid out left to right: the "From:" label starts at x 2, the start picker
            // spans 135–234, "To:" begins at 235, and the end picker spans 264–364. Its right edge
            // at 364 lines up with both combo boxes (120 + 244), which leaves the 370 column for
            // the buttons.
            this.dtpShowFilteredLoadsStartDate.Size = new Size(99, 23);
            this.dtpShowFilteredLoadsStartDate.TabIndex = 72;

            this.label50.AutoSize = true;
            this.label50.Font = new Font("Franklin Gothic Demi", 11F);
            this.label50.Location = new Point(2, 26);
            this.label50.Name = "label50";
            this.label50.Size = new Size(135, 20);
            this.label50.TabIndex = 1;
            this.label50.Text = "Date Range - From:";

            this.label52.AutoSize = true;
            this.label52.Font = new Font("Franklin Gothic Demi", 11F);
            this.label52.Location = new Point(235, 26);
            this.label52.Name = "label52";
            this.label52.Size = new Size(28, 20);
            this.label52.TabIndex = 73;
            this.label52.Text = "To:";

            this.dtpShowFilteredLoadsEndDate.Font = new Font("Franklin Gothic Demi", 10F);
            this.dtpShowFilteredLoadsEndDate.Format = DateTimePickerFormat.Short;
            this.dtpShowFilteredLoadsEndDate.Location = new Point(264, 24);
            this.dtpShowFilteredLoadsEndDate.Name = "dtpShowFilteredLoadsEndDate";
            this.dtpShowFilteredLoadsEndDate.Size = new Size(100, 23);
            this.dtpShowFilteredLoadsEndDate.TabIndex = 74;

            this.cmbShowFilteredLoadsSearchItem.Font = new Font("Franklin Gothic Demi", 11F);
            // No list items are added to this combo here, unlike the category combo configured
            // further down, which receives its fixed list in this method.
            this.cmbShowFilteredLoadsSearchItem.FormattingEnabled = true;
            this.cmbShowFilteredLoadsSearchItem.Location = new Point(120, 77);
            this.cmbShowFilteredLoadsSearchItem.Name = "cmbShowFilteredLoadsSearchItem";
            this.cmbShowFilteredLoadsSearchItem.Size = new Size(244, 28);
            this.cmbShowFilteredLoadsSearchItem.TabIndex = 80;

            this.label53.AutoSize = true;
            this.label53.Font = new Font("Franklin Gothic Demi", 11F);
            this.label53.Location = new Point(2, 81);
            this.label53.Name = "label53";
            this.label53.Size = new Size(92, 20);
            this.label53.TabIndex = 81;
            this.label53.Text = "Search Item:";

            this.btnShowFilteredLoadsGetData.BackColor = Color.Navy;
            this.btnShowFilteredLoadsGetData.Font = new Font("Franklin Gothic Demi", 11F);
            this.btnShowFilteredLoadsGetData.ForeColor = Color.White;
            this.btnShowFilteredLoadsGetData.Location = new Point(370, 77);
            this.btnShowFilteredLoadsGetData.Name = "btnShowFilteredLoadsGetData";
            this.btnShowFilteredLoadsGetData.Size = new Size(112, 29);
            this.btnShowFilteredLoadsGetData.TabIndex = 75;
            this.btnShowFilteredLoadsGetData.Text = "Get Data";
            this.btnShowFilteredLoadsGetData.UseVisualStyleBackColor = false;
            // Get Data and Clear Filter call separate handlers, so each button's behaviour lives
            // in its own method on Form1.
            this.btnShowFilteredLoadsGetData.Click += new EventHandler(this.btnShowFilteredLoadsGetData_Click);

            this.cmbShowFilteredLoadsCategory.Font = new Font("Franklin Gothic Demi", 11F);
            this.cmbShowFilteredLoadsCategory.FormattingEnabled = true;
            // The six categories are added in alphabetical order, and the item indexes 0–5 follow
            // that order. SelectedIndex is not set here. Under the ComboBox's default DropDown
            // style a user can also type text that matches none of these six entries.
            this.cmbShowFilteredLoadsCategory.Items.AddRange(new object[] {
                "Broker",
                "Dispatcher",
                "Driver",
                "Factoring Company",
                "Trailer",
                "Truck" });
            // The filter rows step down the panel at y 24, 50 and 77 for the inputs and at y 26,
            // 54 and 81 for their labels, so each label sits slightly lower than its input to line
            // up the text.
            this.cmbShowFilteredLoadsCategory.Location = new Point(120, 50);
            this.cmbShowFilteredLoadsCategory.Name = "cmbShowFilteredLoadsCategory";
            this.cmbShowFilteredLoadsCategory.Size = new Size(244, 28);
            this.cmbShowFilteredLoadsCategory.TabIndex = 78;

            this.label54.AutoSize = true;
            this.label54.Font = new Font("Franklin Gothic Demi", 11F);
            this.label54.Location = new Point(2, 54);
            this.label54.Name = "label54";
            this.label54.Size = new Size(108, 20);
            this.label54.TabIndex = 79;
            this.label54.Text = "Category From:";

            // Four children are added: the button, grid and two labels. Positions are relative to
            // the panel at (1139, 217).
            this.panelColumnOrder.Controls.Add(this.btnColumnOrder);
            this.panelColumnOrder.Controls.Add(this.dgvColumnOrder);
            this.panelColumnOrder.Controls.Add(this.label1);
            this.panelColumnOrder.Controls.Add(this.lblColumnOrder);
            // The panel's Font is inherited by each child that sets no Font of its own. That
            // covers all four children here, which is why the labels report 17-pixel heights.
            this.panelColumnOrder.Font = new Font("Calibri", 10F);
            this.panelColumnOrder.Location = new Point(1139, 217);
            this.panelColumnOrder.Name = "panelColumnOrder";
            this.panelColumnOrder.Size = new Size(183, 356);
            this.panelColumnOrder.TabIndex = 477;
            // Hiding the panel hides all its children as well. Setting the panel's Visible to true
            // shows the button and grid, but the two labels stay hidden because each has Visible
            // set to false.
            this.panelColumnOrder.Visible = false;

            // Bottom|Left|Right anchoring stretches the button's width along with the panel and
            // keeps it 9 pixels above the panel's bottom (356 − 347).
            this.btnColumnOrder.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.btnColumnOrder.Location = new Point(3, 320);
            this.btnColumnOrder.Name = "btnColumnOrder";
            this.btnColumnOrder.Size = new Size(177, 27);
            this.btnColumnOrder.TabIndex = 3;
            this.btnColumnOrder.Text = "Set The Column Order";
            this.btnColumnOrder.UseVisualStyleBackColor = true;
            this.btnColumnOrder.Click += new EventHandler(this.btnColumnOrder_Click);

            // With all four sides anchored, the grid grows in both directions with the panel. It
            // ends at y 314 (53 + 261), leaving a 6-pixel gap above the button at 320.
            this.dgvColumnOrder.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.dgvColumnOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvColumnOrder.Location = new Point(3, 53);
            this.dgvColumnOrder.Name = "dgvColumnOrder";
            this.dgvColumnOrder.Size = new Size(177, 261);
            this.dgvColumnOrder.TabIndex = 2;
            // CellEndEdit is raised whenever a cell leaves edit mode, whether or not its value
            // changed, so the handler sees every finished edit.
            this.dgvColumnOrder.CellEndEdit += new DataGridViewCellEventHandler(this.dgvColumnOrder_CellEndEdit);
            // While a DataError handler is subscribed, the grid does not show its built-in error
            // dialog when a cell value fails to parse or format. The handler decides what happens
            // instead.
            this.dgvColumnOrder.DataError += new DataGridViewDataErrorEventHandler(this.dgvColumnOrder_DataError);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(15, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "1";
            this.label1.Visible = false;

            this.lblColumnOrder.AutoSize = true;
            this.lblColumnOrder.Location = new Point(15, 21);
            this.lblColumnOrder.Name = "lblColumnOrder";
            this.lblColumnOrder.Size = new Size(131, 17);
            this.lblColumnOrder.TabIndex = 0;
            this.lblColumnOrder.Text = "Set The Column Order";
            this.lblColumnOrder.Visible = false;

            // AllowUserToOrderColumns lets the user drag column headers. Each move changes a
            // column's DisplayIndex and raises the ColumnDisplayIndexChanged event wired below.
            // The same event also fires when code sets DisplayIndex.
            this.dgvLoadsAll.AllowUserToOrderColumns = true;
            this.dgvLoadsAll.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Three separate style objects are built for column headers, data cells and row
            // headers. The header and row-header styles are identical (Control background,
            // WindowText, wrapping on). The cell style differs: Window background, ControlText,
            // wrapping off.
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvLoadsAll.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            // The header row is fixed at 50 pixels, and DisableResizing stops both the user and
            // autosizing from changing it. Header text wraps inside that height, and text needing
            // more room is cut off instead of growing the row.
            this.dgvLoadsAll.ColumnHeadersHeight = 50;
            this.dgvLoadsAll.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            // Data cells stay on one line, so long values are clipped to the column width instead
            // of making rows taller.
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvLoadsAll.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLoadsAll.Location = new Point(712, 3);
            this.dgvLoadsAll.Name = "dgvLoadsAll";
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvLoadsAll.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            // The grid spans x 712–1124 and y 3–531. With all four sides anchored it stretches
            // whenever its parent is resized.
            this.dgvLoadsAll.Size = new Size(412, 528);
            this.dgvLoadsAll.TabIndex = 89;
            // DataSourceChanged fires on every new assignment to DataSource, including setting it
            // to null, so the handler runs once per rebinding.
            this.dgvLoadsAll.DataSourceChanged += new EventHandler(this.dgvLoadsAll_DataSourceChanged);
            // CellContentClick is raised only for clicks on a cell's content, such as its text or
            // an embedded button or link, not on empty space inside the cell.
            this.dgvLoadsAll.CellContentClick += new DataGridViewCellEventHandler(this.dgvLoadsAll_CellContentClick);
            this.dgvLoadsAll.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dgvLoadsAll_ColumnDisplayIndexChanged);

            // AutoScroll adds scroll bars when children reach past the visible area. With AutoSize
            // under the Panel's default GrowOnly mode, the panel can grow to fit its children but
            // never shrinks below its set Size.
            this.panelLoads.AutoScroll = true;
            this.panelLoads.AutoSize = true;
            // txtLoadInfoInvoice2 is added first, so it is frontmost in z-order among these
            // children, and dgvLoadStops, added last, is at the back.
            this.panelLoads.Controls.Add(this.txtLoadInfoInvoice2);
            this.panelLoads.Controls.Add(this.lblLoadInfoInvoice2);
            this.panelLoads.Controls.Add(this.btnDoNotInvoice);
            this.panelLoads.Controls.Add(this.labelAssignOwnerToTruckNotice);
            this.panelLoads.Controls.Add(this.btnCancelThisLoad);
            this.panelLoads.Controls.Add(this.lblAnchor);
            this.panelLoads.Controls.Add(this.richTextBoxInstructions);
            this.panelLoads.Controls.Add(this.lblLoadEnteredBy);
            this.panelLoads.Controls.Add(this.btnManageDocuments);
            this.panelLoads.Controls.Add(this.tabControlEditOptions);
            this.panelLoads.Controls.Add(this.btnLoadInfoNewRateCon);
            this.panelLoads.Controls.Add(this.btnLoadInfoViewLastLoad);
            this.panelLoads.Controls.Add(this.btnLoadInfoClearLoad);
            this.panelLoads.Controls.Add(this.btnLoadInfoSaveLoad);
            this.panelLoads.Controls.Add(this.dgvLoadMoreInfo2);
            this.panelLoads.Controls.Add(this.dgvLoadOtherInfoOnLoad);
            this.panelLoads.Controls.Add(this.lblLoadInfoLoadDates);
            this.panelLoads.Controls.Add(this.dgvLoadMoreInfo);
            this.panelLoads.Controls.Add(this.labelStopsCounter);
            this.panelLoads.Controls.Add(this.dgvLoadAdditionalInfo);
            this.panelLoads.Controls.Add(this.panelLoadNumberCarrier);
            this.panelLoads.Controls.Add(this.dgvLoadDocuments);
            this.panelLoads.Controls.Add(this.dgvLoadAmounts);
            this.panelLoads.Controls.Add(this.dgvLoadStops);
            this.panelLoads.Location = new Point(5, 6);
            this.panelLoads.Name = "panelLoads";
            // The panel is 774 × 909. That matches the bottom edge of lblAnchor further down: 896
            // + 13 = 909.
            this.panelLoads.Size = new Size(774, 909);
            this.panelLoads.TabIndex = 30;

            this.txtLoadInfoInvoice2.BackColor = Color.White;
            // CharacterCasing.Upper converts letters typed into the box to uppercase, so invoice
            // numbers entered by the user always arrive in capitals.
            this.txtLoadInfoInvoice2.CharacterCasing = CharacterCasing.Upper;
            this.txtLoadInfoInvoice2.Cursor = Cursors.PanEast;
            this.txtLoadInfoInvoice2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtLoadInfoInvoice2.Location = new Point(285, 486);
            this.txtLoadInfoInvoice2.Name = "txtLoadInfoInvoice2";
            this.txtLoadInfoInvoice2.Size = new Size(85, 26);
            this.txtLoadInfoInvoice2.TabIndex = 1;
            this.txtLoadInfoInvoice2.TextAlign = HorizontalAlignment.Center;
            // One ToolTip component, toolTip1, serves several controls. SetToolTip links each
            // control to its own hover text.
            this.toolTip1.SetToolTip(this.txtLoadInfoInvoice2, "Enter Load Invoice Number to search for and press Tab");
            // Leave fires whenever focus moves away, whether by Tab as the tooltip suggests, by a
            // mouse click elsewhere, or by code moving focus. Each of these routes runs the same
            // lookup handler.
            this.txtLoadInfoInvoice2.Leave += new EventHandler(this.txtLoadInfoInvoice2_Leave);

            this.lblLoadInfoInvoice2.AutoSize = true;
            this.lblLoadInfoInvoice2.Font = new Font("Sitka Small", 12F, FontStyle.Bold);
            this.lblLoadInfoInvoice2.Location = new Point(287, 461);
            this.lblLoadInfoInvoice2.Name = "lblLoadInfoInvoice2";
            this.lblLoadInfoInvoice2.Size = new Size(83, 23);
            this.lblLoadInfoInvoice2.TabIndex = 33;
            this.lblLoadInfoInvoice2.Text = "Invoice#";

            this.btnDoNotInvoice.BackColor = Color.Navy;
            this.btnDoNotInvoice.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Bold);
            this.btnDoNotInvoice.ForeColor = Color.White;
            // The Do Not Invoice and Cancel This Load buttons share x 361 and stack at y 456 and
            // 486. Their 29-pixel height leaves a 1-pixel gap between them.
            this.btnDoNotInvoice.Location = new Point(361, 456);
            this.btnDoNotInvoice.Name = "btnDoNotInvoice";
            this.btnDoNotInvoice.Size = new Size(153, 29);
            this.btnDoNotInvoice.TabIndex = 471;
            this.btnDoNotInvoice.Text = "Do Not Invoice";
            this.btnDoNotInvoice.UseVisualStyleBackColor = false;
            this.btnDoNotInvoice.Click += new EventHandler(this.btnDoNotInvoice_Click);

            this.labelAssignOwnerToTruckNotice.AutoSize = true;
            this.labelAssignOwnerToTruckNotice.Font = new Font("Franklin Gothic Demi", 14F);
            this.labelAssignOwnerToTruckNotice.Location = new Point(62, 145);
            this.labelAssignOwnerToTruckNotice.Name = "labelAssignOwnerToTruckNotice";
            this.labelAssignOwnerToTruckNotice.Size = new Size(494, 24);
            this.labelAssignOwnerToTruckNotice.TabIndex = 470;
            this.labelAssignOwnerToTruckNotice.Text = "Please make sure to assign an Owner to Truck# 123456!!!";

            this.btnCancelThisLoad.BackColor = Color.Navy;
            this.btnCancelThisLoad.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Bold);
            this.btnCancelThisLoad.ForeColor = Color.White;
            this.btnCancelThisLoad.Location = new Point(361, 486);
            this.btnCancelThisLoad.Name = "btnCancelThisLoad";
            this.btnCancelThisLoad.Size = new Size(153, 29);
            this.btnCancelThisLoad.TabIndex = 469;
            this.btnCancelThisLoad.Text = "Cancel This Load";
            this.btnCancelThisLoad.UseVisualStyleBackColor = false;
            this.btnCancelThisLoad.Click += new EventHandler(this.btnCancelThisLoad_Click);

            this.lblAnchor.AutoSize = true;
            // The label's bottom edge lands exactly at 909, the panel's height. AutoScroll counts
            // every child's bounds, so this label makes the scrollable area reach at least y 909.
            this.lblAnchor.Location = new Point(352, 896);
            this.lblAnchor.Name = "lblAnchor";
            this.lblAnchor.Size = new Size(41, 13);
            this.lblAnchor.TabIndex = 468;
            this.lblAnchor.Text = "Anchor";

            // The instructions box spans x 87–674 and starts empty. Its Text holds only what the
            // user or other code later places in it.
            this.richTextBoxInstructions.Location = new Point(87, 695);
            this.richTextBoxInstructions.Name = "richTextBoxInstructions";
            this.richTextBoxInstructions.Size = new Size(587, 50);
            this.richTextBoxInstructions.TabIndex = 31;
            this.richTextBoxInstructions.Text = "";

            this.lblLoadEnteredBy.AutoSize = true;
            this.lblLoadEnteredBy.Font = new Font("Calibri", 9F);
            this.lblLoadEnteredBy.Location = new Point(6, 773);
            this.lblLoadEnteredBy.Name = "lblLoadEnteredBy";
            this.lblLoadEnteredBy.Size = new Size(48, 14);
            this.lblLoadEnteredBy.TabIndex = 466;
            this.lblLoadEnteredBy.Text = "label11";

            this.btnManageDocuments.BackColor = SystemColors.ActiveCaption;
            this.btnManageDocuments.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnManageDocuments.ForeColor = Color.White;
            // The 59-pixel-tall button spans y 457–516, covering the height of both stacked
            // buttons to its right, and it ends at x 355, six pixels before them.
            this.btnManageDocuments.Location = new Point(253, 457);
            this.btnManageDocuments.Name = "btnManageDocuments";
            this.btnManageDocuments.Size = new Size(102, 59);
            this.btnManageDocuments.TabIndex = 457;
            this.btnManageDocuments.Text = "Add Documents";
            this.toolTip1.SetToolTip(this.btnManageDocuments, "Click here to enter a load document e.g. BOL");
            this.btnManageDocuments.UseVisualStyleBackColor = false;
            this.btnManageDocuments.Click += new EventHandler(this.btnManageDocuments_Click);
            // Windows Forms raises these drag events only while the button's AllowDrop is true.
            // DragDrop also fires only if an Effect other than None was set during DragEnter or
            // DragOver.
            this.btnManageDocuments.DragDrop += new DragEventHandler(this.btnManageDocuments_DragDrop);
            this.btnManageDocuments.DragOver += new DragEventHandler(this.btnManageDocuments_DragOver);

            // Buttons appearance draws each tab header as a push button instead of a folder tab.
            // Pages still switch through SelectedIndex in the usual way.
            this.tabControlEditOptions.Appearance = TabAppearance.Buttons;
            // Pages appear in the order they are added, so the first header is tabPage1 and the
            // last is tabPageLoadFilters. Index-based code such as SelectedIndex depends on this
            // sequence.
            this.tabControlEditOptions.Controls.Add(this.tabPage1);
            this.tabControlEditOptions.Controls.Add(this.tabPage2);
            this.tabControlEditOptions.Controls.Add(this.tabPage3);
            this.tabControlEditOptions.Controls.Add(this.tabPage4);
            this.tabControlEditOptions.Controls.Add(this.tabPage7);
            this.tabControlEditOptions.Controls.Add(this.tabPage8);
            this.tabControlEditOptions.Controls.Add(this.tabPage17);
            this.tabControlEditOptions.Controls.Add(this.tabPageLoadFilters);
            this.tabControlEditOptions.Font = new Font("Franklin Gothic Heavy", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControlEditOptions.Location = new Point(24, 193);
            this.tabControlEditOptions.Name = "tabControlEditOptions";
            // SelectedIndex 0 selects tabPage1, the first page added, as the initial page.
            this.tabControlEditOptions.SelectedIndex = 0;
            this.tabControlEditOptions.Size = new Size(663, 254);
            this.tabControlEditOptions.TabIndex = 54;
            // The whole tab control starts hidden. Its pages cannot be reached until other code
            // sets Visible to true.
            this.tabControlEditOptions.Visible = false;

            this.tabPage1.BackColor = Color.SteelBlue;
            this.tabPage1.Controls.Add(this.dgvHoursOfService4);
            this.tabPage1.Controls.Add(this.dgvHoursOfService2);
            this.tabPage1.Controls.Add(this.lblLocationUpdatedTime);
            this.tabPage1.Controls.Add(this.dgvHoursOfService);
            this.tabPage1.Controls.Add(this.btnLoadInfoSendLoadToDriver);
            this.tabPage1.Controls.Add(this.btnLoadInfoAmazonLoads);
            this.tabPage1.Controls.Add(this.btnAcceptRateCon);
            this.tabPage1.Controls.Add(this.dgvHoursOfService3);
            // This page overrides the tab control's font with a 9-point one, so its children that
            // set no Font inherit the smaller size. That is why lblLocationUpdatedTime measures 14
            // pixels high.
            this.tabPage1.Font = new Font("Calibri", 9F);
            // The page bounds fit inside the 663 × 254 tab control: 4 + 655 + 4 = 663 across and
            // 32 + 218 + 4 = 254 down, with the top 32 pixels taken by the button-style headers.
            this.tabPage1.Location = new Point(4, 32);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(655, 218);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Log Book";

            // Anchoring only to the right keeps the grid's distance from the page's right edge.
            // With neither top nor bottom anchored, it shifts vertically to keep its place
            // relative to the page's centre.
            this.dgvHoursOfService4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dgvHoursOfService4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // This grid covers the bottom 39 pixels of dgvHoursOfService2, since both end at y 132
            // (93 + 39 and 3 + 129). Because it is added to the page first, it is drawn in front.
            this.dgvHoursOfService4.Location = new Point(385, 93);
            this.dgvHoursOfService4.Name = "dgvHoursOfService4";
            this.dgvHoursOfService4.Size = new Size(269, 39);
            this.dgvHoursOfService4.TabIndex = 461;

            this.dgvHoursOfService2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dgvHoursOfService2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoursOfService2.Location = new Point(385, 3);
            this.dgvHoursOfService2.Name = "dgvHoursOfService2";
            this.dgvHoursOfService2.Size = new Size(269, 129);
            this.dgvHoursOfService2.TabIndex = 460;

            this.lblLocationUpdatedTime.AutoSize = true;
            this.lblLocationUpdatedTime.Location = new Point(6, 70);
            this.lblLocationUpdatedTime.Name = "lblLocationUpdatedTime";
            this.lblLocationUpdatedTime.Size = new Size(111, 14);
            this.lblLocationUpdatedTime.TabIndex = 459;
            this.lblLocationUpdatedTime.Text = "Locations Updated:";

            // With four-sided anchoring this grid absorbs any change in page size. Its right edge
            // at 378 leaves a 7-pixel gap before the two grids at x 385.
            this.dgvHoursOfService.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.dgvHoursOfService.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoursOfService.Location = new Point(145, 3);
            this.dgvHoursOfService.Name = "dgvHoursOfService";
            this.dgvHoursOfService.Size = new Size(233, 129);
            this.dgvHoursOfService.TabIndex = 458;

            // Bottom|Left anchoring keeps the button at the page's lower-left corner. Its bottom
            // edge is at 132 (79 + 53), the same line where the three upper grids end.
            this.btnLoadInfoSendLoadToDriver.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnLoadInfoSendLoadToDriver.BackColor = Color.Navy;
            this.btnLoadInfoSendLoadToDriver.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadInfoSendLoadToDriver.ForeColor = Color.White;
            this.btnLoadInfoSendLoadToDriver.Location = new Point(5, 79);
            this.btnLoadInfoSendLoadToDriver.Name = "btnLoadInfoSendLoadToDriver";
            this.btnLoadInfoSendLoadToDriver.Size = new Size(140, 53);
            this.btnLoadInfoSendLoadToDriver.TabIndex = 457;
            this.btnLoadInfoSendLoadToDriver.Text = "Send This Load To Driver";
            this.btnLoadInfoSendLoadToDriver.UseVisualStyleBackColor = false;

            // This button accepts drops but starts hidden. It occupies the page's top-left slot
            // above the Send This Load To Driver button.
            this.btnLoadInfoAmazonLoads.AllowDrop = true;
            this.btnLoadInfoAmazonLoads.BackColor = Color.Navy;
            this.btnLoadInfoAmazonLoads.Font = new Font("Franklin Gothic Heavy", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadInfoAmazonLoads.ForeColor = Color.White;
            this.btnLoadInfoAmazonLoads.Location = new Point(5, 19);
            this.btnLoadInfoAmazonLoads.Name = "btnLoadInfoAmazonLoads";
            this.btnLoadInfoAmazonLoads.Size = new Size(139, 54);
            this.btnLoadInfoAmazonLoads.TabIndex = 70;
            this.btnLoadInfoAmazonLoads.Text = "Amazon Loads";
            this.btnLoadInfoAmazonLoads.UseVisualStyleBackColor = false;
            this.btnLoadInfoAmazonLoads.Visible = false;

            // This yellow button also accepts drops and starts hidden, at x 162–246 and y 5–85.
            this.btnAcceptRateCon.AllowDrop = true;
            this.btnAcceptRateCon.BackColor = Color.Yellow;
            this.btnAcceptRateCon.Font = new Font("Franklin Gothic Heavy", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAcceptRateCon.Location = new Point(162, 5);
            this.btnAcceptRateCon.Name = "btnAcceptRateCon";
            this.btnAcceptRateCon.Size = new Size(84, 80);
            this.btnAcceptRateCon.TabIndex = 69;
            this.btnAcceptRateCon.Text = "Sign Rate Con";
            this.btnAcceptRateCon.UseVisualStyleBackColor = false;
            this.btnAcceptRateCon.Visible = false;

            // This grid forms a strip across the lower part of the page, x 4–654 and y 133–203,
            // directly under the row of controls that ends at y 132.
            this.dgvHoursOfService3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dgvHoursOfService3.BorderStyle = BorderStyle.Fixed3D;
            this.dgvHoursOfService3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHoursOfService3.Location = new Point(4, 133);
            this.dgvHoursOfService3.Name = "dgvHoursOfService3";
            this.dgvHoursOfService3.Size = new Size(650, 70);
            this.dgvHoursOfService3.TabIndex = 0;

            // The Edit Load page holds three group boxes: settlements at the upper right, load
            // actions at the lower right, and invoice actions on the left.
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new Point(4, 32);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(655, 218);
            this.tabPage2.TabIndex = 1;
            // The leading spaces in captions such as "  Edit Load", "  People" and "  Adjustments"
            // widen the button-style headers and shift the text right.
            this.tabPage2.Text = "  Edit Load";
            // With UseVisualStyleBackColor true and no BackColor, this page uses the theme
            // background, while the other pages set SteelBlue.
            this.tabPage2.UseVisualStyleBackColor = true;

            this.groupBox3.BackColor = Color.SteelBlue;
            // The eight buttons form a 2 × 4 grid: settle actions along the top at y 22 and their
            // reversals along the bottom at y 65. They are added right-to-left, so the Owner pair
            // comes first in the collection.
            this.groupBox3.Controls.Add(this.btn_LoadsReverseOwnerSettled);
            this.groupBox3.Controls.Add(this.btn_LoadsReverseDispatcherSettled);
            this.groupBox3.Controls.Add(this.btn_LoadsReverseDriver2Settled);
            this.groupBox3.Controls.Add(this.btn_LoadsReverseDriver1Settled);
            this.groupBox3.Controls.Add(this.btn_LoadsOwnerSettled);
            this.groupBox3.Controls.Add(this.btn_LoadsDispatcherSettled);
            this.groupBox3.Controls.Add(this.btn_LoadsDriver2Settled);
            this.groupBox3.Controls.Add(this.btn_LoadsDriver1Settled);
            this.groupBox3.Location = new Point(313, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(336, 129);
            this.groupBox3.TabIndex = 55;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Load Edits/Changes";

            this.btn_LoadsReverseOwnerSettled.BackColor = Color.Orange;
            this.btn_LoadsReverseOwnerSettled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // Each reversal sits directly under its matching settle button at the same x and
            // width. Owner uses x 254 and width 76, Dispatcher 161 and 87, Driver2 87 and 68,
            // Driver1 9 and 72.
            this.btn_LoadsReverseOwnerSettled.Location = new Point(254, 65);
            this.btn_LoadsReverseOwnerSettled.Name = "btn_LoadsReverseOwnerSettled";
            this.btn_LoadsReverseOwnerSettled.Size = new Size(76, 58);
            this.btn_LoadsReverseOwnerSettled.TabIndex = 13;
            this.btn_LoadsReverseOwnerSettled.Text = "Reverse Owner Settled";
            this.btn_LoadsReverseOwnerSettled.UseVisualStyleBackColor = false;

            this.btn_LoadsReverseDispatcherSettled.BackColor = Color.Orange;
            this.btn_LoadsReverseDispatcherSettled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsReverseDispatcherSettled.Location = new Point(161, 65);
            this.btn_LoadsReverseDispatcherSettled.Name = "btn_LoadsReverseDispatcherSettled";
            this.btn_LoadsReverseDispatcherSettled.Size = new Size(87, 58);
            this.btn_LoadsReverseDispatcherSettled.TabIndex = 13;
            this.btn_LoadsReverseDispatcherSettled.Text = "Reverse Dispatcher Settled";
            this.btn_LoadsReverseDispatcherSettled.UseVisualStyleBackColor = false;

            this.btn_LoadsReverseDriver2Settled.BackColor = Color.Orange;
            this.btn_LoadsReverseDriver2Settled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsReverseDriver2Settled.Location = new Point(87, 65);
            this.btn_LoadsReverseDriver2Settled.Name = "btn_LoadsReverseDriver2Settled";
            this.btn_LoadsReverseDriver2Settled.Size = new Size(68, 58);
            this.btn_LoadsReverseDriver2Settled.TabIndex = 13;
            this.btn_LoadsReverseDriver2Settled.Text = "Reverse Driver2 Settled";
            this.btn_LoadsReverseDriver2Settled.UseVisualStyleBackColor = false;

            this.btn_LoadsReverseDriver1Settled.BackColor = Color.Orange;
            this.btn_LoadsReverseDriver1Settled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsReverseDriver1Settled.Location = new Point(9, 65);
            this.btn_LoadsReverseDriver1Settled.Name = "btn_LoadsReverseDriver1Settled";
            this.btn_LoadsReverseDriver1Settled.Size = new Size(72, 58);
            this.btn_LoadsReverseDriver1Settled.TabIndex = 13;
            this.btn_LoadsReverseDriver1Settled.Text = "Reverse Driver1 Settled";
            this.btn_LoadsReverseDriver1Settled.UseVisualStyleBackColor = false;

            this.btn_LoadsOwnerSettled.BackColor = Color.LightGreen;
            this.btn_LoadsOwnerSettled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsOwnerSettled.Location = new Point(254, 22);
            this.btn_LoadsOwnerSettled.Name = "btn_LoadsOwnerSettled";
            this.btn_LoadsOwnerSettled.Size = new Size(76, 38);
            // Most buttons in this group share TabIndex 13. For equal values, Windows Forms orders
            // the tab cycle by z-order, meaning their position in the group's Controls collection.
            this.btn_LoadsOwnerSettled.TabIndex = 13;
            this.btn_LoadsOwnerSettled.Text = "Owner Settled";
            this.btn_LoadsOwnerSettled.UseVisualStyleBackColor = false;

            this.btn_LoadsDispatcherSettled.BackColor = Color.LightGreen;
            this.btn_LoadsDispatcherSettled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsDispatcherSettled.Location = new Point(161, 22);
            this.btn_LoadsDispatcherSettled.Name = "btn_LoadsDispatcherSettled";
            this.btn_LoadsDispatcherSettled.Size = new Size(87, 38);
            this.btn_LoadsDispatcherSettled.TabIndex = 13;
            this.btn_LoadsDispatcherSettled.Text = "Dispatcher Settled";
            this.btn_LoadsDispatcherSettled.UseVisualStyleBackColor = false;

            this.btn_LoadsDriver2Settled.BackColor = Color.LightGreen;
            this.btn_LoadsDriver2Settled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsDriver2Settled.Location = new Point(87, 22);
            this.btn_LoadsDriver2Settled.Name = "btn_LoadsDriver2Settled";
            this.btn_LoadsDriver2Settled.Size = new Size(68, 38);
            this.btn_LoadsDriver2Settled.TabIndex = 13;
            this.btn_LoadsDriver2Settled.Text = "Driver2 Settled";
            this.btn_LoadsDriver2Settled.UseVisualStyleBackColor = false;

            this.btn_LoadsDriver1Settled.BackColor = Color.LightGreen;
            this.btn_LoadsDriver1Settled.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsDriver1Settled.Location = new Point(9, 22);
            this.btn_LoadsDriver1Settled.Name = "btn_LoadsDriver1Settled";
            this.btn_LoadsDriver1Settled.Size = new Size(72, 38);
            // Driver1 Settled has TabIndex 12, lower than its siblings' 13, so it takes focus
            // first when tabbing into this group.
            this.btn_LoadsDriver1Settled.TabIndex = 12;
            this.btn_LoadsDriver1Settled.Text = "Driver1 Settled";
            this.btn_LoadsDriver1Settled.UseVisualStyleBackColor = false;

            // Bottom|Left anchoring ties the group to the page's bottom edge. Its lower edge is at
            // 216 (154 + 62), two pixels inside the 218-pixel page.
            this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.groupBox2.BackColor = Color.SteelBlue;
            this.groupBox2.Controls.Add(this.btn_LoadsDelete);
            this.groupBox2.Controls.Add(this.btn_LoadsChangeNumber);
            this.groupBox2.Controls.Add(this.btn_LoadsCancel);
            this.groupBox2.Location = new Point(313, 154);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(336, 62);
            this.groupBox2.TabIndex = 55;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Load Actions";

            this.btn_LoadsDelete.BackColor = Color.Red;
            this.btn_LoadsDelete.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // The three action buttons run left to right as Cancel at x 6, Change Load # at x 118
            // and Delete at x 237, and their TabIndex values 14, 15 and 16 follow the same order.
            this.btn_LoadsDelete.Location = new Point(237, 20);
            this.btn_LoadsDelete.Name = "btn_LoadsDelete";
            this.btn_LoadsDelete.Size = new Size(93, 36);
            this.btn_LoadsDelete.TabIndex = 16;
            this.btn_LoadsDelete.Text = "Delete Load";
            this.btn_LoadsDelete.UseVisualStyleBackColor = false;

            // This button keeps the theme background (UseVisualStyleBackColor true, no BackColor),
            // unlike the orange Cancel and red Delete buttons beside it.
            this.btn_LoadsChangeNumber.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsChangeNumber.Location = new Point(118, 20);
            this.btn_LoadsChangeNumber.Name = "btn_LoadsChangeNumber";
            this.btn_LoadsChangeNumber.Size = new Size(115, 36);
            this.btn_LoadsChangeNumber.TabIndex = 15;
            this.btn_LoadsChangeNumber.Text = "Change Load #";
            this.btn_LoadsChangeNumber.UseVisualStyleBackColor = true;

            this.btn_LoadsCancel.BackColor = Color.Orange;
            this.btn_LoadsCancel.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsCancel.Location = new Point(6, 20);
            this.btn_LoadsCancel.Name = "btn_LoadsCancel";
            this.btn_LoadsCancel.Size = new Size(107, 36);
            this.btn_LoadsCancel.TabIndex = 14;
            this.btn_LoadsCancel.Text = "Cancel Load";
            this.btn_LoadsCancel.UseVisualStyleBackColor = false;

            // The invoice buttons are arranged in three 87-pixel columns at x 9, 107 and 206. The
            // rows hold actions at y 23, reversals at y 70, Create Invoice and a hidden button at
            // y 130–131, and a bottom row at y 174.
            this.groupBox1.BackColor = Color.SteelBlue;
            this.groupBox1.Controls.Add(this.btnLoadInfoAssignLoads);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceReverseDoNotFactor);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceDoNotFactor);
            this.groupBox1.Controls.Add(this.btn_LoadsCreateInvoice);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceReverseDoNotInvoice);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceDoNotInvoice);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceReverseFactor);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceDelete);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceReFactor);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceReInvoice);
            this.groupBox1.Controls.Add(this.btn_LoadsInvoiceFactor);
            this.groupBox1.Location = new Point(6, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(301, 207);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Invoice Actions";

            this.btnLoadInfoAssignLoads.BackColor = Color.Navy;
            this.btnLoadInfoAssignLoads.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Bold);
            this.btnLoadInfoAssignLoads.ForeColor = Color.White;
            this.btnLoadInfoAssignLoads.Location = new Point(107, 130);
            this.btnLoadInfoAssignLoads.Name = "btnLoadInfoAssignLoads";
            this.btnLoadInfoAssignLoads.Size = new Size(187, 42);
            this.btnLoadInfoAssignLoads.TabIndex = 463;
            this.btnLoadInfoAssignLoads.Text = "UnAssigned Loads";
            this.btnLoadInfoAssignLoads.UseVisualStyleBackColor = false;
            // This hidden 187-pixel button, at x 107–294, spans the second and third columns. If
            // it is shown, it fills the gap next to Create Invoice.
            this.btnLoadInfoAssignLoads.Visible = false;

            this.btn_LoadsInvoiceReverseDoNotFactor.BackColor = Color.Orange;
            // FlatAppearance settings (border colour and size, mouse-down and mouse-over colours)
            // take effect only when FlatStyle is Flat. This method leaves FlatStyle as it is.
            this.btn_LoadsInvoiceReverseDoNotFactor.FlatAppearance.BorderColor = Color.Navy;
            this.btn_LoadsInvoiceReverseDoNotFactor.FlatAppearance.BorderSize = 4;
            this.btn_LoadsInvoiceReverseDoNotFactor.FlatAppearance.MouseDownBackColor = Color.Yellow;
            this.btn_LoadsInvoiceReverseDoNotFactor.FlatAppearance.MouseOverBackColor = SystemColors.Info;
            this.btn_LoadsInvoiceReverseDoNotFactor.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceReverseDoNotFactor.Location = new Point(206, 70);
            this.btn_LoadsInvoiceReverseDoNotFactor.Name = "btn_LoadsInvoiceReverseDoNotFactor";
            this.btn_LoadsInvoiceReverseDoNotFactor.Size = new Size(87, 58);
            this.btn_LoadsInvoiceReverseDoNotFactor.TabIndex = 13;
            // As on the other two-line buttons, "\r\n" breaks the caption, and the 58-pixel height
            // gives both lines room at 9 points.
            this.btn_LoadsInvoiceReverseDoNotFactor.Text = "Reverse Do Not\r\nFactor";
            this.btn_LoadsInvoiceReverseDoNotFactor.UseVisualStyleBackColor = false;

            this.btn_LoadsInvoiceDoNotFactor.BackColor = Color.LightGreen;
            this.btn_LoadsInvoiceDoNotFactor.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceDoNotFactor.Location = new Point(206, 23);
            this.btn_LoadsInvoiceDoNotFactor.Name = "btn_LoadsInvoiceDoNotFactor";
            this.btn_LoadsInvoiceDoNotFactor.Size = new Size(87, 43);
            this.btn_LoadsInvoiceDoNotFactor.TabIndex = 13;
            this.btn_LoadsInvoiceDoNotFactor.Text = "Do Not\r\nFactor";
            this.btn_LoadsInvoiceDoNotFactor.UseVisualStyleBackColor = false;

            this.btn_LoadsCreateInvoice.BackColor = Color.Yellow;
            this.btn_LoadsCreateInvoice.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsCreateInvoice.Location = new Point(9, 131);
            this.btn_LoadsCreateInvoice.Name = "btn_LoadsCreateInvoice";
            this.btn_LoadsCreateInvoice.Size = new Size(87, 41);
            this.btn_LoadsCreateInvoice.TabIndex = 14;
            this.btn_LoadsCreateInvoice.Text = "Create Invoice";
            this.btn_LoadsCreateInvoice.UseVisualStyleBackColor = false;

            this.btn_LoadsInvoiceReverseDoNotInvoice.BackColor = Color.Orange;
            this.btn_LoadsInvoiceReverseDoNotInvoice.FlatAppearance.BorderColor = Color.Navy;
            this.btn_LoadsInvoiceReverseDoNotInvoice.FlatAppearance.BorderSize = 4;
            this.btn_LoadsInvoiceReverseDoNotInvoice.FlatAppearance.MouseDownBackColor = Color.Yellow;
            this.btn_LoadsInvoiceReverseDoNotInvoice.FlatAppearance.MouseOverBackColor = SystemColors.Info;
            this.btn_LoadsInvoiceReverseDoNotInvoice.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceReverseDoNotInvoice.Location = new Point(107, 70);
            this.btn_LoadsInvoiceReverseDoNotInvoice.Name = "btn_LoadsInvoiceReverseDoNotInvoice";
            this.btn_LoadsInvoiceReverseDoNotInvoice.Size = new Size(87, 58);
            this.btn_LoadsInvoiceReverseDoNotInvoice.TabIndex = 13;
            this.btn_LoadsInvoiceReverseDoNotInvoice.Text = "Reverse Do Not\r\nInvoice";
            this.btn_LoadsInvoiceReverseDoNotInvoice.UseVisualStyleBackColor = false;

            this.btn_LoadsInvoiceDoNotInvoice.BackColor = Color.LightGreen;
            this.btn_LoadsInvoiceDoNotInvoice.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceDoNotInvoice.Location = new Point(107, 23);
            this.btn_LoadsInvoiceDoNotInvoice.Name = "btn_LoadsInvoiceDoNotInvoice";
            this.btn_LoadsInvoiceDoNotInvoice.Size = new Size(87, 43);
            this.btn_LoadsInvoiceDoNotInvoice.TabIndex = 13;
            this.btn_LoadsInvoiceDoNotInvoice.Text = "Do Not\r\nInvoice";
            this.btn_LoadsInvoiceDoNotInvoice.UseVisualStyleBackColor = false;

            this.btn_LoadsInvoiceReverseFactor.BackColor = Color.Orange;
            this.btn_LoadsInvoiceReverseFactor.FlatAppearance.BorderColor = Color.Navy;
            this.btn_LoadsInvoiceReverseFactor.FlatAppearance.BorderSize = 4;
            this.btn_LoadsInvoiceReverseFactor.FlatAppearance.MouseDownBackColor = Color.Yellow;
            this.btn_LoadsInvoiceReverseFactor.FlatAppearance.MouseOverBackColor = SystemColors.Info;
            this.btn_LoadsInvoiceReverseFactor.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceReverseFactor.Location = new Point(9, 70);
            this.btn_LoadsInvoiceReverseFactor.Name = "btn_LoadsInvoiceReverseFactor";
            this.btn_LoadsInvoiceReverseFactor.Size = new Size(87, 58);
            this.btn_LoadsInvoiceReverseFactor.TabIndex = 13;
            this.btn_LoadsInvoiceReverseFactor.Text = "Reverse\r\nFactor";
            this.btn_LoadsInvoiceReverseFactor.UseVisualStyleBackColor = false;

            // The bottom row holds Re-Factor, Re-Invoice and Delete Inv., each 28 pixels high
            // under the first, second and third columns.
            this.btn_LoadsInvoiceDelete.BackColor = Color.Red;
            this.btn_LoadsInvoiceDelete.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceDelete.Location = new Point(206, 174);
            this.btn_LoadsInvoiceDelete.Name = "btn_LoadsInvoiceDelete";
            this.btn_LoadsInvoiceDelete.Size = new Size(87, 28);
            this.btn_LoadsInvoiceDelete.TabIndex = 13;
            this.btn_LoadsInvoiceDelete.Text = "Delete Inv.";
            this.btn_LoadsInvoiceDelete.UseVisualStyleBackColor = false;

            this.btn_LoadsInvoiceReFactor.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceReFactor.Location = new Point(9, 174);
            this.btn_LoadsInvoiceReFactor.Name = "btn_LoadsInvoiceReFactor";
            this.btn_LoadsInvoiceReFactor.Size = new Size(87, 28);
            this.btn_LoadsInvoiceReFactor.TabIndex = 13;
            this.btn_LoadsInvoiceReFactor.Text = "Re-Factor";
            this.btn_LoadsInvoiceReFactor.UseVisualStyleBackColor = true;

            this.btn_LoadsInvoiceReInvoice.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceReInvoice.Location = new Point(107, 174);
            this.btn_LoadsInvoiceReInvoice.Name = "btn_LoadsInvoiceReInvoice";
            this.btn_LoadsInvoiceReInvoice.Size = new Size(87, 28);
            this.btn_LoadsInvoiceReInvoice.TabIndex = 13;
            this.btn_LoadsInvoiceReInvoice.Text = "Re-Invoice";
            this.btn_LoadsInvoiceReInvoice.UseVisualStyleBackColor = true;

            this.btn_LoadsInvoiceFactor.BackColor = Color.LightGreen;
            this.btn_LoadsInvoiceFactor.Font = new Font("Franklin Gothic Heavy", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_LoadsInvoiceFactor.Location = new Point(9, 23);
            this.btn_LoadsInvoiceFactor.Name = "btn_LoadsInvoiceFactor";
            this.btn_LoadsInvoiceFactor.Size = new Size(87, 43);
            this.btn_LoadsInvoiceFactor.TabIndex = 12;
            this.btn_LoadsInvoiceFactor.Text = "Factor";
            this.btn_LoadsInvoiceFactor.UseVisualStyleBackColor = false;

            // The Miles page puts the original miles grid at the left (x 7), the recalculated grid
            // at the right (x 445), and the button and labels in the middle band at about x
            // 224–424.
            this.tabPage3.BackColor = Color.SteelBlue;
            this.tabPage3.Controls.Add(this.label40);
            this.tabPage3.Controls.Add(this.dgvLoadIFTAMilesReCalculated);
            this.tabPage3.Controls.Add(this.btnLoadInfoRecalculateMiles);
            this.tabPage3.Controls.Add(this.lblLoadFueling);
            this.tabPage3.Controls.Add(this.dgvLoadIFTAMiles);
            this.tabPage3.Controls.Add(this.lblLoadMiles);
            this.tabPage3.Location = new Point(4, 32);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(655, 218);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Miles";

            this.label40.AutoSize = true;
            this.label40.BackColor = Color.Yellow;
            this.label40.Font = new Font("Franklin Gothic Heavy", 10F);
            this.label40.Location = new Point(224, 103);
            this.label40.Name = "label40";
            this.label40.Size = new Size(160, 18);
            this.label40.TabIndex = 468;
            // The yellow label starts with zero for both figures. It shows other values only once
            // other code assigns new text.
            this.label40.Text = "Empty: 0.0  Loaded: 0.0";

            this.dgvLoadIFTAMilesReCalculated.BorderStyle = BorderStyle.Fixed3D;
            this.dgvLoadIFTAMilesReCalculated.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadIFTAMilesReCalculated.Location = new Point(445, 4);
            this.dgvLoadIFTAMilesReCalculated.Name = "dgvLoadIFTAMilesReCalculated";
            this.dgvLoadIFTAMilesReCalculated.Size = new Size(204, 128);
            this.dgvLoadIFTAMilesReCalculated.TabIndex = 467;

            // Bottom|Right anchoring keeps the button at a fixed distance from the page's
            // lower-right corner when the page is resized.
            this.btnLoadInfoRecalculateMiles.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnLoadInfoRecalculateMiles.BackColor = Color.Navy;
            // MouseOverBackColor is another FlatAppearance setting, so it has an effect only while
            // this button's FlatStyle is Flat.
            this.btnLoadInfoRecalculateMiles.FlatAppearance.MouseOverBackColor = Color.SteelBlue;
            this.btnLoadInfoRecalculateMiles.Font = new Font("Franklin Gothic Demi", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadInfoRecalculateMiles.ForeColor = Color.White;
            this.btnLoadInfoRecalculateMiles.Location = new Point(266, 42);
            this.btnLoadInfoRecalculateMiles.Name = "btnLoadInfoRecalculateMiles";
            this.btnLoadInfoRecalculateMiles.Size = new Size(158, 32);
            this.btnLoadInfoRecalculateMiles.TabIndex = 466;
            this.btnLoadInfoRecalculateMiles.Text = "Recalculate Miles";
            this.btnLoadInfoRecalculateMiles.UseVisualStyleBackColor = false;
 
            this.lblLoadFueling.AutoSize = true;
            this.lblLoadFueling.Font = new Font("Franklin Gothic Demi", 10F);
            this.lblLoadFueling.Location = new Point(299, 79);
            this.lblLoadFueling.Name = "lblLoadFueling";
            this.lblLoadFueling.Size = new Size(70, 18);
            this.lblLoadFueling.TabIndex = 465;
            this.lblLoadFueling.Text = "Load Fuel";

            this.dgvLoadIFTAMiles.BorderStyle = BorderStyle.Fixed3D;
            this.dgvLoadIFTAMiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadIFTAMiles.Location = new Point(7, 5);
            this.dgvLoadIFTAMiles.Name = "dgvLoadIFTAMiles";
            this.dgvLoadIFTAMiles.Size = new Size(204, 82);
            this.dgvLoadIFTAMiles.TabIndex = 32;

            this.lblLoadMiles.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblLoadMiles.AutoSize = true;
            this.lblLoadMiles.Font = new Font("Franklin Gothic Demi", 10F);
            this.lblLoadMiles.Location = new Point(268, 12);
            this.lblLoadMiles.Name = "lblLoadMiles";
            this.lblLoadMiles.Size = new Size(149, 18);
            this.lblLoadMiles.TabIndex = 463;
            // Labels treat "&" as a mnemonic marker by default. The doubled "&&" displays as a
            // single ampersand, so the label reads "Empty & Loaded Miles".
            this.lblLoadMiles.Text = "Empty && Loaded Miles";

            this.tabPage4.BackColor = Color.SteelBlue;
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.label11);
            // The rich text box is added after the three labels, so it sits behind them in
            // z-order, and the labels are drawn on top wherever they overlap it.
            this.tabPage4.Controls.Add(this.richTextBoxPeopleAndVehicles);
            this.tabPage4.Location = new Point(4, 32);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(655, 218);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "  People";

            this.label13.AutoSize = true;
            this.label13.Font = new Font("Franklin Gothic Demi", 11F);
            this.label13.Location = new Point(5, 128);
            this.label13.Name = "label13";
            this.label13.Size = new Size(59, 20);
            this.label13.TabIndex = 3;
            this.label13.Text = "label13";

            this.label12.AutoSize = true;
            this.label12.Font = new Font("Franklin Gothic Demi", 11F);
            this.label12.Location = new Point(3, 103);
            this.label12.Name = "label12";
            this.label12.Size = new Size(59, 20);
            this.label12.TabIndex = 2;
            this.label12.Text = "label12";

            this.label11.AutoSize = true;
            this.label11.Font = new Font("Franklin Gothic Demi", 11F);
            this.label11.Location = new Point(3, 47);
            this.label11.Name = "label11";
            this.label11.Size = new Size(59, 20);
            this.label11.TabIndex = 1;
            this.label11.Text = "label11";

            // Anchored on all four sides at (0, 3) with size 654 × 206, the box fills nearly the
            // whole 655 × 218 page and resizes with it.
            this.richTextBoxPeopleAndVehicles.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.richTextBoxPeopleAndVehicles.Location = new Point(0, 3);
            this.richTextBoxPeopleAndVehicles.Name = "richTextBoxPeopleAndVehicles";
            this.richTextBoxPeopleAndVehicles.Size = new Size(654, 206);
            this.richTextBoxPeopleAndVehicles.TabIndex = 0;
            this.richTextBoxPeopleAndVehicles.Text = "";

            // The Adjustments page places the trip-sheet button at x 459 and the
            // carrier-percentage group at x 92–441, with the other children listed here added
            // alongside them.
            this.tabPage7.BackColor = Color.SteelBlue;
            this.tabPage7.Controls.Add(this.btnLoadInfoSendDriverTripSheet);
            this.tabPage7.Controls.Add(this.groupBox10);
            this.tabPage7.Controls.Add(this.btnLoadInfoSendDriverEmail);
            this.tabPage7.Controls.Add(this.btnAssignLoads);
            this.tabPage7.Controls.Add(this.btnLoadInfoAddEditAdjustments);
            this.tabPage7.Controls.Add(this.dgvLoadAdjustments);
            this.tabPage7.Location = new Point(4, 32);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new Padding(3);
            this.tabPage7.Size = new Size(655, 218);
            this.tabPage7.TabIndex = 4;
            this.tabPage7.Text = "  Adjustments";

            this.btnLoadInfoSendDriverTripSheet.BackColor = Color.Navy;
            this.btnLoadInfoSendDriverTripSheet.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.btnLoadInfoSendDriverTripSheet.ForeColor = Color.White;
            this.btnLoadInfoSendDriverTripSheet.Location = new Point(459, 35);
            this.btnLoadInfoSendDriverTripSheet.Name = "btnLoadInfoSendDriverTripSheet";
            this.btnLoadInfoSendDriverTripSheet.Size = new Size(177, 27);
            this.btnLoadInfoSendDriverTripSheet.TabIndex = 87;
            this.btnLoadInfoSendDriverTripSheet.Text = "Create Trip Sheet";
            this.btnLoadInfoSendDriverTripSheet.UseVisualStyleBackColor = false;

            // The group's font is inherited by its children that set no Font. The change-percent
            // button overrides it with a bold 10-point font of its own.
            this.groupBox10.BackColor = Color.LightSkyBlue;
            this.groupBox10.Controls.Add(this.btnLoadInfoChangeCarrierPercent);
            this.groupBox10.Controls.Add(this.cmbChangePercentageForID);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.txtLoadInfoChangeCarrierPercentDriverNumber);
            this.groupBox10.Controls.Add(this.label48);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.txtLoadInfoChangeCarrierPercentFrom);
            this.groupBox10.Controls.Add(this.label43);
            this.groupBox10.Controls.Add(this.txtLoadInfoChangeCarrierPercentTo);
            this.groupBox10.Font = new Font("Calibri", 10F);
            this.groupBox10.Location = new Point(92, 21);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(349, 106);
            this.groupBox10.TabIndex = 40;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Change Driver Or Dispatcher %";

            this.btnLoadInfoChangeCarrierPercent.BackColor = Color.Navy;
            // A disabled button is drawn greyed, ignores clicks and is skipped by Tab. Other code
            // must set Enabled to true before this action can be used.
            this.btnLoadInfoChangeCarrierPercent.Enabled = false;
            this.btnLoadInfoChangeCarrierPercent.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.btnLoadInfoChangeCarrierPercent.ForeColor = Color.White;
            // The button fills x 1–144 and y 19–103 of the group, staying within the group's
            // 106-pixel height.
            this.btnLoadInfoChangeCarrierPercent.Location = new Point(1, 19);
            this.btnLoadInfoChangeCarrierPercent.Name = "btnLoadInfoChangeCarrierPercent";
            this.btnLoadInfoChangeCarrierPercent.Size = new Size(143, 84);
        }
    }
}
